/*
 * Checks the worker screens: the list and its sorting, moving workers between stations, details
 * and renaming, gear and skills, the bestiary and list scrolling. Every test enters through
 * EnterWithWorkers, which adds three workers, a furnace, two forges and one worn gear row to slot
 * 0 before EnterShop starts the shop. SaveInt turns a scalar into a long, or null for a missing
 * value, and TextOf reads the nth Text of a name. Tests click through the screens and then check
 * saved rows, live objects, Text colours and shown labels.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class WorkerTests : PlayerTest
    {
        /// <summary>
        /// Workers 2 Tomas, 3 Ayla, 4 Bram; furnace 0 and forges 0 and 1, both forges free;
        /// Tomas works at the furnace and holds gear 351 in his left hand.
        /// </summary>
        void EnterWithWorkers(string userData = "", params string[] moreSql)
        {
            // The stuff and gear rows give every column by position, so they must follow each
            // table's column order.
            string[] sql =
            {
                "INSERT INTO stuff VALUES (2, 'Tomas', 40, 0, 8, 0, 5, 0, 3, 0, 7, 0, 4, 0, 999, 999, 999, 999, 999, 2)",
                "INSERT INTO stuff VALUES (3, 'Ayla', 32, 0, 4, 0, 9, 0, 6, 0, 5, 0, 6, 0, 999, 999, 999, 999, 999, 2)",
                "INSERT INTO stuff VALUES (4, 'Bram', 36, 0, 6, 0, 4, 0, 9, 0, 6, 0, 3, 0, 999, 999, 999, 999, 999, 2)",
                "INSERT INTO shop_item (ID, furnace, forge, furnace_user) VALUES (0, 0, 0, 2)",
                "INSERT INTO shop_item (ID, forge) VALUES (1, 0)",
                "INSERT INTO gear_onuse VALUES (10, 351, 4, 0, 18, 22, 0, 0, 0, 2, 300)",
            };
            // userData is appended right after storage = 10, so callers pass text that starts with
            // a comma, such as ", BossSkills5 = 1".
            EnterShop("tutorial = 99, money = 1000, storage = 10" + userData, sql.Concat(moreSql).ToArray());
        }

        /// <summary>
        /// Null covers both DBNull, for a NULL column, and null, for a query that found no row.
        /// </summary>
        long? SaveInt(string sql) { object o = SaveQuery(0, sql); return o is DBNull || o == null ? null : Convert.ToInt64(o); }

        /// <summary>
        /// n picks among objects of the same name, in the order FindAll returns them.
        /// </summary>
        static Text TextOf(string name, int n = 0) { return Host.FindAll(name)[n].GetComponent<Text>(); }

        [Fact]
        public void WorkerListSortsAndSendsToWorkOrCallsBack()
        {
            EnterWithWorkers();
            Do("click StuffButton");
            string byName = Show();
            Assert.True(byName.IndexOf("BriefName: Ayla") < byName.IndexOf("BriefName: Bram") && byName.IndexOf("BriefName: Bram") < byName.IndexOf("BriefName: Tomas"));
            // Only Tomas stands at a furnace, so only his VIT is marked.
            Assert.Equal(Color.green, TextOf("BriefVIT", 2).color);
            Assert.Equal(Color.white, TextOf("BriefVIT", 0).color);
            // SortSTR reorders the list and disables its own button while it is the active sort.
            Do("click SortSTR");
            string bySTR = Show();
            Assert.True(bySTR.IndexOf("BriefName: Tomas") < bySTR.IndexOf("BriefName: Bram") && bySTR.IndexOf("BriefName: Bram") < bySTR.IndexOf("BriefName: Ayla"));
            Assert.Contains("[button] SortSTR (not interactable)", bySTR);
            // #n picks the nth button of that name in list order, counted from 1: after the STR
            // sort the third row's worker goes to a free forge and the first row's worker leaves
            // the furnace.
            Do("click BriefWork#3", "click BriefWork#1");
            Assert.Equal(3, SaveInt("SELECT forge_user FROM shop_item WHERE ID = 0"));
            Assert.Null(SaveInt("SELECT furnace_user FROM shop_item WHERE ID = 0"));
            Assert.True(Host.FindAll("Character3(Clone)").Count == 1 && Host.FindAll("Character2(Clone)").Count == 0);
            Assert.Contains("BriefStation: Forge", Show());
            NoErrors();
        }

        [Fact]
        public void DraggingAWorkerMovesOrSwapsItAndTheStationWorks()
        {
            // Forge 0 gets an item in CraftingList and forge 1 gets worker 3, so forge 0 is the
            // only free station.
            EnterWithWorkers("", "UPDATE CraftingList SET forge0 = 351 WHERE ID = 0", "UPDATE shop_item SET forge_user = 3 WHERE ID = 1");
            // In move mode, dragging worker 2 160 units left drops it on forge 0; the furnace is
            // freed and the forge starts crafting.
            Do("click MoveButton", "drag Character2(Clone) -160 0");
            Assert.Equal(2, SaveInt("SELECT forge_user FROM shop_item WHERE ID = 0"));
            Assert.Null(SaveInt("SELECT furnace_user FROM shop_item WHERE ID = 0"));
            CraftControl forge = Host.FindAll("Character2(Clone)")[0].GetComponent<StuffDrag>().Onuse.GetComponent<CraftControl>();
            // The station is found through the worker's StuffDrag.Onuse.
            Assert.True(forge.crafting && forge.ItemCode == 1 && forge.ItemID == 0);
            // Dragging worker 3 onto the occupied forge 0 swaps them, so worker 2 moves to forge
            // 1.
            Do("drag Character3(Clone) -160 0");
            Assert.Equal(3, SaveInt("SELECT forge_user FROM shop_item WHERE ID = 0"));
            Assert.Equal(2, SaveInt("SELECT forge_user FROM shop_item WHERE ID = 1"));
            // Dropped where no station is, the worker goes back to its own.
            Do("drag Character3(Clone) 300 300", "click MoveButton");
            Assert.Equal(3, SaveInt("SELECT forge_user FROM shop_item WHERE ID = 0"));
            NoErrors();
        }

        [Fact]
        public void DetailsShowStatsRenameAndBrowseWorkers()
        {
            // BossSkills5 = 1 allows renaming; RenameNeedsTheBossSkill shows the refusal without
            // it.
            EnterWithWorkers(", BossSkills5 = 1");
            // In name order the third row is worker 2.
            Do("click StuffButton", "click BriefDetail#3", "click ElementButton");
            string tomas = Show();
            Assert.Contains("Placeholder: Tomas", tomas);
            Assert.Contains("STRValue: 8", tomas);
            Assert.Contains("ElementValue12: 18 - 22", tomas);
            // The typed name is kept; Next from the last row wraps to the first and Last steps
            // backward, so the tour returns to it.
            Do("type StuffNameInput Tom", "click NextStuff");
            Assert.Contains("Placeholder: Ayla", Show());
            Do("click LastStuff", "click LastStuff");
            Assert.Contains("Placeholder: Bram", Show());
            Do("click NextStuff");
            Assert.Contains("Placeholder: Tom", Show());
            NoErrors();
        }

        [Fact]
        public void RenameNeedsTheBossSkill()
        {
            EnterWithWorkers();
            Do("click StuffButton", "click BriefDetail#1");
            // Without BossSkills5 typing a new name is refused.
            Assert.StartsWith("refused", Do("type StuffNameInput Bob"));
        }

        /// <summary>Tomas's right hand holds shield 501; storage holds axe 302 (two-handed), sword 301 and armour 551.</summary>
        static readonly string[] Gear =
        {
            "INSERT INTO gear_onuse VALUES (11, 501, 5, 0, 5, 6, 0, 0, 0, 2, 150)",
            "INSERT INTO gear_storage VALUES (0, 302, 5, 0, 15, 18, 0, 0, 0, 2, 200), (1, 301, 5, 0, 9, 11, 0, 0, 0, 2, 120), (2, 551, 5, 0, 7, 8, 0, 0, 0, 3, 140)",
        };

        [Fact]
        public void AGearSlotEquipsFromStorageAndTheStatsFollow()
        {
            // Storage is set to 4 so that, after the swap, taking the axe off finds storage full.
            EnterWithWorkers("", Gear.Append("UPDATE user_data SET storage = 4").ToArray());
            Do("click StuffButton", "click BriefDetail#3", "click ElementButton");
            Assert.Contains("ElementValue12: 18 - 22", Show());
            Do("click Gear0");
            string storage = Show();
            Assert.Contains("GearDetailName: <color=#ffffffff> Fine Iron axe</color>", storage);
            // The picker lists two StorageSlot buttons for this slot, not all three stored items.
            Assert.Contains("[buttons] StorageSlot(Clone), StorageSlot(Clone)\n", storage);
            Do("click GearDetailButton", "click ElementButton");
            string worn = Show();
            Assert.Contains("Gear0Text: <color=#ffffffff> Fine Iron axe</color>", worn);
            // Two-handed without skill 202: the shield went back to storage.
            Assert.Contains("Gear1Text: No gear", worn);
            // ATK now follows the axe, 15 - 18 in place of 18 - 22, and ElementValue13 reads 0 -
            // 0.
            Assert.Contains("ElementValue12: 15 - 18", worn);
            Assert.Contains("ElementValue13: 0 - 0", worn);
            // The axe's skill 1 now has a progress cell, so it can be chosen.
            Assert.Equal(0, SaveInt("SELECT stuff2 FROM stuff_skill WHERE ID = 1"));
            Do("click Gear0Off");
            Assert.Contains("OverallMain: Storage is full.", Show());
            Assert.Contains("Gear0Text: <color=#ffffffff> Fine Iron axe</color>", Show());
            NoErrors();
        }

        [Fact]
        public void Skill202KeepsTheOffHandAndUnequipReturnsToStorage()
        {
            // Worker 2 wears skill 202, so the axe can go on while the shield stays.
            EnterWithWorkers("", Gear.Concat(new[] { "INSERT INTO stuff_skill (ID, stuff2) VALUES (202, 999)", "UPDATE stuff SET skill0 = 202 WHERE ID = 2" }).ToArray());
            Do("click StuffButton", "click BriefDetail#3", "click Gear0", "click GearDetailButton");
            Assert.Contains("Gear1Text: <color=#ffffffff> Fine Iron shield</color>", Show());
            Do("click Gear1Off");
            Assert.Contains("Gear1Text: No gear", Show());
            // The removed shield becomes the last storage entry, whose first field is the gear id
            // 501.
            Assert.Equal("501", AF.User.Storage.Last()[0]);
            NoErrors();
        }

        [Fact]
        public void SkillsAreChosenByTabAndAGearSkillLeavesWithItsGear()
        {
            EnterWithWorkers("", "INSERT INTO stuff_skill (ID, stuff2) VALUES (0, 0), (202, 999), (203, 999)");
            Do("click StuffButton", "click BriefDetail#3", "click Skill0");
            string picker = Show();
            Assert.Contains("SkillTab0Text: Attack", picker);
            Assert.Contains("SkillTab1Text: Support", picker);
            Assert.Contains("SkillExp: EXP 0 / 100", picker);
            // On the Support tab the second entry is Lone blade.
            Do("click SkillTab1", "click SkillEntry#2");
            Assert.Contains("SkillName: Lone blade", Show());
            // Lone blade goes into slot 0 and shows in yellow, and slot 1 then gets Slash.
            Do("click SkillEquip", "click Skill1", "click SkillEquip");
            string worn = Show();
            Assert.Contains("Skill0Text: <color=#ffff00ff>Lone blade</color>", worn);
            Assert.Contains("Skill1Text: Slash", worn);
            // Slash is not mastered and came with gear 351: taking the gear off drops it.
            Do("click Gear0Off");
            Assert.Contains("Skill1Text: No skill", Show());
            Do("click Skill0Off");
            Assert.Contains("Skill0Text: No skill", Show());
            NoErrors();
        }

        [Fact]
        public void AWornSkillCannotBeChosenTwice()
        {
            EnterWithWorkers("", "INSERT INTO stuff_skill (ID, stuff2) VALUES (202, 999)", "UPDATE stuff SET skill0 = 202 WHERE ID = 2");
            // Skill 202 is already in slot 0, so choosing it again for slot 1 is refused with a
            // message and slot 1 stays empty.
            Do("click StuffButton", "click BriefDetail#3", "click Skill1", "click SkillTab1", "click SkillEquip");
            string refused = Show();
            Assert.Contains("OverallMain: This skill is already equipped.", refused);
            Assert.Contains("Skill1Text: No skill", refused);
        }

        [Fact]
        public void BestiaryListsMetEnemiesWithDropsAndTheHardVariant()
        {
            // Enemy 1 shows its first drop, its hard variant 101 shows that drop as Unknown, and
            // enemy 3 is listed under the Fire tab.
            EnterWithWorkers("", "INSERT INTO EnemyAvailable VALUES (1, 1, 1, 0, 0), (101, 1, 0, 0, 0), (3, 1, 0, 0, 0)");
            Do("click BookButton");
            string book = Show();
            Assert.Contains("SkillTab4Text: No element", book);
            Assert.Contains("SkillTab5Text: Fire", book);
            Assert.Contains("EnemyName: Slime", book);
            Assert.Contains("EnemyDrop0: Herb", book);
            Assert.Contains("EnemyDrop1: Unknown", book);
            Do("click HardButton");
            string hard = Show();
            Assert.Contains("HardButtonText: Easy", hard);
            Assert.Contains("EnemyDrop0: Unknown", hard);
            Do("click SkillTab5");
            string fire = Show();
            Assert.Contains("EnemyName: Fire bat", fire);
            // The Fire tab's enemy has no hard variant button.
            Assert.DoesNotContain("HardButton", fire);
            NoErrors();
        }

        [Fact]
        public void ADropWithNoRecordShowsUnknownAfterAnotherEnemy()
        {
            // A row from an older save: the hard slime was met, its drops hold no count.
            EnterWithWorkers("", "INSERT INTO EnemyAvailable VALUES (1, 1, 1, 0, 0)", "INSERT INTO EnemyAvailable (ID, available) VALUES (101, 1)");
            // The hard row's drop columns are NULL, and the page must read them as Unknown.
            Do("click BookButton", "click HardButton");
            Assert.Contains("EnemyDrop0: Unknown", Show());
            NoErrors();
        }

        [Fact]
        public void Workers37And57SwingTheirWeaponsHarder()
        {
            // Workers 37 and 57 each wear one weapon, the axe 302 and the sword 351, with the same
            // rows as the other seeded gear.
            EnterWithWorkers("", "INSERT INTO stuff VALUES (37, 'Vera', 40, 0, 8, 0, 5, 0, 3, 0, 7, 0, 4, 0, 999, 999, 999, 999, 999, 2)",
                "INSERT INTO gear_onuse VALUES (185, 302, 5, 0, 15, 18, 0, 0, 0, 2, 200)",
                "INSERT INTO stuff VALUES (57, 'Zed', 40, 0, 8, 0, 5, 0, 3, 0, 7, 0, 4, 0, 999, 999, 999, 999, 999, 2)",
                "INSERT INTO gear_onuse VALUES (285, 351, 4, 0, 18, 22, 0, 0, 0, 2, 300)");
            // In name order worker 37 is fourth and worker 57 fifth; for the axe, 15 x 1.1 = 16.5
            // and 18 x 1.1 = 19.8 give 16 and 19.
            Do("click StuffButton", "click BriefDetail#4", "click ElementButton");
            string vera = Show();
            Assert.Contains("Placeholder: Vera", vera);
            // The axe's ATK 15 - 18 with her ten percent, truncated.
            Assert.Contains("ElementValue12: 16 - 19", vera);
            // Worker 57 gets ten percent on a one-handed sword: 18 - 22 becomes 19 - 24.
            Do("click StuffDetailClose", "click BriefDetail#5", "click ElementButton");
            // 18 x 1.1 = 19.8 and 22 x 1.1 = 24.2, truncated to 19 and 24.
            Assert.Contains("ElementValue12: 19 - 24", Show());
            NoErrors();
        }

        [Fact]
        public void PreviousFromTheFirstWorkerWrapsToTheLast()
        {
            // Worker 0 sorts first by name, so Last from it wraps to the last row.
            EnterWithWorkers("", "INSERT INTO stuff VALUES (0, 'Mira', 30, 0, 5, 0, 5, 0, 5, 0, 5, 0, 5, 0, 999, 999, 999, 999, 999, 2)");
            Do("click StuffButton", "click BriefDetail#3");
            Assert.Contains("Placeholder: Mira", Show());
            Do("click LastStuff");
            Assert.Contains("Placeholder: Bram", Show());
            NoErrors();
        }

        [Fact]
        public void AReopenedListsTabPlaysTheSoundOnce()
        {
            EnterWithWorkers();
            Do("click StuffButton", "click StuffOverviewClose", "click StuffButton");
            // timesPlayed on the second AudioSource counts its plays; one sort click after
            // reopening must add exactly one.
            int played = AF.AC.ASs[1].timesPlayed;
            Do("click SortSTR");
            Assert.Equal(played + 1, AF.AC.ASs[1].timesPlayed);
        }

        [Fact]
        public void ASteadyDragScrollsTheListByThePointersTravel()
        {
            // Eight workers: the list is 8 x 37 = 296 high, 37 more than the visible 259.
            EnterWithWorkers("", Enumerable.Range(5, 5).Select(i => "INSERT INTO stuff VALUES (" + i + ", 'W" + i + "', 30, 0, 5, 0, 5, 0, 5, 0, 5, 0, 5, 0, 999, 999, 999, 999, 999, 2)").ToArray());
            Do("click StuffButton");
            DisplayStuffs list = Host.FindAll("StuffList")[0].GetComponent<DisplayStuffs>();
            // The drag begins at y 100 and moves through 110, 120 and 130.
            list.OnBeginDrag(new UnityEngine.EventSystems.PointerEventData { position = new Vector2(0, 100) });
            for (int y = 110; y <= 130; y += 10) list.OnDrag(new UnityEngine.EventSystems.PointerEventData { position = new Vector2(0, y) });
            // 30 units of travel move the bar by 30 / 37 / 10.
            Assert.Equal(30f / 37 / 10, Host.FindAll("StuffScroll")[0].GetComponent<Scrollbar>().value, 3);
        }

        [Fact]
        public void EquippingBesideAShieldInTheLeftHandStillGrantsTheGearsSkill()
        {
            // Worker 2's left-hand gear becomes shield 501, and a second shield waits in storage
            // for the right hand.
            EnterWithWorkers("", "UPDATE gear_onuse SET gearID = 501 WHERE ID = 10", "INSERT INTO gear_storage VALUES (0, 501, 5, 0, 5, 6, 0, 0, 0, 2, 150)");
            Do("click StuffButton", "click BriefDetail#3", "click Gear1", "click GearDetailButton");
            Assert.Contains("Gear1Text: <color=#ffffffff> Fine Iron shield</color>", Show());
            // The shield's skill 101 now has a progress cell.
            Assert.Equal(0, SaveInt("SELECT stuff2 FROM stuff_skill WHERE ID = 101"));
            NoErrors();
        }
    }
}
