/*
 * Exercises a plot control hosted in a shown form: it adds, selects and removes pages, renames and
 * closes them through the tab menu, and finds a page from a screen point. It also plots series
 * into each page's tree, grid and chart, applies chart styles, removes tree nodes and copies grid
 * cells. Host builds the form and reaches private fields, handlers and child controls by name
 * through reflection. Parallel runs are turned off because the tests share process-wide state: the
 * clipboard and the list of open forms that Rename searches.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DHI.MHydro.TSPlotManagerUserCtrl;
using Steema.TeeChart;
using Steema.TeeChart.Styles;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A TSPlotCtrl docked in a shown Form, as a host program has it.</summary>
public sealed class Host : IDisposable
{
    /// <summary>
    /// A fixed size gives the tab strip and page bodies real on-screen rectangles for the hit tests
    /// in GetPageAtFindsTabHeaderAndBody.
    /// </summary>
    public readonly Form Form = new Form { Width = 800, Height = 500 };
    /// <summary>
    /// Filling the form makes the control's layout follow the form's size.
    /// </summary>
    public readonly TSPlotCtrl Ctrl = new TSPlotCtrl { Dock = DockStyle.Fill };

    /// <summary>
    /// Showing the form and pumping messages creates the window handles and lays out the tabs
    /// before any test reads tab rectangles or screen coordinates.
    /// </summary>
    public Host()
    {
        Form.Controls.Add(Ctrl);
        Form.Show();
        Application.DoEvents();
    }

    /// <summary>
    /// Disposing the form also disposes the control docked in it, with all its pages.
    /// </summary>
    public void Dispose()
    {
        Form.Dispose();
    }

    /// <summary>
    /// Reads a private instance field by name. A wrong name makes GetField return null, so GetValue
    /// throws; a wrong T fails the cast.
    /// </summary>
    public static T Get<T>(object o, string field)
    {
        return (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
    }

    /// <summary>
    /// Invokes a private handler as an event would, with a null sender and empty args, so the
    /// method must take exactly those two parameters.
    /// </summary>
    public static void Call(object o, string method)
    {
        o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { null, EventArgs.Empty });
    }

    /// <summary>
    /// Searches every descendant of c and takes the first control with that name; if none matches,
    /// indexing the empty result throws.
    /// </summary>
    public static T Find<T>(Control c, string name) where T : Control
    {
        return (T)c.Controls.Find(name, true)[0];
    }

    /// <summary>
    /// All series share file and group, so they land under one group node. The y values sit one
    /// hour apart from 2020-01-01 as OLE dates, and -1 marks a missing value: y = (1.5, -1, 2.5)
    /// gives points at 00:00, 01:00 and 02:00, the middle one null.
    /// </summary>
    public static TimeSeriesData Series(string name, int index, params double[] y)
    {
        return new TimeSeriesData
        {
            FilePath = "/data/levels.dfs0", Group = "Water Level", Name = name, Index = index, Unit = "m", NullValue = -1,
            XValues = y.Select((v, i) => new DateTime(2020, 1, 1).AddHours(i).ToOADate()).ToArray(), YValues = y,
        };
    }
}

/// <summary>
/// Each test builds its own Host, so no page, tab or handler carries over between tests.
/// </summary>
public class CtrlTests
{
    [Fact]
    public void PagesAreAddedSelectedAndRemoved()
    {
        using (var h = new Host())
        {
            int changed = 0;
            var removed = new List<List<TimeSeriesData>>();
            h.Ctrl.SelectedPageChanged += (s, e) => changed++;
            h.Ctrl.PageRemoved += (s, e) => removed.Add(e.TSList);
            // Each AddPage selects the new page and raises SelectedPageChanged, so three pages
            // give three events, and titles count up from 1.
            TSPlotPage a = h.Ctrl.AddPage(), b = h.Ctrl.AddPage(), c = h.Ctrl.AddPage();
            Assert.Equal(new[] { "TSPlot-1", "TSPlot-2", "TSPlot-3" }, h.Ctrl.Pages.Select(p => p.Title));
            Assert.Same(c, h.Ctrl.SelectedPage);
            Assert.Equal(3, changed);

            // Selecting a tab selects its page
            Host.Get<TabControl>(h.Ctrl, "tabTSCtrl").SelectedIndex = 1;
            Assert.Same(b, h.Ctrl.SelectedPage);

            // The page that followed is selected, else the new last one
            h.Ctrl.RemovePage(b);
            // The change count is 5: the tab click raised the fourth event and removing b raised
            // the fifth. The selected tab must be the one hosting c, and PageRemoved hands over
            // the removed page's list.
            Assert.Same(c, h.Ctrl.SelectedPage);
            Assert.Equal(5, changed);
            Assert.Same(c.Parent, Host.Get<TabControl>(h.Ctrl, "tabTSCtrl").SelectedTab);
            Assert.Same(b.TSList, removed.Last());
            // c is now last, so removing it falls back to the new last page, a.
            h.Ctrl.RemovePage(c);
            Assert.Same(a, h.Ctrl.SelectedPage);

            // Only a is left, so the removed count reaches 3 and the last event carries a null
            // list.
            h.Ctrl.RemoveAllPages();
            Assert.Null(h.Ctrl.SelectedPage);
            Assert.Empty(h.Ctrl.Pages);
            Assert.Equal(3, removed.Count);
            Assert.Null(removed.Last());
            // The title counter keeps counting after pages are removed, so the next page is number
            // 4 rather than 1.
            Assert.Equal("TSPlot-4", h.Ctrl.AddPage().Title);
        }
    }

    [Fact]
    public void TabMenuClosesAndRenames()
    {
        using (var h = new Host())
        {
            h.Ctrl.AddPage();
            TSPlotPage b = h.Ctrl.AddPage();
            // Rename is armed before the click because the click returns only once the dialog it
            // opens is closed; the menu acts on the selected page, b.
            Rename("Levels", true);
            Host.Get<ToolStripMenuItem>(h.Ctrl, "MenuItemRename").PerformClick();
            Assert.Equal("Levels", b.Title);
            Assert.Equal("Levels", Host.Get<TabControl>(h.Ctrl, "tabTSCtrl").TabPages[1].Text);
            // Cancelling the dialog leaves the previous title in place.
            Rename("Other", false);
            Host.Get<ToolStripMenuItem>(h.Ctrl, "MenuItemRename").PerformClick();
            Assert.Equal("Levels", b.Title);

            // Close removes the selected page, b, leaving only the first page.
            Host.Get<ToolStripMenuItem>(h.Ctrl, "MenuItemClose").PerformClick();
            Assert.Equal(new[] { "TSPlot-1" }, h.Ctrl.Pages.Select(p => p.Title));
            h.Ctrl.AddPage();
            Host.Get<ToolStripMenuItem>(h.Ctrl, "MenuItemCloseAll").PerformClick();
            Assert.Empty(h.Ctrl.Pages);
        }
    }

    /// <summary>
    /// Polls every 50 ms on the UI thread for an open rename dialog. Ticks before it appears return
    /// early; once found, the timer is disposed so later ticks don't act again, the title is typed
    /// and the accept or cancel button is clicked.
    /// </summary>
    private static void Rename(string title, bool ok)
    {
        var timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            RenameForm dlg = Application.OpenForms.OfType<RenameForm>().FirstOrDefault();
            if (dlg == null)
                return;
            timer.Dispose();
            dlg.PageTitle = title;
            (ok ? dlg.AcceptButton : dlg.CancelButton).PerformClick();
        };
        timer.Start();
    }

    [Fact]
    public void GetPageAtFindsTabHeaderAndBody()
    {
        using (var h = new Host())
        {
            TSPlotPage a = h.Ctrl.AddPage(), b = h.Ctrl.AddPage();
            var tabs = Host.Get<TabControl>(h.Ctrl, "tabTSCtrl");
            // GetPageAt takes screen coordinates, so the first tab's header rectangle is converted
            // to screen space and nudged 5 pixels inside it.
            Point header = tabs.RectangleToScreen(tabs.GetTabRect(0)).Location + new Size(5, 5);
            Assert.Same(a, h.Ctrl.GetPageAt(header.X, header.Y));
            // b is selected, so its body is visible and a point 50 pixels into it belongs to b.
            Point body = b.Parent.RectangleToScreen(b.Parent.ClientRectangle).Location + new Size(50, 50);
            Assert.Same(b, h.Ctrl.GetPageAt(body.X, body.Y));
            // A point 20 pixels above and left of the form's client area lies outside the control,
            // so no page is found.
            Point outside = h.Form.RectangleToScreen(h.Form.ClientRectangle).Location + new Size(-20, -20);
            Assert.Null(h.Ctrl.GetPageAt(outside.X, outside.Y));
        }
    }

    [Fact]
    public void PlottedSeriesFillTreeTableAndChart()
    {
        using (var h = new Host())
        {
            // A null series creates no page.
            h.Ctrl.PlotTimeSeries(null, null, true);
            Assert.Empty(h.Ctrl.Pages);
            TimeSeriesData s1 = Host.Series("Gauge A", 0, 1.5, -1, 2.5), s2 = Host.Series("Gauge B", 1, 3, 4, 5);
            h.Ctrl.PlotTimeSeries(s1, new TimeSeriesStyle { UseTitle = true, Title = "A", LineColor = Color.Red, LineWidth = 3, LineStyle = DashStyle.Dash }, true);
            h.Ctrl.PlotTimeSeries(s2, new TimeSeriesStyle { UseSecondAxis = true, ShowPointer = true, PointerSize = 4, PointerStyle = PointerStyles.Circle }, false);
            TSPlotPage page = h.Ctrl.SelectedPage;
            // Both plots end on the same page, kept in plotting order.
            Assert.Equal(new[] { s1, s2 }, page.TSList);

            var tree = Host.Find<TreeView>(page, "treeTS");
            // Tree nodes are keyed by file path and then group, while the file node shows only the
            // file name without folder or extension.
            TreeNode group = tree.Nodes["/data/levels.dfs0"].Nodes["Water Level"];
            Assert.Equal("levels", tree.Nodes[0].Text);
            Assert.Equal(new[] { "Gauge A", "Gauge B" }, group.Nodes.Cast<TreeNode>().Select(n => n.Text));

            // The selected series alone, then all series of the group, null values left blank
            var grid = Host.Find<DataGridView>(page, "gridTS");
            // One time column plus the selected series gives 2 columns; selecting the group shows
            // both series, giving 3.
            Assert.Equal(2, grid.ColumnCount);
            tree.SelectedNode = group;
            Assert.Equal(3, grid.ColumnCount);
            // The -1 value equals the series' NullValue, so its cell stays empty; row 1's time is
            // the start plus one hour.
            Assert.Equal(new object[] { 1.5, null, 2.5 }, Enumerable.Range(0, 3).Select(i => grid[1, i].Value));
            Assert.Equal(new DateTime(2020, 1, 1, 1, 0, 0), grid[0, 1].Value);

            var chart = Host.Find<TChart>(page, "tChart");
            Line l1 = chart.Series[0], l2 = chart.Series[1];
            // The chart drops the null point, so the line holds only the first and third of the
            // three points.
            Assert.Equal(new[] { s1.XValues[0], s1.XValues[2] }, l1.XValues);
            Assert.Equal(new[] { 1.5, 2.5 }, l1.YValues);
            Assert.True(l1.XValues.DateTime);
            // With UseTitle the given title is used. Without it the title is built as name plus
            // unit in brackets, and UseSecondAxis puts the line on the right axis.
            Assert.Equal(new object[] { "A", Color.Red, 3, DashStyle.Dash, VerticalAxis.Left }, new object[] { l1.Title, l1.Color, l1.LinePen.Width, l1.LinePen.Style, l1.VertAxis });
            Assert.Equal(new object[] { "Gauge B [m]", VerticalAxis.Right, true, 4, PointerStyles.Circle }, new object[] { l2.Title, l2.VertAxis, l2.Pointer.Visible, l2.Pointer.VertSize, l2.Pointer.Style });

            // Plotting again updates the series in place
            h.Ctrl.PlotTimeSeries(Host.Series("Gauge A", 0, 7), new TimeSeriesStyle { ShowLine = false }, false);
            // The new data matches s1 on file, group, name and index, so the existing line is
            // refilled rather than added. Its title falls back to the default because the new
            // style has no UseTitle.
            Assert.Equal(2, chart.Series.Count);
            Assert.Equal(new[] { 7.0 }, l1.YValues);
            Assert.Equal(new object[] { "Gauge A [m]", false }, new object[] { l1.Title, l1.LinePen.Visible });
            // The style is looked up by those same fields, so s1 finds the style of the later
            // plot, and an unplotted series gives null.
            Assert.False(page.GetTimeSeriesStyle(s1).ShowLine);
            Assert.Null(page.GetTimeSeriesStyle(Host.Series("Gauge C", 0)));
        }
    }

    [Fact]
    public void ChartStyleIsApplied()
    {
        using (var h = new Host())
        {
            TSPlotPage page = h.Ctrl.AddPage();
            var chart = Host.Find<TChart>(page, "tChart");
            // Defaults before any style change: no header, legend visible at the bottom.
            Assert.Equal(new object[] { false, true, LegendAlignments.Bottom }, new object[] { chart.Header.Visible, chart.Legend.Visible, chart.Legend.Alignment });
            TSChartStyle style = page.ChartStyle;
            style.ShowTitle = true;
            style.Title = "Levels";
            style.ShowLegend = false;
            style.LegendAlign = LegendAlignments.Right;
            style.LegendTSColor = true;
            style.ShowXLabel = true;
            style.XLabel = "Time";
            style.ShowYLabel = true;
            style.YLabel = "Level";
            style.ShowYSecondLabel = true;
            style.YSecondLabel = "Flow";
            page.RefreshChartStyle();
            Assert.Equal(new object[] { true, "Levels", false, LegendAlignments.Right, true }, new object[] { chart.Header.Visible, chart.Header.Text, chart.Legend.Visible, chart.Legend.Alignment, chart.Legend.FontSeriesColor });
            // Only axes whose label is switched on show a title; all three are on here, read in
            // bottom, left, right order.
            Assert.Equal(new[] { "Time", "Level", "Flow" }, new[] { chart.Axes.Bottom, chart.Axes.Left, chart.Axes.Right }.Where(a => a.Title.Visible).Select(a => a.Title.Text));

            page.ShowChartOnly = true;
            Assert.False(Host.Find<TreeView>(page, "treeTS").Visible);
        }
    }

    [Fact]
    public void TreeRemovesItemsAndGroups()
    {
        using (var h = new Host())
        {
            var removed = new List<List<TimeSeriesData>>();
            h.Ctrl.TimeSeriesRemoved += (s, e) => removed.Add(e.TSList);
            TimeSeriesData s1 = Host.Series("Gauge A", 0, 1), s2 = Host.Series("Gauge B", 0, 2), s3 = Host.Series("Gauge C", 0, 3);
            // A different group puts s3 under its own group node, beside Water Level.
            s3.Group = "Discharge";
            foreach (var s in new[] { s1, s2, s3 })
                h.Ctrl.PlotTimeSeries(s, null, false);
            TSPlotPage page = h.Ctrl.SelectedPage;
            var tree = Host.Find<TreeView>(page, "treeTS");
            var grid = Host.Find<DataGridView>(page, "gridTS");
            var chart = Host.Find<TChart>(page, "tChart");

            // Remove item
            tree.SelectedNode = tree.Nodes[0].Nodes["Water Level"].Nodes[0];
            // The handler removes the selected series and raises TimeSeriesRemoved once, carrying
            // the page's list after removal.
            Host.Call(page, "OnRemoveTSNode");
            Assert.Equal(new[] { s2, s3 }, page.TSList);
            Assert.Same(page.TSList, removed.Single());
            Assert.Equal(new[] { "Gauge B [m]", "Gauge C [m]" }, chart.Series.Select(l => l.Title));
            // Grid headers put the unit on a second line, and column 1 now holds Gauge B.
            Assert.Equal("Gauge B\r\n[m]", grid.Columns[1].HeaderText);

            // Remove item(s)
            tree.SelectedNode = tree.Nodes[0].Nodes["Discharge"];
            // Removing a group drops its series, raises the event again and deletes the emptied
            // group node.
            Host.Call(page, "OnRemoveTSGroup");
            Assert.Equal(new[] { s2 }, page.TSList);
            Assert.Equal(2, removed.Count);
            Assert.Single(chart.Series);
            Assert.Equal(new[] { "Water Level" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
        }
    }

    [Fact]
    public void TableCopiesSelectedCells()
    {
        using (var h = new Host())
        {
            h.Ctrl.PlotTimeSeries(Host.Series("Gauge A", 0, 1.5, 2.5), null, true);
            TSPlotPage page = h.Ctrl.SelectedPage;
            var grid = Host.Find<DataGridView>(page, "gridTS");
            // Clearing the default selection makes the copy hold exactly the two value cells.
            grid.ClearSelection();
            grid[1, 0].Selected = true;
            grid[1, 1].Selected = true;
            Host.Get<ToolStripMenuItem>(page, "miCopyData").PerformClick();
            // Carriage returns and trailing whitespace are stripped so the check does not depend
            // on line endings or a final newline.
            Assert.Equal("1.5\n2.5", Clipboard.GetText().Replace("\r", "").Trim());
        }
    }
}
