// Stand-in for the third-party charting library (GraphicsServer.*): the chart, its layout and a plain drawing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using GraphicsServer.GSNet.SeriesData;

namespace GraphicsServer.GSNet.Charting
{
    public class Chart
    {
        public delegate void PostPaintEventHandler(PaintEventArgs e);
        public event PostPaintEventHandler OnPostPaintEvent;

        static readonly Color[] palette = { Color.RoyalBlue, Color.OrangeRed, Color.ForestGreen, Color.Goldenrod, Color.Purple, Color.Teal, Color.Brown, Color.Gray };
        static readonly SeriesComponent[] rangeParts = { SeriesComponent.High, SeriesComponent.Low, SeriesComponent.Open, SeriesComponent.Close,
            SeriesComponent.LowLowMarkerYValues, SeriesComponent.LowMarkerYValues, SeriesComponent.HighMarkerYValues };

        internal Control Owner;
        internal object Selected;
        readonly Annotation leftTitle = new Annotation { Vertical = true, Location = new Point(2, 41), Size = new Size(20, 186) };
        readonly Annotation rightTitle = new Annotation { Vertical = true, Location = new Point(412, 41), Size = new Size(20, 186), Anchor = GSAnchorStyles.Top | GSAnchorStyles.Right };
        readonly Annotation bottomTitle = new Annotation { Location = new Point(54, 230), Size = new Size(355, 20) };
        Size size = new Size(537, 187);
        Grid grid;

        public Chart()
        {
            Grid = new Grid();
            foreach (Annotation a in new[] { leftTitle, rightTitle, bottomTitle }) { a.Background.Transparency = 100; a.TextFormat.HorizontalAlignment = StringAlignment.Center; a.TextFormat.VerticalAlignment = StringAlignment.Center; }
            ChartTitle.Location = new Point(0, 5);
            ChartTitle.Size = new Size(537, 25);
            ChartTitle.Background.Transparency = 100;
            ChartTitle.TextFormat.Font = new Font(FontFamily.GenericSansSerif, 12f, FontStyle.Bold);
            ChartTitle.TextFormat.HorizontalAlignment = StringAlignment.Center;
            ChartTitle.Anchor = GSAnchorStyles.Top | GSAnchorStyles.Left | GSAnchorStyles.Right;
        }

        public Grid Grid { get => grid; set { grid = value; grid.Chart = this; } }
        public Title ChartTitle { get; } = new Title();
        public Legend Legend { get; } = new Legend();
        public AnnotationList AnnotationList { get; } = new AnnotationList();
        public ChartEventsToEnable ChartEventsToEnable { get; } = new ChartEventsToEnable();
        public ChartType ChartType { get; set; }
        public OleDBConnect OleDBConnect { get; } = new OleDBConnect();
        public RunTimeProperties RunTimeProperties { get; } = new RunTimeProperties();
        public SeriesDefaults SeriesDefaults { get; } = new SeriesDefaults();
        public SeriesDrawingList SeriesDrawingList { get; } = new SeriesDrawingList();

        // A new control size moves or stretches the parts anchored to the right or bottom edge.
        public Size Size { get => size; set => size = value; }

        internal void Resize(Size value)
        {
            int dw = value.Width - size.Width, dh = value.Height - size.Height;
            size = value;
            if (dw == 0 && dh == 0) return;
            Grid.Location = Shift(Grid.Anchor, Grid.Location, dw, dh, out int gw, out int gh, true);
            Grid.Size = new Size(Math.Max(20, Grid.Size.Width + gw), Math.Max(20, Grid.Size.Height + gh));
            Legend.Location = Shift(Legend.Anchor, Legend.Location, dw, dh, out _, out _, false);
            foreach (TextBase t in Texts())
            {
                t.Location = Shift(t.Anchor, t.Location, dw, dh, out int tw, out _, false);
                t.Size = new Size(Math.Max(1, t.Size.Width + tw), t.Size.Height);
            }
        }

