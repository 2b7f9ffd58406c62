/*
 * Normality tests for samples held in a DataStore, each turning a sample into one statistic that
 * can be set against a critical value from a table chosen by sample size and alpha. shapiroWilk,
 * shapiroF, multipleWellShapiro and chiSquared compute the statistics; shapiroWTable,
 * shapiroFTable and chiSquareTable supply the matching critical values. All state is static and
 * shared: setNormalityTest records the chosen test, and normal() compares fCalculatedResult with
 * fTabulatedResult using the rule for actualNormalityTest, so those three fields must be filled
 * before normal() is called. The statistic methods sort the DataStore they receive rather than a
 * copy. On unusable input they return -1, or NaN for the multiple-group test, instead of throwing.
 */
using System;
using System.Collections;

namespace Belrilin
{
    /// <summary>
    /// Every member is static, so the whole process shares one chosen test, one alpha and one
    /// calculated/tabulated result pair.
    /// </summary>
    public class Normality
    {
               
        /// <summary>
        /// Member order matters: normal() uses "&lt;= ShapiroFrancia" to treat ShapiroWilk and
        /// ShapiroFrancia as one case, so inserting a member before ShapiroFrancia would change
        /// that branch.
        /// </summary>
        public enum NormalityTest { ShapiroWilk, ShapiroFrancia, MultipleGroupShapiroWilk, ChiSquared, CoefficientOfVariation }
        /// <summary>
        /// Written by setNormalityTest; normal() does not read this field and branches only on
        /// actualNormalityTest.
        /// </summary>
        public static NormalityTest desiredNormalityTest;
        /// <summary>
        /// The test whose rule normal() applies when it compares the two result fields.
        /// </summary>
        public static NormalityTest actualNormalityTest;
        /// <summary>
        /// Statistic that normal() compares against fTabulatedResult, or against 1 for the
        /// coefficient-of-variation case.
        /// </summary>
        public static double fCalculatedResult;
        /// <summary>
        /// Critical value that normal() compares with fCalculatedResult; the
        /// coefficient-of-variation case ignores it.
        /// </summary>
        public static double fTabulatedResult;
        public static bool bEqVarFailed;
        /// <summary>
        /// Stays 0 until set; the Alpha getter maps 0 or any negative value to 0.05.
        /// </summary>
        private static float alpha;
        public static float Alpha
        {
            // A zero or negative backing value, including the unset default, reads as 0.05, so
            // callers always receive a positive level.
            get { return ((alpha <= 0) ? 0.05f : alpha); }
            set { alpha = value; }
        }
        /// <summary>
        /// Picks the test by substring matching on the combo box text. A null argument throws,
        /// because Contains is called on it. No text ever selects ShapiroFrancia here.
        /// </summary>
        public static void setNormalityTest(string TextOfComboBox)
        {
            if (TextOfComboBox.Contains("Shapiro"))
            {
                // " Group" always selects the multiple-group test. " Grp." selects it only when
                // Program.header, lowercased, does not contain "intra"; otherwise the single-group
                // Shapiro-Wilk is used.
                if ((TextOfComboBox.Contains(" Grp.") && !Program.header.ToLower().Contains("intra")) || TextOfComboBox.Contains(" Group"))
                    desiredNormalityTest = NormalityTest.MultipleGroupShapiroWilk;
                else
                    desiredNormalityTest = NormalityTest.ShapiroWilk;
            }
            else if (TextOfComboBox.Contains("Chi-Square"))
                desiredNormalityTest = NormalityTest.ChiSquared;
            else
                desiredNormalityTest = NormalityTest.CoefficientOfVariation;
        }

        /// <summary>
        /// Returns true when the last stored result counts as normal under the rule for
        /// actualNormalityTest, and logs both numbers. The comparison direction depends on the
        /// test: Shapiro-Wilk and Shapiro-Francia need calc strictly greater than tab, the
        /// multiple-group test allows equality, and chi-squared needs calc at or below tab. Any
        /// comparison with NaN is false, so a NaN placed in fCalculatedResult gives false in the
        /// chi-squared and Shapiro branches.
        /// </summary>
        public static bool normal()
        {
            if (actualNormalityTest == NormalityTest.CoefficientOfVariation)
            {
                Log.log("Normal if calc. < 1.  Calc. = " + fCalculatedResult.ToString());
                return fCalculatedResult < 1;
            }
            else if (actualNormalityTest == NormalityTest.ChiSquared)
            {
                Log.log("Normal if calc. <= tab.  Calc. = " + fCalculatedResult.ToString() + ", tab. = " + fTabulatedResult.ToString());
                return fCalculatedResult <= fTabulatedResult;
            }
            else if (actualNormalityTest == NormalityTest.MultipleGroupShapiroWilk)
            {
                Log.log("Normal if calc. >= tab.  Calc. = " + fCalculatedResult.ToString() + ", tab. = " + fTabulatedResult.ToString());
                return fCalculatedResult >= fTabulatedResult;
            }
            else if (actualNormalityTest <= NormalityTest.ShapiroFrancia)
            {
                Log.log("Normal if calc. > tab.  Calc. = " + fCalculatedResult.ToString() + ", tab. = " + fTabulatedResult.ToString());
                return fCalculatedResult > fTabulatedResult;
            }
            else
            {
                // Every named enum member is handled above, so this branch runs only for a value
                // cast from outside the five members.
                Log.log("error in normal()");
                return false;
            }
        }

        /// <summary>
        /// Shapiro-Francia Normality test
        /// </summary>
        /// <param name="data">may not include NaN values</param>
        /// <returns></returns>
        public static double shapiroF(DataStore data) 
        {
            // A null or empty store returns -1, the same sentinel used below for a zero standard
            // deviation.
            if (data == null || data.Count == 0)
                return -1.0;
            int n = data.Count;
            double b = 0;
            double st = 0;
            double s;
            // One expected score per position, negative in the lower half and positive in the
            // upper half, matched by index to the ascending values sorted just below.
            double[] f = get_shapiro_f_coef(n);

            // The sort is applied to the caller's store, not to a copy, so the caller sees the new
            // order afterwards.
            data.sort(DataPointComparer.SortOrder.FinalValue);
            double[] dbarray = data.toDoubleArray(false);
            s = Stats.standardDeviation(dbarray);
            // With zero spread the denominator below would be zero, so the method returns -1
            // instead of dividing.
            if (Util.approximatelyEqual(s, 0.0))
            {
                Log.log("Standard deviation = 0, cannot perform normality test.", Log.LogPriority.d_alsoBatchLog);
                return -1.0;
            }
            // b accumulates the score-weighted sum of the sorted values, and st accumulates the
            // sum of the squared scores.
            for (long i=0; i<n; i++)
            {
                b +=  f[i] * dbarray[i];
                st += f[i] * f[i];
            }
            
            // W' = b² / ((n - 1)·s²·st). Because the scores are symmetric, b is insensitive to a
            // shift of all values, and dividing by s² makes the result insensitive to scale.
            return b * b / ((n - 1) * s * s * st);
        }

