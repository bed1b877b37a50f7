/*
 * Checks how the plot control's CreatePlotData turns dfs0 and res1d files into plot series. It
 * covers calendar and relative time axes, unit conversion, lookup by index or by name and
 * chainage, and null results for absent files, items or data. Each test writes its own files to
 * the temp folder through Write, then reads them back through the control, which is never shown.
 */
using System;
using System.IO;
using System.Linq;
using DHI.Generic.MikeZero.DFS;
using DHI.MHydro.TSPlotManagerUserCtrl;
using DHI.Mike1D.Generic;
using DHI.Mike1D.ResultDataAccess;
using Xunit;

public class FileTests
{
    /// <summary>
    /// Both file builders start their time axes here, and expected dates are derived from it.
    /// </summary>
    private static readonly DateTime Start = new DateTime(2020, 1, 1);
    private readonly TSPlotCtrl _Ctrl = new TSPlotCtrl();

    /// <summary>Writes lines, tab-separated fields written as '|', into a temporary file.</summary>
    private static string Write(string extension, params string[] lines)
    {
        // A new GUID per call gives every file its own name, so tests never read each other's
        // files.
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
        File.WriteAllLines(path, lines.Select(l => l.Replace('|', '\t')));
        return path;
    }

    private static string Dfs0(string axis, string unit)
    {
        // Two items, Level then Flow, over two time steps at raw times 0 and 1.5. Level holds 120
        // and then the delete value; Flow holds 3.5 and then 4. Only the axis kind and its unit
        // change between tests.
        return Write(".dfs0", "DeleteValue|-1E-35", "TimeAxis|" + axis + "|" + unit + "|2020-01-01 00:00:00",
            "Item|Level|100000|1001|Instantaneous", "Item|Flow|100001|1800|MeanStepBackward", "0|120|3.5", "1.5|-1E-35|4");
    }

    [Fact]
    public void Dfs0CalendarAxisGivesDates()
    {
        string path = Dfs0("CalendarNonEquidistant", "1402");
        // Items are numbered from 1, so item 2 is Flow; the raw time 1.5 lands 90 minutes after
        // the start.
        TimeSeriesData d = _Ctrl.CreatePlotData(path, 2, false);
        Assert.Equal(new[] { Start.ToOADate(), Start.AddMinutes(90).ToOADate() }, d.XValues);
        Assert.Equal(new[] { 3.5, 4 }, d.YValues);
        Assert.True(d.XisTime);
        // Group comes from the item's quantity, not its name. The delete value comes back rounded
        // to float precision, and a calendar axis has no x unit.
        Assert.Equal(new object[] { "", "Discharge", "Flow", "m^3/s", DataValueType.MeanStepBackward, (double)-1E-35f, path },
            new object[] { d.XUnit, d.Group, d.Name, d.Unit, d.TSType, d.NullValue, d.FilePath });

        // An item stored as double values
        path = Write(".dfs0", "DeleteValue|-1E-35", "TimeAxis|CalendarEquidistant|1400|2020-01-01 00:00:00",
            "Item|Level|100000|1000|Instantaneous|Double", "0|1.1", "60|1.2");
        Assert.Equal(new[] { 1.1, 1.2 }, _Ctrl.CreatePlotData(path, 1, false).YValues);
    }

    [Fact]
    public void Dfs0RelativeAxisGivesTimesInUserUnit()
    {
        TimeSeriesData d = _Ctrl.CreatePlotData(DfsFileFactory.DfsGenericOpen(Dfs0("TimeNonEquidistant", "1402")), 1);
        // On a relative axis the raw times 0 and 1.5 become 0 and 5400 seconds, and the
        // equidistant axis gives the same values.
        Assert.Equal(new[] { 0, 5400.0 }, d.XValues);
        Assert.Equal(new object[] { false, "sec" }, new object[] { d.XisTime, d.XUnit });
        Assert.Equal(new[] { 0, 5400.0 }, _Ctrl.CreatePlotData(Dfs0("TimeEquidistant", "1402"), 1, false).XValues);

        // A unit that isn't a time unit keeps its raw times and abbreviation
        d = _Ctrl.CreatePlotData(Dfs0("TimeNonEquidistant", "1000"), 1, false);
        Assert.Equal(new[] { 0, 1.5 }, d.XValues);
        Assert.Equal("m", d.XUnit);
    }

    [Fact]
    public void Dfs0ItemByNameWithUbgConversion()
    {
        string path = Dfs0("CalendarEquidistant", "1400");
        // Without conversion Level keeps its stored 120 cm. With conversion it reads 1.2 m, while
        // the delete value passes through unchanged, so both are compared as floats.
        TimeSeriesData d = _Ctrl.CreatePlotData(path, "Level", false);
        Assert.Equal(new object[] { 120.0, "cm" }, new object[] { d.YValues[0], d.Unit });
        d = _Ctrl.CreatePlotData(path, "Level", true);
        Assert.Equal(new[] { 1.2f, -1E-35f }, d.YValues.Select(v => (float)v));
        Assert.Equal("m", d.Unit);
    }

