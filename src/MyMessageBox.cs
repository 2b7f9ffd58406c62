using System;
using System.Drawing;
using System.Windows.Forms;

namespace Belrilin {
  /// <summary>
  /// A message box with up to five buttons of the caller's captions. The caption pressed is left
  /// in the static strRetVal ("" when the box is closed without a button).
  /// </summary>
  public partial class MyMessageBox : Form {
    public static string strRetVal = "";

    public MyMessageBox(string strText, params string[] astrButtons) {
      InitializeComponent();
      strRetVal = "";
      Text = Program.bWQStat ? "WQStat Plus" : "Belrilin";
      lblText.Text = strText;
      Size sz = TextRenderer.MeasureText(strText, lblText.Font, new Size(460, 0), TextFormatFlags.WordBreak);
      lblText.Size = new Size(Math.Max(sz.Width, 200), sz.Height + 4);
      int iRight = 12;
      foreach (string s in astrButtons) {
        Button b = new Button();
        b.Text = s;
        b.AutoSize = true;
        b.MinimumSize = new Size(75, 23);
        b.UseVisualStyleBackColor = true;
        b.Click += new EventHandler(button_Click);
        flpButtons.Controls.Add(b);
        if (AcceptButton == null) AcceptButton = b;
        if (s == "Cancel" || s == "No") CancelButton = b;
        iRight += Math.Max(75, TextRenderer.MeasureText(s, b.Font).Width + 16) + 6;
      }
      int iWidth = Math.Max(lblText.Width + 24, iRight + 12);
      flpButtons.Location = new Point(12, lblText.Bottom + 12);
      flpButtons.Size = new Size(iWidth - 24, 31);
      ClientSize = new Size(iWidth, flpButtons.Bottom + 8);
    }

    private void button_Click(object sender, EventArgs e) {
      strRetVal = ((Button)sender).Text;
      DialogResult = DialogResult.OK;
      Close();
    }
  }
}
