// Stand-in for the third-party charting library (GraphicsServer.*): its enums.
using System;

namespace GraphicsServer.GSNet.Charting
{
    public enum AxisMode { Value, Category, Date, Label, ArrayItem, ByCount, Categorical, ExtendedAutomatic, eCategory }
    // The code sets a user-set scale under one of these names and reads it back under another: they are one value.
    public enum AxisScaleType { Linear, LINEAR, eLinearAutoLinear, OrdinaryNumericScale, Log, Logarithmic, Scale48, User, UserDefined = User, UserScale = User, UserScaled = User, Manual = User }
    [Flags] public enum GSAnchorStyles { Top = 1, Bottom = 2, Left = 4, Right = 8, RightBottom = Right | Bottom, eRightBottom = Right | Bottom, eRightTop = Right | Top }
    public enum ChartType
    {
        Line, Line2D, Line3D, LinePerspective, LinearSingleLine, eLine, e_ScatterLine, ThreeDScatterLine, PlotCartesian, Plot3D,
        VerticalBarChart, ThreeDimensionalBar, Bar3D, BarHL, Stacked, Area3D, Area3DRight, BOXPLOT, Combo2D, Cube, Plane,
        Excel_80_IncreasingBand, Pie3DColumn, Surface, eClusteredCandleStick, e_Chart3D = 0x100
    }
    [Serializable] public enum SymbolShape { None, Square, Circle, Triangle, Diamond, Cross, Star, Pentagon, Box = Square, symbolShapeCircle = Circle, symbolShapeCross = Cross }
    public enum TickMode { Auto, AutoMaximum, ByCount, Custom, DrawingOrigin, Fixed, LabelDriven, Manual, User, UserDivMinMax, eAuto, eConstantCount }
    public enum MarkerType { None, Symbol, Bar, Circle, Diamond, DownTriangle, Square, ThreeDeeSquare, e_MarkerX }
    public enum GradientType { ForwardDiagonal }
    public enum LegendBoxMode { AutoSize, LegendHasBorderAndFill, Line, NoBox, NoSymbols }
    public enum LegendBoxAlignment { eFixedLocation }
    public enum EdgeEffectType { Solid, Drop, DropShadow, FourCorners, Glass, Swirl }
    public enum DrawingOrigin { Min, Minimum, AxisMin, AxisMaximum, Custom, Left, eLeftBottom }
    public enum ContextMenuItem { None, DisplayChartProperty }
    public enum AxisPositionType { Default, Bottom, Far, Minimum, Value, eBottom, eLeft }
    public enum BorderType { None, Single, Solid, SolidLine, ThinSolid }
    public enum CoupleToObject { None, AxisY, Bottom, DataPointPrimary, Edges, GraphGrid, Grid, Rectangle, e_ChartGrid }
    public enum CoupleToEdge { None, Bottom, BottomLeft, BottomRight, Left, TopLeft, TopRight, e_Right }
    public enum PaletteType { Custom }
    public enum PropertyPage { Series }
}

namespace GraphicsServer.GSNet.SeriesData
{
    public enum SeriesComponent
    {
        X = 0, Y = 1, Z = 2, Label = 3, Color = 4, High = 5, Low = 6, Open = 7, Close = 8,
        LowLowMarkerYValues = 9, LowMarkerYValues = 10, HighMarkerYValues = 11,
        Xcomponent = X, XData = X, XValues = X, XValue = X, XArray = X, e_X = X, e_x = X, SeriesX = X, IndependentX = X,
        Timestamp = X, eXValuesAsDateTime = X, ComponentIndexX = X, XValuesOrLabels = X,
        Ycomponent = Y, YData = Y, YValues = Y, YValue = Y, YArray = Y, e_Y = Y, e_y = Y, DependentY = Y, eYValues = Y,
        Values = Y, SeriesValue = Y, ComponentIndexY = Y, LinesBarSlicesPiesYValues = Y,
        Labels = Label, eHighValue = High, eLowValue = Low, eOpenValue = Open, eCloseValue = Close,
        SeriesPriceHighX = High, SeriesPriceLowX = Open, SeriesY1 = Low, SeriesY2 = Close
    }
}
