/*
 * Prints one chart, or up to four charts in page quadrants, by painting each chart control's chart
 * into the print Graphics under a temporary translate and scale transform. It also adds user-drawn
 * items to the time-series chart: a text comment or a vertical line placed by date, a labelled
 * limit line, and a horizontal reference series. The print handler calls paintChart once per
 * chart, and paintChart resets the transform each time so offsets do not compound, while a margin
 * clip set on the first quadrant stays in force for the later ones. Dialog answers are stored in
 * Program fields so the next prompt is prefilled.
 */
namespace Belrilin;

using GraphicsServer.GSNet.Charting;
using GraphicsServer.GSNet.SeriesData;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Debug = System.Diagnostics.Debug;
using Keys = System.Windows.Forms.Keys;
using Math = System.Math;
using Process = System.Diagnostics.Process;
using WF = System.Windows.Forms;
using Control = System.Windows.Forms.Control;
using System.Drawing.Printing;

public partial class Output : Form {
	/// <summary>
	/// Four-per-page mode numbers the quadrants 1 to 4 in list order. A quadrant's bar graph is
	/// also painted when its title mentions Seasonality, or when the title is the current
	/// constituent and annotation 0 starts with Seasonality.
	/// </summary>
	protected void printGraphEventHandler(object obj, PrintPageEventArgs ev) {
		ev.Graphics.FillRectangle(new SolidBrush(Color.White), ev.Graphics.VisibleClipBounds);
		if(Program.optionsInUse.cbxFourPlotsPerPage.Checked) {
			if(bUseCombinedDataPage) {
				saveDataForCombinedDataPage();
			}

			// ArrayList throws if Capacity is set below Count, so this requires at most five
			// quadrant forms in the list.
			Program.alstQuadrants.Capacity = 5;
			for(int i = 0; i < Program.alstQuadrants.Count; i++) {
				paintChart(((Output)Program.alstQuadrants[i]).gsnwcTimeSeries, ev.Graphics, i + 1);
				if(((Output)Program.alstQuadrants[i]).gsnwcTimeSeries.Chart.ChartTitle.Text.Contains("Seasonality") || (((Output)Program.alstQuadrants[i]).gsnwcTimeSeries.Chart.ChartTitle.Text == Program.strCurrentConstituent &&
					((Output)Program.alstQuadrants[i]).gsnwcTimeSeries.Chart.AnnotationList.GetAnnotation(0).Text.StartsWith("Seasonality"))) {
					paintChart(((Output)Program.alstQuadrants[i]).gsnwcBarGraph, ev.Graphics, i + 1);
				}
			}
		} else {
			paintChart(this.gsnwcTimeSeries, ev.Graphics, 1);
			if(this.gsnwcTimeSeries.Chart.ChartTitle.Text.Contains("Seasonality")) {
				paintChart(this.gsnwcBarGraph, ev.Graphics, 1);
			}
		}
		// Everything is drawn on a single page.
		ev.HasMorePages = false;
	}

