namespace Belrilin {
  partial class ASTM {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent() {
      this.gbxRetest = new System.Windows.Forms.GroupBox();
      this.rbtn1of1 = new System.Windows.Forms.RadioButton();
      this.rbtn1of2 = new System.Windows.Forms.RadioButton();
      this.rbtn1of3 = new System.Windows.Forms.RadioButton();
      this.cbxUseNPPLWhenOptional = new System.Windows.Forms.CheckBox();
      this.lblMinConfidence = new System.Windows.Forms.Label();
      this.tbxMinConfidenceForNPPL = new System.Windows.Forms.TextBox();
      this.cbxSingleGroupShapiroWilk = new System.Windows.Forms.CheckBox();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.gbxRetest.SuspendLayout();
      this.SuspendLayout();
      // 
      // gbxRetest
      // 
      this.gbxRetest.Controls.Add(this.rbtn1of1);
      this.gbxRetest.Controls.Add(this.rbtn1of2);
      this.gbxRetest.Controls.Add(this.rbtn1of3);
      this.gbxRetest.Location = new System.Drawing.Point(12, 12);
      this.gbxRetest.Name = "gbxRetest";
      this.gbxRetest.Size = new System.Drawing.Size(316, 90);
      this.gbxRetest.TabIndex = 0;
      this.gbxRetest.TabStop = false;
      this.gbxRetest.Text = "Retest strategy";
      // 
      // rbtn1of1
      // 
      this.rbtn1of1.AutoSize = true;
      this.rbtn1of1.Location = new System.Drawing.Point(10, 18);
      this.rbtn1of1.Name = "rbtn1of1";
      this.rbtn1of1.TabIndex = 0;
      this.rbtn1of1.Text = "1 of 1 (no retest)";
      this.rbtn1of1.UseVisualStyleBackColor = true;
      // 
      // rbtn1of2
      // 
      this.rbtn1of2.AutoSize = true;
      this.rbtn1of2.Checked = true;
      this.rbtn1of2.Location = new System.Drawing.Point(10, 42);
      this.rbtn1of2.Name = "rbtn1of2";
      this.rbtn1of2.TabIndex = 1;
      this.rbtn1of2.TabStop = true;
      this.rbtn1of2.Text = "1 of 2";
      this.rbtn1of2.UseVisualStyleBackColor = true;
      // 
      // rbtn1of3
      // 
      this.rbtn1of3.AutoSize = true;
      this.rbtn1of3.Location = new System.Drawing.Point(10, 66);
      this.rbtn1of3.Name = "rbtn1of3";
      this.rbtn1of3.TabIndex = 2;
      this.rbtn1of3.Text = "1 of 3";
      this.rbtn1of3.UseVisualStyleBackColor = true;
      // 
      // cbxUseNPPLWhenOptional
      // 
      this.cbxUseNPPLWhenOptional.AutoSize = true;
      this.cbxUseNPPLWhenOptional.Checked = true;
      this.cbxUseNPPLWhenOptional.Location = new System.Drawing.Point(12, 110);
      this.cbxUseNPPLWhenOptional.Name = "cbxUseNPPLWhenOptional";
      this.cbxUseNPPLWhenOptional.TabIndex = 1;
      this.cbxUseNPPLWhenOptional.Text = "Use non-parametric prediction limit when optional";
      this.cbxUseNPPLWhenOptional.UseVisualStyleBackColor = true;
      // 
      // lblMinConfidence
      // 
      this.lblMinConfidence.Location = new System.Drawing.Point(12, 137);
      this.lblMinConfidence.Name = "lblMinConfidence";
      this.lblMinConfidence.Size = new System.Drawing.Size(250, 18);
      this.lblMinConfidence.TabIndex = 2;
      this.lblMinConfidence.Text = "Minimum confidence for non-parametric limit (%):";
      // 
      // tbxMinConfidenceForNPPL
      // 
      this.tbxMinConfidenceForNPPL.Location = new System.Drawing.Point(268, 134);
      this.tbxMinConfidenceForNPPL.Name = "tbxMinConfidenceForNPPL";
      this.tbxMinConfidenceForNPPL.Size = new System.Drawing.Size(60, 20);
      this.tbxMinConfidenceForNPPL.TabIndex = 3;
      this.tbxMinConfidenceForNPPL.Text = "95";
      // 
      // cbxSingleGroupShapiroWilk
      // 
      this.cbxSingleGroupShapiroWilk.AutoSize = true;
      this.cbxSingleGroupShapiroWilk.Location = new System.Drawing.Point(12, 162);
      this.cbxSingleGroupShapiroWilk.Name = "cbxSingleGroupShapiroWilk";
      this.cbxSingleGroupShapiroWilk.TabIndex = 4;
      this.cbxSingleGroupShapiroWilk.Text = "Shapiro-Wilk normality test on background as a single group";
      this.cbxSingleGroupShapiroWilk.UseVisualStyleBackColor = true;
      // 
      // btnOK
      // 
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOK.Location = new System.Drawing.Point(172, 192);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(75, 23);
      this.btnOK.TabIndex = 5;
      this.btnOK.Text = "OK";
      this.btnOK.UseVisualStyleBackColor = true;
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(253, 192);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 6;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      // 
      // ASTM
      // 
      this.AcceptButton = this.btnOK;
      this.CancelButton = this.btnCancel;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(340, 227);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.cbxSingleGroupShapiroWilk);
      this.Controls.Add(this.tbxMinConfidenceForNPPL);
      this.Controls.Add(this.lblMinConfidence);
      this.Controls.Add(this.cbxUseNPPLWhenOptional);
      this.Controls.Add(this.gbxRetest);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ASTM";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "ASTM Settings";
      this.gbxRetest.ResumeLayout(false);
      this.gbxRetest.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.GroupBox gbxRetest;
    public System.Windows.Forms.RadioButton rbtn1of1;
    public System.Windows.Forms.RadioButton rbtn1of2;
    public System.Windows.Forms.RadioButton rbtn1of3;
    public System.Windows.Forms.CheckBox cbxUseNPPLWhenOptional;
    private System.Windows.Forms.Label lblMinConfidence;
    public System.Windows.Forms.TextBox tbxMinConfidenceForNPPL;
    public System.Windows.Forms.CheckBox cbxSingleGroupShapiroWilk;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;
  }
}
