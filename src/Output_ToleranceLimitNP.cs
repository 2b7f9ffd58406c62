/*
 * Builds the non-parametric tolerance limit report on the shared time-series chart. The limit is
 * the highest background value, plus the lowest when two-tailed, or a reporting limit when every
 * background value is censored. Each downgradient point's latest or all active values are checked
 * against it, every plotted monitoring point becomes a styled series, and summary rows are
 * written. Fields shared with the rest of the class (bIntra, bExceeds, strTitleSecondLine,
 * strIntraWellName, gsnwcTimeSeries) and Program.gValues carry state in and out. All series must
 * be added before the layout is recalculated, because the Y axis is read back afterwards to place
 * the limit lines.
 */
using System;
using System.Collections;
using System.Drawing;

namespace Belrilin
{
    public partial class Output
    {
        /// <summary>
        /// Returns true once the chart is built. It returns false early when intrawell data is
        /// empty, the user cancels outlier flagging, background has fewer than 4 values, a
        /// background trend stops the run, or batch alpha exceeds the INI maximum. explanation
        /// opens the chart annotation, and shortExplanation is appended to "NP Intra"/"NP Inter" in
        /// summary rows.
        /// </summary>
        public bool toleranceLimitNP(bool intra, string explanation, string shortExplanation)
        {
            // Stored in the field; the rest of this method reads bIntra rather than the parameter.
            bIntra = intra;

            DataStore currentDS;
            double propNds, yMin, yMax, axisMin, axisMax;
            int i, j;
            bool exceeds = false;
            int k;
            string sScreenedLimit;
            string sScreenedLimit2;
            // With two limits, values below yMin also count as exceedances, and alpha, coverage
            // and annotation text all use their two-tailed forms.
            bool twoLimits = Program.optionsInUse.tl_cbx2Tail.Checked || Util.autoTwoTail();
            // Distinct names of monitoring points with at least one exceedance, used only in the
            // interwell "Exceeds" annotation.
            ArrayList exceedingMPs = new ArrayList(5);
            // Set inside the plotting loop to the number of selected compliance points. It is the
            // root in the per-point alpha, and if it stays 0 a single overall summary row is
            // written instead.
            int compliancePoints = 0;
            string hold = Program.optionsInUse.RetestPlan.ToLower();
            string sFirstComplianceDate, sFirstComplianceValue;
            // Becomes true when any downgradient point has more than one active value, so the note
            // about comparing only the most recent value is meaningful.
            bool compliancePointInOrderedSet = false;

            if (bIntra)
            {
                strTitleSecondLine = "Intra" + Program.strMP.ToLower() + " Non-parametric";
                bUseCombinedDataPage = !Program.optionsInUse.cbxShowDeselectedValuesDataPages.Checked;
                // "n/a" marks data not yet reduced to one well; adjustDataForIntra rewrites
                // gValues through ref and returns the well name, so later calls skip it.
                if (strIntraWellName == "n/a")
                    strIntraWellName = Program.adjustDataForIntra(ref Program.gValues);
                if (Program.gValues.Count == 0)
                    return false;
            }
            else
            {
                strTitleSecondLine = "Inter" + Program.strMP.ToLower() + " Non-parametric";
            }
            Log.log("Running Non-Parametric Tolerance Limit, " + Program.currentConstituent + (bIntra ? ", " + strIntraWellName : ""), Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);

            // Outliers are removed only when both options are set, and before the background set
            // is taken below, so the limit is computed from the cleaned data.
            if (Program.optionsInUse.tl_cbxAlwaysNP.Checked && Program.optionsInUse.pl_cbxRemoveOutliers.Checked)
            {
                Outliers.autoFlagBackgroundOutliers();
                if (Outliers.bUserCanceled)
                    return false;
                Outliers.autoRemoveOutliers();
            }

            // i holds the background count n from here on; it drives the minimum-size checks,
            // alpha, coverage text and the n column in summary rows.
            currentDS = Program.gValues.backgroundData();
            i = currentDS.Count;
            if (i < 4)
            {
                Log.log("REPORT NOT PRODUCED: Insufficient background data (minimum is 4, yours is " + i.ToString() + ")", Log.LogPriority.d_alsoBatchLog);
                return false;
            }
            else if (i < 19)
                Log.log("Warning: non-parametric tolerance limits require 19 background observations to achieve a 5% alpha level.  Your background n is " + i.ToString() + ".", Log.LogPriority.d_alsoBatchLog);
            // Total minus background is the number of compliance values; with none, the title
            // carries the intrawell name since no compliance series will show it.
            if (Program.gValues.Count - i == 0)
            {
                Log.log("warning: no compliance data to plot against limit");
                if (bIntra)
                    strTitleSecondLine = strTitleSecondLine + ", " + strIntraWellName;
            }

            // The trend test applies only to intrawell runs; the alpha is the combo text with its
            // prefix stripped, e.g. "at Alpha = 0.05" gives 0.05f.
            if (bIntra && Program.optionsInUse.tl_cbxStopIfBackgroundTrend.Checked && Stats.trend(currentDS, float.Parse(Program.optionsInUse.tl_cmbxTrendAlpha.Text.Replace("at Alpha = ", ""))))
            {
                Log.log("REPORT NOT PRODUCED: background trend detected", Log.LogPriority.d_alsoBatchLog);
                return false;
            }

            // A percentage from 0 to 100, as the later comparison with 99.99 and the "% NDs" text
            // show.
            propNds = currentDS.percentNDs(true, false);
            Log.log(Util.autoFormat(propNds) + "% censored values in background");
            // Background maximum and minimum are the non-parametric upper and lower limits unless
            // the all-censored case below replaces yMax.
            double[] max_min_double_arrays = currentDS.toDoubleArray(false);
            yMax = Stats.max(max_min_double_arrays);
            yMin = Stats.min(max_min_double_arrays);

            string sChartNote = "";
            // Above 99.99 is treated as all censored, which avoids an exact floating comparison
            // with 100; the highest-value option keeps the plain maximum.
            if (propNds > 99.99 && !Program.optionsInUse.tl_rbtnHighestValue.Checked)
            {
                sChartNote = "All background values were censored; limit is most recent reporting limit";
                // Date order makes the last assignment in the loop, or the last element, the most
                // recent reporting limit.
                currentDS.sort(DataPointComparer.SortOrder.Date);
                if (Program.optionsInUse.tl_rbtnMostRecentPQL.Checked)
                {
                    // Walking oldest to newest, each Trace (outside "CA" standards) sets yMax to
                    // its PQL and blocks later MDLs; until one appears, each NonDetect's MDL
                    // overwrites. Example: ND MDL 1, Trace PQL 5, ND MDL 2 gives yMax = 5.
                    bool foundTrace = false;
                    foreach (DataPoint d in currentDS)
                    {
                        if (d.GetType() == typeof(Trace) && Program.strStandards != "CA")
                        {
                            yMax = ((Trace)d).PQL;
                            foundTrace = true;
                        }
                        else if (!foundTrace)
                            yMax = ((NonDetect)d).MDL;
                    }
                }
                else
                {
                    Log.log("limit is most recent value (substitution method)");
                    // After the date sort the last element is the newest background value, used as
                    // the limit directly.
                    yMax = currentDS[currentDS.Count - 1].ToDouble();
                }
            }
            // Alpha for 95% coverage with n values can be NaN, which the annotation reports as "<
            // 0.0001"; the INI ceiling, default 0.5, is enforced only in batch mode.
            double alpha = Stats.alphaFromCov(i, 0.95, twoLimits);
            if (Program.bBatchMode && alpha > Program.getFloatFromINI("TOLERANCE_LIMIT", "MAX_NP_ALPHA", 0.5f))
            {
                Log.log("REPORT NOT PRODUCED: Alpha level exceeds maximum of " + Program.getFromINI("TOLERANCE_LIMIT", "MAX_NP_ALPHA", "0.5") + ".  This value is set in the Belrilin.ini file.", Log.LogPriority.d_alsoBatchLog);
                return false;
            }
            // yMax and yMin are replaced by their rounded values, so the exceedance tests and
            // limit lines use the same numbers as the printed limit strings.
            if (Program.numSigDigits > 0)
            {
                Log.log("Rounding to " + Program.numSigDigits.ToString() + " significant digits");
                yMax = (double)Stats.sig(yMax);
                yMin = (double)Stats.sig(yMin);
                sScreenedLimit = Stats.sig(yMax).ToString();
                sScreenedLimit2 = Stats.sig(yMin).ToString();
            }
            else
            {
                sScreenedLimit = Util.autoFormat(yMax);
                sScreenedLimit2 = Util.autoFormat(yMin);
            }
            // Only filled when exact date labels are on, and only read under that same option when
            // spacing the labels.
            DateTime earliest = DateTime.MaxValue;
            DateTime latest = DateTime.MinValue;
            if (Program.optionsInUse.cbxUseExactDatesinXaxisLabels.Checked)
            {
                // Sorting a clone gives the earliest and latest dates of all data, whose span sets
                // the minimum gap between date labels.
                DataStore allDS = Program.gValues.clone();
                allDS.sort(DataPointComparer.SortOrder.Date);
                earliest = allDS[0].date;
                latest = allDS[allDS.Count - 1].date;
            }
            gsnwcTimeSeries.Chart.ChartEventsToEnable.EnableMarkerMouseClickEvent = true;
            bool hollowShowing = false;
            // j indexes both this array and the chart's drawing list, so series must be added in j
            // order; each point can take two slots, a line series and a hollow censored-value
            // series.
            GraphicsServer.GSNet.SeriesData.Series[] seriesArray = new GraphicsServer.GSNet.SeriesData.Series[256];
            int mpIndex = 0;
            int maxDS = 0;
            string maxDSMP = "";
            // Pre-pass over all points by position (entries may be null) to find the plotted point
            // with the most values; only it will carry date marker labels. Any point with hidden
            // symbols also turns off the legend box.
            foreach (MonitoringPoint MP in MonitoringPoint.ampMPs)
            {
                if (MP != null && !MP.bShowSymbol)
                    gsnwcTimeSeries.Chart.Legend.BoxMode = GraphicsServer.GSNet.Charting.LegendBoxMode.NoBox;

                if (MP != null && Program.optionsInUse.cbxUseExactDatesinXaxisLabels.Checked && (MP.strGradient.ToLower() == "d" || (bIntra && Program.optionsInUse.tl_cbxPlotIntrawellBackgroundData.Checked)))
                {
                    if (Program.gValues.getThisMP(mpIndex).Count > maxDS)
                    {
                        maxDS = Program.gValues.getThisMP(mpIndex).Count;
                        maxDSMP = MP.strName;
                    }
                }
                // Counted for null entries too, so mpIndex stays aligned with getThisMP positions.
                mpIndex++;
            }
            // The chart object is reused between reports, so old series are cleared before the
            // standard text and fixed layout are applied.
            gsnwcTimeSeries.Chart.RemoveAllSeries();
            addStandardText(gsnwcTimeSeries);
            gsnwcTimeSeries.Chart.Grid.Size = new Size((int)(472), (int)(322));
            gsnwcTimeSeries.Chart.Grid.MarginAxisTop += 27;
            gsnwcTimeSeries.Chart.Grid.MarginAxisLeft = 100;
            gsnwcTimeSeries.Chart.Legend.Location = new Point(530, 86);
            if (Program.optionsInUse.cbx3D.Checked)
            {
                gsnwcTimeSeries.Chart.ChartType = GraphicsServer.GSNet.Charting.ChartType.Area3D;
                // Integer division: 5 selected points give (1+5)/2 = 3 degrees, capped at 20.
                gsnwcTimeSeries.Chart.Grid.Cage.Rotation.XAxisRotation = Math.Min(20, (1 + Program.gValues.selectedMPIndices().Count) / 2);
            }
            j = 0;
            foreach (int index in Program.gValues.selectedMPIndices())
            {
                bool thisMPDataExceeds = false;
                sFirstComplianceDate = "n/a";
                sFirstComplianceValue = "n/a";
                MonitoringPoint MP = MonitoringPoint.ampMPs[index];
                // Upgradient ("u") points are plotted only for intrawell runs with the
                // plot-background option; every other gradient is always plotted.
                if (MP.strGradient != "u" || (bIntra && Program.optionsInUse.tl_cbxPlotIntrawellBackgroundData.Checked))
                {
                    if (bIntra)
                    {
                        seriesArray[j] = new GraphicsServer.GSNet.SeriesData.Series(MP.strNameNoGradient);
                        if (MP.strGradient == "d")
                            seriesArray[j].SeriesName += " compliance";
                        else
                            seriesArray[j].SeriesName += " background";
                    }
                    else
                    {
                        seriesArray[j] = new GraphicsServer.GSNet.SeriesData.Series(MP.strName);
                    }
                    // Only active values are plotted and compared with the limits.
                    DataStore MPDS = Program.gValues.getThisMP(index);
                    MPDS = MPDS.getActiveData();
                    compliancePoints = Program.gValues.complianceData().selectedMPIndices().Count;
                    // Only downgradient ("d") points are compared with the limits and counted as
                    // exceedances.
                    if (MP.strGradient == "d")
                    {
                        if (MPDS.Count > 1)
                            compliancePointInOrderedSet = true;
                        // Starts at 0 to compare every value, or at the last index to compare only
                        // the final value.
                        for (k = Program.optionsInUse.tl_cbxCompareAllPoints.Checked ? 0 : MPDS.Count - 1; k < MPDS.Count; k++)
                        {
                            // The date and value columns keep the single compared item or become
                            // "multiple" once a second, different one appears; e.g. comparing
                            // values dated 1/1 and 2/1 gives "multiple".
                            if (sFirstComplianceDate == "n/a" || sFirstComplianceDate == "")
                                sFirstComplianceDate = MPDS[k].date.ToShortDateString();
                            else if (sFirstComplianceDate != MPDS[k].date.ToShortDateString())
                                sFirstComplianceDate = "multiple";

                            if (sFirstComplianceValue == "n/a" || sFirstComplianceValue == "")
                                sFirstComplianceValue = MPDS[k].ToString();
                            else if (sFirstComplianceValue != MPDS[k].ToString())
                                sFirstComplianceValue = "multiple";

                            // A value counts only when strictly outside the limit and not
                            // approximately equal to it, so a value matching the rounded limit is
                            // within. The lower test applies only with two limits.
                            if ((!Util.approximatelyEqual(MPDS[k].ToDouble(), yMax) && MPDS[k].ToDouble() > yMax) ||
                                (twoLimits && !Util.approximatelyEqual(MPDS[k].ToDouble(), yMin) && MPDS[k].ToDouble() < yMin))
                            {
                                // Non-detects and trace values never count as exceedances, even
                                // when their reported number lies outside the limit.
                                if (!(MPDS[k] is NonDetect) && !MPDS[k].isTrace(false))
                                {
                                    thisMPDataExceeds = true;
                                    bExceeds = true;
                                    if (!exceedingMPs.Contains(MP.strName))
                                        exceedingMPs.Add(MP.strName);
                                }
                            }
                        }
                    }
                    // adp2 is left holding the date array, which the date-label loop below reads
                    // back.
                    GraphicsServer.GSNet.SeriesData.ArrayDataProvider adp2 = new GraphicsServer.GSNet.SeriesData.ArrayDataProvider(MPDS.toDoubleArray(false));
                    seriesArray[j].BindComponent(GraphicsServer.GSNet.SeriesData.SeriesComponent.YData, adp2);

                    adp2 = new GraphicsServer.GSNet.SeriesData.ArrayDataProvider(MPDS.toDateTimeArray());
                    seriesArray[j].BindComponent(GraphicsServer.GSNet.SeriesData.SeriesComponent.XData, adp2);

                    gsnwcTimeSeries.Chart.AddSeries(seriesArray[j]);
                    // The drawing index equals j because series are added in j order.
                    GraphicsServer.GSNet.Charting.SeriesDrawing sd = gsnwcTimeSeries.Chart.GetSeriesDrawing(j);
                    sd.MarkerOutlineEnabled = true;
                    if (Program.optionsInUse.cbxBlackAndWhiteOutput.Checked)
                        sd.MarkerLine.Color = System.Drawing.Color.Black;
                    sd.SymbolsOn = MP.bShowSymbol;
                    // Index 0 stays blank. A later point gets a date label only when it falls more
                    // than one fifth of the full date span after the last labelled date. oldDate
                    // starts at tick 1, so the point at index 1 is labelled. Example: a 1000-day
                    // span puts labels at least 200 days apart.
                    if (Program.optionsInUse.cbxUseExactDatesinXaxisLabels.Checked && maxDSMP == MP.strName)
                    {
                        DateTime oldDate = new DateTime(1);
                        sd.SetUserMarkerLabel(0, "");
                        for (k = 1; k < MPDS.Count; k++)
                        {
                            if (((DateTime)adp2.DataArray.GetValue(k)).Ticks > (oldDate.Ticks + (latest - earliest).Ticks / 5))
                            {
                                sd.SetUserMarkerLabel(k, ((DateTime)adp2.DataArray.GetValue(k)).ToShortDateString());
                                oldDate = (DateTime)adp2.DataArray.GetValue(k);
                            }
                            else
                                sd.SetUserMarkerLabel(k, "");
                            sd.MarkerLabelsOn = true;
                        }
                    }
                    else
                    {
                        // Points without date labels get a name-and-date tooltip instead and blank
                        // labels.
                        for (k = 0; k < MPDS.Count; k++)
                        {
                            sd.SetUserMarkerToolTip(k, MPDS[0].MP.strName + " " + ((DateTime)adp2.DataArray.GetValue(k)).ToShortDateString());
                            sd.SetUserMarkerLabel(k, "");
                        }
                        gsnwcTimeSeries.ToolTipEnabled = true;
                    }
                    sd.LinesOn = true;

                    // For intrawell runs, per-point symbols and colours are used only when colours
                    // apply to all reports; otherwise defaults apply, with a turned symbol for
                    // upgradient data.
                    if (bIntra)
                    {
                        sd.Symbol.Shape = MonitoringPoint.bColorsApplyToAllReports ? MP.ssSymbol : (MP.strGradient == "u" ? Program.ssDefaultSymbolTurned : Program.ssDefaultSymbol);
                        sd.Symbol.Background.Color = MonitoringPoint.bColorsApplyToAllReports ? MP.color : Program.clrDefaultIntraColor;
                    }
                    else
                    {
                        // For interwell runs, a hollow symbol is drawn with a white fill and an
                        // outline in the point's colour.
                        sd.Symbol.Shape = MP.ssSymbol;
                        if (MP.bHollowSymbol)
                            sd.Symbol.Background.Color = System.Drawing.Color.White;
                        else
                            sd.Symbol.Background.Color = MP.color;
                        sd.Symbol.Outline.Color = MP.color;
                    }
                    // Black-and-white output overrides every line colour; line thickness follows
                    // the same per-point versus default rule as the symbols.
                    sd.MarkerLine.Color = Program.optionsInUse.cbxBlackAndWhiteOutput.Checked ? System.Drawing.Color.Black : ((MonitoringPoint.bColorsApplyToAllReports || !bIntra) ? MP.color : Program.clrDefaultIntraColor);
                    sd.MarkerLine.Thickness = (MonitoringPoint.bColorsApplyToAllReports || !bIntra) ? MP.iLineThickness : (Program.optionsInUse.cbxThickPlotLines.Checked ? 2 : 1);
                    // Advanced before the optional hollow series so that series takes the next
                    // slot.
                    j++;
                    // Censored values are overdrawn with hollow markers only when the point's own
                    // symbol is solid, both hollow-censored and solid-symbol settings are on, and
                    // the chart is not 3D.
                    if (!MP.bHollowSymbol && MonitoringPoint.bHollowCensoredValues && MonitoringPoint.bUseSolidSymbols && !Program.optionsInUse.cbx3D.Checked)
                    {
                        DataStore dsTemp = new DataStore();
                        foreach (DataPoint pt in MPDS)
                        {
                            bool userCensored = false;
                            // A user flag censors a value when any of its characters appears in
                            // strCensoredFlags, case-insensitively; e.g. flags "UJ" match a value
                            // flagged "j".
                            if (MonitoringPoint.strCensoredFlags != "")
                            {
                                string tempFlags = pt.userFlags;
                                for (k = 0; k < tempFlags.Length; k++)
                                {
                                    char tempFlag = tempFlags[k];
                                    if (MonitoringPoint.strCensoredFlags.ToLower().Contains(tempFlag.ToString().ToLower()))
                                    {
                                        userCensored = true;
                                        break;
                                    }
                                }
                            }
                            if (pt is NonDetect || userCensored)
                                dsTemp.Add(pt);
                        }
                        if (dsTemp.Count > 0)
                        {
                            hollowShowing = true;
                            // Same dates and values drawn again with white-filled symbols, no
                            // lines, and no legend entry, on top of the solid markers.
                            seriesArray[j] = new GraphicsServer.GSNet.SeriesData.Series(MP.strNameNoGradient + " hollow");

                            adp2 = new GraphicsServer.GSNet.SeriesData.ArrayDataProvider(dsTemp.toDoubleArray(false));
                            seriesArray[j].BindComponent(GraphicsServer.GSNet.SeriesData.SeriesComponent.YData, adp2);

                            adp2 = new GraphicsServer.GSNet.SeriesData.ArrayDataProvider(dsTemp.toDateTimeArray());
                            seriesArray[j].BindComponent(GraphicsServer.GSNet.SeriesData.SeriesComponent.XData, adp2);

                            gsnwcTimeSeries.Chart.AddSeries(seriesArray[j]);
                            sd = gsnwcTimeSeries.Chart.GetSeriesDrawing(j);
                            sd.MarkerOutlineEnabled = true;
                            sd.Symbol.Outline.Color = (MonitoringPoint.bColorsApplyToAllReports || !bIntra) ? MP.color : Program.clrDefaultIntraColor;
                            sd.MarkerLine.Color = (MonitoringPoint.bColorsApplyToAllReports || !bIntra) ? MP.color : Program.clrDefaultIntraColor;
                            if (Program.optionsInUse.cbxBlackAndWhiteOutput.Checked)
                            {
                                sd.MarkerLine.Color = System.Drawing.Color.Black;
                                sd.Symbol.Outline.Color = System.Drawing.Color.Black;
                            }
                            sd.SymbolsOn = MP.bShowSymbol;
                            sd.LinesOn = false;
                            sd.Symbol.Shape = MonitoringPoint.bColorsApplyToAllReports ? MP.ssSymbol : (MP.strGradient == "u" ? Program.ssDefaultSymbolTurned : Program.ssDefaultSymbol);
                            sd.Symbol.Background.Color = System.Drawing.Color.White;
                            sd.DisplayInLegend = false;
                            j++;
                        }
                    }
                    sFirstComplianceValue = Util.autoFormat(sFirstComplianceValue);
                    // Per-point rows are written only for downgradient points when more than one
                    // point is selected. The per-comparison alpha is 1 - (1 -
                    // alpha)^(1/compliancePoints); e.g. alpha 0.1 with 3 points gives about
                    // 0.0345.
                    if (Program.gValues.selectedMPIndices().Count > 1 && MP.strGradient == "d")
                        Program.currentSummaryTable.AddOneRow(MP.strName, "'" + sScreenedLimit + "','" + (twoLimits ? sScreenedLimit2 : "n/a") + "','" +
                                                    sFirstComplianceDate + "','" + sFirstComplianceValue + "','" + (thisMPDataExceeds ? "Yes" : "No") + "','" + i.ToString() + "','" +
                                                    (bIntra ? "n/a" : currentDS.selectedMPNamesCommaDelimited(45)) + "','" +
                                                    "n/a" + "','" + "n/a" + "','" + Util.autoFormat(propNds) + "','" + "n/a" + "','" + "n/a" + "','" + Util.autoFormat(1 - Math.Pow(1 - alpha, 1.0 / compliancePoints)) + "','" +
                                                    "NP " + (bIntra ? "Intra" : "Inter") + shortExplanation + "',' ',true");
                }
            }
            // With no compliance points, one row carries the overall alpha and, for intrawell
            // runs, the well name.
            if (compliancePoints == 0)
                Program.currentSummaryTable.AddOneRow(bIntra ? strIntraWellName : "n/a", "'" + sScreenedLimit + "','" + (twoLimits ? sScreenedLimit2 : "n/a") + "','" +
                            "n/a" + "','" + "n/a" + "','" + "n/a" + "','" + i.ToString() + "','" + (bIntra ? "n/a" : currentDS.selectedMPNamesCommaDelimited(45)) + "','" +
                            "n/a" + "','" + "n/a" + "','" + Util.autoFormat(propNds) + "','" + "n/a" + "','" + "n/a" + "','" + Util.autoFormat(alpha) + "','" +
                            "NP " + (bIntra ? "Intra" : "Inter") + shortExplanation + "',' ',true");
            // The censored-value note uses text and position from the INI settings, with size and
            // font scaled by the font scale option.
            if (hollowShowing)
            {
                GraphicsServer.GSNet.Charting.Annotation allCensored = new GraphicsServer.GSNet.Charting.Annotation("hollow symbols");
                allCensored.Text = ini.GRAPH__CENSORED_TEXT;
                allCensored.Location = new Point(ini.GRAPH__CENSORED_TEXT_LOCATION_X, ini.GRAPH__CENSORED_TEXT_LOCATION_Y);
                allCensored.Background.Transparency = 100;
                allCensored.Size = new Size((int)(200 * Program.optionsInUse.fFontScale), (int)(23 * Program.optionsInUse.fFontScale));
                allCensored.TextFormat.Font = new System.Drawing.Font(ini.fontFamGraph, 6.0f * Program.optionsInUse.fFontScale);
                gsnwcTimeSeries.Chart.AnnotationList.Add(allCensored);
            }
            CustomLabelGenerator labeller = new CustomLabelGenerator();
            // Sorting gValues by date puts the overall earliest and latest dates at the ends for
            // the 3D X-axis labels; background has at least 4 values here, so the array is not
            // empty.
            Program.gValues.sort(DataPointComparer.SortOrder.Date);
            DateTime[] dateRange = Program.gValues.toDateTimeArray();
            string[] minMax = new string[] { dateRange[0].ToShortDateString(), dateRange[dateRange.Length - 1].ToShortDateString() };
            labeller.astrLabels = minMax;
            gsnwcTimeSeries.Chart.Grid.Axis3DX.AxisLabelGenerator = labeller;
            gsnwcTimeSeries.Chart.RecalcLayout();
            // For a very narrow X range, or a flat 3D X axis, a hidden two-point series spanning
            // the last day is added to widen the axis. The last element is the latest date because
            // of the sort above.
            if ((gsnwcTimeSeries.Chart.Grid.AxisX.GetActiveMaxValue() - gsnwcTimeSeries.Chart.Grid.AxisX.GetActiveMinValue() < 99) || (Program.optionsInUse.cbx3D.Checked &&
                gsnwcTimeSeries.Chart.Grid.Axis3DX.GetActiveMaxValue() - gsnwcTimeSeries.Chart.Grid.Axis3DX.GetActiveMinValue() == 0))
            {
                GraphicsServer.GSNet.SeriesData.Series dummySeries = new GraphicsServer.GSNet.SeriesData.Series("");
                GraphicsServer.GSNet.SeriesData.ArrayDataProvider adp2 = new GraphicsServer.GSNet.SeriesData.ArrayDataProvider(new double[] { gsnwcTimeSeries.Chart.Grid.AxisY.GetCalculatedMinValue(), gsnwcTimeSeries.Chart.Grid.AxisY.GetCalculatedMinValue() });
                dummySeries.BindComponent(GraphicsServer.GSNet.SeriesData.SeriesComponent.YData, adp2);

                adp2 = new GraphicsServer.GSNet.SeriesData.ArrayDataProvider(new DateTime[] { Program.gValues[Program.gValues.Count - 1].date - new TimeSpan(24, 0, 0), Program.gValues[Program.gValues.Count - 1].date });
                dummySeries.BindComponent(GraphicsServer.GSNet.SeriesData.SeriesComponent.XData, adp2);

                gsnwcTimeSeries.Chart.AddSeries(dummySeries);
                gsnwcTimeSeries.Chart.Grid.AxisX.MajorTickCount = 1;
                GraphicsServer.GSNet.Charting.SeriesDrawing sd = gsnwcTimeSeries.Chart.GetSeriesDrawing(gsnwcTimeSeries.Chart.SeriesDrawingList.Count - 1);
                sd.HideDataPoint(0);
                sd.HideDataPoint(1);
                sd.DisplayInLegend = false;
            }

            // Read after the layout recalculation so these are the automatic bounds from the
            // plotted data alone.
            axisMin = gsnwcTimeSeries.Chart.Grid.AxisY.GetCalculatedMinValue();
            axisMax = gsnwcTimeSeries.Chart.Grid.AxisY.GetCalculatedMaxValue();

            // The axis is stretched to include a limit that lies outside the data; e.g. a data
            // maximum of 8 and a limit of 12 set axisMax to 12 before smoothing.
            if (gsnwcTimeSeries.Chart.Grid.AxisY.GetCalculatedMaxValue() < yMax)
            {
                axisMax = yMax;
                exceeds = true;
            }
            if (twoLimits && gsnwcTimeSeries.Chart.Grid.AxisY.GetCalculatedMinValue() > yMin)
            {
                axisMin = yMin;
                exceeds = true;
            }
            // Stretched bounds are smoothed and then forced onto both the 2D and 3D Y axes with a
            // linear scale drawn from the axis minimum.
            if (exceeds)
            {
                Util.smooth(ref axisMin, ref axisMax);
                gsnwcTimeSeries.Chart.Grid.AxisY.MinAxisValueUser = axisMin;
                gsnwcTimeSeries.Chart.Grid.Axis3DY.MinAxisValueUser = axisMin;
                gsnwcTimeSeries.Chart.Grid.AxisY.MaxAxisValueUser = axisMax;
                gsnwcTimeSeries.Chart.Grid.Axis3DY.MaxAxisValueUser = axisMax;
                gsnwcTimeSeries.Chart.Grid.AxisY.AxisScale = GraphicsServer.GSNet.Charting.AxisScaleType.Linear;
                gsnwcTimeSeries.Chart.Grid.Axis3DY.AxisScale = GraphicsServer.GSNet.Charting.AxisScaleType.Linear;
                gsnwcTimeSeries.Chart.Grid.AxisY.DrawingOrigin = GraphicsServer.GSNet.Charting.DrawingOrigin.AxisMin;
                gsnwcTimeSeries.Chart.Grid.AxisY.TickMode = GraphicsServer.GSNet.Charting.TickMode.DrawingOrigin;
            }
            // Very small limits are passed to handleMaxTooLow along with all data.
            if (yMax < 0.005)
            {
                handleMaxTooLow(Program.gValues);
            }
            // Interactive runs may override the Y maximum; non-numeric input is ignored, and any
            // exception leaves the automatic scale in place.
            if (Program.optionsInUse.cbxUserSetScale.Checked && !Program.bBatchMode)
            {
                try
                {
                    string newYMax = Util.ask("Enter Y Max:", gsnwcTimeSeries.Chart.Grid.AxisY.GetActiveMaxValue().ToString());
                    if (Stats.isNumber(newYMax))
                    {
                        gsnwcTimeSeries.Chart.Grid.AxisY.AxisScale = GraphicsServer.GSNet.Charting.AxisScaleType.Linear;
                        gsnwcTimeSeries.Chart.Grid.Axis3DY.AxisScale = GraphicsServer.GSNet.Charting.AxisScaleType.Linear;
                        gsnwcTimeSeries.Chart.Grid.AxisY.MaxAxisValueUser = double.Parse(newYMax);
                        gsnwcTimeSeries.Chart.Grid.Axis3DY.MaxAxisValueUser = gsnwcTimeSeries.Chart.Grid.AxisY.MaxAxisValueUser;
                    }
                }
                catch (Exception) { }
            }
            // The label format follows axisMax, and the layout is recalculated so the limit lines
            // below are placed on the final axis.
            gsnwcTimeSeries.Chart.Grid.AxisY.LabelFormatMask = Util.getFormatString(axisMax);
            gsnwcTimeSeries.Chart.Grid.Axis3DY.LabelFormatMask = Util.getFormatString(axisMax);
            gsnwcTimeSeries.Chart.RecalcLayout();

            // Lines are drawn at the rounded limits and labelled with the same strings used in the
            // summary table.
            addLine(yMax, sScreenedLimit, "Limit", StringAlignment.Center, StringAlignment.Center, 0, false, false);
            Log.log("Limit = " + yMax.ToString());
            if (twoLimits)
            {
                addLine(yMin, sScreenedLimit2, "Limit", StringAlignment.Center, StringAlignment.Center, 0, false, false);
                Log.log("Lower limit = " + yMin.ToString());
            }

            GraphicsServer.GSNet.Charting.Annotation m = new GraphicsServer.GSNet.Charting.Annotation("explanatory");
            m.Text = explanation;
            // The most-recent note appears only when single-value comparison is in effect and some
            // downgradient point actually had several values.
            if (!Program.optionsInUse.tl_cbxCompareAllPoints.Checked & compliancePointInOrderedSet)
                m.Text += "  Most recent observation is compared with limit.";
            if (sChartNote != "")
                m.Text += "  " + sChartNote + ".  ";
            else
            {
                // Without an all-censored note, the text describes the limit, e.g. "Limit is
                // highest of 20 background values." plus the ND percentage when any value is
                // censored.
                m.Text += "  " + (twoLimits ? "Limits are " : "Limit is ");
                m.Text += twoLimits ? "highest and lowest " : "highest ";
                m.Text += "of " + i.ToString() + " background values.  ";
                if (propNds > 0)
                    m.Text += Util.autoFormat(propNds) + "% NDs.  ";
            }
            // Coverage is reported at three fixed alphas for the same n and tail count.
            m.Text += Util.autoFormat(100f * Stats.covFromAlpha(0.01, i, twoLimits)) + "% coverage at alpha=0.01;  ";
            m.Text += Util.autoFormat(100f * Stats.covFromAlpha(0.05, i, twoLimits)) + "% coverage at alpha=0.05;  ";
            m.Text += Util.autoFormat(100f * Stats.covFromAlpha(0.5, i, twoLimits)) + "% coverage at alpha=0.5.  ";
            if (double.IsNaN(alpha))
                m.Text += "Report alpha < 0.0001.";
            else
                m.Text += "Report alpha = " + Util.autoFormat(alpha) + (twoLimits ? " (" + Util.autoFormat(alpha / 2f) + " per tail)" : "") + ".";
            if (Program.optionsInUse.tl_cbxRemoveOutliers.Checked)
                m.Text += Outliers.autoOutlierText();
            m.TextFormat.Font = new System.Drawing.Font(ini.fontFamGraph, 9.0f * Program.optionsInUse.fFontScale);
            m.Location = new Point(33, (int)(370));
            m.Size = new Size((int)(677 ), (int)(110 ));
            m.AutoSizeText = false;
            m.Anchor = GraphicsServer.GSNet.Charting.GSAnchorStyles.Bottom;
            gsnwcTimeSeries.Chart.AnnotationList.Add(m);
            Log.log(m.Text);
            // The verdict is shown only when compliance data exists; bExceeds was set during the
            // comparison loop.
            if (Program.gValues.Count - i > 0)
            {
                GraphicsServer.GSNet.Charting.Annotation outText = new GraphicsServer.GSNet.Charting.Annotation("exceeds");
                outText.Text = (bExceeds ? "Exceeds" : "Within") + " Limit" + (twoLimits ? "s" : "");
                // Interwell verdicts list exceeding points until the text passes 65 characters,
                // then append "..."; the final Remove trims the last character so the list does
                // not end in a comma.
                if (bExceeds && !bIntra)
                {
                    outText.Text += ": ";
                    foreach (string s in exceedingMPs)
                    {
                        if (outText.Text.Length > 65)
                        {
                            outText.Text += "...";
                            break;
                        }
                        outText.Text += " " + s + ",";
                    }
                    outText.Text = outText.Text.Remove(outText.Text.Length - 1);
                }
                Log.log(outText.Text);
                outText.TextFormat.Font = new System.Drawing.Font(ini.fontFamGraph, 9.0f * Program.optionsInUse.fFontScale);
                // Placed just above the plot grid, with a transparent background.
                outText.Location = new Point(0, gsnwcTimeSeries.Chart.Grid.Location.Y - 10);
                outText.Size = new Size(260, 26);
                outText.Background.Transparency = 100;
                outText.AutoSizeText = false;
                gsnwcTimeSeries.Chart.AnnotationList.Add(outText);
            }
            return true;
        }
    }
}
