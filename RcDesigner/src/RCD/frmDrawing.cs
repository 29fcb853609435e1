/*
 * Builds a list of drawings from the structure data and drawing panel, lets the user set scales
 * and ticks, and writes each ticked drawing as a DXF file into a folder the user picks. The
 * constructor creates the empty table. Load works out a default scale with GetScale, fills the
 * table with AddRecord, binds it to the grid with ShowList, and only then calls AddHandler. On OK,
 * each ticked row is drawn by a Plan or an Elevation into one shared Drawing and written over a
 * frame template chosen by paper and scale. Cancel stays true unless the export loop runs to its
 * end.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using C1.Win.C1FlexGrid;
using SYRALIO;

namespace RCD
{
	///============================================================================
	/// <summary>
	/// 図面出力ﾌｫｰﾑ</summary>
	///============================================================================
	public class frmDrawing : Form
	{
	#region "ﾌｨｰﾙﾄﾞ"

		//-- ﾌｨｰﾙﾄﾞ --
		
		// ｺﾝﾄﾛｰﾙ
		private ErrorProvider err;
		/// <summary>
		/// Check attaches its "nothing ticked" error icon to this label, and Rcd.ClearErrIcon
		/// clears it at the start of the next Check.
		/// </summary>
		private Label lblPrompt;
		private StatusStrip sts;
		/// <summary>
		/// Status-bar text. Control_MouseEnter and fg_MouseMove set it on hover, and the MouseLeave
		/// handlers blank it.
		/// </summary>
		private ToolStripStatusLabel sl;
		private LinkLabel lnkCheckOff;
		private LinkLabel lnkCheckOn;
		/// <summary>
		/// Every item has the form "1/N" in ascending order. GetScale and
		/// cboScale_SelectedIndexChanged both parse the denominator with Substring(2), and GetScale
		/// relies on the ascending order to find the smallest fitting scale.
		/// </summary>
		private ComboBox cboScale;
		private Label lblScale;
		private Button btnCancel;
		private Button btnOk;
		/// <summary>
		/// After OK, SelectedPath is both the output folder for every file and the value saved back
		/// as RecentOutputFolder, which becomes the next default.
		/// </summary>
		private FolderBrowserDialog fbd;
		/// <summary>
		/// ShowList binds this grid to a sorted view of m_Table. Column 0 is the fixed header
		/// column, and columns 1 to 6 follow the table columns in the order CreateTable adds them:
		/// Number, Title, Direction, Scale, Output, Order.
		/// </summary>
		private C1FlexGridEx fg;
        /// <summary>
        /// chkBar, chkCode and chkMemberList start checked. They are read only during export, where
        /// they become DrawBar, DrawCode and DrawList on each Plan or Elevation.
        /// </summary>
        private CheckBox chkBar;
        private CheckBox chkCode;
        private CheckBox chkMemberList;


        /// <summary>
        /// Supplies the floor list, the members found on each grid line, level heights, the CAD
        /// setting and the folders. btnOk writes RecentOutputFolder back into it.
        /// </summary>
        private Rcd m_Rcd = null;	            // 構造物情報
		/// <summary>
		/// Supplies the geometry: points, lines and polygons for the scale estimate, and base lines
		/// for the elevation list and lookup.
		/// </summary>
		private DrawingPanel m_Dp = null;			    // ﾄﾞﾛｰｲﾝｸﾞﾊﾟﾈﾙ
		/// <summary>
		/// One row per drawing. It is created once in the constructor, and AddRecord empties and
		/// refills it.
		/// </summary>
		private DataTable m_Table = null;	        // 図面出力ﾃｰﾌﾞﾙ

        /// <summary>
        /// Picks the divisors in GetScale, the offsets in GetOrigin and the prefix of the template
        /// file name. No code in this class assigns it again, so the A3 branches are the ones
        /// taken.
        /// </summary>
        private string m_Paper = "A3";              // ﾍﾞｰｽ図枠の用紙ｻｲｽﾞ
        /// <summary>
        /// Exposed through Message and assigned only once the export loop completes.
        /// </summary>
        private string m_Message = string.Empty;    // 結果ﾒｯｾｰｼﾞ
        /// <summary>
        /// Starts true and becomes false only after the loop has gone through every selected row.
        /// Closing with the Cancel button or the close box, failing validation, an exception, or
        /// aborting part way all leave it true.
        /// </summary>
        private bool m_Cancel = true;               // ｷｬﾝｾﾙﾌﾗｸﾞ

		/// <summary>
		/// Owns the ErrorProvider created in InitializeComponent, and is disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

	#endregion

	#region "ｺﾝｽﾄﾗｸﾀ"

		///========================================================================
		/// <summary>
		/// ｺﾝｽﾄﾗｸﾀ</summary>
        /// <param name="rcd">構造物情報</param>
        /// <param name="dp">ﾄﾞﾛｰｲﾝｸﾞﾊﾟﾈﾙ</param>
		///========================================================================
        public frmDrawing(Rcd rcd, DrawingPanel dp)
		{
			// この呼び出しは、ﾃﾞｻﾞｲﾅ ｻﾎﾟｰﾄに必要です。
			InitializeComponent();

			// ﾊﾟﾗﾒｰﾀ情報を保持
			this.m_Rcd = rcd;
			this.m_Dp = dp;

			// 図面出力ﾃｰﾌﾞﾙをｾｯﾄ
			CreateTable();
		}

	#endregion

	#region "ﾌﾟﾛﾊﾟﾃｨ"

		///========================================================================
		/// <summary>
        /// 結果ﾒｯｾｰｼﾞを取得</summary>
		///========================================================================
		public string Message
		{
			get
			{
				return this.m_Message;
			}
		}

		///========================================================================
		/// <summary>
        /// ｷｬﾝｾﾙﾌﾗｸﾞ を取得</summary>
		///========================================================================
		public bool Cancel
		{
			get
			{
				return this.m_Cancel;
			}
		}

	#endregion

	#region "ｲﾍﾞﾝﾄﾊﾝﾄﾞﾙ"

		//===========================================================
		//
		//   ｲﾍﾞﾝﾄﾊﾝﾄﾞﾙ
		//
		//===========================================================

		///========================================================================
		/// <summary>
        /// ﾌｫｰﾑ Load</summary>
		///========================================================================
		private void frmDrawing_Load(object sender, EventArgs e)
		{
			try
			{
				// The finally block restores the default cursor even if building the list throws.
				Cursor = Cursors.WaitCursor;

                // ﾌｫｰﾑのﾀｲﾄﾙを設定
                Text = Application.ProductName + "：配筋図出力";

                // 規定のｽｹｰﾙ
                int sc = GetScale(m_Paper, false);
                // This selects an item before AddHandler has run, so SelectedIndexChanged does not
                // fire here and AddRecord runs only once during Load.
                cboScale.Text = "1/" + sc.ToString();

                // ﾚｺｰﾄﾞ追加
                AddRecord(sc);

                // ﾘｽﾄ表示
				ShowList();

			}
			catch (Exception ex)
			{
				// Errors during Load are reported, but the form still opens, possibly with an
				// incomplete list.
				MessageBox.Show(ex.Message, Application.ProductName,
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			finally
			{
				// Handlers are attached only after the initial scale is set. Being in finally,
				// they are attached even if building the list threw.
				AddHandler();
				Cursor = Cursors.Default;
			}
		}

		///========================================================================
		/// <summary>
        /// Control MouseEnter</summary>
		///========================================================================
        private void Control_MouseEnter(object sender, EventArgs e)
		{
			// Only the controls listed in AddHandler are wired to this handler, so sender is
			// always a Control. The switch keys on the Name values set in InitializeComponent, so
			// renaming a control there silently drops its hint.
			Control ctl = (Control)sender;
			switch (ctl.Name)
			{
                case "chkMemberList":
                    sl.Text = "部材ﾘｽﾄを出力する場合、ﾁｪｯｸを入れます。";
                    break;
                case "chkBar":
					sl.Text = "鉄筋を描画する場合、ﾁｪｯｸを入れます。";
					break;
                case "chkCode":
                    sl.Text = "符号を描画する場合、ﾁｪｯｸを入れます。";
                    break;
                case "cboScale":
					sl.Text = "ｽｹｰﾙを一括設定します。";
					break;
				case "lnkCheckOn":
					sl.Text = "全ての図面にﾁｪｯｸを入れます。";
					break;
				case "lnkCheckOff":
					sl.Text = "全ての図面のﾁｪｯｸをはずします。";
					break;
				case "btnOk":
					sl.Text = "設定に従い、図面(DXF)を出力します。";
					break;
				case "btnCancel":
					sl.Text = "ｷｬﾝｾﾙしてﾒﾆｭｰを閉じます。";
					break;
				default:
					sl.Text = string.Empty;
					break;
			}
		}

		///========================================================================
		/// <summary>
        /// Control MouseLeave</summary>
		///========================================================================
        private void Control_MouseLeave(object sender, EventArgs e)
		{
			sl.Text = string.Empty;
		}

		//------------------------------------------------------------------------

        ///========================================================================
        /// <summary>
        /// cboScale SelectedIndexChanged</summary>
        ///========================================================================
        private void cboScale_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With a DropDownList combo and no selection, the text would be empty and Substring(2)
            // would throw, so the parse runs only when an item is selected.
            if (cboScale.SelectedIndex == -1) return;
            // Substring(2) drops the two-character "1/" prefix, so "1/150" gives 150. Every combo
            // item must keep that prefix.
            int sc = Convert.ToInt32(cboScale.Text.Substring(2));
            // AddRecord clears and rebuilds every row, so changing the combo resets all per-row
            // scale edits to the new scale and every Output tick back to true.
            AddRecord(sc);
        }
        
		///========================================================================
		/// <summary>
        /// lnkCheckOn Click</summary>
		///========================================================================
		private void lnkCheckOn_Click(object sender, EventArgs e)
		{
            // The loop changes the table rows rather than the grid cells, so every row is ticked
            // whatever order the grid shows.
            for (int i = 0; i < m_Table.Rows.Count; i++)
			{
                DataRow dr = m_Table.Rows[i];
				// The grid is bound to a view of this table, so changing the rows updates the
				// checkboxes shown.
				dr["Output"] = true;
			}
		}

		///========================================================================
		/// <summary>
        /// lnkCheckOff Click</summary>
		///========================================================================
		private void lnkCheckOff_Click(object sender, EventArgs e)
		{
			// Unticking everything makes Check fail on OK until at least one row is ticked again.
			for (int i = 0; i < m_Table.Rows.Count; i++)
			{
                DataRow dr = m_Table.Rows[i];
				dr["Output"] = false;
			}
		}

        ///========================================================================
        /// <summary>
        /// btnOk Click</summary>
        ///========================================================================
        private void btnOk_Click(object sender, EventArgs e)
        {
            // ｺﾝﾄﾛｰﾙ
            frmWaiting fw = null;
            // A single Drawing is reused for every row. Clear at the top of each iteration resets
            // it, and the CAD setting is applied once before the loop.
            Drawing dw = null;
            // Any exception, including the FileNotFoundException for a missing template, lands in
            // the catch below. It is shown in a message box, the form stays open and Cancel stays
            // true, and DXF files already written remain on disk.
            try
            {
                //---------------------
                // 体験版のﾁｪｯｸ
                //---------------------
                if (Rcd.Edition == "Sample")
                {
                    // The sample edition is stopped before any check or folder dialog.
                    MessageBox.Show("サンプル版ではご利用頂けません。");
                    return;
                }                
                
                //---------------------
                // ﾁｪｯｸ
                //---------------------
                if (!Check())
                {
                    // Check has already put its error icon on lblPrompt, so this box only tells
                    // the user that something is wrong. The form stays open for correction.
                    MessageBox.Show("設定に不備があります。", Application.ProductName,
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                //---------------------
                // 図面出力フォルダの指定
                //---------------------
                // ﾀﾞｲｱﾛｸﾞの設定
                fbd.Description = "図面ﾃﾞｰﾀ(Dxfﾌｧｲﾙ)の出力ﾌｫﾙﾀﾞを指定して下さい。";
                fbd.ShowNewFolderButton = true;
                // The default folder falls back from the last output folder to the current job
                // folder, then the job folder, then the desktop.
                if (Directory.Exists(m_Rcd.RecentOutputFolder))
                    fbd.SelectedPath = m_Rcd.RecentOutputFolder;
                else if (Directory.Exists(m_Rcd.CurrentJobFolder))
                    fbd.SelectedPath = m_Rcd.CurrentJobFolder;
                else if (Directory.Exists(m_Rcd.JobFolder))
                    fbd.SelectedPath = m_Rcd.JobFolder;
                else
                    fbd.RootFolder = System.Environment.SpecialFolder.Desktop;
                
                // ﾀﾞｲｱﾛｸﾞの表示
                if (fbd.ShowDialog() == DialogResult.OK)
                {
                    // 出力ﾌｫﾙﾀﾞ
                    this.m_Rcd.RecentOutputFolder = fbd.SelectedPath;

                    //---------------------
                    // Dxfの出力
                    //---------------------
                    // SYRALIO.Drawingｵﾌﾞｼﾞｪｸﾄ
                    dw = new Drawing();
                    dw.DimensionUseText = true;
                    // The CAD setting is taken from the structure data and applies to every file
                    // of this run.
                    dw.Cad = m_Rcd.Cad;

                    // ﾊﾟﾗﾒｰﾀ情報を取得
                    string f = "Scale <> '-' AND Output = TRUE";
                    // Order is a zero-padded string, so this text sort gives the same order the
                    // grid shows.
                    string s = "Order";
                    // Only ticked rows whose scale is not "-" are exported. They are sorted by the
                    // zero-padded Order so files are written in list order.
                    DataRow[] dr = m_Table.Select(f, s, DataViewRowState.CurrentRows);

                    // 処理中の表示
                    fw = new frmWaiting();
                    fw.ShowCancelButton = true;
                    fw.PgbMin = 0;
                    // Progress runs from 0 to the number of selected rows. PgbValue is set to i +
                    // 1 before each row, so with 5 rows it shows 1 to 5.
                    fw.PgbMax = dr.Length;
                    // Show is modeless, so the loop keeps running on this thread. The
                    // Application.DoEvents call in each iteration lets the waiting form paint and
                    // register its cancel button.
                    fw.Show();

                    // Starting at No means the first existing file always brings up the overwrite
                    // dialog.
                    OverWriteEnum over = OverWriteEnum.No;  // 上書きﾌﾗｸﾞ

                    // 警告ﾒｯｾｰｼﾞ
                    System.Text.StringBuilder msg= new System.Text.StringBuilder();

                    // 図面の数だけDxfを出力
                    for (int i = 0; i < dr.Length; i++)
                    {
                        // 作図用具の初期化
                        dw.Clear();
                        
                        // Dxfﾌｧｲﾙ名
                        string ttl = dr[i]["Number"].ToString();
                        // The title drives three things: the output file name, whether a plan or
                        // an elevation is drawn, and the floor or grid-line name parsed back out
                        // of it.
                        string tl = dr[i]["Title"].ToString();
                        // Plan rows never set Direction, so the cell holds DBNull and ToString
                        // gives an empty string. Only the elevation branch uses it.
                        string dir = dr[i]["Direction"].ToString();
                        // For "1/100", p is 1. If the text had no "/", p would be -1 and
                        // Substring(0) would keep the whole string.
                        int p = dr[i]["Scale"].ToString().IndexOf("/");
                        // Takes the denominator after "/", so "1/100" gives 100. This value picks
                        // both the drawing scale and the frame template.
                        float sc = Convert.ToSingle(dr[i]["Scale"].ToString().Substring(p + 1));
                        // The file name is the drawing title, so two rows with the same title
                        // write to the same file.
                        string fn = fbd.SelectedPath + "\\" + tl + ".dxf";

                        // 図枠ﾌｧｲﾙ名
                        string tp = Application.StartupPath + "\\Template\\" +
                            m_Paper + "_" + sc.ToString() + ".dxf";
                        // With A3 at 1/100 the template path is Template\A3_100.dxf under the
                        // startup folder. Every scale offered in the combo or the grid needs a
                        // matching file, otherwise the whole export stops at the first row that
                        // uses it.
                        if (File.Exists(tp) == false)
                            throw new FileNotFoundException("図枠ﾌｧｲﾙが見つかりません。", tp);

                        //-------------------------
                        // 図枠と処理ﾉｰﾄの出力
                        //-------------------------
                        // ｲﾍﾞﾝﾄ処理
                        Application.DoEvents();

                        // 処理中
                        fw.PgbValue = i + 1;
                        fw.Status = "処理中です・・・";

                        // ｷｬﾝｾﾙﾎﾞﾀﾝﾁｪｯｸ
                        if (fw.Cancel)
                        {
                            // The cancel flag is checked once per row before that row is drawn. OK
                            // returns with m_Cancel still true and the finally disposes fw; any
                            // other answer carries on with this row.
                            DialogResult res = MessageBox.Show(
                                "処理を中止します。よろしいですか？",
                                Application.ProductName,
                                MessageBoxButtons.OKCancel,
                                MessageBoxIcon.Question);
                            if (res == DialogResult.OK)
                                return;
                        }

                        // ﾃﾞｰﾀの書き込みﾁｪｯｸ
                        bool b = true;
                        if (File.Exists(fn))
                        {
                            // over carries across iterations. AllYes and AllNo answer every later
                            // existing file without asking, while Yes and No apply only to this
                            // file, so the next existing file prompts again.
                            if (over == OverWriteEnum.AllYes)
                                b = true;
                            else if (over == OverWriteEnum.AllNo)
                                b = false;
                            else
                            {
                                // The dialog is modal and shows only the file name. Its Result is
                                // read after ShowDialog returns.
                                frmOverWrite f1 = new frmOverWrite(tl + ".dxf");
                                f1.ShowDialog();
                                // The answer is stored in over rather than in b alone, which is
                                // what lets AllYes or AllNo skip the prompt for later files.
                                over = f1.Result;
                                switch (over)
                                {
                                    case OverWriteEnum.Yes:
                                        b = true;
                                        break;
                                    case OverWriteEnum.No:
                                        b = false;
                                        break;
                                    case OverWriteEnum.AllYes:
                                        b = true;
                                        break;
                                    case OverWriteEnum.AllNo:
                                        b = false;
                                        break;
                                    case OverWriteEnum.Cancel:
                                        MessageBox.Show("処理を中止します。", Application.ProductName,
                                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        // f1 is disposed here because returning skips the Dispose
                                        // call after the switch.
                                        f1.Dispose();
                                        return;
                                }
                                f1.Dispose();
                            }
                        }

                        // ﾌﾟﾛｸﾞﾚｽﾊﾞｰを再描画
                        fw.Refresh();

                        // When overwriting was declined, the existing file is left untouched and
                        // nothing is drawn for this row.
                        if (b)
                        {
                            // 作図用具
                            dw.Scale = sc;
                            // Clear runs at the top of each row and the scale can differ per row,
                            // so the scale, text and dimension settings are applied again for
                            // every drawn row.
                            dw.TextStyle = "2.5x2.5";
                            dw.TextHeight = 2.5f;
                            dw.DimensionStyle = "Style2.5";
                            dw.DimensionTextHeight = 2.5f;
                            dw.DimensionUseText = true;

                            // 階伏図
                            if (tl.IndexOf("伏図") != -1)
                            {
                                // 階
                                string fk = tl.Replace("階伏図", "");
                                // Replace leaves "基礎伏図" unchanged because it contains no "階伏図", so
                                // the footing plan is mapped to floor "F" explicitly. "2階伏図"
                                // becomes "2".
                                if (tl == "基礎伏図") fk = "F";

                                // Planｵﾌﾞｼﾞｪｸﾄ
                                Plan pl = new Plan(m_Rcd, m_Dp, dw);
                                pl.Floor = fk;
                                // The origin depends only on paper and scale, so plans and
                                // elevations at the same scale share it.
                                pl.Origin = GetOrigin(sc);
                                // Both branches set the same title, member-list, bar and code
                                // options from the row and the three checkboxes.
                                pl.Title = tl;
                                pl.DrawList = chkMemberList.Checked;
                                pl.DrawBar = chkBar.Checked;
                                pl.DrawCode = chkCode.Checked;

                                // 伏図の作図
                                pl.Draw();
                            }
                            
                            // 軸組図
                            else if (tl.IndexOf("軸組図") != -1)
                            {
                                // 通り芯ﾗｲﾝ
                                string bl = tl.Replace("通り軸組図", "");
                                // The title was built in AddRecord as the grid line name plus
                                // "通り軸組図", so stripping that suffix gives the name back: "X1通り軸組図"
                                // gives "X1". The line object is then looked up by that name.
                                SYRALIO.LineObject bx = m_Dp.BaseLines.SearchByName(bl);
                                // Elevationｵﾌﾞｼﾞｪｸﾄ
                                Elevation el = new Elevation(m_Rcd, m_Dp, dw);
                                el.BaseLine = bx;
                                // This is "南" for horizontal and inclined lines and "東" for
                                // vertical ones, as AddRecord assigned them.
                                el.Direction = dir;
                                el.Origin = GetOrigin(sc);
                                el.Title = tl;
                                el.DrawList = chkMemberList.Checked;
                                el.DrawBar = chkBar.Checked;
                                el.DrawCode = chkCode.Checked;

                                // 軸組図の作図
                                el.Draw();
                            }                            

                            // Dxfﾌｧｲﾙの新規作成
                            dw.WriteDxf(tp, fn);
                        }
                    }

                    // 結果ﾒｯｾｰｼﾞ
                    this.m_Message = msg.ToString();
                    // This runs even when every existing file was skipped through the overwrite
                    // dialog, because reaching the end of the loop is all it requires.
                    this.m_Cancel = false;

                    // ﾌｫｰﾑを閉じる
                    Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                // Being in finally, this also runs on the early returns inside the loop, so the
                // waiting form is closed however the export ends.
                if (fw != null) fw.Dispose();
            }
        }

        ///========================================================================
        /// <summary>
        /// btnCancel Click</summary>
        ///========================================================================
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // ﾌｫｰﾑを閉じる
            Close();
        }

        #region "ﾘｽﾄ"

        ///========================================================================
        /// <summary>
        /// fg MouseMove</summary>
        ///========================================================================
        private void fg_MouseMove(object sender, MouseEventArgs e)
        {
            // MouseCol follows the bound column order: 1 is Number, 2 Title, 3 Direction, 4 Scale
            // and 5 Output. Column 0 and any other value fall to the default and blank the status
            // text.
            switch (fg.MouseCol)
            {
                case 1:
                    sl.Text = "図面番号を示します。";
                    break;
                case 2:
                    sl.Text = "図面ﾀｲﾄﾙを示します。";
                    break;
                case 3:
                    sl.Text = "方向を示します。";
                    break;
                case 4:
                    sl.Text = "ｽｹｰﾙを示します。";
                    break;
                case 5:
                    sl.Text = "出力する場合、ﾁｪｯｸします。";
                    break;
                default:
                    sl.Text = string.Empty;
                    break;
            }
        }

        ///========================================================================
        /// <summary>
        /// fg MouseLeave</summary>
        ///========================================================================
        private void fg_MouseLeave(object sender, EventArgs e)
        {
            sl.Text = string.Empty;
        }

        #endregion

		//------------------------------------------------------------------------

	#endregion

	#region "Privateﾒｿｯﾄﾞ"

		//===========================================================
		//   Privateﾒｿｯﾄﾞ
		//===========================================================

		///========================================================================
		/// <summary>
        /// ﾊﾝﾄﾞﾙを追加</summary>
		///========================================================================
		private void AddHandler()
		{
            // Load's finally is the only caller, so each handler is attached once. A second call
            // would attach every handler twice, and a scale change would then run AddRecord twice.
            chkMemberList.MouseEnter += new EventHandler(Control_MouseEnter);
            chkBar.MouseEnter += new EventHandler(Control_MouseEnter);
            chkCode.MouseEnter += new EventHandler(Control_MouseEnter);
            cboScale.MouseEnter += new EventHandler(Control_MouseEnter);
			lnkCheckOn.MouseEnter += new EventHandler(Control_MouseEnter);
			lnkCheckOff.MouseEnter += new EventHandler(Control_MouseEnter);
			btnOk.MouseEnter += new EventHandler(Control_MouseEnter);
			btnCancel.MouseEnter += new EventHandler(Control_MouseEnter);

            chkMemberList.MouseLeave += new EventHandler(Control_MouseLeave);
            chkBar.MouseLeave += new EventHandler(Control_MouseLeave);
            chkCode.MouseLeave += new EventHandler(Control_MouseLeave);
            cboScale.MouseLeave += new EventHandler(Control_MouseLeave);
			lnkCheckOn.MouseLeave += new EventHandler(Control_MouseLeave);
			lnkCheckOff.MouseLeave += new EventHandler(Control_MouseLeave);
			btnOk.MouseLeave += new EventHandler(Control_MouseLeave);
			btnCancel.MouseLeave += new EventHandler(Control_MouseLeave);

            cboScale.SelectedIndexChanged += new EventHandler(cboScale_SelectedIndexChanged);
            lnkCheckOn.Click += new EventHandler(lnkCheckOn_Click);
			lnkCheckOff.Click += new EventHandler(lnkCheckOff_Click);
			btnOk.Click += new EventHandler(btnOk_Click);
			// btnCancel also carries DialogResult.Cancel and is the form's CancelButton, so Escape
			// or the click closes a modally shown form as well. AcceptButton makes Enter trigger
			// btnOk's Click.
			btnCancel.Click += new EventHandler(btnCancel_Click);

            // The grid hints come from the column under the mouse, not the control name, so the
            // grid gets its own pair of handlers.
            fg.MouseMove += new MouseEventHandler(fg_MouseMove);
            fg.MouseLeave += new EventHandler(fg_MouseLeave);
		}

		///========================================================================
		/// <summary>
        /// 図面出力ﾃｰﾌﾞﾙを作成</summary>
		///========================================================================
		private void CreateTable()
		{
			// One variable is reused for each new column in turn.
			DataColumn dc = null;
				
			try
			{
				//-------------------
				// ﾃｰﾌﾞﾙの作成
				//-------------------
				m_Table = new DataTable();

				// 図面番号
				dc = new DataColumn("Number", typeof(string));
				m_Table.Columns.Add(dc);

				// 図面ﾀｲﾄﾙ
				dc = new DataColumn("Title", typeof(string));
				m_Table.Columns.Add(dc);

				// 方向(軸組図のみ)
                dc = new DataColumn("Direction", typeof(string));
                m_Table.Columns.Add(dc);

                // ｽｹｰﾙ
                dc = new DataColumn("Scale", typeof(string));
                m_Table.Columns.Add(dc);

                // 出力
                dc = new DataColumn("Output", typeof(bool));
                // Output is the only bool column. The grid shows it as a checkbox, and btnOk's
                // filter "Output = TRUE" and Check's Convert.ToBoolean both rely on its type.
                m_Table.Columns.Add(dc);

                // 並び順序
                dc = new DataColumn("Order", typeof(string));
                m_Table.Columns.Add(dc);
			}
			catch (Exception ex)
			{
                // The message gets the form name and method appended, for example
                // "...(frmDrawing.CreateTable)", since Name is set to "frmDrawing" in
                // InitializeComponent.
                string msg = ex.Message + "(" + this.Name + ".CreateTable)";
				throw new ApplicationException(msg);
			}
			finally
			{
				if (dc != null) dc.Dispose();
			}
		}

		///========================================================================
		/// <summary>
        /// ﾚｺｰﾄﾞを追加</summary>
		///========================================================================
        private void AddRecord(int scale)
		{
            // Rebuilds the whole list in a fixed group order: footing plan, floor plans,
            // horizontal grid lines, vertical grid lines, then inclined grid lines. Every row gets
            // the same scale text, a tick in Output, a running number and a matching Order.
            try
            {
                // 名称の重複対策!!
                m_Table.Clear();

                // Starts at 0, so the first row added is number "1" with Order "001".
                int c = 0;      // 図面ｶｳﾝﾄ

                // 階の動的取得
                List<string> lst = m_Rcd.GetFloorList(SortOrder.Ascending);

                //----------------
                // 基礎伏図
                //----------------
                if (m_Dp.Polygons.SearchByLayer("Footing").Count > 0)
                {
                    // The footing row is added only when at least one polygon is found on the
                    // Footing layer. Otherwise numbering starts with the first floor plan.
                    c++;
                    DataRow dr = m_Table.NewRow();
                    dr["Number"] = c.ToString();
                    dr["Title"] = "基礎伏図";
                    dr["Scale"] = "1/" + scale.ToString();
                    dr["Output"] = true;
                    // Order is zero-padded so the string sort in ShowList and btnOk matches
                    // numeric order: "002" sorts before "010", while "2" would sort after "10".
                    // Three digits keep this correct up to 999 drawings.
                    dr["Order"] = c.ToString("000");
                    m_Table.Rows.Add(dr);
                }
                
                //----------------
                // 各階伏図
                //----------------
                for (int i = 0; i < lst.Count; i++)
                {
                    // c runs on across all categories, so drawing numbers are consecutive over the
                    // whole list, e.g. footing 1, floors 2 to 4, then grid lines from 5.
                    c++;
                    DataRow dr = m_Table.NewRow();
                    dr["Number"] = c.ToString();
                    dr["Title"] = lst[i] + "階伏図";
                    dr["Scale"] = "1/" + scale.ToString();
                    dr["Output"] = true;
                    dr["Order"] = c.ToString("000");
                    m_Table.Rows.Add(dr);
                }
                
                //----------------
                // 南北通りの軸組図
                //----------------
                // 基準線を除外した通り芯を取得
                List<LineObject> lx;
                lx = new List<LineObject>();
                // Builds lx, the named grid lines that carry at least one member. The three
                // direction groups below are all filtered from it.
                for (int i = 0; i < m_Dp.BaseLines.Count; i++)
                {
                    LineObject ln = m_Dp.BaseLines[i];
                    // Lines with an empty name are left out. Named lines are listed only if some
                    // column, beam, wall or footing is found on them.
                    if (ln.Name != string.Empty)
                    {
                        // The searches run in order and || stops at the first non-empty result, so
                        // a line with columns is added without searching for beams, walls or
                        // footings.
                        if (m_Rcd.GetColumns(m_Dp, ln).Count > 0 ||
                            m_Rcd.GetBeams(m_Dp, ln, false).Count > 0 ||
                            m_Rcd.GetWalls(m_Dp, ln, 500f).Count > 0 ||
                            m_Rcd.GetFootings(m_Dp, ln).Count > 0)
                            lx.Add(ln);
                    }
                }
                
                // 南北通りのみを取得
                LineSort cmp = new LineSort();
                List<LineObject> lx1;
                // Horizontal grid lines are listed with direction 南 and vertical ones with 東.
                // Inclined ones are also given 南.
                lx1 = lx.FindAll(l => l.IsHorizontal);
                cmp.CompareY = true;  //左下→右上
                lx1.Sort(cmp);  

                // 南北通り
                for (int i = 0; i < lx1.Count; i++)
                {
                    c++;
                    DataRow dr = m_Table.NewRow();
                    dr["Number"] = c.ToString();
                    dr["Title"] = lx1[i].Name + "通り軸組図";
                    dr["Direction"] = "南";
                    dr["Scale"] = "1/" + scale.ToString();
                    dr["Output"] = true;
                    dr["Order"] = c.ToString("000");
                    m_Table.Rows.Add(dr);
                }

                //----------------
                // 東西通りの軸組図
                //----------------
                List<LineObject> lx2;
                // Vertical lines are sorted with CompareY false and listed with direction "東".
                lx2 = lx.FindAll(l => l.IsVertical);
                cmp.CompareY = false;  //左下→右上
                lx2.Sort(cmp);

                // 東西通り
                for (int i = 0; i < lx2.Count; i++)
                {
                    c++;
                    DataRow dr = m_Table.NewRow();
                    dr["Number"] = c.ToString();
                    dr["Title"] = lx2[i].Name + "通り軸組図";
                    dr["Direction"] = "東";
                    dr["Scale"] = "1/" + scale.ToString();
                    dr["Output"] = true;
                    dr["Order"] = c.ToString("000");
                    m_Table.Rows.Add(dr);
                }

                //------------------
                // 斜線通りの軸組図
                //------------------
                List<LineObject> lx3;
                // Inclined lines reuse the comparer left in its vertical-line setting.
                lx3 = lx.FindAll(l => l.IsInclined);
                // cmp still has CompareY = false from the east-west sort, so inclined grid lines
                // are ordered the same way as the vertical ones. Setting CompareY between the two
                // sorts would change their order.
                lx3.Sort(cmp);

                // 斜め通り
                for (int i = 0; i < lx3.Count; i++)
                {
                    c++;
                    DataRow dr = m_Table.NewRow();
                    dr["Number"] = c.ToString();
                    dr["Title"] = lx3[i].Name + "通り軸組図";
                    dr["Direction"] = "南";
                    dr["Scale"] = "1/" + scale.ToString();
                    dr["Output"] = true;
                    dr["Order"] = c.ToString("000");
                    m_Table.Rows.Add(dr);
                }
            }
            catch (Exception ex)
            {
                string msg = ex.Message + "(" + this.Name + ".AddRecord)";
                throw new ApplicationException(msg);
            }
		}

		///========================================================================
		/// <summary>
        /// ｽｹｰﾙを取得</summary>
        /// <param name="paper">ﾍﾞｰｽとなる図枠の用紙ｻｲｽﾞ</param>
        /// <param name="isElevation">伏図の場合false, 軸組図の場合true</param>
		///========================================================================
		private int GetScale(string paper, bool isElevation)
		{
            //------------------
            // 配筋図の作成範囲
            //------------------
            float x1 = float.MaxValue;
            // The bounds start at the opposite extremes, so the first member found sets both the
            // lower and the upper value.
            float y1 = float.MaxValue;
            float z1 = float.MaxValue;
            float x2 = float.MinValue;
            float y2 = float.MinValue;
            float z2 = float.MinValue;

            // 柱
            for (int i = 0; i < m_Dp.Points.Count; i++)
            {
                // IndexOf matches any layer whose name contains "Column_", not only names starting
                // with it. The same holds for the Beam_, Wall_, Slab_ and Footing tests below.
                if (m_Dp.Points[i].Layer.IndexOf("Column_") != -1)
                {
                    PointObject p = m_Dp.Points[i];
                    if (p.X < x1) x1 = p.X;
                    if (p.Y < y1) y1 = p.Y;
                    if (p.X > x2) x2 = p.X;
                    if (p.Y > y2) y2 = p.Y;
                    if (p.Info.ContainsKey("SZ") || p.Info.ContainsKey("EZ"))
                    {
                        float sz = Convert.ToSingle(p.Info["SZ"]);
                        float ez = Convert.ToSingle(p.Info["EZ"]);
                        if (sz < z1) z1 = sz;
                        if (ez > z2) z2 = ez;
                    }
                }
            }

            // 梁
            for (int i = 0; i < m_Dp.Lines.Count; i++)
            {
                // 梁
                if (m_Dp.Lines[i].Layer.IndexOf("Beam_") != -1)
                {
                    LineObject ln = m_Dp.Lines[i];
                    if (ln.Sx < x1) x1 = ln.Sx;
                    if (ln.Sy < y1) y1 = ln.Sy;
                    if (ln.Ex < x1) x1 = ln.Ex;
                    if (ln.Ey < y1) y1 = ln.Ey;
                    if (ln.Sx > x2) x2 = ln.Sx;
                    if (ln.Ex > x2) x2 = ln.Ex;
                    if (ln.Sy > y2) y2 = ln.Sy;
                    if (ln.Ey > y2) y2 = ln.Ey;
                    if (ln.Info.ContainsKey("SZ") || ln.Info.ContainsKey("EZ"))
                    {
                        float sz = Convert.ToSingle(ln.Info["SZ"]);
                        float ez = Convert.ToSingle(ln.Info["EZ"]);
                        if (sz < z1) z1 = sz;
                        // Beam ends may sit at different levels, so both ends widen the range in
                        // each direction.
                        if (ez < z1) z1 = ez;
                        if (sz > z2) z2 = sz;
                        if (ez > z2) z2 = ez;
                    }
                }

                // 壁
                else if (m_Dp.Lines[i].Layer.IndexOf("Wall_") != -1)
                {
                    LineObject ln = m_Dp.Lines[i];
                    if (ln.Sx < x1) x1 = ln.Sx;
                    if (ln.Sy < y1) y1 = ln.Sy;
                    if (ln.Ex < x1) x1 = ln.Ex;
                    if (ln.Ey < y1) y1 = ln.Ey;
                    if (ln.Sx > x2) x2 = ln.Sx;
                    if (ln.Ex > x2) x2 = ln.Ex;
                    if (ln.Sy > y2) y2 = ln.Sy;
                    if (ln.Ey > y2) y2 = ln.Ey;
                    // For walls, Z0 can lower the bottom bound and Z3 can raise the top bound.
                    if (ln.Info.ContainsKey("Z0") || ln.Info.ContainsKey("Z3"))
                    {
                        float z0 = Convert.ToSingle(ln.Info["Z0"]);
                        float z3 = Convert.ToSingle(ln.Info["Z3"]);
                        if (z0 < z1) z1 = z0;
                        if (z3 > z2) z2 = z3;
                    }
                }
            }

            // ｽﾗﾌﾞ
            for (int i = 0; i < m_Dp.Polygons.Count; i++)
            {
                if (m_Dp.Polygons[i].Layer.IndexOf("Slab_") != -1)
                {
                    PolygonObject pl = m_Dp.Polygons[i];
                    for (int j = 0; j < pl.Points.Length; j++)
                    {
                        PointF p = pl.Points[j];
                        if (p.X < x1) x1 = p.X;
                        if (p.Y < y1) y1 = p.Y;
                        if (p.X > x2) x2 = p.X;
                        if (p.Y > y2) y2 = p.Y;
                    }
                    // The level name is turned into a height through m_Rcd.GetLevel. A slab adds
                    // that single height to both the lower and the upper bound.
                    if (pl.Info.ContainsKey("Level"))
                    {
                        float lv = m_Rcd.GetLevel(pl.Info["Level"].ToString());
                        if (lv < z1) z1 = lv;
                        if (lv > z2) z2 = lv;
                    }
                }
                // 基礎
                else if (m_Dp.Polygons[i].Layer.IndexOf("Footing") != -1)
                {
                    PolygonObject pl = m_Dp.Polygons[i];
                    for (int j = 0; j < pl.Points.Length; j++)
                    {
                        PointF p = pl.Points[j];
                        if (p.X < x1) x1 = p.X;
                        if (p.Y < y1) y1 = p.Y;
                        if (p.X > x2) x2 = p.X;
                        if (p.Y > y2) y2 = p.Y;
                    }
                    if (pl.Info.ContainsKey("BottomLevel"))
                    {
                        float bl = Convert.ToSingle(pl.Info["BottomLevel"]);
                        // Footings only extend the lower level bound.
                        if (bl < z1) z1 = bl;
                    }
                }
            }

            // 配筋図の幅、高さ
            float w = x2 - x1;
            float h = y2 - y1;
            // For an elevation, the horizontal size is the longer of the two plan extents and the
            // vertical size is the level range from the Z values.
            if (isElevation)
            {
                // 幅と高さを逆転
                if (y2 - y1 > w) w = y2 - y1;
                // The vertical size of an elevation is the full level range, from the lowest
                // footing, member or slab level to the highest.
                h = z2 - z1;
            }
            
            // A3判相当あたりの分母
            int s1 = 50;
            int s2 = 50;

            // A1、A2判なら補正
            if (paper == "A1")
            {
                // Same rule with larger divisors for the bigger sheet. A width of 25000 gives
                // 10*(4+1) = 50 here, against 90 on A3.
                s1 = 10 * ((int)(w / 6000) + 1);
                s2 = 10 * ((int)(h / 4000) + 1);
                if (s1 < 30) s1 = 30;
                if (s2 < 30) s2 = 30;
            }
            else if (paper == "A2")
            {
                // A2 uses the same rule with divisors of 4200 and 2800. A width of 25000 gives
                // 10*(5+1) = 60.
                s1 = 10 * ((int)(w / 4200) + 1);
                s2 = 10 * ((int)(h / 2800) + 1);
                if (s1 < 30) s1 = 30;
                if (s2 < 30) s2 = 30;
            }
            else
            {
                // Each axis gets the smallest multiple of 10 strictly above extent divided by the
                // A3 divisor. A plan 14000 wide and 9000 deep gives s1 = 10*(4+1) = 50 and s2 =
                // 10*(4+1) = 50. A width of exactly 3000 gives 20, which is raised to 30.
                s1 = 10 * ((int)(w / 3000) + 1);
                s2 = 10 * ((int)(h / 2000) + 1);
                if (s1 < 30) s1 = 30;
                if (s2 < 30) s2 = 30;
            }

            // 指定値
            int s = s1;
            // The larger denominator is kept so the drawing fits in both directions.
            if (s1 < s2) s = s2;    // 大きい方をとる

            // ｽｹｰﾙﾎﾞｯｸｽから該当値を取得
            for (int i = 0; i < cboScale.Items.Count; i++)
            {
                // The items are ascending, so this returns the smallest listed denominator not
                // below s. For example, s = 110 returns 120 and s = 50 returns 50.
                int v = Convert.ToInt32(cboScale.Items[i].ToString().Substring(2));
                if (v >= s) return v;
            }

            // 無ければ大きな値
            return 300;
        }

		///========================================================================
		/// <summary>
        /// ｵﾘｼﾞﾝを取得</summary>
        /// <param name="scale">ｽｹｰﾙ</param>
		///========================================================================
		private PointF GetOrigin(float scale)
		{
			// The offsets depend only on paper and scale. btnOk passes the row's scale, so the
			// origin grows with the denominator. On A1 at 1/100 the origin is (-32000, -17700).
			if (m_Paper == "A1")
			{
				// The offsets are paper-space millimetres multiplied by the scale, so on A3 at
				// 1/100 the origin is (-16000, -8850).
				float x = -320 * scale;	// -297-10-13(中央点+余白+処理ﾉｰﾄ幅)
				float y = -177 * scale;
				return new PointF(x, y);
			}
			else if (m_Paper == "A2")
			{
				float x = -227 * scale;	// -210-10-7
				float y = -126 * scale;
				return new PointF(x, y);
			}
			else
			{
				// A3 branch, which is the one taken while m_Paper stays "A3".
				float x = -160 * scale;
				float y = -88.5f * scale;
				return new PointF(x, y);
			}
		}

		///========================================================================
		/// <summary>
        /// ﾘｽﾄを表示</summary>
		///========================================================================
		private void ShowList()
		{
			// Runs once from Load. Later AddRecord calls refill the same table, and the bound view
			// shows the new rows without this method running again.
			try
			{
				// ﾌﾚｯｼｭを一旦停止
				fg.Redraw = false;

				// ﾃﾞｰﾀﾋﾞｭｰをﾘｽﾄのﾃﾞｰﾀｿｰｽに設定
                DataView dv = new DataView(m_Table, string.Empty, 
                    "Order", DataViewRowState.CurrentRows);
				// The view is sorted by Order, and grid sorting is turned off below, so grid rows
				// keep the export order.
				fg.DataSource = dv;

                // ﾌﾟﾛﾊﾟﾃｨ設定
                fg.ShowCursor = true;
                // The Cols indexes used below exist only after DataSource is set. Column 0 is the
                // fixed column, and 1 to 6 are the table columns in CreateTable order, so adding
                // or reordering table columns shifts every index here and in fg_MouseMove.
                fg.ShowErrors = true;
                fg.ShowSortPosition = ShowSortPositionEnum.None;
                fg.HighLight = HighLightEnum.WithFocus;
                fg.AllowAddNew = false;
                fg.AllowEditing = true;
                fg.AllowDelete = false;
                fg.AllowSorting = AllowSortingEnum.None;              
                // Number, title and direction are read-only. Only the scale (column 4) and the
                // output tick (column 5) can be edited.
                fg.Cols[1].AllowEditing = false;
                fg.Cols[2].AllowEditing = false;
                fg.Cols[3].AllowEditing = false;
                fg.Cols[4].AllowEditing = true;
                fg.Cols[5].AllowEditing = true;

                //----------------
                // 見出しの設定
                //----------------
                fg[0, 1] = "図番";
				fg[0, 2] = "図面";
                fg[0, 3] = "方向";
                fg[0, 4] = "ｽｹｰﾙ";
                // Row 0 is the fixed header row. The headings override the column names the
                // binding would otherwise show.
                fg[0, 5] = "出力";

                //----------------
                // 配置と書式
                //----------------
                for (int i = 1; i < fg.Cols.Count; i++)
                {
                    fg.Cols[i].TextAlignFixed = TextAlignEnum.CenterCenter;
                    fg.Cols[i].TextAlign = TextAlignEnum.CenterCenter;
                }
                fg.Cols[2].TextAlign = TextAlignEnum.LeftCenter;
                // These entries must keep the "1/" format of cboScale so btnOk can parse them and
                // find a matching template.
                fg.Cols[4].ComboList = "1/50|1/60|1/80|1/100|1/120|1/150|1/200|1/250|1/300";

                // 幅
                fg.Cols[0].Width = 30;
                // Column 0 is the narrow fixed column and column 2, the title, is the widest.
                fg.Cols[1].Width = 50;
                fg.Cols[2].Width = 180;
                // Direction stays in the table because Elevation uses it, but it is hidden. Column
                // 6 is Order, used only for sorting.
                fg.Cols[3].Visible = false;
                fg.Cols[4].Width = 50;
                fg.Cols[5].Width = 50;
                fg.Cols[6].Visible = false;

				// 行高さの下限値
				fg.Rows.MinSize = 19;
			}
			catch (Exception ex)
			{
				string msg = ex.Message + "(" + this.Name + ".ShowList)";
				throw new ApplicationException(msg, ex);
			}
			finally
			{
				// ﾌﾚｯｼｭを再開
				fg.Redraw = true;
			}
		}

		///========================================================================
		/// <summary>
        /// ﾁｪｯｸを行う</summary>
		///========================================================================
		private bool Check()
		{
			// b is the overall result and b1 records whether any row is ticked.
			bool b = true;
			bool b1 = false;

			//---------------
			// ｴﾗｰ表示をｸﾘｱ
			//---------------
			Rcd.ClearErrIcon(err, this);

			DataView dv = (DataView)fg.DataSource;

			// ﾁｪｯｸ
			for (int i = 1; i < fg.Rows.Count; i++)
			{
				// Row 0 is the header, so data rows start at 1. The cell is read by column name,
				// and a single ticked row is enough to pass.
				if (Convert.ToBoolean(fg[i, "Output"])) b1 = true;
			}
			if (b1 == false)
			{
				b = false;
				// This is the only rule checked. Per-row scales come from the combo lists, so they
				// are not validated here.
				err.SetError(lblPrompt, "出力がﾁｪｯｸされていません。出力したい図面をﾁｪｯｸして下さい。");
			}

			return b;
		}

	#endregion
    #region "Windowsﾌｫｰﾑﾃﾞｻﾞｲﾅで生成されたｺｰﾄﾞ"

        //===============================================================
        //      Windowsﾌｫｰﾑﾃﾞｻﾞｲﾅによって作成されたｺｰﾄﾞ
        //===============================================================

        protected override void Dispose(bool disposing)
		{
			// components owns the ErrorProvider. The other controls belong to the form's Controls
			// collection and are disposed by base.Dispose.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out the controls and wires only the Load event. Every other handler is attached
		/// later by AddHandler, so events raised while the designer code runs or during Load do not
		/// reach them.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(RCD.frmDrawing));
            this.err = new global::System.Windows.Forms.ErrorProvider(this.components);
            this.sts = new global::System.Windows.Forms.StatusStrip();
            this.sl = new global::System.Windows.Forms.ToolStripStatusLabel();
            this.lblPrompt = new global::System.Windows.Forms.Label();
            this.lblScale = new global::System.Windows.Forms.Label();
            this.cboScale = new global::System.Windows.Forms.ComboBox();
            this.lnkCheckOff = new global::System.Windows.Forms.LinkLabel();
            this.lnkCheckOn = new global::System.Windows.Forms.LinkLabel();
            this.btnCancel = new global::System.Windows.Forms.Button();
            this.btnOk = new global::System.Windows.Forms.Button();
            this.fbd = new global::System.Windows.Forms.FolderBrowserDialog();
            this.fg = new global::SYRALIO.C1FlexGridEx();
            this.chkMemberList = new global::System.Windows.Forms.CheckBox();
            this.chkCode = new global::System.Windows.Forms.CheckBox();
            this.chkBar = new global::System.Windows.Forms.CheckBox();
            ((global::System.ComponentModel.ISupportInitialize)(this.err)).BeginInit();
            this.sts.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.fg)).BeginInit();
            this.SuspendLayout();
            // 
            // err
            // 
            this.err.ContainerControl = this;
            // 
            // sts
            // 
            this.sts.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.sl});
            this.sts.Location = new global::System.Drawing.Point(0, 339);
            this.sts.Name = "sts";
            this.sts.Size = new global::System.Drawing.Size(404, 22);
            this.sts.SizingGrip = false;
            this.sts.TabIndex = 17;
            // 
            // sl
            // 
            this.sl.Font = new global::System.Drawing.Font("ＭＳ ゴシック", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.sl.Name = "sl";
            this.sl.Size = new global::System.Drawing.Size(0, 17);
            this.sl.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPrompt
            // 
            this.lblPrompt.AutoSize = true;
            this.lblPrompt.Location = new global::System.Drawing.Point(10, 10);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Size = new global::System.Drawing.Size(293, 12);
            this.lblPrompt.TabIndex = 12;
            this.lblPrompt.Text = "出力したい図面をﾁｪｯｸし、OKﾎﾞﾀﾝをｸﾘｯｸして下さい。";
            this.lblPrompt.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblScale
            // 
            this.lblScale.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left)));
            this.lblScale.Font = new global::System.Drawing.Font("ＭＳ ゴシック", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblScale.Location = new global::System.Drawing.Point(10, 310);
            this.lblScale.Name = "lblScale";
            this.lblScale.Size = new global::System.Drawing.Size(40, 20);
            this.lblScale.TabIndex = 14;
            this.lblScale.Text = "ｽｹｰﾙ:";
            this.lblScale.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboScale
            // 
            this.cboScale.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left)));
            this.cboScale.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboScale.FormattingEnabled = true;
            this.cboScale.Items.AddRange(new object[] {
            "1/50",
            "1/60",
            "1/80",
            "1/100",
            "1/120",
            "1/150",
            "1/200",
            "1/250",
            "1/300"});
            this.cboScale.Location = new global::System.Drawing.Point(50, 310);
            this.cboScale.Name = "cboScale";
            this.cboScale.Size = new global::System.Drawing.Size(60, 20);
            this.cboScale.TabIndex = 2;
            // 
            // lnkCheckOff
            // 
            this.lnkCheckOff.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right)));
            this.lnkCheckOff.AutoSize = true;
            this.lnkCheckOff.Location = new global::System.Drawing.Point(320, 285);
            this.lnkCheckOff.Name = "lnkCheckOff";
            this.lnkCheckOff.Size = new global::System.Drawing.Size(65, 12);
            this.lnkCheckOff.TabIndex = 9;
            this.lnkCheckOff.TabStop = true;
            this.lnkCheckOff.Text = "全てﾁｪｯｸｵﾌ";
            // 
            // lnkCheckOn
            // 
            this.lnkCheckOn.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right)));
            this.lnkCheckOn.AutoSize = true;
            this.lnkCheckOn.Location = new global::System.Drawing.Point(260, 285);
            this.lnkCheckOn.Name = "lnkCheckOn";
            this.lnkCheckOn.Size = new global::System.Drawing.Size(53, 12);
            this.lnkCheckOn.TabIndex = 8;
            this.lnkCheckOn.TabStop = true;
            this.lnkCheckOn.Text = "全てﾁｪｯｸ";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = global::System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new global::System.Drawing.Point(325, 310);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new global::System.Drawing.Size(70, 25);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "ｷｬﾝｾﾙ";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.FlatStyle = global::System.Windows.Forms.FlatStyle.System;
            this.btnOk.Location = new global::System.Drawing.Point(250, 310);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new global::System.Drawing.Size(70, 25);
            this.btnOk.TabIndex = 10;
            this.btnOk.Text = "OK";
            // 
            // fg
            // 
            this.fg.Anchor = ((global::System.Windows.Forms.AnchorStyles)((((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom)
                        | global::System.Windows.Forms.AnchorStyles.Left)
                        | global::System.Windows.Forms.AnchorStyles.Right)));
            this.fg.ColumnInfo = "10,1,0,0,0,-1,Columns:";
            this.fg.Location = new global::System.Drawing.Point(5, 30);
            this.fg.Name = "fg";
            this.fg.Size = new global::System.Drawing.Size(395, 240);
            this.fg.TabIndex = 18;
            // 
            // chkMemberList
            // 
            this.chkMemberList.AutoSize = true;
            this.chkMemberList.Checked = true;
            this.chkMemberList.CheckState = global::System.Windows.Forms.CheckState.Checked;
            this.chkMemberList.Location = new global::System.Drawing.Point(10, 285);
            this.chkMemberList.Name = "chkMemberList";
            this.chkMemberList.Size = new global::System.Drawing.Size(66, 16);
            this.chkMemberList.TabIndex = 19;
            this.chkMemberList.Text = "部材ﾘｽﾄ";
            this.chkMemberList.UseVisualStyleBackColor = true;
            // 
            // chkCode
            // 
            this.chkCode.AutoSize = true;
            this.chkCode.Checked = true;
            this.chkCode.CheckState = global::System.Windows.Forms.CheckState.Checked;
            this.chkCode.Location = new global::System.Drawing.Point(175, 285);
            this.chkCode.Name = "chkCode";
            this.chkCode.Size = new global::System.Drawing.Size(48, 16);
            this.chkCode.TabIndex = 20;
            this.chkCode.Text = "符号";
            this.chkCode.UseVisualStyleBackColor = true;
            // 
            // chkBar
            // 
            this.chkBar.AutoSize = true;
            this.chkBar.Checked = true;
            this.chkBar.CheckState = global::System.Windows.Forms.CheckState.Checked;
            this.chkBar.Location = new global::System.Drawing.Point(100, 285);
            this.chkBar.Name = "chkBar";
            this.chkBar.Size = new global::System.Drawing.Size(48, 16);
            this.chkBar.TabIndex = 21;
            this.chkBar.Text = "鉄筋";
            this.chkBar.UseVisualStyleBackColor = true;
            // 
            // frmDrawing
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new global::System.Drawing.Size(404, 361);
            this.Controls.Add(this.chkBar);
            this.Controls.Add(this.chkCode);
            this.Controls.Add(this.chkMemberList);
            this.Controls.Add(this.fg);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lnkCheckOff);
            this.Controls.Add(this.lnkCheckOn);
            this.Controls.Add(this.cboScale);
            this.Controls.Add(this.lblScale);
            this.Controls.Add(this.lblPrompt);
            this.Controls.Add(this.sts);
            this.Font = new global::System.Drawing.Font("ＭＳ ゴシック", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((global::System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDrawing";
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new global::System.EventHandler(this.frmDrawing_Load);
            ((global::System.ComponentModel.ISupportInitialize)(this.err)).EndInit();
            this.sts.ResumeLayout(false);
            this.sts.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.fg)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

	}
}