        static Point Shift(GSAnchorStyles a, Point p, int dw, int dh, out int grow, out int growH, bool stretchH)
        {
            bool l = (a & GSAnchorStyles.Left) != 0, r = (a & GSAnchorStyles.Right) != 0, t = (a & GSAnchorStyles.Top) != 0, b = (a & GSAnchorStyles.Bottom) != 0;
            grow = l && r ? dw : 0;
            growH = t && b && stretchH ? dh : 0;
            return new Point(p.X + (r && !l ? dw : 0), p.Y + (b && !t ? dh : 0));
        }

        IEnumerable<TextBase> Texts()
        {
            yield return ChartTitle;
            foreach (Annotation a in AnnotationList.Items.ToList()) yield return a;
            yield return leftTitle; yield return rightTitle; yield return bottomTitle;
        }

        public void AddSeries(ISeries series)
        {
            int i = SeriesDrawingList.Count;
            var d = new SeriesDrawing(series as Series);
            List<Color> list = SeriesDefaults.MarkerColorList;
            Color c = list.Count > 0 ? list[i % list.Count] : palette[i % palette.Length];
            d.MarkerLine.Color = d.MarkerFill.Color = d.Symbol.Background.Color = c;
            d.MarkerLine.Thickness = SeriesDefaults.MarkerLineThickness;
            d.MarkerOutlineEnabled = SeriesDefaults.MarkerOutlineEnabled;
            d.Symbol.Shape = (SymbolShape)(1 + i % 7);
            SeriesDrawingList.Add(d);
            Changed();
        }

        public SeriesDrawing GetSeriesDrawing(int index) => SeriesDrawingList.GetSeriesDrawing(index);
        public void RemoveAllSeries() { SeriesDrawingList.Items.Clear(); Changed(); }
        public void RecalcLayout() { using (var b = new Bitmap(1, 1)) using (Graphics g = Graphics.FromImage(b)) FitTexts(g); Changed(); }
        public void ReconcileDataAndRecalcForCodeGen() => Changed();
        public object GetSelectedObject() => Selected;

        public Annotation GetGridBottomTitle() => bottomTitle;
        public Annotation GetGridLeftTitle() => leftTitle;
        public Annotation GetGridRightTitle() => rightTitle;
        public void SetGridBottomTitle(string text) => bottomTitle.Text = text;
        public void SetGridLeftTitle(string text) => leftTitle.Text = text;
        public void SetGridRightTitle(string text) => rightTitle.Text = text;

        internal void RaisePostPaint(PaintEventArgs e) => OnPostPaintEvent?.Invoke(e);

        void Changed() { ranges.Clear(); Owner?.Invalidate(); }

        // Prints or draws the chart onto any Graphics.
        public void Paint(PaintEventArgs e, bool unused)
        {
            Render(e.Graphics);
            OnPostPaintEvent?.Invoke(e);
        }

        // Writes the chart as an image file; a metafile where GDI+ can record one, else a bitmap.
        public void Export(string path, ImageFormat format)
        {
            path = path.Replace('\\', System.IO.Path.DirectorySeparatorChar); // native GDI+ takes the path literally (no MONO_IOMAP)
            int w = Math.Max(1, size.Width), h = Math.Max(1, size.Height);
            if (format.Guid == ImageFormat.Wmf.Guid || format.Guid == ImageFormat.Emf.Guid)
            {
                try
                {
                    Metafile mf;
                    using (var bmp = new Bitmap(1, 1))
                    using (Graphics rg = Graphics.FromImage(bmp))
                    {
                        IntPtr hdc = rg.GetHdc();
                        try { mf = new Metafile(path, hdc, new Rectangle(0, 0, w, h), MetafileFrameUnit.Pixel, EmfType.EmfPlusDual); }
                        finally { rg.ReleaseHdc(hdc); }
                    }
                    using (mf)
                    using (Graphics g = Graphics.FromImage(mf)) Paint(new PaintEventArgs(g, new Rectangle(0, 0, w, h)), false);
                    using (new Metafile(path)) return;
                }
                catch (Exception) { format = ImageFormat.Png; } // libgdiplus records no metafile: the file then holds a PNG
            }
            using (var bmp = new Bitmap(w, h))
            {
                using (Graphics g = Graphics.FromImage(bmp)) { g.Clear(Color.White); Paint(new PaintEventArgs(g, new Rectangle(0, 0, w, h)), false); }
                bmp.Save(path, format);
            }
        }

