/*
 * Modeless progress window: the caller shows it, sets the progress range, value and Status while
 * working, and polls Cancel between steps. The Cancel button only sets m_Cancel, and the Cancel
 * getter returns that flag and resets it, so several clicks before one read count once.
 */
using System;
using System.Windows.Forms;

namespace RCD
{
	/// <summary>
	/// 処理中表示用ダイアログクラス(ﾌﾟﾛｸﾞﾚｽﾊﾞｰ付き、ﾓｰﾄﾞﾚｽで使用)。
	/// </summary>
	public class frmWaiting : Form
	{
		private Label lblStatus;
		private ProgressBar pgb;
		private Button btnCancel;

		private bool m_Cancel = false;
		private System.ComponentModel.IContainer components = null;

		#region ｺﾝｽﾄﾗｸﾀ
		public frmWaiting()
		{
			InitializeComponent();
		}
		#endregion

		#region プロパティ
		/// <summary>
		/// ｷｬﾝｾﾙﾎﾞﾀﾝが押されたか。読むと戻るので、中止を取り止めた後は次に押されるまでfalse。
		/// </summary>
		public bool Cancel
		{
			get
			{
				bool b = m_Cancel;
				m_Cancel = false;
				return b;
			}
		}
		public bool ShowCancelButton
		{
			get { return btnCancel.Visible; }
			set { btnCancel.Visible = value; }
		}
		public int PgbMin
		{
			get { return pgb.Minimum; }
			set { pgb.Minimum = value; }
		}
		public int PgbMax
		{
			get { return pgb.Maximum; }
			set { pgb.Maximum = value; }
		}
		/// <summary>
		/// ProgressBar.Value throws ArgumentOutOfRangeException outside Minimum..Maximum, so set
		/// PgbMin and PgbMax first; with a range of 0..100, a value of 150 throws.
		/// </summary>
		public int PgbValue
		{
			get { return pgb.Value; }
			set { pgb.Value = value; }
		}
		public string Status
		{
			get { return lblStatus.Text; }
			set { lblStatus.Text = value; }
		}
		#endregion

		#region クリックイベントハンドラ
		private void frmWaiting_Load(object sender, EventArgs e)
		{
			this.Text = Application.ProductName;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			m_Cancel = true;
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
			this.lblStatus = new System.Windows.Forms.Label();
			this.pgb = new System.Windows.Forms.ProgressBar();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// lblStatus
			this.lblStatus.AutoSize = true;
			this.lblStatus.Location = new System.Drawing.Point(10, 10);
			this.lblStatus.Name = "lblStatus";
			// pgb
			this.pgb.Location = new System.Drawing.Point(10, 30);
			this.pgb.Name = "pgb";
			this.pgb.Size = new System.Drawing.Size(300, 20);
			// btnCancel
			this.btnCancel.Location = new System.Drawing.Point(235, 60);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 0;
			this.btnCancel.Text = "ｷｬﾝｾﾙ";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// frmWaiting
			this.ClientSize = new System.Drawing.Size(320, 93);
			this.ControlBox = false;
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.pgb);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "frmWaiting";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.frmWaiting_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
