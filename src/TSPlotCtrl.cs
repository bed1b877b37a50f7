using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Steema.TeeChart.Styles;

using DHI.Generic.MikeZero;
using DHI.Generic.MikeZero.DFS;
using DHI.Mike1D.Generic;
using DHI.Mike1D.ResultDataAccess;


namespace DHI.MHydro.TSPlotManagerUserCtrl
{
    /// <summary>
    /// The 'TSPlotCtrl' class handles showing of time series on multiple 'TSPlotPage'.
    /// </summary>
    public class TSPlotCtrl : UserControl
    {
        #region Fields, properties and events
        /// <summary>
        /// Counter for default page titles. It is only ever incremented, also across
        /// RemoveAllPages, so this control never hands out the same default title twice.
        /// </summary>
        private int _NextPageIndex;
        /// <summary>
        /// Position of the selected page in Pages, or -1 when no page is selected. After
        /// construction, only the SelectedPage setter and RemovePage write it.
        /// </summary>
        private int _SelectedIndex;

        /// <summary>
        /// A list of time series pages.
        /// </summary>
        public List<TSPlotPage> Pages { get; private set; }

        /// <summary>
        /// Event called after the selected page has been changed.
        /// </summary>
        public event EventHandler SelectedPageChanged;

        /// <summary>
        /// Event is called when a time series is removed. It holds data about the time series of the removed page.
        /// </summary>
        public event EventHandler<TSPlotEventArgs> TimeSeriesRemoved;

        /// <summary>
        /// Event is called when a page is closed. 
        /// </summary>
        public event EventHandler<TSPlotEventArgs> PageRemoved;
        #endregion // Fields, properties and events

        #region Constructors
        /// <summary>
        /// Creates a new instance of the 'TSPlotCtrl' class.
        /// </summary>
        public TSPlotCtrl()
        {
            InitializeComponent();
            Pages = new List<TSPlotPage>();
            // Starting at 1 makes the first default title "TSPlot-1".
            _NextPageIndex = 1;
            _SelectedIndex = -1;
        }
        #endregion // Constructors

        #region Public methods
        /// <summary>
        /// Adds a new page.
        /// </summary>
        /// <returns>A reference to the new page.</returns>
        public TSPlotPage AddPage()
        {
            // Add page
            TSPlotPage page = new TSPlotPage(this, string.Format("TSPlot-{0}", _NextPageIndex++));
            // The page must be in Pages and the tab's Tag must be set before the tab is selected.
            // Selecting raises SelectedIndexChanged, and its handler resolves tab.Tag through
            // Pages.
            Pages.Add(page);

            // Add tab
            TabPage tab = new TabPage(page.Title);
            tab.Tag = page;
            tab.Controls.Add(page);
            tabTSCtrl.TabPages.Add(tab);
            page.Tab = tab;

            // Select new tab
            tabTSCtrl.SelectedTab = tab;
            // If the tab event has already selected this page, the index is unchanged and
            // SelectedPageChanged is not raised a second time.
            SelectedPage = page;
            
            return page;
        }

        /// <summary>
        /// Removes a page.
        /// </summary>
        /// <param name="page">Page to remove.</param>
        public void RemovePage(TSPlotPage page)
        {
            if (page != null)
            {
                // Pages are matched by reference, so pages may share a title. A page that is not
                // in Pages is ignored.
                int idx = Pages.IndexOf(page);
                if (idx < 0)
                    return;

                // idx is kept on purpose: after removal it points at the page that followed the
                // removed one. Example: with A, B and C open, closing B selects C. Closing C next
                // selects B, the new last page. Closing the only page selects nothing.
                Pages.RemoveAt(idx);
                // The selected page is gone, so the page selected below counts as a change.
                if (idx == _SelectedIndex)
                    _SelectedIndex = -1;
                tabTSCtrl.TabPages.Remove(page.Tab);
                // Tab is disposed and cleared after the tab is removed, so PageRemoved handlers
                // get a page that is no longer attached.
                page.Tab.Dispose();
                page.Tab = null;

                // OnPageRemoved event
                if (PageRemoved != null)
                    PageRemoved(this, new TSPlotEventArgs(page.TSList));

                // Select next page
                if (idx < Pages.Count)
                    SelectedPage = Pages[idx];
                else if (Pages.Count > 0)
                    SelectedPage = Pages[idx - 1];
                else
                    SelectedPage = null;
            }
        }

