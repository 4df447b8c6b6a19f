// Stands in for the Janus WinForms controls (Janus.Windows.GridEX): a short plain stand-in built on
// standard WinForms. The grid is a DataGridView bound to DataSource/DataMember, with one-row strips
// for the filter row and the new-record row above it and for the total row below it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Janus.Windows.Common;

namespace Janus.Windows.GridEX
{
    public enum RowType { Record, TotalRow, NewRecord, GroupHeader }

    /// <summary>
    /// The library's AggregateFunction also offers functions such as Count, Average, Min and Max.
    /// This stub has only None and Sum, so ComputeTotals fills a total-row cell only for Sum
    /// columns and leaves every other cell null.
    /// </summary>
    public enum AggregateFunction { None, Sum }

    public enum InheritableBoolean { Default, False, True }

    public class RowActionEventArgs : EventArgs
    {
        public RowActionEventArgs(GridEXRow row) => Row = row;

        public GridEXRow Row { get; }
    }

    public class RowLoadEventArgs : RowActionEventArgs
    {
        public RowLoadEventArgs(GridEXRow row) : base(row)
        {
        }
    }

    /// <summary>Row is the row about to become current.</summary>
    public class CurrentCellChangingEventArgs : RowActionEventArgs
    {
        public CurrentCellChangingEventArgs(GridEXRow row) : base(row)
        {
        }
    }

    public class ColumnActionEventArgs : EventArgs
    {
        public ColumnActionEventArgs(GridEXColumn column) => Column = column;

        public GridEXColumn Column { get; }
    }

    /// <summary>Key defaults to DataMember, Caption (the header) to Key; Width 0 is the default width.</summary>
    public class GridEXColumn
    {
        private string key;
        private string caption;
        private bool visible = true;
        private int width;
        private string formatString = "";

        internal GridEXTable Table { get; set; }
        public string DataMember { get; set; } = "";
        public object Tag { get; set; }
        public AggregateFunction AggregateFunction { get; set; }

        public string Key { get => key ?? DataMember; set => key = value; }
        public string Caption { get => caption ?? Key; set => Set(ref caption, value); }
        public bool Visible { get => visible; set => Set(ref visible, value); }
        public int Width { get => width; set => Set(ref width, value); }
        public string FormatString { get => formatString; set => Set(ref formatString, value ?? ""); }

        /// <summary>The column's place among a row's cells.</summary>
        public int Index => Table == null ? -1 : Table.Grid.Shown.IndexOf(this);

        private void Set<T>(ref T field, T value)
        {
            field = value;
            Table?.Grid.ShowColumn(this);
        }
    }

    /// <summary>Key defaults to the bound table's name. With no Columns the grid shows the source's.</summary>
    public class GridEXTable
    {
        private string key;

        internal GridEXTable(GridEX grid)
        {
            Grid = grid;
            Columns = new NotifyingCollection<GridEXColumn>(c =>
            {
                c.Table = this;
                grid.BuildColumns();
            });
        }

        internal GridEX Grid { get; }
        public NotifyingCollection<GridEXColumn> Columns { get; }

        public string Key
        {
            get
            {
                BindingSource source = Grid.List as BindingSource;
                return key ?? ((source == null ? Grid.List : source.List) as ITypedList)?.GetListName(null) ?? "";
            }
            set { key = value; }
        }
    }

    public class GridEXCell
    {
        private readonly GridEXRow row;

        internal GridEXCell(GridEXRow row, GridEXColumn column)
        {
            this.row = row;
            Column = column;
        }

        public GridEXColumn Column { get; }

        /// <summary>A record's cell reads and writes its item's DataMember (DBNull stays DBNull).</summary>
        public object Value
        {
            get { return row.Strip != null ? row.Strip.Rows[0].Cells[Column.Index].Value : row.Grid.ValueOf(row.DataRow, Column); }
            set
            {
                if (row.Strip == null)
                {
                    row.Grid.SetValue(row.DataRow, Column, value);
                }
                // An equal value is not written to a strip, so formatting the total row as it is shown does not show it again.
                else if (!Equals(row.Strip.Rows[0].Cells[Column.Index].Value, value))
                {
                    row.Strip.Rows[0].Cells[Column.Index].Value = value;
                }
            }
        }