    [Fact]
    public void Dfs0GivesNullForMissingFileOrItem()
    {
        IDfsFile file = DfsFileFactory.DfsGenericOpen(Dfs0("CalendarEquidistant", "1400"));
        Assert.Null(_Ctrl.CreatePlotData((IDfsFile)null, 1));
        // Item numbers 0 and 3 fall outside 1 to 2, and no item is named Depth, so each gives
        // null.
        Assert.Null(_Ctrl.CreatePlotData(file, 0));
        Assert.Null(_Ctrl.CreatePlotData(file, 3));
        Assert.Null(_Ctrl.CreatePlotData(file, "Depth"));
    }

    /// <summary>
    /// The unit flag must be set before Load because it applies while the file is read.
    /// </summary>
    private static ResultData Load(string path, bool useUbg)
    {
        var data = new ResultData();
        data.Parameters.UseUbgUnits = useUbg;
        data.Connection.FilePath = new FilePath(path);
        data.Load(new Diagnostics());
        return data;
    }

    private static string Res1d()
    {
        // Two quantities, two time steps and two reaches whose names differ only in case.
        return Write(".res1d", "DeleteValue|-1E-35", "Quantity|Water Level|100000|1001|Instantaneous", "Quantity|Discharge|100001|1800|MeanStepBackward",
            "Time|2020-01-01 00:00:00", "Time|2020-01-01 01:00:00",
            "Reach|River|1000|1500|2000", "Data|0|0|2", "110|120", "-1E-35|121",
            "Reach|RIVER|0|1000.008", "Data|0|1", "99", "98", "Data|1|0", "5", "6");
    }

    [Fact]
    public void Res1dByIndex()
    {
        string path = Res1d();
        TimeSeriesData d = _Ctrl.CreatePlotData(path, 0, 0, 1, false);
        Assert.Equal(new[] { Start.ToOADate(), Start.AddHours(1).ToOADate() }, d.XValues);
        Assert.Equal(new[] { 120.0, 121 }, d.YValues);
        // Series are named as reach and chainage, and FilePath holds the full path.
        Assert.Equal(new object[] { "River, 2000", "m", "Water Level", TimeValueType.Instantaneous, Path.GetFullPath(path), 0 },
            new object[] { d.Name, d.Unit, d.Group, d.TSType1D, d.FilePath, d.Index });

        // Values converted to the user unit as the file is read
        d = _Ctrl.CreatePlotData(path, 0, 0, 0, true);
        // Element 0 holds 110 and the delete value; conversion turns 110 into 1.1 and leaves the
        // delete value as is.
        Assert.Equal(new[] { 1.1, -1E-35 }, d.YValues);
    }

    [Fact]
    public void Res1dByReachNameAndChainage()
    {
        ResultData data = Load(Res1d(), false);
        // Both reaches hold chainage 1000, ordered by start chainage
        TimeSeriesData d = _Ctrl.CreatePlotData(data, 0, "river", 1000.005, 1);
        // A lower-case name and a chainage 0.005 away still match a point at 1000.
        Assert.Equal(new object[] { "River, 1000", 110.0, 1 }, new object[] { d.Name, d.YValues[0], d.Index });
        d = _Ctrl.CreatePlotData(data, 0, "River", 1000, 7);
        Assert.Equal(new object[] { "RIVER, 1000", 99.0 }, new object[] { d.Name, d.YValues[0] });
        Assert.Equal(1, _Ctrl.CreatePlotData(data, 0, 0, 0).Index);
    }

    [Fact]
    public void Res1dGivesNullForMissingData()
    {
        ResultData data = Load(Res1d(), false);
        // Each call asks for a combination the file lacks or for no data at all, and gets null
        // instead of an exception.
        Assert.Null(_Ctrl.CreatePlotData((IResultData)null, 0, 0, 0));
        Assert.Null(_Ctrl.CreatePlotData(data, 2, 0, 0));
        Assert.Null(_Ctrl.CreatePlotData(data, 0, 2, 0));
        Assert.Null(_Ctrl.CreatePlotData(data, 0, 0, 2));
        Assert.Null(_Ctrl.CreatePlotData(data, 1, 0, 0));
        Assert.Null(_Ctrl.CreatePlotData(data, 0, "River", 1200, 0));
        Assert.Null(_Ctrl.CreatePlotData(data, 0, "Creek", 1000, 0));
    }
}
