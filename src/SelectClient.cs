/*
 * Shows a list of facilities taken from Program.astrFacilities and returns the chosen one in
 * userChoice, with DialogResult set to OK.
 */
using System;
using System.Windows.Forms;


namespace Belrilin {
  public partial class SelectClient : Form {
    public string userChoice;
    public SelectClient() { // constructor
      InitializeComponent ();
    }
    private void SelectClient_Load(object sender, EventArgs e) {
      Cursor.Current = Cursors.WaitCursor;
			foreach (string s in Program.astrFacilities) {
        if (s.EndsWith("/")) {
          // A trailing slash is removed for display, so "abc/" is listed as "abc".
          lbxMain.Items.Add(s.Substring(0, s.Length - 1));
        } else {
          lbxMain.Items.Add(s);
        }
      }
      btnOpen.Focus();
      
    } // SelectClient_Load

    private void btnOpen_Click(object sender, EventArgs e) {
      
      // Rejects the click when no row is selected, which a double-click on an empty area can
      // cause.
      if (lbxMain.SelectedIndex < 0) {
        Util.error("You must select a row.");
        return;
      }
      DialogResult = DialogResult.OK;
      // userChoice holds the displayed text, so it has no trailing slash.
      userChoice = lbxMain.SelectedItem.ToString();
			Close();
      this.Cursor = Cursors.WaitCursor;
      

    } // btnOpen_Click

    private void lbxMain_DoubleClick(object sender, EventArgs e) {
      btnOpen_Click(sender, e);
    }

    private void btnCancel_Click(object sender, EventArgs e) {
      DialogResult = DialogResult.Cancel;
      Close();
    }

    private void lbxMain_SelectedIndexChanged(object sender, EventArgs e) {
      // OK starts disabled and is enabled by the first selection.
      btnOpen.Enabled = true;
    }

		private void SelectClient_HelpRequested(object sender, HelpEventArgs hlpevent) {
			Program.ShowHelp("SelectingAFacility.htm");
		}
	}
}
