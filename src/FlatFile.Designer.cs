namespace Belrilin
{
    partial class FlatFile
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FlatFile));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.btnContinue = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cmbxDateFormat = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbxNonDetectFlag = new System.Windows.Forms.ComboBox();
            this.lblTraceFlag = new System.Windows.Forms.Label();
            this.cmbxTraceFlag = new System.Windows.Forms.ComboBox();
            this.cbxHeaderRow = new System.Windows.Forms.CheckBox();
            this.tbxOutput = new System.Windows.Forms.TextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.cbxUseStoredAliases = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbtnTraceObserved = new System.Windows.Forms.RadioButton();
            this.rbtnTraceLongForm = new System.Windows.Forms.RadioButton();
            this.rbtnTraceLTPQL = new System.Windows.Forms.RadioButton();
            this.btnSave = new System.Windows.Forms.Button();
            this.lblSettings = new System.Windows.Forms.Label();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.saveCurrentSettingsAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.retrieveSavedSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbtnNDLTPQL_Or_MDL = new System.Windows.Forms.RadioButton();
            this.rbtnNDLTPQL = new System.Windows.Forms.RadioButton();
            this.rbtnNDLTMDL = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.lblExclusions = new System.Windows.Forms.Label();
            this.btnExclusions = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.ColumnHeadersVisible = false;
            this.dataGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridView1.Location = new System.Drawing.Point(6, 8);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new System.Drawing.Size(777, 328);
            this.dataGridView1.TabIndex = 17;
            this.dataGridView1.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridView1_CurrentCellDirtyStateChanged);
            // 
            // btnContinue
            // 
            this.btnContinue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnContinue.AutoSize = true;
            this.btnContinue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnContinue.Location = new System.Drawing.Point(654, 367);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(61, 23);
            this.btnContinue.TabIndex = 1;
            this.btnContinue.Text = "Import";
            this.btnContinue.UseVisualStyleBackColor = true;
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.Location = new System.Drawing.Point(716, 367);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(52, 23);
            this.btnCancel.TabIndex = 19;
            this.btnCancel.Text = "Close";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cmbxDateFormat
            // 
            this.cmbxDateFormat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmbxDateFormat.FormattingEnabled = true;
            this.cmbxDateFormat.Items.AddRange(new object[] {
            "mm/dd/yy",
            "mm/dd/yyyy",
            "dd/mm/yy",
            "dd/mm/yyyy",
            "yyyy/mm/dd",
            "mm-dd-yy",
            "mm-dd-yyyy",
            "dd-mm-yy",
            "dd-mm-yyyy",
            "yyyy-mm-dd",
            "mmddyy",
            "mmddyyyy",
            "ddmmyy",
            "ddmmyyyy",
            "yyyymmdd"});
            this.cmbxDateFormat.Location = new System.Drawing.Point(74, 368);
            this.cmbxDateFormat.Name = "cmbxDateFormat";
            this.cmbxDateFormat.Size = new System.Drawing.Size(83, 21);
            this.cmbxDateFormat.TabIndex = 20;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 372);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 13);
            this.label1.TabIndex = 21;
            this.label1.Text = "Date Format:";
            // 
            // cmbxNonDetectFlag
            // 
            this.cmbxNonDetectFlag.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmbxNonDetectFlag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxNonDetectFlag.FormattingEnabled = true;
            this.cmbxNonDetectFlag.Items.AddRange(new object[] {
            "<",
            "U",
            "ND",
            "< or U or ND"});
            this.cmbxNonDetectFlag.Location = new System.Drawing.Point(100, 14);
            this.cmbxNonDetectFlag.Name = "cmbxNonDetectFlag";
            this.cmbxNonDetectFlag.Size = new System.Drawing.Size(89, 21);
            this.cmbxNonDetectFlag.TabIndex = 22;
            // 
            // lblTraceFlag
            // 
            this.lblTraceFlag.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTraceFlag.AutoSize = true;
            this.lblTraceFlag.Location = new System.Drawing.Point(113, 18);
            this.lblTraceFlag.Name = "lblTraceFlag";
            this.lblTraceFlag.Size = new System.Drawing.Size(30, 13);
            this.lblTraceFlag.TabIndex = 25;
            this.lblTraceFlag.Text = "Flag:";
            // 
            // cmbxTraceFlag
            // 
            this.cmbxTraceFlag.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmbxTraceFlag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxTraceFlag.FormattingEnabled = true;
            this.cmbxTraceFlag.Items.AddRange(new object[] {
            "J or TR",
            "J",
            "TR"});
            this.cmbxTraceFlag.Location = new System.Drawing.Point(143, 14);
            this.cmbxTraceFlag.Name = "cmbxTraceFlag";
            this.cmbxTraceFlag.Size = new System.Drawing.Size(65, 21);
            this.cmbxTraceFlag.TabIndex = 24;
            // 
            // cbxHeaderRow
            // 
            this.cbxHeaderRow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbxHeaderRow.AutoSize = true;
            this.cbxHeaderRow.Location = new System.Drawing.Point(7, 345);
            this.cbxHeaderRow.Name = "cbxHeaderRow";
            this.cbxHeaderRow.Size = new System.Drawing.Size(118, 17);
            this.cbxHeaderRow.TabIndex = 26;
            this.cbxHeaderRow.Text = "First Row is Header";
            this.cbxHeaderRow.UseVisualStyleBackColor = true;
            this.cbxHeaderRow.CheckedChanged += new System.EventHandler(this.cbxHeaderRow_CheckedChanged);
            // 
            // tbxOutput
            // 
            this.tbxOutput.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxOutput.Location = new System.Drawing.Point(6, 8);
            this.tbxOutput.MinimumSize = new System.Drawing.Size(740, 328);
            this.tbxOutput.Multiline = true;
            this.tbxOutput.Name = "tbxOutput";
            this.tbxOutput.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbxOutput.Size = new System.Drawing.Size(778, 328);
            this.tbxOutput.TabIndex = 27;
            this.tbxOutput.Visible = false;
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 500000;
            this.toolTip1.AutoPopDelay = 500000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 100;
            // 
            // cbxUseStoredAliases
            // 
            this.cbxUseStoredAliases.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbxUseStoredAliases.AutoSize = true;
            this.cbxUseStoredAliases.Checked = true;
            this.cbxUseStoredAliases.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxUseStoredAliases.Location = new System.Drawing.Point(7, 398);
            this.cbxUseStoredAliases.Name = "cbxUseStoredAliases";
            this.cbxUseStoredAliases.Size = new System.Drawing.Size(137, 17);
            this.cbxUseStoredAliases.TabIndex = 31;
            this.cbxUseStoredAliases.Text = "Use Constituent Aliases";
            this.toolTip1.SetToolTip(this.cbxUseStoredAliases, "aliases you created, stored in datafile-specific aliases.txt (can slow import)");
            this.cbxUseStoredAliases.UseVisualStyleBackColor = true;
            this.cbxUseStoredAliases.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox1.Controls.Add(this.rbtnTraceObserved);
            this.groupBox1.Controls.Add(this.rbtnTraceLongForm);
            this.groupBox1.Controls.Add(this.rbtnTraceLTPQL);
            this.groupBox1.Controls.Add(this.cmbxTraceFlag);
            this.groupBox1.Controls.Add(this.lblTraceFlag);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox1.Location = new System.Drawing.Point(167, 341);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(214, 73);
            this.groupBox1.TabIndex = 28;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Trace Values";
            // 
            // rbtnTraceObserved
            // 
            this.rbtnTraceObserved.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rbtnTraceObserved.AutoSize = true;
            this.rbtnTraceObserved.Checked = true;
            this.rbtnTraceObserved.Location = new System.Drawing.Point(10, 16);
            this.rbtnTraceObserved.Name = "rbtnTraceObserved";
            this.rbtnTraceObserved.Size = new System.Drawing.Size(97, 17);
            this.rbtnTraceObserved.TabIndex = 28;
            this.rbtnTraceObserved.TabStop = true;
            this.rbtnTraceObserved.Text = "Observed (flag)";
            this.rbtnTraceObserved.UseVisualStyleBackColor = true;
            this.rbtnTraceObserved.CheckedChanged += new System.EventHandler(this.rbtnTrace_CheckedChanged);
            // 
            // rbtnTraceLongForm
            // 
            this.rbtnTraceLongForm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rbtnTraceLongForm.AutoSize = true;
            this.rbtnTraceLongForm.Location = new System.Drawing.Point(10, 52);
            this.rbtnTraceLongForm.Name = "rbtnTraceLongForm";
            this.rbtnTraceLongForm.Size = new System.Drawing.Size(133, 17);
            this.rbtnTraceLongForm.TabIndex = 27;
            this.rbtnTraceLongForm.Text = "<MDL+PQL+Observed";
            this.rbtnTraceLongForm.UseVisualStyleBackColor = true;
            this.rbtnTraceLongForm.CheckedChanged += new System.EventHandler(this.rbtnTrace_CheckedChanged);
            // 
            // rbtnTraceLTPQL
            // 
            this.rbtnTraceLTPQL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rbtnTraceLTPQL.AutoSize = true;
            this.rbtnTraceLTPQL.Location = new System.Drawing.Point(10, 34);
            this.rbtnTraceLTPQL.Name = "rbtnTraceLTPQL";
            this.rbtnTraceLTPQL.Size = new System.Drawing.Size(75, 17);
            this.rbtnTraceLTPQL.TabIndex = 26;
            this.rbtnTraceLTPQL.Text = "<PQL(flag)";
            this.rbtnTraceLTPQL.UseVisualStyleBackColor = true;
            this.rbtnTraceLTPQL.CheckedChanged += new System.EventHandler(this.rbtnTrace_CheckedChanged);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.Location = new System.Drawing.Point(673, 400);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(113, 16);
            this.btnSave.TabIndex = 29;
            this.btnSave.UseVisualStyleBackColor = true;
            // 
            // lblSettings
            // 
            this.lblSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblSettings.AutoSize = true;
            this.lblSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSettings.Location = new System.Drawing.Point(676, 401);
            this.lblSettings.Name = "lblSettings";
            this.lblSettings.Size = new System.Drawing.Size(108, 12);
            this.lblSettings.TabIndex = 30;
            this.lblSettings.Text = "Save/Restore Settings...";
            this.lblSettings.Click += new System.EventHandler(this.lblSettings_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveCurrentSettingsAsToolStripMenuItem,
            this.retrieveSavedSettingsToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(212, 48);
            // 
            // saveCurrentSettingsAsToolStripMenuItem
            // 
            this.saveCurrentSettingsAsToolStripMenuItem.Name = "saveCurrentSettingsAsToolStripMenuItem";
            this.saveCurrentSettingsAsToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.saveCurrentSettingsAsToolStripMenuItem.Text = "Save Current Settings As...";
            this.saveCurrentSettingsAsToolStripMenuItem.Click += new System.EventHandler(this.saveCurrentSettingsAsToolStripMenuItem_Click);
            // 
            // retrieveSavedSettingsToolStripMenuItem
            // 
            this.retrieveSavedSettingsToolStripMenuItem.Name = "retrieveSavedSettingsToolStripMenuItem";
            this.retrieveSavedSettingsToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.retrieveSavedSettingsToolStripMenuItem.Text = "Retrieve Saved Settings...";
            this.retrieveSavedSettingsToolStripMenuItem.Click += new System.EventHandler(this.retrieveSavedSettingsToolStripMenuItem_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox2.Controls.Add(this.rbtnNDLTPQL_Or_MDL);
            this.groupBox2.Controls.Add(this.cmbxNonDetectFlag);
            this.groupBox2.Controls.Add(this.rbtnNDLTPQL);
            this.groupBox2.Controls.Add(this.rbtnNDLTMDL);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox2.Location = new System.Drawing.Point(389, 341);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(196, 72);
            this.groupBox2.TabIndex = 29;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Non-Detects";
            // 
            // rbtnNDLTPQL_Or_MDL
            // 
            this.rbtnNDLTPQL_Or_MDL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rbtnNDLTPQL_Or_MDL.AutoSize = true;
            this.rbtnNDLTPQL_Or_MDL.Checked = true;
            this.rbtnNDLTPQL_Or_MDL.Location = new System.Drawing.Point(9, 52);
            this.rbtnNDLTPQL_Or_MDL.Name = "rbtnNDLTPQL_Or_MDL";
            this.rbtnNDLTPQL_Or_MDL.Size = new System.Drawing.Size(156, 17);
            this.rbtnNDLTPQL_Or_MDL.TabIndex = 29;
            this.rbtnNDLTPQL_Or_MDL.TabStop = true;
            this.rbtnNDLTPQL_Or_MDL.Text = "<PQL, <MDL if PQL missing";
            this.rbtnNDLTPQL_Or_MDL.UseVisualStyleBackColor = true;
            // 
            // rbtnNDLTPQL
            // 
            this.rbtnNDLTPQL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rbtnNDLTPQL.AutoSize = true;
            this.rbtnNDLTPQL.Location = new System.Drawing.Point(9, 34);
            this.rbtnNDLTPQL.Name = "rbtnNDLTPQL";
            this.rbtnNDLTPQL.Size = new System.Drawing.Size(52, 17);
            this.rbtnNDLTPQL.TabIndex = 28;
            this.rbtnNDLTPQL.Text = "<PQL";
            this.rbtnNDLTPQL.UseVisualStyleBackColor = true;
            // 
            // rbtnNDLTMDL
            // 
            this.rbtnNDLTMDL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rbtnNDLTMDL.AutoSize = true;
            this.rbtnNDLTMDL.Location = new System.Drawing.Point(9, 16);
            this.rbtnNDLTMDL.Name = "rbtnNDLTMDL";
            this.rbtnNDLTMDL.Size = new System.Drawing.Size(54, 17);
            this.rbtnNDLTMDL.TabIndex = 26;
            this.rbtnNDLTMDL.Text = "<MDL";
            this.rbtnNDLTMDL.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(70, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(30, 13);
            this.label3.TabIndex = 25;
            this.label3.Text = "Flag:";
            // 
            // lblExclusions
            // 
            this.lblExclusions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblExclusions.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExclusions.Location = new System.Drawing.Point(593, 401);
            this.lblExclusions.Name = "lblExclusions";
            this.lblExclusions.Size = new System.Drawing.Size(75, 12);
            this.lblExclusions.TabIndex = 33;
            this.lblExclusions.Text = "Exclude Data...";
            this.lblExclusions.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblExclusions.Click += new System.EventHandler(this.lblExclusions_Click);
            // 
            // btnExclusions
            // 
            this.btnExclusions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnExclusions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExclusions.Location = new System.Drawing.Point(593, 400);
            this.btnExclusions.Name = "btnExclusions";
            this.btnExclusions.Size = new System.Drawing.Size(77, 16);
            this.btnExclusions.TabIndex = 32;
            this.btnExclusions.UseVisualStyleBackColor = true;
            this.btnExclusions.Click += new System.EventHandler(this.btnExclusions_Click);
            // 
            // FlatFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(789, 418);
            this.Controls.Add(this.cbxUseStoredAliases);
            this.Controls.Add(this.lblExclusions);
            this.Controls.Add(this.btnExclusions);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.lblSettings);
            this.Controls.Add(this.cbxHeaderRow);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cmbxDateFormat);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbxOutput);
            this.Controls.Add(this.dataGridView1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FlatFile";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Flat File Import";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FlatFile_FormClosing);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FlatFile_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button btnContinue;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ComboBox cmbxDateFormat;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbxNonDetectFlag;
        private System.Windows.Forms.Label lblTraceFlag;
        private System.Windows.Forms.ComboBox cmbxTraceFlag;
        private System.Windows.Forms.CheckBox cbxHeaderRow;
        private System.Windows.Forms.TextBox tbxOutput;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbtnTraceLongForm;
        private System.Windows.Forms.RadioButton rbtnTraceLTPQL;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label lblSettings;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem saveCurrentSettingsAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem retrieveSavedSettingsToolStripMenuItem;
        private System.Windows.Forms.RadioButton rbtnTraceObserved;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbtnNDLTPQL;
        private System.Windows.Forms.RadioButton rbtnNDLTMDL;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox cbxUseStoredAliases;
        private System.Windows.Forms.Label lblExclusions;
        private System.Windows.Forms.Button btnExclusions;
        private System.Windows.Forms.RadioButton rbtnNDLTPQL_Or_MDL;
    }
}
