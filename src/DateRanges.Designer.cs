using static System.Windows.Forms.ListView; using static System.Windows.Forms.TreeView; using static System.Windows.Forms.ListViewItem; using System.ComponentModel; using System.Windows.Forms; using System.Drawing;

namespace Belrilin {
	/// <summary> 
	/// Interface for users to create, remove, modify, load and save date ranges for intrawell; overall; and a collection for restricting all analyses
	/// </summary>
	public partial class DateRanges : Form {
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(DateRanges));
			this.treeviewGroup = new MyTreeView();
			this.treeViewMenuStripWells = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.treeViewMenuStripWell_Check = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStripWell_Check_Above = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStripWell_Check_Below = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStripWell_Check_thisWellForAllConstituents = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStripWell_UnCheck = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStripWell_UnCheck_Above = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStripWell_UnCheck_Below = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStripWell_Uncheck_thisWellForAllConstituents = new System.Windows.Forms.ToolStripMenuItem();
			this.btnSetBackground = new System.Windows.Forms.Button();
			this.cmbxStartDate = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.cmbxEndDate = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.btnPrint = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.btnSetOverall = new System.Windows.Forms.Button();
			this.lblStatus = new System.Windows.Forms.Label();
			this.btnOther = new System.Windows.Forms.Button();
			this.btnSaveAs = new System.Windows.Forms.Button();
			this.btnLoadSaved = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.otherMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.otherMenuStrip_Check = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Check_Everything = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator37 = new System.Windows.Forms.ToolStripSeparator();
			this.otherMenuStrip_Check_Where = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Check_Where_Constituent = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Check_Where_Constituent_IsDetect = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InBackgroundWells = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSample = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSampleAndNotPreviously = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InBackgroundWells_GreaterThan = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InBackgroundWells_LessThan = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InLeachate = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InLeachate_InMostRecentSample = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InLeachate_InMostRecentSampleAndNotPreviously = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InLeachate_GreaterThan = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InLeachate_LessThan = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Check_Where_Constituent_IsNonDetect = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackgroundWells = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackground_InMostRecentSample = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackground_InMostRecentSampleAndNotPreviously = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackground_GreaterThan = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackground_LessThan = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem35 = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSample = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem38 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem40 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem41 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator27 = new System.Windows.Forms.ToolStripSeparator();
			this.otherMenuStrip_Check_Where_Constituent_IsVoc = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Check_Where_Constituent_IsNotVOC = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Check_Where_Pair = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Check_Where_Pair_IsDetect = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Check_Where_Pair_IsDetect_InMostRecentSample = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Check_Where_Pair_IsDetect_InMostRecentSampleAndNotPreviously = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Check_Where_Pair_IsDetect_GreaterThan = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Check_Where_Pair_IsDetect_LessThan = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Check_Where_Pair_IsNonDetect = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Check_Where_Pair_IsNonDetect_InMostRecentSample = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Check_Where_Pair_IsNonDetect_InMostRecentSampleAndNotPreviously = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Check_Where_Pair_IsNonDetect_GreaterThan = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Check_Where_Pair_IsNonDetect_LessThan = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator28 = new System.Windows.Forms.ToolStripSeparator();
			this.otherMenuStrip_Check_Where_Pair_IsSignificantInSummaryTable = new System.Windows.Forms.ToolStripMenuItem();
			this.noSummaryTablesExistToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Check_Where_Pair_IsNotSignificantInSummaryTable = new System.Windows.Forms.ToolStripMenuItem();
			this.noSummaryTablesExistToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator30 = new System.Windows.Forms.ToolStripSeparator();
			this.otherMenuStrip_Check_Where_Pair_IsSelectedInView = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Check_Where_Pair_IsNotSelectedInView = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator31 = new System.Windows.Forms.ToolStripSeparator();
			this.otherMenuStrip_Check_Where_Pair_HasDataOnDate = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Check_Where_Pair_HasNoDataOnDate = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Uncheck = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Uncheck_Everything = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator36 = new System.Windows.Forms.ToolStripSeparator();
			this.otherMenuStrip_Uncheck_Where = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Uncheck_Where_Constituent = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InBackgroundWells = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSample = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSampleAndNotPreviously = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InBackgroundWells_GreaterThan = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InBackgroundWells_LessThan = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InLeachate = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InLeachate_InMostRecentSample = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InLeachate_InMostRecentSampleAndNotPreviously = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InLeachate_GreaterThan = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InLeachate_LessThan = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InBackgroundWells = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_UnCheck_Where_Constituent_IsNonDetect_InBackground_InMostRecentSample = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_UnCheck_Where_Constituent_IsNonDetect_InBackground_InMostRecentSampleAndNotPreviously = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_UnCheck_Where_Constituent_IsNonDetect_InBackground_GreaterThan = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_UnCheck_Where_Constituent_IsNonDetect_InBackground_LessThan = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect_InLeachate = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSample = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSampleAndNotPreviously = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect_InLeachate_GreaterThan = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect_InLeachate_LessThan = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator32 = new System.Windows.Forms.ToolStripSeparator();
			this.otherMenuStrip_Uncheck_Where_Constituent_IsVOC = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Uncheck_Where_Constituent_IsNotVOC = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Uncheck_Where_Pair = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Uncheck_Where_Pair_IsDetect = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Uncheck_Where_Pair_IsDetect_InMostRecentSample = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Uncheck_Where_Pair_IsDetect_InMostRecentSampleAndNotPreviously = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Uncheck_Where_Pair_IsDetect_GreaterThan = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Uncheck_Where_Pair_IsDetect_LessThan = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Uncheck_Where_Pair_IsNonDetect = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Uncheck_Where_Pair_IsNonDetect_InMostRecentSample = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Uncheck_Where_Pair_IsNonDetect_InMostRecentSampleAndNotPreviously = new System.Windows.Forms.ToolStripMenuItem();
			this.treeVieotherMenuStrip_Uncheck_Where_Pair_IsNonDetect_GreaterThan = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Uncheck_Where_Pair_IsNonDetect_LessThan = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator33 = new System.Windows.Forms.ToolStripSeparator();
			this.otherMenuStrip_Uncheck_Where_Pair_IsSignificantInSummaryTable = new System.Windows.Forms.ToolStripMenuItem();
			this.noSummaryTablesExistToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Uncheck_Where_Pair_IsNotSignificantInSummaryTable = new System.Windows.Forms.ToolStripMenuItem();
			this.noSummaryTablesExistToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator34 = new System.Windows.Forms.ToolStripSeparator();
			this.otherMenuStrip_Uncheck_Where_Pair_IsSelectedInView = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Uncheck_Where_Pair_IsNotSelectedInView = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator35 = new System.Windows.Forms.ToolStripSeparator();
			this.otherMenuStrip_Uncheck_Where_Pair_HasDataOnDate = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Uncheck_Where_Pair_HasNoDataOnDate = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip2_InvertSelections_Wells = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.treeViewMenuStrip2_ExpandAll = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip2_CollapseAll = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.otherMenuStrip_RemoveTrends = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_BackgroundEqOverall = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_OverallEqBackground = new System.Windows.Forms.ToolStripMenuItem();
			this.otherMenuStrip_Replace = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.otherMenuStrip_RemoveDateRanges = new System.Windows.Forms.ToolStripMenuItem();
			this.backgroundToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem_RemoveDateRanges_Background_WhereChecked = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem_RemoveDateRanges_Background_ALL = new System.Windows.Forms.ToolStripMenuItem();
			this.overallToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem_RemoveDateRanges_Overall_WhereChecked = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem_RemoveDateRanges_Overall_ALL = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.treeViewMenuStrip_InvertSelections_Wells = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator29 = new System.Windows.Forms.ToolStripSeparator();
			this.treeViewMenuStrip_ExpandAll = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewMenuStrip_CollapseAll = new System.Windows.Forms.ToolStripMenuItem();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.btnClose = new System.Windows.Forms.Button();
			this.treeViewMenuStripWells.SuspendLayout();
			this.otherMenuStrip.SuspendLayout();
			this.treeViewMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// treeviewGroup
			// 
			this.treeviewGroup.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right);
			this.treeviewGroup.CheckBoxes = true;
			this.treeviewGroup.FullRowSelect = true;
			this.treeviewGroup.Location = new System.Drawing.Point(12, 67);
			this.treeviewGroup.Name = "treeviewGroup";
			this.treeviewGroup.Size = new System.Drawing.Size(658, 389);
			this.treeviewGroup.TabIndex = 23;
			this.toolTip1.SetToolTip(this.treeviewGroup, "click plus sign to show checked state of wells");
			this.treeviewGroup.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeviewGroup_AfterCheck);
			this.treeviewGroup.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeviewGroup_MouseDown);
			// 
			// treeViewMenuStripWells
			// 
			this.treeViewMenuStripWells.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.treeViewMenuStripWell_Check,
            this.treeViewMenuStripWell_UnCheck});
			this.treeViewMenuStripWells.Name = "wellMenuStrip";
			this.treeViewMenuStripWells.Size = new System.Drawing.Size(121, 48);
			this.treeViewMenuStripWells.Opened += new System.EventHandler(this.otherMenuStrip_Opened);
			// 
			// treeViewMenuStripWell_Check
			// 
			this.treeViewMenuStripWell_Check.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.treeViewMenuStripWell_Check_Above,
            this.treeViewMenuStripWell_Check_Below,
            this.treeViewMenuStripWell_Check_thisWellForAllConstituents});
			this.treeViewMenuStripWell_Check.Name = "treeViewMenuStripWell_Check";
			this.treeViewMenuStripWell_Check.Size = new System.Drawing.Size(120, 22);
			this.treeViewMenuStripWell_Check.Text = "&Check";
			// 
			// treeViewMenuStripWell_Check_Above
			// 
			this.treeViewMenuStripWell_Check_Above.Name = "treeViewMenuStripWell_Check_Above";
			this.treeViewMenuStripWell_Check_Above.Size = new System.Drawing.Size(226, 22);
			this.treeViewMenuStripWell_Check_Above.Text = "&Above";
			this.treeViewMenuStripWell_Check_Above.ToolTipText = "within this constituent";
			this.treeViewMenuStripWell_Check_Above.Click += new System.EventHandler(this.mnuTreeViewWell_Click);
			// 
			// treeViewMenuStripWell_Check_Below
			// 
			this.treeViewMenuStripWell_Check_Below.Name = "treeViewMenuStripWell_Check_Below";
			this.treeViewMenuStripWell_Check_Below.Size = new System.Drawing.Size(226, 22);
			this.treeViewMenuStripWell_Check_Below.Text = "&Below";
			this.treeViewMenuStripWell_Check_Below.ToolTipText = "within this constituent";
			this.treeViewMenuStripWell_Check_Below.Click += new System.EventHandler(this.mnuTreeViewWell_Click);
			// 
			// treeViewMenuStripWell_Check_thisWellForAllConstituents
			// 
			this.treeViewMenuStripWell_Check_thisWellForAllConstituents.Name = "treeViewMenuStripWell_Check_thisWellForAllConstituents";
			this.treeViewMenuStripWell_Check_thisWellForAllConstituents.Size = new System.Drawing.Size(226, 22);
			this.treeViewMenuStripWell_Check_thisWellForAllConstituents.Text = "&This Well for All Constituents";
			this.treeViewMenuStripWell_Check_thisWellForAllConstituents.Click += new System.EventHandler(this.mnuTreeViewWell_Click);
			// 
			// treeViewMenuStripWell_UnCheck
			// 
			this.treeViewMenuStripWell_UnCheck.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.treeViewMenuStripWell_UnCheck_Above,
            this.treeViewMenuStripWell_UnCheck_Below,
            this.treeViewMenuStripWell_Uncheck_thisWellForAllConstituents});
			this.treeViewMenuStripWell_UnCheck.Name = "treeViewMenuStripWell_UnCheck";
			this.treeViewMenuStripWell_UnCheck.Size = new System.Drawing.Size(120, 22);
			this.treeViewMenuStripWell_UnCheck.Text = "&Uncheck";
			// 
			// treeViewMenuStripWell_UnCheck_Above
			// 
			this.treeViewMenuStripWell_UnCheck_Above.Name = "treeViewMenuStripWell_UnCheck_Above";
			this.treeViewMenuStripWell_UnCheck_Above.Size = new System.Drawing.Size(226, 22);
			this.treeViewMenuStripWell_UnCheck_Above.Text = "&Above";
			this.treeViewMenuStripWell_UnCheck_Above.ToolTipText = "within this constituent";
			this.treeViewMenuStripWell_UnCheck_Above.Click += new System.EventHandler(this.mnuTreeViewWell_Click);
			// 
			// treeViewMenuStripWell_UnCheck_Below
			// 
			this.treeViewMenuStripWell_UnCheck_Below.Name = "treeViewMenuStripWell_UnCheck_Below";
			this.treeViewMenuStripWell_UnCheck_Below.Size = new System.Drawing.Size(226, 22);
			this.treeViewMenuStripWell_UnCheck_Below.Text = "&Below";
			this.treeViewMenuStripWell_UnCheck_Below.ToolTipText = "within this constituent";
			this.treeViewMenuStripWell_UnCheck_Below.Click += new System.EventHandler(this.mnuTreeViewWell_Click);
			// 
			// treeViewMenuStripWell_Uncheck_thisWellForAllConstituents
			// 
			this.treeViewMenuStripWell_Uncheck_thisWellForAllConstituents.Name = "treeViewMenuStripWell_Uncheck_thisWellForAllConstituents";
			this.treeViewMenuStripWell_Uncheck_thisWellForAllConstituents.Size = new System.Drawing.Size(226, 22);
			this.treeViewMenuStripWell_Uncheck_thisWellForAllConstituents.Text = "&This Well for All Constituents";
			this.treeViewMenuStripWell_Uncheck_thisWellForAllConstituents.Click += new System.EventHandler(this.mnuTreeViewWell_Click);
			// 
			// btnSetBackground
			// 
			this.btnSetBackground.Location = new System.Drawing.Point(283, 40);
			this.btnSetBackground.Name = "btnSetBackground";
			this.btnSetBackground.Size = new System.Drawing.Size(177, 23);
			this.btnSetBackground.TabIndex = 29;
			this.btnSetBackground.Text = "Set Background Where Checked";
			this.toolTip1.SetToolTip(this.btnSetBackground, "background date ranges are used to define intra-well background");
			this.btnSetBackground.UseVisualStyleBackColor = true;
			this.btnSetBackground.Click += new System.EventHandler(this.btnSetBackground_Click);
			// 
			// cmbxStartDate
			// 
			this.cmbxStartDate.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cmbxStartDate.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cmbxStartDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbxStartDate.FormattingEnabled = true;
			this.cmbxStartDate.Location = new System.Drawing.Point(42, 40);
			this.cmbxStartDate.MaxDropDownItems = 20;
			this.cmbxStartDate.Name = "cmbxStartDate";
			this.cmbxStartDate.Size = new System.Drawing.Size(99, 21);
			this.cmbxStartDate.TabIndex = 42;
			this.cmbxStartDate.SelectedIndexChanged += new System.EventHandler(this.cmbxStartDate_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(10, 45);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(32, 13);
			this.label3.TabIndex = 43;
			this.label3.Text = "Start:";
			// 
			// cmbxEndDate
			// 
			this.cmbxEndDate.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cmbxEndDate.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cmbxEndDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbxEndDate.FormattingEnabled = true;
			this.cmbxEndDate.Location = new System.Drawing.Point(175, 40);
			this.cmbxEndDate.MaxDropDownItems = 20;
			this.cmbxEndDate.Name = "cmbxEndDate";
			this.cmbxEndDate.Size = new System.Drawing.Size(99, 21);
			this.cmbxEndDate.TabIndex = 44;
			this.cmbxEndDate.SelectedIndexChanged += new System.EventHandler(this.cmbxEndDate_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(146, 45);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(29, 13);
			this.label1.TabIndex = 45;
			this.label1.Text = "End:";
			// 
			// btnPrint
			// 
			this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPrint.Location = new System.Drawing.Point(301, 459);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(112, 21);
			this.btnPrint.TabIndex = 46;
			this.btnPrint.Text = "View/Print Report...";
			this.btnPrint.UseVisualStyleBackColor = true;
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// toolTip1
			// 
			this.toolTip1.AutoPopDelay = 10000;
			this.toolTip1.InitialDelay = 500;
			this.toolTip1.ReshowDelay = 100;
			// 
			// btnSetOverall
			// 
			this.btnSetOverall.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSetOverall.Location = new System.Drawing.Point(463, 40);
			this.btnSetOverall.Name = "btnSetOverall";
			this.btnSetOverall.Size = new System.Drawing.Size(130, 21);
			this.btnSetOverall.TabIndex = 49;
			this.btnSetOverall.Text = "Set Overall Where Checked";
			this.toolTip1.SetToolTip(this.btnSetOverall, "overall date ranges are used to include/exclude data in all analyses");
			this.btnSetOverall.UseVisualStyleBackColor = true;
			this.btnSetOverall.Click += new System.EventHandler(this.btnSetOverall_Click);
			// 
			// lblStatus
			// 
			this.lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblStatus.AutoSize = true;
			this.lblStatus.Location = new System.Drawing.Point(9, 463);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(207, 13);
			this.lblStatus.TabIndex = 47;
			this.lblStatus.Text = "4 of 2000 MP/Const date ranges assigned";
			// 
			// btnOther
			// 
			this.btnOther.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOther.Enabled = false;
			this.btnOther.Location = new System.Drawing.Point(243, 459);
			this.btnOther.Name = "btnOther";
			this.btnOther.Size = new System.Drawing.Size(57, 21);
			this.btnOther.TabIndex = 48;
			this.btnOther.Text = "Other>>";
			this.btnOther.UseVisualStyleBackColor = true;
			this.btnOther.Click += new System.EventHandler(this.btnOther_Click);
			// 
			// btnSaveAs
			// 
			this.btnSaveAs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSaveAs.Location = new System.Drawing.Point(414, 459);
			this.btnSaveAs.Name = "btnSaveAs";
			this.btnSaveAs.Size = new System.Drawing.Size(110, 21);
			this.btnSaveAs.TabIndex = 50;
			this.btnSaveAs.Text = "Save Ranges As...";
			this.btnSaveAs.UseVisualStyleBackColor = true;
			this.btnSaveAs.Click += new System.EventHandler(this.btnSaveAs_Click);
			// 
			// btnLoadSaved
			// 
			this.btnLoadSaved.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnLoadSaved.Location = new System.Drawing.Point(525, 459);
			this.btnLoadSaved.Name = "btnLoadSaved";
			this.btnLoadSaved.Size = new System.Drawing.Size(88, 21);
			this.btnLoadSaved.TabIndex = 51;
			this.btnLoadSaved.Text = "Load Saved...";
			this.btnLoadSaved.UseVisualStyleBackColor = true;
			this.btnLoadSaved.Click += new System.EventHandler(this.btnLoadSaved_Click);
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSave.Enabled = false;
			this.btnSave.Location = new System.Drawing.Point(629, 38);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(45, 23);
			this.btnSave.TabIndex = 52;
			this.btnSave.Text = "Save";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// otherMenuStrip
			// 
			this.otherMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.otherMenuStrip_Check,
            this.otherMenuStrip_Uncheck,
            this.treeViewMenuStrip2_InvertSelections_Wells,
            this.toolStripSeparator3,
            this.treeViewMenuStrip2_ExpandAll,
            this.treeViewMenuStrip2_CollapseAll,
            this.toolStripSeparator2,
            this.otherMenuStrip_RemoveTrends,
            this.otherMenuStrip_BackgroundEqOverall,
            this.otherMenuStrip_OverallEqBackground,
            this.otherMenuStrip_Replace,
            this.toolStripSeparator4,
            this.otherMenuStrip_RemoveDateRanges});
			this.otherMenuStrip.Name = "wellMenuStrip";
			this.otherMenuStrip.Size = new System.Drawing.Size(186, 242);
			this.otherMenuStrip.Opened += new System.EventHandler(this.otherMenuStrip_Opened);
			// 
			// otherMenuStrip_Check
			// 
			this.otherMenuStrip_Check.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.otherMenuStrip_Check_Everything,
            this.toolStripSeparator37,
            this.otherMenuStrip_Check_Where});
			this.otherMenuStrip_Check.Name = "otherMenuStrip_Check";
			this.otherMenuStrip_Check.Size = new System.Drawing.Size(185, 22);
			this.otherMenuStrip_Check.Text = "C&heck";
			// 
			// otherMenuStrip_Check_Everything
			// 
			this.otherMenuStrip_Check_Everything.Name = "otherMenuStrip_Check_Everything";
			this.otherMenuStrip_Check_Everything.Size = new System.Drawing.Size(130, 22);
			this.otherMenuStrip_Check_Everything.Text = "&Everything";
			this.otherMenuStrip_Check_Everything.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// toolStripSeparator37
			// 
			this.toolStripSeparator37.Name = "toolStripSeparator37";
			this.toolStripSeparator37.Size = new System.Drawing.Size(127, 6);
			// 
			// otherMenuStrip_Check_Where
			// 
			this.otherMenuStrip_Check_Where.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.otherMenuStrip_Check_Where_Constituent,
            this.otherMenuStrip_Check_Where_Pair});
			this.otherMenuStrip_Check_Where.Name = "otherMenuStrip_Check_Where";
			this.otherMenuStrip_Check_Where.Size = new System.Drawing.Size(130, 22);
			this.otherMenuStrip_Check_Where.Text = "&Where";
			// 
			// otherMenuStrip_Check_Where_Constituent
			// 
			this.otherMenuStrip_Check_Where_Constituent.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.otherMenuStrip_Check_Where_Constituent_IsDetect,
            this.otherMenuStrip_Check_Where_Constituent_IsNonDetect,
            this.toolStripSeparator27,
            this.otherMenuStrip_Check_Where_Constituent_IsVoc,
            this.otherMenuStrip_Check_Where_Constituent_IsNotVOC});
			this.otherMenuStrip_Check_Where_Constituent.Name = "otherMenuStrip_Check_Where_Constituent";
			this.otherMenuStrip_Check_Where_Constituent.Size = new System.Drawing.Size(187, 22);
			this.otherMenuStrip_Check_Where_Constituent.Text = "&Constituent";
			// 
			// otherMenuStrip_Check_Where_Constituent_IsDetect
			// 
			this.otherMenuStrip_Check_Where_Constituent_IsDetect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.otherMenuStrip_Check_Where_Constituent_IsDetect_InBackgroundWells,
            this.otherMenuStrip_Check_Where_Constituent_IsDetect_InLeachate});
			this.otherMenuStrip_Check_Where_Constituent_IsDetect.Name = "otherMenuStrip_Check_Where_Constituent_IsDetect";
			this.otherMenuStrip_Check_Where_Constituent_IsDetect.Size = new System.Drawing.Size(314, 22);
			this.otherMenuStrip_Check_Where_Constituent_IsDetect.Text = "Is &Detect";
			// 
			// otherMenuStrip_Check_Where_Constituent_IsDetect_InBackgroundWells
			// 
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InBackgroundWells.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.otherMenuStrip_Check_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSample,
            this.otherMenuStrip_Check_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSampleAndNotPreviously,
            this.otherMenuStrip_Check_Where_Constituent_IsDetect_InBackgroundWells_GreaterThan,
            this.otherMenuStrip_Check_Where_Constituent_IsDetect_InBackgroundWells_LessThan});
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InBackgroundWells.Name = "otherMenuStrip_Check_Where_Constituent_IsDetect_InBackgroundWells";
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InBackgroundWells.Size = new System.Drawing.Size(182, 22);
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InBackgroundWells.Text = "In &Background Wells";
			// 
			// otherMenuStrip_Check_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSample
			// 
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSample.Name = "otherMenuStrip_Check_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSample";
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSample.Size = new System.Drawing.Size(298, 22);
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSample.Text = "In Most &Recent Sample";
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSample.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// otherMenuStrip_Check_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSampleAndNotPreviously
			// 
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSampleAndNotPreviously.Name = "otherMenuStrip_Check_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSam" +
				"pleAndNotPreviously";
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSampleAndNotPreviously.Size = new System.Drawing.Size(298, 22);
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSampleAndNotPreviously.Text = "In Most Recent Sample and &Not Previously";
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSampleAndNotPreviously.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// otherMenuStrip_Check_Where_Constituent_IsDetect_InBackgroundWells_GreaterThan
			// 
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InBackgroundWells_GreaterThan.Name = "otherMenuStrip_Check_Where_Constituent_IsDetect_InBackgroundWells_GreaterThan";
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InBackgroundWells_GreaterThan.Size = new System.Drawing.Size(298, 22);
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InBackgroundWells_GreaterThan.Text = "&Greater than ___%...";
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InBackgroundWells_GreaterThan.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// otherMenuStrip_Check_Where_Constituent_IsDetect_InBackgroundWells_LessThan
			// 
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InBackgroundWells_LessThan.Name = "otherMenuStrip_Check_Where_Constituent_IsDetect_InBackgroundWells_LessThan";
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InBackgroundWells_LessThan.Size = new System.Drawing.Size(298, 22);
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InBackgroundWells_LessThan.Text = "&Less than ___%...";
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InBackgroundWells_LessThan.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// otherMenuStrip_Check_Where_Constituent_IsDetect_InLeachate
			// 
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InLeachate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.otherMenuStrip_Check_Where_Constituent_IsDetect_InLeachate_InMostRecentSample,
            this.otherMenuStrip_Check_Where_Constituent_IsDetect_InLeachate_InMostRecentSampleAndNotPreviously,
            this.otherMenuStrip_Check_Where_Constituent_IsDetect_InLeachate_GreaterThan,
            this.otherMenuStrip_Check_Where_Constituent_IsDetect_InLeachate_LessThan});
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InLeachate.Name = "otherMenuStrip_Check_Where_Constituent_IsDetect_InLeachate";
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InLeachate.Size = new System.Drawing.Size(182, 22);
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InLeachate.Text = "In &Leachate";
			// 
			// otherMenuStrip_Check_Where_Constituent_IsDetect_InLeachate_InMostRecentSample
			// 
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InLeachate_InMostRecentSample.Name = "otherMenuStrip_Check_Where_Constituent_IsDetect_InLeachate_InMostRecentSample";
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InLeachate_InMostRecentSample.Size = new System.Drawing.Size(298, 22);
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InLeachate_InMostRecentSample.Text = "In Most &Recent Sample";
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InLeachate_InMostRecentSample.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// otherMenuStrip_Check_Where_Constituent_IsDetect_InLeachate_InMostRecentSampleAndNotPreviously
			// 
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InLeachate_InMostRecentSampleAndNotPreviously.Name = "otherMenuStrip_Check_Where_Constituent_IsDetect_InLeachate_InMostRecentSampleAndN" +
				"otPreviously";
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InLeachate_InMostRecentSampleAndNotPreviously.Size = new System.Drawing.Size(298, 22);
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InLeachate_InMostRecentSampleAndNotPreviously.Text = "In Most Recent Sample and &Not Previously";
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InLeachate_InMostRecentSampleAndNotPreviously.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// otherMenuStrip_Check_Where_Constituent_IsDetect_InLeachate_GreaterThan
			// 
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InLeachate_GreaterThan.Name = "otherMenuStrip_Check_Where_Constituent_IsDetect_InLeachate_GreaterThan";
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InLeachate_GreaterThan.Size = new System.Drawing.Size(298, 22);
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InLeachate_GreaterThan.Text = "&Greater than ___%...";
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InLeachate_GreaterThan.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// otherMenuStrip_Check_Where_Constituent_IsDetect_InLeachate_LessThan
			// 
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InLeachate_LessThan.Name = "otherMenuStrip_Check_Where_Constituent_IsDetect_InLeachate_LessThan";
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InLeachate_LessThan.Size = new System.Drawing.Size(298, 22);
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InLeachate_LessThan.Text = "&Less than ___%...";
			this.otherMenuStrip_Check_Where_Constituent_IsDetect_InLeachate_LessThan.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// otherMenuStrip_Check_Where_Constituent_IsNonDetect
			// 
			this.otherMenuStrip_Check_Where_Constituent_IsNonDetect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackgroundWells,
            this.toolStripMenuItem35});
			this.otherMenuStrip_Check_Where_Constituent_IsNonDetect.Name = "otherMenuStrip_Check_Where_Constituent_IsNonDetect";
			this.otherMenuStrip_Check_Where_Constituent_IsNonDetect.Size = new System.Drawing.Size(314, 22);
			this.otherMenuStrip_Check_Where_Constituent_IsNonDetect.Text = "Is &Non-Detect";
			// 
			// treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackgroundWells
			// 
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackgroundWells.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackground_InMostRecentSample,
            this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackground_InMostRecentSampleAndNotPreviously,
            this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackground_GreaterThan,
            this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackground_LessThan});
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackgroundWells.Name = "treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackgroundWells";
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackgroundWells.Size = new System.Drawing.Size(182, 22);
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackgroundWells.Text = "In &Background Wells";
			// 
			// treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackground_InMostRecentSample
			// 
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackground_InMostRecentSample.Name = "treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackground_InMostRecentS" +
				"ample";
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackground_InMostRecentSample.Size = new System.Drawing.Size(298, 22);
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackground_InMostRecentSample.Text = "In Most &Recent Sample";
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackground_InMostRecentSample.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackground_InMostRecentSampleAndNotPreviously
			// 
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackground_InMostRecentSampleAndNotPreviously.Name = "treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackground_InMostRecentS" +
				"ampleAndNotPreviously";
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackground_InMostRecentSampleAndNotPreviously.Size = new System.Drawing.Size(298, 22);
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackground_InMostRecentSampleAndNotPreviously.Text = "In Most Recent Sample and &Not Previously";
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackground_InMostRecentSampleAndNotPreviously.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackground_GreaterThan
			// 
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackground_GreaterThan.Name = "treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackground_GreaterThan";
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackground_GreaterThan.Size = new System.Drawing.Size(298, 22);
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackground_GreaterThan.Text = "&Greater than ___%...";
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackground_GreaterThan.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackground_LessThan
			// 
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackground_LessThan.Name = "treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackground_LessThan";
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackground_LessThan.Size = new System.Drawing.Size(298, 22);
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackground_LessThan.Text = "&Less than ___%...";
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackground_LessThan.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// toolStripMenuItem35
			// 
			this.toolStripMenuItem35.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSample,
            this.toolStripMenuItem38,
            this.toolStripMenuItem40,
            this.toolStripMenuItem41});
			this.toolStripMenuItem35.Name = "toolStripMenuItem35";
			this.toolStripMenuItem35.Size = new System.Drawing.Size(182, 22);
			this.toolStripMenuItem35.Text = "In &Leachate";
			// 
			// treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSample
			// 
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSample.Name = "treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSam" +
				"ple";
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSample.Size = new System.Drawing.Size(298, 22);
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSample.Text = "In Most &Recent Sample";
			this.treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSample.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// toolStripMenuItem38
			// 
			this.toolStripMenuItem38.Name = "toolStripMenuItem38";
			this.toolStripMenuItem38.Size = new System.Drawing.Size(298, 22);
			this.toolStripMenuItem38.Text = "In Most Recent Sample and &Not Previously";
			this.toolStripMenuItem38.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// toolStripMenuItem40
			// 
			this.toolStripMenuItem40.Name = "toolStripMenuItem40";
			this.toolStripMenuItem40.Size = new System.Drawing.Size(298, 22);
			this.toolStripMenuItem40.Text = "&Greater than ___%...";
			this.toolStripMenuItem40.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// toolStripMenuItem41
			// 
			this.toolStripMenuItem41.Name = "toolStripMenuItem41";
			this.toolStripMenuItem41.Size = new System.Drawing.Size(298, 22);
			this.toolStripMenuItem41.Text = "&Less than ___%...";
			this.toolStripMenuItem41.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// toolStripSeparator27
			// 
			this.toolStripSeparator27.Name = "toolStripSeparator27";
			this.toolStripSeparator27.Size = new System.Drawing.Size(311, 6);
			// 
			// otherMenuStrip_Check_Where_Constituent_IsVoc
			// 
			this.otherMenuStrip_Check_Where_Constituent_IsVoc.Name = "otherMenuStrip_Check_Where_Constituent_IsVoc";
			this.otherMenuStrip_Check_Where_Constituent_IsVoc.Size = new System.Drawing.Size(314, 22);
			this.otherMenuStrip_Check_Where_Constituent_IsVoc.Text = "Is &VOC per definitions file util\\not_voc.txt";
			this.otherMenuStrip_Check_Where_Constituent_IsVoc.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// otherMenuStrip_Check_Where_Constituent_IsNotVOC
			// 
			this.otherMenuStrip_Check_Where_Constituent_IsNotVOC.Name = "otherMenuStrip_Check_Where_Constituent_IsNotVOC";
			this.otherMenuStrip_Check_Where_Constituent_IsNotVOC.Size = new System.Drawing.Size(314, 22);
			this.otherMenuStrip_Check_Where_Constituent_IsNotVOC.Text = "Is N&ot VOC per definitions file util\\not_voc.txt";
			this.otherMenuStrip_Check_Where_Constituent_IsNotVOC.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// otherMenuStrip_Check_Where_Pair
			// 
			this.otherMenuStrip_Check_Where_Pair.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.otherMenuStrip_Check_Where_Pair_IsDetect,
            this.otherMenuStrip_Check_Where_Pair_IsNonDetect,
            this.toolStripSeparator28,
            this.otherMenuStrip_Check_Where_Pair_IsSignificantInSummaryTable,
            this.otherMenuStrip_Check_Where_Pair_IsNotSignificantInSummaryTable,
            this.toolStripSeparator30,
            this.otherMenuStrip_Check_Where_Pair_IsSelectedInView,
            this.otherMenuStrip_Check_Where_Pair_IsNotSelectedInView,
            this.toolStripSeparator31,
            this.otherMenuStrip_Check_Where_Pair_HasDataOnDate,
            this.otherMenuStrip_Check_Where_Pair_HasNoDataOnDate});
			this.otherMenuStrip_Check_Where_Pair.Name = "otherMenuStrip_Check_Where_Pair";
			this.otherMenuStrip_Check_Where_Pair.Size = new System.Drawing.Size(187, 22);
			this.otherMenuStrip_Check_Where_Pair.Text = "Constituent/Well &Pair";
			// 
			// otherMenuStrip_Check_Where_Pair_IsDetect
			// 
			this.otherMenuStrip_Check_Where_Pair_IsDetect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.otherMenuStrip_Check_Where_Pair_IsDetect_InMostRecentSample,
            this.otherMenuStrip_Check_Where_Pair_IsDetect_InMostRecentSampleAndNotPreviously,
            this.otherMenuStrip_Check_Where_Pair_IsDetect_GreaterThan,
            this.otherMenuStrip_Check_Where_Pair_IsDetect_LessThan});
			this.otherMenuStrip_Check_Where_Pair_IsDetect.Name = "otherMenuStrip_Check_Where_Pair_IsDetect";
			this.otherMenuStrip_Check_Where_Pair_IsDetect.Size = new System.Drawing.Size(276, 22);
			this.otherMenuStrip_Check_Where_Pair_IsDetect.Text = "Is &Detect";
			// 
			// otherMenuStrip_Check_Where_Pair_IsDetect_InMostRecentSample
			// 
			this.otherMenuStrip_Check_Where_Pair_IsDetect_InMostRecentSample.Name = "otherMenuStrip_Check_Where_Pair_IsDetect_InMostRecentSample";
			this.otherMenuStrip_Check_Where_Pair_IsDetect_InMostRecentSample.Size = new System.Drawing.Size(298, 22);
			this.otherMenuStrip_Check_Where_Pair_IsDetect_InMostRecentSample.Text = "In Most &Recent Sample";
			this.otherMenuStrip_Check_Where_Pair_IsDetect_InMostRecentSample.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// otherMenuStrip_Check_Where_Pair_IsDetect_InMostRecentSampleAndNotPreviously
			// 
			this.otherMenuStrip_Check_Where_Pair_IsDetect_InMostRecentSampleAndNotPreviously.Name = "otherMenuStrip_Check_Where_Pair_IsDetect_InMostRecentSampleAndNotPreviously";
			this.otherMenuStrip_Check_Where_Pair_IsDetect_InMostRecentSampleAndNotPreviously.Size = new System.Drawing.Size(298, 22);
			this.otherMenuStrip_Check_Where_Pair_IsDetect_InMostRecentSampleAndNotPreviously.Text = "In Most Recent Sample and &Not Previously";
			this.otherMenuStrip_Check_Where_Pair_IsDetect_InMostRecentSampleAndNotPreviously.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// otherMenuStrip_Check_Where_Pair_IsDetect_GreaterThan
			// 
			this.otherMenuStrip_Check_Where_Pair_IsDetect_GreaterThan.Name = "otherMenuStrip_Check_Where_Pair_IsDetect_GreaterThan";
			this.otherMenuStrip_Check_Where_Pair_IsDetect_GreaterThan.Size = new System.Drawing.Size(298, 22);
			this.otherMenuStrip_Check_Where_Pair_IsDetect_GreaterThan.Text = "&Greater than ___%...";
			this.otherMenuStrip_Check_Where_Pair_IsDetect_GreaterThan.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// otherMenuStrip_Check_Where_Pair_IsDetect_LessThan
			// 
			this.otherMenuStrip_Check_Where_Pair_IsDetect_LessThan.Name = "otherMenuStrip_Check_Where_Pair_IsDetect_LessThan";
			this.otherMenuStrip_Check_Where_Pair_IsDetect_LessThan.Size = new System.Drawing.Size(298, 22);
			this.otherMenuStrip_Check_Where_Pair_IsDetect_LessThan.Text = "&Less than ___%...";
			this.otherMenuStrip_Check_Where_Pair_IsDetect_LessThan.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// otherMenuStrip_Check_Where_Pair_IsNonDetect
			// 
			this.otherMenuStrip_Check_Where_Pair_IsNonDetect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.otherMenuStrip_Check_Where_Pair_IsNonDetect_InMostRecentSample,
            this.otherMenuStrip_Check_Where_Pair_IsNonDetect_InMostRecentSampleAndNotPreviously,
            this.otherMenuStrip_Check_Where_Pair_IsNonDetect_GreaterThan,
            this.otherMenuStrip_Check_Where_Pair_IsNonDetect_LessThan});
			this.otherMenuStrip_Check_Where_Pair_IsNonDetect.Name = "otherMenuStrip_Check_Where_Pair_IsNonDetect";
			this.otherMenuStrip_Check_Where_Pair_IsNonDetect.Size = new System.Drawing.Size(276, 22);
			this.otherMenuStrip_Check_Where_Pair_IsNonDetect.Text = "Is &Non-Detect";
			// 
			// otherMenuStrip_Check_Where_Pair_IsNonDetect_InMostRecentSample
			// 
			this.otherMenuStrip_Check_Where_Pair_IsNonDetect_InMostRecentSample.Name = "otherMenuStrip_Check_Where_Pair_IsNonDetect_InMostRecentSample";
			this.otherMenuStrip_Check_Where_Pair_IsNonDetect_InMostRecentSample.Size = new System.Drawing.Size(298, 22);
			this.otherMenuStrip_Check_Where_Pair_IsNonDetect_InMostRecentSample.Text = "In Most &Recent Sample";
			this.otherMenuStrip_Check_Where_Pair_IsNonDetect_InMostRecentSample.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// otherMenuStrip_Check_Where_Pair_IsNonDetect_InMostRecentSampleAndNotPreviously
			// 
			this.otherMenuStrip_Check_Where_Pair_IsNonDetect_InMostRecentSampleAndNotPreviously.Name = "otherMenuStrip_Check_Where_Pair_IsNonDetect_InMostRecentSampleAndNotPreviously";
			this.otherMenuStrip_Check_Where_Pair_IsNonDetect_InMostRecentSampleAndNotPreviously.Size = new System.Drawing.Size(298, 22);
			this.otherMenuStrip_Check_Where_Pair_IsNonDetect_InMostRecentSampleAndNotPreviously.Text = "In Most Recent Sample and &Not Previously";
			this.otherMenuStrip_Check_Where_Pair_IsNonDetect_InMostRecentSampleAndNotPreviously.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// otherMenuStrip_Check_Where_Pair_IsNonDetect_GreaterThan
			// 
			this.otherMenuStrip_Check_Where_Pair_IsNonDetect_GreaterThan.Name = "otherMenuStrip_Check_Where_Pair_IsNonDetect_GreaterThan";
			this.otherMenuStrip_Check_Where_Pair_IsNonDetect_GreaterThan.Size = new System.Drawing.Size(298, 22);
			this.otherMenuStrip_Check_Where_Pair_IsNonDetect_GreaterThan.Text = "&Greater than ___%...";
			this.otherMenuStrip_Check_Where_Pair_IsNonDetect_GreaterThan.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// otherMenuStrip_Check_Where_Pair_IsNonDetect_LessThan
			// 
			this.otherMenuStrip_Check_Where_Pair_IsNonDetect_LessThan.Name = "otherMenuStrip_Check_Where_Pair_IsNonDetect_LessThan";
			this.otherMenuStrip_Check_Where_Pair_IsNonDetect_LessThan.Size = new System.Drawing.Size(298, 22);
			this.otherMenuStrip_Check_Where_Pair_IsNonDetect_LessThan.Text = "&Less than ___%...";
			this.otherMenuStrip_Check_Where_Pair_IsNonDetect_LessThan.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// toolStripSeparator28
			// 
			this.toolStripSeparator28.Name = "toolStripSeparator28";
			this.toolStripSeparator28.Size = new System.Drawing.Size(273, 6);
			// 
			// otherMenuStrip_Check_Where_Pair_IsSignificantInSummaryTable
			// 
			this.otherMenuStrip_Check_Where_Pair_IsSignificantInSummaryTable.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.noSummaryTablesExistToolStripMenuItem});
			this.otherMenuStrip_Check_Where_Pair_IsSignificantInSummaryTable.Name = "otherMenuStrip_Check_Where_Pair_IsSignificantInSummaryTable";
			this.otherMenuStrip_Check_Where_Pair_IsSignificantInSummaryTable.Size = new System.Drawing.Size(276, 22);
			this.otherMenuStrip_Check_Where_Pair_IsSignificantInSummaryTable.Text = "Is &Significant in Summary Table";
			// 
			// noSummaryTablesExistToolStripMenuItem
			// 
			this.noSummaryTablesExistToolStripMenuItem.Enabled = false;
			this.noSummaryTablesExistToolStripMenuItem.Name = "noSummaryTablesExistToolStripMenuItem";
			this.noSummaryTablesExistToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
			this.noSummaryTablesExistToolStripMenuItem.Text = "No Summary Tables Exist";
			// 
			// otherMenuStrip_Check_Where_Pair_IsNotSignificantInSummaryTable
			// 
			this.otherMenuStrip_Check_Where_Pair_IsNotSignificantInSummaryTable.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.noSummaryTablesExistToolStripMenuItem1});
			this.otherMenuStrip_Check_Where_Pair_IsNotSignificantInSummaryTable.Name = "otherMenuStrip_Check_Where_Pair_IsNotSignificantInSummaryTable";
			this.otherMenuStrip_Check_Where_Pair_IsNotSignificantInSummaryTable.Size = new System.Drawing.Size(276, 22);
			this.otherMenuStrip_Check_Where_Pair_IsNotSignificantInSummaryTable.Text = "Is N&ot Signicant in Summary Table";
			// 
			// noSummaryTablesExistToolStripMenuItem1
			// 
			this.noSummaryTablesExistToolStripMenuItem1.Enabled = false;
			this.noSummaryTablesExistToolStripMenuItem1.Name = "noSummaryTablesExistToolStripMenuItem1";
			this.noSummaryTablesExistToolStripMenuItem1.Size = new System.Drawing.Size(206, 22);
			this.noSummaryTablesExistToolStripMenuItem1.Text = "No Summary Tables Exist";
			// 
			// toolStripSeparator30
			// 
			this.toolStripSeparator30.Name = "toolStripSeparator30";
			this.toolStripSeparator30.Size = new System.Drawing.Size(273, 6);
			// 
			// otherMenuStrip_Check_Where_Pair_IsSelectedInView
			// 
			this.otherMenuStrip_Check_Where_Pair_IsSelectedInView.Name = "otherMenuStrip_Check_Where_Pair_IsSelectedInView";
			this.otherMenuStrip_Check_Where_Pair_IsSelectedInView.Size = new System.Drawing.Size(276, 22);
			this.otherMenuStrip_Check_Where_Pair_IsSelectedInView.Text = "Is Selected in &View";
			// 
			// otherMenuStrip_Check_Where_Pair_IsNotSelectedInView
			// 
			this.otherMenuStrip_Check_Where_Pair_IsNotSelectedInView.Name = "otherMenuStrip_Check_Where_Pair_IsNotSelectedInView";
			this.otherMenuStrip_Check_Where_Pair_IsNotSelectedInView.Size = new System.Drawing.Size(276, 22);
			this.otherMenuStrip_Check_Where_Pair_IsNotSelectedInView.Text = "Is No&t Selected in View";
			// 
			// toolStripSeparator31
			// 
			this.toolStripSeparator31.Name = "toolStripSeparator31";
			this.toolStripSeparator31.Size = new System.Drawing.Size(273, 6);
			// 
			// otherMenuStrip_Check_Where_Pair_HasDataOnDate
			// 
			this.otherMenuStrip_Check_Where_Pair_HasDataOnDate.Name = "otherMenuStrip_Check_Where_Pair_HasDataOnDate";
			this.otherMenuStrip_Check_Where_Pair_HasDataOnDate.Size = new System.Drawing.Size(276, 22);
			this.otherMenuStrip_Check_Where_Pair_HasDataOnDate.Text = "&Has Data in Specified Date Range...";
			this.otherMenuStrip_Check_Where_Pair_HasDataOnDate.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// otherMenuStrip_Check_Where_Pair_HasNoDataOnDate
			// 
			this.otherMenuStrip_Check_Where_Pair_HasNoDataOnDate.Name = "otherMenuStrip_Check_Where_Pair_HasNoDataOnDate";
			this.otherMenuStrip_Check_Where_Pair_HasNoDataOnDate.Size = new System.Drawing.Size(276, 22);
			this.otherMenuStrip_Check_Where_Pair_HasNoDataOnDate.Text = "Has No Data in Specified Date Range...";
			this.otherMenuStrip_Check_Where_Pair_HasNoDataOnDate.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// otherMenuStrip_Uncheck
			// 
			this.otherMenuStrip_Uncheck.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.otherMenuStrip_Uncheck_Everything,
            this.toolStripSeparator36,
            this.otherMenuStrip_Uncheck_Where});
			this.otherMenuStrip_Uncheck.Name = "otherMenuStrip_Uncheck";
			this.otherMenuStrip_Uncheck.Size = new System.Drawing.Size(185, 22);
			this.otherMenuStrip_Uncheck.Text = "&Uncheck";
			// 
			// otherMenuStrip_Uncheck_Everything
			// 
			this.otherMenuStrip_Uncheck_Everything.Name = "otherMenuStrip_Uncheck_Everything";
			this.otherMenuStrip_Uncheck_Everything.Size = new System.Drawing.Size(130, 22);
			this.otherMenuStrip_Uncheck_Everything.Text = "&Everything";
			this.otherMenuStrip_Uncheck_Everything.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// toolStripSeparator36
			// 
			this.toolStripSeparator36.Name = "toolStripSeparator36";
			this.toolStripSeparator36.Size = new System.Drawing.Size(127, 6);
			// 
			// otherMenuStrip_Uncheck_Where
			// 
			this.otherMenuStrip_Uncheck_Where.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.otherMenuStrip_Uncheck_Where_Constituent,
            this.otherMenuStrip_Uncheck_Where_Pair});
			this.otherMenuStrip_Uncheck_Where.Name = "otherMenuStrip_Uncheck_Where";
			this.otherMenuStrip_Uncheck_Where.Size = new System.Drawing.Size(130, 22);
			this.otherMenuStrip_Uncheck_Where.Text = "&Where";
			// 
			// otherMenuStrip_Uncheck_Where_Constituent
			// 
			this.otherMenuStrip_Uncheck_Where_Constituent.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect,
            this.otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect,
            this.toolStripSeparator32,
            this.otherMenuStrip_Uncheck_Where_Constituent_IsVOC,
            this.otherMenuStrip_Uncheck_Where_Constituent_IsNotVOC});
			this.otherMenuStrip_Uncheck_Where_Constituent.Name = "otherMenuStrip_Uncheck_Where_Constituent";
			this.otherMenuStrip_Uncheck_Where_Constituent.Size = new System.Drawing.Size(187, 22);
			this.otherMenuStrip_Uncheck_Where_Constituent.Text = "&Constituent";
			// 
			// otherMenuStrip_Uncheck_Where_Constituent_IsDetect
			// 
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InBackgroundWells,
            this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InLeachate});
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect.Name = "otherMenuStrip_Uncheck_Where_Constituent_IsDetect";
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect.Size = new System.Drawing.Size(314, 22);
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect.Text = "Is &Detect";
			// 
			// otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InBackgroundWells
			// 
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InBackgroundWells.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSample,
            this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSampleAndNotPreviously,
            this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InBackgroundWells_GreaterThan,
            this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InBackgroundWells_LessThan});
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InBackgroundWells.Name = "otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InBackgroundWells";
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InBackgroundWells.Size = new System.Drawing.Size(182, 22);
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InBackgroundWells.Text = "In &Background Wells";
			// 
			// otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSample
			// 
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSample.Name = "otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentS" +
				"ample";
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSample.Size = new System.Drawing.Size(298, 22);
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSample.Text = "In Most &Recent Sample";
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSample.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSampleAndNotPreviously
			// 
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSampleAndNotPreviously.Name = "otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentS" +
				"ampleAndNotPreviously";
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSampleAndNotPreviously.Size = new System.Drawing.Size(298, 22);
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSampleAndNotPreviously.Text = "In Most Recent Sample and &Not Previously";
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSampleAndNotPreviously.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InBackgroundWells_GreaterThan
			// 
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InBackgroundWells_GreaterThan.Name = "otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InBackgroundWells_GreaterThan";
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InBackgroundWells_GreaterThan.Size = new System.Drawing.Size(298, 22);
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InBackgroundWells_GreaterThan.Text = "&Greater than ___%...";
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InBackgroundWells_GreaterThan.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InBackgroundWells_LessThan
			// 
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InBackgroundWells_LessThan.Name = "otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InBackgroundWells_LessThan";
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InBackgroundWells_LessThan.Size = new System.Drawing.Size(298, 22);
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InBackgroundWells_LessThan.Text = "&Less than ___%...";
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InBackgroundWells_LessThan.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InLeachate
			// 
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InLeachate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InLeachate_InMostRecentSample,
            this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InLeachate_InMostRecentSampleAndNotPreviously,
            this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InLeachate_GreaterThan,
            this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InLeachate_LessThan});
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InLeachate.Name = "otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InLeachate";
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InLeachate.Size = new System.Drawing.Size(182, 22);
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InLeachate.Text = "In &Leachate";
			// 
			// otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InLeachate_InMostRecentSample
			// 
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InLeachate_InMostRecentSample.Name = "otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InLeachate_InMostRecentSample";
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InLeachate_InMostRecentSample.Size = new System.Drawing.Size(298, 22);
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InLeachate_InMostRecentSample.Text = "In Most &Recent Sample";
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InLeachate_InMostRecentSample.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InLeachate_InMostRecentSampleAndNotPreviously
			// 
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InLeachate_InMostRecentSampleAndNotPreviously.Name = "otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InLeachate_InMostRecentSampleAn" +
				"dNotPreviously";
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InLeachate_InMostRecentSampleAndNotPreviously.Size = new System.Drawing.Size(298, 22);
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InLeachate_InMostRecentSampleAndNotPreviously.Text = "In Most Recent Sample and &Not Previously";
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InLeachate_InMostRecentSampleAndNotPreviously.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InLeachate_GreaterThan
			// 
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InLeachate_GreaterThan.Name = "otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InLeachate_GreaterThan";
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InLeachate_GreaterThan.Size = new System.Drawing.Size(298, 22);
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InLeachate_GreaterThan.Text = "&Greater than ___%...";
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InLeachate_GreaterThan.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InLeachate_LessThan
			// 
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InLeachate_LessThan.Name = "otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InLeachate_LessThan";
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InLeachate_LessThan.Size = new System.Drawing.Size(298, 22);
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InLeachate_LessThan.Text = "&Less than ___%...";
			this.otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InLeachate_LessThan.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect
			// 
			this.otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InBackgroundWells,
            this.otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect_InLeachate});
			this.otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect.Name = "otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect";
			this.otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect.Size = new System.Drawing.Size(314, 22);
			this.otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect.Text = "Is &Non-Detect";
			// 
			// treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InBackgroundWells
			// 
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InBackgroundWells.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.treeViewMenuStrip_UnCheck_Where_Constituent_IsNonDetect_InBackground_InMostRecentSample,
            this.treeViewMenuStrip_UnCheck_Where_Constituent_IsNonDetect_InBackground_InMostRecentSampleAndNotPreviously,
            this.treeViewMenuStrip_UnCheck_Where_Constituent_IsNonDetect_InBackground_GreaterThan,
            this.treeViewMenuStrip_UnCheck_Where_Constituent_IsNonDetect_InBackground_LessThan});
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InBackgroundWells.Name = "treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InBackgroundWells";
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InBackgroundWells.Size = new System.Drawing.Size(182, 22);
			this.treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InBackgroundWells.Text = "In &Background Wells";
			// 
			// treeViewMenuStrip_UnCheck_Where_Constituent_IsNonDetect_InBackground_InMostRecentSample
			// 
			this.treeViewMenuStrip_UnCheck_Where_Constituent_IsNonDetect_InBackground_InMostRecentSample.Name = "treeViewMenuStrip_UnCheck_Where_Constituent_IsNonDetect_InBackground_InMostRecen" +
				"tSample";
			this.treeViewMenuStrip_UnCheck_Where_Constituent_IsNonDetect_InBackground_InMostRecentSample.Size = new System.Drawing.Size(298, 22);
			this.treeViewMenuStrip_UnCheck_Where_Constituent_IsNonDetect_InBackground_InMostRecentSample.Text = "In Most &Recent Sample";
			this.treeViewMenuStrip_UnCheck_Where_Constituent_IsNonDetect_InBackground_InMostRecentSample.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// treeViewMenuStrip_UnCheck_Where_Constituent_IsNonDetect_InBackground_InMostRecentSampleAndNotPreviously
			// 
			this.treeViewMenuStrip_UnCheck_Where_Constituent_IsNonDetect_InBackground_InMostRecentSampleAndNotPreviously.Name = "treeViewMenuStrip_UnCheck_Where_Constituent_IsNonDetect_InBackground_InMostRecen" +
				"tSampleAndNotPreviously";
			this.treeViewMenuStrip_UnCheck_Where_Constituent_IsNonDetect_InBackground_InMostRecentSampleAndNotPreviously.Size = new System.Drawing.Size(298, 22);
			this.treeViewMenuStrip_UnCheck_Where_Constituent_IsNonDetect_InBackground_InMostRecentSampleAndNotPreviously.Text = "In Most Recent Sample and &Not Previously";
			this.treeViewMenuStrip_UnCheck_Where_Constituent_IsNonDetect_InBackground_InMostRecentSampleAndNotPreviously.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// treeViewMenuStrip_UnCheck_Where_Constituent_IsNonDetect_InBackground_GreaterThan
			// 
			this.treeViewMenuStrip_UnCheck_Where_Constituent_IsNonDetect_InBackground_GreaterThan.Name = "treeViewMenuStrip_UnCheck_Where_Constituent_IsNonDetect_InBackground_GreaterThan" +
				"";
			this.treeViewMenuStrip_UnCheck_Where_Constituent_IsNonDetect_InBackground_GreaterThan.Size = new System.Drawing.Size(298, 22);
			this.treeViewMenuStrip_UnCheck_Where_Constituent_IsNonDetect_InBackground_GreaterThan.Text = "&Greater than ___%...";
			this.treeViewMenuStrip_UnCheck_Where_Constituent_IsNonDetect_InBackground_GreaterThan.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// treeViewMenuStrip_UnCheck_Where_Constituent_IsNonDetect_InBackground_LessThan
			// 
			this.treeViewMenuStrip_UnCheck_Where_Constituent_IsNonDetect_InBackground_LessThan.Name = "treeViewMenuStrip_UnCheck_Where_Constituent_IsNonDetect_InBackground_LessThan";
			this.treeViewMenuStrip_UnCheck_Where_Constituent_IsNonDetect_InBackground_LessThan.Size = new System.Drawing.Size(298, 22);
			this.treeViewMenuStrip_UnCheck_Where_Constituent_IsNonDetect_InBackground_LessThan.Text = "&Less than ___%...";
			this.treeViewMenuStrip_UnCheck_Where_Constituent_IsNonDetect_InBackground_LessThan.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect_InLeachate
			// 
			this.otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect_InLeachate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSample,
            this.otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSampleAndNotPreviously,
            this.otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect_InLeachate_GreaterThan,
            this.otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect_InLeachate_LessThan});
			this.otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect_InLeachate.Name = "otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect_InLeachate";
			this.otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect_InLeachate.Size = new System.Drawing.Size(182, 22);
			this.otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect_InLeachate.Text = "In &Leachate";
			// 
			// otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSample
			// 
			this.otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSample.Name = "otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSamp" +
				"le";
			this.otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSample.Size = new System.Drawing.Size(298, 22);
			this.otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSample.Text = "In Most &Recent Sample";
			this.otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSample.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSampleAndNotPreviously
			// 
			this.otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSampleAndNotPreviously.Name = "otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSamp" +
				"leAndNotPreviously";
			this.otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSampleAndNotPreviously.Size = new System.Drawing.Size(298, 22);
			this.otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSampleAndNotPreviously.Text = "In Most Recent Sample and &Not Previously";
			this.otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSampleAndNotPreviously.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect_InLeachate_GreaterThan
			// 
			this.otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect_InLeachate_GreaterThan.Name = "otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect_InLeachate_GreaterThan";
			this.otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect_InLeachate_GreaterThan.Size = new System.Drawing.Size(298, 22);
			this.otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect_InLeachate_GreaterThan.Text = "&Greater than ___%...";
			this.otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect_InLeachate_GreaterThan.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect_InLeachate_LessThan
			// 
			this.otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect_InLeachate_LessThan.Name = "otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect_InLeachate_LessThan";
			this.otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect_InLeachate_LessThan.Size = new System.Drawing.Size(298, 22);
			this.otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect_InLeachate_LessThan.Text = "&Less than ___%...";
			this.otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect_InLeachate_LessThan.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// toolStripSeparator32
			// 
			this.toolStripSeparator32.Name = "toolStripSeparator32";
			this.toolStripSeparator32.Size = new System.Drawing.Size(311, 6);
			// 
			// otherMenuStrip_Uncheck_Where_Constituent_IsVOC
			// 
			this.otherMenuStrip_Uncheck_Where_Constituent_IsVOC.Name = "otherMenuStrip_Uncheck_Where_Constituent_IsVOC";
			this.otherMenuStrip_Uncheck_Where_Constituent_IsVOC.Size = new System.Drawing.Size(314, 22);
			this.otherMenuStrip_Uncheck_Where_Constituent_IsVOC.Text = "Is &VOC per definitions file util\\not_voc.txt";
			this.otherMenuStrip_Uncheck_Where_Constituent_IsVOC.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// otherMenuStrip_Uncheck_Where_Constituent_IsNotVOC
			// 
			this.otherMenuStrip_Uncheck_Where_Constituent_IsNotVOC.Name = "otherMenuStrip_Uncheck_Where_Constituent_IsNotVOC";
			this.otherMenuStrip_Uncheck_Where_Constituent_IsNotVOC.Size = new System.Drawing.Size(314, 22);
			this.otherMenuStrip_Uncheck_Where_Constituent_IsNotVOC.Text = "Is N&ot VOC per definitions file util\\not_voc.txt";
			this.otherMenuStrip_Uncheck_Where_Constituent_IsNotVOC.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// otherMenuStrip_Uncheck_Where_Pair
			// 
			this.otherMenuStrip_Uncheck_Where_Pair.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.otherMenuStrip_Uncheck_Where_Pair_IsDetect,
            this.otherMenuStrip_Uncheck_Where_Pair_IsNonDetect,
            this.toolStripSeparator33,
            this.otherMenuStrip_Uncheck_Where_Pair_IsSignificantInSummaryTable,
            this.otherMenuStrip_Uncheck_Where_Pair_IsNotSignificantInSummaryTable,
            this.toolStripSeparator34,
            this.otherMenuStrip_Uncheck_Where_Pair_IsSelectedInView,
            this.otherMenuStrip_Uncheck_Where_Pair_IsNotSelectedInView,
            this.toolStripSeparator35,
            this.otherMenuStrip_Uncheck_Where_Pair_HasDataOnDate,
            this.otherMenuStrip_Uncheck_Where_Pair_HasNoDataOnDate});
			this.otherMenuStrip_Uncheck_Where_Pair.Name = "otherMenuStrip_Uncheck_Where_Pair";
			this.otherMenuStrip_Uncheck_Where_Pair.Size = new System.Drawing.Size(187, 22);
			this.otherMenuStrip_Uncheck_Where_Pair.Text = "Constituent/Well &Pair";
			// 
			// otherMenuStrip_Uncheck_Where_Pair_IsDetect
			// 
			this.otherMenuStrip_Uncheck_Where_Pair_IsDetect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.otherMenuStrip_Uncheck_Where_Pair_IsDetect_InMostRecentSample,
            this.otherMenuStrip_Uncheck_Where_Pair_IsDetect_InMostRecentSampleAndNotPreviously,
            this.otherMenuStrip_Uncheck_Where_Pair_IsDetect_GreaterThan,
            this.otherMenuStrip_Uncheck_Where_Pair_IsDetect_LessThan});
			this.otherMenuStrip_Uncheck_Where_Pair_IsDetect.Name = "otherMenuStrip_Uncheck_Where_Pair_IsDetect";
			this.otherMenuStrip_Uncheck_Where_Pair_IsDetect.Size = new System.Drawing.Size(276, 22);
			this.otherMenuStrip_Uncheck_Where_Pair_IsDetect.Text = "Is &Detect";
			// 
			// otherMenuStrip_Uncheck_Where_Pair_IsDetect_InMostRecentSample
			// 
			this.otherMenuStrip_Uncheck_Where_Pair_IsDetect_InMostRecentSample.Name = "otherMenuStrip_Uncheck_Where_Pair_IsDetect_InMostRecentSample";
			this.otherMenuStrip_Uncheck_Where_Pair_IsDetect_InMostRecentSample.Size = new System.Drawing.Size(298, 22);
			this.otherMenuStrip_Uncheck_Where_Pair_IsDetect_InMostRecentSample.Text = "In Most &Recent Sample";
			this.otherMenuStrip_Uncheck_Where_Pair_IsDetect_InMostRecentSample.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// otherMenuStrip_Uncheck_Where_Pair_IsDetect_InMostRecentSampleAndNotPreviously
			// 
			this.otherMenuStrip_Uncheck_Where_Pair_IsDetect_InMostRecentSampleAndNotPreviously.Name = "otherMenuStrip_Uncheck_Where_Pair_IsDetect_InMostRecentSampleAndNotPreviously";
			this.otherMenuStrip_Uncheck_Where_Pair_IsDetect_InMostRecentSampleAndNotPreviously.Size = new System.Drawing.Size(298, 22);
			this.otherMenuStrip_Uncheck_Where_Pair_IsDetect_InMostRecentSampleAndNotPreviously.Text = "In Most Recent Sample and &Not Previously";
			this.otherMenuStrip_Uncheck_Where_Pair_IsDetect_InMostRecentSampleAndNotPreviously.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// otherMenuStrip_Uncheck_Where_Pair_IsDetect_GreaterThan
			// 
			this.otherMenuStrip_Uncheck_Where_Pair_IsDetect_GreaterThan.Name = "otherMenuStrip_Uncheck_Where_Pair_IsDetect_GreaterThan";
			this.otherMenuStrip_Uncheck_Where_Pair_IsDetect_GreaterThan.Size = new System.Drawing.Size(298, 22);
			this.otherMenuStrip_Uncheck_Where_Pair_IsDetect_GreaterThan.Text = "&Greater than ___%...";
			this.otherMenuStrip_Uncheck_Where_Pair_IsDetect_GreaterThan.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// otherMenuStrip_Uncheck_Where_Pair_IsDetect_LessThan
			// 
			this.otherMenuStrip_Uncheck_Where_Pair_IsDetect_LessThan.Name = "otherMenuStrip_Uncheck_Where_Pair_IsDetect_LessThan";
			this.otherMenuStrip_Uncheck_Where_Pair_IsDetect_LessThan.Size = new System.Drawing.Size(298, 22);
			this.otherMenuStrip_Uncheck_Where_Pair_IsDetect_LessThan.Text = "&Less than ___%...";
			this.otherMenuStrip_Uncheck_Where_Pair_IsDetect_LessThan.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// otherMenuStrip_Uncheck_Where_Pair_IsNonDetect
			// 
			this.otherMenuStrip_Uncheck_Where_Pair_IsNonDetect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.otherMenuStrip_Uncheck_Where_Pair_IsNonDetect_InMostRecentSample,
            this.otherMenuStrip_Uncheck_Where_Pair_IsNonDetect_InMostRecentSampleAndNotPreviously,
            this.treeVieotherMenuStrip_Uncheck_Where_Pair_IsNonDetect_GreaterThan,
            this.otherMenuStrip_Uncheck_Where_Pair_IsNonDetect_LessThan});
			this.otherMenuStrip_Uncheck_Where_Pair_IsNonDetect.Name = "otherMenuStrip_Uncheck_Where_Pair_IsNonDetect";
			this.otherMenuStrip_Uncheck_Where_Pair_IsNonDetect.Size = new System.Drawing.Size(276, 22);
			this.otherMenuStrip_Uncheck_Where_Pair_IsNonDetect.Text = "Is &Non-Detect";
			// 
			// otherMenuStrip_Uncheck_Where_Pair_IsNonDetect_InMostRecentSample
			// 
			this.otherMenuStrip_Uncheck_Where_Pair_IsNonDetect_InMostRecentSample.Name = "otherMenuStrip_Uncheck_Where_Pair_IsNonDetect_InMostRecentSample";
			this.otherMenuStrip_Uncheck_Where_Pair_IsNonDetect_InMostRecentSample.Size = new System.Drawing.Size(298, 22);
			this.otherMenuStrip_Uncheck_Where_Pair_IsNonDetect_InMostRecentSample.Text = "In Most &Recent Sample";
			this.otherMenuStrip_Uncheck_Where_Pair_IsNonDetect_InMostRecentSample.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// otherMenuStrip_Uncheck_Where_Pair_IsNonDetect_InMostRecentSampleAndNotPreviously
			// 
			this.otherMenuStrip_Uncheck_Where_Pair_IsNonDetect_InMostRecentSampleAndNotPreviously.Name = "otherMenuStrip_Uncheck_Where_Pair_IsNonDetect_InMostRecentSampleAndNotPreviously";
			this.otherMenuStrip_Uncheck_Where_Pair_IsNonDetect_InMostRecentSampleAndNotPreviously.Size = new System.Drawing.Size(298, 22);
			this.otherMenuStrip_Uncheck_Where_Pair_IsNonDetect_InMostRecentSampleAndNotPreviously.Text = "In Most Recent Sample and &Not Previously";
			this.otherMenuStrip_Uncheck_Where_Pair_IsNonDetect_InMostRecentSampleAndNotPreviously.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// treeVieotherMenuStrip_Uncheck_Where_Pair_IsNonDetect_GreaterThan
			// 
			this.treeVieotherMenuStrip_Uncheck_Where_Pair_IsNonDetect_GreaterThan.Name = "treeVieotherMenuStrip_Uncheck_Where_Pair_IsNonDetect_GreaterThan";
			this.treeVieotherMenuStrip_Uncheck_Where_Pair_IsNonDetect_GreaterThan.Size = new System.Drawing.Size(298, 22);
			this.treeVieotherMenuStrip_Uncheck_Where_Pair_IsNonDetect_GreaterThan.Text = "&Greater than ___%...";
			this.treeVieotherMenuStrip_Uncheck_Where_Pair_IsNonDetect_GreaterThan.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// otherMenuStrip_Uncheck_Where_Pair_IsNonDetect_LessThan
			// 
			this.otherMenuStrip_Uncheck_Where_Pair_IsNonDetect_LessThan.Name = "otherMenuStrip_Uncheck_Where_Pair_IsNonDetect_LessThan";
			this.otherMenuStrip_Uncheck_Where_Pair_IsNonDetect_LessThan.Size = new System.Drawing.Size(298, 22);
			this.otherMenuStrip_Uncheck_Where_Pair_IsNonDetect_LessThan.Text = "&Less than ___%...";
			this.otherMenuStrip_Uncheck_Where_Pair_IsNonDetect_LessThan.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// toolStripSeparator33
			// 
			this.toolStripSeparator33.Name = "toolStripSeparator33";
			this.toolStripSeparator33.Size = new System.Drawing.Size(273, 6);
			// 
			// otherMenuStrip_Uncheck_Where_Pair_IsSignificantInSummaryTable
			// 
			this.otherMenuStrip_Uncheck_Where_Pair_IsSignificantInSummaryTable.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.noSummaryTablesExistToolStripMenuItem2});
			this.otherMenuStrip_Uncheck_Where_Pair_IsSignificantInSummaryTable.Name = "otherMenuStrip_Uncheck_Where_Pair_IsSignificantInSummaryTable";
			this.otherMenuStrip_Uncheck_Where_Pair_IsSignificantInSummaryTable.Size = new System.Drawing.Size(276, 22);
			this.otherMenuStrip_Uncheck_Where_Pair_IsSignificantInSummaryTable.Text = "Is &Significant in Summary Table";
			// 
			// noSummaryTablesExistToolStripMenuItem2
			// 
			this.noSummaryTablesExistToolStripMenuItem2.Enabled = false;
			this.noSummaryTablesExistToolStripMenuItem2.Name = "noSummaryTablesExistToolStripMenuItem2";
			this.noSummaryTablesExistToolStripMenuItem2.Size = new System.Drawing.Size(206, 22);
			this.noSummaryTablesExistToolStripMenuItem2.Text = "No Summary Tables Exist";
			// 
			// otherMenuStrip_Uncheck_Where_Pair_IsNotSignificantInSummaryTable
			// 
			this.otherMenuStrip_Uncheck_Where_Pair_IsNotSignificantInSummaryTable.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.noSummaryTablesExistToolStripMenuItem3});
			this.otherMenuStrip_Uncheck_Where_Pair_IsNotSignificantInSummaryTable.Name = "otherMenuStrip_Uncheck_Where_Pair_IsNotSignificantInSummaryTable";
			this.otherMenuStrip_Uncheck_Where_Pair_IsNotSignificantInSummaryTable.Size = new System.Drawing.Size(276, 22);
			this.otherMenuStrip_Uncheck_Where_Pair_IsNotSignificantInSummaryTable.Text = "Is N&ot Significant in Summary Table";
			// 
			// noSummaryTablesExistToolStripMenuItem3
			// 
			this.noSummaryTablesExistToolStripMenuItem3.Enabled = false;
			this.noSummaryTablesExistToolStripMenuItem3.Name = "noSummaryTablesExistToolStripMenuItem3";
			this.noSummaryTablesExistToolStripMenuItem3.Size = new System.Drawing.Size(206, 22);
			this.noSummaryTablesExistToolStripMenuItem3.Text = "No Summary Tables Exist";
			// 
			// toolStripSeparator34
			// 
			this.toolStripSeparator34.Name = "toolStripSeparator34";
			this.toolStripSeparator34.Size = new System.Drawing.Size(273, 6);
			// 
			// otherMenuStrip_Uncheck_Where_Pair_IsSelectedInView
			// 
			this.otherMenuStrip_Uncheck_Where_Pair_IsSelectedInView.Name = "otherMenuStrip_Uncheck_Where_Pair_IsSelectedInView";
			this.otherMenuStrip_Uncheck_Where_Pair_IsSelectedInView.Size = new System.Drawing.Size(276, 22);
			this.otherMenuStrip_Uncheck_Where_Pair_IsSelectedInView.Text = "Is Selected in &View";
			// 
			// otherMenuStrip_Uncheck_Where_Pair_IsNotSelectedInView
			// 
			this.otherMenuStrip_Uncheck_Where_Pair_IsNotSelectedInView.Name = "otherMenuStrip_Uncheck_Where_Pair_IsNotSelectedInView";
			this.otherMenuStrip_Uncheck_Where_Pair_IsNotSelectedInView.Size = new System.Drawing.Size(276, 22);
			this.otherMenuStrip_Uncheck_Where_Pair_IsNotSelectedInView.Text = "Is Not S&elected in View";
			// 
			// toolStripSeparator35
			// 
			this.toolStripSeparator35.Name = "toolStripSeparator35";
			this.toolStripSeparator35.Size = new System.Drawing.Size(273, 6);
			// 
			// otherMenuStrip_Uncheck_Where_Pair_HasDataOnDate
			// 
			this.otherMenuStrip_Uncheck_Where_Pair_HasDataOnDate.Name = "otherMenuStrip_Uncheck_Where_Pair_HasDataOnDate";
			this.otherMenuStrip_Uncheck_Where_Pair_HasDataOnDate.Size = new System.Drawing.Size(276, 22);
			this.otherMenuStrip_Uncheck_Where_Pair_HasDataOnDate.Text = "&Has Data in Specified Date Range...";
			this.otherMenuStrip_Uncheck_Where_Pair_HasDataOnDate.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// otherMenuStrip_Uncheck_Where_Pair_HasNoDataOnDate
			// 
			this.otherMenuStrip_Uncheck_Where_Pair_HasNoDataOnDate.Name = "otherMenuStrip_Uncheck_Where_Pair_HasNoDataOnDate";
			this.otherMenuStrip_Uncheck_Where_Pair_HasNoDataOnDate.Size = new System.Drawing.Size(276, 22);
			this.otherMenuStrip_Uncheck_Where_Pair_HasNoDataOnDate.Text = "Has No Data in Specified Date Range...";
			this.otherMenuStrip_Uncheck_Where_Pair_HasNoDataOnDate.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// treeViewMenuStrip2_InvertSelections_Wells
			// 
			this.treeViewMenuStrip2_InvertSelections_Wells.Name = "treeViewMenuStrip2_InvertSelections_Wells";
			this.treeViewMenuStrip2_InvertSelections_Wells.Size = new System.Drawing.Size(185, 22);
			this.treeViewMenuStrip2_InvertSelections_Wells.Text = "&Invert Selections";
			this.treeViewMenuStrip2_InvertSelections_Wells.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(182, 6);
			// 
			// treeViewMenuStrip2_ExpandAll
			// 
			this.treeViewMenuStrip2_ExpandAll.Name = "treeViewMenuStrip2_ExpandAll";
			this.treeViewMenuStrip2_ExpandAll.Size = new System.Drawing.Size(185, 22);
			this.treeViewMenuStrip2_ExpandAll.Text = "&Expand All";
			this.treeViewMenuStrip2_ExpandAll.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// treeViewMenuStrip2_CollapseAll
			// 
			this.treeViewMenuStrip2_CollapseAll.Name = "treeViewMenuStrip2_CollapseAll";
			this.treeViewMenuStrip2_CollapseAll.Size = new System.Drawing.Size(185, 22);
			this.treeViewMenuStrip2_CollapseAll.Text = "&Collapse All";
			this.treeViewMenuStrip2_CollapseAll.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(182, 6);
			// 
			// otherMenuStrip_RemoveTrends
			// 
			this.otherMenuStrip_RemoveTrends.Name = "otherMenuStrip_RemoveTrends";
			this.otherMenuStrip_RemoveTrends.Size = new System.Drawing.Size(185, 22);
			this.otherMenuStrip_RemoveTrends.Text = "&Remove Trends...";
			this.otherMenuStrip_RemoveTrends.ToolTipText = "auto-adjust start dates until trend test is negative (you will be shown details " +
				"and prompted to confirm)";
			this.otherMenuStrip_RemoveTrends.Click += new System.EventHandler(this.mnuOther_Click);
			// 
			// otherMenuStrip_BackgroundEqOverall
			// 
			this.otherMenuStrip_BackgroundEqOverall.Name = "otherMenuStrip_BackgroundEqOverall";
			this.otherMenuStrip_BackgroundEqOverall.Size = new System.Drawing.Size(185, 22);
			this.otherMenuStrip_BackgroundEqOverall.Text = "&Background=Overall";
			this.otherMenuStrip_BackgroundEqOverall.ToolTipText = "where checked, set new Background range equal to Overall range";
			this.otherMenuStrip_BackgroundEqOverall.Click += new System.EventHandler(this.mnuOther_Click);
			// 
			// otherMenuStrip_OverallEqBackground
			// 
			this.otherMenuStrip_OverallEqBackground.Name = "otherMenuStrip_OverallEqBackground";
			this.otherMenuStrip_OverallEqBackground.Size = new System.Drawing.Size(185, 22);
			this.otherMenuStrip_OverallEqBackground.Text = "&Overall=Background";
			this.otherMenuStrip_OverallEqBackground.ToolTipText = "where checked, set new Overall range equal to Background range";
			this.otherMenuStrip_OverallEqBackground.Click += new System.EventHandler(this.mnuOther_Click);
			// 
			// otherMenuStrip_Replace
			// 
			this.otherMenuStrip_Replace.Name = "otherMenuStrip_Replace";
			this.otherMenuStrip_Replace.Size = new System.Drawing.Size(185, 22);
			this.otherMenuStrip_Replace.Text = "R&eplace...";
			this.otherMenuStrip_Replace.ToolTipText = "replace a date, for example to update Overall ranges end dates after a new sampli" +
				"ng event";
			this.otherMenuStrip_Replace.Click += new System.EventHandler(this.mnuOther_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(182, 6);
			// 
			// otherMenuStrip_RemoveDateRanges
			// 
			this.otherMenuStrip_RemoveDateRanges.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.backgroundToolStripMenuItem,
            this.overallToolStripMenuItem});
			this.otherMenuStrip_RemoveDateRanges.Name = "otherMenuStrip_RemoveDateRanges";
			this.otherMenuStrip_RemoveDateRanges.Size = new System.Drawing.Size(185, 22);
			this.otherMenuStrip_RemoveDateRanges.Text = "Remove &Date Ranges";
			// 
			// backgroundToolStripMenuItem
			// 
			this.backgroundToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_RemoveDateRanges_Background_WhereChecked,
            this.toolStripMenuItem_RemoveDateRanges_Background_ALL});
			this.backgroundToolStripMenuItem.Name = "backgroundToolStripMenuItem";
			this.backgroundToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
			this.backgroundToolStripMenuItem.Text = "&Background";
			// 
			// toolStripMenuItem_RemoveDateRanges_Background_WhereChecked
			// 
			this.toolStripMenuItem_RemoveDateRanges_Background_WhereChecked.Name = "toolStripMenuItem_RemoveDateRanges_Background_WhereChecked";
			this.toolStripMenuItem_RemoveDateRanges_Background_WhereChecked.Size = new System.Drawing.Size(275, 22);
			this.toolStripMenuItem_RemoveDateRanges_Background_WhereChecked.Text = "Where &Checked";
			this.toolStripMenuItem_RemoveDateRanges_Background_WhereChecked.Click += new System.EventHandler(this.mnuOther_Click);
			// 
			// toolStripMenuItem_RemoveDateRanges_Background_ALL
			// 
			this.toolStripMenuItem_RemoveDateRanges_Background_ALL.Name = "toolStripMenuItem_RemoveDateRanges_Background_ALL";
			this.toolStripMenuItem_RemoveDateRanges_Background_ALL.Size = new System.Drawing.Size(275, 22);
			this.toolStripMenuItem_RemoveDateRanges_Background_ALL.Text = "Remove &ALL Background Date Ranges";
			this.toolStripMenuItem_RemoveDateRanges_Background_ALL.Click += new System.EventHandler(this.mnuOther_Click);
			// 
			// overallToolStripMenuItem
			// 
			this.overallToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_RemoveDateRanges_Overall_WhereChecked,
            this.toolStripMenuItem_RemoveDateRanges_Overall_ALL});
			this.overallToolStripMenuItem.Name = "overallToolStripMenuItem";
			this.overallToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
			this.overallToolStripMenuItem.Text = "&Overall";
			// 
			// toolStripMenuItem_RemoveDateRanges_Overall_WhereChecked
			// 
			this.toolStripMenuItem_RemoveDateRanges_Overall_WhereChecked.Name = "toolStripMenuItem_RemoveDateRanges_Overall_WhereChecked";
			this.toolStripMenuItem_RemoveDateRanges_Overall_WhereChecked.Size = new System.Drawing.Size(248, 22);
			this.toolStripMenuItem_RemoveDateRanges_Overall_WhereChecked.Text = "Where &Checked";
			this.toolStripMenuItem_RemoveDateRanges_Overall_WhereChecked.Click += new System.EventHandler(this.mnuOther_Click);
			// 
			// toolStripMenuItem_RemoveDateRanges_Overall_ALL
			// 
			this.toolStripMenuItem_RemoveDateRanges_Overall_ALL.Name = "toolStripMenuItem_RemoveDateRanges_Overall_ALL";
			this.toolStripMenuItem_RemoveDateRanges_Overall_ALL.Size = new System.Drawing.Size(248, 22);
			this.toolStripMenuItem_RemoveDateRanges_Overall_ALL.Text = "Remove &ALL Overall Date Ranges";
			this.toolStripMenuItem_RemoveDateRanges_Overall_ALL.Click += new System.EventHandler(this.mnuOther_Click);
			// 
			// treeViewMenuStrip
			// 
			this.treeViewMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.treeViewMenuStrip_InvertSelections_Wells,
            this.toolStripSeparator29,
            this.treeViewMenuStrip_ExpandAll,
            this.treeViewMenuStrip_CollapseAll});
			this.treeViewMenuStrip.Name = "wellMenuStrip";
			this.treeViewMenuStrip.Size = new System.Drawing.Size(161, 76);
			// 
			// treeViewMenuStrip_InvertSelections_Wells
			// 
			this.treeViewMenuStrip_InvertSelections_Wells.Name = "treeViewMenuStrip_InvertSelections_Wells";
			this.treeViewMenuStrip_InvertSelections_Wells.Size = new System.Drawing.Size(160, 22);
			this.treeViewMenuStrip_InvertSelections_Wells.Text = "&Invert Selections";
			this.treeViewMenuStrip_InvertSelections_Wells.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// toolStripSeparator29
			// 
			this.toolStripSeparator29.Name = "toolStripSeparator29";
			this.toolStripSeparator29.Size = new System.Drawing.Size(157, 6);
			// 
			// treeViewMenuStrip_ExpandAll
			// 
			this.treeViewMenuStrip_ExpandAll.Name = "treeViewMenuStrip_ExpandAll";
			this.treeViewMenuStrip_ExpandAll.Size = new System.Drawing.Size(160, 22);
			this.treeViewMenuStrip_ExpandAll.Text = "&Expand All";
			this.treeViewMenuStrip_ExpandAll.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// treeViewMenuStrip_CollapseAll
			// 
			this.treeViewMenuStrip_CollapseAll.Name = "treeViewMenuStrip_CollapseAll";
			this.treeViewMenuStrip_CollapseAll.Size = new System.Drawing.Size(160, 22);
			this.treeViewMenuStrip_CollapseAll.Text = "&Collapse All";
			this.treeViewMenuStrip_CollapseAll.Click += new System.EventHandler(this.mnuTreeView_Click);
			// 
			// textBox1
			// 
			this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox1.Location = new System.Drawing.Point(13, 5);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.Size = new System.Drawing.Size(658, 36);
			this.textBox1.TabIndex = 54;
			this.textBox1.Text = resources.GetString("textBox1.Text");
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.Location = new System.Drawing.Point(629, 459);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(45, 21);
			this.btnClose.TabIndex = 55;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// DateRanges
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(682, 481);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnLoadSaved);
			this.Controls.Add(this.btnSaveAs);
			this.Controls.Add(this.btnSetOverall);
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.btnPrint);
			this.Controls.Add(this.cmbxEndDate);
			this.Controls.Add(this.btnSetBackground);
			this.Controls.Add(this.btnOther);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.treeviewGroup);
			this.Controls.Add(this.cmbxStartDate);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.textBox1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "DateRanges";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Set Date Ranges";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DateRanges_FormClosing);
			this.Shown += new System.EventHandler(this.DateRanges_Shown);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.DateRanges_HelpRequested);
			this.treeViewMenuStripWells.ResumeLayout(false);
			this.otherMenuStrip.ResumeLayout(false);
			this.treeViewMenuStrip.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
