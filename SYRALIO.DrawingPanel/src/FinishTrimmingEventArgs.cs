using System;

namespace SYRALIO
{
	/// <summary>
	///	FinishTrimmingEventArgs の概要の説明です。
	/// </summary>
	public class FinishTrimmingEventArgs : EventArgs
	{
		private LineObject m_Line1 = null;
		private LineObject m_Line2 = null;
		/// <summary>
		/// Holds the trimmed lines and, when there is one, the arc; all are read-only once built.
		/// </summary>
		private ArcObject m_Arc = null;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="line1">調整ラインオブジェクト１</param>
		/// <param name="line2">調整ラインオブジェクト２</param>
		public FinishTrimmingEventArgs(LineObject line1, LineObject line2)
		{
			m_Line1 = line1;
			// The two-line constructor leaves Arc null, so handlers must check it before use.
			m_Line2 = line2;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="line1">調整ラインオブジェクト１</param>
		/// <param name="line2">調整ラインオブジェクト２</param>
		/// <param name="arc">調整円オブジェクト</param>
		public FinishTrimmingEventArgs(LineObject line1, LineObject line2, ArcObject arc)
		{
			m_Line1 = line1;
			m_Line2 = line2;
			m_Arc = arc;
		}

		/// <summary>
		/// 調整ラインオブジェクト１
		/// </summary>
		public LineObject Line1
		{
			get
			{
				return m_Line1;
			}
		}

		/// <summary>
		/// 調整ラインオブジェクト２
		/// </summary>
		public LineObject Line2
		{
			get
			{
				return m_Line2;
			}
		}

		/// <summary>
		/// 調整円オブジェクト
		/// </summary>
		public ArcObject Arc
		{
			get
			{
				return m_Arc;
			}
		}
	}
}
