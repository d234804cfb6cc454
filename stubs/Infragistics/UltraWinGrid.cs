// Stands in for Infragistics.Win.UltraWinGrid (a commercial control suite no registry serves): a grid on
// WinForms' DataGridView that shows a DataTable or an UltraDataSource, with the band, column, row, cell,
// selection and event members the wizard pages use. Column keys are matched without regard to case.
// Rows are filled from the source when it is bound; unbound columns keep their values until the next bind.
// Designer-only layout settings (appearances, filtering, scrolling) are kept but not acted on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDataSource;

namespace Infragistics.Win.UltraWinGrid
{
    public enum AllowAddNew { Default, No, Yes }

    public enum AutoFitStyle { None, ResizeAllColumns, ExtendLastColumn }

    public enum CellClickAction { Default, RowSelect }

    public enum ColumnAutoSizeMode { Default, None, VisibleRows, AllRowsInBand }

    public enum ColumnStyle { Default, CheckBox }

    public enum FilterClearButtonLocation { Default, Cell }

    public enum FilterEvaluationTrigger { Default, OnCellValueChange }

    public enum FilterOperandStyle { Default, Combo }

    public enum FilterOperatorDefaultValue { Default, Contains }

    public enum FilterUIType { Default, FilterRow }

    public enum HeaderClickAction { Default, SortMulti }

    public enum MergedCellStyle { Default, Always }

    public enum RowFilterAction { Default, HideFilteredOutRows }

    public enum RowFilterMode { Default, AllRowsInBand }

    public enum ScrollBounds { ScrollToLastItem, ScrollToFill }

    public enum ScrollStyle { Deferred, Immediate }

    public enum SelectType { Default, None, Single, Extended }

    public enum SortIndicator { Default, None, Ascending, Descending }

    public enum ViewStyle { SingleBand, MultiBand }

    public delegate void AfterSelectChangeEventHandler(object sender, AfterSelectChangeEventArgs e);

    public delegate void DoubleClickCellEventHandler(object sender, DoubleClickCellEventArgs e);

    public class AfterSelectChangeEventArgs : EventArgs
    {
        public AfterSelectChangeEventArgs(Type pType)
        {
            Type = pType;
        }

        public Type Type { get; }
    }

    public class DoubleClickCellEventArgs : EventArgs
    {
        public DoubleClickCellEventArgs(UltraGridCell pCell)
        {
            Cell = pCell;
        }

        public UltraGridCell Cell { get; }
    }

    public class UltraGrid : UserControl, ISupportInitialize
    {
        private readonly List<UltraGridRow> _rows = new List<UltraGridRow>();
        private object _dataSource;
        private bool _initializing;
        private bool _quiet;
        private bool _bound;

