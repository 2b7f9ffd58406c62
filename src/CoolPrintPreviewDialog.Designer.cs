namespace Belrilin
{
	partial class CoolPrintPreviewDialog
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
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.btnPrint = new System.Windows.Forms.ToolStripButton();
			this.btnZoomFit = new System.Windows.Forms.ToolStripButton();
			this.btnZoomIn = new System.Windows.Forms.ToolStripButton();
			this.btnZoomOut = new System.Windows.Forms.ToolStripButton();
			this.btnPrevious = new System.Windows.Forms.ToolStripButton();
			this.lblPage = new System.Windows.Forms.ToolStripLabel();
			this.btnNext = new System.Windows.Forms.ToolStripButton();
			this.btnData = new System.Windows.Forms.ToolStripButton();
			this.btnLog = new System.Windows.Forms.ToolStripButton();
			this.btnSumTab = new System.Windows.Forms.ToolStripButton();
			this.btnClose = new System.Windows.Forms.ToolStripButton();
			this._preview = new Belrilin.CoolPrintPreviewControl();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.btnPrint, this.btnZoomFit, this.btnZoomIn, this.btnZoomOut, this.btnPrevious, this.lblPage, this.btnNext,
			this.btnData, this.btnLog, this.btnSumTab, this.btnClose});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(800, 25);
			this.toolStrip1.TabIndex = 0;
			// 
			// btnPrint
			// 
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Text = "Print";
			this.btnPrint.ToolTipText = "print to the printer";
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// btnZoomFit
			// 
			this.btnZoomFit.Name = "btnZoomFit";
			this.btnZoomFit.Text = "Whole Page";
			this.btnZoomFit.Click += new System.EventHandler(this.btnZoomFit_Click);
			// 
			// btnZoomIn
			// 
			this.btnZoomIn.Name = "btnZoomIn";
			this.btnZoomIn.Text = "Zoom +";
			this.btnZoomIn.Click += new System.EventHandler(this.btnZoom_Click);
			// 
			// btnZoomOut
			// 
			this.btnZoomOut.Name = "btnZoomOut";
			this.btnZoomOut.Text = "Zoom -";
			this.btnZoomOut.Click += new System.EventHandler(this.btnZoom_Click);
			// 
			// btnPrevious
			// 
			this.btnPrevious.Name = "btnPrevious";
			this.btnPrevious.Text = "<";
			this.btnPrevious.ToolTipText = "previous page";
			this.btnPrevious.Click += new System.EventHandler(this.btnPage_Click);
			// 
			// lblPage
			// 
			this.lblPage.Name = "lblPage";
			this.lblPage.Text = "Page 0 of 0";
			// 
			// btnNext
			// 
			this.btnNext.Name = "btnNext";
			this.btnNext.Text = ">";
			this.btnNext.ToolTipText = "next page";
			this.btnNext.Click += new System.EventHandler(this.btnPage_Click);
			// 
			// btnData
			// 
			this.btnData.Name = "btnData";
			this.btnData.Text = "Data...";
			this.btnData.Click += new System.EventHandler(this.btnData_Click);
			// 
			// btnLog
			// 
			this.btnLog.Name = "btnLog";
			this.btnLog.Text = "Log...";
			this.btnLog.Click += new System.EventHandler(this.btnLog_Click);
			// 
			// btnSumTab
			// 
			this.btnSumTab.Name = "btnSumTab";
			this.btnSumTab.Text = "Summary Table...";
			this.btnSumTab.Click += new System.EventHandler(this.btnSumTab_Click);
			// 
			// btnClose
			// 
			this.btnClose.Name = "btnClose";
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// _preview
			// 
			this._preview.Dock = System.Windows.Forms.DockStyle.Fill;
			this._preview.Location = new System.Drawing.Point(0, 25);
			this._preview.Name = "_preview";
			this._preview.Size = new System.Drawing.Size(800, 575);
			this._preview.TabIndex = 1;
			// 
			// CoolPrintPreviewDialog
			// 
			this.ClientSize = new System.Drawing.Size(800, 600);
			this.Controls.Add(this._preview);
			this.Controls.Add(this.toolStrip1);
			this.Name = "CoolPrintPreviewDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Print Preview";
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton btnPrint;
		private System.Windows.Forms.ToolStripButton btnZoomFit;
		private System.Windows.Forms.ToolStripButton btnZoomIn;
		private System.Windows.Forms.ToolStripButton btnZoomOut;
		private System.Windows.Forms.ToolStripButton btnPrevious;
		private System.Windows.Forms.ToolStripLabel lblPage;
		private System.Windows.Forms.ToolStripButton btnNext;
		private System.Windows.Forms.ToolStripButton btnData;
		private System.Windows.Forms.ToolStripButton btnLog;
		private System.Windows.Forms.ToolStripButton btnSumTab;
		private System.Windows.Forms.ToolStripButton btnClose;
		public Belrilin.CoolPrintPreviewControl _preview;
	}
}