        /// <summary>
        /// Removes all the pages.
        /// </summary>
        public void RemoveAllPages()
        {
            // Pages are emptied before the tab control is cleared, so any SelectedIndexChanged
            // raised while tabs are removed resolves to no page. PageRemoved is raised once with a
            // null list, so handlers must accept a null TSList.
            List<TabPage> tabs = Pages.Select(v => v.Tab).ToList();
            Pages.ForEach(v => v.Tab = null);
            Pages.Clear();
            SelectedPage = null;
            tabTSCtrl.TabPages.Clear();
            tabs.ForEach(v => v.Dispose());

            // OnPageRemoved event
            if (PageRemoved != null)
                PageRemoved(this, new TSPlotEventArgs(null));
        }

        /// <summary>
        /// Gets the page under the specified screen position. May return null.
        /// </summary>
        /// <param name="screenX"></param>
        /// <param name="screenY"></param>
        /// <returns></returns>
        public TSPlotPage GetPageAt(int screenX, int screenY)
        {
            // The coordinates are screen coordinates. Tab headers are tested first, for every open
            // page.
            for(int i=0; i<tabTSCtrl.TabPages.Count; i++)
            {
                Rectangle tab = tabTSCtrl.GetTabRect(i);
                tab = tabTSCtrl.RectangleToScreen(tab);

                if (tab.Contains(screenX, screenY))
                    return tabTSCtrl.TabPages[i].Tag as TSPlotPage;
            }

            // Check if the selected page is under mouse
            if (SelectedPage != null)
            {
                // Only the selected page's body is visible, so the page area is tested for that
                // page alone.
                TabPage tab = SelectedPage.Tab;
                Rectangle r = tab.RectangleToScreen(tab.ClientRectangle);
                if (r.Contains(screenX, screenY))
                    return SelectedPage;
            }

            return null;
        }

        /// <summary>
        /// Plots a time series on a new page, the currently selected page, or an existing page.
        /// </summary>
        /// <param name="tsData"></param>
        /// <param name="tsStyle"></param>
        /// <param name="newPage"></param>
        public void PlotTimeSeries(TimeSeriesData tsData, TimeSeriesStyle tsStyle, bool newPage)
        {
            // A null series is ignored, and no page is created for it.
            if (tsData == null)
                return;

            TSPlotPage page = SelectedPage;
            // A new page is also created when none is selected, so the series always gets a target
            // page.
            if (newPage || page == null)
                page = AddPage();
            page.PlotTimeSeries(tsData, tsStyle);
        }

