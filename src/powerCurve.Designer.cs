namespace Belrilin {
  partial class powerCurve {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent() {
      this.lblN = new System.Windows.Forms.Label();
      this.tbxN = new System.Windows.Forms.TextBox();
      this.lblKappa = new System.Windows.Forms.Label();
      this.tbxKappa = new System.Windows.Forms.TextBox();
      this.lblTests = new System.Windows.Forms.Label();
      this.tbxTests = new System.Windows.Forms.TextBox();
      this.lblIterations = new System.Windows.Forms.Label();
      this.tbxIterations = new System.Windows.Forms.TextBox();
      this.cbxPrevious1 = new System.Windows.Forms.CheckBox();
      this.cbxPrevious2 = new System.Windows.Forms.CheckBox();
      this.cbxPrevious3 = new System.Windows.Forms.CheckBox();
      this.cbxPrevious4 = new System.Windows.Forms.CheckBox();
      this.lblPlan = new System.Windows.Forms.Label();
      this.cmbxPlan = new System.Windows.Forms.ComboBox();
      this.lblPrevious = new System.Windows.Forms.Label();
      this.cbxReferenceCurve = new System.Windows.Forms.CheckBox();
      this.btnDraw = new System.Windows.Forms.Button();
      this.btnClose = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // lblN
      // 
      this.lblN.Location = new System.Drawing.Point(12, 15);
      this.lblN.Name = "lblN";
      this.lblN.Size = new System.Drawing.Size(200, 18);
      this.lblN.Text = "Background samples (n):";
      // 
      // tbxN
      // 
      this.tbxN.Location = new System.Drawing.Point(218, 12);
      this.tbxN.Name = "tbxN";
      this.tbxN.Size = new System.Drawing.Size(80, 20);
      this.tbxN.TabIndex = 0;
      this.tbxN.Text = "8";
      // 
      // lblKappa
      // 
      this.lblKappa.Location = new System.Drawing.Point(12, 41);
      this.lblKappa.Name = "lblKappa";
      this.lblKappa.Size = new System.Drawing.Size(200, 18);
      this.lblKappa.Text = "Kappa (limit = mean + kappa * sd):";
      // 
      // tbxKappa
      // 
      this.tbxKappa.Location = new System.Drawing.Point(218, 38);
      this.tbxKappa.Name = "tbxKappa";
      this.tbxKappa.Size = new System.Drawing.Size(80, 20);
      this.tbxKappa.TabIndex = 1;
      this.tbxKappa.Text = "";
      // 
      // lblTests
      // 
      this.lblTests.Location = new System.Drawing.Point(12, 67);
      this.lblTests.Name = "lblTests";
      this.lblTests.Size = new System.Drawing.Size(200, 18);
      this.lblTests.Text = "Tests per year (site-wide rate):";
      // 
      // tbxTests
      // 
      this.tbxTests.Location = new System.Drawing.Point(218, 64);
      this.tbxTests.Name = "tbxTests";
      this.tbxTests.Size = new System.Drawing.Size(80, 20);
      this.tbxTests.TabIndex = 2;
      this.tbxTests.Text = "1";
      // 
      // lblIterations
      // 
      this.lblIterations.Location = new System.Drawing.Point(12, 93);
      this.lblIterations.Name = "lblIterations";
      this.lblIterations.Size = new System.Drawing.Size(200, 18);
      this.lblIterations.Text = "Iterations:";
      // 
      // tbxIterations
      // 
      this.tbxIterations.Location = new System.Drawing.Point(218, 90);
      this.tbxIterations.Name = "tbxIterations";
      this.tbxIterations.Size = new System.Drawing.Size(80, 20);
      this.tbxIterations.TabIndex = 3;
      this.tbxIterations.Text = "5000";
      // 
      // cbxPrevious1
      // 
      this.cbxPrevious1.Location = new System.Drawing.Point(12, 162);
      this.cbxPrevious1.Name = "cbxPrevious1";
      this.cbxPrevious1.Size = new System.Drawing.Size(286, 20);
      this.cbxPrevious1.TabIndex = 6;
      this.cbxPrevious1.UseVisualStyleBackColor = true;
      // 
      // cbxPrevious2
      // 
      this.cbxPrevious2.Location = new System.Drawing.Point(12, 184);
      this.cbxPrevious2.Name = "cbxPrevious2";
      this.cbxPrevious2.Size = new System.Drawing.Size(286, 20);
      this.cbxPrevious2.TabIndex = 7;
      this.cbxPrevious2.UseVisualStyleBackColor = true;
      // 
      // cbxPrevious3
      // 
      this.cbxPrevious3.Location = new System.Drawing.Point(12, 206);
      this.cbxPrevious3.Name = "cbxPrevious3";
      this.cbxPrevious3.Size = new System.Drawing.Size(286, 20);
      this.cbxPrevious3.TabIndex = 8;
      this.cbxPrevious3.UseVisualStyleBackColor = true;
      // 
      // cbxPrevious4
      // 
      this.cbxPrevious4.Location = new System.Drawing.Point(12, 228);
      this.cbxPrevious4.Name = "cbxPrevious4";
      this.cbxPrevious4.Size = new System.Drawing.Size(286, 20);
      this.cbxPrevious4.TabIndex = 9;
      this.cbxPrevious4.UseVisualStyleBackColor = true;
      // 
      // lblPlan
      // 
      this.lblPlan.Location = new System.Drawing.Point(12, 119);
      this.lblPlan.Name = "lblPlan";
      this.lblPlan.Size = new System.Drawing.Size(200, 18);
      this.lblPlan.Text = "Retest plan:";
      // 
      // cmbxPlan
      // 
      this.cmbxPlan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbxPlan.Items.AddRange(new object[] { "1 of 1", "1 of 2", "1 of 3", "1 of 4", "2 of 4" });
      this.cmbxPlan.Location = new System.Drawing.Point(218, 116);
      this.cmbxPlan.Name = "cmbxPlan";
      this.cmbxPlan.Size = new System.Drawing.Size(80, 21);
      this.cmbxPlan.TabIndex = 4;
      // 
      // lblPrevious
      // 
      this.lblPrevious.Location = new System.Drawing.Point(12, 144);
      this.lblPrevious.Name = "lblPrevious";
      this.lblPrevious.Size = new System.Drawing.Size(200, 16);
      this.lblPrevious.Text = "Compare with previous curves:";
      // 
      // cbxReferenceCurve
      // 
      this.cbxReferenceCurve.Location = new System.Drawing.Point(12, 252);
      this.cbxReferenceCurve.Name = "cbxReferenceCurve";
      this.cbxReferenceCurve.Size = new System.Drawing.Size(286, 20);
      this.cbxReferenceCurve.TabIndex = 10;
      this.cbxReferenceCurve.Text = "EPA reference curve";
      this.cbxReferenceCurve.UseVisualStyleBackColor = true;
      // 
      // btnDraw
      // 
      this.btnDraw.Location = new System.Drawing.Point(142, 282);
      this.btnDraw.Name = "btnDraw";
      this.btnDraw.Size = new System.Drawing.Size(75, 23);
      this.btnDraw.TabIndex = 11;
      this.btnDraw.Text = "Draw";
      this.btnDraw.UseVisualStyleBackColor = true;
      this.btnDraw.Click += new System.EventHandler(this.btnDraw_Click);
      // 
      // btnClose
      // 
      this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnClose.Location = new System.Drawing.Point(223, 282);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new System.Drawing.Size(75, 23);
      this.btnClose.TabIndex = 12;
      this.btnClose.Text = "Close";
      this.btnClose.UseVisualStyleBackColor = true;
      // 
      // powerCurve
      // 
      this.AcceptButton = this.btnDraw;
      this.CancelButton = this.btnClose;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(310, 317);
      this.Controls.Add(this.btnClose);
      this.Controls.Add(this.btnDraw);
      this.Controls.Add(this.cbxReferenceCurve);
      this.Controls.Add(this.lblPrevious);
      this.Controls.Add(this.cmbxPlan);
      this.Controls.Add(this.lblPlan);
      this.Controls.Add(this.tbxN);
      this.Controls.Add(this.lblN);
      this.Controls.Add(this.tbxKappa);
      this.Controls.Add(this.lblKappa);
      this.Controls.Add(this.tbxTests);
      this.Controls.Add(this.lblTests);
      this.Controls.Add(this.tbxIterations);
      this.Controls.Add(this.lblIterations);
      this.Controls.Add(this.cbxPrevious1);
      this.Controls.Add(this.cbxPrevious2);
      this.Controls.Add(this.cbxPrevious3);
      this.Controls.Add(this.cbxPrevious4);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "powerCurve";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Power Curves";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.Label lblN;
    private System.Windows.Forms.TextBox tbxN;
    private System.Windows.Forms.Label lblKappa;
    private System.Windows.Forms.TextBox tbxKappa;
    private System.Windows.Forms.Label lblTests;
    private System.Windows.Forms.TextBox tbxTests;
    private System.Windows.Forms.Label lblIterations;
    private System.Windows.Forms.TextBox tbxIterations;
    public System.Windows.Forms.CheckBox cbxPrevious1;
    public System.Windows.Forms.CheckBox cbxPrevious2;
    public System.Windows.Forms.CheckBox cbxPrevious3;
    public System.Windows.Forms.CheckBox cbxPrevious4;
    private System.Windows.Forms.Label lblPlan;
    private System.Windows.Forms.ComboBox cmbxPlan;
    private System.Windows.Forms.Label lblPrevious;
    public System.Windows.Forms.CheckBox cbxReferenceCurve;
    private System.Windows.Forms.Button btnDraw;
    private System.Windows.Forms.Button btnClose;
  }
}
