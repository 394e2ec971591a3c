/*
 * Drives the shop scene through player commands and checks what it shows, what it saves and which
 * objects stand in it. Each test enters slot 0 through the inherited EnterShop, which seeds the
 * save before the slot is started, then mixes commands, waits and Show snapshots, while the static
 * helpers read live objects through Host. SkipEvent depends on its order: a left click first
 * brings up the Skip button, which can then be clicked, with waits around both. Most tests end
 * with NoErrors, so any error the host logged fails them.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class ShopTests : PlayerTest
    {
        /// <summary>A first click shows Skip; Skip ends the event.</summary>
        void SkipEvent() { Do("wait 3", "mouse left", "click SkipButton", "wait 2"); }

        /// <summary>
        /// True when Host finds at least one live object of that name.
        /// </summary>
        static bool Exists(string name) { return Host.FindAll(name).Count > 0; }

        /// <summary>
        /// Joins the text of every LineText bubble now shown, so a check passes whichever speaker
        /// holds the line; with no bubble the result is an empty string.
        /// </summary>
        static string Spoken() { return string.Join(" ", Host.FindAll("LineText").Select(g => g.GetComponent<UnityEngine.UI.Text>().text)); }

        [Fact]
        public void FreshSaveRunsTheOpeningEventAndGrantsItsReward()
        {
            // Tutorial 0 and no money make the save look new, so entering the shop starts the
            // opening event.
            EnterShop("tutorial = 0, money = 0");
            string shop = Show();
            Assert.Contains("scene: AF", shop);
            Assert.Contains("Money: 0", shop);
            Assert.Contains("Info: The shop is open!", shop);
            // The characters and the pet are already in the scene before the event speaks its
            // first line.
            Assert.True(Exists("Character0(Clone)") && Exists("Pet0(Clone)"));
            Assert.True(Exists("Character1(Clone)") && Exists("Character2(Clone)"));
            Do("wait 3");
            Assert.Contains("Welcome, boss!", Spoken());
            // Twelve left clicks, each followed by two seconds, carry the event to its end; then
            // the 500 gold reward shows, character 2 has left, and mission 0 reads 1 while mission
            // 1 stays 0.
            for (int i = 0; i < 12; i++) Do("mouse left", "wait 2");
            string after = Show();
            Assert.Contains("Money: 500", after);
            Assert.Contains("OverallMain: 500 G", after);
            Assert.Contains("Open the <color=#ffff00ff>S</color>", after);
            Assert.False(Exists("Character2(Clone)"));
            Assert.Equal(1L, Convert.ToInt64(SaveQuery(0, "SELECT mission FROM Mission WHERE ID = 0")));
            Assert.Equal(0L, Convert.ToInt64(SaveQuery(0, "SELECT mission FROM Mission WHERE ID = 1")));
            NoErrors();
        }

        [Fact]
        public void SkipEndsTheEventAndClearsTheFade()
        {
            EnterShop("tutorial = 0, money = 0");
            SkipEvent();
            // The fade is the Black bool on the first Canvas's Animator; skipping must set it back
            // to false, not only stop the dialogue.
            Assert.False(Host.FindAll("Canvas")[0].GetComponent<Animator>().GetBool("Black"));
            // Skipping still pays the event's 500 gold reward.
            Assert.Contains("Money: 500", Show());
            NoErrors();
        }

        [Fact]
        public void TypedTextKeepsEachTagClosed()
        {
            EnterShop("tutorial = 0, money = 0");
            SkipEvent();
            string tutor = Show();
            // Each typed letter carries its own opening and closing color tag, so no cut-off tag
            // can leave text like </< on screen.
            Assert.Contains("<color=#ff0000ff>w</color><color=#ff0000ff>o</color>", tutor);
            Assert.DoesNotContain("</<", tutor);
        }

        [Fact]
        public void SavedStationsAndChestsStandOnTheFloor()
        {
            // Each shop_item column value picks the object's suffix: furnace 1 spawns
            // furnace1(Clone) and chest 0 spawns chest0(Clone), while the forge column, left
            // unset, spawns no forge.
            EnterShop("tutorial = 99, money = 10, storage = 10", "INSERT INTO shop_item (ID, furnace, chest) VALUES (0, 1, 0)");
            Assert.True(Exists("furnace1(Clone)"));
            Assert.True(Exists("chest0(Clone)"));
            Assert.False(Exists("forge0(Clone)"));
            NoErrors();
        }

        [Fact]
        public void TutorPagesTurnWithinTheReachedOnesAndClose()
        {
            // Tutorial 1 opens the tutor at its newest page; three lefts reach the first page and
            // three rights bring it back to the newest.
            EnterShop("tutorial = 1, money = 500");
            Assert.Contains("Now buy a chest", Show());
            Do("click TutorLeft");
            Assert.Contains("Buy a work table", Show());
            Do("click TutorLeft", "click TutorLeft");
            Assert.Contains("Open the", Show());
            Do("click TutorRight", "click TutorRight", "click TutorRight");
            Assert.Contains("Now buy a chest", Show());
            Do("click TutorClose");
            Assert.DoesNotContain("TutorText", Show());
            NoErrors();
        }

        [Fact]
        public void HudAnswersClicksAndKeys()
        {
            // Tutorial 99 is the value a finished tutorial leaves, so no event or tutor window
            // stands over the HUD.
            EnterShop("tutorial = 99, money = 100");
            Do("click BossButton", "wait 3");
            // Any of six phrases counts, since the test does not fix which line the boss says.
            Assert.Contains(new[] { "day for", "counter", "trees", "hammer", "customers", "boss here" }, q => Spoken().Contains(q));
            Do("click ClockButton");
            // The clock shows the machine's current hour followed by a colon.
            Assert.Contains("ClockText: " + DateTime.Now.Hour + ":", Show());
            bool purred = false;
            // Up to fifteen pet clicks; the test only needs the purr on at least one of them.
            for (int i = 0; i < 15; i++)
            {
                Do("click PetButton", "wait 1");
                purred |= Spoken().Contains("Purr");
            }
            Assert.True(purred);
            // The newline makes this reject only a money line of exactly 100, so petting must have
            // changed the money.
            Assert.DoesNotContain("Money: 100\n", Show());
            // Space toggles the adventure page on and off, seen in the static AF.OnAdvanturePage.
            Do("key space");
            Assert.True(AF.OnAdvanturePage);
            Assert.Contains("Hint: Hint", Show());
            Do("key space");
            Assert.False(AF.OnAdvanturePage);
            // Escape pauses with Time.timeScale at 0; a right click closes the pause menu and sets
            // it back to 1.
            Do("key escape");
            Assert.Contains("ResumeButtonText: Resume", Show());
            Assert.Equal(0, Time.timeScale);
            Do("mouse right");
            Assert.DoesNotContain("ResumeButtonText", Show());
            Assert.Equal(1, Time.timeScale);
            NoErrors();
        }

        [Fact]
        public void VisitorsComeTalkAndAnswerButNotDuringAnEvent()
        {
            EnterShop("tutorial = 0, money = 0");
            // Twenty seconds into the event no object carries an NPCClass, so visitors stay away
            // while it runs.
            Do("wait 20");
            Assert.DoesNotContain(Host.LiveObjects(), g => g.GetComponent<NPCClass>() != null);
            SkipEvent();
            Do("click OverallButton", "click TutorClose");
            string[] lines = { "Nice shop", "new swords", "just looking", "dungeon", "come back" };
            // Waits a second at a time, at most fifteen times, until a visitor says one of the
            // known lines.
            for (int i = 0; i < 15 && !lines.Any(l => Spoken().Contains(l)); i++) Do("wait 1");
            Assert.Contains(lines, l => Spoken().Contains(l));
            // Exactly one visitor and one bubble must exist; both references are kept to check
            // later that they were destroyed.
            GameObject visitor = Host.LiveObjects().Single(g => g.GetComponent<NPCClass>() != null);
            GameObject bubble = Host.FindAll("LineText").Single();
            Do("click VoiceButton", "wait 3");
            // A destroyed Unity object compares as false, so this checks the first bubble went
            // away when the visitor spoke again.
            Assert.False(bubble);
            Assert.Contains(lines, l => Spoken().Contains(l));
            // A click while it walks out starts a line that goes with it.
            Assert.Equal("", Do("wait 7", "click VoiceButton"));
            // Three seconds later the visitor and every bubble are gone, so the late line left
            // with it.
            Do("wait 3");
            Assert.False(visitor);
            Assert.Empty(Host.FindAll("LineText"));
            NoErrors();
        }

        [Fact]
        public void QuitSavesTheSlotAndReentryRestoresIt()
        {
            EnterShop("tutorial = 0, money = 0");
            SkipEvent();
            Do("click OverallButton");
            // Before quitting, the save still holds 0 money although the screen shows the 500
            // reward; the value is only read back as 500 after the quit.
            Assert.Equal(0L, Convert.ToInt64(SaveQuery(0, "SELECT money FROM user_data WHERE ID = 0")));
            // Changing the language in the purse settings relabels the pause menu at once.
            Do("click PurseButton", "click PurseSettingButton", "pick LanguageDropdown 3", "click CloseButton");
            Assert.Contains("ResumeButtonText: 再開", Show());
            // The 4.2-second wait covers the return to the Start scene.
            Do("click QuitButton", "wait 4.2");
            Assert.Contains("scene: Start", Show());
            Assert.Equal(500L, Convert.ToInt64(SaveQuery(0, "SELECT money FROM user_data WHERE ID = 0")));
            Do("click StartButton");
            Assert.Contains("SlotName0: Ann", Show());
            Do("click Slot0Start", "wait 1");
            Assert.Contains("Money: 500", Show());
            // The purse exit button ends the whole program, seen through game.Ended.
            Do("click PurseButton", "click PurseExitButton");
            Assert.True(game.Ended);
            NoErrors();
        }

        [Fact]
        public void ABoldWordIsTypedAndSkippedWithItsTagClosed()
        {
            EnterShop("tutorial = 99, money = 100");
            // Speaks straight through the boss's CharacterSpeak, not through a command, so the
            // test controls the exact text.
            CharacterSpeak boss = AF.MC.Boss.GetComponent<CharacterSpeak>();
            boss.Speak("<b>Hi</b> there", 1, false);
            Do("wait 2");
            // Typed out, each letter of the bold word gets its own <b> pair, and the untagged rest
            // stays plain.
            Assert.Contains("<b>H</b><b>i</b> there", Spoken());
            boss.Speak("<b>Hi</b> there", 1, false);
            // EndSpeak right after Speak cuts the typing short; the whole line must still come out
            // with each tag closed.
            boss.EndSpeak();
            Do("wait 0.1");
            Assert.Contains("<b>H</b><b>i</b> there", Spoken());
            NoErrors();
        }

        [Fact]
        public void APetClickedAgainWhileTalkingSaysItsLineWhole()
        {
            EnterShop("tutorial = 99, money = 100");
            // Six clicks a tenth of a second apart hit the pet while it is still talking.
            for (int i = 0; i < 6; i++) Do("click PetButton", "wait 0.1");
            Do("wait 1");
            Assert.Contains("Purr...", Spoken());
            // Every bubble shown holds the full line, none a half-typed one.
            Assert.All(Host.FindAll("LineText"), g => Assert.Equal("Purr...", g.GetComponent<UnityEngine.UI.Text>().text));
            NoErrors();
        }
    }
}
