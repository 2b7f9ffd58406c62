/*
 * Runs the compliance-limit and screening menu items of the program end to end, each test inside
 * TheProgram.Run. A test imports a tab-separated flat file built by Lines and Flat, picks the
 * constituents, queues answers for the dialogs that will appear, clicks a menu item by name and
 * then reads the result the program leaves in its Program globals or output window. Values are
 * copied into locals inside the callback and asserted only after Run returns. The expected numbers
 * come from the test data, and the comments trace them.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;
using static Belrilin.Tests.TheProgram;

namespace Belrilin.Tests
{
    public class ComplianceTests
    {
        /// <summary>A flat file of one constituent per call: each well's values from 01/01/2010, <paramref name="days"/> apart ("&lt;1" a non-detect, "0.5 J" a J-flagged value).</summary>
        static string Lines(string constituent, string units, int days, params (string well, char gradient, string[] values)[] wells)
        {
            var sb = new StringBuilder();
            // Each value string splits at its first space: the first token goes to Value and the
            // second, if any, to Flags, so "0.5 J" gives 0.5 with flag J and "<1" gives <1 with no
            // flag.
            foreach (var w in wells)
                for (int i = 0; i < w.values.Length; i++)
                    sb.Append($"{w.well}\t{w.gradient}\t{new DateTime(2010, 1, 1).AddDays(days * i):MM/dd/yyyy}\t{constituent}\t{units}\t{w.values[i].Split(' ')[0]}\t{(w.values[i].Contains(' ') ? w.values[i].Split(' ')[1] : "")}\n");
            return sb.ToString();
        }

        /// <summary>
        /// The header names the seven columns in the order Lines writes them, so Flat must wrap
        /// rows made by Lines.
        /// </summary>
        static string Flat(params string[] rows) => "Well\tGradient\tDate\tConstituent\tUnits\tValue\tFlags\n" + string.Concat(rows);

        /// <summary>
        /// Lets ints and strings such as "&lt;1" or "0.5 J" be mixed in one call, since ToString
        /// turns both into value text.
        /// </summary>
        static string[] Values(params object[] values) => values.Select(x => x.ToString()).ToArray();

        /// <summary>Chloride: MW-1 mean 11, MW-2 mean 21 (both sd sqrt(12/7), n = 8), MW-3 three values 30, 31, 32; an Arsenic non-detect.</summary>
        static readonly string Chloride = Flat(
            Lines("Chloride", "mg/l", 91, ("MW-1", 'd', Values(10, 11, 12, 13, 9, 10, 11, 12)), ("MW-2", 'd', Values(20, 22, 21, 23, 20, 19, 22, 21)), ("MW-3", 'd', Values(30, 31, 32))),
            Lines("Arsenic", "mg/l", 91, ("MW-1", 'd', Values("<0.005"))));

        /// <summary>Benzene and Toluene, quarterly; MW-1 background. Toluene is detected once in MW-1 and is J-flagged once in MW-3.</summary>
        static readonly string Vocs = Flat(
            Lines("Benzene", "ug/l", 91, ("MW-1", 'u', Values("<1", "<1", "<1", "<1")), ("MW-2", 'd', Values("<1", 2, 3, "<1")), ("MW-3", 'd', Values("<1", "<1", "<1", "<1"))),
            Lines("Toluene", "ug/l", 91, ("MW-1", 'u', Values("<1", 4, "<1", "<1")), ("MW-2", 'd', Values("<1", "<1", 5, "<1")), ("MW-3", 'd', Values("0.5 J", "<1", "<1", "<1"))));

        /// <summary>
        /// Looks up the menu item by its control name and clicks it synchronously, so the action
        /// and its dialogs finish before the call returns.
        /// </summary>
        static void Click(View view, string item) => TheProgram.Item(view, item).PerformClick();


        /// <summary>Runs a summary-table report and returns its rows as "well: column=value ..." for the named columns.</summary>
        static string[] Report(View view, string item, params string[] columns)
        {
            // Queues the answer New Table for the dialog that mentions an existing summary table,
            // so a second report in the same run, as in the first test, goes on without stopping
            // there.
            TheProgram.Answer("summary table already holds", "New Table");
            Click(view, item);
            var table = Program.currentSummaryTable;
            // Each row is matched to the header by the position of the column name, and r[1] gives
            // the well, e.g. "MW-1: Exceeds=No Alpha=0.01".
            var names = SummaryTable.columnNames(table.ReportType, true);
            return table.readRows(false).Cast<object[]>().Select(r => r[1] + ":" + string.Concat(columns.Select(c => " " + c + "=" + r[Array.IndexOf(names, c)]))).ToArray();
        }

        static string[] Screening(View view, string item)
        {
            Click(view, item);
            // Screening reports leave their text in Program.genericObject as an ArrayList of
            // lines, one string each.
            return ((ArrayList)Program.genericObject).Cast<string>().ToArray();
        }

        [Fact]
        public void ConfidenceIntervalsOfWellsWithFourOrMoreValuesAgainstTheComplianceLimit()
        {
            string[] parametric = null, nonParametric = null; object stored = null;
            TheProgram.Run(view =>
            {
                DataFile.Import(view, Chloride);
                Pick(view, "Chloride");
                // The queued "15" answers the prompt for the upper compliance limit, which the
                // last assertion shows comes up only once.
                Type("15");
                // Both wells have sd sqrt(12/7) = 1.3093: MW-1 is 10 to 13 around a mean of 88/8 =
                // 11, with squared deviations 1+0+1+4+4+1+0+1 = 12; MW-2, around 21, also sums to
                // 12.
                parametric = Report(view, "mnuComplianceLimits_ConfidenceInterval", "UpperConfidenceLimit", "LowerConfidenceLimit", "Exceeds", "Alpha");
                // Reads back the limit that was typed at the prompt, as stored with the
                // constituent row.
                stored = DataFile.Rows("SELECT ComplianceLimit FROM constituent WHERE name = ?", "Chloride")[0][0];
                // Setting this option makes the second run of the same item take the
                // non-parametric route.
                Program.optionsInUse.conf_cbxAlwaysNP.Checked = true;
                nonParametric = Report(view, "mnuComplianceLimits_ConfidenceInterval", "UpperConfidenceLimit", "LowerConfidenceLimit", "Exceeds", "Alpha");
            });
            // 11 -/+ t(0.99, 7) sqrt(12/7) / sqrt(8) = 11 -/+ 1.3878; the lower limit above 15 exceeds; MW-3 (n = 3) is left out
            Assert.Equal(new[] { "MW-1: UpperConfidenceLimit=12.39 LowerConfidenceLimit=9.612 Exceeds=No Alpha=0.01", "MW-2: UpperConfidenceLimit=22.39 LowerConfidenceLimit=19.61 Exceeds=Yes Alpha=0.01" }, parametric);
            Assert.Equal(15.0, Convert.ToDouble(stored));
            // around the median: ranks 1 and 8 of 8, achieved alpha 0.5^8; the stored limit is used without asking
            Assert.Equal(new[] { "MW-1: UpperConfidenceLimit=13 LowerConfidenceLimit=9 Exceeds=No Alpha=0.003906", "MW-2: UpperConfidenceLimit=23 LowerConfidenceLimit=19 Exceeds=Yes Alpha=0.003906" }, nonParametric);
            // Only one prompt appears because the second report uses the stored limit of 15.
            Assert.Single(TheProgram.Dialogs, d => d.Contains("Enter the upper Compliance Limit for Chloride"));
        }

        [Fact]
        public void ToleranceIntervalsOfWellsWithThreeOrMoreValuesAgainstTheComplianceLimit()
        {
            string[] rows = null;
            TheProgram.Run(view =>
            {
                DataFile.Import(view, Chloride);
                Pick(view, "Chloride");
                // "16" is the compliance limit that the tolerance limits are compared against.
                Type("16");
                // MW-1: 11 + 3.1873 × 1.3093 = 15.17, under 16; MW-2 is 10 higher at 25.17; MW-3
                // has mean 31 and sd 1, so 31 + 7.6559 = 38.66.
                rows = Report(view, "mnuComplianceLimits_ToleranceInterval", "ToleranceLimit", "Exceeds", "Alpha");
            });
            // mean + K sd, K(95% coverage, 95% confidence) = 3.1873 for n = 8 and 7.6559 for n = 3
            Assert.Equal(new[] { "MW-1: ToleranceLimit=15.17 Exceeds=No Alpha=0.05", "MW-2: ToleranceLimit=25.17 Exceeds=Yes Alpha=0.05", "MW-3: ToleranceLimit=38.66 Exceeds=Yes Alpha=0.05" }, rows);
        }

        [Fact]
        public void ResidualsOfTheLinearFitPlottedTestedAndRefusedBelowEightValues()
        {
            // The four items share the pick below; windows keeps each output window's title in
            // item order.
            double[] residuals = null, predicted = null; string[] windows = new string[4]; string ratio = null;
            string[] items = { "mnuIntra_ResidualsScatterVsTime", "mnuIntra_ResidualsScatterVsPredicted", "mnuIntra_ResidualsProbabilityPlot", "mnuIntra_ResidualsRankVonNeumann" };
            TheProgram.Run(view =>
            {
                // MW-1 is 10 + 1 per 30 days plus -4, -1, 2, 3, 4, 1, -2, -3 (orthogonal to time); MW-2 has 7 values
                DataFile.Import(view, Flat(Lines("Chloride", "mg/l", 30, ("MW-1", 'd', Values(6, 10, 14, 16, 18, 16, 14, 14)), ("MW-2", 'd', Values(1, 2, 3, 4, 5, 6, 7))), Lines("Arsenic", "mg/l", 30, ("MW-1", 'd', Values("<0.005")))));
                Pick(view, "Chloride");
                for (int i = 0; i < 4; i++)
                {
                    // Each item first shows a GetUserChoice list, answered here with its first
                    // entry before the click that opens it.
                    TheProgram.Answer<GetUserChoice>(f => { f.lbxMain.SelectedIndex = 0; TheProgram.Press(f, "OK"); });
                    Click(view, items[i]);
                    windows[i] = ((Form)Program.oCurrentOutputWindow).Text;
                    // After the first item gValues holds the residuals as the values, with each
                    // point's fitted value in fExtraField.
                    if (i == 0) { residuals = Program.gValues.toDoubleArray(false); predicted = Program.gValues.Cast<DataPoint>().Select(p => (double)p.fExtraField).ToArray(); }
                }
                // The ratio comes from the window left by the last item, the rank Von Neumann
                // plot.
                ratio = ((Output)Program.oCurrentOutputWindow).gsnwcTimeSeries.Chart.AnnotationList.GetAnnotation("numerical results").Text;
                // Choosing the second entry leads to the insufficient-data message, which names 7
                // values, matching MW-2.
                TheProgram.Answer<GetUserChoice>(f => { f.lbxMain.SelectedIndex = 1; TheProgram.Press(f, "OK"); });
                Click(view, items[0]);
            });
            // The fit recovers the trend exactly: 6 = 10 - 4, 10 = 11 - 1, 14 = 12 + 2, and so on,
            // because the offsets sum to zero and, weighted by the step index 0 to 7, also sum to
            // zero (-1 + 4 + 9 + 16 + 5 - 12 - 21 = 0).
            Assert.Equal(new double[] { -4, -1, 2, 3, 4, 1, -2, -3 }, residuals.Select(r => Math.Round(r, 6)));
            Assert.Equal(new double[] { 10, 11, 12, 13, 14, 15, 16, 17 }, predicted.Select(p => Math.Round(p, 4)));
            Assert.Equal(new[] { "MW-1 Residuals", "MW-1 Residuals vs. Predicted", "Probability Plot - Residuals", "Rank Von Neumann - Residuals" }, windows);
            // ranks 1 4 6 7 8 5 3 2: squared successive differences 29 over 42
            Assert.Contains("R(V) = 0.6905", ratio);
            Assert.Contains(TheProgram.Dialogs, d => d.Contains("insufficient data (minimum is 8, yours is 7)"));
        }

        [Fact]
        public void CaliforniaVocScreeningWithinWellsAndAgainstBackgroundWithoutOrphans()
        {
            string[] intra = null, inter = null;
            TheProgram.Run(view =>
            {
                DataFile.Import(view, Vocs);
                // Picking multConsts takes every constituent in the file at once, so Benzene and
                // Toluene are screened together.
                Pick(view, View.multConsts);
                intra = Screening(view, "mnuScreening_IntrawellCAScreening");
                inter = Screening(view, "mnuScreening_InterwellCAScreening");
            });
            Assert.Equal(new[] { "", "Analysis of 2 VOCs in 3 wells on 4 dates.", "", "Wells needing further review:", "MW-2", "MW-1 (Bg)", "MW-3" }, intra.Take(7));
            // A J-flagged value is listed with "(J)" after its number.
            Assert.Contains("   Toluene 01/01/2010 0.5 (J) ug/l", intra);
            // MW-1, the only background well, detects Toluene once in four dates, 25%, so Toluene
            // is set aside and the interwell listing below covers only Benzene.
            Assert.Contains("Toluene is an orphan (background detects = 25%).", inter);
            Assert.Equal(new[] { "Analysis of 1 VOC in 3 wells on 4 dates.", "", "Wells needing further review:", "MW-2", "", "The following is a listing of quantified values relevant to this analysis:", "", "MW-2 (compliance)", "   Benzene 04/02/2010 2 ug/l", "   Benzene 07/02/2010 3 ug/l" },
                inter.SkipWhile(l => !l.StartsWith("Analysis")));
        }

        [Fact]
        public void DoubleQuantificationRuleAndDataScreeningListTheQuantifiedValues()
        {
            string[] twice = null, detects = null, traces = null;
            TheProgram.Run(view =>
            {
                DataFile.Import(view, Vocs);
                Pick(view, View.multConsts);
                twice = Screening(view, "mnuScreening_DoubleQuantificationScreening");
                detects = Screening(view, "mnuScreening_DataScreeningDetects");
                traces = Screening(view, "mnuScreening_DataScreeningDetectsAndTraces");
            });
            // Only Benzene in MW-2 is quantified on two dates (2 and 3); each Toluene detect
            // stands alone in its well.
            Assert.Equal(new[] { "UG 'Double Quantification Rule' results for 2 constituents in 3 wells on 4 dates:", "", "Benzene, MW-2, 04/02/2010: 2 ug/l, 07/02/2010: 3 ug/l" }, twice);
            string[] quantified = { "Benzene, MW-2, 04/02/2010: 2 ug/l", "Benzene, MW-2, 07/02/2010: 3 ug/l", "Toluene, MW-1 (Bg), 04/02/2010: 4 ug/l", "Toluene, MW-2, 07/02/2010: 5 ug/l" };
            Assert.Equal(new[] { "A listing of detects for 2 constituents in 3 wells on 4 dates:", "" }.Concat(quantified), detects);
            // Skip(2) drops the header and the blank line; tracing adds the J-flagged Toluene
            // value to the four quantified ones.
            Assert.Equal(quantified.Concat(new[] { "Toluene, MW-3, 01/01/2010: 0.5 (J) ug/l" }), traces.Skip(2));
        }

        [Fact]
        public void TotalVocTimeSeriesSumsTheConstituentsOfAWellWithNonDetectsAsZero()
        {
            double[] totals = null; string window = null;
            TheProgram.Run(view =>
            {
                DataFile.Import(view, Vocs);
                Pick(view, View.multConsts);
                // Unchecking the first and third well under each constituent leaves the middle
                // one, and the totals show it is MW-2.
                foreach (TreeNode constituent in view.treeviewGroup.Nodes) { constituent.Nodes[0].Checked = false; constituent.Nodes[2].Checked = false; }
                Click(view, "mnuScreening_TVOCScreening");
                totals = Program.gValues.toDoubleArray(false);
                window = ((Form)Program.oCurrentOutputWindow).Text;
            });
            // MW-2 per date: Benzene <1, 2, 3, <1 plus Toluene <1, <1, 5, <1, with non-detects as
            // 0, gives 0, 2, 3 + 5 = 8, 0.
            Assert.Equal(new double[] { 0, 2, 8, 0 }, totals);
            Assert.Equal("Total VOC Time Series", window);
            // With one well left, the program does not warn about combining wells.
            Assert.DoesNotContain(TheProgram.Dialogs, d => d.Contains("Multiple wells will be combined"));
        }

        [Fact]
        public void PowerCurvesGiveTheFalsePositiveRatePerTestAndSiteWide()
        {
            float[] oneOfOne = null, modifiedCalifornia = null; string explanation = null, window = null;
            TheProgram.Run(view =>
            {
                TheProgram.Answer<powerCurve>(f =>
                {
                    // Finds the text box by control name anywhere in the form's control tree.
                    void Set(string box, string text) => TheProgram.All(f).First(c => c.Name == box).Text = text;
                    // kappa = t(0.95, 7) sqrt(1 + 1/8): a 5% prediction limit for one future value
                    Set("tbxN", "8"); Set("tbxKappa", "2.0095"); Set("tbxTests", "10"); Set("tbxIterations", "20000");
                    TheProgram.Press(f, "Draw");
                    oneOfOne = f.afPrevYArray1;
                    explanation = ((Output)Program.oCurrentOutputWindow).gsnwcTimeSeries.Chart.AnnotationList.GetAnnotation("explanatory").Text;
                    window = ((Form)Program.oCurrentOutputWindow).Text;
                    // a limit at the background mean of 1000 values: each value exceeds with p = 1/2
                    Set("tbxN", "1000"); Set("tbxKappa", "0.000001"); Set("tbxIterations", "3000");
                    ((ComboBox)TheProgram.All(f).First(c => c.Name == "cmbxPlan")).SelectedItem = "2 of 4";
                    TheProgram.Press(f, "Draw");
                    modifiedCalifornia = f.afPrevYArray1;
                    // Closing the form ends the modal session, so the click below returns.
                    TheProgram.Press(f, "Close");
                });
                Click(view, "mnuOptions_powerCurvesAndSiteWideFalsePositives");
            });
            Assert.Equal("Power Curve", window);
            // Eleven points on the curve; the first is the rate with no shift, near the 5% the
            // kappa was chosen for, and the last is near certain detection.
            Assert.Equal(11, oneOfOne.Length);
            Assert.InRange(oneOfOne[0], 4.3, 5.7);
            Assert.InRange(oneOfOne[10], 95, 100);
            // The per-test rate is parsed from the text after "per test = " up to the next ';' and
            // then compounded over 10 independent tests: 1 - (1 - p)^10.
            double perTest = double.Parse(explanation.Split(new[] { "per test = " }, StringSplitOptions.None)[1].Split(';')[0]);
            Assert.Contains("site-wide annual false positive rate for 10 tests per year = " + Util.autoFormat(1 - Math.Pow(1 - perTest, 10)), explanation);
            // fails when the first value and 2 of 3 retests exceed: p^3 (3 - 2p) = 25%
            Assert.InRange(modifiedCalifornia[0], 22, 28);
        }
    }
}
