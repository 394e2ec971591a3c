/*
 * Plays a new game from the title through the whole tutorial using only player commands. Tutorial
 * reads the tutorial column of user_data row 0 in slot 0. The single test depends on the exact
 * order of its steps, since each check reads the reward or prompt the step before produced. It
 * ends by restarting to show that the finished tutorial, saved as 99, brings no tutor window back.
 */
using System;
using Xunit;

namespace Game.Tests
{
    public class TutorialTests : PlayerTest
    {
        int Tutorial() { return Convert.ToInt32(SaveQuery(0, "SELECT tutorial FROM user_data WHERE ID = 0")); }

        [Fact]
        public void ANewGamePlaysThroughTheTutorialByCommandsAlone()
        {
            ToTitle();
            // Names the player, accepts the pet and skips the intro; eight clicks then play the
            // opening event to its reward.
            Do("click StartButton", "click Slot0Start", "wait 1", "type NameInput Kai", "click NextButton", "click PetOK", "wait 2", "click Skip", "wait 4");
            for (int i = 0; i < 8; i++) Do("mouse left", "wait 2");
            Assert.Contains("OverallMain: 500 G / Short bow recipe unlocked / Hard wood x 2 / Thread x 1 / <color=#ff0000ff>A new worker has joined!</color>", Show());
            Assert.Contains("BriefName: Tomas", ShowAfter("click OverallButton", "click ShopButton", "click ShopBuy2", "click ShopBuy5", "click StuffButton"));
            Assert.Contains("Your worker is at the work table.", ShowAfter("click BriefWork"));
            Assert.Contains("MaterialNeed0: 2/2", ShowAfter("click ShopItem8", "click GearButton(Clone)"));
            Assert.Contains("Tomas made <color=#c0c0c0ff> Plain Short bow</color>!", ShowAfter("click CraftButton", "wait 30"));
            Assert.Contains("MissionName: Tomas:A first bow", ShowAfter("click MissionButton"));
            Assert.Contains("OverallMain: 300 G / New adventure: <color=#00ff00ff>Green meadow</color>", ShowAfter("click DeliverButton"));
            Assert.Contains("Drag your worker onto the stable", ShowAfter("click OverallButton", "click MissionClose", "click ShopButton", "click ShopBuy4", "click MoveButton"));
            Do("drag Character2(Clone) 80 80", "click MoveButton", "click StuffButton", "click BriefDetail", "click Gear0");
            Assert.Contains("SkillEntryName: Power strike", ShowAfter("click GearDetailButton", "click Skill0"));
            Assert.Contains("Choose a place and press", ShowAfter("click SkillEquip", "click ShopItem16"));
            // The 120-second wait covers the whole adventure; clicking ShopItem16 again afterwards
            // opens the result.
            Do("click AdvLocation0", "click BattleButton", "wait 120", "click ShopItem16", "wait 1");
            Assert.Contains("ResultWorker: Tomas", Show());
            Assert.Contains("MissionValue: 1/1", ShowAfter("click ResultClose", "click MissionButton"));
            Assert.Contains("OverallMain: 300 G / Long sword recipe unlocked", ShowAfter("click DeliverButton", "wait 10"));
            Assert.Contains("Good luck, ", Show());
            // Finishing the last step stores tutorial as 99.
            Assert.Equal(99, Tutorial());
            NoErrors();
            // After a restart the slot opens with no tutor window and the value is still 99.
            Restart();
            ToTitle();
            Do("click StartButton", "click Slot0Start", "wait 1");
            Assert.DoesNotContain("TutorText", Show());
            Assert.Equal(99, Tutorial());
        }
    }
}
