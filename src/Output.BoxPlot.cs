/*
 * Draws a box plot with one box per selected monitoring point and records summary statistics for
 * each point. BoxPlot filters the shared value store to active data and computes each point's
 * statistics. It writes them to the summary table and the log, appends six summary data points per
 * point back into the store, and binds the quartile and extreme arrays to a single chart series.
 * It then settles the Y axis in order: an optional caller maximum, an optional user prompt, then
 * the chart's own active range. Program.gValues, Program.alstExtraRows and form fields such as
 * aiNs, ad50s and adMeans are shared with the rest of the form.
 */
namespace Belrilin
{
    using GraphicsServer;
    using GraphicsServer.GSNet;
    using GraphicsServer.GSNet.Charting;
    using GraphicsServer.GSNet.SeriesData;
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.IO.Compression;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    public partial class Output : Form
    {
        /// <summary>
        /// Builds the box plot for the current constituent; fMax caps the Y axis unless it equals
        /// double.MinValue, which means no cap. The method mutates Program.gValues twice: it
        /// appends summary points, and for annual or seasonal headers it filters the store again.
        /// </summary>
        public void BoxPlot(double fMax)
        {
            // Fresh 256-slot array so non-detect text from an earlier plot does not carry into
            // this one.
            astrExtraWellText = new string[0x100];
            Log.log("Running Box Plot, Constituent = " + Program.currentConstituent, Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);
            // Replaces the shared store with only its active points, so every statistic below is
            // computed from active data.
            Program.gValues = Program.gValues.getActiveData();
            this.addStandardText(gsnwcTimeSeries);
            gsnwcTimeSeries.Chart.ChartType = ChartType.BOXPLOT;
            gsnwcTimeSeries.Chart.Grid.Size = new Size(660, ini.BOX_PLOT__GRID_HEIGHT);
            if (Program.optionsInUse.cbx3D.Checked)
            {
                gsnwcTimeSeries.Chart.Grid.Border.EdgeEffectType = EdgeEffectType.Glass;
                gsnwcTimeSeries.Chart.Grid.Border.GradientDropShadowColor = Color.Gray;
                gsnwcTimeSeries.Chart.Grid.Border.ShadowDistance = 20;
                gsnwcTimeSeries.Chart.Grid.Size = new Size(600, 370);
                gsnwcTimeSeries.Chart.Grid.Location = new Point(0x47, 0x4b);
                gsnwcTimeSeries.Chart.Grid.MarginAxisBottom = 1;
                gsnwcTimeSeries.Chart.Grid.MarginAxisTop = 1;
                gsnwcTimeSeries.Chart.Grid.MarginAxisLeft = 1;
                gsnwcTimeSeries.Chart.Grid.Border.EdgeEffectType = EdgeEffectType.Solid;
                gsnwcTimeSeries.Chart.Grid.MarginAxisRight = 1;
                gsnwcTimeSeries.Chart.SetGridLeftTitle(" ");
            }
            gsnwcTimeSeries.Chart.Legend.IsVisible = false;
            gsnwcTimeSeries.Chart.RemoveAllSeries();
            Series series = new Series("Box");
            // Each array has 256 slots, one per selected point plus the trailing blank entry, so
            // up to 255 points fit.
            double[] minimums = new double[0x100];
            double[] lowerQuartiles = new double[0x100];
            double[] positions = new double[0x100];
            double[] upperQuartiles = new double[0x100];
            double[] maximums = new double[0x100];
            int index = 0;
            ArrayList list = Program.gValues.selectedMPIndices();
            foreach (int mpIndex in Program.gValues.selectedMPIndices())
            {
                MonitoringPoint point = MonitoringPoint.ampMPs[mpIndex];
                DataStore data = Program.gValues.getThisMP(mpIndex);
                // Non-detect percentage for this point; it is reused for the label text and again
                // in the table and log rows.
                double percentNonDetects = data.percentNDs(true, false);
                aiNs[index] = data.Count;
                double[] values = data.toDoubleArray(false);
                minimums[index] = Stats.min(values);
                lowerQuartiles[index] = Stats.lowerQuartile(values);
                ad50s[index] = Stats.median(values);
                adMeans[index] = Stats.average(values);
                upperQuartiles[index] = Stats.upperQuartile(values);
                maximums[index] = Stats.max(values);
                // Fences sit three interquartile ranges beyond the quartiles; for example, with
                // lowerQ 2 and upperQ 5 the range is 3, giving an upper bound of 14 and a lower
                // bound of -7.
                adUpperBound[index] = upperQuartiles[index] + (3.0 * (upperQuartiles[index] - lowerQuartiles[index]));
                adLowerBound[index] = lowerQuartiles[index] - (3.0 * (upperQuartiles[index] - lowerQuartiles[index]));
                if (percentNonDetects > 0.0)
                {
                    // The cast truncates rather than rounds, so 12.7 percent becomes " 12%nds".
                    astrExtraWellText[index] = " " + ((int) percentNonDetects).ToString() + "%nds";
                }
                // Row values in order are n, mean, standard deviation, standard error (deviation
                // over the square root of n, so deviation 4 with n 16 gives 1), median, lower and
                // upper quartile, min, max and percent non-detects.
                Program.currentSummaryTable.AddOneRow(point.strName, "'" + aiNs[index].ToString() + "','" + Util.autoFormat(adMeans[index]) + "','" + Util.autoFormat(Stats.standardDeviation(values)) + "','" + Util.autoFormat(Stats.standardDeviation(values) / Math.Sqrt((double) aiNs[index])) + "','" + Util.autoFormat(ad50s[index]) + "','" + Util.autoFormat(lowerQuartiles[index]) + "','" + Util.autoFormat(upperQuartiles[index]) + "','" + Util.autoFormat(minimums[index]) + "','" + Util.autoFormat(maximums[index]) + "','" + Util.autoFormat(data.percentNDs(true, false)) + "',' ',true");
                Log.log(string.Concat(new object[] { point.strName, " n=", aiNs[index], " mean=", Util.autoFormat(adMeans[index]), " stddev=", Util.autoFormat(Stats.standardDeviation(values)), " stderr=", Util.autoFormat(Stats.standardDeviation(values) / Math.Sqrt((double) aiNs[index])), " median=", Util.autoFormat(ad50s[index]), " lowerQ=", Util.autoFormat(lowerQuartiles[index]), " upperQ=", Util.autoFormat(upperQuartiles[index]), " min=", Util.autoFormat(minimums[index]), " max=", Util.autoFormat(maximums[index]), " %nds=", Util.autoFormat(data.percentNDs(true, false)) }));
                // The template copies the point's first value, so each selected point must hold at
                // least one value; cloning leaves the original value untouched.
                DataPoint template = data[0].clone();
                template.userFlags = "";
                template.altval = null;
                DataPoint summaryPoint = template.clone();
                // Parsing the formatted text stores the value rounded exactly as it is displayed,
                // so the stored number matches the table.
                summaryPoint.fTransformedVal = double.Parse(Util.autoFormat(ad50s[index]));
                // The six summary points get consecutive dateOffset values in a fixed order:
                // median, lower quartile, upper quartile, min, max, mean.
                summaryPoint.dateOffset = 0xc351;
                Program.gValues.Add(summaryPoint);
                summaryPoint = template.clone();
                summaryPoint.fTransformedVal = double.Parse(Util.autoFormat(lowerQuartiles[index]));
                summaryPoint.dateOffset = 0xc352;
                Program.gValues.Add(summaryPoint);
                summaryPoint = template.clone();
                summaryPoint.fTransformedVal = double.Parse(Util.autoFormat(upperQuartiles[index]));
                summaryPoint.dateOffset = 0xc353;
                Program.gValues.Add(summaryPoint);
                summaryPoint = template.clone();
                summaryPoint.fTransformedVal = double.Parse(Util.autoFormat(minimums[index]));
                summaryPoint.dateOffset = 0xc354;
                Program.gValues.Add(summaryPoint);
                summaryPoint = template.clone();
                summaryPoint.fTransformedVal = double.Parse(Util.autoFormat(maximums[index]));
                summaryPoint.dateOffset = 0xc355;
                Program.gValues.Add(summaryPoint);
                summaryPoint = template.clone();
                summaryPoint.fTransformedVal = double.Parse(Util.autoFormat(adMeans[index]));
                summaryPoint.dateOffset = 0xc356;
                Program.gValues.Add(summaryPoint);
                // X positions are 1-based, so the first point's box sits at 1.
                positions[index] = index + 1;
                index++;
            }
            // Appends a zeroed blank entry after the last point, at position n+1, which pads the X
            // axis with one empty category.
            minimums[index] = 0.0;
            lowerQuartiles[index] = 0.0;
            ad50s[index] = 0.0;
            upperQuartiles[index] = 0.0;
            maximums[index] = 0.0;
            aiNs[index] = 0;
            positions[index] = index + 1;
            index++;
            // The series takes the upper quartile as its Y value, the lower quartile and minimum
            // as the low markers, and the maximum as the high marker; median and mean are not
            // bound to the chart.
            ArrayDataProvider minimumProvider = new ArrayDataProvider(minimums);
            series.BindComponent(SeriesComponent.LowLowMarkerYValues, minimumProvider, string.Empty);
            ArrayDataProvider upperQuartileProvider = new ArrayDataProvider(upperQuartiles);
            series.BindComponent(SeriesComponent.YValues, upperQuartileProvider, string.Empty);
            ArrayDataProvider lowerQuartileProvider = new ArrayDataProvider(lowerQuartiles);
            series.BindComponent(SeriesComponent.LowMarkerYValues, lowerQuartileProvider, string.Empty);
            ArrayDataProvider maximumProvider = new ArrayDataProvider(maximums);
            series.BindComponent(SeriesComponent.HighMarkerYValues, maximumProvider, string.Empty);
            ArrayDataProvider positionProvider = new ArrayDataProvider(positions);
            series.BindComponent(SeriesComponent.XValues, positionProvider, string.Empty);
            gsnwcTimeSeries.Chart.RemoveAllSeries();
            gsnwcTimeSeries.Chart.AddSeries(series);
            SeriesDrawing drawing = gsnwcTimeSeries.Chart.GetSeriesDrawing(0);
            drawing.MarkerLine.Color = Program.optionsInUse.cbxBlackAndWhiteOutput.Checked ? Color.Black : Color.MidnightBlue;
            // The box fill is white in black-and-white output, otherwise the program's bar colour.
            drawing.ColorCloseLower = Program.optionsInUse.cbxBlackAndWhiteOutput.Checked ? Color.White : Program.clrBarColor;
            // index was already advanced past the trailing blank entry, so the hidden point is the
            // slot just before it, which holds the zeroed blank entry.
            drawing.HideDataPoint(index - 1);
            gsnwcTimeSeries.Chart.Grid.AxisX.AxisMode = AxisMode.Label;
            gsnwcTimeSeries.Chart.Grid.AxisX.MajorTickCount = 1;
            gsnwcTimeSeries.Chart.Grid.AxisX.LabelProperties.TextTransparency = 0x64;
            gsnwcTimeSeries.Chart.Grid.AxisY.LabelProperties.TextTransparency = 0;
            // The label format is derived from the user maximum as it stands before the layout
            // below recalculates it.
            gsnwcTimeSeries.Chart.Grid.AxisY.LabelFormatMask = Util.getFormatString(gsnwcTimeSeries.Chart.Grid.AxisY.MaxAxisValueUser);
            gsnwcTimeSeries.Chart.Grid.Axis3DY.LabelFormatMask = Util.getFormatString(gsnwcTimeSeries.Chart.Grid.AxisY.MaxAxisValueUser);
            gsnwcTimeSeries.Chart.Grid.AxisY.LabelProperties.Font = new Font(ini.fontFamGraph, 8f * Program.optionsInUse.fFontScale);
            Annotation gridLeftTitle = gsnwcTimeSeries.Chart.GetGridLeftTitle();
            // Both dimensions scale with the font scale; at 1.5 the title becomes 22 by 300,
            // because 22.5 is truncated.
            gridLeftTitle.Size = new Size((int)(15f * Program.optionsInUse.fFontScale), (int)(200f * Program.optionsInUse.fFontScale));
            gridLeftTitle.Location = new Point(gridLeftTitle.Location.X, 170);
            SeriesDrawing seriesDrawing = gsnwcTimeSeries.Chart.GetSeriesDrawing(0);
            seriesDrawing.MarkerLine.Color = Color.Black;
            seriesDrawing.MarkerLine.Thickness = 1f;
            seriesDrawing.CandleStickBoxWidth = 0x15;
            for (int i = 0; i < seriesDrawing.GetSeries().DataPointCount(SeriesComponent.XValues); i++)
            {
                seriesDrawing.SetUserMarkerToolTip(i, "");
                seriesDrawing.SetUserMarkerToolTip(i, "");
                seriesDrawing.SetUserMarkerToolTip(i, "");
            }
            // The INI value is compared case-insensitively; when it is FALSE the grid grows 6
            // percent taller, so a height of 400 becomes 424.
            if (Program.getFromINI("BOX_PLOT", "DIAGONAL_LABELS", "TRUE").ToUpper() == "FALSE")
            {
                gsnwcTimeSeries.Chart.Grid.Size = new Size(gsnwcTimeSeries.Chart.Grid.Size.Width, (int)(gsnwcTimeSeries.Chart.Grid.Size.Height * 1.06));
            }
            // The layout is recalculated before and after setting the maximum so the axis applies
            // the new user value; any failure is only logged.
            if (fMax != double.MinValue)
            {
                try
                {
                    gsnwcTimeSeries.Chart.RecalcLayout();
                    gsnwcTimeSeries.Chart.Grid.AxisY.AxisScale = AxisScaleType.LINEAR;
                    gsnwcTimeSeries.Chart.Grid.AxisY.MaxAxisValueUser = fMax;
                    gsnwcTimeSeries.Chart.RecalcLayout();
                }
                catch (Exception exception)
                {
                    Log.log("ERROR1 in Output.boxPlot(): " + exception.Message);
                }
            }
            // Prompts for both limits only in interactive runs; the defaults are the current
            // active range, and unparsable input is silently ignored, leaving earlier values in
            // place.
            if (Program.optionsInUse.cbxUserSetScale.Checked && !Program.bBatchMode)
            {
                try
                {
                    gsnwcTimeSeries.Chart.RecalcLayout();
                    gsnwcTimeSeries.Chart.Grid.AxisY.AxisScale = AxisScaleType.LINEAR;
                    gsnwcTimeSeries.Chart.Grid.AxisY.MaxAxisValueUser = double.Parse(Util.ask("Enter Y Max:", gsnwcTimeSeries.Chart.Grid.AxisY.GetActiveMaxValue().ToString()));
                    gsnwcTimeSeries.Chart.Grid.AxisY.MinAxisValueUser = double.Parse(Util.ask("Enter Y Min:", gsnwcTimeSeries.Chart.Grid.AxisY.GetActiveMinValue().ToString()));
                    gsnwcTimeSeries.Chart.RecalcLayout();
                }
                catch (Exception)
                {
                }
            }
            // Freezes the active range into the user limits so later layout passes keep the
            // current Y range; the settings hash is taken only after this final range is set.
            gsnwcTimeSeries.Chart.RecalcLayout();
            gsnwcTimeSeries.Chart.Grid.AxisY.MaxAxisValueUser = gsnwcTimeSeries.Chart.Grid.AxisY.GetActiveMaxValue();
            gsnwcTimeSeries.Chart.Grid.AxisY.MinAxisValueUser = gsnwcTimeSeries.Chart.Grid.AxisY.GetActiveMinValue();
            gsnwcTimeSeries.Chart.Grid.AxisY.AxisScale = AxisScaleType.LINEAR;
            fRecentBoxPlotHashedSettings = this.hashedSettings();
            this.addDiagonalLabels();
            // For annual or seasonal headers, every point whose year differs from the fixed marker
            // year is deactivated and then dropped from the shared store, and the window cannot be
            // maximised.
            if (Program.header.ToLower().Contains("annual") || Program.header.ToLower().Contains("seasonal"))
            {
                foreach (DataPoint dataPoint in Program.gValues)
                {
                    if (dataPoint.date.Year != 0x270f)
                    {
                        dataPoint.active = false;
                    }
                }
                Program.gValues = Program.gValues.getActiveData();
                this.MaximizeBox = false;
            }
            // Seasonal, annual and background headers all turn off the combined data page.
            if ((Program.header.ToLower().Contains("seasonal") || Program.header.ToLower().Contains("annual")) || Program.header.ToLower().Contains("background"))
            {
                this.bUseCombinedDataPage = false;
            }
            // These row labels follow the same order as the six summary points appended for each
            // monitoring point.
            Program.alstExtraRows.Clear();
            Program.alstExtraRows.Add("Median");
            Program.alstExtraRows.Add("LowerQ.");
            Program.alstExtraRows.Add("UpperQ.");
            Program.alstExtraRows.Add("Min");
            Program.alstExtraRows.Add("Max");
            Program.alstExtraRows.Add("Mean");
            this.addLimitFromDB(new Stats.Transformation(Stats.Transformation.WhatTransformation.None));
        }

        /// <summary>
        /// Replaces the shared status window and shows it modally, so the call blocks until that
        /// dialog closes.
        /// </summary>
        private void statusStart()
        {
            Program.status = new Status();
            Program.status.ShowDialog();
        }
    }
}
