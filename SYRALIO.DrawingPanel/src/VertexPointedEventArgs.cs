using System;
using System.Drawing;

namespace SYRALIO
{
	/// <summary>
	/// VertexPointedEventArgs の概要の説明です。
	/// </summary>
	public class VertexPointedEventArgs : EventArgs
	{
		/// <summary>
		/// Carries the coordinate the user pointed at; the parameterless constructor leaves it at
		/// PointF.Empty.
		/// </summary>
		private PointF m_Point = PointF.Empty;

		/// <summary>
		/// 標準コンストラクタ
		/// </summary>
		public VertexPointedEventArgs()
		{
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="point">指示した座標</param>
		public VertexPointedEventArgs(PointF point)
		{
			m_Point = point;
		}

		/// <summary>
		/// 指示した座標
		/// </summary>
		public PointF Point
		{
			get
			{
				return m_Point;
			}
			set
			{
				m_Point = value;
			}
		}
	}
}
