/*
 * Dialog that collects an X and Y distance in millimetres, and optionally a base line name, and
 * reports through Cancel whether the user confirmed. The caller sets Prompt, the enabled state of
 * each axis and the name field's visibility, shows the form, then reads Cancel before X, Y and
 * BaseLineName; Cancel is cleared only by OK with numeric text in every enabled box.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace RCD
{
	/// <summary>
	/// 移動・複写距離入力用ダイアログクラス。
	/// </summary>
	public class frmDistance : Form
	{
		private Label lblPrompt;
		private Label lblX;
		private TextBox txtX;
		private Label lblY;
		private TextBox txtY;
		private Label lblBaseLineName;
		private TextBox txtBaseLineName;
		private Button btnOk;
		private Button btnCancel;
		private ErrorProvider err;

		/// <summary>
		/// Starts true, so closing by the title bar or by Esc (the CancelButton) leaves the dialog
		/// reported as cancelled.
		/// </summary>
		private bool m_Cancel = true;
		private System.ComponentModel.IContainer components = null;

		#region ｺﾝｽﾄﾗｸﾀ
		public frmDistance()
		{
			InitializeComponent();
		}
		#endregion

		#region プロパティ
		public bool Cancel
		{
			get { return m_Cancel; }
		}
		public string Prompt
		{
			get { return lblPrompt.Text; }
			set { lblPrompt.Text = value; }
		}
		/// <summary>X方向距離(mm)</summary>
		public float X
		{
			// Non-numeric text reads as 0, so a disabled box holding other text still yields 0
			// instead of throwing.
			get { return Information.IsNumeric(txtX.Text) ? Convert.ToSingle(txtX.Text) : 0; }
			set { txtX.Text = value.ToString(); }
		}
		/// <summary>Y方向距離(mm)</summary>
		public float Y
		{
			get { return Information.IsNumeric(txtY.Text) ? Convert.ToSingle(txtY.Text) : 0; }
			set { txtY.Text = value.ToString(); }
		}
		public bool XEnabled
		{
			get { return txtX.Enabled; }
			set { txtX.Enabled = value; }
		}
		public bool YEnabled
		{
			get { return txtY.Enabled; }
			set { txtY.Enabled = value; }
		}
		/// <summary>通り芯名称</summary>
		public string BaseLineName
		{
			get { return txtBaseLineName.Text; }
			set { txtBaseLineName.Text = value; }
		}
		public bool ShowBaseLineName
		{
			get { return txtBaseLineName.Visible; }
			set { txtBaseLineName.Visible = value; lblBaseLineName.Visible = value; }
		}
		#endregion

		#region クリックイベントハンドラ
		private void btnOk_Click(object sender, EventArgs e)
		{
			Rcd.ClearErrIcon(err, this);
			bool ok = true;
			// Disabled boxes are skipped, so an axis the caller locked never blocks OK.
			foreach (TextBox t in new TextBox[] { txtX, txtY })
			{
				if (t.Enabled && !Information.IsNumeric(t.Text))
				{
					err.SetError(t, "数値を入力して下さい。");
					ok = false;
				}
			}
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
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblPrompt = new System.Windows.Forms.Label();
			this.lblX = new System.Windows.Forms.Label();
			this.txtX = new System.Windows.Forms.TextBox();
			this.lblY = new System.Windows.Forms.Label();
			this.txtY = new System.Windows.Forms.TextBox();
			this.lblBaseLineName = new System.Windows.Forms.Label();
			this.txtBaseLineName = new System.Windows.Forms.TextBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.err = new System.Windows.Forms.ErrorProvider(this.components);
			this.SuspendLayout();
			// lblPrompt
			this.lblPrompt.AutoSize = true;
			this.lblPrompt.Location = new System.Drawing.Point(10, 10);
			this.lblPrompt.Name = "lblPrompt";
			// lblX
			this.lblX.Location = new System.Drawing.Point(10, 35);
			this.lblX.Name = "lblX";
			this.lblX.Size = new System.Drawing.Size(80, 20);
			this.lblX.Text = "X方向(mm):";
			// txtX
			this.txtX.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtX.Location = new System.Drawing.Point(95, 35);
			this.txtX.Name = "txtX";
			this.txtX.Size = new System.Drawing.Size(80, 19);
			this.txtX.TabIndex = 0;
			this.txtX.Text = "0";
			// lblY
			this.lblY.Location = new System.Drawing.Point(10, 60);
			this.lblY.Name = "lblY";
			this.lblY.Size = new System.Drawing.Size(80, 20);
			this.lblY.Text = "Y方向(mm):";
			// txtY
			this.txtY.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtY.Location = new System.Drawing.Point(95, 60);
			this.txtY.Name = "txtY";
			this.txtY.Size = new System.Drawing.Size(80, 19);
			this.txtY.TabIndex = 1;
			this.txtY.Text = "0";
			// lblBaseLineName
			this.lblBaseLineName.Location = new System.Drawing.Point(10, 85);
			this.lblBaseLineName.Name = "lblBaseLineName";
			this.lblBaseLineName.Size = new System.Drawing.Size(80, 20);
			this.lblBaseLineName.Text = "通り芯名称:";
			this.lblBaseLineName.Visible = false;
			// txtBaseLineName
			this.txtBaseLineName.Location = new System.Drawing.Point(95, 85);
			this.txtBaseLineName.Name = "txtBaseLineName";
			this.txtBaseLineName.Size = new System.Drawing.Size(80, 19);
			this.txtBaseLineName.TabIndex = 2;
			this.txtBaseLineName.Visible = false;
			// btnOk
			this.btnOk.Location = new System.Drawing.Point(110, 115);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 3;
			this.btnOk.Text = "OK";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// btnCancel
			this.btnCancel.Location = new System.Drawing.Point(190, 115);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "ｷｬﾝｾﾙ";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// frmDistance
			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(275, 148);
			this.Controls.Add(this.lblPrompt);
			this.Controls.Add(this.lblX);
			this.Controls.Add(this.txtX);
			this.Controls.Add(this.lblY);
			this.Controls.Add(this.txtY);
			this.Controls.Add(this.lblBaseLineName);
			this.Controls.Add(this.txtBaseLineName);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDistance";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