	private void paintChart(GSNetWinChart chartControl, Graphics graphics, int quadrant) {
		RectangleF rectPaper = graphics.VisibleClipBounds;

		// Bounds that are taller than wide are replaced by a fixed 1050 by 790 area.
		if(rectPaper.Height > rectPaper.Width) {    // orientation is LANDSCAPE
			rectPaper.X = 0;
			rectPaper.Y = 0;
			rectPaper.Width = 1050;
			rectPaper.Height = 790;                 // size of rectPaper when written as a PDF
		}

		float flScaleFactor;
		float flUnevenMarginX = 0, flUnevenMarginY = 0, flAdditionalMarginPercent = 0;    // this is used to maintain the aspect ratio when rendering to a printer

		// The four-per-page factor is about half the single-chart factor, so each chart fits a
		// quarter of the page.
		if(Program.optionsInUse.cbxFourPlotsPerPage.Checked) {
			flScaleFactor = .71f;
		} else {
			flScaleFactor = 1.43f;
		}

		if(Program.optionsInUse.cbxWideMargins.Checked) {
			flAdditionalMarginPercent = Program.getFloatFromINI("GRAPH", "MARGIN_WIDTH_PERCENTAGE", 5);
			// Out-of-range INI values fall back to 5 percent.
			if(flAdditionalMarginPercent > 49 || flAdditionalMarginPercent < 0) {        // prevent margins that are too wide
				flAdditionalMarginPercent = 5;
			}
			// With 5 percent, the scale shrinks by 10 percent (0.71 becomes 0.639), and a 1050 by
			// 790 area gets margins of 52.5 and 39.5.
			flScaleFactor *= (1 - flAdditionalMarginPercent * 2 / 100);
			flUnevenMarginX = (flAdditionalMarginPercent * rectPaper.Width) / 100;
			flUnevenMarginY = (flAdditionalMarginPercent * rectPaper.Height) / 100;

			// The clip persists on the Graphics after ResetTransform, so it is set once, on the
			// first quadrant, and later quadrants start from the clipped bounds.
			if(quadrant == 1 && chartControl.Name != "gsnwcBarGraph") { // clip the page to the margins
				graphics.SetClip(new Rectangle((int)(rectPaper.Left + flUnevenMarginX), (int)(rectPaper.Top + flUnevenMarginY), (int)(rectPaper.Width - (flUnevenMarginX * 2.1)), (int)(rectPaper.Height - (flUnevenMarginY * 2.1))));
				// Translations below are now measured from the clipped area rather than the paper
				// edge.
				rectPaper = graphics.VisibleClipBounds;     // update clipping bounds
			}
		}

		// (quadrant + 1) % 2 is 0 for quadrants 1 and 3 and 1 for quadrants 2 and 4. With a width
		// of 1050 and no margins, quadrant 2 is shifted 525 to the right. Quadrants 3 and 4 also
		// drop by half the height.
		int xTranslate = (int)rectPaper.Left + (((quadrant + 1) % 2) * ((int)rectPaper.Width / 2 + (int)flUnevenMarginX));
		int yTranslate = (int)rectPaper.Top + ((quadrant > 2) ? ((int)rectPaper.Height / 2 + (int)flUnevenMarginX) : 0);

		// Scaling the control's own Left and Top keeps the bar graph and the time series in their
		// relative on-form positions.
		graphics.TranslateTransform(chartControl.Left * flScaleFactor + xTranslate + 1, chartControl.Top * flScaleFactor + yTranslate + 1);
		graphics.ScaleTransform(flScaleFactor, flScaleFactor);
		chartControl.Chart.Paint(new PaintEventArgs(graphics, new Rectangle()), false);
		// Without this reset, the next paintChart call would add its offsets to this one.
		graphics.ResetTransform();
	}

