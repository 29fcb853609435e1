/*
 * Extends a grid control with selection-based copy, paste, clear and row-delete operations that
 * respect row and column visibility, editability and the fixed header area. SetClipEx turns the
 * normalized selection into tab- and CRLF-delimited text and keeps it in a private buffer that
 * PasteClipEx reads back, while PasteClip reads the same format from the system clipboard. Every
 * paste, clear and delete routine trims the add-new template row from the selection and skips
 * cells before the first non-fixed row and column. Each routine finishes each grid row by
 * committing the matching DataTable or DataView row through EndEdit.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SYRALIO
{
    /// <summary>
    /// Grid subclass whose public methods all act on the current Selection, normalized so r1,c1 is
    /// the top-left corner before any loop runs.
    /// </summary>
    [LicenseProvider(typeof(LicenseProvider))]
    public class C1FlexGridEx : C1.Win.C1FlexGrid.C1FlexGrid
    {
        /// <summary>
        /// Internal clipboard text written by SetClipEx without its header line and read by
        /// PasteClipEx; empty until the first copy, and PasteClipEx does nothing while it stays
        /// empty.
        /// </summary>
        private string m_Clip = string.Empty;

        //--------------------------------------------------------------------------
        //	Constructor
        //--------------------------------------------------------------------------
        public C1FlexGridEx()
        {

        }
        [Category("Action")]
        [Description("全てを選択するﾒｿｯﾄﾞ")]
        public void SelectAllEx()
        {
            // Selection starts at row 0 and column 0, so fixed header rows and columns are
            // included; TopRow and LeftCol then scroll the view back to the top-left corner.
            Select(0, 0, Rows.Count - 1, Cols.Count - 1);
            TopRow = 0;
            LeftCol = 0;
        }

        [Category("Action")]
        [Description("選択範囲のﾃﾞｰﾀをｸﾘｯﾌﾟﾎﾞｰﾄﾞにｺﾋﾟｰするﾒｿｯﾄﾞ")]
        public string SetClipEx(bool display, string header = "")
        {
            // An invalid selection yields an empty string and leaves the internal buffer
            // unchanged.
            if (Selection.IsValid == false) return string.Empty;

            //----------------------------------------------------------
            //	擬似クリップボード
            //----------------------------------------------------------
            System.Text.StringBuilder sb = new System.Text.StringBuilder(string.Empty);

            //----------------------------------------------------------
            //	選択範囲
            //----------------------------------------------------------
            C1.Win.C1FlexGrid.CellRange SelRange = Selection;
            // Normalizing lets the loops below always run from r1 to r2 and from c1 to c2, even
            // when the user dragged from bottom-right to top-left.
            SelRange.Normalize();

            //----------------------------------------------------------
            //	選択範囲が全選択で解釈される場合は左上から選択する
            //----------------------------------------------------------
            if (SelRange.r1 == Rows.Fixed &&
                SelRange.r2 == Rows.Count - 1 &&
                SelRange.c1 == Cols.Fixed &&
                SelRange.c2 == Cols.Count - 1)
            {
                // When the selection covers every scrollable cell, it is widened to include the
                // fixed rows and columns, so header text is copied along with the data.
                SelRange.r1 = 0;
                SelRange.c1 = 0;
            }

            //----------------------------------------------------------
            //	追加行属性が設定されている場合は追加行を除く
            //----------------------------------------------------------
            if (AllowAddNew == true && SelRange.r2 == Rows.Count - 1)
                SelRange.r2 -= 1;

            //----------------------------------------------------------
            //	表示されているﾃﾞｰﾀ
            //----------------------------------------------------------
            if (display == true)
            {
                // Hidden rows and columns are skipped entirely, so the text mirrors only what the
                // user can see; each visible cell gets a trailing tab.
                for (int row = SelRange.r1; row <= SelRange.r2; row++)
                {
                    if (Rows[row].Visible == true)
                    {
                        for (int col = SelRange.c1; col <= SelRange.c2; col++)
                        {
                            if (Cols[col].Visible == true)
                                sb = sb.Append(GetDataDisplay(row, col) + "\t");
                        }

                        // Swaps the last trailing tab for CRLF. Example: a 2x2 selection showing
                        // a,b over c,d yields "a\tb\r\nc\td\r\n".
                        if (sb.Length > 0)
                        {
                            sb = sb.Remove(sb.Length - 1, 1);
                            sb = sb.Append("\r\n");
                        }
                    }
                }
            }
            //----------------------------------------------------------
            //	基礎ﾃﾞｰﾀ
            //----------------------------------------------------------
            else
            {
                // Same walk as the display branch, but each cell's underlying value is turned into
                // text with ToString instead of its formatted text.
                for (int row = SelRange.r1; row <= SelRange.r2; row++)
                {
                    if (Rows[row].Visible == true)
                    {
                        for (int col = SelRange.c1; col <= SelRange.c2; col++)
                        {
                            if (Cols[col].Visible == true)
                            {
                                // A null cell still writes an empty field plus tab, so every row
                                // keeps the same column count.
                                if (this[row, col] != null)
                                    sb = sb.Append(GetData(row, col).ToString() + "\t");
                                else
                                    sb = sb.Append(string.Empty + "\t");
                            }
                        }

                        if (sb.Length > 0)
                        {
                            sb = sb.Remove(sb.Length - 1, 1);
                            sb = sb.Append("\r\n");
                        }
                    }
                }
            }

            //----------------------------------------------------------
            //	✕ｳｲﾝﾄﾞｳﾞｸﾘｯﾌﾟﾎﾞｰﾄﾞ
            //----------------------------------------------------------
            m_Clip = sb.ToString();

            // The header, when given, is only prefixed to the returned string; m_Clip above never
            // contains it, so PasteClipEx does not paste it back.
            if (header != string.Empty)
                return header + "\r\n" + sb.ToString();
            else
                return sb.ToString();
        }

        [Category("Action")]
        [Description("擬似ｸﾘｯﾌﾟﾎﾞｰﾄﾞのﾃﾞｰﾀを選択範囲に貼り付けるﾒｿｯﾄﾞ")]
        public void PasteClipEx()
        {
            //----------------------------------------------------------
            //	ｸﾘｯﾌﾟﾎﾞｰﾄﾞが文字列以外の場合や、選択範囲が無効の場合は処理を行わない
            //----------------------------------------------------------
            if (Selection.IsValid == false || m_Clip == string.Empty)
                return;

            //----------------------------------------------------------
            //	行ﾃﾞｰﾀを取得
            //----------------------------------------------------------
            string[] strRows = m_Clip.Replace("\r\n", "\n").TrimEnd('\n').Split('\n');

            //----------------------------------------------------------
            //	1行目のﾃﾞｰﾀを取得
            //----------------------------------------------------------
            string[] strCols = strRows[0].Split('\t');

            //----------------------------------------------------------
            //	行単位で処理
            //----------------------------------------------------------
            string[,] strClip = new string[strRows.Length, strCols.Length];

            // Each clipboard row is split on tabs into one row of strClip; the array width is
            // taken from the first row.
            for (int i = 0; i < strRows.Length; i++)
            {
                //----------------------------------------------------------
                //	ﾀﾌﾞで分割したﾃﾞｰﾀをｾﾙで格納
                //----------------------------------------------------------
                strCols = strRows[i].Split('\t');

                for (int j = 0; j < strCols.Length; j++)
                {
                    strClip[i, j] = strCols[j];
                }
            }

            //----------------------------------------------------------
            //	選択範囲
            //----------------------------------------------------------
            C1.Win.C1FlexGrid.CellRange SelRange = Selection;
            // The selection is adjusted just as in SetClipEx, so a full-grid copy and a full-grid
            // paste line up cell for cell.
            SelRange.Normalize();

            //----------------------------------------------------------
            //	選択範囲が全選択で解釈される場合は左上から選択する
            //----------------------------------------------------------
            if (SelRange.r1 == Rows.Fixed &&
                SelRange.r2 == Rows.Count - 1 &&
                SelRange.c1 == Cols.Fixed &&
                SelRange.c2 == Cols.Count - 1)
            {
                SelRange.r1 = 0;
                SelRange.c1 = 0;
            }

            //----------------------------------------------------------
            //	追加行属性が設定されている場合は追加行を除く
            //----------------------------------------------------------
            if (AllowAddNew == true && SelRange.r2 == Rows.Count - 1)
                SelRange.r2 -= 1;

            // Fixed rows and columns are never written, but visible ones inside the selection
            // still use up clipboard cells. After a full-grid copy, the header line in the text
            // therefore lines up with the header row and is skipped rather than pasted into data.
            int BeginTop = GetTop();     // 編集可能開始行
            int BeginLeft = GetLeft();     // 編集可能開始列
            // si indexes clipboard rows and advances once per visible grid row; sj indexes
            // clipboard columns and restarts at each row.
            int si = 0;

            for (int Row = SelRange.r1; Row <= SelRange.r2; Row++)
            {
                if (Rows[Row].Visible == true)
                {
                    int sj = 0;

                    for (int Col = SelRange.c1; Col <= SelRange.c2; Col++)
                    {
                        if (Cols[Col].Visible == true)
                        {
                            if (Row >= BeginTop &&
                                Rows[Row].AllowEditing == true &&
                                Col >= BeginLeft &&
                                Cols[Col].AllowEditing == true)
                            {
                                // An empty clipboard field leaves the existing cell value in place
                                // instead of blanking it.
                                if (strClip[si, sj] != string.Empty)
                                    this[Row, Col] = strClip[si, sj];
                            }

                            // sj advances for every visible column, including read-only ones, so a
                            // non-editable column still uses up one clipboard field.
                            sj++;

                            // strCols here still holds the split of the last clipboard row from
                            // the fill loop, so its length sets how many fields each grid row
                            // takes.
                            if (sj > strCols.Length - 1)
                                break;
                        }
                    }

                    // Commits the edits made to this row's bound data item before the next row is
                    // handled.
                    int Index = Rows[Row].DataIndex;
                    EndEdit(Index);
                    si++;
                    // Pasting stops once every clipboard row is used; a selection larger than the
                    // text is not filled by repeating it.
                    if (si > strRows.Length - 1)
                        return;
                }
            }
        }

        [Category("Action")]
        [Description("ｼｽﾃﾑｸﾘｯﾌﾟﾎﾞｰﾄﾞのﾃﾞｰﾀを選択範囲に貼り付けるﾒｿｯﾄﾞ")]
        public void PasteClip()
        {
            // Any exception raised while reading the clipboard or writing cells is swallowed, so
            // the method ends silently and cells already written keep their new values.
            try
            {
                //----------------------------------------------------------
                //	ｸﾘｯﾌﾟﾎﾞｰﾄﾞが文字列以外の場合や、選択範囲が無効の場合は処理を行わない
                //----------------------------------------------------------
                if (Selection.IsValid == false || Clipboard.GetDataObject().GetDataPresent(DataFormats.Text) == false)
                    return;

                // The text is normalized to bare LF so the row split below works whether the
                // source used CRLF or LF.
                IDataObject iData = Clipboard.GetDataObject();
                string txt = iData.GetData(DataFormats.Text).ToString().Replace("\r\n", "\n");

                //----------------------------------------------------------
                //	最後に改行コードが付いている場合は取り除く
                //----------------------------------------------------------
                if (txt.Substring(txt.Length - 1) == "\n")
                    txt = txt.Remove(txt.Length - 1, 1);

                //----------------------------------------------------------
                //	水平方向取得ﾃﾞｰﾀ数算出
                //----------------------------------------------------------
                // 行ﾃﾞｰﾀを取得
                string[] strRows = txt.Split('\n');
                // iColCnt becomes the widest row's field count; Split always returns at least one
                // element, so it ends at 1 or more.
                int iColCnt = int.MinValue;

                for (int i = 0; i < strRows.Length; i++)
                {
                    // 各行のﾃﾞｰﾀ数取得
                    int iItem2 = strRows[i].Split('\t').Length;

                    if (iColCnt < iItem2)
                        iColCnt = iItem2;
                }

                //----------------------------------------------------------
                //	1行目のﾃﾞｰﾀを取得
                //----------------------------------------------------------
                string[] strCols = strRows[0].Split('\t');

                //----------------------------------------------------------
                //	ｸﾘｯﾌﾟﾎﾞｰﾄﾞの縦横ｻｲｽﾞが異なる場合があるので、
                //	ﾃﾞｰﾀが少ない行は空のﾃﾞｰﾀを設定して
                //	ｸﾘｯﾌﾟﾎﾞｰﾄﾞの水平方向ｻｲｽﾞを統一ｻｲｽﾞにする
                //----------------------------------------------------------
                string[,] strClip = new string[strRows.Length, iColCnt];

                // Rows shorter than iColCnt are padded with empty strings. Example: "1\t2\n3"
                // gives a width of 2, with rows ["1","2"] and ["3",""]; the padded cell leaves the
                // grid value untouched.
                for (int i = 0; i < strRows.Length; i++)
                {
                    // 改行で分割したﾃﾞｰﾀのうち、ﾀﾌﾞで分割したﾃﾞｰﾀをｾﾙで格納
                    strCols = strRows[i].Split('\t');

                    for (int j = 0; j < iColCnt; ++j)
                    {
                        if (j < strCols.Length)
                            strClip[i, j] = strCols[j];
                        else
                            strClip[i, j] = string.Empty;
                    }
                }

                //----------------------------------------------------------
                //	Gridの選択範囲
                //----------------------------------------------------------
                C1.Win.C1FlexGrid.CellRange SelRange = Selection;

                //----------------------------------------------------------
                //	選択範囲が変則的なとき（例えば右下から左上に選択したとき等）に、
                //	解釈し易い開始と終了位置に変換してくれるﾒｿｯﾄﾞ
                //	Normalize()ﾒｿｯﾄﾞにより、r1, c1の方が左上、r2, c2の方が右下になることを保証する
                //----------------------------------------------------------
                SelRange.Normalize();

                //----------------------------------------------------------
                //	追加行属性が設定されている場合は追加行を除く
                //----------------------------------------------------------
                if (AllowAddNew == true && SelRange.r2 == Rows.Count - 1)
                    SelRange.r2 -= 1;

                // Unlike PasteClipEx, a full selection is not widened to include the fixed area,
                // so the paste always starts at the selection's own top-left cell.
                int BeginTop = GetTop();     // 編集可能開始行
                int BeginLeft = GetLeft();     // 編集可能開始列

                int si = 0;

                for (int Row = SelRange.r1; Row <= SelRange.r2; Row++)
                {
                    if (Rows[Row].Visible == true)
                    {
                        int sj = 0;

                        for (int Col = SelRange.c1; Col <= SelRange.c2; Col++)
                        {
                            if (Cols[Col].Visible == true)
                            {
                                if (Row >= BeginTop &&
                                    Rows[Row].AllowEditing == true &&
                                    Col >= BeginLeft &&
                                    Cols[Col].AllowEditing == true)
                                {
                                    if (strClip[si, sj] != string.Empty)
                                        this[Row, Col] = strClip[si, sj];
                                }

                                sj++;

                                // The widest clipboard row, iColCnt, caps the columns consumed
                                // per grid row; shorter rows were padded with empty cells.
                                if (sj > iColCnt - 1)
                                    break;
                            }
                        }

                        // Commits this row's data item; a row index with no data item is ignored
                        // inside EndEdit.
                        int Index = Rows[Row].DataIndex;
                        EndEdit(Index);
                        si++;
                        if (si > strRows.Length - 1)
                            break;
                    }
                }
            }
            catch { }
        }

        [Category("Action")]
        [Description("選択範囲のﾃﾞｰﾀをｸﾘｱするﾒｿｯﾄﾞ")]
        public void ClearEx(bool display)
        {
            // An invalid selection clears nothing.
            if (Selection.IsValid == false) return;

            //----------------------------------------------------------
            //	選択範囲
            //----------------------------------------------------------
            C1.Win.C1FlexGrid.CellRange SelRange = Selection;
            // The selection is not widened to include the fixed area here; the BeginTop and
            // BeginLeft check below keeps header cells from being cleared.
            SelRange.Normalize();

            //----------------------------------------------------------
            //	追加行属性が設定されている場合は追加行を除く
            //----------------------------------------------------------
            if (AllowAddNew == true && SelRange.r2 == Rows.Count - 1)
                SelRange.r2 -= 1;

            int BeginTop = GetTop();     // 編集可能開始行
            int BeginLeft = GetLeft();     // 編集可能開始列

            for (int Row = SelRange.r1; Row <= SelRange.r2; Row++)
            {
                // With display false, hidden rows and columns are cleared too; with display true,
                // only visible ones are. Editability is checked in both cases.
                if ((display == false && Rows[Row].AllowEditing == true) ||
                    (display == true && Rows[Row].Visible == true && Rows[Row].AllowEditing == true))
                {
                    for (int Col = SelRange.c1; Col <= SelRange.c2; Col++)
                    {
                        if ((display == false && Cols[Col].AllowEditing == true) ||
                            (display == true && Cols[Col].Visible == true && Cols[Col].AllowEditing == true))
                        {
                            if (Row >= BeginTop && Col >= BeginLeft)
                            {
                                // A non-null cell is set to DBNull.Value rather than null, so a
                                // bound data column receives a database null.
                                if (this[Row, Col] != null)
                                    this[Row, Col] = DBNull.Value;
                            }
                        }
                    }
                }

                // EndEdit runs for every row in the range, including rows the filter above
                // skipped.
                int Index = Rows[Row].DataIndex;
                EndEdit(Index);
            }
        }

        [Category("Action")]
        [Description("選択範囲の行を削除するﾒｿｯﾄﾞ")]
        public int RemoveItemEx()
        {
            // Returns the number of rows removed, which is 0 for an invalid selection.
            if (Selection.IsValid == false) return 0;

            //----------------------------------------------------------
            //	選択範囲
            //----------------------------------------------------------
            C1.Win.C1FlexGrid.CellRange SelRange = Selection;
            SelRange.Normalize();

            //----------------------------------------------------------
            //	追加行属性が設定されている場合は追加行を除く
            //----------------------------------------------------------
            if (AllowAddNew == true && SelRange.r2 == Rows.Count - 1)
                SelRange.r2 -= 1;

            // Fixed rows are never deleted; only visible, editable rows at or below this index are
            // removed.
            int BeginTop = GetTop();     // 編集可能開始行

            int iDelRows = 0;
            // 選択中の最下位行から逆にみていく
            for (int Row = SelRange.r2; Row >= SelRange.r1; --Row)
            {
                if (Rows[Row].Visible == true && Rows[Row].AllowEditing == true)
                {
                    if (Row >= BeginTop)
                    {
                        // Rows are removed from the bottom up so that indexes of rows still to be
                        // visited do not shift. The row's own edit is committed before it goes.
                        int Index = Rows[Row].DataIndex;
                        EndEdit(Index);
                        RemoveItem(Row);
                        iDelRows++;
                    }
                }
            }

            // The count covers removed rows only, so it can be smaller than the selected row
            // count.
            return iDelRows;
        }

        /// <summary>
        /// Checks whether item exactly equals one entry of the column's pipe-separated ComboList,
        /// with case counted; an empty list returns false.
        /// </summary>
        public bool ComboListContains(C1.Win.C1FlexGrid.Column col, string item)
        {
            if (col.ComboList == string.Empty)
                return false;

            // 一番後ろが区切り文字なら取り除く
            string Work = col.ComboList;
            // One leading and one trailing pipe are stripped so they do not produce empty entries.
            // Example: "|A|B|" becomes "A|B" and splits to ["A","B"].
            if (Work.Substring(Work.Length - 1) == "|")
                Work = col.ComboList.Substring(0, col.ComboList.Length - 1);

            // 一番先頭が区切り文字なら取り除く
            if (Work[0] == '|')
                Work = Work.Substring(1);

            // コンボリストを配列に取り込む
            string[] strLists = Work.Split(new char[] { '|' });
            // Linear scan with ordinal string equality; the first match returns true.
            for (int i = 0; i < strLists.Length; ++i)
            {
                if (strLists[i] == item)
                    return true;
            }
            return false;
        }

        //--------------------------------------------------------------------------
        //	編集可能開始行を取得
        //--------------------------------------------------------------------------
        private int GetTop()
        {
            // The first editable row is the first non-fixed row; paste, clear and delete all skip
            // rows above it.
            return Rows.Fixed;
        }

        //--------------------------------------------------------------------------
        //	編集可能開始列を取得
        //--------------------------------------------------------------------------
        private int GetLeft()
        {
            // The first editable column is the first non-fixed column.
            return Cols.Fixed;
        }

        //------------------------------------------------------------------------
        //	現在行の編集完了
        //------------------------------------------------------------------------
        private void EndEdit(int index)
        {
            // index is a data item index taken from Rows[Row].DataIndex; negative values are
            // ignored.
            if (index < 0)
                return;

            // Only DataTable and DataView sources are committed. Any other source, or none, makes
            // this a no-op, and an index past the end is skipped as well.
            switch (DataSourceType)
            {
                case "DataTable":
                    // Calls DataRow.EndEdit to commit the pending edit on that row.
                    System.Data.DataTable dt = (System.Data.DataTable)DataSource;

                    if (dt.Rows.Count > index)
                        dt.Rows[index].EndEdit();

                    break;
                case "DataView":
                    // For a DataView, the index addresses the view's rows in view order, and the
                    // commit goes through DataRowView.EndEdit.
                    System.Data.DataView ds = (System.Data.DataView)DataSource;

                    if (ds.Count > index)
                        ds[index].EndEdit();

                    break;
            }
        }

        /// <summary>
        /// Returns a string tag naming the bound source kind that EndEdit switches on: "DataTable",
        /// then "DataView", else an empty string.
        /// </summary>
        private string DataSourceType
        {
            get
            {
                // DataTable is tested first; the `as` casts yield null rather than throwing for
                // other source types.
                System.Data.DataTable dt = DataSource as System.Data.DataTable;

                if (dt != null)
                    return "DataTable";
                else
                {
                    System.Data.DataView ds = DataSource as System.Data.DataView;

                    if (ds != null)
                        return "DataView";
                    else
                        return string.Empty;
                }
            }
        }
    }
}