        /// <summary>
        /// Returns an array of Shapiro-Francia coefficient E
        /// </summary>
        /// <param name="num_values"></param>
        /// <returns></returns>
        private static double[] get_shapiro_f_coef(long num_values)
        {
            // Entry j is the table value at percentile 50 + j, for j = 0 to 50, and it rises from
            // 0. Percentiles between whole numbers are linearly interpolated, and percentiles
            // below 50 reuse the same entries mirrored with a minus sign.
            double[] f = new double[] {0.00,0.0251,0.0502,0.0753,0.1004,0.1257,0.1510,0.1764,0.2019,0.2275,0.2533,0.2793,0.3055,0.3319,0.3585,0.3853,0.4125,0.4399,0.4677,0.4959,0.5244,0.5534,0.5828,0.6128,
                                 0.6433,0.6745,0.7063,0.7388,0.7722,0.8064,0.8416,0.8779,0.9154,0.9542,0.9945,1.0364,1.0803,1.1264,1.1750,1.2265,1.2816,1.3408,1.4051,1.4758,1.5548,1.6449,1.7507,1.8808,2.0537,2.3263,3.0902};
            long i, j;
            double perc;
            double sign;
            double[] answer = new double[num_values];

            for (i = 0; i < num_values; i++)
            {
                // Plotting position of rank i + 1 among n values. It is always strictly between 0
                // and 100, so the search below always finds a segment.
                perc = (double)(i + 1) / (num_values + 1) * 100.0;
                // Percentiles below 50 are reflected to 100 - perc, and the sign is negated, so
                // the lower half gets the upper half's magnitudes reversed.
                if (perc >= 50.0)
                    sign = 1.0f;
                else
                {
                    sign = -1.0f;
                    perc = 100.0 - perc;
                }

                // Finds the whole-percent segment [j - 1, j) that contains perc - 50; perc - 50 is
                // always below 50, so j never passes 50.
                for (j = 1; j <= 50; j++)
                {
                    if ((perc - 50 >= j - 1.0) && (perc - 50 < j))
                    {
                        // Linear interpolation between f[j-1] and f[j]. Example for n = 3: ranks
                        // give perc values of 25, 50 and 75. The value 25 mirrors to 75, lands
                        // exactly on f[25] = 0.6745 and becomes -0.6745; 50 gives f[0] = 0; 75
                        // gives 0.6745.
                        answer[i] = (f[j] - f[j - 1]) * (perc - 50.0 - (j - 1.0)) + f[j - 1];
                        answer[i] *= sign;
                        break;
                    }
                }
            }
            return answer;
        }

