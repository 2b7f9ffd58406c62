using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Mono.Data.Sqlite;

namespace Belrilin.Tests
{
    /// <summary>
    /// Data files for tests. The importer takes a tab-delimited flat file with a header row
    /// (Well, Gradient u/d, Date mm/dd/yyyy, Constituent, Units, Value, Flags); a non-detect is
    /// "&lt;x" in Value (x the reporting limit), flags such as J go in Flags.
    /// </summary>
    public static class DataFile
    {
        public const string Sample =
            "Well\tGradient\tDate\tConstituent\tUnits\tValue\tFlags\n" +
            "MW-1\tu\t03/15/2019\tArsenic\tmg/l\t0.010\t\n" +
            "MW-1\tu\t03/15/2019\tChloride\tmg/l\t12\t\n" +
            "MW-1\tu\t09/16/2019\tArsenic\tmg/l\t<0.005\t\n" +
            "MW-1\tu\t09/16/2019\tChloride\tmg/l\t14\t\n" +
            "MW-1\tu\t03/16/2020\tArsenic\tmg/l\t0.012\t\n" +
            "MW-1\tu\t03/16/2020\tChloride\tmg/l\t11\t\n" +
            "MW-2\td\t03/15/2019\tArsenic\tmg/l\t0.020\t\n" +
            "MW-2\td\t03/15/2019\tChloride\tmg/l\t40\t\n" +
            "MW-2\td\t09/16/2019\tArsenic\tmg/l\t0.025\tJ\n" +
            "MW-2\td\t09/16/2019\tChloride\tmg/l\t45\t\n" +
            "MW-2\td\t03/16/2020\tArsenic\tmg/l\t<0.005\t\n" +
            "MW-2\td\t03/16/2020\tChloride\tmg/l\t52\t\n" +
            "MW-3\td\t03/15/2019\tArsenic\tmg/l\t0.008\t\n" +
            "MW-3\td\t03/15/2019\tChloride\tmg/l\t20\t\n" +
            "MW-3\td\t09/16/2019\tArsenic\tmg/l\t0.009\t\n" +
            "MW-3\td\t09/16/2019\tChloride\tmg/l\t22\t\n" +
            "MW-3\td\t03/16/2020\tArsenic\tmg/l\t0.011\t\n" +
            "MW-3\td\t03/16/2020\tChloride\tmg/l\t25\t\n";

        /// <summary>A new empty folder outside the program folder, for files a test writes.</summary>
        public static string TempFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "belrilin-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Writes <paramref name="flatFileText"/> to &lt;temp&gt;/<paramref name="name"/>.txt and imports it as a
        /// user does: File &gt; Import &gt; Flat File, picks the file, lets the importer guess the columns,
        /// presses Import and then Accept. The new data file &lt;name&gt;.Belrilin is left open; its path is returned.
        /// </summary>
        public static string Import(View view, string flatFileText, string name = "Site")
        {
            string file = Path.Combine(TempFolder(), name + ".txt");
            File.WriteAllText(file, flatFileText.Replace("\n", Environment.NewLine));
            TheProgram.AnswerFile(file);
            AnswerImporter();
            TheProgram.Item(view, "mnuFile_Import_FlatFile").PerformClick();
            return Path.ChangeExtension(file, ".Belrilin");
        }

        /// <summary>Answers the flat-file importer's window: Import with the columns it guessed, then Accept.</summary>
        public static void AnswerImporter()
        {
            TheProgram.Answer<FlatFile>(f => f.BeginInvoke((Action)(() => TheProgram.Press(f, "Import"))));
            TheProgram.Answer("reporting limits in the Observed column", "No");
            TheProgram.Answer(f =>
            {
                if (!(f is FlatFile) || TheProgram.TextOf(f).Contains("Beginning import.") && !TheProgram.TextOf(f).Contains("Import finished normally.")) return false;
                TheProgram.Press(f, TheProgram.All(f).Any(c => c.Text == "Accept") ? "Accept" : "Close");
                return true;
            });
        }

        /// <summary>The rows <paramref name="sql"/> (with ? parameters) selects from the open data file's working.mdb.</summary>
        public static List<object[]> Rows(string sql, params object[] args) => RowsOf(Program.currentMDBFilePath.Replace('\\', '/'), sql, args);

        /// <summary>The rows <paramref name="sql"/> selects from the working.mdb saved inside the data file <paramref name="dataFile"/>.</summary>
        public static List<object[]> RowsIn(string dataFile, string sql)
        {
            string mdb = Path.Combine(TempFolder(), "working.mdb");
            using (var zip = ZipFile.OpenRead(dataFile)) zip.GetEntry("working.mdb").ExtractToFile(mdb);
            return RowsOf(mdb, sql);
        }

        static List<object[]> RowsOf(string mdb, string sql, params object[] args)
        {
            using (var conn = new SqliteConnection("Data Source=" + mdb + ";Version=3;FailIfMissing=True"))
            {
                conn.Open();
                var cmd = conn.CreateCommand();
                cmd.CommandText = sql;
                foreach (object a in args) cmd.Parameters.Add(new SqliteParameter { Value = a });
                var rows = new List<object[]>();
                using (var r = cmd.ExecuteReader())
                    while (r.Read())
                    {
                        var row = new object[r.FieldCount];
                        r.GetValues(row);
                        rows.Add(row);
                    }
                return rows;
            }
        }
    }
}