        /// <summary>
        /// Creates a plot data object from a DFS file. Returns null if 'iFile' is null or if the 'itemNo' 
        /// is out of range of the file(s). Item number is relative to 1.
        /// </summary>
        public TimeSeriesData CreatePlotData(IDfsFile iFile, int itemNo)
        {
            if (iFile == null)
                return null;
            // itemNo is 1-based for both this check and ReadItemTimeStep, while ItemInfo itself is
            // 0-based.
            if (itemNo < 1 || itemNo > iFile.ItemInfo.Count)
                return null;

            IDfsFileInfo fInfo = iFile.FileInfo;
            IDfsSimpleDynamicItemInfo iInfo = iFile.ItemInfo[itemNo - 1];

            // Create basic object with values from file
            var d = new TimeSeriesData();
            d.XValues = new double[fInfo.TimeAxis.NumberOfTimeSteps];
            d.YValues = new double[d.XValues.Length];
            d.NullValue = fInfo.DeleteValueFloat;
            // Only calendar axes give date X values. Relative time axes are plotted as plain
            // numbers with XUnit.
            d.XisTime = fInfo.TimeAxis.TimeAxisType == DHI.Generic.MikeZero.DFS.TimeAxisType.CalendarEquidistant || fInfo.TimeAxis.TimeAxisType == DHI.Generic.MikeZero.DFS.TimeAxisType.CalendarNonEquidistant;
            d.TSType = iInfo.ValueType;
            d.FilePath = fInfo.FileName;
            d.Group = iInfo.Quantity.ItemDescription;
            d.Name = iInfo.Name;
            d.Unit = iInfo.Quantity.UnitAbbreviation;

            // Get the start date time of the file
            IDfsNonEqCalendarAxis nCalAxis = fInfo.TimeAxis as IDfsNonEqCalendarAxis;
            IDfsEqCalendarAxis eqCalAxis = fInfo.TimeAxis as IDfsEqCalendarAxis;
            // Stays DateTime.MinValue for non-calendar axes. It is only read in the calendar cases
            // below.
            DateTime startDate = DateTime.MinValue;
            if (nCalAxis != null || eqCalAxis != null)
                startDate = nCalAxis != null ? nCalAxis.StartDateTime : eqCalAxis.StartDateTime;

            // Check if unit of time axis is convertible (Day and time units)
            eumUnit[] timeUnits = EUMWrapper.GetItemAllowedUnits((eumItem)100212);
            bool timeConvertible = timeUnits.Contains(fInfo.TimeAxis.TimeUnit);

            // Use seconds if convertible, else the unit of the time axis
            int intUni = timeConvertible ? 1400 : (int)fInfo.TimeAxis.TimeUnit;

            // Get unit of time axis, either quantity or day of time unit
            if (!d.XisTime)
            {
                // For a non-date axis with a convertible unit, X values are shown in the user unit
                // of that same item.
                if (timeConvertible)
                    EUMWrapper.eumGetItemUserUnit(100212, out intUni);
            }
            string s;
            EUMWrapper.eumGetUnitAbbreviation(intUni, out s);
            // Date X values get no unit label. A time unit that cannot be converted keeps its own
            // abbreviation, even on a calendar axis.
            d.XUnit = (d.XisTime && timeConvertible) ? string.Empty : s;


            // Run through the timesteps
            for (int ts = 0; ts < d.XValues.Length; ts++)
            {
                IDfsItemData data = iFile.ReadItemTimeStep(itemNo, ts);
                // Only the first value of each time step is taken, giving one value per item and
                // step. Items hold float or double values.
                IDfsItemData<double> dData = data as IDfsItemData<double>;
                d.YValues[ts] = dData != null ? dData.Data[0] : ((IDfsItemData<float>)data).Data[0];

                switch (fInfo.TimeAxis.TimeAxisType)
                {
                    case TimeAxisType.CalendarEquidistant:
                    case TimeAxisType.CalendarNonEquidistant:
                        // Calendar X values are the start date plus the step offset in seconds,
                        // stored as OLE Automation dates. Example: a step 86400 s after the start
                        // lies 1.0 above the start value.
                        d.XValues[ts] = startDate.AddSeconds(data.TimeInSeconds(fInfo.TimeAxis)).ToOADate();
                        break;
                    case TimeAxisType.TimeEquidistant:
                    case TimeAxisType.TimeNonEquidistant:
                        double d2;
                        if (timeConvertible)
                        {
                            // Converts each relative time from the axis unit to intUni.
                            EUMWrapper.eumConvertUnit((int)fInfo.TimeAxis.TimeUnit, data.Time, intUni, out d2);
                            d.XValues[ts] = d2;
                        }
                        else
                            d.XValues[ts] = data.Time;
                        break;
                    default:
                        break;
                }
            }

            return d;
        }

        /// <summary>
        /// Creates a plot data object from a DFS file. Returns null if 'iFile' is null, if 'itemName' 
        /// is null or empty, or if the item name has not been found.
        /// </summary>
        public TimeSeriesData CreatePlotData(IDfsFile iFile, string itemName)
        {
            if (iFile != null && !string.IsNullOrEmpty(itemName))
            {
                for (int i = 0; i < iFile.ItemInfo.Count; i++)
                {
                    // Uses the first item whose name matches exactly (case-sensitive). The loop
                    // index is 0-based, hence the + 1.
                    if (iFile.ItemInfo[i].Name == itemName)
                        return CreatePlotData(iFile, i + 1);
                }
            }
            return null;
        }

