/*
 * Runs a rank-based one-way test (Kruskal-Wallis H with a tie correction) over the
 * monitoring-point groups of a DataStore, then contrasts each compliance group's mean rank with
 * one pooled background group. run ranks the values, computes h and hPrime, and picks chi_square
 * from a table by degrees of freedom. It then calls runContrasts, which re-ranks with all
 * up-gradient points merged into one group and fills the per-well arrays. All results live in
 * public static fields that significant and contrastSigCount read, so those two only reflect the
 * most recent run, and each call overwrites the previous results.
 */
using System;

namespace Belrilin
{
	public class npanova
	{
		#region fields
		public static double h;
		public static double hPrime;
		public static double chi_square;
		/// <summary>
		/// Indexed by degrees of freedom minus one, so its 89 entries cover df 1 through 89; run
		/// refuses df above 89 to stay inside the array.
		/// </summary>
		private static double[] chi_square_DOF =  {3.841, 5.991, 7.815, 9.488, 11.07, 12.592, 14.067, 15.507, 16.919, 18.307,
													 19.675, 21.026, 22.362, 23.685, 24.996, 26.296, 27.587, 28.869, 30.144, 31.410,
													 32.671, 33.924, 35.172, 36.415, 37.652, 38.885, 40.113, 41.337, 42.557, 43.773,
													 44.9,   46.1,   47.3,   48.5,   49.8,   51,     52.2,   53.4,   54.6,   55.8,
													 57,     58.2,   59.4,   60.6,   61.7,   62.9,   64.1,   65.2,   66.4,   67.5,
													 69,     70,     71,     72,     73,     74,     75,     76,     77,     78,
													 79,     81,     82,     83,     84,     85,     86,     87,     88,     89,
													 91,     92,     93,     94,     95,     96,     97,     98,     99,     101,
													 102,    103,    104,    105,    106,    107,    108,    109,    111};
		public static double z;
		public static int nTieGroups;
		public static int df_aka_nCompWells; // wells
		public static int df_aka_nGroups_minus_1;
		/// <summary>
		/// crit_values, differences and monitoring_points are filled in step by runContrasts, so
		/// slot n of each describes the same compliance well.
		/// </summary>
		public static double[] crit_values;
		public static double[] differences;
		public static string[] monitoring_points;
		public static bool contrastTestWasRun;
		#endregion fields

		#region methods

		/// <summary>
		/// Uses the tie-corrected statistic, not h, and is true only when it is strictly above the
		/// table value.
		/// </summary>
		public static bool significant()
		{
			return hPrime > chi_square;
		}


		/// <summary>
		/// Counts compliance wells whose mean-rank difference exceeds its critical value: upward
		/// only, or in either direction when the two-tail option or Util.autoTwoTail() applies. It
		/// loops over the full array length; the unfilled trailing slot holds 0 in both arrays, and
		/// 0 &gt; 0 is false, so that slot is never counted.
		/// </summary>
		public static int contrastSigCount()
		{
			if (!contrastTestWasRun)
				return 0;

			int result = 0;
			for (int i = 0; i < crit_values.Length; i++)
			{
				if (differences[i] > crit_values[i] ||
					((Program.optionsInUse.an_cbx2Tail.Checked || Util.autoTwoTail()) && -1 * differences[i] > crit_values[i]))
				{
					result++;
				}
			}

			return result;
		}


