// Part of the stand-ins: reads the dfs0 and res1d stand-in text formats, which share their conventions
// (tab-separated, invariant culture, dates yyyy-MM-dd HH:mm:ss).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using DHI.Generic.MikeZero.EUM;

namespace Stubs
{
    internal static class TextFormat
    {
        /// <summary>The fields of each non-empty line of the file.</summary>
        public static IEnumerable<string[]> Lines(string path)
        {
            return File.ReadAllLines(path).Where(l => l.Trim().Length > 0).Select(l => l.Split('\t'));
        }

        public static double Number(string s)
        {
            return double.Parse(s, CultureInfo.InvariantCulture);
        }

        public static int Integer(string s)
        {
            return int.Parse(s, CultureInfo.InvariantCulture);
        }

        public static DateTime Date(string s)
        {
            return DateTime.ParseExact(s, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>The quantity of an EUM item number and unit number.</summary>
        public static eumQuantity Quantity(string item, string unit)
        {
            return new eumQuantity(Integer(item), Integer(unit));
        }
    }
}
