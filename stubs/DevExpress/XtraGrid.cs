// Stand-in for DevExpress.XtraGrid (DevExpress WinForms): a GridControl that shows the data source
// of its main GridView in a DataGridView, one column per visible GridColumn by FieldName in
// VisibleIndex order. A column whose ColumnEdit is a check edit (or whose data is bool) is a check
// box that raises the check edit's EditValueChanged when ticked; a look-up edit is a drop-down;
// columns not marked read-only can be edited. With a level node, the rows of the relation it names
// for the current master row are shown in a second grid below, through the node's GridView.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridControl : UserControl, ISupportInitialize
    {
        private readonly DataGridView _masterGrid = new DataGridView { Dock = DockStyle.Fill };
        private readonly BindingSource _masterSource = new BindingSource();
        private readonly BindingSource _detailSource = new BindingSource();
        private DataGridView _detailGrid;
        private DataRelation _relation;
        private object _dataSource;
        private bool _initializing;

        public GridControl()
        {
            Controls.Add(_masterGrid);
            _masterSource.CurrentChanged += (sender, e) => ShowDetail();
            _masterSource.ListChanged += (sender, e) => ShowDetail();
        }

        public BaseView MainView { get; set; }
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
        public List<BaseView> ViewCollection { get; } = new List<BaseView>();
        public ControlNavigator EmbeddedNavigator { get; } = new ControlNavigator();
        public GridLevelTree LevelTree { get; } = new GridLevelTree();

        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                Bind();
            }
        }

        public void BeginInit() { _initializing = true; }

        public void EndInit()
        {
            _initializing = false;
            Bind();
        }

        private void Bind()
        {
            var mainView = MainView as GridView;
            if (_initializing || mainView == null || _dataSource == null)
            {
                return;
            }
            _masterSource.DataSource = _dataSource;
            mainView.Attach(_masterGrid, _masterSource);

            GridLevelNode node = LevelTree.Nodes.FirstOrDefault();
            var masterTable = _dataSource as DataTable;
            if (node != null && node.LevelTemplate is GridView detailView && masterTable != null && masterTable.ChildRelations.Contains(node.RelationName))
            {
                if (_detailGrid == null)
                {
                    _detailGrid = new DataGridView { Dock = DockStyle.Bottom, Height = Math.Max(Height / 3, 80) };
                    Controls.Add(_detailGrid);
                    Controls.Add(new Splitter { Dock = DockStyle.Bottom });
                }
                _relation = masterTable.ChildRelations[node.RelationName];
                _detailSource.DataSource = _relation.ChildTable;
                detailView.Attach(_detailGrid, _detailSource);
                ShowDetail();
            }
        }

        /// <summary>The detail grid shows the rows that the relation gives for the current master row.</summary>
        private void ShowDetail()
        {
            if (_relation != null)
            {
                var current = _masterSource.Current as DataRowView;
                _detailSource.DataSource = current != null
                    ? current.CreateChildView(_relation)
                    : new DataView(_relation.ChildTable, "1 = 0", null, DataViewRowState.CurrentRows);
            }
        }
    }

    /// <summary>The grid's navigator bar: its settings are kept, no bar is drawn.</summary>
    public class ControlNavigator
    {
        public string AccessibleDescription { get; set; }
        public string AccessibleName { get; set; }
        public DefaultBoolean AllowHtmlTextInToolTip { get; set; }
        public AnchorStyles Anchor { get; set; }
        public System.Drawing.Image BackgroundImage { get; set; }
        public ImageLayout BackgroundImageLayout { get; set; }
        public ImeMode ImeMode { get; set; }
        public NavigatorButtonsTextLocation TextLocation { get; set; }
        public string ToolTip { get; set; }
        public ToolTipIconType ToolTipIconType { get; set; }
        public string ToolTipTitle { get; set; }
    }

    public class GridLevelTree
    {
        public List<GridLevelNode> Nodes { get; } = new List<GridLevelNode>();
    }

    public class GridLevelNode
    {
        public BaseView LevelTemplate { get; set; }
        public string RelationName { get; set; }
    }

    public class GridSummaryItem { }

    public class GridColumnSummaryItem : GridSummaryItem { }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
    }

    public class GridColumn : Component
    {
        public string Name { get; set; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public List<GridSummaryItem> Summary { get; } = new List<GridSummaryItem>();
        public int Width { get; set; }
        public int VisibleIndex { get; set; } = -1;

        public bool Visible
        {
            get { return VisibleIndex >= 0; }
            set { VisibleIndex = value ? Math.Max(VisibleIndex, 0) : -1; }
        }

        public override string ToString() => Caption ?? FieldName ?? string.Empty;

        internal DataGridViewColumn CreateColumn(Type dataType)
        {
            DataGridViewColumn column;
            var lookUp = ColumnEdit as RepositoryItemLookUpEdit;
            if (ColumnEdit is RepositoryItemCheckEdit || dataType == typeof(bool))
            {
                column = new DataGridViewCheckBoxColumn();
            }
            else if (lookUp != null && lookUp.DataSource != null)
            {
                column = new DataGridViewComboBoxColumn
                {
                    DataSource = lookUp.DataSource,
                    DisplayMember = lookUp.DisplayMember,
                    ValueMember = lookUp.ValueMember,
                };
            }
            else
            {
                column = new DataGridViewTextBoxColumn();
            }
            column.Name = Name;
            column.DataPropertyName = FieldName;
            column.HeaderText = ToString();
            column.ReadOnly = OptionsColumn.ReadOnly || !OptionsColumn.AllowEdit;
            if (Width > 0)
            {
                column.Width = Width;
            }
            return column;
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public GridControl GridControl { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsView
    {
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
    }

    public class GridOptionsDetail
    {
        public bool AllowZoomDetail { get; set; } = true;
        public bool ShowDetailTabs { get; set; } = true;
    }

    public class GridView : BaseView
    {
        private DataGridView _grid;
        private BindingSource _source;
        private bool _reporting;

        public List<GridColumn> Columns { get; } = new List<GridColumn>();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();

        public int DataRowCount => _source?.Count ?? 0;

        internal void Attach(DataGridView grid, BindingSource source)
        {
            if (_grid != grid)
            {
                grid.CurrentCellDirtyStateChanged += OnCurrentCellDirtyStateChanged;
                grid.CellValueChanged += OnCellValueChanged;
            }
            _grid = grid;
            _source = source;
            PropertyDescriptorCollection fields = ((ITypedList)source).GetItemProperties(null);
            grid.AutoGenerateColumns = false;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = OptionsView.ShowIndicator;
            grid.Columns.Clear();
            foreach (GridColumn column in Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
            {
                grid.Columns.Add(column.CreateColumn(fields.Find(column.FieldName, true)?.PropertyType));
            }
            grid.DataSource = source;
        }

        /// <summary>A tick is put into the cell at once and reported through the check edit.</summary>
        private void OnCurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (_grid.IsCurrentCellDirty && CurrentColumn()?.ColumnEdit is RepositoryItemCheckEdit)
            {
                _grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (!_reporting && e.RowIndex >= 0 && e.ColumnIndex == _grid.CurrentCell?.ColumnIndex && CurrentColumn()?.ColumnEdit is RepositoryItemCheckEdit checkEdit)
            {
                // The handler's own CloseEditor commits the cell again; that is not a new tick.
                _reporting = true;
                try
                {
                    checkEdit.RaiseEditValueChanged(this);
                }
                finally
                {
                    _reporting = false;
                }
            }
        }

        private GridColumn CurrentColumn()
        {
            DataGridViewCell cell = _grid.CurrentCell;
            return cell == null ? null : Columns.FirstOrDefault(c => c.Name == _grid.Columns[cell.ColumnIndex].Name);
        }

        public void BeginUpdate() { _grid?.SuspendLayout(); }

        public void EndUpdate() { _grid?.ResumeLayout(); }

        /// <summary>The detail grid always shows the current master row's details.</summary>
        public void SetMasterRowExpanded(int rowHandle, bool expand) { }

        public void BestFitColumns() { _grid?.AutoResizeColumns(); }

        public void CloseEditor() { _grid?.EndEdit(); }

        public void UpdateCurrentRow() { _source?.EndEdit(); }
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class GridBand : Component
    {
        public string Caption { get; set; }
    }
}
