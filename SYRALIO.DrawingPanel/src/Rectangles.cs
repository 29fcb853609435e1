/*
 * Holds an ordered list of RectangleObject shapes together with style defaults that are copied
 * into each rectangle built from a plain RectangleF. Add, Remove, Clear(string[]) and the indexer
 * setter raise BeforeChange and Changed around each list change. They also attach or detach the
 * private relays on each shape's own BeforeDataChange and DataChanged events, so a subscriber on
 * the collection hears about edits to any stored member. Layer methods show, hide, lock or unlock
 * members by layer name, and each show or hide call raises LayerStatusChanged at most once.
 * GetProperties and GetInfo flatten the shapes and their Info tables into two DataTables linked
 * through the collection position in their Index columns.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Data;

namespace SYRALIO
{
    /// <summary>
    /// ＣｏｌｌｅｃｔｉｏｎＢａｓｅから派生させた、RectangleObjectのコレクションです。
    /// </summary>
    public class Rectangles : CollectionBase
    {

        #region イベント（Event）の定義

        /// <summary>
        /// 値の変更前に起こるイベントです。
        /// </summary>
        public event EventHandler BeforeChange;

        /// <summary>
        /// 値の変更後に起こるイベントです。
        /// </summary>
        public event EventHandler Changed;

        /// <summary>
        /// レイヤーの状態の変更時に起こるイベントです。
        /// </summary>
        public event EventHandler LayerStatusChanged;

        #endregion イベント（Event）の定義

        /// <summary>
        /// Passed as the Source of each exception this class throws, so a caller can tell which
        /// collection failed.
        /// </summary>
        private const string m_ClassName = "Rectangles";            //クラス名

        /// <summary>
        /// These style fields are defaults for new rectangles: Add(RectangleF) copies them into
        /// each RectangleObject it builds, and Clone copies them into the new collection. Changing
        /// them later does not alter rectangles already stored.
        /// </summary>
        private Color m_Color = Color.Black;                        //線色
        private float m_Width = 1.0f;                               //線幅
        private DashStyle m_Style = DashStyle.Solid;                //線スタイル
        private string m_Layer = string.Empty;                      //レイヤー名

        private bool m_IsFill = false;                              //塗りつぶしの有無
        private Color m_FillColor = Color.Black;                    //塗りつぶしカラー

        /// <summary>
        /// The cross-line defaults are tied to the main line style: setting Color, Width or Style
        /// also overwrites CrossColor, CrossWidth or CrossStyle, so a custom cross style must be
        /// set after those.
        /// </summary>
        private bool m_ShowCrossLine = false;                       //中心座標線の表示状態
        private bool m_ShowUpwardLine = false;                      //上線の表示状態
        private bool m_ShowDownwardLine = false;                    //下線の表示状態
        private Color m_CrossColor = Color.Black;                   //中心座標線の描画色
        private float m_CrossWidth = 1.0f;                          //中心座標線の幅
        private DashStyle m_CrossStyle = DashStyle.DashDotDot;      //中心座標線のスタイル

        /// <summary>
        /// The testudinal defaults are independent of the main line style and are only copied into
        /// rectangles made by Add(RectangleF) and into clones.
        /// </summary>
        private bool m_ShowTestudinal = false;                      //束線の表示状態
        private Color m_TestudinalColor = Color.Black;              //束線の描画色
        private float m_TestudinalWidth = 1.0f;                     //束線の幅
        private DashStyle m_TestudinalStyle = DashStyle.DashDotDot; //束線のスタイル

        /// <summary>
        /// Zero and float.MaxValue in both dimensions mean no limit by default; both values are
        /// carried into clones.
        /// </summary>
        private SizeF m_MinSize = new SizeF(0.0f, 0.0f);                        //描画できる最小サイズ
        private SizeF m_MaxSize = new SizeF(float.MaxValue, float.MaxValue);    //描画できる最大サイズ

        /// <summary>
        /// These flags describe the collection as a whole and are separate from each rectangle's
        /// own Visible and Enabled; ShowLayer, HideLayer and SetEnabled change the members without
        /// touching these.
        /// </summary>
        private bool m_Visible = true;                              //図形全体の表示状態
        private bool m_Enabled = true;                              //図形全体の使用状態

        /// <summary>
        /// Null means no layer is excluded. GetProperties compares against it exactly and
        /// case-sensitively, unlike the layer methods, which ignore case.
        /// </summary>
        private string[] m_ExcludedLayers = null;                   //データテーブルの生成除外レイヤー

        /// <summary>
        /// 既定値のインスタンスを初期化します。
        /// </summary>
        public Rectangles()
        {
            //処理なし
        }

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        /// <param name="color">図形の線色</param>
        /// <param name="width">図形の線幅</param>
        /// <param name="style">図形の線スタイル</param>
        /// <param name="layer">図形のレイヤー名</param>
        public Rectangles(Color color, float width, DashStyle style, string layer)
        {
            // The fields are written directly rather than through the properties, so the
            // cross-line color, width and style keep their own defaults here instead of following
            // the line style.
            m_Color = color;
            m_Width = width;
            m_Style = style;
            m_Layer = layer;
        }

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        /// <param name="color">図形の線色</param>
        /// <param name="width">図形の線幅</param>
        /// <param name="style">図形の線スタイル</param>
        public Rectangles(Color color, float width, DashStyle style)
        {
            // Layer is not set here, so rectangles added from a RectangleF use the field's initial
            // layer value until Layer is assigned.
            m_Color = color;
            m_Width = width;
            m_Style = style;
        }

        #region プロパティ（Property）の定義

        /// <summary>
        /// 指定したインデックスの四角形を取得、または設定します。
        /// </summary>
        public RectangleObject this[int index]
        {
            get
            {
                // The getter returns the stored reference, so changes made through it act on the
                // shape in the collection and reach the collection's events through the relays.
                return (RectangleObject)this.List[index];
            }
            set
            {
                // Replacing an item counts as one change: BeforeChange fires first, the old
                // shape's relays are detached so its later edits no longer reach this collection,
                // then the new shape's relays are attached, and Changed fires last.
                this.OnBeforeChange();
                if (this.List[index] != null)
                {
                    // Detaching must happen before the slot is overwritten; afterwards this[index]
                    // would return the new shape and the old one would keep raising this
                    // collection's events.
                    this[index].BeforeDataChange -= BeforeDataChange;
                    this[index].DataChanged -= DataChanged;
                }
                this.List[index] = value;
                if (value != null)
                {
                    value.BeforeDataChange += BeforeDataChange;
                    value.DataChanged += DataChanged;
                }
                this.OnChanged();
            }
        }

        /// <summary>
        /// クラス名を取得します。
        /// </summary>
        public string ClassName
        {
            get { return m_ClassName; }
        }

        /// <summary>
        /// 図形の線色を取得、または設定します。
        /// </summary>
        public Color Color
        {
            get { return m_Color; }
            // Also overwrites CrossColor: setting CrossColor to Red and then Color to Blue leaves
            // both Blue.
            set
            {
                m_Color = value;
                m_CrossColor = value;
            }
        }

        /// <summary>
        /// 図形の線幅を取得、または設定します。
        /// </summary>
        public float Width
        {
            get { return m_Width; }
            // Also overwrites CrossWidth: setting CrossWidth to 0.5 and then Width to 2 leaves
            // CrossWidth at 2.
            set
            {
                m_Width = value;
                m_CrossWidth = value;
            }
        }

        /// <summary>
        /// 図形の線スタイルを取得、または設定します。
        /// </summary>
        public DashStyle Style
        {
            get { return m_Style; }
            // Also overwrites CrossStyle, so any cross style other than the line style must be set
            // after this.
            set
            {
                m_Style = value;
                m_CrossStyle = value;
            }
        }

        /// <summary>
        /// 図形の所属レイヤー名を取得、または設定します。
        /// </summary>
        public string Layer
        {
            get { return m_Layer; }
            // Setting Layer affects only rectangles added afterwards through Add(RectangleF);
            // stored shapes keep their own layer.
            set { m_Layer = value; }
        }

        /// <summary>
        /// コレクション全体の表示状態を取得、または設定します。（デフォルトはTrue）
        /// </summary>
        public bool Visible
        {
            get { return m_Visible; }
            // Raises LayerStatusChanged on every assignment, even when the value is unchanged; it
            // does not change any member's Visible.
            set
            {
                m_Visible = value;
                this.OnLayerStatusChanged();
            }
        }

        /// <summary>
        /// コレクション全体の使用状態を取得、または設定します。（デフォルトはTrue）
        /// </summary>
        public bool Enabled
        {
            get { return m_Enabled; }
            // Unlike Visible, setting Enabled raises no event and does not touch the members.
            set { m_Enabled = value; }
        }

        /// <summary>
        /// 図形の塗りつぶしの有無を取得、または設定します。
        /// </summary>
        public bool IsFill
        {
            // IsFill and FillColor are passed into the RectangleObject constructor in
            // Add(RectangleF), while the cross and testudinal values are assigned after
            // construction.
            get { return m_IsFill; }
            set { m_IsFill = value; }
        }

        /// <summary>
        /// 図形の塗りつぶしカラーを取得、または設定します。
        /// </summary>
        public Color FillColor
        {
            get { return m_FillColor; }
            set { m_FillColor = value; }
        }

        /// <summary>
        /// 図形の中心座標線の表示状態を取得、または設定します。
        /// </summary>
        public bool ShowCrossLine
        {
            // These three flags are copied one by one into each new rectangle and into clones;
            // they are not tied to the line style the way the cross color, width and style are.
            get { return m_ShowCrossLine; }
            set { m_ShowCrossLine = value; }
        }

        /// <summary>
        /// 図形の上線の表示状態を取得、または設定します。
        /// </summary>
        public bool ShowUpwardLine
        {
            get { return m_ShowUpwardLine; }
            set { m_ShowUpwardLine = value; }
        }

        /// <summary>
        /// 図形の下線の表示状態を取得、または設定します。
        /// </summary>
        public bool ShowDownwardLine
        {
            get { return m_ShowDownwardLine; }
            set { m_ShowDownwardLine = value; }
        }

        /// <summary>
        /// 図形の中心座標線の描画色を取得、または設定します。
        /// </summary>
        public Color CrossColor
        {
            get { return m_CrossColor; }
            set { m_CrossColor = value; }
        }

        /// <summary>
        /// 図形の中心座標線の幅を取得、または設定します。
        /// </summary>
        public float CrossWidth
        {
            get { return m_CrossWidth; }
            set { m_CrossWidth = value; }
        }

        /// <summary>
        /// 図形の中心座標線のスタイルを取得、または設定します。
        /// </summary>
        public DashStyle CrossStyle
        {
            get { return m_CrossStyle; }
            set { m_CrossStyle = value; }
        }

        /// <summary>
        /// 図形の束線の表示状態を取得、または設定します。
        /// </summary>
        public bool ShowTestudinal
        {
            get { return m_ShowTestudinal; }
            set { m_ShowTestudinal = value; }
        }

        /// <summary>
        /// 図形の束線の描画色を取得、または設定します。
        /// </summary>
        public Color TestudinalColor
        {
            get { return m_TestudinalColor; }
            set { m_TestudinalColor = value; }
        }

        /// <summary>
        /// 図形の束線の幅を取得、または設定します。
        /// </summary>
        public float TestudinalWidth
        {
            get { return m_TestudinalWidth; }
            set { m_TestudinalWidth = value; }
        }

        /// <summary>
        /// 図形の束線のスタイルを取得、または設定します。
        /// </summary>
        public DashStyle TestudinalStyle
        {
            get { return m_TestudinalStyle; }
            set { m_TestudinalStyle = value; }
        }

        /// <summary>
        /// 描画できる四角形の最小サイズを取得、または設定します。（既定は制限なし）
        /// </summary>
        public SizeF MinSize
        {
            get { return m_MinSize; }
            set { m_MinSize = value; }
        }

        /// <summary>
        /// 描画できる四角形の最大サイズを取得、または設定します。（既定は制限なし）
        /// </summary>
        public SizeF MaxSize
        {
            get { return m_MaxSize; }
            set { m_MaxSize = value; }
        }

        /// <summary>
        /// データテーブルの生成に除外するレイヤー名を取得、または設定します。
        /// </summary>
        public string[] ExcludedLayers
        {
            // The array is stored as given, not copied, so later edits to its elements change
            // which layers GetProperties skips.
            get { return m_ExcludedLayers; }
            set { m_ExcludedLayers = value; }
        }

        #endregion プロパティ（Property）の定義

        #region メソッド（Method）の定義

        /// <summary>
        /// 値の変更前に起こるイベントを発生させます。
        /// </summary>
        protected virtual void OnBeforeChange()
        {
            // Raised with EventArgs.Empty, so subscribers learn only that something is about to
            // change, not what.
            if (BeforeChange != null) BeforeChange(this, EventArgs.Empty);
        }

        /// <summary>
        /// 値の変更後に起こるイベントを発生させます。
        /// </summary>
        protected virtual void OnChanged()
        {
            // Changed follows each completed add, remove or replace made through this class, and
            // each finished edit relayed from a stored shape.
            if (Changed != null) Changed(this, EventArgs.Empty);
        }

        /// <summary>
        /// レイヤーの状態の変更時に起こるイベントを発生させます。
        /// </summary>
        protected virtual void OnLayerStatusChanged()
        {
            // Raised by the Visible setter, ShowLayer and HideLayer, but not by Lock, UnLock or
            // SetEnabled.
            if (LayerStatusChanged != null) LayerStatusChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// コレクションに指定した四角形を追加します。
        /// </summary>
        /// <param name="rectangle">四角形</param>
        public void Add(RectangleObject rectangle)
        {
            // The order is BeforeChange, the list add, Changed, then the relays are attached, so
            // edits of the shape after this call also reach Changed. Adding the same shape twice
            // stores it twice and attaches the relays twice, so each of its edits then raises the
            // collection events twice.
            this.OnBeforeChange();
            this.List.Add(rectangle);
            this.OnChanged();

            if (rectangle != null)
            {
                rectangle.BeforeDataChange += BeforeDataChange;
                rectangle.DataChanged += DataChanged;
            }
        }

        /// <summary>
        /// コレクションに四角形を追加します。（線、塗りつぶし、十字線、束線はコレクションの既定値）
        /// </summary>
        /// <param name="rect">四角形（Locationは左上、Ｙは上向き）</param>
        public void Add(RectangleF rect)
        {
            // Builds the shape with an empty name and the collection's line, fill and layer
            // defaults. With untouched defaults, an input of (10, 20, 30, 40) gives a solid black,
            // 1.0-wide, unfilled rectangle at (10, 20) sized 30 by 40.
            RectangleObject rectangle = new RectangleObject(rect.Location, rect.Size, string.Empty, m_Color, m_Width, m_Style, m_IsFill, m_FillColor, m_Layer);
            // The cross and testudinal settings are assigned after construction because the
            // constructor takes only location, size, name, line, fill and layer values.
            rectangle.ShowCrossLine = m_ShowCrossLine;
            rectangle.ShowUpwardLine = m_ShowUpwardLine;
            rectangle.ShowDownwardLine = m_ShowDownwardLine;
            rectangle.CrossColor = m_CrossColor;
            rectangle.CrossWidth = m_CrossWidth;
            rectangle.CrossStyle = m_CrossStyle;
            rectangle.ShowTestudinal = m_ShowTestudinal;
            rectangle.TestudinalColor = m_TestudinalColor;
            rectangle.TestudinalWidth = m_TestudinalWidth;
            rectangle.TestudinalStyle = m_TestudinalStyle;
            // Going through Add(RectangleObject) raises the change events and attaches the relays.
            this.Add(rectangle);
        }

        /// <summary>
        /// 指定したインデックスの四角形を削除します。
        /// </summary>
        /// <param name="index">インデックス</param>
        public void Remove(int index)
        {
            // Valid indexes run from 0 to Count - 1. With three shapes, index 3 or -1 throws
            // InvalidIndexException with this class name as its Source, and no event is raised.
            if (0 <= index && index < this.Count)
            {
                this.OnBeforeChange();
                // The relays are detached before RemoveAt, while this[index] still refers to the
                // shape being removed.
                if (this[index] != null)
                {
                    this[index].BeforeDataChange -= BeforeDataChange;
                    this[index].DataChanged -= DataChanged;
                }
                // RemoveAt shifts later shapes down by one, so their positions change, and so do
                // the Index values GetProperties and GetInfo would give them.
                this.List.RemoveAt(index);
                this.OnChanged();
            }
            else
            {
                throw new InvalidIndexException("ｲﾝﾃﾞｯｸｽが無効です。", m_ClassName);
            }
        }

        /// <summary>
        /// 指定した四角形を削除します。
        /// </summary>
        /// <param name="rectangle">四角形</param>
        public void Remove(RectangleObject rectangle)
        {
            // A shape not in the list is ignored silently, with no events raised; List.Remove
            // takes out only the first occurrence of the shape.
            if (this.List.Contains(rectangle))
            {
                this.OnBeforeChange();
                if (rectangle != null)
                {
                    rectangle.BeforeDataChange -= BeforeDataChange;
                    rectangle.DataChanged -= DataChanged;
                }
                this.List.Remove(rectangle);
                this.OnChanged();
            }
        }

        /// <summary>
        /// 指定したレイヤーの全ての四角形をコレクションから削除します。
        /// </summary>
        /// <param name="layer">レイヤー名のリスト</param>
        public void Clear(string[] layer)
        {
            // Walking backwards keeps the positions of unvisited shapes valid while Remove shrinks
            // the list; a forward loop would skip the shape after each removal.
            for (int i = this.List.Count - 1; 0 <= i; i--)
            {
                RectangleObject rectangle = (RectangleObject)this.List[i];

                // Layer names are compared exactly and case-sensitively. A shape matching several
                // listed names is removed once, because later Remove calls no longer find it and
                // do nothing. Each removal raises its own BeforeChange and Changed pair.
                for (int j = 0; j < layer.Length; j++)
                {
                    if (rectangle.Layer == layer[j]) this.Remove(rectangle);
                }
            }
        }

        /// <summary>
        /// 指定した四角形がコレクション内にあるかどうかを判断します。
        /// </summary>
        /// <param name="rectangle">四角形</param>
        /// <returns>ある場合はtrue、それ以外の場合はfalse。</returns>
        public bool Contains(RectangleObject rectangle)
        {
            return this.List.Contains(rectangle);
        }

        /// <summary>
        /// 指定した四角形の、０から始まるインデックスを返します。
        /// </summary>
        /// <param name="rectangle">四角形</param>
        /// <returns>見つからなかった場合は-1。</returns>
        public int IndexOf(RectangleObject rectangle)
        {
            return this.List.IndexOf(rectangle);
        }

        /// <summary>
        /// コレクションの複製です。
        /// </summary>
        /// <returns>複製したコレクション</returns>
        public Rectangles Clone()
        {
            // The constructor sets the line style fields directly, so CrossColor, CrossWidth and
            // CrossStyle are copied separately below and keep their values. Visible, Enabled,
            // ExcludedLayers and event subscribers are not copied; the new collection keeps their
            // defaults.
            Rectangles clone = new Rectangles(m_Color, m_Width, m_Style, m_Layer);
            clone.IsFill = m_IsFill;
            clone.FillColor = m_FillColor;
            clone.ShowCrossLine = m_ShowCrossLine;
            clone.ShowUpwardLine = m_ShowUpwardLine;
            clone.ShowDownwardLine = m_ShowDownwardLine;
            clone.CrossColor = m_CrossColor;
            clone.CrossWidth = m_CrossWidth;
            clone.CrossStyle = m_CrossStyle;
            clone.ShowTestudinal = m_ShowTestudinal;
            clone.TestudinalColor = m_TestudinalColor;
            clone.TestudinalWidth = m_TestudinalWidth;
            clone.TestudinalStyle = m_TestudinalStyle;
            clone.MinSize = m_MinSize;
            clone.MaxSize = m_MaxSize;

            // RectangleObject.Clone gives new objects with their own Info tables.
            for (int i = 0; i < this.Count; i++)
            {
                // Each copy goes through Add, so the clone's relays are attached to the copies and
                // not to the originals.
                clone.Add(((RectangleObject)this.List[i]).Clone());
            }

            return clone;
        }

        /// <summary>
        /// コレクション内の全ての図形を表示します。
        /// </summary>
        public void ShowLayer()
        {
            // The flag becomes true only when the collection has at least one shape, so an empty
            // collection raises no LayerStatusChanged. A non-empty one raises it once after the
            // loop, not once per shape.
            bool showLayer = false;

            for (int i = 0; i < this.Count; i++)
            {
                ((RectangleObject)this.List[i]).Visible = true;
                showLayer = true;
            }

            if (showLayer) this.OnLayerStatusChanged();
        }

        /// <summary>
        /// コレクション内の指定したレイヤーの図形を表示します。
        /// </summary>
        /// <param name="layer">レイヤー名</param>
        /// <param name="partialMatch">部分一致で検索する場合はtrue</param>
        public void ShowLayer(string layer, bool partialMatch = false)
        {
            bool showLayer = false;

            for (int i = 0; i < this.Count; i++)
            {
                RectangleObject rectangle = (RectangleObject)this.List[i];

                // Case is ignored by upper-casing both names. With partialMatch, a substring is
                // enough, so "wall" matches a layer named "OuterWall"; without it, only case
                // variants of the same name, such as "WALL" or "Wall", match.
                if (partialMatch ? rectangle.Layer.ToUpper().IndexOf(layer.ToUpper()) != -1 : rectangle.Layer.ToUpper() == layer.ToUpper())
                {
                    rectangle.Visible = true;
                    showLayer = true;
                }
            }

            // Raised once if at least one shape matched, even when all matching shapes were
            // already visible.
            if (showLayer) this.OnLayerStatusChanged();
        }

        /// <summary>
        /// コレクション内の全ての図形を非表示にします。
        /// </summary>
        public void HideLayer()
        {
            bool hideLayer = false;

            for (int i = 0; i < this.Count; i++)
            {
                ((RectangleObject)this.List[i]).Visible = false;
                hideLayer = true;
            }

            // The same once-per-call rule as ShowLayer(): an empty collection raises nothing.
            if (hideLayer) this.OnLayerStatusChanged();
        }

        /// <summary>
        /// コレクション内の指定したレイヤーの図形を非表示にします。
        /// </summary>
        /// <param name="layer">レイヤー名</param>
        /// <param name="partialMatch">部分一致で検索する場合はtrue</param>
        public void HideLayer(string layer, bool partialMatch = false)
        {
            // Follows the matching rules of ShowLayer(string, bool); a shape that is already
            // hidden still counts as a match and triggers the event.
            bool hideLayer = false;

            for (int i = 0; i < this.Count; i++)
            {
                RectangleObject rectangle = (RectangleObject)this.List[i];

                if (partialMatch ? rectangle.Layer.ToUpper().IndexOf(layer.ToUpper()) != -1 : rectangle.Layer.ToUpper() == layer.ToUpper())
                {
                    rectangle.Visible = false;
                    hideLayer = true;
                }
            }

            if (hideLayer) this.OnLayerStatusChanged();
        }

        /// <summary>
        /// コレクション内の全ての図形の使用状態を設定します。
        /// </summary>
        /// <param name="enabled">使用状態</param>
        public void SetEnabled(bool enabled)
        {
            // Only each shape's Enabled changes; the collection's own Enabled stays as it is, and
            // no event is raised.
            for (int i = 0; i < this.Count; i++)
            {
                ((RectangleObject)this.List[i]).Enabled = enabled;
            }
        }

        /// <summary>
        /// コレクション内の全ての図形を固定状態にします。
        /// </summary>
        public void Lock()
        {
            // Locking raises no event, unlike showing or hiding.
            for (int i = 0; i < this.Count; i++)
            {
                ((RectangleObject)this.List[i]).Locked = true;
            }
        }

        /// <summary>
        /// コレクション内の指定したレイヤーの図形を固定状態にします。
        /// </summary>
        /// <param name="layer">レイヤー名</param>
        public void Lock(string layer)
        {
            for (int i = 0; i < this.Count; i++)
            {
                RectangleObject rectangle = (RectangleObject)this.List[i];
                // The layer match is exact apart from case; there is no partial-match option here.
                if (rectangle.Layer.ToUpper() == layer.ToUpper()) rectangle.Locked = true;
            }
        }

        /// <summary>
        /// コレクション内の全ての図形を解除状態にします。
        /// </summary>
        public void UnLock()
        {
            // Mirrors Lock(): no events, and the collection's own flags are unchanged.
            for (int i = 0; i < this.Count; i++)
            {
                ((RectangleObject)this.List[i]).Locked = false;
            }
        }

        /// <summary>
        /// コレクション内の指定したレイヤーの図形を解除状態にします。
        /// </summary>
        /// <param name="layer">レイヤー名</param>
        public void UnLock(string layer)
        {
            for (int i = 0; i < this.Count; i++)
            {
                RectangleObject rectangle = (RectangleObject)this.List[i];
                // Uses the same case-insensitive exact match as Lock(string).
                if (rectangle.Layer.ToUpper() == layer.ToUpper()) rectangle.Locked = false;
            }
        }

        /// <summary>
        /// コレクション内の図形をデータテーブルに変換します。
        /// </summary>
        /// <returns>データテーブル</returns>
        public DataTable GetProperties()
        {
            DataTable table = new DataTable("Rectangle");
            DataColumn dataColumn = null;

            try
            {
                //コラムの追加
                dataColumn = new DataColumn("Index", typeof(System.Int32));
                // The column names and types below form the table layout; rows follow the
                // collection order.
                table.Columns.Add(dataColumn);
                dataColumn = new DataColumn("Id", typeof(System.Int32));
                table.Columns.Add(dataColumn);
                dataColumn = new DataColumn("X", typeof(System.Single));
                table.Columns.Add(dataColumn);
                dataColumn = new DataColumn("Y", typeof(System.Single));
                table.Columns.Add(dataColumn);
                dataColumn = new DataColumn("Width", typeof(System.Single));
                table.Columns.Add(dataColumn);
                dataColumn = new DataColumn("Height", typeof(System.Single));
                table.Columns.Add(dataColumn);
                dataColumn = new DataColumn("Name", typeof(System.String));
                table.Columns.Add(dataColumn);
                // Colors are stored as 32-bit ARGB integers from Color.ToArgb, which
                // Color.FromArgb turns back; opaque black, for example, is stored as -16777216.
                dataColumn = new DataColumn("Color", typeof(System.Int32));
                table.Columns.Add(dataColumn);
                dataColumn = new DataColumn("LineWidth", typeof(System.Single));
                table.Columns.Add(dataColumn);
                // The DashStyle columns hold the enum value itself rather than a number or text.
                dataColumn = new DataColumn("LineStyle", typeof(System.Drawing.Drawing2D.DashStyle));
                table.Columns.Add(dataColumn);
                dataColumn = new DataColumn("Layer", typeof(System.String));
                table.Columns.Add(dataColumn);
                dataColumn = new DataColumn("Tag", typeof(System.String));
                table.Columns.Add(dataColumn);
                dataColumn = new DataColumn("IsFill", typeof(System.Boolean));
                table.Columns.Add(dataColumn);
                dataColumn = new DataColumn("FillColor", typeof(System.Int32));
                table.Columns.Add(dataColumn);
                dataColumn = new DataColumn("ShowCrossLine", typeof(System.Boolean));
                table.Columns.Add(dataColumn);
                dataColumn = new DataColumn("ShowUpwardLine", typeof(System.Boolean));
                table.Columns.Add(dataColumn);
                dataColumn = new DataColumn("ShowDownwardLine", typeof(System.Boolean));
                table.Columns.Add(dataColumn);
                dataColumn = new DataColumn("CrossColor", typeof(System.Int32));
                table.Columns.Add(dataColumn);
                dataColumn = new DataColumn("CrossWidth", typeof(System.Single));
                table.Columns.Add(dataColumn);
                dataColumn = new DataColumn("CrossStyle", typeof(System.Drawing.Drawing2D.DashStyle));
                table.Columns.Add(dataColumn);
                dataColumn = new DataColumn("ShowTestudinal", typeof(System.Boolean));
                table.Columns.Add(dataColumn);
                dataColumn = new DataColumn("TestudinalColor", typeof(System.Int32));
                table.Columns.Add(dataColumn);
                dataColumn = new DataColumn("TestudinalWidth", typeof(System.Single));
                table.Columns.Add(dataColumn);
                dataColumn = new DataColumn("TestudinalStyle", typeof(System.Drawing.Drawing2D.DashStyle));
                table.Columns.Add(dataColumn);
                dataColumn = new DataColumn("Locked", typeof(System.Boolean));
                table.Columns.Add(dataColumn);

                for (int i = 0; i < this.Count; i++)
                {
                    RectangleObject rectangle = this[i];

                    // Building the table has a side effect: any highlighted shape is
                    // un-highlighted, excluded ones included, because this happens before the
                    // exclusion test.
                    if (rectangle.HighLight) rectangle.HighLight = false;

                    bool isExistLayer = false;

                    if (m_ExcludedLayers != null)
                    {
                        // The comparison is exact and case-sensitive, unlike the layer methods;
                        // the loop stops at the first excluded name that matches.
                        for (int layer = 0; layer < m_ExcludedLayers.Length; layer++)
                        {
                            if (rectangle.Layer == m_ExcludedLayers[layer])
                            {
                                isExistLayer = true;
                                break;
                            }
                        }
                    }

                    if (!isExistLayer)
                    {
                        // Because Index keeps the collection position, skipped shapes leave gaps:
                        // with shapes 0, 1 and 2 and shape 1 excluded, the rows carry Index 0 and
                        // 2.
                        DataRow dr = table.NewRow();
                        // Index is the position in the collection; GetInfo rows link to it.
                        dr["Index"] = i;
                        dr["Id"] = rectangle.Id;
                        dr["X"] = rectangle.LeftTop.X;
                        dr["Y"] = rectangle.LeftTop.Y;
                        dr["Width"] = rectangle.Size.Width;
                        dr["Height"] = rectangle.Size.Height;
                        dr["Name"] = rectangle.Name;
                        dr["Color"] = rectangle.Color.ToArgb();
                        dr["LineWidth"] = rectangle.Width;
                        dr["LineStyle"] = rectangle.Style;
                        dr["Layer"] = rectangle.Layer;
                        dr["Tag"] = rectangle.Tag;
                        dr["IsFill"] = rectangle.IsFill;
                        dr["FillColor"] = rectangle.FillColor.ToArgb();
                        dr["ShowCrossLine"] = rectangle.ShowCrossLine;
                        dr["ShowUpwardLine"] = rectangle.ShowUpwardLine;
                        dr["ShowDownwardLine"] = rectangle.ShowDownwardLine;
                        dr["CrossColor"] = rectangle.CrossColor.ToArgb();
                        dr["CrossWidth"] = rectangle.CrossWidth;
                        dr["CrossStyle"] = rectangle.CrossStyle;
                        dr["ShowTestudinal"] = rectangle.ShowTestudinal;
                        dr["TestudinalColor"] = rectangle.TestudinalColor.ToArgb();
                        dr["TestudinalWidth"] = rectangle.TestudinalWidth;
                        dr["TestudinalStyle"] = rectangle.TestudinalStyle;
                        dr["Locked"] = rectangle.Locked;
                        table.Rows.Add(dr);
                    }
                }

                // An empty collection, or one whose shapes are all excluded, returns the table
                // with its columns and no rows.
                return table;
            }

            catch (Exception ex)
            {
                // Any failure while building the table, including one thrown by a shape property,
                // is rethrown as ConvertDataTableException. It carries only the original message,
                // with this class name as Source; the original exception is not attached as an
                // inner exception.
                throw new ConvertDataTableException(ex.Message, m_ClassName);
            }

            finally
            {
                if (dataColumn != null) dataColumn.Dispose();
            }
        }

        /// <summary>
        /// コレクション内の図形の情報をデータテーブルに変換します。
        /// </summary>
        /// <returns>データテーブル</returns>
        public DataTable GetInfo()
        {
            // Adds one row per Info entry of each shape, tied to GetProperties rows through Index.
            // ExcludedLayers is not applied here, so rows can refer to shapes that GetProperties
            // left out; shapes with empty Info tables add no rows.
            DataTable table = new DataTable("RectangleInfo");
            DataColumn dataColumn = null;

            try
            {
                //コラムの追加
                dataColumn = new DataColumn("Index", typeof(System.Int32));
                table.Columns.Add(dataColumn);
                dataColumn = new DataColumn("Key", typeof(System.Object));
                table.Columns.Add(dataColumn);
                dataColumn = new DataColumn("Value", typeof(System.Object));
                table.Columns.Add(dataColumn);

                for (int i = 0; i < this.Count; i++)
                {
                    Hashtable info = this[i].Info;

                    // Hashtable enumeration order is unspecified, so the entries of one shape may
                    // come out in any order.
                    foreach (DictionaryEntry item in info)
                    {
                        DataRow dr = table.NewRow();
                        dr["Index"] = i;
                        // Keys and values go into Object columns unchanged, keeping their runtime
                        // types.
                        dr["Key"] = item.Key;
                        dr["Value"] = item.Value;
                        table.Rows.Add(dr);
                    }
                }

                // An empty collection still returns the table with its three columns and no rows.
                return table;
            }

            catch (Exception ex)
            {
                // Wrapped the same way as in GetProperties: message kept, class name as Source.
                throw new ConvertDataTableException(ex.Message, m_ClassName);
            }

            finally
            {
                if (dataColumn != null) dataColumn.Dispose();
            }
        }

        #endregion メソッド（Method）の定義

        #region イベントハンドラ（EventHandler）の定義

        /// <summary>
        /// Relays a shape's pending change as this collection's BeforeChange.
        /// </summary>
        private void BeforeDataChange(object sender, EventArgs e)
        {
            // Attached to each stored shape; the shape passed as sender is dropped, so subscribers
            // receive the collection as sender and cannot tell which shape is about to change.
            this.OnBeforeChange();
        }

        /// <summary>
        /// Relays a shape's finished change as this collection's Changed.
        /// </summary>
        private void DataChanged(object sender, EventArgs e)
        {
            // Same as BeforeDataChange: a shape's finished edit reaches Changed with this
            // collection as sender, so a listener learns only that some member changed.
            this.OnChanged();
        }

        #endregion //イベントハンドラ（EventHandler）の定義
    }
}
