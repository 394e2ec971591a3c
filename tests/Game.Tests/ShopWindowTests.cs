/*
 * Checks the shop window on slot 0: buying stations and chests, boss skills, decorations and
 * station upgrades. Save returns a scalar from slot 0, Number turns it into a long, User selects
 * columns of user_data row 0, and Count and Background read live objects and sprite names. Tests
 * seed money, tutorial and shop or material rows through EnterShop, act in the window, then
 * compare the screen, the spawned objects and the saved rows. Several call Restart to show a
 * result survives a new start of the program.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class ShopWindowTests : PlayerTest
    {
        object Save(string sql) { return SaveQuery(0, sql); }

        long Number(string sql) { return Convert.ToInt64(Save(sql)); }

        /// <summary>
        /// The columns text is pasted into the SELECT, so an SQL expression such as tutorial||'
        /// '||storage joins several values into one string.
        /// </summary>
        string User(string columns) { return Convert.ToString(Save("SELECT " + columns + " FROM user_data WHERE ID = 0")); }

        static int Count(string name) { return Host.FindAll(name).Count; }

        /// <summary>
        /// Reads the sprite name on the Image of the first object of that name.
        /// </summary>
        static string Background(string layer) { return Host.FindAll(layer)[0].GetComponent<Image>().sprite.name; }

        [Fact]
        public void TheTutorialBuysAWorkTableThenAChest()
        {
            EnterShop("tutorial = 0, money = 0");
            // At tutorial 0 the shop refuses ShopBuy0, and the command's output says so.
            Do("wait 3", "mouse left", "click SkipButton", "wait 2", "click ShopButton");
            Assert.Contains("refused", Do("click ShopBuy0"));
            Do("click ShopBuy2");
            string shop = Show();
            // The work table takes 200 of the 500 reward, and its price then shows 400.
            Assert.Contains("Money: 300", shop);
            Assert.Contains("ShopBuy2Text: 400", shop);
            Assert.Equal(1, Count("handwork0(Clone)"));
            // The purchase moves tutorial from 0 to 1 and leaves storage at 0.
            Assert.Equal("1 0", User("tutorial||' '||storage"));
            Do("click ShopBuy5");
            Assert.Contains("Money: 200", Show());
            Assert.Equal(1, Count("chest0(Clone)"));
            // The chest costs 100, raises tutorial to 2 and storage to 10, and both stations are
            // saved at value 0 in shop_item row 0.
            Assert.Equal("2 10", User("tutorial||' '||storage"));
            Assert.Equal("0 0", Convert.ToString(Save("SELECT handwork||' '||chest FROM shop_item WHERE ID = 0")));
            Assert.Equal(0, Count("ShopUpgradeUI"));
            NoErrors();
        }

        [Fact]
        public void TooLittleMoneyBuysNothingAndTheStableMovesStepFiveOn()
        {
            // With 50 money three different buys all fail: money stays 50, no shop_item row is
            // written, storage stays 0 and BossSkills0 stays null.
            EnterShop("tutorial = 99, money = 50");
            Do("click ShopButton", "click ShopBuy0", "click ShopBuy6", "click ShopTab1", "click BossBuy1");
            Assert.Contains("Money: 50", Show());
            Assert.Equal(0, Number("SELECT COUNT(*) FROM shop_item"));
            Assert.Equal("0 ", User("storage||' '||ifnull(BossSkills0,'')"));
            Restart();
            // At tutorial step 5 the stable on ShopBuy4 costs exactly 300, spawns horse0 and moves
            // the tutorial to step 6.
            EnterShop("tutorial = 5, money = 300");
            Do("click ShopButton", "click ShopBuy4");
            string shop = Show();
            Assert.Contains("Money: 0", shop);
            Assert.Contains("Now press Move", shop);
            Assert.Equal(1, Count("horse0(Clone)"));
            Assert.Equal("6", User("tutorial"));
            NoErrors();
        }

        [Fact]
        public void AChestInALaterSlotStaysThroughARestartAndTheEarlierSlot()
        {
            EnterShop("tutorial = 99, money = 1000");
            Do("click ShopButton", "click ShopBuy7");
            Restart();
            // This EnterShop leaves money out, so the amount saved by the first run carries over.
            EnterShop("tutorial = 99");
            Assert.Equal(1, Count("chest0(Clone)"));
            // After ShopBuy5 and another ShopBuy7, one chest0 and one chest1 stand, 600 money is
            // left and the saved storage reads 30.
            Do("click ShopButton", "click ShopBuy5", "click ShopBuy7", "wait 0.1");
            Assert.Equal(1, Count("chest0(Clone)"));
            Assert.Equal(1, Count("chest1(Clone)"));
            string shop = Show();
            Assert.Contains("ShopBuy7Text: 400", shop);
            Assert.Contains("Money: 600", shop);
            Assert.Equal("30", User("storage"));
            NoErrors();
        }

        [Fact]
        public void BossSkillRowsBuyTheGroupTheyShow()
        {
            // BossBuy0 and BossBuy5 together take 800 of 1000; the first row then offers rank II
            // at 800, and BossBuy5 is greyed out.
            EnterShop("tutorial = 99, money = 1000");
            Do("click ShopButton", "click ShopTab1");
            Assert.Contains("BossSkillName0: Long queue I", Show());
            Do("click BossBuy0", "click BossBuy5");
            string shop = Show();
            Assert.Contains("Money: 200", shop);
            Assert.Contains("BossSkillName0: Long queue II", shop);
            Assert.Contains("BossBuy0Text: 800", shop);
            Assert.Contains("BossSkillName1: Thrift I", shop);
            Assert.Contains("[button] BossBuy5 (not interactable)", shop);
            // The saved fields read BossSkills4 0, CraftingNumber 2, BossSkills5 0 and an empty
            // BossSkills0.
            Assert.Equal("0 2 0 ", User("BossSkills4||' '||CraftingNumber||' '||BossSkills5||' '||ifnull(BossSkills0,'')"));
            NoErrors();
        }

        [Fact]
        public void ADecorationChoiceIsSavedAndDressesTheShop()
        {
            // With DecorationLock 1 the wall choices reach 3 and the fourth is not listed.
            EnterShop("tutorial = 99, DecorationLock = 1");
            Do("click ShopButton", "click ShopTab2");
            string deco = Show();
            Assert.Contains("[button] WallDeco3", deco);
            Assert.DoesNotContain("WallDeco4", deco);
            Do("click WallDeco3", "click Rug1Deco2", "click FenceDeco1");
            Assert.Equal("3 2 1", User("decoration_0||' '||decoration_5||' '||decoration_7"));
            // Each choice sets its layer's sprite: wall 3 gives wall3, rug 2 gives rug2 on Rug1,
            // and fence 1 sets both fence layers to their _1 sprite.
            Assert.Equal("wall3 rug2 fence0_1 fence1_1", Background("Wall") + " " + Background("Rug1") + " " + Background("Fence0") + " " + Background("Fence1"));
            Restart();
            EnterShop("tutorial = 99");
            // After Restart the saved wall choice is applied again on entry.
            Assert.Equal("wall3", Background("Wall"));
            NoErrors();
        }

        /// <summary>The work table in slot 0 (ShopItem 2*4+0) opens the craft window, whose upgrade button opens the upgrade window.</summary>
        void OpenUpgrade() { Do("click ShopItem8", "click CraftUpgradeButton"); }

        [Fact]
        public void UpgradingAStationTakesItsCostsAndReplacesIt()
        {
            // A level-0 work table in slot 0, with materials 5, 7 and 9 in stock.
            EnterShop("tutorial = 99, money = 600", "INSERT INTO shop_item (ID, handwork) VALUES (0, 0)",
                "INSERT INTO material (ID, number) VALUES (5, 5), (7, 3), (9, 4)");
            OpenUpgrade();
            string offer = Show();
            Assert.Contains("UpgradeName0: Good work table", offer);
            Assert.Contains("UpgradeMat0_0: Wood 5/5", offer);
            Assert.Contains("UpgradeMoney0: 500", offer);
            // Only one upgrade row is offered from level 0.
            Assert.DoesNotContain("UpgradeName1", offer);
            Do("click UpgradeButton0", "wait 0.1");
            // The upgrade costs 500 of 600, replaces handwork0 with handwork1 and closes the
            // upgrade window.
            Assert.Contains("Money: 100", Show());
            Assert.Equal(1, Number("SELECT handwork FROM shop_item WHERE ID = 0"));
            Assert.Equal(0, Count("handwork0(Clone)"));
            Assert.Equal(1, Count("handwork1(Clone)"));
            Assert.Equal(0, Count("ShopItemUpgrade"));
            Restart();
            // The counts are read only after Restart ends the running game: material 9 falls from
            // 4 to 1, and material 5 has no row left.
            Assert.Equal(1, Number("SELECT number FROM material WHERE ID = 9"));
            Assert.Equal(0, Number("SELECT COUNT(*) FROM material WHERE ID = 5"));
            NoErrors();
        }

        [Fact]
        public void AMaterialShortUpgradesNothing()
        {
            // A level-1 table with five each of several materials but only four of material 12.
            EnterShop("tutorial = 99, money = 5000", "INSERT INTO shop_item (ID, handwork) VALUES (0, 1)",
                "INSERT INTO material (ID, number) VALUES (6, 5), (7, 5), (10, 5), (8, 5), (9, 5), (12, 4)");
            OpenUpgrade();
            Assert.Contains("UpgradeName2: Artisan's table", Show());
            // Row 2 is listed, but clicking it leaves money at 5000 and the table at level 1.
            Do("click UpgradeButton2");
            Assert.Contains("Money: 5000", Show());
            Assert.Equal(1, Number("SELECT handwork FROM shop_item WHERE ID = 0"));
            // Row 1 costs 1500 and raises the table from 1 to 2.
            Do("click UpgradeButton1", "wait 0.1");
            Assert.Contains("Money: 3500", Show());
            Assert.Equal(2, Number("SELECT handwork FROM shop_item WHERE ID = 0"));
            Assert.Equal(1, Count("handwork2(Clone)"));
            NoErrors();
        }
    }
}
