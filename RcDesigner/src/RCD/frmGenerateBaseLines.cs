/*
 * A dialog that collects an X spacing, a Y spacing and comma-separated gridline names for each
 * direction. OK validates all four boxes and closes only when every one passes. The caller then
 * checks Cancel and reads XPitch, YPitch and the name arrays.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace RCD
{
	/// <summary>
	/// 通り芯一括作成用ダイアログクラス。
	/// 各方向のｽﾊﾟﾝ(mm)と、ｶﾝﾏ区切りの通り芯名称(1本に1つ)を入力します。
	/// </summary>
	public class frmGenerateBaseLines : Form
	{
		private Label lblPrompt;
		private Label lblXPitch;
		private TextBox txtXPitch;
		private Label lblXNames;
		private TextBox txtXNames;
		private Label lblYPitch;
		private TextBox txtYPitch;
		private Label lblYNames;
		private TextBox txtYNames;
		private Button btnOk;
		private Button btnCancel;
		private ErrorProvider err;

		private Rcd m_Rcd = null;
		/// <summary>
		/// Starts as true, so closing the window by any route other than a successful OK reports a
		/// cancel.
		/// </summary>
		private bool m_Cancel = true;
		private System.ComponentModel.IContainer components = null;

		#region ｺﾝｽﾄﾗｸﾀ
		public frmGenerateBaseLines(Rcd rcd)
		{
			InitializeComponent();
			m_Rcd = rcd;
		}
		#endregion

		#region プロパティ
		public bool Cancel
		{
			get { return m_Cancel; }
		}
		/// <summary>X方向ｽﾊﾟﾝ(mm)</summary>
		public float XPitch
		{
			// Convert.ToSingle throws on non-numeric text, so read this only after Cancel is
			// false.
			get { return Convert.ToSingle(txtXPitch.Text); }
		}
		/// <summary>Y方向ｽﾊﾟﾝ(mm)</summary>
		public float YPitch
		{
			get { return Convert.ToSingle(txtYPitch.Text); }
		}
		/// <summary>X方向通り芯名称</summary>
		public string[] XNameArray
		{
			get { return GetNames(txtXNames.Text); }
		}
		/// <summary>Y方向通り芯名称</summary>
		public string[] YNameArray
		{
			get { return GetNames(txtYNames.Text); }
		}
		#endregion

		#region メソッド
		/// <summary>
		/// Splits on commas and drops blank items after trimming; for example " X1, ,X2," gives
		/// ["X1","X2"].
		/// </summary>
		private static string[] GetNames(string text)
		{
			List<string> names = new List<string>();
			foreach (string s in text.Split(','))
			{
				if (s.Trim() != string.Empty) names.Add(s.Trim());
			}
			return names.ToArray();
		}
		#endregion

		#region クリックイベントハンドラ
		private void frmGenerateBaseLines_Load(object sender, EventArgs e)
		{
			this.Text = Application.ProductName + "：通り芯作成";
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			Rcd.ClearErrIcon(err, this);
			bool ok = true;
			// Every box is checked before returning, so all invalid inputs are marked with error
			// icons at once.
			foreach (TextBox t in new TextBox[] { txtXPitch, txtYPitch })
			{
				// IsNumeric is checked first so that Convert.ToSingle runs only on numeric text;
				// zero and negative spacings are rejected.
				if (!Information.IsNumeric(t.Text) || Convert.ToSingle(t.Text) <= 0)
				{
					err.SetError(t, "0より大きい数値を入力して下さい。");
					ok = false;
				}
			}
			foreach (TextBox t in new TextBox[] { txtXNames, txtYNames })
			{
				if (GetNames(t.Text).Length == 0)
				{
					err.SetError(t, "通り芯名称をｶﾝﾏ区切りで入力して下さい。");
					ok = false;
				}
			}
			// On failure the form stays open and Cancel remains true.
			if (!ok) return;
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
		private void AddRow(Label lbl, string name, string text, TextBox txt, int y, int width)
		{
			lbl.Location = new System.Drawing.Point(10, y);
			lbl.Name = "lbl" + name;
			lbl.Size = new System.Drawing.Size(110, 20);
			lbl.Text = text;
			txt.ImeMode = System.Windows.Forms.ImeMode.Off;
			txt.Location = new System.Drawing.Point(125, y);
			txt.Name = "txt" + name;
			txt.Size = new System.Drawing.Size(width, 19);
			// The tab order follows the vertical position, because y also serves as the TabIndex.
			txt.TabIndex = y;
			this.Controls.Add(lbl);
			this.Controls.Add(txt);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblPrompt = new System.Windows.Forms.Label();
			this.lblXPitch = new System.Windows.Forms.Label();
			this.txtXPitch = new System.Windows.Forms.TextBox();
			this.lblXNames = new System.Windows.Forms.Label();
			this.txtXNames = new System.Windows.Forms.TextBox();
			this.lblYPitch = new System.Windows.Forms.Label();
			this.txtYPitch = new System.Windows.Forms.TextBox();
			this.lblYNames = new System.Windows.Forms.Label();
			this.txtYNames = new System.Windows.Forms.TextBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.err = new System.Windows.Forms.ErrorProvider(this.components);
			this.SuspendLayout();
			// lblPrompt
			this.lblPrompt.AutoSize = true;
			this.lblPrompt.Location = new System.Drawing.Point(10, 10);
			this.lblPrompt.Name = "lblPrompt";
			this.lblPrompt.Text = "ｽﾊﾟﾝ(mm)と通り芯名称(ｶﾝﾏ区切り)を入力して下さい。";
			this.Controls.Add(this.lblPrompt);
			// rows
			AddRow(this.lblXPitch, "XPitch", "X方向ｽﾊﾟﾝ(mm):", this.txtXPitch, 35, 80);
			AddRow(this.lblXNames, "XNames", "X方向通り芯名称:", this.txtXNames, 60, 200);
			AddRow(this.lblYPitch, "YPitch", "Y方向ｽﾊﾟﾝ(mm):", this.txtYPitch, 85, 80);
			AddRow(this.lblYNames, "YNames", "Y方向通り芯名称:", this.txtYNames, 110, 200);
			this.txtXNames.Text = "X1,X2,X3";
			this.txtYNames.Text = "Y1,Y2,Y3";
			// btnOk
			this.btnOk.Location = new System.Drawing.Point(170, 140);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 200;
			this.btnOk.Text = "OK";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// btnCancel
			this.btnCancel.Location = new System.Drawing.Point(250, 140);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 201;
			this.btnCancel.Text = "ｷｬﾝｾﾙ";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// frmGenerateBaseLines
			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(335, 173);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmGenerateBaseLines";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.frmGenerateBaseLines_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