        /// <summary>
        /// Creates a plot data object from a dfs0 file. It applies the 'DfsConvertToUbg' 
        /// converter if option is true. 
        /// Returns null if the 'itemNo' is out of range of the file(s). Item number is relative to 1.
        /// </summary>
        public TimeSeriesData CreatePlotData(string dfs0File, int itemNo, bool useUbg)
        {
            // Both paths open the file on each call and close it once the IDfsFile overload has
            // read it, so that overload's range checks and null results apply here too.
            if (useUbg)
            {
                var dfsParams = DfsFileFactory.CreateDefaultParameters();
                dfsParams.Converters.Add(new DHI.Generic.MikeZero.DFS.Converters.DfsConvertToUbg());
                using (IDfsFile dfsFile = DfsFileFactory.DfsGenericOpen(dfs0File, dfsParams))
                    return CreatePlotData(dfsFile, itemNo);
            }
            using (IDfsFile dfsFile = DfsFileFactory.DfsGenericOpen(dfs0File))
                return CreatePlotData(dfsFile, itemNo);
        }

        /// <summary>
        ///  Creates a plot data object from a dfs0 file. It applies the 'DfsConvertToUbg' 
        /// converter if option is true. Returns null if the 'itemName' cannot be found. 
        /// </summary>
        public TimeSeriesData CreatePlotData(string dfs0File, string itemName, bool useUbg)
        {
            // Works like the item-number overload, but looks the item up by name.
            if (useUbg)
            {
                var dfsParams = DfsFileFactory.CreateDefaultParameters();
                dfsParams.Converters.Add(new DHI.Generic.MikeZero.DFS.Converters.DfsConvertToUbg());
                using (IDfsFile dfsFile = DfsFileFactory.DfsGenericOpen(dfs0File, dfsParams))
                    return CreatePlotData(dfsFile, itemName);
            }
            using (IDfsFile dfsFile = DfsFileFactory.DfsGenericOpen(dfs0File))
                return CreatePlotData(dfsFile, itemName);
        }

        /// <summary>
        /// Creates a plot data object from a 1D result object. Returns null if 'iData' is null or 
        /// if the 'quantityIndex', 'reachIndex', or 'elementIndex' are out of range. 
        /// Index are relative to 0.
        /// </summary>
        public TimeSeriesData CreatePlotData(IResultData iData, int quantityIndex, int reachIndex, int elementIndex)
        {
            if (iData == null)
                return null;
            if (quantityIndex < 0 || quantityIndex >= iData.Quantities.Count)
                return null;
            if (reachIndex < 0 || reachIndex >= iData.Reaches.Count)
                return null;

            IQuantity q = iData.Quantities[quantityIndex];
            IRes1DReach r = iData.Reaches[reachIndex];

            // A null data item means the reach holds no data for this quantity.
            IDataItem dataItem = r.GetDataItem(q);
            if (dataItem == null)
                return null;

            // elementIndex indexes the data item's IndexList, which maps elements to grid points.
            // The same index is passed to CreateTimeSeriesData.
            if (elementIndex < 0 || elementIndex >= dataItem.IndexList.Length)
                return null;
            var gp =  r.GridPoints[dataItem.IndexList[elementIndex]];
            if (gp == null)
                return null;

            // Create data holder
            var d = new TimeSeriesData();
            // One X value per result time step, as OLE Automation dates.
            d.XValues = new double[iData.TimesList.Count];
            for (int ts = 0; ts < iData.TimesList.Count; ts++)
                d.XValues[ts] = iData.TimesList[ts].ToOADate();

            // Get data
            var values = dataItem.CreateTimeSeriesData(elementIndex);
            d.YValues = values.ToDoubleArray();

            // Get user defined unit if current unit is convertible
            int eumItem = q.EumQuantity.ItemInt;
            int eumUnit, intUni;
            string unitAbbrev;
            EUMWrapper.eumGetItemUnitSeq(eumItem, 1, out eumUnit, out unitAbbrev);
            // YValues is converted in place from the first unit in the item's unit sequence to the
            // user unit. The count passed is TimesList.Count, so one value per time step is
            // expected. DeleteValue is passed along with the values.
            EUMWrapper.eumConvertItemArrayToUserUnitD(eumItem, eumUnit, d.YValues, iData.TimesList.Count, iData.DeleteValue);

            // Fill rest and return
            d.XisTime = true;
            d.NullValue = iData.DeleteValue;
            d.TSType1D = dataItem.Quantity.TimeValueType;
            d.FilePath = iData.Connection.FilePath.FullFilePath;
            d.Group = q.Description;

            // The chainage goes through the same conversion, using item 100143. The format keeps
            // at most one decimal: 1234.56 becomes "1234.6", and 1200 becomes "1200".
            EUMWrapper.eumGetItemUnitSeq(100143, 1, out eumUnit, out unitAbbrev);
            double chainage;
            EUMWrapper.eumConvertToUserUnit(100143, eumUnit, gp.Chainage, out chainage);
            d.Name = string.Format("{0}, {1}", r.Name, chainage.ToString("#######0.#"));

            EUMWrapper.eumGetItemUserUnit(eumItem, out intUni);
            string s;
            EUMWrapper.eumGetUnitAbbreviation(intUni, out s);
            d.Unit = s;

            // Index is this reach's position among the reaches that share its name and cover the
            // grid point's chainage, ordered by start chainage. The name and chainage overload
            // uses it to pick the same reach again.
            var reaches = GetReaches(iData, r.Name, gp.Chainage);
            d.Index = reaches.IndexOf(r);

            return d;
        }

