// Stand-in for ComponentOne's C1FlexGrid (C1.Win.C1FlexGrid), which no package registry serves.
// Written from its callers only (SYRALIO.C1FlexGridEx and the RCD forms): the enums, the cell
// range, the event arguments and the style and print settings those callers use.
using System;
using System.Drawing;
using System.Drawing.Printing;

namespace C1.Win.C1FlexGrid
{
    public enum TextAlignEnum { LeftCenter, CenterCenter, RightCenter }

    public enum HighLightEnum { Always, WithFocus }

    public enum AllowSortingEnum { None }

    public enum AllowMergingEnum { None, RestrictCols, FixedOnly }

    public enum ShowButtonsEnum { WhenEditing, Always, EditingOnly }

    public enum ShowSortPositionEnum { None }

    public enum AggregateEnum { Clear, Sum }

    /// <summary>Where Subtotal puts its rows: below each group (the default) or above it.</summary>
    public enum SubtotalPositionEnum { BelowData, AboveData }

    [Flags]
    public enum PrintGridFlags { None = 0, ShowPreviewDialog = 1, ShowPageSetupDialog = 2 }

    /// <summary>A block of cells; r1/c1 is where the selection started, r2/c2 where it ends.</summary>
    public struct CellRange
    {
        public int r1, c1, r2, c2;
        private readonly C1FlexGrid m_Grid;

        internal CellRange(C1FlexGrid grid, int row1, int col1, int row2, int col2)
        {
            m_Grid = grid; r1 = row1; c1 = col1; r2 = row2; c2 = col2;
        }

        /// <summary>True when every corner lies inside the grid.</summary>
        public bool IsValid
        {
            get
            {
                if (m_Grid == null) return false;
                int rows = m_Grid.Rows.Count, cols = m_Grid.Cols.Count;
                return r1 >= 0 && r2 >= 0 && c1 >= 0 && c2 >= 0 && r1 < rows && r2 < rows && c1 < cols && c2 < cols;
            }
        }

        /// <summary>Puts r1/c1 top-left and r2/c2 bottom-right.</summary>
        public void Normalize()
        {
            if (r1 > r2) { int t = r1; r1 = r2; r2 = t; }
            if (c1 > c2) { int t = c1; c1 = c2; c2 = t; }
        }

        internal bool Contains(int row, int col)
        {
            return row >= Math.Min(r1, r2) && row <= Math.Max(r1, r2) && col >= Math.Min(c1, c2) && col <= Math.Max(c1, c2);
        }

        internal bool IsSingleCell { get { return r1 == r2 && c1 == c2; } }
    }

    public class RowColEventArgs : EventArgs
    {
        public RowColEventArgs(int row, int col) { Row = row; Col = col; }
        public int Row { get; private set; }
        public int Col { get; private set; }
        /// <summary>Set in BeforeEdit to keep the cell from being edited.</summary>
        public bool Cancel { get; set; }
    }

    public delegate void RowColEventHandler(object sender, RowColEventArgs e);

    /// <summary>A style; the callers set only its back colour.</summary>
    public class CellStyle
    {
        private readonly C1FlexGrid m_Grid;
        private Color m_BackColor = Color.Empty;
        internal CellStyle(C1FlexGrid grid) { m_Grid = grid; }

        public Color BackColor
        {
            get { return m_BackColor; }
            set { m_BackColor = value; m_Grid.Invalidate(); }
        }
    }

    public class CellStyleCollection
    {
        internal CellStyleCollection(C1FlexGrid grid) { Alternate = new CellStyle(grid); }
        /// <summary>Back colour of every other scrollable row, where set.</summary>
        public CellStyle Alternate { get; private set; }
    }

    /// <summary>What PrintGrid prints with: the document (paper, margins, landscape) and the header font.</summary>
    public class GridPrinter
    {
        private PrintDocument m_Document;
        public PrintDocument PrintDocument
        {
            get { return m_Document ?? (m_Document = new PrintDocument()); }
        }
        public Font HeaderFont { get; set; }
    }
}

namespace C1.Win.C1FlexGrid.Util.BaseControls
{
    public enum BorderStyleEnum { FixedSingle, Fixed3D }
}
