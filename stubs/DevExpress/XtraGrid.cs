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
    /// <summary>
    /// Shows data through a WinForms DataGridView instead of DevExpress's own drawing: the main
    /// GridView fills the control. A detail level is a second grid docked below, fed by the
    /// relation of the current master row, rather than details expanded inside master rows. Binding
    /// waits for EndInit, and only a DataTable source gets a detail grid.
    /// </summary>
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

            // Only the first level node is used, whereas DevExpress shows a detail level for every
            // node in the tree.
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

    public enum FormatConditionEnum { Expression }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
    }

    public class AppearanceObject
    {
        public System.Drawing.Color BackColor { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
    }

    /// <summary>Colours the rows whose data the expression (in the data set's expression syntax) matches.</summary>
    public class StyleFormatCondition
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public FormatConditionEnum Condition { get; set; }
        public string Expression { get; set; }

        internal bool Matches(DataRow row) =>
            !string.IsNullOrEmpty(Expression) && row.Table.Select(GridView.Expression(Expression)).Contains(row);
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        private bool _readOnly;
        internal GridColumn Column;

        public bool AllowEdit { get; set; } = true;
        /// <summary>
        /// AllowFocus, AllowMove and AllowSize are kept without effect; only ReadOnly and AllowEdit
        /// reach the shown column. In DevExpress they block focusing, dragging and resizing the
        /// column.
        /// </summary>
        public bool AllowFocus { get; set; } = true;
        public bool ReadOnly { get { return _readOnly; } set { _readOnly = value; Column?.View?.ShowReadOnly(Column); } }
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
    }

    public class GridColumn : Component
    {
        private string _caption;
        private int _width;
        internal int _visibleIndex = -1;
        private RepositoryItem _columnEdit;
        internal GridView View;

        public GridColumn() { OptionsColumn.Column = this; }

        public string Name { get; set; }
        public string FieldName { get; set; }
        public string Caption { get { return _caption; } set { _caption = value; Changed(); } }
        public RepositoryItem ColumnEdit { get { return _columnEdit; } set { _columnEdit = value; Changed(); } }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public List<GridSummaryItem> Summary { get; } = new List<GridSummaryItem>();
        public int Width { get { return _width; } set { _width = value; Changed(); } }
        /// <summary>The column's place among the shown columns (-1 hides it); in a view, the others move up or down.</summary>
        public int VisibleIndex
        {
            get { return _visibleIndex; }
            set
            {
                if (View == null)
                    _visibleIndex = value;
                else
                    View.MoveColumn(this, value);
                Changed();
            }
        }

        /// <summary>The type of the column's data.</summary>
        public Type ColumnType { get; internal set; } = typeof(object);

        /// <summary>A change of a shown column is shown at once.</summary>
        internal void Changed() => View?.Relayout();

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
                // Any other ColumnEdit, such as a spin or date editor, or a look-up without a
                // DataSource, becomes a plain text column, while DevExpress edits the cell with
                // that repository item.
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
    public enum ShowFilterPanelMode { Never }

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
    public enum DrawFocusRectStyle { RowFocus }

    /// <summary>
    /// Of the option classes here, the grid reads only ShowIndicator, as row headers, and
    /// AutoPopulateColumns. The rest are kept without effect, where DevExpress, for one, shows a
    /// group panel while ShowGroupPanel is true.
    /// </summary>
    public class GridOptionsView
    {
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
    }

    public class GridOptionsDetail
    {
        public bool AllowZoomDetail { get; set; } = true;
        public bool ShowDetailTabs { get; set; } = true;
    }

    public class GridOptionsBehavior
    {
        public bool AutoPopulateColumns { get; set; } = true;
    }

    public class GridOptionsFilter
    {
        public bool AllowColumnMRUFilterList { get; set; } = true;
        public bool AllowFilterEditor { get; set; } = true;
        public bool AllowMRUFilterList { get; set; } = true;
    }

    public class GridOptionsLayout
    {
        public bool StoreDataSettings { get; set; } = true;
    }

    public class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
    }

    /// <summary>The view's columns, found by field name (or name) too.</summary>
    public class GridColumnCollection : System.Collections.ObjectModel.Collection<GridColumn>
    {
        private readonly GridView _view;

        internal GridColumnCollection(GridView view) { _view = view; }

        public GridColumn this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName) ?? this.FirstOrDefault(c => c.Name == fieldName);

        public void AddRange(GridColumn[] columns)
        {
            foreach (GridColumn column in columns)
                Add(column);
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            item.View = _view;
            base.InsertItem(index, item);
        }
    }

    public class GridView : BaseView
    {
        private DataGridView _grid;
        private BindingSource _source;
        private bool _reporting;
        private string _filter = string.Empty;

        public GridView() { Columns = new GridColumnCollection(this); }

        public GridColumnCollection Columns { get; }
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsFilter OptionsFilter { get; } = new GridOptionsFilter();
        public GridOptionsLayout OptionsLayout { get; } = new GridOptionsLayout();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public List<StyleFormatCondition> FormatConditions { get; } = new List<StyleFormatCondition>();

        public int DataRowCount => _source?.Count ?? 0;

        /// <summary>The rows shown are those the criteria (column = 'value' AND ...) keep.</summary>
        public string ActiveFilterString
        {
            get { return _filter; }
            set
            {
                _filter = value ?? string.Empty;
                ApplyFilter();
            }
        }

        public GridColumn FocusedColumn => CurrentColumn();

        public object GetFocusedRow() => _source?.Current;

        internal static string Expression(string criteria) => criteria.Replace("!=", "<>");

        private void ApplyFilter()
        {
            // A source that cannot filter, such as the BindingList behind an XPCollection, ignores
            // the filter here. Otherwise the criteria go to the DataView as a row filter with only
            // != rewritten, whereas DevExpress filters any source with its own criteria language.
            if (_source != null && _source.SupportsFiltering)
                _source.Filter = _filter.Length == 0 ? null : Expression(_filter);
        }

        /// <summary>With no columns of its own the view takes one per field of its data.</summary>
        internal void Populate(PropertyDescriptorCollection fields)
        {
            if (Columns.Count == 0 && OptionsBehavior.AutoPopulateColumns)
            {
                int index = 0;
                foreach (PropertyDescriptor field in fields)
                    Columns.Add(new GridColumn { Name = "col" + field.Name, FieldName = field.Name, VisibleIndex = index++ });
            }
            foreach (GridColumn column in Columns)
            {
                PropertyDescriptor field = fields.Find(column.FieldName ?? "", true);
                if (field != null)
                    column.ColumnType = field.PropertyType;
            }
        }

        internal void Attach(DataGridView grid, BindingSource source)
        {
            if (_grid != grid)
            {
                grid.CellContentClick += OnCellContentClick;
                grid.CellValueChanged += OnCellValueChanged;
                grid.CellFormatting += OnCellFormatting;
            }
            _grid = grid;
            _source = source;
            Populate(((ITypedList)source).GetItemProperties(null));
            grid.AutoGenerateColumns = false;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = OptionsView.ShowIndicator;
            Relayout();
            grid.DataSource = source;
            ApplyFilter();
        }

        internal void MoveColumn(GridColumn column, int index)
        {
            List<GridColumn> shown = Columns.Where(c => c != column && c._visibleIndex >= 0).OrderBy(c => c._visibleIndex).ToList();
            column._visibleIndex = -1;
            if (index >= 0)
                shown.Insert(Math.Min(index, shown.Count), column);
            for (int i = 0; i < shown.Count; i++)
                shown[i]._visibleIndex = i;
        }

        /// <summary>The grid shows the visible columns in their order, as they are set now.</summary>
        internal void Relayout()
        {
            if (_grid == null)
                return;
            PropertyDescriptorCollection fields = ((ITypedList)_source).GetItemProperties(null);
            _grid.Columns.Clear();
            foreach (GridColumn column in Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
                _grid.Columns.Add(column.CreateColumn(fields.Find(column.FieldName ?? "", true)?.PropertyType));
        }

        /// <summary>A row that a format condition's expression matches takes its back colour.</summary>
        private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var row = e.RowIndex >= 0 && e.RowIndex < _grid.Rows.Count ? _grid.Rows[e.RowIndex].DataBoundItem as DataRowView : null;
            if (row == null)
                return;
            // Only the back colour is applied, and only to rows that are DataRowViews. DevExpress
            // applies the condition's whole appearance, fore colour and font as well.
            foreach (StyleFormatCondition condition in FormatConditions)
                if (condition.Appearance.Options.UseBackColor && condition.Matches(row.Row))
                    e.CellStyle.BackColor = condition.Appearance.BackColor;
        }

        /// <summary>
        /// A click on a check box (which Mono's grid only keeps as the cell's edited value) is put into
        /// the cell at once, unless the check edit's EditValueChanging refuses it, and reported through the check edit.
        /// </summary>
        private void OnCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && !_grid[e.ColumnIndex, e.RowIndex].ReadOnly && ColumnAt(e.ColumnIndex)?.ColumnEdit is RepositoryItemCheckEdit checkEdit)
            {
                var changing = new DevExpress.XtraEditors.Controls.ChangingEventArgs();
                checkEdit.RaiseEditValueChanging(changing);
                if (changing.Cancel)
                {
                    // Mono's grid would go on showing the refused tick, its edited value.
                    _grid.CancelEdit();
                    ((IDataGridViewEditingCell)_grid[e.ColumnIndex, e.RowIndex]).EditingCellValueChanged = false;
                    _grid.InvalidateCell(e.ColumnIndex, e.RowIndex);
                }
                else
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
            DataGridViewCell cell = _grid?.CurrentCell;
            return cell == null ? null : ColumnAt(cell.ColumnIndex);
        }

        private GridColumn ColumnAt(int index) => Columns.FirstOrDefault(c => c.Name == _grid.Columns[index].Name);

        /// <summary>A column's read-only flag goes to its shown column alone.</summary>
        internal void ShowReadOnly(GridColumn column)
        {
            if (_grid != null && _grid.Columns.Contains(column.Name ?? ""))
                _grid.Columns[column.Name].ReadOnly = column.OptionsColumn.ReadOnly || !column.OptionsColumn.AllowEdit;
        }

        /// <summary>Writes the columns' order, width and visibility.</summary>
        public void SaveLayoutToStream(System.IO.Stream stream)
        {
            new System.Xml.Linq.XElement("Layout", Columns.Select(c => new System.Xml.Linq.XElement("Column",
                new System.Xml.Linq.XAttribute("Name", c.Name ?? c.FieldName), new System.Xml.Linq.XAttribute("VisibleIndex", c.VisibleIndex),
                new System.Xml.Linq.XAttribute("Width", _grid != null && _grid.Columns.Contains(c.Name ?? "") ? _grid.Columns[c.Name].Width : c.Width)))).Save(stream);
        }

        /// <summary>Brings back the columns' order, width and visibility that SaveLayoutToStream wrote.</summary>
        public void RestoreLayoutFromXml(string file)
        {
            foreach (System.Xml.Linq.XElement saved in System.Xml.Linq.XDocument.Load(file).Root.Elements("Column"))
            {
                GridColumn column = Columns.FirstOrDefault(c => (c.Name ?? c.FieldName) == (string)saved.Attribute("Name"));
                if (column != null)
                {
                    column.Width = (int)saved.Attribute("Width");
                    column.VisibleIndex = (int)saved.Attribute("VisibleIndex");
                }
            }
        }

        /// <summary>
        /// SuspendLayout only defers layout, so painting goes on between BeginUpdate and EndUpdate,
        /// unlike DevExpress, which holds repaints until EndUpdate.
        /// </summary>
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
