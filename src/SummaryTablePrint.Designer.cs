namespace Belrilin
{
	partial class SummaryTablePrint
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.clbRows = new System.Windows.Forms.CheckedListBox();
			this.contextMenuStripRows = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuSelect_All = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDeselect_All = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSelect_Above = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSelect_Below = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDeselect_Above = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDeselect_Below = new System.Windows.Forms.ToolStripMenuItem();
			this.dgvRows = new System.Windows.Forms.DataGridView();
			this.lblRows = new System.Windows.Forms.Label();
			this.btnPrint = new System.Windows.Forms.Button();
			this.btnExport = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.contextMenuStripRows.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvRows)).BeginInit();
			this.SuspendLayout();
			// 
			// clbRows
			// 
			this.clbRows.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
			this.clbRows.CheckOnClick = true;
			this.clbRows.ContextMenuStrip = this.contextMenuStripRows;
			this.clbRows.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 8.25F);
			this.clbRows.HorizontalScrollbar = true;
			this.clbRows.IntegralHeight = false;
			this.clbRows.Location = new System.Drawing.Point(12, 32);
			this.clbRows.Name = "clbRows";
			this.clbRows.Size = new System.Drawing.Size(300, 480);
			this.clbRows.TabIndex = 0;
			this.clbRows.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbRows_ItemCheck);
			// 
			// contextMenuStripRows
			// 
			this.contextMenuStripRows.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuSelect_All, this.mnuDeselect_All, this.mnuSelect_Above, this.mnuSelect_Below, this.mnuDeselect_Above, this.mnuDeselect_Below});
			this.contextMenuStripRows.Name = "contextMenuStripRows";
			this.mnuSelect_All.Name = "mnuSelect_All";
			this.mnuSelect_All.Text = "Select All";
			this.mnuSelect_All.Click += new System.EventHandler(this.mnuSelect_Click);
			this.mnuDeselect_All.Name = "mnuDeselect_All";
			this.mnuDeselect_All.Text = "Deselect All";
			this.mnuDeselect_All.Click += new System.EventHandler(this.mnuSelect_Click);
			this.mnuSelect_Above.Name = "mnuSelect_Above";
			this.mnuSelect_Above.Text = "Select All Above";
			this.mnuSelect_Above.Click += new System.EventHandler(this.mnuSelect_Click);
			this.mnuSelect_Below.Name = "mnuSelect_Below";
			this.mnuSelect_Below.Text = "Select All Below";
			this.mnuSelect_Below.Click += new System.EventHandler(this.mnuSelect_Click);
			this.mnuDeselect_Above.Name = "mnuDeselect_Above";
			this.mnuDeselect_Above.Text = "Deselect All Above";
			this.mnuDeselect_Above.Click += new System.EventHandler(this.mnuSelect_Click);
			this.mnuDeselect_Below.Name = "mnuDeselect_Below";
			this.mnuDeselect_Below.Text = "Deselect All Below";
			this.mnuDeselect_Below.Click += new System.EventHandler(this.mnuSelect_Click);
			// 
			// dgvRows
			// 
			this.dgvRows.AllowUserToAddRows = false;
			this.dgvRows.AllowUserToDeleteRows = false;
			this.dgvRows.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.dgvRows.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			this.dgvRows.Location = new System.Drawing.Point(320, 32);
			this.dgvRows.Name = "dgvRows";
			this.dgvRows.ReadOnly = true;
			this.dgvRows.RowHeadersVisible = false;
			this.dgvRows.Size = new System.Drawing.Size(568, 480);
			this.dgvRows.TabIndex = 1;
			// 
			// lblRows
			// 
			this.lblRows.AutoSize = true;
			this.lblRows.Location = new System.Drawing.Point(12, 10);
			this.lblRows.Name = "lblRows";
			this.lblRows.Text = "0 rows";
			// 
			// btnPrint
			// 
			this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPrint.Location = new System.Drawing.Point(572, 522);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(100, 24);
			this.btnPrint.TabIndex = 2;
			this.btnPrint.Text = "Print...";
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// btnExport
			// 
			this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnExport.Location = new System.Drawing.Point(680, 522);
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new System.Drawing.Size(100, 24);
			this.btnExport.TabIndex = 3;
			this.btnExport.Text = "Export...";
			this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(788, 522);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(100, 24);
			this.btnClose.TabIndex = 4;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// SummaryTablePrint
			// 
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(900, 556);
			this.Controls.Add(this.clbRows);
			this.Controls.Add(this.dgvRows);
			this.Controls.Add(this.lblRows);
			this.Controls.Add(this.btnPrint);
			this.Controls.Add(this.btnExport);
			this.Controls.Add(this.btnClose);
			this.Name = "SummaryTablePrint";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Summary Table";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SummaryTablePrint_FormClosed);
			this.contextMenuStripRows.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvRows)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.CheckedListBox clbRows;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripRows;
		private System.Windows.Forms.ToolStripMenuItem mnuSelect_All;
		private System.Windows.Forms.ToolStripMenuItem mnuDeselect_All;
		private System.Windows.Forms.ToolStripMenuItem mnuSelect_Above;
		private System.Windows.Forms.ToolStripMenuItem mnuSelect_Below;
		private System.Windows.Forms.ToolStripMenuItem mnuDeselect_Above;
		private System.Windows.Forms.ToolStripMenuItem mnuDeselect_Below;
		private System.Windows.Forms.DataGridView dgvRows;
		private System.Windows.Forms.Label lblRows;
		private System.Windows.Forms.Button btnPrint;
		private System.Windows.Forms.Button btnExport;
		private System.Windows.Forms.Button btnClose;
	}
}
