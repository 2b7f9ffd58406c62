// Stand-in for the third-party charting library (GraphicsServer.*): the Windows Forms chart control.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GraphicsServer.GSNet.Charting
{
    public class WinChartControlBase : Control
    {
        public delegate void ChartMarkerEventHandler(object sender, MarkerMouseEventArgs e);
    }

    public class GSNetWinChart : WinChartControlBase, ISupportInitialize
    {
        public GSNetWinChart()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
            Chart = new Chart { Owner = this };
        }

        public Chart Chart { get; }
        public ContextMenu AlternateContextMenu { get; set; }
        public bool EnableCopyButton { get; set; }
        public bool EnablePrintButton { get; set; }
        public bool EnableSaveButton { get; set; }
        public int ToolTipDuration { get; set; }
        public bool ToolTipEnabled { get; set; }
        public event ChartMarkerEventHandler MouseClickMarkerEvent;

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (Chart != null && ClientSize.Width > 0 && ClientSize.Height > 0) Chart.Resize(ClientSize);
        }

        // The chart is drawn first, then the form's own Paint handlers and the chart's post-paint event.
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            Chart.Render(e.Graphics);
            base.OnPaint(e);
            Chart.RaisePostPaint(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Chart.Selected = Chart.HitTest(e.Location);
            base.OnMouseDown(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (Chart.ChartEventsToEnable.EnableMarkerMouseClickEvent && MouseClickMarkerEvent != null) MouseClickMarkerEvent(this, new MarkerMouseEventArgs());
        }
    }
}
