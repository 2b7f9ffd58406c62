/*
 * Checks the statistics routines against hand-worked results and table values: trend tests on a
 * small yearly series, distribution quantiles, tolerance factors, non-parametric coverage, and the
 * Unified Guidance prediction-limit multiplier. Most tests call Stats and ComplianceLimits
 * directly. The last runs inside the program because predictionLimit reads its settings from
 * Program.optionsInUse.
 */
using System;
using Xunit;

namespace Belrilin.Tests
{
    public class StatisticsTests
    {
        /// <summary>
        /// Builds a DataStore with one point every 365 days, so one step is one "year" for the
        /// trend checks.
        /// </summary>
        static DataStore Yearly(params double[] values)
        {
            var ds = new DataStore();
            for (int i = 0; i < values.Length; i++) ds.Add(new DataPoint { date = new DateTime(2010, 1, 1).AddDays(365 * i), observed = values[i] });
            return ds;
        }

        [Fact]
        public void TrendStatisticsOfFiveYearlyValues()
        {
            DataStore ds = Yearly(1, 3, 2, 5, 4);
            // pairwise slopes per year: -1 -1 1/3 1/2 3/4 1 1 4/3 2 3, median (3/4 + 1)/2; 8 rising pairs, 2 falling
            Assert.Equal(0.875, Stats.sensSlope(ds), 9);
            // S is 8 rising pairs minus 2 falling pairs, which gives 6.
            Assert.Equal(6, Stats.mannKendallLessThan41(ds));
            // With x = 0..4 and y = 1, 3, 2, 5, 4, Σ x'y' = 8 and Σ x'² = 10, so the slope is 0.8
            // a step, expressed per day.
            Assert.Equal(0.8 / 365, Stats.leastSquare(ds), 12);
            // n = 5: P(S >= 10) = 1/120, P(S >= 8) = 5/120 > 0.025, so S must exceed 8 at two-tailed alpha 0.05
            Assert.Equal(8, Stats.mannKendallProbabilities(5, 0.05f, out _));
            // S = 6 does not exceed the critical 8, so there is no trend; 1..5 has S = 10, which
            // does.
            Assert.False(Stats.trend(ds, 0.05f));
            Assert.True(Stats.trend(Yearly(1, 2, 3, 4, 5), 0.05f));
        }

        [Fact]
        public void DistributionQuantilesMatchTheTables()
        {
            Assert.Equal(1.959964, Stats.getZ(0.975), 5);
            Assert.Equal(2.228139, Stats.tInv(0.975, 10), 5);
            Assert.Equal(3.325835, Stats.getFstatistic(10, 5), 4);
            Assert.Equal(3.940299, Stats.chiSquareInv(0.05, 10), 4);
        }

        [Fact]
        public void ToleranceFactorsAndNonParametricCoverage()
        {
            Assert.Equal(2.911, ComplianceLimits.get_tolerance_factor(10, 1), 3);
            // A sample of one gives no tolerance factor, and the function returns -1.
            Assert.Equal(-1, ComplianceLimits.get_tolerance_factor(1, 1));
            // the largest of 59 values covers 95% of the population with 95% confidence
            Assert.Equal(Math.Pow(0.95, 59), Stats.alphaFromCov(59, 0.95, false), 12);
            // 0.95^59 ≈ 0.0485 is under 0.05 while 0.95^58 ≈ 0.051 is not, so 59 is the smallest
            // such sample.
            Assert.True(Stats.covFromAlpha(0.05, 59, false) > 0.95 && Stats.covFromAlpha(0.05, 58, false) < 0.95);
        }

        [Fact]
        public void UnifiedGuidanceKappaOfSingleComparisonsIsTheStudentTMultiplier()
        {
            double one = 0, means = 0, retest = 0;
            TheProgram.Run(view =>
            {
                var o = Program.optionsInUse;
                // strStandards is shared static state, and it is set back to "EPA" at the end of
                // the callback.
                Program.strStandards = "UG";
                o.pl_mtbxEvaluationsPerYear.Text = "2"; o.pl_mtbxNConstituents.Text = "1"; o.pl_mtbxNComplianceWells.Text = "1";
                o.pl_mtbxOverrideKappa.Text = ""; o.pl_mtbxOverrideDF.Text = ""; o.pl_mtbxOverrideStdDev.Text = "";
                o.pl_rbtn1of1.Checked = true; o.pl_cmbxComparingWhat.SelectedIndex = 0;
                PredictionLimit.predictionLimit(true, 1, 10, 1, 0, 1); one = PredictionLimit.kappa;
                o.pl_cmbxComparingWhat.SelectedIndex = 1;
                PredictionLimit.predictionLimit(true, 1, 10, 1, 0, 1); means = PredictionLimit.kappa;
                o.pl_cmbxComparingWhat.SelectedIndex = 0; o.pl_rbtn1of2.Checked = true;
                PredictionLimit.predictionLimit(true, 1, 10, 1, 0, 1); retest = PredictionLimit.kappa;
                Program.strStandards = "EPA";
            });
            // 2 evaluations a year at a 10% annual rate: alpha 1 - 0.9^(1/2) per evaluation
            double t = Stats.tInv(Math.Sqrt(0.9), 9);
            // With 10 values and df 9, a single future value needs t·√(1 + 1/n).
            Assert.Equal(t * Math.Sqrt(1 + 1 / 10.0), one, 2);
            // A mean of 2 future values has the smaller variance term 1/2 in place of 1.
            Assert.Equal(t * Math.Sqrt(1 / 2.0 + 1 / 10.0), means, 2);
            // A 1-of-2 retest plan gives a smaller kappa than a single comparison.
            Assert.True(retest < one);
        }
    }
}
