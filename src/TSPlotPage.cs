/*
 * A page control that shows time series in three linked views: a tree (file, then group, then
 * series), a value grid for the selected tree node, and a chart. PlotTimeSeries adds a series to
 * TSList, the tree and the chart. Selecting a tree node rebuilds the grid. Right-click removal
 * takes the series out of the grid, tree, chart and TSList, then notifies the owning TSPlotCtrl.
 * The same TimeSeriesData instance is shared as the tree node Tag, the grid column Tag, the chart
 * series and the TSList entry, and this sharing is how removal finds each piece.
 */
namespace DHI.MHydro.TSPlotManagerUserCtrl
{
    using DHI.Generic.MikeZero.EUM;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    public partial class TSPlotPage : UserControl
    {
        internal TabPage Tab { get; set; }
        public string Title { get; set; }

        /// <summary>
        /// Series plotted on this page; PlotTimeSeries skips an instance that Contains already
        /// finds, and DoRemoveTSNode drops entries.
        /// </summary>
        public List<TimeSeriesData> TSList
        {
            get;
            private set;
        }

        public TSChartStyle ChartStyle
        {
            get
            {
                return tsPlotChart.ChartStyle;
            }
        }

        /// <summary>
        /// Collapsing Panel1 hides the tree and grid, leaving only the chart.
        /// </summary>
        public bool ShowChartOnly
        {
            get
            {
                return this.splitPage.Panel1Collapsed;
            }
            set
            {
                this.splitPage.Panel1Collapsed = value;
            }
        }

        internal TSPlotPage(TSPlotCtrl owner, string title)
        {
            // Must run first, because the ShowChartOnly setter below reads splitPage.
            this.InitializeComponent();

            this._Owner = owner;
            this.Title =  title;

            this.Dock = DockStyle.Fill;

            this.TSList = new List<TimeSeriesData>();

            this.ShowChartOnly = false;
        }

        /// <summary>
        /// The tree path is keyed by FilePath and Group. The root text is the file name without its
        /// extension, so "run.dfs0" shows as "run".
        /// </summary>
        public void PlotTimeSeries(TimeSeriesData tsData, TimeSeriesStyle tsStyle)
        {
            if(!this.TSList.Contains(tsData))
                this.TSList.Add(tsData);

            TreeNode trNode = this.treeTS.Nodes[tsData.FilePath];
            if(trNode == null)
                trNode = this.treeTS.Nodes.Add(tsData.FilePath, Path.GetFileNameWithoutExtension(tsData.FilePath));

            TreeNode trNodeGroup = trNode.Nodes[tsData.Group];
            if (trNodeGroup == null)
                trNodeGroup = trNode.Nodes.Add(tsData.Group, tsData.Group);

            TreeNode trNodeItem = null;
            foreach(TreeNode node in trNodeGroup.Nodes)
            {
                // A series node matches only if both Name and Index match, so two series named
                // "Flow" with Index 0 and 1 get separate nodes.
                if(node.Name == tsData.Name && (node.Tag as TimeSeriesData).Index == tsData.Index)
                {
                    trNodeItem = node;
                    break;
                }
            }
            if (trNodeItem == null)
                trNodeItem = trNodeGroup.Nodes.Add(tsData.Name, tsData.Name);
            // The Tag is set even on a reused node, so it always points at the latest instance
            // passed in.
            trNodeItem.Tag = tsData;
            this.treeTS.SelectedNode = trNodeItem;

            this.tsPlotChart.PlotTimeSeries(tsData, tsStyle);
        }

        public TimeSeriesStyle GetTimeSeriesStyle(TimeSeriesData tsData)
        {
            return this.tsPlotChart.GetTimeSeriesStyle(tsData);
        }

        public void RefreshChartStyle()
        {
            this.tsPlotChart.UpdateChartStyle();
        }

        /// <summary>
        /// With initial true, the grid is reset to the X column alone. A series node (level 2) adds
        /// one Y column. Other levels recurse with initial false, so selecting a group shows all
        /// its series side by side.
        /// </summary>
        private void FillTSGrid(TreeNode node, bool initial)
        {
            if (initial)
            {
                this.gridTS.Rows.Clear();
                // Setting ColumnCount to 1 drops the previous selection's Y columns but keeps
                // colX.
                this.gridTS.ColumnCount = 1;
            }

            // TimeSeries node
            if(node.Level == 2)
            {
                TimeSeriesData tsData = node.Tag as TimeSeriesData;
                if(tsData == null)
                {
                    return;
                }

                // The X column is filled only from the first series added. Later series fill rows
                // by position, so row i shows each series' i-th value against the first series' X.
                if(this.gridTS.Columns.Count == 1)
                {
                    // set X header 
                    string xHeader = tsData.XisTime ? "Time" : "X";
                    if (string.IsNullOrEmpty(tsData.XUnit))
                        this.colX.HeaderText = xHeader;
                    else
                        this.colX.HeaderText = string.Format("{0}\r\n[{1}]", xHeader, tsData.XUnit);

                    // fill X values
                    this.gridTS.RowCount = tsData.XValues.Length;
                    for (int i = 0; i < tsData.XValues.Length; i++)
                    {
                        if (tsData.XisTime)
                            this.gridTS[this.colX.Index, i].Value = DateTime.FromOADate(tsData.XValues[i]);
                        else
                            this.gridTS[this.colX.Index, i].Value = tsData.XValues[i];
                    }
               }

                DataGridViewTextBoxColumn yCol = new DataGridViewTextBoxColumn();
                yCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                //-- header for Y
                yCol.HeaderText = string.Format("{0}\r\n[{1}]", tsData.Name, tsData.Unit);
                
                yCol.ReadOnly = true;
                yCol.SortMode = DataGridViewColumnSortMode.NotSortable;
                // Shows at most three decimals, so 2.34567 displays as "2.346".
                yCol.DefaultCellStyle.Format = "0.###";

                // DoRemoveTSNode finds this column by matching its Tag.
                yCol.Tag = tsData;
                this.gridTS.Columns.Add(yCol);

                // fill values
                for(int i = 0; i < tsData.YValues.Length; i++)
                {
                    // Entries equal to NullValue are left as empty cells.
                    if (tsData.YValues[i] == tsData.NullValue)
                        continue;
                    this.gridTS[yCol.Index, i].Value = tsData.YValues[i];
                }
            }
            else
            {
                foreach(TreeNode tnode in node.Nodes)
                {
                    FillTSGrid(tnode, false);
                }
            }
        }

        /// <summary>
        /// Acts only on series nodes. It removes the grid column, the tree node, the chart series
        /// and the TSList entry. When only the X column remains, the rows are cleared too.
        /// </summary>
        private void DoRemoveTSNode(TreeNode node)
        {
            if (node == null || node.Level != 2)
                return;

            TimeSeriesData tsData = node.Tag as TimeSeriesData;
            if (tsData == null)
                return;

            // remove column
            foreach(DataGridViewColumn col in this.gridTS.Columns)
            {
                if (tsData.Equals(col.Tag))
                {
                    this.gridTS.Columns.Remove(col);
                    if(this.gridTS.Columns.Count == 1)
                    {
                        this.gridTS.Rows.Clear();
                    }
                    // The break is required because the Columns collection was just changed inside
                    // its own foreach.
                    break;
                }
            }

            // remove treeview node
            node.Remove();

            // remove from chart
            this.tsPlotChart.RemoveTimeSeries(tsData);

            // remove from tslist
            this.TSList.Remove(tsData);
        }

        private void treeTS_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.FillTSGrid(e.Node, true);
        }

