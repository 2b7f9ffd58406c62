namespace Belrilin {
  partial class BatchStart {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent() {
      this.cbxPrintGraph = new System.Windows.Forms.CheckBox();
      this.cbxPrintData = new System.Windows.Forms.CheckBox();
      this.cbxSignificantOnly = new System.Windows.Forms.CheckBox();
      this.cbxConsistentYScale = new System.Windows.Forms.CheckBox();
      this.lblMaxWells = new System.Windows.Forms.Label();
      this.mtbxMaxWells = new System.Windows.Forms.MaskedTextBox();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // cbxPrintGraph
      // 
      this.cbxPrintGraph.AutoSize = true;
      this.cbxPrintGraph.Checked = true;
      this.cbxPrintGraph.Location = new System.Drawing.Point(12, 12);
      this.cbxPrintGraph.Name = "cbxPrintGraph";
      this.cbxPrintGraph.TabIndex = 0;
      this.cbxPrintGraph.Text = "Print reports";
      this.cbxPrintGraph.UseVisualStyleBackColor = true;
      this.cbxPrintGraph.CheckedChanged += new System.EventHandler(this.cbxPrint_CheckedChanged);
      // 
      // cbxPrintData
      // 
      this.cbxPrintData.AutoSize = true;
      this.cbxPrintData.Location = new System.Drawing.Point(12, 36);
      this.cbxPrintData.Name = "cbxPrintData";
      this.cbxPrintData.TabIndex = 1;
      this.cbxPrintData.Text = "Print data pages";
      this.cbxPrintData.UseVisualStyleBackColor = true;
      this.cbxPrintData.CheckedChanged += new System.EventHandler(this.cbxPrint_CheckedChanged);
      // 
      // cbxSignificantOnly
      // 
      this.cbxSignificantOnly.AutoSize = true;
      this.cbxSignificantOnly.Location = new System.Drawing.Point(12, 60);
      this.cbxSignificantOnly.Name = "cbxSignificantOnly";
      this.cbxSignificantOnly.TabIndex = 2;
      this.cbxSignificantOnly.Text = "Print only when significant";
      this.cbxSignificantOnly.UseVisualStyleBackColor = true;
      // 
      // cbxConsistentYScale
      // 
      this.cbxConsistentYScale.AutoSize = true;
      this.cbxConsistentYScale.Location = new System.Drawing.Point(12, 84);
      this.cbxConsistentYScale.Name = "cbxConsistentYScale";
      this.cbxConsistentYScale.TabIndex = 3;
      this.cbxConsistentYScale.Text = "Same Y scale on every report of a constituent";
      this.cbxConsistentYScale.UseVisualStyleBackColor = true;
      // 
      // lblMaxWells
      // 
      this.lblMaxWells.Location = new System.Drawing.Point(12, 111);
      this.lblMaxWells.Name = "lblMaxWells";
      this.lblMaxWells.Size = new System.Drawing.Size(220, 18);
      this.lblMaxWells.TabIndex = 4;
      // 
      // mtbxMaxWells
      // 
      this.mtbxMaxWells.Location = new System.Drawing.Point(238, 108);
      this.mtbxMaxWells.Name = "mtbxMaxWells";
      this.mtbxMaxWells.Size = new System.Drawing.Size(40, 20);
      this.mtbxMaxWells.TabIndex = 5;
      // 
      // btnOK
      // 
      this.btnOK.Location = new System.Drawing.Point(122, 142);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(75, 23);
      this.btnOK.TabIndex = 6;
      this.btnOK.Text = "OK";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(203, 142);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 7;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      // 
      // BatchStart
      // 
      this.AcceptButton = this.btnOK;
      this.CancelButton = this.btnCancel;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(290, 177);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.mtbxMaxWells);
      this.Controls.Add(this.lblMaxWells);
      this.Controls.Add(this.cbxConsistentYScale);
      this.Controls.Add(this.cbxSignificantOnly);
      this.Controls.Add(this.cbxPrintData);
      this.Controls.Add(this.cbxPrintGraph);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "BatchStart";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Batch Run";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    public System.Windows.Forms.CheckBox cbxPrintGraph;
    public System.Windows.Forms.CheckBox cbxPrintData;
    public System.Windows.Forms.CheckBox cbxSignificantOnly;
    public System.Windows.Forms.CheckBox cbxConsistentYScale;
    private System.Windows.Forms.Label lblMaxWells;
    public System.Windows.Forms.MaskedTextBox mtbxMaxWells;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;
  }
}
