/*
 * Edits one wall that is drawn as a LineObject. The Object setter keeps the drawn wall in
 * m_Source, clones it and fills the controls from the clone's Info keys. The Object getter writes
 * the control values back into the clone, including four corner points built from the start and
 * end coordinates and the bottom and top levels. btnUpdate_Click validates with Check, copies the
 * clone onto m_Source and refreshes the plan and elevation panels. The "…" button opens a menu for
 * the section, anchorage, edge and opening dialogs; CloseForms keeps only one of them open and
 * frmWall_Move places it under this form.
 */
using System;

namespace RCD 
{
	/// <summary>
	/// ＲＣ＿Ｄｅｓｉｇｎｅｒ 壁
	/// </summary>
	public class frmWall : System.Windows.Forms.Form 
	{
		/// <summary>
		/// Menu shown by btnCode. Its four items get their Click handlers in AddHandler rather than
		/// in InitializeComponent, so they do nothing until Load has run.
		/// </summary>
		private System.Windows.Forms.ContextMenuStrip ctm;
		private System.Windows.Forms.ToolStripMenuItem ctmSection;
		private System.Windows.Forms.ErrorProvider err;
		private System.Windows.Forms.StatusStrip sts;
		/// <summary>
		/// Status text written by Control_MouseEnter for the hovered control and cleared by
		/// Control_MouseLeave.
		/// </summary>
		private System.Windows.Forms.ToolStripStatusLabel sl;
		private System.Windows.Forms.ComboBox cboOutside;
		private System.Windows.Forms.Label lblOutside;
		private System.Windows.Forms.TextBox txtLocation;
		private System.Windows.Forms.Label lblLocation;
		private System.Windows.Forms.Button btnCode;
		private System.Windows.Forms.Button btnUpdate;
		/// <summary>
		/// Read-only multi-line box that the Object setter fills with the Id, the IdSection and any
		/// node and offset lines.
		/// </summary>
		private System.Windows.Forms.TextBox txtStb;
		private System.Windows.Forms.Label lblStb;
		private System.Windows.Forms.Label lblOffset;
		private System.Windows.Forms.TextBox txtY;
		/// <summary>
		/// txtX and txtY back only Mx and My; the Object getter does not write them into the wall.
		/// </summary>
		private System.Windows.Forms.TextBox txtX;
		private System.Windows.Forms.TextBox txtBottom;
		private System.Windows.Forms.Label lblBottomPlus;
		private System.Windows.Forms.ComboBox cboBottom;
		private System.Windows.Forms.Label lblBottom;
		private System.Windows.Forms.TextBox txtTop;
		private System.Windows.Forms.Label lblTopPlus;
		private System.Windows.Forms.ComboBox cboTop;
		private System.Windows.Forms.Label lblTop;
		private System.Windows.Forms.ComboBox cboCode;
		private System.Windows.Forms.Label lblCode;
		private System.Windows.Forms.ToolStripMenuItem ctmOpen;
		private System.Windows.Forms.ToolStripMenuItem ctmEdge;
		private System.Windows.Forms.TextBox txtBasePointY;
		private System.Windows.Forms.TextBox txtBasePointX;
		private System.Windows.Forms.Label lblBasePoint;
		private System.Windows.Forms.ToolStripMenuItem ctmFix;
		private System.Windows.Forms.TextBox txtAr;
		/// <summary>
		/// Stored as the AddLeft and AddRight Info strings, and Check accepts only numbers of 0 or
		/// more.
		/// </summary>
		private System.Windows.Forms.TextBox txtAl;
		private System.Windows.Forms.Label lblAdd;

		private Rcd m_Rcd = null;											// 計画ﾃﾞｰﾀｸﾗｽ
		private SYRALIO.DrawingPanel m_Dp = null;								// 描画ﾊﾟﾈﾙ
		/// <summary>
		/// Supplies the right edge for placing sub-dialogs when no elevation form is open, and its
		/// selection is cleared when this form closes.
		/// </summary>
		private frmDesigner m_FormDesigner = null;							// Designerﾌｫｰﾑ
		private frmSecWall m_FormSecWall = null;							// 断面ﾌｫｰﾑ
		private frmEdge m_FormEdge = null;									// 端部ﾌｫｰﾑ
		private frmWallOpen m_FormWallOpen = null;							// 開口ﾌｫｰﾑ
		private frmFixWall m_FormFixWall = null;							// 定着ﾌｫｰﾑ
		/// <summary>
		/// May be null or disposed; every use below checks both before touching it.
		/// </summary>
		private frmElevation m_FormElevation = null;						// 軸組図ﾌｫｰﾑ

		/// <summary>
		/// -1 means no index. The title then omits it.
		/// </summary>
		private int m_Index= -1;											// Index
		private SYRALIO.LineObject m_Object = null;							// 編集中のLineObject
		/// <summary>
		/// Assigned only by the Object setter, and btnUpdate_Click copies the edited values into
		/// this instance.
		/// </summary>
		private SYRALIO.LineObject m_Source = null;							// 編集元のLineObject
		/// <summary>
		/// 0 when the wall has no IdSection key; it is handed to the section dialog as its Id.
		/// </summary>
		private int m_IdSection = 0;										// 配置断面Id
		private string m_Floor = string.Empty;								// LineObjectが配置されている階
		/// <summary>
		/// Filled only when the wall carries an X0 key.
		/// </summary>
		private SYRALIO.Point3D [] m_Points = null;							// LineObjectの頂点座標
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="rcd">Rcdのインスタンス</param>
		/// <param name="dp">DrawingPanel</param>
		public frmWall(Rcd rcd, SYRALIO.DrawingPanel dp, frmDesigner frm)
		{
			InitializeComponent();
			
			// SetComboList below reads m_Rcd, so the reference has to be stored before the lists
			// are filled.
			m_Rcd = rcd;
			m_Dp = dp;
			m_FormDesigner = frm;

			// ---------- コンボリスト初期化 ----------
			// 符号
			SetComboList();
		}

		#region プロパティ
		/// <summary>
		/// プロパティ：軸組図Form
		/// </summary>
		public frmElevation FormElevation
		{
			// Sub-dialogs copy this reference only when they are created, so setting it later does
			// not reach dialogs that are already open. frmWall_Move and the open handlers read it
			// on each call.
			set { m_FormElevation = value; }
		}

		/// <summary>
		/// プロパティ：Index
		/// </summary>
		public int Index
		{
			// Read only in frmWall_Load, so it has to be set before the form is first shown to
			// appear in the title.
			set { m_Index = value; }
		}

		/// <summary>
		/// プロパティ：[更新]ボタンの表示/非表示
		/// </summary>
		public bool HideUpdateButton
		{
			// true hides the Update button.
			set { btnUpdate.Visible = !value; }
		}

		/// <summary>
		/// プロパティ：X
		/// </summary>
		public float Mx
		{
			// Non-numeric text yields 0 instead of an exception.
			get
			{
				if (Microsoft.VisualBasic.Information.IsNumeric(txtX.Text))
					return Convert.ToSingle(txtX.Text);
				else
					return 0;
			}
			set { txtX.Text = value.ToString(); }
		}

