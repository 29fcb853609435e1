/*
 * A dialog that validates a license key against the serial code it is given and the product code.
 * When the check passes, it stores the key in Rcd.LicenseKey, records the key's expiration date
 * and closes with Cancel set to false. A key that fails leaves the dialog open with an error icon.
 */
using System;
using System.Windows.Forms;

namespace RCD
{
	/// <summary>
	/// ﾗｲｾﾝｽｷｰ入力用ダイアログクラス。
	/// 入力されたｷｰはSYRALIO.LicenseKey.CheckKeyで照合し、通った場合のみ有効期限を返します。
	/// </summary>
	public class frmLicenseKey : Form
	{
		private Label lblSerialCode;
		private TextBox txtSerialCode;
		private Label lblKey;
		private TextBox txtKey;
		private Button btnOk;
		private Button btnCancel;
		private ErrorProvider err;

		private bool m_Launched = false;
		/// <summary>
		/// Stays at MinValue unless a key passes the check.
		/// </summary>
		private DateTime m_ExpirationDate = DateTime.MinValue;
		private bool m_Cancel = true;
		private System.ComponentModel.IContainer components = null;

		#region ｺﾝｽﾄﾗｸﾀ
		public frmLicenseKey()
		{
			InitializeComponent();
		}
		#endregion

		#region プロパティ
		public bool Cancel { get { return m_Cancel; } }
		/// <summary>起動後(ﾒﾆｭｰ)から開かれたか</summary>
		public bool Launched { get { return m_Launched; } set { m_Launched = value; } }
		/// <summary>ｼﾘｱﾙｺｰﾄﾞ</summary>
		public string SerialCode { get { return txtSerialCode.Text; } set { txtSerialCode.Text = value; } }
		/// <summary>照合したｷｰの有効期限</summary>
		public DateTime ExpirationDate { get { return m_ExpirationDate; } }
		#endregion

		#region クリックイベントハンドラ
		private void frmLicenseKey_Load(object sender, EventArgs e)
		{
			this.Text = Application.ProductName + "：ﾗｲｾﾝｽｷｰ";
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			try
			{
				// Clears icons left by an earlier failed attempt before the new check runs.
				Rcd.ClearErrIcon(err, this);
				SYRALIO.LicenseKey lk = new SYRALIO.LicenseKey();
				lk.ProductsCode = Rcd.ProductsCode;
				lk.SerialCode = txtSerialCode.Text;
				if (!lk.CheckKey(txtKey.Text))
				{
					err.SetError(txtKey, "ﾗｲｾﾝｽｷｰが正しくありません。");
					return;
				}
				// The date and the stored key are set only after CheckKey succeeds, so a rejected
				// key leaves both unchanged.
				m_ExpirationDate = lk.ExpirationDate;
				Rcd.LicenseKey = txtKey.Text;
				m_Cancel = false;
				this.Close();
			}
			catch (Exception ex)
			{
				// Any exception keeps the dialog open with Cancel still true.
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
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
			this.lblSerialCode = new System.Windows.Forms.Label();
			this.txtSerialCode = new System.Windows.Forms.TextBox();
			this.lblKey = new System.Windows.Forms.Label();
			this.txtKey = new System.Windows.Forms.TextBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.err = new System.Windows.Forms.ErrorProvider(this.components);
			this.SuspendLayout();
			// lblSerialCode
			this.lblSerialCode.Location = new System.Drawing.Point(10, 10);
			this.lblSerialCode.Name = "lblSerialCode";
			this.lblSerialCode.Size = new System.Drawing.Size(90, 20);
			this.lblSerialCode.Text = "ｼﾘｱﾙｺｰﾄﾞ:";
			// txtSerialCode
			this.txtSerialCode.Location = new System.Drawing.Point(105, 10);
			this.txtSerialCode.Name = "txtSerialCode";
			this.txtSerialCode.ReadOnly = true;
			this.txtSerialCode.Size = new System.Drawing.Size(260, 19);
			// lblKey
			this.lblKey.Location = new System.Drawing.Point(10, 35);
			this.lblKey.Name = "lblKey";
			this.lblKey.Size = new System.Drawing.Size(90, 20);
			this.lblKey.Text = "ﾗｲｾﾝｽｷｰ:";
			// txtKey
			this.txtKey.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtKey.Location = new System.Drawing.Point(105, 35);
			this.txtKey.Name = "txtKey";
			this.txtKey.Size = new System.Drawing.Size(260, 19);
			this.txtKey.TabIndex = 0;
			// btnOk
			this.btnOk.Location = new System.Drawing.Point(210, 65);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 1;
			this.btnOk.Text = "OK";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// btnCancel
			this.btnCancel.Location = new System.Drawing.Point(290, 65);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "ｷｬﾝｾﾙ";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// frmLicenseKey
			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(375, 98);
			this.Controls.Add(this.lblSerialCode);
			this.Controls.Add(this.txtSerialCode);
			this.Controls.Add(this.lblKey);
			this.Controls.Add(this.txtKey);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmLicenseKey";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.frmLicenseKey_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
