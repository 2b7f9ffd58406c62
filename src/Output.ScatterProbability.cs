/*
 * Draws two chart types on the form's gsnwcTimeSeries chart from the shared Program.gValues data.
 * One is a scatter of a monitoring point's active values against time or against predicted values.
 * The other is a normal probability plot with an optional fit line. Each plot clears the chart's
 * series, adds the standard text, binds arrays to a Series through ArrayDataProvider, styles the
 * series, and calls RecalcLayout last. probabilityPlot can remove points from Program.gValues in
 * place, append a "Quantile" entry to the static MonitoringPoint.ampMPs and add data points to
 * gValues, so later readers of that shared state see those changes. Two helpers add decorations:
 * addLimitFromDB draws an extra limit line read from the database through addLine, and
 * overwriteYAxisLabel places a text annotation beside the Y axis at a given tick's height.
 */
using System;
using System.Runtime.CompilerServices;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO.Compression;
using GraphicsServer.GSNet.Charting;
using GraphicsServer.GSNet.SeriesData;
using Series = GraphicsServer.GSNet.SeriesData.Series;
using SeriesDrawing = GraphicsServer.GSNet.Charting.SeriesDrawing;
using SymbolShape = GraphicsServer.GSNet.Charting.SymbolShape;
using TickMode = GraphicsServer.GSNet.Charting.TickMode;
using Point = System.Drawing.Point;
using GraphicsServer.GSNet;

