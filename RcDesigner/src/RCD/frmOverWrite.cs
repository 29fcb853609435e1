/*
 * A dialog asking whether to overwrite an existing file, with yes, no, yes to all, no to all and
 * cancel as the choices. Each button carries its OverWriteEnum value in Tag, and one shared click
 * handler copies that value to Result and closes. The caller reads Result after the dialog closes.
 */
using System;
using System.Windows.Forms;

namespace RCD
{
	/// <summary>
	/// 上書き確認の結果。
	/// </summary>
	public enum OverWriteEnum
	{
		Yes,
		No,
		AllYes,
		AllNo,
		Cancel
	}

	/// <summary>
	/// ﾌｧｲﾙ上書き確認用ダイアログクラス。
	/// </summary>
	public class frmOverWrite : Form
	{
		private Label lblPrompt;
		private Button btnYes;
		private Button btnNo;
		private Button btnAllYes;
		private Button btnAllNo;
		private Button btnCancel;

		/// <summary>
		/// Starts at Cancel, so closing the window without pressing a button reports Cancel.
		/// </summary>
		private OverWriteEnum m_Result = OverWriteEnum.Cancel;
		private System.ComponentModel.IContainer components = null;

		#region ｺﾝｽﾄﾗｸﾀ
		public frmOverWrite(string fileName)
		{
			InitializeComponent();
			lblPrompt.Text = fileName + " は既に存在します。上書きしますか？";
		}
		#endregion

		#region プロパティ
		/// <summary>選択結果(閉じた場合はCancel)</summary>
		public OverWriteEnum Result
		{
			get { return m_Result; }
		}
		#endregion

		#region クリックイベントハンドラ
		private void frmOverWrite_Load(object sender, EventArgs e)
		{
			this.Text = Application.ProductName + "：上書き確認";
		}

		private void Button_Click(object sender, EventArgs e)
		{
			// The cast relies on every button having been created by NewButton, which sets Tag to
			// an OverWriteEnum value.
			m_Result = (OverWriteEnum)((Button)sender).Tag;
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
		/// Builds a button, stores its result in Tag, attaches the shared handler and adds it to
		/// the form; the calls place the buttons 80 pixels apart.
		/// </summary>
		private Button NewButton(string name, string text, OverWriteEnum result, int x)
		{
			Button b = new Button();
			b.Location = new System.Drawing.Point(x, 45);
			b.Name = name;
			b.Size = new System.Drawing.Size(75, 23);
			b.Text = text;
			b.Tag = result;
			b.Click += new System.EventHandler(this.Button_Click);
			this.Controls.Add(b);
			return b;
		}

		private void InitializeComponent()
		{
			this.lblPrompt = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// lblPrompt
			this.lblPrompt.AutoSize = true;
			this.lblPrompt.Location = new System.Drawing.Point(10, 15);
			this.lblPrompt.Name = "lblPrompt";
			this.Controls.Add(this.lblPrompt);
			// buttons
			this.btnYes = NewButton("btnYes", "はい", OverWriteEnum.Yes, 10);
			this.btnNo = NewButton("btnNo", "いいえ", OverWriteEnum.No, 90);
			this.btnAllYes = NewButton("btnAllYes", "全てはい", OverWriteEnum.AllYes, 170);
			this.btnAllNo = NewButton("btnAllNo", "全ていいえ", OverWriteEnum.AllNo, 250);
			this.btnCancel = NewButton("btnCancel", "ｷｬﾝｾﾙ", OverWriteEnum.Cancel, 330);
			// frmOverWrite
			this.AcceptButton = this.btnYes;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(415, 80);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmOverWrite";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.frmOverWrite_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