        // ---- data ----

        bool xCategory;
        readonly Dictionary<(bool, int), (double, double)> ranges = new Dictionary<(bool, int), (double, double)>();

        internal bool IsBarChart => ChartType == ChartType.VerticalBarChart || ChartType == ChartType.ThreeDimensionalBar || ChartType == ChartType.PlotCartesian;

        static bool IsRange(Series s) => rangeParts.Any(c => s.Raw(c) != null);

        internal static double[] Xs(Series s)
        {
            double[] x = s.Values(SeriesComponent.X);
            if (x != null) return x;
            int n = Math.Max(s.DataPointCount(SeriesComponent.Y), rangeParts.Max(c => s.DataPointCount(c)));
            return Enumerable.Range(1, n).Select(i => (double)i).ToArray();
        }

        internal bool DateX => SeriesDrawingList.Items.Any(d => d.GetSeries().Raw(SeriesComponent.X) is DateTime[]);

        internal string[] XLabels()
        {
            foreach (SeriesDrawing d in SeriesDrawingList.Items)
            {
                Array a = d.GetSeries().Raw(SeriesComponent.Label) ?? (d.GetSeries().Raw(SeriesComponent.X) as string[]);
                if (a != null) return a.Cast<object>().Select(o => Convert.ToString(o)).ToArray();
            }
            return null;
        }

        internal (double Min, double Max) DataRange(bool isX, int ticks)
        {
            if (ranges.TryGetValue((isX, ticks), out var r)) return r;
            double min = double.MaxValue, max = double.MinValue;
            bool category = IsBarChart;
            foreach (SeriesDrawing d in SeriesDrawingList.Items)
            {
                Series s = d.GetSeries();
                IEnumerable<double> v;
                if (isX)
                {
                    v = Xs(s);
                    category |= s.Raw(SeriesComponent.X) == null || s.Raw(SeriesComponent.X) is string[] || IsRange(s);
                }
                else v = new[] { SeriesComponent.Y }.Concat(rangeParts).SelectMany(c => s.Values(c) ?? new double[0]);
                foreach (double x in v) if (!double.IsNaN(x) && !double.IsInfinity(x)) { min = Math.Min(min, x); max = Math.Max(max, x); }
            }
            if (isX) xCategory = category;
            if (min > max) r = (0, 1);
            else if (isX)
            {
                double pad = category ? 0.5 : 0, one = DateX ? TimeSpan.TicksPerDay : 1;
                r = min == max && !category ? (min - one, max + one) : (min - pad, max + pad);
            }
            else
            {
                if (IsBarChart) { min = Math.Min(min, 0); max = Math.Max(max, 0); }
                if (min == max) { min -= Math.Max(1, Math.Abs(min) / 2); max += Math.Max(1, Math.Abs(max) / 2); }
                double step = Nice((max - min) / ticks);
                r = (Math.Floor(min / step) * step, Math.Ceiling(max / step) * step);
            }
            ranges[(isX, ticks)] = r;
            return r;
        }

        static double Nice(double x)
        {
            double p = Math.Pow(10, Math.Floor(Math.Log10(x)));
            double f = x / p;
            return (f <= 1 ? 1 : f <= 2 ? 2 : f <= 2.5 ? 2.5 : f <= 5 ? 5 : 10) * p;
        }

        // ---- selection ----

        internal object HitTest(Point p)
        {
            foreach (Annotation a in AnnotationList.Items.AsEnumerable().Reverse())
                if (a.IsSelectable && a.Bounds.Contains(p)) return a;
            if (ChartTitle.Bounds.Contains(p)) return ChartTitle;
            foreach (Annotation a in new[] { leftTitle, rightTitle, bottomTitle })
                if (a.Text != "" && a.Bounds.Contains(p)) return a;
            if (Grid.Rectangle.Contains(p)) return Grid;
            return null;
        }

