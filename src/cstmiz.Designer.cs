namespace Belrilin
{
    partial class cstmiz
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.tbxDraft = new System.Windows.Forms.TextBox();
            this.tbxFinePrint = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tbxSiteList = new System.Windows.Forms.TextBox();
            this.btnReadExisting = new System.Windows.Forms.Button();
            this.btnCreate = new System.Windows.Forms.Button();
            this.btnReadExistingMSDLIN = new System.Windows.Forms.Button();
            this.btnProcess = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(1, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(387, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "The large gray words behind all printouts (max 14 chars, example REGULATOR):";
            // 
            // tbxDraft
            // 
            this.tbxDraft.Location = new System.Drawing.Point(396, 3);
            this.tbxDraft.Name = "tbxDraft";
            this.tbxDraft.Size = new System.Drawing.Size(118, 20);
            this.tbxDraft.TabIndex = 1;
            // 
            // tbxFinePrint
            // 
            this.tbxFinePrint.Location = new System.Drawing.Point(5, 50);
            this.tbxFinePrint.Name = "tbxFinePrint";
            this.tbxFinePrint.Size = new System.Drawing.Size(509, 20);
            this.tbxFinePrint.TabIndex = 3;
            this.tbxFinePrint.Text = "Software licensed to ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(1, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(498, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "The fine print at the margin of all printouts (max 150 chars, example Software li" +
    "censed to Flintstone, Inc.):";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(1, 78);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(222, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Facility name/Client name (one each per line):";
            // 
            // tbxSiteList
            // 
            this.tbxSiteList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxSiteList.Location = new System.Drawing.Point(5, 94);
            this.tbxSiteList.Multiline = true;
            this.tbxSiteList.Name = "tbxSiteList";
            this.tbxSiteList.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbxSiteList.Size = new System.Drawing.Size(509, 270);
            this.tbxSiteList.TabIndex = 5;
            // 
            // btnReadExisting
            // 
            this.btnReadExisting.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnReadExisting.Location = new System.Drawing.Point(6, 370);
            this.btnReadExisting.Name = "btnReadExisting";
            this.btnReadExisting.Size = new System.Drawing.Size(123, 23);
            this.btnReadExisting.TabIndex = 6;
            this.btnReadExisting.Text = "Read existing sites.lst";
            this.btnReadExisting.UseVisualStyleBackColor = true;
            this.btnReadExisting.Click += new System.EventHandler(this.btnReadExistingSitesLst_Click);
            // 
            // btnCreate
            // 
            this.btnCreate.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCreate.Location = new System.Drawing.Point(375, 370);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new System.Drawing.Size(144, 23);
            this.btnCreate.TabIndex = 7;
            this.btnCreate.Text = "Create sites.lst/msdlin.lst";
            this.btnCreate.UseVisualStyleBackColor = true;
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // btnReadExistingMSDLIN
            // 
            this.btnReadExistingMSDLIN.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnReadExistingMSDLIN.Location = new System.Drawing.Point(235, 370);
            this.btnReadExistingMSDLIN.Name = "btnReadExistingMSDLIN";
            this.btnReadExistingMSDLIN.Size = new System.Drawing.Size(127, 23);
            this.btnReadExistingMSDLIN.TabIndex = 8;
            this.btnReadExistingMSDLIN.Text = "Read existing msdlin.lst";
            this.btnReadExistingMSDLIN.UseVisualStyleBackColor = true;
            this.btnReadExistingMSDLIN.Click += new System.EventHandler(this.btnReadExistingMSD_Click);
            // 
            // btnProcess
            // 
            this.btnProcess.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnProcess.Location = new System.Drawing.Point(128, 370);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.Size = new System.Drawing.Size(99, 21);
            this.btnProcess.TabIndex = 9;
            this.btnProcess.Text = "^Process this list";
            this.btnProcess.UseVisualStyleBackColor = true;
            this.btnProcess.Click += new System.EventHandler(this.btnProcess_Click);
            // 
            // cstmiz
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(527, 396);
            this.Controls.Add(this.btnProcess);
            this.Controls.Add(this.btnReadExistingMSDLIN);
            this.Controls.Add(this.btnCreate);
            this.Controls.Add(this.btnReadExisting);
            this.Controls.Add(this.tbxSiteList);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbxFinePrint);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbxDraft);
            this.Controls.Add(this.label1);
            this.Name = "cstmiz";
            this.Text = "cstmiz";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbxDraft;
        private System.Windows.Forms.TextBox tbxFinePrint;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbxSiteList;
        private System.Windows.Forms.Button btnReadExisting;
        private System.Windows.Forms.Button btnCreate;
        private System.Windows.Forms.Button btnReadExistingMSDLIN;
        private System.Windows.Forms.Button btnProcess;
    }
}
