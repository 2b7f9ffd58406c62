using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Belrilin {
  /// <summary>
  /// The chart of an Output window shown large. Output's zoom button exports the chart to
  /// util\temp.wmf (and a bar graph to util\temp2.wmf) just before opening this window.
  /// </summary>
  public partial class Zoom : Form {
    public Zoom(Output output) {
      InitializeComponent();
      Text = output.Text;
      Rectangle rc = Screen.PrimaryScreen.WorkingArea;
      Size = new Size(rc.Width * 9 / 10, rc.Height * 9 / 10);
      pbxChart.Image = loadImage(Application.StartupPath + "\\util\\temp.wmf", output.gsnwcTimeSeries);
      if (output.gsnwcBarGraph != null && output.gsnwcBarGraph.Visible) {
        pbxBarGraph.Image = loadImage(Application.StartupPath + "\\util\\temp2.wmf", output.gsnwcBarGraph);
        pbxBarGraph.Visible = true;
      }
    }

    /// <summary>The exported file, or else a picture of the chart control as it is drawn now.</summary>
    private static Image loadImage(string strFile, Control chart) {
      try {
        if (File.Exists(strFile)) return Image.FromStream(new MemoryStream(File.ReadAllBytes(strFile)));
      } catch (Exception ex) {
        Log.log("Zoom: unable to read " + strFile + ": " + ex.Message);
      }
      if (chart == null || chart.Width < 1 || chart.Height < 1) return null;
      Bitmap bmp = new Bitmap(chart.Width, chart.Height);
      chart.DrawToBitmap(bmp, new Rectangle(0, 0, chart.Width, chart.Height));
      return bmp;
    }

    private void Zoom_FormClosed(object sender, FormClosedEventArgs e) {
      if (pbxChart.Image != null) pbxChart.Image.Dispose();
      if (pbxBarGraph.Image != null) pbxBarGraph.Image.Dispose();
    }
  }
}
