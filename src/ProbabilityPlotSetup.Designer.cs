namespace Belrilin {
  partial class ProbabilityPlotSetup {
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
			this.rbtnIndividual = new System.Windows.Forms.RadioButton();
			this.rbtnDowngradient = new System.Windows.Forms.RadioButton();
			this.rbtnUpgradient = new System.Windows.Forms.RadioButton();
			this.rbtnAll = new System.Windows.Forms.RadioButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.cmbxTransform = new System.Windows.Forms.ComboBox();
			this.cbxUseResiduals = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.cbxAddLine = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// rbtnIndividual
			// 
			this.rbtnIndividual.AutoSize = true;
			this.rbtnIndividual.Location = new System.Drawing.Point(23, 18);
			this.rbtnIndividual.Name = "rbtnIndividual";
			this.rbtnIndividual.Size = new System.Drawing.Size(99, 17);
			this.rbtnIndividual.TabIndex = 0;
			this.rbtnIndividual.TabStop = true;
			this.rbtnIndividual.Text = "Individual Wells";
			this.rbtnIndividual.UseVisualStyleBackColor = true;
			// 
			// rbtnDowngradient
			// 
			this.rbtnDowngradient.AutoSize = true;
			this.rbtnDowngradient.Location = new System.Drawing.Point(23, 38);
			this.rbtnDowngradient.Name = "rbtnDowngradient";
			this.rbtnDowngradient.Size = new System.Drawing.Size(181, 17);
			this.rbtnDowngradient.TabIndex = 1;
			this.rbtnDowngradient.TabStop = true;
			this.rbtnDowngradient.Text = "Downgradient Wells (as a Group)";
			this.rbtnDowngradient.UseVisualStyleBackColor = true;
			// 
			// rbtnUpgradient
			// 
			this.rbtnUpgradient.AutoSize = true;
			this.rbtnUpgradient.Location = new System.Drawing.Point(23, 58);
			this.rbtnUpgradient.Name = "rbtnUpgradient";
			this.rbtnUpgradient.Size = new System.Drawing.Size(167, 17);
			this.rbtnUpgradient.TabIndex = 2;
			this.rbtnUpgradient.TabStop = true;
			this.rbtnUpgradient.Text = "Upgradient Wells (as a Group)";
			this.rbtnUpgradient.UseVisualStyleBackColor = true;
			// 
			// rbtnAll
			// 
			this.rbtnAll.AutoSize = true;
			this.rbtnAll.Location = new System.Drawing.Point(23, 78);
			this.rbtnAll.Name = "rbtnAll";
			this.rbtnAll.Size = new System.Drawing.Size(126, 17);
			this.rbtnAll.TabIndex = 3;
			this.rbtnAll.TabStop = true;
			this.rbtnAll.Text = "All Wells (as a Group)";
			this.rbtnAll.UseVisualStyleBackColor = true;
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Location = new System.Drawing.Point(14, 10);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(260, 91);
			this.panel1.TabIndex = 4;
			// 
			// cmbxTransform
			// 
			this.cmbxTransform.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbxTransform.FormattingEnabled = true;
			this.cmbxTransform.Items.AddRange(new object[] {
            "No Transformation",
            "square root(x)",
            "square(x)",
            "cube root(x)",
            "cube(x)",
            "ln(x)",
            "x^4",
            "x^5",
            "x^6"});
			this.cmbxTransform.Location = new System.Drawing.Point(21, 107);
			this.cmbxTransform.MaxDropDownItems = 12;
			this.cmbxTransform.Name = "cmbxTransform";
			this.cmbxTransform.Size = new System.Drawing.Size(119, 21);
			this.cmbxTransform.TabIndex = 5;
			// 
			// cbxUseResiduals
			// 
			this.cbxUseResiduals.AutoSize = true;
			this.cbxUseResiduals.Location = new System.Drawing.Point(23, 132);
			this.cbxUseResiduals.Name = "cbxUseResiduals";
			this.cbxUseResiduals.Size = new System.Drawing.Size(94, 17);
			this.cbxUseResiduals.TabIndex = 6;
			this.cbxUseResiduals.Text = "Use Residuals";
			this.cbxUseResiduals.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(76, 175);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(64, 23);
			this.btnOK.TabIndex = 7;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(147, 175);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(64, 23);
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// cbxAddLine
			// 
			this.cbxAddLine.AutoSize = true;
			this.cbxAddLine.Location = new System.Drawing.Point(23, 153);
			this.cbxAddLine.Name = "cbxAddLine";
			this.cbxAddLine.Size = new System.Drawing.Size(211, 17);
			this.cbxAddLine.TabIndex = 9;
			this.cbxAddLine.Text = "Include a Line connecting the Quartiles";
			this.cbxAddLine.UseVisualStyleBackColor = true;
			// 
			// ProbabilityPlotSetup
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(292, 204);
			this.ControlBox = false;
			this.Controls.Add(this.cbxAddLine);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.cbxUseResiduals);
			this.Controls.Add(this.cmbxTransform);
			this.Controls.Add(this.rbtnAll);
			this.Controls.Add(this.rbtnUpgradient);
			this.Controls.Add(this.rbtnDowngradient);
			this.Controls.Add(this.rbtnIndividual);
			this.Controls.Add(this.panel1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProbabilityPlotSetup";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Probability Plot Setup";
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ProbabilityPlotSetup_HelpRequested);
			this.ResumeLayout(false);
			this.PerformLayout();

    }

    #endregion

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		public System.Windows.Forms.RadioButton rbtnIndividual;
		public System.Windows.Forms.RadioButton rbtnDowngradient;
		public System.Windows.Forms.RadioButton rbtnUpgradient;
		public System.Windows.Forms.RadioButton rbtnAll;
		public System.Windows.Forms.ComboBox cmbxTransform;
		public System.Windows.Forms.CheckBox cbxUseResiduals;
		public System.Windows.Forms.CheckBox cbxAddLine;

  }
}
