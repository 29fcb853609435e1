/*
 * Dialog that collects settings for placing six kinds of non-structural bars in one pass. Each
 * kind has a checkbox that enables its group of inputs, and BarInput builds the groups and their
 * controls. OK validates only the enabled groups and closes with Cancel false. The caller then
 * reads the typed properties. Those properties convert the control text on every read, so they are
 * meaningful only for kinds that passed validation.
 */
using System;
using System.Windows.Forms;

namespace RCD
{
	/// <summary>
	/// 非構造鉄筋(柱巾止筋、梁腹筋・巾止筋、壁端部・開口補強筋、基礎上端筋)一括配置用ダイアログクラス。
	/// </summary>
	public class frmAddNonStructuralBar : Form
	{
		private CheckBox chkOverWrite;
		private CheckBox chkColumnSpacing;
		private GroupBox grpColumnSpacing;
		private ComboBox cboColumnSpacingBar;
		private ComboBox cboColumnSpacingStrength;
		private ComboBox cboColumnSpacingShape;
		private TextBox txtColumnSpacingPitch;
		private CheckBox chkBeamWeb;
		private GroupBox grpBeamWeb;
		private ComboBox cboBeamWebBar;
		private ComboBox cboBeamWebStrength;
		private TextBox txtBeamMinHeight;
		private TextBox txtBeamWebPitch;
		private CheckBox chkBeamSpacing;
		private GroupBox grpBeamSpacing;
		private ComboBox cboBeamSpacingBar;
		private ComboBox cboBeamSpacingStrength;
		private ComboBox cboBeamSpacingShape;
		private TextBox txtBeamSpacingPitch;
		private CheckBox chkWallEdge;
		private GroupBox grpWallEdge;
		private ComboBox cboWallEdgeBar;
		private ComboBox cboWallEdgeStrength;
		private ComboBox cboWallEdgePitch;
		private TextBox txtWallEdgeLength;
		private CheckBox chkWallOpen;
		private GroupBox grpWallOpen;
		private ComboBox cboWallOpenBar;
		private ComboBox cboWallOpenStrength;
		private TextBox txtWallOpenN;
		private ComboBox cboWallOpenLength;
		private CheckBox chkFootingTop;
		private GroupBox grpFootingTop;
		private ComboBox cboFootingTopBar;
		private ComboBox cboFootingTopStrength;
		private ComboBox cboFootingTopShape;
		private TextBox txtFootingTopHook;
		private Button btnOk;
		private Button btnCancel;
		private ErrorProvider err;

		/// <summary>
		/// Starts true, so closing the window by any route other than OK reports a cancel.
		/// </summary>
		private bool m_Cancel = true;
		private System.ComponentModel.IContainer components = null;

		#region ｺﾝｽﾄﾗｸﾀ
		public frmAddNonStructuralBar()
		{
			InitializeComponent();
		}
		#endregion

		#region プロパティ
		public bool Cancel { get { return m_Cancel; } }
		/// <summary>ﾁｪｯｸされた鉄筋の種類の数</summary>
		public int NofSelected { get { return BarInput.NofChecked(chkColumnSpacing, chkBeamWeb, chkBeamSpacing, chkWallEdge, chkWallOpen, chkFootingTop); } }
		/// <summary>既に配置されている鉄筋も上書きするか</summary>
		public bool OverWrite { get { return chkOverWrite.Checked; } }

		public bool SetColumnSpacing { get { return chkColumnSpacing.Checked; } }
		/// <summary>
		/// Returns a new Rebar built from the two combo texts on each read.
		/// </summary>
		public Rebar ColumnSpacingBar { get { return new Rebar(cboColumnSpacingBar.Text, cboColumnSpacingStrength.Text); } }
		public string ColumnSpacingShape { get { return cboColumnSpacingShape.Text; } }
		/// <summary>
		/// Convert.ToSingle runs on each read; the "num" check in BarInput.Check only guarantees a
		/// positive value when this group was enabled at OK.
		/// </summary>
		public float ColumnSpacingPitch { get { return Convert.ToSingle(txtColumnSpacingPitch.Text); } }

		public bool SetBeamWeb { get { return chkBeamWeb.Checked; } }
		public Rebar BeamWebBar { get { return new Rebar(cboBeamWebBar.Text, cboBeamWebStrength.Text); } }
		public float BeamMinHeight { get { return Convert.ToSingle(txtBeamMinHeight.Text); } }
		public float BeamWebPitch { get { return Convert.ToSingle(txtBeamWebPitch.Text); } }

		public bool SetBeamSpacing { get { return chkBeamSpacing.Checked; } }
		public Rebar BeamSpacingBar { get { return new Rebar(cboBeamSpacingBar.Text, cboBeamSpacingStrength.Text); } }
		public string BeamSpacingShape { get { return cboBeamSpacingShape.Text; } }
		public float BeamSpacingPitch { get { return Convert.ToSingle(txtBeamSpacingPitch.Text); } }

