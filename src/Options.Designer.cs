namespace Belrilin
{
	partial class Options
	{
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnSaveSettingsAs = new System.Windows.Forms.Button();
			this.btnEditIni = new System.Windows.Forms.Button();
			this.btnLoadSavedSettings = new System.Windows.Forms.Button();
			this.maskedTextBox1 = new System.Windows.Forms.MaskedTextBox();
			this.label21 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.label24 = new System.Windows.Forms.Label();
			this.label25 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.label29 = new System.Windows.Forms.Label();
			this.label30 = new System.Windows.Forms.Label();
			this.label31 = new System.Windows.Forms.Label();
			this.label32 = new System.Windows.Forms.Label();
			this.label33 = new System.Windows.Forms.Label();
			this.label34 = new System.Windows.Forms.Label();
			this.label35 = new System.Windows.Forms.Label();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.label36 = new System.Windows.Forms.Label();
			this.label37 = new System.Windows.Forms.Label();
			this.label38 = new System.Windows.Forms.Label();
			this.label39 = new System.Windows.Forms.Label();
			this.label40 = new System.Windows.Forms.Label();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.contextMenuStripRetests = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuRetest_1of2 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuRetest_1of3 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuRetest_1of4 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuRetest_2of3 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuRetest_2of4 = new System.Windows.Forms.ToolStripMenuItem();
			this.label42 = new System.Windows.Forms.Label();
			this.label46 = new System.Windows.Forms.Label();
			this.label47 = new System.Windows.Forms.Label();
			this.label48 = new System.Windows.Forms.Label();
			this.label49 = new System.Windows.Forms.Label();
			this.label52 = new System.Windows.Forms.Label();
			this.label53 = new System.Windows.Forms.Label();
			this.label54 = new System.Windows.Forms.Label();
			this.label55 = new System.Windows.Forms.Label();
			this.label57 = new System.Windows.Forms.Label();
			this.label58 = new System.Windows.Forms.Label();
			this.label59 = new System.Windows.Forms.Label();
			this.label60 = new System.Windows.Forms.Label();
			this.label61 = new System.Windows.Forms.Label();
			this.label62 = new System.Windows.Forms.Label();
			this.label63 = new System.Windows.Forms.Label();
			this.groupBox13 = new System.Windows.Forms.GroupBox();
			this.label64 = new System.Windows.Forms.Label();
			this.label65 = new System.Windows.Forms.Label();
			this.label66 = new System.Windows.Forms.Label();
			this.label67 = new System.Windows.Forms.Label();
			this.groupBox14 = new System.Windows.Forms.GroupBox();
			this.groupBox15 = new System.Windows.Forms.GroupBox();
			this.label68 = new System.Windows.Forms.Label();
			this.label69 = new System.Windows.Forms.Label();
			this.groupBox16 = new System.Windows.Forms.GroupBox();
			this.label70 = new System.Windows.Forms.Label();
			this.label71 = new System.Windows.Forms.Label();
			this.label72 = new System.Windows.Forms.Label();
			this.groupBox17 = new System.Windows.Forms.GroupBox();
			this.label73 = new System.Windows.Forms.Label();
			this.label74 = new System.Windows.Forms.Label();
			this.label75 = new System.Windows.Forms.Label();
			this.label76 = new System.Windows.Forms.Label();
			this.label77 = new System.Windows.Forms.Label();
			this.label78 = new System.Windows.Forms.Label();
			this.label79 = new System.Windows.Forms.Label();
			this.comboBox19 = new System.Windows.Forms.ComboBox();
			this.groupBox18 = new System.Windows.Forms.GroupBox();
			this.label80 = new System.Windows.Forms.Label();
			this.label81 = new System.Windows.Forms.Label();
			this.btnPrintTab = new System.Windows.Forms.Button();
			this.printDocument1 = new System.Drawing.Printing.PrintDocument();
			this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
			this.lblInvisibleButtonTogglesEpaVsUG = new System.Windows.Forms.Label();
			this.btnDefaults = new System.Windows.Forms.Button();
			this.OtherTests = new System.Windows.Forms.TabPage();
			this.groupBox27 = new System.Windows.Forms.GroupBox();
			this.ot_cbxPiperCombineDates = new System.Windows.Forms.CheckBox();
			this.ot_cbxPiperCombineWells = new System.Windows.Forms.CheckBox();
			this.ot_cbxPiperCompareCationAnion = new System.Windows.Forms.CheckBox();
			this.ot_cbxPiperLabelConstituents = new System.Windows.Forms.CheckBox();
			this.ot_cbxPiperLabelAxes = new System.Windows.Forms.CheckBox();
			this.groupBox23 = new System.Windows.Forms.GroupBox();
			this.ot_mtbxAlpha = new System.Windows.Forms.MaskedTextBox();
			this.ot_cbxUseModifiedAlpha = new System.Windows.Forms.CheckBox();
			this.ot_cbx2Tail = new System.Windows.Forms.CheckBox();
			this.groupBox25 = new System.Windows.Forms.GroupBox();
			this.ot_mtbxNoOutliersLessThanThisTimesMedian = new System.Windows.Forms.MaskedTextBox();
			this.ot_cmbxRosnersAlpha = new System.Windows.Forms.ComboBox();
			this.ot_cmbxDixonsAlpha = new System.Windows.Forms.ComboBox();
			this.ot_cmbxNormalityAlpha = new System.Windows.Forms.ComboBox();
			this.ot_cmbxNormalityTest = new System.Windows.Forms.ComboBox();
			this.ot_cmbxOutlierCutoffN = new System.Windows.Forms.ComboBox();
			this.label85 = new System.Windows.Forms.Label();
			this.ot_cbxNoOutliersIfLessThan = new System.Windows.Forms.CheckBox();
			this.ot_lblRosnersAt = new System.Windows.Forms.Label();
			this.label56 = new System.Windows.Forms.Label();
			this.ot_cbxTestForNormality = new System.Windows.Forms.CheckBox();
			this.ot_cbxUseEpaToEstablishDixonRosnerSuspects = new System.Windows.Forms.CheckBox();
			this.ot_rbtnDixonsRosners = new System.Windows.Forms.RadioButton();
			this.ot_rbtnEPAOutlier = new System.Windows.Forms.RadioButton();
			this.Welchs = new System.Windows.Forms.TabPage();
			this.we_cmbxAlphaIntra = new System.Windows.Forms.ComboBox();
			this.label90 = new System.Windows.Forms.Label();
			this.we_lblIntra = new System.Windows.Forms.Label();
			this.we_cbxRemoveOutliers = new System.Windows.Forms.CheckBox();
			this.we_cbx2Tail = new System.Windows.Forms.CheckBox();
			this.we_cmbxNormalityAlpha = new System.Windows.Forms.ComboBox();
			this.we_cmbxNormalityTest = new System.Windows.Forms.ComboBox();
			this.we_cmbxTrendAlpha = new System.Windows.Forms.ComboBox();
			this.groupBox26 = new System.Windows.Forms.GroupBox();
			this.we_cmbxTransformation = new System.Windows.Forms.ComboBox();
			this.we_rbtnUseSpecificTransformation = new System.Windows.Forms.RadioButton();
			this.we_cbxUseBestWStat = new System.Windows.Forms.CheckBox();
			this.we_rbtnNeverTransform = new System.Windows.Forms.RadioButton();
			this.we_rbtnNaturalLogTransformationOnly = new System.Windows.Forms.RadioButton();
			this.we_rbtnUseLadderOfPowers = new System.Windows.Forms.RadioButton();
			this.we_cbxStopIfBackgroundTrend = new System.Windows.Forms.CheckBox();
			this.we_mtbxNPWhenNDsGreaterThan = new System.Windows.Forms.MaskedTextBox();
			this.label97 = new System.Windows.Forms.Label();
			this.we_cbxTestForNormality = new System.Windows.Forms.CheckBox();
			this.ANOVA = new System.Windows.Forms.TabPage();
			this.an_pictureBox1 = new System.Windows.Forms.PictureBox();
			this.an_cbxAlwaysNP = new System.Windows.Forms.CheckBox();
			this.an_mtbxAlpha = new System.Windows.Forms.MaskedTextBox();
			this.an_cbxUseModifiedAlpha = new System.Windows.Forms.CheckBox();
			this.an_cbx2Tail = new System.Windows.Forms.CheckBox();
			this.groupBox19 = new System.Windows.Forms.GroupBox();
			this.an_cmbxTransformation = new System.Windows.Forms.ComboBox();
			this.an_rbtnUseSpecificTransformation = new System.Windows.Forms.RadioButton();
			this.an_cbxUseBestWStat = new System.Windows.Forms.CheckBox();
			this.an_rbtnNeverTransform = new System.Windows.Forms.RadioButton();
			this.an_rbtnNaturalLogTransformationOnly = new System.Windows.Forms.RadioButton();
			this.an_rbtnUseLadderOfPowers = new System.Windows.Forms.RadioButton();
			this.an_cmbxNormalityAlpha = new System.Windows.Forms.ComboBox();
			this.an_cmbxNormalityTest = new System.Windows.Forms.ComboBox();
			this.an_cbxEqualityOfVariance = new System.Windows.Forms.CheckBox();
			this.an_mtbxNPWhenNDsGreaterThan = new System.Windows.Forms.MaskedTextBox();
			this.label86 = new System.Windows.Forms.Label();
			this.an_cbxTestForNormality = new System.Windows.Forms.CheckBox();
			this.ConfTolInt = new System.Windows.Forms.TabPage();
			this.conf_pictureBox1 = new System.Windows.Forms.PictureBox();
			this.groupBox20 = new System.Windows.Forms.GroupBox();
			this.conf_cbxCorrectiveAction = new System.Windows.Forms.CheckBox();
			this.conf_mtbxAlpha = new System.Windows.Forms.MaskedTextBox();
			this.conf_cbxUseModifiedAlpha = new System.Windows.Forms.CheckBox();
			this.conf_cbx2Tail = new System.Windows.Forms.CheckBox();
			this.conf_cbxAlwaysNP = new System.Windows.Forms.CheckBox();
			this.conf_cbxAlwaysPromptForCL = new System.Windows.Forms.CheckBox();
			this.conf_mtbxUseNDAdjustWhenNDsGreaterThan1 = new System.Windows.Forms.MaskedTextBox();
			this.conf_cmbxNormalityAlpha = new System.Windows.Forms.ComboBox();
			this.conf_cmbxNormalityTest = new System.Windows.Forms.ComboBox();
			this.conf_cmbxNDAdjust2 = new System.Windows.Forms.ComboBox();
			this.conf_mtbxUseNDAdjustWhenNDsGreaterThan2 = new System.Windows.Forms.MaskedTextBox();
			this.conf_cbxOptionalFurtherRefinement = new System.Windows.Forms.CheckBox();
			this.label91 = new System.Windows.Forms.Label();
			this.label93 = new System.Windows.Forms.Label();
			this.conf_cmbxNDAdjust1 = new System.Windows.Forms.ComboBox();
			this.groupBox22 = new System.Windows.Forms.GroupBox();
			this.conf_cmbxTransformation = new System.Windows.Forms.ComboBox();
			this.conf_rbtnUseSpecificTransformation = new System.Windows.Forms.RadioButton();
			this.conf_cbxUseBestWStat = new System.Windows.Forms.CheckBox();
			this.conf_rbtnNeverTransform = new System.Windows.Forms.RadioButton();
			this.conf_rbtnNaturalLogTransformationOnly = new System.Windows.Forms.RadioButton();
			this.conf_rbtnUseLadderOfPowers = new System.Windows.Forms.RadioButton();
			this.label94 = new System.Windows.Forms.Label();
			this.conf_mtbxNPWhenNDsGreaterThan = new System.Windows.Forms.MaskedTextBox();
			this.label95 = new System.Windows.Forms.Label();
			this.conf_cbxTestForNormality = new System.Windows.Forms.CheckBox();
			this.ToleranceLimit = new System.Windows.Forms.TabPage();
			this.tl_pictureBox1 = new System.Windows.Forms.PictureBox();
			this.tl_cbxRemoveOutliers = new System.Windows.Forms.CheckBox();
			this.groupBox24 = new System.Windows.Forms.GroupBox();
			this.tl_rbtnHighestValue = new System.Windows.Forms.RadioButton();
			this.tl_rbtnMostRecentValue = new System.Windows.Forms.RadioButton();
			this.tl_rbtnMostRecentPQL = new System.Windows.Forms.RadioButton();
			this.tl_cmbxAlpha = new System.Windows.Forms.ComboBox();
			this.tl_cbxCompareAllPoints = new System.Windows.Forms.CheckBox();
			this.tl_cbxAlwaysNP = new System.Windows.Forms.CheckBox();
			this.tl_gbxIntra = new System.Windows.Forms.GroupBox();
			this.tl_cmbxTrendAlpha = new System.Windows.Forms.ComboBox();
			this.tl_cbxStopIfBackgroundTrend = new System.Windows.Forms.CheckBox();
			this.tl_cbxPlotIntrawellBackgroundData = new System.Windows.Forms.CheckBox();
			this.tl_cbx2Tail = new System.Windows.Forms.CheckBox();
			this.tl_cbxUseModifiedAlpha = new System.Windows.Forms.CheckBox();
			this.label82 = new System.Windows.Forms.Label();
			this.tl_mtbxUseNDAdjustWhenNDsGreaterThan1 = new System.Windows.Forms.MaskedTextBox();
			this.tl_cmbxNormalityAlpha = new System.Windows.Forms.ComboBox();
			this.tl_cmbxNormalityTest = new System.Windows.Forms.ComboBox();
			this.tl_cmbxNDAdjust2 = new System.Windows.Forms.ComboBox();
			this.tl_mtbxUseNDAdjustWhenNDsGreaterThan2 = new System.Windows.Forms.MaskedTextBox();
			this.tl_cbxOptionalFurtherRefinement = new System.Windows.Forms.CheckBox();
			this.label84 = new System.Windows.Forms.Label();
			this.label87 = new System.Windows.Forms.Label();
			this.tl_cmbxNDAdjust1 = new System.Windows.Forms.ComboBox();
			this.groupBox21 = new System.Windows.Forms.GroupBox();
			this.tl_cbxPlotTransformedValues = new System.Windows.Forms.CheckBox();
			this.tl_cmbxTransformation = new System.Windows.Forms.ComboBox();
			this.tl_rbtnUseSpecificTransformation = new System.Windows.Forms.RadioButton();
			this.tl_cbxUseBestWStat = new System.Windows.Forms.CheckBox();
			this.tl_rbtnNeverTransform = new System.Windows.Forms.RadioButton();
			this.tl_rbtnNaturalLogTransformationOnly = new System.Windows.Forms.RadioButton();
			this.tl_rbtnUseLadderOfPowers = new System.Windows.Forms.RadioButton();
			this.label88 = new System.Windows.Forms.Label();
			this.tl_mtbxNPWhenNDsGreaterThan = new System.Windows.Forms.MaskedTextBox();
			this.label89 = new System.Windows.Forms.Label();
			this.tl_cbxTestForNormality = new System.Windows.Forms.CheckBox();
			this.PredictionLimit = new System.Windows.Forms.TabPage();
			this.pl_gbxUserSetK = new System.Windows.Forms.GroupBox();
			this.pl_mtbxUserSetKWells = new System.Windows.Forms.MaskedTextBox();
			this.pl_lblUserSetKWells = new System.Windows.Forms.Label();
			this.pl_mtbxUserSetKObsPerWell = new System.Windows.Forms.MaskedTextBox();
			this.pl_lblUserSetKObs = new System.Windows.Forms.Label();
			this.pl_gbxSamplingPlan = new System.Windows.Forms.GroupBox();
			this.pl_rbtn1of1 = new System.Windows.Forms.RadioButton();
			this.pl_lblComparing = new System.Windows.Forms.Label();
			this.pl_cmbxComparingWhat = new System.Windows.Forms.ComboBox();
			this.pl_rbtn2of4 = new System.Windows.Forms.RadioButton();
			this.pl_rbtn1of4 = new System.Windows.Forms.RadioButton();
			this.pl_rbtn1of3 = new System.Windows.Forms.RadioButton();
			this.pl_rbtn1of2 = new System.Windows.Forms.RadioButton();
			this.pl_gbxDeseasonlize = new System.Windows.Forms.GroupBox();
			this.pl_rbtnDeseasNever = new System.Windows.Forms.RadioButton();
			this.pl_rbtnDeseasAlways = new System.Windows.Forms.RadioButton();
			this.pl_rbtnDeseasIfDetectedOrInsuff = new System.Windows.Forms.RadioButton();
			this.pl_rbtnDeseasIfDetected = new System.Windows.Forms.RadioButton();
			this.pl_pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pl_lstbxViews = new System.Windows.Forms.ListBox();
			this.pl_cbxRemoveOutliers = new System.Windows.Forms.CheckBox();
			this.pl_gbxNPLimitWhen100NDS = new System.Windows.Forms.GroupBox();
			this.pl_rbtnHighestValue = new System.Windows.Forms.RadioButton();
			this.pl_rbtnMostRecentValue = new System.Windows.Forms.RadioButton();
			this.pl_rbtnMostRecentPQL = new System.Windows.Forms.RadioButton();
			this.pl_cbxAlwaysNP = new System.Windows.Forms.CheckBox();
			this.pl_btnCA_Alpha = new System.Windows.Forms.Button();
			this.pl_gbxIntra = new System.Windows.Forms.GroupBox();
			this.pl_mtbxOverrideDF = new System.Windows.Forms.MaskedTextBox();
			this.label92 = new System.Windows.Forms.Label();
			this.pl_mtbxOverrideStdDev = new System.Windows.Forms.MaskedTextBox();
			this.pl_cmbxTrendAlpha = new System.Windows.Forms.ComboBox();
			this.label51 = new System.Windows.Forms.Label();
			this.pl_cbxStopIfBackgroundTrend = new System.Windows.Forms.CheckBox();
			this.pl_cbxPlotIntrawellBackgroundData = new System.Windows.Forms.CheckBox();
			this.pl_mtbxAlpha = new System.Windows.Forms.MaskedTextBox();
			this.pl_cbxUseModifiedAlpha = new System.Windows.Forms.CheckBox();
			this.label45 = new System.Windows.Forms.Label();
			this.pl_cmbxNPLimit = new System.Windows.Forms.ComboBox();
			this.pl_cbx2Tail = new System.Windows.Forms.CheckBox();
			this.pl_gbxFacility = new System.Windows.Forms.GroupBox();
			this.pl_btnViewResultingAlphaLevels = new System.Windows.Forms.Button();
			this.pl_cbxAlphaBasedOnViews = new System.Windows.Forms.CheckBox();
			this.pl_mtbxNComplianceWells = new System.Windows.Forms.MaskedTextBox();
			this.pl_lblNumberOfDowngradientStations = new System.Windows.Forms.Label();
			this.pl_mtbxNConstituents = new System.Windows.Forms.MaskedTextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.pl_mtbxEvaluationsPerYear = new System.Windows.Forms.MaskedTextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.pl_mtbxPoissonWhenNDsGreaterThan = new System.Windows.Forms.MaskedTextBox();
			this.pl_mtbxUseNDAdjustWhenNDsGreaterThan1 = new System.Windows.Forms.MaskedTextBox();
			this.pl_cmbxNormalityAlpha = new System.Windows.Forms.ComboBox();
			this.pl_cmbxNormalityTest = new System.Windows.Forms.ComboBox();
			this.pl_cmbxNDAdjust2 = new System.Windows.Forms.ComboBox();
			this.pl_mtbxUseNDAdjustWhenNDsGreaterThan2 = new System.Windows.Forms.MaskedTextBox();
			this.pl_cmbxNDAdjust1 = new System.Windows.Forms.ComboBox();
			this.groupBox9 = new System.Windows.Forms.GroupBox();
			this.pl_cbxPlotTransformedValues = new System.Windows.Forms.CheckBox();
			this.pl_cmbxTransformation = new System.Windows.Forms.ComboBox();
			this.pl_rbtnUseSpecificTransformation = new System.Windows.Forms.RadioButton();
			this.pl_cbxUseBestWStat = new System.Windows.Forms.CheckBox();
			this.pl_rbtnNeverTransform = new System.Windows.Forms.RadioButton();
			this.pl_rbtnNaturalLogTransformationOnly = new System.Windows.Forms.RadioButton();
			this.pl_rbtnUseLadderOfPowers = new System.Windows.Forms.RadioButton();
			this.label50 = new System.Windows.Forms.Label();
			this.pl_mtbxNPWhenNDsGreaterThan = new System.Windows.Forms.MaskedTextBox();
			this.pl_cbxPoissonWhenNDsGreaterThan = new System.Windows.Forms.CheckBox();
			this.pl_cbxNPWhenNDsGreaterThan = new System.Windows.Forms.CheckBox();
			this.label44 = new System.Windows.Forms.Label();
			this.pl_cbxOptionalFurtherRefinement = new System.Windows.Forms.CheckBox();
			this.label43 = new System.Windows.Forms.Label();
			this.pl_cbxTestForNormality = new System.Windows.Forms.CheckBox();
			this.ControlChart = new System.Windows.Forms.TabPage();
			this.cc_mtbxOverrideStdDev = new System.Windows.Forms.MaskedTextBox();
			this.label96 = new System.Windows.Forms.Label();
			this.cc_mtbxStdDevPercent = new System.Windows.Forms.MaskedTextBox();
			this.cc_cbxRemoveOutliers = new System.Windows.Forms.CheckBox();
			this.cc_cbx2Tail = new System.Windows.Forms.CheckBox();
			this.cc_mtbxUseNDAdjustWhenNDsGreaterThan1 = new System.Windows.Forms.MaskedTextBox();
			this.cc_cmbxNormalityAlpha = new System.Windows.Forms.ComboBox();
			this.cc_cmbxNormalityTest = new System.Windows.Forms.ComboBox();
			this.cc_cmbxTrendAlpha = new System.Windows.Forms.ComboBox();
			this.cc_cmbxNDAdjust2 = new System.Windows.Forms.ComboBox();
			this.cc_mtbxUseNDAdjustWhenNDsGreaterThan2 = new System.Windows.Forms.MaskedTextBox();
			this.cc_cbxOptionalFurtherRefinement = new System.Windows.Forms.CheckBox();
			this.cc_lblOptionalFurtherRefinement2 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.cc_cmbxNDAdjust1 = new System.Windows.Forms.ComboBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.cc_cbxPlotTransformedValues = new System.Windows.Forms.CheckBox();
			this.cc_cmbxTransformation = new System.Windows.Forms.ComboBox();
			this.cc_rbtnUseSpecificTransformation = new System.Windows.Forms.RadioButton();
			this.cc_cbxUseBestWStat = new System.Windows.Forms.CheckBox();
			this.cc_rbtnNeverTransform = new System.Windows.Forms.RadioButton();
			this.cc_rbtnNaturalLogTransformationOnly = new System.Windows.Forms.RadioButton();
			this.cc_rbtnUseLadderOfPowers = new System.Windows.Forms.RadioButton();
			this.lblSCL = new System.Windows.Forms.Label();
			this.lbl_h = new System.Windows.Forms.Label();
			this.lblK = new System.Windows.Forms.Label();
			this.cc_mtbxSCL2 = new System.Windows.Forms.MaskedTextBox();
			this.cc_mtbx_h2 = new System.Windows.Forms.MaskedTextBox();
			this.cc_mtbxK2 = new System.Windows.Forms.MaskedTextBox();
			this.cc_mtbxSCLCutoffN = new System.Windows.Forms.MaskedTextBox();
			this.cc_mtbx_hCutoffN = new System.Windows.Forms.MaskedTextBox();
			this.cc_mtbxKCutoffN = new System.Windows.Forms.MaskedTextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.cc_cbxStopIfBackgroundTrend = new System.Windows.Forms.CheckBox();
			this.label6 = new System.Windows.Forms.Label();
			this.cc_mtbxNPWhenNDsGreaterThan = new System.Windows.Forms.MaskedTextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.cc_cbxUseNormalizingTransformationOrContinueParametric = new System.Windows.Forms.CheckBox();
			this.cc_cbxTestForNormality = new System.Windows.Forms.CheckBox();
			this.cc_cbxNormalityTestAllData = new System.Windows.Forms.CheckBox();
			this.cc_mtbxSCL = new System.Windows.Forms.MaskedTextBox();
			this.cc_mtbx_h = new System.Windows.Forms.MaskedTextBox();
			this.cc_mtbxK = new System.Windows.Forms.MaskedTextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.cc_cbxNoExceedanceIfFollowingPointWithin = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.cc_rbtnNPPredictionLimit = new System.Windows.Forms.RadioButton();
			this.cc_rbtnNPRankSum = new System.Windows.Forms.RadioButton();
			this.cc_cbxCalculateCUSUMOnBackground = new System.Windows.Forms.CheckBox();
			this.cc_cbxUseStandardizedUnits = new System.Windows.Forms.CheckBox();
			this.cc_cbxPlotBackgroundData = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.cc_gbxDeseasonalize = new System.Windows.Forms.GroupBox();
			this.cc_rbtnDeseasNever = new System.Windows.Forms.RadioButton();
			this.cc_rbtnDeseasAlways = new System.Windows.Forms.RadioButton();
			this.cc_rbtnDeseasIfDetectedOrInsuff = new System.Windows.Forms.RadioButton();
			this.cc_rbtnDeseasIfDetected = new System.Windows.Forms.RadioButton();
			this.cc_cbxMinStdDev = new System.Windows.Forms.CheckBox();
			this.Output = new System.Windows.Forms.TabPage();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.rbtnNormalPrecision = new System.Windows.Forms.RadioButton();
			this.rbtnMorePrecision = new System.Windows.Forms.RadioButton();
			this.rbtnLessPrecision = new System.Windows.Forms.RadioButton();
			this.cbxVerticalSeparatorsOn4PerDataPage = new System.Windows.Forms.CheckBox();
			this.cbxAlwaysCombineDataPages = new System.Windows.Forms.CheckBox();
			this.ot_cbxAddExtraLimitLines = new System.Windows.Forms.CheckBox();
			this.cbxSummaryTablePrompts = new System.Windows.Forms.CheckBox();
			this.cbx3D = new System.Windows.Forms.CheckBox();
			this.cbxBlackAndWhiteOutput = new System.Windows.Forms.CheckBox();
			this.btnSetupSymbolsAndColors = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.cmbxZoom = new System.Windows.Forms.ComboBox();
			this.cbxLabelUpgradient = new System.Windows.Forms.CheckBox();
			this.tbxDigits = new System.Windows.Forms.MaskedTextBox();
			this.cbxThickPlotLines = new System.Windows.Forms.CheckBox();
			this.cbxUseExactDatesinXaxisLabels = new System.Windows.Forms.CheckBox();
			this.cbxUserSetScale = new System.Windows.Forms.CheckBox();
			this.cbxRoundLimits = new System.Windows.Forms.CheckBox();
			this.tbxTruncate = new System.Windows.Forms.MaskedTextBox();
			this.cbxTruncate = new System.Windows.Forms.CheckBox();
			this.tbxFontScale2 = new System.Windows.Forms.MaskedTextBox();
			this.tbxFontScale = new System.Windows.Forms.MaskedTextBox();
			this.cbxUseCAS = new System.Windows.Forms.CheckBox();
			this.cbxWideMargins = new System.Windows.Forms.CheckBox();
			this.cbxEnlargeOrReduceFonts2 = new System.Windows.Forms.CheckBox();
			this.cbxEnlargeOrReduceFonts = new System.Windows.Forms.CheckBox();
			this.cbxBorderAroundDataPage = new System.Windows.Forms.CheckBox();
			this.cbxFourPlotsPerPage = new System.Windows.Forms.CheckBox();
			this.Data = new System.Windows.Forms.TabPage();
			this.btnNDTraceHandling = new System.Windows.Forms.Button();
			this.dat_tbxRetest = new System.Windows.Forms.TextBox();
			this.tbxExcludeFlags = new System.Windows.Forms.TextBox();
			this.btnSetupSeasons = new System.Windows.Forms.Button();
			this.cbxAutomaticallyProcessResamples = new System.Windows.Forms.CheckBox();
			this.lblExtraDataText = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rbtnSeason = new System.Windows.Forms.RadioButton();
			this.rbtnMonth = new System.Windows.Forms.RadioButton();
			this.rbtnMedianOfEach = new System.Windows.Forms.RadioButton();
			this.rbtnMeanOfEach = new System.Windows.Forms.RadioButton();
			this.rbtnIndividualObservations = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.ot_rbtnUseConstDefFile = new System.Windows.Forms.RadioButton();
			this.ot_rbtnUseDefaultConstNames = new System.Windows.Forms.RadioButton();
			this.ot_btnEditConstDefFile = new System.Windows.Forms.Button();
			this.cbxGraphTitleIsConstName = new System.Windows.Forms.CheckBox();
			this.label5 = new System.Windows.Forms.Label();
			this.ot_cbxOutliersCombineBackgroundWells = new System.Windows.Forms.CheckBox();
			this.cmbxPrinter = new System.Windows.Forms.ComboBox();
			this.cbxCombineBatchPrintJobs = new System.Windows.Forms.CheckBox();
			this.btnCombinePrintJobs = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.btnPrinter = new System.Windows.Forms.Button();
			this.cbxShowDeselectedValuesTS = new System.Windows.Forms.CheckBox();
			this.cc_cbxShowDeselectedData = new System.Windows.Forms.CheckBox();
			this.pl_cbxShowDeselectedData = new System.Windows.Forms.CheckBox();
			this.cmbxDeselectedDataTS = new System.Windows.Forms.ComboBox();
			this.cbxShowDeselectedValuesDataPages = new System.Windows.Forms.CheckBox();
			this.cmbxDeselectedDataDataPage = new System.Windows.Forms.ComboBox();
			this.cc_cmbxDeselectedData = new System.Windows.Forms.ComboBox();
			this.pl_cmbxDeselectedData = new System.Windows.Forms.ComboBox();
			this.ot_cbxOutlierOhio = new System.Windows.Forms.CheckBox();
			this.Trend = new System.Windows.Forms.TabPage();
			this.tr_cbxRemoveOutliers = new System.Windows.Forms.CheckBox();
			this.tr_cmbxNormalityAlpha = new System.Windows.Forms.ComboBox();
			this.tr_cmbxNormalityTest = new System.Windows.Forms.ComboBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.tr_cmbxTransformation = new System.Windows.Forms.ComboBox();
			this.tr_rbtnUseSpecificTransformation = new System.Windows.Forms.RadioButton();
			this.tr_cbxUseBestWStat = new System.Windows.Forms.CheckBox();
			this.tr_rbtnNeverTransform = new System.Windows.Forms.RadioButton();
			this.tr_rbtnNaturalLogTransformationOnly = new System.Windows.Forms.RadioButton();
			this.tr_rbtnUseLadderOfPowers = new System.Windows.Forms.RadioButton();
			this.tr_mtbxNPWhenNDsGreaterThan = new System.Windows.Forms.MaskedTextBox();
			this.label41 = new System.Windows.Forms.Label();
			this.tr_cbxTestForNormality = new System.Windows.Forms.CheckBox();
			this.comboBox5 = new System.Windows.Forms.ComboBox();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.checkBox3 = new System.Windows.Forms.CheckBox();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.radioButton3 = new System.Windows.Forms.RadioButton();
			this.radioButton4 = new System.Windows.Forms.RadioButton();
			this.we_cmbxAlphaInter = new System.Windows.Forms.ComboBox();
			this.tr_cbxUseNormalizingTransformationOrContinueParametric = new System.Windows.Forms.CheckBox();
			this.tr_cbxPlotTransformedValues = new System.Windows.Forms.CheckBox();
			this.tr_cbxCIAroundTrendLine = new System.Windows.Forms.CheckBox();
			this.tr_mtbxAlpha = new System.Windows.Forms.MaskedTextBox();
			this.tr_cbxUseModifiedAlpha = new System.Windows.Forms.CheckBox();
			this.tr_mtbxPercentCI = new System.Windows.Forms.MaskedTextBox();
			this.pl_mtbxOverrideKappa = new System.Windows.Forms.MaskedTextBox();
			this.pl_lblOverrideKappa = new System.Windows.Forms.Label();
			this.ot_mtbxTukeysNonNormalMultiplier = new System.Windows.Forms.MaskedTextBox();
			this.ot_cbxTukeysNonNormalTransform = new System.Windows.Forms.CheckBox();
			this.label20 = new System.Windows.Forms.Label();
			this.ot_rbtnTukeysIfNonNormal = new System.Windows.Forms.RadioButton();
			this.ot_rbtnContinueIfNonNormal = new System.Windows.Forms.RadioButton();
			this.ot_rbtnStopIfNonNormal = new System.Windows.Forms.RadioButton();
			this.ot_rbtnTukeys = new System.Windows.Forms.RadioButton();
			this.ot_cbxTukeysTransform = new System.Windows.Forms.CheckBox();
			this.ot_mtbxTukeysMultiplier = new System.Windows.Forms.MaskedTextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.ot_lblRosnersAlpha = new System.Windows.Forms.Label();
			this.ot_cbxMannWCombineBackgroundWells = new System.Windows.Forms.CheckBox();
			this.conf_cbxLimitEachWellTo = new System.Windows.Forms.CheckBox();
			this.conf_cmbxLimitEachWellToThis = new System.Windows.Forms.ComboBox();
			this.tr_cmbxLimitEachWellToThis = new System.Windows.Forms.ComboBox();
			this.tr_cbxLimitEachWellTo = new System.Windows.Forms.CheckBox();
			this.tr_cbxOnlyWhenTrendIsSignificant = new System.Windows.Forms.CheckBox();
			this.tr_cbxIncludeTextOnInteractionWithLimitLines = new System.Windows.Forms.CheckBox();
			this.cbxPageBreakBetweenConstituents = new System.Windows.Forms.CheckBox();
			this.cbxBlackLegendText = new System.Windows.Forms.CheckBox();
			this.tabControl1.SuspendLayout();
			this.Output.SuspendLayout();
			this.Data.SuspendLayout();
			this.ControlChart.SuspendLayout();
			this.PredictionLimit.SuspendLayout();
			this.ToleranceLimit.SuspendLayout();
			this.ConfTolInt.SuspendLayout();
			this.ANOVA.SuspendLayout();
			this.Welchs.SuspendLayout();
			this.Trend.SuspendLayout();
			this.OtherTests.SuspendLayout();
			this.pl_gbxUserSetK.SuspendLayout();
			this.pl_gbxSamplingPlan.SuspendLayout();
			this.pl_gbxDeseasonlize.SuspendLayout();
			this.pl_gbxNPLimitWhen100NDS.SuspendLayout();
			this.pl_gbxIntra.SuspendLayout();
			this.pl_gbxFacility.SuspendLayout();
			this.groupBox9.SuspendLayout();
			this.groupBox24.SuspendLayout();
			this.tl_gbxIntra.SuspendLayout();
			this.groupBox21.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.cc_gbxDeseasonalize.SuspendLayout();
			this.groupBox15.SuspendLayout();
			this.groupBox26.SuspendLayout();
			this.groupBox19.SuspendLayout();
			this.groupBox20.SuspendLayout();
			this.groupBox22.SuspendLayout();
			this.groupBox23.SuspendLayout();
			this.groupBox25.SuspendLayout();
			this.groupBox13.SuspendLayout();
			this.groupBox27.SuspendLayout();
			this.groupBox14.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox16.SuspendLayout();
			this.groupBox17.SuspendLayout();
			this.groupBox18.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.contextMenuStripRetests.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(4, 490);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(90, 27);
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(100, 490);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(90, 27);
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnSaveSettingsAs
			// 
			this.btnSaveSettingsAs.Location = new System.Drawing.Point(196, 490);
			this.btnSaveSettingsAs.Name = "btnSaveSettingsAs";
			this.btnSaveSettingsAs.Size = new System.Drawing.Size(90, 27);
			this.btnSaveSettingsAs.Text = "Save Settings As...";
			this.btnSaveSettingsAs.UseVisualStyleBackColor = true;
			this.btnSaveSettingsAs.Click += new System.EventHandler(this.btnSaveSettingsAs_Click);
			// 
			// btnEditIni
			// 
			this.btnEditIni.Location = new System.Drawing.Point(388, 490);
			this.btnEditIni.Name = "btnEditIni";
			this.btnEditIni.Size = new System.Drawing.Size(90, 27);
			this.btnEditIni.Text = "Edit INI";
			this.btnEditIni.UseVisualStyleBackColor = true;
			this.btnEditIni.Click += new System.EventHandler(this.btnEditIni_Click);
			// 
			// btnLoadSavedSettings
			// 
			this.btnLoadSavedSettings.Location = new System.Drawing.Point(292, 490);
			this.btnLoadSavedSettings.Name = "btnLoadSavedSettings";
			this.btnLoadSavedSettings.Size = new System.Drawing.Size(90, 27);
			this.btnLoadSavedSettings.Text = "Load Saved Settings...";
			this.btnLoadSavedSettings.UseVisualStyleBackColor = true;
			this.btnLoadSavedSettings.Click += new System.EventHandler(this.btnLoadSavedSettings_Click);
			// 
			// maskedTextBox1
			// 
			this.maskedTextBox1.Name = "maskedTextBox1";
			this.maskedTextBox1.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// label21
			// 
			this.label21.Name = "label21";
			this.label21.Text = "label21";
			// 
			// label22
			// 
			this.label22.Name = "label22";
			this.label22.Text = "label22";
			// 
			// label23
			// 
			this.label23.Name = "label23";
			this.label23.Text = "label23";
			// 
			// groupBox6
			// 
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Text = "groupBox6";
			// 
			// label24
			// 
			this.label24.Name = "label24";
			this.label24.Text = "label24";
			// 
			// label25
			// 
			this.label25.Name = "label25";
			this.label25.Text = "label25";
			// 
			// label26
			// 
			this.label26.Name = "label26";
			this.label26.Text = "label26";
			// 
			// label27
			// 
			this.label27.Name = "label27";
			this.label27.Text = "label27";
			// 
			// label28
			// 
			this.label28.Name = "label28";
			this.label28.Text = "label28";
			// 
			// label29
			// 
			this.label29.Name = "label29";
			this.label29.Text = "label29";
			// 
			// label30
			// 
			this.label30.Name = "label30";
			this.label30.Text = "label30";
			// 
			// label31
			// 
			this.label31.Name = "label31";
			this.label31.Text = "label31";
			// 
			// label32
			// 
			this.label32.Name = "label32";
			this.label32.Text = "label32";
			// 
			// label33
			// 
			this.label33.Name = "label33";
			this.label33.Text = "label33";
			// 
			// label34
			// 
			this.label34.Name = "label34";
			this.label34.Text = "label34";
			// 
			// label35
			// 
			this.label35.Name = "label35";
			this.label35.Text = "label35";
			// 
			// groupBox7
			// 
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Text = "groupBox7";
			// 
			// label36
			// 
			this.label36.Name = "label36";
			this.label36.Text = "label36";
			// 
			// label37
			// 
			this.label37.Name = "label37";
			this.label37.Text = "label37";
			// 
			// label38
			// 
			this.label38.Name = "label38";
			this.label38.Text = "label38";
			// 
			// label39
			// 
			this.label39.Name = "label39";
			this.label39.Text = "label39";
			// 
			// label40
			// 
			this.label40.Name = "label40";
			this.label40.Text = "label40";
			// 
			// groupBox8
			// 
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Text = "groupBox8";
			// 
			// contextMenuStripRetests
			// 
			this.contextMenuStripRetests.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuRetest_1of2,
			this.mnuRetest_1of3,
			this.mnuRetest_1of4,
			this.mnuRetest_2of3,
			this.mnuRetest_2of4});
			this.contextMenuStripRetests.Name = "contextMenuStripRetests";
			this.contextMenuStripRetests.Size = new System.Drawing.Size(110, 114);
			this.contextMenuStripRetests.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.contextMenuStripRetests_Closed);
			// 
			// mnuRetest_1of2
			// 
			this.mnuRetest_1of2.Name = "mnuRetest_1of2";
			this.mnuRetest_1of2.Text = "1 of 2";
			this.mnuRetest_1of2.Click += new System.EventHandler(this.mnuRetest_Click);
			// 
			// mnuRetest_1of3
			// 
			this.mnuRetest_1of3.Name = "mnuRetest_1of3";
			this.mnuRetest_1of3.Text = "1 of 3";
			this.mnuRetest_1of3.Click += new System.EventHandler(this.mnuRetest_Click);
			// 
			// mnuRetest_1of4
			// 
			this.mnuRetest_1of4.Name = "mnuRetest_1of4";
			this.mnuRetest_1of4.Text = "1 of 4";
			this.mnuRetest_1of4.Click += new System.EventHandler(this.mnuRetest_Click);
			// 
			// mnuRetest_2of3
			// 
			this.mnuRetest_2of3.Name = "mnuRetest_2of3";
			this.mnuRetest_2of3.Text = "2 of 3";
			this.mnuRetest_2of3.Click += new System.EventHandler(this.mnuRetest_Click);
			// 
			// mnuRetest_2of4
			// 
			this.mnuRetest_2of4.Name = "mnuRetest_2of4";
			this.mnuRetest_2of4.Text = "2 of 4";
			this.mnuRetest_2of4.Click += new System.EventHandler(this.mnuRetest_Click);
			// 
			// label42
			// 
			this.label42.Name = "label42";
			this.label42.Text = "label42";
			// 
			// label46
			// 
			this.label46.Name = "label46";
			this.label46.Text = "label46";
			// 
			// label47
			// 
			this.label47.Name = "label47";
			this.label47.Text = "label47";
			// 
			// label48
			// 
			this.label48.Name = "label48";
			this.label48.Text = "label48";
			// 
			// label49
			// 
			this.label49.Name = "label49";
			this.label49.Text = "label49";
			// 
			// label52
			// 
			this.label52.Name = "label52";
			this.label52.Text = "label52";
			// 
			// label53
			// 
			this.label53.Name = "label53";
			this.label53.Text = "label53";
			// 
			// label54
			// 
			this.label54.Name = "label54";
			this.label54.Text = "label54";
			// 
			// label55
			// 
			this.label55.Name = "label55";
			this.label55.Text = "label55";
			// 
			// label57
			// 
			this.label57.Name = "label57";
			this.label57.Text = "label57";
			// 
			// label58
			// 
			this.label58.Name = "label58";
			this.label58.Text = "label58";
			// 
			// label59
			// 
			this.label59.Name = "label59";
			this.label59.Text = "label59";
			// 
			// label60
			// 
			this.label60.Name = "label60";
			this.label60.Text = "label60";
			// 
			// label61
			// 
			this.label61.Name = "label61";
			this.label61.Text = "label61";
			// 
			// label62
			// 
			this.label62.Name = "label62";
			this.label62.Text = "label62";
			// 
			// label63
			// 
			this.label63.Name = "label63";
			this.label63.Text = "label63";
			// 
			// groupBox13
			// 
			this.groupBox13.Controls.Add(this.ot_cbxTestForNormality);
			this.groupBox13.Controls.Add(this.ot_cmbxNormalityTest);
			this.groupBox13.Controls.Add(this.ot_cmbxNormalityAlpha);
			this.groupBox13.Controls.Add(this.ot_rbtnContinueIfNonNormal);
			this.groupBox13.Controls.Add(this.ot_rbtnStopIfNonNormal);
			this.groupBox13.Controls.Add(this.ot_rbtnTukeysIfNonNormal);
			this.groupBox13.Controls.Add(this.label20);
			this.groupBox13.Controls.Add(this.ot_mtbxTukeysNonNormalMultiplier);
			this.groupBox13.Controls.Add(this.ot_cbxTukeysNonNormalTransform);
			this.groupBox13.Location = new System.Drawing.Point(646, 6);
			this.groupBox13.Name = "groupBox13";
			this.groupBox13.Size = new System.Drawing.Size(308, 249);
			this.groupBox13.Text = "Outlier Normality";
			// 
			// label64
			// 
			this.label64.Name = "label64";
			this.label64.Text = "label64";
			// 
			// label65
			// 
			this.label65.Name = "label65";
			this.label65.Text = "label65";
			// 
			// label66
			// 
			this.label66.Name = "label66";
			this.label66.Text = "label66";
			// 
			// label67
			// 
			this.label67.Name = "label67";
			this.label67.Text = "label67";
			// 
			// groupBox14
			// 
			this.groupBox14.Controls.Add(this.ot_rbtnUseDefaultConstNames);
			this.groupBox14.Controls.Add(this.ot_rbtnUseConstDefFile);
			this.groupBox14.Controls.Add(this.ot_btnEditConstDefFile);
			this.groupBox14.Location = new System.Drawing.Point(966, 6);
			this.groupBox14.Name = "groupBox14";
			this.groupBox14.Size = new System.Drawing.Size(308, 99);
			this.groupBox14.Text = "Stiff/Piper Constituents";
			// 
			// groupBox15
			// 
			this.groupBox15.Controls.Add(this.cc_rbtnNaturalLogTransformationOnly);
			this.groupBox15.Controls.Add(this.cc_rbtnUseLadderOfPowers);
			this.groupBox15.Controls.Add(this.cc_rbtnNeverTransform);
			this.groupBox15.Controls.Add(this.cc_rbtnUseSpecificTransformation);
			this.groupBox15.Controls.Add(this.cc_cmbxTransformation);
			this.groupBox15.Controls.Add(this.cc_cbxUseBestWStat);
			this.groupBox15.Controls.Add(this.cc_cbxPlotTransformedValues);
			this.groupBox15.Controls.Add(this.label11);
			this.groupBox15.Controls.Add(this.cc_mtbxNPWhenNDsGreaterThan);
			this.groupBox15.Controls.Add(this.label13);
			this.groupBox15.Controls.Add(this.cc_mtbxUseNDAdjustWhenNDsGreaterThan1);
			this.groupBox15.Controls.Add(this.cc_cmbxNDAdjust1);
			this.groupBox15.Controls.Add(this.cc_cbxOptionalFurtherRefinement);
			this.groupBox15.Controls.Add(this.cc_mtbxUseNDAdjustWhenNDsGreaterThan2);
			this.groupBox15.Controls.Add(this.cc_lblOptionalFurtherRefinement2);
			this.groupBox15.Controls.Add(this.cc_cmbxNDAdjust2);
			this.groupBox15.Controls.Add(this.label16);
			this.groupBox15.Controls.Add(this.label10);
			this.groupBox15.Location = new System.Drawing.Point(966, 6);
			this.groupBox15.Name = "groupBox15";
			this.groupBox15.Size = new System.Drawing.Size(308, 474);
			this.groupBox15.Text = "Transformation / Non-Detects";
			// 
			// label68
			// 
			this.label68.Name = "label68";
			this.label68.Text = "label68";
			// 
			// label69
			// 
			this.label69.Name = "label69";
			this.label69.Text = "label69";
			// 
			// groupBox16
			// 
			this.groupBox16.Controls.Add(this.cbxBlackAndWhiteOutput);
			this.groupBox16.Controls.Add(this.cbxBlackLegendText);
			this.groupBox16.Controls.Add(this.cbxThickPlotLines);
			this.groupBox16.Controls.Add(this.cbx3D);
			this.groupBox16.Controls.Add(this.cbxLabelUpgradient);
			this.groupBox16.Controls.Add(this.cbxUseExactDatesinXaxisLabels);
			this.groupBox16.Controls.Add(this.cbxUserSetScale);
			this.groupBox16.Controls.Add(this.cbxGraphTitleIsConstName);
			this.groupBox16.Controls.Add(this.label1);
			this.groupBox16.Controls.Add(this.cmbxZoom);
			this.groupBox16.Controls.Add(this.btnSetupSymbolsAndColors);
			this.groupBox16.Controls.Add(this.cbxShowDeselectedValuesTS);
			this.groupBox16.Controls.Add(this.cmbxDeselectedDataTS);
			this.groupBox16.Location = new System.Drawing.Point(326, 6);
			this.groupBox16.Name = "groupBox16";
			this.groupBox16.Size = new System.Drawing.Size(308, 349);
			this.groupBox16.Text = "Graphs";
			// 
			// label70
			// 
			this.label70.Name = "label70";
			this.label70.Text = "label70";
			// 
			// label71
			// 
			this.label71.Name = "label71";
			this.label71.Text = "label71";
			// 
			// label72
			// 
			this.label72.Name = "label72";
			this.label72.Text = "label72";
			// 
			// groupBox17
			// 
			this.groupBox17.Controls.Add(this.cbxFourPlotsPerPage);
			this.groupBox17.Controls.Add(this.cbxPageBreakBetweenConstituents);
			this.groupBox17.Controls.Add(this.cbxVerticalSeparatorsOn4PerDataPage);
			this.groupBox17.Controls.Add(this.cbxAlwaysCombineDataPages);
			this.groupBox17.Controls.Add(this.cbxShowDeselectedValuesDataPages);
			this.groupBox17.Controls.Add(this.cmbxDeselectedDataDataPage);
			this.groupBox17.Controls.Add(this.cbxBorderAroundDataPage);
			this.groupBox17.Controls.Add(this.cbxWideMargins);
			this.groupBox17.Controls.Add(this.cbxEnlargeOrReduceFonts);
			this.groupBox17.Controls.Add(this.tbxFontScale);
			this.groupBox17.Controls.Add(this.cbxEnlargeOrReduceFonts2);
			this.groupBox17.Controls.Add(this.tbxFontScale2);
			this.groupBox17.Controls.Add(this.cbxSummaryTablePrompts);
			this.groupBox17.Location = new System.Drawing.Point(646, 6);
			this.groupBox17.Name = "groupBox17";
			this.groupBox17.Size = new System.Drawing.Size(308, 349);
			this.groupBox17.Text = "Pages";
			// 
			// label73
			// 
			this.label73.Name = "label73";
			this.label73.Text = "label73";
			// 
			// label74
			// 
			this.label74.Name = "label74";
			this.label74.Text = "label74";
			// 
			// label75
			// 
			this.label75.Name = "label75";
			this.label75.Text = "label75";
			// 
			// label76
			// 
			this.label76.Name = "label76";
			this.label76.Text = "label76";
			// 
			// label77
			// 
			this.label77.Name = "label77";
			this.label77.Text = "label77";
			// 
			// label78
			// 
			this.label78.Name = "label78";
			this.label78.Text = "label78";
			// 
			// label79
			// 
			this.label79.Name = "label79";
			this.label79.Text = "label79";
			// 
			// comboBox19
			// 
			this.comboBox19.Name = "comboBox19";
			// 
			// groupBox18
			// 
			this.groupBox18.Controls.Add(this.label4);
			this.groupBox18.Controls.Add(this.cmbxPrinter);
			this.groupBox18.Controls.Add(this.btnPrinter);
			this.groupBox18.Controls.Add(this.cbxCombineBatchPrintJobs);
			this.groupBox18.Controls.Add(this.btnCombinePrintJobs);
			this.groupBox18.Location = new System.Drawing.Point(966, 6);
			this.groupBox18.Name = "groupBox18";
			this.groupBox18.Size = new System.Drawing.Size(308, 149);
			this.groupBox18.Text = "Printing";
			// 
			// label80
			// 
			this.label80.Name = "label80";
			this.label80.Text = "label80";
			// 
			// label81
			// 
			this.label81.Name = "label81";
			this.label81.Text = "label81";
			// 
			// btnPrintTab
			// 
			this.btnPrintTab.Location = new System.Drawing.Point(484, 490);
			this.btnPrintTab.Name = "btnPrintTab";
			this.btnPrintTab.Size = new System.Drawing.Size(90, 27);
			this.btnPrintTab.Text = "Print";
			this.btnPrintTab.UseVisualStyleBackColor = true;
			this.btnPrintTab.Click += new System.EventHandler(this.btnPrintTab_Click);
			// 
			// printDocument1
			// 
			this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
			// 
			// lblInvisibleButtonTogglesEpaVsUG
			// 
			this.lblInvisibleButtonTogglesEpaVsUG.Location = new System.Drawing.Point(675, 490);
			this.lblInvisibleButtonTogglesEpaVsUG.Name = "lblInvisibleButtonTogglesEpaVsUG";
			this.lblInvisibleButtonTogglesEpaVsUG.Text = "";
			this.lblInvisibleButtonTogglesEpaVsUG.Visible = false;
			// 
			// btnDefaults
			// 
			this.btnDefaults.Location = new System.Drawing.Point(580, 490);
			this.btnDefaults.Name = "btnDefaults";
			this.btnDefaults.Size = new System.Drawing.Size(90, 27);
			this.btnDefaults.Text = "Defaults";
			this.btnDefaults.UseVisualStyleBackColor = true;
			this.btnDefaults.Click += new System.EventHandler(this.btnDefaults_Click);
			// 
			// OtherTests
			// 
			this.OtherTests.Controls.Add(this.ot_cbxMannWCombineBackgroundWells);
			this.OtherTests.Controls.Add(this.ot_cbxOutliersCombineBackgroundWells);
			this.OtherTests.Controls.Add(this.ot_cbxOutlierOhio);
			this.OtherTests.Controls.Add(this.ot_cbxAddExtraLimitLines);
			this.OtherTests.Controls.Add(this.groupBox23);
			this.OtherTests.Controls.Add(this.groupBox25);
			this.OtherTests.Controls.Add(this.groupBox13);
			this.OtherTests.Controls.Add(this.groupBox27);
			this.OtherTests.Controls.Add(this.groupBox14);
			this.OtherTests.Name = "OtherTests";
			this.OtherTests.Text = "Other Tests";
			this.OtherTests.AutoScroll = true;
			this.OtherTests.Padding = new System.Windows.Forms.Padding(3);
			this.OtherTests.UseVisualStyleBackColor = true;
			// 
			// groupBox27
			// 
			this.groupBox27.Controls.Add(this.ot_cbxPiperCombineDates);
			this.groupBox27.Controls.Add(this.ot_cbxPiperCombineWells);
			this.groupBox27.Controls.Add(this.ot_cbxPiperCompareCationAnion);
			this.groupBox27.Controls.Add(this.ot_cbxPiperLabelConstituents);
			this.groupBox27.Controls.Add(this.ot_cbxPiperLabelAxes);
			this.groupBox27.Location = new System.Drawing.Point(646, 259);
			this.groupBox27.Name = "groupBox27";
			this.groupBox27.Size = new System.Drawing.Size(308, 149);
			this.groupBox27.Text = "Piper Diagram";
			// 
			// ot_cbxPiperCombineDates
			// 
			this.ot_cbxPiperCombineDates.Location = new System.Drawing.Point(6, 18);
			this.ot_cbxPiperCombineDates.Name = "ot_cbxPiperCombineDates";
			this.ot_cbxPiperCombineDates.Size = new System.Drawing.Size(296, 21);
			this.ot_cbxPiperCombineDates.Text = "Piper Combine Dates";
			this.ot_cbxPiperCombineDates.UseVisualStyleBackColor = true;
			// 
			// ot_cbxPiperCombineWells
			// 
			this.ot_cbxPiperCombineWells.Location = new System.Drawing.Point(6, 43);
			this.ot_cbxPiperCombineWells.Name = "ot_cbxPiperCombineWells";
			this.ot_cbxPiperCombineWells.Size = new System.Drawing.Size(296, 21);
			this.ot_cbxPiperCombineWells.Text = "Piper Combine Wells";
			this.ot_cbxPiperCombineWells.UseVisualStyleBackColor = true;
			// 
			// ot_cbxPiperCompareCationAnion
			// 
			this.ot_cbxPiperCompareCationAnion.Location = new System.Drawing.Point(6, 68);
			this.ot_cbxPiperCompareCationAnion.Name = "ot_cbxPiperCompareCationAnion";
			this.ot_cbxPiperCompareCationAnion.Size = new System.Drawing.Size(296, 21);
			this.ot_cbxPiperCompareCationAnion.Checked = true;
			this.ot_cbxPiperCompareCationAnion.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ot_cbxPiperCompareCationAnion.Text = "Piper Compare Cation Anion";
			this.ot_cbxPiperCompareCationAnion.UseVisualStyleBackColor = true;
			// 
			// ot_cbxPiperLabelConstituents
			// 
			this.ot_cbxPiperLabelConstituents.Location = new System.Drawing.Point(6, 93);
			this.ot_cbxPiperLabelConstituents.Name = "ot_cbxPiperLabelConstituents";
			this.ot_cbxPiperLabelConstituents.Size = new System.Drawing.Size(296, 21);
			this.ot_cbxPiperLabelConstituents.Checked = true;
			this.ot_cbxPiperLabelConstituents.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ot_cbxPiperLabelConstituents.Text = "Piper Label Constituents";
			this.ot_cbxPiperLabelConstituents.UseVisualStyleBackColor = true;
			// 
			// ot_cbxPiperLabelAxes
			// 
			this.ot_cbxPiperLabelAxes.Location = new System.Drawing.Point(6, 118);
			this.ot_cbxPiperLabelAxes.Name = "ot_cbxPiperLabelAxes";
			this.ot_cbxPiperLabelAxes.Size = new System.Drawing.Size(296, 21);
			this.ot_cbxPiperLabelAxes.Checked = true;
			this.ot_cbxPiperLabelAxes.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ot_cbxPiperLabelAxes.Text = "Piper Label Axes";
			this.ot_cbxPiperLabelAxes.UseVisualStyleBackColor = true;
			// 
			// groupBox23
			// 
			this.groupBox23.Controls.Add(this.ot_cbx2Tail);
			this.groupBox23.Controls.Add(this.ot_cbxUseModifiedAlpha);
			this.groupBox23.Controls.Add(this.ot_mtbxAlpha);
			this.groupBox23.Location = new System.Drawing.Point(6, 106);
			this.groupBox23.Name = "groupBox23";
			this.groupBox23.Size = new System.Drawing.Size(308, 99);
			this.groupBox23.Text = "Mann-Whitney";
			// 
			// ot_mtbxAlpha
			// 
			this.ot_mtbxAlpha.Location = new System.Drawing.Point(6, 68);
			this.ot_mtbxAlpha.Name = "ot_mtbxAlpha";
			this.ot_mtbxAlpha.Size = new System.Drawing.Size(296, 21);
			this.ot_mtbxAlpha.Text = "0.05";
			this.ot_mtbxAlpha.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// ot_cbxUseModifiedAlpha
			// 
			this.ot_cbxUseModifiedAlpha.Location = new System.Drawing.Point(6, 43);
			this.ot_cbxUseModifiedAlpha.Name = "ot_cbxUseModifiedAlpha";
			this.ot_cbxUseModifiedAlpha.Size = new System.Drawing.Size(296, 21);
			this.ot_cbxUseModifiedAlpha.Text = "Use Modified Alpha";
			this.ot_cbxUseModifiedAlpha.UseVisualStyleBackColor = true;
			this.ot_cbxUseModifiedAlpha.CheckedChanged += new System.EventHandler(this.ot_cbxUseModifiedAlpha_CheckedChanged);
			// 
			// ot_cbx2Tail
			// 
			this.ot_cbx2Tail.Location = new System.Drawing.Point(6, 18);
			this.ot_cbx2Tail.Name = "ot_cbx2Tail";
			this.ot_cbx2Tail.Size = new System.Drawing.Size(296, 21);
			this.ot_cbx2Tail.Text = "2 Tail";
			this.ot_cbx2Tail.UseVisualStyleBackColor = true;
			this.ot_cbx2Tail.CheckedChanged += new System.EventHandler(this.ot_cbx2TailedTestMode_CheckedChanged);
			// 
			// groupBox25
			// 
			this.groupBox25.Controls.Add(this.ot_rbtnDixonsRosners);
			this.groupBox25.Controls.Add(this.ot_rbtnEPAOutlier);
			this.groupBox25.Controls.Add(this.ot_rbtnTukeys);
			this.groupBox25.Controls.Add(this.ot_cbxUseEpaToEstablishDixonRosnerSuspects);
			this.groupBox25.Controls.Add(this.ot_lblRosnersAt);
			this.groupBox25.Controls.Add(this.ot_cmbxOutlierCutoffN);
			this.groupBox25.Controls.Add(this.label85);
			this.groupBox25.Controls.Add(this.ot_cmbxDixonsAlpha);
			this.groupBox25.Controls.Add(this.ot_lblRosnersAlpha);
			this.groupBox25.Controls.Add(this.ot_cmbxRosnersAlpha);
			this.groupBox25.Controls.Add(this.ot_cbxTukeysTransform);
			this.groupBox25.Controls.Add(this.label17);
			this.groupBox25.Controls.Add(this.ot_mtbxTukeysMultiplier);
			this.groupBox25.Controls.Add(this.ot_cbxNoOutliersIfLessThan);
			this.groupBox25.Controls.Add(this.ot_mtbxNoOutliersLessThanThisTimesMedian);
			this.groupBox25.Controls.Add(this.label56);
			this.groupBox25.Location = new System.Drawing.Point(326, 6);
			this.groupBox25.Name = "groupBox25";
			this.groupBox25.Size = new System.Drawing.Size(308, 424);
			this.groupBox25.Text = "Outliers";
			// 
			// ot_mtbxNoOutliersLessThanThisTimesMedian
			// 
			this.ot_mtbxNoOutliersLessThanThisTimesMedian.Location = new System.Drawing.Point(6, 368);
			this.ot_mtbxNoOutliersLessThanThisTimesMedian.Name = "ot_mtbxNoOutliersLessThanThisTimesMedian";
			this.ot_mtbxNoOutliersLessThanThisTimesMedian.Size = new System.Drawing.Size(296, 21);
			this.ot_mtbxNoOutliersLessThanThisTimesMedian.Text = "2";
			this.ot_mtbxNoOutliersLessThanThisTimesMedian.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// ot_cmbxRosnersAlpha
			// 
			this.ot_cmbxRosnersAlpha.Items.AddRange(new object[] {
			"at Alpha = 0.05",
			"at Alpha = 0.01"});
			this.ot_cmbxRosnersAlpha.Location = new System.Drawing.Point(6, 243);
			this.ot_cmbxRosnersAlpha.Name = "ot_cmbxRosnersAlpha";
			this.ot_cmbxRosnersAlpha.Size = new System.Drawing.Size(296, 21);
			this.ot_cmbxRosnersAlpha.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ot_cmbxRosnersAlpha.FormattingEnabled = true;
			this.ot_cmbxRosnersAlpha.SelectedIndex = 0;
			// 
			// ot_cmbxDixonsAlpha
			// 
			this.ot_cmbxDixonsAlpha.Items.AddRange(new object[] {
			"at Alpha = 0.05",
			"at Alpha = 0.01"});
			this.ot_cmbxDixonsAlpha.Location = new System.Drawing.Point(6, 193);
			this.ot_cmbxDixonsAlpha.Name = "ot_cmbxDixonsAlpha";
			this.ot_cmbxDixonsAlpha.Size = new System.Drawing.Size(296, 21);
			this.ot_cmbxDixonsAlpha.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ot_cmbxDixonsAlpha.FormattingEnabled = true;
			this.ot_cmbxDixonsAlpha.SelectedIndex = 0;
			// 
			// ot_cmbxNormalityAlpha
			// 
			this.ot_cmbxNormalityAlpha.Items.AddRange(new object[] {
			"at Alpha = 0.05",
			"at Alpha = 0.01",
			"at Alpha = 0.10",
			"Alpha by n (0.10, 0.05, 0.01)"});
			this.ot_cmbxNormalityAlpha.Location = new System.Drawing.Point(6, 68);
			this.ot_cmbxNormalityAlpha.Name = "ot_cmbxNormalityAlpha";
			this.ot_cmbxNormalityAlpha.Size = new System.Drawing.Size(296, 21);
			this.ot_cmbxNormalityAlpha.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ot_cmbxNormalityAlpha.FormattingEnabled = true;
			this.ot_cmbxNormalityAlpha.SelectedIndex = 0;
			// 
			// ot_cmbxNormalityTest
			// 
			this.ot_cmbxNormalityTest.Items.AddRange(new object[] {
			"Shapiro-Wilk/Francia",
			"Chi-Square",
			"Coefficient of Variation"});
			this.ot_cmbxNormalityTest.Location = new System.Drawing.Point(6, 43);
			this.ot_cmbxNormalityTest.Name = "ot_cmbxNormalityTest";
			this.ot_cmbxNormalityTest.Size = new System.Drawing.Size(296, 21);
			this.ot_cmbxNormalityTest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ot_cmbxNormalityTest.FormattingEnabled = true;
			this.ot_cmbxNormalityTest.SelectedIndexChanged += new System.EventHandler(this.ot_cmbxNormalityTest_SelectedIndexChanged);
			this.ot_cmbxNormalityTest.SelectedIndex = 0;
			// 
			// ot_cmbxOutlierCutoffN
			// 
			this.ot_cmbxOutlierCutoffN.Items.AddRange(new object[] {
			"20",
			"25",
			"30"});
			this.ot_cmbxOutlierCutoffN.Location = new System.Drawing.Point(6, 143);
			this.ot_cmbxOutlierCutoffN.Name = "ot_cmbxOutlierCutoffN";
			this.ot_cmbxOutlierCutoffN.Size = new System.Drawing.Size(296, 21);
			this.ot_cmbxOutlierCutoffN.FormattingEnabled = true;
			this.ot_cmbxOutlierCutoffN.SelectedIndexChanged += new System.EventHandler(this.ot_cmbxOutlierCutoffN_SelectedIndexChanged);
			this.ot_cmbxOutlierCutoffN.SelectedIndex = 1;
			// 
			// label85
			// 
			this.label85.Location = new System.Drawing.Point(6, 168);
			this.label85.Name = "label85";
			this.label85.Size = new System.Drawing.Size(296, 21);
			this.label85.Text = "Dixon's alpha";
			// 
			// ot_cbxNoOutliersIfLessThan
			// 
			this.ot_cbxNoOutliersIfLessThan.Location = new System.Drawing.Point(6, 343);
			this.ot_cbxNoOutliersIfLessThan.Name = "ot_cbxNoOutliersIfLessThan";
			this.ot_cbxNoOutliersIfLessThan.Size = new System.Drawing.Size(296, 21);
			this.ot_cbxNoOutliersIfLessThan.Text = "No Outliers If Less Than";
			this.ot_cbxNoOutliersIfLessThan.UseVisualStyleBackColor = true;
			this.ot_cbxNoOutliersIfLessThan.CheckedChanged += new System.EventHandler(this.ot_cbxNoOutliersIfLessThan_CheckedChanged);
			// 
			// ot_lblRosnersAt
			// 
			this.ot_lblRosnersAt.Location = new System.Drawing.Point(6, 118);
			this.ot_lblRosnersAt.Name = "ot_lblRosnersAt";
			this.ot_lblRosnersAt.Size = new System.Drawing.Size(296, 21);
			this.ot_lblRosnersAt.Text = "Dixon's up to n =";
			// 
			// label56
			// 
			this.label56.Location = new System.Drawing.Point(6, 393);
			this.label56.Name = "label56";
			this.label56.Size = new System.Drawing.Size(296, 21);
			this.label56.Text = "x median";
			// 
			// ot_cbxTestForNormality
			// 
			this.ot_cbxTestForNormality.Location = new System.Drawing.Point(6, 18);
			this.ot_cbxTestForNormality.Name = "ot_cbxTestForNormality";
			this.ot_cbxTestForNormality.Size = new System.Drawing.Size(296, 21);
			this.ot_cbxTestForNormality.Checked = true;
			this.ot_cbxTestForNormality.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ot_cbxTestForNormality.Text = "Test For Normality";
			this.ot_cbxTestForNormality.UseVisualStyleBackColor = true;
			this.ot_cbxTestForNormality.CheckedChanged += new System.EventHandler(this.ot_cbxTestForNormality_CheckedChanged);
			// 
			// ot_cbxUseEpaToEstablishDixonRosnerSuspects
			// 
			this.ot_cbxUseEpaToEstablishDixonRosnerSuspects.Location = new System.Drawing.Point(6, 93);
			this.ot_cbxUseEpaToEstablishDixonRosnerSuspects.Name = "ot_cbxUseEpaToEstablishDixonRosnerSuspects";
			this.ot_cbxUseEpaToEstablishDixonRosnerSuspects.Size = new System.Drawing.Size(296, 21);
			this.ot_cbxUseEpaToEstablishDixonRosnerSuspects.Text = "Use EPA screening to establish Dixon's/Rosner's suspects";
			this.ot_cbxUseEpaToEstablishDixonRosnerSuspects.UseVisualStyleBackColor = true;
			// 
			// ot_rbtnDixonsRosners
			// 
			this.ot_rbtnDixonsRosners.Location = new System.Drawing.Point(6, 18);
			this.ot_rbtnDixonsRosners.Name = "ot_rbtnDixonsRosners";
			this.ot_rbtnDixonsRosners.Size = new System.Drawing.Size(296, 21);
			this.ot_rbtnDixonsRosners.Checked = true;
			this.ot_rbtnDixonsRosners.TabStop = true;
			this.ot_rbtnDixonsRosners.Text = "Dixon's / Rosner's";
			this.ot_rbtnDixonsRosners.UseVisualStyleBackColor = true;
			this.ot_rbtnDixonsRosners.CheckedChanged += new System.EventHandler(this.ot_rbtnDixonsRosners_CheckedChanged);
			// 
			// ot_rbtnEPAOutlier
			// 
			this.ot_rbtnEPAOutlier.Location = new System.Drawing.Point(6, 43);
			this.ot_rbtnEPAOutlier.Name = "ot_rbtnEPAOutlier";
			this.ot_rbtnEPAOutlier.Size = new System.Drawing.Size(296, 21);
			this.ot_rbtnEPAOutlier.TabStop = true;
			this.ot_rbtnEPAOutlier.Text = "EPA Screening";
			this.ot_rbtnEPAOutlier.UseVisualStyleBackColor = true;
			// 
			// Welchs
			// 
			this.Welchs.Controls.Add(this.we_cbxTestForNormality);
			this.Welchs.Controls.Add(this.we_cmbxNormalityTest);
			this.Welchs.Controls.Add(this.we_cmbxNormalityAlpha);
			this.Welchs.Controls.Add(this.we_cbxRemoveOutliers);
			this.Welchs.Controls.Add(this.we_cbx2Tail);
			this.Welchs.Controls.Add(this.we_lblIntra);
			this.Welchs.Controls.Add(this.we_cmbxAlphaIntra);
			this.Welchs.Controls.Add(this.label90);
			this.Welchs.Controls.Add(this.we_cmbxAlphaInter);
			this.Welchs.Controls.Add(this.we_cbxStopIfBackgroundTrend);
			this.Welchs.Controls.Add(this.we_cmbxTrendAlpha);
			this.Welchs.Controls.Add(this.groupBox26);
			this.Welchs.Name = "Welchs";
			this.Welchs.Text = "Welch's";
			this.Welchs.AutoScroll = true;
			this.Welchs.Padding = new System.Windows.Forms.Padding(3);
			this.Welchs.UseVisualStyleBackColor = true;
			// 
			// we_cmbxAlphaIntra
			// 
			this.we_cmbxAlphaIntra.Items.AddRange(new object[] {
			"0.01",
			"0.05",
			"0.10"});
			this.we_cmbxAlphaIntra.Location = new System.Drawing.Point(6, 156);
			this.we_cmbxAlphaIntra.Name = "we_cmbxAlphaIntra";
			this.we_cmbxAlphaIntra.Size = new System.Drawing.Size(308, 21);
			this.we_cmbxAlphaIntra.FormattingEnabled = true;
			this.we_cmbxAlphaIntra.SelectedIndex = 1;
			// 
			// label90
			// 
			this.label90.Location = new System.Drawing.Point(6, 181);
			this.label90.Name = "label90";
			this.label90.Size = new System.Drawing.Size(308, 21);
			this.label90.Text = "Alpha (inter)";
			// 
			// we_lblIntra
			// 
			this.we_lblIntra.Location = new System.Drawing.Point(6, 131);
			this.we_lblIntra.Name = "we_lblIntra";
			this.we_lblIntra.Size = new System.Drawing.Size(308, 21);
			this.we_lblIntra.Text = "Alpha (intra)";
			// 
			// we_cbxRemoveOutliers
			// 
			this.we_cbxRemoveOutliers.Location = new System.Drawing.Point(6, 81);
			this.we_cbxRemoveOutliers.Name = "we_cbxRemoveOutliers";
			this.we_cbxRemoveOutliers.Size = new System.Drawing.Size(308, 21);
			this.we_cbxRemoveOutliers.Text = "Remove Outliers";
			this.we_cbxRemoveOutliers.UseVisualStyleBackColor = true;
			// 
			// we_cbx2Tail
			// 
			this.we_cbx2Tail.Location = new System.Drawing.Point(6, 106);
			this.we_cbx2Tail.Name = "we_cbx2Tail";
			this.we_cbx2Tail.Size = new System.Drawing.Size(308, 21);
			this.we_cbx2Tail.Text = "2 Tail";
			this.we_cbx2Tail.UseVisualStyleBackColor = true;
			this.we_cbx2Tail.CheckedChanged += new System.EventHandler(this.cbx2Tail_CheckedChanged);
			// 
			// we_cmbxNormalityAlpha
			// 
			this.we_cmbxNormalityAlpha.Items.AddRange(new object[] {
			"at Alpha = 0.05",
			"at Alpha = 0.01",
			"at Alpha = 0.10",
			"Alpha by n (0.10, 0.05, 0.01)"});
			this.we_cmbxNormalityAlpha.Location = new System.Drawing.Point(6, 56);
			this.we_cmbxNormalityAlpha.Name = "we_cmbxNormalityAlpha";
			this.we_cmbxNormalityAlpha.Size = new System.Drawing.Size(308, 21);
			this.we_cmbxNormalityAlpha.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.we_cmbxNormalityAlpha.FormattingEnabled = true;
			this.we_cmbxNormalityAlpha.SelectedIndex = 0;
			// 
			// we_cmbxNormalityTest
			// 
			this.we_cmbxNormalityTest.Items.AddRange(new object[] {
			"Shapiro-Wilk/Francia",
			"Shapiro-Wilk Multiple Grp.",
			"Chi-Square",
			"Coefficient of Variation"});
			this.we_cmbxNormalityTest.Location = new System.Drawing.Point(6, 31);
			this.we_cmbxNormalityTest.Name = "we_cmbxNormalityTest";
			this.we_cmbxNormalityTest.Size = new System.Drawing.Size(308, 21);
			this.we_cmbxNormalityTest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.we_cmbxNormalityTest.FormattingEnabled = true;
			this.we_cmbxNormalityTest.SelectedIndexChanged += new System.EventHandler(this.we_cmbxNormalityTest_SelectedIndexChanged);
			this.we_cmbxNormalityTest.SelectedIndex = 0;
			// 
			// we_cmbxTrendAlpha
			// 
			this.we_cmbxTrendAlpha.Items.AddRange(new object[] {
			"at Alpha = 0.01",
			"at Alpha = 0.05",
			"at Alpha = 0.10"});
			this.we_cmbxTrendAlpha.Location = new System.Drawing.Point(6, 256);
			this.we_cmbxTrendAlpha.Name = "we_cmbxTrendAlpha";
			this.we_cmbxTrendAlpha.Size = new System.Drawing.Size(308, 21);
			this.we_cmbxTrendAlpha.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.we_cmbxTrendAlpha.FormattingEnabled = true;
			this.we_cmbxTrendAlpha.Enabled = false;
			this.we_cmbxTrendAlpha.SelectedIndex = 1;
			// 
			// groupBox26
			// 
			this.groupBox26.Controls.Add(this.we_rbtnNaturalLogTransformationOnly);
			this.groupBox26.Controls.Add(this.we_rbtnUseLadderOfPowers);
			this.groupBox26.Controls.Add(this.we_rbtnNeverTransform);
			this.groupBox26.Controls.Add(this.we_rbtnUseSpecificTransformation);
			this.groupBox26.Controls.Add(this.we_cmbxTransformation);
			this.groupBox26.Controls.Add(this.we_cbxUseBestWStat);
			this.groupBox26.Controls.Add(this.label97);
			this.groupBox26.Controls.Add(this.we_mtbxNPWhenNDsGreaterThan);
			this.groupBox26.Location = new System.Drawing.Point(326, 6);
			this.groupBox26.Name = "groupBox26";
			this.groupBox26.Size = new System.Drawing.Size(308, 224);
			this.groupBox26.Text = "Transformation / Non-Detects";
			// 
			// we_cmbxTransformation
			// 
			this.we_cmbxTransformation.Items.AddRange(new object[] {
			"Natural Log",
			"Square Root",
			"Cube Root",
			"Square",
			"Cube",
			"Fourth Power",
			"Fifth Power",
			"Sixth Power"});
			this.we_cmbxTransformation.Location = new System.Drawing.Point(6, 118);
			this.we_cmbxTransformation.Name = "we_cmbxTransformation";
			this.we_cmbxTransformation.Size = new System.Drawing.Size(296, 21);
			this.we_cmbxTransformation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.we_cmbxTransformation.FormattingEnabled = true;
			this.we_cmbxTransformation.Enabled = false;
			this.we_cmbxTransformation.SelectedIndex = 0;
			// 
			// we_rbtnUseSpecificTransformation
			// 
			this.we_rbtnUseSpecificTransformation.Location = new System.Drawing.Point(6, 93);
			this.we_rbtnUseSpecificTransformation.Name = "we_rbtnUseSpecificTransformation";
			this.we_rbtnUseSpecificTransformation.Size = new System.Drawing.Size(296, 21);
			this.we_rbtnUseSpecificTransformation.TabStop = true;
			this.we_rbtnUseSpecificTransformation.Text = "Use Specific Transformation";
			this.we_rbtnUseSpecificTransformation.UseVisualStyleBackColor = true;
			this.we_rbtnUseSpecificTransformation.CheckedChanged += new System.EventHandler(this.we_rbtnUseSpecificTransformation_CheckedChanged);
			// 
			// we_cbxUseBestWStat
			// 
			this.we_cbxUseBestWStat.Location = new System.Drawing.Point(6, 143);
			this.we_cbxUseBestWStat.Name = "we_cbxUseBestWStat";
			this.we_cbxUseBestWStat.Size = new System.Drawing.Size(296, 21);
			this.we_cbxUseBestWStat.Text = "Use Best W Stat";
			this.we_cbxUseBestWStat.UseVisualStyleBackColor = true;
			// 
			// we_rbtnNeverTransform
			// 
			this.we_rbtnNeverTransform.Location = new System.Drawing.Point(6, 68);
			this.we_rbtnNeverTransform.Name = "we_rbtnNeverTransform";
			this.we_rbtnNeverTransform.Size = new System.Drawing.Size(296, 21);
			this.we_rbtnNeverTransform.TabStop = true;
			this.we_rbtnNeverTransform.Text = "Never Transform";
			this.we_rbtnNeverTransform.UseVisualStyleBackColor = true;
			this.we_rbtnNeverTransform.CheckedChanged += new System.EventHandler(this.we_rbtnNeverTransform_CheckedChanged);
			// 
			// we_rbtnNaturalLogTransformationOnly
			// 
			this.we_rbtnNaturalLogTransformationOnly.Location = new System.Drawing.Point(6, 18);
			this.we_rbtnNaturalLogTransformationOnly.Name = "we_rbtnNaturalLogTransformationOnly";
			this.we_rbtnNaturalLogTransformationOnly.Size = new System.Drawing.Size(296, 21);
			this.we_rbtnNaturalLogTransformationOnly.Checked = true;
			this.we_rbtnNaturalLogTransformationOnly.TabStop = true;
			this.we_rbtnNaturalLogTransformationOnly.Text = "Natural Log Transformation Only";
			this.we_rbtnNaturalLogTransformationOnly.UseVisualStyleBackColor = true;
			this.we_rbtnNaturalLogTransformationOnly.CheckedChanged += new System.EventHandler(this.we_rbtnNaturalLogTransformationOnly_CheckedChanged);
			// 
			// we_rbtnUseLadderOfPowers
			// 
			this.we_rbtnUseLadderOfPowers.Location = new System.Drawing.Point(6, 43);
			this.we_rbtnUseLadderOfPowers.Name = "we_rbtnUseLadderOfPowers";
			this.we_rbtnUseLadderOfPowers.Size = new System.Drawing.Size(296, 21);
			this.we_rbtnUseLadderOfPowers.TabStop = true;
			this.we_rbtnUseLadderOfPowers.Text = "Use Ladder Of Powers";
			this.we_rbtnUseLadderOfPowers.UseVisualStyleBackColor = true;
			this.we_rbtnUseLadderOfPowers.CheckedChanged += new System.EventHandler(this.we_rbtnUseLadderOfPowers_CheckedChanged);
			// 
			// we_cbxStopIfBackgroundTrend
			// 
			this.we_cbxStopIfBackgroundTrend.Location = new System.Drawing.Point(6, 231);
			this.we_cbxStopIfBackgroundTrend.Name = "we_cbxStopIfBackgroundTrend";
			this.we_cbxStopIfBackgroundTrend.Size = new System.Drawing.Size(308, 21);
			this.we_cbxStopIfBackgroundTrend.Text = "Stop If Background Trend";
			this.we_cbxStopIfBackgroundTrend.UseVisualStyleBackColor = true;
			this.we_cbxStopIfBackgroundTrend.CheckedChanged += new System.EventHandler(this.we_cbxStopIfBackgroundTrend_CheckedChanged);
			// 
			// we_mtbxNPWhenNDsGreaterThan
			// 
			this.we_mtbxNPWhenNDsGreaterThan.Location = new System.Drawing.Point(6, 193);
			this.we_mtbxNPWhenNDsGreaterThan.Name = "we_mtbxNPWhenNDsGreaterThan";
			this.we_mtbxNPWhenNDsGreaterThan.Size = new System.Drawing.Size(296, 21);
			this.we_mtbxNPWhenNDsGreaterThan.Text = "50";
			this.we_mtbxNPWhenNDsGreaterThan.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// label97
			// 
			this.label97.Location = new System.Drawing.Point(6, 168);
			this.label97.Name = "label97";
			this.label97.Size = new System.Drawing.Size(296, 21);
			this.label97.Text = "NP when % NDs >";
			// 
			// we_cbxTestForNormality
			// 
			this.we_cbxTestForNormality.Location = new System.Drawing.Point(6, 6);
			this.we_cbxTestForNormality.Name = "we_cbxTestForNormality";
			this.we_cbxTestForNormality.Size = new System.Drawing.Size(308, 21);
			this.we_cbxTestForNormality.Checked = true;
			this.we_cbxTestForNormality.CheckState = System.Windows.Forms.CheckState.Checked;
			this.we_cbxTestForNormality.Text = "Test For Normality";
			this.we_cbxTestForNormality.UseVisualStyleBackColor = true;
			this.we_cbxTestForNormality.CheckedChanged += new System.EventHandler(this.we_cbxTestForNormality_CheckedChanged);
			// 
			// ANOVA
			// 
			this.ANOVA.Controls.Add(this.an_cbxTestForNormality);
			this.ANOVA.Controls.Add(this.an_cmbxNormalityTest);
			this.ANOVA.Controls.Add(this.an_cmbxNormalityAlpha);
			this.ANOVA.Controls.Add(this.an_cbxEqualityOfVariance);
			this.ANOVA.Controls.Add(this.an_cbxAlwaysNP);
			this.ANOVA.Controls.Add(this.an_cbx2Tail);
			this.ANOVA.Controls.Add(this.an_cbxUseModifiedAlpha);
			this.ANOVA.Controls.Add(this.an_mtbxAlpha);
			this.ANOVA.Controls.Add(this.groupBox19);
			this.ANOVA.Name = "ANOVA";
			this.ANOVA.Text = "ANOVA";
			this.ANOVA.AutoScroll = true;
			this.ANOVA.Padding = new System.Windows.Forms.Padding(3);
			this.ANOVA.UseVisualStyleBackColor = true;
			// 
			// an_pictureBox1
			// 
			this.an_pictureBox1.Location = new System.Drawing.Point(6, 218);
			this.an_pictureBox1.Name = "an_pictureBox1";
			this.an_pictureBox1.Size = new System.Drawing.Size(20, 20);
			this.an_pictureBox1.BackColor = System.Drawing.Color.Red;
			this.an_pictureBox1.TabStop = false;
			this.an_pictureBox1.Visible = false;
			// 
			// an_cbxAlwaysNP
			// 
			this.an_cbxAlwaysNP.Location = new System.Drawing.Point(6, 106);
			this.an_cbxAlwaysNP.Name = "an_cbxAlwaysNP";
			this.an_cbxAlwaysNP.Size = new System.Drawing.Size(308, 21);
			this.an_cbxAlwaysNP.Text = "Always NP";
			this.an_cbxAlwaysNP.UseVisualStyleBackColor = true;
			this.an_cbxAlwaysNP.CheckedChanged += new System.EventHandler(this.an_cbxAlwaysNP_CheckedChanged);
			// 
			// an_mtbxAlpha
			// 
			this.an_mtbxAlpha.Location = new System.Drawing.Point(6, 181);
			this.an_mtbxAlpha.Name = "an_mtbxAlpha";
			this.an_mtbxAlpha.Size = new System.Drawing.Size(308, 21);
			this.an_mtbxAlpha.Text = "0.05";
			this.an_mtbxAlpha.Enabled = false;
			this.an_mtbxAlpha.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// an_cbxUseModifiedAlpha
			// 
			this.an_cbxUseModifiedAlpha.Location = new System.Drawing.Point(6, 156);
			this.an_cbxUseModifiedAlpha.Name = "an_cbxUseModifiedAlpha";
			this.an_cbxUseModifiedAlpha.Size = new System.Drawing.Size(308, 21);
			this.an_cbxUseModifiedAlpha.Text = "Use Modified Alpha";
			this.an_cbxUseModifiedAlpha.UseVisualStyleBackColor = true;
			this.an_cbxUseModifiedAlpha.CheckedChanged += new System.EventHandler(this.an_cbxUseModifiedAlpha_CheckedChanged);
			// 
			// an_cbx2Tail
			// 
			this.an_cbx2Tail.Location = new System.Drawing.Point(6, 131);
			this.an_cbx2Tail.Name = "an_cbx2Tail";
			this.an_cbx2Tail.Size = new System.Drawing.Size(308, 21);
			this.an_cbx2Tail.Text = "2 Tail";
			this.an_cbx2Tail.UseVisualStyleBackColor = true;
			this.an_cbx2Tail.CheckedChanged += new System.EventHandler(this.cbx2Tail_CheckedChanged);
			// 
			// groupBox19
			// 
			this.groupBox19.Controls.Add(this.an_rbtnNaturalLogTransformationOnly);
			this.groupBox19.Controls.Add(this.an_rbtnUseLadderOfPowers);
			this.groupBox19.Controls.Add(this.an_rbtnNeverTransform);
			this.groupBox19.Controls.Add(this.an_rbtnUseSpecificTransformation);
			this.groupBox19.Controls.Add(this.an_cmbxTransformation);
			this.groupBox19.Controls.Add(this.an_cbxUseBestWStat);
			this.groupBox19.Controls.Add(this.label86);
			this.groupBox19.Controls.Add(this.an_mtbxNPWhenNDsGreaterThan);
			this.groupBox19.Controls.Add(this.an_pictureBox1);
			this.groupBox19.Location = new System.Drawing.Point(326, 6);
			this.groupBox19.Name = "groupBox19";
			this.groupBox19.Size = new System.Drawing.Size(308, 248);
			this.groupBox19.Text = "Transformation / Non-Detects";
			// 
			// an_cmbxTransformation
			// 
			this.an_cmbxTransformation.Items.AddRange(new object[] {
			"Natural Log",
			"Square Root",
			"Cube Root",
			"Square",
			"Cube",
			"Fourth Power",
			"Fifth Power",
			"Sixth Power"});
			this.an_cmbxTransformation.Location = new System.Drawing.Point(6, 118);
			this.an_cmbxTransformation.Name = "an_cmbxTransformation";
			this.an_cmbxTransformation.Size = new System.Drawing.Size(296, 21);
			this.an_cmbxTransformation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.an_cmbxTransformation.FormattingEnabled = true;
			this.an_cmbxTransformation.Enabled = false;
			this.an_cmbxTransformation.SelectedIndex = 0;
			// 
			// an_rbtnUseSpecificTransformation
			// 
			this.an_rbtnUseSpecificTransformation.Location = new System.Drawing.Point(6, 93);
			this.an_rbtnUseSpecificTransformation.Name = "an_rbtnUseSpecificTransformation";
			this.an_rbtnUseSpecificTransformation.Size = new System.Drawing.Size(296, 21);
			this.an_rbtnUseSpecificTransformation.TabStop = true;
			this.an_rbtnUseSpecificTransformation.Text = "Use Specific Transformation";
			this.an_rbtnUseSpecificTransformation.UseVisualStyleBackColor = true;
			this.an_rbtnUseSpecificTransformation.CheckedChanged += new System.EventHandler(this.an_rbtnUseSpecificTransformation_CheckedChanged);
			// 
			// an_cbxUseBestWStat
			// 
			this.an_cbxUseBestWStat.Location = new System.Drawing.Point(6, 143);
			this.an_cbxUseBestWStat.Name = "an_cbxUseBestWStat";
			this.an_cbxUseBestWStat.Size = new System.Drawing.Size(296, 21);
			this.an_cbxUseBestWStat.Text = "Use Best W Stat";
			this.an_cbxUseBestWStat.UseVisualStyleBackColor = true;
			// 
			// an_rbtnNeverTransform
			// 
			this.an_rbtnNeverTransform.Location = new System.Drawing.Point(6, 68);
			this.an_rbtnNeverTransform.Name = "an_rbtnNeverTransform";
			this.an_rbtnNeverTransform.Size = new System.Drawing.Size(296, 21);
			this.an_rbtnNeverTransform.TabStop = true;
			this.an_rbtnNeverTransform.Text = "Never Transform";
			this.an_rbtnNeverTransform.UseVisualStyleBackColor = true;
			this.an_rbtnNeverTransform.CheckedChanged += new System.EventHandler(this.an_rbtnNeverTransform_CheckedChanged);
			// 
			// an_rbtnNaturalLogTransformationOnly
			// 
			this.an_rbtnNaturalLogTransformationOnly.Location = new System.Drawing.Point(6, 18);
			this.an_rbtnNaturalLogTransformationOnly.Name = "an_rbtnNaturalLogTransformationOnly";
			this.an_rbtnNaturalLogTransformationOnly.Size = new System.Drawing.Size(296, 21);
			this.an_rbtnNaturalLogTransformationOnly.Checked = true;
			this.an_rbtnNaturalLogTransformationOnly.TabStop = true;
			this.an_rbtnNaturalLogTransformationOnly.Text = "Natural Log Transformation Only";
			this.an_rbtnNaturalLogTransformationOnly.UseVisualStyleBackColor = true;
			// 
			// an_rbtnUseLadderOfPowers
			// 
			this.an_rbtnUseLadderOfPowers.Location = new System.Drawing.Point(6, 43);
			this.an_rbtnUseLadderOfPowers.Name = "an_rbtnUseLadderOfPowers";
			this.an_rbtnUseLadderOfPowers.Size = new System.Drawing.Size(296, 21);
			this.an_rbtnUseLadderOfPowers.TabStop = true;
			this.an_rbtnUseLadderOfPowers.Text = "Use Ladder Of Powers";
			this.an_rbtnUseLadderOfPowers.UseVisualStyleBackColor = true;
			// 
			// an_cmbxNormalityAlpha
			// 
			this.an_cmbxNormalityAlpha.Items.AddRange(new object[] {
			"at Alpha = 0.05",
			"at Alpha = 0.01",
			"at Alpha = 0.10",
			"Alpha by n (0.10, 0.05, 0.01)"});
			this.an_cmbxNormalityAlpha.Location = new System.Drawing.Point(6, 56);
			this.an_cmbxNormalityAlpha.Name = "an_cmbxNormalityAlpha";
			this.an_cmbxNormalityAlpha.Size = new System.Drawing.Size(308, 21);
			this.an_cmbxNormalityAlpha.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.an_cmbxNormalityAlpha.FormattingEnabled = true;
			this.an_cmbxNormalityAlpha.SelectedIndex = 0;
			// 
			// an_cmbxNormalityTest
			// 
			this.an_cmbxNormalityTest.Items.AddRange(new object[] {
			"Shapiro-Wilk/Francia",
			"Chi-Square",
			"Coefficient of Variation"});
			this.an_cmbxNormalityTest.Location = new System.Drawing.Point(6, 31);
			this.an_cmbxNormalityTest.Name = "an_cmbxNormalityTest";
			this.an_cmbxNormalityTest.Size = new System.Drawing.Size(308, 21);
			this.an_cmbxNormalityTest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.an_cmbxNormalityTest.FormattingEnabled = true;
			this.an_cmbxNormalityTest.SelectedIndexChanged += new System.EventHandler(this.an_cmbxNormalityTest_SelectedIndexChanged);
			this.an_cmbxNormalityTest.SelectedIndex = 0;
			// 
			// an_cbxEqualityOfVariance
			// 
			this.an_cbxEqualityOfVariance.Location = new System.Drawing.Point(6, 81);
			this.an_cbxEqualityOfVariance.Name = "an_cbxEqualityOfVariance";
			this.an_cbxEqualityOfVariance.Size = new System.Drawing.Size(308, 21);
			this.an_cbxEqualityOfVariance.Checked = true;
			this.an_cbxEqualityOfVariance.CheckState = System.Windows.Forms.CheckState.Checked;
			this.an_cbxEqualityOfVariance.Text = "Equality Of Variance";
			this.an_cbxEqualityOfVariance.UseVisualStyleBackColor = true;
			// 
			// an_mtbxNPWhenNDsGreaterThan
			// 
			this.an_mtbxNPWhenNDsGreaterThan.Location = new System.Drawing.Point(6, 193);
			this.an_mtbxNPWhenNDsGreaterThan.Name = "an_mtbxNPWhenNDsGreaterThan";
			this.an_mtbxNPWhenNDsGreaterThan.Size = new System.Drawing.Size(296, 21);
			this.an_mtbxNPWhenNDsGreaterThan.Text = "50";
			this.an_mtbxNPWhenNDsGreaterThan.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// label86
			// 
			this.label86.Location = new System.Drawing.Point(6, 168);
			this.label86.Name = "label86";
			this.label86.Size = new System.Drawing.Size(296, 21);
			this.label86.Text = "NP when % NDs >";
			// 
			// an_cbxTestForNormality
			// 
			this.an_cbxTestForNormality.Location = new System.Drawing.Point(6, 6);
			this.an_cbxTestForNormality.Name = "an_cbxTestForNormality";
			this.an_cbxTestForNormality.Size = new System.Drawing.Size(308, 21);
			this.an_cbxTestForNormality.Checked = true;
			this.an_cbxTestForNormality.CheckState = System.Windows.Forms.CheckState.Checked;
			this.an_cbxTestForNormality.Text = "Test For Normality";
			this.an_cbxTestForNormality.UseVisualStyleBackColor = true;
			this.an_cbxTestForNormality.CheckedChanged += new System.EventHandler(this.an_cbxTestForNormality_CheckedChanged);
			// 
			// ConfTolInt
			// 
			this.ConfTolInt.Controls.Add(this.conf_cbxTestForNormality);
			this.ConfTolInt.Controls.Add(this.conf_cmbxNormalityTest);
			this.ConfTolInt.Controls.Add(this.conf_cmbxNormalityAlpha);
			this.ConfTolInt.Controls.Add(this.conf_cbxLimitEachWellTo);
			this.ConfTolInt.Controls.Add(this.conf_cmbxLimitEachWellToThis);
			this.ConfTolInt.Controls.Add(this.groupBox20);
			this.ConfTolInt.Controls.Add(this.groupBox22);
			this.ConfTolInt.Name = "ConfTolInt";
			this.ConfTolInt.Text = "Conf./Tol. Intervals";
			this.ConfTolInt.AutoScroll = true;
			this.ConfTolInt.Padding = new System.Windows.Forms.Padding(3);
			this.ConfTolInt.UseVisualStyleBackColor = true;
			// 
			// conf_pictureBox1
			// 
			this.conf_pictureBox1.Location = new System.Drawing.Point(6, 343);
			this.conf_pictureBox1.Name = "conf_pictureBox1";
			this.conf_pictureBox1.Size = new System.Drawing.Size(20, 20);
			this.conf_pictureBox1.BackColor = System.Drawing.Color.Red;
			this.conf_pictureBox1.TabStop = false;
			this.conf_pictureBox1.Visible = false;
			// 
			// groupBox20
			// 
			this.groupBox20.Controls.Add(this.conf_cbxCorrectiveAction);
			this.groupBox20.Controls.Add(this.conf_cbxAlwaysPromptForCL);
			this.groupBox20.Controls.Add(this.conf_cbxAlwaysNP);
			this.groupBox20.Controls.Add(this.conf_cbx2Tail);
			this.groupBox20.Controls.Add(this.conf_cbxUseModifiedAlpha);
			this.groupBox20.Controls.Add(this.conf_mtbxAlpha);
			this.groupBox20.Controls.Add(this.label91);
			this.groupBox20.Controls.Add(this.conf_mtbxUseNDAdjustWhenNDsGreaterThan1);
			this.groupBox20.Controls.Add(this.conf_cmbxNDAdjust1);
			this.groupBox20.Controls.Add(this.conf_cbxOptionalFurtherRefinement);
			this.groupBox20.Controls.Add(this.conf_mtbxUseNDAdjustWhenNDsGreaterThan2);
			this.groupBox20.Controls.Add(this.label93);
			this.groupBox20.Controls.Add(this.conf_cmbxNDAdjust2);
			this.groupBox20.Controls.Add(this.conf_pictureBox1);
			this.groupBox20.Location = new System.Drawing.Point(326, 6);
			this.groupBox20.Name = "groupBox20";
			this.groupBox20.Size = new System.Drawing.Size(308, 373);
			this.groupBox20.Text = "Confidence / Tolerance Intervals";
			// 
			// conf_cbxCorrectiveAction
			// 
			this.conf_cbxCorrectiveAction.Location = new System.Drawing.Point(6, 18);
			this.conf_cbxCorrectiveAction.Name = "conf_cbxCorrectiveAction";
			this.conf_cbxCorrectiveAction.Size = new System.Drawing.Size(296, 21);
			this.conf_cbxCorrectiveAction.Text = "Corrective Action";
			this.conf_cbxCorrectiveAction.UseVisualStyleBackColor = true;
			// 
			// conf_mtbxAlpha
			// 
			this.conf_mtbxAlpha.Location = new System.Drawing.Point(6, 143);
			this.conf_mtbxAlpha.Name = "conf_mtbxAlpha";
			this.conf_mtbxAlpha.Size = new System.Drawing.Size(296, 21);
			this.conf_mtbxAlpha.Text = "0.01";
			this.conf_mtbxAlpha.Enabled = false;
			this.conf_mtbxAlpha.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// conf_cbxUseModifiedAlpha
			// 
			this.conf_cbxUseModifiedAlpha.Location = new System.Drawing.Point(6, 118);
			this.conf_cbxUseModifiedAlpha.Name = "conf_cbxUseModifiedAlpha";
			this.conf_cbxUseModifiedAlpha.Size = new System.Drawing.Size(296, 21);
			this.conf_cbxUseModifiedAlpha.Text = "Use Modified Alpha";
			this.conf_cbxUseModifiedAlpha.UseVisualStyleBackColor = true;
			this.conf_cbxUseModifiedAlpha.CheckedChanged += new System.EventHandler(this.conf_cbxUseModifiedAlpha_CheckedChanged);
			// 
			// conf_cbx2Tail
			// 
			this.conf_cbx2Tail.Location = new System.Drawing.Point(6, 93);
			this.conf_cbx2Tail.Name = "conf_cbx2Tail";
			this.conf_cbx2Tail.Size = new System.Drawing.Size(296, 21);
			this.conf_cbx2Tail.Text = "2 Tail";
			this.conf_cbx2Tail.UseVisualStyleBackColor = true;
			this.conf_cbx2Tail.CheckedChanged += new System.EventHandler(this.cbx2Tail_CheckedChanged);
			// 
			// conf_cbxAlwaysNP
			// 
			this.conf_cbxAlwaysNP.Location = new System.Drawing.Point(6, 68);
			this.conf_cbxAlwaysNP.Name = "conf_cbxAlwaysNP";
			this.conf_cbxAlwaysNP.Size = new System.Drawing.Size(296, 21);
			this.conf_cbxAlwaysNP.Text = "Always NP";
			this.conf_cbxAlwaysNP.UseVisualStyleBackColor = true;
			this.conf_cbxAlwaysNP.CheckedChanged += new System.EventHandler(this.conf_cbxAlwaysNP_CheckedChanged);
			// 
			// conf_cbxAlwaysPromptForCL
			// 
			this.conf_cbxAlwaysPromptForCL.Location = new System.Drawing.Point(6, 43);
			this.conf_cbxAlwaysPromptForCL.Name = "conf_cbxAlwaysPromptForCL";
			this.conf_cbxAlwaysPromptForCL.Size = new System.Drawing.Size(296, 21);
			this.conf_cbxAlwaysPromptForCL.Text = "Always Prompt For CL";
			this.conf_cbxAlwaysPromptForCL.UseVisualStyleBackColor = true;
			// 
			// conf_mtbxUseNDAdjustWhenNDsGreaterThan1
			// 
			this.conf_mtbxUseNDAdjustWhenNDsGreaterThan1.Location = new System.Drawing.Point(6, 193);
			this.conf_mtbxUseNDAdjustWhenNDsGreaterThan1.Name = "conf_mtbxUseNDAdjustWhenNDsGreaterThan1";
			this.conf_mtbxUseNDAdjustWhenNDsGreaterThan1.Size = new System.Drawing.Size(296, 21);
			this.conf_mtbxUseNDAdjustWhenNDsGreaterThan1.Text = "15";
			this.conf_mtbxUseNDAdjustWhenNDsGreaterThan1.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// conf_cmbxNormalityAlpha
			// 
			this.conf_cmbxNormalityAlpha.Items.AddRange(new object[] {
			"at Alpha = 0.05",
			"at Alpha = 0.01",
			"at Alpha = 0.10",
			"Alpha by n (0.10, 0.05, 0.01)"});
			this.conf_cmbxNormalityAlpha.Location = new System.Drawing.Point(6, 56);
			this.conf_cmbxNormalityAlpha.Name = "conf_cmbxNormalityAlpha";
			this.conf_cmbxNormalityAlpha.Size = new System.Drawing.Size(308, 21);
			this.conf_cmbxNormalityAlpha.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.conf_cmbxNormalityAlpha.FormattingEnabled = true;
			this.conf_cmbxNormalityAlpha.SelectedIndex = 0;
			// 
			// conf_cmbxNormalityTest
			// 
			this.conf_cmbxNormalityTest.Items.AddRange(new object[] {
			"Shapiro-Wilk/Francia",
			"Chi-Square",
			"Coefficient of Variation"});
			this.conf_cmbxNormalityTest.Location = new System.Drawing.Point(6, 31);
			this.conf_cmbxNormalityTest.Name = "conf_cmbxNormalityTest";
			this.conf_cmbxNormalityTest.Size = new System.Drawing.Size(308, 21);
			this.conf_cmbxNormalityTest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.conf_cmbxNormalityTest.FormattingEnabled = true;
			this.conf_cmbxNormalityTest.SelectedIndexChanged += new System.EventHandler(this.conf_cmbxNormalityTest_SelectedIndexChanged);
			this.conf_cmbxNormalityTest.SelectedIndex = 0;
			// 
			// conf_cmbxNDAdjust2
			// 
			this.conf_cmbxNDAdjust2.Items.AddRange(new object[] {
			"None",
			"Cohen's Adjustment",
			"Aitchison's Adjustment",
			"Kaplan-Meier"});
			this.conf_cmbxNDAdjust2.Location = new System.Drawing.Point(6, 318);
			this.conf_cmbxNDAdjust2.Name = "conf_cmbxNDAdjust2";
			this.conf_cmbxNDAdjust2.Size = new System.Drawing.Size(296, 21);
			this.conf_cmbxNDAdjust2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.conf_cmbxNDAdjust2.FormattingEnabled = true;
			this.conf_cmbxNDAdjust2.Enabled = false;
			this.conf_cmbxNDAdjust2.SelectedIndex = 2;
			// 
			// conf_mtbxUseNDAdjustWhenNDsGreaterThan2
			// 
			this.conf_mtbxUseNDAdjustWhenNDsGreaterThan2.Location = new System.Drawing.Point(6, 268);
			this.conf_mtbxUseNDAdjustWhenNDsGreaterThan2.Name = "conf_mtbxUseNDAdjustWhenNDsGreaterThan2";
			this.conf_mtbxUseNDAdjustWhenNDsGreaterThan2.Size = new System.Drawing.Size(296, 21);
			this.conf_mtbxUseNDAdjustWhenNDsGreaterThan2.Text = "50";
			this.conf_mtbxUseNDAdjustWhenNDsGreaterThan2.Enabled = false;
			this.conf_mtbxUseNDAdjustWhenNDsGreaterThan2.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// conf_cbxOptionalFurtherRefinement
			// 
			this.conf_cbxOptionalFurtherRefinement.Location = new System.Drawing.Point(6, 243);
			this.conf_cbxOptionalFurtherRefinement.Name = "conf_cbxOptionalFurtherRefinement";
			this.conf_cbxOptionalFurtherRefinement.Size = new System.Drawing.Size(296, 21);
			this.conf_cbxOptionalFurtherRefinement.Text = "Optional Further Refinement";
			this.conf_cbxOptionalFurtherRefinement.UseVisualStyleBackColor = true;
			this.conf_cbxOptionalFurtherRefinement.CheckedChanged += new System.EventHandler(this.conf_cbxOptionalFurtherRefinement_CheckedChanged);
			// 
			// label91
			// 
			this.label91.Location = new System.Drawing.Point(6, 168);
			this.label91.Name = "label91";
			this.label91.Size = new System.Drawing.Size(296, 21);
			this.label91.Text = "Adjust NDs when % NDs >";
			// 
			// label93
			// 
			this.label93.Location = new System.Drawing.Point(6, 293);
			this.label93.Name = "label93";
			this.label93.Size = new System.Drawing.Size(296, 21);
			this.label93.Text = "% NDs, use";
			// 
			// conf_cmbxNDAdjust1
			// 
			this.conf_cmbxNDAdjust1.Items.AddRange(new object[] {
			"None",
			"Cohen's Adjustment",
			"Aitchison's Adjustment",
			"Kaplan-Meier"});
			this.conf_cmbxNDAdjust1.Location = new System.Drawing.Point(6, 218);
			this.conf_cmbxNDAdjust1.Name = "conf_cmbxNDAdjust1";
			this.conf_cmbxNDAdjust1.Size = new System.Drawing.Size(296, 21);
			this.conf_cmbxNDAdjust1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.conf_cmbxNDAdjust1.FormattingEnabled = true;
			this.conf_cmbxNDAdjust1.SelectedIndex = 1;
			// 
			// groupBox22
			// 
			this.groupBox22.Controls.Add(this.conf_rbtnNaturalLogTransformationOnly);
			this.groupBox22.Controls.Add(this.conf_rbtnUseLadderOfPowers);
			this.groupBox22.Controls.Add(this.conf_rbtnNeverTransform);
			this.groupBox22.Controls.Add(this.conf_rbtnUseSpecificTransformation);
			this.groupBox22.Controls.Add(this.conf_cmbxTransformation);
			this.groupBox22.Controls.Add(this.conf_cbxUseBestWStat);
			this.groupBox22.Controls.Add(this.label94);
			this.groupBox22.Controls.Add(this.conf_mtbxNPWhenNDsGreaterThan);
			this.groupBox22.Controls.Add(this.label95);
			this.groupBox22.Location = new System.Drawing.Point(646, 6);
			this.groupBox22.Name = "groupBox22";
			this.groupBox22.Size = new System.Drawing.Size(308, 249);
			this.groupBox22.Text = "Transformation / Non-Detects";
			// 
			// conf_cmbxTransformation
			// 
			this.conf_cmbxTransformation.Items.AddRange(new object[] {
			"Natural Log",
			"Square Root",
			"Cube Root",
			"Square",
			"Cube",
			"Fourth Power",
			"Fifth Power",
			"Sixth Power"});
			this.conf_cmbxTransformation.Location = new System.Drawing.Point(6, 118);
			this.conf_cmbxTransformation.Name = "conf_cmbxTransformation";
			this.conf_cmbxTransformation.Size = new System.Drawing.Size(296, 21);
			this.conf_cmbxTransformation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.conf_cmbxTransformation.FormattingEnabled = true;
			this.conf_cmbxTransformation.Enabled = false;
			this.conf_cmbxTransformation.SelectedIndex = 0;
			// 
			// conf_rbtnUseSpecificTransformation
			// 
			this.conf_rbtnUseSpecificTransformation.Location = new System.Drawing.Point(6, 93);
			this.conf_rbtnUseSpecificTransformation.Name = "conf_rbtnUseSpecificTransformation";
			this.conf_rbtnUseSpecificTransformation.Size = new System.Drawing.Size(296, 21);
			this.conf_rbtnUseSpecificTransformation.TabStop = true;
			this.conf_rbtnUseSpecificTransformation.Text = "Use Specific Transformation";
			this.conf_rbtnUseSpecificTransformation.UseVisualStyleBackColor = true;
			this.conf_rbtnUseSpecificTransformation.CheckedChanged += new System.EventHandler(this.conf_rbtnUseSpecificTransformation_CheckedChanged);
			// 
			// conf_cbxUseBestWStat
			// 
			this.conf_cbxUseBestWStat.Location = new System.Drawing.Point(6, 143);
			this.conf_cbxUseBestWStat.Name = "conf_cbxUseBestWStat";
			this.conf_cbxUseBestWStat.Size = new System.Drawing.Size(296, 21);
			this.conf_cbxUseBestWStat.Text = "Use Best W Stat";
			this.conf_cbxUseBestWStat.UseVisualStyleBackColor = true;
			// 
			// conf_rbtnNeverTransform
			// 
			this.conf_rbtnNeverTransform.Location = new System.Drawing.Point(6, 68);
			this.conf_rbtnNeverTransform.Name = "conf_rbtnNeverTransform";
			this.conf_rbtnNeverTransform.Size = new System.Drawing.Size(296, 21);
			this.conf_rbtnNeverTransform.TabStop = true;
			this.conf_rbtnNeverTransform.Text = "Never Transform";
			this.conf_rbtnNeverTransform.UseVisualStyleBackColor = true;
			this.conf_rbtnNeverTransform.CheckedChanged += new System.EventHandler(this.conf_rbtnNeverTransform_CheckedChanged);
			// 
			// conf_rbtnNaturalLogTransformationOnly
			// 
			this.conf_rbtnNaturalLogTransformationOnly.Location = new System.Drawing.Point(6, 18);
			this.conf_rbtnNaturalLogTransformationOnly.Name = "conf_rbtnNaturalLogTransformationOnly";
			this.conf_rbtnNaturalLogTransformationOnly.Size = new System.Drawing.Size(296, 21);
			this.conf_rbtnNaturalLogTransformationOnly.Checked = true;
			this.conf_rbtnNaturalLogTransformationOnly.TabStop = true;
			this.conf_rbtnNaturalLogTransformationOnly.Text = "Natural Log Transformation Only";
			this.conf_rbtnNaturalLogTransformationOnly.UseVisualStyleBackColor = true;
			// 
			// conf_rbtnUseLadderOfPowers
			// 
			this.conf_rbtnUseLadderOfPowers.Location = new System.Drawing.Point(6, 43);
			this.conf_rbtnUseLadderOfPowers.Name = "conf_rbtnUseLadderOfPowers";
			this.conf_rbtnUseLadderOfPowers.Size = new System.Drawing.Size(296, 21);
			this.conf_rbtnUseLadderOfPowers.TabStop = true;
			this.conf_rbtnUseLadderOfPowers.Text = "Use Ladder Of Powers";
			this.conf_rbtnUseLadderOfPowers.UseVisualStyleBackColor = true;
			// 
			// label94
			// 
			this.label94.Location = new System.Drawing.Point(6, 168);
			this.label94.Name = "label94";
			this.label94.Size = new System.Drawing.Size(296, 21);
			this.label94.Text = "NP when % NDs >";
			// 
			// conf_mtbxNPWhenNDsGreaterThan
			// 
			this.conf_mtbxNPWhenNDsGreaterThan.Location = new System.Drawing.Point(6, 193);
			this.conf_mtbxNPWhenNDsGreaterThan.Name = "conf_mtbxNPWhenNDsGreaterThan";
			this.conf_mtbxNPWhenNDsGreaterThan.Size = new System.Drawing.Size(296, 21);
			this.conf_mtbxNPWhenNDsGreaterThan.Text = "50";
			this.conf_mtbxNPWhenNDsGreaterThan.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// label95
			// 
			this.label95.Location = new System.Drawing.Point(6, 218);
			this.label95.Name = "label95";
			this.label95.Size = new System.Drawing.Size(296, 21);
			this.label95.Text = "";
			// 
			// conf_cbxTestForNormality
			// 
			this.conf_cbxTestForNormality.Location = new System.Drawing.Point(6, 6);
			this.conf_cbxTestForNormality.Name = "conf_cbxTestForNormality";
			this.conf_cbxTestForNormality.Size = new System.Drawing.Size(308, 21);
			this.conf_cbxTestForNormality.Checked = true;
			this.conf_cbxTestForNormality.CheckState = System.Windows.Forms.CheckState.Checked;
			this.conf_cbxTestForNormality.Text = "Test For Normality";
			this.conf_cbxTestForNormality.UseVisualStyleBackColor = true;
			this.conf_cbxTestForNormality.CheckedChanged += new System.EventHandler(this.conf_cbxTestForNormality_CheckedChanged);
			// 
			// ToleranceLimit
			// 
			this.ToleranceLimit.Controls.Add(this.tl_cbxTestForNormality);
			this.ToleranceLimit.Controls.Add(this.tl_cmbxNormalityTest);
			this.ToleranceLimit.Controls.Add(this.tl_cmbxNormalityAlpha);
			this.ToleranceLimit.Controls.Add(this.tl_cbxRemoveOutliers);
			this.ToleranceLimit.Controls.Add(this.groupBox24);
			this.ToleranceLimit.Controls.Add(this.tl_gbxIntra);
			this.ToleranceLimit.Controls.Add(this.groupBox21);
			this.ToleranceLimit.Name = "ToleranceLimit";
			this.ToleranceLimit.Text = "Tolerance Limit";
			this.ToleranceLimit.AutoScroll = true;
			this.ToleranceLimit.Padding = new System.Windows.Forms.Padding(3);
			this.ToleranceLimit.UseVisualStyleBackColor = true;
			// 
			// tl_pictureBox1
			// 
			this.tl_pictureBox1.Location = new System.Drawing.Point(6, 168);
			this.tl_pictureBox1.Name = "tl_pictureBox1";
			this.tl_pictureBox1.Size = new System.Drawing.Size(20, 20);
			this.tl_pictureBox1.BackColor = System.Drawing.Color.Red;
			this.tl_pictureBox1.TabStop = false;
			this.tl_pictureBox1.Visible = false;
			// 
			// tl_cbxRemoveOutliers
			// 
			this.tl_cbxRemoveOutliers.Location = new System.Drawing.Point(6, 81);
			this.tl_cbxRemoveOutliers.Name = "tl_cbxRemoveOutliers";
			this.tl_cbxRemoveOutliers.Size = new System.Drawing.Size(308, 21);
			this.tl_cbxRemoveOutliers.Text = "Remove Outliers";
			this.tl_cbxRemoveOutliers.UseVisualStyleBackColor = true;
			// 
			// groupBox24
			// 
			this.groupBox24.Controls.Add(this.tl_cmbxAlpha);
			this.groupBox24.Controls.Add(this.tl_cbxCompareAllPoints);
			this.groupBox24.Controls.Add(this.tl_cbxAlwaysNP);
			this.groupBox24.Controls.Add(this.tl_rbtnHighestValue);
			this.groupBox24.Controls.Add(this.tl_rbtnMostRecentValue);
			this.groupBox24.Controls.Add(this.tl_rbtnMostRecentPQL);
			this.groupBox24.Controls.Add(this.tl_pictureBox1);
			this.groupBox24.Location = new System.Drawing.Point(6, 106);
			this.groupBox24.Name = "groupBox24";
			this.groupBox24.Size = new System.Drawing.Size(308, 198);
			this.groupBox24.Text = "Limits";
			// 
			// tl_rbtnHighestValue
			// 
			this.tl_rbtnHighestValue.Location = new System.Drawing.Point(6, 93);
			this.tl_rbtnHighestValue.Name = "tl_rbtnHighestValue";
			this.tl_rbtnHighestValue.Size = new System.Drawing.Size(296, 21);
			this.tl_rbtnHighestValue.TabStop = true;
			this.tl_rbtnHighestValue.Text = "Highest Value";
			this.tl_rbtnHighestValue.UseVisualStyleBackColor = true;
			// 
			// tl_rbtnMostRecentValue
			// 
			this.tl_rbtnMostRecentValue.Location = new System.Drawing.Point(6, 118);
			this.tl_rbtnMostRecentValue.Name = "tl_rbtnMostRecentValue";
			this.tl_rbtnMostRecentValue.Size = new System.Drawing.Size(296, 21);
			this.tl_rbtnMostRecentValue.TabStop = true;
			this.tl_rbtnMostRecentValue.Text = "Most Recent Value";
			this.tl_rbtnMostRecentValue.UseVisualStyleBackColor = true;
			// 
			// tl_rbtnMostRecentPQL
			// 
			this.tl_rbtnMostRecentPQL.Location = new System.Drawing.Point(6, 143);
			this.tl_rbtnMostRecentPQL.Name = "tl_rbtnMostRecentPQL";
			this.tl_rbtnMostRecentPQL.Size = new System.Drawing.Size(296, 21);
			this.tl_rbtnMostRecentPQL.Checked = true;
			this.tl_rbtnMostRecentPQL.TabStop = true;
			this.tl_rbtnMostRecentPQL.Text = "Most Recent PQL";
			this.tl_rbtnMostRecentPQL.UseVisualStyleBackColor = true;
			// 
			// tl_cmbxAlpha
			// 
			this.tl_cmbxAlpha.Items.AddRange(new object[] {
			"0.01",
			"0.05",
			"0.10"});
			this.tl_cmbxAlpha.Location = new System.Drawing.Point(6, 18);
			this.tl_cmbxAlpha.Name = "tl_cmbxAlpha";
			this.tl_cmbxAlpha.Size = new System.Drawing.Size(296, 21);
			this.tl_cmbxAlpha.FormattingEnabled = true;
			this.tl_cmbxAlpha.SelectedIndex = 0;
			// 
			// tl_cbxCompareAllPoints
			// 
			this.tl_cbxCompareAllPoints.Location = new System.Drawing.Point(6, 43);
			this.tl_cbxCompareAllPoints.Name = "tl_cbxCompareAllPoints";
			this.tl_cbxCompareAllPoints.Size = new System.Drawing.Size(296, 21);
			this.tl_cbxCompareAllPoints.Text = "Compare All Points";
			this.tl_cbxCompareAllPoints.UseVisualStyleBackColor = true;
			// 
			// tl_cbxAlwaysNP
			// 
			this.tl_cbxAlwaysNP.Location = new System.Drawing.Point(6, 68);
			this.tl_cbxAlwaysNP.Name = "tl_cbxAlwaysNP";
			this.tl_cbxAlwaysNP.Size = new System.Drawing.Size(296, 21);
			this.tl_cbxAlwaysNP.Text = "Always NP";
			this.tl_cbxAlwaysNP.UseVisualStyleBackColor = true;
			this.tl_cbxAlwaysNP.CheckedChanged += new System.EventHandler(this.tl_cbxAlwaysNP_CheckedChanged);
			// 
			// tl_gbxIntra
			// 
			this.tl_gbxIntra.Controls.Add(this.tl_cbxStopIfBackgroundTrend);
			this.tl_gbxIntra.Controls.Add(this.tl_cmbxTrendAlpha);
			this.tl_gbxIntra.Controls.Add(this.tl_cbxPlotIntrawellBackgroundData);
			this.tl_gbxIntra.Controls.Add(this.tl_cbx2Tail);
			this.tl_gbxIntra.Controls.Add(this.tl_cbxUseModifiedAlpha);
			this.tl_gbxIntra.Location = new System.Drawing.Point(326, 6);
			this.tl_gbxIntra.Name = "tl_gbxIntra";
			this.tl_gbxIntra.Size = new System.Drawing.Size(308, 149);
			this.tl_gbxIntra.Text = "Intra";
			// 
			// tl_cmbxTrendAlpha
			// 
			this.tl_cmbxTrendAlpha.Items.AddRange(new object[] {
			"at Alpha = 0.01",
			"at Alpha = 0.05",
			"at Alpha = 0.10"});
			this.tl_cmbxTrendAlpha.Location = new System.Drawing.Point(6, 43);
			this.tl_cmbxTrendAlpha.Name = "tl_cmbxTrendAlpha";
			this.tl_cmbxTrendAlpha.Size = new System.Drawing.Size(296, 21);
			this.tl_cmbxTrendAlpha.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tl_cmbxTrendAlpha.FormattingEnabled = true;
			this.tl_cmbxTrendAlpha.Enabled = false;
			this.tl_cmbxTrendAlpha.SelectedIndex = 1;
			// 
			// tl_cbxStopIfBackgroundTrend
			// 
			this.tl_cbxStopIfBackgroundTrend.Location = new System.Drawing.Point(6, 18);
			this.tl_cbxStopIfBackgroundTrend.Name = "tl_cbxStopIfBackgroundTrend";
			this.tl_cbxStopIfBackgroundTrend.Size = new System.Drawing.Size(296, 21);
			this.tl_cbxStopIfBackgroundTrend.Text = "Stop If Background Trend";
			this.tl_cbxStopIfBackgroundTrend.UseVisualStyleBackColor = true;
			this.tl_cbxStopIfBackgroundTrend.CheckedChanged += new System.EventHandler(this.tl_cbxStopIfBackgroundTrend_CheckedChanged);
			// 
			// tl_cbxPlotIntrawellBackgroundData
			// 
			this.tl_cbxPlotIntrawellBackgroundData.Location = new System.Drawing.Point(6, 68);
			this.tl_cbxPlotIntrawellBackgroundData.Name = "tl_cbxPlotIntrawellBackgroundData";
			this.tl_cbxPlotIntrawellBackgroundData.Size = new System.Drawing.Size(296, 21);
			this.tl_cbxPlotIntrawellBackgroundData.Checked = true;
			this.tl_cbxPlotIntrawellBackgroundData.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tl_cbxPlotIntrawellBackgroundData.Text = "Plot Intrawell Background Data";
			this.tl_cbxPlotIntrawellBackgroundData.UseVisualStyleBackColor = true;
			// 
			// tl_cbx2Tail
			// 
			this.tl_cbx2Tail.Location = new System.Drawing.Point(6, 93);
			this.tl_cbx2Tail.Name = "tl_cbx2Tail";
			this.tl_cbx2Tail.Size = new System.Drawing.Size(296, 21);
			this.tl_cbx2Tail.Text = "2 Tail";
			this.tl_cbx2Tail.UseVisualStyleBackColor = true;
			this.tl_cbx2Tail.CheckedChanged += new System.EventHandler(this.cbx2Tail_CheckedChanged);
			// 
			// tl_cbxUseModifiedAlpha
			// 
			this.tl_cbxUseModifiedAlpha.Location = new System.Drawing.Point(6, 118);
			this.tl_cbxUseModifiedAlpha.Name = "tl_cbxUseModifiedAlpha";
			this.tl_cbxUseModifiedAlpha.Size = new System.Drawing.Size(296, 21);
			this.tl_cbxUseModifiedAlpha.Text = "Use Modified Alpha";
			this.tl_cbxUseModifiedAlpha.UseVisualStyleBackColor = true;
			this.tl_cbxUseModifiedAlpha.CheckedChanged += new System.EventHandler(this.tl_cbxUseModifiedAlpha_CheckedChanged);
			// 
			// label82
			// 
			this.label82.Location = new System.Drawing.Point(6, 243);
			this.label82.Name = "label82";
			this.label82.Size = new System.Drawing.Size(296, 21);
			this.label82.Text = "Adjust NDs when % NDs >";
			// 
			// tl_mtbxUseNDAdjustWhenNDsGreaterThan1
			// 
			this.tl_mtbxUseNDAdjustWhenNDsGreaterThan1.Location = new System.Drawing.Point(6, 268);
			this.tl_mtbxUseNDAdjustWhenNDsGreaterThan1.Name = "tl_mtbxUseNDAdjustWhenNDsGreaterThan1";
			this.tl_mtbxUseNDAdjustWhenNDsGreaterThan1.Size = new System.Drawing.Size(296, 21);
			this.tl_mtbxUseNDAdjustWhenNDsGreaterThan1.Text = "15";
			this.tl_mtbxUseNDAdjustWhenNDsGreaterThan1.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// tl_cmbxNormalityAlpha
			// 
			this.tl_cmbxNormalityAlpha.Items.AddRange(new object[] {
			"at Alpha = 0.05",
			"at Alpha = 0.01",
			"at Alpha = 0.10",
			"Alpha by n (0.10, 0.05, 0.01)"});
			this.tl_cmbxNormalityAlpha.Location = new System.Drawing.Point(6, 56);
			this.tl_cmbxNormalityAlpha.Name = "tl_cmbxNormalityAlpha";
			this.tl_cmbxNormalityAlpha.Size = new System.Drawing.Size(308, 21);
			this.tl_cmbxNormalityAlpha.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tl_cmbxNormalityAlpha.FormattingEnabled = true;
			this.tl_cmbxNormalityAlpha.SelectedIndex = 0;
			// 
			// tl_cmbxNormalityTest
			// 
			this.tl_cmbxNormalityTest.Items.AddRange(new object[] {
			"Shapiro-Wilk/Francia",
			"Shapiro-Wilk Multiple Grp.",
			"Chi-Square",
			"Coefficient of Variation"});
			this.tl_cmbxNormalityTest.Location = new System.Drawing.Point(6, 31);
			this.tl_cmbxNormalityTest.Name = "tl_cmbxNormalityTest";
			this.tl_cmbxNormalityTest.Size = new System.Drawing.Size(308, 21);
			this.tl_cmbxNormalityTest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tl_cmbxNormalityTest.FormattingEnabled = true;
			this.tl_cmbxNormalityTest.SelectedIndexChanged += new System.EventHandler(this.tl_cmbxNormalityTest_SelectedIndexChanged);
			this.tl_cmbxNormalityTest.SelectedIndex = 0;
			// 
			// tl_cmbxNDAdjust2
			// 
			this.tl_cmbxNDAdjust2.Items.AddRange(new object[] {
			"None",
			"Cohen's Adjustment",
			"Aitchison's Adjustment",
			"Kaplan-Meier"});
			this.tl_cmbxNDAdjust2.Location = new System.Drawing.Point(6, 393);
			this.tl_cmbxNDAdjust2.Name = "tl_cmbxNDAdjust2";
			this.tl_cmbxNDAdjust2.Size = new System.Drawing.Size(296, 21);
			this.tl_cmbxNDAdjust2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tl_cmbxNDAdjust2.FormattingEnabled = true;
			this.tl_cmbxNDAdjust2.Enabled = false;
			this.tl_cmbxNDAdjust2.SelectedIndex = 2;
			// 
			// tl_mtbxUseNDAdjustWhenNDsGreaterThan2
			// 
			this.tl_mtbxUseNDAdjustWhenNDsGreaterThan2.Location = new System.Drawing.Point(6, 343);
			this.tl_mtbxUseNDAdjustWhenNDsGreaterThan2.Name = "tl_mtbxUseNDAdjustWhenNDsGreaterThan2";
			this.tl_mtbxUseNDAdjustWhenNDsGreaterThan2.Size = new System.Drawing.Size(296, 21);
			this.tl_mtbxUseNDAdjustWhenNDsGreaterThan2.Text = "50";
			this.tl_mtbxUseNDAdjustWhenNDsGreaterThan2.Enabled = false;
			this.tl_mtbxUseNDAdjustWhenNDsGreaterThan2.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// tl_cbxOptionalFurtherRefinement
			// 
			this.tl_cbxOptionalFurtherRefinement.Location = new System.Drawing.Point(6, 318);
			this.tl_cbxOptionalFurtherRefinement.Name = "tl_cbxOptionalFurtherRefinement";
			this.tl_cbxOptionalFurtherRefinement.Size = new System.Drawing.Size(296, 21);
			this.tl_cbxOptionalFurtherRefinement.Text = "Optional Further Refinement";
			this.tl_cbxOptionalFurtherRefinement.UseVisualStyleBackColor = true;
			this.tl_cbxOptionalFurtherRefinement.CheckedChanged += new System.EventHandler(this.tl_cbxOptionalFurtherRefinement_CheckedChanged);
			// 
			// label84
			// 
			this.label84.Location = new System.Drawing.Point(6, 368);
			this.label84.Name = "label84";
			this.label84.Size = new System.Drawing.Size(296, 21);
			this.label84.Text = "% NDs, use";
			// 
			// label87
			// 
			this.label87.Location = new System.Drawing.Point(6, 418);
			this.label87.Name = "label87";
			this.label87.Size = new System.Drawing.Size(296, 21);
			this.label87.Text = "";
			// 
			// tl_cmbxNDAdjust1
			// 
			this.tl_cmbxNDAdjust1.Items.AddRange(new object[] {
			"None",
			"Cohen's Adjustment",
			"Aitchison's Adjustment",
			"Kaplan-Meier"});
			this.tl_cmbxNDAdjust1.Location = new System.Drawing.Point(6, 293);
			this.tl_cmbxNDAdjust1.Name = "tl_cmbxNDAdjust1";
			this.tl_cmbxNDAdjust1.Size = new System.Drawing.Size(296, 21);
			this.tl_cmbxNDAdjust1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tl_cmbxNDAdjust1.FormattingEnabled = true;
			this.tl_cmbxNDAdjust1.SelectedIndex = 1;
			// 
			// groupBox21
			// 
			this.groupBox21.Controls.Add(this.tl_rbtnNaturalLogTransformationOnly);
			this.groupBox21.Controls.Add(this.tl_rbtnUseLadderOfPowers);
			this.groupBox21.Controls.Add(this.tl_rbtnNeverTransform);
			this.groupBox21.Controls.Add(this.tl_rbtnUseSpecificTransformation);
			this.groupBox21.Controls.Add(this.tl_cmbxTransformation);
			this.groupBox21.Controls.Add(this.tl_cbxUseBestWStat);
			this.groupBox21.Controls.Add(this.tl_cbxPlotTransformedValues);
			this.groupBox21.Controls.Add(this.label88);
			this.groupBox21.Controls.Add(this.tl_mtbxNPWhenNDsGreaterThan);
			this.groupBox21.Controls.Add(this.label82);
			this.groupBox21.Controls.Add(this.tl_mtbxUseNDAdjustWhenNDsGreaterThan1);
			this.groupBox21.Controls.Add(this.tl_cmbxNDAdjust1);
			this.groupBox21.Controls.Add(this.tl_cbxOptionalFurtherRefinement);
			this.groupBox21.Controls.Add(this.tl_mtbxUseNDAdjustWhenNDsGreaterThan2);
			this.groupBox21.Controls.Add(this.label84);
			this.groupBox21.Controls.Add(this.tl_cmbxNDAdjust2);
			this.groupBox21.Controls.Add(this.label87);
			this.groupBox21.Controls.Add(this.label89);
			this.groupBox21.Location = new System.Drawing.Point(646, 6);
			this.groupBox21.Name = "groupBox21";
			this.groupBox21.Size = new System.Drawing.Size(308, 474);
			this.groupBox21.Text = "Transformation / Non-Detects";
			// 
			// tl_cbxPlotTransformedValues
			// 
			this.tl_cbxPlotTransformedValues.Location = new System.Drawing.Point(6, 168);
			this.tl_cbxPlotTransformedValues.Name = "tl_cbxPlotTransformedValues";
			this.tl_cbxPlotTransformedValues.Size = new System.Drawing.Size(296, 21);
			this.tl_cbxPlotTransformedValues.Text = "Plot Transformed Values";
			this.tl_cbxPlotTransformedValues.UseVisualStyleBackColor = true;
			// 
			// tl_cmbxTransformation
			// 
			this.tl_cmbxTransformation.Items.AddRange(new object[] {
			"Natural Log",
			"Square Root",
			"Cube Root",
			"Square",
			"Cube",
			"Fourth Power",
			"Fifth Power",
			"Sixth Power"});
			this.tl_cmbxTransformation.Location = new System.Drawing.Point(6, 118);
			this.tl_cmbxTransformation.Name = "tl_cmbxTransformation";
			this.tl_cmbxTransformation.Size = new System.Drawing.Size(296, 21);
			this.tl_cmbxTransformation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tl_cmbxTransformation.FormattingEnabled = true;
			this.tl_cmbxTransformation.Enabled = false;
			this.tl_cmbxTransformation.SelectedIndex = 0;
			// 
			// tl_rbtnUseSpecificTransformation
			// 
			this.tl_rbtnUseSpecificTransformation.Location = new System.Drawing.Point(6, 93);
			this.tl_rbtnUseSpecificTransformation.Name = "tl_rbtnUseSpecificTransformation";
			this.tl_rbtnUseSpecificTransformation.Size = new System.Drawing.Size(296, 21);
			this.tl_rbtnUseSpecificTransformation.TabStop = true;
			this.tl_rbtnUseSpecificTransformation.Text = "Use Specific Transformation";
			this.tl_rbtnUseSpecificTransformation.UseVisualStyleBackColor = true;
			this.tl_rbtnUseSpecificTransformation.CheckedChanged += new System.EventHandler(this.tl_rbtnUseSpecificTransformation_CheckedChanged);
			// 
			// tl_cbxUseBestWStat
			// 
			this.tl_cbxUseBestWStat.Location = new System.Drawing.Point(6, 143);
			this.tl_cbxUseBestWStat.Name = "tl_cbxUseBestWStat";
			this.tl_cbxUseBestWStat.Size = new System.Drawing.Size(296, 21);
			this.tl_cbxUseBestWStat.Text = "Use Best W Stat";
			this.tl_cbxUseBestWStat.UseVisualStyleBackColor = true;
			// 
			// tl_rbtnNeverTransform
			// 
			this.tl_rbtnNeverTransform.Location = new System.Drawing.Point(6, 68);
			this.tl_rbtnNeverTransform.Name = "tl_rbtnNeverTransform";
			this.tl_rbtnNeverTransform.Size = new System.Drawing.Size(296, 21);
			this.tl_rbtnNeverTransform.TabStop = true;
			this.tl_rbtnNeverTransform.Text = "Never Transform";
			this.tl_rbtnNeverTransform.UseVisualStyleBackColor = true;
			this.tl_rbtnNeverTransform.CheckedChanged += new System.EventHandler(this.tl_rbtnNeverTransform_CheckedChanged);
			// 
			// tl_rbtnNaturalLogTransformationOnly
			// 
			this.tl_rbtnNaturalLogTransformationOnly.Location = new System.Drawing.Point(6, 18);
			this.tl_rbtnNaturalLogTransformationOnly.Name = "tl_rbtnNaturalLogTransformationOnly";
			this.tl_rbtnNaturalLogTransformationOnly.Size = new System.Drawing.Size(296, 21);
			this.tl_rbtnNaturalLogTransformationOnly.Checked = true;
			this.tl_rbtnNaturalLogTransformationOnly.TabStop = true;
			this.tl_rbtnNaturalLogTransformationOnly.Text = "Natural Log Transformation Only";
			this.tl_rbtnNaturalLogTransformationOnly.UseVisualStyleBackColor = true;
			this.tl_rbtnNaturalLogTransformationOnly.CheckedChanged += new System.EventHandler(this.tl_rbtnNaturalLogTransformationOnly_CheckedChanged);
			// 
			// tl_rbtnUseLadderOfPowers
			// 
			this.tl_rbtnUseLadderOfPowers.Location = new System.Drawing.Point(6, 43);
			this.tl_rbtnUseLadderOfPowers.Name = "tl_rbtnUseLadderOfPowers";
			this.tl_rbtnUseLadderOfPowers.Size = new System.Drawing.Size(296, 21);
			this.tl_rbtnUseLadderOfPowers.TabStop = true;
			this.tl_rbtnUseLadderOfPowers.Text = "Use Ladder Of Powers";
			this.tl_rbtnUseLadderOfPowers.UseVisualStyleBackColor = true;
			this.tl_rbtnUseLadderOfPowers.CheckedChanged += new System.EventHandler(this.tl_rbtnUseLadderOfPowers_CheckedChanged);
			// 
			// label88
			// 
			this.label88.Location = new System.Drawing.Point(6, 193);
			this.label88.Name = "label88";
			this.label88.Size = new System.Drawing.Size(296, 21);
			this.label88.Text = "NP when % NDs >";
			// 
			// tl_mtbxNPWhenNDsGreaterThan
			// 
			this.tl_mtbxNPWhenNDsGreaterThan.Location = new System.Drawing.Point(6, 218);
			this.tl_mtbxNPWhenNDsGreaterThan.Name = "tl_mtbxNPWhenNDsGreaterThan";
			this.tl_mtbxNPWhenNDsGreaterThan.Size = new System.Drawing.Size(296, 21);
			this.tl_mtbxNPWhenNDsGreaterThan.Text = "50";
			this.tl_mtbxNPWhenNDsGreaterThan.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// label89
			// 
			this.label89.Location = new System.Drawing.Point(6, 443);
			this.label89.Name = "label89";
			this.label89.Size = new System.Drawing.Size(296, 21);
			this.label89.Text = "";
			// 
			// tl_cbxTestForNormality
			// 
			this.tl_cbxTestForNormality.Location = new System.Drawing.Point(6, 6);
			this.tl_cbxTestForNormality.Name = "tl_cbxTestForNormality";
			this.tl_cbxTestForNormality.Size = new System.Drawing.Size(308, 21);
			this.tl_cbxTestForNormality.Checked = true;
			this.tl_cbxTestForNormality.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tl_cbxTestForNormality.Text = "Test For Normality";
			this.tl_cbxTestForNormality.UseVisualStyleBackColor = true;
			this.tl_cbxTestForNormality.CheckedChanged += new System.EventHandler(this.tl_cbxTestForNormality_CheckedChanged);
			// 
			// PredictionLimit
			// 
			this.PredictionLimit.Controls.Add(this.pl_cbxTestForNormality);
			this.PredictionLimit.Controls.Add(this.pl_cmbxNormalityTest);
			this.PredictionLimit.Controls.Add(this.pl_cmbxNormalityAlpha);
			this.PredictionLimit.Controls.Add(this.pl_cbxRemoveOutliers);
			this.PredictionLimit.Controls.Add(this.pl_cbxAlwaysNP);
			this.PredictionLimit.Controls.Add(this.pl_cbx2Tail);
			this.PredictionLimit.Controls.Add(this.pl_cbxUseModifiedAlpha);
			this.PredictionLimit.Controls.Add(this.pl_mtbxAlpha);
			this.PredictionLimit.Controls.Add(this.pl_btnCA_Alpha);
			this.PredictionLimit.Controls.Add(this.pl_cbxShowDeselectedData);
			this.PredictionLimit.Controls.Add(this.pl_cmbxDeselectedData);
			this.PredictionLimit.Controls.Add(this.pl_lblOverrideKappa);
			this.PredictionLimit.Controls.Add(this.pl_mtbxOverrideKappa);
			this.PredictionLimit.Controls.Add(this.pl_cbxAlphaBasedOnViews);
			this.PredictionLimit.Controls.Add(this.pl_lstbxViews);
			this.PredictionLimit.Controls.Add(this.pl_gbxUserSetK);
			this.PredictionLimit.Controls.Add(this.pl_gbxSamplingPlan);
			this.PredictionLimit.Controls.Add(this.pl_gbxDeseasonlize);
			this.PredictionLimit.Controls.Add(this.pl_gbxNPLimitWhen100NDS);
			this.PredictionLimit.Controls.Add(this.pl_gbxIntra);
			this.PredictionLimit.Controls.Add(this.pl_gbxFacility);
			this.PredictionLimit.Controls.Add(this.groupBox9);
			this.PredictionLimit.Name = "PredictionLimit";
			this.PredictionLimit.Text = "Prediction Limit";
			this.PredictionLimit.AutoScroll = true;
			this.PredictionLimit.Padding = new System.Windows.Forms.Padding(3);
			this.PredictionLimit.UseVisualStyleBackColor = true;
			// 
			// pl_gbxUserSetK
			// 
			this.pl_gbxUserSetK.Controls.Add(this.pl_lblUserSetKWells);
			this.pl_gbxUserSetK.Controls.Add(this.pl_mtbxUserSetKWells);
			this.pl_gbxUserSetK.Controls.Add(this.pl_lblUserSetKObs);
			this.pl_gbxUserSetK.Controls.Add(this.pl_mtbxUserSetKObsPerWell);
			this.pl_gbxUserSetK.Location = new System.Drawing.Point(326, 6);
			this.pl_gbxUserSetK.Name = "pl_gbxUserSetK";
			this.pl_gbxUserSetK.Size = new System.Drawing.Size(308, 124);
			this.pl_gbxUserSetK.Text = "User-Set K";
			// 
			// pl_mtbxUserSetKWells
			// 
			this.pl_mtbxUserSetKWells.Location = new System.Drawing.Point(6, 43);
			this.pl_mtbxUserSetKWells.Name = "pl_mtbxUserSetKWells";
			this.pl_mtbxUserSetKWells.Size = new System.Drawing.Size(296, 21);
			this.pl_mtbxUserSetKWells.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// pl_lblUserSetKWells
			// 
			this.pl_lblUserSetKWells.Location = new System.Drawing.Point(6, 18);
			this.pl_lblUserSetKWells.Name = "pl_lblUserSetKWells";
			this.pl_lblUserSetKWells.Size = new System.Drawing.Size(296, 21);
			this.pl_lblUserSetKWells.Text = "Compliance wells";
			// 
			// pl_mtbxUserSetKObsPerWell
			// 
			this.pl_mtbxUserSetKObsPerWell.Location = new System.Drawing.Point(6, 93);
			this.pl_mtbxUserSetKObsPerWell.Name = "pl_mtbxUserSetKObsPerWell";
			this.pl_mtbxUserSetKObsPerWell.Size = new System.Drawing.Size(296, 21);
			this.pl_mtbxUserSetKObsPerWell.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// pl_lblUserSetKObs
			// 
			this.pl_lblUserSetKObs.Location = new System.Drawing.Point(6, 68);
			this.pl_lblUserSetKObs.Name = "pl_lblUserSetKObs";
			this.pl_lblUserSetKObs.Size = new System.Drawing.Size(296, 21);
			this.pl_lblUserSetKObs.Text = "Compliance observations per well";
			// 
			// pl_gbxSamplingPlan
			// 
			this.pl_gbxSamplingPlan.Controls.Add(this.pl_lblComparing);
			this.pl_gbxSamplingPlan.Controls.Add(this.pl_cmbxComparingWhat);
			this.pl_gbxSamplingPlan.Controls.Add(this.pl_rbtn1of1);
			this.pl_gbxSamplingPlan.Controls.Add(this.pl_rbtn1of2);
			this.pl_gbxSamplingPlan.Controls.Add(this.pl_rbtn1of3);
			this.pl_gbxSamplingPlan.Controls.Add(this.pl_rbtn1of4);
			this.pl_gbxSamplingPlan.Controls.Add(this.pl_rbtn2of4);
			this.pl_gbxSamplingPlan.Location = new System.Drawing.Point(326, 134);
			this.pl_gbxSamplingPlan.Name = "pl_gbxSamplingPlan";
			this.pl_gbxSamplingPlan.Size = new System.Drawing.Size(308, 199);
			this.pl_gbxSamplingPlan.Text = "Sampling Plan";
			this.pl_gbxSamplingPlan.Visible = false;
			// 
			// pl_rbtn1of1
			// 
			this.pl_rbtn1of1.Location = new System.Drawing.Point(6, 68);
			this.pl_rbtn1of1.Name = "pl_rbtn1of1";
			this.pl_rbtn1of1.Size = new System.Drawing.Size(296, 21);
			this.pl_rbtn1of1.TabStop = true;
			this.pl_rbtn1of1.Text = "1 of 1";
			this.pl_rbtn1of1.UseVisualStyleBackColor = true;
			this.pl_rbtn1of1.Enabled = false;
			// 
			// pl_lblComparing
			// 
			this.pl_lblComparing.Location = new System.Drawing.Point(6, 18);
			this.pl_lblComparing.Name = "pl_lblComparing";
			this.pl_lblComparing.Size = new System.Drawing.Size(296, 21);
			this.pl_lblComparing.Text = "Comparing";
			// 
			// pl_cmbxComparingWhat
			// 
			this.pl_cmbxComparingWhat.Items.AddRange(new object[] {
			"Individual Observations",
			"Means of Order 2",
			"Means of Order 3"});
			this.pl_cmbxComparingWhat.Location = new System.Drawing.Point(6, 43);
			this.pl_cmbxComparingWhat.Name = "pl_cmbxComparingWhat";
			this.pl_cmbxComparingWhat.Size = new System.Drawing.Size(296, 21);
			this.pl_cmbxComparingWhat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.pl_cmbxComparingWhat.FormattingEnabled = true;
			this.pl_cmbxComparingWhat.SelectedIndexChanged += new System.EventHandler(this.pl_cmbxComparingWhat_SelectedIndexChanged);
			this.pl_cmbxComparingWhat.SelectedIndex = 0;
			// 
			// pl_rbtn2of4
			// 
			this.pl_rbtn2of4.Location = new System.Drawing.Point(6, 168);
			this.pl_rbtn2of4.Name = "pl_rbtn2of4";
			this.pl_rbtn2of4.Size = new System.Drawing.Size(296, 21);
			this.pl_rbtn2of4.TabStop = true;
			this.pl_rbtn2of4.Text = "2 of 4";
			this.pl_rbtn2of4.UseVisualStyleBackColor = true;
			// 
			// pl_rbtn1of4
			// 
			this.pl_rbtn1of4.Location = new System.Drawing.Point(6, 143);
			this.pl_rbtn1of4.Name = "pl_rbtn1of4";
			this.pl_rbtn1of4.Size = new System.Drawing.Size(296, 21);
			this.pl_rbtn1of4.TabStop = true;
			this.pl_rbtn1of4.Text = "1 of 4";
			this.pl_rbtn1of4.UseVisualStyleBackColor = true;
			// 
			// pl_rbtn1of3
			// 
			this.pl_rbtn1of3.Location = new System.Drawing.Point(6, 118);
			this.pl_rbtn1of3.Name = "pl_rbtn1of3";
			this.pl_rbtn1of3.Size = new System.Drawing.Size(296, 21);
			this.pl_rbtn1of3.TabStop = true;
			this.pl_rbtn1of3.Text = "1 of 3";
			this.pl_rbtn1of3.UseVisualStyleBackColor = true;
			// 
			// pl_rbtn1of2
			// 
			this.pl_rbtn1of2.Location = new System.Drawing.Point(6, 93);
			this.pl_rbtn1of2.Name = "pl_rbtn1of2";
			this.pl_rbtn1of2.Size = new System.Drawing.Size(296, 21);
			this.pl_rbtn1of2.Checked = true;
			this.pl_rbtn1of2.TabStop = true;
			this.pl_rbtn1of2.Text = "1 of 2";
			this.pl_rbtn1of2.UseVisualStyleBackColor = true;
			// 
			// pl_gbxDeseasonlize
			// 
			this.pl_gbxDeseasonlize.Controls.Add(this.pl_rbtnDeseasNever);
			this.pl_gbxDeseasonlize.Controls.Add(this.pl_rbtnDeseasAlways);
			this.pl_gbxDeseasonlize.Controls.Add(this.pl_rbtnDeseasIfDetectedOrInsuff);
			this.pl_gbxDeseasonlize.Controls.Add(this.pl_rbtnDeseasIfDetected);
			this.pl_gbxDeseasonlize.Location = new System.Drawing.Point(646, 6);
			this.pl_gbxDeseasonlize.Name = "pl_gbxDeseasonlize";
			this.pl_gbxDeseasonlize.Size = new System.Drawing.Size(308, 124);
			this.pl_gbxDeseasonlize.Text = "Deseasonalize";
			// 
			// pl_rbtnDeseasNever
			// 
			this.pl_rbtnDeseasNever.Location = new System.Drawing.Point(6, 18);
			this.pl_rbtnDeseasNever.Name = "pl_rbtnDeseasNever";
			this.pl_rbtnDeseasNever.Size = new System.Drawing.Size(296, 21);
			this.pl_rbtnDeseasNever.Checked = true;
			this.pl_rbtnDeseasNever.TabStop = true;
			this.pl_rbtnDeseasNever.Text = "Deseas Never";
			this.pl_rbtnDeseasNever.UseVisualStyleBackColor = true;
			// 
			// pl_rbtnDeseasAlways
			// 
			this.pl_rbtnDeseasAlways.Location = new System.Drawing.Point(6, 43);
			this.pl_rbtnDeseasAlways.Name = "pl_rbtnDeseasAlways";
			this.pl_rbtnDeseasAlways.Size = new System.Drawing.Size(296, 21);
			this.pl_rbtnDeseasAlways.TabStop = true;
			this.pl_rbtnDeseasAlways.Text = "Deseas Always";
			this.pl_rbtnDeseasAlways.UseVisualStyleBackColor = true;
			// 
			// pl_rbtnDeseasIfDetectedOrInsuff
			// 
			this.pl_rbtnDeseasIfDetectedOrInsuff.Location = new System.Drawing.Point(6, 68);
			this.pl_rbtnDeseasIfDetectedOrInsuff.Name = "pl_rbtnDeseasIfDetectedOrInsuff";
			this.pl_rbtnDeseasIfDetectedOrInsuff.Size = new System.Drawing.Size(296, 21);
			this.pl_rbtnDeseasIfDetectedOrInsuff.TabStop = true;
			this.pl_rbtnDeseasIfDetectedOrInsuff.Text = "Deseas If Detected Or Insuff";
			this.pl_rbtnDeseasIfDetectedOrInsuff.UseVisualStyleBackColor = true;
			// 
			// pl_rbtnDeseasIfDetected
			// 
			this.pl_rbtnDeseasIfDetected.Location = new System.Drawing.Point(6, 93);
			this.pl_rbtnDeseasIfDetected.Name = "pl_rbtnDeseasIfDetected";
			this.pl_rbtnDeseasIfDetected.Size = new System.Drawing.Size(296, 21);
			this.pl_rbtnDeseasIfDetected.TabStop = true;
			this.pl_rbtnDeseasIfDetected.Text = "Deseas If Detected";
			this.pl_rbtnDeseasIfDetected.UseVisualStyleBackColor = true;
			// 
			// pl_pictureBox1
			// 
			this.pl_pictureBox1.Location = new System.Drawing.Point(6, 493);
			this.pl_pictureBox1.Name = "pl_pictureBox1";
			this.pl_pictureBox1.Size = new System.Drawing.Size(20, 20);
			this.pl_pictureBox1.BackColor = System.Drawing.Color.Red;
			this.pl_pictureBox1.TabStop = false;
			this.pl_pictureBox1.Visible = false;
			// 
			// pl_lstbxViews
			// 
			this.pl_lstbxViews.Location = new System.Drawing.Point(6, 356);
			this.pl_lstbxViews.Name = "pl_lstbxViews";
			this.pl_lstbxViews.Size = new System.Drawing.Size(308, 56);
			this.pl_lstbxViews.FormattingEnabled = true;
			this.pl_lstbxViews.Visible = false;
			// 
			// pl_cbxRemoveOutliers
			// 
			this.pl_cbxRemoveOutliers.Location = new System.Drawing.Point(6, 81);
			this.pl_cbxRemoveOutliers.Name = "pl_cbxRemoveOutliers";
			this.pl_cbxRemoveOutliers.Size = new System.Drawing.Size(308, 21);
			this.pl_cbxRemoveOutliers.Text = "Remove Outliers";
			this.pl_cbxRemoveOutliers.UseVisualStyleBackColor = true;
			// 
			// pl_gbxNPLimitWhen100NDS
			// 
			this.pl_gbxNPLimitWhen100NDS.Controls.Add(this.pl_rbtnHighestValue);
			this.pl_gbxNPLimitWhen100NDS.Controls.Add(this.pl_rbtnMostRecentValue);
			this.pl_gbxNPLimitWhen100NDS.Controls.Add(this.pl_rbtnMostRecentPQL);
			this.pl_gbxNPLimitWhen100NDS.Controls.Add(this.label45);
			this.pl_gbxNPLimitWhen100NDS.Controls.Add(this.pl_cmbxNPLimit);
			this.pl_gbxNPLimitWhen100NDS.Location = new System.Drawing.Point(646, 134);
			this.pl_gbxNPLimitWhen100NDS.Name = "pl_gbxNPLimitWhen100NDS";
			this.pl_gbxNPLimitWhen100NDS.Size = new System.Drawing.Size(308, 149);
			this.pl_gbxNPLimitWhen100NDS.Text = "NP Limit When 100% NDs";
			// 
			// pl_rbtnHighestValue
			// 
			this.pl_rbtnHighestValue.Location = new System.Drawing.Point(6, 18);
			this.pl_rbtnHighestValue.Name = "pl_rbtnHighestValue";
			this.pl_rbtnHighestValue.Size = new System.Drawing.Size(296, 21);
			this.pl_rbtnHighestValue.TabStop = true;
			this.pl_rbtnHighestValue.Text = "Highest Value";
			this.pl_rbtnHighestValue.UseVisualStyleBackColor = true;
			// 
			// pl_rbtnMostRecentValue
			// 
			this.pl_rbtnMostRecentValue.Location = new System.Drawing.Point(6, 43);
			this.pl_rbtnMostRecentValue.Name = "pl_rbtnMostRecentValue";
			this.pl_rbtnMostRecentValue.Size = new System.Drawing.Size(296, 21);
			this.pl_rbtnMostRecentValue.TabStop = true;
			this.pl_rbtnMostRecentValue.Text = "Most Recent Value";
			this.pl_rbtnMostRecentValue.UseVisualStyleBackColor = true;
			// 
			// pl_rbtnMostRecentPQL
			// 
			this.pl_rbtnMostRecentPQL.Location = new System.Drawing.Point(6, 68);
			this.pl_rbtnMostRecentPQL.Name = "pl_rbtnMostRecentPQL";
			this.pl_rbtnMostRecentPQL.Size = new System.Drawing.Size(296, 21);
			this.pl_rbtnMostRecentPQL.Checked = true;
			this.pl_rbtnMostRecentPQL.TabStop = true;
			this.pl_rbtnMostRecentPQL.Text = "Most Recent PQL";
			this.pl_rbtnMostRecentPQL.UseVisualStyleBackColor = true;
			// 
			// pl_cbxAlwaysNP
			// 
			this.pl_cbxAlwaysNP.Location = new System.Drawing.Point(6, 106);
			this.pl_cbxAlwaysNP.Name = "pl_cbxAlwaysNP";
			this.pl_cbxAlwaysNP.Size = new System.Drawing.Size(308, 21);
			this.pl_cbxAlwaysNP.Text = "Always NP";
			this.pl_cbxAlwaysNP.UseVisualStyleBackColor = true;
			this.pl_cbxAlwaysNP.CheckedChanged += new System.EventHandler(this.pl_cbxAlwaysNP_CheckedChanged);
			// 
			// pl_btnCA_Alpha
			// 
			this.pl_btnCA_Alpha.Location = new System.Drawing.Point(6, 206);
			this.pl_btnCA_Alpha.Name = "pl_btnCA_Alpha";
			this.pl_btnCA_Alpha.Size = new System.Drawing.Size(308, 21);
			this.pl_btnCA_Alpha.Text = "CA Alpha";
			this.pl_btnCA_Alpha.UseVisualStyleBackColor = true;
			this.pl_btnCA_Alpha.Enabled = false;
			this.pl_btnCA_Alpha.Visible = false;
			this.pl_btnCA_Alpha.Click += new System.EventHandler(this.pl_btnCA_Alpha_Click);
			// 
			// pl_gbxIntra
			// 
			this.pl_gbxIntra.Controls.Add(this.pl_cbxStopIfBackgroundTrend);
			this.pl_gbxIntra.Controls.Add(this.pl_cmbxTrendAlpha);
			this.pl_gbxIntra.Controls.Add(this.pl_cbxPlotIntrawellBackgroundData);
			this.pl_gbxIntra.Controls.Add(this.label92);
			this.pl_gbxIntra.Controls.Add(this.pl_mtbxOverrideDF);
			this.pl_gbxIntra.Controls.Add(this.label51);
			this.pl_gbxIntra.Controls.Add(this.pl_mtbxOverrideStdDev);
			this.pl_gbxIntra.Location = new System.Drawing.Point(966, 6);
			this.pl_gbxIntra.Name = "pl_gbxIntra";
			this.pl_gbxIntra.Size = new System.Drawing.Size(308, 199);
			this.pl_gbxIntra.Text = "Intra Other";
			// 
			// pl_mtbxOverrideDF
			// 
			this.pl_mtbxOverrideDF.Location = new System.Drawing.Point(6, 118);
			this.pl_mtbxOverrideDF.Name = "pl_mtbxOverrideDF";
			this.pl_mtbxOverrideDF.Size = new System.Drawing.Size(296, 21);
			this.pl_mtbxOverrideDF.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// label92
			// 
			this.label92.Location = new System.Drawing.Point(6, 93);
			this.label92.Name = "label92";
			this.label92.Size = new System.Drawing.Size(296, 21);
			this.label92.Text = "Override DF";
			// 
			// pl_mtbxOverrideStdDev
			// 
			this.pl_mtbxOverrideStdDev.Location = new System.Drawing.Point(6, 168);
			this.pl_mtbxOverrideStdDev.Name = "pl_mtbxOverrideStdDev";
			this.pl_mtbxOverrideStdDev.Size = new System.Drawing.Size(296, 21);
			this.pl_mtbxOverrideStdDev.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// pl_cmbxTrendAlpha
			// 
			this.pl_cmbxTrendAlpha.Items.AddRange(new object[] {
			"at Alpha = 0.01",
			"at Alpha = 0.05",
			"at Alpha = 0.10"});
			this.pl_cmbxTrendAlpha.Location = new System.Drawing.Point(6, 43);
			this.pl_cmbxTrendAlpha.Name = "pl_cmbxTrendAlpha";
			this.pl_cmbxTrendAlpha.Size = new System.Drawing.Size(296, 21);
			this.pl_cmbxTrendAlpha.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.pl_cmbxTrendAlpha.FormattingEnabled = true;
			this.pl_cmbxTrendAlpha.Enabled = false;
			this.pl_cmbxTrendAlpha.SelectedIndex = 1;
			// 
			// label51
			// 
			this.label51.Location = new System.Drawing.Point(6, 143);
			this.label51.Name = "label51";
			this.label51.Size = new System.Drawing.Size(296, 21);
			this.label51.Text = "Override std. dev.";
			// 
			// pl_cbxStopIfBackgroundTrend
			// 
			this.pl_cbxStopIfBackgroundTrend.Location = new System.Drawing.Point(6, 18);
			this.pl_cbxStopIfBackgroundTrend.Name = "pl_cbxStopIfBackgroundTrend";
			this.pl_cbxStopIfBackgroundTrend.Size = new System.Drawing.Size(296, 21);
			this.pl_cbxStopIfBackgroundTrend.Text = "Stop If Background Trend";
			this.pl_cbxStopIfBackgroundTrend.UseVisualStyleBackColor = true;
			this.pl_cbxStopIfBackgroundTrend.CheckedChanged += new System.EventHandler(this.pl_cbxStopIfBackgroundTrend_CheckedChanged);
			// 
			// pl_cbxPlotIntrawellBackgroundData
			// 
			this.pl_cbxPlotIntrawellBackgroundData.Location = new System.Drawing.Point(6, 68);
			this.pl_cbxPlotIntrawellBackgroundData.Name = "pl_cbxPlotIntrawellBackgroundData";
			this.pl_cbxPlotIntrawellBackgroundData.Size = new System.Drawing.Size(296, 21);
			this.pl_cbxPlotIntrawellBackgroundData.Checked = true;
			this.pl_cbxPlotIntrawellBackgroundData.CheckState = System.Windows.Forms.CheckState.Checked;
			this.pl_cbxPlotIntrawellBackgroundData.Text = "Plot Intrawell Background Data";
			this.pl_cbxPlotIntrawellBackgroundData.UseVisualStyleBackColor = true;
			// 
			// pl_mtbxAlpha
			// 
			this.pl_mtbxAlpha.Location = new System.Drawing.Point(6, 181);
			this.pl_mtbxAlpha.Name = "pl_mtbxAlpha";
			this.pl_mtbxAlpha.Size = new System.Drawing.Size(308, 21);
			this.pl_mtbxAlpha.Text = "0.01";
			this.pl_mtbxAlpha.Enabled = false;
			this.pl_mtbxAlpha.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// pl_cbxUseModifiedAlpha
			// 
			this.pl_cbxUseModifiedAlpha.Location = new System.Drawing.Point(6, 156);
			this.pl_cbxUseModifiedAlpha.Name = "pl_cbxUseModifiedAlpha";
			this.pl_cbxUseModifiedAlpha.Size = new System.Drawing.Size(308, 21);
			this.pl_cbxUseModifiedAlpha.Text = "Use Modified Alpha";
			this.pl_cbxUseModifiedAlpha.UseVisualStyleBackColor = true;
			this.pl_cbxUseModifiedAlpha.CheckedChanged += new System.EventHandler(this.pl_cbxUseModifiedAlpha_CheckedChanged);
			// 
			// label45
			// 
			this.label45.Location = new System.Drawing.Point(6, 93);
			this.label45.Name = "label45";
			this.label45.Size = new System.Drawing.Size(296, 21);
			this.label45.Text = "NP limit";
			// 
			// pl_cmbxNPLimit
			// 
			this.pl_cmbxNPLimit.Items.AddRange(new object[] {
			"Highest Value",
			"Second Highest Value"});
			this.pl_cmbxNPLimit.Location = new System.Drawing.Point(6, 118);
			this.pl_cmbxNPLimit.Name = "pl_cmbxNPLimit";
			this.pl_cmbxNPLimit.Size = new System.Drawing.Size(296, 21);
			this.pl_cmbxNPLimit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.pl_cmbxNPLimit.FormattingEnabled = true;
			this.pl_cmbxNPLimit.Enabled = false;
			this.pl_cmbxNPLimit.SelectedIndex = 0;
			// 
			// pl_cbx2Tail
			// 
			this.pl_cbx2Tail.Location = new System.Drawing.Point(6, 131);
			this.pl_cbx2Tail.Name = "pl_cbx2Tail";
			this.pl_cbx2Tail.Size = new System.Drawing.Size(308, 21);
			this.pl_cbx2Tail.Text = "2 Tail";
			this.pl_cbx2Tail.UseVisualStyleBackColor = true;
			this.pl_cbx2Tail.CheckedChanged += new System.EventHandler(this.cbx2Tail_CheckedChanged);
			// 
			// pl_gbxFacility
			// 
			this.pl_gbxFacility.Controls.Add(this.pl_lblNumberOfDowngradientStations);
			this.pl_gbxFacility.Controls.Add(this.pl_mtbxNComplianceWells);
			this.pl_gbxFacility.Controls.Add(this.label19);
			this.pl_gbxFacility.Controls.Add(this.pl_mtbxNConstituents);
			this.pl_gbxFacility.Controls.Add(this.label18);
			this.pl_gbxFacility.Controls.Add(this.pl_mtbxEvaluationsPerYear);
			this.pl_gbxFacility.Controls.Add(this.pl_btnViewResultingAlphaLevels);
			this.pl_gbxFacility.Location = new System.Drawing.Point(966, 209);
			this.pl_gbxFacility.Name = "pl_gbxFacility";
			this.pl_gbxFacility.Size = new System.Drawing.Size(308, 199);
			this.pl_gbxFacility.Text = "Facility";
			// 
			// pl_btnViewResultingAlphaLevels
			// 
			this.pl_btnViewResultingAlphaLevels.Location = new System.Drawing.Point(6, 168);
			this.pl_btnViewResultingAlphaLevels.Name = "pl_btnViewResultingAlphaLevels";
			this.pl_btnViewResultingAlphaLevels.Size = new System.Drawing.Size(296, 21);
			this.pl_btnViewResultingAlphaLevels.Text = "View Resulting Alpha Levels";
			this.pl_btnViewResultingAlphaLevels.UseVisualStyleBackColor = true;
			this.pl_btnViewResultingAlphaLevels.Enabled = false;
			this.pl_btnViewResultingAlphaLevels.Click += new System.EventHandler(this.pl_btnViewResultingAlphaLevels_Click);
			// 
			// pl_cbxAlphaBasedOnViews
			// 
			this.pl_cbxAlphaBasedOnViews.Location = new System.Drawing.Point(6, 331);
			this.pl_cbxAlphaBasedOnViews.Name = "pl_cbxAlphaBasedOnViews";
			this.pl_cbxAlphaBasedOnViews.Size = new System.Drawing.Size(308, 21);
			this.pl_cbxAlphaBasedOnViews.Text = "Alpha Based On Views";
			this.pl_cbxAlphaBasedOnViews.UseVisualStyleBackColor = true;
			this.pl_cbxAlphaBasedOnViews.Enabled = false;
			this.pl_cbxAlphaBasedOnViews.CheckedChanged += new System.EventHandler(this.pl_cbxAlphaBasedOnViews_CheckedChanged);
			// 
			// pl_mtbxNComplianceWells
			// 
			this.pl_mtbxNComplianceWells.Location = new System.Drawing.Point(6, 43);
			this.pl_mtbxNComplianceWells.Name = "pl_mtbxNComplianceWells";
			this.pl_mtbxNComplianceWells.Size = new System.Drawing.Size(296, 21);
			this.pl_mtbxNComplianceWells.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// pl_lblNumberOfDowngradientStations
			// 
			this.pl_lblNumberOfDowngradientStations.Location = new System.Drawing.Point(6, 18);
			this.pl_lblNumberOfDowngradientStations.Name = "pl_lblNumberOfDowngradientStations";
			this.pl_lblNumberOfDowngradientStations.Size = new System.Drawing.Size(296, 21);
			this.pl_lblNumberOfDowngradientStations.Text = "Compliance wells";
			// 
			// pl_mtbxNConstituents
			// 
			this.pl_mtbxNConstituents.Location = new System.Drawing.Point(6, 93);
			this.pl_mtbxNConstituents.Name = "pl_mtbxNConstituents";
			this.pl_mtbxNConstituents.Size = new System.Drawing.Size(296, 21);
			this.pl_mtbxNConstituents.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(6, 68);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(296, 21);
			this.label19.Text = "Constituents";
			// 
			// pl_mtbxEvaluationsPerYear
			// 
			this.pl_mtbxEvaluationsPerYear.Location = new System.Drawing.Point(6, 143);
			this.pl_mtbxEvaluationsPerYear.Name = "pl_mtbxEvaluationsPerYear";
			this.pl_mtbxEvaluationsPerYear.Size = new System.Drawing.Size(296, 21);
			this.pl_mtbxEvaluationsPerYear.Text = "2";
			this.pl_mtbxEvaluationsPerYear.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(6, 118);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(296, 21);
			this.label18.Text = "Evaluations per year";
			// 
			// pl_mtbxPoissonWhenNDsGreaterThan
			// 
			this.pl_mtbxPoissonWhenNDsGreaterThan.Location = new System.Drawing.Point(6, 268);
			this.pl_mtbxPoissonWhenNDsGreaterThan.Name = "pl_mtbxPoissonWhenNDsGreaterThan";
			this.pl_mtbxPoissonWhenNDsGreaterThan.Size = new System.Drawing.Size(296, 21);
			this.pl_mtbxPoissonWhenNDsGreaterThan.Text = "90";
			this.pl_mtbxPoissonWhenNDsGreaterThan.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// pl_mtbxUseNDAdjustWhenNDsGreaterThan1
			// 
			this.pl_mtbxUseNDAdjustWhenNDsGreaterThan1.Location = new System.Drawing.Point(6, 318);
			this.pl_mtbxUseNDAdjustWhenNDsGreaterThan1.Name = "pl_mtbxUseNDAdjustWhenNDsGreaterThan1";
			this.pl_mtbxUseNDAdjustWhenNDsGreaterThan1.Size = new System.Drawing.Size(296, 21);
			this.pl_mtbxUseNDAdjustWhenNDsGreaterThan1.Text = "15";
			this.pl_mtbxUseNDAdjustWhenNDsGreaterThan1.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// pl_cmbxNormalityAlpha
			// 
			this.pl_cmbxNormalityAlpha.Items.AddRange(new object[] {
			"at Alpha = 0.05",
			"at Alpha = 0.01",
			"at Alpha = 0.10",
			"Alpha by n (0.10, 0.05, 0.01)"});
			this.pl_cmbxNormalityAlpha.Location = new System.Drawing.Point(6, 56);
			this.pl_cmbxNormalityAlpha.Name = "pl_cmbxNormalityAlpha";
			this.pl_cmbxNormalityAlpha.Size = new System.Drawing.Size(308, 21);
			this.pl_cmbxNormalityAlpha.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.pl_cmbxNormalityAlpha.FormattingEnabled = true;
			this.pl_cmbxNormalityAlpha.SelectedIndex = 0;
			// 
			// pl_cmbxNormalityTest
			// 
			this.pl_cmbxNormalityTest.Items.AddRange(new object[] {
			"Shapiro-Wilk/Francia",
			"Shapiro-Wilk Multiple Grp.",
			"Chi-Square",
			"Coefficient of Variation"});
			this.pl_cmbxNormalityTest.Location = new System.Drawing.Point(6, 31);
			this.pl_cmbxNormalityTest.Name = "pl_cmbxNormalityTest";
			this.pl_cmbxNormalityTest.Size = new System.Drawing.Size(308, 21);
			this.pl_cmbxNormalityTest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.pl_cmbxNormalityTest.FormattingEnabled = true;
			this.pl_cmbxNormalityTest.SelectedIndexChanged += new System.EventHandler(this.pl_cmbxNormalityTest_SelectedIndexChanged);
			this.pl_cmbxNormalityTest.SelectedIndex = 0;
			// 
			// pl_cmbxNDAdjust2
			// 
			this.pl_cmbxNDAdjust2.Items.AddRange(new object[] {
			"None",
			"Cohen's Adjustment",
			"Aitchison's Adjustment",
			"Kaplan-Meier"});
			this.pl_cmbxNDAdjust2.Location = new System.Drawing.Point(6, 443);
			this.pl_cmbxNDAdjust2.Name = "pl_cmbxNDAdjust2";
			this.pl_cmbxNDAdjust2.Size = new System.Drawing.Size(296, 21);
			this.pl_cmbxNDAdjust2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.pl_cmbxNDAdjust2.FormattingEnabled = true;
			this.pl_cmbxNDAdjust2.Enabled = false;
			this.pl_cmbxNDAdjust2.SelectedIndex = 2;
			// 
			// pl_mtbxUseNDAdjustWhenNDsGreaterThan2
			// 
			this.pl_mtbxUseNDAdjustWhenNDsGreaterThan2.Location = new System.Drawing.Point(6, 393);
			this.pl_mtbxUseNDAdjustWhenNDsGreaterThan2.Name = "pl_mtbxUseNDAdjustWhenNDsGreaterThan2";
			this.pl_mtbxUseNDAdjustWhenNDsGreaterThan2.Size = new System.Drawing.Size(296, 21);
			this.pl_mtbxUseNDAdjustWhenNDsGreaterThan2.Text = "50";
			this.pl_mtbxUseNDAdjustWhenNDsGreaterThan2.Enabled = false;
			this.pl_mtbxUseNDAdjustWhenNDsGreaterThan2.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// pl_cmbxNDAdjust1
			// 
			this.pl_cmbxNDAdjust1.Items.AddRange(new object[] {
			"None",
			"Cohen's Adjustment",
			"Aitchison's Adjustment",
			"Kaplan-Meier"});
			this.pl_cmbxNDAdjust1.Location = new System.Drawing.Point(6, 343);
			this.pl_cmbxNDAdjust1.Name = "pl_cmbxNDAdjust1";
			this.pl_cmbxNDAdjust1.Size = new System.Drawing.Size(296, 21);
			this.pl_cmbxNDAdjust1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.pl_cmbxNDAdjust1.FormattingEnabled = true;
			this.pl_cmbxNDAdjust1.SelectedIndex = 1;
			// 
			// groupBox9
			// 
			this.groupBox9.Controls.Add(this.pl_rbtnNaturalLogTransformationOnly);
			this.groupBox9.Controls.Add(this.pl_rbtnUseLadderOfPowers);
			this.groupBox9.Controls.Add(this.pl_rbtnNeverTransform);
			this.groupBox9.Controls.Add(this.pl_rbtnUseSpecificTransformation);
			this.groupBox9.Controls.Add(this.pl_cmbxTransformation);
			this.groupBox9.Controls.Add(this.pl_cbxUseBestWStat);
			this.groupBox9.Controls.Add(this.pl_cbxPlotTransformedValues);
			this.groupBox9.Controls.Add(this.pl_cbxNPWhenNDsGreaterThan);
			this.groupBox9.Controls.Add(this.pl_mtbxNPWhenNDsGreaterThan);
			this.groupBox9.Controls.Add(this.pl_cbxPoissonWhenNDsGreaterThan);
			this.groupBox9.Controls.Add(this.pl_mtbxPoissonWhenNDsGreaterThan);
			this.groupBox9.Controls.Add(this.label50);
			this.groupBox9.Controls.Add(this.pl_mtbxUseNDAdjustWhenNDsGreaterThan1);
			this.groupBox9.Controls.Add(this.pl_cmbxNDAdjust1);
			this.groupBox9.Controls.Add(this.pl_cbxOptionalFurtherRefinement);
			this.groupBox9.Controls.Add(this.pl_mtbxUseNDAdjustWhenNDsGreaterThan2);
			this.groupBox9.Controls.Add(this.label44);
			this.groupBox9.Controls.Add(this.pl_cmbxNDAdjust2);
			this.groupBox9.Controls.Add(this.label43);
			this.groupBox9.Controls.Add(this.pl_pictureBox1);
			this.groupBox9.Location = new System.Drawing.Point(1286, 6);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new System.Drawing.Size(308, 523);
			this.groupBox9.Text = "Transformation / Non-Detects";
			// 
			// pl_cbxPlotTransformedValues
			// 
			this.pl_cbxPlotTransformedValues.Location = new System.Drawing.Point(6, 168);
			this.pl_cbxPlotTransformedValues.Name = "pl_cbxPlotTransformedValues";
			this.pl_cbxPlotTransformedValues.Size = new System.Drawing.Size(296, 21);
			this.pl_cbxPlotTransformedValues.Text = "Plot Transformed Values";
			this.pl_cbxPlotTransformedValues.UseVisualStyleBackColor = true;
			// 
			// pl_cmbxTransformation
			// 
			this.pl_cmbxTransformation.Items.AddRange(new object[] {
			"Natural Log",
			"Square Root",
			"Cube Root",
			"Square",
			"Cube",
			"Fourth Power",
			"Fifth Power",
			"Sixth Power"});
			this.pl_cmbxTransformation.Location = new System.Drawing.Point(6, 118);
			this.pl_cmbxTransformation.Name = "pl_cmbxTransformation";
			this.pl_cmbxTransformation.Size = new System.Drawing.Size(296, 21);
			this.pl_cmbxTransformation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.pl_cmbxTransformation.FormattingEnabled = true;
			this.pl_cmbxTransformation.Enabled = false;
			this.pl_cmbxTransformation.SelectedIndex = 0;
			// 
			// pl_rbtnUseSpecificTransformation
			// 
			this.pl_rbtnUseSpecificTransformation.Location = new System.Drawing.Point(6, 93);
			this.pl_rbtnUseSpecificTransformation.Name = "pl_rbtnUseSpecificTransformation";
			this.pl_rbtnUseSpecificTransformation.Size = new System.Drawing.Size(296, 21);
			this.pl_rbtnUseSpecificTransformation.TabStop = true;
			this.pl_rbtnUseSpecificTransformation.Text = "Use Specific Transformation";
			this.pl_rbtnUseSpecificTransformation.UseVisualStyleBackColor = true;
			this.pl_rbtnUseSpecificTransformation.CheckedChanged += new System.EventHandler(this.pl_rbtnUseSpecificTransformation_CheckedChanged);
			// 
			// pl_cbxUseBestWStat
			// 
			this.pl_cbxUseBestWStat.Location = new System.Drawing.Point(6, 143);
			this.pl_cbxUseBestWStat.Name = "pl_cbxUseBestWStat";
			this.pl_cbxUseBestWStat.Size = new System.Drawing.Size(296, 21);
			this.pl_cbxUseBestWStat.Text = "Use Best W Stat";
			this.pl_cbxUseBestWStat.UseVisualStyleBackColor = true;
			// 
			// pl_rbtnNeverTransform
			// 
			this.pl_rbtnNeverTransform.Location = new System.Drawing.Point(6, 68);
			this.pl_rbtnNeverTransform.Name = "pl_rbtnNeverTransform";
			this.pl_rbtnNeverTransform.Size = new System.Drawing.Size(296, 21);
			this.pl_rbtnNeverTransform.TabStop = true;
			this.pl_rbtnNeverTransform.Text = "Never Transform";
			this.pl_rbtnNeverTransform.UseVisualStyleBackColor = true;
			this.pl_rbtnNeverTransform.CheckedChanged += new System.EventHandler(this.pl_rbtnNeverTransform_CheckedChanged);
			// 
			// pl_rbtnNaturalLogTransformationOnly
			// 
			this.pl_rbtnNaturalLogTransformationOnly.Location = new System.Drawing.Point(6, 18);
			this.pl_rbtnNaturalLogTransformationOnly.Name = "pl_rbtnNaturalLogTransformationOnly";
			this.pl_rbtnNaturalLogTransformationOnly.Size = new System.Drawing.Size(296, 21);
			this.pl_rbtnNaturalLogTransformationOnly.Checked = true;
			this.pl_rbtnNaturalLogTransformationOnly.TabStop = true;
			this.pl_rbtnNaturalLogTransformationOnly.Text = "Natural Log Transformation Only";
			this.pl_rbtnNaturalLogTransformationOnly.UseVisualStyleBackColor = true;
			this.pl_rbtnNaturalLogTransformationOnly.CheckedChanged += new System.EventHandler(this.pl_rbtnNaturalLogTransformationOnly_CheckedChanged);
			// 
			// pl_rbtnUseLadderOfPowers
			// 
			this.pl_rbtnUseLadderOfPowers.Location = new System.Drawing.Point(6, 43);
			this.pl_rbtnUseLadderOfPowers.Name = "pl_rbtnUseLadderOfPowers";
			this.pl_rbtnUseLadderOfPowers.Size = new System.Drawing.Size(296, 21);
			this.pl_rbtnUseLadderOfPowers.TabStop = true;
			this.pl_rbtnUseLadderOfPowers.Text = "Use Ladder Of Powers";
			this.pl_rbtnUseLadderOfPowers.UseVisualStyleBackColor = true;
			this.pl_rbtnUseLadderOfPowers.CheckedChanged += new System.EventHandler(this.pl_rbtnUseLadderOfPowers_CheckedChanged);
			// 
			// label50
			// 
			this.label50.Location = new System.Drawing.Point(6, 293);
			this.label50.Name = "label50";
			this.label50.Size = new System.Drawing.Size(296, 21);
			this.label50.Text = "Adjust NDs when % NDs >";
			// 
			// pl_mtbxNPWhenNDsGreaterThan
			// 
			this.pl_mtbxNPWhenNDsGreaterThan.Location = new System.Drawing.Point(6, 218);
			this.pl_mtbxNPWhenNDsGreaterThan.Name = "pl_mtbxNPWhenNDsGreaterThan";
			this.pl_mtbxNPWhenNDsGreaterThan.Size = new System.Drawing.Size(296, 21);
			this.pl_mtbxNPWhenNDsGreaterThan.Text = "50";
			this.pl_mtbxNPWhenNDsGreaterThan.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// pl_cbxPoissonWhenNDsGreaterThan
			// 
			this.pl_cbxPoissonWhenNDsGreaterThan.Location = new System.Drawing.Point(6, 243);
			this.pl_cbxPoissonWhenNDsGreaterThan.Name = "pl_cbxPoissonWhenNDsGreaterThan";
			this.pl_cbxPoissonWhenNDsGreaterThan.Size = new System.Drawing.Size(296, 21);
			this.pl_cbxPoissonWhenNDsGreaterThan.Checked = true;
			this.pl_cbxPoissonWhenNDsGreaterThan.CheckState = System.Windows.Forms.CheckState.Checked;
			this.pl_cbxPoissonWhenNDsGreaterThan.Text = "Poisson When N Ds >";
			this.pl_cbxPoissonWhenNDsGreaterThan.UseVisualStyleBackColor = true;
			this.pl_cbxPoissonWhenNDsGreaterThan.CheckedChanged += new System.EventHandler(this.pl_cbxPoissonWhenNDsGreaterThan_CheckedChanged);
			// 
			// pl_cbxNPWhenNDsGreaterThan
			// 
			this.pl_cbxNPWhenNDsGreaterThan.Location = new System.Drawing.Point(6, 193);
			this.pl_cbxNPWhenNDsGreaterThan.Name = "pl_cbxNPWhenNDsGreaterThan";
			this.pl_cbxNPWhenNDsGreaterThan.Size = new System.Drawing.Size(296, 21);
			this.pl_cbxNPWhenNDsGreaterThan.Checked = true;
			this.pl_cbxNPWhenNDsGreaterThan.CheckState = System.Windows.Forms.CheckState.Checked;
			this.pl_cbxNPWhenNDsGreaterThan.Text = "NP When N Ds >";
			this.pl_cbxNPWhenNDsGreaterThan.UseVisualStyleBackColor = true;
			this.pl_cbxNPWhenNDsGreaterThan.CheckedChanged += new System.EventHandler(this.pl_cbxNPWhenNDsGreaterThan_CheckedChanged);
			// 
			// label44
			// 
			this.label44.Location = new System.Drawing.Point(6, 418);
			this.label44.Name = "label44";
			this.label44.Size = new System.Drawing.Size(296, 21);
			this.label44.Text = "% NDs, use";
			// 
			// pl_cbxOptionalFurtherRefinement
			// 
			this.pl_cbxOptionalFurtherRefinement.Location = new System.Drawing.Point(6, 368);
			this.pl_cbxOptionalFurtherRefinement.Name = "pl_cbxOptionalFurtherRefinement";
			this.pl_cbxOptionalFurtherRefinement.Size = new System.Drawing.Size(296, 21);
			this.pl_cbxOptionalFurtherRefinement.Text = "Optional Further Refinement";
			this.pl_cbxOptionalFurtherRefinement.UseVisualStyleBackColor = true;
			this.pl_cbxOptionalFurtherRefinement.CheckedChanged += new System.EventHandler(this.pl_cbxOptionalFurtherRefinement_CheckedChanged);
			// 
			// label43
			// 
			this.label43.Location = new System.Drawing.Point(6, 468);
			this.label43.Name = "label43";
			this.label43.Size = new System.Drawing.Size(296, 21);
			this.label43.Text = "";
			// 
			// pl_cbxTestForNormality
			// 
			this.pl_cbxTestForNormality.Location = new System.Drawing.Point(6, 6);
			this.pl_cbxTestForNormality.Name = "pl_cbxTestForNormality";
			this.pl_cbxTestForNormality.Size = new System.Drawing.Size(308, 21);
			this.pl_cbxTestForNormality.Checked = true;
			this.pl_cbxTestForNormality.CheckState = System.Windows.Forms.CheckState.Checked;
			this.pl_cbxTestForNormality.Text = "Test For Normality";
			this.pl_cbxTestForNormality.UseVisualStyleBackColor = true;
			this.pl_cbxTestForNormality.CheckedChanged += new System.EventHandler(this.pl_cbxTestForNormality_CheckedChanged);
			// 
			// ControlChart
			// 
			this.ControlChart.Controls.Add(this.cc_cbxTestForNormality);
			this.ControlChart.Controls.Add(this.cc_cmbxNormalityTest);
			this.ControlChart.Controls.Add(this.cc_cmbxNormalityAlpha);
			this.ControlChart.Controls.Add(this.cc_cbxNormalityTestAllData);
			this.ControlChart.Controls.Add(this.cc_cbxUseNormalizingTransformationOrContinueParametric);
			this.ControlChart.Controls.Add(this.cc_cbxRemoveOutliers);
			this.ControlChart.Controls.Add(this.cc_cbx2Tail);
			this.ControlChart.Controls.Add(this.cc_cbxStopIfBackgroundTrend);
			this.ControlChart.Controls.Add(this.cc_cmbxTrendAlpha);
			this.ControlChart.Controls.Add(this.label96);
			this.ControlChart.Controls.Add(this.cc_mtbxOverrideStdDev);
			this.ControlChart.Controls.Add(this.cc_cbxMinStdDev);
			this.ControlChart.Controls.Add(this.cc_mtbxStdDevPercent);
			this.ControlChart.Controls.Add(this.cc_cbxNoExceedanceIfFollowingPointWithin);
			this.ControlChart.Controls.Add(this.cc_cbxShowDeselectedData);
			this.ControlChart.Controls.Add(this.cc_cmbxDeselectedData);
			this.ControlChart.Controls.Add(this.groupBox4);
			this.ControlChart.Controls.Add(this.groupBox2);
			this.ControlChart.Controls.Add(this.cc_gbxDeseasonalize);
			this.ControlChart.Controls.Add(this.groupBox15);
			this.ControlChart.Name = "ControlChart";
			this.ControlChart.Text = "Control Chart";
			this.ControlChart.AutoScroll = true;
			this.ControlChart.Padding = new System.Windows.Forms.Padding(3);
			this.ControlChart.UseVisualStyleBackColor = true;
			// 
			// cc_mtbxOverrideStdDev
			// 
			this.cc_mtbxOverrideStdDev.Location = new System.Drawing.Point(6, 256);
			this.cc_mtbxOverrideStdDev.Name = "cc_mtbxOverrideStdDev";
			this.cc_mtbxOverrideStdDev.Size = new System.Drawing.Size(308, 21);
			this.cc_mtbxOverrideStdDev.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// label96
			// 
			this.label96.Location = new System.Drawing.Point(6, 231);
			this.label96.Name = "label96";
			this.label96.Size = new System.Drawing.Size(308, 21);
			this.label96.Text = "Override std. dev.";
			// 
			// cc_mtbxStdDevPercent
			// 
			this.cc_mtbxStdDevPercent.Location = new System.Drawing.Point(6, 306);
			this.cc_mtbxStdDevPercent.Name = "cc_mtbxStdDevPercent";
			this.cc_mtbxStdDevPercent.Size = new System.Drawing.Size(308, 21);
			this.cc_mtbxStdDevPercent.Text = "25";
			this.cc_mtbxStdDevPercent.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// cc_cbxRemoveOutliers
			// 
			this.cc_cbxRemoveOutliers.Location = new System.Drawing.Point(6, 131);
			this.cc_cbxRemoveOutliers.Name = "cc_cbxRemoveOutliers";
			this.cc_cbxRemoveOutliers.Size = new System.Drawing.Size(308, 21);
			this.cc_cbxRemoveOutliers.Text = "Remove Outliers";
			this.cc_cbxRemoveOutliers.UseVisualStyleBackColor = true;
			// 
			// cc_cbx2Tail
			// 
			this.cc_cbx2Tail.Location = new System.Drawing.Point(6, 156);
			this.cc_cbx2Tail.Name = "cc_cbx2Tail";
			this.cc_cbx2Tail.Size = new System.Drawing.Size(308, 21);
			this.cc_cbx2Tail.Text = "2 Tail";
			this.cc_cbx2Tail.UseVisualStyleBackColor = true;
			this.cc_cbx2Tail.CheckedChanged += new System.EventHandler(this.cbx2Tail_CheckedChanged);
			// 
			// cc_mtbxUseNDAdjustWhenNDsGreaterThan1
			// 
			this.cc_mtbxUseNDAdjustWhenNDsGreaterThan1.Location = new System.Drawing.Point(6, 268);
			this.cc_mtbxUseNDAdjustWhenNDsGreaterThan1.Name = "cc_mtbxUseNDAdjustWhenNDsGreaterThan1";
			this.cc_mtbxUseNDAdjustWhenNDsGreaterThan1.Size = new System.Drawing.Size(296, 21);
			this.cc_mtbxUseNDAdjustWhenNDsGreaterThan1.Text = "15";
			this.cc_mtbxUseNDAdjustWhenNDsGreaterThan1.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// cc_cmbxNormalityAlpha
			// 
			this.cc_cmbxNormalityAlpha.Items.AddRange(new object[] {
			"at Alpha = 0.05",
			"at Alpha = 0.01",
			"at Alpha = 0.10",
			"Alpha by n (0.10, 0.05, 0.01)"});
			this.cc_cmbxNormalityAlpha.Location = new System.Drawing.Point(6, 56);
			this.cc_cmbxNormalityAlpha.Name = "cc_cmbxNormalityAlpha";
			this.cc_cmbxNormalityAlpha.Size = new System.Drawing.Size(308, 21);
			this.cc_cmbxNormalityAlpha.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cc_cmbxNormalityAlpha.FormattingEnabled = true;
			this.cc_cmbxNormalityAlpha.SelectedIndex = 0;
			// 
			// cc_cmbxNormalityTest
			// 
			this.cc_cmbxNormalityTest.Items.AddRange(new object[] {
			"Shapiro-Wilk/Francia",
			"Chi-Square",
			"Coefficient of Variation"});
			this.cc_cmbxNormalityTest.Location = new System.Drawing.Point(6, 31);
			this.cc_cmbxNormalityTest.Name = "cc_cmbxNormalityTest";
			this.cc_cmbxNormalityTest.Size = new System.Drawing.Size(308, 21);
			this.cc_cmbxNormalityTest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cc_cmbxNormalityTest.FormattingEnabled = true;
			this.cc_cmbxNormalityTest.SelectedIndexChanged += new System.EventHandler(this.cc_cmbxNormalityTest_SelectedIndexChanged);
			this.cc_cmbxNormalityTest.SelectedIndex = 0;
			// 
			// cc_cmbxTrendAlpha
			// 
			this.cc_cmbxTrendAlpha.Items.AddRange(new object[] {
			"at Alpha = 0.01",
			"at Alpha = 0.05",
			"at Alpha = 0.10"});
			this.cc_cmbxTrendAlpha.Location = new System.Drawing.Point(6, 206);
			this.cc_cmbxTrendAlpha.Name = "cc_cmbxTrendAlpha";
			this.cc_cmbxTrendAlpha.Size = new System.Drawing.Size(308, 21);
			this.cc_cmbxTrendAlpha.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cc_cmbxTrendAlpha.FormattingEnabled = true;
			this.cc_cmbxTrendAlpha.Enabled = false;
			this.cc_cmbxTrendAlpha.SelectedIndex = 1;
			// 
			// cc_cmbxNDAdjust2
			// 
			this.cc_cmbxNDAdjust2.Items.AddRange(new object[] {
			"None",
			"Cohen's Adjustment",
			"Aitchison's Adjustment",
			"Kaplan-Meier"});
			this.cc_cmbxNDAdjust2.Location = new System.Drawing.Point(6, 393);
			this.cc_cmbxNDAdjust2.Name = "cc_cmbxNDAdjust2";
			this.cc_cmbxNDAdjust2.Size = new System.Drawing.Size(296, 21);
			this.cc_cmbxNDAdjust2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cc_cmbxNDAdjust2.FormattingEnabled = true;
			this.cc_cmbxNDAdjust2.Enabled = false;
			this.cc_cmbxNDAdjust2.SelectedIndex = 2;
			// 
			// cc_mtbxUseNDAdjustWhenNDsGreaterThan2
			// 
			this.cc_mtbxUseNDAdjustWhenNDsGreaterThan2.Location = new System.Drawing.Point(6, 343);
			this.cc_mtbxUseNDAdjustWhenNDsGreaterThan2.Name = "cc_mtbxUseNDAdjustWhenNDsGreaterThan2";
			this.cc_mtbxUseNDAdjustWhenNDsGreaterThan2.Size = new System.Drawing.Size(296, 21);
			this.cc_mtbxUseNDAdjustWhenNDsGreaterThan2.Text = "50";
			this.cc_mtbxUseNDAdjustWhenNDsGreaterThan2.Enabled = false;
			this.cc_mtbxUseNDAdjustWhenNDsGreaterThan2.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// cc_cbxOptionalFurtherRefinement
			// 
			this.cc_cbxOptionalFurtherRefinement.Location = new System.Drawing.Point(6, 318);
			this.cc_cbxOptionalFurtherRefinement.Name = "cc_cbxOptionalFurtherRefinement";
			this.cc_cbxOptionalFurtherRefinement.Size = new System.Drawing.Size(296, 21);
			this.cc_cbxOptionalFurtherRefinement.Text = "Optional Further Refinement";
			this.cc_cbxOptionalFurtherRefinement.UseVisualStyleBackColor = true;
			this.cc_cbxOptionalFurtherRefinement.CheckedChanged += new System.EventHandler(this.cc_cbxOptionalFurtherRefinement_CheckedChanged);
			// 
			// cc_lblOptionalFurtherRefinement2
			// 
			this.cc_lblOptionalFurtherRefinement2.Location = new System.Drawing.Point(6, 368);
			this.cc_lblOptionalFurtherRefinement2.Name = "cc_lblOptionalFurtherRefinement2";
			this.cc_lblOptionalFurtherRefinement2.Size = new System.Drawing.Size(296, 21);
			this.cc_lblOptionalFurtherRefinement2.Text = "% NDs, use";
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(6, 418);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(296, 21);
			this.label16.Text = "";
			// 
			// cc_cmbxNDAdjust1
			// 
			this.cc_cmbxNDAdjust1.Items.AddRange(new object[] {
			"None",
			"Cohen's Adjustment",
			"Aitchison's Adjustment",
			"Kaplan-Meier"});
			this.cc_cmbxNDAdjust1.Location = new System.Drawing.Point(6, 293);
			this.cc_cmbxNDAdjust1.Name = "cc_cmbxNDAdjust1";
			this.cc_cmbxNDAdjust1.Size = new System.Drawing.Size(296, 21);
			this.cc_cmbxNDAdjust1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cc_cmbxNDAdjust1.FormattingEnabled = true;
			this.cc_cmbxNDAdjust1.SelectedIndex = 1;
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.label6);
			this.groupBox4.Controls.Add(this.cc_mtbxSCL);
			this.groupBox4.Controls.Add(this.label9);
			this.groupBox4.Controls.Add(this.cc_mtbxSCLCutoffN);
			this.groupBox4.Controls.Add(this.lblSCL);
			this.groupBox4.Controls.Add(this.cc_mtbxSCL2);
			this.groupBox4.Controls.Add(this.label7);
			this.groupBox4.Controls.Add(this.cc_mtbx_h);
			this.groupBox4.Controls.Add(this.label12);
			this.groupBox4.Controls.Add(this.cc_mtbx_hCutoffN);
			this.groupBox4.Controls.Add(this.lbl_h);
			this.groupBox4.Controls.Add(this.cc_mtbx_h2);
			this.groupBox4.Controls.Add(this.label8);
			this.groupBox4.Controls.Add(this.cc_mtbxK);
			this.groupBox4.Controls.Add(this.label14);
			this.groupBox4.Controls.Add(this.cc_mtbxKCutoffN);
			this.groupBox4.Controls.Add(this.lblK);
			this.groupBox4.Controls.Add(this.cc_mtbxK2);
			this.groupBox4.Location = new System.Drawing.Point(326, 6);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(308, 474);
			this.groupBox4.Text = "Shewhart-CUSUM Parameters";
			// 
			// cc_cbxPlotTransformedValues
			// 
			this.cc_cbxPlotTransformedValues.Location = new System.Drawing.Point(6, 168);
			this.cc_cbxPlotTransformedValues.Name = "cc_cbxPlotTransformedValues";
			this.cc_cbxPlotTransformedValues.Size = new System.Drawing.Size(296, 21);
			this.cc_cbxPlotTransformedValues.Text = "Plot Transformed Values";
			this.cc_cbxPlotTransformedValues.UseVisualStyleBackColor = true;
			// 
			// cc_cmbxTransformation
			// 
			this.cc_cmbxTransformation.Items.AddRange(new object[] {
			"Natural Log",
			"Square Root",
			"Cube Root",
			"Square",
			"Cube",
			"Fourth Power",
			"Fifth Power",
			"Sixth Power"});
			this.cc_cmbxTransformation.Location = new System.Drawing.Point(6, 118);
			this.cc_cmbxTransformation.Name = "cc_cmbxTransformation";
			this.cc_cmbxTransformation.Size = new System.Drawing.Size(296, 21);
			this.cc_cmbxTransformation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cc_cmbxTransformation.FormattingEnabled = true;
			this.cc_cmbxTransformation.Enabled = false;
			this.cc_cmbxTransformation.SelectedIndex = 0;
			// 
			// cc_rbtnUseSpecificTransformation
			// 
			this.cc_rbtnUseSpecificTransformation.Location = new System.Drawing.Point(6, 93);
			this.cc_rbtnUseSpecificTransformation.Name = "cc_rbtnUseSpecificTransformation";
			this.cc_rbtnUseSpecificTransformation.Size = new System.Drawing.Size(296, 21);
			this.cc_rbtnUseSpecificTransformation.TabStop = true;
			this.cc_rbtnUseSpecificTransformation.Text = "Use Specific Transformation";
			this.cc_rbtnUseSpecificTransformation.UseVisualStyleBackColor = true;
			this.cc_rbtnUseSpecificTransformation.CheckedChanged += new System.EventHandler(this.cc_rbtnUseSpecificTransformation_CheckedChanged);
			// 
			// cc_cbxUseBestWStat
			// 
			this.cc_cbxUseBestWStat.Location = new System.Drawing.Point(6, 143);
			this.cc_cbxUseBestWStat.Name = "cc_cbxUseBestWStat";
			this.cc_cbxUseBestWStat.Size = new System.Drawing.Size(296, 21);
			this.cc_cbxUseBestWStat.Text = "Use Best W Stat";
			this.cc_cbxUseBestWStat.UseVisualStyleBackColor = true;
			// 
			// cc_rbtnNeverTransform
			// 
			this.cc_rbtnNeverTransform.Location = new System.Drawing.Point(6, 68);
			this.cc_rbtnNeverTransform.Name = "cc_rbtnNeverTransform";
			this.cc_rbtnNeverTransform.Size = new System.Drawing.Size(296, 21);
			this.cc_rbtnNeverTransform.TabStop = true;
			this.cc_rbtnNeverTransform.Text = "Never Transform";
			this.cc_rbtnNeverTransform.UseVisualStyleBackColor = true;
			this.cc_rbtnNeverTransform.CheckedChanged += new System.EventHandler(this.cc_rbtnNeverTransform_CheckedChanged);
			// 
			// cc_rbtnNaturalLogTransformationOnly
			// 
			this.cc_rbtnNaturalLogTransformationOnly.Location = new System.Drawing.Point(6, 18);
			this.cc_rbtnNaturalLogTransformationOnly.Name = "cc_rbtnNaturalLogTransformationOnly";
			this.cc_rbtnNaturalLogTransformationOnly.Size = new System.Drawing.Size(296, 21);
			this.cc_rbtnNaturalLogTransformationOnly.Checked = true;
			this.cc_rbtnNaturalLogTransformationOnly.TabStop = true;
			this.cc_rbtnNaturalLogTransformationOnly.Text = "Natural Log Transformation Only";
			this.cc_rbtnNaturalLogTransformationOnly.UseVisualStyleBackColor = true;
			this.cc_rbtnNaturalLogTransformationOnly.CheckedChanged += new System.EventHandler(this.cc_rbtnNaturalLogTransformationOnly_CheckedChanged);
			// 
			// cc_rbtnUseLadderOfPowers
			// 
			this.cc_rbtnUseLadderOfPowers.Location = new System.Drawing.Point(6, 43);
			this.cc_rbtnUseLadderOfPowers.Name = "cc_rbtnUseLadderOfPowers";
			this.cc_rbtnUseLadderOfPowers.Size = new System.Drawing.Size(296, 21);
			this.cc_rbtnUseLadderOfPowers.TabStop = true;
			this.cc_rbtnUseLadderOfPowers.Text = "Use Ladder Of Powers";
			this.cc_rbtnUseLadderOfPowers.UseVisualStyleBackColor = true;
			this.cc_rbtnUseLadderOfPowers.CheckedChanged += new System.EventHandler(this.cc_rbtnUseLadderOfPowers_CheckedChanged);
			// 
			// lblSCL
			// 
			this.lblSCL.Location = new System.Drawing.Point(6, 118);
			this.lblSCL.Name = "lblSCL";
			this.lblSCL.Size = new System.Drawing.Size(296, 21);
			this.lblSCL.Text = "if n >= 12";
			// 
			// lbl_h
			// 
			this.lbl_h.Location = new System.Drawing.Point(6, 268);
			this.lbl_h.Name = "lbl_h";
			this.lbl_h.Size = new System.Drawing.Size(296, 21);
			this.lbl_h.Text = "if n >= 12";
			// 
			// lblK
			// 
			this.lblK.Location = new System.Drawing.Point(6, 418);
			this.lblK.Name = "lblK";
			this.lblK.Size = new System.Drawing.Size(296, 21);
			this.lblK.Text = "if n >= 12";
			// 
			// cc_mtbxSCL2
			// 
			this.cc_mtbxSCL2.Location = new System.Drawing.Point(6, 143);
			this.cc_mtbxSCL2.Name = "cc_mtbxSCL2";
			this.cc_mtbxSCL2.Size = new System.Drawing.Size(296, 21);
			this.cc_mtbxSCL2.Text = "4.5";
			this.cc_mtbxSCL2.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// cc_mtbx_h2
			// 
			this.cc_mtbx_h2.Location = new System.Drawing.Point(6, 293);
			this.cc_mtbx_h2.Name = "cc_mtbx_h2";
			this.cc_mtbx_h2.Size = new System.Drawing.Size(296, 21);
			this.cc_mtbx_h2.Text = "5";
			this.cc_mtbx_h2.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// cc_mtbxK2
			// 
			this.cc_mtbxK2.Location = new System.Drawing.Point(6, 443);
			this.cc_mtbxK2.Name = "cc_mtbxK2";
			this.cc_mtbxK2.Size = new System.Drawing.Size(296, 21);
			this.cc_mtbxK2.Text = "1";
			this.cc_mtbxK2.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// cc_mtbxSCLCutoffN
			// 
			this.cc_mtbxSCLCutoffN.Location = new System.Drawing.Point(6, 93);
			this.cc_mtbxSCLCutoffN.Name = "cc_mtbxSCLCutoffN";
			this.cc_mtbxSCLCutoffN.Size = new System.Drawing.Size(296, 21);
			this.cc_mtbxSCLCutoffN.Text = "12";
			this.cc_mtbxSCLCutoffN.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// cc_mtbx_hCutoffN
			// 
			this.cc_mtbx_hCutoffN.Location = new System.Drawing.Point(6, 243);
			this.cc_mtbx_hCutoffN.Name = "cc_mtbx_hCutoffN";
			this.cc_mtbx_hCutoffN.Size = new System.Drawing.Size(296, 21);
			this.cc_mtbx_hCutoffN.Text = "12";
			this.cc_mtbx_hCutoffN.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// cc_mtbxKCutoffN
			// 
			this.cc_mtbxKCutoffN.Location = new System.Drawing.Point(6, 393);
			this.cc_mtbxKCutoffN.Name = "cc_mtbxKCutoffN";
			this.cc_mtbxKCutoffN.Size = new System.Drawing.Size(296, 21);
			this.cc_mtbxKCutoffN.Text = "12";
			this.cc_mtbxKCutoffN.TextChanged += new System.EventHandler(this.cc_mtbxKCutoffN_TextChanged);
			this.cc_mtbxKCutoffN.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(6, 68);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(296, 21);
			this.label9.Text = "if n <";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(6, 218);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(296, 21);
			this.label12.Text = "if n <";
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(6, 368);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(296, 21);
			this.label14.Text = "if n <";
			// 
			// cc_cbxStopIfBackgroundTrend
			// 
			this.cc_cbxStopIfBackgroundTrend.Location = new System.Drawing.Point(6, 181);
			this.cc_cbxStopIfBackgroundTrend.Name = "cc_cbxStopIfBackgroundTrend";
			this.cc_cbxStopIfBackgroundTrend.Size = new System.Drawing.Size(308, 21);
			this.cc_cbxStopIfBackgroundTrend.Text = "Stop If Background Trend";
			this.cc_cbxStopIfBackgroundTrend.UseVisualStyleBackColor = true;
			this.cc_cbxStopIfBackgroundTrend.CheckedChanged += new System.EventHandler(this.cc_cbxStopIfBackgroundTrend_CheckedChanged);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(6, 18);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(296, 21);
			this.label6.Text = "SCL";
			// 
			// cc_mtbxNPWhenNDsGreaterThan
			// 
			this.cc_mtbxNPWhenNDsGreaterThan.Location = new System.Drawing.Point(6, 218);
			this.cc_mtbxNPWhenNDsGreaterThan.Name = "cc_mtbxNPWhenNDsGreaterThan";
			this.cc_mtbxNPWhenNDsGreaterThan.Size = new System.Drawing.Size(296, 21);
			this.cc_mtbxNPWhenNDsGreaterThan.Text = "50";
			this.cc_mtbxNPWhenNDsGreaterThan.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(6, 168);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(296, 21);
			this.label7.Text = "h";
			// 
			// cc_cbxUseNormalizingTransformationOrContinueParametric
			// 
			this.cc_cbxUseNormalizingTransformationOrContinueParametric.Location = new System.Drawing.Point(6, 106);
			this.cc_cbxUseNormalizingTransformationOrContinueParametric.Name = "cc_cbxUseNormalizingTransformationOrContinueParametric";
			this.cc_cbxUseNormalizingTransformationOrContinueParametric.Size = new System.Drawing.Size(308, 21);
			this.cc_cbxUseNormalizingTransformationOrContinueParametric.Checked = true;
			this.cc_cbxUseNormalizingTransformationOrContinueParametric.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cc_cbxUseNormalizingTransformationOrContinueParametric.Text = "Use Normalizing Transformation Or Continue Parametric";
			this.cc_cbxUseNormalizingTransformationOrContinueParametric.UseVisualStyleBackColor = true;
			// 
			// cc_cbxTestForNormality
			// 
			this.cc_cbxTestForNormality.Location = new System.Drawing.Point(6, 6);
			this.cc_cbxTestForNormality.Name = "cc_cbxTestForNormality";
			this.cc_cbxTestForNormality.Size = new System.Drawing.Size(308, 21);
			this.cc_cbxTestForNormality.Checked = true;
			this.cc_cbxTestForNormality.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cc_cbxTestForNormality.Text = "Test For Normality";
			this.cc_cbxTestForNormality.UseVisualStyleBackColor = true;
			this.cc_cbxTestForNormality.CheckedChanged += new System.EventHandler(this.cc_cbxTestForNormality_CheckedChanged);
			// 
			// cc_cbxNormalityTestAllData
			// 
			this.cc_cbxNormalityTestAllData.Location = new System.Drawing.Point(6, 81);
			this.cc_cbxNormalityTestAllData.Name = "cc_cbxNormalityTestAllData";
			this.cc_cbxNormalityTestAllData.Size = new System.Drawing.Size(308, 21);
			this.cc_cbxNormalityTestAllData.Text = "Normality Test All Data";
			this.cc_cbxNormalityTestAllData.UseVisualStyleBackColor = true;
			// 
			// cc_mtbxSCL
			// 
			this.cc_mtbxSCL.Location = new System.Drawing.Point(6, 43);
			this.cc_mtbxSCL.Name = "cc_mtbxSCL";
			this.cc_mtbxSCL.Size = new System.Drawing.Size(296, 21);
			this.cc_mtbxSCL.Text = "4.5";
			this.cc_mtbxSCL.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// cc_mtbx_h
			// 
			this.cc_mtbx_h.Location = new System.Drawing.Point(6, 193);
			this.cc_mtbx_h.Name = "cc_mtbx_h";
			this.cc_mtbx_h.Size = new System.Drawing.Size(296, 21);
			this.cc_mtbx_h.Text = "5";
			this.cc_mtbx_h.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// cc_mtbxK
			// 
			this.cc_mtbxK.Location = new System.Drawing.Point(6, 343);
			this.cc_mtbxK.Name = "cc_mtbxK";
			this.cc_mtbxK.Size = new System.Drawing.Size(296, 21);
			this.cc_mtbxK.Text = "1";
			this.cc_mtbxK.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(6, 193);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(296, 21);
			this.label11.Text = "NP when % NDs >";
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(6, 243);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(296, 21);
			this.label13.Text = "Adjust NDs when % NDs >";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(6, 318);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(296, 21);
			this.label8.Text = "K";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(6, 443);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(296, 21);
			this.label10.Text = "";
			// 
			// cc_cbxNoExceedanceIfFollowingPointWithin
			// 
			this.cc_cbxNoExceedanceIfFollowingPointWithin.Location = new System.Drawing.Point(6, 331);
			this.cc_cbxNoExceedanceIfFollowingPointWithin.Name = "cc_cbxNoExceedanceIfFollowingPointWithin";
			this.cc_cbxNoExceedanceIfFollowingPointWithin.Size = new System.Drawing.Size(308, 21);
			this.cc_cbxNoExceedanceIfFollowingPointWithin.Text = "No Exceedance If Following Point Within";
			this.cc_cbxNoExceedanceIfFollowingPointWithin.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.cc_rbtnNPPredictionLimit);
			this.groupBox2.Controls.Add(this.cc_rbtnNPRankSum);
			this.groupBox2.Controls.Add(this.cc_cbxCalculateCUSUMOnBackground);
			this.groupBox2.Controls.Add(this.cc_cbxUseStandardizedUnits);
			this.groupBox2.Controls.Add(this.cc_cbxPlotBackgroundData);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.label15);
			this.groupBox2.Location = new System.Drawing.Point(646, 6);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(308, 199);
			this.groupBox2.Text = "Non-Parametric Alternative";
			// 
			// cc_rbtnNPPredictionLimit
			// 
			this.cc_rbtnNPPredictionLimit.Location = new System.Drawing.Point(6, 18);
			this.cc_rbtnNPPredictionLimit.Name = "cc_rbtnNPPredictionLimit";
			this.cc_rbtnNPPredictionLimit.Size = new System.Drawing.Size(296, 21);
			this.cc_rbtnNPPredictionLimit.Checked = true;
			this.cc_rbtnNPPredictionLimit.TabStop = true;
			this.cc_rbtnNPPredictionLimit.Text = "NP Prediction Limit";
			this.cc_rbtnNPPredictionLimit.UseVisualStyleBackColor = true;
			// 
			// cc_rbtnNPRankSum
			// 
			this.cc_rbtnNPRankSum.Location = new System.Drawing.Point(6, 43);
			this.cc_rbtnNPRankSum.Name = "cc_rbtnNPRankSum";
			this.cc_rbtnNPRankSum.Size = new System.Drawing.Size(296, 21);
			this.cc_rbtnNPRankSum.TabStop = true;
			this.cc_rbtnNPRankSum.Text = "Rank Sum";
			this.cc_rbtnNPRankSum.UseVisualStyleBackColor = true;
			// 
			// cc_cbxCalculateCUSUMOnBackground
			// 
			this.cc_cbxCalculateCUSUMOnBackground.Location = new System.Drawing.Point(6, 68);
			this.cc_cbxCalculateCUSUMOnBackground.Name = "cc_cbxCalculateCUSUMOnBackground";
			this.cc_cbxCalculateCUSUMOnBackground.Size = new System.Drawing.Size(296, 21);
			this.cc_cbxCalculateCUSUMOnBackground.Text = "Calculate CUSUM on background";
			this.cc_cbxCalculateCUSUMOnBackground.UseVisualStyleBackColor = true;
			// 
			// cc_cbxUseStandardizedUnits
			// 
			this.cc_cbxUseStandardizedUnits.Location = new System.Drawing.Point(6, 93);
			this.cc_cbxUseStandardizedUnits.Name = "cc_cbxUseStandardizedUnits";
			this.cc_cbxUseStandardizedUnits.Size = new System.Drawing.Size(296, 21);
			this.cc_cbxUseStandardizedUnits.Checked = true;
			this.cc_cbxUseStandardizedUnits.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cc_cbxUseStandardizedUnits.Text = "Use Standardized Units";
			this.cc_cbxUseStandardizedUnits.UseVisualStyleBackColor = true;
			// 
			// cc_cbxPlotBackgroundData
			// 
			this.cc_cbxPlotBackgroundData.Location = new System.Drawing.Point(6, 118);
			this.cc_cbxPlotBackgroundData.Name = "cc_cbxPlotBackgroundData";
			this.cc_cbxPlotBackgroundData.Size = new System.Drawing.Size(296, 21);
			this.cc_cbxPlotBackgroundData.Checked = true;
			this.cc_cbxPlotBackgroundData.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cc_cbxPlotBackgroundData.Text = "Plot Background Data";
			this.cc_cbxPlotBackgroundData.UseVisualStyleBackColor = true;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(6, 143);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(296, 21);
			this.label3.Text = "";
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(6, 168);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(296, 21);
			this.label15.Text = "";
			// 
			// cc_gbxDeseasonalize
			// 
			this.cc_gbxDeseasonalize.Controls.Add(this.cc_rbtnDeseasNever);
			this.cc_gbxDeseasonalize.Controls.Add(this.cc_rbtnDeseasAlways);
			this.cc_gbxDeseasonalize.Controls.Add(this.cc_rbtnDeseasIfDetectedOrInsuff);
			this.cc_gbxDeseasonalize.Controls.Add(this.cc_rbtnDeseasIfDetected);
			this.cc_gbxDeseasonalize.Location = new System.Drawing.Point(646, 209);
			this.cc_gbxDeseasonalize.Name = "cc_gbxDeseasonalize";
			this.cc_gbxDeseasonalize.Size = new System.Drawing.Size(308, 124);
			this.cc_gbxDeseasonalize.Text = "Deseasonalize";
			// 
			// cc_rbtnDeseasNever
			// 
			this.cc_rbtnDeseasNever.Location = new System.Drawing.Point(6, 18);
			this.cc_rbtnDeseasNever.Name = "cc_rbtnDeseasNever";
			this.cc_rbtnDeseasNever.Size = new System.Drawing.Size(296, 21);
			this.cc_rbtnDeseasNever.Checked = true;
			this.cc_rbtnDeseasNever.TabStop = true;
			this.cc_rbtnDeseasNever.Text = "Deseas Never";
			this.cc_rbtnDeseasNever.UseVisualStyleBackColor = true;
			// 
			// cc_rbtnDeseasAlways
			// 
			this.cc_rbtnDeseasAlways.Location = new System.Drawing.Point(6, 43);
			this.cc_rbtnDeseasAlways.Name = "cc_rbtnDeseasAlways";
			this.cc_rbtnDeseasAlways.Size = new System.Drawing.Size(296, 21);
			this.cc_rbtnDeseasAlways.TabStop = true;
			this.cc_rbtnDeseasAlways.Text = "Deseas Always";
			this.cc_rbtnDeseasAlways.UseVisualStyleBackColor = true;
			// 
			// cc_rbtnDeseasIfDetectedOrInsuff
			// 
			this.cc_rbtnDeseasIfDetectedOrInsuff.Location = new System.Drawing.Point(6, 68);
			this.cc_rbtnDeseasIfDetectedOrInsuff.Name = "cc_rbtnDeseasIfDetectedOrInsuff";
			this.cc_rbtnDeseasIfDetectedOrInsuff.Size = new System.Drawing.Size(296, 21);
			this.cc_rbtnDeseasIfDetectedOrInsuff.TabStop = true;
			this.cc_rbtnDeseasIfDetectedOrInsuff.Text = "Deseas If Detected Or Insuff";
			this.cc_rbtnDeseasIfDetectedOrInsuff.UseVisualStyleBackColor = true;
			// 
			// cc_rbtnDeseasIfDetected
			// 
			this.cc_rbtnDeseasIfDetected.Location = new System.Drawing.Point(6, 93);
			this.cc_rbtnDeseasIfDetected.Name = "cc_rbtnDeseasIfDetected";
			this.cc_rbtnDeseasIfDetected.Size = new System.Drawing.Size(296, 21);
			this.cc_rbtnDeseasIfDetected.TabStop = true;
			this.cc_rbtnDeseasIfDetected.Text = "Deseas If Detected";
			this.cc_rbtnDeseasIfDetected.UseVisualStyleBackColor = true;
			// 
			// cc_cbxMinStdDev
			// 
			this.cc_cbxMinStdDev.Location = new System.Drawing.Point(6, 281);
			this.cc_cbxMinStdDev.Name = "cc_cbxMinStdDev";
			this.cc_cbxMinStdDev.Size = new System.Drawing.Size(308, 21);
			this.cc_cbxMinStdDev.Text = "Min Std Dev";
			this.cc_cbxMinStdDev.UseVisualStyleBackColor = true;
			// 
			// Output
			// 
			this.Output.Controls.Add(this.groupBox5);
			this.Output.Controls.Add(this.groupBox16);
			this.Output.Controls.Add(this.groupBox17);
			this.Output.Controls.Add(this.groupBox18);
			this.Output.Name = "Output";
			this.Output.Text = "Output";
			this.Output.AutoScroll = true;
			this.Output.Padding = new System.Windows.Forms.Padding(3);
			this.Output.UseVisualStyleBackColor = true;
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.rbtnNormalPrecision);
			this.groupBox5.Controls.Add(this.rbtnMorePrecision);
			this.groupBox5.Controls.Add(this.rbtnLessPrecision);
			this.groupBox5.Controls.Add(this.cbxRoundLimits);
			this.groupBox5.Controls.Add(this.tbxDigits);
			this.groupBox5.Controls.Add(this.cbxTruncate);
			this.groupBox5.Controls.Add(this.tbxTruncate);
			this.groupBox5.Controls.Add(this.cbxUseCAS);
			this.groupBox5.Location = new System.Drawing.Point(6, 6);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(308, 224);
			this.groupBox5.Text = "Numbers";
			// 
			// rbtnNormalPrecision
			// 
			this.rbtnNormalPrecision.Location = new System.Drawing.Point(6, 18);
			this.rbtnNormalPrecision.Name = "rbtnNormalPrecision";
			this.rbtnNormalPrecision.Size = new System.Drawing.Size(296, 21);
			this.rbtnNormalPrecision.Checked = true;
			this.rbtnNormalPrecision.TabStop = true;
			this.rbtnNormalPrecision.Text = "Normal precision";
			this.rbtnNormalPrecision.UseVisualStyleBackColor = true;
			// 
			// rbtnMorePrecision
			// 
			this.rbtnMorePrecision.Location = new System.Drawing.Point(6, 43);
			this.rbtnMorePrecision.Name = "rbtnMorePrecision";
			this.rbtnMorePrecision.Size = new System.Drawing.Size(296, 21);
			this.rbtnMorePrecision.TabStop = true;
			this.rbtnMorePrecision.Text = "More precision";
			this.rbtnMorePrecision.UseVisualStyleBackColor = true;
			// 
			// rbtnLessPrecision
			// 
			this.rbtnLessPrecision.Location = new System.Drawing.Point(6, 68);
			this.rbtnLessPrecision.Name = "rbtnLessPrecision";
			this.rbtnLessPrecision.Size = new System.Drawing.Size(296, 21);
			this.rbtnLessPrecision.TabStop = true;
			this.rbtnLessPrecision.Text = "Less precision";
			this.rbtnLessPrecision.UseVisualStyleBackColor = true;
			// 
			// cbxVerticalSeparatorsOn4PerDataPage
			// 
			this.cbxVerticalSeparatorsOn4PerDataPage.Location = new System.Drawing.Point(6, 68);
			this.cbxVerticalSeparatorsOn4PerDataPage.Name = "cbxVerticalSeparatorsOn4PerDataPage";
			this.cbxVerticalSeparatorsOn4PerDataPage.Size = new System.Drawing.Size(296, 21);
			this.cbxVerticalSeparatorsOn4PerDataPage.Checked = true;
			this.cbxVerticalSeparatorsOn4PerDataPage.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbxVerticalSeparatorsOn4PerDataPage.Text = "Vertical Separators On 4 Per Data Page";
			this.cbxVerticalSeparatorsOn4PerDataPage.UseVisualStyleBackColor = true;
			// 
			// cbxAlwaysCombineDataPages
			// 
			this.cbxAlwaysCombineDataPages.Location = new System.Drawing.Point(6, 93);
			this.cbxAlwaysCombineDataPages.Name = "cbxAlwaysCombineDataPages";
			this.cbxAlwaysCombineDataPages.Size = new System.Drawing.Size(296, 21);
			this.cbxAlwaysCombineDataPages.Text = "Always Combine Data Pages";
			this.cbxAlwaysCombineDataPages.UseVisualStyleBackColor = true;
			this.cbxAlwaysCombineDataPages.CheckedChanged += new System.EventHandler(this.cbxAlwaysCombineDataPages_CheckedChanged);
			// 
			// ot_cbxAddExtraLimitLines
			// 
			this.ot_cbxAddExtraLimitLines.Location = new System.Drawing.Point(6, 81);
			this.ot_cbxAddExtraLimitLines.Name = "ot_cbxAddExtraLimitLines";
			this.ot_cbxAddExtraLimitLines.Size = new System.Drawing.Size(308, 21);
			this.ot_cbxAddExtraLimitLines.Text = "Add Extra Limit Lines";
			this.ot_cbxAddExtraLimitLines.UseVisualStyleBackColor = true;
			this.ot_cbxAddExtraLimitLines.CheckedChanged += new System.EventHandler(this.ot_cbxAddExtraLimitLines_CheckedChanged);
			// 
			// cbxSummaryTablePrompts
			// 
			this.cbxSummaryTablePrompts.Location = new System.Drawing.Point(6, 318);
			this.cbxSummaryTablePrompts.Name = "cbxSummaryTablePrompts";
			this.cbxSummaryTablePrompts.Size = new System.Drawing.Size(296, 21);
			this.cbxSummaryTablePrompts.Checked = true;
			this.cbxSummaryTablePrompts.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbxSummaryTablePrompts.Text = "Summary Table Prompts";
			this.cbxSummaryTablePrompts.UseVisualStyleBackColor = true;
			// 
			// cbx3D
			// 
			this.cbx3D.Location = new System.Drawing.Point(6, 93);
			this.cbx3D.Name = "cbx3D";
			this.cbx3D.Size = new System.Drawing.Size(296, 21);
			this.cbx3D.Text = "3 D";
			this.cbx3D.UseVisualStyleBackColor = true;
			this.cbx3D.Visible = false;
			this.cbx3D.CheckedChanged += new System.EventHandler(this.cbx3D_CheckedChanged);
			// 
			// cbxBlackAndWhiteOutput
			// 
			this.cbxBlackAndWhiteOutput.Location = new System.Drawing.Point(6, 18);
			this.cbxBlackAndWhiteOutput.Name = "cbxBlackAndWhiteOutput";
			this.cbxBlackAndWhiteOutput.Size = new System.Drawing.Size(296, 21);
			this.cbxBlackAndWhiteOutput.Text = "Black And White Output";
			this.cbxBlackAndWhiteOutput.UseVisualStyleBackColor = true;
			this.cbxBlackAndWhiteOutput.CheckedChanged += new System.EventHandler(this.cbxBlackAndWhiteOutput_CheckedChanged);
			// 
			// btnSetupSymbolsAndColors
			// 
			this.btnSetupSymbolsAndColors.Location = new System.Drawing.Point(6, 268);
			this.btnSetupSymbolsAndColors.Name = "btnSetupSymbolsAndColors";
			this.btnSetupSymbolsAndColors.Size = new System.Drawing.Size(296, 21);
			this.btnSetupSymbolsAndColors.Text = "Setup Symbols and Colors...";
			this.btnSetupSymbolsAndColors.UseVisualStyleBackColor = true;
			this.btnSetupSymbolsAndColors.Click += new System.EventHandler(this.btnSetupSymbolsAndColors_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(6, 218);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(296, 21);
			this.label1.Text = "Zoom";
			// 
			// cmbxZoom
			// 
			this.cmbxZoom.Items.AddRange(new object[] {
			"50%",
			"75%",
			"100%",
			"125%",
			"150%",
			"200%"});
			this.cmbxZoom.Location = new System.Drawing.Point(6, 243);
			this.cmbxZoom.Name = "cmbxZoom";
			this.cmbxZoom.Size = new System.Drawing.Size(296, 21);
			this.cmbxZoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbxZoom.FormattingEnabled = true;
			this.cmbxZoom.SelectedIndex = 2;
			// 
			// cbxLabelUpgradient
			// 
			this.cbxLabelUpgradient.Location = new System.Drawing.Point(6, 118);
			this.cbxLabelUpgradient.Name = "cbxLabelUpgradient";
			this.cbxLabelUpgradient.Size = new System.Drawing.Size(296, 21);
			this.cbxLabelUpgradient.Checked = true;
			this.cbxLabelUpgradient.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbxLabelUpgradient.Text = "Label Upgradient";
			this.cbxLabelUpgradient.UseVisualStyleBackColor = true;
			// 
			// tbxDigits
			// 
			this.tbxDigits.Location = new System.Drawing.Point(6, 118);
			this.tbxDigits.Name = "tbxDigits";
			this.tbxDigits.Size = new System.Drawing.Size(296, 21);
			this.tbxDigits.Text = "3";
			this.tbxDigits.Enabled = false;
			this.tbxDigits.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// cbxThickPlotLines
			// 
			this.cbxThickPlotLines.Location = new System.Drawing.Point(6, 68);
			this.cbxThickPlotLines.Name = "cbxThickPlotLines";
			this.cbxThickPlotLines.Size = new System.Drawing.Size(296, 21);
			this.cbxThickPlotLines.Text = "Thick Plot Lines";
			this.cbxThickPlotLines.UseVisualStyleBackColor = true;
			this.cbxThickPlotLines.CheckedChanged += new System.EventHandler(this.cbxThickPlotLines_CheckedChanged);
			// 
			// cbxUseExactDatesinXaxisLabels
			// 
			this.cbxUseExactDatesinXaxisLabels.Location = new System.Drawing.Point(6, 143);
			this.cbxUseExactDatesinXaxisLabels.Name = "cbxUseExactDatesinXaxisLabels";
			this.cbxUseExactDatesinXaxisLabels.Size = new System.Drawing.Size(296, 21);
			this.cbxUseExactDatesinXaxisLabels.Text = "Use Exact Datesin Xaxis Labels";
			this.cbxUseExactDatesinXaxisLabels.UseVisualStyleBackColor = true;
			this.cbxUseExactDatesinXaxisLabels.CheckedChanged += new System.EventHandler(this.cbxUseExactDatesinXaxisLabels_CheckedChanged);
			// 
			// cbxUserSetScale
			// 
			this.cbxUserSetScale.Location = new System.Drawing.Point(6, 168);
			this.cbxUserSetScale.Name = "cbxUserSetScale";
			this.cbxUserSetScale.Size = new System.Drawing.Size(296, 21);
			this.cbxUserSetScale.Text = "User Set Scale";
			this.cbxUserSetScale.UseVisualStyleBackColor = true;
			// 
			// cbxRoundLimits
			// 
			this.cbxRoundLimits.Location = new System.Drawing.Point(6, 93);
			this.cbxRoundLimits.Name = "cbxRoundLimits";
			this.cbxRoundLimits.Size = new System.Drawing.Size(296, 21);
			this.cbxRoundLimits.Text = "Round Limits";
			this.cbxRoundLimits.UseVisualStyleBackColor = true;
			this.cbxRoundLimits.CheckedChanged += new System.EventHandler(this.cbxRoundLimits_CheckedChanged);
			// 
			// tbxTruncate
			// 
			this.tbxTruncate.Location = new System.Drawing.Point(6, 168);
			this.tbxTruncate.Name = "tbxTruncate";
			this.tbxTruncate.Size = new System.Drawing.Size(296, 21);
			this.tbxTruncate.Text = "20";
			this.tbxTruncate.Enabled = false;
			this.tbxTruncate.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// cbxTruncate
			// 
			this.cbxTruncate.Location = new System.Drawing.Point(6, 143);
			this.cbxTruncate.Name = "cbxTruncate";
			this.cbxTruncate.Size = new System.Drawing.Size(296, 21);
			this.cbxTruncate.Text = "Truncate";
			this.cbxTruncate.UseVisualStyleBackColor = true;
			this.cbxTruncate.CheckedChanged += new System.EventHandler(this.cbxTruncate_CheckedChanged);
			// 
			// tbxFontScale2
			// 
			this.tbxFontScale2.Location = new System.Drawing.Point(6, 293);
			this.tbxFontScale2.Name = "tbxFontScale2";
			this.tbxFontScale2.Size = new System.Drawing.Size(296, 21);
			this.tbxFontScale2.Mask = "000%";
			this.tbxFontScale2.Text = "100";
			this.tbxFontScale2.Enabled = false;
			this.tbxFontScale2.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// tbxFontScale
			// 
			this.tbxFontScale.Location = new System.Drawing.Point(6, 243);
			this.tbxFontScale.Name = "tbxFontScale";
			this.tbxFontScale.Size = new System.Drawing.Size(296, 21);
			this.tbxFontScale.Mask = "000%";
			this.tbxFontScale.Text = "100";
			this.tbxFontScale.Enabled = false;
			this.tbxFontScale.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// cbxUseCAS
			// 
			this.cbxUseCAS.Location = new System.Drawing.Point(6, 193);
			this.cbxUseCAS.Name = "cbxUseCAS";
			this.cbxUseCAS.Size = new System.Drawing.Size(296, 21);
			this.cbxUseCAS.Text = "Use CAS";
			this.cbxUseCAS.UseVisualStyleBackColor = true;
			// 
			// cbxWideMargins
			// 
			this.cbxWideMargins.Location = new System.Drawing.Point(6, 193);
			this.cbxWideMargins.Name = "cbxWideMargins";
			this.cbxWideMargins.Size = new System.Drawing.Size(296, 21);
			this.cbxWideMargins.Text = "Wide Margins";
			this.cbxWideMargins.UseVisualStyleBackColor = true;
			// 
			// cbxEnlargeOrReduceFonts2
			// 
			this.cbxEnlargeOrReduceFonts2.Location = new System.Drawing.Point(6, 268);
			this.cbxEnlargeOrReduceFonts2.Name = "cbxEnlargeOrReduceFonts2";
			this.cbxEnlargeOrReduceFonts2.Size = new System.Drawing.Size(296, 21);
			this.cbxEnlargeOrReduceFonts2.Text = "Enlarge Or Reduce Fonts 2";
			this.cbxEnlargeOrReduceFonts2.UseVisualStyleBackColor = true;
			this.cbxEnlargeOrReduceFonts2.CheckedChanged += new System.EventHandler(this.cbxEnlargeOrReduceFonts2_CheckedChanged);
			// 
			// cbxEnlargeOrReduceFonts
			// 
			this.cbxEnlargeOrReduceFonts.Location = new System.Drawing.Point(6, 218);
			this.cbxEnlargeOrReduceFonts.Name = "cbxEnlargeOrReduceFonts";
			this.cbxEnlargeOrReduceFonts.Size = new System.Drawing.Size(296, 21);
			this.cbxEnlargeOrReduceFonts.Text = "Enlarge Or Reduce Fonts";
			this.cbxEnlargeOrReduceFonts.UseVisualStyleBackColor = true;
			this.cbxEnlargeOrReduceFonts.CheckedChanged += new System.EventHandler(this.cbxEnlargeOrReduceFonts_CheckedChanged);
			// 
			// cbxBorderAroundDataPage
			// 
			this.cbxBorderAroundDataPage.Location = new System.Drawing.Point(6, 168);
			this.cbxBorderAroundDataPage.Name = "cbxBorderAroundDataPage";
			this.cbxBorderAroundDataPage.Size = new System.Drawing.Size(296, 21);
			this.cbxBorderAroundDataPage.Checked = true;
			this.cbxBorderAroundDataPage.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbxBorderAroundDataPage.Text = "Border Around Data Page";
			this.cbxBorderAroundDataPage.UseVisualStyleBackColor = true;
			// 
			// cbxFourPlotsPerPage
			// 
			this.cbxFourPlotsPerPage.Location = new System.Drawing.Point(6, 18);
			this.cbxFourPlotsPerPage.Name = "cbxFourPlotsPerPage";
			this.cbxFourPlotsPerPage.Size = new System.Drawing.Size(296, 21);
			this.cbxFourPlotsPerPage.Text = "Four Plots Per Page";
			this.cbxFourPlotsPerPage.UseVisualStyleBackColor = true;
			// 
			// Data
			// 
			this.Data.Controls.Add(this.label2);
			this.Data.Controls.Add(this.groupBox1);
			this.Data.Controls.Add(this.cbxAutomaticallyProcessResamples);
			this.Data.Controls.Add(this.label5);
			this.Data.Controls.Add(this.tbxExcludeFlags);
			this.Data.Controls.Add(this.lblExtraDataText);
			this.Data.Controls.Add(this.dat_tbxRetest);
			this.Data.Controls.Add(this.btnSetupSeasons);
			this.Data.Controls.Add(this.btnNDTraceHandling);
			this.Data.Name = "Data";
			this.Data.Text = "Data";
			this.Data.AutoScroll = true;
			this.Data.Padding = new System.Windows.Forms.Padding(3);
			this.Data.UseVisualStyleBackColor = true;
			// 
			// btnNDTraceHandling
			// 
			this.btnNDTraceHandling.Location = new System.Drawing.Point(6, 334);
			this.btnNDTraceHandling.Name = "btnNDTraceHandling";
			this.btnNDTraceHandling.Size = new System.Drawing.Size(308, 21);
			this.btnNDTraceHandling.Text = "ND / Trace Handling...";
			this.btnNDTraceHandling.UseVisualStyleBackColor = true;
			this.btnNDTraceHandling.Click += new System.EventHandler(this.btnNDTraceHandling_Click);
			// 
			// dat_tbxRetest
			// 
			this.dat_tbxRetest.Location = new System.Drawing.Point(6, 284);
			this.dat_tbxRetest.Name = "dat_tbxRetest";
			this.dat_tbxRetest.Size = new System.Drawing.Size(308, 21);
			this.dat_tbxRetest.Enabled = false;
			// 
			// tbxExcludeFlags
			// 
			this.tbxExcludeFlags.Location = new System.Drawing.Point(6, 234);
			this.tbxExcludeFlags.Name = "tbxExcludeFlags";
			this.tbxExcludeFlags.Size = new System.Drawing.Size(308, 21);
			this.tbxExcludeFlags.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbxExcludeFlags_KeyDown);
			this.tbxExcludeFlags.TextChanged += new System.EventHandler(this.tbxExcludeFlags_TextChanged);
			// 
			// btnSetupSeasons
			// 
			this.btnSetupSeasons.Location = new System.Drawing.Point(6, 309);
			this.btnSetupSeasons.Name = "btnSetupSeasons";
			this.btnSetupSeasons.Size = new System.Drawing.Size(308, 21);
			this.btnSetupSeasons.Text = "Setup Seasons...";
			this.btnSetupSeasons.UseVisualStyleBackColor = true;
			this.btnSetupSeasons.Click += new System.EventHandler(this.btnSetupSeasons_Click);
			// 
			// cbxAutomaticallyProcessResamples
			// 
			this.cbxAutomaticallyProcessResamples.Location = new System.Drawing.Point(6, 184);
			this.cbxAutomaticallyProcessResamples.Name = "cbxAutomaticallyProcessResamples";
			this.cbxAutomaticallyProcessResamples.Size = new System.Drawing.Size(308, 21);
			this.cbxAutomaticallyProcessResamples.Text = "Automatically Process Resamples";
			this.cbxAutomaticallyProcessResamples.UseVisualStyleBackColor = true;
			this.cbxAutomaticallyProcessResamples.CheckedChanged += new System.EventHandler(this.cbxAutomaticallyProcessResamples_CheckedChanged);
			// 
			// lblExtraDataText
			// 
			this.lblExtraDataText.Location = new System.Drawing.Point(6, 259);
			this.lblExtraDataText.Name = "lblExtraDataText";
			this.lblExtraDataText.Size = new System.Drawing.Size(308, 21);
			this.lblExtraDataText.Text = "";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.rbtnIndividualObservations);
			this.groupBox1.Controls.Add(this.rbtnMeanOfEach);
			this.groupBox1.Controls.Add(this.rbtnMedianOfEach);
			this.groupBox1.Controls.Add(this.rbtnMonth);
			this.groupBox1.Controls.Add(this.rbtnSeason);
			this.groupBox1.Location = new System.Drawing.Point(6, 31);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(308, 149);
			this.groupBox1.Text = "Data Reading Options";
			// 
			// rbtnSeason
			// 
			this.rbtnSeason.Location = new System.Drawing.Point(6, 118);
			this.rbtnSeason.Name = "rbtnSeason";
			this.rbtnSeason.Size = new System.Drawing.Size(296, 21);
			this.rbtnSeason.AutoCheck = false;
			this.rbtnSeason.Checked = true;
			this.rbtnSeason.TabStop = true;
			this.rbtnSeason.Text = "Season";
			this.rbtnSeason.UseVisualStyleBackColor = true;
			this.rbtnSeason.Enabled = false;
			this.rbtnSeason.MouseUp += new System.Windows.Forms.MouseEventHandler(this.rbtnSeason_MouseUp);
			// 
			// rbtnMonth
			// 
			this.rbtnMonth.Location = new System.Drawing.Point(6, 93);
			this.rbtnMonth.Name = "rbtnMonth";
			this.rbtnMonth.Size = new System.Drawing.Size(296, 21);
			this.rbtnMonth.AutoCheck = false;
			this.rbtnMonth.TabStop = true;
			this.rbtnMonth.Text = "Month";
			this.rbtnMonth.UseVisualStyleBackColor = true;
			this.rbtnMonth.Enabled = false;
			this.rbtnMonth.MouseUp += new System.Windows.Forms.MouseEventHandler(this.rbtnMonth_MouseUp);
			// 
			// rbtnMedianOfEach
			// 
			this.rbtnMedianOfEach.Location = new System.Drawing.Point(6, 68);
			this.rbtnMedianOfEach.Name = "rbtnMedianOfEach";
			this.rbtnMedianOfEach.Size = new System.Drawing.Size(296, 21);
			this.rbtnMedianOfEach.AutoCheck = false;
			this.rbtnMedianOfEach.TabStop = true;
			this.rbtnMedianOfEach.Text = "Median of each";
			this.rbtnMedianOfEach.UseVisualStyleBackColor = true;
			this.rbtnMedianOfEach.MouseUp += new System.Windows.Forms.MouseEventHandler(this.rbtnMedianOfEach_MouseUp);
			// 
			// rbtnMeanOfEach
			// 
			this.rbtnMeanOfEach.Location = new System.Drawing.Point(6, 43);
			this.rbtnMeanOfEach.Name = "rbtnMeanOfEach";
			this.rbtnMeanOfEach.Size = new System.Drawing.Size(296, 21);
			this.rbtnMeanOfEach.AutoCheck = false;
			this.rbtnMeanOfEach.TabStop = true;
			this.rbtnMeanOfEach.Text = "Mean of each";
			this.rbtnMeanOfEach.UseVisualStyleBackColor = true;
			this.rbtnMeanOfEach.MouseUp += new System.Windows.Forms.MouseEventHandler(this.rbtnMeanOfEach_MouseUp);
			// 
			// rbtnIndividualObservations
			// 
			this.rbtnIndividualObservations.Location = new System.Drawing.Point(6, 18);
			this.rbtnIndividualObservations.Name = "rbtnIndividualObservations";
			this.rbtnIndividualObservations.Size = new System.Drawing.Size(296, 21);
			this.rbtnIndividualObservations.AutoCheck = false;
			this.rbtnIndividualObservations.Checked = true;
			this.rbtnIndividualObservations.TabStop = true;
			this.rbtnIndividualObservations.Text = "Individual Observations";
			this.rbtnIndividualObservations.UseVisualStyleBackColor = true;
			this.rbtnIndividualObservations.MouseUp += new System.Windows.Forms.MouseEventHandler(this.rbtnIndividualObservations_MouseUp);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(6, 6);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(308, 21);
			this.label2.Text = "Data reading";
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.Output);
			this.tabControl1.Controls.Add(this.Data);
			this.tabControl1.Controls.Add(this.ControlChart);
			this.tabControl1.Controls.Add(this.PredictionLimit);
			this.tabControl1.Controls.Add(this.ToleranceLimit);
			this.tabControl1.Controls.Add(this.ConfTolInt);
			this.tabControl1.Controls.Add(this.ANOVA);
			this.tabControl1.Controls.Add(this.Welchs);
			this.tabControl1.Controls.Add(this.Trend);
			this.tabControl1.Controls.Add(this.OtherTests);
			this.tabControl1.Location = new System.Drawing.Point(4, 4);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(675, 470);
			this.tabControl1.TabIndex = 0;
			// 
			// ot_rbtnUseConstDefFile
			// 
			this.ot_rbtnUseConstDefFile.Location = new System.Drawing.Point(6, 43);
			this.ot_rbtnUseConstDefFile.Name = "ot_rbtnUseConstDefFile";
			this.ot_rbtnUseConstDefFile.Size = new System.Drawing.Size(296, 21);
			this.ot_rbtnUseConstDefFile.TabStop = true;
			this.ot_rbtnUseConstDefFile.Text = "Use Const Def File";
			this.ot_rbtnUseConstDefFile.UseVisualStyleBackColor = true;
			// 
			// ot_rbtnUseDefaultConstNames
			// 
			this.ot_rbtnUseDefaultConstNames.Location = new System.Drawing.Point(6, 18);
			this.ot_rbtnUseDefaultConstNames.Name = "ot_rbtnUseDefaultConstNames";
			this.ot_rbtnUseDefaultConstNames.Size = new System.Drawing.Size(296, 21);
			this.ot_rbtnUseDefaultConstNames.Checked = true;
			this.ot_rbtnUseDefaultConstNames.TabStop = true;
			this.ot_rbtnUseDefaultConstNames.Text = "Use Default Const Names";
			this.ot_rbtnUseDefaultConstNames.UseVisualStyleBackColor = true;
			// 
			// ot_btnEditConstDefFile
			// 
			this.ot_btnEditConstDefFile.Location = new System.Drawing.Point(6, 68);
			this.ot_btnEditConstDefFile.Name = "ot_btnEditConstDefFile";
			this.ot_btnEditConstDefFile.Size = new System.Drawing.Size(296, 21);
			this.ot_btnEditConstDefFile.Text = "Edit...";
			this.ot_btnEditConstDefFile.UseVisualStyleBackColor = true;
			this.ot_btnEditConstDefFile.Click += new System.EventHandler(this.ot_btnEditConstDefFile_Click);
			// 
			// cbxGraphTitleIsConstName
			// 
			this.cbxGraphTitleIsConstName.Location = new System.Drawing.Point(6, 193);
			this.cbxGraphTitleIsConstName.Name = "cbxGraphTitleIsConstName";
			this.cbxGraphTitleIsConstName.Size = new System.Drawing.Size(296, 21);
			this.cbxGraphTitleIsConstName.Text = "Graph Title Is Const Name";
			this.cbxGraphTitleIsConstName.UseVisualStyleBackColor = true;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(6, 209);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(308, 21);
			this.label5.Text = "Exclude flags";
			// 
			// ot_cbxOutliersCombineBackgroundWells
			// 
			this.ot_cbxOutliersCombineBackgroundWells.Location = new System.Drawing.Point(6, 31);
			this.ot_cbxOutliersCombineBackgroundWells.Name = "ot_cbxOutliersCombineBackgroundWells";
			this.ot_cbxOutliersCombineBackgroundWells.Size = new System.Drawing.Size(308, 21);
			this.ot_cbxOutliersCombineBackgroundWells.Text = "Outliers Combine Background Wells";
			this.ot_cbxOutliersCombineBackgroundWells.UseVisualStyleBackColor = true;
			// 
			// cmbxPrinter
			// 
			this.cmbxPrinter.Location = new System.Drawing.Point(6, 43);
			this.cmbxPrinter.Name = "cmbxPrinter";
			this.cmbxPrinter.Size = new System.Drawing.Size(296, 21);
			this.cmbxPrinter.FormattingEnabled = true;
			// 
			// cbxCombineBatchPrintJobs
			// 
			this.cbxCombineBatchPrintJobs.Location = new System.Drawing.Point(6, 93);
			this.cbxCombineBatchPrintJobs.Name = "cbxCombineBatchPrintJobs";
			this.cbxCombineBatchPrintJobs.Size = new System.Drawing.Size(296, 21);
			this.cbxCombineBatchPrintJobs.Text = "Combine Batch Print Jobs";
			this.cbxCombineBatchPrintJobs.UseVisualStyleBackColor = true;
			// 
			// btnCombinePrintJobs
			// 
			this.btnCombinePrintJobs.Location = new System.Drawing.Point(6, 118);
			this.btnCombinePrintJobs.Name = "btnCombinePrintJobs";
			this.btnCombinePrintJobs.Size = new System.Drawing.Size(296, 21);
			this.btnCombinePrintJobs.Text = "Open Stored Print Jobs";
			this.btnCombinePrintJobs.UseVisualStyleBackColor = true;
			this.btnCombinePrintJobs.Click += new System.EventHandler(this.btnCombinePrintJobs_Click);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(6, 18);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(296, 21);
			this.label4.Text = "Printer";
			// 
			// btnPrinter
			// 
			this.btnPrinter.Location = new System.Drawing.Point(6, 68);
			this.btnPrinter.Name = "btnPrinter";
			this.btnPrinter.Size = new System.Drawing.Size(296, 21);
			this.btnPrinter.Text = "Printer...";
			this.btnPrinter.UseVisualStyleBackColor = true;
			this.btnPrinter.Click += new System.EventHandler(this.btnPrinter_Click);
			// 
			// cbxShowDeselectedValuesTS
			// 
			this.cbxShowDeselectedValuesTS.Location = new System.Drawing.Point(6, 293);
			this.cbxShowDeselectedValuesTS.Name = "cbxShowDeselectedValuesTS";
			this.cbxShowDeselectedValuesTS.Size = new System.Drawing.Size(296, 21);
			this.cbxShowDeselectedValuesTS.Text = "Show Deselected Values TS";
			this.cbxShowDeselectedValuesTS.UseVisualStyleBackColor = true;
			// 
			// cc_cbxShowDeselectedData
			// 
			this.cc_cbxShowDeselectedData.Location = new System.Drawing.Point(6, 356);
			this.cc_cbxShowDeselectedData.Name = "cc_cbxShowDeselectedData";
			this.cc_cbxShowDeselectedData.Size = new System.Drawing.Size(308, 21);
			this.cc_cbxShowDeselectedData.Text = "Show Deselected Data";
			this.cc_cbxShowDeselectedData.UseVisualStyleBackColor = true;
			// 
			// pl_cbxShowDeselectedData
			// 
			this.pl_cbxShowDeselectedData.Location = new System.Drawing.Point(6, 231);
			this.pl_cbxShowDeselectedData.Name = "pl_cbxShowDeselectedData";
			this.pl_cbxShowDeselectedData.Size = new System.Drawing.Size(308, 21);
			this.pl_cbxShowDeselectedData.Text = "Show Deselected Data";
			this.pl_cbxShowDeselectedData.UseVisualStyleBackColor = true;
			// 
			// cmbxDeselectedDataTS
			// 
			this.cmbxDeselectedDataTS.Items.AddRange(new object[] {
			"Opaque (strikeout on data pages)",
			"25% Transparent (dark gray)",
			"50% Transparent (gray)",
			"75% Transparent (light gray)"});
			this.cmbxDeselectedDataTS.Location = new System.Drawing.Point(6, 318);
			this.cmbxDeselectedDataTS.Name = "cmbxDeselectedDataTS";
			this.cmbxDeselectedDataTS.Size = new System.Drawing.Size(296, 21);
			this.cmbxDeselectedDataTS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbxDeselectedDataTS.FormattingEnabled = true;
			this.cmbxDeselectedDataTS.SelectedIndex = 2;
			// 
			// cbxShowDeselectedValuesDataPages
			// 
			this.cbxShowDeselectedValuesDataPages.Location = new System.Drawing.Point(6, 118);
			this.cbxShowDeselectedValuesDataPages.Name = "cbxShowDeselectedValuesDataPages";
			this.cbxShowDeselectedValuesDataPages.Size = new System.Drawing.Size(296, 21);
			this.cbxShowDeselectedValuesDataPages.Text = "Show Deselected Values Data Pages";
			this.cbxShowDeselectedValuesDataPages.UseVisualStyleBackColor = true;
			// 
			// cmbxDeselectedDataDataPage
			// 
			this.cmbxDeselectedDataDataPage.Items.AddRange(new object[] {
			"Opaque (strikeout on data pages)",
			"25% Transparent (dark gray)",
			"50% Transparent (gray)",
			"75% Transparent (light gray)"});
			this.cmbxDeselectedDataDataPage.Location = new System.Drawing.Point(6, 143);
			this.cmbxDeselectedDataDataPage.Name = "cmbxDeselectedDataDataPage";
			this.cmbxDeselectedDataDataPage.Size = new System.Drawing.Size(296, 21);
			this.cmbxDeselectedDataDataPage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbxDeselectedDataDataPage.FormattingEnabled = true;
			this.cmbxDeselectedDataDataPage.SelectedIndex = 2;
			// 
			// cc_cmbxDeselectedData
			// 
			this.cc_cmbxDeselectedData.Items.AddRange(new object[] {
			"Opaque (strikeout on data pages)",
			"25% Transparent (dark gray)",
			"50% Transparent (gray)",
			"75% Transparent (light gray)"});
			this.cc_cmbxDeselectedData.Location = new System.Drawing.Point(6, 381);
			this.cc_cmbxDeselectedData.Name = "cc_cmbxDeselectedData";
			this.cc_cmbxDeselectedData.Size = new System.Drawing.Size(308, 21);
			this.cc_cmbxDeselectedData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cc_cmbxDeselectedData.FormattingEnabled = true;
			this.cc_cmbxDeselectedData.SelectedIndex = 2;
			// 
			// pl_cmbxDeselectedData
			// 
			this.pl_cmbxDeselectedData.Items.AddRange(new object[] {
			"Opaque (strikeout on data pages)",
			"25% Transparent (dark gray)",
			"50% Transparent (gray)",
			"75% Transparent (light gray)"});
			this.pl_cmbxDeselectedData.Location = new System.Drawing.Point(6, 256);
			this.pl_cmbxDeselectedData.Name = "pl_cmbxDeselectedData";
			this.pl_cmbxDeselectedData.Size = new System.Drawing.Size(308, 21);
			this.pl_cmbxDeselectedData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.pl_cmbxDeselectedData.FormattingEnabled = true;
			this.pl_cmbxDeselectedData.SelectedIndex = 2;
			// 
			// ot_cbxOutlierOhio
			// 
			this.ot_cbxOutlierOhio.Location = new System.Drawing.Point(6, 56);
			this.ot_cbxOutlierOhio.Name = "ot_cbxOutlierOhio";
			this.ot_cbxOutlierOhio.Size = new System.Drawing.Size(308, 21);
			this.ot_cbxOutlierOhio.Text = "Outlier Ohio";
			this.ot_cbxOutlierOhio.UseVisualStyleBackColor = true;
			// 
			// Trend
			// 
			this.Trend.Controls.Add(this.tr_cbxTestForNormality);
			this.Trend.Controls.Add(this.tr_cmbxNormalityTest);
			this.Trend.Controls.Add(this.tr_cmbxNormalityAlpha);
			this.Trend.Controls.Add(this.tr_cbxUseNormalizingTransformationOrContinueParametric);
			this.Trend.Controls.Add(this.tr_cbxRemoveOutliers);
			this.Trend.Controls.Add(this.tr_cbxUseModifiedAlpha);
			this.Trend.Controls.Add(this.tr_mtbxAlpha);
			this.Trend.Controls.Add(this.tr_cbxCIAroundTrendLine);
			this.Trend.Controls.Add(this.tr_mtbxPercentCI);
			this.Trend.Controls.Add(this.tr_cbxOnlyWhenTrendIsSignificant);
			this.Trend.Controls.Add(this.tr_cbxIncludeTextOnInteractionWithLimitLines);
			this.Trend.Controls.Add(this.tr_cbxLimitEachWellTo);
			this.Trend.Controls.Add(this.tr_cmbxLimitEachWellToThis);
			this.Trend.Controls.Add(this.groupBox3);
			this.Trend.Name = "Trend";
			this.Trend.Text = "Trend";
			this.Trend.AutoScroll = true;
			this.Trend.Padding = new System.Windows.Forms.Padding(3);
			this.Trend.UseVisualStyleBackColor = true;
			// 
			// tr_cbxRemoveOutliers
			// 
			this.tr_cbxRemoveOutliers.Location = new System.Drawing.Point(6, 106);
			this.tr_cbxRemoveOutliers.Name = "tr_cbxRemoveOutliers";
			this.tr_cbxRemoveOutliers.Size = new System.Drawing.Size(308, 21);
			this.tr_cbxRemoveOutliers.Text = "Remove Outliers";
			this.tr_cbxRemoveOutliers.UseVisualStyleBackColor = true;
			// 
			// tr_cmbxNormalityAlpha
			// 
			this.tr_cmbxNormalityAlpha.Items.AddRange(new object[] {
			"at Alpha = 0.05",
			"at Alpha = 0.01",
			"at Alpha = 0.10",
			"Alpha by n (0.10, 0.05, 0.01)"});
			this.tr_cmbxNormalityAlpha.Location = new System.Drawing.Point(6, 56);
			this.tr_cmbxNormalityAlpha.Name = "tr_cmbxNormalityAlpha";
			this.tr_cmbxNormalityAlpha.Size = new System.Drawing.Size(308, 21);
			this.tr_cmbxNormalityAlpha.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tr_cmbxNormalityAlpha.FormattingEnabled = true;
			this.tr_cmbxNormalityAlpha.SelectedIndex = 0;
			// 
			// tr_cmbxNormalityTest
			// 
			this.tr_cmbxNormalityTest.Items.AddRange(new object[] {
			"Shapiro-Wilk/Francia",
			"Shapiro-Wilk Multiple Grp.",
			"Chi-Square",
			"Coefficient of Variation"});
			this.tr_cmbxNormalityTest.Location = new System.Drawing.Point(6, 31);
			this.tr_cmbxNormalityTest.Name = "tr_cmbxNormalityTest";
			this.tr_cmbxNormalityTest.Size = new System.Drawing.Size(308, 21);
			this.tr_cmbxNormalityTest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tr_cmbxNormalityTest.FormattingEnabled = true;
			this.tr_cmbxNormalityTest.SelectedIndexChanged += new System.EventHandler(this.tr_cmbxNormalityTest_SelectedIndexChanged);
			this.tr_cmbxNormalityTest.SelectedIndex = 0;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.tr_rbtnNaturalLogTransformationOnly);
			this.groupBox3.Controls.Add(this.tr_rbtnUseLadderOfPowers);
			this.groupBox3.Controls.Add(this.tr_rbtnNeverTransform);
			this.groupBox3.Controls.Add(this.tr_rbtnUseSpecificTransformation);
			this.groupBox3.Controls.Add(this.tr_cmbxTransformation);
			this.groupBox3.Controls.Add(this.tr_cbxUseBestWStat);
			this.groupBox3.Controls.Add(this.tr_cbxPlotTransformedValues);
			this.groupBox3.Controls.Add(this.label41);
			this.groupBox3.Controls.Add(this.tr_mtbxNPWhenNDsGreaterThan);
			this.groupBox3.Location = new System.Drawing.Point(326, 6);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(308, 249);
			this.groupBox3.Text = "Transformation / Non-Detects";
			// 
			// tr_cmbxTransformation
			// 
			this.tr_cmbxTransformation.Items.AddRange(new object[] {
			"Natural Log",
			"Square Root",
			"Cube Root",
			"Square",
			"Cube",
			"Fourth Power",
			"Fifth Power",
			"Sixth Power"});
			this.tr_cmbxTransformation.Location = new System.Drawing.Point(6, 118);
			this.tr_cmbxTransformation.Name = "tr_cmbxTransformation";
			this.tr_cmbxTransformation.Size = new System.Drawing.Size(296, 21);
			this.tr_cmbxTransformation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tr_cmbxTransformation.FormattingEnabled = true;
			this.tr_cmbxTransformation.Enabled = false;
			this.tr_cmbxTransformation.SelectedIndex = 0;
			// 
			// tr_rbtnUseSpecificTransformation
			// 
			this.tr_rbtnUseSpecificTransformation.Location = new System.Drawing.Point(6, 93);
			this.tr_rbtnUseSpecificTransformation.Name = "tr_rbtnUseSpecificTransformation";
			this.tr_rbtnUseSpecificTransformation.Size = new System.Drawing.Size(296, 21);
			this.tr_rbtnUseSpecificTransformation.TabStop = true;
			this.tr_rbtnUseSpecificTransformation.Text = "Use Specific Transformation";
			this.tr_rbtnUseSpecificTransformation.UseVisualStyleBackColor = true;
			this.tr_rbtnUseSpecificTransformation.CheckedChanged += new System.EventHandler(this.tr_rbtnUseSpecificTransformation_CheckedChanged);
			// 
			// tr_cbxUseBestWStat
			// 
			this.tr_cbxUseBestWStat.Location = new System.Drawing.Point(6, 143);
			this.tr_cbxUseBestWStat.Name = "tr_cbxUseBestWStat";
			this.tr_cbxUseBestWStat.Size = new System.Drawing.Size(296, 21);
			this.tr_cbxUseBestWStat.Text = "Use Best W Stat";
			this.tr_cbxUseBestWStat.UseVisualStyleBackColor = true;
			// 
			// tr_rbtnNeverTransform
			// 
			this.tr_rbtnNeverTransform.Location = new System.Drawing.Point(6, 68);
			this.tr_rbtnNeverTransform.Name = "tr_rbtnNeverTransform";
			this.tr_rbtnNeverTransform.Size = new System.Drawing.Size(296, 21);
			this.tr_rbtnNeverTransform.TabStop = true;
			this.tr_rbtnNeverTransform.Text = "Never Transform";
			this.tr_rbtnNeverTransform.UseVisualStyleBackColor = true;
			this.tr_rbtnNeverTransform.CheckedChanged += new System.EventHandler(this.tr_rbtnNeverTransform_CheckedChanged);
			// 
			// tr_rbtnNaturalLogTransformationOnly
			// 
			this.tr_rbtnNaturalLogTransformationOnly.Location = new System.Drawing.Point(6, 18);
			this.tr_rbtnNaturalLogTransformationOnly.Name = "tr_rbtnNaturalLogTransformationOnly";
			this.tr_rbtnNaturalLogTransformationOnly.Size = new System.Drawing.Size(296, 21);
			this.tr_rbtnNaturalLogTransformationOnly.Checked = true;
			this.tr_rbtnNaturalLogTransformationOnly.TabStop = true;
			this.tr_rbtnNaturalLogTransformationOnly.Text = "Natural Log Transformation Only";
			this.tr_rbtnNaturalLogTransformationOnly.UseVisualStyleBackColor = true;
			this.tr_rbtnNaturalLogTransformationOnly.CheckedChanged += new System.EventHandler(this.tr_rbtnNaturalLogTransformationOnly_CheckedChanged);
			// 
			// tr_rbtnUseLadderOfPowers
			// 
			this.tr_rbtnUseLadderOfPowers.Location = new System.Drawing.Point(6, 43);
			this.tr_rbtnUseLadderOfPowers.Name = "tr_rbtnUseLadderOfPowers";
			this.tr_rbtnUseLadderOfPowers.Size = new System.Drawing.Size(296, 21);
			this.tr_rbtnUseLadderOfPowers.TabStop = true;
			this.tr_rbtnUseLadderOfPowers.Text = "Use Ladder Of Powers";
			this.tr_rbtnUseLadderOfPowers.UseVisualStyleBackColor = true;
			this.tr_rbtnUseLadderOfPowers.CheckedChanged += new System.EventHandler(this.tr_rbtnUseLadderOfPowers_CheckedChanged);
			// 
			// tr_mtbxNPWhenNDsGreaterThan
			// 
			this.tr_mtbxNPWhenNDsGreaterThan.Location = new System.Drawing.Point(6, 218);
			this.tr_mtbxNPWhenNDsGreaterThan.Name = "tr_mtbxNPWhenNDsGreaterThan";
			this.tr_mtbxNPWhenNDsGreaterThan.Size = new System.Drawing.Size(296, 21);
			this.tr_mtbxNPWhenNDsGreaterThan.Text = "50";
			this.tr_mtbxNPWhenNDsGreaterThan.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// label41
			// 
			this.label41.Location = new System.Drawing.Point(6, 193);
			this.label41.Name = "label41";
			this.label41.Size = new System.Drawing.Size(296, 21);
			this.label41.Text = "NP when % NDs >";
			// 
			// tr_cbxTestForNormality
			// 
			this.tr_cbxTestForNormality.Location = new System.Drawing.Point(6, 6);
			this.tr_cbxTestForNormality.Name = "tr_cbxTestForNormality";
			this.tr_cbxTestForNormality.Size = new System.Drawing.Size(308, 21);
			this.tr_cbxTestForNormality.Checked = true;
			this.tr_cbxTestForNormality.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tr_cbxTestForNormality.Text = "Test For Normality";
			this.tr_cbxTestForNormality.UseVisualStyleBackColor = true;
			this.tr_cbxTestForNormality.CheckedChanged += new System.EventHandler(this.tr_cbxTestForNormality_CheckedChanged);
			// 
			// comboBox5
			// 
			this.comboBox5.Name = "comboBox5";
			// 
			// radioButton1
			// 
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.TabStop = true;
			this.radioButton1.Text = "radioButton1";
			this.radioButton1.UseVisualStyleBackColor = true;
			// 
			// checkBox3
			// 
			this.checkBox3.Name = "checkBox3";
			this.checkBox3.Text = "checkBox3";
			this.checkBox3.UseVisualStyleBackColor = true;
			// 
			// radioButton2
			// 
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.TabStop = true;
			this.radioButton2.Text = "radioButton2";
			this.radioButton2.UseVisualStyleBackColor = true;
			// 
			// radioButton3
			// 
			this.radioButton3.Name = "radioButton3";
			this.radioButton3.TabStop = true;
			this.radioButton3.Text = "radioButton3";
			this.radioButton3.UseVisualStyleBackColor = true;
			// 
			// radioButton4
			// 
			this.radioButton4.Name = "radioButton4";
			this.radioButton4.TabStop = true;
			this.radioButton4.Text = "radioButton4";
			this.radioButton4.UseVisualStyleBackColor = true;
			// 
			// we_cmbxAlphaInter
			// 
			this.we_cmbxAlphaInter.Items.AddRange(new object[] {
			"0.01",
			"0.05",
			"0.10"});
			this.we_cmbxAlphaInter.Location = new System.Drawing.Point(6, 206);
			this.we_cmbxAlphaInter.Name = "we_cmbxAlphaInter";
			this.we_cmbxAlphaInter.Size = new System.Drawing.Size(308, 21);
			this.we_cmbxAlphaInter.FormattingEnabled = true;
			this.we_cmbxAlphaInter.SelectedIndex = 1;
			// 
			// tr_cbxUseNormalizingTransformationOrContinueParametric
			// 
			this.tr_cbxUseNormalizingTransformationOrContinueParametric.Location = new System.Drawing.Point(6, 81);
			this.tr_cbxUseNormalizingTransformationOrContinueParametric.Name = "tr_cbxUseNormalizingTransformationOrContinueParametric";
			this.tr_cbxUseNormalizingTransformationOrContinueParametric.Size = new System.Drawing.Size(308, 21);
			this.tr_cbxUseNormalizingTransformationOrContinueParametric.Checked = true;
			this.tr_cbxUseNormalizingTransformationOrContinueParametric.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tr_cbxUseNormalizingTransformationOrContinueParametric.Text = "Use Normalizing Transformation Or Continue Parametric";
			this.tr_cbxUseNormalizingTransformationOrContinueParametric.UseVisualStyleBackColor = true;
			// 
			// tr_cbxPlotTransformedValues
			// 
			this.tr_cbxPlotTransformedValues.Location = new System.Drawing.Point(6, 168);
			this.tr_cbxPlotTransformedValues.Name = "tr_cbxPlotTransformedValues";
			this.tr_cbxPlotTransformedValues.Size = new System.Drawing.Size(296, 21);
			this.tr_cbxPlotTransformedValues.Text = "Plot Transformed Values";
			this.tr_cbxPlotTransformedValues.UseVisualStyleBackColor = true;
			// 
			// tr_cbxCIAroundTrendLine
			// 
			this.tr_cbxCIAroundTrendLine.Location = new System.Drawing.Point(6, 181);
			this.tr_cbxCIAroundTrendLine.Name = "tr_cbxCIAroundTrendLine";
			this.tr_cbxCIAroundTrendLine.Size = new System.Drawing.Size(308, 21);
			this.tr_cbxCIAroundTrendLine.Text = "CI Around Trend Line";
			this.tr_cbxCIAroundTrendLine.UseVisualStyleBackColor = true;
			// 
			// tr_mtbxAlpha
			// 
			this.tr_mtbxAlpha.Location = new System.Drawing.Point(6, 156);
			this.tr_mtbxAlpha.Name = "tr_mtbxAlpha";
			this.tr_mtbxAlpha.Size = new System.Drawing.Size(308, 21);
			this.tr_mtbxAlpha.Text = "0.05";
			this.tr_mtbxAlpha.Enabled = false;
			this.tr_mtbxAlpha.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// tr_cbxUseModifiedAlpha
			// 
			this.tr_cbxUseModifiedAlpha.Location = new System.Drawing.Point(6, 131);
			this.tr_cbxUseModifiedAlpha.Name = "tr_cbxUseModifiedAlpha";
			this.tr_cbxUseModifiedAlpha.Size = new System.Drawing.Size(308, 21);
			this.tr_cbxUseModifiedAlpha.Text = "Use Modified Alpha";
			this.tr_cbxUseModifiedAlpha.UseVisualStyleBackColor = true;
			this.tr_cbxUseModifiedAlpha.CheckedChanged += new System.EventHandler(this.tr_cbxUseModifiedAlpha_CheckedChanged);
			// 
			// tr_mtbxPercentCI
			// 
			this.tr_mtbxPercentCI.Location = new System.Drawing.Point(6, 206);
			this.tr_mtbxPercentCI.Name = "tr_mtbxPercentCI";
			this.tr_mtbxPercentCI.Size = new System.Drawing.Size(308, 21);
			this.tr_mtbxPercentCI.Text = "95";
			this.tr_mtbxPercentCI.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// pl_mtbxOverrideKappa
			// 
			this.pl_mtbxOverrideKappa.Location = new System.Drawing.Point(6, 306);
			this.pl_mtbxOverrideKappa.Name = "pl_mtbxOverrideKappa";
			this.pl_mtbxOverrideKappa.Size = new System.Drawing.Size(308, 21);
			this.pl_mtbxOverrideKappa.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// pl_lblOverrideKappa
			// 
			this.pl_lblOverrideKappa.Location = new System.Drawing.Point(6, 281);
			this.pl_lblOverrideKappa.Name = "pl_lblOverrideKappa";
			this.pl_lblOverrideKappa.Size = new System.Drawing.Size(308, 21);
			this.pl_lblOverrideKappa.Text = "Override Kappa";
			// 
			// ot_mtbxTukeysNonNormalMultiplier
			// 
			this.ot_mtbxTukeysNonNormalMultiplier.Location = new System.Drawing.Point(6, 193);
			this.ot_mtbxTukeysNonNormalMultiplier.Name = "ot_mtbxTukeysNonNormalMultiplier";
			this.ot_mtbxTukeysNonNormalMultiplier.Size = new System.Drawing.Size(296, 21);
			this.ot_mtbxTukeysNonNormalMultiplier.Text = "3";
			this.ot_mtbxTukeysNonNormalMultiplier.Enabled = false;
			this.ot_mtbxTukeysNonNormalMultiplier.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// ot_cbxTukeysNonNormalTransform
			// 
			this.ot_cbxTukeysNonNormalTransform.Location = new System.Drawing.Point(6, 218);
			this.ot_cbxTukeysNonNormalTransform.Name = "ot_cbxTukeysNonNormalTransform";
			this.ot_cbxTukeysNonNormalTransform.Size = new System.Drawing.Size(296, 21);
			this.ot_cbxTukeysNonNormalTransform.Checked = true;
			this.ot_cbxTukeysNonNormalTransform.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ot_cbxTukeysNonNormalTransform.Text = "Tukeys Non Normal Transform";
			this.ot_cbxTukeysNonNormalTransform.UseVisualStyleBackColor = true;
			this.ot_cbxTukeysNonNormalTransform.Enabled = false;
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(6, 168);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(296, 21);
			this.label20.Text = "Tukey's multiplier";
			// 
			// ot_rbtnTukeysIfNonNormal
			// 
			this.ot_rbtnTukeysIfNonNormal.Location = new System.Drawing.Point(6, 143);
			this.ot_rbtnTukeysIfNonNormal.Name = "ot_rbtnTukeysIfNonNormal";
			this.ot_rbtnTukeysIfNonNormal.Size = new System.Drawing.Size(296, 21);
			this.ot_rbtnTukeysIfNonNormal.TabStop = true;
			this.ot_rbtnTukeysIfNonNormal.Text = "Tukey's if non-normal";
			this.ot_rbtnTukeysIfNonNormal.UseVisualStyleBackColor = true;
			// 
			// ot_rbtnContinueIfNonNormal
			// 
			this.ot_rbtnContinueIfNonNormal.Location = new System.Drawing.Point(6, 93);
			this.ot_rbtnContinueIfNonNormal.Name = "ot_rbtnContinueIfNonNormal";
			this.ot_rbtnContinueIfNonNormal.Size = new System.Drawing.Size(296, 21);
			this.ot_rbtnContinueIfNonNormal.Checked = true;
			this.ot_rbtnContinueIfNonNormal.TabStop = true;
			this.ot_rbtnContinueIfNonNormal.Text = "Continue if non-normal";
			this.ot_rbtnContinueIfNonNormal.UseVisualStyleBackColor = true;
			// 
			// ot_rbtnStopIfNonNormal
			// 
			this.ot_rbtnStopIfNonNormal.Location = new System.Drawing.Point(6, 118);
			this.ot_rbtnStopIfNonNormal.Name = "ot_rbtnStopIfNonNormal";
			this.ot_rbtnStopIfNonNormal.Size = new System.Drawing.Size(296, 21);
			this.ot_rbtnStopIfNonNormal.TabStop = true;
			this.ot_rbtnStopIfNonNormal.Text = "Stop if non-normal";
			this.ot_rbtnStopIfNonNormal.UseVisualStyleBackColor = true;
			// 
			// ot_rbtnTukeys
			// 
			this.ot_rbtnTukeys.Location = new System.Drawing.Point(6, 68);
			this.ot_rbtnTukeys.Name = "ot_rbtnTukeys";
			this.ot_rbtnTukeys.Size = new System.Drawing.Size(296, 21);
			this.ot_rbtnTukeys.TabStop = true;
			this.ot_rbtnTukeys.Text = "Tukey's";
			this.ot_rbtnTukeys.UseVisualStyleBackColor = true;
			// 
			// ot_cbxTukeysTransform
			// 
			this.ot_cbxTukeysTransform.Location = new System.Drawing.Point(6, 268);
			this.ot_cbxTukeysTransform.Name = "ot_cbxTukeysTransform";
			this.ot_cbxTukeysTransform.Size = new System.Drawing.Size(296, 21);
			this.ot_cbxTukeysTransform.Text = "Tukeys Transform";
			this.ot_cbxTukeysTransform.UseVisualStyleBackColor = true;
			// 
			// ot_mtbxTukeysMultiplier
			// 
			this.ot_mtbxTukeysMultiplier.Location = new System.Drawing.Point(6, 318);
			this.ot_mtbxTukeysMultiplier.Name = "ot_mtbxTukeysMultiplier";
			this.ot_mtbxTukeysMultiplier.Size = new System.Drawing.Size(296, 21);
			this.ot_mtbxTukeysMultiplier.Text = "3";
			this.ot_mtbxTukeysMultiplier.Enter += new System.EventHandler(this.MaskedTextBox_Enter);
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(6, 293);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(296, 21);
			this.label17.Text = "Tukey's multiplier";
			// 
			// ot_lblRosnersAlpha
			// 
			this.ot_lblRosnersAlpha.Location = new System.Drawing.Point(6, 218);
			this.ot_lblRosnersAlpha.Name = "ot_lblRosnersAlpha";
			this.ot_lblRosnersAlpha.Size = new System.Drawing.Size(296, 21);
			this.ot_lblRosnersAlpha.Text = "Rosner's (n > 25)";
			// 
			// ot_cbxMannWCombineBackgroundWells
			// 
			this.ot_cbxMannWCombineBackgroundWells.Location = new System.Drawing.Point(6, 6);
			this.ot_cbxMannWCombineBackgroundWells.Name = "ot_cbxMannWCombineBackgroundWells";
			this.ot_cbxMannWCombineBackgroundWells.Size = new System.Drawing.Size(308, 21);
			this.ot_cbxMannWCombineBackgroundWells.Text = "Mann W Combine Background Wells";
			this.ot_cbxMannWCombineBackgroundWells.UseVisualStyleBackColor = true;
			// 
			// conf_cbxLimitEachWellTo
			// 
			this.conf_cbxLimitEachWellTo.Location = new System.Drawing.Point(6, 81);
			this.conf_cbxLimitEachWellTo.Name = "conf_cbxLimitEachWellTo";
			this.conf_cbxLimitEachWellTo.Size = new System.Drawing.Size(308, 21);
			this.conf_cbxLimitEachWellTo.Text = "Limit Each Well To";
			this.conf_cbxLimitEachWellTo.UseVisualStyleBackColor = true;
			// 
			// conf_cmbxLimitEachWellToThis
			// 
			this.conf_cmbxLimitEachWellToThis.Items.AddRange(new object[] {
			"4",
			"6",
			"8",
			"10",
			"12",
			"16",
			"20"});
			this.conf_cmbxLimitEachWellToThis.Location = new System.Drawing.Point(6, 106);
			this.conf_cmbxLimitEachWellToThis.Name = "conf_cmbxLimitEachWellToThis";
			this.conf_cmbxLimitEachWellToThis.Size = new System.Drawing.Size(308, 21);
			this.conf_cmbxLimitEachWellToThis.FormattingEnabled = true;
			this.conf_cmbxLimitEachWellToThis.Enabled = false;
			this.conf_cmbxLimitEachWellToThis.SelectedIndex = 2;
			// 
			// tr_cmbxLimitEachWellToThis
			// 
			this.tr_cmbxLimitEachWellToThis.Items.AddRange(new object[] {
			"4",
			"6",
			"8",
			"10",
			"12",
			"16",
			"20"});
			this.tr_cmbxLimitEachWellToThis.Location = new System.Drawing.Point(6, 306);
			this.tr_cmbxLimitEachWellToThis.Name = "tr_cmbxLimitEachWellToThis";
			this.tr_cmbxLimitEachWellToThis.Size = new System.Drawing.Size(308, 21);
			this.tr_cmbxLimitEachWellToThis.FormattingEnabled = true;
			this.tr_cmbxLimitEachWellToThis.Enabled = false;
			this.tr_cmbxLimitEachWellToThis.SelectedIndex = 2;
			// 
			// tr_cbxLimitEachWellTo
			// 
			this.tr_cbxLimitEachWellTo.Location = new System.Drawing.Point(6, 281);
			this.tr_cbxLimitEachWellTo.Name = "tr_cbxLimitEachWellTo";
			this.tr_cbxLimitEachWellTo.Size = new System.Drawing.Size(308, 21);
			this.tr_cbxLimitEachWellTo.Text = "Limit Each Well To";
			this.tr_cbxLimitEachWellTo.UseVisualStyleBackColor = true;
			// 
			// tr_cbxOnlyWhenTrendIsSignificant
			// 
			this.tr_cbxOnlyWhenTrendIsSignificant.Location = new System.Drawing.Point(6, 231);
			this.tr_cbxOnlyWhenTrendIsSignificant.Name = "tr_cbxOnlyWhenTrendIsSignificant";
			this.tr_cbxOnlyWhenTrendIsSignificant.Size = new System.Drawing.Size(308, 21);
			this.tr_cbxOnlyWhenTrendIsSignificant.Text = "Only When Trend Is Significant";
			this.tr_cbxOnlyWhenTrendIsSignificant.UseVisualStyleBackColor = true;
			this.tr_cbxOnlyWhenTrendIsSignificant.Enabled = false;
			// 
			// tr_cbxIncludeTextOnInteractionWithLimitLines
			// 
			this.tr_cbxIncludeTextOnInteractionWithLimitLines.Location = new System.Drawing.Point(6, 256);
			this.tr_cbxIncludeTextOnInteractionWithLimitLines.Name = "tr_cbxIncludeTextOnInteractionWithLimitLines";
			this.tr_cbxIncludeTextOnInteractionWithLimitLines.Size = new System.Drawing.Size(308, 21);
			this.tr_cbxIncludeTextOnInteractionWithLimitLines.Text = "Include Text On Interaction With Limit Lines";
			this.tr_cbxIncludeTextOnInteractionWithLimitLines.UseVisualStyleBackColor = true;
			this.tr_cbxIncludeTextOnInteractionWithLimitLines.Enabled = false;
			// 
			// cbxPageBreakBetweenConstituents
			// 
			this.cbxPageBreakBetweenConstituents.Location = new System.Drawing.Point(6, 43);
			this.cbxPageBreakBetweenConstituents.Name = "cbxPageBreakBetweenConstituents";
			this.cbxPageBreakBetweenConstituents.Size = new System.Drawing.Size(296, 21);
			this.cbxPageBreakBetweenConstituents.Text = "Page Break Between Constituents";
			this.cbxPageBreakBetweenConstituents.UseVisualStyleBackColor = true;
			this.cbxPageBreakBetweenConstituents.Enabled = false;
			// 
			// cbxBlackLegendText
			// 
			this.cbxBlackLegendText.Location = new System.Drawing.Point(6, 43);
			this.cbxBlackLegendText.Name = "cbxBlackLegendText";
			this.cbxBlackLegendText.Size = new System.Drawing.Size(296, 21);
			this.cbxBlackLegendText.Text = "Black Legend Text";
			this.cbxBlackLegendText.UseVisualStyleBackColor = true;
			// 
			// Options
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(683, 528);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSaveSettingsAs);
			this.Controls.Add(this.btnLoadSavedSettings);
			this.Controls.Add(this.btnEditIni);
			this.Controls.Add(this.btnPrintTab);
			this.Controls.Add(this.btnDefaults);
			this.Controls.Add(this.lblInvisibleButtonTogglesEpaVsUG);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Options";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Configure Belrilin";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Options_FormClosing);
			this.groupBox1.ResumeLayout(false);
			this.groupBox18.ResumeLayout(false);
			this.groupBox17.ResumeLayout(false);
			this.groupBox16.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox14.ResumeLayout(false);
			this.groupBox27.ResumeLayout(false);
			this.groupBox13.ResumeLayout(false);
			this.groupBox25.ResumeLayout(false);
			this.groupBox23.ResumeLayout(false);
			this.groupBox22.ResumeLayout(false);
			this.groupBox20.ResumeLayout(false);
			this.groupBox19.ResumeLayout(false);
			this.groupBox26.ResumeLayout(false);
			this.groupBox15.ResumeLayout(false);
			this.cc_gbxDeseasonalize.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox21.ResumeLayout(false);
			this.tl_gbxIntra.ResumeLayout(false);
			this.groupBox24.ResumeLayout(false);
			this.groupBox9.ResumeLayout(false);
			this.pl_gbxFacility.ResumeLayout(false);
			this.pl_gbxIntra.ResumeLayout(false);
			this.pl_gbxNPLimitWhen100NDS.ResumeLayout(false);
			this.pl_gbxDeseasonlize.ResumeLayout(false);
			this.pl_gbxSamplingPlan.ResumeLayout(false);
			this.pl_gbxUserSetK.ResumeLayout(false);
			this.OtherTests.ResumeLayout(false);
			this.Trend.ResumeLayout(false);
			this.Welchs.ResumeLayout(false);
			this.ANOVA.ResumeLayout(false);
			this.ConfTolInt.ResumeLayout(false);
			this.ToleranceLimit.ResumeLayout(false);
			this.PredictionLimit.ResumeLayout(false);
			this.ControlChart.ResumeLayout(false);
			this.Data.ResumeLayout(false);
			this.Output.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.contextMenuStripRetests.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
