using System;
using System.Windows.Forms;

namespace Belrilin {
  /// <summary>
  /// Options of a multiple-constituent batch run, read by View.doBatch and Output.doBatchPrinting.
  /// bShowSignificantOnly offers "print only when significant"; bShowMaxWells offers the number of
  /// groups per report and a consistent Y scale.
  /// </summary>
  public partial class BatchStart : Form {
    public bool bShowSignificantOnly;
    public bool bShowMaxWells;

    public BatchStart(bool bShowSignificantOnly, bool bShowMaxWells) {
      InitializeComponent();
      this.bShowSignificantOnly = bShowSignificantOnly;
      this.bShowMaxWells = bShowMaxWells;
      cbxSignificantOnly.Visible = bShowSignificantOnly;
      lblMaxWells.Visible = mtbxMaxWells.Visible = bShowMaxWells;
      lblMaxWells.Text = "Maximum " + Program.strMP.ToLower() + "s per report (blank = all):";
      cbxConsistentYScale.Visible = bShowMaxWells;
      cbxPrint_CheckedChanged(null, null);
    }

    private void cbxPrint_CheckedChanged(object sender, EventArgs e) {
      cbxSignificantOnly.Enabled = cbxPrintGraph.Checked || cbxPrintData.Checked;
    }

    private void btnOK_Click(object sender, EventArgs e) {
      if (mtbxMaxWells.Visible && mtbxMaxWells.Text.Trim() != "" && (!int.TryParse(mtbxMaxWells.Text.Trim(), out int n) || n < 1)) {
        Util.error("The maximum per report must be a whole number of at least 1, or blank.");
        return;
      }
      mtbxMaxWells.Text = mtbxMaxWells.Text.Trim();
      DialogResult = DialogResult.OK;
      Close();
    }
  }
}
