/*
 * Holds an ordered list of CircleObject items and reports every change to it. Add, Remove and the
 * indexers raise BeforeChange before the list changes and Changed after it. Each circle added
 * through Add or the int indexer is subscribed, so its own BeforeDataChange and DataChanged events
 * come back out as this collection's BeforeChange and Changed. The layer methods set Visible,
 * Enabled or Locked on the circles whose Layer matches, and only visibility changes raise
 * LayerStatusChanged. GetProperties and GetInfo export the circles and their Info tables as
 * DataTables whose Index column ties the two together.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace SYRALIO
{
	/// <summary>Circlesクラスの定義を行います。</summary>
	public class Circles : CollectionBase
	{// ###################### Circles Class ###########################
		#region 定義部
		/// <summary>
		/// Passed as the source class name to every InvalidIndexException and
		/// ConvertDataTableException thrown here.
		/// </summary>
		private const	string			m_ClassName = "Circles";
		/// <summary>BeforeChangeイベントのハンドラ</summary><param name="sender">イベントの発生源です。</param>
		/// <param name="e">イベントに関連するデータです。(EventHandlerと同様)</param>
		public			event	EventHandler	BeforeChange;
		/// <summary>Changedイベントのハンドラ</summary>
		/// <param name="sender">イベントの発生源です。</param>
		/// <param name="e">イベントに関連するデータです。(EventHandlerと同様)</param>
		public			event	EventHandler	Changed;
		/// <summary>LayerStatusChangedイベントのハンドラ</summary>
		/// <param name="sender">イベントの発生源です。</param>
		/// <param name="e">イベントに関連するデータです。(EventHandlerと同様)</param>
		public			event	EventHandler	LayerStatusChanged;
		/// <summary>
		/// Collection-level defaults that Clone copies into the new collection; nothing in this
		/// class applies them to the circles it holds.
		/// </summary>
		private			Color			m_Color = Color.Black;
		private			float			m_Width = 1.0f;
		private			DashStyle		m_Style = DashStyle.Solid;
		private			string			m_Layer = string.Empty;
		/// <summary>
		/// Setting Visible through its property raises LayerStatusChanged on every set, even when
		/// the value does not change.
		/// </summary>
		private			bool			m_Visible = true;
		private			bool			m_Enabled = true;
		/// <summary>
		/// Null means no layer is excluded; the match in GetProperties is exact and case-sensitive.
		/// </summary>
		private			string[]		m_ExcludedLayers = null;	// データテーブル取得時に除外するレイヤ
		#endregion

		#region コンストラクタ
		/// <summary>インスタンスを作成します。</summary>
		public Circles() { }
		/// <summary>初期値を指定してインスタンスを作成します。</summary><param name="color">図形の色</param>
		/// <param name="width">図形の太さ</param><param name="style">ラインスタイル</param>
		/// <param name="layer">図形が属するレイヤの名称</param>
		public Circles(Color color, float width, DashStyle style, string layer)
		{
			m_Color = color;
			m_Width = width;
			m_Style = style;
			m_Layer = layer;
		}
		/// <summary>初期値を指定してインスタンスを作成します。</summary><param name="color">図形の色</param>
		/// <param name="width">図形の太さ</param><param name="style">ラインスタイル</param>
		public Circles(Color color, float width, DashStyle style)
		{
			// Layer is not set here, so it stays string.Empty.
			m_Color = color;
			m_Width = width;
			m_Style = style;
		}
		#endregion

		#region プロパティ
		/// <summary>円を取得または設定します。</summary>
		/// <param name="index">0から始まるインデクス番号を指定します。</param>
		/// <returns>CircleObjectクラスのインスタンスが戻ります。</returns>
		public CircleObject this[int index]
		{
			get{return (CircleObject)this.List[index];}
			// Replacing through the indexer unsubscribes the old circle and subscribes to the new
			// circle's change events, like Add.
			set
			{
				// The old circle's handlers must be removed while it can still be reached through
				// the index; after the assignment it is gone from the list. Removing works because
				// delegates built from the same instance method on the same object compare equal.
				if (this[index] != null) { this[index].BeforeDataChange -= new EventHandler(this.BeforeDataChange); this[index].DataChanged -= new EventHandler(this.DataChanged); }
				OnBeforeChange(); this.List[index] = value; OnChanged();
				if (value == null) return;
				value.BeforeDataChange += new EventHandler(this.BeforeDataChange);
				value.DataChanged += new EventHandler(this.DataChanged);
			}
		}
		/// <summary>円を取得または設定します。</summary>
		/// <param name="name">名称を指定します。</param>
		/// <returns>名称(Name)プロパティが一致すると最初に見つかったCircleObjectのインスタンスが戻ります。
		/// nullが戻る場合は、見つかりません。</returns>
		public CircleObject this[string name]
		{
			get
			{
				// Exact, case-sensitive comparison, and the first match wins; when a copy keeps
				// its original's name, the earlier original is the one returned.
				for(int i=0;i<this.Count;i++){if (this[i].Name == name) return this[i];}
				return null;
			}
			set
			{
				for(int i=0;i<this.Count;i++)
				{
					// Every circle with a matching name is replaced, and each replacement goes
					// through the int indexer, which raises its own BeforeChange and Changed
					// inside this pair.
					if (this[i].Name == name)
					{OnBeforeChange(); this[i] = value; OnChanged(); }
				}
			}
		}
		/// <summary>属しているクラス名を取得します。(読取専用)</summary>
		public string ClassName{get{return m_ClassName;}}
		/// <summary>基本となる図形の色を取得または設定します。</summary>
		public Color Color{get{return m_Color;} set{m_Color = value;}}
		/// <summary>基本となる図形の太さを取得または設定します。</summary>
		public float Width{get{return m_Width;} set{m_Width = value;}}
		/// <summary>基本となる図形のラインスタイルを取得または設定します。</summary>
		public DashStyle Style{get{return m_Style;} set{m_Style = value;}}
		/// <summary>図形が属するレイヤを取得または設定します。</summary>
		public string Layer{get{return m_Layer;} set{m_Layer = value;}}
		/// <summary>基本となる図形を表示するか、または表示してあるかどうかを取得または設定します。</summary>
		public bool Visible{get{return m_Visible;} set{m_Visible = value; OnLayerStatusChanged();}}
		/// <summary>基本となる図形が有効かどうかを取得または設定します。</summary>
		public bool Enabled{get{return m_Enabled;} set{m_Enabled = value;}}
		/// <summary>データテーブル取得時に除外するレイヤを取得または設定します。</summary>
		/// <remarks>データテーブルへの変換時に指定されたレイヤの要素は除外されます。</remarks>
		public string[] ExcludedLayers{get{return m_ExcludedLayers;} set{m_ExcludedLayers = value;}}
		#endregion

		#region イベント処理部
		/// <summary>BeforeChangeイベントを発生させます。</summary>
		protected virtual void OnBeforeChange()
		{
			// Raised with this collection as sender and empty arguments, whatever triggered it.
			if (BeforeChange != null) BeforeChange(this, EventArgs.Empty);
		}
		/// <summary>Changedイベントを発生させます。</summary>
		protected virtual void OnChanged()
		{
			if (Changed != null) Changed(this, EventArgs.Empty);
		}
		/// <summary>LayerStatusChangedイベントを発生させます。</summary>
		protected virtual void OnLayerStatusChanged()
		{
			if (LayerStatusChanged != null) LayerStatusChanged(this, EventArgs.Empty);
		}
		#endregion

		#region 追加メソッド群
		/// <summary>円オブジェクトのコレクションに円オブジェクトを追加します。</summary>
		/// <param name="circle">追加する円オブジェクトを指定します。</param>
		public void Add(CircleObject circle)
		{
			// Listeners get BeforeChange while the new circle is not yet in the list, and Changed
			// once Count already includes it.
			OnBeforeChange();
			this.List.Add(circle);
			OnChanged();
			if (circle == null)	return;
			// Subscribing here is what turns a circle's own BeforeDataChange and DataChanged into
			// this collection's BeforeChange and Changed. Removal unsubscribes, so a removed circle
			// no longer raises this collection's events.
			circle.BeforeDataChange += new EventHandler(this.BeforeDataChange);
			circle.DataChanged += new EventHandler(this.DataChanged);
		}
		/// <summary>円オブジェクトのコレクションに円オブジェクトを追加します。</summary>
		/// <param name="center">追加する円オブジェクトの中心座標を指定します。</param>
		/// <param name="radius">追加する円オブジェクトの半径を指定します。</param>
		/// <param name="name">追加する円オブジェクトの名称を指定します。</param>
		/// <param name="color">追加する円オブジェクトの色を指定します。</param>
		/// <param name="width">追加する円オブジェクトの太さを指定します。</param>
		/// <param name="style">追加する円オブジェクトのラインスタイルを指定します。</param>
		/// <param name="layer">追加する円オブジェクトのレイヤを指定します。</param>
		public void Add(PointF center, float radius, string name, Color color, float width, DashStyle style, string layer)
		{
			// The circle is built from the arguments here, so the collection-level Color, Width,
			// Style and Layer play no part in it.
			CircleObject circle = new CircleObject(center, radius, name, color, width, style, layer);
			OnBeforeChange();
			this.List.Add(circle);
			OnChanged();
			if (circle == null)	return;
			circle.BeforeDataChange += new EventHandler(this.BeforeDataChange);
			circle.DataChanged += new EventHandler(this.DataChanged);
		}
		/// <summary>円オブジェクトのコレクションに円オブジェクトを追加します。</summary>
		/// <param name="center">追加する円オブジェクトの中心座標を指定します。</param>
		/// <param name="radius">追加する円オブジェクトの半径を指定します。</param>
		/// <param name="name">追加する円オブジェクトの名称を指定します。</param>
		public void Add(PointF center, float radius, string name)
		{
			CircleObject circle = new CircleObject(center, radius, name);
			OnBeforeChange();
			this.List.Add(circle);
			OnChanged();
			if (circle == null)	return;
			circle.BeforeDataChange += new EventHandler(this.BeforeDataChange);
			circle.DataChanged += new EventHandler(this.DataChanged);
		}
		/// <summary>円オブジェクトのコレクションに円オブジェクトを追加します。</summary>
		/// <param name="center">追加する円オブジェクトの中心座標を指定します。</param>
		/// <param name="radius">追加する円オブジェクトの半径を指定します。</param>
		public void Add(PointF center, float radius)
		{
			CircleObject circle = new CircleObject(center, radius);
			OnBeforeChange();
			this.List.Add(circle);
			OnChanged();
			if (circle == null)	return;
			circle.BeforeDataChange += new EventHandler(this.BeforeDataChange);
			circle.DataChanged += new EventHandler(this.DataChanged);
		}
		/// <summary>他のCirclesクラスのコレクションを追加する</summary>
		/// <param name="circles">追加するCirclesクラスのコレクションを指定する。</param>
		public void AddCircles(Circles circles)
		{
			// Each circle is added by reference, so the same instance ends up in both collections
			// and is subscribed by both.
			for(int i=0;i<circles.Count;i++)
			{
				CircleObject c = circles[i];
				this.Add(c);
			}
		}
		/// <summary>他のリストのコレクションを追加する</summary>
		/// <param name="circles">追加するリストのコレクションを指定する。</param>
		public void AddCircles(List<CircleObject> circles)
		{
			for(int i=0;i<circles.Count;i++)
			{
				CircleObject c = circles[i];
				this.Add(c);
			}
		}
		/// <summary>円をコピーして追加する</summary>
		/// <param name="index">追加する円のインデクス番号を指定する。</param>
		/// <param name="x">X座標方向に移動する量を指定する。</param>
		 /// <param name="y">Y座標方向に移動する量を指定する。</param>
		public void Copy(int index, float x, float y)
		{
			if (0 <= index && index < this.Count)
			{
				// Example: a circle centred at (10, 5) copied with x = 3 and y = -2 gives a new
				// circle centred at (13, 3) with the same radius.
				CircleObject c = (CircleObject)this.List[index];
				PointF p = new PointF(c.Center.X + x, c.Center.Y + y);
				// Visible and Enabled are not passed, so the copy gets whatever this
				// seven-argument constructor sets, unlike Clone, which passes them.
				CircleObject n = new CircleObject(p, c.Radius, c.Name, c.Color, c.Width, c.Style, c.Layer);
				n.RealWidth = c.RealWidth;
				// Tag is assigned by reference, while Info goes through Hashtable.Clone, which
				// gives a new table holding the same key and value objects.
				n.Tag = c.Tag;
				n.Locked = c.Locked;
				n.Info = c.Info.Clone();
				// The copy is appended at the end and keeps the original's name, so lookups by
				// name still find the original first.
				this.Add(n);
			}
			else {throw new InvalidIndexException("ｲﾝﾃﾞｯｸｽが無効です。", m_ClassName);}
		}
		/// <summary>円をコピーして追加する</summary>
		/// <param name="source">コピーする円を指定する。</param>
		/// <param name="x">X座標方向に移動する量を指定する。</param>
		 /// <param name="y">Y座標方向に移動する量を指定する。</param>
		public void Copy(CircleObject source, float x, float y)
		{
			PointF p = new PointF(source.Center.X + x, source.Center.Y + y);
			CircleObject n = new CircleObject(p, source.Radius, source.Name, source.Color, source.Width, source.Style, source.Layer);
			n.RealWidth = source.RealWidth;
			n.Tag = source.Tag;
			n.Locked = source.Locked;
			n.Info = source.Info.Clone();
			this.Add(n);
		}
		/// <summary>円を移動させる</summary>
		/// <param name="index">移動する円のインデクス番号を指定する。</param>
		/// <param name="x">X座標方向に移動する量を指定する。</param>
		 /// <param name="y">Y座標方向に移動する量を指定する。</param>
		public void Move(int index, float x, float y)
		{
			if (0 <= index && index < this.Count)
			{
				CircleObject c = (CircleObject)this.List[index];
				// Center is replaced with a new offset point; the collection raises nothing itself
				// here, so any notification depends on how the circle's Center setter behaves.
				c.Center = new PointF(c.Center.X + x, c.Center.Y + y);
			}
			else {throw new InvalidIndexException("ｲﾝﾃﾞｯｸｽが無効です。", m_ClassName);}
		}
		/// <summary>円を移動させる</summary>
		/// <param name="circle">移動する円を指定する。</param>
		/// <param name="x">X座標方向に移動する量を指定する。</param>
		 /// <param name="y">Y座標方向に移動する量を指定する。</param>
		public void Move(CircleObject circle, float x, float y)
		{
			circle.Center = new PointF(circle.Center.X + x, circle.Center.Y + y);
		}
		/// <summary>円を回転させる</summary>
		/// <param name="center">回転の中心座標を指定する。</param>
		/// <param name="angle">回転の角度(ﾗｼﾞｱﾝ)を指定する。</param>
		public void Rotate(PointF center, float angle)
		{
			// A zero angle returns before any circle is touched; otherwise each circle rotates
			// about the same given center.
			if (angle == 0.0f) return;
			for (int i = 0; i < this.Count; i++)
			{
				this[i].Rotate(center, angle);
			}
		}
		#endregion

		#region 削除メソッド群
		/// <summary>円を削除する。</summary>
		/// <param name="index">0から始まるインデクス番号を指定します。</param>
		public void Remove(int index)
		{
			// Out-of-range indices, including any index into an empty collection, throw
			// InvalidIndexException instead of the list's own exception.
			if (0 <= index && index < this.Count)
			{OnBeforeChange(); if (this[index] != null) { this[index].BeforeDataChange -= new EventHandler(this.BeforeDataChange); this[index].DataChanged -= new EventHandler(this.DataChanged); } this.List.RemoveAt(index); OnChanged(); }
			else {throw new InvalidIndexException("ｲﾝﾃﾞｯｸｽが無効です。", m_ClassName);}
		}
		/// <summary>円を削除する。</summary>
		/// <param name="circles">削除する円が入っているコレクションを指定します。</param>
		public void RemoveRange(Circles circles)
		{
			// Each entry is matched through Remove(CircleObject), so circles that are not in this
			// collection are skipped silently.
			for(int i=0;i<circles.Count;i++){this.Remove(circles[i]);}
		}
		/// <summary>円を削除する。</summary>
		/// <param name="circles">削除するリストを指定します。</param>
		public void RemoveRange(List<CircleObject> circles)
		{
			for(int i=0;i<circles.Count;i++){this.Remove(circles[i]);}
		}
		/// <summary>円を削除する。</summary>
		/// <param name="circle">削除する円オブジェクトを指定します。</param>
		public void Remove(CircleObject circle)
		{
			// Contains and Remove both locate the circle through Equals, and Remove drops only the
			// first match.
			if (this.List.Contains(circle))
			{ OnBeforeChange(); if (circle != null) { circle.BeforeDataChange -= new EventHandler(this.BeforeDataChange); circle.DataChanged -= new EventHandler(this.DataChanged); } this.List.Remove(circle); OnChanged(); }
		}
		#endregion

		#region データ取得メソッド群
		/// <summary>指定したレイヤの円をクリアする。</summary>
		/// <param name="layer">クリアするレイヤを指定する。</param>
		public void Clear(string[] layer)
		{
			// Walking backwards keeps the indices still to visit valid after a removal shifts
			// later items down.
			for(int i = this.List.Count - 1; i >= 0; i--)
			{
				CircleObject c = (CircleObject)this.List[i];
				for(int j=0;j<layer.Length;j++)
				{
					// Matching is exact and case-sensitive. A layer name listed twice does no
					// harm, because the second Remove finds the circle gone and does nothing. Each
					// removed circle raises its own BeforeChange and Changed pair.
					if (c.Layer == layer[j]) this.Remove(c);
				}
			}
		}
		/// <summary>このCirclesのインスタンスの正確なコピーを作成します。</summary>
		/// <returns>Circlesのインスタンスが戻ります。</returns>
		public Circles Clone()
		{
			// The new collection starts with the same defaults but without this collection's
			// ExcludedLayers or event subscribers.
			Circles c = new Circles(m_Color, m_Width, m_Style, m_Layer);
			for(int i=0;i<this.Count;i++)
			{
				CircleObject co = (CircleObject)this.List[i];
				// Unlike Copy, this passes Visible and Enabled and keeps the center unchanged, so
				// the clone holds independent circles matching the originals.
				CircleObject n = new CircleObject(co.Center, co.Radius,
					co.Name, co.Color, co.Width, co.Style, co.Layer, co.Visible, co.Enabled);
				n.RealWidth = co.RealWidth;
				n.Tag = co.Tag;
				n.Locked = co.Locked;
				n.Info = co.Info.Clone();
				c.Add(n);
			}
			return c;
		}
		/// <summary>指定したCircleObjectが、Circlesのコレクションに含まれているかどうかを判断します。</summary>
		/// <param name="circle">検査するCircleObject。</param>
		/// <returns>含まれていればTrue、さもなくばFalse</returns>
		public bool Contains(CircleObject circle)
		{
			return this.List.Contains(circle);
		}
		/// <summary>指定したCircleObjectの、Circlesのコレクション内でのインデクス番号を取得します。</summary>
		/// <param name="circle">検索するCircleObject。</param>
		/// <returns>含まれていればインデクス番号、さもなくば-1</returns>
		public int IndexOf(CircleObject circle)
		{
			for(int i=0;i<this.Count;i++)
			{if (((CircleObject)List[i]).Equals(circle)) return i;}
			return -1;
		}
		#endregion

		#region レイヤメソッド群
		/// <summary>全レイヤのCircleObjectを表示します。</summary>
		public void ShowLayer()
		{
			bool change = false;
			for(int i=0;i<this.Count;i++)
			{
				CircleObject c = (CircleObject)this.List[i];
				c.Visible = true;
				// This is set for any circle, so LayerStatusChanged fires whenever the collection
				// has at least one circle.
				change = true;
			}
			if (change) OnLayerStatusChanged();
		}
		/// <summary>指定したレイヤのCircleObjectを表示します。</summary>
		/// <param name="layer">表示するレイヤ名を指定します。</param>
		/// <param name="partialMatch">指定したレイヤ名の部分一致で表示させる場合はtrueを指定してください。通常はfalse</param>
		public void ShowLayer(string layer, bool partialMatch = false)
		{
			bool change = false;
			if (!partialMatch)
			{
				for(int i=0;i<this.Count;i++)
				{
					CircleObject c = (CircleObject)this.List[i];
					// Comparison ignores case by upper-casing both sides, so "axis" matches a
					// circle on layer "AXIS".
					if (c.Layer.ToUpper() == layer.ToUpper())
					{ c.Visible = true;change = true;}
				}
			}
			else
			{
				for(int i=0;i<this.Count;i++)
				{
					CircleObject c = (CircleObject)this.List[i];
					// Partial mode is a substring test: "ax" matches "AXIS" and "MAX". An empty
					// layer name matches every circle, since IndexOf of an empty string returns 0.
					if (c.Layer.ToUpper().IndexOf(layer.ToUpper()) != -1)
					{ c.Visible = true;change = true;}
				}
			}
			if (change) OnLayerStatusChanged();
		}
		/// <summary>全レイヤのCircleObjectを非表示にします。</summary>
		public void HideLayer()
		{
			bool change = false;
			for(int i=0;i<this.Count;i++)
			{
				CircleObject c = (CircleObject)this.List[i];
				c.Visible = false;
				change = true;
			}
			if (change) OnLayerStatusChanged();
		}
		/// <summary>指定したレイヤのCircleObjectを非表示にします。</summary>
		/// <param name="layer">非表示にするレイヤ名を指定します。</param>
		/// <param name="partialMatch">指定したレイヤ名の部分一致で非表示にする場合はtrueを指定してください。通常はfalse</param>
		public void HideLayer(string layer, bool partialMatch = false)
		{
			bool change = false;
			if (!partialMatch)
			{
				for(int i=0;i<this.Count;i++)
				{
					CircleObject c = (CircleObject)this.List[i];
					// Same matching rules as ShowLayer, with Visible set to false instead.
					if (c.Layer.ToUpper() == layer.ToUpper())
					{ c.Visible = false;change = true;}
				}
			}
			else
			{
				for(int i=0;i<this.Count;i++)
				{
					CircleObject c = (CircleObject)this.List[i];
					if (c.Layer.ToUpper().IndexOf(layer.ToUpper()) != -1)
					{ c.Visible = false;change = true;}
				}
			}
			if (change) OnLayerStatusChanged();
		}
		/// <summary>全レイヤにあるCircleObjectの有効/無効を変更します。</summary>
		/// <param name="enabled">指定値、無効時:false; 有効時:true</param>
		public void SetEnabled(bool enabled)
		{
			for(int i=0;i<this.Count;i++)
			{
				CircleObject c = (CircleObject)this.List[i];
				// Enabled changes raise no event, unlike the visibility methods.
				c.Enabled = enabled;
			}
		}
		/// <summary>指定したレイヤにあるCircleObjectの有効/無効を変更します。</summary>
		/// <param name="layer">対象とするレイヤ名</param>
		/// <param name="enabled">指定値、無効時:false; 有効時:true</param>
		public void SetEnabled(string layer, bool enabled)
		{
			for(int i=0;i<this.Count;i++)
			{
				CircleObject c = (CircleObject)this.List[i];
				// An empty layer name applies the value to every circle; otherwise the layer match
				// ignores case.
				if (layer == string.Empty || c.Layer.ToUpper() == layer.ToUpper()) c.Enabled = enabled;
			}
		}

		/// <summary>全レイヤのCircleObjectをロックします。</summary>
		public void Lock()
		{
			for(int i=0;i<this.Count;i++)
			{
				CircleObject c = (CircleObject)this.List[i];
				c.Locked = true;
			}
		}
		/// <summary>指定したレイヤのCircleObjectをロックします。</summary>
		/// <param name="layer">ロックするレイヤ名を指定します。</param>
		public void Lock(string layer)
		{
			for(int i=0;i<this.Count;i++)
			{
				CircleObject c = (CircleObject)this.List[i];
				// The layer match ignores case; locking raises no event.
				if (c.Layer.ToUpper() == layer.ToUpper()) c.Locked = true;
			}
		}
		/// <summary>全レイヤのCircleObjectのロックを解除します。</summary>
		public void UnLock()
		{
			for(int i=0;i<this.Count;i++)
			{
				CircleObject c = (CircleObject)this.List[i];
				c.Locked = false;
			}
		}
		/// <summary>指定したレイヤのCircleObjectのロックを解除します。</summary>
		/// <param name="layer">ロックを解除するレイヤ名を指定します。</param>
		public void UnLock(string layer)
		{
			for(int i=0;i<this.Count;i++)
			{
				CircleObject c = (CircleObject)this.List[i];
				// Only circles on the named layer are unlocked, with the match ignoring case.
				if (c.Layer.ToUpper() == layer.ToUpper()) c.Locked = false;
			}
		}
		#endregion

		#region 検索メソッド群
		/// <summary>指定した名称のCircleObjectが、Circlesのコレクションに含まれているかどうかを判断します。</summary>
		/// <param name="name">検査するCircleObjectの名称。</param>
		/// <returns>含まれていればCircleObjectのインスタンスが戻ります。さもなくばnull</returns>
		public CircleObject SearchByName(string name)
		{
			for(int i=0;i<this.Count;i++)
			{if (this[i].Name == name) return this[i];}
			return null;
		}
		/// <summary>指定したレイヤのCircleObjectを検索し、コレクションを取得する。</summary>
		/// <param name="layer">対象とするレイヤ名を指定します。</param>
		/// <returns>指定したレイヤに属するCircleObjectが戻ります。</returns>
		public Circles SearchByLayer(string layer)
		{
			Circles ret = new Circles();
			for(int i=0;i<this.Count;i++)
			{
				// Unlike the layer show and lock methods, this match is exact and case-sensitive.
				// The result holds the same circle instances without subscribing to their events.
				if (this[i].Layer == layer)
					ret.InnerList.Add(this[i]);
			}
			return ret;
		}
		/// <summary>指定したレイヤのCircleObjectを検索し、コレクションを取得する。</summary>
		/// <param name="layers">対象とするレイヤ名を指定します。</param>
		/// <returns>指定したレイヤに属するCircleObjectが戻ります。</returns>
		public Circles SearchByLayer(string[] layers)
		{
			Circles ret = new Circles();
			for(int i=0;i<layers.Length;i++)
				ret.InnerList.AddRange(SearchByLayer(layers[i]));
			return ret;
		}
		#endregion

		#region リスト取得メソッド群
		/// <summary>CircleObjectをList(の)コレクションに変換します。</summary>
		/// <returns>List(の)コレクションが戻ります。</returns>
		public List<CircleObject> ToList()
		{
			List<CircleObject> ret = new List<CircleObject>();
			for (int i = 0; i < this.Count; i++)
			{
				// The list is new but holds the same circle instances, so changing the list leaves
				// the collection alone while changing a circle affects both.
				ret.Add((CircleObject)this.List[i]);
			}
			return ret;
		}
		#endregion
		#region DataTable取得メソッド群
		/// <summary>CircleObjectをDataTableに変換します。</summary>
		/// <returns>DataTableのインスタンスが戻ります。</returns>
		/// <exception cref="ConvertDataTableException">データテーブル作成時の例外です。</exception>
		public DataTable GetProperties()
		{
			DataTable ret = new DataTable("Circle");
			DataColumn column = null;
			try
			{
				// Index records the circle's position in this collection, so it lines up with the
				// Index column of GetInfo.
				column = new DataColumn("Index",typeof(System.Int32)); ret.Columns.Add(column);	// インデクス番号
				column = new DataColumn("Id",typeof(Int32)); ret.Columns.Add(column);			// Id番号
				column = new DataColumn("X",typeof(float)); ret.Columns.Add(column);				// 図形の中心座標
				column = new DataColumn("Y",typeof(float)); ret.Columns.Add(column);				// 図形の中心座標
				column = new DataColumn("Radius",typeof(float)); ret.Columns.Add(column);		// 図形の半径
				column = new DataColumn("Name",typeof(string)); ret.Columns.Add(column);			// 図形の名前
				column = new DataColumn("Color",typeof(int)); ret.Columns.Add(column);			// 図形ごとの色
				column = new DataColumn("LineWidth",typeof(float)); ret.Columns.Add(column);		// 図形ごとの表示太さ
				column = new DataColumn("RealWidth",typeof(float)); ret.Columns.Add(column);	// 図形ごとの太さ(座標系)
				column = new DataColumn("LineStyle",typeof(DashStyle)); ret.Columns.Add(column);	// 図形ごとのラインスタイル
				column = new DataColumn("Layer",typeof(string)); ret.Columns.Add(column);		// 図形の属するレイヤ
				column = new DataColumn("Tag",typeof(string)); ret.Columns.Add(column);			// ユーザ設定用の文字列
				column = new DataColumn("Locked",typeof(bool)); ret.Columns.Add(column);			// ロックステータス

				for (int i = 0; i < this.Count; i++)
				{
					CircleObject c = this[i];
					// Highlight is cleared on every circle, including those in excluded layers,
					// before the skip test.
					if (c.HighLight) c.HighLight = false;			// ハイライトを解除する
					bool bSkip = false;
					if (m_ExcludedLayers != null)
					{
						for(int j = 0; j < m_ExcludedLayers.Length; j++)
						{
							if (c.Layer == m_ExcludedLayers[j])
							{ bSkip = true; break;}
						}
					}
					if (!bSkip)
					{
						DataRow row = ret.NewRow();
						// Because i counts every circle, skipped ones leave gaps: with circles 0,
						// 1 and 2 and circle 1 excluded, the rows carry Index 0 and 2.
						row["Index"] = i;
						row["Id"] = c.Id;
						row["X"] = c.Center.X;
						row["Y"] = c.Center.Y;
						row["Radius"] = c.Radius;
						row["Name"] = c.Name;
						// Color is stored as its 32-bit ARGB integer, which Color.FromArgb turns
						// back into the same color.
						row["Color"] = c.Color.ToArgb();
						row["LineWidth"] = c.Width;
						row["RealWidth"] = c.RealWidth;
						row["LineStyle"] = c.Style;
						row["Layer"] = c.Layer;
						row["Tag"] = c.Tag;
						row["Locked"] =  c.Locked;
						ret.Rows.Add(row);
					}
				}
				return ret;
			}
			catch(System.Exception e){throw new ConvertDataTableException(e.Message, m_ClassName);}
			finally {if (column != null) column.Dispose();}
		}
		/// <summary>CircleObjectの[Info]カラムをDataTableに変換します。</summary>
		/// <returns>DataTableのインスタンスが戻ります。</returns>
		/// <exception cref="ConvertDataTableException">データテーブル作成時の例外です。</exception>
		public DataTable GetInfo()
		{
			// ExcludedLayers is not applied here, so Info rows may refer to circles that
			// GetProperties left out.
			DataTable ret = new DataTable("CircleInfo");
			DataColumn column = null;
			try
			{
				column = new DataColumn("Index",typeof(System.Int32)); ret.Columns.Add(column);	// インデクス番号
				column = new DataColumn("Key",typeof(object)); ret.Columns.Add(column);			// Key
				column = new DataColumn("Value",typeof(object)); ret.Columns.Add(column);			// Value

				for (int i = 0; i < this.Count; i++)
				{
					Hashtable h = this[i].Info;
					// There is one row per Info entry, and a circle with an empty Info adds no
					// rows. Hashtable enumeration order is not defined, so row order within one
					// circle can vary.
					foreach(DictionaryEntry de in h)
					{
						DataRow row = ret.NewRow();
						row["Index"] = i;
						row["Key"] =  de.Key;
						row["Value"] = de.Value;
						ret.Rows.Add(row);
					}
				}
				return ret;
			}
			catch(System.Exception e){throw new ConvertDataTableException(e.Message, m_ClassName);}
			finally {if (column != null) column.Dispose();}
		}
		#endregion

		#region プロパティ変更時イベント
		/// <summary>CircleObjectがActionedやModifiedを開始しようとするときに呼び出されます。</summary>
		/// <param name="sender">イベントの発生源を取得します。</param>
		/// <param name="e">イベント引数を取得します。</param>
		private void BeforeDataChange(object sender, EventArgs e)
		{
			// The sending circle is not passed on; listeners only learn that something in this
			// collection is about to change.
			OnBeforeChange();
		}
		/// <summary>CircleObjectがActionedやModifiedを終了したときに呼び出されます。</summary>
		/// <param name="sender">イベントの発生源を取得します。</param>
		/// <param name="e">イベント引数を取得します。</param>
		private void DataChanged(object sender, EventArgs e)
		{
			OnChanged();
		}
		#endregion
	}
}
