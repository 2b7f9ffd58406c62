/*
 * Declares the fields of the Options form: a few data fields, a large set of Windows Forms
 * controls, and a GDI BitBlt import. The control fields fall into groups by name prefix (ot_, we_,
 * an_, conf_, tl_, pl_, cc_, tr_), each group next to a TabPage field of matching position, plus
 * output, data and printing controls without a prefix. Public controls can be read and set
 * directly by any class that holds an Options instance, and private ones only by code inside
 * Options. Every field here is a reference with no initializer except the int page index, so each
 * stays null until some code assigns it. Touching a control before that throws
 * NullReferenceException.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using System.IO.Compression;
using System.Xml.Serialization;

namespace Belrilin
{
	public partial class Options : System.Windows.Forms.Form
	{
		/// <summary>
		/// ArrayList stores its elements as object, so every value read back needs a cast, and
		/// value types are boxed when added. The field is public and starts null, so callers must
		/// assign it before adding to it or enumerating it.
		/// </summary>
		public ArrayList alstSeasons;
		/// <summary>
		/// Public reference to an ARL instance with no initializer, so it is null until assigned.
		/// While the form holds it, that object stays reachable for as long as the form does.
		/// </summary>
		public ARL ARLWindow;
		/// <summary>
		/// Private int, so it starts at 0 and only code inside Options can change it.
		/// </summary>
		private int currentPageIndex;
		/// <summary>
		/// Bitmap wraps unmanaged GDI+ memory and implements IDisposable. An instance that is
		/// replaced or dropped keeps that memory until it is disposed or finalized. The field
		/// starts null.
		/// </summary>
		private Bitmap memoryImage;

		#region Windows Controls
		/// <summary>
		/// An IContainer disposes each component added to it when it is itself disposed.
		/// Non-control components such as the ToolTip or PrintDocument are freed with the form only
		/// if they were added to it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// A single ToolTip can attach text to any number of controls through SetToolTip, so one
		/// instance can serve the whole form.
		/// </summary>
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSaveSettingsAs;
		private System.Windows.Forms.Button btnEditIni;
		private System.Windows.Forms.Button btnLoadSavedSettings;
		/// <summary>
		/// A MaskedTextBox returns Text according to its TextMaskFormat, and MaskCompleted tells
		/// whether every required position is filled. A half-filled mask can produce a string that
		/// fails numeric parsing, so check it before converting.
		/// </summary>
		public System.Windows.Forms.MaskedTextBox maskedTextBox1;
        private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.Label label40;
		private System.Windows.Forms.GroupBox groupBox8;
        /// <summary>
        /// A ContextMenuStrip appears only when it is assigned to a control's ContextMenuStrip
        /// property or opened with Show. Its five items are declared on the next lines, with
        /// suffixes 1of2, 1of3, 1of4, 2of3 and 2of4.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStripRetests;
        private System.Windows.Forms.ToolStripMenuItem mnuRetest_1of2;
        private System.Windows.Forms.ToolStripMenuItem mnuRetest_1of3;
        private System.Windows.Forms.ToolStripMenuItem mnuRetest_1of4;
        private System.Windows.Forms.ToolStripMenuItem mnuRetest_2of3;
        private System.Windows.Forms.ToolStripMenuItem mnuRetest_2of4;
        private System.Windows.Forms.Label label42;
		private System.Windows.Forms.Label label46;
		private System.Windows.Forms.Label label47;
		private System.Windows.Forms.Label label48;
		private System.Windows.Forms.Label label49;
		private System.Windows.Forms.Label label52;
		private System.Windows.Forms.Label label53;
		private System.Windows.Forms.Label label54;
		private System.Windows.Forms.Label label55;
		private System.Windows.Forms.Label label57;
		private System.Windows.Forms.Label label58;
		private System.Windows.Forms.Label label59;
		private System.Windows.Forms.Label label60;
		private System.Windows.Forms.Label label61;
		private System.Windows.Forms.Label label62;
		private System.Windows.Forms.Label label63;
		private System.Windows.Forms.GroupBox groupBox13;
		private System.Windows.Forms.Label label64;
		private System.Windows.Forms.Label label65;
		private System.Windows.Forms.Label label66;
		private System.Windows.Forms.Label label67;
		private System.Windows.Forms.GroupBox groupBox14;
		private System.Windows.Forms.GroupBox groupBox15;
		private System.Windows.Forms.Label label68;
		private System.Windows.Forms.Label label69;
		private System.Windows.Forms.GroupBox groupBox16;
		private System.Windows.Forms.Label label70;
		private System.Windows.Forms.Label label71;
		private System.Windows.Forms.Label label72;
		private System.Windows.Forms.GroupBox groupBox17;
		private System.Windows.Forms.Label label73;
		private System.Windows.Forms.Label label74;
		private System.Windows.Forms.Label label75;
		private System.Windows.Forms.Label label76;
		private System.Windows.Forms.Label label77;
		private System.Windows.Forms.Label label78;
		private System.Windows.Forms.Label label79;
		/// <summary>
		/// Public, and not tied by prefix to any tab group. Like every ComboBox here, SelectedIndex
		/// is -1 and SelectedItem is null while nothing is chosen.
		/// </summary>
		public System.Windows.Forms.ComboBox comboBox19;
		private System.Windows.Forms.GroupBox groupBox18;
		private System.Windows.Forms.Label label80;
		private System.Windows.Forms.Label label81;
		private System.Windows.Forms.Button btnPrintTab;
		/// <summary>
		/// PrintDocument raises PrintPage once per page and goes on only while the handler sets
		/// HasMorePages to true. Any page counter must be reset before each Print call, or a second
		/// print starts partway through the sequence.
		/// </summary>
		private System.Drawing.Printing.PrintDocument printDocument1;
		/// <summary>
		/// PageSetupDialog edits the page and printer settings it is given through Document or
		/// PageSettings, and ShowDialog throws if it has neither.
		/// </summary>
		private System.Windows.Forms.PageSetupDialog pageSetupDialog1;
		private System.Windows.Forms.Label lblInvisibleButtonTogglesEpaVsUG;
		private System.Windows.Forms.Button btnDefaults;
		/// <summary>
		/// First of ten TabPage fields: OtherTests, Welchs, ANOVA, ConfTolInt, ToleranceLimit,
		/// PredictionLimit, ControlChart, Output, Data and Trend. The controls declared after each
		/// one carry the prefix used by that page's group.
		/// </summary>
		private System.Windows.Forms.TabPage OtherTests;
		private System.Windows.Forms.GroupBox groupBox27;
		/// <summary>
		/// Five independent Piper check boxes. Each Checked value is a separate bool, so any
		/// combination of them can be on at once.
		/// </summary>
		public System.Windows.Forms.CheckBox ot_cbxPiperCombineDates;
		public System.Windows.Forms.CheckBox ot_cbxPiperCombineWells;
		public System.Windows.Forms.CheckBox ot_cbxPiperCompareCationAnion;
		public System.Windows.Forms.CheckBox ot_cbxPiperLabelConstituents;
		public System.Windows.Forms.CheckBox ot_cbxPiperLabelAxes;
		private System.Windows.Forms.GroupBox groupBox23;
		/// <summary>
		/// Alpha is entered as masked text, not picked from a list as the Rosner, Dixon and
		/// normality alphas below are. Any range check must be done by the code that parses it.
		/// </summary>
		public System.Windows.Forms.MaskedTextBox ot_mtbxAlpha;
		public System.Windows.Forms.CheckBox ot_cbxUseModifiedAlpha;
		public System.Windows.Forms.CheckBox ot_cbx2Tail;
		private System.Windows.Forms.GroupBox groupBox25;
        /// <summary>
        /// Paired by name with ot_cbxNoOutliersIfLessThan. The box keeps its text whether or not
        /// that check box is ticked, so readers decide which of the two governs.
        /// </summary>
        public System.Windows.Forms.MaskedTextBox ot_mtbxNoOutliersLessThanThisTimesMedian;
        /// <summary>
        /// With a DropDownList style these combo boxes allow only listed items. With an editable
        /// style, Text may hold a value that is not in Items, and SelectedIndex stays -1.
        /// </summary>
        public System.Windows.Forms.ComboBox ot_cmbxRosnersAlpha;
		public System.Windows.Forms.ComboBox ot_cmbxDixonsAlpha;
        public System.Windows.Forms.ComboBox ot_cmbxNormalityAlpha;
		public System.Windows.Forms.ComboBox ot_cmbxNormalityTest;
		public System.Windows.Forms.ComboBox ot_cmbxOutlierCutoffN;
		private System.Windows.Forms.Label label85;
        public System.Windows.Forms.CheckBox ot_cbxNoOutliersIfLessThan;
		private System.Windows.Forms.Label ot_lblRosnersAt;
		private System.Windows.Forms.Label label56;
		public System.Windows.Forms.CheckBox ot_cbxTestForNormality;
		public System.Windows.Forms.CheckBox ot_cbxUseEpaToEstablishDixonRosnerSuspects;
		/// <summary>
		/// RadioButtons with AutoCheck on that share one parent are mutually exclusive. Setting
		/// Checked to true in code unchecks the others, so when restoring a setting, set only the
		/// button to be chosen.
		/// </summary>
		public System.Windows.Forms.RadioButton ot_rbtnDixonsRosners;
		public System.Windows.Forms.RadioButton ot_rbtnEPAOutlier;
		/// <summary>
		/// Welchs page. It has its own pair of alpha combo boxes, named Intra here and Inter among
		/// the fields after the control region.
		/// </summary>
		private System.Windows.Forms.TabPage Welchs;
		public System.Windows.Forms.ComboBox we_cmbxAlphaIntra;
		private System.Windows.Forms.Label label90;
		private System.Windows.Forms.Label we_lblIntra;
		public System.Windows.Forms.CheckBox we_cbxRemoveOutliers;
		public System.Windows.Forms.CheckBox we_cbx2Tail;
		public System.Windows.Forms.ComboBox we_cmbxNormalityAlpha;
		public System.Windows.Forms.ComboBox we_cmbxNormalityTest;
		public System.Windows.Forms.ComboBox we_cmbxTrendAlpha;
		private System.Windows.Forms.GroupBox groupBox26;
		/// <summary>
		/// Transformation set for the we_ group: a ComboBox, three choice radio buttons, a
		/// specific-transformation radio button and a best-W-stat check box. The an_, conf_, tl_,
		/// pl_, cc_ and tr_ groups each declare their own copy, so a choice on one page never
		/// changes another.
		/// </summary>
		public System.Windows.Forms.ComboBox we_cmbxTransformation;
		public System.Windows.Forms.RadioButton we_rbtnUseSpecificTransformation;
		public System.Windows.Forms.CheckBox we_cbxUseBestWStat;
		public System.Windows.Forms.RadioButton we_rbtnNeverTransform;
		public System.Windows.Forms.RadioButton we_rbtnNaturalLogTransformationOnly;
		public System.Windows.Forms.RadioButton we_rbtnUseLadderOfPowers;
		public System.Windows.Forms.CheckBox we_cbxStopIfBackgroundTrend;
		/// <summary>
		/// The same NPWhenNDsGreaterThan mask box appears in the we_, an_, conf_, tl_, pl_, cc_ and
		/// tr_ groups. Each holds its own text, and nothing in the declarations keeps them equal.
		/// </summary>
		public System.Windows.Forms.MaskedTextBox we_mtbxNPWhenNDsGreaterThan;
		private System.Windows.Forms.Label label97;
		public System.Windows.Forms.CheckBox we_cbxTestForNormality;
		private System.Windows.Forms.TabPage ANOVA;
        /// <summary>
        /// A PictureBox does not dispose its previous Image when a new one is assigned, so images
        /// swapped in at runtime should be disposed by whoever created them.
        /// </summary>
        private System.Windows.Forms.PictureBox an_pictureBox1;
        public System.Windows.Forms.CheckBox an_cbxAlwaysNP;
		public System.Windows.Forms.MaskedTextBox an_mtbxAlpha;
		public System.Windows.Forms.CheckBox an_cbxUseModifiedAlpha;
		public System.Windows.Forms.CheckBox an_cbx2Tail;
		private System.Windows.Forms.GroupBox groupBox19;
		public System.Windows.Forms.ComboBox an_cmbxTransformation;
		public System.Windows.Forms.RadioButton an_rbtnUseSpecificTransformation;
		public System.Windows.Forms.CheckBox an_cbxUseBestWStat;
		public System.Windows.Forms.RadioButton an_rbtnNeverTransform;
		public System.Windows.Forms.RadioButton an_rbtnNaturalLogTransformationOnly;
		public System.Windows.Forms.RadioButton an_rbtnUseLadderOfPowers;
		public System.Windows.Forms.ComboBox an_cmbxNormalityAlpha;
		public System.Windows.Forms.ComboBox an_cmbxNormalityTest;
        public System.Windows.Forms.CheckBox an_cbxEqualityOfVariance;
        public System.Windows.Forms.MaskedTextBox an_mtbxNPWhenNDsGreaterThan;
		private System.Windows.Forms.Label label86;
		public System.Windows.Forms.CheckBox an_cbxTestForNormality;
		/// <summary>
		/// ConfTolInt page, whose controls use the conf_ prefix.
		/// </summary>
		private System.Windows.Forms.TabPage ConfTolInt;
        private System.Windows.Forms.PictureBox conf_pictureBox1;
        private System.Windows.Forms.GroupBox groupBox20;
        public System.Windows.Forms.CheckBox conf_cbxCorrectiveAction;
        public System.Windows.Forms.MaskedTextBox conf_mtbxAlpha;
        public System.Windows.Forms.CheckBox conf_cbxUseModifiedAlpha;
        public System.Windows.Forms.CheckBox conf_cbx2Tail;
        public System.Windows.Forms.CheckBox conf_cbxAlwaysNP;
        public System.Windows.Forms.CheckBox conf_cbxAlwaysPromptForCL;
        /// <summary>
        /// ND adjustment is declared as two pairs, NDAdjust1 with UseNDAdjustWhenNDsGreaterThan1
        /// and NDAdjust2 with its threshold 2. The declarations do not tie the two thresholds
        /// together, so any ordering between them must be kept by the code that reads them. The
        /// tl_, pl_ and cc_ groups declare the same pairs.
        /// </summary>
        public System.Windows.Forms.MaskedTextBox conf_mtbxUseNDAdjustWhenNDsGreaterThan1;
		public System.Windows.Forms.ComboBox conf_cmbxNormalityAlpha;
		public System.Windows.Forms.ComboBox conf_cmbxNormalityTest;
		public System.Windows.Forms.ComboBox conf_cmbxNDAdjust2;
		public System.Windows.Forms.MaskedTextBox conf_mtbxUseNDAdjustWhenNDsGreaterThan2;
		public System.Windows.Forms.CheckBox conf_cbxOptionalFurtherRefinement;
        private System.Windows.Forms.Label label91;
		private System.Windows.Forms.Label label93;
		public System.Windows.Forms.ComboBox conf_cmbxNDAdjust1;
		private System.Windows.Forms.GroupBox groupBox22;
		public System.Windows.Forms.ComboBox conf_cmbxTransformation;
		public System.Windows.Forms.RadioButton conf_rbtnUseSpecificTransformation;
		public System.Windows.Forms.CheckBox conf_cbxUseBestWStat;
		public System.Windows.Forms.RadioButton conf_rbtnNeverTransform;
		public System.Windows.Forms.RadioButton conf_rbtnNaturalLogTransformationOnly;
		public System.Windows.Forms.RadioButton conf_rbtnUseLadderOfPowers;
		private System.Windows.Forms.Label label94;
		public System.Windows.Forms.MaskedTextBox conf_mtbxNPWhenNDsGreaterThan;
		private System.Windows.Forms.Label label95;
		public System.Windows.Forms.CheckBox conf_cbxTestForNormality;
		/// <summary>
		/// ToleranceLimit page, whose controls use the tl_ prefix.
		/// </summary>
		private System.Windows.Forms.TabPage ToleranceLimit;
        private System.Windows.Forms.PictureBox tl_pictureBox1;
        public System.Windows.Forms.CheckBox tl_cbxRemoveOutliers;
        private System.Windows.Forms.GroupBox groupBox24;
        /// <summary>
        /// Three radio buttons: HighestValue, MostRecentValue and MostRecentPQL. If they share a
        /// parent, only one can be checked. pl_gbxNPLimitWhen100NDS declares a parallel set for the
        /// pl_ group.
        /// </summary>
        public System.Windows.Forms.RadioButton tl_rbtnHighestValue;
        public System.Windows.Forms.RadioButton tl_rbtnMostRecentValue;
        public System.Windows.Forms.RadioButton tl_rbtnMostRecentPQL;
        public System.Windows.Forms.ComboBox tl_cmbxAlpha;
        public System.Windows.Forms.CheckBox tl_cbxCompareAllPoints;
        public System.Windows.Forms.CheckBox tl_cbxAlwaysNP;
        /// <summary>
        /// Setting Enabled to false on a GroupBox disables every control inside it, which is one
        /// call instead of toggling each child.
        /// </summary>
        private System.Windows.Forms.GroupBox tl_gbxIntra;
        public System.Windows.Forms.ComboBox tl_cmbxTrendAlpha;
        public System.Windows.Forms.CheckBox tl_cbxStopIfBackgroundTrend;
        public System.Windows.Forms.CheckBox tl_cbxPlotIntrawellBackgroundData;
        public System.Windows.Forms.CheckBox tl_cbx2Tail;
        public System.Windows.Forms.CheckBox tl_cbxUseModifiedAlpha;
        private System.Windows.Forms.Label label82;
        public System.Windows.Forms.MaskedTextBox tl_mtbxUseNDAdjustWhenNDsGreaterThan1;
        public System.Windows.Forms.ComboBox tl_cmbxNormalityAlpha;
        public System.Windows.Forms.ComboBox tl_cmbxNormalityTest;
        public System.Windows.Forms.ComboBox tl_cmbxNDAdjust2;
        public System.Windows.Forms.MaskedTextBox tl_mtbxUseNDAdjustWhenNDsGreaterThan2;
        public System.Windows.Forms.CheckBox tl_cbxOptionalFurtherRefinement;
        private System.Windows.Forms.Label label84;
        private System.Windows.Forms.Label label87;
        public System.Windows.Forms.ComboBox tl_cmbxNDAdjust1;
        private System.Windows.Forms.GroupBox groupBox21;
        public System.Windows.Forms.CheckBox tl_cbxPlotTransformedValues;
        public System.Windows.Forms.ComboBox tl_cmbxTransformation;
        public System.Windows.Forms.RadioButton tl_rbtnUseSpecificTransformation;
        public System.Windows.Forms.CheckBox tl_cbxUseBestWStat;
        public System.Windows.Forms.RadioButton tl_rbtnNeverTransform;
        public System.Windows.Forms.RadioButton tl_rbtnNaturalLogTransformationOnly;
        public System.Windows.Forms.RadioButton tl_rbtnUseLadderOfPowers;
        private System.Windows.Forms.Label label88;
        public System.Windows.Forms.MaskedTextBox tl_mtbxNPWhenNDsGreaterThan;
        private System.Windows.Forms.Label label89;
        public System.Windows.Forms.CheckBox tl_cbxTestForNormality;
        /// <summary>
        /// PredictionLimit page. It has the largest group, with the pl_ prefix.
        /// </summary>
        private System.Windows.Forms.TabPage PredictionLimit;
        /// <summary>
        /// Holds the two masked boxes for a user-set K: a wells count and an observations-per-well
        /// count. Both are free masked text until parsed.
        /// </summary>
        private System.Windows.Forms.GroupBox pl_gbxUserSetK;
        public System.Windows.Forms.MaskedTextBox pl_mtbxUserSetKWells;
        private System.Windows.Forms.Label pl_lblUserSetKWells;
        public System.Windows.Forms.MaskedTextBox pl_mtbxUserSetKObsPerWell;
        private System.Windows.Forms.Label pl_lblUserSetKObs;
        /// <summary>
        /// The sampling plan radio buttons 1of1, 1of2, 1of3, 1of4 and 2of4, with
        /// pl_cmbxComparingWhat beside them. The context menu items above use a different set of
        /// suffixes, including 2of3, which has no radio button here.
        /// </summary>
        private System.Windows.Forms.GroupBox pl_gbxSamplingPlan;
        public System.Windows.Forms.RadioButton pl_rbtn1of1;
        private System.Windows.Forms.Label pl_lblComparing;
        public System.Windows.Forms.ComboBox pl_cmbxComparingWhat;
        public System.Windows.Forms.RadioButton pl_rbtn2of4;
        public System.Windows.Forms.RadioButton pl_rbtn1of4;
        public System.Windows.Forms.RadioButton pl_rbtn1of3;
        public System.Windows.Forms.RadioButton pl_rbtn1of2;
        /// <summary>
        /// Four deseasonalize choices, Never, Always, IfDetectedOrInsuff and IfDetected.
        /// cc_gbxDeseasonalize repeats them for the cc_ group as separate controls.
        /// </summary>
        private System.Windows.Forms.GroupBox pl_gbxDeseasonlize;
        public System.Windows.Forms.RadioButton pl_rbtnDeseasNever;
        public System.Windows.Forms.RadioButton pl_rbtnDeseasAlways;
        public System.Windows.Forms.RadioButton pl_rbtnDeseasIfDetectedOrInsuff;
        public System.Windows.Forms.RadioButton pl_rbtnDeseasIfDetected;
        private System.Windows.Forms.PictureBox pl_pictureBox1;
        /// <summary>
        /// A public ListBox. In multi-select modes, read SelectedItems rather than SelectedItem,
        /// which returns only the first selection.
        /// </summary>
        public System.Windows.Forms.ListBox pl_lstbxViews;
        public System.Windows.Forms.CheckBox pl_cbxRemoveOutliers;
        private System.Windows.Forms.GroupBox pl_gbxNPLimitWhen100NDS;
        public System.Windows.Forms.RadioButton pl_rbtnHighestValue;
        public System.Windows.Forms.RadioButton pl_rbtnMostRecentValue;
        public System.Windows.Forms.RadioButton pl_rbtnMostRecentPQL;
        public System.Windows.Forms.CheckBox pl_cbxAlwaysNP;
        private System.Windows.Forms.Button pl_btnCA_Alpha;
        private System.Windows.Forms.GroupBox pl_gbxIntra;
        /// <summary>
        /// Override boxes for degrees of freedom and standard deviation, with pl_mtbxOverrideKappa
        /// declared after the control region. An empty mask leaves Text without a number, so
        /// readers must treat that as no override or fail on parse.
        /// </summary>
        public System.Windows.Forms.MaskedTextBox pl_mtbxOverrideDF;
        private System.Windows.Forms.Label label92;
        public System.Windows.Forms.MaskedTextBox pl_mtbxOverrideStdDev;
        public System.Windows.Forms.ComboBox pl_cmbxTrendAlpha;
        private System.Windows.Forms.Label label51;
        public System.Windows.Forms.CheckBox pl_cbxStopIfBackgroundTrend;
        public System.Windows.Forms.CheckBox pl_cbxPlotIntrawellBackgroundData;
        public System.Windows.Forms.MaskedTextBox pl_mtbxAlpha;
        public System.Windows.Forms.CheckBox pl_cbxUseModifiedAlpha;
        private System.Windows.Forms.Label label45;
        public System.Windows.Forms.ComboBox pl_cmbxNPLimit;
        public System.Windows.Forms.CheckBox pl_cbx2Tail;
        /// <summary>
        /// The only public GroupBox, so other classes can enable, disable or hide the whole set of
        /// count boxes inside it at once.
        /// </summary>
        public System.Windows.Forms.GroupBox pl_gbxFacility;
        private System.Windows.Forms.Button pl_btnViewResultingAlphaLevels;
        /// <summary>
        /// Sits next to pl_cmbxNPLimit and the count boxes for compliance wells, constituents and
        /// evaluations per year. These are plain controls, so any value derived from them is
        /// computed by their readers.
        /// </summary>
        public System.Windows.Forms.CheckBox pl_cbxAlphaBasedOnViews;
        public System.Windows.Forms.MaskedTextBox pl_mtbxNComplianceWells;
        private System.Windows.Forms.Label pl_lblNumberOfDowngradientStations;
        public System.Windows.Forms.MaskedTextBox pl_mtbxNConstituents;
        private System.Windows.Forms.Label label19;
        public System.Windows.Forms.MaskedTextBox pl_mtbxEvaluationsPerYear;
        private System.Windows.Forms.Label label18;
        /// <summary>
        /// The Poisson and NP thresholds each come with a same-named check box,
        /// pl_cbxPoissonWhenNDsGreaterThan and pl_cbxNPWhenNDsGreaterThan. The text stays set even
        /// when its check box is cleared.
        /// </summary>
        public System.Windows.Forms.MaskedTextBox pl_mtbxPoissonWhenNDsGreaterThan;
        public System.Windows.Forms.MaskedTextBox pl_mtbxUseNDAdjustWhenNDsGreaterThan1;
        public System.Windows.Forms.ComboBox pl_cmbxNormalityAlpha;
        public System.Windows.Forms.ComboBox pl_cmbxNormalityTest;
        public System.Windows.Forms.ComboBox pl_cmbxNDAdjust2;
        public System.Windows.Forms.MaskedTextBox pl_mtbxUseNDAdjustWhenNDsGreaterThan2;
        public System.Windows.Forms.ComboBox pl_cmbxNDAdjust1;
        private System.Windows.Forms.GroupBox groupBox9;
        public System.Windows.Forms.CheckBox pl_cbxPlotTransformedValues;
        public System.Windows.Forms.ComboBox pl_cmbxTransformation;
        public System.Windows.Forms.RadioButton pl_rbtnUseSpecificTransformation;
        public System.Windows.Forms.CheckBox pl_cbxUseBestWStat;
        public System.Windows.Forms.RadioButton pl_rbtnNeverTransform;
        public System.Windows.Forms.RadioButton pl_rbtnNaturalLogTransformationOnly;
        public System.Windows.Forms.RadioButton pl_rbtnUseLadderOfPowers;
        private System.Windows.Forms.Label label50;
        public System.Windows.Forms.MaskedTextBox pl_mtbxNPWhenNDsGreaterThan;
        public System.Windows.Forms.CheckBox pl_cbxPoissonWhenNDsGreaterThan;
        public System.Windows.Forms.CheckBox pl_cbxNPWhenNDsGreaterThan;
        private System.Windows.Forms.Label label44;
        public System.Windows.Forms.CheckBox pl_cbxOptionalFurtherRefinement;
        private System.Windows.Forms.Label label43;
        public System.Windows.Forms.CheckBox pl_cbxTestForNormality;
        /// <summary>
        /// ControlChart page, whose controls use the cc_ prefix.
        /// </summary>
        private System.Windows.Forms.TabPage ControlChart;
        public System.Windows.Forms.MaskedTextBox cc_mtbxOverrideStdDev;
        private System.Windows.Forms.Label label96;
        public System.Windows.Forms.MaskedTextBox cc_mtbxStdDevPercent;
        public System.Windows.Forms.CheckBox cc_cbxRemoveOutliers;
        public System.Windows.Forms.CheckBox cc_cbx2Tail;
        public System.Windows.Forms.MaskedTextBox cc_mtbxUseNDAdjustWhenNDsGreaterThan1;
        public System.Windows.Forms.ComboBox cc_cmbxNormalityAlpha;
        public System.Windows.Forms.ComboBox cc_cmbxNormalityTest;
        public System.Windows.Forms.ComboBox cc_cmbxTrendAlpha;
        public System.Windows.Forms.ComboBox cc_cmbxNDAdjust2;
        public System.Windows.Forms.MaskedTextBox cc_mtbxUseNDAdjustWhenNDsGreaterThan2;
        public System.Windows.Forms.CheckBox cc_cbxOptionalFurtherRefinement;
        private System.Windows.Forms.Label cc_lblOptionalFurtherRefinement2;
        private System.Windows.Forms.Label label16;
        public System.Windows.Forms.ComboBox cc_cmbxNDAdjust1;
        private System.Windows.Forms.GroupBox groupBox4;
        public System.Windows.Forms.CheckBox cc_cbxPlotTransformedValues;
        public System.Windows.Forms.ComboBox cc_cmbxTransformation;
        public System.Windows.Forms.RadioButton cc_rbtnUseSpecificTransformation;
        public System.Windows.Forms.CheckBox cc_cbxUseBestWStat;
        public System.Windows.Forms.RadioButton cc_rbtnNeverTransform;
        public System.Windows.Forms.RadioButton cc_rbtnNaturalLogTransformationOnly;
        public System.Windows.Forms.RadioButton cc_rbtnUseLadderOfPowers;
        private System.Windows.Forms.Label lblSCL;
        private System.Windows.Forms.Label lbl_h;
        private System.Windows.Forms.Label lblK;
        /// <summary>
        /// Second set of SCL, h and K boxes, suffixed 2, with a CutoffN box for each just below.
        /// Each is an independent masked box, so nothing here picks one set over the other.
        /// </summary>
        public System.Windows.Forms.MaskedTextBox cc_mtbxSCL2;
        public System.Windows.Forms.MaskedTextBox cc_mtbx_h2;
        public System.Windows.Forms.MaskedTextBox cc_mtbxK2;
        public System.Windows.Forms.MaskedTextBox cc_mtbxSCLCutoffN;
        public System.Windows.Forms.MaskedTextBox cc_mtbx_hCutoffN;
        public System.Windows.Forms.MaskedTextBox cc_mtbxKCutoffN;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label14;
        public System.Windows.Forms.CheckBox cc_cbxStopIfBackgroundTrend;
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.MaskedTextBox cc_mtbxNPWhenNDsGreaterThan;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// Check boxes for normality testing on all data and for a normalizing transformation or
        /// parametric continuation. They sit beside the cc_ transformation set, but they are
        /// separate bool fields.
        /// </summary>
        public System.Windows.Forms.CheckBox cc_cbxUseNormalizingTransformationOrContinueParametric;
        public System.Windows.Forms.CheckBox cc_cbxTestForNormality;
        public System.Windows.Forms.CheckBox cc_cbxNormalityTestAllData;
        public System.Windows.Forms.MaskedTextBox cc_mtbxSCL;
        public System.Windows.Forms.MaskedTextBox cc_mtbx_h;
        public System.Windows.Forms.MaskedTextBox cc_mtbxK;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label10;
        public System.Windows.Forms.CheckBox cc_cbxNoExceedanceIfFollowingPointWithin;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// NP prediction limit and NP rank sum radio buttons. As mutually exclusive choices,
        /// checking one in code clears the other when they share a parent.
        /// </summary>
        public System.Windows.Forms.RadioButton cc_rbtnNPPredictionLimit;
        public System.Windows.Forms.RadioButton cc_rbtnNPRankSum;
        public System.Windows.Forms.CheckBox cc_cbxCalculateCUSUMOnBackground;
        public System.Windows.Forms.CheckBox cc_cbxUseStandardizedUnits;
        public System.Windows.Forms.CheckBox cc_cbxPlotBackgroundData;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.GroupBox cc_gbxDeseasonalize;
        public System.Windows.Forms.RadioButton cc_rbtnDeseasNever;
        public System.Windows.Forms.RadioButton cc_rbtnDeseasAlways;
        public System.Windows.Forms.RadioButton cc_rbtnDeseasIfDetectedOrInsuff;
        public System.Windows.Forms.RadioButton cc_rbtnDeseasIfDetected;
        public System.Windows.Forms.CheckBox cc_cbxMinStdDev;
        /// <summary>
        /// Output page. Its fields have no prefix, apart from ot_cbxAddExtraLimitLines, which is
        /// declared among them.
        /// </summary>
        private System.Windows.Forms.TabPage Output;
        private System.Windows.Forms.GroupBox groupBox5;
        /// <summary>
        /// Normal, More and Less precision radio buttons. tbxDigits below is a separate masked box,
        /// and nothing in these declarations links the two.
        /// </summary>
        public System.Windows.Forms.RadioButton rbtnNormalPrecision;
        public System.Windows.Forms.RadioButton rbtnMorePrecision;
        public System.Windows.Forms.RadioButton rbtnLessPrecision;
        public System.Windows.Forms.CheckBox cbxVerticalSeparatorsOn4PerDataPage;
        public System.Windows.Forms.CheckBox cbxAlwaysCombineDataPages;
        public System.Windows.Forms.CheckBox ot_cbxAddExtraLimitLines;
        public System.Windows.Forms.CheckBox cbxSummaryTablePrompts;
        public System.Windows.Forms.CheckBox cbx3D;
        public System.Windows.Forms.CheckBox cbxBlackAndWhiteOutput;
        private System.Windows.Forms.Button btnSetupSymbolsAndColors;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Public zoom ComboBox. With nothing selected, SelectedItem is null, so readers need a
        /// fallback.
        /// </summary>
        public System.Windows.Forms.ComboBox cmbxZoom;
        public System.Windows.Forms.CheckBox cbxLabelUpgradient;
        public System.Windows.Forms.MaskedTextBox tbxDigits;
        public System.Windows.Forms.CheckBox cbxThickPlotLines;
        public System.Windows.Forms.CheckBox cbxUseExactDatesinXaxisLabels;
        public System.Windows.Forms.CheckBox cbxUserSetScale;
        public System.Windows.Forms.CheckBox cbxRoundLimits;
        /// <summary>
        /// The truncate and font scale settings each pair a check box with a masked box:
        /// tbxTruncate with cbxTruncate, and tbxFontScale and tbxFontScale2 with the two
        /// EnlargeOrReduceFonts check boxes.
        /// </summary>
        public System.Windows.Forms.MaskedTextBox tbxTruncate;
        public System.Windows.Forms.CheckBox cbxTruncate;
        public System.Windows.Forms.MaskedTextBox tbxFontScale2;
        public System.Windows.Forms.MaskedTextBox tbxFontScale;
        public System.Windows.Forms.CheckBox cbxUseCAS;
        public System.Windows.Forms.CheckBox cbxWideMargins;
        public System.Windows.Forms.CheckBox cbxEnlargeOrReduceFonts2;
        public System.Windows.Forms.CheckBox cbxEnlargeOrReduceFonts;
        public System.Windows.Forms.CheckBox cbxBorderAroundDataPage;
        public System.Windows.Forms.CheckBox cbxFourPlotsPerPage;
        /// <summary>
        /// Data page.
        /// </summary>
        private System.Windows.Forms.TabPage Data;
        private System.Windows.Forms.Button btnNDTraceHandling;
        /// <summary>
        /// Plain TextBox fields with no mask, so they accept any text, including empty strings and
        /// separators. Parsing and validation fall entirely on the code that reads them.
        /// </summary>
        public System.Windows.Forms.TextBox dat_tbxRetest;
        public System.Windows.Forms.TextBox tbxExcludeFlags;
        private System.Windows.Forms.Button btnSetupSeasons;
        public System.Windows.Forms.CheckBox cbxAutomaticallyProcessResamples;
        private System.Windows.Forms.Label lblExtraDataText;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Five radio buttons: IndividualObservations, MeanOfEach, MedianOfEach, Month and Season.
        /// Only one stays checked if they share a parent.
        /// </summary>
        public System.Windows.Forms.RadioButton rbtnSeason;
        public System.Windows.Forms.RadioButton rbtnMonth;
        public System.Windows.Forms.RadioButton rbtnMedianOfEach;
        public System.Windows.Forms.RadioButton rbtnMeanOfEach;
        public System.Windows.Forms.RadioButton rbtnIndividualObservations;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Public TabControl. SelectedIndex is -1 when it has no pages, and removing a page shifts
        /// the indexes of the pages after it.
        /// </summary>
        public System.Windows.Forms.TabControl tabControl1;
        /// <summary>
        /// Choice between a definitions file and default names. The edit button beside them is
        /// private, so only code inside Options handles its clicks.
        /// </summary>
        public System.Windows.Forms.RadioButton ot_rbtnUseConstDefFile;
        public System.Windows.Forms.RadioButton ot_rbtnUseDefaultConstNames;
        private System.Windows.Forms.Button ot_btnEditConstDefFile;
        public System.Windows.Forms.CheckBox cbxGraphTitleIsConstName;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.CheckBox ot_cbxOutliersCombineBackgroundWells;
        /// <summary>
        /// Public printer ComboBox next to cbxCombineBatchPrintJobs and the public
        /// btnCombinePrintJobs. Other classes can therefore read the chosen printer and drive the
        /// combine button directly.
        /// </summary>
        public System.Windows.Forms.ComboBox cmbxPrinter;
        public System.Windows.Forms.CheckBox cbxCombineBatchPrintJobs;
        public System.Windows.Forms.Button btnCombinePrintJobs;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnPrinter;
        /// <summary>
        /// Deselected-data settings come as check box and ComboBox pairs for time series, data
        /// pages, cc_ and pl_. Each pair is independent of the others.
        /// </summary>
        public System.Windows.Forms.CheckBox cbxShowDeselectedValuesTS;
        public System.Windows.Forms.CheckBox cc_cbxShowDeselectedData;
        public System.Windows.Forms.CheckBox pl_cbxShowDeselectedData;
        public System.Windows.Forms.ComboBox cmbxDeselectedDataTS;
        public System.Windows.Forms.CheckBox cbxShowDeselectedValuesDataPages;
        public System.Windows.Forms.ComboBox cmbxDeselectedDataDataPage;
        public System.Windows.Forms.ComboBox cc_cmbxDeselectedData;
        public System.Windows.Forms.ComboBox pl_cmbxDeselectedData;
        public System.Windows.Forms.CheckBox ot_cbxOutlierOhio;
        /// <summary>
        /// Trend page, whose controls use the tr_ prefix.
        /// </summary>
        private System.Windows.Forms.TabPage Trend;
        public System.Windows.Forms.CheckBox tr_cbxRemoveOutliers;
        public System.Windows.Forms.ComboBox tr_cmbxNormalityAlpha;
        public System.Windows.Forms.ComboBox tr_cmbxNormalityTest;
        private System.Windows.Forms.GroupBox groupBox3;
        public System.Windows.Forms.ComboBox tr_cmbxTransformation;
        public System.Windows.Forms.RadioButton tr_rbtnUseSpecificTransformation;
        public System.Windows.Forms.CheckBox tr_cbxUseBestWStat;
        public System.Windows.Forms.RadioButton tr_rbtnNeverTransform;
        public System.Windows.Forms.RadioButton tr_rbtnNaturalLogTransformationOnly;
        public System.Windows.Forms.RadioButton tr_rbtnUseLadderOfPowers;
        public System.Windows.Forms.MaskedTextBox tr_mtbxNPWhenNDsGreaterThan;
        private System.Windows.Forms.Label label41;
        public System.Windows.Forms.CheckBox tr_cbxTestForNormality;
        /// <summary>
        /// Controls with generic names (comboBox5, radioButton1 to 4, checkBox3) that match no tab
        /// prefix. They are public, so outside code can reach them like the named ones.
        /// </summary>
        public System.Windows.Forms.ComboBox comboBox5;
        public System.Windows.Forms.RadioButton radioButton1;
        public System.Windows.Forms.CheckBox checkBox3;
        public System.Windows.Forms.RadioButton radioButton2;
        public System.Windows.Forms.RadioButton radioButton3;
        public System.Windows.Forms.RadioButton radioButton4;
        #endregion

        /// <summary>
        /// Controls declared after the control region follow the same rules. Reference fields are
        /// null until assigned, and public ones are reachable from other classes.
        /// </summary>
        public ComboBox we_cmbxAlphaInter;
		public CheckBox tr_cbxUseNormalizingTransformationOrContinueParametric;
		public CheckBox tr_cbxPlotTransformedValues;
		public CheckBox tr_cbxCIAroundTrendLine;
		public MaskedTextBox tr_mtbxAlpha;
		public CheckBox tr_cbxUseModifiedAlpha;
		public MaskedTextBox tr_mtbxPercentCI;
		public MaskedTextBox pl_mtbxOverrideKappa;
		private Label pl_lblOverrideKappa;
		/// <summary>
		/// Tukey settings: a multiplier box and a transform check box for the normal case and the
		/// non-normal case each. Stop, Continue and Tukeys-if-non-normal radio buttons choose what
		/// applies when data are not normal.
		/// </summary>
		public MaskedTextBox ot_mtbxTukeysNonNormalMultiplier;
		public CheckBox ot_cbxTukeysNonNormalTransform;
		private Label label20;
		public RadioButton ot_rbtnTukeysIfNonNormal;
		public RadioButton ot_rbtnContinueIfNonNormal;
		public RadioButton ot_rbtnStopIfNonNormal;
		public RadioButton ot_rbtnTukeys;
		public CheckBox ot_cbxTukeysTransform;
		public MaskedTextBox ot_mtbxTukeysMultiplier;
		private Label label17;
		private Label ot_lblRosnersAlpha;
		public CheckBox ot_cbxMannWCombineBackgroundWells;
		/// <summary>
		/// The conf_ and tr_ groups each pair a LimitEachWellTo check box with a
		/// LimitEachWellToThis ComboBox. The ComboBox keeps its selection while the check box is
		/// cleared.
		/// </summary>
		public CheckBox conf_cbxLimitEachWellTo;
		public ComboBox conf_cmbxLimitEachWellToThis;
		public ComboBox tr_cmbxLimitEachWellToThis;
		public CheckBox tr_cbxLimitEachWellTo;
		public CheckBox tr_cbxOnlyWhenTrendIsSignificant;
		public CheckBox tr_cbxIncludeTextOnInteractionWithLimitLines;
		public CheckBox cbxPageBreakBetweenConstituents;
		public CheckBox cbxBlackLegendText;

		/// <summary>
		/// P/Invoke into gdi32 BitBlt. It copies a rectangle of pixels from the source device
		/// context at (nXSrc, nYSrc) to the destination at (nXDest, nYDest), with size nWidth by
		/// nHeight, combining them by the raster code dwRop. The DLL is loaded on first call.
		/// Handles taken with Graphics.GetHdc must be released with ReleaseHdc before that Graphics
		/// is used again.
		/// </summary>
		[DllImport("gdi32.dll")]
		public static extern long BitBlt(IntPtr hdcDest, int nXDest, int nYDest,
			int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc,
			int nYSrc, int dwRop);
    }
}
