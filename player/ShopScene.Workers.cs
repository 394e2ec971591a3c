/*
 * Builds the three worker windows: the sortable worker list, one worker's detail page, and the
 * skill picker that also serves as the bestiary. Each window's component gets its child texts,
 * images and buttons in fixed orders, and several lists are parallel or padded. The comments below
 * give those index layouts. Per-slot helper components (SwitchGearButton, SwitchSkillButton,
 * SkillTabButton) hold their slot or tab number and receive the clicks.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Player.SceneKit;

namespace Player
{
    /// <summary>The worker list, a worker's details and the skill and bestiary window.</summary>
    public static partial class ShopScene
    {
        /// <summary>
        /// The detail page uses all six names, while the worker cards use only entries 1-4 (STR to
        /// VIT).
        /// </summary>
        static readonly string[] StatNames = { "HP", "STR", "DEX", "INT", "VIT", "LUK" };

        static void WorkerWindows()
        {
            StuffOverviewWindow();
            StuffDetailWindow();
            SkillWindow();
        }

        /// <summary>Sort tabs 0-5 (name, STR, DEX, INT, VIT, station) over the list of worker cards.</summary>
        static void StuffOverviewWindow()
        {
            GameObject overview = Obj("Stuff_Overview", canvas, false);
            StuffOverview so = overview.AddComponent<StuffOverview>();
            ui.Stuff_Overview = overview;
            // tabs and tabTexts are parallel; the index passed to Reset is the position in both,
            // so 0 sorts by name and 5 by station.
            string[] tabs = { "SortName", "SortSTR", "SortDEX", "SortINT", "SortVIT", "SortStation" };
            int[] tabTexts = { 400, 315, 316, 317, 318, 401 };
            so.btns = new List<Button>();
            for (int i = 0; i < 6; i++)
            {
                // The counter is copied so that each lambda keeps its own tab number.
                int tab = i;
                Button b = LangBtn(tabs[i], overview, tabTexts[i], () => so.Reset(tab));
                b.GetComponent<ClickOnButton>().ID = 1;
                so.btns.Add(b);
            }
            LangBtn("StuffOverviewClose", overview, 382, so.close);
            GameObject list = Obj("StuffList", overview);
            DisplayStuffs ds = list.AddComponent<DisplayStuffs>();
            so.DS = ds;
            ds.DisplayArea = list;
            ds.Prefabs = new List<GameObject>();
            // The scrollbar is a child of the overview, not of the list.
            ds.Scrollbar = Obj("StuffScroll", overview, false);
            ds.Scrollbar.AddComponent<Scrollbar>();

            GameObject card = Host.Prefab(Obj("StuffBrief"));
            StuffBrief sb = card.AddComponent<StuffBrief>();
            sb.stuffSprite = Obj("BriefPhoto", card).AddComponent<Image>();
            // StuffDetail ends up as 0 name, 1-4 STR, DEX, INT and VIT, 5 station, 6 the work
            // button's label.
            sb.StuffDetail = new List<Text> { Label("BriefName", card) };
            // i runs from 1 to 4, so StatNames[0], HP, is skipped and the first label added is
            // BriefSTR.
            for (int i = 1; i <= 4; i++) sb.StuffDetail.Add(Label("Brief" + StatNames[i], card));
            sb.StuffDetail.Add(Label("BriefStation", card));
            Button work = SoundBtn("BriefWork", card, "", sb.workButton);
            sb.StuffDetail.Add(ButtonText(work));
            // The detail button itself is kept in B_detail, not its label.
            sb.B_detail = SoundBtn("BriefDetail", card, "", sb.ShowStuffDetail);
            ds.Prefab_StuffBrief = card;
        }

        /// <summary>
        /// One worker: name field, stats, gear slots 0-4 (SwitchGearButton), skill slots 0-4
        /// (SwitchSkillButton), the element detail and the previous/next buttons.
        /// </summary>
        static void StuffDetailWindow()
        {
            GameObject detail = Obj("Stuff_detail", canvas, false);
            UI_StuffDetail sd = detail.AddComponent<UI_StuffDetail>();
            ui.Stuff_detail = detail;
            sd.stuff_dis = Obj("StuffPhoto", detail).AddComponent<Image>();
            InputField name = Obj("StuffNameInput", detail).AddComponent<InputField>();
            Label("Placeholder", name.gameObject);
            // Any edit calls ChangeName, and the new text is discarded here.
            name.onValueChanged.AddListener(_ => sd.ChangeName());
            sd.Inputf = name;
            sd.LittleSign = Obj("RenameSign", detail);
            // Only the button's GameObject is stored, in Sign.
            sd.Sign = Btn("BeatSign", detail, null, sd.SignClicked).gameObject;
            sd.Detail = Label("StuffDescription", detail);

            // attribute[0] and [1] are not read; the stats are attribute[2..7].
            sd.attribute = new List<Text> { null, null };
            // attribute_added and attribute_exp have no padding, so HP is at index 0 there but at
            // index 2 in attribute; LUK is at 5 and at 7.
            sd.attribute_added = new List<Text>();
            sd.attribute_exp = new List<Image>();
            foreach (string stat in StatNames)
            {
                sd.attribute.Add(Label(stat + "Value", detail));
                sd.attribute_added.Add(Label(stat + "Added", detail));
                sd.attribute_exp.Add(Obj(stat + "Exp", detail).AddComponent<Image>());
            }

            sd.EquipImage = new List<SpriteRenderer>();
            sd.EquipText = new List<Text>();
            sd.GearButtons = new List<Button>();
            sd.GearSigns = Blanks("gearsign", 5);
            // Each gear slot adds two buttons to GearButtons, equip at 2i and off at 2i + 1, so
            // slot 3 uses [6] and [7]. The info button is not stored.
            for (int i = 0; i < 5; i++)
            {
                GameObject slot = Obj("GearSlot" + i, detail);
                SwitchGearButton sgb = slot.AddComponent<SwitchGearButton>();
                sgb.code = i;
                GameObject pic = Obj("Gear" + i + "Image", slot);
                sd.EquipImage.Add(pic.AddComponent<SpriteRenderer>());
                // This outline is left enabled, while the other outlines in the scene are switched
                // off when they are added.
                pic.AddComponent<SpriteOutline>();
                Button equip = SoundBtn("Gear" + i, slot, "", sgb.button);
                sd.EquipText.Add(ButtonText(equip));
                sd.GearButtons.Add(equip);
                sd.GearButtons.Add(LangBtn("Gear" + i + "Off", slot, 402, sgb.unequip));
                LangBtn("Gear" + i + "Info", slot, 22, sgb.displayGearDetail);
            }

            sd.Skills = new List<GameObject>();
            sd.SkillImage = new List<Image>();
            sd.SkillText = new List<Text>();
            sd.SkillButtons = new List<Button>();
            sd.SkillSigns = Blanks("skillsign", 5);
            for (int i = 0; i < 5; i++)
            {
                GameObject slot = Obj("SkillSlot" + i, detail);
                SwitchSkillButton ssb = slot.AddComponent<SwitchSkillButton>();
                ssb.SkillPosition = i;
                sd.SkillImage.Add(Obj("Skill" + i + "Image", slot).AddComponent<Image>());
                // As with gear, SkillButtons holds the pick button at 2i and the off button at 2i
                // + 1.
                Button pick = SoundBtn("Skill" + i, slot, "", ssb.Click);
                sd.SkillText.Add(ButtonText(pick));
                sd.SkillButtons.Add(pick);
                sd.SkillButtons.Add(LangBtn("Skill" + i + "Off", slot, 402, ssb.TakeOffSkill));
                LangBtn("Skill" + i + "Info", slot, 22, ssb.ShowSkillInfo);
                sd.Skills.Add(slot);
            }

            // Only the element button's label is kept; it opens ElementDetail through
            // ElementDisplay.
            sd.button_text = ButtonText(LangBtn("ElementButton", detail, 22, sd.ElementDetailDisplay));
            sd.ElementDetail = Obj("ElementDetail", detail, false);
            sd.ElementText = new List<Text>();
            sd.ElementValue = new List<Text>();
            // Fourteen name and value pairs share the same index.
            for (int i = 0; i < 14; i++)
            {
                sd.ElementText.Add(Label("ElementName" + i, sd.ElementDetail));
                sd.ElementValue.Add(Label("ElementValue" + i, sd.ElementDetail));
            }
            SoundBtn("LastStuff", detail, "<", sd.LastStuff);
            SoundBtn("NextStuff", detail, ">", sd.NextStuff);
            LangBtn("StuffDetailClose", detail, 382, sd.Close);
        }

        /// <summary>
        /// The skill picker (tabs 0-3, one per skill category) and, in enemy mode, the bestiary
        /// (tabs 4-10, one per element); DisplaySkills lists the entries of the chosen tab.
        /// </summary>
        static void SkillWindow()
        {
            GameObject skill = Obj("Skill_UI", canvas, false);
            UI_Skill us = skill.AddComponent<UI_Skill>();
            ui.Skill_UI = skill;
            us.title = Label("SkillTitle", skill);
            us.Buttons = new List<GameObject>();
            // There are eleven tabs: 0-3 for skill categories and 4-10 for elements in enemy mode,
            // and each tab's TabID equals its index.
            for (int i = 0; i < 11; i++)
            {
                // Btn is used here rather than SoundBtn, so the ClickOnButton is added by hand
                // below, with ID 1 as on the other tabs.
                Button tab = Btn("SkillTab" + i, skill, "");
                SkillTabButton stb = tab.gameObject.AddComponent<SkillTabButton>();
                stb.TabID = i;
                tab.onClick.AddListener(stb.Click);
                tab.gameObject.AddComponent<ClickOnButton>().ID = 1;
                us.Buttons.Add(tab.gameObject);
            }

            GameObject list = Obj("SkillList", skill);
            DisplaySkills ds = list.AddComponent<DisplaySkills>();
            us.DS = ds;
            ds.Scrollbar = Obj("SkillScroll", skill, false);
            ds.Scrollbar.AddComponent<Scrollbar>();
            GameObject entry = Host.Prefab(Obj("SkillEntryRow"));
            DisplaySkillButton dsb = entry.AddComponent<DisplaySkillButton>();
            // The entry's picture is the pick button's own Image, read with GetComponent.
            Button pickEntry = Btn("SkillEntry", entry, null, dsb.Click);
            dsb.SkillDisplay = pickEntry.GetComponent<Image>();
            dsb.SkillName = Label("SkillEntryName", pickEntry.gameObject);
            ds.prefab = entry;

            GameObject skills = Obj("SkillDisplay", skill);
            us.skillDisplay = skills;
            us.skillImage = Obj("SkillPicture", skills).AddComponent<Image>();
            us.skillName = Label("SkillName", skills);
            us.skillCode = Label("SkillCategory", skills);
            us.skillDetail = Label("SkillDetail", skills);
            us.skillExp = Label("SkillExp", skills);
            LangBtn("SkillEquip", skills, 381, us.ChangeSkill);

            GameObject enemies = Obj("EnemyDisplay", skill);
            us.enemyDisplay = enemies;
            // enemy_images ends up as 0 the enemy and 1-3 the drops. enemy_texts ends up as 0
            // name, 1 element, 2 detail and 3-5 the drops, so drop 1 uses images[2] and texts[4].
            us.enemy_images = new List<Image> { Obj("EnemyPicture", enemies).AddComponent<Image>() };
            us.enemy_texts = new List<Text> { Label("EnemyName", enemies), Label("EnemyElement", enemies), Label("EnemyDetail", enemies) };
            for (int i = 0; i < 3; i++)
            {
                us.enemy_images.Add(Obj("EnemyDrop" + i + "Picture", enemies).AddComponent<Image>());
                us.enemy_texts.Add(Label("EnemyDrop" + i, enemies));
            }
            Button hard = SoundBtn("HardButton", enemies, "", us.HardButtonClick);
            // Only the GameObject is kept, so the hard button can be shown or hidden.
            us.HardButton = hard.gameObject;
            LangBtn("SkillClose", skill, 382, us.Close);
        }
    }
}