        /// <summary>
        /// Multiple Group Shapiro-Wilk Normality test as performed by Well-Assay
        /// when multiple assay groups are selected.
        /// </summary>
        /// <param name="ds">Datastore with background or gating non-plate data groups selected, grouped for the 'normality test grouping'
        /// as for single-assay Shapiro-Wilk (most used grouping of data)</param>
        /// <returns>u - mean / stddev: > critical value</returns>
        public static double multipleWellShapiro(DataStore ds)
        {
            // Rows cover group sizes 7 to 50 (row n - 7). Columns 1 to 3 are the two coefficients
            // and the offset in U = col1 + col2·ln((W - col3) / (1 - W)).
            double[,] bag = new double[,] { 
                {7, -2.356, 1.245, .4533},
                {8, -2.696, 1.333, 0.4186},
                {9, -2.968, 1.4, 0.39},
                {10, -3.262, 1.471, 0.366},
                {11, -3.485, 1.515, 0.3451},
                {12, -3.731, 1.571, 0.327},
                {13, -3.936, 1.613, 0.3111},
                {14, -4.155, 1.655, 0.2969},
                {15, -4.373, 1.695, 0.2842},
                {16, -4.567, 1.724, 0.2727},
                {17, -4.713, 1.739, 0.2622},
                {18, -4.885, 1.77, 0.2528},
                {19, -5.018, 1.786, 0.244},
                {20, -5.153, 1.802, 0.2359},
                {21, -5.291, 1.818, 0.2264},
                {22, -5.413, 1.835, 0.2207},
                {23, -5.508, 1.848, 0.2157},
                {24, -5.605, 1.862, 0.2106},
                {25, -5.704, 1.876, 0.2063},
                {26, -5.803, 1.89, 0.202},
                {27, -5.905, 1.905, 0.198},
                {28, -5.988, 1.919, 0.1943},
                {29, -6.074, 1.934, 0.1907},
                {30, -6.15, 1.949, 0.1872},
                {31, -6.248, 1.965, 0.1840},
                {32, -6.324, 1.976, 0.1811},
                {33, -6.402, 1.988, 0.1781},
                {34, -6.480, 2.000, 0.1755},
                {35, -6.559, 2.012, 0.1727},
                {36, -6.640, 2.024, 0.1702},
                {37, -6.721, 2.037, 0.1677},
                {38, -6.803, 2.049, 0.1656},
                {39, -6.887, 2.062, 0.1633},
                {40, -6.961, 2.075, 0.1612},
                {41, -7.035, 2.088, 0.1591},
                {42, -7.111, 2.101, 0.1572},
                {43, -7.188, 2.114, 0.1552},
                {44, -7.266, 2.128, 0.1534},
                {45, -7.345, 2.141, 0.1516},
                {46, -7.414, 2.155, 0.1499},
                {47, -7.484, 2.169, 0.1482},
                {48, -7.555, 2.183, 0.1466},
                {49, -7.615, 2.198, 0.1451},
                {50, -7.677, 2.212, 0.1436}
                };

            // Row 0 holds, in columns 1 to 4, the offset used for group sizes 3 to 6 (column n -
            // 2). Rows 1 onward pair an ascending u grid in column 0 with a U value for each of
            // those sizes. NaN marks cells outside the table, and the lookup below rejects them.
            double[,] msw = new double[,] { 
                {double.NaN, .75, .6297, .5521, .4963},
                {-7, -3.291, double.NaN, double.NaN, double.NaN}, 
                {-5.4, -2.810, double.NaN, double.NaN, double.NaN},
                {-5.0, -2.678, double.NaN, double.NaN, double.NaN},
                {-4.6, -2.543, double.NaN, double.NaN, double.NaN},   
                {-4.2, -2.400, double.NaN, double.NaN, double.NaN},
                {-3.8, -2.254, -3.497, double.NaN, double.NaN},  
                {-3.4, -2.099, -3.270, double.NaN, double.NaN},  
                {-3.0, -1.937, -3.043, -4.013, double.NaN},
                {-2.6, -1.767, -2.839, -3.698, double.NaN},
                {-2.2, -1.589, -2.642, -3.383, double.NaN},
                {-1.8, -1.404, -2.441, -3.113, double.NaN},
                {-1.4, -1.210, -2.222, -2.874, double.NaN},
                {-1.0, -1.010, -1.964, -2.558, -3.719},
                {-0.6, -0.805, -1.664, -2.181, -2.878},
                {-0.2, -0.599, -1.309, -1.815, -2.273},
                {0.0, -0.496, -1.122, -1.635, -2.068},
                {0.2, -0.395, -0.944, -1.418, -1.858},
                {0.4, -0.294, -0.766, -1.200, -1.614},
                {0.6, -0.195, -0.573, -0.970, -1.383},
                {1.0, -0.003, -0.192, -0.513, -0.842},
                {1.4, 0.181, 0.148, -0.057, -0.349},
                {1.6, 0.268, 0.298, 0.174, -0.075},
                {1.8, 0.354, 0.451, 0.374, 0.182},
                {2.2, 0.516, 0.739, 0.745, 0.653},
                {2.6, 0.669, 0.998, 1.087, 1.045},
                {3.0, 0.812, 1.202, 1.403, 1.440},
                {3.4, 0.947, 1.426, 1.673, 1.838},
                {3.8, 1.074, 1.66, 1.907, 2.170},
                {4.2, 1.195, 1.847, 2.136, 2.512},
                {4.6, 1.309, 2.028, 2.455, 2.748},
                {5.0, 1.418, 2.193, 2.850, 3.090},
                {5.4, 1.522, 2.341, 3.245, 3.540},
                {5.8, 1.621, 2.483, 3.640, double.NaN},
                {6.2, 1.717, 2.628, double.NaN, double.NaN},
                {6.6, 1.809, 2.754, double.NaN, double.NaN},
                {7.0, 1.899, 2.869, double.NaN, double.NaN},
                {7.4, 1.985, 2.971, double.NaN, double.NaN},
                {7.8, 2.068, 3.084, double.NaN, double.NaN},
                {8.2, 2.149, 3.224, double.NaN, double.NaN},
                {8.6, 2.226, 3.359, double.NaN, double.NaN},
                {9.0, 2.308, double.NaN, double.NaN, double.NaN},
                {9.4, 2.378, double.NaN, double.NaN, double.NaN},
                {9.8, 2.452, double.NaN, double.NaN, double.NaN},
            };

            // NaN is the single failure value for this method; any comparison with it is false.
            double badval = double.NaN;
            int n;
            ArrayList U = new ArrayList();
            string sU;
            double sum;
            n = ds.Count;
            // An empty store fails at once. The n computed here is the total count and is reused
            // per group in the loop.
            if (n < 1)
            {
                Log.log("no background data in multiple group shapiro-wilk");
                return badval;
            }
            Log.log("Running multiple group Shapiro Wilk on " + ds.selectedMPIndices().Count.ToString() + 
                " groups at alpha = " + alpha.ToString() + ", transformation=" + ds.transformation.currentTransform.ToString());
            // Each selected group adds exactly one U to the list unless the method returns early.
            // This is why the final divisor, the number of selected groups, matches the number of
            // terms summed.
            foreach (int i in ds.selectedMPIndices())
            {
                // Every group must have 3 to 50 points, the range that shapiroWilk and the two
                // tables cover; otherwise the whole test fails.
                n=ds.getThisMP(i).Count;
                if (n < 3)
                {
                    Log.log("ERROR: N of 1 group < 3 in multiple group Shapiro-Wilk.  You may have to use the Single Group Shapiro-Wilk.");
                    return badval;
                }
                if (n > 50)
                {
                    Log.log("ERROR: N of 1 group > 50 in multiple group Shapiro-Wilk.  Will proceed assuming non-normality.");
                    return badval;
                }
                // A group with no spread would make shapiroWilk return its -1 sentinel, so it is
                // rejected here first.
                if (! Stats.variation(ds.getThisMP(i).toDoubleArray(false)))
                {
                    Log.log("At least one well has no variation in multiple group Shapiro Wilk: W cannot be computed.");
                    return badval;
                }
                // shapiroWilk sorts this group's data in place.
                double W = shapiroWilk(ds.getThisMP(i));
                
                // For N >= 7, we can make an estimate of U using the formula supplied with the well-assay code.
                // For N < 7, U must come from table
                if (n >= 7)
                {
                    // Implementation of exception in Well-Assay
                    if (W < bag[n - 7, 3] + .001 && W > bag[n - 7, 3] - .001)
                    {
                        // W within ±0.001 of the row's offset would make the log argument nearly
                        // zero, so the method returns NaN instead.
                        Log.log("W = item 4 of row of table, statistic will fail in multiple group shapiro, W = " + W.ToString());
                        return badval;
                    }
                    Log.log("G = " + bag[n-7,1].ToString() + " + " + bag[n-7,2].ToString() + " * ln((" + W.ToString() + " - " + 
                        bag[n-7, 3].ToString() + ")/(1 - " + W.ToString() + ")) = " + (bag[n-7, 1] + bag[n-7, 2] * Math.Log((W - bag[n-7, 3]) / (1 - W), Math.E)));
                    // Example for n = 7 and W = 0.9: (0.9 - 0.4533) / 0.1 = 4.467, ln gives
                    // 1.4967, and U = -2.356 + 1.245·1.4967 ≈ -0.4925.
                    U.Add(bag[n-7, 1] + bag[n-7, 2] * Math.Log((W - bag[n-7, 3]) / (1 - W), Math.E));
                }
                else
                {
                    // u is the transformed W used to look up the grid in column 0 of msw.
                    double u;
                    // Use table instead: [U,N-2][W] for interpolating U for lower values.
                    // Note: trying to duplicate Well-Assay exceptions
                    if (W == msw[0, n - 2]) // exception
                    {
                        // Equality with the offset would make the log argument exactly zero.
                        Log.log("W = e, statistic will fail in multiple group shapiro, W = " + W.ToString());
                        return badval;
                    }

                    // With W of 1 the ratio divides by zero. The value 73 lies above the 9.8 grid
                    // limit, so the range check below turns it into a NaN return.
                    if (W == 1.0) // exception, u = inf
                        u = 73; // use some large number just to start it
                    else
                        u = Math.Log((W - msw[0, n - 2]) / (1.0 - W), Math.E);
                    // A W below the offset makes the log argument negative, and Math.Log then
                    // returns NaN. Limiting u to [-7, 9.8] means the scan below always stops
                    // inside the table. When u is above -7, the bracketing row j - 1 is at least
                    // row 1, never the header row.
                    if (u < -7 || u > 9.8 || double.IsNaN(u)) // exception, u too large or small
                    {
                        Log.log("error: U exceeds table in multiple group Shapiro.  U = " + u.ToString() + ", N = " + n.ToString());
                        return badval;
                    }
                    // Scans the ascending grid for an exact match, or for the first grid point
                    // above u.
                    for (int j = 1; j < 100; j++)
                    {
                        // An exact grid hit takes the tabulated U without interpolation.
                        if (msw[j, 0] == u)
                        {
                            U.Add(msw[j, n - 2]);
                            break;
                        }
                        else if (msw[j, 0] > u)
                        {
                            // Exceptions in Well-Assay
                            if (n > 6 || double.IsNaN(msw[j, n - 2]) || double.IsNaN(msw[j - 1, n - 2]))
                            {
                                // If either bracketing cell is NaN, the size has no tabulated
                                // value there, and the test fails.
                                Log.log("error: table exceeded in multiple group Shapiro.  U = " + u.ToString() + ", N = " + n.ToString());
                                return badval;
                            }
                            // Linear interpolation between grid rows j - 1 and j. Example for n =
                            // 3 and u = 0.1: a = 0.2, b = 0.0, c = -0.395, d = -0.496, so U =
                            // -0.395 + (-0.101)·0.5 = -0.4455.
                            double a = msw[j, 0];
                            double b = msw[j - 1, 0];
                            double c = msw[j, n - 2];
                            double d = msw[j - 1, n - 2];
                            // Interpolate U value from adjacent values
                            U.Add(c + (d - c) * ((u - a) / (b - a)));
                            break;
                        }
                    }
                }
            }
            // sU is built only for the log line below.
            sU = " ";
            sum = 0;
            foreach (double u in U)
            {
                sU = sU + u.ToString() + " ";
                sum += u;
            }
            Log.log("result=(1/sqrt(" + ds.selectedMPIndices().Count.ToString() + "))*sum(" + sU + ")=" + 
                Util.autoFormat((1 / Math.Sqrt(ds.selectedMPIndices().Count)) * sum));
            // The result is the sum of the U values divided by the square root of the group count.
            // Two groups with U = 0.5 and 1.1 give 1.6 / 1.414 ≈ 1.131.
            return (1 / Math.Sqrt(ds.selectedMPIndices().Count)) * sum;
        }

