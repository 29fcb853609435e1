using System;

namespace SYRALIO
{
	/// <summary>
	/// ObjectDrawnEventArgs の概要の説明です。
	/// </summary>
	public class ObjectDrawnEventArgs : EventArgs
	{
		/// <summary>
		/// Carries the index of the object just drawn; the parameterless constructor leaves it at
		/// 0.
		/// </summary>
		private int m_Index = 0;

		/// <summary>
		/// 標準コンストラクタ
		/// </summary>
		public ObjectDrawnEventArgs()
		{
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="index">ｲﾝﾃﾞｯｸｽ</param>
		public ObjectDrawnEventArgs(int index)
		{
			m_Index = index;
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
	}
}
