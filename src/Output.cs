/*
 * A Windows Forms window that hosts a time-series chart and a hidden bar chart, plus Win32
 * clipboard and enhanced-metafile imports. The constructor builds the designer controls, resizes
 * the time-series chart and hooks its mouse clicks. It then restores the window size, relabels the
 * form for four-plots-per-page mode and runs the Activated handler once. A left click on the chart
 * grid opens a scale dialog seeded from the axis and from dtStartDate/dtEndDate, then redraws
 * through timeSeries. A click on a title or annotation lets the user edit its text or font, and
 * the chart is then repainted.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using GraphicsServer.GSNet.Charting;
using System.IO.Compression;

namespace Belrilin
{
    public partial class Output : Form
    {
        private string strUserChoiceForPiperSingleColorPerWell;
        private bool bAltConstsStiff = false;
        private DataStore dsResiduals = null;
        private DateTime[] adtConfBandXs = null;
        private double[] afConfBandLowYs = null;
        private double[] afConfBandHighYs = null;
        private int iRowNo = 0;
        private int iDataColumn = 0;
        /// <summary>
        /// These start at opposite extremes. Until something assigns them, a grid click passes
        /// DateTime.MaxValue as XMin and DateTime.MinValue as XMax to the scale dialog.
        /// </summary>
        private DateTime dtStartDate = DateTime.MaxValue;
        private DateTime dtEndDate = DateTime.MinValue;
        /// <summary>
        /// Read and written through intraWellName; "n/a" is what the property returns before any
        /// value is set.
        /// </summary>
        private string strIntraWellName = "n/a";
        public string intraWellName
        {
            get
            {
                return strIntraWellName;
            }
            set
            {
                strIntraWellName = value;
            }
        }
        protected string strStiffUserOverrides = "";
        /// <summary>
        /// Holds the construction time until updated, so any comparison against it starts from when
        /// the form was created.
        /// </summary>
        internal DateTime dtLastTimeOutput_ResizeCalled = DateTime.Now;
        private int iPageNo = 0;
        private bool bSavedDataForCombinedDataPage = false;
        /// <summary>
        /// True only when both options are checked. Field initializers run before the constructor
        /// body, so this captures the options as they stood when the form was created, and later
        /// option changes do not alter an existing form.
        /// </summary>
        public bool bUseCombinedDataPage = Program.optionsInUse.cbxAlwaysCombineDataPages.Checked && Program.optionsInUse.cbxFourPlotsPerPage.Checked;
        public string strTitleSecondLine = ""; // allows for title lines in multi-constituent GW plots and other plots
        private bool bIntra = false;
        private bool bExceeds = false;
        public MonitoringPoint[] ampMPsCurrent = null;
        private ArrayList AlstGenericObjectClone;
        // The limit lines the user adds (Add... > Limit Line), drawn again when timeSeries redraws the graph.
        private ArrayList alstUserLimitLines = new ArrayList();
        private bool bDataHasBeenPrinted = false;

        public GraphicsServer.GSNet.Charting.GSNetWinChart gsnwcBarGraph;
        private System.ComponentModel.IContainer components;
        public GraphicsServer.GSNet.Charting.GSNetWinChart gsnwcTimeSeries;
        private System.Windows.Forms.Button btnPrintGraph;
        private System.Windows.Forms.Button btnAddComment;
        private System.Windows.Forms.Button btnViewData;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnZoom;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripAddText;
        private System.Windows.Forms.ToolStripMenuItem commentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem limitLineToolStripMenuItem;
        private System.Windows.Forms.Button btnShowLog;
        private System.Windows.Forms.Button btnSummaryTable;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripSummaryTable;
        private System.Windows.Forms.ToolStripMenuItem ViewPrintToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ExportToolStripMenuItem;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripMenuItem verticalLineToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripResiduals;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem ProbabilityPlotToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem RankVonNeumannToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ScatterVsTimeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ScatterVsPredictedToolStripMenuItem;

        /// <summary>
        /// Win32 imports for putting an enhanced metafile on the clipboard. CopyEnhMetaFile with a
        /// null file name makes an in-memory copy, DeleteEnhMetaFile frees a handle, and on success
        /// SetClipboardData takes ownership of the handle it is given.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "OpenClipboard")]
        private static extern bool OpenClipboard(IntPtr hWndNewOwner);
        [DllImport("user32.dll", EntryPoint = "EmptyClipboard")]
        private static extern bool EmptyClipboard();
        [DllImport("user32.dll", EntryPoint = "SetClipboardData")]
        private static extern IntPtr SetClipboardData(uint uFormat, IntPtr hMem);
        [DllImport("user32.dll", EntryPoint = "CloseClipboard")]
        private static extern bool CloseClipboard();
        [DllImport("gdi32.dll", EntryPoint = "CopyEnhMetaFile")]
        private static extern IntPtr CopyEnhMetaFile(IntPtr hemfSrc, IntPtr hNULL);
        [DllImport("gdi32.dll", EntryPoint = "DeleteEnhMetaFile")]
        private static extern bool DeleteEnhMetaFile(IntPtr hemf);

        /// <summary>
        /// Creates the bar chart control, configures it between BeginInit and EndInit, and adds it
        /// to Controls before EndInit. Each call creates and adds another control, and the field
        /// then refers to the newest one. The control starts hidden, with its context menu, hover
        /// event and print/save/copy buttons disabled.
        /// </summary>
        protected void setUpBarGraph()
        {
            gsnwcBarGraph = new GraphicsServer.GSNet.Charting.GSNetWinChart();
            gsnwcBarGraph.BeginInit();
            gsnwcBarGraph.AlternateContextMenu = null;
            // Anchoring to top, bottom and right keeps the chart against the form's right edge and
            // stretches it vertically when the form is resized.
            gsnwcBarGraph.Anchor = ((AnchorStyles)(((AnchorStyles.Top 
                        | AnchorStyles.Bottom) 
                        | AnchorStyles.Right)));
            // The chart type is set to Surface, not a bar type, and its side walls are filled
            // PaleGoldenrod.
            gsnwcBarGraph.Chart.ChartType = GraphicsServer.GSNet.Charting.ChartType.Surface;
            gsnwcBarGraph.Chart.Grid.Anchor = ((GraphicsServer.GSNet.Charting.GSAnchorStyles)((((GraphicsServer.GSNet.Charting.GSAnchorStyles.Top 
                        | GraphicsServer.GSNet.Charting.GSAnchorStyles.Bottom) 
                        | GraphicsServer.GSNet.Charting.GSAnchorStyles.Left) 
                        | GraphicsServer.GSNet.Charting.GSAnchorStyles.Right)));
            gsnwcBarGraph.Chart.Grid.Location = new System.Drawing.Point(25, 27);
            gsnwcBarGraph.Chart.Grid.Size = new System.Drawing.Size(152, 177);
            gsnwcBarGraph.Chart.Grid.SurfaceChart.SideWallsFill.Color = System.Drawing.Color.PaleGoldenrod;
            gsnwcBarGraph.Chart.Size = new System.Drawing.Size(202, 220);
            gsnwcBarGraph.Location = new System.Drawing.Point(395, 170);
            gsnwcBarGraph.Name = "gsnwcBarGraph";
            gsnwcBarGraph.Size = new System.Drawing.Size(202, 220);
            gsnwcBarGraph.TabIndex = 1;
            gsnwcBarGraph.Visible = false;
            gsnwcBarGraph.Chart.RunTimeProperties.ContextMenuItems = GraphicsServer.GSNet.Charting.ContextMenuItem.None;
            gsnwcBarGraph.Chart.ChartEventsToEnable.EnableChartMouseHoverEvent = false;
            gsnwcBarGraph.EnablePrintButton = false;
            gsnwcBarGraph.EnableSaveButton = false;
            gsnwcBarGraph.EnableCopyButton = false;
            gsnwcBarGraph.Chart.ReconcileDataAndRecalcForCodeGen();
            this.Controls.Add(this.gsnwcBarGraph);
            gsnwcBarGraph.EndInit();
        }

        public Output()
        {
            InitializeComponent();
            // The printer tooltip is set first. When a visible print preview window exists, the
            // next line overwrites it, so the stored-print-jobs wording wins.
            if (Program.optionsInUse.cmbxPrinter.Text != "")
                toolTip1.SetToolTip(btnPrintGraph, "send to " + Program.optionsInUse.cmbxPrinter.Text);
            if (Program.printPreview != null && Program.printPreview.Visible)
                toolTip1.SetToolTip(btnPrintGraph, "add to stored print jobs");
            this.Text = Program.header;

            // These sizes are set after InitializeComponent, so they replace whatever sizes it
            // assigned to the chart and its grid.
            gsnwcTimeSeries.Size = new System.Drawing.Size(747, 580);
            gsnwcTimeSeries.Chart.Grid.Size = new System.Drawing.Size(547, 439);
            gsnwcTimeSeries.AccessibleDescription = "";
            // Grid, title and annotation editing all hang off this one handler.
            gsnwcTimeSeries.MouseClick += new System.Windows.Forms.MouseEventHandler(gsnwcTimeSeries_MouseClick);

            restoreWindowSize();
            bExceeds = false;
            if (Program.optionsInUse.cbxFourPlotsPerPage.Checked)
            {
                // The quadrant number is the count already stored plus one. With two stored, the
                // form reads "Quadrant 3 of 4" and the button reads "Print 3 Quadrants"; with none
                // stored, it reads "Print 1 Quadrant".
                this.Text = "Quadrant " + (Program.alstQuadrants.Count + 1).ToString() + " of 4";
                btnPrintGraph.Text = "Print " + (Program.alstQuadrants.Count + 1).ToString() + " Quadrant" + (Program.alstQuadrants.Count + 1 > 1 ? "s" : "");
                // Moving the button left by 30 and widening it by 30 keeps its right edge in place
                // while making room for the longer text.
                btnPrintGraph.Left = btnPrintGraph.Left - 30;
                btnPrintGraph.Width += 30;
            }
            // Calls the Activated handler directly with a null sender and null event args, so that
            // handler must not depend on either.
            Output_Activated(null, null);
        }


        /// <summary>
        /// Only left clicks that leave a chart object selected are handled. The three type tests
        /// compare exact runtime types, so a subclass of Grid, Title or Annotation matches none of
        /// them.
        /// </summary>
        private void gsnwcTimeSeries_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return; // only react to left button clicks.
            if (gsnwcTimeSeries.Chart.GetSelectedObject() == null) return;

            if (gsnwcTimeSeries.Chart.GetSelectedObject().GetType() == typeof(GraphicsServer.GSNet.Charting.Grid))
            {
                // User-set scaling is offered only when the window header contains "Time Series".
                // The "semi" test runs before the multiple-constituent test, so a name containing
                // both gets the semi-log message.
                if (Program.header.Contains("Time Series"))
                {
                    if (Program.menuItemNameLowerCase.Contains("semi"))
                    {
                        Util.request("User-set scale is not available in interactive (single-constituent) mode with semi-log plots.");
                        return;
                    }
                    else if (Program.menuItemNameLowerCase.Contains("multipleconstituent"))
                    {
                        Util.request("User-set scale is not available with Multiple-Constituent Time Series.");
                        return;
                    }
                    else
                    {
                        CustomGraph cg = new CustomGraph(false);
                        // The dialog is seeded with the axis's calculated range. If the Y axis is
                        // already on a User scale, the previous user min and max replace it, so
                        // reopening the dialog shows the last choice. That path casts the axis to
                        // AxisLinear.
                        cg.YMin = gsnwcTimeSeries.Chart.Grid.AxisY.GetCalculatedMinValue();
                        cg.YMax = gsnwcTimeSeries.Chart.Grid.AxisY.GetCalculatedMaxValue();
                        if (gsnwcTimeSeries.Chart.Grid.AxisY.AxisScale == GraphicsServer.GSNet.Charting.AxisScaleType.User)
                        {
                            cg.YMin = ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).MinAxisValueUser;
                            cg.YMax = ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).MaxAxisValueUser;
                        }
                        cg.XMin = dtStartDate;
                        cg.XMax = dtEndDate;
                        // Cancelling leaves the chart as it was. OK redraws through timeSeries
                        // with the chosen ranges, and later edits such as user limit lines are
                        // drawn again there.
                        if (cg.ShowDialog() != DialogResult.OK) return;
                        timeSeries(cg.YMin, cg.YMax, cg.XMin, cg.XMax, true);
                    }
                }
            }
            if (gsnwcTimeSeries.Chart.GetSelectedObject().GetType() == typeof(GraphicsServer.GSNet.Charting.Title))
            {
                // An empty answer returns at once, without the repaint at the end. Any other
                // answer besides the two handled here falls through to the repaint unchanged.
                string strChoice = Util.request(((GraphicsServer.GSNet.Charting.Title)gsnwcTimeSeries.Chart.GetSelectedObject()).Text, MessageBoxIcon.Question, new string[] { "Edit Text", "Change Font", "Cancel" });
                if (strChoice == "") return;
                else if (strChoice == "Edit Text")
                {
                    // The prompt is prefilled with the current text. An empty answer keeps the old
                    // text, so a title cannot be cleared to empty this way.
                    strChoice = Util.ask("Edit Text:", ((GraphicsServer.GSNet.Charting.Title)gsnwcTimeSeries.Chart.GetSelectedObject()).Text);
                    if (strChoice != "") ((GraphicsServer.GSNet.Charting.Title)gsnwcTimeSeries.Chart.GetSelectedObject()).Text = strChoice;
                }
                else if (strChoice == "Change Font")
                {
                    FontDialog fd = new FontDialog();
                    // The current font is read through the TextBase base type and written back
                    // through the Title cast below.
                    fd.Font = ((GraphicsServer.GSNet.Charting.TextBase)gsnwcTimeSeries.Chart.GetSelectedObject()).TextFormat.Font;
                    if (fd.ShowDialog() == DialogResult.OK)
                    {
                        ((GraphicsServer.GSNet.Charting.Title)gsnwcTimeSeries.Chart.GetSelectedObject()).AutoSizeText = false;
                        ((GraphicsServer.GSNet.Charting.Title)gsnwcTimeSeries.Chart.GetSelectedObject()).TextFormat.Font = fd.Font;
                    }
                }
            }
            // Because the type tests are exact and the selection is read fresh each time, at most
            // one of the three branches acts on a click.
            if (gsnwcTimeSeries.Chart.GetSelectedObject().GetType() == typeof(GraphicsServer.GSNet.Charting.Annotation))
            {
                string strChoice = Util.request(((GraphicsServer.GSNet.Charting.Annotation)gsnwcTimeSeries.Chart.GetSelectedObject()).Text, MessageBoxIcon.Question, new string[] { "Edit Text", "Change Font", "Cancel" });
                if (strChoice == "") return;
                else if (strChoice == "Edit Text")
                {
                    strChoice = Util.ask("Edit Text:", ((GraphicsServer.GSNet.Charting.Annotation)gsnwcTimeSeries.Chart.GetSelectedObject()).Text);
                    if (strChoice != "") ((GraphicsServer.GSNet.Charting.Annotation)gsnwcTimeSeries.Chart.GetSelectedObject()).Text = strChoice;
                }
                else if (strChoice == "Change Font")
                {
                    FontDialog fd = new FontDialog();
                    fd.Font = ((Annotation)gsnwcTimeSeries.Chart.GetSelectedObject()).TextFormat.Font;
                    if (fd.ShowDialog() == DialogResult.OK)
                        ((Annotation)gsnwcTimeSeries.Chart.GetSelectedObject()).TextFormat.Font = fd.Font;
                }
            }
            // Repaints the chart so text or font edits made above appear. The grid path also
            // reaches this line after timeSeries returns.
            gsnwcTimeSeries.Invalidate();
        }
    }
}