        /// <summary>
        /// shapiroFTable returns the tabled Shapiro-Francia value for the user-selected alpha
        /// </summary>
        /// <param name="n">sample size</param>
        /// <param name="alpha">significance value</param>
        /// <returns>tabled Shapiro-Francia</returns>
        public static double shapiroFTable(int n, float alpha)
        {
            // Rows cover n = 50 to 99 (row n - 50), with columns 1 to 3 chosen by alpha below. Any
            // n outside 50 to 99 indexes past the array and throws IndexOutOfRangeException.
            float[,] sf = new float[,]{{50, 0.9350f,                    0.9530f,                    0.9630f        },
	{51	,0.9350f	,0.9540f	,0.9640f },
	{52	,0.9370f	,0.9560f	,0.9640f},
	{53	,0.9380f	,0.9570f	,0.9640f},
	{54	,0.9390f	,0.9570f	,0.9640f},
	{55	,0.9400f	,0.9580f	,0.9650f},
	{56	,0.9420f	,0.9590f	,0.9650f},
	{57	,0.9440f	,0.9610f	,0.9660f},
	{58	,0.9440f	,0.9610f	,0.9660f},
	{59	,0.9450f	,0.9620f	,0.9670f},
	{60	,0.9460f	,0.9620f	,0.9670f},
	{61	,0.9470f	,0.9630f	,0.9680f},
	{62	,0.9470f	,0.9630f	,0.9690f},
	{63	,0.9470f	,0.9640f	,0.9700f},
	{64	,0.9480f	,0.9650f	,0.9710f},
	{65	,0.9480f	,0.9650f	,0.9710f},
	{66	,0.9490f	,0.9660f	,0.9710f},
	{67	,0.9500f	,0.9660f	,0.9710f},
	{68	,0.9505f	,0.9660f	,0.9715f},	// halfway between 67 and 69
	{69	,0.9510f	,0.9660f	,0.9720f},
	{70	,0.9520f	,0.9670f	,0.9720f},
	{71	,0.9530f	,0.9670f	,0.9720f},
	{72	,0.9540f	,0.9680f	,0.9730f},
	{73	,0.9560f	,0.9680f	,0.9730f},
	{74	,0.9560f	,0.9690f	,0.9730f},
	{75	,0.9560f	,0.9690f	,0.9730f},
	{76	,0.9570f	,0.9690f	,0.9740f},
	{77	,0.9570f	,0.9690f	,0.9740f},
	{78	,0.9570f	,0.9690f	,0.9740f},
	{79	,0.9570f	,0.9700f	,0.9750f},
	{80	,0.9570f	,0.9700f	,0.9750f},
	{81	,0.9580f	,0.9700f	,0.9750f},
	{82	,0.9590f	,0.9710f	,0.9760f},
	{83	,0.9600f	,0.9710f	,0.9760f},
	{84	,0.9600f	,0.9710f	,0.9760f},
	{85	,0.9610f	,0.9720f	,0.9770f},
	{86	,0.9610f	,0.9720f	,0.9770f},
	{87	,0.9610f	,0.9720f	,0.9770f},
	{88	,0.9610f	,0.9720f	,0.9770f},
	{89	,0.9610f	,0.9720f	,0.9770f},
	{90	,0.9610f	,0.9720f	,0.9770f},
	{91	,0.9620f	,0.9730f	,0.9780f},
	{92	,0.9620f	,0.9730f	,0.9780f},
	{93	,0.9630f	,0.9730f	,0.9790f},
	{94	,0.9640f	,0.9730f	,0.9790f},
	{95	,0.9650f	,0.9740f	,0.9790f},
	{96	,0.9650f	,0.9740f	,0.9790f},
	{97	,0.9650f	,0.9750f	,0.9790f},
	{98	,0.9660f	,0.9750f	,0.9790f},
	{99	,0.9670f	,0.9760f	,0.9800f}
            };

            // Exact float equality: only 0.01f and 0.05f select columns 1 and 2, and every other
            // alpha, such as 0.02, falls to column 3. Alpha's unset default of 0.05f matches
            // exactly.
            if (alpha == 0.01f)
                return (double)sf[n - 50, 1];
            else if (alpha == 0.05f)
                return (double)sf[n - 50, 2];
            else
                return (double)sf[n - 50, 3];
        }

