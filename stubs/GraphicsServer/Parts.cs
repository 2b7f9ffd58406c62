// Stand-in for the third-party charting library (GraphicsServer.*): chart parts and their properties.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using GraphicsServer.GSNet.SeriesData;

namespace GraphicsServer.GSNet.Charting
{
    public interface IAxisLabelGenerator { string GenerateLabel(double tickValue); }

    public class MarkerMouseEventArgs : EventArgs { }

    public class TextFormat
    {
        public Font Font { get; set; } = new Font(FontFamily.GenericSansSerif, 8.25f);
        public float FontEmSize { get => Font.Size; set => Font = new Font(Font.FontFamily, value, Font.Style, Font.Unit); }
        public string FontFamilyName { get => Font.FontFamily.Name; set => Font = new Font(value, Font.Size, Font.Style, Font.Unit); }
        public FontStyle FontStyle { get => Font.Style; set => Font = new Font(Font.FontFamily, Font.Size, value, Font.Unit); }
        public GraphicsUnit FontGraphicsUnit { get => Font.Unit; set => Font = new Font(Font.FontFamily, Font.Size, Font.Style, value); }
        public byte FontGdiCharSet { get; set; } = 1;
        public StringAlignment HorizontalAlignment { get; set; }
        public StringAlignment VerticalAlignment { get; set; }
        public StringTrimming TextTrimmingMode { get; set; }
        public Color Color { get; set; } = Color.Black;
        public bool DrawShadow { get; set; }
        public float RotateAngle { get; set; }
        public int TextTransparency { get; set; }
    }

    public class LineProps
    {
        public Color Color { get; set; } = Color.Black;
        public DashStyle DashStyle { get; set; }
        public float Thickness { get; set; } = 1;
        public int Transparency { get; set; }
        internal Pen Pen() => new Pen(Fill.Alpha(Color, Transparency), Math.Max(Thickness, 0.1f)) { DashStyle = DashStyle };
    }

    public class Fill
    {
        public Fill() { }
        internal Fill(Color c, int transparency) { Color = c; Transparency = transparency; }
        public Color Color { get; set; } = Color.White;
        public Color GradientEndColor { get; set; }
        public Color GradientStartColor { get; set; }
        public GradientType GradientStyle { get; set; }
        public int Transparency { get; set; }
        public Color PatternBackgroundColor { get; set; }
        public Color PatternForegroundColor { get; set; }
        internal static Color Alpha(Color c, int t) => Color.FromArgb(Math.Max(0, Math.Min(255, (int)(c.A * (100 - t) / 100.0))), c);
        internal Brush Brush() => new SolidBrush(Alpha(Color, Transparency));
        internal bool Visible => Transparency < 100 && Color.A > 0;
    }

    public class BorderProps
    {
        public BorderType BorderType { get; set; }
        public EdgeEffectType EdgeEffectType { get; set; }
        public Color GradientDropShadowColor { get; set; }
        public int ShadowDistance { get; set; }
    }

    public class Rotation
    {
        public float XAxisRotation { get; set; }
        public float YAxisRotation { get; set; }
        public float ZAxisRotation { get; set; }
    }

    public class Wall
    {
        public Fill ExteriorBackground { get; } = new Fill();
        public Fill InteriorBackground { get; } = new Fill();
        public bool IsVisible { get; set; }
    }

    public class Cage
    {
        public Rotation Rotation { get; } = new Rotation();
        public LineProps Outline { get; } = new LineProps();
        public Wall WallBack { get; } = new Wall();
        public Wall WallBottom { get; } = new Wall();
        public Wall WallFront { get; } = new Wall();
        public Wall WallLeft { get; } = new Wall();
        public Wall WallRight { get; } = new Wall();
        public Wall WallTop { get; } = new Wall();
        public int WallThickness { get; set; }
    }

    public class SurfaceChart { public Fill SideWallsFill { get; } = new Fill(); }

    public class OleDBConnect { public IDataProvider OleDBDataProvider => null; }

    public class ChartEventsToEnable
    {
        public bool EnableMarkerMouseClickEvent { get; set; }
        public bool EnableChartMouseHoverEvent { get; set; }
        public bool EnableChartMouseClickEvent { get; set; }
    }

    public class RunTimeProperties
    {
        public ContextMenuItem ContextMenuItems { get; set; }
        public bool Display3DPage { get; set; }
        public bool DisplayAboutPage { get; set; }
        public bool DisplayAnnotationPage { get; set; }
        public bool DisplayGalleryPage { get; set; }
        public bool DisplayQuickLayoutPage { get; set; }
        public bool DisplaySeriesPage { get; set; }
        public bool DisplaySystemPage { get; set; }
        public PropertyPage StartingPropertyPage { get; set; }
    }

    public class SeriesDefaults
    {
        public List<Color> MarkerColorList { get; } = new List<Color>();
        public float MarkerLineThickness { get; set; } = 1;
        public bool MarkerOutlineEnabled { get; set; }
        public PaletteType PaletteType { get; set; }
    }

