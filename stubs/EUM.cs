// Stand-in for the maker's EUM library (DHI.Generic.MikeZero), which can't be had here. It holds a
// small table of its own of items and units and converts between them for real.
using System;
using System.Collections.Generic;
using System.Linq;

namespace DHI.Generic.MikeZero
{
    /// <summary>An EUM item number.</summary>
    public enum eumItem
    {
    }

    /// <summary>An EUM unit number.</summary>
    public enum eumUnit
    {
    }

    /// <summary>
    /// Items, units and conversions of this stand-in's own table.
    /// </summary>
    public static class EUMWrapper
    {
        // Item number: description and allowed units; the first unit is the item's user unit.
        private static readonly Dictionary<int, Tuple<string, int[]>> Items = new Dictionary<int, Tuple<string, int[]>>
        {
            { 100000, Tuple.Create("Water Level", new[] { 1000, 1001 }) },
            { 100001, Tuple.Create("Discharge", new[] { 1800 }) },
            { 100143, Tuple.Create("Chainage", new[] { 1000, 1001 }) },
            { 100212, Tuple.Create("Time", new[] { 1400, 1401, 1402, 1403 }) },
        };

        // Unit number: abbreviation and factor to the base unit of its dimension.
        private static readonly Dictionary<int, Tuple<string, double>> Units = new Dictionary<int, Tuple<string, double>>
        {
            { 1000, Tuple.Create("m", 1.0) },
            { 1001, Tuple.Create("cm", 0.01) },
            { 1400, Tuple.Create("sec", 1.0) },
            { 1401, Tuple.Create("min", 60.0) },
            { 1402, Tuple.Create("hour", 3600.0) },
            { 1403, Tuple.Create("day", 86400.0) },
            { 1800, Tuple.Create("m^3/s", 1.0) },
        };

        internal static string GetItemDescription(int item)
        {
            return Items.ContainsKey(item) ? Items[item].Item1 : string.Empty;
        }

        public static eumUnit[] GetItemAllowedUnits(eumItem item)
        {
            return Items.ContainsKey((int)item) ? Items[(int)item].Item2.Cast<eumUnit>().ToArray() : new eumUnit[0];
        }

        public static bool eumGetItemUnitSeq(int item, int seq, out int unit, out string abbreviation)
        {
            unit = 0;
            abbreviation = string.Empty;
            if (!Items.ContainsKey(item) || seq < 1 || seq > Items[item].Item2.Length)
                return false;
            unit = Items[item].Item2[seq - 1];
            return eumGetUnitAbbreviation(unit, out abbreviation);
        }

        public static bool eumGetItemUserUnit(int item, out int unit)
        {
            string abbreviation;
            return eumGetItemUnitSeq(item, 1, out unit, out abbreviation);
        }

        public static bool eumGetUnitAbbreviation(int unit, out string abbreviation)
        {
            abbreviation = Units.ContainsKey(unit) ? Units[unit].Item1 : string.Empty;
            return Units.ContainsKey(unit);
        }

        public static bool eumConvertUnit(int fromUnit, double value, int toUnit, out double result)
        {
            result = value;
            if (!Units.ContainsKey(fromUnit) || !Units.ContainsKey(toUnit))
                return false;
            result = value * Units[fromUnit].Item2 / Units[toUnit].Item2;
            return true;
        }

        public static bool eumConvertToUserUnit(int item, int unit, double value, out double result)
        {
            int userUnit;
            result = value;
            return eumGetItemUserUnit(item, out userUnit) && eumConvertUnit(unit, value, userUnit, out result);
        }

        /// <summary>Converts the first count values in place; delete values stay as they are.</summary>
        public static bool eumConvertItemArrayToUserUnitD(int item, int unit, double[] values, int count, double deleteValue)
        {
            int userUnit;
            if (!eumGetItemUserUnit(item, out userUnit))
                return false;
            for (int i = 0; i < count; i++)
            {
                if (values[i] != deleteValue)
                    eumConvertUnit(unit, values[i], userUnit, out values[i]);
            }
            return true;
        }
    }
}

namespace DHI.Generic.MikeZero.EUM
{
    /// <summary>
    /// An EUM item together with the unit its values are in.
    /// </summary>
    public class eumQuantity
    {
        public eumQuantity(int item, int unit)
        {
            ItemInt = item;
            UnitInt = unit;
        }

        public int ItemInt { get; private set; }

        internal int UnitInt { get; private set; }

        public string ItemDescription
        {
            get { return EUMWrapper.GetItemDescription(ItemInt); }
        }

        public string UnitAbbreviation
        {
            get
            {
                string s;
                EUMWrapper.eumGetUnitAbbreviation(UnitInt, out s);
                return s;
            }
        }

        /// <summary>
        /// Converts the values in place to the item's user unit, leaving delete values alone, and gives
        /// the quantity in that unit.
        /// </summary>
        internal eumQuantity ToUserUnit(double[] values, double deleteValue)
        {
            int userUnit;
            if (EUMWrapper.eumConvertItemArrayToUserUnitD(ItemInt, UnitInt, values, values.Length, deleteValue) && EUMWrapper.eumGetItemUserUnit(ItemInt, out userUnit))
                return new eumQuantity(ItemInt, userUnit);
            return this;
        }
    }
}
