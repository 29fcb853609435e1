/*
 * Holds an ordered collection of LineObject items on top of CollectionBase, together with default
 * styling that the point-based Add overloads copy onto each line they create. Adding, removing and
 * the indexer setters follow the same order: OnBeforeChange, then the list edit, then OnChanged.
 * Each line added through Add or the indexer has its own BeforeDataChange/DataChanged hooked to
 * the private relay handlers at the end, so listeners on the collection see edits made directly on
 * a line as well. Layer, sub-layer, lock and enable helpers walk the list and set a flag on each
 * line, and only the visibility helpers raise LayerStatusChanged. The search region filters by
 * arrays of layer names and by geometry, and returns indexes, single lines, or new Lines that
 * share the same instances. GetProperties, GetOpens and GetInfo flatten the lines into three
 * DataTables tied together by each line's position.
 */
using System;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Collections.Generic;

namespace SYRALIO
{
    /// <summary>
    /// LineObjectの集合クラスを表します
    /// </summary>
    public class Lines : CollectionBase
    {
        #region 内部変数
        /// <summary>クラス名</summary>
        private const string m_ClassName = "Lines";
        /// <summary>線の色</summary>
        private Color m_Color = Color.Black;
        /// <summary>線の幅</summary>
        private float m_Width = 1f;
        /// <summary>線のスタイル</summary>
        private DashStyle m_Style = DashStyle.Solid;
        /// <summary>線のレイヤ</summary>
        private string m_Layer = string.Empty;
        /// <summary>線の最大長さ</summary>
        private float m_MaxLength = float.MaxValue;
        /// <summary>線の最小長さ</summary>
        private float m_MinLength = 0f;
        /// <summary>線の表示/非表示</summary>
        private bool m_Visible = true;
        /// <summary>属性の有効/無効</summary>
        private bool m_Enabled = true;
        /// <summary>線の始点の形状</summary>
        private LineEndShapeEnum m_StartShape = LineEndShapeEnum.Nothing;
        /// <summary>線の終点の形状</summary>
        private LineEndShapeEnum m_EndShape = LineEndShapeEnum.Nothing;
        /// <summary>線の始点の大きさ</summary>
        private SizeF m_StartSize = new SizeF(150f, 150f);
        /// <summary>線の終点の大きさ</summary>
        private SizeF m_EndSize = new SizeF(150f, 150f);
        /// <summary>線の始点の色</summary>
        private Color m_StartColor = Color.Blue;
        /// <summary>線の終点の色</summary>
        private Color m_EndColor = Color.Blue;
        /// <summary>線の始点の塗りつぶし</summary>
        private bool m_StartFill = true;
        /// <summary>線の終点の塗りつぶし</summary>
        private bool m_EndFill = true;
        /// <summary>線の始点の幅</summary>
        private float m_StartWidth = 1f;
        /// <summary>線の終点の幅</summary>
        private float m_EndWidth = 1f;
        /// <summary>線の左／上側の延長部分の長さ</summary>
        private float m_ExtLeftTopLength = 0f;
        /// <summary>線の右／下側の延長部分の長さ</summary>
        private float m_ExtRightBottomLength = 0f;
        /// <summary>追加時の変更通知の抑制</summary>
        private bool m_RestrainChange = false;
        /// <summary>出力対象外のレイヤ</summary>
        private string[] m_ExcludedLayers = null;
        #endregion

        #region イベント
        /// <summary>
        /// 図形データの変更実行前に発生します
        /// </summary>
        public event EventHandler BeforeChange;
        /// <summary>
        /// 図形データの変更実行後に発生します
        /// </summary>
        public event EventHandler Changed;
        /// <summary>
        /// レイヤの状態の変更時に発生します
        /// </summary>
        public event EventHandler LayerStatusChanged;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Line型の新しいインスタンスを初期化します
        /// </summary>
        public Lines()
        {
        }

        /// <summary>
        /// Line型の新しいインスタンスを初期化します
        /// </summary>
        /// <param name="color">線の色</param>
        /// <param name="width">線の幅</param>
        /// <param name="style">線のスタイル</param>
        /// <param name="layer">線のレイヤ</param>
        public Lines(Color color, float width, DashStyle style, string layer)
        {
            // Only colour, width, style and layer are taken here. The end colours and end widths
            // keep their field defaults (Blue and 1), whereas the Color and Width setters
            // overwrite both ends. Clone builds its copy with this constructor and then copies the
            // end fields itself, so the copy still matches the source.
            m_Color = color;
            m_Width = width;
            m_Style = style;
            m_Layer = layer;
        }

