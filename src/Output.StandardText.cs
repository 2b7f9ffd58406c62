/*
 * Sets up the shared text, axes, legend and property page options of a chart on the output form.
 * It takes the chart's first four annotations as templates, clears the annotation list, and adds
 * them back with text built from program-wide state: header, constituent, view name, file, client
 * and fine print. A draft watermark is added when draft text is set. It then sets date-based X
 * axes with manual ticks, the 3D cage rotation, the left grid title, and the legend size and
 * column count. Font sizes are multiplied by the options' font scale. Several settings are read
 * from or applied to gsnwcTimeSeries rather than the passed chart, so that field must be set up
 * before the call.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;

using GraphicsServer.GSNet.Charting;

namespace Belrilin
{
    public partial class Output : Form
    {
        /// <summary>
        /// postconditions: This method adds the common annotations and the common axis,
        /// legend and property page settings to the chart.
        /// </summary>
        /// <param name="chartControl"></param>
        private void addStandardText(GSNetWinChart chartControl)
        {
            // The chart must already hold at least four annotations. Indices 0 to 3 are taken in
            // this fixed order as the title, misc, fine print and second title line objects. They
            // are read before the list is cleared, so the objects survive and can be added back
            // selectively.
            Annotation titleLabel = (Annotation)chartControl.Chart.AnnotationList[0];
            Annotation miscLabel = (Annotation)chartControl.Chart.AnnotationList[1];
            Annotation finePrintLabel = (Annotation)chartControl.Chart.AnnotationList[2];
            Annotation strTitleSecondLineAnnotation = (Annotation)chartControl.Chart.AnnotationList[3];

            titleLabel.TooltipText = "";
            miscLabel.TooltipText = "";
            finePrintLabel.TooltipText = "";
            strTitleSecondLineAnnotation.TooltipText = "";

            titleLabel.Anchor = (GSAnchorStyles.Left | GSAnchorStyles.Right | GSAnchorStyles.Bottom);
            miscLabel.Anchor = (GSAnchorStyles.Left | GSAnchorStyles.Right | GSAnchorStyles.Bottom);

            // Clearing removes every annotation, including any added by an earlier call. Only the
            // ones added below remain, and the second title line comes back only when
            // strTitleSecondLine is not empty.
            chartControl.Chart.AnnotationList.Clear();

            // Multiple-Constituent Time Series gets a short fixed title and Stiff or Piper
            // diagrams get none. Every other header is used as the title exactly as it is.
            if (Program.header == "Multiple-Constituent Time Series")
            {
                chartControl.Chart.ChartTitle.Text = "Time Series";
            }
            else if (Program.header.Contains("Stiff Diagram") || Program.header == "Piper Diagram")
            {
                chartControl.Chart.ChartTitle.Text = "";
            }
            else
            {
                chartControl.Chart.ChartTitle.Text = Program.header;
            }

            // Only the title height is scaled and the width is kept; for example, a height of 30
            // with a scale of 1.5 becomes 45, and fractions are truncated by the int cast.
            chartControl.Chart.ChartTitle.Size = (new Size(chartControl.Chart.ChartTitle.Size.Width, (int)(chartControl.Chart.ChartTitle.Size.Height * Program.optionsInUse.fFontScale)));

            // The second line takes the title's size, sits 2 pixels lower, has a transparent
            // background and stays anchored to the top.
            if (strTitleSecondLine != "")
            {
                strTitleSecondLineAnnotation.Text = strTitleSecondLine;
                strTitleSecondLineAnnotation.Name = "title second line";
                strTitleSecondLineAnnotation.Size = (chartControl.Chart.ChartTitle.Size);
                strTitleSecondLineAnnotation.Location = new Point(strTitleSecondLineAnnotation.Location.X, strTitleSecondLineAnnotation.Location.Y + 2);
                strTitleSecondLineAnnotation.TextFormat.Font = new Font(FontFamily.GenericSansSerif, 9.0F * Program.optionsInUse.fFontScale, FontStyle.Regular);
                strTitleSecondLineAnnotation.AutoSizeText = false;
                strTitleSecondLineAnnotation.Background.Transparency = 100;
                strTitleSecondLineAnnotation.Anchor = (GSAnchorStyles.Left | GSAnchorStyles.Right | GSAnchorStyles.Top);
                chartControl.Chart.AnnotationList.Add(strTitleSecondLineAnnotation);
            }

            // For Stiff diagrams the header leads the label line. The view suffix appears only
            // when the current view is not "Default View".
            if (Program.header.Contains("Stiff Diagram"))
            {
                titleLabel.Text = Program.header
                    + "    Analysis Run " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString()
                    + (Program.currentViewName != "Default View" ? "    View: " + Program.currentViewName : "");
            }
            else
            {
                // Piper, Power Curve and Multiple-Constituent headers get no constituent prefix.
                // For example, a Piper diagram in the default view yields only the run date and
                // time.
                titleLabel.Text =
                    (Program.header == "Piper Diagram" || Program.header == "Power Curve" || Program.header == "Multiple-Constituent Time Series" ? "" : "Constituent: " + Program.currentConstituent + (Program.bUsingAltValues ? ", Alt. Values " : ""))
                    + "    Analysis Run " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString()
                    + (Program.currentViewName != "Default View" ? "    View: " + Program.currentViewName : "");
            }

            // The title and misc labels are both drawn 3 pixels shorter than their template
            // height.
            titleLabel.Size = (new Size(titleLabel.Size.Width, titleLabel.Size.Height - 3));
            titleLabel.TextFormat.Font = new Font(ini.fontFamGraph, 10.0F * Program.optionsInUse.fFontScale);
            chartControl.Chart.AnnotationList.Add(titleLabel);

            // The client part is left out when the client name is empty or equals "demo" in any
            // letter case.
            miscLabel.Text = Program.strFName
                + (Program.strCName == "" || Program.strCName.ToLower() == "demo" ? "" : "     Client: " + Program.strCName)
                + "     Data: " + Program.currentDataFileTruncated;

            miscLabel.Size = (new Size(miscLabel.Size.Width, miscLabel.Size.Height - 3));
            miscLabel.IsSelectable = false;
            miscLabel.TextFormat.Font = new Font(ini.fontFamGraph, 10.0F * Program.optionsInUse.fFontScale);

            // The two length checks run in sequence. Text up to 95 characters keeps 10 point, 96
            // to 105 characters drops to 9 point, and anything over 105 passes both checks and
            // ends at 8 point, all times the font scale.
            if (miscLabel.Text.Length > 95)
            {
                miscLabel.TextFormat.Font = new Font(ini.fontFamGraph, 9.0F * Program.optionsInUse.fFontScale);
            }

            if (miscLabel.Text.Length > 105)
            {
                miscLabel.TextFormat.Font = new Font(ini.fontFamGraph, 8.0F * Program.optionsInUse.fFontScale);
            }

            chartControl.Chart.AnnotationList.Add(miscLabel);

            finePrintLabel.Text = Program.finePrint;
            finePrintLabel.IsSelectable = false;
            finePrintLabel.TextFormat.Font = new Font(ini.fontFamGraph, 6.0F * Program.optionsInUse.fFontScale);

            chartControl.Chart.AnnotationList.Add(finePrintLabel);

            // A new watermark annotation is made on each call, only when strDraft is neither null
            // nor empty. Its 30 point font is not scaled, its width comes from the gsnwcTimeSeries
            // grid, and it sits at a fixed point.
            if (Program.strDraft != null && Program.strDraft != "")
            {
                Annotation draftLabel = new Annotation("draft");

                draftLabel.TextFormat.Font = new Font(FontFamily.GenericSerif, 30.0F, FontStyle.Bold | FontStyle.Italic);
                draftLabel.Text = Program.strDraft;
                draftLabel.Size = new Size(gsnwcTimeSeries.Chart.Grid.Size.Width, 50);
                draftLabel.TextFormat.HorizontalAlignment = StringAlignment.Center;
                draftLabel.TextFormat.VerticalAlignment = StringAlignment.Center;
                draftLabel.AutoSizeText = false;
                draftLabel.Background.Transparency = 100;

                // Gray is used only for colour output; in black and white mode the text colour is
                // left as it was.
                if (!Program.optionsInUse.cbxBlackAndWhiteOutput.Checked)
                {
                    draftLabel.TextFormat.Color = Color.Gray;
                }

                draftLabel.IsSelectable = false;
                draftLabel.Location = new Point(63, 227);
                draftLabel.TooltipText = Program.strDraft;

                chartControl.Chart.AnnotationList.Add(draftLabel);
            }

            // X axes show dates as month/day/two-digit year with manual ticks. The 2D X axis is
            // placed at the far position.
            chartControl.Chart.Grid.AxisX.AxisMode = AxisMode.Date;
            chartControl.Chart.Grid.AxisX.LabelFormatMask = "M/d/yy";
            ((AxisLinear)chartControl.Chart.Grid.AxisX).AxisScale = AxisScaleType.Linear;
            ((AxisLinear)chartControl.Chart.Grid.AxisX).TickMode = TickMode.Manual;
            ((AxisLinear)chartControl.Chart.Grid.AxisY).TickMode = TickMode.Manual;
            ((AxisLinear)chartControl.Chart.Grid.AxisX).MajorTickCount = 5;
            ((Axis2DLinear)chartControl.Chart.Grid.AxisX).AxisPosition = AxisPositionType.Far;
            ((AxisLinear)chartControl.Chart.Grid.Axis3DX).MajorTickCount = 1;
            chartControl.Chart.Grid.Axis3DX.AxisMode = AxisMode.Date;
            chartControl.Chart.Grid.Axis3DX.LabelFormatMask = "M/d/yy";
            ((AxisLinear)chartControl.Chart.Grid.Axis3DX).AxisScale = AxisScaleType.Linear;
            ((AxisLinear)chartControl.Chart.Grid.Axis3DX).TickMode = TickMode.Manual;
            chartControl.Chart.Grid.Cage.Rotation.XAxisRotation = 3.0F;
            chartControl.Chart.Grid.Cage.Rotation.YAxisRotation = 2.0F;
            chartControl.Chart.Grid.Cage.Rotation.ZAxisRotation = 0.0F;
            // These two lines always change gsnwcTimeSeries, even when chartControl is a different
            // chart.
            gsnwcTimeSeries.Chart.Grid.Axis3DX.LabelFormatMask = " ";
            gsnwcTimeSeries.Chart.Grid.Cage.Outline.Color = Color.Black;
            // Label font family and size are read from gsnwcTimeSeries's current axis labels, then
            // scaled.
            chartControl.Chart.Grid.AxisX.LabelProperties.Font = new Font(gsnwcTimeSeries.Chart.Grid.AxisX.LabelProperties.Font.FontFamily, gsnwcTimeSeries.Chart.Grid.AxisX.LabelProperties.Font.Size * Program.optionsInUse.fFontScale);
            chartControl.Chart.Grid.AxisY.LabelProperties.Font = new Font(gsnwcTimeSeries.Chart.Grid.AxisY.LabelProperties.Font.FontFamily, gsnwcTimeSeries.Chart.Grid.AxisY.LabelProperties.Font.Size * Program.optionsInUse.fFontScale);

            // Multiple-Constituent charts get a blank left title. Other charts show units, with
            // the constituent name in front only when the ini setting asks for it.
            if (Program.header == "Multiple-Constituent Time Series")
            {
                chartControl.Chart.SetGridLeftTitle(" ");
            }
            else if (ini.GRAPH__CONSTITUENT_NAME_ON_Y_AXIS)
            {
                chartControl.Chart.SetGridLeftTitle(Program.currentConstituent + " (" + Util.getUnits(Program.currentConstituent) + ")");
            }
            else
            {
                chartControl.Chart.SetGridLeftTitle(Util.getUnits(Program.currentConstituent));
            }

            // Only the left title width is scaled; its height is kept.
            chartControl.Chart.GetGridLeftTitle().Size = new Size((int)(gsnwcTimeSeries.Chart.GetGridLeftTitle().Size.Width * Program.optionsInUse.fFontScale), gsnwcTimeSeries.Chart.GetGridLeftTitle().Size.Height);
            chartControl.Chart.GetGridLeftTitle().TextFormat.Font = new Font(gsnwcTimeSeries.Chart.Grid.AxisX.LabelProperties.Font.FontFamily, 8.0F * Program.optionsInUse.fFontScale);
            chartControl.Chart.GetGridLeftTitle().AutoSizeText = false;
            // The left margin grows by 20 on each call rather than being set to a fixed value.
            chartControl.Chart.Grid.MarginAxisLeft += 20;
            chartControl.Chart.ChartType = ChartType.Combo2D;

            chartControl.Chart.Legend.Border.BorderType = BorderType.None;

            chartControl.Chart.Legend.TextFormat.Font = new Font(gsnwcTimeSeries.Chart.Legend.TextFormat.Font.FontFamily, 8.0F * Program.optionsInUse.fFontScale);
            chartControl.Chart.Legend.BoxSize = (new Size(8, 8));

            // Without gValues the legend is 290 high. Otherwise it allows 55 per selected index,
            // with a floor of 3 entries and a cap of 290. For example, 2 indices give 165, 4 give
            // 220, and 6 would give 330 but are capped at 290.
            if (Program.gValues == null)
            {
                chartControl.Chart.Legend.Size = (new Size(chartControl.Chart.Legend.Size.Width + 6, 290));
            }
            else
            {
                chartControl.Chart.Legend.Size = (new Size(chartControl.Chart.Legend.Size.Width + 6, Math.Min(290, Math.Max(3, Program.gValues.selectedMPIndices().Count) * 55)));

                // Beyond the one-column limit, the legend is set to a fixed width of 176 and split
                // into two columns.
                if (Program.gValues.selectedMPIndices().Count > ini.GRAPH__MAX_LOCATIONS_ONE_COLUMN)
                {
                    chartControl.Chart.Legend.Size = new Size(176, chartControl.Chart.Legend.Size.Height);
                    chartControl.Chart.Legend.NumberOfColumns = 2;
                }
            }

            // The 3D page is offered only when the 3D option is checked and the lowercased header
            // does not contain "box ".
            chartControl.Chart.RunTimeProperties.Display3DPage = Program.optionsInUse.cbx3D.Checked && !Program.header.ToLower().Contains("box ");
            chartControl.Chart.RunTimeProperties.DisplayAnnotationPage = ini.GRAPH__DISPLAY_ANNOTATION_PAGE;
            chartControl.Chart.RunTimeProperties.DisplaySeriesPage = false;

            // The context menu item is set only when property pages are enabled; otherwise the
            // existing menu items are left unchanged.
            if (ini.GRAPH__ENABLE_CHART_PROPERTY_PAGES)
            {
                chartControl.Chart.RunTimeProperties.ContextMenuItems = ContextMenuItem.DisplayChartProperty;
            }

            chartControl.Chart.Grid.ClipToTopMargin = false;
            ((AxisLinear)chartControl.Chart.Grid.AxisY).AxisScale = AxisScaleType.Linear;
            ((AxisLinear)chartControl.Chart.Grid.Axis3DY).AxisScale = AxisScaleType.Linear;

            chartControl.Chart.Grid.TooltipText = "";
            chartControl.Chart.Legend.TooltipText = "";

            chartControl.ToolTipDuration = 5000;

            // The label test can only pass when the non-Stiff branch built a "Constituent: "
            // prefix. So the constituent-as-title option is skipped for every header that got no
            // prefix.
            if (Program.optionsInUse.cbxGraphTitleIsConstName.Checked
                && Program.currentConstituent != View.multConsts
                && !Program.header.Contains("Stiff")
                && !Program.header.Contains("Piper")
                && Program.header != "Power Curve"
                && Program.header != "Multiple-Constituent Time Series"
                && titleLabel.Text.Contains("Constituent: "))
            {
                // Interval tests only log a note, so both the chart title and the label keep their
                // earlier text.
                if (Program.header.Contains("Confidence Interval")
                    || Program.header.Contains("Tolerance Interval"))
                {
                    Log.log("Note that the option to use the constituent name as the title does not apply to compliance limits tests, because the title can vary by report.");
                }
                else
                {
                    chartControl.Chart.ChartTitle.Text = Program.currentConstituent
                        + (Program.bUsingAltValues ? ", Alt. Values " : "");

                    // The constituent moves into the chart title and the header replaces it in the
                    // label line. For example, "Constituent: Iron, Alt. Values    Analysis Run..."
                    // becomes the header followed by ", Alt. Values    Analysis Run...".
                    titleLabel.Text = titleLabel.Text.Replace("Constituent: " + Program.currentConstituent, Program.header);
                }
            }

            // The confidence band arrays are reset to null on every call.
            adtConfBandXs = null;
            afConfBandLowYs = null;
            afConfBandHighYs = null;

            // Legend text is coloured automatically unless black legend text is chosen; this is
            // applied to gsnwcTimeSeries only.
            gsnwcTimeSeries.Chart.Legend.AutoTextColor = !Program.optionsInUse.cbxBlackLegendText.Checked;
        }
    }
}