        /// <summary>
        /// Creates a plot data object from a 1D result object. Returns null if 'iData' is null or 
        /// if the 'quantityIndex' is out of range or if the 'index' of the reach with the name 'reachName' 
        /// and the chainage 'chainage' cannot be found.
        /// Index are relative to 0.
        /// </summary>
        public TimeSeriesData CreatePlotData(IResultData iData, int quantityIndex, string reachName, double chainage, int index)
        {
            if (iData == null)
                return null;
            if (quantityIndex < 0 || quantityIndex >= iData.Quantities.Count)
                return null;

            // Set reach
            var reaches = GetReaches(iData, reachName, chainage);
            if (reaches.Count == 0)
                return null;
            IQuantity q = iData.Quantities[quantityIndex];
            // An index outside the matching reaches falls back to the first one.
            IRes1DReach r = index >= 0 && index < reaches.Count ? reaches[index] : reaches[0];

            // Set data item
            IDataItem dataItem = r.GetDataItem(q);
            if (dataItem == null)
                return null;

            // Get index for chainage
            int indexG = -1;
            // A grid point matches when it lies within 0.01 of the given chainage, in file units
            // before any user-unit conversion. The first match wins.
            for(int i=0; i<r.GridPoints.Count; i++)
            {
                double diff = r.GridPoints[i].Chainage - chainage;
                if (diff >= -0.01 && diff <= 0.01)
                {
                    indexG = i;
                    break;
                }
            }
            if (indexG < 0)
                return null;

            // Set index within data item
            int indexD = -1;
            // The data item may hold only some of the grid points. indexD is the element position
            // that maps to grid point indexG.
            for(int i=0; i<dataItem.IndexList.Length; i++)
            {
                if (dataItem.IndexList[i] == indexG)
                {
                    indexD = i;
                    break;
                }
            }
            if (indexD < 0)
                return null;

            // Create data holder
            var d = new TimeSeriesData();
            d.XValues = new double[iData.TimesList.Count];
            for (int ts = 0; ts < iData.TimesList.Count; ts++)
                d.XValues[ts] = iData.TimesList[ts].ToOADate();

            // Get data
            var values = dataItem.CreateTimeSeriesData(indexD);
            d.YValues = values.ToDoubleArray();

            // Get user defined unit if current unit is convertible
            int eumItem = q.EumQuantity.ItemInt;
            int eumUnit, intUni;
            string unitAbbrev;
            EUMWrapper.eumGetItemUnitSeq(eumItem, 1, out eumUnit, out unitAbbrev);
            // Same in-place conversion as in the index-based overload.
            EUMWrapper.eumConvertItemArrayToUserUnitD(eumItem, eumUnit, d.YValues, iData.TimesList.Count, iData.DeleteValue);

            // Fill rest and return
            d.XisTime = true;
            d.NullValue = iData.DeleteValue;
            d.TSType1D = dataItem.Quantity.TimeValueType;
            d.FilePath = iData.Connection.FilePath.FullFilePath;
            d.Group = q.Description;

            EUMWrapper.eumGetItemUnitSeq(100143, 1, out eumUnit, out unitAbbrev);
            double chain;
            EUMWrapper.eumConvertToUserUnit(100143, eumUnit, chainage, out chain);
            d.Name = string.Format("{0}, {1}", r.Name, chain.ToString("#######0.#"));

            EUMWrapper.eumGetItemUserUnit(eumItem, out intUni);
            string s;
            EUMWrapper.eumGetUnitAbbreviation(intUni, out s);
            d.Unit = s;
            d.Index = index;

            return d;
        }

