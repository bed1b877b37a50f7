// Stand-in for the maker's 1D result library (DHI.Mike1D.Generic, DHI.Mike1D.ResultDataAccess), which
// can't be had here. It reads the res1d text format of the README.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DHI.Generic.MikeZero.EUM;
using DHI.Mike1D.Generic;
using Stubs;

namespace DHI.Mike1D.Generic
{
    public enum TimeValueType
    {
        Instantaneous,
        Accumulated,
        StepAccumulated,
        MeanStepBackward,
        MeanStepForward,
    }

    public class FilePath
    {
        public FilePath(string path)
        {
            FullFilePath = Path.GetFullPath(path);
        }

        public string FullFilePath { get; private set; }
    }

    /// <summary>Collects the problems met while loading; this stand-in throws instead.</summary>
    public class Diagnostics
    {
    }

    public static class ArrayExtensions
    {
        public static double[] ToDoubleArray(this IEnumerable<double> values)
        {
            return values.ToArray();
        }
    }
}

namespace DHI.Mike1D.ResultDataAccess
{
    public interface IQuantity
    {
        eumQuantity EumQuantity { get; }
        string Description { get; }
        TimeValueType TimeValueType { get; }
    }

    public interface IDataItem
    {
        IQuantity Quantity { get; }
        /// <summary>Grid point positions of the elements.</summary>
        int[] IndexList { get; }
        /// <summary>The values of one element over time.</summary>
        IEnumerable<double> CreateTimeSeriesData(int elementIndex);
    }

    public interface IRes1DReach
    {
        string Name { get; }
        IList<GridPoint> GridPoints { get; }
        IDataItem GetDataItem(IQuantity quantity);
        LocationSpan LocationSpan();
        double StartChaiange();
    }

    public interface IResultData
    {
        IList<IQuantity> Quantities { get; }
        IList<IRes1DReach> Reaches { get; }
        IList<DateTime> TimesList { get; }
        double DeleteValue { get; }
        Connection Connection { get; }
    }

    public class GridPoint
    {
        public double Chainage { get; set; }
    }

    public class LocationSpan
    {
        public double StartChainage { get; set; }
        public double EndChainage { get; set; }

        public bool ContainsChainage(double chainage)
        {
            return chainage >= StartChainage && chainage <= EndChainage;
        }
    }

    public class Connection
    {
        public FilePath FilePath { get; set; }
        public string BridgeName { get; set; }
    }

    public class ResultDataParameters
    {
        /// <summary>True to convert values to the user unit of their item as they are loaded.</summary>
        public bool UseUbgUnits { get; set; }
    }

    public class ResultData : IResultData
    {
        public ResultData()
        {
            Parameters = new ResultDataParameters();
            Connection = new Connection();
            Quantities = new List<IQuantity>();
            Reaches = new List<IRes1DReach>();
            TimesList = new List<DateTime>();
        }

        public ResultDataParameters Parameters { get; private set; }
        public Connection Connection { get; private set; }
        public IList<IQuantity> Quantities { get; private set; }
        public IList<IRes1DReach> Reaches { get; private set; }
        public IList<DateTime> TimesList { get; private set; }
        public double DeleteValue { get; private set; }

        /// <summary>Reads the file at Connection.FilePath.</summary>
        public void Load(Diagnostics diagnostics)
        {
            Res1DReach reach = null;
            DataItem item = null;
            foreach (string[] f in TextFormat.Lines(Connection.FilePath.FullFilePath))
            {
                switch (f[0])
                {
                    case "DeleteValue":
                        DeleteValue = TextFormat.Number(f[1]);
                        break;
                    case "Quantity":
                        Quantities.Add(new Quantity
                        {
                            Description = f[1],
                            EumQuantity = TextFormat.Quantity(f[2], f[3]),
                            TimeValueType = (TimeValueType)Enum.Parse(typeof(TimeValueType), f[4]),
                        });
                        break;
                    case "Time":
                        TimesList.Add(TextFormat.Date(f[1]));
                        break;
                    case "Reach":
                        reach = new Res1DReach { Name = f[1] };
                        foreach (string s in f.Skip(2))
                            reach.GridPoints.Add(new GridPoint { Chainage = TextFormat.Number(s) });
                        Reaches.Add(reach);
                        break;
                    case "Data":
                        item = new DataItem
                        {
                            Quantity = Quantities[TextFormat.Integer(f[1])],
                            IndexList = f.Skip(2).Select(TextFormat.Integer).ToArray(),
                        };
                        reach.DataItems.Add(item);
                        break;
                    default:
                        item.Values.Add(f.Select(TextFormat.Number).ToArray());
                        break;
                }
            }

            if (Parameters.UseUbgUnits)
            {
                foreach (Quantity q in Quantities)
                {
                    eumQuantity converted = q.EumQuantity;
                    foreach (var row in Reaches.SelectMany(r => ((Res1DReach)r).DataItems).Where(d => d.Quantity == q).SelectMany(d => d.Values))
                        converted = q.EumQuantity.ToUserUnit(row, DeleteValue);
                    q.EumQuantity = converted;
                }
            }
        }
    }

    internal class Quantity : IQuantity
    {
        public eumQuantity EumQuantity { get; set; }
        public string Description { get; set; }
        public TimeValueType TimeValueType { get; set; }
    }

    internal class DataItem : IDataItem
    {
        public DataItem()
        {
            Values = new List<double[]>();
        }

        public IQuantity Quantity { get; set; }
        public int[] IndexList { get; set; }
        /// <summary>One row a time step, one value an element.</summary>
        public List<double[]> Values { get; private set; }

        public IEnumerable<double> CreateTimeSeriesData(int elementIndex)
        {
            return Values.Select(row => row[elementIndex]);
        }
    }

    internal class Res1DReach : IRes1DReach
    {
        public Res1DReach()
        {
            GridPoints = new List<GridPoint>();
            DataItems = new List<DataItem>();
        }

        public string Name { get; set; }
        public IList<GridPoint> GridPoints { get; private set; }
        public List<DataItem> DataItems { get; private set; }

        public IDataItem GetDataItem(IQuantity quantity)
        {
            return DataItems.FirstOrDefault(d => d.Quantity == quantity);
        }

        public LocationSpan LocationSpan()
        {
            return new LocationSpan { StartChainage = GridPoints[0].Chainage, EndChainage = GridPoints[GridPoints.Count - 1].Chainage };
        }

        public double StartChaiange()
        {
            return GridPoints[0].Chainage;
        }
    }
}
