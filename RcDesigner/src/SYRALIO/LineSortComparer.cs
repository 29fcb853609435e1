/*
 * Orders LineObject values by the midpoint on one axis, with a tie-break on the left point's other
 * coordinate, or by length alone when CompareLength is set. Descending order negates the result.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SYRALIO
{
	/// <summary>
	/// IComparerｲﾝﾀｰﾌｪｰｽ実装
	/// </summary>
	public class LineSortComparer : IComparer<LineObject>
    {
        /// <summary>
        /// When CompareLength is true, it overrides CompareY.
        /// </summary>
        private bool m_CompareY = true;
        private bool m_CompareLength = false;
        private SortOrder m_SortOrder = SortOrder.Ascending;
		public LineSortComparer()
        {
        }
        public LineSortComparer( SortOrder sortOrder )
        {
            m_SortOrder = sortOrder;
        }
        public LineSortComparer( bool compareY, SortOrder sortOrder )
        {
            m_CompareY = compareY;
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
        public bool CompareLength
        {
            get{ return m_CompareLength; }
            set{ m_CompareLength = value; }
        }

		/// <summary>
		/// Example with CompareY: midpoints both at Y 10 and Left.X 3 versus 5 give n = -2, so -1
		/// ascending and 1 descending. Only the sign of the difference is used.
		/// </summary>
		public int Compare( LineObject line1, LineObject line2)
        {
            int result = 0;
            if( m_CompareLength == false )
            {
                if( m_CompareY == true )
                {
                    float n = line1.MidPoint.Y - line2.MidPoint.Y;
                    if( n == 0 ) n = line1.Left.X - line2.Left.X;
                    if( n > 0 ) result = 1;
                    else if( n < 0 ) result = -1;
                }
                else
                {
                    float n = line1.MidPoint.X - line2.MidPoint.X;
                    if( n == 0 ) n = line1.Left.Y - line2.Left.Y;
                    if( n > 0 ) result = 1;
                    else if( n < 0 ) result = -1;
                }
             }
             else
             {
                // Equal lengths compare as 0.
                if( line1.GetLength() > line2.GetLength() ) result = 1;
                else if( line1.GetLength() < line2.GetLength() ) result = -1;
             }
             if( m_SortOrder == SortOrder.Ascending )return result;
             else return -result;
        }

    }
}
