/*
 * Computes a confidence interval for each selected monitoring point of the current constituent,
 * compares it with the compliance limits, and draws the results as a bar chart. The upper
 * compliance limit, and in two-tailed mode the lower one, is read from the constituent table
 * first; the user may be prompted for it and the new value saved. Each point then goes down either
 * a non-parametric path or a parametric path, with optional normality testing, transformation and
 * non-detect adjustment. Each result is sorted into exceedance or nonexceedance arrays and added
 * as a summary row and as extra data points. The chart axes, titles, footer and limit lines are
 * set last, using shared state in Program, ComplianceLimits and this form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;


using GraphicsServer.GSNet;
using GraphicsServer.GSNet.Charting;
using GraphicsServer.GSNet.SeriesData;

using System.Xml.Serialization;
using System.IO.Compression;

namespace Belrilin
{
	public partial class Output: System.Windows.Forms.Form
	{
		/// <summary>
		/// bAllWellsNP forces the non-parametric interval for every point. iMPGroup of 0 is the
		/// only group for which the always-prompt option asks for the limits again. Returns false
		/// on cancel, on a failed transform, or when no point has at least four samples. Returns
		/// true after drawing, and also when batch mode skips a constituent with no stored limit,
		/// after clearing Program.header.
		/// </summary>
		public bool ConfidenceInterval(bool bAllWellsNP, int iMPGroup)
		{
			double[] apples;
			GraphicsServer.GSNet.SeriesData.ArrayDataProvider dataProvider;
			string sCL;
			string sCLA = "";
			string sCLB = "n/a";
			double CLA;
			double CLB = 0.0;
			string sTransformation = "None";
			// Holds one annotation string per plotted point, indexed by iScatterCount starting at
			// 1. The loop appends tags to it as it decides them: NP reasons, adjustments,
			// transformations, alpha and a leading asterisk.
			astrExtraWellText = new String [256];
			string sNormalityTestUsed;
			// These two flags carry the user's answer about Cohen's on transformed data across
			// points. After NP is chosen, every later point takes NP; after Param. is chosen,
			// later points go on without asking.
			bool fHaveAskedAboutCohens = false;

			bool fHaveAskedAboutPostPowerCohens = false;

			Stats.Transformation xformation = new Stats.Transformation (Stats.Transformation.WhatTransformation.None);

			Log.log ("Running " + (bAllWellsNP ? "NP " : "") + "Confidence Interval, Constituent = " + Program.currentConstituent, Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);

			// Replaces the shared data set with its active subset, so the whole run, including the
			// extra points appended per point, works on that subset.
			Program.gValues = Program.gValues.getActiveData ();

			using (OleDbConnection databaseConnection = new OleDbConnection (Program.dbConnectString))
			{
				databaseConnection.Open ();
				using (OleDbCommand myOleDbCommand = databaseConnection.CreateCommand ())
				{
					myOleDbCommand.CommandText = "SELECT ComplianceLimit FROM constituent WHERE name = ?";
					myOleDbCommand.Parameters.AddWithValue ("?", Program.strCurrentConstituent);
					// A stored value of -999 leaves sCLA empty below, and the next two branches
					// treat that as having no upper limit.
					CLA = (double)myOleDbCommand.ExecuteScalar ();
				}
				databaseConnection.Close ();
			}

			if (CLA != -999)
			{
				sCLA = CLA.ToString();
				Log.log("Compliance limit found in database: " + sCLA);
			}

			// Batch mode cannot prompt, so a constituent without an upper limit is skipped and
			// reported as success.
			if (sCLA == "" && Program.bBatchMode)
			{
				Log.log("No compliance limit: skipping " + Program.currentConstituent);
				Program.header = "";
				return true;
			}

			// Prompts when no limit is stored, or when the always-prompt option is set and this is
			// the first group; the stored value is offered as the default.
			if (sCLA == "" || (Program.optionsInUse.conf_cbxAlwaysPromptForCL.Checked && iMPGroup == 0))
			{
				sCL = Util.ask("Enter the upper Compliance Limit for " + Program.currentConstituent + ":", sCLA, true);
				if (sCL == "")
				{
					// user cancel
					Log.log("User cancelled", Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);
					return false;
				}
				// When a stored limit exists and the typed value differs, the database is updated
				// only if the user agrees. In the other cases (no stored limit, or the same value)
				// the typed value is written without asking.
				if (sCLA != "" && CLA != double.Parse(sCL))
				{
					if (Util.request("Would you like to change the value in the database from " + sCLA + " to " + sCL + "?", MessageBoxIcon.Question, new string[2] { "Yes", "No" }) == "Yes")
					{
						using (OleDbConnection myConnection = new OleDbConnection(Program.dbConnectString))
						{
							myConnection.Open ();
							OleDbCommand myOleDbCommand = myConnection.CreateCommand ();
							myOleDbCommand.CommandText = "UPDATE constituent SET ComplianceLimit = ? WHERE name = ?";
							myOleDbCommand.Parameters.AddWithValue ("?", double.Parse (sCL));
							myOleDbCommand.Parameters.AddWithValue ("?", Program.strCurrentConstituent);
							myOleDbCommand.ExecuteNonQuery ();
						}
					}
				} 
				else
				{
					using (OleDbConnection myConnection = new OleDbConnection(Program.dbConnectString))
					{
						myConnection.Open ();
						OleDbCommand myOleDbCommand = myConnection.CreateCommand ();
						myOleDbCommand.CommandText = "UPDATE constituent SET ComplianceLimit = ? WHERE name = ?";
						myOleDbCommand.Parameters.AddWithValue ("?", double.Parse (sCL));
						myOleDbCommand.Parameters.AddWithValue ("?", Program.strCurrentConstituent);
						myOleDbCommand.ExecuteNonQuery ();
					}
				}
				// From here on, CLA and sCLA hold the limit used for the exceedance test, the
				// summary row and the drawn limit line.
				sCLA = sCL;
				CLA = double.Parse (sCLA);
				Log.log ("Compliance limit = " + sCLA);
			}

			// The lower limit is only read and used in two-tailed mode. Otherwise CLB stays 0.0
			// and sCLB stays "n/a", and the exceedance test ignores CLB.
			if (Program.optionsInUse.conf_cbx2Tail.Checked || Util.autoTwoTail())
			{
				using (OleDbConnection databaseConnection = new OleDbConnection (Program.dbConnectString))
				{
					databaseConnection.Open ();
					using (OleDbCommand myOleDbCommand = databaseConnection.CreateCommand ())
					{
						myOleDbCommand.CommandText = "SELECT LowerComplianceLimit FROM constituent WHERE name = ?";
						myOleDbCommand.Parameters.AddWithValue ("?", Program.strCurrentConstituent);
						CLB = (double)myOleDbCommand.ExecuteScalar ();
					}
				}
				if (CLB != -999)
				{
					sCLB = CLB.ToString();
					Log.log("Lower compliance limit found in database: " + sCLB);
				}

				// Batch mode cannot prompt, so a constituent with no lower limit is skipped, as for
				// the upper limit.
				if (sCLB == "n/a" && Program.bBatchMode)
				{
					Log.log("No lower compliance limit: skipping " + Program.currentConstituent);
					Program.header = "";
					return true;
				}

				// The always-prompt option is skipped in batch mode.
				if (sCLB == "n/a" || (Program.optionsInUse.conf_cbxAlwaysPromptForCL.Checked && iMPGroup == 0 && !Program.bBatchMode))
				{
					sCL = Util.ask("Enter the LOWER Compliance Limit for " + Program.currentConstituent + ":", (sCLB == "n/a" ? "" : sCLB), true);

					if (sCL == "")
					{
						// user cancel
						Log.log ("User cancelled", Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);
						return false;
					}

					// This follows the same rule as the upper limit: a changed stored value is
					// saved only on Yes, and a missing one is saved without asking.
					if (sCLB != "n/a" && CLB != double.Parse (sCL))
					{
						if (Util.request("Would you like to change the value in the database from " + sCLB + " to " + sCL + "?", MessageBoxIcon.Question, new string[2] { "Yes", "No" }) == "Yes")
						{
							using (OleDbConnection myConnection = new OleDbConnection(Program.dbConnectString))
							{
								myConnection.Open ();
								OleDbCommand myOleDbCommand = myConnection.CreateCommand ();
								myOleDbCommand.CommandText = "UPDATE constituent SET LowerComplianceLimit = ? WHERE name = ?";
								myOleDbCommand.Parameters.AddWithValue ("?", double.Parse (sCL));
								myOleDbCommand.Parameters.AddWithValue ("?", Program.strCurrentConstituent);
								myOleDbCommand.ExecuteNonQuery ();
							}
						}
					} 
					else
					{
						using (OleDbConnection myConnection = new OleDbConnection(Program.dbConnectString))
						{
							myConnection.Open ();
							OleDbCommand myOleDbCommand = myConnection.CreateCommand ();
							myOleDbCommand.CommandText = "UPDATE constituent SET LowerComplianceLimit = ? WHERE name = ?";
							myOleDbCommand.Parameters.AddWithValue ("?", double.Parse (sCL));
							myOleDbCommand.Parameters.AddWithValue ("?", Program.strCurrentConstituent);
							myOleDbCommand.ExecuteNonQuery ();
						}
					}

					sCLB = sCL;
					if (sCLB != "")
					{
						CLB = double.Parse (sCL);
					}
					Log.log ("Lower compliance limit = " + sCLB);
				}
			}

			// The real second title line is written later into the "title second line" annotation,
			// once all points are known.
			strTitleSecondLine = "placeholder - will be overwritten";

			this.addStandardText(gsnwcTimeSeries);

			gsnwcTimeSeries.Chart.ChartType = GraphicsServer.GSNet.Charting.ChartType.BarHL;

			// Grid height comes from the INI file, with 330 as the default. The 3D branch below
			// overrides the whole grid size with fixed values.
			gsnwcTimeSeries.Chart.Grid.Size = new Size(660,Program.getIntFromINI("CONFIDENCE_AND_TOLERANCE_INTERVALS", "GRID_HEIGHT", 330));

			if (Program.optionsInUse.cbx3D.Checked)
			{
				gsnwcTimeSeries.Chart.Grid.Border.EdgeEffectType = GraphicsServer.GSNet.Charting.EdgeEffectType.DropShadow;

				gsnwcTimeSeries.Chart.Grid.Border.GradientDropShadowColor = Color.Gray;

				gsnwcTimeSeries.Chart.Grid.Border.ShadowDistance = 20;

				gsnwcTimeSeries.Chart.Grid.Size = new Size(600, 370);

				gsnwcTimeSeries.Chart.Grid.Location = new Point(71, 75);
				gsnwcTimeSeries.Chart.Grid.MarginAxisBottom = 1;
				gsnwcTimeSeries.Chart.Grid.MarginAxisTop = 1;
				gsnwcTimeSeries.Chart.Grid.MarginAxisLeft = 1;
				gsnwcTimeSeries.Chart.Grid.Border.EdgeEffectType = GraphicsServer.GSNet.Charting.EdgeEffectType.FourCorners;

				gsnwcTimeSeries.Chart.Grid.MarginAxisRight = 1;

				gsnwcTimeSeries.Chart.SetGridLeftTitle(" ");
			}

			gsnwcTimeSeries.Chart.Legend.IsVisible = false;

			// Series are cleared here and again before binding, so no series from an earlier chart
			// remain on this one.
			gsnwcTimeSeries.Chart.RemoveAllSeries ();

			GraphicsServer.GSNet.SeriesData.Series mySeries01 = new GraphicsServer.GSNet.SeriesData.Series ("NonExceedances");
			GraphicsServer.GSNet.SeriesData.Series mySeries02 = new GraphicsServer.GSNet.SeriesData.Series ("Exceedances");
			GraphicsServer.GSNet.SeriesData.Series mySeries03 = new GraphicsServer.GSNet.SeriesData.Series ("Invisible");

			// These are fixed 256-slot buffers, filled in step by the nonexceedance and exceedance
			// counters and trimmed to those counts before binding. The two-slot arrays feed the
			// invisible series.
			double[] values_close_higher = new double[256];
			double[] values_close_lower = new double[256];
			double[] aiXNonexceedances = new double[256];
			double[] values_close_higherExc = new double[256];
			double[] values_close_lowerExc = new double[256];
			double[] aiXExceedances = new double[256];
			double[] values_close_higherInv = new double[2];
			double[] values_close_lowerInv = new double[2];
			double[] dates_Invisible = new double[2];

			bool fHaveAsk1perc = false;
			bool fHaveAskNotTheDefault = false;
			bool fHaveAskedAboutNormalityAlpha = false;
			bool fHaveAstroskedNP = false;

			// The X position starts at 1 and advances only for points that produce limits, so a
			// skipped point leaves no gap on the axis.
			int iScatterCount= 1;
			int iNonexceedanceCount = 0;
			int iExceedanceCount = 0;
			// Tracks the largest upper limit across points; it sets the Y axis label format.
			double fMaxValue = double.MinValue;
			string sNormalityTestsUsed = "";

			// Each point resets its transformation and NP flags. Only the Cohen's answers and the
			// chart-wide flags carry from one point to the next.
			foreach (int iTheseQualifyingPointsIndex in Program.gValues.selectedMPIndices())
			{
				sNormalityTestUsed = "Param.";
				bool fNPBecauseOfOtherReason = false;
				bool fThisMPExceeds = false;

				xformation = new Stats.Transformation (Stats.Transformation.WhatTransformation.None);

				MonitoringPoint ampMWCurrent = MonitoringPoint.ampMPs [iTheseQualifyingPointsIndex];

				Log.log (Program.strMP + " " + ampMWCurrent.strName, Log.LogPriority.d_alsoBatchLog);

				DataStore dataStore = Program.gValues.getThisMP (iTheseQualifyingPointsIndex);

				aiNs[iScatterCount] = dataStore.Count;

				// Points with fewer than four samples get no interval. Their name in the shared
				// point list is blanked, and iScatterCount does not advance.
				if (aiNs[iScatterCount] < 4)
				{
					Log.log ("Insufficient sample size (n = " + aiNs[iScatterCount].ToString() + ", minimum = 4)", Log.LogPriority.d_alsoBatchLog);
					MonitoringPoint.ampMPs[iTheseQualifyingPointsIndex].strName = "";
					continue;
				}

				apples = dataStore.toDoubleArray (false);

				// The untransformed mean and standard deviation are kept for the summary row and
				// the extra data points. fAvg and fStd may later be replaced by transformed or
				// adjusted values.
				double fPrenormalityAvg = Stats.average(apples);
				double fPrenormalityStd = Stats.standardDeviation(apples);

				double fAvg = fPrenormalityAvg;
				double fStd = fPrenormalityStd;

				double fPercentNDs = dataStore.percentNDs(true, false);
				Log.log ("% non-detects = " + fPercentNDs.ToString());

				// Both NP triggers can fire for one point; each runs the NP interval and appends
				// its own tag. The non-detect trigger compares the percentage against the option
				// text, parsed with 50 as the default.
				if (bAllWellsNP)
				{
					ComplianceLimits.np_confidence_intrvl(apples);

					sNormalityTestUsed = "NP (selected)";
					astrExtraWellText[iScatterCount] += " NP(selected)";
					fNPBecauseOfOtherReason = true;
					fHaveAstroskedNP = true;
				}

				if (Program.optionsInUse.conf_mtbxNPWhenNDsGreaterThan.Text != "" && fPercentNDs > Util.safeFloatParse(Program.optionsInUse.conf_mtbxNPWhenNDsGreaterThan.Text, "ND cutoff", 50f))
				{
					ComplianceLimits.np_confidence_intrvl(apples);

					sNormalityTestUsed = "NP (NDs)";

					astrExtraWellText[iScatterCount] += " NP(NDs)";
					fNPBecauseOfOtherReason = true;
					fHaveAstroskedNP = true;
				}

				// This is the parametric path: optional normality test and transformation,
				// optional non-detect adjustment, and a possible fall back to NP.
				if (!fNPBecauseOfOtherReason)
				{
					Log.log("");
					Log.log ("Background mean = " + fAvg.ToString());
					Log.log ("Background standard deviation = " + fStd.ToString());

					if (!bAllWellsNP && Program.optionsInUse.conf_cbxTestForNormality.Checked)
					{
						Normality.setNormalityTest (Program.optionsInUse.conf_cmbxNormalityTest.Text);

						// When the alpha choice is not a fixed "at alpha = " value, alpha depends
						// on n. Below 10 it is 0.1, 10 to 19 gives 0.05, and 20 or more gives
						// 0.01; for example n = 12 gives 0.05. A fixed choice is parsed from the
						// text after its prefix, and a disabled alpha box means 0.05.
						if (Program.optionsInUse.conf_cmbxNormalityAlpha.Enabled)
						{
							if (!Program.optionsInUse.conf_cmbxNormalityAlpha.Text.ToLower().Contains("at alpha = "))
							{
								Normality.Alpha = (aiNs [iScatterCount] < 10 ? (float)0.1 : aiNs [iScatterCount] < 20 ? (float)0.05 : (float)0.01);
							}
							else
							{
								Normality.Alpha = float.Parse(Program.optionsInUse.conf_cmbxNormalityAlpha.Text.Replace ("at Alpha = ", ""));
							}
						}
						else
						{
							Normality.Alpha = (float)0.05;
						}

						// xformation1 stays null unless never-transform or a specific
						// transformation is selected. The specific choice is checked second, so it
						// wins if both are set.
						Stats.Transformation xformation1 = null;
						if (Program.optionsInUse.conf_rbtnNeverTransform.Checked)
						{
							Log.log("never transform is checked");
							xformation1 = new Stats.Transformation (Stats.Transformation.WhatTransformation.None);
						}

						if (Program.optionsInUse.conf_rbtnUseSpecificTransformation.Checked)
						{
							Log.log("use specific transform = " + Program.optionsInUse.conf_cmbxTransformation.Text);
							xformation1 = new Stats.Transformation(Program.optionsInUse.conf_cmbxTransformation.Text);
						}

						xformation = dataStore.runNormalityTestAndTransform (xformation1,
							Program.optionsInUse.conf_rbtnUseLadderOfPowers.Checked && Program.optionsInUse.conf_rbtnUseLadderOfPowers.Enabled,
							Program.optionsInUse.conf_cbxUseBestWStat.Checked, false, false);

						// A null result switches this point to the NP interval. The log explains
						// which normality test rejected the data, at which alpha, and after which
						// transformation.
						if (xformation == null)
						{
							Log.log ("Unable to normalize distribution, substituting non-parametric test", Log.LogPriority.d_alsoBatchLog);
							ComplianceLimits.np_confidence_intrvl(apples);
							Log.log ("Non-parametric test used because the " + Util.expand (Normality.actualNormalityTest.ToString ()) + " normality test showed the data to be non-normal" + (Normality.actualNormalityTest == Normality.NormalityTest.CoefficientOfVariation ? "" : " at the " + Normality.Alpha.ToString () + " alpha level") + (
								(xformation1 != null && !xformation1.nonTransform) ? " after " + xformation1.LongName () : "") + ".");
							sNormalityTestUsed = "NP (normality)";

							astrExtraWellText [iScatterCount] += " NP(normality)";

							fNPBecauseOfOtherReason = true;
							fHaveAstroskedNP = true;
						}

						// Collects the distinct normality test names joined with " & ". The footer
						// shows "multiple" when the list holds more than one.
						if (!sNormalityTestsUsed.Contains(Util.expand(Normality.actualNormalityTest.ToString())))
						{
							sNormalityTestsUsed += (sNormalityTestsUsed == "" ? "" : " & ") + Util.expand(Normality.actualNormalityTest.ToString());
						}
					}

					// Without normality testing, a selected specific transformation is still
					// applied.
					if (!bAllWellsNP && Program.optionsInUse.conf_rbtnUseSpecificTransformation.Checked && !Program.optionsInUse.conf_cbxTestForNormality.Checked)
					{
						Log.log("use specific transform = " + Program.optionsInUse.conf_cmbxTransformation.Text);
						xformation = new Stats.Transformation(Program.optionsInUse.conf_cmbxTransformation.Text);
					}
						
					if (!fNPBecauseOfOtherReason && !xformation.nonTransform)
					{
						if (!dataStore.transform (xformation, true))
						{
							return false;
						}
						apples = dataStore.toDoubleArray (false);
						fAvg = Stats.average (apples);
						fStd = Stats.standardDeviation (apples);

						Log.log("");
						Log.log ("Transformed mean = " + fAvg.ToString());
						Log.log ("Transformed standard deviation = " + fStd.ToString());
					}

					if (!bAllWellsNP && !fNPBecauseOfOtherReason)
					{
						// Limits Refinement Methods - non-parametric vs. Cohen's Adjustment (w Kaplan-Meier adjustment applied if there are NDs present)
						sTransformation = "None";
						// There are two non-detect thresholds. The first selects
						// conf_cmbxNDAdjust1 unless it is "None"; the second, when enabled and
						// exceeded, overrides it with conf_cmbxNDAdjust2.
						if (fPercentNDs > Util.safeDoubleParse(Program.optionsInUse.conf_mtbxUseNDAdjustWhenNDsGreaterThan1.Text, "ND cutoff percentage", 50) && Program.optionsInUse.conf_cmbxNDAdjust1.Text != "None")
						{
							sTransformation = Program.optionsInUse.conf_cmbxNDAdjust1.Text;
							Log.log("Because NDs are > " + Program.optionsInUse.conf_mtbxUseNDAdjustWhenNDsGreaterThan1.Text + "%, " + sTransformation + " will be used");
						}

						if (Program.optionsInUse.conf_mtbxUseNDAdjustWhenNDsGreaterThan2.Enabled && fPercentNDs > Util.safeDoubleParse(Program.optionsInUse.conf_mtbxUseNDAdjustWhenNDsGreaterThan2.Text, "ND cutoff percentage", 50))
						{
							sTransformation = Program.optionsInUse.conf_cmbxNDAdjust2.Text;
							Log.log("Optional further refinement triggered - because NDs are > " + Program.optionsInUse.conf_mtbxUseNDAdjustWhenNDsGreaterThan2.Text + "%, " + sTransformation + " will be used");
						}
						// Shortens the name and swaps apostrophes for backticks, because the
						// summary row string uses single quotes as delimiters. For example,
						// "Cohen's Adjustment" becomes "Cohen`s", which still matches the
						// Contains("Cohen") tests.
						sTransformation = sTransformation.Replace (" Adjustment", "");
						sTransformation = sTransformation.Replace ("'", "`");

						// Cohen's on a transformed store needs a decision. Batch mode follows the
						// COHENS_WITH_POWER_TRANSFORM INI key, where the default of false means
						// NP. Interactive mode asks and reuses the answer for later points.
						if (sTransformation.Contains ("Cohen") && !dataStore.transformation.nonTransform)
						{
							if (Program.bBatchMode)
							{
								if (Program.getFromINI ("STATS", "COHENS_WITH_POWER_TRANSFORM", "false").ToLower () == "false")
								{
									Log.log ("Cohen's Adjustment will not be run on transformed data, per option set in Belrilin.ini.  Substituting non-parametric test...", Log.LogPriority.d_alsoBatchLog);
									// The point is fetched again from the shared data before the
									// NP interval, rather than reusing the store this method
									// transformed.
									dataStore = Program.gValues.getThisMP (iTheseQualifyingPointsIndex);
									apples = dataStore.toDoubleArray (false);
									fAvg = Stats.average (apples);
									fStd = Stats.standardDeviation (apples);
									ComplianceLimits.np_confidence_intrvl (apples);
									sNormalityTestUsed = "NP (Cohens/xfrm)";
									astrExtraWellText [iScatterCount] += " NP(Cohen/xfrm)";
									fNPBecauseOfOtherReason = true;
									fHaveAstroskedNP = true;
								} 
								else
								{
									Log.log ("Running Cohen's Adjustment despite power transformation.  This is an option set in Belrilin.ini.  Continuing with parametric test...");
								}
							}
							else
							{
								string response;
								// A previous NP answer is checked first, so it takes precedence
								// over a previous Param. answer. Cancel aborts the whole run.
								if (fHaveAskedAboutPostPowerCohens)
								{
									response = "NP";
								} 
								else if (fHaveAskedAboutCohens)
								{
									response = "Param.";
								}
								else
								{
									response = Util.request ("Cohen's Adjustment on transformed data may lead to inappropriate limits." +
										"  Press NP to substitute the non-parametric test or Param. to continue with Cohen's Adjustment and the parametric test.",
										MessageBoxIcon.Question, new string [] { "NP", "Param.", "Cancel" });
								}

								Log.log ("Promting user as to whether to run Cohen's Adj. with power transformation.  User response=" + response);
								if (response == "Cancel")
								{
									return false;
								}

								if (response == "NP")
								{
									dataStore = Program.gValues.getThisMP (iTheseQualifyingPointsIndex);
									apples = dataStore.toDoubleArray (false);
									ComplianceLimits.np_confidence_intrvl(apples);
									sNormalityTestUsed = "NP (Cohens/xform)";
									astrExtraWellText[iScatterCount] += " NP(Cohen/xfrm)";
									fNPBecauseOfOtherReason = true;
									fHaveAskedAboutPostPowerCohens = true;
									fHaveAstroskedNP = true;
								} 
								else
								{
									fHaveAskedAboutCohens = true;
								}
							}
						}
					}

					// Cohen's, Aitchison's and Kaplan-Meier each supply fAvg and fStd; a failure
					// resets the label to "None". Cohen's and Aitchison's take them as out
					// parameters, so a failed call still overwrites them; Kaplan-Meier takes them
					// by ref and starts from the current values.
					if (fNPBecauseOfOtherReason)
					{
						fHaveAstroskedNP = true;
						sTransformation = "None";
					} 
					else
					{
						// calcultate the mean and s.d. per the method chosen
						if (sTransformation.Contains ("Cohen") && !Stats.cohens (dataStore, out fAvg, out fStd))
						{
							Log.log ("Cohen's failed");
							sTransformation = "None"; // something failed
						}

						if (sTransformation.Contains ("Aitchison") && !Stats.aitchisons (dataStore, out fAvg, out fStd))
						{
							Log.log ("Aitchison's failed");
							sTransformation = "None"; // something failed
						}

						if (sTransformation.Contains ("Meier") && !Stats.KaplanMeier (dataStore, ref fAvg, ref fStd, strIntraWellName))
						{
							sTransformation = "None"; // something failed
							Log.log ("Kaplan-Meier failed");
						}
					}

					if (sTransformation!="None")
					{
						astrExtraWellText[iScatterCount] += " " + sTransformation;
					}
				}

				if (!fNPBecauseOfOtherReason)
				{
					// A transformed point rebuilds apples from the store, so n counts the
					// transformed values. The limits come back in transformed units and are
					// untransformed before the comparison.
					if (!dataStore.transformation.nonTransform)
					{
						astrExtraWellText[iScatterCount] += " " + dataStore.transformation.abbreviatedName();
						apples = dataStore.toDoubleArray(false);
					}

					// Results are read from ComplianceLimits.upperLimit, lowerLimit and wellAlpha.
					// NP points read the same fields after np_confidence_intrvl.
					ComplianceLimits.confidence_intrvl(apples.Length, fAvg, fStd);
					// This flag is set whenever a parametric interval is computed. It chooses the
					// chart title and whether the normality footer appears.
					fHaveAskedAboutNormalityAlpha = true;

					if (!dataStore.transformation.nonTransform)
					{
						ComplianceLimits.upperLimit = dataStore.transformation.untransform(ComplianceLimits.upperLimit, true);
						ComplianceLimits.lowerLimit = dataStore.transformation.untransform(ComplianceLimits.lowerLimit, true);
					}

					// Negative lower limits are raised to zero by default. If the constituent name
					// contains "radium", the limit is clamped only when CONF_INT_RADIUM_MIN_ZERO
					// is true, which defaults to false. For other constituents it stays negative
					// only when CONF_INT_MIN_ZERO is false; for example, -0.3 with no INI key
					// becomes 0.0.
					if (ComplianceLimits.lowerLimit < 0)
					{
						Log.log ("Lower compliance limit < 0.0.");
						if (Program.strCurrentConstituent.ToLower ().Contains ("radium"))
						{
							if (Program.getFromINI ("CONFIDENCE_AND_TOLERANCE_INTERVALS", "CONF_INT_RADIUM_MIN_ZERO", "false").ToLower () == "true")
							{
								Log.log ("CONF_INT_RADIUM_MIN_ZERO=true in INI file: setting lower compliance limit to zero.");
								ComplianceLimits.lowerLimit = Math.Max (ComplianceLimits.lowerLimit, 0.0);
							}
							else{
								Log.log ("Constituent name contains Radium, so not setting lower compliance limit to zero.");
							}
						} 
						else if (Program.getFromINI ("CONFIDENCE_AND_TOLERANCE_INTERVALS", "CONF_INT_MIN_ZERO", "true").ToLower () == "false")
						{
							Log.log ("CONF_INT_MIN_ZERO=false in INI file: not setting lower compliance limit to zero.");
						} 
						else {
							Log.log ("Setting lower compliance limit to zero.");
							ComplianceLimits.lowerLimit = Math.Max (ComplianceLimits.lowerLimit, 0.0);
						}
					}
				}

				Log.log ("Upper limit = " + ComplianceLimits.upperLimit.ToString());
				Log.log ("Lower limit = " + ComplianceLimits.lowerLimit.ToString());

				// fMaxValue drives only the Y label format mask; the axis range is set separately
				// from the chart layout.
				if (ComplianceLimits.upperLimit > fMaxValue)
				{
					fMaxValue = ComplianceLimits.upperLimit;
				}

				// this is where the decision to evalute prior to proceding to the summary screen is made
				if ((ComplianceLimits.lowerLimit > CLA) || (((Program.optionsInUse.conf_cbx2Tail.Checked || Util.autoTwoTail()) && ComplianceLimits.upperLimit < CLB)) || (Program.optionsInUse.conf_cbxCorrectiveAction.Checked && ComplianceLimits.upperLimit > CLA))
				{
					// This branch is reached in three cases: the whole interval lies above CLA; in
					// two-tailed mode, it lies wholly below CLB; or in corrective action mode, its
					// upper end is above CLA. With CLA = 10 and an interval of 8 to 12, only
					// corrective action mode counts an exceedance. bExceeds is shared form state.
					bExceeds = true;
					fThisMPExceeds = true;

					Log.log ("Exceeds compliance limit");

					// The exceedance and nonexceedance arrays are filled in step, with the point's
					// X position in the third array, so each bar series holds only its own points.
					values_close_lowerExc[iExceedanceCount] = ComplianceLimits.upperLimit;
					values_close_higherExc[iExceedanceCount] = ComplianceLimits.lowerLimit;
					aiXExceedances[iExceedanceCount++] = iScatterCount; // the well

					// The leading asterisk matches the asterisk added to the footer's exceedance
					// sentence when more than one point is selected.
					if (Program.gValues.selectedMPIndices().Count > 1)
					{
						astrExtraWellText[iScatterCount] = "*" + astrExtraWellText[iScatterCount];
					}
				}
				else // do not exceed compliance
				{
					Log.log ("Compliance limit not exceeded");
						
					values_close_lower[iNonexceedanceCount] = ComplianceLimits.upperLimit;
					values_close_higher[iNonexceedanceCount] = ComplianceLimits.lowerLimit;
					aiXNonexceedances[iNonexceedanceCount++] = iScatterCount; // the well
				}

				// Writes one summary row per point as a single quoted, comma-separated string. It
				// mixes the untransformed mean and deviation with the final limits; sCLB reads
				// "n/a" outside two-tailed mode.
				Program.currentSummaryTable.AddOneRow(ampMWCurrent.strName, "'" + Util.autoFormat(ComplianceLimits.upperLimit) + "','" + Util.autoFormat(ComplianceLimits.lowerLimit) +
					"','" + Util.autoFormat(sCLA) + "','" + Util.autoFormat(sCLB) + "','" + (fThisMPExceeds ? "Yes" : "No") + "','" + apples.Length.ToString() +
					"','" + Util.autoFormat(fPrenormalityAvg) + "','" + Util.autoFormat(fPrenormalityStd) + "','" + Util.autoFormat(fPercentNDs) +
					"','" + sTransformation + "','" + dataStore.transformation.abbreviatedName() + "','" + Util.autoFormat(ComplianceLimits.wellAlpha) + "','" + sNormalityTestUsed + "',' ',true");

				// The footer reports 0.01 as the default per-point alpha. Any other value is
				// appended to the point's text, with "/tail" in two-tailed mode.
				if (ComplianceLimits.wellAlpha == 0.01)
				{
					fHaveAsk1perc = true;
				}
				else
				{
					fHaveAskNotTheDefault = true;
					astrExtraWellText[iScatterCount] += " " + ComplianceLimits.wellAlpha.ToString("α") + "=" + ComplianceLimits.wellAlpha.ToString();

					if (Program.optionsInUse.conf_cbx2Tail.Checked || Util.autoTwoTail())
					{
						astrExtraWellText[iScatterCount] += "/tail";
					}
				}

				// This template carries the point's MP index. It is cloned four times to append
				// the mean, standard deviation, upper limit and lower limit to the shared data
				// under dateOffset 50001 to 50004. That order matches the extra row labels added
				// at the end. Each value goes through autoFormat and back, so it equals its
				// formatted text.
				DataPoint singleDataPoint = new DataPoint {
					MPIndex = dataStore[0].MPIndex,
					active = true,
					altval = null,
					fTransformedVal = double.NaN
				};

				DataPoint dataPointCopy;

				dataPointCopy = singleDataPoint.clone();
				dataPointCopy.observed = double.Parse(Util.autoFormat(fPrenormalityAvg));
				dataPointCopy.dateOffset = 50001;
				Program.gValues.Add (dataPointCopy);

				dataPointCopy = singleDataPoint.clone();
				dataPointCopy.observed = double.Parse(Util.autoFormat(fPrenormalityStd));
				dataPointCopy.dateOffset = 50002;
				Program.gValues.Add (dataPointCopy);

				dataPointCopy = singleDataPoint.clone();
				dataPointCopy.observed = double.Parse(Util.autoFormat(ComplianceLimits.upperLimit));
				dataPointCopy.dateOffset = 50003;
				Program.gValues.Add(dataPointCopy);

				dataPointCopy = singleDataPoint.clone();
				dataPointCopy.observed = double.Parse(Util.autoFormat(ComplianceLimits.lowerLimit));
				dataPointCopy.dateOffset = 50004;
				Program.gValues.Add (dataPointCopy);

				iScatterCount++;
			}

			// If iScatterCount is still 1, no point had enough samples, so there is nothing to
			// draw.
			if (iScatterCount == 1)
			{
				Log.log("Unable to generate limits.", Log.LogPriority.d_alsoBatchLog);
				return false;
			}

			// Writes a zero count into the slot just after the last plotted point.
			aiNs [iScatterCount] = 0;

			// The invisible series has two zero-value points at x = 0 and x = iScatterCount. With
			// three plotted points at 1 to 3, they sit at 0 and 4.
			dates_Invisible [0] = 0;
			values_close_higherInv [0] = 0;
			values_close_lowerInv [0] = 0;

			dates_Invisible [1] = iScatterCount;
			values_close_higherInv [1] = 0;
			values_close_lowerInv [1] = 0;

			gsnwcTimeSeries.Chart.RemoveAllSeries ();

			// Trimming to the counts leaves only filled slots. Each series binds its two value
			// arrays to paired components and its X positions to component 0.
			System.Array.Resize (ref values_close_higher, iNonexceedanceCount);
			System.Array.Resize (ref values_close_lower, iNonexceedanceCount);
			System.Array.Resize (ref aiXNonexceedances, iNonexceedanceCount);
			dataProvider = new GraphicsServer.GSNet.SeriesData.ArrayDataProvider (values_close_higher); // nonexceedance
			mySeries01.BindComponent ((SeriesComponent) 7, (object)dataProvider, (object)string.Empty);
			dataProvider = new GraphicsServer.GSNet.SeriesData.ArrayDataProvider (values_close_higher); // nonexceedance
			mySeries01.BindComponent ((SeriesComponent) 5, (object)dataProvider, (object)string.Empty);
			dataProvider = new GraphicsServer.GSNet.SeriesData.ArrayDataProvider (values_close_lower); // nonexceedance
			mySeries01.BindComponent ((SeriesComponent) 8, (object)dataProvider, (object)string.Empty);
			dataProvider = new GraphicsServer.GSNet.SeriesData.ArrayDataProvider (values_close_lower);  // nonexceedance
			mySeries01.BindComponent ((SeriesComponent) 6, (object)dataProvider, (object)string.Empty);
			dataProvider = new GraphicsServer.GSNet.SeriesData.ArrayDataProvider (aiXNonexceedances); // nonexceedance
			mySeries01.BindComponent ((SeriesComponent) 0, (object)dataProvider, (object)string.Empty);
			gsnwcTimeSeries.Chart.AddSeries (mySeries01);

			System.Array.Resize (ref values_close_higherExc, iExceedanceCount);
			System.Array.Resize (ref values_close_lowerExc, iExceedanceCount);
			System.Array.Resize (ref aiXExceedances, iExceedanceCount);
			dataProvider = new GraphicsServer.GSNet.SeriesData.ArrayDataProvider(values_close_higherExc); // exceedance
			mySeries02.BindComponent((SeriesComponent) 7, (object) dataProvider, (object) string.Empty);
			dataProvider = new GraphicsServer.GSNet.SeriesData.ArrayDataProvider(values_close_higherExc); // exceedance
			mySeries02.BindComponent((SeriesComponent) 5, (object) dataProvider, (object) string.Empty);
			dataProvider = new GraphicsServer.GSNet.SeriesData.ArrayDataProvider(values_close_lowerExc); // exceedance
			mySeries02.BindComponent((SeriesComponent) 8, (object) dataProvider, (object) string.Empty);
			dataProvider = new GraphicsServer.GSNet.SeriesData.ArrayDataProvider(values_close_lowerExc); // exceedance
			mySeries02.BindComponent((SeriesComponent) 6, (object) dataProvider, (object) string.Empty);
			dataProvider = new GraphicsServer.GSNet.SeriesData.ArrayDataProvider(aiXExceedances); // exceedance
			mySeries02.BindComponent((SeriesComponent) 0, (object) dataProvider, (object) string.Empty);
			gsnwcTimeSeries.Chart.AddSeries(mySeries02);

			dataProvider = new GraphicsServer.GSNet.SeriesData.ArrayDataProvider (values_close_higherInv);
			mySeries03.BindComponent ((SeriesComponent) 7, (object)dataProvider, (object)string.Empty);
			dataProvider = new GraphicsServer.GSNet.SeriesData.ArrayDataProvider (values_close_higherInv);
			mySeries03.BindComponent ((SeriesComponent) 5, (object)dataProvider, (object)string.Empty);
			dataProvider = new GraphicsServer.GSNet.SeriesData.ArrayDataProvider (values_close_lowerInv);
			mySeries03.BindComponent ((SeriesComponent) 8, (object)dataProvider, (object)string.Empty);
			dataProvider = new GraphicsServer.GSNet.SeriesData.ArrayDataProvider (values_close_lowerInv);
			mySeries03.BindComponent ((SeriesComponent) 6, (object)dataProvider, (object)string.Empty);
			dataProvider = new GraphicsServer.GSNet.SeriesData.ArrayDataProvider (dates_Invisible);
			mySeries03.BindComponent ((SeriesComponent) 0, (object)dataProvider, (object)string.Empty);
			gsnwcTimeSeries.Chart.AddSeries (mySeries03);

			// Drawings are fetched by index 0, 1 and 2, the order in which the series were added.
			// Box width shrinks as points are added: with three points iScatterCount is 4, giving
			// 21.
			GraphicsServer.GSNet.Charting.SeriesDrawing seriesDrawingNonexceedances = gsnwcTimeSeries.Chart.GetSeriesDrawing (0);
			seriesDrawingNonexceedances.ColorCloseLower = (Program.optionsInUse.cbxBlackAndWhiteOutput.Checked ? Color.White : Program.clrBarColor);
			seriesDrawingNonexceedances.ColorCloseHigher = (Program.optionsInUse.cbxBlackAndWhiteOutput.Checked ? Color.White : Program.clrBarColor);
			seriesDrawingNonexceedances.CandleStickBoxWidth = (25 - iScatterCount);
			seriesDrawingNonexceedances.MarkerLine.Color = (Program.optionsInUse.cbxBlackAndWhiteOutput.Checked ? Color.Black: Color.DarkBlue);
			seriesDrawingNonexceedances.MarkerLine.Thickness = 1;

			GraphicsServer.GSNet.Charting.SeriesDrawing seriesDrawingExceedances = gsnwcTimeSeries.Chart.GetSeriesDrawing (1);
			seriesDrawingExceedances.ColorCloseLower = (Program.optionsInUse.cbxBlackAndWhiteOutput.Checked ? Color.White : Program.clrBarColor);
			seriesDrawingExceedances.ColorCloseHigher = (Program.optionsInUse.cbxBlackAndWhiteOutput.Checked ? Color.White : Program.clrBarColor);
			seriesDrawingExceedances.CandleStickBoxWidth = (25 - iScatterCount);
			seriesDrawingExceedances.MarkerLine.Color = (Program.optionsInUse.cbxBlackAndWhiteOutput.Checked ? Color.Black : Color.DarkRed);
			seriesDrawingExceedances.MarkerLine.Thickness = 2;

			GraphicsServer.GSNet.Charting.SeriesDrawing seriesDrawingInvisible = gsnwcTimeSeries.Chart.GetSeriesDrawing (2);
			seriesDrawingInvisible.CandleStickBoxWidth = 0;

			// X tick labels are hidden by full transparency, while Y labels stay visible.
			gsnwcTimeSeries.Chart.Grid.AxisX.AxisMode = GraphicsServer.GSNet.Charting.AxisMode.ArrayItem;
			gsnwcTimeSeries.Chart.Grid.AxisX.MajorTickCount = 1;
			gsnwcTimeSeries.Chart.Grid.AxisX.LabelProperties.TextTransparency = 100;
			gsnwcTimeSeries.Chart.Grid.AxisY.LabelProperties.TextTransparency = 0;


			string sText = "";
			// The asterisk appears only when more than one point is selected, matching the
			// asterisks on exceeding points.
			if (iExceedanceCount > 0)
			{
				sText = "Compliance limit is exceeded." + (Program.gValues.selectedMPIndices().Count > 1 ? "*" : "");
			} else
			{
				sText = "Compliance Limit is not exceeded.";
			}

			// The alpha sentence appears only if some point used 0.01. "except as noted" is added
			// when another point used a different alpha.
			if (fHaveAsk1perc)
			{
				sText += "  Per-" + Program.strMP.ToLower() + " alpha = 0.01" + (fHaveAskNotTheDefault ? " except as noted.": ".");
			}

			// The normality part appears only when normality testing is on and some parametric
			// interval ran. The alpha note is left out for multiple tests or for a test whose name
			// contains "Square". Otherwise it gives either the n-based rule or the fixed choice.
			if (!bAllWellsNP && Program.optionsInUse.conf_cbxTestForNormality.Checked && fHaveAskedAboutNormalityAlpha)
			{
				sText += "  Normality Test: " + ((sNormalityTestsUsed.Contains("&"))? "multiple": sNormalityTestsUsed);
				if (!sNormalityTestsUsed.Contains("Square") && !sNormalityTestsUsed.Contains("&") && Program.optionsInUse.conf_cmbxNormalityAlpha.Enabled)
				{
					if (!Program.optionsInUse.conf_cmbxNormalityAlpha.Text.ToLower().Contains("at alpha = "))
					{
						sText += ", alpha based on n.";
					}
					else
					{
						sText += " " + Program.optionsInUse.conf_cmbxNormalityAlpha.Text + ".";
					}
				}
			}

			gsnwcTimeSeries.Chart.AnnotationList.GetAnnotation ("title second line").Text = sText;

			// The label format follows the largest upper limit, and the 3D axis copies the same
			// mask.
			gsnwcTimeSeries.Chart.Grid.AxisY.LabelFormatMask = Util.getFormatString(fMaxValue);
			gsnwcTimeSeries.Chart.Grid.Axis3DY.LabelFormatMask = gsnwcTimeSeries.Chart.Grid.AxisY.LabelFormatMask; // 3D Axis will be shown by default

			gsnwcTimeSeries.Chart.Grid.AxisY.LabelProperties.Font = new Font (ini.fontFamGraph, 8 * Program.optionsInUse.fFontScale);

			GraphicsServer.GSNet.Charting.Annotation annotation02 = gsnwcTimeSeries.Chart.GetGridLeftTitle ();
			annotation02.Size = new System.Drawing.Size ((int)(15 * Program.optionsInUse.fFontScale), (int)(200 * Program.optionsInUse.fFontScale));
			annotation02.Location = new System.Drawing.Point (annotation02.Location.X, 170);

			// Without diagonal labels the grid height grows by 6 percent; for example, 330 becomes
			// 349.
			if (Program.getFromINI("CONFIDENCE_AND_TOLERANCE_INTERVALS", "DIAGONAL_LABELS", "TRUE").ToUpper() == "FALSE")
			{
				gsnwcTimeSeries.Chart.Grid.Size = new Size (gsnwcTimeSeries.Chart.Grid.Size.Width, (int)(gsnwcTimeSeries.Chart.Grid.Size.Height * 1.06));
			}

			// Chart Title
			if (fHaveAstroskedNP && fHaveAskedAboutNormalityAlpha)
			{
				// The mixed title is used when both NP and parametric points occurred. The
				// parametric title is used when some parametric interval ran and no point was NP.
				// The NP title is used when no parametric interval ran.
				gsnwcTimeSeries.Chart.ChartTitle.Text = "Parametric and Non-Parametric (NP) Confidence Interval";
			} 
			else if (fHaveAskedAboutNormalityAlpha)
			{
				gsnwcTimeSeries.Chart.ChartTitle.Text = "Parametric Confidence Interval";
			} 
			else
			{
				gsnwcTimeSeries.Chart.ChartTitle.Text = "Non-Parametric Confidence Interval";
			}

			if (Program.optionsInUse.conf_cbxCorrectiveAction.Checked)
			{
				gsnwcTimeSeries.Chart.ChartTitle.Text += ", Corrective Action Mode";
			}

			// The layout must be recalculated before the active axis range is read.
			gsnwcTimeSeries.Chart.RecalcLayout();

			double fMinYAxisValue = gsnwcTimeSeries.Chart.Grid.AxisY.GetActiveMinValue();
			double fMaxYAxisValue = gsnwcTimeSeries.Chart.Grid.AxisY.GetActiveMaxValue();

			// The range is widened so the limit lines fit: the max rises to CLA if the calculated
			// max is below it. In two-tailed mode the min falls to CLB if the calculated min is
			// above it. Both values are then smoothed and applied to the 2D and 3D axes.
			if (gsnwcTimeSeries.Chart.Grid.AxisY.GetCalculatedMaxValue() < CLA)
			{
				fMaxYAxisValue = CLA;
			}

			if (Program.optionsInUse.conf_cbx2Tail.Checked || Util.autoTwoTail())
			{
				if (gsnwcTimeSeries.Chart.Grid.AxisY.GetCalculatedMinValue() > CLB)
				{
					fMinYAxisValue = CLB;
				}
			}

			Util.smooth(ref fMinYAxisValue, ref fMaxYAxisValue);

			gsnwcTimeSeries.Chart.Grid.AxisY.MinAxisValueUser = fMinYAxisValue;
			gsnwcTimeSeries.Chart.Grid.Axis3DY.MinAxisValueUser = fMinYAxisValue;

			gsnwcTimeSeries.Chart.Grid.AxisY.MaxAxisValueUser = fMaxYAxisValue;
			gsnwcTimeSeries.Chart.Grid.Axis3DY.MaxAxisValueUser = fMaxYAxisValue;

			gsnwcTimeSeries.Chart.Grid.AxisY.AxisScale = GraphicsServer.GSNet.Charting.AxisScaleType.Linear;
			gsnwcTimeSeries.Chart.Grid.Axis3DY.AxisScale = GraphicsServer.GSNet.Charting.AxisScaleType.Linear;

			((GraphicsServer.GSNet.Charting.Axis2DLinear)gsnwcTimeSeries.Chart.Grid.AxisY).DrawingOrigin = GraphicsServer.GSNet.Charting.DrawingOrigin.Min;
			gsnwcTimeSeries.Chart.Grid.AxisY.TickMode = GraphicsServer.GSNet.Charting.TickMode.Auto;

			// Lets the user set Y max interactively. A non-numeric answer keeps the computed
			// maximum, and any exception is ignored.
			if (Program.optionsInUse.cbxUserSetScale.Checked && !Program.bBatchMode)
			{
				try
				{
					string response = Util.ask("Enter Y Max:", gsnwcTimeSeries.Chart.Grid.AxisY.GetActiveMaxValue().ToString());
					if (Stats.isNumber(response))
					{
						gsnwcTimeSeries.Chart.Grid.AxisY.MaxAxisValueUser = double.Parse(response);
						gsnwcTimeSeries.Chart.Grid.Axis3DY.MaxAxisValueUser = gsnwcTimeSeries.Chart.Grid.AxisY.MaxAxisValueUser;
					}
				} 
				catch (Exception)
				{
				}
			}

			fRecentBoxPlotHashedSettings = hashedSettings();
			Util.showWindowInvisibly(this, 1); // without the 1 it is sometimes too thin

			// Labels are added after the window is shown, and the layout is recalculated again
			// before the limit lines are placed.
			addDiagonalLabels ();

			gsnwcTimeSeries.Chart.RecalcLayout();

			// The upper limit line is always drawn; the lower one only in two-tailed mode.
			addLine(CLA, sCLA, "Limit", StringAlignment.Center, StringAlignment.Center, 0.0, false, false);

			if (Program.optionsInUse.conf_cbx2Tail.Checked || Util.autoTwoTail())
			{
				addLine(CLB, sCLB, "Limit", StringAlignment.Center, StringAlignment.Center, 0.0, false, false);
			}

			// The extra row labels are reset for this run, in the same order as the four data
			// points appended per point.
			Program.alstExtraRows.Clear();
			Program.alstExtraRows.Add("Mean");
			Program.alstExtraRows.Add("Std. Dev.");
			Program.alstExtraRows.Add("Upper Lim.");
			Program.alstExtraRows.Add("Lower Lim.");

			// The note appears when normality testing is off or all points were forced NP, unless
			// Program.bWQStat is set. The non-short-circuit | evaluates both sides, which here
			// only read values.
			if ((!Program.optionsInUse.conf_cbxTestForNormality.Checked | bAllWellsNP) && !Program.bWQStat)
			{
				GraphicsServer.GSNet.Charting.Annotation explanatoryText = new GraphicsServer.GSNet.Charting.Annotation("explanatory");
				explanatoryText.Text = "";
				explanatoryText.Text = "Normality testing disabled.";
				explanatoryText.TextFormat.Font = new Font(ini.fontFamGraph, 9 * Program.optionsInUse.fFontScale);
				explanatoryText.Location = new Point(33, 469);
				explanatoryText.Size = new Size(677, 14);
				explanatoryText.AutoSizeText = false;
				explanatoryText.Anchor = GSAnchorStyles.Top;
				gsnwcTimeSeries.Chart.AnnotationList.Add(explanatoryText);
			}

			return true;
		}

	}
}
