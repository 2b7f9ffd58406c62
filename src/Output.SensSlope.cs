/*
 * Draws a Sen's slope trend report for one monitoring point on the form's chart and adds a row to
 * the summary table. sensSlope narrows Program.gValues to the active points, plots them, and plots
 * a trend line through the median value at the middle date. When the options allow, it draws a
 * bootstrapped percentile band around that line and marks censored points with hollow symbols. The
 * Mann-Kendall test may run twice: once to decide whether the band is drawn, and again for the
 * stats annotation and summary row. Program.gValues is replaced while the method runs and restored
 * before it returns true. The order in which series are added fixes the indexes passed to
 * GetSeriesDrawing.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using GraphicsServer.GSNet;
using GraphicsServer.GSNet.Charting;
using GraphicsServer.GSNet.SeriesData;


namespace Belrilin
{
    public partial class Output : Form
    {
        /// <summary>
        /// Plots a per-well time series with its Sen's slope trend line,
        /// optionally a bootstrapped confidence band around the trend, and
        /// runs the Mann-Kendall test to report whether the trend is significant.
        /// </summary>
        /// <param name="strExplanation">text to be added to the graph</param>
        /// <param name="strShortExplanation">short text added to the summary table row</param>
        /// <returns>boolean telling if this ran OK.</returns>
        public bool sensSlope(string strExplanation, string strShortExplanation)
        {
            bIntra = true; //for handleMaxTooLow to work on the first pass, else autoscale doesn't work
            // The default two-sided alpha is .02. When the modified-alpha option is set, the text
            // box value is used, and safeFloatParse falls back to .02 if the text does not parse.
            // The Mann-Kendall table lookups below may later replace this with a nearby tabulated
            // alpha.
            float fAlpha = .02f;
            if (Program.optionsInUse.tr_cbxUseModifiedAlpha.Checked)
            {
                fAlpha = Util.safeFloatParse(Program.optionsInUse.tr_mtbxAlpha.Text, "alpha", .02f);
            }
            // These stay null unless the per-observation band values are built. Later code tests
            // them for null to choose the axis maximum, batch printing and the chart title.
            DataStore dsConfBandHigh = null;
            DataStore dsConfBandLow = null;

            // ---- select relevant time points
            if (Program.gValues.selectedMPIndices().Count > 1)
            {
                // When more than one monitoring point is selected, the data is narrowed to the
                // user-specified one. That call may give null, which the next check turns into a
                // failed run with an empty header.
                Program.gValues = Program.gValues.getUserSpecifiedMP();
            }
            if (Program.gValues == null)
            {
                Program.header = "";
                return false;
            }

            // The backup is taken after trend-test processing but before filtering to active data.
            // Restoring it, both on the n < 2 exit and at the end, leaves the processed but
            // unfiltered set in Program.gValues.
            Program.processGValuesForTrendTest();
            DataStore dsGValuesBackupBeforeFilter = Program.gValues.clone();
            // From here on, Program.gValues holds only the active points, so iCount and every
            // statistic below count only those.
            Program.gValues = Program.gValues.getActiveData();
            if (Program.gValues == null)
            {
                Program.header = "";
                return false;
            }


            Program.header = "Sen's Slope Estimator";
            // Combined data pages are used only when deselected values are not shown on separate
            // data pages.
            bUseCombinedDataPage = !(Program.optionsInUse.cbxShowDeselectedValuesDataPages.Checked);
            if (Program.bUsingAltValues)
            {
                strTitleSecondLine = "Alternate Values ";
            }
            else
            {
                strTitleSecondLine = "";
            }
            // iCount is the number of active points and is reused for every n-based rule below: at
            // least 2 to run, more than 3 for Mann-Kendall, under 41 for the exact table, and at
            // least 8 for the band.
            int iCount = Program.gValues.Count;
            // end header stuff  -----
            Log.log("Running Sen's Slope / Mann-Kendall, " + Program.currentConstituent + ", " + Program.gValues[0].MP.strName, Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);
            // Sen's slope needs at least two points. The filtered data is swapped back for the
            // backup so the caller does not keep the filtered set.
            if (iCount < 2)
            {
                Log.log("REPORT NOT PRODUCED: insufficient data (minimum is 2)", Log.LogPriority.d_alsoBatchLog);
                Program.gValues = dsGValuesBackupBeforeFilter;
                Program.header = "";
                return false;
            }
            strTitleSecondLine += Program.gValues[0].MP.strName;
            // Here's where the action starts.
            //  ------------------- CHARTING STUFF STARTS HERE
            gsnwcTimeSeries.Chart.RemoveAllSeries();

            // This header mentions the confidence band only when the band option is on and n >= 8.
            // It is later overwritten by the plain header near the end of the method.
            if (Program.optionsInUse.tr_cbxCIAroundTrendLine.Checked && iCount >= 8)
            {
                Program.header = "Sen's Slope and " +
                    Util.autoFormat(Util.safeDoubleParse(Program.optionsInUse.tr_mtbxPercentCI.Text, "percent confidence interval around slope", 95)) + "% Confidence Band";
            }

            addStandardText(gsnwcTimeSeries);// add this after graph drawing so that drawing shows
            handleMaxTooLow(Program.gValues);
            // A trailing space is appended when an explanation is supplied. The same step is
            // repeated after the header is reset near the end.
            if (strExplanation != null && strExplanation != "")
            {
                Program.header += " ";
            }

            if (Program.optionsInUse.cbx3D.Checked)
            {
                gsnwcTimeSeries.Chart.ChartType = GraphicsServer.GSNet.Charting.ChartType.Bar3D;
                // The rotation uses integer division before the cast. For example, 5 selected
                // points give (1 + 5) / 2 = 3 degrees, and the result is capped at 20.
                gsnwcTimeSeries.Chart.Grid.Cage.Rotation.XAxisRotation = (float)Math.Min((float)20, (1 + Program.gValues.selectedMPIndices().Count) / 2);
            }

            // The observations become series 0. Both the drawing lookup at index 0 and the
            // hollow-symbol shape copy depend on this being the first series added.
            Series seObservation1 = new Series();
            ArrayDataProvider adpNewProvider = new ArrayDataProvider(Program.gValues.toDoubleArray(false));

            seObservation1.BindComponent(SeriesComponent.YValue, adpNewProvider, String.Empty);

            adpNewProvider = new ArrayDataProvider(Program.gValues.toDateTimeArray());
            seObservation1.BindComponent(SeriesComponent.XValue, adpNewProvider, String.Empty);

            gsnwcTimeSeries.Chart.AddSeries(seObservation1);

            SeriesDrawing drawingObservation = gsnwcTimeSeries.Chart.GetSeriesDrawing(0);
            drawingObservation.MarkerType = MarkerType.Circle;
            drawingObservation.MarkerOutlineEnabled = true;
            if (Program.optionsInUse.cbxBlackAndWhiteOutput.Checked)
            {
                drawingObservation.Symbol.Background.Color = Color.Black;
            }
            else
            {
                drawingObservation.Symbol.Background.Color = Program.clrDefaultIntraColor;
            }
            // Observation symbols are drawn at half the default size, and no connecting lines are
            // drawn between them.
            drawingObservation.Symbol.Size = drawingObservation.Symbol.Size / 2;
            drawingObservation.LinesOn = false;


            // ----------------------------------------- DONE ADDING NORMAL TEXT.  NOW BEGIN MANN-KENDALL STUFF
            double dMKStatistic = 0.0;
            double dCriticalValue = 0.0;
            // The slope is treated as units per year: the trend-line and band predictions below
            // multiply it by a day count divided by 365.
            double dSlope = Stats.sensSlope(Program.gValues);
            Log.log("slope = " + dSlope.ToString() + " units per year");

            // time series stuff
            /*
             * This will draw a line from the leftmost X to the rightmost X, not
             * using the intermediate times (by design) when times are not
             * equally spaced.  Also, the median line must be at the median
             * time so the median y value cannot be the y-intercept -- it
             * must be the y value at the median X.
             */
            double dMedian = Stats.median(Program.gValues.toDoubleArray(false));
            DateTime dtMiddleDate;
            // Index of the middle point, counted from 1. With n = 5 it is 3.0, so the third date
            // is used. With n = 4 it is 2.5, so the middle date falls between the second and third
            // dates.
            float dMedianDateIndex = (iCount + 1) / 2.0f;
            if (dMedianDateIndex % 1 == 0) { dtMiddleDate = Program.gValues[(int)dMedianDateIndex - 1].date; }
            else
            {
                // For even n, the middle date is the earlier of the two central dates plus half
                // the whole days between them, rounded down by integer division. For example,
                // central dates 7 days apart give a point 3 days after the earlier one.
                DateTime dt1 = Program.gValues[(int)Math.Truncate(dMedianDateIndex) - 1].date;
                dtMiddleDate = dt1 + new TimeSpan((Program.gValues[(int)Math.Truncate(dMedianDateIndex)].date - Program.gValues[(int)Math.Truncate(dMedianDateIndex) - 1].date).Days / 2, 0, 0, 0);
            }

            // this gives us dFirstDateY and dLastDateY.
            double dFirstDateY = dMedian - dSlope * ((dtMiddleDate - Program.gValues[0].date).Days) / 365.0;
            double dLastDateY = dSlope * ((Program.gValues[iCount - 1].date - dtMiddleDate).Days) / 365.0 + dMedian;

            // TREND LINE
            Series seTrend = new Series();
            // The trend becomes series 1 and uses only two points, the first and last dates in
            // gValues, so it is drawn as one straight segment.
            adpNewProvider = new ArrayDataProvider(new DateTime[] { Program.gValues[0].date, Program.gValues[iCount - 1].date });
            seTrend.BindComponent(SeriesComponent.XValue, adpNewProvider, String.Empty);
            adpNewProvider = new ArrayDataProvider(new double[] { dFirstDateY, dLastDateY });
            seTrend.BindComponent(SeriesComponent.YValue, adpNewProvider, String.Empty);
            gsnwcTimeSeries.Chart.AddSeries(seTrend);

            SeriesDrawing drawingTrend = gsnwcTimeSeries.Chart.GetSeriesDrawing(1);
            drawingTrend.SymbolsOn = false;
            drawingTrend.LinesOn = true;
            if (Program.optionsInUse.cbxBlackAndWhiteOutput.Checked)
            {
                drawingTrend.MarkerLine.Color = Color.Black;
            }
            else
            {
                drawingTrend.MarkerLine.Color = Program.clrDefaultIntraColor;
            }

            // When the data and both trend ends are all below .01, the Y maximum is set to the
            // largest active value, and the axis scale is assigned the Logarithmic setting.
            if (dFirstDateY < .01 && dLastDateY < .01 && Stats.max(Program.gValues.toDoubleArray(false)) < .01)
            {
                ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).MaxAxisValueUser = Stats.max(Program.gValues.getActiveData().toDoubleArray(false));
                ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).AxisScale = AxisScaleType.Logarithmic;
            }

            // adjust Y max if needed to accommodate the trend line

            if (dFirstDateY > Stats.max(Program.gValues.toDoubleArray(false)) || dLastDateY > Stats.max(Program.gValues.toDoubleArray(false)))
            {
                ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).MaxAxisValueUser = Util.sigDigits(Math.Max(dFirstDateY, dLastDateY), 2);
                ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).AxisScale = AxisScaleType.Logarithmic;
            }

            // * * * * * * BEGIN MANN-KENDALL * * * * * * * * *

            if (Program.optionsInUse.tr_cbxCIAroundTrendLine.Checked && Program.optionsInUse.tr_cbxOnlyWhenTrendIsSignificant.Checked)
            {
                // This first Mann-Kendall pass runs only when the band is limited to significant
                // trends. Its sole effect is to set the bExceeds field that gates the band below.
                // Its text goes to the log only.
                dMKStatistic = Double.NaN;
                dCriticalValue = Double.NaN;
                bExceeds = false;
                string strCondition = "";
                // Mann-Kendall needs at least 4 points. With fewer, the statistic and critical
                // value stay NaN and alpha becomes NaN.
                if (iCount > 3)
                {
                    // ok to compare MK to a value
                    // now do m-k statistic
                    // smallest alpha allowed here is .01, for one tailed 
                    // and .02 for two tailed.  if people want smaller alpha values,
                    // change the tables in Stats.
                    if (iCount < 41)
                    {
                        // For n < 41, the exact statistic is compared with a table value.
                        // mannKendallProbabilities may hand back a different alpha through the out
                        // argument, and that adjusted alpha carries into the second pass and the
                        // summary row.
                        dMKStatistic = Stats.mannKendallLessThan41(Program.gValues);
                        // We do have to check here so that
                        // we're not looking up alpha values in a table that
                        // doesn't exist (but we also don't want to raise an
                        // error message since it's all taken care of
                        // gracefully.  Because EPA wants to either step up
                        // or step down, this table actually contains
                        // the next smallest one.
                        dCriticalValue = Stats.mannKendallProbabilities(iCount, fAlpha, out fAlpha);
                    }
                    else
                    {
                        // Now we have to do the critical value lookups which are different
                        // because they're normal.  We're going to hardcode
                        // and take advantage of symmetric distribution. 
                        if (fAlpha == .01) { dCriticalValue = 2.575; }
                        else if (fAlpha == .05) { dCriticalValue = 1.96; }
                        else
                        {
                            // For n >= 41, a normal approximation is used. For alphas other than
                            // the two listed, Stats.getZ is called with 1 - alpha/2, so alpha .02
                            // passes .99.
                            dCriticalValue = Stats.getZ(1 - (double)fAlpha / 2);
                        }
                        dMKStatistic = Stats.mannKendall(Program.gValues);
                    }
                    // The confidence level is (1 - alpha) * 100, so alpha .02 shows as 98%, and
                    // the text reports alpha/2 = .01 per tail.
                    string strConfidence = Util.autoFormat((1 - fAlpha) * 100); // for display

                    // The test is two-sided: above +critical means an increasing trend, below
                    // -critical means a decreasing one, and anything between is not significant.
                    // Only the first two outcomes set bExceeds.
                    if (dMKStatistic > dCriticalValue)
                    {
                        strCondition =
                            "Increasing trend" + Environment.NewLine +
                            "significant at " + strConfidence + "%" + Environment.NewLine
                            + "confidence level" + Environment.NewLine +
                            "(α = " + Util.autoFormat((float)fAlpha / 2) + " per" + Environment.NewLine +
                            "tail).";
                        bExceeds = true;
                    }
                    else if (dMKStatistic < -1 * dCriticalValue)
                    {
                        strCondition =
                            "Decreasing trend" + Environment.NewLine +
                            "significant at " + strConfidence + "%" + Environment.NewLine
                            + "confidence level" + Environment.NewLine +
                            "(α = " + Util.autoFormat((float)fAlpha / 2) + " per" + Environment.NewLine +
                            "tail).";
                        bExceeds = true;
                    }
                    else
                    {
                        strCondition =
                            "Trend not sig-" + Environment.NewLine +
                            "nificant at " + strConfidence + "%" + Environment.NewLine +
                            "confidence level" + Environment.NewLine +
                            "(α = " + Util.autoFormat((float)fAlpha / 2) + " per" + Environment.NewLine +
                            "tail).";
                    }
                    // The critical value's sign is matched to a negative statistic, so for a
                    // downward trend the displayed value is the lower threshold.
                    if (dMKStatistic < 0)
                    {
                        dCriticalValue *= -1;
                    }
                }
                else
                {
                    // Insufficient data to do the trend, so no enclosing lines.
                    strCondition =
                        "Minimum n for" + Environment.NewLine +
                        "Mann-Kendall" + Environment.NewLine +
                        "is 4." + Environment.NewLine + Environment.NewLine
                        + Environment.NewLine + Environment.NewLine;
                    bExceeds = false;
                    fAlpha = float.NaN;
                }
                // With n = 4 and a non-zero statistic, significance is forced off and an
                // explanatory note is appended, whatever the comparison above found.
                if (iCount == 4 && dMKStatistic != 0)
                {
                    strCondition += Environment.NewLine + "With n = 4, no data" + Environment.NewLine
                        + "set will result in" + Environment.NewLine + "a significant Mann-"
                        + Environment.NewLine + "Kendall statistic.";
                    bExceeds = false;
                }
                Log.log("To determine whether to plot confidence band, Mann K was run: " + strCondition);
            }
            // variables
            Random rand;
            int iResampleCount;
            int iPointsToPlot;
            double[] adPredictions, adMedians, adNetConcentrationChanges;
            double dBootstrapAlpha;

            // The band is built when its option is on and either the first Mann-Kendall pass found
            // a significant trend or the band is not restricted to significant trends.
            if (Program.optionsInUse.tr_cbxCIAroundTrendLine.Checked)
            {
                if (bExceeds || !Program.optionsInUse.tr_cbxOnlyWhenTrendIsSignificant.Checked)
                {
                    // The band needs n >= 8. Smaller sets only log the reason, and no band series
                    // are added.
                    if (iCount < 8)
                    {
                        Log.log("Confidence Interval around Sen's Slope requires n >= " +
                            8.ToString() + " (your n is " + iCount.ToString() + ")", Log.LogPriority.d_alsoBatchLog);
                    }
                    else
                    {
                        // Converts the percent confidence to a two-sided alpha. For example, 95
                        // gives .05, and the log reports .025 per tail.
                        dBootstrapAlpha = (100 - Util.safeDoubleParse(Program.optionsInUse.tr_mtbxPercentCI.Text, "percent confidence interval around slope", 95)) / 100.000;

                        Log.log("Adding confidence interval at per-tail alpha = " + dBootstrapAlpha / 2);
                        // first, get parameters
                        adPredictions = new double[500];
                        adMedians = new double[500];
                        adNetConcentrationChanges = new double[500];
                        // now actually run this
                        rand = new Random(1);
                        // 500 bootstrap resamples are drawn with replacement, each the same size
                        // as the data. Each one's Sen's slope and median value are kept at the
                        // same index so they can be paired later.
                        for (iResampleCount = 0; iResampleCount < 500; iResampleCount++)
                        {
                            DataStore dsRandomResample = new DataStore();
                            for (int j = 0; j < Program.gValues.Count; j++)
                            {
                                dsRandomResample.Add(Program.gValues[rand.Next(Program.gValues.Count)]);
                            }
                            adPredictions[iResampleCount] = Stats.sensSlope(dsRandomResample);
                            adMedians[iResampleCount] = Stats.median(dsRandomResample.toDoubleArray(false));
                        }
                        // The band is evaluated at 101 dates. Each date is the first date plus
                        // (span / 100) * (k + .5) whole days. For example, a 1000-day span puts k
                        // = 0 at day 5 and k = 100 at day 1005, half a bin past the last date.
                        iPointsToPlot = 100;
                        adtConfBandXs = new DateTime[iPointsToPlot + 1];
                        // set up dates to predict at
                        for (iResampleCount = 0; iResampleCount <= iPointsToPlot; iResampleCount++)
                        {
                            adtConfBandXs[iResampleCount]
                                =
                                Program.gValues[0].date
                                + new TimeSpan((int)(((Program.gValues[iCount - 1].date - Program.gValues[0].date).Days / (double)iPointsToPlot * (iResampleCount + .5))),
                                0, 0, 0); // about the middle of each time bin.
                        }
                        // now predict
                        afConfBandLowYs = new double[iPointsToPlot + 1];
                        afConfBandHighYs = new double[iPointsToPlot + 1];
                        // iPointsToPlot is reused here as the write index into the Y arrays. The
                        // loop bound of 100 matches the 101 slots allocated above.
                        iPointsToPlot = 0;
                        for (iResampleCount = 0; iResampleCount <= 100; iResampleCount++)
                        {
                            for (int j = 0; j < 500; j++)
                            {
                                // Each resample's line is anchored at its own median but at the
                                // original data's middle date, then projected by its slope over
                                // the day gap divided by 365.
                                adNetConcentrationChanges[j] = adMedians[j] + adPredictions[j] * (adtConfBandXs[iResampleCount] - dtMiddleDate).Days / 365.0;
                            }
                            // Percentile ranks are cut to integers. At 95% confidence the lower
                            // rank is (int)2.5 = 2 and the upper is (int)97.5 = 97, so the band is
                            // slightly wider than the nominal level.
                            afConfBandLowYs[iPointsToPlot] = Stats.percentile(adNetConcentrationChanges, (int)(100.0 * dBootstrapAlpha / 2));
                            afConfBandHighYs[iPointsToPlot] = Stats.percentile(adNetConcentrationChanges, (int)(100.0 * (1 - dBootstrapAlpha / 2)));
                            iPointsToPlot++;
                        }
                        // need to link up new dates individually.
                        if (Program.optionsInUse.tr_cbxIncludeTextOnInteractionWithLimitLines.Checked)
                        {
                            dsConfBandHigh = new DataStore();
                            dsConfBandLow = new DataStore();
                            DataPoint dp, otherDp;

                            for (int j = 0; j < Program.gValues.Count; j++)
                            {
                                for (iResampleCount = 0; iResampleCount < 500; iResampleCount++)
                                {
                                    adNetConcentrationChanges[iResampleCount] = adMedians[iResampleCount] + adPredictions[iResampleCount] * (Program.gValues[j].date - dtMiddleDate).Days / 365.0;
                                }
                                // Clones keep each observation's date and other fields. Clearing
                                // the flags prevents the band points from being treated as flagged
                                // or censored.
                                dp = Program.gValues[j].clone();
                                otherDp = Program.gValues[j].clone();
                                dp.userFlags = "";
                                otherDp.userFlags = "";
                                // dp holds the upper percentile and otherDp the lower one. The
                                // transformed value is set to match, so either value field reads
                                // the same band number.
                                dp.observed = Stats.percentile(adNetConcentrationChanges, (int)(100.0 * (1 - dBootstrapAlpha / 2)));
                                dp.fTransformedVal = dp.observed;
                                otherDp.observed = Stats.percentile(adNetConcentrationChanges, (int)(100.0 * (dBootstrapAlpha / 2)));
                                otherDp.fTransformedVal = otherDp.observed;

                                dsConfBandHigh.Add(dp);
                                dsConfBandLow.Add(otherDp); // have to have the thing calculated before handleLimits executes
                            }
                        }
                        // This series becomes index 2 and is bound to afConfBandLowYs, the lower
                        // percentile values. Both band series share the same 101 dates.
                        Series seUCL = new Series();
                        adpNewProvider = new ArrayDataProvider(afConfBandLowYs);
                        seUCL.BindComponent(SeriesComponent.YValue, adpNewProvider, String.Empty);
                        adpNewProvider = new ArrayDataProvider(adtConfBandXs);
                        seUCL.BindComponent(SeriesComponent.XValue, adpNewProvider, String.Empty);

                        gsnwcTimeSeries.Chart.AddSeries(seUCL);
                        SeriesDrawing drawingUCL = gsnwcTimeSeries.Chart.GetSeriesDrawing(2);
                        drawingUCL.MarkerType = MarkerType.None;
                        if (Program.optionsInUse.cbxBlackAndWhiteOutput.Checked)
                        {
                            drawingUCL.MarkerLine.Color = Color.Black;
                        }
                        else
                        {
                            drawingUCL.MarkerLine.Color = System.Drawing.Color.DarkSlateGray;
                        }
                        drawingUCL.MarkerLine.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

                        // This series becomes index 3 and carries afConfBandHighYs, the upper
                        // percentile values.
                        Series seLCL = new Series();
                        adpNewProvider = new ArrayDataProvider(afConfBandHighYs);
                        seLCL.BindComponent(SeriesComponent.YValue, adpNewProvider, String.Empty);
                        adpNewProvider = new ArrayDataProvider(adtConfBandXs);
                        seLCL.BindComponent(SeriesComponent.XValue, adpNewProvider, String.Empty);

                        gsnwcTimeSeries.Chart.AddSeries(seLCL);
                        SeriesDrawing drawingLCL = gsnwcTimeSeries.Chart.GetSeriesDrawing(3);
                        drawingLCL.MarkerType = MarkerType.None;
                        if (Program.optionsInUse.cbxBlackAndWhiteOutput.Checked)
                        {
                            drawingLCL.MarkerLine.Color = Color.Black;
                        }
                        else
                        {
                            drawingLCL.MarkerLine.Color = System.Drawing.Color.DarkSlateGray;
                        }
                        drawingLCL.MarkerLine.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

                        // deal with autoscale...make sure we don't get cut off

                        if (Stats.max(afConfBandHighYs) > Stats.max(Program.gValues.toDoubleArray(false)))
                        {
                            ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).MaxAxisValueUser = Util.sigDigits(Math.Max(dFirstDateY, Math.Max(dLastDateY, Stats.max(afConfBandHighYs))), 2);
                            ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).AxisScale = AxisScaleType.Logarithmic;
                        }
                    }
                }
            }
            // ============================================  DONE DOING STUFF WITH CONF INTERVALS
            /*  Mark hollows */

            bool bHollowsOn = false;
            // Hollow overlays are drawn only when the point does not already use hollow symbols,
            // hollow censored values and solid symbols are both enabled, and the chart is not 3D.
            if (!Program.gValues[0].MP.bHollowSymbol && MonitoringPoint.bHollowCensoredValues
                && MonitoringPoint.bUseSolidSymbols && !Program.optionsInUse.cbx3D.Checked)
            {
                DataStore dsToMark = new DataStore();
                for (int i = 0; i < Program.gValues.Count; i++)
                {
                    bool bHollow = false;
                    // A point counts as censored when any character of its user flags appears in
                    // the censored-flag list, ignoring case. For example, flags "JU" against a
                    // list containing "u" match.
                    if (MonitoringPoint.strCensoredFlags != "")
                    {
                        string strFlag = Program.gValues[i].userFlags;
                        for (int j = 0; j < (strFlag).Length; j++)
                        {
                            if (MonitoringPoint.strCensoredFlags.ToLower().Contains(strFlag[j].ToString().ToLower()))
                            {
                                bHollow = true;
                                break;
                            }
                        }
                    }
                    // NonDetect points are always marked, whatever their flags.
                    if (Program.gValues[i] is NonDetect || bHollow)
                    {
                        dsToMark.Add(Program.gValues[i]);
                    }
                }
                if (dsToMark.Count > 0)
                {
                    bHollowsOn = true;
                    MonitoringPoint mp = Program.gValues[0].MP;
                    Series seHollow = new Series(mp.strNameNoGradient + " hollow");
                    ArrayDataProvider adp;
                    adp = new ArrayDataProvider(dsToMark.toDoubleArray(false));
                    seHollow.BindComponent(SeriesComponent.YValue, adp, String.Empty);
                    adp = new ArrayDataProvider(dsToMark.toDateTimeArray());
                    seHollow.BindComponent(SeriesComponent.XValue, adp, String.Empty);

                    gsnwcTimeSeries.Chart.AddSeries(seHollow);
                    // do my own marking
                    SeriesDrawing drawingHollow = gsnwcTimeSeries.Chart.GetSeriesDrawing(
                        ((Program.optionsInUse.tr_cbxCIAroundTrendLine.Checked && iCount >= 8)
                        && (!Program.optionsInUse.tr_cbxOnlyWhenTrendIsSignificant.Checked || bExceeds)
                        ? 4 : 2));
                    drawingHollow.MarkerOutlineEnabled = true;
                    drawingHollow.Symbol.Outline.Color = MonitoringPoint.bColorsApplyToAllReports ?
                        mp.color : Program.clrDefaultIntraColor;
                    drawingHollow.MarkerLine.Color = MonitoringPoint.bColorsApplyToAllReports ?
                        mp.color : Program.clrDefaultIntraColor;
                    if (Program.optionsInUse.cbxBlackAndWhiteOutput.Checked)
                    {
                        drawingHollow.MarkerLine.Color = Color.Black;
                        drawingHollow.Symbol.Outline.Color = Color.Black;
                    }
                    drawingHollow.SymbolsOn = mp.bShowSymbol;
                    drawingHollow.LinesOn = false;
                    // The hollow series copies the observation shape at half size with a white
                    // fill, so it overlays the solid symbols and makes them appear hollow.
                    drawingHollow.Symbol.Shape = drawingObservation.Symbol.Shape;
                    drawingHollow.Symbol.Size = drawingHollow.Symbol.Size / 2;
                    drawingHollow.Symbol.Background.Color = Color.White;
                    drawingHollow.DisplayInLegend = false;
                }
            }



            CustomLabelGenerator clgCustomLabels;
            clgCustomLabels = new CustomLabelGenerator();
            // The X-axis labels show only the first and last dates, matching the ends of the trend
            // line.
            string[] astrLabels = new String[] { Program.gValues[0].date.ToShortDateString(), Program.gValues[iCount - 1].date.ToShortDateString() };
            clgCustomLabels.astrLabels = astrLabels;

            gsnwcTimeSeries.Chart.Grid.Axis3DX.AxisLabelGenerator = clgCustomLabels;

            // the text output part

            // for 3D - custom X axis labels
            if (Program.optionsInUse.cbx3D.Checked)
            {
                Annotation annStart, annEnd;
                annStart = new Annotation("yAxisMin");
                annStart.TextFormat.Font = new Font(ini.fontFamGraph, 10);
                annStart.Text = Program.gValues[0].date.ToShortDateString();
                annStart.TextFormat.HorizontalAlignment = StringAlignment.Near;
                annStart.TextFormat.VerticalAlignment = StringAlignment.Far;
                annStart.AutoSizeText = false;
                annStart.Background.Transparency = 100;
                annStart.IsSelectable = false;
                annStart.Location = new Point(gsnwcTimeSeries.Chart.Grid.Location.X + gsnwcTimeSeries.Chart.Grid.MarginAxisLeft,
                    20 + gsnwcTimeSeries.Chart.Grid.Location.Y + (gsnwcTimeSeries.Chart.Grid.Size.Height - (
                    gsnwcTimeSeries.Chart.Grid.MarginAxisBottom + gsnwcTimeSeries.Chart.Grid.MarginAxisTop)));
                gsnwcTimeSeries.Chart.AnnotationList.Add(annStart);
                annStart.CoupleToObject = CoupleToObject.GraphGrid;
                annStart.CoupleToEdge = CoupleToEdge.None;

                annEnd = new Annotation("yAxisMax");
                annEnd.TextFormat.Font = new Font(ini.fontFamGraph, 10);
                annEnd.Text = Program.gValues[iCount - 1].date.ToShortDateString();
                annEnd.TextFormat.HorizontalAlignment = StringAlignment.Near;
                annEnd.TextFormat.VerticalAlignment = StringAlignment.Far;
                annEnd.AutoSizeText = false;
                annEnd.Background.Transparency = 100;
                annEnd.IsSelectable = false;
                annEnd.Location = new Point(gsnwcTimeSeries.Chart.Grid.Location.X + gsnwcTimeSeries.Chart.Grid.Size.Width - gsnwcTimeSeries.Chart.Grid.MarginAxisLeft,
                    20 + gsnwcTimeSeries.Chart.Grid.Location.Y + (gsnwcTimeSeries.Chart.Grid.Size.Height - (
                    gsnwcTimeSeries.Chart.Grid.MarginAxisBottom + gsnwcTimeSeries.Chart.Grid.MarginAxisTop)));
                gsnwcTimeSeries.Chart.AnnotationList.Add(annEnd);
                annEnd.CoupleToObject = CoupleToObject.GraphGrid;
                annEnd.CoupleToEdge = CoupleToEdge.None;
            }

            // stats/text/annotation
            dMKStatistic = Double.NaN;
            dCriticalValue = Double.NaN;
            bExceeds = false;
            string strSummary = "";
            if (iCount > 3)
            {
                // ok to compare MK to a value
                // now do m-k statistic
                if (iCount < 41)
                {
                    dMKStatistic = Stats.mannKendallLessThan41(Program.gValues);
                    // As in the first pass, the out argument can replace fAlpha with a tabulated
                    // value. The text below and the summary row then report that corrected alpha.
                    dCriticalValue = Stats.mannKendallProbabilities(iCount, fAlpha, out fAlpha);
                    // if the critical value would be not allowed, we automatically set it to the nearest one.
                    // and then below here, we write alpha using the corrected alpha value.
                }
                else
                {
                    // Now we have to do the critical value lookups which are different
                    // because they're normal.  We're going to hardcode
                    // and take advantage of symmetric distribution. 
                    if (fAlpha == .01) { dCriticalValue = 2.575; }
                    else if (fAlpha == .05) { dCriticalValue = 1.96; }
                    else
                    {
                        dCriticalValue = Stats.getZ(1 - (double)fAlpha / 2);
                    }
                    dMKStatistic = Stats.mannKendall(Program.gValues);
                }
                string strConfidence = Util.autoFormat((1 - fAlpha) * 100); // for display

                if (dMKStatistic > dCriticalValue)
                {
                    strSummary =
                        "Increasing trend" + Environment.NewLine +
                        "significant at " + strConfidence + "%" + Environment.NewLine
                        + "confidence level" + Environment.NewLine +
                        "(α = " + Util.autoFormat((float)fAlpha / 2) + " per" + Environment.NewLine +
                        "tail).";
                    bExceeds = true;
                }
                else if (dMKStatistic < -1 * dCriticalValue)
                {
                    strSummary =
                        "Decreasing trend" + Environment.NewLine +
                        "significant at " + strConfidence + "%" + Environment.NewLine
                        + "confidence level" + Environment.NewLine +
                        "(α = " + Util.autoFormat((float)fAlpha / 2) + " per" + Environment.NewLine +
                        "tail).";
                    bExceeds = true;
                }
                else
                {
                    strSummary =
                        "Trend not sig-" + Environment.NewLine +
                        "nificant at " + strConfidence + "%" + Environment.NewLine +
                        "confidence level" + Environment.NewLine +
                        "(α = " + Util.autoFormat((float)fAlpha / 2) + " per" + Environment.NewLine +
                        "tail).";
                }
                if (dMKStatistic < 0)
                {
                    dCriticalValue *= -1;
                }
            }
            else
            {
                // Insufficient data to do the trend, so no enclosing lines.
                strSummary =
                    "Minimum n for" + Environment.NewLine +
                    "Mann-Kendall" + Environment.NewLine +
                    "is 4." + Environment.NewLine + Environment.NewLine
                    + Environment.NewLine + Environment.NewLine;
                bExceeds = false;
                fAlpha = float.NaN;
            }
            if (iCount == 4 && dMKStatistic != 0)
            {
                strSummary += Environment.NewLine + "With n = 4, no data" + Environment.NewLine
                    + "set will result in" + Environment.NewLine + "a significant Mann-"
                    + Environment.NewLine + "Kendall statistic.";
                bExceeds = false;
            }

            gsnwcTimeSeries.Chart.Legend.IsVisible = false;
            Annotation annStats;
            annStats = new Annotation("Stats");
            // The Mann-Kendall lines are left out when n < 4. For n >= 41, the statistic is
            // labelled as a normal approximation.
            annStats.Text =
                "n = " + iCount.ToString() + Environment.NewLine + Environment.NewLine +
                "Slope = " + Util.autoFormat(dSlope) + Environment.NewLine +
                "units per year." + Environment.NewLine + Environment.NewLine
                + (iCount < 4 ? "" : (
                "Mann-Kendall" + Environment.NewLine +
                (iCount < 41 ? "statistic = " : ("normal approx. =" + Environment.NewLine)) +
                Util.autoFormat(dMKStatistic) + Environment.NewLine +
                "critical = " + Util.autoFormat(dCriticalValue) + Environment.NewLine))
                + Environment.NewLine
                + strSummary;
            if (strExplanation != null && strExplanation != "")
            {
                // The explanation is wrapped by cheapFormat at width 17 and appended line by line
                // under the stats.
                foreach (String line in Util.cheapFormat(strExplanation, 17))
                {
                    annStats.Text += Environment.NewLine + line;
                    annStats.Size = new Size(annStats.Size.Width, annStats.Size.Height + 14);
                }
            }
            // The final size is fixed here: the width scales with the font scale, and the height
            // is 330.
            annStats.Size = new Size((int)(160 * Program.optionsInUse.fFontScale), 330);
            annStats.Location = new Point(gsnwcTimeSeries.Chart.Grid.Size.Width + gsnwcTimeSeries.Chart.Grid.Location.X, 90);
            annStats.TextFormat.Font = new Font(ini.fontFamGraph, 7 * Program.optionsInUse.fFontScale);
            annStats.Anchor = GSAnchorStyles.Right;
            annStats.AutoSizeText = false;
            gsnwcTimeSeries.Chart.AnnotationList.Add(annStats);

            if (bHollowsOn)
            {
                Annotation annCensored;
                annCensored = new Annotation("hollow symbols");
                annCensored.Text = ini.GRAPH__CENSORED_TEXT;
                annCensored.Location = new Point(ini.GRAPH__CENSORED_TEXT_LOCATION_X, ini.GRAPH__CENSORED_TEXT_LOCATION_Y);
                annCensored.Background.Transparency = 100;
                annCensored.Size = new Size((int)(200 * Program.optionsInUse.fFontScale), (int)(23 * Program.optionsInUse.fFontScale));
                annCensored.TextFormat.Font = new Font(ini.fontFamGraph, 6 * Program.optionsInUse.fFontScale);
                gsnwcTimeSeries.Chart.AnnotationList.Add(annCensored);
            }

            gsnwcTimeSeries.ToolTipEnabled = true;

            // Layout is recalculated first so the calculated Y maximum is current when the label
            // format is chosen from it. It is recalculated again after the masks change.
            gsnwcTimeSeries.Chart.RecalcLayout();
            ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).LabelFormatMask = Util.getFormatString(((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).GetCalculatedMaxValue());
            gsnwcTimeSeries.Chart.Grid.Axis3DY.LabelFormatMask = Util.getFormatString(((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).GetCalculatedMaxValue());
            gsnwcTimeSeries.Chart.RecalcLayout();
            // The row is one quoted, comma-separated string: slope, statistic, critical value,
            // significance, n, percent non-detects, two n/a fields, alpha, "NP" plus the short
            // explanation, a blank and true. Alpha prints as NaN when n < 4.
            Program.currentSummaryTable.AddOneRow(Program.gValues[0].MP.strName, "'" + Util.autoFormat(dSlope) + "','" + Util.autoFormat(dMKStatistic)
                + "','" + Util.autoFormat(dCriticalValue) + "','" + (bExceeds ? "Yes" : "No") + "','" + iCount.ToString() + "','"
                + Util.autoFormat(Program.gValues.percentNDs(true, false)) + "','n/a','n/a','" + fAlpha.ToString() + "','NP" + strShortExplanation + "',' ',true");
            // Limit lines from the database are added without any transformation of values.
            addLimitFromDB(new Stats.Transformation(Stats.Transformation.WhatTransformation.None));

            // Allow this to give negative minimum values.
            if (((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).GetCalculatedMinValue() < ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).MinAxisValueUser)
            {
                ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).MinAxisValueUser = ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).GetCalculatedMinValue();
            }
            // If the trend line goes below zero while all observed values
            // are non-negative, reset the axis so it starts at zero.
            if (dFirstDateY < 0 || dLastDateY < 0)
            {
                if (Stats.min(Program.gValues.toDoubleArray(false)) >= 0
                    && Program.getFromINI("STATS", "SENS_NO_NEGATIVE", "false").ToLower() != "true")
                {
                    ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).AxisScale = AxisScaleType.Logarithmic;
                    ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).MinAxisValueUser = 0;
                    // Set the max to be the max of all the values and lines,
                    // so nothing is cut off.
                    ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).MaxAxisValueUser = Stats.max(new double[] {
                                    Math.Max(0.005, ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).MaxAxisValueUser),
                                    Stats.max(Program.gValues.toDoubleArray(false)),
                                    dFirstDateY,
                                    dLastDateY,
                                    dsConfBandHigh == null ? dLastDateY : Stats.max(dsConfBandHigh.toDoubleArray(true))});
                }
            }
            // reload the original from backup
            Program.gValues = dsGValuesBackupBeforeFilter;

            // When per-observation band values exist, they are registered as extra LCL and UCL
            // points for printing. In that case, neither title branch below runs.
            if (dsConfBandLow != null)
            {
                // for batch
                MonitoringPoint.addFakeMPForPrinting("LCL", "d", dsConfBandLow);
                MonitoringPoint.addFakeMPForPrinting("UCL", "d", dsConfBandHigh);
            }
            else if (Program.optionsInUse.cbxGraphTitleIsConstName.Checked && Program.currentConstituent != View.multConsts)
            {
                gsnwcTimeSeries.Chart.ChartTitle.Text = Program.currentConstituent
                    + (Program.bUsingAltValues ? ", Alt. Values " : "");
            }
            else
            {
                gsnwcTimeSeries.Chart.ChartTitle.Text = "Sen's Slope Estimator";
            }
            // The header is reset to its plain form, replacing the confidence-band wording set
            // earlier.
            Program.header = "Sen's Slope Estimator";
            if (strExplanation != null && strExplanation != "")
            {
                Program.header += " ";
            }
            // Only in interactive runs with user-set scale, the user is asked for Y min and max,
            // and each answer is applied to both the 2D and 3D Y axes. Non-numeric answers leave
            // the axis as it is, and exceptions are swallowed.
            if (Program.optionsInUse.cbxUserSetScale.Checked && !Program.bBatchMode)
            {
                ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).AxisScale = AxisScaleType.Logarithmic;
                try
                {
                    string strInput = Util.ask("Enter Y Min:", ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).GetActiveMinValue().ToString());
                    if (Stats.isNumber(strInput))
                    {
                        ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).MinAxisValueUser = Double.Parse(strInput);
                        ((AxisLinear)gsnwcTimeSeries.Chart.Grid.Axis3DY).MinAxisValueUser = ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).MinAxisValueUser;
                    }
                }
                catch (Exception e) { }
                try
                {
                    string strInput = Util.ask("Enter Y Max:", ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).GetActiveMaxValue().ToString());
                    if (Stats.isNumber(strInput))
                    {
                        ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).MaxAxisValueUser = Double.Parse(strInput);
                        ((AxisLinear)gsnwcTimeSeries.Chart.Grid.Axis3DY).MaxAxisValueUser = ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).MaxAxisValueUser;
                    }
                }
                catch (Exception e) { }

            }
            // True is returned only on this path. The earlier exits return false with an empty
            // header.
            return true;
        }
    }
}
