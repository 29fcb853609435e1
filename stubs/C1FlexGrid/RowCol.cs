// Stand-in for ComponentOne's C1FlexGrid (C1.Win.C1FlexGrid), which no package registry serves.
// Rows, columns and their collections, written from the callers' use: fixed rows/columns count
// from index 0, frozen ones follow them, a bound row knows its DataView index.
using System;
using System.Collections.Generic;
using System.Data;

namespace C1.Win.C1FlexGrid
{
    public abstract class RowCol
    {
        internal readonly C1FlexGrid m_Grid;
        private bool m_Visible = true, m_AllowEditing = true, m_AllowMerging;

        internal RowCol(C1FlexGrid grid) { m_Grid = grid; }

        public bool Visible
        {
            get { return m_Visible; }
            set { m_Visible = value; m_Grid.OnLayoutChanged(); }
        }

        public bool AllowEditing
        {
            get { return m_AllowEditing; }
            set { m_AllowEditing = value; }
        }

        /// <summary>Equal neighbouring cells merge: along a row for a Row, down a column for a Column.</summary>
        public bool AllowMerging
        {
            get { return m_AllowMerging; }
            set { m_AllowMerging = value; m_Grid.Invalidate(); }
        }
    }

    public class Row : RowCol
    {
        internal DataRowView m_Item;          // bound data row
        internal int m_DataIndex = -1;
        internal bool m_IsNew;                // the add-new row at the bottom
        internal bool m_IsNode;               // a Subtotal row
        internal int m_Level;
        internal string m_GroupKey;
        internal readonly Dictionary<Column, object> m_Cells = new Dictionary<Column, object>();

        internal Row(C1FlexGrid grid) : base(grid) { }

        /// <summary>Index of the bound row in the data source's view; -1 for rows that hold no data row.</summary>
        public int DataIndex { get { return m_DataIndex; } }
    }

    public class Column : RowCol
    {
        internal DataColumn m_Field;
        private int m_Width = -1;
        private TextAlignEnum? m_TextAlign;
        private TextAlignEnum m_TextAlignFixed = TextAlignEnum.LeftCenter;
        private string m_ComboList = string.Empty, m_Format = string.Empty;

        internal Column(C1FlexGrid grid) : base(grid) { }

        /// <summary>Column name; a bound column is named after its DataColumn.</summary>
        internal string Name { get; set; }

        /// <summary>Width in pixels; 0 hides the column. Unset, the grid's default width.</summary>
        public int Width
        {
            get { return m_Width < 0 ? C1FlexGrid.DefaultColWidth : m_Width; }
            set { m_Width = value; m_Grid.OnLayoutChanged(); }
        }

        /// <summary>Alignment of the scrollable cells; unset, numbers go right and the rest left.</summary>
        public TextAlignEnum TextAlign
        {
            get { return m_TextAlign ?? (IsNumeric ? TextAlignEnum.RightCenter : TextAlignEnum.LeftCenter); }
            set { m_TextAlign = value; m_Grid.Invalidate(); }
        }

        public TextAlignEnum TextAlignFixed
        {
            get { return m_TextAlignFixed; }
            set { m_TextAlignFixed = value; m_Grid.Invalidate(); }
        }

        /// <summary>Editor list, items split by '|'. A leading '|' lets the user type other text too;
        /// "..." gives the cell a button that raises CellButtonClick.</summary>
        public string ComboList
        {
            get { return m_ComboList; }
            set { m_ComboList = value; m_Grid.Invalidate(); }
        }

        /// <summary>.NET format string for the shown text of the cells.</summary>
        public string Format
        {
            get { return m_Format; }
            set { m_Format = value; m_Grid.Invalidate(); }
        }

        internal Type DataType { get { return m_Field != null ? m_Field.DataType : null; } }

        internal bool IsNumeric
        {
            get
            {
                Type t = DataType;
                return t == typeof(int) || t == typeof(long) || t == typeof(short) || t == typeof(double)
                    || t == typeof(float) || t == typeof(decimal);
            }
        }
    }

    public class RowCollection
    {
        private readonly C1FlexGrid m_Grid;
        internal readonly List<Row> m_List = new List<Row>();
        internal int m_Fixed = 1;
        private int m_Frozen, m_MinSize;

        internal RowCollection(C1FlexGrid grid) { m_Grid = grid; }

        public int Count { get { return m_List.Count; } }

        public Row this[int index] { get { return m_List[index]; } }

        /// <summary>Header rows at the top. On a bound grid, changing it adds or removes header
        /// rows and keeps the data rows.</summary>
        public int Fixed
        {
            get { return m_Fixed; }
            set { m_Grid.SetFixedRows(value); }
        }

        /// <summary>Scrollable rows under the fixed ones that stay in view.</summary>
        public int Frozen
        {
            get { return m_Frozen; }
            set { m_Frozen = value; m_Grid.OnLayoutChanged(); }
        }

        /// <summary>Least row height in pixels.</summary>
        public int MinSize
        {
            get { return m_MinSize; }
            set { m_MinSize = value; m_Grid.OnLayoutChanged(); }
        }
    }

    public class ColumnCollection
    {
        private readonly C1FlexGrid m_Grid;
        internal readonly List<Column> m_List = new List<Column>();
        internal int m_Fixed = 1;
        private int m_Frozen;

        internal ColumnCollection(C1FlexGrid grid) { m_Grid = grid; }

        public int Count { get { return m_List.Count; } }

        public Column this[int index] { get { return m_List[index]; } }

        public int Fixed
        {
            get { return m_Fixed; }
            set { m_Fixed = value; m_Grid.OnLayoutChanged(); }
        }

        public int Frozen
        {
            get { return m_Frozen; }
            set { m_Frozen = value; m_Grid.OnLayoutChanged(); }
        }

        internal int IndexOf(string name)
        {
            for (int i = 0; i < m_List.Count; i++)
                if (string.Equals(m_List[i].Name, name, StringComparison.OrdinalIgnoreCase)) return i;
            return -1;
        }
    }
}
