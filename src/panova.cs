/*
 * Runs a classical one-way ANOVA over the selected monitoring-point groups of a DataStore, then a
 * Bonferroni-style comparison of each down-gradient well's mean with the pooled background mean.
 * run computes sums of squares, degrees of freedom, F and the tabled F into static fields.
 * bonferroni reads mse from those fields, so it must follow run on the same data. contrastSigCount
 * then reads diff and d_comp, and it returns 0 while contrastTestWasRun is false.
 */
using System;

namespace Belrilin
{
	public class panova
	{
		#region fields

		public static long dftr;
		public static long dfe;
		public static long dftot;
		public static double sst;
		public static double sstr;
		public static double sse;
		public static double mstr;
		public static double mse;
		public static double f;
		public static double tabled_f;
		public static double[] d_comp; // Number of wells must be calculated, so this is an array of Double
		public static double[] diff; // Just as the number of wells must be calculated, so must the number of diffs be
		public static string[] well;
		public static int numCompWells; // once again, based on compliance wells
		public static double t_stat;
		public static bool contrastTestWasRun;

		#endregion fields

		#region methods

		/// <summary>
		/// True only when the computed F is strictly above the tabled value from run.
		/// </summary>
		public static bool significant()
		{
			return f > tabled_f;
		}


		/// <summary>
		/// Counts wells whose mean difference exceeds its d_comp limit, upward only or in both
		/// directions when two-tailed testing applies.
		/// </summary>
		public static int contrastSigCount()
		{
			if (!contrastTestWasRun)
				return 0;

			int result;
			result = 0;
			for (int i = 0; i < diff.Length; i++)
			{
				if (diff[i] > d_comp[i] ||
					((Program.optionsInUse.an_cbx2Tail.Checked || Util.autoTwoTail()) && -1 * diff[i] > d_comp[i]))
				{
					result++;
				}
			}

			return result;
		}


		public static bool run(DataStore ds)
		{
			long N = ds.Count;
			int k = ds.selectedMPIndices().Count;
			// Compliance wells are all selected groups minus the background data's selected
			// groups.
			numCompWells = (int)k - ds.backgroundData().selectedMPIndices().Count;
			 
			double sum_y;
			sum_y = 0;
			dftr = 0;
			dfe = 0;
			dftot = 0;
			sst = 0;
			sstr = 0;
			sse = 0;
			mstr = 0;
			mse = 0;
			f = 0;

			#region calculate Sum Squared Total (SST)

			foreach (DataPoint d in ds)
			{
				sum_y += d.ToDouble();
			}
			
			// sum_y is reused to hold the correction term (sum of y) squared over N, which SST and
			// SSTR both subtract.
			sum_y = Stats.square(sum_y) / N;

			foreach (DataPoint d in ds)
			{
				sst += Stats.square(d.ToDouble());
			}

			// SST = sum of y squared minus the correction term.
			sst -= sum_y;

			#endregion calculate Sum Squared Total (SST)


			#region calculate Sum Squared Treatment (SSTR)
			System.Collections.ArrayList mppts;


			mppts = ds.selectedMPIndices();
			double mu_i;
			foreach (int mPt in mppts)
			{
				mu_i = 0;
				DataStore mptData;
				mptData = ds.getThisMP(mPt);

				foreach (DataPoint d in mptData)
				{
					mu_i += d.ToDouble();
				}

				// Adds each group total squared over its group size; the correction term is
				// subtracted afterwards to give SSTR.
				sstr += Stats.square(mu_i) / mptData.Count;
			}

			sstr -= sum_y;

			#endregion calculate Sum Squared Treatment (SSTR)


			#region calculate Sum Squared Error (SSE)

			sse = sst - sstr;

			#endregion calculate Sum Squared Error (SSE)


			#region calculate DF values
			
			// For example, N=12 points in k=3 groups gives dftr=2, dfe=9 and dftot=11.
			dftr = (k - 1);
			dfe = N - k;
			dftot = (dftr + dfe);

			#endregion calculate DF values
			

			#region Calculate Mean Squared Treatment and Mean Squared Error (MSTR and MSE, respectively)
			
			// Each zero denominator is reported through Util.errorWithEmailOption before its
			// division is attempted.
			if (dftr == 0)
				Util.errorWithEmailOption("dftr == 0 in PANOVA");
			mstr = sstr / (dftr);
			if (dfe == 0)
				Util.errorWithEmailOption("dfe == 0 in PANOVA");
			mse = (sse /  (1.0 * dfe));
			if (mse == 0)
				Util.errorWithEmailOption("mse == 0 in PANOVA");
			f = mstr / mse;

			// The error df is passed first, then the treatment df.
			tabled_f = Stats.getFstatistic(ds.Count - k, k - 1);

			Log.log("calculated f = " + f + ", tablulated f = " + tabled_f);

			#endregion Calculate Mean Squared Treatment and Mean Squared Error (MSTR and MSE, respectively)

			return true;
		}


