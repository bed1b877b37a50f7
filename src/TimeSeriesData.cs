using DHI.Generic.MikeZero.DFS;
using DHI.Mike1D.Generic;
using System;


namespace DHI.MHydro.TSPlotManagerUserCtrl
{
    /// <summary>
    /// Time series data to be plotted.
    /// </summary>
    public class TimeSeriesData
    {
        #region Fields and properties
        /// <summary>
        /// Path to file containing time series data.
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// Group name of time series data. Usually 'Quantity' of DFS file. Used as dialog tab header name.
        /// </summary>
        public string Group { get; set; }

        /// <summary>
        /// Name of time series data. Usually 'Name' of DFS file. Used to name dialog tab.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Index of time series data within the group.
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// Unit of Y-axis values.
        /// </summary>
        public string Unit { get; set; }

        /// <summary>
        /// Unit of X-axis values. Only needed if X is not time.
        /// </summary>
        public string XUnit { get; set; }

        /// <summary>
        /// Label string for the Y-axis.
        /// </summary>
        public string LabelY { get; set; }

        /// <summary>
        /// Label string for the X-axis.
        /// </summary>
        public string LabelX { get; set; }

        /// <summary>
        /// Title of chart. It is in the form of "Name [Unit]".
        /// </summary>
        public string Title { get { return string.Format("{0} [{1}]", Name, Unit); } }

        /// <summary>
        /// Array of time or distance values. 
        /// If X is time it "is" just cast to double in OADate format. Conversion must be adapted to the userforms TeeCharts 'TheDate' property.
        /// If X is distance the 'XUnit' units are applied.
        /// </summary>
        public double[] XValues { get; set; }

        /// <summary>
        /// Array of values. Data values are in unit of 'Unit'.
        /// </summary>
        public double[] YValues { get; set; }

        /// <summary>
        /// Null values that should not be shown in the plot.
        /// </summary>
        public double NullValue { get; set; }

        /// <summary>
        /// True if 'XValue' is holding time values. False if values are distance.
        /// </summary>
        public bool XisTime { get; set; }

        public double YAxisMargin { get; set; }

        /// <summary>
        /// Type of time serie
        /// </summary>
        public DataValueType TSType { get; set; }

        /// <summary>
        /// Type of time serie
        /// </summary>
        public TimeValueType TSType1D 
        { 
            // TSType1D shares storage with TSType through enum casts, so setting either one
            // changes both. The two views agree only as far as the numeric values of DataValueType
            // and TimeValueType line up.
            get { return (TimeValueType)TSType; }
            set { TSType = (DataValueType)value; }
        }

        /// <summary>
        /// Extra user definable type for identifying the result type.
        /// </summary>
        public object Tag { get; set; }
        #endregion // Fields and properties

        #region Constructor
        /// <summary>
        /// Creates a new instance of the 'TimeSeriesData' class.
        /// </summary>
        public TimeSeriesData()
        {
            // Strings and arrays start empty, not null, so a new instance can be read without null
            // checks.
            FilePath = string.Empty;
            Group = string.Empty;
            Name = string.Empty;
            Index = 0;
            XUnit = string.Empty;
            Unit = string.Empty;
            LabelX = string.Empty;
            LabelY = string.Empty;
            XValues = new double[0];
            YValues = new double[0];
            // Starts at 0. The CreatePlotData methods overwrite it with the file's delete value.
            NullValue = 0;
            // By default, X holds time values.
            XisTime = true;
            TSType = DataValueType.Instantaneous;
            YAxisMargin = 0;
            Tag = null;
        }
        #endregion // Constructor

        /// <summary>
        /// Two series are equal when file, group, name and index match. Values, units and labels
        /// are ignored, so the same series read again compares equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            TimeSeriesData tsd = obj as TimeSeriesData;
            if (tsd == null)
                return false;
            return FilePath == tsd.FilePath &&
                Group == tsd.Group &&
                Name == tsd.Name &&
                Index == tsd.Index;
        }

        /// <summary>
        /// Built from the same fields as Equals, so equal series give the same hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return string.Format("{0}|{1}|{2}|{3}", FilePath, Group, Name, Index).GetHashCode();
        }
    }
}
