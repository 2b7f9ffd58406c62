using System;
using System.IO;
using System.Windows.Forms;

namespace Belrilin {
  /// <summary>
  /// Picks the saved Views on which the prediction-limit alpha is based. OK copies the ticked
  /// Views into the Options form's pl_lstbxViews and shows that list; Cancel leaves it.
  /// </summary>
  public partial class PlAlphaViews : Form {
    public PlAlphaViews() {
      InitializeComponent();
      string strFolder = Application.StartupPath + "\\util\\" + Program.currentDataFile;
      if (Program.currentDataFile != null && Program.currentDataFile != "" && Directory.Exists(strFolder)) {
        foreach (string f in Directory.GetFiles(strFolder, "*.vi1")) {
          string strView = Path.GetFileNameWithoutExtension(f);
          if (strView == View.tmpViewName) continue;
          clbViews.Items.Add(strView, Program.optionsInUse.pl_lstbxViews.Items.Contains(strView));
        }
      }
    }

    private void btnOK_Click(object sender, EventArgs e) {
      if (clbViews.CheckedItems.Count == 0) {
        Util.error("Select at least one View.");
        return;
      }
      ListBox lbx = Program.optionsInUse.pl_lstbxViews;
      lbx.Items.Clear();
      foreach (object o in clbViews.CheckedItems) lbx.Items.Add(o);
      lbx.Visible = true;
      DialogResult = DialogResult.OK;
      Close();
    }
  }
}
