/*
 * Shows a temporary line over the panel with ControlPaint.DrawReversibleLine, which inverts screen
 * pixels, so drawing the same line twice restores them. Draw erases the last line before drawing
 * the new one, so at most one line is shown. Points are panel client coordinates and are converted
 * to screen coordinates for drawing.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SYRALIO
{
	public class LinerRubberBand
	{
		#region Constants

		private string m_ClassName = "LinerRubberBand";

		#endregion

		#region Field Members

		private DrawingPanel m_DrawingPanel = null;
		private Point m_Start = new Point();
		private Point m_End = new Point();
		private Color m_Color = Color.Black;
		private bool m_Drawn = false;

		#endregion

		#region Constructors

		public LinerRubberBand(DrawingPanel dp, Color color)
		{
			m_DrawingPanel = dp;
			m_Color = color;
		}

		#endregion

		#region Properties

		public string ClassName
		{
			get{ return m_ClassName; }
		}
		/// <summary>
		/// Erase reuses the current color, so change it only when no line is drawn. Otherwise the
		/// erase pass does not exactly undo the draw.
		/// </summary>
		public Color Color
		{
			get{ return m_Color; }
			set{ m_Color = value; }
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// 線を描く
		/// </summary>
		public void Draw(Point start, Point end)
		{
			//消す
			Erase();

			//描く
			ControlPaint.DrawReversibleLine( m_DrawingPanel.PointToScreen(start), m_DrawingPanel.PointToScreen(end), m_Color );

			//値を保存しておく
			m_Start = start;
			m_End = end;
			// m_Drawn makes Erase act only once per Draw. A second inversion would make the line
			// visible again.
			m_Drawn = true;
		}
	
		/// <summary>
		/// 線をすべて消します
		/// </summary>
		public void Erase()
		{
			if(m_Drawn == true)
			{
				ControlPaint.DrawReversibleLine( m_DrawingPanel.PointToScreen(m_Start), m_DrawingPanel.PointToScreen(m_End), m_Color );
				m_Drawn = false;
			}
		}

		#endregion

	}
}