        public string Text => Value is IFormattable && Column.FormatString.Length > 0
            ? ((IFormattable) Value).ToString(Column.FormatString, null) : Convert.ToString(Value);
    }

    public class GridEXCellCollection : ReadOnlyCollection<GridEXCell>
    {
        internal GridEXCellCollection(IList<GridEXCell> cells) : base(cells)
        {
        }

        public GridEXCell this[string key] => this.FirstOrDefault(c => c.Column.Key == key) ?? throw new ArgumentException("No column " + key);

        public GridEXCell this[GridEXColumn column] => this[column.Index];
    }

    public class GridEXRow
    {
        internal GridEXRow(GridEX grid, int position, RowType rowType, object item, DataGridView strip)
        {
            Grid = grid;
            Position = position;
            RowType = rowType;
            DataRow = item;
            Strip = strip;
        }

        internal GridEX Grid { get; }
        internal DataGridView Strip { get; }
        public RowType RowType { get; }

        /// <summary>The row's index in the bound list (-1 for the total and new-record rows).</summary>
        public int Position { get; }

        public int AbsolutePosition => Position;
        public GridEXTable Table => Grid.RootTable;

        /// <summary>The bound item (a DataRowView for a DataTable source).</summary>
        public object DataRow { get; }

        /// <summary>One cell per column, in the columns' order.</summary>
        public GridEXCellCollection Cells => new GridEXCellCollection(Grid.Shown.Select(c => new GridEXCell(this, c)).ToList());

        /// <summary>Cell values are written straight to the item, so there is no row edit to open.</summary>
        public void BeginEdit()
        {
        }

        public void Delete() => Grid.List.Remove(DataRow);
    }

    public class GridEXSelectedItem
    {
        private readonly GridEX grid;

        internal GridEXSelectedItem(GridEX grid, int position)
        {
            this.grid = grid;
            Position = position;
        }

        public int Position { get; }
        public RowType RowType => GetRow().RowType;

        public GridEXRow GetRow() => grid.GetRow(Position);
    }

    /// <summary>A saved state of a grid's columns (which are visible).</summary>
    public class GridEXLayout
    {
        /// <summary>
        /// Only each column's Visible flag is kept, keyed by the column object. The library's
        /// GridEXLayout also keeps settings such as column widths and order and can be saved as a
        /// layout string; here Apply restores visibility alone and nothing else about the grid.
        /// </summary>
        private readonly Dictionary<GridEXColumn, bool> visible = new Dictionary<GridEXColumn, bool>();
        private GridEX grid;

        /// <summary>Saves the grid's columns into the layout.</summary>
        public void Update() => grid?.Shown.ToList().ForEach(c => visible[c] = c.Visible);

        internal void Apply(GridEX owner)
        {
            grid = owner;
            grid.Shown.Where(visible.ContainsKey).ToList().ForEach(c => c.Visible = visible[c]);
        }
    }

    /// <summary>
    /// Set RootTable (Key, Columns), then DataSource (a BindingSource) inside BeginInit/EndInit, so no
    /// row event runs before. AllowEdit, AllowAddNew, TotalRow and FilterRow are off by default.
    /// </summary>
    public class GridEX : Panel, ISupportInitialize
    {
        private readonly Grid grid;
        private readonly DataGridView filter;
        private readonly DataGridView newRow;
        private readonly DataGridView totals;
        private object dataSource;
        private string dataMember = "";
        private IBindingList boundList;
        private PropertyDescriptorCollection properties;
        private string propertyNames;
        private List<GridEXColumn> sourceColumns = new List<GridEXColumn>();
        private List<Tuple<GridEXColumn, bool, int>> designed;
        private GridEXLayout currentLayout;
        private bool initializing;
        private bool building;
        private bool loading;
        private bool totalRow;
        private bool filterRow;
        private bool allowAddNew;
        private int rowCount = -1;