        // ---- drawing ----

        internal void Render(Graphics g)
        {
            ranges.Clear();
            GraphicsState state = g.Save();
            g.SmoothingMode = SmoothingMode.AntiAlias;
            FitTexts(g);
            DrawGrid(g);
            DrawLegend(g);
            foreach (TextBase t in Texts()) DrawText(g, t);
            g.Restore(state);
        }

        void DrawGrid(Graphics g)
        {
            Rectangle plot = Grid.PlotArea;
            plot.Offset(Grid.Location);
            if (Grid.Background.Visible) using (Brush b = Grid.Background.Brush()) g.FillRectangle(b, Grid.Rectangle);
            AxisBase ax = Grid.AxisX, ay = Grid.AxisY;
            DrawAxis(g, ay, plot);
            DrawAxis(g, ax, plot);
            using (var pen = new Pen(Color.Black)) g.DrawRectangle(pen, plot);
            GraphicsState st = g.Save();
            g.SetClip(Rectangle.Inflate(plot, 2, 2), CombineMode.Intersect);
            List<SeriesDrawing> bars = SeriesDrawingList.Items.Where(d => !IsRange(d.GetSeries()) && (IsBarChart || d.MarkerType == MarkerType.Bar)).ToList();
            foreach (SeriesDrawing d in SeriesDrawingList.Items) DrawSeries(g, d, bars);
            g.Restore(st);
        }

        void DrawAxis(Graphics g, AxisBase a, Rectangle plot)
        {
            double min = a.GetActiveMinValue(), max = a.GetActiveMaxValue();
            if (!(max > min)) return;
            var ticks = new List<double>();
            string[] labels = a.IsVertical ? null : XLabels();
            bool date = !a.IsVertical && DateX;
            bool integers = !a.IsVertical && !date && (a.AxisLabelGenerator != null || labels != null || xCategory);
            int n = Math.Max(1, a.MajorTickCount);
            if (integers && max - min <= 100) for (double v = Math.Ceiling(min); v <= max; v++) ticks.Add(v);
            else if (date) for (int k = 0; k <= Math.Max(2, n); k++) ticks.Add(min + k * (max - min) / Math.Max(2, n));
            else
            {
                double step = Nice((max - min) / n);
                for (double v = Math.Ceiling(min / step - 1e-9) * step; v <= max + step * 1e-9; v += step) ticks.Add(v);
            }
            bool showLabels = a.LabelProperties.TextTransparency < 100;
            using (Pen grid = a.GridLineProperties.Pen())
            using (var tick = new Pen(Color.Black))
            using (Brush brush = new SolidBrush(Fill.Alpha(a.LabelProperties.Color, a.LabelProperties.TextTransparency)))
            {
                foreach (double v in ticks)
                {
                    float p = (float)a.TransformPoint(v) + (a.IsVertical ? Grid.Location.Y : Grid.Location.X);
                    if (a.IsVertical)
                    {
                        if (a.GridLinesOn) g.DrawLine(grid, plot.Left, p, plot.Right, p);
                        g.DrawLine(tick, plot.Left - a.TickSize, p, plot.Left, p);
                    }
                    else
                    {
                        if (a.GridLinesOn) g.DrawLine(grid, p, plot.Top, p, plot.Bottom);
                        g.DrawLine(tick, p, plot.Bottom, p, plot.Bottom + a.TickSize);
                    }
                    if (!showLabels) continue;
                    string s = a.AxisLabelGenerator != null ? a.AxisLabelGenerator.GenerateLabel(v)
                        : date ? new DateTime((long)Math.Max(0, Math.Min(DateTime.MaxValue.Ticks, v))).ToString(string.IsNullOrEmpty(a.LabelFormatMask) ? "M/d/yy" : a.LabelFormatMask)
                        : integers && labels != null ? ((int)v >= 1 && (int)v <= labels.Length ? labels[(int)v - 1] : "")
                        : Number(v, a.LabelFormatMask, max - min);
                    SizeF sz = g.MeasureString(s, a.LabelProperties.Font);
                    if (a.IsVertical) g.DrawString(s, a.LabelProperties.Font, brush, plot.Left - a.TickSize - 2 - sz.Width, p - sz.Height / 2);
                    else g.DrawString(s, a.LabelProperties.Font, brush, p - sz.Width / 2, plot.Bottom + a.TickSize + 2);
                }
            }
        }

