using System;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;
using Player;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// Each test plays in a fresh working folder (saves and PlayerPrefs live there) through the
    /// player's own commands, starting at the logo.
    /// </summary>
    public abstract class PlayerTest : IDisposable
    {
        readonly string folder;
        readonly string oldFolder;
        protected GameConsole game;

        protected PlayerTest()
        {
            oldFolder = Directory.GetCurrentDirectory();
            folder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Directory.SetCurrentDirectory(folder);
            Restart();
        }

        /// <summary>Starts the player again in the same folder, as a person would.</summary>
        protected void Restart()
        {
            game?.End();
            // A new start of the program: the game's statics begin unset again.
            AF.shop_running = AF.Dragable = AF.OnAdvanturePage = false;
            game = new GameConsole(AppContext.BaseDirectory.TrimEnd('/'));
        }

        /// <summary>Runs the commands and returns the last one's output.</summary>
        protected string Do(params string[] lines)
        {
            string output = "";
            foreach (string line in lines) output = game.Do(line);
            return output;
        }

        protected string Show() { return game.Do("show"); }

        /// <summary>Runs the commands and returns what the screen shows then.</summary>
        protected string ShowAfter(params string[] commands) { Do(commands); return Show(); }

        protected void NoErrors() { Assert.Empty(Host.Errors); }

        /// <summary>Boots to the title screen's menu.</summary>
        protected void ToTitle() { Do("wait 2.1", "wait 2.1"); }

        /// <summary>Runs SQL against a slot's save file, as a saved game would have left it.</summary>
        protected object SaveQuery(int slot, string sql)
        {
            string path = Directory.GetFiles(folder, "*" + TitleScenes.SaveNames[slot]).Single();
            using SqliteConnection c = new SqliteConnection("data source=" + path);
            c.Open();
            using SqliteCommand cmd = c.CreateCommand();
            cmd.CommandText = sql;
            return cmd.ExecuteScalar();
        }

        /// <summary>
        /// Makes a save in slot 0 (user_data set as given, e.g. "tutorial = 99, money = 500"; more
        /// SQL may follow), then enters the shop through the title screen.
        /// </summary>
        protected void EnterShop(string userData, params string[] moreSql)
        {
            ToTitle();
            Do("click StartButton");
            SaveQuery(0, "UPDATE user_data SET PlayerName = 'Ann', BOSS = 0, Pet = 0, " + userData + " WHERE ID = 0");
            foreach (string sql in moreSql) SaveQuery(0, sql);
            Do("click Slot0Start", "wait 1");
        }

        public void Dispose()
        {
            game.End();
            Directory.SetCurrentDirectory(oldFolder);
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }
    }
}