        /// <summary>
        /// Computes W as the coefficient-weighted sum of the gaps between the i-th largest and i-th
        /// smallest values, squared and divided by (n - 1)·s². It needs 3 to 50 values, the range
        /// covered by getWCoeff, and returns -1 otherwise or when there is no spread.
        /// </summary>
        public static double shapiroWilk(DataStore data)
        {
            int n = data.Count;
            // Sizes outside 3 to 50 have no coefficients or critical values here, so the method
            // returns -1 and logs through the dialog-level priority.
            if (n < 3 || n > 50)
            {
                Log.log("Error: invalid n in ShapiroWilk()", Log.LogPriority.f_alsoBatchLogOrDialog);
                return -1.0;
            }
            double D = 0;
            double a;
            // x1 is the caller's store itself and is sorted ascending in place. x2 is a clone
            // sorted descending, so x2[i] - x1[i] is the gap between the i-th largest and i-th
            // smallest values.
            DataStore x1 = data;
            DataStore x2 = data.clone();
            
            x1.sort(DataPointComparer.SortOrder.FinalValue);
            x2.sort(DataPointComparer.SortOrder.FinalValueDescending);
            // The standard deviation does not depend on order, so reading it after the sort is
            // harmless.
            double s = Stats.standardDeviation(data.toDoubleArray(false));
            // Any standard deviation below 1e-19 is treated as zero, avoiding a division by zero
            // in the result.
            if (s < 0.0000000000000000001)
            {
                Log.log("Standard deviation = 0, cannot perform normality test.", Log.LogPriority.d_alsoBatchLog);
                return -1.0;
            }
            // For odd n the middle value pairs with itself, and its coefficient is 0, so it is
            // skipped. Example: n = 5 gives k = 2.
            int k = (int)Math.Truncate((float)n / 2.0f);
            double b = 0.0;
            for (int i = 0; i < k; i++)
            {
                // Example for the data 1, 2, 3, 4, 5: D = 4 and then 2, so b = 4·0.6646 + 2·0.2413
                // = 3.141.
                D = (x2[i].ToDouble() - x1[i].ToDouble());
                a = Normality.getWCoeff(n, i);
                b = b + D * a;
            }
            // Squaring the scaled b gives b² / ((n - 1)·s²), so the result never depends on the
            // sign of b.
            double result = (b / (s * Math.Sqrt(n - 1))) * (b / (s * Math.Sqrt(n - 1)));
            Log.log("Shapiro Wilk: n=" + n.ToString() + ", k=" + k.ToString()  + 
                ", b=" + b.ToString() + ", s=" + s.ToString() + ", SW=" + result.ToString());
            return result;
        }

        /// <summary>
        /// Rows cover n = 3 to 50 (row n - 3). Any other n throws IndexOutOfRangeException, though
        /// shapiroWilk already rejects such sizes.
        /// </summary>
        public static double shapiroWTable(int n, float alpha)
        {
           float[,] sw = new float[,]
                 {
                 {3 ,0.7530f, 0.7670f, 0.7890f},
                 {4 ,0.6870f, 0.7480f, 0.7920f},
                 {5 ,0.6860f, 0.7620f, 0.8060f},
                 {6 ,0.7130f, 0.7880f, 0.8260f},
                 {7 ,0.7300f, 0.8030f, 0.8380f},
                 {8 ,0.7490f, 0.8180f, 0.8510f},
                 {9 ,0.7640f, 0.8290f, 0.8590f},
                 {10,0.7810f, 0.8420f, 0.8690f},
                 {11,0.7920f, 0.8500f, 0.8760f},
                 {12,0.8050f, 0.8590f, 0.8830f},
                 {13,0.8140f, 0.8660f, 0.8890f},
                 {14,0.8250f, 0.8740f, 0.8950f},
                 {15,0.8350f, 0.8810f, 0.9010f},
                 {16,0.8440f, 0.8870f, 0.9060f},
                 {17,0.8510f, 0.8920f, 0.9100f},
                 {18,0.8580f, 0.8970f, 0.9140f},
                 {19,0.8630f, 0.9010f, 0.9170f},
                 {20,0.8680f, 0.9050f, 0.9200f},
                 {21,0.8730f, 0.9080f, 0.9230f},
                 {22,0.8780f, 0.9110f, 0.9260f},
                 {23,0.8810f, 0.9140f, 0.9280f},
                 {24,0.8840f, 0.9160f, 0.9300f},
                 {25,0.8880f, 0.9180f, 0.9310f},
                 {26,0.8910f, 0.9200f, 0.9330f},
                 {27,0.8940f, 0.9230f, 0.9350f},
                 {28,0.8960f, 0.9240f, 0.9360f},
                 {29,0.8980f, 0.9260f, 0.9370f},
                 {30,0.9000f, 0.9270f, 0.9390f},
                 {31,0.9020f, 0.9290f, 0.9400f},
                 {32,0.9040f, 0.9300f, 0.9410f},
                 {33,0.9060f, 0.9310f, 0.9420f},
                 {34,0.9080f, 0.9330f, 0.9430f},
                 {35,0.9100f, 0.9340f, 0.9440f},
                 {36,0.9120f, 0.9350f, 0.9450f},
                 {37,0.9140f, 0.9360f, 0.9460f},
                 {38,0.9160f, 0.9380f, 0.9470f},
                 {39,0.9170f, 0.9390f, 0.9480f},
                 {40,0.9190f, 0.9400f, 0.9490f},
                 {41,0.9200f, 0.9410f, 0.9500f},
                 {42,0.9220f, 0.9420f, 0.9510f},
                 {43,0.9230f, 0.9430f, 0.9510f},
                 {44,0.9240f, 0.9440f, 0.9520f},
                 {45,0.9260f, 0.9450f, 0.9530f},
                 {46,0.9270f, 0.9450f, 0.9530f},
                 {47,0.9280f, 0.9460f, 0.9540f},
                 {48,0.9290f, 0.9470f, 0.9540f},
                 {49,0.9290f, 0.9470f, 0.9550f},
                 {50,0.9300f, 0.9470f, 0.9550f}
                 };
            // Unlike shapiroFTable, this lookup uses bands: alpha below 0.025 selects column 1,
            // below 0.075 column 2, and anything else column 3. So 0.01, 0.05 and 0.10 each select
            // their own column despite float rounding.
            if (alpha < 0.025)
                return sw[n - 3, 1];
            else if (alpha < 0.075)
                return sw[n - 3, 2];
            else
                return sw[n - 3, 3];
        }

