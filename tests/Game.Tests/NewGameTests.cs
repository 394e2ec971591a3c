/*
 * Walks the new-game flow from the title screen. It covers name and look entry, the pet choice,
 * the cutscene into the AF scene, skipping it, and how cutscene lines are typed out. ToNewGame
 * starts each test on a fresh slot, and UserData reads user_data row 0 to check what each page
 * stored.
 */
using System;
using Mono.Data.Sqlite;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class NewGameTests : PlayerTest
    {
        void ToNewGame() { ToTitle(); Do("click StartButton", "click Slot0Start", "wait 1"); }

        object UserData(string column) { return SaveQuery(0, "SELECT " + column + " FROM user_data WHERE ID = 0"); }

        [Fact]
        public void NameAndLookAreSavedAndAnEmptyNameIsRefused()
        {
            ToNewGame();
            string page = Show();
            Assert.Contains("NameTitle: Enter your name and pick a look", page);
            Assert.Contains("NextButtonText: Next", page);
            Assert.Contains("SexFrame0", page);
            Assert.DoesNotContain("Skip", page);
            // With no name typed, Next is refused and the name page stays.
            Do("click NextButton");
            Assert.Contains("NameTitle", Show());
            // The empty name wrote nothing, so PlayerName is still NULL, which arrives as DBNull.
            Assert.Equal(DBNull.Value, UserData("PlayerName"));
            Do("click Boss1Button");
            // Choosing look 1 hides the sex frame.
            Assert.DoesNotContain("SexFrame0", Show());
            Do("type NameInput Ann", "click NextButton");
            string pets = Show();
            Assert.Contains("PetTitle: Choose your pet", pets);
            Assert.Contains("PetOKText: Start", pets);
            // Boss1Button stored look 1. Money and pet start at 0 until the pet page is confirmed.
            Assert.Equal("Ann 1 0 0", UserData("PlayerName||' '||BOSS||' '||money||' '||Pet"));
            NoErrors();
        }

        [Fact]
        public void PetArrowsWrapAndTheCutscenePlaysIntoTheShop()
        {
            ToNewGame();
            Do("click Boss1Button", "type NameInput Bo", "click NextButton");
            int first = Host.FindAll("PetPage")[0].GetComponent<PetChoose>().PetID;
            for (int i = 0; i < 8; i++) Do("click PetRight");
            Do("click PetLeft", "click PetOK");
            // Eight right clicks should wrap back to the first pet. One left click then lands on
            // (first + 7) % 8, testing the wrap in both directions.
            Assert.Equal((first + 7) % 8, Convert.ToInt32(UserData("Pet")));
            string seen = "";
            bool boss0 = false, boss1 = false;
            // Polls for at most 240 half-second steps (120 s) while the NewGame scene runs,
            // gathering every frame's text.
            for (int i = 0; i < 240 && Show().Contains("scene: NewGame"); i++)
            {
                NoErrors();
                seen += Show();
                boss0 |= Host.FindAll("Boss0(Clone)").Count > 0;
                boss1 |= Host.FindAll("Boss1(Clone)").Count > 0;
                Do("wait 0.5");
            }
            Assert.Contains("scene: AF", Show());
            // Only the chosen look's boss model may appear in the cutscene.
            Assert.True(boss1 && !boss0);
            using SqliteConnection c = new SqliteConnection("data source=" + AppContext.BaseDirectory + "StreamingAssets/sys.db");
            c.Open();
            using SqliteCommand cmd = new SqliteCommand("SELECT ID, _en FROM NewGameLines", c);
            using SqliteDataReader r = cmd.ExecuteReader();
            while (r.Read()) Assert.Contains((r.GetInt32(0) < 12 ? "Caption(Clone): " : "Says: ") + r.GetString(1), seen);
        }

        [Fact]
        public void SkipLoadsTheShopAtOnceAndTheTitleShowsTheName()
        {
            ToNewGame();
            // The pet page is confirmed with its default pet.
            Do("type NameInput Cy", "click NextButton", "click PetOK", "wait 2", "click Skip", "wait 0.1");
            Assert.Contains("scene: AF", Show());
            Restart();
            ToTitle();
            Do("click StartButton");
            // The title slot shows the saved name after a restart.
            Assert.Contains("SlotName0: Cy", Show());
        }

        [Fact]
        public void TaggedWordsInACutsceneLineAreTypedWithEachTagClosed()
        {
            ToNewGame();
            Speak npc = Host.FindAll("NPC0")[0].GetComponent<Speak>();
            // Drives one tagged line straight through Speak.
            npc.Speaking("<b>No</b> <color=red>shop</color> <color=blue>here</color>", 1F, false, Host.FindAll("Canvas")[0]);
            string said = ShowAfter("wait 1");
            // Each typed character sits in its own copy of its tag, so partly typed text always
            // has closed tags.
            Assert.Contains("<b>N</b><b>o</b> <color=red>s</color>", said);
            Assert.Contains("<color=blue>h</color><color=blue>e</color>", said);
            NoErrors();
        }
    }
}