        static string Number(double v, string mask, double range)
        {
            if (Math.Abs(v) < range * 1e-9) v = 0;
            if (!string.IsNullOrEmpty(mask) && mask.IndexOfAny("dMyHhms".ToCharArray()) < 0)
                try { return v.ToString(mask); } catch (FormatException) { }
            return v.ToString("G5");
        }

        void DrawSeries(Graphics g, SeriesDrawing d, List<SeriesDrawing> bars)
        {
            Series s = d.GetSeries();
            AxisBase ax = Grid.AxisX, ay = Grid.AxisY;
            double[] xs = Xs(s), ys = s.Values(SeriesComponent.Y);
            float X(double v) => (float)ax.TransformPoint(v) + Grid.Location.X;
            float Y(double v) => (float)ay.TransformPoint(v) + Grid.Location.Y;
            using (Pen line = d.MarkerLine.Pen())
            {
                if (IsRange(s))
                {
                    double[][] parts = new[] { SeriesComponent.Y }.Concat(rangeParts).Select(c => s.Values(c)).Where(v => v != null).ToArray();
                    for (int i = 0; i < xs.Length; i++)
                    {
                        if (d.Hidden.Contains(i)) continue;
                        double[] v = parts.Where(p => i < p.Length).Select(p => p[i]).OrderBy(x => x).ToArray();
                        if (v.Length == 0) continue;
                        float x = X(xs[i]), half = Math.Max(2, d.CandleStickBoxWidth) / 2f;
                        double lo = v.Length >= 4 ? v[1] : v[0], hi = v.Length >= 4 ? v[v.Length - 2] : v[v.Length - 1];
                        g.DrawLine(line, x, Y(v[0]), x, Y(v[v.Length - 1]));
                        var box = RectangleF.FromLTRB(x - half, Y(hi), x + half, Math.Max(Y(lo), Y(hi) + 1));
                        double open = s.Values(SeriesComponent.Open)?.ElementAtOrDefault(i) ?? lo, close = s.Values(SeriesComponent.Close)?.ElementAtOrDefault(i) ?? hi;
                        Color c = close < open ? d.ColorCloseLower : d.ColorCloseHigher;
                        using (Brush b = new SolidBrush(c.IsEmpty ? Fill.Alpha(d.MarkerFill.Color, d.MarkerFill.Transparency) : c)) g.FillRectangle(b, box);
                        g.DrawRectangle(line, box.X, box.Y, box.Width, box.Height);
                    }
                    return;
                }
                if (ys == null) return;
                int n = Math.Min(xs.Length, ys.Length);
                int bi = bars.IndexOf(d);
                if (bi >= 0)
                {
                    double slot = (ax.GetActiveMaxValue() - ax.GetActiveMinValue()) / Math.Max(1, n + 1);
                    float w = Math.Max(1, Math.Abs(X(slot) - X(0)) * 0.8f / bars.Count);
                    double baseV = Math.Max(ay.GetActiveMinValue(), Math.Min(0, ay.GetActiveMaxValue()));
                    using (Brush b = d.MarkerFill.Brush())
                        for (int i = 0; i < n; i++)
                        {
                            if (d.Hidden.Contains(i) || double.IsNaN(ys[i])) continue;
                            float x = X(xs[i]) - w * bars.Count / 2 + w * bi;
                            var r = RectangleF.FromLTRB(x, Math.Min(Y(ys[i]), Y(baseV)), x + w, Math.Max(Y(ys[i]), Y(baseV)));
                            g.FillRectangle(b, r);
                            g.DrawRectangle(Pens.Black, r.X, r.Y, r.Width, r.Height);
                        }
                    return;
                }
                if (d.LinesOn)
                {
                    PointF? last = null;
                    for (int i = 0; i < n; i++)
                    {
                        if (d.Hidden.Contains(i) || double.IsNaN(ys[i]) || double.IsNaN(xs[i])) { last = null; continue; }
                        var p = new PointF(X(xs[i]), Y(ys[i]));
                        if (last.HasValue) g.DrawLine(line, last.Value, p);
                        last = p;
                    }
                }
                for (int i = 0; i < n; i++)
                {
                    if (d.Hidden.Contains(i) || double.IsNaN(ys[i]) || double.IsNaN(xs[i])) continue;
                    var p = new PointF(X(xs[i]), Y(ys[i]));
                    if (d.SymbolsOn && d.MarkerType != MarkerType.None)
                        DrawSymbol(g, d.PointSymbols.TryGetValue(i, out Symbol sym) ? sym : d.Symbol, p, d.MarkerOutlineEnabled);
                    if (d.MarkerLabelsOn && d.Labels.TryGetValue(i, out string label))
                        using (Brush b = new SolidBrush(d.MarkerLabelProperties.Color)) g.DrawString(label, d.MarkerLabelProperties.Font, b, p.X + 4, p.Y - d.MarkerLabelProperties.Font.Height);
                }
            }
        }

