/*
 * Shows a prompt with a text box and up to three buttons whose captions the caller chooses, and
 * closes with OK, Cancel or Ignore. Callers set bAllowEmpty and bCheckForLegalFileName before
 * showing it, because both are read only when OK is clicked.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Belrilin {
  /// <summary>
  /// Asks for one line of text. The first button answers OK with the text in UserString, the
  /// second answers Cancel, an optional third answers Ignore with its caption in UserString.
  /// </summary>
  public partial class GetUserString : Form {
    public string UserString = "";
    public bool bAllowEmpty = false;
    public bool bCheckForLegalFileName = true;

    public string Default {
      get { return tbxUser.Text; }
      // Selecting all the text lets the user replace the default simply by typing; null gives an
      // empty box.
      set { tbxUser.Text = value ?? ""; tbxUser.SelectAll(); }
    }

    public GetUserString(string strPrompt, string strOK, string strCancel) : this(strPrompt, strOK, strCancel, null, "") { }

    public GetUserString(string strPrompt, string strOK, string strCancel, string strThird, string strDefault) {
      InitializeComponent();
      Text = Program.bWQStat ? "WQStat Plus" : "Belrilin";
      lblPrompt.Text = strPrompt;
      btnOK.Text = strOK;
      btnCancel.Text = strCancel;
      // The third button is hidden when its caption is null or empty, so the three-argument
      // constructor never shows it.
      btnThird.Visible = !string.IsNullOrEmpty(strThird);
      btnThird.Text = strThird ?? "";
      Default = strDefault;
    }

    private void btnOK_Click(object sender, EventArgs e) {
      string s = tbxUser.Text.Trim();
      if (s == "" && !bAllowEmpty) {
        Util.error("Please enter a value.");
        return;
      }
      // Checks both the platform's invalid file-name characters and a fixed list that also rejects
      // the apostrophe and '#'.
      if (bCheckForLegalFileName && (s.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || s.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|', '\'', '#' }) >= 0)) {
        Util.error("The name cannot contain any of these characters: \\ / : * ? \" < > | ' #");
        return;
      }
      UserString = s;
      DialogResult = DialogResult.OK;
      Close();
    }

    private void btnCancel_Click(object sender, EventArgs e) {
      UserString = "";
      DialogResult = DialogResult.Cancel;
      Close();
    }

    private void btnThird_Click(object sender, EventArgs e) {
      UserString = btnThird.Text;
      DialogResult = DialogResult.Ignore;
      Close();
    }
  }
}
