namespace Belrilin {
  partial class CustomGraph {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent() {
      this.lblYMin = new System.Windows.Forms.Label();
      this.tbxYMin = new System.Windows.Forms.TextBox();
      this.lblYMax = new System.Windows.Forms.Label();
      this.tbxYMax = new System.Windows.Forms.TextBox();
      this.lblXMin = new System.Windows.Forms.Label();
      this.tbxXMin = new System.Windows.Forms.TextBox();
      this.lblXMax = new System.Windows.Forms.Label();
      this.tbxXMax = new System.Windows.Forms.TextBox();
      this.lblNote = new System.Windows.Forms.Label();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // lblYMin
      // 
      this.lblYMin.Location = new System.Drawing.Point(12, 15);
      this.lblYMin.Name = "lblYMin";
      this.lblYMin.Size = new System.Drawing.Size(90, 18);
      this.lblYMin.Text = "Y minimum:";
      // 
      // tbxYMin
      // 
      this.tbxYMin.Location = new System.Drawing.Point(108, 12);
      this.tbxYMin.Name = "tbxYMin";
      this.tbxYMin.Size = new System.Drawing.Size(120, 20);
      this.tbxYMin.TabIndex = 0;
      // 
      // lblYMax
      // 
      this.lblYMax.Location = new System.Drawing.Point(12, 41);
      this.lblYMax.Name = "lblYMax";
      this.lblYMax.Size = new System.Drawing.Size(90, 18);
      this.lblYMax.Text = "Y maximum:";
      // 
      // tbxYMax
      // 
      this.tbxYMax.Location = new System.Drawing.Point(108, 38);
      this.tbxYMax.Name = "tbxYMax";
      this.tbxYMax.Size = new System.Drawing.Size(120, 20);
      this.tbxYMax.TabIndex = 1;
      // 
      // lblXMin
      // 
      this.lblXMin.Location = new System.Drawing.Point(12, 67);
      this.lblXMin.Name = "lblXMin";
      this.lblXMin.Size = new System.Drawing.Size(90, 18);
      this.lblXMin.Text = "Start date:";
      // 
      // tbxXMin
      // 
      this.tbxXMin.Location = new System.Drawing.Point(108, 64);
      this.tbxXMin.Name = "tbxXMin";
      this.tbxXMin.Size = new System.Drawing.Size(120, 20);
      this.tbxXMin.TabIndex = 2;
      // 
      // lblXMax
      // 
      this.lblXMax.Location = new System.Drawing.Point(12, 93);
      this.lblXMax.Name = "lblXMax";
      this.lblXMax.Size = new System.Drawing.Size(90, 18);
      this.lblXMax.Text = "End date:";
      // 
      // tbxXMax
      // 
      this.tbxXMax.Location = new System.Drawing.Point(108, 90);
      this.tbxXMax.Name = "tbxXMax";
      this.tbxXMax.Size = new System.Drawing.Size(120, 20);
      this.tbxXMax.TabIndex = 3;
      // 
      // lblNote
      // 
      this.lblNote.Location = new System.Drawing.Point(12, 118);
      this.lblNote.Name = "lblNote";
      this.lblNote.Size = new System.Drawing.Size(216, 30);
      // 
      // btnOK
      // 
      this.btnOK.Location = new System.Drawing.Point(72, 152);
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
      this.btnCancel.Location = new System.Drawing.Point(153, 152);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 5;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      // 
      // CustomGraph
      // 
      this.AcceptButton = this.btnOK;
      this.CancelButton = this.btnCancel;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(240, 187);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.lblNote);
      this.Controls.Add(this.tbxXMax);
      this.Controls.Add(this.lblXMax);
      this.Controls.Add(this.tbxXMin);
      this.Controls.Add(this.lblXMin);
      this.Controls.Add(this.tbxYMax);
      this.Controls.Add(this.lblYMax);
      this.Controls.Add(this.tbxYMin);
      this.Controls.Add(this.lblYMin);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "CustomGraph";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Custom Scale";
      this.Load += new System.EventHandler(this.CustomGraph_Load);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.Label lblYMin;
    private System.Windows.Forms.TextBox tbxYMin;
    private System.Windows.Forms.Label lblYMax;
    private System.Windows.Forms.TextBox tbxYMax;
    private System.Windows.Forms.Label lblXMin;
    private System.Windows.Forms.TextBox tbxXMin;
    private System.Windows.Forms.Label lblXMax;
    private System.Windows.Forms.TextBox tbxXMax;
    private System.Windows.Forms.Label lblNote;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;
  }
}
