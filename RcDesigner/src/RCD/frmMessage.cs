/*
 * A message dialog with a heading, a read-only scrolling text body and OK and Cancel buttons. The
 * caller sets Prompt, Message and, if needed, ShowCancelButton before showing it, then reads
 * Cancel afterwards; only OK sets Cancel to false.
 */
using System;
using System.Windows.Forms;

namespace RCD
{
	/// <summary>
	/// ﾒｯｾｰｼﾞ表示用ダイアログクラス(入力ﾁｪｯｸ結果・一括配置結果)。
	/// </summary>
	public class frmMessage : Form
	{
		private Label lblPrompt;
		private TextBox txtMessage;
		private Button btnOk;
		private Button btnCancel;

		/// <summary>
		/// Starts as true, so closing through the title bar or Esc counts as a cancel.
		/// </summary>
		private bool m_Cancel = true;
		private System.ComponentModel.IContainer components = null;

		#region ｺﾝｽﾄﾗｸﾀ
		public frmMessage()
		{
			InitializeComponent();
		}
		#endregion

		#region プロパティ
		/// <summary>ｷｬﾝｾﾙﾌﾗｸﾞ</summary>
		public bool Cancel
		{
			get { return m_Cancel; }
		}
		/// <summary>見出し</summary>
		public string Prompt
		{
			get { return lblPrompt.Text; }
			set { lblPrompt.Text = value; }
		}
		/// <summary>ﾒｯｾｰｼﾞ本文</summary>
		public string Message
		{
			get { return txtMessage.Text; }
			set { txtMessage.Text = value; }
		}
		/// <summary>ｷｬﾝｾﾙﾎﾞﾀﾝを表示するか</summary>
		public bool ShowCancelButton
		{
			// Hiding the button leaves Esc mapped to it as CancelButton.
			get { return btnCancel.Visible; }
			set { btnCancel.Visible = value; }
		}
		#endregion

		#region クリックイベントハンドラ
		private void frmMessage_Load(object sender, EventArgs e)
		{
			this.Text = Application.ProductName;
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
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
			this.lblPrompt = new System.Windows.Forms.Label();
			this.txtMessage = new System.Windows.Forms.TextBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// lblPrompt
			this.lblPrompt.AutoSize = true;
			this.lblPrompt.Location = new System.Drawing.Point(10, 10);
			this.lblPrompt.Name = "lblPrompt";
			// txtMessage
			this.txtMessage.Location = new System.Drawing.Point(10, 30);
			this.txtMessage.Multiline = true;
			this.txtMessage.Name = "txtMessage";
			this.txtMessage.ReadOnly = true;
			this.txtMessage.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtMessage.Size = new System.Drawing.Size(400, 200);
			this.txtMessage.TabIndex = 0;
			// btnOk
			this.btnOk.Location = new System.Drawing.Point(250, 240);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 1;
			this.btnOk.Text = "OK";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// btnCancel
			this.btnCancel.Location = new System.Drawing.Point(335, 240);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "ｷｬﾝｾﾙ";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// frmMessage
			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(420, 273);
			this.Controls.Add(this.lblPrompt);
			this.Controls.Add(this.txtMessage);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmMessage";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.frmMessage_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