        private List<IRes1DReach> GetReaches(IResultData iData, string reachName, double chainage)
        {
            var list = new List<IRes1DReach>();

            foreach (var r in iData.Reaches)
            {
                // Names compare case-insensitively. Only reaches whose span contains the chainage
                // are kept.
                if (string.Compare(r.Name, reachName, true) == 0)
                {
                    if (r.LocationSpan().ContainsChainage(chainage))
                        list.Add(r);
                }
            }

            // Sort reaches based on start chainage
            list.Sort((x, y) =>
                {
                    // Start chainages within 0.01 of each other compare as equal. List.Sort is not
                    // stable, so the relative order of such reaches is not guaranteed.
                    double d = x.StartChaiange() - y.StartChaiange();
                    if (d >= -0.01 && d <= 0.01)
                        return 0;
                    if (d > 0.01)
                        return 1;
                    return -1;
                });

            return list;
        }

        /// <summary>
        /// Creates a plot data object from a 1D result file. Returns null if the 'quantityIndex', 
        /// 'reachIndex', or 'elementIndex' are out of range. 
        /// Index are relative to 0.
        /// </summary>
        public TimeSeriesData CreatePlotData(string res1dFile, int quantityIndex, int reachIndex, int elementIndex, bool useUbg)
        {
            ResultData resData = new ResultData();
            // Options and connection must be set before Load reads the file. The whole file is
            // loaded on each call.
            resData.Parameters.UseUbgUnits = useUbg;
            resData.Connection.FilePath = new DHI.Mike1D.Generic.FilePath(res1dFile);
            resData.Connection.BridgeName = "res1d";
            resData.Load(new DHI.Mike1D.Generic.Diagnostics());
            return CreatePlotData(resData, quantityIndex, reachIndex, elementIndex);
        }
        #endregion // Public methods

        #region Internal methods
        /// <summary>
        /// Pages call this when series are removed. The event carries the page's current TSList.
        /// </summary>
        internal void OnTSRemoved(TSPlotPage page)
        {
            // Raise OnTSRemoved event
            if (TimeSeriesRemoved != null)
                TimeSeriesRemoved(this, new TSPlotEventArgs(page.TSList));
        }
        #endregion // Internal methods

        #region Event handlers
        private void MenuItemRename_Click(object sender, EventArgs e)
        {
            TSPlotPage page = SelectedPage;
            if (page == null)
                return;
            RenameForm dlg = new RenameForm();
            dlg.PageTitle = page.Title;
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                // Tab text follows the new title.
                page.Title = dlg.PageTitle;
                page.Tab.Text = page.Title;
            }
        }

        private void MenuItemClose_Click(object sender, EventArgs e)
        {
            RemovePage(SelectedPage);
        }

        private void MenuItemCloseAll_Click(object sender, EventArgs e)
        {
            RemoveAllPages();
        }

        private void tabTSCtrl_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;

