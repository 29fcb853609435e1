/*
 * Edits a table of rebar anchorage (定着) settings for columns, beams, walls and slabs, shown in a
 * grid and kept in *.Fix.xml files. The constructor builds the empty DataTable schema; Load fills
 * it with default rows, binds it to the grid through a DataView sorted by Order, and only then
 * attaches the menu and grid handlers. Row values change through a dialog opened from the button
 * in the 形式 column, which writes back into the bound table and raises the changed flag. New, open,
 * save and overwrite all share m_Table, m_FileName and m_Changed, and open replaces m_Table, so
 * ShowTable must run after it to rebind the grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using System.IO;
using System.Xml;
using System.Text;

namespace RCD {
	public partial class frmFix : Form {
		/// <summary>
		/// Source of the job folder used by the file dialogs and of GetFixTable, which reads a
		/// saved file into a table.
		/// </summary>
		private Rcd m_Rcd = null;
		private SYRALIO.DrawingPanel m_Dp = null;
		/// <summary>
		/// Single table behind the grid; CreateTable gives it its columns, AddEmptyRecord refills
		/// it, LoadData replaces it and SaveData writes a copy of it.
		/// </summary>
		private DataTable m_Table = null;

		/// <summary>
		/// Empty until a file is opened or saved; mnuOverWrite falls back to Save As while this
		/// names no existing file.
		/// </summary>
		private string m_FileName = string.Empty;
		/// <summary>
		/// Set only when the cell dialog returns a value that differs from the row; cleared by new,
		/// open and both saves, and checked before new or open discard data.
		/// </summary>
		private bool m_Changed = false;
		/// <summary>
		/// Starts as true and is exposed through the Cancel property.
		/// </summary>
		private bool m_Cancel = true;

		/// <summary>
		/// The table schema is built here, before Load fires, so AddEmptyRecord always has columns
		/// to fill.
		/// </summary>
		public frmFix(Rcd rcd, SYRALIO.DrawingPanel dp) {
			InitializeComponent();
			m_Rcd = rcd;
			m_Dp = dp;
			CreateTable();
		}
		/// <summary>
		/// Lets the caller read m_Cancel after the form closes.
		/// </summary>
		public bool Cancel {
			get { return m_Cancel; }
		}

		/// <summary>
		/// Fills and binds the grid, then wires the handlers in finally so the menus work even if
		/// filling the grid failed.
		/// </summary>
		private void frmFix_Load(object sender, EventArgs e) {
			try {
				this.Cursor = Cursors.WaitCursor;
				this.Text = Application.ProductName + "：定着編集";

				// Clear the table and add the default rows before binding, so the grid is built on
				// the full row set.
				AddEmptyRecord();
				ShowTable();
			}
			catch (Exception ex) {
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally {
				// Handlers are attached only here and only once; a second call would make each
				// menu item fire twice.
				AddHandler();
				this.Cursor = Cursors.Default;
			}
		}
		/// <summary>
		/// Asks before discarding edits, then refills the current table in place; the grid's
		/// DataView wraps that same table, so the new rows show without calling ShowTable.
		/// </summary>
		private void mnuNew_Click(object sender, EventArgs e) {
			try {
				if (m_Changed) {
					DialogResult dr = MessageBox.Show("ﾃﾞｰﾀは変更されています。破棄してよろしいですか？", Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
					if (dr == DialogResult.Cancel) return;
				}

				AddEmptyRecord();

				m_FileName = string.Empty;
				m_Changed = false;

				this.Text = Application.ProductName + "－定着設定";
			}
			catch (Exception ex) {
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		/// <summary>
		/// Asks before discarding edits, then loads the chosen file; the file name and title are
		/// updated only after LoadData and ShowTable both succeed.
		/// </summary>
		private void mnuOpen_Click(object sender, EventArgs e) {
			try {
				if (m_Changed) {
					DialogResult dr = MessageBox.Show("ﾃﾞｰﾀは変更されています。破棄してよろしいですか？", Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
					if (dr == DialogResult.Cancel) return;
				}

				// The job folder is used as the start folder only when it exists; otherwise the
				// dialog keeps its own default.
				if (Directory.Exists(m_Rcd.JobFolder)) ofd.InitialDirectory = m_Rcd.JobFolder;
				ofd.Filter = "定着ﾌｧｲﾙ (*.Fix.xml)|*.Fix.xml";
				if (ofd.ShowDialog() == DialogResult.OK) {
					// LoadData swaps in a new table object, so ShowTable must follow to bind a
					// fresh DataView to it.
					LoadData(ofd.FileName);
					ShowTable();

					m_FileName = ofd.FileName;
					m_Changed = false;

					this.Text = Application.ProductName + "－" + Rcd.GetFileNameWithoutExt(m_FileName);
				}
			}
			catch (Exception ex) {
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		/// <summary>
		/// Save As: the start folder is the job folder if it exists, else the desktop; on OK the
		/// table is written and the chosen name becomes the current file.
		/// </summary>
		private void mnuSave_Click(object sender, EventArgs e) {
			try {
				if (Directory.Exists(m_Rcd.JobFolder)) sfd.InitialDirectory = m_Rcd.JobFolder;
				else sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
				sfd.Filter = "定着ﾌｧｲﾙ (*.Fix.xml)|*.Fix.xml";
				// Only seeded when the dialog has no name yet; after the first save the dialog
				// keeps its last name. With m_FileName empty, Path.GetFileName returns an empty
				// string.
				if (sfd.FileName == string.Empty) sfd.FileName = Path.GetFileName(m_FileName);
				if (sfd.ShowDialog() == DialogResult.OK) {
					SaveData(sfd.FileName);

					m_FileName = sfd.FileName;
					m_Changed = false;

					this.Text = Application.ProductName + "－" + Rcd.GetFileNameWithoutExt(m_FileName);
				}
			}
			catch (Exception ex) {
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		/// <summary>
		/// Overwrites the current file after a confirmation; when m_FileName is empty or the file
		/// no longer exists it runs Save As instead.
		/// </summary>
		private void mnuOverWrite_Click(object sender, EventArgs e) {
			try {
				if (File.Exists(m_FileName)) {
					DialogResult dr = MessageBox.Show(m_FileName + "\nに上書きします。よろしいですか？", Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
					if (dr == DialogResult.OK) {
						SaveData(m_FileName);
						m_Changed = false;
					}
				}
				else {
					mnuSave_Click(this, EventArgs.Empty);
				}
			}
			catch (Exception ex) {
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void mnuSelectAll_Click(object sender, EventArgs e) {
			fg.SelectAllEx();
		}
		private void mnuCopy_Click(object sender, EventArgs e) {
			// Puts the text returned by the grid's SetClipEx on the clipboard; the context menu
			// Copy shares this handler.
			Clipboard.SetDataObject(fg.SetClipEx(true, ""));
		}

		/// <summary>
		/// Shows a hint in the status bar for the column under the mouse. Columns 1 to 9 match the
		/// headers set in ShowTable; column 0 has zero width and column 10 (Order) is hidden, so
		/// they fall to the default and clear the text.
		/// </summary>
		private void fg_MouseMove(object sender, MouseEventArgs e) {
			switch (fg.MouseCol) {
				case 1: sl.Text = "部材を示します。"; break;
				case 2: sl.Text = "位置を示します。"; break;
				case 3: sl.Text = "取合を示します。"; break;
				case 4: sl.Text = "部位を示します。"; break;
				case 5: sl.Text = "定着形式・定着寸法を設定します。"; break;
				case 6: sl.Text = "a寸法(mm)を示します。"; break;
				case 7: sl.Text = "b寸法(mm)を示します。"; break;
				case 8: sl.Text = "c寸法(mm)を示します。"; break;
				case 9: sl.Text = "補強筋径を示します。"; break;
				default: sl.Text = string.Empty; break;
			}
		}
		private void fg_MouseLeave(object sender, EventArgs e) {
			sl.Text = string.Empty;
		}
		/// <summary>
		/// Runs when the button in the 形式 column is pressed. It reads the row's current values,
		/// shows them in a modal frmFixData, and on OK writes the type, sizes and reinforcing bar
		/// back into the bound row.
		/// </summary>
		private void fg_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e) {
			frmFixData frm = null;
			try {
				// A DBNull cell gives an empty string from ToString, so the default rows, which
				// have no Part, Type or ReinforcedBar, can still be read.
				string member = fg[e.Row, "Member"].ToString();
				string position = fg[e.Row, "Position"].ToString();
				string destination = fg[e.Row, "Destination"].ToString();
				string type = fg[e.Row, "Type"].ToString();
				string a = fg[e.Row, "a"].ToString();
				string b = fg[e.Row, "b"].ToString();
				string c = fg[e.Row, "c"].ToString();
				string rbar = fg[e.Row, "ReinforcedBar"].ToString();

				//定着形式
				frm = new frmFixData(member, true);
				// The choice of types depends on the member; see GetTypeList.
				frm.TypeList = GetTypeList(member, position);
				frm.Position = position;	//位置
				frm.Destination = destination;	//取合
				frm.Type = type;	//形式
				frm.a = a;	//寸法
				frm.b = b;
				frm.c = c;
				frm.ReinforcedBar = rbar;	//補強筋
				frm.ShowDialog();
				// Values are written back even when unchanged; only a real difference in one of
				// the five values marks the data as changed.
				if (!frm.Cancel) {
					fg[e.Row, "Type"] = frm.Type;
					fg[e.Row, "a"] = frm.a;
					fg[e.Row, "b"] = frm.b;
					fg[e.Row, "c"] = frm.c;
					fg[e.Row, "ReinforcedBar"] = frm.ReinforcedBar;

					if (frm.Type != type || frm.a != a || frm.b != b || frm.c != c || frm.ReinforcedBar != rbar) {
						m_Changed = true;
					}
				}
			}
			catch (Exception ex) {
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally {
				// A form shown with ShowDialog is not disposed when it closes, so it is disposed
				// here on every path, including errors.
				if (frm != null) frm.Dispose();
			}
		}

		/// <summary>
		/// Links the designer's menu items and grid events to their handlers. The context menu
		/// reuses the Edit menu handlers, so Ctrl+A and Ctrl+C act the same from either menu.
		/// </summary>
		private void AddHandler() {
			//ファイル
			mnuNew.Click += new EventHandler(mnuNew_Click);	//新規
			mnuOpen.Click += new EventHandler(mnuOpen_Click);	//開く
			mnuSave.Click += new EventHandler(mnuSave_Click);	//名前を付けて保存
			mnuOverWrite.Click += new EventHandler(mnuOverWrite_Click);	//上書き保存

			//編集
			mnuSelectAll.Click += new EventHandler(mnuSelectAll_Click);	//全てを選択
			mnuCopy.Click += new EventHandler(mnuCopy_Click);	//ｺﾋﾟｰ
			ctmSelectAll.Click += new EventHandler(mnuSelectAll_Click);	//全てを選択
			ctmCopy.Click += new EventHandler(mnuCopy_Click);	//ｺﾋﾟｰ

			fg.MouseMove += new MouseEventHandler(fg_MouseMove);
			fg.MouseLeave += new EventHandler(fg_MouseLeave);
			fg.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(fg_CellButtonClick);
		}

		/// <summary>
		/// 定着情報テーブルの作成
		/// </summary>
		private void CreateTable() {
			// Ten string columns in grid order. With the grid's fixed column 0 in front, Member
			// lands in grid column 1 and Order in column 10, which ShowTable and fg_MouseMove
			// index by number.
			DataColumn dc = null;
			try {
				m_Table = new DataTable("Fix");	//定着情報

				dc = new DataColumn("Member", typeof(string));	//部材(柱,梁,壁,スラブ)
				m_Table.Columns.Add(dc);
				dc = new DataColumn("Position", typeof(string));	//位置(上端,下端,左右端,端部)
				m_Table.Columns.Add(dc);
				dc = new DataColumn("Destination", typeof(string));	//取合(柱,梁,壁,スラブ,基礎,端梁,無し)
				m_Table.Columns.Add(dc);
				dc = new DataColumn("Part", typeof(string));	//部材鉄筋名(上端筋,下端筋,外側筋,内側筋)
				m_Table.Columns.Add(dc);
				dc = new DataColumn("Type", typeof(string));	//定着形式
				m_Table.Columns.Add(dc);
				// The three size columns default to "0", so a new row shows 0 for a, b and c until
				// the dialog sets them.
				dc = new DataColumn("A", typeof(string));	//a寸法
				dc.DefaultValue = "0";
				m_Table.Columns.Add(dc);
				dc = new DataColumn("B", typeof(string));	//b寸法
				dc.DefaultValue = "0";
				m_Table.Columns.Add(dc);
				dc = new DataColumn("C", typeof(string));	//c寸法
				dc.DefaultValue = "0";
				m_Table.Columns.Add(dc);
				dc = new DataColumn("ReinforcedBar", typeof(string));	//補強筋径
				m_Table.Columns.Add(dc);
				// Kept as a string, so the DataView sorts it as text; every value is three digits,
				// so the text order matches the numeric one, for example "312" before "321" before
				// "401".
				dc = new DataColumn("Order", typeof(string));	//表示順
				m_Table.Columns.Add(dc);
			}
			catch (Exception ex) {
				throw new ApplicationException(ex.Message);
			}
		}
		/// <summary>
		/// 新規レコードの追加
		/// </summary>
		private void AddEmptyRecord() {
			// Clears the table and adds the 37 default rows: 7 for columns, 6 for beams, 18 for
			// walls and 6 for slabs. Each row fixes member, position, connecting member and,
			// except for columns, the rebar part, and leaves the type empty with sizes "0".
			try {
				// Clear removes all rows but keeps the columns, so this is safe to call again from
				// mnuNew.
				m_Table.Clear();

				DataRow dr = null;

				//柱-------------------------------------------------------------
				//柱　上端
				dr = m_Table.NewRow();
				dr["Member"] = "柱";
				dr["Position"] = "上端";
				dr["Destination"] = "柱";
				dr["Order"] = "101";
				m_Table.Rows.Add(dr);

				dr = m_Table.NewRow();
				dr["Member"] = "柱";
				dr["Position"] = "上端";
				dr["Destination"] = "梁";
				dr["Order"] = "102";
				m_Table.Rows.Add(dr);

				dr = m_Table.NewRow();
				dr["Member"] = "柱";
				dr["Position"] = "上端";
				dr["Destination"] = "無し";
				dr["Order"] = "103";
				m_Table.Rows.Add(dr);

				//柱　下端
				dr = m_Table.NewRow();
				dr["Member"] = "柱";
				dr["Position"] = "下端";
				dr["Destination"] = "柱";
				dr["Order"] = "104";
				m_Table.Rows.Add(dr);

				dr = m_Table.NewRow();
				dr["Member"] = "柱";
				dr["Position"] = "下端";
				dr["Destination"] = "梁";
				dr["Order"] = "105";
				m_Table.Rows.Add(dr);

				dr = m_Table.NewRow();
				dr["Member"] = "柱";
				dr["Position"] = "下端";
				dr["Destination"] = "基礎";
				dr["Order"] = "106";
				m_Table.Rows.Add(dr);

				dr = m_Table.NewRow();
				dr["Member"] = "柱";
				dr["Position"] = "下端";
				dr["Destination"] = "無し";
				dr["Order"] = "107";
				m_Table.Rows.Add(dr);

				//梁-------------------------------------------------------------
				//梁左右端
				dr = m_Table.NewRow();
				dr["Member"] = "梁";
				dr["Position"] = "左右端";
				dr["Destination"] = "柱";
				dr["Part"] = "上端筋";
				dr["Order"] = "201";
				m_Table.Rows.Add(dr);

				dr = m_Table.NewRow();
				dr["Member"] = "梁";
				dr["Position"] = "左右端";
				dr["Destination"] = "柱";
				dr["Part"] = "下端筋";
				dr["Order"] = "202";
				m_Table.Rows.Add(dr);

				dr = m_Table.NewRow();
				dr["Member"] = "梁";
				dr["Position"] = "左右端";
				dr["Destination"] = "梁";
				dr["Part"] = "上端筋";
				dr["Order"] = "203";
				m_Table.Rows.Add(dr);

				dr = m_Table.NewRow();
				dr["Member"] = "梁";
				dr["Position"] = "左右端";
				dr["Destination"] = "梁";
				dr["Part"] = "下端筋";
				dr["Order"] = "204";
				m_Table.Rows.Add(dr);

				dr = m_Table.NewRow();
				dr["Member"] = "梁";
				dr["Position"] = "左右端";
				dr["Destination"] = "無し";
				dr["Part"] = "上端筋";
				dr["Order"] = "205";
				m_Table.Rows.Add(dr);

				dr = m_Table.NewRow();
				dr["Member"] = "梁";
				dr["Position"] = "左右端";
				dr["Destination"] = "無し";
				dr["Part"] = "下端筋";
				dr["Order"] = "206";
				m_Table.Rows.Add(dr);

				//壁-------------------------------------------------------------
				//壁上端(壁筋)
				dr = m_Table.NewRow();
				dr["Member"] = "壁";	//壁
				dr["Position"] = "上端";	//位置
				dr["Destination"] = "梁";	//取合
				dr["Part"] = "外側筋";	//部材鉄筋
				dr["Order"] = "301";	//表示順
				m_Table.Rows.Add(dr);

				dr = m_Table.NewRow();
				dr["Member"] = "壁";	//壁
				dr["Position"] = "上端";	//位置
				dr["Destination"] = "梁";	//取合
				dr["Part"] = "内側筋";	//部材鉄筋
				dr["Order"] = "302";	//表示順
				m_Table.Rows.Add(dr);

				dr = m_Table.NewRow();
				dr["Member"] = "壁";	//壁
				dr["Position"] = "上端";	//位置
				dr["Destination"] = "スラブ";	//取合
				dr["Part"] = "外側筋";	//部材鉄筋
				dr["Order"] = "303";	//表示順
				m_Table.Rows.Add(dr);

				dr = m_Table.NewRow();
				dr["Member"] = "壁";	//壁
				dr["Position"] = "上端";	//位置
				dr["Destination"] = "スラブ";	//取合
				dr["Part"] = "内側筋";	//部材鉄筋
				dr["Order"] = "304";	//表示順
				m_Table.Rows.Add(dr);

				dr = m_Table.NewRow();
				dr["Member"] = "壁";	//壁
				dr["Position"] = "上端";	//位置
				dr["Destination"] = "無し";	//取合
				dr["Part"] = "外側筋";	//部材鉄筋
				dr["Order"] = "305";	//表示順
				m_Table.Rows.Add(dr);

				dr = m_Table.NewRow();
				dr["Member"] = "壁";	//壁
				dr["Position"] = "上端";	//位置
				dr["Destination"] = "無し";	//取合
				dr["Part"] = "内側筋";	//部材鉄筋
				dr["Order"] = "306";	//表示順
				m_Table.Rows.Add(dr);

				//壁下端(壁筋)
				dr = m_Table.NewRow();
				dr["Member"] = "壁";	//壁
				dr["Position"] = "下端";	//位置
				dr["Destination"] = "梁";	//取合
				dr["Part"] = "外側筋";	//部材鉄筋
				dr["Order"] = "307";	//表示順
				m_Table.Rows.Add(dr);

				dr = m_Table.NewRow();
				dr["Member"] = "壁";	//壁
				dr["Position"] = "下端";	//位置
				dr["Destination"] = "梁";	//取合
				dr["Part"] = "内側筋";	//部材鉄筋
				dr["Order"] = "308";	//表示順
				m_Table.Rows.Add(dr);

				dr = m_Table.NewRow();
				dr["Member"] = "壁";	//壁
				dr["Position"] = "下端";	//位置
				dr["Destination"] = "スラブ";	//取合
				dr["Part"] = "外側筋";	//部材鉄筋
				dr["Order"] = "309";	//表示順
				m_Table.Rows.Add(dr);

				dr = m_Table.NewRow();
				dr["Member"] = "壁";	//壁
				dr["Position"] = "下端";	//位置
				dr["Destination"] = "スラブ";	//取合
				dr["Part"] = "内側筋";	//部材鉄筋
				dr["Order"] = "310";	//表示順
				m_Table.Rows.Add(dr);

				dr = m_Table.NewRow();
				dr["Member"] = "壁";	//壁
				dr["Position"] = "下端";	//位置
				dr["Destination"] = "無し";	//取合
				dr["Part"] = "外側筋";	//部材鉄筋
				dr["Order"] = "311";	//表示順
				m_Table.Rows.Add(dr);

				dr = m_Table.NewRow();
				dr["Member"] = "壁";	//壁
				dr["Position"] = "下端";	//位置
				dr["Destination"] = "無し";	//取合
				dr["Part"] = "内側筋";	//部材鉄筋
				dr["Order"] = "312";	//表示順
				m_Table.Rows.Add(dr);

				//壁左右端(壁筋)
				dr = m_Table.NewRow();
				dr["Member"] = "壁";	//壁
				dr["Position"] = "左右端";	//位置
				dr["Destination"] = "柱";	//取合
				dr["Part"] = "外側筋";	//部材鉄筋
				dr["Order"] = "321";	//表示順
				m_Table.Rows.Add(dr);

				dr = m_Table.NewRow();
				dr["Member"] = "壁";	//壁
				dr["Position"] = "左右端";	//位置
				dr["Destination"] = "柱";	//取合
				dr["Part"] = "内側筋";	//部材鉄筋
				dr["Order"] = "322";	//表示順
				m_Table.Rows.Add(dr);

				dr = m_Table.NewRow();
				dr["Member"] = "壁";	//壁
				dr["Position"] = "左右端";	//位置
				dr["Destination"] = "壁";	//取合
				dr["Part"] = "外側筋";	//部材鉄筋
				dr["Order"] = "323";	//表示順
				m_Table.Rows.Add(dr);

				dr = m_Table.NewRow();
				dr["Member"] = "壁";	//壁
				dr["Position"] = "左右端";	//位置
				dr["Destination"] = "壁";	//取合
				dr["Part"] = "内側筋";	//部材鉄筋
				dr["Order"] = "324";	//表示順
				m_Table.Rows.Add(dr);

				dr = m_Table.NewRow();
				dr["Member"] = "壁";	//壁
				dr["Position"] = "左右端";	//位置
				dr["Destination"] = "無し";	//取合
				dr["Part"] = "外側筋";	//部材鉄筋
				dr["Order"] = "325";	//表示順
				m_Table.Rows.Add(dr);

				dr = m_Table.NewRow();
				dr["Member"] = "壁";	//壁
				dr["Position"] = "左右端";	//位置
				dr["Destination"] = "無し";	//取合
				dr["Part"] = "内側筋";	//部材鉄筋
				dr["Order"] = "326";	//表示順
				m_Table.Rows.Add(dr);

				//スラブ-----------------------------------------------------------
				//スラブ端部
				dr = m_Table.NewRow();
				dr["Member"] = "スラブ";	//スラブ
				dr["Position"] = "端部";	//位置
				dr["Destination"] = "梁";	//取合
				dr["Part"] = "上端筋";	//部材鉄筋
				dr["Order"] = "401";	//表示順
				m_Table.Rows.Add(dr);

				dr = m_Table.NewRow();
				dr["Member"] = "スラブ";	//スラブ
				dr["Position"] = "端部";	//位置
				dr["Destination"] = "梁";	//取合
				dr["Part"] = "下端筋";	//部材鉄筋
				dr["Order"] = "402";	//表示順
				m_Table.Rows.Add(dr);

				dr = m_Table.NewRow();
				dr["Member"] = "スラブ";	//スラブ
				dr["Position"] = "端部";	//位置
				dr["Destination"] = "端梁";	//取合
				dr["Part"] = "上端筋";	//部材鉄筋
				dr["Order"] = "403";	//表示順
				m_Table.Rows.Add(dr);

				dr = m_Table.NewRow();
				dr["Member"] = "スラブ";	//スラブ
				dr["Position"] = "端部";	//位置
				dr["Destination"] = "端梁";	//取合
				dr["Part"] = "下端筋";	//部材鉄筋
				dr["Order"] = "404";	//表示順
				m_Table.Rows.Add(dr);

				dr = m_Table.NewRow();
				dr["Member"] = "スラブ";	//スラブ
				dr["Position"] = "端部";	//位置
				dr["Destination"] = "無し";	//取合
				dr["Part"] = "上端筋";	//部材鉄筋
				dr["Order"] = "405";	//表示順
				m_Table.Rows.Add(dr);

				dr = m_Table.NewRow();
				dr["Member"] = "スラブ";	//スラブ
				dr["Position"] = "端部";	//位置
				dr["Destination"] = "無し";	//取合
				dr["Part"] = "下端筋";	//部材鉄筋
				dr["Order"] = "406";	//表示順
				m_Table.Rows.Add(dr);
			}
			catch (Exception ex) {
				// Only the message is kept; the original exception type and stack are not carried
				// to the caller.
				throw new ApplicationException(ex.Message);
			}
		}
		/// <summary>
		/// Replaces m_Table with the table read from the file; the grid still shows the old table
		/// until ShowTable runs.
		/// </summary>
		private void LoadData(string fileName) {
			try {
				m_Table = m_Rcd.GetFixTable(fileName);
			}
			catch (Exception ex) {
				throw new ApplicationException(ex.Message);
			}
		}
		/// <summary>
		/// Writes the table as indented XML in Shift-JIS, with a DataSet named Rcd as the root and
		/// one Fix element per row.
		/// </summary>
		private void SaveData(string fileName) {
			DataSet ds = null;
			FileStream fsStream = null;
			XmlTextWriter xtw = null;
			try {
				ds = new DataSet("Rcd");

				//定着情報保存
				ds.Tables.Add(m_Table.Copy());

				// FileMode.Create replaces an existing file, so a failed write can leave it
				// truncated.
				fsStream = new FileStream(fileName, FileMode.Create);
				xtw = new XmlTextWriter(fsStream, Encoding.GetEncoding("Shift-JIS"));
				xtw.Formatting = Formatting.Indented;
				// Writes the XML declaration, carrying the Shift-JIS encoding name, before the
				// data; WriteXml without a mode writes the rows only, not the schema.
				xtw.WriteStartDocument();
				ds.WriteXml(xtw);
			}
			catch (Exception ex) {
				throw new ApplicationException(ex.Message);
			}
			finally {
				if (ds != null) ds.Dispose();
				// Closing the writer also closes the stream it wraps; closing the stream again
				// afterwards has no effect.
				if (xtw != null) if (xtw.WriteState != System.Xml.WriteState.Closed) xtw.Close();
				if (fsStream != null) fsStream.Close();
			}
		}
		/// <summary>
		/// 定着リストの取得
		/// </summary>
		/// <param name="member">部材</param>
		/// <param name="position">位置</param>
		/// <returns></returns>
		private string[] GetTypeList(string member, string position) {
			// Returns the anchorage types offered for a member; any member not listed gets an
			// empty array.
			List<string> list = new List<string>();

			if (member == "柱") {
				list.Add("直線");	//直線
				list.Add("外曲げ");	//外曲げ
				list.Add("内曲げ");	//内曲げ
				list.Add("フック");	//フック
			}
			else if (member == "梁") {
				list.Add("直線");	//直線
				list.Add("曲げ下げ");	//曲げ下げ
				list.Add("折り下げ");	//折り下げ
				list.Add("曲げ上げ");	//曲げ上げ
				list.Add("折り上げ");	//折り上げ
			}
			else if (member == "壁") {
				list.Add("直線");	//直線
				list.Add("内曲げ");	//内曲げ
				list.Add("内折り");	//内折り
			}
			else if (member == "スラブ") {
				list.Add("直線");	//直線
				list.Add("曲げ下げ");	//曲げ下げ
				list.Add("折り下げ");	//折り下げ
			}

			return list.ToArray();
		}
		/// <summary>
		/// Binds a view of m_Table sorted by Order to the grid and sets headers, alignment, widths
		/// and editing rules. Drawing is off during setup and turned back on in finally, even on
		/// error.
		/// </summary>
		private void ShowTable() {
			try {
				fg.Redraw = false;

				string filter = string.Empty;
				string sort = "Order";
				// An empty filter keeps every current row, so deleted rows are left out.
				DataView dv = new DataView(m_Table, filter, sort, DataViewRowState.CurrentRows);
				fg.DataSource = dv;
				fg.ShowCursor = false;
				fg.ShowErrors = true;
				fg.HighLight = C1.Win.C1FlexGrid.HighLightEnum.Always;
				fg.AllowAddNew = false;
				fg.AllowEditing = true;
				fg.AllowDelete = false;
				fg.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
				// With RestrictCols, a cell in columns 1 to 3 merges with the one below only if
				// the cells to its left also merge. For example, the beam rows 201 and 202 share
				// 梁, 左右端 and 柱, so all three merge, while the column rows 101 and 104 share only 柱
				// in column 1.
				fg.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.RestrictCols;
				fg.Cols[1].AllowMerging = true;
				fg.Cols[2].AllowMerging = true;
				fg.Cols[3].AllowMerging = true;
				// The button shows only while a cell is being edited, and only column 5 is
				// editable, so fg_CellButtonClick fires only from the 形式 column.
				fg.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.WhenEditing;

				fg[0, 1] = "部材";
				fg[0, 2] = "位置";
				fg[0, 3] = "取合";
				fg[0, 4] = "部位";
				fg[0, 5] = "形式";
				fg[0, 6] = "a";
				fg[0, 7] = "b";
				fg[0, 8] = "c";
				fg[0, 9] = "補強筋";
				fg[0, 10] = "表示順";

				//列の設定
				for (int i = 1; i < fg.Cols.Count; i++) {
					fg.Cols[i].TextAlignFixed = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
					fg.Cols[i].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
					// Every column except 形式 is read-only, so the dialog is the only way to change
					// values here.
					if (i != 5) fg.Cols[i].AllowEditing = false;
				}
				fg.Cols[5].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
				fg.Cols[6].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
				fg.Cols[7].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
				fg.Cols[8].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
				// The "..." list gives the cell an ellipsis button instead of a drop-down;
				// pressing it raises CellButtonClick.
				fg.Cols[5].ComboList = "...";

				// Zero width hides the grid's row-header column; Order is hidden too, since it
				// only drives the sort.
				fg.Cols[0].Width = 0;
				fg.Cols[1].Width = 50;
				fg.Cols[2].Width = 50;
				fg.Cols[3].Width = 50;
				fg.Cols[4].Width = 50;
				fg.Cols[5].Width = 80;
				fg.Cols[6].Width = 60;
				fg.Cols[7].Width = 60;
				fg.Cols[8].Width = 60;
				fg.Cols[9].Width = 60;
				fg.Cols[10].Visible = false;

				//全体
				fg.Rows.MinSize = 19;
			}
			catch (Exception ex) {
				// The form name and method are added to the message so Load's error box shows
				// where it failed.
				throw new ApplicationException(ex.Message + "(" + this.Name + ".ShowTable)");
			}
			finally {
				fg.Redraw = true;
			}
		}
	}
}
