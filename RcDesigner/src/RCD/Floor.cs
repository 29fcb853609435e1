/*
 * Floor holds a name, a level and a kind for one storey. FloorSortComparer orders floors by Level
 * alone.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace SYRALIO
{
	/// <summary>
	/// 階（フロア）: 名称, レベル, 区分
	/// </summary>
	public class Floor
	{
		private string m_Name = string.Empty;  // 名称
		private float m_Level = 0;             // レベル
		private string m_Kind = string.Empty;  // 区分

		public Floor( string name, float level, string kind )
		{
			m_Name = name;
			m_Level = level;
			m_Kind = kind;
		}
		public string Name
		{
			get{ return m_Name; }
			set{ m_Name = value; }
		}
		public float Level
		{
			get{ return m_Level; }
			set{ m_Level = value; }
		}
		public string Kind
		{
			get{ return m_Kind; }
			set{ m_Kind = value; }
		}
	}

	/// <summary>
	/// IComparerｲﾝﾀｰﾌｪｰｽ実装（階をレベル順に並べる）
	/// </summary>
	public class FloorSortComparer : IComparer<Floor>
	{
		private SortOrder m_SortOrder = SortOrder.Ascending;
		public FloorSortComparer()
		{
		}
		public FloorSortComparer( SortOrder sortOrder )
		{
			m_SortOrder = sortOrder;
		}
		public SortOrder SortOrder
		{
			get{ return m_SortOrder; }
			set{ m_SortOrder = value; }
		}

		public int Compare( Floor floor1, Floor floor2 )
		{
			// Example: levels 3000 and 0 give 1 for an ascending sort and -1 for a descending one.
			// Floors with equal levels compare as 0.
			int result = floor1.Level.CompareTo( floor2.Level );
			// SortOrder.None falls to the else branch and sorts ascending, which is the opposite
			// of BarSortComparer.
			if( m_SortOrder == SortOrder.Descending ) return -result;
			else return result;
		}
	}
}
