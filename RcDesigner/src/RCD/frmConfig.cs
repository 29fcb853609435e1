/*
 * Modal settings dialog with six text fields and an output-CAD choice. The caller fills the
 * properties, shows the form, then reads them back only when Cancel is false. The CAD list holds
 * the names of SYRALIO.CadEnum, and the small button next to the job folder opens a folder browser
 * whose choice is written into that text box.
 */
using System;
using System.Windows.Forms;

namespace RCD
{
	/// <summary>
	/// 初期設定(Config.xml)用ダイアログクラス。
	/// </summary>
	public class frmConfig : Form
	{
		private TextBox txtCompany;
		private TextBox txtAddress;
		private TextBox txtPhone;
		private TextBox txtUrl;
		private TextBox txtUser;
		private TextBox txtJobFolder;
		private Button btnJobFolder;
		private ComboBox cboCad;
		private Button btnOk;
		private Button btnCancel;
		private FolderBrowserDialog fbd;

		/// <summary>
		/// Stays true unless OK is clicked, so closing the window any other way counts as a cancel.
		/// </summary>
		private bool m_Cancel = true;
		private System.ComponentModel.IContainer components = null;

		#region ｺﾝｽﾄﾗｸﾀ
		public frmConfig()
		{
			InitializeComponent();
			// The list holds enum names, so Cad returns a name that can be parsed back into
			// CadEnum, and setting Cad to a value outside these names selects nothing.
			cboCad.Items.AddRange(Enum.GetNames(typeof(SYRALIO.CadEnum)));
		}
		#endregion

		#region プロパティ
		public bool Cancel { get { return m_Cancel; } }
		/// <summary>会社名</summary>
		public string Company { get { return txtCompany.Text; } set { txtCompany.Text = value; } }
		/// <summary>住所</summary>
		public string Address { get { return txtAddress.Text; } set { txtAddress.Text = value; } }
		/// <summary>電話番号</summary>
		public string Phone { get { return txtPhone.Text; } set { txtPhone.Text = value; } }
		/// <summary>URL</summary>
		public string Url { get { return txtUrl.Text; } set { txtUrl.Text = value; } }
		/// <summary>使用者名</summary>
		public string User { get { return txtUser.Text; } set { txtUser.Text = value; } }
		/// <summary>ｼﾞｮﾌﾞﾌｫﾙﾀﾞ</summary>
		public string JobFolder { get { return txtJobFolder.Text; } set { txtJobFolder.Text = value; } }
		/// <summary>出力CAD(CadEnumの名前)</summary>
		public string Cad { get { return cboCad.Text; } set { cboCad.Text = value; } }
		#endregion

		#region クリックイベントハンドラ
		private void frmConfig_Load(object sender, EventArgs e)
		{
			this.Text = Application.ProductName + "：初期設定";
		}

		private void btnJobFolder_Click(object sender, EventArgs e)
		{
			fbd.Description = "ｼﾞｮﾌﾞﾌｫﾙﾀﾞを指定して下さい。";
			// A folder that does not exist is not passed to the browser, which then keeps whatever
			// path it already had.
			if (System.IO.Directory.Exists(txtJobFolder.Text)) fbd.SelectedPath = txtJobFolder.Text;
			if (fbd.ShowDialog() == DialogResult.OK) txtJobFolder.Text = fbd.SelectedPath;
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
		/// <summary>
		/// Places one label and one input per row, 25 pixels apart. For example, row 5 puts the job
		/// folder at y = 10 + 5 × 25 = 135. TabIndex = row gives rows 0 to 6 the tab stops that
		/// come before the browse, OK and cancel buttons at 7 to 9.
		/// </summary>
		private void AddRow(string text, Control c, string name, int row)
		{
			Label lbl = new Label();
			lbl.Location = new System.Drawing.Point(10, 10 + row * 25);
			lbl.Name = "lbl" + name;
			lbl.Size = new System.Drawing.Size(90, 20);
			lbl.Text = text;
			c.Location = new System.Drawing.Point(105, 10 + row * 25);
			c.Name = name;
			c.Size = new System.Drawing.Size(260, 19);
			c.TabIndex = row;
			this.Controls.Add(lbl);
			this.Controls.Add(c);
		}

		/// <summary>
		/// After AddRow, the job folder box is narrowed to 230, so it ends at x = 335 and the
		/// 25-wide browse button at x = 340 fits inside the 365 edge of the rows.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtCompany = new System.Windows.Forms.TextBox();
			this.txtAddress = new System.Windows.Forms.TextBox();
			this.txtPhone = new System.Windows.Forms.TextBox();
			this.txtUrl = new System.Windows.Forms.TextBox();
			this.txtUser = new System.Windows.Forms.TextBox();
			this.txtJobFolder = new System.Windows.Forms.TextBox();
			this.btnJobFolder = new System.Windows.Forms.Button();
			this.cboCad = new System.Windows.Forms.ComboBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.fbd = new System.Windows.Forms.FolderBrowserDialog();
			this.SuspendLayout();
			// rows
			AddRow("会社名:", this.txtCompany, "txtCompany", 0);
			AddRow("住所:", this.txtAddress, "txtAddress", 1);
			AddRow("電話番号:", this.txtPhone, "txtPhone", 2);
			AddRow("URL:", this.txtUrl, "txtUrl", 3);
			AddRow("使用者名:", this.txtUser, "txtUser", 4);
			AddRow("ｼﾞｮﾌﾞﾌｫﾙﾀﾞ:", this.txtJobFolder, "txtJobFolder", 5);
			AddRow("出力CAD:", this.cboCad, "cboCad", 6);
			this.txtJobFolder.Size = new System.Drawing.Size(230, 19);
			this.cboCad.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboCad.Size = new System.Drawing.Size(130, 20);
			// btnJobFolder
			this.btnJobFolder.Location = new System.Drawing.Point(340, 134);
			this.btnJobFolder.Name = "btnJobFolder";
			this.btnJobFolder.Size = new System.Drawing.Size(25, 21);
			this.btnJobFolder.TabIndex = 7;
			this.btnJobFolder.Text = "...";
			this.btnJobFolder.Click += new System.EventHandler(this.btnJobFolder_Click);
			// btnOk
			this.btnOk.Location = new System.Drawing.Point(210, 190);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 8;
			this.btnOk.Text = "OK";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// btnCancel
			this.btnCancel.Location = new System.Drawing.Point(290, 190);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 9;
			this.btnCancel.Text = "ｷｬﾝｾﾙ";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// frmConfig
			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(375, 223);
			this.Controls.Add(this.btnJobFolder);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmConfig";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Load += new System.EventHandler(this.frmConfig_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
