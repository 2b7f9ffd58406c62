namespace Belrilin {
  partial class EditObs {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent() {
      this.lblMP = new System.Windows.Forms.Label();
      this.cbxMP = new System.Windows.Forms.ComboBox();
      this.lblDate = new System.Windows.Forms.Label();
      this.tbxDate = new System.Windows.Forms.TextBox();
      this.lblValue = new System.Windows.Forms.Label();
      this.tbxValue = new System.Windows.Forms.TextBox();
      this.lblAltVal = new System.Windows.Forms.Label();
      this.tbxAltVal = new System.Windows.Forms.TextBox();
      this.lblFlags = new System.Windows.Forms.Label();
      this.tbxFlags = new System.Windows.Forms.TextBox();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // lblMP
      // 
      this.lblMP.Location = new System.Drawing.Point(12, 15);
      this.lblMP.Name = "lblMP";
      this.lblMP.Size = new System.Drawing.Size(100, 18);
      this.lblMP.Text = "Location:";
      // 
      // cbxMP
      // 
      this.cbxMP.Enabled = false;
      this.cbxMP.Location = new System.Drawing.Point(118, 12);
      this.cbxMP.Name = "cbxMP";
      this.cbxMP.Size = new System.Drawing.Size(160, 20);
      this.cbxMP.TabIndex = 0;
      // 
      // lblDate
      // 
      this.lblDate.Location = new System.Drawing.Point(12, 41);
      this.lblDate.Name = "lblDate";
      this.lblDate.Size = new System.Drawing.Size(100, 18);
      this.lblDate.Text = "Date:";
      // 
      // tbxDate
      // 
      this.tbxDate.Enabled = false;
      this.tbxDate.Location = new System.Drawing.Point(118, 38);
      this.tbxDate.Name = "tbxDate";
      this.tbxDate.Size = new System.Drawing.Size(160, 20);
      this.tbxDate.TabIndex = 1;
      // 
      // lblValue
      // 
      this.lblValue.Location = new System.Drawing.Point(12, 67);
      this.lblValue.Name = "lblValue";
      this.lblValue.Size = new System.Drawing.Size(100, 18);
      this.lblValue.Text = "Value:";
      // 
      // tbxValue
      // 
      this.tbxValue.Enabled = false;
      this.tbxValue.Location = new System.Drawing.Point(118, 64);
      this.tbxValue.Name = "tbxValue";
      this.tbxValue.Size = new System.Drawing.Size(160, 20);
      this.tbxValue.TabIndex = 2;
      // 
      // lblAltVal
      // 
      this.lblAltVal.Location = new System.Drawing.Point(12, 93);
      this.lblAltVal.Name = "lblAltVal";
      this.lblAltVal.Size = new System.Drawing.Size(100, 18);
      this.lblAltVal.Text = "Alternate value:";
      // 
      // tbxAltVal
      // 
      this.tbxAltVal.Enabled = false;
      this.tbxAltVal.Location = new System.Drawing.Point(118, 90);
      this.tbxAltVal.Name = "tbxAltVal";
      this.tbxAltVal.Size = new System.Drawing.Size(160, 20);
      this.tbxAltVal.TabIndex = 3;
      // 
      // lblFlags
      // 
      this.lblFlags.Location = new System.Drawing.Point(12, 119);
      this.lblFlags.Name = "lblFlags";
      this.lblFlags.Size = new System.Drawing.Size(100, 18);
      this.lblFlags.Text = "Flags:";
      // 
      // tbxFlags
      // 
      this.tbxFlags.Enabled = false;
      this.tbxFlags.Location = new System.Drawing.Point(118, 116);
      this.tbxFlags.Name = "tbxFlags";
      this.tbxFlags.Size = new System.Drawing.Size(160, 20);
      this.tbxFlags.TabIndex = 4;
      // 
      // btnOK
      // 
      this.btnOK.Location = new System.Drawing.Point(122, 146);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(75, 23);
      this.btnOK.TabIndex = 5;
      this.btnOK.Text = "OK";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(203, 146);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 6;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      // 
      // EditObs
      // 
      this.AcceptButton = this.btnOK;
      this.CancelButton = this.btnCancel;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(290, 181);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.cbxMP);
      this.Controls.Add(this.lblMP);
      this.Controls.Add(this.tbxDate);
      this.Controls.Add(this.lblDate);
      this.Controls.Add(this.tbxValue);
      this.Controls.Add(this.lblValue);
      this.Controls.Add(this.tbxAltVal);
      this.Controls.Add(this.lblAltVal);
      this.Controls.Add(this.tbxFlags);
      this.Controls.Add(this.lblFlags);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "EditObs";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.Label lblMP;
    public System.Windows.Forms.ComboBox cbxMP;
    private System.Windows.Forms.Label lblDate;
    public System.Windows.Forms.TextBox tbxDate;
    private System.Windows.Forms.Label lblValue;
    public System.Windows.Forms.TextBox tbxValue;
    private System.Windows.Forms.Label lblAltVal;
    public System.Windows.Forms.TextBox tbxAltVal;
    private System.Windows.Forms.Label lblFlags;
    public System.Windows.Forms.TextBox tbxFlags;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;
  }
}
