/*
 * Builds a Seasonal Kendall trend report for the current data set in Program.gValues. It narrows
 * and prepares that data, keeps a snapshot, and filters to active points. It then logs the values
 * by season and plots them with a slope line through their median. A Z statistic is tested against
 * three confidence levels, and the result goes onto the chart, into the log and into a summary
 * table row. On success the snapshot is restored; on insufficient data the method returns false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using GraphicsServer.GSNet.Charting;
using GraphicsServer.GSNet.SeriesData;

namespace Belrilin {
	public partial class Output : Form {

		/// <summary>
		/// Returns true only after the chart, log and summary row are built. Returns false when
		/// active data is null, fewer than two points remain, or the seasonal slope is NaN. bIntra
		/// and bExceeds are set on the form as side effects.
		/// </summary>
		public bool seasonalKendall() {
			bIntra = true;
			Series[] asSeries = new Series[2];

			// With more than one selected index, gValues is replaced by the user-specified subset
			// before trend-test processing.
			if (Program.gValues.selectedMPIndices().Count > 1) {
				Program.gValues = Program.gValues.getUserSpecifiedMP();
			}
			Program.processGValuesForTrendTest();
			// The snapshot is taken after trend-test processing but before filtering to active
			// data, and it is restored at the end so later callers see the unfiltered set. Early
			// returns after this line restore the snapshot as well.
			DataStore dsSave = Program.gValues.clone();
			Program.gValues = Program.gValues.getActiveData();
			// In this branch the header is cleared and gValues is left as getActiveData returned
			// it, not set back to dsSave.
			if (Program.gValues == null) {
				Program.header = "";
				return false;
			}
			Program.header = "Seasonal Kendall";
			// The combined data page is used only when deselected values are not shown on their
			// own pages.
			bUseCombinedDataPage = !Program.optionsInUse.cbxShowDeselectedValuesDataPages.Checked;
			if (Program.bUsingAltValues) {
				strTitleSecondLine = "Alternate Values ";
			}
			else {
				strTitleSecondLine = "";
			}

			// iCount is read once and used later as the index bound for the last point after each
			// sort.
			int iCount = Program.gValues.Count;
			Log.log("Running Seasonal Kendall, " + Program.currentConstituent + ", " + Program.gValues[0].MP.strName, Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);
			// At least two points are needed to give a date span and a two-point trend line.
			if (iCount < 2) {
				Log.log("REPORT NOT PRODUCED: insufficient data (<2)", Log.LogPriority.d_alsoBatchLog);
				Program.gValues = dsSave;
				Program.header = "";
				return false;
			}

			strTitleSecondLine += Program.gValues[0].MP.strName;
			Log.log("Season cut dates:");
			foreach (DateTime toLog in Program.optionsInUse.alstSeasons) {
				Log.log(toLog.Month.ToString() + "/" + toLog.Day.ToString() + " ");
			}
			Log.log("");
			Log.log("Value     \tDate       \tSeason ");
			// After this sort the points are also bound to the chart in season order, which does
			// not show because lines are turned off for that series.
			Program.gValues.sort(DataPointComparer.SortOrder.Season); // for logging
			foreach (DataPoint dp in Program.gValues) {
				if (dp.active) {
					// Seasons are stored zero-based and printed one-based.
					Log.log(dp.ToDouble().ToString().PadRight(10) + "\t" + dp.date.ToShortDateString().PadRight(11) + "\t" + (dp.season + 1).ToString() + " ");
				}
			}
			Log.log("");
			gsnwcTimeSeries.Chart.RemoveAllSeries();
			addStandardText(gsnwcTimeSeries);
			if (Program.optionsInUse.cbx3D.Checked) {
				gsnwcTimeSeries.Chart.ChartType = (ChartType)((int)ChartType.e_ScatterLine | (int)ChartType.e_Chart3D);
				// Integer division applies here: with 3 selected indices, (1+3)/2 gives 2 degrees,
				// and the cap of 20 is reached at 39 indices.
				gsnwcTimeSeries.Chart.Grid.Cage.Rotation.XAxisRotation = (float)Math.Min(20,(1+Program.gValues.selectedMPIndices().Count)/2);// defend against too many columns to fit well
			}
			Series series; // because IDE insists on this " = new Series();"
			series = new Series();
			ArrayDataProvider arrayDataProvider = new ArrayDataProvider(Program.gValues.toDoubleArray(false));
			series.BindComponent(SeriesComponent.e_Y, arrayDataProvider, string.Empty);
			arrayDataProvider = new ArrayDataProvider(Program.gValues.toDateTimeArray());
			series.BindComponent(SeriesComponent.e_X, arrayDataProvider, string.Empty);
			gsnwcTimeSeries.Chart.AddSeries(series);

			SeriesDrawing seriesDrawing = gsnwcTimeSeries.Chart.GetSeriesDrawing(0);
			seriesDrawing.MarkerType = MarkerType.e_MarkerX; // it doesnt work well for circles because of having only 1 enum for 3D (SpheresOn).
			seriesDrawing.MarkerOutlineEnabled = true;
			if (Program.optionsInUse.cbxBlackAndWhiteOutput.Checked) {
				seriesDrawing.Symbol.Background.Color = Color.Black;
			}
			else {
				seriesDrawing.Symbol.Background.Color = Program.clrDefaultIntraColor;
			}
			// Halves the marker size from the chart's default.
			seriesDrawing.Symbol.Size /= 2;
			seriesDrawing.LinesOn = false;

			double TheilSlope;
			// The slope is scaled by 365 to match the "units per year" wording in the stats
			// annotation. A NaN result means the seasonal slope could not be formed.
			TheilSlope = 365.0 * Stats.seasonalSlope(Program.gValues);
			if (double.IsNaN(TheilSlope)) {
				Log.log("REPORT NOT PRODUCED: insufficient data", Log.LogPriority.d_alsoBatchLog);
				Program.gValues = dsSave;
				Program.header = "";
				return false;
			}
			// Re-sorting by date makes index 0 the earliest point and iCount - 1 the latest, which
			// the line endpoints and axis labels rely on.
			Program.gValues.sort(DataPointComparer.SortOrder.Date);
			double medianvalue = Stats.median(Program.gValues.toDoubleArray(false));
			// The line is centred on the median at the middle of the span. Example: slope 3.65 per
			// year over 730 days gives a half span of 365 days, so the line runs from median -
			// 3.65 to median + 3.65. Days/2 is integer division, so 731 days also gives 365.
			double dStart = medianvalue - TheilSlope * ((Program.gValues[iCount - 1].date - Program.gValues[0].date).Days / 2) / 365;
			double dEnd = medianvalue + TheilSlope * ((Program.gValues[iCount - 1].date - Program.gValues[0].date).Days / 2) / 365;
			Series series2 = new Series();
			ArrayDataProvider dateArrayDataProvider = new ArrayDataProvider(new DateTime[] { Program.gValues[0].date, Program.gValues[iCount - 1].date });
			series2.BindComponent(SeriesComponent.e_X, dateArrayDataProvider, string.Empty);
			ArrayDataProvider doubleArrayDataProvider = new ArrayDataProvider(new double[] { dStart, dEnd });
			series2.BindComponent(SeriesComponent.e_Y, doubleArrayDataProvider, string.Empty);
			gsnwcTimeSeries.Chart.AddSeries(series2);
			SeriesDrawing seriesDrawing2 = gsnwcTimeSeries.Chart.GetSeriesDrawing(1);
			seriesDrawing2.SymbolsOn = false;
			// A shared zero-size symbol on both endpoints keeps markers off the trend line.
			Symbol defaultSymbol = new Symbol();
			defaultSymbol.Size = 0;
			seriesDrawing2.SetDataPointSymbol(0, defaultSymbol);
			seriesDrawing2.SetDataPointSymbol(1, defaultSymbol);
			seriesDrawing2.LinesOn = true;
			seriesDrawing2.MarkerLine.Color = Program.optionsInUse.cbxBlackAndWhiteOutput.Checked ? Color.Black : Program.clrDefaultIntraColor;
				
			// if there are gaps/repeats on the series, the regression line starts in the middle of a symbol
			CustomLabelGenerator clg = new CustomLabelGenerator();
			string[] strLabels = { Program.gValues[0].date.ToShortDateString(), Program.gValues[iCount - 1].date.ToShortDateString() };
			clg.astrLabels = strLabels;
			// The X axis shows only the first and last dates.
			gsnwcTimeSeries.Chart.Grid.Axis3DX.AxisLabelGenerator = (IAxisLabelGenerator)clg;
			if (Program.optionsInUse.cbx3D.Checked) {
				// In 3D, the first and last dates are also added as annotations at the left and
				// right of the grid, 20 pixels below its plotting height.
				Annotation annotation = new Annotation("yAxisMin");
				annotation.TextFormat.Font = new Font(ini.fontFamGraph, 10F);
				annotation.Text = Program.gValues[0].date.ToShortDateString();
				annotation.TextFormat.HorizontalAlignment = System.Drawing.StringAlignment.Near;
				annotation.TextFormat.VerticalAlignment = System.Drawing.StringAlignment.Far;
				annotation.AutoSizeText = false;
				annotation.Background.Transparency = 100;
				annotation.IsSelectable = false;
				annotation.Location = new System.Drawing.Point(gsnwcTimeSeries.Chart.Grid.Location.X + gsnwcTimeSeries.Chart.Grid.MarginAxisLeft,
				20 + gsnwcTimeSeries.Chart.Grid.Location.Y + (gsnwcTimeSeries.Chart.Grid.Size.Height - (gsnwcTimeSeries.Chart.Grid.MarginAxisBottom + gsnwcTimeSeries.Chart.Grid.MarginAxisTop))); // bottom left of per chart
				gsnwcTimeSeries.Chart.AnnotationList.Add(annotation);
				annotation.CoupleToObject = CoupleToObject.e_ChartGrid;
				annotation.CoupleToEdge = CoupleToEdge.e_Right;
				annotation = new Annotation("yAxisMax");
				annotation.TextFormat.Font = new Font(ini.fontFamGraph, 10F);
				annotation.Text = Program.gValues[iCount - 1].date.ToShortDateString();
				annotation.TextFormat.HorizontalAlignment = System.Drawing.StringAlignment.Near;
				annotation.TextFormat.VerticalAlignment = System.Drawing.StringAlignment.Far;
				annotation.AutoSizeText = false;
				annotation.Background.Transparency = 100;
				annotation.IsSelectable = false;
				annotation.Location = new System.Drawing.Point(gsnwcTimeSeries.Chart.Grid.Location.X + gsnwcTimeSeries.Chart.Grid.Size.Width - gsnwcTimeSeries.Chart.Grid.MarginAxisLeft,
				20 + gsnwcTimeSeries.Chart.Grid.Location.Y + (gsnwcTimeSeries.Chart.Grid.Size.Height - (gsnwcTimeSeries.Chart.Grid.MarginAxisBottom + gsnwcTimeSeries.Chart.Grid.MarginAxisTop))); // bottom right of per chart
				gsnwcTimeSeries.Chart.AnnotationList.Add(annotation);
				annotation.CoupleToObject = CoupleToObject.e_ChartGrid;
				annotation.CoupleToEdge = CoupleToEdge.e_Right;
			}
			// Reset before the test so an earlier run's result cannot carry over.
			bExceeds = false;
			double zseaskendall = Stats.seasonalKendall(Program.gValues);
			string va, vb;
			// va is the readable table for the log and the annotation, and vb is a quoted,
			// comma-separated row for the summary table. |Z| is compared with the two-sided normal
			// critical values for 80%, 90% and 95%. Example: Z = -1.7 gives Yes, Yes, No.
			va = "Z=" + Util.autoFormat(zseaskendall) + System.Environment.NewLine + "Conf. Table Significant" + System.Environment.NewLine;
			vb = "'" + iCount.ToString() + "','" + Util.autoFormat(TheilSlope) + "','" + Util.autoFormat(zseaskendall) + "','1.282','";
			if (Math.Abs(zseaskendall) > 1.282) {
				vb += "Yes";
				va += "80%  1.282  Yes" + System.Environment.NewLine;
			}
			else {
				va += "80%  1.282  No" + System.Environment.NewLine;
				vb += "No";
			}
				vb += "','1.645','";
			if (Math.Abs(zseaskendall) > 1.645) {
				va += "90%  1.645  Yes" + System.Environment.NewLine;
				vb += "Yes";
			}
			else {
				va += "90%  1.645  No" + System.Environment.NewLine;
				vb += "No";
			}
				vb += "','1.960','";
			if (Math.Abs(zseaskendall) > 1.96) {
				va += "95%  1.960  Yes" + System.Environment.NewLine;
				vb += "Yes";
			}
			else {
				va += "95%  1.960  No" + System.Environment.NewLine;
				vb += "No";
			}
			Log.log(va); // so it gets logged in one hit, not a line at a time.
			// True when any level is exceeded; since the thresholds are nested, that is whenever
			// |Z| > 1.282.
			bExceeds = va.Contains("Yes");
			gsnwcTimeSeries.Chart.Legend.IsVisible = false;
			Annotation annotation2 = new Annotation("Stats");
			annotation2.Text = "n = " + iCount.ToString() +
				Environment.NewLine + Environment.NewLine +
				"Slope = " + Util.autoFormat(TheilSlope) + Environment.NewLine +
				"units per year." + Environment.NewLine + Environment.NewLine + va;
			// Annotation size and font follow the user's font scale.
			annotation2.Size = new Size((int)(120F * Program.optionsInUse.fFontScale), (int)(200F * Program.optionsInUse.fFontScale));
			annotation2.Location = new Point(gsnwcTimeSeries.Chart.Grid.Size.Width + gsnwcTimeSeries.Chart.Grid.Location.X,140);
			annotation2.TextFormat.Font = new Font(ini.fontFamGraph, 6F *Program.optionsInUse.fFontScale);
			annotation2.Anchor = GSAnchorStyles.Top;
			gsnwcTimeSeries.Chart.AnnotationList.Add(annotation2);
			// The layout is calculated first so the Y axis has a computed maximum to derive the
			// label mask from. It is calculated again so the new masks take effect.
			gsnwcTimeSeries.Chart.RecalcLayout();
			gsnwcTimeSeries.Chart.Grid.AxisY.LabelFormatMask = Util.getFormatString(((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).GetCalculatedMaxValue() );
			gsnwcTimeSeries.Chart.Grid.Axis3DY.LabelFormatMask = Util.getFormatString(((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).GetCalculatedMaxValue());
			gsnwcTimeSeries.Chart.RecalcLayout();
			gsnwcTimeSeries.ToolTipEnabled = true;
			// The row ends with a blank field and true after the three significance results.
			Program.currentSummaryTable.AddOneRow(Program.gValues[0].MP.strName, vb + "',' ',true");
			// Restores the snapshot taken before active-data filtering.
			Program.gValues = dsSave;
			return true;
		}
	}
}
