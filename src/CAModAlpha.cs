using System;
using System.Windows.Forms;

namespace Belrilin {
  /// <summary>
  /// California modified alpha for prediction limits: from the facility's compliance points,
  /// constituents and evaluations per year and a site-wide annual false-positive rate, the
  /// per-comparison alpha 1 - (1 - rate)^(1/n), at least 0.01 (the California minimum for an
  /// individual comparison). OK writes it to the Options form's modified alpha.
  /// </summary>
  public partial class CAModAlpha : Form {
    public CAModAlpha() {
      InitializeComponent();
      lblWells.Text = "Compliance " + Program.strMP.ToLower() + "s:";
      Options o = Program.optionsInUse;
      tbxWells.Text = o.pl_mtbxNComplianceWells.Text;
      tbxConstituents.Text = o.pl_mtbxNConstituents.Text;
      tbxEvals.Text = o.pl_mtbxEvaluationsPerYear.Text;
      tbxRate.Text = (ini.STATS__ANNUAL_FPR > 0 ? ini.STATS__ANNUAL_FPR : 0.1).ToString();
      calculate(null, null);
    }

    private double alpha() {
      int nWells, nConsts, nEvals;
      double dRate;
      if (!int.TryParse(tbxWells.Text.Trim(), out nWells) || !int.TryParse(tbxConstituents.Text.Trim(), out nConsts)
        || !int.TryParse(tbxEvals.Text.Trim(), out nEvals) || !double.TryParse(tbxRate.Text.Trim(), out dRate)
        || nWells < 1 || nConsts < 1 || nEvals < 1 || dRate <= 0 || dRate >= 1) return double.NaN;
      return Math.Max(0.01, 1.0 - Math.Pow(1.0 - dRate, 1.0 / ((double)nWells * nConsts * nEvals)));
    }

    private void calculate(object sender, EventArgs e) {
      double a = alpha();
      lblResult.Text = double.IsNaN(a) ? "Enter whole numbers of at least 1 and a rate between 0 and 1." : "Modified alpha = " + Util.autoFormat(a);
    }

    private void btnOK_Click(object sender, EventArgs e) {
      double a = alpha();
      if (double.IsNaN(a)) {
        Util.error("Enter whole numbers of at least 1 and a rate between 0 and 1.");
        return;
      }
      Program.optionsInUse.pl_mtbxAlpha.Text = Util.autoFormat(a);
      DialogResult = DialogResult.OK;
      Close();
    }
  }
}
