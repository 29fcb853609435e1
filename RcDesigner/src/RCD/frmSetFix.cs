/*
 * Dialog that collects a *.Fix.xml file path and four member check boxes (柱, 梁, 壁, ｽﾗﾌﾞ), all
 * checked at start. The caller reads Cancel, FileName and SetColumn/SetBeam/SetWall/SetSlab after
 * it closes. The constructor preselects Rcd.RecentFixFile, or else Default.Fix.xml in the job
 * folder, when that file exists. The "..." button browses from the job folder, and OK closes the
 * dialog only when the path names an existing file.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace RCD
{
	/// <summary>
	/// 定着一括設定用ダイアログクラス。定着ﾌｧｲﾙ(*.Fix.xml)と対象部材を選択します。
	/// </summary>
	public class frmSetFix : Form
	{
		private Label lblFileName;
		private TextBox txtFileName;
		private Button btnFileName;
		private CheckBox chkColumn;
		private CheckBox chkBeam;
		private CheckBox chkWall;
		private CheckBox chkSlab;
		private Button btnOk;
		private Button btnCancel;
		private OpenFileDialog ofd;
		private ErrorProvider err;

		private Rcd m_Rcd = null;
		/// <summary>
		/// Starts true, so closing without OK, whether by Esc, the cancel button or the title bar,
		/// leaves Cancel true.
		/// </summary>
		private bool m_Cancel = true;
		private System.ComponentModel.IContainer components = null;

		#region ｺﾝｽﾄﾗｸﾀ
		public frmSetFix(Rcd rcd)
		{
			InitializeComponent();
			// m_Rcd must be stored before the lookup below, which reads RecentFixFile and
			// JobFolder from it. If neither file exists the box stays empty.
			m_Rcd = rcd;
			// 最近扱った定着ﾌｧｲﾙ、無ければｼﾞｮﾌﾞﾌｫﾙﾀﾞのﾃﾞﾌｫﾙﾄ定着ﾌｧｲﾙ
			if (File.Exists(m_Rcd.RecentFixFile)) txtFileName.Text = m_Rcd.RecentFixFile;
			else if (File.Exists(m_Rcd.JobFolder + "\\Default.Fix.xml")) txtFileName.Text = m_Rcd.JobFolder + "\\Default.Fix.xml";
		}
		#endregion

		#region プロパティ
		public bool Cancel { get { return m_Cancel; } }
		/// <summary>定着ﾌｧｲﾙ</summary>
		public string FileName { get { return txtFileName.Text; } }
		public bool SetColumn { get { return chkColumn.Checked; } }
		public bool SetBeam { get { return chkBeam.Checked; } }
		public bool SetWall { get { return chkWall.Checked; } }
		public bool SetSlab { get { return chkSlab.Checked; } }
		#endregion

		#region クリックイベントハンドラ
		private void frmSetFix_Load(object sender, EventArgs e)
		{
			this.Text = Application.ProductName + "：定着設定";
		}

		private void btnFileName_Click(object sender, EventArgs e)
		{
			if (Directory.Exists(m_Rcd.JobFolder)) ofd.InitialDirectory = m_Rcd.JobFolder;
			ofd.Filter = "定着ﾌｧｲﾙ (*.Fix.xml)|*.Fix.xml";
			if (ofd.ShowDialog() == DialogResult.OK) txtFileName.Text = ofd.FileName;
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			Rcd.ClearErrIcon(err, this);
			// The text box is read-only, so the path comes only from the constructor or the file
			// dialog. An empty path fails File.Exists, puts the error mark on the "..." button and
			// keeps the dialog open.
			if (!File.Exists(txtFileName.Text))
			{
				err.SetError(btnFileName, "定着ﾌｧｲﾙを選択して下さい。");
				return;
			}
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
		/// <summary>
		/// Places a box on the row at y = 40 at the given x and adds it to Controls itself, because
		/// the form's own Controls.Add list in InitializeComponent leaves out the four boxes.
		/// </summary>
		private void AddCheck(CheckBox chk, string name, string text, int x)
		{
			chk.AutoSize = true;
			chk.Checked = true;
			chk.Location = new System.Drawing.Point(x, 40);
			chk.Name = name;
			chk.Text = text;
			this.Controls.Add(chk);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblFileName = new System.Windows.Forms.Label();
			this.txtFileName = new System.Windows.Forms.TextBox();
			this.btnFileName = new System.Windows.Forms.Button();
			this.chkColumn = new System.Windows.Forms.CheckBox();
			this.chkBeam = new System.Windows.Forms.CheckBox();
			this.chkWall = new System.Windows.Forms.CheckBox();
			this.chkSlab = new System.Windows.Forms.CheckBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.ofd = new System.Windows.Forms.OpenFileDialog();
			this.err = new System.Windows.Forms.ErrorProvider(this.components);
			this.SuspendLayout();
			// lblFileName
			this.lblFileName.Location = new System.Drawing.Point(10, 10);
			this.lblFileName.Name = "lblFileName";
			this.lblFileName.Size = new System.Drawing.Size(70, 20);
			this.lblFileName.Text = "定着ﾌｧｲﾙ:";
			// txtFileName
			this.txtFileName.Location = new System.Drawing.Point(85, 10);
			this.txtFileName.Name = "txtFileName";
			this.txtFileName.ReadOnly = true;
			this.txtFileName.Size = new System.Drawing.Size(250, 19);
			// btnFileName
			this.btnFileName.Location = new System.Drawing.Point(340, 9);
			this.btnFileName.Name = "btnFileName";
			this.btnFileName.Size = new System.Drawing.Size(25, 21);
			this.btnFileName.TabIndex = 0;
			this.btnFileName.Text = "...";
			this.btnFileName.Click += new System.EventHandler(this.btnFileName_Click);
			// checks
			AddCheck(this.chkColumn, "chkColumn", "柱", 85);
			AddCheck(this.chkBeam, "chkBeam", "梁", 145);
			AddCheck(this.chkWall, "chkWall", "壁", 205);
			AddCheck(this.chkSlab, "chkSlab", "ｽﾗﾌﾞ", 265);
			// btnOk
			this.btnOk.Location = new System.Drawing.Point(210, 70);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 5;
			this.btnOk.Text = "OK";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// btnCancel
			this.btnCancel.Location = new System.Drawing.Point(290, 70);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "ｷｬﾝｾﾙ";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// frmSetFix
			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(375, 103);
			this.Controls.Add(this.lblFileName);
			this.Controls.Add(this.txtFileName);
			this.Controls.Add(this.btnFileName);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSetFix";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Load += new System.EventHandler(this.frmSetFix_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
