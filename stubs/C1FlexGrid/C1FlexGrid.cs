// Stand-in for ComponentOne's C1FlexGrid (C1.Win.C1FlexGrid), which no package registry serves.
// Written from its callers only (SYRALIO.C1FlexGridEx and the RCD forms), on Windows Forms:
// this part holds the cells, the binding to a DataTable/DataView, the selection and Subtotal;
// C1FlexGrid.View.cs draws, edits and prints them.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public partial class C1FlexGrid : Control, ISupportInitialize
    {
        internal const int DefaultColWidth = 75;

        private readonly RowCollection m_Rows;
        private readonly ColumnCollection m_Cols;
        private object m_DataSource;
        private DataView m_View;
        private int m_Row = -1, m_Col = -1, m_RowSel = -1, m_ColSel = -1;
        private bool m_AllowAddNew;
        private string m_ColumnInfo = string.Empty;

        public C1FlexGrid()
        {
            m_Rows = new RowCollection(this);
            m_Cols = new ColumnCollection(this);
            Styles = new CellStyleCollection(this);
            PrintParameters = new GridPrinter();
            // an unbound grid starts with 50 rows and 10 columns, one of each fixed
            for (int i = 0; i < 50; i++) m_Rows.m_List.Add(new Row(this));
            SetColCount(10);
            InitView();
        }

        #region プロパティ
        public RowCollection Rows { get { return m_Rows; } }
        public ColumnCollection Cols { get { return m_Cols; } }
        public CellStyleCollection Styles { get; private set; }
        public GridPrinter PrintParameters { get; private set; }

        public bool AllowEditing { get; set; } = true;
        public bool AllowDelete { get; set; }
        public AllowSortingEnum AllowSorting { get; set; }
        public ShowSortPositionEnum ShowSortPosition { get; set; }
        public SubtotalPositionEnum SubtotalPosition { get; set; }

        /// <summary>Adds an empty row at the bottom of a bound grid; a value typed into it adds a data row.</summary>
        public bool AllowAddNew
        {
            get { return m_AllowAddNew; }
            set { m_AllowAddNew = value; if (m_View != null) RebuildRows(); }
        }

        /// <summary>"cols,fixedCols,..." as the designer writes it; the counts are applied.</summary>
        public string ColumnInfo
        {
            get { return m_ColumnInfo; }
            set
            {
                m_ColumnInfo = value ?? string.Empty;
                string[] parts = m_ColumnInfo.Split(',');
                int count, fixedCols;
                if (parts.Length > 1 && int.TryParse(parts[0], out count) && int.TryParse(parts[1], out fixedCols))
                {
                    m_Cols.m_Fixed = fixedCols;
                    SetColCount(count);
                    OnLayoutChanged();
                }
            }
        }

        /// <summary>The designer's style string; kept as given.</summary>
        public string StyleInfo { get; set; } = string.Empty;

        /// <summary>A DataTable or DataView. Row 0 takes the captions, one column per DataColumn
        /// (named after it) follows the fixed columns, one row per view row follows the fixed rows.</summary>
        public object DataSource
        {
            get { return m_DataSource; }
            set { Bind(value); }
        }

        /// <summary>The cursor row (-1 when there is none).</summary>
        public int Row { get { return m_Row; } }

        public CellRange Selection { get { return new CellRange(this, m_Row, m_Col, m_RowSel, m_ColSel); } }
        #endregion

        #region ｾﾙﾃﾞｰﾀ
        public object this[int row, int col]
        {
            get { return GetData(row, col); }
            set { SetData(row, col, value); }
        }

        public object this[int row, string colName]
        {
            get { return GetData(row, ColIndex(colName)); }
            set { SetData(row, ColIndex(colName), value); }
        }

        private int ColIndex(string name)
        {
            int i = m_Cols.IndexOf(name);
            if (i < 0) throw new ArgumentException("Column '" + name + "' not found.");
            return i;
        }

        /// <summary>The raw value: a bound cell gives the data row's value (DBNull when empty).</summary>
        public object GetData(int row, int col)
        {
            Row r = m_Rows[row];
            Column c = m_Cols[col];
            if (r.m_Item != null && c.m_Field != null && !r.m_IsNode)
                return r.m_Item.Row[c.m_Field];
            object v;
            return r.m_Cells.TryGetValue(c, out v) ? v : null;
        }

        /// <summary>The text the cell shows: the value through the column's Format.</summary>
        public string GetDataDisplay(int row, int col)
        {
            object v = GetData(row, col);
            if (v == null || v is DBNull) return string.Empty;
            string format = row >= m_Rows.Fixed ? m_Cols[col].Format : string.Empty;
            IFormattable f = v as IFormattable;
            if (f != null && !string.IsNullOrEmpty(format))
                return f.ToString(format, CultureInfo.CurrentCulture);
            return v.ToString();
        }

        private void SetData(int row, int col, object value)
        {
            Row r = m_Rows[row];
            Column c = m_Cols[col];
            if (c.m_Field != null && !r.m_IsNode && (r.m_Item != null || r.m_IsNew))
            {
                object v = value;
                if (v == null || (v is string && ((string)v).Length == 0 && c.m_Field.DataType != typeof(string)))
                    v = DBNull.Value;
                if (r.m_IsNew)
                {
                    DataRowView added = m_View.AddNew();
                    added[c.m_Field.ColumnName] = v;
                    added.EndEdit();                // the view's ListChanged rebuilds the rows
                }
                else
                    r.m_Item.Row[c.m_Field] = v;
            }
            else
                r.m_Cells[c] = value;
            Invalidate();
        }

        /// <summary>Removes a row; a bound row's data row is deleted from the source.</summary>
        public void RemoveItem(int index)
        {
            Row r = m_Rows[index];
            if (r.m_Item != null && !r.m_IsNode)
                r.m_Item.Delete();                  // the view's ListChanged rebuilds the rows
            else
            {
                m_Rows.m_List.RemoveAt(index);
                ClampSelection();
                OnLayoutChanged();
            }
        }
        #endregion

        #region 選択
        /// <summary>Puts the cursor on (r1, c1) and extends the selection to (r2, c2).</summary>
        public void Select(int r1, int c1, int r2, int c2)
        {
            bool moved = r1 != m_Row || c1 != m_Col;
            m_Row = r1; m_Col = c1; m_RowSel = r2; m_ColSel = c2;
            Invalidate();
            if (moved && RowColChange != null) RowColChange(this, EventArgs.Empty);
        }

        /// <summary>Raised when Select moves the cursor cell (mouse, keys or code).</summary>
        public event EventHandler RowColChange;

        private void ClampSelection()
        {
            int last = m_Rows.Count - 1;
            if (m_Row > last) m_Row = last;
            if (m_RowSel > last) m_RowSel = last;
            if (m_Row < m_Rows.Fixed && last >= m_Rows.Fixed && m_View != null) m_Row = m_RowSel = m_Rows.Fixed;
            if (m_Row < 0 || last < m_Rows.Fixed) m_Row = m_RowSel = -1;
            int lastCol = m_Cols.Count - 1;
            if (m_Col > lastCol) m_Col = lastCol;
            if (m_ColSel > lastCol) m_ColSel = lastCol;
            if (m_Col < 0 && lastCol >= m_Cols.Fixed) m_Col = m_ColSel = m_Cols.Fixed;
        }
        #endregion

        #region ﾃﾞｰﾀﾊﾞｲﾝﾄﾞ
        private void Bind(object source)
        {
            FinishEdit(false);
            if (m_View != null) m_View.ListChanged -= View_ListChanged;
            m_DataSource = source;
            DataTable table = source as DataTable;
            m_View = table != null ? table.DefaultView : source as DataView;

            List<Row> rows = m_Rows.m_List;
            rows.RemoveRange(Math.Min(m_Rows.Fixed, rows.Count), Math.Max(0, rows.Count - m_Rows.Fixed));
            if (m_View == null) { ClampSelection(); OnLayoutChanged(); return; }

            // the fixed columns stay, one column per DataColumn follows
            m_Cols.m_List.RemoveRange(Math.Min(m_Cols.Fixed, m_Cols.Count), Math.Max(0, m_Cols.Count - m_Cols.Fixed));
            foreach (Row r in rows) r.m_Cells.Clear();
            foreach (DataColumn dc in m_View.Table.Columns)
            {
                Column c = new Column(this) { Name = dc.ColumnName };
                c.m_Field = dc;
                m_Cols.m_List.Add(c);
                if (rows.Count > 0) rows[0].m_Cells[c] = dc.Caption;
            }
            m_View.ListChanged += View_ListChanged;
            RebuildRows();
            m_Row = m_RowSel = m_Rows.Count > m_Rows.Fixed ? m_Rows.Fixed : -1;
            m_Col = m_ColSel = m_Cols.Count > m_Cols.Fixed ? m_Cols.Fixed : -1;
            m_TopRow = m_Rows.Fixed + m_Rows.Frozen;
            m_LeftCol = m_Cols.Fixed + m_Cols.Frozen;
            OnLayoutChanged();
        }

        private void View_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged) { Invalidate(); return; }
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted
                || e.ListChangedType == ListChangedType.PropertyDescriptorChanged) return;
            RebuildRows();
        }

        /// <summary>One row per view row after the fixed rows, then the add-new row where allowed.</summary>
        private void RebuildRows()
        {
            List<Row> rows = m_Rows.m_List;
            rows.RemoveRange(m_Rows.Fixed, rows.Count - m_Rows.Fixed);
            for (int i = 0; i < m_View.Count; i++)
            {
                Row r = new Row(this) { m_Item = m_View[i], m_DataIndex = i };
                rows.Add(r);
            }
            if (m_AllowAddNew) rows.Add(new Row(this) { m_IsNew = true });
            ClampSelection();
            OnLayoutChanged();
        }

        internal void SetFixedRows(int count)
        {
            List<Row> rows = m_Rows.m_List;
            if (m_View != null)
            {
                while (m_Rows.m_Fixed < count) rows.Insert(m_Rows.m_Fixed++, new Row(this));
                while (m_Rows.m_Fixed > count) rows.RemoveAt(--m_Rows.m_Fixed);
                if (m_Row >= 0 && m_Row < count && rows.Count > count) m_Row = m_RowSel = count;
            }
            else
            {
                m_Rows.m_Fixed = count;
                while (rows.Count < count) rows.Add(new Row(this));
            }
            ClampSelection();
            OnLayoutChanged();
        }

        private void SetColCount(int count)
        {
            List<Column> cols = m_Cols.m_List;
            while (cols.Count < count) cols.Add(new Column(this));
            if (cols.Count > count) cols.RemoveRange(count, cols.Count - count);
        }

        void ISupportInitialize.BeginInit() { SuspendLayout(); }
        void ISupportInitialize.EndInit() { ResumeLayout(); OnLayoutChanged(); }
        #endregion

        #region 小計
        /// <summary>AggregateEnum.Clear removes every subtotal row.</summary>
        public void Subtotal(AggregateEnum function)
        {
            if (function != AggregateEnum.Clear) return;
            m_Rows.m_List.RemoveAll(r => r.m_IsNode);
            ClampSelection();
            OnLayoutChanged();
        }

        /// <summary>Groups the data rows whose cells in columns groupFrom..groupTo are equal (all rows
        /// when groupFrom &lt; 0) and writes each group's total of column totalOn in a subtotal row
        /// above or below it (SubtotalPosition). Another call for the same groups fills the same rows.
        /// The caption ("{0}" = the group's value) goes into column groupTo, or the first shown
        /// column when that one is hidden.</summary>
        public void Subtotal(AggregateEnum function, int level, int groupFrom, int groupTo, int totalOn, string caption)
        {
            if (function == AggregateEnum.Clear) { Subtotal(function); return; }
            List<Row> rows = m_Rows.m_List;
            int i = m_Rows.Fixed;
            while (i < rows.Count)
            {
                if (rows[i].m_IsNode || rows[i].m_IsNew) { i++; continue; }
                string key = GroupKey(i, groupFrom, groupTo);
                int first = i, last = i;
                double sum = 0;
                for (int j = i; j < rows.Count && !rows[j].m_IsNew; j++)
                {
                    if (rows[j].m_IsNode) { if (rows[j].m_Level <= level) break; continue; }
                    if (GroupKey(j, groupFrom, groupTo) != key) break;
                    object v = GetData(j, totalOn);
                    double d;
                    if (v != null && !(v is DBNull) && double.TryParse(Convert.ToString(v, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out d))
                        sum += d;
                    last = j;
                }
                Row node;
                int at = SubtotalPosition == SubtotalPositionEnum.AboveData ? first - 1 : last + 1;
                if (at >= m_Rows.Fixed && at < rows.Count && rows[at].m_IsNode && rows[at].m_Level == level && rows[at].m_GroupKey == key)
                    node = rows[at];
                else
                {
                    node = new Row(this) { m_IsNode = true, m_Level = level, m_GroupKey = key, AllowEditing = false };
                    at = SubtotalPosition == SubtotalPositionEnum.AboveData ? first : last + 1;
                    rows.Insert(at, node);
                    if (at <= last) last++;
                }
                node.m_Cells[m_Cols[totalOn]] = sum;
                int capCol = groupTo >= 0 && m_Cols[groupTo].Visible ? groupTo : FirstShownCol();
                if (capCol >= 0)
                    node.m_Cells[m_Cols[capCol]] = string.Format(caption ?? string.Empty, groupFrom >= 0 ? GetDataDisplay(last, groupTo) : string.Empty);
                i = last + 1;
            }
            ClampSelection();
            OnLayoutChanged();
        }

        private string GroupKey(int row, int groupFrom, int groupTo)
        {
            if (groupFrom < 0) return string.Empty;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int c = groupFrom; c <= groupTo; c++) sb.Append(GetDataDisplay(row, c)).Append('\u0001');
            return sb.ToString();
        }

        private int FirstShownCol()
        {
            for (int c = m_Cols.Fixed; c < m_Cols.Count; c++)
                if (m_Cols[c].Visible && m_Cols[c].Width > 0) return c;
            return -1;
        }
        #endregion
    }
}
