// Stand-in for the Steema TeeChart library, which no registry here serves. A chart is a renderer: this
// one holds what it is given (series, points, titles, legend, axes) and draws nothing.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Steema.TeeChart.Styles;

namespace Steema.TeeChart
{
    public enum LegendAlignments
    {
        Left,
        Right,
        Top,
        Bottom,
    }

    public class Title
    {
        public string Text { get; set; }
        public bool Visible { get; set; }
    }

    public class Legend
    {
        public bool Visible { get; set; }
        public LegendAlignments Alignment { get; set; }
        /// <summary>True when each legend entry takes the colour of its series.</summary>
        public bool FontSeriesColor { get; set; }
    }

    public class Axis
    {
        public Axis()
        {
            Title = new Title();
        }

        public Title Title { get; private set; }
    }

    public class Axes
    {
        public Axes()
        {
            Bottom = new Axis();
            Left = new Axis();
            Right = new Axis();
        }

        public Axis Bottom { get; private set; }
        public Axis Left { get; private set; }
        public Axis Right { get; private set; }
    }

    public class ChartPen
    {
        public bool Visible { get; set; }
        public Color Color { get; set; }
        public int Width { get; set; }
        public DashStyle Style { get; set; }
    }

    public class TChart : Control
    {
        public TChart()
        {
            Series = new List<Line>();
            Header = new Title();
            Legend = new Legend();
            Axes = new Axes();
        }

        /// <summary>
        /// This is a plain list of Line, so indexing it gives a Line directly; TeeChart's own
        /// series collection gives the base Series type.
        /// </summary>
        public List<Line> Series { get; private set; }
        public Title Header { get; private set; }
        public Legend Legend { get; private set; }
        public Axes Axes { get; private set; }
    }
}

namespace Steema.TeeChart.Styles
{
    public enum PointerStyles
    {
        Rectangle,
        Circle,
        Triangle,
    }

    public enum VerticalAxis
    {
        Left,
        Right,
    }

    public class ValueList : List<double>
    {
        /// <summary>True when the values are dates (OLE Automation dates).</summary>
        public bool DateTime { get; set; }
    }

    public class SeriesPointer
    {
        public SeriesPointer()
        {
            Pen = new ChartPen();
        }

        public bool Visible { get; set; }
        public Color Color { get; set; }
        public int HorizSize { get; set; }
        public int VertSize { get; set; }
        public PointerStyles Style { get; set; }
        public ChartPen Pen { get; private set; }
    }

    public class Line
    {
        public Line()
        {
            XValues = new ValueList();
            YValues = new ValueList();
            LinePen = new ChartPen { Visible = true };
            Pointer = new SeriesPointer();
        }

        public string Title { get; set; }
        /// <summary>
        /// In this stub the colour stays Color.Empty unless set, while TeeChart gives a series that
        /// is added to a chart a colour of its own.
        /// </summary>
        public Color Color { get; set; }
        public ValueList XValues { get; private set; }
        public ValueList YValues { get; private set; }
        public ChartPen LinePen { get; private set; }
        public SeriesPointer Pointer { get; private set; }
        public VerticalAxis VertAxis { get; set; }

        public void Add(double x, double y)
        {
            XValues.Add(x);
            YValues.Add(y);
        }

        public void Clear()
        {
            XValues.Clear();
            YValues.Clear();
        }
    }
}
