/*
 * Collects a custom Y range and date range for a chart. The caller sets the four public fields,
 * shows the form modally and reads them back only after an OK result. Load turns the sentinel
 * values into blank boxes; OK parses every box, checks that each range is in order, and copies all
 * four values back at once.
 */
using System;
using System.Windows.Forms;

namespace Belrilin {
  /// <summary>
  /// A custom axis scale for a chart: Y minimum/maximum and the date range. In batch use a blank
  /// field means "not set" (MinValue / MaxValue); for a single chart every field is needed.
  /// </summary>
  public partial class CustomGraph : Form {
    public double YMin = double.MinValue;
    public double YMax = double.MaxValue;
    public DateTime XMin = DateTime.MinValue;
    public DateTime XMax = DateTime.MaxValue;
    private bool bBatch;

    public CustomGraph(bool bBatch) {
      InitializeComponent();
      this.bBatch = bBatch;
      if (bBatch) lblNote.Text = "Leave a field blank to let each chart set it.";
    }

    private void CustomGraph_Load(object sender, EventArgs e) {
      tbxYMin.Text = YMin == double.MinValue ? "" : Util.autoFormat(YMin);
      tbxYMax.Text = YMax == double.MaxValue ? "" : Util.autoFormat(YMax);
      tbxXMin.Text = XMin == DateTime.MinValue ? "" : XMin.ToShortDateString();
      tbxXMax.Text = XMax == DateTime.MaxValue ? "" : XMax.ToShortDateString();
    }

    private void btnOK_Click(object sender, EventArgs e) {
      double dYMin = double.MinValue, dYMax = double.MaxValue;
      DateTime dtXMin = DateTime.MinValue, dtXMax = DateTime.MaxValue;
      // The reads short-circuit, so parsing stops at the first bad box, which gets focus, and the
      // form stays open because DialogResult is not set.
      if (!readDouble(tbxYMin, "Y minimum", ref dYMin) || !readDouble(tbxYMax, "Y maximum", ref dYMax)
        || !readDate(tbxXMin, "Start date", ref dtXMin) || !readDate(tbxXMax, "End date", ref dtXMax)) return;
      // A blank batch pair keeps MinValue and MaxValue, which always passes; a reversed or equal
      // pair such as 10 and 5 is refused.
      if (dYMin >= dYMax) { Util.error("Y minimum must be less than Y maximum."); return; }
      if (dtXMin >= dtXMax) { Util.error("Start date must be before end date."); return; }
      YMin = dYMin; YMax = dYMax; XMin = dtXMin; XMax = dtXMax;
      DialogResult = DialogResult.OK;
      Close();
    }

    private bool readDouble(TextBox tbx, string strName, ref double d) {
      string s = tbx.Text.Trim();
      // Returning true without touching d leaves the caller's sentinel in place; outside batch
      // mode an empty box fails TryParse and is reported.
      if (s == "" && bBatch) return true;
      if (!double.TryParse(s, out d)) { Util.error(strName + " must be a number."); tbx.Focus(); return false; }
      return true;
    }

    private bool readDate(TextBox tbx, string strName, ref DateTime dt) {
      string s = tbx.Text.Trim();
      if (s == "" && bBatch) return true;
      if (!DateTime.TryParse(s, out dt)) { Util.error(strName + " must be a date."); tbx.Focus(); return false; }
      return true;
    }
  }
}
