/*
 * Runs a dialog where the user picks a member type and sets four cover values per floor for
 * whatever setting m_Target names, all held in an in-memory DataTable. The constructor builds the
 * table and combo list; Load picks the first member, fills one row per floor with defaults, binds
 * the rows to the grid through a DataView, and only then wires the event handlers. The bulk button
 * and the check links edit the table directly, and the grid follows through the binding. OK runs
 * Check and clears m_Cancel before closing, after which the caller reads Cancel, Part and
 * GetDepth(floor).
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using C1.Win.C1FlexGrid;
using Microsoft.VisualBasic;

namespace RCD
{
	/// <summary>
	/// かぶり一括設定用ダイアログクラス。
	/// </summary>
	public class frmSetDepthCover : Form
	{
		private Label lblPrompt;
		private SYRALIO.C1FlexGridEx fg;
		private StatusStrip sts;
		private ToolStripStatusLabel sl;
		private System.Windows.Forms.ErrorProvider err;
		private System.Windows.Forms.ComboBox cboPart;
		private System.Windows.Forms.Label lblPart;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
        private TextBox txtBulk;
        private Button btnBulk;
        private LinkLabel lnkCheckOff;
        private LinkLabel lnkCheckOn;

        /// <summary>
        /// Supplies the floor list that AddData turns into table rows.
        /// </summary>
        private Rcd		m_Rcd = null;
		/// <summary>
		/// Shown in the title and status texts; when it equals "かぶり", slab and footing are offered
		/// and the per-member default values are loaded.
		/// </summary>
		private string	m_Target = string.Empty;
		
		/// <summary>
		/// Holds one row per floor: Floor, Depth0–Depth3 and Select. It is rebuilt on every member
		/// change, so any edits made before switching are discarded.
		/// </summary>
		private DataTable	m_Table = null;
		/// <summary>
		/// Starts true, and only btnOk_Click sets it false after Check passes, so closing with
		/// Cancel, Esc or the window's X button reports a cancel.
		/// </summary>
		private bool	m_Cancel = true;
		private System.ComponentModel.IContainer components = null;

		#region ｺﾝｽﾄﾗｸﾀ

		/// <summary>
		/// ｺﾝｽﾄﾗｸﾀ。
		/// </summary>
		public frmSetDepthCover( Rcd rcd, string target )
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			m_Rcd = rcd;
			m_Target = target;
			CreateTable();
			SetComboList();
		}
		#endregion

		#region プロパティ

		/// <summary>
		/// ｷｬﾝｾﾙﾌﾗｸﾞ
		/// </summary>
		public bool Cancel
		{
			get{ return m_Cancel; }
		}
		
		/// <summary>
		/// 部材名を取得します。
		/// </summary>
		public string Part
		{
			// The combo uses DropDownList, so this is always one of the items added by
			// SetComboList.
			get{ return cboPart.Text; }
		}
		#endregion

		#region

		/// <summary>
		/// 指定した階のかぶり(4方向)の数値配列を返します。
		/// 該当がないか適用されていない場合はnullを返します。
		/// </summary>
		public float[] GetDepth( string floor )
		{
			try
			{
				// Doubles single quotes for the DataTable filter syntax, e.g. B'1 becomes 'B''1'.
				// A null floor becomes an empty name and only matches a row whose floor name is
				// empty.
				string filter = "Floor = '" + ( floor ?? string.Empty ).Replace( "'", "''" ) + "'";
				// Only the first matching row is used.
				DataRow[] r = m_Table.Select( filter, string.Empty, DataViewRowState.CurrentRows );
				if( r.Length == 0 ) return null;

				// Unchecked floors return null, just like unknown floors, so the caller can tell
				// "not applied" apart only by checking the floor list itself.
				bool flg = Convert.ToBoolean( r[0]["Select"] );
				if( flg == false ) return null;
				
				float[] array = new float[4];
				// All four values are returned even for members whose grid hides columns 4 and 5;
				// for those members the hidden values are 0 unless the bulk button wrote them.
				array[0] = Convert.ToSingle( r[0]["Depth0"] );
				array[1] = Convert.ToSingle( r[0]["Depth1"] );
				array[2] = Convert.ToSingle( r[0]["Depth2"] );
				array[3] = Convert.ToSingle( r[0]["Depth3"] );
				return array;
			}
			catch( Exception ex )
			{
				// Rewraps the error as ApplicationException carrying only the message, so the
				// original exception type is lost.
				throw new ApplicationException( ex.Message );
			}
		}
		#endregion

		#region クリックイベントハンドラ

		/// <summary>
		/// フォームロード時の処理。
		/// </summary>
		private void frmSetDepthCover_Load( object sender, System.EventArgs e )
		{
			try
			{
				this.Text = Application.ProductName + "：" + m_Target + "一括設定";
				
				// Setting Text on a DropDownList combo selects the matching item.
				cboPart.Text = "柱";
				// 呼ばれない場合もあるので処理を書いておく。
				cboPart_SelectedIndexChanged( this, EventArgs.Empty );
			}
			catch( Exception ex )
			{
				MessageBox.Show( ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}
			finally
			{
				// Handlers are attached here, after the first fill, so the explicit call above
				// fills the grid exactly once. Because this runs in finally, the controls are
				// wired even when that fill throws.
				AddHandler();
			}
		}

		/// <summary>
		/// マウスがコントロール上にあるときの処理。
		/// </summary>
		private void Control_MouseEnter( object sender, EventArgs e )
		{
			Control c = (Control)sender;
			// Matches on the designer-assigned Name, so renaming a control drops it to the default
			// case and clears the status text.
			switch( c.Name )
			{
				case "cboPart":		sl.Text = "部材を選択します。";				break;
				case "btnBulk":		sl.Text = m_Target + "(mm)を一括でｾｯﾄします。";	break;
				case "txtBulk":		sl.Text = m_Target + "(mm)を入力します。";		break;
				case "lnkCheckOn":	sl.Text = "全ての適用列にﾁｪｯｸを入れます。";	break;
				case "lnkCheckOff":	sl.Text = "全ての適用列のﾁｪｯｸをはずします。";	break;
				case "btnOk":		sl.Text = "指定した部材に" + m_Target + "をｾｯﾄします。";		break;
				case "btnCancel":	sl.Text = "ｷｬﾝｾﾙしてﾒﾆｭｰを閉じます。";			break;
				default:			sl.Text = string.Empty;						break;
			}
		}

		/// <summary>
		/// マウスがコントロール上から外れた時の処理。
		/// </summary>
		private void Control_MouseLeave( object sender, EventArgs e )
		{
			sl.Text = string.Empty;
		}

		/// <summary>
		/// 部材が変更された時の処理。
		/// </summary>
		private void cboPart_SelectedIndexChanged( object sender, System.EventArgs e )
		{
			try
			{
				// AddData resets every row to the member's defaults with Select set to true, and
				// ShowTable then rebinds the grid and relabels its headers for the new member.
				AddData();
				ShowTable();
			}
			catch( Exception ex )
			{
				MessageBox.Show( ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}
		}

		/// <summary>
		/// 一括入力ﾎﾞﾀﾝが押された時の処理。
		/// </summary>
		private void btnBulk_Click( object sender, System.EventArgs e )
		{
			try
			{
				// ｴﾗｰｱｲｺﾝを消す。
				Rcd.ClearErrIcon( err, this );
				// The number must be non-negative. Both failures put the same error icon on
				// txtBulk and leave the table untouched.
				if( Information.IsNumeric( txtBulk.Text ) == true )
				{
					// 数値なら0以上であることを確認する。
					float v = Convert.ToSingle( txtBulk.Text );
					if( v < 0 )
					{
						err.SetError( txtBulk, "0以上の数値を入力して下さい。" );
						return;
					}
				}
				else
				{
					//数値でなければ入力確認
					err.SetError( txtBulk, "0以上の数値を入力して下さい。" );
					return;
				}
			
				DialogResult r;
				r = MessageBox.Show( m_Target + "を一括でｾｯﾄします。よろしいですか？", 
									Application.ProductName,
									MessageBoxButtons.OKCancel,
									MessageBoxIcon.Question );

				if( r == DialogResult.OK )
				{
					// 適用にﾁｪｯｸされている階の全てのかぶりを一括登録
					for( int i=0; i<m_Table.Rows.Count; i++ )
					{
						DataRow row = m_Table.Rows[i];
						bool flg = Convert.ToBoolean( row["Select"] );
						if( flg == true )
						{
							row["Depth0"] = Convert.ToSingle( txtBulk.Text );
							row["Depth1"] = Convert.ToSingle( txtBulk.Text );
							row["Depth2"] = Convert.ToSingle( txtBulk.Text );
							row["Depth3"] = Convert.ToSingle( txtBulk.Text );
						}
					}
				}
			}
			catch( Exception ex )
			{
				MessageBox.Show( ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}
		}

		/// <summary>
		/// 全ての適用列をﾁｪｯｸするﾘﾝｸﾗﾍﾞﾙがｸﾘｯｸされた時の処理。
		/// </summary>
		private void lnkCheckOn_Click( object sender, System.EventArgs e )
		{
			// Writes to the table rather than the grid; the grid shows the change through the
			// DataView binding.
			for( int i=0; i<m_Table.Rows.Count; i++ )
			{
				DataRow row = m_Table.Rows[i];
				row["Select"] = true;
			}
		}

		/// <summary>
		/// 全ての適用列のﾁｪｯｸをはずすﾘﾝｸﾗﾍﾞﾙがｸﾘｯｸされた時の処理。
		/// </summary>
		private void lnkCheckOff_Click( object sender, System.EventArgs e )
		{
			for( int i=0; i<m_Table.Rows.Count; i++ )
			{
				DataRow row = m_Table.Rows[i];
				row["Select"] = false;
			}
		}

		/// <summary>
		/// 設定ﾎﾞﾀﾝをｸﾘｯｸされた時の処理。
		/// </summary>
		private void btnOk_Click( object sender, System.EventArgs e )
		{
			// Check marks bad cells, which appear in the grid because ShowErrors is on, or puts an
			// icon on lnkCheckOn; the dialog stays open.
			if( Check() == false )
			{
				MessageBox.Show( "設定に不備があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
				return;
			}

			m_Cancel = false;		// 閉じる時にｷｬﾝｾﾙﾌﾗｸﾞをﾘｾｯﾄ
			this.Close();
		}

		/// <summary>
		/// ｷｬﾝｾﾙﾎﾞﾀﾝがｸﾘｯｸされた時の処理。
		/// </summary>
		private void btnCancel_Click( object sender, System.EventArgs e )
		{
			this.Close();
		}
		#endregion

		#region FlexGridのイベント処理

		/// <summary>
		/// マウスが移動した時の処理。
		/// </summary>
		private void fg_MouseMove( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			// Grid column indexes follow the bound table's column order after the hidden fixed
			// column 0: 1 is the floor, 2–5 are Depth0–Depth3, and 6 is Select.
			switch( fg.MouseCol )
			{
				case 1:		sl.Text = "階を示します。";			break;
				case 2:
				case 3:
				case 4:
				case 5:		sl.Text = m_Target + "(mm)を入力します。";	break;
				case 6:		sl.Text = m_Target + "をｾｯﾄする階にﾁｪｯｸを入れます。";	break;
				default:	sl.Text = string.Empty;					break;
			}
		}

		/// <summary>
		/// マウスがコントロール上から外れた時の処理。
		/// </summary>
		private void fg_MouseLeave( object sender, System.EventArgs e )
		{
			sl.Text = string.Empty;
		}
		#endregion

		#region メソッド

		/// <summary>
		/// 各ｺﾝﾄﾛｰﾙにｲﾍﾞﾝﾄﾊﾝﾄﾞﾗを追加する
		/// </summary>
		private void AddHandler()
		{
			// Must run only once, because each call adds another subscription and every event
			// would then fire its handler repeatedly.
			cboPart.MouseEnter			+= new EventHandler( Control_MouseEnter );
			btnBulk.MouseEnter			+= new EventHandler( Control_MouseEnter );
			txtBulk.MouseEnter			+= new EventHandler( Control_MouseEnter );
			lnkCheckOn.MouseEnter		+= new EventHandler( Control_MouseEnter );
			lnkCheckOff.MouseEnter		+= new EventHandler( Control_MouseEnter );
			btnOk.MouseEnter			+= new EventHandler( Control_MouseEnter );
			btnCancel.MouseEnter		+= new EventHandler( Control_MouseEnter );
			
			cboPart.MouseLeave			+= new EventHandler( Control_MouseLeave );
			btnBulk.MouseLeave			+= new EventHandler( Control_MouseLeave );
			txtBulk.MouseLeave			+= new EventHandler( Control_MouseLeave );
			lnkCheckOn.MouseLeave		+= new EventHandler( Control_MouseLeave );
			lnkCheckOff.MouseLeave		+= new EventHandler( Control_MouseLeave );
			btnOk.MouseLeave			+= new EventHandler( Control_MouseLeave );
			btnCancel.MouseLeave		+= new EventHandler( Control_MouseLeave );

			cboPart.SelectedIndexChanged+= new EventHandler( cboPart_SelectedIndexChanged );
			btnBulk.Click				+= new EventHandler( btnBulk_Click );
			lnkCheckOn.Click			+= new EventHandler( lnkCheckOn_Click );
			lnkCheckOff.Click			+= new EventHandler( lnkCheckOff_Click );
			btnOk.Click					+= new EventHandler( btnOk_Click );
			btnCancel.Click				+= new EventHandler( btnCancel_Click );

			fg.MouseMove				+= new System.Windows.Forms.MouseEventHandler( fg_MouseMove );
			fg.MouseLeave				+= new EventHandler( fg_MouseLeave );
		}

		/// <summary>
		/// ﾃｰﾌﾞﾙを作成する。
		/// </summary>
		private void CreateTable()
		{
			DataColumn ds = null;				// 列定義用
			try
			{
				m_Table = new DataTable();
				// 階
				ds = new DataColumn( "Floor", typeof(string) );
				m_Table.Columns.Add( ds );

				// かぶり1
				ds = new DataColumn( "Depth0", typeof(float) );
				ds.DefaultValue = 0;
				m_Table.Columns.Add( ds );

				// かぶり2
				ds = new DataColumn( "Depth1", typeof(float) );
				ds.DefaultValue = 0;
				m_Table.Columns.Add( ds );

				// かぶり3
				ds = new DataColumn( "Depth2", typeof(float) );
				ds.DefaultValue = 0;
				m_Table.Columns.Add( ds );

				// かぶり4
				ds = new DataColumn( "Depth3", typeof(float) );
				ds.DefaultValue = 0;
				m_Table.Columns.Add( ds );

				// 適用
				ds = new DataColumn( "Select", typeof(bool) );
				// Every new row starts with Select set to true, so all floors are applied unless
				// the user unchecks them.
				ds.DefaultValue = true;
				m_Table.Columns.Add( ds );
			}
			catch( Exception ex )
			{
				throw new ApplicationException( ex.Message );
			}
		}

		/// <summary>
		/// ｺﾝﾎﾞの項目を作る
		/// </summary>
		private void SetComboList()
		{
			// Replaces the list set in the designer; for any target other than "かぶり" only three
			// members remain.
			cboPart.Items.Clear();
			cboPart.Items.Add( "柱" );
			cboPart.Items.Add( "梁" );
			cboPart.Items.Add( "壁" );
			if( m_Target == "かぶり" )
			{
				cboPart.Items.Add( "スラブ" );
				cboPart.Items.Add( "基礎" );
			}
		}

		/// <summary>
		/// データ内容をﾃｰﾌﾞﾙに設定する。
		/// </summary>
		private void AddData()
		{
			try
			{
				// Clear removes the rows but keeps the column definitions from CreateTable.
				m_Table.Clear();

				// 部材によって入力されているかぶりのﾃﾞﾌｫﾙﾄ値が異る。
				// 他はすべて0で作る。
				float[] arr = new float[4];
				// For any other target, arr stays as four zeros, and member names without a
				// matching branch also keep the zeros.
				if( m_Target == "かぶり" )
				{
					if( cboPart.Text == "柱" )			arr = Rcd.CoverDefaultColumn;
					else if( cboPart.Text == "梁" )		arr = Rcd.CoverDefaultBeam;
					else if( cboPart.Text == "壁" )		arr = Rcd.CoverDefaultWall;
					else if( cboPart.Text == "スラブ" )	arr = Rcd.CoverDefaultSlab;
					else if( cboPart.Text == "基礎" )	arr = Rcd.CoverDefaultFooting;
				}
				// The wall and slab defaults hold two values and the footing's three; the rest stay 0.
				Array.Resize( ref arr, 4 );

				// Rows follow the floor order returned by m_Rcd.GetFloorList with
				// SortOrder.Descending. If the list is empty, the grid is empty and Check then
				// fails because nothing is selected.
				List<string> flrs = m_Rcd.GetFloorList( System.Windows.Forms.SortOrder.Descending );
				for( int i=0; i<flrs.Count; i++ )
				{
					DataRow r = m_Table.NewRow();
					r["Floor"]		= flrs[i];
					r["Depth0"]		= arr[0];
					r["Depth1"]		= arr[1];
					r["Depth2"]		= arr[2];
					r["Depth3"]		= arr[3];
					m_Table.Rows.Add( r );
				}
			}
			catch( Exception ex )
			{
				throw new ApplicationException( ex.Message );
			}
		}
		
		/// <summary>
		/// FlexGridにﾃﾞｰﾀを表示する
		/// </summary>
		private void ShowTable()
		{
			try
			{
				// Drawing is suspended while the grid is rebound and restyled; the finally block
				// turns it back on even if an error is thrown.
				fg.Redraw = false;		// 表示をさせない

				// DataViewを間に噛ませて表示する
				string filter = string.Empty;
				string sort = "";
				DataView dv = new DataView( m_Table, filter, sort, DataViewRowState.CurrentRows );

				// Binding to the view means edits in the grid write straight into m_Table, which
				// GetDepth and Check read.
				fg.DataSource = dv;		// FlexGridに表示するためのプロパティ

				fg.ShowCursor = false;			// ｶｰｿﾙを表示しないようにする
				fg.ShowErrors = true;			// ｴﾗｰを表示するようにする
				fg.HighLight = HighLightEnum.WithFocus;			// ﾌｫｰｶｽがある時だけ反転表示する
				fg.AllowAddNew = false;				// 追加行なし
				fg.AllowEditing = true;				// 編集ｾﾙ設定
				fg.AllowDelete = false;				// 削除ｷｰ禁止
				fg.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;	// ｿｰﾄ禁止

				// Column 0 is the grid's fixed column and is hidden by giving it zero width.
				fg.Cols[0].Width = 0;			// 見えない項目は幅0
				fg.Cols[1].Width = 50;			// 階
				fg.Cols[2].Width = 50;			// かぶり1
				fg.Cols[3].Width = 50;			// かぶり2
				fg.Cols[4].Width = 50;			// かぶり3
				fg.Cols[5].Width = 50;			// かぶり4
				fg.Cols[6].Width = 50;			// 適用

				// Row 0 is the header row, and these captions replace the bound column names.
				fg[0, 1] = "階";
				if( cboPart.Text == "柱" )
				{
					fg[0, 2] = "北";
					fg[0, 3] = "東";
					fg[0, 4] = "南";
					fg[0, 5] = "西";
				}
				else if( cboPart.Text == "梁" )
				{
					fg[0, 2] = "上";
					fg[0, 3] = "右";
					fg[0, 4] = "下";
					fg[0, 5] = "左";
				}
				else if( cboPart.Text == "壁" )
				{
					fg[0, 2] = "外";
					fg[0, 3] = "内";
					fg.Cols[4].Visible = false;		// 4,5を見えないようにする
					fg.Cols[5].Visible = false;
				}
				else if( cboPart.Text == "スラブ" )
				{
					fg[0, 2] = "上";
					fg[0, 3] = "下";
					fg.Cols[4].Visible = false;		// 4,5を見えないようにする
					fg.Cols[5].Visible = false;
				}
				else if( cboPart.Text == "基礎" )
				{
					fg[0, 2] = "上";
					fg[0, 3] = "下";
					fg[0, 4] = "横";
					fg.Cols[5].Visible = false;		// 5を見えないようにする
				}
				fg[0, 6] = "適用";

				// 列ヘッダとセルを中央揃えにする
				for( int i=1; i<fg.Cols.Count; i++ )
				{
					fg.Cols[i].TextAlignFixed = TextAlignEnum.CenterCenter;
					fg.Cols[i].TextAlign = TextAlignEnum.CenterCenter;
				}

				fg.Rows.MinSize = 19;		// 行の高さ最小を設定
			}
			catch( Exception ex )
			{
				// Appends the form name and method name so the message shown by the caller tells
				// where the error came from.
				throw new ApplicationException( ex.Message + "(" + this.Name + ".ShowTable)" );
			}
			finally
			{
				fg.Redraw = true;		// 表示をさせる
			}
		}
		#endregion

		#region チェック関数

		/// <summary>
		/// 各テーブルをﾁｪｯｸします。
		/// </summary>
		private bool Check()
		{
			bool flg = true;		// 異常なしでｽﾀｰﾄ
			Rcd.ClearGridErr( m_Table );

			int selectNo = 0;
			// All four columns are checked, even those hidden for wall, slab or footing.
			string[] gc = new string[]{ "Depth0", "Depth1", "Depth2", "Depth3" };
			for( int i=0; i<m_Table.Rows.Count; i++ )
			{
				DataRow r = m_Table.Rows[i];
				// 適用列が有効な列だけ内容をﾁｪｯｸする。
				bool chk = Convert.ToBoolean( r["Select"] );
				if( chk == true )
				{
					selectNo++;
					for( int j=0; j<gc.Length; j++ )
					{
						// Values that aren't numeric are passed over; only negative numbers mark
						// the row's cell and fail the check.
						if( Information.IsNumeric( r[gc[j]] ) == true )
						{
							// 数値なら0以上であることを確認する。
							float v = Convert.ToSingle( r[gc[j]] );
							if( v < 0 )
							{
								flg = false;
								r.SetColumnError( gc[j], "0以上の数値を入力して下さい。" );
							}
						}
					}
				}
			}

			// For example, if every row is unchecked, selectNo stays 0 and OK is refused even
			// though no cell is flagged.
			if( selectNo == 0 )
			{
				flg = false;
				err.SetError( lnkCheckOn, "1つ以上選択して下さい。" );
			}

			return flg;
		}
		#endregion

		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
				{
				components.Dispose();
			}
			base.Dispose( disposing );
			// The table is disposed last, after the base class has disposed the form and its
			// controls.
			if( m_Table != null ) m_Table.Dispose();
		}
		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSetDepthCover));
			this.lblPrompt = new System.Windows.Forms.Label();
			this.fg = new SYRALIO.C1FlexGridEx();
			this.sts = new System.Windows.Forms.StatusStrip();
			this.sl = new System.Windows.Forms.ToolStripStatusLabel();
			this.err = new System.Windows.Forms.ErrorProvider(this.components);
			this.cboPart = new System.Windows.Forms.ComboBox();
			this.lblPart = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnBulk = new System.Windows.Forms.Button();
			this.txtBulk = new System.Windows.Forms.TextBox();
			this.lnkCheckOff = new System.Windows.Forms.LinkLabel();
			this.lnkCheckOn = new System.Windows.Forms.LinkLabel();
			((System.ComponentModel.ISupportInitialize)(this.fg)).BeginInit();
			this.sts.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.err)).BeginInit();
			this.SuspendLayout();
			// 
			// lblPrompt
			// 
			this.lblPrompt.AutoSize = true;
			this.lblPrompt.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblPrompt.Location = new System.Drawing.Point(10, 10);
			this.lblPrompt.Name = "lblPrompt";
			this.lblPrompt.Size = new System.Drawing.Size(233, 12);
			this.lblPrompt.TabIndex = 18;
			this.lblPrompt.Text = "数値を設定してOKﾎﾞﾀﾝをｸﾘｯｸして下さい。";
			this.lblPrompt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// fg
			// 
			this.fg.ColumnInfo = "10,1,0,0,0,-1,Columns:";
			this.fg.Location = new System.Drawing.Point(10, 65);
			this.fg.Name = "fg";
			this.fg.Size = new System.Drawing.Size(325, 195);
			this.fg.TabIndex = 24;
			// 
			// sts
			// 
			this.sts.BackColor = System.Drawing.SystemColors.Control;
			this.sts.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.sts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sl});
			this.sts.Location = new System.Drawing.Point(0, 299);
			this.sts.Name = "sts";
			this.sts.Size = new System.Drawing.Size(344, 22);
			this.sts.SizingGrip = false;
			this.sts.TabIndex = 30;
			// 
			// sl
			// 
			this.sl.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.sl.Name = "sl";
			this.sl.Size = new System.Drawing.Size(0, 17);
			this.sl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// err
			// 
			this.err.ContainerControl = this;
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
			this.cboPart.TabIndex = 31;
			// 
			// lblPart
			// 
			this.lblPart.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblPart.Location = new System.Drawing.Point(10, 35);
			this.lblPart.Name = "lblPart";
			this.lblPart.Size = new System.Drawing.Size(40, 20);
			this.lblPart.TabIndex = 32;
			this.lblPart.Text = "部材:";
			this.lblPart.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.CausesValidation = false;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnCancel.Location = new System.Drawing.Point(265, 265);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(70, 25);
			this.btnCancel.TabIndex = 34;
			this.btnCancel.Text = "ｷｬﾝｾﾙ";
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOk.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnOk.Location = new System.Drawing.Point(190, 265);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(70, 25);
			this.btnOk.TabIndex = 33;
			this.btnOk.Text = "OK";
			// 
			// btnBulk
			// 
			this.btnBulk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnBulk.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnBulk.Location = new System.Drawing.Point(200, 35);
			this.btnBulk.Name = "btnBulk";
			this.btnBulk.Size = new System.Drawing.Size(70, 21);
			this.btnBulk.TabIndex = 35;
			this.btnBulk.Text = "一括入力";
			// 
			// txtBulk
			// 
			this.txtBulk.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtBulk.Location = new System.Drawing.Point(275, 35);
			this.txtBulk.Name = "txtBulk";
			this.txtBulk.Size = new System.Drawing.Size(60, 19);
			this.txtBulk.TabIndex = 36;
			this.txtBulk.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lnkCheckOff
			// 
			this.lnkCheckOff.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lnkCheckOff.AutoSize = true;
			this.lnkCheckOff.Location = new System.Drawing.Point(80, 275);
			this.lnkCheckOff.Name = "lnkCheckOff";
			this.lnkCheckOff.Size = new System.Drawing.Size(65, 12);
			this.lnkCheckOff.TabIndex = 61;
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
			this.lnkCheckOn.TabIndex = 60;
			this.lnkCheckOn.TabStop = true;
			this.lnkCheckOn.Text = "全てﾁｪｯｸ";
			// 
			// frmSetDepthCover
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(344, 321);
			this.Controls.Add(this.lnkCheckOff);
			this.Controls.Add(this.lnkCheckOn);
			this.Controls.Add(this.txtBulk);
			this.Controls.Add(this.btnBulk);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.lblPart);
			this.Controls.Add(this.cboPart);
			this.Controls.Add(this.sts);
			this.Controls.Add(this.fg);
			this.Controls.Add(this.lblPrompt);
			this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSetDepthCover";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Load += new System.EventHandler(this.frmSetDepthCover_Load);
			((System.ComponentModel.ISupportInitialize)(this.fg)).EndInit();
			this.sts.ResumeLayout(false);
			this.sts.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.err)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