		/// <summary>
		/// プロパティ：Y
		/// </summary>
		public float My
		{
			get
			{
				if (Microsoft.VisualBasic.Information.IsNumeric(txtY.Text))
					return Convert.ToSingle(txtY.Text);
				else
					return 0;
			}
			set { txtY.Text = value.ToString(); }
		}

		/// <summary>
		/// セット：LineObject(コピー用)
		/// </summary>
		public SYRALIO.LineObject Line
		{
			// Sets the working copy directly. m_Source is left as it was.
			set { m_Object = value; }
		}

		/// <summary>
		/// The getter is not a plain read: each call writes the current dialog values into the
		/// working copy m_Object and returns it. The drawn wall (m_Source) is untouched until
		/// btnUpdate_Click copies the result back.
		/// </summary>
		public SYRALIO.LineObject Object
		{
			get
			{
				//移動元の編集結果を集荷する
				m_Object.Info.Set("Code", cboCode.Text);
				// These strings must match the items of cboOutside exactly. Any other selection,
				// including "指定無し", removes the Outside key and hides the marker.
				if (cboOutside.Text == "左･上が外")
				{
					// Both outside choices store the combo text and show a black marker of width
					// 3. They differ only in LeftTopMarker, which is true here and false for
					// 右･下が外.
					m_Object.Info.Set("Outside", cboOutside.Text);
					m_Object.ShowMarker = true;
					m_Object.LeftTopMarker = true;
					m_Object.MarkerColor = System.Drawing.Color.Black;
					m_Object.MarkerWidth = 3;
				}
				else if (cboOutside.Text == "右･下が外")
				{
					m_Object.Info.Set("Outside", cboOutside.Text);
					m_Object.ShowMarker = true;
					m_Object.LeftTopMarker = false;
					m_Object.MarkerColor = System.Drawing.Color.Black;
					m_Object.MarkerWidth = 3;
				}
				else
				{
					m_Object.Info.Remove("Outside");
					m_Object.ShowMarker = false;
				}

				// 上端Level.
				// "3F-100"のように、階とﾚﾍﾞﾙとの差を入力する。
				m_Object.Info.Set("TopLevel", cboTop.Text + "|" + txtTop.Text);

				// 下端Level.
				// "1F-100"のように、階とﾚﾍﾞﾙとの差を入力する。
				m_Object.Info.Set("BottomLevel", cboBottom.Text + "|" + txtBottom.Text);

				// -------------------------
				// Level
				float l0 = m_Rcd.GetLevel(cboBottom.Text, txtBottom.Text);
				// The floor and offset pairs stored above as "floor|offset" text, for example
				// floor 3 with offset -100 giving "3|-100", are turned into the bottom level l0
				// and the top level l2 by m_Rcd.GetLevel.
				float l2 = m_Rcd.GetLevel(cboTop.Text, txtTop.Text);

				// The corners run start-bottom, end-bottom, end-top, start-top. A wall from (0,0)
				// to (6000,0) with l0 = 0 and l2 = 3000 gives (0,0,0), (6000,0,0), (6000,0,3000)
				// and (0,0,3000). The setter reads them back into m_Points in the same order.
				m_Object.Info.Set("X0", m_Object.Sx);
				m_Object.Info.Set("Y0", m_Object.Sy);
				m_Object.Info.Set("Z0", l0);
				m_Object.Info.Set("X1", m_Object.Ex);
				m_Object.Info.Set("Y1", m_Object.Ey);
				m_Object.Info.Set("Z1", l0);
				m_Object.Info.Set("X2", m_Object.Ex);
				m_Object.Info.Set("Y2", m_Object.Ey);
				m_Object.Info.Set("Z2", l2);
				m_Object.Info.Set("X3", m_Object.Sx);
				m_Object.Info.Set("Y3", m_Object.Sy);
				m_Object.Info.Set("Z3", l2);

				// 配筋基点
				m_Object.Info.Set("BasePoint", txtBasePointX.Text + "," + txtBasePointY.Text);

				// ふかし
				m_Object.Info.Set("AddLeft", txtAl.Text);
				// The base point and the add values are stored as the raw box text, for example
				// BasePoint "100,200". The setter splits BasePoint on ',' and writes the two parts
				// back into the X and Y boxes.
				m_Object.Info.Set("AddRight", txtAr.Text);

				// Thickness and fill are taken from the section only when the code resolves to
				// one. Otherwise the values cloned from the source stay.
				if (m_Rcd.GetSecWall(m_Object) != null)
				{
					// The section's t becomes the drawn line thickness, and the wall is filled
					// with Rcd.FillColorWall.
					SecWall sw = m_Rcd.GetSecWall(m_Object);
	
					// 元の線
					m_Object.Thickness = sw.t;	
					m_Object.IsFill = true;
					m_Object.FillColor = Rcd.FillColorWall;
				}

				// Each read returns the same instance with the keys rewritten from the current
				// controls, so two reads give one object holding the latest values.
				return m_Object;
			}

			// value.Clone() is called on the next lines, so this setter needs a non-null wall.
			set
			{
				// m_Source keeps the reference to the wall that is actually drawn. All editing
				// happens on the clone, so nothing changes on screen until Update.
				m_Source = value;

				// 移動元を保持する
				m_Object = value.Clone();
				// The clone takes the source's Id, so the working copy and the drawn wall keep the
				// same identity.
				m_Object.Id = value.Id;
				// IdSection goes through Convert.ToInt32, so it must hold an integer value or
				// text.
				if (m_Object.Info.ContainsKey("IdSection"))
					m_IdSection = Convert.ToInt32(m_Object.Info["IdSection"]);
				else
					m_IdSection = 0;
				if (m_Object.Info.ContainsKey("Floor"))
					m_Floor = m_Object.Info["Floor"].ToString();
				else
					m_Floor = string.Empty;

				// A Floor value of "2" gives "2階 " followed by StartEndString. Without a Floor key
				// only StartEndString is shown.
				if (m_Floor != string.Empty)
					txtLocation.Text = m_Floor + "階 " + m_Object.StartEndString;
				else
					txtLocation.Text = m_Object.StartEndString;

				// When the Code key is missing, cboCode keeps whatever it held for an earlier
				// wall.
				if (m_Object.Info.ContainsKey("Code"))
					cboCode.Text = m_Object.Info["Code"].ToString();
				// Without an Outside key the first item, "指定無し", is selected.
				if (m_Object.Info.ContainsKey("Outside"))
					cboOutside.Text = m_Object.Info["Outside"].ToString();
				else
					cboOutside.SelectedIndex = 0;

				if (m_Object.Info.ContainsKey("TopLevel"))
				{
					string[] top = m_Object.Info["TopLevel"].ToString().Split('|');
					// If the stored value does not split into exactly two parts, the controls keep
					// whatever they held before.
					if (top.Length == 2)
					{
						cboTop.Text = top[0];
						txtTop.Text = top[1];
					}
				}
				if (m_Object.Info.ContainsKey("BottomLevel"))
				{
					string[] bottom = m_Object.Info["BottomLevel"].ToString().Split('|');
					if (bottom.Length == 2)
					{
						cboBottom.Text = bottom[0];
						txtBottom.Text = bottom[1];
					}
				}

				// LineなのでZを使う
				if (m_Object.Info.ContainsKey("X0"))
				{
					// The getter writes all twelve X/Y/Z keys together, so X0 being present is
					// taken to mean the other eleven are present too; each goes through
					// Convert.ToSingle.
					float x0 = Convert.ToSingle(m_Object.Info["X0"]);
					float y0 = Convert.ToSingle(m_Object.Info["Y0"]);
					float z0 = Convert.ToSingle(m_Object.Info["Z0"]);
					float x1 = Convert.ToSingle(m_Object.Info["X1"]);
					float y1 = Convert.ToSingle(m_Object.Info["Y1"]);
					float z1 = Convert.ToSingle(m_Object.Info["Z1"]);
					float x2 = Convert.ToSingle(m_Object.Info["X2"]);
					float y2 = Convert.ToSingle(m_Object.Info["Y2"]);
					float z2 = Convert.ToSingle(m_Object.Info["Z2"]);
					float x3 = Convert.ToSingle(m_Object.Info["X3"]);
					float y3 = Convert.ToSingle(m_Object.Info["Y3"]);
					float z3 = Convert.ToSingle(m_Object.Info["Z3"]);
					m_Points = new SYRALIO.Point3D[4];
					m_Points[0] = new SYRALIO.Point3D(x0, y0, z0, false);
					m_Points[1] = new SYRALIO.Point3D(x1, y1, z1, false);
					m_Points[2] = new SYRALIO.Point3D(x2, y2, z2, false);
					m_Points[3] = new SYRALIO.Point3D(x3, y3, z3, false);
				}

				// 配筋基点
				if (m_Object.Info.ContainsKey("BasePoint"))
				{	
					// The stored text is the "x,y" pair written by the getter. bp[0] goes to the X
					// box and bp[1] to the Y box.
					string[] bp = m_Object.Info["BasePoint"].ToString().Split(',');
					txtBasePointX.Text = bp[0];
					txtBasePointY.Text = bp[1];
				}

				// ふかし
				if (m_Object.Info.ContainsKey("AddLeft"))
					txtAl.Text = m_Object.Info["AddLeft"].ToString();
				else
					txtAl.Text = "0";
				// Missing add values show as "0", which passes Check.
				if (m_Object.Info.ContainsKey("AddRight"))
					txtAr.Text = m_Object.Info["AddRight"].ToString();
				else
					txtAr.Text = "0";

				// 断面情報表示
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				// The IdSection part is appended to the Id line, and a line break follows only
				// when that key exists.
				sb.Append("Id=" + m_Object.Id.ToString());
				if (m_Object.Info.ContainsKey("IdSection"))
				{
					sb.Append("  IdSection=" + m_Object.Info["IdSection"].ToString() + "\r\n");
				}
				// A node line is shown only when its Node, NX and OffsetX keys exist. The Y and Z
				// companions are then read as well.
				if (m_Object.Info.ContainsKey("Node0") && 
					m_Object.Info.ContainsKey("NX0") && 
					m_Object.Info.ContainsKey("Offset0X"))
				{
					string node0 = m_Object.Info["Node0"].ToString();
					string nx0 = m_Object.Info["NX0"].ToString();
					string ny0 = m_Object.Info["NY0"].ToString();
					string nz0 = m_Object.Info["NZ0"].ToString();
					sb.Append("Node0:" + node0 + " (" + nx0 + "," + ny0 + "," + nz0 + ")" + "\r\n");
					string offset0x = m_Object.Info["Offset0X"].ToString();
					string offset0y = m_Object.Info["Offset0Y"].ToString();
					string offset0z = m_Object.Info["Offset0Z"].ToString();
					sb.Append("Offset0:(" + offset0x + "," + offset0y + "," + offset0z + ")" + "\r\n");
				}
				if (m_Object.Info.ContainsKey("Node1") && 
					m_Object.Info.ContainsKey("NX1") && 
					m_Object.Info.ContainsKey("Offset1X"))
				{
					string node1 = m_Object.Info["Node1"].ToString();
					string nx1 = m_Object.Info["NX1"].ToString();
					string ny1 = m_Object.Info["NY1"].ToString();
					string nz1 = m_Object.Info["NZ1"].ToString();
					sb.Append("Node1:" + node1 + " (" + nx1 + "," + ny1 + "," + nz1 + ")" + "\r\n");
					string offset1x = m_Object.Info["Offset1X"].ToString();
					string offset1y = m_Object.Info["Offset1Y"].ToString();
					string offset1z = m_Object.Info["Offset1Z"].ToString();
					sb.Append("Offset1:(" + offset1x + "," + offset1y + "," + offset1z + ")" + "\r\n");
				}
				if (m_Object.Info.ContainsKey("Node2") && 
					m_Object.Info.ContainsKey("NX2") && 
					m_Object.Info.ContainsKey("Offset2X"))
				{
					string node2 = m_Object.Info["Node2"].ToString();
					string nx2 = m_Object.Info["NX2"].ToString();
					string ny2 = m_Object.Info["NY2"].ToString();
					string nz2 = m_Object.Info["NZ2"].ToString();
					sb.Append("Node2:" + node2 + " (" + nx2 + "," + ny2 + "," + nz2 + ")" + "\r\n");
					string offset2x = m_Object.Info["Offset2X"].ToString();
					string offset2y = m_Object.Info["Offset2Y"].ToString();
					string offset2z = m_Object.Info["Offset2Z"].ToString();
					sb.Append("Offset2:(" + offset2x + "," + offset2y + "," + offset2z + ")" + "\r\n");
				}
				if (m_Object.Info.ContainsKey("Node3") && 
					m_Object.Info.ContainsKey("NX3") && 
					m_Object.Info.ContainsKey("Offset3X"))
				{
					string node3 = m_Object.Info["Node3"].ToString();
					string nx3 = m_Object.Info["NX3"].ToString();
					string ny3 = m_Object.Info["NY3"].ToString();
					string nz3 = m_Object.Info["NZ3"].ToString();
					sb.Append("Node3:" + node3 + " (" + nx3 + "," + ny3 + "," + nz3 + ")" + "\r\n");
					string offset3x = m_Object.Info["Offset3X"].ToString();
					string offset3y = m_Object.Info["Offset3Y"].ToString();
					string offset3z = m_Object.Info["Offset3Z"].ToString();
					sb.Append("Offset3:(" + offset3x + "," + offset3y + "," + offset3z + ")" + "\r\n");
				}
				// The box is rebuilt from scratch for each wall that is set, so nothing from an
				// earlier wall remains.
				txtStb.Text = sb.ToString();

				// 断面Formがすでに開いていれば更新する。
				if (m_FormSecWall != null && (! m_FormSecWall.IsDisposed))
				{
					// The open section dialog gets the section Id and code of the new wall. The
					// edge, opening and anchorage dialogs get the drawn wall m_Source instead of
					// the clone.
					m_FormSecWall.Id = m_IdSection;
					m_FormSecWall.Code = cboCode.Text;
				}
				if (m_FormEdge != null && (! m_FormEdge.IsDisposed))
				{
					m_FormEdge.Wall = m_Source;
				}
				if (m_FormWallOpen != null && (! m_FormWallOpen.IsDisposed))
				{
					m_FormWallOpen.Object = m_Source;
				}
				if (m_FormFixWall != null && (! m_FormFixWall.IsDisposed))
				{
					m_FormFixWall.Object = m_Source;
				}
			}
		}
		#endregion

