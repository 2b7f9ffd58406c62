/*
 * Fills the start-up dialog's texts from Program settings and keeps a marker file in step with the
 * check box: the constructor reads whether the file exists, and OK creates or deletes it to match
 * before closing.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Belrilin {
  /// <summary>
  /// The start-up screen (also Help > start-up screen). It is shown at start unless
  /// util\ssscr.bin exists; the check box writes or removes that file.
  /// </summary>
  public partial class Startup : Form {
    /// <summary>
    /// Rebuilt from the start-up folder on each access, so the constructor and the OK handler test
    /// the same path.
    /// </summary>
    private static string strMarker { get { return Application.StartupPath + "\\util\\ssscr.bin"; } }

    public Startup() {
      InitializeComponent();
      string strName = Program.bWQStat ? "WQStat Plus" : "Belrilin";
      Text = strName;
      lblName.Text = strName;
      lblVersion.Text = "Version " + Application.ProductVersion;
      lblInfo.Text = "Open a data file or import one from the File menu, choose a View of " + Program.strMP.ToLower() +
        "s, constituents and dates, then run a report from the analysis menus.  Press F1 in any window for help.";
      cbxDontShow.Checked = File.Exists(strMarker);
    }

    private void btnOK_Click(object sender, EventArgs e) {
      try {
        // Touches the file only when its state differs from the box; any failure is logged and the
        // dialog still closes with OK.
        if (cbxDontShow.Checked && !File.Exists(strMarker)) File.WriteAllText(strMarker, "");
        else if (!cbxDontShow.Checked && File.Exists(strMarker)) File.Delete(strMarker);
      } catch (Exception ex) {
        Log.log("Unable to update " + strMarker + ": " + ex.Message);
      }
      DialogResult = DialogResult.OK;
      Close();
    }

    private void btnHelp_Click(object sender, EventArgs e) {
      Program.ShowHelp("Default.htm");
    }
  }
}