		public bool SetWallEdge { get { return chkWallEdge.Checked; } }
		public Rebar WallEdgeBar { get { return new Rebar(cboWallEdgeBar.Text, cboWallEdgeStrength.Text); } }
		/// <summary>
		/// Returns the chosen list entry as text; it is not converted to a number here.
		/// </summary>
		public string WallEdgePitch { get { return cboWallEdgePitch.Text; } }
		public float WallEdgeLength { get { return Convert.ToSingle(txtWallEdgeLength.Text); } }

		public bool SetWallOpen { get { return chkWallOpen.Checked; } }
		public Rebar WallOpenBar { get { return new Rebar(cboWallOpenBar.Text, cboWallOpenStrength.Text); } }
		/// <summary>
		/// The "int" check makes this a whole number of 1 or more after a successful OK.
		/// </summary>
		public int WallOpenN { get { return Convert.ToInt32(txtWallOpenN.Text); } }
		/// <summary>
		/// The combo is editable, so this is either "L2" or a positive number as text, and the
		/// caller has to tell the two apart.
		/// </summary>
		public string WallOpenLength { get { return cboWallOpenLength.Text; } }

		public bool SetFootingTop { get { return chkFootingTop.Checked; } }
		public Rebar FootingTopBar { get { return new Rebar(cboFootingTopBar.Text, cboFootingTopStrength.Text); } }
		public string FootingTopShape { get { return cboFootingTopShape.Text; } }
		/// <summary>
		/// Tagged "num0", so zero is accepted here, unlike the other pitch and length fields.
		/// </summary>
		public float FootingTopHook { get { return Convert.ToSingle(txtFootingTopHook.Text); } }
		#endregion

		#region クリックイベントハンドラ
		private void frmAddNonStructuralBar_Load(object sender, EventArgs e)
		{
			this.Text = Application.ProductName + "：非構造鉄筋の一括配置";
		}