        internal static void DrawSymbol(Graphics g, Symbol sym, PointF p, bool outline)
        {
            float r = Math.Max(2, sym.Size) / 2f;
            PointF[] pts;
            switch (sym.Shape)
            {
                case SymbolShape.None: return;
                case SymbolShape.Triangle: pts = new[] { new PointF(p.X, p.Y - r), new PointF(p.X + r, p.Y + r), new PointF(p.X - r, p.Y + r) }; break;
                case SymbolShape.Diamond: pts = new[] { new PointF(p.X, p.Y - r), new PointF(p.X + r, p.Y), new PointF(p.X, p.Y + r), new PointF(p.X - r, p.Y) }; break;
                case SymbolShape.Star:
                case SymbolShape.Pentagon:
                    int k = sym.Shape == SymbolShape.Star ? 10 : 5;
                    pts = Enumerable.Range(0, k).Select(i => { double a = -Math.PI / 2 + i * 2 * Math.PI / k; float rr = k == 10 && i % 2 == 1 ? r / 2 : r; return new PointF(p.X + rr * (float)Math.Cos(a), p.Y + rr * (float)Math.Sin(a)); }).ToArray();
                    break;
                default: pts = null; break;
            }
            using (Brush b = sym.Background.Brush())
            using (Pen pen = sym.OutlineEnabled || outline || !sym.Background.Visible ? sym.Outline.Pen() : null)
            {
                var box = new RectangleF(p.X - r, p.Y - r, 2 * r, 2 * r);
                if (sym.Shape == SymbolShape.Cross)
                {
                    using (var cp = new Pen(Fill.Alpha(sym.Background.Color, sym.Background.Transparency), 1.5f)) { g.DrawLine(cp, box.Left, box.Top, box.Right, box.Bottom); g.DrawLine(cp, box.Left, box.Bottom, box.Right, box.Top); }
                    return;
                }
                if (pts != null) { g.FillPolygon(b, pts); if (pen != null) g.DrawPolygon(pen, pts); }
                else if (sym.Shape == SymbolShape.Circle) { g.FillEllipse(b, box); if (pen != null) g.DrawEllipse(pen, box); }
                else { g.FillRectangle(b, box); if (pen != null) g.DrawRectangle(pen, box.X, box.Y, box.Width, box.Height); }
            }
        }