        public GridEX()
        {
            RootTable = new GridEXTable(this);
            totals = Strip(DockStyle.Bottom);
            newRow = Strip(DockStyle.Top);
            filter = Strip(DockStyle.Top);
            totals.ReadOnly = true;
            filter.CellValueChanged += delegate { ApplyFilter(); };
            newRow.Leave += delegate { AddRecord(); };
            grid = new Grid(this)
            {
                Dock = DockStyle.Fill, AutoGenerateColumns = false, ReadOnly = true, AllowUserToAddRows = false,
                AllowUserToDeleteRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                BackgroundColor = SystemColors.Window
            };
            Controls.AddRange(new Control[] { grid, totals, newRow, filter });
            grid.CellDoubleClick += Grid_CellDoubleClick;
            grid.SelectionChanged += (s, e) => SelectionChanged?.Invoke(this, e);
            grid.RowPrePaint += (s, e) => Raise(FormattingRow, initializing ? null : GetRow(e.RowIndex));
            totals.RowPrePaint += (s, e) => Raise(FormattingRow, initializing || building ? null : GetTotalRow());
            grid.CellEndEdit += Grid_CellEndEdit;
            grid.CellMouseDown += Grid_CellMouseDown;
            grid.ColumnWidthChanged += Grid_ColumnWidthChanged;
            grid.Scroll += delegate
            {
                filter.HorizontalScrollingOffset = newRow.HorizontalScrollingOffset =
                    totals.HorizontalScrollingOffset = grid.HorizontalScrollingOffset;
            };
        }

        public event EventHandler<RowActionEventArgs> RowDoubleClick;
        public event EventHandler SelectionChanged;
        public event CancelEventHandler CurrentLayoutChanging;
        public event EventHandler RowCountChanged;
        public event CancelEventHandler DeletingRecords;
        public event EventHandler RecordsDeleted;

        /// <summary>Raised for each row shown (the total row too), and for the total row when the totals are computed.</summary>
        public event EventHandler<RowLoadEventArgs> FormattingRow;

        /// <summary>Raised for each row read from the data source.</summary>
        public event EventHandler<RowLoadEventArgs> LoadingRow;

        public event EventHandler<ColumnActionEventArgs> CellEdited;

        /// <summary>Raised before the new-record row is added; Cancel keeps it there, not added.</summary>
        public event CancelEventHandler AddingRecord;

        public event EventHandler<CurrentCellChangingEventArgs> CurrentCellChanging;

        public GridEXTable RootTable { get; }
        public InheritableBoolean AllowRemoveColumns { get; set; }

        public object DataSource { get { return dataSource; } set { dataSource = value; Bind(); } }
        public string DataMember { get { return dataMember; } set { dataMember = value ?? ""; Bind(); } }

        public bool AllowEdit { get => !grid.ReadOnly; set => grid.ReadOnly = !value; }
        public bool AllowAddNew { get => allowAddNew; set => newRow.Visible = allowAddNew = value; }

        public bool TotalRow { get { return totalRow; } set { totals.Visible = totalRow = value; ComputeTotals(); } }

        public bool FilterRow { get => filterRow; set => filter.Visible = filterRow = value; }

        public GridEXRow CurrentRow => GetRow();

        public GridEXLayout CurrentLayout
        {
            get { return currentLayout; }
            set
            {
                CancelEventArgs e = new CancelEventArgs();
                CurrentLayoutChanging?.Invoke(this, e);
                if (!e.Cancel)
                {
                    currentLayout = value;
                    value?.Apply(this);
                }
            }
        }

        /// <summary>Mono's DataGridView selects a row it has not yet removed after its item is gone: such a row is left out.</summary>
        public ReadOnlyCollection<GridEXSelectedItem> SelectedItems => new ReadOnlyCollection<GridEXSelectedItem>(grid.SelectedRows.Cast<DataGridViewRow>()
            .Where(r => r.Index < List?.Count).Select(r => new GridEXSelectedItem(this, r.Index)).OrderBy(i => i.Position).ToList());

        internal IList List => dataSource == null ? null : ListBindingHelper.GetList(dataSource, dataMember) as IList;

        internal IList<GridEXColumn> Shown => RootTable.Columns.Count > 0 ? RootTable.Columns : (IList<GridEXColumn>) sourceColumns;

        private CurrencyManager Manager => dataSource == null || grid.BindingContext == null
            ? null : (CurrencyManager) grid.BindingContext[dataSource, dataMember];

