/*
 * Computes an upper tolerance limit for each selected monitoring point of the current constituent,
 * compares it with the constituent's compliance limit, and draws one bar per point on the
 * time-series chart. The compliance limit comes from the constituent table or from the user, who
 * may save a new value back; in batch mode a missing limit skips the constituent. Each point with
 * at least three values may get a normality test, a transformation and a non-detect adjustment
 * (Cohen's, Aitchison's or Kaplan-Meier). It then gets either a parametric interval on the mean
 * and standard deviation, untransformed back to original units, or a non-parametric limit equal to
 * the sample maximum. Results go to the summary table and into Program.gValues as extra points,
 * and bars are split into exceedance and non-exceedance series so they can be coloured apart.
 * ComplianceLimits, Program.gValues, MonitoringPoint.ampMPs and Program.alstExtraRows are shared
 * static state that this method reads and changes in place.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GraphicsServer.GSNet.SeriesData;
using GraphicsServer.GSNet.Charting;
using System.Data.OleDb;
using System.Media;

using System.Runtime.InteropServices;

namespace Belrilin
{
    public partial class Output : Form
    {
		/// <summary>
		/// Returns false when the user cancels, a transformation fails or no point has enough data,
		/// and true otherwise, including the batch case where a constituent with no stored limit is
		/// skipped. bAllWellsNP forces the non-parametric limit for every point and turns off
		/// normality testing. iMPGroup only matters for the always-prompt option: the user is
		/// prompted only when it is 0.
		/// </summary>
		public bool ToleranceInterval(bool bAllWellsNP, int iMPGroup)
        {
			///
			/// Tolerance Interval
			/// 
			double[] afVals;
			// Reassigned for every component bound below, because each BindComponent call gets its
			// own provider.
			ArrayDataProvider adp;
            string strLimit = "";
			// Stays at the value read from the database unless the user enters a new one; every
			// point's upper limit is compared against it.
			double limit = 0;
			// Holds the chosen non-detect adjustment name, or "None"; it is reset for each
			// parametric point and also written to that point's summary row.
			string strPowerTransform = "None";
			string strWhichLimit;


			// These two flags live outside the point loop, so the answer to the
			// Cohen's-on-transformed-data prompt is remembered and the question is asked at most
			// once per run.
			bool bRevertBackToPowerTransform = false;
			bool bRevertBackToNP = false;

            // One suffix string per chart row, indexed by row number from 1, collecting tags such
            // as NP reasons, the adjustment used, the transformation and a non-default alpha.
            astrExtraWellText = new string[256];

            Log.log("Running " + (bAllWellsNP ? "NP " : "") + "Tolerance Interval, Constituent = " + Program.currentConstituent, Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);

            /////////////////////////////////////////////////////////
            //get limit, prompt user if there isn't one
            Program.gValues = Program.gValues.getActiveData();
            // Reads the compliance limit for the current constituent with a parameterised query;
            // the connection is closed when the using block ends.
            using (System.Data.OleDb.OleDbConnection dbConn = new OleDbConnection(Program.dbConnectString))
            {
                dbConn.Open();
                System.Data.OleDb.OleDbCommand dbCmd = dbConn.CreateCommand();
                
                dbCmd.CommandText = "SELECT ComplianceLimit FROM constituent WHERE name = ?";
                dbCmd.Parameters.AddWithValue("@name", Program.strCurrentConstituent);
                // The result is cast straight to double, so the column is expected to hold a
                // number for this constituent.
                limit =(double) dbCmd.ExecuteScalar();
            }

            // -999 in the table means no limit is stored; strLimit then stays empty, which the
            // following checks use as the "no limit" signal.
            if (limit != -999d)
            {
                strLimit = limit.ToString();
                Log.log("Compliance limit found in database: " + strLimit);
            }


            // Without a user to ask, a constituent with no limit is skipped, and returning true
            // lets the batch carry on with the next one.
            if (strLimit == "" && Program.bBatchMode)
            {
                //batch mode, nothing in db, so skip.
                Log.log("No compliance limit: skipping " + Program.currentConstituent);
                Program.header = "";
                return true;
            }

            // && binds tighter than ||, so this prompts when no limit is stored, or when
            // always-prompt is on and iMPGroup is 0.
            if (strLimit == "" || Program.optionsInUse.conf_cbxAlwaysPromptForCL.Checked && iMPGroup == 0)
            {
                //no record in the database exists
                string strNewComplianceLimit = Util.ask("Enter the upper Compliance Limit for " + Program.currentConstituent + ":", strLimit, true);

                // An empty answer is treated as cancel and ends the whole run.
                if (strNewComplianceLimit == "")
                {
                    Log.log("User cancelled", Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);
                    return false;
                }

                using (System.Data.OleDb.OleDbConnection dbConn = new OleDbConnection(Program.dbConnectString))
                {
                    dbConn.Open();
                    System.Data.OleDb.OleDbCommand dbCmd = dbConn.CreateCommand();
                    // The user is asked before overwriting only when a different limit was already
                    // stored. For example, stored 10 and entered 12 leads to a question, while
                    // stored -999 (empty strLimit) or an unchanged 10 is written back without
                    // asking.
                    if (strLimit != "" && limit != Double.Parse(strNewComplianceLimit))
                    {
                        string strRsult = Util.request("Would you like to change the value in the database from " + strLimit + " to " + strNewComplianceLimit + "?", MessageBoxIcon.Question, new string[] { "Yes", "No" });

                        if (strRsult == "Yes")
                        {
                            dbCmd.CommandText = "UPDATE constituent SET ComplianceLimit = ? WHERE name = ?";
                            dbCmd.Parameters.AddWithValue("@limit", strNewComplianceLimit);
                            dbCmd.Parameters.AddWithValue("@name", Program.strCurrentConstituent);
                            dbCmd.ExecuteNonQuery();
                        }
                    }
                    else
                    {
                        dbCmd.CommandText = "UPDATE constituent SET ComplianceLimit = ? WHERE name = ?";
                        dbCmd.Parameters.AddWithValue("@limit", strNewComplianceLimit);
                        dbCmd.Parameters.AddWithValue("@name", Program.strCurrentConstituent);
                        dbCmd.ExecuteNonQuery();
                    }
                }

                // From here strLimit and limit always agree and describe a real limit.
                strLimit = strNewComplianceLimit;
                limit = Double.Parse(strLimit);
                Log.log("Compliance limit = " + strLimit);
            }

            // The text is replaced near the end of the method with the exceedance and normality
            // summary.
            strTitleSecondLine = "placeholder - will be overwritten";

            addStandardText(gsnwcTimeSeries);
			// Bars are drawn as bands whose low end is 0 and whose high end is each point's upper
			// limit; see the bindings after the loop.
			gsnwcTimeSeries.Chart.ChartType = ChartType.Excel_80_IncreasingBand;

			// Grid height comes from the INI file with a default of 330; the 3D option below
			// replaces this size with a fixed one.
			gsnwcTimeSeries.Chart.Grid.Size = new System.Drawing.Size(660, Program.getIntFromINI("CONFIDENCE_AND_TOLERANCE_INTERVALS", "GRID_HEIGHT", 330));

			if (Program.optionsInUse.cbx3D.Checked)
			{
				gsnwcTimeSeries.Chart.Grid.Border.EdgeEffectType = EdgeEffectType.Drop;
				gsnwcTimeSeries.Chart.Grid.Border.GradientDropShadowColor = Color.Gray;
				gsnwcTimeSeries.Chart.Grid.Border.ShadowDistance = 20;
				gsnwcTimeSeries.Chart.Grid.Size = new System.Drawing.Size(600, 370);
				gsnwcTimeSeries.Chart.Grid.Location = new System.Drawing.Point(71, 75);
				gsnwcTimeSeries.Chart.Grid.MarginAxisBottom = 1;
				gsnwcTimeSeries.Chart.Grid.MarginAxisTop = 1;
				gsnwcTimeSeries.Chart.Grid.MarginAxisLeft = 1;
				gsnwcTimeSeries.Chart.Grid.Border.EdgeEffectType = EdgeEffectType.Swirl;
				gsnwcTimeSeries.Chart.Grid.MarginAxisRight = 1;
				gsnwcTimeSeries.Chart.SetGridLeftTitle(" ");
			}

			gsnwcTimeSeries.Chart.Legend.IsVisible = false;
            gsnwcTimeSeries.Chart.RemoveAllSeries();
            // Series are added to the chart in this order, and GetSeriesDrawing(0), (1) and (2)
            // later rely on it.
            var seriesNonExceedance = new Series("NonExceedances");
            var seriesExceedance = new Series("Exceedances");
            var seriesInvisible = new Series("Invisible");
            // The 256-entry arrays are filled from index 0 and trimmed to their real counts after
            // the loop. The afDummy arrays hold each bar's row number as its x position.
            double[] afDummy = new double[256];
            double[] afXNonExceedance = new double[256];
            double[] afLowXNonExceedance = new double[256];
            double[] afDummyXExceedance = new double[256];
            double[] afXExceedance = new double[256];
            double[] afLowXExceedance = new double[256];
            double[] afDummyXOuterExceedance = new double[2];
            double[] afXOuterExceedance = new double[2];
            double[] afLowXOuterExceedance = new double[2];

            // Tracks whether any point used alpha 0.05, for the "Per-point alpha = 0.05" caption.
            bool bWellAlphaWas5 = false;
            bool bRunParametricTest = false;
            bool bRunNPTest = false;
            int iMPsInNonExceedance = 0;
            int iMPsInExceedance = 0;

            string strNPTestUsed = "";

            bool bWellsHaveDifferentLimits = false;

			// Chart rows start at 1, and the value still held after the loop is one more than the
			// number of plotted points.
			int iNextRowToAllocate = 1;
			MonitoringPoint mp;

            // One pass per selected monitoring point; the index addresses both
            // MonitoringPoint.ampMPs and Program.gValues.getThisMP.
            foreach (int count in Program.gValues.selectedMPIndices())
            {
                // Starts as the parametric label; each non-parametric branch below overwrites it
                // with the reason.
                strWhichLimit = "Param.";
                bool bWasLimitExceededForThisWell = false;
                bool bRunNPAsWellName = false;
                // Default used when normality testing is off: no transformation unless a specific
                // one is chosen further down.
                Stats.Transformation t = new Stats.Transformation(Stats.Transformation.WhatTransformation.None);
				mp = MonitoringPoint.ampMPs[count];
                Log.log(Program.strMP + " " + mp.strName, Log.LogPriority.d_alsoBatchLog);
                DataStore ds = Program.gValues.getThisMP(count);
				// Stored before the size check, so a skipped point's count is overwritten by the
				// next point that uses this row.
				aiNs[iNextRowToAllocate] = ds.Count;

                /////
                if (aiNs[iNextRowToAllocate] < 3)
                {
                    //not enough values, skipping...
                    Log.log("Insufficient sample size (n = " + aiNs[iNextRowToAllocate] + ", minimum = 3)", Log.LogPriority.d_alsoBatchLog);
                    // This changes the shared MonitoringPoint entry, not a local copy.
                    MonitoringPoint.ampMPs[count].strName = ""; //take well off next graph
                    continue;
                }
                else
                {
                    // Values start untransformed; they are re-read after ds.transform changes the
                    // store in place.
                    afVals = ds.toDoubleArray(false);
                    
                    double avg = Stats.average(afVals);
					double sd = Stats.standardDeviation(afVals);

                    // Copies of the raw statistics, kept for the summary row and the extra data
                    // points even if avg and sd are later changed.
                    double avgUntransformed = avg;
                    double sdUntransformed = sd;

                    // Non-parametric limit: the sample maximum, with the alpha the shared
                    // ComplianceLimits helper derives from n and 0.95 coverage.
                    if (bAllWellsNP)
                    {
                        ComplianceLimits.upperLimit = Stats.max(afVals);
                        ComplianceLimits.wellAlpha = Stats.alphaFromCov(afVals.Length, .95, false);

                        strWhichLimit = "NP (selected)";
                        astrExtraWellText[iNextRowToAllocate] += " NP(selected)";
                        bRunNPAsWellName = true;
                        bRunNPTest = true;
                    }

                    //count NDs for this well
                    double dPctNDs = ds.percentNDs(true, false);
                    // Only applies when the cutoff box is not empty; an unparsable entry falls
                    // back to 50. If bAllWellsNP is also set, the tag " NP(NDs)" is appended after
                    // " NP(selected)".
                    if (Program.optionsInUse.conf_mtbxNPWhenNDsGreaterThan.Text != "" && dPctNDs > Util.safeFloatParse(Program.optionsInUse.conf_mtbxNPWhenNDsGreaterThan.Text, "ND cutoff", 50))
                    {
                        ComplianceLimits.upperLimit = Stats.max(afVals);
                        ComplianceLimits.wellAlpha = Stats.alphaFromCov(afVals.Length, .95, false);

                        strWhichLimit = "NP (NDs)";
                        astrExtraWellText[iNextRowToAllocate] += " NP(NDs)";
                        bRunNPAsWellName = true;
                        bRunNPTest = true;
                    }

                    // Everything in this block is the parametric preparation, skipped once a point
                    // is already on the non-parametric path.
                    if (!bRunNPAsWellName)
                    {
                        Log.log("");
                        Log.log("Background mean = " + avg);
                        Log.log("Background standard deviation = " + sd);

                        //////////////////////////////////////////////////
                        //get normality test
						if (Program.optionsInUse.conf_cbxTestForNormality.Checked && !bAllWellsNP)
                        {
                            Normality.setNormalityTest(Program.optionsInUse.conf_cmbxNormalityTest.Text);
                            if (Program.optionsInUse.conf_cmbxNormalityAlpha.Enabled)
                            {
                                // Unless the option text names a fixed alpha, alpha depends on
                                // sample size: n < 10 gives 0.1, n < 20 gives 0.05 and larger n
                                // gives 0.01. For example, n = 12 gives 0.05.
                                if (!Program.optionsInUse.conf_cmbxNormalityAlpha.Text.ToLower().Contains("at alpha = "))
                                {
                                    Normality.Alpha = (aiNs[iNextRowToAllocate] < 10) ? .1F : (aiNs[iNextRowToAllocate] < 20) ? .05F : .01F;
                                }
                                else
                                {
                                    // The number is read from the option text after removing "at
                                    // Alpha = ". The search above ignores case, but this
                                    // replacement matches that exact casing.
                                    Normality.Alpha = float.Parse(Program.optionsInUse.conf_cmbxNormalityAlpha.Text.Replace("at Alpha = ", ""));
                                }
                            }
                            else
                            {
                                Normality.Alpha = .05F;
                            }

                            //create transformation object
                            Stats.Transformation t1 = null;

                            if (Program.optionsInUse.conf_rbtnNeverTransform.Checked)
                            {
                                Log.log("never transform is checked");
                                t1 = new Stats.Transformation(Stats.Transformation.WhatTransformation.None);
                            }
                            if (Program.optionsInUse.conf_rbtnUseSpecificTransformation.Checked)
                            {
                                Log.log("use specific transform = " + Program.optionsInUse.conf_cmbxTransformation.Text);
                                t1 = new Stats.Transformation(Program.optionsInUse.conf_cmbxTransformation.Text);
                            }

                            //get normality test and first transformation if needed
                            t = ds.runNormalityTestAndTransform(t1, Program.optionsInUse.conf_rbtnUseLadderOfPowers.Checked && Program.optionsInUse.conf_rbtnUseLadderOfPowers.Enabled, Program.optionsInUse.conf_cbxUseBestWStat.Checked, false, false);
						
                            // A null result means no tried transformation made the data normal, so
                            // this point switches to the non-parametric maximum.
                            if (t == null)
							{
                                Log.log("Unable to normalize distribution, substituting non-parametric test", Log.LogPriority.d_alsoBatchLog);
                                ComplianceLimits.upperLimit = Stats.max(afVals);
                                ComplianceLimits.wellAlpha = Stats.alphaFromCov(afVals.Length, 0.95, false);
                                strWhichLimit = "NP (normality)";
                                astrExtraWellText[iNextRowToAllocate] += " NP(normality)";

                                Log.log("Non-parametric test used because the " + Util.expand(Normality.actualNormalityTest.ToString()) + " normality test showed the data to be non-normal" + (Normality.actualNormalityTest == Normality.NormalityTest.CoefficientOfVariation ? "" : " at the " + Normality.Alpha.ToString() + " alpha level") + (t1 != null && t1.nonTransform ? " after " + t1.LongName() : "") + ".");
                                bRunNPAsWellName = true;
                                bRunNPTest = true;

                             }

                                // Collects each distinct normality test name once, joined by " &
                                // "; the caption later shows "multiple" when an ampersand is
                                // present.
                                if (!strNPTestUsed.Contains(Util.expand(Normality.actualNormalityTest.ToString())))
                                {
                                    strNPTestUsed += (strNPTestUsed == "" ? "" : " & ") + Util.expand(Normality.actualNormalityTest.ToString());
                                }                            
                        }
						
                        // A specific transformation chosen with normality testing off is applied
                        // without testing.
                        if (!bAllWellsNP && Program.optionsInUse.conf_rbtnUseSpecificTransformation.Checked && !Program.optionsInUse.conf_cbxTestForNormality.Checked)
                        {
                            Log.log("use specific transform = " + Program.optionsInUse.conf_cmbxTransformation.Text);
                            t = new Stats.Transformation(Program.optionsInUse.conf_cmbxTransformation.Text);
                        }

                        if (!bRunNPAsWellName && !t.nonTransform)
                        {
                            // The transformation changes ds in place. A failure aborts the whole
                            // run, not just this point.
                            if (!ds.transform(t, true))
                            {
                                    return false; // something went wrong with the transformations
                            }

                            afVals = ds.toDoubleArray(false);
                            avg = Stats.average(afVals);
                            sd = Stats.standardDeviation(afVals);
                            Log.log("");
                            Log.log("Transformed mean = " + avg);
                            Log.log("Transformed standard deviation = " + sd);
                        }

                        if (!bAllWellsNP && !bRunNPAsWellName)
                        {
                            strPowerTransform = "None";

                            // The second threshold, when its box is enabled and exceeded, replaces
                            // the first choice. For example, with cutoffs 15 and 50 and 60%
                            // non-detects, the second adjustment wins.
                            if (dPctNDs > Util.safeDoubleParse(Program.optionsInUse.conf_mtbxUseNDAdjustWhenNDsGreaterThan1.Text, "ND cutoff percentage", 50) && Program.optionsInUse.conf_cmbxNDAdjust1.Text != "None")
                            {
                                strPowerTransform = Program.optionsInUse.conf_cmbxNDAdjust1.Text;
                                Log.log("Because NDs are > " + Program.optionsInUse.conf_mtbxUseNDAdjustWhenNDsGreaterThan1.Text + "%, " + strPowerTransform + " will be used");
                            }


                            if (Program.optionsInUse.conf_mtbxUseNDAdjustWhenNDsGreaterThan2.Enabled &&
                                dPctNDs > Util.safeDoubleParse(Program.optionsInUse.conf_mtbxUseNDAdjustWhenNDsGreaterThan2.Text, "ND cutoff percentage", 50))
							{
                                strPowerTransform = Program.optionsInUse.conf_cmbxNDAdjust2.Text;

                                Log.log("Optional further refinement triggered - because NDs are > " + Program.optionsInUse.conf_mtbxUseNDAdjustWhenNDsGreaterThan2.Text + "%, " + strPowerTransform + " will be used");
							}

                            // Strips the suffix and swaps apostrophes for backticks so the name
                            // fits inside the single-quoted fields of the summary row.
                            strPowerTransform = strPowerTransform.Replace(" Adjustment", "");
                            strPowerTransform = strPowerTransform.Replace("'", "`");

                            // A nonzero currentTransform means a transformation is active on the
                            // data, and the Cohen's adjustment would then be applied to
                            // transformed values.
                            if (strPowerTransform.Contains("Cohen") && (int)ds.transformation.currentTransform != 0)
						    {
						        
                                if (Program.bBatchMode)
								{
									if (Program.getFromINI("STATS", "COHENS_WITH_POWER_TRANSFORM", "false").ToLower() == "false")
									{
                                        Log.log("Cohen's Adjustment will not be run on transformed data, per option set in Belrilin.ini.  Substituting non-parametric test...", Log.LogPriority.d_alsoBatchLog);

										//reset everything
                                        ds = Program.gValues.getThisMP(count);
										afVals = ds.toDoubleArray(false);
										avg = Stats.average(afVals);
                                        sd = Stats.standardDeviation(afVals);

							            ComplianceLimits.upperLimit = Stats.max(afVals);
                                        ComplianceLimits.wellAlpha = Stats.alphaFromCov(afVals.Length, 0.95, false);
							            strWhichLimit = "NP (Cohens/xfrm)";
							            astrExtraWellText[iNextRowToAllocate] += " NP(Cohen/xfrm)";
							            bRunNPAsWellName = true;
                                        bRunNPTest = true;
									}
									else
									{
										Log.log("Running Cohen's Adjustment despite power transformation.  This is an option set in Belrilin.ini.  Continuing with parametric test...");
									}
								}
								else
								{
									string strResult;
									// A saved answer from an earlier point is reused here instead
									// of asking again.
									if (bRevertBackToNP)
									{
										strResult = "NP";
									}
									else
									{
										if (bRevertBackToPowerTransform)
										{
											strResult = "Param.";
										}
										else
										{
											strResult = Util.request("Cohen's Adjustment on transformed data may lead to inappropriate limits.  Press NP to substitute the non-parametric test or Param. to continue with Cohen's Adjustment and the parametric test.", MessageBoxIcon.Question, new string[] { "NP", "Param.", "Cancel" });
										}
									}

									Log.log("Promting user as to whether to run Cohen's Adj. with power transformation.  User response=" + strResult);

									// Cancel ends the whole run, not just this point.
									if (strResult == "Cancel")
									{
										return false;
									}
									else if (strResult == "NP")
									{
										// Reloads the original values; avg and sd are left as
										// computed on the transformed data.
										ds = Program.gValues.getThisMP(count);
										afVals = ds.toDoubleArray(false);

                                        ComplianceLimits.upperLimit = Stats.max(afVals);
                                        ComplianceLimits.wellAlpha = Stats.alphaFromCov(afVals.Length, 0.95, false);
										strWhichLimit = "NP (Cohens/xform)";
										astrExtraWellText[iNextRowToAllocate] += " NP(Cohen/xfrm)";
										bRunNPAsWellName = true;
                                        bRevertBackToNP = true;
										bRunNPTest = true;
									}
									else
									{
                                        bRevertBackToPowerTransform = true;
									}
								}
						    }	
						}

						// A non-parametric point uses no adjustment, so any adjustment chosen
						// above is dropped.
						if (bRunNPAsWellName)
						{
							bRunNPTest = true;
							strPowerTransform = "None"; // override previous setting
						}
						else
						{
							if (strPowerTransform.Contains("Cohen"))
							{
								// Cohen's and Aitchison's methods replace avg and sd through out
								// parameters; Kaplan-Meier updates them by ref. Each failure falls
								// back to "None".
								if (!Stats.cohens(ds, out avg, out sd))
								{
									Log.log("Cohen's failed");
									strPowerTransform = "None";
								}
							}

							if (strPowerTransform.Contains("Aitchison"))
							{
								if (!Stats.aitchisons(ds, out avg, out sd))
								{
									Log.log("Aitchison's failed");
									strPowerTransform = "None";
								}
							}

							if (strPowerTransform.Contains("Meier"))
							{
								if (!Stats.KaplanMeier(ds, ref avg, ref sd, strIntraWellName))
								{
									strPowerTransform = "None";
									Log.log("Kaplan-Meier failed");
								}
							}
						}

						// Only an adjustment that actually ran is added to the row's chart tag.
						if (strPowerTransform != "None")
						{
							astrExtraWellText[iNextRowToAllocate] += " " + strPowerTransform;
						}
                    }

                    if (!bRunNPAsWellName)
                    {
                        // Re-reads the values so afVals.Length matches the transformed store
                        // passed to the interval calculation.
                        if (!ds.transformation.nonTransform)
                        {
                            astrExtraWellText[iNextRowToAllocate] += " " + ds.transformation.abbreviatedName();
                            afVals = ds.toDoubleArray(false);
                        }

                        // The interval is computed from n and the current mean and standard
                        // deviation, transformed or adjusted, and the result is read back from
                        // ComplianceLimits.upperLimit.
                        ComplianceLimits.tolerance_intrvl(afVals.Length, avg, sd);
                        bRunParametricTest = true;
                        
						if (!ds.transformation.nonTransform)
                        {
                            // Converts the limit back to original units so it can be compared with
                            // the compliance limit and plotted.
                            ComplianceLimits.upperLimit = ds.transformation.untransform(ComplianceLimits.upperLimit, true);
                        }
                    }

                    // Both the parametric and the non-parametric paths leave this point's result
                    // in ComplianceLimits.upperLimit.
                    Log.log("Upper limit = " + ComplianceLimits.upperLimit);

                    //see if limit is exceeded
                    if (ComplianceLimits.upperLimit > limit)
                    {
                        bExceeds = true;
                        bWasLimitExceededForThisWell = true;
                        Log.log("Exceeds compliance limit");
                        afXExceedance[iMPsInExceedance] = ComplianceLimits.upperLimit;
                        afLowXExceedance[iMPsInExceedance] = 0;
                        afDummyXExceedance[iMPsInExceedance] = iNextRowToAllocate;
                       
                        iMPsInExceedance++;
                    }
                    else
                    {
                        Log.log("Compliance limit not exceeded");
                        afXNonExceedance[iMPsInNonExceedance] = ComplianceLimits.upperLimit;
                        afLowXNonExceedance[iMPsInNonExceedance] = 0;
                        afDummy[iMPsInNonExceedance] = iNextRowToAllocate;
                        
                        iMPsInNonExceedance++;
                    }

                    //logging
                    Program.currentSummaryTable.AddOneRow(
                        mp.strName,
                        "'" + Util.autoFormat(ComplianceLimits.upperLimit) + "',"
                        + "'" + Util.autoFormat(strLimit) + "',"
                        + "'" + (bWasLimitExceededForThisWell ? "Yes" : "No") + "',"
                        + "'" + afVals.Length.ToString() + "',"
                        + "'" + Util.autoFormat(avgUntransformed) + "',"
                        + "'" + Util.autoFormat(sdUntransformed) + "',"
						+ "'" + Util.autoFormat(dPctNDs) + "',"
                        + "'" + strPowerTransform + "',"
                        + "'" + ds.transformation.abbreviatedName() + "',"
                        + "'" + Util.autoFormat(ComplianceLimits.wellAlpha) + "',"
                        + "'" + strWhichLimit + "',"
                        + "' ',"
                        + "true");


                    // An exact comparison: any other alpha, such as one from alphaFromCov for a
                    // small non-parametric sample, marks the row with its own alpha and sets the
                    // "except as noted" wording.
                    if (ComplianceLimits.wellAlpha == .05)
                    {
                        bWellAlphaWas5 = true;
                    }
                    else
                    {
                        bWellsHaveDifferentLimits = true;
                        astrExtraWellText[iNextRowToAllocate] += " α=" + Util.autoFormat(ComplianceLimits.wellAlpha);
                    }

					DataPoint newDp = new DataPoint();

					// Extra points take the monitoring-point index from the first value in ds and
					// are marked active with no transformed value.
					newDp.MPIndex = ds[0].MPIndex;
					newDp.active = true;
					newDp.altval = null;
					newDp.fTransformedVal = Double.NaN;

                    DataPoint extraDp = newDp.clone();
                    // The value is rounded through autoFormat so the stored number matches its
                    // displayed form.
                    extraDp.observed = Double.Parse(Util.autoFormat(avgUntransformed));
                    // Offsets 50001, 50002 and 50003 hold mean, standard deviation and upper
                    // limit, in the same order as the "Mean", "Std. Dev." and "Limit" names put
                    // into Program.alstExtraRows at the end.
                    extraDp.dateOffset = 50001;
                    Program.gValues.Add(extraDp);

                    extraDp = newDp.clone();
                    extraDp.observed = Double.Parse(Util.autoFormat(sdUntransformed));
                    extraDp.dateOffset = 50002;
                    Program.gValues.Add(extraDp);

                    extraDp = newDp.clone();
                    extraDp.observed = Double.Parse(Util.autoFormat(ComplianceLimits.upperLimit));
                    extraDp.dateOffset = 50003;
                    Program.gValues.Add(extraDp);

                    // Advanced only for points that produced a result, so skipped points leave no
                    // gap in the rows.
                    iNextRowToAllocate++;
                }
            }

            // Still 1 means no point had three or more values, so there is nothing to chart.
            if (iNextRowToAllocate == 1)
            {
                Log.log("Unable to generate limits.", Log.LogPriority.d_alsoBatchLog);
                return false;
            }

            // Marks the end of the used sample counts with 0.
            aiNs[iNextRowToAllocate] = 0;
            afXOuterExceedance[0] = 0;
            afDummyXOuterExceedance[0] = 0;
            afLowXOuterExceedance[0] = 0;
            // The invisible series has two points at x = 0 and x = the next free row, so the axis
            // spans every bar. Its values and box width are zero, so it draws nothing.
            afXOuterExceedance[1] = iNextRowToAllocate;
            afDummyXOuterExceedance[1] = 0;
            afLowXOuterExceedance[1] = 0;

            gsnwcTimeSeries.Chart.RemoveAllSeries();

            // Trimming to the real counts keeps the unused zero entries of the 256-element buffers
            // out of the series.
            System.Array.Resize<double>(ref afXNonExceedance, iMPsInNonExceedance);
            System.Array.Resize<double>(ref afLowXNonExceedance, iMPsInNonExceedance);
            System.Array.Resize<double>(ref afDummy, iMPsInNonExceedance);

            // The same array is bound to both low components and the same heights to both high
            // components, so each band runs from 0 up to the upper limit.
            adp = new ArrayDataProvider(afLowXNonExceedance);
            seriesNonExceedance.BindComponent(SeriesComponent.SeriesY2, adp, string.Empty);
            adp = new ArrayDataProvider(afLowXNonExceedance);
            seriesNonExceedance.BindComponent(SeriesComponent.SeriesY1, adp, string.Empty);

            adp = new ArrayDataProvider(afXNonExceedance);
            seriesNonExceedance.BindComponent(SeriesComponent.SeriesPriceHighX, adp, string.Empty);
            adp = new ArrayDataProvider(afXNonExceedance);
            seriesNonExceedance.BindComponent(SeriesComponent.SeriesPriceLowX, adp, string.Empty);

            adp = new ArrayDataProvider(afDummy);
            seriesNonExceedance.BindComponent(SeriesComponent.SeriesX, adp, string.Empty);

            gsnwcTimeSeries.Chart.AddSeries(seriesNonExceedance);




            /////////////////

            
            System.Array.Resize<double>(ref afXExceedance, iMPsInExceedance);
            // Exceedance bars are bound the same way as non-exceedance bars but kept in their own
            // series so they can be styled apart.
            System.Array.Resize<double>(ref afLowXExceedance, iMPsInExceedance);
            System.Array.Resize<double>(ref afDummyXExceedance, iMPsInExceedance);

            adp = new ArrayDataProvider(afLowXExceedance);
            seriesExceedance.BindComponent(SeriesComponent.SeriesY2, adp, string.Empty);
            adp = new ArrayDataProvider(afLowXExceedance);
            seriesExceedance.BindComponent(SeriesComponent.SeriesY1, adp, string.Empty);

            adp = new ArrayDataProvider(afXExceedance);
            seriesExceedance.BindComponent(SeriesComponent.SeriesPriceHighX, adp, string.Empty);
            adp = new ArrayDataProvider(afXExceedance);
            seriesExceedance.BindComponent(SeriesComponent.SeriesPriceLowX, adp, string.Empty);

            adp = new ArrayDataProvider(afDummyXExceedance);
            seriesExceedance.BindComponent(SeriesComponent.SeriesX, adp, string.Empty);


            gsnwcTimeSeries.Chart.AddSeries(seriesExceedance);

            /////////////////

            adp = new ArrayDataProvider(afDummyXOuterExceedance);
            // All value components are zero; only the x positions matter.
            seriesInvisible.BindComponent(SeriesComponent.SeriesY2, adp, string.Empty);
            adp = new ArrayDataProvider(afDummyXOuterExceedance);
            seriesInvisible.BindComponent(SeriesComponent.SeriesY1, adp, string.Empty);

            adp = new ArrayDataProvider(afLowXOuterExceedance);
            seriesInvisible.BindComponent(SeriesComponent.SeriesPriceHighX, adp, string.Empty);
            adp = new ArrayDataProvider(afLowXOuterExceedance);
            seriesInvisible.BindComponent(SeriesComponent.SeriesPriceLowX, adp, string.Empty);

            adp = new ArrayDataProvider(afXOuterExceedance);
            seriesInvisible.BindComponent(SeriesComponent.SeriesX, adp, string.Empty);

            gsnwcTimeSeries.Chart.AddSeries(seriesInvisible);

			SeriesDrawing sd0 = gsnwcTimeSeries.Chart.GetSeriesDrawing(0);
			sd0.ColorCloseLower = Program.clrBarColor;
			sd0.ColorCloseHigher = Program.clrBarColor;
			// Bars narrow as points are added. For example, 4 plotted points leave the next free
			// row at 5, giving a width of 20.
			sd0.CandleStickBoxWidth = (25 - iNextRowToAllocate);
			sd0.MarkerLine.Color = Program.optionsInUse.cbxBlackAndWhiteOutput.Checked ? Color.Black : Color.DarkBlue;
			sd0.MarkerLine.Thickness = 1;

			SeriesDrawing sd2 = gsnwcTimeSeries.Chart.GetSeriesDrawing(1);
			sd2.ColorCloseLower = Program.clrBarColor;
			sd2.ColorCloseHigher = Program.clrBarColor;
			sd2.CandleStickBoxWidth = (25 - iNextRowToAllocate);
			// Exceedances get a thicker line and dark red, or black in black-and-white output.
			sd2.MarkerLine.Color = Program.optionsInUse.cbxBlackAndWhiteOutput.Checked ? Color.Black : Color.DarkRed;
			sd2.MarkerLine.Thickness = 2;

            SeriesDrawing sd1 = gsnwcTimeSeries.Chart.GetSeriesDrawing(2);
            sd1.CandleStickBoxWidth = 0;
            // One category per row, with the x labels made transparent so the built-in row numbers
            // do not show.
            gsnwcTimeSeries.Chart.Grid.AxisX.AxisMode = AxisMode.Categorical;
            gsnwcTimeSeries.Chart.Grid.AxisX.MajorTickCount = 1;

			gsnwcTimeSeries.Chart.Grid.AxisX.LabelProperties.TextTransparency = 100;
			gsnwcTimeSeries.Chart.Grid.AxisY.LabelProperties.TextTransparency = 0;
            
            string strEct = "";

            // Any single exceeding point makes the caption report an exceedance.
            if (iMPsInExceedance > 0)
            {
                strEct = "Compliance limit is exceeded.";
            }
            else
            {
                strEct = "Compliance Limit is not exceeded.";
            }

            if (bWellAlphaWas5)
            {
                strEct += "  Per-" + Program.strMP.ToLower() + " alpha = 0.05" + (bWellsHaveDifferentLimits ? " except as noted." : ".");
            }

			if (!bAllWellsNP && Program.optionsInUse.conf_cbxTestForNormality.Checked)
            {
                //put normality test on second line
                strEct += "  Normality Test: " + (strNPTestUsed.Contains("&") ? "multiple" : strNPTestUsed);

                // The alpha note is left out for multiple tests, for a test name containing
                // "Square", or when the alpha selector is disabled.
                if (!strNPTestUsed.Contains("Square") && !strNPTestUsed.Contains("&") && Program.optionsInUse.conf_cmbxNormalityAlpha.Enabled)
                {
                    if (!Program.optionsInUse.conf_cmbxNormalityAlpha.Text.ToLower().Contains("at alpha = "))
                    {
                        strEct += ", alpha based on n.";
                    }
                    else
                    {
                        strEct += " " + Program.optionsInUse.conf_cmbxNormalityAlpha.Text + ".";
                    }
                }
            }
            // Replaces the placeholder set at the start.
            gsnwcTimeSeries.Chart.AnnotationList.GetAnnotation("title second line").Text = strEct;

            // The label format is picked from the current user maximum of the Y axis.
            gsnwcTimeSeries.Chart.Grid.AxisY.LabelFormatMask = Util.getFormatString(gsnwcTimeSeries.Chart.Grid.AxisY.MaxAxisValueUser);
            gsnwcTimeSeries.Chart.Grid.Axis3DY.LabelFormatMask = Util.getFormatString(gsnwcTimeSeries.Chart.Grid.AxisY.MaxAxisValueUser);

            gsnwcTimeSeries.Chart.Grid.AxisY.LabelProperties.Font = new Font(ini.fontFamGraph, 8 * Program.optionsInUse.fFontScale);

            Annotation vertical = gsnwcTimeSeries.Chart.GetGridLeftTitle();
            vertical.Size = new System.Drawing.Size((int)(15 * Program.optionsInUse.fFontScale), (int)(200 * Program.optionsInUse.fFontScale));
            vertical.Location = new System.Drawing.Point(vertical.Location.X, 170);

            // Without diagonal labels the grid is made 6% taller. For example, a height of 330
            // becomes 349.
            if (Program.getFromINI("CONFIDENCE_AND_TOLERANCE_INTERVALS", "DIAGONAL_LABELS", "TRUE").ToUpper() == "FALSE")
            {
                gsnwcTimeSeries.Chart.Grid.Size = new System.Drawing.Size(gsnwcTimeSeries.Chart.Grid.Size.Width, (int)(gsnwcTimeSeries.Chart.Grid.Size.Height * 1.06));
            }

            // The title reflects which kinds of interval were actually computed across all points.
            if (bRunNPTest & bRunParametricTest)
			{
				gsnwcTimeSeries.Chart.ChartTitle.Text = "Parametric and Non-Parametric (NP) Tolerance Interval";
			}
			else if (bRunParametricTest)
			{
				gsnwcTimeSeries.Chart.ChartTitle.Text = "Parametric Tolerance Interval";
			}
			else
			{
				gsnwcTimeSeries.Chart.ChartTitle.Text = "Non-Parametric Tolerance Interval";
			}

            // The layout is recalculated so the active axis range read next reflects the new
            // series.
            gsnwcTimeSeries.Chart.RecalcLayout();

            // The minimum is clamped at 0. If the computed maximum is below the compliance limit,
            // the maximum is raised to the limit so its line stays on the chart. For example, bars
            // topping out at 8 with a limit of 10 give dYMax = 10 before smoothing.
            double dYMin = Math.Max(0, gsnwcTimeSeries.Chart.Grid.AxisY.GetActiveMinValue());
            double dYMax = gsnwcTimeSeries.Chart.Grid.AxisY.GetActiveMaxValue();
            if (gsnwcTimeSeries.Chart.Grid.AxisY.GetCalculatedMaxValue() < limit)
            {
                dYMax = (double)limit;
            }
            Util.smooth(ref dYMin, ref dYMax);
            gsnwcTimeSeries.Chart.Grid.AxisY.MinAxisValueUser = dYMin;
            gsnwcTimeSeries.Chart.Grid.Axis3DY.MinAxisValueUser = dYMin;

            gsnwcTimeSeries.Chart.Grid.AxisY.MaxAxisValueUser = dYMax;
            gsnwcTimeSeries.Chart.Grid.Axis3DY.MaxAxisValueUser = dYMax;
            
            gsnwcTimeSeries.Chart.Grid.AxisY.AxisScale = AxisScaleType.OrdinaryNumericScale;
            gsnwcTimeSeries.Chart.Grid.Axis3DY.AxisScale = AxisScaleType.OrdinaryNumericScale;
            
            gsnwcTimeSeries.Chart.Grid.AxisY.DrawingOrigin = DrawingOrigin.Minimum;
            gsnwcTimeSeries.Chart.Grid.AxisY.TickMode = TickMode.AutoMaximum;


            //manually adjust scale
            if (Program.optionsInUse.cbxUserSetScale.Checked && !Program.bBatchMode)
            {
                // Any failure while asking or parsing is ignored and the automatic maximum is
                // kept.
                try
                {
                    string s = Util.ask("Enter Y Max:", gsnwcTimeSeries.Chart.Grid.AxisY.GetActiveMaxValue().ToString());
                    if (Stats.isNumber(s))
                    {
                        gsnwcTimeSeries.Chart.Grid.AxisY.MaxAxisValueUser = Double.Parse(s);
                        gsnwcTimeSeries.Chart.Grid.Axis3DY.MaxAxisValueUser = gsnwcTimeSeries.Chart.Grid.AxisY.MaxAxisValueUser;
                    }
                }
                catch (Exception)
                {
                }
            }



            // Keeps a hash of the current settings in fRecentBoxPlotHashedSettings.
            fRecentBoxPlotHashedSettings = hashedSettings();

            // The window is shown invisibly before the diagonal labels are added, and the layout
            // is recalculated afterwards.
            Util.showWindowInvisibly(this, 1);
            addDiagonalLabels();

            gsnwcTimeSeries.Chart.RecalcLayout();

            //limit line
            addLine(limit, strLimit, "Limit", StringAlignment.Center, StringAlignment.Center, 0, false, false);

            // Lists the names of the three extra rows whose values were added as points with
            // offsets 50001 to 50003.
            Program.alstExtraRows.Clear();
            Program.alstExtraRows.Add("Mean");
            Program.alstExtraRows.Add("Std. Dev.");
            Program.alstExtraRows.Add("Limit");
			// The note is shown when normality testing was off or all points were forced
			// non-parametric, unless the Program.bWQStat flag is set.
			if (!Program.optionsInUse.conf_cbxTestForNormality.Checked | bAllWellsNP)
			{
				if (!Program.bWQStat)
				{
					Annotation annotation = new Annotation("explanatory");
					annotation.Text = "Normality testing disabled.";
					annotation.TextFormat.Font = new System.Drawing.Font(ini.fontFamGraph, 9 * Program.optionsInUse.fFontScale);
					annotation.Location = new System.Drawing.Point(33, 469);
					annotation.Size = new System.Drawing.Size(677, 14);
					annotation.AutoSizeText = false;
					annotation.Anchor = GSAnchorStyles.Bottom;
					gsnwcTimeSeries.Chart.AnnotationList.Add(annotation);
				}
			}
            
            return true;
        }
	}
}