        void DrawLegend(Graphics g)
        {
            List<SeriesDrawing> items = SeriesDrawingList.Items.Where(d => d.DisplayInLegend && !string.IsNullOrEmpty(d.SeriesName)).ToList();
            if (!Legend.IsVisible || items.Count == 0) return;
            var rect = new Rectangle(Legend.Location, Legend.Size);
            if (Legend.Background.Visible) using (Brush b = Legend.Background.Brush()) g.FillRectangle(b, rect);
            if (Legend.Border.BorderType != BorderType.None) g.DrawRectangle(Pens.Black, rect);
            Font f = Legend.TextFormat.Font;
            float y = rect.Top + 4, box = Math.Max(4, Legend.BoxSize.Height);
            using (Brush tb = new SolidBrush(Legend.TextFormat.Color))
                foreach (SeriesDrawing d in items)
                {
                    float h = Math.Max(f.GetHeight(g), box), cy = y + h / 2;
                    if (d.LinesOn && !IsBarChart) using (Pen p = d.MarkerLine.Pen()) g.DrawLine(p, rect.Left + 3, cy, rect.Left + 3 + 2 * box, cy);
                    if (d.SymbolsOn || IsBarChart) DrawSymbol(g, d.Symbol, new PointF(rect.Left + 3 + box, cy), d.MarkerOutlineEnabled);
                    g.DrawString(d.SeriesName, f, tb, new RectangleF(rect.Left + 6 + 2 * box, y, Math.Max(1, rect.Width - 8 - 2 * box), h + 2));
                    y += h + 2;
                }
        }

        // Text that sizes itself (AutoSizeText, the default) gets a font small enough to show it whole in its box.
        void FitTexts(Graphics g)
        {
            foreach (TextBase t in Texts())
            {
                if (!t.AutoSizeText || string.IsNullOrEmpty(t.Text)) continue;
                bool turned = t is Annotation a && a.Vertical;
                float w = turned ? t.Size.Height : t.Size.Width, h = turned ? t.Size.Width : t.Size.Height;
                for (SizeF need = g.MeasureString(t.Text, t.TextFormat.Font); (need.Width > w || need.Height > h) && t.TextFormat.FontEmSize > 1; need = g.MeasureString(t.Text, t.TextFormat.Font))
                    t.TextFormat.FontEmSize *= Math.Max(0.1f, Math.Min(0.95f, Math.Min(w / need.Width, h / need.Height)));
            }
        }

        static void DrawText(Graphics g, TextBase t)
        {
            if (t.Background.Visible) using (Brush b = t.Background.Brush()) g.FillRectangle(b, t.Bounds);
            if (t.Border.BorderType != BorderType.None) g.DrawRectangle(Pens.Black, t.Bounds);
            if (string.IsNullOrEmpty(t.Text)) return;
            TextFormat tf = t.TextFormat;
            using (var sf = new StringFormat { Alignment = tf.HorizontalAlignment, LineAlignment = tf.VerticalAlignment, Trimming = tf.TextTrimmingMode, FormatFlags = StringFormatFlags.NoClip })
            using (Brush b = new SolidBrush(Fill.Alpha(tf.Color, tf.TextTransparency)))
            {
                if (t is Annotation a && a.Vertical)
                {
                    GraphicsState st = g.Save();
                    g.TranslateTransform(t.Location.X + t.Size.Width / 2f, t.Location.Y + t.Size.Height / 2f);
                    g.RotateTransform(-90);
                    g.DrawString(t.Text, tf.Font, b, new RectangleF(-t.Size.Height / 2f, -t.Size.Width / 2f, t.Size.Height, t.Size.Width), sf);
                    g.Restore(st);
                }
                else if (tf.RotateAngle != 0) // turned clockwise about the box's centre, as diagonal axis labels
                {
                    GraphicsState st = g.Save();
                    g.TranslateTransform(t.Location.X + t.Size.Width / 2f, t.Location.Y + t.Size.Height / 2f);
                    g.RotateTransform(tf.RotateAngle);
                    using (var c = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center }) g.DrawString(t.Text, tf.Font, b, 0, 0, c);
                    g.Restore(st);
                }
                else g.DrawString(t.Text, tf.Font, b, t.Bounds, sf);
            }
        }
    }
}
