/*
 * Shows a temporary dashed or styled frame over the panel with ControlPaint.DrawReversibleFrame,
 * which inverts pixels, so drawing the same frame again removes it. Draw erases any previous
 * frame, turns the two corners into a rectangle with non-negative size and stores it in client
 * coordinates. It then draws the frame in screen coordinates. Erase redraws the stored frame to
 * undo it. Color and style can only be set in the constructor, so the erase pass always matches
 * the draw pass.
 */
using System;

using System.Drawing;
using System.Windows.Forms;

namespace SYRALIO
{
	/// <summary>
	/// 矩形の描画を補助するクラスです
	/// </summary>
	public class RectangularRubberBand
	{
		#region Constants

		private string m_ClassName = "RectangularRubberBand";

		#endregion

		#region Field Members

		private DrawingPanel m_DrawingPanel = null;
		private Rectangle m_Rectangle = new Rectangle();
		private Color m_Color = Color.Black;
		private FrameStyle m_Style = FrameStyle.Dashed;
		private bool m_Drawn = false;

		#endregion

		#region Constructors

		/// <summary>
		/// 新しいRectangularRubberBandのインスタンスを初期化します
		/// </summary>
		/// <param name="dp">RubberBand対象のコントロール</param>
		/// <param name="color">色</param>
		/// <param name="style">外観の設定</param>
		public RectangularRubberBand(DrawingPanel dp, Color color, FrameStyle style)
		{
			m_DrawingPanel = dp;

			//現在のコントロールの設定を保存
			m_Color = color;
			m_Style = style;
		}

		#endregion

		#region Properties

		public string ClassName
		{
			get{ return m_ClassName; }
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// 矩形を描く
		/// </summary>
		public void Draw(Rectangle rectangle)
		{
			Point start = rectangle.Location;
			// The rectangle is turned into two corners, and Draw(Point, Point) normalizes them.
			// Example: location (10,20) with size (5,-8) gives end (15,12), which becomes top-left
			// (10,12) and size 5 by 8.
			Point end = new Point(start.X + rectangle.Width, start.Y + rectangle.Height);
			Draw(start, end);
		}
		/// <summary>
		/// 矩形を描く
		/// </summary>
		public void Draw(Point start, Point end)
		{
			//消す
			Erase();

			Point topLeft = new Point(start.X, start.Y);

			//逆向きにドラッグしてもマウスカーソルは左上にくる
			if(end.X < start.X) topLeft.X = end.X;
			// Example: start (50,40) and end (20,60) give top-left (20,40) and size 30 by 20.
			if(end.Y < start.Y) topLeft.Y = end.Y;

			Size size = new Size(Math.Abs(end.X - start.X), Math.Abs(end.Y - start.Y));

			//内部矩形を設定
			m_Rectangle.Location = topLeft;
			m_Rectangle.Size = size;

			//描く
			ControlPaint.DrawReversibleFrame( m_DrawingPanel.RectangleToScreen(m_Rectangle), m_Color, m_Style );
			m_Drawn = true;
		}
		/// <summary>
		/// 矩形をすべて消します
		/// フレームの矩形が描画されている場合は矩形を消します
		/// </summary>
		public void Erase()
		{
			if( m_Drawn == true)
			{
				ControlPaint.DrawReversibleFrame( m_DrawingPanel.RectangleToScreen(m_Rectangle), m_Color, m_Style );
			}
			// The flag is cleared even when nothing was drawn, so calling Erase repeatedly does
			// nothing more.
			m_Drawn = false;
		}

		#endregion

	}
}
