/*
 * About box: Load sets the title and fills the two labels with the product name plus Rcd.Edition
 * and with "Version " plus the product version. The single OK button is both AcceptButton and
 * CancelButton, so Enter, Esc and a click all close it.
 */
using System;
using System.Windows.Forms;

namespace RCD
{
	/// <summary>
	/// ﾊﾞｰｼﾞｮﾝ情報表示用ダイアログクラス。
	/// </summary>
	public class frmVersion : Form
	{
		private Label lblProduct;
		private Label lblVersion;
		private Button btnOk;

		private System.ComponentModel.IContainer components = null;

		#region ｺﾝｽﾄﾗｸﾀ
		public frmVersion()
		{
			InitializeComponent();
		}
		#endregion

		#region クリックイベントハンドラ
		private void frmVersion_Load(object sender, EventArgs e)
		{
			this.Text = Application.ProductName + "：ﾊﾞｰｼﾞｮﾝ情報";
			lblProduct.Text = Application.ProductName + " (" + Rcd.Edition + ")";
			lblVersion.Text = "Version " + Application.ProductVersion;
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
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
			this.lblProduct = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.btnOk = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// lblProduct
			this.lblProduct.AutoSize = true;
			this.lblProduct.Location = new System.Drawing.Point(20, 20);
			this.lblProduct.Name = "lblProduct";
			// lblVersion
			this.lblVersion.AutoSize = true;
			this.lblVersion.Location = new System.Drawing.Point(20, 45);
			this.lblVersion.Name = "lblVersion";
			// btnOk
			this.btnOk.Location = new System.Drawing.Point(185, 80);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 0;
			this.btnOk.Text = "OK";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// frmVersion
			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnOk;
			this.ClientSize = new System.Drawing.Size(270, 113);
			this.Controls.Add(this.lblProduct);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.btnOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmVersion";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.frmVersion_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
