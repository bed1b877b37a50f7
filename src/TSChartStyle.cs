/*
 * Holds the display settings for a chart: title text, legend visibility, colouring and placement,
 * and the X, Y and second Y axis labels. Each text value has its own Show flag, so the text can be
 * kept while it is hidden.
 */
namespace DHI.MHydro.TSPlotManagerUserCtrl
{
    using Steema.TeeChart;
    
    public class TSChartStyle
    {
        public bool ShowTitle
        {
            get;
            set;
        }

        public string Title
        {
            get;
            set;
        }

        // Legend style
        public bool ShowLegend
        {
            get;
            set;
        }

        public bool LegendTSColor
        {
            get;
            set;
        }
        
        public LegendAlignments LegendAlign
        {
            get;
            set;
        }

        // X axis style
        public bool ShowXLabel
        {
            get;
            set;
        }

        public string XLabel
        {
            get;
            set;
        }

        // Y axis style
        public bool ShowYLabel
        {
            get;
            set;
        }

        public string YLabel
        {
            get;
            set;
        }

        public bool ShowYSecondLabel
        {
            get;
            set;
        }

        public string YSecondLabel
        {
            get;
            set;
        }

        /// <summary>
        /// Internal, so only this assembly creates instances. Defaults hide the title and every
        /// axis label with empty text, and show the legend at the bottom with LegendTSColor off.
        /// </summary>
        internal TSChartStyle()
        {
            this.ShowTitle = false;
            this.Title = string.Empty;

            this.ShowLegend = true;
            this.LegendTSColor = false;
            this.LegendAlign = LegendAlignments.Bottom;

            this.ShowXLabel = false;
            this.XLabel = string.Empty;
            this.ShowYLabel = false;
            this.YLabel = string.Empty;

            this.ShowYSecondLabel = false;
            this.YSecondLabel = string.Empty;
        }
    }
}
