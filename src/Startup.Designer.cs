namespace Belrilin {
  partial class Startup {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent() {
      this.lblName = new System.Windows.Forms.Label();
      this.lblVersion = new System.Windows.Forms.Label();
      this.lblInfo = new System.Windows.Forms.Label();
      this.cbxDontShow = new System.Windows.Forms.CheckBox();
      this.btnHelp = new System.Windows.Forms.Button();
      this.btnOK = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // lblName
      // 
      this.lblName.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);
      this.lblName.Location = new System.Drawing.Point(12, 12);
      this.lblName.Name = "lblName";
      this.lblName.Size = new System.Drawing.Size(396, 36);
      this.lblName.TabIndex = 0;
      this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lblVersion
      // 
      this.lblVersion.Location = new System.Drawing.Point(12, 50);
      this.lblVersion.Name = "lblVersion";
      this.lblVersion.Size = new System.Drawing.Size(396, 18);
      this.lblVersion.TabIndex = 1;
      this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lblInfo
      // 
      this.lblInfo.Location = new System.Drawing.Point(12, 78);
      this.lblInfo.Name = "lblInfo";
      this.lblInfo.Size = new System.Drawing.Size(396, 60);
      this.lblInfo.TabIndex = 2;
      // 
      // cbxDontShow
      // 
      this.cbxDontShow.AutoSize = true;
      this.cbxDontShow.Location = new System.Drawing.Point(12, 150);
      this.cbxDontShow.Name = "cbxDontShow";
      this.cbxDontShow.TabIndex = 3;
      this.cbxDontShow.Text = "Do not show this screen at start-up";
      this.cbxDontShow.UseVisualStyleBackColor = true;
      // 
      // btnHelp
      // 
      this.btnHelp.Location = new System.Drawing.Point(252, 178);
      this.btnHelp.Name = "btnHelp";
      this.btnHelp.Size = new System.Drawing.Size(75, 23);
      this.btnHelp.TabIndex = 4;
      this.btnHelp.Text = "Help";
      this.btnHelp.UseVisualStyleBackColor = true;
      this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
      // 
      // btnOK
      // 
      this.btnOK.Location = new System.Drawing.Point(333, 178);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(75, 23);
      this.btnOK.TabIndex = 5;
      this.btnOK.Text = "OK";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // Startup
      // 
      this.AcceptButton = this.btnOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(420, 213);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.btnHelp);
      this.Controls.Add(this.cbxDontShow);
      this.Controls.Add(this.lblInfo);
      this.Controls.Add(this.lblVersion);
      this.Controls.Add(this.lblName);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "Startup";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.Label lblName;
    private System.Windows.Forms.Label lblVersion;
    private System.Windows.Forms.Label lblInfo;
    private System.Windows.Forms.CheckBox cbxDontShow;
    private System.Windows.Forms.Button btnHelp;
    private System.Windows.Forms.Button btnOK;
  }
}
