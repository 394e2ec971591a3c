/*
 * Tests the adventure feature end to end. Each test seeds a save with SQL rows through
 * EnterStable, sends the player text commands such as clicks, key presses and waits through Do,
 * and checks the screen text from Show for lines like "Money: 495". The helpers share the scene
 * the player builds: Stable reaches the stable's CraftControl through the "hay" tag, and
 * ResultItems counts finds under the result panel. The last three tests call damage, skill-roll
 * and skill-attribute code directly on components built in the test, reseeding the random
 * generator where a roll matters.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Adventures from the stable: the view, the run on the adventure page, the result and a recall.</summary>
    public class AdventureTests : PlayerTest
    {
        /// <summary>
        /// A stable of the given level worked by Tomas (worker 2, or none) with a short sword and skill 1
        /// at 90 of its 100 JP; location 0 is unlocked. More SQL may follow.
        /// </summary>
        void EnterStable(int money, int hp = 60, string worker = "2", int level = 0, params string[] more)
        {
            // The worker id is spliced in as SQL text, so passing "NULL" leaves the station
            // without a worker. The level and hp values likewise go straight into the rows for the
            // station and for worker 2.
            string[] save = {
                "INSERT INTO shop_item (ID, horse, horse_user) VALUES (0, " + level + ", " + worker + ")",
                "INSERT INTO stuff VALUES (2, 'Tomas', " + hp + ", 0, 8, 0, 5, 0, 3, 0, 7, 0, 4, 0, 1, 999, 999, 999, 999, 0)",
                "INSERT INTO gear_onuse VALUES (10, 301, 0, 0, 10, 12, 0, 0, 0, 2, 120)",
                "INSERT INTO stuff_skill (ID, stuff2) VALUES (1, 90)",
                Unlock(0) };
            // The base rows come before those in more. An UPDATE passed in more, as in
            // AFallenWorkerLosesTheRunAfterUsingTheAssistItem, therefore finds the station row
            // already present.
            EnterShop("tutorial = 99, AdvChoice0 = 0, money = " + money, save.Concat(more).ToArray());
        }

        /// <summary>
        /// Builds a row of 23 values, the id followed by 22 zeros; Unlock(1) gives "INSERT INTO
        /// Advanture VALUES (1, 0, 0, ..., 0)".
        /// </summary>
        static string Unlock(int id) { return "INSERT INTO Advanture VALUES (" + id + string.Concat(Enumerable.Repeat(", 0", 22)) + ")"; }

        /// <summary>
        /// Opens ShopItem16, picks location 0 and presses BattleButton, then waits 3 before the
        /// caller's next command.
        /// </summary>
        void Battle() { Do("click ShopItem16", "click AdvLocation0", "click BattleButton", "wait 3"); }

        /// <summary>
        /// Takes the first active object tagged "hay". Indexing throws if there is none, since the
        /// tag search skips inactive objects.
        /// </summary>
        static CraftControl Stable() { return GameObject.FindGameObjectsWithTag("hay")[0].GetComponent<CraftControl>(); }

        /// <summary>
        /// Counts only clones whose direct parent is named Advanture_result, so finds shown
        /// elsewhere on screen are left out.
        /// </summary>
        static int ResultItems() { return Host.FindAll("FoundItem(Clone)").Count(g => g.transform.parent.gameObject.name == "Advanture_result"); }

        /// <summary>
        /// Reads one value from save 0 as a long; the int expectations passed to Assert.Equal widen
        /// to long to match it.
        /// </summary>
        long Saved(string sql) { return Convert.ToInt64(SaveQuery(0, sql)); }

        [Fact]
        public void TheViewShowsTheChosenPlaceAndBattleSendsTheWorkerOut()
        {
            // The one unit of material 702 is what the storage slot clicked in the assist-item
            // steps holds, shown as Herb pack.
            EnterStable(500, more: new[] { Unlock(1), "INSERT INTO material VALUES (702, 1)" });
            Do("click ShopItem16", "click AdvLocation0");
            string view = Show();
            Assert.Contains("AdvName: Green meadow", view);
            Assert.Contains("AdvChoice: Easy", view);
            Assert.Contains("AdvNewText: new!", view);
            Do("click AdvChoiceUp", "click AdvChoiceUp");
            Assert.Contains("AdvChoice: Normal", Show());
            Do("click AdvChoiceDown", "click AssistItemButton", "click StorageSlot(Clone)", "click GearDetailButton");
            Assert.Contains("AssistItemName: Herb pack", Show());
            Do("click AssistTakeOffButton");
            Assert.Contains("AssistItemName: No assist item", Show());
            // Starting the run takes the money from 500 to 495, a cost of 5.
            Do("click AdvLocation0", "click BattleButton", "wait 3", "key space");
            string page = Show();
            Assert.Contains("Money: 495", page);
            Assert.Contains("LanePlace0: Green meadow [Easy]", page);
            Assert.Contains("LaneButton0Text: Recall", page);
            Assert.True(Stable().crafting);
            NoErrors();
        }

        /// <summary>
        /// Worker 2 with no money, then no worker (NULL) with enough money; each case must show its
        /// own message and leave the stable idle.
        /// </summary>
        [Theory]
        [InlineData("2", 0, "Not enough money.")]
        [InlineData("NULL", 500, "Place a worker at this station first.")]
        public void BattleRefusesWithoutMoneyOrWorker(string worker, int money, string message)
        {
            EnterStable(money, worker: worker);
            Battle();
            Assert.Contains("OverallMain: " + message, Show());
            Assert.False(Stable().crafting);
            NoErrors();
        }

        [Fact]
        public void TheLaneShowsTheFightAndFindsWhileTheBarFills()
        {
            EnterStable(500);
            Battle();
            Do("key space");
            string seen = "";
            // Forty steps of wait 0.5 cover 20 of game time. Each step's output is appended, so
            // the checks below pass if the text appeared on any frame.
            for (int i = 0; i < 40; i++) seen += Do("wait 0.5", "show");
            Assert.Contains("LaneInfo0: <color=#00ff00ff>Tomas</color> +Iron ore", seen);
            Assert.Contains("LaneInfo0: <color=#00ff00ff>Tomas</color> Power strike", seen);
            Assert.Contains("<color=#00ff00ff>Tomas</color> 60/60  VS  <color=#ff0000ff>Slime</color> 12/12", seen);
            Assert.Contains("Damage(Clone): -", seen);
            float rate = Stable().craft_rate;
            // Partway through the run, the bar must be neither empty nor full, so it lies between
            // 0.1 and 0.9.
            Assert.InRange(rate, 0.1f, 0.9f);
            Do("key space", "wait 6");
            // After six more, the lane line is gone and the rate has kept rising.
            Assert.DoesNotContain("LaneInfo0", Show());
            Assert.True(Stable().craft_rate > rate);
            Do("key space");
            Assert.Contains("FoundItem(Clone)", Show());
            NoErrors();
        }

        [Fact]
        public void AWonRunGrantsFindsExperienceAndSkillAndTheViewShowsWhatWasMet()
        {
            EnterStable(500);
            Battle();
            Do("wait 60");
            // A wait of 60 lets the run finish, so the bar stands at exactly 1.
            Assert.Equal(1f, Stable().craft_rate);
            Do("click ShopItem16");
            string result = Show();
            Assert.Contains("ResultItems: Items found:", result);
            Assert.Contains("OverallMain: Tomas learned Power strike!", result);
            int found = ResultItems();
            Assert.True(found > 0);
            Do("wait 20");
            Assert.Contains("ResultSTRUp: +", Show());
            Do("click ResultClose", "wait 3", "click ShopItem16", "click AdvLocation0", "click AdvEnemy6");
            string view = Show();
            Assert.Contains("OverallMain: Many slimes made one.", view);
            Assert.DoesNotContain("BattleButton (not interactable)", view);
            // The save is read only after the game ends. The material total must then equal the
            // number of finds counted under the result panel.
            game.End();
            Assert.Equal(found, Saved("SELECT SUM(number) FROM material"));
            // A product of 1 needs all three columns to be nonzero; for non-negative counts, each
            // is exactly 1.
            Assert.Equal(1, Saved("SELECT AdvPlayed * e0 * b1 FROM Advanture WHERE ID = 0"));
            // The sum of the three item columns is NULL when any one of them is, so a count of 0
            // means no row has a NULL item.
            Assert.Equal(7, Saved("SELECT SUM(available) FROM EnemyAvailable"));
            Assert.Equal(0, Saved("SELECT COUNT(*) FROM EnemyAvailable WHERE item0 + item1 + item2 IS NULL"));
            Assert.Equal(7, Saved("SELECT SUM(stuff2) FROM stuff_enemy"));
            Assert.True(Saved("SELECT STR FROM stuff WHERE ID = 2") > 8);
            // The skill's JP goes from the 90 seeded by EnterStable to 999, in line with the
            // learned message checked above.
            Assert.Equal(999, Saved("SELECT stuff2 FROM stuff_skill WHERE ID = 1"));
            NoErrors();
        }

        [Fact]
        public void RecallEndsTheRunEarlyAndTheResultFollows()
        {
            EnterStable(500);
            Battle();
            // Recall is pressed 8 into the run; 2.5 later, the result reports the run as a defeat
            // with nothing brought back.
            Do("key space", "wait 8", "click LaneButton0", "wait 2.5");
            Assert.Contains("ResultItems: Defeated... nothing was brought back.", Show());
            Assert.Equal(0, ResultItems());
            Do("click ResultClose", "wait 3");
            Assert.DoesNotContain("LaneButton0", Show());
            // After a recall the stable is idle with an empty bar, and b0 for location 0 stays 0.
            Assert.False(Stable().crafting);
            Assert.Equal(0f, Stable().craft_rate);
            Assert.Equal(0, Saved("SELECT b0 FROM Advanture WHERE ID = 0"));
            NoErrors();
        }

        [Fact]
        public void ADefeatOnABetterStableKeepsSomeFinds()
        {
            // Stable level 1 keeps each find with a chance of 25 percent.
            EnterStable(500, level: 1);
            Battle();
            // The run goes on for 35 before the stable is opened and recalled, so finds have piled
            // up.
            Do("wait 35", "click ShopItem16", "click LaneButton0", "wait 2.5");
            // Finds outside the result panel are those met during the run. With 10 of them,
            // between 1 and 5 must reach the result; with fewer than 2, the range is empty and the
            // test fails.
            int found = Host.FindAll("FoundItem(Clone)").Count - ResultItems();
            Assert.InRange(ResultItems(), 1, found / 2);
            NoErrors();
        }

        [Fact]
        public void AFallenWorkerLosesTheRunAfterUsingTheAssistItem()
        {
            // With only 8 hp the worker is expected to fall, and the UPDATE sets material 702 as
            // the station's assist item.
            EnterStable(500, hp: 8, more: new[] { "UPDATE shop_item SET horse_item = 702" });
            Battle();
            Do("key space");
            string seen = "";
            for (int i = 0; i < 40; i++) seen += Do("wait 0.5", "show");
            Assert.Contains("+Herb pack", seen);
            Assert.Contains("LaneInfo0: Defeated...", seen);
            Assert.Equal(0, Saved("SELECT b0 FROM Advanture WHERE ID = 0"));
            // COUNT skips NULL, so 0 means the station's assist item was cleared once it was used.
            Assert.Equal(0, Saved("SELECT COUNT(horse_item) FROM shop_item"));
            NoErrors();
        }

        [Fact]
        public void WeaponHitsIgnoreIntelligenceAndWorker33CritsHarder()
        {
            // The component is built straight on a new GameObject, outside any stable, so only the
            // damage formula is exercised.
            fomula f = new GameObject("f").AddComponent<fomula>();
            StuffClass Fighter(int id, int INT)
            {
                // ATK min and max are both 10, so the weapon range adds no spread; id 0 makes the
                // defender a non-worker with Stuff false.
                StuffClass sc = new StuffClass { StuffID = id, Stuff = id > 0, ATKmin0 = 10, ATKmax0 = 10 };
                // Six attribute entries, with INT in the fourth place at index 3.
                sc.Attribute = new[] { 30, 10, 5, INT, 5, 5 };
                for (int i = 0; i < 6; i++) { sc.MDEFmin.Add(0); sc.MDEFmax.Add(0); }
                return sc;
            }
            // Reseeding with 1 before each hit makes every call draw the same random numbers, so
            // results differ only by ID, INT and the critical flag.
            int Hit(StuffClass sc, bool critical) { UnityEngine.Random.InitState(1); return f.DamageCalculate(sc, Fighter(0, 0), critical, true); }
            // INT 0 and INT 40 must deal the same non-critical weapon hit.
            Assert.Equal(Hit(Fighter(34, 0), false), Hit(Fighter(34, 40), false));
            // Worker 33's critical must equal worker 34's critical times 1.1, cut to an int; for
            // example, 30 would become 33.
            Assert.Equal((int)(Hit(Fighter(34, 0), true) * 1.1f), Hit(Fighter(33, 0), true));
        }

        [Fact]
        public void AGuardLastsUntilTheGuardsNextTurn()
        {
            StuffClass guard = new StuffClass { SkillRate = 10 };
            guard.skills.Add(101);
            RollSkill rs = new GameObject("rs").AddComponent<RollSkill>();
            // With SkillRate 10, the guard's first Act uses skill 101 and sets Statu[33] to 1.
            Assert.Equal(101, rs.Act(guard, new StuffClass()));
            Assert.Equal(1, guard.Statu[33]);
            guard.SkillRate = 0;
            // At the guard's next turn, with SkillRate 0, Act returns -1 and Statu[33] is back to
            // 0, so the guard lasted exactly until then.
            Assert.Equal(-1, rs.Act(guard, new StuffClass()));
            Assert.Equal(0, guard.Statu[33]);
        }

        [Fact]
        public void AnEnemysGearSkillReadsNoWorkersEquipment()
        {
            EnterStable(500);
            // A fresh enemy (Stuff false) with the silver skill 214 and an ID past the workers' slots.
            StuffClass foe = new StuffClass { StuffID = 60, ATKmin0 = 10, ATKmax0 = 10 };
            foe.skills.Add(214);
            // GetSkillAttribute takes the fighter by ref. ATKmax0 staying at 10 shows that skill
            // 214 added no stat from any worker's gear.
            AF.StuffDB.GetSkillAttribute(ref foe);
            Assert.Equal(10, foe.ATKmax0);
        }
    }
}
