/*
 * Orders PointF values by Y and then X, or by X and then Y when CompareY is false. Any SortOrder
 * other than Ascending reverses the result.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SYRALIO
{
	/// <summary>
	/// IComparerｲﾝﾀｰﾌｪｰｽ実装（点を Y または X の順に並べる）
	/// </summary>
	public class PointFSortComparer : IComparer<PointF>
	{
		private bool m_CompareY = true;
		private SortOrder m_SortOrder = SortOrder.Ascending;
		public PointFSortComparer()
		{
		}
		public PointFSortComparer( SortOrder sortOrder )
		{
			m_SortOrder = sortOrder;
		}
		public SortOrder SortOrder
		{
			get{ return m_SortOrder; }
			set{ m_SortOrder = value; }
		}
		public bool CompareY
		{
			get{ return m_CompareY; }
			set{ m_CompareY = value; }
		}

		public int Compare( PointF p1, PointF p2 )
		{
			int result = 0;
			float n;
			if( m_CompareY == true )
			{
				// The float difference is reduced to its sign further down, so the result is
				// always -1, 0 or 1. Example: (5,2) against (3,2) gives a Y difference of 0 and an
				// X difference of 2, so the result is 1.
				n = p1.Y - p2.Y;
				if( n == 0 ) n = p1.X - p2.X;
			}
			else
			{
				n = p1.X - p2.X;
				if( n == 0 ) n = p1.Y - p2.Y;
			}
			if( n > 0 ) result = 1;
			else if( n < 0 ) result = -1;
			if( m_SortOrder == SortOrder.Ascending ) return result;
			else return -result;
		}
	}
}