        private bool SourceChanged => PropertyNames() != propertyNames;

        public GridEXRow GetRow()
        {
            int position = grid.CurrentCell != null ? grid.CurrentCell.RowIndex : Manager?.Position ?? -1;
            return position < 0 ? null : GetRow(position);
        }

        /// <summary>The row at a position; -1 gives the new-record row when AllowAddNew is on.</summary>
        public GridEXRow GetRow(int position)
        {
            IList list = List;
            if (position == -1)
            {
                return AllowAddNew && newRow.RowCount > 0 ? new GridEXRow(this, -1, RowType.NewRecord, null, newRow) : null;
            }

            if (list == null || position < 0 || position >= list.Count)
            {
                return null;
            }

            DataRowView view = list[position] as DataRowView;
            return new GridEXRow(this, position, view != null && view.IsNew ? RowType.NewRecord : RowType.Record, list[position], null);
        }

        public GridEXRow[] GetDataRows() =>
            Enumerable.Range(0, List == null ? 0 : List.Count).Select(GetRow).Where(r => r.RowType == RowType.Record).ToArray();

        public GridEXRow GetTotalRow() => TotalRow && totals.RowCount > 0 ? new GridEXRow(this, -1, RowType.TotalRow, null, totals) : null;

        public void Delete()
        {
            List<GridEXRow> rows = SelectedItems.Select(i => i.GetRow()).Where(r => r != null && r.RowType == RowType.Record).ToList();
            CancelEventArgs e = new CancelEventArgs();
            if (rows.Count > 0)
            {
                DeletingRecords?.Invoke(this, e);
            }

            if (rows.Count > 0 && !e.Cancel)
            {
                // Mono's DataGridView keeps a cell being edited current after its row is gone.
                grid.EndEdit();
                rows.ForEach(r => r.Delete());
                RecordsDeleted?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>Commits the edit in progress and adds the new-record row's input, if any.</summary>
        public void UpdateData()
        {
            grid.EndEdit();
            EndCurrentEdit();
            AddRecord();
        }

        public void Refetch()
        {
            LoadRows(true);
            grid.Invalidate();
        }

        public void RemoveFilters()
        {
            foreach (DataGridViewCell cell in filter.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()))
            {
                cell.Value = null;
            }

            ApplyFilter();
        }

        /// <summary>Puts back the columns' designed visibility and width.</summary>
        public void ResetComponentSettings()
        {
            designed?.ForEach(d =>
            {
                d.Item1.Visible = d.Item2;
                d.Item1.Width = d.Item3;
            });
            designed = null;
        }

        public void ShowFieldChooser(IWin32Window owner, string title, GridEXTable table, bool modal)
        {
            RememberDesign();
            IList<GridEXColumn> columns = table.Grid.Shown;
            Form form = new Form
            {
                Text = title, FormBorderStyle = FormBorderStyle.SizableToolWindow, ShowInTaskbar = false,
                StartPosition = FormStartPosition.CenterParent, Size = new Size(240, 320)
            };
            CheckedListBox list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
            foreach (GridEXColumn column in columns)
            {
                list.Items.Add(column.Caption, column.Visible);
            }

            list.ItemCheck += (s, e) =>
            {
                if (e.NewValue == CheckState.Unchecked && AllowRemoveColumns != InheritableBoolean.True)
                {
                    e.NewValue = e.CurrentValue;
                }

                columns[e.Index].Visible = e.NewValue == CheckState.Checked;
            };
            form.Controls.Add(list);
            if (modal)
            {
                form.ShowDialog(owner);
                form.Dispose();
            }
            else
            {
                form.Show(owner);
            }
        }

        void ISupportInitialize.BeginInit() => initializing = true;

        void ISupportInitialize.EndInit()
        {
            initializing = false;
            Bind();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            RebindIfChanged();
        }

        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            base.OnContextMenuStripChanged(e);
            grid.ContextMenuStrip = ContextMenuStrip;
        }

        internal object ValueOf(object item, GridEXColumn column)
        {
            PropertyDescriptor property = properties?.Find(column.DataMember, true);
            return item == null || property == null ? null : property.GetValue(item);
        }

