namespace Belrilin {
  partial class Zoom {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent() {
      this.pbxChart = new System.Windows.Forms.PictureBox();
      this.pbxBarGraph = new System.Windows.Forms.PictureBox();
      ((System.ComponentModel.ISupportInitialize)(this.pbxChart)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbxBarGraph)).BeginInit();
      this.SuspendLayout();
      // 
      // pbxChart
      // 
      this.pbxChart.BackColor = System.Drawing.Color.White;
      this.pbxChart.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pbxChart.Name = "pbxChart";
      this.pbxChart.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
      this.pbxChart.TabIndex = 0;
      this.pbxChart.TabStop = false;
      // 
      // pbxBarGraph
      // 
      this.pbxBarGraph.BackColor = System.Drawing.Color.White;
      this.pbxBarGraph.Dock = System.Windows.Forms.DockStyle.Right;
      this.pbxBarGraph.Name = "pbxBarGraph";
      this.pbxBarGraph.Size = new System.Drawing.Size(300, 300);
      this.pbxBarGraph.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
      this.pbxBarGraph.TabIndex = 1;
      this.pbxBarGraph.TabStop = false;
      this.pbxBarGraph.Visible = false;
      // 
      // Zoom
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(800, 600);
      this.Controls.Add(this.pbxChart);
      this.Controls.Add(this.pbxBarGraph);
      this.Name = "Zoom";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Zoom_FormClosed);
      ((System.ComponentModel.ISupportInitialize)(this.pbxChart)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbxBarGraph)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.PictureBox pbxChart;
    private System.Windows.Forms.PictureBox pbxBarGraph;
  }
}
