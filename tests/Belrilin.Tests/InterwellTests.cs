/*
 * Checks the interwell menu reports against hand-worked statistics, with the two upgradient wells
 * as pooled background and MW-3 as the compliance well. Run imports the data, picks Chloride and
 * clicks each menu item in turn. Before each click, a set-up step may change Program.optionsInUse.
 * Afterwards Run reads five summary tables from the data file's SQLite store into the static last
 * dictionary. A test running one report several times reads each run's rows in the next run's
 * set-up step, before that run starts a new table.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;

namespace Belrilin.Tests
{
    /// <summary>
    /// Interwell analyses on background wells MW-1, MW-2 (mean 11, sd sqrt(24/15) = 1.265, max 13,
    /// sum 176, n 16) against compliance well MW-3 (mean 21), eight quarters from 01/15/2010.
    /// </summary>
    public class InterwellTests
    {
        /// <summary>
        /// MW-1 and MW-2 each sum to 88, so the 16 background values average 176 / 16 = 11; MW-3
        /// sums to 168, a mean of 21, with every value above the background maximum of 13.
        /// </summary>
        static readonly double[] MW1 = { 10, 11, 12, 13, 9, 10, 11, 12 }, MW2 = { 10, 12, 11, 13, 10, 9, 12, 11 }, MW3 = { 20, 22, 21, 23, 20, 19, 22, 21 };

        static string Quarterly(params (string well, char gradient, double[] values)[] wells)
        {
            string t = "Well\tGradient\tDate\tConstituent\tUnits\tValue\tFlags\n";
            foreach (var w in wells)
                for (int i = 0; i < w.values.Length; i++)
                    t += $"{w.well}\t{w.gradient}\t{new DateTime(2010, 1, 15).AddMonths(3 * i):MM/dd/yyyy}\tChloride\tmg/l\t{w.values[i]}\t\n";
            // One Arsenic row written as <0.005 is appended for MW-1, a non-detect in a second
            // constituent; the Chloride rows have none.
            return t + "MW-1\tu\t01/15/2010\tArsenic\tmg/l\t<0.005\t\n";
        }

        /// <summary>Imports the wells, picks Chloride, then clicks each menu item after its set-up step.</summary>
        static void Run(IEnumerable<(string well, char gradient, double[] values)> wells, params (string item, Action<Options> setUp)[] runs) => TheProgram.Run(view =>
        {
            // last is static and shared by every test of the class, so it is emptied first; xUnit
            // runs the tests of one class one at a time.
            last.Clear();
            DataFile.Import(view, Quarterly(wells.ToArray()));
            TheProgram.Pick(view, "Chloride");
            foreach (var (item, setUp) in runs)
            {
                // The set-up step works on the live Options object before its item is clicked.
                setUp?.Invoke(Program.optionsInUse);
                // A New Table answer is queued before every click, so a report that finds the
                // summary table already filled starts a new one.
                TheProgram.Answer("summary table already holds", "New Table");
                TheProgram.Item(view, item).PerformClick();
            }
            // Read after all clicks, so last holds only what the final run of each report left in
            // its table.
            foreach (string table in new[] { "ControlChart", "PredictionLimit", "ToleranceLimit", "WelchsMannWhitney", "ANOVA" }) last[table] = Summary(table);
        });

        /// <summary>
        /// Keyed by table name; each row maps column name to cell text.
        /// </summary>
        static readonly Dictionary<string, List<Dictionary<string, string>>> last = new Dictionary<string, List<Dictionary<string, string>>>();

        static void Run(params (string item, Action<Options> setUp)[] runs) => Run(new[] { ("MW-1", 'u', MW1), ("MW-2", 'u', MW2), ("MW-3", 'd', MW3) }, runs);

        /// <summary>The rows of a summary table of the open data file, as column → value.</summary>
        static List<Dictionary<string, string>> Summary(string table)
        {
            var rows = new List<Dictionary<string, string>>();
            // FailIfMissing=True makes Open throw when sumtab2.mdb is absent instead of creating
            // an empty database.
            using (var conn = new SqliteConnection("Data Source=" + Path.Combine(TheProgram.Folder, "util", Program.currentDataFile, "sumtab2.mdb") + ";FailIfMissing=True"))
            {
                conn.Open();
                var cmd = conn.CreateCommand();
                cmd.CommandText = "SELECT * FROM " + table;
                // Each cell becomes its ToString text keyed by column name, so tests compare
                // formatted strings such as 1.265; a NULL cell gives an empty string.
                using (var r = cmd.ExecuteReader())
                    while (r.Read())
                        rows.Add(Enumerable.Range(0, r.FieldCount).ToDictionary(r.GetName, i => r.GetValue(i).ToString()));
            }
            return rows;
        }

        [Fact]
        public void ControlChartStandardizesTheComplianceWellAgainstThePooledBackground()
        {
            Run(("mnuInter_ControlChart", null));
            var row = last["ControlChart"].Single();
            // The sd is sqrt(24/15) because the squared deviations from 11 sum to 12 in each
            // background well, e.g. MW-1: 1 + 0 + 1 + 4 + 4 + 1 + 0 + 1.
            Assert.Equal(("MW-3", "16", "11", "1.265"), (row["MonitoringPoint"], row["BackgroundN"], row["Mean"], row["StdDev"]));
            // (20 - 11) / 1.265 = 7.1 > SCL 4.5
            Assert.Equal(("5", "4.5", "Yes", "Param Inter"), (row["DecisionLimit"], row["ShewhartLimit"], row["Exceeds"], row["Method"]));
        }

        [Fact]
        public void PredictionLimitParametricNonParametricAndPoisson()
        {
            var rows = new List<Dictionary<string, string>>();
            // The second run switches to always non-parametric after keeping the first run's rows;
            // the third turns that off and asks for Poisson whenever non-detects exceed 0.
            Run(("mnuInter_PredictionLimit", null), ("mnuInter_PredictionLimit", o => { rows.AddRange(Summary("PredictionLimit")); o.pl_cbxAlwaysNP.Checked = true; }),
                ("mnuInter_PredictionLimit", o => { rows.AddRange(Summary("PredictionLimit")); o.pl_cbxAlwaysNP.Checked = false; o.pl_cbxPoissonWhenNDsGreaterThan.Checked = true; o.pl_mtbxPoissonWhenNDsGreaterThan.Text = "0"; }));
            // The third run's rows come from last. For its limit, 176/16 = 11, z²/32 = 2.706/32 =
            // 0.085 and (1.645/16) × sqrt(2992.7) = 5.624, so the limit is 16.71.
            rows.AddRange(last["PredictionLimit"]);
            // 11 + t(0.95, 15) sqrt(1 + 1/16) 1.265 = 11 + 1.753 * 1.031 * 1.265
            Assert.Equal(("13.29", "21", "Yes", "Param Inter"), (rows[0]["UpperLimit"], rows[0]["ComplianceResult"], rows[0]["Exceeds"], rows[0]["Method"]));
            // the largest background value; alpha 1 / (16 + 1)
            Assert.Equal(("13", "0.05882", "Yes"), (rows[1]["UpperLimit"], rows[1]["Alpha"], rows[1]["Exceeds"]));
            // Tb/16 + z²/32 + (z/16) sqrt(17 Tb + z²/4) with Tb = 176, z = 1.645; MW-3's latest value 21
            Assert.Equal(("16.71", "Tk*=21", "Yes"), (rows[2]["UpperLimit"], rows[2]["ComplianceResult"], rows[2]["Exceeds"]));
            // One row per run, so exactly three.
            Assert.Equal(3, rows.Count);
        }

        [Fact]
        public void ToleranceLimitParametricAndNonParametric()
        {
            var rows = new List<Dictionary<string, string>>();
            Run(("mnuInter_ToleranceLimit", null), ("mnuInter_ToleranceLimit", o => { rows.AddRange(Summary("ToleranceLimit")); o.tl_cbxAlwaysNP.Checked = true; }));
            // The Alpha column of the non-parametric row holds 0.95^16 = 0.4401, the chance that
            // all 16 values fall below the 95th percentile.
            rows.AddRange(last["ToleranceLimit"]);
            // 95% coverage, 95% confidence, n = 16: K = 2.523; 11 + 2.523 * 1.265
            Assert.Equal(("14.19", "Yes", "Inter"), (rows[0]["UpperLimit"], rows[0]["Exceeds"], rows[0]["Method"]));
            // the largest background value, with confidence 1 - 0.95^16 at 95% coverage
            Assert.Equal(("13", "0.4401", "NP Inter"), (rows[1]["UpperLimit"], rows[1]["Alpha"], rows[1]["Method"]));
        }

        [Fact]
        public void MannWhitneyAgainstTheComplianceWellAndWithBackgroundCombinedUpToACutoff()
        {
            var rows = new List<Dictionary<string, string>>();
            string question = null;
            // Combining background wells raises a GetUserString prompt for a cutoff date; its text
            // is kept in question, and the typed date keeps the first four quarters as background.
            Run(("mnuInter_MannWhitney", null), ("mnuInter_MannWhitney", o =>
            {
                rows.AddRange(Summary("WelchsMannWhitney"));
                o.ot_cbxMannWCombineBackgroundWells.Checked = true;
                TheProgram.Answer<GetUserString>(f => { question = TheProgram.TextOf(f); TheProgram.All(f).OfType<TextBox>().First().Text = "12/31/2010"; TheProgram.Press(f, "OK"); });
            }));
            rows.AddRange(last["WelchsMannWhitney"]);
            // all 8 compliance ranks above the 16 background ranks: U = 128, EU = 64; 8 tie groups give sd 16.2; (128 - 64 - 0.5) / 16.2
            Assert.Equal(("MW-3", "3.918", "Yes"), (rows[0]["MonitoringPoint"], rows[0]["Statistic"], rows[0]["Exceeds"]));
            Assert.Contains("last (most recent) date to be included in background", question);
            // MW-1, MW-2 up to 2010 against the same wells after: rank sum 54, U = 18, EU = 32, sd 9.295; (18 - 32 - 0.5) / 9.295
            Assert.Equal(("-1.56", "No"), (rows[1]["Statistic"], rows[1]["Exceeds"]));
        }

        [Fact]
        public void WelchsTTestOfTheComplianceWellAgainstBackground()
        {
            Run(("mnuInter_Welchs", null));
            var row = last["WelchsMannWhitney"].Single();
            // (21 - 11) / sqrt(1.6/16 + (12/7)/8)
            Assert.Equal(("MW-3", "17.84", "Yes", "Welch`s"), (row["MonitoringPoint"], row["Statistic"], row["Exceeds"], row["Method"]));
        }

        [Fact]
        public void AnovaParametricWithBonferroniAndKruskalWallis()
        {
            var rows = new List<Dictionary<string, string>>();
            string parametric = null;
            // The parametric report's text is taken from Program.genericObject in the next run's
            // set-up step, before the non-parametric run replaces it.
            Run(("mnuInter_ANOVA", null), ("mnuInter_ANOVA", o => { parametric = (string)Program.genericObject; rows.AddRange(Summary("ANOVA")); o.an_cbxAlwaysNP.Checked = true; }));
            rows.AddRange(last["ANOVA"]);
            // SS between 533.3 (2 df), within 36 (21 df): F = 266.7 / 1.714
            Assert.Contains("Calculated F statistic = 155.6", parametric);
            // difference 21 - 11; Di = t(0.95, 21) sqrt(1.714 (1/16 + 1/8)) = 1.721 * 0.5669
            Assert.Equal(("155.6", "10", "0.9756", "Yes"), (rows[0]["Statistic"], rows[0]["Difference"], rows[0]["CriticalValue"], rows[0]["Significant"]));
            // rank sums 68, 68, 164: H = 15.36, corrected for ties 15.36 / (1 - 210/13800); mean ranks 20.5 - 8.5
            Assert.Equal(("15.6", "12", "Yes", "NP"), (rows[1]["Statistic"], rows[1]["Difference"], rows[1]["Significant"], rows[1]["Method"]));
        }

        [Fact]
        public void ThreeBackgroundValuesAreTooFewForLimits()
        {
            var logs = new List<string>();
            // Each refused report shows a Log window; the queued answer records its text and
            // presses Close.
            Action<Options> answerLog = o => TheProgram.Answer<Log>(f => { logs.Add(TheProgram.TextOf(f)); TheProgram.Press(f, "Close"); });
            // MW-1 contributes only its first three values as background, one short of the minimum
            // of four.
            Run(new[] { ("MW-1", 'u', MW1.Take(3).ToArray()), ("MW-3", 'd', MW3) }, ("mnuInter_PredictionLimit", answerLog), ("mnuInter_ControlChart", answerLog));
            Assert.Equal(2, logs.Count(d => d.Contains("REPORT NOT PRODUCED: Insufficient background data (minimum is 4, yours is 3)")));
            // Neither refused report may leave a row in its table.
            Assert.Empty(last["PredictionLimit"].Concat(last["ControlChart"]));
        }
    }
}
