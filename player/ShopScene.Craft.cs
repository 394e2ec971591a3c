/*
 * Builds the shop's craft window under the canvas, hidden at first, and stores its parts on a
 * CraftUIControl and in the ui holder. CraftWindows makes the title, the item picture, the upgrade
 * and close buttons and the waiting bar. It then hands the same CraftUIControl to four builders,
 * each adding one panel beneath it: the craft queue with its tabs and gear grid, the worker panel,
 * the gear panel and the adventure view. Each click goes straight to a CraftUIControl method or to
 * a component on the clicked object, and list order decides the index each control has.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Player.SceneKit;

namespace Player
{
    /// <summary>The craft window (CraftUIControl); its adventure view is in ShopScene.Adventure.cs.</summary>
    public static partial class ShopScene
    {
        static void CraftWindows()
        {
            GameObject craft = Obj("Craft_UI", canvas, false);
            CraftUIControl cui = craft.AddComponent<CraftUIControl>();
            ui.Craft_UI = craft;
            cui.text_title = Label("CraftTitle", craft);
            cui.Shop_item = Obj("ShopItemPic", craft).AddComponent<SpriteRenderer>();
            Button upgrade = SoundBtn("CraftUpgradeButton", craft, "", cui.ShowShopItemUpgradeUI);
            // UpgradeButton holds the upgrade button's label Text, not the button.
            cui.UpgradeButton = ButtonText(upgrade);
            LangBtn("CraftClose", craft, 382, cui.close);
            cui.waitingBar = Obj("waitingBar", craft);
            // Bar is the Image on a child inside waitingBar.
            cui.Bar = Obj("Bar", cui.waitingBar).AddComponent<Image>();
            CraftQueue(cui);
            CraftWorker(cui);
            CraftGear(cui);
            AdventureView(cui);
        }

        /// <summary>The queue (slot 0 is the item in work), the band tabs and the gear grid.</summary>
        static void CraftQueue(CraftUIControl cui)
        {
            GameObject things = Obj("CraftUIthings", cui.gameObject);
            cui.CraftUIthings = things;
            cui.GearName = Label("CraftingName", things);
            cui.CraftingFrame = new List<GameObject>();
            cui.CraftingGear = new List<SpriteRenderer>();
            // The condition is <=, so there are nine frames, indices 0 to 8.
            for (int i = 0; i <= 8; i++)
            {
                GameObject frame = Obj("CraftingFrame" + i, things);
                // Frame 0 gets neither the click component nor a collider, so only frames 1 to 8
                // respond. Their MyID equals their index in CraftingFrame.
                if (i > 0)
                {
                    frame.AddComponent<CraftingGearOnclick>().MyID = i;
                    frame.AddComponent<BoxCollider2D>();
                }
                GameObject pic = Obj("CraftingGear" + i, frame);
                cui.CraftingGear.Add(pic.AddComponent<SpriteRenderer>());
                // The outline starts disabled on every queue picture.
                pic.AddComponent<SpriteOutline>().enabled = false;
                cui.CraftingFrame.Add(frame);
            }
            cui.CraftTab = new List<GameObject>();
            cui.CraftTab_sprite = new List<SpriteRenderer>();
            // There are twelve tabs, each with a CraftTabOnclick for the click and a ClickOnButton
            // with ID 1.
            for (int i = 0; i < 12; i++)
            {
                Button tab = Btn("CraftTab" + i, things, null);
                CraftTabOnclick onclick = tab.gameObject.AddComponent<CraftTabOnclick>();
                tab.onClick.AddListener(onclick.Click);
                tab.gameObject.AddComponent<ClickOnButton>().ID = 1;
                cui.CraftTab_sprite.Add(Obj("CraftTabPic" + i, tab.gameObject).AddComponent<SpriteRenderer>());
                cui.CraftTab.Add(tab.gameObject);
            }
            GameObject grid = Obj("AvailableGear", things);
            DisplayAvailableGear dag = grid.AddComponent<DisplayAvailableGear>();
            cui.AvailableGearDisplay = dag;
            dag.Scrollbar = Obj("AvailableGearScroll", things);
            dag.Scrollbar.AddComponent<Scrollbar>();
            dag.prefab = GearButtonPrefab();
        }

        /// <summary>A gear of the grid: its picture is an Image, so MyImage stays empty.</summary>
        static GameObject GearButtonPrefab()
        {
            GameObject go = Host.Prefab(Obj("GearButton"));
            go.AddComponent<Image>();
            Button b = go.AddComponent<Button>();
            DisplayingGearButton dgb = go.AddComponent<DisplayingGearButton>();
            // The click goes to DisplayGearDetail on the same object's DisplayingGearButton.
            b.onClick.AddListener(dgb.DisplayGearDetail);
            dgb.Child = Obj("GearButtonPic", go);
            dgb.Child.AddComponent<Image>();
            dgb.Auto = Obj("AutoMark", go).AddComponent<Image>();
            return go;
        }

        /// <summary>The worker panel (Craft_stuff).</summary>
        static void CraftWorker(CraftUIControl cui)
        {
            GameObject stuff = Obj("Craft_stuff", cui.gameObject);
            ui.Craft_stuff = stuff;
            cui.CraftStuff = Obj("WorkerPic", stuff).AddComponent<SpriteRenderer>();
            cui.StuffName = Label("WorkerName", stuff);
            cui.Attribute = new List<Text>();
            // Five attribute labels, WorkerAttribute0 to WorkerAttribute4.
            for (int i = 0; i < 5; i++) cui.Attribute.Add(Label("WorkerAttribute" + i, stuff));
            cui.Raise = Obj("Raise", stuff).AddComponent<Image>();
            cui.Cost = Label("WorkerCost", stuff);
            cui.StuffExplain = Label("WorkerExplain", stuff);
            cui.StuffDetail = ButtonText(Btn("WorkerDetailButton", stuff, "", cui.Button_StuffDetail));
            cui.Signs = new List<GameObject>();
            // Each sign is a help button: what the station asks of the worker (CraftUIControl.ShowSignTutor).
            for (int i = 0; i < 6; i++)
            {
                // sign copies i so that each help button passes its own index, 0 to 5.
                int sign = i;
                cui.Signs.Add(Btn("Sign" + i, stuff, null, () => cui.ShowSignTutor(sign)).gameObject);
            }
        }

        /// <summary>The gear panel (Craft_gear): picture, texts, materials, Craft/Auto and the element choice.</summary>
        static void CraftGear(CraftUIControl cui)
        {
            GameObject gear = Obj("Craft_gear", cui.gameObject);
            ui.Craft_gear = gear;
            cui.GearSprite = Obj("GearPic", gear).AddComponent<SpriteRenderer>();
            cui.GearInfo = new List<Text>();
            for (int i = 0; i < 7; i++)
            {
                // Lines 2 (growth) and 3 (skill) sit in rows of their own that are shown or hidden.
                GameObject row = i == 2 ? Obj("GrowRow", gear) : i == 3 ? Obj("SkillRow", gear) : gear;
                cui.GearInfo.Add(Label("GearInfo" + i, row));
                if (i == 3)
                {
                    cui.SkillImage = Obj("SkillPic", row).AddComponent<Image>();
                    Btn("SkillInfoButton", row, null, cui.ShowSkillInfo);
                }
            }
            cui.Material = new List<Text>();
            cui.MaterialNeed = new List<Text>();
            cui.MaterialDis = new List<SpriteRenderer>();
            // There are three material rows, and row i holds a picture and two labels at index i
            // of MaterialDis, Material and MaterialNeed.
            for (int i = 0; i < 3; i++)
            {
                GameObject row = Obj("MaterialRow" + i, gear);
                cui.MaterialDis.Add(Obj("MaterialPic" + i, row).AddComponent<SpriteRenderer>());
                cui.Material.Add(Label("Material" + i, row));
                cui.MaterialNeed.Add(Label("MaterialNeed" + i, row));
            }
            // CraftButton and AutoButton are stored as GameObjects, not as Buttons.
            cui.CraftButton = Btn("CraftButton", gear, "", cui.PutThingIntoCraftList).gameObject;
            cui.AutoButton = Btn("AutoButton", gear, "", cui.SetAuto).gameObject;
            GameObject element = Obj("Element", gear);
            Element el = element.AddComponent<Element>();
            cui.element = element;
            el.display = Label("ElementName", element);
            // The arrows step the element by -1 and +1 through the Element component's
            // Button_DisplayElement.
            Btn("ElementLeft", element, "<", () => el.Button_DisplayElement(-1));
            Btn("ElementRight", element, ">", () => el.Button_DisplayElement(1));
        }
    }
}