        /// <summary>
        /// Returns w coefficient.
        /// 
        /// </summary>
        /// <param n="n">Sample size</param>
        /// <param i="i">Coeffiencient wanted, ith coeffcient </param>
        /// <returns>coeffiencient</returns>
        private static float getWCoeff(int n, int i)
        {

            // A fresh array for this n is built on every call. It has ceil(n / 2) entries, and for
            // odd n the last entry is the 0 for the middle value.
            float[] coeff;  // will be repopulated based on sample size
            switch (n)
            {
                case 2:
                    coeff = new float[] { 0.7071f };
                    break;
                case 3:
                    coeff = new float[] { 0.7071f, 0.0000f };
                    break;
                case 4:
                    coeff = new float[] { 0.6872f, 0.1677f };
                    break;
                case 5:
                    coeff = new float[] { 0.6646f, 0.2413f, 0.0000f };
                    break;
                case 6:
                    coeff = new float[] { 0.6431f, 0.2806f, 0.0875f };
                    break;
                case 7:
                    coeff = new float[] { 0.6233f, 0.3031f, 0.1401f, 0.0000f };
                    break;
                case 8:
                    coeff = new float[] { 0.6052f, 0.3164f, 0.1743f, 0.0561f };
                    break;
                case 9:
                    coeff = new float[] { 0.5888f, 0.3244f, 0.1976f, 0.0947f, 0.0000f };
                    break;
                case 10:
                    coeff = new float[] { 0.5739f, 0.3291f, 0.2141f, 0.1224f, 0.0399f };
                    break;
                case 11:
                    coeff = new float[] { 0.5601f, 0.3315f, 0.2260f, 0.1429f, 0.0695f, 0.0000f };
                    break;
                case 12:
                    coeff = new float[] { 0.5475f, 0.3325f, 0.2347f, 0.1586f, 0.0922f, 0.0303f };
                    break;
                case 13:
                    coeff = new float[] { 0.5359f, 0.3325f, 0.2412f, 0.1707f, 0.1099f, 0.0539f, 0.0000f };
                    break;
                case 14:
                    coeff = new float[] { 0.5251f, 0.3318f, 0.2460f, 0.1802f, 0.1240f, 0.0727f, 0.0240f };
                    break;
                case 15:
                    coeff = new float[] { 0.5150f, 0.3306f, 0.2495f, 0.1878f, 0.1353f, 0.0880f, 0.0433f, 0.0000f };
                    break;
                case 16:
                    coeff = new float[] { 0.5056f, 0.3290f, 0.2521f, 0.1939f, 0.1447f, 0.1005f, 0.0593f, 0.0196f };
                    break;
                case 17:
                    coeff = new float[] { 0.4968f, 0.3273f, 0.2540f, 0.1988f, 0.1524f, 0.1109f, 0.0725f, 0.0359f, 0.0000f };
                    break;
                case 18:
                    coeff = new float[] { 0.4886f, 0.3253f, 0.2553f, 0.2027f, 0.1587f, 0.1197f, 0.0837f, 0.0496f, 0.0163f };
                    break;
                case 19:
                    coeff = new float[] { 0.4808f, 0.3232f, 0.2561f, 0.2059f, 0.1641f, 0.1271f, 0.0932f, 0.0612f, 0.0303f, 0.0000f };
                    break;
                case 20:
                    coeff = new float[] { 0.4734f, 0.3211f, 0.2565f, 0.2085f, 0.1686f, 0.1334f, 0.1013f, 0.0711f, 0.0422f, 0.0140f };
                    break;
                case 21:
                    coeff = new float[] { 0.4643f, 0.3185f, 0.2578f, 0.2119f, 0.1736f, 0.1399f, 0.1092f, 0.0804f, 0.0530f, 0.0263f, 0.0000f };
                    break;
                case 22:
                    coeff = new float[] { 0.4590f, 0.3156f, 0.2571f, 0.2131f, 0.1764f, 0.1443f, 0.1150f, 0.0878f, 0.0618f, 0.0368f, 0.0122f };
                    break;
                case 23:
                    coeff = new float[] { 0.4542f, 0.3126f, 0.2563f, 0.2139f, 0.1787f, 0.1480f, 0.1201f, 0.0941f, 0.0696f, 0.0459f, 0.0228f, 0.0000f };
                    break;
                case 24:
                    coeff = new float[] { 0.4493f, 0.3098f, 0.2554f, 0.2145f, 0.1807f, 0.1512f, 0.1245f, 0.0997f, 0.0764f, 0.0539f, 0.0321f, 0.0107f };
                    break;
                case 25:
                    coeff = new float[] { 0.4450f, 0.3069f, 0.2543f, 0.2148f, 0.1822f, 0.1539f, 0.1283f, 0.1046f, 0.0823f, 0.0610f, 0.0403f, 0.0200f, 0.0000f };
                    break;
                case 26:
                    coeff = new float[] { 0.4407f, 0.3043f, 0.2533f, 0.2151f, 0.1836f, 0.1563f, 0.1316f, 0.1089f, 0.0876f, 0.0672f, 0.0476f, 0.0284f, 0.0094f };
                    break;
                case 27:
                    coeff = new float[] { 0.4366f, 0.3018f, 0.2522f, 0.2152f, 0.1848f, 0.1584f, 0.1346f, 0.1128f, 0.0923f, 0.0728f, 0.0540f, 0.0358f, 0.0178f, 0.0000f };
                    break;
                case 28:
                    coeff = new float[] { 0.4328f, 0.2992f, 0.2510f, 0.2151f, 0.1857f, 0.1601f, 0.1372f, 0.1162f, 0.0965f, 0.0778f, 0.0598f, 0.0424f, 0.0253f, 0.0084f };
                    break;
                case 29:
                    coeff = new float[] { 0.4291f, 0.2968f, 0.2499f, 0.2150f, 0.1864f, 0.1616f, 0.1395f, 0.1192f, 0.1002f, 0.0822f, 0.0650f, 0.0483f, 0.0320f, 0.0159f, 0.0000f };
                    break;
                case 30:
                    coeff = new float[] { 0.4254f, 0.2944f, 0.2487f, 0.2148f, 0.1870f, 0.1630f, 0.1415f, 0.1219f, 0.1036f, 0.0862f, 0.0697f, 0.0537f, 0.0381f, 0.0227f, 0.0076f };
                    break;
                case 31:
                    coeff = new float[] { 0.4220f, 0.2921f, 0.2475f, 0.2145f, 0.1874f, 0.1641f, 0.1433f, 0.1243f, 0.1066f, 0.0899f, 0.0739f, 0.0585f, 0.0435f, 0.0289f, 0.0144f, 0.0000f };
                    break;
                case 32:
                    coeff = new float[] { 0.4188f, 0.2898f, 0.2462f, 0.2141f, 0.1878f, 0.1651f, 0.1449f, 0.1265f, 0.1093f, 0.0931f, 0.0777f, 0.0629f, 0.0485f, 0.0344f, 0.0206f, 0.0068f };
                    break;
                case 33:
                    coeff = new float[] { 0.4156f, 0.2876f, 0.2451f, 0.2137f, 0.1880f, 0.1660f, 0.1463f, 0.1284f, 0.1116f, 0.0961f, 0.0812f, 0.0669f, 0.0530f, 0.0395f, 0.0262f, 0.0131f, 0.0000f };
                    break;
                case 34:
                    coeff = new float[] { 0.4127f, 0.2854f, 0.2439f, 0.2132f, 0.1882f, 0.1667f, 0.1475f, 0.1301f, 0.1140f, 0.0988f, 0.0844f, 0.0706f, 0.0572f, 0.0441f, 0.0314f, 0.0187f, 0.0062f };
                    break;
                case 35:
                    coeff = new float[] { 0.4096f, 0.2834f, 0.2427f, 0.2127f, 0.1883f, 0.1673f, 0.1487f, 0.1317f, 0.1160f, 0.1013f, 0.0873f, 0.0739f, 0.0610f, 0.0484f, 0.0361f, 0.0239f, 0.0119f, 0.0000f };
                    break;
                case 36:
                    coeff = new float[] { 0.4068f, 0.2813f, 0.2415f, 0.2121f, 0.1883f, 0.1678f, 0.1496f, 0.1331f, 0.1179f, 0.1036f, 0.0900f, 0.0770f, 0.0645f, 0.0523f, 0.0404f, 0.0287f, 0.0172f, 0.0057f };
                    break;
                case 37:
                    coeff = new float[] { 0.4040f, 0.2794f, 0.2403f, 0.2116f, 0.1883f, 0.1683f, 0.1505f, 0.1344f, 0.1196f, 0.1056f, 0.0924f, 0.0798f, 0.0677f, 0.0559f, 0.0444f, 0.0331f, 0.0220f, 0.0110f, 0.0000f };
                    break;
                case 38:
                    coeff = new float[] { 0.4015f, 0.2774f, 0.2391f, 0.2110f, 0.1881f, 0.1686f, 0.1513f, 0.1356f, 0.1211f, 0.1075f, 0.0947f, 0.0824f, 0.0706f, 0.0592f, 0.0481f, 0.0372f, 0.0264f, 0.0158f, 0.0053f };
                    break;
                case 39:
                    coeff = new float[] { 0.3989f, 0.2755f, 0.2380f, 0.2104f, 0.1880f, 0.1689f, 0.1520f, 0.1366f, 0.1225f, 0.1092f, 0.0967f, 0.0848f, 0.0733f, 0.0622f, 0.0515f, 0.0409f, 0.0305f, 0.0203f, 0.0101f, 0.0000f };
                    break;
                case 40:
                    coeff = new float[] { 0.3964f, 0.2737f, 0.2368f, 0.2098f, 0.1878f, 0.1691f, 0.1526f, 0.1376f, 0.1237f, 0.1108f, 0.0986f, 0.0870f, 0.0759f, 0.0651f, 0.0546f, 0.0444f, 0.0343f, 0.0244f, 0.0146f, 0.0049f };
                    break;
                case 41:
                    coeff = new float[] { 0.3940f, 0.2719f, 0.2357f, 0.2091f, 0.1876f, 0.1693f, 0.1531f, 0.1384f, 0.1249f, 0.1123f, 0.1004f, 0.0891f, 0.0782f, 0.0677f, 0.0575f, 0.0476f, 0.0379f, 0.0283f, 0.0188f, 0.0094f, 0.0000f };
                    break;
                case 42:
                    coeff = new float[] { 0.3917f, 0.2701f, 0.2345f, 0.2085f, 0.1874f, 0.1694f, 0.1535f, 0.1392f, 0.1259f, 0.1136f, 0.1020f, 0.0909f, 0.0804f, 0.0701f, 0.0602f, 0.0506f, 0.0411f, 0.0318f, 0.0227f, 0.0136f, 0.0045f };
                    break;
                case 43:
                    coeff = new float[] { 0.3894f, 0.2684f, 0.2334f, 0.2078f, 0.1871f, 0.1695f, 0.1539f, 0.1398f, 0.1269f, 0.1149f, 0.1035f, 0.0927f, 0.0824f, 0.0724f, 0.0628f, 0.0534f, 0.0442f, 0.0352f, 0.0263f, 0.0175f, 0.0087f, 0.0000f };
                    break;
                case 44:
                    coeff = new float[] { 0.3872f, 0.2667f, 0.2323f, 0.2072f, 0.1868f, 0.1695f, 0.1542f, 0.1405f, 0.1278f, 0.1160f, 0.1049f, 0.0943f, 0.0842f, 0.0745f, 0.0651f, 0.0560f, 0.0471f, 0.0383f, 0.0296f, 0.0211f, 0.0126f, 0.0042f };
                    break;
                case 45:
                    coeff = new float[] { 0.3850f, 0.2651f, 0.2313f, 0.2065f, 0.1865f, 0.1695f, 0.1545f, 0.1410f, 0.1286f, 0.1170f, 0.1062f, 0.0959f, 0.0860f, 0.0765f, 0.0673f, 0.0584f, 0.0497f, 0.0412f, 0.0328f, 0.0245f, 0.0163f, 0.0081f, 0.0000f };
                    break;
                case 46:
                    coeff = new float[] { 0.3830f, 0.2635f, 0.2302f, 0.2058f, 0.1862f, 0.1695f, 0.1548f, 0.1415f, 0.1293f, 0.1180f, 0.1073f, 0.0972f, 0.0876f, 0.0783f, 0.0694f, 0.0607f, 0.0522f, 0.0439f, 0.0357f, 0.0277f, 0.0197f, 0.0118f, 0.0039f };
                    break;
                case 47:
                    coeff = new float[] { 0.3808f, 0.2620f, 0.2291f, 0.2052f, 0.1859f, 0.1695f, 0.1550f, 0.1420f, 0.1300f, 0.1189f, 0.1085f, 0.0986f, 0.0892f, 0.0801f, 0.0713f, 0.0628f, 0.0546f, 0.0465f, 0.0385f, 0.0307f, 0.0229f, 0.0153f, 0.0076f, 0.0000f };
                    break;
                case 48:
                    coeff = new float[] { 0.3789f, 0.2604f, 0.2281f, 0.2045f, 0.1855f, 0.1693f, 0.1551f, 0.1423f, 0.1306f, 0.1197f, 0.1095f, 0.0998f, 0.0906f, 0.0817f, 0.0731f, 0.0648f, 0.0568f, 0.0489f, 0.0411f, 0.0335f, 0.0259f, 0.0185f, 0.0111f, 0.0037f };
                    break;
                case 49:
                    coeff = new float[] { 0.3770f, 0.2589f, 0.2271f, 0.2038f, 0.1851f, 0.1692f, 0.1553f, 0.1427f, 0.1312f, 0.1205f, 0.1105f, 0.1010f, 0.0919f, 0.0832f, 0.0748f, 0.0667f, 0.0588f, 0.0511f, 0.0436f, 0.0361f, 0.0288f, 0.0215f, 0.0143f, 0.0071f, 0.0000f };
                    break;
                case 50:
                    coeff = new float[] { 0.3751f, 0.2574f, 0.2260f, 0.2032f, 0.1847f, 0.1691f, 0.1554f, 0.1430f, 0.1317f, 0.1212f, 0.1113f, 0.1020f, 0.0932f, 0.0846f, 0.0764f, 0.0685f, 0.0608f, 0.0532f, 0.0459f, 0.0386f, 0.0314f, 0.0244f, 0.0174f, 0.0104f, 0.0035f };
                    break;
                // For n outside 2 to 50, index 0 returns 0 and any larger index throws
                // IndexOutOfRangeException.
                default:
                    coeff = new float[] { 0f };
                    break;
            }
            // The caller must keep i below the array length; shapiroWilk asks only for i < floor(n
            // / 2).
            return coeff[i];

        }

