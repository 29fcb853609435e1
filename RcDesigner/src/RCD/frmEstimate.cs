/*
 * Shows a summary grid of concrete and reinforcing-bar quantities for the current design, one kind
 * at a time. The constructor builds empty DataTables. The Load handler fills one shared table from
 * the Rcd and DrawingPanel passed in, then binds a filtered, sorted view of it to the grid.
 * Changing the combo box rebinds the view, so the grid, column captions and number formats always
 * follow the selected kind. Event handlers are attached only once loading is done. Print,
 * select-all and copy stop with a message when Rcd.Edition is "Sample".
 */
using System;

using System.Drawing;


using System.Collections.Generic;

using System.ComponentModel;

using System.Windows.Forms;

using System.Data;

using C1.Win.C1FlexGrid;

using SYRALIO;



namespace RCD

{
	/// <summary>
	/// frmEstimate の概要の説明です。
	/// </summary>
	public class frmEstimate: Form
	{
		private StatusStrip sts;
		private ToolStripStatusLabel sl;
		private C1FlexGridEx fg;
		private MenuStrip mnu;
		private ToolStripMenuItem mnuFile;
		private ToolStripMenuItem mnuEdit;
		private ToolStripMenuItem mnuPrint;
		private ToolStripMenuItem mnuClose;
		private ToolStripMenuItem mnuSelectAll;
		private ToolStripMenuItem mnuCopy;
		private ToolStripComboBox tcbItem;

		/// <summary>
		/// Model and panel given to the constructor; AddRecord passes the panel back into each
		/// Set...Body and Set...Bar call on the model.
		/// </summary>
		private Rcd m_Rcd = null;
		private DrawingPanel m_Dp = null;

		/// <summary>
		/// Holds every concrete and rebar row together, told apart by the Type column; ShowTable
		/// never rebuilds it and only changes the filter.
		/// </summary>
		private DataTable m_Table = null;
		private DataTable m_SumTable = null;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region コンストラクタ
		/// <summary>
		/// CreateTable must run here, before Load, because AddRecord in the Load handler writes
		/// rows into the tables it creates.
		/// </summary>
		public frmEstimate( Rcd rcd, DrawingPanel dp)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			m_Rcd = rcd;
			m_Dp  = dp;

			CreateTable();
		}

		#endregion

		#region Single Form Event

		private void frmEstimate_Load(object sender, System.EventArgs e)
		{
			try
			{
				this.Refresh();
		
				this.Text = Application.ProductName + "：集計";

				// On a DropDownList combo, setting Text selects the matching item. This happens
				// before AddHandler, so the SelectedIndexChanged handler is not yet attached and
				// ShowTable runs only once, just below.
				this.tcbItem.Text = "ｺﾝｸﾘｰﾄ";

				AddRecord();

				ShowTable();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}		
			finally
			{
				// Runs in finally so the menus, combo box and grid tips still work even when
				// filling or showing the table failed.
				AddHandler();
			}
		}

		private void Control_MouseEnter(object sender, System.EventArgs e)
		{
			string name = string.Empty;
			// Menu items and the combo box are ToolStripItems, not Controls, so each sender type
			// is tried in turn to get a name.
			ToolStripMenuItem    item  = sender as ToolStripMenuItem;
			ToolStripComboBox    combo = sender as ToolStripComboBox;
			Control              ctrl  = sender as Control;
			if(item!=null)
				name = item.Name;
			else if(combo!=null)
				name = combo.Name;
			else if(ctrl!=null)
				name = ctrl.Name;

			switch (name)
			{
				case "tcbItem":
					this.sl.Text = "集計項目を選択します。";
					break;

				default:
					this.sl.Text = string.Empty;
					break;
			}

		}

		private void Control_MouseLeave(object sender, System.EventArgs e)
		{
			this.sl.Text = string.Empty;
		}
		#endregion

		#region Ctrl Event
		
		private void mnuPrint_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(Rcd.Edition=="Sample")
				{
					MessageBox.Show("サンプル版ではご利用頂けません。");
					return;
				}