		/// <summary>
		/// Run nonparametric ANOVA on DataStore
		/// </summary>
		/// <param name="data"></param>
		/// <returns>bool indicating successful ANOVA calculation</returns>
		public static bool run(DataStore data, float alpha)
		{
			
			// The chained assignment stores 0 in the int field and then in z; these scalar results
			// are zeroed before any early return.
			z = df_aka_nCompWells = 0;
			chi_square = hPrime = h = 0;

			// Checked on the original data before any ranking work; a failure returns false
			// without touching the contrast results.
			if (data.minGroupSize() < 3)
			{
				Log.log("REPORT NOT PRODUCED: Minimum group size of 3 in non-parametric ANOVA not met",
					Log.LogPriority.d_alsoBatchLog);
				return false;
			}

			if (!Stats.variation(data.toDoubleArray(false)))
			{
				Log.log("REPORT NOT PRODUCED: No variation");
				return false;
			}//end if

			DataStore sortedData = data.clone();

			// make sortedData doubly sure not to have any additional info:
			foreach (DataPoint d in sortedData)
			{
				d.fExtraField = 0;
			}

			// Ascending order puts equal values side by side, which the tie scan below depends on.
			sortedData.sort(DataPointComparer.SortOrder.FinalValue);

			System.Collections.ArrayList tiesPerGroup;
			tiesPerGroup = new System.Collections.ArrayList();
			int tieRank;
			tieRank = 0;
			int i;
			i = 0;
			int j;
			// Assigns 0-based ranks by position; the loop stops one short of the end because each
			// step compares with the next value, and the last value is handled after the loop.
			for (i = 0; i < sortedData.Count - 1; i++)
			{
				if (Util.approximatelyEqual(sortedData[i].ToDouble(), sortedData[i + 1].ToDouble()))
				{
					for (j = 1; j < sortedData.Count; j++)
					{
						// A tie run ends at the end of the data or at the first value not
						// approximately equal to sortedData[i], so j is the run length.
						if((i+j == sortedData.Count) ||
							!Util.approximatelyEqual(sortedData[i].ToDouble(), sortedData[i+j].ToDouble()))
						{
							// Each tied point gets the average of positions i..i+j-1: for i=2, j=3
							// that is (2+2+3)/2 - 0.5 = 3, the mean of 2, 3 and 4.
							for (int k = i; k < i+j; k++)
							{
								((DataPoint)sortedData[k]).fExtraField = (float)(i + i + j) / 2 - .5f;
							}//end for
							// tieRank always holds the position of the next unranked point, so the
							// point after the run gets rank i+j.
							tieRank = i + j;
							// Together with the loop's i++, this moves i to the first point after
							// the run.
							i += j - 1;
							tiesPerGroup.Add(j);
							break;
						}//end if
					}//end for
				}//end if
				else
				{
					// An untied point's rank equals its position, since tieRank tracks the
					// position.
					sortedData[i].fExtraField = tieRank++;
				}//end else
			}//end for

			// Only the last point can still be 0 here if it was untied. A tie run's average,
			// (j-1)/2 or more, is never 0, so a tied last point keeps its rank.
			if (sortedData[sortedData.Count - 1].fExtraField == 0)
				sortedData[sortedData.Count - 1].fExtraField = tieRank;			

			double r_i_bar_squared_sum;
			int N = sortedData.Count;

			#region compute r_i_bar arrays
			System.Collections.ArrayList SelectedMPIndices;
			SelectedMPIndices = sortedData.selectedMPIndices();
			float[] rankSums;
			rankSums = new float[SelectedMPIndices.Count];
			int[] numInGroup;
			numInGroup = new int[SelectedMPIndices.Count];
			float[] r_i_bar;
			r_i_bar = new float[SelectedMPIndices.Count];

			r_i_bar_squared_sum = 0;
			// Adding 1 turns the 0-based ranks into the usual 1-based ranks before they are summed
			// per group.
			for (i=0; i<sortedData.Count; i++)
			{
				((DataPoint)sortedData[i]).fExtraField += 1;
				for (j=0; j<SelectedMPIndices.Count; j++)
				{
					if (((DataPoint)sortedData[i]).MPIndex == (int)SelectedMPIndices[j])
					{
						rankSums[j] += ((DataPoint)sortedData[i]).fExtraField;
						numInGroup[j]++;
						break;
					}
				}
			}
			for (j=0; j<SelectedMPIndices.Count; j++)
			{
				r_i_bar[j] = rankSums[j]/numInGroup[j];
				r_i_bar_squared_sum += (rankSums[j]*rankSums[j])/numInGroup[j];
			}
			#endregion compute r_i_bar arrays

			// H = 12/(N(N+1)) times the sum of R_j squared over n_j, minus 3(N+1), where R_j is
			// the rank sum and n_j the size of group j.
			h = ((12f / (N * (N + 1f)))*r_i_bar_squared_sum) - (3f * (N + 1f));

			double tieCorrection;
			tieCorrection = 0;
			nTieGroups = tiesPerGroup.Count;
			for(i=0;i<tiesPerGroup.Count;i++)
			{
				// Each tie run of size t adds t cubed minus t; for example, a run of 3 adds 24 and
				// a pair adds 6.
				tieCorrection += ((int)tiesPerGroup[i] * (int)tiesPerGroup[i] * (int)tiesPerGroup[i]) - (int)tiesPerGroup[i];
			}

			double dN;
			dN = (double)(sortedData.Count);
			// Divides H by 1 minus the tie total over N cubed minus N; with N=10 and one tied pair
			// the divisor is 1 - 6/990.
			hPrime = h/(1- (tieCorrection/((dN*dN*dN)-dN)));


			df_aka_nGroups_minus_1 = (SelectedMPIndices.Count) - 1;

			if (df_aka_nGroups_minus_1 > 89)
			{
				Log.log("REPORT NOT PRODUCED: Maximum group size of 89 in non-parametric ANOVA exceeded.",
					Log.LogPriority.d_alsoBatchLog);
				return false;
			}
			// With a single group, df is 0 and the first table entry is used instead of a negative
			// index.
			if (df_aka_nGroups_minus_1 - 1 < 0)
				chi_square = chi_square_DOF[0];
			else
				chi_square = chi_square_DOF[df_aka_nGroups_minus_1 - 1];


			Log.log("alpha=" + Util.autoFormat(alpha));
			Log.log("overall df=" + df_aka_nGroups_minus_1);
			Log.log("H=" + h);
			Log.log("H'=" + hPrime);
			Log.log("chi square=" + chi_square);
			Log.log("significant=" + significant());

			// The contrasts are run on the original data, not the ranked clone, and run returns
			// true whatever they return.
			contrastTestWasRun = runContrasts(data,alpha);

			return true;
		}//end run(DataStore)


