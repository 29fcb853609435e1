/*
 * Dialog for placing structural bars in columns, beams, walls and slabs, plus the BarInput helper
 * that both bar dialogs use. BarInput.Group adds a checkbox and a disabled group to the form, and
 * Cbo and Txt add label/control pairs that Place lays out four per row. Each TextBox's Tag tells
 * Check which numeric rule applies. The dialog works like the non-structural one: checking a box
 * enables its group, and OK validates the enabled groups and clears Cancel. Unlike that dialog,
 * the bar and strength values are returned as separate strings.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace RCD
{
	/// <summary>
	/// 構造鉄筋(柱主筋・帯筋、梁主筋・あばら筋、壁筋、ｽﾗﾌﾞ筋)一括配置用ダイアログクラス。
	/// 未配筋の断面に配置する鉄筋を部材ごとに指定します。
	/// </summary>
	public class frmAddStructuralBar : Form
	{
		private CheckBox chkColumn;
		private GroupBox grpColumn;
		private ComboBox cboColumnMainBar;
		private ComboBox cboColumnMainStrength;
		private TextBox txtColumnMainNx;
		private TextBox txtColumnMainNy;
		private ComboBox cboColumnBandBar;
		private ComboBox cboColumnBandStrength;
		private ComboBox cboColumnBandShape;
		private ComboBox cboColumnCoreShape;
		private TextBox txtColumnBandNx;
		private TextBox txtColumnBandNy;
		private TextBox txtColumnBandPitch;
		private CheckBox chkBeam;
		private GroupBox grpBeam;
		private ComboBox cboBeamMainBar;
		private ComboBox cboBeamMainStrength;
		private TextBox txtBeamMainTop;
		private TextBox txtBeamMainBottom;
		private ComboBox cboBeamStirrupBar;
		private ComboBox cboBeamStirrupStrength;
		private ComboBox cboBeamStirrupShape;
		private ComboBox cboBeamCoreShape;
		private TextBox txtBeamStirrupN;
		private TextBox txtBeamStirrupPitch;
		private CheckBox chkWall;
		private GroupBox grpWall;
		private ComboBox cboWallBarV;
		private TextBox txtWallPitchV;
		private ComboBox cboWallBarH;
		private TextBox txtWallPitchH;
		private ComboBox cboWallStrength;
		private CheckBox chkSlab;
		private GroupBox grpSlab;
		private ComboBox cboSlabBarS;
		private TextBox txtSlabPitchS;
		private ComboBox cboSlabBarL;
		private TextBox txtSlabPitchL;
		private ComboBox cboSlabStrength;
		private Button btnOk;
		private Button btnCancel;
		private ErrorProvider err;

		private bool m_Cancel = true;
		private System.ComponentModel.IContainer components = null;

		#region ｺﾝｽﾄﾗｸﾀ
		public frmAddStructuralBar()
		{
			InitializeComponent();
		}
		#endregion

		#region プロパティ
		public bool Cancel { get { return m_Cancel; } }
		/// <summary>ﾁｪｯｸされた部材の数</summary>
		public int NofSelected { get { return BarInput.NofChecked(chkColumn, chkBeam, chkWall, chkSlab); } }

		public bool SetColumn { get { return chkColumn.Checked; } }
		public string ColumnMainBar { get { return cboColumnMainBar.Text; } }
		public string ColumnMainStrength { get { return cboColumnMainStrength.Text; } }
		/// <summary>
		/// Convert.ToInt32 runs on each read; the "int" rule guarantees a whole number of 1 or more
		/// only for an enabled group.
		/// </summary>
		public int ColumnMainNx { get { return Convert.ToInt32(txtColumnMainNx.Text); } }
		public int ColumnMainNy { get { return Convert.ToInt32(txtColumnMainNy.Text); } }
		public string ColumnBandBar { get { return cboColumnBandBar.Text; } }
		public string ColumnBandStrength { get { return cboColumnBandStrength.Text; } }
		public string ColumnBandShape { get { return cboColumnBandShape.Text; } }
		public string ColumnCoreShape { get { return cboColumnCoreShape.Text; } }
		public int ColumnBandNx { get { return Convert.ToInt32(txtColumnBandNx.Text); } }
		public int ColumnBandNy { get { return Convert.ToInt32(txtColumnBandNy.Text); } }
		public float ColumnBandPitch { get { return Convert.ToSingle(txtColumnBandPitch.Text); } }

		public bool SetBeam { get { return chkBeam.Checked; } }
		public string BeamMainBar { get { return cboBeamMainBar.Text; } }
		public string BeamMainStrength { get { return cboBeamMainStrength.Text; } }
		public int BeamMainTop { get { return Convert.ToInt32(txtBeamMainTop.Text); } }
		public int BeamMainBottom { get { return Convert.ToInt32(txtBeamMainBottom.Text); } }
		public string BeamStirrupBar { get { return cboBeamStirrupBar.Text; } }
		public string BeamStirrupStrength { get { return cboBeamStirrupStrength.Text; } }
		public string BeamStirrupShape { get { return cboBeamStirrupShape.Text; } }
		public string BeamCoreShape { get { return cboBeamCoreShape.Text; } }
		public int BeamStirrupN { get { return Convert.ToInt32(txtBeamStirrupN.Text); } }
		public float BeamStirrupPitch { get { return Convert.ToSingle(txtBeamStirrupPitch.Text); } }

		public bool SetWall { get { return chkWall.Checked; } }
		public string WallBarV { get { return cboWallBarV.Text; } }
		public float WallPitchV { get { return Convert.ToSingle(txtWallPitchV.Text); } }
		public string WallBarH { get { return cboWallBarH.Text; } }
		public float WallPitchH { get { return Convert.ToSingle(txtWallPitchH.Text); } }
		public string WallStrength { get { return cboWallStrength.Text; } }

		public bool SetSlab { get { return chkSlab.Checked; } }
		public string SlabBarS { get { return cboSlabBarS.Text; } }
		public float SlabPitchS { get { return Convert.ToSingle(txtSlabPitchS.Text); } }
		public string SlabBarL { get { return cboSlabBarL.Text; } }
		public float SlabPitchL { get { return Convert.ToSingle(txtSlabPitchL.Text); } }
		public string SlabStrength { get { return cboSlabStrength.Text; } }
		#endregion

		#region クリックイベントハンドラ
		private void frmAddStructuralBar_Load(object sender, EventArgs e)
		{
			this.Text = Application.ProductName + "：構造鉄筋の一括配置";
		}

		private void chk_CheckedChanged(object sender, EventArgs e)
		{
			grpColumn.Enabled = chkColumn.Checked;
			grpBeam.Enabled = chkBeam.Checked;
			grpWall.Enabled = chkWall.Checked;
			grpSlab.Enabled = chkSlab.Checked;
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			Rcd.ClearErrIcon(err, this);
			// Only the enabled groups are validated, so an unchecked member kind never blocks OK.
			if (!BarInput.Check(err, grpColumn, grpBeam, grpWall, grpSlab)) return;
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
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 柱
			this.grpColumn = BarInput.Group(this, "grpColumn", 10, 3, out this.chkColumn, "chkColumn", "柱 主筋・帯筋");
			this.cboColumnMainBar = BarInput.Bar(this.grpColumn, "cboColumnMainBar", "主筋径:", "D22");
			this.cboColumnMainStrength = BarInput.Strength(this.grpColumn, "cboColumnMainStrength", "鋼種:", "SD345");
			this.txtColumnMainNx = BarInput.Txt(this.grpColumn, "txtColumnMainNx", "X本数:", "4", "int");
			this.txtColumnMainNy = BarInput.Txt(this.grpColumn, "txtColumnMainNy", "Y本数:", "4", "int");
			this.cboColumnBandBar = BarInput.Bar(this.grpColumn, "cboColumnBandBar", "帯筋径:", "D10");
			this.cboColumnBandStrength = BarInput.Strength(this.grpColumn, "cboColumnBandStrength", "鋼種:", "SD295A");
			this.cboColumnBandShape = BarInput.Cbo(this.grpColumn, "cboColumnBandShape", "形状:", new string[] { "O型", "溶接閉鎖" }, "O型");
			this.cboColumnCoreShape = BarInput.Cbo(this.grpColumn, "cboColumnCoreShape", "中子:", new string[] { "135,135", "135,180", "180,180" }, "135,135");
			this.txtColumnBandNx = BarInput.Txt(this.grpColumn, "txtColumnBandNx", "X本数:", "2", "int");
			this.txtColumnBandNy = BarInput.Txt(this.grpColumn, "txtColumnBandNy", "Y本数:", "2", "int");
			this.txtColumnBandPitch = BarInput.Txt(this.grpColumn, "txtColumnBandPitch", "ﾋﾟｯﾁ:", "100", "num");
			// 梁
			this.grpBeam = BarInput.Group(this, "grpBeam", 130, 3, out this.chkBeam, "chkBeam", "梁 主筋・あばら筋");
			this.cboBeamMainBar = BarInput.Bar(this.grpBeam, "cboBeamMainBar", "主筋径:", "D22");
			this.cboBeamMainStrength = BarInput.Strength(this.grpBeam, "cboBeamMainStrength", "鋼種:", "SD345");
			this.txtBeamMainTop = BarInput.Txt(this.grpBeam, "txtBeamMainTop", "上端本数:", "3", "int");
			this.txtBeamMainBottom = BarInput.Txt(this.grpBeam, "txtBeamMainBottom", "下端本数:", "3", "int");
			this.cboBeamStirrupBar = BarInput.Bar(this.grpBeam, "cboBeamStirrupBar", "あばら筋径:", "D10");
			this.cboBeamStirrupStrength = BarInput.Strength(this.grpBeam, "cboBeamStirrupStrength", "鋼種:", "SD295A");
			this.cboBeamStirrupShape = BarInput.Cbo(this.grpBeam, "cboBeamStirrupShape", "形状:", new string[] { "O型", "U型", "溶接閉鎖" }, "O型");
			this.cboBeamCoreShape = BarInput.Cbo(this.grpBeam, "cboBeamCoreShape", "中子:", new string[] { "135,135", "135,180", "180,180" }, "135,135");
			this.txtBeamStirrupN = BarInput.Txt(this.grpBeam, "txtBeamStirrupN", "本数:", "2", "int");
			this.txtBeamStirrupPitch = BarInput.Txt(this.grpBeam, "txtBeamStirrupPitch", "ﾋﾟｯﾁ:", "200", "num");
			// 壁
			this.grpWall = BarInput.Group(this, "grpWall", 250, 2, out this.chkWall, "chkWall", "壁 たて筋・よこ筋");
			this.cboWallBarV = BarInput.Bar(this.grpWall, "cboWallBarV", "たて筋径:", "D10");
			this.txtWallPitchV = BarInput.Txt(this.grpWall, "txtWallPitchV", "ﾋﾟｯﾁ:", "200", "num");
			this.cboWallBarH = BarInput.Bar(this.grpWall, "cboWallBarH", "よこ筋径:", "D10");
			this.txtWallPitchH = BarInput.Txt(this.grpWall, "txtWallPitchH", "ﾋﾟｯﾁ:", "200", "num");
			this.cboWallStrength = BarInput.Strength(this.grpWall, "cboWallStrength", "鋼種:", "SD295A");
			// ｽﾗﾌﾞ
			this.grpSlab = BarInput.Group(this, "grpSlab", 350, 2, out this.chkSlab, "chkSlab", "ｽﾗﾌﾞ 短辺方向筋・長辺方向筋");
			this.cboSlabBarS = BarInput.Bar(this.grpSlab, "cboSlabBarS", "短辺筋径:", "D10");
			this.txtSlabPitchS = BarInput.Txt(this.grpSlab, "txtSlabPitchS", "ﾋﾟｯﾁ:", "200", "num");
			this.cboSlabBarL = BarInput.Bar(this.grpSlab, "cboSlabBarL", "長辺筋径:", "D10");
			this.txtSlabPitchL = BarInput.Txt(this.grpSlab, "txtSlabPitchL", "ﾋﾟｯﾁ:", "200", "num");
			this.cboSlabStrength = BarInput.Strength(this.grpSlab, "cboSlabStrength", "鋼種:", "SD295A");
			foreach (CheckBox chk in new CheckBox[] { chkColumn, chkBeam, chkWall, chkSlab })
				chk.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
			// btnOk
			this.btnOk.Location = new System.Drawing.Point(350, 450);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.Text = "OK";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// btnCancel
			this.btnCancel.Location = new System.Drawing.Point(430, 450);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.Text = "ｷｬﾝｾﾙ";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// frmAddStructuralBar
			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(515, 483);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAddStructuralBar";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Load += new System.EventHandler(this.frmAddStructuralBar_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}

	/// <summary>
	/// 鉄筋一括配置ダイアログ(構造・非構造)の入力欄の配置と入力ﾁｪｯｸ。
	/// 入力欄は部材ごとのｸﾞﾙｰﾌﾟに4組ずつ並べ、TextBoxのTagで数値の種類を示します
	/// ("int":1以上の整数、"num":0より大きい数値、"num0":0以上の数値、"L2":L2または0より大きい数値)。
	/// </summary>
	internal static class BarInput
	{
		/// <summary>
		/// Diameter choices offered by every Bar combo; an init value passed to Bar is expected to
		/// be one of these.
		/// </summary>
		public static readonly string[] Bars = { "D10", "D13", "D16", "D19", "D22", "D25", "D29", "D32", "D35", "D38", "D41", "D51" };
		/// <summary>
		/// Steel grade choices offered by every Strength combo.
		/// </summary>
		public static readonly string[] Strengths = { "SD295", "SD295A", "SD295B", "SD345", "SD390", "SD490" };

		public static int NofChecked(params CheckBox[] chks)
		{
			int n = 0;
			foreach (CheckBox chk in chks) if (chk.Checked) n++;
			return n;
		}

		/// <summary>ﾁｪｯｸﾎﾞｯｸｽ付きのｸﾞﾙｰﾌﾟを作ります(rows行、初期は未ﾁｪｯｸで無効)。</summary>
		public static GroupBox Group(Form f, string name, int y, int rows, out CheckBox chk, string chkName, string text)
		{
			chk = new CheckBox();
			chk.AutoSize = true;
			chk.Location = new System.Drawing.Point(10, y);
			chk.Name = chkName;
			chk.Text = text;
			GroupBox g = new GroupBox();
			// The checkbox starts unchecked and the group disabled, so the two agree before any
			// CheckedChanged fires.
			g.Enabled = false;
			g.Location = new System.Drawing.Point(10, y + 20);
			g.Name = name;
			// Height is 20 for the caption plus 25 per row. Example: rows 3 gives 95.
			g.Size = new System.Drawing.Size(495, 20 + rows * 25);
			f.Controls.Add(chk);
			f.Controls.Add(g);
			return g;
		}

		private static void Place(GroupBox g, string name, string label, Control c)
		{
			// Each Place adds a label and a control, so half the control count is the next slot
			// index. Example: the fifth input (i = 4) goes to row 1, column 0, with the label at
			// (5,40) and the control at (67,40).
			int i = g.Controls.Count / 2;
			Label lbl = new Label();
			lbl.Location = new System.Drawing.Point(5 + (i % 4) * 122, 15 + (i / 4) * 25);
			// Drops the first three characters of the control name. Example: "txtWallPitchV" gives
			// "lblWallPitchV".
			lbl.Name = "lbl" + name.Substring(3);
			lbl.Size = new System.Drawing.Size(62, 20);
			lbl.Text = label;
			lbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			c.Location = new System.Drawing.Point(67 + (i % 4) * 122, 15 + (i / 4) * 25);
			c.Name = name;
			c.Size = new System.Drawing.Size(55, 20);
			g.Controls.Add(lbl);
			g.Controls.Add(c);
		}

		public static ComboBox Cbo(GroupBox g, string name, string label, string[] items, string init, bool editable = false)
		{
			ComboBox c = new ComboBox();
			// A non-editable combo only accepts items from its list; an editable one such as the
			// opening-length combo also takes typed text.
			if (!editable) c.DropDownStyle = ComboBoxStyle.DropDownList;
			c.Items.AddRange(items);
			Place(g, name, label, c);
			// Text is set after the items are added, so for a DropDownList it selects the matching
			// item.
			c.Text = init;
			return c;
		}

		public static ComboBox Bar(GroupBox g, string name, string label, string init)
		{
			return Cbo(g, name, label, Bars, init);
		}

		public static ComboBox Strength(GroupBox g, string name, string label, string init)
		{
			return Cbo(g, name, label, Strengths, init);
		}

		public static TextBox Txt(GroupBox g, string name, string label, string init, string kind)
		{
			TextBox t = new TextBox();
			// IME is turned off because these boxes take numbers.
			t.ImeMode = ImeMode.Off;
			t.Tag = kind;
			t.Text = init;
			Place(g, name, label, t);
			return t;
		}

		/// <summary>有効なｸﾞﾙｰﾌﾟの入力欄をﾁｪｯｸし、不備にはｴﾗｰｱｲｺﾝを出します。</summary>
		public static bool Check(ErrorProvider err, params GroupBox[] groups)
		{
			bool ok = true;
			foreach (GroupBox g in groups)
			{
				// Disabled groups are skipped entirely.
				if (!g.Enabled) continue;
				foreach (Control c in g.Controls)
				{
					// Labels are in the same collection, but they have no Tag and are not
					// ComboBoxes, so none of the rules below ever flags them.
					string s = c.Text.Trim();
					string kind = c.Tag as string;
					bool num = Information.IsNumeric(s);
					string msg = null;
					// An untagged ComboBox must not be empty. For tagged text, !num short-circuits
					// before Convert.ToSingle runs. Example for "int": "2.5" fails because 2.5 ≠
					// 2, and "0" fails because it is below 1.
					if (c is ComboBox && s == string.Empty && kind == null) msg = "選択して下さい。";
					else if (kind == "int" && (!num || Convert.ToSingle(s) < 1 || Convert.ToSingle(s) != (int)Convert.ToSingle(s))) msg = "1以上の整数を入力して下さい。";
					else if (kind == "num" && (!num || Convert.ToSingle(s) <= 0)) msg = "0より大きい数値を入力して下さい。";
					else if (kind == "num0" && (!num || Convert.ToSingle(s) < 0)) msg = "0以上の数値を入力して下さい。";
					else if (kind == "L2" && s != "L2" && (!num || Convert.ToSingle(s) <= 0)) msg = "L2または0より大きい数値を入力して下さい。";
					if (msg != null)
					{
						// Every invalid control gets its own icon; the loop goes on rather than
						// stopping at the first error.
						err.SetError(c, msg);
						ok = false;
					}
				}
			}
			return ok;
		}
	}
}
