using System.IO;
using System.Linq;
using Mono.Data.Sqlite;

namespace Player
{
    /// <summary>
    /// Builds the system database file from the SQL text in StreamingAssets, the first time and
    /// whenever the SQL is newer than the file.
    /// </summary>
    public static class SysDatabase
    {
        public static void Ensure(string folder, string dbName)
        {
            string target = Path.Combine(folder, dbName);
            string[] scripts = Directory.GetFiles(folder, "*.sql").OrderBy(f => f).ToArray();
            if (File.Exists(target) && scripts.All(s => File.GetLastWriteTimeUtc(s) <= File.GetLastWriteTimeUtc(target))) return;
            string temp = target + ".building";
            if (File.Exists(temp)) File.Delete(temp);
            using (SqliteConnection connection = new SqliteConnection("data source=" + temp))
            {
                connection.Open();
                foreach (string script in scripts)
                    using (SqliteCommand command = connection.CreateCommand())
                    {
                        command.CommandText = File.ReadAllText(script);
                        command.ExecuteNonQuery();
                    }
                connection.Close();
            }
            File.Move(temp, target, true);
        }
    }
}
