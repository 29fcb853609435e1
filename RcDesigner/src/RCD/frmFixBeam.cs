/*
 * Lets the user view and edit beam anchorage settings for the two ends and the top and bottom bars
 * of one beam line object. The constructor builds an empty string-column DataTable. Setting Object
 * fills it with four rows and overlays any values already stored in the object's Info under the
 * four Fix* keys. Load binds a sorted view of that table to the grid and only then attaches the
 * event handlers. Anchorage data is edited through the frmFixData dialog opened from the grid's
 * cell button. The update button writes each row back into Info as a comma-separated string and
 * redraws the drawing panels.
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
    public class frmFixBeam : Form {
        private C1FlexGridEx fg;
        private StatusStrip sts;
        private ToolStripStatusLabel sl;
        /// <summary>
        /// m_Rcd, m_Dp and m_Object are needed by AddRecord and btnUpdate_Click, so the constructor
        /// and the Object setter must both run before the form is shown.
        /// </summary>
        private Rcd m_Rcd = null;
        private DrawingPanel m_Dp = null;
        /// <summary>
        /// Optional; when set, its drawing panel is refreshed together with m_Dp after an update.
        /// </summary>
        private frmElevation m_FormElevation = null;
        private LineObject m_Object = null;
        /// <summary>
        /// Section resolved from m_Object when Object is set; only its "START" main bar is read,
        /// and that bar fills the Bar column of all four rows.
        /// </summary>
        private SecBeam m_Sec = null;
        /// <summary>
        /// Backing store for the grid, with one row per end and face combination; the grid writes
        /// edits into it through a DataView.
        /// </summary>
        private DataTable m_Table = null;
        /// <summary>
        /// Set when a dialog edit changes a value and cleared after a successful update.
        /// </summary>
        private bool m_Changed = false;
        private IContainer components = null;
        private Button btnUpdate;

        public frmFixBeam(Rcd rcd, DrawingPanel dp) {
            // この呼び出しはデザイナで必要です。
            this.InitializeComponent();

            this.m_Rcd = rcd;
            this.m_Dp = dp;
            this.CreateTable();
        }

        public frmElevation FormElevation {
            set { this.m_FormElevation = value; }
        }

        /// <summary>
        /// Write-only. It resolves the section and rebuilds the table rows, so it must be set after
        /// the constructor, which creates the table, and before Load. Exceptions from AddRecord are
        /// not caught here and reach the caller.
        /// </summary>
        public LineObject Object {
            set {
                this.m_Object = value;
                this.m_Sec = this.m_Rcd.GetSecBeam(this.m_Object);
                this.AddRecord();
                this.Text = Application.ProductName + "：梁定着";
            }
        }

        /// <summary>
        /// Handlers are attached in finally, so the button and grid stay wired even when ShowTable
        /// fails and a warning is shown.
        /// </summary>
        private void frmFixBeam_Load(object sender, EventArgs e) {
            try {
                this.Cursor = Cursors.WaitCursor;
                this.ShowTable();
            } catch (Exception exp) {
                MessageBox.Show(exp.Message, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            } finally {
                this.AddHandler();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Removes all four Fix keys first, so a face whose row is not found is left with no entry
        /// rather than a stale one. Each found row is then stored as
        /// "Destination,Start,End,Type,a,b,c,ReinforcedBar", where Start and End are the literal
        /// words, not the hidden column values. For example, Destination "X", Type "直線", a=20,
        /// b=20, c=30 and bar D10 give "X,Start,End,直線,20,20,30,D10". AddRecord reads this layout
        /// back by field position.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e) {
            try {
                this.m_Object.Info.Remove("FixLeftTop");
                this.m_Object.Info.Remove("FixLeftBottom");
                this.m_Object.Info.Remove("FixRightTop");
                this.m_Object.Info.Remove("FixRightBottom");

                // The filter pairs 左端 (left end) with 上端 (top), matching the "01" row built in
                // AddRecord; each filter matches exactly one of the four rows.
                string filterString = "Position = '左端' AND Part = '上端'";
                DataRow[] rows = this.m_Table.Select(filterString, string.Empty, DataViewRowState.CurrentRows);
                if (rows.Length != 0) {
                    object objColBar = rows[0]["Destination"];        // 取合（配筋名）
                    object objColType = rows[0]["Type"];              // 形式
                    object objColA = rows[0]["a"];                    // a
                    object objColB = rows[0]["b"];                    // b
                    object objColC = rows[0]["c"];                    // c
                    object objColReinforce = rows[0]["ReinforcedBar"];// 補強筋
                    string strData = objColBar.ToString() + ",Start,End," + objColType.ToString() + ","
                        + objColA.ToString() + "," + objColB.ToString() + "," + objColC.ToString() + ","
                        + objColReinforce.ToString();
                    this.m_Object.Info.Set("FixLeftTop", strData);
                }

                filterString = "Position = '左端' AND Part = '下端'";
                rows = this.m_Table.Select(filterString, string.Empty, DataViewRowState.CurrentRows);
                if (rows.Length != 0) {
                    object objColBar = rows[0]["Destination"];        // 取合（配筋名）
                    object objColType = rows[0]["Type"];              // 形式
                    object objColA = rows[0]["a"];                    // a
                    object objColB = rows[0]["b"];                    // b
                    object objColC = rows[0]["c"];                    // c
                    object objColReinforce = rows[0]["ReinforcedBar"];// 補強筋
                    string strData = objColBar.ToString() + ",Start,End," + objColType.ToString() + ","
                        + objColA.ToString() + "," + objColB.ToString() + "," + objColC.ToString() + ","
                        + objColReinforce.ToString();
                    this.m_Object.Info.Set("FixLeftBottom", strData);
                }

                filterString = "Position = '右端' AND Part = '上端'";
                rows = this.m_Table.Select(filterString, string.Empty, DataViewRowState.CurrentRows);
                if (rows.Length != 0) {
                    object objColBar = rows[0]["Destination"];        // 取合（配筋名）
                    object objColType = rows[0]["Type"];              // 形式
                    object objColA = rows[0]["a"];                    // a
                    object objColB = rows[0]["b"];                    // b
                    object objColC = rows[0]["c"];                    // c
                    object objColReinforce = rows[0]["ReinforcedBar"];// 補強筋
                    string strData = objColBar.ToString() + ",Start,End," + objColType.ToString() + ","
                        + objColA.ToString() + "," + objColB.ToString() + "," + objColC.ToString() + ","
                        + objColReinforce.ToString();
                    this.m_Object.Info.Set("FixRightTop", strData);
                }

                filterString = "Position = '右端' AND Part = '下端'";
                rows = this.m_Table.Select(filterString, string.Empty, DataViewRowState.CurrentRows);
                if (rows.Length != 0) {
                    object objColBar = rows[0]["Destination"];        // 取合（配筋名）
                    object objColType = rows[0]["Type"];              // 形式
                    object objColA = rows[0]["a"];                    // a
                    object objColB = rows[0]["b"];                    // b
                    object objColC = rows[0]["c"];                    // c
                    object objColReinforce = rows[0]["ReinforcedBar"];// 補強筋
                    string strData = objColBar.ToString() + ",Start,End," + objColType.ToString() + ","
                        + objColA.ToString() + "," + objColB.ToString() + "," + objColC.ToString() + ","
                        + objColReinforce.ToString();
                    this.m_Object.Info.Set("FixRightBottom", strData);
                }

                // 配筋図を更新
                this.m_Dp.Refresh();
                if (this.m_FormElevation != null)
                    this.m_FormElevation.Dp.Refresh();

                // Disables the button until another dialog edit changes a value, and marks the
                // beam data as changed on the shared Rcd.
                this.m_Changed = false;
                this.m_Rcd.BeamChanged = true;
                this.btnUpdate.Enabled = false;

            } catch (Exception exp) {
                MessageBox.Show(exp.Message, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Grid column numbers are one higher than the DataTable column order, because grid column
        /// 0 is the zero-width fixed column. Column 7 is therefore Type, and 12 (Order) falls to
        /// the default case and clears the status text.
        /// </summary>
        private void fg_MouseMove(object sender, MouseEventArgs e) {
            switch (fg.MouseCol) {
                case 1:
                    sl.Text = "位置を示します。";
                    break;
                case 2:
                    sl.Text = "取合を示します。";
                    break;
                case 3:
                    sl.Text = "部位を示します。";
                    break;
                case 4:
                    sl.Text = "鉄筋径を示します。";
                    break;
                case 5:
                    sl.Text = "始端位置を示します。";
                    break;
                case 6:
                    sl.Text = "終端位置を示します。";
                    break;
                case 7:
                    sl.Text = "定着形式・定着寸法を設定します。";
                    break;
                case 8:
                    sl.Text = "a寸法(mm)を示します。";
                    break;
                case 9:
                    sl.Text = "b寸法(mm)を示します。";
                    break;
                case 10:
                    sl.Text = "c寸法(mm)を示します。";
                    break;
                case 11:
                    sl.Text = "補強筋径を示します。";
                    break;
                default:
                    sl.Text = string.Empty;
                    break;
            }
        }

        private void fg_MouseLeave(object sender, EventArgs e) {
            this.sl.Text = string.Empty;
        }

        /// <summary>
        /// The grid's only button is on the Type column, and it opens this handler. It copies the
        /// row's current values into a modal frmFixData dialog and writes the dialog's values back
        /// unless it was cancelled. The update button is enabled only if at least one of the five
        /// values differs from before. The dialog is disposed in finally whether or not an
        /// exception occurs.
        /// </summary>
        private void fg_CellButtonClick(object sender, RowColEventArgs e) {

            frmFixData frm = null;
            string strType = string.Empty;
            string strA = string.Empty;
            string strB = string.Empty;
            string strC = string.Empty;
            string strReinforcedBar = string.Empty;
            try {
                strType = this.fg[e.Row, "Type"].ToString();
                strA = this.fg[e.Row, "a"].ToString();
                strB = this.fg[e.Row, "b"].ToString();
                strC = this.fg[e.Row, "c"].ToString();
                strReinforcedBar = this.fg[e.Row, "ReinforcedBar"].ToString();
                frm = new frmFixData("梁", false);
                // The dialog offers the fixed list of five anchorage types from GetTypeList.
                frm.TypeList = this.GetTypeList();
                frm.Destination = this.fg[e.Row, "Destination"].ToString();
                frm.Position = this.fg[e.Row, "Position"].ToString();
                frm.Bar = this.fg[e.Row, "Bar"].ToString();
                frm.Type = strType;
                frm.a = strA;
                frm.b = strB;
                frm.c = strC;
                frm.ReinforcedBar = strReinforcedBar;
                frm.ShowDialog();
                if (!frm.Cancel) {
                    // The grid is bound to a view of m_Table, so these assignments are what
                    // btnUpdate_Click later reads back from the table.
                    this.fg[e.Row, "Type"] = frm.Type;
                    this.fg[e.Row, "a"] = frm.a;
                    this.fg[e.Row, "b"] = frm.b;
                    this.fg[e.Row, "c"] = frm.c;
                    this.fg[e.Row, "ReinforcedBar"] = frm.ReinforcedBar;
                    if (frm.Type != strType ||
                        frm.a != strA ||
                        frm.b != strB ||
                        frm.c != strC ||
                        frm.ReinforcedBar != strReinforcedBar) {
                        this.m_Changed = true;
                        this.btnUpdate.Enabled = true;
                    }
                }
            } catch (Exception exp) {
                MessageBox.Show(exp.Message, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            } finally {
                if (frm != null) frm.Dispose();
            }
        }

        /// <summary>
        /// Called once from Load after ShowTable, so none of these handlers fire while the grid is
        /// being bound and configured. Calling it again would attach each handler twice.
        /// </summary>
        private void AddHandler() {
            this.btnUpdate.Click += new EventHandler(this.btnUpdate_Click);
            this.fg.MouseMove += new MouseEventHandler(fg_MouseMove);
            this.fg.MouseLeave += new EventHandler(this.fg_MouseLeave);
            this.fg.CellButtonClick += new RowColEventHandler(this.fg_CellButtonClick);
        }
        /// <summary>
        /// All twelve columns are strings; numeric sizes a, b and c are kept as text. The column
        /// order sets the grid column numbers that ShowTable and fg_MouseMove rely on. Failures are
        /// rethrown as ApplicationException with the method name appended.
        /// </summary>
        private void CreateTable() {
            DataColumn col = null;
            try {
                this.m_Table = new DataTable();
                col = new DataColumn("Position" , typeof(System.String));
                this.m_Table.Columns.Add(col);
                col = new DataColumn("Destination", typeof(System.String));
                this.m_Table.Columns.Add(col);
                col = new DataColumn("Part" , typeof(System.String));
                this.m_Table.Columns.Add(col);
                col = new DataColumn("Bar", typeof(System.String));
                this.m_Table.Columns.Add(col);
                col = new DataColumn("Start", typeof(System.String));
                this.m_Table.Columns.Add(col);
                col = new DataColumn("End", typeof(System.String));
                this.m_Table.Columns.Add(col);
                col = new DataColumn("Type", typeof(System.String));
                this.m_Table.Columns.Add(col);
                col = new DataColumn("a", typeof(System.String));
                this.m_Table.Columns.Add(col);
                col = new DataColumn("b", typeof(System.String));
                this.m_Table.Columns.Add(col);
                col = new DataColumn("c", typeof(System.String));
                this.m_Table.Columns.Add(col);
                col = new DataColumn("ReinforcedBar", typeof(System.String));
                this.m_Table.Columns.Add(col);
                col = new DataColumn("Order", typeof(System.String));
                this.m_Table.Columns.Add(col);
            } catch (Exception exp) {
                throw new ApplicationException(exp.Message + "(" + this.Name + ".CreateTable)");
            } finally {
                if (col != null) col.Dispose();
            }
        }
        /// <summary>
        /// Clears and rebuilds the four rows, left top, left bottom, right top and right bottom,
        /// with Order "01" to "04" so the sorted view keeps this order. Each row then takes any
        /// stored Info values for its key, and the stored Destination replaces the computed one. A
        /// value is split on '|' and then on ','. Only fields 0 and 3 to 7 are used, so a segment
        /// with fewer than eight fields throws and is rethrown with ".AddRecord" appended. When
        /// there are several '|' segments, each one overwrites the same row, so the last one wins.
        /// </summary>
        private void AddRecord() {
            try {
                this.m_Table.Clear();

                Rebar rb = this.m_Sec.GetMainBar("START");
                string strBar = rb.Bar;

                DataRow row = this.m_Table.NewRow();
            
                row["Position"] = "左端";
                // The boolean picks the end: true for both 左端 (left) rows and false for both 右端
                // (right) rows.
                row["Destination"] = this.m_Rcd.GetBeamJoint(this.m_Dp, this.m_Object, true);
                row["Part"] = "上端";
                row["Bar"] = strBar;
                row["Order"] = "01";
                this.m_Table.Rows.Add(row);

                row = this.m_Table.NewRow();
                row["Position"] = "左端";
                row["Destination"] = this.m_Rcd.GetBeamJoint(this.m_Dp, this.m_Object, true);
                row["Part"] = "下端";
                row["Bar"] = strBar;
                row["Order"] = "02";
                this.m_Table.Rows.Add(row);

                row = this.m_Table.NewRow();
                row["Position"] = "右端";
                row["Destination"] = this.m_Rcd.GetBeamJoint(this.m_Dp, this.m_Object, false);
                row["Part"] = "上端";
                row["Bar"] = strBar;
                row["Order"] = "03";
                this.m_Table.Rows.Add(row);

                row = this.m_Table.NewRow();
                row["Position"] = "右端";
                row["Destination"] = this.m_Rcd.GetBeamJoint(this.m_Dp, this.m_Object, false);
                row["Part"] = "下端";
                row["Bar"] = strBar;
                row["Order"] = "04";
                this.m_Table.Rows.Add(row);

                string[] keys = new string[] { "FixLeftTop", "FixLeftBottom", "FixRightTop", "FixRightBottom" };
                for (int i = 0; i < keys.Length; i++) {
                    string key = keys[i];
                    if (this.m_Object.Info.ContainsKey(key)) {
                        string[] ary = this.m_Object.Info[key].ToString().Split('|');
                        for (int j = 0; j < ary.Length; j++) {
                            //"山小屋,Start,End,折り下げ,20,20,30,D10" & "|"
                            string[] row1data = ary[j].Split(',');
                            string filterString = string.Empty;
                            if (key == "FixLeftTop") filterString = "Position = '左端' AND Part = '上端'";
                            else if (key == "FixLeftBottom") filterString = "Position = '左端' AND Part = '下端'";
                            else if (key == "FixRightTop") filterString = "Position = '右端' AND Part = '上端'";
                            else filterString = "Position = '右端' AND Part = '下端'";
                            // Sorting by Order makes rows[0] the first matching row by display
                            // order.
                            DataRow[] rows = this.m_Table.Select(filterString, "Order", DataViewRowState.CurrentRows);
                            if (rows.Length != 0) {
                                rows[0]["Destination"] = row1data[0];
                                rows[0]["Type"] = row1data[3];
                                rows[0]["a"] = row1data[4];
                                rows[0]["b"] = row1data[5];
                                rows[0]["c"] = row1data[6];
                                rows[0]["ReinforcedBar"] = row1data[7];
                            }
                        }
                    }
                }
            } catch (Exception exp) {
                throw new ApplicationException(exp.Message + "(" + this.Name + ".AddRecord)");
            }
        }
        /// <summary>
        /// These five types are the choices shown in frmFixData; a stored Type outside this list is
        /// still shown in the grid unchanged.
        /// </summary>
        private string[] GetTypeList() {
            List<string> list = new List<string>();
            list.Add("直線");
            list.Add("曲げ下げ");
            list.Add("折り下げ");
            list.Add("曲げ上げ");
            list.Add("折り上げ");
            return list.ToArray();
        }

        /// <summary>
        /// Redraw is switched off while the grid is configured and switched back on in finally, so
        /// a failure does not leave the grid frozen. The empty filter shows all current rows sorted
        /// by Order.
        /// </summary>
        private void ShowTable() {
            try {
                this.fg.Redraw = false;

                string filterString = string.Empty;
                string sort = "Order";
                DataView view = new DataView(this.m_Table, filterString, sort, DataViewRowState.CurrentRows);
                this.fg.DataSource = view;

                this.fg.ShowCursor = false;                 // カーソルをグリッド上で表示するか？
                this.fg.ShowErrors = true;                  // エラーを表示するか？
                this.fg.HighLight = HighLightEnum.Always;   // 選択セルをハイライト表示する？
                this.fg.AllowAddNew = false;
                this.fg.AllowEditing = true;                // True:編集可能
                this.fg.AllowDelete = false;
                this.fg.AllowSorting = AllowSortingEnum.None;// ソート（並び変え）を可能にするか？
                // RestrictCols merging with only columns 1 and 2 enabled lets the two rows of each
                // end share a single merged Position cell and Destination cell.
                this.fg.AllowMerging = AllowMergingEnum.RestrictCols;

                this.fg.Cols[1].AllowMerging = true;
                this.fg.Cols[2].AllowMerging = true;
                // Keeps Position, Destination and Part visible when scrolling sideways.
                this.fg.Cols.Frozen = 3;
                // Buttons appear only on editable cells, and column 7 is the only editable one.
                this.fg.ShowButtons = ShowButtonsEnum.EditingOnly;

                this.fg[0, 1] = "位置";
                this.fg[0, 2] = "取合";
                this.fg[0, 3] = "部位";
                this.fg[0, 4] = "径";
                this.fg[0, 5] = "始端";
                this.fg[0, 6] = "終端";
                this.fg[0, 7] = "形式";
                this.fg[0, 8] = "a";
                this.fg[0, 9] = "b";
                this.fg[0, 10] = "c";
                this.fg[0, 11] = "補強筋";
                this.fg[0, 12] = "表示順";

                for (int c = 1; c < this.fg.Cols.Count; c++) {
                    this.fg.Cols[c].TextAlignFixed = TextAlignEnum.CenterCenter;
                    this.fg.Cols[c].TextAlign = TextAlignEnum.CenterCenter;
                    // Every column except Type (7) is made read-only, so changes can only come
                    // through the dialog.
                    if (c != 7) this.fg.Cols[c].AllowEditing = false;
                }

                this.fg.Cols[7].TextAlign = TextAlignEnum.LeftCenter;
                this.fg.Cols[8].TextAlign = TextAlignEnum.RightCenter;
                this.fg.Cols[9].TextAlign = TextAlignEnum.RightCenter;
                this.fg.Cols[10].TextAlign = TextAlignEnum.RightCenter;
                // The "..." combo list shows an ellipsis button instead of a drop-down, and
                // clicking it raises CellButtonClick.
                this.fg.Cols[7].ComboList = "...";

                // Column 0 is hidden by zero width, and Start, End and Order (5, 6, 12) are hidden
                // outright; they stay in the table but are not shown.
                this.fg.Cols[0].Width = 0;
                this.fg.Cols[1].Width = 50;
                this.fg.Cols[2].Width = 50;
                this.fg.Cols[3].Width = 50;
                this.fg.Cols[4].Width = 50;
                this.fg.Cols[5].Visible = false;
                this.fg.Cols[6].Visible = false;
                this.fg.Cols[7].Width = 80;
                this.fg.Cols[8].Width = 50;
                this.fg.Cols[9].Width = 50;
                this.fg.Cols[10].Width = 50;
                this.fg.Cols[11].Width = 50;
                this.fg.Cols[12].Visible = false;

                this.fg.Rows.MinSize = 19;

            } catch (Exception exp) {
                throw new ApplicationException(exp.Message + "(" + this.Name + ".ShowTable)");
            } finally {
                this.fg.Redraw = true;
            }
        }
        /// <summary>
        /// Disposes designer components only on explicit disposal, then defers to Form.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout: the grid fills the top area, and the update button is anchored
        /// bottom-right and starts disabled. Only the Load handler is wired here, and the rest are
        /// added by AddHandler.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFixBeam));
            this.fg = new SYRALIO.C1FlexGridEx();
            this.sts = new System.Windows.Forms.StatusStrip();
            this.sl = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnUpdate = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.fg)).BeginInit();
            this.sts.SuspendLayout();
            this.SuspendLayout();
            // 
            // fg
            // 
            this.fg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fg.ColumnInfo = "10,1,0,0,0,-1,Columns:";
            this.fg.Location = new System.Drawing.Point(5, 5);
            this.fg.Name = "fg";
            this.fg.Size = new System.Drawing.Size(485, 175);
            this.fg.StyleInfo = resources.GetString("fg.StyleInfo");
            this.fg.TabIndex = 14;
            // 
            // sts
            // 
            this.sts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sl});
            this.sts.Location = new System.Drawing.Point(0, 219);
            this.sts.Name = "sts";
            this.sts.Size = new System.Drawing.Size(494, 22);
            this.sts.SizingGrip = false;
            this.sts.TabIndex = 15;
            this.sts.Text = "statusStrip1";
            // 
            // sl
            // 
            this.sl.Name = "sl";
            this.sl.Size = new System.Drawing.Size(0, 17);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdate.Enabled = false;
            this.btnUpdate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnUpdate.Location = new System.Drawing.Point(415, 185);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(70, 25);
            this.btnUpdate.TabIndex = 104;
            this.btnUpdate.Text = "更新";
            // 
            // frmFixBeam
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 241);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.sts);
            this.Controls.Add(this.fg);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmFixBeam";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.frmFixBeam_Load);
            ((System.ComponentModel.ISupportInitialize)(this.fg)).EndInit();
            this.sts.ResumeLayout(false);
            this.sts.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
