namespace Belrilin {
  partial class MyMessageBox {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent() {
      this.lblText = new System.Windows.Forms.Label();
      this.flpButtons = new System.Windows.Forms.FlowLayoutPanel();
      this.SuspendLayout();
      // 
      // lblText
      // 
      this.lblText.Location = new System.Drawing.Point(12, 12);
      this.lblText.Name = "lblText";
      this.lblText.TabIndex = 0;
      // 
      // flpButtons
      // 
      this.flpButtons.FlowDirection = System.Windows.Forms.FlowDirection.LeftToRight;
      this.flpButtons.Name = "flpButtons";
      this.flpButtons.TabIndex = 1;
      this.flpButtons.WrapContents = false;
      // 
      // MyMessageBox
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.flpButtons);
      this.Controls.Add(this.lblText);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "MyMessageBox";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.TopMost = true;
      this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.Label lblText;
    private System.Windows.Forms.FlowLayoutPanel flpButtons;
  }
}