		/// <summary>
		/// Load
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void frmWall_Load(object sender, System.EventArgs e)
		{
			try
			{
				// The title includes the index when one was set: Index 3 gives the product name
				// followed by "：壁(index=3)".
				Cursor = System.Windows.Forms.Cursors.WaitCursor;

				// ----- タイトル設定 -----
				if (m_Index != -1)
					Text = System.Windows.Forms.Application.ProductName + "：壁(index=" + m_Index.ToString() + ")";
				else
					Text = System.Windows.Forms.Application.ProductName + "：壁";

				// ----- 初期値設定 -----
				if (m_Object == null)
				{
					// These defaults apply only when no wall was given before showing. When Object
					// was set first, its setter has already filled the boxes and they are left
					// alone.
					txtTop.Text = "0";
					txtBottom.Text = "0";
					txtBasePointX.Text = "0";
					txtBasePointY.Text = "0";
					txtAl.Text = "0";
					txtAr.Text = "0";
				}
			}
			catch(System.Exception ex)
			{
				// A failure is reported in a message box and the form stays open; the finally
				// block still runs.
				System.Windows.Forms.MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName, 
					System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
			}
			finally
			{
				// Called in finally so the hover texts and button handlers are attached even when
				// initialisation fails. Load runs once per form, so handlers are not added twice.
				AddHandler();

				Cursor = System.Windows.Forms.Cursors.Default;
			}
		}

