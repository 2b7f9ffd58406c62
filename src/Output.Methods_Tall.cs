/*
 * Builds the time-series chart in gsnwcTimeSeries from Program.gValues. Each selected monitoring
 * point gets one line series, and may get a hollow-symbol overlay for its censored values. When
 * the option is on, points from Program.dsInactiveData are added as extra series, and hidden
 * helper series stretch the axes. Three checks clear Program.header and return before anything is
 * drawn: no data, more than 256 points, or an empty x range in report mode. In semi-log mode the
 * shared stores are cloned, swapped to natural logs for plotting, and restored at the end, with
 * the y labels redrawn as exponentiated values.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using GraphicsServer.GSNet.Charting;
using GraphicsServer.GSNet.SeriesData;

namespace Belrilin
{
	public partial class Output : System.Windows.Forms.Form
	{
		/// <summary>
		/// The pXMin/pXMax and pYMin/pYMax sentinels (DateTime.MinValue/MaxValue,
		/// Double.MinValue/MaxValue) mean no user bound is set. pGraphOnly skips the standard text
		/// and annotations, and lets an empty x range go ahead instead of aborting.
		/// </summary>
		public void timeSeries(Double pYMin, Double pYMax, DateTime pXMin, DateTime pXMax, Boolean pGraphOnly)
		{
			// These hold clones of the stores taken before the ln transform, so the untransformed
			// data can be put back at the end.
			DataStore olddata = null, oldinactivedata = null;
			// Both modes come from substrings of the lower-cased menu item name, so "semilog"
			// anywhere in the name turns on the log plotting path.
			Boolean bUseLogAxis = Program.menuItemNameLowerCase.Contains("semilog"),
				bMultipleConstituentTimeSeries = Program.menuItemNameLowerCase.Contains("multipleconstituent");

			ArrayDataProvider arrayDataProvider = null;
			
			if (Program.gValues == null || Program.gValues.Count == 0) // Num of Samples
			{
				Log.log("REPORT NOT PRODUCED: no data.", Log.LogPriority.f_alsoBatchLogOrDialog);
				Program.header = "";
				return;
			}

			// The header is only replaced when it does not already contain "Total VOC"; keeping
			// that text lets the zero-for-non-detect annotation further down be added.
			if (bMultipleConstituentTimeSeries)
			{
				Program.header = "Multiple-Constituent Time Series";
				strTitleSecondLine = Program.vwCurrentView.clbWells.CheckedItems[0].ToString().Split(' ')[0];
				Log.log("Running Multiple-Constituent Time Series", Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);
			}
			else if (!Program.header.Contains("Total VOC"))
			{
				Program.header = "Time Series";
				Log.log("Running Time Series, Constituent = " + Program.currentConstituent, Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);
			}

			gsnwcTimeSeries.Chart.ChartEventsToEnable.EnableMarkerMouseClickEvent = true;

			Boolean bHasHollowSymbols = false;
			// There are two slots for each selected point, and for each shown deselected point,
			// because each can add a solid series and a hollow censored-value overlay. Two more
			// slots hold the unseen helper series.
			Series[] series = new Series[2 * Program.gValues.selectedMPIndices().Count + 2 +
				(Program.optionsInUse.cbxShowDeselectedValuesTS.Checked && Program.dsInactiveData != null ? 2 * Program.dsInactiveData.selectedMPIndices(true).Count : 0)];

			// Only the active selection is counted against the 256 limit; deselected points shown
			// from dsInactiveData are not.
			if (Program.gValues.selectedMPIndices().Count > 256)
			{
				Log.log("REPORT NOT PRODUCED: maximum of " + 256.ToString() +
					" " + Program.strMP.ToLower() + "s exceeded.", Log.LogPriority.f_alsoBatchLogOrDialog);
				Program.header = "";
				return;
			}
			// Series must be added in order from here on, because each drawing is fetched by the
			// slot counter j right after AddSeries.
			gsnwcTimeSeries.Chart.RemoveAllSeries();
			if (!pGraphOnly)
			{
				addStandardText(gsnwcTimeSeries);
			}

			int i = 0, iSizeOfSeriesWithMostValues = 0;
			String strWellWithMostValues = "";
			// i walks ampMPs in step with gValues.getThisMP(i). If any point hides its symbol, the
			// whole chart switches to LinearSingleLine.
			foreach (MonitoringPoint mp in MonitoringPoint.ampMPs)
			{
				if (mp != null && mp.bShowSymbol == false)
					gsnwcTimeSeries.Chart.ChartType = GraphicsServer.GSNet.Charting.ChartType.LinearSingleLine;

				// The strict > keeps the first point on a tie. Only that point's series later gets
				// exact-date x labels.
				if (mp != null && Program.optionsInUse.cbxUseExactDatesinXaxisLabels.Checked && Program.gValues.getThisMP(i).Count > iSizeOfSeriesWithMostValues)
				{
					iSizeOfSeriesWithMostValues = Program.gValues.getThisMP(i).Count;
					strWellWithMostValues = mp.strName;
				}
				i++;
			}
			DataStore tempdata = Program.gValues.getActiveData();

			if (Program.optionsInUse.cbxShowDeselectedValuesTS.Checked && Program.dsInactiveData != null)
				tempdata.AddRange(Program.dsInactiveData);
			// After sorting by date, the first and last entries give the default x range, which
			// includes deselected values when they are shown.
			tempdata.sort(DataPointComparer.SortOrder.Date);

			int j = 0;
			dtStartDate = tempdata[0].date;
			dtEndDate = tempdata[tempdata.Count - 1].date;
			if (pXMin != DateTime.MinValue) dtStartDate = pXMin;
			if (pXMax != DateTime.MaxValue) dtEndDate = pXMax;

			// This case only arises from user bounds, for example pXMin set later than the last
			// date when pXMax is unset. Graph-only mode logs a message and keeps drawing.
			if (dtEndDate < dtStartDate)
			{
				if (pGraphOnly)
				{
					Log.log("No data in user-set x-axis range.", Log.LogPriority.f_alsoBatchLogOrDialog);
				} else 
				{
					Log.log("REPORT NOT PRODUCED: No data in user-set x-axis range.", Log.LogPriority.f_alsoBatchLogOrDialog);
					Program.header = "";
					return;
				}
			}

			if (bUseLogAxis) {

				// transform(...) changes Program.gValues in place, so the clone is the only copy
				// of the raw values. It is assigned back once the chart and limits are done.
				olddata = Program.gValues.clone();
				if (Program.dsInactiveData != null) {
					oldinactivedata = Program.dsInactiveData.clone();
					Program.dsInactiveData.transform(new Stats.Transformation(Stats.Transformation.WhatTransformation.Ln), true);
				}
				Program.gValues.transform(new Stats.Transformation(Stats.Transformation.WhatTransformation.Ln), true);
				
				Program.gValues.logMe("After ln(x) transformation");
			}
			j = 0;
			foreach (Int32 ptrIndex in Program.gValues.selectedMPIndices()) {
				MonitoringPoint mp = MonitoringPoint.ampMPs[ptrIndex];

				series[j] = new Series(mp.strName);

				DataStore thisdata = Program.gValues.getThisMP(ptrIndex);
				// If only one bound is set, the other keeps its sentinel, so the comparison on
				// that side can never be true. For example, with only pXMin set, dp.date >
				// DateTime.MaxValue is always false.
				if (pXMax != DateTime.MaxValue || pXMin != DateTime.MinValue) {
					foreach (DataPoint dp in thisdata) {
						if (dp.date < pXMin || dp.date > pXMax)
							dp.active = false;
					}
				}
				thisdata = thisdata.getActiveData();
				// Skipping leaves j unchanged, so the next point reuses this empty slot and j
				// keeps matching the count of added series.
				if (thisdata.Count == 0)
				{
					Log.log("All values in " + mp.strName + " were removed.");
					continue;
				}
				arrayDataProvider = new ArrayDataProvider(thisdata.toDoubleArray(false));
				series[j].BindComponent(SeriesComponent.Values, arrayDataProvider, string.Empty);
				// This second assignment leaves arrayDataProvider holding the DateTime array. The
				// label and tooltip loops below read dates from it with a cast.
				arrayDataProvider = new ArrayDataProvider(thisdata.toDateTimeArray());
				series[j].BindComponent(SeriesComponent.XValues, arrayDataProvider, string.Empty);

				gsnwcTimeSeries.Chart.AddSeries(series[j]);
				SeriesDrawing sd = gsnwcTimeSeries.Chart.GetSeriesDrawing(j);

				// The marker colours are set while the outline is enabled, then the outline is
				// turned off again.
				sd.MarkerOutlineEnabled = true; //a1
				sd.MarkerLine.Color = mp.color; //a2
				sd.MarkerFill.Color = mp.color; //a3
				sd.MarkerOutlineEnabled = false; //a4
				// seems like needs to be done once more:
				sd.SymbolsOn = mp.bShowSymbol;
				//do datelabels if user set all seriesinterval to 9999 and useExactDatesinXaxisLabels is on and this is the series with the most values:
				if (Program.optionsInUse.cbxUseExactDatesinXaxisLabels.Checked && strWellWithMostValues == mp.strName)
				{
					// prevdate starts near year 1, so index 1 always gets a label. Index 0 is
					// given an empty label.
					DateTime prevdate = new DateTime(1); // quick and dirty
					sd.SetUserMarkerLabel(0, ""); //always need first one.
					for (int iptr = 1; iptr < thisdata.Count; iptr++)
					{
						DateTime thisdate = (DateTime)arrayDataProvider.DataArray.GetValue(iptr);
						// A new date label is placed only when a point falls more than a fifth of
						// the axis span after the last labelled date. With a 100-day span (20-day
						// gap) and dates on days 1, 3, 10 and 24, day 3 is labelled, day 10 is not
						// (10 ≤ 23), and day 24 is (24 > 23).
						if (thisdate.Ticks > prevdate.Ticks + (dtEndDate - dtStartDate).Ticks / 5)
						{
							sd.SetUserMarkerLabel(iptr, ((DateTime)arrayDataProvider.DataArray.GetValue(iptr)).ToShortDateString());
							prevdate = (DateTime)arrayDataProvider.DataArray.GetValue(iptr);
						} else
						{
							sd.SetUserMarkerLabel(iptr, "");
						}
						sd.MarkerLabelsOn = true;
					}
				} else
				{
					// Every point gets a tooltip made of its point name and date, plus an empty
					// marker label.
					for (int c = 0; c < thisdata.Count; c++)
					{
						sd.SetUserMarkerToolTip(c, thisdata[0].MP.strName + " " +
							((DateTime)arrayDataProvider.DataArray.GetValue(c)).ToShortDateString());
						sd.SetUserMarkerLabel(c, "");
					}
				}
				sd.LinesOn = true;
				sd.Symbol.Shape = mp.ssSymbol; //a5
				// A hollow symbol is a white fill inside an outline in the point's colour.
				if (mp.bHollowSymbol)
					sd.Symbol.Background.Color = System.Drawing.Color.White; //a6
				else
					sd.Symbol.Background.Color = mp.color;
				sd.Symbol.Outline.Color = mp.color; //a7
				// In multiple-constituent mode the thickness comes from the global thick-lines
				// option (2 or 1); otherwise each point uses its own setting.
				if (bMultipleConstituentTimeSeries)
					sd.MarkerLine.Thickness = Program.optionsInUse.cbxThickPlotLines.Checked ? 2 : 1;
				else
					sd.MarkerLine.Thickness = mp.iLineThickness;

				// The main series has taken slot j, so the overlay below goes in the next slot.
				j++;

				// Overlays are drawn only for solid-symbol points when hollow censored values are
				// enabled and the chart is not 3D.
				if (!mp.bHollowSymbol && MonitoringPoint.bHollowCensoredValues && 
					MonitoringPoint.bUseSolidSymbols && !Program.optionsInUse.cbx3D.Checked)
				{
					DataStore nondetectdata = new DataStore();
					foreach (DataPoint dp in thisdata)
					{
						Boolean bIsUserFlaggedCensoredValue = false;
						if (MonitoringPoint.strCensoredFlags != "")
						{
							String userflag = dp.userFlags;
							// The flag match ignores case and is per character. With censored
							// flags "UJ" and userFlags "j", the value counts as censored.
							for (int iChar = 0; iChar < userflag.Length; iChar++)
							{
								if (MonitoringPoint.strCensoredFlags.ToLower().Contains(userflag[iChar].ToString().ToLower()))
								{
									bIsUserFlaggedCensoredValue = true;
									break;
								}
							}
						}
						// The non-short-circuit | evaluates both bools and gives the same result
						// as ||. Non-detects and user-flagged values both go into the overlay.
						if (dp is NonDetect | bIsUserFlaggedCensoredValue)
							nondetectdata.Add(dp);
					}
					if (nondetectdata.Count > 0)
					{
						bHasHollowSymbols = true;
						// The overlay repeats the same dates and values with no line, drawing
						// white-filled symbols over the solid ones.
						series[j] = new Series(mp.strName);
						arrayDataProvider = new ArrayDataProvider(nondetectdata.toDoubleArray(false));
						series[j].BindComponent(SeriesComponent.Values, arrayDataProvider, string.Empty);
						arrayDataProvider = new ArrayDataProvider(nondetectdata.toDateTimeArray());
						series[j].BindComponent(SeriesComponent.XValues, arrayDataProvider, string.Empty);

						gsnwcTimeSeries.Chart.AddSeries(series[j]);
						sd = gsnwcTimeSeries.Chart.GetSeriesDrawing(j);

						sd.MarkerOutlineEnabled = true; //a1
						sd.Symbol.Outline.Color = mp.color; //a2
						sd.MarkerLine.Color = mp.color; //a3
						sd.SymbolsOn = mp.bShowSymbol;
						sd.LinesOn = false;

						sd.Symbol.Shape = mp.ssSymbol; //a4
						sd.Symbol.Background.Color = System.Drawing.Color.White; //a5
						// The overlay is kept out of the legend so each point appears there once.
						sd.DisplayInLegend = false;
						for (int c = 0; c < nondetectdata.Count; c++)
						{
							sd.SetUserMarkerToolTip(c, thisdata[0].MP.strName + " " +
								((DateTime)arrayDataProvider.DataArray.GetValue(c)).ToShortDateString());
							sd.SetUserMarkerLabel(c, "");
						}
						j++;
					}
				}
			}

			// This hidden two-point series runs from dtStartDate to dtEndDate at the first stored
			// value, so the x-axis covers the user-set range even where no data falls.
			if (pXMax != DateTime.MaxValue || pXMin != DateTime.MinValue) {
				series[j] = new Series("invisible");
				arrayDataProvider = new ArrayDataProvider(new double[] { Program.gValues[0].ToDouble(), Program.gValues[0].ToDouble() });
				series[j].BindComponent(SeriesComponent.Values, arrayDataProvider, string.Empty);
				arrayDataProvider = new ArrayDataProvider(new DateTime[] { dtStartDate, dtEndDate });
				series[j].BindComponent(SeriesComponent.XValues, arrayDataProvider, string.Empty);

				gsnwcTimeSeries.Chart.AddSeries(series[j]);
				SeriesDrawing sd = gsnwcTimeSeries.Chart.GetSeriesDrawing(j);
				// Fully transparent symbols and line keep the series out of view (its line, on by
				// default, would show as a flat line at the first value).
				sd.Symbol.Outline.Transparency = 100; //a5
				sd.Symbol.Background.Transparency = 100; //a6
				sd.DisplayInLegend = false;
				sd.MarkerLine.Transparency = 100;
				j++;
			}
			// When every value is identical and below 0.01, a hidden point at y = 0 on the start
			// date is added, so the y data spans from 0 up to that value.
			if (Stats.max(Program.gValues.toDoubleArray(false)) < 0.01 && Stats.min(Program.gValues.toDoubleArray(false)) == Stats.max(Program.gValues.toDoubleArray(false))) {
				series[j] = new Series("invisible");
				arrayDataProvider = new ArrayDataProvider(new double[1]);
				series[j].BindComponent(SeriesComponent.Values, arrayDataProvider, string.Empty);
				arrayDataProvider = new ArrayDataProvider(new DateTime[] { dtStartDate });
				series[j].BindComponent(SeriesComponent.XValues, arrayDataProvider, string.Empty);

				gsnwcTimeSeries.Chart.AddSeries(series[j]);
				SeriesDrawing sd = gsnwcTimeSeries.Chart.GetSeriesDrawing(j);
				sd.Symbol.Outline.Transparency = 100; //a5
				sd.Symbol.Background.Transparency = 100; //a6
				sd.DisplayInLegend = false;
				// The connecting line is made transparent only when the chart draws a single line
				// type.
				if (gsnwcTimeSeries.Chart.ChartType == ChartType.LinearSingleLine)
				{
					sd.MarkerLine.Transparency = 100;
				}
				j++;
			}

			if (Program.optionsInUse.cbxShowDeselectedValuesTS.Checked && Program.dsInactiveData != null)
			{
				foreach (Int32 ptrIndex in Program.dsInactiveData.selectedMPIndices(true))
				{
					MonitoringPoint mp = MonitoringPoint.ampMPs[ptrIndex];

					series[j] = new Series(mp.strName);

					DataStore thisdata = Program.dsInactiveData.getThisMP(ptrIndex);
					if (pXMax != DateTime.MaxValue || pXMin != DateTime.MinValue)
					{
						// Each point is re-activated before the range test because these are
						// deselected values; without this, getActiveData would drop points that
						// lie inside the range. With no user range, every stored point is used.
						foreach (DataPoint dp in thisdata) {
							dp.active = true;
							if (dp.date < pXMin || dp.date > pXMax) 
								dp.active = false;
						}
						thisdata = thisdata.getActiveData();
					}
					if (thisdata.Count == 0)
					{
						Log.log("All values in " + mp.strName + " were removed (in the deselected data, which is being included per user option).");
						continue;
					}

					arrayDataProvider = new ArrayDataProvider(thisdata.toDoubleArray(false));
					series[j].BindComponent(SeriesComponent.Values, arrayDataProvider, string.Empty);
					arrayDataProvider = new ArrayDataProvider(thisdata.toDateTimeArray());
					series[j].BindComponent(SeriesComponent.XValues, arrayDataProvider, string.Empty);

					gsnwcTimeSeries.Chart.AddSeries(series[j]);
					SeriesDrawing sd = gsnwcTimeSeries.Chart.GetSeriesDrawing(j);

					sd.MarkerOutlineEnabled = true; //a1
					sd.MarkerLine.Color = mp.color; //a2
					sd.MarkerFill.Color = mp.color; //a3
					sd.MarkerOutlineEnabled = false; //a4
					// seems like needs to be done once more:
					sd.SymbolsOn = mp.bShowSymbol;
					// Display in Legend:
					sd.DisplayInLegend = !("," + Program.gValues.selectedMPNamesCommaDelimited(9999) + ",").Contains("," + mp.strNameNoGradient + ",");
					// And make transparent?
					sd.Symbol.Outline.Transparency = Program.optionsInUse.cmbxDeselectedDataTS.SelectedIndex * 25;
					sd.Symbol.Background.Transparency = Program.optionsInUse.cmbxDeselectedDataTS.SelectedIndex * 25;

					for (int c = 0; c < thisdata.Count; c++)
					{
						sd.SetUserMarkerToolTip(c, thisdata[0].MP.strName + " " +
							((DateTime)arrayDataProvider.DataArray.GetValue(c)).ToShortDateString() + " (excluded)");
						sd.SetUserMarkerLabel(c, "");
					}
					// Deselected values are drawn as symbols only, with no connecting line.
					sd.LinesOn = false;
					sd.Symbol.Shape = mp.ssSymbol; //a5
					if (mp.bHollowSymbol)
						sd.Symbol.Background.Color = System.Drawing.Color.White; //a6
					else
						sd.Symbol.Background.Color = mp.color;
					sd.Symbol.Outline.Color = mp.color; //a7
					if (bMultipleConstituentTimeSeries)
						sd.MarkerLine.Thickness = Program.optionsInUse.cbxThickPlotLines.Checked ? 2 : 1;
					else
						sd.MarkerLine.Thickness = mp.iLineThickness;

					j++;

					if (!mp.bHollowSymbol && MonitoringPoint.bHollowCensoredValues &&
						MonitoringPoint.bUseSolidSymbols && !Program.optionsInUse.cbx3D.Checked)
					{
						DataStore nondetectdata = new DataStore();
						foreach (DataPoint dp in thisdata)
						{
							Boolean bIsUserFlaggedCensoredValue = false;
							if (MonitoringPoint.strCensoredFlags != "")
							{
								String userflag = dp.userFlags;
								for (int iChar = 0; iChar < userflag.Length; iChar++)
								{
									if (MonitoringPoint.strCensoredFlags.ToLower().Contains(userflag[iChar].ToString().ToLower()))
									{
										bIsUserFlaggedCensoredValue = true;
										break;
									}
								}
							}
							if (dp is NonDetect | bIsUserFlaggedCensoredValue)
								nondetectdata.Add(dp);
						}
						if (nondetectdata.Count > 0)
						{
							bHasHollowSymbols = true;
							series[j] = new Series(mp.strName);
							arrayDataProvider = new ArrayDataProvider(nondetectdata.toDoubleArray(false));
							series[j].BindComponent(SeriesComponent.Values, arrayDataProvider, string.Empty);
							arrayDataProvider = new ArrayDataProvider(nondetectdata.toDateTimeArray());
							series[j].BindComponent(SeriesComponent.XValues, arrayDataProvider, string.Empty);

							gsnwcTimeSeries.Chart.AddSeries(series[j]);
							sd = gsnwcTimeSeries.Chart.GetSeriesDrawing(j);

							sd.MarkerOutlineEnabled = true; //a1
							sd.Symbol.Outline.Color = mp.color; //a2
							sd.MarkerLine.Color = mp.color; //a3
							// The overlay for deselected values gets the same outline transparency
							// as their solid symbols.
							sd.Symbol.Outline.Transparency = Program.optionsInUse.cmbxDeselectedDataTS.SelectedIndex * 25;
							sd.SymbolsOn = mp.bShowSymbol;
							sd.LinesOn = false;

							sd.Symbol.Shape = mp.ssSymbol; //a4
							sd.Symbol.Background.Color = System.Drawing.Color.White; //a5
							sd.DisplayInLegend = false;
							for (int c = 0; c < nondetectdata.Count; c++)
							{
								sd.SetUserMarkerToolTip(c, thisdata[0].MP.strName + " " +
									((DateTime)arrayDataProvider.DataArray.GetValue(c)).ToShortDateString() + " (excluded)");
								sd.SetUserMarkerLabel(c, "");
							}
							j++;
						}
					}
				}
			}
			gsnwcTimeSeries.ToolTipEnabled = true;
			// The sizes scale with fFontScale and are truncated to integers. At 1.5 the box is 300
			// by 34, since 23 × 1.5 = 34.5.
			if (bHasHollowSymbols && !pGraphOnly)
			{
				Annotation annotation = new Annotation("hollow symbols");
				annotation.Text = ini.GRAPH__CENSORED_TEXT;
				annotation.Location = new Point(ini.GRAPH__CENSORED_TEXT_LOCATION_X, ini.GRAPH__CENSORED_TEXT_LOCATION_Y);
				annotation.Background.Transparency = 100;
				annotation.Size = new Size((Int32)(200 * Program.optionsInUse.fFontScale), (Int32)(23 * Program.optionsInUse.fFontScale));
				annotation.TextFormat.Font = new Font(ini.fontFamGraph, 6.0f * Program.optionsInUse.fFontScale);
				gsnwcTimeSeries.Chart.AnnotationList.Add(annotation);
			}
			if (Program.header.Contains("Total VOC"))
			{
				Annotation annotation = new Annotation("TVOC");
				annotation.Text = "Non-detects are treated as having zero concentration value in this report.";
				annotation.Location = new Point(ini.GRAPH__CENSORED_TEXT_LOCATION_X, ini.GRAPH__CENSORED_TEXT_LOCATION_Y);
				annotation.Background.Transparency = 100;
				annotation.Size = new Size((Int32)(280 * Program.optionsInUse.fFontScale), (Int32)(23 * Program.optionsInUse.fFontScale));
				annotation.TextFormat.Font = new Font(ini.fontFamGraph, 6.0f * Program.optionsInUse.fFontScale);
				gsnwcTimeSeries.Chart.AnnotationList.Add(annotation);
			}

			handleMaxTooLow(Program.gValues);
			// Only the bounds that were set are applied, and then the axis is switched to
			// UserScaled. A failure is logged and the chart keeps its automatic scale settings.
			if (pYMax != Double.MaxValue || pYMin != Double.MinValue)
			{
				try // to make sure this doesn't crash if user enters bad number
				{
					if (pYMin != Double.MinValue)
						Log.log("User-entered Y Min = " + pYMin.ToString());
					if (pYMax != Double.MaxValue)
						Log.log("User-entered Y Max = " + pYMax.ToString());
					if (pYMax != Double.MaxValue)
						gsnwcTimeSeries.Chart.Grid.AxisY.MaxAxisValueUser = pYMax;
					if (pYMin != Double.MinValue)
						gsnwcTimeSeries.Chart.Grid.AxisY.MinAxisValueUser = pYMin;
					gsnwcTimeSeries.Chart.Grid.AxisY.AxisScale = AxisScaleType.UserScaled;
				} catch (Exception ex)
				{
					Log.log("ERROR2 in Output.timeSeries(): " + ex.Message);
				}
			}
			// When the first and last stored values share a date and the count matches
			// selectedMPIndices(true).Count, the x-axis is given one major tick.
			if (Program.gValues.Count == Program.gValues.selectedMPIndices(true).Count && Program.gValues[Program.gValues.Count - 1].date == Program.gValues[0].date)
			{
				gsnwcTimeSeries.Chart.Grid.AxisX.MajorTickCount = 1;
			}
			//20Sep06Bug2:
			Series seriesMinForGraph = new Series("");
			// This hidden point sits at the axis's calculated minimum, one day before the last
			// stored date. It is added after the y scaling above and hidden with HideDataPoint,
			// and it stays out of the legend.
			ArrayDataProvider adMinForGraph = new ArrayDataProvider(new double[] { gsnwcTimeSeries.Chart.Grid.AxisY.GetCalculatedMinValue() });
			seriesMinForGraph.BindComponent(SeriesComponent.Values, adMinForGraph, String.Empty);
			adMinForGraph = new ArrayDataProvider(new DateTime[] { Program.gValues[Program.gValues.Count - 1].date - new TimeSpan(24, 0, 0) });
			seriesMinForGraph.BindComponent(SeriesComponent.XValues, adMinForGraph, String.Empty);
			gsnwcTimeSeries.Chart.AddSeries(seriesMinForGraph);
			SeriesDrawing sdMinForGraph = gsnwcTimeSeries.Chart.GetSeriesDrawing(gsnwcTimeSeries.Chart.SeriesDrawingList.Count - 1);
			sdMinForGraph.HideDataPoint(0);
			sdMinForGraph.DisplayInLegend = false;
			gsnwcTimeSeries.Chart.RecalcLayout();

			// The y label format is taken from the calculated maximum after the layout has been
			// recalculated with every series in place.
			gsnwcTimeSeries.Chart.Grid.AxisY.LabelFormatMask = Util.getFormatString(gsnwcTimeSeries.Chart.Grid.AxisY.GetCalculatedMaxValue());
			gsnwcTimeSeries.Chart.RecalcLayout();

			// On a log axis the limits are added later, with the Ln transformation, once the
			// labels have been redrawn.
			if (!bUseLogAxis)	// addLimitFromDB checks for legit LimitsFromDB.
				addLimitFromDB(new Stats.Transformation(Stats.Transformation.WhatTransformation.None)); 
			// The limit lines the user added are drawn again, across the x range drawn now.
			foreach (SeriesDrawing sdUserLimit in alstUserLimitLines)
			{
				// Each user limit line is rebound across the x range calculated now, so it spans
				// the current chart width before being added back.
				sdUserLimit.GetSeries().BindComponent(SeriesComponent.XArray, new ArrayDataProvider(new double[] { gsnwcTimeSeries.Chart.Grid.AxisX.GetCalculatedMinValue(), gsnwcTimeSeries.Chart.Grid.AxisX.GetCalculatedMaxValue() }), string.Empty);
				gsnwcTimeSeries.Chart.SeriesDrawingList.Add(sdUserLimit);
			}
			
			if (bUseLogAxis) {
				// The chart's own y labels would show ln values, so they are made invisible and
				// six labels are drawn over them.
				gsnwcTimeSeries.Chart.Grid.AxisY.LabelProperties.TextTransparency = 100;

				Double dYAxisMax = gsnwcTimeSeries.Chart.Grid.AxisY.GetActiveMaxValue();
				Double dYAxisMin = gsnwcTimeSeries.Chart.Grid.AxisY.GetActiveMinValue();
				// When the axis is user-scaled, the user bounds replace the active range as the
				// basis for the labels.
				if (gsnwcTimeSeries.Chart.Grid.AxisY.AxisScale == AxisScaleType.UserScaled) {
					dYAxisMax = gsnwcTimeSeries.Chart.Grid.AxisY.MaxAxisValueUser;
					dYAxisMin = gsnwcTimeSeries.Chart.Grid.AxisY.MinAxisValueUser;
				}

				//20Sep06Bug1a: overwrite Chart.Grid.AxisY label because was gradually getting fainter with each iteration.
				overwriteYAxisLabel(Util.autoFormat(Math.Exp(dYAxisMax).ToString()), 5, 1);
				// The labels sit at fractions 1, 0.8, 0.6, 0.4, 0.2 and 0 of the ln range, each
				// exponentiated back. For ln values from 0 to ln(100) ≈ 4.605, the labels read
				// 100, about 39.8, 15.85, 6.31, 2.51 and 1.
				overwriteYAxisLabel(Util.autoFormat(Math.Exp(dYAxisMin + (dYAxisMax - dYAxisMin) * 0.8).ToString()), 5, 2);
				overwriteYAxisLabel(Util.autoFormat(Math.Exp(dYAxisMin + (dYAxisMax - dYAxisMin) * 0.6).ToString()), 5, 3);
				overwriteYAxisLabel(Util.autoFormat(Math.Exp(dYAxisMin + (dYAxisMax - dYAxisMin) * 0.4).ToString()), 5, 4);
				overwriteYAxisLabel(Util.autoFormat(Math.Exp(dYAxisMin + (dYAxisMax - dYAxisMin) * 0.2).ToString()), 5, 5);
				overwriteYAxisLabel(Util.autoFormat(Math.Exp(dYAxisMin)), 5, 6);

				gsnwcTimeSeries.AccessibleDescription = "Semi-log";

				addLimitFromDB(new Stats.Transformation(Stats.Transformation.WhatTransformation.Ln)); 
				
				// Putting back the clones undoes the in-place ln transform, so later reports see
				// the raw values. The inactive store is restored only when it was cloned.
				Program.gValues = olddata;
				if (oldinactivedata != null)
					Program.dsInactiveData = oldinactivedata;
			}
		}
	}
}