		/// <summary>
		/// Ranks are recomputed because the background wells are pooled first, which changes both
		/// the group count and each group's mean rank.
		/// </summary>
		public static bool runContrasts(DataStore data, float alpha)
		{
			contrastTestWasRun = false;
			double zAlpha;


			DataStore sortedData;
			// clone data. we use only DPs for backgrounds and compliance wells
			sortedData = new DataStore();
			int compWellIndex; //will represent only ONE background well #
			compWellIndex = -1;
			for(int dataIndex=0; dataIndex<data.Count; dataIndex++)
			{
				DataPoint tempDataPoint = ((DataPoint)(data[dataIndex]).clone());
				// Every up-gradient point after the first is relabelled with the first one's
				// MPIndex, so all background data forms one group.
				if(tempDataPoint.gradient == "u")
				{
					// 1st up-gradient well-data point is left unchanged; subsequent
					// ones have their well index changed to 1st back-gradient well:
					if(compWellIndex == -1)
					{
						compWellIndex = tempDataPoint.MPIndex;
					}
					else
					{
						tempDataPoint.MPIndex = compWellIndex;
					}
				}

				sortedData.Add(tempDataPoint);
			}

			// make sortedData doubly sure not to have any additional info:
			foreach (DataPoint d in sortedData)
			{
				d.fExtraField = 0;
			}

			sortedData.sort(DataPointComparer.SortOrder.FinalValue);

			System.Collections.ArrayList tiesPerGroup;
			tiesPerGroup = new System.Collections.ArrayList();
			int tieRank;
			tieRank = 0;
			int i;
			i = 0;
			int j;
			// Same ranking as in run: positional 0-based ranks with tie runs averaged, then
			// shifted to 1-based below.
			for (i = 0; i < sortedData.Count - 1; i++)
			{
				if (Util.approximatelyEqual(sortedData[i].ToDouble(), sortedData[i + 1].ToDouble()))
				{
					for (j = 1; j < sortedData.Count; j++)
					{
						if((i+j == sortedData.Count) ||
							!Util.approximatelyEqual(sortedData[i].ToDouble(), sortedData[i + j].ToDouble()))
						{
							for (int k = i; k < i+j; k++)
							{
								((DataPoint)sortedData[k]).fExtraField = (float)(i + i + j) / 2 - .5f;
							}//end for
							tieRank = i + j;
							i += j - 1;
							tiesPerGroup.Add(j);
							break;
						}//end if
					}//end for
				}//end if
				else
				{
					sortedData[i].fExtraField = tieRank++;
				}//end else
			}//end for

			if (sortedData[sortedData.Count - 1].fExtraField == 0)
				sortedData[sortedData.Count - 1].fExtraField = tieRank;			

			#region compute r_i_bar arrays
			System.Collections.ArrayList SelectedMPIndices;
			SelectedMPIndices = sortedData.selectedMPIndices();
			float[] rankSums;
			rankSums = new float[SelectedMPIndices.Count];
			int[] numInGroup;
			numInGroup = new int[SelectedMPIndices.Count];
			float[] r_i_bar;
			r_i_bar = new float[SelectedMPIndices.Count];

			for (i=0; i<sortedData.Count; i++)
			{
				((DataPoint)sortedData[i]).fExtraField += 1;
				for (j=0; j<SelectedMPIndices.Count; j++)
				{
					if (((DataPoint)sortedData[i]).MPIndex == (int)SelectedMPIndices[j])
					{
						rankSums[j] += ((DataPoint)sortedData[i]).fExtraField;
						numInGroup[j]++;
						break;
					}
				}
			}
			int Background_MP = -1;
			for (j=0; j<SelectedMPIndices.Count; j++)
			{
				r_i_bar[j] = rankSums[j]/numInGroup[j];
				// Records the position in SelectedMPIndices of an up-gradient group; if several
				// match, the last one found is kept.
				if (MonitoringPoint.MPGradientFromIndex((int)SelectedMPIndices[j]) == "u")
				{
					Background_MP = j;
				}
			}
			#endregion compute r_i_bar arrays


			int N = sortedData.Count;
			// Group count minus one, which after pooling is the number of compliance groups; it is
			// reused below as a write cursor.
			df_aka_nCompWells = (SelectedMPIndices.Count) - 1;
			Log.log("contrast test df = " + df_aka_nCompWells);
			if (Background_MP == -1)
			{
				if (!Program.header.Contains("Seasonality"))
				{
					Log.log("No background data, so contrast test will not be run.");
				}
				// Returns false whether or not the message is logged; the Seasonality header only
				// suppresses the log line.
				return false;
			}
			
			if (df_aka_nCompWells == 0)
			{
				Log.log("no compliance data");
				return false;
			}
			// 0.01 maps to table entry 5. The value 999 picks entry min(df, 5), logged as 0.05/df
			// per comparison up to 5 wells. Any other alpha goes through zalpha.
			if (alpha == 0.01f)
			{
				zAlpha = normal_distribution(5);
				Log.log("Contrast alpha = 0.01 per comparison");
			}
			else if (alpha == 999f)
			{
				zAlpha = normal_distribution(df_aka_nCompWells > 5 ? 5 : df_aka_nCompWells);
				Log.log("Contrast alpha = " + (df_aka_nCompWells > 5 ? "0.01 per comparison" : (0.05/df_aka_nCompWells) + " per comparison"));
			}
			else 
			{
				Log.log("Contrast alpha = " + alpha + " per comparison");
				// zalpha returns -100 when 1-alpha falls outside 0.8..0.998; the normal quantile is used then.
				zAlpha = zalpha(1-alpha);
				if (zAlpha == -100.0)
					zAlpha = Stats.getZ(1 - alpha);
			}
			// Arrays are sized to the group count including the background, so one trailing slot
			// stays 0.
			crit_values = new double[SelectedMPIndices.Count];
			monitoring_points = new string[SelectedMPIndices.Count];
			differences = new double[SelectedMPIndices.Count];
			// Reset so it counts written slots; it ends equal to the number of compliance wells.
			df_aka_nCompWells = 0;

			double CL, SL;

            for(int k=0; k < SelectedMPIndices.Count; k++)
			{
				int mPt;
				mPt = (int)SelectedMPIndices[k];
				if (k != Background_MP)
				{
					// Critical value = zAlpha * sqrt(N(N+1)/12) * sqrt(1/backgroundN + 1/n_k),
					// with N the total count of ranked points.
					CL = Math.Sqrt(N*(N+1.0)/12.0);
					SL = Math.Sqrt((1.0 / (double)(sortedData.backgroundN())) + (1.0 / (double)(numInGroup[k])));
					crit_values[df_aka_nCompWells] = (double)(zAlpha * CL * SL);
					monitoring_points[df_aka_nCompWells] = MonitoringPoint.ampMPs[mPt].strName;
					// A positive difference means the well's mean rank is above the pooled
					// background's.
					differences[df_aka_nCompWells] = r_i_bar[k] - r_i_bar[Background_MP];
					Log.log(monitoring_points[df_aka_nCompWells] + " difference=" + differences[df_aka_nCompWells] +
						", critical=" + crit_values[df_aka_nCompWells]);
					df_aka_nCompWells += 1;
				}
			}
			if (df_aka_nCompWells == 0)
			{
				Log.log("no compliance data");
				return false;
			}

			// The flag must be set before contrastSigCount is called on the next lines, or that
			// call would return 0.
			contrastTestWasRun = true;
			Log.log("z=" + zAlpha);
			Log.log("contrasts signif=" + (contrastSigCount() > 0));
			return true;
		}//end runContrasts(DataStore, float)

