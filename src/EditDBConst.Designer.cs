namespace Belrilin
{
    partial class EditDBConst
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditDBConst));
            this.label5 = new System.Windows.Forms.Label();
            this.tbxAdlLimitLabel = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tbxAdlLimit = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbxUnits = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbxCAS = new System.Windows.Forms.TextBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.tbxName = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.lblLCL = new System.Windows.Forms.Label();
            this.tbxLCL = new System.Windows.Forms.TextBox();
            this.lblUCL = new System.Windows.Forms.Label();
            this.tbxUCL = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbxAltPQL = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbxAltMDL = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbxSigDigits = new System.Windows.Forms.TextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label9 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(372, 52);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(81, 13);
            this.label5.TabIndex = 49;
            this.label5.Text = "Adl. Limit Label:";
            this.toolTip1.SetToolTip(this.label5, "label to accompany adl. limit");
            // 
            // tbxAdlLimitLabel
            // 
            this.tbxAdlLimitLabel.Location = new System.Drawing.Point(370, 67);
            this.tbxAdlLimitLabel.Name = "tbxAdlLimitLabel";
            this.tbxAdlLimitLabel.Size = new System.Drawing.Size(86, 20);
            this.tbxAdlLimitLabel.TabIndex = 9;
            this.tbxAdlLimitLabel.TextChanged += new System.EventHandler(this.somethingChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(306, 52);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(52, 13);
            this.label8.TabIndex = 47;
            this.label8.Text = "Adl. Limit:";
            // 
            // tbxAdlLimit
            // 
            this.tbxAdlLimit.Location = new System.Drawing.Point(298, 67);
            this.tbxAdlLimit.Name = "tbxAdlLimit";
            this.tbxAdlLimit.Size = new System.Drawing.Size(65, 20);
            this.tbxAdlLimit.TabIndex = 8;
            this.tbxAdlLimit.TextChanged += new System.EventHandler(this.somethingChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(313, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 13);
            this.label2.TabIndex = 45;
            this.label2.Text = "Units:";
            // 
            // tbxUnits
            // 
            this.tbxUnits.Location = new System.Drawing.Point(298, 24);
            this.tbxUnits.Name = "tbxUnits";
            this.tbxUnits.Size = new System.Drawing.Size(65, 20);
            this.tbxUnits.TabIndex = 3;
            this.tbxUnits.TextChanged += new System.EventHandler(this.somethingChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(240, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 43;
            this.label1.Text = "CAS#:";
            // 
            // tbxCAS
            // 
            this.tbxCAS.Location = new System.Drawing.Point(226, 24);
            this.tbxCAS.Name = "tbxCAS";
            this.tbxCAS.Size = new System.Drawing.Size(65, 20);
            this.tbxCAS.TabIndex = 2;
            this.tbxCAS.TextChanged += new System.EventHandler(this.somethingChanged);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(392, 96);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(135, 23);
            this.btnDelete.TabIndex = 12;
            this.btnDelete.Text = "Delete This Constituent...";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(19, 9);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(38, 13);
            this.label7.TabIndex = 40;
            this.label7.Text = "Name:";
            // 
            // tbxName
            // 
            this.tbxName.Location = new System.Drawing.Point(9, 24);
            this.tbxName.Name = "tbxName";
            this.tbxName.Size = new System.Drawing.Size(210, 20);
            this.tbxName.TabIndex = 1;
            this.tbxName.TextChanged += new System.EventHandler(this.somethingChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(259, 96);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(55, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(202, 96);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(53, 23);
            this.btnSave.TabIndex = 10;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblLCL
            // 
            this.lblLCL.AutoSize = true;
            this.lblLCL.Location = new System.Drawing.Point(228, 52);
            this.lblLCL.Name = "lblLCL";
            this.lblLCL.Size = new System.Drawing.Size(59, 13);
            this.lblLCL.TabIndex = 36;
            this.lblLCL.Text = "Lower CL*:";
            this.toolTip1.SetToolTip(this.lblLCL, "lower compliance limit for 2-tailed confidence/tolerance intervals");
            // 
            // tbxLCL
            // 
            this.tbxLCL.Location = new System.Drawing.Point(226, 67);
            this.tbxLCL.Name = "tbxLCL";
            this.tbxLCL.Size = new System.Drawing.Size(65, 20);
            this.tbxLCL.TabIndex = 7;
            this.tbxLCL.TextChanged += new System.EventHandler(this.somethingChanged);
            // 
            // lblUCL
            // 
            this.lblUCL.AutoSize = true;
            this.lblUCL.Location = new System.Drawing.Point(156, 52);
            this.lblUCL.Name = "lblUCL";
            this.lblUCL.Size = new System.Drawing.Size(59, 13);
            this.lblUCL.TabIndex = 34;
            this.lblUCL.Text = "Upper CL*:";
            this.toolTip1.SetToolTip(this.lblUCL, "upper compliance limit for confidence/tolerance intervals");
            // 
            // tbxUCL
            // 
            this.tbxUCL.Location = new System.Drawing.Point(154, 67);
            this.tbxUCL.Name = "tbxUCL";
            this.tbxUCL.Size = new System.Drawing.Size(65, 20);
            this.tbxUCL.TabIndex = 6;
            this.tbxUCL.TextChanged += new System.EventHandler(this.somethingChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(90, 52);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(45, 13);
            this.label4.TabIndex = 32;
            this.label4.Text = "Alt RL2:";
            this.toolTip1.SetToolTip(this.label4, "RL2 is the PQL in values using the syntax <MDL+PQL");
            // 
            // tbxAltPQL
            // 
            this.tbxAltPQL.Location = new System.Drawing.Point(82, 67);
            this.tbxAltPQL.Name = "tbxAltPQL";
            this.tbxAltPQL.Size = new System.Drawing.Size(65, 20);
            this.tbxAltPQL.TabIndex = 5;
            this.tbxAltPQL.TextChanged += new System.EventHandler(this.somethingChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(19, 52);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(42, 13);
            this.label3.TabIndex = 30;
            this.label3.Text = "Alt. RL:";
            this.toolTip1.SetToolTip(this.label3, "alternate MDL/PQL (for values such as <MDL or <PQL)");
            // 
            // tbxAltMDL
            // 
            this.tbxAltMDL.Location = new System.Drawing.Point(10, 67);
            this.tbxAltMDL.Name = "tbxAltMDL";
            this.tbxAltMDL.Size = new System.Drawing.Size(65, 20);
            this.tbxAltMDL.TabIndex = 4;
            this.tbxAltMDL.TextChanged += new System.EventHandler(this.somethingChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(466, 52);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(57, 13);
            this.label6.TabIndex = 51;
            this.label6.Text = "Sig. Digits:";
            this.toolTip1.SetToolTip(this.label6, "number of significant digits to report in prediction/tolerance limits for this constituent, from 1 to 9 or blank for default");
            // 
            // tbxSigDigits
            // 
            this.tbxSigDigits.Location = new System.Drawing.Point(462, 67);
            this.tbxSigDigits.Name = "tbxSigDigits";
            this.tbxSigDigits.Size = new System.Drawing.Size(65, 20);
            this.tbxSigDigits.TabIndex = 50;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(5, 113);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(177, 12);
            this.label9.TabIndex = 52;
            this.label9.Text = "*CL=Compliance Limit (GWPS, MCL etc.)";
            // 
            // EditDBConst
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(536, 131);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.tbxSigDigits);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tbxAdlLimitLabel);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.tbxAdlLimit);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbxUnits);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbxCAS);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.tbxName);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.lblLCL);
            this.Controls.Add(this.tbxLCL);
            this.Controls.Add(this.lblUCL);
            this.Controls.Add(this.tbxUCL);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tbxAltPQL);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbxAltMDL);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "EditDBConst";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Edit Constituent";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EditDBConst_FormClosed);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.EditDBConst_HelpRequested);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.TextBox tbxAdlLimitLabel;
        private System.Windows.Forms.Label label8;
        public System.Windows.Forms.TextBox tbxAdlLimit;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox tbxUnits;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox tbxCAS;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Label label7;
        public System.Windows.Forms.TextBox tbxName;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label lblLCL;
        public System.Windows.Forms.TextBox tbxLCL;
        private System.Windows.Forms.Label lblUCL;
        public System.Windows.Forms.TextBox tbxUCL;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.TextBox tbxAltPQL;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.TextBox tbxAltMDL;
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.TextBox tbxSigDigits;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label9;
    }
}
