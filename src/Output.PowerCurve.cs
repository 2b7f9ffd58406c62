/*
 * Builds a power chart on the form's time-series chart control. It plots the current test's Y
 * values against X values spaced 0.5 apart, up to four earlier curves ticked on the powerCurve
 * form, and optionally a fixed reference curve. Every added series is styled through
 * GetSeriesDrawing with colorindex, which goes up by one per series after the first so it stays in
 * step with the order of adding. Axes, titles, legend and grid are then fixed in place, and the
 * four previous-curve boxes are cleared at the end, so a later call redraws them only if they are
 * ticked again.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using System.Windows.Forms;
using GraphicsServer.GSNet.Charting;
using GraphicsServer.GSNet.SeriesData;

namespace Belrilin
{
  public partial class Output : Form
  {

    /// <summary>
    /// yArray holds the current test's values on the 0–100 Y scale. When a previous-curve box is
    /// ticked, its matching afPrevYArray field on pcForm is bound as Y data and plotted against the
    /// same X spacing as yArray.
    /// </summary>
    public void powerCurve(float[] yArray, int loopcount, powerCurve pcForm, string storedTest, string extraText)
    {
      int 			i;
      // sv gets one X value per entry of yArray, so current and previous curves share the same X
      // positions.
      float[]    sv = new float[yArray.Length];
      ArrayDataProvider xArray;
      Series		  curve, uniRate;
      Program.header = "Power Curve";

      SeriesDrawing sd;

      Annotation ann;

      int colorindex;
      gsnwcTimeSeries.Chart.RemoveAllSeries ();  //otherwise it gets confused because no empty data

      // Only runs below 5000 iterations; otherwise strTitleSecondLine keeps whatever value it
      // already holds when addStandardText reads it.
      if (loopcount < 5000) strTitleSecondLine = "Based on " + loopcount.ToString() + " iterations (default is 5000).";
      addStandardText (gsnwcTimeSeries);

      gsnwcTimeSeries.Chart.ChartType = ChartType.Plane;
      // The 3D option swaps the flat chart for a cube and tilts it 10 degrees about X. The same
      // option later adds the hand-placed "0" and "5" labels.
      if (Program.optionsInUse.cbx3D.Checked) {
        gsnwcTimeSeries.Chart.ChartType = ChartType.Cube;
        gsnwcTimeSeries.Chart.Grid.Cage.Rotation.XAxisRotation = 10;
      }
      colorindex = 0;

      // X values step by half a unit: index 0 gives 0, index 1 gives 0.5, index 10 gives 5.0.
      // Eleven values therefore span 0 to 5.
      for (i = 0;i < sv.Length;i++) sv[i] = i * .5f;  //series value

      curve = new Series (storedTest);
      xArray = new ArrayDataProvider (yArray);
      // The xArray variable is reused for both the Y binding here and the X binding below; each
      // binding gets its own provider.
      curve.BindComponent (SeriesComponent.YValue, xArray,String.Empty);
      xArray = new ArrayDataProvider (sv);
      curve.BindComponent (SeriesComponent.XValue, xArray, String.Empty);
      gsnwcTimeSeries.Chart.AddSeries (curve);
      // colorindex is 0 for the first series added, the current curve.
      sd = gsnwcTimeSeries.Chart.GetSeriesDrawing (colorindex);
      // With black-and-white output every user curve is black. The differing dash styles (Dash,
      // Dot, DashDotDot, DashDot) then keep the curves apart.
      sd.MarkerLine.Color = Program.optionsInUse.cbxBlackAndWhiteOutput.Checked ? Color.Black : Color.DarkBlue;
      sd.MarkerFill.Color = Program.optionsInUse.cbxBlackAndWhiteOutput.Checked ? Color.Black : Color.DarkBlue;
      sd.SymbolsOn = false;
      sd.LinesOn = true;
      sd.MarkerLine.Thickness = 2;
      sd.MarkerLine.DashStyle = DashStyle.Dash;
      // Legend boxes are doubled in both directions, e.g. a 10×10 box becomes 20×20.
      gsnwcTimeSeries.Chart.Legend.BoxSize = new Size (gsnwcTimeSeries.Chart.Legend.BoxSize.Width * 2, gsnwcTimeSeries.Chart.Legend.BoxSize.Height * 2);


      // Each previous-curve block repeats the current-curve pattern with its own name, array,
      // colour and dash style, and takes the next drawing slot via ++colorindex.
      if (pcForm.cbxPrevious1.Checked) {
        Series prevCurve = new Series (pcForm.strPrevTest1);
        xArray = new ArrayDataProvider (pcForm.afPrevYArray1);
        prevCurve.BindComponent (SeriesComponent.YValue, xArray, String.Empty);
        xArray = new ArrayDataProvider (sv);
        prevCurve.BindComponent (SeriesComponent.XValue, xArray, String.Empty);
        gsnwcTimeSeries.Chart.AddSeries (prevCurve);
        sd = gsnwcTimeSeries.Chart.GetSeriesDrawing (++colorindex);
        sd.MarkerOutlineEnabled = false;
        sd.MarkerLine.Color = Program.optionsInUse.cbxBlackAndWhiteOutput.Checked ? Color.Black : Color.Green;
        sd.MarkerFill.Color = Program.optionsInUse.cbxBlackAndWhiteOutput.Checked ? Color.Black : Color.Green;
        sd.SymbolsOn = false;
        sd.LinesOn = true;
        sd.MarkerLine.Thickness = 2;
        sd.MarkerLine.DashStyle = DashStyle.Dot;
      }

      if (pcForm.cbxPrevious2.Checked) {
        Series prevCurve = new Series (pcForm.strPrevTest2);
        xArray = new ArrayDataProvider (pcForm.afPrevYArray2);
        prevCurve.BindComponent (SeriesComponent.YValue, xArray, String.Empty);
        xArray = new ArrayDataProvider (sv);
        prevCurve.BindComponent (SeriesComponent.XValue, xArray, String.Empty);
        gsnwcTimeSeries.Chart.AddSeries (prevCurve);
        sd = gsnwcTimeSeries.Chart.GetSeriesDrawing (++colorindex);
        sd.MarkerOutlineEnabled = false;
        sd.MarkerLine.Color = Program.optionsInUse.cbxBlackAndWhiteOutput.Checked ? Color.Black : Color.Brown;
        sd.MarkerFill.Color = Program.optionsInUse.cbxBlackAndWhiteOutput.Checked ? Color.Black : Color.Brown;
        sd.SymbolsOn = false;
        sd.LinesOn = true;
        sd.MarkerLine.Thickness = 2;
        sd.MarkerLine.DashStyle = DashStyle.DashDotDot;
      }

      if (pcForm.cbxPrevious3.Checked) {
        Series prevCurve = new Series (pcForm.strPrevTest3);
        xArray = new ArrayDataProvider (pcForm.afPrevYArray3);
        prevCurve.BindComponent (SeriesComponent.YValue, xArray, String.Empty);
        xArray = new ArrayDataProvider (sv);
        prevCurve.BindComponent (SeriesComponent.XValue, xArray, String.Empty);
        gsnwcTimeSeries.Chart.AddSeries (prevCurve);
        sd = gsnwcTimeSeries.Chart.GetSeriesDrawing (++colorindex);
        sd.MarkerOutlineEnabled = false;
        sd.MarkerLine.Color = Program.optionsInUse.cbxBlackAndWhiteOutput.Checked ? Color.Black : Color.Purple;
        sd.MarkerFill.Color = Program.optionsInUse.cbxBlackAndWhiteOutput.Checked ? Color.Black : Color.Purple;
        sd.SymbolsOn = false;
        sd.LinesOn = true;
        sd.MarkerLine.Thickness = 2;
        sd.MarkerLine.DashStyle = DashStyle.DashDot;
      }

      // The fourth previous curve sets no DashStyle, so it keeps the dash style its drawing slot
      // already has.
      if (pcForm.cbxPrevious4.Checked) {
        Series prevCurve = new Series (pcForm.strPrevTest4);
        xArray = new ArrayDataProvider (pcForm.afPrevYArray4);
        prevCurve.BindComponent (SeriesComponent.YValue, xArray, String.Empty);
        xArray = new ArrayDataProvider (sv);
        prevCurve.BindComponent (SeriesComponent.XValue, xArray, String.Empty);
        gsnwcTimeSeries.Chart.AddSeries (prevCurve);
        sd = gsnwcTimeSeries.Chart.GetSeriesDrawing (++colorindex);
        sd.MarkerOutlineEnabled = false;
        sd.MarkerLine.Color = Program.optionsInUse.cbxBlackAndWhiteOutput.Checked ? Color.Black : Color.DarkTurquoise;
        sd.MarkerFill.Color = Program.optionsInUse.cbxBlackAndWhiteOutput.Checked ? Color.Black : Color.DarkTurquoise;
        sd.SymbolsOn = false;
        sd.LinesOn = true;
        sd.MarkerLine.Thickness = 2;
      }

      if (pcForm.cbxReferenceCurve.Checked) {
        // The reference curve uses its own X grid of 41 points from 0 to 5 in steps of 0.125.
        // Reassigning sv creates a new array and leaves the old one, already bound to earlier
        // series, unchanged.
        sv = new float[] { 0, .125f, .25f, .375f, .5f, .625f, .75f, .875f, 1.0f, 1.125f, 1.25f, 1.375f, 1.5f, 1.625f, 1.75f, 1.875f, 2.0f, 2.125f, 2.25f, 2.375f, 2.5f, 2.625f, 2.75f, 2.875f, 3.0f, 3.125f, 3.25f, 3.375f, 3.5f, 3.625f, 3.75f, 3.875f, 4.0f, 4.125f, 4.25f, 4.375f, 4.5f, 4.625f, 4.75f, 4.875f, 5.0f };

        // The 41 Y values line up one to one with the 41 entries of sv and are given as fractions.
        yArray = new float[] { .01f, .013095f, .016979f, .021801f, .027722f,
                                       .034915f, .043559f, .053838f, .06593f, .080005f,
                                       .096216f, .114693f, .135532f, .158791f, .184485f,
                                       .212574f, .24297f, .275526f, .310041f, .346263f,
                                       .383896f, .422601f, .462014f, .501747f, .541407f,
                                       .580605f, .618966f, .656141f, .691817f, .725722f,
                                       .757634f, .78738f, .814843f, .839957f, .862703f,
                                       .88311f, .901247f, .917215f, .931141f, .943173f,
                                       .953473f };

        // Scales to percent to match the fixed 0–100 Y axis, e.g. .01 becomes 1 and .953473
        // becomes 95.3473.
        for (i = 0;i < yArray.Length;i++)
          yArray[i] *= 100;

        // Read the number of evaluations per year to ensure that the correct EPA standard is used.
        // Important for non-annual evaluations.
        if (Program.strStandards == "UG") {
          // The evaluation count comes from the options text box as text. Any value other than "1"
          // triggers the shift below.
          String evalstring = Program.optionsInUse.pl_mtbxEvaluationsPerYear.Text;
          if (evalstring == null || evalstring == "") // we may be in Quick mode.  In Quick mode we want to ask for a value
            {
            // Offers the choices 1, 2 and 4. An empty or Cancel reply falls back to "1", which
            // leaves the curve unshifted.
            evalstring = Util.request ("Number of evaluations per year:", MessageBoxIcon.Question, new string[] { "1", "2", "4" });
            if (evalstring == "" || evalstring == "Cancel")   // received either no answer because of no buttons, or because User Cancelled
              evalstring = "1";
            }
          // The shift is 1.6 × (3 − |x − 3|), a tent peaking at x = 3. For x = 0 it adds 0, for x
          // = 3 it adds 4.8, and for x = 5 it adds 1.6 × (3 − 2) = 3.2.
          if (evalstring != "1")		       // modify original curveto approximate quarter-per-year standards
            for (i = 0;i < yArray.Length;i++)
              yArray[i] += 1.6f * (3.0f - System.Math.Abs (sv[i] - 3.0f));    // a maximum shift due to fewer evaluations occurs at x=3.
      }

        // draw reference curve after modifying it.
        uniRate = new Series ("EPA Reference Curve");
        // Binding happens after the scaling and any shift, so the chart shows the adjusted values.
        xArray = new ArrayDataProvider (yArray);
        uniRate.BindComponent (SeriesComponent.YValue, xArray, String.Empty);
        xArray = new ArrayDataProvider (sv);
        uniRate.BindComponent (SeriesComponent.XValue, xArray, String.Empty);
        gsnwcTimeSeries.Chart.AddSeries (uniRate);
        // The reference curve is always solid black at thickness 1, whatever the black-and-white
        // option says.
        sd = gsnwcTimeSeries.Chart.GetSeriesDrawing (++colorindex);
        sd.MarkerOutlineEnabled = false;
        sd.MarkerLine.Color = Color.Black;
        sd.MarkerFill.Color = Color.Black;
        sd.SymbolsOn = false;
        sd.LinesOn = true;
        sd.MarkerLine.Thickness = 1;
      }

      // In 3D mode two unselectable, fully transparent annotations write "0" and "5" near the left
      // and right ends of the grid's bottom edge.
      if (Program.optionsInUse.cbx3D.Checked) {
        ann = new Annotation ("yAxisMin");
        ann.TextFormat.Font = new Font (ini.fontFamGraph, 10);
        ann.Text = "0";
        ann.TextFormat.HorizontalAlignment = StringAlignment.Near;
        ann.TextFormat.VerticalAlignment = StringAlignment.Far;
        ann.AutoSizeText = false;
        ann.Background.Transparency = 100;
        ann.IsSelectable = false;
        // X is the grid's left edge plus its left margin. Y is 20 px below the grid top plus its
        // inner height. Example: grid Y 30, height 400, bottom margin 50, top margin 20 gives 20 +
        // 30 + 330 = 380.
        ann.Location = new System.Drawing.Point (gsnwcTimeSeries.Chart.Grid.Location.X + gsnwcTimeSeries.Chart.Grid.MarginAxisLeft,
                                   20 + gsnwcTimeSeries.Chart.Grid.Location.Y + (gsnwcTimeSeries.Chart.Grid.Size.Height - (gsnwcTimeSeries.Chart.Grid.MarginAxisBottom + gsnwcTimeSeries.Chart.Grid.MarginAxisTop)));
        gsnwcTimeSeries.Chart.AnnotationList.Add (ann);
        ann.CoupleToObject = CoupleToObject.None;
        ann.CoupleToEdge = CoupleToEdge.TopLeft;

        ann = new Annotation ("yAxisMax");
        ann.TextFormat.Font = new Font (ini.fontFamGraph, 10);
        ann.Text = "5";
        ann.TextFormat.HorizontalAlignment = StringAlignment.Near;
        ann.TextFormat.VerticalAlignment = StringAlignment.Far;
        ann.AutoSizeText = false;
        ann.Background.Transparency = 100;
        ann.IsSelectable = false;
        // The right-hand label uses the grid's right edge minus the left margin for X, with the
        // same Y as the "0" label.
        ann.Location = new System.Drawing.Point (gsnwcTimeSeries.Chart.Grid.Location.X + gsnwcTimeSeries.Chart.Grid.Size.Width - gsnwcTimeSeries.Chart.Grid.MarginAxisLeft,
                                    20 + gsnwcTimeSeries.Chart.Grid.Location.Y + (gsnwcTimeSeries.Chart.Grid.Size.Height - (gsnwcTimeSeries.Chart.Grid.MarginAxisBottom + gsnwcTimeSeries.Chart.Grid.MarginAxisTop)));
        gsnwcTimeSeries.Chart.AnnotationList.Add (ann);
        ann.CoupleToObject = CoupleToObject.None;
        ann.CoupleToEdge = CoupleToEdge.TopLeft;
        // Reads AxisY's calculated maximum before the 0–100 user limits below are set, and turns
        // it into the 3D Y axis label format.
        gsnwcTimeSeries.Chart.Grid.Axis3DY.LabelFormatMask = Util.getFormatString (gsnwcTimeSeries.Chart.Grid.AxisY.GetCalculatedMaxValue ());
      }
      // Both the 2D and 3D Y axes are pinned to 0–100 on a linear scale, matching the percent
      // values plotted.
      gsnwcTimeSeries.Chart.Grid.AxisY.MinAxisValueUser = 0;
      gsnwcTimeSeries.Chart.Grid.Axis3DY.MinAxisValueUser = 0;
      gsnwcTimeSeries.Chart.Grid.AxisY.MaxAxisValueUser = 100;
      gsnwcTimeSeries.Chart.Grid.Axis3DY.MaxAxisValueUser = 100;
      gsnwcTimeSeries.Chart.Grid.AxisY.AxisScale = AxisScaleType.Linear;
      gsnwcTimeSeries.Chart.Grid.Axis3DY.AxisScale = AxisScaleType.Linear;
      gsnwcTimeSeries.Chart.Grid.AxisY.DrawingOrigin = DrawingOrigin.Left;
      gsnwcTimeSeries.Chart.Grid.AxisY.TickMode = TickMode.ByCount;
      // X ticks are set by count: 5 major ticks, no minor ones, and labels formatted with no
      // decimals.
      gsnwcTimeSeries.Chart.Grid.AxisX.AxisMode = AxisMode.ByCount;
      gsnwcTimeSeries.Chart.Grid.AxisX.LabelFormatMask = "0";
      gsnwcTimeSeries.Chart.Grid.AxisX.AxisPosition = AxisPositionType.Bottom;
      gsnwcTimeSeries.Chart.Grid.AxisX.MajorTickCount = 5;
      gsnwcTimeSeries.Chart.Grid.AxisX.MinorTicks = 0;
      gsnwcTimeSeries.Chart.Grid.AxisY.MajorTickCount = 4;
      gsnwcTimeSeries.Chart.Grid.AxisY.MinorTicks = 0;
      gsnwcTimeSeries.Chart.SetGridBottomTitle ("Standard Deviations");
      // Nudges the bottom title up 15 px, and the left title below right 10 px, from where the
      // chart placed them.
      gsnwcTimeSeries.Chart.GetGridBottomTitle ().Location = new System.Drawing.Point (gsnwcTimeSeries.Chart.GetGridBottomTitle ().Location.X,
                                           gsnwcTimeSeries.Chart.GetGridBottomTitle ().Location.Y - 15);
      gsnwcTimeSeries.Chart.SetGridLeftTitle ("Power");
      gsnwcTimeSeries.Chart.GetGridLeftTitle ().Location = new System.Drawing.Point (gsnwcTimeSeries.Chart.GetGridLeftTitle ().Location.X + 10,
                                     gsnwcTimeSeries.Chart.GetGridLeftTitle ().Location.Y);
      // The legend gets a fixed height of 330 px, a single column, and moves 30 px left.
      gsnwcTimeSeries.Chart.Legend.Size = new Size (gsnwcTimeSeries.Chart.Legend.Size.Width, 330);
      gsnwcTimeSeries.Chart.Legend.Location = new System.Drawing.Point (gsnwcTimeSeries.Chart.Legend.Location.X - 30, gsnwcTimeSeries.Chart.Legend.Location.Y);
      gsnwcTimeSeries.Chart.Legend.NumberOfColumns = 1;
      // Integer truncation applies: a height of 405 becomes 364, and a grid Y of 55 becomes 49.
      gsnwcTimeSeries.Chart.Grid.Size = new Size (gsnwcTimeSeries.Chart.Grid.Size.Width,(int) (gsnwcTimeSeries.Chart.Grid.Size.Height * .9)); // take off space at bottom
      gsnwcTimeSeries.Chart.Grid.Location = new System.Drawing.Point (gsnwcTimeSeries.Chart.Grid.Location.X - 10, (int)(gsnwcTimeSeries.Chart.Grid.Location.Y * .9));

      // The bottom title's width and its 8-point font are both multiplied by fFontScale.
      // AutoSizeText is turned off so the scaled font stays as set.
      gsnwcTimeSeries.Chart.GetGridBottomTitle ().Size = new Size((int) ((gsnwcTimeSeries.Chart.GetGridBottomTitle ().Size.Width * Program.optionsInUse.fFontScale)),
                                                             gsnwcTimeSeries.Chart.GetGridBottomTitle ().Size.Height);
      gsnwcTimeSeries.Chart.GetGridBottomTitle ().TextFormat.Font = new Font (gsnwcTimeSeries.Chart.Grid.AxisX.LabelProperties.Font.FontFamily, 8 * Program.optionsInUse.fFontScale);
      gsnwcTimeSeries.Chart.GetGridBottomTitle ().AutoSizeText = false;

      // Narrows the left margin by 20 px from whatever value it has when this runs.
      gsnwcTimeSeries.Chart.Grid.MarginAxisLeft -= 20;
      // Explanatory text appears only when extraText is not empty and no previous curve was drawn.
      // It sits in a fixed 627×110 box at (44, 440) with a transparent background.
      if (extraText != "" && !pcForm.cbxPrevious1.Checked && !pcForm.cbxPrevious2.Checked && !pcForm.cbxPrevious3.Checked && !pcForm.cbxPrevious4.Checked) {
        ann = new Annotation ("explanatory");
        ann.Text = extraText;

        ann.TextFormat.Font = new Font (ini.fontFamGraph, 9 * Program.optionsInUse.fFontScale);
        ann.Location = new Point (44, 440);
        ann.Size = new Size (627, 110);
        ann.AutoSizeText = false;
        ann.Background.Transparency = 100;
        ann.Anchor = GSAnchorStyles.Left;
        gsnwcTimeSeries.Chart.AnnotationList.Add (ann);
      }
      // Recalculates the layout once, after every size, location and annotation change above.
      gsnwcTimeSeries.Chart.RecalcLayout ();


      // Clearing the boxes happens after the chart is built, so this draw still included the
      // ticked curves and the explanatory-text test saw their ticked state.
      pcForm.cbxPrevious1.Checked = false;
      pcForm.cbxPrevious2.Checked = false;
      pcForm.cbxPrevious3.Checked = false;
      pcForm.cbxPrevious4.Checked = false;

    }//End Power Curve
  }
}
