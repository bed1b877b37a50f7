// Stand-in for the maker's DFS library (DHI.Generic.MikeZero.DFS), which can't be had here. It reads
// the dfs0 text format of the README.
using System;
using System.Collections.Generic;
using System.Linq;
using DHI.Generic.MikeZero.EUM;
using Stubs;

namespace DHI.Generic.MikeZero.DFS
{
    public enum TimeAxisType
    {
        TimeEquidistant,
        CalendarEquidistant,
        CalendarNonEquidistant,
        TimeNonEquidistant,
    }

    public enum DataValueType
    {
        Instantaneous,
        Accumulated,
        StepAccumulated,
        MeanStepBackward,
        MeanStepForward,
    }

    public interface IDfsTimeAxis
    {
        TimeAxisType TimeAxisType { get; }
        int NumberOfTimeSteps { get; }
        eumUnit TimeUnit { get; }
    }

    public interface IDfsEqCalendarAxis : IDfsTimeAxis
    {
        DateTime StartDateTime { get; }
    }

    public interface IDfsNonEqCalendarAxis : IDfsTimeAxis
    {
        DateTime StartDateTime { get; }
    }

    public interface IDfsFileInfo
    {
        IDfsTimeAxis TimeAxis { get; }
        float DeleteValueFloat { get; }
        string FileName { get; }
    }

    public interface IDfsSimpleDynamicItemInfo
    {
        string Name { get; }
        eumQuantity Quantity { get; }
        DataValueType ValueType { get; }
    }

    public interface IDfsItemData
    {
        /// <summary>Time of the step from the start, in the unit of the time axis.</summary>
        double Time { get; }
        double TimeInSeconds(IDfsTimeAxis timeAxis);
    }

    /// <summary>A time step of an item stored as T values (float, or double).</summary>
    public interface IDfsItemData<T> : IDfsItemData
    {
        T[] Data { get; }
    }

    public interface IDfsFile : IDisposable
    {
        IList<IDfsSimpleDynamicItemInfo> ItemInfo { get; }
        IDfsFileInfo FileInfo { get; }
        /// <summary>Reads one time step of one item; items are numbered from 1.</summary>
        IDfsItemData ReadItemTimeStep(int itemNumber, int timestepIndex);
    }

    public class DfsParameters
    {
        public List<DHI.Generic.MikeZero.DFS.Converters.DfsConvertToUbg> Converters { get; private set; }

        public DfsParameters()
        {
            Converters = new List<DHI.Generic.MikeZero.DFS.Converters.DfsConvertToUbg>();
        }
    }

    public static class DfsFileFactory
    {
        public static DfsParameters CreateDefaultParameters()
        {
            return new DfsParameters();
        }

        public static IDfsFile DfsGenericOpen(string fileName)
        {
            return DfsGenericOpen(fileName, CreateDefaultParameters());
        }

        /// <summary>
        /// Reads the whole file; the converters of the parameters are applied to each item's values.
        /// </summary>
        public static IDfsFile DfsGenericOpen(string fileName, DfsParameters parameters)
        {
            var file = new DfsFile { FileName = fileName };
            var items = new List<DfsItemInfo>();
            var times = new List<double>();
            var steps = new List<double[]>();
            DfsTimeAxis axis = null;
            foreach (string[] f in TextFormat.Lines(fileName))
            {
                switch (f[0])
                {
                    case "DeleteValue":
                        file.DeleteValue = TextFormat.Number(f[1]);
                        break;
                    case "TimeAxis":
                        var type = (TimeAxisType)Enum.Parse(typeof(TimeAxisType), f[1]);
                        if (type == TimeAxisType.CalendarEquidistant)
                            axis = new DfsEqCalendarAxis();
                        else if (type == TimeAxisType.CalendarNonEquidistant)
                            axis = new DfsNonEqCalendarAxis();
                        else
                            axis = new DfsTimeAxis();
                        axis.TimeAxisType = type;
                        axis.TimeUnit = (eumUnit)TextFormat.Integer(f[2]);
                        if (axis is DfsCalendarAxis)
                            ((DfsCalendarAxis)axis).StartDateTime = TextFormat.Date(f[3]);
                        break;
                    case "Item":
                        items.Add(new DfsItemInfo
                        {
                            Name = f[1],
                            Quantity = TextFormat.Quantity(f[2], f[3]),
                            ValueType = (DataValueType)Enum.Parse(typeof(DataValueType), f[4]),
                            IsDouble = f.Length > 5 && f[5] == "Double",
                        });
                        break;
                    default:
                        times.Add(TextFormat.Number(f[0]));
                        steps.Add(f.Skip(1).Select(TextFormat.Number).ToArray());
                        break;
                }
            }
            axis.Times = times.ToArray();
            file.TimeAxis = axis;
            for (int i = 0; i < items.Count; i++)
            {
                items[i].Values = steps.Select(s => s[i]).ToArray();
                foreach (var converter in parameters.Converters)
                    converter.Convert(items[i], file.DeleteValue);
            }
            file.ItemInfo = items.Cast<IDfsSimpleDynamicItemInfo>().ToList();
            return file;
        }
    }

