/*
 * Builds the adventure parts of the shop scene: the stable view inside the craft window, the
 * adventure page with four lanes, the result window and the templates the lanes display. The parts
 * are stored in fields of CraftUIControl, UI_advanture and AdvantureResult and in the shared ui
 * and item holders, and the order of each list gives every piece its index. AdventureWindows first
 * fills the item templates through AdventurePrefabs and then builds the page and the result
 * window. AdventureView is called from the craft window's builder.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Player.SceneKit;

namespace Player
{
    /// <summary>The adventure page (moved off screen while the shop shows) and the result window.</summary>
    public static partial class ShopScene
    {
        /// <summary>
        /// The stable's view in the craft window: the locations, the assist item and, for a chosen
        /// location (Craft_Advanture), its name, choice, met enemies and finds, and BATTLE.
        /// </summary>
        static void AdventureView(CraftUIControl cui)
        {
            GameObject things = Obj("AdvantureUIthings", cui.gameObject);
            cui.AdvantureUIthings = things;
            cui.Advanture_text = new List<Text> { Label("AdvText0", things), Label("AdvText1", things) };
            cui.Advanture_display = new List<Image>();
            for (int i = 0; i < 8; i++)
            {
                // Copying i into a local gives each click closure its own location. Capturing i
                // itself would give every button the value left after the loop, 8.
                int location = i;
                Button b = SoundBtn("AdvLocation" + i, things, null, () => cui.Button_AdvantureDetail(location));
                GameObject pic = Obj("AdvLocationPic" + i, b.gameObject);
                SelfDisplayAdvanturePic sd = pic.AddComponent<SelfDisplayAdvanturePic>();
                sd.MyImage = pic.AddComponent<Image>();
                sd.AdvCode = i;
                // Location i takes the background sprites from index AF.AdvBG[i] up to but not
                // including AF.AdvBG[i + 1]; entries 0 and 3 give sprites 0, 1 and 2. AdvBG needs
                // at least nine entries, each no smaller than the one before, or GetRange throws.
                sd.BGs = item.AdvantureBG.GetRange(AF.AdvBG[i], AF.AdvBG[i + 1] - AF.AdvBG[i]);
                sd.Lock = Blank("lock");
                // The eight location images take indices 0 to 7 of Advanture_display.
                cui.Advanture_display.Add(sd.MyImage);
            }
            GameObject assist = Obj("AssistItem", things);
            // The assist item button's Image is appended as index 8.
            cui.Advanture_display.Add(Btn("AssistItemButton", assist, null, cui.ButtonAdvantureAssistItem).GetComponent<Image>());
            Btn("AssistTakeOffButton", assist, "X", cui.ButtonAdvantureAssistItemTakeOff);

            GameObject detail = Obj("Craft_Advanture", cui.gameObject);
            ui.Craft_Advanture = detail;
            // The texts continue after AdvText0 and AdvText1 in the order of these Add calls:
            // AdvName is index 2, AdvChoice 3, the BATTLE label 4 and AssistItemName 5.
            cui.Advanture_text.Add(Label("AdvName", detail));
            cui.Advanture_text.Add(Label("AdvChoice", detail));
            cui.Advanture_text.Add(ButtonText(Btn("BattleButton", detail, "", cui.GotoAdvanture)));
            cui.Advanture_text.Add(Label("AssistItemName", assist));
            // Builds the down switch (-1, labelled <) and the up switch (+1, labelled >). Each
            // button calls the click of its own Button_AdvantureLevelSwitch, which holds the step.
            foreach (int change in new[] { -1, 1 })
            {
                Button b = Btn(change < 0 ? "AdvChoiceDown" : "AdvChoiceUp", detail, change < 0 ? "<" : ">");
                Button_AdvantureLevelSwitch sw = b.gameObject.AddComponent<Button_AdvantureLevelSwitch>();
                sw.valueChange = change;
                b.onClick.AddListener(sw.click);
            }
            // The notice starts hidden, and its label gets UI_text_autoLanguage with code 339.
            cui.NewAvailebleAdvanture = Obj("AdvNew", detail, false);
            Label("AdvNewText", cui.NewAvailebleAdvanture).gameObject.AddComponent<UI_text_autoLanguage>().dbCode = 339;
            // Seven enemy slots and fourteen find slots; the flag sets enemy on each slot's ID
            // component.
            cui.Advanture_enemy = Slots("AdvEnemy", detail, 7, true);
            cui.Advanture_material = Slots("AdvFind", detail, 14, false);
        }

        /// <summary>Icons that tell what they show when clicked (the ID's detail).</summary>
        static List<Image> Slots(string name, GameObject parent, int count, bool enemy)
        {
            List<Image> list = new List<Image>();
            for (int i = 0; i < count; i++)
            {
                // The button is made with no label and no handler, so ShowDetail, added below, is
                // its only listener.
                Button b = Btn(name + i, parent, null);
                ID id = b.gameObject.AddComponent<ID>();
                id.enemy = enemy;
                // Every slot starts with MyID at -1.
                id.MyID = -1;
                b.onClick.AddListener(id.ShowDetail);
                // The list holds the child picture's Image, not the Image that Btn puts on the
                // button.
                list.Add(Obj(name + "Pic" + i, b.gameObject).AddComponent<Image>());
            }
            return list;
        }

        static void AdventureWindows()
        {
            AdventurePrefabs();
            GameObject page = Obj("Advanture", canvas);
            // The page is placed one screen height up, outside the view, and registered in
            // GameConsole.MovedPanels.
            page.transform.position = new Vector3(0, Screen.height, 0);
            GameConsole.MovedPanels.Add(page);
            ui.Advanture = page;
            GameObject advUI = Obj("Adv_UI", page);
            UI_advanture adv = advUI.AddComponent<UI_advanture>();
            ui.Adv_UI = advUI;
            // One entry per lane, all null when built.
            adv.ACs = new List<AdvantureControl> { null, null, null, null };
            adv.Hint = Label("Hint", advUI);
            LangBtn("BackToShopButton", advUI, 334, ui.GotoShop);
            for (int i = 0; i < 4; i++)
            {
                // slot copies i so that each lane's button opens the result of its own lane.
                int slot = i;
                GameObject lane = Obj("Lane" + i, advUI);
                // Each lane appends one entry to every UI_advanture list, so these lists must
                // start empty for Images0[i] and HPbar0[i] to be the entries just added.
                adv.AdvantureBase.Add(lane);
                adv.Images0.Add(Obj("Images0_" + i, lane));
                adv.Images0[i].AddComponent<Image>();
                adv.Images1.Add(Obj("Images1_" + i, lane));
                // What a run shows; AdvantureControl switches it on and the result's close off.
                GameObject run = Obj("LaneRun" + i, lane, false);
                // The runs stack downward 80 apart: y is 120, 40, -40 and -120 for lanes 0 to 3.
                run.transform.localPosition = new Vector3(0, 120 - 80 * i, 0);
                adv.Advanture.Add(run);
                adv.Mission_text.Add(Label("LanePlace" + i, run));
                adv.Info.Add(Label("LaneInfo" + i, run));
                adv.HPbar0.Add(Obj("WorkerHP" + i, run));
                adv.HPbar0[i].AddComponent<SpriteRenderer>();
                adv.HPbar1.Add(Obj("EnemyHP" + i, run));
                adv.HPbar1[i].AddComponent<SpriteRenderer>();
                adv.ItemLocator.Add(Obj("LaneFinds" + i, run));
                adv.Button_text.Add(ButtonText(Btn("LaneButton" + i, run, "", () => adv.CallAdvantureResult(slot))));
            }

            GameObject result = Obj("Advanture_result", canvas, false);
            AdvantureResult ar = result.AddComponent<AdvantureResult>();
            ui.Advanture_result = result;
            ar.StuffPhoto = Obj("ResultWorkerPic", result).AddComponent<SpriteRenderer>();
            ar.StuffName = Label("ResultWorker", result);
            string[] names = { "HP", "STR", "DEX", "INT", "VIT", "LUK" };
            // Row i fills index i of Attribute, AttributeAdd, AttributeExp and LevelUps, so all
            // four follow the order of names, with HP first.
            for (int i = 0; i < 6; i++)
            {
                GameObject row = Obj("Result" + names[i] + "Row", result);
                ar.Attribute.Add(Label("Result" + names[i], row));
                ar.AttributeAdd.Add(Label("Result" + names[i] + "Up", row));
                ar.AttributeExp.Add(Obj("Result" + names[i] + "Bar", row).AddComponent<Image>());
                ar.LevelUps.Add(Obj("Result" + names[i] + "LevelUp", row).AddComponent<Image>());
            }
            ar.ItemResult = Label("ResultItems", result);
            // The result window is handed the lane run objects collected above.
            ar.Advantures = adv.Advanture;
            // Clicking the found-item template calls ShowInfo on its ItemResultShowName. Its child
            // Image is separate from the template's own Image.
            GameObject icon = Host.Prefab(Obj("FoundItem"));
            icon.AddComponent<Image>();
            ItemResultShowName show = icon.AddComponent<ItemResultShowName>();
            icon.AddComponent<Button>().onClick.AddListener(show.ShowInfo);
            Obj("Image", icon).AddComponent<Image>();
            ar.itemPrefab = icon;
            LangBtn("ResultClose", result, 18, ar.close);
        }

        /// <summary>What the lanes show: enemies, mines, trees, chests and the marks of blows.</summary>
        static void AdventurePrefabs()
        {
            item.Enemy_prefab = new List<GameObject>();
            // There is one template per sprite at indices 0 to 178 of item.Enemys, so Enemys must
            // hold at least 179 sprites.
            for (int i = 0; i < 179; i++)
            {
                GameObject enemy = Host.Prefab(Obj("Enemy" + i));
                enemy.AddComponent<SpriteRenderer>().sprite = item.Enemys[i];
                enemy.AddComponent<Self_SizeUpFade>();
                item.Enemy_prefab.Add(enemy);
            }
            // The mine and tree lists each hold a single template.
            item.Mine = new List<GameObject> { FindSpot("Mine") };
            item.Tree = new List<GameObject> { FindSpot("Tree") };
            GameObject chest = Host.Prefab(Obj("ChestAdv"));
            chest.AddComponent<SpriteRenderer>();
            chest.AddComponent<AudioSource>();
            chest.AddComponent<Chest_Adv>().Sprites = Blanks("chestadv", 4);
            item.Chest = new List<GameObject> { chest };
            // Hit and Damage start with empty text; only Miss has fixed text.
            item.Hit = Mark("Hit", "");
            item.Miss = Mark("Miss", "MISS");
            item.Damage = Mark("Damage", "");
        }

        static GameObject FindSpot(string name)
        {
            GameObject go = Host.Prefab(Obj(name));
            go.AddComponent<SpriteRenderer>();
            // Sprite names are the lowercased name plus an index, so Mine gives mine0 to mine2.
            go.AddComponent<MineAndTree>().Sprites = Blanks(name.ToLower(), 3);
            return go;
        }

        /// <summary>A mark over a fighter that goes after a moment.</summary>
        static GameObject Mark(string name, string text)
        {
            GameObject go = Host.Prefab(Obj(name));
            go.AddComponent<Text>().text = text;
            go.AddComponent<Self_destroy>().time = 0.5f;
            return go;
        }
    }
}
