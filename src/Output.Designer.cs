using System;
using System.Globalization;
using GraphicsServer.GSNet.Charting;
using GraphicsServer.GSNet.SeriesData;

namespace Belrilin
{
    public partial class Output
    {
        #region ranking tests
        public void rankVonNeumann()
        {
            bIntra = true;

            float alpha = 0.05f;
            if (Program.optionsInUse.ot_cbxUseModifiedAlpha.Checked)
            {
                try { alpha = Util.safeFloatParse(Program.optionsInUse.ot_mtbxAlpha.Text, "alpha", 0.01f); if (alpha > 0.1) { alpha = 0.1f; } }
                catch (Exception)
                { Log.log("Invalid modified alpha = " + Program.optionsInUse.ot_mtbxAlpha.Text); }
            }

            string strRejectAlphaText = "";
            float fTable = float.NaN;

            bUseCombinedDataPage = !Program.optionsInUse.cbxShowDeselectedValuesDataPages.Checked;

            gsnwcTimeSeries.Chart.ChartEventsToEnable.EnableMarkerMouseClickEvent = true;

            if (Program.gValues.selectedMPIndices().Count > 1)
            {
                Program.gValues = Program.gValues.getUserSpecifiedMP();
                if (Program.gValues == null)
                {
                    Log.log("user cancelled");
                    Program.header = "";
                    return;
                }
            }
            MonitoringPoint mp = Program.gValues[0].MP;
            strTitleSecondLine = mp.strName;
            Log.log("Running Rank Von Neumann, " + Program.currentConstituent + ", " + mp.strName, Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);
            Series pSeries = new Series(mp.strName);
            if (Program.gValues.Count < 4)
            {
                Log.log("REPORT NOT PRODUCED: insufficient data (minimum is 4, yours is " + Program.gValues.Count.ToString() + ")", Log.LogPriority.f_alsoBatchLogOrDialog);
                Program.header = "";
                return;
            }
            gsnwcTimeSeries.Chart.RemoveAllSeries();

            if (Program.optionsInUse.tr_cbxPlotTransformedValues.Checked && !Program.gValues.transformation.nonTransform)
            {
                strTitleSecondLine = Program.gValues.transformation.LongName();
            }
            addStandardText(gsnwcTimeSeries);
            gsnwcTimeSeries.Chart.Grid.Size = new System.Drawing.Size((int)(gsnwcTimeSeries.Chart.Grid.Size.Width * .8f), (int)(gsnwcTimeSeries.Chart.Grid.Size.Height * .9f)); // 3d
            gsnwcTimeSeries.Chart.Grid.Location = new System.Drawing.Point(gsnwcTimeSeries.Chart.Grid.Location.X, gsnwcTimeSeries.Chart.Grid.Location.Y + 30); // 3d
            gsnwcTimeSeries.Chart.Legend.IsVisible = false;
            if (Program.optionsInUse.cbx3D.Checked)
            {
                gsnwcTimeSeries.Chart.ChartType = ChartType.Bar3D;
            }

            ArrayDataProvider dataProvider = new ArrayDataProvider(Program.gValues.toDoubleArray(false));
            pSeries.BindComponent(SeriesComponent.SeriesValue, dataProvider, string.Empty);
            dataProvider = new ArrayDataProvider(Program.gValues.toDateTimeArray());
            pSeries.BindComponent(SeriesComponent.Timestamp, dataProvider, string.Empty);

            gsnwcTimeSeries.Chart.AddSeries(pSeries);

            SeriesDrawing sd = gsnwcTimeSeries.Chart.GetSeriesDrawing(0);
            sd.MarkerOutlineEnabled = true; // Explicitly enable the outline, otherwise property in SeriesDrawing class has no effect.
            sd.MarkerLine.Color = MonitoringPoint.bColorsApplyToAllReports ? mp.color : Program.clrDefaultIntraColor;
            sd.MarkerFill.Color = MonitoringPoint.bColorsApplyToAllReports ? mp.color : Program.clrDefaultIntraColor;
            sd.SymbolsOn = mp.bShowSymbol;

            if (Program.optionsInUse.cbxUseExactDatesinXaxisLabels.Checked)
            {
                DateTime dttime = new DateTime(1); // start time null
                sd.SetUserMarkerLabel(0, "");
                for (int k = 1; k < Program.gValues.Count; k++)
                {
                    if (((DateTime)dataProvider.DataArray.GetValue(k)).Ticks > dttime.Ticks + (((DateTime)dataProvider.DataArray.GetValue(dataProvider.DataArray.Length - 1)) - ((DateTime)dataProvider.DataArray.GetValue(0))).Ticks / 6)
                    {
                        sd.SetUserMarkerLabel(k, ((DateTime)dataProvider.DataArray.GetValue(k)).ToShortDateString());
                        dttime = (DateTime)dataProvider.DataArray.GetValue(k);
                    }
                    else
                    {
                        sd.SetUserMarkerLabel(k, "");
                    }
                    sd.MarkerLabelsOn = true;
                }
            }
            else
            {
                for (int k = 0; k < Program.gValues.Count; k++)
                {
                    string tip = ((DateTime)dataProvider.DataArray.GetValue(k)).ToShortDateString();
                    sd.SetUserMarkerToolTip(k, tip);
                    sd.SetUserMarkerLabel(k, "");
                }
                gsnwcTimeSeries.ToolTipEnabled = true;
            }

            sd.LinesOn = true;

            sd.Symbol.Shape = mp.ssSymbol;
            if (mp.bHollowSymbol)
            {
                sd.Symbol.Background.Color = System.Drawing.Color.White;
            }
            else
            {
                sd.Symbol.Background.Color = MonitoringPoint.bColorsApplyToAllReports ? mp.color : Program.clrDefaultIntraColor;
            }
            sd.Symbol.Outline.Color = MonitoringPoint.bColorsApplyToAllReports ? mp.color : Program.clrDefaultIntraColor;
            sd.MarkerLine.Thickness = MonitoringPoint.bColorsApplyToAllReports ? mp.iLineThickness : (Program.optionsInUse.cbxThickPlotLines.Checked ? 2 : 1);

            if (Program.optionsInUse.cbxUserSetScale.Checked && !Program.bBatchMode)
            {
                try
                {
                    gsnwcTimeSeries.Chart.Grid.AxisY.AxisScale = AxisScaleType.Linear;
                    gsnwcTimeSeries.Chart.Grid.Axis3DY.AxisScale = AxisScaleType.Linear; // 3d for bar chart

                    gsnwcTimeSeries.Chart.Grid.AxisY.MaxAxisValueUser = Double.Parse(Util.ask("Enter Y Max:", gsnwcTimeSeries.Chart.Grid.AxisY.GetActiveMaxValue().ToString()));
                    gsnwcTimeSeries.Chart.Grid.Axis3DY.MaxAxisValueUser = gsnwcTimeSeries.Chart.Grid.AxisY.MaxAxisValueUser; // 3d!
                }
                catch (Exception) { }
            }
            CustomLabelGenerator clg = new CustomLabelGenerator();
            Program.gValues.sort(DataPointComparer.SortOrder.Date);
            DateTime[] adttimes = Program.gValues.toDateTimeArray();
            string[] as1 = { adttimes[0].ToShortDateString(), adttimes[adttimes.Length - 1].ToShortDateString() };
            clg.astrLabels = as1;

            gsnwcTimeSeries.Chart.Grid.Axis3DX.AxisLabelGenerator = clg; // 3d

            double fR = Stats.rankVonNeumann(Program.gValues);
            Annotation knownTableValues = new Annotation("numerical results");
            string[] astrSignificanceLevels = { "0.005", "0.010", "0.025", "0.050", "0.100" };
            if (Program.gValues.Count <= 100)
            {
                knownTableValues.Text = " " + Environment.NewLine + " R(V) = " + Util.autoFormat(fR);
                knownTableValues.Text += Environment.NewLine + Environment.NewLine + " Alpha   Table   Sig.";
                float[] aRTables = Stats.rank_v_table(Program.gValues.Count);
                for (int k = 0; k < 5; k++)
                {
                    knownTableValues.Text += Environment.NewLine + " " + astrSignificanceLevels[k].PadRight(8);
                    if (float.IsNaN(aRTables[k]))
                    {
                        knownTableValues.Text += "n/a     n/a";
                    }
                    else if (fR < aRTables[k])
                    {
                        knownTableValues.Text += (aRTables[k].ToString()).PadRight(8) + "Yes";
                    }
                    else
                    {
                        knownTableValues.Text += (aRTables[k].ToString()).PadRight(8) + "No";
                    }
                    if (strRejectAlphaText == "" && float.Parse(astrSignificanceLevels[k], CultureInfo.InvariantCulture) >= alpha && !float.IsNaN(aRTables[k])) // for use in summary table
                    {
                        if (!float.IsNaN(aRTables[k]) && fR < aRTables[k])
                            bExceeds = true;
                        fTable = aRTables[k];
                        strRejectAlphaText = astrSignificanceLevels[k];
                    }
                }
                if (strRejectAlphaText == "")
                {
                    strRejectAlphaText = alpha.ToString();
                    fTable = float.NaN;
                }
            }
            else
            {
                double fZ = Math.Sqrt(Program.gValues.Count) * (fR - 2) / 2;
                knownTableValues.Text = " " + Environment.NewLine + " Z(R) = " + Util.autoFormat(fZ);
                knownTableValues.Text += Environment.NewLine + Environment.NewLine + " Alpha   Table   Sig.";
                for (int k = 0; k < 5; k++)
                {
                    double fZTable = Stats.getZ(1 - float.Parse(astrSignificanceLevels[k], CultureInfo.InvariantCulture));
                    knownTableValues.Text += Environment.NewLine + " " + astrSignificanceLevels[k].PadRight(8);
                    if (fZ < 0 && Math.Abs(fZ) >= fZTable)
                    {
                        knownTableValues.Text += Util.autoFormat(fZTable).PadRight(8) + "Yes";
                    }
                    else
                    {
                        knownTableValues.Text += Util.autoFormat(fZTable).PadRight(8) + "No";
                    }
                    if (strRejectAlphaText == "" && float.Parse(astrSignificanceLevels[k], CultureInfo.InvariantCulture) >= alpha) // for use in summary table
                    {
                        if (fZ < 0 && Math.Abs(fZ) >= fZTable)
                            bExceeds = true;
                        fTable = (float)fZTable;
                        fR = fZ;
                        strRejectAlphaText = astrSignificanceLevels[k];
                    }
                }
            }
            Log.log(knownTableValues.Text, Log.LogPriority.b_blankLineBefore);

            knownTableValues.Location = new System.Drawing.Point(gsnwcTimeSeries.Chart.Grid.Rectangle.Right, 200);
            knownTableValues.Background.Transparency = 100;
            knownTableValues.Border.BorderType = BorderType.Solid;
            knownTableValues.Size = new System.Drawing.Size((int)(155 * Program.optionsInUse.fFontScale), (int)(120 * Program.optionsInUse.fFontScale));
            knownTableValues.AutoSizeText = false;
            knownTableValues.TextFormat.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 8 * Program.optionsInUse.fFontScale); // proportional to current default of 8
            knownTableValues.Anchor = GSAnchorStyles.Bottom;
            gsnwcTimeSeries.Chart.AnnotationList.Add(knownTableValues);

            gsnwcTimeSeries.Chart.RecalcLayout();
            gsnwcTimeSeries.Chart.Grid.Axis3DY.LabelFormatMask = Util.getFormatString(gsnwcTimeSeries.Chart.Grid.AxisY.GetCalculatedMaxValue()); // 3d
            gsnwcTimeSeries.Chart.Grid.AxisY.LabelFormatMask = Util.getFormatString(gsnwcTimeSeries.Chart.Grid.AxisY.GetCalculatedMaxValue());

            gsnwcTimeSeries.Chart.RecalcLayout();

            if (!Program.header.Contains("Residuals"))
            {
                Program.currentSummaryTable.AddOneRow(mp.strName, "'" + Program.gValues.Count.ToString() + "','" + Util.autoFormat(fR) + "','" + strRejectAlphaText + "','" + fTable.ToString() + "','" + (bExceeds ? "Yes" : "No") + "',' ',true");
            }
        } // rankVonNeumann
        #endregion ranking tests
    }
}