		/// <summary>
		/// Move
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void frmWall_Move(object sender, System.EventArgs e)
		{
			// Only the first open sub-dialog in this order is repositioned, which is enough
			// because CloseForms leaves at most one open. Its right edge is aligned with the
			// elevation form when that form is open, otherwise with the designer. Its top is
			// aligned with this form's bottom.
			if (m_FormSecWall != null && (! m_FormSecWall.IsDisposed))
			{
				// With the designer's right edge at 1200 and a dialog 300 wide, the dialog moves
				// to x = 900, and its y is this form's Bottom.
				if (m_FormElevation == null || m_FormElevation.IsDisposed)
					m_FormSecWall.Location = new System.Drawing.Point(m_FormDesigner.Right - m_FormSecWall.Width, Bottom);
				else
					m_FormSecWall.Location = new System.Drawing.Point(m_FormElevation.Right - m_FormSecWall.Width, Bottom);
			}
			else if (m_FormEdge != null && (! m_FormEdge.IsDisposed))
			{
				if (m_FormElevation == null || m_FormElevation.IsDisposed)
					m_FormEdge.Location = new System.Drawing.Point(m_FormDesigner.Right - m_FormEdge.Width, Bottom);
				else
					m_FormEdge.Location = new System.Drawing.Point(m_FormElevation.Right - m_FormEdge.Width, Bottom);
			}
			else if (m_FormWallOpen != null && (! m_FormWallOpen.IsDisposed))
			{
				if (m_FormElevation == null || m_FormElevation.IsDisposed)
					m_FormWallOpen.Location = new System.Drawing.Point(m_FormDesigner.Right - m_FormWallOpen.Width, Bottom);
				else
					m_FormWallOpen.Location = new System.Drawing.Point(m_FormElevation.Right - m_FormWallOpen.Width, Bottom);
			}
			else if (m_FormFixWall != null && (! m_FormFixWall.IsDisposed))
			{
				if (m_FormElevation == null || m_FormElevation.IsDisposed)
					m_FormFixWall.Location = new System.Drawing.Point(m_FormDesigner.Right - m_FormFixWall.Width, Bottom);
				else
					m_FormFixWall.Location = new System.Drawing.Point(m_FormElevation.Right - m_FormFixWall.Width, Bottom);
			}
		}

		/// <summary>
		/// フォーム終了
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void frmWall_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			// Closing the dialog drops the selection in the designer and, when open, in the
			// elevation view.
			m_FormDesigner.ClearSelectedObjects();
			// The elevation selection is cleared only when that form exists and has not been
			// disposed.
			if (m_FormElevation != null && (! m_FormElevation.IsDisposed)) m_FormElevation.ClearSelectedObjects();
		}

		/// <summary>
		/// 選択したｺﾝﾄﾛｰﾙの説明を表示する
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Control_MouseEnter(object sender, System.EventArgs e)
		{
			// Only the controls listed in AddHandler route here, so sender is always one of them.
			System.Windows.Forms.Control ctl = (System.Windows.Forms.Control)sender;

			// The switch matches on Control.Name, so a renamed control loses its status text.
			switch(ctl.Name)
			{
				case "cboCode":		sl.Text = "符号を選択します。";	break;
				case "btnCode":		sl.Text = "断面編集, 定着編集, 端部補強筋設定, 開口補強筋設定を行います。";	break;
				case "cboOutside":	sl.Text = "内外を選択します。";	break;
				case "cboTop":		sl.Text = "壁上端ﾚﾍﾞﾙの階を選択します。";	break;
				case "txtTop":		sl.Text = "壁上端ﾚﾍﾞﾙの階とのﾚﾍﾞﾙ差(mm)を入力します。"; break;
				case "cboBottom":	sl.Text = "壁下端ﾚﾍﾞﾙの階を選択します。";	break;
				case "txtBottom":	sl.Text = "壁下端ﾚﾍﾞﾙの階とのﾚﾍﾞﾙ差(mm)を入力します。"; break;
				case "txtBasePointX":	sl.Text = "左下を原点とした場合の壁筋ｽﾀｰﾄ位置(mm)のX座標を入力します。"; break;
				case "txtBasePointY":	sl.Text = "左下を原点とした場合の壁筋ｽﾀｰﾄ位置(mm)のY座標を入力します。"; break;
				case "txtAl":		sl.Text = "左面のふかし(mm)を入力します。";	break;
				case "txtAr":		sl.Text = "右面のふかし(mm)を入力します。";	break;
				case "btnUpdate":	sl.Text = "ﾃﾞｰﾀを更新します。";	break;
				// Any other name clears the status text rather than leaving the previous hint.
				default:			sl.Text = string.Empty;			break;
			}
		}

		/// <summary>
		/// 選択したｺﾝﾄﾛｰﾙの説明を消去する
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Control_MouseLeave(object sender, System.EventArgs e)
		{
			// Leaving any hooked control empties the status text.
			sl.Text = string.Empty;
		}

		/// <summary>
		/// 符号ﾎﾞﾀﾝ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnCode_Click(object sender, System.EventArgs e)
		{
			// Opens the menu at the button's top-left corner.
			ctm.Show(btnCode, new System.Drawing.Point(0, 0));
		}