    internal class DfsTimeAxis : IDfsTimeAxis
    {
        public TimeAxisType TimeAxisType { get; set; }
        public eumUnit TimeUnit { get; set; }
        public double[] Times { get; set; }

        public int NumberOfTimeSteps
        {
            get { return Times.Length; }
        }
    }

    internal class DfsCalendarAxis : DfsTimeAxis
    {
        public DateTime StartDateTime { get; set; }
    }

    internal class DfsEqCalendarAxis : DfsCalendarAxis, IDfsEqCalendarAxis
    {
    }

    internal class DfsNonEqCalendarAxis : DfsCalendarAxis, IDfsNonEqCalendarAxis
    {
    }

    internal class DfsItemInfo : IDfsSimpleDynamicItemInfo
    {
        public string Name { get; set; }
        public eumQuantity Quantity { get; set; }
        public DataValueType ValueType { get; set; }
        public double[] Values { get; set; }
        public bool IsDouble { get; set; }
    }

    internal class DfsItemData<T> : IDfsItemData<T>
    {
        public T[] Data { get; set; }
        public double Time { get; set; }

        public double TimeInSeconds(IDfsTimeAxis timeAxis)
        {
            double seconds;
            // A time unit missing from this stub's small EUM table leaves Time unchanged, so it is
            // returned as if it were seconds; the real EUM library knows many more time units.
            EUMWrapper.eumConvertUnit((int)timeAxis.TimeUnit, Time, 1400, out seconds);
            return seconds;
        }
    }

    internal class DfsFile : IDfsFile, IDfsFileInfo
    {
        public IList<IDfsSimpleDynamicItemInfo> ItemInfo { get; set; }
        public IDfsTimeAxis TimeAxis { get; set; }
        public string FileName { get; set; }
        public double DeleteValue { get; set; }

        public IDfsFileInfo FileInfo
        {
            get { return this; }
        }

        public float DeleteValueFloat
        {
            get { return (float)DeleteValue; }
        }

        public IDfsItemData ReadItemTimeStep(int itemNumber, int timestepIndex)
        {
            var item = (DfsItemInfo)ItemInfo[itemNumber - 1];
            double time = ((DfsTimeAxis)TimeAxis).Times[timestepIndex];
            if (item.IsDouble)
                return new DfsItemData<double> { Time = time, Data = new[] { item.Values[timestepIndex] } };
            return new DfsItemData<float> { Time = time, Data = new[] { (float)item.Values[timestepIndex] } };
        }

        /// <summary>Nothing to release: the whole file is read at open.</summary>
        public void Dispose()
        {
        }
    }
}

namespace DHI.Generic.MikeZero.DFS.Converters
{
    /// <summary>
    /// Converts each item's values, and its unit, from the stored unit to the item's user unit as the
    /// file is read.
    /// </summary>
    public class DfsConvertToUbg
    {
        internal void Convert(DfsItemInfo item, double deleteValue)
        {
            item.Quantity = item.Quantity.ToUserUnit(item.Values, deleteValue);
        }
    }
}
