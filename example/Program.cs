using System;
using System.IO;
using System.Windows.Forms;
using DHI.MHydro.TSPlotManagerUserCtrl;
using DHI.Mike1D.Generic;
using DHI.Mike1D.ResultDataAccess;

/// <summary>
/// The host's part: a Form with a TSPlotCtrl, and one page for each dfs0 or res1d file named on the
/// command line.
/// </summary>
static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        var form = new Form { Text = "TSPlot example", Width = 900, Height = 500 };
        var ctrl = new TSPlotCtrl { Dock = DockStyle.Fill };
        form.Controls.Add(ctrl);
        foreach (string file in args)
        {
            ctrl.AddPage();
            TimeSeriesData tsData;
            if (Path.GetExtension(file).ToLowerInvariant() == ".res1d")
            {
                // Every element of every reach of the first quantity
                var resData = new ResultData();
                resData.Connection.FilePath = new FilePath(file);
                resData.Load(new Diagnostics());
                for (int r = 0; r < resData.Reaches.Count; r++)
                    for (int e = 0; (tsData = ctrl.CreatePlotData(resData, 0, r, e)) != null; e++)
                        ctrl.PlotTimeSeries(tsData, null, false);
            }
            else
            {
                // Every item of a dfs0 file
                for (int i = 1; (tsData = ctrl.CreatePlotData(file, i, false)) != null; i++)
                    ctrl.PlotTimeSeries(tsData, null, false);
            }
        }
        Application.Run(form);
    }
}
