/*
 * Shows the sections of one member kind at a time, read from Rcd, in the grid fg. The selected
 * section's reinforcement rows appear in fgChild and its drawings in the three panels. Load wires
 * the handlers and then selects part 0, and that selection loads the first tables. Each part
 * switch replaces m_Table and m_ChildTable together and then calls fg_RowColChange, which filters
 * the child rows by Id and draws. Add and edit open a per-part section form that links back to
 * this list, and delete removes the section from Rcd and from both tables before redrawing. Grid
 * rows 0 and 1 are fixed header rows, so a row below 2 means no section is selected.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SYRALIO;

namespace RCD
{
	/// <summary>
	/// 断面リストのｺﾝﾄﾛｰﾙ、構築/消滅、ｲﾍﾞﾝﾄです。
	/// </summary>
	public partial class frmSectionList
	{
		#region ﾌｨｰﾙﾄﾞ
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.StatusStrip sts;
		private System.Windows.Forms.ToolStripStatusLabel sl;
		private System.Windows.Forms.MenuStrip mnu;
		private System.Windows.Forms.ToolStripMenuItem mnuFile;
		private System.Windows.Forms.ToolStripMenuItem mnuClose;
		private System.Windows.Forms.ToolStripMenuItem mnuEdit;
		private System.Windows.Forms.ToolStripMenuItem mnuSelectAll;
		private System.Windows.Forms.ToolStripMenuItem mnuCopy;
		private System.Windows.Forms.ToolStripComboBox tcbPart;
		private System.Windows.Forms.SplitContainer spl;
		private SYRALIO.C1FlexGridEx fg;
		private System.Windows.Forms.ContextMenuStrip ctm;
		private System.Windows.Forms.ToolStripMenuItem ctmSelectAll;
		private System.Windows.Forms.ToolStripMenuItem ctmCopy;
		private SYRALIO.C1FlexGridEx fgChild;
		private SYRALIO.DrawingPanel dp3;
		private SYRALIO.DrawingPanel dp2;
		private SYRALIO.DrawingPanel dp1;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnEdit;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.SaveFileDialog sfd;

		private Rcd m_Rcd = null;
		private DrawingPanel m_Dp = null;
		private frmDesigner m_FormDesigner = null;
		/// <summary>
		/// Both tables are replaced together on every part switch, and child rows belong to a
		/// section row through the shared Id column used by the filter and by delete.
		/// </summary>
		private DataTable m_Table = null;        // 断面ﾃｰﾌﾞﾙ
		private DataTable m_ChildTable = null;   // 配筋ﾃｰﾌﾞﾙ
		#endregion

		#region 構築/消滅
		public frmSectionList(Rcd rcd, DrawingPanel dp, frmDesigner form)
		{
			InitializeComponent();
			m_Rcd = rcd;
			m_Dp = dp;
			m_FormDesigner = form;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) components.Dispose();
			base.Dispose(disposing);
		}
		#endregion

		#region ﾌﾟﾛﾊﾟﾃｨ
		/// <summary>断面ﾃｰﾌﾞﾙ（fgに表示）</summary>
		public DataTable Table
		{
			get { return m_Table; }
		}

		/// <summary>配筋ﾃｰﾌﾞﾙ（fgChildに表示）</summary>
		public DataTable ChildTable
		{
			get { return m_ChildTable; }
		}
		#endregion

		#region ｲﾍﾞﾝﾄ
		private void frmSectionList_Load(object sender, EventArgs e)
		{
			try
			{
				this.Text = "断面ﾘｽﾄ";
				mnuClose.Click += delegate { Close(); };
				mnuSelectAll.Click += delegate { fg.SelectAllEx(); };
				ctmSelectAll.Click += delegate { fg.SelectAllEx(); };
				mnuCopy.Click += delegate { Clipboard.SetDataObject(fg.SetClipEx(true, "")); };
				ctmCopy.Click += delegate { Clipboard.SetDataObject(fg.SetClipEx(true, "")); };
				// The handlers must be attached before the index is assigned below, because
				// setting SelectedIndex to 0 raises tcbPart_SelectedIndexChanged, which loads the
				// column tables and draws.
				tcbPart.SelectedIndexChanged += new EventHandler(tcbPart_SelectedIndexChanged);
				fg.RowColChange += new EventHandler(fg_RowColChange);
				// Add and Edit share one handler, which tells them apart by comparing sender with
				// btnEdit.
				btnAdd.Click += new EventHandler(btnEdit_Click);
				btnEdit.Click += new EventHandler(btnEdit_Click);
				btnDelete.Click += new EventHandler(btnDelete_Click);
				tcbPart.SelectedIndex = 0;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// 部位を切り替え、Rcdの断面表を読み込んで表示します。
		/// </summary>
		private void tcbPart_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				switch (tcbPart.SelectedIndex)
				{
					// Index 0 is columns, 1 beams, 2 walls and 3 slabs, and any other index falls
					// through to footings.
					case 0: m_Table = m_Rcd.GetColumnTable(); m_ChildTable = m_Rcd.GetColumnTableChild(); break;
					case 1: m_Table = m_Rcd.GetBeamTable(); m_ChildTable = m_Rcd.GetBeamTableChild(); break;
					case 2: m_Table = m_Rcd.GetWallTable(); m_ChildTable = m_Rcd.GetWallTableChild(); break;
					case 3: m_Table = m_Rcd.GetSlabTable(); m_ChildTable = m_Rcd.GetSlabTableChild(); break;
					default: m_Table = m_Rcd.GetFootingTable(); m_ChildTable = m_Rcd.GetFootingTableChild(); break;
				}
				// Columns are bound by ShowColumn; the other parts bind an unfiltered view sorted
				// by Order and then Name, with two fixed header rows.
				if (tcbPart.SelectedIndex == 0) ShowColumn();
				else
				{
					fg.DataSource = new DataView(m_Table, string.Empty, "Order, Name", DataViewRowState.CurrentRows);
					fg.Rows.Fixed = 2;
				}
				// Called directly so the child grid and the panels follow the newly bound table's
				// current row.
				fg_RowColChange(fg, EventArgs.Empty);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// 選択行の配筋をfgChildに表示し、断面を描画します。
		/// </summary>
		public void fg_RowColChange(object sender, EventArgs e)
		{
			try
			{
				// The status text and all three panels are cleared first, so a header row or a
				// failure leaves them blank.
				sl.Text = string.Empty;
				dp1.ClearAll(false);
				dp2.ClearAll(false);
				dp3.ClearAll(false);
				if (m_Table == null || fg.Row < 2) return;
				int id = Convert.ToInt32(fg[fg.Row, "Id"]);
				// For example, Id 5 gives the filter "Id = 5", which shows only that section's
				// reinforcement rows in Order.
				fgChild.DataSource = new DataView(m_ChildTable, "Id = " + id.ToString(), "Order", DataViewRowState.CurrentRows);
				fgChild.Rows.Fixed = 2;

				// Index 0 (columns) has no case here, so the panels stay empty for columns. For
				// beams, a section text containing only 2種 draws start and end, and dp2 stays
				// cleared.
				switch (tcbPart.SelectedIndex)
				{
					case 1:
						// 中央は３種、終端は２種・３種の断面だけにあります（frmSecBeam と同じ）
						string section = fg[fg.Row, "Section"].ToString();
						DrawBeamSection(dp1, "始端");
						if (section.IndexOf("３種") != -1) DrawBeamSection(dp2, "中央");
						if (section.IndexOf("２種") != -1 || section.IndexOf("３種") != -1) DrawBeamSection(dp3, "終端");
						break;
					case 2:
						DrawWallElevation();
						DrawWallSection();
						break;
					case 3:
						DrawSlabPlan();
						DrawSlabSection();
						break;
					case 4:
						DrawFootingPlan();
						DrawFootingSection(true);
						DrawFootingSection(false);
						break;
				}
				dp1.Refresh();
				dp2.Refresh();
				dp3.Refresh();
			}
			catch (Exception ex)
			{
				// Errors go to the status label instead of a dialog, so moving through rows is not
				// interrupted.
				sl.Text = ex.Message;
			}
		}

		/// <summary>
		/// 追加・編集：部位の断面ﾌｫｰﾑを開きます（編集は選択行の断面）。
		/// </summary>
		private void btnEdit_Click(object sender, EventArgs e)
		{
			try
			{
				bool edit = (sender == btnEdit);
				if (edit && fg.Row < 2) return;
				// Add leaves Id at 0 and the code empty, and the opened form is given neither.
				int id = edit ? Convert.ToInt32(fg[fg.Row, "Id"]) : 0;
				string code = edit ? fg[fg.Row, "Name"].ToString() : string.Empty;
				// When the table has a Floor column, the floor is prefixed, so Floor "2F" and Name
				// "G1" give "2F|G1". Only the column and beam forms receive this combined code.
				string floorCode = (edit && m_Table.Columns.Contains("Floor")) ? fg[fg.Row, "Floor"].ToString() + "|" + code : code;
				switch (tcbPart.SelectedIndex)
				{
					// Id and Code are assigned after Show, so the form is already displayed when
					// it receives them.
					case 0: { frmSecColumn f = new frmSecColumn(m_Rcd, m_Dp); f.FormSectionList = this; f.Show(this); if (edit) { f.Id = id; f.Code = floorCode; } break; }
					case 1: { frmSecBeam f = new frmSecBeam(m_Rcd, m_Dp); f.FormSectionList = this; f.Show(this); if (edit) { f.Id = id; f.Code = floorCode; } break; }
					case 2: { frmSecWall f = new frmSecWall(m_Rcd, m_Dp); f.FormSectionList = this; f.Show(this); if (edit) { f.Id = id; f.Code = code; } break; }
					case 3: { frmSecSlab f = new frmSecSlab(m_Rcd, m_Dp); f.FormSectionList = this; f.Show(this); if (edit) { f.Id = id; f.Code = code; } break; }
					default: { frmSecFooting f = new frmSecFooting(m_Rcd, m_Dp); f.FormSectionList = this; f.Show(this); if (edit) { f.Id = id; f.Code = code; } break; }
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// 削除：選択行の断面をRcdと断面ﾘｽﾄから削除します。
		/// </summary>
		private void btnDelete_Click(object sender, EventArgs e)
		{
			try
			{
				if (fg.Row < 2) return;
				int id = Convert.ToInt32(fg[fg.Row, "Id"]);
				switch (tcbPart.SelectedIndex)
				{
					// Every section in the part's Rcd list with this Id is removed, followed by
					// the matching rows in both tables.
					case 0: m_Rcd.SecColumns.RemoveAll(s => s.Id == id); break;
					case 1: m_Rcd.SecBeams.RemoveAll(s => s.Id == id); break;
					case 2: m_Rcd.SecWalls.RemoveAll(s => s.Id == id); break;
					case 3: m_Rcd.SecSlabs.RemoveAll(s => s.Id == id); break;
					default: m_Rcd.SecFootings.RemoveAll(s => s.Id == id); break;
				}
				// Select returns an array, so rows can be removed from the table while iterating
				// over it.
				foreach (DataRow r in m_Table.Select("Id = " + id.ToString())) m_Table.Rows.Remove(r);
				foreach (DataRow r in m_ChildTable.Select("Id = " + id.ToString())) m_ChildTable.Rows.Remove(r);
				// Redraws for whatever row is current after the removal.
				fg_RowColChange(fg, EventArgs.Empty);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		#endregion
	}
}
