/*
 * Checks the mission board: listing order, delivering, rewards, follow-up missions and the timed
 * customer request. Board seeds Mission rows as (ID, state) pairs plus extra save rows, then opens
 * the board. Rows flattens each shown mission onto one line so a whole row can be matched, and
 * Saved reads persisted values after Restart. The customer request keeps its deadline and price in
 * the PlayerPrefs keys RMTime and RMPrice, which tests rewrite to force the next request.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class MissionTests : PlayerTest
    {
        /// <summary>Enters the shop past the tutorial (boss 0) with these open missions and saved rows, and opens the board.</summary>
        void Board(string money, string missions, params string[] sql)
        {
            // The Mission rows are inserted first, and the caller's rows follow.
            EnterShop("tutorial = 99, money = " + money, sql.Prepend("INSERT INTO Mission VALUES " + missions).ToArray());
            Do("click MissionButton");
        }

        /// <summary>A stored long sword (gear 351) with its ATK max, element and magic ATK max.</summary>
        static string Sword(int id, int atk, int magic, int matk) { return $"INSERT INTO gear_storage VALUES ({id}, 351, 0, 0, 10, {atk}, {magic}, 1, {matk}, 2, 300)"; }

        string Saved(string sql) { return Convert.ToString(SaveQuery(0, sql)); }

        /// <summary>The shown rows on one line each: name | detail | reward | have/need | deliver state.</summary>
        static string Rows(string shown) { return shown.Replace("\n  MissionDetail:", " |").Replace("\n  MissionReward:", " |").Replace("\n  MissionValue:", " |").Replace("\n  [button] DeliverButton", " | deliver"); }

        [Fact]
        public void TheBoardListsEachTabDeliverableFirstAndTheTimedRequestOnTab1()
        {
            Board("100", "(6, 0), (7, 0), (3, 0), (13, 0)", "INSERT INTO material VALUES (4, 5)", Sword(0, 30, 1, 8));
            string tab0 = Rows(Show());
            Assert.Contains("MissionName: Tomas:Fuel for the furnace | Bring 5 coal. | Reward:200G,Iron ore x 3 | 5/5 | deliver\n", tab0);
            // Position checks set the order. The deliverable Fuel row comes first, then Oren's
            // event, then the unpayable Guild fee. IndexOf gives -1 for a missing row, which fails
            // the check.
            Assert.True(tab0.IndexOf("Oren:An old recipe | Hear what your partner found. | Reward:New recipe | deliver\n") > tab0.IndexOf("Fuel"));
            Assert.True(tab0.IndexOf("Tomas:Guild fee | Pay 300 gold to the guild. | Reward:New decorations | 100/300 | deliver (not interactable)") > tab0.IndexOf("Oren"));
            Assert.DoesNotContain("Goblin", tab0);
            Do("click MissionTab1");
            string tab1 = Rows(Show());
            // "4:5x" means just under five minutes remain on a new request.
            Assert.Matches("MissionName: Customer request \\| A customer wants: <color=#ff0000ff>Long sword</color> \\| Reward:[0-9]+G \\| 1/1\n  MissionTime: Time left 4:5[0-9]", tab1);
            Assert.True(tab1.IndexOf("Tomas:Goblin trouble | Tomas beats 2 goblins. | Reward:Silver ore x 2,150G | 0/2 | deliver (not interactable)") > tab1.IndexOf("Customer"));
            // A deadline 5 min 1 s in the past makes the request expired. After one frame a new
            // one appears with a fresh timer and a rewritten RMTime.
            string runOut = DateTime.Now.AddMinutes(-5).AddSeconds(-1).ToString();
            PlayerPrefs.SetString("RMTime", runOut);
            Do("wait 0.1");
            Assert.Matches("MissionTime: Time left 4:5[0-9]", Show());
            Assert.NotEqual(runOut, PlayerPrefs.GetString("RMTime"));
            NoErrors();
        }

        [Fact]
        public void DeliveringTakesTheRequirementGrantsTheRewardsAndOpensFollowUps()
        {
            // Material 4 is coal: six held against five needed.
            Board("50", "(3, 0)", "INSERT INTO material VALUES (4, 6)");
            Do("click DeliverButton");
            string shown = Rows(Show());
            // Delivering takes five coal and pays 200 gold, so 50 becomes 250, which now shows in
            // the Guild fee count.
            Assert.Contains("Money: 250", shown);
            Assert.Contains("OverallTitle: Reward\n  OverallMain: 200 G / Iron ore x 3", shown);
            Assert.Contains("Tomas:Guild fee | Pay 300 gold to the guild. | Reward:New decorations | 250/300 | deliver (not interactable)", shown);
            Assert.DoesNotContain("Fuel", shown);
            // The only deliver button left is the unpayable Guild fee, so the click is refused.
            Assert.Contains("refused", Do("click OverallButton", "click DeliverButton"));
            Restart();
            // Mission 3 is saved as done (1), and its follow-up 6 is opened as 0. Materials: three
            // iron ore received, one coal left.
            Assert.Equal("3:1 6:0", Saved("SELECT group_concat(ID || ':' || mission, ' ') FROM Mission"));
            Assert.Equal("1:3 4:1", Saved("SELECT group_concat(ID || ':' || number, ' ') FROM material"));
        }

        [Fact]
        public void AMissionWithAnEventStartsItAndRewardsAtItsEnd()
        {
            Board("0", "(7, 0)");
            Do("click DeliverButton", "wait 3");
            Assert.DoesNotContain("MissionName", Show());
            Assert.Contains("LineText: I found an old recipe", Show());
            // Until the event ends, the mission stays open (0).
            Assert.Equal("0", Saved("SELECT mission FROM Mission WHERE ID = 7"));
            Do("mouse left", "click SkipButton", "wait 4");
            Assert.Contains("OverallMain: Copper spear recipe unlocked", Show());
            // The reward is granted only after the skipped event ends: the mission becomes 1 and
            // recipe 352 is unlocked.
            Assert.Equal("1", Saved("SELECT mission FROM Mission WHERE ID = 7"));
            Assert.Equal("1", Saved("SELECT count(*) FROM CraftAvailable WHERE ID = 352"));
            NoErrors();
        }

        [Fact]
        public void TheRandomRequestPaysItsPriceAndStaysFinishedUntilTheNextOne()
        {
            Board("0", "(12, 1)", Sword(0, 30, 2, 0), Sword(1, 30, 2, 0));
            Do("click MissionTab1");
            // RMPrice holds one leading character before the number, which Substring(1) strips.
            int price = int.Parse(PlayerPrefs.GetString("RMPrice").Substring(1));
            Do("click DeliverButton");
            string shown = Rows(Show());
            Assert.Contains("Money: " + price, shown);
            Assert.Matches("MissionName: Customer request \\| Delivered. Thank you!\n  MissionTime: Next request in 4:5[0-9] \\| deliver \\(not interactable\\)", shown);
            // The board stays open past the five minutes: the next request comes and can be delivered.
            PlayerPrefs.SetString("RMTime", DateTime.Now.AddMinutes(-6).ToString());
            Do("click OverallButton", "wait 0.1");
            Assert.Contains("| 1/1\n  MissionTime: Time left 4:5", Rows(Show()));
            int next = int.Parse(PlayerPrefs.GetString("RMPrice").Substring(1));
            Do("click DeliverButton");
            Assert.Contains("Money: " + (price + next), Show());
            Assert.Contains("Delivered. Thank you!", Show());
            NoErrors();
            Restart();
            // Each of the two deliveries took one sword, so none remain.
            Assert.Equal("0", Saved("SELECT count(*) FROM gear_storage"));
        }

        [Fact]
        public void TheRewardTitleShrinksIntoView()
        {
            Board("300", "(6, 0)");
            Do("click DeliverButton");
            Assert.Contains("Money: 0", Show());
            Transform title = Host.FindAll("OverallTitle")[0].transform;
            // The reward title starts enlarged about five times and nearly transparent. After 1.1
            // s it is back near scale 1 and fully opaque.
            Assert.True(title.localScale.x > 4.9f);
            Assert.True(title.GetComponent<UnityEngine.UI.Text>().color.a < 0.1f);
            Do("wait 1.1");
            Assert.InRange(title.localScale.x, 0.9f, 1.1f);
            Assert.True(title.GetComponent<UnityEngine.UI.Text>().color.a >= 1);
            // The decorations reward is saved as DecorationLock 1.
            Assert.Equal("1", Saved("SELECT DecorationLock FROM user_data"));
        }

        [Fact]
        public void TheTimeRiftOpensOnlyOnceTheKeyAndTheCoatAreBothDone()
        {
            Board("0", "(75, 0), (8, 0)");
            Do("click DeliverButton#2", "click OverallButton");
            // Mission 76 has no row yet, so Saved returns an empty string.
            Assert.Equal("", Saved("SELECT mission FROM Mission WHERE ID = 76"));
            Do("click DeliverButton");
            // Only after both missions are delivered does row 76 exist, opened as 0.
            Assert.Equal("0", Saved("SELECT mission FROM Mission WHERE ID = 76"));
        }

        [Fact]
        public void StoredGearCountsAndIsTakenOnlyWhenItMatchesTheElementAndMagicAttack()
        {
            Board("0", "(12, 0)", Sword(0, 30, 2, 8), Sword(1, 30, 1, 4), Sword(2, 30, 1, 5), Sword(3, 30, 1, 9));
            // Of the three element-1 swords only two count, so 2/1 shows.
            Assert.Contains("MissionValue: 2/1", Show());
            Do("click DeliverButton");
            Restart();
            // Delivery removes only the matching sword with magic ATK max 5. The element-2 sword
            // and the two other element-1 swords stay.
            Assert.Equal("2 8 1 4 1 9", Saved("SELECT group_concat(magic || ' ' || magic_ATK_max, ' ') FROM gear_storage"));
        }

        [Fact]
        public void SkillsSightingsAndKillsCountAndTheRewardsGrantSlotsWorkersAndAdventures()
        {
            // Stored swords have ATKmax 24, 25 and 40, so two meet the "25 or more" rule. Worker 2
            // is seeded to master the skill, and enemy rows supply the sightings and kills.
            Board("0", "(9, 0), (11, 0), (76, 0), (13, 0)", Sword(0, 24, 0, 0), Sword(1, 25, 0, 0), Sword(2, 40, 0, 0),
                "INSERT INTO stuff VALUES (2, 'Tomas', 40, 0, 8, 0, 5, 0, 3, 0, 7, 0, 4, 0, 999, 999, 999, 999, 999, 2)",
                "INSERT INTO stuff_skill (ID, stuff2) VALUES (0, 999)", "INSERT INTO EnemyAvailable VALUES (2, 2, 0, 0, 0), (102, 1, 0, 0, 0)",
                "INSERT INTO stuff_enemy (ID, stuff2) VALUES (4, 1)");
            string rows = Rows(Show());
            Assert.Contains("Master a skill | Tomas masters Slash. | Reward:skill slot +1 | 100/100 | deliver\n", rows);
            Assert.Contains("Two strong swords | Two long swords with ATK 25 or more. | Reward:New worker | 2/2 | deliver\n", rows);
            Assert.Contains("Time rift | See a wolf 3 times. | Reward:New adventure | 3/3 | deliver\n", rows);
            Assert.Contains("OverallMain: Tomas skill slot +1", ShowAfter("click DeliverButton"));
            Assert.Contains("OverallMain: <color=#ff0000ff>A new worker has joined!</color>", ShowAfter("click OverallButton", "click DeliverButton"));
            Assert.Contains("OverallMain: New adventure: <color=#00ff00ff>Green meadow</color><color=#00ff00ff>[Normal]</color>", ShowAfter("click OverallButton", "click DeliverButton"));
            Do("click MissionTab1");
            Assert.Contains("Goblin trouble | Tomas beats 2 goblins. | Reward:Silver ore x 2,150G | 1/2 | deliver (not interactable)", Rows(Show()));
            Restart();
            // skillLock rose to 3 for worker 2. Worker 3 is the new worker from the second reward.
            Assert.Equal("2:3 3:2", Saved("SELECT group_concat(ID || ':' || skillLock, ' ') FROM stuff"));
            // The two swords with ATK 25 or more were taken, leaving 24.
            Assert.Equal("24", Saved("SELECT group_concat(ATKmax) FROM gear_storage"));
            // The adventure reward adds Advanture row 1.
            Assert.Equal("1", Saved("SELECT group_concat(ID) FROM Advanture"));
        }
    }
}