        /// <summary>
        /// Performs Chi-Square Normality test.
        /// </summary>
        /// <param name="data"></param>
        /// <returns>chi-squared value of data</returns>
        public static double chiSquared(DataStore data)
        {
            int k, n;
            double numerator, xbar, sd,  B;
            // Observed counts per cell. With at most 10 cells, k never exceeds this length.
            double[] Numj = new double[10];
            // Breakpoints table from Richman, Delaney, “On Gentile’s Test for Normality,” Journal of Quality Technology, Vol. 18, No. 3, July 86
            double[,] B_table = new double[,] { 
                    {-0.84, -0.25,  0.25, 0.84, 0, 0, 0, 0, 0}, 
                    {-0.97, -0.43,  0.00, 0.43, 0.97, 0, 0, 0, 0}, 
                    {-1.07, -0.57, -0.18, 0.18, 0.57, 1.07, 0, 0, 0}, 
                    {-1.15, -0.67, -0.32, 0.00, 0.32, 0.67, 1.15, 0, 0}, 
                    {-1.22, -0.76, -0.43, -0.14, 0.14, 0.43, 0.76, 1.22, 0}, 
                    {-1.28, -0.84, -0.52, -0.25, 0.00, 0.25, 0.52, 0.84, 1.28}
                    };

            // k is the number of cells: n / 4 clamped to the range 5 to 10. Example: n = 20 gives
            // 5, n = 30 gives 7, and n = 100 gives 10.
            n = data.Count;
            k = n / 4;

            if (k > 10)
                k = 10;
            if (k < 5)
                k = 5;

            // The sort is applied to the caller's store. Ascending order lets the cell counting
            // below walk the values once, from left to right.
            data.sort(DataPointComparer.SortOrder.FinalValue);
            double[] dbarray = data.toDoubleArray(false);
            xbar = Stats.average(dbarray);
            sd = Stats.standardDeviation(dbarray);
            // A zero spread is replaced by 1e-6 so the standardizing division is finite; every
            // value then becomes 0.
            if (sd == 0)
                sd = 1E-6;
            
            Log.log("In Chi-Square routine: n / 4 = " + (n / 4).ToString() + ", number of cells used will be " + 
                k.ToString() + ".  Mean = " + xbar.ToString() + ", std dev = " + sd.ToString());

            // Each value becomes a z-score, so the fixed breakpoints apply regardless of the
            // data's scale.
            for (int i = 0; i < n; i++)
                dbarray[i] = (dbarray[i] - xbar) / sd;

            int histogram_index = 0;
            // Row k - 5 of B_table holds k - 1 ascending breakpoints, and the trailing zero
            // padding is never read because j stops at k - 2. histogram_index carries on from cell
            // to cell, so each value is counted once, in the first cell whose breakpoint it does
            // not exceed.
            for (int j = 0; j < (k - 1); j++)
            {
                int rem = 0;
                for (int i = histogram_index; i < n; i++)
                {
                    B = dbarray[i];
                    if (B <= B_table[k - 5, j])
                    {
                        rem++;
                        histogram_index++;
                    }
                    else
                        break;
                }
                Numj[j] = rem;
            }
            // Values above the last breakpoint all fall into the final cell.
            Numj[k - 1] = n - histogram_index;

            numerator = 0;
            for (int i = 0; i < k; i++)
            {
                // Pearson sum of (observed - expected)² / expected, where expected = n / k.
                // Example: n = 20, k = 5, expected = 4; counts of 3, 5, 4, 4 and 4 give (1 + 1) /
                // 4 = 0.5.
                numerator += Math.Pow(Numj[i] - (n / (double)k), 2) / (n / (double)k);
            }
            return numerator;
        }