		/// <summary>
		/// One handler serves all six checkboxes and re-syncs every group, so it does not matter
		/// which one fired.
		/// </summary>
		private void chk_CheckedChanged(object sender, EventArgs e)
		{
			grpColumnSpacing.Enabled = chkColumnSpacing.Checked;
			grpBeamWeb.Enabled = chkBeamWeb.Checked;
			grpBeamSpacing.Enabled = chkBeamSpacing.Checked;
			grpWallEdge.Enabled = chkWallEdge.Checked;
			grpWallOpen.Enabled = chkWallOpen.Checked;
			grpFootingTop.Enabled = chkFootingTop.Checked;
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			Rcd.ClearErrIcon(err, this);
			// Icons from the previous attempt are cleared first; a failed check keeps the dialog
			// open with the new icons shown.
			if (!BarInput.Check(err, grpColumnSpacing, grpBeamWeb, grpBeamSpacing, grpWallEdge, grpWallOpen, grpFootingTop)) return;
			m_Cancel = false;
			this.Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			m_Cancel = true;
			this.Close();
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.err = new System.Windows.Forms.ErrorProvider(this.components);
			this.chkOverWrite = new System.Windows.Forms.CheckBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			string[] spacingShapes = new string[] { "90,135", "135,135" };
			// 柱巾止筋
			this.grpColumnSpacing = BarInput.Group(this, "grpColumnSpacing", 10, 1, out this.chkColumnSpacing, "chkColumnSpacing", "柱 巾止筋");
			this.cboColumnSpacingBar = BarInput.Bar(this.grpColumnSpacing, "cboColumnSpacingBar", "径:", "D10");
			this.cboColumnSpacingStrength = BarInput.Strength(this.grpColumnSpacing, "cboColumnSpacingStrength", "鋼種:", "SD295A");
			this.cboColumnSpacingShape = BarInput.Cbo(this.grpColumnSpacing, "cboColumnSpacingShape", "形状:", spacingShapes, "90,135");
			this.txtColumnSpacingPitch = BarInput.Txt(this.grpColumnSpacing, "txtColumnSpacingPitch", "ﾋﾟｯﾁ:", "1000", "num");
			// 梁腹筋
			this.grpBeamWeb = BarInput.Group(this, "grpBeamWeb", 75, 1, out this.chkBeamWeb, "chkBeamWeb", "梁 腹筋");
			this.cboBeamWebBar = BarInput.Bar(this.grpBeamWeb, "cboBeamWebBar", "径:", "D10");
			this.cboBeamWebStrength = BarInput.Strength(this.grpBeamWeb, "cboBeamWebStrength", "鋼種:", "SD295A");
			this.txtBeamMinHeight = BarInput.Txt(this.grpBeamWeb, "txtBeamMinHeight", "最小梁成:", "600", "num");
			this.txtBeamWebPitch = BarInput.Txt(this.grpBeamWeb, "txtBeamWebPitch", "ﾋﾟｯﾁ:", "300", "num");
			// 梁巾止筋
			this.grpBeamSpacing = BarInput.Group(this, "grpBeamSpacing", 140, 1, out this.chkBeamSpacing, "chkBeamSpacing", "梁 巾止筋");
			this.cboBeamSpacingBar = BarInput.Bar(this.grpBeamSpacing, "cboBeamSpacingBar", "径:", "D10");
			this.cboBeamSpacingStrength = BarInput.Strength(this.grpBeamSpacing, "cboBeamSpacingStrength", "鋼種:", "SD295A");
			this.cboBeamSpacingShape = BarInput.Cbo(this.grpBeamSpacing, "cboBeamSpacingShape", "形状:", spacingShapes, "90,135");
			this.txtBeamSpacingPitch = BarInput.Txt(this.grpBeamSpacing, "txtBeamSpacingPitch", "ﾋﾟｯﾁ:", "1000", "num");
			// 壁端部補強筋
			this.grpWallEdge = BarInput.Group(this, "grpWallEdge", 205, 1, out this.chkWallEdge, "chkWallEdge", "壁 端部補強筋");
			this.cboWallEdgeBar = BarInput.Bar(this.grpWallEdge, "cboWallEdgeBar", "径:", "D13");
			this.cboWallEdgeStrength = BarInput.Strength(this.grpWallEdge, "cboWallEdgeStrength", "鋼種:", "SD295A");
			this.cboWallEdgePitch = BarInput.Cbo(this.grpWallEdge, "cboWallEdgePitch", "ﾋﾟｯﾁ:", new string[] { "壁筋ごと", "1本おき", "2本おき" }, "壁筋ごと");
			this.txtWallEdgeLength = BarInput.Txt(this.grpWallEdge, "txtWallEdgeLength", "長さ:", "1000", "num");
			// 壁開口補強筋
			this.grpWallOpen = BarInput.Group(this, "grpWallOpen", 270, 1, out this.chkWallOpen, "chkWallOpen", "壁 開口補強筋");
			this.cboWallOpenBar = BarInput.Bar(this.grpWallOpen, "cboWallOpenBar", "径:", "D13");
			this.cboWallOpenStrength = BarInput.Strength(this.grpWallOpen, "cboWallOpenStrength", "鋼種:", "SD295A");
			this.txtWallOpenN = BarInput.Txt(this.grpWallOpen, "txtWallOpenN", "本数:", "2", "int");
			this.cboWallOpenLength = BarInput.Cbo(this.grpWallOpen, "cboWallOpenLength", "長さ:", new string[] { "L2" }, "L2", true);
			this.cboWallOpenLength.Tag = "L2";
			// 基礎上端筋
			this.grpFootingTop = BarInput.Group(this, "grpFootingTop", 335, 1, out this.chkFootingTop, "chkFootingTop", "基礎 上端筋");
			this.cboFootingTopBar = BarInput.Bar(this.grpFootingTop, "cboFootingTopBar", "径:", "D13");
			this.cboFootingTopStrength = BarInput.Strength(this.grpFootingTop, "cboFootingTopStrength", "鋼種:", "SD295A");
			this.cboFootingTopShape = BarInput.Cbo(this.grpFootingTop, "cboFootingTopShape", "形状:", new string[] { "直線", "コ形", "Ｃ形" }, "直線");
			this.txtFootingTopHook = BarInput.Txt(this.grpFootingTop, "txtFootingTopHook", "ﾌｯｸ長さ:", "0", "num0");
			foreach (CheckBox chk in new CheckBox[] { chkColumnSpacing, chkBeamWeb, chkBeamSpacing, chkWallEdge, chkWallOpen, chkFootingTop })
				chk.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
			// chkOverWrite
			this.chkOverWrite.AutoSize = true;
			this.chkOverWrite.Location = new System.Drawing.Point(10, 405);
			this.chkOverWrite.Name = "chkOverWrite";
			this.chkOverWrite.Text = "配置済みの鉄筋も上書きする";
			// btnOk
			this.btnOk.Location = new System.Drawing.Point(350, 430);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.Text = "OK";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// btnCancel
			this.btnCancel.Location = new System.Drawing.Point(430, 430);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.Text = "ｷｬﾝｾﾙ";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// frmAddNonStructuralBar
			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(515, 463);
			this.Controls.Add(this.chkOverWrite);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAddNonStructuralBar";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Load += new System.EventHandler(this.frmAddNonStructuralBar_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