        /// <summary>
        /// Line型の新しいインスタンスを初期化します
        /// </summary>
        /// <param name="color">線の色</param>
        /// <param name="width">線の幅</param>
        /// <param name="style">線のスタイル</param>
        public Lines(Color color, float width, DashStyle style)
        {
            // Layer stays string.Empty here, so Add(start, end, name) gives new lines an empty
            // layer unless Layer is set afterwards.
            m_Color = color;
            m_Width = width;
            m_Style = style;
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 線分を表すLineObjectを取得、設定します
        /// </summary>
        /// <value>線分を表すLineObjectを</value>
        public LineObject this[int index]
        {
            get
            {
                // The stored object is cast to LineObject. An index outside 0..Count-1 throws from
                // the underlying list before anything else happens.
                return (LineObject)List[index];
            }
            set
            {
                // BeforeChange is raised before the slot is read. For an index outside the list,
                // listeners therefore get BeforeChange, and then the list access throws with no
                // matching Changed.
                OnBeforeChange();
                // The outgoing line is unhooked from this collection's relay handlers before it is
                // replaced, so later edits to it no longer reach this collection's listeners. A
                // delegate built from the same instance method on the same target removes the one
                // that Add or this setter attached.
                if (List[index] != null)
                {
                    this[index].BeforeDataChange -= new EventHandler(BeforeDataChange);
                    this[index].DataChanged -= new EventHandler(DataChanged);
                }
                List[index] = value;
                if (value != null)
                {
                    // The incoming line is hooked only after it is in the list. Edits made to it
                    // from here on are relayed as this collection's BeforeChange/Changed.
                    value.BeforeDataChange += new EventHandler(BeforeDataChange);
                    value.DataChanged += new EventHandler(DataChanged);
                }
                OnChanged();
            }
        }

        /// <summary>
        /// 線分を表すLineObjectを取得、設定します
        /// </summary>
        /// <value>線分を表すLineObjectを</value>
        public LineObject this[string name]
        {
            // Returns the first line with this exact name, or null.
            get
            {
                for (int i = 0; i < Count; i++)
                {
                    // Names are compared with ordinal string equality, so names that differ only
                    // in case do not match. The scan stops at the lowest matching index, which is
                    // also what SearchIndexByName returns.
                    if (this[i].Name == name)
                        return this[i];
                }

                return null;
            }
            // Every line with this name is replaced, not just the first. Each replacement raises
            // BeforeChange/Changed twice, once here and once in the int indexer.
            set
            {
                for (int i = 0; i < Count; i++)
                {
                    if (this[i].Name == name)
                    {
                        OnBeforeChange();
                        // Every matching slot receives the same value instance. The int indexer
                        // hooks the relay handlers once per assignment, so a value stored in two
                        // slots is subscribed twice and each of its edits is relayed twice.
                        this[i] = value;
                        OnChanged();
                    }
                }
            }
        }

        /// <summary>
        /// クラス名を取得します
        /// </summary>
        /// <value>クラス名</value>
        public string ClassName
        {
            // This constant is returned to callers and is also passed as the source name to every
            // InvalidIndexException and ConvertDataTableException thrown by this class.
            get { return m_ClassName; }
        }

        /// <summary>
        /// 線の色を取得、設定します
        /// </summary>
        /// <value>線の色</value>
        public Color Color
        {
            get { return m_Color; }
            // Setting Color also resets both end colours, so set StartColor/EndColor afterwards if
            // they must differ.
            set
            {
                // Example: setting Color to Red and then StartColor to Green leaves Color Red,
                // StartColor Green and EndColor Red. Doing it in the opposite order leaves all
                // three Red, because this setter runs last.
                m_Color = value;
                m_StartColor = value;
                m_EndColor = value;
            }
        }

        /// <summary>
        /// 線の幅を取得、設定します
        /// </summary>
        /// <value>線の幅</value>
        public float Width
        {
            get { return m_Width; }
            // Setting Width also resets both end widths. The same rule applies as for Color.
            set
            {
                // Example: setting Width to 3 and then EndWidth to 5 gives start width 3 and end
                // width 5. Setting Width to 2 afterwards resets both ends to 2.
                m_Width = value;
                m_StartWidth = value;
                m_EndWidth = value;
            }
        }

        /// <summary>
        /// 線のスタイルを取得、設定します
        /// </summary>
        /// <value>線のスタイル</value>
        public DashStyle Style
        {
            get { return m_Style; }
            // The style is only a default that the Add overloads taking no style pass to new
            // lines. Changing it does not restyle lines already in the collection.
            set { m_Style = value; }
        }

        /// <summary>
        /// 線のレイヤを取得、設定します
        /// </summary>
        /// <value>線のレイヤ</value>
        public string Layer
        {
            get { return m_Layer; }
            // This is the default layer for Add(start, end, name) only. Lines already stored keep
            // their own Layer, and Add(start, end) does not use this value.
            set { m_Layer = value; }
        }

        /// <summary>
        /// 線の最大長さを取得、設定します
        /// </summary>
        /// <value>線の最大長さ</value>
        public float MaxLength
        {
            get { return m_MaxLength; }
            set { m_MaxLength = value; }
        }

        /// <summary>
        /// 線の最小長さを取得、設定します
        /// </summary>
        /// <value>線の最小長さ</value>
        public float MinLength
        {
            get { return m_MinLength; }
            set { m_MinLength = value; }
        }

        /// <summary>
        /// 線の表示/非表示を取得、設定します
        /// </summary>
        /// <value>線の表示/非表示</value>
        public bool Visible
        {
            get { return m_Visible; }
            // Only the flag changes and LayerStatusChanged fires; the visibility of contained
            // lines is left as is.
            set
            {
                m_Visible = value;
                OnLayerStatusChanged();
            }
        }

        /// <summary>
        /// 属性の有効/無効を取得、設定します
        /// </summary>
        /// <value>属性の有効/無効</value>
        public bool Enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        /// <summary>線の始点の形状</summary>
        public LineEndShapeEnum StartShape
        {
            get { return m_StartShape; }
            // This and the other start/end properties below form a template. The point-based Add
            // overloads copy it onto each new line, and Clone copies it to the new collection.
            // Changing a template value later leaves lines already stored alone.
            set { m_StartShape = value; }
        }

        /// <summary>線の終点の形状</summary>
        public LineEndShapeEnum EndShape
        {
            get { return m_EndShape; }
            set { m_EndShape = value; }
        }

        /// <summary>線の始点の大きさ</summary>
        public SizeF StartSize
        {
            get { return m_StartSize; }
            // SizeF is a value type, so each line created by the Add overloads receives its own
            // copy. The default is 150 by 150 for both ends.
            set { m_StartSize = value; }
        }

        /// <summary>線の終点の大きさ</summary>
        public SizeF EndSize
        {
            get { return m_EndSize; }
            set { m_EndSize = value; }
        }

        /// <summary>線の始点の色</summary>
        public Color StartColor
        {
            get { return m_StartColor; }
            set { m_StartColor = value; }
        }

        /// <summary>線の終点の色</summary>
        public Color EndColor
        {
            get { return m_EndColor; }
            set { m_EndColor = value; }
        }

        /// <summary>線の始点の塗りつぶし</summary>
        public bool StartFill
        {
            get { return m_StartFill; }
            set { m_StartFill = value; }
        }

        /// <summary>線の終点の塗りつぶし</summary>
        public bool EndFill
        {
            get { return m_EndFill; }
            set { m_EndFill = value; }
        }

        /// <summary>線の始点の幅</summary>
        public float StartWidth
        {
            get { return m_StartWidth; }
            set { m_StartWidth = value; }
        }

        /// <summary>線の終点の幅</summary>
        public float EndWidth
        {
            get { return m_EndWidth; }
            set { m_EndWidth = value; }
        }

        /// <summary>線の左／上側の延長部分の長さ</summary>
        public float ExtLeftTopLength
        {
            // Both extension lengths are copied onto each line created by the point-based Add
            // overloads. Clone does not copy them, so a cloned collection starts with zero for
            // both.
            get { return m_ExtLeftTopLength; }
            set { m_ExtLeftTopLength = value; }
        }

        /// <summary>線の終点の右／下側の延長部分の長さ</summary>
        public float ExtRightBottomLength
        {
            get { return m_ExtRightBottomLength; }
            set { m_ExtRightBottomLength = value; }
        }

        /// <summary>
        /// Only Add(LineObject) reads this flag, and it then skips OnChanged. AddLines and both
        /// Copy overloads add through that overload, so while the flag is set they raise
        /// BeforeChange per line but no Changed. Clearing the flag raises nothing on its own; the
        /// next Changed comes from the next change that fires one.
        /// </summary>
        public bool RestrainChange
        {
            get { return m_RestrainChange; }
            set { m_RestrainChange = value; }
        }

        /// <summary>
        /// Only GetProperties reads this list. It drops lines whose Layer exactly equals one of
        /// these names. A null value, the default, keeps every line.
        /// </summary>
        public string[] ExcludedLayers
        {
            get { return m_ExcludedLayers; }
            set { m_ExcludedLayers = value; }
        }
        #endregion

        #region メソッド

        /// <summary>
        /// データの変更実行前に発生します
        /// </summary>
        protected virtual void OnBeforeChange()
        {
            // BeforeChange is raised with this collection as sender and EventArgs.Empty. This
            // happens whether the change started in this class or was relayed from a line through
            // BeforeDataChange.
            if (BeforeChange != null)
                BeforeChange(this, EventArgs.Empty);
        }

        /// <summary>
        /// データの変更実行後に発生します
        /// </summary>
        protected virtual void OnChanged()
        {
            // Changed is raised with this collection as sender. When a line's own edit is relayed,
            // listeners see the same sender they would see for an Add or Remove.
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }

        /// <summary>
        /// レイヤの状態の変更時に発生します
        /// </summary>
        protected virtual void OnLayerStatusChanged()
        {
            // This event is raised by the Visible setter and by the Show/Hide layer and sub-layer
            // helpers. Lock, UnLock and SetEnabled do not raise it.
            if (LayerStatusChanged != null)
                LayerStatusChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// 指定したLineObjectを追加します
        /// </summary>
        /// <param name="line">Line構造体</param>
        public void Add(LineObject line)
        {
            // BeforeChange always fires, but Changed is skipped while RestrainChange is set, so
            // bulk loads can suppress redraws. A null line is stored but gets no event hookup.
            OnBeforeChange();
            List.Add(line);
            if (!m_RestrainChange)
                OnChanged();

            if (line != null)
            {
                // Changes made later on the line itself are relayed as this collection's
                // BeforeChange/Changed.
                line.BeforeDataChange += new EventHandler(BeforeDataChange);
                line.DataChanged += new EventHandler(DataChanged);
            }
        }

        /// <summary>
        /// 指定された値に基づき、線分を表すLinesに線分を追加します
        /// </summary>
        /// <param name="start">線分の始点</param>
        /// <param name="end">線分の終点</param>
        /// <param name="name">線分の名前</param>
        /// <param name="color">色</param>
        /// <param name="width">幅</param>
        /// <param name="style">スタイル</param>
        public void Add(PointF start, PointF end, string name, Color color, float width, DashStyle style, string layer)
        {
            // The passed colour, width, style and layer override the collection defaults. End
            // shapes, sizes, fills and extensions still come from the collection.
            LineObject line = new LineObject(start, end, name, color, width, style, layer);
            // The template values are copied onto the new line before it is added and hooked. Any
            // change notices the line raises from these setters therefore reach no listener of
            // this collection.
            line.StartShape = m_StartShape;
            line.StartSize = m_StartSize;
            line.StartColor = m_StartColor;
            line.StartFill = m_StartFill;
            line.StartWidth = m_StartWidth;
            line.EndShape = m_EndShape;
            line.EndSize = m_EndSize;
            line.EndColor = m_EndColor;
            line.EndFill = m_EndFill;
            line.EndWidth = m_EndWidth;
            line.ExtLeftTopLength = m_ExtLeftTopLength;
            line.ExtRightBottomLength = m_ExtRightBottomLength;

            // Unlike Add(LineObject), Changed fires here even when RestrainChange is set.
            OnBeforeChange();
            List.Add(line);
            OnChanged();
            if (line != null)
            {
                line.BeforeDataChange += new EventHandler(BeforeDataChange);
                line.DataChanged += new EventHandler(DataChanged);
            }
        }

        /// <summary>
        /// 指定された値に基づき、線分を表すLinesに線分を追加します
        /// </summary>
        /// <param name="start">線分の始点</param>
        /// <param name="end">線分の終点</param>
        /// <param name="name">線分の名前</param>
        public void Add(PointF start, PointF end, string name)
        {
            // Colour, width, style and layer all come from the collection defaults. A Lines
            // created with the four-argument constructor therefore puts its layer on every line
            // added this way.
            LineObject line = new LineObject(start, end, name, m_Color, m_Width, m_Style, m_Layer);
            line.StartShape = m_StartShape;
            line.StartSize = m_StartSize;
            line.StartColor = m_StartColor;
            line.StartFill = m_StartFill;
            line.StartWidth = m_StartWidth;
            line.EndShape = m_EndShape;
            line.EndSize = m_EndSize;
            line.EndColor = m_EndColor;
            line.EndFill = m_EndFill;
            line.EndWidth = m_EndWidth;
            line.ExtLeftTopLength = m_ExtLeftTopLength;
            line.ExtRightBottomLength = m_ExtRightBottomLength;

            OnBeforeChange();
            List.Add(line);
            // The relay handlers are hooked only after Changed has fired. If a Changed handler
            // edits the new line, that edit is not relayed back as another collection change.
            OnChanged();
            if (line != null)
            {
                line.BeforeDataChange += new EventHandler(BeforeDataChange);
                line.DataChanged += new EventHandler(DataChanged);
            }
        }

        /// <summary>
        /// 指定された値に基づき、線分を表すLinesに線分を追加します
        /// </summary>
        /// <param name="start">線分の始点</param>
        /// <param name="end">線分の終点</param>
        public void Add(PointF start, PointF end)
        {
            // No layer is passed here, so the line's layer is whatever LineObject defaults to, not
            // m_Layer.
            LineObject line = new LineObject(start, end, string.Empty, m_Color, m_Width, m_Style);
            line.StartShape = m_StartShape;
            line.StartSize = m_StartSize;
            line.StartColor = m_StartColor;
            line.StartFill = m_StartFill;
            line.StartWidth = m_StartWidth;
            line.EndShape = m_EndShape;
            line.EndSize = m_EndSize;
            line.EndColor = m_EndColor;
            line.EndFill = m_EndFill;
            line.EndWidth = m_EndWidth;
            line.ExtLeftTopLength = m_ExtLeftTopLength;
            line.ExtRightBottomLength = m_ExtRightBottomLength;

            OnBeforeChange();
            List.Add(line);
            // As in the other point-based overloads, Changed fires whatever RestrainChange holds,
            // and the line is hooked afterwards.
            OnChanged();
            if (line != null)
            {
                line.BeforeDataChange += new EventHandler(BeforeDataChange);
                line.DataChanged += new EventHandler(DataChanged);
            }
        }

        /// <summary>
        /// LinesにLinesを追加します
        /// </summary>
        /// <param name="lines">Lines</param>
        public void AddLines(Lines lines)
        {
            // The same LineObject instances are added, not copies. After the call a line sits in
            // both collections, and each collection relays its edits. Every line goes through
            // Add(LineObject), so each raises BeforeChange, and Changed unless RestrainChange is
            // set.
            for (int i = 0; i < lines.Count; i++)
            {
                LineObject line = lines[i];
                this.Add(line);
            }
        }

        /// <summary>
        /// This works like the Lines overload but reads from a generic list. An empty list adds
        /// nothing and raises no event.
        /// </summary>
        public void AddLines(List<LineObject> lines)
        {
            for (int i = 0; i < lines.Count; i++)
            {
                LineObject line = lines[i];
                this.Add(line);
            }
        }

        /// <summary>
        /// LineObjectを移動した位置にコピーします
        /// </summary>
        /// <param name="index">LineObjectのインデックス</param>
        /// <param name="x">X方向移動量</param>
        /// <param name="y">Y方向移動量</param>
        public void Copy(int index, float x, float y)
        {
            // An out-of-range index throws InvalidIndexException. The copy is offset by (x, y) and
            // added at the end, raising the usual change events.
            if ((index >= 0) && (index < Count))
            {
                // The copy is built from the stored line's current state. Example: Start (10, 20)
                // and End (30, 20) with x = 5 and y = -5 give a copy from (15, 15) to (35, 15).
                LineObject oldLine = (LineObject)List[index];
                PointF pt1 = new PointF(oldLine.Start.X + x, oldLine.Start.Y + y);
                PointF pt2 = new PointF(oldLine.End.X + x, oldLine.End.Y + y);

                // The name is copied unchanged, so two lines end up with the same name. The copy
                // goes at the end of the list, so name lookups that return the first match still
                // find the source line or an earlier line with that name.
                LineObject newLine = new LineObject(
                                        pt1,
                                        pt2,
                                        oldLine.Name,
                                        oldLine.Color,
                                        oldLine.Width,
                                        oldLine.Style,
                                        oldLine.Layer,
                                        oldLine.Visible,
                                        oldLine.Enabled);
                // The copy gets the source's values for every property set below. Unlike
                // Copy(LineObject), this overload leaves the Info contents unshifted by the
                // offsets.
                newLine.RealWidth = oldLine.RealWidth;
                newLine.Location = oldLine.Location;
                newLine.Thickness = oldLine.Thickness;
                newLine.IsFill = oldLine.IsFill;
                newLine.FillColor = oldLine.FillColor;
                newLine.ExtLeftTopLength = oldLine.ExtLeftTopLength;
                newLine.ExtRightBottomLength = oldLine.ExtRightBottomLength;
                newLine.StartShape = oldLine.StartShape;
                newLine.EndShape = oldLine.EndShape;
                newLine.StartSize = oldLine.StartSize;
                newLine.EndSize = oldLine.EndSize;
                newLine.StartColor = oldLine.StartColor;
                newLine.EndColor = oldLine.EndColor;
                newLine.StartFill = oldLine.StartFill;
                newLine.EndFill = oldLine.EndFill;
                newLine.StartWidth = oldLine.StartWidth;
                newLine.EndWidth = oldLine.EndWidth;
                newLine.ShowMarker = oldLine.ShowMarker;
                newLine.LeftTopMarker = oldLine.LeftTopMarker;
                newLine.MarkerColor = oldLine.MarkerColor;
                newLine.MarkerWidth = oldLine.MarkerWidth;
                // Opens entries are added in source order, so each open keeps its position.
                // GetOpens reports that position as OpenIndex.
                for (int i = 0; i < oldLine.Opens.Count; i++)
                {
                    newLine.Opens.Add(oldLine.Opens[i]);
                }
                newLine.Tag = oldLine.Tag;
                newLine.SubLayer = oldLine.SubLayer;
                newLine.Locked = oldLine.Locked;
                // Info gets a new Hashtable via Clone, so later key changes on the copy do not
                // reach the source. The values themselves are shared.
                newLine.Info = oldLine.Info.Clone();

                // Adding through Add(LineObject) hooks the copy's relay handlers and honours
                // RestrainChange.
                this.Add(newLine);
            }
            else
            {
                // The index check comes before any change, so an invalid index raises no change
                // event.
                throw new InvalidIndexException("ｲﾝﾃﾞｯｸｽが無効です。", m_ClassName);
            }
        }

        /// <summary>
        /// LineObjectを移動した位置にコピーします
        /// </summary>
        /// <param name="source">LineObject</param>
        /// <param name="x">X方向移動量</param>
        /// <param name="y">Y方向移動量</param>
        public void Copy(LineObject source, float x, float y)
        {
            // The source does not have to belong to this collection; the shifted copy is added
            // here either way. Example: offsets (0, -10) move a source from (0, 50)-(40, 50) to a
            // copy at (0, 40)-(40, 40).
            PointF pt1 = new PointF(source.Start.X + x, source.Start.Y + y);
            PointF pt2 = new PointF(source.End.X + x, source.End.Y + y);

            LineObject newLine = new LineObject(
                                    pt1,
                                    pt2,
                                    source.Name,
                                    source.Color,
                                    source.Width,
                                    source.Style,
                                    source.Layer,
                                    source.Visible,
                                    source.Enabled);
            newLine.RealWidth = source.RealWidth;
            newLine.Location = source.Location;
            newLine.Thickness = source.Thickness;
            newLine.IsFill = source.IsFill;
            newLine.FillColor = source.FillColor;
            newLine.ExtLeftTopLength = source.ExtLeftTopLength;
            newLine.ExtRightBottomLength = source.ExtRightBottomLength;
            newLine.StartShape = source.StartShape;
            newLine.EndShape = source.EndShape;
            newLine.StartSize = source.StartSize;
            newLine.EndSize = source.EndSize;
            newLine.StartColor = source.StartColor;
            newLine.EndColor = source.EndColor;
            newLine.StartFill = source.StartFill;
            newLine.EndFill = source.EndFill;
            newLine.StartWidth = source.StartWidth;
            newLine.EndWidth = source.EndWidth;
            newLine.ShowMarker = source.ShowMarker;
            newLine.LeftTopMarker = source.LeftTopMarker;
            newLine.MarkerColor = source.MarkerColor;
            newLine.MarkerWidth = source.MarkerWidth;
            for (int i = 0; i < source.Opens.Count; i++)
            {
                newLine.Opens.Add(source.Opens[i]);
            }
            newLine.Tag = source.Tag;
            newLine.SubLayer = source.SubLayer;
            newLine.Locked = source.Locked;
            newLine.Info = source.Info.Clone();
            // ShiftInfo is given the copy's Info table, not the source's, and the same offsets the
            // ends were moved by.
            DrawingPanel.ShiftInfo(newLine.Info, x, y);

            // As in Copy(int), the copy enters through Add(LineObject), so it is hooked and
            // follows RestrainChange.
            this.Add(newLine);
        }

        /// <summary>
        /// LineObjectを移動します
        /// </summary>
        /// <param name="index">LineObjectのインデックス</param>
        /// <param name="x">X方向移動量</param>
        /// <param name="y">Y方向移動量</param>
        public void Move(int index, float x, float y)
        {
            // Moves in place by shifting both ends. Any events come from the line's own setters,
            // not from this method.
            if ((index >= 0) && (index < Count))
            {
                // Start is reassigned before End. Example: offsets (0, 10) move (0, 0)-(10, 0) to
                // (0, 10)-(10, 10). This overload leaves Info as it is.
                LineObject line = (LineObject)List[index];
                line.Start = new PointF(line.Start.X + x, line.Start.Y + y);
                line.End = new PointF(line.End.X + x, line.End.Y + y);
            }
            else
            {
                throw new InvalidIndexException("ｲﾝﾃﾞｯｸｽが無効です。", m_ClassName);
            }
        }

        /// <summary>
        /// LineObjectを移動します
        /// </summary>
        /// <param name="line">LineObject</param>
        /// <param name="x">X方向移動量</param>
        /// <param name="y">Y方向移動量</param>
        public void Move(LineObject line, float x, float y)
        {
            // No index or membership check is made here, so a line outside this collection is
            // moved just the same.
            line.Start = new PointF(line.Start.X + x, line.Start.Y + y);
            line.End = new PointF(line.End.X + x, line.End.Y + y);
            // Info is shifted by the same offsets as the ends, matching Copy(LineObject).
            DrawingPanel.ShiftInfo(line.Info, x, y);
        }

        /// <summary>
        /// LineObjectを回転します
        /// </summary>
        /// <param name="center">回転中心座標</param>
        /// <param name="angle">回転角</param>
        public void Rotate(PointF center, float angle)
        {
            // A zero angle returns at once. Otherwise every line rotates about the same centre.
            if (angle == 0)
                return;

            for (int i = 0; i < Count; i++)
            {
                // Each line's own Rotate does the work with the shared centre and angle, so this
                // method raises no event of its own.
                this[i].Rotate(center, angle);
            }
        }
        /// <summary>
        /// 指定のLinesを削除します
        /// </summary>
        /// <param name="lines"></param>
        public void RemoveRange(Lines lines)
        {
            // Each line is removed through Remove, so every removal raises its own
            // BeforeChange/Changed pair.
            for (int i = 0; i < lines.Count; i++)
            {
                // Remove finds entries through List.Contains and List.Remove, which compare with
                // the object's Equals. A search result that shares instances with this collection
                // therefore removes exactly those lines.
                this.Remove(lines[i]);
            }
        }

        /// <summary>
        /// This works like the Lines overload but reads from a generic list. An empty list removes
        /// nothing and raises no event.
        /// </summary>
        public void RemoveRange(List<LineObject> lines)
        {
            for (int i = 0; i < lines.Count; i++)
            {
                this.Remove(lines[i]);
            }
        }

        /// <summary>
        /// 登録された順番をを指定して、LineObjectを削除します
        /// </summary>
        /// <param name="index">登録された順番</param>
        public void Remove(int index)
        {
            // An out-of-range index throws InvalidIndexException rather than the framework's own
            // exception.
            if ((index >= 0) && (index < Count))
            {
                // The order matches the indexer setter: BeforeChange, unhook, remove, then
                // Changed.
                OnBeforeChange();
                // The relay handlers are unhooked before the line leaves the list, so later edits
                // to it are no longer relayed as this collection's changes.
                if (this[index] != null)
                {
                    this[index].BeforeDataChange -= new EventHandler(BeforeDataChange);
                    this[index].DataChanged -= new EventHandler(DataChanged);
                }
                List.RemoveAt(index);
                OnChanged();
            }
            else
            {
                throw new InvalidIndexException("ｲﾝﾃﾞｯｸｽが無効です。", m_ClassName);
            }
        }

        /// <summary>
        /// LineObjectを削除します
        /// </summary>
        /// <param name="line">LineObject</param>
        public void Remove(LineObject line)
        {
            // A line not in the collection is ignored silently, and then no events fire.
            if (List.Contains(line))
            {
                // The line is unhooked before it is removed, so listeners see BeforeChange while
                // the line is still present and Changed once it has gone.
                OnBeforeChange();
                if (line != null)
                {
                    line.BeforeDataChange -= new EventHandler(BeforeDataChange);
                    line.DataChanged -= new EventHandler(DataChanged);
                }
                List.Remove(line);
                OnChanged();
            }
        }

        /// <summary>
        /// 指定の図形を削除します
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        public void Clear(string[] layer)
        {
            // Walks backwards so removals do not shift lines still to be visited. A line listed
            // under several equal names is removed once, as Remove ignores absent lines.
            for (int i = List.Count - 1; i >= 0; i--)
            {
                // Each pass reads the current slot i. Removals only touch i itself, so the lines
                // still to be visited, at lower indexes, keep their positions.
                LineObject line = (LineObject)List[i];

                for (int j = 0; j < layer.Length; j++)
                {
                    // The layer comparison is exact and case-sensitive. Each removal goes through
                    // Remove and raises its own BeforeChange/Changed pair. An empty layer array
                    // removes nothing.
                    if (line.Layer == layer[j])
                        this.Remove(line);
                }
            }
        }

        /// <summary>
        /// 線を分割します
        /// </summary>
        /// <param name="line">線</param>
        /// <param name="point">分割点</param>
        public Lines Divided(LineObject line, PointF point)
        {
            // The result is a new Lines that neither this collection nor the source line feeds
            // into. Nothing here changes the collection, so the caller decides whether to remove
            // the source line and add the pieces.
            Lines lines = new Lines();

            // Splitting needs point on the line, excluding its ends. Otherwise the returned Lines
            // is empty.
            if (line.Contains(point, false))
            {
                // The pieces get an empty name and the source's colour, width, style and layer
                // through the constructor. Most other style fields are copied one by one below.
                string name = string.Empty;
                Color color = line.Color;
                float width = line.Width;
                DashStyle style = line.Style;
                string layer = line.Layer;

                PointF left = line.Left;
                PointF right = line.Right;
                // Pieces run left to right, or top to bottom for vertical lines, so the original
                // start/end direction is not kept. Both pieces get an empty name.
                if (line.IsVertical)
                {
                    left = line.Top;
                    right = line.Bottom;
                }

                // left_line runs from Left (or Top for a vertical line) to point, and right_line
                // runs from point to Right (or Bottom). The two pieces share point as an end.
                LineObject left_line = new LineObject(left, point, name, color, width, style, layer);
                left_line.RealWidth = line.RealWidth;
                left_line.Location = line.Location;
                left_line.Thickness = line.Thickness;
                left_line.IsFill = line.IsFill;
                left_line.FillColor = line.FillColor;
                left_line.ExtLeftTopLength = line.ExtLeftTopLength;
                left_line.ExtRightBottomLength = line.ExtRightBottomLength;
                left_line.StartShape = line.StartShape;
                left_line.EndShape = line.EndShape;
                left_line.StartSize = line.StartSize;
                left_line.EndSize = line.EndSize;
                left_line.StartColor = line.StartColor;
                left_line.EndColor = line.EndColor;
                left_line.StartFill = line.StartFill;
                left_line.EndFill = line.EndFill;
                left_line.StartWidth = line.StartWidth;
                left_line.EndWidth = line.EndWidth;
                left_line.ShowMarker = line.ShowMarker;
                left_line.LeftTopMarker = line.LeftTopMarker;
                left_line.MarkerColor = line.MarkerColor;
                left_line.MarkerWidth = line.MarkerWidth;
                // Opens, Info and Locked are not copied to either piece, which differs from Copy
                // and Clone.
                left_line.Tag = line.Tag;
                left_line.SubLayer = line.SubLayer;

                LineObject right_line = new LineObject(point, right, name, color, width, style, layer);
                right_line.RealWidth = line.RealWidth;
                right_line.Location = line.Location;
                right_line.Thickness = line.Thickness;
                right_line.IsFill = line.IsFill;
                right_line.FillColor = line.FillColor;
                right_line.ExtLeftTopLength = line.ExtLeftTopLength;
                right_line.ExtRightBottomLength = line.ExtRightBottomLength;
                right_line.StartShape = line.StartShape;
                right_line.EndShape = line.EndShape;
                right_line.StartSize = line.StartSize;
                right_line.EndSize = line.EndSize;
                right_line.StartColor = line.StartColor;
                right_line.EndColor = line.EndColor;
                right_line.StartFill = line.StartFill;
                right_line.EndFill = line.EndFill;
                right_line.StartWidth = line.StartWidth;
                right_line.EndWidth = line.EndWidth;
                right_line.ShowMarker = line.ShowMarker;
                right_line.LeftTopMarker = line.LeftTopMarker;
                right_line.MarkerColor = line.MarkerColor;
                right_line.MarkerWidth = line.MarkerWidth;
                right_line.Tag = line.Tag;
                right_line.SubLayer = line.SubLayer;

                // Adding to the new collection hooks that collection's relay handlers to both
                // pieces. It has no listeners yet, so nothing is raised anywhere.
                lines.Add(left_line);
                lines.Add(right_line);
            }

            return lines;
        }

        public LineObject Merged(List<LineObject> lstLine)
        {
            // An empty list gives null. A single line is returned as the same instance, not a
            // merged copy.
            if (lstLine.Count == 0)
                return null;
            else if (lstLine.Count == 1)
                return lstLine[0];

            // Every pair must be parallel, otherwise the merge is refused. The check is O(n²) over
            // the list.
            for (int j = 0; j < lstLine.Count; j++)
            {
                for (int k = j + 1; k < lstLine.Count; k++)
                {
                    if (!lstLine[k].IsParallel(lstLine[j]))
                        return null;
                }
            }

            // Example, with Left at the smaller X: given (0,0)-(5,0), (5,0)-(10,0) and
            // (10,0)-(15,0), the chain starts with the first piece. No piece ends at (0,0), so
            // (5,0)-(10,0) is appended to give (0,0)-(10,0). Then (10,0)-(15,0) is appended to
            // give (0,0)-(15,0), and the list ends empty.
            LineObject ln = lstLine[0];
            // Rule: this removes items from the caller's list as they are joined. On a null return
            // the list keeps whatever was not yet consumed. The merged result is a new LineObject
            // built from endpoints only, so no name, layer or styling is carried over.
            lstLine.Remove(ln);
            while (lstLine.Count > 0)
            {
                // Chaining needs exact PointF equality: one piece's Right must equal the current
                // Left, or its Left the current Right. Pieces that only nearly meet stop the
                // merge.
                LineObject lp = lstLine.Find(delegate (LineObject l)
                {
                    return l.Right.Equals(ln.Left);
                });

                LineObject ln2 = lstLine.Find(delegate (LineObject l)
                {
                    return l.Left.Equals(ln.Right);
                });

                if (lp != null)
                {
                    // Prepending keeps the chain's current Right and takes lp's Left. A piece that
                    // touches the left end is tried before one that touches the right end.
                    ln = new LineObject(lp.Left, ln.Right);
                    lstLine.Remove(lp);
                }
                else if (ln2 != null)
                {
                    // Appending keeps the chain's current Left and takes ln2's Right.
                    ln = new LineObject(ln.Left, ln2.Right);
                    lstLine.Remove(ln2);
                }
                else
                {
                    // No remaining piece touches either end of the chain, so the set is not one
                    // continuous run and null is returned.
                    if (lstLine.Count > 0)
                        return null;
                }
            }
            // The loop only ends when the list is empty, so this returns the chain built from
            // every piece.
            return ln;
        }

        /// <summary>
        /// LineObjectが含まれているかどうかを判断します
        /// </summary>
        /// <param name="line">LineObject</param>
        public bool Contains(LineObject line)
        {
            return List.Contains(line);
        }

        /// <summary>
        /// LineObjectが含まれているかどうかを判断します
        /// </summary>
        /// <param name="line">LineObject</param>
        public bool ContainsMatch(LineObject line)
        {
            for (int i = 0; i < Count; i++)
            {
                // The scan stops at the first stored line whose IsMatch accepts the argument. An
                // empty collection returns false.
                if (this[i].IsMatch(line))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// LineObjectのインデックスを取得します
        /// </summary>
        /// <param name="line">Line</param>
        public int IndexOf(LineObject line)
        {
            // Unlike Contains, this uses LineObject.Equals, so it follows whatever equality that
            // type defines.
            for (int i = 0; i < Count; i++)
            {
                if (((LineObject)List[i]).Equals(line))
                    return i;
            }

            return -1;
        }

        /// <summary>
        /// Linesをコピーします
        /// </summary>
        /// <returns>Lines</returns>
        public Lines Clone()
        {
            // Lines are rebuilt one by one, so the clone holds new LineObjects. Event subscribers,
            // RestrainChange and ExcludedLayers are not carried over.
            Lines lines = new Lines(m_Color, m_Width, m_Style, m_Layer);
            // The limits and the end template are copied after construction. Copying StartColor
            // and StartWidth after the constructor keeps end values that differ from Color and
            // Width.
            lines.MaxLength = m_MaxLength;
            lines.MinLength = m_MinLength;
            lines.StartShape = m_StartShape;
            lines.EndShape = m_EndShape;
            lines.StartSize = m_StartSize;
            lines.EndSize = m_EndSize;
            lines.StartColor = m_StartColor;
            lines.EndColor = m_EndColor;
            lines.StartFill = m_StartFill;
            lines.EndFill = m_EndFill;
            lines.StartWidth = m_StartWidth;
            lines.EndWidth = m_EndWidth;
            // Each line is rebuilt with the nine-argument constructor, so Visible and Enabled
            // carry over line by line.
            for (int i = 0; i < Count; i++)
            {
                LineObject oldLine = (LineObject)List[i];
                LineObject newLine = new LineObject(
                                        oldLine.Start,
                                        oldLine.End,
                                        oldLine.Name,
                                        oldLine.Color,
                                        oldLine.Width,
                                        oldLine.Style,
                                        oldLine.Layer,
                                        oldLine.Visible,
                                        oldLine.Enabled);
                newLine.RealWidth = oldLine.RealWidth;
                newLine.Location = oldLine.Location;
                newLine.Thickness = oldLine.Thickness;
                newLine.IsFill = oldLine.IsFill;
                newLine.FillColor = oldLine.FillColor;
                newLine.ExtLeftTopLength = oldLine.ExtLeftTopLength;
                newLine.ExtRightBottomLength = oldLine.ExtRightBottomLength;
                newLine.StartShape = oldLine.StartShape;
                newLine.EndShape = oldLine.EndShape;
                newLine.StartSize = oldLine.StartSize;
                newLine.EndSize = oldLine.EndSize;
                newLine.StartColor = oldLine.StartColor;
                newLine.EndColor = oldLine.EndColor;
                newLine.StartFill = oldLine.StartFill;
                newLine.EndFill = oldLine.EndFill;
                newLine.StartWidth = oldLine.StartWidth;
                newLine.EndWidth = oldLine.EndWidth;
                newLine.ShowMarker = oldLine.ShowMarker;
                newLine.LeftTopMarker = oldLine.LeftTopMarker;
                newLine.MarkerColor = oldLine.MarkerColor;
                newLine.MarkerWidth = oldLine.MarkerWidth;
                // Opens entries are added in source order, so the positions reported as OpenIndex
                // by GetOpens stay the same in the clone.
                for (int j = 0; j < oldLine.Opens.Count; j++)
                {
                    newLine.Opens.Add(oldLine.Opens[j]);
                }
                newLine.Tag = oldLine.Tag;
                newLine.SubLayer = oldLine.SubLayer;
                newLine.Locked = oldLine.Locked;
                newLine.Info = oldLine.Info.Clone();
                // Add hooks the clone's relay handlers to each rebuilt line. The clone has no
                // subscribers of its own yet, so these Adds notify nobody.
                lines.Add(newLine);
            }

            return lines;
        }

        /// <summary>
        /// 全てのレイヤを表示します
        /// </summary>
        public void ShowLayer()
        {
            // flg only records that the list holds at least one line, so an empty collection
            // raises no LayerStatusChanged. The collection's own Visible flag is left alone.
            bool flg = false;
            for (int i = 0; i < Count; i++)
            {
                LineObject line = (LineObject)List[i];
                line.Visible = true;
                flg = true;
            }

            if (flg)
                OnLayerStatusChanged();
        }

        /// <summary>
        /// 指定のレイヤを表示します
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        public void ShowLayer(string layer, bool partialMatch = false)
        {
            bool flg = false;
            if (!partialMatch)
            {
                for (int i = 0; i < Count; i++)
                {
                    LineObject line = (LineObject)List[i];
                    // Matching is case-insensitive via ToUpper. With partialMatch the layer text
                    // only has to occur anywhere in the line's layer name.
                    if (line.Layer.ToUpper() == layer.ToUpper())
                    {
                        line.Visible = true;
                        flg = true;
                    }
                }
            }
            else
            {
                for (int i = 0; i < Count; i++)
                {
                    LineObject line = (LineObject)List[i];
                    // Example: layer "wall" in partial mode matches lines on "WALL", "Wall_A" and
                    // "OUTERWALL", but without partialMatch only lines whose layer is "WALL" in
                    // any letter case match. In partial mode an empty layer string matches every
                    // line, because IndexOf of an empty string returns 0.
                    if (line.Layer.ToUpper().IndexOf(layer.ToUpper()) != -1)
                    {
                        line.Visible = true;
                        flg = true;
                    }
                }
            }

            // LayerStatusChanged fires only if at least one line changed, so an empty collection
            // or no match raises nothing.
            if (flg)
                OnLayerStatusChanged();
        }

        /// <summary>
        /// 全てのレイヤを非表示にします
        /// </summary>
        public void HideLayer()
        {
            // This mirrors ShowLayer(). Every line is hidden, and LayerStatusChanged fires once at
            // the end, only when the list is not empty.
            bool flg = false;
            for (int i = 0; i < Count; i++)
            {
                LineObject line = (LineObject)List[i];
                line.Visible = false;
                flg = true;
            }

            if (flg)
                OnLayerStatusChanged();
        }

        /// <summary>
        /// 指定のレイヤを非表示にします
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        public void HideLayer(string layer, bool partialMatch = false)
        {
            bool flg = false;
            if (!partialMatch)
            {
                for (int i = 0; i < Count; i++)
                {
                    LineObject line = (LineObject)List[i];
                    // The matching rules are those of ShowLayer(string, bool), so calling both
                    // with the same arguments hides and shows the same lines.
                    if (line.Layer.ToUpper() == layer.ToUpper())
                    {
                        line.Visible = false;
                        flg = true;
                    }
                }
            }
            else
            {
                for (int i = 0; i < Count; i++)
                {
                    LineObject line = (LineObject)List[i];
                    if (line.Layer.ToUpper().IndexOf(layer.ToUpper()) != -1)
                    {
                        line.Visible = false;
                        flg = true;
                    }
                }
            }

            if (flg)
                OnLayerStatusChanged();
        }

        /// <summary>
        /// サブレイヤを表示します
        /// </summary>
        /// <param name="subLayer">サブレイヤ名</param>
        public void ShowSubLayer(string subLayer)
        {
            bool flg = false;
            for (int i = 0; i < Count; i++)
            {
                LineObject line = (LineObject)List[i];
                // SubLayer holds comma-separated names; a match needs an exact element, with no
                // trimming of spaces around commas.
                string[] subLayers = line.SubLayer.Split(',');
                // Example: SubLayer "A,B" splits into "A" and "B", so "B" matches but " B" and "b"
                // do not. An empty SubLayer splits into one empty string, which only an empty
                // subLayer argument matches.
                if (subLayers.Contains(subLayer))
                {
                    line.Visible = true;
                    flg = true;
                }
            }

            if (flg)
                OnLayerStatusChanged();
        }

        /// <summary>
        /// サブレイヤを非表示にします
        /// </summary>
        /// <param name="subLayer">サブレイヤ名</param>
        public void HideSubLayer(string subLayer)
        {
            bool flg = false;
            for (int i = 0; i < Count; i++)
            {
                LineObject line = (LineObject)List[i];
                // Splitting and matching are the same as in ShowSubLayer, so the two calls act on
                // the same lines.
                string[] subLayers = line.SubLayer.Split(',');
                if (subLayers.Contains(subLayer))
                {
                    line.Visible = false;
                    flg = true;
                }
            }

            if (flg)
                OnLayerStatusChanged();
        }

        /// <summary>
        /// 全てのデータの有効/無効を設定します。
        /// </summary>
        /// <param name="enabled"></param>
        public void SetEnabled(bool enabled)
        {
            // Only each line's flag is set. No event fires, and the collection's own Enabled
            // property is left alone.
            for (int i = 0; i < this.Count; i++)
            {
                LineObject line = (LineObject)this.List[i];
                line.Enabled = enabled;
            }
        }

        /// <summary>
        /// Unlike Lock and the layer show/hide methods, this overload also matches sub-layer names,
        /// and an empty name selects every line.
        /// </summary>
        public void SetEnabled(string layer, bool enabled)
        {
            for (int i = 0; i < this.Count; i++)
            {
                LineObject line = (LineObject)this.List[i];
                string[] sublayers = line.SubLayer.Split(',');
                // An empty layer string applies the setting to every line. Otherwise the name
                // matches the layer case-insensitively or a sub-layer exactly.
                if (layer == string.Empty ||
                    line.Layer.ToUpper() == layer.ToUpper() ||
                    sublayers.Contains(layer))
                    line.Enabled = enabled;
            }
        }

        /// <summary>
        /// 全てのレイヤを操作禁止にします。
        /// </summary>
        public void Lock()
        {
            // Locked is set on every line with no event. Copy, Clone and GetProperties carry the
            // flag along, but Divided pieces start with whatever LineObject gives a new line.
            for (int i = 0; i < Count; i++)
            {
                LineObject line = (LineObject)List[i];
                line.Locked = true;
            }
        }

        /// <summary>
        /// 指定のレイヤを操作禁止にします。
        /// </summary>
        public void Lock(string layer)
        {
            for (int i = 0; i < Count; i++)
            {
                LineObject line = (LineObject)List[i];
                // Layer match is case-insensitive. Lock only sets a flag on each line and raises
                // no event.
                if (line.Layer.ToUpper() == layer.ToUpper())
                    line.Locked = true;
            }
        }

        /// <summary>
        /// 全てのレイヤを操作可能にします。
        /// </summary>
        public void UnLock()
        {
            // Locked is cleared on every line, and no event fires.
            for (int i = 0; i < Count; i++)
            {
                LineObject line = (LineObject)List[i];
                line.Locked = false;
            }
        }

        /// <summary>
        /// 指定のレイヤを操作可能にします。
        /// </summary>
        public void UnLock(string layer)
        {
            for (int i = 0; i < Count; i++)
            {
                LineObject line = (LineObject)List[i];
                // The match is the same case-insensitive comparison as in Lock(string), so locking
                // and unlocking with the same name affect the same lines.
                if (line.Layer.ToUpper() == layer.ToUpper())
                    line.Locked = false;
            }
        }

        /// <summary>
        /// Lines配下のLineObjectをList型に変換します
        /// </summary>
        /// <returns>List型のLineObject</returns>
        public List<LineObject> ToList()
        {
            // The result is a new list holding the same instances. Adding to or removing from it
            // does not change this collection, and it has no event hookups.
            List<LineObject> lines = new List<LineObject>();

            for (int i = 0; i < Count; i++)
            {
                lines.Add((LineObject)List[i]);
            }

            return lines;
        }

        #region ◆◆◆ 検索系メソッド ◆◆◆

        /// <summary>
        /// 指定したLineObjectが位置するLineを検索して、重複したLineを返します
        /// </summary>
        /// <param name="line">LineObject</param>
        public Lines SearchDuplicatedLines(LineObject line)
        {
            // Result collections hold the same LineObject instances, not copies. They are added
            // without subscribing the result's handlers to the lines' change events.
            Lines lines = new Lines();

            for (int i = 0; i < this.Count; i++)
            {
                // The argument itself is not skipped here, which differs from the layer overload,
                // which skips it by Equals.
                if (this[i].IsDuplicate(line))
                    lines.InnerList.Add(this[i]);
            }

            return lines;
        }

        /// <summary>
        /// 指定したLineObjectが位置するLineを検索して、重複したLineを返します
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        /// <param name="line">LineObject</param>
        public Lines SearchDuplicatedLines(string[] layer, LineObject line)
        {
            try
            {
                Lines lines = new Lines();

                for (int i = 0; i < this.Count; i++)
                {
                    for (int j = 0; j < layer.Length; j++)
                    {
                        // The line itself (by Equals) is excluded. The break stops after the first
                        // matching layer name, so each line is tested once.
                        if (!this[i].Equals(line) && this[i].Layer == layer[j])
                        {
                            if (this[i].IsDuplicate(line))
                                lines.InnerList.Add(this[i]);

                            break;
                        }
                    }
                }

                return lines;
            }
            catch (Exception ex)
            {
                // Any exception, including one from a null layer array, is rethrown as
                // ApplicationException that carries only the original message.
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 指定したLineObjectが交差しているか検索します
        /// </summary>
        /// <param name="line1">LineObject1</param>
        /// <param name="line2">LineObject2</param>
        public bool HasCrossPoint(LineObject line1, LineObject line2)
        {
            // 平行の場合は処理終了
            if (line1.Slope.Equals(line2.Slope))
                return false;

            // The coordinates are copied into locals and rebased there, so neither line1 nor line2
            // is modified.
            float ax1;
            float ay1;
            float ax2;
            float ay2;

            float bx1;
            float by1;
            float bx2;
            float by2;

            float tdc1;
            float tdc2;

            float s;
            float t;
            float ta;
            float tb;

            // 線分A
            ax1 = line1.Start.X;
            ay1 = line1.Start.Y;
            ax2 = line1.End.X;
            ay2 = line1.End.Y;

            // 線分B
            bx1 = line2.Start.X;
            by1 = line2.Start.Y;
            bx2 = line2.End.X;
            by2 = line2.End.Y;

            // 線分Aを基準に線分A,Bの始点・終点の位置関係を計算
            ax2 -= ax1;
            ay2 -= ay1;
            // Together with the two subtractions just before, these shifts put A's start at the
            // origin. After them, (ax2, ay2) is A's direction vector and (bx1, by1) and (bx2, by2)
            // are B's ends measured from A's start.
            bx1 -= ax1;
            by1 -= ay1;
            bx2 -= ax1;
            by2 -= ay1;
            // tdc1 and tdc2 are cross products of A's direction with the vectors to B's ends.
            // Opposite signs mean B's ends lie on opposite sides of A. A zero means an end lies on
            // A's line, so touching counts as crossing.
            tdc1 = bx1 * ay2 - by1 * ax2;
            tdc2 = bx2 * ay2 - by2 * ax2;

            // 線分Bが線分Aをまたいでいない場合は処理終了
            if (tdc1 * tdc2 > 0) return false;

            // 線分Bを基準に線分A,Bの始点・終点の位置関係を計算
            s = bx2 - bx1;
            // Worked example: A (0,0)-(10,0), B (5,-5)-(5,5). tdc1 = 50 and tdc2 = -50, so B
            // straddles A. s = 0, t = 10, ta = -50, tb = -100. Since tb < 0 the test is tb <= ta
            // <= 0, which holds, so they cross. ta/tb = 0.5 is the crossing's fraction along A.
            t = by2 - by1;
            // ta is the cross product of B's direction (s, t) with the vector from A's start to
            // B's start. tb is the cross product of B's direction with A's direction. ta/tb is the
            // fraction along A at which the crossing lies, and the sign-aware comparison below
            // keeps it within 0..1 without dividing.
            ta = by1 * s - bx1 * t;
            tb = ay2 * s - ax2 * t;

            // 線分Aが線分Bをまたいでいない場合は処理終了
            if (tb > 0)
                return (ta <= tb && 0 <= ta);
            else
                return (tb <= ta && ta <= 0);
        }

        /// <summary>
        /// 指定した点を含む交点のある線を検索して、インデックスを返します
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        /// <param name="line">線</param>
        /// <param name="point">指定点</param>
        /// <param name="includeEnd">指定点が端点を含むか</param>
        public int SearchCrossLineIndex(string[] layer, LineObject line, PointF point, bool includeEnd)
        {
            // 平行は除外
            float slope = line.Slope;
            for (int i = 0; i < Count; i++)
            {
                // Lines with the same slope as line are skipped before the containment test, so
                // collinear lines through point are never returned.
                if (!slope.Equals(this[i].Slope))
                {
                    for (int j = 0; j < layer.Length; j++)
                    {
                        if (this[i].Layer == layer[j])
                        {
                            // line's slope only filters the candidates. The actual test is whether
                            // the candidate contains point, so line need not pass through point.
                            // The lowest matching index is returned.
                            if (this[i].Contains(point, includeEnd))
                            {
                                return i;
                            }
                        }
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// 指定した点を含む交点のある線を検索して、LineObjectを返します
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        /// <param name="line">線</param>
        /// <param name="point">指定点</param>
        /// <param name="includeEnd">指定点が端点を含むか</param>
        public LineObject SearchCrossLine(string[] layer, LineObject line, PointF point, bool includeEnd)
        {
            // The work is delegated, so the same slope filter, layer test and first-match rule
            // apply here, and -1 is turned into null.
            int index = SearchCrossLineIndex(layer, line, point, includeEnd);
            return (index != -1)? this[index] : null;
        }

        /// <summary>
        /// 指定したLineObjectに交差している線分のインデックスを返す
        /// </summary>
        /// <param name="line">LineObject</param>
        public int[] SearchCrossLinesIndex(LineObject line)
        {
            List<int> tmpList = new List<int>();

            // line itself, if stored, is never listed. Its slope equals itself, so HasCrossPoint
            // returns false at its parallel check.
            for (int i = 0; i < Count; i++)
            {
                if (HasCrossPoint(line, this[i]))
                    tmpList.Add(i);
            }

            int[] indexs = new int[tmpList.Count];
            for (int i = 0; i < tmpList.Count; i++)
            {
                indexs[i] = tmpList[i];
            }

            return indexs;
        }

        /// <summary>
        /// 指定したLineObjectに交差している線分のインデックスを返す
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        /// <param name="line">LineObject</param>
        public int[] SearchCrossLinesIndex(string[] layer, LineObject line)
        {
            List<int> tmpList = new List<int>();

            for (int i = 0; i < Count; i++)
            {
                for (int j = 0; j < layer.Length; j++)
                {
                    if (this[i].Layer == layer[j])
                    {
                        if (HasCrossPoint(line, this[i]))
                            tmpList.Add(i);

                        // The break stops after the first matching layer name, so a line whose
                        // layer appears twice in the array is tested and listed once.
                        break;
                    }
                }
            }

            int[] indexs = new int[tmpList.Count];
            for (int i = 0; i < tmpList.Count; i++)
            {
                indexs[i] = tmpList[i];
            }

            return indexs;
        }

        /// <summary>
        /// 指定した点を含む交点のある線を検索して、インデックスを返します
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        /// <param name="line">線</param>
        /// <param name="point">指定点</param>
        /// <param name="includeEnd">指定点が端点を含むか</param>
        public int[] SearchCrossLinesIndex(string[] layer, LineObject line, PointF point, bool includeEnd)
        {
            List<int> tmpList = new List<int>();

            // 平行は除外
            float slope = line.Slope;
            for (int i = 0; i < Count; i++)
            {
                if (!slope.Equals(this[i].Slope))
                {
                    for (int j = 0; j < layer.Length; j++)
                    {
                        if (this[i].Layer == layer[j])
                        {
                            // No break follows this test, so a line whose layer appears twice in
                            // the array is added twice.
                            if (this[i].Contains(point, includeEnd))
                                tmpList.Add(i);
                        }
                    }
                }
            }

            int[] indexs = new int[tmpList.Count];
            for (int i = 0; i < tmpList.Count; i++)
            {
                indexs[i] = tmpList[i];
            }

            return indexs;
        }

        /// <summary>
        /// 指定したLineObjectに交差しているLineObjectを検索して返します
        /// </summary>
        /// <param name="line">LineObject</param>
        public Lines SearchCrossLines(LineObject line)
        {
            Lines lines = new Lines();
            int[] indexs = SearchCrossLinesIndex(line);

            for (int i = 0; i < indexs.Length; i++)
            {
                // InnerList.Add skips the events and hookups of Add, so building the result raises
                // nothing and the shared lines gain no extra subscribers.
                lines.InnerList.Add(this[indexs[i]]);
            }

            return lines;
        }

        /// <summary>
        /// 指定したLineObjectに交差しているLineObjectを検索して返します
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        /// <param name="line">LineObject</param>
        public Lines SearchCrossLines(string[] layer, LineObject line)
        {
            Lines lines = new Lines();
            int[] indexs = SearchCrossLinesIndex(layer, line);

            for (int i = 0; i < indexs.Length; i++)
            {
                lines.InnerList.Add(this[indexs[i]]);
            }

            return lines;
        }

        /// <summary>
        /// 指定したLineObjectに交差しているLineObjectを検索して返します
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        /// <param name="line">LineObject</param>
        public Lines SearchCrossLines(string[] layer, LineObject line, bool includeEnd)
        {
            Lines crossLines = new Lines();

            for (int i = 0; i < Count; i++)
            {
                // With includeEnd false, a crossing line is dropped if it contains either endpoint
                // of line, so joints at line's ends are not reported.
                if (layer.Contains(this[i].Layer) && this[i].HasCrossPoint(line, false))
                {
                    if (includeEnd)
                    {
                        // This overload uses LineObject's own HasCrossPoint with false rather than
                        // this class's HasCrossPoint. The layer test is layer.Contains, so a
                        // repeated layer name still adds each line once.
                        crossLines.InnerList.Add(this[i]);
                    }
                    else
                    {
                        if (!this[i].Contains(line.Start, true) && !this[i].Contains(line.End, true))
                            crossLines.InnerList.Add(this[i]);
                    }
                }
            }

            return crossLines;
        }

        /// <summary>
        /// 指定座標を端点とし、交差しているLineObjectを検索して返します
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        /// <param name="line">LineObject</param>
        /// <param name="point">指定点</param>
        public Lines SearchCrossLines(string[] layer, LineObject line, PointF point)
        {
            Lines lines = new Lines();
            int[] indexs = SearchCrossLinesIndex(layer, line);

            for (int i = 0; i < indexs.Length; i++)
            {
                LineObject l = this[indexs[i]];
                // Keeps only crossing lines that have point as an exact start or end.
                if (l.Start.Equals(point) || l.End.Equals(point))
                    lines.InnerList.Add(this[indexs[i]]);
            }

            return lines;
        }

        /// <summary>
        /// 指定座標を含み、交差しているLineObjectを検索して返します
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        /// <param name="line">LineObject</param>
        /// <param name="point">指定点</param>
        /// <param name="includeEnd">指定点が端点を含むか</param>
        public Lines SearchCrossLines(string[] layer, LineObject line, PointF point, bool includeEnd)
        {
            Lines lines = new Lines();
            // The indexes come back in ascending order, so the result keeps the collection's
            // order.
            int[] indexs = SearchCrossLinesIndex(layer, line, point, includeEnd);

            for (int i = 0; i < indexs.Length; i++)
            {
                lines.InnerList.Add(this[indexs[i]]);
            }

            return lines;
        }

        /// <summary>
        /// 指定したLineObjectにT字で交差しているLineObjectを検索して返します
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        /// <param name="line">LineObject</param>
        public Lines SearchTCrossLines(string[] layer, LineObject line)
        {
            Lines lines = new Lines();

            // 平行は除外
            float slope = line.Slope;
            for (int i = 0; i < Count; i++)
            {
                if (!slope.Equals(this[i].Slope))
                {
                    for (int j = 0; j < layer.Length; j++)
                    {
                        if (this[i].Layer == layer[j])
                        {
                            // Here the roles are reversed: line must contain one of the
                            // candidate's ends, tested with includeEnd false, so the candidate
                            // meets line at an inner point, as the stem of a T meets its bar. No
                            // break follows, so a repeated layer name adds the candidate again.
                            if (line.Contains(this[i].Start, false) || line.Contains(this[i].End, false))
                                lines.InnerList.Add(this[i]);
                        }
                    }
                }
            }

            return lines;
        }

        /// <summary>
        /// 指定したレイヤに属する線分を返す
        /// </summary>
        /// <param name="layers">レイヤ名称</param>
        public Lines SearchByLayer(string[] layers)
        {
            Lines layerLines = new Lines();

            // Results are concatenated per layer name, so a layer repeated in the array yields its
            // lines repeatedly.
            for (int i = 0; i < layers.Length; i++)
            {
                layerLines.InnerList.AddRange(SearchByLayer(layers[i]));
            }

            return layerLines;
        }

        /// <summary>
        /// 指定したレイヤに属する線分を返す
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        public Lines SearchByLayer(string layer)
        {
            Lines layerLines = new Lines();

            for (int i = 0; i < Count; i++)
            {
                // Layer match here is exact and case-sensitive, unlike ShowLayer/HideLayer, which
                // compare in upper case.
                if (this[i].Layer == layer)
                    layerLines.InnerList.Add(this[i]);
            }

            return layerLines;
        }

        /// <summary>
        /// 指定した名称と一致する最初の線分のインデックスを返す
        /// </summary>
        /// <param name="name">線分の名称</param>
        public int SearchIndexByName(string name)
        {
            for (int i = 0; i < Count; i++)
            {
                // The match is ordinal and case-sensitive. The lowest index is returned, the same
                // line the string indexer's getter returns.
                if (this[i].Name == name)
                    return i;
            }

            return -1;
        }

        /// <summary>
        /// 指定した名称と一致する線分群を返す
        /// </summary>
        /// <param name="name">線分の名称</param>
        public Lines SearchByName(string name)
        {
            Lines nameLines = new Lines();

            for (int i = 0; i < Count; i++)
            {
                // Unlike SearchIndexByName, this collects every line with the name, in collection
                // order.
                if (this[i].Name == name)
                    nameLines.InnerList.Add(this[i]);
            }

            return nameLines;
        }

        /// <summary>
        /// 指定した名称と一致する線分群を返す
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        /// <param name="name">線分の名称</param>
        public Lines SearchByName(string[] layer, string name)
        {
            Lines nameLines = new Lines();

            for (int i = 0; i < Count; i++)
            {
                for (int j = 0; j < layer.Length; j++)
                {
                    if (this[i].Layer == layer[j])
                    {
                        // No break follows a layer match, so a layer name repeated in the array
                        // adds the line again.
                        if (this[i].Name == name)
                            nameLines.InnerList.Add(this[i]);
                    }
                }
            }

            return nameLines;
        }

        /// <summary>
        /// 指定したタグと一致する線分を返す
        /// </summary>
        /// <param name="tag">タグ</param>
        public Lines SearchByTag(string tag)
        {
            Lines tagLines = new Lines();

            for (int i = 0; i < Count; i++)
            {
                // A null tag argument matches lines whose Tag is null.
                if (this[i].Tag == tag)
                    tagLines.InnerList.Add(this[i]);
            }

            return tagLines;
        }

        /// <summary>
        /// 指定したタグと一致する線分を返す
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        /// <param name="tag">タグ</param>
        public Lines SearchByTag(string[] layer, string tag)
        {
            Lines tagLines = new Lines();

            for (int i = 0; i < Count; i++)
            {
                for (int j = 0; j < layer.Length; j++)
                {
                    if (this[i].Layer == layer[j])
                    {
                        if (this[i].Tag == tag)
                            tagLines.InnerList.Add(this[i]);
                    }
                }
            }

            return tagLines;
        }

        /// <summary>
        /// 指定した始点終点と一致する線分を返す
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        /// <param name="start">始点</param>
        /// <param name="end">終点</param>
        public LineObject SearchByStartEnd(string[] layer, PointF start, PointF end)
        {
            for (int i = 0; i < Count; i++)
            {
                if (layer.Contains(this[i].Layer))
                {
                    // Example: a stored line (0,0)-(10,0) matches start (0.05, 0) with end (10,
                    // 0.05), since both straight-line distances are 0.05. It does not match start
                    // (10, 0) with end (0, 0).
                    float dStart = DrawingPanel.GetDistanceFromPtoP(this[i].Start, start);
                    float dEnd = DrawingPanel.GetDistanceFromPtoP(this[i].End, end);

                    // Match tolerance is 0.1 on each end and is direction-sensitive. Start must be
                    // near start and End near end, unlike SearchBy2Point, which accepts either
                    // order but needs exact equality.
                    if (dStart < 0.1f && dEnd < 0.1f)
                        return this[i];
                }
            }

            return null;
        }

        /// <summary>
        /// 指定したデータ情報を持つ線分を返す
        /// </summary>
        /// <param name="key">キー</param>
        /// <param name="value">値</param>
        public Lines SearchByInfo(string key, string value)
        {
            Lines lines = new Lines();

            for (int i = 0; i < Count; i++)
            {
                if (this[i].Info.ContainsKey(key))
                {
                    // Values are compared via ToString(), so non-string Info values match their
                    // text form. A null value under the key throws.
                    if (this[i].Info[key].ToString() == value)
                        lines.InnerList.Add(this[i]);
                }
            }

            return lines;
        }

        /// <summary>
        /// 指定したデータ情報を持つ線分を返す
        /// </summary>
        /// <param name="key">キー</param>
        /// <param name="value">値</param>
        public Lines SearchByInfo(string[] layer, string key, string value)
        {
            Lines lines = new Lines();

            for (int i = 0; i < Count; i++)
            {
                for (int j = 0; j < layer.Length; j++)
                {
                    if (this[i].Layer == layer[j] && this[i].Info.ContainsKey(key))
                    {
                        // The line's layer must match and its Info must hold the key. No break
                        // follows, so a repeated layer name adds the line again.
                        if (this[i].Info[key].ToString() == value)
                            lines.InnerList.Add(this[i]);
                    }
                }
            }

            return lines;
        }

        /// <summary>
        /// 指定した２点を端点とする最初の線分のインデックスを返す
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        /// <param name="p1">座標１</param>
        /// <param name="p2">座標２</param>
        public int SearchIndexBy2Point(string[] layer, PointF p1, PointF p2)
        {
            for (int i = 0; i < Count; i++)
            {
                for (int j = 0; j < layer.Length; j++)
                {
                    if (this[i].Layer == layer[j])
                    {
                        // Endpoints may match in either order. Comparison is exact PointF
                        // equality, with no tolerance.
                        if ((this[i].Start.Equals(p1) && this[i].End.Equals(p2)) ||
                            (this[i].Start.Equals(p2) && this[i].End.Equals(p1)))
                            return i;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// 指定した２点を端点とする最初の線分を返す
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        /// <param name="p1">座標１</param>
        /// <param name="p2">座標２</param>
        public LineObject SearchBy2Point(string[] layer, PointF p1, PointF p2)
        {
            for (int i = 0; i < Count; i++)
            {
                for (int j = 0; j < layer.Length; j++)
                {
                    if (this[i].Layer == layer[j])
                    {
                        // The rule is the same as in SearchIndexBy2Point, returning the line
                        // itself instead of its index.
                        if ((this[i].Start.Equals(p1) && this[i].End.Equals(p2)) ||
                            (this[i].Start.Equals(p2) && this[i].End.Equals(p1)))
                            return this[i];
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// min is both the search radius and the running best. Only visible lines closer than 500
        /// (by default) are candidates. The strict &lt; keeps the first of equal distances.
        /// </summary>
        public LineObject SearchNearest(string[] layer, PointF point, float min = 500.0f)
        {
            LineObject nearest = null;

            for (int i = 0; i < Count; i++)
            {
                for (int j = 0; j < layer.Length; j++)
                {
                    if (this[i].Layer == layer[j] && this[i].Visible)
                    {
                        // Example: with the default min of 500, visible candidates at distances
                        // 600, 120 and 80 bring min down to 120 and then 80, and the third line is
                        // returned. A later line also at 80 does not replace it. An empty layer
                        // array returns null.
                        float d = DrawingPanel.GetDistanceFromPtoL(point, this[i]);
                        if (d < min)
                        {
                            min = d;
                            nearest = this[i];
                        }
                    }
                }
            }

            return nearest;
        }

        /// <summary>
        /// 指定した座標を含む線分のインデックスを返す
        /// </summary>
        /// <param name="point">座標</param>
        public int[] SearchIndexByPoint(PointF point)
        {
            List<int> tmpList = new List<int>();

            for (int i = 0; i < Count; i++)
            {
                // This overload calls Contains with includeEnd false. SearchByPoint lets the
                // caller choose that flag instead.
                if (this[i].Contains(point, false))
                    tmpList.Add(i);
            }

            int[] indexs = new int[tmpList.Count];
            for (int i = 0; i < indexs.Length; i++)
            {
                indexs[i] = tmpList[i];
            }

            return indexs;
        }

        /// <summary>
        /// 指定した座標を含む線分のインデックスを返す
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        /// <param name="point">座標</param>
        public int[] SearchIndexByPoint(string[] layer, PointF point)
        {
            List<int> tmpList = new List<int>();

            for (int i = 0; i < Count; i++)
            {
                for (int j = 0; j < layer.Length; j++)
                {
                    if (this[i].Layer == layer[j])
                    {
                        if (this[i].Contains(point, false))
                            tmpList.Add(i);

                        // The break lists each line at most once even when its layer appears more
                        // than once in the array.
                        break;
                    }
                }
            }

            int[] indexs = new int[tmpList.Count];
            for (int i = 0; i < indexs.Length; i++)
            {
                indexs[i] = tmpList[i];
            }

            return indexs;
        }

        /// <summary>
        /// 指定座標を含む線分を返す
        /// </summary>
        /// <param name="point">PointF</param>
        public Lines SearchByPoint(PointF point, bool includeEnd)
        {
            Lines lines = new Lines();

            for (int i = 0; i < Count; i++)
            {
                if (this[i].Contains(point, includeEnd))
                    lines.InnerList.Add(this[i]);
            }

            return lines;
        }

        /// <summary>
        /// 指定座標を含む線分を返す
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        /// <param name="point">PointF</param>
        public Lines SearchByPoint(string[] layer, PointF point, bool includeEnd)
        {
            Lines lines = new Lines();

            for (int i = 0; i < Count; i++)
            {
                for (int j = 0; j < layer.Length; j++)
                {
                    if (this[i].Layer == layer[j])
                    {
                        // The break after the first matching layer name lists each line at most
                        // once.
                        if (this[i].Contains(point, includeEnd))
                            lines.InnerList.Add(this[i]);

                        break;
                    }
                }
            }

            return lines;
        }

        /// <summary>
        /// 指定座標を含む線分を返す。ただし除外線は検索しない
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        /// <param name="point">PointF</param>
        /// <param name="includeEnd">端点含むか</param>
        /// <param name="excludedLine">除外線</param>
        public Lines SearchByPoint(string[] layer, PointF point, bool includeEnd, LineObject excludedLine)
        {
            Lines lines = new Lines();

            for (int i = 0; i < Count; i++)
            {
                for (int j = 0; j < layer.Length; j++)
                {
                    // excludedLine is skipped through LineObject.Equals, so any line that Equals
                    // treats as the same is skipped too.
                    if (this[i].Layer == layer[j] && !this[i].Equals(excludedLine))
                    {
                        if (this[i].Contains(point, includeEnd))
                            lines.InnerList.Add(this[i]);

                        break;
                    }
                }
            }

            return lines;
        }

        /// <summary>
        /// 指定座標を端点とする最初の線分のインデックスを返す
        /// </summary>
        /// <param name="p">指定座標</param>
        public int SearchIndexByEnd(PointF p)
        {
            for (int i = 0; i < Count; i++)
            {
                // Start or End must equal p exactly, and the lowest index wins. There is no layer
                // filter and no tolerance.
                if (this[i].Start.Equals(p) || this[i].End.Equals(p))
                    return i;
            }

            return -1;
        }

        /// <summary>
        /// 指定座標を端点とする最初の線分のインデックスを返す
        /// </summary>
        /// <param name="excludedLine">除外線</param>
        /// <param name="p">指定座標</param>
        public int SearchIndexByEnd(LineObject excludedLine, PointF p)
        {
            for (int i = 0; i < Count; i++)
            {
                // The excluded line is tested with Equals before its ends are compared, so a
                // shared endpoint on the excluded line is never reported.
                if (!this[i].Equals(excludedLine))
                {
                    if (this[i].Start.Equals(p) || this[i].End.Equals(p))
                        return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// 指定座標を端点とする最初の線分を返す
        /// </summary>
        /// <param name="p">指定座標</param>
        public LineObject SearchByEnd(PointF p)
        {
            for (int i = 0; i < Count; i++)
            {
                // Same rule as SearchIndexByEnd, returning the first line instead of its index.
                if (this[i].Start.Equals(p) || this[i].End.Equals(p))
                    return this[i];
            }

            return null;
        }

        /// <summary>
        /// 指定座標を端点とする最初の線分を返す
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        /// <param name="p">指定座標</param>
        public LineObject SearchByEnd(string[] layer, PointF p)
        {
            for (int i = 0; i < Count; i++)
            {
                for (int j = 0; j < layer.Length; j++)
                {
                    if (this[i].Layer == layer[j])
                    {
                        if (this[i].Start.Equals(p) || this[i].End.Equals(p))
                            return this[i];
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// 指定座標を端点とする最初の線分を返す
        /// </summary>
        /// <param name="excludedLine">除外線</param>
        /// <param name="p">指定座標</param>
        public LineObject SearchByEnd(LineObject excludedLine, PointF p)
        {
            for (int i = 0; i < Count; i++)
            {
                if (!this[i].Equals(excludedLine))
                {
                    if (this[i].Start.Equals(p) || this[i].End.Equals(p))
                        return this[i];
                }
            }

            return null;
        }

        /// <summary>
        /// 指定座標を端点とする最初の線分を返す
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        /// <param name="p">指定座標</param>
        /// <param name="excludedLine">除外線</param>
        public LineObject SearchByEnd(string[] layer, PointF p, LineObject excludedLine)
        {
            for (int i = 0; i < Count; i++)
            {
                for (int j = 0; j < layer.Length; j++)
                {
                    if (this[i].Layer == layer[j] && !this[i].Equals(excludedLine))
                    {
                        if (this[i].Start.Equals(p) || this[i].End.Equals(p))
                            return this[i];
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// 指定座標を端点とする線分のリストを返す
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        /// <param name="p">指定座標</param>
        /// <param name="excludedLine">除外線</param>
        public Lines SearchByEnds(string[] layer, PointF p, LineObject excludedLine)
        {
            Lines lines = new Lines();

            for (int i = 0; i < Count; i++)
            {
                for (int j = 0; j < layer.Length; j++)
                {
                    if (this[i].Layer == layer[j] && !this[i].Equals(excludedLine))
                    {
                        // All matches are collected rather than the first. No break follows, so a
                        // repeated layer name repeats the line in the result.
                        if (this[i].Start.Equals(p) || this[i].End.Equals(p))
                            lines.InnerList.Add(this[i]);
                    }
                }
            }

            return lines;
        }

        /// <summary>
        /// 指定座標を端点とする線分のリストを返す
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        /// <param name="p">指定座標</param>
        public Lines SearchByEnds(string[] layer, PointF p)
        {
            Lines lines = new Lines();

            for (int i = 0; i < Count; i++)
            {
                for (int j = 0; j < layer.Length; j++)
                {
                    if (this[i].Layer == layer[j])
                    {
                        if (this[i].Start.Equals(p) || this[i].End.Equals(p))
                            lines.InnerList.Add(this[i]);
                    }
                }
            }

            return lines;
        }

        /// <summary>
        /// 指定座標を端点とする隣接した平行線分を返す
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        /// <param name="line">対象となる線分</param>
        /// <param name="point">指定座標</param>
        public LineObject SearchNeighbor(string[] layer, LineObject line, PointF point)
        {
            // point must be exactly one of line's Left/Right ends, otherwise null. At the left end
            // the neighbour is the parallel line whose Right is that point, and the reverse at the
            // right end.
            if (!point.Equals(line.Left) &&
                !point.Equals(line.Right))
                return null;

            // isLeft is decided once before the scan. When point equals both Left and Right, as on
            // a zero-length line, the left rule is used.
            bool isLeft = point.Equals(line.Left);

            for (int i = 0; i < Count; i++)
            {
                // The parallel test runs before the layer loop, so non-parallel lines are rejected
                // without looking at their layer.
                if (this[i].IsParallel(line))
                {
                    for (int j = 0; j < layer.Length; j++)
                    {
                        if (this[i].Layer == layer[j])
                        {
                            if (isLeft)
                            {
                                if (this[i].Right.Equals(point))
                                    return this[i];
                            }
                            else
                            {
                                if (this[i].Left.Equals(point))
                                    return this[i];
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// 同名のLines群を返す
        /// </summary>
        /// <param name="name">線分の名称</param>
        public Lines GetSameNameLines(string[] layer, string name)
        {
            Lines lines = new Lines();

            for (int i = 0; i < Count; i++)
            {
                for (int j = 0; j < layer.Length; j++)
                {
                    if (this[i].Layer == layer[j])
                    {
                        if (this[i].Name == name)
                            lines.InnerList.Add(this[i]);
                    }
                }
            }

            return lines;
        }

        /// <summary>
        /// 同名のLines群を返す
        /// </summary>
        /// <param name="name">線分の名称</param>
        public Lines GetSameNameLines(string name)
        {
            Lines lines = new Lines();

            for (int i = 0; i < Count; i++)
            {
                if (this[i].Name == name)
                    lines.InnerList.Add(this[i]);
            }

            return lines;
        }

        /// <summary>
        /// 指定したLineObjectの線分上にある線分を返す
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        /// <param name="line">基準のLineObject</param>
        public Lines GetOnSameLines(string[] layer, LineObject line)
        {
            Lines lines = new Lines();

            for (int i = 0; i < Count; i++)
            {
                for (int j = 0; j < layer.Length; j++)
                {
                    if (this[i].Layer == layer[j] && !this[i].Equals(line))
                    {
                        LineObject l = this[i];
                        if (!line.IsVertical)
                        {
                            // Collinearity test: the slopes from line's start to both of l's
                            // endpoints must equal line's own slope, unless that endpoint is
                            // line's start itself. Float equality is exact, so
                            // rounding can exclude lines that look collinear.
                            float s1 = (l.Sy - line.Sy) / (l.Sx - line.Sx);
                            float e1 = (l.Ey - line.Sy) / (l.Ex - line.Sx);
                            // Example: a reference line from (0,0) to (10,5) has s = 0.5. A
                            // candidate from (20,10) to (30,15) gives s1 = 0.5 and e1 = 0.5, so it
                            // is listed. A candidate starting at (0,0) gives s1 = 0/0 = NaN, which
                            // is why the start-equality alternative is tested.
                            float s = (line.Ey - line.Sy) / (line.Ex - line.Sx);

                            if ((s1 == s || (l.Sx == line.Sx && l.Sy == line.Sy)) &&
                                (e1 == s || (l.Ex == line.Sx && l.Ey == line.Sy)))
                            {
                                lines.InnerList.Add(l);
                                // The break stops after the first layer match, so each line is
                                // listed once.
                                break;
                            }
                        }
                        else
                        {
                            // For a vertical reference, l's start and end X must equal the
                            // reference's start and end X exactly.
                            if (l.Sx == line.Sx && l.Ex == line.Ex)
                            {
                                lines.InnerList.Add(l);
                                break;
                            }
                        }
                    }
                }
            }

            return lines;
        }

        /// <summary>
        /// 指定したLineObjectの線分より左にある線分を返す
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        /// <param name="line">基準のLineObject</param>
        public Lines GetLeftLines(string[] layer, LineObject line)
        {
            Lines lines = new Lines();

            for (int i = 0; i < Count; i++)
            {
                for (int j = 0; j < layer.Length; j++)
                {
                    if (this[i].Layer == layer[j] && !this[i].Equals(line))
                    {
                        LineObject l = this[i];

                        // Left means on the same horizontal Y with both X at or before
                        // line.Left.X. For a vertical reference it means the same X with both Y at
                        // or below Bottom.Y.
                        if (line.IsHorizontal)
                        {
                            // For a horizontal reference only Y is compared for alignment.
                            // Example: with line (10,5)-(20,5) and Left.X of 10, the candidate
                            // (0,5)-(10,5) is listed but (5,5)-(15,5) is not.
                            if (l.Sy == line.Sy && l.Ey == line.Ey)
                            {
                                if (l.Sx <= line.Left.X && l.Ex <= line.Left.X)
                                {
                                    lines.InnerList.Add(l);
                                    break;
                                }
                            }
                        }
                        else if (line.IsVertical)
                        {
                            if (l.Sx == line.Sx && l.Ex == line.Ex)
                            {
                                if (l.Sy <= line.Bottom.Y && l.Ey <= line.Bottom.Y)
                                {
                                    lines.InnerList.Add(l);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            float s1 = (l.Sy - line.Sy) / (l.Sx - line.Sx);
                            float e1 = (l.Ey - line.Sy) / (l.Ex - line.Sx);
                            // Inclined references use the slope-from-start collinearity test with
                            // exact float equality. Here there is no start-point alternative of
                            // the kind GetOnSameLines has.
                            float s2 = (line.Ey - line.Sy) / (line.Ex - line.Sx);

                            if (s1 == s2 && e1 == s2)
                            {
                                if (l.Sx <= line.Left.X && l.Ex <= line.Left.X)
                                {
                                    lines.InnerList.Add(l);
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return lines;
        }

        /// <summary>
        /// 指定したLineObjectの線分より右にある線分を返す
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        /// <param name="line">基準のLineObject</param>
        public Lines GetRightLines(string[] layer, LineObject line)
        {
            Lines lines = new Lines();

            for (int i = 0; i < Count; i++)
            {
                for (int j = 0; j < layer.Length; j++)
                {
                    if (this[i].Layer == layer[j] && !this[i].Equals(line))
                    {
                        LineObject l = this[i];

                        if (line.IsHorizontal)
                        {
                            if (l.Sy == line.Sy && l.Ey == line.Ey)
                            {
                                // Right mirrors GetLeftLines: both X at or past Right.X. For a
                                // vertical reference both Y are at or above Top.Y.
                                if (l.Sx >= line.Right.X && l.Ex >= line.Right.X)
                                {
                                    lines.InnerList.Add(l);
                                    break;
                                }
                            }
                        }
                        else if (line.IsVertical)
                        {
                            if (l.Sx == line.Sx && l.Ex == line.Ex)
                            {
                                if (l.Sy >= line.Top.Y && l.Ey >= line.Top.Y)
                                {
                                    lines.InnerList.Add(l);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // The collinearity test is the same as in GetLeftLines; only the side
                            // comparison is reversed.
                            float s1 = (l.Sy - line.Sy) / (l.Sx - line.Sx);
                            float e1 = (l.Ey - line.Sy) / (l.Ex - line.Sx);
                            float s2 = (line.Ey - line.Sy) / (line.Ex - line.Sx);

                            if (s1 == s2 && e1 == s2)
                            {
                                if (l.Sx >= line.Right.X && l.Ex >= line.Right.X)
                                {
                                    lines.InnerList.Add(l);
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return lines;
        }

        /// <summary>
        /// 指定左座標と左端が一致する線分のインデックスを返す
        /// </summary>
        /// <param name="left">指定左座標</param>
        public int SearchIndexByLeft(PointF left)
        {
            for (int i = 0; i < Count; i++)
            {
                // Vertical lines are skipped, since Left/Right are only compared for lines with
                // horizontal extent.
                if (!this[i].IsVertical)
                {
                    if (this[i].Left.Equals(left))
                        return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// 指定左座標と左端が一致する線分のインデックスを返す
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        /// <param name="left">指定左座標</param>
        public int SearchIndexByLeft(string[] layer, PointF left)
        {
            for (int i = 0; i < Count; i++)
            {
                if (!this[i].IsVertical)
                {
                    for (int j = 0; j < layer.Length; j++)
                    {
                        if (this[i].Layer == layer[j] && this[i].Left.Equals(left))
                            return i;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// 指定左座標と左端が一致する線分のインデックスを返す
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        /// <param name="left">指定左座標</param>
        /// <param name="isUpward">方向</param>
        public int SearchIndexByLeft(string[] layer, PointF left, bool isUpward)
        {
            for (int i = 0; i < Count; i++)
            {
                // These overloads consider only inclined lines whose IsUpward matches, so
                // horizontal and vertical lines are never returned.
                if (this[i].IsInclined && this[i].IsUpward == isUpward)
                {
                    for (int j = 0; j < layer.Length; j++)
                    {
                        if (this[i].Layer == layer[j] && this[i].Left.Equals(left))
                            return i;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// 指定左座標と左端が一致する線分を返す
        /// </summary>
        /// <param name="left">指定左座標</param>
        public LineObject SearchByLeft(PointF left)
        {
            for (int i = 0; i < Count; i++)
            {
                if (!this[i].IsVertical)
                {
                    if (this[i].Left.Equals(left))
                        return this[i];
                }
            }

            return null;
        }

        /// <summary>
        /// 指定左座標と左端が一致する線分を返す
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        /// <param name="left">指定左座標</param>
        public LineObject SearchByLeft(string[] layer, PointF left)
        {
            for (int i = 0; i < Count; i++)
            {
                if (!this[i].IsVertical)
                {
                    for (int j = 0; j < layer.Length; j++)
                    {
                        if (this[i].Layer == layer[j] && this[i].Left.Equals(left))
                            return this[i];
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// 指定左座標と左端が一致する線分を返す
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        /// <param name="left">指定左座標</param>
        /// <param name="isUpward">方向</param>
        public LineObject SearchByLeft(string[] layer, PointF left, bool isUpward)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].IsInclined && this[i].IsUpward == isUpward)
                {
                    for (int j = 0; j < layer.Length; j++)
                    {
                        if (this[i].Layer == layer[j] && this[i].Left.Equals(left))
                            return this[i];
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// 指定右座標と右端が一致する線分のインデックスを返す
        /// </summary>
        /// <param name="right">指定右座標</param>
        public int SearchIndexByRight(PointF right)
        {
            for (int i = 0; i < Count; i++)
            {
                if (!this[i].IsVertical)
                {
                    // Right-end lookups skip vertical lines, as the left-end lookups do.
                    if (this[i].Right.Equals(right))
                        return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// 指定右座標と右端が一致する線分のインデックスを返す
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        /// <param name="right">指定右座標</param>
        public int SearchIndexByRight(string[] layer, PointF right)
        {
            for (int i = 0; i < Count; i++)
            {
                if (!this[i].IsVertical)
                {
                    for (int j = 0; j < layer.Length; j++)
                    {
                        if (this[i].Layer == layer[j] && this[i].Right.Equals(right))
                            return i;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// 指定右座標と右端が一致する線分のインデックスを返す
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        /// <param name="right">指定右座標</param>
        /// <param name="isUpward">方向</param>
        public int SearchIndexByRight(string[] layer, PointF right, bool isUpward)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].IsInclined && this[i].IsUpward == isUpward)
                {
                    for (int j = 0; j < layer.Length; j++)
                    {
                        if (this[i].Layer == layer[j] && this[i].Right.Equals(right))
                            return i;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// 指定右座標と右端が一致する線分を返す
        /// </summary>
        /// <param name="right">指定右座標</param>
        public LineObject SearchByRight(PointF right)
        {
            for (int i = 0; i < Count; i++)
            {
                if (!this[i].IsVertical)
                {
                    if (this[i].Right.Equals(right))
                        return this[i];
                }
            }

            return null;
        }

        /// <summary>
        /// 指定右座標と右端が一致する線分を返す
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        /// <param name="right">指定右座標</param>
        public LineObject SearchByRight(string[] layer, PointF right)
        {
            for (int i = 0; i < Count; i++)
            {
                if (!this[i].IsVertical)
                {
                    for (int j = 0; j < layer.Length; j++)
                    {
                        if (this[i].Layer == layer[j] && this[i].Right.Equals(right))
                            return this[i];
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// 指定右座標と右端が一致する線分を返す
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        /// <param name="right">指定右座標</param>
        /// <param name="isUpward">方向</param>
        public LineObject SearchByRight(string[] layer, PointF right, bool isUpward)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].IsInclined && this[i].IsUpward == isUpward)
                {
                    for (int j = 0; j < layer.Length; j++)
                    {
                        if (this[i].Layer == layer[j] && this[i].Right.Equals(right))
                            return this[i];
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// 指定上座標と上端が一致する線分のインデックスを返す
        /// </summary>
        /// <param name="top">指定上座標</param>
        public int SearchIndexByTop(PointF top)
        {
            for (int i = 0; i < Count; i++)
            {
                // Horizontal lines are skipped, since Top/Bottom are only compared for lines with
                // vertical extent.
                if (!this[i].IsHorizontal)
                {
                    if (this[i].Top.Equals(top))
                        return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// 指定上座標と上端が一致する線分のインデックスを返す
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        /// <param name="top">指定上座標</param>
        public int SearchIndexByTop(string[] layer, PointF top)
        {
            for (int i = 0; i < Count; i++)
            {
                if (!this[i].IsHorizontal)
                {
                    for (int j = 0; j < layer.Length; j++)
                    {
                        if (this[i].Layer == layer[j] && this[i].Top.Equals(top))
                            return i;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// 指定上座標と上端が一致する線分のインデックスを返す
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        /// <param name="top">指定上座標</param>
        /// <param name="isUpward">方向</param>
        public int SearchIndexByTop(string[] layer, PointF top, bool isUpward)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].IsInclined && this[i].IsUpward == isUpward)
                {
                    for (int j = 0; j < layer.Length; j++)
                    {
                        if (this[i].Layer == layer[j] && this[i].Top.Equals(top))
                            return i;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// 指定上座標と上端が一致する線分を返す
        /// </summary>
        /// <param name="top">指定上座標</param>
        public LineObject SearchByTop(PointF top)
        {
            for (int i = 0; i < Count; i++)
            {
                if (!this[i].IsHorizontal)
                {
                    if (this[i].Top.Equals(top))
                        return this[i];
                }
            }

            return null;
        }

        /// <summary>
        /// 指定上座標と上端が一致する線分を返す
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        /// <param name="top">指定上座標</param>
        public LineObject SearchByTop(string[] layer, PointF top)
        {
            for (int i = 0; i < Count; i++)
            {
                if (!this[i].IsHorizontal)
                {
                    for (int j = 0; j < layer.Length; j++)
                    {
                        if (this[i].Layer == layer[j] && this[i].Top.Equals(top))
                            return this[i];
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// 指定上座標と上端が一致する線分を返す
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        /// <param name="top">指定上座標</param>
        /// <param name="isUpward">在線方向</param>
        public LineObject SearchByTop(string[] layer, PointF top, bool isUpward)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].IsInclined && this[i].IsUpward == isUpward)
                {
                    for (int j = 0; j < layer.Length; j++)
                    {
                        if (this[i].Layer == layer[j] && this[i].Top.Equals(top))
                            return this[i];
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// 指定下座標と下端が一致する線分のインデックスを返す
        /// </summary>
        /// <param name="bottom">指定下座標</param>
        public int SearchIndexByBottom(PointF bottom)
        {
            for (int i = 0; i < Count; i++)
            {
                if (!this[i].IsHorizontal)
                {
                    // Bottom mirrors Top: horizontal lines are skipped and the match is exact.
                    if (this[i].Bottom.Equals(bottom))
                        return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// 指定下座標と下端が一致する線分のインデックスを返す
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        /// <param name="bottom">指定下座標</param>
        public int SearchIndexByBottom(string[] layer, PointF bottom)
        {
            for (int i = 0; i < Count; i++)
            {
                if (!this[i].IsHorizontal)
                {
                    for (int j = 0; j < layer.Length; j++)
                    {
                        if (this[i].Layer == layer[j] && this[i].Bottom.Equals(bottom))
                            return i;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// 指定下座標と下端が一致する線分のインデックスを返す
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        /// <param name="bottom">指定下座標</param>
        /// <param name="isUpward">在線方向</param>
        public int SearchIndexByBottom(string[] layer, PointF bottom, bool isUpward)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].IsInclined && this[i].IsUpward == isUpward)
                {
                    for (int j = 0; j < layer.Length; j++)
                    {
                        if (this[i].Layer == layer[j] && this[i].Bottom.Equals(bottom))
                            return i;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// 指定下座標と下端が一致する線分を返す
        /// </summary>
        /// <param name="bottom">指定下座標</param>
        public LineObject SearchByBottom(PointF bottom)
        {
            for (int i = 0; i < Count; i++)
            {
                if (!this[i].IsHorizontal)
                {
                    if (this[i].Bottom.Equals(bottom))
                        return this[i];
                }
            }

            return null;
        }

        /// <summary>
        /// 指定下座標と下端が一致する線分を返す
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        /// <param name="bottom">指定下座標</param>
        public LineObject SearchByBottom(string[] layer, PointF bottom)
        {
            for (int i = 0; i < Count; i++)
            {
                if (!this[i].IsHorizontal)
                {
                    for (int j = 0; j < layer.Length; j++)
                    {
                        if (this[i].Layer == layer[j] && this[i].Bottom.Equals(bottom))
                            return this[i];
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// 指定下座標と下端が一致する線分を返す
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        /// <param name="bottom">指定下座標</param>
        /// <param name="isUpward">在線方向</param>
        public LineObject SearchByBottom(string[] layer, PointF bottom, bool isUpward)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].IsInclined && this[i].IsUpward == isUpward)
                {
                    for (int j = 0; j < layer.Length; j++)
                    {
                        if (this[i].Layer == layer[j] && this[i].Bottom.Equals(bottom))
                            return this[i];
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// 対象線の端点で隣接した平行線分を返す
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        /// <param name="line">対象となる線分</param>
        /// <param name="isLeft">対象線より左側か</param>
        public LineObject SearchNeighbor(string[] layer, LineObject line, bool isLeft)
        {
            for (int i = 0; i < Count; i++)
            {
                for (int j = 0; j < layer.Length; j++)
                {
                    // Unlike the point overload, the join point is line's own Left or Right, so
                    // the caller only picks a side.
                    if (this[i].Layer == layer[j] && this[i].IsParallel(line))
                    {
                        if (isLeft)
                        {
                            // A left neighbour ends exactly where this line's Left begins; a right
                            // neighbour starts exactly at its Right. Only parallel lines in the
                            // given layers qualify.
                            if (this[i].Right.Equals(line.Left))
                                return this[i];
                        }
                        else
                        {
                            if (this[i].Left.Equals(line.Right))
                                return this[i];
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// 重なっている線分を検索
        /// </summary>
        /// <param name="layer">レイヤ名称</param>
        public int OverlappedIndex(string[] layer)
        {
            // Returns the later index k of the first overlapping or identical pair found within
            // the given layers, or -1. The earlier line of the pair is not reported.
            for (int i = 0; i < Count; i++)
            {
                // find first records whether line i belongs to one of the layers. The same
                // variable is then reused for each later line k.
                bool find = false;
                for (int j = 0; j < layer.Length; j++)
                {
                    if (this[i].Layer == layer[j])
                    {
                        find = true;
                        break;
                    }
                }

                if (find)
                {
                    for (int k = i + 1; k < Count; k++)
                    {
                        find = false;
                        for (int l = 0; l < layer.Length; l++)
                        {
                            if (this[k].Layer == layer[l])
                            {
                                find = true;
                                break;
                            }
                        }

                        if (find)
                        {
                            // Identical endpoints in either direction count as an overlap.
                            if (this[k].Start.Equals(this[i].Start) && this[k].End.Equals(this[i].End) ||
                                this[k].Start.Equals(this[i].End) && this[k].End.Equals(this[i].Start))
                                return k;

                            // Overlap is tested only between lines with the same IsHorizontal
                            // value. Each line is checked for containing one of the other's ends,
                            // excluding ends, so lines that merely touch end to end are not
                            // reported.
                            if (this[i].IsHorizontal == this[k].IsHorizontal)
                            {
                                PointF p1 = this[k].Start;
                                PointF p2 = this[k].End;
                                // Example: for (0,0)-(10,0) and (5,0)-(15,0), the first line
                                // contains (5,0) at an inner point, so k is returned.
                                if (this[i].Contains(p1, false) || this[i].Contains(p2, false))
                                    return k;

                                p1 = this[i].Start;
                                p2 = this[i].End;
                                if (this[k].Contains(p1, false) || this[k].Contains(p2, false))
                                    return k;
                            }
                        }
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// 最も近い平行線を取得する
        /// </summary>
        /// <param name="line">対象となる線</param>
        /// <param name="layer">対象となるレイヤ</param>
        /// <returns>最も近い平行線</returns>
        public LineObject GetNearParallelLine(LineObject line, string[] layer)
        {
            LineObject nearLine = null;
            // distance starts at float.MaxValue, so the first finite distance beats it.
            float distance = float.MaxValue;

            for (int i = 0; i < Count; i++)
            {
                for (int j = 0; j < layer.Length; j++)
                {
                    // Candidates only need the same IsHorizontal value as line; there is no
                    // parallel test. The strict < keeps the first of equal distances, and null is
                    // returned when no line qualifies.
                    if (this[i].Layer == layer[j] && this[i].IsHorizontal == line.IsHorizontal)
                    {
                        float d = DrawingPanel.GetDistanceFromLtoL(this[i], line);
                        if (d < distance)
                        {
                            distance = d;
                            nearLine = this[i];
                        }
                    }
                }
            }

            return nearLine;
        }

        /// <summary>
        /// 指定したラインに最も近い左右に１本ずつ線を取得する
        /// </summary>
        /// <param name="line">指定したライン</param>
        /// <param name="layer">対象レイヤ</param>
        /// <returns>最も近い左右に１本ずつの線</returns>
        public LineObject[] GetNearParallelLines(LineObject line, string[] layer)
        {
            // Slot 0 holds the nearest line on the low-Y side (for a mostly horizontal line) or
            // the low-X side (for a mostly vertical one). Slot 1 holds the nearest on the other
            // side. Either slot stays null when nothing qualifies.
            LineObject[] nearLines = new LineObject[2];
            float left_distance = float.MaxValue;
            float right_distance = float.MaxValue;
            // The angle at Left picks the axis. Within 45 either way the line counts as horizontal
            // and sides are split by Ymin; otherwise sides are split by Xmin.
            float angle = line.GetAngle(line.Left);

            for (int i = 0; i < Count; i++)
            {
                // line itself, or any line equal to it by Equals, is skipped.
                if (this[i].Equals(line))
                    continue;

                for (int j = 0; j < layer.Length; j++)
                {
                    if (this[i].Layer == layer[j])
                    {
                        if (this[i].IsParallel(line))
                        {
                            float dist = DrawingPanel.GetDistanceFromLtoL(this[i], line);
                            LineObject l1 = line.GetTranslated(-dist);
                            LineObject l2 = line.GetTranslated(dist);

                            // A parallel line counts only if it IsDuplicate of this line shifted
                            // by dist one way or the other. Parallel lines lying off along the
                            // same direction are skipped.
                            if (this[i].IsDuplicate(l1) || this[i].IsDuplicate(l2))
                            {
                                // 横線
                                if (Math.Abs(angle) <= 45)
                                {
                                    // Example: for a horizontal line with Ymin 100, a candidate
                                    // with Ymin 80 at distance 20 goes to slot 0, and one with
                                    // Ymin 130 at distance 30 goes to slot 1. A later, closer
                                    // candidate on the same side replaces the one in that slot.
                                    if (this[i].Ymin < line.Ymin)
                                    {
                                        if (dist < left_distance)
                                        {
                                            nearLines[0] = this[i];
                                            left_distance = dist;
                                        }
                                    }
                                    else
                                    {
                                        if (dist < right_distance)
                                        {
                                            nearLines[1] = this[i];
                                            right_distance = dist;
                                        }
                                    }
                                }
                                // 縦線
                                else
                                {
                                    if (this[i].Xmin < line.Xmin)
                                    {
                                        if (dist < left_distance)
                                        {
                                            nearLines[0] = this[i];
                                            left_distance = dist;
                                        }
                                    }
                                    else
                                    {
                                        if (dist < right_distance)
                                        {
                                            nearLines[1] = this[i];
                                            right_distance = dist;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return nearLines;
        }

        #endregion

        #endregion

        #region DataTable変換用メソッド
        /// <summary>
        /// データプロパティ情報を変換したDataTable型のデータを返します
        /// </summary>
        /// <returns>データプロパティ情報を変換したDataTable型のデータ</returns>
        public DataTable GetProperties()
        {
            // The column names and order set the table layout. Index ties these rows to the rows
            // of GetOpens and GetInfo.
            DataTable dt = new DataTable("Line");
            DataColumn dc = null;

            try
            {
                dc = new DataColumn("Index", typeof(int));
                dt.Columns.Add(dc);

                dc = new DataColumn("Id", typeof(int));
                dt.Columns.Add(dc);

                dc = new DataColumn("SX", typeof(float));
                dt.Columns.Add(dc);

                dc = new DataColumn("SY", typeof(float));
                dt.Columns.Add(dc);

                dc = new DataColumn("EX", typeof(float));
                dt.Columns.Add(dc);

                dc = new DataColumn("EY", typeof(float));
                dt.Columns.Add(dc);

                dc = new DataColumn("Name", typeof(string));
                dt.Columns.Add(dc);

                // Colours are stored as ToArgb integers, so alpha is kept. Color.FromArgb gives
                // back the same ARGB value, though not a named colour.
                dc = new DataColumn("Color", typeof(int));
                dt.Columns.Add(dc);

                dc = new DataColumn("LineWidth", typeof(float));
                dt.Columns.Add(dc);

                dc = new DataColumn("RealWidth", typeof(float));
                dt.Columns.Add(dc);

                // LineStyle holds the DashStyle enum value itself, while StartShape and EndShape
                // below are stored as their ToString text.
                dc = new DataColumn("LineStyle", typeof(DashStyle));
                dt.Columns.Add(dc);

                dc = new DataColumn("Layer", typeof(string));
                dt.Columns.Add(dc);

                dc = new DataColumn("SubLayer", typeof(string));
                dt.Columns.Add(dc);

                dc = new DataColumn("Tag", typeof(string));
                dt.Columns.Add(dc);

                dc = new DataColumn("Location", typeof(string));
                dt.Columns.Add(dc);

                dc = new DataColumn("Thickness", typeof(float));
                dt.Columns.Add(dc);

                dc = new DataColumn("IsFill", typeof(bool));
                dt.Columns.Add(dc);

                dc = new DataColumn("FillColor", typeof(int));
                dt.Columns.Add(dc);

                dc = new DataColumn("ExtLeftTopLength", typeof(float));
                dt.Columns.Add(dc);

                dc = new DataColumn("ExtRightBottomLength", typeof(float));
                dt.Columns.Add(dc);

                dc = new DataColumn("StartShape", typeof(string));
                dt.Columns.Add(dc);

                dc = new DataColumn("EndShape", typeof(string));
                dt.Columns.Add(dc);

                // StartWidth/EndWidth and StartHeight/EndHeight hold the end sizes' Width and
                // Height. The stroke width at each end goes to StartLineWidth/EndLineWidth.
                dc = new DataColumn("StartWidth", typeof(float));
                dt.Columns.Add(dc);

                dc = new DataColumn("EndWidth", typeof(float));
                dt.Columns.Add(dc);

                dc = new DataColumn("StartHeight", typeof(float));
                dt.Columns.Add(dc);

                dc = new DataColumn("EndHeight", typeof(float));
                dt.Columns.Add(dc);

                dc = new DataColumn("StartColor", typeof(int));
                dt.Columns.Add(dc);

                dc = new DataColumn("EndColor", typeof(int));
                dt.Columns.Add(dc);

                dc = new DataColumn("StartFill", typeof(bool));
                dt.Columns.Add(dc);

                dc = new DataColumn("EndFill", typeof(bool));
                dt.Columns.Add(dc);

                dc = new DataColumn("StartLineWidth", typeof(float));
                dt.Columns.Add(dc);

                dc = new DataColumn("EndLineWidth", typeof(float));
                dt.Columns.Add(dc);

                dc = new DataColumn("ShowMarker", typeof(bool));
                dt.Columns.Add(dc);

                dc = new DataColumn("LeftTopMarker", typeof(bool));
                dt.Columns.Add(dc);

                dc = new DataColumn("MarkerColor", typeof(int));
                dt.Columns.Add(dc);

                dc = new DataColumn("MarkerWidth", typeof(float));
                dt.Columns.Add(dc);

                dc = new DataColumn("Locked", typeof(bool));
                dt.Columns.Add(dc);

                for (int i = 0; i < Count; i++)
                {
                    LineObject l = this[i];
                    // Exporting clears HighLight on every line, including lines in excluded
                    // layers.
                    if (l.HighLight)
                        l.HighLight = false;

                    bool exclude = false;
                    // A null ExcludedLayers exports every line. Exclusion uses an exact,
                    // case-sensitive layer name.
                    if (m_ExcludedLayers != null)
                    {
                        for (int k = 0; k < m_ExcludedLayers.Length; k++)
                        {
                            if (l.Layer == m_ExcludedLayers[k])
                            {
                                exclude = true;
                                break;
                            }
                        }
                    }
                    if (exclude == false)
                    {
                        DataRow dr = dt.NewRow();
                        // Index is the position in this collection, so excluded lines leave gaps.
                        // GetOpens and GetInfo use the same position as their key.
                        dr["Index"] = i;
                        dr["Id"] = l.Id;
                        dr["SX"] = l.Start.X;
                        dr["SY"] = l.Start.Y;
                        dr["EX"] = l.End.X;
                        dr["EY"] = l.End.Y;
                        dr["Name"] = l.Name;
                        dr["Color"] = l.Color.ToArgb();
                        dr["LineWidth"] = l.Width;
                        dr["RealWidth"] = l.RealWidth;
                        dr["LineStyle"] = l.Style;
                        dr["Layer"] = l.Layer;
                        dr["SubLayer"] = l.SubLayer;
                        dr["Tag"] = l.Tag;
                        dr["Location"] = l.Location;
                        dr["Thickness"] = l.Thickness;
                        dr["IsFill"] = l.IsFill;
                        dr["FillColor"] = l.FillColor.ToArgb();
                        dr["ExtLeftTopLength"] = l.ExtLeftTopLength;
                        dr["ExtRightBottomLength"] = l.ExtRightBottomLength;
                        dr["StartShape"] = l.StartShape.ToString();
                        dr["EndShape"] = l.EndShape.ToString();
                        dr["StartWidth"] = l.StartSize.Width;
                        dr["EndWidth"] = l.EndSize.Width;
                        dr["StartHeight"] = l.StartSize.Height;
                        dr["EndHeight"] = l.EndSize.Height;
                        dr["StartColor"] = l.StartColor.ToArgb();
                        dr["EndColor"] = l.EndColor.ToArgb();
                        dr["StartFill"] = l.StartFill;
                        dr["EndFill"] = l.EndFill;
                        dr["StartLineWidth"] = l.StartWidth;
                        dr["EndLineWidth"] = l.EndWidth;
                        dr["ShowMarker"] = l.ShowMarker;
                        dr["LeftTopMarker"] = l.LeftTopMarker;
                        dr["MarkerColor"] = l.MarkerColor.ToArgb();
                        dr["MarkerWidth"] = l.MarkerWidth;
                        dr["Locked"] = l.Locked;

                        dt.Rows.Add(dr);
                    }
                }

                return dt;
            }
            catch (Exception ex)
            {
                // Any failure while building the columns or filling a row surfaces as
                // ConvertDataTableException with the source message and this class name.
                throw new ConvertDataTableException(ex.Message, m_ClassName);
            }
            finally
            {
                if (dc != null)
                    dc.Dispose();
            }
        }

        /// <summary>
        /// 線への関連付きデータ情報を変換したDataTable型のデータを返します
        /// </summary>
        /// <returns>線への関連付きデータ情報を変換したDataTable型のデータ</returns>
        public DataTable GetOpens()
        {
            DataTable dt = new DataTable("LineOpens");
            DataColumn dc = null;

            try
            {
                dc = new DataColumn("Index", typeof(int));
                dt.Columns.Add(dc);

                dc = new DataColumn("OpenIndex", typeof(int));
                dt.Columns.Add(dc);

                dc = new DataColumn("Name", typeof(string));
                dt.Columns.Add(dc);

                dc = new DataColumn("Tag", typeof(string));
                dt.Columns.Add(dc);

                dc = new DataColumn("Start", typeof(float));
                dt.Columns.Add(dc);

                dc = new DataColumn("Length", typeof(float));
                dt.Columns.Add(dc);

                dc = new DataColumn("Thickness", typeof(float));
                dt.Columns.Add(dc);

                dc = new DataColumn("ShowCrossLine", typeof(bool));
                dt.Columns.Add(dc);

                dc = new DataColumn("IsFill", typeof(bool));
                dt.Columns.Add(dc);

                dc = new DataColumn("Color", typeof(int));
                dt.Columns.Add(dc);

                dc = new DataColumn("FillColor", typeof(int));
                dt.Columns.Add(dc);

                for (int i = 0; i < Count; i++)
                {
                    // Rows are written for every line with no ExcludedLayers filter, so Index
                    // values here can refer to lines that GetProperties left out.
                    for (int j = 0; j < this[i].Opens.Count; j++)
                    {
                        OpenObject open = this[i].Opens[j];
                        DataRow dr = dt.NewRow();
                        dr["Index"] = i;
                        // OpenIndex is the open's position within its line, so (Index, OpenIndex)
                        // identifies one open.
                        dr["OpenIndex"] = j;
                        dr["Name"] = open.Name;
                        dr["Tag"] = open.Tag;
                        dr["Start"] = open.Start;
                        dr["Length"] = open.Length;
                        dr["Thickness"] = open.Thickness;
                        dr["ShowCrossLine"] = open.ShowCrossLine;
                        dr["IsFill"] = open.IsFill;
                        dr["Color"] = open.Color.ToArgb();
                        dr["FillColor"] = open.FillColor.ToArgb();

                        dt.Rows.Add(dr);
                    }
                }

                return dt;
            }
            catch (Exception ex)
            {
                throw new ConvertDataTableException(ex.Message, m_ClassName);
            }
            finally
            {
                if (dc != null)
                    dc.Dispose();
            }
        }

        /// <summary>
        /// 線の関連情報を変換したDataTable型のデータを返します
        /// </summary>
        /// <returns>線の関連情報を変換したDataTable型のデータ</returns>
        public DataTable GetInfo()
        {
            DataTable dt = new DataTable("LineInfo");
            DataColumn dc = null;

            try
            {
                dc = new DataColumn("Index", typeof(int));
                dt.Columns.Add(dc);

                // Key and Value are typed object, so entries keep their runtime types.
                // SearchByInfo, by contrast, compares values through ToString.
                dc = new DataColumn("Key", typeof(object));
                dt.Columns.Add(dc);

                dc = new DataColumn("Value", typeof(object));
                dt.Columns.Add(dc);

                for (int i = 0; i < Count; i++)
                {
                    Hashtable ht = this[i].Info;
                    // One row is written per Info entry. Hashtable order is not defined, so row
                    // order within a line may vary.
                    foreach (DictionaryEntry entry in ht)
                    {
                        DataRow dr = dt.NewRow();
                        dr["Index"] = i;
                        dr["Key"] = entry.Key;
                        dr["Value"] = entry.Value;

                        dt.Rows.Add(dr);
                    }
                }

                return dt;
            }
            catch (Exception ex)
            {
                throw new ConvertDataTableException(ex.Message, m_ClassName);
            }
            finally
            {
                if (dc != null)
                    dc.Dispose();
            }
        }
        #endregion

        #region Lines's Event Functions
        /// <summary>
        /// Relays a contained line's change notices so listeners on the collection see edits made
        /// directly on a line.
        /// </summary>
        private void BeforeDataChange(object sender, EventArgs e)
        {
            OnBeforeChange();
        }

        /// <summary>
        /// Paired with BeforeDataChange. The sender line is not passed on, so Changed listeners see
        /// the collection as sender and cannot tell which line changed.
        /// </summary>
        private void DataChanged(object sender, EventArgs e)
        {
            OnChanged();
        }
        #endregion
    }
}