        internal void SetValue(object item, GridEXColumn column, object value)
        {
            PropertyDescriptor property = properties.Find(column.DataMember, true);
            Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            value = value == null || value is DBNull ? DBNull.Value : type == typeof(object) ? value : Convert.ChangeType(value, type);
            DataRowView view = item as DataRowView;
            bool editing = view != null && (view.IsEdit || view.IsNew);
            // An equal value is not written, so a row event that recomputes a cell does not loop.
            if (!Equals(property.GetValue(item), value))
            {
                property.SetValue(item, value);
                // Mono leaves the row in edit: one not being edited is committed at once.
                if (view != null && !editing)
                {
                    view.EndEdit();
                }

                grid.Invalidate();
            }
        }

        internal void BuildColumns()
        {
            if (!initializing)
            {
                BuildViewColumns(true);
            }
        }

        internal void ShowColumn(GridEXColumn column)
        {
            int index = column.Index;
            bool wasBuilding = building;
            building = true;
            foreach (DataGridView view in new[] { grid, filter, newRow, totals }.Where(v => index >= 0 && index < v.ColumnCount))
            {
                view.Columns[index].Visible = column.Visible;
                view.Columns[index].HeaderText = column.Caption;
                view.Columns[index].DefaultCellStyle.Format = column.FormatString;
                if (column.Width > 0)
                {
                    view.Columns[index].Width = column.Width;
                }
            }

            building = wasBuilding;
        }

        private static DataGridView Strip(DockStyle dock)
        {
            DataGridView strip = new DataGridView
            {
                Dock = dock, ColumnHeadersVisible = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false, ScrollBars = ScrollBars.None, Visible = false,
                EditMode = DataGridViewEditMode.EditOnEnter
            };
            strip.Height = strip.RowTemplate.Height + 3;
            strip.DefaultCellStyle.SelectionBackColor = SystemColors.Window;
            strip.DefaultCellStyle.SelectionForeColor = SystemColors.WindowText;
            return strip;
        }

        private void Raise(EventHandler<RowLoadEventArgs> handler, GridEXRow row)
        {
            if (row != null)
            {
                handler?.Invoke(this, new RowLoadEventArgs(row));
            }
        }

        /// <summary>
        /// Builds the strips' columns, and the grid's (declared ones; else the grid makes the source's)
        /// only when RootTable.Columns change: Mono's DataGridView fails to clear a current cell's column.
        /// </summary>
        private void BuildViewColumns(bool withGrid)
        {
            properties = List == null ? null : ListBindingHelper.GetListItemProperties(List);
            propertyNames = PropertyNames();
            sourceColumns = properties == null ? new List<GridEXColumn>() : properties.Cast<PropertyDescriptor>()
                .Select(p => new GridEXColumn { DataMember = p.Name, Table = RootTable }).ToList();
            List<DataGridView> views = new List<DataGridView> { filter, newRow, totals };
            if (withGrid)
            {
                views.Add(grid);
            }

            building = true;
            try
            {
                views.ForEach(v =>
                {
                    v.CurrentCell = null;
                    v.Columns.Clear();
                });
                foreach (GridEXColumn column in Shown)
                {
                    PropertyDescriptor property = properties?.Find(column.DataMember, true);
                    foreach (DataGridView view in views.Where(v => v != grid || RootTable.Columns.Count > 0))
                    {
                        DataGridViewColumn viewColumn = property != null && property.PropertyType == typeof(bool) && view != filter
                            ? new DataGridViewCheckBoxColumn() : (DataGridViewColumn) new DataGridViewTextBoxColumn();
                        viewColumn.DataPropertyName = view == grid ? column.DataMember : "";
                        viewColumn.ValueType = property == null || view != newRow ? null : property.PropertyType;
                        view.Columns.Add(viewColumn);
                    }

                    ShowColumn(column);
                }

                foreach (DataGridView strip in new[] { filter, newRow, totals }.Where(v => v.ColumnCount > 0))
                {
                    strip.RowHeadersWidth = grid.RowHeadersWidth;
                    strip.Rows.Add();
                }
            }
            finally
            {
                building = false;
            }

            ComputeTotals();
        }

