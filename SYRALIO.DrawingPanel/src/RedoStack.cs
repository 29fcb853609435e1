/*
 * Keeps an ordered list of redo entries and raises Changed whenever an entry is added, removed or
 * the list is cleared. Entries are stored as plain objects. GetType later sorts an entry into a
 * collection kind by testing it against each known collection type, and a string entry counts as a
 * file name.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace SYRALIO
{
	/// <summary>
	/// RedoStack の概要の説明です。
	/// </summary>
	public class RedoStack : CollectionBase
	{
		private const string m_ClassName = "RedoStack";

		/// <summary>
		/// 変更時に発生するイベント
		/// </summary>
		public event EventHandler Changed;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public RedoStack()
		{
		}

		/// <summary>
		/// 指定したインデックスから要素を取得する
		/// </summary>
		[Browsable(false)]
		public object this[int index]
		{
			get
			{
				return(List[index]);
			}
			set
			{
				List[index]=value;
			}
		}

		/// <summary>
		/// クラス名
		/// </summary>
		public string ClassName
		{
			get
			{
				return(m_ClassName);
			}
		}

		/// <summary>
		/// 変更時に発生
		/// </summary>
		protected virtual void OnChanged()
		{
			if(Changed != null)
				Changed(this, EventArgs.Empty);
		}

		/// <summary>
		/// Redoｽﾀｯｸの追加
		/// </summary>
		public void Add(object obj)
		{
			List.Add(obj);
			OnChanged();
		}

		/// <summary>
		/// Redoｽﾀｯｸの削除
		/// </summary>
		public void Remove(int index)
		{
			// Only indexes 0 to Count-1 are accepted. Any other index, including every index on an
			// empty stack, throws InvalidIndexException with the class name and raises no Changed.
			if(0 <= index && index < this.Count)
			{
				List.RemoveAt(index);
				OnChanged();
			}
			else
			{
				throw new InvalidIndexException("ｲﾝﾃﾞｯｸｽが無効です。", m_ClassName);
			}
		}

		/// <summary>
		/// Redoｽﾀｯｸの全削除
		/// </summary>
		protected override void OnClearComplete()
		{
			// CollectionBase.Clear finishes here, so clearing the stack also raises Changed.
			base.OnClearComplete();
			OnChanged();
		}

		/// <summary>
		/// 図形情報の取得
		/// </summary>
		/// <returns></returns>
		public ObjectCollectionEnum GetType(int index)
		{
			// The tests run in this fixed order and the first match wins. Null, or an object of
			// none of these types, gives Nothing, and an index outside the list throws from List.
			Points points = List[index] as Points;
			if(points != null) return ObjectCollectionEnum.Points;
			GridLines gridlines = List[index] as GridLines;
			if(gridlines != null) return ObjectCollectionEnum.GridLines;
			BaseLines baselines = List[index] as BaseLines;
			if(baselines != null) return ObjectCollectionEnum.BaseLines;
			Lines lines = List[index] as Lines;
			if(lines != null) return ObjectCollectionEnum.Lines;
			Polylines polylines = List[index] as Polylines;
			if(polylines != null) return ObjectCollectionEnum.Polylines;
			Circles circles = List[index] as Circles;
			if(circles != null) return ObjectCollectionEnum.Circles;
			Arcs arcs = List[index] as Arcs;
			if(arcs != null) return ObjectCollectionEnum.Arcs;
			Rectangles rectangles = List[index] as Rectangles;
			if(rectangles != null) return ObjectCollectionEnum.Rectangles;
			Polygons polygons = List[index] as Polygons;
			if(polygons != null) return ObjectCollectionEnum.Polygons;
			Strings strings = List[index] as Strings;
			if(strings != null) return ObjectCollectionEnum.Strings;
			string filename = List[index] as string;
			if(filename != null) return ObjectCollectionEnum.FileName;

			return ObjectCollectionEnum.Nothing;
		}
	}
}
