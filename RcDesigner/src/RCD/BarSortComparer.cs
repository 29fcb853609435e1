/*
 * Orders bar-size names by the numeric diameter from Rcd.GetBarDiameter. Ties are broken by an
 * ordinal string compare, and the result is negated for any SortOrder other than Ascending.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace RCD
{
	/// <summary>
	/// IComparerｲﾝﾀｰﾌｪｰｽ実装（鉄筋径の名称を径の順に並べる）
	/// </summary>
	public class BarSortComparer : IComparer<string>
	{
		private SortOrder m_SortOrder = SortOrder.Ascending;
		public BarSortComparer()
		{
		}
		public BarSortComparer( SortOrder sortOrder )
		{
			m_SortOrder = sortOrder;
		}
		public SortOrder SortOrder
		{
			get{ return m_SortOrder; }
			set{ m_SortOrder = value; }
		}

		public int Compare( string bar1, string bar2 )
		{
			// 径の数値で比べ、同じ径なら名称で比べる（D13 と 13 など）
			int result = Rcd.GetBarDiameter( bar1, false, false ).CompareTo( Rcd.GetBarDiameter( bar2, false, false ) );
			// The ordinal compare gives equal-diameter names a fixed order that does not depend on
			// culture.
			if( result == 0 ) result = string.CompareOrdinal( bar1, bar2 );
			// SortOrder.None falls to the else branch, so it sorts descending.
			if( m_SortOrder == SortOrder.Ascending ) return result;
			else return -result;
		}
	}
}