            // The menu opens at the cursor. Its items act on SelectedPage, which this right click
            // does not change.
            contextMenuStrip1.Show(tabTSCtrl, tabTSCtrl.PointToClient(Cursor.Position));
        }

        private void tabTSCtrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Tag holds the TSPlotPage set in AddPage.
            if (tabTSCtrl.SelectedTab != null)
                SelectedPage = tabTSCtrl.SelectedTab.Tag as TSPlotPage;
            else
                SelectedPage = null;
        }
        #endregion // Event handlers

        #region SelectedPage property
        /// <summary>
        /// Gets or sets the selected plot ctrl page. May return null.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TSPlotPage SelectedPage
        {
            // Any index outside Pages yields null.
            get { return _SelectedIndex < 0 || _SelectedIndex >= Pages.Count ? null : Pages[_SelectedIndex]; }
            set
            {
                // A page not in Pages resolves to -1, the same as null.
                int idx = value != null ? Pages.IndexOf(value) : -1;
                if (idx != _SelectedIndex)
                {
                    // Remove change event hook since we do not need this to update the page
                    tabTSCtrl.SelectedIndexChanged -= tabTSCtrl_SelectedIndexChanged;
                    // The handler is unhooked so that setting SelectedTab does not re-enter this
                    // setter. The index is stored first, so the getter already returns the new
                    // page.
                    _SelectedIndex = idx;
                    // Null clears the tab selection.
                    tabTSCtrl.SelectedTab = value != null ? value.Tab : null;
                    tabTSCtrl.SelectedIndexChanged += tabTSCtrl_SelectedIndexChanged;

                    // Call change event
                    if (SelectedPageChanged != null)
                        SelectedPageChanged(this, new EventArgs());
                }
            }
        }
        #endregion // SelectedPage property

        #region Component designer
        private IContainer components;
        private TabControl tabTSCtrl;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem MenuItemRename;
        private ToolStripMenuItem MenuItemClose;
        private ToolStripMenuItem MenuItemCloseAll;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.tabTSCtrl = new TabControl();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.MenuItemRename = new ToolStripMenuItem();
            this.MenuItemClose = new ToolStripMenuItem();
            this.MenuItemCloseAll = new ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabTSCtrl
            // 
            this.tabTSCtrl.Dock = DockStyle.Fill;
            this.tabTSCtrl.Location = new Point(0, 0);
            this.tabTSCtrl.Name = "tabTSCtrl";
            this.tabTSCtrl.SelectedIndex = 0;
            this.tabTSCtrl.Size = new Size(528, 287);
            this.tabTSCtrl.TabIndex = 0;
            this.tabTSCtrl.SelectedIndexChanged += new EventHandler(this.tabTSCtrl_SelectedIndexChanged);
            this.tabTSCtrl.MouseDown += new MouseEventHandler(this.tabTSCtrl_MouseDown);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
                this.MenuItemRename,
                this.MenuItemClose,
                this.MenuItemCloseAll});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(147, 82);
            // 
            // MenuItemRename
            // 
            this.MenuItemRename.Name = "MenuItemRename";
            this.MenuItemRename.Size = new Size(146, 26);
            this.MenuItemRename.Text = "Rename...";
            this.MenuItemRename.Click += new EventHandler(this.MenuItemRename_Click);
            // 
            // MenuItemClose
            // 
            this.MenuItemClose.Name = "MenuItemClose";
            this.MenuItemClose.Size = new Size(146, 26);
            this.MenuItemClose.Text = "Close";
            this.MenuItemClose.Click += new EventHandler(this.MenuItemClose_Click);
            // 
            // MenuItemCloseAll
            // 
            this.MenuItemCloseAll.Name = "MenuItemCloseAll";
            this.MenuItemCloseAll.Size = new Size(146, 26);
            this.MenuItemCloseAll.Text = "Close all";
            this.MenuItemCloseAll.Click += new EventHandler(this.MenuItemCloseAll_Click);
            // 
            // TSPlotCtrl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tabTSCtrl);
            this.Name = "TSPlotCtrl";
            this.Size = new Size(528, 287);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion // Component designer
    }

    /// <summary>
    /// EventArgs class used by the 'TSPlotCtrl' when raising the 'TimeSeriesRemoved' event.
    /// </summary>
    public class TSPlotEventArgs : EventArgs
    {
        /// <summary>
        /// A list of time series objects that holds which time series of the page that is removes.
        /// </summary>
        public List<TimeSeriesData> TSList { get; private set; }

        /// <summary>
        /// Creates a new instance of the 'TSPlotEventArgs' class.
        /// </summary>
        /// <param name="tsList">A list of time series objects.</param>
        public TSPlotEventArgs(List<TimeSeriesData> tsList)
        {
            TSList = tsList;
        }
    }
}
