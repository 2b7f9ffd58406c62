using System;
using System.Windows.Forms;

namespace Belrilin {
  /// <summary>
  /// Lets the user pick one item of lbxMain, which the caller fills. UserCancelled stays true
  /// unless OK (or a double-click) ends the dialog.
  /// </summary>
  public partial class GetUserChoice : Form {
    public bool UserCancelled = true;

    public GetUserChoice(string strCaption) {
      InitializeComponent();
      Text = strCaption;
      lblCaption.Text = strCaption;
    }

    private void btnOK_Click(object sender, EventArgs e) {
      if (lbxMain.SelectedIndex < 0) {
        Util.error("You must select a row.");
        return;
      }
      UserCancelled = false;
      DialogResult = DialogResult.OK;
      Close();
    }

    private void lbxMain_DoubleClick(object sender, EventArgs e) {
      btnOK_Click(sender, e);
    }

    private void btnCancel_Click(object sender, EventArgs e) {
      UserCancelled = true;
      DialogResult = DialogResult.Cancel;
      Close();
    }
  }
}
