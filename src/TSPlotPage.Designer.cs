namespace DHI.MHydro.TSPlotManagerUserCtrl
{
	partial class TSPlotPage
	{
	    private TSPlotCtrl _Owner;
        
        /// <summary> 
        /// Required designer variable.
        /// </summary>
		private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer splitPage;
        private System.Windows.Forms.SplitContainer splitTabular;
        private System.Windows.Forms.TreeView treeTS;
        private System.Windows.Forms.DataGridView gridTS;
        private System.Windows.Forms.DataGridViewTextBoxColumn colX;
        private System.Windows.Forms.ContextMenuStrip menuGrid;
        private System.Windows.Forms.ToolStripMenuItem miCopyData;
        private TSPlotChart tsPlotChart;
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
        #region Component Designer generated code
		
		/// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitPage = new System.Windows.Forms.SplitContainer();
            this.splitTabular = new System.Windows.Forms.SplitContainer();
            this.treeTS = new System.Windows.Forms.TreeView();
            this.gridTS = new System.Windows.Forms.DataGridView();
            this.colX = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.menuGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miCopyData = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPlotChart = new TSPlotChart();
            ((System.ComponentModel.ISupportInitialize)(this.splitPage)).BeginInit();
            this.splitPage.Panel1.SuspendLayout();
            this.splitPage.Panel2.SuspendLayout();
            this.splitPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitTabular)).BeginInit();
            this.splitTabular.Panel1.SuspendLayout();
            this.splitTabular.Panel2.SuspendLayout();
            this.splitTabular.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTS)).BeginInit();
            this.menuGrid.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitPage
            // 
            this.splitPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitPage.Location = new System.Drawing.Point(0, 0);
            this.splitPage.Name = "splitPage";
            // 
            // splitPage.Panel1
            // 
            this.splitPage.Panel1.Controls.Add(this.splitTabular);
            // 
            // splitPage.Panel2
            // 
            this.splitPage.Panel2.Controls.Add(this.tsPlotChart);
            this.splitPage.Size = new System.Drawing.Size(619, 219);
            this.splitPage.SplitterDistance = 300;
            this.splitPage.TabIndex = 7;
            // 
            // splitTabular
            // 
            this.splitTabular.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitTabular.Location = new System.Drawing.Point(0, 0);
            this.splitTabular.Name = "splitTabular";
            // 
            // splitTabular.Panel1
            // 
            this.splitTabular.Panel1.Controls.Add(this.treeTS);
            // 
            // splitTabular.Panel2
            // 
            this.splitTabular.Panel2.Controls.Add(this.gridTS);
            this.splitTabular.Size = new System.Drawing.Size(300, 219);
            this.splitTabular.SplitterDistance = 143;
            this.splitTabular.TabIndex = 0;
            // 
            // treeTS
            // 
            this.treeTS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeTS.HideSelection = false;
            this.treeTS.Location = new System.Drawing.Point(0, 0);
            this.treeTS.Name = "treeTS";
            this.treeTS.Size = new System.Drawing.Size(143, 219);
            this.treeTS.TabIndex = 0;
            this.treeTS.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeTS_AfterSelect);
            this.treeTS.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeTS_NodeMouseClick);
            // 
            // gridTS
            // 
            this.gridTS.AllowUserToAddRows = false;
            this.gridTS.AllowUserToDeleteRows = false;
            this.gridTS.AllowUserToResizeRows = false;
            this.gridTS.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridTS.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colX});
            this.gridTS.ContextMenuStrip = this.menuGrid;
            this.gridTS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridTS.Location = new System.Drawing.Point(0, 0);
            this.gridTS.Name = "gridTS";
            this.gridTS.Size = new System.Drawing.Size(153, 219);
            this.gridTS.TabIndex = 0;
            this.gridTS.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.gridTS_RowPostPaint);
            // 
            // colX
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colX.DefaultCellStyle = dataGridViewCellStyle1;
            this.colX.HeaderText = "Time";
            this.colX.Name = "colX";
            this.colX.ReadOnly = true;
            this.colX.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // menu
            // 
            this.menuGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miCopyData});
            this.menuGrid.Name = "menu";
            this.menuGrid.Size = new System.Drawing.Size(117, 30);
            // 
            // miCopyData
            // 
            this.miCopyData.Name = "miCopyData";
            this.miCopyData.Size = new System.Drawing.Size(116, 26);
            this.miCopyData.Text = "Copy";
            this.miCopyData.Click += new System.EventHandler(this.miCopyData_Click);
            // 
            // tsPlotChart
            // 
            this.tsPlotChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsPlotChart.Location = new System.Drawing.Point(0, 0);
            this.tsPlotChart.Name = "tsPlotChart";
            this.tsPlotChart.Size = new System.Drawing.Size(315, 219);
            this.tsPlotChart.TabIndex = 0;
            // 
            // TSPlotPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitPage);
            this.Name = "TSPlotPage";
            this.Size = new System.Drawing.Size(619, 219);
            this.splitPage.Panel1.ResumeLayout(false);
            this.splitPage.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitPage)).EndInit();
            this.splitPage.ResumeLayout(false);
            this.splitTabular.Panel1.ResumeLayout(false);
            this.splitTabular.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitTabular)).EndInit();
            this.splitTabular.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridTS)).EndInit();
            this.menuGrid.ResumeLayout(false);
            this.ResumeLayout(false);

        }

		#endregion
	}
}