	// ----------------------------------------------ADD COMMENT---------------------------------------------
	private void mnuAddText_Comment(object sender, EventArgs e) {
		Annotation annotation = new Annotation();
		// This default position is kept for text comments and for vertical lines that the user
		// places by hand.
		annotation.Location = new Point(21, 453);
		annotation.Background.Transparency = 100;
		annotation.TooltipText = "";

		// The kind of annotation is chosen from the menu item's text, matched case-insensitively.
		if(sender.ToString().ToLower().Contains("vertical")) {
			// When the window is maximized, it is restored first. Any answer other than Continue
			// re-maximizes the window and adds nothing.
			if(WindowState == FormWindowState.Maximized) {
				WindowState = FormWindowState.Normal;
				if(Util.request("Sorry, vertical line cannot be added when window is maximized.", MessageBoxIcon.Error, "Continue", "Cancel") != "Continue") {
					WindowState = FormWindowState.Maximized;
					return;
				}
			}
			// The height excludes the top and bottom axis margins, so the line spans only the plot
			// area.
			annotation.Size = new Size(24, gsnwcTimeSeries.Chart.Grid.Size.Height - (gsnwcTimeSeries.Chart.Grid.MarginAxisBottom + gsnwcTimeSeries.Chart.Grid.MarginAxisTop));
			// Drawn vertically at 12 point bold, with auto-sizing off, these bar characters form
			// the visible line.
			annotation.Text = "|||||||||||||||||||||||||||||||||||||||||";
			annotation.Vertical = true;
			annotation.AutoSizeText = false;
			annotation.TextFormat.Font = new Font(ini.fontFamGraph, 12, FontStyle.Bold);
			annotation.CoupleToObject = CoupleToObject.DataPointPrimary;
			annotation.CoupleToEdge = CoupleToEdge.Bottom;

			DateTime myDateTime = new DateTime();
			string s = "";
			// These chart types skip the date prompt, which leaves s empty and falls through to
			// manual placement.
			if(Program.header.Contains("Power") || Program.header.Contains("Box") || Program.header.Contains("Histogram") || Program.header.Contains("Interval") || Program.header.Contains("Probability") ||
				(Program.header.Contains("Residuals") && Program.header.Contains("Predicted"))) {
				// there are no dates for these charts
				s = "";
			} else {
				var Dlog = new GetUserString("Enter a date (or leave empty to position the line manually):", "OK", "Cancel", null, Program.strRecentVerticalLineDate);
				Dlog.bCheckForLegalFileName = false;
				Dlog.bAllowEmpty = true;
				if(Dlog.ShowDialog() == DialogResult.Cancel) {
					return;
				}
				// The date is remembered to prefill the next prompt.
				s = (string)Dlog.UserString.Clone();
				Program.strRecentVerticalLineDate = s;
			}

			// The x axis is compared with DateTime.Ticks below, so its range is treated as tick
			// values.
			long xMin = (long)((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisX).GetCalculatedMinValue();
			long xMax = (long)((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisX).GetCalculatedMaxValue();
			// Subtracting half the annotation width (12 for the 24-wide line) centres the line on
			// the plot's left edge.
			long gridLeft = gsnwcTimeSeries.Chart.Grid.Location.X + gsnwcTimeSeries.Chart.Grid.MarginAxisLeft - annotation.Size.Width / 2;     // left border of graph is defined as center of the vertical line
			long gridRight = gridLeft + gsnwcTimeSeries.Chart.Grid.Size.Width - (gsnwcTimeSeries.Chart.Grid.MarginAxisLeft + gsnwcTimeSeries.Chart.Grid.MarginAxisRight);
			if(s != "") {   // the vertical line should be moved to s' position
				if(!DateTime.TryParse(s, out myDateTime)) {
					Util.error("Invalid");
					return;
				}
				// if the date specified is outside the graph
				if(myDateTime.Ticks < xMin || myDateTime.Ticks > xMax) {
					Util.error("Outside of graph boundaries.");
					return;
				}
				// This is linear interpolation. With xMin 0, xMax 100, a date at 25 ticks,
				// gridLeft 50 and gridRight 450, the line goes at 50 + 0.25 * 400 = 150.
				long xCoordinate = gridLeft + (long)(((float)myDateTime.Ticks - (float)xMin) / ((float)xMax - (float)xMin) * (gridRight - gridLeft));
				int yCoordinate = gsnwcTimeSeries.Chart.Grid.Location.Y + gsnwcTimeSeries.Chart.Grid.MarginAxisTop;
				annotation.Location = new Point((int)xCoordinate, yCoordinate);
			} else {    // let the user manually drag around the new vertical line
				// Cancel here adds nothing.
				if(Util.request("A vertical line will appear in the lower-lefthand corner.  You can then click on it to resize/move/edit it.", MessageBoxIcon.Information, "OK", "Cancel") != "OK") {
					return;
				}
			}
		} else {    // regular text comment
			var Dlog = new GetUserString("Enter Comment (which can then be resized or moved):", "OK", "Cancel");
			Dlog.bCheckForLegalFileName = false;
			if(Dlog.ShowDialog() == DialogResult.Cancel) {
				return;
			}
			annotation.Text = Dlog.UserString;
			// The width allows about 6 pixels per character plus 6. A 10-character comment gets a
			// 66 by 23 box.
			annotation.Size = new Size((6 * annotation.Text.Length) + (3 * 2), 23);
			annotation.TextFormat.Font = new Font(ini.fontFamGraph, 12);
		}
		gsnwcTimeSeries.Chart.AnnotationList.Add(annotation);
		// The layout is recalculated so the new annotation is drawn.
		gsnwcTimeSeries.Chart.RecalcLayout();
	}

	// ----------------------------------------------ADD LINE---------------------------------------------
	private void mnuAddText_LimitLine(object sender, EventArgs e) {
		// ask what the label should be
		var D = new GetUserString("Enter Label for Limit:", "OK", "Cancel", null, Program.strRecentLimitLabel);
		D.bCheckForLegalFileName = false;
		if(D.ShowDialog() == DialogResult.Cancel) {
			return;
		}
		string sLabel = (string)D.UserString.Clone();
		Program.strRecentLimitLabel = sLabel;

		// ask what the y-coordinate should be
		double flMax = ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).GetActiveMaxValue();
		// The active range is used unless the axis has a user-set scale, in which case the user
		// minimum and maximum replace it.
		double flMin = ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).GetActiveMinValue();

		if(((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).AxisScale == AxisScaleType.User) {
			flMax = ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).MaxAxisValueUser;
			flMin = ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).MinAxisValueUser;
		}

