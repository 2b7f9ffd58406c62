namespace Belrilin {
  partial class GetUserChoice {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent() {
      this.lblCaption = new System.Windows.Forms.Label();
      this.lbxMain = new System.Windows.Forms.ListBox();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // lblCaption
      // 
      this.lblCaption.Location = new System.Drawing.Point(6, 6);
      this.lblCaption.Name = "lblCaption";
      this.lblCaption.Size = new System.Drawing.Size(300, 20);
      this.lblCaption.TabIndex = 0;
      // 
      // lbxMain
      // 
      this.lbxMain.FormattingEnabled = true;
      this.lbxMain.HorizontalScrollbar = true;
      this.lbxMain.Location = new System.Drawing.Point(6, 30);
      this.lbxMain.Name = "lbxMain";
      this.lbxMain.Size = new System.Drawing.Size(241, 225);
      this.lbxMain.TabIndex = 1;
      this.lbxMain.DoubleClick += new System.EventHandler(this.lbxMain_DoubleClick);
      // 
      // btnOK
      // 
      this.btnOK.Location = new System.Drawing.Point(255, 98);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(51, 23);
      this.btnOK.TabIndex = 2;
      this.btnOK.Text = "OK";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.Location = new System.Drawing.Point(255, 127);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(51, 23);
      this.btnCancel.TabIndex = 3;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // GetUserChoice
      // 
      this.AcceptButton = this.btnOK;
      this.CancelButton = this.btnCancel;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(313, 263);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.lbxMain);
      this.Controls.Add(this.lblCaption);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "GetUserChoice";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.Label lblCaption;
    public System.Windows.Forms.ListBox lbxMain;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;
  }
}
