/*
 * Orders LineObject instances for sorting APIs that accept an IComparer. Compare reads two flags:
 * when CompareLength is set, it orders by GetLength; otherwise it orders by midpoint Y with
 * left-end X breaking ties, or by midpoint X with left-end Y breaking ties when CompareY is false.
 * The sign of the result is then flipped unless SortOrder is Ascending. The three exception types
 * only carry a message and an overridden Source string.
 */
using System;
using System.Collections.Generic;

namespace SYRALIO
{
    /// <summary>
    /// Lineの分類
    /// </summary>
    public class LineSort : IComparer<LineObject>
    {
        /// <summary>
        /// Used only while m_CompareLength is false.
        /// </summary>
        private bool m_CompareY = true;
        /// <summary>
        /// When true, the length comparison takes over completely and m_CompareY has no effect.
        /// </summary>
        private bool m_CompareLength = false;
        /// <summary>
        /// Any value other than Ascending reverses the order, including SortOrder.None.
        /// </summary>
        private System.Windows.Forms.SortOrder m_SortOrder = System.Windows.Forms.SortOrder.Ascending;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LineSort()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LineSort(System.Windows.Forms.SortOrder sortOrder)
        {
            // Keeps the default midpoint-Y comparison.
            m_SortOrder = sortOrder;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LineSort(bool compareY, System.Windows.Forms.SortOrder sortOrder)
        {
            m_CompareY = compareY;
            m_SortOrder = sortOrder;
        }

        /// <summary>
        /// 並び順
        /// </summary>
        public System.Windows.Forms.SortOrder SortOrder
        {
            get { return m_SortOrder; }
            set { m_SortOrder = value; }
        }

        /// <summary>
        /// Y座標を比較
        /// </summary>
        public bool CompareY
        {
            get { return m_CompareY; }
            set { m_CompareY = value; }
        }

        /// <summary>
        /// 長さを比較
        /// </summary>
        public bool CompareLength
        {
            get { return m_CompareLength; }
            set { m_CompareLength = value; }
        }

        /// <summary>
        /// 比較
        /// </summary>
        public int Compare(LineObject line1, LineObject line2)
        {
            // Stays 0 when both the key and the tie-breaker are equal, so such lines compare as
            // equal.
            int value = 0;

            if (!m_CompareLength)
            {
                if (m_CompareY)
                {
                    // For example, midpoint Y values of 10 and 4 give a = 6, so the result is 1
                    // and line1 sorts after line2 in ascending order.
                    float a = line1.MidPoint.Y - line2.MidPoint.Y;
                    // The tie is only taken when the float difference is exactly 0.
                    if (a == 0) a = line1.Left.X - line2.Left.X;

                    if (0 < a) value = 1;
                    else if (a < 0) value = -1;
                }
                else
                {
                    float a = line1.MidPoint.X - line2.MidPoint.X;
                    // This mirrors the Y branch with the axes swapped.
                    if (a == 0) a = line1.Left.Y - line2.Left.Y;

                    if (0 < a) value = 1;
                    else if (a < 0) value = -1;
                }
            }
            else
            {
                // GetLength may be called up to four times per comparison, and equal lengths leave
                // value at 0.
                if (line1.GetLength() > line2.GetLength()) value = 1;
                else if (line1.GetLength() < line2.GetLength()) value = -1;
            }

            // Negating at the end applies the same reversal to all three comparison modes.
            if (m_SortOrder == System.Windows.Forms.SortOrder.Ascending) return value;
            else return -value;
        }
    }

    #region Exception
    /// <summary>
    /// 指定した配列が不適切である
    /// </summary>
    public class InvalidIndexException : Exception
    {
        /// <summary>
        /// 指定した配列の要素が不適切である
        /// </summary>
        /// <param name="message">エラーメッセージ</param>
        /// <param name="source">誘発元の関数または変数</param>
        public InvalidIndexException(string message, string source)
            : base(message)
        {
            // Replaces Exception.Source, which would otherwise be the application or object name,
            // with the name the caller passes.
            this.Source = source;
        }
    }

    /// <summary>
    /// DataTableのコンバート失敗
    /// </summary>
    class ConvertDataTableException : Exception
    {
        /// <summary>
        /// DataTableのコンバート失敗
        /// </summary>
        /// <param name="message">エラーメッセージ</param>
        /// <param name="source">誘発元の関数または変数</param>
        public ConvertDataTableException(string message, string source)
            : base(message)
        {
            // This class has no access modifier, so it is internal to its assembly.
            this.Source = source;
        }
    }

    /// <summary>
    /// 指定した座標が不適切
    /// </summary>
    public class InvalidCoordinateException : Exception
    {
        /// <summary>
        /// 指定した座標が不適切である
        /// </summary>
        /// <param name="message">エラーメッセージ</param>
        /// <param name="source">誘発元の関数または変数</param>
        public InvalidCoordinateException(string message, string source)
            : base(message)
        {
            // The caller-supplied name is stored in Source, in the same way as the other
            // exceptions.
            this.Source = source;
        }
    }
    #endregion
}
