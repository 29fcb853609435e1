using System;

namespace SYRALIO
{
	/// <summary>
	/// FinishMeasuringEventArgs の概要の説明です。
	/// </summary>
	public class FinishMeasuringEventArgs : EventArgs
	{
		/// <summary>
		/// Carries the measured value; the parameterless constructor leaves it at 0 and it cannot
		/// be changed afterwards.
		/// </summary>
		private float m_Result = 0;

		/// <summary>
		/// 標準コンストラクタ
		/// </summary>
		public FinishMeasuringEventArgs()
		{
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="result">計測結果</param>
		public FinishMeasuringEventArgs(float result)
		{
			m_Result = result;
		}

		/// <summary>
		/// 計測結果
		/// </summary>
		public float Result
		{
			get
			{
				return m_Result;
			}
		}
	}
}
