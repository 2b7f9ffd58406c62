/*
 * Runs the control-chart report for the current constituent. It takes the selected data,
 * optionally removes outliers, deseasonalizes and normalizes it, and derives a background mean and
 * standard deviation, which non-detect adjustments or user overrides may replace. It then
 * standardizes each point against those statistics and checks the standardized means and running
 * CUSUM sums against the SCL and h limits, with an optional lower-tail pair. The results are
 * plotted as extra series on gsnwcTimeSeries, annotated, and written as one row of the summary
 * table. Returning false means no report was produced; some branches hand the whole job to
 * controlChartAlternate and return its result instead.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using GraphicsServer.GSNet.Charting;
using SeriesData = GraphicsServer.GSNet.SeriesData;

namespace Belrilin
{
    public partial class Output : Form
    {
        /// <summary>
        /// Returns true once the chart and summary row are built, false when a precondition fails
        /// or the user cancels, and the result of controlChartAlternate when a non-parametric test
        /// is substituted. It reads and writes form fields such as bIntra, bExceeds,
        /// strIntraWellName and strTitleSecondLine, and it appends monitoring points to the static
        /// MonitoringPoint.ampMPs array and data to Program.gValues as it goes.
        /// </summary>
        public bool controlChart()
        {
            DataStore ds, dsbkg;
            double d;
            int i, iMP;
            int iDataCount, w;
            MonitoringPoint mp;
            MonitoringPoint[] amp;
            string users = "";
            double avg, sd;
            int iBkgDataCount;
            // In two-tail mode these first hold the negated h and SCL settings, in standardized
            // units. minValue is the lower CUSUM limit and maxValue is the lower standardized-mean
            // limit, despite their names. Later they may be rescaled and untransformed along with
            // h and scl.
            double minValue = double.NaN, maxValue = double.NaN;
            double minY, maxY;
            bool badScale = false;
            // Lower-tail limits are used when the two-tail box is checked or Util.autoTwoTail()
            // says so, but never under the "ASTM" standards setting.
            bool autoTwoTail = (Program.optionsInUse.cc_cbx2Tail.Checked || Util.autoTwoTail()) && Program.strStandards != "ASTM";
            // h is the CUSUM limit, scl the standardized-mean limit and k the CUSUM reference
            // value. All three are read from the options further down.
            double h = 0, scl = 0, k = 0, val = 0;

            //intra is the norm -- regardless of how many compliance (even one)
            bIntra = true;

            Stats.Transformation transform = new Stats.Transformation(Stats.Transformation.WhatTransformation.None);

            // This one combination of four-plots-per-page, always-combine-data-pages,
            // non-parametric rank sum and print-data turns off the combined data page for this
            // report.
            if (Program.optionsInUse.cbxFourPlotsPerPage.Checked && Program.optionsInUse.cbxAlwaysCombineDataPages.Checked
                && Program.optionsInUse.cc_rbtnNPRankSum.Checked && Program.bsMain.cbxPrintData.Checked) bUseCombinedDataPage = false;  //unique situation discovered 20061011

            // Any selection other than exactly one monitoring point is treated as interwell:
            // background and compliance come from different points.
            if (Program.gValues.selectedMPIndices().Count != 1)
            {
                bIntra = false;
            }
            else
            {
                // In intrawell mode the single point's data is re-split into background and
                // compliance by Program.adjustDataForIntra, which also returns the name used in
                // titles and the summary row. If nothing is left, there is nothing to chart.
                strIntraWellName = Program.adjustDataForIntra(ref Program.gValues);
                if (Program.gValues.Count == 0) return false;
            }

            if (Program.optionsInUse.cc_cbxRemoveOutliers.Checked)
            {
                // Background outliers are flagged first, and the user may cancel at that step.
                // Only then are they removed, so a cancel leaves the data untouched.
                Outliers.autoFlagBackgroundOutliers();
                if (Outliers.bUserCanceled) return false;
                Outliers.autoRemoveOutliers();
            }

            // All later work happens on this clone. Program.gValues only receives the extra
            // plotted series appended further down.
            ds = Program.gValues.clone();

            MonitoringPoint cur_mp = null;
            Log.log("Running Control Chart, " + Program.currentConstituent, Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);
            if (bIntra)
            {
                cur_mp = Program.gValues[0].MP;
                Log.log(cur_mp.strName, Log.LogPriority.d_alsoBatchLog);

                // The trend alpha is parsed from the combo text after removing its "at Alpha = "
                // prefix. A detected background trend aborts the intrawell report only when the
                // stop option is checked.
                if (Program.optionsInUse.cc_cbxStopIfBackgroundTrend.Checked
                    && Stats.trend(ds.backgroundData(),
                    float.Parse(Program.optionsInUse.cc_cmbxTrendAlpha.Text.Replace("at Alpha = ", ""))))
                {
                    Log.log("REPORT NOT PRODUCED: background trend detected", Log.LogPriority.d_alsoBatchLog);
                    return false;
                }
            }
            else
            {
                strIntraWellName = ds.complianceDataSharedMemory().selectedMPNamesCommaDelimited(9999);
                Log.log("Inter" + Program.strMP.ToLower() + ", background " + ds.backgroundDataSharedMemory().selectedMPNamesCommaDelimited(9999) + ", compliance " + strIntraWellName, Log.LogPriority.d_alsoBatchLog);
            }

            if (Program.optionsInUse.cc_rbtnDeseasNever.Checked) Log.log("Data will not be deseasonalized per the option setting.", Log.LogPriority.d_alsoBatchLog);
            else
            {
                bool runDesas = true;
                // In interwell mode, unless "always" is chosen, seasonality is tested on the
                // background data alone. The whole dataset is deseasonalized only if that test
                // says so.
                if (!bIntra && !Program.optionsInUse.cc_rbtnDeseasAlways.Checked)
                {
                    Log.log("background data will be tested, and if seasonality is detected then entire dataset will be tested");
                    bool insuffData = false;
                    runDesas = Stats.seasonality(Program.gValues.backgroundDataSharedMemory(), out insuffData);
                    if (insuffData)
                    {
                        // With too little data, only the "if detected" setting forces
                        // deseasonalizing off. Under other settings runDesas keeps whatever
                        // Stats.seasonality returned.
                        if (Program.optionsInUse.cc_rbtnDeseasIfDetected.Checked) { users += "Insufficient data to test for seasonality; data will not be deseasonalized.  "; runDesas = false; }
                    }
                    else if (!runDesas) users += "Seasonality was not detected with 95% confidence.  ";
                }
                if (runDesas)
                {
                    // Every point is temporarily given the first point's MPIndex so the dataset is
                    // deseasonalized as one series. The original index is parked in fExtraField
                    // and put back after the call.
                    foreach (DataPoint dp in ds)
                    {
                        dp.fExtraField = dp.MPIndex;          //preserve constituent so well casing = constituent ordering doesn't get tangled by trend removal
                        dp.MPIndex = ds[0].MPIndex;
                    }

                    // The second and third arguments pass the "always" and "if detected or
                    // insufficient" settings. A null ds afterwards means the step failed, and the
                    // report is abandoned.
                    string res = Stats.testAndDeseasonalize(ref ds, Program.optionsInUse.cc_rbtnDeseasAlways.Checked,
                        Program.optionsInUse.cc_rbtnDeseasIfDetectedOrInsuff.Checked, true);

                    if (ds == null) return false;
                    users += res + "  ";

                    // Intrawell data is re-split by adjustDataForIntra rather than restored from
                    // fExtraField, because in that mode background and compliance are defined by
                    // that split.
                    if (bIntra) Program.adjustDataForIntra(ref ds);

                    else foreach (DataPoint dp in ds) { dp.MPIndex = (int)dp.fExtraField; }  //restore constituent so well casing = constituent ordering doesn't get tangled
                    if (ds.Count == 0) return false;
                }
            }
            // The background subset must be taken after deseasonalizing so that its statistics
            // reflect the adjusted values.
            dsbkg = ds.backgroundData();
            iBkgDataCount = dsbkg.Count;
            // At least four background points are needed. For example, with three the report is
            // skipped and the log shows "yours is 3".
            if (iBkgDataCount < 4)
            {
                Log.log("REPORT NOT PRODUCED: Insufficient background data (minimum is 4, yours is " + iBkgDataCount.ToString() + ")", Log.LogPriority.d_alsoBatchLog);
                return false;
            }
            // An empty compliance set is only logged here. The interwell branch further down is
            // what aborts when compliance data is missing.
            if (ds.Count - iBkgDataCount == 0)
            {
                Log.log("No compliance data to plot against limit");
            }

            // Program.genericObject receives a snapshot of the data after deseasonalizing but
            // before any transformation or re-sorting.
            Program.genericObject = ds.clone();
            if (ds.bDeseasonalized && bIntra) MonitoringPoint.addFakeMPForPrinting("Deseas.", "D", ds);

            // d is the background non-detect percentage. It drives the non-parametric switch here,
            // the non-detect adjustment choice, the explanatory text and the summary row.
            d = dsbkg.percentNDs(true, false);
            // An empty cutoff box disables this switch. Otherwise a background with a higher
            // non-detect percentage than the cutoff, for example 95 against 90, is handed to the
            // non-parametric alternate.
            if (Program.optionsInUse.cc_mtbxNPWhenNDsGreaterThan.Text != ""
                && d > Util.safeDoubleParse(Program.optionsInUse.cc_mtbxNPWhenNDsGreaterThan.Text, "ND cutoff", 90))
            {
                Log.log("Non-detects (" + Util.autoFormat(d) + "%) exceed user-adjustable maximum of " + Program.optionsInUse.cc_mtbxNPWhenNDsGreaterThan.Text + "%.  Substituting non-parametric test.", Log.LogPriority.d_alsoBatchLog);
                return controlChartAlternate(bIntra, "Non-parametric test used in lieu of control chart because non-detects exceed user-adjustable maximum of " + Program.optionsInUse.cc_mtbxNPWhenNDsGreaterThan.Text + "%.", "(NDs)");
            }
            else Log.log(Util.autoFormat(d) + "% censored values in background (maximum for parametric test is " +
                Program.optionsInUse.cc_mtbxNPWhenNDsGreaterThan.Text + "%).");

            if (ini.CONTROL_CHART__ALWAYS_NP)
            {
                Log.log("CONTROL_CHART:ALWAYS_NP is true.", Log.LogPriority.d_alsoBatchLog);
                return controlChartAlternate(bIntra, "Non-parametric test selected by user.", "");
            }

            if (Program.optionsInUse.cc_cbxTestForNormality.Checked)
            {
                // The normality alpha follows the sample size when the combo holds no explicit "at
                // alpha = " value. The size used is the full dataset or just the background,
                // depending on the test-all-data option. Fewer than 10 points gives 0.1, fewer
                // than 20 gives 0.05, and otherwise 0.01; for example, 15 background points gives
                // 0.05.
                Normality.setNormalityTest(Program.optionsInUse.cc_cmbxNormalityTest.Text);
                if (Program.optionsInUse.cc_cmbxNormalityAlpha.Enabled)
                {
                    if (!Program.optionsInUse.cc_cmbxNormalityAlpha.Text.ToLower().Contains("at alpha = "))
                        Normality.Alpha = (Program.optionsInUse.cc_cbxNormalityTestAllData.Checked ? ds.Count : iBkgDataCount) < 10 ? 0.1f :
                            (Program.optionsInUse.cc_cbxNormalityTestAllData.Checked ? ds.Count : iBkgDataCount) < 20 ? 0.05f : 0.01f;
                    else Normality.Alpha = float.Parse(Program.optionsInUse.cc_cmbxNormalityAlpha.Text.Replace("at Alpha = ", ""));
                }
                else Normality.Alpha = 0.05f;

                // A non-null value here forces the transformation used by the normality step: none
                // when "never transform" is set, or the named one when a specific transformation
                // is chosen. If both are checked, the specific one wins because it is assigned
                // last.
                Stats.Transformation overriddenTransformationIfSelected = null;
                if (Program.optionsInUse.cc_rbtnNeverTransform.Checked)
                { Log.log("never transform is checked"); overriddenTransformationIfSelected = new Stats.Transformation(Stats.Transformation.WhatTransformation.None); }
                if (Program.optionsInUse.cc_rbtnUseSpecificTransformation.Checked)
                { Log.log("use specific transform = " + Program.optionsInUse.cc_cmbxTransformation.Text); overriddenTransformationIfSelected = new Stats.Transformation(Program.optionsInUse.cc_cmbxTransformation.Text); }

                // A null result means no acceptable transformation normalized the data.
                transform = ds.runNormalityTestAndTransform(overriddenTransformationIfSelected,
                    Program.optionsInUse.cc_rbtnUseLadderOfPowers.Checked && Program.optionsInUse.cc_rbtnUseLadderOfPowers.Enabled,
                    Program.optionsInUse.cc_cbxUseBestWStat.Checked, !Program.optionsInUse.cc_cbxNormalityTestAllData.Checked, false);

                // A failed normalization is tolerated only when the continue option is checked.
                // When a specific transformation is also chosen, this block is skipped entirely
                // and execution simply continues. Without the continue option, the report is
                // replaced by the non-parametric alternate, with a note naming the test, alpha and
                // any forced transformation.
                if (transform == null && !(Program.optionsInUse.cc_rbtnUseSpecificTransformation.Checked && Program.optionsInUse.cc_cbxUseNormalizingTransformationOrContinueParametric.Checked))
                {
                    if (Program.optionsInUse.cc_cbxUseNormalizingTransformationOrContinueParametric.Checked)
                    {
                        Log.log("Unable to normalize distribution, continuing with Control Chart per user option", Log.LogPriority.d_alsoBatchLog);
                        users += "Analysis run on non-transformed values; transformation unable to normalize distribution.  ";
                    }
                    else
                    {
                        Log.log("Unable to normalize distribution, substituting non-parametric test", Log.LogPriority.d_alsoBatchLog);
                        return controlChartAlternate(bIntra,
                            "Non-parametric test used in lieu of" + (bIntra ? "" : " inter" + Program.strMP.ToLower()) + " control chart because the " + Util.expand(Normality.actualNormalityTest.ToString()) +
                            " normality test showed the data to be non-normal" +
                            (Normality.actualNormalityTest == Normality.NormalityTest.CoefficientOfVariation ? "" : " at the " + Normality.Alpha + " alpha level") +
                            (overriddenTransformationIfSelected != null && !overriddenTransformationIfSelected.nonTransform ? " after " + overriddenTransformationIfSelected.LongName() : "") + ".", "(normality)");
                    }
                }

                users += "Normality test" + (Program.optionsInUse.cc_cbxNormalityTestAllData.Checked ? " (run on entire data set)" : "") +
                    ": " + Util.expand(Normality.actualNormalityTest.ToString());
                if (Normality.desiredNormalityTest != Normality.NormalityTest.CoefficientOfVariation) users +=
                    " @alpha = " + Normality.Alpha;
                // In this code a calculated statistic at or below the critical value marks the
                // data as non-normal. Reaching this line with that result means the user chose to
                // continue.
                users += ", calculated = " + Util.autoFormat(Normality.fCalculatedResult) +
                    ", critical = " + Util.autoFormat(Normality.fTabulatedResult) + (Normality.fCalculatedResult <= Normality.fTabulatedResult ? " (non-normal: user chose to continue)" : "") + ".  ";
            }
            else if (!Program.bWQStat)
                users += "Normality test was disabled.  ";

            // The reported alpha depends on both the background count and the number of compliance
            // points.
            users += "Report alpha = " + Util.autoFormat(Stats.controlChartAlpha(iBkgDataCount, ds.Count - iBkgDataCount)) + ".  ";

            //transformation may be overridden by anderson-darling test, so this needs to go here:
            if (Program.optionsInUse.cc_rbtnUseSpecificTransformation.Checked)
            { Log.log("use specific transform = " + Program.optionsInUse.cc_cmbxTransformation.Text); transform = new Stats.Transformation(Program.optionsInUse.cc_cmbxTransformation.Text); }

            // A transformation that fails on the dataset aborts the report.
            if (transform != null && !transform.nonTransform)
            {
                if (!ds.transform(transform, true)) return false;
            }

            // Sorting by date keeps CUSUM accumulation and the next-point checks in time order.
            // The background subset is then taken again so it holds the sorted, transformed
            // values.
            ds.sort(DataPointComparer.SortOrder.Date);
            dsbkg = ds.backgroundData();
            if (!bIntra)
            {
                // From here on, in interwell mode ds holds only compliance data. The background
                // lives only in dsbkg, and the title point comes from the first compliance point.
                ds = ds.complianceData();
                if (ds.Count == 0)
                {
                    Log.log("REPORT NOT PRODUCED: no compliance data", Log.LogPriority.d_alsoBatchLog);
                    return false;
                }
                users += "Control stats constructed using data from " + dsbkg.selectedMPNamesCommaDelimited(24).Replace(",", ", ") + ".  ";
                cur_mp = ds[0].MP;
            }
            else //not inter, so compliance data = background data
            {
                // Because dsbkg is date-sorted, its last element carries the latest background
                // date.
                users += "Dates ending " + dsbkg[dsbkg.Count - 1].date.ToShortDateString() + " used for control stats.  ";
            }

            strTitleSecondLine = cur_mp.strNameNoGradient;

            // Mean and standard deviation are computed from the background values after any
            // transformation, so limits are in transformed units until untransformed below.
            double[] vals = dsbkg.toDoubleArray(false);
            avg = Stats.average(vals);
            sd = Stats.standardDeviation(vals);

            Log.log("");
            Log.log("Background mean = " + avg.ToString());
            Log.log("Background standard deviation = " + sd.ToString());

            string countCohens = "None";
            // The first non-detect cutoff picks an adjustment method. The optional second cutoff,
            // when enabled and exceeded, replaces that choice. For example, with cutoffs 15 and 50
            // and 60% non-detects, the second method is used.
            if ((d > Util.safeDoubleParse(Program.optionsInUse.cc_mtbxUseNDAdjustWhenNDsGreaterThan1.Text, "ND cutoff", 90)) && (Program.optionsInUse.cc_cmbxNDAdjust1.Text != "None"))
            {
                countCohens = Program.optionsInUse.cc_cmbxNDAdjust1.Text;
                Log.log("Because NDs are > " + Program.optionsInUse.cc_mtbxUseNDAdjustWhenNDsGreaterThan1.Text + "%, " + countCohens + " will be used");
            }
            if (Program.optionsInUse.cc_mtbxUseNDAdjustWhenNDsGreaterThan2.Enabled &&
                d > Util.safeDoubleParse(Program.optionsInUse.cc_mtbxUseNDAdjustWhenNDsGreaterThan2.Text, "non-detect cutoff", 75))
            {
                countCohens = Program.optionsInUse.cc_cmbxNDAdjust2.Text;
                Log.log("Optional further refinement triggered - because NDs are > " + Program.optionsInUse.cc_mtbxUseNDAdjustWhenNDsGreaterThan2.Text + "%, " + countCohens + " will be used");
            }
            // The name is shortened to the method alone. Apostrophes are swapped for backticks
            // because the summary row below is built with single quotes as field delimiters.
            countCohens = countCohens.Replace(" Adjustment", "");
            countCohens = countCohens.Replace("'", "`");

            // Cohen's adjustment combined with a power transformation needs confirmation. Batch
            // runs read the INI setting, and interactive runs ask the user. Choosing NP switches
            // to the non-parametric alternate, and Cancel produces no report.
            if (countCohens.Contains("Cohen") && !ds.transformation.nonTransform)
            {
                if (Program.bBatchMode)
                {
                    if (Program.getFromINI("STATS", "COHENS_WITH_POWER_TRANSFORM", "false").ToLower() == "false")
                    {
                        Log.log("Cohen's Adjustment will not be run on transformed data, per option set in Belrilin.ini ([STATS]COHENS_WITH_POWER_TRANSFORM)  Substituting non-parametric test...");
                        return controlChartAlternate(bIntra, "Non-parametric test used in lieu of control chart because the data required both a power transformation and Cohen's adjustment.", "(xf/Cohens)");
                    }
                    else Log.log("Running Cohen's Adjustment despite power transformation.  This is an option set in Belrilin.ini ([STATS]COHENS_WITH_POWER_TRANSFORM)  Continuing with parametric test...");
                }
                else
                {
                    string response = Util.request("With the current settings, the data indicate both a power transformation and Cohen's Adjustment.  This combination may lead to inappropriate limits.  Press NP to substitute the non-parametric test or Param. to continue with Cohen's Adjustment and the parametric test.",
                        MessageBoxIcon.Question, new string[] { "NP", "Param.", "Cancel" });
                    Log.log("Promting user as to whether to run Cohen's Adj. with power transformation.  User response=" + response);
                    if (response == "Cancel") return false;
                    if (response == "NP") return controlChartAlternate(bIntra, "Non-parametric test used in lieu of control chart because the data required both a power transformation and Cohen's adjustment.", "(xf/Cohens)");
                }
            }

            // Each adjustment replaces avg and sd with its own estimates from the background. When
            // the method reports failure, countCohens becomes "None" so labels and the summary row
            // do not claim an adjustment.
            if (countCohens.Contains("Cohen")) if (!Stats.cohens(dsbkg, out avg, out sd)) { countCohens = "None"; Log.log("Cohen's failed"); }
            if (countCohens.Contains("Aitchison")) if (!Stats.aitchisons(dsbkg, out avg, out sd)) { countCohens = "None"; Log.log("Aitchison's failed"); }
            if (countCohens.Contains("Meier")) if (!Stats.KaplanMeier(dsbkg, ref avg, ref sd, strIntraWellName)) { countCohens = "None"; Log.log("Kaplan-Meier failed"); }

            // Transformed values are plotted as an extra series. A new monitoring point named
            // after the transformation is added for them.
            if (!ds.transformation.nonTransform)  //show the transformed points
            {
                mp = new MonitoringPoint(Util.capitalizeFirstLetters(ds.transformation.shortName()), "D");
                // Growing ampMPs always follows the same pattern: copy it into an array one
                // element longer and put the new point last. After the copy loop, iMP equals the
                // new point's index, which the new data points then use as their MPIndex.
                amp = new MonitoringPoint[MonitoringPoint.ampMPs.Length + 1];
                iMP = 0; foreach (MonitoringPoint m in MonitoringPoint.ampMPs) amp[iMP++] = m;
                amp[iMP] = mp;
                MonitoringPoint.ampMPs = amp;

                foreach (DataPoint dp in ds)
                {
                    DataPoint dp2 = new DataPoint();
                    dp2.dateOffset = dp.dateOffset;
                    dp2.MPIndex = iMP;
                    dp2.observed = dp.fTransformedVal;

                    // These transformed points go only into Program.gValues, not into ds. They are
                    // therefore neither tested against limits nor plotted by this chart.
                    Program.gValues.Add(dp2);
                }
            }

            // A non-numeric override is logged and ignored, leaving the computed or adjusted
            // standard deviation in place.
            if (Program.optionsInUse.cc_mtbxOverrideStdDev.Text != "")
            {
                if (!Stats.isNumber(Program.optionsInUse.cc_mtbxOverrideStdDev.Text))
                    Log.log("Std. Dev. Override invalid, not using.");
                else
                {
                    Log.log("Overriding standard deviation to " + Program.optionsInUse.cc_mtbxOverrideStdDev.Text);
                    sd = double.Parse(Program.optionsInUse.cc_mtbxOverrideStdDev.Text);
                }
            }

            bool bPercentMeanWasConstrainingFactor = false;
            // The standard deviation is raised to a floor of the given percent of the mean. For
            // example, 10% of a mean of 50 is 5, so an sd of 3 becomes 5 and the flag records that
            // the floor applied.
            if (Program.optionsInUse.cc_cbxMinStdDev.Checked &&
                Util.safeDoubleParse(Program.optionsInUse.cc_mtbxStdDevPercent.Text, "standard deviation percent", 0) * avg / 100 > sd)
            {
                bPercentMeanWasConstrainingFactor = true;
                sd = double.Parse(Program.optionsInUse.cc_mtbxStdDevPercent.Text) * avg / 100;
                Log.log("Replacing standard deviation with " + sd.ToString() + ", which is " +
                    Util.safeDoubleParse(Program.optionsInUse.cc_mtbxStdDevPercent.Text, "standard deviation percent", 50) + "% of mean.", Log.LogPriority.d_alsoBatchLog);
            }

            // Each of h, SCL and k has two settings, chosen by comparing the background count with
            // its own cutoff n. For example, with a cutoff of 50 and 30 background points, the
            // first setting of each is used.
            if (iBkgDataCount < Util.safeIntParse(Program.optionsInUse.cc_mtbx_hCutoffN.Text, "h cutoff n", 50))
                h = Util.safeDoubleParse(Program.optionsInUse.cc_mtbx_h.Text, "h", 5);
            else h = Util.safeDoubleParse(Program.optionsInUse.cc_mtbx_h2.Text, "h", 5);

            if (iBkgDataCount < Util.safeIntParse(Program.optionsInUse.cc_mtbxSCLCutoffN.Text, "SCL cutoff n", 50))
                scl = Util.safeFloatParse(Program.optionsInUse.cc_mtbxSCL.Text, "SCL", 5f);
            else scl = Util.safeFloatParse(Program.optionsInUse.cc_mtbxSCL2.Text, "SCL", 5f);

            if (iBkgDataCount < Util.safeIntParse(Program.optionsInUse.cc_mtbxKCutoffN.Text, "K cutoff n", 50))
                k = Util.safeDoubleParse(Program.optionsInUse.cc_mtbxK.Text, "K", 1);
            else k = Util.safeDoubleParse(Program.optionsInUse.cc_mtbxK2.Text, "K", 1);

            // Under the "CA" standards in two-tail mode, the SCL is fixed at 2.576, and the lower
            // SCL below mirrors it.
            if ((Program.strStandards == "CA") & autoTwoTail) scl = 2.576;

            Log.log("h = " + h.ToString() + ", SCL = " + scl.ToString());

            if (autoTwoTail)
            {
                // The lower limits reuse the same h and SCL settings and cutoffs, negated.
                if (iBkgDataCount < Util.safeIntParse(Program.optionsInUse.cc_mtbx_hCutoffN.Text, "low h cutoff n", 50))
                    minValue = -1 * Util.safeDoubleParse(Program.optionsInUse.cc_mtbx_h.Text, "h", 5);
                else minValue = -1 * Util.safeDoubleParse(Program.optionsInUse.cc_mtbx_h2.Text, "h", 5);
                if (iBkgDataCount < Util.safeIntParse(Program.optionsInUse.cc_mtbxSCLCutoffN.Text, "SCL cutoff n", 12))
                    maxValue = -1 * Util.safeDoubleParse(Program.optionsInUse.cc_mtbxSCL.Text, "SCL", 4.5);
                else maxValue = -1 * Util.safeDoubleParse(Program.optionsInUse.cc_mtbxSCL2.Text, "SCL", 4.5);
                if (Program.strStandards == "CA") maxValue = -1 * scl;
                Log.log("Low h = " + (-1 * h).ToString() + ", Low SCL = " + (-1 * scl).ToString());
            }

            // resolved becomes true only when an exceedance comes from a point that is neither a
            // non-detect nor a trace value. exceedanceCouldBeUnconfirmed records that some
            // exceedance was cancelled by its next point.
            bool resolved = false, outsideRange = false;
            bool exceedanceCouldBeUnconfirmed = false;

            // Every point in ds is standardized, including background points in intrawell mode.
            // The result is stored in fTransformedVal, inside the log call on the next line, and
            // is what later steps read back.
            for (i = 0; i < ds.Count; i++)
            {
                // This is the standardized mean (x − mean) / sd, since Math.Sqrt(1) is 1. For
                // example, with x = 12, mean 10 and sd 2, val is 1.
                val = (ds[i].ToDouble() - avg) * (Math.Sqrt(1) / sd);
                Log.log("Std. Mean = (" + ds[i].ToString() + "-" + avg.ToString() + ") * (" + Math.Sqrt(1).ToString() + "/" + sd.ToString() + ") = " + (ds[i].fTransformedVal = val));

                // A point exceeds when it is above the SCL, or, in two-tail mode, below the lower
                // SCL held in maxValue.
                if (val > scl || (autoTwoTail && val < maxValue))
                {
                    // Only points whose gradient is "d" can raise an exceedance. Other points are
                    // standardized and plotted but never flagged.
                    if (ds[i].gradient == "d")  //only indicate if within background
                    {
                        Log.log("Std. Mean of " + val.ToString() + " exceeds SCL of " + scl.ToString());
                        // With the confirm-by-next-point option, an exceedance counts only if the
                        // next point also exceeds. The check is skipped once bExceeds is already
                        // set, and the last point has no successor so it counts directly.
                        if (Program.optionsInUse.cc_cbxNoExceedanceIfFollowingPointWithin.Checked && !bExceeds)
                        {
                            if (i < ds.Count - 1)
                            { //there is another point
                                if ((ds[i + 1].ToDouble() - avg) * (Math.Sqrt(1) / sd) > scl || autoTwoTail &&
                                    (ds[i + 1].ToDouble() - avg) * (Math.Sqrt(1) / sd) < maxValue)
                                {
                                    Log.log("Following point verifies the exceedance");
                                    bExceeds = true;
                                    if (!(ds[i] is NonDetect) && !ds[i].isTrace(false))
                                        resolved = true;
                                }
                                else
                                {
                                    Log.log("Std. Mean Exceedance nullified: following point does not verify exceedance", Log.LogPriority.d_alsoBatchLog);
                                    exceedanceCouldBeUnconfirmed = true;
                                }
                            }
                            else // THIS IS THE LAST POINT IN THE DATA SET, so it is by definition resolved
                            {
                                bExceeds = true;
                                if (!(ds[i] is NonDetect) && !ds[i].isTrace(false))
                                    resolved = true;
                            }
                        }
                        else
                        {
                            bExceeds = true;
                            if (!(ds[i] is NonDetect) && !ds[i].isTrace(false))
                                resolved = true;
                        }
                    }
                }
            }

            // Unless CUSUM is to be calculated on background, the standardized-mean and CUSUM
            // series start at the first "d" point. If there is none, the index equals ds.Count and
            // both series are empty.
            int fixStartingIndex = 0;
            if (!Program.optionsInUse.cc_cbxCalculateCUSUMOnBackground.Checked)
                foreach (DataPoint dp in ds) { if (dp.gradient.ToLower() == "d") break; fixStartingIndex++; }

            double prev_cs = 0;
            mp = new MonitoringPoint("Std. Mean", "D");
            amp = new MonitoringPoint[MonitoringPoint.ampMPs.Length + 1];
            iMP = 0; foreach (MonitoringPoint m in MonitoringPoint.ampMPs) amp[iMP++] = m;
            amp[iMP] = mp;
            MonitoringPoint.ampMPs = amp;

            // iDataCount is the count before series points are appended to ds. The loops below,
            // and their next-point checks, therefore only visit the original data.
            iDataCount = ds.Count;

            for (i = fixStartingIndex; i < iDataCount; i++)
            {
                DataPoint dpsm = new DataPoint();
                dpsm.dateOffset = ds[i].dateOffset;
                dpsm.MPIndex = iMP;
                // Formatting with autoFormat and parsing back rounds the plotted value to the
                // precision that autoFormat prints.
                dpsm.observed = double.Parse(Util.autoFormat((ds[i].ToDouble())));
                Program.gValues.Add(dpsm);
            }

            mp = new MonitoringPoint("CUSUM", "D");
            amp = new MonitoringPoint[MonitoringPoint.ampMPs.Length + 1];
            iMP = 0; foreach (MonitoringPoint m in MonitoringPoint.ampMPs) amp[iMP++] = m;
            amp[iMP] = mp;
            MonitoringPoint.ampMPs = amp;

            for (i = fixStartingIndex; i < iDataCount; i++)
            {
                // outsideRange is set only when a CUSUM exceedance is cancelled by its next point.
                // It stops that point's sum from feeding the next one.
                outsideRange = false;

                DataPoint dps = new DataPoint();
                dps.dateOffset = ds[i].dateOffset;
                dps.MPIndex = iMP;

                val = ds[i].ToDouble();
                // The upper CUSUM is S = max(0, x − k + previous S). For example, with k = 1, a
                // previous S of 0 and x = 2.5, S is 1.5; if the next x is 3, S becomes 3.5.
                dps.observed = double.Parse(Util.autoFormat(Math.Max(0, ds[i].ToDouble() - k + prev_cs)));
                Log.log("CUSUM = Max(0, (" + ds[i].ToString() + " - " + Util.autoFormat(k) + ") + " + prev_cs.ToString() + ") = " + dps.ToString());
                Program.gValues.Add(dps);
                // CUSUM points are added to ds as well as to gValues, so they are rescaled and
                // plotted with the rest. They sit past iDataCount, so the loop never reads them as
                // data.
                ds.Add(dps);

                if (dps.ToDouble() > h)
                {
                    Log.log("CUSUM of " + dps.ToDouble() + " exceeds h of " + h);
                    outsideRange = false;
                    if (Program.optionsInUse.cc_cbxNoExceedanceIfFollowingPointWithin.Checked && !bExceeds)
                    {
                        if (i < iDataCount - 1)
                        {
                            // The next point's sum is computed from prev_cs, the sum before the
                            // current point. The confirmation therefore asks whether the next
                            // point exceeds without the current point's contribution.
                            if (Math.Max(0, ds[i + 1].ToDouble() - k + prev_cs) > h)
                            {
                                Log.log("Following point verifies the exceedance");
                                if (!(ds[i] is NonDetect) && !ds[i].isTrace(false)) resolved = true;
                                bExceeds = true;
                            }
                            else
                            {
                                Log.log("CUSUM Exceedance nullified: following point does not verify exceedance", Log.LogPriority.d_alsoBatchLog);
                                outsideRange = true;
                                exceedanceCouldBeUnconfirmed = true;
                            }
                        }
                        else
                        {
                            if (!(ds[i] is NonDetect) && !ds[i].isTrace(false)) resolved = true;
                            bExceeds = true;
                        }
                    }
                    else
                    {
                        if (!(ds[i] is NonDetect) && !ds[i].isTrace(false)) resolved = true;
                        bExceeds = true;
                    }
                }

                // A cancelled exceedance leaves prev_cs unchanged, so the next sum is built as if
                // the current point had not been added.
                if (!outsideRange) prev_cs = dps.ToDouble();
            }

            if (Program.gOutliers.Count > 0)
            {
                // Removed outliers are shown only when background data is plotted and the INI key
                // SHOW_REMOVED_OUTLIERS is "true".
                if (Program.optionsInUse.cc_cbxPlotBackgroundData.Checked && Program.getFromINI("CONTROL_CHART", "SHOW_REMOVED_OUTLIERS", "false").ToLower() == "true")
                {
                    mp = new MonitoringPoint("Outlier Removed", "D");
                    amp = new MonitoringPoint[MonitoringPoint.ampMPs.Length + 1];
                    iMP = 0; foreach (MonitoringPoint m in MonitoringPoint.ampMPs) amp[iMP++] = m;
                    amp[iMP] = mp;
                    MonitoringPoint.ampMPs = amp;

                    for (i = 0; i < Program.gOutliers.Count; i++)
                    {
                        DataPoint dps = new DataPoint();
                        dps.dateOffset = Program.gOutliers[i].dateOffset;
                        dps.MPIndex = iMP;
                        // Outliers are standardized with the final background mean and sd. They
                        // are added to ds only, after iDataCount, so they are plotted but never
                        // tested.
                        dps.observed = (Program.gOutliers[i].ToDouble() - avg) * (Math.Sqrt(1) / sd);
                        ds.Add(dps);
                    }
                }
            }

            if (autoTwoTail)
            {
                mp = new MonitoringPoint("Low CUSUM", "D");
                amp = new MonitoringPoint[MonitoringPoint.ampMPs.Length + 1];
                iMP = 0; foreach (MonitoringPoint m in MonitoringPoint.ampMPs) amp[iMP++] = m;
                amp[iMP] = mp;
                MonitoringPoint.ampMPs = amp;

                // The lower CUSUM restarts from 0 and runs over the same original points as the
                // upper one.
                prev_cs = 0;
                for (i = fixStartingIndex; i < iDataCount; i++)
                {
                    outsideRange = false;

                    DataPoint dps = new DataPoint();
                    dps.dateOffset = ds[i].dateOffset;
                    dps.MPIndex = iMP;
                    val = ds[i].ToDouble();
                    // The lower CUSUM is S = min(0, x + k + previous S). For example, with k = 1,
                    // a previous S of 0 and x = −2.5, S is −1.5. It is compared with minValue, the
                    // negated h, and is not rounded through autoFormat.
                    dps.observed = Math.Min(0, ds[i].ToDouble() + k + prev_cs);
                    Log.log("Low CUSUM = Min(0, (" + ds[i].ToString() + " + " + Util.autoFormat(k) + ") + " + prev_cs.ToString() + ") = " + dps.ToString());
                    Program.gValues.Add(dps);
                    ds.Add(dps);

                    if (dps.ToDouble() < minValue)
                    {
                        Log.log("CUSUM of " + dps.ToDouble() + " exceeds h of " + minValue);
                        outsideRange = false;
                        if (Program.optionsInUse.cc_cbxNoExceedanceIfFollowingPointWithin.Checked && !bExceeds)
                        {
                            if (i < iDataCount - 1)
                            {
                                if (Math.Min(0, ds[i + 1].ToDouble() + k + prev_cs) < minValue)
                                {
                                    Log.log("Following point verifies the exceedance");
                                    if (!(ds[i] is NonDetect) && !ds[i].isTrace(false)) resolved = true;
                                    bExceeds = true;
                                }
                                else
                                {
                                    Log.log("Low CUSUM Exceedance nullified: following point does not verify exceedance", Log.LogPriority.d_alsoBatchLog);
                                    outsideRange = true;
                                    exceedanceCouldBeUnconfirmed = true;
                                }
                            }
                            else
                            {
                                if (!(ds[i] is NonDetect) && !ds[i].isTrace(false)) resolved = true;
                                bExceeds = true;
                            }
                        }
                        else
                        {
                            if (!(ds[i] is NonDetect) && !ds[i].isTrace(false)) resolved = true;
                            bExceeds = true;
                        }
                    }
                    if (!outsideRange) prev_cs = dps.ToDouble();
                }
            }

            string strStandardized = "";
            // When standardized units are not wanted, limits and every point in ds are mapped back
            // to data units with x·sd + mean.
            if (!Program.optionsInUse.cc_cbxUseStandardizedUnits.Checked)
            {
                if (autoTwoTail)
                {
                    Log.log("-h = Mean - (h * Std.Dev.) = " + avg.ToString() + " - (" + h.ToString() + " * " + sd.ToString() + ") = " + (avg - h * sd).ToString());
                    Log.log("-SCL = Mean - (SCL * Std.Dev.) = " + avg.ToString() + " - (" + scl.ToString() + " * " + sd.ToString() + ") = " + (avg - scl * sd).ToString());
                    // The lower limits are computed before h and scl are rescaled because they use
                    // the standardized values. For example, with h = 5, sd = 2 and mean = 10, the
                    // lower h is 0 and h becomes 20.
                    minValue = avg - h * sd;
                    maxValue = avg - scl * sd;
                }
                strStandardized = "Standardized h=" + h.ToString() + ", SCL=" + scl.ToString() + ".";
                Log.log("h = (h * Std.Dev.) + Mean = (" + h.ToString() + " * " + sd.ToString() + ") + " + avg.ToString() + ") = " + (h * sd + avg).ToString());
                Log.log("SCL = (SCL * Std.Dev.) + Mean = (" + scl.ToString() + " * " + sd.ToString() + ") + " + avg.ToString() + ") = " + (scl * sd + avg).ToString());
                h = h * sd + avg;
                scl = scl * sd + avg;
                // This covers every point now in ds, including the CUSUM, lower CUSUM and outlier
                // points appended above. All chart series therefore share the same scale.
                foreach (DataPoint dp in ds)
                {
                    Log.log("(" + dp.ToDouble().ToString() + " * " + sd.ToString() + ") + " + avg.ToString() + " = " + (dp.ToDouble() * sd + avg).ToString());
                    dp.fTransformedVal = double.Parse(Util.autoFormat(dp.ToDouble() * sd + avg));
                }
                // If transformed values are not to be plotted, limits and points are also
                // untransformed. The log calls pass true while the stored values use false.
                if (!Program.optionsInUse.cc_cbxPlotTransformedValues.Checked && !ds.transformation.nonTransform)
                {
                    Log.log("untransforming h = " + ds.transformation.untransform(h, true).ToString());
                    Log.log("untransforming SCL = " + ds.transformation.untransform(scl, true).ToString());
                    h = ds.transformation.untransform(h, false);
                    scl = ds.transformation.untransform(scl, false);
                    if (autoTwoTail)
                    {
                        Log.log("untransforming low h = " + ds.transformation.untransform(minValue, true).ToString());
                        Log.log("untransforming low SCL = " + ds.transformation.untransform(maxValue, true).ToString());
                        minValue = ds.transformation.untransform(minValue, false);
                        maxValue = ds.transformation.untransform(maxValue, false);
                    }
                    ds.untransform(true);
                    foreach (DataPoint dp in ds) dp.fTransformedVal = double.Parse(Util.autoFormat(dp.fTransformedVal));
                }
            }

            gsnwcTimeSeries.Chart.ChartEventsToEnable.EnableMarkerMouseClickEvent = true;
            bool censoredValuesFound = false;
            SeriesData.Series wseries;
            iMP = 0;
            int iMostData = 0;
            string strLabelMP = "";
            // When some point hides its symbol, the legend shows lines. With exact-date labels on,
            // this loop also picks the point with the most data as the one whose markers carry the
            // date labels; upgradient points are counted only when background is plotted.
            foreach (MonitoringPoint m in MonitoringPoint.ampMPs)
            {
                if (m != null && !m.bShowSymbol) gsnwcTimeSeries.Chart.Legend.BoxMode = LegendBoxMode.Line;
                if (m != null && Program.optionsInUse.cbxUseExactDatesinXaxisLabels.Checked)
                {
                    if (m.strGradient.ToLower() == "d" || Program.optionsInUse.cc_cbxPlotBackgroundData.Checked)
                    {
                        if (ds.getThisMP(iMP).Count > iMostData)
                        {
                            iMostData = ds.getThisMP(iMP).Count;
                            strLabelMP = m.strName;
                        }
                    }
                }
                iMP++;
            }

            // The chart is cleared and laid out afresh on each run, so series indices start at 0
            // for the i counter below.
            gsnwcTimeSeries.Chart.RemoveAllSeries();
            addStandardText(gsnwcTimeSeries);
            if (Program.optionsInUse.cc_cbxUseStandardizedUnits.Checked) gsnwcTimeSeries.Chart.SetGridLeftTitle(Program.currentConstituent + " (Std. Units)");
            gsnwcTimeSeries.Chart.Grid.Size = new Size(472, 322);
            gsnwcTimeSeries.Chart.Grid.MarginAxisLeft = 100;
            gsnwcTimeSeries.Chart.Legend.Location = new Point(530, 86);
            gsnwcTimeSeries.Chart.Legend.NumberOfColumns = 1;
            if (Program.optionsInUse.cbx3D.Checked)
            {
                gsnwcTimeSeries.Chart.ChartType = ChartType.Line3D;
                // Rotation grows with the number of plotted points, using integer division and
                // capped at 20. For example, 5 points gives 3.
                gsnwcTimeSeries.Chart.Grid.Cage.Rotation.XAxisRotation = (float)Math.Min(20, (1 + ds.selectedMPIndices().Count) / 2);
            }

            // i counts every series added to the chart and must advance after each AddSeries,
            // including the hollow overlays. GetSeriesDrawing(i) depends on it to reach the
            // matching drawing.
            i = 0;
            foreach (int iMPIndex in ds.selectedMPIndices())
            {
                MonitoringPoint mp2 = MonitoringPoint.ampMPs[iMPIndex];
                // Upgradient ("u") points are left off unless the plot-background option is
                // checked.
                if (!Program.optionsInUse.cc_cbxPlotBackgroundData.Checked && mp2.strGradient == "u") continue;

                // In intrawell mode, index 0 is labeled background and index 1 compliance.
                wseries = new SeriesData.Series(mp2.strNameNoGradient + (bIntra && iMPIndex == 0 ? " background" : bIntra && iMPIndex == 1 ? " compliance" : ""));
                DataStore dsMP = ds.getThisMP(iMPIndex);
                // Only active data is plotted here. Deselected data is drawn separately below when
                // requested.
                dsMP = dsMP.getActiveData();
                SeriesData.ArrayDataProvider adp = new SeriesData.ArrayDataProvider(dsMP.toDoubleArray(false));
                wseries.BindComponent(SeriesData.SeriesComponent.Y, adp, string.Empty);
                adp = new SeriesData.ArrayDataProvider(dsMP.toDateTimeArray());
                wseries.BindComponent(SeriesData.SeriesComponent.X, adp, string.Empty);
                gsnwcTimeSeries.Chart.AddSeries(wseries);
                SeriesDrawing sdrw = gsnwcTimeSeries.Chart.GetSeriesDrawing(i);
                sdrw.MarkerOutlineEnabled = true;
                sdrw.MarkerLine.Color = (MonitoringPoint.bColorsApplyToAllReports ? mp2.color : Program.clrDefaultIntraColor);
                sdrw.MarkerFill.Color = (MonitoringPoint.bColorsApplyToAllReports ? mp2.color : Program.clrDefaultIntraColor);
                // Both CUSUM series, matched by name containing "CUSUM", are drawn gray regardless
                // of the color settings.
                if (mp2.strName.Contains("CUSUM"))
                {
                    sdrw.MarkerFill.Color = Color.Gray;
                    sdrw.MarkerLine.Color = Color.Gray;
                }

                if (Program.optionsInUse.cbxBlackAndWhiteOutput.Checked) sdrw.MarkerLine.Color = Color.Black;

                sdrw.SymbolsOn = mp2.bShowSymbol;

                // Date labels are placed only on the chosen point's series, skipping dates too
                // close to the last labeled one. Other series get tooltips instead.
                if (Program.optionsInUse.cbxUseExactDatesinXaxisLabels.Checked && strLabelMP == mp2.strName)
                {
                    DateTime d0 = new DateTime(1);
                    sdrw.SetUserMarkerLabel(0, "");
                    for (int n = 1; n < dsMP.Count; n++)
                    {
                        // A date is labeled only when it lies more than a quarter of the series'
                        // full date span after the previous label. For example, over a 400-day
                        // span, labels are at least 100 days apart; d0 starts at tick 1, so the
                        // second point is normally the first labeled.
                        if (((DateTime)adp.DataArray.GetValue(n)).Ticks > d0.Ticks + ((DateTime)adp.DataArray.GetValue(adp.DataArray.Length - 1) - (DateTime)adp.DataArray.GetValue(0)).Ticks / 4)
                        {
                            sdrw.SetUserMarkerLabel(n, ((DateTime)adp.DataArray.GetValue(n)).ToShortDateString());
                            d0 = (DateTime)adp.DataArray.GetValue(n);
                        }
                        else sdrw.SetUserMarkerLabel(n, "");

                        sdrw.MarkerLabelsOn = true;
                    }
                }
                else
                {
                    for (int n = 0; n < dsMP.Count; n++)
                    {
                        sdrw.SetUserMarkerToolTip(n, dsMP[0].MP.strName + " " + ((DateTime)adp.DataArray.GetValue(n)).ToShortDateString());
                        sdrw.SetUserMarkerLabel(n, "");
                    }
                    gsnwcTimeSeries.ToolTipEnabled = true;
                }

                sdrw.LinesOn = true;
                // When colors do not apply to all reports, upgradient points are drawn as
                // triangles and others as squares. Removed outliers are always crosses without
                // lines, and CUSUM series are circles.
                sdrw.Symbol.Shape = (MonitoringPoint.bColorsApplyToAllReports ? mp2.ssSymbol : mp2.strGradient.ToLower() == "u" ? SymbolShape.Triangle : SymbolShape.Square);
                if (mp2.strName == "Outlier Removed")
                {
                    sdrw.Symbol.Shape = SymbolShape.Cross;
                    sdrw.LinesOn = false;
                }
                if (mp2.bHollowSymbol) sdrw.Symbol.Background.Color = Color.White;
                else sdrw.Symbol.Background.Color = (Program.optionsInUse.cbxBlackAndWhiteOutput.Checked ? Color.Black :
                    (MonitoringPoint.bColorsApplyToAllReports ? mp2.color : Program.clrDefaultIntraColor));
                if (mp2.strName.Contains("CUSUM"))
                {
                    sdrw.Symbol.Shape = SymbolShape.Circle;
                    sdrw.Symbol.Background.Color = (Program.optionsInUse.cbxBlackAndWhiteOutput.Checked ? Color.Black : Color.Gray);
                }
                sdrw.MarkerLine.Thickness = (MonitoringPoint.bColorsApplyToAllReports ? mp2.iLineThickness : (Program.optionsInUse.cbxThickPlotLines.Checked ? 2 : 1));
                i++;
                // Censored values are redrawn with hollow white symbols on top of the solid
                // series. This happens only for solid, non-3D series not named exactly "CUSUM",
                // and only when both hollow-censored and solid-symbol settings are on.
                if (!mp2.bHollowSymbol && !Program.optionsInUse.cbx3D.Checked && mp2.strName != "CUSUM" &&
                    MonitoringPoint.bHollowCensoredValues && MonitoringPoint.bUseSolidSymbols)
                {
                    DataStore dsInner = new DataStore();
                    foreach (DataPoint dp in dsMP)
                    {
                        bool CensFlag = false;
                        // A point counts as censored if it is a NonDetect or if any of its user
                        // flag characters appears, ignoring case, in the censored-flag list.
                        if (MonitoringPoint.strCensoredFlags != "")
                        {
                            string strFlags = dp.userFlags;
                            for (w = 0; w < strFlags.Length; w++)
                            {
                                char ch = strFlags[w];
                                if (MonitoringPoint.strCensoredFlags.ToLower().Contains(ch.ToString().ToLower()))
                                {
                                    CensFlag = true; break;
                                }
                            }
                        }
                        if (dp is NonDetect || CensFlag) dsInner.Add(dp);
                    }

                    if (dsInner.Count > 0)
                    {
                        censoredValuesFound = true;
                        wseries = new SeriesData.Series(mp2.strName);
                        adp = new SeriesData.ArrayDataProvider(dsInner.toDoubleArray(false));
                        wseries.BindComponent(SeriesData.SeriesComponent.Y, adp, string.Empty);
                        adp = new SeriesData.ArrayDataProvider(dsInner.toDateTimeArray());
                        wseries.BindComponent(SeriesData.SeriesComponent.X, adp, string.Empty);
                        gsnwcTimeSeries.Chart.AddSeries(wseries);
                        // Here i already points past the main series, so it addresses this
                        // overlay's drawing.
                        sdrw = gsnwcTimeSeries.Chart.GetSeriesDrawing(i);
                        sdrw.MarkerOutlineEnabled = true;
                        sdrw.Symbol.Outline.Color = (MonitoringPoint.bColorsApplyToAllReports ? mp2.color : Program.clrDefaultIntraColor);
                        sdrw.MarkerLine.Color = (MonitoringPoint.bColorsApplyToAllReports ? mp2.color : Program.clrDefaultIntraColor);
                        if (Program.optionsInUse.cbxBlackAndWhiteOutput.Checked)
                        {
                            sdrw.MarkerLine.Color = Color.Black;
                            sdrw.Symbol.Outline.Color = Color.Black;
                        }
                        sdrw.SymbolsOn = mp2.bShowSymbol;

                        sdrw.LinesOn = false;
                        sdrw.Symbol.Shape = (MonitoringPoint.bColorsApplyToAllReports ? mp2.ssSymbol : mp2.strGradient.ToLower() == "u" ? SymbolShape.Triangle : SymbolShape.Square);
                        sdrw.Symbol.Background.Color = Color.White;
                        sdrw.DisplayInLegend = false;

                        if (Program.optionsInUse.cbxUseExactDatesinXaxisLabels.Checked && strLabelMP == mp2.strName)
                        {
                            DateTime d0 = new DateTime(1);
                            sdrw.SetUserMarkerLabel(0, "");
                            for (int n = 1; n < dsInner.Count; n++)
                            {
                                // The overlay uses a sixth of its span rather than a quarter, so
                                // its labels may fall closer together.
                                if (((DateTime)adp.DataArray.GetValue(n)).Ticks > d0.Ticks + ((DateTime)adp.DataArray.GetValue(adp.DataArray.Length - 1) - (DateTime)adp.DataArray.GetValue(0)).Ticks / 6)
                                {
                                    sdrw.SetUserMarkerLabel(n, ((DateTime)adp.DataArray.GetValue(n)).ToShortDateString());
                                    d0 = (DateTime)adp.DataArray.GetValue(n);
                                }
                                else sdrw.SetUserMarkerLabel(n, "");
                                sdrw.MarkerLabelsOn = true;
                            }
                        }
                        else
                        {
                            for (int n = 0; n < dsInner.Count; n++)
                            {
                                sdrw.SetUserMarkerToolTip(n, ((DateTime)adp.DataArray.GetValue(n)).ToShortDateString());
                                sdrw.SetUserMarkerLabel(n, "");
                            }
                            gsnwcTimeSeries.ToolTipEnabled = true;
                        }
                        i++;
                    }
                }
            }

            // Deselected data is drawn without lines and left out of the legend. Its transparency
            // is the combo index times 25; for example, index 2 gives 50.
            if (Program.optionsInUse.cc_cbxShowDeselectedData.Checked && Program.dsInactiveData != null && Program.dsInactiveData.Count > 0)
            {
                foreach (int iMPIndex in Program.dsInactiveData.selectedMPIndices(true))
                {
                    MonitoringPoint mp2 = MonitoringPoint.ampMPs[iMPIndex];
                    if (!Program.optionsInUse.cc_cbxPlotBackgroundData.Checked
                        && mp2.strGradient == "u") continue;
                    wseries = new SeriesData.Series(mp2.strNameNoGradient + (bIntra && iMPIndex == 0 ? " background" : bIntra && iMPIndex == 1 ? " compliance" : ""));
                    DataStore dsMP = Program.dsInactiveData.getThisMP(iMPIndex);
                    SeriesData.ArrayDataProvider adp = new SeriesData.ArrayDataProvider(dsMP.toDoubleArray(false));
                    wseries.BindComponent(SeriesData.SeriesComponent.Y, adp, string.Empty);
                    adp = new SeriesData.ArrayDataProvider(dsMP.toDateTimeArray());
                    wseries.BindComponent(SeriesData.SeriesComponent.X, adp, string.Empty);
                    gsnwcTimeSeries.Chart.AddSeries(wseries);
                    SeriesDrawing sdrw = gsnwcTimeSeries.Chart.GetSeriesDrawing(i);
                    sdrw.MarkerOutlineEnabled = true;
                    sdrw.MarkerLine.Color = (MonitoringPoint.bColorsApplyToAllReports ? mp2.color : Program.clrDefaultIntraColor);
                    sdrw.MarkerFill.Color = (MonitoringPoint.bColorsApplyToAllReports ? mp2.color : Program.clrDefaultIntraColor);
                    sdrw.Symbol.Background.Transparency = Program.optionsInUse.cc_cmbxDeselectedData.SelectedIndex * 25;
                    sdrw.Symbol.Outline.Transparency = Program.optionsInUse.cc_cmbxDeselectedData.SelectedIndex * 25;
                    sdrw.DisplayInLegend = false;

                    if (Program.optionsInUse.cbxBlackAndWhiteOutput.Checked) sdrw.MarkerLine.Color = Color.Black;

                    sdrw.SymbolsOn = mp2.bShowSymbol;

                    if (Program.optionsInUse.cbxUseExactDatesinXaxisLabels.Checked && strLabelMP == mp2.strName)
                    {
                        DateTime d0 = new DateTime(1);
                        sdrw.SetUserMarkerLabel(0, "");
                        for (int n = 1; n < dsMP.Count; n++)
                        {
                            if (((DateTime)adp.DataArray.GetValue(n)).Ticks > d0.Ticks + ((DateTime)adp.DataArray.GetValue(adp.DataArray.Length - 1) - (DateTime)adp.DataArray.GetValue(0)).Ticks / 4)
                            {
                                sdrw.SetUserMarkerLabel(n, ((DateTime)adp.DataArray.GetValue(n)).ToShortDateString());
                                d0 = (DateTime)adp.DataArray.GetValue(n);
                            }
                            else sdrw.SetUserMarkerLabel(n, "");

                            sdrw.MarkerLabelsOn = true;
                        }
                    }
                    else
                    {
                        for (int n = 0; n < dsMP.Count; n++)
                        {
                            sdrw.SetUserMarkerToolTip(n, ((DateTime)adp.DataArray.GetValue(n)).ToShortDateString() + " (excluded)");
                            sdrw.SetUserMarkerLabel(n, "");
                        }
                        gsnwcTimeSeries.ToolTipEnabled = true;
                    }

                    sdrw.LinesOn = false;
                    sdrw.Symbol.Shape = (MonitoringPoint.bColorsApplyToAllReports ? mp2.ssSymbol : mp2.strGradient.ToLower() == "u" ? SymbolShape.Triangle : SymbolShape.Square);
                    if (mp2.bHollowSymbol) sdrw.Symbol.Background.Color = Color.White;
                    else sdrw.Symbol.Background.Color = (Program.optionsInUse.cbxBlackAndWhiteOutput.Checked ? Color.Black :
                        (MonitoringPoint.bColorsApplyToAllReports ? mp2.color : Program.clrDefaultIntraColor));
                    sdrw.MarkerLine.Thickness = (MonitoringPoint.bColorsApplyToAllReports ? mp2.iLineThickness : (Program.optionsInUse.cbxThickPlotLines.Checked ? 2 : 1));
                    i++;
                    // Deselected censored values get the same hollow overlay, with the same
                    // transparency applied to the outline.
                    if (!mp2.bHollowSymbol && !Program.optionsInUse.cbx3D.Checked && mp2.strName != "CUSUM" &&
                        MonitoringPoint.bHollowCensoredValues && MonitoringPoint.bUseSolidSymbols)
                    {
                        DataStore dsInner = new DataStore();
                        foreach (DataPoint dp in dsMP)
                        {
                            bool CensFlag = false;
                            if (MonitoringPoint.strCensoredFlags != "")
                            {
                                string strFlags = dp.userFlags;
                                for (w = 0; w < strFlags.Length; w++)
                                {
                                    char ch = strFlags[w];
                                    if (MonitoringPoint.strCensoredFlags.ToLower().Contains(ch.ToString().ToLower()))
                                    {
                                        CensFlag = true; break;
                                    }
                                }
                            }
                            if (dp is NonDetect || CensFlag) dsInner.Add(dp);
                        }

                        if (dsInner.Count > 0)
                        {
                            censoredValuesFound = true;
                            wseries = new SeriesData.Series(mp2.strName);
                            adp = new SeriesData.ArrayDataProvider(dsInner.toDoubleArray(false));
                            wseries.BindComponent(SeriesData.SeriesComponent.Y, adp, string.Empty);
                            adp = new SeriesData.ArrayDataProvider(dsInner.toDateTimeArray());
                            wseries.BindComponent(SeriesData.SeriesComponent.X, adp, string.Empty);
                            gsnwcTimeSeries.Chart.AddSeries(wseries);
                            sdrw = gsnwcTimeSeries.Chart.GetSeriesDrawing(i);
                            sdrw.MarkerOutlineEnabled = true;
                            sdrw.Symbol.Outline.Color = (MonitoringPoint.bColorsApplyToAllReports ? mp2.color : Program.clrDefaultIntraColor);
                            sdrw.Symbol.Outline.Transparency = Program.optionsInUse.cc_cmbxDeselectedData.SelectedIndex * 25;
                            sdrw.MarkerLine.Color = (MonitoringPoint.bColorsApplyToAllReports ? mp2.color : Program.clrDefaultIntraColor);
                            if (Program.optionsInUse.cbxBlackAndWhiteOutput.Checked)
                            {
                                sdrw.MarkerLine.Color = Color.Black;
                                sdrw.Symbol.Outline.Color = Color.Black;
                            }
                            sdrw.SymbolsOn = mp2.bShowSymbol;

                            sdrw.LinesOn = false;
                            sdrw.Symbol.Shape = (MonitoringPoint.bColorsApplyToAllReports ? mp2.ssSymbol : mp2.strGradient.ToLower() == "u" ? SymbolShape.Triangle : SymbolShape.Square);
                            sdrw.Symbol.Background.Color = Color.White;
                            sdrw.DisplayInLegend = false;

                            if (Program.optionsInUse.cbxUseExactDatesinXaxisLabels.Checked && strLabelMP == mp2.strName)
                            {
                                DateTime d0 = new DateTime(1);
                                sdrw.SetUserMarkerLabel(0, "");
                                for (int n = 1; n < dsInner.Count; n++)
                                {
                                    if (((DateTime)adp.DataArray.GetValue(n)).Ticks > d0.Ticks + ((DateTime)adp.DataArray.GetValue(adp.DataArray.Length - 1) - (DateTime)adp.DataArray.GetValue(0)).Ticks / 6)
                                    {
                                        sdrw.SetUserMarkerLabel(n, ((DateTime)adp.DataArray.GetValue(n)).ToShortDateString());
                                        d0 = (DateTime)adp.DataArray.GetValue(n);
                                    }
                                    else sdrw.SetUserMarkerLabel(n, "");
                                    sdrw.MarkerLabelsOn = true;
                                }
                            }
                            else
                            {
                                for (int n = 0; n < dsInner.Count; n++)
                                {
                                    sdrw.SetUserMarkerToolTip(n, ((DateTime)adp.DataArray.GetValue(n)).ToShortDateString() + " (excluded)");
                                    sdrw.SetUserMarkerLabel(n, "");
                                }
                                gsnwcTimeSeries.ToolTipEnabled = true;
                            }
                            i++;
                        }
                    }
                }
            }

            // If no exceedance came from a real detected value, any exceedance is withdrawn. A
            // flag set only by non-detects or trace values never reaches the report.
            if (!resolved)
            {
                if (bExceeds)
                {
                    Log.log("No value exceeding the limit is a detect.  Exceedance is nullified.");
                }
                bExceeds = false;
            }

            // Create explanatory label for hollow (censored) symbols
            if (censoredValuesFound)
            {
                // The note about hollow symbols is added only when some overlay was drawn. Its
                // text, position and font come from the INI settings, scaled by the font scale.
                Annotation hollowSymbols = new Annotation("hollow symbols");
                hollowSymbols.Text = ini.GRAPH__CENSORED_TEXT;
                hollowSymbols.Location = new Point(ini.GRAPH__CENSORED_TEXT_LOCATION_X, ini.GRAPH__CENSORED_TEXT_LOCATION_Y);
                hollowSymbols.Background.Transparency = 100;
                hollowSymbols.Size = new Size((int)(200 * Program.optionsInUse.fFontScale), (int)(23 * Program.optionsInUse.fFontScale));
                hollowSymbols.TextFormat.Font = new Font(ini.fontFamGraph, 6 * Program.optionsInUse.fFontScale);
                gsnwcTimeSeries.Chart.AnnotationList.Add(hollowSymbols);
            }

            // ds is sorted again because series points were appended. The X axis is then labeled
            // with only the first and last dates.
            CustomLabelGenerator gc = new CustomLabelGenerator();
            ds.sort(DataPointComparer.SortOrder.Date);
            DateTime[] adt = ds.toDateTimeArray();
            string[] astrLabels = new string[2] { adt[0].ToShortDateString(), adt[adt.Length - 1].ToShortDateString() };
            gc.astrLabels = astrLabels;
            gsnwcTimeSeries.Chart.Grid.Axis3DX.AxisLabelGenerator = gc;
            gsnwcTimeSeries.Chart.RecalcLayout();

            // When the active X range is under 99, a hidden two-point series at the last date and
            // one day later widens the axis. The major tick count is set to 1.
            if (((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisX).GetActiveMaxValue() - ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisX).GetActiveMinValue() < 99)
            {
                SeriesData.Series hiddenData = new SeriesData.Series("");

                SeriesData.ArrayDataProvider wprovider;
                wprovider = new SeriesData.ArrayDataProvider(new double[] { 0,
                    ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).GetCalculatedMinValue() });
                hiddenData.BindComponent(SeriesData.SeriesComponent.Y, wprovider, string.Empty);

                wprovider = new SeriesData.ArrayDataProvider(new DateTime[] { ds[ds.Count - 1].date, ds[ds.Count - 1].date + new TimeSpan(24, 0, 0) });
                hiddenData.BindComponent(SeriesData.SeriesComponent.X, wprovider, string.Empty);
                gsnwcTimeSeries.Chart.AddSeries(hiddenData);
                ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisX).MajorTickCount = 1;
                SeriesDrawing hiddenSeries = gsnwcTimeSeries.Chart.GetSeriesDrawing(gsnwcTimeSeries.Chart.SeriesDrawingList.Count - 1);
                hiddenSeries.HideDataPoint(0); hiddenSeries.HideDataPoint(1);

                hiddenSeries.DisplayInLegend = false;
            }

            // The Y axis is forced to include the upper limits and, in two-tail mode, the lower
            // ones. This keeps the limit lines on the chart.
            minY = ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).GetCalculatedMinValue();
            maxY = ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).GetCalculatedMaxValue();
            if (((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).GetCalculatedMaxValue() < Math.Max(h, scl))
            {
                maxY = Math.Max(h, scl);
                badScale = true;
            }
            if (autoTwoTail && ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).GetCalculatedMinValue() > Math.Min(minValue, maxValue))
            {
                minY = Math.Min(minValue, maxValue);
                badScale = true;
            }
            if (badScale)
            {
                // The new range is smoothed and then applied to both the 2D and 3D Y axes as a
                // user-defined scale.
                Util.smooth(ref minY, ref maxY);
                ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).MinAxisValueUser = minY;
                ((AxisLinear)gsnwcTimeSeries.Chart.Grid.Axis3DY).MinAxisValueUser = minY;
                ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).MaxAxisValueUser = maxY;
                ((AxisLinear)gsnwcTimeSeries.Chart.Grid.Axis3DY).MaxAxisValueUser = maxY;
                ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).AxisScale = AxisScaleType.UserDefined;
                ((AxisLinear)gsnwcTimeSeries.Chart.Grid.Axis3DY).AxisScale = AxisScaleType.UserDefined;
                ((Axis2DLinear)gsnwcTimeSeries.Chart.Grid.AxisY).DrawingOrigin = DrawingOrigin.Minimum;
                ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).TickMode = TickMode.Auto;
            }

            // Interactive runs may ask for a Y maximum. Non-numeric input leaves the scale
            // unchanged, and any exception is shown to the user.
            if (Program.optionsInUse.cbxUserSetScale.Checked && !Program.bBatchMode)
            {
                try
                {
                    string strMax = Util.ask("Enter Y Max:", ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).GetActiveMaxValue().ToString());
                    if (Stats.isNumber(strMax))
                    {
                        ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).AxisScale = AxisScaleType.UserDefined;
                        ((AxisLinear)gsnwcTimeSeries.Chart.Grid.Axis3DY).AxisScale = AxisScaleType.UserDefined;
                        ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).MaxAxisValueUser = double.Parse(strMax);
                        ((AxisLinear)gsnwcTimeSeries.Chart.Grid.Axis3DY).MaxAxisValueUser = ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).MaxAxisValueUser;
                    }
                }
                catch (Exception ex)
                {
                    Util.request(ex.Message);
                }
            }

            // The label format follows maxY, which may have been raised above to cover the limits.
            gsnwcTimeSeries.Chart.Grid.AxisY.LabelFormatMask = Util.getFormatString(maxY);
            gsnwcTimeSeries.Chart.Grid.Axis3DY.LabelFormatMask = Util.getFormatString(maxY);
            gsnwcTimeSeries.Chart.RecalcLayout();

            // Equal limits share one centered line labeled "h = SCL". Otherwise h and SCL get
            // separate lines with opposite alignments. The lower pair reverses them.
            if (h == scl) addLine(h, "h = SCL", StringAlignment.Center, false, false);
            else
            {
                addLine(h, "h", StringAlignment.Near, false, false);
                addLine(scl, "SCL", StringAlignment.Far, false, false);
            }
            if (autoTwoTail)
            {
                if (minValue == maxValue) addLine(minValue, "h = SCL", StringAlignment.Center, false, false);
                else
                {
                    addLine(minValue, "h", StringAlignment.Far, false, false);
                    addLine(maxValue, "SCL", StringAlignment.Near, false, false);
                }
            }

            // The explanatory text lists the transformation, any non-detect adjustment, mean, sd,
            // n, and a note when the next-point rule cancelled the only exceedance.
            Annotation explanatory = new Annotation("explanatory");
            explanatory.Text = "Background Data Summary" + (!ds.transformation.nonTransform ? " (based on " + ds.transformation.LongName() + ")" : "") +
                (countCohens != "None" ? " (after " + countCohens + " Adjustment)" : "") +
                (!ds.transformation.nonTransform && countCohens.StartsWith("Cohen") ? " (DEFAULT BEHAVIOR OVERRIDDEN)" : "") +
                ": Mean=" + Util.autoFormat(avg) + ", Std. Dev.=" + Util.autoFormat(sd) +
                (bPercentMeanWasConstrainingFactor ? " (" + Program.optionsInUse.cc_mtbxStdDevPercent.Text + "% of mean)" : "") +
                ", n=" + iBkgDataCount.ToString() +
                (exceedanceCouldBeUnconfirmed && !bExceeds ? ". Exceedance nullified by following point per option settings" : "");
            if (d > 0) explanatory.Text += ", " + Util.autoFormat(d) + "% NDs";
            // Above 50% non-detects, the text also quotes the cutoff for switching to the
            // non-parametric test.
            if (d > 50) explanatory.Text += " (maximum before substituting non-parametric " + Program.optionsInUse.cc_mtbxNPWhenNDsGreaterThan.Text + "%)";
            if (!explanatory.Text.EndsWith(".")) explanatory.Text += ".";
            // The accumulated notes are appended after the summary, followed by the standardized
            // limits and the outlier text.
            if (users != "") explanatory.Text += "  " + users;
            if (strStandardized != "") explanatory.Text += (explanatory.Text.EndsWith(" ") ? "" : " ") + " " + strStandardized;
            if (Program.optionsInUse.cc_cbxRemoveOutliers.Checked) explanatory.Text += Outliers.autoOutlierText();
            explanatory.TextFormat.Font = new Font(ini.fontFamGraph, 9 * Program.optionsInUse.fFontScale);
            explanatory.Location = new Point(33, 370);
            explanatory.Size = new Size(677, 110);
            explanatory.AutoSizeText = false;
            explanatory.Anchor = GSAnchorStyles.Bottom;
            gsnwcTimeSeries.Chart.AnnotationList.Add(explanatory);

            // The verdict label is skipped only in intrawell mode when every original point is
            // background, since there is then nothing to judge.
            if (iDataCount != iBkgDataCount || !bIntra)
            {
                Annotation exceedsText = new Annotation("exceeds");
                exceedsText.Text = bExceeds ? "Exceeds Control Limits" : "Within Control Limits";
                exceedsText.TextFormat.Font = new Font(ini.fontFamGraph, 9 * Program.optionsInUse.fFontScale);
                exceedsText.Location = gsnwcTimeSeries.Chart.Grid.Location;
                exceedsText.Size = new Size(177, 15);
                exceedsText.AutoSizeText = false;
                gsnwcTimeSeries.Chart.AnnotationList.Add(exceedsText);
            }

            // The row is a list of single-quoted, comma-separated values. In two-tail mode the
            // upper and lower limits are joined with "&". The sd field shows the percent-of-mean
            // floor, the override text, or the computed value, in that order of preference.
            Program.currentSummaryTable.AddOneRow(strIntraWellName, "'" + (bExceeds ? "Yes" : "No") + "','" +
                Util.autoFormat(h) + (autoTwoTail ? "&" + Util.autoFormat(minValue) : "") + "','" +
                Util.autoFormat(scl) + (autoTwoTail ? "&" + Util.autoFormat(maxValue) : "") + "','" +
                iBkgDataCount.ToString() + "','" + Util.autoFormat(avg) + "','" +
                (bPercentMeanWasConstrainingFactor ? Program.optionsInUse.cc_mtbxStdDevPercent.Text + "% of mean" :
                    Program.optionsInUse.cc_mtbxOverrideStdDev.Text != "" ? Program.optionsInUse.cc_mtbxOverrideStdDev.Text : Util.autoFormat(sd)) + "','" +
                Util.autoFormat(d) + "','" + countCohens + "','" + (ds.bDeseasonalized ? "Yes" : "No") + "','" +
                ds.transformation.abbreviatedName() + "','" + (bIntra ? "Param Intra" : "Param Inter") + "',' ',true");
            // Reaching this line means the chart, annotations and summary row were all produced.
            return true;
        }
    }
}
