using System;
using System.Linq;

namespace Belrilin
{
    /// <summary>Confidence and tolerance intervals compared with compliance limits; results are left in upperLimit, lowerLimit and wellAlpha.</summary>
    public static class ComplianceLimits
    {
        public static double upperLimit, lowerLimit, wellAlpha;

        static bool twoTail => Program.optionsInUse.conf_cbx2Tail.Checked || Util.autoTwoTail();
        static double confAlpha => Program.optionsInUse.conf_cbxUseModifiedAlpha.Checked ? Util.safeDoubleParse(Program.optionsInUse.conf_mtbxAlpha.Text, "alpha", 0.01) : 0.01;

        /// <summary>Confidence interval around the mean: mean -/+ t(1 - alpha, n - 1) sd / sqrt(n) (alpha halved when two-tailed).</summary>
        public static void confidence_intrvl(int n, double mean, double sd)
        {
            wellAlpha = confAlpha;
            double t = get_t_stat(n - 1, 1 - (twoTail ? wellAlpha / 2 : wellAlpha));
            upperLimit = mean + t * sd / Math.Sqrt(n);
            lowerLimit = mean - t * sd / Math.Sqrt(n);
            Log.log("Confidence interval: n = " + n + ", t = " + Util.autoFormat(t) + ", alpha = " + wellAlpha + ", limits " + lowerLimit + " to " + upperLimit);
        }
        /// <summary>Non-parametric confidence interval around the median from order statistics: the widest ranks whose binomial(n, 1/2)
        /// tail stays within alpha per tail; the achieved alpha is left in wellAlpha.</summary>
        public static void np_confidence_intrvl(double[] values)
        {
            double[] s = values.OrderBy(x => x).ToArray();
            int n = s.Length, L = 1;
            if (n == 0) { upperLimit = lowerLimit = wellAlpha = double.NaN; return; }
            double target = twoTail ? confAlpha / 2 : confAlpha, tail = Math.Pow(0.5, n), c = tail;   // tail = P(B < L)
            while (L < (n + 1) / 2 && tail + (c = c * (n - L + 1) / L) <= target) { tail += c; L++; }
            lowerLimit = s[L - 1];
            upperLimit = s[n - L];
            wellAlpha = twoTail ? 2 * tail : tail;
            Log.log("Non-parametric confidence interval: ranks " + L + " and " + (n + 1 - L) + " of " + n + ", achieved alpha = " + Util.autoFormat(wellAlpha));
        }
        /// <summary>Upper tolerance limit with 95% coverage and 95% confidence: mean + K sd.</summary>
        public static void tolerance_intrvl(int n, double mean, double sd)
        {
            double k = get_tolerance_factor(n, 1);
            wellAlpha = 0.05;
            upperLimit = mean + k * sd;
            lowerLimit = mean - k * sd;
            Log.log("Tolerance interval: n = " + n + ", K = " + Util.autoFormat(k) + ", upper limit = " + upperLimit);
        }
        /// <summary>Tolerance factor K for 95% coverage. alphaCode: 1 one-sided 95% confidence, 7 one-sided 99%, 5 two-sided 95%, 2 two-sided 99%.
        /// One-sided K is exact (non-central t); two-sided K is Howe's approximation. -1 when n &lt; 2.</summary>
        public static double get_tolerance_factor(int n, int alphaCode)
        {
            if (n < 2) return -1;
            double conf = alphaCode == 7 || alphaCode == 2 ? 0.99 : 0.95, df = n - 1;
            if (alphaCode == 5 || alphaCode == 2)
                return Math.Sqrt(df * (1 + 1.0 / n) * Stats.square(Stats.getZ(0.975)) / Stats.chiSquareInv(1 - conf, df));
            double delta = Stats.getZ(0.95) * Math.Sqrt(n);
            return Stats.invert(t => nctCdf(t, df, delta), conf, 0, 10) / Math.Sqrt(n);
        }
        /// <summary>Non-central t CDF: integral over the chi variable s of Phi(t s / sqrt(df) - delta).</summary>
        static double nctCdf(double t, double df, double delta)
        {
            int m = 2000;
            double hi = Math.Sqrt(df) + 12, h = hi / m, sum = 0, lc = (df / 2 - 1) * Math.Log(2) + lnG(df / 2);
            for (int i = 0; i <= m; i++)
            {
                double s = i * h, f = s == 0 ? (df == 1 ? Math.Exp(-lc) : 0) : Math.Exp((df - 1) * Math.Log(s) - s * s / 2 - lc);
                sum += (i == 0 || i == m ? 1 : i % 2 == 1 ? 4 : 2) * f * Stats.normalCdf(t * s / Math.Sqrt(df) - delta);
            }
            return sum * h / 3;
        }
        static double lnG(double x) => x == 0.5 ? 0.5 * Math.Log(Math.PI) : x == 1 ? 0 : Math.Log(x - 1) + lnG(x - 1);
        /// <summary>Student's t with the given cumulative probability p (one-sided), shared with panova.</summary>
        public static double get_t_stat(double df, double p) => panova.get_t_stat(df, p);
    }
}
