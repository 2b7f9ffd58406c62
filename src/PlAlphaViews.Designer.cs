namespace Belrilin {
  partial class PlAlphaViews {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent() {
      this.lblViews = new System.Windows.Forms.Label();
      this.clbViews = new System.Windows.Forms.CheckedListBox();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // lblViews
      // 
      this.lblViews.Location = new System.Drawing.Point(12, 9);
      this.lblViews.Name = "lblViews";
      this.lblViews.Size = new System.Drawing.Size(260, 30);
      this.lblViews.Text = "Base the alpha levels on the reports of these Views:";
      // 
      // clbViews
      // 
      this.clbViews.CheckOnClick = true;
      this.clbViews.FormattingEnabled = true;
      this.clbViews.Location = new System.Drawing.Point(12, 42);
      this.clbViews.Name = "clbViews";
      this.clbViews.Size = new System.Drawing.Size(260, 184);
      this.clbViews.TabIndex = 0;
      // 
      // btnOK
      // 
      this.btnOK.Location = new System.Drawing.Point(116, 236);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(75, 23);
      this.btnOK.TabIndex = 1;
      this.btnOK.Text = "OK";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(197, 236);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 2;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      // 
      // PlAlphaViews
      // 
      this.AcceptButton = this.btnOK;
      this.CancelButton = this.btnCancel;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(284, 271);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.clbViews);
      this.Controls.Add(this.lblViews);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "PlAlphaViews";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Alpha Based On Views";
      this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.Label lblViews;
    private System.Windows.Forms.CheckedListBox clbViews;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;
  }
}
