/*
 * Builds the power-curve dialog from the options in use, checks its inputs on Draw, estimates the
 * curve by Monte Carlo in simulate and opens it in a new Output window. The false-positive rate at
 * zero shift is turned into a site-wide annual rate for the text shown with the curve. Curves and
 * their labels live in static arrays, so every new dialog shows the history of earlier draws.
 */
using System;
using System.Windows.Forms;

namespace Belrilin {
  /// <summary>
  /// Options > power curves: simulates the power of a parametric prediction limit (background of
  /// n normal values, limit = mean + kappa * sd, retest plan "r of m": passes when the first value,
  /// or r of the m - 1 retests, is in bounds) at shifts of 0 to 5 standard
  /// deviations, and draws it in an Output window through Output.powerCurve. Each curve drawn is
  /// kept as "previous" (newest first) so later curves can be compared with it.
  /// </summary>
  public partial class powerCurve : Form {
    /// <summary>
    /// Instance copies of the stored curves and labels, refreshed by loadPrevious. They are public,
    /// and the form itself is handed to Output.powerCurve.
    /// </summary>
    public float[] afPrevYArray1, afPrevYArray2, afPrevYArray3, afPrevYArray4;
    public string strPrevTest1 = "", strPrevTest2 = "", strPrevTest3 = "", strPrevTest4 = "";
    /// <summary>
    /// Static, so the history outlives each dialog. Slot 0 holds the newest curve, and null marks
    /// an empty slot.
    /// </summary>
    private static float[][] aafStored = new float[4][];
    private static string[] astrStored = new string[] { "", "", "", "" };

    public powerCurve() {
      InitializeComponent();
      Options o = Program.optionsInUse;
      string strPlan = o.RetestPlan;
      // Index 0 stays selected when the saved plan starts with none of the items. When more than
      // one item matches, the last one wins.
      cmbxPlan.SelectedIndex = 0;
      for (int i = 0; i < cmbxPlan.Items.Count; i++)
        if (strPlan.StartsWith(cmbxPlan.Items[i].ToString())) cmbxPlan.SelectedIndex = i;
      tbxKappa.Text = Stats.isNumber(o.pl_mtbxOverrideKappa.Text.Trim()) ? o.pl_mtbxOverrideKappa.Text.Trim() : "3";
      int nW, nC, nE;
      // Tests per year is wells × constituents × evaluations, for example 5 × 10 × 2 = 100. If any
      // field fails to parse or the product is not positive, the designer default of 1 is kept.
      if (int.TryParse(o.pl_mtbxNComplianceWells.Text.Trim(), out nW) && int.TryParse(o.pl_mtbxNConstituents.Text.Trim(), out nC)
        && int.TryParse(o.pl_mtbxEvaluationsPerYear.Text.Trim(), out nE) && nW * nC * nE > 0)
        tbxTests.Text = (nW * nC * nE).ToString();
      loadPrevious();
    }

    private void loadPrevious() {
      afPrevYArray1 = aafStored[0]; afPrevYArray2 = aafStored[1]; afPrevYArray3 = aafStored[2]; afPrevYArray4 = aafStored[3];
      strPrevTest1 = astrStored[0]; strPrevTest2 = astrStored[1]; strPrevTest3 = astrStored[2]; strPrevTest4 = astrStored[3];
      CheckBox[] acbx = { cbxPrevious1, cbxPrevious2, cbxPrevious3, cbxPrevious4 };
      for (int i = 0; i < 4; i++) {
        // An empty slot cannot be ticked and shows "(none)".
        acbx[i].Enabled = aafStored[i] != null;
        acbx[i].Text = aafStored[i] != null ? astrStored[i] : "(none)";
      }
    }

