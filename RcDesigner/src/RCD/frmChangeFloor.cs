/*
 * Modal dialog for choosing a new floor for the part named in its title. The constructor fills a
 * drop-down list from the model's floors, the caller presets and later reads Floor, and Cancel
 * tells whether OK was pressed.
 */
using System;
using System.Windows.Forms;

namespace RCD
{
	/// <summary>
	/// 部材の階変更用ダイアログクラス。
	/// </summary>
	public class frmChangeFloor : Form
	{
		private Label lblFloor;
		private ComboBox cboFloor;
		private Button btnOk;
		private Button btnCancel;

		private Rcd m_Rcd = null;
		private string m_Part = string.Empty;
		/// <summary>
		/// Starts true, so closing the dialog with the title bar instead of OK reports a cancel.
		/// </summary>
		private bool m_Cancel = true;
		private System.ComponentModel.IContainer components = null;

		#region ｺﾝｽﾄﾗｸﾀ
		public frmChangeFloor(Rcd rcd, string part)
		{
			InitializeComponent();
			m_Rcd = rcd;
			m_Part = part;
			// Floors are listed highest first. Set Floor only after construction, because the
			// drop-down list accepts only values already loaded here.
			cboFloor.Items.AddRange(m_Rcd.GetFloorList(SortOrder.Descending).ToArray());
		}
		#endregion

		#region プロパティ
		public bool Cancel
		{
			get { return m_Cancel; }
		}
		/// <summary>階</summary>
		public string Floor
		{
			get { return cboFloor.Text; }
			set { cboFloor.Text = value; }
		}
		#endregion

		#region クリックイベントハンドラ
		private void frmChangeFloor_Load(object sender, EventArgs e)
		{
			this.Text = Application.ProductName + "：" + m_Part + "の階変更";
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
			this.lblFloor = new System.Windows.Forms.Label();
			this.cboFloor = new System.Windows.Forms.ComboBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// lblFloor
			this.lblFloor.Location = new System.Drawing.Point(10, 15);
			this.lblFloor.Name = "lblFloor";
			this.lblFloor.Size = new System.Drawing.Size(40, 20);
			this.lblFloor.Text = "階:";
			// cboFloor
			this.cboFloor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFloor.Location = new System.Drawing.Point(55, 15);
			this.cboFloor.Name = "cboFloor";
			this.cboFloor.Size = new System.Drawing.Size(100, 20);
			this.cboFloor.TabIndex = 0;
			// btnOk
			this.btnOk.Location = new System.Drawing.Point(10, 50);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 1;
			this.btnOk.Text = "OK";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// btnCancel
			this.btnCancel.Location = new System.Drawing.Point(90, 50);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "ｷｬﾝｾﾙ";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// frmChangeFloor
			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(175, 83);
			this.Controls.Add(this.lblFloor);
			this.Controls.Add(this.cboFloor);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmChangeFloor";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.frmChangeFloor_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
