using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Belrilin
{
    /// <summary>Statistics used by the reports: descriptive statistics, distributions, trend and seasonality tests.</summary>
    public static class Stats
    {
        public enum DeseasOutputType { CreateNewReturnValue, ModifyParameterAltValues }

        /// <summary>A power (Tukey ladder) or log transformation of the data.</summary>
        [Serializable]
        public class Transformation
        {
            public enum WhatTransformation { None, Ln, SquareRoot, CubeRoot, Square, Cube, X4, X5, X6 }
            static readonly double[] powers = { 1, 0, 0.5, 1.0 / 3, 2, 3, 4, 5, 6 };
            static readonly string[] abbrevs = { "none", "ln(x)", "square root(x)", "cube root(x)", "square(x)", "cube(x)", "x^4", "x^5", "x^6" };
            static readonly string[] shorts = { "un", "natural log", "square root", "cube root", "square", "cube", "fourth power", "fifth power", "sixth power" };
            public WhatTransformation currentTransform;
            public Transformation(WhatTransformation wt) { currentTransform = wt; }
            /// <summary>From any of the names (enum, short, long, abbreviated), e.g. "Natural Log", "ln(x)", "No Transformation".</summary>
            public Transformation(string name)
            {
                string n = (name ?? "").ToLower().Replace(" ", "").Replace("transformation", "");
                foreach (WhatTransformation wt in Enum.GetValues(typeof(WhatTransformation)))
                {
                    var t = new Transformation(wt);
                    if (new[] { wt.ToString(), t.shortName(), t.abbreviatedName() }.Any(s => s.ToLower().Replace(" ", "") == n)) { currentTransform = wt; return; }
                }
                currentTransform = n.Contains("ln") || n.Contains("log") ? WhatTransformation.Ln : WhatTransformation.None;
            }
            /// <summary>Exponent of the power transformation (0 means natural log).</summary>
            public double Power => powers[(int)currentTransform];
            public bool nonTransform => currentTransform == WhatTransformation.None;
            static bool odd(double p) => p >= 1 ? p % 2 == 1 : Math.Abs(1 / p % 2 - 1) < 1e-9;
            public double transform(double x)
            {
                double p = Power;
                if (p == 0) return x > 0 ? Math.Log(x) : double.NaN;
                return x < 0 && odd(p) ? -Math.Pow(-x, p) : Math.Pow(x, p);
            }
            public double untransform(double y) => untransform(y, false);
            public double untransform(double y, bool bLog)
            {
                double p = Power, x = p == 0 ? Math.Exp(y) : y < 0 && odd(p) ? -Math.Pow(-y, 1 / p) : Math.Pow(y, 1 / p);
                if (bLog && !nonTransform) Log.log("untransform " + abbreviatedName() + ": " + y + " -> " + x);
                return x;
            }
            public string shortName() => shorts[(int)currentTransform];
            public string LongName() => nonTransform ? "No Transformation" : CultureInfo.InvariantCulture.TextInfo.ToTitleCase(shortName()) + " Transformation";
            public string abbreviatedName() => abbrevs[(int)currentTransform];
        }

        #region descriptive
        public static double average(double[] d) => d.Length == 0 ? double.NaN : d.Average();
        public static double averageWithExtraLogging(double[] d)
        {
            double avg = average(d);
            Log.log("n = " + d.Length + ", sum = " + d.Sum() + ", mean = " + avg);
            return avg;
        }
        /// <summary>Sample standard deviation (n - 1); 0 for fewer than 2 values.</summary>
        public static double standardDeviation(double[] d)
        {
            if (d.Length < 2) return 0;
            double m = d.Average();
            return Math.Sqrt(d.Sum(x => (x - m) * (x - m)) / (d.Length - 1));
        }
        public static double standardDeviationWithExtraLogging(double[] d)
        {
            double sd = standardDeviation(d), m = average(d);
            Log.log("sum of squared deviations = " + d.Sum(x => (x - m) * (x - m)) + ", df = " + (d.Length - 1) + ", variance = " + sd * sd + ", std. dev. = " + sd);
            return sd;
        }
        public static double median(double[] d) => percentile(d, 50);
        public static float median(float[] d) => (float)median(d.Select(x => (double)x).ToArray());
        public static double min(double[] d) => d.Length == 0 ? double.NaN : d.Min();
        public static double max(double[] d) => d.Length == 0 ? double.NaN : d.Max();
        /// <summary>p-th percentile (0..100), interpolated between order statistics at rank (n - 1)p/100.</summary>
        public static double percentile(double[] d, int p)
        {
            if (d.Length == 0) return double.NaN;
            double[] s = d.OrderBy(x => x).ToArray();
            double r = (s.Length - 1) * Math.Max(0, Math.Min(100, p)) / 100.0;
            int i = (int)Math.Floor(r);
            return i + 1 < s.Length ? s[i] + (r - i) * (s[i + 1] - s[i]) : s[i];
        }
        public static double lowerQuartile(double[] d) => percentile(d, 25);
        public static double upperQuartile(double[] d) => percentile(d, 75);
        /// <summary>True when the values are not all equal.</summary>
        public static bool variation(double[] d) => d.Any(x => x != d[0]);
        /// <summary>Sample skewness n/((n-1)(n-2)) * sum(((x - mean)/s)^3).</summary>
        public static double skewness(double[] d)
        {
            int n = d.Length;
            double m = average(d), s = standardDeviation(d);
            if (n < 3 || s == 0) return double.NaN;
            return n / ((n - 1.0) * (n - 2)) * d.Sum(x => Math.Pow((x - m) / s, 3));
        }
        public static double square(double x) => x * x;
        /// <summary>Rounds to Program.numSigDigits significant digits (unchanged when 0).</summary>
        public static double sig(double x)
        {
            if (Program.numSigDigits == 0 || x == 0 || double.IsNaN(x) || double.IsInfinity(x)) return x;
            int dec = Program.numSigDigits - 1 - (int)Math.Floor(Math.Log10(Math.Abs(x)));
            if (dec >= 0 && dec <= 15) return Math.Round(x, dec, MidpointRounding.AwayFromZero);
            double f = Math.Pow(10, dec);
            return Math.Round(x * f, MidpointRounding.AwayFromZero) / f;
        }
        public static bool isNumber(string s) => s != null && double.TryParse(s.Trim(), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out double d) && !double.IsNaN(d) && !double.IsInfinity(d);
        public static bool isPositiveInteger(string s, bool bAllowZero) => s != null && int.TryParse(s.Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out int i) && (i > 0 || (bAllowZero && i == 0));
        #endregion

        #region distributions
        static double lnGamma(double x)
        {
            double[] c = { 76.18009172947146, -86.50532032941677, 24.01409824083091, -1.231739572450155, 0.1208650973866179e-2, -0.5395239384953e-5 };
            double y = x, tmp = x + 5.5, ser = 1.000000000190015;
            tmp -= (x + 0.5) * Math.Log(tmp);
            foreach (double ci in c) ser += ci / ++y;
            return -tmp + Math.Log(2.5066282746310005 * ser / x);
        }
        /// <summary>Regularized lower incomplete gamma P(a, x).</summary>
        internal static double gammaP(double a, double x)
        {
            if (x <= 0) return 0;
            double lf = -x + a * Math.Log(x) - lnGamma(a);
            if (x < a + 1)
            {
                double ap = a, del = 1 / a, sum = del;
                for (int n = 0; n < 1000 && Math.Abs(del) > Math.Abs(sum) * 1e-15; n++) sum += del *= x / ++ap;
                return sum * Math.Exp(lf);
            }
            double b = x + 1 - a, cc = 1e300, d = 1 / b, h = d;
            for (int i = 1; i < 1000; i++)
            {
                double an = -i * (i - a); b += 2;
                d = an * d + b; if (Math.Abs(d) < 1e-300) d = 1e-300;
                cc = b + an / cc; if (Math.Abs(cc) < 1e-300) cc = 1e-300;
                d = 1 / d; double del = d * cc; h *= del;
                if (Math.Abs(del - 1) < 1e-15) break;
            }
            return 1 - Math.Exp(lf) * h;
        }
        /// <summary>Regularized incomplete beta I_x(a, b).</summary>
        internal static double betaI(double a, double b, double x)
        {
            if (x <= 0) return 0;
            if (x >= 1) return 1;
            double bt = Math.Exp(lnGamma(a + b) - lnGamma(a) - lnGamma(b) + a * Math.Log(x) + b * Math.Log(1 - x));
            return x < (a + 1) / (a + b + 2) ? bt * betaCF(a, b, x) / a : 1 - bt * betaCF(b, a, 1 - x) / b;
        }
        static double betaCF(double a, double b, double x)
        {
            double c = 1, d = 1 - (a + b) * x / (a + 1);
            if (Math.Abs(d) < 1e-300) d = 1e-300;
            d = 1 / d; double h = d;
            for (int m = 1; m <= 1000; m++)
            {
                for (int k = 0; k < 2; k++)
                {
                    double aa = k == 0 ? m * (b - m) * x / ((a + 2 * m - 1) * (a + 2 * m)) : -(a + m) * (a + b + m) * x / ((a + 2 * m) * (a + 2 * m + 1));
                    d = 1 + aa * d; if (Math.Abs(d) < 1e-300) d = 1e-300;
                    c = 1 + aa / c; if (Math.Abs(c) < 1e-300) c = 1e-300;
                    d = 1 / d; h *= d * c;
                    if (k == 1 && Math.Abs(d * c - 1) < 1e-15) return h;
                }
            }
            return h;
        }
        internal static double normalCdf(double z) => z >= 0 ? 0.5 + 0.5 * gammaP(0.5, z * z / 2) : 0.5 - 0.5 * gammaP(0.5, z * z / 2);
        internal static double tCdf(double t, double df) { double p = 0.5 * betaI(df / 2, 0.5, df / (df + t * t)); return t >= 0 ? 1 - p : p; }
        internal static double fCdf(double f, double d1, double d2) => f <= 0 ? 0 : betaI(d1 / 2, d2 / 2, d1 * f / (d1 * f + d2));
        internal static double chiSquareCdf(double x, double df) => gammaP(df / 2, x / 2);
        /// <summary>Inverts an increasing function cdf on (lo, hi) by bisection.</summary>
        internal static double invert(Func<double, double> cdf, double p, double lo, double hi)
        {
            while (cdf(hi) < p && hi < 1e12) { lo = hi; hi *= 2; }
            for (int i = 0; i < 200 && hi - lo > 1e-12 * Math.Max(1, Math.Abs(hi)); i++) { double m = (lo + hi) / 2; if (cdf(m) < p) lo = m; else hi = m; }
            return (lo + hi) / 2;
        }
        internal static double tInv(double p, double df) => p < 0.5 ? -tInv(1 - p, df) : invert(t => tCdf(t, df), p, 0, 10);
        internal static double fInv(double p, double d1, double d2) => invert(f => fCdf(f, d1, d2), p, 0, 10);
        internal static double chiSquareInv(double p, double df) => invert(x => chiSquareCdf(x, df), p, 0, Math.Max(10, 2 * df));
        internal static double betaInv(double p, double a, double b) => invert(x => betaI(a, b, x), p, 0, 1);

        /// <summary>Standard normal quantile: the z with P(Z &lt;= z) = p (Acklam's approximation, refined by one Newton step).</summary>
        public static double getZ(double p)
        {
            if (p <= 0) return double.NegativeInfinity;
            if (p >= 1) return double.PositiveInfinity;
            double[] a = { -39.69683028665376, 220.9460984245205, -275.9285104469687, 138.3577518672690, -30.66479806614716, 2.506628277459239 };
            double[] b = { -54.47609879822406, 161.5858368580409, -155.6989798598866, 66.80131188771972, -13.28068155288572 };
            double[] c = { -0.007784894002430293, -0.3223964580411365, -2.400758277161838, -2.549732539343734, 4.374664141464968, 2.938163982698783 };
            double[] d = { 0.007784695709041462, 0.3224671290700398, 2.445134137142996, 3.754408661907416 };
            double q, r, x;
            if (p < 0.02425 || p > 0.97575)
            {
                q = Math.Sqrt(-2 * Math.Log(p < 0.5 ? p : 1 - p));
                x = (((((c[0] * q + c[1]) * q + c[2]) * q + c[3]) * q + c[4]) * q + c[5]) / ((((d[0] * q + d[1]) * q + d[2]) * q + d[3]) * q + 1);
                if (p > 0.5) x = -x;
            }
            else
            {
                q = p - 0.5; r = q * q;
                x = (((((a[0] * r + a[1]) * r + a[2]) * r + a[3]) * r + a[4]) * r + a[5]) * q / (((((b[0] * r + b[1]) * r + b[2]) * r + b[3]) * r + b[4]) * r + 1);
            }
            double e = normalCdf(x) - p;
            return x - e * Math.Sqrt(2 * Math.PI) * Math.Exp(x * x / 2);
        }
        /// <summary>Critical t for Welch's test at the given alpha (halved per tail when the Welch's two-tailed option applies); -1 when df &lt; 1.</summary>
        public static double welchs_table(int df, double alpha)
        {
            if (df < 1) return -1;
            bool two = Program.optionsInUse.we_cbx2Tail.Checked || Util.autoTwoTail();
            return Math.Round(tInv(1 - (two ? alpha / 2 : alpha), df), 3);
        }
        /// <summary>Critical F at the 5% significance level for (dfNumerator, dfDenominator); note the argument order.</summary>
        public static double getFstatistic(int dfDenominator, int dfNumerator) => dfDenominator < 1 || dfNumerator < 1 ? double.NaN : fInv(0.95, dfNumerator, dfDenominator);
        /// <summary>Upper F quantile leaving alpha/2 in the upper tail (alpha is the two-tailed level).</summary>
        public static double invfdistribution(int dfNumerator, int dfDenominator, double alpha) => fInv(1 - alpha / 2, dfNumerator, dfDenominator);
        #endregion

        #region non-parametric coverage / alpha
        /// <summary>Alpha (1 - confidence) that the max of n values (or the min-max range when bTwoLimits) covers the given fraction of the population.</summary>
        public static double alphaFromCov(int n, double coverage, bool bTwoLimits) => bTwoLimits ? n * Math.Pow(coverage, n - 1) - (n - 1) * Math.Pow(coverage, n) : Math.Pow(coverage, n);
        /// <summary>Coverage achieved by the max (or min-max range) of n values at the given alpha; inverse of alphaFromCov.</summary>
        public static double covFromAlpha(double alpha, int n, bool bTwoLimits) => bTwoLimits ? invert(c => alphaFromCov(n, c, true), alpha, 0, 1) : Math.Pow(alpha, 1.0 / n);
        /// <summary>Report alpha of the control chart's Shewhart limit: the chance that any of the compliance values exceeds mean + SCL * sd of nBackground values.</summary>
        public static double controlChartAlpha(int nBackground, int nCompliance)
        {
            var o = Program.optionsInUse;
            double scl = nBackground < Util.safeIntParse(o.cc_mtbxSCLCutoffN.Text, "SCL cutoff n", 50) ? Util.safeFloatParse(o.cc_mtbxSCL.Text, "SCL", 5f) : Util.safeFloatParse(o.cc_mtbxSCL2.Text, "SCL", 5f);
            if (nBackground < 2) return double.NaN;
            double a = 1 - tCdf(scl / Math.Sqrt(1 + 1.0 / nBackground), nBackground - 1);
            return 1 - Math.Pow(1 - a, Math.Max(1, nCompliance));
        }
        #endregion

        #region trend
        static List<DataPoint> byDate(DataStore ds) => ds.Cast<DataPoint>().OrderBy(p => p.date).ToList();
        /// <summary>Least-squares slope of value against date, in units per day.</summary>
        public static double leastSquare(DataStore ds)
        {
            if (ds.Count < 2) return 0;
            DateTime t0 = ds[0].date;
            double[] x = ds.Cast<DataPoint>().Select(p => (p.date - t0).TotalDays).ToArray(), y = ds.toDoubleArray(false);
            double mx = x.Average(), my = y.Average(), sxx = x.Sum(v => (v - mx) * (v - mx));
            return sxx == 0 ? 0 : x.Select((v, i) => (v - mx) * (y[i] - my)).Sum() / sxx;
        }
        static List<double> pairSlopes(List<DataPoint> l)
        {
            var s = new List<double>();
            for (int i = 0; i < l.Count; i++)
                for (int j = i + 1; j < l.Count; j++)
                {
                    double dt = (l[j].date - l[i].date).TotalDays;
                    if (dt != 0) s.Add((l[j].ToDouble() - l[i].ToDouble()) / dt);
                }
            return s;
        }
        /// <summary>Sen's slope: median of all pairwise slopes, in units per year; pairs on the same date are skipped.</summary>
        public static double sensSlope(DataStore ds) { var s = pairSlopes(byDate(ds)); return s.Count == 0 ? 0 : median(s.ToArray()) * 365; }
        /// <summary>Mann-Kendall S = sum over i &lt; j (date order) of sign(x_j - x_i).</summary>
        public static double mannKendallLessThan41(DataStore ds) => mkS(byDate(ds));
        static int mkS(List<DataPoint> l)
        {
            int s = 0;
            for (int i = 0; i < l.Count; i++) for (int j = i + 1; j < l.Count; j++) s += Math.Sign(l[j].ToDouble() - l[i].ToDouble());
            return s;
        }
        static double mkVar(List<DataPoint> l)
        {
            int n = l.Count;
            double v = n * (n - 1.0) * (2 * n + 5);
            foreach (var g in l.GroupBy(p => p.ToDouble())) { double t = g.Count(); v -= t * (t - 1) * (2 * t + 5); }
            return v / 18;
        }
        static double zFromS(double s, double var) => var <= 0 ? 0 : s > 0 ? (s - 1) / Math.Sqrt(var) : s < 0 ? (s + 1) / Math.Sqrt(var) : 0;
        /// <summary>Mann-Kendall Z (normal approximation with tie correction and continuity correction).</summary>
        public static double mannKendall(DataStore ds) { var l = byDate(ds); return zFromS(mkS(l), mkVar(l)); }
        /// <summary>Critical S for n values at two-tailed alpha from the exact no-ties distribution of S: the largest S with
        /// P(S' &gt;= S) &gt; alpha/2, so a statistic above it is significant.</summary>
        public static double mannKendallProbabilities(int n, float alpha, out float alphaUsed)
        {
            alphaUsed = alpha;
            int m = n * (n - 1) / 2;
            double[] f = { 1 };                       // distribution of the number of inversions
            for (int k = 2; k <= n; k++)
            {
                double[] g = new double[f.Length + k - 1];
                for (int i = 0; i < f.Length; i++) for (int j = 0; j < k; j++) g[i + j] += f[i] / k;
                f = g;
            }
            double tail = 0;                          // S = m - 2 * inversions
            for (int inv = 0; inv <= m; inv++) { if (tail + f[inv] > alpha / 2.0) return m - 2 * inv; tail += f[inv]; }
            return m;
        }
        /// <summary>True when a two-tailed Mann-Kendall test finds a trend at alpha (false for fewer than 4 values).</summary>
        public static bool trend(DataStore ds, float alpha)
        {
            int n = ds.Count;
            if (n < 4) return false;
            bool b = n < 41 ? Math.Abs(mannKendallLessThan41(ds)) > mannKendallProbabilities(n, alpha, out _) : Math.Abs(mannKendall(ds)) > getZ(1 - alpha / 2.0);
            if (b) Log.log("Trend detected at alpha = " + alpha + " (Mann-Kendall, n = " + n + ")");
            return b;
        }
        /// <summary>Rank von Neumann ratio of the values in date order (ties get mid-ranks).</summary>
        public static double rankVonNeumann(DataStore ds)
        {
            double[] x = byDate(ds).Select(p => p.ToDouble()).ToArray();
            int n = x.Length;
            double[] r = midRanks(x);
            double mr = (n + 1) / 2.0, num = 0, den = r.Sum(v => (v - mr) * (v - mr));
            for (int i = 1; i < n; i++) num += square(r[i] - r[i - 1]);
            return den == 0 ? double.NaN : num / den;
        }
        internal static double[] midRanks(double[] x)
        {
            int[] idx = Enumerable.Range(0, x.Length).OrderBy(i => x[i]).ToArray();
            double[] r = new double[x.Length];
            for (int i = 0, j; i < idx.Length; i = j)
            {
                for (j = i; j < idx.Length && x[idx[j]] == x[idx[i]]; j++) ;
                for (int k = i; k < j; k++) r[idx[k]] = (i + j + 1) / 2.0;
            }
            return r;
        }
        /// <summary>Lower critical values of the rank von Neumann ratio at alpha 0.005, 0.01, 0.025, 0.05, 0.10: for n = 4..10 the exact
        /// ones (Bartels 1982: largest sum of squared rank differences whose tail is at most alpha, over n(n*n-1)/12, rounded up so that
        /// R below the value is R at or below it; NaN where no value qualifies); beyond, Bartels' beta approximation (R/4 ~ Beta(b, b)).</summary>
        public static float[] rank_v_table(int n)
        {
            double[] al = { 0.005, 0.01, 0.025, 0.05, 0.10 };
            int[][] exact = { new[] { 0, 0, 0, 0, 3 }, new[] { 0, 0, 4, 7, 7 }, new[] { 5, 8, 11, 14, 17 }, new[] { 14, 15, 18, 24, 31 },
                new[] { 23, 26, 32, 39, 48 }, new[] { 34, 40, 49, 59, 71 }, new[] { 51, 59, 72, 85, 101 } };
            if (n < 4) return al.Select(a => float.NaN).ToArray();
            if (n <= 10) return exact[n - 4].Select(nm => nm == 0 ? float.NaN : (float)(Math.Ceiling(nm * 12000.0 / (n * (n * n - 1)) - 1e-9) / 1000)).ToArray();
            double b = 5.0 * n * (n + 1) * (n - 1) * (n - 1) / (2.0 * (n - 2) * (5.0 * n * n - 2 * n - 9)) - 0.5;
            return al.Select(a => (float)Math.Round(4 * betaInv(a, b, b), 3)).ToArray();
        }
        #endregion

        #region seasons
        static int nSeasons => Program.optionsInUse.alstSeasons == null ? 0 : Program.optionsInUse.alstSeasons.Count;
        /// <summary>Seasonal Kendall Z: Mann-Kendall S and variance summed over seasons (Gilbert 1987).</summary>
        public static double seasonalKendall(DataStore ds)
        {
            double s = 0, v = 0;
            foreach (var g in byDate(ds).GroupBy(p => p.season)) { var l = g.ToList(); s += mkS(l); v += mkVar(l); }
            return zFromS(s, v);
        }
        /// <summary>Seasonal Sen slope: median of the pairwise slopes within each season, in units per day; NaN if there are none.</summary>
        public static double seasonalSlope(DataStore ds)
        {
            var s = byDate(ds).GroupBy(p => p.season).SelectMany(g => pairSlopes(g.ToList())).ToArray();
            return s.Length == 0 ? double.NaN : median(s);
        }
        /// <summary>Copy of the data grouped by season (MPIndex = season, ampMPs then one point per season), or null if any season has fewer than minPerSeason values.</summary>
        public static DataStore getSeasonalData(DataStore ds, int minPerSeason)
        {
            if (nSeasons < 2) return null;
            DataStore rv = ds.clone();
            foreach (DataPoint dp in rv) dp.MPIndex = dp.season;
            for (int i = 0; i < nSeasons; i++) if (rv.Cast<DataPoint>().Count(p => p.MPIndex == i) < minPerSeason) return null;
            MonitoringPoint.ampMPs = new MonitoringPoint[nSeasons];
            foreach (DataPoint dp in rv) MonitoringPoint.ampMPs[dp.MPIndex] = MonitoringPoint.ampMPs[dp.MPIndex] ?? new MonitoringPoint(dp.strSeason, "D");
            return rv;
        }
        /// <summary>Kruskal-Wallis test for seasonality at the 5% level; bInsufficientData when a season has fewer than 3 values.</summary>
        public static bool seasonality(DataStore ds, out bool bInsufficientData)
        {
            MonitoringPoint[] mps = MonitoringPoint.ampMPs;
            DataStore s = getSeasonalData(ds, 3);
            bInsufficientData = s == null;
            if (s == null) { Log.log("Insufficient data to test for seasonality (3 values per season required)"); return false; }
            bool b = npanova.run(s, 0.05f) && npanova.significant();
            MonitoringPoint.ampMPs = mps;
            Log.log("Seasonality " + (b ? "" : "not ") + "detected (Kruskal-Wallis H' = " + Util.autoFormat(npanova.hPrime) + ", chi-squared = " + npanova.chi_square + ")");
            return b;
        }
        /// <summary>Deseasonalizes each MP: value - season mean + overall mean (season medians with bUseMedians).
        /// CreateNewReturnValue returns a copy holding the results as transformed values; ModifyParameterAltValues writes them
        /// to the parameter's alternate values and returns it. Null when there are no data or fewer than 2 seasons.</summary>
        public static DataStore deseasonalize(DataStore ds, DeseasOutputType output, bool bLog, bool bTellUser, bool bUseMedians)
        {
            if (ds == null || ds.Count == 0 || nSeasons < 2) { Log.log("Unable to deseasonalize: no data or fewer than 2 seasons defined"); return null; }
            DataStore rv = output == DeseasOutputType.CreateNewReturnValue ? ds.clone() : ds;
            Func<double[], double> center = bUseMedians ? (Func<double[], double>)median : average;
            foreach (var mp in rv.Cast<DataPoint>().GroupBy(p => p.MPIndex))
            {
                double grand = center(mp.Select(p => p.ToDouble()).ToArray());
                foreach (var season in mp.GroupBy(p => p.season))
                {
                    double adj = grand - center(season.Select(p => p.ToDouble()).ToArray());
                    if (bLog) Log.log("MP " + mp.Key + ", season " + season.First().strSeason + ": n = " + season.Count() + ", adjustment = " + Util.autoFormat(adj));
                    foreach (DataPoint dp in season.ToList())
                    {
                        double v = dp.ToDouble() + adj;
                        if (output == DeseasOutputType.CreateNewReturnValue) dp.fTransformedVal = v; else dp.altval = v.ToString(CultureInfo.CurrentCulture);
                    }
                }
            }
            if (output == DeseasOutputType.CreateNewReturnValue) rv.bDeseasonalized = true;
            if (bTellUser) Util.alert("Deseasonalized " + rv.Count + " values using " + nSeasons + " seasons.");
            return rv;
        }
        /// <summary>Deseasonalizes ds (replacing it by the deseasonalized copy) always, or when background seasonality is detected,
        /// or also when there are too few data to test; returns a sentence for the report. ds becomes null when deseasonalizing fails.</summary>
        public static string testAndDeseasonalize(ref DataStore ds, bool bAlways, bool bIfDetectedOrInsufficient, bool bLog)
        {
            string why = "Data were deseasonalized.";
            if (!bAlways)
            {
                bool detected = seasonality(ds.backgroundData(), out bool insuff);
                if (insuff && !bIfDetectedOrInsufficient) return "Insufficient data to test for seasonality; data were not deseasonalized.";
                if (!insuff && !detected) return "Seasonality was not detected with 95% confidence; data were not deseasonalized.";
                why = insuff ? "Insufficient data to test for seasonality; data were deseasonalized." : "Seasonality was detected with 95% confidence; data were deseasonalized.";
            }
            ds = deseasonalize(ds, DeseasOutputType.CreateNewReturnValue, bLog, false, false);
            if (ds == null) { Log.log("REPORT NOT PRODUCED: unable to deseasonalize", Log.LogPriority.d_alsoBatchLog); return ""; }
            Log.log(why);
            return why;
        }
        /// <summary>Copy whose values are the residuals from each MP's mean.</summary>
        public static DataStore residuals(DataStore ds)
        {
            DataStore rv = ds.clone();
            foreach (var mp in rv.Cast<DataPoint>().GroupBy(p => p.MPIndex))
            {
                double m = average(mp.Select(p => p.ToDouble()).ToArray());
                foreach (DataPoint dp in mp.ToList()) dp.fTransformedVal = dp.ToDouble() - m;
            }
            return rv;
        }
        #endregion

        #region non-detect adjustments
        static bool isND(DataPoint p) => p is NonDetect && !(p is Trace);
        static double ndLimit(DataPoint p) => double.IsNaN(p.fTransformedVal) ? ((NonDetect)p).MDL : p.fTransformedVal;
        static bool ndSplit(DataStore ds, out double[] det, out double dl, out int n)
        {
            det = ds.Cast<DataPoint>().Where(p => !isND(p)).Select(p => p.ToDouble()).ToArray();
            var nds = ds.Cast<DataPoint>().Where(isND).Select(ndLimit).ToArray();
            n = ds.Count;
            dl = nds.Length == 0 ? double.NaN : nds.Max();
            return nds.Length > 0 && det.Length >= 2;
        }
        /// <summary>Cohen's maximum-likelihood mean and standard deviation for data left-censored at one limit (the highest ND limit):
        /// mean = xbar - lambda (xbar - DL), sd^2 = s^2 + lambda (xbar - DL)^2, lambda solved from the likelihood equations.</summary>
        public static bool cohens(DataStore ds, out double mean, out double sd)
        {
            mean = sd = double.NaN;
            if (!ndSplit(ds, out double[] x, out double dl, out int n)) { Log.log("Cohen's adjustment requires non-detects and at least 2 detects"); return false; }
            double h = (double)(n - x.Length) / n, xm = x.Average(), s2 = x.Sum(v => (v - xm) * (v - xm)) / x.Length, g = s2 / square(xm - dl), lam = 0;
            if (xm <= dl) { Log.log("Cohen's adjustment: mean of detects is not above the detection limit"); return false; }
            // z = (DL - mu) / sigma; w = h/(1-h) phi(z)/Phi(z); gamma(z) = (1 - w(w - z)) / (w - z)^2 rises with z.
            double lo = -40, hi = 40;
            for (int i = 0; i < 200; i++)
            {
                double z = (lo + hi) / 2, w = h / (1 - h) * Math.Exp(-z * z / 2) / Math.Sqrt(2 * Math.PI) / normalCdf(z);
                if ((1 - w * (w - z)) / square(w - z) < g) lo = z; else hi = z;
                lam = w / (w - z);
            }
            mean = xm - lam * (xm - dl);
            sd = Math.Sqrt(s2 + lam * square(xm - dl));
            Log.log("Cohen's: h = " + Util.autoFormat(h) + ", gamma = " + Util.autoFormat(g) + ", lambda = " + Util.autoFormat(lam) + ", mean = " + Util.autoFormat(mean) + ", sd = " + Util.autoFormat(sd));
            return !double.IsNaN(mean) && !double.IsNaN(sd);
        }
        /// <summary>Aitchison's adjustment (non-detects as zeros): mean = (1 - d) xbar, var = (1 - d) s^2 + d (1 - d) xbar^2, d = ND fraction.</summary>
        public static bool aitchisons(DataStore ds, out double mean, out double sd)
        {
            mean = sd = double.NaN;
            if (!ndSplit(ds, out double[] x, out _, out int n)) { Log.log("Aitchison's adjustment requires non-detects and at least 2 detects"); return false; }
            double d = (double)(n - x.Length) / n, xm = x.Average(), s = standardDeviation(x);
            mean = (1 - d) * xm;
            sd = Math.Sqrt((1 - d) * s * s + d * (1 - d) * xm * xm);
            Log.log("Aitchison's: ND fraction = " + Util.autoFormat(d) + ", mean = " + Util.autoFormat(mean) + ", sd = " + Util.autoFormat(sd));
            return true;
        }
        /// <summary>Kaplan-Meier mean and standard deviation for left-censored data (non-detects censored at their limits).</summary>
        public static bool KaplanMeier(DataStore ds, ref double mean, ref double sd, string strName)
        {
            var pts = ds.Cast<DataPoint>().Select(p => new { v = isND(p) ? ndLimit(p) : p.ToDouble(), cens = isND(p) }).ToList();
            var det = pts.Where(p => !p.cens).Select(p => p.v).Distinct().OrderByDescending(v => v).ToList();
            if (det.Count < 2 || pts.All(p => !p.cens)) { Log.log("Kaplan-Meier requires non-detects and at least 2 distinct detects" + (strName != "" ? " (" + strName + ")" : "")); return false; }
            // F(t) = P(X <= t) by the product-limit estimator run from the top down.
            var F = new List<double>(); double f = 1;
            foreach (double t in det)
            {
                F.Add(f);
                int d = pts.Count(p => !p.cens && p.v == t), r = pts.Count(p => p.v <= t);
                f *= (r - d) / (double)r;
            }
            double m = 0, m2 = 0;
            for (int i = 0; i < det.Count; i++)
            {
                double pmass = i + 1 < det.Count ? F[i] - F[i + 1] : F[i];   // mass left below the lowest detect is put on it
                m += pmass * det[i]; m2 += pmass * det[i] * det[i];
            }
            mean = m; sd = Math.Sqrt(Math.Max(0, (m2 - m * m) * pts.Count / (pts.Count - 1.0)));
            Log.log("Kaplan-Meier" + (strName != "" ? " (" + strName + ")" : "") + ": mean = " + Util.autoFormat(mean) + ", sd = " + Util.autoFormat(sd));
            return true;
        }
        #endregion
    }
}