    public class Legend
    {
        public GSAnchorStyles Anchor { get; set; } = GSAnchorStyles.Top | GSAnchorStyles.Right;
        public bool AutoTextColor { get; set; }
        public Fill Background { get; } = new Fill(Color.White, 100);
        public BorderProps Border { get; } = new BorderProps();
        public LegendBoxAlignment BoxAlignment { get; set; }
        public LegendBoxMode BoxMode { get; set; }
        public Size BoxSize { get; set; } = new Size(8, 8);
        public bool IsVisible { get; set; } = true;
        public Point Location { get; set; } = new Point(420, 40);
        public int NumberOfColumns { get; set; } = 1;
        public Size Size { get; set; } = new Size(110, 180);
        public TextFormat TextFormat { get; } = new TextFormat();
        public string TooltipText { get; set; }
    }

    public class TextBase
    {
        public GSAnchorStyles Anchor { get; set; } = GSAnchorStyles.Top | GSAnchorStyles.Left;
        public Fill Background { get; } = new Fill();
        public Point Location { get; set; }
        public Size Size { get; set; } = new Size(100, 20);
        public string Text { get; set; } = "";
        public TextFormat TextFormat { get; } = new TextFormat();
        public bool AutoSizeText { get; set; } = true;
        public BorderProps Border { get; } = new BorderProps();
        public string Name { get; set; } = "";
        public string TooltipText { get; set; }
        internal Rectangle Bounds => new Rectangle(Location, Size);
    }

    public class Title : TextBase { }

    public class Annotation : TextBase
    {
        public Annotation() { }
        public Annotation(string name) { Name = name; }
        public CoupleToEdge CoupleToEdge { get; set; }
        public CoupleToObject CoupleToObject { get; set; }
        public bool IsSelectable { get; set; } = true;
        public bool Vertical { get; set; }
    }

    public class AnnotationList
    {
        internal readonly List<Annotation> Items = new List<Annotation>();
        public Annotation this[int index] => Items[index];
        public void Add(Annotation a) => Items.Add(a);
        public void Clear() => Items.Clear();
        public void Remove(Annotation a) => Items.Remove(a);
        public Annotation GetAnnotation(int index) => index >= 0 && index < Items.Count ? Items[index] : null;
        public Annotation GetAnnotation(string name) => Items.Find(a => a.Name == name);
    }

    public class Symbol
    {
        public int Size { get; set; } = 7;
        public Fill Background { get; } = new Fill(Color.Blue, 0);
        public LineProps Outline { get; } = new LineProps();
        public bool OutlineEnabled { get; set; }
        public Color PatternColor { get; set; }
        public SymbolShape Shape { get; set; } = SymbolShape.Square;
    }

    public class SeriesDrawingList
    {
        internal readonly List<SeriesDrawing> Items = new List<SeriesDrawing>();
        public int Count => Items.Count;
        public void Add(SeriesDrawing d) => Items.Add(d);
        public SeriesDrawing GetSeriesDrawing(int index) => index >= 0 && index < Items.Count ? Items[index] : null;
    }

    public class SeriesDrawing
    {
        Series series = new Series();
        internal readonly HashSet<int> Hidden = new HashSet<int>();
        internal readonly Dictionary<int, Symbol> PointSymbols = new Dictionary<int, Symbol>();
        internal readonly Dictionary<int, string> Labels = new Dictionary<int, string>();
        internal readonly Dictionary<int, string> ToolTips = new Dictionary<int, string>();

        public SeriesDrawing() { }
        internal SeriesDrawing(Series s) { series = s ?? new Series(); }

        public int CandleStickBoxWidth { get; set; } = 10;
        public Color ColorCloseHigher { get; set; }
        public Color ColorCloseLower { get; set; }
        public bool DisplayInLegend { get; set; } = true;
        public bool LinesOn { get; set; } = true;
        public Fill MarkerFill { get; } = new Fill(Color.Blue, 0);
        public TextFormat MarkerLabelProperties { get; } = new TextFormat();
        public bool MarkerLabelsOn { get; set; }
        public LineProps MarkerLine { get; } = new LineProps();
        public LineProps MarkerOutline { get; } = new LineProps();
        public bool MarkerOutlineEnabled { get; set; }
        public MarkerType MarkerType { get; set; } = MarkerType.Symbol;
        public int PieLabelLineLength { get; set; }
        public string SeriesName { get => series.SeriesName; set => series.SeriesName = value; }
        public Symbol Symbol { get; } = new Symbol();
        public bool SymbolsOn { get; set; } = true;

        public Series GetSeries() => series;
        public void HideDataPoint(int index) => Hidden.Add(index);
        public void SetDataPointSymbol(int index, Symbol symbol) => PointSymbols[index] = symbol;
        public void SetUserMarkerLabel(int index, string label) => Labels[index] = label;
        public void SetUserMarkerToolTip(int index, string tip) => ToolTips[index] = tip;
    }
}
