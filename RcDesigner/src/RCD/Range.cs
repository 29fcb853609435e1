/*
 * Stores an axis-aligned rectangle. The constructor orders the two corners so that Sx ≤ Ex and Sy
 * ≤ Ey, but the setters store values without reordering them.
 */
using System;
using System.Drawing;

namespace SYRALIO
{
	/// <summary>
	/// 矩形範囲（始点 Sx,Sy と終点 Ex,Ey）
	/// </summary>
	public class Range
	{
		private float m_Sx = 0;
		private float m_Sy = 0;
		private float m_Ex = 0;
		private float m_Ey = 0;

		public Range( PointF p1, PointF p2 )
		{
			// Example: p1 (10,0) and p2 (2,5) give Sx 2, Sy 0, Ex 10 and Ey 5.
			m_Sx = Math.Min( p1.X, p2.X );
			m_Sy = Math.Min( p1.Y, p2.Y );
			m_Ex = Math.Max( p1.X, p2.X );
			m_Ey = Math.Max( p1.Y, p2.Y );
		}
		public float Sx
		{
			get{ return m_Sx; }
			set{ m_Sx = value; }
		}
		public float Sy
		{
			get{ return m_Sy; }
			set{ m_Sy = value; }
		}
		public float Ex
		{
			get{ return m_Ex; }
			set{ m_Ex = value; }
		}
		public float Ey
		{
			get{ return m_Ey; }
			set{ m_Ey = value; }
		}
	}
}
