/*
 * Draws horizontal reference lines on the time-series chart, either as a two-point chart series or
 * as drawn annotations, and can report where a stored confidence band crosses such a line. It also
 * builds data pages that can combine several analyses. saveDataForCombinedDataPage appends the
 * current analysis to shared Program accumulators, with monitoring-point indices shifted into one
 * concatenated list. btnViewData_Click previews those accumulators and btnPrintData_Click prints
 * them and empties them. Both swap the global MonitoringPoint.ampMPs and Program.gValues and reset
 * the page counters before printDataEventHandler runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using GraphicsServer.GSNet.Charting;

namespace Belrilin
{
	public partial class Output : Form
	{
		/// <summary>
		/// Draws a line at chart value y labelled with str_y. When LineHorizPosition is Near or
		/// Far, the fraction x limits the line to the left or right part of the x range; Center
		/// keeps the full width. When bManual is set, the user picks the colour and the drawing is
		/// kept in alstUserLimitLines. The confidence-band report at the end runs on both drawing
		/// paths.
		/// </summary>
		private void addLine(double y, string str_y, string label, StringAlignment LabelVerticalAlignment, StringAlignment LineHorizPosition, double x, bool bAddInteractionWithConfBandIfApplicable, bool bManual)
		{
			if (label == null)
			{
				label = "";
			}
			bool flag = false;
			// Uses the series path when 3D is on and the header has no "box ", or when the header
			// has none of histogram, "nce interval", "box " and poisson and the INI flag
			// ALT_LIMIT_LINE_METHOD is not "TRUE" (any case). Every other chart gets dash
			// annotations instead.
			if ((Program.optionsInUse.cbx3D.Checked && !Program.header.ToLower().Contains("box ")) || (!Program.header.ToLower().Contains("histogram") && !Program.header.ToLower().Contains("nce interval") && !Program.header.ToLower().Contains("box ") && !Program.header.ToLower().Contains("poisson") && Program.getFromINI("GRAPH", "ALT_LIMIT_LINE_METHOD", "").ToUpper() != "TRUE"))
			{
				GraphicsServer.GSNet.SeriesData.Series series = new GraphicsServer.GSNet.SeriesData.Series((label == "") ? " " : (label + " = " + str_y));
				// Two identical y values paired with the two x ends below make the segment
				// horizontal.
				GraphicsServer.GSNet.SeriesData.ArrayDataProvider dataProvider = new GraphicsServer.GSNet.SeriesData.ArrayDataProvider(new double[]
				{
					y,
					y
				});
				series.BindComponent(GraphicsServer.GSNet.SeriesData.SeriesComponent.YArray, dataProvider, string.Empty);
				double num;
				double num2;
				if (Program.optionsInUse.cbx3D.Checked)
				{
					num = this.gsnwcTimeSeries.Chart.Grid.Axis3DX.GetCalculatedMinValue();
					num2 = this.gsnwcTimeSeries.Chart.Grid.Axis3DX.GetCalculatedMaxValue();
				}
				else
				{
					num = this.gsnwcTimeSeries.Chart.Grid.AxisX.GetCalculatedMinValue();
					num2 = this.gsnwcTimeSeries.Chart.Grid.AxisX.GetCalculatedMaxValue();
				}
				// Example: an axis from 0 to 100 with x = 0.25 draws 0 to 25 for Near and 25 to
				// 100 for Far.
				if (LineHorizPosition == StringAlignment.Near)
				{
					num2 = num + (num2 - num) * x;
				}
				if (LineHorizPosition == StringAlignment.Far)
				{
					num += (num2 - num) * x;
				}
				dataProvider = new GraphicsServer.GSNet.SeriesData.ArrayDataProvider(new double[]
				{
					num,
					num2
				});
				series.BindComponent(GraphicsServer.GSNet.SeriesData.SeriesComponent.XArray, dataProvider, string.Empty);
				this.gsnwcTimeSeries.Chart.AddSeries(series);
				// AddSeries appends, so the new line's drawing is the last entry in the drawing
				// list.
				SeriesDrawing seriesDrawing = this.gsnwcTimeSeries.Chart.GetSeriesDrawing(this.gsnwcTimeSeries.Chart.SeriesDrawingList.Count - 1);
				seriesDrawing.LinesOn = true;
				Color c;
				try
				{
					c = Color.FromName(Program.getFromINI("GRAPH", "LIMIT_LINES_COLOR", "black"));
				}
				catch (Exception)
				{
					c = Color.Black;
				}
				if (bManual)
				{
					// An empty answer from the dialog falls back to Black.
					string text = Util.request("Line color for " + label + ":", MessageBoxIcon.Question, new string[]
					{
						"Black",
						"Red",
						"Green",
						"Blue"
					});
					if (text == "")
					{
						text = "Black";
					}
					c = Color.FromName(text);
				}
				seriesDrawing.MarkerFill.Color = c;
				seriesDrawing.MarkerLine.Color = c;
				if (Program.getFromINI("GRAPH", "LIMIT_LINES_DASHED", "false").ToLower() == "true")
				{
					seriesDrawing.MarkerLine.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
				}
				seriesDrawing.Symbol.Background.Color = Color.White;
				seriesDrawing.Symbol.OutlineEnabled = false;
				seriesDrawing.SymbolsOn = false;
				seriesDrawing.DisplayInLegend = (label != "" && label != " ");
				if (bManual)
				{
					this.alstUserLimitLines.Add(seriesDrawing);
				}
				// For these tests the label and value are added to annotation 5, which grows by 20
				// pixels. This is skipped when the confidence-band report below will write its own
				// text there.
				if (Program.header.ToLower().Contains("sen's slope") || Program.header.ToLower().Contains("regression") || Program.header.ToLower().Contains("outlier"))
				{
					if (label != "" && label != " ")
					{
						if (!bAddInteractionWithConfBandIfApplicable || this.afConfBandHighYs == null || this.adtConfBandXs.Length <= 2)
						{
							Annotation annotation = this.gsnwcTimeSeries.Chart.AnnotationList.GetAnnotation(5);
							annotation.Text = annotation.Text + Environment.NewLine + Environment.NewLine + label + " = " + str_y + ".";
							this.gsnwcTimeSeries.Chart.AnnotationList.GetAnnotation(5).Size = new Size(this.gsnwcTimeSeries.Chart.AnnotationList.GetAnnotation(5).Size.Width, this.gsnwcTimeSeries.Chart.AnnotationList.GetAnnotation(5).Size.Height + 20);
						}
					}
				}
				// For Sen's slope, a line above the computed Y maximum switches the axis to a user
				// scale so the next block can stretch it.
				if (Program.header.Contains("Sen's") && y > this.gsnwcTimeSeries.Chart.Grid.AxisY.GetCalculatedMaxValue())
				{
					this.gsnwcTimeSeries.Chart.Grid.AxisY.AxisScale = AxisScaleType.UserScale;
				}
				// Widens the user range to include y. The maximum is at least 0.005 and the
				// minimum at most 0, and the 2D and 3D axes get the same values. Example: a range
				// of 1 to 8 with y = 10 becomes 0 to 10.
				if (this.gsnwcTimeSeries.Chart.Grid.AxisY.AxisScale == AxisScaleType.UserScale)
				{
					y = Math.Max(y, this.gsnwcTimeSeries.Chart.Grid.AxisY.MaxAxisValueUser);
					this.gsnwcTimeSeries.Chart.Grid.AxisY.MaxAxisValueUser = Math.Max(0.005, y);
					this.gsnwcTimeSeries.Chart.Grid.Axis3DY.MaxAxisValueUser = Math.Max(0.005, y);
					double num3 = Math.Min(y, this.gsnwcTimeSeries.Chart.Grid.AxisY.MinAxisValueUser);
					this.gsnwcTimeSeries.Chart.Grid.AxisY.MinAxisValueUser = Math.Min(0.0, num3);
					this.gsnwcTimeSeries.Chart.Grid.Axis3DY.MinAxisValueUser = Math.Min(0.0, num3);
				}
			}
			else
			{
				// The maximum is raised and the layout recalculated first, so the TransformPoint
				// calls below work on the final scale.
				if (this.gsnwcTimeSeries.Chart.Grid.AxisY.AxisScale == AxisScaleType.UserScale && y > this.gsnwcTimeSeries.Chart.Grid.AxisY.MaxAxisValueUser)
				{
					this.gsnwcTimeSeries.Chart.Grid.AxisY.MaxAxisValueUser = Math.Max(this.gsnwcTimeSeries.Chart.Grid.AxisY.MaxAxisValueUser, y);
					this.gsnwcTimeSeries.Chart.RecalcLayout();
				}
				Annotation annotation2 = new Annotation("limitLine");
				annotation2.TextFormat.Font = new Font(ini.fontFamGraph, 10f);
				// The line is 100 em dashes, clipped to an annotation 12 pixels high that spans
				// the plot width between the axis margins.
				annotation2.Text = new string('—', 100);
				annotation2.Size = new Size(this.gsnwcTimeSeries.Chart.Grid.Size.Width - (this.gsnwcTimeSeries.Chart.Grid.MarginAxisLeft + this.gsnwcTimeSeries.Chart.Grid.MarginAxisRight), 12);
				annotation2.TextFormat.HorizontalAlignment = StringAlignment.Near;
				annotation2.TextFormat.VerticalAlignment = StringAlignment.Center;
				annotation2.AutoSizeText = false;
				annotation2.Background.Transparency = 100;
				annotation2.IsSelectable = false;
				// Subtracting about half the height (divided by 2.01) centres the dashes on y's
				// pixel row.
				annotation2.Location = new Point(this.gsnwcTimeSeries.Chart.Grid.Location.X + this.gsnwcTimeSeries.Chart.Grid.MarginAxisLeft, (int)(this.gsnwcTimeSeries.Chart.Grid.AxisY.TransformPoint(y) + (double)this.gsnwcTimeSeries.Chart.Grid.Location.Y - annotation2.Size.Height / (double)2.01f));
				// Only labels containing "limit" take the INI colour; if that fails, the default
				// text colour is kept.
				if (label.ToLower().Contains("limit"))
				{
					try
					{
						annotation2.TextFormat.Color = Color.FromName(Program.getFromINI("GRAPH", "LIMIT_LINES_COLOR", "black"));
					}
					catch (Exception)
					{
					}
				}
				this.gsnwcTimeSeries.Chart.AnnotationList.Add(annotation2);
				annotation2.CoupleToObject = CoupleToObject.Edges;
				annotation2.CoupleToEdge = CoupleToEdge.BottomRight;
				annotation2.TooltipText = "";
				if (label != "" && label != " ")
				{
					Annotation annotation3 = new Annotation("limitText");
					annotation3.TextFormat.Font = new Font(ini.fontFamGraph, 12f);
					annotation3.Text = label + " = " + str_y;
					// Estimates the width as (characters + 1) × em size / 2 × font scale. Example:
					// "UL = 5" at em 12 and scale 1 gives 7 × 12 / 2 = 42 pixels wide and 12 high.
					annotation3.Size = new Size((int)(Program.optionsInUse.fFontScale * (float)(annotation3.Text.Length + 1) * annotation3.TextFormat.FontEmSize / 2f), (int)(Program.optionsInUse.fFontScale * 12f));
					annotation3.TextFormat.HorizontalAlignment = StringAlignment.Center;
					annotation3.TextFormat.VerticalAlignment = StringAlignment.Center;
					annotation3.Background.Transparency = (int)Program.getFloatFromINI("GRAPH", "LIMIT_LABEL_TRANSPARENCY", 40f);
					annotation3.IsSelectable = false;
					// Near raises the label by its full height so it sits above the line, Center
					// centres it on the line, and Far leaves its top edge on the line.
					int num4 = (int)this.gsnwcTimeSeries.Chart.Grid.AxisY.TransformPoint(y) + this.gsnwcTimeSeries.Chart.Grid.Location.Y;
					switch (LabelVerticalAlignment)
					{
					case StringAlignment.Near:
						num4 -= annotation3.Size.Height;
						break;
					case StringAlignment.Center:
						num4 -= annotation3.Size.Height / 2;
						break;
					}
					// Centres the label horizontally over the grid.
					annotation3.Location = new Point(this.gsnwcTimeSeries.Chart.Grid.Location.X + this.gsnwcTimeSeries.Chart.Grid.Size.Width / 2 - annotation3.Size.Width / 2, num4);
					this.gsnwcTimeSeries.Chart.AnnotationList.Add(annotation3);
					annotation3.CoupleToObject = CoupleToObject.Edges;
					annotation3.CoupleToEdge = CoupleToEdge.BottomRight;
					annotation3.TooltipText = "";
				}
			}
			this.gsnwcTimeSeries.Chart.RecalcLayout();
			flag = false;
			// Runs only when requested and when the band has more than two x values.
			if (bAddInteractionWithConfBandIfApplicable && this.adtConfBandXs != null && this.afConfBandHighYs != null && this.adtConfBandXs.Length > 2)
			{
				// Compares against the value parsed from the displayed text. With the "Semi"
				// overload that is exp(y), not the plotted y.
				if (y != double.Parse(str_y))
				{
					y = double.Parse(str_y);
				}
				Annotation annotation4 = this.gsnwcTimeSeries.Chart.AnnotationList.GetAnnotation("Stats");
				annotation4.Text += Environment.NewLine;
				// num5 is the band's position for the current point: 0 means the band is below the
				// line, 1 means it straddles it, 2 means it is above. flag3, flag4 and flag2
				// record whether the below, straddle and above states were ever seen.
				int num5 = 1;
				bool flag2 = false;
				bool flag3 = false;
				bool flag4 = false;
				string text2 = "";
				// flag records whether the band has nonzero width at its first point.
				if (this.afConfBandHighYs[0] != this.afConfBandLowYs[0])
				{
					flag = true;
				}
				// The first point sets the starting state without recording a date.
				if (this.afConfBandHighYs[0] >= y && this.afConfBandLowYs[0] <= y)
				{
					flag4 = true;
				}
				else if (this.afConfBandHighYs[0] < y)
				{
					num5 = 0;
					flag3 = true;
				}
				else if (this.afConfBandLowYs[0] > y)
				{
					num5 = 2;
					flag2 = true;
				}
				// Each change of state records the date of that point as MM/dd/yy, joined with "
				// and ". Example: states 1,1,0,0,1 record the dates of points 2 and 4.
				for (int i = 1; i < this.adtConfBandXs.Length; i++)
				{
					if (this.afConfBandHighYs[i] < y)
					{
						if (num5 != 0)
						{
							if (text2 == "")
							{
								text2 = this.adtConfBandXs[i].ToString("MM/dd/yy");
							}
							else
							{
								text2 = text2 + " and " + this.adtConfBandXs[i].ToString("MM/dd/yy");
							}
							num5 = 0;
							flag3 = true;
						}
					}
					else if (this.afConfBandLowYs[i] > y)
					{
						if (num5 != 2)
						{
							if (text2 == "")
							{
								text2 = this.adtConfBandXs[i].ToString("MM/dd/yy");
							}
							else
							{
								text2 = text2 + " and " + this.adtConfBandXs[i].ToString("MM/dd/yy");
							}
							num5 = 2;
							flag2 = true;
						}
					}
					else if (num5 != 1)
					{
						if (text2 == "")
						{
							text2 = this.adtConfBandXs[i].ToString("MM/dd/yy");
						}
						else
						{
							text2 = text2 + " and " + this.adtConfBandXs[i].ToString("MM/dd/yy");
						}
						num5 = 1;
						flag4 = true;
					}
				}
				// If the band was never above or below, the line is within it. If it was only
				// below or straddling, the band is below; if only above or straddling, it is
				// above. Any other mix lists the crossing dates.
				if (!flag2 && !flag3)
				{
					text2 = label + " (" + str_y + ") is entirely within the confidence band.";
				}
				else if (!flag2 && !flag4)
				{
					text2 = "Confidence band is below " + label + " (" + str_y + ").";
				}
				else if (!flag3 && !flag4)
				{
					text2 = "Confidence band is above " + label + " (" + str_y + ").";
				}
				else
				{
					text2 = string.Concat(new string[]
					{
						"Confidence band intersects ",
						label,
						" (",
						str_y,
						") on ",
						text2,
						"."
					});
				}
				// A zero-width band at the first point replaces every other message.
				if (!flag)
				{
					text2 = "Confidence band is unusable with this dataset.";
				}
				Log.log(text2);
				// Wraps the message into pieces with cheapFormat and appends them to annotation 5.
				// A piece goes straight after a blank line; otherwise it starts a new line.
				foreach (string value in Util.cheapFormat(text2, 17))
				{
					Annotation annotation5 = this.gsnwcTimeSeries.Chart.AnnotationList.GetAnnotation(5);
					annotation5.Text += (this.gsnwcTimeSeries.Chart.AnnotationList.GetAnnotation(5).Text.EndsWith(Environment.NewLine + Environment.NewLine) ? value : (Environment.NewLine + value));
				}
			}
		}

		/// <summary>
		/// Draws a full-width line with its label centred. For "Semi" charts the label shows exp(y)
		/// while the line is drawn at y.
		/// </summary>
		private void addLine(double y, string label, StringAlignment LabelVerticalAlignment, bool bAddInteractionWithConfBandIfApplicable, bool bManual)
		{
			this.addLine(y, Util.autoFormat(this.gsnwcTimeSeries.AccessibleDescription.Contains("Semi") ? Math.Exp(y) : y), label, LabelVerticalAlignment, StringAlignment.Center, 0.0, bAddInteractionWithConfBandIfApplicable, bManual);
		}

		private void btnAddComment_Click(object sender, EventArgs e)
		{
			this.contextMenuStripAddText.Show(Control.MousePosition, ToolStripDropDownDirection.BelowRight);
		}

		/// <summary>
		/// Exports the charts to util\temp.wmf and temp2.wmf for the Zoom window to read. A Piper
		/// diagram without the Map Symbols font is exported as BMP under the same .wmf name.
		/// </summary>
		private void btnZoom_Click(object sender, EventArgs e)
		{
			ImageFormat format = ImageFormat.Wmf;
			if (Program.header.Contains("Piper") && !Util.fontInstalled("Map Symbols", 10f))
			{
				Util.request("High resolution Piper Diagrams requires 'Map Symbols' True Type Font, which is not installed on your system.");
				format = ImageFormat.Bmp;
			}
			this.gsnwcTimeSeries.Chart.Export(Application.StartupPath + "\\util\\temp.wmf", format);
			if (this.gsnwcBarGraph != null)
			{
				this.gsnwcBarGraph.Chart.Export(Application.StartupPath + "\\util\\temp2.wmf", ImageFormat.Wmf);
			}
			new Zoom(this).Show();
		}

		/// <summary>
		/// Appends this analysis to the shared combined-page stores at most once per form. It does
		/// nothing when there are no values, when combined pages are off, or when batch mode shows
		/// significant results only and this one did not exceed.
		/// </summary>
		private void saveDataForCombinedDataPage()
		{
			if (Program.gValues == null)
			{
				return;
			}
			if (!this.bUseCombinedDataPage)
			{
				return;
			}
			if (this.bSavedDataForCombinedDataPage)
			{
				return;
			}
			if (Program.bBatchMode && Program.bsMain.cbxSignificantOnly.Checked && Program.bsMain.bShowSignificantOnly && Program.bsMain.cbxSignificantOnly.Enabled && !this.bExceeds)
			{
				return;
			}
			if (Program.awMPsForCombinedDataPages == null)
			{
				Program.awMPsForCombinedDataPages = new MonitoringPoint[0];
			}
			if (Program.dsCombinedDataPages == null)
			{
				Program.dsCombinedDataPages = new DataStore();
				Program.dsCombinedDataPagesDeselected = new DataStore();
			}
			// Shifts MPIndex by the number of points already stored so it indexes the concatenated
			// point array built below. Example: with 3 points stored, index 1 becomes 4. gValues
			// itself is changed, then cloned.
			foreach (DataPoint dataPoint in Program.gValues)
			{
				dataPoint.MPIndex += Program.awMPsForCombinedDataPages.Length;
			}
			Program.dsCombinedDataPages.AddRange(Program.gValues.clone());
			if (Program.gOutliers.Count > 0)
			{
				foreach (DataPoint dataPoint2 in Program.gOutliers)
				{
					dataPoint2.MPIndex += Program.awMPsForCombinedDataPages.Length;
				}
				Program.dsCombinedDataPages.AddRange(Program.gOutliers);
				// Outliers go into the store and are reset so they are not added a second time.
				Program.gOutliers = new DataStore();
			}
			// The new array holds the stored points followed by this form's points, or the global
			// ones if the form has none. Null entries become "ERROR" points.
			MonitoringPoint[] array = new MonitoringPoint[Program.awMPsForCombinedDataPages.Length + ((this.ampMPsCurrent == null) ? MonitoringPoint.ampMPs : this.ampMPsCurrent).Length];
			int num = 0;
			foreach (MonitoringPoint monitoringPoint in Program.awMPsForCombinedDataPages)
			{
				array[num++] = ((monitoringPoint == null) ? new MonitoringPoint("ERROR", "d") : monitoringPoint.Clone());
			}
			foreach (MonitoringPoint monitoringPoint2 in (this.ampMPsCurrent == null) ? MonitoringPoint.ampMPs : this.ampMPsCurrent)
			{
				array[num] = ((monitoringPoint2 == null) ? new MonitoringPoint("ERROR", "d") : monitoringPoint2.Clone());
				// Each newly added point's iLineThickness is set to the current quadrant count.
				array[num++].iLineThickness = Program.alstQuadrants.Count;
			}
			Program.awMPsForCombinedDataPages = array;
			if (Program.strConstForCombinedDataPage == null)
			{
				Program.strConstForCombinedDataPage = "";
			}
			// Constituent names are joined with commas. One already found as a substring is not
			// added again.
			if (!Program.strConstForCombinedDataPage.Contains(Program.currentConstituent))
			{
				if (Program.strConstForCombinedDataPage == "")
				{
					Program.strConstForCombinedDataPage = Program.currentConstituent;
				}
				else
				{
					Program.strConstForCombinedDataPage = Program.strConstForCombinedDataPage + ", " + Program.currentConstituent;
				}
			}
			if (string.IsNullOrEmpty(Program.strTestForCombinedDataPage))
			{
				Program.strTestForCombinedDataPage = Program.header;
			}
			// The first header is kept; a different non-empty header later replaces it with the
			// INI text, which defaults to "Various Tests".
			if (Program.strTestForCombinedDataPage != Program.header && Program.header != "")
			{
				Program.strTestForCombinedDataPage = Program.getFromINI("DATA_PAGE", "4_PER_COMBINED_VARIOUS_TESTS_HEADER", "Various Tests");
			}
			this.bSavedDataForCombinedDataPage = true;
		}

		private void btnExit_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		private void gsnwcTimeSeries_MouseClickMarkerEvent(object sender, MarkerMouseEventArgs e)
		{
		}

		/// <summary>
		/// Allowed only for the current output window, or from a toolbar button whose parent's
		/// parent is that window. The global point list is copied here and restored on cancel and
		/// after the preview closes.
		/// </summary>
		public void btnViewData_Click(object sender, EventArgs e)
		{
			if (Program.oCurrentOutputWindow != this && (!(sender is ToolStripButton) || ((ToolStripButton)sender).GetCurrentParent().Parent != Program.oCurrentOutputWindow))
			{
				Util.error("This is not the current analysis.  You must re-run the report to use this feature.");
				return;
			}
			MonitoringPoint[] array = (MonitoringPoint[])MonitoringPoint.ampMPs.Clone();
			if (this.ampMPsCurrent != null)
			{
				MonitoringPoint.ampMPs = this.ampMPsCurrent;
			}
			// In four-per-page mode with a titled chart, the user confirms saving this chart as
			// the next quadrant unless it was already saved. The preview then shows the
			// accumulated and deselected data without emptying the stores.
			if (this.bUseCombinedDataPage && Program.optionsInUse.cbxFourPlotsPerPage.Checked && this.gsnwcTimeSeries.Chart.ChartTitle.Text != "None")
			{
				if (!this.bSavedDataForCombinedDataPage)
				{
					string prompt = "Save this image as quadrant ";
					int count = Program.alstQuadrants.Count;
					if (Util.request(prompt + count.ToString() + " of 4?", MessageBoxIcon.Question, new string[]
					{
						"Yes",
						"Cancel"
					}) != "Yes")
					{
						this.Cursor = Cursors.Default;
						MonitoringPoint.ampMPs = array;
						return;
					}
				}
				this.saveDataForCombinedDataPage();
				if (Program.dsCombinedDataPages.Count > 0)
				{
					Program.gValues = new DataStore();
					Program.gValues.AddRange(Program.dsCombinedDataPages);
					Program.gValues.AddRange(Program.dsCombinedDataPagesDeselected);
					MonitoringPoint.ampMPs = Program.awMPsForCombinedDataPages;
					Program.header = Program.strTestForCombinedDataPage;
				}
			}
			// Deselected values are appended. For intra analyses they are first narrowed to the
			// point of the first value, so gValues must not be empty then.
			if (Program.optionsInUse.cbxShowDeselectedValuesDataPages.Checked)
			{
				if (this.bIntra)
				{
					Program.dsInactiveData = Program.dsInactiveData.getThisMP(Program.gValues[0].MPIndex);
				}
				if (Program.dsInactiveData != null)
				{
					Program.gValues.AddRange(Program.dsInactiveData);
				}
			}
			// Resets the row, column and page counters so printDataEventHandler starts on page
			// one.
			this.iRowNo = (this.iDataColumn = (this.iPageNo = 0));
			CoolPrintPreviewDialog coolPrintPreviewDialog = Util.getCoolPrintPreviewDialog("Print Preview", new PrintPageEventHandler(this.printDataEventHandler), false, false, false, false);
			coolPrintPreviewDialog.Document.DocumentName = "Belrilin Data";
			coolPrintPreviewDialog.Cursor = Cursors.WaitCursor;
			Program.genericObject3 = coolPrintPreviewDialog;
			coolPrintPreviewDialog.ShowDialog();
			MonitoringPoint.ampMPs = array;
		}

		public void btnPrintData_Click(object sender, EventArgs e)
		{
			// A null sender skips saving the current analysis. The method then returns early
			// unless the quadrant list is empty or its capacity is 6.
			if (this.bUseCombinedDataPage)
			{
				if (sender != null)
				{
					this.saveDataForCombinedDataPage();
				}
				if (Program.alstQuadrants.Count != 0 && Program.alstQuadrants.Capacity != 6)
				{
					return;
				}
				if (Program.dsCombinedDataPages.Count > 0)
				{
					// Moves the stores into gValues and replaces them and the point list, so the
					// next combined page starts empty.
					Program.gValues = Program.dsCombinedDataPages;
					Program.gValues.AddRange(Program.dsCombinedDataPagesDeselected);
					Program.dsCombinedDataPages = new DataStore();
					Program.dsCombinedDataPagesDeselected = new DataStore();
					MonitoringPoint.ampMPs = Program.awMPsForCombinedDataPages;
					Program.awMPsForCombinedDataPages = new MonitoringPoint[0];
					Program.header = Program.strTestForCombinedDataPage;
					Program.strTestForCombinedDataPage = "";
				}
			}
			if (Program.optionsInUse.cbxShowDeselectedValuesDataPages.Checked)
			{
				if (this.bIntra && Program.dsInactiveData != null)
				{
					Program.dsInactiveData = Program.dsInactiveData.getThisMP(Program.gValues[0].MPIndex);
				}
				if (Program.dsInactiveData != null)
				{
					Program.gValues.AddRange(Program.dsInactiveData);
				}
			}
			if (Program.gOutliers.Count > 0)
			{
				if (this.bUseCombinedDataPage)
				{
					// In combined mode outliers take the MPIndex of the last value in gValues.
					foreach (DataPoint dataPoint in Program.gOutliers)
					{
						dataPoint.MPIndex = Program.gValues[Program.gValues.Count - 1].MPIndex;
					}
				}
				Program.gValues.AddRange(Program.gOutliers);
				Program.gOutliers = new DataStore();
			}
			try
			{
				this.iRowNo = (this.iDataColumn = (this.iPageNo = 0));
				// When a print preview is open, the handler is queued with addToStoredPrintJobs.
				// Otherwise the data prints straight away in portrait, using the chosen printer if
				// one is set, with no progress dialog.
				if (Program.printPreview != null && Program.printPreview.Visible)
				{
					Output.addToStoredPrintJobs(new PrintPageEventHandler(this.printDataEventHandler), false, true);
				}
				else
				{
					PrintDocument printDocument = new PrintDocument();
					printDocument.DocumentName = "Belrilin Data";
					if (Program.optionsInUse.cmbxPrinter.Text != "")
					{
						printDocument.PrinterSettings.PrinterName = Program.optionsInUse.cmbxPrinter.Text;
					}
					printDocument.PrintPage += new PrintPageEventHandler(this.printDataEventHandler);
					printDocument.DefaultPageSettings.Landscape = false;
					printDocument.PrintController = new StandardPrintController();
					printDocument.Print();
				}
				// The constituent list is cleared only after a print or queue that did not throw;
				// an exception shows its message instead.
				Program.strConstForCombinedDataPage = "";
			}
			catch (Exception ex)
			{
				Util.request(ex.Message);
			}
		}
	}
}
