/*
 * Keeps an ordered list of text objects for a drawing panel, along with a default font, color and
 * layer that the text-based Add overloads use. Add, Remove and the indexer setter raise
 * BeforeChange before a structural change and Changed after it. While an item is in the list, its
 * own BeforeDataChange and DataChanged events are re-raised as this list's BeforeChange and
 * Changed, with this list as sender. The ShowLayer and HideLayer overloads and the Visible setter
 * raise LayerStatusChanged. The search methods return new lists that share the same item objects
 * but do not subscribe to them, and GetProperties and GetInfo flatten the items into DataTables.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;


namespace SYRALIO
{
	/// <summary>複数の文字情報をあつかうクラスです。</summary>
	public class Strings : CollectionBase
	{
#region ユーザーイベントの宣言

		/// <summary>変更直前に発生する</summary>
		public event EventHandler BeforeChange;
		/// <summary>変更後に発生する</summary>
		public event EventHandler Changed;
		/// <summary>レイヤ状態が変わった時に発生する</summary>
		public event EventHandler LayerStatusChanged;

#endregion

#region メンバー定数/変数

		/// <summary>クラスの名称</summary>
		private const string m_ClassName = "Strings";
		/// <summary>文字リストの既定フォント</summary>
		private Font   m_Font   = new Font("ＭＳ ゴシック", 9);
		/// <summary>文字リストの既定色</summary>
		private Color  m_Color  = Color.Black;
		/// <summary>文字リストのレイヤー名</summary>
		private string m_Layer  = string.Empty;
		/// <summary>文字リスト全体の見せる/見せない</summary>
		private bool   m_Visible  = true;
		/// <summary>文字リストの操作の可能/可能でない</summary>
		private bool   m_Enabled  = true;
		/// <summary>除外レイヤー名の配列</summary>
		private string[] m_ExcludedLayers = null;

#endregion

#region コンストラクタ/デストラクタ

		/// <summary>文字リストのインスタンスを初期化します。</summary>
		public Strings()
		{

		}

		/// <summary>文字リストのインスタンスを初期化します。</summary>
		/// <param name="font">文字リストの既定フォント</param>
		/// <param name="color">文字リストの既定色</param>
		/// <param name="layer">文字リストのレイヤー名</param>
		public Strings(Font font, Color color, string layer)
		{
			// The values are stored as given with no checks; the parameterless constructor instead
			// keeps the field defaults.
			m_Font   = font;
			m_Color  = color;
			m_Layer  = layer;
		}

#endregion

#region プロパティの定義

		/// <summary>指定した位置にある要素を取得または設定をします。</summary>
		/// <param name="index">参照する位置</param>
		/// <returns>索引indexの文字オブジェクト</returns>
		public StringObject this[int index]
		{
			get { return (StringObject)List[index]; }
			set
			{
				// BeforeChange fires before the old item is read, so an out-of-range index throws
				// after BeforeChange has been raised and Changed is never raised.
				OnBeforeChange();
				// Replacing an item here unsubscribes the old item's events and subscribes the
				// new one, so later edits to the new item are relayed.
				StringObject old = (StringObject)List[index];
				if(old != null)
				{
					old.BeforeDataChange -= new EventHandler(this.BeforeDataChange);
					old.DataChanged      -= new EventHandler(this.DataChanged);
				}
				List[index] = value;
				if(value != null)
				{
					value.BeforeDataChange += new EventHandler(this.BeforeDataChange);
					value.DataChanged      += new EventHandler(this.DataChanged);
				}
				OnChanged();
			}
		}

		/// <summary>クラスの名称を返します</summary>
		public string ClassName
		{
			get { return m_ClassName; }
		}

		/// <summary>文字リストの既定フォントを取得または設定します。</summary>
		public Font Font
		{
			get { return m_Font; }
			// Changing the default font affects only later Add calls that use the defaults; items
			// already in the list keep the font they were built with.
			set { m_Font = value; }
		}

		/// <summary>文字リストの既定色を取得または設定します。</summary>
		public Color Color
		{
			get { return m_Color; }
			set { m_Color = value; }
		}

		/// <summary>文字リストのレイヤー名を取得または設定します。</summary>
		public string Layer
		{
			get { return m_Layer; }
			// Read by the Add(text, leftTop, angle) and Add(text, angle, font) overloads when they
			// build an item, so a new value applies only to items added after it.
			set { m_Layer = value; }
		}

		/// <summary>文字リスト全体の見せる/見せないを取得または設定します。</summary>
		public bool Visible
		{
			get { return m_Visible; }
			set
			{
				// Raises LayerStatusChanged on every assignment, even when the value is unchanged,
				// and does not change any item's own Visible flag.
				m_Visible = value;
				OnLayerStatusChanged();
			}
		}

		/// <summary>文字リストの操作の可能/可能でないを取得または設定します。</summary>
		public bool Enabled
		{
			get { return m_Enabled; }
			// Only stores the flag; it is not pushed to the items, which SetEnabled does
			// separately.
			set { m_Enabled = value; }
		}

		/// <summary>除外リストを取得または設定します。</summary>
		public string[] ExcludedLayers
		{
			get { return m_ExcludedLayers; }
			// Read only by GetProperties, where null means no layer is skipped; the array is kept
			// as given, so later edits to it are seen.
			set { m_ExcludedLayers = value; }
		}

#endregion

#region イベントハンドラの定義

		/// <summary>ユーザーが文字リストの情報を変更する直前に呼び出されます。</summary>
		protected virtual void OnBeforeChange()
		{
			// With no subscribers nothing happens; the sender is always this list and the args are
			// empty.
			if(BeforeChange != null) BeforeChange(this, EventArgs.Empty);
		}

		/// <summary>ユーザーが文字リストの情報を変更した後に呼び出されます。</summary>
		protected virtual void OnChanged()
		{
			if(Changed != null) Changed(this, EventArgs.Empty);
		}

		/// <summary>文字のレイヤ状態が変わった時に呼び出されます</summary>
		protected virtual void OnLayerStatusChanged()
		{
			if(LayerStatusChanged != null) LayerStatusChanged(this, EventArgs.Empty);
		}

		#endregion

#region メソッドの定義

		/// <summary>文字リストの最後に文字オブジェクトを追加します。</summary>
		/// <param name="s">文字オブジェクト</param>
		public void Add(StringObject s)
		{
			// Subscription happens after Changed has fired, so if a Changed handler edits s, that
			// edit is not relayed by this list.
			OnBeforeChange();
			List.Add(s);
			OnChanged();

			if(s != null)
			{
				s.BeforeDataChange += new EventHandler(this.BeforeDataChange);
				s.DataChanged      += new EventHandler(this.DataChanged);
			}
		}

		/// <summary>文字情報を使って、文字リストの最後に文字オブジェクトを追加します。</summary>
		/// <param name="text">文字列</param>
		/// <param name="leftTop">基準位置</param>
		/// <param name="angle">傾き(度)</param>
		/// <param name="font">フォントの種類</param>
		/// <param name="color">色</param>
		/// <param name="layer">レイヤー名</param>
		public void Add(string text, PointF leftTop, float angle, Font font, Color color, string layer)
		{
			// The item is built from the arguments only; the list's defaults are not used by this
			// overload.
			StringObject s = new StringObject(text, leftTop, angle, font, color, layer);
			OnBeforeChange();
			List.Add(s);
			OnChanged();

			if(s != null)
			{
				s.BeforeDataChange += new EventHandler(this.BeforeDataChange);
				s.DataChanged      += new EventHandler(this.DataChanged);
			}
		}

		/// <summary>既定の文字情報を使って、文字リストの最後に文字オブジェクトを追加します。</summary>
		/// <param name="text">文字列</param>
		/// <param name="leftTop">基準位置</param>
		/// <param name="angle">傾き(度)</param>
		public void Add(string text, PointF leftTop, float angle)
		{
			// The current defaults are read at call time, so an item added after Font, Color or
			// Layer changes picks up the new values.
			StringObject s = new StringObject(text, leftTop, angle, m_Font, m_Color, m_Layer);
			OnBeforeChange();
			List.Add(s);
			OnChanged();

			if(s != null)
			{
				s.BeforeDataChange += new EventHandler(this.BeforeDataChange);
				s.DataChanged      += new EventHandler(this.DataChanged);
			}
		}

		/// <summary>既定のレイヤー名を使って、文字リストの最後に文字オブジェクトを追加します。</summary>
		/// <param name="text">文字列</param>
		/// <param name="angle">傾き(度)</param>
		/// <param name="font">フォント</param>
		public void Add(string text, float angle, Font font)
		{
			// This constructor takes no position; the layer is set before the item is subscribed,
			// so any change event it raises for that assignment does not reach this list.
			StringObject s = new StringObject(text, font, angle);
			s.Layer = m_Layer;
			OnBeforeChange();
			List.Add(s);
			OnChanged();

			if(s != null)
			{
				s.BeforeDataChange += new EventHandler(this.BeforeDataChange);
				s.DataChanged      += new EventHandler(this.DataChanged);
			}
		}

		/// <summary>文章リスト情報を文字リストに追加します。</summary>
		/// <param name="strings">文章リスト情報</param>
		public void AddStrings(Strings strings)
		{
			// The same item objects are added, not copies, so an item that is also in the source
			// list is subscribed by both lists; N items produce N BeforeChange/Changed pairs.
			for(int i=0; i<strings.Count; i++)
			{
				StringObject s = strings[i];
				Add(s);
			}
		}

		/// <summary>文章リスト情報を文字リストに追加します。</summary>
		/// <param name="strings">文章リスト情報</param>
		public void AddStrings(List<StringObject> strings)
		{
			// Same as the overload above: shared objects, one event pair per item, in list order.
			for(int i=0; i<strings.Count; i++)
			{
				StringObject s = strings[i];
				Add(s);
			}
		}

		/// <summary>文章の情報をコピーして文字リストに追加します。</summary>
		/// <param name="index">元になる文字情報の索引</param>
		/// <param name="x">基準位置のﾇﾚ値</param>
		/// <param name="y">基準位置のﾇﾚ値</param>
		public void Copy(int index, float x, float y)
		{
			// The copy's position is the source's position shifted by the offset; for example,
			// LeftTop (10,20) with x=5 and y=-3 gives (15,17).
			if(0 <= index && index < Count)
			{
				StringObject s = (StringObject)List[index];
				PointF p = new PointF(s.LeftTop.X + x, s.LeftTop.Y + y);
				StringObject ss = new StringObject(s.Text, p, s.Angle, s.Font, s.Color, s.Layer);
				ss.Tag = s.Tag;
				ss.Locked = s.Locked;
				// Tag and Locked are assigned directly and Info gets its own Clone; Visible,
				// Enabled and TextSize are not passed on here, unlike in Clone.
				ss.Info = s.Info.Clone();
				Add(ss);
			}
			else
			{
				// Raised before any event, so listeners see nothing for a bad index.
				throw new InvalidIndexException("ｲﾝﾃﾞｯｸｽが無効です。", m_ClassName);
			}
		}

		/// <summary>文章の情報をコピーして文字リストに追加します。</summary>
		/// <param name="source">コピー元の文章情報</param>
		/// <param name="x">基準位置のﾇﾚ値</param>
		/// <param name="y">基準位置のﾇﾚ値</param>
		public void Copy(StringObject source, float x, float y)
		{
			// The source does not have to be in this list; a null source throws
			// NullReferenceException when LeftTop is read, before anything is added.
			PointF p = new PointF(source.LeftTop.X + x, source.LeftTop.Y + y);
			StringObject ss = new StringObject(source.Text, p, source.Angle, source.Font, source.Color, source.Layer);
			ss.Tag = source.Tag;
			ss.Locked = source.Locked;
			ss.Info = source.Info.Clone();
			Add(ss);
		}

		/// <summary>文章の基準位置を移動します。</summary>
		/// <param name="index">文字オブジェクトの索引</param>
		/// <param name="x">基準位置のﾇﾚ値</param>
		/// <param name="y">基準位置のﾇﾚ値</param>
		public void Move(int index, float x, float y)
		{
			if(0 <= index && index < Count)
			{
				StringObject s = (StringObject)List[index];
				// Only the item's LeftTop changes; this list raises nothing itself, and any
				// notification comes through the item's own events, which it relays while the item
				// is subscribed.
				s.LeftTop = new PointF(s.LeftTop.X + x, s.LeftTop.Y + y);
			}
			else
			{
				throw new InvalidIndexException("ｲﾝﾃﾞｯｸｽが無効です。", m_ClassName);
			}
		}

		/// <summary>文章の基準位置を移動します。</summary>
		/// <param name="s">文字オブジェクト</param>
		/// <param name="x">基準位置のﾇﾚ値</param>
		/// <param name="y">基準位置のﾇﾚ値</param>
		public void Move(StringObject s, float x, float y)
		{
			// The item is not checked for membership, so any StringObject can be moved this way.
			s.LeftTop = new PointF(s.LeftTop.X + x, s.LeftTop.Y + y);
		}

		/// <summary>文章を指定した位置を中心に回転させます。</summary>
		/// <param name="center">回転の中心位置</param>
		/// <param name="angle">回転させる角度(度)</param>
		public void Rotate(PointF center, float angle)
		{
			// A zero angle returns at once, so no item is touched.
			if(angle == 0.0F){return;}

			for(int i=0; i<Count; i++)
			{
				// Every item turns about the same center by the same angle, whatever its layer,
				// Visible or Locked state.
				this[i].Rotate(center, angle);
			}
		}

		/// <summary>文章リスト内を文章を削除します。</summary>
		/// <param name="strings">文章情報を含んだ文章リスト</param>
		public void RemoveRange(Strings strings)
		{
			// Each item is removed through Remove(StringObject), so items that are not in this
			// list are skipped silently, and every actual removal raises its own event pair.
			for(int i=0; i<strings.Count; i++)
			{
				this.Remove(strings[i]);
			}
		}

		/// <summary>文章リスト内を文章を削除します。</summary>
		/// <param name="strings">文章情報を含んだ文章リスト</param>
		public void RemoveRange(List<StringObject> strings)
		{
			// Same as above, for a generic list.
			for(int i=0; i<strings.Count; i++)
			{
				this.Remove(strings[i]);
			}
		}

		/// <summary>文章オブジェクトを文章リスト内から削除します。</summary>
		/// <param name="index">文章オブジェクトの索引</param>
		public void Remove(int index)
		{
			if(0 <= index && index < Count)
			{
				// BeforeChange fires only after the index has passed the range check.
				OnBeforeChange();
				if(this[index] != null)
				{
					// Unsubscribing before RemoveAt means that once the item is gone, its edits no
					// longer raise this list's events.
					this[index].BeforeDataChange -= new EventHandler(this.BeforeDataChange);
					this[index].DataChanged      -= new EventHandler(this.DataChanged);
				}
				List.RemoveAt(index);
				OnChanged();
			}
			else
			{
				throw new InvalidIndexException("ｲﾝﾃﾞｯｸｽが無効です。", m_ClassName);
			}
		}

		/// <summary>文章オブジェクトを文章リスト内から削除します。</summary>
		/// <param name="s">文章オブジェクト</param>
		public void Remove(StringObject s)
		{
			// Remove unsubscribes from the item's events, so an item removed here no longer
			// raises this list's BeforeChange/Changed when edited.
			if(List.Contains(s))
			{
				// An item that is not in the list causes no events and no exception; List.Contains
				// and List.Remove compare by Equals and act on the first match.
				OnBeforeChange();
				if(s != null)
				{
					s.BeforeDataChange -= new EventHandler(this.BeforeDataChange);
					s.DataChanged      -= new EventHandler(this.DataChanged);
				}
				List.Remove(s);
				OnChanged();
			}
		}

		/// <summary>指定したレイヤー名と一致する文章オブジェクトを文字リスト内から削除します。</summary>
		/// <param name="layer">レイヤー名</param>
		public void Clear(string[] layer)
		{
			// Walking from the end means a removal never shifts an index still to be visited; with
			// three items, removing index 2 and then 1 leaves index 0 valid.
			for(int i=List.Count - 1; 0 <= i; i--)
			{
				StringObject s = (StringObject)List[i];

				// The comparison is exact and case-sensitive; if a name appears twice in the
				// array, the second Remove finds nothing and does nothing.
				for(int j=0; j<layer.Length; j++){if(s.Layer == layer[j]) Remove(s);}
			}
		}

		/// <summary>文章リストを複製したものを返します。</summary>
		/// <returns>文章リストのﾃﾞｰﾀを複製したもの</returns>
		public Strings Clone()
		{
			// The new list copies only the default font, color and layer; its Visible, Enabled and
			// ExcludedLayers start at their field defaults.
			Strings strs = new Strings(m_Font, m_Color, m_Layer);

			for(int i=0; i<Count; i++)
			{
				StringObject s = (StringObject)List[i];
				// Unlike Copy, this constructor call also carries Visible and Enabled, and
				// TextSize is copied next, so each clone item matches its source more closely.
				StringObject ss = new StringObject(s.Text, s.LeftTop, s.Angle, s.Font, s.Color, s.Layer, s.Visible, s.Enabled);
				ss.TextSize = s.TextSize;
				ss.Tag = s.Tag;
				ss.Locked = s.Locked;
				ss.Info = s.Info.Clone();
				// Going through Add subscribes the clone to its own new items; the events it
				// raises here go to no one, because nothing can have subscribed to the clone yet.
				strs.Add(ss);
			}
			return strs;
		}

		/// <summary>文章リストに文章があるかどうかを調べます。</summary>
		/// <param name="s">文章情報</param>
		/// <returns>文章を含んでいるか</returns>
		public bool Contains(StringObject s)
		{
			return List.Contains(s);
		}

		/// <summary>文章リストから文章が何番目にあるかを返します。</summary>
		/// <param name="s">文章情報</param>
		/// <returns>存在する位置の添字。見つからければ-1</returns>
		public int IndexOf(StringObject s)
		{
			for(int i=0; i<Count; i++)
			{
				// Returns the first position whose item's Equals matches s, or -1 if none does,
				// which includes an empty list.
				if(((StringObject)List[i]).Equals(s)) return i;
			}
			return -1;
		}

		/// <summary>文章リストのすべての文章を表示するようにします。</summary>
		public void ShowLayer()
		{
			bool updated = false;
			
			// すべての文章を表示させます
			for(int i=0; i<Count; i++)
			{
				StringObject s = (StringObject)List[i];
				s.Visible = true;
				// The flag is set for every item, even one that was already visible, so only an
				// empty list skips the event; the list's own Visible field is not changed.
				updated = true;
			}
			// 表示・非表示が変わった場合は、イベントを発生させます
			if(updated) this.OnLayerStatusChanged();
		}

		/// <summary>指定したレイヤ名の文章が表示されるようにします。</summary>
		/// <param name="layer">ﾚｲﾔ名</param>
		/// <param name="partialMatch">部分一致で比較するかどうか</param>
		public void ShowLayer(string layer, bool partialMatch = false)
		{
			bool updated = false;
			
			if(!partialMatch)
			{
				// レイヤ名が完全に一致する文章を表示させます
				for(int i=0; i<Count; i++)
				{
					StringObject s = (StringObject)List[i];
					// The comparison ignores case through ToUpper, so "Dim" matches an item on
					// layer "DIM".
					if(s.Layer.ToUpper() == layer.ToUpper())
					{
						s.Visible = true;
						updated = true;
					}
				}
			}
			else
			{
				// レイヤ名が部分的に一致する文章を表示させます
				for(int i=0; i<Count; i++)
				{
					StringObject s = (StringObject)List[i];
					// Substring match: "dim" finds both "DIM_TEXT" and "SubDim", and an empty
					// layer string matches every item because IndexOf("") returns 0.
					if(s.Layer.ToUpper().IndexOf(layer.ToUpper()) != -1)
					{
						s.Visible = true;
						updated = true;
					}
				}
			}
			// 表示・非表示が変わった場合は、イベントを発生させます
			if(updated) this.OnLayerStatusChanged();
		}

		/// <summary>文章リストのすべての文章を表示しないようにします。</summary>
		public void HideLayer()
		{
			bool updated = false;

			for(int i=0; i<Count; i++)
			{
				StringObject s = (StringObject)List[i];
				// As in ShowLayer, the flag is set for every item, so the event fires whenever the
				// list is not empty.
				s.Visible = false;
				updated = true;
			}
			// 表示・非表示が変わった場合は、イベントを発生させます
			if(updated) this.OnLayerStatusChanged();
		}

		/// <summary>指定したレイヤ名の文章が表示されないようにします。</summary>
		/// <param name="layer">ﾚｲﾔ名</param>
		/// <param name="partialMatch">部分一致で比較するかどうか</param>
		public void HideLayer(string layer, bool partialMatch = false)
		{
			bool updated = false;
			
			if(!partialMatch)
			{
				// レイヤ名が完全に一致する文章を表示させません
				for(int i=0; i<Count; i++)
				{
					StringObject s = (StringObject)List[i];
					// Case-insensitive exact match, the mirror of ShowLayer; a null layer throws
					// once there is at least one item.
					if(s.Layer.ToUpper() == layer.ToUpper())
					{
						s.Visible = false;
						updated = true;
					}
				}
			}
			else
			{
				// レイヤ名が部分的に一致する文章を表示させません
				for(int i=0; i<Count; i++)
				{
					StringObject s = (StringObject)List[i];
					// Partial matching works as in ShowLayer, so an empty string hides every item.
					if(s.Layer.ToUpper().IndexOf(layer.ToUpper()) != -1)
					{
						s.Visible = false;
						updated = true;
					}
				}
			}
			// 表示・非表示が変わった場合は、イベントを発生させます
			if(updated) this.OnLayerStatusChanged();
		}

		/// <summary>すべての文章の操作を指定した状態にします。</summary>
		/// <param name="enabled">操作可能/可能でない</param>
		public void SetEnabled(bool enabled)
		{
			for(int i=0; i<Count; i++)
			{
				StringObject s = (StringObject)List[i];
				// No event is raised, and the list's own Enabled field is left as it is.
				s.Enabled = enabled;
			}
		}

		/// <summary>指定したレイヤ名の文章の操作を指定した状態にします。</summary>
		/// <param name="layer">ﾚｲﾔ名</param>
		/// <param name="enabled">操作可能/可能でない</param>
		public void SetEnabled(string layer, bool enabled)
		{
			for(int i=0; i<Count; i++)
			{
				StringObject s = (StringObject)List[i];
				// An empty layer name matches every item, so SetEnabled("", false) disables the
				// whole list, the same as SetEnabled(false).
				if(layer == string.Empty || s.Layer.ToUpper() == layer.ToUpper())s.Enabled = enabled;
			}
		}

		/// <summary>全ての文章をロック状態にします。</summary>
		public void Lock()
		{
			for(int i=0; i<Count; i++)
			{
				StringObject s = (StringObject)List[i];
				// No event is raised by the list for lock changes.
				s.Locked = true;
			}
		}
		
		/// <summary>指定したレイヤ名の文字をロック状態にします。</summary>
		/// <param name="layer">ﾚｲﾔ名</param>
		public void Lock(string layer)
		{
			for(int i=0; i<Count; i++)
			{
				StringObject s = (StringObject)List[i];
				// Case-insensitive, unlike SearchByLayer and Clear, which compare layer names
				// exactly.
				if(s.Layer.ToUpper() == layer.ToUpper())s.Locked = true;
			}
		}

		/// <summary>全ての文章をアンロック状態にします。</summary>
		public void UnLock()
		{
			for(int i=0; i<Count; i++)
			{
				StringObject s = (StringObject)List[i];
				s.Locked = false;
			}
		}

		/// <summary>指定したレイヤ名の文章をアンロック状態にします。</summary>
		/// <param name="layer">ﾚｲﾔ名</param>
		public void UnLock(string layer)
		{
			for(int i=0; i<Count; i++)
			{
				StringObject s = (StringObject)List[i];
				// Only items whose layer matches, ignoring case, are unlocked; others keep their
				// state.
				if(s.Layer.ToUpper() == layer.ToUpper())s.Locked = false;
			}
		}

		/// <summary>文章リストから目標の内レイヤー名が一致するものを抜き出します。</summary>
		/// <param name="layer">レイヤ名</param>
		/// <returns>目標の文章群</returns>
		public Strings SearchByLayer(string layer)
		{
			Strings strs = new Strings();
			// Exact, case-sensitive match. Results are the same objects; the result list does not
			// subscribe to their events.
			for(int i=0; i<Count; i++){if(this[i].Layer == layer) strs.InnerList.Add(this[i]);}
			return strs;
		}

		/// <summary>文章リストから目標の内レイヤー名が一致するものを抜き出します。</summary>
		/// <param name="layers">レイヤ名の配列</param>
		/// <returns>目標の文章群</returns>
		public Strings SearchByLayer(string[] layers)
		{
			Strings strs = new Strings();
			// Results are appended in the order of the array, so a name that appears twice in the
			// array brings its items twice; InnerList skips events and subscription.
			for(int i=0; i<layers.Length; i++){strs.InnerList.AddRange(SearchByLayer(layers[i]));}
			return strs;
		}

		/// <summary>文章リストから目標のﾀｸﾞが一致するものを抜き出します。</summary>
		/// <param name="tag">指定するﾀｸﾞ</param>
		/// <returns>目標の文章群</returns>
		public Strings SearchByTag(string tag)
		{
			Strings strs = new Strings();
			for(int i=0; i<Count; i++)
			{
				StringObject s = (StringObject)List[i];
				// Exact equality on Tag; the result holds the same objects, unsubscribed.
				if(s.Tag == tag) strs.InnerList.Add(s);
			}
			return strs;
		}
		/// <summary>文章リストから目標のレイヤ名とﾀｸﾞが一致するものを抜き出します。</summary>
		/// <param name="layer">レイヤ名の配列</param>
		/// <param name="tag">指定するﾀｸﾞ</param>
		/// <returns>目標の文章群</returns>
		public Strings SearchByTag(string[] layer, string tag)
		{
			Strings strs = new Strings();
			for(int i=0; i<Count; i++)
			{
				StringObject s = (StringObject)List[i];
				// An item is added once for each array entry matching its layer, so a repeated
				// layer name duplicates it in the result.
				for(int j=0; j<layer.Length; j++){if(s.Layer == layer[j] && s.Tag == tag) strs.InnerList.Add(s);}
			}
			return strs;
		}

		/// <summary>文章リストをリスト化して戻す</summary>
		/// <returns>文章リスト</returns>
		public List<StringObject> ToList()
		{
			// A new list of the same objects; adding to or removing from it does not change this
			// collection.
			List<StringObject> l = new List<StringObject>();
			for(int i=0; i<Count; i++)
			{
				l.Add((StringObject)List[i]);
			}
			return l;
		}

		/// <summary>DataTable形式で文章のﾌﾟﾛﾊﾟﾃｨを返す</summary>
		/// <returns>文章ﾃﾞｰﾀ</returns>
		public DataTable GetProperties()
		{
			// Columns are built first, then one row per item that is not on an excluded layer; any
			// failure is rethrown as ConvertDataTableException carrying only the message.
			DataTable dt = new DataTable("String");
			DataColumn dc = null;
			try
			{
				dc = new DataColumn("Index", typeof(System.Int32));
				dt.Columns.Add(dc);

				dc = new DataColumn("Id", typeof(System.Int32));
				dt.Columns.Add(dc);

				dc = new DataColumn("Text", typeof(System.String));
				dt.Columns.Add(dc);

				dc = new DataColumn("X", typeof(System.Single));
				dt.Columns.Add(dc);

				dc = new DataColumn("Y", typeof(System.Single));
				dt.Columns.Add(dc);

				dc = new DataColumn("Angle", typeof(System.Single));
				dt.Columns.Add(dc);

				dc = new DataColumn("FontName", typeof(System.String));
				dt.Columns.Add(dc);

				dc = new DataColumn("FontSize", typeof(System.Single));
				dt.Columns.Add(dc);

				dc = new DataColumn("FontUnit", typeof(System.String));
				dt.Columns.Add(dc);

				dc = new DataColumn("FontStyle", typeof(System.Drawing.FontStyle));
				dt.Columns.Add(dc);

				dc = new DataColumn("TextWidth", typeof(System.Single));
				dt.Columns.Add(dc);
				
				dc = new DataColumn("TextHeight", typeof(System.Single));
				dt.Columns.Add(dc);

				dc = new DataColumn("Color", typeof(System.Int32));
				dt.Columns.Add(dc);

				dc = new DataColumn("Layer", typeof(System.String));
				dt.Columns.Add(dc);

				dc = new DataColumn("Tag", typeof(System.String));
				dt.Columns.Add(dc);

				dc = new DataColumn("Locked", typeof(System.Boolean));
				dt.Columns.Add(dc);

				for(int i=0; i<Count; i++)
				{
					// Highlighting is cleared on every item before the exclusion check, so items
					// that are left out of the table are unhighlighted too.
					StringObject s = this[i];

					// ﾊｲﾗｲﾄされた状態を解除します
					if(s.HighLight) s.HighLight =false;

					// 除外レイヤの場合は、Skipします
					bool skip = false;
					// Exclusion uses an exact, case-sensitive layer match, and a null
					// ExcludedLayers skips nothing.
					if(m_ExcludedLayers != null)
					{
						for(int j=0; j<m_ExcludedLayers.Length; j++)
						{
							if(s.Layer == m_ExcludedLayers[j])
							{
								skip = true;
								break;
							}
						}
					}

					// 除外レイヤでない場合にのみ追加します
					if(!skip)
					{
						DataRow dr = dt.NewRow();
						// Index is the item's position in this list, so excluded items leave gaps;
						// with items 0 to 2 and item 1 excluded, the rows hold 0 and 2.
						dr["Index"]      = i;
						dr["Id"]         = s.Id;
						dr["Text"]       = s.Text;
						dr["X"]          = s.LeftTop.X;
						dr["Y"]          = s.LeftTop.Y;
						dr["Angle"]      = s.Angle;
						dr["FontName"]   = s.Font.Name;
						dr["FontSize"]   = s.Font.Size;
						// FontStyle is stored as the enum itself and FontUnit as its name string.
						dr["FontStyle"]  = s.Font.Style;
						dr["FontUnit"]   = s.Font.Unit.ToString();
						dr["TextWidth"]  = s.TextSize.Width;
						dr["TextHeight"] = s.TextSize.Height;
						// Stored as a signed ARGB integer; Color.Black, whose value is 0xFF000000,
						// becomes -16777216.
						dr["Color"]      = s.Color.ToArgb();
						dr["Layer"]      = s.Layer;
						dr["Tag"]        = s.Tag;
						dr["Locked"]     = s.Locked;
						dt.Rows.Add(dr);
					}
				}
				return dt;
			}
			catch(Exception ex)
			{
				throw new ConvertDataTableException(ex.Message, m_ClassName);
			}
			finally
			{
				if(dc != null) dc.Dispose();
			}
		}

		/// <summary>文章の情報ｵﾌﾞｼﾞｪｸﾄの内容を返す</summary>
		/// <returns>文章情報のﾃﾞｰﾀ</returns>
		public DataTable GetInfo()
		{
			// Produces one row per Info entry, keyed by the item's position; items with an empty
			// Info add no rows, and ExcludedLayers and HighLight are not considered here.
			DataTable dt = new DataTable("StringInfo");
			DataColumn dc = null;
			try
			{
				dc = new DataColumn("Index", typeof(System.Int32));
				dt.Columns.Add(dc);

				dc = new DataColumn("Key", typeof(object));
				dt.Columns.Add(dc);

				dc = new DataColumn("Value", typeof(object));
				dt.Columns.Add(dc);

				for(int i=0; i<Count; i++)
				{
					// The table enumerated is the item's own Info; nothing is cloned, and
					// Hashtable enumeration order is not fixed.
					Hashtable InfoClone = this[i].Info;
					foreach(DictionaryEntry item in InfoClone)
					{
						DataRow dr = dt.NewRow();
						dr["Index"] = i;
						dr["Key"]   = item.Key;
						dr["Value"] = item.Value;
						dt.Rows.Add(dr);
					}
				}
				return dt;
			}
			catch(Exception ex)
			{
				throw new ConvertDataTableException(ex.Message, m_ClassName);
			}
			finally
			{
				if(dc != null) dc.Dispose();
			}
		}

#endregion

#region ユーザー定義関数

		/// <summary>ユーザーが変更する前に呼び出されます</summary>
		/// <param name="sender">イベントを発生させるオブジェクト</param>
		/// <param name="e">ｲﾍﾞﾝﾄが発生した時に送信されるｲﾍﾞﾝﾄﾃﾞｰﾀ</param>
		private void BeforeDataChange(object sender, EventArgs e)
		{
			// Any subscribed item's pre-change event is re-raised with this list as sender, so
			// listeners cannot tell which item changed.
			OnBeforeChange();
		}

		/// <summary>ユーザーが変更した後に呼び出されます</summary>
		/// <param name="sender">イベントを発生させるオブジェクト</param>
		/// <param name="e">ｲﾍﾞﾝﾄが発生した時に送信されるｲﾍﾞﾝﾄﾃﾞｰﾀ</param>
		private void DataChanged(object sender, EventArgs e)
		{
			// Same relay for the item's post-change event, which becomes this list's Changed.
			OnChanged();
		}
		#endregion
	}
}
