/*
 * Edits the edge reinforcement of one wall (a LineObject) or one slab (a PolygonObject) in a grid
 * bound to an in-memory DataTable. The constructor builds the table and its fixed position rows
 * for the chosen mode. Setting Wall or Slab parses that object's "Edge" info entry into those
 * rows. Loading the form binds the grid and then attaches the handlers. An edit enables the update
 * button, and clicking it joins the rows back into one "Edge" string (groups split by '|', fields
 * by ','), or removes the entry when every bar is blank, then redraws the drawing panels.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SYRALIO;

namespace RCD
{
	public class frmEdge : Form
	{	
		private Rcd m_Rcd = null;
		private DrawingPanel m_Dp = null;

		/// <summary>
		/// Optional second view; when set, its panel is also redrawn after an update.
		/// </summary>
		private frmElevation m_FormElevation = null;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ErrorProvider err;
		private System.Windows.Forms.StatusStrip sts;
		private System.Windows.Forms.ToolStripStatusLabel sl;
		private SYRALIO.C1FlexGridEx fg;

		/// <summary>
		/// Backing store for the grid, with one row per position, each identified by its Pos text.
		/// </summary>
		private System.Data.DataTable m_Table = null;

		/// <summary>
		/// Chooses the row set, grid captions, combo lists and which object is read and written;
		/// fixed at construction.
		/// </summary>
		private bool m_IsWall = true;

		private System.Windows.Forms.Button btnUpdate;
		private LineObject m_Wall = null;
		private PolygonObject m_Slab = null;

		private bool m_Changed = false;

		public frmEdge(Rcd rcd, DrawingPanel dp, bool isWall)
		{
			InitializeComponent();

			m_Rcd = rcd;
			m_Dp = dp;
			// m_IsWall must be set before AddEmptyData, because it decides which position rows are
			// created.
			m_IsWall = isWall;

			CreateTable();
			AddEmptyData();
		}

		#region プロパティ
		public frmElevation FormElevation
		{
			set {m_FormElevation = value;}
		}

		/// <summary>
		/// Must be set after construction on a form built with isWall true; otherwise the Pos
		/// lookups in LoadWall match no rows and nothing is loaded.
		/// </summary>
		public LineObject Wall
		{
			set 
			{
				m_Wall = value;
				LoadWall();
			}
		}

		/// <summary>
		/// Must be set on a form built with isWall false, so that the 短辺 and 長辺 rows exist for
		/// LoadSlab to fill.
		/// </summary>
		public PolygonObject Slab
		{
			set
			{
				m_Slab = value;
				LoadSlab();
			}
		}
		#endregion

		private void frmEdge_Load(object sender, EventArgs e)
		{
			try 
			{
				if (m_IsWall) this.Text = Application.ProductName + "：壁端補強筋";
				else this.Text = Application.ProductName + "：ｽﾗﾌﾞ端補強筋";

				ShowTable();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
				// Runs in finally, so the grid and button handlers are attached even when
				// ShowTable throws.
				AddHandler();
			}
		}			

		#region コントロールイベント
		// ステータスバーの表示
		private void Control_MouseEnter(object sender, System.EventArgs e)
		{
			Control ctr = (Control)sender;

			// Only btnUpdate has a hint; other controls leave the status text unchanged.
			switch (ctr.Name)
			{
				case "btnUpdate": sl.Text = "ﾃﾞｰﾀを更新します。"; break;				
			}
		}

		// ステータスバーの消去
		private void btnUpdate_MouseLeave(object sender, System.EventArgs e)
		{
			sl.Text = String.Empty;
		}

		private void btnUpdate_Click(object sender, EventArgs e)
		{
			try
			{
				// Empty cells hold DBNull, whose ToString gives an empty string, so missing fields
				// become empty slots and the field count never changes.
				if (m_IsWall)
				{
					string bar = String.Empty, strength = String.Empty, fixedLength = String.Empty, pitch = String.Empty;
					DataRow[] rows = m_Table.Select("Pos = '始端'", String.Empty, DataViewRowState.CurrentRows);
					if (rows.Length > 0)
					{
						bar = rows[0]["Bar"].ToString();
						strength = rows[0]["Strength"].ToString(); 
						fixedLength = rows[0]["FixedLength"].ToString();
						pitch = rows[0]["Pitch"].ToString();
					}

					string bar1 = String.Empty, strength1 = String.Empty, fixedLength1 = String.Empty, pitch1 = String.Empty;
					rows = m_Table.Select("Pos = '終端'", String.Empty, DataViewRowState.CurrentRows);
					if (rows.Length > 0)
					{
						bar1 = rows[0]["Bar"].ToString();
						strength1 = rows[0]["Strength"].ToString();
						fixedLength1 = rows[0]["FixedLength"].ToString();
						pitch1 = rows[0]["Pitch"].ToString();
					}

					string bar2 = String.Empty, strength2 = String.Empty, fixedLength2 = String.Empty, pitch2 = String.Empty;
					rows = m_Table.Select("Pos = '下端'", String.Empty, DataViewRowState.CurrentRows);
					if (rows.Length > 0)
					{
						bar2 = rows[0]["Bar"].ToString();
						strength2 = rows[0]["Strength"].ToString();
						fixedLength2 = rows[0]["FixedLength"].ToString();
						pitch2 = rows[0]["Pitch"].ToString();
					}

					string bar3 = String.Empty, strength3 = String.Empty, fixedLength3 = String.Empty, pitch3 = String.Empty;
					rows = m_Table.Select("Pos = '上端'", String.Empty, DataViewRowState.CurrentRows);
					if (rows.Length > 0)
					{
						bar3 = rows[0]["Bar"].ToString();
						strength3 = rows[0]["Strength"].ToString();
						fixedLength3 = rows[0]["FixedLength"].ToString();
						pitch3 = rows[0]["Pitch"].ToString();
					}

					// A blank bar on all four rows is treated as no setting. For example, a start
					// row of D13, SD295, 400 and an empty pitch gives
					// "D13,SD295,400,|,,,|,,,|,,,".
					if (bar != String.Empty || bar1 != String.Empty || bar2 != String.Empty || bar3 != String.Empty)
					{
						string s = bar + "," + strength + "," + fixedLength + "," + pitch;
						s += "|" + bar1 + "," + strength1 + "," + fixedLength1 + "," + pitch1;
						s += "|" + bar2 + "," + strength2 + "," + fixedLength2 + "," + pitch2;
						s += "|" + bar3 + "," + strength3 + "," + fixedLength3 + "," + pitch3;
						m_Wall.Info.Set("Edge", s);
					}
					else
					{
						// Removing the key makes a later LoadWall find no "Edge" entry, so all
						// four rows are left blank.
						m_Wall.Info.Remove("Edge");
					}

					m_Rcd.WallChanged = true;
				}
				else
				{
					// For a slab the changed flag is raised before the rows are read; for a wall
					// it is raised only after the info has been written.
					m_Rcd.SlabChanged = true;

					string bar = String.Empty, strength = String.Empty, fixedLength = String.Empty, pitch = String.Empty;
					DataRow[] rows = m_Table.Select("Pos = '短辺'", String.Empty, DataViewRowState.CurrentRows);
					if (rows.Length > 0)
					{
						bar = rows[0]["Bar"].ToString();
						strength = rows[0]["Strength"].ToString(); 
						fixedLength = rows[0]["FixedLength"].ToString();
						pitch = rows[0]["Pitch"].ToString();
					}

					string bar1 = String.Empty, strength1 = String.Empty, fixedLength1 = String.Empty, pitch1 = String.Empty;
					rows = m_Table.Select("Pos = '長辺'", String.Empty, DataViewRowState.CurrentRows);
					if (rows.Length > 0)
					{
						bar1 = rows[0]["Bar"].ToString();
						strength1 = rows[0]["Strength"].ToString();
						fixedLength1 = rows[0]["FixedLength"].ToString();
						pitch1 = rows[0]["Pitch"].ToString();
					}

					// Two groups, short side then long side, in the same order that LoadSlab
					// splits them.
					if (bar != String.Empty || bar1 != String.Empty)
					{
						string s = bar + "," + strength + "," + fixedLength + "," + pitch;
						s += "|" + bar1 + "," + strength1 + "," + fixedLength1 + "," + pitch1;
						m_Slab.Info.Set("Edge", s);
					}
					else
					{
						m_Slab.Info.Remove("Edge");
					}
				}

				m_Dp.Refresh();
				if (m_FormElevation != null) m_FormElevation.Dp.Refresh();

				// The button stays disabled until the next grid edit.
				m_Changed = false;
				btnUpdate.Enabled = false;

			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void fg_MouseMove(object sender, MouseEventArgs e)
		{
			// MouseCol indexes grid columns, where 0 is the hidden header column and 1 to 5 are
			// Pos, Bar, Strength, FixedLength and Pitch; the hidden Order column and the area
			// outside the grid fall to the default.
			switch (fg.MouseCol)
			{
				case 1: sl.Text = "位置を示します。"; break;
				case 2: sl.Text = "鉄筋径を選択します。"; break;
				case 3: sl.Text = "鋼種を選択します。"; break;
				case 4: sl.Text = "定着長さ(mm)を入力します。"; break;
				case 5: sl.Text = "ﾋﾟｯﾁを選択します。"; break;
				default: sl.Text = String.Empty; break;
			}
		}

		private void fg_MouseLeave(object sender, EventArgs e)
		{
			sl.Text = String.Empty;
		}

		private void fg_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			try
			{
				// Returns early, without enabling the button, when the table reports no pending
				// changes.
				if (m_Table.GetChanges() == null) return;

				// Choosing a bar size also fills the strength cell: "壁筋合せ" is copied across, and
				// any other value takes the default strength from Rcd.GetDefaultBarStrength.
				if (e.Col == 2)
				{
					string value = fg[e.Row, 2].ToString();
					if (value == "壁筋合せ") fg[e.Row, 3] = "壁筋合せ";
					else fg[e.Row, 3] = Rcd.GetDefaultBarStrength(value);
				}

				m_Changed = true;
				btnUpdate.Enabled = true;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		#endregion		

		#region プライベートメソッド
		// コントロール変更イベントハンドラの追加
		private void AddHandler()
		{
			btnUpdate.MouseEnter   += new EventHandler(Control_MouseEnter);
			btnUpdate.MouseLeave   += new EventHandler(btnUpdate_MouseLeave);
			btnUpdate.Click += new EventHandler(btnUpdate_Click);

			fg.MouseMove  += new MouseEventHandler(fg_MouseMove);
			fg.MouseLeave += new EventHandler(fg_MouseLeave);
			fg.AfterEdit  += new C1.Win.C1FlexGrid.RowColEventHandler(fg_AfterEdit);
		}

		// メモリテーブルの作成
		private void CreateTable()
		{
			// Every column is stored as a string, so values such as FixedLength pass to and from
			// the "Edge" text unparsed.
			DataColumn dc = null;

			try
			{
				m_Table = new DataTable();

				// 位置
				dc = new DataColumn("Pos", typeof(String));
				m_Table.Columns.Add(dc);

				// 鉄筋径
				dc = new DataColumn("Bar", typeof(String));
				m_Table.Columns.Add(dc);

				// 鋼種
				dc = new DataColumn("Strength", typeof(String));
				m_Table.Columns.Add(dc);

				// 定着長
				dc = new DataColumn("FixedLength", typeof(String));
				m_Table.Columns.Add(dc);

				// ﾋﾟｯﾁ
				dc = new DataColumn("Pitch", typeof(String));
				m_Table.Columns.Add(dc);

				// 表示順
				dc = new DataColumn("Order", typeof(String));
				m_Table.Columns.Add(dc);

			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
			finally
			{
				if (dc != null) dc.Dispose();
			}
		}

		// 空白行のセット
		private void AddEmptyData()
		{
			try
			{
				// Clearing first leaves exactly one row per position, which the Select calls that
				// read rows[0] rely on.
				m_Table.Clear();

				if (m_IsWall)
				{
					DataRow dr = m_Table.NewRow();
					dr["Pos"]   = "始端";
					dr["Order"] = "1";
					m_Table.Rows.Add(dr);

					dr = m_Table.NewRow();
					dr["Pos"]   = "終端";
					dr["Order"] = "2";
					m_Table.Rows.Add(dr);

					dr = m_Table.NewRow();
					dr["Pos"]   = "下端";
					dr["Order"] = "3";
					m_Table.Rows.Add(dr);

					dr = m_Table.NewRow();
					dr["Pos"]   = "上端";
					dr["Order"] = "4";
					m_Table.Rows.Add(dr);
				}
				else
				{
					DataRow dr = m_Table.NewRow();
					dr["Pos"]   = "短辺";
					dr["Order"] = "1";
					m_Table.Rows.Add(dr);

					dr = m_Table.NewRow();
					dr["Pos"]   = "長辺";
					dr["Order"] = "2";
					m_Table.Rows.Add(dr);
				}
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
		}

		// 壁データの読込み
		private void LoadWall()
		{
			try
			{
				string[] s, s1, s2, s3;

				s = new string[4];
				s1 = new string[4];
				s2 = new string[4];
				s3 = new string[4];

				// The stored value must hold at least four '|' groups of at least four ',' fields
				// each; otherwise the indexing throws and is rethrown as an ApplicationException.
				// Without the key, the four-element arrays stay null-filled and are written to the
				// rows as they are.
				if (m_Wall.Info.ContainsKey("Edge"))
				{
					string[] alln = m_Wall.Info["Edge"].ToString().Split('|');

					s = alln[0].Split(',');			
					s1 = alln[1].Split(',');
					s2 = alln[2].Split(',');
					s3 = alln[3].Split(',');
				}

				DataRow[] rows = m_Table.Select("Pos = '始端'", String.Empty, DataViewRowState.CurrentRows);
				if (rows.Length > 0)
				{
					rows[0]["Bar"] = s[0];
					rows[0]["Strength"] = s[1];
					rows[0]["FixedLength"] = s[2];
					rows[0]["Pitch"] = s[3];
				}

				rows = m_Table.Select("Pos = '終端'", String.Empty, DataViewRowState.CurrentRows);
				if (rows.Length > 0)
				{
					rows[0]["Bar"] = s1[0];
					rows[0]["Strength"] = s1[1];
					rows[0]["FixedLength"] = s1[2];
					rows[0]["Pitch"] = s1[3];
				}

				rows = m_Table.Select("Pos = '下端'", String.Empty, DataViewRowState.CurrentRows);
				if (rows.Length > 0)
				{
					rows[0]["Bar"] = s2[0];
					rows[0]["Strength"] = s2[1];
					rows[0]["FixedLength"] = s2[2];
					rows[0]["Pitch"] = s2[3];
				}

				rows = m_Table.Select("Pos = '上端'", String.Empty, DataViewRowState.CurrentRows);
				if (rows.Length > 0)
				{
					rows[0]["Bar"] = s3[0];
					rows[0]["Strength"] = s3[1];
					rows[0]["FixedLength"] = s3[2];
					rows[0]["Pitch"] = s3[3];
				}

				// Loading counts as unchanged, so the button starts disabled.
				m_Changed = false;
				btnUpdate.Enabled = false;
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}		
		}

		// スラブデータの読込み
		private void LoadSlab()
		{
			try
			{
				// Unlike LoadWall, when there is no "Edge" entry the rows are left as they were,
				// not overwritten.
				if (m_Slab.Info.ContainsKey("Edge"))
				{
					// Needs at least two groups of four fields, matching what btnUpdate_Click
					// writes for a slab.
					string[] alln = m_Slab.Info["Edge"].ToString().Split('|');

					string[] s = alln[0].Split(',');			
					string[] s1 = alln[1].Split(',');

					DataRow[] rows = m_Table.Select("Pos = '短辺'", String.Empty, DataViewRowState.CurrentRows);
					if (rows.Length > 0)
					{
						rows[0]["Bar"] = s[0];
						rows[0]["Strength"] = s[1];
						rows[0]["FixedLength"] = s[2];
						rows[0]["Pitch"] = s[3];
					}

					rows = m_Table.Select("Pos = '長辺'", String.Empty, DataViewRowState.CurrentRows);
					if (rows.Length > 0)
					{
						rows[0]["Bar"] = s1[0];
						rows[0]["Strength"] = s1[1];
						rows[0]["FixedLength"] = s1[2];
						rows[0]["Pitch"] = s1[3];
					}
				}

				m_Changed = false;
				btnUpdate.Enabled = false;
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}		
		}

		// グリッドの表示
		private void ShowTable()
		{	
			try
			{
				fg.Redraw = false;

				string filter = String.Empty;
				string sortColumn = "Order";

				// The view shows current rows sorted by Order, so grid rows follow the order of
				// positions set in AddEmptyData.
				DataView hDataView = new DataView(m_Table, filter, sortColumn, DataViewRowState.CurrentRows);

				fg.DataSource = hDataView;
				// Adding, deleting and sorting are off, keeping the fixed row set and order that
				// the Pos-based lookups and the Order sort produce.
				fg.ShowCursor = false;
				fg.ShowErrors = true;
				fg.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
				fg.AllowAddNew = false;
				fg.AllowEditing = true;
				fg.AllowDelete = false;
				fg.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;

				// 位置列の固定
				fg.Cols.Frozen = 1;

				// 列見出しの設定
				fg[0, 1] = "位置";
				fg[0, 2] = "鉄筋径";
				fg[0, 3] = "鋼種";
				fg[0, 4] = "定着長";
				fg[0, 5] = "ﾋﾟｯﾁ";
				fg[0, 6] = "表示順";

				// テキスト整列
				for (int i = 1; i < fg.Cols.Count; i++)
				{
					fg.Cols[i].TextAlignFixed = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
					fg.Cols[i].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
				}

				// コンボリストの設定
				if (m_IsWall)
				{
					// Each mode's first entry in a list stands for "use the same as the main
					// bars"; choosing it in the bar column also sets the strength cell through
					// fg_AfterEdit.
					fg.Cols[2].ComboList = "壁筋合せ|D10|D13|D16|D19|D22";
					fg.Cols[3].ComboList = "壁筋合せ|SD295|SD295A|SD295B|SD345";
					fg.Cols[5].ComboList = "壁筋ごと|1本おき|2本おき";
				}
				else
				{
					fg.Cols[2].ComboList = "ｽﾗﾌﾞ筋合せ|D10|D13|D16|D19|D22";
					fg.Cols[3].ComboList = "壁筋合せ|SD295|SD295A|SD295B|SD345";
					fg.Cols[5].ComboList = "ｽﾗﾌﾞ筋ごと|1本おき|2本おき";
				}

				// 列幅
				fg.Cols[0].Width = 0;
				fg.Cols[1].Width = 50;
				fg.Cols[2].Width = 70;
				fg.Cols[3].Width = 70;
				fg.Cols[4].Width = 70;
				fg.Cols[5].Width = 70;				

				// Order is only a sort key and is never shown.
				fg.Cols[6].Visible = false;

				// 行の高さ
				fg.Rows.MinSize = 19;
			}
			catch (Exception ex)
			{
				// The method name is appended so the message box shown by frmEdge_Load says where
				// the failure came from.
				throw new ApplicationException(ex.Message + "(" + this.Name + ".ShowTable)");
			}
			finally
			{
				// Redraw is restored in finally, so the grid repaints even after a failed setup.
				fg.Redraw = true;
			}		
		}
		#endregion

		#region フォームで生成されたコード
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Releases the components container, which holds the ErrorProvider, before the base
			// form disposes its controls.
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEdge));
			this.err = new System.Windows.Forms.ErrorProvider(this.components);
			this.sts = new System.Windows.Forms.StatusStrip();
			this.sl = new System.Windows.Forms.ToolStripStatusLabel();
			this.fg = new SYRALIO.C1FlexGridEx();
			this.btnUpdate = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.err)).BeginInit();
			this.sts.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fg)).BeginInit();
			this.SuspendLayout();
			// 
			// err
			// 
			this.err.ContainerControl = this;
			// 
			// sts
			// 
			this.sts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sl});
			this.sts.Location = new System.Drawing.Point(0, 139);
			this.sts.Name = "sts";
			this.sts.Size = new System.Drawing.Size(344, 22);
			this.sts.SizingGrip = false;
			this.sts.TabIndex = 138;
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
			this.fg.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
			this.fg.ColumnInfo = "10,1,0,0,0,-1,Columns:";
			this.fg.Location = new System.Drawing.Point(5, 5);
			this.fg.Name = "fg";
			this.fg.Size = new System.Drawing.Size(332, 97);
			this.fg.StyleInfo = resources.GetString("fg.StyleInfo");
			this.fg.TabIndex = 139;
			// 
			// btnUpdate
			// 
			this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnUpdate.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnUpdate.Location = new System.Drawing.Point(265, 110);
			this.btnUpdate.Name = "btnUpdate";
			this.btnUpdate.Size = new System.Drawing.Size(70, 25);
			this.btnUpdate.TabIndex = 140;
			this.btnUpdate.Text = "更新";
			// 
			// frmEdge
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(344, 161);
			this.Controls.Add(this.btnUpdate);
			this.Controls.Add(this.fg);
			this.Controls.Add(this.sts);
			this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmEdge";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Load += new System.EventHandler(this.frmEdge_Load);
			((System.ComponentModel.ISupportInitialize)(this.err)).EndInit();
			this.sts.ResumeLayout(false);
			this.sts.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.fg)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#endregion
	}
}