        public UltraGrid()
        {
            // Whatever Override.AllowAddNew, AllowDelete, CellClickAction and SelectTypeCell say,
            // the user can never add or delete rows and always selects whole rows. In
            // Infragistics, those settings let the user add and delete rows and select single
            // cells.
            View = new DataGridView
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                BackgroundColor = SystemColors.Window
            };
            DisplayLayout = new UltraGridLayout(this);
            Rows = new RowsCollection(_rows);
            Selected = new Selected(this);
            // Every selection change is reported with typeof(UltraGridRow) as its Type.
            // Infragistics passes the type of the items whose selection changed, such as
            // UltraGridCell or ColumnHeader.
            View.SelectionChanged += (s, e) =>
            {
                if (!_quiet)
                    AfterSelectChange?.Invoke(this, new AfterSelectChangeEventArgs(typeof(UltraGridRow)));
            };
            View.CellDoubleClick += (s, e) =>
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                    DoubleClickCell?.Invoke(this, new DoubleClickCellEventArgs(_rows[e.RowIndex].Cells.ByViewIndex(e.ColumnIndex)));
            };
            View.DoubleClick += (s, e) => OnDoubleClick(e);
            View.CellBeginEdit += (s, e) =>
            {
                var oArgs = new CancelEventArgs();
                BeforeEnterEditMode?.Invoke(this, oArgs);
                e.Cancel = oArgs.Cancel;
            };
            Controls.Add(View);
        }

        public event AfterSelectChangeEventHandler AfterSelectChange;
        public event DoubleClickCellEventHandler DoubleClickCell;
        public event CancelEventHandler BeforeEnterEditMode;

        internal DataGridView View { get; }

        public UltraGridLayout DisplayLayout { get; }
        public RowsCollection Rows { get; }
        public Selected Selected { get; }

        /// <summary>
        /// A DataTable or an UltraDataSource; setting it fills the grid again.
        /// </summary>
        public object DataSource
        {
            get => _dataSource;
            set
            {
                _dataSource = value;
                if (!_initializing)
                    Bind();
            }
        }

        public UltraGridRow ActiveRow
        {
            get => View.CurrentRow == null ? null : _rows[View.CurrentRow.Index];
            set => SelectRows(() => View.CurrentCell = value?.ViewRow.Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible));
        }

        internal int[] SelectedIndexes() => View.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToArray();

        /// <summary>
        /// Makes a selection change from code and raises AfterSelectChange once if the selection changed.
        /// </summary>
        internal void SelectRows(Action pChange)
        {
            int[] aBefore = SelectedIndexes();
            _quiet = true;
            try
            {
                pChange();
            }
            finally
            {
                _quiet = false;
            }
            if (!aBefore.SequenceEqual(SelectedIndexes()))
                AfterSelectChange?.Invoke(this, new AfterSelectChangeEventArgs(typeof(UltraGridRow)));
        }

        void ISupportInitialize.BeginInit()
        {
            _initializing = true;
        }

        void ISupportInitialize.EndInit()
        {
            _initializing = false;
            Bind();
        }

        internal void AttachColumn(UltraGridColumn pColumn)
        {
            if (_bound)
                pColumn.Attach(View);
        }

        private void Bind()
        {
            _quiet = true;
            try
            {
                // Only a DataTable or an UltraDataSource is shown. Any other source, including a
                // DataSet or a DataView, leaves the grid empty, whereas Infragistics binds any
                // list or list source.
                DataTable oTable = _dataSource as DataTable ?? (_dataSource as UltraDataSource)?.Table;
                UltraGridOverride oOverride = DisplayLayout.Override;
                // The override is read only at bind, so a change to AllowUpdate, SelectTypeRow or
                // RowSelectors made after binding takes effect at the next bind; Infragistics
                // applies it at once. SelectType.None still lets rows be selected here, and
                // RowSelectors left at Default hides the row selectors, which Infragistics shows
                // by default.
                View.ReadOnly = oOverride.AllowUpdate == DefaultableBoolean.False;
                View.MultiSelect = oOverride.SelectTypeRow != SelectType.Single;
                View.RowHeadersVisible = oOverride.RowSelectors == DefaultableBoolean.True;
                ColumnsCollection oColumns = DisplayLayout.Bands[0].Columns;
                foreach (UltraGridColumn oColumn in oColumns)
                    oColumn.Detach();
                _rows.Clear();
                View.Rows.Clear();
                View.Columns.Clear();
                _bound = oTable != null;
                if (!_bound)
                    return;
                oColumns.Bind(oTable);
                foreach (UltraGridColumn oColumn in oColumns)
                    oColumn.Attach(View);

                // The designer's sort indicators order the rows.
                string sSort = string.Join(",", oColumns.Where(c => c.IsBound && c.SortIndicator >= SortIndicator.Ascending)
                                                        .Select(c => "[" + c.Key + "]" + (c.SortIndicator == SortIndicator.Descending ? " DESC" : "")));
                // Rows are added all at once: Mono's DataGridView adds them one by one a hundred times slower.
                var oViewRows = new List<DataGridViewRow>();
                foreach (DataRow oRow in oTable.Select(null, sSort))
                {
                    var oViewRow = new DataGridViewRow();
                    // The view rows hold copies of the values and are not bound to the DataRows.
                    // Edits the user makes in the grid stay in the view and never reach the source
                    // table, whereas Infragistics writes such edits through to the source row.
                    oViewRow.CreateCells(View, oColumns.Select(c => c.IsBound ? oRow[c.Key] : DBNull.Value).ToArray());
                    oViewRows.Add(oViewRow);
                    _rows.Add(new UltraGridRow(this, _rows.Count, oRow));
                }
                View.Rows.AddRange(oViewRows.ToArray());
                // A freshly bound grid has no selected row.
                View.ClearSelection();
                DisplayLayout.ApplyWidths();
            }
            finally
            {
                _quiet = false;
            }
        }
    }

    public class UltraGridLayout
    {
        private readonly UltraGrid _grid;
        private AutoFitStyle _autoFitStyle;

        internal UltraGridLayout(UltraGrid pGrid)
        {
            _grid = pGrid;
            Bands = new BandsCollection(pGrid);
            BandsSerializer = new BandsSerializer(Bands);
            UIElement = new UltraGridUIElement(pGrid);
        }

        public Appearance Appearance { get; set; }
        public BandsCollection Bands { get; }
        public BandsSerializer BandsSerializer { get; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public DefaultableBoolean CaptionVisible { get; set; }
        public GroupByBox GroupByBox { get; } = new GroupByBox();
        public int MaxColScrollRegions { get; set; }
        public int MaxRowScrollRegions { get; set; }
        public UltraGridOverride Override { get; } = new UltraGridOverride();
        public ScrollBounds ScrollBounds { get; set; }
        public ScrollStyle ScrollStyle { get; set; }
        public bool UseFixedHeaders { get; set; }
        public ViewStyle ViewStyle { get; set; }
        public UltraGridUIElement UIElement { get; }

        /// <summary>
        /// ResizeAllColumns shares the grid's width among the columns in proportion to their widths;
        /// ExtendLastColumn stretches the last visible column to the grid's edge.
        /// </summary>
        public AutoFitStyle AutoFitStyle
        {
            get => _autoFitStyle;
            set
            {
                _autoFitStyle = value;
                ApplyWidths();
            }
        }

        internal void ApplyWidths()
        {
            DataGridView oView = _grid.View;
            bool bFill = _autoFitStyle == AutoFitStyle.ResizeAllColumns;
            oView.AutoSizeColumnsMode = bFill ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            DataGridViewColumn oLast = oView.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible)
                                            .OrderBy(c => c.DisplayIndex).LastOrDefault();
            foreach (DataGridViewColumn oViewColumn in oView.Columns)
            {
                var oColumn = (UltraGridColumn) oViewColumn.Tag;
                bool bExtend = _autoFitStyle == AutoFitStyle.ExtendLastColumn && oViewColumn == oLast;
                oViewColumn.AutoSizeMode = bExtend ? DataGridViewAutoSizeColumnMode.Fill : DataGridViewAutoSizeColumnMode.NotSet;
                if (bFill)
                    oViewColumn.FillWeight = Math.Max(1, oColumn.Width);
                else if (!bExtend)
                    oViewColumn.Width = oColumn.Width;
            }
        }
    }

    public class UltraGridOverride
    {
        public Appearance ActiveCellAppearance { get; set; }
        public Appearance ActiveRowAppearance { get; set; }
        public AllowAddNew AllowAddNew { get; set; }
        public DefaultableBoolean AllowDelete { get; set; }
        public DefaultableBoolean AllowRowFiltering { get; set; }
        public DefaultableBoolean AllowUpdate { get; set; }
        public UIElementBorderStyle BorderStyleCell { get; set; }
        public UIElementBorderStyle BorderStyleRow { get; set; }
        public Appearance CardAreaAppearance { get; set; }
        public Appearance CellAppearance { get; set; }
        public CellClickAction CellClickAction { get; set; }
        public int CellPadding { get; set; }
        public FilterClearButtonLocation FilterClearButtonLocation { get; set; }
        public FilterEvaluationTrigger FilterEvaluationTrigger { get; set; }
        public FilterOperandStyle FilterOperandStyle { get; set; }
        public FilterOperatorDefaultValue FilterOperatorDefaultValue { get; set; }
        public FilterUIType FilterUIType { get; set; }
        public Appearance GroupByRowAppearance { get; set; }
        public Appearance HeaderAppearance { get; set; }
        public HeaderClickAction HeaderClickAction { get; set; }
        public HeaderStyle HeaderStyle { get; set; }
        public MergedCellStyle MergedCellStyle { get; set; }
        public Appearance RowAppearance { get; set; }
        public RowFilterAction RowFilterAction { get; set; }
        public RowFilterMode RowFilterMode { get; set; }
        public DefaultableBoolean RowSelectors { get; set; }
        public SelectType SelectTypeCell { get; set; }
        public SelectType SelectTypeRow { get; set; }
        public Appearance TemplateAddRowAppearance { get; set; }
        public DefaultableBoolean WrapHeaderText { get; set; }
    }

    public class GroupByBox
    {
        public Appearance Appearance { get; set; }
        public Appearance BandLabelAppearance { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public Appearance PromptAppearance { get; set; }
    }

    public class BandsCollection
    {
        private readonly UltraGrid _grid;
        private readonly List<UltraGridBand> _bands = new List<UltraGridBand>();

        internal BandsCollection(UltraGrid pGrid)
        {
            _grid = pGrid;
        }

        /// <summary>
        /// Only band 0 is ever filled, and Bind shows it as one flat table. ViewStyle.MultiBand and
        /// any added bands give no child rows, unlike Infragistics, which builds child bands from
        /// the source's relations.
        /// </summary>
        public UltraGridBand this[int pIndex]
        {
            get
            {
                if (_bands.Count == 0)
                    Add(new UltraGridBand("Band 0", -1));
                return _bands[pIndex];
            }
        }

        internal void Add(UltraGridBand pBand)
        {
            pBand.Columns.Grid = _grid;
            _bands.Add(pBand);
        }
    }

    /// <summary>
    /// The designer's way of giving the layout its bands before the data source is bound.
    /// </summary>
    public class BandsSerializer
    {
        private readonly BandsCollection _bands;

        internal BandsSerializer(BandsCollection pBands)
        {
            _bands = pBands;
        }

        public void Add(UltraGridBand pBand)
        {
            _bands.Add(pBand);
        }
    }

    public class UltraGridBand
    {
        /// <summary>
        /// pParentIndex is ignored, so a band never gets a parent. In Infragistics it gives the
        /// parent band's index, with -1 for the root band.
        /// </summary>
        public UltraGridBand(string pKey, int pParentIndex)
        {
            Key = pKey;
        }

        public string Key { get; }
        public ColumnsCollection Columns { get; } = new ColumnsCollection();
    }

    public class ColumnsCollection : IEnumerable<UltraGridColumn>
    {
        private List<UltraGridColumn> _columns = new List<UltraGridColumn>();

        internal UltraGrid Grid { get; set; }

        public UltraGridColumn this[string pKey] =>
            Find(pKey) ?? throw new ArgumentException("Key not found: " + pKey, nameof(pKey));

        internal UltraGridColumn Find(string pKey) =>
            _columns.Find(c => string.Equals(c.Key, pKey, StringComparison.OrdinalIgnoreCase));

        /// <summary>
        /// The designer's columns (bound to the source's fields of the same keys).
        /// </summary>
        public void AddRange(object[] pColumns)
        {
            foreach (UltraGridColumn oColumn in pColumns)
            {
                oColumn.Columns = this;
                _columns.Add(oColumn);
            }
        }

        /// <summary>
        /// Adds an unbound column; its cells read DBNull until they are set.
        /// </summary>
        public UltraGridColumn Add(string pKey, string pCaption)
        {
            var oColumn = new UltraGridColumn(pKey) { IsBound = false, Columns = this };
            oColumn.Header.Caption = pCaption;
            _columns.Add(oColumn);
            Grid?.AttachColumn(oColumn);
            return oColumn;
        }

        public void ClearUnbound()
        {
            foreach (UltraGridColumn oColumn in _columns.Where(c => !c.IsBound).ToList())
            {
                _columns.Remove(oColumn);
                oColumn.Detach();
            }
        }

        /// <summary>
        /// Makes the bound columns those of the table, keeping the settings of columns already known by key,
        /// and keeps the unbound columns after them.
        /// </summary>
        internal void Bind(DataTable pTable)
        {
            var oColumns = new List<UltraGridColumn>();
            foreach (DataColumn oDataColumn in pTable.Columns)
            {
                UltraGridColumn oColumn = _columns.Find(c => c.IsBound &&
                                                             string.Equals(c.Key, oDataColumn.ColumnName, StringComparison.OrdinalIgnoreCase))
                                          ?? new UltraGridColumn(oDataColumn.ColumnName) { Columns = this };
                oColumn.Key = oDataColumn.ColumnName;
                oColumn.DataType = oDataColumn.DataType;
                oColumns.Add(oColumn);
            }
            oColumns.AddRange(_columns.Where(c => !c.IsBound));
            _columns = oColumns;
        }

        public IEnumerator<UltraGridColumn> GetEnumerator() => _columns.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class ColumnHeader
    {
        private readonly UltraGridColumn _column;
        private string _caption;
        private int _visiblePosition = -1;

        internal ColumnHeader(UltraGridColumn pColumn)
        {
            _column = pColumn;
        }

        public Appearance Appearance { get; } = new Appearance();
        public bool Fixed { get; set; }
        public object Tag { get; set; }

        public string Caption
        {
            get => _caption ?? _column.Key;
            set
            {
                _caption = value;
                if (_column.ViewColumn != null)
                    _column.ViewColumn.HeaderText = Caption;
            }
        }

        public int VisiblePosition
        {
            get => _visiblePosition;
            set
            {
                _visiblePosition = value;
                ApplyPosition();
                _column.Columns?.Grid?.DisplayLayout.ApplyWidths();
            }
        }

        internal void ApplyPosition()
        {
            DataGridViewColumn oViewColumn = _column.ViewColumn;
            if (oViewColumn != null && _visiblePosition >= 0)
                oViewColumn.DisplayIndex = Math.Min(_visiblePosition, oViewColumn.DataGridView.Columns.Count - 1);
        }
    }

    public class UltraGridColumn
    {
        private bool _hidden;
        private int _width = 100;
        private Type _dataType = typeof(string);
        private ColumnStyle _style;

        public UltraGridColumn(string pKey)
        {
            Key = pKey;
            Header = new ColumnHeader(this);
        }

        /// <summary>
        /// pIndex, pValueList and pSortIndex are ignored. In Infragistics, a value list gives the
        /// column a drop-down of choices and pSortIndex sets its place among the sorted columns.
        /// Here, sorted columns order the rows in the order the columns appear.
        /// </summary>
        public UltraGridColumn(string pKey, int pIndex, object pValueList, int pSortIndex, SortIndicator pSortIndicator, bool pHidden)
            : this(pKey)
        {
            SortIndicator = pSortIndicator;
            _hidden = pHidden;
        }

        public string Key { get; internal set; }
        public ColumnHeader Header { get; }
        public AutoCompleteMode AutoCompleteMode { get; set; }
        public ColumnAutoSizeMode AutoSizeMode { get; set; }
        public bool LockedWidth { get; set; }

        /// <summary>
        /// This is fixed when the column is built and cannot be reached from outside the assembly.
        /// Infragistics's public SortIndicator can be set from code, and setting it sorts the rows
        /// again.
        /// </summary>
        internal SortIndicator SortIndicator { get; }
        internal bool IsBound { get; set; } = true;
        internal ColumnsCollection Columns { get; set; }
        internal DataGridViewColumn ViewColumn { get; private set; }

        public bool Hidden
        {
            get => _hidden;
            set
            {
                _hidden = value;
                if (ViewColumn != null)
                {
                    ViewColumn.Visible = !value;
                    Columns.Grid.DisplayLayout.ApplyWidths();
                }
            }
        }

        public int Width
        {
            get => _width;
            set
            {
                _width = value;
                Columns?.Grid?.DisplayLayout.ApplyWidths();
            }
        }

        public Type DataType
        {
            get => _dataType;
            set
            {
                _dataType = value;
                if (ViewColumn != null)
                    Attach(ViewColumn.DataGridView);
            }
        }

        public ColumnStyle Style
        {
            get => _style;
            set
            {
                _style = value;
                if (ViewColumn != null)
                    Attach(ViewColumn.DataGridView);
            }
        }

        /// <summary>
        /// Sets the width to fit the header and every cell of the column (measured here: Mono's
        /// DataGridViewColumn.GetPreferredWidth gives no usable width).
        /// </summary>
        public void PerformAutoResize()
        {
            DataGridViewColumn oViewColumn = ViewColumn;
            if (oViewColumn == null)
                return;
            DataGridView oView = oViewColumn.DataGridView;
            int iWidth = TextRenderer.MeasureText(Header.Caption, oView.ColumnHeadersDefaultCellStyle.Font ?? oView.Font).Width;
            foreach (DataGridViewRow oRow in oView.Rows)
            {
                iWidth = Math.Max(iWidth, oViewColumn is DataGridViewCheckBoxColumn ? 16
                                              : TextRenderer.MeasureText(Convert.ToString(oRow.Cells[oViewColumn.Index].Value), oView.Font).Width);
            }
            Width = iWidth + 12;
        }

        /// <summary>
        /// Shows the column in the view: a check box column for bool values, a text column otherwise.
        /// A column whose kind changes is replaced in place, keeping its cells' values.
        /// </summary>
        internal void Attach(DataGridView pView)
        {
            bool bCheckBox = _style == ColumnStyle.CheckBox || _dataType == typeof(bool);
            if (ViewColumn != null && ViewColumn is DataGridViewCheckBoxColumn == bCheckBox)
                return;
            DataGridViewColumn oNew = bCheckBox ? new DataGridViewCheckBoxColumn() : (DataGridViewColumn) new DataGridViewTextBoxColumn();
            oNew.Name = Key;
            oNew.Tag = this;
            oNew.HeaderText = Header.Caption;
            oNew.Visible = !_hidden;
            oNew.Width = _width;
            // A header click never sorts here. Infragistics sorts on a header click, by several
            // columns when HeaderClickAction is SortMulti.
            oNew.SortMode = DataGridViewColumnSortMode.NotSortable;
            DataGridViewColumn oOld = ViewColumn;
            if (oOld == null)
            {
                pView.Columns.Add(oNew);
            }
            else
            {
                pView.Columns.Insert(oOld.Index, oNew);
                foreach (DataGridViewRow oRow in pView.Rows)
                    oRow.Cells[oNew.Index].Value = oRow.Cells[oOld.Index].Value;
                pView.Columns.Remove(oOld);
            }
            ViewColumn = oNew;
            Header.ApplyPosition();
            Columns.Grid.DisplayLayout.ApplyWidths();
        }

        internal void Detach()
        {
            if (ViewColumn?.DataGridView != null)
                ViewColumn.DataGridView.Columns.Remove(ViewColumn);
            ViewColumn = null;
        }
    }

    public class RowsCollection : IEnumerable<UltraGridRow>
    {
        private readonly List<UltraGridRow> _rows;

        internal RowsCollection(List<UltraGridRow> pRows)
        {
            _rows = pRows;
        }

        public int Count => _rows.Count;

        public UltraGridRow this[int pIndex] => _rows[pIndex];

        public IEnumerator<UltraGridRow> GetEnumerator() => _rows.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class UltraGridRow
    {
        private readonly UltraGrid _grid;

        internal UltraGridRow(UltraGrid pGrid, int pIndex, DataRow pDataRow)
        {
            _grid = pGrid;
            Index = pIndex;
            DataRow = pDataRow;
            Cells = new CellsCollection(this, pGrid.DisplayLayout.Bands[0].Columns);
        }

        public int Index { get; }
        public CellsCollection Cells { get; }

        internal DataRow DataRow { get; }
        internal DataGridViewRow ViewRow => _grid.View.Rows[Index];

        public bool Selected
        {
            get => ViewRow.Selected;
            set => _grid.SelectRows(() =>
            {
                // With single row selection, selecting a row unselects the others.
                if (value && !_grid.View.MultiSelect)
                    _grid.View.ClearSelection();
                ViewRow.Selected = value;
            });
        }
    }

    public class CellsCollection
    {
        private readonly UltraGridRow _row;
        private readonly ColumnsCollection _columns;

        internal CellsCollection(UltraGridRow pRow, ColumnsCollection pColumns)
        {
            _row = pRow;
            _columns = pColumns;
        }

        public UltraGridCell this[string pKey] => new UltraGridCell(_row, _columns[pKey]);

        internal UltraGridCell ByViewIndex(int pIndex) =>
            new UltraGridCell(_row, _columns.First(c => c.ViewColumn?.Index == pIndex));
    }

    public class UltraGridCell
    {
        internal UltraGridCell(UltraGridRow pRow, UltraGridColumn pColumn)
        {
            Row = pRow;
            Column = pColumn;
        }

        public UltraGridRow Row { get; }
        public UltraGridColumn Column { get; }

        private DataGridViewCell ViewCell => Row.ViewRow.Cells[Column.ViewColumn.Index];

        /// <summary>
        /// The cell's value; DBNull for an unbound cell never set. Setting a bound cell writes to the source row.
        /// </summary>
        public object Value
        {
            get => ViewCell.Value ?? DBNull.Value;
            set
            {
                ViewCell.Value = value;
                if (Column.IsBound)
                    Row.DataRow[Column.Key] = value ?? DBNull.Value;
            }
        }
    }

    public class Selected
    {
        internal Selected(UltraGrid pGrid)
        {
            Rows = new SelectedRowsCollection(pGrid);
        }

        public SelectedRowsCollection Rows { get; }
    }

    public class SelectedRowsCollection
    {
        private readonly UltraGrid _grid;

        internal SelectedRowsCollection(UltraGrid pGrid)
        {
            _grid = pGrid;
        }

        public int Count => _grid.View.SelectedRows.Count;

        /// <summary>
        /// The selected rows in the grid's order.
        /// </summary>
        public UltraGridRow this[int pIndex] => _grid.Rows[_grid.SelectedIndexes()[pIndex]];

        public void Add(UltraGridRow pRow)
        {
            pRow.Selected = true;
        }

        public void Clear()
        {
            _grid.SelectRows(_grid.View.ClearSelection);
        }
    }

    /// <summary>
    /// The grid's own element; LastElementEntered is the element now under the mouse: a cell's element
    /// (whose ancestor is its row's element), a row's element, or this one outside any row.
    /// </summary>
    public class UltraGridUIElement : UIElement
    {
        private readonly UltraGrid _grid;

        internal UltraGridUIElement(UltraGrid pGrid) : base(null, pGrid)
        {
            _grid = pGrid;
        }

        public UIElement LastElementEntered
        {
            get
            {
                Point oPoint = _grid.View.PointToClient(Cursor.Position);
                DataGridView.HitTestInfo oHit = _grid.View.HitTest(oPoint.X, oPoint.Y);
                if (oHit.RowIndex < 0 || oHit.RowIndex >= _grid.Rows.Count)
                    return this;
                UltraGridRow oRow = _grid.Rows[oHit.RowIndex];
                var oRowElement = new RowUIElement(this, oRow);
                return oHit.ColumnIndex < 0 ? oRowElement : new UIElement(oRowElement, oRow.Cells.ByViewIndex(oHit.ColumnIndex));
            }
        }
    }

    public class RowUIElement : UIElement
    {
        internal RowUIElement(UIElement pParent, UltraGridRow pRow) : base(pParent, pRow)
        {
        }
    }
}
