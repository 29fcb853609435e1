using System;

namespace SYRALIO
{
	/// <summary>
	/// ObjectSelectedEventArgs の概要の説明です。
	/// </summary>
	public class ObjectSelectedEventArgs : EventArgs
	{
		private int m_Index = 0;
		/// <summary>
		/// Handlers set Cancel to true to ask that the selection not go ahead; it starts false.
		/// </summary>
		private bool m_Cancel = false;

		/// <summary>
		/// 標準コンストラクタ
		/// </summary>
		public ObjectSelectedEventArgs()
		{
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="index">ｲﾝﾃﾞｯｸｽ</param>
		public ObjectSelectedEventArgs(int index)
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

		/// <summary>
		/// キャンセル
		/// </summary>
		public bool Cancel
		{
			get
			{
				return m_Cancel;
			}
			set
			{
				m_Cancel = value;
			}
		}
	}
}