		// Charts whose description contains Semi hold log values, so the range is converted back
		// for the prompt; an axis maximum of 2 is shown as about 7.389.
		if(gsnwcTimeSeries.AccessibleDescription.Contains("Semi")) {
			flMax = Math.Exp(flMax);
			flMin = Math.Exp(flMin);
		}

		D = new GetUserString("Enter Limit Value (a number between " + Util.autoFormat(flMin) + " and " + Util.autoFormat(flMax) + "):", "OK", "Cancel", null, Program.strRecentLimitValue);
		D.bCheckForLegalFileName = false;
		if(D.ShowDialog() == DialogResult.Cancel) {
			return;
		}

		// Non-numeric input aborts before anything is stored.
		if(!Stats.isNumber(D.UserString)) {
			Util.request("Invalid");
			return;
		}

		Program.strRecentLimitValue = (string)D.UserString.Clone();

		// The value is parsed at single precision and then widened to double.
		double yValue = float.Parse(D.UserString);
		if(gsnwcTimeSeries.AccessibleDescription.Contains("Semi")) {
			// The value is converted back to axis space, so 100 becomes about 4.605.
			yValue = Math.Log(yValue, Math.E);
		}

		bool bIncludeIntersectTextInReport = false;
		// ask the user only if there is a confidence band that has not already been asked about.
		if(adtConfBandXs != null && adtConfBandXs.Length > 2 && !gsnwcTimeSeries.Chart.AnnotationList.GetAnnotation(5).Text.Contains("onfidence band")) {
			string sTemp = Util.request("Would you like the report to include auto-generated text about this line's interaction with the confidence band?", MessageBoxIcon.Question, "Yes", "No", "Cancel");
			if(sTemp == "Cancel" || sTemp == "") {
				return;
			}

			if(sTemp == "Yes") {
				bIncludeIntersectTextInReport = true;
			}
		}

		// The line is passed on with its label centred.
		addLine(yValue, sLabel, StringAlignment.Center, bIncludeIntersectTextInReport, true);
	}

	/// <summary>
	/// Adds a horizontal line at y as a two-point series from (xMin, y) to (xMax, y), spanning the
	/// x axis's calculated range. The 3D x axis is used when 3D is on.
	/// </summary>
	private void addTukeysLine(double y, Color color, int iTransparency, bool bDashed) {
		Series series0 = new Series();
		ArrayDataProvider adataProv1 = new ArrayDataProvider(new double[] { y, y });

		series0.BindComponent(SeriesComponent.Y, adataProv1, string.Empty);
		double xMin, xMax;

		if(Program.optionsInUse.cbx3D.Checked) {
			xMin = ((AxisLinear)gsnwcTimeSeries.Chart.Grid.Axis3DX).GetCalculatedMinValue();
			xMax = ((AxisLinear)gsnwcTimeSeries.Chart.Grid.Axis3DX).GetCalculatedMaxValue();
		} else {
			xMin = ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisX).GetCalculatedMinValue();
			xMax = ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisX).GetCalculatedMaxValue();
		}

		// The same provider variable is reused for the X component; the Y provider is already
		// bound to the series.
		adataProv1 = new ArrayDataProvider(new double[] { xMin, xMax });
		series0.BindComponent(SeriesComponent.X, adataProv1, string.Empty);

		gsnwcTimeSeries.Chart.AddSeries(series0);

		// The drawing of the newly added series is taken to be the last entry in
		// SeriesDrawingList.
		SeriesDrawing seriesdrawing0 = gsnwcTimeSeries.Chart.GetSeriesDrawing(gsnwcTimeSeries.Chart.SeriesDrawingList.Count - 1);

		seriesdrawing0.LinesOn = true;
		seriesdrawing0.MarkerFill.Color = color;
		seriesdrawing0.MarkerLine.Color = color;
		if(bDashed) {
			seriesdrawing0.MarkerLine.DashStyle = DashStyle.Dash;
		}
		seriesdrawing0.Symbol.Background.Color = Color.White;

		seriesdrawing0.Symbol.OutlineEnabled = false;
		// Symbols are turned off, so only the connecting line shows, in the marker line colour.
		seriesdrawing0.SymbolsOn = false;
	}
} // end of class