		/// <summary>
		/// Needs at least one up-gradient and one down-gradient group; any gradient other than "u"
		/// counts toward downWell.
		/// </summary>
		public static bool bonferroni(DataStore ds, double p_value)
		{
			double yCompBar;
			long nb;
			long n;
			double xbBar;
			short upWell = 0;
			short downWell = 0;
			long index;
			double[] Di;
						
			foreach (string g in ds.selectedMPGradients())
			{
				if (g == "u")
					upWell++;
				else
					downWell++;
			}

			if ((downWell == 0) || (upWell == 0))
			{
				Log.log("contrast test requires up- and down-gradient data and will not be run");
				contrastTestWasRun = false;
				return false;
			}

			contrastTestWasRun = true;


			diff = new double[downWell];
			well = new string[downWell];
			Di = new double[downWell];


			// All background points are pooled into one count and one mean.
			nb = ds.backgroundData().Count;
			Log.log("background n = " + nb);
			xbBar = Stats.average(ds.backgroundData().toDoubleArray(false));
			Log.log("background mean = " + xbBar);

			n = 0;
			index = 0;

			foreach (int mPt in ds.selectedMPIndices())
			{
				if (MonitoringPoint.MPGradientFromIndex(mPt) == "d")
				{
					yCompBar = 0;
					DataStore mptData;
					mptData = ds.getThisMP(mPt);
					foreach (DataPoint d in mptData)
					{
						yCompBar += d.ToDouble();
					}
					// Difference of the well's mean from the background mean; a positive value
					// means the well is higher.
					diff[index] = yCompBar / mptData.Count - xbBar;
					// Standard error of the difference, using mse from the last run: sqrt(MSE(1/nb
					// + 1/n_i)).
					Di[index] = Math.Sqrt(mse * (1.0 / nb + 1.0 / mptData.Count));
					n = n + mptData.Count;
					index++;
				}//end if
			}//end foreach


			double degrees_freedom;
			// Total points in background and compliance wells minus the number of wells.
			degrees_freedom = nb + n - upWell - downWell;
			// The absolute value is taken because get_t_stat's search can end below zero.
			t_stat = Math.Abs(get_t_stat(degrees_freedom, p_value));

			Log.log("alpha = " + p_value + ", " + degrees_freedom + " degrees of freedom, t = " + t_stat);


			d_comp = new double[downWell];
			index = 0;

			foreach (int mPt in ds.selectedMPIndices())
			{
				if (MonitoringPoint.MPGradientFromIndex(mPt) == "d")
				{
					well[index] = MonitoringPoint.MPNameFromIndex(mPt);
					// The limit for each well is its standard error times the shared t value.
					d_comp[index] = Di[index] * t_stat;
					Log.log(well[index] + " diff = " + diff[index] + ", Di = " + d_comp[index]);

					index += 1;
				}
			}

			return true;
		}


		/// <summary>
		/// Searches for the t whose stT_Distribution value matches p_value, starting at 250 with a
		/// step of 500/3 that halves each pass.
		/// </summary>
		internal static double get_t_stat(double degrees_freedom, double p_value)
		{
			double start = 0;
			double end = 500;
			double t_stat, pv_trial, pt_trial;

			t_stat = (start + end) / 2;
			pt_trial = (start + end) / 3;
			while (true)
			{
				pv_trial = PredictionLimit.stT_Distribution(t_stat, degrees_freedom);
				if (pv_trial == p_value)
					return t_stat;
				if (pt_trial < .000001)
					return t_stat;
				// Raises t when the returned value is below the target, so it relies on that value
				// growing with t.
				if (pv_trial < p_value)
					t_stat += pt_trial;
				else
					t_stat -= pt_trial;
				// The step falls below 1e-6 after 28 halvings (166.67/2^28 is about 6.2e-7), which
				// bounds the loop.
				pt_trial *= .5;
			}
		}
		//end get_t_stat(double)

		#endregion methods
	}
}
