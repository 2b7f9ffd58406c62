using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Belrilin
{
	public partial class View
	{
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.analysisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.cmbxConstituent = new System.Windows.Forms.ComboBox();
			this.clbWells = new System.Windows.Forms.CheckedListBox();
			this.clbDates = new System.Windows.Forms.CheckedListBox();
			this.clbDates2 = new System.Windows.Forms.CheckedListBox();
			this.lblHdrLocation = new System.Windows.Forms.Label();
			this.lblHdrDate = new System.Windows.Forms.Label();
			this.lblHdrFlags = new System.Windows.Forms.Label();
			this.clbObs = new System.Windows.Forms.CheckedListBox();
			this.lblSummaryStats = new System.Windows.Forms.Label();
			this.rbtnOrigVals = new System.Windows.Forms.RadioButton();
			this.rbtnAltVals = new System.Windows.Forms.RadioButton();
			this.btnReset = new System.Windows.Forms.Button();
			this.lblSaving = new System.Windows.Forms.Label();
			this.treeviewGroup = new MyTreeView();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.toolTipConstituents = new System.Windows.Forms.ToolTip(this.components);
			this.WellMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.DateMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.obsMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.treeViewMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.treeViewMenuStripWells = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuFile_SelectData = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFile_New = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFile_Import_FlatFile = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFile_Import_BelrilinFormat = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFile_Import_DumpStat = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuFile_CreateEmpty = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFile_Append = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFile_Edit = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFile_Export = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFile_Export_FlatFile = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFile_Export_BelrilinFile = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuFile_SaveAll = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFile_ShowDataFileInFolder = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuFile_Exit = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFile_NewView = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFile_SelectView = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFile_SaveView = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFile_SaveViewAs = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuFile_ExportSelectedData = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFile_Reports = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFile_Print = new System.Windows.Forms.ToolStripMenuItem();
			this.selectionsMenuStrip_Reports_Constituents = new System.Windows.Forms.ToolStripMenuItem();
			this.listSelectedConstituentWellPairsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.selectionsMenuStrip_Reports_Pairs_SortByConstituent = new System.Windows.Forms.ToolStripMenuItem();
			this.selectionsMenuStrip_Reports_Pairs_SortByWell = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuGraph = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuGraph_TimeSeries = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuGraph_TimeSeriesSemiLog = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuGraph_MultipleConstituentTimeSeries = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuGraph_BoxPlot = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuGraph_BackgroundBoxPlot = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuGraph_AnnualBoxPlot = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuGraph_SeasonalBoxPlot = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuGraph_Histogram = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuGraph_ProbabilityPlot = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuGraph_Outliers = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuGraph_RankVonNeumann = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuGraph_Seasonality = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuGraph_SeasonalityCombined = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuNormality = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuGraph_NormalityShapiroWilkAlpha001 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuGraph_NormalityShapiroWilkAlpha005 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuGraph_NormalityShapiroWilkAlpha010 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuGraph_NormalityShapiroWilkAlphaBasedOnN = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuGraph_NormalityChiSquare = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuGraph_NormalityCoefficientOfVariation = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuGraph_SummaryReport = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuGraph_LevenesInterwell = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuGraph_LevenesIntrawell = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuGraph_PiperDiagram = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuGraph_StiffDiagram = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuGraph_Configure = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuIntra = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuIntra_ControlChart = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuIntra_PredictionLimit = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuIntra_ToleranceLimit = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuIntra_MannWhitney = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuIntra_Welchs = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuIntra_RankSum = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuIntra_Regression = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuIntra_SensSlope = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuIntra_SeasonalKendall = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuIntra_Residuals = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuIntra_ResidualsScatterVsTime = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuIntra_ResidualsScatterVsPredicted = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuIntra_ResidualsProbabilityPlot = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuIntra_ResidualsRankVonNeumann = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuInter = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuInter_ControlChart = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuInter_PredictionLimit = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuInter_ToleranceLimit = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuInter_MannWhitney = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuInter_Welchs = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuInter_ANOVA = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuComplianceLimits = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuComplianceLimits_ConfidenceInterval = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuComplianceLimits_ToleranceInterval = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuScreening = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuScreening_IntrawellCAScreening = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuScreening_InterwellCAScreening = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuScreening_DoubleQuantificationScreening = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuScreening_TVOCScreening = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuScreening_DataScreeningDetects = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuScreening_DataScreeningDetectsAndTraces = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuOptionsConfigureBelrilin = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuOptions_background = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuOptions_powerCurvesAndSiteWideFalsePositives = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuOptions_ShowLog = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuOptions_EPA = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuOptions_UG = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuOptions_CA = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuOptions_ASTM = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuHelp_Contents = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuHelp_ContextSensitive = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuHelp_PrintableManual = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuHelp_StatisticalWriteUp = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuHelp_Startup = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutBelrilinToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuWell_Select_All = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuWell_Select_Above = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuWell_Select_Below = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuWell_Deselect_All = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuWell_Deselect_Above = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuWell_Deselect_Below = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuWell_Summary = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuWell_LargeWindow = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuWell_ChangeGradient = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDate_Select_All = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDate_Select_Above = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDate_Select_Below = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuDate_Deselect_All = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDate_Deselect_Above = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDate_Deselect_Below = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuDate_Summary = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDate_LargeWindow = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuDate_backgroundCompliance = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObs_Select_All = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObs_Select_Above = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObs_Select_Below = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuObs_Deselect_All = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObs_Deselect_Above = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObs_Deselect_Below = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuObs_Summary = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObs_LargeWindow = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObs_SelectByFlag = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObs_DeselectByFlag = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuObs_SortBy = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObs_SortBy_SelectedNot = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObs_SortBy_WellName = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObs_SortBy_Date = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObs_SortBy_Value = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObs_SortBy_AltVal = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObs_SortBy_Flags = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObs_SortBy_Gradient = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObs_AlternateValues = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObs_AlternateValues_OriginalValues = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObs_AlternateValues_AltValuesIntoOriginalValues = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObs_AlternateValues_QuantifiedNDs = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuObs_AlternateValues_Deseasonalize = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObs_AlternateValues_Detrend = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObs_AlternateValues_Detrend_SensSlope = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObs_AlternateValues_Detrend_LeastSquare = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObs_AlternateValues_FlowAdjust = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObs_AlternateValues_Transform = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObs_AlternateValues_Transform_NaturalLog = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObs_AlternateValues_Transform_Power = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObs_AlternateValues_Transform_Multiply = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObs_AlternateValues_Transform_Add = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObs_AlternateValues_Transform_Residuals = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuObs_AlternateValues_Export = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuObs_Edit_View = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObs_Edit_DB = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObs_Add_DB = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObs_Delete_DB = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select_AllWellsForThisConstituent = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select_Above = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select_Below = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select_Everything = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
			this.treeViewMenuStrip_Select_WhereConstituent = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select_Where_Constituent_IsDetect = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InBackgroundWells = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSample = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSampleAndNotPreviously = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InBackgroundWells_GreaterThan = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InBackgroundWells_LessThan = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InLeachate = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InLeachate_InMostRecentSample = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InLeachate_InMostRecentSampleAndNotPreviously = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InLeachate_GreaterThan = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InLeachate_LessThan = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackgroundWells = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackgroundWells_InMostRecentSample = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackgroundWells_InMostRecentSampleAndNotPreviously = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackgroundWells_GreaterThan = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackgroundWells_LessThan = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InLeachate = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSample = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSampleAndNotPreviously = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InLeachate_GreaterThan = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InLeachate_LessThan = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator25 = new System.Windows.Forms.ToolStripSeparator();
			this.treeViewMenuStrip_Select_Where_Constituent_IsVOC = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select_Where_Constituent_IsNotVOC = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select_WherePair = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select_Where_Pair_IsDetect = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select_Where_Pair_IsDetect_InMostRecentSample = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select_Where_Pair_IsDetect_InMostRecentSampleAndNotPreviously = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select_Where_Pair_IsDetect_GreaterThan = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select_Where_Pair_IsDetect_LessThan = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select_Where_Pair_IsNonDetect = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select_Where_Pair_IsNonDetect_InMostRecentSample = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select_Where_Pair_IsNonDetect_InMostRecentSampleAndNotPreviously = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select_Where_Pair_IsNonDetect_GreaterThan = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select_Where_Pair_IsNonDetect_LessThan = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator26 = new System.Windows.Forms.ToolStripSeparator();
			this.treeViewMenuStrip_Select_Where_Pair_IsSignificantInSummaryTable = new System.Windows.Forms.ToolStripMenuItem();
			this.noSummaryTablesExistToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select_Where_Pair_IsNotSignificantInSummaryTable = new System.Windows.Forms.ToolStripMenuItem();
			this.noSummaryTablesExistToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator27 = new System.Windows.Forms.ToolStripSeparator();
			this.treeViewMenuStrip_Select_Where_Pair_IsSelectedInView = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select_Where_Pair_IsNotSelectedInView = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator28 = new System.Windows.Forms.ToolStripSeparator();
			this.treeViewMenuStrip_Select_Where_Pair_HasDataOnDate = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select_Where_Pair_HasNoDataOnDate = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_DeSelect = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_DeSelect_AllWellsForThisConstituent = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_DeSelect_Above = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_DeSelect_Below = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_DeSelect_Everything = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator29 = new System.Windows.Forms.ToolStripSeparator();
			this.treeViewMenuStrip_DeSelect_WhereConstituent = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InBackgroundWells = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSample = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSampleAndNotPreviously = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InBackgroundWells_GreaterThan = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InBackgroundWells_LessThan = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InLeachate = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InLeachate_InMostRecentSample = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InLeachate_InMostRecentSampleAndNotPreviously = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InLeachate_GreaterThan = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InLeachate_LessThan = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InBackgroundWells = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InBackgroundWells_InMostRecentSample = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InBackgroundWells_InMostRecentSampleAndNotPreviously = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InBackgroundWells_GreaterThan = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InBackgroundWells_LessThan = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InLeachate = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSample = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSampleAndNotPreviously = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InLeachate_GreaterThan = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InLeachate_LessThan = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator30 = new System.Windows.Forms.ToolStripSeparator();
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsVOC = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNotVOC = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_DeSelect_WherePair = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsDetect = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsDetect_InMostRecentSample = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsDetect_InMostRecentSampleAndNotPreviously = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsDetect_GreaterThan = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsDetect_LessThan = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsNonDetect = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsNonDetect_InMostRecentSample = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsNonDetect_InMostRecentSampleAndNotPreviously = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsNonDetect_GreaterThan = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsNonDetect_LessThan = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator31 = new System.Windows.Forms.ToolStripSeparator();
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsSignificantInSummaryTable = new System.Windows.Forms.ToolStripMenuItem();
			this.noSummaryTablesExistToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsNotSignificantInSummaryTable = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator32 = new System.Windows.Forms.ToolStripSeparator();
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsSelectedInView = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsNotSelectedInView = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator33 = new System.Windows.Forms.ToolStripSeparator();
			this.treeViewMenuStrip_DeSelect_Where_Pair_HasDataOnDate = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_DeSelect_Where_Pair_HasNoDataOnDate = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator34 = new System.Windows.Forms.ToolStripSeparator();
			this.treeViewMenuStrip_Deselect100percentND = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_InvertSelections = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_InvertSelections_Constituents = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_InvertSelections_Wells = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator35 = new System.Windows.Forms.ToolStripSeparator();
			this.treeViewMenuStrip_ExpandAll = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_CollapseAll = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStripWell_Select = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStripWell_Select_All = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStripWell_Select_Above = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStripWell_Select_Below = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStripWell_DeSelect = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStripWell_DeSelect_All = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStripWell_DeSelect_Above = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStripWell_DeSelect_Below = new System.Windows.Forms.ToolStripMenuItem();
			this.menuStrip1.SuspendLayout();
			this.WellMenuStrip.SuspendLayout();
			this.DateMenuStrip.SuspendLayout();
			this.obsMenuStrip.SuspendLayout();
			this.treeViewMenuStrip.SuspendLayout();
			this.treeViewMenuStripWells.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.analysisToolStripMenuItem,
            this.optionsToolStripMenuItem,
            this.helpToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(920, 24);
			this.menuStrip1.TabIndex = 0;
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile_SelectData,
            this.mnuFile_New,
            this.mnuFile_Append,
            this.mnuFile_Edit,
            this.mnuFile_Export,
            this.toolStripSeparator2,
            this.mnuFile_SaveAll,
            this.mnuFile_ShowDataFileInFolder,
            this.toolStripSeparator3,
            this.mnuFile_Exit});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Text = "&File";
			this.fileToolStripMenuItem.DropDownOpening += new System.EventHandler(this.mnuFile_Opening);
			this.mnuFile_SelectData.Name = "mnuFile_SelectData";
			this.mnuFile_SelectData.Text = "&Select Data File...";
			this.mnuFile_SelectData.Click += new System.EventHandler(this.mnuFile_SelectData_Click);
			this.mnuFile_New.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile_Import_FlatFile,
            this.mnuFile_Import_BelrilinFormat,
            this.mnuFile_Import_DumpStat,
            this.toolStripSeparator1,
            this.mnuFile_CreateEmpty});
			this.mnuFile_New.Name = "mnuFile_New";
			this.mnuFile_New.Text = "&New Data File";
			this.mnuFile_Import_FlatFile.Name = "mnuFile_Import_FlatFile";
			this.mnuFile_Import_FlatFile.Text = "Import &Flat Text File...";
			this.mnuFile_Import_FlatFile.Click += new System.EventHandler(this.mnuFile_Import_FlatFile_Click);
			this.mnuFile_Import_BelrilinFormat.Name = "mnuFile_Import_BelrilinFormat";
			this.mnuFile_Import_BelrilinFormat.Text = "Import &Belrilin Matrix Text File...";
			this.mnuFile_Import_BelrilinFormat.Click += new System.EventHandler(this.mnuFile_Import_BelrilinFormat_Click);
			this.mnuFile_Import_DumpStat.Name = "mnuFile_Import_DumpStat";
			this.mnuFile_Import_DumpStat.Text = "Import &DumpStat Export File...";
			this.mnuFile_Import_DumpStat.Click += new System.EventHandler(this.mnuFile_Import_DumpStat_Click);
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.mnuFile_CreateEmpty.Name = "mnuFile_CreateEmpty";
			this.mnuFile_CreateEmpty.Text = "Create &Empty Data File...";
			this.mnuFile_CreateEmpty.Click += new System.EventHandler(this.mnuFile_CreateEmpty_Click);
			this.mnuFile_Append.Name = "mnuFile_Append";
			this.mnuFile_Append.Text = "&Append Flat Text File to Data File...";
			this.mnuFile_Append.Click += new System.EventHandler(this.mnuFile_Import_Append_Click);
			this.mnuFile_Edit.Name = "mnuFile_Edit";
			this.mnuFile_Edit.Text = "&Edit Current Data File...";
			this.mnuFile_Edit.Click += new System.EventHandler(this.mnuFile_Edit_Click);
			this.mnuFile_Export.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile_Export_FlatFile,
            this.mnuFile_Export_BelrilinFile});
			this.mnuFile_Export.Name = "mnuFile_Export";
			this.mnuFile_Export.Text = "E&xport Data File";
			this.mnuFile_Export_FlatFile.Name = "mnuFile_Export_FlatFile";
			this.mnuFile_Export_FlatFile.Text = "As &Flat Text File...";
			this.mnuFile_Export_FlatFile.Click += new System.EventHandler(this.mnuFile_Export_FlatFile_Click);
			this.mnuFile_Export_BelrilinFile.Name = "mnuFile_Export_BelrilinFile";
			this.mnuFile_Export_BelrilinFile.Text = "As Belrilin &Matrix Text File...";
			this.mnuFile_Export_BelrilinFile.Click += new System.EventHandler(this.mnuFile_Export_BelrilinFile_Click);
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.mnuFile_SaveAll.Name = "mnuFile_SaveAll";
			this.mnuFile_SaveAll.Text = "Sa&ve Data File";
			this.mnuFile_SaveAll.Click += new System.EventHandler(this.mnuFile_SaveAll_Click);
			this.mnuFile_ShowDataFileInFolder.Name = "mnuFile_ShowDataFileInFolder";
			this.mnuFile_ShowDataFileInFolder.Text = "Show Data File in F&older...";
			this.mnuFile_ShowDataFileInFolder.Click += new System.EventHandler(this.mnuFile_ShowDataFileInFolder_Click);
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.mnuFile_Exit.Name = "mnuFile_Exit";
			this.mnuFile_Exit.Text = "E&xit";
			this.mnuFile_Exit.Click += new System.EventHandler(this.mnuFile_Exit_Click);
			this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile_NewView,
            this.mnuFile_SelectView,
            this.mnuFile_SaveView,
            this.mnuFile_SaveViewAs,
            this.toolStripSeparator4,
            this.mnuFile_ExportSelectedData,
            this.mnuFile_Reports});
			this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
			this.viewToolStripMenuItem.Text = "&Views";
			this.viewToolStripMenuItem.DropDownOpening += new System.EventHandler(this.mnuFile_Opening);
			this.mnuFile_NewView.Name = "mnuFile_NewView";
			this.mnuFile_NewView.Text = "&New View";
			this.mnuFile_NewView.Click += new System.EventHandler(this.mnuFile_NewView_Click_1);
			this.mnuFile_SelectView.Name = "mnuFile_SelectView";
			this.mnuFile_SelectView.Text = "&Open View...";
			this.mnuFile_SelectView.Click += new System.EventHandler(this.mnuFile_OpenView_Click);
			this.mnuFile_SaveView.Name = "mnuFile_SaveView";
			this.mnuFile_SaveView.Text = "&Save View";
			this.mnuFile_SaveView.Click += new System.EventHandler(this.mnuFile_SaveView_Click);
			this.mnuFile_SaveViewAs.Name = "mnuFile_SaveViewAs";
			this.mnuFile_SaveViewAs.Text = "Save View &As...";
			this.mnuFile_SaveViewAs.Click += new System.EventHandler(this.mnuFile_SaveViewAs_Click);
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.mnuFile_ExportSelectedData.Name = "mnuFile_ExportSelectedData";
			this.mnuFile_ExportSelectedData.Text = "&Export Selected Data...";
			this.mnuFile_ExportSelectedData.Click += new System.EventHandler(this.mnuFile_ExportData_Click);
			this.mnuFile_Reports.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile_Print,
            this.selectionsMenuStrip_Reports_Constituents,
            this.listSelectedConstituentWellPairsToolStripMenuItem});
			this.mnuFile_Reports.Name = "mnuFile_Reports";
			this.mnuFile_Reports.Text = "&Reports";
			this.mnuFile_Print.Name = "mnuFile_Print";
			this.mnuFile_Print.Text = "&Print Selected Data...";
			this.mnuFile_Print.Click += new System.EventHandler(this.mnuFile_Print_Click);
			this.selectionsMenuStrip_Reports_Constituents.Name = "selectionsMenuStrip_Reports_Constituents";
			this.selectionsMenuStrip_Reports_Constituents.Text = "List Selected &Constituents...";
			this.selectionsMenuStrip_Reports_Constituents.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.listSelectedConstituentWellPairsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectionsMenuStrip_Reports_Pairs_SortByConstituent,
            this.selectionsMenuStrip_Reports_Pairs_SortByWell});
			this.listSelectedConstituentWellPairsToolStripMenuItem.Name = "listSelectedConstituentWellPairsToolStripMenuItem";
			this.listSelectedConstituentWellPairsToolStripMenuItem.Text = "List Selected Constituent/Well Pairs";
			this.selectionsMenuStrip_Reports_Pairs_SortByConstituent.Name = "selectionsMenuStrip_Reports_Pairs_SortByConstituent";
			this.selectionsMenuStrip_Reports_Pairs_SortByConstituent.Text = "Sort By &Constituent...";
			this.selectionsMenuStrip_Reports_Pairs_SortByConstituent.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.selectionsMenuStrip_Reports_Pairs_SortByWell.Name = "selectionsMenuStrip_Reports_Pairs_SortByWell";
			this.selectionsMenuStrip_Reports_Pairs_SortByWell.Text = "Sort By &Well...";
			this.selectionsMenuStrip_Reports_Pairs_SortByWell.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.analysisToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuGraph,
            this.mnuIntra,
            this.mnuInter,
            this.mnuComplianceLimits,
            this.mnuScreening});
			this.analysisToolStripMenuItem.Name = "analysisToolStripMenuItem";
			this.analysisToolStripMenuItem.Text = "&Analysis";
			this.analysisToolStripMenuItem.DropDownOpening += new System.EventHandler(this.analysisToolStripMenuItem_DropDownOpening);
			this.mnuGraph.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuGraph_TimeSeries,
            this.mnuGraph_TimeSeriesSemiLog,
            this.mnuGraph_MultipleConstituentTimeSeries,
            this.toolStripSeparator5,
            this.mnuGraph_BoxPlot,
            this.mnuGraph_BackgroundBoxPlot,
            this.mnuGraph_AnnualBoxPlot,
            this.mnuGraph_SeasonalBoxPlot,
            this.mnuGraph_Histogram,
            this.mnuGraph_ProbabilityPlot,
            this.toolStripSeparator6,
            this.mnuGraph_Outliers,
            this.mnuGraph_RankVonNeumann,
            this.mnuGraph_Seasonality,
            this.mnuGraph_SeasonalityCombined,
            this.mnuNormality,
            this.mnuGraph_SummaryReport,
            this.mnuGraph_LevenesInterwell,
            this.mnuGraph_LevenesIntrawell,
            this.toolStripSeparator7,
            this.mnuGraph_PiperDiagram,
            this.mnuGraph_StiffDiagram,
            this.toolStripSeparator8,
            this.mnuGraph_Configure});
			this.mnuGraph.Name = "mnuGraph";
			this.mnuGraph.Text = "&Graphs and Descriptive Statistics";
			this.mnuGraph_TimeSeries.Name = "mnuGraph_TimeSeries";
			this.mnuGraph_TimeSeries.Text = "&Time Series";
			this.mnuGraph_TimeSeries.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.mnuGraph_TimeSeriesSemiLog.Name = "mnuGraph_TimeSeriesSemiLog";
			this.mnuGraph_TimeSeriesSemiLog.Text = "Time Series (Semi-&Log)";
			this.mnuGraph_TimeSeriesSemiLog.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.mnuGraph_MultipleConstituentTimeSeries.Name = "mnuGraph_MultipleConstituentTimeSeries";
			this.mnuGraph_MultipleConstituentTimeSeries.Text = "&Multiple-Constituent Time Series";
			this.mnuGraph_MultipleConstituentTimeSeries.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.mnuGraph_BoxPlot.Name = "mnuGraph_BoxPlot";
			this.mnuGraph_BoxPlot.Text = "&Box && Whiskers Plot";
			this.mnuGraph_BoxPlot.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.mnuGraph_BackgroundBoxPlot.Name = "mnuGraph_BackgroundBoxPlot";
			this.mnuGraph_BackgroundBoxPlot.Text = "Back&ground/Compliance Box && Whiskers Plot";
			this.mnuGraph_BackgroundBoxPlot.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.mnuGraph_AnnualBoxPlot.Name = "mnuGraph_AnnualBoxPlot";
			this.mnuGraph_AnnualBoxPlot.Text = "&Annual Box && Whiskers Plot";
			this.mnuGraph_AnnualBoxPlot.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.mnuGraph_SeasonalBoxPlot.Name = "mnuGraph_SeasonalBoxPlot";
			this.mnuGraph_SeasonalBoxPlot.Text = "S&easonal Box && Whiskers Plot";
			this.mnuGraph_SeasonalBoxPlot.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.mnuGraph_Histogram.Name = "mnuGraph_Histogram";
			this.mnuGraph_Histogram.Text = "&Histogram";
			this.mnuGraph_Histogram.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.mnuGraph_ProbabilityPlot.Name = "mnuGraph_ProbabilityPlot";
			this.mnuGraph_ProbabilityPlot.Text = "&Probability Plot...";
			this.mnuGraph_ProbabilityPlot.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.mnuGraph_Outliers.Name = "mnuGraph_Outliers";
			this.mnuGraph_Outliers.Text = "&Outlier Test";
			this.mnuGraph_Outliers.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.mnuGraph_RankVonNeumann.Name = "mnuGraph_RankVonNeumann";
			this.mnuGraph_RankVonNeumann.Text = "&Rank Von Neumann Ratio";
			this.mnuGraph_RankVonNeumann.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.mnuGraph_Seasonality.Name = "mnuGraph_Seasonality";
			this.mnuGraph_Seasonality.Text = "Sea&sonality";
			this.mnuGraph_Seasonality.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.mnuGraph_SeasonalityCombined.Name = "mnuGraph_SeasonalityCombined";
			this.mnuGraph_SeasonalityCombined.Text = "Seasonality (&Combined Wells)";
			this.mnuGraph_SeasonalityCombined.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.mnuNormality.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuGraph_NormalityShapiroWilkAlpha001,
            this.mnuGraph_NormalityShapiroWilkAlpha005,
            this.mnuGraph_NormalityShapiroWilkAlpha010,
            this.mnuGraph_NormalityShapiroWilkAlphaBasedOnN,
            this.mnuGraph_NormalityChiSquare,
            this.mnuGraph_NormalityCoefficientOfVariation});
			this.mnuNormality.Name = "mnuNormality";
			this.mnuNormality.Text = "&Normality";
			this.mnuGraph_NormalityShapiroWilkAlpha001.Name = "mnuGraph_NormalityShapiroWilkAlpha001";
			this.mnuGraph_NormalityShapiroWilkAlpha001.Text = "Shapiro-Wilk/Francia, alpha = 0.0&1";
			this.mnuGraph_NormalityShapiroWilkAlpha001.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.mnuGraph_NormalityShapiroWilkAlpha005.Name = "mnuGraph_NormalityShapiroWilkAlpha005";
			this.mnuGraph_NormalityShapiroWilkAlpha005.Text = "Shapiro-Wilk/Francia, alpha = 0.0&5";
			this.mnuGraph_NormalityShapiroWilkAlpha005.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.mnuGraph_NormalityShapiroWilkAlpha010.Name = "mnuGraph_NormalityShapiroWilkAlpha010";
			this.mnuGraph_NormalityShapiroWilkAlpha010.Text = "Shapiro-Wilk/Francia, alpha = 0.1&0";
			this.mnuGraph_NormalityShapiroWilkAlpha010.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.mnuGraph_NormalityShapiroWilkAlphaBasedOnN.Name = "mnuGraph_NormalityShapiroWilkAlphaBasedOnN";
			this.mnuGraph_NormalityShapiroWilkAlphaBasedOnN.Text = "Shapiro-Wilk/Francia, alpha based on &n";
			this.mnuGraph_NormalityShapiroWilkAlphaBasedOnN.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.mnuGraph_NormalityChiSquare.Name = "mnuGraph_NormalityChiSquare";
			this.mnuGraph_NormalityChiSquare.Text = "&Chi-Square";
			this.mnuGraph_NormalityChiSquare.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.mnuGraph_NormalityCoefficientOfVariation.Name = "mnuGraph_NormalityCoefficientOfVariation";
			this.mnuGraph_NormalityCoefficientOfVariation.Text = "Coefficient of &Variation";
			this.mnuGraph_NormalityCoefficientOfVariation.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.mnuGraph_SummaryReport.Name = "mnuGraph_SummaryReport";
			this.mnuGraph_SummaryReport.Text = "Statistical S&ummary Report";
			this.mnuGraph_SummaryReport.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.mnuGraph_LevenesInterwell.Name = "mnuGraph_LevenesInterwell";
			this.mnuGraph_LevenesInterwell.Text = "&Levene's Test (Interwell)";
			this.mnuGraph_LevenesInterwell.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.mnuGraph_LevenesIntrawell.Name = "mnuGraph_LevenesIntrawell";
			this.mnuGraph_LevenesIntrawell.Text = "Levene's &Test (Intrawell)";
			this.mnuGraph_LevenesIntrawell.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.mnuGraph_PiperDiagram.Name = "mnuGraph_PiperDiagram";
			this.mnuGraph_PiperDiagram.Text = "P&iper Diagram";
			this.mnuGraph_PiperDiagram.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.mnuGraph_StiffDiagram.Name = "mnuGraph_StiffDiagram";
			this.mnuGraph_StiffDiagram.Text = "Sti&ff Diagram";
			this.mnuGraph_StiffDiagram.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.mnuGraph_Configure.Name = "mnuGraph_Configure";
			this.mnuGraph_Configure.Text = "Con&figure...";
			this.mnuGraph_Configure.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.mnuIntra.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuIntra_ControlChart,
            this.mnuIntra_PredictionLimit,
            this.mnuIntra_ToleranceLimit,
            this.mnuIntra_MannWhitney,
            this.mnuIntra_Welchs,
            this.mnuIntra_RankSum,
            this.toolStripSeparator9,
            this.mnuIntra_Regression,
            this.mnuIntra_SensSlope,
            this.mnuIntra_SeasonalKendall,
            this.mnuIntra_Residuals});
			this.mnuIntra.Name = "mnuIntra";
			this.mnuIntra.Text = "&Intrawell Tests";
			this.mnuIntra_ControlChart.Name = "mnuIntra_ControlChart";
			this.mnuIntra_ControlChart.Text = "&Control Chart";
			this.mnuIntra_ControlChart.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.mnuIntra_PredictionLimit.Name = "mnuIntra_PredictionLimit";
			this.mnuIntra_PredictionLimit.Text = "&Prediction Limit";
			this.mnuIntra_PredictionLimit.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.mnuIntra_ToleranceLimit.Name = "mnuIntra_ToleranceLimit";
			this.mnuIntra_ToleranceLimit.Text = "&Tolerance Limit";
			this.mnuIntra_ToleranceLimit.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.mnuIntra_MannWhitney.Name = "mnuIntra_MannWhitney";
			this.mnuIntra_MannWhitney.Text = "&Mann-Whitney";
			this.mnuIntra_MannWhitney.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.mnuIntra_Welchs.Name = "mnuIntra_Welchs";
			this.mnuIntra_Welchs.Text = "&Welch's t-test";
			this.mnuIntra_Welchs.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.mnuIntra_RankSum.Name = "mnuIntra_RankSum";
			this.mnuIntra_RankSum.Text = "Wilcoxon &Rank Sum";
			this.mnuIntra_RankSum.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			this.mnuIntra_Regression.Name = "mnuIntra_Regression";
			this.mnuIntra_Regression.Text = "Linear Re&gression";
			this.mnuIntra_Regression.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.mnuIntra_SensSlope.Name = "mnuIntra_SensSlope";
			this.mnuIntra_SensSlope.Text = "&Sen's Slope/Mann-Kendall";
			this.mnuIntra_SensSlope.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.mnuIntra_SeasonalKendall.Name = "mnuIntra_SeasonalKendall";
			this.mnuIntra_SeasonalKendall.Text = "Seasonal &Kendall";
			this.mnuIntra_SeasonalKendall.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.mnuIntra_Residuals.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuIntra_ResidualsScatterVsTime,
            this.mnuIntra_ResidualsScatterVsPredicted,
            this.mnuIntra_ResidualsProbabilityPlot,
            this.mnuIntra_ResidualsRankVonNeumann});
			this.mnuIntra_Residuals.Name = "mnuIntra_Residuals";
			this.mnuIntra_Residuals.Text = "Residuals of Linear Fi&t";
			this.mnuIntra_ResidualsScatterVsTime.Name = "mnuIntra_ResidualsScatterVsTime";
			this.mnuIntra_ResidualsScatterVsTime.Text = "Scatter vs. &Time";
			this.mnuIntra_ResidualsScatterVsTime.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.mnuIntra_ResidualsScatterVsPredicted.Name = "mnuIntra_ResidualsScatterVsPredicted";
			this.mnuIntra_ResidualsScatterVsPredicted.Text = "Scatter vs. &Predicted";
			this.mnuIntra_ResidualsScatterVsPredicted.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.mnuIntra_ResidualsProbabilityPlot.Name = "mnuIntra_ResidualsProbabilityPlot";
			this.mnuIntra_ResidualsProbabilityPlot.Text = "&Probability Plot";
			this.mnuIntra_ResidualsProbabilityPlot.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.mnuIntra_ResidualsRankVonNeumann.Name = "mnuIntra_ResidualsRankVonNeumann";
			this.mnuIntra_ResidualsRankVonNeumann.Text = "&Rank Von Neumann Ratio";
			this.mnuIntra_ResidualsRankVonNeumann.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.mnuInter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuInter_ControlChart,
            this.mnuInter_PredictionLimit,
            this.mnuInter_ToleranceLimit,
            this.mnuInter_MannWhitney,
            this.mnuInter_Welchs,
            this.mnuInter_ANOVA});
			this.mnuInter.Name = "mnuInter";
			this.mnuInter.Text = "Int&erwell Tests";
			this.mnuInter_ControlChart.Name = "mnuInter_ControlChart";
			this.mnuInter_ControlChart.Text = "&Control Chart";
			this.mnuInter_ControlChart.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.mnuInter_PredictionLimit.Name = "mnuInter_PredictionLimit";
			this.mnuInter_PredictionLimit.Text = "Interwell &Prediction Limit";
			this.mnuInter_PredictionLimit.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.mnuInter_ToleranceLimit.Name = "mnuInter_ToleranceLimit";
			this.mnuInter_ToleranceLimit.Text = "&Tolerance Limit";
			this.mnuInter_ToleranceLimit.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.mnuInter_MannWhitney.Name = "mnuInter_MannWhitney";
			this.mnuInter_MannWhitney.Text = "&Mann-Whitney";
			this.mnuInter_MannWhitney.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.mnuInter_Welchs.Name = "mnuInter_Welchs";
			this.mnuInter_Welchs.Text = "&Welch's t-test";
			this.mnuInter_Welchs.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.mnuInter_ANOVA.Name = "mnuInter_ANOVA";
			this.mnuInter_ANOVA.Text = "&ANOVA";
			this.mnuInter_ANOVA.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.mnuComplianceLimits.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuComplianceLimits_ConfidenceInterval,
            this.mnuComplianceLimits_ToleranceInterval});
			this.mnuComplianceLimits.Name = "mnuComplianceLimits";
			this.mnuComplianceLimits.Text = "&Compliance Limits";
			this.mnuComplianceLimits_ConfidenceInterval.Name = "mnuComplianceLimits_ConfidenceInterval";
			this.mnuComplianceLimits_ConfidenceInterval.Text = "&Confidence Interval";
			this.mnuComplianceLimits_ConfidenceInterval.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.mnuComplianceLimits_ToleranceInterval.Name = "mnuComplianceLimits_ToleranceInterval";
			this.mnuComplianceLimits_ToleranceInterval.Text = "&Tolerance Interval";
			this.mnuComplianceLimits_ToleranceInterval.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.mnuScreening.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuScreening_IntrawellCAScreening,
            this.mnuScreening_InterwellCAScreening,
            this.mnuScreening_DoubleQuantificationScreening,
            this.mnuScreening_TVOCScreening,
            this.mnuScreening_DataScreeningDetects,
            this.mnuScreening_DataScreeningDetectsAndTraces});
			this.mnuScreening.Name = "mnuScreening";
			this.mnuScreening.Text = "Non-Statistical &Screening";
			this.mnuScreening_IntrawellCAScreening.Name = "mnuScreening_IntrawellCAScreening";
			this.mnuScreening_IntrawellCAScreening.Text = "&Intrawell CA VOC Screening";
			this.mnuScreening_IntrawellCAScreening.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.mnuScreening_InterwellCAScreening.Name = "mnuScreening_InterwellCAScreening";
			this.mnuScreening_InterwellCAScreening.Text = "I&nterwell CA VOC Screening";
			this.mnuScreening_InterwellCAScreening.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.mnuScreening_DoubleQuantificationScreening.Name = "mnuScreening_DoubleQuantificationScreening";
			this.mnuScreening_DoubleQuantificationScreening.Text = "UG &Double Quantification Rule";
			this.mnuScreening_DoubleQuantificationScreening.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.mnuScreening_TVOCScreening.Name = "mnuScreening_TVOCScreening";
			this.mnuScreening_TVOCScreening.Text = "&Total VOC Time Series";
			this.mnuScreening_TVOCScreening.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.mnuScreening_DataScreeningDetects.Name = "mnuScreening_DataScreeningDetects";
			this.mnuScreening_DataScreeningDetects.Text = "Data Screening: D&etects";
			this.mnuScreening_DataScreeningDetects.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.mnuScreening_DataScreeningDetectsAndTraces.Name = "mnuScreening_DataScreeningDetectsAndTraces";
			this.mnuScreening_DataScreeningDetectsAndTraces.Text = "Data Screening: Detects and T&races";
			this.mnuScreening_DataScreeningDetectsAndTraces.Click += new System.EventHandler(this.mnuAnalysis_Click);
			this.optionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOptionsConfigureBelrilin,
            this.mnuOptions_background,
            this.mnuOptions_powerCurvesAndSiteWideFalsePositives,
            this.mnuOptions_ShowLog,
            this.toolStripSeparator10,
            this.mnuOptions_EPA,
            this.mnuOptions_UG,
            this.mnuOptions_CA,
            this.mnuOptions_ASTM});
			this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
			this.optionsToolStripMenuItem.Text = "&Options";
			this.optionsToolStripMenuItem.DropDownOpening += new System.EventHandler(this.mnuOptions_Opening);
			this.mnuOptionsConfigureBelrilin.Name = "mnuOptionsConfigureBelrilin";
			this.mnuOptionsConfigureBelrilin.Text = "&Configure Belrilin...";
			this.mnuOptionsConfigureBelrilin.Click += new System.EventHandler(this.mnuOptionsConfigureBelrilin_Click);
			this.mnuOptions_background.Name = "mnuOptions_background";
			this.mnuOptions_background.Text = "&Date Ranges...";
			this.mnuOptions_background.Click += new System.EventHandler(this.mnuOptions_background_Click);
			this.mnuOptions_powerCurvesAndSiteWideFalsePositives.Name = "mnuOptions_powerCurvesAndSiteWideFalsePositives";
			this.mnuOptions_powerCurvesAndSiteWideFalsePositives.Text = "&Power Curves and Site-Wide False Positive Rate...";
			this.mnuOptions_powerCurvesAndSiteWideFalsePositives.Click += new System.EventHandler(this.mnuOptions_powerCurvesAndSiteWideFalsePositives_Click);
			this.mnuOptions_ShowLog.Name = "mnuOptions_ShowLog";
			this.mnuOptions_ShowLog.Text = "Show &Log...";
			this.mnuOptions_ShowLog.Click += new System.EventHandler(this.showLog);
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			this.mnuOptions_EPA.Name = "mnuOptions_EPA";
			this.mnuOptions_EPA.Text = "&EPA Standards";
			this.mnuOptions_EPA.Click += new System.EventHandler(this.mnuOptions_Standards_Click);
			this.mnuOptions_UG.Name = "mnuOptions_UG";
			this.mnuOptions_UG.Text = "&Unified Guidance Standards";
			this.mnuOptions_UG.Click += new System.EventHandler(this.mnuOptions_Standards_Click);
			this.mnuOptions_CA.Name = "mnuOptions_CA";
			this.mnuOptions_CA.Text = "C&alifornia Standards";
			this.mnuOptions_CA.Click += new System.EventHandler(this.mnuOptions_Standards_Click);
			this.mnuOptions_ASTM.Name = "mnuOptions_ASTM";
			this.mnuOptions_ASTM.Text = "A&STM Standards...";
			this.mnuOptions_ASTM.Click += new System.EventHandler(this.mnuOptions_Standards_Click);
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHelp_Contents,
            this.mnuHelp_ContextSensitive,
            this.mnuHelp_PrintableManual,
            this.mnuHelp_StatisticalWriteUp,
            this.toolStripSeparator11,
            this.mnuHelp_Startup,
            this.aboutBelrilinToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Text = "&Help";
			this.mnuHelp_Contents.Name = "mnuHelp_Contents";
			this.mnuHelp_Contents.Text = "&Contents...";
			this.mnuHelp_Contents.Click += new System.EventHandler(this.mnuHelp_Contents_Click);
			this.mnuHelp_ContextSensitive.Name = "mnuHelp_ContextSensitive";
			this.mnuHelp_ContextSensitive.Text = "Help on this &Window...";
			this.mnuHelp_ContextSensitive.Click += new System.EventHandler(this.mnuHelp_ContextSensitive_Click);
			this.mnuHelp_PrintableManual.Name = "mnuHelp_PrintableManual";
			this.mnuHelp_PrintableManual.Text = "&Printable Manual (PDF)...";
			this.mnuHelp_PrintableManual.Click += new System.EventHandler(this.mnuHelp_PrintableManual_Click);
			this.mnuHelp_StatisticalWriteUp.Name = "mnuHelp_StatisticalWriteUp";
			this.mnuHelp_StatisticalWriteUp.Text = "&Statistical Write-Up (PDF)...";
			this.mnuHelp_StatisticalWriteUp.Click += new System.EventHandler(this.mnuHelp_StatisticalWriteUp_Click);
			this.toolStripSeparator11.Name = "toolStripSeparator11";
			this.mnuHelp_Startup.Name = "mnuHelp_Startup";
			this.mnuHelp_Startup.Text = "S&tartup Screen...";
			this.mnuHelp_Startup.Click += new System.EventHandler(this.mnuHelp_Startup_Click);
			this.aboutBelrilinToolStripMenuItem.Name = "aboutBelrilinToolStripMenuItem";
			this.aboutBelrilinToolStripMenuItem.Text = "&About Belrilin...";
			this.aboutBelrilinToolStripMenuItem.Click += new System.EventHandler(this.aboutBelrilinToolStripMenuItem_Click);
			// 
			// cmbxConstituent
			// 
			this.cmbxConstituent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbxConstituent.FormattingEnabled = true;
			this.cmbxConstituent.Location = new System.Drawing.Point(12, 32);
			this.cmbxConstituent.MaxDropDownItems = 25;
			this.cmbxConstituent.Name = "cmbxConstituent";
			this.cmbxConstituent.Size = new System.Drawing.Size(408, 21);
			this.cmbxConstituent.TabIndex = 1;
			this.toolTip1.SetToolTip(this.cmbxConstituent, "select a constituent, or select MULTIPLE CONSTITUENTS>>> for more options");
			this.cmbxConstituent.DropDown += new System.EventHandler(this.cmbxConstituent_DropDown);
			this.cmbxConstituent.DropDownClosed += new System.EventHandler(this.cmbxConstituent_DropDownClosed);
			this.cmbxConstituent.SelectedIndexChanged += new System.EventHandler(this.cmbxConstituent_SelectedIndexChanged);
			// 
			// clbWells
			// 
			this.clbWells.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.clbWells.FormattingEnabled = true;
			this.clbWells.IntegralHeight = false;
			this.clbWells.Location = new System.Drawing.Point(12, 64);
			this.clbWells.Name = "clbWells";
			this.clbWells.Size = new System.Drawing.Size(200, 320);
			this.clbWells.TabIndex = 2;
			this.toolTip1.SetToolTip(this.clbWells, "Click a row to toggle selection or right-click for options");
			this.clbWells.MouseDown += new System.Windows.Forms.MouseEventHandler(this.clbWells_MouseDown);
			// 
			// clbDates
			// 
			this.clbDates.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.clbDates.FormattingEnabled = true;
			this.clbDates.IntegralHeight = false;
			this.clbDates.Location = new System.Drawing.Point(220, 64);
			this.clbDates.Name = "clbDates";
			this.clbDates.Size = new System.Drawing.Size(200, 320);
			this.clbDates.TabIndex = 3;
			this.toolTip1.SetToolTip(this.clbDates, "Click a row to toggle selection or right-click for options");
			this.clbDates.MouseDown += new System.Windows.Forms.MouseEventHandler(this.clbDates_MouseDown);
			// 
			// clbDates2
			// 
			this.clbDates2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.clbDates2.FormattingEnabled = true;
			this.clbDates2.IntegralHeight = false;
			this.clbDates2.Location = new System.Drawing.Point(322, 64);
			this.clbDates2.Name = "clbDates2";
			this.clbDates2.Size = new System.Drawing.Size(98, 320);
			this.clbDates2.TabIndex = 4;
			this.clbDates2.Visible = false;
			this.clbDates2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.clbDates2_MouseDown);
			// 
			// lblHdrLocation
			// 
			this.lblHdrLocation.AutoSize = true;
			this.lblHdrLocation.Enabled = false;
			this.lblHdrLocation.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHdrLocation.Location = new System.Drawing.Point(437, 46);
			this.lblHdrLocation.Name = "lblHdrLocation";
			this.lblHdrLocation.TabIndex = 5;
			this.lblHdrLocation.Text = "Location";
			// 
			// lblHdrDate
			// 
			this.lblHdrDate.AutoSize = true;
			this.lblHdrDate.Enabled = false;
			this.lblHdrDate.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHdrDate.Location = new System.Drawing.Point(557, 46);
			this.lblHdrDate.Name = "lblHdrDate";
			this.lblHdrDate.TabIndex = 6;
			this.lblHdrDate.Text = "Date";
			// 
			// lblHdrFlags
			// 
			this.lblHdrFlags.AutoSize = true;
			this.lblHdrFlags.Enabled = false;
			this.lblHdrFlags.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHdrFlags.Location = new System.Drawing.Point(617, 46);
			this.lblHdrFlags.Name = "lblHdrFlags";
			this.lblHdrFlags.TabIndex = 7;
			this.lblHdrFlags.Text = "Value          Alt. Value     Flags";
			// 
			// clbObs
			// 
			this.clbObs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.clbObs.Enabled = false;
			this.clbObs.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.clbObs.FormattingEnabled = true;
			this.clbObs.IntegralHeight = false;
			this.clbObs.Location = new System.Drawing.Point(428, 64);
			this.clbObs.Name = "clbObs";
			this.clbObs.Size = new System.Drawing.Size(480, 320);
			this.clbObs.TabIndex = 8;
			this.toolTip1.SetToolTip(this.clbObs, "Right-click for options; shift-click to edit a row in this View, ctrl-click to change the record in the database");
			this.clbObs.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbObs_ItemCheck);
			this.clbObs.MouseDown += new System.Windows.Forms.MouseEventHandler(this.clbObs_MouseDown);
			// 
			// treeviewGroup
			// 
			this.treeviewGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.treeviewGroup.CheckBoxes = true;
			this.treeviewGroup.HideSelection = false;
			this.treeviewGroup.Location = new System.Drawing.Point(428, 32);
			this.treeviewGroup.Name = "treeviewGroup";
			this.treeviewGroup.Size = new System.Drawing.Size(480, 352);
			this.treeviewGroup.TabIndex = 9;
			this.treeviewGroup.Visible = false;
			this.toolTip1.SetToolTip(this.treeviewGroup, "click plus sign to show checked state of wells; right-click for options");
			this.treeviewGroup.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeviewGroup_AfterCheck);
			this.treeviewGroup.DoubleClick += new System.EventHandler(this.treeviewGroup_DoubleClick);
			this.treeviewGroup.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeviewGroup_MouseDown);
			// 
			// lblSummaryStats
			// 
			this.lblSummaryStats.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblSummaryStats.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblSummaryStats.Location = new System.Drawing.Point(12, 392);
			this.lblSummaryStats.Name = "lblSummaryStats";
			this.lblSummaryStats.Size = new System.Drawing.Size(408, 140);
			this.lblSummaryStats.TabIndex = 10;
			// 
			// rbtnOrigVals
			// 
			this.rbtnOrigVals.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.rbtnOrigVals.AutoSize = true;
			this.rbtnOrigVals.Checked = true;
			this.rbtnOrigVals.Location = new System.Drawing.Point(428, 394);
			this.rbtnOrigVals.Name = "rbtnOrigVals";
			this.rbtnOrigVals.TabIndex = 11;
			this.rbtnOrigVals.TabStop = true;
			this.rbtnOrigVals.Text = "&Original Values";
			this.toolTip1.SetToolTip(this.rbtnOrigVals, "summary statistics and reports use the original values");
			// 
			// rbtnAltVals
			// 
			this.rbtnAltVals.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.rbtnAltVals.AutoSize = true;
			this.rbtnAltVals.Location = new System.Drawing.Point(428, 417);
			this.rbtnAltVals.Name = "rbtnAltVals";
			this.rbtnAltVals.TabIndex = 12;
			this.rbtnAltVals.Text = "A&lternate Values";
			this.toolTip1.SetToolTip(this.rbtnAltVals, "summary statistics use the alternate values (right-click an observation for Alternate Values)");
			this.rbtnAltVals.CheckedChanged += new System.EventHandler(this.rbtnAltVals_CheckedChanged);
			// 
			// btnReset
			// 
			this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnReset.Location = new System.Drawing.Point(428, 448);
			this.btnReset.Name = "btnReset";
			this.btnReset.Size = new System.Drawing.Size(90, 23);
			this.btnReset.TabIndex = 13;
			this.btnReset.Text = "&Reset View";
			this.btnReset.UseVisualStyleBackColor = true;
			this.btnReset.Visible = false;
			this.toolTip1.SetToolTip(this.btnReset, "save this View, then read it again from the data file");
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			// 
			// lblSaving
			// 
			this.lblSaving.BackColor = System.Drawing.SystemColors.Info;
			this.lblSaving.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblSaving.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.lblSaving.Location = new System.Drawing.Point(360, 200);
			this.lblSaving.Name = "lblSaving";
			this.lblSaving.Size = new System.Drawing.Size(200, 40);
			this.lblSaving.TabIndex = 14;
			this.lblSaving.Text = "Saving...";
			this.lblSaving.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblSaving.Visible = false;
			// 
			// WellMenuStrip
			// 
			this.WellMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuWell_Select_All,
            this.mnuWell_Select_Above,
            this.mnuWell_Select_Below,
            this.toolStripSeparator12,
            this.mnuWell_Deselect_All,
            this.mnuWell_Deselect_Above,
            this.mnuWell_Deselect_Below,
            this.toolStripSeparator13,
            this.mnuWell_Summary,
            this.mnuWell_LargeWindow,
            this.toolStripSeparator14,
            this.mnuWell_ChangeGradient});
			this.WellMenuStrip.Name = "WellMenuStrip";
			this.mnuWell_Select_All.Name = "mnuWell_Select_All";
			this.mnuWell_Select_All.Text = "Select &All";
			this.mnuWell_Select_All.Click += new System.EventHandler(this.mnuWell_Click);
			this.mnuWell_Select_Above.Name = "mnuWell_Select_Above";
			this.mnuWell_Select_Above.Text = "Select A&bove";
			this.mnuWell_Select_Above.Click += new System.EventHandler(this.mnuWell_Click);
			this.mnuWell_Select_Below.Name = "mnuWell_Select_Below";
			this.mnuWell_Select_Below.Text = "Select &Below";
			this.mnuWell_Select_Below.Click += new System.EventHandler(this.mnuWell_Click);
			this.toolStripSeparator12.Name = "toolStripSeparator12";
			this.mnuWell_Deselect_All.Name = "mnuWell_Deselect_All";
			this.mnuWell_Deselect_All.Text = "&Deselect All";
			this.mnuWell_Deselect_All.Click += new System.EventHandler(this.mnuWell_Click);
			this.mnuWell_Deselect_Above.Name = "mnuWell_Deselect_Above";
			this.mnuWell_Deselect_Above.Text = "Deselect Ab&ove";
			this.mnuWell_Deselect_Above.Click += new System.EventHandler(this.mnuWell_Click);
			this.mnuWell_Deselect_Below.Name = "mnuWell_Deselect_Below";
			this.mnuWell_Deselect_Below.Text = "Deselect Be&low";
			this.mnuWell_Deselect_Below.Click += new System.EventHandler(this.mnuWell_Click);
			this.toolStripSeparator13.Name = "toolStripSeparator13";
			this.mnuWell_Summary.Name = "mnuWell_Summary";
			this.mnuWell_Summary.Text = "&Summary...";
			this.mnuWell_Summary.Click += new System.EventHandler(this.mnuWell_Click);
			this.mnuWell_LargeWindow.Name = "mnuWell_LargeWindow";
			this.mnuWell_LargeWindow.Text = "La&rge Window...";
			this.mnuWell_LargeWindow.Click += new System.EventHandler(this.mnuWell_Click);
			this.toolStripSeparator14.Name = "toolStripSeparator14";
			this.mnuWell_ChangeGradient.Name = "mnuWell_ChangeGradient";
			this.mnuWell_ChangeGradient.Text = "Change &Gradient...";
			this.mnuWell_ChangeGradient.Click += new System.EventHandler(this.mnuWell_Click);
			// 
			// DateMenuStrip
			// 
			this.DateMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDate_Select_All,
            this.mnuDate_Select_Above,
            this.mnuDate_Select_Below,
            this.toolStripSeparator15,
            this.mnuDate_Deselect_All,
            this.mnuDate_Deselect_Above,
            this.mnuDate_Deselect_Below,
            this.toolStripSeparator16,
            this.mnuDate_Summary,
            this.mnuDate_LargeWindow,
            this.toolStripSeparator17,
            this.mnuDate_backgroundCompliance});
			this.DateMenuStrip.Name = "DateMenuStrip";
			this.DateMenuStrip.ShowCheckMargin = true;
			this.mnuDate_Select_All.Name = "mnuDate_Select_All";
			this.mnuDate_Select_All.Text = "Select &All";
			this.mnuDate_Select_All.Click += new System.EventHandler(this.mnuDate_Click);
			this.mnuDate_Select_Above.Name = "mnuDate_Select_Above";
			this.mnuDate_Select_Above.Text = "Select A&bove";
			this.mnuDate_Select_Above.Click += new System.EventHandler(this.mnuDate_Click);
			this.mnuDate_Select_Below.Name = "mnuDate_Select_Below";
			this.mnuDate_Select_Below.Text = "Select &Below";
			this.mnuDate_Select_Below.Click += new System.EventHandler(this.mnuDate_Click);
			this.toolStripSeparator15.Name = "toolStripSeparator15";
			this.mnuDate_Deselect_All.Name = "mnuDate_Deselect_All";
			this.mnuDate_Deselect_All.Text = "&Deselect All";
			this.mnuDate_Deselect_All.Click += new System.EventHandler(this.mnuDate_Click);
			this.mnuDate_Deselect_Above.Name = "mnuDate_Deselect_Above";
			this.mnuDate_Deselect_Above.Text = "Deselect Ab&ove";
			this.mnuDate_Deselect_Above.Click += new System.EventHandler(this.mnuDate_Click);
			this.mnuDate_Deselect_Below.Name = "mnuDate_Deselect_Below";
			this.mnuDate_Deselect_Below.Text = "Deselect Be&low";
			this.mnuDate_Deselect_Below.Click += new System.EventHandler(this.mnuDate_Click);
			this.toolStripSeparator16.Name = "toolStripSeparator16";
			this.mnuDate_Summary.Name = "mnuDate_Summary";
			this.mnuDate_Summary.Text = "&Summary...";
			this.mnuDate_Summary.Click += new System.EventHandler(this.mnuDate_Click);
			this.mnuDate_LargeWindow.Name = "mnuDate_LargeWindow";
			this.mnuDate_LargeWindow.Text = "La&rge Window...";
			this.mnuDate_LargeWindow.Click += new System.EventHandler(this.mnuDate_Click);
			this.toolStripSeparator17.Name = "toolStripSeparator17";
			this.mnuDate_backgroundCompliance.Name = "mnuDate_backgroundCompliance";
			this.mnuDate_backgroundCompliance.Text = "Separate Background/&Compliance Dates";
			this.mnuDate_backgroundCompliance.Click += new System.EventHandler(this.mnuDate_Click);
			// 
			// obsMenuStrip
			// 
			this.obsMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuObs_Select_All,
            this.mnuObs_Select_Above,
            this.mnuObs_Select_Below,
            this.toolStripSeparator18,
            this.mnuObs_Deselect_All,
            this.mnuObs_Deselect_Above,
            this.mnuObs_Deselect_Below,
            this.toolStripSeparator19,
            this.mnuObs_Summary,
            this.mnuObs_LargeWindow,
            this.mnuObs_SelectByFlag,
            this.mnuObs_DeselectByFlag,
            this.toolStripSeparator20,
            this.mnuObs_SortBy,
            this.mnuObs_AlternateValues,
            this.toolStripSeparator23,
            this.mnuObs_Edit_View,
            this.mnuObs_Edit_DB,
            this.mnuObs_Add_DB,
            this.mnuObs_Delete_DB});
			this.obsMenuStrip.Name = "obsMenuStrip";
			this.mnuObs_Select_All.Name = "mnuObs_Select_All";
			this.mnuObs_Select_All.Text = "Select &All";
			this.mnuObs_Select_All.Click += new System.EventHandler(this.mnuObs_Click);
			this.mnuObs_Select_Above.Name = "mnuObs_Select_Above";
			this.mnuObs_Select_Above.Text = "Select A&bove";
			this.mnuObs_Select_Above.Click += new System.EventHandler(this.mnuObs_Click);
			this.mnuObs_Select_Below.Name = "mnuObs_Select_Below";
			this.mnuObs_Select_Below.Text = "Select &Below";
			this.mnuObs_Select_Below.Click += new System.EventHandler(this.mnuObs_Click);
			this.toolStripSeparator18.Name = "toolStripSeparator18";
			this.mnuObs_Deselect_All.Name = "mnuObs_Deselect_All";
			this.mnuObs_Deselect_All.Text = "&Deselect All";
			this.mnuObs_Deselect_All.Click += new System.EventHandler(this.mnuObs_Click);
			this.mnuObs_Deselect_Above.Name = "mnuObs_Deselect_Above";
			this.mnuObs_Deselect_Above.Text = "Deselect Ab&ove";
			this.mnuObs_Deselect_Above.Click += new System.EventHandler(this.mnuObs_Click);
			this.mnuObs_Deselect_Below.Name = "mnuObs_Deselect_Below";
			this.mnuObs_Deselect_Below.Text = "Deselect Be&low";
			this.mnuObs_Deselect_Below.Click += new System.EventHandler(this.mnuObs_Click);
			this.toolStripSeparator19.Name = "toolStripSeparator19";
			this.mnuObs_Summary.Name = "mnuObs_Summary";
			this.mnuObs_Summary.Text = "&Summary...";
			this.mnuObs_Summary.Click += new System.EventHandler(this.mnuObs_Click);
			this.mnuObs_LargeWindow.Name = "mnuObs_LargeWindow";
			this.mnuObs_LargeWindow.Text = "La&rge Window...";
			this.mnuObs_LargeWindow.Click += new System.EventHandler(this.mnuObs_Click);
			this.mnuObs_SelectByFlag.Name = "mnuObs_SelectByFlag";
			this.mnuObs_SelectByFlag.Text = "Select by &Flag...";
			this.mnuObs_SelectByFlag.Click += new System.EventHandler(this.mnuObs_Click);
			this.mnuObs_DeselectByFlag.Name = "mnuObs_DeselectByFlag";
			this.mnuObs_DeselectByFlag.Text = "Deselect by Fla&g...";
			this.mnuObs_DeselectByFlag.Click += new System.EventHandler(this.mnuObs_Click);
			this.toolStripSeparator20.Name = "toolStripSeparator20";
			this.mnuObs_SortBy.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuObs_SortBy_SelectedNot,
            this.mnuObs_SortBy_WellName,
            this.mnuObs_SortBy_Date,
            this.mnuObs_SortBy_Value,
            this.mnuObs_SortBy_AltVal,
            this.mnuObs_SortBy_Flags,
            this.mnuObs_SortBy_Gradient});
			this.mnuObs_SortBy.Name = "mnuObs_SortBy";
			this.mnuObs_SortBy.Text = "Sor&t By";
			this.mnuObs_SortBy_SelectedNot.Name = "mnuObs_SortBy_SelectedNot";
			this.mnuObs_SortBy_SelectedNot.Text = "&Selected/Not Selected";
			this.mnuObs_SortBy_SelectedNot.Click += new System.EventHandler(this.mnuObs_Click);
			this.mnuObs_SortBy_WellName.Name = "mnuObs_SortBy_WellName";
			this.mnuObs_SortBy_WellName.Text = "&Well";
			this.mnuObs_SortBy_WellName.Click += new System.EventHandler(this.mnuObs_Click);
			this.mnuObs_SortBy_Date.Name = "mnuObs_SortBy_Date";
			this.mnuObs_SortBy_Date.Text = "&Date";
			this.mnuObs_SortBy_Date.Click += new System.EventHandler(this.mnuObs_Click);
			this.mnuObs_SortBy_Value.Name = "mnuObs_SortBy_Value";
			this.mnuObs_SortBy_Value.Text = "&Value";
			this.mnuObs_SortBy_Value.Click += new System.EventHandler(this.mnuObs_Click);
			this.mnuObs_SortBy_AltVal.Name = "mnuObs_SortBy_AltVal";
			this.mnuObs_SortBy_AltVal.Text = "&Alt. Value";
			this.mnuObs_SortBy_AltVal.Click += new System.EventHandler(this.mnuObs_Click);
			this.mnuObs_SortBy_Flags.Name = "mnuObs_SortBy_Flags";
			this.mnuObs_SortBy_Flags.Text = "&Flags";
			this.mnuObs_SortBy_Flags.Click += new System.EventHandler(this.mnuObs_Click);
			this.mnuObs_SortBy_Gradient.Name = "mnuObs_SortBy_Gradient";
			this.mnuObs_SortBy_Gradient.Text = "&Gradient";
			this.mnuObs_SortBy_Gradient.Click += new System.EventHandler(this.mnuObs_Click);
			this.mnuObs_AlternateValues.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuObs_AlternateValues_OriginalValues,
            this.mnuObs_AlternateValues_AltValuesIntoOriginalValues,
            this.mnuObs_AlternateValues_QuantifiedNDs,
            this.toolStripSeparator21,
            this.mnuObs_AlternateValues_Deseasonalize,
            this.mnuObs_AlternateValues_Detrend,
            this.mnuObs_AlternateValues_FlowAdjust,
            this.mnuObs_AlternateValues_Transform,
            this.toolStripSeparator22,
            this.mnuObs_AlternateValues_Export});
			this.mnuObs_AlternateValues.Name = "mnuObs_AlternateValues";
			this.mnuObs_AlternateValues.Text = "Alternate &Values";
			this.mnuObs_AlternateValues_OriginalValues.Name = "mnuObs_AlternateValues_OriginalValues";
			this.mnuObs_AlternateValues_OriginalValues.Text = "&Reset to Original Values";
			this.mnuObs_AlternateValues_OriginalValues.Click += new System.EventHandler(this.mnuObs_Click);
			this.mnuObs_AlternateValues_AltValuesIntoOriginalValues.Name = "mnuObs_AlternateValues_AltValuesIntoOriginalValues";
			this.mnuObs_AlternateValues_AltValuesIntoOriginalValues.Text = "&Copy Alt. Values into Original Values";
			this.mnuObs_AlternateValues_AltValuesIntoOriginalValues.Click += new System.EventHandler(this.mnuObs_Click);
			this.mnuObs_AlternateValues_QuantifiedNDs.Name = "mnuObs_AlternateValues_QuantifiedNDs";
			this.mnuObs_AlternateValues_QuantifiedNDs.Text = "Set to &Quantified Non-Detects";
			this.mnuObs_AlternateValues_QuantifiedNDs.Click += new System.EventHandler(this.mnuObs_Click);
			this.toolStripSeparator21.Name = "toolStripSeparator21";
			this.mnuObs_AlternateValues_Deseasonalize.Name = "mnuObs_AlternateValues_Deseasonalize";
			this.mnuObs_AlternateValues_Deseasonalize.Text = "&Deseasonalize";
			this.mnuObs_AlternateValues_Deseasonalize.Click += new System.EventHandler(this.mnuObs_Click);
			this.mnuObs_AlternateValues_Detrend.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuObs_AlternateValues_Detrend_SensSlope,
            this.mnuObs_AlternateValues_Detrend_LeastSquare});
			this.mnuObs_AlternateValues_Detrend.Name = "mnuObs_AlternateValues_Detrend";
			this.mnuObs_AlternateValues_Detrend.Text = "De&trend";
			this.mnuObs_AlternateValues_Detrend_SensSlope.Name = "mnuObs_AlternateValues_Detrend_SensSlope";
			this.mnuObs_AlternateValues_Detrend_SensSlope.Text = "By &Sen's Slope";
			this.mnuObs_AlternateValues_Detrend_SensSlope.Click += new System.EventHandler(this.mnuObs_Click);
			this.mnuObs_AlternateValues_Detrend_LeastSquare.Name = "mnuObs_AlternateValues_Detrend_LeastSquare";
			this.mnuObs_AlternateValues_Detrend_LeastSquare.Text = "By &Least Squares Slope";
			this.mnuObs_AlternateValues_Detrend_LeastSquare.Click += new System.EventHandler(this.mnuObs_Click);
			this.mnuObs_AlternateValues_FlowAdjust.Name = "mnuObs_AlternateValues_FlowAdjust";
			this.mnuObs_AlternateValues_FlowAdjust.Text = "&Flow Adjust";
			this.mnuObs_AlternateValues_FlowAdjust.Click += new System.EventHandler(this.mnuObs_Click);
			this.mnuObs_AlternateValues_Transform.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuObs_AlternateValues_Transform_NaturalLog,
            this.mnuObs_AlternateValues_Transform_Power,
            this.mnuObs_AlternateValues_Transform_Multiply,
            this.mnuObs_AlternateValues_Transform_Add,
            this.mnuObs_AlternateValues_Transform_Residuals});
			this.mnuObs_AlternateValues_Transform.Name = "mnuObs_AlternateValues_Transform";
			this.mnuObs_AlternateValues_Transform.Text = "Tra&nsform";
			this.mnuObs_AlternateValues_Transform_NaturalLog.Name = "mnuObs_AlternateValues_Transform_NaturalLog";
			this.mnuObs_AlternateValues_Transform_NaturalLog.Text = "&Natural Log";
			this.mnuObs_AlternateValues_Transform_NaturalLog.Click += new System.EventHandler(this.mnuObs_Click);
			this.mnuObs_AlternateValues_Transform_Power.Name = "mnuObs_AlternateValues_Transform_Power";
			this.mnuObs_AlternateValues_Transform_Power.Text = "&Power...";
			this.mnuObs_AlternateValues_Transform_Power.Click += new System.EventHandler(this.mnuObs_Click);
			this.mnuObs_AlternateValues_Transform_Multiply.Name = "mnuObs_AlternateValues_Transform_Multiply";
			this.mnuObs_AlternateValues_Transform_Multiply.Text = "&Multiply by...";
			this.mnuObs_AlternateValues_Transform_Multiply.Click += new System.EventHandler(this.mnuObs_Click);
			this.mnuObs_AlternateValues_Transform_Add.Name = "mnuObs_AlternateValues_Transform_Add";
			this.mnuObs_AlternateValues_Transform_Add.Text = "&Add...";
			this.mnuObs_AlternateValues_Transform_Add.Click += new System.EventHandler(this.mnuObs_Click);
			this.mnuObs_AlternateValues_Transform_Residuals.Name = "mnuObs_AlternateValues_Transform_Residuals";
			this.mnuObs_AlternateValues_Transform_Residuals.Text = "&Residuals";
			this.mnuObs_AlternateValues_Transform_Residuals.Click += new System.EventHandler(this.mnuObs_Click);
			this.toolStripSeparator22.Name = "toolStripSeparator22";
			this.mnuObs_AlternateValues_Export.Name = "mnuObs_AlternateValues_Export";
			this.mnuObs_AlternateValues_Export.Text = "&Export...";
			this.mnuObs_AlternateValues_Export.Click += new System.EventHandler(this.mnuObs_Click);
			this.toolStripSeparator23.Name = "toolStripSeparator23";
			this.mnuObs_Edit_View.Name = "mnuObs_Edit_View";
			this.mnuObs_Edit_View.Text = "&Edit Row in this View...";
			this.mnuObs_Edit_View.Click += new System.EventHandler(this.mnuObs_Click);
			this.mnuObs_Edit_DB.Name = "mnuObs_Edit_DB";
			this.mnuObs_Edit_DB.Text = "Change this Record in the &Database...";
			this.mnuObs_Edit_DB.Click += new System.EventHandler(this.mnuObs_Click);
			this.mnuObs_Add_DB.Name = "mnuObs_Add_DB";
			this.mnuObs_Add_DB.Text = "Add a Record to the Data&base...";
			this.mnuObs_Add_DB.Click += new System.EventHandler(this.mnuObs_Click);
			this.mnuObs_Delete_DB.Name = "mnuObs_Delete_DB";
			this.mnuObs_Delete_DB.Text = "De&lete this Record from the Database";
			this.mnuObs_Delete_DB.Click += new System.EventHandler(this.mnuObs_Click);
			// 
			// treeViewMenuStrip
			// 
			this.treeViewMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.treeViewMenuStrip_Select,
            this.treeViewMenuStrip_DeSelect,
            this.treeViewMenuStrip_InvertSelections,
            this.toolStripSeparator35,
            this.treeViewMenuStrip_ExpandAll,
            this.treeViewMenuStrip_CollapseAll});
			this.treeViewMenuStrip.Name = "treeViewMenuStrip";
			this.treeViewMenuStrip.Opened += new System.EventHandler(this.treeViewMenuStrip_Opened);
			this.treeViewMenuStrip_Select.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.treeViewMenuStrip_Select_AllWellsForThisConstituent,
            this.treeViewMenuStrip_Select_Above,
            this.treeViewMenuStrip_Select_Below,
            this.treeViewMenuStrip_Select_Everything,
            this.toolStripSeparator24,
            this.treeViewMenuStrip_Select_WhereConstituent,
            this.treeViewMenuStrip_Select_WherePair});
			this.treeViewMenuStrip_Select.Name = "treeViewMenuStrip_Select";
			this.treeViewMenuStrip_Select.Text = "&Select";
			this.treeViewMenuStrip_Select_AllWellsForThisConstituent.Name = "treeViewMenuStrip_Select_AllWellsForThisConstituent";
			this.treeViewMenuStrip_Select_AllWellsForThisConstituent.Text = "All Wells &For This Constituent";
			this.treeViewMenuStrip_Select_AllWellsForThisConstituent.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_Select_Above.Name = "treeViewMenuStrip_Select_Above";
			this.treeViewMenuStrip_Select_Above.Text = "&Above";
			this.treeViewMenuStrip_Select_Above.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_Select_Below.Name = "treeViewMenuStrip_Select_Below";
			this.treeViewMenuStrip_Select_Below.Text = "&Below";
			this.treeViewMenuStrip_Select_Below.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_Select_Everything.Name = "treeViewMenuStrip_Select_Everything";
			this.treeViewMenuStrip_Select_Everything.Text = "&Everything";
			this.treeViewMenuStrip_Select_Everything.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.toolStripSeparator24.Name = "toolStripSeparator24";
			this.treeViewMenuStrip_Select_WhereConstituent.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.treeViewMenuStrip_Select_Where_Constituent_IsDetect,
            this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect,
            this.toolStripSeparator25,
            this.treeViewMenuStrip_Select_Where_Constituent_IsVOC,
            this.treeViewMenuStrip_Select_Where_Constituent_IsNotVOC});
			this.treeViewMenuStrip_Select_WhereConstituent.Name = "treeViewMenuStrip_Select_WhereConstituent";
			this.treeViewMenuStrip_Select_WhereConstituent.Text = "Where &Constituent";
			this.treeViewMenuStrip_Select_Where_Constituent_IsDetect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InBackgroundWells,
            this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InLeachate});
			this.treeViewMenuStrip_Select_Where_Constituent_IsDetect.Name = "treeViewMenuStrip_Select_Where_Constituent_IsDetect";
			this.treeViewMenuStrip_Select_Where_Constituent_IsDetect.Text = "Is &Detect";
			this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InBackgroundWells.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSample,
            this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSampleAndNotPreviously,
            this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InBackgroundWells_GreaterThan,
            this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InBackgroundWells_LessThan});
			this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InBackgroundWells.Name = "treeViewMenuStrip_Select_Where_Constituent_IsDetect_InBackgroundWells";
			this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InBackgroundWells.Text = "In &Background Wells";
			this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSample.Name = "treeViewMenuStrip_Select_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSample";
			this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSample.Text = "In Most &Recent Sample";
			this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSample.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSampleAndNotPreviously.Name = "treeViewMenuStrip_Select_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSampleAndNotPreviously";
			this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSampleAndNotPreviously.Text = "In Most Recent Sample and &Not Previously";
			this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSampleAndNotPreviously.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InBackgroundWells_GreaterThan.Name = "treeViewMenuStrip_Select_Where_Constituent_IsDetect_InBackgroundWells_GreaterThan";
			this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InBackgroundWells_GreaterThan.Text = "&Greater than ___%...";
			this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InBackgroundWells_GreaterThan.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InBackgroundWells_LessThan.Name = "treeViewMenuStrip_Select_Where_Constituent_IsDetect_InBackgroundWells_LessThan";
			this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InBackgroundWells_LessThan.Text = "&Less than ___%...";
			this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InBackgroundWells_LessThan.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InLeachate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InLeachate_InMostRecentSample,
            this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InLeachate_InMostRecentSampleAndNotPreviously,
            this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InLeachate_GreaterThan,
            this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InLeachate_LessThan});
			this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InLeachate.Name = "treeViewMenuStrip_Select_Where_Constituent_IsDetect_InLeachate";
			this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InLeachate.Text = "In &Leachate";
			this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InLeachate_InMostRecentSample.Name = "treeViewMenuStrip_Select_Where_Constituent_IsDetect_InLeachate_InMostRecentSample";
			this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InLeachate_InMostRecentSample.Text = "In Most &Recent Sample";
			this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InLeachate_InMostRecentSample.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InLeachate_InMostRecentSampleAndNotPreviously.Name = "treeViewMenuStrip_Select_Where_Constituent_IsDetect_InLeachate_InMostRecentSampleAndNotPreviously";
			this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InLeachate_InMostRecentSampleAndNotPreviously.Text = "In Most Recent Sample and &Not Previously";
			this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InLeachate_InMostRecentSampleAndNotPreviously.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InLeachate_GreaterThan.Name = "treeViewMenuStrip_Select_Where_Constituent_IsDetect_InLeachate_GreaterThan";
			this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InLeachate_GreaterThan.Text = "&Greater than ___%...";
			this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InLeachate_GreaterThan.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InLeachate_LessThan.Name = "treeViewMenuStrip_Select_Where_Constituent_IsDetect_InLeachate_LessThan";
			this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InLeachate_LessThan.Text = "&Less than ___%...";
			this.treeViewMenuStrip_Select_Where_Constituent_IsDetect_InLeachate_LessThan.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackgroundWells,
            this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InLeachate});
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect.Name = "treeViewMenuStrip_Select_Where_Constituent_IsNonDetect";
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect.Text = "Is &Non-Detect";
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackgroundWells.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackgroundWells_InMostRecentSample,
            this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackgroundWells_InMostRecentSampleAndNotPreviously,
            this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackgroundWells_GreaterThan,
            this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackgroundWells_LessThan});
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackgroundWells.Name = "treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackgroundWells";
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackgroundWells.Text = "In &Background Wells";
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackgroundWells_InMostRecentSample.Name = "treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackgroundWells_InMostRecentSample";
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackgroundWells_InMostRecentSample.Text = "In Most &Recent Sample";
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackgroundWells_InMostRecentSample.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackgroundWells_InMostRecentSampleAndNotPreviously.Name = "treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackgroundWells_InMostRecentSampleAndNotPreviously";
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackgroundWells_InMostRecentSampleAndNotPreviously.Text = "In Most Recent Sample and &Not Previously";
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackgroundWells_InMostRecentSampleAndNotPreviously.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackgroundWells_GreaterThan.Name = "treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackgroundWells_GreaterThan";
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackgroundWells_GreaterThan.Text = "&Greater than ___%...";
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackgroundWells_GreaterThan.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackgroundWells_LessThan.Name = "treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackgroundWells_LessThan";
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackgroundWells_LessThan.Text = "&Less than ___%...";
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackgroundWells_LessThan.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InLeachate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSample,
            this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSampleAndNotPreviously,
            this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InLeachate_GreaterThan,
            this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InLeachate_LessThan});
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InLeachate.Name = "treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InLeachate";
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InLeachate.Text = "In &Leachate";
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSample.Name = "treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSample";
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSample.Text = "In Most &Recent Sample";
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSample.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSampleAndNotPreviously.Name = "treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSampleAndNotPreviously";
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSampleAndNotPreviously.Text = "In Most Recent Sample and &Not Previously";
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSampleAndNotPreviously.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InLeachate_GreaterThan.Name = "treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InLeachate_GreaterThan";
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InLeachate_GreaterThan.Text = "&Greater than ___%...";
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InLeachate_GreaterThan.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InLeachate_LessThan.Name = "treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InLeachate_LessThan";
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InLeachate_LessThan.Text = "&Less than ___%...";
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InLeachate_LessThan.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.toolStripSeparator25.Name = "toolStripSeparator25";
			this.treeViewMenuStrip_Select_Where_Constituent_IsVOC.Name = "treeViewMenuStrip_Select_Where_Constituent_IsVOC";
			this.treeViewMenuStrip_Select_Where_Constituent_IsVOC.Text = "Is &VOC per definitions file util\\not_voc.txt";
			this.treeViewMenuStrip_Select_Where_Constituent_IsVOC.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_Select_Where_Constituent_IsNotVOC.Name = "treeViewMenuStrip_Select_Where_Constituent_IsNotVOC";
			this.treeViewMenuStrip_Select_Where_Constituent_IsNotVOC.Text = "Is N&ot VOC per definitions file util\\not_voc.txt";
			this.treeViewMenuStrip_Select_Where_Constituent_IsNotVOC.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_Select_WherePair.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.treeViewMenuStrip_Select_Where_Pair_IsDetect,
            this.treeViewMenuStrip_Select_Where_Pair_IsNonDetect,
            this.toolStripSeparator26,
            this.treeViewMenuStrip_Select_Where_Pair_IsSignificantInSummaryTable,
            this.treeViewMenuStrip_Select_Where_Pair_IsNotSignificantInSummaryTable,
            this.toolStripSeparator27,
            this.treeViewMenuStrip_Select_Where_Pair_IsSelectedInView,
            this.treeViewMenuStrip_Select_Where_Pair_IsNotSelectedInView,
            this.toolStripSeparator28,
            this.treeViewMenuStrip_Select_Where_Pair_HasDataOnDate,
            this.treeViewMenuStrip_Select_Where_Pair_HasNoDataOnDate});
			this.treeViewMenuStrip_Select_WherePair.Name = "treeViewMenuStrip_Select_WherePair";
			this.treeViewMenuStrip_Select_WherePair.Text = "Where Constituent/Well &Pair";
			this.treeViewMenuStrip_Select_Where_Pair_IsDetect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.treeViewMenuStrip_Select_Where_Pair_IsDetect_InMostRecentSample,
            this.treeViewMenuStrip_Select_Where_Pair_IsDetect_InMostRecentSampleAndNotPreviously,
            this.treeViewMenuStrip_Select_Where_Pair_IsDetect_GreaterThan,
            this.treeViewMenuStrip_Select_Where_Pair_IsDetect_LessThan});
			this.treeViewMenuStrip_Select_Where_Pair_IsDetect.Name = "treeViewMenuStrip_Select_Where_Pair_IsDetect";
			this.treeViewMenuStrip_Select_Where_Pair_IsDetect.Text = "Is &Detect";
			this.treeViewMenuStrip_Select_Where_Pair_IsDetect_InMostRecentSample.Name = "treeViewMenuStrip_Select_Where_Pair_IsDetect_InMostRecentSample";
			this.treeViewMenuStrip_Select_Where_Pair_IsDetect_InMostRecentSample.Text = "In Most &Recent Sample";
			this.treeViewMenuStrip_Select_Where_Pair_IsDetect_InMostRecentSample.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_Select_Where_Pair_IsDetect_InMostRecentSampleAndNotPreviously.Name = "treeViewMenuStrip_Select_Where_Pair_IsDetect_InMostRecentSampleAndNotPreviously";
			this.treeViewMenuStrip_Select_Where_Pair_IsDetect_InMostRecentSampleAndNotPreviously.Text = "In Most Recent Sample and &Not Previously";
			this.treeViewMenuStrip_Select_Where_Pair_IsDetect_InMostRecentSampleAndNotPreviously.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_Select_Where_Pair_IsDetect_GreaterThan.Name = "treeViewMenuStrip_Select_Where_Pair_IsDetect_GreaterThan";
			this.treeViewMenuStrip_Select_Where_Pair_IsDetect_GreaterThan.Text = "&Greater than ___%...";
			this.treeViewMenuStrip_Select_Where_Pair_IsDetect_GreaterThan.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_Select_Where_Pair_IsDetect_LessThan.Name = "treeViewMenuStrip_Select_Where_Pair_IsDetect_LessThan";
			this.treeViewMenuStrip_Select_Where_Pair_IsDetect_LessThan.Text = "&Less than ___%...";
			this.treeViewMenuStrip_Select_Where_Pair_IsDetect_LessThan.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_Select_Where_Pair_IsNonDetect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.treeViewMenuStrip_Select_Where_Pair_IsNonDetect_InMostRecentSample,
            this.treeViewMenuStrip_Select_Where_Pair_IsNonDetect_InMostRecentSampleAndNotPreviously,
            this.treeViewMenuStrip_Select_Where_Pair_IsNonDetect_GreaterThan,
            this.treeViewMenuStrip_Select_Where_Pair_IsNonDetect_LessThan});
			this.treeViewMenuStrip_Select_Where_Pair_IsNonDetect.Name = "treeViewMenuStrip_Select_Where_Pair_IsNonDetect";
			this.treeViewMenuStrip_Select_Where_Pair_IsNonDetect.Text = "Is &Non-Detect";
			this.treeViewMenuStrip_Select_Where_Pair_IsNonDetect_InMostRecentSample.Name = "treeViewMenuStrip_Select_Where_Pair_IsNonDetect_InMostRecentSample";
			this.treeViewMenuStrip_Select_Where_Pair_IsNonDetect_InMostRecentSample.Text = "In Most &Recent Sample";
			this.treeViewMenuStrip_Select_Where_Pair_IsNonDetect_InMostRecentSample.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_Select_Where_Pair_IsNonDetect_InMostRecentSampleAndNotPreviously.Name = "treeViewMenuStrip_Select_Where_Pair_IsNonDetect_InMostRecentSampleAndNotPreviously";
			this.treeViewMenuStrip_Select_Where_Pair_IsNonDetect_InMostRecentSampleAndNotPreviously.Text = "In Most Recent Sample and &Not Previously";
			this.treeViewMenuStrip_Select_Where_Pair_IsNonDetect_InMostRecentSampleAndNotPreviously.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_Select_Where_Pair_IsNonDetect_GreaterThan.Name = "treeViewMenuStrip_Select_Where_Pair_IsNonDetect_GreaterThan";
			this.treeViewMenuStrip_Select_Where_Pair_IsNonDetect_GreaterThan.Text = "&Greater than ___%...";
			this.treeViewMenuStrip_Select_Where_Pair_IsNonDetect_GreaterThan.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_Select_Where_Pair_IsNonDetect_LessThan.Name = "treeViewMenuStrip_Select_Where_Pair_IsNonDetect_LessThan";
			this.treeViewMenuStrip_Select_Where_Pair_IsNonDetect_LessThan.Text = "&Less than ___%...";
			this.treeViewMenuStrip_Select_Where_Pair_IsNonDetect_LessThan.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.toolStripSeparator26.Name = "toolStripSeparator26";
			this.treeViewMenuStrip_Select_Where_Pair_IsSignificantInSummaryTable.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.noSummaryTablesExistToolStripMenuItem});
			this.treeViewMenuStrip_Select_Where_Pair_IsSignificantInSummaryTable.Name = "treeViewMenuStrip_Select_Where_Pair_IsSignificantInSummaryTable";
			this.treeViewMenuStrip_Select_Where_Pair_IsSignificantInSummaryTable.Text = "Is &Significant in Summary Table";
			this.noSummaryTablesExistToolStripMenuItem.Name = "noSummaryTablesExistToolStripMenuItem";
			this.noSummaryTablesExistToolStripMenuItem.Text = "No Summary Tables Exist";
			this.treeViewMenuStrip_Select_Where_Pair_IsNotSignificantInSummaryTable.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.noSummaryTablesExistToolStripMenuItem1});
			this.treeViewMenuStrip_Select_Where_Pair_IsNotSignificantInSummaryTable.Name = "treeViewMenuStrip_Select_Where_Pair_IsNotSignificantInSummaryTable";
			this.treeViewMenuStrip_Select_Where_Pair_IsNotSignificantInSummaryTable.Text = "Is N&ot Significant in Summary Table";
			this.noSummaryTablesExistToolStripMenuItem1.Name = "noSummaryTablesExistToolStripMenuItem1";
			this.noSummaryTablesExistToolStripMenuItem1.Text = "No Summary Tables Exist";
			this.toolStripSeparator27.Name = "toolStripSeparator27";
			this.treeViewMenuStrip_Select_Where_Pair_IsSelectedInView.Name = "treeViewMenuStrip_Select_Where_Pair_IsSelectedInView";
			this.treeViewMenuStrip_Select_Where_Pair_IsSelectedInView.Text = "Is Selected in &View";
			this.treeViewMenuStrip_Select_Where_Pair_IsNotSelectedInView.Name = "treeViewMenuStrip_Select_Where_Pair_IsNotSelectedInView";
			this.treeViewMenuStrip_Select_Where_Pair_IsNotSelectedInView.Text = "Is Not S&elected in View";
			this.toolStripSeparator28.Name = "toolStripSeparator28";
			this.treeViewMenuStrip_Select_Where_Pair_HasDataOnDate.Name = "treeViewMenuStrip_Select_Where_Pair_HasDataOnDate";
			this.treeViewMenuStrip_Select_Where_Pair_HasDataOnDate.Text = "&Has Data in Specified Date Range...";
			this.treeViewMenuStrip_Select_Where_Pair_HasDataOnDate.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_Select_Where_Pair_HasNoDataOnDate.Name = "treeViewMenuStrip_Select_Where_Pair_HasNoDataOnDate";
			this.treeViewMenuStrip_Select_Where_Pair_HasNoDataOnDate.Text = "Has No Data in Specified Date Range...";
			this.treeViewMenuStrip_Select_Where_Pair_HasNoDataOnDate.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_DeSelect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.treeViewMenuStrip_DeSelect_AllWellsForThisConstituent,
            this.treeViewMenuStrip_DeSelect_Above,
            this.treeViewMenuStrip_DeSelect_Below,
            this.treeViewMenuStrip_DeSelect_Everything,
            this.toolStripSeparator29,
            this.treeViewMenuStrip_DeSelect_WhereConstituent,
            this.treeViewMenuStrip_DeSelect_WherePair,
            this.toolStripSeparator34,
            this.treeViewMenuStrip_Deselect100percentND});
			this.treeViewMenuStrip_DeSelect.Name = "treeViewMenuStrip_DeSelect";
			this.treeViewMenuStrip_DeSelect.Text = "&Deselect";
			this.treeViewMenuStrip_DeSelect_AllWellsForThisConstituent.Name = "treeViewMenuStrip_DeSelect_AllWellsForThisConstituent";
			this.treeViewMenuStrip_DeSelect_AllWellsForThisConstituent.Text = "All Wells &For This Constituent";
			this.treeViewMenuStrip_DeSelect_AllWellsForThisConstituent.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_DeSelect_Above.Name = "treeViewMenuStrip_DeSelect_Above";
			this.treeViewMenuStrip_DeSelect_Above.Text = "&Above";
			this.treeViewMenuStrip_DeSelect_Above.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_DeSelect_Below.Name = "treeViewMenuStrip_DeSelect_Below";
			this.treeViewMenuStrip_DeSelect_Below.Text = "&Below";
			this.treeViewMenuStrip_DeSelect_Below.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_DeSelect_Everything.Name = "treeViewMenuStrip_DeSelect_Everything";
			this.treeViewMenuStrip_DeSelect_Everything.Text = "&Everything";
			this.treeViewMenuStrip_DeSelect_Everything.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.toolStripSeparator29.Name = "toolStripSeparator29";
			this.treeViewMenuStrip_DeSelect_WhereConstituent.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect,
            this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect,
            this.toolStripSeparator30,
            this.treeViewMenuStrip_DeSelect_Where_Constituent_IsVOC,
            this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNotVOC});
			this.treeViewMenuStrip_DeSelect_WhereConstituent.Name = "treeViewMenuStrip_DeSelect_WhereConstituent";
			this.treeViewMenuStrip_DeSelect_WhereConstituent.Text = "Where &Constituent";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InBackgroundWells,
            this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InLeachate});
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect.Name = "treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect.Text = "Is &Detect";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InBackgroundWells.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSample,
            this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSampleAndNotPreviously,
            this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InBackgroundWells_GreaterThan,
            this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InBackgroundWells_LessThan});
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InBackgroundWells.Name = "treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InBackgroundWells";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InBackgroundWells.Text = "In &Background Wells";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSample.Name = "treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSample";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSample.Text = "In Most &Recent Sample";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSample.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSampleAndNotPreviously.Name = "treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSampleAndNotPreviously";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSampleAndNotPreviously.Text = "In Most Recent Sample and &Not Previously";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSampleAndNotPreviously.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InBackgroundWells_GreaterThan.Name = "treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InBackgroundWells_GreaterThan";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InBackgroundWells_GreaterThan.Text = "&Greater than ___%...";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InBackgroundWells_GreaterThan.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InBackgroundWells_LessThan.Name = "treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InBackgroundWells_LessThan";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InBackgroundWells_LessThan.Text = "&Less than ___%...";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InBackgroundWells_LessThan.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InLeachate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InLeachate_InMostRecentSample,
            this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InLeachate_InMostRecentSampleAndNotPreviously,
            this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InLeachate_GreaterThan,
            this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InLeachate_LessThan});
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InLeachate.Name = "treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InLeachate";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InLeachate.Text = "In &Leachate";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InLeachate_InMostRecentSample.Name = "treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InLeachate_InMostRecentSample";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InLeachate_InMostRecentSample.Text = "In Most &Recent Sample";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InLeachate_InMostRecentSample.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InLeachate_InMostRecentSampleAndNotPreviously.Name = "treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InLeachate_InMostRecentSampleAndNotPreviously";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InLeachate_InMostRecentSampleAndNotPreviously.Text = "In Most Recent Sample and &Not Previously";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InLeachate_InMostRecentSampleAndNotPreviously.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InLeachate_GreaterThan.Name = "treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InLeachate_GreaterThan";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InLeachate_GreaterThan.Text = "&Greater than ___%...";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InLeachate_GreaterThan.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InLeachate_LessThan.Name = "treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InLeachate_LessThan";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InLeachate_LessThan.Text = "&Less than ___%...";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InLeachate_LessThan.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InBackgroundWells,
            this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InLeachate});
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect.Name = "treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect.Text = "Is &Non-Detect";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InBackgroundWells.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InBackgroundWells_InMostRecentSample,
            this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InBackgroundWells_InMostRecentSampleAndNotPreviously,
            this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InBackgroundWells_GreaterThan,
            this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InBackgroundWells_LessThan});
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InBackgroundWells.Name = "treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InBackgroundWells";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InBackgroundWells.Text = "In &Background Wells";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InBackgroundWells_InMostRecentSample.Name = "treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InBackgroundWells_InMostRecentSample";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InBackgroundWells_InMostRecentSample.Text = "In Most &Recent Sample";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InBackgroundWells_InMostRecentSample.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InBackgroundWells_InMostRecentSampleAndNotPreviously.Name = "treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InBackgroundWells_InMostRecentSampleAndNotPreviously";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InBackgroundWells_InMostRecentSampleAndNotPreviously.Text = "In Most Recent Sample and &Not Previously";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InBackgroundWells_InMostRecentSampleAndNotPreviously.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InBackgroundWells_GreaterThan.Name = "treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InBackgroundWells_GreaterThan";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InBackgroundWells_GreaterThan.Text = "&Greater than ___%...";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InBackgroundWells_GreaterThan.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InBackgroundWells_LessThan.Name = "treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InBackgroundWells_LessThan";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InBackgroundWells_LessThan.Text = "&Less than ___%...";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InBackgroundWells_LessThan.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InLeachate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSample,
            this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSampleAndNotPreviously,
            this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InLeachate_GreaterThan,
            this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InLeachate_LessThan});
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InLeachate.Name = "treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InLeachate";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InLeachate.Text = "In &Leachate";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSample.Name = "treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSample";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSample.Text = "In Most &Recent Sample";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSample.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSampleAndNotPreviously.Name = "treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSampleAndNotPreviously";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSampleAndNotPreviously.Text = "In Most Recent Sample and &Not Previously";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSampleAndNotPreviously.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InLeachate_GreaterThan.Name = "treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InLeachate_GreaterThan";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InLeachate_GreaterThan.Text = "&Greater than ___%...";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InLeachate_GreaterThan.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InLeachate_LessThan.Name = "treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InLeachate_LessThan";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InLeachate_LessThan.Text = "&Less than ___%...";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InLeachate_LessThan.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.toolStripSeparator30.Name = "toolStripSeparator30";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsVOC.Name = "treeViewMenuStrip_DeSelect_Where_Constituent_IsVOC";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsVOC.Text = "Is &VOC per definitions file util\\not_voc.txt";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsVOC.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNotVOC.Name = "treeViewMenuStrip_DeSelect_Where_Constituent_IsNotVOC";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNotVOC.Text = "Is N&ot VOC per definitions file util\\not_voc.txt";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNotVOC.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_DeSelect_WherePair.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.treeViewMenuStrip_DeSelect_Where_Pair_IsDetect,
            this.treeViewMenuStrip_DeSelect_Where_Pair_IsNonDetect,
            this.toolStripSeparator31,
            this.treeViewMenuStrip_DeSelect_Where_Pair_IsSignificantInSummaryTable,
            this.treeViewMenuStrip_DeSelect_Where_Pair_IsNotSignificantInSummaryTable,
            this.toolStripSeparator32,
            this.treeViewMenuStrip_DeSelect_Where_Pair_IsSelectedInView,
            this.treeViewMenuStrip_DeSelect_Where_Pair_IsNotSelectedInView,
            this.toolStripSeparator33,
            this.treeViewMenuStrip_DeSelect_Where_Pair_HasDataOnDate,
            this.treeViewMenuStrip_DeSelect_Where_Pair_HasNoDataOnDate});
			this.treeViewMenuStrip_DeSelect_WherePair.Name = "treeViewMenuStrip_DeSelect_WherePair";
			this.treeViewMenuStrip_DeSelect_WherePair.Text = "Where Constituent/Well &Pair";
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsDetect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.treeViewMenuStrip_DeSelect_Where_Pair_IsDetect_InMostRecentSample,
            this.treeViewMenuStrip_DeSelect_Where_Pair_IsDetect_InMostRecentSampleAndNotPreviously,
            this.treeViewMenuStrip_DeSelect_Where_Pair_IsDetect_GreaterThan,
            this.treeViewMenuStrip_DeSelect_Where_Pair_IsDetect_LessThan});
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsDetect.Name = "treeViewMenuStrip_DeSelect_Where_Pair_IsDetect";
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsDetect.Text = "Is &Detect";
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsDetect_InMostRecentSample.Name = "treeViewMenuStrip_DeSelect_Where_Pair_IsDetect_InMostRecentSample";
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsDetect_InMostRecentSample.Text = "In Most &Recent Sample";
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsDetect_InMostRecentSample.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsDetect_InMostRecentSampleAndNotPreviously.Name = "treeViewMenuStrip_DeSelect_Where_Pair_IsDetect_InMostRecentSampleAndNotPreviously";
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsDetect_InMostRecentSampleAndNotPreviously.Text = "In Most Recent Sample and &Not Previously";
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsDetect_InMostRecentSampleAndNotPreviously.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsDetect_GreaterThan.Name = "treeViewMenuStrip_DeSelect_Where_Pair_IsDetect_GreaterThan";
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsDetect_GreaterThan.Text = "&Greater than ___%...";
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsDetect_GreaterThan.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsDetect_LessThan.Name = "treeViewMenuStrip_DeSelect_Where_Pair_IsDetect_LessThan";
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsDetect_LessThan.Text = "&Less than ___%...";
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsDetect_LessThan.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsNonDetect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.treeViewMenuStrip_DeSelect_Where_Pair_IsNonDetect_InMostRecentSample,
            this.treeViewMenuStrip_DeSelect_Where_Pair_IsNonDetect_InMostRecentSampleAndNotPreviously,
            this.treeViewMenuStrip_DeSelect_Where_Pair_IsNonDetect_GreaterThan,
            this.treeViewMenuStrip_DeSelect_Where_Pair_IsNonDetect_LessThan});
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsNonDetect.Name = "treeViewMenuStrip_DeSelect_Where_Pair_IsNonDetect";
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsNonDetect.Text = "Is &Non-Detect";
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsNonDetect_InMostRecentSample.Name = "treeViewMenuStrip_DeSelect_Where_Pair_IsNonDetect_InMostRecentSample";
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsNonDetect_InMostRecentSample.Text = "In Most &Recent Sample";
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsNonDetect_InMostRecentSample.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsNonDetect_InMostRecentSampleAndNotPreviously.Name = "treeViewMenuStrip_DeSelect_Where_Pair_IsNonDetect_InMostRecentSampleAndNotPreviously";
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsNonDetect_InMostRecentSampleAndNotPreviously.Text = "In Most Recent Sample and &Not Previously";
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsNonDetect_InMostRecentSampleAndNotPreviously.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsNonDetect_GreaterThan.Name = "treeViewMenuStrip_DeSelect_Where_Pair_IsNonDetect_GreaterThan";
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsNonDetect_GreaterThan.Text = "&Greater than ___%...";
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsNonDetect_GreaterThan.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsNonDetect_LessThan.Name = "treeViewMenuStrip_DeSelect_Where_Pair_IsNonDetect_LessThan";
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsNonDetect_LessThan.Text = "&Less than ___%...";
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsNonDetect_LessThan.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.toolStripSeparator31.Name = "toolStripSeparator31";
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsSignificantInSummaryTable.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.noSummaryTablesExistToolStripMenuItem2});
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsSignificantInSummaryTable.Name = "treeViewMenuStrip_DeSelect_Where_Pair_IsSignificantInSummaryTable";
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsSignificantInSummaryTable.Text = "Is &Significant in Summary Table";
			this.noSummaryTablesExistToolStripMenuItem2.Name = "noSummaryTablesExistToolStripMenuItem2";
			this.noSummaryTablesExistToolStripMenuItem2.Text = "No Summary Tables Exist";
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsNotSignificantInSummaryTable.Name = "treeViewMenuStrip_DeSelect_Where_Pair_IsNotSignificantInSummaryTable";
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsNotSignificantInSummaryTable.Text = "Is N&ot Significant in Summary Table";
			this.toolStripSeparator32.Name = "toolStripSeparator32";
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsSelectedInView.Name = "treeViewMenuStrip_DeSelect_Where_Pair_IsSelectedInView";
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsSelectedInView.Text = "Is Selected in &View";
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsNotSelectedInView.Name = "treeViewMenuStrip_DeSelect_Where_Pair_IsNotSelectedInView";
			this.treeViewMenuStrip_DeSelect_Where_Pair_IsNotSelectedInView.Text = "Is Not S&elected in View";
			this.toolStripSeparator33.Name = "toolStripSeparator33";
			this.treeViewMenuStrip_DeSelect_Where_Pair_HasDataOnDate.Name = "treeViewMenuStrip_DeSelect_Where_Pair_HasDataOnDate";
			this.treeViewMenuStrip_DeSelect_Where_Pair_HasDataOnDate.Text = "&Has Data in Specified Date Range...";
			this.treeViewMenuStrip_DeSelect_Where_Pair_HasDataOnDate.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_DeSelect_Where_Pair_HasNoDataOnDate.Name = "treeViewMenuStrip_DeSelect_Where_Pair_HasNoDataOnDate";
			this.treeViewMenuStrip_DeSelect_Where_Pair_HasNoDataOnDate.Text = "Has No Data in Specified Date Range...";
			this.treeViewMenuStrip_DeSelect_Where_Pair_HasNoDataOnDate.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.toolStripSeparator34.Name = "toolStripSeparator34";
			this.treeViewMenuStrip_Deselect100percentND.Name = "treeViewMenuStrip_Deselect100percentND";
			this.treeViewMenuStrip_Deselect100percentND.Text = "Pairs with 100% Non-Detects";
			this.treeViewMenuStrip_Deselect100percentND.Click += new System.EventHandler(this.treeViewMenuStrip_Deselect100percentND_Click);
			this.treeViewMenuStrip_InvertSelections.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.treeViewMenuStrip_InvertSelections_Constituents,
            this.treeViewMenuStrip_InvertSelections_Wells});
			this.treeViewMenuStrip_InvertSelections.Name = "treeViewMenuStrip_InvertSelections";
			this.treeViewMenuStrip_InvertSelections.Text = "&Invert Selections";
			this.treeViewMenuStrip_InvertSelections_Constituents.Name = "treeViewMenuStrip_InvertSelections_Constituents";
			this.treeViewMenuStrip_InvertSelections_Constituents.Text = "&Constituents";
			this.treeViewMenuStrip_InvertSelections_Constituents.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_InvertSelections_Wells.Name = "treeViewMenuStrip_InvertSelections_Wells";
			this.treeViewMenuStrip_InvertSelections_Wells.Text = "&Wells";
			this.treeViewMenuStrip_InvertSelections_Wells.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.toolStripSeparator35.Name = "toolStripSeparator35";
			this.treeViewMenuStrip_ExpandAll.Name = "treeViewMenuStrip_ExpandAll";
			this.treeViewMenuStrip_ExpandAll.Text = "&Expand All";
			this.treeViewMenuStrip_ExpandAll.Click += new System.EventHandler(this.mnuTreeView_Click);
			this.treeViewMenuStrip_CollapseAll.Name = "treeViewMenuStrip_CollapseAll";
			this.treeViewMenuStrip_CollapseAll.Text = "&Collapse All";
			this.treeViewMenuStrip_CollapseAll.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// treeViewMenuStripWells
			// 
			this.treeViewMenuStripWells.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.treeViewMenuStripWell_Select,
            this.treeViewMenuStripWell_DeSelect});
			this.treeViewMenuStripWells.Name = "treeViewMenuStripWells";
			this.treeViewMenuStripWell_Select.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.treeViewMenuStripWell_Select_All,
            this.treeViewMenuStripWell_Select_Above,
            this.treeViewMenuStripWell_Select_Below});
			this.treeViewMenuStripWell_Select.Name = "treeViewMenuStripWell_Select";
			this.treeViewMenuStripWell_Select.Text = "&Select";
			this.treeViewMenuStripWell_Select_All.Name = "treeViewMenuStripWell_Select_All";
			this.treeViewMenuStripWell_Select_All.Text = "&All";
			this.treeViewMenuStripWell_Select_All.Click += new System.EventHandler(this.mnuTreeViewWell_Click);
			this.treeViewMenuStripWell_Select_Above.Name = "treeViewMenuStripWell_Select_Above";
			this.treeViewMenuStripWell_Select_Above.Text = "A&bove";
			this.treeViewMenuStripWell_Select_Above.Click += new System.EventHandler(this.mnuTreeViewWell_Click);
			this.treeViewMenuStripWell_Select_Below.Name = "treeViewMenuStripWell_Select_Below";
			this.treeViewMenuStripWell_Select_Below.Text = "&Below";
			this.treeViewMenuStripWell_Select_Below.Click += new System.EventHandler(this.mnuTreeViewWell_Click);
			this.treeViewMenuStripWell_DeSelect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.treeViewMenuStripWell_DeSelect_All,
            this.treeViewMenuStripWell_DeSelect_Above,
            this.treeViewMenuStripWell_DeSelect_Below});
			this.treeViewMenuStripWell_DeSelect.Name = "treeViewMenuStripWell_DeSelect";
			this.treeViewMenuStripWell_DeSelect.Text = "&Deselect";
			this.treeViewMenuStripWell_DeSelect_All.Name = "treeViewMenuStripWell_DeSelect_All";
			this.treeViewMenuStripWell_DeSelect_All.Text = "&All";
			this.treeViewMenuStripWell_DeSelect_All.Click += new System.EventHandler(this.mnuTreeViewWell_Click);
			this.treeViewMenuStripWell_DeSelect_Above.Name = "treeViewMenuStripWell_DeSelect_Above";
			this.treeViewMenuStripWell_DeSelect_Above.Text = "A&bove";
			this.treeViewMenuStripWell_DeSelect_Above.Click += new System.EventHandler(this.mnuTreeViewWell_Click);
			this.treeViewMenuStripWell_DeSelect_Below.Name = "treeViewMenuStripWell_DeSelect_Below";
			this.treeViewMenuStripWell_DeSelect_Below.Text = "&Below";
			this.treeViewMenuStripWell_DeSelect_Below.Click += new System.EventHandler(this.mnuTreeViewWell_Click);
			// 
			// toolTipConstituents
			// 
			this.toolTipConstituents.IsBalloon = true;
			// 
			// View
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(920, 544);
			this.Controls.Add(this.lblSaving);
			this.Controls.Add(this.btnReset);
			this.Controls.Add(this.rbtnAltVals);
			this.Controls.Add(this.rbtnOrigVals);
			this.Controls.Add(this.lblSummaryStats);
			this.Controls.Add(this.treeviewGroup);
			this.Controls.Add(this.clbObs);
			this.Controls.Add(this.lblHdrFlags);
			this.Controls.Add(this.lblHdrDate);
			this.Controls.Add(this.lblHdrLocation);
			this.Controls.Add(this.clbDates2);
			this.Controls.Add(this.clbDates);
			this.Controls.Add(this.clbWells);
			this.Controls.Add(this.cmbxConstituent);
			this.Controls.Add(this.menuStrip1);
			this.MainMenuStrip = this.menuStrip1;
			this.MinimumSize = new System.Drawing.Size(640, 400);
			this.Name = "View";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Belrilin - No data file selected";
			this.Activated += new System.EventHandler(this.view_Activated);
			this.Deactivate += new System.EventHandler(this.View_Deactivate);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.View_FormClosing);
			this.Shown += new System.EventHandler(this.View_Shown);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.View_HelpRequested);
			this.MouseEnter += new System.EventHandler(this.View_MouseEnter);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.View_MouseMove);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.WellMenuStrip.ResumeLayout(false);
			this.DateMenuStrip.ResumeLayout(false);
			this.obsMenuStrip.ResumeLayout(false);
			this.treeViewMenuStrip.ResumeLayout(false);
			this.treeViewMenuStripWells.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private System.ComponentModel.IContainer components = null;
		internal System.Windows.Forms.MenuStrip menuStrip1;
		internal System.Windows.Forms.ComboBox cmbxConstituent;
		internal System.Windows.Forms.CheckedListBox clbWells;
		internal System.Windows.Forms.CheckedListBox clbDates;
		internal System.Windows.Forms.CheckedListBox clbDates2;
		internal System.Windows.Forms.Label lblHdrLocation;
		internal System.Windows.Forms.Label lblHdrDate;
		internal System.Windows.Forms.Label lblHdrFlags;
		internal System.Windows.Forms.CheckedListBox clbObs;
		internal System.Windows.Forms.Label lblSummaryStats;
		internal System.Windows.Forms.RadioButton rbtnOrigVals;
		internal System.Windows.Forms.RadioButton rbtnAltVals;
		internal System.Windows.Forms.Button btnReset;
		internal System.Windows.Forms.Label lblSaving;
		internal System.Windows.Forms.ToolTip toolTip1;
		internal System.Windows.Forms.ToolTip toolTipConstituents;
		internal System.Windows.Forms.ContextMenuStrip WellMenuStrip;
		internal System.Windows.Forms.ContextMenuStrip DateMenuStrip;
		internal System.Windows.Forms.ContextMenuStrip obsMenuStrip;
		internal System.Windows.Forms.ContextMenuStrip treeViewMenuStrip;
		internal System.Windows.Forms.ContextMenuStrip treeViewMenuStripWells;
		internal System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		internal System.Windows.Forms.ToolStripMenuItem mnuFile_SelectData;
		internal System.Windows.Forms.ToolStripMenuItem mnuFile_New;
		internal System.Windows.Forms.ToolStripMenuItem mnuFile_Import_FlatFile;
		internal System.Windows.Forms.ToolStripMenuItem mnuFile_Import_BelrilinFormat;
		internal System.Windows.Forms.ToolStripMenuItem mnuFile_Import_DumpStat;
		internal System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		internal System.Windows.Forms.ToolStripMenuItem mnuFile_CreateEmpty;
		internal System.Windows.Forms.ToolStripMenuItem mnuFile_Append;
		internal System.Windows.Forms.ToolStripMenuItem mnuFile_Edit;
		internal System.Windows.Forms.ToolStripMenuItem mnuFile_Export;
		internal System.Windows.Forms.ToolStripMenuItem mnuFile_Export_FlatFile;
		internal System.Windows.Forms.ToolStripMenuItem mnuFile_Export_BelrilinFile;
		internal System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		internal System.Windows.Forms.ToolStripMenuItem mnuFile_SaveAll;
		internal System.Windows.Forms.ToolStripMenuItem mnuFile_ShowDataFileInFolder;
		internal System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		internal System.Windows.Forms.ToolStripMenuItem mnuFile_Exit;
		internal System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
		internal System.Windows.Forms.ToolStripMenuItem mnuFile_NewView;
		internal System.Windows.Forms.ToolStripMenuItem mnuFile_SelectView;
		internal System.Windows.Forms.ToolStripMenuItem mnuFile_SaveView;
		internal System.Windows.Forms.ToolStripMenuItem mnuFile_SaveViewAs;
		internal System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		internal System.Windows.Forms.ToolStripMenuItem mnuFile_ExportSelectedData;
		internal System.Windows.Forms.ToolStripMenuItem mnuFile_Reports;
		internal System.Windows.Forms.ToolStripMenuItem mnuFile_Print;
		internal System.Windows.Forms.ToolStripMenuItem selectionsMenuStrip_Reports_Constituents;
		internal System.Windows.Forms.ToolStripMenuItem listSelectedConstituentWellPairsToolStripMenuItem;
		internal System.Windows.Forms.ToolStripMenuItem selectionsMenuStrip_Reports_Pairs_SortByConstituent;
		internal System.Windows.Forms.ToolStripMenuItem selectionsMenuStrip_Reports_Pairs_SortByWell;
		internal System.Windows.Forms.ToolStripMenuItem analysisToolStripMenuItem;
		internal System.Windows.Forms.ToolStripMenuItem mnuGraph;
		internal System.Windows.Forms.ToolStripMenuItem mnuGraph_TimeSeries;
		internal System.Windows.Forms.ToolStripMenuItem mnuGraph_TimeSeriesSemiLog;
		internal System.Windows.Forms.ToolStripMenuItem mnuGraph_MultipleConstituentTimeSeries;
		internal System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		internal System.Windows.Forms.ToolStripMenuItem mnuGraph_BoxPlot;
		internal System.Windows.Forms.ToolStripMenuItem mnuGraph_BackgroundBoxPlot;
		internal System.Windows.Forms.ToolStripMenuItem mnuGraph_AnnualBoxPlot;
		internal System.Windows.Forms.ToolStripMenuItem mnuGraph_SeasonalBoxPlot;
		internal System.Windows.Forms.ToolStripMenuItem mnuGraph_Histogram;
		internal System.Windows.Forms.ToolStripMenuItem mnuGraph_ProbabilityPlot;
		internal System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		internal System.Windows.Forms.ToolStripMenuItem mnuGraph_Outliers;
		internal System.Windows.Forms.ToolStripMenuItem mnuGraph_RankVonNeumann;
		internal System.Windows.Forms.ToolStripMenuItem mnuGraph_Seasonality;
		internal System.Windows.Forms.ToolStripMenuItem mnuGraph_SeasonalityCombined;
		internal System.Windows.Forms.ToolStripMenuItem mnuNormality;
		internal System.Windows.Forms.ToolStripMenuItem mnuGraph_NormalityShapiroWilkAlpha001;
		internal System.Windows.Forms.ToolStripMenuItem mnuGraph_NormalityShapiroWilkAlpha005;
		internal System.Windows.Forms.ToolStripMenuItem mnuGraph_NormalityShapiroWilkAlpha010;
		internal System.Windows.Forms.ToolStripMenuItem mnuGraph_NormalityShapiroWilkAlphaBasedOnN;
		internal System.Windows.Forms.ToolStripMenuItem mnuGraph_NormalityChiSquare;
		internal System.Windows.Forms.ToolStripMenuItem mnuGraph_NormalityCoefficientOfVariation;
		internal System.Windows.Forms.ToolStripMenuItem mnuGraph_SummaryReport;
		internal System.Windows.Forms.ToolStripMenuItem mnuGraph_LevenesInterwell;
		internal System.Windows.Forms.ToolStripMenuItem mnuGraph_LevenesIntrawell;
		internal System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		internal System.Windows.Forms.ToolStripMenuItem mnuGraph_PiperDiagram;
		internal System.Windows.Forms.ToolStripMenuItem mnuGraph_StiffDiagram;
		internal System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
		internal System.Windows.Forms.ToolStripMenuItem mnuGraph_Configure;
		internal System.Windows.Forms.ToolStripMenuItem mnuIntra;
		internal System.Windows.Forms.ToolStripMenuItem mnuIntra_ControlChart;
		internal System.Windows.Forms.ToolStripMenuItem mnuIntra_PredictionLimit;
		internal System.Windows.Forms.ToolStripMenuItem mnuIntra_ToleranceLimit;
		internal System.Windows.Forms.ToolStripMenuItem mnuIntra_MannWhitney;
		internal System.Windows.Forms.ToolStripMenuItem mnuIntra_Welchs;
		internal System.Windows.Forms.ToolStripMenuItem mnuIntra_RankSum;
		internal System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
		internal System.Windows.Forms.ToolStripMenuItem mnuIntra_Regression;
		internal System.Windows.Forms.ToolStripMenuItem mnuIntra_SensSlope;
		internal System.Windows.Forms.ToolStripMenuItem mnuIntra_SeasonalKendall;
		internal System.Windows.Forms.ToolStripMenuItem mnuIntra_Residuals;
		internal System.Windows.Forms.ToolStripMenuItem mnuIntra_ResidualsScatterVsTime;
		internal System.Windows.Forms.ToolStripMenuItem mnuIntra_ResidualsScatterVsPredicted;
		internal System.Windows.Forms.ToolStripMenuItem mnuIntra_ResidualsProbabilityPlot;
		internal System.Windows.Forms.ToolStripMenuItem mnuIntra_ResidualsRankVonNeumann;
		internal System.Windows.Forms.ToolStripMenuItem mnuInter;
		internal System.Windows.Forms.ToolStripMenuItem mnuInter_ControlChart;
		internal System.Windows.Forms.ToolStripMenuItem mnuInter_PredictionLimit;
		internal System.Windows.Forms.ToolStripMenuItem mnuInter_ToleranceLimit;
		internal System.Windows.Forms.ToolStripMenuItem mnuInter_MannWhitney;
		internal System.Windows.Forms.ToolStripMenuItem mnuInter_Welchs;
		internal System.Windows.Forms.ToolStripMenuItem mnuInter_ANOVA;
		internal System.Windows.Forms.ToolStripMenuItem mnuComplianceLimits;
		internal System.Windows.Forms.ToolStripMenuItem mnuComplianceLimits_ConfidenceInterval;
		internal System.Windows.Forms.ToolStripMenuItem mnuComplianceLimits_ToleranceInterval;
		internal System.Windows.Forms.ToolStripMenuItem mnuScreening;
		internal System.Windows.Forms.ToolStripMenuItem mnuScreening_IntrawellCAScreening;
		internal System.Windows.Forms.ToolStripMenuItem mnuScreening_InterwellCAScreening;
		internal System.Windows.Forms.ToolStripMenuItem mnuScreening_DoubleQuantificationScreening;
		internal System.Windows.Forms.ToolStripMenuItem mnuScreening_TVOCScreening;
		internal System.Windows.Forms.ToolStripMenuItem mnuScreening_DataScreeningDetects;
		internal System.Windows.Forms.ToolStripMenuItem mnuScreening_DataScreeningDetectsAndTraces;
		internal System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
		internal System.Windows.Forms.ToolStripMenuItem mnuOptionsConfigureBelrilin;
		internal System.Windows.Forms.ToolStripMenuItem mnuOptions_background;
		internal System.Windows.Forms.ToolStripMenuItem mnuOptions_powerCurvesAndSiteWideFalsePositives;
		internal System.Windows.Forms.ToolStripMenuItem mnuOptions_ShowLog;
		internal System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
		internal System.Windows.Forms.ToolStripMenuItem mnuOptions_EPA;
		internal System.Windows.Forms.ToolStripMenuItem mnuOptions_UG;
		internal System.Windows.Forms.ToolStripMenuItem mnuOptions_CA;
		internal System.Windows.Forms.ToolStripMenuItem mnuOptions_ASTM;
		internal System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		internal System.Windows.Forms.ToolStripMenuItem mnuHelp_Contents;
		internal System.Windows.Forms.ToolStripMenuItem mnuHelp_ContextSensitive;
		internal System.Windows.Forms.ToolStripMenuItem mnuHelp_PrintableManual;
		internal System.Windows.Forms.ToolStripMenuItem mnuHelp_StatisticalWriteUp;
		internal System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
		internal System.Windows.Forms.ToolStripMenuItem mnuHelp_Startup;
		internal System.Windows.Forms.ToolStripMenuItem aboutBelrilinToolStripMenuItem;
		internal System.Windows.Forms.ToolStripMenuItem mnuWell_Select_All;
		internal System.Windows.Forms.ToolStripMenuItem mnuWell_Select_Above;
		internal System.Windows.Forms.ToolStripMenuItem mnuWell_Select_Below;
		internal System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
		internal System.Windows.Forms.ToolStripMenuItem mnuWell_Deselect_All;
		internal System.Windows.Forms.ToolStripMenuItem mnuWell_Deselect_Above;
		internal System.Windows.Forms.ToolStripMenuItem mnuWell_Deselect_Below;
		internal System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
		internal System.Windows.Forms.ToolStripMenuItem mnuWell_Summary;
		internal System.Windows.Forms.ToolStripMenuItem mnuWell_LargeWindow;
		internal System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
		internal System.Windows.Forms.ToolStripMenuItem mnuWell_ChangeGradient;
		internal System.Windows.Forms.ToolStripMenuItem mnuDate_Select_All;
		internal System.Windows.Forms.ToolStripMenuItem mnuDate_Select_Above;
		internal System.Windows.Forms.ToolStripMenuItem mnuDate_Select_Below;
		internal System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
		internal System.Windows.Forms.ToolStripMenuItem mnuDate_Deselect_All;
		internal System.Windows.Forms.ToolStripMenuItem mnuDate_Deselect_Above;
		internal System.Windows.Forms.ToolStripMenuItem mnuDate_Deselect_Below;
		internal System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
		internal System.Windows.Forms.ToolStripMenuItem mnuDate_Summary;
		internal System.Windows.Forms.ToolStripMenuItem mnuDate_LargeWindow;
		internal System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
		internal System.Windows.Forms.ToolStripMenuItem mnuDate_backgroundCompliance;
		internal System.Windows.Forms.ToolStripMenuItem mnuObs_Select_All;
		internal System.Windows.Forms.ToolStripMenuItem mnuObs_Select_Above;
		internal System.Windows.Forms.ToolStripMenuItem mnuObs_Select_Below;
		internal System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
		internal System.Windows.Forms.ToolStripMenuItem mnuObs_Deselect_All;
		internal System.Windows.Forms.ToolStripMenuItem mnuObs_Deselect_Above;
		internal System.Windows.Forms.ToolStripMenuItem mnuObs_Deselect_Below;
		internal System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
		internal System.Windows.Forms.ToolStripMenuItem mnuObs_Summary;
		internal System.Windows.Forms.ToolStripMenuItem mnuObs_LargeWindow;
		internal System.Windows.Forms.ToolStripMenuItem mnuObs_SelectByFlag;
		internal System.Windows.Forms.ToolStripMenuItem mnuObs_DeselectByFlag;
		internal System.Windows.Forms.ToolStripSeparator toolStripSeparator20;
		internal System.Windows.Forms.ToolStripMenuItem mnuObs_SortBy;
		internal System.Windows.Forms.ToolStripMenuItem mnuObs_SortBy_SelectedNot;
		internal System.Windows.Forms.ToolStripMenuItem mnuObs_SortBy_WellName;
		internal System.Windows.Forms.ToolStripMenuItem mnuObs_SortBy_Date;
		internal System.Windows.Forms.ToolStripMenuItem mnuObs_SortBy_Value;
		internal System.Windows.Forms.ToolStripMenuItem mnuObs_SortBy_AltVal;
		internal System.Windows.Forms.ToolStripMenuItem mnuObs_SortBy_Flags;
		internal System.Windows.Forms.ToolStripMenuItem mnuObs_SortBy_Gradient;
		internal System.Windows.Forms.ToolStripMenuItem mnuObs_AlternateValues;
		internal System.Windows.Forms.ToolStripMenuItem mnuObs_AlternateValues_OriginalValues;
		internal System.Windows.Forms.ToolStripMenuItem mnuObs_AlternateValues_AltValuesIntoOriginalValues;
		internal System.Windows.Forms.ToolStripMenuItem mnuObs_AlternateValues_QuantifiedNDs;
		internal System.Windows.Forms.ToolStripSeparator toolStripSeparator21;
		internal System.Windows.Forms.ToolStripMenuItem mnuObs_AlternateValues_Deseasonalize;
		internal System.Windows.Forms.ToolStripMenuItem mnuObs_AlternateValues_Detrend;
		internal System.Windows.Forms.ToolStripMenuItem mnuObs_AlternateValues_Detrend_SensSlope;
		internal System.Windows.Forms.ToolStripMenuItem mnuObs_AlternateValues_Detrend_LeastSquare;
		internal System.Windows.Forms.ToolStripMenuItem mnuObs_AlternateValues_FlowAdjust;
		internal System.Windows.Forms.ToolStripMenuItem mnuObs_AlternateValues_Transform;
		internal System.Windows.Forms.ToolStripMenuItem mnuObs_AlternateValues_Transform_NaturalLog;
		internal System.Windows.Forms.ToolStripMenuItem mnuObs_AlternateValues_Transform_Power;
		internal System.Windows.Forms.ToolStripMenuItem mnuObs_AlternateValues_Transform_Multiply;
		internal System.Windows.Forms.ToolStripMenuItem mnuObs_AlternateValues_Transform_Add;
		internal System.Windows.Forms.ToolStripMenuItem mnuObs_AlternateValues_Transform_Residuals;
		internal System.Windows.Forms.ToolStripSeparator toolStripSeparator22;
		internal System.Windows.Forms.ToolStripMenuItem mnuObs_AlternateValues_Export;
		internal System.Windows.Forms.ToolStripSeparator toolStripSeparator23;
		internal System.Windows.Forms.ToolStripMenuItem mnuObs_Edit_View;
		internal System.Windows.Forms.ToolStripMenuItem mnuObs_Edit_DB;
		internal System.Windows.Forms.ToolStripMenuItem mnuObs_Add_DB;
		internal System.Windows.Forms.ToolStripMenuItem mnuObs_Delete_DB;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Select;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Select_AllWellsForThisConstituent;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Select_Above;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Select_Below;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Select_Everything;
		internal System.Windows.Forms.ToolStripSeparator toolStripSeparator24;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Select_WhereConstituent;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Select_Where_Constituent_IsDetect;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Select_Where_Constituent_IsDetect_InBackgroundWells;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Select_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSample;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Select_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSampleAndNotPreviously;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Select_Where_Constituent_IsDetect_InBackgroundWells_GreaterThan;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Select_Where_Constituent_IsDetect_InBackgroundWells_LessThan;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Select_Where_Constituent_IsDetect_InLeachate;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Select_Where_Constituent_IsDetect_InLeachate_InMostRecentSample;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Select_Where_Constituent_IsDetect_InLeachate_InMostRecentSampleAndNotPreviously;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Select_Where_Constituent_IsDetect_InLeachate_GreaterThan;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Select_Where_Constituent_IsDetect_InLeachate_LessThan;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Select_Where_Constituent_IsNonDetect;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackgroundWells;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackgroundWells_InMostRecentSample;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackgroundWells_InMostRecentSampleAndNotPreviously;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackgroundWells_GreaterThan;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackgroundWells_LessThan;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InLeachate;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSample;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSampleAndNotPreviously;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InLeachate_GreaterThan;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InLeachate_LessThan;
		internal System.Windows.Forms.ToolStripSeparator toolStripSeparator25;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Select_Where_Constituent_IsVOC;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Select_Where_Constituent_IsNotVOC;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Select_WherePair;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Select_Where_Pair_IsDetect;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Select_Where_Pair_IsDetect_InMostRecentSample;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Select_Where_Pair_IsDetect_InMostRecentSampleAndNotPreviously;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Select_Where_Pair_IsDetect_GreaterThan;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Select_Where_Pair_IsDetect_LessThan;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Select_Where_Pair_IsNonDetect;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Select_Where_Pair_IsNonDetect_InMostRecentSample;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Select_Where_Pair_IsNonDetect_InMostRecentSampleAndNotPreviously;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Select_Where_Pair_IsNonDetect_GreaterThan;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Select_Where_Pair_IsNonDetect_LessThan;
		internal System.Windows.Forms.ToolStripSeparator toolStripSeparator26;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Select_Where_Pair_IsSignificantInSummaryTable;
		internal System.Windows.Forms.ToolStripMenuItem noSummaryTablesExistToolStripMenuItem;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Select_Where_Pair_IsNotSignificantInSummaryTable;
		internal System.Windows.Forms.ToolStripMenuItem noSummaryTablesExistToolStripMenuItem1;
		internal System.Windows.Forms.ToolStripSeparator toolStripSeparator27;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Select_Where_Pair_IsSelectedInView;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Select_Where_Pair_IsNotSelectedInView;
		internal System.Windows.Forms.ToolStripSeparator toolStripSeparator28;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Select_Where_Pair_HasDataOnDate;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Select_Where_Pair_HasNoDataOnDate;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_DeSelect;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_DeSelect_AllWellsForThisConstituent;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_DeSelect_Above;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_DeSelect_Below;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_DeSelect_Everything;
		internal System.Windows.Forms.ToolStripSeparator toolStripSeparator29;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_DeSelect_WhereConstituent;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InBackgroundWells;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSample;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSampleAndNotPreviously;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InBackgroundWells_GreaterThan;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InBackgroundWells_LessThan;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InLeachate;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InLeachate_InMostRecentSample;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InLeachate_InMostRecentSampleAndNotPreviously;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InLeachate_GreaterThan;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InLeachate_LessThan;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InBackgroundWells;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InBackgroundWells_InMostRecentSample;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InBackgroundWells_InMostRecentSampleAndNotPreviously;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InBackgroundWells_GreaterThan;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InBackgroundWells_LessThan;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InLeachate;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSample;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSampleAndNotPreviously;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InLeachate_GreaterThan;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InLeachate_LessThan;
		internal System.Windows.Forms.ToolStripSeparator toolStripSeparator30;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_DeSelect_Where_Constituent_IsVOC;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_DeSelect_Where_Constituent_IsNotVOC;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_DeSelect_WherePair;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_DeSelect_Where_Pair_IsDetect;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_DeSelect_Where_Pair_IsDetect_InMostRecentSample;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_DeSelect_Where_Pair_IsDetect_InMostRecentSampleAndNotPreviously;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_DeSelect_Where_Pair_IsDetect_GreaterThan;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_DeSelect_Where_Pair_IsDetect_LessThan;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_DeSelect_Where_Pair_IsNonDetect;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_DeSelect_Where_Pair_IsNonDetect_InMostRecentSample;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_DeSelect_Where_Pair_IsNonDetect_InMostRecentSampleAndNotPreviously;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_DeSelect_Where_Pair_IsNonDetect_GreaterThan;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_DeSelect_Where_Pair_IsNonDetect_LessThan;
		internal System.Windows.Forms.ToolStripSeparator toolStripSeparator31;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_DeSelect_Where_Pair_IsSignificantInSummaryTable;
		internal System.Windows.Forms.ToolStripMenuItem noSummaryTablesExistToolStripMenuItem2;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_DeSelect_Where_Pair_IsNotSignificantInSummaryTable;
		internal System.Windows.Forms.ToolStripSeparator toolStripSeparator32;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_DeSelect_Where_Pair_IsSelectedInView;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_DeSelect_Where_Pair_IsNotSelectedInView;
		internal System.Windows.Forms.ToolStripSeparator toolStripSeparator33;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_DeSelect_Where_Pair_HasDataOnDate;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_DeSelect_Where_Pair_HasNoDataOnDate;
		internal System.Windows.Forms.ToolStripSeparator toolStripSeparator34;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_Deselect100percentND;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_InvertSelections;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_InvertSelections_Constituents;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_InvertSelections_Wells;
		internal System.Windows.Forms.ToolStripSeparator toolStripSeparator35;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_ExpandAll;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStrip_CollapseAll;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStripWell_Select;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStripWell_Select_All;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStripWell_Select_Above;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStripWell_Select_Below;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStripWell_DeSelect;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStripWell_DeSelect_All;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStripWell_DeSelect_Above;
		internal System.Windows.Forms.ToolStripMenuItem treeViewMenuStripWell_DeSelect_Below;

		internal bool bObservationsEdited;
		internal bool bViewChangedSinceSaved;
		internal int iRowNo;
		internal int iPageNo;
	}
}
