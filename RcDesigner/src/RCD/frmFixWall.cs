/*
 * Edits how a wall's rebar is anchored at its left, right, top and bottom ends, with an outer and
 * an inner bar at each end. The frmFixWall form builds a grid table from the wall's Info entries
 * through FixTable. FixTable.Edit opens frmFixData for a single row. FixTable.Save writes every
 * row back into Info when Update is clicked. FixTable is also written to serve a slab form, so its
 * column layout and the eight-field Info string format are shared.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SYRALIO;
using C1.Win.C1FlexGrid;

namespace RCD {
    /// <summary>
    /// 壁定着：壁（LineObject）の端部・上下端の定着（Info の FixLeftOut 等、Rcd.SetWallFix と同じ書式）を編集します。
    /// </summary>
    public class frmFixWall : Form {
        private C1FlexGridEx fg;
        private StatusStrip sts;
        private ToolStripStatusLabel sl;
        private Button btnUpdate;
        private IContainer components = null;
        private Rcd m_Rcd = null;
        private DrawingPanel m_Dp = null;
        private frmElevation m_FormElevation = null;
        private LineObject m_Object = null;
        /// <summary>
        /// Grid rows for the current wall; it is created once in the constructor and refilled each
        /// time Object is set.
        /// </summary>
        private DataTable m_Table = null;

        public frmFixWall(Rcd rcd, DrawingPanel dp) {
            this.InitializeComponent();
            this.m_Rcd = rcd;
            this.m_Dp = dp;
            this.m_Table = FixTable.Create();
        }

        public frmElevation FormElevation {
            set { this.m_FormElevation = value; }
        }

        /// <summary>
        /// Set this before showing the form: Load binds the table, and Update saves into this
        /// object's Info, so a null object fails there.
        /// </summary>
        public LineObject Object {
            set {
                this.m_Object = value;
                // Clears the rows of the previous wall so that only the eight rows below exist.
                this.m_Table.Clear();
                SecWall sec = this.m_Rcd.GetSecWall(this.m_Object);
                // 左右端は横筋、上下端は縦筋の定着
                string[,] rows = new string[,] {
                    { "左端", "外側筋", "FixLeftOut", "False", "True" }, { "左端", "内側筋", "FixLeftIn", "False", "False" },
                    { "右端", "外側筋", "FixRightOut", "False", "True" }, { "右端", "内側筋", "FixRightIn", "False", "False" },
                    { "上端", "外側筋", "FixTopOut", "True", "True" }, { "上端", "内側筋", "FixTopIn", "True", "False" },
                    { "下端", "外側筋", "FixBottomOut", "True", "True" }, { "下端", "内側筋", "FixBottomIn", "True", "False" } };
                // The first flag is False on left/right rows and True on top/bottom rows; the
                // second is True on outer-bar rows. The loop index becomes Order, which keeps this
                // row order in the grid.
                for (int i = 0; i < rows.GetLength(0); i++) {
                    // With no section, or a section without bars, the diameter column stays blank.
                    string bar = (sec == null || !sec.HasBar) ? string.Empty
                        : sec.GetRebar(Convert.ToBoolean(rows[i, 3]), Convert.ToBoolean(rows[i, 4]), "MIDDLE").Bar;
                    FixTable.AddRow(this.m_Table, this.m_Object.Info, rows[i, 0], rows[i, 1], rows[i, 2], bar, i);
                }
                this.Text = Application.ProductName + "：壁定着";
            }
        }

        private void frmFixWall_Load(object sender, EventArgs e) {
            try {
                FixTable.Show(this.fg, this.m_Table);
            } catch (Exception exp) {
                MessageBox.Show(exp.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            } finally {
                // The handlers are attached in finally, so the button and cell buttons still work
                // even if the grid setup throws.
                this.btnUpdate.Click += new EventHandler(this.btnUpdate_Click);
                this.fg.CellButtonClick += new RowColEventHandler(this.fg_CellButtonClick);
            }
        }

        private void btnUpdate_Click(object sender, EventArgs e) {
            try {
                // Writes all eight rows into the wall's Info before the panels are redrawn, so the
                // redraw uses the new anchorage.
                FixTable.Save(this.m_Table, this.m_Object.Info);
                this.m_Dp.Refresh();
                // The elevation form is optional and may already be closed, so it is redrawn only
                // while it is still alive.
                if (this.m_FormElevation != null && !this.m_FormElevation.IsDisposed) this.m_FormElevation.Dp.Refresh();
                this.m_Rcd.WallChanged = true;
                // Update stays disabled until a cell edit actually changes a row.
                this.btnUpdate.Enabled = false;
            } catch (Exception exp) {
                MessageBox.Show(exp.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void fg_CellButtonClick(object sender, RowColEventArgs e) {
            // The type list offered for walls; Update is enabled only when Edit reports a real
            // change.
            if (FixTable.Edit(this.fg, e.Row, "壁", new string[] { "直線", "内曲げ", "内折り" })) this.btnUpdate.Enabled = true;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFixWall));
            this.fg = new SYRALIO.C1FlexGridEx();
            this.sts = new System.Windows.Forms.StatusStrip();
            this.sl = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnUpdate = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.fg)).BeginInit();
            this.sts.SuspendLayout();
            this.SuspendLayout();
            this.fg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fg.ColumnInfo = "10,1,0,0,0,-1,Columns:";
            this.fg.Location = new System.Drawing.Point(5, 5);
            this.fg.Name = "fg";
            this.fg.Size = new System.Drawing.Size(485, 215);
            this.fg.StyleInfo = resources.GetString("fg.StyleInfo");
            this.fg.TabIndex = 14;
            this.sts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sl});
            this.sts.Location = new System.Drawing.Point(0, 259);
            this.sts.Name = "sts";
            this.sts.Size = new System.Drawing.Size(494, 22);
            this.sts.SizingGrip = false;
            this.sts.TabIndex = 15;
            this.sl.Name = "sl";
            this.sl.Size = new System.Drawing.Size(0, 17);
            this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdate.Enabled = false;
            this.btnUpdate.Location = new System.Drawing.Point(415, 225);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(70, 25);
            this.btnUpdate.TabIndex = 104;
            this.btnUpdate.Text = "更新";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 281);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.sts);
            this.Controls.Add(this.fg);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmFixWall";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.frmFixWall_Load);
            ((System.ComponentModel.ISupportInitialize)(this.fg)).EndInit();
            this.sts.ResumeLayout(false);
            this.sts.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// 壁・スラブ定着ﾌｫｰﾑの定着表：Info の定着文字列 "取合,始端,終端,形式,a,b,c,補強筋" を行に読み書きします。
    /// </summary>
    internal static class FixTable {
        /// <summary>
        /// Grid column c shows Columns[c - 1], because grid column 0 is the fixed header. Type is
        /// therefore grid column 7, and Order and Key are columns 12 and 13.
        /// </summary>
        private static readonly string[] Columns = { "Position", "Destination", "Part", "Bar", "Start", "End", "Type", "a", "b", "c", "ReinforcedBar", "Order", "Key" };

        public static DataTable Create() {
            DataTable table = new DataTable();
            foreach (string c in Columns) table.Columns.Add(new DataColumn(c, typeof(System.String)));
            return table;
        }

        public static void AddRow(DataTable table, HashtableEx info, string position, string part, string key, string bar, int order) {
            DataRow row = table.NewRow();
            row["Position"] = position;
            row["Part"] = part;
            row["Bar"] = bar;
            row["Key"] = key;
            // Order is zero-padded so that the string sort matches the numeric one; for example 2
            // becomes "02" and sorts before "10".
            row["Order"] = order.ToString("00");
            if (info.ContainsKey(key)) {
                string[] f = info[key].ToString().Split(',');
                // Info holds "Destination,Start,End,Type,a,b,c,ReinforcedBar". A shorter entry
                // fills only the leading columns and leaves the rest DBNull, and any fields past
                // eight are ignored.
                for (int i = 0; i < f.Length && i < 8; i++) row[new string[] { "Destination", "Start", "End", "Type", "a", "b", "c", "ReinforcedBar" }[i]] = f[i];
            }
            table.Rows.Add(row);
        }

        public static void Save(DataTable table, HashtableEx info) {
            foreach (DataRow r in table.Select(string.Empty, "Order", DataViewRowState.CurrentRows)) {
                string key = r["Key"].ToString();
                // Each key is removed first, so a row whose Type is blank ends up with no Info
                // entry at all.
                info.Remove(key);
                if (r["Type"].ToString() == string.Empty) continue;
                // DBNull cells concatenate as empty text, so an unfilled field is saved as an
                // empty slot between commas.
                info.Set(key, r["Destination"] + "," + r["Start"] + "," + r["End"] + "," + r["Type"] + ","
                    + r["a"] + "," + r["b"] + "," + r["c"] + "," + r["ReinforcedBar"]);
            }
        }

        public static void Show(C1FlexGridEx fg, DataTable table) {
            try {
                fg.Redraw = false;
                // The grid binds a DataView over the table, sorted by Order and limited to current
                // rows.
                fg.DataSource = new DataView(table, string.Empty, "Order", DataViewRowState.CurrentRows);
                fg.ShowCursor = false;
                fg.HighLight = HighLightEnum.Always;
                fg.AllowAddNew = false;
                fg.AllowEditing = true;
                fg.AllowDelete = false;
                fg.AllowSorting = AllowSortingEnum.None;
                fg.ShowButtons = ShowButtonsEnum.EditingOnly;
                string[] titles = { "位置", "取合", "部位", "径", "始端", "終端", "形式", "a", "b", "c", "補強筋" };
                for (int c = 1; c < fg.Cols.Count; c++) {
                    if (c <= titles.Length) fg[0, c] = titles[c - 1];
                    fg.Cols[c].TextAlignFixed = TextAlignEnum.CenterCenter;
                    fg.Cols[c].TextAlign = TextAlignEnum.CenterCenter;
                    // Only the Type column is editable, and there only through its cell button.
                    if (c != 7) fg.Cols[c].AllowEditing = false;
                }
                // A ComboList of "..." gives the Type cell a button, which raises CellButtonClick.
                fg.Cols[7].ComboList = "...";
                fg.Cols[0].Width = 0;
                // This hides Start, End, Order and Key; Key still identifies the Info entry when
                // the table is saved.
                fg.Cols[5].Visible = false;
                fg.Cols[6].Visible = false;
                fg.Cols[12].Visible = false;
                fg.Cols[13].Visible = false;
            } finally {
                fg.Redraw = true;
            }
        }

        /// <summary>定着ﾃﾞｰﾀ画面で行を編集し、変わったら true を返します。</summary>
        public static bool Edit(C1FlexGridEx fg, int row, string member, string[] types) {
            frmFixData frm = null;
            try {
                // A snapshot of the editable fields, taken so that only a real difference counts
                // as a change.
                string before = fg[row, "Type"] + "," + fg[row, "a"] + "," + fg[row, "b"] + "," + fg[row, "c"] + "," + fg[row, "ReinforcedBar"];
                frm = new frmFixData(member, false);
                frm.TypeList = types;
                frm.Destination = fg[row, "Destination"].ToString();
                frm.Position = fg[row, "Position"].ToString();
                frm.Bar = fg[row, "Bar"].ToString();
                frm.Type = fg[row, "Type"].ToString();
                frm.a = fg[row, "a"].ToString();
                frm.b = fg[row, "b"].ToString();
                frm.c = fg[row, "c"].ToString();
                frm.ReinforcedBar = fg[row, "ReinforcedBar"].ToString();
                frm.ShowDialog();
                // A cancelled dialog leaves the row untouched and reports no change.
                if (frm.Cancel) return false;
                fg[row, "Type"] = frm.Type;
                fg[row, "a"] = frm.a;
                fg[row, "b"] = frm.b;
                fg[row, "c"] = frm.c;
                fg[row, "ReinforcedBar"] = frm.ReinforcedBar;
                // Example: if a changes from "10" to "12", the joined strings differ and the
                // method returns true.
                return before != frm.Type + "," + frm.a + "," + frm.b + "," + frm.c + "," + frm.ReinforcedBar;
            } catch (Exception exp) {
                MessageBox.Show(exp.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            } finally {
                if (frm != null) frm.Dispose();
            }
        }
    }
}
