using System;

namespace SYRALIO
{
	/// <summary>
	/// ObjectMovedEventArgs の概要の説明です。
	/// </summary>
	public class ObjectMovedEventArgs : EventArgs
	{
		private int m_Index = 0;
		/// <summary>
		/// Carries the index of the moved object and the reversed flag; both default to 0 and
		/// false.
		/// </summary>
		private bool m_Reversed = false;

		/// <summary>
		/// 標準コンストラクタ
		/// </summary>
		public ObjectMovedEventArgs()
		{
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="index">ｲﾝﾃﾞｯｸｽ</param>
		public ObjectMovedEventArgs(int index)
		{
			m_Index = index;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="index">ｲﾝﾃﾞｯｸｽ</param>
		/// <param name="reversed">逆転判定</param>
		public ObjectMovedEventArgs(int index, bool reversed)
		{
			m_Index = index;
			// The reversed flag is stored as given and only read back by the handlers.
			m_Reversed = reversed;
		}

		/// <summary>
		/// ｲﾝﾃﾞｯｸｽ
		/// </summary>
		public int Index
		{
			get
			{
				return m_Index;
			}
			set
			{
				m_Index = value;
			}
		}

		/// <summary>
		/// 逆転判定
		/// </summary>
		public bool Reversed
		{
			get
			{
				return m_Reversed;
			}
			set
			{
				m_Reversed = value;
			}
		}
	}
}