        private void Bind()
        {
            if (boundList != null)
            {
                boundList.ListChanged -= List_ListChanged;
            }

            boundList = null;
            if (!initializing)
            {
                BuildViewColumns(grid.ColumnCount != RootTable.Columns.Count);
                building = true;
                grid.AutoGenerateColumns = RootTable.Columns.Count == 0;
                grid.DataSource = null;
                grid.DataMember = dataMember;
                grid.DataSource = dataSource;
                Shown.ToList().ForEach(ShowColumn);
                building = false;
                boundList = List as IBindingList;
                if (boundList != null)
                {
                    boundList.ListChanged += List_ListChanged;
                }

                LoadRows(true);
            }
        }

        private void RebindIfChanged()
        {
            if (SourceChanged)
            {
                Bind();
            }
        }

        private void List_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (loading || initializing)
            {
                return;
            }

            if (e.ListChangedType == ListChangedType.ItemAdded || e.ListChangedType == ListChangedType.ItemChanged)
            {
                LoadRows(false, e.NewIndex);
            }
            else if (e.ListChangedType == ListChangedType.ItemDeleted || e.ListChangedType == ListChangedType.ItemMoved)
            {
                LoadRows(false);
            }
            else
            {
                // A source with other columns now (a child BindingSource that got its list) is bound
                // again after this event: the DataGridView cannot rebind while handling it.
                properties = ListBindingHelper.GetListItemProperties(List);
                if (SourceChanged && IsHandleCreated)
                {
                    BeginInvoke((MethodInvoker) RebindIfChanged);
                }

                LoadRows(true);
            }
        }

        private string PropertyNames()
        {
            return properties == null ? "" : string.Join(",", properties.Cast<PropertyDescriptor>().Select(p => p.Name));
        }

        private void LoadRows(bool all, int one = -1)
        {
            IList list = List;
            loading = true;
            try
            {
                for (int i = 0; list != null && i < list.Count; i++)
                {
                    if (all || i == one)
                    {
                        Raise(LoadingRow, GetRow(i));
                    }
                }
            }
            finally
            {
                loading = false;
            }

            ComputeTotals();
            if ((list == null ? 0 : list.Count) != rowCount)
            {
                rowCount = list == null ? 0 : list.Count;
                RowCountChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void ComputeTotals()
        {
            GridEXRow totalRow = GetTotalRow();
            if (totalRow == null || initializing || building)
            {
                return;
            }

            GridEXRow[] rows = GetDataRows();
            foreach (GridEXColumn column in Shown)
            {
                totals.Rows[0].Cells[column.Index].Value = column.AggregateFunction == AggregateFunction.Sum
                    ? rows.Sum(r => ValueOf(r.DataRow, column) is DBNull ? 0 : Convert.ToDouble(ValueOf(r.DataRow, column))) : (object) null;
            }

            FormattingRow?.Invoke(this, new RowLoadEventArgs(totalRow));
        }

        private void AddRecord()
        {
            newRow.EndEdit();
            IBindingList list = List as IBindingList;
            if (list == null || !AllowAddNew || newRow.RowCount == 0
                || newRow.Rows[0].Cells.Cast<DataGridViewCell>().All(c => Convert.ToString(c.Value) == ""))
            {
                return;
            }

            CancelEventArgs e = new CancelEventArgs();
            AddingRecord?.Invoke(this, e);
            if (!e.Cancel)
            {
                object item = list.AddNew();
                foreach (GridEXColumn column in Shown.Where(c => properties.Find(c.DataMember, true) != null))
                {
                    // A cell left empty keeps the column's default value.
                    if (Convert.ToString(newRow.Rows[0].Cells[column.Index].Value) != "")
                    {
                        SetValue(item, column, newRow.Rows[0].Cells[column.Index].Value);
                    }

                    newRow.Rows[0].Cells[column.Index].Value = null;
                }

                ((IEditableObject) item).EndEdit();
            }
        }

        private void EndCurrentEdit()
        {
            CurrencyManager manager = Manager;
            if (manager != null && manager.Position >= 0 && manager.Position < manager.Count)
            {
                manager.EndCurrentEdit();
            }
        }

        private void ApplyFilter()
        {
            IBindingListView view = List as IBindingListView;
            if (view == null || !view.SupportsFiltering || filter.RowCount == 0)
            {
                return;
            }

            List<string> conditions = new List<string>();
            foreach (GridEXColumn column in Shown)
            {
                string text = Convert.ToString(filter.Rows[0].Cells[column.Index].Value);
                if (text.Length > 0)
                {
                    text = Regex.Replace(text.Replace("'", "''"), @"[\[\]\*%]", "[$0]");
                    conditions.Add("CONVERT([" + column.DataMember + "], 'System.String') LIKE '*" + text + "*'");
                }
            }

            view.Filter = string.Join(" AND ", conditions);
        }

        private void RememberDesign()
        {
            designed = designed ?? Shown.Select(c => Tuple.Create(c, c.Visible, c.Width)).ToList();
        }

        private void Grid_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (!building && e.Column.Index < Shown.Count)
            {
                RememberDesign();
                Shown[e.Column.Index].Width = e.Column.Width;
            }
        }

        /// <summary>Raises CellEdited, then commits the row so the edit counts at once.</summary>
        private void Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            CellEdited?.Invoke(this, new ColumnActionEventArgs(Shown[e.ColumnIndex]));
            EndCurrentEdit();
        }

