namespace Belrilin {
  partial class SplashScreen {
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
      this.lblLoading = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // lblName
      // 
      this.lblName.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold);
      this.lblName.Location = new System.Drawing.Point(12, 30);
      this.lblName.Name = "lblName";
      this.lblName.Size = new System.Drawing.Size(376, 50);
      this.lblName.TabIndex = 0;
      this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lblVersion
      // 
      this.lblVersion.Location = new System.Drawing.Point(12, 90);
      this.lblVersion.Name = "lblVersion";
      this.lblVersion.Size = new System.Drawing.Size(376, 20);
      this.lblVersion.TabIndex = 1;
      this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lblLoading
      // 
      this.lblLoading.Location = new System.Drawing.Point(12, 130);
      this.lblLoading.Name = "lblLoading";
      this.lblLoading.Size = new System.Drawing.Size(376, 20);
      this.lblLoading.TabIndex = 2;
      this.lblLoading.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // SplashScreen
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.White;
      this.ClientSize = new System.Drawing.Size(400, 180);
      this.Controls.Add(this.lblLoading);
      this.Controls.Add(this.lblVersion);
      this.Controls.Add(this.lblName);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.ControlBox = false;
      this.Name = "SplashScreen";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Load += new System.EventHandler(this.SplashScreen_Load);
      this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.Label lblName;
    private System.Windows.Forms.Label lblVersion;
    private System.Windows.Forms.Label lblLoading;
  }
}
