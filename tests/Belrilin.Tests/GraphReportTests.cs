/*
 * Imports tab-delimited data whose statistics can be worked out by hand, picks a constituent,
 * clicks an Analysis menu item and checks what the program left behind. Report runs that sequence
 * inside TheProgram.Run. The checks read static program state after each click:
 * Program.oCurrentOutputWindow for the chart, Program.currentSummaryTable, Program.genericObject,
 * TheProgram.Dialogs and the stats log file. ChartOf, Annotations, SeriesNames and Values read the
 * report's chart. Answers to dialogs are registered before the click that raises them, because the
 * dialogs appear while the click runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GraphicsServer.GSNet.Charting;
using GraphicsServer.GSNet.SeriesData;
using Xunit;

namespace Belrilin.Tests
{
    /// <summary>The Analysis menu's graph and report items, on data whose answers are known by hand.</summary>
    public class GraphReportTests
    {
        // Chloride, quarterly from 01/15/2018, 8 samples a well: MW-1 (u) 10,12..24; MW-2 (u) 20..34; MW-3 (d) 30..44.
        // Nitrate: MW-1 only, 3 samples (too few for most tests).
        static string Data()
        {
            // The header names the seven columns in the order the importer guesses them.
            string t = "Well\tGradient\tDate\tConstituent\tUnits\tValue\tFlags\n";
            var wells = new[] { ("MW-1", "u"), ("MW-2", "u"), ("MW-3", "d") };
            // Well w, sample i has the value 10(w+1)+2i; MW-2 (w=1), i=7 gives 20+14=34. Dates run
            // quarterly from 01/15/2018, so i=0..3 fall in 2018 and i=4..7 in 2019. Each of the
            // four months therefore appears twice per well.
            for (int w = 0; w < 3; w++)
                for (int i = 0; i < 8; i++)
                    t += $"{wells[w].Item1}\t{wells[w].Item2}\t{new DateTime(2018, 1, 15).AddMonths(3 * i):MM/dd/yyyy}\tChloride\tmg/l\t{10 * (w + 1) + 2 * i}\t\n";
            // Only three Nitrate values are written, the first flagged J. The tests that need at
            // least four values use this to get a refusal.
            for (int i = 0; i < 3; i++) t += $"MW-1\tu\t{new DateTime(2018, 1, 15).AddMonths(3 * i):MM/dd/yyyy}\tNitrate\tmg/l\t{i + 1}\t{(i == 0 ? "J" : "")}\n";
            return t;
        }

        /// <summary>Chloride 1..<paramref name="n"/> monthly from 01/15/2000 in each of <paramref name="wells"/> background wells W01, W02...</summary>
        static string Rising(int n, int wells = 1) => "Well\tGradient\tDate\tConstituent\tUnits\tValue\tFlags\n" +
            string.Concat(Enumerable.Range(1, wells).SelectMany(w => Enumerable.Range(0, n).Select(i => $"W{w:00}\tu\t{new DateTime(2000, 1, 15).AddMonths(i):MM/dd/yyyy}\tChloride\tmg/l\t{i + 1}\t\n")));

        /// <summary>Imports <paramref name="data"/>, picks the constituent, registers the answers, clicks the Analysis menu item and hands the report window (or null) to <paramref name="check"/>.</summary>
        static void Report(string item, Action<View, Form> check, string constituent = "Chloride", string data = null, Action answers = null)
        {
            TheProgram.Run(view =>
            {
                // A null data argument means the default Chloride and Nitrate set.
                DataFile.Import(view, data ?? Data());
                Pick(view, constituent);
                // Clearing here leaves only the messages raised by the analysis itself for the
                // Dialogs assertions, not those from the import.
                TheProgram.Dialogs.Clear();
                // Three No answers are registered for "analyze another" prompts before the click,
                // so the click does not wait on them.
                for (int i = 0; i < 3; i++) TheProgram.Answer("analyze another", "No");
                answers?.Invoke();
                TheProgram.Item(view, item).PerformClick();
                // The as cast yields null when no report window was set, and the check receives
                // that null.
                check(view, Program.oCurrentOutputWindow as Form);
            });
        }

        [Fact]
        public void TimeSeriesPlotsEachWellsValuesAndSemiLogLabelsItsLogAxis()
        {
            Report("mnuGraph_TimeSeries", (view, report) =>
            {
                // Series 0 is MW-1 (10..24) and series 2 is MW-3 (30..44); the upgradient wells
                // carry "(Bg)".
                Assert.Equal("Time Series", ChartOf(report).ChartTitle.Text);
                Assert.Equal(new[] { "MW-1 (Bg)", "MW-2 (Bg)", "MW-3" }, SeriesNames(report).Take(3));
                Assert.Equal(new double[] { 10, 12, 14, 16, 18, 20, 22, 24 }, Values(report, 0));
                Assert.Equal(new double[] { 30, 32, 34, 36, 38, 40, 42, 44 }, Values(report, 2));
                report.Close();
                TheProgram.Item(view, "mnuGraph_TimeSeriesSemiLog").PerformClick();
                report = (Form)Program.oCurrentOutputWindow;
                Assert.Equal("Time Series Semi Log", report.Text);
                // Only the numeric annotations are kept. If the axis labels step evenly on a log
                // scale, the ratios of neighbouring labels are nearly equal, which the max/min
                // ratio below 1.1 checks.
                var labels = Annotations(report).Where(a => double.TryParse(a, out _)).Select(double.Parse).ToList();
                var ratios = labels.Zip(labels.Skip(1), (a, b) => a / b).ToList();
                Assert.True(labels.Max() >= 44 && labels.Min() <= 10 && ratios.Max() / ratios.Min() < 1.1, string.Join(",", labels)); // log steps spanning 10..44
            });
        }

        [Fact]
        public void MultipleConstituentTimeSeriesScalesEachConstituentOfOneWellToZeroThroughOne()
        {
            double[] sulfate = { 100, 102, 101, 104, 103, 106, 105, 107 };
            // Only the header and MW-1's Chloride rows are kept. Sulfate rows for the same eight
            // dates are then added.
            string data = string.Join("\n", Data().Split('\n').Where(l => l.StartsWith("Well") || l.StartsWith("MW-1\tu") && l.Contains("Chloride"))) + "\n";
            for (int i = 0; i < 8; i++) data += $"MW-1\tu\t{new DateTime(2018, 1, 15).AddMonths(3 * i):MM/dd/yyyy}\tSulfate\tmg/l\t{sulfate[i]}\t\n";
            Report("mnuGraph_MultipleConstituentTimeSeries", (view, report) =>
            {
                Assert.Equal(new[] { "Chloride (mg/l)", "Sulfate (mg/l)" }, SeriesNames(report).Take(2));
                // Each constituent is scaled as (v-min)/(max-min). Chloride 10+2i gives 2i/14 =
                // i/7; Sulfate 100..107 gives (v-100)/7.
                Assert.Equal(Enumerable.Range(0, 8).Select(i => i / 7.0), Values(report, 0));
                Assert.Equal(sulfate.Select(v => (v - 100) / 7), Values(report, 1));
                Assert.Equal("Sulfate (mg/l)", ChartOf(report).GetGridRightTitle().Text);
            }, View.multConsts, data, () => TheProgram.Answer("more consistent to fit", "Yes"));
        }

        [Fact]
        public void BoxPlotsSummariseEachWellTheMergedBackgroundEachYearAndEachSeason()
        {
            Report("mnuGraph_BoxPlot", (view, report) =>
            {
                var mw1 = SummaryRows().First(r => r[1].StartsWith("MW-1"));
                // MW-1 holds 10,12..24: count 8, mean and median both 17, minimum 10, maximum 24.
                Assert.Equal(new[] { "8", "17", "17", "10", "24" }, new[] { mw1[2], mw1[3], mw1[6], mw1[9], mw1[10] });
                Assert.Equal(new[] { "MW-1 (Bg)", "n=8", "MW-2 (Bg)", "n=8", "MW-3", "n=8" }, Annotations(report).Where(a => a.StartsWith("MW") || a.StartsWith("n=")));
                for (int i = 0; i < 3; i++) TheProgram.Answer("already holds", "New Table");
                TheProgram.Item(view, "mnuGraph_BackgroundBoxPlot").PerformClick();
                // Merged background is MW-1 plus MW-2, giving 8+8=16. Each later box plot may ask
                // about a table that already holds results, and each such prompt is answered New
                // Table.
                Assert.Equal(new[] { "Background", "n=16", "MW-3", "n=8" }, Annotations((Form)Program.oCurrentOutputWindow).SkipWhile(a => a != "Background").Where(a => !a.StartsWith("_") && a != "+"));
                TheProgram.Item(view, "mnuGraph_AnnualBoxPlot").PerformClick();
                // Each year has four quarterly samples in each of three wells, so 12.
                Assert.Equal(new[] { "2018", "n=12", "2019", "n=12" }, Annotations((Form)Program.oCurrentOutputWindow).SkipWhile(a => a != "2018").Where(a => !a.StartsWith("_") && a != "+"));
                TheProgram.Item(view, "mnuGraph_SeasonalBoxPlot").PerformClick();
                // Four seasons, each with two samples per well in each of three wells, give 6 per
                // season.
                Assert.Equal(new[] { "n=6", "n=6", "n=6", "n=6" }, Annotations((Form)Program.oCurrentOutputWindow).Where(a => a.StartsWith("n=")));
            });
        }

        [Fact]
        public void HistogramGivesSkewnessAndKurtosisAndRefusesFewerThanFourValues()
        {
            Report("mnuGraph_Histogram", (view, report) =>
            {
                var a = Annotations(report);
                // The 24 Chloride values are symmetric about 27 (MW-1 mirrors MW-3, MW-2 is
                // centred), so the skewness is 0.
                Assert.Contains("Skewness = " + Environment.NewLine + "0.0", a);
                Assert.Contains("Kurtosis = " + Environment.NewLine + "-0.87", a);
            });
            Report("mnuGraph_Histogram", (view, report) => Assert.Contains(TheProgram.Dialogs, d => d.Contains("insufficient data (minimum is 4, yours is 3)")), "Nitrate");
        }

        [Fact]
        public void ProbabilityPlotOfAllWellsPlacesTheLowestOfTwentyFourValuesAtItsNormalQuantile()
        {
            Report("mnuGraph_ProbabilityPlot", (view, report) =>
            {
                Assert.Equal("Probability Plot", ChartOf(report).ChartTitle.Text);
                // With all wells chosen there are 3 wells of 8 values, so 24 points.
                Assert.Equal(24, Values(report, 0).Length);
                Assert.Equal(-1.751, Values(report, 0).Min(), 2); // z of 1/(n+1) = 0.04
            }, answers: () => TheProgram.Answer<ProbabilityPlotSetup>(f => { f.rbtnAll.Checked = true; TheProgram.Press(f, "OK"); }));
        }

        [Fact]
        public void OutlierTestFindsTheOneHighValue()
        {
            string data = Data();
            double[] sulfate = { 10, 11, 12, 11, 10, 12, 11, 50 };
            for (int i = 0; i < 8; i++) data += $"MW-1\tu\t{new DateTime(2018, 1, 15).AddMonths(3 * i):MM/dd/yyyy}\tSulfate\tmg/l\t{sulfate[i]}\t\n";
            Report("mnuGraph_Outliers", (view, report) =>
            {
                // The outlier dialog for the suspected high value has its first text box set to 1
                // before OK. Only MW-1 has Sulfate, so there is one summary row.
                var row = SummaryRows().Single();
                Assert.Equal("MW-1 (Bg)", row[1]);
                Assert.Equal("Yes", row[2]);
                Assert.Contains("50", row[3]);
            }, "Sulfate", data, () => TheProgram.Answer(f =>
            {
                if (!TheProgram.TextOf(f).Contains("suspected HIGH")) return false;
                TheProgram.All(f).OfType<TextBox>().First().Text = "1";
                TheProgram.Press(f, "OK");
                return true;
            }));
        }

        [Fact]
        public void RankVonNeumannOfAStrictlyRisingWellIsSevenOverFortyTwoAndNeedsFourValues()
        {
            Report("mnuGraph_RankVonNeumann", (view, report) =>
            {
                // Eight strictly rising values have ranks 1..8, so the seven squared rank steps
                // sum to 7. The divisor n(n²-1)/12 is 8·63/12 = 42, giving 7/42 = 0.1667. Choice
                // index 0 is MW-1.
                Assert.Equal(new[] { "MW-1 (Bg)", "8", "0.1667", "0.050", "0.929", "Yes" }, SummaryRows().Single().Skip(1).Take(6)); // exact n = 8 table: 39/42
                Assert.Contains(Annotations(report), a => a.Contains("R(V) = 0.1667"));
            }, answers: () => TheProgram.Answer<GetUserChoice>(g => { g.lbxMain.SelectedIndex = 0; TheProgram.Press(g, "OK"); }));
            Report("mnuGraph_RankVonNeumann", (view, report) => Assert.Contains(TheProgram.Dialogs, d => d.Contains("insufficient data (minimum is 4, yours is 3)")), "Nitrate");
            // over 100 values the normal approximation is read at the chosen alpha too
            Report("mnuGraph_RankVonNeumann", (view, report) => Assert.Equal("0.050", SummaryRows().Single()[4]), data: Rising(101),
                answers: () => TheProgram.Answer<GetUserChoice>(g => { g.lbxMain.SelectedIndex = 0; TheProgram.Press(g, "OK"); }));
        }

        [Fact]
        public void RankVonNeumannNamesTheWellChosen()
        {
            Report("mnuGraph_RankVonNeumann", (view, report) =>
            {
                // Choice index 2 picks the third well, MW-3, which should name the row, the single
                // series, the title's second line and the log entry.
                Assert.Equal("MW-3", SummaryRows().Single()[1]);
                Assert.Equal("MW-3", SeriesNames(report).Single());
                Assert.Equal("MW-3", ChartOf(report).AnnotationList.GetAnnotation("title second line").Text);
                Assert.Contains("Running Rank Von Neumann, Chloride, MW-3", StatsLog());
            }, answers: () => TheProgram.Answer<GetUserChoice>(g => { g.lbxMain.SelectedIndex = 2; TheProgram.Press(g, "OK"); }));
        }

        [Fact]
        public void SeasonalityCombinedGivesKruskalWallisAndOneWellIsTooSmallForIt()
        {
            Report("mnuGraph_SeasonalityCombined", (view, report) =>
                Assert.Equal(new[] { "Combined", "No", "1.477", "7.815", "3", "24" }, SummaryRows().Single().Skip(1).Take(6)));
            Report("mnuGraph_Seasonality", (view, report) =>
            {
                Assert.Contains(Annotations(report), a => a.Contains("Data set is of insufficient size to test for seasonality"));
                Assert.Equal(new[] { "MW-3", "No", "0" }, SummaryRows().Single().Skip(1).Take(3));
            }, answers: () => TheProgram.Answer<GetUserChoice>(g => { g.lbxMain.SelectedIndex = 2; TheProgram.Press(g, "OK"); }));
        }

        [Fact]
        public void NormalityTestsFindEvenlySpacedValuesNormal()
        {
            // Each report line has its runs of spaces collapsed to one, so fields compare as "a b
            // c".
            List<string> Lines() => ((ArrayList)Program.genericObject).Cast<object>().Select(o => string.Join(" ", o.ToString().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))).ToList();
            Report("mnuGraph_NormalityShapiroWilkAlpha005", (view, report) =>
            {
                var lines = Lines();
                Assert.Equal("MW-1 (Bg) (n = 8, alpha = 0.05)", lines[1]);
                // Lines[1] heads the first well's block and lines[2] holds its result row.
                Assert.Equal("None 0.9744 0.818 Yes", lines[2]);
                Assert.Contains("Pooled Background (Bg) (n = 16, alpha = 0.05)", lines);
                // The Ladder of Powers offer may follow each normality test, so a No is registered
                // before each click.
                TheProgram.Answer("Ladder of Powers", "No");
                TheProgram.Item(view, "mnuGraph_NormalityChiSquare").PerformClick();
                Assert.Equal("None 0.75 5.991 Yes", Lines()[2]); // z = +-0.20, 0.61, 1.02, 1.43 fall 2,1,2,1,2 in five cells of 1.6
                TheProgram.Answer("Ladder of Powers", "No");
                TheProgram.Item(view, "mnuGraph_NormalityCoefficientOfVariation").PerformClick();
                Assert.Equal("None 0.2882 1 Yes", Lines()[2]); // sd 4.899 / mean 17
            }, answers: () => TheProgram.Answer("Ladder of Powers", "No"));
            Report("mnuGraph_NormalityShapiroWilkAlpha001", (view, report) => Assert.Equal("0.946", Lines()[2].Split(' ')[2]), // Shapiro-Francia's table at n = 60
                data: Rising(60), answers: () => TheProgram.Answer("Ladder of Powers", "No"));
        }

        [Fact]
        public void SummaryReportGivesTheStatisticsOfTheSelection()
        {
            Report("mnuGraph_SummaryReport", (view, report) =>
            {
                // Events are pumped for about a second before the log is read, giving the report
                // time to be written.
                for (int i = 0; i < 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                string log = StatsLog();
                // 24 values from 10 to 44 with mean and median 27; the sample standard deviation
                // of the three offset ladders is 9.564.
                foreach (string s in new[] { "Observations = 24", "Wells = 3", "Minimum Value = 10", "Maximum Value = 44", "Mean Value = 27", "Median Value = 27", "Standard Deviation = 9.564" })
                    Assert.Contains(s, log);
            });
            Report("mnuGraph_SummaryReport", (view, report) => // a page holds 59 wells: the 60th goes on a second page
            {
                // Sixty wells W01..W60 with two values each; the loop polls for up to about five
                // seconds until W60's line appears.
                for (int i = 0; i < 100 && !StatsLog().Contains("W60 (Bg)\t"); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                Assert.Contains("W60 (Bg)\t2\t0%", StatsLog());
            }, data: Rising(2, 60));
        }

        [Fact]
        public void LevenesTestOfEqualSpreadsIsZeroAndOneIntrawellWellIsTooSmall()
        {
            Report("mnuGraph_LevenesInterwell", (view, report) =>
                Assert.Equal(new[] { "No", "0", "3.467" }, SummaryRows().Single().Skip(8).Take(3)));
            // MW-3 alone, with no background split chosen, gives fewer than two groups.
            Report("mnuGraph_LevenesIntrawell", (view, report) => Assert.Contains(TheProgram.Dialogs, d => d.Contains("Insufficient data (less than 2 groups)")),
                answers: () => TheProgram.Answer<GetUserChoice>(g => { g.lbxMain.SelectedIndex = 2; TheProgram.Press(g, "OK"); }));
        }

        [Fact]
        public void LevenesIntrawellTakesEachGroupsDeviationsFromItsOwnMean()
        {
            // MW-3 30..44: background 30..38 (mean 34, deviations 4 2 0 2 4), compliance 40 42 44 (mean 42, 2 0 2): F = (32/15) / (208/90)
            Report("mnuGraph_LevenesIntrawell", (view, report) => Assert.Equal(12 / 13.0, double.Parse(SummaryRows().Single()[9]), 3), answers: () =>
            {
                // Index 2 picks MW-3, and the fixed background is its first 5 values.
                TheProgram.Answer<GetUserChoice>(g => { g.lbxMain.SelectedIndex = 2; TheProgram.Press(g, "OK"); });
                TheProgram.Answer<IntraDates>(f => { f.rbtnFirstValsBG.Checked = true; f.tbxFixedBackgroundN.Text = "5"; TheProgram.Press(f, "OK"); });
            });
        }

        // Two wells, two dates; each sample in meq/l: Na 1, K 1, Ca 2, Mg 2 (cations 6); Cl 1, SO4 2, HCO3 1, CO3 1 (anions 5).
        static string Ions()
        {
            string t = "Well\tGradient\tDate\tConstituent\tUnits\tValue\tFlags\n";
            // Each mg/l value is the ion's equivalent weight, or twice it for Ca, Mg and SO4,
            // which yields the meq/l counts above; Carbonate is flagged J.
            var ions = new[] { ("Sodium", 23.0), ("Potassium", 39.1), ("Calcium", 40.08), ("Magnesium", 24.31), ("Chloride", 35.5), ("Sulfate", 96.0), ("Bicarbonate", 61.0), ("Carbonate", 30.0) };
            foreach (string w in new[] { "MW-1\tu", "MW-2\td" })
                foreach (string d in new[] { "01/15/2018", "07/15/2018" })
                    foreach (var ion in ions) t += $"{w}\t{d}\t{ion.Item1}\tmg/l\t{ion.Item2}\t{(ion.Item1 == "Carbonate" ? "J" : "")}\n";
            return t;
        }

        [Fact]
        public void PiperDiagramBalancesCationsAgainstAnions()
        {
            Report("mnuGraph_PiperDiagram", (view, report) =>
            {
                // Four samples (two wells, two dates) times three entries each.
                Assert.Equal(4 * 3, ((ArrayList)Program.genericObject).Count);
                // Cations 6 and anions 5 meq/l give (6-5)/(6+5) = 9.091%.
                Assert.Contains("Cation-Anion Balance = 9.091%.", StatsLog());
            }, data: Ions());
        }

        [Fact]
        public void StiffDiagramTakesEachSamplesIons()
        {
            Report("mnuGraph_StiffDiagram", (view, report) =>
            {
                var samples = ((ArrayList)Program.genericObject).Cast<Output.stiffData>().ToList();
                // Names are sorted before comparing, so the order in which samples were drawn does
                // not matter.
                Assert.Equal(new[] { "MW-1* 2018-01-15", "MW-1* 2018-07-15", "MW-2 2018-01-15", "MW-2 2018-07-15" }, samples.Select(x => x.name).OrderBy(n => n));
                foreach (var x in samples) // carbonate is drawn only when the INI turns it on
                    Assert.Equal(new[] { 23, 39.1, 40.08, 24.31, 35.5, 96, 61, 0 }, new[] { x.Na, x.K, x.Ca, x.Mg, x.Cl, x.SO4, x.HCO3, x.CO3 });
            }, data: Ions());
        }

        /// <summary>Picks <paramref name="constituent"/> in the constituent list, as a user does (once the wait cursor is gone).</summary>
        static void Pick(View view, string constituent)
        {
            // The cursor is reset first, as the summary says, before the constituent is selected.
            Cursor.Current = Cursors.Default;
            // The first item whose text starts with the constituent is chosen, so "Chloride"
            // matches an entry carrying units after the name.
            view.cmbxConstituent.SelectedItem = view.cmbxConstituent.Items.Cast<object>().First(o => o.ToString().StartsWith(constituent));
        }

        /// <summary>
        /// The report window is assumed to be an Output; another form type throws on the cast.
        /// </summary>
        static Chart ChartOf(Form f) => ((Output)f).gsnwcTimeSeries.Chart;

        static List<string> Annotations(Form f)
        {
            var l = new List<string>();
            // Annotations are read by index until GetAnnotation returns null, keeping their order.
            for (int i = 0; ChartOf(f).AnnotationList.GetAnnotation(i) != null; i++) l.Add(ChartOf(f).AnnotationList.GetAnnotation(i).Text);
            return l;
        }

        static string[] SeriesNames(Form f) => Enumerable.Range(0, ChartOf(f).SeriesDrawingList.Count).Select(i => ChartOf(f).GetSeriesDrawing(i).GetSeries().SeriesName).ToArray();

        /// <summary>
        /// The series values are read through Series' non-public instance method Values, asked for
        /// the SeriesValue component.
        /// </summary>
        static double[] Values(Form f, int series) =>
            ((double[])typeof(Series).GetMethod("Values", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(ChartOf(f).GetSeriesDrawing(series).GetSeries(), new object[] { SeriesComponent.SeriesValue }));

        /// <summary>
        /// readRows(false) rows become string arrays, so checks compare the text the table holds.
        /// </summary>
        static string[][] SummaryRows() => Program.currentSummaryTable.readRows(false).Cast<object[]>().Select(r => r.Select(x => x.ToString()).ToArray()).ToArray();

        /// <summary>
        /// Backslashes in the log path are turned into slashes before the file is read.
        /// </summary>
        static string StatsLog() => File.ReadAllText(Log.statsLogFilePath.Replace('\\', '/'));
    }
}