        private void Grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            GridEXRow row = GetRow(e.RowIndex);
            if (row != null)
            {
                RowDoubleClick?.Invoke(this, new RowActionEventArgs(row));
            }
        }

        private void Grid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A right click makes the row under the mouse current, for the context menu.
            DataGridViewColumn column = grid.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0 && column != null)
            {
                grid.CurrentCell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex >= 0 ? e.ColumnIndex : column.Index];
            }
        }

        /// <summary>Reports a change of current row before it happens.</summary>
        private class Grid : DataGridView
        {
            private readonly GridEX owner;

            private bool navigating;

            public Grid(GridEX owner) => this.owner = owner;

            protected override bool ProcessDataGridViewKey(KeyEventArgs e)
            {
                navigating = true;
                try
                {
                    return base.ProcessDataGridViewKey(e);
                }
                finally
                {
                    navigating = false;
                }
            }

            /// <summary>Only the user's moves (a click or a key) are reported, not those of a data source that changes.</summary>
            protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress,
                                                               bool validateCurrentCellValue, bool throughMouseClick)
            {
                if ((throughMouseClick || navigating) && rowIndex >= 0 && rowIndex != CurrentCellAddress.Y && owner.CurrentCellChanging != null)
                {
                    owner.CurrentCellChanging(owner, new CurrentCellChangingEventArgs(owner.GetRow(rowIndex)));
                }

                return base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCellValue,
                                                      throughMouseClick);
            }
        }
    }

    /// <summary>Prints a grid's records (visible columns, captions on top).</summary>
    public class GridEXPrintDocument : PrintDocument
    {
        private int nextRow;

        public GridEX GridEX { get; set; }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            nextRow = 0;
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            List<GridEXColumn> columns = GridEX.Shown.Where(c => c.Visible).ToList();
            GridEXRow[] rows = GridEX.GetDataRows();
            float height = GridEX.Font.GetHeight(e.Graphics) + 4;
            float top = e.MarginBounds.Top;
            using (Font bold = new Font(GridEX.Font, FontStyle.Bold))
            {
                DrawLine(e, columns.Select(c => c.Caption), bold, top, height);
            }

            for (top += height; nextRow < rows.Length && top + height <= e.MarginBounds.Bottom; top += height, nextRow++)
            {
                GridEXRow row = rows[nextRow];
                DrawLine(e, columns.Select(c => row.Cells[c.Index].Text), GridEX.Font, top, height);
            }

            e.HasMorePages = nextRow < rows.Length;
        }

        private static void DrawLine(PrintPageEventArgs e, IEnumerable<string> texts, Font font, float top, float height)
        {
            List<string> list = texts.ToList();
            float width = e.MarginBounds.Width / (float) Math.Max(1, list.Count);
            for (int i = 0; i < list.Count; i++)
            {
                e.Graphics.DrawString(list[i], font, Brushes.Black, new RectangleF(e.MarginBounds.Left + i * width, top, width, height));
            }
        }
    }
}