namespace Belrilin
{
    public partial class Output : Form
    {
        /// <summary>
        /// Adds one text annotation at the height of tick iTick out of iTotalTicks, measured down
        /// from the top of the grid, on the left of the plot or, with bRightAxis, on its right.
        /// </summary>
        internal void overwriteYAxisLabel(string pText, int iTotalTicks, int iTick, bool bRightAxis = false)
        {
            Annotation a = new Annotation();
            // The font size grows linearly with the user's font scale, so a scale of 1.5 gives
            // 15-point text.
            a.TextFormat.Font = new Font(ini.fontFamGraph, 10 * Program.optionsInUse.fFontScale);
            a.Text = Util.autoFormat(pText);

            // Right-axis labels are aligned Near so that they run away from the grid; left-axis
            // labels are aligned Far so that they end at the axis.
            if (bRightAxis)
            {
                a.TextFormat.HorizontalAlignment = StringAlignment.Near;
            }
            else
            {
                a.TextFormat.HorizontalAlignment = StringAlignment.Far;
            }
            a.TextFormat.VerticalAlignment = StringAlignment.Far;
            a.AutoSizeText = false;
            a.Background.Transparency = 100;
            a.IsSelectable = false;
            // The box is 100 by 20 pixels at scale 1, and both sides are multiplied by the font
            // scale.
            a.Size = new Size((int)(100 * Program.optionsInUse.fFontScale), (int)(20 * Program.optionsInUse.fFontScale));
            // The left offset grows faster than the font scale because it uses the scale to the
            // power 2.2. A scale of 1 gives 32 pixels, and a scale of 2 gives about 32 × 4.59 ≈
            // 147 pixels.
            int iX = gsnwcTimeSeries.Chart.Grid.Location.X - (int)(32 * Math.Pow(Program.optionsInUse.fFontScale, 2.2));
            // The vertical position is the tick's fraction of the plot height between the top and
            // bottom axis margins, shifted up 43 pixels. For example, tick 2 of 4 with 400 usable
            // pixels lands 200 pixels below the grid top, minus 43. The cast to double keeps the
            // fraction from truncating to zero under integer division.
            int iY = (int)(gsnwcTimeSeries.Chart.Grid.Location.Y + (iTick / (double)iTotalTicks) * (gsnwcTimeSeries.Chart.Grid.Size.Height - 
                (gsnwcTimeSeries.Chart.Grid.MarginAxisBottom + gsnwcTimeSeries.Chart.Grid.MarginAxisTop))) - 43;

            // For the right axis the X position is recomputed from the grid's right edge, which
            // replaces the left-side value worked out above.
            if (bRightAxis)
            {
                iX = gsnwcTimeSeries.Chart.Grid.Location.X + gsnwcTimeSeries.Chart.Grid.Size.Width - 34;
                a.TextFormat.HorizontalAlignment = StringAlignment.Near;
            }

            a.Location = new Point(iX, iY);
            // The annotation is first added to the chart's list, and only then coupled to the Y
            // axis's top-right edge.
            gsnwcTimeSeries.Chart.AnnotationList.Add(a);
            a.CoupleToObject = CoupleToObject.AxisY;
            a.CoupleToEdge = CoupleToEdge.TopRight;
        }
        /// <summary>
        /// Plots the active values of the first monitoring point against time, or against the predicted values.
        /// </summary>
        public void scatter(bool bVsPredicted)
        {
            // With no data, the method logs the refusal, clears Program.header and draws nothing.
            // This leaves the chart as it was.
            if (Program.gValues == null || Program.gValues.Count == 0) { Log.log("REPORT NOT PRODUCED: no data.", Log.LogPriority.f_alsoBatchLogOrDialog); Program.header = ""; return; }

            Log.log("Running Scatter Plot" + (bVsPredicted ? " vs. predicted" : "") + ", Constituent = " + Program.currentConstituent, Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);

            // All existing series are removed, so that GetSeriesDrawing(0) below refers to the new
            // series.
            gsnwcTimeSeries.Chart.RemoveAllSeries();

            // The transformation name goes into the title only when transformed values are plotted
            // and the data actually carries a transformation.
            if (Program.optionsInUse.tr_cbxPlotTransformedValues.Checked && !Program.gValues.transformation.nonTransform)
            {
                strTitleSecondLine = Program.gValues.transformation.LongName();
            }

            addStandardText(gsnwcTimeSeries);
            gsnwcTimeSeries.Chart.Legend.IsVisible = false;
            Series series = new Series();
            // Only the monitoring point of the first data point is plotted. Its values are
            // narrowed to the active subset before being turned into the Y array.
            int iMPIndex = Program.gValues[0].MPIndex;
            series = new Series(MonitoringPoint.ampMPs[iMPIndex].strName);
            DataStore vBlankValuesData = Program.gValues.getThisMP(iMPIndex);
            vBlankValuesData = vBlankValuesData.getActiveData();

            ArrayDataProvider Y = new ArrayDataProvider(vBlankValuesData.toDoubleArray(false));
            series.BindComponent(SeriesComponent.ComponentIndexY, Y, string.Empty);

            gsnwcTimeSeries.Chart.Grid.AxisX.MajorTickCount = 3;
            // The Y label format is chosen from the first point's fExtraField value.
            gsnwcTimeSeries.Chart.Grid.AxisY.LabelFormatMask = Util.getFormatString(Program.gValues[0].fExtraField);
            ArrayDataProvider X;
            if (bVsPredicted)
            {
                gsnwcTimeSeries.Chart.Grid.AxisX.AxisMode = AxisMode.ExtendedAutomatic;
                int iDPIndex = 0;
                // In predicted mode, X holds fExtraField for every point in Program.gValues, in
                // list order. It is not limited to the monitoring point chosen for Y.
                double[] dbl_aResult = new double[Program.gValues.Count];
                foreach (DataPoint vDataPoint in Program.gValues)
                {
                    dbl_aResult[iDPIndex++] = vDataPoint.fExtraField;
                }
                // The X label format follows the last predicted value. The guard at the top
                // ensures the count is at least one, so iDPIndex - 1 is at least zero.
                gsnwcTimeSeries.Chart.Grid.AxisX.LabelFormatMask = Util.getFormatString(dbl_aResult[iDPIndex - 1]);
                X = new ArrayDataProvider(dbl_aResult);
            }
            else
            {
                // In time mode, X holds the dates of the same active values used for Y, so the two
                // arrays pair up element by element.
                X = new ArrayDataProvider(vBlankValuesData.toDateTimeArray());
            }
            series.BindComponent(SeriesComponent.ComponentIndexX, X, string.Empty);

            gsnwcTimeSeries.Chart.AddSeries(series);
            SeriesDrawing oSeriesDrawing;
            oSeriesDrawing = gsnwcTimeSeries.Chart.GetSeriesDrawing(0);
            oSeriesDrawing.Symbol.Background.Color = System.Drawing.Color.Black;
            // Scatter symbols are drawn black at half their default size.
            oSeriesDrawing.Symbol.Size = oSeriesDrawing.Symbol.Size / 2;

            // The Y-axis adjustments are applied only after the series has been added, so they see
            // the series bound above.
            handleMaxTooLow(Program.gValues);

            gsnwcTimeSeries.Chart.Grid.AxisY.TickMode = TickMode.LabelDriven;
            // RecalcLayout comes last, so that the axis, series and text settings made above all
            // take effect in one layout pass.
            gsnwcTimeSeries.Chart.RecalcLayout();
        }