		/// <summary>
		/// 断面ﾎﾞﾀﾝ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ctmSection_Click(object sender, System.EventArgs e)
		{
			try
			{
				// CloseForms closes every other sub-dialog, so at most one of section, edge,
				// opening or anchorage is open at a time. frmWall_Move relies on this.
				CloseForms(m_FormSecWall);

				// A section dialog that is still open is reused instead of being recreated; only a
				// missing or disposed one is built anew.
				if (m_FormSecWall == null || m_FormSecWall.IsDisposed)
				{
					m_FormSecWall = new frmSecWall(m_Rcd, m_Dp);
					m_FormSecWall.FormElevation = m_FormElevation;
					// Owner makes the sub-dialog an owned form of this one, so it stays in front
					// of this form and closes with it.
					m_FormSecWall.Owner = this;
					if (m_FormElevation == null || m_FormElevation.IsDisposed)
						m_FormSecWall.Location = new System.Drawing.Point(m_FormDesigner.Right - m_FormSecWall.Width, Bottom);
					else
						m_FormSecWall.Location = new System.Drawing.Point(m_FormElevation.Right - m_FormSecWall.Width, Bottom);
					m_FormSecWall.Show();
				}

				// Id and code are pushed every time, also to a reused dialog, so it always shows
				// the current wall's section.
				m_FormSecWall.Id = m_IdSection;
				// Setting Code after Id lets the dialog show the section chosen in cboCode even
				// when that differs from the stored IdSection.
				m_FormSecWall.Code = cboCode.Text;
			}
			catch(System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName, 
					System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// 端部ﾎﾞﾀﾝ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ctmEdge_Click(object sender, System.EventArgs e)
		{
			try
			{
				CloseForms(m_FormEdge);

				// An already open edge dialog is not given the wall again here; the Object setter
				// updates it when a new wall is set.
				if (m_FormEdge == null || m_FormEdge.IsDisposed)
				{
					m_FormEdge = new frmEdge(m_Rcd, m_Dp, true);
					m_FormEdge.FormElevation = m_FormElevation;
					// The edge, opening and anchorage dialogs receive the drawn wall m_Source, not
					// the working copy. The section dialog receives only the section Id and code.
					m_FormEdge.Wall = m_Source;
					m_FormEdge.Owner = this;
					if (m_FormElevation == null || m_FormElevation.IsDisposed)
						m_FormEdge.Location = new System.Drawing.Point(m_FormDesigner.Right - m_FormEdge.Width, Bottom);
					else
						m_FormEdge.Location = new System.Drawing.Point(m_FormElevation.Right - m_FormEdge.Width, Bottom);
					m_FormEdge.Show();
				}
			}
			catch(System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName, 
					System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// 開口ﾎﾞﾀﾝ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ctmOpen_Click(object sender, System.EventArgs e)
		{
			try
			{
				CloseForms(m_FormWallOpen);
				// The opening and anchorage dialogs follow the same pattern: close the other
				// dialogs, reuse this one if open, and otherwise create it with m_Source and place
				// it under this form.
				if (m_FormWallOpen == null || m_FormWallOpen.IsDisposed)
				{
					m_FormWallOpen = new frmWallOpen(m_Rcd, m_Dp);
					m_FormWallOpen.FormElevation = m_FormElevation;
					m_FormWallOpen.Object = m_Source;
					m_FormWallOpen.Owner = this;
					if (m_FormElevation == null || m_FormElevation.IsDisposed)
						m_FormWallOpen.Location = new System.Drawing.Point(m_FormDesigner.Right - m_FormWallOpen.Width, Bottom);
					else
						m_FormWallOpen.Location = new System.Drawing.Point(m_FormElevation.Right - m_FormWallOpen.Width, Bottom);
					m_FormWallOpen.Show();
				}
			}
			catch(System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName, 
					System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// 定着ﾎﾞﾀﾝ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ctmFix_Click(object sender, System.EventArgs e)
		{
			try
			{
				CloseForms(m_FormFixWall);
				if (m_FormFixWall == null || m_FormFixWall.IsDisposed)
				{
					m_FormFixWall = new frmFixWall(m_Rcd, m_Dp);
					m_FormFixWall.FormElevation = m_FormElevation;
					m_FormFixWall.Object = m_Source;
					m_FormFixWall.Owner = this;
					if (m_FormElevation == null || m_FormElevation.IsDisposed)
						m_FormFixWall.Location = new System.Drawing.Point(m_FormDesigner.Right - m_FormFixWall.Width, Bottom);
					else
						m_FormFixWall.Location = new System.Drawing.Point(m_FormElevation.Right - m_FormFixWall.Width, Bottom);
					m_FormFixWall.Show();
				}
			}
			catch(System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName, 
					System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
			}
		}


		/// <summary>
		/// 更新ﾎﾞﾀﾝ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnUpdate_Click(object sender, System.EventArgs e)
		{
			try
			{
				// On invalid input nothing is written to the drawn wall.
				if (! Check())
				{
					System.Windows.Forms.MessageBox.Show("入力に不備があります。", System.Windows.Forms.Application.ProductName, 
						System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
					return;
				}

				// Reading Object writes the control values into the working copy. Check has
				// already passed at this point, so the base point and add values are numeric.
				SYRALIO.LineObject l = Object;

				// Values are copied member by member onto m_Source instead of replacing the
				// reference. This way the drawing panel and any open sub-dialog that hold m_Source
				// see the change.
				m_Source.Name = l.Name;
				m_Source.Tag = l.Tag;
				m_Source.Color = l.Color;
				m_Source.Width = l.Width;
				m_Source.Thickness = l.Thickness;
				m_Source.IsFill = l.IsFill;
				m_Source.FillColor = l.FillColor;
				// Info is replaced as a whole. Keys removed in the dialog, such as Outside under
				// "指定無し", therefore disappear from the drawn wall as well.
				m_Source.Info.Clear();
				m_Source.Info = l.Info.Clone();

				// Both views are refreshed because the same wall can be drawn in the plan and in
				// the elevation.
				m_Dp.Refresh();

				// WallChanged is set only after the copy and refresh succeed. On invalid input or
				// an exception it keeps its previous value.
				if (m_FormElevation != null && (! m_FormElevation.IsDisposed))
					m_FormElevation.Dp.Refresh();

				// 壁の変更ﾌﾗｸﾞ
				m_Rcd.WallChanged = true;
			}
			catch(System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName, 
					System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// AddHandler
		/// </summary>
		private void AddHandler()
		{
			// Called once from the finally block of frmWall_Load. The same list of twelve controls
			// gets both hover handlers.
			cboCode.MouseEnter +=new System.EventHandler(Control_MouseEnter);
			btnCode.MouseEnter +=new System.EventHandler(Control_MouseEnter);
			cboOutside.MouseEnter +=new System.EventHandler(Control_MouseEnter);
			cboTop.MouseEnter +=new System.EventHandler(Control_MouseEnter);
			txtTop.MouseEnter +=new System.EventHandler(Control_MouseEnter);
			cboBottom.MouseEnter +=new System.EventHandler(Control_MouseEnter);
			txtBottom.MouseEnter +=new System.EventHandler(Control_MouseEnter);
			txtBasePointX.MouseEnter +=new System.EventHandler(Control_MouseEnter);
			txtBasePointY.MouseEnter +=new System.EventHandler(Control_MouseEnter);
			txtAl.MouseEnter +=new System.EventHandler(Control_MouseEnter);
			txtAr.MouseEnter +=new System.EventHandler(Control_MouseEnter);
			btnUpdate.MouseEnter +=new System.EventHandler(Control_MouseEnter);

			cboCode.MouseLeave +=new System.EventHandler(Control_MouseLeave);
			btnCode.MouseLeave +=new System.EventHandler(Control_MouseLeave);
			cboOutside.MouseLeave +=new System.EventHandler(Control_MouseLeave);
			cboTop.MouseLeave +=new System.EventHandler(Control_MouseLeave);
			txtTop.MouseLeave +=new System.EventHandler(Control_MouseLeave);
			cboBottom.MouseLeave +=new System.EventHandler(Control_MouseLeave);
			txtBottom.MouseLeave +=new System.EventHandler(Control_MouseLeave);
			txtBasePointX.MouseLeave +=new System.EventHandler(Control_MouseLeave);
			txtBasePointY.MouseLeave +=new System.EventHandler(Control_MouseLeave);
			txtAl.MouseLeave +=new System.EventHandler(Control_MouseLeave);
			txtAr.MouseLeave +=new System.EventHandler(Control_MouseLeave);
			btnUpdate.MouseLeave +=new System.EventHandler(Control_MouseLeave);

			// Button and menu clicks are wired only here, so before Load none of these actions
			// respond.
			btnCode.Click += new System.EventHandler(btnCode_Click);
			ctmSection.Click += new System.EventHandler(ctmSection_Click);
			ctmEdge.Click += new System.EventHandler(ctmEdge_Click);
			ctmOpen.Click += new System.EventHandler(ctmOpen_Click);
			ctmFix.Click += new System.EventHandler(ctmFix_Click);
			btnUpdate.Click += new System.EventHandler(btnUpdate_Click);
		}

		/// <summary>
		/// コンボリストセット
		/// </summary>
		private void SetComboList()
		{
			// ---------- コンボリスト初期化 ----------
			// 符号
			cboCode.Items.Clear();
			// The lists are filled in the constructor so they already exist when the Object setter
			// assigns cboCode, cboTop and cboBottom. These are DropDownList combos, so only values
			// present in the lists can be selected.
			cboCode.Items.AddRange(m_Rcd.GetSecWallCodeList().ToArray());

			// 下端ﾚﾍﾞﾙ
			cboBottom.Items.Clear();
			// Floors are listed in descending order for both top and bottom level.
			cboBottom.Items.AddRange(m_Rcd.GetFloorList(System.Windows.Forms.SortOrder.Descending).ToArray());

			// 上端ﾚﾍﾞﾙ
			cboTop.Items.Clear();
			// Top and bottom share the same descending floor list, so any floor can be chosen for
			// either end.
			cboTop.Items.AddRange(m_Rcd.GetFloorList(System.Windows.Forms.SortOrder.Descending).ToArray());
		}

		/// <summary>
		/// 対象Formを除いて、Formを閉じる
		/// </summary>
		/// <param name="frm">対象Form</param>
		private void CloseForms(System.Windows.Forms.Form frm)
		{
			// Every sub-dialog except frm is closed. Passing null closes all four.
			if ((frm == null && m_FormSecWall != null) || (m_FormSecWall != null && (! frm.Equals(m_FormSecWall)))) m_FormSecWall.Close();
			// Each dialog that is not the target is closed in the order section, opening, edge,
			// anchorage.
			if ((frm == null && m_FormWallOpen != null) || (m_FormWallOpen != null && (! frm.Equals(m_FormWallOpen)))) m_FormWallOpen.Close();
			if ((frm == null && m_FormEdge != null) || (m_FormEdge != null && (! frm.Equals(m_FormEdge)))) m_FormEdge.Close();
			if ((frm == null && m_FormFixWall != null) || (m_FormFixWall != null && (! frm.Equals(m_FormFixWall)))) m_FormFixWall.Close();
		}

		/// <summary>
		/// ﾁｪｯｸ
		/// </summary>
		/// <returns></returns>
		public bool Check()
		{
			// All fields are checked without stopping at the first error, so every invalid box
			// gets its own error marker.
			bool flg = true;

			// 配筋基点x
			if (! Microsoft.VisualBasic.Information.IsNumeric(txtBasePointX.Text))
			{
				// Error marks are set here but not removed, so a mark stays beside a box after its
				// value is corrected.
				flg = false;
				err.SetError(txtBasePointX, "数値を入力してください。");
			}

			// 配筋基点y
			if (! Microsoft.VisualBasic.Information.IsNumeric(txtBasePointY.Text))
			{
				flg = false;
				err.SetError(txtBasePointY, "数値を入力してください。");
			}

			// 左面ふかし
			if (Microsoft.VisualBasic.Information.IsNumeric(txtAl.Text))
			{
				// For example, "-5" fails the range test, "abc" fails IsNumeric, and "0" or "12.5"
				// pass; both failures give the same message.
				float i = Convert.ToSingle(txtAl.Text);
				if (i < 0)
				{
					flg = false;
					err.SetError(txtAl, "0以上の数値を入力してください。");
				}
			}
			else
			{
				flg = false;
				err.SetError(txtAl, "0以上の数値を入力してください。");
			}

			// 右面ふかし
			if (Microsoft.VisualBasic.Information.IsNumeric(txtAr.Text))
			{
				float i = Convert.ToSingle(txtAr.Text);
				if (i < 0)
				{
					flg = false;
					err.SetError(txtAr, "0以上の数値を入力してください。");
				}
			}
			else
			{
				flg = false;
				err.SetError(txtAr, "0以上の数値を入力してください。");
			}

			// The result is false when any of the four boxes failed, even if the others are valid.
			return flg;
		}

		/// <summary>
		/// ﾘｿｰｽｸﾘｰﾝ上で使用されているすべてのﾘｿｰｽをﾀﾞｳﾝさせます。
		/// </summary>
		/// <param name="disposing">ﾏﾈｰｼﾞﾘｿｰｽが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose( bool disposing )
		{
			// components owns ctm and err, which were created with it in InitializeComponent, so
			// disposing it releases both.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ ﾌｫｰﾄがﾌｫｰﾑをﾎｽﾄするのに必要なﾒｿｯﾄﾞです。このﾒｿｯﾄﾞの内容を 
		/// ｺｰﾄﾞｴﾃﾞｨﾀで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWall));
			this.ctm = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.ctmSection = new System.Windows.Forms.ToolStripMenuItem();
			this.ctmEdge = new System.Windows.Forms.ToolStripMenuItem();
			this.ctmOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.ctmFix = new System.Windows.Forms.ToolStripMenuItem();
			this.err = new System.Windows.Forms.ErrorProvider(this.components);
			this.sts = new System.Windows.Forms.StatusStrip();
			this.sl = new System.Windows.Forms.ToolStripStatusLabel();
			this.cboOutside = new System.Windows.Forms.ComboBox();
			this.lblOutside = new System.Windows.Forms.Label();
			this.txtLocation = new System.Windows.Forms.TextBox();
			this.lblLocation = new System.Windows.Forms.Label();
			this.btnCode = new System.Windows.Forms.Button();
			this.btnUpdate = new System.Windows.Forms.Button();
			this.txtStb = new System.Windows.Forms.TextBox();
			this.lblStb = new System.Windows.Forms.Label();
			this.lblOffset = new System.Windows.Forms.Label();
			this.txtY = new System.Windows.Forms.TextBox();
			this.txtX = new System.Windows.Forms.TextBox();
			this.txtBottom = new System.Windows.Forms.TextBox();
			this.lblBottomPlus = new System.Windows.Forms.Label();
			this.cboBottom = new System.Windows.Forms.ComboBox();
			this.lblBottom = new System.Windows.Forms.Label();
			this.txtTop = new System.Windows.Forms.TextBox();
			this.lblTopPlus = new System.Windows.Forms.Label();
			this.cboTop = new System.Windows.Forms.ComboBox();
			this.lblTop = new System.Windows.Forms.Label();
			this.cboCode = new System.Windows.Forms.ComboBox();
			this.lblCode = new System.Windows.Forms.Label();
			this.txtBasePointY = new System.Windows.Forms.TextBox();
			this.txtBasePointX = new System.Windows.Forms.TextBox();
			this.lblBasePoint = new System.Windows.Forms.Label();
			this.txtAr = new System.Windows.Forms.TextBox();
			this.txtAl = new System.Windows.Forms.TextBox();
			this.lblAdd = new System.Windows.Forms.Label();
			this.ctm.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.err)).BeginInit();
			this.sts.SuspendLayout();
			this.SuspendLayout();
			// 
			// ctm
			// 
			this.ctm.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctmSection,
            this.ctmFix,
            this.ctmEdge,
            this.ctmOpen});
			this.ctm.Name = "ctm";
			this.ctm.Size = new System.Drawing.Size(99, 92);
			// 
			// ctmSection
			// 
			this.ctmSection.Name = "ctmSection";
			this.ctmSection.Size = new System.Drawing.Size(98, 22);
			this.ctmSection.Text = "断面";
			// 
			// ctmEdge
			// 
			this.ctmEdge.Name = "ctmEdge";
			this.ctmEdge.Size = new System.Drawing.Size(98, 22);
			this.ctmEdge.Text = "端部";
			// 
			// ctmOpen
			// 
			this.ctmOpen.Name = "ctmOpen";
			this.ctmOpen.Size = new System.Drawing.Size(98, 22);
			this.ctmOpen.Text = "開口";
			// 
			// ctmFix
			// 
			this.ctmFix.Name = "ctmFix";
			this.ctmFix.Size = new System.Drawing.Size(98, 22);
			this.ctmFix.Text = "定着";
			// 
			// err
			// 
			this.err.ContainerControl = this;
			// 
			// sts
			// 
			this.sts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sl});
			this.sts.Location = new System.Drawing.Point(0, 209);
			this.sts.Name = "sts";
			this.sts.Size = new System.Drawing.Size(414, 22);
			this.sts.SizingGrip = false;
			this.sts.TabIndex = 11;
			this.sts.Text = "statusStrip1";
			// 
			// sl
			// 
			this.sl.Name = "sl";
			this.sl.Size = new System.Drawing.Size(0, 17);
			// 
			// cboOutside
			// 
			this.cboOutside.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboOutside.FormattingEnabled = true;
			this.cboOutside.Items.AddRange(new object[] {
            "指定無し",
            "左･上が外",
            "右･下が外"});
			this.cboOutside.Location = new System.Drawing.Point(75, 60);
			this.cboOutside.Name = "cboOutside";
			this.cboOutside.Size = new System.Drawing.Size(125, 20);
			this.cboOutside.TabIndex = 107;
			// 
			// lblOutside
			// 
			this.lblOutside.Location = new System.Drawing.Point(10, 60);
			this.lblOutside.Name = "lblOutside";
			this.lblOutside.Size = new System.Drawing.Size(65, 20);
			this.lblOutside.TabIndex = 106;
			this.lblOutside.Text = "内外:";
			this.lblOutside.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtLocation
			// 
			this.txtLocation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtLocation.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtLocation.Location = new System.Drawing.Point(75, 10);
			this.txtLocation.Name = "txtLocation";
			this.txtLocation.ReadOnly = true;
			this.txtLocation.Size = new System.Drawing.Size(315, 19);
			this.txtLocation.TabIndex = 105;
			// 
			// lblLocation
			// 
			this.lblLocation.Location = new System.Drawing.Point(10, 10);
			this.lblLocation.Name = "lblLocation";
			this.lblLocation.Size = new System.Drawing.Size(65, 20);
			this.lblLocation.TabIndex = 104;
			this.lblLocation.Text = "配置:";
			this.lblLocation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnCode
			// 
			this.btnCode.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnCode.Location = new System.Drawing.Point(135, 33);
			this.btnCode.Name = "btnCode";
			this.btnCode.Size = new System.Drawing.Size(25, 24);
			this.btnCode.TabIndex = 103;
			this.btnCode.Text = "…";
			// 
			// btnUpdate
			// 
			this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnUpdate.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnUpdate.Location = new System.Drawing.Point(335, 175);
			this.btnUpdate.Name = "btnUpdate";
			this.btnUpdate.Size = new System.Drawing.Size(70, 25);
			this.btnUpdate.TabIndex = 102;
			this.btnUpdate.Text = "更新";
			// 
			// txtStb
			// 
			this.txtStb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtStb.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtStb.Location = new System.Drawing.Point(205, 50);
			this.txtStb.Multiline = true;
			this.txtStb.Name = "txtStb";
			this.txtStb.ReadOnly = true;
			this.txtStb.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtStb.Size = new System.Drawing.Size(200, 80);
			this.txtStb.TabIndex = 101;
			// 
			// lblStb
			// 
			this.lblStb.Location = new System.Drawing.Point(195, 30);
			this.lblStb.Name = "lblStb";
			this.lblStb.Size = new System.Drawing.Size(35, 20);
			this.lblStb.TabIndex = 100;
			this.lblStb.Text = "STB:";
			this.lblStb.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblOffset
			// 
			this.lblOffset.BackColor = System.Drawing.Color.Transparent;
			this.lblOffset.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblOffset.Location = new System.Drawing.Point(5, 185);
			this.lblOffset.Name = "lblOffset";
			this.lblOffset.Size = new System.Drawing.Size(80, 20);
			this.lblOffset.TabIndex = 99;
			this.lblOffset.Text = "ｵﾌｾｯﾄ(x, y):";
			this.lblOffset.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtY
			// 
			this.txtY.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtY.Location = new System.Drawing.Point(130, 185);
			this.txtY.Name = "txtY";
			this.txtY.Size = new System.Drawing.Size(40, 19);
			this.txtY.TabIndex = 98;
			this.txtY.Text = "0";
			this.txtY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtX
			// 
			this.txtX.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtX.Location = new System.Drawing.Point(85, 185);
			this.txtX.Name = "txtX";
			this.txtX.Size = new System.Drawing.Size(40, 19);
			this.txtX.TabIndex = 97;
			this.txtX.Text = "0";
			this.txtX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtBottom
			// 
			this.txtBottom.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtBottom.Location = new System.Drawing.Point(160, 110);
			this.txtBottom.Name = "txtBottom";
			this.txtBottom.Size = new System.Drawing.Size(40, 19);
			this.txtBottom.TabIndex = 95;
			this.txtBottom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblBottomPlus
			// 
			this.lblBottomPlus.Location = new System.Drawing.Point(135, 110);
			this.lblBottomPlus.Name = "lblBottomPlus";
			this.lblBottomPlus.Size = new System.Drawing.Size(25, 20);
			this.lblBottomPlus.TabIndex = 96;
			this.lblBottomPlus.Text = "F＋";
			this.lblBottomPlus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cboBottom
			// 
			this.cboBottom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboBottom.FormattingEnabled = true;
			this.cboBottom.Location = new System.Drawing.Point(75, 110);
			this.cboBottom.Name = "cboBottom";
			this.cboBottom.Size = new System.Drawing.Size(60, 20);
			this.cboBottom.TabIndex = 94;
			// 
			// lblBottom
			// 
			this.lblBottom.Location = new System.Drawing.Point(10, 110);
			this.lblBottom.Name = "lblBottom";
			this.lblBottom.Size = new System.Drawing.Size(65, 20);
			this.lblBottom.TabIndex = 93;
			this.lblBottom.Text = "下端ﾚﾍﾞﾙ:";
			this.lblBottom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtTop
			// 
			this.txtTop.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtTop.Location = new System.Drawing.Point(160, 85);
			this.txtTop.Name = "txtTop";
			this.txtTop.Size = new System.Drawing.Size(40, 19);
			this.txtTop.TabIndex = 91;
			this.txtTop.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblTopPlus
			// 
			this.lblTopPlus.Location = new System.Drawing.Point(135, 85);
			this.lblTopPlus.Name = "lblTopPlus";
			this.lblTopPlus.Size = new System.Drawing.Size(25, 20);
			this.lblTopPlus.TabIndex = 92;
			this.lblTopPlus.Text = "F＋";
			this.lblTopPlus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cboTop
			// 
			this.cboTop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboTop.FormattingEnabled = true;
			this.cboTop.Location = new System.Drawing.Point(75, 85);
			this.cboTop.Name = "cboTop";
			this.cboTop.Size = new System.Drawing.Size(60, 20);
			this.cboTop.TabIndex = 90;
			// 
			// lblTop
			// 
			this.lblTop.Location = new System.Drawing.Point(10, 85);
			this.lblTop.Name = "lblTop";
			this.lblTop.Size = new System.Drawing.Size(65, 20);
			this.lblTop.TabIndex = 89;
			this.lblTop.Text = "上端ﾚﾍﾞﾙ:";
			this.lblTop.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cboCode
			// 
			this.cboCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboCode.FormattingEnabled = true;
			this.cboCode.Location = new System.Drawing.Point(75, 35);
			this.cboCode.Name = "cboCode";
			this.cboCode.Size = new System.Drawing.Size(60, 20);
			this.cboCode.TabIndex = 88;
			// 
			// lblCode
			// 
			this.lblCode.Location = new System.Drawing.Point(10, 35);
			this.lblCode.Name = "lblCode";
			this.lblCode.Size = new System.Drawing.Size(65, 20);
			this.lblCode.TabIndex = 87;
			this.lblCode.Text = "符号:";
			this.lblCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtBasePointY
			// 
			this.txtBasePointY.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtBasePointY.Location = new System.Drawing.Point(140, 135);
			this.txtBasePointY.Name = "txtBasePointY";
			this.txtBasePointY.Size = new System.Drawing.Size(60, 19);
			this.txtBasePointY.TabIndex = 113;
			this.txtBasePointY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtBasePointX
			// 
			this.txtBasePointX.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtBasePointX.Location = new System.Drawing.Point(75, 135);
			this.txtBasePointX.Name = "txtBasePointX";
			this.txtBasePointX.Size = new System.Drawing.Size(60, 19);
			this.txtBasePointX.TabIndex = 112;
			this.txtBasePointX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblBasePoint
			// 
			this.lblBasePoint.Location = new System.Drawing.Point(10, 135);
			this.lblBasePoint.Name = "lblBasePoint";
			this.lblBasePoint.Size = new System.Drawing.Size(65, 20);
			this.lblBasePoint.TabIndex = 111;
			this.lblBasePoint.Text = "配筋基点:";
			this.lblBasePoint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtAr
			// 
			this.txtAr.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtAr.Location = new System.Drawing.Point(140, 160);
			this.txtAr.Name = "txtAr";
			this.txtAr.Size = new System.Drawing.Size(60, 19);
			this.txtAr.TabIndex = 117;
			this.txtAr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtAl
			// 
			this.txtAl.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtAl.Location = new System.Drawing.Point(75, 160);
			this.txtAl.Name = "txtAl";
			this.txtAl.Size = new System.Drawing.Size(60, 19);
			this.txtAl.TabIndex = 115;
			this.txtAl.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lblAdd
			// 
			this.lblAdd.Location = new System.Drawing.Point(10, 160);
			this.lblAdd.Name = "lblAdd";
			this.lblAdd.Size = new System.Drawing.Size(65, 20);
			this.lblAdd.TabIndex = 114;
			this.lblAdd.Text = "ﾌｶｼ(左右):";
			this.lblAdd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// frmWall
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(414, 231);
			this.Controls.Add(this.txtAr);
			this.Controls.Add(this.txtAl);
			this.Controls.Add(this.lblAdd);
			this.Controls.Add(this.txtBasePointY);
			this.Controls.Add(this.txtBasePointX);
			this.Controls.Add(this.lblBasePoint);
			this.Controls.Add(this.cboOutside);
			this.Controls.Add(this.lblOutside);
			this.Controls.Add(this.txtLocation);
			this.Controls.Add(this.lblLocation);
			this.Controls.Add(this.btnCode);
			this.Controls.Add(this.btnUpdate);
			this.Controls.Add(this.txtStb);
			this.Controls.Add(this.lblStb);
			this.Controls.Add(this.lblOffset);
			this.Controls.Add(this.txtY);
			this.Controls.Add(this.txtX);
			this.Controls.Add(this.txtBottom);
			this.Controls.Add(this.lblBottomPlus);
			this.Controls.Add(this.cboBottom);
			this.Controls.Add(this.lblBottom);
			this.Controls.Add(this.txtTop);
			this.Controls.Add(this.lblTopPlus);
			this.Controls.Add(this.cboTop);
			this.Controls.Add(this.lblTop);
			this.Controls.Add(this.cboCode);
			this.Controls.Add(this.lblCode);
			this.Controls.Add(this.sts);
			this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "frmWall";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmWall_FormClosed);
			this.Load += new System.EventHandler(this.frmWall_Load);
			this.Move += new System.EventHandler(this.frmWall_Move);
			this.ctm.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.err)).EndInit();
			this.sts.ResumeLayout(false);
			this.sts.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
