/*
 * Edits how a column's main bars are fixed at its top and bottom, held as two rows in a DataTable
 * shown in a grid. The constructor builds the empty table, and setting Object reads the column's
 * section and fills the top and bottom rows from the joint lookup and from any FixTop or FixBottom
 * entries already in the object's Info. On Load the table is bound to the grid, and only after
 * that are the event handlers attached. A cell button opens a dialog whose accepted changes go
 * into the grid and enable the update button, which writes both rows back into Info as
 * comma-joined strings and redraws the drawing panels.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using SYRALIO;
using C1.Win.C1FlexGrid;

namespace RCD
{
    public partial class frmFixColumn : System.Windows.Forms.Form
    {
        /// <summary>
        /// Project model; the Object setter uses it, so the constructor must have set it before
        /// Object is assigned.
        /// </summary>
        private Rcd m_Rcd = null;
        /// <summary>
        /// Drawing panel passed to the joint lookup in AddRecord and redrawn after an update.
        /// </summary>
        private DrawingPanel m_Dp = null;
        /// <summary>
        /// Optional elevation window; when it is set, its panel is also redrawn after an update.
        /// </summary>
        private frmElevation m_FormElevation = null;
        /// <summary>
        /// Object being edited; its Info holds the FixTop and FixBottom strings that this form
        /// reads and writes.
        /// </summary>
        private PointObject m_Object = null;
        /// <summary>
        /// Section found for m_Object; AddRecord takes the bar size of its main bar from it.
        /// </summary>
        private SecColumn m_Sec = null;
        /// <summary>
        /// Two rows, top and bottom, whose string columns match grid columns 1 to 12 in order.
        /// </summary>
        private DataTable m_Table = null;
        /// <summary>
        /// Set when a dialog edit differs from what the row held, and cleared after an update.
        /// </summary>
        private bool m_Changed = false;

        // プロパティ

        public frmElevation FormElevation
        {
            set { m_FormElevation = value; }
        }

        /// <summary>
        /// Assigning an object reloads the table at once: the section is looked up, both rows are
        /// rebuilt and the title is set. Exceptions from AddRecord are not caught here and reach
        /// the caller.
        /// </summary>
        public PointObject Object
        {
            set
            {
                m_Object = value;
                m_Sec = m_Rcd.GetSecColumn(m_Object);
                AddRecord();
                this.Text = Application.ProductName + "：柱定着";
            }
        }

        // フォーム イベント

        public frmFixColumn(Rcd rcd, DrawingPanel dp)
        {
            // InitializeComponent only builds the controls; CreateTable runs here so that m_Table
            // exists before Object is set.
            InitializeComponent();
            m_Rcd = rcd;
            m_Dp = dp;
            CreateTable();
        }

        private void frmFixColumn_Load(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Errors from ShowTable come back wrapped with the method name and are shown as a
                // warning instead of closing the form.
                ShowTable();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Handlers are attached in finally, after binding, so the grid setup in ShowTable
                // does not raise them, and they are still wired if ShowTable fails.
                AddHandler();
                this.Cursor = Cursors.Default;
            }
        }

        // コントロールイベント

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                // PointObjectの情報を更新する
                m_Object.Info.Remove("FixTop");
                // Both keys are removed first, so an old entry cannot survive if a row is not
                // found below.
                m_Object.Info.Remove("FixBottom");
                // The filter on Position picks out the single top row.
                string filter = "Position = '上端'";
                DataRow[] rows = m_Table.Select(filter, string.Empty, DataViewRowState.CurrentRows);
                if (rows.Length > 0)
                {
                    DataRow row = rows[0];
                    string destination = row["Destination"].ToString();
                    string type = row["Type"].ToString();
                    string a = row["a"].ToString();
                    string b = row["b"].ToString();
                    string c = row["c"].ToString();
                    string stirrup = row["ReinforcedBar"].ToString();
                    // For example, Destination J1, Type 直線, a 10, b 20, c 30 and ReinforcedBar R1
                    // give "J1,Start,End,直線,10,20,30,R1". The fixed words Start and End fill
                    // fields 1 and 2, which AddRecord skips when reading back.
                    string info = destination + ",Start,End," + type + "," + a + ","
                        + b + "," + c + "," + stirrup;
                    m_Object.Info.Set("FixTop", info);
                }
                // Same steps for the bottom row, stored under FixBottom.
                filter = "Position = '下端'";
                rows = m_Table.Select(filter, string.Empty, DataViewRowState.CurrentRows);
                if (rows.Length > 0)
                {
                    DataRow row = rows[0];
                    string destination = row["Destination"].ToString();
                    string type = row["Type"].ToString();
                    string a = row["a"].ToString();
                    string b = row["b"].ToString();
                    string c = row["c"].ToString();
                    string stirrup = row["ReinforcedBar"].ToString();
                    string info = destination + ",Start,End," + type + "," + a + ","
                        + b + "," + c + "," + stirrup;
                    m_Object.Info.Set("FixBottom", info);
                }
                // Both panels redraw so the drawings reflect the new Info; the elevation panel is
                // redrawn only if an elevation form was given.
                m_Dp.Refresh();
                if (m_FormElevation != null) m_FormElevation.Dp.Refresh();
                m_Changed = false;
                // Marks the model's columns as changed.
                m_Rcd.ColumnChanged = true;
                // The button stays disabled until the next dialog edit that changes a value.
                btnUpdate.Enabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void fg_MouseMove(object sender, MouseEventArgs e)
        {
            // MouseCol is the grid column under the pointer. Columns 1 to 11 match the header text
            // set in ShowTable, and any other value clears the status text.
            switch (fg.MouseCol)
            {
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

        private void fg_MouseLeave(object sender, EventArgs e)
        {
            sl.Text = string.Empty;
        }

        private void fg_CellButtonClick(object sender, RowColEventArgs e)
        {
            frmFixData form = null;
            try
            {
                // The current values are kept as strings so they can be compared with the dialog's
                // values after it closes.
                string type = fg[e.Row, "Type"].ToString();
                string a = fg[e.Row, "a"].ToString();
                string b = fg[e.Row, "b"].ToString();
                string c = fg[e.Row, "c"].ToString();
                string reinforcedBar = fg[e.Row, "ReinforcedBar"].ToString();
                // The dialog gets the fixing types from GetTypeList, together with the row's
                // read-only context: joint, position and bar size.
                form = new frmFixData("柱", false);
                form.TypeList = GetTypeList();
                form.Destination = fg[e.Row, "Destination"].ToString();
                form.Position = fg[e.Row, "Position"].ToString();
                form.Bar = fg[e.Row, "Bar"].ToString();
                form.Type = type;
                form.a = a;
                form.b = b;
                form.c = c;
                form.ReinforcedBar = reinforcedBar;
                // ShowDialog blocks until the dialog closes; Cancel being false means the user
                // accepted it.
                form.ShowDialog();
                if (form.Cancel == false)
                {
                    // The grid is bound to a view of m_Table, so these writes reach the rows that
                    // btnUpdate_Click reads.
                    fg[e.Row, "Type"] = form.Type;
                    fg[e.Row, "a"] = form.a;
                    fg[e.Row, "b"] = form.b;
                    fg[e.Row, "c"] = form.c;
                    fg[e.Row, "ReinforcedBar"] = form.ReinforcedBar;
                    // Update is enabled only when at least one value really changed. An accepted
                    // dialog with no change leaves the button as it was.
                    if (type != form.Type
                        || a != form.a
                        || b != form.b
                        || c != form.c
                        || reinforcedBar != form.ReinforcedBar)
                    {
                        m_Changed = true;
                        btnUpdate.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // The dialog is disposed whether it closed normally or an exception was raised.
                if (form != null) form.Dispose();
            }
        }

        /// <summary>
        /// Called once from Load. Calling it again would attach each handler twice, so each would
        /// run twice per event.
        /// </summary>
        private void AddHandler()
        {
            btnUpdate.Click += btnUpdate_Click;
            fg.MouseMove += fg_MouseMove;
            fg.MouseLeave += fg_MouseLeave;
            fg.CellButtonClick += fg_CellButtonClick;
        }

        private void CreateTable()
        {
            DataColumn column = null;
            try
            {
                // Column order here sets the grid column order after binding: Position becomes
                // grid column 1 and Order column 12, which ShowTable and fg_MouseMove rely on.
                m_Table = new DataTable();
                column = new DataColumn("Position", typeof(string));
                m_Table.Columns.Add(column);
                column = new DataColumn("Destination", typeof(string));
                m_Table.Columns.Add(column);
                column = new DataColumn("Part", typeof(string));
                m_Table.Columns.Add(column);
                column = new DataColumn("Bar", typeof(string));
                m_Table.Columns.Add(column);
                column = new DataColumn("Start", typeof(string));
                m_Table.Columns.Add(column);
                column = new DataColumn("End", typeof(string));
                m_Table.Columns.Add(column);
                column = new DataColumn("Type", typeof(string));
                m_Table.Columns.Add(column);
                column = new DataColumn("a", typeof(string));
                m_Table.Columns.Add(column);
                column = new DataColumn("b", typeof(string));
                m_Table.Columns.Add(column);
                column = new DataColumn("c", typeof(string));
                m_Table.Columns.Add(column);
                column = new DataColumn("ReinforcedBar", typeof(string));
                m_Table.Columns.Add(column);
                column = new DataColumn("Order", typeof(string));
                m_Table.Columns.Add(column);
            }
            catch (Exception ex)
            {
                // Errors are rethrown with the form and method name appended, the same pattern
                // that AddRecord and ShowTable use.
                throw new ApplicationException(ex.Message + "(" + this.Name + ".CreateTable)");
            }
            finally
            {
                if (column != null) column.Dispose();
            }
        }

        private void AddRecord()
        {
            try
            {
                // Clearing first lets the Object setter run more than once without piling up rows.
                m_Table.Clear();
                // Both rows show the bar size of the section's main bar.
                Rebar rebar = m_Sec.GetMainBar(true);
                string bar = rebar.Bar;
                DataRow row = m_Table.NewRow();
                row["Position"] = "上端";
                // The last argument picks the joint: false for the top end and true for the
                // bottom.
                row["Destination"] = m_Rcd.GetColumnJoint(m_Dp, m_Object, false);
                row["Part"] = string.Empty;
                row["Bar"] = bar;
                // Order values 01 and 02 keep the top row before the bottom row, both in the
                // sorted Select below and in ShowTable's view.
                row["Order"] = "01";
                m_Table.Rows.Add(row);
                row = m_Table.NewRow();
                row["Position"] = "下端";
                row["Destination"] = m_Rcd.GetColumnJoint(m_Dp, m_Object, true);
                row["Part"] = string.Empty;
                row["Bar"] = bar;
                row["Order"] = "02";
                m_Table.Rows.Add(row);
                string[] keys = new string[] { "FixTop", "FixBottom" };
                for (int i = 0; i < keys.Length; i++)
                {
                    string key = keys[i];
                    if (m_Object.Info.ContainsKey(key))
                    {
                        // Info may hold several entries separated by '|'. Each one is written into
                        // the same row, so the last entry wins.
                        string[] infoList = m_Object.Info[key].ToString().Split('|');
                        for (int j = 0; j < infoList.Length; j++)
                        {
                            // Fields 0 and 3 to 7 are read back; fields 1 and 2 hold the Start and
                            // End words written by btnUpdate_Click. An entry with fewer than eight
                            // fields throws and is rethrown below.
                            string[] infoArray = infoList[j].Split(',');
                            string posiFilter = string.Empty;
                            if (key == "FixTop") posiFilter = "Position = '上端'";
                            else posiFilter = "Position = '下端'";
                            DataRow[] drs = m_Table.Select(posiFilter, "Order", DataViewRowState.CurrentRows);
                            if (drs.Length > 0)
                            {
                                // The stored Destination replaces the joint computed above.
                                drs[0]["Destination"] = infoArray[0];
                                drs[0]["Type"] = infoArray[3];
                                drs[0]["a"] = infoArray[4];
                                drs[0]["b"] = infoArray[5];
                                drs[0]["c"] = infoArray[6];
                                drs[0]["ReinforcedBar"] = infoArray[7];
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message + "(" + this.Name + ".AddRecord)");
            }
        }

        /// <summary>
        /// The three fixing types offered in the dialog, a fixed list not read from the model.
        /// </summary>
        private string[] GetTypeList()
        {
            List<string> o = new List<string>();
            o.Add("直線");
            o.Add("外曲げ");
            o.Add("フック");
            return o.ToArray();
        }

        private void ShowTable()
        {
            try
            {
                // Redraw stays off while the grid is configured and is turned back on in finally,
                // even on error.
                fg.Redraw = false;
                string filter = string.Empty;
                string sort = "Order";
                // An empty filter keeps both rows, and sorting by Order puts the top row first.
                DataView view = new DataView(m_Table, filter, sort, DataViewRowState.CurrentRows);
                fg.DataSource = view;
                // フォーカス表示の制御
                fg.ShowCursor = false;
                fg.ShowErrors = true;
                // フォーカスしたときの背景色制御
                fg.HighLight = HighLightEnum.WithFocus;
                // ユーザによる行の挿入の制御
                fg.AllowAddNew = false;
                // ユーザによる編集の制御
                fg.AllowEditing = true;
                // ユーザによる行削除の制御
                fg.AllowDelete = false;
                // ユーザによるソートの制御
                fg.AllowSorting = AllowSortingEnum.None;
                // セルの結合
                fg.AllowMerging = AllowMergingEnum.RestrictCols;
                // With RestrictCols, only columns 1 and 2 (Position and Destination) merge equal
                // neighbouring cells.
                fg.Cols[1].AllowMerging = true;
                fg.Cols[2].AllowMerging = true;
                // The first three columns stay in place while the grid scrolls sideways.
                fg.Cols.Frozen = 3;
                // セルボタンを表示する
                fg.ShowButtons = ShowButtonsEnum.Always;

                fg[0, 1] = "位置";
                fg[0, 2] = "取合";
                fg[0, 3] = "部位";
                fg[0, 4] = "径";
                fg[0, 5] = "始端";
                fg[0, 6] = "終端";
                fg[0, 7] = "形式";
                fg[0, 8] = "a";
                fg[0, 9] = "b";
                fg[0, 10] = "c";
                fg[0, 11] = "補強筋";
                fg[0, 12] = "表示順";
                // Column 0 is skipped. Every data column except 7 is read-only, so column 7 (Type)
                // is the only editable cell that shows the button.
                for (int i = 1; i < fg.Cols.Count; i++)
                {
                    fg.Cols[i].TextAlignFixed = TextAlignEnum.CenterCenter;
                    fg.Cols[i].TextAlign = TextAlignEnum.CenterCenter;
                    if (i != 7) fg.Cols[i].AllowEditing = false;
                }
                fg.Cols[7].TextAlign = TextAlignEnum.LeftCenter;
                fg.Cols[8].TextAlign = TextAlignEnum.RightCenter;
                fg.Cols[9].TextAlign = TextAlignEnum.RightCenter;
                fg.Cols[10].TextAlign = TextAlignEnum.RightCenter;
                // The "..." combo list makes column 7 show a cell button that raises
                // CellButtonClick instead of opening a dropdown.
                fg.Cols[7].ComboList = "...";
                // Width 0 hides the row header column; Start, End and Order are hidden below
                // because they are not edited here.
                fg.Cols[0].Width = 0;
                fg.Cols[1].Width = 50;
                fg.Cols[2].Width = 50;
                fg.Cols[3].Width = 50;
                fg.Cols[4].Width = 50;
                fg.Cols[5].Visible = false;
                fg.Cols[6].Visible = false;
                fg.Cols[7].Width = 80;
                fg.Cols[8].Width = 50;
                fg.Cols[9].Width = 50;
                fg.Cols[10].Width = 50;
                fg.Cols[11].Width = 50;
                fg.Cols[12].Visible = false;
                fg.Rows.MinSize = 19;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message + "(" + this.Name + ".ShowTable)");
            }
            finally
            {
                fg.Redraw = true;
            }
        }
    }
}
