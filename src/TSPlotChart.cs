using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Steema.TeeChart;
using Steema.TeeChart.Styles;


namespace DHI.MHydro.TSPlotManagerUserCtrl
{
    /// <summary>
    /// The 'TSPlotChart' class shows the time series of a 'TSPlotPage' in a 'TeeChart'.
    /// </summary>
    public class TSPlotChart : UserControl
    {
        #region Fields and properties
        /// <summary>
        /// The plotted time series, in the order of the chart's series.
        /// </summary>
        private List<TimeSeriesData> _TSList;
        /// <summary>
        /// The style of each plotted time series, in the order of the chart's series.
        /// </summary>
        private List<TimeSeriesStyle> _TSStyles;

        /// <summary>
        /// Style of the chart title, legend and axis labels. Applied by 'UpdateChartStyle'.
        /// </summary>
        public TSChartStyle ChartStyle { get; private set; }
        #endregion // Fields and properties

        #region Constructors
        /// <summary>
        /// Creates a new instance of the 'TSPlotChart' class.
        /// </summary>
        public TSPlotChart()
        {
            InitializeComponent();
            _TSList = new List<TimeSeriesData>();
            _TSStyles = new List<TimeSeriesStyle>();
            ChartStyle = new TSChartStyle();
            UpdateChartStyle();
        }
        #endregion // Constructors

        #region Public methods
        /// <summary>
        /// Plots a time series, or updates its points and style when it is already plotted. A null
        /// style leaves the style of the series as it was.
        /// </summary>
        public void PlotTimeSeries(TimeSeriesData tsData, TimeSeriesStyle tsStyle)
        {
            int idx = _TSList.FindIndex(v => v.Equals(tsData));
            if (idx < 0)
            {
                idx = _TSList.Count;
                _TSList.Add(tsData);
                _TSStyles.Add(new TimeSeriesStyle());
                tChart.Series.Add(new Line());
            }
            _TSList[idx] = tsData;
            TimeSeriesStyle style = _TSStyles[idx];
            style.Assign(tsStyle);
            Line line = tChart.Series[idx];

            // Points, leaving out null values
            line.Clear();
            line.XValues.DateTime = tsData.XisTime;
            for (int i = 0; i < tsData.YValues.Length; i++)
            {
                if (tsData.YValues[i] != tsData.NullValue)
                    line.Add(tsData.XValues[i], tsData.YValues[i]);
            }

            // Style. An empty colour keeps the chart's own colour.
            line.Title = style.UseTitle ? style.Title : tsData.Title;
            line.VertAxis = style.UseSecondAxis ? VerticalAxis.Right : VerticalAxis.Left;
            line.LinePen.Visible = style.ShowLine;
            if (!style.LineColor.IsEmpty)
                line.Color = style.LineColor;
            line.LinePen.Width = style.LineWidth;
            line.LinePen.Style = style.LineStyle;
            line.Pointer.Visible = style.ShowPointer;
            if (!style.PointerColor.IsEmpty)
                line.Pointer.Color = style.PointerColor;
            line.Pointer.HorizSize = style.PointerSize;
            line.Pointer.VertSize = style.PointerSize;
            line.Pointer.Style = style.PointerStyle;
            line.Pointer.Pen.Color = style.PointerOutlineColor;
            line.Pointer.Pen.Width = style.PointerOutlineSize;
        }

        /// <summary>
        /// Gets the style of a plotted time series, or null when it is not plotted.
        /// </summary>
        public TimeSeriesStyle GetTimeSeriesStyle(TimeSeriesData tsData)
        {
            int idx = _TSList.FindIndex(v => v.Equals(tsData));
            return idx < 0 ? null : _TSStyles[idx];
        }

        /// <summary>
        /// Removes a time series from the chart.
        /// </summary>
        public void RemoveTimeSeries(TimeSeriesData tsData)
        {
            int idx = _TSList.FindIndex(v => v.Equals(tsData));
            if (idx < 0)
                return;
            _TSList.RemoveAt(idx);
            _TSStyles.RemoveAt(idx);
            tChart.Series.RemoveAt(idx);
        }

        /// <summary>
        /// Applies 'ChartStyle' to the chart title, legend and axis labels.
        /// </summary>
        public void UpdateChartStyle()
        {
            tChart.Header.Visible = ChartStyle.ShowTitle;
            tChart.Header.Text = ChartStyle.Title;

            tChart.Legend.Visible = ChartStyle.ShowLegend;
            tChart.Legend.Alignment = ChartStyle.LegendAlign;
            tChart.Legend.FontSeriesColor = ChartStyle.LegendTSColor;

            tChart.Axes.Bottom.Title.Visible = ChartStyle.ShowXLabel;
            tChart.Axes.Bottom.Title.Text = ChartStyle.XLabel;
            tChart.Axes.Left.Title.Visible = ChartStyle.ShowYLabel;
            tChart.Axes.Left.Title.Text = ChartStyle.YLabel;
            tChart.Axes.Right.Title.Visible = ChartStyle.ShowYSecondLabel;
            tChart.Axes.Right.Title.Text = ChartStyle.YSecondLabel;
        }
        #endregion // Public methods

        #region Component designer
        private TChart tChart;

        private void InitializeComponent()
        {
            this.tChart = new TChart();
            this.SuspendLayout();
            // 
            // tChart
            // 
            this.tChart.Dock = DockStyle.Fill;
            this.tChart.Location = new Point(0, 0);
            this.tChart.Name = "tChart";
            this.tChart.Size = new Size(315, 219);
            this.tChart.TabIndex = 0;
            // 
            // TSPlotChart
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tChart);
            this.Name = "TSPlotChart";
            this.Size = new Size(315, 219);
            this.ResumeLayout(false);
        }
        #endregion // Component designer
    }
}
