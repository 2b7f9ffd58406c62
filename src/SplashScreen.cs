using System;
using System.Windows.Forms;

namespace Belrilin {
  /// <summary>Shown by Program.Main while the program loads; the main view closes it when it activates.</summary>
  public partial class SplashScreen : Form {
    public bool bIsWQStat = false;

    public SplashScreen() {
      InitializeComponent();
    }

    private void SplashScreen_Load(object sender, EventArgs e) {
      lblName.Text = bIsWQStat ? "WQStat Plus" : "Belrilin";
      lblVersion.Text = "Version " + Application.ProductVersion;
      lblLoading.Text = "Loading...";
    }
  }
}
