/*
 * Keeps an ordered list of dimension lines (DimensionObject) together with a set of
 * collection-wide default styles, and raises BeforeChange and Changed around every add, replace
 * and remove made through its own members. Each line added through the public Add overloads or the
 * indexer is subscribed so that its own BeforeDataChange and DataChanged are passed on as this
 * collection's BeforeChange and Changed. Removal through Remove or the indexer detaches those
 * handlers again. Both Add overloads overwrite a line's font, colour, line width, dash style, end
 * shapes, end sizes and number format with the collection defaults, while Clone goes through
 * AddKeepingStyle so each copied line keeps its own styling. Visibility, selectability and lock
 * state are set line by line, matched by layer name, and GetProperties and GetInfo flatten the
 * lines into DataTables, wrapping any failure in ConvertDataTableException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace SYRALIO
{
	/// <summary>
	/// 寸法線コレクションの定義およびその処理を実現します。
	/// </summary>
	public class Dimensions : CollectionBase
	{
		/// <summary>
		/// クラス名を示す定数
		/// </summary>
		private const string m_ClassName = "Dimensions";

		/// <summary>
		/// コレクション変更前に発生するイベント
		/// </summary>
		public event EventHandler BeforeChange;

		/// <summary>
		/// コレクション変更後に発生するイベント
		/// </summary>
		public event EventHandler Changed;

		/// <summary>
		/// レイヤの表示状態変更後に発生するイベント
		/// </summary>
		public event EventHandler LayerStatusChanged;

		/// <summary>
		/// 寸法線配置選択のデフォルト値
		/// </summary>
		public DimLayoutEnum m_Layout = DimLayoutEnum.Below;

		/// <summary>
		/// 寸法値配置選択のデフォルト値
		/// </summary>
		public DimTextLocationEnum m_TextLocation = DimTextLocationEnum.Above;

		/// <summary>
		/// 寸法線オフセット距離のデフォルト値
		/// </summary>
		private float m_Offset = 0.0f;

		/// <summary>
		/// 引出し線長さのデフォルト値
		/// </summary>
		private float m_ExtLength = 0.0f;

		/// <summary>
		/// 図形の最上位層名のデフォルト値
		/// </summary>
		private string m_Layer = string.Empty;

		/// <summary>
		/// 寸法値文字列に使用するフォントのデフォルト値
		/// </summary>
		private Font m_Font = new Font("ＭＳ ゴシック", 8);

		/// <summary>
		/// 寸法値文字列色のデフォルト値
		/// </summary>
		private Color m_Color = Color.Green;

		/// <summary>
		/// 寸法端線の太さのデフォルト値
		/// </summary>
		private float m_Width = 1.0f;

		/// <summary>
		/// 寸法端線スタイルのデフォルト値
		/// </summary>
		private DashStyle m_Style = DashStyle.Solid;

		/// <summary>
		/// 寸法端始点形状のデフォルト値
		/// </summary>
		private LineEndShapeEnum m_StartShape = LineEndShapeEnum.Circle;

		/// <summary>
		/// 寸法端終点形状のデフォルト値
		/// </summary>
		private LineEndShapeEnum m_EndShape = LineEndShapeEnum.Circle;

		/// <summary>
		/// 出て線始点形状のサイズのデフォルト値
		/// </summary>
		private SizeF m_StartSize = new SizeF(50, 50);

		/// <summary>
		/// 出て線終点形状のサイズのデフォルト値
		/// </summary>
		private SizeF m_EndSize = new SizeF(50, 50);

		/// <summary>
		/// 寸法値数値文字列フォーマットのデフォルト値
		/// </summary>
		private string m_Format = "#,###.#";

		/// <summary>
		/// 図形表示フラグのデフォルト値
		/// </summary>
		private bool m_Visible = true;

		/// <summary>
		/// 図形選択可能フラグのデフォルト値
		/// </summary>
		private bool m_Enabled = true;

		/// <summary>
		/// データテーブル変換除外レイヤ名
		/// </summary>
		private string[] m_ExcludedLayers = null;

		///--------------------------------------------------------------------
		/// <summary>
		///	寸法線リストのコンストラクタ
		/// </summary>
		///--------------------------------------------------------------------
		public	Dimensions()
		{
		}

		///--------------------------------------------------------------------
		/// <summary>
		///	寸法線オブジェクトのインデクサ
		/// </summary>
		///--------------------------------------------------------------------
		public DimensionObject this[int index]
		{
			// Returns the stored element cast back to DimensionObject; a null stored through the
			// setter comes back as null rather than throwing.
			get {return (DimensionObject)List[index];}
			set 
			{
				// The replacement is stored as given. It does not get the default styling that Add
				// applies, but it is subscribed to the forwarded line events like Add, and the
				// replaced line is unsubscribed.
				OnBeforeChange();
				if(List[index] != null)
				{
					// Removing a delegate built from the same instance method matches the one
					// attached earlier, because delegate equality compares target and method;
					// without this the replaced line would keep raising this collection's events.
					this[index].BeforeDataChange -= new EventHandler(BeforeDataChange);
					this[index].DataChanged -= new EventHandler(DataChanged);
				}
				List[index] = value;
				OnChanged();
				// The new line is attached only after Changed has fired, the same order Add uses.
				if(value != null)
				{
					value.BeforeDataChange += new EventHandler(BeforeDataChange);
					value.DataChanged += new EventHandler(DataChanged);
				}
			}
		}

		///--------------------------------------------------------------------
		/// <summary>
		/// クラス名の取得
		/// </summary>
		///--------------------------------------------------------------------
		public string ClassName
		{
			get {return m_ClassName;}
		}

		///--------------------------------------------------------------------
		/// <summary>
		/// 寸法線配置の取得および設定
		/// </summary>
		///--------------------------------------------------------------------
		public DimLayoutEnum Layout
		{
			// Layout, TextLocation, Offset, ExtLength and Layer are only stored here: neither Add
			// overload nor Clone copies them onto lines, and the second Add takes its own values
			// as parameters.
			get {return m_Layout;}
			set {m_Layout = value;}
		}

		///--------------------------------------------------------------------
		/// <summary>
		/// 寸法値配置の取得および設定
		/// </summary>
		///--------------------------------------------------------------------
		public DimTextLocationEnum TextLocation
		{
			get {return m_TextLocation;}
			set {m_TextLocation = value;}
		}

		///--------------------------------------------------------------------
		/// <summary>
		/// 寸法線オフセット距離の取得および設定
		/// </summary>
		///--------------------------------------------------------------------
		public float Offset
		{
			get {return m_Offset;}
			set {m_Offset = value;}
		}

		///--------------------------------------------------------------------
		/// <summary>
		/// 引出し線長さの取得および設定
		/// </summary>
		///--------------------------------------------------------------------
		public float ExtLength
		{
			get {return m_ExtLength;}
			set {m_ExtLength = value;}
		}

		///--------------------------------------------------------------------
		/// <summary>
		/// 最上位層名の取得および設定
		/// </summary>
		///--------------------------------------------------------------------
		public string Layer
		{
			get {return m_Layer;}
			set {m_Layer = value;}
		}

		///--------------------------------------------------------------------
		/// <summary>
		/// 寸法値文字列に使用するフォントの取得および設定
		/// </summary>
		///--------------------------------------------------------------------
		public Font Font
		{
			// Changing the default affects only lines added afterwards, since the setter just
			// replaces the field and touches no held line.
			get {return m_Font;}
			set {m_Font = value;}
		}

		///--------------------------------------------------------------------
		/// <summary>
		/// 寸法値文字列色の取得および設定
		/// </summary>
		///--------------------------------------------------------------------
		public Color Color
		{
			get {return m_Color;}
			set {m_Color = value;}
		}

		///--------------------------------------------------------------------
		/// <summary>
		/// 寸法端線の太さの取得および設定
		/// </summary>
		///--------------------------------------------------------------------
		public float Width
		{
			get {return m_Width;}
			set {m_Width = value;}
		}

		///--------------------------------------------------------------------
		/// <summary>
		/// 寸法端線スタイルの取得および設定
		/// </summary>
		///--------------------------------------------------------------------
		public DashStyle Style
		{
			get {return m_Style;}
			set {m_Style = value;}
		}

		///--------------------------------------------------------------------
		/// <summary>
		/// 寸法端始点形状の取得および設定
		/// </summary>
		///--------------------------------------------------------------------
		public LineEndShapeEnum StartShape
		{
			get {return m_StartShape;}
			set {m_StartShape = value;}
		}

		///--------------------------------------------------------------------
		/// <summary>
		/// 寸法端終点形状の取得および設定
		/// </summary>
		///--------------------------------------------------------------------
		public LineEndShapeEnum EndShape
		{
			get {return m_EndShape;}
			set {m_EndShape = value;}
		}

		///--------------------------------------------------------------------
		/// <summary>
		/// 寸法端始点形状のサイズの取得および設定
		/// </summary>
		///--------------------------------------------------------------------
		public SizeF StartSize
		{
			get {return m_StartSize;}
			set {m_StartSize = value;}
		}

		///--------------------------------------------------------------------
		/// <summary>
		/// 寸法端終点形状のサイズの取得および設定
		/// </summary>
		///--------------------------------------------------------------------
		public SizeF EndSize
		{
			get {return m_EndSize;}
			set {m_EndSize = value;}
		}

		///--------------------------------------------------------------------
		/// <summary>
		/// 寸法値文字列フォーマットの取得および設定
		/// </summary>
		///--------------------------------------------------------------------
		public string Format
		{
			get {return m_Format;}
			set {m_Format = value;}
		}

		///--------------------------------------------------------------------
		/// <summary>
		/// 図形表示フラグの取得および設定
		/// </summary>
		///--------------------------------------------------------------------
		public bool Visible
		{
			// Clone copies Font through Format into the new collection, but not Visible, Enabled
			// or ExcludedLayers.
			get {return m_Visible;}
			set 
			{
				// The setter stores the flag and then always raises LayerStatusChanged, even when
				// the value did not change; it does not alter the Visible flag of any held line.
				m_Visible = value;
				OnLayerStatusChanged();
			}
		}

		///--------------------------------------------------------------------
		/// <summary>
		/// 図形選択可能フラグの取得および設定
		/// </summary>
		///--------------------------------------------------------------------
		public bool Enabled
		{
			// Only stored; SetEnabled is what changes selectability on the lines themselves.
			get {return m_Enabled;}
			set {m_Enabled = value;}
		}

		/// <summary>
		/// データテーブル変換除外レイヤ名の取得および設定
		/// </summary>
		public string[] ExcludedLayers
		{
			// Read only by GetProperties. A null array excludes nothing, and names are compared
			// there exactly and case-sensitively.
			get { return m_ExcludedLayers; }
			set { m_ExcludedLayers = value; }
		}

		///********************************************************************
		/// <summary>
		///	コレクションが変更される前に発生するイベントを人為的に発生させる
		/// </summary>
		///********************************************************************
		protected virtual void OnBeforeChange()
		{
			// The null check skips raising when nobody has subscribed, since invoking a null
			// delegate would throw.
			if (BeforeChange != null)
				BeforeChange(this, EventArgs.Empty);
		}

		///********************************************************************
		/// <summary>
		///	コレクションが更新された後に発生するイベントを人為的に発生させる
		/// </summary>
		///********************************************************************
		protected virtual void OnChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}

		///********************************************************************
		/// <summary>
		/// レイヤの表示状態が更新された後に発生するイベントを人為的に発生させる
		/// </summary>
		///********************************************************************
		protected virtual void OnLayerStatusChanged()
		{
			// Raised by the Visible setter and by ShowLayer and HideLayer, the latter only when at
			// least one line's flag was set.
			if (LayerStatusChanged != null)
				LayerStatusChanged(this, EventArgs.Empty);
		}

		///--------------------------------------------------------------------
		/// <summary>
		///	寸法線リストに寸法線を追加する
		/// </summary>
		/// <param name="dim">追加する寸法線</param>
		///--------------------------------------------------------------------
		public void Add(DimensionObject dim)
		{
			// Listeners get BeforeChange before the line is styled and stored. Every line added
			// this way, including lines from AddDimensions, has its font,
			// colour, width, dash style, end shapes, end sizes and number format overwritten with
			// this collection's defaults.
			OnBeforeChange();
			dim.Font			= m_Font;
			dim.Color			= m_Color;
			dim.Width			= m_Width;
			dim.Style			= m_Style;
			dim.StartShape		= m_StartShape;
			dim.EndShape		= m_EndShape;
			dim.StartSize		= m_StartSize;
			dim.EndSize			= m_EndSize;
			dim.Format			= m_Format;
			// The line goes into the list through CollectionBase.List, which runs the
			// CollectionBase insert hooks; this class overrides none of them.
			List.Add(dim);
			OnChanged();
			// Handlers are attached after Changed fires, so a Changed listener that edits the new
			// line does not produce a forwarded event for that edit.
			if(dim != null)
			{
				// 寸法線が持つイベントを転送する
				dim.BeforeDataChange += new EventHandler(BeforeDataChange);
				dim.DataChanged += new EventHandler(DataChanged);
			}
		}

		///--------------------------------------------------------------------
		/// <summary>
		///	寸法線を生成して寸法線リストに追加する
		/// </summary>
		/// <param name="start">寸法線の始点</param>
		/// <param name="end">寸法線の終点</param>
		/// <param name="text">寸法線の寸法値文字列</param>
		/// <param name="layout">寸法線配置</param>
		/// <param name="textLocation">寸法値文字列の配置位置</param>
		/// <param name="offset">寸法線オフセット距離</param>
		/// <param name="extLength">引出し線長のY方向の長さ。単位はmm</param>
		/// <param name="layer">最上位層名</param>
		///--------------------------------------------------------------------
		public void Add(PointF start, PointF end, string text, DimLayoutEnum layout, 
			DimTextLocationEnum textLocation, float offset, float extLength, string layer)
		{
			// The line takes layout, text location, offset, extension length and layer from the
			// parameters, not from the collection defaults.
			DimensionObject dim 
				= new DimensionObject(start, end, text, layout, textLocation, 
									offset, extLength, layer);
			dim.Font			= m_Font;
			dim.Color			= m_Color;
			dim.Width			= m_Width;
			dim.Style			= m_Style;
			dim.StartShape		= m_StartShape;
			dim.EndShape		= m_EndShape;
			dim.StartSize		= m_StartSize;
			dim.EndSize			= m_EndSize;
			dim.Format			= m_Format;
			// Here the styles are stamped before BeforeChange, so listeners hear of the change
			// only once the new line is fully built; the list ends up the same as with the other
			// overload.
			OnBeforeChange();
			List.Add(dim);
			OnChanged();
			if(dim != null)
			{
				// 寸法線が持つイベントを転送する
				dim.BeforeDataChange += new EventHandler(BeforeDataChange);
				dim.DataChanged += new EventHandler(DataChanged);
			}
		}

		///--------------------------------------------------------------------
		/// <summary>
		///	追加契機寸法線リストをリストに追加する
		/// </summary>
		/// <param name="dimensions">寸法線リスト</param>
		///--------------------------------------------------------------------
		public void AddDimensions(Dimensions dimensions)
		{
			// Each line goes through Add, so each raises its own BeforeChange and Changed pair and
			// is restyled with this collection's defaults. The same line objects stay in the
			// source collection as well, subscribed to both.
			for(int i = 0;i < dimensions.Count;++i)
			{
                DimensionObject obj = dimensions[i];
				Add(obj);
			}
		}

		/// <summary>
		///	追加契機寸法線配列をリストに追加する
		/// </summary>
		/// <param name="dimensions">寸法線リスト</param>
		public void AddDimensions(List<DimensionObject> dimensions)
		{
			// Same per-line handling as the Dimensions overload: one event pair and one restyle
			// for each element, in list order.
			for (int i = 0; i < dimensions.Count; ++i)
			{
				DimensionObject obj = dimensions[i];
				Add(obj);
			}
		}

		/// <summary>
		///	寸法線リストの回転
		/// </summary>
		public void Rotate(PointF center, float angle)
		{
			// A zero angle returns before any line is touched; any other angle is passed to every
			// line's Rotate about the same centre.
			if (angle == 0.0f)
				return;
			for (int i = 0; i < this.Count; i++)
			{
				this[i].Rotate(center, angle);
			}
		}

		///--------------------------------------------------------------------
		/// <summary>
		///	コレクションから寸法線リストを削除する
		/// </summary>
		/// <param name="dimensions">削除する寸法線リスト</param>
		///--------------------------------------------------------------------
		public void RemoveRange(Dimensions dimensions)
		{
			// Each line goes through Remove(DimensionObject), so lines this collection does not
			// hold are skipped silently, and each removed line raises its own event pair.
			for(int i = 0;i < dimensions.Count;++i)
			{
				Remove(dimensions[i]);
			}
		}

		///--------------------------------------------------------------------
		/// <summary>
		///	コレクションから寸法線配列を削除する
		/// </summary>
		/// <param name="dimensions">削除する寸法線配列</param>
		///--------------------------------------------------------------------
		public void RemoveRange(List<DimensionObject> dimensions)
		{
			// Same as the Dimensions overload: absent lines are ignored, present ones are detached
			// and removed one at a time.
			for (int i = 0; i < dimensions.Count; ++i)
			{
				Remove(dimensions[i]);
			}
		}

		///--------------------------------------------------------------------
		/// <summary>
		///	コレクションから指定Indexの寸法線を削除する
		/// </summary>
		/// <param name="index">削除する寸法線のIndex</param>
		///--------------------------------------------------------------------
		public void Remove(int index)
		{
			// Valid indexes run from 0 to Count-1; with three lines, index 3 or -1 throws
			// InvalidIndexException and raises no events at all.
			if(0 <= index && index < Count)
			{
				OnBeforeChange();
				// A null slot has no handlers to detach, so it is checked before dereferencing.
				if(this[index] != null)
				{
					this[index].BeforeDataChange -= new EventHandler(BeforeDataChange);
					this[index].DataChanged -= new EventHandler(DataChanged);
				}
				// Removal shifts later lines down by one, so an index held by a caller points at
				// the next line afterwards.
				List.RemoveAt(index);
				OnChanged();
			}
			else
			{
				throw new InvalidIndexException("ｲﾝﾃﾞｯｸｽが無効です。", m_ClassName);
			}
		}

		///--------------------------------------------------------------------
		/// <summary>
		///	コレクションから寸法線を削除する
		/// </summary>
		/// <param name="dim">削除する寸法線</param>
		///--------------------------------------------------------------------
		public void Remove(DimensionObject dim)
		{
			// A line that is not held causes neither events nor an exception.
			if(List.Contains(dim))
			{
				OnBeforeChange();
				if(dim != null)
				{
					dim.BeforeDataChange -= new EventHandler(BeforeDataChange);
					dim.DataChanged -= new EventHandler(DataChanged);
				}
				// List.Remove takes out the first matching entry, so if the same line was added
				// twice one copy remains.
				List.Remove(dim);
				OnChanged();
			}
		}

		///--------------------------------------------------------------------
		/// <summary>
		///	コレクションから指定レイヤの図形を削除する
		/// </summary>
		/// <param name="layer">削除する寸法線のレイヤ</param>
		///--------------------------------------------------------------------
		public void Clear(string[] layer)
		{
			// The loop walks from the end so that a removal does not shift the indexes still to be
			// visited. If a layer name appears twice in the array, the second match calls Remove
			// on a line already gone, which the Contains check in Remove turns into a no-op. Layer
			// names are compared exactly and case-sensitively.
			for (int i = List.Count - 1; i >= 0; i--)
			{
                DimensionObject dim = (DimensionObject)List[i];
				for (int j = 0;j < layer.Length;j++)
				{
					if (dim.Layer == layer[j])
						Remove(dim);
				}
			}
		}

		///--------------------------------------------------------------------
		/// <summary>
		/// 指定寸法線がコレクションにあるかどうかを調べる
		/// </summary>
		/// <param name="dim">調査寸法線</param>
		/// <returns>調査寸法線がコレクションにあったらtrue、無かったらfalse</returns>
		///--------------------------------------------------------------------
		public bool Contains(DimensionObject dim)
		{
			return (List.Contains(dim));
		}

		///--------------------------------------------------------------------
		/// <summary>
		/// 指定寸法線がコレクションの何番目にあるかを調べる
		/// </summary>
		/// <param name="dim">調査寸法線</param>
		/// <returns>指定寸法線がコレクションの何番目にあるか。見つからなかった場合は-1</returns>
		///--------------------------------------------------------------------
		public int IndexOf(DimensionObject dim)
		{
			// Calls Equals on each stored line with the argument and returns the first matching
			// position; on an empty collection the loop never runs and -1 is returned.
			for(int i = 0;i < Count;++i)
			{
				if(((DimensionObject)List[i]).Equals(dim))
					return i;
			}
			return -1;
		}

		///--------------------------------------------------------------------
		/// <summary>
		///	寸法線リストのコピーを作成する
		/// </summary>
		///--------------------------------------------------------------------
		public Dimensions Clone()
		{
			// The copy receives only the styling defaults; its Layout, TextLocation, Offset,
			// ExtLength, Layer, Visible, Enabled and ExcludedLayers are left at their initial
			// values.
			Dimensions dimensions = new Dimensions();
			dimensions.Font			= m_Font;
			dimensions.Color		= m_Color;
			dimensions.Width		= m_Width;
			dimensions.Style		= m_Style;
			dimensions.StartShape	= m_StartShape;
			dimensions.EndShape		= m_EndShape;
			dimensions.StartSize	= m_StartSize;
			dimensions.EndSize		= m_EndSize;
			dimensions.Format		= m_Format;
			for(int i = 0;i < Count;++i)
			{
                DimensionObject obj = (DimensionObject)List[i];
				// Each line is rebuilt from its constructor arguments and then from the properties
				// listed below; other line state, such as Visible or Enabled, is not copied by
				// this code.
				DimensionObject objClone 
					= new DimensionObject(obj.Start, obj.End, obj.Text, obj.Layout, 
							obj.TextLocation, obj.Offset, obj.ExtLength, obj.Layer);
				objClone.Font			= obj.Font;
				objClone.Color			= obj.Color;
				objClone.Width			= obj.Width;
				objClone.Style			= obj.Style;
				objClone.StartShape		= obj.StartShape;
				objClone.EndShape		= obj.EndShape;
				objClone.StartSize		= obj.StartSize;
				objClone.EndSize		= obj.EndSize;
				objClone.Format			= obj.Format;
				objClone.Name			= obj.Name;
				objClone.Tag			= obj.Tag;
				objClone.Locked			= obj.Locked;
				// Hashtable.Clone gives a new table holding the same key and value references, so
				// adding or removing entries on the copy's Info leaves the original's table
				// unchanged.
				objClone.Info			= obj.Info.Clone();
				// The copy keeps the per-line styles set just above.
				dimensions.AddKeepingStyle(objClone);
			}
			return dimensions;
		}

		///--------------------------------------------------------------------
		/// <summary>
		///	レイヤーの表示変更
		/// </summary>
		///--------------------------------------------------------------------
		public void ShowLayer()
		{
			// ret turns true as soon as one line exists, so an empty collection raises no
			// LayerStatusChanged.
			bool ret = false;
			for(int i = 0;i < Count;i++)
			{
                DimensionObject dim = (DimensionObject)List[i];
				dim.Visible = true;
				ret = true;
			}
			if (ret)
				OnLayerStatusChanged();
		}
		
		///--------------------------------------------------------------------
		/// <summary>
		///	レイヤーの表示変更
		/// </summary>
		/// <param name="layer">レイヤーの名称</param>
		/// <param name="partialMatch">部分一致可否フラグ</param>
		///--------------------------------------------------------------------
		public void ShowLayer(string layer, bool partialMatch = false)
		{
			// In exact mode both names are upper-cased, so "dim" matches "DIM". In partial mode a
			// line matches when the requested name occurs anywhere in its layer, e.g. "DIM"
			// matches "BASE_DIM_1". An empty requested name in partial mode matches every line,
			// because IndexOf of an empty string returns 0.
			bool ret = false;
			if (!partialMatch)
			{
				for (int i = 0; i < this.Count; i++)
				{
                    DimensionObject dim = (DimensionObject)List[i];
					if (dim.Layer.ToUpper() == layer.ToUpper())
					{
						dim.Visible = true;
						ret = true;
					}
				}
			}
			else
			{
				for(int i = 0;i < this.Count;i++)
				{
                    DimensionObject dim = (DimensionObject)List[i];
					if(dim.Layer.ToUpper().IndexOf(layer.ToUpper()) != -1)
					{
						dim.Visible = true;
						ret = true;
					}
				}
			}
			// The event fires once for the whole call, and only if at least one line matched.
			if (ret)
				OnLayerStatusChanged();
		}
		
		///--------------------------------------------------------------------
		/// <summary>
		///	レイヤーの表示を非表示にする
		/// </summary>
		///--------------------------------------------------------------------
		public void HideLayer()
		{
			// Like ShowLayer(), but clears the flag on each line; an empty collection raises
			// nothing.
			bool ret = false;
			for (int i = 0; i < this.Count; i++)
			{
                DimensionObject dim = (DimensionObject)List[i];
				dim.Visible = false;
				ret = true;
			}
			if (ret)
				OnLayerStatusChanged();
		}

		///--------------------------------------------------------------------
		/// <summary>
		///	レイヤーの表示を非表示にする
		/// </summary>
			///--------------------------------------------------------------------
		public void HideLayer(string layer, bool partialMatch = false)
		{
			// Same matching rules as ShowLayer(string, bool): case-insensitive whole-name match,
			// or substring match when partialMatch is true.
			bool ret = false;
			if (!partialMatch)
			{
				for(int i = 0;i < this.Count;i++)
				{
                    DimensionObject dim = (DimensionObject)List[i];
					if (dim.Layer.ToUpper() == layer.ToUpper())
					{
						dim.Visible = false;
						ret = true;
					}
				}
			}
			else
			{
				for(int i = 0;i < this.Count;i++)
				{
                    DimensionObject dim = (DimensionObject)List[i];
					if(dim.Layer.ToUpper().IndexOf(layer.ToUpper()) != -1)
					{
						dim.Visible = false;
						ret = true;
					}
				}
			}
			// One LayerStatusChanged for the call, and only when something matched.
			if (ret)
				OnLayerStatusChanged();
		}

		///--------------------------------------------------------------------
		/// <summary>
		///	ｺﾝﾄﾛｰﾙ全体のｵﾌﾞｼﾞｪｸﾄの選択可/不可を制御
		/// </summary>
		///	<param name="enabled">選択可フラグ</param>
		///--------------------------------------------------------------------
		public void SetEnabled(bool enabled)
		{
			// Sets every line regardless of layer and raises no event, unlike the Show and Hide
			// methods.
			for(int i = 0;i < this.Count;i++)
			{
                DimensionObject dim = (DimensionObject)List[i];
				dim.Enabled = enabled;
			}
		}

		///--------------------------------------------------------------------
		/// <summary>
		///	ｺﾝﾄﾛｰﾙ全体のｵﾌﾞｼﾞｪｸﾄの選択可/不可を制御
		/// </summary>
		///	<param name="enabled">選択可フラグ</param>
		///--------------------------------------------------------------------
		public void SetEnabled(string layer, bool enabled)
		{
			// When layer equals string.Empty every line is changed; otherwise only lines whose
			// layer matches it case-insensitively. No event is raised.
			for(int i = 0;i < this.Count;i++)
			{
                DimensionObject dim = (DimensionObject)List[i];
				if(layer == string.Empty || dim.Layer.ToUpper() == layer.ToUpper())
					dim.Enabled = enabled;
			}
		}

		///--------------------------------------------------------------------
		/// <summary>
		///	ｺﾝﾄﾛｰﾙ全体のｵﾌﾞｼﾞｪｸﾄの移動/削除等の変更を禁止する
		/// </summary>
		///--------------------------------------------------------------------
		public void Lock()
		{
			// The collection keeps no lock flag of its own, so lines added later keep whatever
			// Locked value they already carry.
			for(int i = 0;i < this.Count;i++)
			{
                DimensionObject dim = (DimensionObject)List[i];
				dim.Locked = true;
			}
		}
	
		///--------------------------------------------------------------------
		/// <summary>
		///	指定図形が所属する指定レイヤの図形の移動/削除等の変更を禁止する
		/// </summary>
		/// <param name="layer">レイヤの名称</param>
		///--------------------------------------------------------------------
		public void Lock(string layer)
		{
			// Matches layer names case-insensitively as whole names, the same way as the exact
			// mode of ShowLayer.
			for(int i = 0;i < Count;i++)
			{
                DimensionObject dim = (DimensionObject)List[i];
				if(dim.Layer.ToUpper() == layer.ToUpper())
					dim.Locked = true;
			}
		}

		///--------------------------------------------------------------------
		/// <summary>
		///	ｺﾝﾄﾛｰﾙ全体のｵﾌﾞｼﾞｪｸﾄの移動/削除等の変更可にする
		/// </summary>
		///--------------------------------------------------------------------
		public void UnLock()
		{
			// Clears Locked on every line without raising any event.
			for(int i = 0;i < this.Count;i++)
			{
                DimensionObject dim = (DimensionObject)List[i];
				dim.Locked = false;
			}
		}

		///--------------------------------------------------------------------
		/// <summary>
		///	ｺﾝﾄﾛｰﾙ全体の指定レイヤのｵﾌﾞｼﾞｪｸﾄの移動/削除等の変更可にする
		/// </summary>
		///--------------------------------------------------------------------
		public void UnLock(string layer)
		{
			// Same case-insensitive whole-name match as Lock(string).
			for(int i = 0;i < Count;i++)
			{
                DimensionObject dim = (DimensionObject)List[i];
				if(dim.Layer.ToUpper() == layer.ToUpper())
					dim.Locked = false;
			}
		}

		///--------------------------------------------------------------------
		/// <summary>
		/// 指定レイヤに所属する図形リストを取得する
		/// </summary>
		/// <param name="layer">検索レイヤの名称</param>
		/// <returns>指定レイヤに所属する図形リスト</returns>
		///--------------------------------------------------------------------
		public Dimensions SearchByLayer(string layer)
		{
			Dimensions result = new Dimensions();
			for(int i = 0;i < Count;i++)
			{
				// This comparison is exact and case-sensitive, unlike the Show and Hide methods.
				// Adding a found line to the result keeps the original line's styles and does
				// not subscribe it to that collection.
				if (this[i].Layer == layer)
					result.InnerList.Add(this[i]);
			}
			// A name that matches nothing yields an empty collection, never null.
			return result;
		}

		///--------------------------------------------------------------------
		/// <summary>
		///  指定レイヤに所属する図形リストを取得する
		/// </summary>
		/// <param name="layers">検索レイヤの名称</param>
		/// <returns>指定レイヤに所属する図形リスト</returns>
		///--------------------------------------------------------------------
		public Dimensions SearchByLayer(string[] layers)
		{
			// Results are concatenated in the order of the layers array, so a layer listed twice
			// contributes its lines twice.
			Dimensions result = new Dimensions();
			for (int i = 0; i < layers.Length; i++)
			{
				Dimensions found = SearchByLayer(layers[i]);
				for (int j = 0; j < found.Count; j++)
					result.InnerList.Add(found[j]);
			}
			return result;
		}

		/// <summary>
		/// 全寸法線を配列に変換する
		/// </summary>
		/// <returns>寸法線の配列</returns>
		public List<DimensionObject> ToList()
		{
			// A new list holding the same line objects in the same order; adding to or removing
			// from it does not change this collection, but edits to a line show in both.
			List<DimensionObject> result = new List<DimensionObject>();
			for (int i = 0; i < Count; i++)
			{
				result.Add((DimensionObject)List[i]);
			}
			return result;
		}

		///--------------------------------------------------------------------
		/// <summary>
		///	全寸法線オブジェクトの各プロパティをデータテーブルに出力する
		/// </summary>
		/// <remarks>
		///	Dimension		: テーブル名
		///	Index			: DimensionsのIndex
		///	Id				: 寸法線のId
		///	SX				: 寸法線の始点X座標
		///	SY				: 寸法線の始点Y座標
		///	EX				: 寸法線の終点X座標
		///	EY				: 寸法線の終点Y座標
		///	Text			: 寸法値
		///	Layout			: 寸法線配置
		///	TextLocation	: 寸法値配置
		///	Offset			: 寸法線オフセット
		///	ExtLength		: 引出し線長
		///	Layer			: レイヤ
		///	FontName		: フォント名
		///	FontSize		: フォントサイズ
		///	FontStyle		: フォントスタイル
		///	Color			: 線色
		///	Width			: 線の太さ
		///	Style			: 線のスタイル
		///	StartShape		: 始点形状
		///	EndShape		: 終点形状
		///	StartWidth		: 始点形状のサイズの幅
		///	EndWidth		: 終点形状のサイズの幅
		///	StartHeight		: 始点形状のサイズの高さ
		///	EndHeight		: 終点形状のサイズの高さ
		///	Format			: 寸法値文字列フォーマット
		///	Name			: オブジェクト名
		///	Tag				: 任意の文字列
		///	Locked			: 移動、削除等の変更許可フラグ
		///	</remarks>
		///--------------------------------------------------------------------
		public DataTable GetProperties()
		{
			//------------------------------------------------
			//	Dimension Table
			//------------------------------------------------
			DataTable tbl = new DataTable("Dimension");
			// One DataColumn variable is reused for every column, and the finally block below
			// refers to whichever one was created last.
			DataColumn col = null;
			try
			{
				// "Index"列を追加する
				col = new DataColumn("Index", Type.GetType("System.Int32"));
				tbl.Columns.Add(col);

				// "Id"列を追加する
				col = new DataColumn("Id", Type.GetType("System.Int32"));
				tbl.Columns.Add(col);

				// "SX"列を追加する
				col = new DataColumn("SX", Type.GetType("System.Single"));
				tbl.Columns.Add(col);

				// "SY"列を追加する
				col = new DataColumn("SY", Type.GetType("System.Single"));
				tbl.Columns.Add(col);

				// "EX"列を追加する
				col = new DataColumn("EX", Type.GetType("System.Single"));
				tbl.Columns.Add(col);

				// "EY"列を追加する
				col = new DataColumn("EY", Type.GetType("System.Single"));
				tbl.Columns.Add(col);

				// "Text"列を追加する
				col = new DataColumn("Text", Type.GetType("System.String"));
				tbl.Columns.Add(col);

				// "Layout"列を追加する
				col = new DataColumn("Layout", Type.GetType("System.String"));
				tbl.Columns.Add(col);

				// "TextLocation"列を追加する
				col = new DataColumn("TextLocation", Type.GetType("System.String"));
				tbl.Columns.Add(col);

				// "Offset"列を追加する
				col = new DataColumn("Offset", Type.GetType("System.Single"));
				tbl.Columns.Add(col);

				// "ExtLength"列を追加する
				col = new DataColumn("ExtLength", Type.GetType("System.Single"));
				tbl.Columns.Add(col);
				
				// "Layer"列を追加する
				col = new DataColumn("Layer", Type.GetType("System.String"));
				tbl.Columns.Add(col);

				// "FontName"列を追加する
				col = new DataColumn("FontName", Type.GetType("System.String"));
				tbl.Columns.Add(col);

				// "FontSize"列を追加する
				col = new DataColumn("FontSize", Type.GetType("System.Single"));
				tbl.Columns.Add(col);

				// "FontStyle"列を追加する
				col = new DataColumn("FontStyle", typeof(FontStyle));
				tbl.Columns.Add(col);

				// "Color"列を追加する
				col = new DataColumn("Color", Type.GetType("System.Int32"));
				tbl.Columns.Add(col);

				// "Width"列を追加する
				col = new DataColumn("Width", Type.GetType("System.Single"));
				tbl.Columns.Add(col);

				// "Style"列を追加する
				col = new DataColumn("Style", typeof(DashStyle));
				tbl.Columns.Add(col);

				// "StartShape"列を追加する
				col = new DataColumn("StartShape", Type.GetType("System.String"));
				tbl.Columns.Add(col);

				// "EndShape"列を追加する
				col = new DataColumn("EndShape", Type.GetType("System.String"));
				tbl.Columns.Add(col);

				// "StartWidth"列を追加する
				col = new DataColumn("StartWidth", Type.GetType("System.Single"));
				tbl.Columns.Add(col);

				// "EndWidth"列を追加する
				col = new DataColumn("EndWidth", Type.GetType("System.Single"));
				tbl.Columns.Add(col);

				// "StartHeight"列を追加する
				col = new DataColumn("StartHeight", Type.GetType("System.Single"));
				tbl.Columns.Add(col);

				// "EndHeight"列を追加する
				col = new DataColumn("EndHeight", Type.GetType("System.Single"));
				tbl.Columns.Add(col);

				// "Format"列を追加する
				col = new DataColumn("Format", Type.GetType("System.String"));
				tbl.Columns.Add(col);

				// "Name"列を追加する
				col = new DataColumn("Name", Type.GetType("System.String"));
				tbl.Columns.Add(col);

				// "Tag"列を追加する
				col = new DataColumn("Tag", Type.GetType("System.String"));
				tbl.Columns.Add(col);

				// "Locked"列を追加する
				col = new DataColumn("Locked", Type.GetType("System.Boolean"));
				tbl.Columns.Add(col);

				// Rows are built in collection order; a line in an excluded layer is skipped but
				// still counts toward the Index values.
				for(int i = 0;i < this.Count;i++)
				{
					DimensionObject dim = this[i];
					// Reading the properties has a side effect: any highlighted line is
					// un-highlighted, even one in an excluded layer, because this runs before the
					// exclusion check.
					if(dim.HighLight) dim.HighLight = false;

					// 除外レイヤ名と比較する
					bool exclude = false;
					// Exclusion compares exact, case-sensitive layer names, unlike ShowLayer's
					// upper-cased comparison.
					if (m_ExcludedLayers != null)
					{
						for (int j = 0; j < m_ExcludedLayers.Length; j++)
						{
							if (dim.Layer == m_ExcludedLayers[j])
							{
								exclude = true;
								break;
							}
						}
					}
					// 除外レイヤ名が見つからなかった場合
					if (exclude == false)
					{
						// ﾃﾞｰﾀﾃｰﾌﾞﾙに１行追加する
						DataRow dr = tbl.NewRow();
						dr["Index"]			= i;
						dr["Id"]			= dim.Id;
						dr["SX"]			= dim.Start.X;
						dr["SY"]			= dim.Start.Y;
						dr["EX"]			= dim.End.X;
						dr["EY"]			= dim.End.Y;
						dr["Text"]			= dim.Text;
						// Layout and TextLocation go into string-typed columns, while the
						// FontStyle and Style columns are typed with their own enums.
						dr["Layout"]		= dim.Layout;
						dr["TextLocation"]	= dim.TextLocation;
						dr["Offset"]		= dim.Offset;
						dr["ExtLength"]		= dim.ExtLength;
						dr["Layer"]			= dim.Layer;
						dr["FontName"]		= dim.Font.Name;
						dr["FontSize"]		= dim.Font.Size;
						dr["FontStyle"]		= dim.Font.Style;
						// The colour is stored as the 32-bit ARGB integer from Color.ToArgb, so
						// Color.FromArgb can rebuild it; a named colour's name is not kept.
						dr["Color"]			= dim.Color.ToArgb();
						dr["Width"]			= dim.Width;
						dr["Style"]			= dim.Style;
						// End shapes are written as their enum names.
						dr["StartShape"]	= dim.StartShape.ToString();
						dr["EndShape"]		= dim.EndShape.ToString();
						// Start and end sizes are each split into separate width and height
						// columns.
						dr["StartWidth"]	= dim.StartSize.Width;
						dr["EndWidth"]		= dim.EndSize.Width;
						dr["StartHeight"]	= dim.StartSize.Height;
						dr["EndHeight"]		= dim.EndSize.Height;
						dr["Format"]		= dim.Format;
						dr["Name"]			= dim.Name;
						dr["Tag"]			= dim.Tag;
						dr["Locked"]		= dim.Locked;
						tbl.Rows.Add(dr);
					}
				}
				return tbl;
			}
			catch(System.Exception ex)
			{
				// Any failure, whether while building columns or while reading a line, is rethrown
				// as ConvertDataTableException; only the original message and this class name are
				// passed on.
				throw (new ConvertDataTableException(ex.Message, m_ClassName));
			}
			finally
			{
				if (col != null)
					col.Dispose();
			}
		}

		/// <summary>全寸法線の付加情報をデータテーブルに出力します。</summary>
		public DataTable GetInfo()
		{

			// One row is produced per Info entry, so a line with no entries contributes no rows
			// and a line with three contributes three rows sharing its Index. ExcludedLayers is
			// not applied here and HighLight is left alone.
			DataTable	tbl = new DataTable("DimensionInfo");
			DataColumn	col = null;

			try
			{
				// Add "Index" column.
				col = new DataColumn("Index", Type.GetType("System.Int32"));
				tbl.Columns.Add(col);

				// Add "Key" column.
				col = new DataColumn("Key", Type.GetType("System.Object"));
				tbl.Columns.Add(col);

				// Add "Value" column.
				col = new DataColumn("Value", Type.GetType("System.Object"));
				tbl.Columns.Add(col);

				// Loop the dimensions.
				for(int i = 0;i < Count;i++)
				{
					// Get info.
					Hashtable	Inf = this[i].Info;

					// Update by each info data.
					foreach(DictionaryEntry entry in Inf)
					{
						// Create the data row.
						DataRow		dr = tbl.NewRow();
						dr["Index"] = i;
						// Keys and values go into Object-typed columns exactly as stored in the
						// Hashtable, with no conversion.
						dr["Key"  ] = entry.Key;
						dr["Value"] = entry.Value;
						tbl.Rows.Add(dr);
					}
				}

				return tbl;
			}
			catch(System.Exception ex)
			{
				// Failures are wrapped the same way as in GetProperties, passing on the message
				// only.
				throw (new ConvertDataTableException(ex.Message, m_ClassName));
			}
			finally
			{
				if(col != null)
					col.Dispose();
			}
		}

		/// <summary>
		/// 寸法線をスタイルを変更せずにリストに追加する
		/// </summary>
		private void AddKeepingStyle(DimensionObject dim)
		{
			// Same event order and event forwarding as Add, without overwriting the line's styles;
			// Clone uses it so copied lines keep the per-line values it set.
			OnBeforeChange();
			List.Add(dim);
			OnChanged();
			dim.BeforeDataChange += new EventHandler(BeforeDataChange);
			dim.DataChanged += new EventHandler(DataChanged);
		}

		///----<< 共通処理 >>-------------

		///--------------------------------------------------------------------
		/// <summary>
		/// 属性BeforeDataChange宛て共通処理
		/// </summary>
		/// <param name="sender">イベントソース</param>
		/// <param name="e">イベントデータ</param>
		///--------------------------------------------------------------------
		private void BeforeDataChange(object sender, System.EventArgs e)
		{
			// Passes a held line's BeforeDataChange on as this collection's BeforeChange, with the
			// collection rather than the line as the sender.
			OnBeforeChange();
		}

		///--------------------------------------------------------------------
		/// <summary>
		/// 属性DataChanged宛て共通処理
		/// </summary>
		/// <param name="sender">イベントソース</param>
		/// <param name="e">イベントデータ</param>
		///--------------------------------------------------------------------
		private void DataChanged(object sender, System.EventArgs e)
		{
			// Passes a held line's DataChanged on as this collection's Changed, so listeners
			// cannot tell a line edit from a list change by the sender.
			OnChanged();
		}
	}
}
