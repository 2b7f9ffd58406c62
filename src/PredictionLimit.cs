using System;
using System.IO;
using System.Linq;

namespace Belrilin
{
    /// <summary>Parametric, non-parametric and Poisson prediction limits; results are left in the static fields.</summary>
    public static class PredictionLimit
    {
        public static double wellAlpha, individualAlpha, reportAlpha, eventAlpha, kappa = double.NaN, upperLimit, lowerLimit;

        static Options o => Program.optionsInUse;
        static bool twoTail => o.pl_cbx2Tail.Checked || Util.autoTwoTail();
        static double optionAlpha => o.pl_cbxUseModifiedAlpha.Checked ? Util.safeDoubleParse(o.pl_mtbxAlpha.Text, "alpha", 0.05) : 0.05;

        /// <summary>k, the number of future values compared: compliance locations (user-set wells for interwell) times observations per
        /// location. Returns k; sets the location count, the wells count and the observations per location.</summary>
        public static int getK(DataStore ds, bool bIntra, ref int nLocations, ref int nWells, ref int nPointsPerWell)
        {
            nLocations = bIntra ? 1 : Math.Max(1, ds.complianceDataSharedMemory().selectedMPIndices().Count);
            nWells = !bIntra && Stats.isPositiveInteger(o.pl_mtbxUserSetKWells.Text.Trim(), false) ? int.Parse(o.pl_mtbxUserSetKWells.Text.Trim()) : nLocations;
            nPointsPerWell = Stats.isPositiveInteger(o.pl_mtbxUserSetKObsPerWell.Text.Trim(), false) ? int.Parse(o.pl_mtbxUserSetKObsPerWell.Text.Trim()) : 1;
            int k = nWells * nPointsPerWell;
            Log.log("k = " + k + " (" + nWells + " location(s) x " + nPointsPerWell + " observation(s))");
            return k;
        }
        /// <summary>Parametric limit mean +/- t(1 - individualAlpha, df) sd sqrt(1 + 1/n), individualAlpha spreading the report alpha
        /// over the k future values (Sidak); under UG the multiplier is the UG kappa of the retest plan; a user kappa replaces the
        /// multiplier. Intrawell overrides of df and sd apply.</summary>
        public static void predictionLimit(bool bIntra, int k, int n, int nLocations, double mean, double sd)
        {
            int df = bIntra && Stats.isPositiveInteger(o.pl_mtbxOverrideDF.Text.Trim(), false) ? int.Parse(o.pl_mtbxOverrideDF.Text.Trim()) : n - 1;
            if (bIntra && o.pl_mtbxOverrideStdDev.Text != "" && Stats.isNumber(o.pl_mtbxOverrideStdDev.Text)) sd = double.Parse(o.pl_mtbxOverrideStdDev.Text);
            reportAlpha = eventAlpha = optionAlpha;
            individualAlpha = 1 - Math.Pow(1 - (twoTail ? reportAlpha / 2 : reportAlpha), 1.0 / Math.Max(1, k));
            wellAlpha = 1 - Math.Pow(1 - reportAlpha, 1.0 / Math.Max(1, nLocations));
            kappa = double.NaN;
            double mult;
            if (o.pl_mtbxOverrideKappa.Text != "" && Stats.isNumber(o.pl_mtbxOverrideKappa.Text)) mult = double.Parse(o.pl_mtbxOverrideKappa.Text);
            else if (df < 1 || n < 1) { upperLimit = lowerLimit = double.NaN; return; }
            else
            {
                mult = Program.strStandards == "UG" ? kappa = ugKappa(bIntra, df + 1) : Stats.tInv(1 - individualAlpha, df) * Math.Sqrt(1 + 1.0 / n);
            }
            upperLimit = mean + mult * sd;
            lowerLimit = mean - mult * sd;
            Log.log("Prediction limit: n = " + n + ", df = " + df + ", k = " + k + ", individual alpha = " + Util.autoFormat(individualAlpha) + ", multiplier = " + Util.autoFormat(mult) + ", limits " + lowerLimit + " to " + upperLimit);
        }
        /// <summary>Unified Guidance kappa for the retest plan: the annual site-wide false-positive rate (ini, 0.10) is spread over the
        /// evaluations per year and constituents (and, intrawell, wells); kappa makes the chance that the plan fails on background
        /// (a well fails 1-of-m when all m values or means exceed mean + kappa sd; 2-of-4 when the first and 2 of 3 retests do;
        /// interwell, any of w wells sharing the background) equal that alpha. Integrated over the sampling distribution of the
        /// background mean and sd; n is capped at 150 as in the UG tables.</summary>
        static double ugKappa(bool bIntra, int n)
        {
            string plan = o.RetestPlan.ToLower();
            int m = plan.StartsWith("1 of ") ? plan[5] - '0' : plan.StartsWith("2 of 4") ? 4 : 1, order = plan.Contains("order 3") ? 3 : plan.Contains("order 2") ? 2 : 1;
            int nE = Math.Max(1, Util.safeIntParse(o.pl_mtbxEvaluationsPerYear.Text, "evals per year", 1)), c = Math.Max(1, Util.safeIntParse(o.pl_mtbxNConstituents.Text, "n constituents", 1)), w = Math.Max(1, Util.safeIntParse(o.pl_mtbxNComplianceWells.Text, "n MPs", 1));
            if (o.pl_cbxAlphaBasedOnViews.Checked) { nE = 1; c = viewReports(bIntra); w = 1; }
            double fpr = ini.STATS__ANNUAL_FPR > 0 ? ini.STATS__ANNUAL_FPR : 0.1;
            eventAlpha = 1 - Math.Pow(1 - fpr, 1.0 / nE);
            individualAlpha = 1 - Math.Pow(1 - eventAlpha, 1.0 / (c * (bIntra ? w : 1)));
            n = Math.Min(n, 150);
            int ns = 400, nz = 321, v = n - 1;
            double[] sv = new double[ns], sw = new double[ns], zv = new double[nz], zw = new double[nz];
            double hs = (1 + 12 / Math.Sqrt(2.0 * v)) / (ns - 1), hz = 16.0 / (nz - 1), tot = 0;
            for (int i = 1; i < ns; i++) { sv[i] = i * hs; sw[i] = (i == ns - 1 ? 1 : i % 2 == 1 ? 4 : 2) * Math.Exp((v - 1) * Math.Log(sv[i]) - v * sv[i] * sv[i] / 2); tot += sw[i]; }
            for (int i = 1; i < ns; i++) sw[i] /= tot;
            for (int i = 0; i < nz; i++) { zv[i] = -8 + i * hz; zw[i] = (i == 0 || i == nz - 1 ? 1 : i % 2 == 1 ? 4 : 2) * hz / 3 * Math.Exp(-zv[i] * zv[i] / 2) / Math.Sqrt(2 * Math.PI); }
            Func<double, double> fail = k =>
            {
                double sum = 0;
                for (int i = 1; i < ns; i++)
                    for (int j = 0; j < nz; j++)
                    {
                        double x = (zv[j] / Math.Sqrt(n) + k * sv[i]) * Math.Sqrt(order), p = 0.5 * erfc(x / Math.Sqrt(2)), f = m == 4 && plan.StartsWith("2") ? p * p * p * (3 - 2 * p) : Math.Pow(p, m);
                        sum += sw[i] * zw[j] * (bIntra ? f : 1 - Math.Pow(1 - f, w));
                    }
                return sum;
            };
            double lo = 0, hi = 20;
            for (int it = 0; it < 50; it++) { double mid = (lo + hi) / 2; if (fail(mid) > individualAlpha) lo = mid; else hi = mid; }
            return (lo + hi) / 2;
        }
        /// <summary>Alpha Based On Views: the reports that the Views listed in Options select, entered as the Advanced text of View
        /// Resulting Alpha Levels enters them (1 evaluation a year, 1 well, the reports as constituents; intrawell the same alpha as
        /// the reports as wells). A View's .vi5 holds for each constituent a 1 when it is selected, then a 1 or 0 for each of its
        /// wells (.vi9): interwell a report per selected constituent, intrawell one per selected constituent and well.</summary>
        static int viewReports(bool bIntra)
        {
            int n = 0;
            foreach (string view in o.pl_lstbxViews.Items)
            {
                string path = System.Windows.Forms.Application.StartupPath + @"\util\" + Program.currentDataFile + @"\" + view;
                string s = File.ReadAllText(path + ".vi5");
                int w = File.ReadAllLines(path + ".vi9").Length;
                for (int i = 0; i + w < s.Length; i += w + 1)
                    if (s[i] == '1') n += bIntra ? s.Substring(i + 1, w).Count(ch => ch == '1') : 1;
            }
            return Math.Max(1, n);
        }
        static double erfc(double x)
        {
            double z = Math.Abs(x), t = 1 / (1 + 0.5 * z);
            double r = t * Math.Exp(-z * z - 1.26551223 + t * (1.00002368 + t * (0.37409196 + t * (0.09678418 + t * (-0.18628806 + t * (0.27886807 + t * (-1.13520398 + t * (1.48851587 + t * (-0.82215223 + t * 0.17087277)))))))));
            return x >= 0 ? r : 2 - r;
        }
        /// <summary>Non-parametric limits: the highest and lowest background values.</summary>
        public static void predictionLimitNP(DataStore background)
        {
            double[] v = background.toDoubleArray(false);
            upperLimit = Stats.max(v);
            lowerLimit = Stats.min(v);
        }
        /// <summary>Alphas of the non-parametric limit (max of n background values): a future value exceeds it with probability 1/(n+1),
        /// any of m future values with m/(n+m); doubled when two-tailed.</summary>
        public static void setNPAlphaLevels(int n, int k, int nComparisons, bool bIntra)
        {
            double f = twoTail ? 2 : 1;
            individualAlpha = f / (n + 1.0);
            wellAlpha = Math.Min(1, f * k / (n + (double)k));
            reportAlpha = eventAlpha = Math.Min(1, f * Math.Max(1, nComparisons) / (n + (double)Math.Max(1, nComparisons)));
            kappa = double.NaN;
            Log.log("NP prediction limit: n = " + n + ", k = " + k + ", comparisons = " + nComparisons + ", individual alpha = " + Util.autoFormat(individualAlpha) + ", report alpha = " + Util.autoFormat(reportAlpha));
        }
        /// <summary>Poisson prediction limit (Gibbons) for the sum of k future values from the background total T of n values:
        /// cT + z^2 c/2 + z c sqrt(T (1 + 1/c) + z^2/4), c = k/n.</summary>
        public static double poissonLimit(DataStore ds, bool bIntra, int k)
        {
            double[] b = ds.backgroundData().toDoubleArray(false);
            if (b.Length == 0) return double.NaN;
            wellAlpha = optionAlpha;
            double T = b.Sum(), c = (double)k / b.Length, z = Stats.getZ(1 - (twoTail ? wellAlpha / 2 : wellAlpha));
            double lim = c * T + z * z * c / 2 + z * c * Math.Sqrt(T * (1 + 1 / c) + z * z / 4);
            Log.log("Poisson limit: background n = " + b.Length + ", sum = " + T + ", k = " + k + ", z = " + Util.autoFormat(z) + ", limit = " + lim);
            return lim;
        }
        /// <summary>Sum of the k most recent values of one location; strValues lists them.</summary>
        public static double poissonComplianceSum(DataStore ds, int k, ref string strValues)
        {
            var v = ds.Cast<DataPoint>().OrderByDescending(p => p.date).Take(k).Select(p => p.ToDouble()).ToList();
            strValues = string.Join(" + ", v.Select(Util.autoFormat));
            return v.Sum();
        }
        /// <summary>Cumulative Student's t distribution P(T &lt;= t).</summary>
        public static double stT_Distribution(double t, double df) => Stats.tCdf(t, df);
    }
}
