/*
 * Shows a dialog for bulk-setting either concrete strength (Fc) per floor or rebar steel grades
 * per bar diameter for one structural member; the target string given to the constructor picks
 * which. The constructor builds a DataTable whose columns depend on the target. Choosing a member
 * in cboPart (also forced once during Load) refills that table from the Rcd object and rebinds it
 * to the grid with headers and column widths to match. The bulk button overwrites every row, the
 * link labels set or clear the Select column, and OK closes the form with Cancel set to false.
 * After closing, the caller reads Cancel and Part, then GetFc or GetStrength, which return only
 * the rows still checked.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace RCD
{
    /// <summary>
    /// frmSetFcStrength の概要の説明です。
    /// </summary>
    public class frmSetFcStrength : System.Windows.Forms.Form
    {
        #region フィールド        -----------------------------------------------
        /// <summary>
        /// Grid that shows m_Table through a DataView. Its column 0 is the fixed column, so table
        /// column n appears as grid column n + 1.
        /// </summary>
        private SYRALIO.C1FlexGridEx fg;
        /// <summary>
        /// Model the rows come from: floor list, current Fc per floor, and bars used per member,
        /// plus default grades.
        /// </summary>
        private Rcd m_Rcd = null;
        /// <summary>
        /// Chooses the table layout and the texts. Compared as "FC" exactly in Load and
        /// fg_MouseMove, and after ToUpper elsewhere.
        /// </summary>
        private string m_Target = string.Empty;
        /// <summary>
        /// Working table. It is created once by CreateTable and cleared and refilled on every
        /// member change, so edits made for one member are lost when another is chosen.
        /// </summary>
        private DataTable m_Table = null;
        /// <summary>
        /// Starts true and is set to false only by a successful OK, so closing by the title bar,
        /// Esc or Cancel all report a cancel.
        /// </summary>
        private bool m_Cancel = true;
        private System.Windows.Forms.Label lblPart;
        private System.Windows.Forms.ComboBox cboPart;
        private System.Windows.Forms.Label lblPrompt;

        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Shows the bulk-input validation icon next to cboBulk. It is cleared at the start of each
        /// bulk click.
        /// </summary>
        private System.Windows.Forms.ErrorProvider err;
        private System.Windows.Forms.StatusStrip sts;
        /// <summary>
        /// Single status label that the mouse-enter and mouse-move handlers write hint text into.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel sl;
        private System.Windows.Forms.Button btnBulk;
        private System.Windows.Forms.LinkLabel lnkCheckOff;
        private System.Windows.Forms.LinkLabel lnkCheckOn;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.ComboBox cboBulk;
        #endregion

        #region コンストラクタ    -----------------------------------------------
        /// <summary>
        /// The target is fixed for the form's lifetime. The table schema is built here, before Load
        /// runs, so the first member change already has columns to fill.
        /// </summary>
        public frmSetFcStrength(Rcd rcd, string target)
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();

            // Held by reference and only read here: rows are loaded from it, but results go back
            // through GetFc or GetStrength.
            m_Rcd = rcd;
            m_Target = target;

            CreateTable();
        }
        #endregion

        #region プロパティ        -----------------------------------------------
        /// <summary>
        /// True unless OK was pressed and Check passed; read it before calling GetFc or
        /// GetStrength.
        /// </summary>
        public bool Cancel
        {
            get { return m_Cancel; }
        }

        /// <summary>
        /// Member name as shown in cboPart. The combo is a DropDownList, so this is one of its five
        /// items, or empty if nothing is selected.
        /// </summary>
        public string Part
        {
            get { return this.cboPart.Text; }
        }
        #endregion

        // ////////////////////////////////////////////////////////////////////////////////////
        // Fc取得
        // 返値 List<string[]> 階, Fc
        // ////////////////////////////////////////////////////////////////////////////////////
        public List<string[]> GetFc()
        {
            try
            {
                // Builds one {Floor, Fc} pair per checked row, in table order (floors descending).
                // For example, three rows with the middle one unchecked give a list of two arrays.
                List<String[]> list = new List<String[]>();
                for (int i = 0; i < m_Table.Rows.Count; i++)
                {
                    DataRow row = m_Table.Rows[i];
                    // Every row gets true from the Select column default, so unchecked rows come
                    // only from grid edits or lnkCheckOff.
                    bool bSelect = Convert.ToBoolean(row["Select"]);
                    if (bSelect)
                    {
                        string[] items = new string[2];
                        /////////////////////////////////////////////
                        items[0] = row["Floor"].ToString();
                        // A null Fc cell yields an empty string here, because DBNull.ToString
                        // returns "".
                        items[1] = row["Fc"].ToString();
                        /////////////////////////////////////////////
                        list.Add(items);
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                // Rewraps any failure as ApplicationException carrying only the message; the
                // original type and stack trace are dropped.
                throw new ApplicationException(ex.Message);
            }
        }

        // ////////////////////////////////////////////////////////////////////////////////////
        // 鋼種取得
        // 返値 List<string[]> 径, 鋼種1, 鋼種2, 鋼種3, 鋼種4
        // ////////////////////////////////////////////////////////////////////////////////////
        public List<string[]> GetStrength()
        {
            try
            {
                // Builds one {Bar, Strength1..Strength4} array per checked row. All four strengths
                // are returned even when the grid hides some columns for the current member.
                List<String[]> list = new List<String[]>();
                for (int i = 0; i < m_Table.Rows.Count; i++)
                {
                    DataRow row = m_Table.Rows[i];
                    bool bSelect = Convert.ToBoolean(row["Select"]);
                    if (bSelect)
                    {
                        // Cells never edited or bulk-filled are DBNull, so their entries come out
                        // as empty strings.
                        string[] items = new string[5];
                        /////////////////////////////////////////////
                        items[0] = row["Bar"].ToString();
                        items[1] = row["Strength1"].ToString();
                        items[2] = row["Strength2"].ToString();
                        items[3] = row["Strength3"].ToString();
                        items[4] = row["Strength4"].ToString();
                        /////////////////////////////////////////////
                        list.Add(items);
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                // Same rewrap as GetFc: only the message survives.
                throw new ApplicationException(ex.Message);
            }
        }

        #region イベント          -----------------------------------------------
        // ////////////////////////////////////////////////////////////////////////////////////
        // ロード
        // ////////////////////////////////////////////////////////////////////////////////////
        private void frmSetFcStrength_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Caption joins the product name with the target text, so it reads differently for
                // FC and steel modes.
                this.Text = Application.ProductName + "：" + m_Target + "一括設定";
                
                // Exact, case-sensitive comparison: any other target, including "fc", gets the
                // steel-grade prompt.
                if (m_Target == "FC") this.lblPrompt.Text = "Fcを設定してOKﾎﾞﾀﾝをｸﾘｯｸして下さい。";
                else this.lblPrompt.Text = "鋼種を設定してOKﾎﾞﾀﾝをｸﾘｯｸして下さい。";
                // The combo is a DropDownList, so assigning Text that matches an item selects that
                // item. Column members are shown first.
                this.cboPart.Text = "柱";
                // Called directly because AddHandler has not run yet, so the SelectedIndexChanged
                // raised by the line above reaches no handler. This is the only load of the table
                // at startup.
                this.cboPart_SelectedIndexChanged(this, System.EventArgs.Empty);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Runs in finally, so the handlers are attached even if the initial load showed an
                // error. That way a later member change can still retry it.
                AddHandler();
            }
        }

        // ////////////////////////////////////////////////////////////////////////////////////
        // コントロールマウスエンター
        // ////////////////////////////////////////////////////////////////////////////////////
        private void Control_MouseEnter(object sender, System.EventArgs e)
        {
            // Only controls wired in AddHandler reach here. The switch keys on designer names, so
            // renaming a control silently drops its hint into the default branch.
            Control ctrl = (Control)sender;
            switch (ctrl.Name)
            {
                case "cboPart":
                    this.sl.Text = "部材を選択します。";
                    break;
                case "btnBulk":
                    // Hints embed m_Target, so the wording follows whichever mode the form was
                    // opened in.
                    this.sl.Text = m_Target + "を一括でｾｯﾄします。";
                    break;
                case "cboBulk":
                    this.sl.Text = m_Target + "を選択します。";
                    break;
                case "lnkCheckOn":
                    this.sl.Text = "全ての適用列にﾁｪｯｸを入れます。";
                    break;
                case "lnkCheckOff":
                    this.sl.Text = "全ての適用列のﾁｪｯｸをはずします。";
                    break;
                case "btnOk":
                    this.sl.Text = "指定した部材に" + m_Target + "をｾｯﾄします。";
                    break;
                case "btnCancel":
                    this.sl.Text = "ｷｬﾝｾﾙしてﾒﾆｭｰを閉じます。";
                    break;
                default:
                    this.sl.Text = string.Empty;
                    break;
            }
        }

        // ////////////////////////////////////////////////////////////////////////////////////
        // コントロールマウスリーブ
        // ////////////////////////////////////////////////////////////////////////////////////
        private void Control_MouseLeave(object sender, System.EventArgs e)
        {
            // Shared by every control wired in AddHandler; any leave simply blanks the status
            // label.
            sl.Text = string.Empty;
        }

        // ////////////////////////////////////////////////////////////////////////////////////
        // 部材が変わった
        // ////////////////////////////////////////////////////////////////////////////////////
        private void cboPart_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Reloads rows for the newly chosen member and then rebinds the grid. The rebind
                // is needed because ShowFcTable and ShowStrengthTable also rewrite headers and
                // column visibility.
                if (m_Target.ToUpper() == "FC")
                {
                    AddFcRecord(this.cboPart.Text);
                    ShowFcTable();
                }
                else
                {
                    // The steel branch of btnBulk_Click never reads cboBulk, so the combo is
                    // disabled in that mode.
                    this.cboBulk.Enabled = false;
                    // Refills bars only; the grade columns start empty for every member change.
                    AddStrengthRecord(this.cboPart.Text);
                    ShowStrengthTable();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        // ////////////////////////////////////////////////////////////////////////////////////
        // 一括入力ボタン
        // ////////////////////////////////////////////////////////////////////////////////////
        private void btnBulk_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Removes icons left by an earlier rejected bulk input before validating again.
                Rcd.ClearErrIcon(err, this);
                if (m_Target.ToUpper() == "FC")
                {
                    // Accepts any text that contains uppercase "FC" anywhere, because cboBulk is
                    // editable. "FC24" passes; "fc24" and "24" are rejected with an error icon and
                    // no change.
                    if (this.cboBulk.Text.IndexOf("FC") == -1)
                    {
                        err.SetError(this.cboBulk, "「FC」から始まる設計規準強度を入力して下さい。");
                        return;
                    }

                    DialogResult result
                        = MessageBox.Show("FCを一括でｾｯﾄします。よろしいですか？",
                        Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                    if (result == DialogResult.OK)
                    {
                        // Writes the value to every row, checked or not. The Select column only
                        // matters later, in GetFc.
                        for (int i = 0; i < m_Table.Rows.Count; i++)
                        {
                            DataRow row = m_Table.Rows[i];
                            row["Fc"] = this.cboBulk.Text;
                        }
                    }
                }
                else
                {
                    DialogResult result
                        = MessageBox.Show("径に応じたﾃﾞﾌｫﾙﾄ鋼種をｾｯﾄします。よろしいですか？",
                        Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                    if (result == DialogResult.OK)
                    {
                        for (int i = 0; i < m_Table.Rows.Count; i++)
                        {
                            DataRow row = m_Table.Rows[i];
                            // Each row gets the default grade for its own diameter, copied into
                            // all four strength columns, including columns the grid hides for this
                            // member.
                            string bar = row["Bar"].ToString();
                            // Lookup is static on Rcd, keyed by the bar string as loaded from
                            // GetUsedBars.
                            string strength = Rcd.GetDefaultBarStrength(bar);
                            row["Strength1"] = strength;
                            row["Strength2"] = strength;
                            row["Strength3"] = strength;
                            row["Strength4"] = strength;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        // ////////////////////////////////////////////////////////////////////////////////////
        // チェックオンリンクラベルクリック
        // ////////////////////////////////////////////////////////////////////////////////////
        private void lnkCheckOn_Click(object sender, System.EventArgs e)
        {
            // Writes go to m_Table. The grid is bound through a DataView over it, so the
            // checkboxes update without a rebind.
            for (int i = 0; i < this.m_Table.Rows.Count; i++)
            {
                DataRow row = m_Table.Rows[i];
                row["Select"] = true;
            }
        }

        // ////////////////////////////////////////////////////////////////////////////////////
        // チェックオフリンクラベルクリック
        // ////////////////////////////////////////////////////////////////////////////////////
        private void lnkCheckOff_Click(object sender, System.EventArgs e)
        {
            // Clears every Select cell; GetFc and GetStrength then return an empty list.
            for (int i = 0; i < this.m_Table.Rows.Count; i++)
            {
                DataRow row = m_Table.Rows[i];
                row["Select"] = false;
            }
        }

        // ////////////////////////////////////////////////////////////////////////////////////
        // OKボタン
        // ////////////////////////////////////////////////////////////////////////////////////
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            // On failure the dialog stays open and m_Cancel keeps its value.
            if (Check() == false)
            {
                MessageBox.Show("設定に不備があります。", 
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // Must be set before Close so the caller, reading Cancel after the dialog returns,
                // sees a confirmed result.
                m_Cancel = false;
                this.Close();
            }
        }

        // ////////////////////////////////////////////////////////////////////////////////////
        // キャンセルボタン
        // ////////////////////////////////////////////////////////////////////////////////////
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Leaves m_Cancel true. The button also has DialogResult set to Cancel in the
            // designer.
            this.Close();
        }

        // ////////////////////////////////////////////////////////////////////////////////////
        // Gridマウスムーブ
        // ////////////////////////////////////////////////////////////////////////////////////
        private void fg_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Exact "FC" test, like Load; the column numbers below follow the layout CreateTable
            // built for that mode.
            if (m_Target == "FC")
            {
                // MouseCol is the grid column under the pointer. 1 = Floor, 2 = Fc, 3 = Select,
                // matching table columns 0 to 2 shifted by the fixed column.
                switch (this.fg.MouseCol)
                {
                    case 1:
                        this.sl.Text = "階を示します。";
                        break;
                    case 2:
                        this.sl.Text = "Fcを「FC**」の形式で入力します。";
                        break;
                    case 3:
                        this.sl.Text = m_Target + "をｾｯﾄする階にﾁｪｯｸを入れます。";
                        break;
                    default:
                        this.sl.Text = string.Empty;
                        break;
                }
            }
            else
            {
                // Steel layout: 1 = Bar, 2 to 5 = the four grade columns, 6 = Select.
                switch (this.fg.MouseCol)
                {
                    case 1:
                        this.sl.Text = "使用している鉄筋径を示します。";
                        break;
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                        this.sl.Text = "鋼種を選択します。";
                        break;
                    case 6:
                        this.sl.Text = "鋼種をｾｯﾄする鉄筋径にﾁｪｯｸを入れます。";
                        break;
                    default:
                        this.sl.Text = string.Empty;
                        break;
                }
            }
        }

        // ////////////////////////////////////////////////////////////////////////////////////
        // Gridマウスリーブ
        // ////////////////////////////////////////////////////////////////////////////////////
        private void fg_MouseLeave(object sender, System.EventArgs e)
        {
            // The grid has its own leave handler because it is wired separately from the controls
            // above.
            sl.Text = string.Empty;
        }
        #endregion

        #region メソッド          -----------------------------------------------
        // ////////////////////////////////////////////////////////////////////////////////////
        // ハンドラ追加
        // ////////////////////////////////////////////////////////////////////////////////////
        private void AddHandler()
        {
            // ステータス表示時にマウスが入ると表示させるため、全Controlにハンドラを追加
            cboPart.MouseEnter += new EventHandler(Control_MouseEnter);
            btnBulk.MouseEnter += new EventHandler(Control_MouseEnter);
            cboBulk.MouseEnter += new EventHandler(Control_MouseEnter);
            lnkCheckOn.MouseEnter += new EventHandler(Control_MouseEnter);
            lnkCheckOff.MouseEnter += new EventHandler(Control_MouseEnter);
            btnOk.MouseEnter += new EventHandler(Control_MouseEnter);
            btnCancel.MouseEnter += new EventHandler(Control_MouseEnter);

            // ステータスが消えるように追加
            cboPart.MouseLeave += new EventHandler(Control_MouseLeave);
            btnBulk.MouseLeave += new EventHandler(Control_MouseLeave);
            cboBulk.MouseLeave += new EventHandler(Control_MouseLeave);
            lnkCheckOn.MouseLeave += new EventHandler(Control_MouseLeave);
            lnkCheckOff.MouseLeave += new EventHandler(Control_MouseLeave);
            btnOk.MouseLeave += new EventHandler(Control_MouseLeave);
            btnCancel.MouseLeave += new EventHandler(Control_MouseLeave);

            // イベントでの命令
            cboPart.SelectedIndexChanged += new EventHandler(cboPart_SelectedIndexChanged);
            // Each subscription is added once per form. Calling AddHandler a second time would
            // make every handler fire twice per event.
            btnBulk.Click += new EventHandler(btnBulk_Click);
            lnkCheckOn.Click += new EventHandler(lnkCheckOn_Click);
            lnkCheckOff.Click += new EventHandler(lnkCheckOff_Click);
            btnOk.Click += new EventHandler(btnOk_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);

            // The grid needs MouseMove rather than MouseEnter, since its hint depends on the
            // column under the pointer.
            this.fg.MouseMove += new MouseEventHandler(fg_MouseMove);
            this.fg.MouseLeave += new EventHandler(fg_MouseLeave);
        }

        // ////////////////////////////////////////////////////////////////////////////////////
        // データテーブル定義
        // ////////////////////////////////////////////////////////////////////////////////////
        private void CreateTable()
        {
            DataColumn col = null;
            try
            {
                // Column order here fixes the grid column indexes that the Show methods,
                // fg_MouseMove and GetFc/GetStrength rely on. Reordering or inserting columns
                // shifts all of them.
                this.m_Table = new DataTable();

                if (m_Target.ToUpper() == "FC")
                {
                    // 階
                    col = new DataColumn("Floor", typeof(string));
                    this.m_Table.Columns.Add(col);

                    // Fc
                    col = new DataColumn("Fc", typeof(string));
                    this.m_Table.Columns.Add(col);

                    // チェック
                    col = new DataColumn("Select", typeof(bool));
                    // New rows start checked, so every row loaded by AddFcRecord counts as
                    // selected until the user clears it.
                    col.DefaultValue = true;
                    this.m_Table.Columns.Add(col);
                }
                else
                {
                    // 径
                    col = new DataColumn("Bar", typeof(string));
                    this.m_Table.Columns.Add(col);

                    // 鋼種1
                    col = new DataColumn("Strength1", typeof(string));
                    this.m_Table.Columns.Add(col);

                    // 鋼種2
                    col = new DataColumn("Strength2", typeof(string));
                    this.m_Table.Columns.Add(col);

                    // 鋼種3
                    col = new DataColumn("Strength3", typeof(string));
                    this.m_Table.Columns.Add(col);

                    // 鋼種4
                    col = new DataColumn("Strength4", typeof(string));
                    this.m_Table.Columns.Add(col);

                    // チェック
                    col = new DataColumn("Select", typeof(bool));
                    // Same default for steel rows; the Select column is last in both layouts.
                    col.DefaultValue = true;
                    this.m_Table.Columns.Add(col);
                }
            }
            catch (Exception ex)
            {
                // Message-only rewrap, like the other table helpers.
                throw new ApplicationException(ex.Message);
            }
        }

        // ////////////////////////////////////////////////////////////////////////////////////
        // データテーブルにFcレコードを追加
        // ////////////////////////////////////////////////////////////////////////////////////
        void AddFcRecord(string part)
        {
            try
            {
                // Drops the previous member's rows, including any user edits and unchecked marks.
                this.m_Table.Rows.Clear();
                // Floors arrive in descending order, and that order is kept in the grid and in
                // GetFc's result.
                List<String> floorList = m_Rcd.GetFloorList(SortOrder.Descending);
                for (int i = 0; i < floorList.Count; i++)
                {
                    DataRow row = m_Table.NewRow();
                    row["Floor"] = floorList[i]; // 階
                    // Pre-fills the current Fc of this member on this floor, so an untouched row
                    // returns its existing value.
                    row["Fc"] = m_Rcd.GetFc(part, floorList[i]); // Fc
                    m_Table.Rows.Add(row);
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        // ////////////////////////////////////////////////////////////////////////////////////
        // データテーブルに鋼種レコードを追加
        // ////////////////////////////////////////////////////////////////////////////////////
        void AddStrengthRecord(string part)
        {
            try
            {
                // Clears earlier rows before loading the bars for the new member.
                this.m_Table.Rows.Clear();

                // An empty array leaves the table with no rows; the grid still shows headers, and
                // GetStrength returns an empty list.
                string[] bars = m_Rcd.GetUsedBars(part);
                for (int i = 0; i < bars.Length; i++)
                {
                    DataRow row = m_Table.NewRow();
                    row["Bar"] = bars[i]; // 径
                    // Only Bar is set; the four grade cells stay DBNull until bulk input or grid
                    // editing.
                    m_Table.Rows.Add(row);
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        // ////////////////////////////////////////////////////////////////////////////////////
        // Fc一覧表示
        // ////////////////////////////////////////////////////////////////////////////////////
        private void ShowFcTable()
        {
            try
            {
                // レンダリング抑止
                this.fg.Redraw = false;

                // No filter, no sort, and CurrentRows: the view shows every live row in the order
                // it was added.
                string filter = string.Empty; // フィルタ
                string sort = "";       // ソート
                DataView view = new DataView(this.m_Table, filter, sort, DataViewRowState.CurrentRows);

                // グリッドにバインド
                this.fg.DataSource = view;

                // グリッド属性
                this.fg.ShowCursor = false;  // これをしないとEdittinggが有効にならない
                this.fg.ShowErrors = true;        // エラー表示判定を印す
                this.fg.HighLight = HighLightEnum.WithFocus; // ﾊｲﾗｲﾄ
                this.fg.AllowAddNew = false;   // True:AllowEdittinngも有効
                this.fg.AllowEditing = true;
                this.fg.AllowDelete = false;   // True:AllowEdittinngも有効
                this.fg.AllowSorting = AllowSortingEnum.None;

                // フォーマット ----------------------------------------------------------
                // 固定行、固定列の値は、マージ属性などの影響で手入力しないと消えず、ややっこしいので
                // ここで設定をしている。バインド直後にすべきか･･･

                // 列属性
                this.fg.Cols[0].Width = 0;     // キー
                // Index 0 is the fixed column, given zero width so only the data columns show.
                this.fg.Cols[1].Width = 70;    // 階
                this.fg.Cols[2].Width = 70;    // Fc
                this.fg.Cols[3].Width = 50;    // チェックボックス

                // ヘッダ
                this.fg[0, 1] = "階";
                // Header text goes into fixed row 0, with column indexes matching the schema
                // order.
                this.fg[0, 2] = "Fc";
                this.fg[0, 3] = "適用";

                // グリッド属性ここまで ------------------------------------------------
                for (int i = 1; i < this.fg.Cols.Count; i++)
                {
                    // Starts at 1 so the zero-width fixed column is skipped; both the header and
                    // data cells are centered.
                    this.fg.Cols[i].TextAlignFixed = TextAlignEnum.CenterCenter;
                    this.fg.Cols[i].TextAlign = TextAlignEnum.CenterCenter;

                }
                // Minimum row height is 19 pixels for all rows.
                this.fg.Rows.MinSize = 19;
            }
            catch (Exception ex)
            {
                // Appends the form name and a method tag to the message so the caller's message
                // box shows where it failed.
                throw new ApplicationException(ex.Message + "(" + this.Name + ".ShowFcTable)");
            }
            finally
            {
                // レンダリング再開
                this.fg.Redraw = true;
            }
        }

        // ////////////////////////////////////////////////////////////////////////////////////
        // 鋼種一覧表示
        // ////////////////////////////////////////////////////////////////////////////////////
        private void ShowStrengthTable()
        {
            try
            {
                // レンダリング抑止
                this.fg.Redraw = false;

                // パーツの取得
                string part = this.cboPart.Text;
                // Empty filter and sort, as in ShowFcTable; only the column layout below differs.
                string filter = string.Empty; // フィルタ
                string sort = "";       // ソート
                DataView view = new DataView(this.m_Table, filter, sort, DataViewRowState.CurrentRows);

                // グリッドにバインド
                this.fg.DataSource = view;

                // グリッド属性
                this.fg.ShowCursor = false;  // これをしないとEdittinggが有効にならない
                this.fg.ShowErrors = true;        // エラー表示判定を印す
                this.fg.HighLight = HighLightEnum.WithFocus; // ﾊｲﾗｲﾄ
                this.fg.AllowAddNew = false;   // True:AllowEdittinngも有効
                this.fg.AllowEditing = true;
                this.fg.AllowDelete = false;   // True:AllowEdittinngも有効
                this.fg.AllowSorting = AllowSortingEnum.None;

                // 列属性
                this.fg.Cols[0].Width = 0;     // キー
                // Columns 1 to 6 map to Bar, Strength1 to Strength4 and Select.
                this.fg.Cols[1].Width = 60;    // 径
                this.fg.Cols[2].Width = 60;    // 鋼種1
                this.fg.Cols[3].Width = 60;    // 鋼種2
                this.fg.Cols[4].Width = 60;    // 鋼種3
                this.fg.Cols[5].Width = 60;    // 鋼種4
                this.fg.Cols[6].Width = 50;    // チェックボックス

                // 鋼種
                this.fg.Cols[2].ComboList = "|SD295|SD295A|SD295B|SD345|SD390|SD490";
                this.fg.Cols[3].ComboList = "|SD295|SD295A|SD295B|SD345|SD390|SD490";
                this.fg.Cols[4].ComboList = "|SD295|SD295A|SD295B|SD345|SD390|SD490";
                this.fg.Cols[5].ComboList = "|SD295|SD295A|SD295B|SD345|SD390|SD490";

                // ヘッダ
                this.fg[0, 1] = "径";
                // Headers depend on the member. 柱 uses three grade columns and hides column 5. 梁
                // uses all four. 壁 and スラブ use one shared column 2 and hide 3 to 5. The remaining
                // item, 基礎, uses three and hides column 5.
                if (part == "柱")
                {
                    this.fg[0, 2] = "主筋";
                    this.fg[0, 3] = "帯筋";
                    this.fg[0, 4] = "巾止筋";
                    this.fg.Cols[5].Visible = false;
                }
                else if (part == "梁")
                {
                    this.fg[0, 2] = "主筋";
                    this.fg[0, 3] = "肋筋";
                    this.fg[0, 4] = "腹筋";
                    this.fg[0, 5] = "巾止筋"; 
                }
                else if (part == "壁" || part == "スラブ")
                {
                    this.fg[0, 2] = "共通";
                    this.fg.Cols[3].Visible = false;
                    this.fg.Cols[4].Visible = false;
                    this.fg.Cols[5].Visible = false;
                }
                else
                {
                    this.fg[0, 2] = "上端筋";
                    this.fg[0, 3] = "下端筋";
                    this.fg[0, 4] = "横筋";
                    this.fg.Cols[5].Visible = false;
                }
                // Select is column 6 in every steel layout, whatever member is chosen.
                this.fg[0, 6] = "適用";

                // グリッド属性ここまで ------------------------------------------------
                for (int i = 1; i < this.fg.Cols.Count; i++)
                {
                    this.fg.Cols[i].TextAlignFixed = TextAlignEnum.CenterCenter;
                    this.fg.Cols[i].TextAlign = TextAlignEnum.CenterCenter;
                }
                this.fg.Rows.MinSize = 19;
            }
            catch (Exception ex)
            {
                // Same rewrap as ShowFcTable, with the same method tag in the message.
                throw new ApplicationException(ex.Message + "(" + this.Name + ".ShowFcTable)");
            }
            finally
            {
                // レンダリング再開
                this.fg.Redraw = true;
            }
        }

        // ////////////////////////////////////////////////////////////////////////////////////
        // チェック
        // ////////////////////////////////////////////////////////////////////////////////////
        private bool Check()
        {
            // rc starts true and is returned as it stands, after grid error marks are cleared.
            bool rc = true;
            // Clears any error marks that the grid shows for m_Table rows, since ShowErrors is
            // enabled on the grid.
            Rcd.ClearGridErr(m_Table);
            /////////////////////////////////////////////////////////////
            return rc;
        }
        #endregion

        #region dispose            ----------------------------------------------

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components, including the ErrorProvider created with this container, are
            // disposed only on an explicit Dispose, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion


        #region Windows フォーム デザイナで生成されたコード 
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSetFcStrength));
            this.fg = new SYRALIO.C1FlexGridEx();
            this.lblPart = new System.Windows.Forms.Label();
            this.cboPart = new System.Windows.Forms.ComboBox();
            this.lblPrompt = new System.Windows.Forms.Label();
            this.err = new System.Windows.Forms.ErrorProvider(this.components);
            this.sts = new System.Windows.Forms.StatusStrip();
            this.sl = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnBulk = new System.Windows.Forms.Button();
            this.lnkCheckOff = new System.Windows.Forms.LinkLabel();
            this.lnkCheckOn = new System.Windows.Forms.LinkLabel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.cboBulk = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.fg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.err)).BeginInit();
            this.sts.SuspendLayout();
            this.SuspendLayout();
            // 
            // fg
            // 
            this.fg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fg.ColumnInfo = "10,1,0,0,0,-1,Columns:";
            this.fg.Location = new System.Drawing.Point(10, 65);
            this.fg.Name = "fg";
            this.fg.Size = new System.Drawing.Size(365, 195);
            this.fg.TabIndex = 25;
            // 
            // lblPart
            // 
            this.lblPart.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPart.Location = new System.Drawing.Point(10, 35);
            this.lblPart.Name = "lblPart";
            this.lblPart.Size = new System.Drawing.Size(40, 20);
            this.lblPart.TabIndex = 34;
            this.lblPart.Text = "部材:";
            this.lblPart.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboPart
            // 
            this.cboPart.BackColor = System.Drawing.SystemColors.Window;
            this.cboPart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPart.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cboPart.FormattingEnabled = true;
            this.cboPart.Items.AddRange(new object[] {
            "柱",
            "梁",
            "壁",
            "スラブ",
            "基礎"});
            this.cboPart.Location = new System.Drawing.Point(50, 35);
            this.cboPart.Name = "cboPart";
            this.cboPart.Size = new System.Drawing.Size(100, 20);
            this.cboPart.TabIndex = 33;
            // 
            // lblPrompt
            // 
            this.lblPrompt.AutoSize = true;
            this.lblPrompt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPrompt.Location = new System.Drawing.Point(10, 10);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Size = new System.Drawing.Size(221, 12);
            this.lblPrompt.TabIndex = 35;
            this.lblPrompt.Text = "Fcを設定してOKﾎﾞﾀﾝをｸﾘｯｸして下さい。";
            this.lblPrompt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // err
            // 
            this.err.ContainerControl = this;
            // 
            // sts
            // 
            this.sts.BackColor = System.Drawing.SystemColors.Control;
            this.sts.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.sts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sl});
            this.sts.Location = new System.Drawing.Point(0, 299);
            this.sts.Name = "sts";
            this.sts.Size = new System.Drawing.Size(384, 22);
            this.sts.SizingGrip = false;
            this.sts.TabIndex = 36;
            // 
            // sl
            // 
            this.sl.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.sl.Name = "sl";
            this.sl.Size = new System.Drawing.Size(0, 17);
            this.sl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnBulk
            // 
            this.btnBulk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBulk.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnBulk.Location = new System.Drawing.Point(230, 35);
            this.btnBulk.Name = "btnBulk";
            this.btnBulk.Size = new System.Drawing.Size(80, 21);
            this.btnBulk.TabIndex = 37;
            this.btnBulk.Text = "一括入力";
            // 
            // lnkCheckOff
            // 
            this.lnkCheckOff.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lnkCheckOff.AutoSize = true;
            this.lnkCheckOff.Location = new System.Drawing.Point(80, 275);
            this.lnkCheckOff.Name = "lnkCheckOff";
            this.lnkCheckOff.Size = new System.Drawing.Size(65, 12);
            this.lnkCheckOff.TabIndex = 65;
            this.lnkCheckOff.TabStop = true;
            this.lnkCheckOff.Text = "全てﾁｪｯｸｵﾌ";
            // 
            // lnkCheckOn
            // 
            this.lnkCheckOn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lnkCheckOn.AutoSize = true;
            this.lnkCheckOn.Location = new System.Drawing.Point(10, 275);
            this.lnkCheckOn.Name = "lnkCheckOn";
            this.lnkCheckOn.Size = new System.Drawing.Size(53, 12);
            this.lnkCheckOn.TabIndex = 64;
            this.lnkCheckOn.TabStop = true;
            this.lnkCheckOn.Text = "全てﾁｪｯｸ";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCancel.Location = new System.Drawing.Point(305, 265);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(70, 25);
            this.btnCancel.TabIndex = 63;
            this.btnCancel.Text = "ｷｬﾝｾﾙ";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOk.Location = new System.Drawing.Point(230, 265);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(70, 25);
            this.btnOk.TabIndex = 62;
            this.btnOk.Text = "OK";
            // 
            // cboBulk
            // 
            this.cboBulk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cboBulk.FormattingEnabled = true;
            this.cboBulk.Items.AddRange(new object[] {
            "FC18",
            "FC21",
            "FC24",
            "FC27",
            "FC30",
            "FC33",
            "FC36"});
            this.cboBulk.Location = new System.Drawing.Point(315, 35);
            this.cboBulk.Name = "cboBulk";
            this.cboBulk.Size = new System.Drawing.Size(60, 20);
            this.cboBulk.TabIndex = 66;
            // 
            // frmSetFcStrength
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(384, 321);
            this.Controls.Add(this.cboBulk);
            this.Controls.Add(this.lnkCheckOff);
            this.Controls.Add(this.lnkCheckOn);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnBulk);
            this.Controls.Add(this.sts);
            this.Controls.Add(this.lblPrompt);
            this.Controls.Add(this.lblPart);
            this.Controls.Add(this.cboPart);
            this.Controls.Add(this.fg);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSetFcStrength";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.frmSetFcStrength_Load);
            ((System.ComponentModel.ISupportInitialize)(this.fg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.err)).EndInit();
            this.sts.ResumeLayout(false);
            this.sts.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
