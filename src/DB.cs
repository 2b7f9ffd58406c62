/*
 * Shows an OLE DB data file of sampled measurements in a window with three tabs: a filterable data
 * table, the constituent list and the monitoring-point list. The constructor fills the date,
 * monitoring-point and constituent drop-downs and both lookup grids, and every query opens its own
 * short-lived connection from Program.dbConnectString. queryChanged rebuilds the data grid from
 * whichever filters are selected and can append placeholder rows for samples that were never
 * taken. Clicking a row in any grid opens an edit dialog. When the dialog returns OK, the handler
 * reloads the affected drop-down or tab and calls queryChanged again so the data table matches the
 * database. The static change-marker methods set a shared flag that the closing handler checks
 * before it re-creates the program's marker file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Data.OleDb;
using Microsoft.Win32;

namespace Belrilin
{
    public class DB : Form
    {
        /// <summary>
        /// Number of days on either side of the selected date that queryChanged includes, where 0
        /// means an exact match. cmbxDate_SelectedIndexChanged sets it, and the missing-data pass
        /// in queryChanged uses the same window to choose which dates to check.
        /// </summary>
        private int iDateRange;
        public bool bConstituentListChanged;
        public bool bMPListChanged;
        /// <summary>
        /// Static, so all DB instances and the two static writeFile methods share it. A change
        /// flagged while no DB window is open still makes the next closing DB window re-create the
        /// marker file, and closing any window resets it for all of them.
        /// </summary>
        private static bool bChangedData;

        #region component designer generated code
        private System.ComponentModel.IContainer components;

        private TabControl tabControl1;
        private TabPage tabPageData;
        private DataGridView dataGridView1;
        private CheckBox cbxShowMissingData;
        private Label label1;
        private TabPage tabPageConstituents;
        private TabPage tabPageMPs;
        private Label label2;
        private Label label3;
        private ComboBox cmbxDate;
        private Label lblRows;
        private ToolTip toolTip1;
        private ComboBox cmbxConstituent;
        private ComboBox cmbxMP;
        private Button btnNewRecord;
        private Button btnNewConstituent;
        private DataGridView dataGridViewConstituents;
        private Button btnNewMP;
        private DataGridView dataGridViewMPs;
        private Button btnFacility;
        private Button btnAliasConst;
        private Button btnAliasMP;
        private Button btnLoadSaved;
        private Button btnSaveColumnsAs;
        private Button btnCopyToClipboard;

        /// <summary>
        /// Disposes the designer container first, which owns toolTip1, and then lets the base form
        /// dispose the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the three tabs and wires each control to the handlers below. The monitoring-point
        /// and constituent combos call queryChanged directly, but the date combo goes through
        /// cmbxDate_SelectedIndexChanged first so a date range can be requested. All three grids
        /// are read-only and edit programmatically, so a cell click opens a dialog instead of
        /// editing in place.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DB));
            tabControl1 = new TabControl();
            tabPageData = new TabPage();
            btnCopyToClipboard = new Button();
            btnNewRecord = new Button();
            lblRows = new Label();
            cmbxDate = new ComboBox();
            label3 = new Label();
            cmbxMP = new ComboBox();
            label2 = new Label();
            dataGridView1 = new DataGridView();
            cbxShowMissingData = new CheckBox();
            cmbxConstituent = new ComboBox();
            label1 = new Label();
            tabPageConstituents = new TabPage();
            btnLoadSaved = new Button();
            btnSaveColumnsAs = new Button();
            btnAliasConst = new Button();
            dataGridViewConstituents = new DataGridView();
            btnNewConstituent = new Button();
            tabPageMPs = new TabPage();
            btnAliasMP = new Button();
            dataGridViewMPs = new DataGridView();
            btnNewMP = new Button();
            toolTip1 = new ToolTip(components);
            btnFacility = new Button();
            tabControl1.SuspendLayout();
            tabPageData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).BeginInit();
            tabPageConstituents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridViewConstituents).BeginInit();
            tabPageMPs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridViewMPs).BeginInit();
            SuspendLayout();
            // 
            // tabControl1
            // 
            tabControl1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            tabControl1.Controls.Add(tabPageData);
            tabControl1.Controls.Add(tabPageConstituents);
            tabControl1.Controls.Add(tabPageMPs);
            tabControl1.Location = new Point(12, 11);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size(779, 451);
            tabControl1.TabIndex = 34;
            // 
            // tabPageData
            // 
            tabPageData.Controls.Add(btnCopyToClipboard);
            tabPageData.Controls.Add(btnNewRecord);
            tabPageData.Controls.Add(lblRows);
            tabPageData.Controls.Add(cmbxDate);
            tabPageData.Controls.Add(label3);
            tabPageData.Controls.Add(cmbxMP);
            tabPageData.Controls.Add(label2);
            tabPageData.Controls.Add(dataGridView1);
            tabPageData.Controls.Add(cbxShowMissingData);
            tabPageData.Controls.Add(cmbxConstituent);
            tabPageData.Controls.Add(label1);
            tabPageData.Location = new Point(4, 22);
            tabPageData.Name = "tabPageData";
            tabPageData.Padding = new Padding(3);
            tabPageData.Size = new Size(771, 425);
            tabPageData.TabIndex = 0;
            tabPageData.Text = "Data Table";
            tabPageData.ToolTipText = "New Record";
            tabPageData.UseVisualStyleBackColor = true;
            // 
            // btnCopyToClipboard
            // 
            btnCopyToClipboard.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            btnCopyToClipboard.FlatAppearance.BorderSize = 0;
            btnCopyToClipboard.FlatStyle = FlatStyle.Flat;
            btnCopyToClipboard.Image = Belrilin.Properties.Resources.copy;
            btnCopyToClipboard.Location = new Point(699, 21);
            btnCopyToClipboard.Name = "btnCopyToClipboard";
            btnCopyToClipboard.Size = new Size(25, 26);
            btnCopyToClipboard.TabIndex = 44;
            toolTip1.SetToolTip(btnCopyToClipboard, "copy grid to clipboard");
            btnCopyToClipboard.UseVisualStyleBackColor = true;
            btnCopyToClipboard.Click += new EventHandler(btnCopyToClipboard_Click);
            // 
            // btnNewRecord
            // 
            btnNewRecord.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            btnNewRecord.FlatAppearance.BorderSize = 0;
            btnNewRecord.FlatStyle = FlatStyle.Flat;
            btnNewRecord.Image = Belrilin.Properties.Resources.new_record;
            btnNewRecord.Location = new Point(730, 21);
            btnNewRecord.Name = "btnNewRecord";
            btnNewRecord.Size = new Size(25, 26);
            btnNewRecord.TabIndex = 43;
            toolTip1.SetToolTip(btnNewRecord, "add record...");
            btnNewRecord.UseVisualStyleBackColor = true;
            btnNewRecord.Click += new EventHandler(btnNewRecord_Click);
            // 
            // lblRows
            // 
            lblRows.AutoSize = true;
            lblRows.Location = new Point(611, 28);
            lblRows.Name = "lblRows";
            lblRows.Size = new Size(0, 13);
            lblRows.TabIndex = 42;
            lblRows.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // cmbxDate
            // 
            cmbxDate.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            cmbxDate.AutoCompleteSource = AutoCompleteSource.ListItems;
            cmbxDate.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbxDate.FormattingEnabled = true;
            cmbxDate.Location = new Point(10, 24);
            cmbxDate.MaxDropDownItems = 20;
            cmbxDate.Name = "cmbxDate";
            cmbxDate.Size = new Size(99, 21);
            cmbxDate.TabIndex = 40;
            cmbxDate.SelectedIndexChanged += new EventHandler(cmbxDate_SelectedIndexChanged);
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(12, 10);
            label3.Name = "label3";
            label3.Size = new Size(33, 13);
            label3.TabIndex = 41;
            label3.Text = "Date:";
            // 
            // cmbxMP
            // 
            cmbxMP.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            cmbxMP.AutoCompleteSource = AutoCompleteSource.ListItems;
            cmbxMP.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbxMP.FormattingEnabled = true;
            cmbxMP.Location = new Point(122, 24);
            cmbxMP.MaxDropDownItems = 20;
            cmbxMP.Name = "cmbxMP";
            cmbxMP.Size = new Size(131, 21);
            cmbxMP.TabIndex = 38;
            cmbxMP.SelectedIndexChanged += new EventHandler(queryChanged);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(124, 10);
            label2.Name = "label2";
            label2.Size = new Size(86, 13);
            label2.TabIndex = 39;
            label2.Text = "Monitoring Point:";
            // 
            // dataGridView1
            // 
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.AllowUserToResizeRows = false;
            dataGridView1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            dataGridView1.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.EditMode = DataGridViewEditMode.EditProgrammatically;
            dataGridView1.Location = new Point(6, 53);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dataGridView1.Size = new Size(759, 368);
            dataGridView1.TabIndex = 37;
            dataGridView1.CellMouseClick += new DataGridViewCellMouseEventHandler(dataGridView1_CellMouseClick);
            // 
            // cbxShowMissingData
            // 
            cbxShowMissingData.AutoSize = true;
            cbxShowMissingData.Location = new Point(480, 26);
            cbxShowMissingData.Name = "cbxShowMissingData";
            cbxShowMissingData.Size = new Size(117, 17);
            cbxShowMissingData.TabIndex = 36;
            cbxShowMissingData.Text = "Show Missing Data";
            toolTip1.SetToolTip(cbxShowMissingData, "show constituents not sampled for a given event (to use, select a date and monitoring point but no constituent)");
            cbxShowMissingData.UseVisualStyleBackColor = true;
            cbxShowMissingData.CheckedChanged += new EventHandler(cbxShowMissingData_CheckedChanged);
            // 
            // cmbxConstituent
            // 
            cmbxConstituent.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            cmbxConstituent.AutoCompleteSource = AutoCompleteSource.ListItems;
            cmbxConstituent.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbxConstituent.FormattingEnabled = true;
            cmbxConstituent.Location = new Point(264, 24);
            cmbxConstituent.MaxDropDownItems = 20;
            cmbxConstituent.Name = "cmbxConstituent";
            cmbxConstituent.Size = new Size(210, 21);
            cmbxConstituent.TabIndex = 34;
            cmbxConstituent.SelectedIndexChanged += new EventHandler(queryChanged);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(266, 10);
            label1.Name = "label1";
            label1.Size = new Size(63, 13);
            label1.TabIndex = 35;
            label1.Text = "Constituent:";
            // 
            // tabPageConstituents
            // 
            tabPageConstituents.Controls.Add(btnLoadSaved);
            tabPageConstituents.Controls.Add(btnSaveColumnsAs);
            tabPageConstituents.Controls.Add(btnAliasConst);
            tabPageConstituents.Controls.Add(dataGridViewConstituents);
            tabPageConstituents.Controls.Add(btnNewConstituent);
            tabPageConstituents.Location = new Point(4, 22);
            tabPageConstituents.Name = "tabPageConstituents";
            tabPageConstituents.Padding = new Padding(3);
            tabPageConstituents.Size = new Size(771, 425);
            tabPageConstituents.TabIndex = 1;
            tabPageConstituents.Text = "Constituents";
            tabPageConstituents.ToolTipText = "Combine constituents under a single name";
            tabPageConstituents.UseVisualStyleBackColor = true;
            // 
            // btnLoadSaved
            // 
            btnLoadSaved.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            btnLoadSaved.Location = new Point(618, 400);
            btnLoadSaved.Name = "btnLoadSaved";
            btnLoadSaved.Size = new Size(126, 21);
            btnLoadSaved.TabIndex = 50;
            btnLoadSaved.Text = "Load saved columns...";
            btnLoadSaved.UseVisualStyleBackColor = true;
            btnLoadSaved.Click += new EventHandler(btnLoadSaved_Click);
            // 
            // btnSaveColumnsAs
            // 
            btnSaveColumnsAs.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            btnSaveColumnsAs.Location = new Point(483, 400);
            btnSaveColumnsAs.Name = "btnSaveColumnsAs";
            btnSaveColumnsAs.Size = new Size(135, 21);
            btnSaveColumnsAs.TabIndex = 49;
            btnSaveColumnsAs.Text = "Save columns 4-10 As...";
            btnSaveColumnsAs.UseVisualStyleBackColor = true;
            btnSaveColumnsAs.Click += new EventHandler(btnSaveColumnsAs_Click);
            // 
            // btnAliasConst
            // 
            btnAliasConst.Location = new Point(6, 4);
            btnAliasConst.Name = "btnAliasConst";
            btnAliasConst.Size = new Size(64, 21);
            btnAliasConst.TabIndex = 48;
            btnAliasConst.Text = "Aliasing...";
            toolTip1.SetToolTip(btnAliasConst, "combine data from two constituents under a single name");
            btnAliasConst.UseVisualStyleBackColor = true;
            btnAliasConst.Click += new EventHandler(btnAliasConst_Click);
            // 
            // dataGridViewConstituents
            // 
            dataGridViewConstituents.AllowUserToAddRows = false;
            dataGridViewConstituents.AllowUserToDeleteRows = false;
            dataGridViewConstituents.AllowUserToResizeRows = false;
            dataGridViewConstituents.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            dataGridViewConstituents.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewConstituents.EditMode = DataGridViewEditMode.EditProgrammatically;
            dataGridViewConstituents.Location = new Point(6, 29);
            dataGridViewConstituents.Name = "dataGridViewConstituents";
            dataGridViewConstituents.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewConstituents.RowHeadersVisible = false;
            dataGridViewConstituents.Size = new Size(759, 368);
            dataGridViewConstituents.TabIndex = 44;
            dataGridViewConstituents.CellMouseClick += new DataGridViewCellMouseEventHandler(dataGridViewConstituents_CellMouseClick);
            // 
            // btnNewConstituent
            // 
            btnNewConstituent.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            btnNewConstituent.FlatAppearance.BorderSize = 0;
            btnNewConstituent.FlatStyle = FlatStyle.Flat;
            btnNewConstituent.Image = Belrilin.Properties.Resources.new_record;
            btnNewConstituent.Location = new Point(730, 1);
            btnNewConstituent.Name = "btnNewConstituent";
            btnNewConstituent.Size = new Size(25, 24);
            btnNewConstituent.TabIndex = 45;
            toolTip1.SetToolTip(btnNewConstituent, "add record...");
            btnNewConstituent.UseVisualStyleBackColor = true;
            btnNewConstituent.Click += new EventHandler(btnNewConstituent_Click);
            // 
            // tabPageMPs
            // 
            tabPageMPs.Controls.Add(btnAliasMP);
            tabPageMPs.Controls.Add(dataGridViewMPs);
            tabPageMPs.Controls.Add(btnNewMP);
            tabPageMPs.Location = new Point(4, 22);
            tabPageMPs.Name = "tabPageMPs";
            tabPageMPs.Size = new Size(771, 425);
            tabPageMPs.TabIndex = 2;
            tabPageMPs.Text = "Monitoring Points";
            tabPageMPs.UseVisualStyleBackColor = true;
            // 
            // btnAliasMP
            // 
            btnAliasMP.Location = new Point(6, 4);
            btnAliasMP.Name = "btnAliasMP";
            btnAliasMP.Size = new Size(64, 21);
            btnAliasMP.TabIndex = 49;
            btnAliasMP.Text = "Aliasing...";
            toolTip1.SetToolTip(btnAliasMP, "combine data from two constituents under a single name");
            btnAliasMP.UseVisualStyleBackColor = true;
            btnAliasMP.Click += new EventHandler(btnAliasMP_Click);
            // 
            // dataGridViewMPs
            // 
            dataGridViewMPs.AllowUserToAddRows = false;
            dataGridViewMPs.AllowUserToDeleteRows = false;
            dataGridViewMPs.AllowUserToResizeRows = false;
            dataGridViewMPs.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            dataGridViewMPs.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewMPs.EditMode = DataGridViewEditMode.EditProgrammatically;
            dataGridViewMPs.Location = new Point(6, 29);
            dataGridViewMPs.Name = "dataGridViewMPs";
            dataGridViewMPs.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewMPs.RowHeadersVisible = false;
            dataGridViewMPs.Size = new Size(759, 368);
            dataGridViewMPs.TabIndex = 46;
            dataGridViewMPs.CellMouseClick += new DataGridViewCellMouseEventHandler(dataGridViewMPs_CellMouseClick);
            // 
            // btnNewMP
            // 
            btnNewMP.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            btnNewMP.FlatAppearance.BorderSize = 0;
            btnNewMP.FlatStyle = FlatStyle.Flat;
            btnNewMP.Image = Belrilin.Properties.Resources.new_record;
            btnNewMP.Location = new Point(726, -1);
            btnNewMP.Name = "btnNewMP";
            btnNewMP.Size = new Size(25, 24);
            btnNewMP.TabIndex = 47;
            toolTip1.SetToolTip(btnNewMP, "add record...");
            btnNewMP.UseVisualStyleBackColor = true;
            btnNewMP.Click += new EventHandler(btnNewMP_Click);
            // 
            // btnFacility
            // 
            btnFacility.Location = new Point(685, 5);
            btnFacility.Name = "btnFacility";
            btnFacility.Size = new Size(106, 21);
            btnFacility.TabIndex = 47;
            btnFacility.Text = "Select License...";
            btnFacility.UseVisualStyleBackColor = true;
            btnFacility.Click += new EventHandler(btnFacility_Click);
            // 
            // DB
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(803, 469);
            Controls.Add(btnFacility);
            Controls.Add(tabControl1);
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            Name = "DB";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Database";
            FormClosing += new FormClosingEventHandler(DB_FormClosing);
            HelpRequested += new HelpEventHandler(DB_HelpRequested);
            tabControl1.ResumeLayout(false);
            tabPageData.ResumeLayout(false);
            tabPageData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).EndInit();
            tabPageConstituents.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dataGridViewConstituents).EndInit();
            tabPageMPs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dataGridViewMPs).EndInit();
            ResumeLayout(false);

        }

        #endregion


        /// <summary>
        /// Guard that lets cbxShowMissingData_CheckedChanged ignore the CheckedChanged event raised
        /// when the handler unchecks the box itself; without it, unchecking would re-enter the
        /// handler and requery.
        /// </summary>
        private bool bEvents = true;
        /// <summary>
        /// Fills the three filter combos and both lookup tabs before the form is shown. Each list
        /// ends with an empty item that means "no filter", and later code relies on that item being
        /// last.
        /// </summary>
        public DB()
        {
            InitializeComponent();

            // The sort setting is read from the INI with a default of "true" and compared in lower
            // case, so "TRUE" and "True" also sort by name.
            string sortString = "";
            if (Program.getFromINI("GENERAL", "SORT_CONSTITUENTS", "true").ToLower() == "true")
            {
                sortString = " ORDER BY name";
            }

            //Fill in lists of constituents
            using (OleDbConnection connection = new OleDbConnection(Program.dbConnectString))
            {
                connection.Open();
                OleDbCommand command = connection.CreateCommand();
                // Each item has the form "name (units)". queryChanged, the missing-data pass and
                // the record click handler all split on '(' to recover the name and units, so this
                // format must stay in step with that parsing.
                command.CommandText = "SELECT name + ' (' + units + ')' FROM constituent" + sortString;

                using (OleDbDataReader dataReader = command.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        this.cmbxConstituent.Items.Add(dataReader.GetString(0));
                    }
                }
            }
            // The trailing blank lets the user clear the constituent filter. The missing-data loop
            // stops at the first blank item, so the blank must be appended after every real entry.
            this.cmbxConstituent.Items.Add("");

            //Fill in combo box with monitoring points
            using (OleDbConnection connection = new OleDbConnection(Program.dbConnectString))
            {
                connection.Open();
                OleDbCommand command = connection.CreateCommand();
                // Items have the form "name (gradient)". queryChanged uses the text before the
                // first space as the monitoring-point name, so "MW-1 (u)" filters on "MW-1".
                command.CommandText = "select name + ' (' + gradient + ')' from monitoringpoint";
 
                using (OleDbDataReader dataReader = command.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        this.cmbxMP.Items.Add(dataReader.GetString(0));
                    }
                }
            }
            this.cmbxMP.Items.Add("");

            //Fill in combo box with dates
            using (OleDbConnection connection = new OleDbConnection(Program.dbConnectString))
            {
                connection.Open();
                OleDbCommand command = connection.CreateCommand();
                // The dates are distinct and in ascending order, stored as short-date strings.
                // cmbxDate_SelectedIndexChanged compares each item with its neighbours and relies
                // on this order to find dates that lie close together.
                command.CommandText = "select distinct sampledate from data order by sampledate";

                using (OleDbDataReader dataReader = command.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        this.cmbxDate.Items.Add(dataReader.GetDateTime(0).ToShortDateString());
                    }
                }
            }
            // The warning does not stop construction, and the blank item is still added, so the
            // form opens with an empty date list.
            if (this.cmbxDate.Items.Count == 0)
            {
                Util.request("No dates in data file.");
            }
            this.cmbxDate.Items.Add("");

            //Fill in constituent tab
            setupConstituentTab();

            setupMPTab();

            // Uses the original file name for the title and falls back to the current data file
            // when that name is empty.
            this.Text = Program.strOriginalFileName;
            if (this.Text == "")
            {
                this.Text = Program.currentDataFile;
            }

            // Single selection in every grid means each click maps to exactly one record.
            // btnCopyToClipboard turns multi-select on only for the time it takes to copy.
            dataGridView1.MultiSelect = false;
            dataGridViewConstituents.MultiSelect = false;
            dataGridViewMPs.MultiSelect = false;

            // The license button is hidden when any of these three Program mode flags is set, and
            // shown otherwise.
            if (Program.bWQStat || Program.bDVersion || Program.bRegulator)
            {
                btnFacility.Visible = false;
            }
            else
            {
                btnFacility.Visible = true;
            }
        }

        /// <summary>
        /// Rebuilds the data grid from scratch. It saves the current cell, scroll position and
        /// sort, re-creates the 13 columns, and turns each non-empty filter into a positional SQL
        /// condition. It then loads the matching rows, optionally appends yellow placeholder rows
        /// for missing samples, and finally restores the sort and position by index. Every other
        /// handler calls it after a change so the table reflects the database.
        /// </summary>
        private void queryChanged(object sender, EventArgs e)
        {
            // The cell, scroll row and sort are captured before Columns.Clear, which discards all
            // three; the end of the method restores them.
            int iCurrentRow = (dataGridView1.CurrentCell == null ? -1 : dataGridView1.CurrentCell.RowIndex);
            int iCurrentColumn = (dataGridView1.CurrentCell == null ? -1 : dataGridView1.CurrentCell.ColumnIndex);
            int iFirstDisplayedRow = dataGridView1.FirstDisplayedScrollingRowIndex;
            DataGridViewColumn sortedColumn = dataGridView1.SortedColumn;
            SortOrder order = dataGridView1.SortOrder;

            // The column positions 0 to 12 are fixed. This method, the missing-data pass and
            // dataGridView1_CellMouseClick all address cells by these indices, so reordering the
            // columns would break every one of them.
            dataGridView1.Columns.Clear();
            dataGridView1.Rows.Clear();

            dataGridView1.Columns.Add("Constituent", "Constituent");
            dataGridView1.Columns[0].Width = 150;
            dataGridView1.Columns.Add("Units", "Units");
            dataGridView1.Columns[1].Width = 60;
            dataGridView1.Columns.Add("Monitoring Point", "Monitoring Point");
            dataGridView1.Columns[2].Width = 120;
            dataGridView1.Columns.Add("Date", "Date");
            dataGridView1.Columns[3].ValueType = typeof(DateTime);
            dataGridView1.Columns.Add("Type", "Type");
            // Type, Observed, MDL and PQL are hidden. The user sees them only combined into the
            // Value text in column 12.
            dataGridView1.Columns[4].Visible = false;
            dataGridView1.Columns[4].ValueType = typeof(byte);
            dataGridView1.Columns.Add("Observed", "Observed");
            dataGridView1.Columns[5].Visible = false;
            dataGridView1.Columns[5].ValueType = typeof(double);
            dataGridView1.Columns.Add("MDL", "MDL");
            dataGridView1.Columns[6].ValueType = typeof(double);
            dataGridView1.Columns[6].Visible = false;
            dataGridView1.Columns.Add("PQL", "PQL");
            dataGridView1.Columns[7].ValueType = typeof(double);
            dataGridView1.Columns[7].Visible = false;
            dataGridView1.Columns.Add("Flags", "Flags");
            dataGridView1.Columns[8].Visible = true;
            dataGridView1.Columns.Add("ConstID", "ConstID");
            dataGridView1.Columns[9].ValueType = typeof(long);
            dataGridView1.Columns[9].Visible = false;
            dataGridView1.Columns.Add("MPID", "MPID");
            dataGridView1.Columns[10].ValueType = typeof(long);
            dataGridView1.Columns[10].Visible = false;
            dataGridView1.Columns.Add("ID", "ID");
            dataGridView1.Columns[11].ValueType = typeof(long);
            dataGridView1.Columns[11].Visible = false;
            dataGridView1.Columns.Add("Value", "Value");
            dataGridView1.Columns[12].Width = 120;

            // If all three filters are blank, the grid is left with headers only and the row label
            // is cleared, so the whole table is never loaded.
            if (cmbxConstituent.Text == "" && cmbxDate.Text == "" && cmbxMP.Text == "")
            {
                lblRows.Text = "";
                return;
            }

            //Begin query string
            string dateString = "";
            // OLE DB parameters are matched by position, not by name, so values must be added in
            // exactly the order their '?' markers are appended to dateString.
            List<object> queryParameters = new List<object>();
            if (cmbxConstituent.Text != "")
            {
                dateString += " AND constituent.name = ?";
                // The combo text is "name (units)". The name is everything before the first '('
                // and the units are what lies between it and ')'. For example, "Arsenic (mg/L)"
                // yields "Arsenic" and "mg/L".
                queryParameters.Add(cmbxConstituent.Text.Split('(')[0].Trim());
                // For example, the item "Arsenic (mg/L)" supplies "Arsenic" for the name and
                // "mg/L" for the units.
                dateString += " AND constituent.units = ?";
                queryParameters.Add(cmbxConstituent.Text.Split('(')[1].Replace(")", "").Trim());
            }

            if (cmbxMP.Text != "")
            {
                dateString += " AND monitoringPoint.name = ?";
                // Takes the text before the first space, so "MW-1 (u)" becomes "MW-1".
                queryParameters.Add(cmbxMP.Text.Split(' ')[0]);
            }
            if (cmbxDate.Text != "")
            {
                // An exact match compares with the date alone, because .Date strips the time of
                // day.
                if (iDateRange == 0)
                {
                    dateString += " AND sampledate = ?";
                    queryParameters.Add(DateTime.Parse(cmbxDate.Text).Date);
                }
                else
                {
                    // Example: with 3/10 selected and iDateRange 2, the bounds are 3/8 and 3/12,
                    // both included.
                    dateString += " AND sampledate >= ? AND sampledate <= ?";
                    queryParameters.Add((DateTime.Parse(cmbxDate.Text) - TimeSpan.FromDays(iDateRange)).Date);
                    queryParameters.Add((DateTime.Parse(cmbxDate.Text) + TimeSpan.FromDays(iDateRange)).Date);
                }
            }

            // Counts the rows added so far. The grid was cleared above and Rows.Add(1) appends at
            // the end, so iRow is always the index of the row being filled, and it carries on into
            // the missing-data pass.
            int iRow = 0;

            using (OleDbConnection connection = new OleDbConnection(Program.dbConnectString))
            {
                connection.Open();
                OleDbCommand command = connection.CreateCommand();
                // Joins data to monitoringPoint and constituent through their ID columns. The
                // SELECT list order is what the reader indexes 0 to 11 below, and dateString adds
                // the filters.
                command.CommandText = "SELECT constituent.name, constituent.units, monitoringPoint.name, sampledate, systemflags, observed, mdl, pql, userflags, data.constituentID, data.monitoringPointID, data.ID FROM data, monitoringPoint, constituent WHERE monitoringPoint.monitoringPointID = data.monitoringPointID AND data.constituentID = constituent.constituentID" + dateString;
                foreach (object queryParameter in queryParameters)
                {
                    command.Parameters.AddWithValue("?", queryParameter);
                }

                using (OleDbDataReader dataReader = command.ExecuteReader())
                {
                    // These are declared outside the loop because the Value column at the end of
                    // each row is built from them after the individual reads.
                    double observed = Double.NaN;
                    double mdl = Double.NaN;
                    double pql = Double.NaN;

                    byte type = 0;

                    while (dataReader.Read())
                    {
                        // Each field is read in its own try block, so a NULL or mistyped field
                        // only logs a message and leaves that cell empty while the row still
                        // appears.
                        dataGridView1.Rows.Add(1);
                        try
                        {
                            dataGridView1.Rows[iRow].Cells[0].Value = dataReader.GetString(0);
                        }
                        catch (Exception ee)
                        {
                            Log.log("error getting constituent name: " + ee.Message);
                        }
                        try
                        {
                            dataGridView1.Rows[iRow].Cells[1].Value = dataReader.GetString(1);
                        }
                        catch (Exception ee)
                        {
                            Log.log("error getting units: " + ee.Message);
                        }
                        try
                        {
                            dataGridView1.Rows[iRow].Cells[2].Value = dataReader.GetString(2);
                        }
                        catch (Exception ee)
                        {
                            Log.log("error getting MP name: " + ee.Message);
                        }
                        try
                        {
                            dataGridView1.Rows[iRow].Cells[3].Value = dataReader.GetDateTime(3);
                        }
                        catch (Exception ee)
                        {
                            Log.log("error getting sample date: " + ee.Message);
                        }
                        try
                        {
                            type = dataReader.GetByte(4);
                            dataGridView1.Rows[iRow].Cells[4].Value = type;
                        }
                        catch (Exception ee)
                        {
                            Log.log("error getting system flags: " + ee.Message);
                        }
                        try
                        {
                            observed = dataReader.GetDouble(5);
                            // -999 is stored when there is no value, and it is shown as an empty
                            // cell.
                            if (observed == -999)
                            {
                                dataGridView1.Rows[iRow].Cells[5].Value = null;
                            }
                            else
                            {
                                dataGridView1.Rows[iRow].Cells[5].Value = observed;
                            }
                            
                        }
                        catch (Exception ee)
                        {
                            Log.log("error getting observed: " + ee.Message);
                        }
                        try
                        {
                            mdl = dataReader.GetDouble(6);
                            // A negative MDL marks a non-detect at the PQL. The cell shows the
                            // absolute value, so -0.5 appears as 0.5, and the Value column below
                            // adds an asterisk for it.
                            if (mdl == -999)
                                dataGridView1.Rows[iRow].Cells[6].Value = null;
                            else if (mdl < 0)
                                dataGridView1.Rows[iRow].Cells[6].Value = -1* mdl;
                            else
                                dataGridView1.Rows[iRow].Cells[6].Value = mdl;
                        }
                        catch (Exception ee)
                        {
                            Log.log("error getting MDL: " + ee.Message);
                        }
                        try
                        {
                            pql = dataReader.GetDouble(7);
                            if (pql == -999)
                            { dataGridView1.Rows[iRow].Cells[7].Value = null; }
                            else
                            { dataGridView1.Rows[iRow].Cells[7].Value = pql; }
                        }
                        catch (Exception ee)
                        {
                            Log.log("error getting PQL: " + ee.Message);
                        }
                        try
                        {
                            dataGridView1.Rows[iRow].Cells[8].Value = dataReader.GetString(8);
                        }
                        catch (Exception ee)
                        {
                            Log.log("error getting user flags: " + ee.Message);
                        }
                        try
                        {
                            dataGridView1.Rows[iRow].Cells[9].Value = dataReader.GetInt32(9);
                        }
                        catch (Exception ee)
                        {
                            Log.log("error getting const id: " + ee.Message);
                        }
                        try
                        {
                            dataGridView1.Rows[iRow].Cells[10].Value = dataReader.GetInt32(10);
                        }
                        catch (Exception ee)
                        {
                            Log.log("error getting mp id: " + ee.Message);
                        }
                        try
                        {
                            dataGridView1.Rows[iRow].Cells[11].Value = dataReader.GetInt32(11);
                            dataGridView1.Rows[iRow].Cells[12].ToolTipText = "";
                            // The Value text depends on the type code. Type 0 shows the observed
                            // number. Type 1 shows "<MDL", or "<MDL*" with a tooltip when the MDL
                            // is negative, for example -0.5 gives "<0.5*". Any other type shows
                            // "<MDL+PQL", so MDL 0.1 and PQL 0.5 give "<0.1+0.5".
                            if (type == 0)
                                dataGridView1.Rows[iRow].Cells[12].Value = observed.ToString();
                            else if (type == 1)
                            {
                                if (mdl < 0)
                                {
                                    dataGridView1.Rows[iRow].Cells[12].Value = "<" + (-1 * mdl).ToString() + "*";
                                    dataGridView1.Rows[iRow].Cells[12].ToolTipText = "asterisk indicates non-detect at the PQL (vs. MDL)";
                                }
                                else
                                    dataGridView1.Rows[iRow].Cells[12].Value = "<" + mdl.ToString();
                            }
                            else
                                dataGridView1.Rows[iRow].Cells[12].Value = "<" + mdl.ToString() + "+" + pql.ToString();
                            if (dataGridView1.Rows[iRow].Cells[8].Value.ToString() != "")
                            {
                                dataGridView1.Rows[iRow].Cells[8].Value = dataGridView1.Rows[iRow].Cells[8].Value;
                            }
                        }
                        catch (Exception ee)
                        {
                            Log.log("error processing value: " + ee.Message);
                        }
                        iRow++;
                    }
                }
            }

            //If the user wants to see the missing data, add rows for missing data
            if (cbxShowMissingData.Checked)
            {
                int iRows = dataGridView1.Rows.Count;//This may change in the loop below, but the new rows added will be duplicates
                foreach (string consItem in cmbxConstituent.Items)
                {
                    // Stops at the blank entry that the fill code always appends last.
                    if (consItem == "")
                        break;
                    // Strips the trailing space from the name and the ')' from the units. For
                    // example, "Arsenic (mg/L)" gives "Arsenic " and then "Arsenic", and "mg/L)"
                    // gives "mg/L".
                    string constituentName = consItem.Split('(')[0];
                    constituentName = constituentName.Remove(constituentName.Length - 1);
                    string units = consItem.Split('(')[1];
                    units = units.Remove(units.Length - 1);
                    foreach (string dateItem in cmbxDate.Items)
                    {
                        if (dateItem == "")
                            break;
                        // Together with the next check, this keeps only dates where |dateItem −
                        // selected| ≤ iDateRange. With a range of 0, only the selected date itself
                        // passes.
                        if (DateTime.Parse(dateItem) - DateTime.Parse(cmbxDate.SelectedItem.ToString()) > TimeSpan.FromDays(iDateRange))
                            continue;
                        if (DateTime.Parse(cmbxDate.SelectedItem.ToString()) - DateTime.Parse(dateItem) > TimeSpan.FromDays(iDateRange))
                            continue;
                        bool bFoundRow = false;
                        // Scans only the first iRows rows, which are the query results, matching
                        // on constituent name and short-date text and ignoring units.
                        for (int iRowIndex = 0; iRowIndex < iRows; iRowIndex++)
                        {
                            DataGridViewRow dRow = dataGridView1.Rows[iRowIndex];
                            if ((string)dRow.Cells[0].Value == constituentName)
                            {
                                if (((DateTime)dRow.Cells[3].Value).ToShortDateString() == dateItem)
                                {
                                    bFoundRow = true;
                                }
                            }
                        }
                        if (!bFoundRow)
                        {
                            dataGridView1.Rows.Add(1);
                            dataGridView1.Rows[iRow].Cells[0].Value = constituentName;
                            dataGridView1.Rows[iRow].Cells[1].Value = units;
                            // The placeholder's monitoring point comes from the combo text up to
                            // the first space, the same parsing used in the WHERE clause.
                            dataGridView1.Rows[iRow].Cells[2].Value = cmbxMP.Text.Split(' ')[0];
                            dataGridView1.Rows[iRow].Cells[3].Value = DateTime.Parse(dateItem);
                            dataGridView1.Rows[iRow].Cells[4].Value = null;
                            dataGridView1.Rows[iRow].Cells[5].Value = null;
                            dataGridView1.Rows[iRow].Cells[6].Value = null;
                            dataGridView1.Rows[iRow].Cells[7].Value = null;
                            dataGridView1.Rows[iRow].Cells[8].Value = "";
                            // Yellow is more than a visual cue. dataGridView1_CellMouseClick
                            // checks this colour to recognise placeholder rows and skip the
                            // duplicate query, which needs the IDs these rows do not have.
                            dataGridView1.Rows[iRow].DefaultCellStyle.BackColor = Color.Yellow;
                            iRow++;
                        }
                    }
                }
            }

            // The count includes the placeholder rows.
            lblRows.Text = dataGridView1.RowCount.ToString() + " records";
            dataGridView1.Focus();
            // The sort is re-applied by column name because the columns were re-created, so the
            // saved column object no longer belongs to the grid.
            if (sortedColumn != null)
                dataGridView1.Sort(dataGridView1.Columns[sortedColumn.Name], order == SortOrder.Descending ? ListSortDirection.Descending : ListSortDirection.Ascending);
            dataGridView1.ClearSelection();
            // The cell is restored by row index only when that index still exists. After the
            // filters change, the same index may hold a different record. The column index is
            // always valid because all 13 columns are rebuilt.
            if (iCurrentRow != -1 && dataGridView1.Rows.Count > iCurrentRow)
            {
                dataGridView1.CurrentCell = dataGridView1.Rows[iCurrentRow].Cells[iCurrentColumn];
                if (iFirstDisplayedRow < dataGridView1.Rows.Count)
                    dataGridView1.FirstDisplayedScrollingRowIndex = iFirstDisplayedRow;
            }
        }

        /// <summary>
        /// Offers to widen the date filter into a range only when the selected date lies less than
        /// 8 days from the date before or after it in the sorted list. For example, with 3/1, 3/5
        /// and 4/1 in the list, choosing 3/5 prompts because 3/1 is 4 days earlier. If the user
        /// dismisses a prompt, the method returns with iDateRange already reset to 0 and does not
        /// requery.
        /// </summary>
        private void cmbxDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            int iCurrent = cmbxDate.SelectedIndex;
            iDateRange = 0;
            bool bMultipleDates = false;
            // iCurrent > 0 makes sure a previous item exists, and the Text test leaves out the
            // blank entry.
            if (iCurrent > 0 && cmbxDate.Text != "" && DateTime.Parse(cmbxDate.Items[iCurrent].ToString()) - DateTime.Parse(cmbxDate.Items[iCurrent - 1].ToString()) < TimeSpan.FromDays(8))
                bMultipleDates = true;
            // The bound Count − 2 keeps the trailing blank item from being parsed as the next
            // neighbour. For the last real date, iCurrent equals Count − 2 and the test fails.
            if (iCurrent < cmbxDate.Items.Count - 2 && iCurrent > -1 && DateTime.Parse(cmbxDate.Items[iCurrent + 1].ToString()) - DateTime.Parse(cmbxDate.Items[iCurrent].ToString()) < TimeSpan.FromDays(8))
                bMultipleDates = true;

            if (bMultipleDates)
            {
                string input = Util.request("Do you want to extend this date to a range, or use exact match only?", MessageBoxIcon.Question, new string[] { "Exact", "Range" });
                if (input == "")
                    return;
                if (input == "Range")
                {
                    // The answer must pass the integer check and must not exceed 999. Any failure
                    // shows an error and leaves iDateRange at 0 without requerying.
                    input = Util.ask("Plus or minus how many days?");
                    if (input == "")
                        return;
                    if (!Stats.isPositiveInteger(input, true))
                    {
                        Util.error("Range must be an integer between zero and 999.");
                        return;
                    }
                    if (int.Parse(input) > 999)
                    {
                        Util.error("Range must be an integer between zero and 999.");
                        return;
                    }
                    iDateRange = int.Parse(input);
                }
            }
            queryChanged(sender, e);
        }

        /// <summary>
        /// Ignores header clicks, where RowIndex is −1. For a real record it first counts the
        /// records that share its constituent, monitoring point and date, and warns when there is
        /// more than one. It then opens EditDBRecord on the row and the clicked column name. The
        /// dialog signals deletion through its Text; otherwise the row cells are rewritten from the
        /// dialog fields and the grid is requeried.
        /// </summary>
        private void dataGridView1_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            bool bDuplicate = false;
            if (e.RowIndex < 0) { return; }

            using (OleDbConnection connection = new OleDbConnection(Program.dbConnectString))
            {
                connection.Open();
                OleDbCommand command = connection.CreateCommand();
                // Placeholder rows have no IDs and no stored record, so the duplicate count is
                // skipped for them.
                if (dataGridView1.Rows[e.RowIndex].DefaultCellStyle.BackColor != Color.Yellow)
                {
                    // Cells 9, 10 and 3 hold the constituent ID, monitoring-point ID and date,
                    // which the query at the top of queryChanged loaded.
                    command.CommandText = "SELECT COUNT(*) FROM data WHERE constituentID = ? AND monitoringPointID = ? AND sampledate = ?";
                    command.Parameters.AddWithValue("?", dataGridView1.Rows[e.RowIndex].Cells[9].Value);
                    command.Parameters.AddWithValue("?", dataGridView1.Rows[e.RowIndex].Cells[10].Value);
                    command.Parameters.AddWithValue("?", ((DateTime)dataGridView1.Rows[e.RowIndex].Cells[3].Value).Date);
                    if ((int)command.ExecuteScalar() > 1)
                    {
                        bDuplicate = true;
                        if (Util.request("Note that this record is one component of a duplicate (or split) value.", MessageBoxIcon.Asterisk, new string[] { "Continue", "Cancel" }) != "Continue")
                        {
                            return;
                        }
                    }
                }
                EditDBRecord dbRecord = new EditDBRecord(dataGridView1.Rows[e.RowIndex], dataGridView1.Columns[e.ColumnIndex].Name, cmbxConstituent, cmbxMP, null);
                dbRecord.ShowDialog();
                if (dbRecord.DialogResult != DialogResult.OK)
                {
                    return;
                }
                // EditDBRecord reports a deletion by setting its Text to "DELETE".
                if (dbRecord.Text == "DELETE")
                {
                    // For a duplicate, the grid is rebuilt from the database instead of just
                    // dropping the clicked row, because other records with the same key remain.
                    if (bDuplicate)
                    {
                        queryChanged(sender, e);
                    }
                    else
                    {
                        dataGridView1.Rows.Remove(dataGridView1.Rows[e.RowIndex]);
                    }
                    return;
                }
                else
                {
                    dataGridView1.Rows[e.RowIndex].Cells[7].Value = null;
                    dataGridView1.Rows[e.RowIndex].Cells[6].Value = null;
                    dataGridView1.Rows[e.RowIndex].Cells[5].Value = null;
                    // The dialog's combos use the same "name (units)" and "name (gradient)"
                    // formats as this form, so the same splitting recovers the name and units.
                    dataGridView1.Rows[e.RowIndex].Cells[0].Value = dbRecord.cmbxConstituent.Text.Split('(')[0].Trim();
                    dataGridView1.Rows[e.RowIndex].Cells[1].Value = dbRecord.cmbxConstituent.Text.Split('(')[1].Replace(")", "").Trim();
                    dataGridView1.Rows[e.RowIndex].Cells[2].Value = Util.removeEndParens(dbRecord.cmbxMP.Text).Trim();
                    dataGridView1.Rows[e.RowIndex].Cells[3].Value = DateTime.Parse(dbRecord.tbxDate.Text);

                    // Type codes follow the Value column in queryChanged: 0 for a detect, 1 for
                    // either non-detect button, and 2 otherwise.
                    if (dbRecord.rbtnDetect.Checked)
                    {
                        dataGridView1.Rows[e.RowIndex].Cells[4].Value = (byte)0;
                    }
                    else if (dbRecord.rbtnND.Checked || dbRecord.rbtnNDPQL.Checked)
                    {
                        dataGridView1.Rows[e.RowIndex].Cells[4].Value = (byte)1;
                    }
                    else
                    {
                        dataGridView1.Rows[e.RowIndex].Cells[4].Value = (byte)2;
                    }

                    if (dbRecord.tbxObserved.Text != "")
                    {
                        dataGridView1.Rows[e.RowIndex].Cells[5].Value = (double.Parse(dbRecord.tbxObserved.Text));
                    }
                    if (dbRecord.tbxMDL.Text != "")
                    {
                        // The MDL is stored negated in the cell, which queryChanged would show as
                        // its absolute value.
                        dataGridView1.Rows[e.RowIndex].Cells[6].Value = (double.Parse(dbRecord.tbxMDL.Text) * -1);
                    }
                    if (dbRecord.tbxPQL.Text != "")
                    {
                        dataGridView1.Rows[e.RowIndex].Cells[7].Value = (double.Parse(dbRecord.tbxPQL.Text));
                    }
                    dataGridView1.Rows[e.RowIndex].Cells[8].Value = dbRecord.tbxFlags.Text;
                    // The command is reused, so the earlier duplicate-query parameters must be
                    // cleared before binding the name.
                    command.Parameters.Clear();
                    // The constituent ID is looked up by name alone, without units.
                    command.CommandText = "SELECT constituentID FROM constituent WHERE name = ?";
                    command.Parameters.AddWithValue("?", dbRecord.cmbxConstituent.Text.Split('(')[0].Trim());
                    dataGridView1.Rows[e.RowIndex].Cells[9].Value = (int)command.ExecuteScalar();
                    dataGridView1.Rows[e.RowIndex].Cells[10].Value = MonitoringPoint.MPIndexFromName(dataGridView1.Rows[e.RowIndex].Cells[2].Value.ToString());
                    dataGridView1.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.White;
                    // The grid is requeried at the end, so sort, filters and position are
                    // reapplied with the edited record in place.
                    queryChanged(sender, e);
                }
            }
        }

        /// <summary>
        /// Opens EditDBRecord with the current date text as a starting value. After OK, it reloads
        /// the date list, because the new record may add a date, and restores the previous
        /// selection. It then either requeries or tells the user why the new record is not shown.
        /// </summary>
        private void btnNewRecord_Click(object sender, EventArgs e)
        {
            EditDBRecord dbRecord = new EditDBRecord(null, null, cmbxConstituent, cmbxMP, cmbxDate.Text);
            dbRecord.ShowDialog();
            if (dbRecord.DialogResult != DialogResult.OK)
            {
                return;
            }
            else
            {
                // The date text is saved before Items.Clear, because clearing the list also clears
                // the selection.
                string dateHolder = cmbxDate.Text;
                //Update drop-downs with new data
                cmbxDate.Items.Clear();
                using (OleDbConnection connection = new OleDbConnection(Program.dbConnectString))
                {
                    connection.Open();
                    OleDbCommand command = connection.CreateCommand();
                    command.CommandText = "SELECT DISTINCT sampledate FROM data ORDER BY sampledate";
                    using (OleDbDataReader dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            this.cmbxDate.Items.Add(dataReader.GetDateTime(0).ToShortDateString());
                        }
                    }
                }
                if (cmbxDate.Items.Count == 0)
                {
                    Util.request("No dates in data file.");
                }
                cmbxDate.Items.Add("");
                cmbxDate.Text = dateHolder;
                // With no filter at all, queryChanged would show nothing, so the user is told
                // instead.
                if (cmbxDate.Text == "" && cmbxConstituent.Text == "" && cmbxMP.Text == "")
                {
                    Util.request("The record was added, but will not be displayed because you have not selected a date and/or constituent and/or monitoring point.");
                    return;
                }
                else
                {
                    // The record is visible only if each filter is blank or equals the record's
                    // value. The date comparison is exact and ignores iDateRange.
                    if (cmbxDate.Text == "" || DateTime.Parse(dbRecord.tbxDate.Text) == DateTime.Parse(cmbxDate.Text))
                    {
                        if (dbRecord.cmbxMP.Text == cmbxMP.Text || cmbxMP.Text == "")
                        {
                            if (dbRecord.cmbxConstituent.Text == cmbxConstituent.Text || cmbxConstituent.Text == "")
                            {
                                queryChanged(sender, e);
                                return;
                            }
                        }
                    }
                }
                // Reached whenever one of the nested tests fails. The message names the record's
                // date, monitoring point and constituent.
                Util.request("The record was added, but will not be displayed because current display preferences do not include " + dbRecord.tbxDate.Text + ", " + dbRecord.cmbxMP.Text + ", " + dbRecord.cmbxConstituent.Text + ".");
                return;
            }
        }

        /// <summary>
        /// Flags the shared change state and overwrites major.m~ in the data file's folder under
        /// util with the current time and a note that existing views are out of date. It then calls
        /// the Program helper with true. An exception from the writer propagates to the caller.
        /// </summary>
        public static void writeFileIndicatingMajorChanges()
        {
            bChangedData = true;
            StreamWriter minorChange = new StreamWriter(Application.StartupPath + @"\util\" + Program.currentDataFile + @"\major.m~");
            minorChange.WriteLine(DateTime.Now);
            minorChange.WriteLine("This file exists to show when the database was updated in such a way as to render existing views out of date.");
            minorChange.Close();
            Program.createDotBelrilinFile(true);
        }

        /// <summary>
        /// Does the same as the method above with minor.m~, whose note says that the data inside
        /// existing views is out of date.
        /// </summary>
        public static void writeFileIndicatingMinorChanges()
        {
            bChangedData = true;
            StreamWriter minorChange = new StreamWriter(Application.StartupPath + @"\util\" + Program.currentDataFile + @"\minor.m~");
            minorChange.WriteLine(DateTime.Now);
            minorChange.WriteLine("This file exists to show when the database was updated in such a way as to render DATA IN existing views out of date.");
            minorChange.Close();
            Program.createDotBelrilinFile(true);
        }

        /// <summary>
        /// Opens EditDBConst on the clicked constituent. After OK it reloads the constituent combo,
        /// since the name or units may have changed, requeries the data table, and then removes or
        /// rewrites the clicked row. The sort setting is reread here, so the combo order follows
        /// the current INI value.
        /// </summary>
        private void dataGridViewConstituents_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            dataGridViewConstituents.ClearSelection();
            if (e.RowIndex < 0) 
            {
                return;
            }
            EditDBConst editDBConst = new EditDBConst(dataGridViewConstituents.Rows[e.RowIndex]);
            editDBConst.ShowDialog();
            if (editDBConst.DialogResult != DialogResult.OK)
            {
                
                return;
            }

            //Update constituents list.
            cmbxConstituent.Items.Clear();
            string sortString = "";
            if (Program.getFromINI("GENERAL", "SORT_CONSTITUENTS", "true").ToLower() == "true")
            {
                sortString = " ORDER BY name";
            }

            using (OleDbConnection connection = new OleDbConnection(Program.dbConnectString))
            {
                connection.Open();
                OleDbCommand command = connection.CreateCommand();
                command.CommandText = "SELECT name + ' (' + units + ')' FROM constituent" + sortString;

                using (OleDbDataReader dataReader = command.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        cmbxConstituent.Items.Add(dataReader.GetString(0));
                    }
                }
            }
            cmbxConstituent.Items.Add("");

            queryChanged(sender, e);

            

            // EditDBConst, like the record dialog, reports a deletion by setting its Text to
            // "DELETE".
            if (editDBConst.Text == "DELETE")
            {
                dataGridViewConstituents.Rows.Remove(dataGridViewConstituents.Rows[e.RowIndex]);
            }
            else
            {
                dataGridViewConstituents.Rows[e.RowIndex].Cells[0].Value = editDBConst.tbxName.Text;
                dataGridViewConstituents.Rows[e.RowIndex].Cells[1].Value = editDBConst.tbxCAS.Text;
                dataGridViewConstituents.Rows[e.RowIndex].Cells[2].Value = editDBConst.tbxUnits.Text;
                // The optional numeric cells are blanked first and filled only from non-empty
                // dialog fields, so a cleared field shows as empty instead of keeping its old
                // value.
                dataGridViewConstituents.Rows[e.RowIndex].Cells[3].Value = "";
                dataGridViewConstituents.Rows[e.RowIndex].Cells[4].Value = "";
                dataGridViewConstituents.Rows[e.RowIndex].Cells[5].Value = "";
                dataGridViewConstituents.Rows[e.RowIndex].Cells[6].Value = "";
                dataGridViewConstituents.Rows[e.RowIndex].Cells[7].Value = "";
                if (editDBConst.tbxAltMDL.Text != "")
                {
                    // The alternate limits are floats, matching the column types set in
                    // setupConstituentTab; the other limits are doubles.
                    dataGridViewConstituents.Rows[e.RowIndex].Cells[3].Value = float.Parse(editDBConst.tbxAltMDL.Text);
                }
                if (editDBConst.tbxAltPQL.Text != "")
                {
                    dataGridViewConstituents.Rows[e.RowIndex].Cells[4].Value = float.Parse(editDBConst.tbxAltPQL.Text);
                
                }
                if (editDBConst.tbxUCL.Text != "")
                {
                    dataGridViewConstituents.Rows[e.RowIndex].Cells[5].Value = double.Parse(editDBConst.tbxUCL.Text);
                
                }
                if (editDBConst.tbxLCL.Text != "")
                {
                    dataGridViewConstituents.Rows[e.RowIndex].Cells[6].Value = double.Parse(editDBConst.tbxLCL.Text);
                }
                if (editDBConst.tbxAdlLimit.Text != "")
                {
                    dataGridViewConstituents.Rows[e.RowIndex].Cells[7].Value = double.Parse(editDBConst.tbxAdlLimit.Text);
                }
                dataGridViewConstituents.Rows[e.RowIndex].Cells[8].Value = editDBConst.tbxAdlLimitLabel.Text;
                using (OleDbConnection connection = new OleDbConnection(Program.dbConnectString))
                {
                    connection.Open();
                    OleDbCommand command = connection.CreateCommand();
                    // Reads back the row ID by the possibly edited name.
                    command.CommandText = "SELECT constituentID FROM constituent WHERE name = ?";
                    command.Parameters.AddWithValue("?", editDBConst.tbxName.Text);
                    dataGridViewConstituents.Rows[e.RowIndex].Cells[9].Value = (int)command.ExecuteScalar();
                }
                // A blank digit count becomes null, matching setupConstituentTab, which shows a
                // stored 0 as empty.
                if (editDBConst.tbxSigDigits.Text == "")
                {
                    dataGridViewConstituents.Rows[e.RowIndex].Cells[10].Value = null;
                }
                else
                {
                    dataGridViewConstituents.Rows[e.RowIndex].Cells[10].Value = byte.Parse(editDBConst.tbxSigDigits.Text);
                }
            }
        }

        /// <summary>
        /// Rebuilds the whole constituent tab so that the new row appears in sorted position, then
        /// refreshes the combo and the data table the same way as the edit handler.
        /// </summary>
        private void btnNewConstituent_Click(object sender, EventArgs e)
        {
            EditDBConst editDBConst = new EditDBConst(null);
            editDBConst.ShowDialog();
            if (editDBConst.DialogResult != DialogResult.OK)
            {
                return;
            }
            this.setupConstituentTab();
            //Update constituents list.
            cmbxConstituent.Items.Clear();
            string sortString = "";
            if (Program.getFromINI("GENERAL", "SORT_CONSTITUENTS", "true").ToLower() == "true")
            {
                sortString = " ORDER BY name";
            }
            using (OleDbConnection connection = new OleDbConnection(Program.dbConnectString))
            {
                connection.Open();
                OleDbCommand command = connection.CreateCommand();
                command.CommandText = "SELECT name + ' (' + units + ')' FROM constituent" + sortString;

                using (OleDbDataReader dataReader = command.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        cmbxConstituent.Items.Add(dataReader.GetString(0));
                    }
                }
            }
            cmbxConstituent.Items.Add("");

            queryChanged(sender, e);
        }

        /// <summary>
        /// Re-creates the 11 constituent columns and fills them with SELECT *. Each field is read
        /// by ordinal: 0 is the ID, 1 to 3 are name, CAS and units, 4 and 5 are the float alternate
        /// limits, 6 to 8 are the upper, lower and additional limits, 9 is the label, and 10 is the
        /// significant digits. The ValueType settings make the numeric columns sort as numbers.
        /// </summary>
        public void setupConstituentTab()
        {
            dataGridViewConstituents.Columns.Clear();
            dataGridViewConstituents.Rows.Clear();
            dataGridViewConstituents.Columns.Add("Name", "Name");
            dataGridViewConstituents.Columns[0].Width = 150;
            dataGridViewConstituents.Columns[0].ToolTipText = "Constituent name";
            dataGridViewConstituents.Columns.Add("CAS#", "CAS#");
            dataGridViewConstituents.Columns[1].Width = 80;
            dataGridViewConstituents.Columns[1].ToolTipText = "CAS number";
            dataGridViewConstituents.Columns.Add("Units", "Units");
            dataGridViewConstituents.Columns[2].Width = 60;
            dataGridViewConstituents.Columns[2].ToolTipText = "Units";
            dataGridViewConstituents.Columns.Add("Alt. RL", "Alt. RL");
            dataGridViewConstituents.Columns[3].Width = 80;
            dataGridViewConstituents.Columns[3].ToolTipText = "Alternate MDL/PQL (for non-detect values such as <MDL or <PQL)";
            dataGridViewConstituents.Columns[3].ValueType = typeof(float);
            dataGridViewConstituents.Columns.Add("Alt. RL2", "Alt. RL2");
            dataGridViewConstituents.Columns[4].Width = 80;
            dataGridViewConstituents.Columns[4].ToolTipText = "RL2 is the PQL in values using the syntax <MDL+PQL or <PQL(trace flag)";
            dataGridViewConstituents.Columns[4].ValueType = typeof(float);
            dataGridViewConstituents.Columns.Add("Upper CL", "Upper CL");
            dataGridViewConstituents.Columns[5].Width = 80;
            dataGridViewConstituents.Columns[5].ToolTipText = "Upper Compliance Limit (used primarily in Confidence and Tolerance Interval reports)";
            dataGridViewConstituents.Columns[5].ValueType = typeof(double);
            dataGridViewConstituents.Columns.Add("Lower CL", "Lower CL");
            dataGridViewConstituents.Columns[6].Width = 80;
            dataGridViewConstituents.Columns[6].ToolTipText = "Lower Compliance Limit (used primarily in Confidence and Tolerance Interval reports)";
            dataGridViewConstituents.Columns[6].ValueType = typeof(double);
            dataGridViewConstituents.Columns.Add("Adl. Limit", "Adl. Limit");
            dataGridViewConstituents.Columns[7].Width = 80;
            dataGridViewConstituents.Columns[7].ToolTipText = "Additional Limit Value (see Configure " + (Program.bWQStat ? "WQStat Plus" : "Belrilin") + ")";
            dataGridViewConstituents.Columns[7].ValueType = typeof(double);
            dataGridViewConstituents.Columns.Add("Adl. Limit Label", "Adl. Limit Label");
            dataGridViewConstituents.Columns[8].Width = 110;
            dataGridViewConstituents.Columns[8].ToolTipText = "Label for Limit Line defined in prior field";
            dataGridViewConstituents.Columns.Add("ID", "ID");
            dataGridViewConstituents.Columns[9].Visible = false;
            dataGridViewConstituents.Columns[9].ValueType = typeof(long);
            dataGridViewConstituents.Columns.Add("Sig. Digits", "Sig. Digits");
            dataGridViewConstituents.Columns[10].Width = 80;
            dataGridViewConstituents.Columns[10].ValueType = typeof(byte);


            using (OleDbConnection connection = new OleDbConnection(Program.dbConnectString))
            {
                connection.Open();
                OleDbCommand command = connection.CreateCommand();
                command.CommandText = "SELECT * FROM constituent";
                // Uses the same INI setting as the constituent combo, so the tab and the drop-down
                // list names in the same order.
                if (Program.getFromINI("GENERAL", "SORT_CONSTITUENTS", "true").ToLower() == "true")
                {
                    command.CommandText += " ORDER BY name";
                }
                using (OleDbDataReader dataReader = command.ExecuteReader())
                {
                    int counter = 0;
                    while (dataReader.Read())
                    {
                        dataGridViewConstituents.Rows.Add(1);
                        dataGridViewConstituents.Rows[counter].Cells[0].Value = dataReader.GetString(1);
                        dataGridViewConstituents.Rows[counter].Cells[1].Value = dataReader.GetString(2);
                        dataGridViewConstituents.Rows[counter].Cells[2].Value = dataReader.GetString(3);
                        float fTest = dataReader.GetFloat(4);
                        // -999 is the stored value for no limit and is shown as an empty cell.
                        // btnLoadSaved_Click writes -999 for blank fields for this reason.
                        if (fTest == -999)
                        {
                            dataGridViewConstituents.Rows[counter].Cells[3].Value = null;
                        }
                        else
                        {
                            dataGridViewConstituents.Rows[counter].Cells[3].Value = fTest;
                        }
                        fTest = dataReader.GetFloat(5);
                        if (fTest == -999)
                        {
                            dataGridViewConstituents.Rows[counter].Cells[4].Value = null;
                        }
                        else
                        {
                            dataGridViewConstituents.Rows[counter].Cells[4].Value = fTest;
                        }
                        double dTest = dataReader.GetDouble(6);
                        if (dTest == -999)
                        {
                            dataGridViewConstituents.Rows[counter].Cells[5].Value = null;
                        }
                        else
                        {
                            dataGridViewConstituents.Rows[counter].Cells[5].Value = dTest;
                        }
                        dTest = dataReader.GetDouble(7);
                        if (dTest == -999)
                        {
                            dataGridViewConstituents.Rows[counter].Cells[6].Value = null;
                        }
                        else
                        {
                            dataGridViewConstituents.Rows[counter].Cells[6].Value = dTest;
                        }
                        dTest = dataReader.GetDouble(8);
                        if (dTest == -999)
                        {
                            dataGridViewConstituents.Rows[counter].Cells[7].Value = null;
                        }
                        else
                        {
                            dataGridViewConstituents.Rows[counter].Cells[7].Value = dTest;
                        }
                        // The label is tested for DBNull before GetString; a NULL leaves the cell
                        // empty.
                        if (dataReader.GetValue(9) != DBNull.Value)
                        {
                            dataGridViewConstituents.Rows[counter].Cells[8].Value = dataReader.GetString(9);
                        }

                        dataGridViewConstituents.Rows[counter].Cells[9].Value = dataReader.GetInt32(0);
                        byte bTest = dataReader.GetByte(10);
                        // 0 significant digits is shown as an empty cell. btnLoadSaved_Click
                        // writes "0" for a blank digit count to match.
                        if (bTest == 0)
                        {
                            dataGridViewConstituents.Rows[counter].Cells[10].Value = null;
                        }
                        else
                        {
                            dataGridViewConstituents.Rows[counter].Cells[10].Value = bTest;
                        }
                        counter++;
                    }
                }
            }
        }

        /// <summary>
        /// Re-creates the three monitoring-point columns and fills them with SELECT * by ordinal: 0
        /// is the ID, 1 the name, and 2 the gradient. Unlike the constituent tab, no sort is
        /// applied.
        /// </summary>
        public void setupMPTab()
        {
            dataGridViewMPs.Columns.Clear();
            dataGridViewMPs.Rows.Clear();
            dataGridViewMPs.Columns.Add("Name", "Name");
            dataGridViewMPs.Columns[0].Width = 150;
            dataGridViewMPs.Columns[0].ToolTipText = Program.strMP + " name";
            dataGridViewMPs.Columns.Add("Gradient", "Gradient");
            dataGridViewMPs.Columns[1].Width = 80;
            // The gradient letter is the same one that the data tab's monitoring-point combo shows
            // in parentheses.
            dataGridViewMPs.Columns[1].ToolTipText = "Either 'u' (upgradient/upwind/upstream) or 'd' (down...)";
            dataGridViewMPs.Columns.Add("ID", "ID");
            dataGridViewMPs.Columns[2].Visible = false;
            dataGridViewMPs.Columns[2].ValueType = typeof(long);

            using (OleDbConnection connection = new OleDbConnection(Program.dbConnectString))
            {
                connection.Open();
                OleDbCommand command = connection.CreateCommand();
                command.CommandText = "SELECT * FROM monitoringPoint";
                using (OleDbDataReader dataReader = command.ExecuteReader())
                {
                    int counter = 0;
                    while (dataReader.Read())
                    {
                        dataGridViewMPs.Rows.Add(1);
                        dataGridViewMPs.Rows[counter].Cells[0].Value = dataReader.GetString(1);
                        dataGridViewMPs.Rows[counter].Cells[1].Value = dataReader.GetString(2);
                        dataGridViewMPs.Rows[counter].Cells[2].Value = dataReader.GetInt32(0);
                        counter++;
                    }
                }
            }
        }

        /// <summary>
        /// Adds a monitoring point through EditDBMP. After OK it rebuilds the tab and the combo and
        /// requeries, mirroring btnNewConstituent_Click.
        /// </summary>
        private void btnNewMP_Click(object sender, EventArgs e)
        {
            EditDBMP editDBMP = new EditDBMP(null);
            editDBMP.ShowDialog();
            if (editDBMP.DialogResult != DialogResult.OK)
            {
                return;
            }
            setupMPTab();
            //Update monitoring point list
            cmbxMP.Items.Clear();
            using (OleDbConnection connection = new OleDbConnection(Program.dbConnectString))
            {
                connection.Open();
                OleDbCommand command = connection.CreateCommand();
                command.CommandText = "select name + ' (' + gradient + ')' from monitoringpoint";
                using (OleDbDataReader dataReader = command.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        this.cmbxMP.Items.Add(dataReader.GetString(0));
                    }
                }
            }
            cmbxMP.Items.Add("");
            queryChanged(sender, e);
        }

        /// <summary>
        /// Edits the clicked monitoring point. After OK it reloads the combo and requeries, then
        /// removes the row if the dialog's Text is "DELETE", or otherwise rewrites the name and the
        /// 'u'/'d' gradient from the dialog.
        /// </summary>
        private void dataGridViewMPs_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0) 
            {
                return;
            }
            EditDBMP editDBMP = new EditDBMP(dataGridViewMPs.Rows[e.RowIndex]);
            editDBMP.ShowDialog();
            if (editDBMP.DialogResult != DialogResult.OK)
            {
                return;
            }
            //Update monitoring point list
            cmbxMP.Items.Clear();
            using (OleDbConnection connection = new OleDbConnection(Program.dbConnectString))
            {
                connection.Open();
                OleDbCommand command = connection.CreateCommand();
                command.CommandText = "select name + ' (' + gradient + ')' from monitoringpoint";
                using (OleDbDataReader dataReader = command.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        this.cmbxMP.Items.Add(dataReader.GetString(0));
                    }
                }
            }
            this.cmbxMP.Items.Add("");

            queryChanged(sender, e);

            if (editDBMP.Text == "DELETE")
            {
                dataGridViewMPs.Rows.Remove(dataGridViewMPs.Rows[e.RowIndex]);
            }
            else
            {
                dataGridViewMPs.Rows[e.RowIndex].Cells[0].Value = editDBMP.tbxName.Text;
                dataGridViewMPs.Rows[e.RowIndex].Cells[1].Value = editDBMP.rbtnUpGradient.Checked ? "u" : "d";
            }
        }

        /// <summary>
        /// Checking the box is allowed only when a date and a monitoring point are selected and no
        /// constituent is. Otherwise it explains this and unchecks the box while bEvents is false,
        /// so the nested event returns at once. Unchecking always requeries, which drops the yellow
        /// rows.
        /// </summary>
        private void cbxShowMissingData_CheckedChanged(object sender, EventArgs e)
        {
            if (!bEvents)
            {
                return;
            }
            if (cbxShowMissingData.Checked)
            {
                if (cmbxConstituent.Text != "" || cmbxDate.Text == "" || cmbxMP.Text == "")
                {
                    Util.request("To use this feature, select a date and " + Program.strMP.ToLower() + ", and do not select a constituent.  Checking this box will then allow you to see constituents that were not sampled for that date/" + Program.strMP.ToLower() + ".");
                    bEvents = false;
                    cbxShowMissingData.Checked = false;
                    bEvents = true;
                    return;
                }
            }

            queryChanged(sender, e);
        }

        /// <summary>
        /// Opens the help page for editing data files when the user asks for help on this form.
        /// </summary>
        private void DB_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Program.ShowHelp("EditingDataFiles.htm");
        }

        /// <summary>
        /// Expects SelectClient to return "facility/client", so "F1/C1" sets the facility to "F1"
        /// and the client to "C1". A choice without a slash shows an error and reopens the dialog
        /// by calling this handler again. The facility name is written to every row of the other
        /// table, and the tracking upload runs even if that update failed.
        /// </summary>
        private void btnFacility_Click(object sender, EventArgs e)
        {
            SelectClient selClient = new SelectClient();
            selClient.btnCancel.Visible = true;


            if (selClient.ShowDialog() == DialogResult.OK)
            {
                if (selClient.userChoice.Contains("/"))
                {
                    Program.strFName = selClient.userChoice.Split('/')[0];
                    Program.strCName = selClient.userChoice.Split('/')[1];
                }
                else
                {
                    Util.error("Choice not understood: please try again.");
                    btnFacility_Click(sender, e);
                    return;
                }
                try
                {
                    using (OleDbConnection connection = new OleDbConnection(Program.dbConnectString))
                    {
                        connection.Open();
                        OleDbCommand command = connection.CreateCommand();
                        command.CommandText = "UPDATE other SET facilityName = ?";
                        command.Parameters.AddWithValue("?", Program.strFName);
                        command.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                { Util.error("Unable to set facility name in data file: " + ex.Message); }
                Program.uploadTrackingInfo();
            }
        }

        /// <summary>
        /// Opens Aliasing in constituent mode (true) and reloads the constituent tab afterwards,
        /// whatever the dialog returned.
        /// </summary>
        private void btnAliasConst_Click(object sender, EventArgs e)
        {
            Log.log("Alias button clicked on Constituent tab", Log.LogPriority.b_blankLineBefore);
            Aliasing aliasForm = new Aliasing(true, this);
            aliasForm.ShowDialog();
            this.setupConstituentTab();
        }

        /// <summary>
        /// Opens Aliasing in monitoring-point mode (false) and reloads the monitoring-point tab
        /// afterwards.
        /// </summary>
        private void btnAliasMP_Click(object sender, EventArgs e)
        {
            Log.log("Alias button clicked on MP tab", Log.LogPriority.b_blankLineBefore);
            Aliasing aliasForm = new Aliasing(false, this);
            aliasForm.ShowDialog();
            this.setupMPTab();
        }

        

        /// <summary>
        /// Writes every constituent row as 11 tab-separated fields in column order, with null cells
        /// written as empty text. btnLoadSaved_Click reads this layout back by field position. A
        /// write error is only logged and is not shown to the user.
        /// </summary>
        private void btnSaveColumnsAs_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.AddExtension = false;
            saveDialog.CheckPathExists = true;
            saveDialog.DefaultExt = ".sdd";
            saveDialog.Filter = "Belrilin Saved Additional Data Fields Files (*.sdd)|*.sdd";
            saveDialog.FileName = "Additional Data Fields for " + Program.currentDataFileTruncated + ".sdd";
            saveDialog.OverwritePrompt = true;
            saveDialog.RestoreDirectory = true;
            saveDialog.Title = "Filename for Saved Additional Data Fields:";
            saveDialog.ValidateNames = true;
            if (saveDialog.ShowDialog() != DialogResult.OK) { return; }

            try
            {
                StreamWriter oFile = new StreamWriter(saveDialog.FileName);
                foreach (DataGridViewRow row in dataGridViewConstituents.Rows)
                {
                    oFile.WriteLine(row.Cells[0].Value + "\t" + row.Cells[1].Value + "\t" +
                        row.Cells[2].Value + "\t" + row.Cells[3].Value + "\t" + row.Cells[4].Value +
                        "\t" + row.Cells[5].Value + "\t" + row.Cells[6].Value + "\t" + row.Cells[7].Value
                        + "\t" + row.Cells[8].Value + "\t" + row.Cells[9].Value + "\t" + row.Cells[10].Value);
                }
                oFile.Close();
            }
            catch (Exception ex)
            {
                Log.log("Error saving additional data columns: " + ex.Message);
            }
        }

        /// <summary>
        /// Reads a file written by btnSaveColumnsAs_Click. For each line it finds the constituent
        /// rows whose name equals field 0, copies fields 3 to 8 and 10 into the grid, and updates
        /// the row of the same name in the database. Field 9, the ID, is never used. A line with
        /// fewer than 11 fields throws, which is logged and ends the load at that line.
        /// </summary>
        private void btnLoadSaved_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFile = new OpenFileDialog();
            openFile.CheckFileExists = true;
            openFile.Filter = "Belrilin Saved Additional Data Fields Files (*.sdd)|*.sdd";
            openFile.DefaultExt = ".sdd";
            openFile.AddExtension = true;
            openFile.CheckFileExists = true;
            openFile.Title = "Specify Saved Additional Data Fields File:";
            openFile.ValidateNames = true;
            if (openFile.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            StreamReader iFile = null;

            Cursor.Current = Cursors.WaitCursor;

            try
            {
                iFile = new StreamReader(openFile.FileName);
                while (!iFile.EndOfStream)
                {
                    string[] sTemp = iFile.ReadLine().Split('\t');
                    for (int i = 0; i < dataGridViewConstituents.Rows.Count; i++)
                    {
                        if (dataGridViewConstituents.Rows[i].Cells[0].Value.ToString() == sTemp[0])
                        {
                            dataGridViewConstituents.Rows[i].Cells[3].Value = sTemp[3];
                            dataGridViewConstituents.Rows[i].Cells[4].Value = sTemp[4];
                            dataGridViewConstituents.Rows[i].Cells[5].Value = sTemp[5];
                            dataGridViewConstituents.Rows[i].Cells[6].Value = sTemp[6];
                            dataGridViewConstituents.Rows[i].Cells[7].Value = sTemp[7];
                            dataGridViewConstituents.Rows[i].Cells[8].Value = sTemp[8];
                            dataGridViewConstituents.Rows[i].Cells[10].Value = sTemp[10];
                            using (OleDbConnection connection = new OleDbConnection(Program.dbConnectString))
                            {
                                connection.Open();
                                OleDbCommand command = connection.CreateCommand();
                                command.CommandText = "UPDATE constituent SET alternateMDL = ?, alternatePQL = ?, ComplianceLimit = ?, LowerComplianceLimit = ?, additionalLimit = ?, additionalLimitLabel = ?, numSigDigits = ? WHERE name = ?";
                                // Blank fields are stored as the sentinels that
                                // setupConstituentTab reads as empty: -999 for limits, a single
                                // space for the label, and "0" for significant digits.
                                command.Parameters.AddWithValue("?", (sTemp[3] == "") ? "-999" : sTemp[3]);
                                command.Parameters.AddWithValue("?", (sTemp[4] == "") ? "-999" : sTemp[4]);
                                command.Parameters.AddWithValue("?", (sTemp[5] == "") ? "-999" : sTemp[5]);
                                command.Parameters.AddWithValue("?", (sTemp[6] == "") ? "-999" : sTemp[6]);
                                command.Parameters.AddWithValue("?", (sTemp[7] == "") ? "-999" : sTemp[7]);
                                command.Parameters.AddWithValue("?", (sTemp[8] == "") ? " " : sTemp[8]);
                                command.Parameters.AddWithValue("?", (sTemp[10] == "") ? "0" : sTemp[10]);
                                // The final parameter fills the WHERE name = ?, so the update
                                // touches only rows whose name matches the file line.
                                command.Parameters.AddWithValue("?", sTemp[0]);
                                command.ExecuteNonQuery();
                            }
                        }
                    }
                }
                iFile.Close();
            }
            catch (Exception ex)
            {
                Log.log("Error reading saved additional data columns: " + ex.Message);
            }
        }

        /// <summary>
        /// Re-creates the marker file once at closing if any change was flagged, then clears the
        /// shared flag so later windows do not repeat the call.
        /// </summary>
        private void DB_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (bChangedData)
            {
                Program.createDotBelrilinFile(true);
            }
            bChangedData = false;
        }

        /// <summary>
        /// Temporarily enables multi-select, selects every cell and copies them with headers to the
        /// clipboard. Passing true keeps the data after the program exits. Multi-select is turned
        /// off again, but the header copy mode stays set, so later Ctrl+C copies from the grid also
        /// include headers.
        /// </summary>
        private void btnCopyToClipboard_Click(object sender, EventArgs e)
        {
            this.dataGridView1.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dataGridView1.MultiSelect = true;
            this.dataGridView1.SelectAll();
            Clipboard.SetDataObject(this.dataGridView1.GetClipboardContent(), true);
            this.dataGridView1.MultiSelect = false;
        }  

    }
}
