using System.Windows.Forms;

namespace Belrilin {
  /// <summary>The group tree of the main window and the date-range window.</summary>
  public class MyTreeView : TreeView {
    public MyTreeView() {
      DoubleBuffered = true;
    }
  }
}
