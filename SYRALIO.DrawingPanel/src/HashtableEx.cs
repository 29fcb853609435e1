using System;
using System.Collections;

namespace SYRALIO
{
	/// <summary>
	/// HashtableEx の概要の説明です。
	/// </summary>
	public class HashtableEx : Hashtable
	{
		/// <summary>
		/// Hashtableのデータ変更時のイベントの定義
		/// </summary>
		public event System.EventHandler DataChanged;

		#region コンストラクタ

		/// <summary>
		/// デフォルトコンストラクタ
		/// </summary>
		public HashtableEx()
		{
		}
		#endregion

		#region メソッド

		/// <summary>
		/// Add
		/// </summary>
		/// <param name="key">キー</param>
		/// <param name="value">値</param>
		public override void Add(object key, object value)
		{
			// DataChanged is raised only after the base call succeeds, so a duplicate key throws
			// with no event.
			base.Add (key, value);		// ｷｰｺﾚｸｼｮﾝに新規ﾃﾞｰﾀを加える
			if(DataChanged != null) this.DataChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Remove
		/// </summary>
		/// <param name="key">キー</param>
		public override void Remove(object key)
		{
			base.Remove (key);			// ｷｰｺﾚｸｼｮﾝの指定ﾃﾞｰﾀを削除する
			if(DataChanged != null) this.DataChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Clear
		/// </summary>
		public override void Clear()
		{
			base.Clear();				// ｷｰｺﾚｸｼｮﾝを全て消去する
			if(DataChanged != null) this.DataChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Clone
		/// </summary>
		/// <returns></returns>
		public HashtableEx Clone()
		{
			HashtableEx nw = new HashtableEx();
			// Keys are cast to string, so a non-string key throws; values are shared, not copied.
			foreach(string key in this.Keys)
			{
				// Add raises DataChanged on the new table, which has no subscribers yet.
				nw.Add(key, this[key]);
			}
			return nw;
		}

		/// <summary>
		/// Set
		/// </summary>
		/// <param name="key">キー</param>
		/// <param name="value">値</param>
		public void Set(object key, object value)
		{
			// Unlike Add, an existing key is overwritten instead of throwing, and DataChanged is
			// raised either way.
			if(base.ContainsKey(key)) base[key] = value;
			else base.Add(key, value);		// ｷｰｺﾚｸｼｮﾝに新規ﾃﾞｰﾀを加える
			if(DataChanged != null) this.DataChanged(this, EventArgs.Empty);
		}
		#endregion
	}
}