				// Redraw is turned off while page settings change and is turned back on in
				// finally, even if printing throws.
				this.fg.Redraw = false;
				// PrintDocument margins are in hundredths of an inch, so 100 gives one-inch
				// margins on all four sides.
				this.fg.PrintParameters.PrintDocument.DefaultPageSettings.Margins.Top    = 100;
				this.fg.PrintParameters.PrintDocument.DefaultPageSettings.Margins.Bottom = 100;
				this.fg.PrintParameters.PrintDocument.DefaultPageSettings.Margins.Left   = 100;
				this.fg.PrintParameters.PrintDocument.DefaultPageSettings.Margins.Right  = 100;
				this.fg.PrintParameters.PrintDocument.DefaultPageSettings.Landscape      = true;
				this.fg.PrintParameters.HeaderFont = new Font("ＭＳ Ｐゴシック", 12, FontStyle.Bold);
				// The header is the selected kind. The footer's {0} and {1} are filled by the grid
				// with the page number and page count.
				if(this.tcbItem.Text=="ｺﾝｸﾘｰﾄ")
					this.fg.PrintGrid(Application.ProductName, PrintGridFlags.ShowPageSetupDialog, "ｺﾝｸﾘｰﾄ", "\t {0} / {1}");
				else
					this.fg.PrintGrid(Application.ProductName, PrintGridFlags.ShowPageSetupDialog, "鉄筋", "\t {0} / {1}");
			}
			catch( Exception ex )
			{
				MessageBox.Show( ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
			}
			finally
			{
				this.fg.Redraw = true;
			}
		}
		
		private void mnuClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void mnuSelectAll_Click(object sender, System.EventArgs e)
		{
			if(Rcd.Edition=="Sample")
			{
				MessageBox.Show("サンプル版ではご利用頂けません。");
				return;
			}

			this.fg.SelectAllEx();
		}

		private void mnuCopy_Click(object sender, System.EventArgs e)
		{
			if(Rcd.Edition=="Sample")
			{
				MessageBox.Show("サンプル版ではご利用頂けません。");
				return;
			}

			// SetClipEx is given true and an empty string; its result is put on the clipboard as a
			// data object.
			System.Windows.Forms.Clipboard.SetDataObject(this.fg.SetClipEx(true,""));
		}

		private void tcbItem_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				ShowTable();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}
		
		#region C1FlexGridEx Event
		private void fg_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Grid column numbers are one more than DataTable column numbers because column 0 is
			// the fixed indent column: 1 is Type, and so on up to 14 for SumVolume. Hidden column
			// 15 (Order) has no tip.
			switch(this.fg.MouseCol)
			{
				case 1:
					this.sl.Text = "集計項目を示します。";
					break;

				case 2:
					this.sl.Text = "階を示します。";
					break;

				case 3:
					this.sl.Text = "部材を示します。";
					break;

				case 4:
					this.sl.Text = "部材符号を示します。";
					break;

				case 5:
					this.sl.Text = "配置を示します。";
					break;

				case 6:
					this.sl.Text = "種別を示します。";
					break;

				case 7:
					this.sl.Text = "鉄筋径を示します。";
					break;

				case 8:
					// Columns 8 to 10 hold different quantities for concrete and rebar rows, so
					// their tips follow the combo box text, as ShowTable's captions do.
					if(this.tcbItem.Text=="ｺﾝｸﾘｰﾄ")
						this.sl.Text = "FCを示します。";
					else
						this.sl.Text = "鋼種を示します。";
					break;

				case 9:
					if(this.tcbItem.Text=="ｺﾝｸﾘｰﾄ")
						this.sl.Text = "単位重量(kg/m3)を示します。";
					else
						this.sl.Text = "単位重量(kg/m)を示します。";
					break;

				case 10:
					if(this.tcbItem.Text=="ｺﾝｸﾘｰﾄ")
						this.sl.Text = "材積(m3)を示します。";
					else
						this.sl.Text = "単位長さ当りの材積(m3/m)を示します。";
					break;

				case 11:
					this.sl.Text = "長さ(mm)を示します。";
					break;

				case 12:
					this.sl.Text = "数量を示します。";
					break;

				case 13:
					this.sl.Text = "重量小計(kg)を示します。";
					break;

				case 14:
					this.sl.Text = "材積小計(m3)を示します。";
					break;

				default:
					this.sl.Text = string.Empty;
					break;
			}
		}

		private void fg_MouseLeave(object sender, System.EventArgs e)
		{
			this.sl.Text = string.Empty;
		}
		#endregion
		#endregion

		#region private メソッド
		
		/// <summary>
		/// マウス動作イベントを定義する
		/// </summary>
		private void AddHandler()
		{
			// ---------
			// Control
			// ---------
			this.tcbItem.MouseEnter += new EventHandler(Control_MouseEnter);
			this.tcbItem.MouseLeave += new EventHandler(Control_MouseLeave);
			this.tcbItem.SelectedIndexChanged += new System.EventHandler(this.tcbItem_SelectedIndexChanged);

			// ------
			// Menu
			// ------
			this.mnuPrint.Click += new EventHandler(this.mnuPrint_Click);
			this.mnuClose.Click += new EventHandler(this.mnuClose_Click);
			this.mnuSelectAll.Click += new EventHandler(this.mnuSelectAll_Click);
			this.mnuCopy.Click      += new EventHandler(this.mnuCopy_Click);

			// ----
			// fg
			// ----
			this.fg.MouseMove  += new System.Windows.Forms.MouseEventHandler(this.fg_MouseMove);
			this.fg.MouseLeave += new System.EventHandler(this.fg_MouseLeave);
		}

		/// <summary>
		/// The column order set here fixes the grid column numbers used by fg_MouseMove and
		/// ShowTable. Changing it means renumbering both.
		/// </summary>
		private void CreateTable()
		{
			DataColumn                column = null;

			try
			{
				this.m_Table = new DataTable();
				
				column = new DataColumn("Type",     Type.GetType("System.String"));
				this.m_Table.Columns.Add( column );

				column = new DataColumn("Floor",    Type.GetType("System.String"));
				this.m_Table.Columns.Add( column );

				column = new DataColumn("Member",   Type.GetType("System.String"));
				this.m_Table.Columns.Add( column );

				column = new DataColumn("Code",     Type.GetType("System.String"));
				this.m_Table.Columns.Add( column );

				column = new DataColumn("Location", Type.GetType("System.String"));
				this.m_Table.Columns.Add( column );

				column = new DataColumn("Parts",    Type.GetType("System.String"));
				this.m_Table.Columns.Add( column );

				column = new DataColumn("Bar",      Type.GetType("System.String"));
				this.m_Table.Columns.Add( column );

				column = new DataColumn("Strength", Type.GetType("System.String"));
				this.m_Table.Columns.Add( column );

				// Numeric columns are Single, and Quantity is Int32, so the grid can sum columns
				// 13 and 14 in ShowTable.
				column = new DataColumn("UnitWeight", Type.GetType("System.Single"));
				this.m_Table.Columns.Add( column );

				column = new DataColumn("UnitVolume", Type.GetType("System.Single"));
				this.m_Table.Columns.Add( column );

				column = new DataColumn("Length",   Type.GetType("System.Single"));
				this.m_Table.Columns.Add( column );

				column = new DataColumn("Quantity", Type.GetType("System.Int32"));
				this.m_Table.Columns.Add( column );

				column = new DataColumn("SumWeight", Type.GetType("System.Single"));
				this.m_Table.Columns.Add( column );

				column = new DataColumn("SumVolume", Type.GetType("System.Single"));
				this.m_Table.Columns.Add( column );

				// Order is a string sort key made by joining fixed-width codes; ShowTable sorts
				// the view on it.
				column = new DataColumn("Order",      Type.GetType("System.String"));
				this.m_Table.Columns.Add( column );

				// Second table with only the bar and quantity columns; the code here creates it
				// and adds no rows.
				this.m_SumTable = new DataTable();

				column = new DataColumn("Bar",      Type.GetType("System.String"));
				this.m_SumTable.Columns.Add( column );

				column = new DataColumn("Strength", Type.GetType("System.String"));
				this.m_SumTable.Columns.Add( column );

				column = new DataColumn("UnitWeight", Type.GetType("System.Single"));
				this.m_SumTable.Columns.Add( column );

				column = new DataColumn("UnitVolume", Type.GetType("System.Single"));
				this.m_SumTable.Columns.Add( column );

				column = new DataColumn("Length",   Type.GetType("System.Single"));
				this.m_SumTable.Columns.Add( column );

				column = new DataColumn("Quantity", Type.GetType("System.Int32"));
				this.m_SumTable.Columns.Add( column );

				column = new DataColumn("SumWeight", Type.GetType("System.Single"));
				this.m_SumTable.Columns.Add( column );

				column = new DataColumn("SumVolume", Type.GetType("System.Single"));
				this.m_SumTable.Columns.Add( column );

				column = new DataColumn("Order",      Type.GetType("System.String"));
				this.m_SumTable.Columns.Add( column );
			}
			catch( Exception ex )
			{
				// Rethrows with the method name appended; the Load handler's catch shows it in a
				// message box.
				throw new ApplicationException( ex.Message + "(" + this.Name + ".CreateTable)" );
			}
			finally
			{
				if(column!=null)    column.Dispose();
			}
		}

		/// <summary>
		/// Collects concrete bodies and rebar groups for columns, beams, walls, slabs and footings,
		/// in that order, and adds one table row per item. If any Set... call throws, the exception
		/// is rewrapped and the rows already added stay in the table.
		/// </summary>
		private void AddRecord()
		{
			try
			{
				List<Body>  bodys = new List<Body> ();
				
				// 柱
				bodys.AddRange( this.m_Rcd.SetColumnBody(this.m_Dp,null,false) );

				// 梁
				bodys.AddRange( this.m_Rcd.SetBeamBody(this.m_Dp,null,false) );

				// 壁
				bodys.AddRange( this.m_Rcd.SetWallBody(this.m_Dp,null,false) );

				// スラブ
				bodys.AddRange( this.m_Rcd.SetSlabBody(this.m_Dp,null,false) );

				// 基礎
				bodys.AddRange( this.m_Rcd.SetFootingBody(this.m_Dp,null,false) );

				List<Rebar> rebars = new List<Rebar>();

				// 柱
				rebars.AddRange( this.m_Rcd.SetColumnBar(this.m_Dp,null,false) );

				// 梁
				rebars.AddRange( this.m_Rcd.SetBeamBar(this.m_Dp,null,false) );

				// 壁
				rebars.AddRange( this.m_Rcd.SetWallBar(this.m_Dp,null,false) );

				// スラブ
				rebars.AddRange( this.m_Rcd.SetSlabBar(this.m_Dp,null,false) );

				// 基礎
				rebars.AddRange( this.m_Rcd.SetFootingBar(this.m_Dp,null,false) );
				
				// データ作成
				for(int i=0; i<bodys.Count; i++)
				{
					Body body    = bodys[i];
					// Every concrete row uses a fixed density of 2300 kg/m3. For example, a body
					// with Volume 1.5 gives SumWeight 2300 × 1.5 = 3450.
					float weight = 2300.0f;	// [kg/m3]

					// Descending floor order from the model. The "01" prefix on concrete rows and
					// "02" on rebar rows keeps each kind in member order, then code, then
					// location, within each floor.
					string floorOrder    = this.m_Rcd.GetFloorOrder( body.Floor, SortOrder.Descending );
					string memberOrder   = GetMemberOrder( body.Member );
					string codeOrder     = GetCodeOrder( body.Code );

					DataRow row      = this.m_Table.NewRow();
					row["Type"]      = "ｺﾝｸﾘｰﾄ";
					row["Floor"]     = body.Floor;
					row["Member"]    = body.Member;
					row["Code"]      = body.Code;
					row["Location"]  = body.Location;
					row["Parts"]     = "";
					row["Bar"]       = "";
					row["Strength"]  = body.Fc;
					row["UnitWeight"]= weight;
					row["UnitVolume"]= body.Volume;
					row["Length"]    = 0f;
					// Each concrete body counts as one piece with no length, so its sums equal its
					// own weight and volume.
					row["Quantity"]  = 1;
					row["SumWeight"] = weight * body.Volume;
					row["SumVolume"] = body.Volume;
					row["Order"]     = "01" + floorOrder + memberOrder + codeOrder + body.Location;

					this.m_Table.Rows.Add(row);
				}

				// データ作成
				for(int i=0; i<rebars.Count; i++)
				{
					Rebar rebar = rebars[i];
					
					// Quotes are doubled into a local. The row below stores rebar.Location as it
					// is.
					string location      = rebar.Location.Replace( "'", "''" );
					float  weight        = Rcd.GetBarWeight(rebar.Bar);
					// Section area is divided by 1,000,000 to give square metres. For example, an
					// area of 126.7 becomes 0.0001267, so volume per metre of bar is area times
					// length.
					float  volume        = Rcd.GetBarSectionArea(rebar.Bar)/1000000;	// [m²]

					string floorOrder    = this.m_Rcd.GetFloorOrder( rebar.Floor, SortOrder.Descending );
					string memberOrder   = GetMemberOrder( rebar.Member );
					string codeOrder     = GetCodeOrder( rebar.Code );
					string partsOrder    = GetPartsOrder( rebar.Parts );

					DataRow row      = this.m_Table.NewRow();
					row["Type"]      = "鉄筋";
					row["Floor"]     = rebar.Floor;
					row["Member"]    = rebar.Member;
					row["Code"]      = rebar.Code;
					row["Location"]  = rebar.Location;
					row["Parts"]     = rebar.Parts;
					row["Bar"]       = rebar.Bar;
					row["Strength"]  = rebar.Strength;
					row["UnitWeight"]= weight;
					row["UnitVolume"]= volume;
					// Length is divided by 1000 before storing. The same factor is applied inside
					// both sums, so SumWeight = N × unit weight × Length / 1000.
					row["Length"]    = rebar.Length/1000f;
					row["Quantity"]  = rebar.N;
					// For example, N = 4, unit weight 0.995 and Length 3000 give 4 × 0.995 × 3 =
					// 11.94.
					row["SumWeight"] = rebar.N*weight   *rebar.Length/1000f;
					row["SumVolume"] = rebar.N*volume   *rebar.Length/1000f;
					// Parts order and bar size come after location, so bars of one member location
					// are grouped by part, then by diameter.
					row["Order"]     = "02" + floorOrder + memberOrder + codeOrder + rebar.Location + partsOrder + rebar.Bar;
					
					this.m_Table.Rows.Add(row);
				}
			}
			catch( Exception ex )
			{
				throw new ApplicationException(ex.Message + "(" + this.Name + ".AddRecord)");
			}
		}
		
		/// <summary>
		/// Rebinds the grid to a view of m_Table holding only rows whose Type equals the combo box
		/// text, sorted by Order. It then redoes totals, captions, alignment, formats and widths,
		/// because rebinding resets them.
		/// </summary>
		private void ShowTable()
		{
			try
			{
				this.fg.Redraw = false;

				// The combo box text is used directly in the filter; both combo items match the
				// Type values written by AddRecord.
				string        filter       = "Type = '" + tcbItem.Text + "'";
				string        sort         = "Order";

				DataView      dataView     = new DataView( this.m_Table, filter, sort, DataViewRowState.CurrentRows );

				this.fg.DataSource         = dataView;				// DateSource

				//TopRow
				this.fg.ShowCursor         = false;
				this.fg.ShowErrors         = false;

				this.fg.HighLight          = HighLightEnum.WithFocus;
				this.fg.AllowAddNew        = false;
				this.fg.AllowEditing       = false;
				this.fg.AllowDelete        = false;
				this.fg.AllowSorting       = AllowSortingEnum.None;

				// Subtotal
				this.fg.Subtotal( AggregateEnum.Clear );
				this.fg.SubtotalPosition   = SubtotalPositionEnum.AboveData;

				// Sums columns 13 and 14 grouped on column 1 (Type). The view holds one Type only,
				// so this yields a single total row above the data.
				this.fg.Subtotal( AggregateEnum.Sum, 0,1,1, 13, "合計" );
				this.fg.Subtotal( AggregateEnum.Sum, 0,1,1, 14, "合計" );

				// Freezes the first scrollable row, which is the total row, so it stays visible
				// while scrolling.
				this.fg.Rows.Frozen        = 1;
				
				// Captions are written after binding because setting DataSource replaces row 0
				// with the DataTable column names.
				this.fg[ 0,  1] = "区分";
				this.fg[ 0,  2] = "階";
				this.fg[ 0,  3] = "部材";
				this.fg[ 0,  4] = "符号";
				this.fg[ 0,  5] = "配置";
				this.fg[ 0,  6] = "種別";
				this.fg[ 0,  7] = "鉄筋径";
				if(this.tcbItem.Text=="ｺﾝｸﾘｰﾄ")
					this.fg[ 0,  8] = "FC";
				else
					this.fg[ 0,  8] = "鋼種";

				this.fg[ 0,  9] = "単重";
				this.fg[ 0, 10] = "単積";
				this.fg[ 0, 11] = "長さ";
				this.fg[ 0, 12] = "数量";
				this.fg[ 0, 13] = "重量計";
				this.fg[ 0, 14] = "材積計";
				this.fg[ 0, 15] = "表示順";

				for(int i=1; i<this.fg.Cols.Count; i++)
				{
					this.fg.Cols[i].TextAlignFixed = TextAlignEnum.CenterCenter;
					this.fg.Cols[i].TextAlign      = TextAlignEnum.CenterCenter;
				}
				
				// Location text is left-aligned and the two sums right-aligned; all other columns
				// stay centred from the loop above.
				this.fg.Cols[ 5].TextAlign = TextAlignEnum.LeftCenter;

				this.fg.Cols[13].TextAlign = TextAlignEnum.RightCenter;
				this.fg.Cols[14].TextAlign = TextAlignEnum.RightCenter;

				// Rebar values per metre are far smaller than concrete per-m3 values, so the rebar
				// formats show more decimal places.
				if(this.tcbItem.Text=="ｺﾝｸﾘｰﾄ")
				{
					this.fg.Cols[ 9].Format = "0.0";
					this.fg.Cols[10].Format = "0.000";
					this.fg.Cols[14].Format = "0.000";
				}
				else
				{
					this.fg.Cols[ 9].Format = "0.000";
					this.fg.Cols[10].Format = "0.00000";
					this.fg.Cols[14].Format = "0.00000";
				}
				this.fg.Cols[11].Format = "0.000";
				this.fg.Cols[13].Format = "0.0";

				this.fg.Cols[0].Width  =   20;	// Indent
				// Type and Order stay bound for filtering and sorting but are hidden, since Type
				// is the same on every shown row.
				this.fg.Cols[1].Visible=false;	// Type
				this.fg.Cols[2].Width  =   50;	// Floor
				this.fg.Cols[3].Width  =   50;	// Member
				this.fg.Cols[4].Width  =   50;	// Code
				this.fg.Cols[5].Width  =  150;	// Location
				this.fg.Cols[6].Width  =   90;	// Parts	断面鉄筋
				this.fg.Cols[7].Width  =   50;	// Bar		鉄筋径
				this.fg.Cols[8].Width  =   50;	// Strength	FC
				this.fg.Cols[9].Width  =   60;	// UnitWeight
				this.fg.Cols[10].Width =   60;	// UnitVolume
				this.fg.Cols[11].Width =   50;	// Length	長さ
				this.fg.Cols[12].Width =   50;	// Quantity	数量
				this.fg.Cols[13].Width =   60;	// SumWeight
				this.fg.Cols[14].Width =   60;	// SumVolume
				this.fg.Cols[15].Visible=false;	// Order

				this.fg.Rows.MinSize       = 19;
			}
			catch( Exception ex )
			{
				throw new ApplicationException(ex.Message + "(" + this.Name + ".ShowTable)");
			}
			finally
			{
				this.fg.Redraw = true;
			}
		}

		/// <summary>
		/// Two-digit rank for the member kind used in the sort key; any other member text gets "99"
		/// and sorts after the five known kinds.
		/// </summary>
		private string GetMemberOrder(string member)
		{
			if     (member=="柱")   return "01";
			else if(member=="梁")   return "02";
			else if(member=="壁")   return "03";
			else if(member=="ｽﾗﾌﾞ") return "04";
			else if(member=="基礎") return "05";
			else                    return "99";
		}

		/// <summary>
		/// Exact names are checked first and then substring matches, so any part name containing
		/// either fragment ranks 07 or 08. A null parts value fails none of the equality tests and
		/// throws at IndexOf.
		/// </summary>
		private string GetPartsOrder(string parts)
		{
			     if(parts=="主筋")      return "01";
			else if(parts=="帯筋")      return "02";
			else if(parts=="肋筋")      return "03";
			else if(parts=="中子筋")    return "04";
			else if(parts=="腹筋")      return "05";
			else if(parts=="巾止筋")    return "06";
			else if(parts.IndexOf("ﾀﾃ筋")!=-1) return "07";
			else if(parts.IndexOf("ﾖｺ筋")!=-1) return "08";
			else                        return "99";
		}

		/// <summary>
		/// Pads the code on the right with "0" up to n characters so codes compare as equal-width
		/// strings. For example, "C1" becomes "C1000", and a code of n or more characters is
		/// returned unchanged because the loop count is zero or negative.
		/// </summary>
		private string GetCodeOrder(string code, int n=5)
		{
			string strCode = code;
			int    length  = n - code.Length;
			for(int i=0; i<length; i++)
			{
				strCode += "0";
			}
			return strCode;
		}
		#endregion

		#region protected Method
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are disposed only on an explicit Dispose call, not on finalization.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEstimate));
			this.sts = new System.Windows.Forms.StatusStrip();
			this.sl = new System.Windows.Forms.ToolStripStatusLabel();
			this.fg = new SYRALIO.C1FlexGridEx();
			this.mnu = new System.Windows.Forms.MenuStrip();
			this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.tcbItem = new System.Windows.Forms.ToolStripComboBox();
			this.mnuPrint = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuClose = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSelectAll = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.sts.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fg)).BeginInit();
			this.mnu.SuspendLayout();
			this.SuspendLayout();
			// 
			// sts
			// 
			this.sts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sl});
			this.sts.Location = new System.Drawing.Point(0, 539);
			this.sts.Name = "sts";
			this.sts.Size = new System.Drawing.Size(884, 22);
			this.sts.SizingGrip = false;
			this.sts.TabIndex = 119;
			this.sts.Text = "statusStrip1";
			// 
			// sl
			// 
			this.sl.Name = "sl";
			this.sl.Size = new System.Drawing.Size(0, 17);
			// 
			// fg
			// 
			this.fg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.fg.BackColor = System.Drawing.Color.WhiteSmoke;
			this.fg.ColumnInfo = "10,1,0,0,0,-1,Columns:";
			this.fg.Location = new System.Drawing.Point(5, 30);
			this.fg.Name = "fg";
			this.fg.Size = new System.Drawing.Size(875, 505);
			this.fg.StyleInfo = resources.GetString("fg.StyleInfo");
			this.fg.TabIndex = 120;
			// 
			// mnu
			// 
			this.mnu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuEdit,
            this.tcbItem});
			this.mnu.Location = new System.Drawing.Point(0, 0);
			this.mnu.Name = "mnu";
			this.mnu.Size = new System.Drawing.Size(884, 27);
			this.mnu.TabIndex = 121;
			this.mnu.Text = "menuStrip1";
			// 
			// mnuFile
			// 
			this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPrint,
            this.mnuClose});
			this.mnuFile.Name = "mnuFile";
			this.mnuFile.Size = new System.Drawing.Size(57, 23);
			this.mnuFile.Text = "ﾌｧｲﾙ(&F)";
			// 
			// mnuEdit
			// 
			this.mnuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSelectAll,
            this.mnuCopy});
			this.mnuEdit.Name = "mnuEdit";
			this.mnuEdit.Size = new System.Drawing.Size(57, 23);
			this.mnuEdit.Text = "編集(&E)";
			// 
			// tcbItem
			// 
			this.tcbItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tcbItem.Items.AddRange(new object[] {
            "ｺﾝｸﾘｰﾄ",
            "鉄筋"});
			this.tcbItem.Name = "tcbItem";
			this.tcbItem.Size = new System.Drawing.Size(121, 23);
			// 
			// mnuPrint
			// 
			this.mnuPrint.Name = "mnuPrint";
			this.mnuPrint.Size = new System.Drawing.Size(180, 22);
			this.mnuPrint.Text = "印刷(&P)";
			// 
			// mnuClose
			// 
			this.mnuClose.Name = "mnuClose";
			this.mnuClose.Size = new System.Drawing.Size(180, 22);
			this.mnuClose.Text = "閉じる(&X)";
			// 
			// mnuSelectAll
			// 
			this.mnuSelectAll.Name = "mnuSelectAll";
			this.mnuSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
			this.mnuSelectAll.Size = new System.Drawing.Size(180, 22);
			this.mnuSelectAll.Text = "全て選択(&A)";
			// 
			// mnuCopy
			// 
			this.mnuCopy.Name = "mnuCopy";
			this.mnuCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
			this.mnuCopy.Size = new System.Drawing.Size(180, 22);
			this.mnuCopy.Text = "ｺﾋﾟｰ(&C)";
			// 
			// frmEstimate
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(884, 561);
			this.Controls.Add(this.fg);
			this.Controls.Add(this.sts);
			this.Controls.Add(this.mnu);
			this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.mnu;
			this.Name = "frmEstimate";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Load += new System.EventHandler(this.frmEstimate_Load);
			this.sts.ResumeLayout(false);
			this.sts.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.fg)).EndInit();
			this.mnu.ResumeLayout(false);
			this.mnu.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
