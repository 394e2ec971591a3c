/*
 * Checks boot and the title menu: the logo, the Start scene, settings, save slots, deletion,
 * loading into a game and exit. Every test but the first reaches the menu through ToTitle, two
 * waits of 2.1 seconds. Settings live in PlayerPrefs inside the test folder, so Restart shows
 * whether a choice was kept, and slot saves are SQLite files that SaveQuery reads and edits. Most
 * tests end with NoErrors.
 */
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class TitleTests : PlayerTest
    {
        [Fact]
        public void BootShowsLogoThenMenuInSavedLanguage()
        {
            // The language is set before the first frame, so the menu must come up in that
            // language.
            PlayerPrefs.SetInt("language", 2);
            Assert.Contains("scene: Logo", Show());
            Do("wait 2.1");
            string title = Show();
            Assert.Contains("scene: Start", title);
            // After the first wait the Start scene is loaded but its buttons are not shown yet.
            Assert.DoesNotContain("StartButton", title);
            Do("wait 2.1");
            string menu = Show();
            Assert.Contains("StartButtonText: 開始遊戲", menu);
            Assert.Contains("SettingButtonText: 設定", menu);
            Assert.Contains("ExitButtonText: 離開", menu);
            NoErrors();
        }

        [Fact]
        public void LanguageChangeRelabelsAtOnceAndMenuOnClose()
        {
            ToTitle();
            Do("click SettingButton");
            string settings = Show();
            Assert.Contains("SettingTitle: Settings", settings);
            // The resolution list starts at 640x480, and its entry 6 is the full screen option.
            Assert.Contains("ResolutionDropdown: 0 640x480", settings);
            Assert.Contains("6 Full screen", settings);
            // A language pick relabels the settings window at once, but the menu behind keeps
            // English until Close.
            Do("pick LanguageDropdown 3");
            Assert.Contains("LanguageLabel: 言語", Show());
            Assert.Contains("StartButtonText: Start", Show());
            Do("click CloseButton");
            string menu = Show();
            Assert.DoesNotContain("SettingTitle", menu);
            Assert.Contains("StartButtonText: スタート", menu);
            NoErrors();
        }

        [Fact]
        public void ConfirmedChoicesStandAfterRestart()
        {
            ToTitle();
            // Confirm stores music 0.25, effects 0.5 and language 1, and all must come back after
            // a restart.
            Do("click SettingButton", "slide MusicScrollbar 0.25", "slide SFXScrollbar 0.5", "pick LanguageDropdown 1", "click ConfirmButton");
            Restart();
            ToTitle();
            Assert.Contains("StartButtonText: 开始游戏", Show());
            Do("click SettingButton");
            string settings = Show();
            Assert.Contains("MusicScrollbar: 0.25", settings);
            Assert.Contains("SFXScrollbar: 0.5", settings);
            // The stored music volume is applied to the BGmusic AudioSource too.
            Assert.Equal(0.25f, Host.FindAll("BGmusic")[0].GetComponent<AudioSource>().volume);
            NoErrors();
        }

        [Fact]
        public void UnconfirmedVolumesAreDroppedAndDefaultRestoresThem()
        {
            ToTitle();
            // Closing without Confirm drops the 0.25 slide, so reopening shows 1.
            Do("click SettingButton", "slide MusicScrollbar 0.25", "click CloseButton", "click SettingButton");
            Assert.Contains("MusicScrollbar: 1", Show());
            // Default restores volume and language even after a confirmed change.
            Do("pick LanguageDropdown 3", "slide MusicScrollbar 0.1", "click ConfirmButton", "click SettingButton", "click DefaultButton");
            string settings = Show();
            Assert.Contains("MusicScrollbar: 1", settings);
            Assert.Contains("LanguageDropdown: 0 English", settings);
            Do("click CreditButton");
            Assert.Contains("CreditText", Show());
            Do("click CreditClose");
            Assert.DoesNotContain("CreditText", Show());
            NoErrors();
        }

        [Fact]
        public void ChangedResolutionReloadsStart()
        {
            ToTitle();
            // Resolution entry 2 sets 1024x768 and reloads the Start scene, so the menu is hidden
            // again for 2.1 seconds, and fullScreen is stored as 2.
            Do("click SettingButton", "pick ResolutionDropdown 2", "click ConfirmButton");
            Assert.Equal(1024, Screen.width);
            Assert.Equal(768, Screen.height);
            Assert.DoesNotContain("StartButton", Show());
            Do("wait 2.1");
            Assert.Contains("[button] StartButton", Show());
            Assert.Equal(2, PlayerPrefs.GetInt("fullScreen"));
            NoErrors();
        }

        [Fact]
        public void SlotsShowSaveNamesAndReturnGoesBack()
        {
            ToTitle();
            Do("click StartButton");
            // The slot list is opened before SaveQuery edits slot 1, and the new name only shows
            // once the list is opened again.
            SaveQuery(1, "UPDATE user_data SET PlayerName = 'Ann' WHERE ID = 0");
            Do("click ReturnButton");
            Assert.Contains("[button] StartButton", Show());
            Do("click StartButton");
            string slots = Show();
            Assert.Contains("SlotName0: Empty slot", slots);
            Assert.Contains("SlotName1: Ann", slots);
            Assert.Contains("Slot1StartText: Play", slots);
            Assert.Contains("Slot1DeleteText: Delete", slots);
            Assert.Contains("ReturnButtonText: Exit", slots);
            Assert.DoesNotContain("[button] StartButton", slots);
            NoErrors();
        }

        [Fact]
        public void DeleteAsksThenWipesTheSlot()
        {
            ToTitle();
            Do("click StartButton");
            SaveQuery(2, "UPDATE user_data SET PlayerName = 'Bo', money = 50 WHERE ID = 0");
            Do("click ReturnButton", "click StartButton", "click Slot2Delete");
            string ask = Show();
            Assert.Contains("ChooseText: Delete this save?", ask);
            Assert.Contains("YesButtonText: Yes", ask);
            Do("click NoButton");
            Assert.Contains("SlotName2: Bo", Show());
            Assert.DoesNotContain("ChooseText", Show());
            Do("click Slot2Delete", "click YesButton");
            Assert.Contains("SlotName2: Empty slot", Show());
            // Yes resets the slot: money reads 0 and CraftingList holds 11 rows.
            Assert.Equal(0L, System.Convert.ToInt64(SaveQuery(2, "SELECT money FROM user_data WHERE ID = 0")));
            Assert.Equal(11L, System.Convert.ToInt64(SaveQuery(2, "SELECT COUNT(*) FROM CraftingList")));
            NoErrors();
        }

        [Fact]
        public void StartGameLoadsNewGameOrShopThroughLoading()
        {
            ToTitle();
            Do("click StartButton");
            SaveQuery(0, "UPDATE user_data SET PlayerName = 'Cy', BOSS = 0, Pet = 0 WHERE ID = 0");
            // Slot 1 has no name, so starting it passes through Loading into NewGame, while the
            // named slot 0 goes into AF; PlayerPrefs Player records the chosen slot.
            Do("click Slot1Start");
            Assert.Contains("LoadText: Loading", Show());
            Do("wait 0.5");
            Assert.Contains("scene: NewGame", Show());
            Assert.Equal(1, PlayerPrefs.GetInt("Player"));
            Restart();
            ToTitle();
            Do("click StartButton", "click Slot0Start", "wait 0.5");
            Assert.Contains("scene: AF", Show());
            Assert.Equal(0, PlayerPrefs.GetInt("Player"));
            NoErrors();
        }

        [Fact]
        public void ExitQuits()
        {
            ToTitle();
            Do("click ExitButton");
            Assert.True(game.Ended);
        }

        [Fact]
        public void TheMapAlsoWalksAnEdgeToANeighbouringCorner()
        {
            ToTitle();
            // Samples the map every half second for up to 40 seconds, stopping once one axis is at
            // 32 and the other under 30, a point on an edge rather than a corner.
            Transform map = Host.FindAll("map")[0].transform;
            bool edge = false;
            for (int i = 0; i < 80 && !edge; i++)
            {
                Vector3 p = map.position;
                edge = (System.Math.Abs(p.x) == 32 && System.Math.Abs(p.y) < 30) || (System.Math.Abs(p.y) == 32 && System.Math.Abs(p.x) < 30);
                Do("wait 0.5");
            }
            Assert.True(edge);
            NoErrors();
        }
    }
}
