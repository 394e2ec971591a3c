/*
 * Builds the whole shop scene in code and shares the central objects through static fields used by
 * every part of this class. Build first sets UI_shop's execution order and clears
 * GameConsole.MovedPanels. Managers then creates the camera and the single AF object that carries
 * every manager. Prefabs fills ItemList with sprites and templates, Hud creates the canvas and
 * UI_shop, and Windows builds each window group. The order matters: Prefabs needs item from
 * Managers, Hud needs af, and the windows need canvas and ui from Hud.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Player.SceneKit;

namespace Player
{
    /// <summary>
    /// The "AF" scene, the shop: the managers, the prefab templates the code instantiates, the
    /// HUD and the windows (each window group has a file of its own). AF is built first so that
    /// its OnEnable fills the statics before anything else starts.
    /// </summary>
    public static partial class ShopScene
    {
        /// <summary>
        /// These statics stay null until Managers or Hud sets them, so any builder that runs
        /// earlier would find them empty.
        /// </summary>
        static AF af;
        static ItemList item;
        static UI_shop ui;
        static GameObject canvas;
        static MyDbpass_Sys sys;

        public static void Build()
        {
            // UI_shop.Start places the boss and the stations before MainControl.Start rolls the
            // opening event.
            Host.SetExecutionOrder(typeof(UI_shop), -10);
            // The list is emptied before any panel of this scene is built.
            GameConsole.MovedPanels.Clear();
            Managers();
            Prefabs();
            Hud();
            Windows();
        }

        static void Managers()
        {
            GameObject cam = Obj("Main Camera");
            // The tag lets Camera.main find this camera.
            cam.tag = "MainCamera";
            cam.AddComponent<Camera>();

            GameObject go = Obj("AF");
            // Every manager is a component on this one object, and AF's fields point to its
            // neighbours.
            af = go.AddComponent<AF>();
            sys = go.AddComponent<MyDbpass_Sys>();
            sys.DBnameSys = TitleScenes.SysDBName;
            MyDbpass_User user = go.AddComponent<MyDbpass_User>();
            user.ScenceID = 2;
            af.usingSys = sys;
            af.usingUsers = user;
            // new List copies the names, so changes to af's list do not reach
            // TitleScenes.SaveNames.
            af.MYDBName = new List<string>(TitleScenes.SaveNames);
            af.usingFomula = go.AddComponent<fomula>();
            item = go.AddComponent<ItemList>();
            af.usingItemlist = item;
            af.MainControl = go.AddComponent<MainControl>();
            af.usingStuffdbmanager = go.AddComponent<StuffDBmanager>();
            af.eventcontrol = go.AddComponent<EventControl>();
            // Five positions on the line y = -60: the middle three (-40, 0, 40) come first and the
            // outer two (-80, 80) last.
            af.eventcontrol.Positions = new List<Vector3> { new Vector3(-40, -60, 0), new Vector3(0, -60, 0), new Vector3(40, -60, 0), new Vector3(-80, -60, 0), new Vector3(80, -60, 0) };
            AudioControl audio = go.AddComponent<AudioControl>();
            af.usingAC = audio;
            // ASs index 0 is the button sound and 1 the tab sound; BGs index 0 is the easy music
            // and 1 the hard.
            audio.ASs = new List<AudioSource> { Audio("ButtonSound", go), Audio("TabSound", go) };
            audio.BGs = new List<AudioSource> { Audio("ShopMusicEasy", go), Audio("ShopMusicHard", go) };
            audio.AdvBGs = new List<AudioSource>();
            for (int i = 0; i < 4; i++) audio.AdvBGs.Add(Audio("AdventureMusic" + i, go));

            // The NPC object is separate from AF; MainControl reaches it through its NPC field.
            NPCmoveInAndTalk npc = Obj("NPC").AddComponent<NPCmoveInAndTalk>();
            npc.Available = true;
            npc.Door = new Vector3(0, -150, 0);
            npc.Counter = new Vector3(60, -40, 0);
            af.MainControl.NPC = npc;
        }

        static void Prefabs()
        {
            item.sprite_unknow = Blank("unknown");
            item.spriteMoney = Blank("money");
            item.Sprite_null = Blank("null");
            item.Blood = Blank("blood");
            item.Walls = Blanks("wall", 8);
            item.Floor0 = Blanks("floor0_", 8);
            item.Floor1 = Blanks("floor1_", 8);
            item.Floor2 = Blanks("floor2_", 8);
            item.Rug = Blanks("rug", 8);
            item.fence0 = Blanks("fence0_", 8);
            item.fence1 = Blanks("fence1_", 8);
            // There are 1130 gear sprites, matching the 1130 entries of gearCraftItem below, so a
            // gear id indexes both.
            item.GearList = Blanks("gear", 1130);
            item.Character = Blanks("character", 164);
            item.GearCode = Blanks("gearcode", 12);
            item.Raise = Blanks("raise", 4);
            item.Skills = Blanks("skill", 500);
            item.Status = Blanks("status", 23);
            item.Enemys = Blanks("enemy", 179);
            item.Food = Blanks("food", 3);
            item.AdvantureBG = Blanks("adventurebg", 51);
            // The entries start at 0 because a new int array is zero-filled.
            item.gearCraftItem = new int[1130];
            // The station (gear item_type) of each craftable row; 0, the furnace, is the default.
            foreach (int id in new[] { 301, 302, 351, 352, 501 }) item.gearCraftItem[id] = 1;
            // For example, gearCraftItem[352] is 1, [451] is 2, [1003] is 3 and [100] stays 0.
            foreach (int id in new[] { 271, 272, 401, 451, 551, 601 }) item.gearCraftItem[id] = 2;
            for (int id = 1001; id <= 1006; id++) item.gearCraftItem[id] = 3;
            item.Char_prefab = new List<GameObject>();
            // The 164 templates match the 164 character sprites, and Char_prefab[i] is
            // Character(i).
            for (int i = 0; i < 164; i++) item.Char_prefab.Add(Character(i));
            item.Pets_prefab = new List<GameObject>();
            for (int i = 0; i < 8; i++) item.Pets_prefab.Add(Pet(i));
            item.AudioShop = new List<GameObject>();
            // The sounds are created with a null parent, and Effect turns each into a template
            // that removes itself.
            for (int i = 0; i < 7; i++) item.AudioShop.Add(Effect(Audio("ShopSound" + i, null).gameObject));
            item.Partical_Shop = new List<GameObject>();
            for (int i = 0; i < 5; i++) item.Partical_Shop.Add(Effect(Obj("ShopParticle" + i)));
            item.Shock = Effect(Audio("Shock", null).gameObject);
            // The template has a Text on its root and a Label child, drifts upward, and is removed
            // after a time of 10.
            GameObject attributeAdd = Host.Prefab(Obj("AttributeAdd"));
            attributeAdd.AddComponent<Text>();
            Label("Text", attributeAdd);
            attributeAdd.AddComponent<Self_moveup>();
            attributeAdd.AddComponent<Self_destroy>().time = 10;
            item.AttributeAdd = attributeAdd;
        }

        /// <summary>A sound or particle prefab: each copy goes away once played.</summary>
        static GameObject Effect(GameObject go)
        {
            // The timer is set before Host.Prefab, so every copy inherits it.
            go.AddComponent<Self_destroy>().time = 2;
            return Host.Prefab(go);
        }

        /// <summary>A worker, boss (0 and 1) or visitor (100 on) as Char_prefab holds them.</summary>
        static GameObject Character(int id)
        {
            // Ids 0 and 1 are bosses, 2-99 workers and 100 and up visitors.
            bool visitor = id >= 100;
            GameObject go = Host.Prefab(Obj("Character" + id));
            SpriteRenderer sr = go.AddComponent<SpriteRenderer>();
            CharacterAnimator ca = go.AddComponent<CharacterAnimator>();
            ca.SR = sr;
            ca.RegulatSpeed = 1;
            ca.boss = id <= 1;
            ca.Sprite_front = Blanks("front", 3);
            ca.Sprite_back = Blanks("back", 3);
            ca.Sprite_left = Blanks("left", 3);
            ca.Sprite_right = Blanks("right", 3);
            ca.Sprite_surprise = Blanks("surprise", 1);
            ca.Sprite_no = Blanks("no", 3);
            ca.Sprite_yes = Blanks("yes", 3);
            ca.Sprite_laugh = Blanks("laugh", 3);
            ca.Sprite_poss = Blanks("pose", 4);
            ca.Sprite_Bossbat_front = Blanks("batfront", 3);
            ca.Sprite_Bossbat_left = Blanks("batleft", 3);
            ca.Sprite_Bossbat_right = Blanks("batright", 3);
            ca.Sprite_Bossbat_back = Blanks("batback", 3);
            go.AddComponent<CharacterSpeak>();
            go.AddComponent<Self_randommove>().speed = 0.5f;
            go.AddComponent<SpriteOutline>().enabled = false;
            // Even hands (0 and 2) are left hands. ca.Sprites gets one renderer per hand in hand
            // order, so Sprites[i] is hands[i]'s held picture; only hand 0's gets an outline.
            GameObject[] hands = new GameObject[4];
            string[] names = { "LeftHandWeapon", "RightHandWeapon", "LeftleftHandWeapon", "LeftRightHanfWeapon" };
            for (int i = 0; i < 4; i++)
            {
                hands[i] = Obj(names[i], go, false);
                Weaponwave w = hands[i].AddComponent<Weaponwave>();
                w.left = i % 2 == 0;
                GameObject held = Obj("Held", hands[i]);
                // ca.Sprites is not created here, so CharacterAnimator must already hold a list.
                ca.Sprites.Add(held.AddComponent<SpriteRenderer>());
                if (i == 0) held.AddComponent<SpriteOutline>();
            }
            ca.LeftHandWeapon = hands[0];
            ca.RightHandWeapon = hands[1];
            ca.LeftleftHandWeapon = hands[2];
            ca.LeftRightHanfWeapon = hands[3];
            if (visitor)
            {
                // Visitors answer a click on their voice button.
                NPCClass nc = go.AddComponent<NPCClass>();
                // Visitors return here, so they get no Player tag, collider or drag.
                Button voice = Btn("VoiceButton", go, null);
                VoiceControl vc = voice.gameObject.AddComponent<VoiceControl>();
                vc.nc = nc;
                voice.onClick.AddListener(vc.Click);
                return go;
            }
            // The collider is added switched off.
            go.tag = "Player";
            go.AddComponent<BoxCollider2D>().enabled = false;
            // Bosses 0 and 1 get StuffDrag but cannot be dragged; workers from 2 up can.
            go.AddComponent<StuffDrag>().Dragable = id > 1;
            return go;
        }

        static GameObject Pet(int id)
        {
            GameObject go = Host.Prefab(Obj("Pet" + id));
            SpriteRenderer sr = go.AddComponent<SpriteRenderer>();
            sr.sprite = Blank("pet" + id);
            go.AddComponent<CharacterSpeak>();
            return go;
        }

        static void Hud()
        {
            // canvas and ui are set here, which is why Windows must run after Hud.
            canvas = Obj("Canvas");
            ui = canvas.AddComponent<UI_shop>();
            af.Shop_UI = ui;
            canvas.AddComponent<Animator>();
            EventControl ec = af.eventcontrol;
            // The skip button is hidden as soon as it is made.
            LangBtn("SkipButton", canvas, 338, ec.SkipAll).gameObject.SetActive(false);
            ui.money = Label("Money", canvas);
            ui.Info = Label("Info", canvas);

            GameObject moneyPanel = Obj("MoneyPanel", canvas);
            Button purse = Btn("PurseButton", canvas, "||", ui.ButtonPurse);
            Button stuff = LangBtn("StuffButton", canvas, 332, ui.ButtonStuff);
            Button book = LangBtn("BookButton", canvas, 333, ui.ButtonEnemy);
            Button shop = LangBtn("ShopButton", canvas, 334, ui.ButtonShop);
            Button mission = LangBtn("MissionButton", canvas, 335, ui.ButtonMission);
            Button adventure = LangBtn("AdventureButton", canvas, 336, ui.GotoAdvanture);
            // MyGameobjects lists the money panel, then the purse, stuff, book, shop, mission and
            // adventure buttons.
            ui.MyGameobjects = new List<GameObject> { moneyPanel, purse.gameObject, stuff.gameObject, book.gameObject, shop.gameObject, mission.gameObject, adventure.gameObject };
            ui.AdvButton = adventure;
            Button move = LangBtn("MoveButton", canvas, 337, ui.DragModeStart);
            ui.button_move = move.gameObject;
            ui.moveSprite = move.GetComponent<Image>();
            ui.movesIcon = Blanks("move", 2);
            ui.Shop_new = Obj("ShopNew", shop.gameObject);
            ui.Stuff_new = Obj("StuffNew", stuff.gameObject);
            ui.Book_new = Obj("BookNew", book.gameObject);
            ui.Mission_new = Obj("MissionNew", mission.gameObject);
            ui.Advanture_new = Obj("AdventureNew", adventure.gameObject, false);
            ui.Move_new = Obj("MoveNew", move.gameObject);
            // Each new mark gets a label named after it, all with text code 339.
            foreach (GameObject mark in new[] { ui.Shop_new, ui.Stuff_new, ui.Book_new, ui.Mission_new, ui.Advanture_new, ui.Move_new })
                Label(mark.name + "Text", mark).gameObject.AddComponent<UI_text_autoLanguage>().dbCode = 339;

            // The floor's buttons: stations and chests (0-23), boss, pet and clock.
            ui.ShopItemButtons = new List<Button>();
            // ShopItemButtons ends up as 0-23 the floor items, 24 boss, 25 pet and 26 clock, and
            // each ShopItemButton's ID equals its index.
            for (int i = 0; i < 24; i++)
            {
                GameObject b = Obj("ShopItem" + i, canvas);
                ShopItemButton sib = b.AddComponent<ShopItemButton>();
                sib.ID = i;
                b.AddComponent<Image>();
                Button button = b.AddComponent<Button>();
                button.onClick.AddListener(sib.click);
                ui.ShopItemButtons.Add(button);
            }
            ui.ShopItemButtons.Add(Btn("BossButton", canvas, null, ui.ShowBossClicked));
            ui.ShopItemButtons.Add(Btn("PetButton", canvas, null, ui.PetOnClick));
            ui.ShopItemButtons.Add(Btn("ClockButton", canvas, null, ui.ShowClock));
            ui.Shop_Background = new List<Image>();
            // Nine layers: the background keeps two fence images, while the decoration shop has a
            // single Fence row.
            string[] layers = { "Wall", "Floor0", "Floor1", "Floor2", "Rug0", "Rug1", "Rug2", "Fence0", "Fence1" };
            foreach (string layer in layers) ui.Shop_Background.Add(Obj(layer, canvas).AddComponent<Image>());

            // Speech bubbles, the pet's coin and the clock.
            GameObject line = Host.Prefab(Obj("Line"));
            // A speech bubble is a template: text with its own AudioSource, and a bouncing End
            // marker.
            LineLocator locator = line.AddComponent<LineLocator>();
            GameObject lineText = Obj("LineText", line);
            lineText.AddComponent<Text>();
            lineText.AddComponent<AudioSource>();
            locator.Text = lineText;
            Obj("End", line).AddComponent<Self_jumping>();
            ui.line_prefab = line;
            ui.PetCoin = Effect(Audio("PetCoin", null).gameObject);
            // Clock and ItemPlus copies each remove themselves after a time of 3.
            GameObject clock = Host.Prefab(Obj("Clock"));
            Label("ClockText", clock);
            clock.AddComponent<Self_destroy>().time = 3;
            ui.Clock = clock;
            GameObject plus = Host.Prefab(Obj("ItemPlus"));
            plus.AddComponent<SpriteRenderer>();
            plus.AddComponent<SpriteOutline>();
            Label("ItemPlusText", plus);
            plus.AddComponent<Self_destroy>().time = 3;
            ui.ItemPlusPrefab = plus;

            GameObject overall = Obj("Overall_UI", canvas, false);
            UI_overall ov = overall.AddComponent<UI_overall>();
            ov.title = Label("OverallTitle", overall);
            ov.title.gameObject.AddComponent<Outline>();
            // The overall title gets an outline and a MissionFianal component; the button's label
            // is stored in ov.button and its click closes the window.
            ov.title.gameObject.AddComponent<MissionFianal>();
            ov.main = Label("OverallMain", overall);
            ov.button = ButtonText(Btn("OverallButton", overall, "", ov.Close));
            af.MainControl.Overall_UI = overall;

            GameObject tutor = Obj("Tutor_UI", canvas, false);
            TutorUI tu = tutor.AddComponent<TutorUI>();
            tu.T = Label("TutorText", tutor);
            // The left and right buttons step the tutorial by -1 and +1.
            tu.leftB = Btn("TutorLeft", tutor, "<", () => tu.ResetTutor(-1));
            tu.rightB = Btn("TutorRight", tutor, ">", () => tu.ResetTutor(1));
            Btn("TutorClose", tutor, "X", af.MainControl.CloseTutorUI);
            ui.Tutor_UI = tutor;
            af.MainControl.Tutor = tu;
        }

        static void Windows()
        {
            GameObject purseUI = Obj("Purse_UI", canvas, false);
            Purse purse = purseUI.AddComponent<Purse>();
            ui.Purse_UI = purseUI;
            LangBtn("ResumeButton", purseUI, 330, purse.Resume);
            LangBtn("PurseSettingButton", purseUI, 190, purse.Setting);
            LangBtn("QuitButton", purseUI, 331, purse.Quit);
            LangBtn("PurseExitButton", purseUI, 202, purse.Exit);
            // The settings window gets an empty callback.
            purse.SettingUI = TitleScenes.SettingWindow(canvas, sys, () => { }).gameObject;

            ShopItemGenerator();
            CraftWindows();
            WorkerWindows();
            ShopWindows();
            MissionWindows();
            StorageWindows();
            AdventureWindows();
            // This list is built last because it reads the ui fields that the builders above set;
            // earlier, those fields would still be null. Gear_result, Stuff_detail and Tutor_UI
            // are not in it.
            ui.Windows = new List<GameObject> { ui.Purse_UI, ui.Mission_UI, ui.Craft_UI, ui.Stuff_Overview, ui.Skill_UI, ui.ShopUpgradeUI, ui.Storage, ui.Advanture_result };
        }

        /// <summary>A button whose label reads Language dbCode when it is shown.</summary>
        static Button LangBtn(string name, GameObject parent, int dbCode, params UnityEngine.Events.UnityAction[] handlers)
        {
            // The button starts with an empty label, and UI_text_autoLanguage on that label
            // supplies the text for dbCode.
            Button b = SoundBtn(name, parent, "", handlers);
            ButtonText(b).gameObject.AddComponent<UI_text_autoLanguage>().dbCode = dbCode;
            return b;
        }

        /// <summary>A button that plays the click sound (ClickOnButton) besides its handlers.</summary>
        static Button SoundBtn(string name, GameObject parent, string label, params UnityEngine.Events.UnityAction[] handlers)
        {
            Button b = Btn(name, parent, label, handlers);
            // Only SoundBtn adds ClickOnButton; buttons made with Btn alone get none unless it is
            // added by hand.
            b.gameObject.AddComponent<ClickOnButton>();
            return b;
        }
    }
}
