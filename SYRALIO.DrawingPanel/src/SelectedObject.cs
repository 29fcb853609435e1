using System;

namespace SYRALIO
{
	/// <summary>
	/// SelectedObject の概要の説明です。
	/// </summary>
	public class SelectedObject
	{
		/// <summary>
		/// Identifies a selected drawing object by its collection type and its position in that
		/// collection.
		/// </summary>
		private Type m_Type;
		private int m_Index;
		private string m_ClassName = "SelectedObject";

		/// <summary>
		/// 標準のコンストラクタ
		/// </summary>
		public SelectedObject()
		{
		}

		/// <summary>
		/// SelectedObject
		/// </summary>
		/// <param name="type">図形情報のType</param>
		/// <param name="index">ｲﾝﾃﾞｯｸｽ</param>
		public SelectedObject(Type type, int index)
		{
			// The index is stored as given, without checking it against any collection.
			m_Type = type;
			m_Index = index;
		}

		/// <summary>
		/// クラス名の取得
		/// </summary>
		public string ClassName
		{
			get
			{
				return(m_ClassName);
			}
		}

		/// <summary>
		/// 図形情報のType
		/// </summary>
		public Type Type
		{
			get
			{
				return(m_Type);
			}
			set
			{
				m_Type = value;
			}
		}

		/// <summary>
		/// ｲﾝﾃﾞｯｸｽ
		/// </summary>
		public int Index
		{
			get
			{
				return(m_Index);
			}
			set
			{
				m_Index = value;
			}
		}
	}
}