		/// <summary>
		/// Piecewise fit on the argument (runContrasts passes 1 - alpha): [0.8, 0.994) uses
		/// zalpha995 and [0.994, 0.998] uses zalpha998; anything else returns the -100 marker.
		/// </summary>
		private static double zalpha(double alpha)
		{	
			if(alpha >= .8 && alpha < .994){
				return (zalpha995(alpha));
			}
			else if(alpha >= .994 && alpha <= .998){
				return (zalpha998(alpha));
			}
			else return -100.0;
		}
		//end zalpha(double alpha)

		private static double zalpha995(double alpha)
		{
			// Degree-9 polynomial in alpha built from these ten coefficients; it is only called
			// inside its range.
			double polyc0 = (50707.97837);
			double polyc1 = (-231954.02134);
			double polyc2 = (299808.65983);
			double polyc3 = (133731.24254);
			double polyc4 = (-630927.91238);
			double polyc5 = (558721.15551);
			double polyc6 = (-373231.79824);
			double polyc7 = (444788.74118);
			double polyc8 = (-351944.00773);
			double polyc9 = (100302.73828);
			
			return polyc0 + polyc1*alpha + polyc2*System.Math.Pow(alpha,2) + polyc3*System.Math.Pow(alpha,3) + polyc4*System.Math.Pow(alpha,4) +
				polyc5*System.Math.Pow(alpha,5) + polyc6*System.Math.Pow(alpha,6) + polyc7*System.Math.Pow(alpha,7) +
				polyc8*System.Math.Pow(alpha,8) + polyc9*System.Math.Pow(alpha,9);
			
		}//end zalpha995(double alpha)

