// Stand-in for the .NET Framework chart control (System.Windows.Forms.DataVisualization.Charting),
// which Mono lacks: only the types and members that PulseCounter uses. The drawing is handed to
// ZedGraph: Chart is a ZedGraphControl that draws its series, scales and titles at each paint.
// Properties that only style the chart are stored and not drawn.
namespace System.Windows.Forms.DataVisualization.Charting
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Drawing;
    using ZedGraph;

    /// <summary>
    /// Series that set no color take these three colors in turn, while the real chart takes them
    /// from its default BrightPastel palette.
    /// </summary>
    public enum AxisEnabled { Auto, True, False }
    public enum ChartDashStyle { NotSet, Dash }
    public enum DateTimeIntervalType { Auto }
    public enum Docking { Bottom }
    public enum IntervalAutoMode { VariableCount }
    public enum ScrollBarButtonStyles { SmallScroll }
    public enum SeriesChartType { FastLine }
    public enum TextOrientation { Horizontal }

    public class ViewEventArgs : EventArgs
    {
    }

    public class Chart : ZedGraphControl, ISupportInitialize
    {
        private static readonly Color[] Palette = { Color.Yellow, Color.DodgerBlue, Color.OrangeRed };

        public Chart()
        {
            Series = new SeriesCollection(this);
            GraphPane.XAxis.Title.IsVisible = false;
            GraphPane.Legend.IsReverse = true;
            // AxisViewChanged is raised on each ZedGraph zoom event here, not on changes to an
            // axis ScaleView, which this stub never draws.
            ZoomEvent += delegate { AxisViewChanged?.Invoke(this, new ViewEventArgs()); };
        }

        public event EventHandler<ViewEventArgs> AxisViewChanged;
        public List<ChartArea> ChartAreas { get; } = new List<ChartArea>();
        public SeriesCollection Series { get; }
        public List<Legend> Legends { get; } = new List<Legend>();
        public List<Title> Titles { get; } = new List<Title>();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            GraphPane pane = GraphPane;
            pane.Fill = new Fill(BackColor);
            // Only the first title is drawn, while the real chart draws every title in Titles.
            pane.Title.Text = Titles.Count > 0 ? Titles[0].Text : "";
            pane.CurveList.Clear();
            for (int i = 0; i < Series.Count; i++)
            {
                Series series = Series[i];
                Color color = series.Color.IsEmpty ? Palette[i % Palette.Length] : series.Color;
                pane.AddCurve(series.Name, series.Points, color, SymbolType.None).Line.Width = series.BorderWidth;
            }
            pane.CurveList.Reverse(); // the last series draws on top, the legend keeps their order
            // Only the first chart area is drawn, and each series' ChartArea and Legend names are
            // ignored, while the real chart draws every area and places each series by those
            // names.
            if (ChartAreas.Count > 0)
            {
                ChartArea area = ChartAreas[0];
                pane.Chart.Fill = new Fill(area.BackColor);
                pane.YAxis.Title.Text = area.AxisY.Title;
                SetScale(pane.XAxis.Scale, area.AxisX);
                SetScale(pane.YAxis.Scale, area.AxisY);
            }
            pane.AxisChange();
            base.OnPaint(e);
        }

        private static void SetScale(Scale scale, Axis axis)
        {
            scale.Min = axis.Minimum;
            scale.MinAuto = double.IsNaN(axis.Minimum);
            scale.Max = axis.Maximum;
            scale.MaxAuto = double.IsNaN(axis.Maximum);
        }
    }

    public class SeriesCollection : Collection<Series>
    {
        private readonly Chart chart;

        public SeriesCollection(Chart chart)
        {
            this.chart = chart;
        }

        protected override void InsertItem(int index, Series item)
        {
            item.Chart = chart;
            base.InsertItem(index, item);
        }
    }

    public class Series
    {
        private Color color;
        private int borderWidth = 1;

        public Series()
        {
            Points = new DataPointCollection(this);
        }

        internal Chart Chart { get; set; }
        public DataPointCollection Points { get; }
        public string Name { get; set; }
        public string ChartArea { get; set; }
        public string Legend { get; set; }
        public SeriesChartType ChartType { get; set; }

        public Color Color
        {
            get { return color; }
            set { color = value; Chart?.Invalidate(); }
        }

        public int BorderWidth
        {
            get { return borderWidth; }
            set { borderWidth = value; Chart?.Invalidate(); }
        }
    }

    // The points stay readable: each is a ZedGraph PointPair with X and Y.
    public class DataPointCollection : PointPairList
    {
        private readonly Series series;

        public DataPointCollection(Series series)
        {
            this.series = series;
        }

        public void AddXY(double x, double y)
        {
            Add(x, y);
            series.Chart?.Invalidate();
        }

        public new void Clear()
        {
            base.Clear();
            series.Chart?.Invalidate();
        }
    }

    public class ChartArea
    {
        public Axis AxisX { get; } = new Axis();
        public Axis AxisX2 { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        public Axis AxisY2 { get; } = new Axis();
        public Color BackColor { get; set; }
        public Cursor CursorX { get; } = new Cursor();
        public string Name { get; set; }
    }

    public class Axis
    {
        public double Minimum { get; set; } = double.NaN;
        public double Maximum { get; set; } = double.NaN;
        public string Title { get; set; } = "";
        public AxisEnabled Enabled { get; set; }
        public bool IsLabelAutoFit { get; set; }
        public int LabelAutoFitMinFontSize { get; set; }
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public Grid MajorGrid { get; } = new Grid();
        public AxisScrollBar ScrollBar { get; } = new AxisScrollBar();
        public AxisScaleView ScaleView { get; } = new AxisScaleView();
        public List<string> CustomLabels { get; } = new List<string>();
        public TextOrientation TextOrientation { get; set; }
        public ChartDashStyle LineDashStyle { get; set; }
        public double Interval { get; set; }
        public IntervalAutoMode IntervalAutoMode { get; set; }
        public bool IsStartedFromZero { get; set; }
        public float MaximumAutoSize { get; set; }
    }

    public class LabelStyle
    {
        public bool Enabled { get; set; }
        public DateTimeIntervalType IntervalOffsetType { get; set; }
        public double Interval { get; set; }
    }

    public class Grid
    {
        public Color LineColor { get; set; }
        public ChartDashStyle LineDashStyle { get; set; }
    }

    public class AxisScrollBar
    {
        public Color BackColor { get; set; }
        public Color ButtonColor { get; set; }
        public ScrollBarButtonStyles ButtonStyle { get; set; }
        public Color LineColor { get; set; }
    }

    public class AxisScaleView
    {
        public double Size { get; set; }
        public double Position { get; set; }
    }

    public class Cursor
    {
        public bool IsUserSelectionEnabled { get; set; }
        public Color SelectionColor { get; set; }
    }

    public class Legend
    {
        public Color BackColor { get; set; }
        public Docking Docking { get; set; }
        public int ItemColumnSpacing { get; set; }
        public string Name { get; set; }
        public int TextWrapThreshold { get; set; }
    }

    public class Title
    {
        public ContentAlignment Alignment { get; set; }
        public string DockedToChartArea { get; set; }
        public int DockingOffset { get; set; }
        public Font Font { get; set; }
        public bool IsDockedInsideChartArea { get; set; }
        public string Name { get; set; }
        public string Text { get; set; }
    }
}
