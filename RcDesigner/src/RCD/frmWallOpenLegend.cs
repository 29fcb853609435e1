/*
 * Draws a fixed legend picture of a wall with one opening and blue dimension lines labelled A, W,
 * T and H. The Load handler sets the title from the product name, and the Paint handler redraws
 * everything from hard-coded pixel positions each time the form paints. InitializeComponent wires
 * both handlers, so the constructor must call it before the form is shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RCD
{
	/// <summary>
	/// 壁開口寸法の凡例表示用ダイアログクラス(ﾓｰﾄﾞﾚｽ)。
	/// A:壁始端～開口始端、W:開口幅、T:壁下端～開口下端、H:開口高さ。
	/// </summary>
	public class frmWallOpenLegend : Form
	{
		private System.ComponentModel.IContainer components = null;

		#region ｺﾝｽﾄﾗｸﾀ
		public frmWallOpenLegend()
		{
			InitializeComponent();
		}
		#endregion

		#region イベントハンドラ
		private void frmWallOpenLegend_Load(object sender, EventArgs e)
		{
			this.Text = Application.ProductName + "：開口凡例";
		}

		/// <summary>
		/// The positions assume the 330 by 225 client area set in InitializeComponent. The wall
		/// spans x 20 to 280 and y 20 to 180, so the vertical dimension lines at x 290 and 295 and
		/// the labels at x 300 sit just to its right. The opening is filled white so it stands out
		/// from the WhiteSmoke background.
		/// </summary>
		private void frmWallOpenLegend_Paint(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle wall = new Rectangle(20, 20, 260, 160);	// 壁
			Rectangle open = new Rectangle(100, 70, 100, 70);	// 開口
			g.DrawRectangle(Pens.Black, wall);
			g.FillRectangle(Brushes.White, open);
			g.DrawRectangle(Pens.Black, open);
			// 寸法線
			g.DrawLine(Pens.Blue, wall.Left, 195, open.Left, 195);
			g.DrawLine(Pens.Blue, open.Left, 200, open.Right, 200);
			g.DrawLine(Pens.Blue, 290, open.Bottom, 290, wall.Bottom);
			g.DrawLine(Pens.Blue, 295, open.Top, 295, open.Bottom);
			g.DrawString("A", this.Font, Brushes.Blue, (wall.Left + open.Left) / 2 - 5, 200);
			g.DrawString("W", this.Font, Brushes.Blue, (open.Left + open.Right) / 2 - 5, 203);
			g.DrawString("T", this.Font, Brushes.Blue, 300, (open.Bottom + wall.Bottom) / 2 - 6);
			g.DrawString("H", this.Font, Brushes.Blue, 300, (open.Top + open.Bottom) / 2 - 6);
			g.DrawString("壁始端", this.Font, Brushes.Black, wall.Left, wall.Top - 15);
			g.DrawString("壁下端", this.Font, Brushes.Black, wall.Left + 2, wall.Bottom - 15);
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
			this.SuspendLayout();
			// frmWallOpenLegend
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(330, 225);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmWallOpenLegend";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.frmWallOpenLegend_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmWallOpenLegend_Paint);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