        private void gridTS_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // add row number as header
            Rectangle headerBounds = new Rectangle(e.RowBounds.Location.X, e.RowBounds.Y, this.gridTS.RowHeadersWidth - 4, e.RowBounds.Height);
            // Row index 0 is drawn as "1", right-aligned, 4 pixels short of the header's right
            // edge.
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), this.gridTS.RowHeadersDefaultCellStyle.Font, headerBounds, this.gridTS.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
        }

        private void treeTS_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button != MouseButtons.Right || e.Node == null)
                return;

            // The node is selected first because the remove handlers work on SelectedNode. Series
            // nodes get a single remove and group nodes a group remove; root nodes get no menu.
            this.treeTS.SelectedNode = e.Node;

            ContextMenuStrip cms = null;
            if (e.Node.Level == 2)
            {
                cms = new ContextMenuStrip();
                ToolStripMenuItem item = new ToolStripMenuItem("Remove item");
                item.Click += new EventHandler(OnRemoveTSNode);
                cms.Items.Add(item);
            }
            else if (e.Node.Level == 1)
            {
                cms = new ContextMenuStrip();
                ToolStripMenuItem item = new ToolStripMenuItem("Remove item(s)");
                item.Click += new EventHandler(OnRemoveTSGroup);
                cms.Items.Add(item);
            }

            if (cms != null)
            {
                cms.Show(this.treeTS, e.X, e.Y);
            }
        }

        private void OnRemoveTSNode(object sender, EventArgs e)
        {
            if (this.treeTS.SelectedNode == null || this.treeTS.SelectedNode.Level != 2)
                return;

            // The parent is captured before removal, because afterwards the node is detached.
            TreeNode parentNode = this.treeTS.SelectedNode.Parent;

            DoRemoveTSNode(this.treeTS.SelectedNode);

            this._Owner.OnTSRemoved(this);

            // Selecting the first remaining sibling refills the grid through AfterSelect.
            if (parentNode.Nodes.Count > 0)
                this.treeTS.SelectedNode = parentNode.Nodes[0];
            else
                this.treeTS.SelectedNode = null;
        }

        private void OnRemoveTSGroup(object sender, EventArgs e)
        {
            if (this.treeTS.SelectedNode == null || this.treeTS.SelectedNode.Level != 1)
                return;

            TreeNode parentNode = this.treeTS.SelectedNode.Parent;
            // The loop runs backwards because each DoRemoveTSNode takes a node out of this same
            // collection; a forward index would skip nodes.
            for (int i = this.treeTS.SelectedNode.Nodes.Count - 1; i >= 0; i--)
                DoRemoveTSNode(this.treeTS.SelectedNode.Nodes[i]);

            // The emptied group node is removed as well, but the file root node stays even if it
            // has no groups left.
            this.treeTS.SelectedNode.Remove();
            this._Owner.OnTSRemoved(this);

            if (parentNode.Nodes.Count > 0)
                this.treeTS.SelectedNode = parentNode.Nodes[0];
            else
                this.treeTS.SelectedNode = null;
        }

        private void miCopyData_Click(object sender, EventArgs e)
        {
            // Copies the selected cells without column headers, and does nothing when no cell is
            // selected.
            this.gridTS.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            if (this.gridTS.GetCellCount(DataGridViewElementStates.Selected) > 0)
            {
                DataObject dataObj = this.gridTS.GetClipboardContent();
                Clipboard.SetDataObject(dataObj);
            }
        }
    }
}
