/*
 * Builds the seasonality report page, either for one monitoring point or for all points pooled
 * together when the header contains "Combined". It deseasonalizes the active data and draws the
 * original and deseasonalized values as two lines on the time-series chart. Beside that chart, on
 * the bar-graph control, it draws a min/quartile/max box and a median mark for each series, using
 * the same Y range. A Kruskal-Wallis test on the seasonal groups fills a text box above the chart
 * and adds a row to the current summary table. Finally the deseasonalized points are tagged with a
 * newly appended monitoring point. In the single-point case they are also merged into
 * Program.gValues. State passes through Program statics (header, gValues, options) and the form
 * fields bIntra, bExceeds and npanova.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;  // for MetaFile and ImageFormat
using GraphicsServer.GSNet.SeriesData;
using GraphicsServer.GSNet.Charting;
using System.Drawing.Text;



namespace Belrilin
{
    public partial class Output : Form
    {

        /// <summary>
        /// Expects Program.gValues to hold the values to analyse and Program.header to name the
        /// report. A header containing "Combined" switches to pooled analysis. Side effects: it
        /// rewrites Program.header, replaces Program.gValues with its active subset, grows
        /// MonitoringPoint.ampMPs by one, and adds a summary row.
        /// </summary>
        public void seasonality()
        {
            setUpBarGraph();
            // The same "Combined" test is repeated several times later in the method. Only the
            // single-point branch rewrites the header, and it does so to "Seasonality: " plus a
            // name, so these tests keep choosing the same case.
            bIntra = !Program.header.Contains("Combined");
            this.WindowState = FormWindowState.Normal;
            string strLocation; 
            if (Program.header.Contains("Combined")) strLocation = "Combined";
            else {
                // The name comes from the first value in Program.gValues, read before the
                // active-data filter below. It labels both the page header and the summary row.
                strLocation = Program.gValues[0].MP.strName;
                Program.header = "Seasonality: " + strLocation;
            }

            // bUseCombinedDataPage is set to the opposite of the option to show deselected values
            // on data pages.
            bUseCombinedDataPage = !Program.optionsInUse.cbxShowDeselectedValuesDataPages.Checked;
            strTitleSecondLine = "";

            Log.log("Running " + Program.header + ", Constituent = " + Program.currentConstituent, Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);

            // make sure we're dealing only with active data
            Program.gValues = Program.gValues.getActiveData();

            // This empty store is replaced on both branches. Only the null/empty check after them
            // decides whether the report continues.
            DataStore deseasData = new DataStore();
            if(Program.header.Contains("Combined"))
            {
                // Pooling works on a clone. Every point's MPIndex is set to 0, so deseasonalize
                // receives a single index value across all points. Program.gValues itself is what
                // the plots and the test below use.
                DataStore dstmp = Program.gValues.clone();
                foreach (DataPoint d in dstmp)
                    d.MPIndex = 0;

                deseasData = Stats.deseasonalize(dstmp, Stats.DeseasOutputType.CreateNewReturnValue, false, false, false);
            }
            else
                deseasData = Stats.deseasonalize(Program.gValues, Stats.DeseasOutputType.CreateNewReturnValue, false, false, false);

            // A null or empty result ends the report early, with a log entry and a cleared header.
            // Nothing has been charted or added to the summary at that point.
            if((deseasData == null) || (deseasData.Count == 0))
            {
                Log.log("REPORT NOT PRODUCED: unable to get deseasonalized values", Log.LogPriority.d_alsoBatchLog);
                Program.header = "";
                return;
            }

            // make sure we're viewing objects using their corresponding controls
            addStandardText(gsnwcTimeSeries);
            Util.showWindowInvisibly(this, 1);

            // Set chart type
            gsnwcTimeSeries.Chart.ChartType = ChartType.eLine;
            // Removing all series first means GetSeriesDrawing(0) and GetSeriesDrawing(1) below
            // refer to the original and deseasonalized series, in the order they are added here.
            gsnwcTimeSeries.Chart.RemoveAllSeries();
            Series OriginalSeries = new Series("Original");
            // xx holds the original values. It is reused for the shared Y range, the first box and
            // the first median.
            double[] xx = Program.gValues.toDoubleArray(false);
            IDataProvider pro = new ArrayDataProvider(xx);
            OriginalSeries.BindComponent(SeriesComponent.eYValues, pro, string.Empty);
            pro = new ArrayDataProvider(Program.gValues.toDateTimeArray());
            OriginalSeries.BindComponent(SeriesComponent.eXValuesAsDateTime, pro, string.Empty);
            gsnwcTimeSeries.Chart.AddSeries(OriginalSeries);

            Series deseasonalizedSeries = new Series("Deseas.");
            // xd holds the deseasonalized values. It feeds the second line, the second box and the
            // second median.
            double[] xd = deseasData.toDoubleArray(true);
            pro = new ArrayDataProvider(xd);
            deseasonalizedSeries.BindComponent(SeriesComponent.eYValues, pro, string.Empty);
            pro = new ArrayDataProvider(deseasData.toDateTimeArray());
            deseasonalizedSeries.BindComponent(SeriesComponent.eXValuesAsDateTime, pro, string.Empty);
            gsnwcTimeSeries.Chart.AddSeries(deseasonalizedSeries);

            double dAxisHeight = 300;
            // The Y range covers both series so neither line is clipped. The same xmin and xmax
            // are later applied to the box chart so its scale matches.
            double xmin = Math.Min(Stats.min(xd), Stats.min(xx)),
                   xmax = Math.Max(Stats.max(xd), Stats.max(xx));
            Util.smooth(ref xmin, ref xmax); 
            // watch for all data points equal
            if (xmin == xmax)
            {
                // Equal limits would give a zero-height axis, so the range becomes 0 to twice the
                // value. For example, if all values are 5 after smoothing, the axis runs from 0 to
                // 10.
                xmin = 0;
                xmax *= 2;
            }

            gsnwcTimeSeries.Chart.Grid.AxisY.MinAxisValueUser = xmin;
            gsnwcTimeSeries.Chart.Grid.AxisY.MaxAxisValueUser = xmax;
            gsnwcTimeSeries.Chart.Grid.AxisY.AxisScale = AxisScaleType.eLinearAutoLinear;
            gsnwcTimeSeries.Chart.Grid.AxisY.DrawingOrigin = DrawingOrigin.eLeftBottom;
            gsnwcTimeSeries.Chart.Grid.AxisX.MajorTickCount = 3;

            // The grid sits at (40,170) and is 400 by 300 pixels. The pooled-data cover box and
            // the bar graph's vertical placement below are set against this area.
            gsnwcTimeSeries.Chart.Grid.Size = new Size(400, (int)dAxisHeight);
            gsnwcTimeSeries.Chart.Grid.Location = new Point(40, 170);

            gsnwcTimeSeries.Chart.Legend.Location = new Point(400, 220);
            gsnwcTimeSeries.Chart.Legend.Size = new Size(80, (int)200);
            gsnwcTimeSeries.Chart.Legend.BoxAlignment = LegendBoxAlignment.eFixedLocation;

            // The label format for both Y axes is chosen from the upper axis limit alone.
            gsnwcTimeSeries.Chart.Grid.AxisY.LabelFormatMask = Util.getFormatString(gsnwcTimeSeries.Chart.Grid.AxisY.MaxAxisValueUser);
            gsnwcTimeSeries.Chart.Grid.Axis3DY.LabelFormatMask = Util.getFormatString(gsnwcTimeSeries.Chart.Grid.AxisY.MaxAxisValueUser);

            // format axes
            gsnwcTimeSeries.Chart.Grid.AxisY.LabelProperties.Font = new Font(ini.fontFamGraph, 8);
            gsnwcTimeSeries.Chart.Grid.MarginAxisLeft = 60;

            // Add Left Title
            gsnwcTimeSeries.Chart.SetGridLeftTitle(Util.getUnits(Program.currentConstituent));

            // Turn off buttons
            gsnwcTimeSeries.EnableCopyButton = false;
            gsnwcTimeSeries.EnablePrintButton = false;
            gsnwcTimeSeries.EnableSaveButton = false;

            // move title
            Annotation title = gsnwcTimeSeries.Chart.GetGridLeftTitle();
            title.Size = new Size(15, (int)(200));

            // The left title is made 15 by 200 pixels and moved 140 pixels down from where the
            // chart placed it.
            title.Location = new Point(title.Location.X, title.Location.Y + 140);

            // Drawing 0 is the original line, always black. Drawing 1 is the deseasonalized line,
            // 2 pixels thick and in the intra color unless black-and-white output is on.
            SeriesDrawing sdOriginal = gsnwcTimeSeries.Chart.GetSeriesDrawing(0);
            sdOriginal.MarkerLine.Color = Color.Black;
            sdOriginal.MarkerLine.Thickness = Program.optionsInUse.cbxThickPlotLines.Checked ? 2 : 1;
            SeriesDrawing sdDeseasonalized = gsnwcTimeSeries.Chart.GetSeriesDrawing(1);
            sdDeseasonalized.MarkerLine.Color
                = Program.optionsInUse.cbxBlackAndWhiteOutput.Checked
                ? Color.Black
                : Program.clrDefaultIntraColor;
            sdDeseasonalized.MarkerLine.Thickness = 2;

            if (Program.header.Contains("Combined")) 
            {
                // For pooled data, a box at (20,170), 470 by 300 pixels, is laid over the
                // 400-by-300 grid area. It lists the monitoring points included in the analysis.
                Annotation ann = new Annotation("Cover");
                ann.Text = Program.strMP + "s included in this analysis: " 
                    + Program.gValues.selectedMPNamesCommaDelimited(450).Replace(",", ", ");
                ann.TextFormat.Font = new Font(FontFamily.GenericSerif, 10 * Program.optionsInUse.fFontScale);
                ann.TextFormat.VerticalAlignment = StringAlignment.Center;
                ann.TextFormat.HorizontalAlignment = StringAlignment.Center;
                ann.Location = new Point(20, 170);
                ann.Size = new Size(470, (int)dAxisHeight);
                ann.AutoSizeText = false;
                gsnwcTimeSeries.Chart.AnnotationList.Add(ann);
                gsnwcTimeSeries.Chart.RecalcLayout();
            }

            // Place 2nd and 3rd graphs 
            gsnwcBarGraph.Size = new Size(gsnwcBarGraph.Width, gsnwcTimeSeries.Height);
            gsnwcBarGraph.Location = new Point(gsnwcBarGraph.Location.X, gsnwcTimeSeries.Location.Y);
            gsnwcBarGraph.Chart.Size = new Size(gsnwcBarGraph.Chart.Size.Width, gsnwcTimeSeries.Chart.Size.Height);

                Annotation summaryText = new Annotation("Anova");
                // Groups the active values by season. The 3 matches the minimum of three
                // observations per group stated in the message below. A null result means no test
                // can run.
                DataStore dsSeasonalData = Stats.getSeasonalData(Program.gValues, 3);

                // perform anova
                if (dsSeasonalData == null)
                {
                    // No test runs, so statistics left by an earlier run are cleared for the summary row.
                    npanova.hPrime = npanova.chi_square = 0;
                    npanova.df_aka_nGroups_minus_1 = 0;
                    summaryText.Text = "Data set is of insufficient size to test for seasonality " +
                                       "(non-parametric ANOVA requires a minimum of three observations per group, i.e. season).";
                    Log.log(summaryText.Text);
                    summaryText.Text += Environment.NewLine + Environment.NewLine 
                                            + Environment.NewLine + Environment.NewLine;
                }
                else
                {
                    // Runs Kruskal-Wallis at alpha 0.05. The h, hPrime, chi_square,
                    // df_aka_nGroups_minus_1 and nTieGroups values read below all come from this
                    // call.
                    npanova.run(dsSeasonalData, 0.05f);


                    string signif, conclusion, ifpart;
                    // significant() chooses the wording. Only this branch sets bExceeds, which the
                    // summary row reports as "Yes".
                    if (npanova.significant())
                    {
                        signif = "greater than";
                        conclusion = "SEASONALITY";
                        ifpart = "at least one";
                        bExceeds = true;
                    }
                    else
                    {
                        signif = "less than or equal to";
                        conclusion = "NO SEASONALITY";
                        ifpart = "no";
                    }
                    summaryText.Text = "For the selected data, the Kruskal-Wallis test indicates " + conclusion + " at the 5% significance level." +
                                        "  Because the calculated Kruskal-Wallis statistic is " + signif + " the Chi-squared value, we conclude " +
                                        "that " + ifpart + " season has a significantly different median concentration of this constituent than any other season.";
                    summaryText.Text += Environment.NewLine + "Calculated Kruskal-Wallis statistic = " + Util.autoFormat(npanova.hPrime);
                    summaryText.Text += Environment.NewLine + "Tabulated Chi-Squared value = " + npanova.chi_square + " with "
                                        + npanova.df_aka_nGroups_minus_1 + " degrees of freedom at the 5% significance level.";
                    // The headline statistic printed above is always hPrime. When tie groups
                    // exist, the unadjusted H and the adjusted H' are also listed separately.
                    summaryText.Text += Environment.NewLine + "There were " + npanova.nTieGroups + " groups of ties in the data" 
                                        + (npanova.nTieGroups > 0 ? ", consequently the Kruskal-Wallis statistic (H) was adjusted.  The adjusted statistic (H') was utilized to determine if the medians were equal." 
                                        : ", so no adjustment to the Kruskal-Wallis statistic (H) was necessary.");
                    if (npanova.nTieGroups > 0)
                    {
                        summaryText.Text += Environment.NewLine + "Kruskal-Wallis statistic (H) = " + Util.autoFormat(npanova.h);
                        summaryText.Text += Environment.NewLine + "Adjusted Kruskal-Wallis statistic (H') = " + Util.autoFormat(npanova.hPrime);
                    }
                }

                summaryText.TextFormat.Font = new Font(FontFamily.GenericSerif, 8 * Program.optionsInUse.fFontScale);
                // Horizontal rules above and below the text are added only at a font scale of 1 or
                // less.
                if (Program.optionsInUse.fFontScale <= 1)
                    summaryText.Text = "________________________________________________________________________________________________________________________" + Environment.NewLine + Environment.NewLine
                                    + summaryText.Text + Environment.NewLine
                                    + "________________________________________________________________________________________________________________________";
                // put the text in a box
                summaryText.Location = new Point(6, 50);
                // The box sits at (6,50), spans the chart width minus 40 pixels, and is 140 pixels
                // high. This keeps it above the grid, which starts at y=170.
                summaryText.Size = new Size(gsnwcTimeSeries.Chart.Size.Width - 40, 140);
                summaryText.AutoSizeText = false;
                gsnwcTimeSeries.Chart.AnnotationList.Add(summaryText);
                gsnwcTimeSeries.Chart.RecalcLayout();

            // calc orig values for boxplot
            Series seriesOriginalBox = new Series("Box");
            // Each array has one entry per series: index 0 is the original data and index 1 the
            // deseasonalized data. In the candlestick, Low is the minimum, Open the lower
            // quartile, Close the upper quartile and High the maximum. Note that the variable
            // named high holds the lower quartiles and low holds the upper ones.
            double[] y = { Stats.min(xx), Stats.min(xd) };
            double[] high = { Stats.lowerQuartile(xx), Stats.lowerQuartile(xd) };
            double[] low = { Stats.upperQuartile(xx), Stats.upperQuartile(xd) };
            double[] end = { Stats.max(xx), Stats.max(xd) };
            // x has three positions while the value arrays have two. The third data point is
            // hidden on both series drawings further down.
            double[] x = { 1, 2, 3 };
                pro = new ArrayDataProvider(end);
                seriesOriginalBox.BindComponent(SeriesComponent.eHighValue, pro, string.Empty);
                pro = new ArrayDataProvider(y);
                seriesOriginalBox.BindComponent(SeriesComponent.eLowValue, pro, string.Empty);
                pro = new ArrayDataProvider(high);
                seriesOriginalBox.BindComponent(SeriesComponent.eOpenValue, pro, string.Empty);
                pro = new ArrayDataProvider(low);
                seriesOriginalBox.BindComponent(SeriesComponent.eCloseValue, pro, string.Empty);
                pro = new ArrayDataProvider(x);
                seriesOriginalBox.BindComponent(SeriesComponent.eXValuesAsDateTime, pro, string.Empty);
            
                // Box2 binds the median to all four candlestick components, so it draws as a flat
                // mark at each series' median inside its box.
                double medOrig = Stats.median(xx);
                double medDeseas = Stats.median(xd);
            Series seriesDeseasonalizedBox = new Series("Box2");
                y = new double[] { medOrig, medDeseas };
                high = new double[] { medOrig, medDeseas };
                low = new double[] { medOrig, medDeseas };
                end = new double[] { medOrig, medDeseas };
                pro = new ArrayDataProvider(y);
                seriesDeseasonalizedBox.BindComponent(SeriesComponent.eHighValue, pro, string.Empty);
                pro = new ArrayDataProvider(low);
                seriesDeseasonalizedBox.BindComponent(SeriesComponent.eLowValue, pro, string.Empty);
                pro = new ArrayDataProvider(high);
                seriesDeseasonalizedBox.BindComponent(SeriesComponent.eOpenValue, pro, string.Empty);
                pro = new ArrayDataProvider(end);
                seriesDeseasonalizedBox.BindComponent(SeriesComponent.eCloseValue, pro, string.Empty);
                pro = new ArrayDataProvider(x);
                seriesDeseasonalizedBox.BindComponent(SeriesComponent.eXValuesAsDateTime, pro, string.Empty);

            // Series 0 is the min/quartile/max box and series 1 the median mark, matching the
            // drawing indices used next.
            gsnwcBarGraph.Chart.RemoveAllSeries();
            gsnwcBarGraph.Chart.AddSeries(seriesOriginalBox);
            gsnwcBarGraph.Chart.AddSeries(seriesDeseasonalizedBox);
        
            // set up gsnwcBarGraph like original
            gsnwcBarGraph.Size = new Size(200, (int)dAxisHeight);
            gsnwcBarGraph.Chart.Grid.Size = new Size(200, (int)dAxisHeight);
            gsnwcBarGraph.Chart.Grid.Location = new Point(0, 0);

            // x is 500, and y is the time-series control's top plus its grid's top offset.
            // Together with the copied margins and the equal Y range, this lines the box scale up
            // with the line chart's scale.
            gsnwcBarGraph.Location = new Point(500, gsnwcTimeSeries.Location.Y + gsnwcTimeSeries.Chart.Grid.Location.Y);
            gsnwcBarGraph.Chart.ChartType = ChartType.eClusteredCandleStick;
            SeriesDrawing sdOriginal2 = gsnwcBarGraph.Chart.GetSeriesDrawing(0);
            sdOriginal2.MarkerLine.Color 
                = Program.optionsInUse.cbxBlackAndWhiteOutput.Checked 
                ? Color.Black 
                : Program.clrDefaultIntraColor;
            sdOriginal2.MarkerLine.Thickness = 1;
            // Boxes are 4 units wider than the library default. ColorCloseLower is white in
            // black-and-white output and the bar color otherwise.
            sdOriginal2.CandleStickBoxWidth = sdOriginal2.CandleStickBoxWidth + 4;
            sdOriginal2.ColorCloseLower = Program.optionsInUse.cbxBlackAndWhiteOutput.Checked 
                                        ? Color.White 
                                        : Program.clrBarColor;
            sdOriginal2.HideDataPoint(2);
            SeriesDrawing sdDeseasonalized2 = gsnwcBarGraph.Chart.GetSeriesDrawing(1);
            sdDeseasonalized2.MarkerLine.Color
                = Program.optionsInUse.cbxBlackAndWhiteOutput.Checked
                ? Color.Black
                : Program.clrDefaultIntraColor;
            sdDeseasonalized2.MarkerLine.Thickness = 1;
            sdDeseasonalized2.CandleStickBoxWidth = sdDeseasonalized2.CandleStickBoxWidth + 4;
            sdDeseasonalized2.ColorCloseLower
                = Program.optionsInUse.cbxBlackAndWhiteOutput.Checked 
                ? Color.White 
                : Program.clrBarColor;
            sdDeseasonalized2.HideDataPoint(2);
            
            gsnwcBarGraph.Chart.Grid.MarginAxisTop = gsnwcTimeSeries.Chart.Grid.MarginAxisTop;
            gsnwcBarGraph.Chart.Grid.MarginAxisBottom = gsnwcTimeSeries.Chart.Grid.MarginAxisBottom;


            gsnwcBarGraph.Chart.Grid.AxisX.AxisMode = AxisMode.eCategory;
            gsnwcBarGraph.Chart.Grid.AxisX.TickMode = TickMode.eAuto;
            gsnwcBarGraph.Chart.Grid.AxisY.AxisPosition = AxisPositionType.eLeft;
            gsnwcBarGraph.Chart.Grid.AxisX.AxisPosition = AxisPositionType.eBottom;
            // Y labels are fully transparent because the time-series chart beside it already shows
            // the same scale.
            gsnwcBarGraph.Chart.Grid.AxisY.LabelProperties.TextTransparency = 100;

            gsnwcBarGraph.Chart.Grid.AxisY.MinAxisValueUser = xmin;
            gsnwcBarGraph.Chart.Grid.AxisY.MaxAxisValueUser = xmax;
            gsnwcBarGraph.Chart.Grid.AxisY.AxisScale = AxisScaleType.eLinearAutoLinear;
            gsnwcBarGraph.Chart.Grid.AxisY.TickMode = TickMode.eConstantCount;
            // The tick count is copied from the time-series Y axis so the gridlines of both charts
            // fall at the same heights.
            gsnwcBarGraph.Chart.Grid.AxisY.MajorTickCount = gsnwcTimeSeries.Chart.Grid.AxisY.MajorTickCount;
            gsnwcBarGraph.Chart.RecalcLayout();         // this removes empty space
            
            // add text for series names instead of legend
            Annotation annOrig = new Annotation("orig");
            annOrig.Text = "Orig.";
            annOrig.Size = new Size(50, 12);
            annOrig.TextFormat.HorizontalAlignment = StringAlignment.Center;
            // Centers the label under category 1. TransformPoint gives the pixel of x=1 inside the
            // grid; the grid's X offset is added and half the 50-pixel width subtracted.
            // Vertically the label sits 10 pixels below the axis minimum. For example,
            // TransformPoint(1)=60 with a grid X of 0 puts the left edge at 35.
            annOrig.Location = new Point(
                (int)gsnwcBarGraph.Chart.Grid.AxisX.TransformPoint(1) 
                + gsnwcBarGraph.Chart.Grid.Location.X - annOrig.Size.Width / 2,
                (int)gsnwcBarGraph.Chart.Grid.AxisY.TransformPoint(
                            gsnwcBarGraph.Chart.Grid.AxisY.GetActiveMinValue()) 
                        + gsnwcBarGraph.Chart.Grid.Location.Y + 10);
            annOrig.TextFormat.Font = new Font(ini.fontFamGraph, 6);
            annOrig.Anchor = GSAnchorStyles.eRightBottom|GSAnchorStyles.eRightTop;
            gsnwcBarGraph.Chart.AnnotationList.Add(annOrig);
            Annotation annDeseas = new Annotation("deseas");
            annDeseas.Text = "Deseas.";
            annDeseas.Size = new Size(60, 12);
            annDeseas.TextFormat.HorizontalAlignment = StringAlignment.Center;
            // Uses the same centering for category 2 with a 60-pixel width. For example,
            // TransformPoint(2)=140 with a grid X of 0 puts the left edge at 110.
            annDeseas.Location = new Point(
                (int)gsnwcBarGraph.Chart.Grid.AxisX.TransformPoint(2)
                + gsnwcBarGraph.Chart.Grid.Location.X - annDeseas.Size.Width / 2,
                (int)gsnwcBarGraph.Chart.Grid.AxisY.TransformPoint(
                            gsnwcBarGraph.Chart.Grid.AxisY.GetActiveMinValue())
                        + gsnwcBarGraph.Chart.Grid.Location.Y + 10);
            annDeseas.TextFormat.Font = new Font(ini.fontFamGraph, 6);
            annDeseas.Anchor = GSAnchorStyles.eRightBottom | GSAnchorStyles.eRightTop;
            gsnwcBarGraph.Chart.AnnotationList.Add(annDeseas);

            gsnwcBarGraph.Visible = true;
            gsnwcBarGraph.BringToFront();
            gsnwcBarGraph.Chart.RecalcLayout();

            // Add to summary file
            SummaryTable s = Program.currentSummaryTable;
            // The row holds quoted fields: seasonality Yes/No, H', chi-squared, degrees of
            // freedom, the number of active values and the 0.05 level. When the data set was too
            // small, H', chi-squared and degrees of freedom are the zeros set in that branch.
            s.AddOneRow(strLocation, 
                "'" + (bExceeds ? "Yes" :  "No") 
                + "','" + Util.autoFormat(npanova.hPrime) 
                + "','" + Util.autoFormat(npanova.chi_square) 
                + "','" + npanova.df_aka_nGroups_minus_1 
                + "','" + Program.gValues.Count 
                + "','0.05',' ',true");

            // Make deseasonalized data available to program
            MonitoringPoint.setupMPArray(false);
            // A new "Deseas." point is appended to a copy of ampMPs that is one element longer, so
            // its index is the old length. For example, with 4 existing points it becomes index 4.
            MonitoringPoint deseas_MP = new MonitoringPoint("Deseas.", "D");
            MonitoringPoint[] temp = new MonitoringPoint[MonitoringPoint.ampMPs.Length + 1];
            int i = 0;
            foreach (MonitoringPoint mon in MonitoringPoint.ampMPs)
                temp[i++] = mon;
            temp[i] = deseas_MP;
            MonitoringPoint.ampMPs = temp;
            // Each deseasonalized point is retagged to that last index, so it is reported under
            // "Deseas." instead of its source point.
            foreach (DataPoint d in deseasData)
                d.MPIndex = MonitoringPoint.ampMPs.Length - 1;
            // Only the single-point case merges the deseasonalized points into Program.gValues and
            // resets the header to "Seasonality". Pooled runs leave Program.gValues holding only
            // the active originals.
            if (!Program.header.Contains("Combined"))
            {
                Program.gValues.AddRange(deseasData);
                Program.header = "Seasonality";
            }

            restoreWindowSize();
        }
   }
}
