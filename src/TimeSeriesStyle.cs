using System.Drawing;
using Steema.TeeChart.Styles;


namespace DHI.MHydro.TSPlotManagerUserCtrl
{
    /// <summary>
    /// 'TimeSeriesStyle' is a plot style definition for 'TimeSeriesData' implemented using 'TeeChart'.
    /// Using this in combination with 'TimeSeriesData' avoids any 'TeeChart' dependency in the 'TimeSeriesData'.
    /// </summary>
    public class TimeSeriesStyle
    {
        #region Fields and properties
        /// <summary>
        /// Title/caption of the serie.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// True if to show title, false to use default caption.
        /// </summary>
        public bool UseTitle { get; set; }

        /// <summary>
        /// True to use second axis. The serie will then be added to the right axis.
        /// </summary>
        public bool UseSecondAxis { get; set; }

        /// <summary>
        /// True to show line, else only pointer will be show.
        /// </summary>
        public bool ShowLine { get; set; }

        /// <summary>
        /// Colour of line.
        /// </summary>
        public Color LineColor { get; set; }

        /// <summary>
        /// Width/thickness of line.
        /// </summary>
        public int LineWidth { get; set; }

        /// <summary>
        /// Style of line.
        /// </summary>
        public System.Drawing.Drawing2D.DashStyle LineStyle { get; set; }

        /// <summary>
        /// True to show pointer, else only line will be show.
        /// </summary>
        public bool ShowPointer { get; set; }

        /// <summary>
        /// Colour of pointer.
        /// </summary>
        public Color PointerColor { get; set; }

        /// <summary>
        /// Radius of pointer.
        /// </summary>
        public int PointerSize { get; set; }

        /// <summary>
        /// Style of pointer.
        /// </summary>
        public PointerStyles PointerStyle { get; set; }

        /// <summary>
        /// Colour of pointer outline.
        /// </summary>
        public Color PointerOutlineColor { get; set; }
        /// <summary>
        /// Width thickness of pointer outline.
        /// </summary>
        public int PointerOutlineSize { get; set; }

        /// <summary>
        /// Extra user definable type for identifying the result type.
        /// </summary>
        public object Tag { get; set; }
        #endregion // Fields and properties

        #region Constructors
        /// <summary>
        /// Creates a new instance of the 'TimeSeriesStyle' class.
        /// </summary>
        public TimeSeriesStyle()
        {
            // By default, the series is drawn as a solid line of width 1 without pointers.
            Title = string.Empty;
            UseTitle = false;
            UseSecondAxis = false;
            ShowLine = true;
            LineColor = Color.Empty;
            LineWidth = 1;
            LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            ShowPointer = false;
            // Copies the current value of LineColor, Color.Empty. PointerColor does not follow
            // later changes to LineColor.
            PointerColor = LineColor;
            PointerSize = 3;
            PointerStyle = PointerStyles.Rectangle;
            PointerOutlineColor = Color.Black;
            PointerOutlineSize = 1;
            Tag = null;
        }
        #endregion // Constructors

        #region Public methods
        /// <summary>
        /// Assigns values from another time series style instance.
        /// </summary>
        /// <param name="tsStyle"></param>
        public void Assign(TimeSeriesStyle tsStyle)
        {
            // A null source leaves this style unchanged.
            if (tsStyle == null)
                return;

            // All style values are copied. Tag is left as it is.
            Title = tsStyle.Title;
            UseTitle = tsStyle.UseTitle;
            UseSecondAxis = tsStyle.UseSecondAxis;
            ShowLine = tsStyle.ShowLine;
            LineColor = tsStyle.LineColor;
            LineWidth = tsStyle.LineWidth;
            LineStyle = tsStyle.LineStyle;
            ShowPointer = tsStyle.ShowPointer;
            PointerColor = tsStyle.PointerColor;
            PointerSize = tsStyle.PointerSize;
            PointerStyle = tsStyle.PointerStyle;
            PointerOutlineColor = tsStyle.PointerOutlineColor;
            PointerOutlineSize = tsStyle.PointerOutlineSize;
        }
        #endregion // Public methods
    }
}
