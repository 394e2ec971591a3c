/*
 * Drives the crafting screens through the UI and checks what is shown and what is saved. Shop
 * seeds one station, its worker, the open recipes and any extra rows the test needs. Do clicks and
 * waits, and Show reads the rendered text. Saved reads persisted values after Restart, so each
 * check proves a change was written to the save and not only displayed. The timed waits are chosen
 * to fall just before or just after a job's stat-scaled duration.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>Crafting at the stations (ShopItem4 = forge, 0 furnace, 12 altar) and the chest (ShopItem20).</summary>
    public class CraftTests : PlayerTest
    {
        /// <summary>
        /// Every shop built by Shop gets this one worker. Its ID 40 is the crafter written into
        /// each finished item, and its name Brann appears in the asserted texts.
        /// </summary>
        const string Worker = "INSERT INTO stuff VALUES (40, 'Brann', 40, 0, 8, 0, 6, 0, 6, 0, 8, 0, 5, 0, 999, 999, 999, 999, 999, 2)";

        /// <summary>Worker 40 (cost 6 a craft) at a level-0 station, a chest, swords 301 and 351 (two forge bands), silver ingots and the altar.</summary>
        void Shop(string station, string userData, params string[] sql)
        {
            // The station name is also a column prefix. For "forge" the shop_item row sets forge
            // and forge_user, and forge_user = 40 assigns the worker to that station. userData is
            // appended to a fixed assignment list, so tests only supply money and storage. The
            // caller's SQL runs after the base rows, so its UPDATEs and inserts act on the seeded
            // data.
            EnterShop("tutorial = 99, CraftingNumber = 3, " + userData, new[] { Worker,
                "INSERT INTO shop_item (ID, " + station + ", chest, " + station + "_user) VALUES (0, 0, 0, 40)",
                "INSERT INTO CraftAvailable VALUES (301, 0), (351, 0), (203, 0)",
                "INSERT INTO CraftGearCodeAvailable (ID, furnace, forge, magic) VALUES (1, 0, NULL, NULL), (3, NULL, 0, NULL), (4, NULL, 0, NULL), (12, NULL, NULL, 0)" }.Concat(sql).ToArray());
        }

        /// <summary>
        /// Turns the query result into text so that a number or a string from SQLite compares the
        /// same way. A NULL or missing value becomes an empty string.
        /// </summary>
        string Saved(string sql) { return Convert.ToString(SaveQuery(0, sql)); }

        [Fact]
        public void TheWorkerPanelsSignsExplainTheStation()
        {
            Shop("forge", "money = 0, storage = 5");
            // Sign0 opens the help text for the worker's stat.
            Do("click ShopItem4", "click Sign0");
            Assert.Contains("OverallTitle: Help\n  OverallMain: STR sets the forge's speed, and forging trains it.", Show());
            // Sign1 has nothing to open, so the click reports no active object, and NoErrors then
            // confirms that no error was logged.
            Assert.Contains("no active object", Do("click Sign1"));
            NoErrors();
        }

        [Fact]
        public void CraftPaysQueuesAndTheWorkerMakesTheSwordIntoStorage()
        {
            // Material 201 is shown as Iron ingot. Five held against two needed gives the 5/2
            // display, enough for two crafts.
            Shop("forge", "money = 100, storage = 5", "INSERT INTO material VALUES (201, 5)");
            Do("click ShopItem4");
            string window = Show();
            Assert.Contains("WorkerName: Brann", window);
            Assert.Contains("WorkerCost: Cost 6", window);
            // Tab 0 starts selected, which is why it is not interactable. Tab 1 lists the sword
            // from the second forge band.
            Assert.Contains("[buttons] CraftTab0 (not interactable), CraftTab1, GearButton(Clone)", window);
            Do("click CraftTab1", "click GearButton(Clone)");
            Assert.Contains("GearInfo0: Long sword", Show());
            Do("click CraftTab0", "click GearButton(Clone)");
            string gear = Show();
            Assert.Contains("GearInfo0: Short sword", gear);
            Assert.Contains("GearInfo1: ATK 30", gear);
            Assert.Contains("Material0: Iron ingot", gear);
            Assert.Contains("MaterialNeed0: 5/2", gear);
            // Paying happens at queue time: the worker's cost of 6 takes money from 100 to 94, and
            // the two ingots go at once, 5 - 2 = 3.
            Do("click CraftButton");
            string queued = Show();
            Assert.Contains("Money: 94", queued);
            Assert.Contains("MaterialNeed0: 3/2", queued);
            Assert.Contains("CraftingName: Short sword", queued);
            // 20 s of work at STR 8: 20 / 1.08 = 18.5 s.
            Do("wait 18");
            Assert.Contains("CraftingName: Short sword", Show());
            Do("wait 1");
            string done = Show();
            Assert.Contains("CraftingName: Nothing queued", done);
            Assert.Contains("Info: Brann made <color=", done);
            NoErrors();
            Restart();
            // One saved row holds the sword 301, crafter 40, the money left and the ingots left,
            // proving all four were persisted.
            Assert.Equal("301 40 94 3", Saved("SELECT gearID||' '||crafter||' '||(SELECT money FROM user_data)||' '||(SELECT number FROM material) FROM gear_storage"));
            // The price is the base 120 plus 2 per point of ATKmax above the base 30.
            Assert.Equal("1", Saved("SELECT price = 120 + 2 * (ATKmax - 30) FROM gear_storage"));
        }

        /// <summary>
        /// First case: 5 gold is under the cost of 6, so the refusal shows. Second case: the money
        /// suffices but 1 ingot is under the 2 needed. In both cases the shown ingot count equals
        /// the starting count afterwards, so nothing was taken.
        /// </summary>
        [Theory]
        [InlineData("money = 5", 5, "OverallMain: Not enough money.")]
        [InlineData("money = 100", 1, "MaterialNeed0: 1/2")]
        public void TooLittleMoneyOrTooFewMaterialsQueueNothing(string money, int iron, string shown)
        {
            Shop("forge", money + ", storage = 5", "INSERT INTO material VALUES (201, " + iron + ")");
            Do("click ShopItem4", "click GearButton(Clone)", "click CraftButton");
            string after = Show();
            Assert.Contains(shown, after);
            Assert.Contains("CraftingName: Nothing queued", after);
            Assert.Contains("MaterialNeed0: " + iron + "/2", after);
            NoErrors();
        }

        [Fact]
        public void CancellingAQueuedSwordGivesItsIngotsBack()
        {
            Shop("forge", "money = 100, storage = 5", "INSERT INTO material VALUES (201, 4)");
            // Two crafts use all four ingots, which the 0/2 display then shows.
            Do("click ShopItem4", "click GearButton(Clone)", "click CraftButton", "click CraftButton");
            Assert.Contains("MaterialNeed0: 0/2", Show());
            // Cancelling the second queued frame returns its two ingots, while the first job keeps
            // running.
            Do("click CraftingFrame1");
            string after = Show();
            Assert.Contains("MaterialNeed0: 2/2", after);
            Assert.DoesNotContain("CraftingFrame1", after);
            Assert.Contains("CraftingName: Short sword", after);
            NoErrors();
        }

        [Fact]
        public void AnAutoRecipeIsRequeuedWhileItCanBePaid()
        {
            Shop("forge", "money = 100, storage = 5", "INSERT INTO material VALUES (201, 4)", "UPDATE CraftingList SET magic0 = 1 WHERE ID = 10");
            Do("click ShopItem4", "click GearButton(Clone)", "click AutoButton");
            Assert.Contains("AutoButtonText: Clear auto", Show());
            // 60 s is enough for several 18.5 s jobs, but four ingots pay for only two. Auto
            // requeue therefore stops at two swords, with money at 100 - 2 × 6 = 88.
            Do("wait 60");
            Assert.Contains("Money: 88", Show());
            NoErrors();
            Restart();
            Assert.Equal("2 88", Saved("SELECT COUNT(*)||' '||(SELECT money FROM user_data) FROM gear_storage"));
        }

        [Fact]
        public void WithStorageFullTheSwordWaitsAndMovesInWhenAGearIsEquipped()
        {
            // Storage capacity 1 is already filled by a long sword, so the finished short sword
            // cannot move in.
            Shop("forge", "money = 100, storage = 1", "INSERT INTO material VALUES (201, 2)",
                "INSERT INTO gear_storage VALUES (0, 351, 8, 0, 20, 22, 0, 0, 0, 40, 300)");
            // 19 s passes the 18.5 s job, so the finished sword is parked and stays listed in the
            // queue.
            Do("click ShopItem4", "click GearButton(Clone)", "click CraftButton", "wait 19");
            string parked = Show();
            Assert.Contains("Info: Storage is full!", parked);
            Assert.Contains("CraftingName: Short sword", parked);
            Do("click ShopItem4", "click WorkerDetailButton", "click Gear0");
            Assert.Contains("GearDetailName: <color=#c0c0c0ff> Plain Long sword</color>", Show());
            // Equipping the stored long sword on the worker frees the only storage slot, so the
            // parked short sword moves in and the queue empties.
            Do("click GearDetailButton");
            Assert.Contains("CraftingName: Nothing queued", Show());
            Do("click Gear0Info");
            Assert.Contains("GearDetailTitle: Equipped", Show());
            Do("click GearDetailButton");
            Assert.DoesNotContain("GearDetailTitle", Show());
            NoErrors();
            Restart();
            Assert.Equal("301", Saved("SELECT group_concat(gearID) FROM gear_storage"));
            // gear_onuse row 200 holds the equipped long sword, and an empty gear_temp shows
            // nothing is still parked.
            Assert.Equal("351 0", Saved("SELECT gearID||' '||(SELECT COUNT(*) FROM gear_temp) FROM gear_onuse WHERE ID = 200"));
        }

        [Fact]
        public void TheChestListsStoredGearAndItsPanel()
        {
            Shop("forge", "money = 0, storage = 3", "INSERT INTO gear_storage VALUES (0, 351, 8, 0, 20, 22, 0, 0, 0, 40, 300), (1, 301, 5, 7, 48, 53, 2, 15, 18, 40, 182)");
            // "#2" picks the second slot clone, which shows the second stored row, sword 301 with
            // its stored price 182.
            Do("click ShopItem20", "wait 1", "click StorageSlot(Clone)#2");
            string panel = Show();
            Assert.Contains("GearDetailName: <color=#0000ffff>Ice Fine Short sword</color>", panel);
            Assert.Contains("GearDetailATK: ATK 48-53", panel);
            Assert.Contains("GearDetailMATK: Ice ATK 15-18", panel);
            Assert.Contains("GearDetailGrowth: STR growth lv1", panel);
            Assert.Contains("GearDetailSkill: Attack skill / Power strike", panel);
            Assert.Contains("GearDetailCrafter: Crafter Brann", panel);
            Assert.Contains("GearDetailPrice: Price 182", panel);
            // While its panel is open, the chosen slot is disabled.
            Assert.Contains("StorageSlot(Clone) (not interactable)", panel);
            Do("click GearDetailButton");
            Assert.DoesNotContain("GearDetail", Show());
            NoErrors();
        }

        [Fact]
        public void TheStableTakesAnAssistItemOrAnAutoChoiceFromTheMaterials()
        {
            // The "horse" prefix makes Shop fill the horse and horse_user columns, seeding the
            // stable instead of a forge.
            Shop("horse", "money = 0, storage = 5", "INSERT INTO material VALUES (701, 2), (702, 1)");
            Do("click ShopItem16", "click AssistItemButton");
            string panel = Show();
            Assert.Contains("GearDetailName: Torch", panel);
            Assert.Contains("GearDetailATK: x 2", panel);
            // GearDetailButton1 on the Torch panel makes it the auto choice, saved as horse_auto
            // 701. Slot #2 with GearDetailButton then sets the assist item, saved as horse_item
            // 702.
            Do("click GearDetailButton1", "click AssistItemButton", "click StorageSlot(Clone)#2", "click GearDetailButton");
            Assert.Contains("AssistItemName: Herb pack", Show());
            NoErrors();
            Restart();
            // The single Herb pack went to the stable, so only the two of 701 are left as a
            // material count.
            Assert.Equal("702 701 2", Saved("SELECT horse_item||' '||horse_auto||' '||(SELECT group_concat(number) FROM material) FROM shop_item"));
        }

        [Fact]
        public void TheAltarEnchantsInTheChosenElementAndACancelRefundsTheElementStones()
        {
            Shop("magic", "money = 100, storage = 5", "INSERT INTO material VALUES (14, 2), (15, 1), (16, 1)",
                "INSERT INTO gear_storage VALUES (0, 301, 5, 0, 48, 53, 0, 0, 0, 40, 166), (1, 351, 8, 0, 20, 22, 0, 0, 0, 40, 300)");
            Do("click ShopItem12", "click GearButton(Clone)");
            string choice = Show();
            Assert.Contains("ElementName: Fire", choice);
            Assert.Contains("Material2: Fire stone", choice);
            Do("click ElementRight");
            Assert.Contains("Material2: Ice stone", Show());
            // The first job is queued in Ice. The second is switched back to Fire, queued, and
            // then cancelled through CraftingFrame1, which returns its stones.
            Do("click CraftButton", "click GearButton(Clone)", "click ElementLeft", "click CraftButton", "click CraftingFrame1");
            // 15 s of work at INT 6: 15 / 1.06 = 14.2 s.
            Do("wait 15");
            Assert.Contains("Info: Brann enchanted <color=", Show());
            // The Info text colour must equal entry 1 of AF.MagicColor, scaled from 0–255 to
            // Unity's 0–1 range.
            Assert.Equal(AF.MagicColor[1] / 255, Host.FindAll("Info")[0].GetComponent<Text>().color);
            NoErrors();
            Restart();
            // Only sword 301 carries an element, so only one enchantment was applied.
            Assert.Equal("351 0,301 2", Saved("SELECT group_concat(gearID||' '||magic) FROM gear_storage"));
            Assert.Equal("14 1,15 1", Saved("SELECT group_concat(ID||' '||number) FROM material"));
        }

        [Fact]
        public void AnEnchantmentParkedWhileStorageIsFullKeepsItsAltarWindowWorking()
        {
            // Storage 1 is full, and the enchanted item already sits in gear_temp as row 49, with
            // the altar's first crafting slot pointing at it. Opening the altar must still show
            // that parked job.
            Shop("magic", "money = 0, storage = 1", "INSERT INTO gear_storage VALUES (0, 351, 8, 0, 20, 22, 0, 0, 0, 40, 300)",
                "INSERT INTO gear_temp VALUES (49, 301, 5, 0, 48, 53, 0, 0, 0, 40, 166, 1001)", "UPDATE CraftingList SET magic0 = 49 WHERE ID = 0");
            Do("wait 15");
            Assert.Contains("Info: Storage is full!", Show());
            Do("click ShopItem12");
            Assert.Contains("CraftingName: <color=", Show());
            NoErrors();
        }

        [Fact]
        public void TheFurnaceWorksThroughARecipeOfTwoMaterials()
        {
            Shop("furnace", "money = 100, storage = 5", "INSERT INTO material VALUES (3, 2), (4, 2)");
            // 29 s is long enough for the furnace to turn the two input materials into one silver
            // ingot.
            Do("click ShopItem0", "click GearButton(Clone)", "click CraftButton", "wait 29");
            Assert.Contains("Info: Brann made 1 x Silver ingot", Show());
            NoErrors();
        }

        [Fact]
        public void TheBossSkillWidensTheBestLuckBand()
        {
            Shop("forge", "money = 0, storage = 5, BossSkills2 = 0");
            // Brann's luck 5: rolls up to 40 + 5 / 5.5 of 2000 give 1.7 to 2, about 2 in 100.
            int best = Enumerable.Range(0, 1000).Count(i => AF.fomula.LukRateCalculate(40) >= 1.7f);
            Assert.InRange(best, 10, 40);
        }
    }
}
