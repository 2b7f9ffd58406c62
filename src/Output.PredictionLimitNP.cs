/*
 * Builds a non-parametric prediction-limit chart and summary rows for the current constituent. The
 * data set is chosen first, then checked for enough background and for a background trend. It may
 * be tested and deseasonalized before the upper and lower limits and alpha levels are computed
 * through PredictionLimit. Each selected monitoring point is then plotted as a chart series, its
 * most recent compliance values are compared to the limit, and rows go to the current summary
 * table. An explanatory annotation closes the chart. Shared state on Program, MonitoringPoint,
 * PredictionLimit and form fields such as bIntra, bExceeds and strIntraWellName is read and
 * written throughout, so the steps must run in the order written.
 */
using System;
using System.Drawing;
using System.Collections;
using GraphicsServer.GSNet.SeriesData;
using GraphicsServer.GSNet.Charting;

namespace Belrilin
{
    public partial class Output : System.Windows.Forms.Form
    {
        /// <summary>
        /// intra picks the intrawell path, which reshapes the data through
        /// Program.adjustDataForIntra and names one well; otherwise the interwell path uses the
        /// data as given. explanation opens the chart annotation, shortExplanation is appended to
        /// every summary row, and bUseGenericObject takes the data from Program.genericObject
        /// instead of Program.gValues. Returns false whenever no report is produced and true once
        /// the chart, lines and annotations are in place.
        /// </summary>
        public bool predictionLimitNP(bool intra, string explanation, string shortExplanation, bool bUseGenericObject)
        {
            // Later calls that take ds by ref may replace the object it refers to, and every later
            // step uses whatever ds holds at that point.
            DataStore ds = bUseGenericObject ? (DataStore)Program.genericObject : Program.gValues;
            // bIntra is a form field, so the chosen mode stays visible to other Output members
            // after this method returns.
            bIntra = intra;
            DataStore back;
            double n;
            double uPL, lPL;
            double yMin, yMax;
            string sSeasonality = "";
            int count, i;
            bool bAdjustYAxis = false, bAddedComplianceRow = false;
            // Comparison count passed to setNPAlphaLevels. It starts as locs and is multiplied by
            // evaluations per year when the standards string contains UG.
            int computedKOverride;
            // Largest value among the compliance values compared for the current well. It turns a
            // non-detect or trace display value into a number plus a flag for the summary row.
            double maxWellDatum = double.MinValue;
            string plotDateForReport;
            string plotValueForReport;
            string lowerValueForReport;
            // Two-tailed mode brings the lower limit lPL into the exceedance test, the plotted
            // lines, the summary rows and the annotation wording. It is on when the option box is
            // checked or Util.autoTwoTail returns true.
            bool bTwoTail = Program.optionsInUse.pl_cbx2Tail.Checked || Util.autoTwoTail();
            int k; //number of future values to hit limit
            // Set by PredictionLimit.getK. It caps how many of the newest compliance values per
            // well are compared, and int.MaxValue selects the "Comparing N points" annotation
            // wording.
            int pointsPerWell = 0;
            // wellCompareCount counts the values compared for one well. compareCount sums these
            // over all wells, and k minus that sum gives the number of assumed future values shown
            // in the annotation.
            int wellCompareCount = 0;
            int compareCount = 0;
            // Names of compliance points with at least one exceedance. A Contains check keeps each
            // name once, and the list feeds the interwell "Exceeds Limit" annotation.
            ArrayList wellsExceeding = new ArrayList(5);
            // locs comes from getK and drops by one for each skipped "Deseas." point. When it
            // equals 1, too little data for a retest plan ends the report instead of skipping just
            // that well.
            int locs = 0, wells = 0;
            // Per-well date and value shown in the summary row. They are reset for each point and
            // collapse to "multiple" when the compared values differ.
            string plotSingleWellDate = "n/a";
            string plotSingleWellValue = "n/a";

            // Retest plan text in lower case. An empty string means no plan, and then the plan
            // wording is left out of the summary rows and the annotation.
            string interwellModeTxt = Program.optionsInUse.RetestPlan.ToLower();
            bool plotBackground;
            // Whether background series are drawn comes from the form option for intrawell charts
            // and from the ini setting for interwell charts.
            if (bIntra)
                plotBackground = Program.optionsInUse.pl_cbxPlotIntrawellBackgroundData.Checked;
            else
                plotBackground = ini.PREDICTION_LIMIT__PLOT_INTERWELL_BACKGROUND;

            string sDeseas = "";

            if (interwellModeTxt != "")
            {
                // The plan label is reworded from means to medians to match the compliance loop
                // below, which takes a median of the last three values for any "order" plan.
                if (interwellModeTxt.ToLower().Contains("means"))
                    interwellModeTxt = interwellModeTxt.Replace("means", "medians");

                // Control chart reports build their own explanation, so the plan text is appended
                // to shortExplanation only for other report types.
                if (Program.currentSummaryTable.ReportType != SummaryTable.reportType.ControlChart)
                    shortExplanation += " " + interwellModeTxt;
            }

            if (bIntra)
            {
                strTitleSecondLine = "Intra" + Program.strMP.ToLower() + " Non-parametric";
                // The combined data page is used unless deselected values get their own data
                // pages. Control chart reports leave this field unchanged.
                if (Program.currentSummaryTable.ReportType != SummaryTable.reportType.ControlChart)
                    bUseCombinedDataPage = !Program.optionsInUse.cbxShowDeselectedValuesDataPages.Checked;
                // "n/a" marks the well name as not yet set, so adjustDataForIntra runs only once
                // per report. Its result is cached in the form field. The call can leave ds empty,
                // and an empty ds ends the report.
                if (strIntraWellName == "n/a")
                    strIntraWellName = Program.adjustDataForIntra(ref ds);
                if (ds.Count == 0) return false;
            }
            else
            {
                strTitleSecondLine = "Inter" + Program.strMP.ToLower() + " Non-parametric";
            }

            Log.log("Running Non-Parametric Prediction Limit, " + Program.currentConstituent + (bIntra ? ", " + strIntraWellName : ""), Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);

            // Outlier flagging and removal run only when both the always-non-parametric and the
            // remove-outliers options are on. A cancel during flagging abandons the report before
            // any removal takes place.
            if (Program.optionsInUse.pl_cbxAlwaysNP.Checked && Program.optionsInUse.pl_cbxRemoveOutliers.Checked)
            {
                Outliers.autoFlagBackgroundOutliers();
                if (Outliers.bUserCanceled) return false;
                Outliers.autoRemoveOutliers();
            }

            // back holds only the background subset of ds. It is rebuilt after deseasonalizing so
            // that the limits come from the adjusted values.
            back = ds.backgroundData();

            count = back.Count;
            // At least 4 background values are required. A count of 3 logs the shortfall to the
            // batch log and returns false, while a count of 4 goes on.
            if (count < 4)
            {
                Log.log("REPORT NOT PRODUCED: Insufficient background data (minimum is 4, yours is " + count.ToString() + ")", Log.LogPriority.d_alsoBatchLog);
                return false;
            }

            // With no compliance values the chart still shows the limit but has nothing to
            // compare. For intrawell charts the well name is added to the title so the chart still
            // identifies its well.
            if (ds.Count - count == 0)
            {
                Log.log("warning: no compliance data to plot against limit");
                if (bIntra)
                    strTitleSecondLine = strTitleSecondLine + ", " + strIntraWellName;
            }

            // The trend stop applies only to intrawell charts with the option on. The alpha comes
            // from combo text such as "at Alpha = 0.05" with the prefix stripped, and the
            // remainder must parse as a float.
            if (bIntra && Program.optionsInUse.pl_cbxStopIfBackgroundTrend.Checked && Stats.trend(back, float.Parse(Program.optionsInUse.pl_cmbxTrendAlpha.Text.Replace("at Alpha = ", ""))))
            {
                Log.log("REPORT NOT PRODUCED: background trend detected", Log.LogPriority.d_alsoBatchLog);
                return false;
            }

            // Three routes: data already deseasonalized only get the label, the "never" option
            // just logs, and otherwise the data may be tested and deseasonalized.
            if (ds.bDeseasonalized)
                sDeseas += " Deseas";
            else if (Program.optionsInUse.pl_rbtnDeseasNever.Checked)
                Log.log("Data will not be deseasonalized per the option setting.");
            else
            {
                // bTest decides whether testAndDeseasonalize runs. Intrawell charts and the
                // "always" option go straight to it without a pretest.
                bool bTest = true;
                if (!bIntra && !Program.optionsInUse.pl_rbtnDeseasAlways.Checked)
                {
                    //Pretest seasonality only on background
                    Log.log("background data will be tested, and if seasonality is detected then entire dataset will be tested");
                    bool bInsuff = false;
                    // The interwell pretest reads the background of Program.gValues, not of ds, so
                    // with bUseGenericObject it examines the global data set. bInsuff reports
                    // whether there was too little data to test.
                    bTest = Stats.seasonality(Program.gValues.backgroundDataSharedMemory(), out bInsuff);
                    // Insufficient data cancels the full test only under the "if detected" option.
                    // Under other options bTest keeps whatever the pretest returned.
                    if (bInsuff)
                    {
                        if (Program.optionsInUse.pl_rbtnDeseasIfDetected.Checked)
                        {
                            sSeasonality += "Insufficient data to test for seasonality; data will not be deseasonalized.  ";
                            bTest = false;
                        }
                    }
                    else if (!bTest)
                        sSeasonality += "Seasonality was not detected with 95% confidence.  ";
                }

                // Runs when the pretest found seasonality, for intrawell charts, or when no
                // pretest was made.
                if (bTest)
                {
                    //make interwell seasonality-safe by eliminating monitoring point differences
                    foreach (DataPoint dp in ds)
                    {
                        // Each point's own MPIndex is parked in fExtraField, and every point takes
                        // the first point's index, so the whole set is treated as one location
                        // while deseasonalizing.
                        dp.fExtraField = dp.MPIndex;
                        dp.MPIndex = ds[0].MPIndex;
                    }

                    // Deseasonalize
                    string sResult = Stats.testAndDeseasonalize(ref ds, Program.optionsInUse.pl_rbtnDeseasAlways.Checked, Program.optionsInUse.pl_rbtnDeseasIfDetectedOrInsuff.Checked, true);
                    // testAndDeseasonalize can set ds to null, which ends the report. Its result
                    // text is kept for the annotation's seasonality sentence.
                    if (ds == null) return false;

                    sSeasonality += sResult + "  ";

                    //restore monitoring location differences
                    if (bIntra)
                        Program.adjustDataForIntra(ref ds);
                    else
                        foreach (DataPoint dp in ds)
                            dp.MPIndex = (int)dp.fExtraField;

                    // Location differences are restored first: intrawell by re-running
                    // adjustDataForIntra, interwell by copying each index back from fExtraField as
                    // an int. If ds ends up empty, the report stops.
                    if (ds.Count == 0) return false;

                    // back is rebuilt from ds only when deseasonalizing actually took place;
                    // otherwise the background taken earlier is kept.
                    if (ds.bDeseasonalized)
                    {
                        sDeseas += " Deseas";
                        ds.logMe("Deseasonalized");
                        back = ds.backgroundData();
                    }
                }
            }

            // Percent ND
            n = back.percentNDs(true, false);
            // n is the percent of censored background values on a 0 to 100 scale. A value above
            // 99.99 is treated as fully censored further down.
            Log.log(Util.autoFormat(n) + "% censored values in background");

            // getK returns k and sets locs, wells and pointsPerWell through ref. These values
            // drive the alpha levels, the per-well comparison cap and the annotation wording.
            k = PredictionLimit.getK(ds, bIntra, ref locs, ref wells, ref pointsPerWell);

            // Computes the limits from the background. They are read back from
            // PredictionLimit.upperLimit and lowerLimit, so this call must come before those
            // reads.
            PredictionLimit.predictionLimitNP(back);

            // An empty evaluations-per-year box is set to "1" on the options form itself, so the
            // parse below and later reports see a value.
            if (Program.optionsInUse.pl_mtbxEvaluationsPerYear.Text == "")
                Program.optionsInUse.pl_mtbxEvaluationsPerYear.Text = "1";

            // Example: with 3 locations and 2 evaluations per year under a UG standard, 6
            // comparisons go to setNPAlphaLevels. The test here uses Contains, while later UG
            // checks compare the whole string with ==.
            computedKOverride = locs;
            if (Program.strStandards.Contains("UG"))
                computedKOverride *= Util.safeIntParse(Program.optionsInUse.pl_mtbxEvaluationsPerYear.Text, "Evals/year", 1);

            // Sets individualAlpha, reportAlpha and wellAlpha from the background count, k and the
            // comparison count. All three are read later for the batch cap, the warnings, the rows
            // and the annotation.
            PredictionLimit.setNPAlphaLevels(count, k, computedKOverride, bIntra);

            // In batch mode an individual alpha above the ini maximum ends the report. Interactive
            // runs continue and only log the warnings below.
            if (Program.bBatchMode && PredictionLimit.individualAlpha > ini.PREDICTION_LIMIT__MAX_NP_ALPHA)
            {
                Log.log("REPORT NOT PRODUCED: Alpha level exceeds maximum of " + ini.PREDICTION_LIMIT__MAX_NP_ALPHA.ToString() + ".  This value is set in the Belrilin.ini file.", Log.LogPriority.d_alsoBatchLog);
                return false;
            }

            // Example: an individual alpha of 0.12 logs the 0.1 warning, and 0.15 or more logs the
            // stronger one. Neither warning stops the report.
            if (PredictionLimit.individualAlpha > 0.1)
            {
                if (PredictionLimit.individualAlpha >= 0.15)
                    Log.log("WARNING: per-comparison alpha level exceeds 0.15 (alpha is based on background sample size).  Review results carefully.", Log.LogPriority.d_alsoBatchLog);
                else
                    Log.log("WARNING: per-comparison alpha level exceeds 0.1 (alpha is based on background sample size).", Log.LogPriority.d_alsoBatchLog);
            }

            // Limit
            uPL = PredictionLimit.upperLimit;
            // lPL is used only in two-tailed mode, but it is still rounded and formatted below so
            // the report strings always exist.
            lPL = PredictionLimit.lowerLimit;
            // A non-empty plotDateForReport replaces the standard "Limit is ... highest of N
            // background values" sentence in the annotation.
            plotDateForReport = "";

            // A fully censored background replaces the computed upper limit unless the
            // highest-value option is chosen or the data were deseasonalized. back is sorted by
            // date so that later points are the more recent ones.
            if (n > 99.99 && !Program.optionsInUse.pl_rbtnHighestValue.Checked && !ds.bDeseasonalized)
            {
                plotDateForReport = "All background values (n = " + count.ToString() + ") were censored; limit is most recent reporting limit.";
                back.sort(DataPointComparer.SortOrder.Date);

                if (Program.optionsInUse.pl_rbtnMostRecentPQL.Checked)
                {
                    bool foundPQL = false;

                    // Walks the whole date-sorted background. Each Trace overwrites uPL with its
                    // PQL, so the latest Trace wins, and a NonDetect supplies its MDL only until a
                    // Trace has been seen. Example: ND with MDL 1, then Trace with PQL 5, then ND
                    // with MDL 2 gives 5.
                    foreach (DataPoint d in back) //in case last one is ND
                    {
                        if (d.GetType() == typeof(Trace))
                        {
                            uPL = ((Trace)d).PQL;
                            foundPQL = true;
                        }
                        else
                            if (!foundPQL)
                                uPL = ((NonDetect)d).MDL;
                    }
                }
                else
                {
                    Log.log("limit is most recent value (substitution method)");
                    // Substitution method: the limit is the numeric value of the last, most recent
                    // background point.
                    uPL = back[back.Count - 1].ToDouble();
                }
            }

            // With a significant-digit setting both limits are rounded through Stats.sig. The
            // report strings are built from the rounded values too, so the plotted line, the
            // exceedance tests and the summary table all use the same number.
            if (Program.numSigDigits > 0)
            {
                Log.log("Rounding to " + Program.numSigDigits + " significant digits");
                uPL = (double)Stats.sig(uPL);
                lPL = (double)Stats.sig(lPL);
                plotValueForReport = Stats.sig(uPL).ToString();
                lowerValueForReport = Stats.sig(lPL).ToString();
            }
            else
            {
                plotValueForReport = Util.autoFormat(uPL);
                lowerValueForReport = Util.autoFormat(lPL);
            }

            gsnwcTimeSeries.Chart.ChartEventsToEnable.EnableMarkerMouseClickEvent = true;
            bool bHollow = false;

            // Holds up to 256 series. Index i grows by one for each plotted point and by one more
            // for each hollow overlay, and GetSeriesDrawing(i) relies on that count.
            GraphicsServer.GSNet.SeriesData.Series[] skias = new GraphicsServer.GSNet.SeriesData.Series[256];
            int index = 0;
            int mostPoints = 0;
            string mostPointsMPName = "";
            DateTime firstDate = DateTime.MaxValue, lastDate = DateTime.MinValue;
            // With exact date labels, the first and last dates of the whole data set set the label
            // spacing. A clone is sorted so that ds keeps its current order.
            if (Program.optionsInUse.cbxUseExactDatesinXaxisLabels.Checked)
            {
                DataStore dsTemp = ds.clone(); //avoid messing up sort order
                dsTemp.sort(DataPointComparer.SortOrder.Date);
                firstDate = dsTemp[0].date;
                lastDate = dsTemp[dsTemp.Count - 1].date;
            }

            // Finds the point with the most values to carry the date labels: compliance ("d")
            // points, or any point in intrawell charts that plot background. index follows
            // position in ampMPs, including null slots, so it matches the indices passed to
            // getThisMP.
            foreach (MonitoringPoint mp in MonitoringPoint.ampMPs)
            {
                if (mp != null)
                {
                    // A single location with hidden symbols switches the whole legend to a
                    // no-symbols box.
                    if (!mp.bShowSymbol)
                    {
                        gsnwcTimeSeries.Chart.Legend.BoxMode = GraphicsServer.GSNet.Charting.LegendBoxMode.NoSymbols;
                    }

                    if (Program.optionsInUse.cbxUseExactDatesinXaxisLabels.Checked)
                    {
                        if (mp.strGradient.ToLower() == "d" || (bIntra && Program.optionsInUse.pl_cbxPlotIntrawellBackgroundData.Checked))
                        {
                            if (ds.getThisMP(index).Count > mostPoints)
                            {
                                mostPoints = ds.getThisMP(index).Count;
                                mostPointsMPName = mp.strName;
                            }
                        }
                    }
                }

                index++;
            }

            // All earlier series are removed, so series drawings can be fetched later by the
            // running position i.
            gsnwcTimeSeries.Chart.RemoveAllSeries();
            addStandardText(gsnwcTimeSeries);

            // For control charts the "Prediction Limit" wording goes on the first annotation when
            // the title is just the constituent name; otherwise it replaces the title.
            if (Program.currentSummaryTable.ReportType == SummaryTable.reportType.ControlChart)
            {
                if (gsnwcTimeSeries.Chart.ChartTitle.Text == Program.strCurrentConstituent)
                {
                    Annotation ann = gsnwcTimeSeries.Chart.AnnotationList.GetAnnotation(0);
                    ann.Text += " Prediction Limit";
                }
                else
                    gsnwcTimeSeries.Chart.ChartTitle.Text = " Prediction Limit";
            }

            // Fixed grid size, margins and legend spot leave room above for the exceeds note and
            // below for the explanatory annotation.
            gsnwcTimeSeries.Chart.Grid.Size = new Size(472, 322);
            gsnwcTimeSeries.Chart.Grid.MarginAxisTop += 27;
            gsnwcTimeSeries.Chart.Grid.MarginAxisLeft = 100;
            gsnwcTimeSeries.Chart.Legend.Location = new Point(530, 86);

            if (Program.optionsInUse.cbx3D.Checked)
            {
                gsnwcTimeSeries.Chart.ChartType = ChartType.ThreeDScatterLine;
                // Example: 5 selected points give (1 + 5) / 2 = 3 degrees of X rotation in integer
                // math, capped at 20.
                gsnwcTimeSeries.Chart.Grid.Cage.Rotation.XAxisRotation = (float)Math.Min(20, (1 + ds.selectedMPIndices().Count) / 2);
            }

            i = 0;
            // For each selected point: background points are skipped unless plotted, a series is
            // built, newest compliance values are compared to the limits, a hollow overlay is
            // added for censored values, and a summary row is written when several points are
            // shown.
            foreach (int mpIndex in ds.selectedMPIndices())
            {
                bool bExceed = false;
                plotSingleWellDate = "n/a";
                plotSingleWellValue = "n/a";

                MonitoringPoint mp = MonitoringPoint.ampMPs[mpIndex];

                // && binds tighter than ||, so "Deseas." points are always skipped and lower locs,
                // while background points are skipped only when plotBackground is off.
                if (mp.strGradient == "u" && !plotBackground || mp.strName.StartsWith("Deseas."))
                {
                    if (mp.strName.StartsWith("Deseas."))
                        locs--;
                    continue;
                }
                else
                {
                    // Intrawell series are named by location plus "compliance" or "background";
                    // interwell series use the full location name.
                    if (bIntra)
                    {
                        skias[i] = new GraphicsServer.GSNet.SeriesData.Series(mp.strNameNoGradient);
                        if (mp.strGradient == "d")
                            skias[i].SeriesName += " compliance";
                        else
                            skias[i].SeriesName += " background";
                    }
                    else
                        skias[i] = new GraphicsServer.GSNet.SeriesData.Series(mp.strName);

                    DataStore mpData = ds.getThisMP(mpIndex);
                    // Only active points of this location are plotted and compared.
                    mpData = mpData.getActiveData();

                    if (mp.strGradient == "d")
                    {
                        // "order 2" ends the report here. Any other "order" plan folds the last
                        // three values into the newest point.
                        if (interwellModeTxt.ToLower().Contains("order "))
                        {
                            if (interwellModeTxt.ToLower().Contains("order 2"))
                            {
                                Log.log("There is no medians order 2 plan.", Log.LogPriority.d_alsoBatchLog);
                                return false;
                            }

                            // Fewer than three values: with one location the report fails,
                            // otherwise this well gets no series and no row.
                            if (mpData.Count < 3)
                            {
                                if (locs == 1)
                                {
                                    Log.log("REPORT NOT PRODUCED: Insufficient data for medians order 3 plan.", Log.LogPriority.d_alsoBatchLog);
                                    return false;
                                }
                                Log.log("Insufficient data for medians order 3 plan in " + mp.strName, Log.LogPriority.f_alsoBatchLogOrDialog);
                                continue;
                            }

                            // The newest point's transformed value becomes the median of the last
                            // three, and the two earlier points are removed. Example: 4, 9, 6
                            // leave one point of 6 on the latest date.
                            double[] recentValues = mpData.getRange(mpData.Count - 3, 3).toDoubleArray(false);
                            mpData[mpData.Count - 1].fTransformedVal = Stats.median(recentValues);
                            Log.log("median of most recent 3 values = " + mpData[mpData.Count - 1].fTransformedVal.ToString());
                            mpData.RemoveRange(mpData.Count - 3, 2);
                        }

                        // At most pointsPerWell of the newest values are compared. Example: a well
                        // with 2 values and a cap of 4 compares 2, and its row later gets ".."
                        // marks.
                        wellCompareCount = Math.Min(pointsPerWell, mpData.Count);
                        compareCount += wellCompareCount;

                        // j counts back from the end, so j = 1 is the newest value.
                        for (int j = 1; j <= wellCompareCount; j++)
                        {
                            DataPoint recent = mpData[mpData.Count - j];
                            string recentDate = recent.date.ToShortDateString();

                            // The shown date is the single date of the compared values, or
                            // "multiple" once two dates differ.
                            if (plotSingleWellDate == "n/a" || plotSingleWellDate == "")
                                plotSingleWellDate = recentDate;
                            else if (plotSingleWellDate != recentDate)
                                plotSingleWellDate = "multiple";

                            // The first compared value seeds both the shown value and
                            // maxWellDatum, so later values compare against a real number and not
                            // double.MinValue.
                            if (plotSingleWellValue == "n/a" || plotSingleWellValue == "")
                            {
                                plotSingleWellValue = recent.ToString();
                                maxWellDatum = recent.ToDouble();
                            }
                            else if (plotSingleWellValue != recent.ToString())
                                plotSingleWellValue = "multiple";

                            if (recent.ToDouble() > maxWellDatum)
                                maxWellDatum = recent.ToDouble();

                            // An exceedance is a value strictly above uPL, or below lPL in
                            // two-tailed mode, and a value approximately equal to the limit does
                            // not count. NonDetect and trace values never count, even when their
                            // numbers pass the limit. bExceed marks this well, and the form field
                            // bExceeds marks the whole chart.
                            if (!Util.approximatelyEqual(recent.ToDouble(), uPL) && recent.ToDouble() > uPL ||
                                bTwoTail && !Util.approximatelyEqual(recent.ToDouble(), lPL) && recent.ToDouble() < lPL)
                            {
                                if (!(recent is NonDetect) && !recent.isTrace(false))
                                {
                                    bExceed = true;
                                    bExceeds = true;
                                    if (!wellsExceeding.Contains(mp.strName))
                                        wellsExceeding.Add(mp.strName);
                                }
                            }

                            // When the standards string equals UG and the background is fully
                            // censored, a detected value equal to the limit also counts. The log
                            // message is written once per well because of the Contains check.
                            if (Program.strStandards == "UG" && n > 99.99)
                            {
                                if (!(recent is NonDetect) && !recent.isTrace(false) && Util.approximatelyEqual(recent.ToDouble(), uPL))
                                {
                                    bExceed = true;
                                    bExceeds = true;
                                    if (!wellsExceeding.Contains(mp.strName))
                                    {
                                        Log.log(mp.strName + " exceeds based on OH EPA recommendations, meaning it is an 'unconfirmed' exceedance (a confirmation would trigger the UG double-quantification rule).  Belrilin is flagging this value to be conservative; if you would prefer that it not be flagged, re-run this report using EPA Standards.  Please let us know if this is undesirable.");
                                        wellsExceeding.Add(mp.strName);
                                    }
                                }
                            }
                        }
                    }

                    // Y values and X dates come from mpData in the same order, so marker index j3
                    // matches mpData[j3].
                    ArrayDataProvider values = new ArrayDataProvider(mpData.toDoubleArray(false));
                    skias[i].BindComponent(SeriesComponent.DependentY, values, string.Empty);
                    values = new ArrayDataProvider(mpData.toDateTimeArray());
                    skias[i].BindComponent(SeriesComponent.IndependentX, values, string.Empty);
                    gsnwcTimeSeries.Chart.AddSeries(skias[i]);
                    // The drawing is fetched by position i, which equals the number of series
                    // already added.
                    SeriesDrawing sd = gsnwcTimeSeries.Chart.GetSeriesDrawing(i);

                    sd.MarkerOutlineEnabled = true;

                    if (Program.optionsInUse.cbxBlackAndWhiteOutput.Checked)
                        sd.MarkerLine.Color = Color.Black;

                    sd.SymbolsOn = mp.bShowSymbol;

                    // Labels are spaced so a new one appears only after a fifth of the whole date
                    // span has passed. With a 500-day span, labels are at least 100 days apart.
                    // The first point gets none, and last starts at tick 1, so the second point is
                    // always labeled.
                    if (Program.optionsInUse.cbxUseExactDatesinXaxisLabels.Checked && mostPointsMPName == mp.strName)
                    {
                        DateTime last = new DateTime(1);

                        sd.SetUserMarkerLabel(0, "");
                        for (int j3 = 1; j3 < mpData.Count; j3++)
                        {
                            if (((DateTime)values.DataArray.GetValue(j3)).Ticks > last.Ticks + (lastDate - firstDate).Ticks / 5)
                            {
                                sd.SetUserMarkerLabel(j3, ((DateTime)values.DataArray.GetValue(j3)).ToShortDateString());
                                last = (DateTime)values.DataArray.GetValue(j3);
                            }
                            else
                                sd.SetUserMarkerLabel(j3, "");
                            sd.MarkerLabelsOn = true;
                        }
                    }
                    else
                    {
                        // Without exact labels, every marker gets a tooltip of location name and
                        // date. The name comes from mpData[0], so all markers share it.
                        for (int j3 = 0; j3 < mpData.Count; j3++)
                        {
                            sd.SetUserMarkerToolTip(j3, mpData[0].MP.strName + " " + ((DateTime)values.DataArray.GetValue(j3)).ToShortDateString());
                            sd.SetUserMarkerLabel(j3, "");
                        }
                        gsnwcTimeSeries.ToolTipEnabled = true;
                    }

                    sd.LinesOn = true;

                    // Intrawell and alternate control charts use default shapes, with a turned
                    // shape for background, and the default intra color, unless location colors
                    // apply to all reports.
                    if (bIntra || Program.header == "Control Chart Alternate")
                    {
                        sd.Symbol.Shape = MonitoringPoint.bColorsApplyToAllReports ?
                            mp.ssSymbol : mp.strGradient == "u" ? Program.ssDefaultSymbolTurned :
                            Program.ssDefaultSymbol;
                        sd.Symbol.Background.Color = MonitoringPoint.bColorsApplyToAllReports ?
                            mp.color : Program.clrDefaultIntraColor;
                    }
                    else
                    {
                        sd.Symbol.Shape = mp.ssSymbol;
                        if (mp.bHollowSymbol)
                            sd.Symbol.Background.Color = Color.White;
                        else
                            sd.Symbol.Background.Color = mp.color;
                        sd.Symbol.Outline.Color = mp.color;
                    }

                    // Location color and thickness are used when colors apply to all reports, or
                    // for interwell charts other than the alternate control chart. Otherwise the
                    // default intra color is used, with thickness 1, or 2 when thick lines are on.
                    sd.MarkerLine.Color = MonitoringPoint.bColorsApplyToAllReports || !bIntra && Program.header != "Control Chart Alternate"
                        ? mp.color : Program.clrDefaultIntraColor;
                    sd.MarkerLine.Thickness = MonitoringPoint.bColorsApplyToAllReports || !bIntra && Program.header != "Control Chart Alternate"
                        ? mp.iLineThickness : Program.optionsInUse.cbxThickPlotLines.Checked ? 2 : 1;

                    // i moves past the main series before any overlay, so the overlay takes the
                    // next slot.
                    i++;

                    // For solid-symbol points, censored values get a second, line-free series of
                    // white-filled markers on top so they look hollow. A value is censored if it
                    // is a NonDetect or if any character of its user flags is in the censored-flag
                    // list, ignoring case; flags "uj" with list "U" match.
                    if (!mp.bHollowSymbol && MonitoringPoint.bHollowCensoredValues && MonitoringPoint.bUseSolidSymbols && !Program.optionsInUse.cbx3D.Checked)
                    {
                        DataStore hollowData = new DataStore();
                        foreach (DataPoint dp in mpData)
                        {
                            bool bCensored = false;
                            if (MonitoringPoint.strCensoredFlags != "")
                            {
                                string s = dp.userFlags;
                                for (int i2 = 0; i2 < s.Length; i2++)
                                {
                                    Char c = s[i2];
                                    if (MonitoringPoint.strCensoredFlags.ToLower().Contains(c.ToString().ToLower()))
                                    {
                                        bCensored = true;
                                        break;
                                    }
                                }
                            }
                            if (dp is NonDetect || bCensored) hollowData.Add(dp);
                        }
                        if (hollowData.Count > 0)
                        {
                            bHollow = true;
                            // The overlay is hidden from the legend, and bHollow adds the
                            // censored-values note near the end.
                            skias[i] = new GraphicsServer.GSNet.SeriesData.Series(mp.strNameNoGradient + " hollow");
                            values = new ArrayDataProvider(hollowData.toDoubleArray(false));
                            skias[i].BindComponent(SeriesComponent.DependentY, values, string.Empty);
                            values = new ArrayDataProvider(hollowData.toDateTimeArray());
                            skias[i].BindComponent(SeriesComponent.IndependentX, values, string.Empty);
                            gsnwcTimeSeries.Chart.AddSeries(skias[i]);
                            sd = gsnwcTimeSeries.Chart.GetSeriesDrawing(i);
                            sd.MarkerOutlineEnabled = true;
                            sd.Symbol.Outline.Color = MonitoringPoint.bColorsApplyToAllReports || !bIntra && Program.header != "Control Chart Alternate"
                                ? mp.color : Program.clrDefaultIntraColor;
                            sd.MarkerLine.Color = MonitoringPoint.bColorsApplyToAllReports || !bIntra && Program.header != "Control Chart Alternate"
                                ? mp.color : Program.clrDefaultIntraColor;

                            if (Program.optionsInUse.cbxBlackAndWhiteOutput.Checked)
                            {
                                sd.MarkerLine.Color = Color.Black;
                                sd.Symbol.Outline.Color = Color.Black;
                            }

                            sd.SymbolsOn = mp.bShowSymbol;
                            sd.LinesOn = false;

                            sd.Symbol.Shape = MonitoringPoint.bColorsApplyToAllReports || !bIntra && Program.header != "Control Chart Alternate"
                                ? mp.ssSymbol : Program.ssDefaultSymbol;

                            if (bIntra || Program.header == "Control Chart Alternate")
                            {
                                sd.Symbol.Shape = MonitoringPoint.bColorsApplyToAllReports ?
                                    mp.ssSymbol : mp.strGradient == "u" ? Program.ssDefaultSymbolTurned :
                                    Program.ssDefaultSymbol;
                            }
                            else
                                sd.Symbol.Shape = mp.ssSymbol;

                            sd.Symbol.Background.Color = Color.White;
                            sd.DisplayInLegend = false;
                            i++;
                        }
                    }

                    // A shown value starting with "<" becomes the largest compared number plus the
                    // ini non-detect flag, unless that flag is "n/a". A trace-flagged value
                    // becomes the number plus "J".
                    if (plotSingleWellValue.StartsWith("<") && Program.getFromINI("PREDICTION_LIMIT", "SUMTAB_ND_FLAG", "ND").ToLower() != "n/a")
                        plotSingleWellValue = Util.autoFormat(maxWellDatum) + Program.getFromINI("PREDICTION_LIMIT", "SUMTAB_ND_FLAG", "ND");

                    if (Util.containsTraceFlag(plotSingleWellValue))
                        plotSingleWellValue = Util.autoFormat(maxWellDatum) + "J";

                    // Per-well rows are written only when more than one location is selected and
                    // this one is compliance. Otherwise a single row is added after the loops.
                    if (ds.selectedMPIndices().Count > 1 && mp.strGradient == "d")
                    {
                        bAddedComplianceRow = true;
                        if (Program.currentSummaryTable.ReportType == SummaryTable.reportType.ControlChart)
                        {
                            Program.currentSummaryTable.AddOneRow(strIntraWellName, "'" + (bExceed ? "Yes" : "No") + "','PL=" + plotValueForReport +
                                (bTwoTail ? "&" + lowerValueForReport : "") + "','n/a','" + count.ToString() + "','n/a','n/a','" + Util.autoFormat(n) +
                                "','None','No','No','NP " + (bIntra ? "Intra" : "Inter") + " PL " + shortExplanation + sDeseas + "',' ',true");
                        }
                        else
                        {
                            // ".." marks a well that had fewer values than the per-well count,
                            // unless the shown value is "multiple" or already mentions future
                            // values.
                            if (wellCompareCount < pointsPerWell && plotSingleWellValue != "multiple" && !plotSingleWellValue.Contains("future"))
                            {
                                plotSingleWellValue = Util.autoFormat(plotSingleWellValue) + "..";
                                plotSingleWellDate += "..";
                            }
                            else
                                plotSingleWellValue = Util.autoFormat(plotSingleWellValue);

                            // Row fields: upper limit, lower limit or n/a, date, value, exceed
                            // flag, background count, background locations for interwell, percent
                            // NDs, well alpha, and method text.
                            Program.currentSummaryTable.AddOneRow(mp.strName, "'" + plotValueForReport + "','" + (bTwoTail ? lowerValueForReport : "n/a") + "','" +
                                plotSingleWellDate + "','" + plotSingleWellValue + "','" + (bExceed ? "Yes" : "No") + "','" + count.ToString() + "','" +
                                (bIntra ? "n/a" : back.selectedMPNamesCommaDelimited(45)) + "','n/a','n/a','" + Util.autoFormat(n) + "','n/a','n/a','" +
                                Util.autoFormat(PredictionLimit.wellAlpha) + "','NP " + (bIntra ? "Intra" : "Inter") + " " + shortExplanation + sDeseas + "',' ',true");
                        }
                    }
                }
            }

            // Deselected data are drawn as extra semi-transparent series when the option is on.
            // ampMPs is copied before adjustDataForIntra runs on the inactive store and reassigned
            // after, so the location array that call may replace is put back.
            if (Program.optionsInUse.pl_cbxShowDeselectedData.Checked && Program.dsInactiveData != null && Program.dsInactiveData.Count > 0)
            {
                MonitoringPoint[] savedMPs = (MonitoringPoint[])MonitoringPoint.ampMPs.Clone();
                Program.adjustDataForIntra(ref Program.dsInactiveData);
                MonitoringPoint.ampMPs = savedMPs;

                foreach (int mpIndex in Program.dsInactiveData.selectedMPIndices(true))
                {
                    plotSingleWellDate = "n/a";
                    plotSingleWellValue = "n/a";

                    MonitoringPoint mp = MonitoringPoint.ampMPs[mpIndex];
                    if (mp.strGradient == "u" && !plotBackground) continue;

                    if (bIntra)
                    {
                        skias[i] = new GraphicsServer.GSNet.SeriesData.Series(mp.strNameNoGradient);
                        if (mp.strGradient == "d")
                            skias[i].SeriesName += " compliance";
                        else
                            skias[i].SeriesName += " background";
                    }
                    else
                        skias[i] = new GraphicsServer.GSNet.SeriesData.Series(mp.strName);

                    DataStore mpData = Program.dsInactiveData.getThisMP(mpIndex);

                    // When transformed values are plotted and the background has a transformation,
                    // the same one is applied to these points. A false result from transform ends
                    // the report.
                    if (Program.optionsInUse.pl_cbxPlotTransformedValues.Checked && !back.transformation.nonTransform &&
                        !mpData.transform(back.transformation, true))
                        return false; // handle user cancel

                    // Here an "order" plan averages the last 2 or 3 values into the newest point.
                    // Example: order 3 with 3, 6 and 9 leaves one point of 6 on the latest date.
                    if (mp.strGradient == "d" && interwellModeTxt.ToLower().Contains("order "))
                    {
                        int order = interwellModeTxt.ToLower().Contains("order 3") ? 3 : 2;

                        if (mpData.Count < order)
                        {
                            if (locs == 1)
                            {
                                Log.log("REPORT NOT PRODUCED: Insufficient data for means order " + order.ToString() + " plan.", Log.LogPriority.d_alsoBatchLog);
                                return false;
                            }
                            Log.log("Insufficient data for means order " + order.ToString() + " plan in " + mp.strName, Log.LogPriority.f_alsoBatchLogOrDialog);
                            continue;
                        }

                        double[] recentValues = mpData.getRange(mpData.Count - order, order).toDoubleArray(false);
                        mpData[mpData.Count - 1].fTransformedVal = Stats.average(recentValues);
                        Log.log("mean of most recent " + order.ToString() + " values = " + mpData[mpData.Count - 1].fTransformedVal.ToString());
                        mpData.RemoveRange(mpData.Count - order, order - 1);
                    }

                    ArrayDataProvider values = new ArrayDataProvider(mpData.toDoubleArray(false));
                    skias[i].BindComponent(SeriesComponent.DependentY, values, string.Empty);
                    values = new ArrayDataProvider(mpData.toDateTimeArray());
                    skias[i].BindComponent(SeriesComponent.IndependentX, values, string.Empty);
                    gsnwcTimeSeries.Chart.AddSeries(skias[i]);
                    SeriesDrawing sd = gsnwcTimeSeries.Chart.GetSeriesDrawing(i);
                    sd.MarkerOutlineEnabled = true;
                    sd.DisplayInLegend = false;

                    // Transparency is the combo index times 25; index 2 gives 50.
                    sd.Symbol.Outline.Transparency = sd.Symbol.Background.Transparency = Program.optionsInUse.pl_cmbxDeselectedData.SelectedIndex * 25;

                    if (Program.optionsInUse.cbxBlackAndWhiteOutput.Checked)
                        sd.MarkerLine.Color = Color.Black;

                    sd.SymbolsOn = mp.bShowSymbol;

                    // The same fifth-of-span label spacing is used as for the active series.
                    if (Program.optionsInUse.cbxUseExactDatesinXaxisLabels.Checked && mostPointsMPName == mp.strName)
                    {
                        DateTime last = new DateTime(1);
                        sd.SetUserMarkerLabel(0, "");
                        for (int j3 = 1; j3 < mpData.Count; j3++)
                        {
                            if (((DateTime)values.DataArray.GetValue(j3)).Ticks > last.Ticks + (lastDate.Ticks - firstDate.Ticks) / 5)
                            {
                                sd.SetUserMarkerLabel(j3, ((DateTime)values.DataArray.GetValue(j3)).ToShortDateString());
                                last = (DateTime)values.DataArray.GetValue(j3);
                            }
                            else
                                sd.SetUserMarkerLabel(j3, "");
                            sd.MarkerLabelsOn = true;
                        }
                    }
                    else
                    {
                        for (int j3 = 0; j3 < mpData.Count; j3++)
                        {
                            sd.SetUserMarkerToolTip(j3, mpData[0].MP.strName + " " +
                                    ((DateTime)values.DataArray.GetValue(j3)).ToShortDateString() + " (excluded)");
                            sd.SetUserMarkerLabel(j3, "");
                        }
                        gsnwcTimeSeries.ToolTipEnabled = true;
                    }

                    sd.LinesOn = false;

                    if (bIntra)
                    {
                        sd.Symbol.Shape = MonitoringPoint.bColorsApplyToAllReports ?
                            mp.ssSymbol : mp.strGradient == "u" ? Program.ssDefaultSymbolTurned :
                            Program.ssDefaultSymbol;
                        sd.Symbol.Background.Color = MonitoringPoint.bColorsApplyToAllReports ?
                            mp.color : Program.clrDefaultIntraColor;
                    }
                    else
                    {
                        sd.Symbol.Shape = mp.ssSymbol;
                        if (mp.bHollowSymbol)
                            sd.Symbol.Background.Color = Color.White;
                        else
                            sd.Symbol.Background.Color = mp.color;
                        sd.Symbol.Outline.Color = mp.color;
                    }

                    // Deselected series use location colors for interwell charts, or when colors
                    // apply to all reports; otherwise the default intra color.
                    sd.MarkerLine.Color = MonitoringPoint.bColorsApplyToAllReports || !bIntra
                        ? mp.color : Program.clrDefaultIntraColor;
                    sd.MarkerLine.Thickness = MonitoringPoint.bColorsApplyToAllReports || !bIntra
                        ? mp.iLineThickness : Program.optionsInUse.cbxThickPlotLines.Checked ? 2 : 1;

                    i++;

                    // The same hollow overlay rule as for active data, with the deselected
                    // transparency on the outline.
                    if (!mp.bHollowSymbol && MonitoringPoint.bHollowCensoredValues && MonitoringPoint.bUseSolidSymbols && !Program.optionsInUse.cbx3D.Checked)
                    {
                        DataStore hollowData = new DataStore();
                        foreach (DataPoint dp in mpData)
                        {
                            bool bCensored = false;
                            if (MonitoringPoint.strCensoredFlags != "")
                            {
                                string s = dp.userFlags;
                                for (int i2 = 0; i2 < s.Length; i2++)
                                {
                                    Char c = s[i2];
                                    if (MonitoringPoint.strCensoredFlags.ToLower().Contains(c.ToString().ToLower()))
                                    {
                                        bCensored = true;
                                        break;
                                    }
                                }
                            }
                            if (dp is NonDetect || bCensored) hollowData.Add(dp);
                        }
                        if (hollowData.Count > 0)
                        {
                            bHollow = true;
                            skias[i] = new GraphicsServer.GSNet.SeriesData.Series(mp.strNameNoGradient + " hollow");
                            values = new ArrayDataProvider(hollowData.toDoubleArray(false));
                            skias[i].BindComponent(SeriesComponent.DependentY, values, string.Empty);
                            values = new ArrayDataProvider(hollowData.toDateTimeArray());
                            skias[i].BindComponent(SeriesComponent.IndependentX, values, string.Empty);

                            gsnwcTimeSeries.Chart.AddSeries(skias[i]);
                            sd = gsnwcTimeSeries.Chart.GetSeriesDrawing(i);
                            sd.MarkerOutlineEnabled = true;

                            sd.Symbol.Outline.Transparency = Program.optionsInUse.pl_cmbxDeselectedData.SelectedIndex * 25;
                            sd.Symbol.Outline.Color = MonitoringPoint.bColorsApplyToAllReports || !bIntra
                                ? mp.color : Program.clrDefaultIntraColor;
                            sd.MarkerLine.Color = MonitoringPoint.bColorsApplyToAllReports || !bIntra
                                ? mp.color : Program.clrDefaultIntraColor;
                            if (Program.optionsInUse.cbxBlackAndWhiteOutput.Checked)
                            {
                                sd.MarkerLine.Color = Color.Black;
                                sd.Symbol.Outline.Color = Color.Black;
                            }
                            // Each censored marker gets an "(excluded)" tooltip, named from the
                            // first hollow point.
                            for (int j = 0; j < hollowData.Count; j++)
                            {
                                sd.SetUserMarkerToolTip(j, hollowData[0].MP.strName + " " +
                                        ((DateTime)values.DataArray.GetValue(j)).ToShortDateString() + " (excluded)");
                                sd.SetUserMarkerLabel(j, "");
                            }

                            sd.SymbolsOn = mp.bShowSymbol;
                            sd.LinesOn = false;

                            if (bIntra)
                            {
                                sd.Symbol.Shape = MonitoringPoint.bColorsApplyToAllReports ?
                                    mp.ssSymbol : mp.strGradient == "u" ? Program.ssDefaultSymbolTurned :
                                    Program.ssDefaultSymbol;
                            }
                            else
                                sd.Symbol.Shape = mp.ssSymbol;

                            sd.Symbol.Background.Color = Color.White;
                            sd.DisplayInLegend = false;
                            i++;
                        }
                    }
                }
            }

            // With no per-well row, one row sums up the chart. For intrawell it uses the well name
            // without the background indicator, and the value column shows k, such as "2 future".
            if (!bAddedComplianceRow)
            {
                if (Program.currentSummaryTable.ReportType == SummaryTable.reportType.ControlChart)
                {
                    Program.currentSummaryTable.AddOneRow(strIntraWellName, "'No','PL=" + plotValueForReport + (bTwoTail ? "&" + lowerValueForReport : "") +
                        "','n/a','" + count.ToString() + "','n/a','n/a','" + Util.autoFormat(n) + "','None','No','No','NP " + (bIntra ? "Intra" : "Inter") +
                        " PL " + shortExplanation + sDeseas + "',' ',true");
                }
                else
                {
                    Program.currentSummaryTable.AddOneRow(bIntra ? strIntraWellName.Replace(Program.strBgIndicator, "") : "n/a", "'" + plotValueForReport + "','" +
                        (bTwoTail ? lowerValueForReport : "n/a") + "','n/a','" + k.ToString() + " future','n/a','" + count.ToString() + "','" +
                        (bIntra ? "n/a" : back.selectedMPNamesCommaDelimited(45)) + "','n/a','n/a','" + Util.autoFormat(n) + "','n/a','n/a','" +
                        Util.autoFormat(PredictionLimit.wellAlpha) + "','NP " + (bIntra ? "Intra" : "Inter") + " " + shortExplanation + sDeseas + "',' ',true");
                }
            }

            // A hollow overlay anywhere adds the censored-values note from the ini text and
            // position, sized by the font scale; scale 1.5 gives 300 by 34.
            if (bHollow)
            {
                Annotation goose = new Annotation("hollow symbols");
                goose.Text = ini.GRAPH__CENSORED_TEXT;
                goose.Location = new Point(ini.GRAPH__CENSORED_TEXT_LOCATION_X, ini.GRAPH__CENSORED_TEXT_LOCATION_Y);
                goose.Background.Transparency = 100;
                goose.Size = new Size((int)(200 * Program.optionsInUse.fFontScale), (int)(23 * Program.optionsInUse.fFontScale));
                goose.TextFormat.Font = new Font(ini.fontFamGraph, 6 * Program.optionsInUse.fFontScale);
                gsnwcTimeSeries.Chart.AnnotationList.Add(goose);
            }

            // The 3D X axis shows only the first and last dates. Sorting ds by date here also
            // makes ds[ds.Count - 1] below the newest point.
            CustomLabelGenerator cclgTemp = new CustomLabelGenerator();

            ds.sort(DataPointComparer.SortOrder.Date);
            DateTime[] dt = ds.toDateTimeArray();
            string[] strs = new string[] { dt[0].ToShortDateString(), dt[dt.Length - 1].ToShortDateString() };

            cclgTemp.astrLabels = strs;

            gsnwcTimeSeries.Chart.Grid.Axis3DX.AxisLabelGenerator = cclgTemp;

            gsnwcTimeSeries.Chart.RecalcLayout();

            // When the X axis spans less than 99 axis units, a hidden two-point series, one day
            // wide, ending on the newest date, is added and the major tick count is set to 1.
            if (gsnwcTimeSeries.Chart.Grid.AxisX.GetActiveMaxValue() - gsnwcTimeSeries.Chart.Grid.AxisX.GetActiveMinValue() < 99)
            {
                GraphicsServer.GSNet.SeriesData.Series series = new GraphicsServer.GSNet.SeriesData.Series("");
                ArrayDataProvider values = new ArrayDataProvider(new double[] { gsnwcTimeSeries.Chart.Grid.AxisY.GetCalculatedMinValue(), gsnwcTimeSeries.Chart.Grid.AxisY.GetCalculatedMinValue() });
                series.BindComponent(SeriesComponent.DependentY, values, string.Empty);
                values = new ArrayDataProvider(new DateTime[] { ds[ds.Count - 1].date - new TimeSpan(24, 0, 0), ds[ds.Count - 1].date });
                series.BindComponent(SeriesComponent.IndependentX, values, string.Empty);
                gsnwcTimeSeries.Chart.AddSeries(series);
                gsnwcTimeSeries.Chart.Grid.AxisX.MajorTickCount = 1;
                SeriesDrawing sd = gsnwcTimeSeries.Chart.GetSeriesDrawing(gsnwcTimeSeries.Chart.SeriesDrawingList.Count - 1);
                sd.HideDataPoint(0);
                sd.HideDataPoint(1);
                sd.DisplayInLegend = false;
            }

            // The Y range is widened so the limit lines fit: up to uPL, and down to lPL in
            // two-tailed mode. Util.smooth then adjusts the ends before they are set on both the
            // 2D and 3D axes.
            yMin = gsnwcTimeSeries.Chart.Grid.AxisY.GetCalculatedMinValue();
            yMax = gsnwcTimeSeries.Chart.Grid.AxisY.GetCalculatedMaxValue();

            if (gsnwcTimeSeries.Chart.Grid.AxisY.GetCalculatedMaxValue() < uPL)
            {
                yMax = uPL;
                bAdjustYAxis = true;
            }

            if (bTwoTail && gsnwcTimeSeries.Chart.Grid.AxisY.GetCalculatedMinValue() > lPL)
            {
                yMin = lPL;
                bAdjustYAxis = true;
            }

            if (bAdjustYAxis)
            {
                Util.smooth(ref yMin, ref yMax);
                gsnwcTimeSeries.Chart.Grid.AxisY.MinAxisValueUser = yMin;
                gsnwcTimeSeries.Chart.Grid.Axis3DY.MinAxisValueUser = yMin;
                gsnwcTimeSeries.Chart.Grid.AxisY.MaxAxisValueUser = yMax;
                gsnwcTimeSeries.Chart.Grid.Axis3DY.MaxAxisValueUser = yMax;
                gsnwcTimeSeries.Chart.Grid.AxisY.AxisScale = AxisScaleType.Linear;
                gsnwcTimeSeries.Chart.Grid.Axis3DY.AxisScale = AxisScaleType.Linear;
                gsnwcTimeSeries.Chart.Grid.AxisY.DrawingOrigin = DrawingOrigin.Minimum;
                gsnwcTimeSeries.Chart.Grid.AxisY.TickMode = TickMode.Auto;
            }

            // A limit below 0.005 calls handleMaxTooLow on the global data set.
            if (uPL < 0.005)
                handleMaxTooLow(Program.gValues);

            // Outside batch mode the user may type a Y maximum. Non-numeric input is ignored, and
            // any exception from the prompt or the parse is swallowed.
            if ((Program.optionsInUse.cbxUserSetScale.Checked) && !Program.bBatchMode)
            {
                try
                {
                    string userInput = Util.ask("Enter Y Max:", gsnwcTimeSeries.Chart.Grid.AxisY.GetActiveMaxValue().ToString());
                    if (Stats.isNumber(userInput))
                    {
                        gsnwcTimeSeries.Chart.Grid.AxisY.AxisScale = AxisScaleType.Linear;
                        gsnwcTimeSeries.Chart.Grid.Axis3DY.AxisScale = AxisScaleType.Linear;
                        gsnwcTimeSeries.Chart.Grid.AxisY.MaxAxisValueUser = double.Parse(userInput);
                        gsnwcTimeSeries.Chart.Grid.Axis3DY.MaxAxisValueUser = gsnwcTimeSeries.Chart.Grid.AxisY.MaxAxisValueUser;
                    }
                }
                catch (Exception) { }
            }

            // The label format is derived from the widened yMax, not from a maximum typed by the
            // user.
            gsnwcTimeSeries.Chart.Grid.AxisY.LabelFormatMask = Util.getFormatString(yMax);
            gsnwcTimeSeries.Chart.Grid.Axis3DY.LabelFormatMask = Util.getFormatString(yMax);

            // Layout is recalculated before the limit lines are added, so they are placed on the
            // final axes.
            gsnwcTimeSeries.Chart.RecalcLayout();

            addLine(uPL, plotValueForReport, "Limit", StringAlignment.Center, StringAlignment.Center, 0.0, false, false);
            Log.log("Limit = " + uPL);

            if (bTwoTail)
            {
                addLine(lPL, lowerValueForReport, "Limit", StringAlignment.Center, StringAlignment.Center, 0.0, false, false);
                Log.log("Lower limit = " + lPL);
            }

            // Example annotation text: "…  Limit is second highest of 20 background values.  5%
            // NDs." The fully censored case uses plotDateForReport instead.
            Annotation annot = new Annotation("explanatory");

            annot.Text = explanation;

            if (plotDateForReport != "")
                annot.Text += "  " + plotDateForReport;
            else
            {
                if (bTwoTail)
                    annot.Text += "  Limits are ";
                else
                    annot.Text += "  Limit is ";

                // "second" is added only when the NP limit combo is enabled and its text mentions
                // Second.
                if (Program.optionsInUse.pl_cmbxNPLimit.Enabled && Program.optionsInUse.pl_cmbxNPLimit.Text.Contains("Second"))
                    annot.Text += "second ";

                if (bTwoTail)
                    annot.Text += "highest and lowest ";
                else
                    annot.Text += "highest ";

                annot.Text += "of " + count.ToString() + " background values";

                if (n > 0)
                    annot.Text += ".  " + Util.autoFormat(n) + "% NDs";
                annot.Text += ".";
            }

            // A negative reportAlpha means the sample size is beyond the alpha table, so the alpha
            // is shown as unknown.
            if (PredictionLimit.reportAlpha < 0)
            {
                annot.Text += "  N exceeds table, alpha is unknown.";
                if (interwellModeTxt != "")
                    annot.Text += "  " + interwellModeTxt + ".";
            }
            else
            {
                if (Program.strStandards == "UG")
                    annot.Text += bIntra ? "  Well-constituent pair annual alpha = " : "  Annual per-constituent alpha = ";
                else
                    annot.Text += "  Report alpha = ";
                annot.Text += Util.autoFormat(PredictionLimit.reportAlpha);

                // The individual alpha is shown only when it formats differently from the report
                // alpha.
                if (Util.autoFormat(PredictionLimit.reportAlpha) != Util.autoFormat(PredictionLimit.individualAlpha))
                    annot.Text += ".  Individual comparison alpha = " + Util.autoFormat(PredictionLimit.individualAlpha);

                if (interwellModeTxt != "")
                    annot.Text += " (" + interwellModeTxt + ")";

                if (!annot.Text.Trim().EndsWith(".")) annot.Text += ".";
            }

            // Example: k of 3 with 1 value compared gives 2 assumed future values.
            int futureValues = k - compareCount;

            // Wording depends on the standards string, the per-well cap and the count of future
            // values. The UG branches describe the median plan or the number of points compared.
            if (Program.strStandards != "UG")
            {
                if (pointsPerWell == int.MaxValue)
                {
                    annot.Text += "  Comparing " + compareCount.ToString() + " point" + (compareCount > 1 ? "s" : "") + " to limit.";
                }
                else if (futureValues == 0)
                {
                    annot.Text += "  Most recent " + (pointsPerWell > 1 ? pointsPerWell.ToString() + " " : "") + "point" + (pointsPerWell > 1 ? "s " : " ") + (locs > 1 ? "for each compliance well " : "") + "compared to limit.";
                }
                else if (k > 1)
                {
                    annot.Text += "  Based on user-set k of " + k.ToString() + " (assumes " + futureValues.ToString() + " future value" + (futureValues > 1 ? "s" : "") + ").";
                }
                else if (futureValues == 1)
                {
                    annot.Text += "  Assumes 1 future value.";
                }
            }
            else if (interwellModeTxt.ToLower().Contains("means") || interwellModeTxt.ToLower().Contains("medians"))
            {
                // A plan that mentions means or medians is described as the median of the last
                // three points.
                annot.Text += "  Median of most recent 3 points " + (locs > 1 ? "for each compliance " + Program.strMP.ToLower() + " " : "") + "compared to limit.";
            }
            else
            {
                // Under UG without such a plan, the number compared is stated when more than one
                // value was compared, and assumed future values are added when positive.
                if (compareCount > 1)
                    annot.Text += "  Comparing " + compareCount.ToString() + " points to limit.";
                else if (Program.header == "Control Chart Alternate" && ds.Count - back.Count > 1)
                    annot.Text += "  Most recent point compared to limit.";
                if (futureValues > 0)
                {
                    annot.Text += "  Assumes " + futureValues.ToString() + " future value" + (futureValues > 1 ? "s" : "") + ".";
                }
            }

            // Outlier text is added only when the removal option for the current report type is
            // on, followed by the deseasonalizing and seasonality sentences.
            if ((Program.optionsInUse.pl_cbxRemoveOutliers.Checked && Program.currentSummaryTable.ReportType == SummaryTable.reportType.PredictionLimit) ||
                (Program.optionsInUse.cc_cbxRemoveOutliers.Checked && Program.currentSummaryTable.ReportType == SummaryTable.reportType.ControlChart))
                annot.Text += Outliers.autoOutlierText();
            if (ds.bDeseasonalized)
                annot.Text += "  Data were deseasonalized.";

            if (sSeasonality != "")
                annot.Text += "  " + sSeasonality;

            // Fixed placement below the grid, anchored to the bottom, with text size following the
            // font scale.
            annot.TextFormat.Font = new Font(ini.fontFamGraph, 9 * Program.optionsInUse.fFontScale);
            annot.Location = new Point(33, 370);
            annot.Size = new Size(677, 110);
            annot.AutoSizeText = false;
            annot.Anchor = GSAnchorStyles.Bottom;

            gsnwcTimeSeries.Chart.AnnotationList.Add(annot);
            Log.log(annot.Text);

            // The within/exceeds note appears only when at least one value was compared. Interwell
            // exceedances list the wells and stop with "..." once the text passes 99 characters.
            if (compareCount > 0)
            {
                Annotation exceedsLimit = new Annotation("exceeds");
                exceedsLimit.Text = (bExceeds ? "Exceeds" : "Within") + " Limit" + (bTwoTail ? "s" : "");
                if (bExceeds && !bIntra)
                {
                    exceedsLimit.Text += ": ";

                    foreach (string s in wellsExceeding)
                    {
                        if (exceedsLimit.Text.Length > 99)
                        {
                            exceedsLimit.Text += "...";
                            break;
                        }
                        else
                            exceedsLimit.Text += " " + s + ",";
                    }
                    // Drops the last character, which is the comma after the final name when the
                    // list fits. Example: "Exceeds Limit:  MW-1, MW-2," becomes "Exceeds Limit:
                    // MW-1, MW-2".
                    exceedsLimit.Text = exceedsLimit.Text.Remove(exceedsLimit.Text.Length - 1);
                }
                Log.log(exceedsLimit.Text);

                exceedsLimit.TextFormat.Font = new Font(ini.fontFamGraph, 9 * Program.optionsInUse.fFontScale);
                exceedsLimit.Location = new Point(0, gsnwcTimeSeries.Chart.Grid.Location.Y - 10);
                exceedsLimit.Size = new Size(260, 26);
                // The box grows with the text: over 40 characters gives 39 high, over 80 gives 53.
                if (exceedsLimit.Text.Length > 40) exceedsLimit.Size = new Size(260, 39);
                if (exceedsLimit.Text.Length > 80) exceedsLimit.Size = new Size(260, 53);
                exceedsLimit.Background.Transparency = 100;
                exceedsLimit.AutoSizeText = false;
                gsnwcTimeSeries.Chart.AnnotationList.Add(exceedsLimit);
            }

            // Called last, with a no-transformation argument.
            addLimitFromDB(new Stats.Transformation(Stats.Transformation.WhatTransformation.None));
            return true;
        }
    }
}
