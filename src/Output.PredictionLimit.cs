/*
 * Builds the parametric prediction-limit report for the current constituent, in either intra-well
 * or inter-well mode, and plots it on gsnwcTimeSeries. The method first prepares Program.gValues
 * and its background subset. It then applies outlier removal, the trend stop and
 * deseasonalization, and may hand off to poisson or predictionLimitNP when non-detects, normality,
 * Cohen's adjustment or an oversized back-transformed limit call for it. Otherwise it computes the
 * background mean and standard deviation, gets the limits from PredictionLimit.predictionLimit,
 * and compares each compliance well's most recent points against them. From there it adds chart
 * series, summary-table rows, limit lines and annotations. Program.gValues is changed in place
 * along the way and is put back from a clone only when the method reaches its end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using GraphicsServer.GSNet.Charting;
using GraphicsServer.GSNet.SeriesData;
using System.Drawing.Printing;

using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;


namespace Belrilin
{
    public partial class Output : Form
    {
        /// <summary>
        /// Returns true once the chart and summary rows are built. Returns false on any stop
        /// condition: no data, fewer than 4 background values, a cancelled prompt, a detected
        /// trend, failed deseasonalization or transformation, insufficient means-plan data, or a
        /// NaN limit. When it diverts to poisson or predictionLimitNP, it returns that method's
        /// result and none of the plotting below runs.
        /// </summary>
        public bool predictionLimit(bool intra)
        {
            /// PL
            
            DataStore dsUntransformedBackground = null;
            // Stored in the form's field so that other Output members called later in this run,
            // such as addLine and addLimitFromDB, can tell which mode is active.
            bIntra = intra;
            string strExtra = "";
            int iBG, i, p;
            bool bNotAllChecked = false;
            int nSeries;
            double fUL, fLL;
            string strUL, strLL;
            // b2 turns on two-tailed handling throughout. Points below the lower limit count as
            // exceedances, the lower limit line is drawn, the axis is widened to show it, and the
            // LL column of the summary table is filled instead of "n/a".
            bool b2 = Program.optionsInUse.pl_cbx2Tail.Checked || Util.autoTwoTail();
            bool bMeans = false;
            // Placeholder only; getK below replaces it with the k (number of future comparisons)
            // used both by the limit calculation and by the "future value" wording in the
            // explanatory note.
            int w = 1;
            // Names of compliance wells with at least one exceedance, each added once; they are
            // listed in the "Exceeds" annotation for inter-well reports.
            ArrayList alOutliers = new ArrayList(5);
            int nConstituents = 0;
            int nW = 0;

            string strLatestDate = "n/a";
            string strLatestResult = "n/a";
            // Starts at double.MinValue so the first compared point always replaces it. Afterwards
            // it holds the largest numeric value among the points compared, which feeds the ND and
            // trace reformatting of the latest result and the small-value check near the end.
            double fLatestResult = double.MinValue;

            // Lowercased once here so later checks for "order 2", "order 3" and "means" can match
            // regardless of how the plan is spelled in the options.
            string strRetest = Program.optionsInUse.RetestPlan.ToLower();
            // Filled by getK with how many of each well's most recent points are compared to the
            // limit; int.MaxValue is treated specially in the note wording further down.
            int nReportPts = 0;
            int nTotalPts = 0;
            Stats.Transformation xformBackgroundSelected = new Stats.Transformation(Stats.Transformation.WhatTransformation.None);
            bool bPlotInterwellBgOnIntraReport = false;
            // Running total, across all compliance wells, of points actually compared to the
            // limit. It decides whether the exceedance annotation appears and is subtracted from w
            // to count assumed future values.
            int nRetestPts = 0;

            string strFV = "";
            // strFV becomes a suffix for the method column of the summary row; the leading space
            // keeps it separated from "Param Intra" or "Param Inter", and " Deseas" is appended
            // later if deseasonalization happens.
            if (strRetest != "") strFV = " " + strRetest;

            if (intra)
            {
                // The second title line names the mode and the monitoring-point term in lowercase,
                // for example "Intra" + "well" + " Parametric" when strMP is "Well".
                strTitleSecondLine = "Intra" + Program.strMP.ToLower() + " Parametric";
                // Combined data page is used unless the option to show deselected values on their
                // own data pages is checked.
                bUseCombinedDataPage = !Program.optionsInUse.cbxShowDeselectedValuesDataPages.Checked;
                // adjustDataForIntra reshapes Program.gValues by reference for a single well and
                // returns that well's name. An empty result leaves nothing to analyse, so the
                // report stops.
                strIntraWellName = Program.adjustDataForIntra(ref Program.gValues);
                if (Program.gValues.Count == 0) return false;
                // Whether background points are plotted on the intra report comes from the options
                // form here, but from the ini setting in the inter-well branch.
                bPlotInterwellBgOnIntraReport = Program.optionsInUse.pl_cbxPlotIntrawellBackgroundData.Checked;
            }
            else
            {
                bPlotInterwellBgOnIntraReport = ini.PREDICTION_LIMIT__PLOT_INTERWELL_BACKGROUND;
                strTitleSecondLine = "Inter" + Program.strMP.ToLower() + " Parametric";
            }

            // The well name is appended to the log line only in intra mode, where strIntraWellName
            // has just been set.
            Log.log("Running Prediction Limit, " + Program.currentConstituent + (intra ? ", " + strIntraWellName : ""), Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);


            /// Get some info
            DataStore dsBackground = (DataStore)Program.gValues.backgroundData();


            // getK returns w and fills nConstituents, nW and nReportPts through ref parameters;
            // these values drive the limit calculation, the means-plan stop rule and the note
            // wording.
            w = PredictionLimit.getK(Program.gValues, intra, ref nConstituents, ref nW, ref nReportPts);


            // Background count is taken before outlier removal; the minimum of 4 is checked only
            // here, and iBG is refreshed after removal without re-checking.
            iBG = dsBackground.Count;
            if (iBG < 4)
            {
                Log.log("REPORT NOT PRODUCED: Insufficient background data (minimum is 4, yours is " + iBG.ToString() + ")", Log.LogPriority.d_alsoBatchLog);
                return false;
            }

            // A report with no compliance data still goes ahead, drawing the limit with only
            // background points, so this is a warning rather than a stop.
            if (Program.gValues.Count - iBG == 0)
                Log.log("warning: no compliance data to plot against limit");

            if (intra)
            {
                // With no compliance points the intra title would otherwise not say which well's
                // background was used, so the well name is appended.
                if (Program.gValues.Count - iBG == 0)
                    strTitleSecondLine += ", " + strIntraWellName;

            }

            /// Remove outliers from this run
            if (Program.optionsInUse.pl_cbxRemoveOutliers.Checked)
            {
                // Flagging may ask the user to confirm; a cancel ends the report. After removal
                // the background is fetched again and recounted, because the earlier DataStore no
                // longer reflects Program.gValues.
                Outliers.autoFlagBackgroundOutliers();
                if (Outliers.bUserCanceled)
                    return false;
                Outliers.autoRemoveOutliers();
                dsBackground = (DataStore)Program.gValues.backgroundData();
                iBG = dsBackground.Count;
            }

            /// Check for trend, which we may want to use to kick out of prediction limit:
            if (intra)
            {
                // The trend test only runs for intra reports. The alpha is read by stripping the
                // "at Alpha = " prefix from the combo text, so "at Alpha = 0.05" yields 0.05; any
                // other text must still parse as a float.
                if (Program.optionsInUse.pl_cbxStopIfBackgroundTrend.Checked && Stats.trend(dsBackground, float.Parse(Program.optionsInUse.pl_cmbxTrendAlpha.Text.Replace("at Alpha = ", ""))))
                {
                    Log.log("REPORT NOT PRODUCED: background trend detected", Log.LogPriority.d_alsoBatchLog);
                    return false;
                }
                    
            }

            /// Seasonality ***********************************
            if (Program.optionsInUse.pl_rbtnDeseasNever.Checked)
            {
                // With deseasonalization turned off, dsUntransformedBackground stays null, so
                // Program.gValues is not replaced at the end.
                Log.log("Data will not be deseasonalized per the option setting.");
            }
            else
            {
                // A clone of all data is kept before deseasonalization alters values in place; it
                // is assigned back to Program.gValues as the last step of a successful run.
                dsUntransformedBackground = (DataStore)Program.gValues.clone();

                // Starts true so that intra reports, and inter reports with "always
                // deseasonalize", go straight to testAndDeseasonalize without a separate
                // background test here.
                bool bSeasonalityDetected = true;
                if (!intra && !Program.optionsInUse.pl_rbtnDeseasAlways.Checked)
                {
                    Log.log("background data will be tested, and if seasonality is detected then entire dataset will be tested");
                    bool bInsufficientDataForSeasonalyTesting = false;
                    // Inter-well reports first test only the background. The result decides
                    // whether the whole dataset is passed on for testing and adjustment.
                    bSeasonalityDetected = Stats.seasonality(Program.gValues.backgroundDataSharedMemory(), out bInsufficientDataForSeasonalyTesting);
                    if (bInsufficientDataForSeasonalyTesting)
                    {
                        // When there is too little data to test, the report skips deseasonalizing
                        // only under the "if detected" setting. Under other settings the value
                        // returned by Stats.seasonality is kept as is.
                        if (Program.optionsInUse.pl_rbtnDeseasIfDetected.Checked)  /// but not if insuff
                        {
                            strExtra += "Insufficient data to test for seasonality; not deseasonalized.  ";
                            bSeasonalityDetected = false;
                        }
                    }
                    else if (!bSeasonalityDetected)
                    {
                        // A negative test result is recorded in the note text so the reader knows
                        // why no adjustment appears.
                        strExtra += "Seasonality was not detected with 95% confidence.  ";
                    }
                }

                if (bSeasonalityDetected)
                {
                    // Each point's monitoring-point index is parked in fExtraField, and every
                    // point is given the first point's index. testAndDeseasonalize then sees one
                    // combined group rather than one per well, and the loop after the call copies
                    // the real indices back.
                    foreach (DataPoint dp in Program.gValues)
                    {
                        dp.fExtraField = dp.MPIndex;
                        dp.MPIndex = Program.gValues[0].MPIndex;
                    }

                    // testAndDeseasonalize may replace Program.gValues with null, which ends the
                    // report. Its returned text is appended to the note.
                    string strDeseasReport = Stats.testAndDeseasonalize(ref Program.gValues, Program.optionsInUse.pl_rbtnDeseasAlways.Checked, Program.optionsInUse.pl_rbtnDeseasIfDetectedOrInsuff.Checked, true);
                    if (Program.gValues == null)
                        return false;
                    strExtra = strExtra + strDeseasReport + "  ";
                    foreach (DataPoint dp in Program.gValues)
                    {
                        // Restores the indices saved before the call; without this, later per-well
                        // lookups such as getThisMP would find everything under one well.
                        dp.MPIndex = (int)dp.fExtraField;
                    }
                    if (Program.gValues.Count == 0) return false;
                    // The background is re-fetched and " Deseas" added only if the data really
                    // were adjusted. A test that found no seasonality leaves dsBackground and
                    // strFV unchanged.
                    if (Program.gValues.bDeseasonalized)
                    {
                        dsBackground = (DataStore)Program.gValues.backgroundData();
                        strFV += " Deseas";
                        Program.gValues.logMe("Deseasonalized");
                    }
                }
            }

            /// EO Seasonality ***********************************



            double fNDPct = dsBackground.percentNDs(true, false);
            // fNDPct is the percentage of censored background values and is reused for the Poisson
            // and non-parametric cutoffs, the adjustment thresholds, the summary table and the
            // note.
            Log.log(Util.autoFormat(fNDPct) + "% censored values in background");

            /// Does user need adv of Poisson?  Note:  PoW may have overridden this in which case we don't do the Poisson
            if (Program.optionsInUse.pl_cbxPoissonWhenNDsGreaterThan.Checked
                && (Util.safeDoubleParse(Program.optionsInUse.pl_mtbxPoissonWhenNDsGreaterThan.Text, "ND cutoff for Poisson", 90) == 0
                || (Program.optionsInUse.pl_cbxPoissonWhenNDsGreaterThan.Checked
                && fNDPct > Util.safeDoubleParse(Program.optionsInUse.pl_mtbxPoissonWhenNDsGreaterThan.Text, "ND cutoff for Poisson", 90))))
            {
                
                // A cutoff of exactly 0 is treated as the user choosing Poisson outright, so no
                // substitution reason is passed and the label is "(selected)".
                if (Util.safeDoubleParse(Program.optionsInUse.pl_mtbxPoissonWhenNDsGreaterThan.Text, "ND cutoff for Poisson", 90) == 0)
                {
                    Log.log("Poisson test specified by user.", Log.LogPriority.d_alsoBatchLog);
                    return poisson(intra, "", "(selected)");
                }
                else
                {
                    Log.log("Non-detects (" + Util.autoFormat(fNDPct) + "%) exceed user-adjustable maximum of " + Program.optionsInUse.pl_mtbxNPWhenNDsGreaterThan.Text + "%.  Substituting Poisson test.", Log.LogPriority.d_alsoBatchLog);
                    return poisson(intra, "Poisson test used in lieu of parametric prediction limit because censored data exceeded " + Program.optionsInUse.pl_mtbxPoissonWhenNDsGreaterThan.Text + "%.", " (NDs)");
                }
            }

            /// As necessary, adv them of NP test, if ND > Cutoff2., but PoW may have push this to 100 to prevent NP test
            if (Program.optionsInUse.pl_mtbxNPWhenNDsGreaterThan.Text != ""
                && Program.optionsInUse.pl_cbxNPWhenNDsGreaterThan.Checked
                && fNDPct > Util.safeDoubleParse(Program.optionsInUse.pl_mtbxNPWhenNDsGreaterThan.Text, "ND cutoff", 90))
            {
                Log.log("Non-detects (" + Util.autoFormat(fNDPct) + "%) exceed user-adjustable maximum of " + Program.optionsInUse.pl_mtbxNPWhenNDsGreaterThan.Text + "%.  Substituting non-parametric test.", Log.LogPriority.d_alsoBatchLog);
                // Under ASTM the non-parametric limit is used only if the background size gives
                // enough confidence. A positive looked-up confidence below the minimum (for
                // example 0.90 against 95 × 0.01 = 0.95), or a negative value without the "use NP
                // PL when optional" box, falls back to Poisson.
                if (Program.strStandards == "ASTM")
                {
                    double fConfidenceSatisfied = ASTM.tableLookup(iBG, int.MinValue);
                    if (fConfidenceSatisfied > 0 && fConfidenceSatisfied < Util.safeDoubleParse(Program.astmCurrentASTM.tbxMinConfidenceForNPPL.Text, "min confidence for NP PL in ASTM setup", 95) * 0.01
                    ||  (fConfidenceSatisfied < 0 && !Program.astmCurrentASTM.cbxUseNPPLWhenOptional.Checked))
				    {
					    return poisson(intra, "Poisson test used because censored data exceeded " + Program.optionsInUse.pl_mtbxNPWhenNDsGreaterThan.Text + "% and sample size insufficient for non-parametric Prediction Limit.", " (NDs)");
				    }
                }
                return predictionLimitNP(intra, "Non-parametric test used in lieu of parametric prediction limit because censored data exceeded " + Program.optionsInUse.pl_mtbxNPWhenNDsGreaterThan.Text + "%.", " (NDs)", false);
            }


            /// Normality stuff *******************************

            if (Program.optionsInUse.pl_cbxTestForNormality.Checked)
            {
                string strNormalityTest = Program.optionsInUse.pl_cmbxNormalityTest.Text;
                // The "Grp." group variant of a normality test is reduced to its single-group form
                // for intra reports, and for ASTM when the single-group Shapiro-Wilk option is
                // set.
                if (strNormalityTest.Contains("Grp."))
                {
                    if (intra || (Program.strStandards == "ASTM" && Program.astmCurrentASTM.cbxSingleGroupShapiroWilk.Checked))
                        strNormalityTest = strNormalityTest.Replace("Grp.", "");
                }
                Normality.setNormalityTest(strNormalityTest);

                // When the alpha combo is enabled but has no explicit "at alpha = " value, alpha
                // depends on background size: n < 10 gives 0.10, n < 20 gives 0.05, otherwise
                // 0.01. For example, n = 15 gives 0.05. A disabled combo always means 0.05.
                if (Program.optionsInUse.pl_cmbxNormalityAlpha.Enabled)
                {
                    if (!Program.optionsInUse.pl_cmbxNormalityAlpha.Text.ToLower().Contains("at alpha = "))
                        Normality.Alpha = (float)(dsBackground.Count < 10 ? 0.10 : (dsBackground.Count < 20 ? 0.05 : 0.01));
                    else
                        Normality.Alpha = float.Parse(Program.optionsInUse.pl_cmbxNormalityAlpha.Text.Replace("at Alpha = ", ""));
                }
                else Normality.Alpha = 0.05f;

                /// Decide what transforms to test

                Stats.Transformation mustTestToThisTransformation = null;
                if (Program.optionsInUse.pl_rbtnNeverTransform.Checked)
                {
                    Log.log("never transform is checked");
                    mustTestToThisTransformation = new Stats.Transformation(Stats.Transformation.WhatTransformation.None);
                }
                if (Program.optionsInUse.pl_rbtnUseSpecificTransformation.Checked)
                {
                    Log.log("use specific transform = " + Program.optionsInUse.pl_cmbxTransformation.Text);
                    mustTestToThisTransformation = new Stats.Transformation(Program.optionsInUse.pl_cmbxTransformation.Text);
                }

                // ASTM inter-well testing runs the normality test on the background with
                // non-detects removed. If fewer than 3 detected values remain, the report stops,
                // after the test has already produced its result.
                if (Program.strStandards == "ASTM" && !intra)
                {
                    Log.log("Removing non-detects prior to normality test.");
                    DataStore dsNDsRemoved = dsBackground.removeNDs();
                    xformBackgroundSelected = dsBackground.removeNDs().runNormalityTestAndTransform(mustTestToThisTransformation, Program.optionsInUse.pl_rbtnUseLadderOfPowers.Checked && Program.optionsInUse.pl_rbtnUseLadderOfPowers.Enabled, Program.optionsInUse.pl_cbxUseBestWStat.Checked, false, false);
                    if (dsNDsRemoved.Count < 3)
                        return false;
                }
                else xformBackgroundSelected = dsBackground.runNormalityTestAndTransform(mustTestToThisTransformation, Program.optionsInUse.pl_rbtnUseLadderOfPowers.Checked && Program.optionsInUse.pl_rbtnUseLadderOfPowers.Enabled, Program.optionsInUse.pl_cbxUseBestWStat.Checked, false, false);


                // A null transformation means no allowed transformation brought the background to
                // normality, so a non-parametric limit is normally substituted.
                if (xformBackgroundSelected == null)
                {
                    // Under ASTM, when the non-parametric table gives positive but insufficient
                    // confidence for this sample size and constituent count, the parametric limit
                    // is built on raw, untransformed data. The note text is added in this ASTM
                    // branch either way.
                    if (Program.strStandards == "ASTM")
                    {
                        {
                            double fConfidenceSatisfied = ASTM.tableLookup(iBG, nConstituents);
                            if (fConfidenceSatisfied > 0 && fConfidenceSatisfied < Util.safeDoubleParse(Program.astmCurrentASTM.tbxMinConfidenceForNPPL.Text, "min confidence for NP PL in ASTM setup", 95) * 0.01)
                            {
                                xformBackgroundSelected = new Stats.Transformation(Stats.Transformation.WhatTransformation.None);

                            }
                        }
                        strExtra += "  Analysis based on raw data: transformation unable to adequately normalize distribution and sample size insufficient for non-parametric test.";
                    }
                    // Still null means the non-parametric method takes over. The message names the
                    // normality test, adds the alpha unless the coefficient-of-variation test was
                    // used, and adds the forced transformation's long name when one was tried.
                    if (xformBackgroundSelected == null)
                    {
                        Log.log("Unable to normalize distribution, substituting non-parametric test", Log.LogPriority.d_alsoBatchLog);
                        return predictionLimitNP(intra, "Non-parametric test used in lieu of parametric prediction limit because the " + Util.expand(Normality.actualNormalityTest.ToString()) + " normality test showed the data to be non-normal" + (Normality.actualNormalityTest == Normality.NormalityTest.CoefficientOfVariation ? "" : (" at the " + Normality.Alpha.ToString() + " alpha level")) + (mustTestToThisTransformation != null && !mustTestToThisTransformation.nonTransform ? " after " + mustTestToThisTransformation.LongName() : "") + ".", "(normality)", false);
                    }
                }
                // The note records which test actually ran, the alpha (skipped for the
                // coefficient-of-variation test), and the calculated versus critical statistic.
                strExtra = strExtra + "  Normality test: " + Util.expand(Normality.actualNormalityTest.ToString());
                if (Normality.desiredNormalityTest != Normality.NormalityTest.CoefficientOfVariation)
                    strExtra = strExtra + " @alpha = " + Normality.Alpha.ToString();
                strExtra = strExtra + ", calculated = " + Util.autoFormat(Normality.fCalculatedResult) + ", critical = " + Util.autoFormat(Normality.fTabulatedResult) + ".  ";

            }
            else
            {
                // The "normality test was disabled" remark is left out when Program.bWQStat is
                // set.
                if (!Program.bWQStat)
                    strExtra += "  Normality test was disabled.";

            }

            // A specific transformation is applied here only when normality testing is off; with
            // testing on, it was already passed as the forced transformation above.
            if (Program.optionsInUse.pl_rbtnUseSpecificTransformation.Checked && !Program.optionsInUse.pl_cbxTestForNormality.Checked)
            {
                Log.log("use specific transform = " + Program.optionsInUse.pl_cmbxTransformation.Text);

                xformBackgroundSelected = new Stats.Transformation(Program.optionsInUse.pl_cmbxTransformation.Text);
            }

            /// EO Normality Stuff*****************************

            /// Transform
            if (!xformBackgroundSelected.nonTransform)
                if (!dsBackground.transform(xformBackgroundSelected, true))
                    return false;


            /// GET STATISTICS *************************************************
            double[] fBackgroundArray = dsBackground.toDoubleArray(false);

            /// Output message
            Log.log("");
            Log.log("Background:");
            // These are the plain mean and standard deviation of the possibly transformed
            // background; an ND adjustment below may replace both.
            double fAverage = Stats.averageWithExtraLogging(fBackgroundArray);
            double fStdDev = Stats.standardDeviationWithExtraLogging(fBackgroundArray);
            Log.log("");

            /// EO GET STATISTICS **********************************************

            /// Should we do a correction on the mean or std dev?
            string strAdjust = "None";
            // Two ND thresholds pick the adjustment, and the second one overrides the first when
            // its box is enabled and exceeded. For example, with threshold 1 at 15% selecting
            // Cohen's and threshold 2 at 50% selecting Kaplan-Meier, 60% NDs ends up with
            // Kaplan-Meier.
            if (fNDPct > Util.safeDoubleParse(Program.optionsInUse.pl_mtbxUseNDAdjustWhenNDsGreaterThan1.Text, "ND cutoff", 90)
                && Program.optionsInUse.pl_cmbxNDAdjust1.Text != "None")
            {
                strAdjust = Program.optionsInUse.pl_cmbxNDAdjust1.Text;
                Log.log("Because NDs are > " + Program.optionsInUse.pl_mtbxUseNDAdjustWhenNDsGreaterThan1.Text + "%, " + strAdjust + " will be used");
            }
            if (Program.optionsInUse.pl_mtbxUseNDAdjustWhenNDsGreaterThan2.Enabled
                && fNDPct > Util.safeDoubleParse(Program.optionsInUse.pl_mtbxUseNDAdjustWhenNDsGreaterThan2.Text, "ND cutoff", 90))
            {
                strAdjust = Program.optionsInUse.pl_cmbxNDAdjust2.Text;
                Log.log("Optional further refinement triggered - because NDs are > " + Program.optionsInUse.pl_mtbxUseNDAdjustWhenNDsGreaterThan2.Text + "%, " + strAdjust + " will be used");
            }
            // " Adjustment" is dropped to shorten the label, and apostrophes become backticks
            // because summary rows are assembled as single-quoted values; "Cohen's" would
            // otherwise end a field early.
            strAdjust = strAdjust.Replace(" Adjustment", "");
            strAdjust = strAdjust.Replace("\'", "`");

            if (strAdjust.Contains("Cohen"))
            {
                // Cohen's adjustment on power-transformed background needs a decision. Batch mode
                // reads [STATS]COHENS_WITH_POWER_TRANSFORM, where "false" means switch to
                // non-parametric. Interactive mode asks the user for NP, Param. or Cancel.
                if (dsBackground.transformation.currentTransform != Stats.Transformation.WhatTransformation.None)
                {
                    if (Program.bBatchMode)
                    {
                        if (Program.getFromINI("STATS", "COHENS_WITH_POWER_TRANSFORM", "false").ToLower() == "false")
                        {
                            Log.log("Cohen's Adjustment will not be run on transformed data, per option set in Belrilin.ini ([STATS]COHENS_WITH_POWER_TRANSFORM)  Substituting non-parametric test...");
                            return predictionLimitNP(intra, "Non-parametric test used in lieu of parametric prediction limit because the data required both a power transformation and Cohen's adjustment.", "(Cohens/xform)", false);
                        }
                        else
                        {
                            Log.log("Running Cohen's Adjustment despite power transformation.  This is an option set in Belrilin.ini ([STATS]COHENS_WITH_POWER_TRANSFORM)  Continuing with parametric test...");
                        }
                    }
                    else
                    {
                        string cohenXFormAction = Util.request("Cohen's Adjustment on transformed data may lead to inappropriate limits.  Press NP to substitute the non-parametric test or Param. to continue with Cohen's Adjustment and the parametric test.", MessageBoxIcon.Question, "NP", "Param.", "Cancel");
                        Log.log("Promting user as to whether to run Cohen's Adj. with power transformation.  User response=" + cohenXFormAction);
                        // Cancel ends the report, NP hands over to the non-parametric limit, and
                        // any other answer (Param.) falls through to run Cohen's.
                        if (cohenXFormAction == "Cancel") return false;
                        if (cohenXFormAction == "NP")
                            return predictionLimitNP(intra, "Non-parametric test used in lieu of parametric prediction limit because the data required both a power transformation and Cohen's adjustment.", "(Cohens/xform)", false);
                    }

                }
            }

            // Only Cohen's failure forces the non-parametric limit. Aitchison's and Kaplan-Meier
            // failures just relabel the adjustment as "None" and continue with the mean and
            // standard deviation left in fAverage and fStdDev after the call.
            if (strAdjust.Contains("Cohen"))
                if (!Stats.cohens(dsBackground, out fAverage, out fStdDev))
                {
                    strAdjust = "None";
                    return predictionLimitNP(intra, "Non-parametric test used in lieu of parametric prediction limit because Cohen's adjustment failed.", "(Cohens)", false);
                }
            if (strAdjust.Contains("Aitchison"))
                if (!Stats.aitchisons(dsBackground, out fAverage, out fStdDev))
                {
                    strAdjust = "None";
                    Log.log("Aitchison's failed");
                }
            if (strAdjust.Contains("Meier"))
                if (!Stats.KaplanMeier(dsBackground, ref fAverage, ref fStdDev, strIntraWellName))
                {
                    strAdjust = "None";
                    Log.log("Kaplan-Meier failed");
                }

            /// Calculate prediction limit
            PredictionLimit.predictionLimit(intra, w, iBG, nConstituents, fAverage, fStdDev);
            double fUntransformedULUntreated = PredictionLimit.upperLimit;
            double fUntransformedLL = PredictionLimit.lowerLimit;
            // A NaN upper limit means the current k, alpha and sample settings produce no valid
            // limit, so the user is told and no chart is built.
            if (double.IsNaN(fUntransformedULUntreated))
            {
                Log.log("Unable to construct prediction limit with current settings.", Log.LogPriority.f_alsoBatchLogOrDialog);
                return false;
            }

            // Unless transformed values are plotted, both limits are back-transformed to original
            // units. The upper limit is then compared with the largest value in Program.gValues
            // times PREDICTION_LIMIT XFORMED_LIMIT_CUTOFF (10 when unset): a maximum of 20 allows
            // at most 200, so a limit of 250 switches to non-parametric.
            if (!Program.optionsInUse.pl_cbxPlotTransformedValues.Checked && dsBackground.transformation.currentTransform != Stats.Transformation.WhatTransformation.None)
            {
                fUntransformedULUntreated = dsBackground.transformation.untransform(fUntransformedULUntreated, true);
                fUntransformedLL = dsBackground.transformation.untransform(fUntransformedLL, true);
                if (fUntransformedULUntreated > Stats.max(Program.gValues.toDoubleArray(false)) * Program.getDoubleFromINI("PREDICTION_LIMIT","XFORMED_LIMIT_CUTOFF",10.0))
                {
                    return predictionLimitNP(intra, "Non-parametric test used after " + dsBackground.transformation.shortName() + " transformation resulted in a parametric limit of " + Util.autoFormat(fUntransformedULUntreated) + ", which exceeds " + Program.getDoubleFromINI("PREDICTION_LIMIT", "XFORMED_LIMIT_CUTOFF", 10.0) + " times the highest background value (user-adjustable cutoff).", "(xform)", false);
                }
            }


            // With significant-digit rounding on, the numeric limits themselves are rounded, so
            // exceedance tests and plotted lines use the same rounded values that are printed.
            if (Program.numSigDigits > 0)
            {
                Log.log("Rounding to " + Program.numSigDigits.ToString() + " significant digits");
                fUntransformedULUntreated = (double)Stats.sig(fUntransformedULUntreated);
                fUntransformedLL = (double)Stats.sig(fUntransformedLL);
                strUL = Util.autoFormat((double)Stats.sig(fUntransformedULUntreated));
                strLL = Util.autoFormat((double)Stats.sig(fUntransformedLL));
            }
            else
            {
                strUL = Util.autoFormat(fUntransformedULUntreated);
                strLL = Util.autoFormat(fUntransformedLL);
            }

            // Earliest and latest dates come from a sorted clone so Program.gValues keeps its
            // order here. Their span controls date-label spacing later and is only filled in when
            // exact date labels are on.
            DateTime dtEarliestComplianceDate = DateTime.MaxValue;
            DateTime dtLatestComplianceDate = DateTime.MinValue;
            if (Program.optionsInUse.cbxUseExactDatesinXaxisLabels.Checked)
            {
                DataStore dsTemp = Program.gValues.clone();
                dsTemp.sort(DataPointComparer.SortOrder.Date);
                dtEarliestComplianceDate = dsTemp[0].date;
                dtLatestComplianceDate = dsTemp[dsTemp.Count - 1].date;
            }

            /// Determine label stuff ahead of time
            gsnwcTimeSeries.Chart.ChartEventsToEnable.EnableMarkerMouseClickEvent = true;
            bool bPlotHollowSymbols = false;
            // Fixed 256 slots. Each plotted well can use two: its main series plus a hollow
            // overlay for censored points, and the same again for inactive data.
            GraphicsServer.GSNet.SeriesData.Series[] gsSeries = new GraphicsServer.GSNet.SeriesData.Series[256];
            nSeries = 0;
            MonitoringPoint mpMostRecentSample = null;
            int iMaxCount = 0;
            string strMaxCPName = "";
            // nSeries tracks the position in MonitoringPoint.ampMPs, including null entries, so
            // getThisMP(nSeries) reads the same well as mp. The well with the most points among
            // compliance wells (or any well, for intra with background plotted) is the one whose
            // series receives date labels.
            foreach (MonitoringPoint mp in MonitoringPoint.ampMPs)
            {
                // If any well hides its symbol, the legend box switches to auto size.
                if (mp != null && !mp.bShowSymbol)
                    gsnwcTimeSeries.Chart.Legend.BoxMode = LegendBoxMode.AutoSize;

                if (mp != null && Program.optionsInUse.cbxUseExactDatesinXaxisLabels.Checked)
                {

                    if (mp.strGradient.ToLower() == "d" || (intra && Program.optionsInUse.pl_cbxPlotIntrawellBackgroundData.Checked))
                    {
                        if (Program.gValues.getThisMP(nSeries).Count > iMaxCount)
                        {
                            iMaxCount = Program.gValues.getThisMP(nSeries).Count;
                            strMaxCPName = mp.strName;
                        }
                    }
                }

                nSeries++;
            }

            // Old series are cleared before this report's series are added, because
            // GetSeriesDrawing(i) below relies on the drawing index matching the order in which
            // series were added.
            gsnwcTimeSeries.Chart.RemoveAllSeries();


            addStandardText(gsnwcTimeSeries);
            // Fixed grid size and margins leave room on the right for the legend at x = 530 and at
            // the top for the exceedance annotation.
            gsnwcTimeSeries.Chart.Grid.Size = new Size(472, 322);
            gsnwcTimeSeries.Chart.Grid.MarginAxisLeft = 100;
            gsnwcTimeSeries.Chart.Grid.MarginAxisTop += 27;
            gsnwcTimeSeries.Chart.Legend.Location = new Point(530, 86);



            if (Program.optionsInUse.cbx3D.Checked)
            {
                gsnwcTimeSeries.Chart.ChartType = ChartType.Plot3D;
                // In 3D mode the X rotation grows with the number of selected wells, using integer
                // division and capped at 20. For example, 5 wells give (1 + 5) / 2 = 3.
                gsnwcTimeSeries.Chart.Grid.Cage.Rotation.XAxisRotation = (float)Math.Min(20, (1 + Program.gValues.selectedMPIndices().Count) / 2);
            }

            // i is the next free slot in gsSeries and also the chart's drawing index. It is
            // advanced once per series actually added, never per loop pass, so wells that are
            // skipped don't leave gaps.
            i = 0;
            foreach (int p2 in Program.gValues.selectedMPIndices())
            {

                bool bExceedsWell = false;
                // Latest date and result are reset for each well, because they describe that
                // well's compared points in its summary row.
                strLatestDate = "n/a";
                strLatestResult = "n/a";
                mpMostRecentSample = MonitoringPoint.ampMPs[p2];
                // Upgradient ("u") wells are plotted only when background plotting is enabled for
                // this report; otherwise the well is skipped before any series is created.
                if (mpMostRecentSample.strGradient == "u")
                {
                    if (!bPlotInterwellBgOnIntraReport)
                        continue;
                }



                /// Plot series *************************
                if (intra)
                {
                    // Intra series names use the well name without gradient marker plus
                    // "compliance" or "background", since both come from the same well.
                    gsSeries[i] = new GraphicsServer.GSNet.SeriesData.Series(mpMostRecentSample.strNameNoGradient);
                    if (mpMostRecentSample.strGradient == "d")
                        gsSeries[i].SeriesName += " compliance";
                    else gsSeries[i].SeriesName += " background";
                }
                else
                {
                    gsSeries[i] = new GraphicsServer.GSNet.SeriesData.Series(mpMostRecentSample.strName);
                }

                DataStore dsThisMP = Program.gValues.getThisMP(p2);

                // Only active points are plotted. When the chart shows transformed values, each
                // well's data is transformed with the background's transformation rather than one
                // fitted to that well, so points and limit share a scale.
                DataStore dsFiltered = dsThisMP.getActiveData();
                /// In case we've transformed ALL data, then
                /// then we need to transform data here with the transform that was requested, NOT!, the
                /// the transform that is the most appropriate for this MP's data
                if (Program.optionsInUse.pl_cbxPlotTransformedValues.Checked && !dsBackground.transformation.nonTransform)
                    if (!dsFiltered.transform(dsBackground.transformation, true))
                        return false;
                        
                if (mpMostRecentSample.strGradient == "d")
                {
                    // Means plans replace the last iOrder values with their average, stored in the
                    // last point's fTransformedVal, and remove the iOrder - 1 points before it.
                    // For example, under order 2 with final values 3 and 5, one point of 4
                    // remains.
                    if (strRetest.ToLower().Contains("order "))
                    {
                        int iOrder;
                        if (strRetest.ToLower().Contains("order 3"))
                            iOrder = 3;
                        else iOrder = 2;

                        // A well with too few points for the means plan stops the whole report
                        // when there is a single constituent. Otherwise only that well is skipped,
                        // before it gets a series.
                        if (dsFiltered.Count < iOrder)
                        {
                            if (nConstituents == 1)
                            {
                                Log.log("REPORT NOT PRODUCED: Insufficient data for means order " + iOrder.ToString() + " plan.", Log.LogPriority.d_alsoBatchLog);
                                return false;
                            }
                            else
                            {
                                Log.log("Insufficient data for means order " + iOrder.ToString() + " plan in " + mpMostRecentSample.strName, Log.LogPriority.f_alsoBatchLogOrDialog);
                                continue;
                            }
                        }
                            

                        double[] fEndOfArray = dsFiltered.getRange(dsFiltered.Count - iOrder, iOrder).toDoubleArray(false);
                        dsFiltered[dsFiltered.Count - 1].fTransformedVal = Stats.average(fEndOfArray);

                        Log.log("mean of most recent " + iOrder.ToString() + " values = " + dsFiltered[dsFiltered.Count-1].fTransformedVal.ToString());
                        dsFiltered.RemoveRange(dsFiltered.Count - iOrder, iOrder - 1);
                    }


                    // At most nReportPts of the most recent points are compared; a well with fewer
                    // points compares all it has. The count is also added to nRetestPts.
                    nTotalPts = Math.Min(nReportPts, dsFiltered.Count);

                    /// count retest points
                    nRetestPts += nTotalPts;

                    // Walks backwards from the last point (p = 1). A differing date or result
                    // string turns the field into "multiple", while fLatestResult keeps the
                    // largest numeric value seen.
                    for (p = 1; p <= nTotalPts; p++)
                    {
                        if (strLatestDate == "n/a" || strLatestDate == "")
                        {
                            strLatestDate = dsFiltered[dsFiltered.Count - p].date.ToShortDateString();
                        }
                        else
                        {
                            if (strLatestDate != dsFiltered[dsFiltered.Count - p].date.ToShortDateString())
                                strLatestDate = "multiple";
                        }
                        if (strLatestResult == "n/a" || strLatestResult == "")
                        {
                            strLatestResult = dsFiltered[dsFiltered.Count - p].ToString();
                            fLatestResult = dsFiltered[dsFiltered.Count - p].ToDouble();
                        }
                        else if (strLatestResult != dsFiltered[dsFiltered.Count - p].ToString())
                        {
                            strLatestResult = "multiple";
                        }
                        if (dsFiltered[dsFiltered.Count - p].ToDouble() > fLatestResult)
                            fLatestResult = dsFiltered[dsFiltered.Count - p].ToDouble();

                        // A point exceeds when it is above the upper limit or, if two-tailed,
                        // below the lower one. Non-detects and trace values never count, even when
                        // their number is outside the limits.
                        if (dsFiltered[dsFiltered.Count - p].ToDouble() > fUntransformedULUntreated || (b2 && dsFiltered[dsFiltered.Count - p].ToDouble() < fUntransformedLL))
                        {
                            if (!(dsFiltered[dsFiltered.Count - p] is NonDetect) && !dsFiltered[dsFiltered.Count - p].isTrace(false))
                            {
                                bExceedsWell = true;
                                // bExceeds is a form field set here but not cleared in this
                                // method; it decides "Exceeds" versus "Within" in the annotation.
                                bExceeds = true;
                                if (!alOutliers.Contains(mpMostRecentSample.strName))
                                    alOutliers.Add(mpMostRecentSample.strName);

                            }
                        }
                    }
                }

                // Y values and dates come from the same filtered store, so each point's value and
                // date line up by position.
                ArrayDataProvider adpComplianceData = new ArrayDataProvider(dsFiltered.toDoubleArray(false));
                gsSeries[i].BindComponent(GraphicsServer.GSNet.SeriesData.SeriesComponent.Ycomponent, adpComplianceData, String.Empty);
                ArrayDataProvider adpComplianceDates = new ArrayDataProvider(dsFiltered.toDateTimeArray());
                gsSeries[i].BindComponent(GraphicsServer.GSNet.SeriesData.SeriesComponent.Xcomponent, adpComplianceDates, String.Empty);
                gsnwcTimeSeries.Chart.AddSeries(gsSeries[i]);
                GraphicsServer.GSNet.Charting.SeriesDrawing sdSeriesDrawing = gsnwcTimeSeries.Chart.GetSeriesDrawing(i);
                sdSeriesDrawing.MarkerOutlineEnabled = true;
                
                if (Program.optionsInUse.cbxBlackAndWhiteOutput.Checked)
                    sdSeriesDrawing.MarkerLine.Color = Color.Black;

                sdSeriesDrawing.SymbolsOn = mpMostRecentSample.bShowSymbol;

                // Only the busiest well gets date labels. Point 0 is left unlabelled, and a later
                // point is labelled when it falls more than one fifth of the overall compliance
                // span after the last labelled date. For example, a 100-day span gives labels at
                // least 20 days apart.
                if (Program.optionsInUse.cbxUseExactDatesinXaxisLabels.Checked && strMaxCPName == mpMostRecentSample.strName)
                {
                    // Starting from tick 1 means the first point checked is almost always far
                    // enough past it to receive a label.
                    DateTime dtLastDateLabelSet = new DateTime(1);

                    sdSeriesDrawing.SetUserMarkerLabel(0, "");

                    for (int j2 = 1; j2 < dsFiltered.Count; j2++)
                    {

                        DateTime dtDataPointDateTime = (DateTime)adpComplianceDates.DataArray.GetValue(j2);
                        long lDateTime = dtDataPointDateTime.Ticks;
                        long lDateTimeOfLastLabelSet = dtLastDateLabelSet.Ticks;
                        TimeSpan ts = dtLatestComplianceDate - dtEarliestComplianceDate;
                        long lStretchedTime = lDateTimeOfLastLabelSet + ts.Ticks / 5;
                        if (lDateTime > lStretchedTime)
                        {
                            sdSeriesDrawing.SetUserMarkerLabel(j2, ((DateTime)adpComplianceDates.DataArray.GetValue(j2)).ToShortDateString());
                            dtLastDateLabelSet = ((DateTime)adpComplianceDates.DataArray.GetValue(j2));
                        }
                        else sdSeriesDrawing.SetUserMarkerLabel(j2, "");
                        sdSeriesDrawing.MarkerLabelsOn = true;
                    }
                }
                else
                {
                    // Other wells get tooltips with well name and date instead of labels, and
                    // their labels are blanked so none show.
                    for (int j2 = 0; j2 < dsFiltered.Count; j2++)
                    {
                        sdSeriesDrawing.SetUserMarkerToolTip(j2, dsFiltered[0].MP.strName + " " + ((DateTime)(adpComplianceDates.DataArray.GetValue(j2))).ToShortDateString());
                        sdSeriesDrawing.SetUserMarkerLabel(j2, "");
                    }
                    gsnwcTimeSeries.ToolTipEnabled = true;

                }

                sdSeriesDrawing.LinesOn = true;

                if (intra)
                {
                    // In intra mode each well's own symbol and colour are used only when colours
                    // apply to all reports. Otherwise default symbols and the intra colour are
                    // used, with the turned symbol marking background points.
                    sdSeriesDrawing.Symbol.Shape = MonitoringPoint.bColorsApplyToAllReports ? mpMostRecentSample.ssSymbol : (mpMostRecentSample.strGradient == "u" ? Program.ssDefaultSymbolTurned : Program.ssDefaultSymbol);
                    sdSeriesDrawing.Symbol.Background.Color = MonitoringPoint.bColorsApplyToAllReports ? mpMostRecentSample.color : Program.clrDefaultIntraColor;
                }
                else
                {
                    sdSeriesDrawing.Symbol.Shape = mpMostRecentSample.ssSymbol;
                    if (mpMostRecentSample.bHollowSymbol)
                    {
                        sdSeriesDrawing.Symbol.Background.Color = Color.White;
                    }
                    else
                    {
                        sdSeriesDrawing.Symbol.Background.Color = mpMostRecentSample.color;
                    }
                    sdSeriesDrawing.Symbol.Outline.Color = mpMostRecentSample.color;
                }
                sdSeriesDrawing.MarkerLine.Color = MonitoringPoint.bColorsApplyToAllReports || !intra ? mpMostRecentSample.color : Program.clrDefaultIntraColor;
                // Line thickness follows the same rule as colour: the well's own setting, or else
                // 2 for thick-lines mode and 1 otherwise.
                sdSeriesDrawing.MarkerLine.Thickness = MonitoringPoint.bColorsApplyToAllReports || !intra ? mpMostRecentSample.iLineThickness : (Program.optionsInUse.cbxThickPlotLines.Checked ? 2 : 1);
                i++;

                // Censored points get a white-filled overlay series on top of solid symbols. A
                // point counts as censored when it is a NonDetect or any of its user flag
                // characters appears in strCensoredFlags, ignoring case. The overlay has no lines,
                // stays out of the legend and takes its own slot i.
                if (!mpMostRecentSample.bHollowSymbol && MonitoringPoint.bHollowCensoredValues && MonitoringPoint.bUseSolidSymbols && !Program.optionsInUse.cbx3D.Checked)
                {
                    DataStore dsCensored = new DataStore();
                    foreach (DataPoint dp in dsFiltered)
                    {
                        bool bXFlag = false;
                        if (MonitoringPoint.strCensoredFlags != "")
                        {
                            string str2 = dp.userFlags;
                            for (int c = 0; c < str2.Length; c++)
                            {
                                char ch = str2[c];
                                if (MonitoringPoint.strCensoredFlags.ToLower().Contains(ch.ToString().ToLower()))
                                {
                                    bXFlag = true;
                                    break;
                                }
                            }
                        }
                        if (dp is NonDetect || bXFlag)
                        {
                            dsCensored.Add(dp);
                        }
                    }
                    if (dsCensored.Count > 0)
                    {
                        bPlotHollowSymbols = true;
                        gsSeries[i] = new GraphicsServer.GSNet.SeriesData.Series(mpMostRecentSample.strNameNoGradient + " hollow");
                        adpComplianceData = new ArrayDataProvider(dsCensored.toDoubleArray(false));
                        gsSeries[i].BindComponent(GraphicsServer.GSNet.SeriesData.SeriesComponent.Ycomponent, adpComplianceData, String.Empty);
                        adpComplianceDates = new ArrayDataProvider(dsCensored.toDateTimeArray());
                        gsSeries[i].BindComponent(GraphicsServer.GSNet.SeriesData.SeriesComponent.Xcomponent, adpComplianceDates, String.Empty);
                        gsnwcTimeSeries.Chart.AddSeries(gsSeries[i]);
                        sdSeriesDrawing = gsnwcTimeSeries.Chart.GetSeriesDrawing(i);
                        sdSeriesDrawing.MarkerOutlineEnabled = true;
                        sdSeriesDrawing.Symbol.Outline.Color = MonitoringPoint.bColorsApplyToAllReports || !intra ? mpMostRecentSample.color : Program.clrDefaultIntraColor;
                        sdSeriesDrawing.MarkerLine.Color = MonitoringPoint.bColorsApplyToAllReports || !intra ? mpMostRecentSample.color : Program.clrDefaultIntraColor;
                        if (Program.optionsInUse.cbxBlackAndWhiteOutput.Checked)
                        {
                            sdSeriesDrawing.MarkerLine.Color = Color.Black;
                            sdSeriesDrawing.Symbol.Outline.Color = Color.Black;
                        }
                        sdSeriesDrawing.SymbolsOn = mpMostRecentSample.bShowSymbol;
                        sdSeriesDrawing.LinesOn = false;
                        if (intra)
                        {
                            sdSeriesDrawing.Symbol.Shape = MonitoringPoint.bColorsApplyToAllReports ? mpMostRecentSample.ssSymbol : (mpMostRecentSample.strGradient == "u" ? Program.ssDefaultSymbolTurned : Program.ssDefaultSymbol);
                        }
                        else
                        {
                            sdSeriesDrawing.Symbol.Shape = mpMostRecentSample.ssSymbol;
                        }
                        sdSeriesDrawing.Symbol.Background.Color = Color.White;
                        sdSeriesDrawing.DisplayInLegend = false;
                        i++;
                    }
                }
                // A result shown with a leading "<" is rewritten as the largest compared value
                // plus the SUMTAB_ND_FLAG text (default "ND"), unless that setting is "n/a". A
                // trace-flagged result is rewritten with "J".
                if (strLatestResult.StartsWith("<") && Program.getFromINI("PREDICTION_LIMIT", "SUMTAB_ND_FLAG", "ND").ToLower() != "n/a")
                {
                    strLatestResult = Util.autoFormat(fLatestResult) + Program.getFromINI("PREDICTION_LIMIT", "SUMTAB_ND_FLAG", "ND");
                }
                if (Util.containsTraceFlag(strLatestResult))
                {
                    strLatestResult = Util.autoFormat(fLatestResult) + "J";
                }
                // Fewer compared points than the plan asks for is marked with ".." on both result
                // and date, except for "multiple" or "future" values.
                if (nTotalPts < nReportPts && strLatestResult != "multiple" && !strLatestResult.Contains("future"))
                {
                    strLatestResult = Util.autoFormat(strLatestResult) + "..";
                    strLatestDate = strLatestDate + "..";
                }

                // With more than one selected well, each compliance well gets its own summary row
                // and bMeans stops the single generic row at the end. DF is iBG, or the overridden
                // DF plus 1 for intra; an override of 7 shows 8.
                if (Program.gValues.selectedMPIndices().Count > 1 &&  mpMostRecentSample.strGradient == "d")
                {
                    bMeans = true;
                    Program.currentSummaryTable.AddOneRow(mpMostRecentSample.strName, "'" + strUL + "','" + (b2 ? strLL : "n/a") + "','" + strLatestDate + "','" + Util.autoFormat(strLatestResult) + "','" + (bExceedsWell ? "Yes" : "No") + "','" + (intra && Program.optionsInUse.pl_mtbxOverrideDF.Text != "" ? Util.safeIntParse(Program.optionsInUse.pl_mtbxOverrideDF.Text, "DF", iBG) + 1 : iBG).ToString() + "','" + (intra ? "n/a" : dsBackground.selectedMPNamesCommaDelimited(45)) + "','" + Util.autoFormat(fAverage) + "','" + (intra && Program.optionsInUse.pl_mtbxOverrideStdDev.Text != "" ? Program.optionsInUse.pl_mtbxOverrideStdDev.Text : Util.autoFormat(fStdDev)) + "','" + Util.autoFormat(fNDPct) + "','" + strAdjust + "','" + dsBackground.transformation.abbreviatedName() + "','" + Util.autoFormat(PredictionLimit.wellAlpha) + "','Param " + (intra ? "Intra" : "Inter") + strFV + "',' ',true");
                }

            }

            // Deselected data are drawn as faded, unlined points. They are never compared to the
            // limit, so they don't affect exceedances or the summary rows.
            if (Program.optionsInUse.pl_cbxShowDeselectedData.Checked
                && Program.dsInactiveData != null
                && Program.dsInactiveData.Count > 0)
            {
                // adjustDataForIntra is run on the inactive data with Program.genericObject2
                // temporarily set to "INACTIVE DATA". The monitoring-point array is copied
                // beforehand and put back afterwards, so the call leaves neither value changed for
                // the rest of the report.
                MonitoringPoint[] amp2 = (MonitoringPoint[])MonitoringPoint.ampMPs.Clone();
                object tempObject2 = Program.genericObject2;
                Program.genericObject2 = "INACTIVE DATA";

                Program.adjustDataForIntra(ref Program.dsInactiveData);
                Program.genericObject2 = tempObject2;
                MonitoringPoint.ampMPs = amp2;


                // The true argument asks selectedMPIndices for the inactive set's indices; each is
                // looked up in the restored ampMPs array.
                foreach (int p2 in Program.dsInactiveData.selectedMPIndices(true))
                {
                    strLatestDate = "n/a";
                    strLatestResult = "n/a";

                    mpMostRecentSample = MonitoringPoint.ampMPs[p2];
                    if (mpMostRecentSample.strGradient == "u")
                    {
                        if (!bPlotInterwellBgOnIntraReport)
                            continue;
                    }
                    if (intra)
                    {
                        gsSeries[i] = new GraphicsServer.GSNet.SeriesData.Series(mpMostRecentSample.strNameNoGradient);
                        if (mpMostRecentSample.strGradient == "d")
                            gsSeries[i].SeriesName += " compliance";
                        else gsSeries[i].SeriesName += " background";
                    }
                    else
                    {
                        gsSeries[i] = new GraphicsServer.GSNet.SeriesData.Series(mpMostRecentSample.strName);
                    }

                    // Inactive points get the same background-based transformation as active ones,
                    // so they sit on the same scale when transformed values are plotted.
                    DataStore dsFiltered = (DataStore)Program.dsInactiveData.getThisMP(p2);
                    /// In case we've transformed ALL data, then
                    /// then we need to transform data here with the transform that was requested, NOT!, the
                    /// the transform that is the most appropriate for this MP's data
                    if (Program.optionsInUse.pl_cbxPlotTransformedValues.Checked && !dsBackground.transformation.nonTransform)
                        if (!dsFiltered.transform(dsBackground.transformation, true))
                            return false;


                    // The means-plan collapse is repeated for inactive compliance data so their
                    // plotted point matches how active data are shown.
                    if (mpMostRecentSample.strGradient == "d" && strRetest.ToLower().Contains("order "))
                    {
                        int iOrder;
                        if (strRetest.ToLower().Contains("order 3"))
                            iOrder = 3;
                        else iOrder = 2;

                        if (dsFiltered.Count < iOrder)
                        {
                            if (nConstituents == 1)
                            {
                                Log.log("REPORT NOT PRODUCED: Insufficient data for means order " + iOrder.ToString() + " plan.", Log.LogPriority.d_alsoBatchLog);
                                return false;
                            }
                            else
                            {
                                Log.log("Insufficient data for means order " + iOrder.ToString() + " plan in " + mpMostRecentSample.strName, Log.LogPriority.f_alsoBatchLogOrDialog);
                                continue;
                            }
                        }


                        double[] fEndOfArray = dsFiltered.getRange(dsFiltered.Count - iOrder, iOrder).toDoubleArray(false);
                        dsFiltered[dsFiltered.Count - 1].fTransformedVal = Stats.average(fEndOfArray);

                        Log.log("mean of most recent " + iOrder.ToString() + " values = " + dsFiltered[dsFiltered.Count - 1].fTransformedVal.ToString());
                        dsFiltered.RemoveRange(dsFiltered.Count - iOrder, iOrder - 1);
                    }




                    ArrayDataProvider adpComplianceData = new ArrayDataProvider(dsFiltered.toDoubleArray(false));
                    gsSeries[i].BindComponent(GraphicsServer.GSNet.SeriesData.SeriesComponent.Ycomponent, adpComplianceData, String.Empty);
                    ArrayDataProvider adpComplianceDates = new ArrayDataProvider(dsFiltered.toDateTimeArray());
                    gsSeries[i].BindComponent(GraphicsServer.GSNet.SeriesData.SeriesComponent.Xcomponent, adpComplianceDates, String.Empty);
                    gsnwcTimeSeries.Chart.AddSeries(gsSeries[i]);
                    GraphicsServer.GSNet.Charting.SeriesDrawing sdSeriesDrawing = gsnwcTimeSeries.Chart.GetSeriesDrawing(i);
                    sdSeriesDrawing.MarkerOutlineEnabled = true;
                    sdSeriesDrawing.DisplayInLegend = false;

                    // Transparency steps by 25 per combo index; for example, index 2 gives 50.
                    sdSeriesDrawing.Symbol.Outline.Transparency = Program.optionsInUse.pl_cmbxDeselectedData.SelectedIndex * 25;
                    sdSeriesDrawing.Symbol.Background.Transparency = Program.optionsInUse.pl_cmbxDeselectedData.SelectedIndex * 25;
                    if (Program.optionsInUse.cbxBlackAndWhiteOutput.Checked)
                        sdSeriesDrawing.MarkerLine.Color = Color.Black;

                    sdSeriesDrawing.SymbolsOn = mpMostRecentSample.bShowSymbol;

                    if (Program.optionsInUse.cbxUseExactDatesinXaxisLabels.Checked && strMaxCPName == mpMostRecentSample.strName)
                    {
                        DateTime dtLastDateLabelSet = new DateTime(1);

                        sdSeriesDrawing.SetUserMarkerLabel(0, "");

                        for (int j2 = 1; j2 < dsFiltered.Count; j2++)
                        {

                            DateTime dtDataPointDateTime = (DateTime)adpComplianceDates.DataArray.GetValue(j2);
                            long lDateTime = dtDataPointDateTime.Ticks;
                            long lDateTimeOfLastLabelSet = dtLastDateLabelSet.Ticks;
                            TimeSpan ts = dtLatestComplianceDate - dtEarliestComplianceDate;
                            long lStretchedTime = lDateTimeOfLastLabelSet + ts.Ticks / 5;
                            if (lDateTime > lStretchedTime)
                            {
                                sdSeriesDrawing.SetUserMarkerLabel(j2, ((DateTime)adpComplianceDates.DataArray.GetValue(j2)).ToShortDateString());
                                dtLastDateLabelSet = ((DateTime)adpComplianceDates.DataArray.GetValue(j2));
                            }
                            else sdSeriesDrawing.SetUserMarkerLabel(j2, "");
                            sdSeriesDrawing.MarkerLabelsOn = true;
                        }
                    }

                    else
                    {
                        for (int j2 = 0; j2 < dsFiltered.Count; j2++)
                        {
                            // Tooltips add "(excluded)" so deselected points can be told apart
                            // from active ones.
                            sdSeriesDrawing.SetUserMarkerToolTip(j2, dsFiltered[0].MP.strName + " " + ((DateTime)(adpComplianceDates.DataArray.GetValue(j2))).ToShortDateString() + " (excluded)");
                            sdSeriesDrawing.SetUserMarkerLabel(j2, "");
                        }
                        gsnwcTimeSeries.ToolTipEnabled = true;
                    }

                    sdSeriesDrawing.LinesOn = false;

                    if (intra)
                    {
                        sdSeriesDrawing.Symbol.Shape = MonitoringPoint.bColorsApplyToAllReports ? mpMostRecentSample.ssSymbol : (mpMostRecentSample.strGradient == "u" ? Program.ssDefaultSymbolTurned : Program.ssDefaultSymbol);
                        sdSeriesDrawing.Symbol.Background.Color = MonitoringPoint.bColorsApplyToAllReports ? mpMostRecentSample.color : Program.clrDefaultIntraColor;
                    }
                    else
                    {
                        sdSeriesDrawing.Symbol.Shape = mpMostRecentSample.ssSymbol;
                        if (mpMostRecentSample.bHollowSymbol)
                        {
                            sdSeriesDrawing.Symbol.Background.Color = Color.White;
                        }
                        else
                        {
                            sdSeriesDrawing.Symbol.Background.Color = mpMostRecentSample.color;
                        }
                        sdSeriesDrawing.Symbol.Outline.Color = mpMostRecentSample.color;
                    }
                    sdSeriesDrawing.MarkerLine.Color = MonitoringPoint.bColorsApplyToAllReports || !intra ? mpMostRecentSample.color : Program.clrDefaultIntraColor;
                    sdSeriesDrawing.MarkerLine.Thickness = MonitoringPoint.bColorsApplyToAllReports || !intra ? mpMostRecentSample.iLineThickness : (Program.optionsInUse.cbxThickPlotLines.Checked ? 2 : 1);
                    i++;

                    if (!mpMostRecentSample.bHollowSymbol && MonitoringPoint.bHollowCensoredValues && MonitoringPoint.bUseSolidSymbols && !Program.optionsInUse.cbx3D.Checked)
                    {
                        DataStore dsCensored = new DataStore();
                        foreach (DataPoint dp in dsFiltered)
                        {
                            bool bXFlag = false;
                            if (MonitoringPoint.strCensoredFlags != "")
                            {
                                string str2 = dp.userFlags;
                                for (int c = 0; c < str2.Length; c++)
                                {
                                    char ch = str2[c];
                                    if (MonitoringPoint.strCensoredFlags.ToLower().Contains(ch.ToString().ToLower()))
                                    {
                                        bXFlag = true;
                                        break;
                                    }
                                }
                            }
                            if (dp is NonDetect || bXFlag)
                            {
                                dsCensored.Add(dp);
                            }
                        }
                        if (dsCensored.Count > 0)
                        {
                            bPlotHollowSymbols = true;
                            gsSeries[i] = new GraphicsServer.GSNet.SeriesData.Series(mpMostRecentSample.strNameNoGradient + " hollow");
                            adpComplianceData = new ArrayDataProvider(dsCensored.toDoubleArray(false));
                            gsSeries[i].BindComponent(GraphicsServer.GSNet.SeriesData.SeriesComponent.Ycomponent, adpComplianceData, String.Empty);
                            adpComplianceDates = new ArrayDataProvider(dsCensored.toDateTimeArray());
                            gsSeries[i].BindComponent(GraphicsServer.GSNet.SeriesData.SeriesComponent.Xcomponent, adpComplianceDates, String.Empty);
                            gsnwcTimeSeries.Chart.AddSeries(gsSeries[i]);
                            sdSeriesDrawing = gsnwcTimeSeries.Chart.GetSeriesDrawing(i);
                            sdSeriesDrawing.MarkerOutlineEnabled = true;
                            sdSeriesDrawing.Symbol.Outline.Transparency = Program.optionsInUse.pl_cmbxDeselectedData.SelectedIndex * 25;
                            sdSeriesDrawing.Symbol.Outline.Color = MonitoringPoint.bColorsApplyToAllReports || !intra ? mpMostRecentSample.color : Program.clrDefaultIntraColor;
                            sdSeriesDrawing.MarkerLine.Color = MonitoringPoint.bColorsApplyToAllReports || !intra ? mpMostRecentSample.color : Program.clrDefaultIntraColor;
                            if (Program.optionsInUse.cbxBlackAndWhiteOutput.Checked)
                            {
                                sdSeriesDrawing.MarkerLine.Color = Color.Black;
                                sdSeriesDrawing.Symbol.Outline.Color = Color.Black;
                            }
                            for (int j2 = 0; j2 < dsCensored.Count; j2++)
                            {
                                sdSeriesDrawing.SetUserMarkerToolTip(j2, dsCensored[0].MP.strName + " " + ((DateTime)(adpComplianceDates.DataArray.GetValue(j2))).ToShortDateString() + " (excluded)");
                                sdSeriesDrawing.SetUserMarkerLabel(j2, "");
                            }
                            sdSeriesDrawing.SymbolsOn = mpMostRecentSample.bShowSymbol;
                            sdSeriesDrawing.LinesOn = false;
                            if (intra)
                            {
                                sdSeriesDrawing.Symbol.Shape = MonitoringPoint.bColorsApplyToAllReports ? mpMostRecentSample.ssSymbol : (mpMostRecentSample.strGradient == "u" ? Program.ssDefaultSymbolTurned : Program.ssDefaultSymbol);
                            }
                            else
                            {
                                sdSeriesDrawing.Symbol.Shape = mpMostRecentSample.ssSymbol;
                            }
                            sdSeriesDrawing.Symbol.Background.Color = Color.White;
                            sdSeriesDrawing.DisplayInLegend = false;
                            i++;
                        }
                    }
                }
            }

            // When no per-well rows were written (one well, or only background), a single row is
            // added with the well name or "n/a" and "w future" in the result column, since no
            // actual point was compared.
            if (!bMeans)
            {
                Program.currentSummaryTable.AddOneRow(intra ? strIntraWellName.Replace(Program.strBgIndicator, "") : "n/a", "'" + strUL + "','" + (b2 ? strLL : "n/a") + "','n/a','" + w.ToString() + " future','n/a','" + (intra && Program.optionsInUse.pl_mtbxOverrideDF.Text != "" ? Util.safeIntParse(Program.optionsInUse.pl_mtbxOverrideDF.Text, "DF", iBG) + 1 : iBG).ToString() + "','" + (intra ? "n/a" : dsBackground.selectedMPNamesCommaDelimited(45)) + "','" + Util.autoFormat(fAverage) + "','" + (intra && Program.optionsInUse.pl_mtbxOverrideStdDev.Text != "" ? Program.optionsInUse.pl_mtbxOverrideStdDev.Text : Util.autoFormat(fStdDev)) + "','" + Util.autoFormat(fNDPct) + "','" + strAdjust + "','" + dsBackground.transformation.abbreviatedName() + "','" + Util.autoFormat(PredictionLimit.wellAlpha) + "','Param " + (intra ? "Intra" : "Inter") + strFV + "',' ',true");
            }

            // The censored-symbol legend text is added once, if any hollow overlay was drawn in
            // either the active or the inactive pass.
            if (bPlotHollowSymbols)
            {
                GraphicsServer.GSNet.Charting.Annotation hsAnnot1 = new GraphicsServer.GSNet.Charting.Annotation("hollow symbols");
                hsAnnot1.Text = ini.GRAPH__CENSORED_TEXT;
                hsAnnot1.Location = new Point(ini.GRAPH__CENSORED_TEXT_LOCATION_X, ini.GRAPH__CENSORED_TEXT_LOCATION_Y);
                hsAnnot1.Background.Transparency = 100;
                hsAnnot1.Size = new Size((int)(200 * Program.optionsInUse.fFontScale), (int)(23 * Program.optionsInUse.fFontScale));
                hsAnnot1.TextFormat.Font = new Font(ini.fontFamGraph, 6 * Program.optionsInUse.fFontScale);
                gsnwcTimeSeries.Chart.AnnotationList.Add(hsAnnot1);
            }
            CustomLabelGenerator clg = new CustomLabelGenerator();
            // Program.gValues is sorted by date in place so its first and last dates can serve as
            // the two custom X-axis labels. The hidden series below also uses the last element as
            // the latest date.
            Program.gValues.sort(DataPointComparer.SortOrder.Date);
            DateTime[] dtArray = Program.gValues.toDateTimeArray();
            string[] str = { dtArray[0].ToShortDateString(), dtArray[dtArray.Length - 1].ToShortDateString() };
            clg.astrLabels = str;
            gsnwcTimeSeries.Chart.Grid.Axis3DX.AxisLabelGenerator = clg;

            gsnwcTimeSeries.Chart.RecalcLayout();

            if (((GraphicsServer.GSNet.Charting.AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisX).GetActiveMaxValue() - ((GraphicsServer.GSNet.Charting.AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisX).GetActiveMinValue() < 99)
            {
                /// The compliance data span only a short time: add a hidden two-point series
                /// (at the lowest y value, one day before and at the last date) so the
                /// year shows in the axis label correctly.
                GraphicsServer.GSNet.SeriesData.Series seriesDummy = new GraphicsServer.GSNet.SeriesData.Series("");
                ArrayDataProvider arrayDataProviderDummy = new ArrayDataProvider(new double[] { ((GraphicsServer.GSNet.Charting.AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).GetCalculatedMinValue(), ((GraphicsServer.GSNet.Charting.AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).GetCalculatedMinValue() });
                seriesDummy.BindComponent(GraphicsServer.GSNet.SeriesData.SeriesComponent.Ycomponent, arrayDataProviderDummy, String.Empty);
                arrayDataProviderDummy = new ArrayDataProvider(new DateTime[] { Program.gValues[Program.gValues.Count - 1].date - new TimeSpan(24, 00, 00), Program.gValues[Program.gValues.Count - 1].date });
                seriesDummy.BindComponent(GraphicsServer.GSNet.SeriesData.SeriesComponent.Xcomponent, arrayDataProviderDummy, String.Empty);
                gsnwcTimeSeries.Chart.AddSeries(seriesDummy);
                ((GraphicsServer.GSNet.Charting.AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisX).MajorTickCount = 1;
                // The hidden series was added last, so its drawing sits at the end of the list;
                // both points are hidden and left out of the legend.
                GraphicsServer.GSNet.Charting.SeriesDrawing sdTemp = gsnwcTimeSeries.Chart.GetSeriesDrawing(gsnwcTimeSeries.Chart.SeriesDrawingList.Count - 1);
                sdTemp.HideDataPoint(0);
                sdTemp.HideDataPoint(1);
                sdTemp.DisplayInLegend = false;
            }

            // The Y axis range is taken after layout and widened to include the upper limit and,
            // when two-tailed, the lower limit. If widened, the range is smoothed and fixed as
            // user values on both the 2D and 3D axes.
            fLL = ((GraphicsServer.GSNet.Charting.AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).GetCalculatedMinValue();
            fUL = ((GraphicsServer.GSNet.Charting.AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).GetCalculatedMaxValue();

            if (fUL < fUntransformedULUntreated)
            {
                fUL = fUntransformedULUntreated;
                bNotAllChecked = true;
            }
            if (b2)
            {
                if (fLL > fUntransformedLL)
                {
                    fLL = fUntransformedLL;
                    bNotAllChecked = true;
                }
            }
            if (bNotAllChecked)
            {
                Util.smooth(ref fLL, ref fUL);
                ((GraphicsServer.GSNet.Charting.AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).MinAxisValueUser = fLL;
                ((GraphicsServer.GSNet.Charting.AxisLinear)gsnwcTimeSeries.Chart.Grid.Axis3DY).MinAxisValueUser = fLL;
                ((GraphicsServer.GSNet.Charting.AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).MaxAxisValueUser = fUL;
                ((GraphicsServer.GSNet.Charting.AxisLinear)gsnwcTimeSeries.Chart.Grid.Axis3DY).MaxAxisValueUser = fUL;
                ((GraphicsServer.GSNet.Charting.AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).AxisScale = AxisScaleType.Linear;
                ((GraphicsServer.GSNet.Charting.AxisLinear)gsnwcTimeSeries.Chart.Grid.Axis3DY).AxisScale = AxisScaleType.Linear;
                ((GraphicsServer.GSNet.Charting.Axis2DLinear)gsnwcTimeSeries.Chart.Grid.AxisY).DrawingOrigin = DrawingOrigin.Custom;
                ((GraphicsServer.GSNet.Charting.AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).TickMode = TickMode.Custom;
            }
            // When limit, largest compared result and axis top are all below 0.00499,
            // handleMaxTooLow is called. For inter-well reports with fUL above the background
            // maximum, the first background value is raised to fUL before that call.
            if (fUntransformedULUntreated < 0.00499 && fLatestResult < 0.00499 && fUL < 0.00499)
            {
                if (!intra && fUL > Stats.max(dsBackground.toDoubleArray(false)))
                {
                    dsBackground[0].fTransformedVal = fUL;
                }
                handleMaxTooLow(dsBackground);
            }

            // The interactive Y-max prompt is skipped in batch mode. Non-numeric answers leave the
            // scale alone, and any exception from the prompt or the axis calls is swallowed, so
            // the report still completes.
            if (Program.optionsInUse.cbxUserSetScale.Checked && !Program.bBatchMode)
            {
                try
                {
                    string strResult = Util.ask("Enter Y Max:", ((GraphicsServer.GSNet.Charting.AxisLinear)(gsnwcTimeSeries.Chart.Grid.AxisY)).GetActiveMaxValue().ToString());

                    if (Stats.isNumber(strResult))
                    {
                        ((GraphicsServer.GSNet.Charting.AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).AxisScale = AxisScaleType.Linear;
                        ((GraphicsServer.GSNet.Charting.AxisLinear)gsnwcTimeSeries.Chart.Grid.Axis3DY).AxisScale = AxisScaleType.Linear;
                        ((GraphicsServer.GSNet.Charting.AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).MaxAxisValueUser = double.Parse(strResult);
                        ((GraphicsServer.GSNet.Charting.AxisLinear)gsnwcTimeSeries.Chart.Grid.Axis3DY).MaxAxisValueUser = ((GraphicsServer.GSNet.Charting.AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).MaxAxisValueUser;
                    }
                }
                catch (Exception)
                {
                }
            }

            ((GraphicsServer.GSNet.Charting.AxisBase)gsnwcTimeSeries.Chart.Grid.AxisY).LabelFormatMask = Util.getFormatString(fUL);
            ((GraphicsServer.GSNet.Charting.AxisBase)gsnwcTimeSeries.Chart.Grid.Axis3DY).LabelFormatMask = Util.getFormatString(fUL);

            // Layout is recalculated before the limit lines are drawn, so addLine works against
            // the final axis range.
            gsnwcTimeSeries.Chart.RecalcLayout();


            addLine(fUntransformedULUntreated, strUL, "Limit", System.Drawing.StringAlignment.Center, System.Drawing.StringAlignment.Center, 0, false, false);
            if (b2)
                addLine(fUntransformedLL, strLL, "Limit", System.Drawing.StringAlignment.Center, System.Drawing.StringAlignment.Center, 0, false, false);

            GraphicsServer.GSNet.Charting.Annotation explanatoryNote = new GraphicsServer.GSNet.Charting.Annotation("explanatory");
            // The note text names any transformation and adjustment, marks Cohen's on transformed
            // data as overriding the default, and then gives mean, standard deviation and
            // background n, all in the units used for the limit.
            explanatoryNote.Text = "Background Data Summary" + (dsBackground.transformation.currentTransform != Stats.Transformation.WhatTransformation.None ? " (based on " + dsBackground.transformation.LongName() + ")" : "") + (strAdjust != "None" ? " (after " + strAdjust + " Adjustment)" : "") + (!dsBackground.transformation.nonTransform && strAdjust.StartsWith("Cohen") ? " (DEFAULT BEHAVIOR OVERRIDDEN)" : "") + ": Mean=" + Util.autoFormat(fAverage) + ", Std. Dev.=" + Util.autoFormat(fStdDev) + ", n=" + iBG.ToString();
            if (fNDPct > 0)
            {
                explanatoryNote.Text += ", " + Util.autoFormat(fNDPct) + "% NDs";
            }
            // Above 50% NDs, the note either states the NP cutoff in force or says parametric was
            // kept despite the non-detects.
            if (fNDPct > 50)
            {
                if (Program.optionsInUse.pl_cbxNPWhenNDsGreaterThan.Checked)
                {
                    explanatoryNote.Text += " (maximum before substituting non-parametric " + Program.optionsInUse.pl_mtbxNPWhenNDsGreaterThan.Text + "%)";
                }
                else explanatoryNote.Text += " (user selected parametric test despite non-detects)";
            }
            if (!explanatoryNote.Text.EndsWith("."))
                explanatoryNote.Text += ".";
            if (strExtra != "")
            {
                explanatoryNote.Text += "  " + strExtra;
            }

            // A numeric kappa override suppresses the whole kappa and alpha block and is reported
            // on its own further down.
            bool bOverrodeKappa = false;
            if (Program.optionsInUse.pl_mtbxOverrideKappa.Text != "" && Stats.isNumber(Program.optionsInUse.pl_mtbxOverrideKappa.Text))
                bOverrodeKappa = true;

            if (!bOverrodeKappa)
            {
                // The c and w shown are re-read from the option text boxes, not taken from
                // nConstituents or nW. A background above 150 is noted because kappa is then based
                // on n = 150.
                if (!double.IsNaN(PredictionLimit.kappa))
                {
                    explanatoryNote.Text += "  Kappa = " + Util.autoFormat(PredictionLimit.kappa);
                    explanatoryNote.Text += " (c=" + Util.safeIntParse(Program.optionsInUse.pl_mtbxNConstituents.Text, "n constituents", 0).ToString() + ", w=" + Util.safeIntParse(Program.optionsInUse.pl_mtbxNComplianceWells.Text, "n MPs", 1).ToString() + ", " + strRetest + ", event alpha = " + Util.autoFormat(PredictionLimit.eventAlpha) + ").";
                    if (iBG > 150)
                        explanatoryNote.Text += "  N exceeds UG tables; Kappa based on n=150.";
                }
                explanatoryNote.Text += "  Report alpha = " + Util.autoFormat(PredictionLimit.reportAlpha) + ".";
                // The individual-comparison alpha is shown only when it differs, once formatted,
                // from the report alpha, which is halved first when two-tailed. For example, a
                // report alpha of 0.05 two-tailed is compared against 0.025.
                if (Util.autoFormat(b2 ? PredictionLimit.reportAlpha/2 : PredictionLimit.reportAlpha) != Util.autoFormat(PredictionLimit.individualAlpha))
                    explanatoryNote.Text += "  Individual comparison alpha = " + Util.autoFormat(PredictionLimit.individualAlpha);
                if (!explanatoryNote.Text.Trim().EndsWith("."))
                    explanatoryNote.Text += ".";

            }

            // Assumed future values are k minus the points actually compared. For example, w = 4
            // with two wells each comparing one point leaves 2.
            int nWFutures = w - nRetestPts;
            // Non-UG standards describe comparisons in one of four ways: all points, most recent
            // points, a user-set k with assumed futures, or a single future. UG describes means
            // plans, multi-point comparisons and any remaining future values instead.
            if (Program.strStandards != "UG")
            {
                if (nReportPts == int.MaxValue)
                {
                    explanatoryNote.Text += "  Comparing " + (nRetestPts).ToString() + " point" + (nRetestPts > 1 ? "s" : "") + " to limit.";
                }

                else if (nWFutures == 0)
                {
                    explanatoryNote.Text += "  Most recent " + (nReportPts > 1 ? nReportPts.ToString() + " " : "") + "point" + (nReportPts > 1 ? "s " : " ") + (nConstituents > 1 ? "for each compliance well " : "") + "compared to limit.";
                }
                else if (w > 1)
                {
                    explanatoryNote.Text += "  Based on user-set k of " + w.ToString() + " (assumes " + nWFutures.ToString() + " future value" + (nWFutures > 1 ? "s" : "") + ").";
                }
                else if (nWFutures == 1)
                {
                    explanatoryNote.Text += "  Assumes 1 future value.";
                }


            }
            else
            {
                if (strRetest.ToLower().Contains("means"))
                {
                    explanatoryNote.Text += "  Mean of most recent " + (strRetest.ToLower().Contains("order 3") ? "3" : "2") + " points " + (nConstituents > 1 ? "for each compliance " + Program.strMP.ToLower() + " " : "") + "compared to limit.";
                }
                else if (nRetestPts > 1)
                {
                    explanatoryNote.Text += "  Comparing " + nRetestPts.ToString() + " points to limit.";
                }
                if (nWFutures > 0)
                {
                    explanatoryNote.Text += "  Assumes " + nWFutures.ToString() + " future value" + (nWFutures > 1 ? "s" : "") + ".";
                }
            }
            // Intra overrides of standard deviation and DF are reported only when their text is
            // numeric, or a positive integer for DF.
            if (intra && Program.optionsInUse.pl_mtbxOverrideStdDev.Text != "" && Stats.isNumber(Program.optionsInUse.pl_mtbxOverrideStdDev.Text))
            {
                explanatoryNote.Text += "  Std. Dev. overridden to " + Program.optionsInUse.pl_mtbxOverrideStdDev.Text.Trim() + ".";
            }
            if (intra && Program.optionsInUse.pl_mtbxOverrideDF.Text != "" && Stats.isPositiveInteger(Program.optionsInUse.pl_mtbxOverrideDF.Text, false))
            {
                explanatoryNote.Text += "  DF overridden to " + Program.optionsInUse.pl_mtbxOverrideDF.Text.Trim() + ".";
            }
            if (bOverrodeKappa)
            {
                explanatoryNote.Text += "  Kappa overridden to " + Program.optionsInUse.pl_mtbxOverrideKappa.Text.Trim() + ".";
            }
            if (Program.optionsInUse.pl_cbxRemoveOutliers.Checked)
            {
                explanatoryNote.Text += Outliers.autoOutlierText();
            }


            explanatoryNote.TextFormat.Font = new Font(ini.fontFamGraph, (float)(9 * Program.optionsInUse.fFontScale));
            explanatoryNote.Location = new System.Drawing.Point(33, 370);
            explanatoryNote.Size = new System.Drawing.Size(677, 110);
            explanatoryNote.AutoSizeText = false;
            explanatoryNote.Anchor = GSAnchorStyles.Bottom;
            gsnwcTimeSeries.Chart.AnnotationList.Add(explanatoryNote);

            // The exceedance annotation appears only when some point was compared. Inter-well
            // reports list the failing wells, stopping once the text passes 99 characters. The
            // final character is then removed, which drops the trailing comma.
            if (nRetestPts > 0)
            {
                /// exceedance warning
                GraphicsServer.GSNet.Charting.Annotation exceeds = new GraphicsServer.GSNet.Charting.Annotation("exceeds");
                exceeds.Text = (bExceeds ? "Exceeds" : "Within") + " Limit" + (b2 ? "s" : "");
                if (bExceeds && !intra)
                {
                    exceeds.Text += ": ";
                    foreach (string strWellWithExceedance in alOutliers)
                    {
                        if (exceeds.Text.Length > 99)
                        {
                            exceeds.Text += "...";
                            break;
                        }
                        else exceeds.Text += " " + strWellWithExceedance + ",";
                    }
                    exceeds.Text = exceeds.Text.Remove(exceeds.Text.Length - 1);
                }
                Log.log(exceeds.Text);
                exceeds.TextFormat.Font = new Font(ini.fontFamGraph, (float)(9 * Program.optionsInUse.fFontScale));
                exceeds.Location = new System.Drawing.Point(0, gsnwcTimeSeries.Chart.Grid.Location.Y - 10);
                exceeds.Size = new System.Drawing.Size(260, 26);
                // Taller boxes for longer text: over 40 characters uses 39 px and over 80 uses 53
                // px, so the wrapped lines stay visible.
                if (exceeds.Text.Length > 40)
                    exceeds.Size = new System.Drawing.Size(260, 39);
                if (exceeds.Text.Length > 80)
                    exceeds.Size = new System.Drawing.Size(260, 53);
                exceeds.Background.Transparency = 100;
                exceeds.AutoSizeText = false;
                gsnwcTimeSeries.Chart.AnnotationList.Add(exceeds);

            }

            // Stored limits are drawn in the same units as the chart: the selected transformation
            // when transformed values are plotted, otherwise none.
            if (Program.optionsInUse.pl_cbxPlotTransformedValues.Checked)
                addLimitFromDB(xformBackgroundSelected);
            else addLimitFromDB(new Stats.Transformation(Stats.Transformation.WhatTransformation.None));

            // Puts back the clone taken before deseasonalization, undoing the in-place changes to
            // Program.gValues; when no clone was taken, the modified data stay as they are.
            if (dsUntransformedBackground != null)
                Program.gValues = dsUntransformedBackground;

            return true;
        }

    }
}
