using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Belrilin.Tests
{
    public class IntrawellTests
    {
        const string Header = "Well\tGradient\tDate\tConstituent\tUnits\tValue\tFlags\n";

        static string Rows(string constituent, Func<int, DateTime> date, params object[] v) =>
            string.Concat(v.Select((x, i) => $"MW-1\td\t{date(i):MM/dd/yyyy}\t{constituent}\tmg/l\t{x}\t\n"));

        static DateTime Quarter(int i) => new DateTime(2010, 1, 15).AddMonths(3 * i);

        /// <summary>One downgradient well, quarterly Chloride values from 01/15/2010; an Arsenic non-detect keeps the importer quiet.</summary>
        static string Quarterly(params object[] v) => Header + Rows("Chloride", Quarter, v) + "MW-1\td\t01/15/2010\tArsenic\tmg/l\t<0.005\t\n";

        /// <summary>Chloride every 73 days (a fifth of a year), so a slope of 1 per sample is 5 per year.</summary>
        static string EveryFifthOfAYear(params object[] v) => Header + Rows("Chloride", i => new DateTime(2010, 1, 1).AddDays(73 * i), v) + "MW-1\td\t01/01/2010\tArsenic\tmg/l\t<0.005\t\n";

        /// <summary>Background 10 11 12 13 9 10 (mean 10.833, sd 1.472) then compliance 11 12 10 11 12 and <paramref name="last"/>.</summary>
        static string Chloride(double last) => Quarterly(10, 11, 12, 13, 9, 10, 11, 12, 10, 11, 12, last);

        /// <summary>Chloride as above, and Sulfate with 3 non-detects in 12 (background &lt;5 6 &lt;5 7 8 6, compliance 7 &lt;5 9 8 6 7).</summary>
        static string WithSulfate(double last) => Chloride(last) + Rows("Sulfate", Quarter, "<5", 6, "<5", 7, 8, 6, 7, "<5", 9, 8, 6, 7);

        /// <summary>Runs the analysis menu item (the background cutoff left as offered) and returns the summary table row it added.</summary>
        static Dictionary<string, string> Analyse(View view, string item)
        {
            TheProgram.Item(view, item).PerformClick();
            var rows = Program.currentSummaryTable.readRows(false);
            return SummaryTable.columnNames(Program.currentSummaryTable.ReportType, true).Zip((object[])rows[rows.Count - 1], (c, v) => (c, v))
                .ToDictionary(p => p.c, p => p.v.ToString());
        }

        static string Note(string name) => ((Output)Program.oCurrentOutputWindow).gsnwcTimeSeries.Chart.AnnotationList.GetAnnotation(name).Text;

        static double Number(string s) => double.Parse(s.Replace("PL=", ""));

        [Fact]
        public void PredictionLimitOfTheFirstElevenValuesAgainstTheLast()
        {
            string report = null;
            TheProgram.Run(view =>
            {
                DataFile.Import(view, Chloride(14));
                TheProgram.Pick(view, "Chloride");
                TheProgram.Answer<IntraDates>(f => TheProgram.Press(f, "OK"));
                TheProgram.Item(view, "mnuIntra_PredictionLimit").PerformClick();
                report = ((Output)Program.oCurrentOutputWindow).Text;
            });
            Assert.Equal("Prediction Limit", report);
            // background mean 11, sd sqrt(14/10); 11 + t(0.95, 10) sqrt(1 + 1/11) sd
            Assert.Equal(11 + Stats.tInv(0.95, 10) * Math.Sqrt(1 + 1 / 11.0) * Math.Sqrt(1.4), PredictionLimit.upperLimit, 6);
            Assert.Contains(TheProgram.Dialogs, d => d.Contains("Background 11 selected") && d.Contains("Compliance 1 selected"));
        }

        [Fact]
        public void LinearRegressionTrend()
        {
            Dictionary<string, string> row = null, byVariation = null; string log = null;
            TheProgram.Run(view =>
            {
                DataFile.Import(view, EveryFifthOfAYear(1, 2.5, 1, 1.5, 5, 2.5, 3, 5.5, 5));
                TheProgram.Pick(view, "Chloride");
                row = Analyse(view, "mnuIntra_Regression");
                Program.optionsInUse.tr_cmbxNormalityTest.Text = "Coefficient of Variation";
                byVariation = Analyse(view, "mnuIntra_Regression");
                log = System.IO.File.ReadAllText(Log.statsLogFilePath.Replace('\\', '/'));
            });
            // the residuals' sd sqrt(10 / 8) over the values' mean 3
            Assert.Contains("Coefficient of Variation = " + (Math.Sqrt(1.25) / 3).ToString().Substring(0, 6), log);
            Assert.Equal(row["Statistic"], byVariation["Statistic"]);
            // 1 + x/2 + residuals 0 1 -1 -1 2 -1 -1 1 0 (x the sample number, 73 days apart): SSE 10, Sxx 60; t = 0.5 / sqrt(10 / 7 / 60)
            Assert.Equal(0.5 / 73 * 365.24, Number(row["Slope"]), 3);
            Assert.Equal(Math.Sqrt(42) / 2, Number(row["Statistic"]), 3);
            Assert.Equal(ComplianceLimits.get_t_stat(7, 0.98), Number(row["CriticalValue"]), 3);
            Assert.Equal("Yes", row["Significant"]);
        }

        [Fact]
        public void SensSlopeWithMannKendallAndItsBootstrapBand()
        {
            Dictionary<string, string> row = null;
            int series = 0;
            TheProgram.Run(view =>
            {
                DataFile.Import(view, EveryFifthOfAYear(1, 2, 4, 3, 5, 6, 8, 7, 9));
                TheProgram.Pick(view, "Chloride");
                Program.optionsInUse.tr_cbxCIAroundTrendLine.Checked = true;
                row = Analyse(view, "mnuIntra_SensSlope");
                series = ((Output)Program.oCurrentOutputWindow).gsnwcTimeSeries.Chart.SeriesDrawingList.Count;
            });
            // median of the 36 pairwise slopes is 1 a sample; 2 of 36 pairs fall: S = 32; n = 9: P(S >= 24) = 0.0063 < 0.01 <= P(S >= 22)
            Assert.Equal(5, Number(row["Slope"]), 6);
            Assert.Equal("32", row["Statistic"]);
            Assert.Equal("22", row["CriticalValue"]);
            Assert.Equal("Yes", row["Significant"]);
            Assert.Equal(4, series); // values, Sen's line, and the band's two edges
        }

        [Fact]
        public void SeasonalKendallOfThreeYearsRisingInEverySeason()
        {
            Dictionary<string, string> row = null;
            TheProgram.Run(view =>
            {
                DataFile.Import(view, Quarterly(10, 20, 15, 12, 11, 21, 16, 13, 12, 22, 17, 14));
                TheProgram.Pick(view, "Chloride");
                row = Analyse(view, "mnuIntra_SeasonalKendall");
            });
            // each of 4 seasons: S = 3, var(S) = 3 * 2 * 11 / 18; Z = (12 - 1) / sqrt(4 var); slopes 1 a year (1/366 and 2/731 a day in the leap year)
            Assert.Equal(11 / Math.Sqrt(44 / 3.0), Number(row["Z"]), 3);
            Assert.Equal((730 / 731.0 + 1) / 2, Number(row["Slope"]), 3);
            Assert.Equal("Yes", row["Significant95"]);
        }

        [Fact]
        public void ControlChartAndItsNonParametricFallbacks()
        {
            Dictionary<string, string> chart = null, predictionLimit = null, rankSum = null;
            TheProgram.Run(view =>
            {
                DataFile.Import(view, WithSulfate(18));
                TheProgram.Pick(view, "Chloride");
                chart = Analyse(view, "mnuIntra_ControlChart");
                TheProgram.Pick(view, "Sulfate");
                Program.optionsInUse.cc_mtbxNPWhenNDsGreaterThan.Text = "20";
                predictionLimit = Analyse(view, "mnuIntra_ControlChart");
                Program.optionsInUse.cc_rbtnNPRankSum.Checked = true;
                rankSum = Analyse(view, "mnuIntra_ControlChart");
            });
            // the first half is background; 18 is (18 - 10.833) / 1.472 = 4.9 sd above the mean, past the Shewhart limit of 4.5
            Assert.Equal(new[] { "10.83", "1.472", "Yes" }, new[] { chart["Mean"], chart["StdDev"], chart["Exceeds"] });
            // 25% non-detects: the highest background value 8 is the limit; the last value 7 is within it
            Assert.Equal(new[] { "PL=8", "No", "NP Intra PL (NDs)" }, new[] { predictionLimit["DecisionLimit"], predictionLimit["Exceeds"], predictionLimit["Method"] });
            Assert.Equal("Rank Sum (NDs) Intra", rankSum["Method"]);
        }

        [Fact]
        public void PoissonPredictionLimitAndTheUnifiedGuidanceRetestPlan()
        {
            Dictionary<string, string> poisson = null, retest = null;
            string note = null;
            TheProgram.Run(view =>
            {
                DataFile.Import(view, Chloride(14));
                TheProgram.Pick(view, "Chloride");
                var o = Program.optionsInUse;
                o.pl_cbxPoissonWhenNDsGreaterThan.Checked = true; o.pl_mtbxPoissonWhenNDsGreaterThan.Text = "0";
                poisson = Analyse(view, "mnuIntra_PredictionLimit");
                o.pl_cbxPoissonWhenNDsGreaterThan.Checked = false;
                Program.strStandards = "UG";
                o.pl_mtbxEvaluationsPerYear.Text = "2"; o.pl_mtbxNConstituents.Text = "1"; o.pl_mtbxNComplianceWells.Text = "1";
                o.pl_cmbxComparingWhat.SelectedIndex = 0; o.pl_rbtn1of2.Checked = true;
                retest = Analyse(view, "mnuIntra_PredictionLimit");
                note = Note("explanatory");
                Program.strStandards = "EPA";
            });
            // background: the first 11 values, total 121; one future value: c = 1/11, z = z(0.95)
            double z = Stats.getZ(0.95), c = 1 / 11.0;
            Assert.Equal(c * 121 + z * z * c / 2 + z * c * Math.Sqrt(121 * (1 + 1 / c) + z * z / 4), Number(poisson["UpperLimit"]), 2);
            double kappa = double.Parse(System.Text.RegularExpressions.Regex.Match(note, @"Kappa = ([0-9.]+)").Groups[1].Value);
            Assert.Equal(11 + kappa * Math.Sqrt(1.4), Number(retest["UpperLimit"]), 2);
            // 1 of 2 fails when both values exceed the limit, at alpha 1 - 0.9^(1/2): kappa lies between the multiplier for a known mean and sd,
            // z(1 - sqrt(alpha)), and the single comparison's t(1 - alpha, 10) sqrt(1 + 1/11)
            double alpha = 1 - Math.Sqrt(0.9);
            Assert.InRange(kappa, Stats.getZ(1 - Math.Sqrt(alpha)) + 0.05, Stats.tInv(1 - alpha, 10) * Math.Sqrt(1 + 1 / 11.0) - 0.5);
        }

        [Fact]
        public void ToleranceLimitParametricAndNonParametricOnAFixedBackgroundOfSix()
        {
            Dictionary<string, string> parametric = null, nonParametric = null;
            TheProgram.Run(view =>
            {
                DataFile.Import(view, Chloride(14));
                TheProgram.Pick(view, "Chloride");
                TheProgram.Answer<IntraDates>(f => { f.rbtnFirstValsBG.Checked = true; f.tbxFixedBackgroundN.Text = "6"; TheProgram.Press(f, "OK"); });
                parametric = Analyse(view, "mnuIntra_ToleranceLimit");
                Program.optionsInUse.tl_cbxAlwaysNP.Checked = true;
                nonParametric = Analyse(view, "mnuIntra_ToleranceLimit");
            });
            // 95% coverage at 99% confidence, n = 6: k = 5.406 (tables)
            Assert.Equal(65 / 6.0 + 5.406 * 1.4720, Number(parametric["UpperLimit"]), 2);
            Assert.Equal("6", parametric["BackgroundN"]);
            // the highest of 6 values covers 95% with probability 1 - 0.95^6
            Assert.Equal(new[] { "13", "Yes" }, new[] { nonParametric["UpperLimit"], nonParametric["Exceeds"] });
            Assert.Equal(Math.Pow(0.95, 6), Number(nonParametric["Alpha"]), 4);
        }

        [Fact]
        public void WelchsTAndItsMannWhitneyFallback()
        {
            Dictionary<string, string> welchs = null, mannWhitney = null;
            TheProgram.Run(view =>
            {
                DataFile.Import(view, WithSulfate(14));
                TheProgram.Pick(view, "Chloride");
                welchs = Analyse(view, "mnuIntra_Welchs");
                TheProgram.Pick(view, "Sulfate");
                Program.optionsInUse.we_mtbxNPWhenNDsGreaterThan.Text = "20";
                mannWhitney = Analyse(view, "mnuIntra_Welchs");
            });
            // halves: means 10.833 and 11.667, variances 2.1667 and 1.8667
            Assert.Equal((11.6667 - 10.8333) / Math.Sqrt((2.1667 + 1.8667) / 6), Number(welchs["Statistic"]), 2);
            Assert.Equal("Welch`s", welchs["Method"]);
            // ranks: non-detects tie at 2, compliance rank sum 45.5 against 39 expected; ties 3 3 3 2 in var; continuity 0.5
            Assert.Equal(6 / Math.Sqrt(3 * (13 - 78 / 132.0)), Number(mannWhitney["Statistic"]), 3);
            Assert.StartsWith("Mann-W", mannWhitney["Method"]);
        }

        [Fact]
        public void WilcoxonRankSumOfTheTwoHalves()
        {
            Dictionary<string, string> row = null;
            TheProgram.Run(view =>
            {
                DataFile.Import(view, Chloride(14));
                TheProgram.Pick(view, "Chloride");
                row = Analyse(view, "mnuIntra_RankSum");
            });
            // rank sums 33 and 45 of 12: mean ranks 5.5 and 7.5; H = 12/156 (33^2 + 45^2)/6 - 39 = 0.923, over 1 - 3 (3^3 - 3) / (12^3 - 12) for three triple ties
            Assert.Equal("2", row["Difference"]);
            Assert.Equal((12 / 156.0 * (33 * 33 + 45 * 45) / 6 - 39) / (1 - 72 / 1716.0), Number(row["Statistic"]), 3);
            Assert.Equal("No", row["Significant"]);
        }
    }
}
