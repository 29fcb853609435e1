/*
 * Keeps an ordered list of polyline objects and passes their change notifications on as the list's
 * own BeforeChange and Changed events. The Add overloads and the int indexer hook each polyline's
 * BeforeDataChange and DataChanged to two private handlers, and Remove and the int indexer unhook
 * them again. The collection-level color, width, style, layer and end-shape settings act as
 * defaults that are stamped onto polylines built by the point-array Add overloads. Layer-based
 * methods show, hide, lock, enable, find or remove members, and three methods flatten the contents
 * into DataTables whose Index column links property, point and extra-info rows for the same
 * polyline.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Collections.Generic;
using System.Data;


namespace SYRALIO
{
    /// <summary>
    /// 折れ線オブジェクトのリストクラスです。
    /// </summary>
    public class Polylines : System.Collections.CollectionBase
    {
        #region メンバ変数

        /// <summary>
        /// クラス名
        /// </summary>
        private const string m_ClassName = "Polylines";

        /// <summary>
        /// 色
        /// </summary>
        private Color m_Color = Color.Black;

        /// <summary>
        /// 太さ
        /// </summary>
        private float m_Width = 1f;

        /// <summary>
        /// スタイル
        /// </summary>
        private DashStyle m_Style = DashStyle.Solid;

        /// <summary>
        /// レイヤー
        /// </summary>
        private string m_Layer = string.Empty;

        /// <summary>
        /// 表示状態
        /// </summary>
        private bool m_Visible = true;

        /// <summary>
        /// データの有効無効
        /// </summary>
        private bool m_Enabled = true;

        /// <summary>
        /// 始点の形状
        /// </summary>
        private LineEndShapeEnum m_StartShape = LineEndShapeEnum.Nothing;

        /// <summary>
        /// 終点の形状
        /// </summary>
        private LineEndShapeEnum m_EndShape = LineEndShapeEnum.Nothing;

        /// <summary>
        /// 始点の形状サイズ
        /// </summary>
        private SizeF m_StartSize = new SizeF(150f, 150f);

        /// <summary>
        /// 終点の形状サイズ
        /// </summary>
        private SizeF m_EndSize = new SizeF(150f, 150f);

        /// <summary>
        /// 始点の形状色
        /// </summary>
        private Color m_StartColor = Color.Blue;

        /// <summary>
        /// 終点の形状色
        /// </summary>
        private Color m_EndColor = Color.Blue;

        /// <summary>
        /// 始点の形状が塗りつぶし状かを示す値
        /// </summary>
        private bool m_StartFill = true;

        /// <summary>
        /// 終点の形状が塗りつぶし状かを示す値
        /// </summary>
        private bool m_EndFill = true;

        /// <summary>
        /// 始点の形状の枠線の太さ
        /// </summary>
        private float m_StartWidth = 1f;

        /// <summary>
        /// 終点の形状の枠線の太さ
        /// </summary>
        private float m_EndWidth = 1f;

        /// <summary>
        /// 折れ線変更にもとづくイベント発生を抑止する・しないを制御する値
        /// </summary>
        private bool m_RestrainChange = false;

        /// <summary>
        /// 排他リスト
        /// </summary>
        private string[] m_ExcludedLayers = null;

        #endregion

        #region イベント

        /// <summary>
        /// 折れ線変更前に発生するイベント
        /// </summary>
        public event System.EventHandler BeforeChange;

        /// <summary>
        /// 折れ線変更後に発生するイベント
        /// </summary>
        public event System.EventHandler Changed;

        /// <summary>
        /// レイヤー可用性変更後に発生するイベント
        /// </summary>
        public event System.EventHandler LayerStatusChanged;
 
        #endregion

        #region プロパティ

        /// <summary>
        /// インデックスを指定してアクセス
        /// </summary>
        /// <param name="index">インデックス</param>
        /// <returns>折れ線オブジェクト</returns>
        public PolylineObject this[int index]
        {
            get
            {
                // The cast lets a null slot come back as null, and an index outside 0..Count-1
                // makes the inner list throw ArgumentOutOfRangeException before any cast happens.
                return (PolylineObject)this.List[index];
            }
            set
            {
                // The handlers move from the replaced object to the new one, so changes to the new
                // object are passed on.
                this.OnBeforeChange();
                // A null slot has no handlers to remove, so the unhook step is skipped and only
                // the new value is hooked.
                if (this.List[index] != null)
                {
                    this[index].BeforeDataChange -= BeforeDataChange;
                    this[index].DataChanged -= DataChanged;
                }
                this.List[index] = value;
                if (value != null)
                {
                    value.BeforeDataChange += BeforeDataChange;
                    value.DataChanged += DataChanged;
                }
                // Changed is raised after the new value is both stored and hooked, so a subscriber
                // reading the collection at that point sees the replacement already wired.
                this.OnChanged();
            }
        }

        /// <summary>
        /// 名前を指定してアクセス
        /// </summary>
        /// <param name="name">名前</param>
        /// <returns>折れ線オブジェクト</returns>
        public PolylineObject this[string name]
        {
            get
            {
                // This is a linear scan with an exact, case-sensitive compare, and it returns the
                // first match, so a duplicate name later in the list can't be reached through this
                // getter.
                for (int i = 0; i < this.Count; i++)
                {
                    if (this[i].Name == name) return this[i];
                }
                return null;
            }
            set
            {
                // Every slot whose name matches is replaced through the int indexer, so each
                // replaced slot also gets the handler move. When no name matches, nothing is
                // stored, no event fires and the value is not appended.
                for (int i = 0; i < this.Count; i++)
                {
                    if (this[i].Name == name)
                    {
                        this.OnBeforeChange();
                        this[i] = value;
                        this.OnChanged();
                    }
                }
            }
        }

        /// <summary>
        /// クラス名
        /// </summary>
        public string ClassName
        {
            get
            {
                // The same constant is passed as the class label to every InvalidIndexException
                // and ConvertDataTableException thrown below.
                return m_ClassName;
            }
        }

        /// <summary>
        /// 色
        /// </summary>
        public Color Color
        {
            get
            {
                return m_Color;
            }
            set
            {
                // This default is read when Add(points) or Add(points, name) builds a polyline,
                // and when Clone builds the new collection. Polylines that are already stored keep
                // their own color.
                m_Color = value;
            }
        }

        /// <summary>
        /// 太さ
        /// </summary>
        public float Width
        {
            get
            {
                return m_Width;
            }
            set
            {
                // Like Color, this default reaches only polylines created after it is set, through
                // the point-array Add overloads and Clone.
                m_Width = value;
            }
        }

        /// <summary>
        /// スタイル
        /// </summary>
        public DashStyle Style
        {
            get
            {
                return m_Style;
            }
            set
            {
                m_Style = value;
            }
        }

        /// <summary>
        /// レイヤー
        /// </summary>
        public string Layer
        {
            get
            {
                return m_Layer;
            }
            set
            {
                // An empty layer is the default. Add(points) and Add(points, name) stamp it onto
                // new polylines, and the three-argument constructor leaves it empty.
                m_Layer = value;
            }
        }

        /// <summary>
        /// 表示状態を返す
        /// </summary>
        public bool Visible
        {
            get
            {
                return m_Visible;
            }
            set
            {
                // The flag is stored on the collection only and is not copied to members.
                // LayerStatusChanged is raised on every assignment, even when the value doesn't
                // change.
                this.m_Visible = value;
                this.OnLayerStatusChanged();
            }
        }

        /// <summary>
        /// データの有効無効を示す値
        /// </summary>
        public bool Enabled
        {
            get
            {
                return m_Enabled;
            }
            set
            {
                m_Enabled = value;
            }
        }

        /// <summary>
        /// 始点の形状
        /// </summary>
        public LineEndShapeEnum StartShape
        {
            get
            {
                return m_StartShape;
            }
            set
            {
                // The end-shape settings here and below are copied onto each polyline only when
                // one of the three point-array Add overloads creates it. Changing them later
                // leaves existing members as they were, and Add(PolylineObject) ignores them.
                m_StartShape = value;
            }
        }

        /// <summary>
        /// 終点の形状
        /// </summary>
        public LineEndShapeEnum EndShape
        {
            get
            {
                return m_EndShape;
            }
            set
            {
                m_EndShape = value;
            }
        }

        /// <summary>
        /// 始点の形状サイズ（高さと幅を意味しないので注意）
        /// </summary>
        public SizeF StartSize
        {
            get
            {
                return m_StartSize;
            }
            set
            {
                // GetProperties exports a member's StartSize.Width into the "StartWidth" column
                // and StartSize.Height into "StartHeight", so that column name does not refer to
                // the StartWidth property below.
                m_StartSize = value;
            }
        }

        /// <summary>
        /// 終点の形状サイズ（高さと幅を意味しないので注意）
        /// </summary>
        public SizeF EndSize
        {
            get
            {
                return m_EndSize;
            }
            set
            {
                m_EndSize = value;
            }
        }

        /// <summary>
        /// 始点の形状色
        /// </summary>
        public Color StartColor
        {
            get
            {
                return m_StartColor;
            }
            set
            {
                m_StartColor = value;
            }
        }

        /// <summary>
        /// 終点の形状色
        /// </summary>
        public Color EndColor
        {
            get
            {
                return m_EndColor;
            }
            set
            {
                m_EndColor = value;
            }
        }

        /// <summary>
        /// 始点の形状が塗りつぶし状のかを示す値
        /// </summary>
        public bool StartFill
        {
            get
            {
                return m_StartFill;
            }
            set
            {
                m_StartFill = value;
            }
        }

        /// <summary>
        /// 終点の形状が塗りつぶし状かを示す値
        /// </summary>
        public bool EndFill
        {
            get
            {
                return m_EndFill;
            }
            set
            {
                m_EndFill = value;
            }
        }

        /// <summary>
        /// 始点の形状の枠線の太さ
        /// </summary>
        public float StartWidth
        {
            get
            {
                return m_StartWidth;
            }
            set
            {
                // This is the outline thickness of the start shape, and GetProperties writes it to
                // the "StartLineWidth" column, not to "StartWidth", which holds StartSize.Width.
                m_StartWidth = value;
            }
        }

        /// <summary>
        /// 終点の形状の枠線の太さ
        /// </summary>
        public float EndWidth
        {
            get
            {
                return m_EndWidth;
            }
            set
            {
                m_EndWidth = value;
            }
        }

        /// <summary>
        /// 折れ線変更にもとづくイベント発生を抑止する・しないを制御する値
        /// </summary>
        public bool RestrainChange
        {
            get
            {
                return m_RestrainChange;
            }
            set
            {
                m_RestrainChange = value;
            }
        }

        /// <summary>
        /// 排他リスト
        /// </summary>
        public string[] ExcludedLayers
        {
            get
            {
                return m_ExcludedLayers;
            }
            set
            {
                // Only GetProperties reads this array, and null means nothing is excluded. The
                // array is kept by reference, so later edits to the caller's array change what the
                // next export leaves out.
                m_ExcludedLayers = value;
            }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// BeforeChangeイベントを発生させます。
        /// </summary>
        protected virtual void OnBeforeChange()
        {
            // With no subscribers the delegate is null and nothing happens. The sender is always
            // this collection, even when the change began inside a member polyline.
            if (BeforeChange != null) BeforeChange(this, EventArgs.Empty);
        }

        /// <summary>
        /// Changedイベントを発生させます。
        /// </summary>
        protected virtual void OnChanged()
        {
            // Raised by the Add overloads, the indexers, Remove and the forwarded DataChanged
            // handler after the list or a member has changed.
            if (Changed != null) Changed(this, EventArgs.Empty);
        }

        /// <summary>
        /// LayerStatusChangedイベントを発生させます。
        /// </summary>
        protected virtual void OnLayerStatusChanged()
        {
            // Raised by the Visible setter and by ShowLayer and HideLayer. The Add and Remove
            // methods do not raise it.
            if (LayerStatusChanged != null) LayerStatusChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// 折れ線オブジェクトを追加します。
        /// </summary>
        /// <param name="polyline">折れ線オブジェクト</param>
        public void Add(PolylineObject polyline)
        {
            // BeforeChange fires before the insert, so subscribers can still read the list as it
            // was. A null polyline is stored as well, because the underlying list accepts null.
            OnBeforeChange();
            List.Add(polyline);
            OnChanged();
            if (polyline != null)
            {
                // Listeners are hooked after Changed has been raised, so the events of a newly
                // added polyline are passed on from this point on. Remove unhooks them, but the
                // inherited Clear() does not, so a polyline cleared out of the list still raises
                // this collection's events.
                polyline.BeforeDataChange += BeforeDataChange;
                polyline.DataChanged += DataChanged;
            }
        }

        /// <summary>
        /// 座標点配列、名前、色、太さ、スタイル、レイヤーを指定して折れ線オブジェクトを追加します。
        /// </summary>
        /// <param name="points">座標点配列</param>
        /// <param name="name">名前</param>
        /// <param name="color">色</param>
        /// <param name="width">太さ</param>
        /// <param name="style">スタイル</param>
        /// <param name="layer">レイヤー</param>
        public void Add(PointF[] points ,string name, Color color, float width, DashStyle style, string layer)
        {
            // Color, width, style and layer come from the arguments, while every end-shape setting
            // comes from the collection defaults at this moment. For example, with StartShape set
            // on the collection, each polyline added afterwards starts with that shape.
            PolylineObject polyline = new PolylineObject(points, name, color, width, style, layer);
            polyline.StartShape = m_StartShape;
            polyline.StartSize = m_StartSize;
            polyline.StartColor = m_StartColor;
            polyline.StartFill = m_StartFill;
            polyline.StartWidth = m_StartWidth;
            polyline.EndShape = m_EndShape;
            polyline.EndSize = m_EndSize;
            polyline.EndColor = m_EndColor;
            polyline.EndFill = m_EndFill;
            polyline.EndWidth = m_EndWidth;

            // From here the steps match Add(PolylineObject): BeforeChange, insert, Changed, then
            // hook the polyline's two events.
            OnBeforeChange();
            List.Add(polyline);
            OnChanged();
            if (polyline != null)
            {
                polyline.BeforeDataChange += BeforeDataChange;
                polyline.DataChanged += DataChanged;
            }
        }

        /// <summary>
        /// 座標点配列、名前を指定して折れ線オブジェクトを追加します。
        /// </summary>
        /// <param name="points">座標点配列</param>
        /// <param name="name">名前</param>
        public void Add(PointF[] points, string name)
        {
            // Every visual setting here, line and end shapes alike, comes from the collection
            // defaults, so a collection built with the three-argument constructor gives new
            // polylines an empty layer.
            PolylineObject polyline = new PolylineObject(points, name, m_Color, m_Width, m_Style, m_Layer);
            polyline.StartShape = m_StartShape;
            polyline.StartSize = m_StartSize;
            polyline.StartColor = m_StartColor;
            polyline.StartFill = m_StartFill;
            polyline.StartWidth = m_StartWidth;
            polyline.EndShape = m_EndShape;
            polyline.EndSize = m_EndSize;
            polyline.EndColor = m_EndColor;
            polyline.EndFill = m_EndFill;
            polyline.EndWidth = m_EndWidth;

            OnBeforeChange();
            List.Add(polyline);
            OnChanged();
            if (polyline != null)
            {
                polyline.BeforeDataChange += BeforeDataChange;
                polyline.DataChanged += DataChanged;
            }
        }

        /// <summary>
        /// 座標点配列を指定して折れ線オブジェクトを追加します。
        /// </summary>
        /// <param name="points">座標点配列</param>
        public void Add(PointF[] points)
        {
            // The name is string.Empty, so SearchByName(string.Empty) or this[string.Empty]
            // returns the first polyline added this way.
            PolylineObject polyline = new PolylineObject(points
                , string.Empty, m_Color, m_Width, m_Style, m_Layer);
            polyline.StartShape = m_StartShape;
            polyline.StartSize = m_StartSize;
            polyline.StartColor = m_StartColor;
            polyline.StartFill = m_StartFill;
            polyline.StartWidth = m_StartWidth;
            polyline.EndShape = m_EndShape;
            polyline.EndSize = m_EndSize;
            polyline.EndColor = m_EndColor;
            polyline.EndFill = m_EndFill;
            polyline.EndWidth = m_EndWidth;

            OnBeforeChange();
            List.Add(polyline);
            OnChanged();
            if (polyline != null)
            {
                polyline.BeforeDataChange += BeforeDataChange;
                polyline.DataChanged += DataChanged;
            }
        }

        /// <summary>
        /// 折れ線リストを追加します。
        /// </summary>
        /// <param name="polylines">折れ線リスト</param>
        public void AddPolylines(Polylines polylines)
        {
            // Each item goes through Add, so the caller sees one BeforeChange and Changed pair per
            // item, not one for the whole batch. The polylines are shared, not copied, and stay
            // hooked to the source collection as well, so a later edit to one of them raises
            // events on both collections.
            for (int i = 0; i < polylines.Count; i++)
            {
                PolylineObject polyline = polylines[i];
                Add(polyline);
            }
        }

        /// <summary>
        /// 折れ線リストを追加します。
        /// </summary>
        /// <param name="polylines">折れ線リスト</param>
        public void AddPolylines(List<PolylineObject> polylines)
        {
            // Same per-item path as the Polylines overload. Null entries reach Add and are stored
            // as null slots.
            for (int i = 0; i < polylines.Count; i++)
            {
                PolylineObject polyline = polylines[i];
                Add(polyline);
            }
        }

        /// <summary>
        /// 指定された折れ線オブジェクトを複製し、新しい折れ線として追加登録します。
        /// </summary>
        /// <param name="index">折れ線オブジェクトのインデックス</param>
        /// <param name="x">X方向に移動する距離</param>
        /// <param name="y">Y方向に移動する距離</param>
        public void Copy(int index, float x, float y)
        {
            // The index must lie in 0..Count-1, otherwise InvalidIndexException is thrown. Each
            // point is shifted by the offset, for example (10, 20) with x = 5 and y = -3 becomes
            // (15, 17).
            if (0 <= index && index < Count)
            {
                PolylineObject src = (PolylineObject)List[index];
                PointF[] points = new PointF[src.Points.Length];
                for (int i = 0; i < src.Points.Length; i++)
                {
                    points[i].X = src.Points[i].X + x;
                    points[i].Y = src.Points[i].Y + y;
                }
                // The six-argument constructor takes no Visible or Enabled value, so unlike Clone,
                // the copy does not receive the source's visibility or enabled state.
                PolylineObject polyline = new PolylineObject(points, src.Name, src.Color, src.Width, src.Style, src.Layer);
                polyline.RealWidth = src.RealWidth;
                polyline.Tag = src.Tag;
                polyline.Thickness = src.Thickness;
                polyline.IsFill = src.IsFill;
                polyline.FillColor = src.FillColor;
                polyline.StartShape = src.StartShape;
                polyline.EndShape = src.EndShape;
                polyline.StartSize = src.StartSize;
                polyline.EndSize = src.EndSize;
                polyline.StartColor = src.StartColor;
                polyline.EndColor = src.EndColor;
                polyline.StartFill = src.StartFill;
                polyline.EndFill = src.EndFill;
                polyline.StartWidth = src.StartWidth;
                polyline.EndWidth = src.EndWidth;
                polyline.Locked = src.Locked;
                // Hashtable.Clone makes a shallow copy, so the copy gets its own table while keys
                // and values stay shared with the source.
                polyline.Info = src.Info.Clone();
                Add(polyline);
            }
            else
            {
                // The message and m_ClassName go to the custom exception; the same pair is used by
                // Move and Remove(int).
                throw new InvalidIndexException("ｲﾝﾃﾞｯｸｽが無効です。", m_ClassName);
            }
        }

        /// <summary>
        /// 指定された折れ線オブジェクトを複製し、新しい折れ線として追加登録します。
        /// </summary>
        /// <param name="source">折れ線オブジェクト</param>
        /// <param name="x">X方向に移動する距離</param>
        /// <param name="y">Y方向に移動する距離</param>
        public void Copy(PolylineObject source, float x, float y)
        {
            // The source doesn't have to belong to this collection, and the shifted copy is
            // appended here either way. A zero offset gives a duplicate at the same position.
            PointF[] points = new PointF[source.Points.Length];
            for (int i = 0; i < source.Points.Length; i++)
            {
                points[i].X = source.Points[i].X + x;
                points[i].Y = source.Points[i].Y + y;
            }
            PolylineObject polyline = new PolylineObject(points, source.Name, source.Color, source.Width, source.Style, source.Layer);
            polyline.RealWidth = source.RealWidth;
            polyline.Tag = source.Tag;
            polyline.Thickness = source.Thickness;
            polyline.IsFill = source.IsFill;
            polyline.FillColor = source.FillColor;
            polyline.StartShape = source.StartShape;
            polyline.EndShape = source.EndShape;
            polyline.StartSize = source.StartSize;
            polyline.EndSize = source.EndSize;
            polyline.StartColor = source.StartColor;
            polyline.EndColor = source.EndColor;
            polyline.StartFill = source.StartFill;
            polyline.EndFill = source.EndFill;
            polyline.StartWidth = source.StartWidth;
            polyline.EndWidth = source.EndWidth;
            polyline.Locked = source.Locked;
            polyline.Info = source.Info.Clone();
            Add(polyline);
        }

        /// <summary>
        /// 指定された折れ線オブジェクトを移動します。
        /// </summary>
        /// <param name="index">折れ線オブジェクトのインデックス</param>
        /// <param name="x">X方向に移動する距離</param>
        /// <param name="y">Y方向に移動する距離</param>
        public void Move(int index, float x, float y)
        {
            // Each point is shifted by the same offset, and the index rule is the same as in
            // Copy(int, ...).
            if (0 <= index && index < Count)
            {
                PolylineObject polyline = (PolylineObject)List[index];
                PointF[] points = new PointF[polyline.Points.Length];
                for (int i = 0; i < polyline.Points.Length; i++)
                {
                    points[i].X = polyline.Points[i].X + x;
                    points[i].Y = polyline.Points[i].Y + y;
                }
                // A new array is assigned instead of changing the old one in place, so the
                // polyline's Points setter runs. This method raises none of the collection's own
                // events directly.
                polyline.Points = points;
            }
            else
            {
                throw new InvalidIndexException("ｲﾝﾃﾞｯｸｽが無効です。", m_ClassName);
            }
        }

        /// <summary>
        /// 指定された折れ線オブジェクトを移動します。
        /// </summary>
        /// <param name="polyline">折れ線オブジェクト</param>
        /// <param name="x">X方向に移動する距離</param>
        /// <param name="y">Y方向に移動する距離</param>
        public void Move(PolylineObject polyline, float x, float y)
        {
            // Works on any polyline, whether or not it belongs to this collection, and doesn't
            // check membership.
            PointF[] points = new PointF[polyline.Points.Length];
            for (int i = 0; i < polyline.Points.Length; i++)
            {
                points[i].X = polyline.Points[i].X + x;
                points[i].Y = polyline.Points[i].Y + y;
            }
            polyline.Points = points;
        }

        /// <summary>
        /// 指定された折れ線リストの折れ線オブジェクトを削除します。
        /// </summary>
        /// <param name="polylines">折れ線リスト</param>
        public void RemoveRange(Polylines polylines)
        {
            // Each item goes through Remove(PolylineObject), so items that are not in this
            // collection are skipped without events, and each removed item raises its own
            // BeforeChange and Changed pair.
            for (int i = 0; i < polylines.Count; i++)
            {
                this.Remove(polylines[i]);
            }
        }

        /// <summary>
        /// 指定された折れ線リストの折れ線オブジェクトを削除します。
        /// </summary>
        /// <param name="polylines">折れ線リスト</param>
        public void RemoveRange(List<PolylineObject> polylines)
        {
            // The same per-item removal as the Polylines overload, driven by a generic list.
            for (int i = 0; i < polylines.Count; i++)
            {
                this.Remove(polylines[i]);
            }
        }

        /// <summary>
        /// 指定されたインデックスの折れ線オブジェクトを削除します。
        /// </summary>
        /// <param name="index">インデックス</param>
        public void Remove(int index)
        {
            // The index must lie in 0..Count-1, otherwise InvalidIndexException is thrown before
            // any event fires.
            if (0 <= index && index < Count)
            {
                OnBeforeChange();
                // The handlers are removed before RemoveAt, while the slot still holds the
                // polyline, so later edits to it no longer reach this collection.
                if (this[index] != null)
                {
                    this[index].BeforeDataChange -= BeforeDataChange;
                    this[index].DataChanged -= DataChanged;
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
        /// 指定された折れ線オブジェクトを削除します。
        /// </summary>
        /// <param name="polyline">折れ線オブジェクト</param>
        public void Remove(PolylineObject polyline)
        {
            // Membership is tested with Equals through the inner list. When the polyline is
            // absent, the method returns without raising any event.
            if (List.Contains(polyline))
            {
                OnBeforeChange();
                if (polyline != null)
                {
                    polyline.BeforeDataChange -= BeforeDataChange;
                    polyline.DataChanged -= DataChanged;
                }
                List.Remove(polyline);
                OnChanged();
            }
        }

        /// <summary>
        /// 指定したレイヤーに属する折れ線をすべて削除します。
        /// </summary>
        /// <param name="layer">レイヤー配列</param>
        public void Clear(string[] layer)
        {
            // The loop runs backward so a removal shifts only slots that have already been
            // visited. For example, with [A in L1, B in L2, C in L1] and layers {L1}, i = 2
            // removes C, i = 1 keeps B and i = 0 removes A.
            for (int i = List.Count - 1; 0 <= i; i--)
            {
                PolylineObject polyline = (PolylineObject)List[i];
                for (int j = 0; j < layer.Length; j++)
                {
                    // The layer compare is exact and case-sensitive, unlike ShowLayer, HideLayer,
                    // Lock and UnLock, which compare upper-cased text.
                    if (polyline.Layer == layer[j]) Remove(polyline);
                }
            }
        }

        /// <summary>
        /// 指定された折れ線オブジェクトが含まれているかどうかを判断します。
        /// </summary>
        /// <param name="polyline">折れ線オブジェクト</param>
        /// <returns>含まれている場合はtrue</returns>
        public bool Contains(PolylineObject polyline)
        {
            // Uses Equals through the inner list, so the result is the same as an
            // IndexOf(polyline) result other than -1.
            return List.Contains(polyline);
        }

        /// <summary>
        /// 指定された折れ線オブジェクトが含まれている位置を検索します。
        /// </summary>
        /// <param name="polyline">折れ線オブジェクト</param>
        /// <returns>折れ線が含まれている位置</returns>
        public int IndexOf(PolylineObject polyline)
        {
            // A linear scan that calls Equals on each stored element, returning the first matching
            // position or -1 when nothing matches.
            for (int i = 0; i < Count; i++)
            {
                if (((PolylineObject)List[i]).Equals(polyline)) return i;
            }
            return -1;
        }

        /// <summary>
        /// 保有している折れ線を複製して返します。
        /// </summary>
        /// <returns>複製された折れ線</returns>
        public Polylines Clone()
        {
            // Only the four defaults the constructor takes are carried over, so the clone's
            // end-shape defaults and ExcludedLayers start at their field initial values.
            Polylines polylines = new Polylines(m_Color, m_Width, m_Style, m_Layer);
            for (int i = 0; i < Count; i++)
            {
                PolylineObject src = (PolylineObject)List[i];
                // The eight-argument constructor passes Visible and Enabled as well, which the
                // Copy methods do not.
                PolylineObject dst = new PolylineObject(src.Points, src.Name, src.Color, src.Width, src.Style, src.Layer, src.Visible, src.Enabled);
                dst.RealWidth = src.RealWidth;
                dst.Tag = src.Tag;
                dst.Thickness = src.Thickness;
                dst.IsFill = src.IsFill;
                dst.FillColor = src.FillColor;
                dst.StartShape = src.StartShape;
                dst.EndShape = src.EndShape;
                dst.StartSize = src.StartSize;
                dst.EndSize = src.EndSize;
                dst.StartColor = src.StartColor;
                dst.EndColor = src.EndColor;
                dst.StartFill = src.StartFill;
                dst.EndFill = src.EndFill;
                dst.StartWidth = src.StartWidth;
                dst.EndWidth = src.EndWidth;
                dst.Locked = src.Locked;
                dst.Info = src.Info.Clone();
                // The clone's own Add hooks dst to the clone's handlers, so edits to cloned
                // polylines raise events on the clone only.
                polylines.Add(dst);
            }
            return polylines;
        }

        /// <summary>
        /// 保有する折れ線オブジェクトのうち、指定されたレイヤーに当てはまる最初の折れ線オブジェクトの位置を返す
        /// </summary>
        /// <param name="layer">レイヤー</param>
        /// <returns>見つからない場合は-1</returns>
        public int IndexOf(string layer)
        {
            // Returns the first position whose layer equals the argument exactly, with case
            // counted, or -1 when none does.
            for (int i = 0; i < Count; i++)
            {
                PolylineObject polyline = (PolylineObject)List[i];
                if (polyline.Layer == layer) return i;
            }
            return -1;
        }

        /// <summary>
        /// 保有する折れ線オブジェクトのうち、指定されたレイヤーに当てはまる折れ線オブジェクトが保持している位置を返す
        /// </summary>
        /// <param name="layer">レイヤー</param>
        /// <returns>位置の配列</returns>
        public int[] IndexesOf(string layer)
        {
            // The first pass counts the matches to size the array, and the second fills it in
            // collection order. For [L1, L2, L1] and "L1" the count is 2 and the result is [0, 2].
            // With no matches the array is empty.
            int max = 0;
            for (int i = 0; i < Count; i++)
            {
                PolylineObject polyline = (PolylineObject)List[i];
                if (polyline.Layer == layer) max++;
            }
            int[] indices = new int[max];

            int ii = 0;
            for (int i = 0; i < Count; i++)
            {
                PolylineObject polyline = (PolylineObject)List[i];
                if (polyline.Layer == layer)
                {
                    indices[ii] = i;
                    ii++;
                    // Stops scanning once the last slot is filled. In the example, the second
                    // match makes ii equal 2, and 2 + 1 > 2 ends the loop.
                    if (ii + 1 > max) { break; }
                }
            }

            return indices;
        }

        /// <summary>
        /// 保有する折れ線オブジェクトのうち、指定されたレイヤーに当てはまる折れ線オブジェクトが保持している位置を返す
        /// </summary>
        /// <param name="layers">レイヤー配列</param>
        /// <returns>位置の配列</returns>
        public int[] IndexesOf(string[] layers)
        {
            // The array size is the sum of the per-layer counts from IndexesOf(string), so each
            // layer name costs one full scan before the fill pass.
            int max = 0;
            for (int i = 0; i < layers.Length; i++)
            {
                max += IndexesOf(layers[i]).Length;
            }

            int[] indices = new int[max];
            int ii = 0;
            // Positions come out in collection order, not grouped by layer. For [B, A, B] and
            // layers {A, B}, max is 3 and the result is [0, 1, 2].
            for (int i = 0; i < Count; i++)
            {
                for (int ii2 = 0; ii2 < layers.Length; ii2++)
                {
                    PolylineObject polyline = (PolylineObject)List[i];
                    if (polyline.Layer == layers[ii2])
                    {
                        indices[ii] = i;
                        ii++;
                        if (ii + 1 > max) { break; }
                    }
                }
            }
            return indices;
        }

        /// <summary>
        /// 保有しているすべての折れ線オブジェクトを描画状態にします。
        /// </summary>
        public void ShowLayer()
        {
            // The flag becomes true whenever the collection has at least one polyline, so
            // LayerStatusChanged fires on every call with a non-empty list, even when all members
            // were already visible.
            bool changed = false;

            for (int i = 0; i < Count; i++)
            {
                PolylineObject polyline = (PolylineObject)List[i];
                polyline.Visible = true;
                changed = true;
            }

            //変更イベントを発生
            if (changed) OnLayerStatusChanged();
        }

        /// <summary>
        /// 指定したレイヤーに属している折れ線を描画状態にします。
        /// </summary>
        public void ShowLayer(string layer, bool partialMatch = false)
        {
            bool changed = false;

            if (!partialMatch)
            {
                for (int i = 0; i < Count; i++)
                {
                    PolylineObject polyline = (PolylineObject)List[i];
                    // Both sides are upper-cased, so "road" matches a polyline in layer "ROAD".
                    // LayerStatusChanged fires only when at least one polyline matched.
                    if (polyline.Layer.ToUpper() == layer.ToUpper())
                    {
                        polyline.Visible = true;
                        changed = true;
                    }
                }
            }
            else
            {
                //部分一致可
                for (int i = 0; i < Count; i++)
                {
                    PolylineObject polyline = (PolylineObject)List[i];
                    // Substring match after upper-casing, so "road" matches "ROAD_MAIN" and
                    // "SideRoad". An empty search string matches every layer, because IndexOf of
                    // an empty string returns 0.
                    if (polyline.Layer.ToUpper().IndexOf(layer.ToUpper()) != -1)
                    {
                        polyline.Visible = true;
                        changed = true;
                    }
                }
            }

            //変更イベントを発生
            if (changed) OnLayerStatusChanged();
        }

        /// <summary>
        /// 保有しているすべての折れ線オブジェクトを非描画状態にします。
        /// </summary>
        public void HideLayer()
        {
            // Mirrors ShowLayer(): the event fires whenever the list is non-empty, whatever the
            // earlier visibility was.
            bool changed = false;

            for (int i = 0; i < Count; i++)
            {
                PolylineObject polyline = (PolylineObject)List[i];
                polyline.Visible = false;
                changed = true;
            }

            //変更イベントを発生
            if (changed) OnLayerStatusChanged();
        }

        /// <summary>
        /// 指定したレイヤーに属している折れ線を非描画状態にします。
        /// </summary>
        public void HideLayer(string layer, bool partialMatch = false)
        {
            // Mirrors ShowLayer(layer, partialMatch) with the same exact and substring matching
            // rules, setting Visible to false.
            bool changed = false;

            if (!partialMatch)
            {
                for (int i = 0; i < Count; i++)
                {
                    PolylineObject polyline = (PolylineObject)List[i];
                    if (polyline.Layer.ToUpper() == layer.ToUpper())
                    {
                        polyline.Visible = false;
                        changed = true;
                    }
                }
            }
            else
            {
                //部分一致可
                for (int i = 0; i < Count; i++)
                {
                    PolylineObject polyline = (PolylineObject)List[i];
                    if (polyline.Layer.ToUpper().IndexOf(layer.ToUpper()) != -1)
                    {
                        polyline.Visible = false;
                        changed = true;
                    }
                }
            }

            //変更イベントを発生
            if (changed) OnLayerStatusChanged();
        }

        /// <summary>
        /// 保有しているすべての折れ線オブジェクトの操作有効状態を設定します。
        /// </summary>
        public void SetEnabled(bool enabled)
        {
            // Unlike ShowLayer and HideLayer, this raises no event, so listeners aren't told about
            // changes to the enabled state.
            for (int i = 0; i < Count; i++)
            {
                PolylineObject polyline = (PolylineObject)List[i];
                polyline.Enabled = enabled;
            }
        }

        /// <summary>
        /// 指定したレイヤーに属している折れ線の操作有効状態を設定します。
        /// </summary>
        public void SetEnabled(string layer, bool enabled)
        {
            for (int i = 0; i < Count; i++)
            {
                PolylineObject polyline = (PolylineObject)List[i];
                // An empty layer argument matches every polyline, so SetEnabled(string.Empty, x)
                // behaves like SetEnabled(x). Otherwise the compare ignores case.
                if (layer == string.Empty || polyline.Layer.ToUpper() == layer.ToUpper()) polyline.Enabled = enabled;
            }
        }

        /// <summary>
        /// 保有しているすべての折れ線オブジェクトを選択手続きを禁止します。
        /// </summary>
        public void Lock()
        {
            // Sets Locked on every member and raises no collection event.
            for (int i = 0; i < Count; i++)
            {
                PolylineObject polyline = (PolylineObject)List[i];
                polyline.Locked = true;
            }
        }

        /// <summary>
        /// 指定したレイヤーに属している折れ線オブジェクトを操作選択手続きを禁止します。
        /// </summary>
        public void Lock(string layer)
        {
            for (int i = 0; i < Count; i++)
            {
                PolylineObject polyline = (PolylineObject)List[i];
                // The compare ignores case, so Lock("road") also locks polylines in layer "ROAD".
                if (polyline.Layer.ToUpper() == layer.ToUpper()) polyline.Locked = true;
            }
        }

        /// <summary>
        /// 保有しているすべての折れ線オブジェクトの操作選択手続きを許可します。
        /// </summary>
        public void UnLock()
        {
            // Clears Locked on every member and raises no collection event.
            for (int i = 0; i < Count; i++)
            {
                PolylineObject polyline = (PolylineObject)List[i];
                polyline.Locked = false;
            }
        }

        /// <summary>
        /// 指定したレイヤーに属している折れ線オブジェクトの操作選択手続きを許可します。
        /// </summary>
        public void UnLock(string layer)
        {
            for (int i = 0; i < Count; i++)
            {
                PolylineObject polyline = (PolylineObject)List[i];
                // The same case-insensitive layer match as Lock(string), setting Locked back to
                // false.
                if (polyline.Layer.ToUpper() == layer.ToUpper()) polyline.Locked = false;
            }
        }

        /// <summary>
        /// List&lt;PolylineObject&gt;型に変換します
        /// </summary>
        /// <returns>List&lt;PolylineObject&gt;型</returns>
        public List<PolylineObject> ToList()
        {
            // Returns a new list that holds the same polyline references, so adding to or removing
            // from it leaves this collection unchanged, while edits to the polylines themselves
            // are shared.
            List<PolylineObject> list = new List<PolylineObject>();
            for (int i = 0; i < Count; i++)
            {
                list.Add((PolylineObject)List[i]);
            }
            return list;
        }

        /// <summary>
        /// 名前で検索を行い、最初のインデックスを返します
        /// </summary>
        /// <param name="name">検索する名前</param>
        /// <returns>見つからない場合は-1</returns>
        public int SearchIndexByName(string name)
        {
            // Exact, case-sensitive name match. Only the first position is returned, even when
            // names repeat.
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Name == name) return i;
            }
            return -1;
        }

        /// <summary>
        /// 名前で検索を行い、最初の折れ線オブジェクトを返します
        /// </summary>
        /// <param name="name">検索する名前</param>
        /// <returns>見つからない場合はnull</returns>
        public PolylineObject SearchByName(string name)
        {
            // Gives the same result as the string indexer's getter: the first exact name match, or
            // null.
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Name == name) return this[i];
            }
            return null;
        }

        /// <summary>
        /// レイヤー名で検索を行い、一致するPolylinesを返します
        /// </summary>
        /// <param name="layer">検索するレイヤー</param>
        /// <returns>見つからない場合は空のリスト</returns>
        public Polylines SearchByLayer(string layer)
        {
            // The new collection shares the objects without adding handlers to them; the
            // comparison here is exact and case-sensitive.
            Polylines polylines = new Polylines();
            // Members are kept in collection order.
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Layer == layer) polylines.InnerList.Add(this[i]);
            }
            return polylines;
        }

        /// <summary>
        /// レイヤー名で検索を行い、一致するPolylinesを返します
        /// </summary>
        /// <param name="layers">検索するレイヤー配列</param>
        /// <returns>見つからない場合は空のリスト</returns>
        public Polylines SearchByLayer(string[] layers)
        {
            // Results are grouped in the order of the layers array, not in collection order, and a
            // layer named twice in the array adds its polylines twice. InnerList.AddRange also
            // skips events and hooks.
            Polylines polylines = new Polylines();
            for (int i = 0; i < layers.Length; i++)
            {
                polylines.InnerList.AddRange(SearchByLayer(layers[i]));
            }
            return polylines;
        }

        /// <summary>
        /// 折れ線のプロパティをデータテーブルに変換する
        /// </summary>
        /// <returns>プロパティのデータテーブル</returns>
        public DataTable GetProperties()
        {
            // Builds one row per member whose layer is not in ExcludedLayers, with column types
            // fixed up front. Colors are stored as ARGB ints, so opaque colors come out negative
            // because alpha fills the top byte.
            DataTable layer = new DataTable("Polyline");
            DataColumn column = null;
            try
            {
                column = new DataColumn("Index", typeof(int));
                layer.Columns.Add(column);
                column = new DataColumn("Id", typeof(int));
                layer.Columns.Add(column);
                column = new DataColumn("Name", typeof(string));
                layer.Columns.Add(column);
                column = new DataColumn("Color", typeof(int));
                layer.Columns.Add(column);
                column = new DataColumn("LineWidth", typeof(float));
                layer.Columns.Add(column);
                column = new DataColumn("RealWidth", typeof(float));
                layer.Columns.Add(column);
                column = new DataColumn("LineStyle", typeof(DashStyle));
                layer.Columns.Add(column);
                column = new DataColumn("Layer", typeof(string));
                layer.Columns.Add(column);
                column = new DataColumn("Thickness", typeof(float));
                layer.Columns.Add(column);
                column = new DataColumn("IsFill", typeof(bool));
                layer.Columns.Add(column);
                column = new DataColumn("FillColor", typeof(int));
                layer.Columns.Add(column);
                column = new DataColumn("StartShape", typeof(string));
                layer.Columns.Add(column);
                column = new DataColumn("EndShape", typeof(string));
                layer.Columns.Add(column);
                column = new DataColumn("StartWidth", typeof(float));
                layer.Columns.Add(column);
                column = new DataColumn("EndWidth", typeof(float));
                layer.Columns.Add(column);
                column = new DataColumn("StartHeight", typeof(float));
                layer.Columns.Add(column);
                column = new DataColumn("EndHeight", typeof(float));
                layer.Columns.Add(column);
                column = new DataColumn("StartColor", typeof(int));
                layer.Columns.Add(column);
                column = new DataColumn("EndColor", typeof(int));
                layer.Columns.Add(column);
                column = new DataColumn("StartFill", typeof(bool));
                layer.Columns.Add(column);
                column = new DataColumn("EndFill", typeof(bool));
                layer.Columns.Add(column);
                column = new DataColumn("StartLineWidth", typeof(float));
                layer.Columns.Add(column);
                column = new DataColumn("EndLineWidth", typeof(float));
                layer.Columns.Add(column);
                column = new DataColumn("Tag", typeof(string));
                layer.Columns.Add(column);
                column = new DataColumn("Locked", typeof(bool));
                layer.Columns.Add(column);

                for (int i = 0; i < Count; i++)
                {
                    PolylineObject polyline = this[i];
                    // HighLight is cleared on every member before the exclusion test, so excluded
                    // polylines lose their highlight too, and calling this export changes the
                    // drawing state.
                    bool exclude = false;

                    //ハイライトを解除する
                    if (polyline.HighLight) polyline.HighLight = false;

                    //排他リストに含まれていないかどうかを調査する
                    if (m_ExcludedLayers != null)
                    {
                        // The exclusion compare is exact and case-sensitive, and the first
                        // matching entry ends the inner loop.
                        for (int j = 0; j < m_ExcludedLayers.Length; j++)
                        {
                            if (polyline.Layer == m_ExcludedLayers[j])
                            {
                                exclude = true;
                                break;
                            }
                        }
                    }

                    //排他リストに含まれていない場合格納する
                    if (!exclude)
                    {
                        //プロパティを格納する
                        DataRow row = layer.NewRow();
                        // Index is the position in this collection, not the row number, so
                        // exclusions leave gaps. With three polylines and the middle one excluded,
                        // the rows carry Index 0 and 2, which still line up with GetPoints and
                        // GetInfo.
                        row["Index"] = i;
                        row["Id"] = polyline.Id;
                        row["Name"] = polyline.Name;
                        row["Color"] = polyline.Color.ToArgb();
                        row["LineWidth"] = polyline.Width;
                        row["RealWidth"] = polyline.RealWidth;
                        row["LineStyle"] = polyline.Style;
                        row["Layer"] = polyline.Layer;
                        row["Tag"] = polyline.Tag;
                        row["Thickness"] = polyline.Thickness;
                        row["IsFill"] = polyline.IsFill;
                        row["FillColor"] = polyline.FillColor.ToArgb();
                        // Shapes are stored as enum names, while LineStyle keeps the DashStyle
                        // value itself in a column typed DashStyle.
                        row["StartShape"] = polyline.StartShape.ToString();
                        row["EndShape"] = polyline.EndShape.ToString();
                        row["StartWidth"] = polyline.StartSize.Width;
                        row["EndWidth"] = polyline.EndSize.Width;
                        row["StartHeight"] = polyline.StartSize.Height;
                        row["EndHeight"] = polyline.EndSize.Height;
                        row["StartColor"] = polyline.StartColor.ToArgb();
                        row["EndColor"] = polyline.EndColor.ToArgb();
                        row["StartFill"] = polyline.StartFill;
                        row["EndFill"] = polyline.EndFill;
                        row["StartLineWidth"] = polyline.StartWidth;
                        row["EndLineWidth"] = polyline.EndWidth;
                        row["Locked"] = polyline.Locked;
                        layer.Rows.Add(row);
                    }
                }

                return layer;
            }
            catch (Exception e)
            {
                // Any failure while building the table is rethrown as ConvertDataTableException,
                // which carries the original message and the class name.
                throw new ConvertDataTableException(e.Message, m_ClassName);
            }
            finally
            {
                if (column != null) column.Dispose();
            }
        }

        /// <summary>
        /// 折れ線の座標点をデータテーブルに変換する
        /// </summary> 
        /// <returns>座標点のデータテーブル</returns>
        public DataTable GetPoints()
        {
            // Writes one row per point, keyed by the polyline's collection position and the
            // point's position in its array. For example, polyline 0 with three points gives rows
            // (0,0), (0,1) and (0,2). ExcludedLayers is not applied here.
            DataTable points = new DataTable("PolylinePoints");
            DataColumn column = null;
            try
            {
                column = new DataColumn("Index", typeof(int));
                points.Columns.Add(column);
                column = new DataColumn("PointIndex", typeof(int));
                points.Columns.Add(column);
                column = new DataColumn("X", typeof(float));
                points.Columns.Add(column);
                column = new DataColumn("Y", typeof(float));
                points.Columns.Add(column);

                //ラインの数だけ
                for (int i = 0; i < Count; i++)
                {
                    //ポイントの数だけ
                    PointF[] array = this[i].Points;
                    // A polyline with an empty point array adds no rows, so its Index is absent
                    // from this table.
                    for (int j = 0; j < array.Length; j++)
                    {
                        //座標点を格納する
                        DataRow row = points.NewRow();
                        row["Index"] = i;
                        row["PointIndex"] = j;
                        row["X"] = array[j].X;
                        row["Y"] = array[j].Y;
                        points.Rows.Add(row);
                    }
                }

                return points;
            }
            catch (Exception e)
            {
                throw new ConvertDataTableException(e.Message, m_ClassName);
            }
            finally
            {
                if (column != null) column.Dispose();
            }
        }


        /// <summary>
        /// 折れ線の付加情報をデータテーブルに変換する
        /// </summary> 
        /// <returns>付加情報のデータテーブル</returns>
        public DataTable GetInfo()
        {
            // Writes one row per Info entry with untyped Key and Value columns, keyed by the same
            // collection position used by the other two tables.
            DataTable info = new DataTable("PolylineInfo");
            DataColumn column = null;
            try
            {
                column = new DataColumn("Index", typeof(int));
                info.Columns.Add(column);
                column = new DataColumn("Key", typeof(object));
                info.Columns.Add(column);
                column = new DataColumn("Value", typeof(object));
                info.Columns.Add(column);

                //ラインの数だけ
                for (int i = 0; i < Count; i++)
                {
                    //インフォの数だけ
                    Hashtable items = this[i].Info;
                    // Hashtable enumeration order is unspecified, so the order of rows within one
                    // polyline should not be relied on.
                    foreach (DictionaryEntry item in items)
                    {
                        //付加情報を格納する
                        DataRow row = info.NewRow();
                        row["Index"] = i;
                        row["Key"] = item.Key;
                        row["Value"] = item.Value;
                        info.Rows.Add(row);
                    }
                }

                return info;
            }
            catch (Exception e)
            {
                throw new ConvertDataTableException(e.Message, m_ClassName);
            }
            finally
            {
                if (column != null) column.Dispose();
            }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 新しいインスタンスを初期化します。
        /// </summary>
        public Polylines()
        {
        }

        /// <summary>
        /// 色、太さ、スタイル、レイヤーを指定して新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="color">色</param>
        /// <param name="width">太さ</param>
        /// <param name="style">スタイル</param>
        /// <param name="layer">レイヤー</param>
        public Polylines(Color color, float width, DashStyle style, string layer)
        {
            // The end-shape defaults keep their field initial values. Only the four defaults that
            // Add(points) and Add(points, name) apply are set here.
            m_Color = color;
            m_Width = width;
            m_Style = style;
            m_Layer = layer;
        }

        /// <summary>
        /// 色、太さ、スタイルを指定して新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="color">色</param>
        /// <param name="width">太さ</param>
        /// <param name="style">スタイル</param>
        public Polylines(Color color, float width, DashStyle style)
        {
            // Layer stays string.Empty, so polylines added through the point-array overloads
            // without a layer argument get an empty layer.
            m_Color = color;
            m_Width = width;
            m_Style = style;
        }

        #endregion

        #region イベントハンドラ
        /// <summary>
        /// データ変更前イベントハンドラ
        /// </summary>
        private void BeforeDataChange(object sender, EventArgs e)
        {
            // Raises the collection's BeforeChange with this collection as sender, so subscribers
            // cannot tell from the arguments which polyline is about to change.
            this.OnBeforeChange();
        }

        /// <summary>
        /// データ変更後イベントハンドラ
        /// </summary>
        private void DataChanged(object sender, EventArgs e)
        {
            // Raises Changed the same way, with the polyline's own sender and arguments dropped.
            this.OnChanged();
        }
        #endregion
    }
}
