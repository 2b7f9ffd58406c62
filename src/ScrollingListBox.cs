using System.Windows.Forms;

namespace Belrilin {
  /// <summary>
  /// A ListBox that raises Scrolled whenever its top visible item changes (scroll bar, wheel, keys).
  /// </summary>
  public class ScrollingListBox : ListBox {
    public event ScrollEventHandler Scrolled;
    private int iLastTop = 0;

    protected override void WndProc(ref Message m) {
      base.WndProc(ref m);
      if (!IsHandleCreated || Items.Count == 0) return;
      int iTop = TopIndex;
      if (iTop != iLastTop) {
        int iOld = iLastTop;
        iLastTop = iTop;
        if (Scrolled != null) Scrolled(this, new ScrollEventArgs(ScrollEventType.ThumbPosition, iOld, iTop, ScrollOrientation.VerticalScroll));
      }
    }
  }
}