		private static double zalpha998(double alpha)
		{
			// Degree-9 polynomial for the upper range, evaluated the same way as zalpha995.
			double polyc0 = (-13604.523572);
			double polyc1 = (-5915.8736171);
			double polyc2 = (27917.564316);
			double polyc3 = (-10326.033637);
			double polyc4 = (4097.7554562);
			double polyc5 = (33417.699906);
			double polyc6 = (16632.409508);
			double polyc7 = (-52241.010946);
			double polyc8 = (-63437.019062);
			double polyc9 = (63462.228786);
			
			return polyc0 +
					polyc1*alpha +
					polyc2*System.Math.Pow(alpha,2) +
					polyc3*System.Math.Pow(alpha,3) +
					polyc4*System.Math.Pow(alpha,4) +
					polyc5*System.Math.Pow(alpha,5) +
					polyc6*System.Math.Pow(alpha,6) +
					polyc7*System.Math.Pow(alpha,7) +
					polyc8*System.Math.Pow(alpha,8) +
					polyc9*System.Math.Pow(alpha,9);
		}//end zalpha998(double alpha)

		/// <summary>
		/// Looks up zTable by z_value - 1, so only 1 through 5 are valid; other values throw
		/// IndexOutOfRangeException.
		/// </summary>
		private static double normal_distribution(Int64 z_value)
		{
			double[] zTable = {1.6449, 1.96, 2.1282, 2.24165, 2.3263};
			return zTable[z_value - 1];
		}//end normal_distribution(Int64)
		#endregion methods
	}
}
