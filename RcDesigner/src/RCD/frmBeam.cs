/*
 * Edits one beam of the model in a small window. The Object setter keeps the given beam as the
 * source, works on a clone and fills the controls from the clone's Info entries; the Object getter
 * writes the control values back into that clone. The Update button checks the input through
 * Check, copies the clone's display properties and a copy of its Info onto the source, and redraws
 * the designer panel and, if open, the elevation panel. A section editor or an anchorage editor
 * can be opened from the code button's menu; only one stays open, it is owned by this form and it
 * is kept docked under it as the form moves. Closing the form clears the selection in the designer
 * and elevation views.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using SYRALIO;

namespace RCD {
	public partial class frmBeam: Form {
		///================================================================================
		/// <summary>梁データ</summary>
		///================================================================================
		private Rcd m_Rcd = null;

		///================================================================================
		/// <summary>画面情報</summary>
		///================================================================================
		private DrawingPanel m_Dp = null;

		///================================================================================
		/// <summary>設計画面</summary>
		///================================================================================
		private frmDesigner m_FormDesigner = null;

		///================================================================================
		/// <summary>梁画面</summary>
		///================================================================================
		private frmSecBeam m_FormSecBeam = null;

		///================================================================================
		/// <summary>梁定着画面</summary>
		///================================================================================
		private frmFixBeam m_FormFixBeam = null;

		///================================================================================
		/// <summary>軸組図</summary>
		///================================================================================
		private frmElevation m_FormElevation = null;

		///================================================================================
		/// <summary>梁配列インデックス</summary>
		///================================================================================
		private int m_Index=-1;

		///================================================================================
		/// <summary>梁オブジェクト（対象）</summary>
		///================================================================================
		private LineObject m_Source = null;

		///================================================================================
		/// <summary>梁オブジェクト（作業用）</summary>
		///================================================================================
		private LineObject m_Object = null;

		///================================================================================
		/// <summary>梁断面</summary>
		///================================================================================
		private int m_IdSection = 0;

		///================================================================================
		/// <summary>階</summary>
		///================================================================================
		private string m_Floor = string.Empty;


		///================================================================================
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="rcd">RCDクラスのインスタンス</param>
		/// <param name="dp">軸組図の画面情報</param>
		/// <param name="frm">設計モード画面</param>
		///================================================================================
		public frmBeam( Rcd rcd, DrawingPanel dp, frmDesigner frm) {
			InitializeComponent();
			m_Rcd  = rcd;
			m_Dp = dp;
			m_FormDesigner = frm;
			// The floor and code lists are filled here, before any Object assignment, so the Text
			// values the setter later assigns to the combos can match a list item.
			SetComboList();
		}

		///================================================================================
		/// <summary>
		/// 軸組図画面を設定する
		/// </summary>
		///================================================================================
		public frmElevation FormElevation {
			// Used to place child editors and to refresh and clear the elevation view; when it is
			// null or disposed, the designer form is used instead.
			set { m_FormElevation = value; }
		}

		///================================================================================
		/// <summary>
		/// 対象梁index
		/// </summary>
		///================================================================================
		public int Index {
			// Shown only in the window title; the default of -1 leaves the index out.
			set { m_Index = value; }
		}

		///================================================================================
		/// <summary>
		/// 開いた画面から梁を更新する際に更新ボタンを非表示にする
		/// </summary>
		///================================================================================
		public bool HideUpdateButton {
			// True hides the button and false shows it again; nothing else in this form reads the
			// setting.
			set { btnUpdate.Visible = !value; }
		}

		///================================================================================
		/// <summary>
		/// オブジェクトオフセットX
		/// </summary>
		///================================================================================
		public float Mx {
			get {
				// Text that Information.IsNumeric rejects, such as an empty box or "abc", reads as
				// 0 rather than throwing; My works the same way.
				if ( Information.IsNumeric(txtX.Text)) return Convert.ToSingle(txtX.Text); else return 0;
			}
			// Written in the current culture's number format, which Convert.ToSingle in the getter
			// parses back.
			set { txtX.Text = value.ToString(); }
		}

		///================================================================================
		/// <summary>
		/// オブジェクトオフセットY
		/// </summary>
		///================================================================================
		public float My {
			get {
				if ( Information.IsNumeric(txtY.Text)) return Convert.ToSingle(txtY.Text); else return 0;
			}
			set { txtY.Text = value.ToString(); }
		}

		///================================================================================
		/// <summary>
		/// 対象梁情報を設定する
		/// </summary>
		///================================================================================
		public LineObject Line {
			// Assigns the working object as is: no clone, no source object and no refresh of the
			// controls, unlike the Object setter.
			set { m_Object = value; }
		}

		///================================================================================
		/// <summary>
		/// 対象梁情報を返す
		/// </summary>
		///================================================================================
		public LineObject Object {
			get {
				// Reading this property has side effects: every call writes the current control
				// values into the working object's Info, and btnUpdate_Click gets the edited
				// values through this read.
				m_Object.Info.Set("Code", cboCode.Text);
				m_Object.Info.Set("Kind", cboKind.Text);
				// A level is stored as floor and offset joined by '|', e.g. floor "3" and offset
				// "150" give "3|150", which the setter splits back apart; the Z values below come
				// from the same pair through GetLevel.
				m_Object.Info.Set("StartLevel", cboStart.Text + "|" + txtStart.Text);
				m_Object.Info.Set("EndLevel", cboEnd.Text + "|" + txtEnd.Text);
				// The plan coordinates are taken unchanged from the working object; only the Z
				// values depend on the controls.
				m_Object.Info.Set("SX", m_Object.Sx);
				m_Object.Info.Set("SY", m_Object.Sy);
				m_Object.Info.Set("SZ", m_Rcd.GetLevel(cboStart.Text, txtStart.Text));
				m_Object.Info.Set("EX", m_Object.Ex);
				m_Object.Info.Set("EY", m_Object.Ey);
				m_Object.Info.Set("EZ", m_Rcd.GetLevel(cboEnd.Text, txtEnd.Text));
				// The stirrup start and the four add-on values are stored as raw text; Check keeps
				// them numeric, and it runs only on the Update path.
				m_Object.Info.Set("StirrupStart", txtStirrupStart.Text);
				m_Object.Info.Set("AddTop", txtAt.Text);
				m_Object.Info.Set("AddRight", txtAr.Text);
				m_Object.Info.Set("AddBottom", txtAb.Text);
				m_Object.Info.Set("AddLeft", txtAl.Text);
				// The thickness follows the START width of the resolved section, and "Size" holds
				// its "WxD". If no section is found, both keep their previous values.
				SecBeam bm = m_Rcd.GetSecBeam(m_Object);
				if ( bm != null) {
					m_Object.Thickness = bm.GetSize("START").Width;
					m_Object.Info.Set("Size", bm.GetSize("START").Width + "x" + bm.GetSize("START").Height);
				}
				return m_Object;
			}
			set {
				// The original is kept as m_Source and edits go to a clone, so the beam itself
				// stays untouched until Update copies the changes back.
				m_Source = value;
				m_Object = value.Clone();
				m_Object.Id = value.Id;
				// The section id and floor feed the section editor's Id and Code; missing keys
				// reset them to 0 and empty rather than keeping the previous beam's values.
				if ( m_Object.Info.ContainsKey("IdSection")) m_IdSection = Convert.ToInt32(m_Object.Info["IdSection"]);
				else m_IdSection = 0;
				if ( m_Object.Info.ContainsKey("Floor")) m_Floor = m_Object.Info["Floor"].ToString();
				else m_Floor = string.Empty;
				// With a floor, the location shows the floor, "階 " and the start/end text; without
				// one, it shows only the start/end text.
				if ( m_Floor != string.Empty) txtLocation.Text = m_Floor + "階 " + m_Object.StartEndString;
				else txtLocation.Text = m_Object.StartEndString;
				// A missing key leaves its combo unchanged, so code, kind and level values from a
				// previously shown beam can remain in those controls.
				if ( m_Object.Info.ContainsKey("Code")) cboCode.Text = m_Object.Info["Code"].ToString();
				if ( m_Object.Info.ContainsKey("Kind")) cboKind.Text = m_Object.Info["Kind"].ToString();
				if ( m_Object.Info.ContainsKey("StartLevel")) {
					// Only a value with exactly one '|' is used: "3|150" sets floor 3 and offset
					// 150, while "3" or "3|1|2" leaves both controls as they were.
					string[] buffer = m_Object.Info["StartLevel"].ToString().Split(new char[] { '|' });
					if ( buffer.Length == 2) {
						cboStart.Text = buffer[0];
						txtStart.Text = buffer[1];
					}
				}
				if ( m_Object.Info.ContainsKey("EndLevel")) {
					string[] buffer = m_Object.Info["EndLevel"].ToString().Split(new char[] { '|' });
					if ( buffer.Length == 2) {
						cboEnd.Text = buffer[0];
						txtEnd.Text = buffer[1];
					}
				}
				// The stirrup start and the four add-on values fall back to "0" when absent, so
				// they never carry over from the previous beam.
				if ( m_Object.Info.ContainsKey("StirrupStart")) txtStirrupStart.Text = m_Object.Info["StirrupStart"].ToString();else txtStirrupStart.Text = "0";

				if ( m_Object.Info.ContainsKey("AddTop")) txtAt.Text = m_Object.Info["AddTop"].ToString();else txtAt.Text = "0";
				if ( m_Object.Info.ContainsKey("AddRight")) txtAr.Text = m_Object.Info["AddRight"].ToString();else txtAr.Text = "0";
				if ( m_Object.Info.ContainsKey("AddBottom")) txtAb.Text = m_Object.Info["AddBottom"].ToString();else txtAb.Text = "0";
				if ( m_Object.Info.ContainsKey("AddLeft")) txtAl.Text = m_Object.Info["AddLeft"].ToString();else txtAl.Text = "0";

				// Builds the read-only summary: Id, section id, then start and end node ids with
				// their coordinates and offsets. A line break follows only the section id,
				// coordinate and offset parts, so without IdSection the Id and the Start entry
				// share one line.
				StringBuilder sb = new StringBuilder();
				sb.Append("Id=" + m_Object.Id.ToString());
				if ( m_Object.Info.ContainsKey("IdSection")) {
					sb.Append("  IdSection=" + m_Object.Info["IdSection"].ToString() + "\r\n");
				}
				if ( m_Object.Info.ContainsKey("IdStart")) {
					sb.Append("Start:" + m_Object.Info["IdStart"].ToString());
					// The coordinate and offset groups are checked only on their X key; the Y and
					// Z entries are read without a check of their own.
					if ( m_Object.Info.ContainsKey("NSX")) {
						string nsx = m_Object.Info["NSX"].ToString();
						string nsy = m_Object.Info["NSY"].ToString();
						string nsz = m_Object.Info["NSZ"].ToString();
						sb.Append(" (" + nsx + "," + nsy + "," + nsz + ")\r\n");
					}
					if ( m_Object.Info.ContainsKey("OffsetStartX")) {
						string osx = m_Object.Info["OffsetStartX"].ToString();
						string osy = m_Object.Info["OffsetStartY"].ToString();
						string osz = m_Object.Info["OffsetStartZ"].ToString();
						sb.Append("Offset (" + osx + "," + osy + "," + osz + ")\r\n");
					}
				}
				if ( m_Object.Info.ContainsKey("IdEnd")) {
					sb.Append("End:" + m_Object.Info["IdEnd"].ToString());
					if ( m_Object.Info.ContainsKey("NEX")) {
						string nex = m_Object.Info["NEX"].ToString();
						string ney = m_Object.Info["NEY"].ToString();
						string nez = m_Object.Info["NEZ"].ToString();
						sb.Append(" (" + nex + "," + ney + "," + nez + ")\r\n");
					}
					if ( m_Object.Info.ContainsKey("OffsetEndX")) {
						string oex = m_Object.Info["OffsetEndX"].ToString();
						string oey = m_Object.Info["OffsetEndY"].ToString();
						string oez = m_Object.Info["OffsetEndZ"].ToString();
						sb.Append("Offset (" + oex + "," + oey + "," + oez + ")\r\n");
					}
				}
				txtStb.Text = sb.ToString();

				// If the section editor is open and a code is set, it is pointed at the new beam.
				// Otherwise an open anchorage editor gets the new beam. At most one of the two
				// is refreshed.
				if ( m_FormSecBeam != null && !m_FormSecBeam.IsDisposed && cboCode.Text != string.Empty) {
					m_FormSecBeam.Id = m_IdSection;
					m_FormSecBeam.Code = m_Floor + "|" + cboCode.Text;
					// Haunch lengths are passed only when present; otherwise the editor keeps
					// whatever values it already held.
					if ( m_Object.Info.ContainsKey("HaunchStart")) m_FormSecBeam.HaunchStart = Convert.ToSingle(m_Object.Info["HaunchStart"]);
					if ( m_Object.Info.ContainsKey("HaunchEnd")) m_FormSecBeam.HaunchEnd = Convert.ToSingle(m_Object.Info["HaunchEnd"]);
				}
				else if ( m_FormFixBeam != null && !m_FormFixBeam.IsDisposed) {
					// The anchorage editor is given the original object m_Source, not the working
					// clone, as in ctmFix_Click.
					if ( !m_FormFixBeam.IsDisposed) m_FormFixBeam.Object = m_Source;
				}
			}
		}

		/// <summary>
		/// Formロード直後
		/// </summary>
		private void frmBeam_Load( object sender, System.EventArgs e) {
			try {
				this.Cursor = Cursors.WaitCursor;
				// Example: with Index 5, the title is the product name followed by "：梁(index=5)".
				if ( m_Index != -1) this.Text = Application.ProductName + "：梁(index=" + m_Index.ToString() + ")";
				else this.Text = Application.ProductName + "：梁";
				// Without an assigned beam, the numeric boxes start at "0" so Check accepts them
				// as entered.
				if ( m_Object == null) {
					txtStart.Text = "0";
				    txtEnd.Text = "0";
				    txtStirrupStart.Text = "0";
				    txtAl.Text = "0";
				    txtAt.Text = "0";
				    txtAr.Text = "0";
				    txtAb.Text = "0";
				}
			}
			catch ( System.Exception ex) {
				MessageBox.Show( ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally {
				// Handlers are wired in finally so the hints, menu and Update button work even
				// when the title or the defaults above throw.
				AddHandler();
				this.Cursor = Cursors.Default;
			}

		}

		/// <summary>
		/// 子画面を移動する
		/// </summary>
		private void frmBeam_Move(object sender, EventArgs e) {
			// Keeps the open child docked: its top sits at this form's bottom and its right edge
			// at the elevation form's right edge, or at the designer's when no elevation form is
			// open. Example: Right 1200 and child width 400 put it at x 800. The section editor
			// wins when both exist.
			if ( m_FormSecBeam != null && !m_FormSecBeam.IsDisposed) {
				if ( m_FormElevation == null || m_FormElevation.IsDisposed) m_FormSecBeam.Location = new Point( m_FormDesigner.Right - m_FormSecBeam.Width, this.Bottom);
				else m_FormSecBeam.Location = new Point( m_FormElevation.Right - m_FormSecBeam.Width, this.Bottom);
			}
			else if ( m_FormFixBeam != null && !m_FormFixBeam.IsDisposed) {
				if ( m_FormElevation == null || m_FormElevation.IsDisposed) m_FormFixBeam.Location = new Point( m_FormDesigner.Right - m_FormFixBeam.Width, this.Bottom);
				else m_FormFixBeam.Location = new Point( m_FormElevation.Right - m_FormFixBeam.Width, this.Bottom);
			}
		}

		/// <summary>
		/// 画面クローズ 
		/// </summary>
		private void frmBeam_FormClosed(object sender, FormClosedEventArgs e) {
			// Leaving the beam editor drops the highlight in both views; the elevation view is
			// skipped when it was never set or is already disposed.
			m_FormDesigner.ClearSelectedObjects();
			if ( m_FormElevation != null && !m_FormElevation.IsDisposed) m_FormElevation.ClearSelectedObjects();
		}

		///================================================================================
		/// <summary>
		/// コントロールのMouseEnterイベント
		/// </summary>
		///================================================================================
		private void Control_MouseEnter( object sender, EventArgs e) {
			Control ctl = (Control) sender;
			// Dispatches on the control's Name, so renaming a control in the designer drops its
			// hint; names not listed leave the status text as it was.
			switch ( ctl.Name) {
				case "cboCode":
					sl.Text = "符号を選択します。";
					break;
				case "btnCode":
					sl.Text = "断面編集, 定着編集を行います。";
					break;
				case "cboKind":
					sl.Text = "梁種別を選択します。";
					break;
				case "cboStart":
					sl.Text = "始端の階を選択します。";
					break;
				case "txtStart":
					sl.Text = "始端の階とのﾚﾍﾞﾙ差(mm)を入力します。";
					break;
				case "cboEnd":
					sl.Text = "終端の階を選択します。";
					break;
				case "txtEnd":
					sl.Text = "終端の階とのﾚﾍﾞﾙ差(mm)を入力します。";
					break;
				case "txtStirrupStart":
					sl.Text = "始端～あばら筋開始位置(mm)を入力します。";
					break;
				case "txtAt":
					sl.Text = "上側ふかし(mm)を入力します。";
					break;
				case "txtAr":
					sl.Text = "右側ふかし(mm)を入力します。";
					break;
				case "txtAb":
					sl.Text = "下側ふかし(mm)を入力します。";
					break;
				case "txtAl":
					sl.Text = "左側ふかし(mm)を入力します。";
					break;
				case "btnUpdate":
					sl.Text = "ﾃﾞｰﾀを更新します。";
					break;
			}
		}

		///================================================================================
		/// <summary>
		/// コントロールのMouseLeaveイベント
		/// </summary>
		///================================================================================
		private void Control_MouseLeave( object sender, EventArgs e) {
			// Clears the hint as soon as the pointer leaves any hooked control.
			sl.Text = string.Empty;
		}

		///================================================================================
		/// <summary>
		/// 符号変更ボタン（断面編集、定着編集を選択）
		/// </summary>
		///================================================================================
		private void btnCode_Click( object sender, EventArgs e) {
			// Point (0,0) is relative to btnCode, so the menu opens over the button's top-left
			// corner.
			ctm.Show( btnCode, new Point( 0, 0));
		}

		///================================================================================
		/// <summary>
		/// メニュー（断面編集)
		/// </summary>
		///================================================================================
		private void ctmSection_Click( object sender, EventArgs e) {
			try {
				// Closes the anchorage editor, if any, since only one child editor is kept open.
				CloseForms(m_FormSecBeam);
				if ( m_FormSecBeam == null || m_FormSecBeam.IsDisposed) {
					m_FormSecBeam = new frmSecBeam( m_Rcd, m_Dp);
					m_FormSecBeam.FormElevation = m_FormElevation;
					// As an owned form, the editor stays above this form and closes with it.
					m_FormSecBeam.Owner = this;
					if ( m_FormElevation == null || m_FormElevation.IsDisposed) m_FormSecBeam.Location = new Point( m_FormDesigner.Right - m_FormSecBeam.Width, this.Bottom);
					else m_FormSecBeam.Location = new Point( m_FormElevation.Right - m_FormSecBeam.Width, this.Bottom);
					m_FormSecBeam.Show();
				}
				// Runs for a new or an already open editor, so it always gets this form's current
				// section id and the floor|code key, e.g. floor 3 and code "G1" give "3|G1".
				m_FormSecBeam.Id = m_IdSection;
				m_FormSecBeam.Code = m_Floor + "|" + cboCode.Text;
			}
			catch ( System.Exception ex) {
				MessageBox.Show( ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void ctmFix_Click( object sender, System.EventArgs e) {
			try {
				// Closes the section editor, if any, so only the anchorage editor remains.
				CloseForms(m_FormFixBeam);
				if ( m_FormFixBeam == null || m_FormFixBeam.IsDisposed) {
					m_FormFixBeam = new frmFixBeam( m_Rcd, m_Dp);
					m_FormFixBeam.FormElevation = m_FormElevation;
					// Unlike the section editor, an anchorage editor that is already open is not
					// re-targeted here; the Object setter does that when a new beam is loaded.
					m_FormFixBeam.Object = m_Source;
					m_FormFixBeam.Owner = this;
					if ( m_FormElevation == null || m_FormElevation.IsDisposed) m_FormFixBeam.Location = new Point( m_FormDesigner.Right - m_FormFixBeam.Width, this.Bottom);
					else m_FormFixBeam.Location = new Point( m_FormElevation.Right - m_FormFixBeam.Width, this.Bottom);
					m_FormFixBeam.Show();
                }
			}
			catch ( System.Exception ex) {
				MessageBox.Show( ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		///================================================================================
		/// <summary>
		/// 更新ﾎﾞﾀﾝのクリック
		/// </summary>
		///================================================================================
		private void btnUpdate_Click( object sender, EventArgs e) {
			try {
				// Any failed check stops the update before anything is written back; the failing
				// controls keep their ErrorProvider marks.
				if ( !Check()) {
					MessageBox.Show( "入力に不備があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				// Reading Object writes the control values into the working clone and takes the
				// thickness from the resolved section.
				LineObject item = this.Object;
				// The source is updated property by property rather than replaced, so the same
				// instance, with its Id and coordinates, stays in place while the Refresh calls
				// below redraw it.
				m_Source.Name = item.Name;
				m_Source.Tag = item.Tag;
				m_Source.Color = item.Color;
				m_Source.Width = item.Width;
				m_Source.Thickness = item.Thickness;
				m_Source.IsFill = item.IsFill;
				m_Source.FillColor = item.FillColor;
				// Info is cloned so that later edits in this form change only the working copy,
				// not the source; the source's old dictionary is emptied first.
				m_Source.Info.Clear();
				m_Source.Info = item.Info.Clone();
				m_Dp.Refresh();
				if ( m_FormElevation != null && !m_FormElevation.IsDisposed) m_FormElevation.Dp.Refresh();
				// The model is flagged as changed only after the redraws succeed; an exception
				// earlier leaves the flag untouched.
				m_Rcd.BeamChanged = true;
			}
			catch ( System.Exception ex) {
				MessageBox.Show( ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		///================================================================================
		/// <summary>
		/// ハンドラの組み込み
		/// </summary>
		///================================================================================
		private void AddHandler() {
			// Each hinted control needs both MouseEnter and MouseLeave, so a name added to
			// Control_MouseEnter's switch must be wired in both lists here.
			cboCode.MouseEnter += new EventHandler( Control_MouseEnter);
			btnCode.MouseEnter += new EventHandler( Control_MouseEnter);
			cboKind.MouseEnter += new EventHandler( Control_MouseEnter);
			cboStart.MouseEnter += new EventHandler( Control_MouseEnter);
			txtStart.MouseEnter += new EventHandler( Control_MouseEnter);
			cboEnd.MouseEnter += new EventHandler( Control_MouseEnter);
			txtEnd.MouseEnter += new EventHandler( Control_MouseEnter);
			txtStirrupStart.MouseEnter += new EventHandler( Control_MouseEnter);
			txtAt.MouseEnter += new EventHandler( Control_MouseEnter);
			txtAr.MouseEnter += new EventHandler( Control_MouseEnter);
			txtAb.MouseEnter += new EventHandler( Control_MouseEnter);
			txtAl.MouseEnter += new EventHandler( Control_MouseEnter);
			btnUpdate.MouseEnter += new EventHandler( Control_MouseEnter);

			cboCode.MouseLeave += new EventHandler( Control_MouseLeave);
			btnCode.MouseLeave += new EventHandler( Control_MouseLeave);
			cboKind.MouseLeave += new EventHandler( Control_MouseLeave);
			cboStart.MouseLeave += new EventHandler( Control_MouseLeave);
			txtStart.MouseLeave += new EventHandler( Control_MouseLeave);
			cboEnd.MouseLeave += new EventHandler( Control_MouseLeave);
			txtEnd.MouseLeave += new EventHandler( Control_MouseLeave);
			txtStirrupStart.MouseLeave += new EventHandler( Control_MouseLeave);
			txtAt.MouseLeave += new EventHandler( Control_MouseLeave);
			txtAr.MouseLeave += new EventHandler( Control_MouseLeave);
			txtAb.MouseLeave += new EventHandler( Control_MouseLeave);
			txtAl.MouseLeave += new EventHandler( Control_MouseLeave);
			btnUpdate.MouseLeave += new EventHandler( Control_MouseLeave);

			// Called from Load; a second call would attach each handler again, and the buttons
			// would then run their clicks twice.
			btnCode.Click += new EventHandler( btnCode_Click);
			ctmSection.Click += new EventHandler( ctmSection_Click);
			ctmFix.Click += new EventHandler( ctmFix_Click);

			btnUpdate.Click += new EventHandler( btnUpdate_Click);
		}

		///================================================================================
		/// <summary>
		/// コンボボックスに値を設定する
		/// </summary>
		///================================================================================
		private void SetComboList() {

			//符号
			cboCode.Items.Clear();
			// Codes come from the section list; floors are listed in descending order, and the
			// same list fills both the start and end levels.
			cboCode.Items.AddRange(m_Rcd.GetSecBeamCodeList().ToArray());

			//開始レベルにF
			cboStart.Items.Clear();
			cboStart.Items.AddRange(m_Rcd.GetFloorList(SortOrder.Descending).ToArray());

			//終了レベルにF
			cboEnd.Items.Clear();
			cboEnd.Items.AddRange(m_Rcd.GetFloorList(SortOrder.Descending).ToArray());
		}

		///================================================================================
		/// <summary>
		/// フォームを閉じる
		/// </summary>
		///================================================================================
		private void CloseForms( Form frm) {
			// Closes whichever child editor is not frm, and passing null closes both. Example:
			// from ctmSection_Click with no section editor yet, frm is null, so an open anchorage
			// editor is closed and the null section field is skipped.
			if ( (frm == null && m_FormSecBeam != null) || (m_FormSecBeam != null && (!frm.Equals( m_FormSecBeam)))) {
                m_FormSecBeam.Close();
			}
			if ( (frm == null && m_FormFixBeam != null) || (m_FormFixBeam != null && (!frm.Equals( m_FormFixBeam)))) {
                m_FormFixBeam.Close();
			}
		}

		///================================================================================
		/// <summary>
		/// 入力チェック
		/// </summary>
		/// <returns>true=ｾｰﾌ false=ｴﾗｰ</returns>
		///================================================================================
		public bool Check() {
			// Every field is checked, not just up to the first failure, so all bad inputs are
			// marked at once; val only ever goes from true to false.
			bool val = true;
			if ( cboCode.SelectedIndex == -1) {
				val = false;
				err.SetError(cboCode, "選択してください。");
			}
			if ( cboKind.SelectedIndex == -1) {
				val = false;
				err.SetError(cboKind, "選択してください。");
			}
			if ( cboStart.SelectedIndex == -1) {
				val = false;
				err.SetError(cboStart, "選択してください。");
			}
			if ( cboEnd.SelectedIndex == -1) {
				val = false;
				err.SetError(cboEnd, "選択してください。");
			}
			// The level offsets and the stirrup start may be negative; only the four add-on fields
			// below must be 0 or more.
			if ( !Information.IsNumeric(txtStart.Text)) {
				val = false;
				err.SetError(txtStart, "数値を入力してください。");
			}
			if ( !Information.IsNumeric(txtEnd.Text)) {
				val = false;
				err.SetError(txtEnd, "数値を入力してください。");
			}
			if ( !Information.IsNumeric(txtStirrupStart.Text)) {
				val = false;
				err.SetError(txtStirrupStart, "数値を入力してください。");
			}
			// Non-numeric text and negative values get the same message: "-5" parses to -5 and
			// fails, while "0" passes.
			if ( Information.IsNumeric(txtAl.Text)) {
				float n = Convert.ToSingle(txtAl.Text);
				if ( n < 0) {
					val = false;
					err.SetError(txtAl, "0以上の数値を入力してください。");
				}
			}
			else {
				val = false;
				err.SetError(txtAl, "0以上の数値を入力してください。");
			}
			if ( Information.IsNumeric(txtAr.Text)) {
				float n = Convert.ToSingle(txtAr.Text);
				if ( n < 0) {
					val = false;
					err.SetError(txtAr, "0以上の数値を入力してください。");
				}
			}
			else {
				val = false;
				err.SetError(txtAr, "0以上の数値を入力してください。");
			}
			if ( Information.IsNumeric(txtAb.Text)) {
				float n = Convert.ToSingle(txtAb.Text);
				if ( n < 0) {
					val = false;
					err.SetError(txtAb, "0以上の数値を入力してください。");
				}
			}
			else {
				val = false;
				err.SetError(txtAb, "0以上の数値を入力してください。");
			}
			if ( Information.IsNumeric(txtAt.Text)) {
				float n = Convert.ToSingle(txtAt.Text);
				if ( n < 0) {
					val = false;
					err.SetError(txtAt, "0以上の数値を入力してください。");
				}
			}
			else {
				val = false;
				err.SetError(txtAt, "0以上の数値を入力してください。");
			}
			return val;
		}

	}
}
