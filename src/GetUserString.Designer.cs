namespace Belrilin {
  partial class GetUserString {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent() {
      this.lblPrompt = new System.Windows.Forms.Label();
      this.tbxUser = new System.Windows.Forms.TextBox();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnThird = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // lblPrompt
      // 
      this.lblPrompt.Location = new System.Drawing.Point(12, 9);
      this.lblPrompt.Name = "lblPrompt";
      this.lblPrompt.Size = new System.Drawing.Size(376, 44);
      this.lblPrompt.TabIndex = 0;
      // 
      // tbxUser
      // 
      this.tbxUser.Location = new System.Drawing.Point(12, 56);
      this.tbxUser.Name = "tbxUser";
      this.tbxUser.Size = new System.Drawing.Size(376, 20);
      this.tbxUser.TabIndex = 1;
      // 
      // btnOK
      // 
      this.btnOK.Location = new System.Drawing.Point(151, 86);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(75, 23);
      this.btnOK.TabIndex = 2;
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.Location = new System.Drawing.Point(232, 86);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 3;
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // btnThird
      // 
      this.btnThird.Location = new System.Drawing.Point(313, 86);
      this.btnThird.Name = "btnThird";
      this.btnThird.Size = new System.Drawing.Size(75, 23);
      this.btnThird.TabIndex = 4;
      this.btnThird.UseVisualStyleBackColor = true;
      this.btnThird.Click += new System.EventHandler(this.btnThird_Click);
      // 
      // GetUserString
      // 
      this.AcceptButton = this.btnOK;
      this.CancelButton = this.btnCancel;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(400, 121);
      this.Controls.Add(this.btnThird);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.tbxUser);
      this.Controls.Add(this.lblPrompt);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "GetUserString";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.TopMost = true;
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.Label lblPrompt;
    private System.Windows.Forms.TextBox tbxUser;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnThird;
  }
}
