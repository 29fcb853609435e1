/*
 * Checks C1FlexGridEx against a small bound DataTable: Bound and Table build the same three-row
 * grid for every fact, and each fact selects cells, then copies, pastes, removes rows or tests a
 * combo list. Because the grid is bound, pastes and removals are read back from the DataTable
 * itself.
 */
using System.Data;
using SYRALIO;
using Xunit;

namespace FlexGrid.Tests
{
    /// <summary>C1FlexGridEx's jobs as the forms use them: a bound table, copy of a selection as
    /// tab-separated text, paste back, and the combo-list check.</summary>
    public class FlexGridExTests
    {
        // Grid columns: 0 fixed, 1 Name, 2 Value. Grid rows: 0 captions, 1.. the table rows.
        private static C1FlexGridEx Bound(DataTable table)
        {
            var fg = new C1FlexGridEx();
            fg.ColumnInfo = "10,1,0,0,0,-1,Columns:";
            fg.DataSource = table;
            // Format "0.0" makes the shown text differ from the raw value: 1.0 shows as "1.0" but
            // copies raw as "1".
            fg.Cols[2].Format = "0.0";
            return fg;
        }

        private static DataTable Table()
        {
            var t = new DataTable("T");
            t.Columns.Add("Name", typeof(string)).Caption = "名前";
            t.Columns.Add("Value", typeof(double)).Caption = "値";
            t.Rows.Add("a", 1.0);
            t.Rows.Add("b", 2.5);
            t.Rows.Add("c", 3.0);
            return t;
        }

        [Fact]
        public void SetClipEx_CopiesShownOrRawValuesOfTheSelection_WithHeaderLine()
        {
            var fg = Bound(Table());
            fg.Select(1, 1, 2, 2);

            // true copies the shown text under the given header line; false copies raw values with
            // no header.
            Assert.Equal("部材\r\na\t1.0\r\nb\t2.5\r\n", fg.SetClipEx(true, "部材"));
            Assert.Equal("a\t1\r\nb\t2.5\r\n", fg.SetClipEx(false));
        }

        [Fact]
        public void SetClipEx_WholeBodySelection_TakesCaptionRowAndFixedColumnToo()
        {
            var fg = Bound(Table());
            // Selecting from the first scrollable cell to the last also brings in the caption row
            // and the fixed column, which shows up as an empty first field on every line.
            fg.Select(fg.Rows.Fixed, fg.Cols.Fixed, fg.Rows.Count - 1, fg.Cols.Count - 1);

            Assert.Equal("\t名前\t値\r\n\ta\t1.0\r\n\tb\t2.5\r\n\tc\t3.0\r\n", fg.SetClipEx(true));
        }

        [Fact]
        public void SetClipEx_LeavesOutTheAddNewRow()
        {
            var fg = Bound(Table());
            fg.AllowAddNew = true;
            fg.Select(1, 1, fg.Rows.Count - 1, 1);

            // With AllowAddNew on, Rows.Count also covers the new-row line, yet the copy still
            // gives only a, b and c.
            Assert.Equal("a\r\nb\r\nc\r\n", fg.SetClipEx(false));
        }

        [Fact]
        public void PasteClipEx_WritesTheCopiedCellsIntoTheBoundRows()
        {
            var table = Table();
            var fg = Bound(table);
            fg.Select(1, 1, 2, 2);
            fg.SetClipEx(false);

            // Rows a and b are pasted one row down, over b and c, so the table becomes a, a, b.
            fg.Select(2, 1, 3, 2);
            fg.PasteClipEx();

            Assert.Equal(new object[] { "a", 1.0 }, table.Rows[0].ItemArray);
            Assert.Equal(new object[] { "a", 1.0 }, table.Rows[1].ItemArray);
            Assert.Equal(new object[] { "b", 2.5 }, table.Rows[2].ItemArray);
        }

        [Fact]
        public void PasteClip_TakesEveryColumnOfRowsLongerThanTheLast()
        {
            var table = Table();
            var fg = Bound(table);
            // The last clip line "y" has fewer fields than the first; row one takes both fields,
            // and row two changes only its Name, keeping 2.5.
            System.Windows.Forms.Clipboard.SetText("x\t7\r\ny");

            fg.Select(1, 1, 2, 2);
            fg.PasteClip();

            Assert.Equal(new object[] { "x", 7.0 }, table.Rows[0].ItemArray);
            Assert.Equal(new object[] { "y", 2.5 }, table.Rows[1].ItemArray);
        }

        [Fact]
        public void RemoveItemEx_RemovesTheSelectedRows_DownToTheLast_LeavingOtherRowsEdits()
        {
            var table = Table();
            var fg = Bound(table);
            // Row c holds a pending edit (proposed 9.0) that removing b must not commit.
            table.Rows[2].BeginEdit();
            table.Rows[2]["Value"] = 9.0;

            fg.Select(2, 1, 2, 2);
            Assert.Equal(1, fg.RemoveItemEx());
            // c's pending edit is not committed by the removal of b above it
            Assert.True(table.Rows[1].HasVersion(DataRowVersion.Proposed));

            // Selecting every body row removes the two that are left and reports 2.
            fg.Select(1, 1, fg.Rows.Count - 1, 2);
            Assert.Equal(2, fg.RemoveItemEx());
            Assert.Equal(0, table.Rows.Count);
        }

        [Fact]
        public void ComboListContains_MatchesWholeItemsOfTheList()
        {
            var fg = Bound(Table());
            var col = fg.Cols[1];

            // Items are whole entries between the bars, so "FC2" does not match "FC21", and an
            // empty list matches nothing.
            col.ComboList = "|FC18|FC21|";
            Assert.True(fg.ComboListContains(col, "FC21"));
            Assert.False(fg.ComboListContains(col, "FC2"));
            col.ComboList = string.Empty;
            Assert.False(fg.ComboListContains(col, "FC21"));
        }
    }
}
