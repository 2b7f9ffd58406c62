// Stand-in for the third-party charting library (GraphicsServer.*): the grid and its axes.
using System;
using System.Drawing;

namespace GraphicsServer.GSNet.Charting
{
    public class AxisBase
    {
        internal Grid Owner;
        internal bool IsVertical;
        double userMin = double.NaN, userMax = double.NaN;

        public AxisMode AxisMode { get; set; }
        public AxisPositionType AxisPosition { get; set; }
        public LineProps GridLineProperties { get; } = new LineProps { Color = Color.LightGray };
        public bool GridLinesOn { get; set; }
        public TextFormat LabelProperties { get; } = new TextFormat();
        public double MajorTickInterval { get; set; }
        public string LabelFormatMask { get; set; } = "";
        public int MajorTickCount { get; set; } = 5;
        public IAxisLabelGenerator AxisLabelGenerator { get; set; }
        public AxisScaleType AxisScale { get; set; }
        public double GridLineEndRadius { get; set; }
        public double GridLineStartRadius { get; set; }
        public bool IsGapAligned { get; set; }
        public int MinorTicks { get; set; }
        public TickMode TickMode { get; set; }
        public int TickSize { get; set; } = 4;
        public DrawingOrigin DrawingOrigin { get; set; }
        public double MinAxisValueUser { get => double.IsNaN(userMin) ? GetActiveMinValue() : userMin; set => userMin = value; }
        public double MaxAxisValueUser { get => double.IsNaN(userMax) ? GetActiveMaxValue() : userMax; set => userMax = value; }

        public double GetCalculatedMinValue() => Range().Min;
        public double GetCalculatedMaxValue() => Range().Max;
        public double GetActiveMinValue() => double.IsNaN(userMin) ? GetCalculatedMinValue() : userMin;
        public double GetActiveMaxValue() => double.IsNaN(userMax) ? GetCalculatedMaxValue() : userMax;

        // Value to pixel, measured from the grid's top left corner.
        public double TransformPoint(double value)
        {
            double min = GetActiveMinValue(), max = GetActiveMaxValue();
            double f = max > min ? (value - min) / (max - min) : 0.5;
            Rectangle p = Owner?.PlotArea ?? new Rectangle(0, 0, 100, 100);
            return IsVertical ? p.Bottom - f * p.Height : p.Left + f * p.Width;
        }

        (double Min, double Max) Range()
        {
            Chart c = Owner?.Chart;
            if (c == null) return (0, 1);
            return c.DataRange(!IsVertical, Math.Max(MajorTickCount, 1));
        }
    }

    public class AxisLinear : AxisBase { }
    public class Axis2DLinear : AxisLinear { }
    public class AxisX : Axis2DLinear { public AxisX() { } }
    public class AxisY : Axis2DLinear { public AxisY() { IsVertical = true; } }
    public class AxisXPrime : Axis2DLinear { public AxisXPrime() { } }
    public class AxisYPrime : Axis2DLinear { public AxisYPrime() { IsVertical = true; } }

    public class Grid
    {
        internal Chart Chart;
        AxisX axisX; AxisY axisY; AxisXPrime axisXPrime; AxisYPrime axisYPrime;

        public Grid()
        {
            AxisX = new AxisX(); AxisY = new AxisY(); AxisXPrime = new AxisXPrime(); AxisYPrime = new AxisYPrime();
            foreach (AxisLinear a in new[] { Axis3DX, Axis3DY, Axis3DZ, AxisAngular, AxisFunnel, AxisPie, AxisRadar, AxisRadial }) a.Owner = this;
            Axis3DY.IsVertical = true;
        }

        T Own<T>(T a) where T : AxisBase { if (a != null) a.Owner = this; return a; }

        public GSAnchorStyles Anchor { get; set; } = GSAnchorStyles.Top | GSAnchorStyles.Bottom | GSAnchorStyles.Left | GSAnchorStyles.Right;
        public AxisLinear Axis3DX { get; } = new AxisLinear();
        public AxisLinear Axis3DY { get; } = new AxisLinear();
        public AxisLinear Axis3DZ { get; } = new AxisLinear();
        public AxisLinear AxisAngular { get; } = new AxisLinear();
        public AxisLinear AxisFunnel { get; } = new AxisLinear();
        public AxisLinear AxisPie { get; } = new AxisLinear();
        public AxisLinear AxisRadar { get; } = new AxisLinear();
        public AxisLinear AxisRadial { get; } = new AxisLinear();
        public AxisX AxisX { get => axisX; set => axisX = Own(value); }
        public AxisY AxisY { get => axisY; set => axisY = Own(value); }
        public AxisXPrime AxisXPrime { get => axisXPrime; set => axisXPrime = Own(value); }
        public AxisYPrime AxisYPrime { get => axisYPrime; set => axisYPrime = Own(value); }
        public Fill Background { get; } = new Fill(Color.White, 100);
        public BorderProps Border { get; } = new BorderProps();
        public Cage Cage { get; } = new Cage();
        public bool ClipToTopMargin { get; set; }
        public Point Location { get; set; } = new Point(54, 41);
        public int MarginAxisBottom { get; set; } = 30;
        public int MarginAxisLeft { get; set; } = 55;
        public int MarginAxisRight { get; set; } = 10;
        public int MarginAxisTop { get; set; } = 10;
        public Size Size { get; set; } = new Size(355, 186);
        public Rectangle Rectangle => new Rectangle(Location, Size);
        public SurfaceChart SurfaceChart { get; } = new SurfaceChart();
        public string TooltipText { get; set; }

        // The plotting area inside the axis margins, relative to the grid.
        internal Rectangle PlotArea => new Rectangle(MarginAxisLeft, MarginAxisTop,
            Math.Max(1, Size.Width - MarginAxisLeft - MarginAxisRight), Math.Max(1, Size.Height - MarginAxisTop - MarginAxisBottom));
    }
}