        /// <summary>
        /// Runs only when the extra-limit-lines option is on. It reads additionalLimit for the
        /// current constituent, transforms it with pTransformation, and draws it with its label
        /// through addLine.
        /// </summary>
        private void addLimitFromDB(Stats.Transformation pTransformation)
        {
            // add extra limit line
            if (Program.optionsInUse.ot_cbxAddExtraLimitLines.Checked)
            {
                try
                {
                    // The connection lives inside a using block, so it is closed even when a query
                    // throws and control moves to the catch.
                    using (OleDbConnection cnFrontDatabase = new OleDbConnection(Program.dbConnectString))
                    {
                        cnFrontDatabase.Open();
                        OleDbCommand objectQuery = cnFrontDatabase.CreateCommand();
                        objectQuery.CommandText = "SELECT additionalLimit FROM constituent WHERE name = ?";
                        objectQuery.Parameters.AddWithValue("@name", Program.strCurrentConstituent);
                        // The cast unboxes the scalar. A missing row returns null, and a
                        // non-double column value does not unbox to double; either case throws and
                        // sends control to the cas-based lookup below.
                        double dAdditionalLimit = (double)objectQuery.ExecuteScalar();
                        // A stored limit equal to -999 draws no line. This is not an error, so the
                        // fallback lookup does not run.
                        if (dAdditionalLimit != -999)
                        {
                            // The same command object is reused, and its parameter collection is
                            // not cleared, so the name value bound above also fills this query's
                            // placeholder.
                            objectQuery.CommandText = "SELECT additionalLimitLabel FROM constituent WHERE name = ?";
                            object vAdditionalLimitLabel = objectQuery.ExecuteScalar();
                            if (vAdditionalLimitLabel is System.DBNull)
                            {
                                // A NULL label is replaced by an empty string, so the string cast
                                // below does not fail.
                                vAdditionalLimitLabel = "";
                            }
                            // The limit goes through the same transformation as the plotted data,
                            // so the line sits on the transformed scale.
                            addLine(pTransformation.transform(dAdditionalLimit), (string)vAdditionalLimitLabel,
                                StringAlignment.Center, Program.optionsInUse.tr_cbxIncludeTextOnInteractionWithLimitLines.Checked, false);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any exception in the name lookup leads to a second attempt that matches the
                    // cas column against Program.currentConstituent.
                    try
                    {
                        using (OleDbConnection cnFrontDatabase = new OleDbConnection(Program.dbConnectString))
                        {
                            cnFrontDatabase.Open();
                            OleDbCommand objectQuery = cnFrontDatabase.CreateCommand();
                            objectQuery.CommandText = "SELECT additionalLimit FROM constituent WHERE cas = ?";
                            objectQuery.Parameters.AddWithValue("@cas", Program.currentConstituent);
                            double dAdditionalLimit = (double)objectQuery.ExecuteScalar();
                            if (dAdditionalLimit != -999)
                            {
                                objectQuery.CommandText = "SELECT additionalLimitLabel FROM constituent WHERE cas = ?";
                                object vAdditionalLimitLabel = objectQuery.ExecuteScalar();
                                if (vAdditionalLimitLabel is System.DBNull)
                                {
                                    vAdditionalLimitLabel = "";
                                }
                                addLine(pTransformation.transform(dAdditionalLimit), (string)vAdditionalLimitLabel,
                                    StringAlignment.Center, Program.optionsInUse.tr_cbxIncludeTextOnInteractionWithLimitLines.Checked, false);
                            }
                        }
                    }
                    catch (Exception e2)
                    {
                        // If both lookups fail, the method only logs the constituent and returns
                        // without drawing a line.
                        Log.log("const not found in addLimitFromDB(): " + Program.currentConstituent);
                    }
                }

            }
        }

        /// <summary>
        /// Builds a normal probability plot. The sorted data values go on X and their normal
        /// quantiles (z-scores) on Y. A null ppsSettings means the defaults: all data, no extra
        /// transformation, and a fit line.
        /// </summary>
        public void probabilityPlot(ProbabilityPlotSetup ppsSettings)
        {
            if (Program.bUsingAltValues) { strTitleSecondLine = "Alternate Values "; }
            else { strTitleSecondLine = ""; }
            if (ppsSettings != null && ppsSettings.rbtnIndividual.Checked)
            {
                // In individual mode, if more than one monitoring point is selected,
                // Program.gValues is replaced by the user-specified subset before anything else
                // runs.
                bIntra = true;
                bUseCombinedDataPage = !Program.optionsInUse.cbxShowDeselectedValuesDataPages.Checked;
                if (Program.gValues.selectedMPIndices().Count > 1)
                {
                    Program.gValues = Program.gValues.getUserSpecifiedMP();
                }
            }
            // Individual mode can leave Program.gValues null. In that case the method clears the
            // header and returns silently, before the run is logged.
            if (Program.gValues == null) { Program.header = ""; return; }

            Log.log("Running Probability Plot, Constituent = " + Program.currentConstituent + ", " +
                Program.gValues.selectedMPNamesCommaDelimited(999), Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);

            // At least two values are needed, because the plotting positions and the fit line both
            // need two distinct points.
            if (Program.gValues == null || Program.gValues.Count < 2)
            {
                Log.log("REPORT NOT PRODUCED: insufficient data (min. 2 values)", Log.LogPriority.f_alsoBatchLogOrDialog);
                Program.header = "";
                return;
            }

            // Gradient filtering applies only when neither "All" nor "Individual" is chosen. It
            // removes points whose monitoring point's strGradient is not "d" (downgradient) or not
            // "u" (upgradient). This changes Program.gValues itself.
            if (ppsSettings != null && !(ppsSettings.rbtnAll.Checked || ppsSettings.rbtnIndividual.Checked))
            {
                // The loop walks backwards, so that RemoveAt does not shift an element that has
                // not been checked yet into the current index.
                for (int i = Program.gValues.Count - 1; i >= 0; i--)
                {
                    if (ppsSettings.rbtnDowngradient.Checked && Program.gValues[i].MP.strGradient != "d" ||
                        ppsSettings.rbtnUpgradient.Checked && Program.gValues[i].MP.strGradient != "u")
                    {
                        Program.gValues.RemoveAt(i);
                    }
                }
            }

            if (Program.gValues == null || Program.gValues.Count < 2)
            {
                // This branch can only be reached after the gradient filter has removed points,
                // which means ppsSettings is non-null here and either downgradient or upgradient
                // was chosen.
                Log.log("REPORT NOT PRODUCED: insufficient (" + (ppsSettings.rbtnDowngradient.Checked ? "down" : "up") +
                    "gradient) data", Log.LogPriority.f_alsoBatchLogOrDialog);
                Program.header = "";
                return;
            }

            // For a single monitoring point the title shows its name. Otherwise it shows the
            // gradient word, if any, followed by the list of selected names.
            if (Program.gValues.selectedMPIndices().Count == 1)
            {
                strTitleSecondLine += Program.gValues[0].MP.strName;
            }
            else
            {
                if (ppsSettings != null && ppsSettings.rbtnDowngradient.Checked) { strTitleSecondLine += " downgradient"; }
                else if (ppsSettings != null && ppsSettings.rbtnUpgradient.Checked) { strTitleSecondLine += " upgradient"; }
                strTitleSecondLine += " " + Program.gValues.selectedMPNamesCommaDelimited(48);
            }

            // Transformations, residuals and sorting are applied to the clone vXData, so these
            // steps leave the order and values in Program.gValues unchanged.
            DataStore vXData = Program.gValues.clone();

            if (ppsSettings == null)
            {
                if (Program.optionsInUse.tr_cbxPlotTransformedValues.Checked && !Program.gValues.transformation.nonTransform)
                {
                    strTitleSecondLine += ", " + Program.gValues.transformation.LongName();
                }
            }
            else
            {
                // The transformation is built from the combo box text. It is applied only when its
                // long name does not contain "no" in any letter case.
                Stats.Transformation vTransformation = new Stats.Transformation(ppsSettings.cmbxTransform.Text);
                if (!vTransformation.LongName().ToLower().Contains("no"))
                {
                    strTitleSecondLine += " " + vTransformation.LongName();
                    // If the transformation fails, the method returns without drawing anything and
                    // leaves the header unchanged.
                    if (!vXData.transform(vTransformation, true)) { return; }
                }
                if (ppsSettings.cbxUseResiduals.Checked)
                {
                    // Residuals replace the transformed values, so later steps plot residuals of
                    // the transformed data.
                    vXData = Stats.residuals(vXData);
                    strTitleSecondLine += " residuals";
                }
            }

            // The values are sorted by FinalValue, so index i holds the i-th smallest value and
            // can be paired with the i-th plotting position.
            vXData.sort(DataPointComparer.SortOrder.FinalValue);

            int N = vXData.Count;
            double[] vectorp = new double[N];
            double[] vectorz = new double[N];

            for (int i = 0; i < N; i++)
            {
                // The plotting position is p = (i+1)/(N+1), which never reaches 0 or 1. For N = 4
                // the positions are 0.2, 0.4, 0.6 and 0.8. The float literal keeps the division
                // from truncating.
                vectorp[i] = (i + 1) / (N + 1f);
                if (vectorp[i] < 0.5)
                {
                    // Below one half the quantile is mirrored, so getZ is only called with
                    // probabilities at or above 0.5. For example, p = 0.2 gives -getZ(0.8).
                    vectorz[i] = -1 * Stats.getZ(1 - vectorp[i]);
                }
                else
                {
                    vectorz[i] = Stats.getZ(vectorp[i]);
                }
            }

            #region Create an explicit "Quantile" MP so toDataTable() adds a new column of normal quantiles
            // This block runs only for a single monitoring point with explicit settings. It
            // appends a new "Quantile" monitoring point to the static ampMPs array by copying it
            // into an array one slot longer.
            if (Program.gValues.selectedMPIndices().Count == 1 && ppsSettings != null)
            {
                MonitoringPoint vMonitoringPoint = new MonitoringPoint("Quantile", "D");
                MonitoringPoint[] oTemp = new MonitoringPoint[MonitoringPoint.ampMPs.Length + 1];
                int iTemp = 0;
                foreach (MonitoringPoint vMP in MonitoringPoint.ampMPs)
                {
                    oTemp[iTemp++] = vMP;
                }
                // After the copy loop, iTemp equals the old array length, which is the index of
                // the new Quantile point and is later used as its MPIndex.
                oTemp[iTemp] = vMonitoringPoint;
                MonitoringPoint.ampMPs = oTemp;
                // One Quantile data point is made for each of the first N entries of
                // Program.gValues. New points are appended at the end, so indices 0 to N-1 still
                // refer to the original entries during the loop.
                for (int i = 0; i < N; i++)
                {
                    DataPoint vDataPoint = new DataPoint();
                    vDataPoint.dateOffset = Program.gValues[i].dateOffset;
                    vDataPoint.MPIndex = iTemp;
                    int j1 = 0;
                    // The loop scans the sorted vXData for the point with the same dateOffset and
                    // takes the z-score at that sorted position. If several points match, the last
                    // one wins; if none match, observed keeps its default.
                    foreach (DataPoint vYData in vXData)
                    {
                        if (vYData.dateOffset == vDataPoint.dateOffset)
                        {
                            // The z-score is rounded through autoFormat and parsed back, so the
                            // stored value matches its displayed precision.
                            vDataPoint.observed = Double.Parse(Util.autoFormat(vectorz[j1]));
                        }
                        j1++;
                    }
                    Program.gValues.Add(vDataPoint);
                }
            }
            #endregion

            gsnwcTimeSeries.Chart.RemoveAllSeries();

            addStandardText(gsnwcTimeSeries);

            gsnwcTimeSeries.Chart.Grid.AxisX.AxisScale = AxisScaleType.Linear;
            if (Program.optionsInUse.cbx3D.Checked)
            {
                gsnwcTimeSeries.Chart.ChartType = ChartType.Stacked;
                // In 3D mode the chart is stacked, and its X rotation grows with the number of
                // selected points, capped at 20. Integer division is used, so three points give
                // (1+3)/2 = 2.
                gsnwcTimeSeries.Chart.Grid.Cage.Rotation.XAxisRotation = Math.Min(20, (1 + Program.gValues.selectedMPIndices().Count) / 2);
            }

            Series vSeries = new Series();
            // Y holds the z-scores and X the sorted data values, so each value is plotted against
            // its expected normal quantile.
            ArrayDataProvider vSeriesPointsData = new ArrayDataProvider(vectorz);
            vSeries.BindComponent(SeriesComponent.ComponentIndexY, vSeriesPointsData, string.Empty);
            vSeriesPointsData = new ArrayDataProvider(vXData.toDoubleArray(false));
            vSeries.BindComponent(SeriesComponent.ComponentIndexX, vSeriesPointsData, string.Empty);

            gsnwcTimeSeries.Chart.AddSeries(vSeries);
            SeriesDrawing oSeriesDrawing;
            oSeriesDrawing = gsnwcTimeSeries.Chart.GetSeriesDrawing(0);
            oSeriesDrawing.MarkerType = MarkerType.Diamond;
            oSeriesDrawing.MarkerOutlineEnabled = true;
            if (Program.optionsInUse.cbxBlackAndWhiteOutput.Checked)
            {
                oSeriesDrawing.Symbol.Background.Color = System.Drawing.Color.Black;
            }
            else
            {
                oSeriesDrawing.Symbol.Background.Color = Program.clrDefaultIntraColor;
            }
            oSeriesDrawing.Symbol.Size = oSeriesDrawing.Symbol.Size / 2;
            // The data series shows symbols only, without connecting lines.
            oSeriesDrawing.LinesOn = false;

            #region handle adding a fit line
            // A fit line is drawn by default, or when its checkbox is ticked. It is skipped when
            // the smallest and largest values are equal, because then every value is the same.
            if (ppsSettings == null || ppsSettings.cbxAddLine.Checked)
            {
                if (vXData[N - 1].ToDouble() != vXData[0].ToDouble())
                {
                    PointF oPointMin;
                    PointF oPointMax;

                    // With four or fewer values, the line passes through the extreme points.
                    if (N <= 4)
                    {
                        oPointMin = new PointF((float)vXData[0].ToDouble(), (float)vectorz[0]);
                        oPointMax = new PointF((float)vXData[N - 1].ToDouble(), (float)vectorz[N - 1]);
                    }
                    else //fit a line between the first and third quartiles -- a robust way to fit a line that accounts for most non-normal distributions
                    {
                        // With more values, the indices are N/4 and (N/4)*3, using integer
                        // division. For N = 10 these are 2 and 6.
                        oPointMin = new PointF((float)vXData[N / 4].ToDouble(), (float)vectorz[N / 4]);
                        oPointMax = new PointF((float)vXData[N / 4 * 3].ToDouble(), (float)vectorz[N / 4 * 3]);
                    }

                    double dSlope = (oPointMax.Y - oPointMin.Y) / (oPointMax.X - oPointMin.X);
                    // Equal X values at the two chosen points give an infinite slope. The slope is
                    // replaced by 9999 so that the line stays nearly vertical instead of
                    // undefined.
                    if (double.IsInfinity(dSlope)) { dSlope = 9999; } // in case of a perfectly non-normal distribution the slope would be a division by zero
                    double dIntercept = oPointMax.Y - (dSlope * oPointMax.X);

                    // The line is extended to the smallest and largest data values and evaluated
                    // there.
                    PointF oPointFirst = new PointF((float)vXData[0].ToDouble(), (float)(dSlope * vXData[0].ToDouble() + dIntercept));
                    PointF oPointLast = new PointF((float)vXData[N - 1].ToDouble(), (float)(dSlope * vXData[N - 1].ToDouble() + dIntercept));

                    // If the line falls below the lowest z at the left end, or both ends coincide,
                    // the start is moved to where the line reaches the lowest z. The end is
                    // clipped to the highest z in the same way below, which keeps the line within
                    // the plotted quantile range.
                    if (oPointFirst.Y < (float)vectorz[0] || oPointFirst.Equals(oPointLast))
                    {
                        oPointFirst = new PointF((float)((vectorz[0] - dIntercept) / dSlope), (float)vectorz[0]);
                    }
                    if (oPointLast.Y > (float)vectorz[N - 1])
                    {
                        oPointLast = new PointF((float)((vectorz[N - 1] - dIntercept) / dSlope), (float)vectorz[N - 1]);
                    }

                    Series vFitLine = new Series();

                    if (Program.optionsInUse.cbx3D.Checked)
                    {
                        // In 3D mode the line is drawn as 150 small diamond symbols, spaced evenly
                        // along the segment from oPointFirst toward oPointLast, instead of as a
                        // two-point line.
                        double[] doubleArrayX = new double[150];
                        double[] doubleArrayY = new double[150];
                        for (int i = 0; i < 150; i++)
                        {
                            doubleArrayX[i] = oPointFirst.X + ((oPointLast.X - oPointFirst.X) * (i / 150.0F));
                            doubleArrayY[i] = oPointFirst.Y + ((oPointLast.Y - oPointFirst.Y) * (i / 150.0F));
                        }
                        vSeriesPointsData = new ArrayDataProvider(doubleArrayX);
                        vFitLine.BindComponent(SeriesComponent.ComponentIndexX, vSeriesPointsData, string.Empty);
                        vSeriesPointsData = new ArrayDataProvider(doubleArrayY);
                        vFitLine.BindComponent(SeriesComponent.ComponentIndexY, vSeriesPointsData, string.Empty);
                        gsnwcTimeSeries.Chart.AddSeries(vFitLine);
                        // Index 1 is the fit line, because the chart was cleared and only the data
                        // series was added before it.
                        SeriesDrawing oSeriesFitColor = gsnwcTimeSeries.Chart.GetSeriesDrawing(1);
                        if (Program.optionsInUse.cbxBlackAndWhiteOutput.Checked)
                        {
                            oSeriesFitColor.Symbol.Background.Color = System.Drawing.Color.Black;
                        }
                        else
                        {
                            oSeriesFitColor.Symbol.Background.Color = Program.clrDefaultIntraColor;
                        }
                        oSeriesFitColor.Symbol.Shape = SymbolShape.Diamond;
                        oSeriesFitColor.Symbol.Size = oSeriesFitColor.Symbol.Size / 5;
                    }
                    else
                    {
                        // In 2D mode the fit line is a two-point series drawn as a line without
                        // symbols, in gray, or in black for black-and-white output.
                        vSeriesPointsData = new ArrayDataProvider(new double[] { oPointFirst.X, oPointLast.X });
                        vFitLine.BindComponent(SeriesComponent.ComponentIndexX, vSeriesPointsData, string.Empty);
                        vSeriesPointsData = new ArrayDataProvider(new double[] { oPointFirst.Y, oPointLast.Y });
                        vFitLine.BindComponent(SeriesComponent.ComponentIndexY, vSeriesPointsData, string.Empty);
                        gsnwcTimeSeries.Chart.AddSeries(vFitLine);
                        SeriesDrawing oSeriesFitColor = gsnwcTimeSeries.Chart.GetSeriesDrawing(1);
                        oSeriesFitColor.SymbolsOn = false;
                        oSeriesFitColor.LinesOn = true;
                        oSeriesFitColor.MarkerLine.Color =
                            Program.optionsInUse.cbxBlackAndWhiteOutput.Checked ? Color.Black : Color.Gray;
                    }
                }
            }
            #endregion

            gsnwcTimeSeries.Chart.Grid.AxisX.AxisMode = AxisMode.ExtendedAutomatic;
            // The X label format is chosen from the largest sorted value.
            gsnwcTimeSeries.Chart.Grid.AxisX.LabelFormatMask = Util.getFormatString(vXData[N - 1].ToDouble());
            ((Axis2DLinear)gsnwcTimeSeries.Chart.Grid.AxisX).AxisPosition = AxisPositionType.Value;
            gsnwcTimeSeries.Chart.Grid.AxisX.MajorTickCount = 2;
            gsnwcTimeSeries.Chart.Grid.AxisX.MinorTicks = 1;

            gsnwcTimeSeries.Chart.Grid.AxisY.MajorTickCount = 4;

            ((Axis2DLinear)gsnwcTimeSeries.Chart.Grid.AxisY).AxisPosition = AxisPositionType.Minimum;

            // The 3D axes receive the same format and tick counts as the 2D axes, so both views
            // label alike.
            gsnwcTimeSeries.Chart.Grid.Axis3DX.AxisMode = AxisMode.ExtendedAutomatic;
            gsnwcTimeSeries.Chart.Grid.Axis3DX.LabelFormatMask = Util.getFormatString(vXData[N - 1].ToDouble());
            gsnwcTimeSeries.Chart.Grid.Axis3DX.MajorTickCount = 2;
            gsnwcTimeSeries.Chart.Grid.Axis3DX.MinorTicks = 1;
            gsnwcTimeSeries.Chart.Grid.Axis3DY.MajorTickCount = 4;

            gsnwcTimeSeries.Chart.SetGridLeftTitle("Normal Quantiles (z-score)");
            // Only the width of the left title is scaled by the font scale; its height is kept.
            gsnwcTimeSeries.Chart.GetGridLeftTitle().Size = new Size((int)(gsnwcTimeSeries.Chart.GetGridLeftTitle().Size.Width * Program.optionsInUse.fFontScale), gsnwcTimeSeries.Chart.GetGridLeftTitle().Size.Height);

            gsnwcTimeSeries.Chart.Legend.IsVisible = false;

            // In 3D mode, the smallest and largest data values are written as annotations 20
            // pixels below the bottom of the plot area, one near the left margin and one near the
            // right edge.
            if (Program.optionsInUse.cbx3D.Checked)
            {
                Annotation leftTextLabel = new Annotation("yAxisMin");
                leftTextLabel.TextFormat.Font = new Font(ini.fontFamGraph, 10);
                leftTextLabel.Text = vXData[0].ToString();
                leftTextLabel.TextFormat.HorizontalAlignment = StringAlignment.Near;
                leftTextLabel.TextFormat.VerticalAlignment = StringAlignment.Far;
                leftTextLabel.AutoSizeText = false;
                leftTextLabel.Background.Transparency = 100;
                leftTextLabel.IsSelectable = false;
                leftTextLabel.Location = new Point(gsnwcTimeSeries.Chart.Grid.Location.X + gsnwcTimeSeries.Chart.Grid.MarginAxisLeft, 20 + gsnwcTimeSeries.Chart.Grid.Location.Y + (gsnwcTimeSeries.Chart.Grid.Size.Height - (gsnwcTimeSeries.Chart.Grid.MarginAxisBottom + gsnwcTimeSeries.Chart.Grid.MarginAxisTop)));
                gsnwcTimeSeries.Chart.AnnotationList.Add(leftTextLabel);
                leftTextLabel.CoupleToObject = CoupleToObject.AxisY;
                leftTextLabel.CoupleToEdge = CoupleToEdge.TopLeft;
                Annotation rightTextLabel = new Annotation("yAxisMax");
                rightTextLabel.TextFormat.Font = new Font(ini.fontFamGraph, 10);
                rightTextLabel.Text = vXData[N - 1].ToString();
                rightTextLabel.TextFormat.HorizontalAlignment = StringAlignment.Near;
                rightTextLabel.TextFormat.VerticalAlignment = StringAlignment.Far;
                rightTextLabel.AutoSizeText = false;
                rightTextLabel.Background.Transparency = 100;
                rightTextLabel.IsSelectable = false;
                rightTextLabel.Location = new Point(gsnwcTimeSeries.Chart.Grid.Location.X + gsnwcTimeSeries.Chart.Grid.Size.Width - gsnwcTimeSeries.Chart.Grid.MarginAxisLeft, 20 + gsnwcTimeSeries.Chart.Grid.Location.Y + (gsnwcTimeSeries.Chart.Grid.Size.Height - (gsnwcTimeSeries.Chart.Grid.MarginAxisBottom + gsnwcTimeSeries.Chart.Grid.MarginAxisTop)));
                gsnwcTimeSeries.Chart.AnnotationList.Add(rightTextLabel);
                rightTextLabel.CoupleToObject = CoupleToObject.AxisY;
                rightTextLabel.CoupleToEdge = CoupleToEdge.TopLeft;
            }

            // RecalcLayout runs after all series, axis and annotation changes, so the final layout
            // reflects every setting made above.
            gsnwcTimeSeries.Chart.RecalcLayout();
        }
    }
}
