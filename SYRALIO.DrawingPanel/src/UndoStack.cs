/*
 * Keeps a bounded list of undo entries, oldest at index 0 and newest at the end. Once more than
 * MaxUndo are held, the oldest is dropped. Changed is raised on every add, remove or clear, and
 * GetType sorts an entry into a collection kind by testing known collection types in turn.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace SYRALIO
{
	/// <summary>
	/// UndoStack の概要の説明です。
	/// </summary>
	public class UndoStack : CollectionBase
	{
		private const string m_ClassName = "UndoStack";
		/// <summary>
		/// Upper bound on Count. Add trims the list down to it, and the MaxUndo setter never lets
		/// it fall below the current Count.
		/// </summary>
		private int m_MaxUndo;

		/// <summary>
		/// 変更時に発生するイベント
		/// </summary>
		public event EventHandler Changed;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public UndoStack(int max)
		{
			m_MaxUndo = max;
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
		[Browsable(false)]
		public string ClassName
		{
			get
			{
				return(m_ClassName);
			}
		}

		/// <summary>
		/// UNDO数
		/// </summary>
		public int MaxUndo
		{
			get
			{
				return(m_MaxUndo);
			}
			set
			{
				// Setting a limit below the number of entries already held is clamped to Count, so
				// no entries are discarded. For example, with 5 entries, setting 3 stores 5.
				if(value >= Count)
					m_MaxUndo = value;
				else
					m_MaxUndo = Count;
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
		/// Undoｽﾀｯｸの追加
		/// </summary>
		public void Add(object obj)
		{
			List.Add(obj);
			// ｽﾀｯｸが指定した数を超えた場合は、最も古い要素を削除する
			if(Count > m_MaxUndo) Remove(0);
			// For example, with a limit of 3 and 3 entries, a fourth Add lifts Count to 4.
			// Remove(0) then drops the oldest entry and raises Changed, and this call raises it a
			// second time.
			OnChanged();
		}

		/// <summary>
		/// Undoｽﾀｯｸの削除
		/// </summary>
		public void Remove(int index)
		{
			// An index outside 0 to Count-1 throws InvalidIndexException with the class name and
			// leaves the list unchanged, with no Changed raised.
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
		/// Undoｽﾀｯｸの全削除
		/// </summary>
		protected override void OnClearComplete()
		{
			base.OnClearComplete ();
			OnChanged();
		}

		/// <summary>
		/// 図形情報の取得
		/// </summary>
		/// <returns></returns>
		public ObjectCollectionEnum GetType(int index)
		{
			// The first matching type in this order wins. Null, or any other object, gives
			// Nothing.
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