    private void btnDraw_Click(object sender, EventArgs e) {
      int n, nTests, nIter;
      double k;
      // Each failed check returns before anything is simulated, drawn or stored.
      if (!int.TryParse(tbxN.Text.Trim(), out n) || n < 2) { Util.error("Background size must be a whole number of at least 2."); return; }
      if (!double.TryParse(tbxKappa.Text.Trim(), out k) || k <= 0) { Util.error("Kappa must be a positive number."); return; }
      if (!int.TryParse(tbxTests.Text.Trim(), out nTests) || nTests < 1) { Util.error("Tests per year must be a whole number of at least 1."); return; }
      if (!int.TryParse(tbxIterations.Text.Trim(), out nIter) || nIter < 100) { Util.error("Iterations must be a whole number of at least 100."); return; }
      string strPlan = cmbxPlan.Text;
      // The list allows only its own items, so the text is always "r of m". Character 0 is r and
      // character 5 is m, so "2 of 4" gives 2 and 4.
      int nNeeded = int.Parse(strPlan.Substring(0, 1)), nSamples = int.Parse(strPlan.Substring(5, 1));

      Cursor.Current = Cursors.WaitCursor;
      float[] yArray = simulate(n, k, nNeeded, nSamples, nIter);
      // Percent to fraction. With p = 0.01 and 100 tests, the annual rate is 1 − 0.99^100 ≈ 0.634.
      double dFP = yArray[0] / 100.0;
      string strTest = "n=" + n + ", kappa=" + Util.autoFormat(k) + ", " + strPlan;
      string strExtra = "Background of " + n + " samples, kappa = " + Util.autoFormat(k) + ", retest plan " + strPlan + "." + Environment.NewLine
        + "False positive rate per test = " + Util.autoFormat(dFP) + "; site-wide annual false positive rate for " + nTests
        + " tests per year = " + Util.autoFormat(1.0 - Math.Pow(1.0 - dFP, nTests)) + ".";
      Log.log("Power curve " + strTest + ", " + nIter + " iterations");

      Program.header = "Power Curve";
      Output op = new Output();
      op.powerCurve(yArray, nIter, this, strTest, strExtra);
      Program.oCurrentOutputWindow = op;
      op.Show();

      // The oldest curve drops out of slot 3. This runs after Output.powerCurve, so that window
      // saw the history without the new curve.
      for (int i = 3; i > 0; i--) { aafStored[i] = aafStored[i - 1]; astrStored[i] = astrStored[i - 1]; }
      aafStored[0] = yArray; astrStored[0] = strTest;
      loadPrevious();
    }

    /// <summary>Percent of iterations flagged at shifts 0, 0.5, ... 5 standard deviations.</summary>
    private static float[] simulate(int n, double k, int nNeeded, int nSamples, int nIter) {
      Random rnd = new Random();
      // Eleven points, at shifts 0, 0.5, … 5.
      float[] y = new float[11];
      for (int j = 0; j < y.Length; j++) {
        double dShift = j * 0.5;
        int nFlagged = 0;
        for (int it = 0; it < nIter; it++) {
          double dSum = 0, dSumSq = 0;
          for (int i = 0; i < n; i++) { double x = gauss(rnd); dSum += x; dSumSq += x * x; }
          // This is the sample SD from sums, with n − 1 in the divisor. Math.Max keeps rounding
          // from making the value under the root negative.
          double dMean = dSum / n, dSD = Math.Sqrt(Math.Max(0, (dSumSq - n * dMean * dMean) / (n - 1)));
          double dLimit = dMean + k * dSD;
          int nBelow = 0;
          // A first value inside the limit adds nNeeded and passes alone. Each later value inside
          // the limit adds 1. For "2 of 4", a failing first value needs 2 of the next 3 values to
          // pass.
          for (int i = 0; i < nSamples && nBelow < nNeeded; i++)
            if (dShift + gauss(rnd) <= dLimit) nBelow += i == 0 ? nNeeded : 1;
          if (nBelow < nNeeded) nFlagged++;
        }
        y[j] = (float)(100.0 * nFlagged / nIter);
      }
      return y;
    }

    private static double gauss(Random rnd) {
      // Box–Muller gives a standard normal value. 1 − NextDouble lies in (0, 1], so Log never
      // receives 0.
      return Math.Sqrt(-2.0 * Math.Log(1.0 - rnd.NextDouble())) * Math.Cos(2.0 * Math.PI * rnd.NextDouble());
    }
  }
}
