using System;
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
        /// over the k future values (Sidak); a user kappa replaces the multiplier. Intrawell overrides of df and sd apply.</summary>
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
                mult = Stats.tInv(1 - individualAlpha, df) * Math.Sqrt(1 + 1.0 / n);
                if (Program.strStandards == "UG") kappa = mult;
            }
            upperLimit = mean + mult * sd;
            lowerLimit = mean - mult * sd;
            Log.log("Prediction limit: n = " + n + ", df = " + df + ", k = " + k + ", individual alpha = " + Util.autoFormat(individualAlpha) + ", multiplier = " + Util.autoFormat(mult) + ", limits " + lowerLimit + " to " + upperLimit);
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
