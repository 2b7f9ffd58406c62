namespace Belrilin {
  partial class SelectClient {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectClient));
      this.lbxMain = new System.Windows.Forms.ListBox();
      this.btnOpen = new System.Windows.Forms.Button();
      this.textBox1 = new System.Windows.Forms.TextBox();
      this.btnCancel = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // lbxMain
      // 
      this.lbxMain.FormattingEnabled = true;
      this.lbxMain.HorizontalScrollbar = true;
      this.lbxMain.Location = new System.Drawing.Point(6, 33);
      this.lbxMain.Name = "lbxMain";
      this.lbxMain.Size = new System.Drawing.Size(241, 225);
      this.lbxMain.TabIndex = 0;
      this.lbxMain.SelectedIndexChanged += new System.EventHandler(this.lbxMain_SelectedIndexChanged);
      this.lbxMain.DoubleClick += new System.EventHandler(this.lbxMain_DoubleClick);
      // 
      // btnOpen
      // 
      this.btnOpen.Enabled = false;
      this.btnOpen.Location = new System.Drawing.Point(255, 98);
      this.btnOpen.Name = "btnOpen";
      this.btnOpen.Size = new System.Drawing.Size(51, 23);
      this.btnOpen.TabIndex = 1;
      this.btnOpen.Text = "OK";
      this.btnOpen.UseVisualStyleBackColor = true;
      this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
      // 
      // textBox1
      // 
      this.textBox1.Location = new System.Drawing.Point(6, 4);
      this.textBox1.Name = "textBox1";
      this.textBox1.ReadOnly = true;
      this.textBox1.Size = new System.Drawing.Size(295, 20);
      this.textBox1.TabIndex = 5;
      this.textBox1.Text = "Please select an active license:";
      this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.textBox1.WordWrap = false;

      this.btnCancel.Location = new System.Drawing.Point(255, 127);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(51, 23);
      this.btnCancel.TabIndex = 6;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Visible = false;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // SelectClient
      // 
      this.AcceptButton = this.btnOpen;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(313, 263);
      this.ControlBox = false;
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.textBox1);
      this.Controls.Add(this.btnOpen);
      this.Controls.Add(this.lbxMain);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SelectClient";
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.TopMost = true;
      this.Load += new System.EventHandler(this.SelectClient_Load);
      this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SelectClient_HelpRequested);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.ListBox lbxMain;
    private System.Windows.Forms.Button btnOpen;
    public System.Windows.Forms.TextBox textBox1;
    public System.Windows.Forms.Button btnCancel;
  }
}
