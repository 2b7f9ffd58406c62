namespace Belrilin {
  partial class CAModAlpha {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent() {
      this.lblWells = new System.Windows.Forms.Label();
      this.tbxWells = new System.Windows.Forms.TextBox();
      this.lblConstituents = new System.Windows.Forms.Label();
      this.tbxConstituents = new System.Windows.Forms.TextBox();
      this.lblEvals = new System.Windows.Forms.Label();
      this.tbxEvals = new System.Windows.Forms.TextBox();
      this.lblRate = new System.Windows.Forms.Label();
      this.tbxRate = new System.Windows.Forms.TextBox();
      this.lblResult = new System.Windows.Forms.Label();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // lblWells
      // 
      this.lblWells.Location = new System.Drawing.Point(12, 15);
      this.lblWells.Name = "lblWells";
      this.lblWells.Size = new System.Drawing.Size(200, 18);
      this.lblWells.Text = "Compliance wells:";
      // 
      // tbxWells
      // 
      this.tbxWells.Location = new System.Drawing.Point(218, 12);
      this.tbxWells.Name = "tbxWells";
      this.tbxWells.Size = new System.Drawing.Size(60, 20);
      this.tbxWells.TabIndex = 0;
      this.tbxWells.TextChanged += new System.EventHandler(this.calculate);
      // 
      // lblConstituents
      // 
      this.lblConstituents.Location = new System.Drawing.Point(12, 41);
      this.lblConstituents.Name = "lblConstituents";
      this.lblConstituents.Size = new System.Drawing.Size(200, 18);
      this.lblConstituents.Text = "Constituents analyzed:";
      // 
      // tbxConstituents
      // 
      this.tbxConstituents.Location = new System.Drawing.Point(218, 38);
      this.tbxConstituents.Name = "tbxConstituents";
      this.tbxConstituents.Size = new System.Drawing.Size(60, 20);
      this.tbxConstituents.TabIndex = 1;
      this.tbxConstituents.TextChanged += new System.EventHandler(this.calculate);
      // 
      // lblEvals
      // 
      this.lblEvals.Location = new System.Drawing.Point(12, 67);
      this.lblEvals.Name = "lblEvals";
      this.lblEvals.Size = new System.Drawing.Size(200, 18);
      this.lblEvals.Text = "Evaluations per year:";
      // 
      // tbxEvals
      // 
      this.tbxEvals.Location = new System.Drawing.Point(218, 64);
      this.tbxEvals.Name = "tbxEvals";
      this.tbxEvals.Size = new System.Drawing.Size(60, 20);
      this.tbxEvals.TabIndex = 2;
      this.tbxEvals.TextChanged += new System.EventHandler(this.calculate);
      // 
      // lblRate
      // 
      this.lblRate.Location = new System.Drawing.Point(12, 93);
      this.lblRate.Name = "lblRate";
      this.lblRate.Size = new System.Drawing.Size(200, 18);
      this.lblRate.Text = "Annual site-wide false-positive rate:";
      // 
      // tbxRate
      // 
      this.tbxRate.Location = new System.Drawing.Point(218, 90);
      this.tbxRate.Name = "tbxRate";
      this.tbxRate.Size = new System.Drawing.Size(60, 20);
      this.tbxRate.TabIndex = 3;
      this.tbxRate.TextChanged += new System.EventHandler(this.calculate);
      // 
      // lblResult
      // 
      this.lblResult.Location = new System.Drawing.Point(12, 118);
      this.lblResult.Name = "lblResult";
      this.lblResult.Size = new System.Drawing.Size(266, 30);
      // 
      // btnOK
      // 
      this.btnOK.Location = new System.Drawing.Point(122, 152);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(75, 23);
      this.btnOK.TabIndex = 4;
      this.btnOK.Text = "OK";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(203, 152);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 5;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      // 
      // CAModAlpha
      // 
      this.AcceptButton = this.btnOK;
      this.CancelButton = this.btnCancel;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(290, 187);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.lblResult);
      this.Controls.Add(this.tbxWells);
      this.Controls.Add(this.lblWells);
      this.Controls.Add(this.tbxConstituents);
      this.Controls.Add(this.lblConstituents);
      this.Controls.Add(this.tbxEvals);
      this.Controls.Add(this.lblEvals);
      this.Controls.Add(this.tbxRate);
      this.Controls.Add(this.lblRate);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "CAModAlpha";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "California Modified Alpha";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.Label lblWells;
    private System.Windows.Forms.TextBox tbxWells;
    private System.Windows.Forms.Label lblConstituents;
    private System.Windows.Forms.TextBox tbxConstituents;
    private System.Windows.Forms.Label lblEvals;
    private System.Windows.Forms.TextBox tbxEvals;
    private System.Windows.Forms.Label lblRate;
    private System.Windows.Forms.TextBox tbxRate;
    private System.Windows.Forms.Label lblResult;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;
  }
}