        /// <summary>
        /// Uses the same n / 4 clamping as chiSquared, so the critical value matches the cell count
        /// the statistic actually used.
        /// </summary>
        public static double chiSquareTable(int n)
        {
           float[] cs = new float[] {
                3.841f,
                5.991f, 7.815f, 9.488f, 11.07f, 12.59f, 14.07f, 15.51f, 16.92f, 18.31f,
                19.68f, 21.03f, 22.36f, 23.68f, 25f, 26.3f, 27.59f, 28.87f, 30.14f, 31.41f,
                32.67f, 33.92f, 35.17f, 36.42f, 37.65f, 38.89f, 40.11f, 41.34f, 42.56f, 43.77f,
                55.76f, 67.5f, 79.08f, 90.53f, 101.9f, 113.1f, 124.3f
           };
           // The following values are for alpha = 0.05, per Statistics for Experimenters, p. 487 - 488
           // These values are used, because the Richman and Delaney reference which Well-Assay claims to use
           // gives percentage, not values
           int k = n / 4;
            if (k > 10)
                k = 10;
            if (k < 5)
                k = 5;
            // With k clamped to 5 to 10, the index runs from 1 to 6, so only cs[1] to cs[6] are
            // ever returned. Example: n = 20 gives k = 5, index 1 and 5.991; n = 48 gives k = 10,
            // index 6 and 14.07.
            int df = k - 4;
            return cs[df];
        }
    }
}
