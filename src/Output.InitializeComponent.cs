using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using GraphicsServer.GSNet.Charting;
using System.Drawing.Drawing2D;
using System.Data.OleDb;

namespace Belrilin
{
	public partial class Output : System.Windows.Forms.Form
	{
		#region Windows Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			GraphicsServer.GSNet.Charting.Annotation annotationInfoLine1 = new GraphicsServer.GSNet.Charting.Annotation();
			GraphicsServer.GSNet.Charting.Annotation annotationInfoLine2 = new GraphicsServer.GSNet.Charting.Annotation();
			GraphicsServer.GSNet.Charting.Annotation annotationFinePrint = new GraphicsServer.GSNet.Charting.Annotation();
			GraphicsServer.GSNet.Charting.Annotation annotationTitleSecondLine = new GraphicsServer.GSNet.Charting.Annotation();
			GraphicsServer.GSNet.Charting.AxisX axisX1 = new GraphicsServer.GSNet.Charting.AxisX();
			GraphicsServer.GSNet.Charting.AxisXPrime axisXPrime1 = new GraphicsServer.GSNet.Charting.AxisXPrime();
			GraphicsServer.GSNet.Charting.AxisY axisY1 = new GraphicsServer.GSNet.Charting.AxisY();
			GraphicsServer.GSNet.Charting.AxisYPrime axisYPrime1 = new GraphicsServer.GSNet.Charting.AxisYPrime();
			GraphicsServer.GSNet.Charting.SeriesDrawing seriesDrawing1 = new GraphicsServer.GSNet.Charting.SeriesDrawing();
			GraphicsServer.GSNet.Charting.SeriesDrawing seriesDrawing2 = new GraphicsServer.GSNet.Charting.SeriesDrawing();
			GraphicsServer.GSNet.Charting.SeriesDrawing seriesDrawing3 = new GraphicsServer.GSNet.Charting.SeriesDrawing();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Output));
			this.gsnwcTimeSeries = new GraphicsServer.GSNet.Charting.GSNetWinChart();
			this.btnPrintGraph = new System.Windows.Forms.Button();
			this.btnAddComment = new System.Windows.Forms.Button();
			this.btnViewData = new System.Windows.Forms.Button();
			this.btnExit = new System.Windows.Forms.Button();
			this.btnZoom = new System.Windows.Forms.Button();
			this.contextMenuStripAddText = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.commentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.limitLineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.verticalLineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.btnShowLog = new System.Windows.Forms.Button();
			this.btnSummaryTable = new System.Windows.Forms.Button();
			this.contextMenuStripSummaryTable = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.ViewPrintToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ExportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.contextMenuStripResiduals = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.ScatterVsTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ScatterVsPredictedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ProbabilityPlotToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.RankVonNeumannToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(this.gsnwcTimeSeries)).BeginInit();
			this.contextMenuStripAddText.SuspendLayout();
			this.contextMenuStripSummaryTable.SuspendLayout();
			this.contextMenuStripResiduals.SuspendLayout();
			this.SuspendLayout();
			// 
			// gsnwcTimeSeries
			// 
			this.gsnwcTimeSeries.AlternateContextMenu = null;
			this.gsnwcTimeSeries.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.gsnwcTimeSeries.AutoSize = true;
			annotationInfoLine1.AutoSizeText = false;
			annotationInfoLine1.Location = new System.Drawing.Point(23, 491);
			annotationInfoLine1.Name = "InfoLine1";
			annotationInfoLine1.Size = new System.Drawing.Size(699, 20);
			annotationInfoLine1.Text = "Const etc.";
			annotationInfoLine1.TextFormat.Font = new System.Drawing.Font("Times New Roman", 16.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			annotationInfoLine1.TextFormat.FontEmSize = 16.5F;
			annotationInfoLine1.TextFormat.FontFamilyName = "Times New Roman";
			annotationInfoLine1.TextFormat.FontGdiCharSet = ((byte)(1));
			annotationInfoLine1.TextFormat.FontGraphicsUnit = System.Drawing.GraphicsUnit.Pixel;
			annotationInfoLine1.TextFormat.HorizontalAlignment = System.Drawing.StringAlignment.Center;
			annotationInfoLine1.TextFormat.TextTrimmingMode = System.Drawing.StringTrimming.None;
			annotationInfoLine1.TextFormat.VerticalAlignment = System.Drawing.StringAlignment.Near;
			annotationInfoLine2.AutoSizeText = false;
			annotationInfoLine2.Location = new System.Drawing.Point(24, 514);
			annotationInfoLine2.Name = "InfoLine2";
			annotationInfoLine2.Size = new System.Drawing.Size(699, 20);
			annotationInfoLine2.TextFormat.Font = new System.Drawing.Font("Times New Roman", 16.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			annotationInfoLine2.TextFormat.FontEmSize = 16.5F;
			annotationInfoLine2.TextFormat.FontFamilyName = "Times New Roman";
			annotationInfoLine2.TextFormat.FontGdiCharSet = ((byte)(1));
			annotationInfoLine2.TextFormat.FontGraphicsUnit = System.Drawing.GraphicsUnit.Pixel;
			annotationInfoLine2.TextFormat.HorizontalAlignment = System.Drawing.StringAlignment.Center;
			annotationInfoLine2.TextFormat.TextTrimmingMode = System.Drawing.StringTrimming.None;
			annotationInfoLine2.TextFormat.VerticalAlignment = System.Drawing.StringAlignment.Near;
			annotationFinePrint.AutoSizeText = false;
			annotationFinePrint.Location = new System.Drawing.Point(1, 3);
			annotationFinePrint.Name = "FinePrint";
			annotationFinePrint.Size = new System.Drawing.Size(778, 20);
			annotationFinePrint.TextFormat.FontEmSize = 12F;
			annotationFinePrint.TextFormat.FontGdiCharSet = ((byte)(1));
			annotationFinePrint.TextFormat.FontGraphicsUnit = System.Drawing.GraphicsUnit.Pixel;
			annotationFinePrint.TextFormat.HorizontalAlignment = System.Drawing.StringAlignment.Near;
			annotationFinePrint.TextFormat.TextTrimmingMode = System.Drawing.StringTrimming.None;
			annotationFinePrint.TextFormat.VerticalAlignment = System.Drawing.StringAlignment.Near;
			annotationTitleSecondLine.Location = new System.Drawing.Point(0, 53);
			annotationTitleSecondLine.Name = "TitleSecondLine";
			annotationTitleSecondLine.Size = new System.Drawing.Size(745, 20);
			annotationTitleSecondLine.Text = "MW-1,MW2...";
			annotationTitleSecondLine.TextFormat.FontEmSize = 12F;
			annotationTitleSecondLine.TextFormat.FontGdiCharSet = ((byte)(1));
			annotationTitleSecondLine.TextFormat.FontGraphicsUnit = System.Drawing.GraphicsUnit.Pixel;
			annotationTitleSecondLine.TextFormat.HorizontalAlignment = System.Drawing.StringAlignment.Center;
			annotationTitleSecondLine.TextFormat.TextTrimmingMode = System.Drawing.StringTrimming.None;
			annotationTitleSecondLine.TextFormat.VerticalAlignment = System.Drawing.StringAlignment.Near;
			this.gsnwcTimeSeries.Chart.AnnotationList.Add(annotationInfoLine1);
			this.gsnwcTimeSeries.Chart.AnnotationList.Add(annotationInfoLine2);
			this.gsnwcTimeSeries.Chart.AnnotationList.Add(annotationFinePrint);
			this.gsnwcTimeSeries.Chart.AnnotationList.Add(annotationTitleSecondLine);
			this.gsnwcTimeSeries.Chart.ChartEventsToEnable.EnableChartMouseClickEvent = true;
			this.gsnwcTimeSeries.Chart.ChartTitle.Anchor = GraphicsServer.GSNet.Charting.GSAnchorStyles.Top | GraphicsServer.GSNet.Charting.GSAnchorStyles.Left | GraphicsServer.GSNet.Charting.GSAnchorStyles.Right;
			this.gsnwcTimeSeries.Chart.ChartTitle.Background.Transparency = 100;
			this.gsnwcTimeSeries.Chart.ChartTitle.Location = new System.Drawing.Point(0, 23);
			this.gsnwcTimeSeries.Chart.ChartTitle.Size = new System.Drawing.Size(537, 29);
			this.gsnwcTimeSeries.Chart.ChartTitle.Text = "None";
			this.gsnwcTimeSeries.Chart.ChartTitle.TextFormat.FontEmSize = 16.76932F;
			this.gsnwcTimeSeries.Chart.ChartTitle.TextFormat.FontGdiCharSet = ((byte)(1));
			this.gsnwcTimeSeries.Chart.ChartTitle.TextFormat.FontGraphicsUnit = System.Drawing.GraphicsUnit.Pixel;
			this.gsnwcTimeSeries.Chart.ChartTitle.TextFormat.HorizontalAlignment = System.Drawing.StringAlignment.Center;
			this.gsnwcTimeSeries.Chart.ChartTitle.TextFormat.TextTrimmingMode = System.Drawing.StringTrimming.None;
			this.gsnwcTimeSeries.Chart.ChartTitle.TextFormat.VerticalAlignment = System.Drawing.StringAlignment.Center;
			this.gsnwcTimeSeries.Chart.Grid.Anchor = GraphicsServer.GSNet.Charting.GSAnchorStyles.Top | GraphicsServer.GSNet.Charting.GSAnchorStyles.Bottom | GraphicsServer.GSNet.Charting.GSAnchorStyles.Left | GraphicsServer.GSNet.Charting.GSAnchorStyles.Right;
			this.gsnwcTimeSeries.Chart.Grid.Axis3DX.AxisMode = GraphicsServer.GSNet.Charting.AxisMode.Category;
			this.gsnwcTimeSeries.Chart.Grid.Axis3DX.GridLineProperties.Color = System.Drawing.Color.FromArgb(0, 0, 0);
			this.gsnwcTimeSeries.Chart.Grid.Axis3DX.LabelProperties.FontEmSize = 10F;
			this.gsnwcTimeSeries.Chart.Grid.Axis3DX.LabelProperties.FontGdiCharSet = ((byte)(1));
			this.gsnwcTimeSeries.Chart.Grid.Axis3DX.LabelProperties.TextTrimmingMode = System.Drawing.StringTrimming.None;
			this.gsnwcTimeSeries.Chart.Grid.Axis3DX.MajorTickInterval = 1D;
			this.gsnwcTimeSeries.Chart.Grid.Axis3DY.AxisMode = GraphicsServer.GSNet.Charting.AxisMode.Value;
			this.gsnwcTimeSeries.Chart.Grid.Axis3DY.GridLineProperties.Color = System.Drawing.Color.FromArgb(0, 0, 0);
			this.gsnwcTimeSeries.Chart.Grid.Axis3DY.LabelFormatMask = "#0.";
			this.gsnwcTimeSeries.Chart.Grid.Axis3DY.LabelProperties.FontEmSize = 10F;
			this.gsnwcTimeSeries.Chart.Grid.Axis3DY.LabelProperties.FontGdiCharSet = ((byte)(1));
			this.gsnwcTimeSeries.Chart.Grid.Axis3DY.LabelProperties.TextTrimmingMode = System.Drawing.StringTrimming.None;
			this.gsnwcTimeSeries.Chart.Grid.Axis3DY.MajorTickCount = 5;
			this.gsnwcTimeSeries.Chart.Grid.Axis3DZ.AxisMode = GraphicsServer.GSNet.Charting.AxisMode.Category;
			this.gsnwcTimeSeries.Chart.Grid.Axis3DZ.AxisScale = GraphicsServer.GSNet.Charting.AxisScaleType.Linear;
			this.gsnwcTimeSeries.Chart.Grid.Axis3DZ.GridLineProperties.Color = System.Drawing.Color.FromArgb(0, 0, 0);
			this.gsnwcTimeSeries.Chart.Grid.Axis3DZ.IsGapAligned = true;
			this.gsnwcTimeSeries.Chart.Grid.Axis3DZ.LabelProperties.FontEmSize = 10F;
			this.gsnwcTimeSeries.Chart.Grid.Axis3DZ.LabelProperties.FontGdiCharSet = ((byte)(1));
			this.gsnwcTimeSeries.Chart.Grid.Axis3DZ.LabelProperties.TextTrimmingMode = System.Drawing.StringTrimming.None;
			this.gsnwcTimeSeries.Chart.Grid.AxisAngular.AxisMode = GraphicsServer.GSNet.Charting.AxisMode.Value;
			this.gsnwcTimeSeries.Chart.Grid.AxisAngular.GridLineEndRadius = -1D;
			this.gsnwcTimeSeries.Chart.Grid.AxisAngular.GridLineStartRadius = -1D;
			this.gsnwcTimeSeries.Chart.Grid.AxisAngular.LabelProperties.FontEmSize = 10F;
			this.gsnwcTimeSeries.Chart.Grid.AxisAngular.LabelProperties.FontGdiCharSet = ((byte)(1));
			this.gsnwcTimeSeries.Chart.Grid.AxisAngular.LabelProperties.TextTrimmingMode = System.Drawing.StringTrimming.None;
			this.gsnwcTimeSeries.Chart.Grid.AxisFunnel.LabelProperties.FontEmSize = 10F;
			this.gsnwcTimeSeries.Chart.Grid.AxisFunnel.LabelProperties.FontGdiCharSet = ((byte)(1));
			this.gsnwcTimeSeries.Chart.Grid.AxisFunnel.LabelProperties.TextTrimmingMode = System.Drawing.StringTrimming.None;
			this.gsnwcTimeSeries.Chart.Grid.AxisPie.AxisMode = GraphicsServer.GSNet.Charting.AxisMode.Category;
			this.gsnwcTimeSeries.Chart.Grid.AxisPie.LabelProperties.FontEmSize = 10F;
			this.gsnwcTimeSeries.Chart.Grid.AxisPie.LabelProperties.FontGdiCharSet = ((byte)(1));
			this.gsnwcTimeSeries.Chart.Grid.AxisPie.LabelProperties.TextTrimmingMode = System.Drawing.StringTrimming.None;
			this.gsnwcTimeSeries.Chart.Grid.AxisRadar.AxisMode = GraphicsServer.GSNet.Charting.AxisMode.Value;
			this.gsnwcTimeSeries.Chart.Grid.AxisRadar.LabelProperties.FontEmSize = 10F;
			this.gsnwcTimeSeries.Chart.Grid.AxisRadar.LabelProperties.FontGdiCharSet = ((byte)(1));
			this.gsnwcTimeSeries.Chart.Grid.AxisRadar.LabelProperties.TextTrimmingMode = System.Drawing.StringTrimming.None;
			this.gsnwcTimeSeries.Chart.Grid.AxisRadial.AxisMode = GraphicsServer.GSNet.Charting.AxisMode.Value;
			this.gsnwcTimeSeries.Chart.Grid.AxisRadial.LabelProperties.FontEmSize = 10F;
			this.gsnwcTimeSeries.Chart.Grid.AxisRadial.LabelProperties.FontGdiCharSet = ((byte)(1));
			this.gsnwcTimeSeries.Chart.Grid.AxisRadial.LabelProperties.TextTrimmingMode = System.Drawing.StringTrimming.None;
			axisX1.AxisMode = GraphicsServer.GSNet.Charting.AxisMode.Category;
			axisX1.AxisPosition = GraphicsServer.GSNet.Charting.AxisPositionType.Default;
			axisX1.GridLineProperties.Color = System.Drawing.Color.FromArgb(0, 0, 0);
			axisX1.GridLinesOn = true;
			axisX1.LabelProperties.FontEmSize = 10F;
			axisX1.LabelProperties.FontGdiCharSet = ((byte)(1));
			axisX1.LabelProperties.TextTrimmingMode = System.Drawing.StringTrimming.None;
			axisX1.MajorTickInterval = 1D;
			this.gsnwcTimeSeries.Chart.Grid.AxisX = axisX1;
			axisXPrime1.AxisMode = GraphicsServer.GSNet.Charting.AxisMode.Category;
			axisXPrime1.GridLineProperties.Color = System.Drawing.Color.FromArgb(0, 0, 0);
			axisXPrime1.LabelProperties.FontEmSize = 10F;
			axisXPrime1.LabelProperties.FontGdiCharSet = ((byte)(1));
			axisXPrime1.LabelProperties.TextTrimmingMode = System.Drawing.StringTrimming.None;
			this.gsnwcTimeSeries.Chart.Grid.AxisXPrime = axisXPrime1;
			axisY1.AxisMode = GraphicsServer.GSNet.Charting.AxisMode.Value;
			axisY1.AxisPosition = GraphicsServer.GSNet.Charting.AxisPositionType.Default;
			axisY1.GridLineProperties.Color = System.Drawing.Color.FromArgb(0, 0, 0);
			axisY1.GridLinesOn = true;
			axisY1.LabelFormatMask = "#0.";
			axisY1.LabelProperties.FontEmSize = 10F;
			axisY1.LabelProperties.FontGdiCharSet = ((byte)(1));
			axisY1.LabelProperties.TextTrimmingMode = System.Drawing.StringTrimming.None;
			axisY1.MajorTickCount = 5;
			this.gsnwcTimeSeries.Chart.Grid.AxisY = axisY1;
			axisYPrime1.AxisMode = GraphicsServer.GSNet.Charting.AxisMode.Value;
			axisYPrime1.GridLineProperties.Color = System.Drawing.Color.FromArgb(0, 0, 0);
			axisYPrime1.LabelProperties.FontEmSize = 10F;
			axisYPrime1.LabelProperties.FontGdiCharSet = ((byte)(1));
			axisYPrime1.LabelProperties.TextTrimmingMode = System.Drawing.StringTrimming.None;
			this.gsnwcTimeSeries.Chart.Grid.AxisYPrime = axisYPrime1;
			this.gsnwcTimeSeries.Chart.Grid.Background.Transparency = 100;
			this.gsnwcTimeSeries.Chart.Grid.Cage.Outline.Color = System.Drawing.Color.FromArgb(228, 228, 228);
			this.gsnwcTimeSeries.Chart.Grid.Cage.WallBack.ExteriorBackground.Color = System.Drawing.Color.LightGray;
			this.gsnwcTimeSeries.Chart.Grid.Cage.WallBack.ExteriorBackground.Transparency = 100;
			this.gsnwcTimeSeries.Chart.Grid.Cage.WallBack.InteriorBackground.Transparency = 100;
			this.gsnwcTimeSeries.Chart.Grid.Cage.WallBack.IsVisible = true;
			this.gsnwcTimeSeries.Chart.Grid.Cage.WallBottom.ExteriorBackground.Color = System.Drawing.Color.LightGray;
			this.gsnwcTimeSeries.Chart.Grid.Cage.WallBottom.ExteriorBackground.Transparency = 100;
			this.gsnwcTimeSeries.Chart.Grid.Cage.WallBottom.InteriorBackground.Transparency = 100;
			this.gsnwcTimeSeries.Chart.Grid.Cage.WallBottom.IsVisible = true;
			this.gsnwcTimeSeries.Chart.Grid.Cage.WallFront.ExteriorBackground.Color = System.Drawing.Color.LightGray;
			this.gsnwcTimeSeries.Chart.Grid.Cage.WallFront.ExteriorBackground.Transparency = 100;
			this.gsnwcTimeSeries.Chart.Grid.Cage.WallFront.InteriorBackground.Transparency = 100;
			this.gsnwcTimeSeries.Chart.Grid.Cage.WallFront.IsVisible = false;
			this.gsnwcTimeSeries.Chart.Grid.Cage.WallLeft.ExteriorBackground.Color = System.Drawing.Color.LightGray;
			this.gsnwcTimeSeries.Chart.Grid.Cage.WallLeft.ExteriorBackground.Transparency = 100;
			this.gsnwcTimeSeries.Chart.Grid.Cage.WallLeft.InteriorBackground.Transparency = 100;
			this.gsnwcTimeSeries.Chart.Grid.Cage.WallLeft.IsVisible = true;
			this.gsnwcTimeSeries.Chart.Grid.Cage.WallRight.ExteriorBackground.Color = System.Drawing.Color.LightGray;
			this.gsnwcTimeSeries.Chart.Grid.Cage.WallRight.ExteriorBackground.Transparency = 100;
			this.gsnwcTimeSeries.Chart.Grid.Cage.WallRight.InteriorBackground.Transparency = 100;
			this.gsnwcTimeSeries.Chart.Grid.Cage.WallRight.IsVisible = false;
			this.gsnwcTimeSeries.Chart.Grid.Cage.WallThickness = 8;
			this.gsnwcTimeSeries.Chart.Grid.Cage.WallTop.ExteriorBackground.Color = System.Drawing.Color.LightGray;
			this.gsnwcTimeSeries.Chart.Grid.Cage.WallTop.ExteriorBackground.Transparency = 65;
			this.gsnwcTimeSeries.Chart.Grid.Cage.WallTop.IsVisible = false;
			this.gsnwcTimeSeries.Chart.Grid.Location = new System.Drawing.Point(54, 41);
			this.gsnwcTimeSeries.Chart.Grid.MarginAxisLeft = 55;
			this.gsnwcTimeSeries.Chart.Grid.Size = new System.Drawing.Size(355, 186);
			this.gsnwcTimeSeries.Chart.Grid.SurfaceChart.SideWallsFill.Color = System.Drawing.Color.PaleGoldenrod;
			this.gsnwcTimeSeries.Chart.Legend.Anchor = GraphicsServer.GSNet.Charting.GSAnchorStyles.Top | GraphicsServer.GSNet.Charting.GSAnchorStyles.Bottom | GraphicsServer.GSNet.Charting.GSAnchorStyles.Right;
			this.gsnwcTimeSeries.Chart.Legend.Background.Transparency = 100;
			this.gsnwcTimeSeries.Chart.Legend.Border.BorderType = GraphicsServer.GSNet.Charting.BorderType.Single;
			this.gsnwcTimeSeries.Chart.Legend.Location = new System.Drawing.Point(376, 83);
			this.gsnwcTimeSeries.Chart.Legend.Size = new System.Drawing.Size(149, 186);
			this.gsnwcTimeSeries.Chart.Legend.TextFormat.FontEmSize = 10F;
			this.gsnwcTimeSeries.Chart.Legend.TextFormat.FontGdiCharSet = ((byte)(1));
			this.gsnwcTimeSeries.Chart.Legend.TextFormat.HorizontalAlignment = System.Drawing.StringAlignment.Center;
			this.gsnwcTimeSeries.Chart.Legend.TextFormat.TextTrimmingMode = System.Drawing.StringTrimming.None;
			this.gsnwcTimeSeries.Chart.Legend.TextFormat.VerticalAlignment = System.Drawing.StringAlignment.Center;
			this.gsnwcTimeSeries.Chart.RunTimeProperties.ContextMenuItems = GraphicsServer.GSNet.Charting.ContextMenuItem.None;
			this.gsnwcTimeSeries.Chart.RunTimeProperties.Display3DPage = false;
			this.gsnwcTimeSeries.Chart.RunTimeProperties.DisplayAboutPage = false;
			this.gsnwcTimeSeries.Chart.RunTimeProperties.DisplayGalleryPage = false;
			this.gsnwcTimeSeries.Chart.RunTimeProperties.DisplayQuickLayoutPage = false;
			this.gsnwcTimeSeries.Chart.RunTimeProperties.DisplaySystemPage = false;
			this.gsnwcTimeSeries.Chart.RunTimeProperties.StartingPropertyPage = GraphicsServer.GSNet.Charting.PropertyPage.Series;
			this.gsnwcTimeSeries.Chart.SeriesDefaults.MarkerColorList.Add(System.Drawing.Color.FromArgb(255, 102, 0));
			this.gsnwcTimeSeries.Chart.SeriesDefaults.MarkerColorList.Add(System.Drawing.Color.FromArgb(102, 157, 38));
			this.gsnwcTimeSeries.Chart.SeriesDefaults.MarkerColorList.Add(System.Drawing.Color.FromArgb(255, 204, 0));
			this.gsnwcTimeSeries.Chart.SeriesDefaults.MarkerColorList.Add(System.Drawing.Color.FromArgb(153, 153, 153));
			this.gsnwcTimeSeries.Chart.SeriesDefaults.MarkerColorList.Add(System.Drawing.Color.FromArgb(0, 38, 71));
			this.gsnwcTimeSeries.Chart.SeriesDefaults.MarkerColorList.Add(System.Drawing.Color.FromArgb(102, 153, 153));
			this.gsnwcTimeSeries.Chart.SeriesDefaults.MarkerColorList.Add(System.Drawing.Color.FromArgb(71, 33, 0));
			this.gsnwcTimeSeries.Chart.SeriesDefaults.MarkerColorList.Add(System.Drawing.Color.FromArgb(0, 102, 102));
			this.gsnwcTimeSeries.Chart.SeriesDefaults.MarkerColorList.Add(System.Drawing.Color.FromArgb(93, 38, 157));
			this.gsnwcTimeSeries.Chart.SeriesDefaults.MarkerColorList.Add(System.Drawing.Color.FromArgb(0, 153, 255));
			this.gsnwcTimeSeries.Chart.SeriesDefaults.MarkerColorList.Add(System.Drawing.Color.FromArgb(0, 50, 230));
			this.gsnwcTimeSeries.Chart.SeriesDefaults.MarkerColorList.Add(System.Drawing.Color.FromArgb(102, 102, 102));
			this.gsnwcTimeSeries.Chart.SeriesDefaults.MarkerLineThickness = 2F;
			this.gsnwcTimeSeries.Chart.SeriesDefaults.MarkerOutlineEnabled = false;
			this.gsnwcTimeSeries.Chart.SeriesDefaults.PaletteType = GraphicsServer.GSNet.Charting.PaletteType.Custom;
			seriesDrawing1.LinesOn = true;
			seriesDrawing1.MarkerFill.Color = System.Drawing.Color.FromArgb(255, 102, 0);
			seriesDrawing1.MarkerFill.GradientEndColor = System.Drawing.Color.FromArgb(255, 153, 0);
			seriesDrawing1.MarkerFill.GradientStartColor = System.Drawing.Color.FromArgb(255, 71, 0);
			seriesDrawing1.MarkerFill.GradientStyle = GraphicsServer.GSNet.Charting.GradientType.ForwardDiagonal;
			seriesDrawing1.MarkerFill.PatternBackgroundColor = System.Drawing.Color.FromArgb(255, 102, 0);
			seriesDrawing1.MarkerFill.PatternForegroundColor = System.Drawing.Color.FromArgb(128, 51, 0);
			seriesDrawing1.MarkerLabelProperties.FontEmSize = 10F;
			seriesDrawing1.MarkerLabelProperties.FontGdiCharSet = ((byte)(1));
			seriesDrawing1.MarkerLabelProperties.TextTrimmingMode = System.Drawing.StringTrimming.None;
			seriesDrawing1.MarkerLine.Color = System.Drawing.Color.FromArgb(255, 102, 0);
			seriesDrawing1.MarkerLine.Thickness = 2F;
			seriesDrawing1.MarkerType = GraphicsServer.GSNet.Charting.MarkerType.Symbol;
			seriesDrawing1.PieLabelLineLength = 20;
			seriesDrawing1.SeriesName = "Series 1";
			seriesDrawing1.Symbol.Background.Color = System.Drawing.Color.FromArgb(255, 102, 0);
			seriesDrawing1.Symbol.Background.GradientEndColor = System.Drawing.Color.FromArgb(255, 153, 0);
			seriesDrawing1.Symbol.Background.GradientStartColor = System.Drawing.Color.FromArgb(255, 71, 0);
			seriesDrawing1.Symbol.Background.PatternBackgroundColor = System.Drawing.Color.FromArgb(255, 102, 0);
			seriesDrawing1.Symbol.Background.PatternForegroundColor = System.Drawing.Color.FromArgb(128, 51, 0);
			seriesDrawing1.Symbol.PatternColor = System.Drawing.Color.FromArgb(255, 102, 0);
			seriesDrawing1.Symbol.Shape = GraphicsServer.GSNet.Charting.SymbolShape.Square;
			seriesDrawing2.LinesOn = true;
			seriesDrawing2.MarkerFill.Color = System.Drawing.Color.FromArgb(102, 157, 38);
			seriesDrawing2.MarkerFill.GradientEndColor = System.Drawing.Color.FromArgb(153, 157, 57);
			seriesDrawing2.MarkerFill.GradientStartColor = System.Drawing.Color.FromArgb(71, 157, 26);
			seriesDrawing2.MarkerFill.GradientStyle = GraphicsServer.GSNet.Charting.GradientType.ForwardDiagonal;
			seriesDrawing2.MarkerFill.PatternBackgroundColor = System.Drawing.Color.FromArgb(102, 157, 38);
			seriesDrawing2.MarkerFill.PatternForegroundColor = System.Drawing.Color.FromArgb(51, 79, 19);
			seriesDrawing2.MarkerLabelProperties.FontEmSize = 10F;
			seriesDrawing2.MarkerLabelProperties.FontGdiCharSet = ((byte)(1));
			seriesDrawing2.MarkerLabelProperties.TextTrimmingMode = System.Drawing.StringTrimming.None;
			seriesDrawing2.MarkerLine.Color = System.Drawing.Color.FromArgb(102, 157, 38);
			seriesDrawing2.MarkerLine.Thickness = 2F;
			seriesDrawing2.MarkerType = GraphicsServer.GSNet.Charting.MarkerType.Symbol;
			seriesDrawing2.SeriesName = "Series 2";
			seriesDrawing2.Symbol.Background.Color = System.Drawing.Color.FromArgb(102, 157, 38);
			seriesDrawing2.Symbol.Background.GradientEndColor = System.Drawing.Color.FromArgb(153, 157, 57);
			seriesDrawing2.Symbol.Background.GradientStartColor = System.Drawing.Color.FromArgb(71, 157, 26);
			seriesDrawing2.Symbol.Background.PatternBackgroundColor = System.Drawing.Color.FromArgb(102, 157, 38);
			seriesDrawing2.Symbol.Background.PatternForegroundColor = System.Drawing.Color.FromArgb(51, 79, 19);
			seriesDrawing2.Symbol.PatternColor = System.Drawing.Color.FromArgb(102, 157, 38);
			seriesDrawing2.Symbol.Shape = GraphicsServer.GSNet.Charting.SymbolShape.Circle;
			seriesDrawing3.LinesOn = true;
			seriesDrawing3.MarkerFill.Color = System.Drawing.Color.FromArgb(255, 204, 0);
			seriesDrawing3.MarkerFill.GradientEndColor = System.Drawing.Color.FromArgb(255, 255, 0);
			seriesDrawing3.MarkerFill.GradientStartColor = System.Drawing.Color.FromArgb(255, 142, 0);
			seriesDrawing3.MarkerFill.GradientStyle = GraphicsServer.GSNet.Charting.GradientType.ForwardDiagonal;
			seriesDrawing3.MarkerFill.PatternBackgroundColor = System.Drawing.Color.FromArgb(255, 204, 0);
			seriesDrawing3.MarkerFill.PatternForegroundColor = System.Drawing.Color.FromArgb(128, 102, 0);
			seriesDrawing3.MarkerLabelProperties.FontEmSize = 10F;
			seriesDrawing3.MarkerLabelProperties.FontGdiCharSet = ((byte)(1));
			seriesDrawing3.MarkerLabelProperties.TextTrimmingMode = System.Drawing.StringTrimming.None;
			seriesDrawing3.MarkerLine.Color = System.Drawing.Color.FromArgb(255, 204, 0);
			seriesDrawing3.MarkerLine.Thickness = 2F;
			seriesDrawing3.MarkerType = GraphicsServer.GSNet.Charting.MarkerType.Symbol;
			seriesDrawing3.SeriesName = "Series 3";
			seriesDrawing3.Symbol.Background.Color = System.Drawing.Color.FromArgb(255, 204, 0);
			seriesDrawing3.Symbol.Background.GradientEndColor = System.Drawing.Color.FromArgb(255, 255, 0);
			seriesDrawing3.Symbol.Background.GradientStartColor = System.Drawing.Color.FromArgb(255, 142, 0);
			seriesDrawing3.Symbol.Background.PatternBackgroundColor = System.Drawing.Color.FromArgb(255, 204, 0);
			seriesDrawing3.Symbol.Background.PatternForegroundColor = System.Drawing.Color.FromArgb(128, 102, 0);
			seriesDrawing3.Symbol.PatternColor = System.Drawing.Color.FromArgb(255, 204, 0);
			seriesDrawing3.Symbol.Shape = GraphicsServer.GSNet.Charting.SymbolShape.Triangle;
			this.gsnwcTimeSeries.Chart.SeriesDrawingList.Add(seriesDrawing1);
			this.gsnwcTimeSeries.Chart.SeriesDrawingList.Add(seriesDrawing2);
			this.gsnwcTimeSeries.Chart.SeriesDrawingList.Add(seriesDrawing3);
			this.gsnwcTimeSeries.Chart.Size = new System.Drawing.Size(537, 187);
			this.gsnwcTimeSeries.EnablePrintButton = false;
			this.gsnwcTimeSeries.Location = new System.Drawing.Point(12, 12);
			this.gsnwcTimeSeries.Name = "gsnwcTimeSeries";
			this.gsnwcTimeSeries.Size = new System.Drawing.Size(537, 187);
			this.gsnwcTimeSeries.TabIndex = 0;
			this.gsnwcTimeSeries.Paint += new System.Windows.Forms.PaintEventHandler(this.gsnwcTimeSeries_Paint);
			this.gsnwcTimeSeries.MouseClickMarkerEvent += new GraphicsServer.GSNet.Charting.WinChartControlBase.ChartMarkerEventHandler(this.gsnwcTimeSeries_MouseClickMarkerEvent);
			GraphicsServer.GSNet.SeriesData.SeriesComponent[] boundComponents = new GraphicsServer.GSNet.SeriesData.SeriesComponent[]
			{
				GraphicsServer.GSNet.SeriesData.SeriesComponent.X,
				GraphicsServer.GSNet.SeriesData.SeriesComponent.Y,
				GraphicsServer.GSNet.SeriesData.SeriesComponent.Z,
				GraphicsServer.GSNet.SeriesData.SeriesComponent.Open,
				GraphicsServer.GSNet.SeriesData.SeriesComponent.High,
				GraphicsServer.GSNet.SeriesData.SeriesComponent.Low,
				GraphicsServer.GSNet.SeriesData.SeriesComponent.Color,
				GraphicsServer.GSNet.SeriesData.SeriesComponent.Close,
				GraphicsServer.GSNet.SeriesData.SeriesComponent.Label
			};
			for (int seriesIndex = 0; seriesIndex < 3; seriesIndex++)
			{
				foreach (GraphicsServer.GSNet.SeriesData.SeriesComponent component in boundComponents)
				{
					this.gsnwcTimeSeries.Chart.SeriesDrawingList.GetSeriesDrawing(seriesIndex).GetSeries().BindComponent(component, this.gsnwcTimeSeries.Chart.OleDBConnect.OleDBDataProvider, "@userData");
				}
			}
			this.gsnwcTimeSeries.Chart.ReconcileDataAndRecalcForCodeGen();
			// 
			// btnPrintGraph
			// 
			this.btnPrintGraph.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnPrintGraph.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.btnPrintGraph.Location = new System.Drawing.Point(97, 558);
			this.btnPrintGraph.MinimumSize = new System.Drawing.Size(76, 24);
			this.btnPrintGraph.Name = "btnPrintGraph";
			this.btnPrintGraph.Size = new System.Drawing.Size(76, 24);
			this.btnPrintGraph.TabIndex = 2;
			this.btnPrintGraph.Text = "Print Graph";
			this.btnPrintGraph.UseVisualStyleBackColor = false;
			this.btnPrintGraph.Click += new System.EventHandler(this.btnPrintGraph_Click);
			// 
			// btnAddComment
			// 
			this.btnAddComment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnAddComment.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.btnAddComment.Location = new System.Drawing.Point(174, 558);
			this.btnAddComment.MaximumSize = new System.Drawing.Size(50, 24);
			this.btnAddComment.MinimumSize = new System.Drawing.Size(50, 24);
			this.btnAddComment.Name = "btnAddComment";
			this.btnAddComment.Size = new System.Drawing.Size(50, 24);
			this.btnAddComment.TabIndex = 3;
			this.btnAddComment.Text = "Add...";
			this.toolTip1.SetToolTip(this.btnAddComment, "add text and lines");
			this.btnAddComment.UseVisualStyleBackColor = false;
			this.btnAddComment.Click += new System.EventHandler(this.btnAddComment_Click);
			// 
			// btnViewData
			// 
			this.btnViewData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnViewData.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.btnViewData.Location = new System.Drawing.Point(365, 558);
			this.btnViewData.MaximumSize = new System.Drawing.Size(77, 24);
			this.btnViewData.MinimumSize = new System.Drawing.Size(77, 24);
			this.btnViewData.Name = "btnViewData";
			this.btnViewData.Size = new System.Drawing.Size(77, 24);
			this.btnViewData.TabIndex = 4;
			this.btnViewData.Text = "Data Page...";
			this.toolTip1.SetToolTip(this.btnViewData, "view the associated data");
			this.btnViewData.UseVisualStyleBackColor = false;
			this.btnViewData.Click += new System.EventHandler(this.btnViewData_Click);
			// 
			// btnExit
			// 
			this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnExit.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.btnExit.Location = new System.Drawing.Point(612, 558);
			this.btnExit.MaximumSize = new System.Drawing.Size(50, 24);
			this.btnExit.MinimumSize = new System.Drawing.Size(50, 24);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(50, 24);
			this.btnExit.TabIndex = 6;
			this.btnExit.Text = "Exit";
			this.toolTip1.SetToolTip(this.btnExit, "close this window");
			this.btnExit.UseVisualStyleBackColor = false;
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// btnZoom
			// 
			this.btnZoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnZoom.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.btnZoom.Location = new System.Drawing.Point(225, 558);
			this.btnZoom.MaximumSize = new System.Drawing.Size(51, 24);
			this.btnZoom.MinimumSize = new System.Drawing.Size(51, 24);
			this.btnZoom.Name = "btnZoom";
			this.btnZoom.Size = new System.Drawing.Size(51, 24);
			this.btnZoom.TabIndex = 7;
			this.btnZoom.Text = "Zoom";
			this.toolTip1.SetToolTip(this.btnZoom, "view with adjustable magnification");
			this.btnZoom.UseVisualStyleBackColor = false;
			this.btnZoom.Click += new System.EventHandler(this.btnZoom_Click);
			// 
			// contextMenuStripAddText
			// 
			this.contextMenuStripAddText.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.commentToolStripMenuItem,
				this.limitLineToolStripMenuItem,
				this.verticalLineToolStripMenuItem});
			this.contextMenuStripAddText.Name = "contextMenuStrip1";
			this.contextMenuStripAddText.Size = new System.Drawing.Size(148, 70);
			// 
			// commentToolStripMenuItem
			// 
			this.commentToolStripMenuItem.Name = "commentToolStripMenuItem";
			this.commentToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
			this.commentToolStripMenuItem.Text = "Comment...";
			this.commentToolStripMenuItem.Click += new System.EventHandler(this.mnuAddText_Comment);
			// 
			// limitLineToolStripMenuItem
			// 
			this.limitLineToolStripMenuItem.Name = "limitLineToolStripMenuItem";
			this.limitLineToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
			this.limitLineToolStripMenuItem.Text = "Limit Line...";
			this.limitLineToolStripMenuItem.Click += new System.EventHandler(this.mnuAddText_LimitLine);
			// 
			// verticalLineToolStripMenuItem
			// 
			this.verticalLineToolStripMenuItem.Name = "verticalLineToolStripMenuItem";
			this.verticalLineToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
			this.verticalLineToolStripMenuItem.Text = "Vertical Line...";
			this.verticalLineToolStripMenuItem.Click += new System.EventHandler(this.mnuAddText_Comment);
			// 
			// btnShowLog
			// 
			this.btnShowLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnShowLog.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.btnShowLog.Location = new System.Drawing.Point(294, 558);
			this.btnShowLog.MaximumSize = new System.Drawing.Size(70, 24);
			this.btnShowLog.MinimumSize = new System.Drawing.Size(70, 24);
			this.btnShowLog.Name = "btnShowLog";
			this.btnShowLog.Size = new System.Drawing.Size(70, 24);
			this.btnShowLog.TabIndex = 8;
			this.btnShowLog.Text = "View Log...";
			this.toolTip1.SetToolTip(this.btnShowLog, "view the current log files");
			this.btnShowLog.UseVisualStyleBackColor = false;
			this.btnShowLog.Click += new System.EventHandler(this.btnShowLog_Click);
			// 
			// btnSummaryTable
			// 
			this.btnSummaryTable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnSummaryTable.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.btnSummaryTable.Location = new System.Drawing.Point(442, 558);
			this.btnSummaryTable.MinimumSize = new System.Drawing.Size(154, 24);
			this.btnSummaryTable.Name = "btnSummaryTable";
			this.btnSummaryTable.Size = new System.Drawing.Size(154, 24);
			this.btnSummaryTable.TabIndex = 9;
			this.btnSummaryTable.Text = "Summary Table (1 row)...";
			this.toolTip1.SetToolTip(this.btnSummaryTable, "view or export the associated summary table");
			this.btnSummaryTable.UseVisualStyleBackColor = false;
			this.btnSummaryTable.Click += new System.EventHandler(this.btnSummaryTable_Click);
			// 
			// contextMenuStripSummaryTable
			// 
			this.contextMenuStripSummaryTable.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.ViewPrintToolStripMenuItem,
				this.ExportToolStripMenuItem});
			this.contextMenuStripSummaryTable.Name = "contextMenuStrip1";
			this.contextMenuStripSummaryTable.Size = new System.Drawing.Size(139, 48);
			// 
			// ViewPrintToolStripMenuItem
			// 
			this.ViewPrintToolStripMenuItem.Name = "ViewPrintToolStripMenuItem";
			this.ViewPrintToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
			this.ViewPrintToolStripMenuItem.Text = "&View/Print...";
			this.ViewPrintToolStripMenuItem.Click += new System.EventHandler(this.mnuSummaryTable_ViewPrint);
			// 
			// ExportToolStripMenuItem
			// 
			this.ExportToolStripMenuItem.Name = "ExportToolStripMenuItem";
			this.ExportToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
			this.ExportToolStripMenuItem.Text = "&Export...";
			this.ExportToolStripMenuItem.Click += new System.EventHandler(this.mnuSummaryTable_Export);
			// 
			// contextMenuStripResiduals
			// 
			this.contextMenuStripResiduals.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripMenuItem1,
				this.ProbabilityPlotToolStripMenuItem,
				this.RankVonNeumannToolStripMenuItem});
			this.contextMenuStripResiduals.Name = "contextMenuStrip1";
			this.contextMenuStripResiduals.Size = new System.Drawing.Size(181, 70);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.ScatterVsTimeToolStripMenuItem,
				this.ScatterVsPredictedToolStripMenuItem});
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(180, 22);
			this.toolStripMenuItem1.Text = "Scatter Plot";
			// 
			// ScatterVsTimeToolStripMenuItem
			// 
			this.ScatterVsTimeToolStripMenuItem.Name = "ScatterVsTimeToolStripMenuItem";
			this.ScatterVsTimeToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
			this.ScatterVsTimeToolStripMenuItem.Text = "vs. &Time";
			// 
			// ScatterVsPredictedToolStripMenuItem
			// 
			this.ScatterVsPredictedToolStripMenuItem.Name = "ScatterVsPredictedToolStripMenuItem";
			this.ScatterVsPredictedToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
			this.ScatterVsPredictedToolStripMenuItem.Text = "vs. &Predicted";
			// 
			// ProbabilityPlotToolStripMenuItem
			// 
			this.ProbabilityPlotToolStripMenuItem.Name = "ProbabilityPlotToolStripMenuItem";
			this.ProbabilityPlotToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
			this.ProbabilityPlotToolStripMenuItem.Text = "Probability Plot";
			// 
			// RankVonNeumannToolStripMenuItem
			// 
			this.RankVonNeumannToolStripMenuItem.Name = "RankVonNeumannToolStripMenuItem";
			this.RankVonNeumannToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
			this.RankVonNeumannToolStripMenuItem.Text = "Rank Von Neumann";
			// 
			// Output
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.CausesValidation = false;
			this.ClientSize = new System.Drawing.Size(752, 590);
			this.Controls.Add(this.btnPrintGraph);
			this.Controls.Add(this.btnSummaryTable);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.btnViewData);
			this.Controls.Add(this.btnShowLog);
			this.Controls.Add(this.btnAddComment);
			this.Controls.Add(this.btnZoom);
			this.Controls.Add(this.gsnwcTimeSeries);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Output";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.Output_Load);
			this.Activated += new System.EventHandler(this.Output_Activated);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.output_FormClosed);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Output_FormClosing);
			this.Resize += new System.EventHandler(this.Output_Resize);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Output_HelpRequested);
			((System.ComponentModel.ISupportInitialize)(this.gsnwcTimeSeries)).EndInit();
			this.contextMenuStripAddText.ResumeLayout(false);
			this.contextMenuStripSummaryTable.ResumeLayout(false);
			this.contextMenuStripResiduals.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
