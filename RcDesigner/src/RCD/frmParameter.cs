/*
 * Dialog form that lets the user edit default design parameters in a grid bound to the Rcd
 * object's ParameterTable, and writes them to static settings when OK is pressed. On Load,
 * ShowTable binds a filtered, sorted DataView of that table to fg and lays out the columns, then
 * AddHandler attaches every event handler. While the user edits, fg_BeforeEdit loads a drop-down
 * list into the value column for rows with fixed choices, and the mouse handlers put per-row or
 * per-button help into the status label. OK runs Check, which marks each bad row with a column
 * error that the grid displays. Only when every row passes does SaveData parse the values into Rcd
 * and OpenGLX, clear the Cancel flag and close, so callers read Cancel after the form closes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using SYRALIO;

namespace RCD
{
    public partial class frmParameter : Form
    {

        #region 宣言
        /// <summary>
        /// Object passed to the constructor; its ParameterTable is the grid's data source and is
        /// also the table that Check and SaveData walk row by row.
        /// </summary>
        private Rcd m_Rcd = null;
        /// <summary>
        /// Starts true and is cleared only in btnOk_Click after a successful check and save.
        /// Closing with the Cancel button, Esc (the form's CancelButton) or the title bar leaves it
        /// true.
        /// </summary>
        private bool m_Cancel = true;
        #endregion

        #region コンストラクタ(オーバーロード)
        //*************************************************
        //	コンストラクタ(オーバーロード)
        //*************************************************
        public frmParameter(Rcd rcd)
        {
            InitializeComponent();
            // Only stored here; nothing is read from rcd until Load calls ShowTable, so a null
            // here surfaces as an exception that the Load handler reports.
            m_Rcd = rcd;
        }
        #endregion

        #region プロパティ
        //*************************************************
        //	プロパティ:Cancel(読取専用)
        //*************************************************
        public bool Cancel
        {
            // Read by the caller after the form closes: false means every value passed Check and
            // was written by SaveData.
            get { return m_Cancel; }
        }
        #endregion

        #region イベント
        //*************************************************
        //	フォームイベント:Load
        //*************************************************
        private void frmParameter_Load(object sender, System.EventArgs e)
        {
            // ShowTable reports errors as an ApplicationException carrying its method name; the
            // catch shows it as a warning and the form still opens.
            try
            {
                this.Cursor = Cursors.WaitCursor;

                //タイトルバー
                this.Text = System.Windows.Forms.Application.ProductName + "：ﾊﾟﾗﾒｰﾀ設定";

                //テーブル表示
                ShowTable();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {

                //イベントハンドラ登録
                AddHandler();

                // AddHandler runs just above in this finally block, so the buttons and menu are
                // wired even when ShowTable failed. Load fires once per form, so each handler is
                // attached once.
                this.Cursor = Cursors.Default;

            }

        }

        //*************************************************
        //	コントロールイベント:MouseEnter
        //*************************************************
        private void Control_MouseEnter(object sender, System.EventArgs e)
        {
            // The switch uses the Name strings set in the designer, so renaming btnOk or btnCancel
            // silently drops its status text; any other sender leaves the text as it was.
            Control ctl = (Control)sender;
            switch (ctl.Name)
            {
                case "btnOk":
                    sl.Text = "設定を保存してﾒﾆｭｰを閉じます。。";
                    break;
                case "btnCancel":
                    sl.Text = "ｷｬﾝｾﾙしてﾒﾆｭｰを閉じます。";
                    break;
            }
        }

        //*************************************************
        //	コントロールイベント:MouseLeave
        //*************************************************
        private void Control_MouseLeave(object sender, System.EventArgs e)
        {
            // Shared by both buttons; it clears whatever Control_MouseEnter wrote.
            sl.Text = string.Empty;
        }

        //*************************************************
        //	コンテキストイベント:ｺﾋﾟｰ
        //*************************************************
        private void ctmCopy_Click(object sender, System.EventArgs e)
        {
            // The data object comes from the grid extension SetClipEx called with true.
            // SetDataObject with a single argument does not keep the data on the clipboard after
            // the program exits.
            Clipboard.SetDataObject(fg.SetClipEx(true));
        }

        //*************************************************
        //	コンテキストイベント:全て選択
        //*************************************************
        private void ctmSelectAll_Click(object sender, System.EventArgs e)
        {
            // Reached from the context menu or from its Ctrl+A shortcut set in the designer.
            fg.SelectAllEx();
        }

        //*************************************************
        //	コンテキストイベント:印刷
        //*************************************************
        private void ctmPrint_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Drawing and the cursor cell are turned off while the grid prints and previews.
                // The finally block turns both back on even when PrintGrid throws.
                fg.Redraw = false;
                fg.ShowCursor = false;

                // Left header text passed to PrintGrid below. In the footer string there, {0} and
                // {1} become the page number and page count, so the third of five pages prints as
                // 3 / 5.
                string HeaderLeft = "パラメータ設定";

                //印刷パラメータ
                fg.PrintParameters.PrintDocument.DefaultPageSettings.Margins.Top = 100;
                // Page margins are in hundredths of an inch, so 100 on each side, counting Top
                // above, gives a one-inch margin.
                fg.PrintParameters.PrintDocument.DefaultPageSettings.Margins.Bottom = 100;
                fg.PrintParameters.PrintDocument.DefaultPageSettings.Margins.Left = 100;
                fg.PrintParameters.PrintDocument.DefaultPageSettings.Margins.Right = 100;
                // Bold font applied to the HeaderLeft text at the top of each printed page.
                fg.PrintParameters.HeaderFont = new Font("ＭＳ Ｐゴシック", 12, FontStyle.Bold);

                //印刷
                fg.PrintGrid(Application.ProductName + "ﾄﾞｷｭﾒﾝﾄ", PrintGridFlags.ShowPreviewDialog, HeaderLeft, "\t {0} / {1}");
            }
            catch (Exception ex)
            {
                // Printer and preview errors are shown as a warning instead of escaping the menu
                // click.
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                fg.ShowCursor = true;
                fg.Redraw = true;
                this.Cursor = Cursors.Default;
            }
        }

        //*************************************************
        //	ボタンイベント:OK
        //*************************************************
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            // Check walks every parameter row and does not stop at the first failure, so one press
            // can mark several rows before this message appears.
            if (!this.Check())
            {
                MessageBox.Show("設定に不備があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            //データ保存
            SaveData();

            // Set only after SaveData returns. If SaveData throws, its ApplicationException is not
            // caught in this handler, so the flag stays true and the form stays open.
            m_Cancel = false;

            // btnOk has no DialogResult in the designer, so the Cancel property, not the dialog
            // result, records that OK succeeded.
            this.Close();
        }

        //*************************************************
        //	ボタンイベント:Cancel
        //*************************************************
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // btnCancel also carries DialogResult.Cancel from the designer. Either way the form
            // closes with m_Cancel still true and nothing saved.
            this.Close();
        }

        //*************************************************
        //	Ctr1イベント:MouseMove
        //*************************************************
        private void fg_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // MouseRow and MouseCol are -1 when the pointer is off the cells. The > 0 test also
            // skips header row 0 and fixed column 0, so only data cells change the help text.
            int row = fg.MouseRow;
            int col = fg.MouseCol;
            if (row > 0 && col > 0)
            {
                // The help text is chosen by the row's value in the bound column named Item, so it
                // follows the parameter key and not the row position, which depends on the Order
                // sort.
                switch (fg[row, "Item"].ToString())
                {
                    case "FcDefault":
                        // sts.Items[0] is the sl label, the status strip's only item.
                        sts.Items[0].Text = "ｺﾝｸﾘｰﾄのﾃﾞﾌｫﾙﾄ設計規準強度を設定します。";
                        break;
                    case "CoverDefaultColumn":
                        sts.Items[0].Text = "柱のﾃﾞﾌｫﾙﾄかぶりを半角ｶﾝﾏ区切りで4つ入力します(北,東,南,西)。";
                        break;
                    case "CoverDefaultBeam":
                        sts.Items[0].Text = "梁のﾃﾞﾌｫﾙﾄかぶりを半角ｶﾝﾏ区切りで4つ入力します(上,右,下,左)。";
                        break;
                    case "CoverDefaultWall":
                        sts.Items[0].Text = "壁のﾃﾞﾌｫﾙﾄかぶりを半角ｶﾝﾏ区切りで2つ入力します(外,内)。";
                        break;
                    case "CoverDefaultSlab":
                        sts.Items[0].Text = "ｽﾗﾌﾞのﾃﾞﾌｫﾙﾄかぶりを半角ｶﾝﾏ区切りで2つ入力します(上,下)。";
                        break;
                    case "CoverDefaultFooting":
                        sts.Items[0].Text = "基礎のﾃﾞﾌｫﾙﾄかぶりを半角ｶﾝﾏ区切りで3つ入力します(上,下,横)。";
                        break;
                    case "MinLengthBar":
                        sts.Items[0].Text = "鉄筋の最小長さ(mm)を入力します。";
                        break;
                    case "IntervalDefaultColumn":
                        sts.Items[0].Text = "柱主筋に寄筋が設定されている場合のﾃﾞﾌｫﾙﾄあき(mm)を入力します。";
                        break;
                    case "IntervalDefaultBeam":
                        sts.Items[0].Text = "梁主筋が2・3段筋の場合のﾃﾞﾌｫﾙﾄあき(mm)を入力します。";
                        break;
                    case "SlabBarFormSimplified":
                        sts.Items[0].Text = "ｽﾗﾌﾞ配筋で標準配筋を2方向配筋に変換するか否かを入力します。";
                        break;
                    case "DrawGrade":
                        sts.Items[0].Text = "3D描画ﾓｰﾄﾞを選択します。※3D描画時にﾜｰﾆﾝｸﾞが出る場合はLowDefinitionを選択して下さい。";
                        break;
                    default:
                        // Rows with no help text of their own clear the status, so text from the
                        // previous row does not linger.
                        sts.Items[0].Text = string.Empty;
                        break;
                }
            }
        }

        //*************************************************
        //	Ctr1イベント:MouseLeave
        //*************************************************
        private void fg_MouseLeave(object sender, System.EventArgs e)
        {
            // Clears the help when the pointer leaves the grid. Moving onto a header cell keeps
            // the last text, because fg_MouseMove ignores those cells.
            sts.Items[0].Text = string.Empty;
        }

        //*************************************************
        //	Ctr1イベント:BeforeEdit
        //*************************************************
        private void fg_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // Without a data source there is no Item column to look up, so the edit goes ahead
            // with the list unchanged.
            if (fg.DataSource == null) return;

            switch (fg[e.Row, "Item"].ToString())
            {
                case "FcDefault":
                    // Column 3 is the value column (設定). Its ComboList applies to the whole
                    // column, so it is reset on each edit to match the row. In C1FlexGrid a list
                    // that starts with | gives an editable combo, so FcDefault also accepts typed
                    // text, while the next two lists offer only their entries.
                    fg.Cols[3].ComboList = "|FC18|FC21|FC24|FC27|FC30|FC33|FC36";
                    break;
                case "SlabBarFormSimplified":
                    fg.Cols[3].ComboList = "True|False";
                    break;
                case "DrawGrade":
                    fg.Cols[3].ComboList = "Standard|LowDefinition";
                    break;
                default:
                    // An empty list puts the cell back to a plain text editor, as used for the
                    // comma-separated cover rows and the numeric rows.
                    fg.Cols[3].ComboList = string.Empty;
                    break;
            }
        }
        #endregion

        #region メソッド
        //*************************************************
        //	ｲﾍﾞﾝﾄﾊﾝﾄﾞﾗ登録
        //*************************************************
        private void AddHandler()
        {

            //btnOk
            btnOk.MouseEnter += new EventHandler(Control_MouseEnter);
            // Called once from the Load finally block. A second call would attach every handler
            // twice; for example, btnOk_Click would then run Check and SaveData twice per press.
            btnCancel.MouseEnter += new EventHandler(Control_MouseEnter);

            //btnOk
            btnOk.MouseLeave += new EventHandler(Control_MouseLeave);
            btnCancel.MouseLeave += new EventHandler(Control_MouseLeave);

            //コンテキストメニュー
            ctmCopy.Click += new EventHandler(ctmCopy_Click);
            ctmSelectAll.Click += new EventHandler(ctmSelectAll_Click);
            ctmPrint.Click += new EventHandler(ctmPrint_Click);

            //ボタンイベントの追加
            btnOk.Click += new EventHandler(btnOk_Click);
            // These clicks are attached here and not in the designer, so none of them fires before
            // Load has finished.
            btnCancel.Click += new EventHandler(btnCancel_Click);

            //Ctr1
            fg.MouseMove += new System.Windows.Forms.MouseEventHandler(fg_MouseMove);
            fg.MouseLeave += new EventHandler(fg_MouseLeave);
            // BeforeEdit runs before the editor opens, which is what lets fg_BeforeEdit swap the
            // column's list in time.
            fg.BeforeEdit += new RowColEventHandler(fg_BeforeEdit);


        }

        //*************************************************
        //	ﾃﾞｰﾀ保存
        //*************************************************
        private void SaveData()
        {
            try
            {

                // Walks every row of ParameterTable, including rows hidden by the Show filter, and
                // writes each recognised Item to a static setting; rows with any other Item are
                // skipped.
                for (int i = 0; i < m_Rcd.ParameterTable.Rows.Count; i++)
                {
                    DataRow row = m_Rcd.ParameterTable.Rows[i];
                    string strItem = row["Item"].ToString();
                    switch (strItem)
                    {
                        case "FcDefault":
                            Rcd.FcDefault = row["Value"].ToString();
                            break;
                        case "CoverDefaultColumn":
                            // Check has already required exactly four non-negative numbers. For
                            // example, "40,40,50,40" becomes {40, 40, 50, 40} in north, east,
                            // south, west order; Convert.ToSingle parses with the current culture.
                            string[] sCoverColumns = row["Value"].ToString().Split(',');
                            float[] fCoverColumns = new float[4];
                            fCoverColumns[0] = Convert.ToSingle(sCoverColumns[0]); //北
                            fCoverColumns[1] = Convert.ToSingle(sCoverColumns[1]); //東
                            fCoverColumns[2] = Convert.ToSingle(sCoverColumns[2]); //南
                            fCoverColumns[3] = Convert.ToSingle(sCoverColumns[3]); //西
                            Rcd.CoverDefaultColumn = fCoverColumns;
                            break;
                        case "CoverDefaultBeam":
                            // Same four-part layout as the column cover, in top, right, bottom,
                            // left order.
                            string[] sCoverBeams = row["Value"].ToString().Split(',');
                            float[] fCoverBeams = new float[4];
                            fCoverBeams[0] = Convert.ToSingle(sCoverBeams[0]); //上
                            fCoverBeams[1] = Convert.ToSingle(sCoverBeams[1]); //右
                            fCoverBeams[2] = Convert.ToSingle(sCoverBeams[2]); //下
                            fCoverBeams[3] = Convert.ToSingle(sCoverBeams[3]); //左
                            Rcd.CoverDefaultBeam = fCoverBeams;
                            break;
                        case "CoverDefaultWall":
                            // Walls take two values (outer, inner) and slabs, below, take two
                            // (top, bottom).
                            string[] sCoverWalls = row["Value"].ToString().Split(',');
                            float[] fCoverWalls = new float[2];
                            fCoverWalls[0] = Convert.ToSingle(sCoverWalls[0]); //外
                            fCoverWalls[1] = Convert.ToSingle(sCoverWalls[1]); //内
                            Rcd.CoverDefaultWall = fCoverWalls;
                            break;
                        case "CoverDefaultSlab":
                            string[] sCoverSlabs = row["Value"].ToString().Split(',');
                            float[] fCoverSlabs = new float[2];
                            fCoverSlabs[0] = Convert.ToSingle(sCoverSlabs[0]); //上
                            fCoverSlabs[1] = Convert.ToSingle(sCoverSlabs[1]); //下
                            Rcd.CoverDefaultSlab = fCoverSlabs;
                            break;
                        case "CoverDefaultFooting":
                            // Footings take three values: top, bottom and side.
                            string[] sCoverFootings = row["Value"].ToString().Split(',');
                            float[] fCoverFootings = new float[3];
                            fCoverFootings[0] = Convert.ToSingle(sCoverFootings[0]); //上
                            fCoverFootings[1] = Convert.ToSingle(sCoverFootings[1]); //下
                            fCoverFootings[2] = Convert.ToSingle(sCoverFootings[2]); //横
                            Rcd.CoverDefaultFooting = fCoverFootings;
                            break;

                        case "MinLengthBar":
                            // Scalar cells go straight through Convert.ToSingle. Check required
                            // MinLengthBar to be greater than 0 and both interval rows to be 0 or
                            // more.
                            Rcd.MinLengthBar = Convert.ToSingle(row["Value"]);
                            break;
                        case "IntervalDefaultColumn":
                            Rcd.IntervalDefaultColumn = Convert.ToSingle(row["Value"]);
                            break;
                        case "IntervalDefaultBeam":
                            Rcd.IntervalDefaultBeam = Convert.ToSingle(row["Value"]);
                            break;
                        case "SlabBarFormSimplified":
                            // Check has no case for this row; the True|False list supplies the
                            // text, and Convert.ToBoolean accepts either word regardless of case.
                            Rcd.SlabBarFormSimplified = Convert.ToBoolean(row["Value"]);
                            break;
                        case "DrawGrade":
                            // Enum.Parse is case-sensitive and needs a DrawGradeEnum name, which
                            // the Standard|LowDefinition list provides. Shading is then true only
                            // for Standard and false for LowDefinition.
                            OpenGLX.DrawGrade = (DrawGradeEnum)(Enum.Parse(typeof(DrawGradeEnum), row["Value"].ToString()));
                            Rcd.Shading = (OpenGLX.DrawGrade == DrawGradeEnum.Standard);
                            break;
                    }
                }

            }
            catch (Exception ex)
            {
                // Any parse failure is rethrown with the form and method appended, e.g.
                // "...(frmParameter.SaveData)", and reaches btnOk_Click.
                throw new ApplicationException(ex.Message + "(" + this.Name + ".SaveData)");
            }
        }

        //*************************************************
        //	テーブル表示
        //*************************************************
        private void ShowTable()
        {
            try
            {
                //描画中断
                fg.Redraw = false;

                //ﾃﾞｰﾀﾋﾞｭｰ設定
                string strView_Filter = "Show = true";
                string strView_Sort = "Order";
                // Only rows whose Show is true appear, ordered by Order; CurrentRows leaves out
                // deleted rows. The view wraps the table itself, so grid edits land in the
                // ParameterTable rows that Check and SaveData read.
                DataView tbView = new DataView(m_Rcd.ParameterTable, strView_Filter, strView_Sort, DataViewRowState.CurrentRows);

                //ﾃﾞｰﾀｿｰｽの指定
                fg.DataSource = tbView;

                //表示設定
                fg.ShowCursor = true;
                // With ShowErrors on, the grid displays the column errors that Check sets with
                // SetColumnError on the table rows.
                fg.ShowErrors = true;
                fg.HighLight = HighLightEnum.Always;
                fg.Styles.Alternate.BackColor = System.Drawing.Color.Beige;

                //編集設定
                fg.AllowAddNew = false;
                fg.AllowEditing = true;
                fg.AllowDelete = false;
                fg.AllowSorting = AllowSortingEnum.None;
                // Column 2 (項目) is read-only, so only column 3 (設定) is edited, and fg_BeforeEdit
                // prepares the list only for that column.
                fg.Cols[2].AllowEditing = false;

                //列名
                fg[0, 1] = "ｺｰﾄﾞ";
                // Row 0 text replaces the bound column captions. These indexes, like the widths
                // below, follow the column order of the table.
                fg[0, 2] = "項目";
                fg[0, 3] = "設定";
                fg[0, 4] = "表示";
                fg[0, 5] = "表示順";

                //任意の列ﾍｯﾀﾞ表示位置設定
                for (int i = 1; i < fg.Cols.Count; i++)
                {
                    // The loop starts at 1, so fixed column 0 keeps its default alignment.
                    fg.Cols[i].TextAlignFixed = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
                    fg.Cols[i].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
                }

                //列幅
                fg.Cols[0].Width = 20;
                // Only the fixed column, 項目 and 設定 stay visible; the code, Show and Order columns
                // are hidden.
                fg.Cols[1].Visible = false;
                fg.Cols[2].Width = 320;
                fg.Cols[3].Width = 250;
                fg.Cols[4].Visible = false;
                fg.Cols[5].Visible = false;

                //最小の行の高さ
                fg.Rows.MinSize = 19;


            }
            catch (Exception ex)
            {
                // Wrapped with the method name and caught by the Load handler. The finally block
                // turns drawing back on in both cases.
                throw new ApplicationException(ex.Message + "(" + this.Name + ".ShowTable)");
            }
            finally
            {
                fg.Redraw = true;
            }
        }

        //*************************************************
        //	ﾁｪｯｸ
        //*************************************************
        private bool Check()
        {

            // IsSuccess only ever changes to false. Every row is still checked after a failure, so
            // all bad cells get marked in one pass.
            bool IsSuccess = true;
            // Receives the TryParse output only; accepted values are parsed again with
            // Convert.ToSingle.
            float v;

            //ｿｰｽのｴﾗｰ情報ｸﾘｱ
            Rcd.ClearGridErr(m_Rcd.ParameterTable);

            // Checks every table row, not just the ones the grid shows, against the rules for its
            // Item.
            for (int i = 0; i < m_Rcd.ParameterTable.Rows.Count; i++)
            {
                DataRow row = m_Rcd.ParameterTable.Rows[i];

                string strItem = row["Item"].ToString();

                switch (strItem)
                {
                    case "FcDefault":
                        // FcDefault only has to be non-empty; any typed text passes.
                        if (row["Value"].ToString() == string.Empty)
                        {
                            IsSuccess = false;
                            row.SetColumnError("Value", "選択して下さい。");
                        }
                        break;
                    case "CoverDefaultColumn":
                        if (row["Value"].ToString() != string.Empty)
                        {
                            // Split(',') keeps empty parts. "40,,50,40" gives four parts, one of
                            // them empty, which fails the numeric test. A trailing comma, as in
                            // "40,40,50,40,", gives five parts and fails the count.
                            string[] s = row["Value"].ToString().Split(',');
                            if (s.Length == 4)
                            {
                                for (int j = 0; j < s.Length; j++)
                                {
                                    // Each part must pass both VB IsNumeric and float.TryParse
                                    // before its sign is tested.
                                    if (Microsoft.VisualBasic.Information.IsNumeric(s[j]) && float.TryParse(s[j], out v))
                                    {
                                        float f = Convert.ToSingle(s[j]);
                                        if (f < 0)
                                        {
                                            IsSuccess = false;
                                            row.SetColumnError("Value", "0以上の数値を半角ｶﾝﾏ区切りで4つ入力して下さい(北,東,南,西)。");
                                            // break stops at the first bad part; every failure for
                                            // this row sets the same message.
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        IsSuccess = false;
                                        row.SetColumnError("Value", "0以上の数値を半角ｶﾝﾏ区切りで4つ入力して下さい(北,東,南,西)。");
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                IsSuccess = false;
                                row.SetColumnError("Value", "0以上の数値を半角ｶﾝﾏ区切りで4つ入力して下さい(北,東,南,西)。");
                            }
                        }
                        else
                        {
                            IsSuccess = false;
                            row.SetColumnError("Value", "0以上の数値を半角ｶﾝﾏ区切りで4つ入力して下さい(北,東,南,西)。");
                        }
                        break;
                    case "CoverDefaultBeam":
                        if (row["Value"].ToString() != string.Empty)
                        {
                            string[] s = row["Value"].ToString().Split(',');
                            if (s.Length == 4)
                            {
                                for (int j = 0; j < s.Length; j++)
                                {
                                    if (Microsoft.VisualBasic.Information.IsNumeric(s[j]) && float.TryParse(s[j], out v))
                                    {
                                        float f = Convert.ToSingle(s[j]);
                                        if (f < 0)
                                        {
                                            IsSuccess = false;
                                            row.SetColumnError("Value", "0以上の数値を半角ｶﾝﾏ区切りで4つ入力して下さい(上,右,下,左)。");
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        IsSuccess = false;
                                        row.SetColumnError("Value", "0以上の数値を半角ｶﾝﾏ区切りで4つ入力して下さい(上,右,下,左)。");
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                IsSuccess = false;
                                row.SetColumnError("Value", "0以上の数値を半角ｶﾝﾏ区切りで4つ入力して下さい(上,右,下,左)。");
                            }
                        }
                        else
                        {
                            IsSuccess = false;
                            row.SetColumnError("Value", "0以上の数値を半角ｶﾝﾏ区切りで4つ入力して下さい(上,右,下,左)。");
                        }
                        break;
                    case "CoverDefaultWall":
                        if (row["Value"].ToString() != string.Empty)
                        {
                            string[] s = row["Value"].ToString().Split(',');
                            // Walls need exactly two parts; otherwise the checks are the same as
                            // for columns.
                            if (s.Length == 2)
                            {
                                for (int j = 0; j < s.Length; j++)
                                {
                                    if (Microsoft.VisualBasic.Information.IsNumeric(s[j]) && float.TryParse(s[j], out v))
                                    {
                                        float f = Convert.ToSingle(s[j]);
                                        if (f < 0)
                                        {
                                            IsSuccess = false;
                                            row.SetColumnError("Value", "0以上の数値を半角ｶﾝﾏ区切りで2つ入力して下さい(外,内)。");
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        IsSuccess = false;
                                        row.SetColumnError("Value", "0以上の数値を半角ｶﾝﾏ区切りで2つ入力して下さい(外,内)。");
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                IsSuccess = false;
                                row.SetColumnError("Value", "0以上の数値を半角ｶﾝﾏ区切りで2つ入力して下さい(外,内)。");
                            }
                        }
                        else
                        {
                            IsSuccess = false;
                            row.SetColumnError("Value", "0以上の数値を半角ｶﾝﾏ区切りで2つ入力して下さい(外,内)。");
                        }
                        break;
                    case "CoverDefaultSlab":
                        if (row["Value"].ToString() != string.Empty)
                        {
                            string[] s = row["Value"].ToString().Split(',');
                            if (s.Length == 2)
                            {
                                for (int j = 0; j < s.Length; j++)
                                {
                                    if (Microsoft.VisualBasic.Information.IsNumeric(s[j]) && float.TryParse(s[j], out v))
                                    {
                                        float f = Convert.ToSingle(s[j]);
                                        if (f < 0)
                                        {
                                            IsSuccess = false;
                                            row.SetColumnError("Value", "0以上の数値を半角ｶﾝﾏ区切りで2つ入力して下さい(上,下)。");
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        IsSuccess = false;
                                        row.SetColumnError("Value", "0以上の数値を半角ｶﾝﾏ区切りで2つ入力して下さい(上,下)。");
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                IsSuccess = false;
                                row.SetColumnError("Value", "0以上の数値を半角ｶﾝﾏ区切りで2つ入力して下さい(上,下)。");
                            }
                        }
                        else
                        {
                            IsSuccess = false;
                            row.SetColumnError("Value", "0以上の数値を半角ｶﾝﾏ区切りで2つ入力して下さい(上,下)。");
                        }
                        break;
                    case "CoverDefaultFooting":
                        if (row["Value"].ToString() != string.Empty)
                        {
                            string[] s = row["Value"].ToString().Split(',');
                            // Footings need exactly three parts, each 0 or more.
                            if (s.Length == 3)
                            {
                                for (int j = 0; j < s.Length; j++)
                                {
                                    if (Microsoft.VisualBasic.Information.IsNumeric(s[j]) && float.TryParse(s[j], out v))
                                    {
                                        float f = Convert.ToSingle(s[j]);
                                        if (f < 0)
                                        {
                                            IsSuccess = false;
                                            row.SetColumnError("Value", "0以上の数値を半角ｶﾝﾏ区切りで3つ入力して下さい(上,下,横)。");
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        IsSuccess = false;
                                        row.SetColumnError("Value", "0以上の数値を半角ｶﾝﾏ区切りで3つ入力して下さい(上,下,横)。");
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                IsSuccess = false;
                                row.SetColumnError("Value", "0以上の数値を半角ｶﾝﾏ区切りで3つ入力して下さい(上,下,横)。");
                            }
                        }
                        else
                        {
                            IsSuccess = false;
                            row.SetColumnError("Value", "0以上の数値を半角ｶﾝﾏ区切りで3つ入力して下さい(上,下,横)。");
                        }
                        break;
                    case "MinLengthBar":
                        // IsNumeric gets the cell object while TryParse gets its string form; an
                        // empty cell fails both.
                        if (Microsoft.VisualBasic.Information.IsNumeric(row["Value"]) && float.TryParse(row["Value"].ToString(), out v))
                        {
                            float f = Convert.ToSingle(row["Value"]);
                            // MinLengthBar must be strictly greater than zero, so "0" fails here,
                            // while the cover and interval rows accept 0.
                            if (f <= 0)
                            {
                                IsSuccess = false;
                                row.SetColumnError("Value", "0より大きい数値を入力して下さい。");
                            }
                        }
                        else
                        {
                            IsSuccess = false;
                            row.SetColumnError("Value", "0より大きい数値を入力して下さい。");
                        }
                        break;
                    case "IntervalDefaultColumn":
                        if (Microsoft.VisualBasic.Information.IsNumeric(row["Value"]) && float.TryParse(row["Value"].ToString(), out v))
                        {
                            float f = Convert.ToSingle(row["Value"]);
                            if (f < 0)
                            {
                                IsSuccess = false;
                                row.SetColumnError("Value", "0以上の数値を入力して下さい。");
                            }
                        }
                        else
                        {
                            IsSuccess = false;
                            row.SetColumnError("Value", "0以上の数値を入力して下さい。");
                        }
                        break;
                    case "IntervalDefaultBeam":
                        if (Microsoft.VisualBasic.Information.IsNumeric(row["Value"]) && float.TryParse(row["Value"].ToString(), out v))
                        {
                            float f = Convert.ToSingle(row["Value"]);
                            if (f < 0)
                            {
                                IsSuccess = false;
                                row.SetColumnError("Value", "0以上の数値を入力して下さい。");
                            }
                        }
                        else
                        {
                            IsSuccess = false;
                            row.SetColumnError("Value", "0以上の数値を入力して下さい。");
                        }
                        break;
                    case "DrawGrade":
                        // DrawGrade only has to be non-empty, which the list editor normally
                        // ensures.
                        if (row["Value"].ToString() == string.Empty)
                        {
                            IsSuccess = false;
                            row.SetColumnError("Value", "選択して下さい。");
                        }
                        break;
                }
            }

            // True only if no case above set an error; btnOk_Click saves only in that case.
            return IsSuccess;

        }
        #endregion

    }

}
