/*
 * Holds an ordered list of LineObject reference lines and relays their change notices. Every Add
 * overload and the int indexer subscribe the collection to a line's BeforeDataChange and
 * DataChanged, and removal unsubscribes, so an edit to a stored line surfaces as this collection's
 * BeforeChange and Changed. Structural edits raise BeforeChange before the list changes and
 * Changed after it, while visibility changes made through the collection raise LayerStatusChanged.
 * The collection-wide color, width, dash style and layer are used only when the point-based Add
 * overloads build new lines. The remaining methods scan the list in order for the first or nearest
 * match by orientation, name, tag, layer or coordinate, or convert it to List, Lines or DataTable.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Linq;

namespace SYRALIO
{
	/// <summary>
	/// 選線用の基準線の配列を管理する
	/// </summary>
	public class BaseLines : CollectionBase
	{
		#region メンバ変数

		//クラス名
		private const string m_ClassName = "BaseLines";

		//線材変更時イベント
		public event EventHandler BeforeChange;
		//線材変更後イベント
		public event EventHandler Changed;
		//LineObject層表示状態変更イベント
		public event EventHandler LayerStatusChanged;

		//線色
		private Color m_Color = Color.Black;
		//線幅
		private float m_Width = 1.0f;
		//線種
		private DashStyle m_Style = DashStyle.DashDot;
		//追加線材のレイヤ名
		private string m_Layer = "BaseLine";
		//フォント名
		private Font m_Font = new Font("ＭＳ ゴシック", 9f);
		//フォント色
		private Color m_FontColor = Color.Black;
		//線材名表示
		private bool m_ShowName = true;
		//表示切替
		private bool m_Visible = true;
		//Enabled状態切替
		private bool m_Enabled = true;
		//除外レイヤリスト
		private string[] m_ExcludedLayers = null;

		#endregion // メンバ変数

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public BaseLines() : base()
		{
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="color"></param>
		/// <param name="width"></param>
		/// <param name="style"></param>
		/// <param name="font"></param>
		/// <param name="fontColor"></param>
		public BaseLines(Color color, float width, DashStyle style, Font font, Color fontColor)
		{
			// Stores the given Font reference itself, so Clone later hands the same Font instance
			// to the copy; Layer, ShowName, Visible, Enabled and ExcludedLayers keep their field
			// initial values.
			m_Color = color;
			m_Width = width;
			m_Style = style;
			m_Font = font;
			m_FontColor = fontColor;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="color"></param>
		/// <param name="width"></param>
		/// <param name="style"></param>
		public BaseLines(Color color, float width, DashStyle style)
		{
			// With this overload Font and FontColor keep their field initial values.
			m_Color = color;
			m_Width = width;
			m_Style = style;
		}

		#endregion // コンストラクタ

		#region プロパティ

		/// <summary>
		/// BaseLineの設定値を変更する
		/// </summary>
		public LineObject this[int index]
		{
			// The setter raises BeforeChange before the replacement and Changed after it. The
			// change events move from the replaced line to the replacing one, as Add hooks them.
			get{ return (LineObject)this.List[index]; }
			set
			{
				// OnBeforeChange runs before the index is read, so with an out-of-range index
				// listeners still get BeforeChange before the List access throws
				// ArgumentOutOfRangeException.
				this.OnBeforeChange();
				// A null slot has no handlers to detach. The unsubscribe builds fresh delegates,
				// which still match the stored ones because delegate equality compares target and
				// method.
				if(this.List[index] != null)
				{
					this[index].BeforeDataChange -= new EventHandler(this.BeforeDataChange);
					this[index].DataChanged -= new EventHandler(this.DataChanged);
				}
				this.List[index] = value;
				if(value != null)
				{
					value.BeforeDataChange += new EventHandler(this.BeforeDataChange);
					value.DataChanged += new EventHandler(this.DataChanged);
				}
				this.OnChanged();
			}
		}

		/// <summary>
		/// 線名による線材オブジェクトアクセス
		/// </summary>
		/// <param name="name">線材名</param>
		/// <returns></returns>
		public LineObject this[string name]
		{
			get
			{
				// Returns the first line whose Name equals the argument under ordinal,
				// case-sensitive comparison, or null when none matches; this gives the same result
				// as SearchByName.
				for(int i=0;i<this.Count;i++)
				{
					if(this[i].Name == name)
						return this[i];
				}
				return null;
			}
			set
			{
				// Every line with a matching name is replaced, not only the first. This setter
				// raises BeforeChange and Changed around each replacement, and the int indexer it
				// calls raises them again, so listeners see two nested pairs for each match.
				for(int i=0;i<this.Count;i++)
				{
					if(this[i].Name == name)
					{
						this.OnBeforeChange();
						this[i] = value;
						this.OnChanged();
					}
				}
			}
		}

		/// <summary>
		/// クラス名を返す
		/// </summary>
		public string ClassName
		{
			get{return m_ClassName;}
		}

		/// <summary>
		/// 線色の取得／設定
		/// </summary>
		public Color Color
		{
			// Color, Width, Style and Layer only feed the LineObject constructor in the
			// point-based Add overloads; changing them does not restyle lines already in the list.
			set { m_Color = value;}
			get{ return m_Color;}
		}

		/// <summary>
		/// 線幅の取得／設定
		/// </summary>
		public float Width
		{
			set { m_Width = value;}
			get{ return m_Width;}
		}

		/// <summary>
		/// 線種の取得／設定
		/// </summary>
		public DashStyle Style
		{
			get{ return m_Style;}
			set{ m_Style = value;}
		}

		/// <summary>
		/// レイヤの取得／設定
		/// </summary>
		public string Layer
		{
			// Layer name given to every line that the point-based Add overloads construct; lines
			// added as LineObject keep their own layer.
			get{ return m_Layer;}
			set{ m_Layer = value;}
		}

		/// <summary>
		/// フォントの取得／設定
		/// </summary>
		public Font Font
		{
			// Font and FontColor are only stored here and carried over by Clone; no line built in
			// this class receives them.
			get{ return m_Font;}
			set{ m_Font = value;}
		}

		/// <summary>
		/// フォント色の取得／設定
		/// </summary>
		public Color FontColor
		{
			get{ return m_FontColor;}
			set{ m_FontColor = value;}
		}

		/// <summary>
		/// 線材名表示の取得／設定
		/// </summary>
		public bool ShowName
		{
			get{ return m_ShowName;}
			set
			{
				// Applies the flag to each line present now. Lines added later keep whatever
				// ShowName they already have, since Add does not apply this flag.
				m_ShowName = value;
				for(int i=0;i<this.Count;i++)
					this[i].ShowName = value;
			}
		}

		/// <summary>
		/// 表示フラグの取得／設定
		/// </summary>
		public bool Visible
		{
			get{ return m_Visible;}
			set
			{
				// Unlike ShowLayer and HideLayer, this setter raises LayerStatusChanged even when
				// the list is empty.
				m_Visible = value;
				for(int i=0;i<this.Count;i++)
					this[i].Visible = value;

				this.OnLayerStatusChanged();
			}
		}

		/// <summary>
		/// Enabled状態の取得/設定
		/// </summary>
		public bool Enabled
		{
			get{ return m_Enabled;}
			// Only the flag is stored. Unlike Visible, the lines themselves are not updated here;
			// SetEnabled does that.
			set{ m_Enabled = value;}
		}

		/// <summary>
		/// 除外レイヤ取得／設定
		/// </summary>
		public string[] ExcludedLayers
		{
			get{ return m_ExcludedLayers;}
			// GetProperties skips lines whose Layer exactly equals an entry here, and null
			// excludes nothing. The array is kept by reference, so later edits to it take effect.
			set{ m_ExcludedLayers = value;}
		}

		#endregion // プロパティ

		#region メソッド

		/// <summary>
		/// 線材変更前イベント
		/// </summary>
		protected virtual void OnBeforeChange()
		{
			// A null delegate means there are no subscribers, so nothing is raised; otherwise
			// handlers get this collection as sender and EventArgs.Empty.
			if(this.BeforeChange != null)
				this.BeforeChange(this, EventArgs.Empty);
		}

		/// <summary>
		/// 線材変更後イベント
		/// </summary>
		protected virtual void OnChanged()
		{
			if(this.Changed != null)
				this.Changed(this, EventArgs.Empty);
		}

		/// <summary>
		/// (LineObject)層表示状態変更イベント
		/// </summary>
		protected virtual void OnLayerStatusChanged()
		{
			if(this.LayerStatusChanged != null)
				this.LayerStatusChanged(this, EventArgs.Empty);
		}

		#region 追加／削除／コピー／移動／検索

		/// <summary>
		/// 線材を追加する
		/// （LineObjectを指定した場合）
		/// </summary>
		/// <param name="line"></param>
		public void Add(LineObject line)
		{
			// Order matters: BeforeChange, list insert, Changed, then subscription, so a Changed
			// handler that edits the new line is not relayed back through this collection. A null
			// line can be stored, but it gets no subscriptions.
			this.OnBeforeChange();

			this.List.Add(line);

			this.OnChanged();

			//イベントの登録（削除するときは、イベントに登録したオブジェクト数分のデリゲートを削除する必要あり。）
			if(line != null)
			{
				line.BeforeDataChange += new EventHandler(this.BeforeDataChange);
				line.DataChanged += new EventHandler(this.DataChanged);
			}

		}

		/// <summary>
		/// 線材を追加する
		/// （LineObjectに属性を指定して追加）
		/// </summary>
		/// <param name="start"></param>
		/// <param name="end"></param>
		/// <param name="name"></param>
		/// <param name="font"></param>
		public void Add(PointF start, PointF end, string name, Font font)
		{
			// The line takes the collection's current Color, Width, Style and Layer, and it is
			// constructed before BeforeChange fires.
			LineObject line = new LineObject(start, end, name, m_Color, m_Width, m_Style, m_Layer);

			this.OnBeforeChange();

			// The font argument replaces the collection-wide Font instead of being given to the
			// new line, and this happens after BeforeChange is raised.
			m_Font = font;
			this.List.Add(line);

			this.OnChanged();

			//イベントの登録（削除するときは、イベントに登録したオブジェクト数分のデリゲートを削除する必要あり。）
			if(line != null)
			{
				line.BeforeDataChange += new EventHandler(this.BeforeDataChange);
				line.DataChanged += new EventHandler(this.DataChanged);
			}
		}

		/// <summary>
		/// 線材を追加する
		/// （LineObjectに座標値のみを指定して追加）
		/// </summary>
		/// <param name="start"></param>
		/// <param name="end"></param>
		/// <param name="name"></param>
		public void Add(PointF start, PointF end, string name)
		{
			LineObject line = new LineObject(start, end, name, m_Color, m_Width, m_Style, m_Layer);

			this.OnBeforeChange();

			this.List.Add(line);

			this.OnChanged();

			//イベントの登録（削除するときは、イベントに登録したオブジェクト数分のデリゲートを削除する必要あり。）
			if(line != null)
			{
				line.BeforeDataChange += new EventHandler(this.BeforeDataChange);
				line.DataChanged += new EventHandler(this.DataChanged);
			}
		}

		/// <summary>
		/// 線材を追加する
		/// （LineObjectに座標値のみを指定して追加）
		/// </summary>
		/// <param name="start"></param>
		/// <param name="end"></param>
		public void Add(PointF start, PointF end)
		{
			// Creates an unnamed line, so the hasName filters elsewhere in this class skip it.
			LineObject line = new LineObject(start, end, string.Empty, m_Color, m_Width, m_Style, m_Layer);

			this.OnBeforeChange();

			this.List.Add(line);

			this.OnChanged();

			//イベントの登録（削除するときは、イベントに登録したオブジェクト数分のデリゲートを削除する必要あり。）
			if(line != null)
			{
				line.BeforeDataChange += new EventHandler(this.BeforeDataChange);
				line.DataChanged += new EventHandler(this.DataChanged);
			}
		}

		/// <summary>
		/// 基準線の配列を追加する
		/// </summary>
		/// <param name="baseLines"></param>
		public void AddLines(BaseLines baseLines)
		{
			//図面情報に追加する値を持つ配列をループで回し
			for(int i=0;i<baseLines.Count;i++)
			{
				// The same LineObject instances are added, not copies. A line can therefore sit in
				// both collections and relay its changes to each, and every line raises its own
				// BeforeChange/Changed pair here.
				LineObject src = baseLines[i];
				this.Add(src);	//追加処理を呼ぶ
			}
		}

		/// <summary>
		/// List<LineObject>配列を追加する
		/// </summary>
		/// <param name="baseLines"></param>
		public void AddLines(List<LineObject> baseLines)
		{
			//図面情報に追加する値を持つ配列をループで回し
			for(int i=0;i<baseLines.Count;i++)
			{
				// As in the BaseLines overload, references from the list are added one by one,
				// each with its own event pair.
				LineObject src = baseLines[i];
				this.Add(src);	//追加処理を呼ぶ
			}
		}

		/// <summary>
		/// 線材のコピー
		/// </summary>
		/// <param name="index">コピー元のインデックス</param>
		/// <param name="x"></param>
		/// <param name="y"></param>
		public void Copy(int index, float x, float y)
		{
			// Valid indices run from 0 through Count-1; any other index throws
			// InvalidIndexException before any event is raised.
			if(0 <= index && index < this.Count)
			{
				LineObject src = (LineObject)this.List[index];

				// Both ends shift by the same offset: a source from (10,20) to (10,80) with x=5
				// and y=0 gives (15,20) to (15,80).
				PointF start = new PointF(src.Start.X + x, src.Start.Y + y);
				PointF end = new PointF(src.End.X + x, src.End.Y + y);

				// Only name, color, width, style, layer, Tag, Locked and Info come from the
				// source; other properties such as Visible and ShowName are not copied here. The
				// copy goes through Add, so it is appended at the end and gets its own event
				// subscriptions.
				LineObject line = new LineObject(start, end, src.Name, src.Color, src.Width, src.Style, src.Layer);

				line.Tag = src.Tag;
				line.Locked = src.Locked;
				line.Info = src.Info.Clone();

				this.Add(line);
			}
			else
			{
				throw new InvalidIndexException("ｲﾝﾃﾞｯｸｽが無効です。", m_ClassName);
			}
		}

		/// <summary>
		/// 線材のコピー
		/// </summary>
		/// <param name="index">コピー元のインデックス</param>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <param name="name">コピー先の線名</param>
		public void Copy(int index, float x, float y, string name)
		{
			if(0 <= index && index < this.Count)
			{
				LineObject src = (LineObject)this.List[index];

				PointF start = new PointF(src.Start.X + x, src.Start.Y + y);
				PointF end = new PointF(src.End.X + x, src.End.Y + y);

				// Same steps as the other Copy, except that the new line takes the given name
				// instead of the source's.
				LineObject line = new LineObject(start, end, name, src.Color, src.Width, src.Style, src.Layer);

				line.Tag = src.Tag;
				line.Locked = src.Locked;
				line.Info = src.Info.Clone();

				this.Add(line);
			}
			else
			{
				throw new InvalidIndexException("ｲﾝﾃﾞｯｸｽが無効です。", m_ClassName);
			}
		}

		/// <summary>
		/// 線材の移動
		/// </summary>
		/// <param name="index"></param>
		/// <param name="x"></param>
		/// <param name="y"></param>
		public void Move(int index, float x, float y)
		{
			if(0 <= index && index < this.Count)
			{
				// The line is edited in place. This method raises no collection event itself; any
				// notice reaches listeners only through the line's own events that Add hooked.
				LineObject src = (LineObject)this.List[index];

				//線材クラスの値を変更する

				src.Start = new PointF(src.Start.X + x, src.Start.Y + y);
				src.End = new PointF(src.End.X + x, src.End.Y + y);
			}
			else
			{
				throw new InvalidIndexException("ｲﾝﾃﾞｯｸｽが無効です。", m_ClassName);
			}
		}

		/// <summary>
		/// 線材のコレクションリスト内の線材を削除する
		/// </summary>
		/// <param name="index"></param>
		public void Remove(int index)
		{
			// Each call detaches one BeforeDataChange/DataChanged pair, matching the single pair
			// that one Add attached.
			if(0 <= index && index < this.Count)
			{
				this.OnBeforeChange();

				if(this[index] != null)
				{
					this[index].BeforeDataChange -= new EventHandler(this.BeforeDataChange);
					this[index].DataChanged -= new EventHandler(this.DataChanged);
				}
				this.List.RemoveAt(index);

				this.OnChanged();
			}
			else
			{
				throw new InvalidIndexException("ｲﾝﾃﾞｯｸｽが無効です。", m_ClassName);
			}
		}

		/// <summary>
		/// Allows removal of a LineObject from the collection list.
		/// </summary>
		/// <param name="baseLine"></param>
		public void Remove(LineObject baseLine)
		{
			// A line that is not in the list is ignored without events, unlike Remove(int), which
			// throws. List.Remove takes out only the first occurrence of a line stored more than
			// once.
			if(this.List.Contains(baseLine))
			{
				this.OnBeforeChange();

				if(baseLine != null)
				{
					baseLine.BeforeDataChange -= new EventHandler(this.BeforeDataChange);
					baseLine.DataChanged -= new EventHandler(this.DataChanged);
				}
				this.List.Remove(baseLine);

				this.OnChanged();
			}
		}

		/// <summary>
		/// 指定レイヤの全線材を削除する。
		/// </summary>
		/// <param name="layer"></param>
		public void Clear(string layer)
		{
			// Walks backwards so that RemoveAt does not shift indices still to be visited: for
			// layers [A,B,A], Clear("A") removes index 2, keeps 1 and removes 0, leaving [B].
			// Layer names compare exactly and case-sensitively, unlike ShowLayer and Lock. Each
			// removal raises its own BeforeChange/Changed pair.
			for(int i=Count-1;i >= 0;i--)
			{
				if(this[i].Layer == layer)
					Remove(i);
			}
		}

		/// <summary>
		/// 指定レイヤの全線材を削除する。
		/// </summary>
		/// <param name="layer"></param>
		public void Clear(string[] layer)
		{
			// Same backward walk; a line matches when its Layer appears anywhere in the array,
			// using LINQ Contains with exact comparison.
			for(int i=Count-1;i >= 0;i--)
			{
				if(layer.Contains(this[i].Layer))
					Remove(i);
			}
		}

		/// <summary>
		/// 引数の線材が存在するか調べます。
		/// </summary>
		/// <param name="baseLine"></param>
		/// <returns></returns>
		public bool Contains(LineObject baseLine)
		{
			// Delegates to the list's Contains, which compares elements with Equals.
			return List.Contains(baseLine);
		}

		/// <summary>
		/// IndexOf
		/// </summary>
		/// <param name="baseLine"></param>
		/// <returns></returns>
		public int IndexOf(LineObject baseLine)
		{
			// Calls Equals on each stored line with the argument and returns the first matching
			// index, or -1 when none matches.
			for(int i=0;i<this.Count;i++)
			{
				if(((LineObject)this.List[i]).Equals(baseLine))
					return i;
			}
			return -1;
		}

		/// <summary>
		/// クローンを作成する
		/// </summary>
		/// <returns></returns>
		public BaseLines Clone()
		{
			// The copy gets the same color, width and style, the same Font instance and the same
			// font color. Its Layer, Visible, Enabled and ExcludedLayers are not copied and keep
			// their initial values.
			BaseLines lines = new BaseLines(m_Color, m_Width, m_Style, m_Font, m_FontColor);
			// The new collection is still empty here, so the ShowName setter only records the
			// flag; each line's own ShowName is copied below.
			lines.ShowName = m_ShowName;

			for(int i=0;i<this.Count;i++)
			{
				LineObject src = (LineObject)this.List[i];
				// Each line is rebuilt as a new LineObject rather than shared, property by
				// property, with Tag and Info taken as in Copy.
				LineObject line = new LineObject(src.Start, src.End, src.Name, src.Color, src.Width, src.Style, src.Layer, src.Visible, src.Enabled);
				line.Location = src.Location;
				line.Thickness = src.Thickness;
				line.IsFill = src.IsFill;
				line.FillColor = src.FillColor;
				line.ExtLeftTopLength = src.ExtLeftTopLength;
				line.ExtRightBottomLength = src.ExtRightBottomLength;
				line.StartShape = src.StartShape;
				line.EndShape = src.EndShape;
				line.StartSize = src.StartSize;
				line.EndSize = src.EndSize;
				line.StartColor = src.StartColor;
				line.EndColor = src.EndColor;
				line.StartFill = src.StartFill;
				line.EndFill = src.EndFill;
				line.StartWidth = src.StartWidth;
				line.EndWidth = src.EndWidth;
				line.ShowName = src.ShowName;
				line.Tag = src.Tag;
				line.Locked = src.Locked;
				line.Info = src.Info.Clone();
				// Added through Add, so the clone's lines relay their changes to the clone, which
				// has no subscribers of its own yet.
				lines.Add(line);
			}
			return lines;
		}

		#endregion // 追加／削除／コピー／移動／検索

		#region 線種グループ処理

		/// <summary>
		/// 基準線リストに登録されている全ての線材を表示状態に設定する。
		/// </summary>
		public void ShowLayer()
		{
			// status becomes true only if the loop body runs, so an empty list raises no
			// LayerStatusChanged.
			bool status = false;

			for(int i=0;i<this.Count;i++)
			{
				LineObject li = (LineObject)this.List[i];
				li.Visible = true;
				status = true;
			}

			if(status)
				this.OnLayerStatusChanged();
		}

		/// <summary>
		/// 指定したレイヤに登録されている全ての線材を表示状態に設定する。
		/// </summary>
		/// <param name="layer"></param>
		public void ShowLayer(string layer)
		{
			bool status = false;

			for(int i=0;i<this.Count;i++)
			{
				LineObject li = (LineObject)this.List[i];
				// Layer comparison is case-insensitive through ToUpper on both sides, so
				// "baseline" matches a line on "BaseLine". The event fires when at least one line
				// matched, even if that line was already visible.
				if(li.Layer.ToUpper() == layer.ToUpper())
				{
					li.Visible = true;
					status = true;
				}
			}

			if(status)
				this.OnLayerStatusChanged();
		}

		/// <summary>
		/// 基準線リストに登録されている全ての線材を非表示状態に設定する。
		/// </summary>
		public void HideLayer()
		{
			// As in ShowLayer(), the event fires whenever the list is not empty.
			bool status = false;

			for(int i=0;i<this.Count;i++)
			{
				LineObject li = (LineObject)this.List[i];
				li.Visible = false;
				status = true;
			}

			if(status)
				this.OnLayerStatusChanged();
		}

		/// <summary>
		/// 指定したレイヤに登録されている全ての線材を非表示状態に設定する。
		/// </summary>
		/// <param name="layer"></param>
		public void HideLayer(string layer)
		{
			bool status = false;

			for(int i=0;i<this.Count;i++)
			{
				LineObject li = (LineObject)this.List[i];
				// Case-insensitive match as in ShowLayer(string); when nothing matches, no event
				// fires.
				if(li.Layer.ToUpper() == layer.ToUpper())
				{
					li.Visible = false;
					status = true;
				}
			}

			if(status)
				this.OnLayerStatusChanged();
		}

		/// <summary>
		/// 全ての基準線のEnabledプロパティを設定する
		/// </summary>
		/// <param name="enabled"></param>
		public void SetEnabled(bool enabled)
		{
			// Enabled changes raise no LayerStatusChanged and leave the collection's own Enabled
			// flag untouched.
			for(int i=0;i<this.Count;i++)
			{
				LineObject li = (LineObject)this.List[i];
				li.Enabled = enabled;
			}
		}

		/// <summary>
		/// 線名の有無で、線材を制限しEnabledプロパティを設定する。
		/// </summary>
		/// <param name="enabled"></param>
		/// <param name="noName"></param>
		public void SetEnabled(bool enabled, bool noName)
		{
			for(int i=0;i<this.Count;i++)
			{
				LineObject li = (LineObject)this.List[i];
				// When noName is true, only lines with no name change and named lines keep their
				// state; when it is false, every line changes, as in SetEnabled(bool).
				if(noName)
				{
					if(li.Name == string.Empty)
						li.Enabled = enabled;
				}
				else
				{
					li.Enabled = enabled;
				}
			}
		}

		/// <summary>
		/// 指定したレイヤの全線材のEnabledを切り替える
		/// </summary>
		/// <param name="layer"></param>
		/// <param name="enabled"></param>
		public void SetEnabled(string layer, bool enabled)
		{
			for(int i=0;i<this.Count;i++)
			{
				LineObject li = (LineObject)this.List[i];
				// An empty layer argument selects every line; otherwise matching is
				// case-insensitive as in ShowLayer.
				if(layer == string.Empty || li.Layer.ToUpper() == layer.ToUpper())
					li.Enabled = enabled;
			}
		}

		/// <summary>
		/// 基準線リストに登録されているすべての線材をロックする。
		/// </summary>
		public void Lock()
		{
			// Lock and UnLock raise no collection event, and their layer overloads compare
			// case-insensitively.
			for(int i=0;i<this.Count;i++)
			{
				LineObject li = (LineObject)this.List[i];
				li.Locked = true;
			}
		}

		/// <summary>
		/// 指定したレイヤの線材を全てロックする。
		/// </summary>
		/// <param name="layer"></param>
		public void Lock(string layer)
		{
			for(int i=0;i<this.Count;i++)
			{
				LineObject li = (LineObject)this.List[i];
				if(li.Layer.ToUpper() == layer.ToUpper())
					li.Locked = true;
			}
		}

		/// <summary>
		/// 基準線リストに登録されている全ての線材のロックを解除する。
		/// </summary>
		public void UnLock()
		{
			for(int i=0;i<this.Count;i++)
			{
				LineObject li = (LineObject)this.List[i];
				li.Locked = false;
			}
		}

		/// <summary>
		/// 指定したレイヤの線材のロックを全て解除する。
		/// </summary>
		/// <param name="layer"></param>
		public void UnLock(string layer)
		{
			for(int i=0;i<this.Count;i++)
			{
				LineObject li = (LineObject)this.List[i];
				if(li.Layer.ToUpper() == layer.ToUpper())
					li.Locked = false;
			}
		}

		#endregion

		#region 配列操作

		#region ToList

		/// <summary>
		/// 配列Listに変換する
		/// </summary>
		/// <returns></returns>
		public List<LineObject> ToList()
		{
			// Builds a new list holding the same LineObject references. Adding to or removing from
			// it does not change this collection, but edits to the lines do, and no events are
			// hooked for it.
			List<LineObject> ret = new List<LineObject>();

			for(int i=0;i<this.Count;i++)
			{
				ret.Add((LineObject)this.List[i]);
			}

			return ret;
		}

		#endregion

		#region GetOverlapped

		/// <summary>
		/// LineObjectを取得する。
		/// </summary>
		/// <param name="line"></param>
		/// <returns></returns>
		public LineObject GetOverlapped(LineObject line)
		{
			// Returns the first stored line, in list order, whose Contains accepts the argument
			// with false as the second flag, or null.
			for(int i=0;i<this.Count;i++)
			{
				if(this[i].Contains(line, false))
					return this[i];
			}
			return null;
		}

		/// <summary>
		/// 重複線材のインデックスを取得する
		/// </summary>
		/// <returns></returns>
		public int OverlappedIndex()
		{
			// Checks every pair i<j for identical end points in either direction, using exact
			// float equality, plus equal Name and Layer, and returns the later index j of the
			// first such pair. For [0] (0,0)-(0,10) and [1] (0,10)-(0,0), both named A on one
			// layer, it returns 1; -1 means no such pair.
			for(int i=0;i<this.Count-1;i++)
			{
				for(int j=i+1;j<this.Count;j++)
				{
					if((this[i].Start == this[j].Start && this[i].End == this[j].End)
						|| (this[i].Start == this[j].End && this[i].End == this[j].Start))
					{
						if(this[i].Name == this[j].Name && this[i].Layer == this[j].Layer)
							return j;
					}
				}
			}
			return -1;
		}

		#endregion

		#region GetCrossed / GetCrossedPoints

		/// <summary>
		/// 引数の線と交差する配列で要素を作成して返す。
		/// </summary>
		/// <param name="line"></param>
		/// <returns></returns>
		public Lines GetCrossed(LineObject line)
		{
			// Only lines whose IsHorizontal differs from the argument's are tested, so two
			// non-horizontal lines, vertical or inclined, are never paired. The result holds the
			// stored references and is filled through the IList interface of Lines.
			Lines lines = new Lines();

			for(int i=0;i<this.Count;i++)
			{
				LineObject li = this[i];
				if(li.IsHorizontal != line.IsHorizontal)
				{
					if(li.HasCrossPoint(line, false))
						((IList)lines).Add(li);
				}
			}

			return lines;
		}

		/// <summary>
		/// 引数の線と交差する配列で要素を作成して返す。
		/// 名前有りの線のうち延長上にヒットする線材を取得する。
		/// </summary>
		/// <param name="line"></param>
		/// <param name="hasName"></param>
		/// <returns></returns>
		public Lines GetCrossed(LineObject line, bool hasName)
		{
			// hasName true skips unnamed lines; false behaves like GetCrossed(line).
			Lines lines = new Lines();

			for(int i=0;i<this.Count;i++)
			{
				LineObject li = this[i];
				if(!hasName || li.Name != string.Empty)
				{
					if(li.IsHorizontal != line.IsHorizontal)
					{
						if(li.HasCrossPoint(line, false))
							((IList)lines).Add(li);
					}
				}
			}

			return lines;
		}

		/// <summary>
		/// 引数の線と交差する点の配列を取得する。
		/// </summary>
		/// <param name="line"></param>
		/// <returns></returns>
		public List<PointF> GetCrossPoints(LineObject line)
		{
			List<PointF> lines = new List<PointF>();

			for(int i=0;i<this.Count;i++)
			{
				LineObject li = this[i];
				// Unlike GetCrossed, no orientation filter is applied, and a point with NaN
				// coordinates counts as no crossing. float.Equals is used because it treats NaN as
				// equal to NaN, while == would be false.
				PointF p = line.GetCrossPoint(li, false);
				if(!p.X.Equals(float.NaN) && !p.Y.Equals(float.NaN))
					lines.Add(p);
			}

			return lines;
		}

		/// <summary>
		/// 引数の線と交差する点の配列を取得する。
		/// 名前有りの線のうち延長上にヒットする線材を取得する。
		/// </summary>
		/// <param name="line"></param>
		/// <param name="hasName"></param>
		/// <returns></returns>
		public List<PointF> GetCrossPoints(LineObject line, bool hasName)
		{
			List<PointF> lines = new List<PointF>();

			for(int i=0;i<this.Count;i++)
			{
				LineObject li = this[i];
				if(!hasName || li.Name != string.Empty)
				{
					// With hasName true, unnamed lines are skipped before any crossing point is
					// computed.
					PointF p = line.GetCrossPoint(li, false);
					if(!p.X.Equals(float.NaN) && !p.Y.Equals(float.NaN))
						lines.Add(p);
				}
			}

			return lines;
		}

		#endregion

		#region SearchByLayer

		/// <summary>
		/// 引数のレイヤ名と一致する線材を配列で取得する。
		/// </summary>
		/// <param name="layers"></param>
		/// <returns></returns>
		public Lines SearchByLayer(string[] layers)
		{
			Lines lines = new Lines();

			// Results are concatenated in the order of the layers array, so a layer listed twice
			// contributes its lines twice. Layer names compare exactly and case-sensitively.
			for(int i=0;i<layers.Length;i++)
			{
				foreach(LineObject li in this.SearchByLayer(layers[i])) ((IList)lines).Add(li);
			}

			return lines;
		}

		/// <summary>
		/// 引数のレイヤ名と一致する線材を配列で取得する。
		/// </summary>
		/// <param name="layer"></param>
		/// <returns></returns>
		public Lines SearchByLayer(string layer)
		{
			Lines lines = new Lines();

			for(int i=0;i<this.Count;i++)
			{
				LineObject li = this[i];
				// Exact, case-sensitive comparison, unlike the ToUpper match in ShowLayer and
				// Lock.
				if(li.Layer == layer)
					((IList)lines).Add(li);
			}

			return lines;
		}

		/// <summary>
		/// 引数のレイヤ名と一致する線材を配列で取得する。
		/// </summary>
		/// <param name="layers"></param>
		/// <param name="hasName"></param>
		/// <returns></returns>
		public Lines SearchByLayer(string[] layers, bool hasName)
		{
			Lines lines = new Lines();

			for(int i=0;i<layers.Length;i++)
			{
				foreach(LineObject li in this.SearchByLayer(layers[i], hasName)) ((IList)lines).Add(li);
			}

			return lines;
		}

		/// <summary>
		/// 引数のレイヤ名と一致する線材を配列で取得する。
		/// </summary>
		/// <param name="layer"></param>
		/// <param name="hasName"></param>
		/// <returns></returns>
		public Lines SearchByLayer(string layer, bool hasName)
		{
			Lines lines = new Lines();

			for(int i=0;i<this.Count;i++)
			{
				LineObject li = this[i];
				// hasName true drops unnamed lines before the layer test.
				if(!hasName || li.Name != string.Empty)
				{
					if(li.Layer == layer)
						((IList)lines).Add(li);
				}
			}

			return lines;
		}

		#endregion

		#region SearchByName

		/// <summary>
		/// 引数の線名と一致する線材を取得する。
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public LineObject SearchByName(string name)
		{
			// First match in list order, or null; identical to the string indexer's getter.
			for(int i=0;i<this.Count;i++)
			{
				if(this[i].Name == name)
					return this[i];
			}

			return null;
		}

		#endregion

		#region SearchByTag

		/// <summary>
		/// 引数のタグと一致する線材を取得する。
		/// </summary>
		/// <param name="tag"></param>
		/// <returns></returns>
		public LineObject SearchByTag(string tag)
		{
			// Returns the first line whose Tag compares equal with ==, or null when none does.
			for(int i=0;i<this.Count;i++)
			{
				if(this[i].Tag == tag)
					return this[i];
			}

			return null;
		}

		/// <summary>
		/// タグ指定で線材を検索する。
		/// </summary>
		/// <param name="tag"></param>
		/// <param name="hasName"></param>
		/// <returns></returns>
		public LineObject SearchByTag(string tag, bool hasName)
		{
			for(int i=0;i<this.Count;i++)
			{
				LineObject li = this[i];
				// With hasName true, unnamed lines are passed over even if their Tag matches.
				if(!hasName || li.Name != string.Empty)
				{
					if(li.Tag == tag)
						return li;
				}
			}

			return null;
		}

		#endregion

		#region SearchByPoint

		/// <summary>
		/// 指定された座標に対応した線材を取得する。
		/// </summary>
		/// <param name="isHorizontal"></param>
		/// <param name="point"></param>
		/// <returns></returns>
		public LineObject SearchByPoint(bool isHorizontal, PointF point)
		{
			for(int i=0;i<this.Count;i++)
			{
				// Only the stored line's start coordinate is compared, with exact float equality:
				// Sy against point.Y for horizontal, Sx against point.X otherwise. The stored
				// line's own orientation is not tested, and the first match wins.
				if(isHorizontal)
				{
					if(this[i].Sy == point.Y)
						return this[i];
				}
				else
				{
					if(this[i].Sx == point.X)
						return this[i];
				}
			}

			return null;
		}

		#endregion

		#region SearchDupplicated

		/// <summary>
		/// 引数と重複する線材を返す。
		/// </summary>
		/// <param name="line"></param>
		/// <param name="hasName"></param>
		/// <returns></returns>
		public LineObject SearchDupplicated(LineObject line, bool hasName)
		{
			for(int i=0;i<this.Count;i++)
			{
				// Skips unnamed lines when hasName is true, then returns the first line whose
				// IsDuplicate accepts the argument.
				if(hasName && this[i].Name == string.Empty)
					continue;

				if(this[i].IsDuplicate(line))
					return this[i];
			}

			return null;
		}

		#endregion

		#region SearchLineRange

		/// <summary>
		/// 対象の線上にある線（ｘ座標ｙ座標の範囲内にある線）をBaseLinesクラスではなく
		/// Linesクラスに格納して返す。
		/// 
		/// 名前有りの線のみ抽出
		/// ２座標が線上の範囲外のものは抽出しない。
		/// 
		/// 範囲内にあるかの判定基準は線と線が交わるかどうか
		/// </summary>
		/// <param name="line"></param>
		/// <returns></returns>
		public Lines SearchByLineRange(LineObject line, bool hasName)
		{
			Lines lines = new Lines();

			// For a horizontal argument, vertical lines are kept when their Sx lies within
			// [Left.X, Right.X] inclusive; for a vertical argument, horizontal lines are kept when
			// their Sy lies within [Bottom.Y, Top.Y]. Only that one coordinate of the stored line
			// is tested, not its own extent. With an argument from (0,5) to (100,5), a vertical
			// line at Sx=100 is kept and one at 100.5 is not.
			for(int i=0;i<this.Count;i++)
			{
				if(hasName && this[i].Name == string.Empty)
					continue;

				//引数の線が横線であれば縦線だけ調べる
				//引数の線が縦線であれば横線だけ調べる

				if(line.IsHorizontal && this[i].IsVertical)
				{
					//線と線の座標が重なっているか（当たり判定がある線か）

					if(line.Left.X <= this[i].Sx && this[i].Sx <= line.Right.X)
						((IList)lines).Add(this[i]);
				}
				else if(line.IsVertical && this[i].IsHorizontal)
				{
					//線と線の座標が重なっているか（当たり判定がある線か）

					if(line.Bottom.Y <= this[i].Sy && this[i].Sy <= line.Top.Y)
						((IList)lines).Add(this[i]);
				}
			}

			return lines;
		}

		#endregion

		#region SearchNeighbor

		/// <summary>
		/// 引数の線と同じ向きで最も近い隣の線を返す。
		/// 名前有りの線材の中から取得する。
		/// </summary>
		/// <param name="baseLine"></param>
		/// <param name="isLeftBottom">引数の線から見たところの線を返す。</param>
		/// <returns></returns>
		public LineObject SearchNeighbor(LineObject baseLine, bool isLeftBottom)
		{
			// buf holds the nearest candidate so far and min its distance; null is returned when
			// no named line of the same orientation lies on the requested side.
			LineObject buf = null;
			float min = float.MaxValue;

			for(int i=0;i<this.Count;i++)
			{
				LineObject li = this[i];
				// The argument itself is skipped through Equals, and unnamed lines are always
				// skipped, since this method has no hasName switch.
				if(li.Equals(baseLine))
					continue;
				if(li.Name == string.Empty)
					continue;

				if(baseLine.IsHorizontal && li.IsHorizontal)
				{
					if(isLeftBottom)
					{
						// isLeftBottom picks the nearest line with a smaller coordinate, otherwise
						// the nearest with a larger one. With the argument at Sy=50 and named
						// horizontals at 10, 40 and 60, true returns 40 and false returns 60.
						// Lines at the same coordinate are never chosen, and on equal distance the
						// first in list order wins.
						if(li.Sy < baseLine.Sy)
						{
							if(baseLine.Sy - li.Sy < min)
							{
								min = baseLine.Sy - li.Sy;
								buf = li;
							}
						}
					}
					else
					{
						if(li.Sy > baseLine.Sy)
						{
							if(li.Sy - baseLine.Sy < min)
							{
								min = li.Sy - baseLine.Sy;
								buf = li;
							}
						}
					}
				}
				else if(baseLine.IsVertical && li.IsVertical)
				{
					// Vertical lines follow the same rule using Sx, with smaller Sx as the left
					// side.
					if(isLeftBottom)
					{
						if(li.Sx < baseLine.Sx)
						{
							if(baseLine.Sx - li.Sx < min)
							{
								min = baseLine.Sx - li.Sx;
								buf = li;
							}
						}
					}
					else
					{
						if(li.Sx > baseLine.Sx)
						{
							if(li.Sx - baseLine.Sx < min)
							{
								min = li.Sx - baseLine.Sx;
								buf = li;
							}
						}
					}
				}
			}
			return buf;
		}

		/// <summary>
		/// 指定された座標値の横（縦）線、縦（横）線を取得する。
		/// </summary>
		/// <param name="point"></param>
		/// <param name="isHorizontal"></param>
		/// <param name="hasName"></param>
		/// <returns></returns>
		public LineObject GetNearBaseline(PointF point, bool isHorizontal, bool hasName)
		{
			// Index 0 of the pair is the nearest vertical line and index 1 the nearest horizontal
			// one; isHorizontal selects which one is returned.
			LineObject[] lines = GetNearBaseline(point, hasName);

			if(isHorizontal)
				return lines[1];
			else
				return lines[0];
		}

		/// <summary>
		/// 指定された座標値の横線、縦線を取得する。
		/// </summary>
		/// <param name="point"></param>
		/// <param name="hasName"></param>
		/// <returns></returns>
		public LineObject[] GetNearBaseline(PointF point, bool hasName)
		{
			LineObject vMin = null;
			LineObject hMin = null;
			
			float vMinLen = float.MaxValue;
			float hMinLen = float.MaxValue;

			for(int i=0;i<this.Count;i++)
			{
				LineObject li = this[i];
				if(hasName && li.Name == string.Empty)
					continue;

				// Every line that is not horizontal, inclined ones included, is measured by its Sx
				// in the vertical branch. For point (12,30) with horizontals at Sy 25 and 40, 25
				// wins at distance 5. Ties keep the first line, and a slot stays null when no line
				// of that kind qualifies.
				if(li.IsHorizontal)
				{
					if(Math.Abs(li.Sy - point.Y) < hMinLen)
					{
						hMin = li;
						hMinLen = Math.Abs(li.Sy - point.Y);
					}
				}
				else
				{
					if(Math.Abs(li.Sx - point.X) < vMinLen)
					{
						vMin = li;
						vMinLen = Math.Abs(li.Sx - point.X);
					}
				}
			}
			return new LineObject[]{vMin, hMin};
		}

		/// <summary>
		/// 引数と同じ軸の線材で最近接の線材を取得する。
		/// </summary>
		/// <param name="line"></param>
		/// <param name="hasName"></param>
		/// <returns></returns>
		public LineObject SearchNearBaseline(LineObject line, bool hasName)
		{
			LineObject minLine = null;
			float min = float.MaxValue;

			for(int i=0;i<this.Count;i++)
			{
				LineObject li = this[i];
				if(hasName && li.Name == string.Empty)
					continue;

				// Only lines of the argument's orientation are compared, by Sy for horizontals and
				// Sx for verticals. The argument is not excluded, so if it is stored, it or an
				// earlier line at the same coordinate wins with distance 0.
				if(li.IsHorizontal && line.IsHorizontal)
				{
					//横線間の最短を取得する

					if(Math.Abs(li.Sy - line.Sy) < min)
					{
						min = Math.Abs(li.Sy - line.Sy);
						minLine = li;
					}
				}
				else if(li.IsVertical && line.IsVertical)
				{
					//縦線間の最短を取得する

					if(Math.Abs(li.Sx - line.Sx) < min)
					{
						min = Math.Abs(li.Sx - line.Sx);
						minLine = li;
					}
				}
			}

			return minLine;
		}

		#endregion

		#region GetMaxMinLine

		/// <summary>
		/// 最大の位置にある線材を返す。
		/// 名前有りの線材の中から取得する。
		/// </summary>
		/// <param name="isVertical"></param>
		/// <param name="hasName"></param>
		/// <returns></returns>
		public LineObject GetMaxLine(bool isVertical, bool hasName)
		{
			// Starts from float.MinValue so the first qualifying line is taken. With isVertical
			// false, every non-vertical line, inclined ones included, is ranked by Start.Y;
			// otherwise vertical lines are ranked by Start.X. Ties keep the first, and null means
			// nothing qualified.
			float max = float.MinValue;
			LineObject maxBaseLine = null;

			for(int i=0;i<this.Count;i++)
			{
				if(hasName && this[i].Name == string.Empty)
					continue;

				if(!isVertical)
				{
					if(!this[i].IsVertical)
					{
						if(this[i].Start.Y > max)
						{
							max = this[i].Start.Y;
							maxBaseLine = this[i];
						}
					}
				}
				else
				{
					if(this[i].IsVertical)
					{
						if(this[i].Start.X > max)
						{
							max = this[i].Start.X;
							maxBaseLine = this[i];
						}
					}
				}
			}

			return maxBaseLine;
		}

		/// <summary>
		/// 最小の位置にある線材を返す。
		/// 名前有りの線材の中から取得する。
		/// </summary>
		/// <param name="isVertical"></param>
		/// <param name="hasName"></param>
		/// <returns></returns>
		public LineObject GetMinLine(bool isVertical, bool hasName)
		{
			// Mirror of GetMaxLine: starts from float.MaxValue and keeps the line with the
			// smallest Start coordinate.
			float min = float.MaxValue;
			LineObject minBaseLine = null;

			for(int i=0;i<this.Count;i++)
			{
				if(hasName && this[i].Name == string.Empty)
					continue;

				if(!isVertical)
				{
					if(!this[i].IsVertical)
					{
						if(this[i].Start.Y < min)
						{
							min = this[i].Start.Y;
							minBaseLine = this[i];
						}
					}
				}
				else
				{
					if(this[i].IsVertical)
					{
						if(this[i].Start.X < min)
						{
							min = this[i].Start.X;
							minBaseLine = this[i];
						}
					}
				}
			}

			return minBaseLine;
		}

		#endregion

		#region GetBaseLinesTH

		/// <summary>
		/// 横線の配列を返す。
		/// </summary>
		/// <param name="hasName"></param>
		/// <returns></returns>
		public List<LineObject> GetHorizontals(bool hasName)
		{
			// Returns a new list of the stored references; hasName false keeps unnamed lines as
			// well.
			List<LineObject> lines = new List<LineObject>();

			for(int i=0;i<this.Count;i++)
			{
				if(!hasName || this[i].Name != string.Empty)
				{
					if(this[i].IsHorizontal)
						lines.Add(this[i]);
				}
			}

			return lines;
		}

		/// <summary>
		/// 縦線の配列を返す。
		/// </summary>
		/// <param name="hasName"></param>
		/// <returns></returns>
		public List<LineObject> GetVerticals(bool hasName)
		{
			List<LineObject> lines = new List<LineObject>();

			for(int i=0;i<this.Count;i++)
			{
				if(!hasName || this[i].Name != string.Empty)
				{
					if(this[i].IsVertical)
						lines.Add(this[i]);
				}
			}

			return lines;
		}

		/// <summary>
		/// 斜線の配列を返す。
		/// </summary>
		/// <param name="hasName"></param>
		/// <returns></returns>
		public List<LineObject> GetInclines(bool hasName)
		{
			List<LineObject> lines = new List<LineObject>();

			for(int i=0;i<this.Count;i++)
			{
				if(!hasName || this[i].Name != string.Empty)
				{
					if(this[i].IsInclined)
						lines.Add(this[i]);
				}
			}

			return lines;
		}

		#endregion

		#endregion // 配列操作

		#region DataTable

		/// <summary>
		/// DataTableに変換する。
		/// </summary>
		/// <returns></returns>
		public DataTable GetProperties()
		{
			// The table gets 13 columns, and values are written by column name below, so a renamed
			// column must change in both places.
			DataTable dataTable = new DataTable("BaseLine");
			DataColumn column = null;

			try
			{
				#region カラム作成

				column = new DataColumn("Index", typeof(int));
				dataTable.Columns.Add(column);

				column = new DataColumn("SX", typeof(float));
				dataTable.Columns.Add(column);

				column = new DataColumn("SY", typeof(float));
				dataTable.Columns.Add(column);

				column = new DataColumn("EX", typeof(float));
				dataTable.Columns.Add(column);

				column = new DataColumn("EY", typeof(float));
				dataTable.Columns.Add(column);

				column = new DataColumn("Name", typeof(string));
				dataTable.Columns.Add(column);

				column = new DataColumn("Color", typeof(int));
				dataTable.Columns.Add(column);

				column = new DataColumn("LineWidth", typeof(float));
				dataTable.Columns.Add(column);

				column = new DataColumn("LineStyle", typeof(DashStyle));
				dataTable.Columns.Add(column);

				column = new DataColumn("Layer", typeof(string));
				dataTable.Columns.Add(column);

				column = new DataColumn("Tag", typeof(string));
				dataTable.Columns.Add(column);

				column = new DataColumn("ShowName", typeof(bool));
				dataTable.Columns.Add(column);

				column = new DataColumn("Locked", typeof(bool));
				dataTable.Columns.Add(column);

				#endregion

				#region 値の格納

				for(int i=0;i<this.Count;i++)
				{
					// HighLight is switched off on every line, excluded layers included, before
					// the exclusion test, so the export also edits the lines.
					LineObject li = this[i];

					//ハイライトしていた場合はOFFにする。
					if(li.HighLight)
						li.HighLight = false;

					//除外レイヤに指定したレイヤは抽出しない
					bool isExcluded = false;
					// A null ExcludedLayers keeps every line; otherwise an exact, case-sensitive
					// layer match excludes the line.
					if(m_ExcludedLayers != null)
					{
						for(int n=0;n<m_ExcludedLayers.Length;n++)
						{
							if(li.Layer == m_ExcludedLayers[n])
							{
								isExcluded = true;
								break;
							}
						}
					}

					if(!isExcluded)
					{
						DataRow row = dataTable.NewRow();
						// Index records the position in this collection, not the row number: with
						// three lines and the middle one excluded, the rows carry Index 0 and 2.
						row["Index"] = i;
						row["SX"] = li.Start.X;
						row["SY"] = li.Start.Y;
						row["EX"] = li.End.X;
						row["EY"] = li.End.Y;
						row["Name"] = li.Name;
						// Color is stored as its 32-bit ARGB integer, while LineStyle keeps the
						// DashStyle enum value.
						row["Color"] = li.Color.ToArgb();
						row["LineWidth"] = li.Width;
						row["LineStyle"] = li.Style;
						row["Layer"] = li.Layer;
						row["Tag"] = li.Tag;
						row["ShowName"] = li.ShowName;
						row["Locked"] = li.Locked;
						dataTable.Rows.Add(row);
					}
				}

				#endregion

				return dataTable;
			}
			catch(Exception err)
			{
				// Any failure while building is rethrown as ConvertDataTableException, carrying
				// only the original message and the class name.
				throw new ConvertDataTableException(err.Message, m_ClassName);
			}
			finally
			{
				if(column != null) column.Dispose();
			}
		}

		/// <summary>
		/// 線材の追加プロパティについて、DataTableに変換する。
		/// </summary>
		/// <returns></returns>
		public DataTable GetInfo()
		{
			// Produces one row per Info entry, tied back to its line by collection position. Lines
			// with empty Info contribute no rows, and ExcludedLayers is not applied here, unlike
			// in GetProperties.
			DataTable dataTable = new DataTable("BaseLineInfo");
			DataColumn column = null;

			try
			{
				#region カラム作成

				column = new DataColumn("Index", typeof(int));
				dataTable.Columns.Add(column);

				column = new DataColumn("Key", typeof(object));
				dataTable.Columns.Add(column);

				column = new DataColumn("Value", typeof(object));
				dataTable.Columns.Add(column);

				#endregion

				#region 値の格納

				for(int i=0;i<this.Count;i++)
				{
					Hashtable table = this[i].Info;

					// Hashtable enumeration order is not defined, so the entries for one line may
					// come out in any order.
					foreach(DictionaryEntry entry in table)
					{
						DataRow row = dataTable.NewRow();
						row["Index"] = i;
						row["Key"] = entry.Key;
						row["Value"] = entry.Value;
						dataTable.Rows.Add(row);
					}
				}

				#endregion

				return dataTable;
			}
			catch(Exception err)
			{
				throw new ConvertDataTableException(err.Message, m_ClassName);
			}
			finally
			{
				if(column != null) column.Dispose();
			}
		}

		#endregion

		#region イベント

		/// <summary>
		/// 線材値が変更される前
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BeforeDataChange(object sender, EventArgs e)
		{
			//線材変更イベントの発火
			this.OnBeforeChange();
		}

		/// <summary>
		/// 線材値が変更された場合
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DataChanged(object sender, EventArgs e)
		{
			//線材変更イベントの発火
			this.OnChanged();
		}

		#endregion // イベント

		#endregion // メソッド
	}
}
