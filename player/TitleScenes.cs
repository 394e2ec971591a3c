/*
 * Builds the logo scene and the title scene in code by creating objects through the SceneKit
 * helpers and linking components to each other through their fields. Start makes one MyDbpass_Sys
 * and one MyDbpass_User and hands them to StartControl, SlotChoose and the settings window, so all
 * three share the same instances. Most buttons pass sc.ButtonClick along with their own handler.
 * SettingWindow and LoadingScreen return what they build, so Start can link the results to
 * StartControl and SlotChoose.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static Player.SceneKit;

namespace Player
{
    /// <summary>
    /// The logo scene and the "Start" (title) scene: the objects, inspector values and click
    /// handlers their scene files would hold.
    /// </summary>
    public static class TitleScenes
    {
        /// <summary>
        /// Given to the title scene's MyDbpass_Sys as DBnameSys.
        /// </summary>
        public const string SysDBName = "sys.db";
        /// <summary>
        /// Each SlotChoose takes a copy of this list, so changing its MyDBName leaves the shared
        /// list as it is.
        /// </summary>
        public static readonly List<string> SaveNames = new List<string> { "Save0.db", "Save1.db", "Save2.db" };

        public static void Logo()
        {
            GameObject logo = Obj("Logo");
            logo.AddComponent<SpriteRenderer>().sprite = Blank("logo");
            logo.AddComponent<LogoMenu>().waittime = 2;
        }

        public static void Start()
        {
            GameObject cam = Obj("Main Camera");
            cam.tag = "MainCamera";
            cam.AddComponent<Camera>();
            cam.AddComponent<CameraSizeAuto>().UIs = new List<GameObject>();
            Obj("map").AddComponent<MapSelfMove>();

            // This one instance reaches StartControl, SlotChoose and the settings window.
            MyDbpass_Sys sys = Obj("SysDB").AddComponent<MyDbpass_Sys>();
            sys.DBnameSys = SysDBName;
            MyDbpass_User user = Obj("UserDB").AddComponent<MyDbpass_User>();
            user.ScenceID = 0;

            GameObject ctl = Obj("StartCtl");
            StartControl sc = ctl.AddComponent<StartControl>();
            sc.DBsys = sys;
            SpriteRenderer house = Obj("house").AddComponent<SpriteRenderer>();
            sc.house = house;
            sc.sprites = Blanks("house", 4);
            sc.BGmusic = Audio("BGmusic", ctl);
            sc.Button = Audio("ClickSfx", ctl);

            // The menu: shown by StartControl two seconds after the scene starts.
            GameObject menu = Obj("ButtonCanvas", null, false);
            sc.ButtonCanvas = menu;
            // The three buttons' texts are gathered in the order start, setting, exit.
            Button start = Btn("StartButton", menu, "", sc.ButtonClick, sc.StartButton);
            Button setting = Btn("SettingButton", menu, "", sc.ButtonClick, sc.Setting);
            Button exit = Btn("ExitButton", menu, "", sc.ButtonClick, sc.ExitButton);
            sc.texts = new List<Text> { ButtonText(start), ButtonText(setting), ButtonText(exit) };

            // The three save slots.
            GameObject slots = Obj("SlotCanvas", null, false);
            sc.SlotCanvas = slots;
            SlotChoose choose = slots.AddComponent<SlotChoose>();
            sc.SC = choose;
            choose.DB = user;
            choose.DBsys = sys;
            choose.SC = sc;
            // The copy gives SlotChoose three names, one for each of the three rows built below.
            choose.MyDBName = new List<string>(SaveNames);
            choose.SlotNames = new List<Text>();
            choose.ButtonText0 = new List<Text>();
            choose.ButtonText1 = new List<Text>();
            for (int i = 0; i < 3; i++)
            {
                // Each lambda must capture its own copy of the index. Capturing i instead would
                // give every button the shared loop variable, which is 3 once the loop ends, so
                // each button would call StartGame(3).
                int slot = i;
                GameObject row = Obj("Slot" + i, slots);
                choose.SlotNames.Add(Label("SlotName" + i, row));
                choose.ButtonText0.Add(ButtonText(Btn("Slot" + i + "Start", row, "", sc.ButtonClick, () => choose.StartGame(slot))));
                choose.ButtonText1.Add(ButtonText(Btn("Slot" + i + "Delete", row, "", sc.ButtonClick, () => choose.Delete(slot))));
            }
            // The Return text goes into ButtonText0 as a fourth entry, so that list has four
            // entries while SlotNames and ButtonText1 have three.
            choose.ButtonText0.Add(ButtonText(Btn("ReturnButton", slots, "", sc.ButtonClick, choose.Return)));
            GameObject ask = Obj("Choose", slots, false);
            choose.Choose = ask;
            SaveDelete delete = ask.AddComponent<SaveDelete>();
            delete.SC = choose;
            // The order is the question label first, then the Yes text, then the No text.
            delete.texts = new List<Text> { Label("ChooseText", ask),
                ButtonText(Btn("YesButton", ask, "", sc.ButtonClick, delete.Yes)),
                ButtonText(Btn("NoButton", ask, "", sc.ButtonClick, delete.No)) };

            // The settings window.
            Setting set = SettingWindow(null, sys, sc.ButtonClick);
            sc.SettingUI = set.gameObject;
            set.SC = sc;

            sc.loading = LoadingScreen();
            // StartControl and SlotChoose hold the same loading object.
            choose.Loading = sc.loading;
        }

        /// <summary>The settings window (inactive), on the title screen and over the shop; click
        /// plays the button sound.</summary>
        public static Setting SettingWindow(GameObject parent, MyDbpass_Sys sys, UnityAction click)
        {
            GameObject settingUI = Obj("SettingUI", parent, false);
            Setting set = settingUI.AddComponent<Setting>();
            set.Sys = sys;
            // Texts are added in build order: title, language, resolution, music and SFX labels,
            // then the Default, Confirm and Credit button texts. The "X" close button is left out.
            set.texts = new List<Text> { Label("SettingTitle", settingUI), Label("LanguageLabel", settingUI) };
            set.language = Obj("LanguageDropdown", settingUI).AddComponent<Dropdown>();
            // Options get indices 0 to 3 in this order.
            foreach (string lang in new[] { "English", "简体中文", "繁體中文", "日本語" })
                set.language.options.Add(new Dropdown.OptionData(lang));
            // The listener ignores the index it is given and only calls ChangeLanguage.
            set.language.onValueChanged.AddListener(v => set.ChangeLanguage());
            GameObject resolutionRow = Obj("ResolutionRow", settingUI);
            set.texts.Add(Label("ResolutionLabel", resolutionRow));
            set.Resolution = Obj("ResolutionDropdown", resolutionRow).AddComponent<Dropdown>();
            set.Resolution.onValueChanged.AddListener(v => set.ChangeResolution());
            set.texts.Add(Label("MusicLabel", settingUI));
            set.Music = Obj("MusicScrollbar", settingUI).AddComponent<Scrollbar>();
            set.texts.Add(Label("SFXLabel", settingUI));
            set.SFX = Obj("SFXScrollbar", settingUI).AddComponent<Scrollbar>();
            set.texts.Add(ButtonText(Btn("DefaultButton", settingUI, "", click, set.Default)));
            set.texts.Add(ButtonText(Btn("ConfirmButton", settingUI, "", click, set.Confirm)));
            set.texts.Add(ButtonText(Btn("CreditButton", settingUI, "", click, set.CreditButton)));
            // Unlike the other buttons, this one gets its "X" text from the start.
            Btn("CloseButton", settingUI, "X", click, set.Close);
            GameObject credit = Obj("Credit", settingUI, false);
            set.Credit = credit;
            Label("CreditText", credit, "Made with love by the shop's team.");
            // Hides only the credit panel; the settings window stays open.
            Btn("CreditClose", credit, "X", click, () => credit.SetActive(false));
            return set;
        }

        /// <summary>The loading screen that Loading.Onload animates while the next scene loads.</summary>
        public static GameObject LoadingScreen()
        {
            GameObject go = Obj("Loading");
            Loading loading = go.AddComponent<Loading>();
            loading.LoadText = Label("LoadText", go);
            loading.bar = Obj("LoadBar", go).AddComponent<Image>();
            loading.Slame = Obj("LoadSlame", go).AddComponent<Image>();
            // The four sprites go to the LoadSlame image, which is set up next to the bar.
            loading.slamesprites = Blanks("slame", 4);
            return go;
        }
    }
}
