/*
 * Keeps an ordered set of polygon shapes and relays their edits as collection-wide change events.
 * Every insert, replace and remove raises BeforeChange and then Changed around the list edit, and
 * each stored shape's BeforeDataChange and DataChanged events are wired to handlers that raise the
 * same two events, so a listener hears both membership changes and edits inside any member. The
 * collection also carries default line, fill and cross-line settings that the shorter Add
 * overloads stamp onto each new shape. The rest is layer-based batch operations (show, hide,
 * enable, lock, delete), lookups by name, tag, layer, Info entry or geometry, and export of the
 * shapes to DataTables.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Data;
using System.Linq;

namespace SYRALIO
{
    /// <summary>
    /// ＣｏｌｌｅｃｔｉｏｎＢａｓｅから派生させた、PolygonObjectのコレクションです。
    /// </summary>
    public class Polygons : CollectionBase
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
        /// Passed as the source name to InvalidIndexException and ConvertDataTableException, and
        /// exposed through ClassName.
        /// </summary>
        private const string m_ClassName = "Polygons";              //クラス名

        /// <summary>
        /// These three line settings are the defaults used by Add(points, name) and Add(points);
        /// the longer Add overloads take the line settings from their arguments instead.
        /// </summary>
        private Color m_Color = Color.Black;                        //線色
        private float m_Width = 1.0f;                               //線幅
        private DashStyle m_Style = DashStyle.Solid;                //線スタイル
        /// <summary>
        /// Stays empty unless the four-argument constructor or the Layer setter assigns it; shapes
        /// built by the short Add overloads get this layer.
        /// </summary>
        private string m_Layer = string.Empty;                      //レイヤー名

        /// <summary>
        /// Fill defaults are copied onto new shapes by every Add overload except the one that takes
        /// isFill and fillColor as arguments.
        /// </summary>
        private bool m_IsFill = false;                              //塗りつぶしの有無
        private Color m_FillColor = Color.Black;                    //塗りつぶしカラー

        /// <summary>
        /// The four cross-line settings are copied onto each shape built by any Add overload that
        /// takes points; shapes passed in ready-made keep their own values.
        /// </summary>
        private bool m_ShowCrossLine = false;                       //中心座標線の表示状態
        private Color m_CrossColor = Color.Black;                   //中心座標線の描画色
        private float m_CrossWidth = 1.0f;                          //中心座標線の幅
        /// <summary>
        /// DashDotDot holds only until the Style or CrossStyle setter runs, because the Style
        /// setter overwrites this field too.
        /// </summary>
        private DashStyle m_CrossStyle = DashStyle.DashDotDot;      //中心座標線のスタイル

        /// <summary>
        /// Collection-level flag only; the shapes' own Visible values are changed separately by
        /// ShowLayer and HideLayer.
        /// </summary>
        private bool m_Visible = true;                              //図形全体の表示状態
        /// <summary>
        /// Setting this flag raises no event and leaves each shape's Enabled untouched; SetEnabled
        /// is what changes the shapes.
        /// </summary>
        private bool m_Enabled = true;                              //図形全体の使用状態

        /// <summary>
        /// Null means GetProperties skips no layer; GetPoints and GetInfo never read this list.
        /// </summary>
        private string[] m_ExcludedLayers = null;                   //データテーブルの生成除外レイヤー

        /// <summary>
        /// 既定値のインスタンスを初期化します。
        /// </summary>
        public Polygons()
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
        public Polygons(Color color, float width, DashStyle style, string layer)
        {

            // The fields are written directly, so the cross-line fields keep their defaults
            // (black, width 1, DashDotDot) instead of following these values as the Color, Width
            // and Style setters would make them.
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
        public Polygons(Color color, float width, DashStyle style)
        {
            // The layer is left empty, so shapes built by the short Add overloads belong to an
            // empty layer name until Layer is set.
            m_Color = color;
            m_Width = width;
            m_Style = style;
        }

        #region プロパティ（Property）の定義

        /// <summary>
        /// 指定したインデックスの多角形を取得、または設定します。
        /// </summary>
        public PolygonObject this[int index]
        {
            get
            {
                // Reading an entry raises no event; a null entry comes back as null from the cast.
                return (PolygonObject)this.List[index];
            }
            // The replaced shape's BeforeDataChange and DataChanged handlers move to the new value,
            // so edits made later to that shape reach this collection's events.
            set
            {
                // BeforeChange fires while the old shape is still stored and still subscribed, so
                // listeners can read the state before the swap.
                this.OnBeforeChange();
                if (this.List[index] != null)
                {
                    this[index].BeforeDataChange -= BeforeDataChange;
                    this[index].DataChanged -= DataChanged;
                }
                // Replacing with null is allowed; the slot then holds null and nothing is
                // subscribed for it.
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
        /// 指定した名前の多角形を取得、または設定します。
        /// </summary>
        public PolygonObject this[string name]
        {
            get
            {

                // Names are compared with ==, an exact case-sensitive match, and the first match
                // in list order wins; with shapes named "A" at positions 1 and 3 the getter
                // returns the one at 1.
                for (int i = 0; i < this.Count; i++)
                {

                    if (this[i].Name == name) return this[i];

                }

                return null;

            }
            set
            {

                // Every shape with the given name is replaced, not only the first; with two
                // matches at 1 and 3, both slots end up holding value.
                for (int i = 0; i < this.Count; i++)
                {

                    if (this[i].Name == name)
                    {
                        // Each replacement raises this outer pair of events around the pair that
                        // the int indexer raises itself, so a listener receives BeforeChange twice
                        // and Changed twice per matching shape.
                        this.OnBeforeChange();
                        this[i] = value;
                        this.OnChanged();
                    }

                }

            }
        }

        /// <summary>
        /// クラス名を取得します。
        /// </summary>
        public string ClassName
        {
            get
            {
                // Always the same constant, whatever the instance.
                return m_ClassName;
            }
        }

        /// <summary>
        /// 図形の線色を取得、または設定します。
        /// </summary>
        public Color Color
        {
            get
            {
                return m_Color;
            }
            set
            {
                // Setting the line color also overwrites the cross color; to get a different cross
                // color, set CrossColor after Color, because setting Color afterwards resets it.
                m_Color = value;
                m_CrossColor = value;
            }
        }

        /// <summary>
        /// 図形の線幅を取得、または設定します。
        /// </summary>
        public float Width
        {
            get
            {
                return m_Width;
            }
            set
            {
                // The cross-line width follows too; for example Width = 2 then CrossWidth = 0.5
                // leaves a 0.5 cross width, while the reverse order leaves 2.
                m_Width = value;
                m_CrossWidth = value;
            }
        }

        /// <summary>
        /// 図形の線スタイルを取得、または設定します。
        /// </summary>
        public DashStyle Style
        {
            get
            {
                return m_Style;
            }
            set
            {
                // The cross style follows the line style as well, which replaces the DashDotDot
                // default the first time Style is set.
                m_Style = value;
                m_CrossStyle = value;
            }
        }

        /// <summary>
        /// 図形の所属レイヤー名を取得、または設定します。
        /// </summary>
        public string Layer
        {
            get
            {
                return m_Layer;
            }
            set
            {
                // Existing shapes keep their layer; only shapes added later through Add(points,
                // name) or Add(points) pick this value up.
                m_Layer = value;
            }
        }

        /// <summary>
        /// コレクション全体の表示状態を取得、または設定します。（デフォルトはTrue）
        /// </summary>
        public bool Visible
        {
            get
            {
                return m_Visible;
            }
            set
            {
                // The event fires on every assignment, even when the value is unchanged, and no
                // shape's own Visible is modified here.
                m_Visible = value;
                this.OnLayerStatusChanged();
            }
        }

        /// <summary>
        /// コレクション全体の使用状態を取得、または設定します。（デフォルトはTrue）
        /// </summary>
        public bool Enabled
        {
            get
            {
                return m_Enabled;
            }
            set
            {
                // No event is raised for this flag, unlike Visible.
                m_Enabled = value;
            }
        }

        /// <summary>
        /// 図形の塗りつぶしの有無を取得、または設定します。
        /// </summary>
        public bool IsFill
        {
            get
            {
                return m_IsFill;
            }
            set
            {
                // Affects only shapes added afterwards by the Add overloads that read the
                // collection's fill defaults.
                m_IsFill = value;
            }
        }

        /// <summary>
        /// 図形の塗りつぶしカラーを取得、または設定します。
        /// </summary>
        public Color FillColor
        {
            get
            {
                return m_FillColor;
            }
            set
            {
                // Like IsFill, this changes no shape already in the collection.
                m_FillColor = value;
            }
        }

        /// <summary>
        /// 図形の中心座標線の表示状態を取得、または設定します。
        /// </summary>
        public bool ShowCrossLine
        {
            get
            {
                return m_ShowCrossLine;
            }
            set
            {
                // Copied onto shapes at creation only; toggling this later does not show or hide
                // cross lines on existing shapes.
                m_ShowCrossLine = value;
            }
        }

        /// <summary>
        /// 図形の中心座標線の描画色を取得、または設定します。
        /// </summary>
        public Color CrossColor
        {
            get
            {
                return m_CrossColor;
            }
            set
            {
                // Only future shapes receive this color, and a later Color assignment overwrites
                // it.
                m_CrossColor = value;
            }
        }

        /// <summary>
        /// 図形の中心座標線の幅を取得、または設定します。
        /// </summary>
        public float CrossWidth
        {
            get
            {
                return m_CrossWidth;
            }
            set
            {
                // A later Width assignment overwrites this value.
                m_CrossWidth = value;
            }
        }

        /// <summary>
        /// 図形の中心座標線のスタイルを取得、または設定します。
        /// </summary>
        public DashStyle CrossStyle
        {
            get
            {
                return m_CrossStyle;
            }
            set
            {
                // A later Style assignment overwrites this value.
                m_CrossStyle = value;
            }
        }

        /// <summary>
        /// データテーブルの生成に除外するレイヤー名を取得、または設定します。
        /// </summary>
        public string[] ExcludedLayers
        {
            get
            {
                return m_ExcludedLayers;
            }
            set
            {
                // The array is kept by reference, so later edits to the caller's array change
                // which layers GetProperties skips without another assignment.
                m_ExcludedLayers = value;
            }
        }

        #endregion プロパティ（Property）の定義

        #region メソッド（Method）の定義

        /// <summary>
        /// 値の変更前に起こるイベントを発生させます。
        /// </summary>
        protected virtual void OnBeforeChange()
        {
            // The sender is always the collection, even when the change began in a member shape,
            // and the null check skips raising when nobody listens.
            if (BeforeChange != null) BeforeChange(this, EventArgs.Empty);
        }

        /// <summary>
        /// 値の変更後に起こるイベントを発生させます。
        /// </summary>
        protected virtual void OnChanged()
        {
            // Same pattern as OnBeforeChange; derived classes can override to react before or
            // instead of listeners.
            if (Changed != null) Changed(this, EventArgs.Empty);
        }

        /// <summary>
        /// レイヤーの状態の変更時に起こるイベントを発生させます。
        /// </summary>
        protected virtual void OnLayerStatusChanged()
        {
            // Raised by the Visible setter and by ShowLayer or HideLayer when at least one shape
            // was touched.
            if (LayerStatusChanged != null) LayerStatusChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// コレクションに指定した多角形を追加します。
        /// </summary>
        /// <param name="polygon">多角形</param>
        public void Add(PolygonObject polygon)
        {
            // Order is BeforeChange, insert, Changed, then subscribe; so a Changed handler already
            // sees the shape in the list, but edits that handler makes to the shape are not yet
            // relayed.
            this.OnBeforeChange();
            this.List.Add(polygon);
            this.OnChanged();

            // A null entry is stored as is, with no subscription, and is skipped by Remove's
            // unsubscribe step.
            if (polygon != null)
            {
                polygon.BeforeDataChange += BeforeDataChange;
                polygon.DataChanged += DataChanged;
            }
        }

        /// <summary>
        /// コレクションにパラメータを指定して多角形を追加します。
        /// </summary>
        /// <param name="points">多角形の配列</param>
        /// <param name="name">多角形の識別名</param>
        /// <param name="color">多角形の線色</param>
        /// <param name="width">多角形の線幅</param>
        /// <param name="style">多角形の線スタイル</param>
        /// <param name="isFill">多角形の内部塗りつぶしの有無</param>
        /// <param name="fillColor">多角形の内部塗りつぶし色</param>
        /// <param name="layer">多角形の所属レイヤー名</param>
        public void Add(System.Drawing.PointF[] points, string name, Color color, float width, DashStyle style, bool isFill, Color fillColor, string layer)
        {

            // This overload takes fill settings from its arguments and only the cross-line
            // settings from the collection.
            PolygonObject polygon = new PolygonObject(points, name, color, width, style, isFill, fillColor, layer);
            polygon.ShowCrossLine = m_ShowCrossLine;
            polygon.CrossColor = m_CrossColor;
            polygon.CrossWidth = m_CrossWidth;
            polygon.CrossStyle = m_CrossStyle;

            this.OnBeforeChange();
            this.List.Add(polygon);
            this.OnChanged();

            if (polygon != null)
            {
                polygon.BeforeDataChange += BeforeDataChange;
                polygon.DataChanged += DataChanged;
            }

        }

        /// <summary>
        /// コレクションにパラメータを指定して多角形を追加します。
        /// </summary>
        /// <param name="points">多角形の配列</param>
        /// <param name="name">多角形の識別名</param>
        /// <param name="color">多角形の線色</param>
        /// <param name="width">多角形の線幅</param>
        /// <param name="style">多角形の線スタイル</param>
        /// <param name="layer">多角形の所属レイヤー名</param>
        public void Add(System.Drawing.PointF[] points, string name, Color color, float width, DashStyle style, string layer)
        {

            // Fill and cross-line settings both come from the collection; line settings and layer
            // come from the arguments.
            PolygonObject polygon = new PolygonObject(points, name, color, width, style, layer);
            polygon.IsFill = m_IsFill;
            polygon.FillColor = m_FillColor;
            polygon.ShowCrossLine = m_ShowCrossLine;
            polygon.CrossColor = m_CrossColor;
            polygon.CrossWidth = m_CrossWidth;
            polygon.CrossStyle = m_CrossStyle;

            this.OnBeforeChange();
            this.List.Add(polygon);
            this.OnChanged();

            if (polygon != null)
            {
                polygon.BeforeDataChange += BeforeDataChange;
                polygon.DataChanged += DataChanged;
            }

        }

        /// <summary>
        /// コレクションにパラメータを指定して多角形を追加します。
        /// </summary>
        /// <param name="points">多角形の配列</param>
        /// <param name="name">多角形の識別名</param>
        public void Add(System.Drawing.PointF[] points, string name)
        {

            // Every style setting and the layer come from the collection, so only the points and
            // the name vary per shape.
            PolygonObject polygon = new PolygonObject(points, name, m_Color, m_Width, m_Style, m_Layer);
            polygon.IsFill = m_IsFill;
            polygon.FillColor = m_FillColor;
            polygon.ShowCrossLine = m_ShowCrossLine;
            polygon.CrossColor = m_CrossColor;
            polygon.CrossWidth = m_CrossWidth;
            polygon.CrossStyle = m_CrossStyle;

            this.OnBeforeChange();
            this.List.Add(polygon);
            this.OnChanged();

            if (polygon != null)
            {
                polygon.BeforeDataChange += BeforeDataChange;
                polygon.DataChanged += DataChanged;
            }

        }

        /// <summary>
        /// コレクションにパラメータを指定して多角形を追加します。
        /// </summary>
        /// <param name="points">多角形の配列</param>
        public void Add(System.Drawing.PointF[] points)
        {

            // The shape gets an empty name, so the name-based lookups can tell such shapes apart
            // only by position.
            PolygonObject polygon = new PolygonObject(points, string.Empty, m_Color, m_Width, m_Style, m_Layer);
            polygon.IsFill = m_IsFill;
            polygon.FillColor = m_FillColor;
            polygon.ShowCrossLine = m_ShowCrossLine;
            polygon.CrossColor = m_CrossColor;
            polygon.CrossWidth = m_CrossWidth;
            polygon.CrossStyle = m_CrossStyle;

            this.OnBeforeChange();
            this.List.Add(polygon);
            this.OnChanged();

            if (polygon != null)
            {
                polygon.BeforeDataChange += BeforeDataChange;
                polygon.DataChanged += DataChanged;
            }

        }

        /// <summary>
        /// 指定したＰｏｌｙｇｏｎｓコレクション内の全ての多角形を追加します。
        /// </summary>
        /// <param name="polygons">追加したい多角形</param>
        public void AddPolygons(Polygons polygons)
        {
            // The same shape references are added, not copies; a shape then belongs to both
            // collections, and its edits raise events in each. Each shape raises its own
            // BeforeChange and Changed pair, so adding three shapes gives three pairs.
            for (int i = 0; i < polygons.Count; i++)
            {
                PolygonObject polygon = polygons[i];
                this.Add(polygon);
            }
        }

        /// <summary>
        /// 指定したＰｏｌｙｇｏｎＯｂｊｅｃｔコレクション内の全ての多角形を追加します。
        /// </summary>
        /// <param name="polygons">追加したい多角形</param>
        public void AddPolygons(List<PolygonObject> polygons)
        {
            // Same as the Polygons overload: references are shared and events fire once per added
            // shape.
            for (int i = 0; i < polygons.Count; i++)
            {
                PolygonObject polygon = polygons[i];
                this.Add(polygon);
            }
        }

        /// <summary>
        /// 指定したインデックスの多角形のコピーを指定した距離分だけ平行移動させて、コレクションに追加します。
        /// </summary>
        /// <param name="index">コレクションのインデックス</param>
        /// <param name="x">Ｘ方向の移動（距離）</param>
        /// <param name="y">Ｙ方向の移動（距離）</param>
        public void Copy(int index, float x, float y)
        {

            // Valid indexes run from 0 to Count - 1; with Count 4, index -1 or 4 throws
            // InvalidIndexException instead of an out-of-range error.
            if (0 <= index && index < this.Count)
            {
                PolygonObject source = (PolygonObject)this.List[index];

                // Each vertex is shifted by the offsets; a vertex at (1, 2) copied with x = 3 and
                // y = -1 lands at (4, 1).
                PointF[] points = new PointF[source.Points.Length];

                for (int p = 0; p < source.Points.Length; p++)
                {
                    points[p].X = source.Points[p].X + x;
                    points[p].Y = source.Points[p].Y + y;
                }

                // The copy keeps the source's name, so name lookups that return the first match in
                // list order keep finding the source ahead of the appended copy.
                PolygonObject target = new PolygonObject(points, source.Name, source.Color, source.Width, source.Style, source.Layer);
                target.Tag = source.Tag;
                target.Locked = source.Locked;
                target.IsFill = source.IsFill;
                target.FillColor = source.FillColor;
                target.ShowCrossLine = source.ShowCrossLine;
                target.CrossColor = source.CrossColor;
                target.CrossWidth = source.CrossWidth;
                target.CrossStyle = source.CrossStyle;
                // Hashtable.Clone is shallow: the copy has its own table, so adding or removing
                // keys does not affect the source, but object values inside are shared.
                target.Info = source.Info.Clone();
                // Adding through Add raises the collection events and subscribes the copy; the
                // copy always goes to the end.
                this.Add(target);

            }
            else
            {
                throw new InvalidIndexException("ｲﾝﾃﾞｯｸｽが無効です。", m_ClassName);
            }

        }

        /// <summary>
        /// 指定した多角形のコピーを指定した距離分だけ平行移動させて、コレクションに追加します。
        /// </summary>
        /// <param name="source">追加元となる多角形</param>
        /// <param name="x">Ｘ方向の移動（距離）</param>
        /// <param name="y">Ｙ方向の移動（距離）</param>
        public void Copy(PolygonObject source, float x, float y)
        {

            // The source need not belong to this collection, so a shape from another collection
            // can be copied in; a null source fails on the Points access.
            PointF[] points = new PointF[source.Points.Length];

            for (int p = 0; p < source.Points.Length; p++)
            {
                points[p].X = source.Points[p].X + x;
                points[p].Y = source.Points[p].Y + y;
            }

            PolygonObject target = new PolygonObject(points, source.Name, source.Color, source.Width, source.Style, source.Layer);
            target.Tag = source.Tag;
            target.Locked = source.Locked;
            target.IsFill = source.IsFill;
            target.FillColor = source.FillColor;
            target.ShowCrossLine = source.ShowCrossLine;
            target.CrossColor = source.CrossColor;
            target.CrossWidth = source.CrossWidth;
            target.CrossStyle = source.CrossStyle;
            target.Info = source.Info.Clone();
            this.Add(target);

        }

        /// <summary>
        /// 指定したインデックスの多角形を指定した距離分だけ平行移動させます。
        /// </summary>
        /// <param name="index">コレクションのインデックス</param>
        /// <param name="x">Ｘ方向の移動（距離）</param>
        /// <param name="y">Ｙ方向の移動（距離）</param>
        public void Move(int index, float x, float y)
        {

            // Same index rule as Copy: outside 0 to Count - 1 throws InvalidIndexException.
            if (0 <= index && index < this.Count)
            {

                PolygonObject polygon = (PolygonObject)this.List[index];

                // A new array is built and assigned instead of editing the existing one in place,
                // so the Points setter receives the moved coordinates.
                PointF[] points = new PointF[polygon.Points.Length];

                for (int p = 0; p < polygon.Points.Length; p++)
                {
                    points[p].X = polygon.Points[p].X + x;
                    points[p].Y = polygon.Points[p].Y + y;
                }

                polygon.Points = points;
                // SetSide is called only after the moved points are assigned; this method raises
                // no collection event of its own.
                polygon.SetSide();

            }
            else
            {
                throw new InvalidIndexException("ｲﾝﾃﾞｯｸｽが無効です。", m_ClassName);
            }

        }

        /// <summary>
        /// 指定した多角形を指定した距離分だけ平行移動させます。
        /// </summary>
        /// <param name="polygon">多角形</param>
        /// <param name="x">Ｘ方向の移動（距離）</param>
        /// <param name="y">Ｙ方向の移動（距離）</param>
        public void Move(PolygonObject polygon, float x, float y)
        {

            // Works on any shape, in this collection or not, with no index check.
            PointF[] points = new PointF[polygon.Points.Length];

            for (int p = 0; p < polygon.Points.Length; p++)
            {
                points[p].X = polygon.Points[p].X + x;
                points[p].Y = polygon.Points[p].Y + y;
            }

            polygon.Points = points;
            polygon.SetSide();

        }

        /// <summary>
        /// 多角形を回転移動させます。
        /// </summary>
        /// <param name="center">回転中心</param>
        /// <param name="angle">回転の角度</param>
        public void Rotate(PointF center, float angle)
        {

            // A zero angle returns early; otherwise every shape turns about the same center, so
            // the whole set rotates as one rigid group.
            if (angle == 0.0f) return;

            for (int i = 0; i < this.Count; i++)
            {
                this[i].Rotate(center, angle);
            }

        }

        /// <summary>
        /// コレクションから、指定したＰｏｌｙｇｏｎｓコレクション内の全ての多角形を削除します。
        /// </summary>
        /// <param name="polygons">削除したい多角形</param>
        public void RemoveRange(Polygons polygons)
        {

            // Each shape goes through Remove, so each raises its own event pair, and shapes not
            // present in this collection are skipped silently.
            for (int i = 0; i < polygons.Count; i++)
            {
                this.Remove(polygons[i]);
            }

        }

        /// <summary>
        /// コレクションから、指定したＰｏｌｙｇｏｎＯｂｊｅｃｔコレクション内の全ての多角形を削除します。
        /// </summary>
        /// <param name="polygons">削除したい多角形</param>
        public void RemoveRange(List<PolygonObject> polygons)
        {

            // Same behaviour as the Polygons overload.
            for (int i = 0; i < polygons.Count; i++)
            {
                this.Remove(polygons[i]);
            }

        }

        /// <summary>
        /// 指定したインデックスの多角形を削除します。
        /// </summary>
        /// <param name="index">インデックス</param>
        public void Remove(int index)
        {

            if (0 <= index && index < this.Count)
            {
                this.OnBeforeChange();
                // The entry is read through the indexer getter, which raises no events, before
                // unsubscribing it.
                if (this[index] != null)
                {
                    this[index].BeforeDataChange -= BeforeDataChange;
                    this[index].DataChanged -= DataChanged;
                }
                // Later entries shift down one place, so indexes held by callers for shapes after
                // this one become stale.
                this.List.RemoveAt(index);
                this.OnChanged();
            }
            else
            {
                throw new InvalidIndexException("ｲﾝﾃﾞｯｸｽが無効です。", m_ClassName);
            }

        }

        /// <summary>
        /// 指定した多角形を削除します。
        /// </summary>
        /// <param name="polygon">多角形</param>
        public void Remove(PolygonObject polygon)
        {

            // Removing a shape that is not in the collection does nothing and raises no events.
            // A removed shape is unsubscribed from this collection's handlers.
            if (this.List.Contains(polygon))
            {
                this.OnBeforeChange();
                if (polygon != null)
                {
                    polygon.BeforeDataChange -= BeforeDataChange;
                    polygon.DataChanged -= DataChanged;
                }
                this.List.Remove(polygon);
                this.OnChanged();
            }

        }

        /// <summary>
        /// 指定したレイヤーの全ての多角形をコレクションから削除します。
        /// </summary>
        /// <param name="layer">レイヤー名のリスト</param>
        public void Clear(string[] layer)
        {

            // Walking from the end means a removal only shifts entries already visited; with Count
            // 3, removing index 2 leaves indexes 0 and 1 where they were.
            for (int i = this.List.Count - 1; 0 <= i; i--)
            {

                PolygonObject polygon = (PolygonObject)this.List[i];

                for (int j = 0; j < layer.Length; j++)
                {
                    // Layer names match exactly and case-sensitively; if a name appears twice in
                    // the array, the second Remove finds nothing and does nothing.
                    if (polygon.Layer == layer[j]) this.Remove(polygon);
                }

            }

        }

        /// <summary>
        /// 指定した多角形がコレクション内にあるかどうかを判断します。
        /// </summary>
        /// <param name="polygon">多角形</param>
        /// <returns>指定した多角形がコレクション内にある場合はtrue、それ以外の場合はfalse。</returns>
        public bool Contains(PolygonObject polygon)
        {
            // Membership is decided by the stored items' Equals, so an object equal to but not
            // identical with a member can count as present.
            return this.List.Contains(polygon);
        }

        /// <summary>
        /// 指定した多角形がコレクション内に含まれている場合には、
        /// コレクション全体を対象とする、最初に出現する位置の、０から始まるインデックスを返します。
        /// </summary>
        /// <param name="polygon">多角形</param>
        /// <returns>見つかった場合はコレクション全体を対象とする、最初に出現する位置の、０から始まるインデックス。
        /// 見つからなかった場合は-1。</returns>
        public int IndexOf(PolygonObject polygon)
        {

            for (int i = 0; i < this.Count; i++)
            {

                // Returns the first position whose item's Equals accepts the argument, or -1 after
                // a full scan.
                if (((PolygonObject)this.List[i]).Equals(polygon)) return i;

            }

            return -1;

        }

        /// <summary>
        /// コレクションの複製です。
        /// </summary>
        /// <returns>複製したコレクション</returns>
        public Polygons Clone()
        {

            // The constructor copies line settings and layer; the lines after it overwrite the
            // cross fields, so the clone's cross settings match the source rather than following
            // its line settings.
            Polygons clone = new Polygons(m_Color, m_Width, m_Style, m_Layer);
            clone.m_IsFill = m_IsFill;
            clone.m_FillColor = m_FillColor;
            clone.m_ShowCrossLine = m_ShowCrossLine;
            clone.m_CrossColor = m_CrossColor;
            clone.m_CrossWidth = m_CrossWidth;
            clone.m_CrossStyle = m_CrossStyle;
            clone.m_Visible = m_Visible;
            clone.m_Enabled = m_Enabled;
            // The array reference is shared, not copied, so editing the array's elements affects
            // both collections.
            clone.m_ExcludedLayers = m_ExcludedLayers;

            for (int i = 0; i < this.Count; i++)
            {

                PolygonObject original = (PolygonObject)this.List[i];

                // Each shape is rebuilt as a new object that also carries Visible and Enabled, so
                // edits to the clone's shapes do not reach this collection and the reverse.
                PolygonObject polygon = new PolygonObject(
                    original.Points,
                    original.Name,
                    original.Color,
                    original.Width,
                    original.Style,
                    original.Layer,
                    original.Visible,
                    original.Enabled);
                polygon.Tag = original.Tag;
                polygon.Locked = original.Locked;
                polygon.IsFill = original.IsFill;
                polygon.FillColor = original.FillColor;
                polygon.ShowCrossLine = original.ShowCrossLine;
                polygon.CrossColor = original.CrossColor;
                polygon.CrossWidth = original.CrossWidth;
                polygon.CrossStyle = original.CrossStyle;
                // As in Copy, the Info table is a shallow copy.
                polygon.Info = original.Info.Clone();
                // The clone's shapes are subscribed to the clone only; listeners attached to this
                // collection's events are not carried over.
                clone.Add(polygon);

            }

            return clone;

        }

        /// <summary>
        /// 指定したレイヤーの図形がコレクション内に含まれている場合には、
        /// コレクション全体を対象とする、最初に出現する位置の、０から始まるインデックスを返します。
        /// </summary>
        /// <param name="layer">レイヤー名</param>
        /// <returns>見つかった場合はコレクション全体を対象とする、最初に出現する位置の、０から始まるインデックス。
        /// 見つからなかった場合は-1。</returns>
        public int IndexOf(string layer)
        {

            for (int i = 0; i < this.Count; i++)
            {

                PolygonObject polygon = (PolygonObject)this.List[i];

                // Exact, case-sensitive layer match; returns -1 when no shape has the layer.
                if (polygon.Layer == layer) return i;

            }

            return -1;

        }

        /// <summary>
        /// 指定したレイヤーの図形がコレクション内に含まれている場合には、
        /// コレクション全体を対象とする、０から始まるインデックスの配列を返します。
        /// </summary>
        /// <param name="layer">レイヤー名</param>
        /// <returns>見つかった図形のインデックスの配列。見つからなかった場合は空の配列。</returns>
        public int[] IndexesOf(string layer)
        {

            // The first pass counts matches so the result array is sized exactly; no matches gives
            // an empty array, not null.
            int length = 0;

            for (int i = 0; i < this.Count; i++)
            {

                PolygonObject polygon = (PolygonObject)this.List[i];

                if (polygon.Layer == layer) length++;

            }

            int[] index = new int[length];
            int cnt = 0;

            for (int i = 0; i < this.Count; i++)
            {

                PolygonObject polygon = (PolygonObject)this.List[i];

                if (polygon.Layer == layer)
                {
                    index[cnt] = i;
                    cnt++;
                    // Stops scanning once the array is full; with length 2, the second match sets
                    // cnt to 2, 3 > 2 holds, and the loop ends there.
                    if (cnt + 1 > length)
                    {
                        break;
                    }
                }

            }

            return index;

        }

        /// <summary>
        /// 指定したレイヤーの図形がコレクション内に含まれている場合には、
        /// コレクション全体を対象とする、０から始まるインデックスの配列を返します。
        /// </summary>
        /// <param name="layers">検索したいレイヤー名のリスト</param>
        /// <returns>見つかった図形のインデックスの配列。見つからなかった場合は空の配列。</returns>
        public int[] IndexesOf(string[] layers)
        {

            int length = 0;

            for (int i = 0; i < layers.Length; i++)
            {
                // The size is the sum of per-layer counts, so a layer listed twice counts its
                // shapes twice; the second loop then also adds those indexes twice, for example
                // layers {"A","A"} and one A shape at 5 give {5, 5}.
                length += this.IndexesOf(layers[i]).Length;
            }

            int[] index = new int[length];
            int cnt = 0;

            // Indexes come out in collection order, not in the order of the layer list.
            for (int i = 0; i < this.Count; i++)
            {
                PolygonObject polygon = (PolygonObject)this.List[i];

                for (int j = 0; j < layers.Length; j++)
                {
                    if (polygon.Layer == layers[j])
                    {
                        index[cnt] = i;
                        cnt++;
                        // This break leaves only the inner loop over layer names; the outer loop
                        // still runs to the end of the collection.
                        if (cnt + 1 > length)
                        {
                            break;
                        }
                    }
                }

            }

            return index;

        }

        /// <summary>
        /// コレクション内の全ての図形を表示します。
        /// </summary>
        public void ShowLayer()
        {

            // Every shape is made visible whatever its current state; the flag is set as soon as
            // one shape exists, so an empty collection raises no event.
            bool showLayer = false;

            for (int i = 0; i < this.Count; i++)
            {
                PolygonObject polygon = (PolygonObject)this.List[i];
                polygon.Visible = true;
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

            if (!partialMatch)
            {
                for (int i = 0; i < this.Count; i++)
                {
                    PolygonObject polygon = (PolygonObject)this.List[i];

                    // ToUpper on both sides gives a case-insensitive match, so "wall" matches a
                    // shape whose layer is "Wall".
                    if (polygon.Layer.ToUpper() == layer.ToUpper())
                    {
                        polygon.Visible = true;
                        showLayer = true;
                    }
                }
            }
            else
            {
                for (int i = 0; i < this.Count; i++)
                {
                    PolygonObject polygon = (PolygonObject)this.List[i];

                    // Partial mode is a substring test on the uppercased names; "wall" matches
                    // "EXT_WALL".
                    if (polygon.Layer.ToUpper().IndexOf(layer.ToUpper()) != -1)
                    {
                        polygon.Visible = true;
                        showLayer = true;
                    }
                }
            }

            // The layer event fires once after all changes, and only if at least one shape
            // matched.
            if (showLayer) this.OnLayerStatusChanged();

        }

        /// <summary>
        /// コレクション内の全ての図形を非表示にします。
        /// </summary>
        public void HideLayer()
        {

            // Mirrors ShowLayer(): all shapes are hidden, and an empty collection raises no event.
            bool hideLayer = false;

            for (int i = 0; i < this.Count; i++)
            {
                PolygonObject polygon = (PolygonObject)this.List[i];
                polygon.Visible = false;
                hideLayer = true;
            }

            if (hideLayer) this.OnLayerStatusChanged();

        }

        /// <summary>
        /// コレクション内の指定したレイヤーの図形を非表示にします。
        /// </summary>
        /// <param name="layer">レイヤー名</param>
        /// <param name="partialMatch">部分一致で検索する場合はtrue</param>
        public void HideLayer(string layer, bool partialMatch = false)
        {

            bool hideLayer = false;

            if (!partialMatch)
            {
                for (int i = 0; i < this.Count; i++)
                {
                    PolygonObject polygon = (PolygonObject)this.List[i];

                    // Exact mode here is case-insensitive, the same as in ShowLayer.
                    if (polygon.Layer.ToUpper() == layer.ToUpper())
                    {
                        polygon.Visible = false;
                        hideLayer = true;
                    }
                }
            }
            else
            {
                for (int i = 0; i < this.Count; i++)
                {
                    PolygonObject polygon = (PolygonObject)this.List[i];

                    // Partial mode uses the same uppercased substring test as ShowLayer.
                    if (polygon.Layer.ToUpper().IndexOf(layer.ToUpper()) != -1)
                    {
                        polygon.Visible = false;
                        hideLayer = true;
                    }
                }
            }

            // One event after all shapes are hidden, only if any matched.
            if (hideLayer) this.OnLayerStatusChanged();

        }

        /// <summary>
        /// コレクション内の全ての図形の使用状態を設定します。
        /// </summary>
        /// <param name="enabled">使用状態</param>
        public void SetEnabled(bool enabled)
        {
            // No event is raised when shapes are enabled or disabled.
            for (int i = 0; i < this.Count; i++)
            {
                PolygonObject polygon = (PolygonObject)this.List[i];
                polygon.Enabled = enabled;
            }
        }

        /// <summary>
        /// コレクション内の指定したレイヤーの図形の使用状態を設定します。
        /// </summary>
        /// <param name="layer">レイヤー名</param>
        /// <param name="enabled">使用状態</param>
        /// <param name="partialMatch">部分一致で検索する場合はtrue</param>
        public void SetEnabled(string layer, bool enabled, bool partialMatch = false)
        {

            if (!partialMatch)
            {
                for (int i = 0; i < this.Count; i++)
                {
                    PolygonObject polygon = (PolygonObject)this.List[i];

                    // In exact mode an empty layer name applies the state to every shape;
                    // otherwise the match is case-insensitive.
                    if (layer == string.Empty || polygon.Layer.ToUpper() == layer.ToUpper()) polygon.Enabled = enabled;
                }
            }
            else
            {
                for (int i = 0; i < this.Count; i++)
                {
                    PolygonObject polygon = (PolygonObject)this.List[i];

                    // Partial mode has no special case for an empty name and uses the uppercased
                    // substring test.
                    if (polygon.Layer.ToUpper().IndexOf(layer.ToUpper()) != -1) polygon.Enabled = enabled;
                }
            }

        }

        /// <summary>
        /// コレクション内の全ての図形を固定状態にします。
        /// </summary>
        public void Lock()
        {
            // Locking raises no collection event.
            for (int i = 0; i < this.Count; i++)
            {
                PolygonObject polygon = (PolygonObject)this.List[i];
                polygon.Locked = true;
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
                PolygonObject polygon = (PolygonObject)this.List[i];
                // The layer match is case-insensitive, unlike the SearchBy methods, which compare
                // layers exactly.
                if (polygon.Layer.ToUpper() == layer.ToUpper()) polygon.Locked = true;
            }
        }

        /// <summary>
        /// コレクション内の全ての図形を解除状態にします。
        /// </summary>
        public void UnLock()
        {
            for (int i = 0; i < this.Count; i++)
            {
                PolygonObject polygon = (PolygonObject)this.List[i];
                // Unlocking raises no event either.
                polygon.Locked = false;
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
                PolygonObject polygon = (PolygonObject)this.List[i];
                // Case-insensitive match, as in Lock(string).
                if (polygon.Layer.ToUpper() == layer.ToUpper()) polygon.Locked = false;
            }
        }

        /// <summary>
        /// コレクションをリストに変換します。
        /// </summary>
        /// <returns>多角形のリスト</returns>
        public List<PolygonObject> ToList()
        {

            // The list holds the same shape references; adding or removing entries in it does not
            // change this collection, but editing a shape does.
            List<PolygonObject> List = new List<PolygonObject>();

            for (int i = 0; i < this.Count; i++)
            {
                List.Add((PolygonObject)this.List[i]);
            }

            return List;

        }

        /// <summary>
        /// 指定したレイヤーと名前の多角形が含まれている場合には、
        /// コレクション全体を対象とする、最初に出現するインデックスを返します。
        /// </summary>
        /// <param name="layer">レイヤー名のリスト</param>
        /// <param name="name">名前</param>
        /// <returns>見つかった場合はコレクション全体を対象とする、最初に出現する位置の、０から始まるインデックス。
        /// 見つからなかった場合は-1。</returns>
        public int SearchIndexByName(string[] layer, string name)
        {
            // The collection is the outer loop, so the earliest position wins whatever the order
            // of the layer list; layer and name both match exactly.
            for (int i = 0; i < this.Count; i++)
            {
                for (int j = 0; j < layer.Length; j++)
                {
                    if (this[i].Layer == layer[j])
                    {
                        if (this[i].Name == name) return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// 指定したレイヤーと名前の多角形が含まれている場合には、
        /// コレクション全体を対象とする、最初に出現する多角形を返します。
        /// </summary>
        /// <param name="layer">レイヤー名のリスト</param>
        /// <param name="name">名前</param>
        /// <returns>見つかった場合はPolygonObject、見つからなかった場合はnull。</returns>
        public PolygonObject SearchByName(string[] layer, string name)
        {

            for (int i = 0; i < this.Count; i++)
            {
                for (int j = 0; j < layer.Length; j++)
                {
                    if (this[i].Layer == layer[j])
                    {
                        // Same search as SearchIndexByName(string[], string), returning the shape
                        // instead of its position.
                        if (this[i].Name == name) return this[i];
                    }
                }
            }

            return null;

        }

        /// <summary>
        /// 指定した名前の多角形が含まれている場合には、
        /// コレクション全体を対象とする、最初に出現するインデックスを返します。
        /// </summary>
        /// <param name="name">名前</param>
        /// <returns>見つかった場合はコレクション全体を対象とする、最初に出現する位置の、０から始まるインデックス。
        /// 見つからなかった場合は-1。</returns>
        public int SearchIndexByName(string name)
        {

            for (int i = 0; i < this.Count; i++)
            {
                // Exact, case-sensitive name match; -1 when absent.
                if (this[i].Name == name) return i;
            }

            return -1;

        }

        /// <summary>
        /// 指定したレイヤーと一致するもののみそのまま残したコレクションを作成して返します。
        /// </summary>
        /// <param name="layer">レイヤー名</param>
        /// <returns>図形のコレクション</returns>
        public Polygons SearchByLayer(string layer)
        {

            // The result holds the same PolygonObject references as this collection, not copies,
            // without adding handlers to them, so editing a returned shape raises Changed on this
            // collection only.
            Polygons result = new Polygons();

            for (int i = 0; i < this.Count; i++)
            {

                // The layer is compared exactly and case-sensitively.
                if (this[i].Layer == layer) result.InnerList.Add(this[i]);

            }

            return result;

        }

        /// <summary>
        /// 指定したレイヤーと一致するもののみそのまま残したコレクションを作成して返します。
        /// </summary>
        /// <param name="layers">レイヤー名リスト</param>
        /// <returns>図形のコレクション</returns>
        public Polygons SearchByLayer(string[] layers)
        {

            Polygons result = new Polygons();

            for (int i = 0; i < layers.Length; i++)
            {
                // Results are grouped by the order of the layer list: layers {"B","A"} put every B
                // shape before every A shape, and a layer listed twice yields its shapes twice.
                result.InnerList.AddRange(this.SearchByLayer(layers[i]));
            }

            return result;

        }

        /// <summary>
        /// 指定した名前と一致する図形そのままの参照を返します。
        /// </summary>
        /// <param name="name">名前</param>
        /// <returns>見つかった場合はPolygonObject、見つからなかった場合はnull。</returns>
        public PolygonObject SearchByName(string name)
        {

            for (int i = 0; i < this.Count; i++)
            {
                // Returns the first shape with the name, the same one the string indexer's getter
                // returns.
                if (this[i].Name == name) return this[i];
            }

            return null;

        }

        /// <summary>
        /// 指定したタグと一致する図形の参照を返します。
        /// </summary>
        /// <param name="tag">タグ</param>
        /// <returns>見つかった場合はPolygonObject、見つからなかった場合はnull。</returns>
        public PolygonObject SearchByTag(string tag)
        {

            for (int i = 0; i < this.Count; i++)
            {
                // The first shape whose Tag compares equal with == is returned.
                if (this[i].Tag == tag) return this[i];
            }

            return null;

        }

        /// <summary>
        /// 指定したハッシュテーブルの情報と一致する図形の参照を返します。
        /// </summary>
        /// <param name="key">キー値</param>
        /// <param name="value">バリュー値</param>
        /// <returns>見つかった場合はPolygonObject、見つからなかった場合はnull。</returns>
        public PolygonObject SearchByInfo(string key, string value)
        {

            for (int i = 0; i < this.Count; i++)
            {
                // The ContainsKey check skips shapes without the key; the stored value is compared
                // through ToString, so an integer 5 matches the text "5".
                if (this[i].Info.ContainsKey(key))
                {
                    if (this[i].Info[key].ToString() == value) return this[i];
                }
            }

            return null;

        }

        /// <summary>
        /// 指定したレイヤーと一致する指定したハッシュテーブルの情報と一致する図形の参照を返します。
        /// </summary>
        /// <param name="layer">レイヤー名リスト</param>
        /// <param name="key">キー値</param>
        /// <param name="value">バリュー値</param>
        /// <returns>見つかった場合はPolygonObject、見つからなかった場合はnull。</returns>
        public PolygonObject SearchByInfo(string[] layer, string key, string value)
        {

            for (int i = 0; i < this.Count; i++)
            {

                for (int j = 0; j < layer.Length; j++)
                {

                    // Both the layer and the key must match before the value is compared, again
                    // through ToString.
                    if (this[i].Layer == layer[j] && this[i].Info.ContainsKey(key))
                    {
                        if (this[i].Info[key].ToString() == value) return this[i];
                    }

                }

            }

            return null;

        }

        /// <summary>
        /// 指定した線分上またはそのロングライン上にある図形のコレクションを返します。
        /// </summary>
        /// <param name="layer">レイヤー名リスト</param>
        /// <param name="line">線分</param>
        /// <returns>図形のコレクション</returns>
        public Polygons SearchOnLine(string[] layer, LineObject line)
        {
            Polygons result = new Polygons();

            for (int i = 0; i < this.Count; i++)
            {
                // Layer membership uses Enumerable.Contains on the array, an exact comparison.
                if (layer.Contains(this[i].Layer))
                {
                    // Matching shapes are added to InnerList as references, with no events and no
                    // subscriptions on the result.
                    if (this[i].IsDuplicate(line)) result.InnerList.Add(this[i]);
                }
            }

            return result;

        }

        /// <summary>
        /// 指定したレイヤーと一致する図形の参照を返します。
        /// </summary>
        /// <param name="layer">レイヤー名</param>
        /// <param name="point">座標</param>
        /// <returns>見つかった場合はPolygonObject、見つからなかった場合はnull。</returns>
        public PolygonObject SearchByLeftBottom(string[] layer, PointF point)
        {

            for (int i = 0; i < this.Count; i++)
            {

                for (int j = 0; j < layer.Length; j++)
                {

                    if (this[i].Layer == layer[j])
                    {
                        // Equals on PointF is exact float equality with no tolerance, so 10.0 and
                        // 10.0001 do not match, unlike the 0.1 tolerance in SearchByGravityCenter.
                        if (this[i].LeftBottom.Equals(point)) return this[i];
                    }

                }

            }

            return null;

        }

        /// <summary>
        /// 指定したレイヤーと一致する図形の参照を返します。
        /// </summary>
        /// <param name="layer">レイヤー名</param>
        /// <param name="point">座標</param>
        /// <returns>見つかった場合はPolygonObject、見つからなかった場合はnull。</returns>
        public PolygonObject SearchByLeftTop(string[] layer, PointF point)
        {

            for (int i = 0; i < this.Count; i++)
            {

                for (int j = 0; j < layer.Length; j++)
                {

                    if (this[i].Layer == layer[j])
                    {
                        // Same exact-coordinate rule as SearchByLeftBottom, applied to the
                        // top-left corner.
                        if (this[i].LeftTop.Equals(point)) return this[i];
                    }

                }

            }

            return null;

        }

        /// <summary>
        /// 指定したレイヤーと一致する図形の参照を返します。
        /// </summary>
        /// <param name="layer">レイヤー名</param>
        /// <param name="point">座標</param>
        /// <returns>見つかった場合はPolygonObject、見つからなかった場合はnull。</returns>
        public PolygonObject SearchByRightBottom(string[] layer, PointF point)
        {

            for (int i = 0; i < this.Count; i++)
            {

                for (int j = 0; j < layer.Length; j++)
                {

                    if (this[i].Layer == layer[j])
                    {
                        // Exact-coordinate match on the bottom-right corner.
                        if (this[i].RightBottom.Equals(point)) return this[i];
                    }

                }

            }

            return null;

        }

        /// <summary>
        /// 指定したレイヤーと一致する図形の参照を返します。
        /// </summary>
        /// <param name="layer">レイヤー名</param>
        /// <param name="point">座標</param>
        /// <returns>見つかった場合はPolygonObject、見つからなかった場合はnull。</returns>
        public PolygonObject SearchByRightTop(string[] layer, PointF point)
        {

            for (int i = 0; i < this.Count; i++)
            {

                for (int j = 0; j < layer.Length; j++)
                {

                    if (this[i].Layer == layer[j])
                    {
                        // Exact-coordinate match on the top-right corner.
                        if (this[i].RightTop.Equals(point)) return this[i];
                    }

                }

            }

            return null;

        }

        /// <summary>
        /// 指定したレイヤーと一致する図形の参照を返します。
        /// </summary>
        /// <param name="layer">レイヤー名</param>
        /// <param name="point">座標</param>
        /// <returns>見つかった場合はPolygonObject、見つからなかった場合はnull。</returns>
        public PolygonObject SearchByGravityCenter(string[] layer, PointF point)
        {

            for (int i = 0; i < this.Count; i++)
            {

                if (layer.Contains(this[i].Layer))
                {

                    float distance = DrawingPanel.GetDistanceFromPtoP(this[i].GravityCenter, point);
                    // A distance under 0.1 counts as a hit: 0.05 matches, 0.1 does not; the first
                    // shape in list order within range wins, not the nearest.
                    if (distance < 0.1f) return this[i];

                }

            }

            return null;

        }

        /// <summary>
        /// 指定したレイヤーと一致する図形の参照を返します。
        /// </summary>
        /// <param name="layer">レイヤー名</param>
        /// <param name="point">座標</param>
        /// <returns>見つかった場合はPolygonObject、見つからなかった場合はnull。</returns>
        public PolygonObject SearchByCenter(string[] layer, PointF point)
        {

            for (int i = 0; i < this.Count; i++)
            {

                if (layer.Contains(this[i].Layer))
                {

                    float distance = DrawingPanel.GetDistanceFromPtoP(this[i].Center, point);
                    // The same 0.1 tolerance and first-hit rule, measured from Center instead of
                    // GravityCenter.
                    if (distance < 0.1f) return this[i];

                }

            }

            return null;
        }

        /// <summary>
        /// 指定したレイヤーと一致する図形の参照を返します。
        /// </summary>
        /// <param name="layer">レイヤー名</param>
        /// <param name="point">座標</param>
        /// <returns>見つかった場合はPolygonObject、見つからなかった場合はnull。</returns>
        public PolygonObject SearchByBottomSide(string[] layer, PointF point, bool includeVertex)
        {

            for (int i = 0; i < this.Count; i++)
            {

                for (int j = 0; j < layer.Length; j++)
                {

                    if (this[i].Layer == layer[j])
                    {
                        // includeVertex is passed to the side's own Contains test; the first shape
                        // in list order whose bottom side accepts the point is returned.
                        if (this[i].Bottom.Contains(point, includeVertex)) return this[i];
                    }

                }

            }

            return null;

        }

        /// <summary>
        /// 指定したレイヤーと一致する図形の参照を返します。
        /// </summary>
        /// <param name="layer">レイヤー名</param>
        /// <param name="point">座標</param>
        /// <returns>見つかった場合はPolygonObject、見つからなかった場合はnull。</returns>
        public PolygonObject SearchByTopSide(string[] layer, PointF point, bool includeVertex)
        {

            for (int i = 0; i < this.Count; i++)
            {

                for (int j = 0; j < layer.Length; j++)
                {

                    if (this[i].Layer == layer[j])
                    {
                        // Same as the bottom-side search, using the top side.
                        if (this[i].Top.Contains(point, includeVertex)) return this[i];
                    }

                }

            }

            return null;

        }

        /// <summary>
        /// 指定したレイヤーと一致する図形の参照を返します。
        /// </summary>
        /// <param name="layer">レイヤー名</param>
        /// <param name="point">座標</param>
        /// <returns>見つかった場合はPolygonObject、見つからなかった場合はnull。</returns>
        public PolygonObject SearchByLeftSide(string[] layer, PointF point, bool includeVertex)
        {

            for (int i = 0; i < this.Count; i++)
            {

                for (int j = 0; j < layer.Length; j++)
                {

                    if (this[i].Layer == layer[j])
                    {
                        // Same search, using the left side.
                        if (this[i].Left.Contains(point, includeVertex)) return this[i];
                    }

                }

            }

            return null;

        }

        /// <summary>
        /// 指定したレイヤーと一致する図形の参照を返します。
        /// </summary>
        /// <param name="layer">レイヤー名</param>
        /// <param name="point">座標</param>
        /// <returns>見つかった場合はPolygonObject、見つからなかった場合はnull。</returns>
        public PolygonObject SearchByRightSide(string[] layer, PointF point, bool includeVertex)
        {

            for (int i = 0; i < this.Count; i++)
            {

                for (int j = 0; j < layer.Length; j++)
                {

                    if (this[i].Layer == layer[j])
                    {
                        // Same search, using the right side.
                        if (this[i].Right.Contains(point, includeVertex)) return this[i];
                    }

                }

            }

            return null;

        }

        /// <summary>
        /// 指定したポイントがアウトライン上にある多角形のコレクションを返します。
        /// </summary>
        /// <param name="layer">レイヤーリスト</param>
        /// <param name="point">ポイント</param>
        /// <returns>多角形のコレクション</returns>
        public List<PolygonObject> GetOnOutlinePolygons(string[] layer, PointF point, bool includeVertex)
        {

            List<PolygonObject> result = new List<PolygonObject>();

            for (int i = 0; i < this.Count; i++)
            {

                for (int j = 0; j < layer.Length; j++)
                {

                    if (this[i].Layer == layer[j])
                    {

                        PolygonObject current = this[i];

                        // Sides are tested in order, and the loop breaks at the first side
                        // containing the point, so each shape is tested at most once per matching
                        // layer entry.
                        for (int k = 0; k < current.Side.Length; k++)
                        {
                            LineObject currentSide = current.Side[k];

                            if (currentSide.Contains(point, includeVertex))
                            {
                                // This guard keeps a shape from being added twice when its layer
                                // appears more than once in the array.
                                if (!result.Contains(current)) result.Add(current);
                                break;
                            }

                        }

                    }

                }

            }

            return result;

        }

        /// <summary>
        /// 指定した座標から最も近い多角形を返します。
        /// </summary>
        /// <param name="layer">レイヤーリスト</param>
        /// <param name="point">ポイント</param>
        /// <returns>見つかった場合はPolygonObject、見つからなかった場合はnull。</returns>
        public PolygonObject GetNearPolygon(string[] layer, PointF point)
        {

            PolygonObject result = null;
            // Starting at float.MaxValue lets the first side examined set the result; if no shape
            // is in the layers, null is returned.
            float distanceMin = float.MaxValue;

            for (int i = 0; i < this.Count; i++)
            {

                for (int j = 0; j < layer.Length; j++)
                {

                    if (this[i].Layer == layer[j])
                    {

                        PolygonObject current = this[i];

                        for (int k = 0; k < current.Side.Length; k++)
                        {
                            LineObject currentSide = current.Side[k];

                            float distance = DrawingPanel.GetDistanceFromPtoL(point, currentSide);

                            // Strict less-than keeps the earlier shape on ties, so of two shapes
                            // with equally near sides, the one earlier in the list wins.
                            if (distance < distanceMin)
                            {
                                distanceMin = distance;
                                result = current;
                            }

                        }

                    }

                }

            }

            return result;

        }

        /// <summary>
        /// 指定した座標から最も近い多角形の辺（線分）を返します。
        /// </summary>
        /// <param name="layer">レイヤーリスト</param>
        /// <param name="point">ポイント</param>
        /// <returns>見つかった場合はLineObject、見つからなかった場合はnull。</returns>
        public LineObject GetNearSide(string[] layer, PointF point)
        {

            LineObject result = null;
            float distanceMin = float.MaxValue;

            for (int i = 0; i < this.Count; i++)
            {

                for (int j = 0; j < layer.Length; j++)
                {

                    if (this[i].Layer == layer[j])
                    {

                        PolygonObject current = this[i];

                        for (int k = 0; k < current.Side.Length; k++)
                        {
                            LineObject currentSide = current.Side[k];

                            float distance = DrawingPanel.GetDistanceFromPtoL(point, currentSide);

                            // Same tie rule as GetNearPolygon, but the side itself is returned,
                            // not its shape.
                            if (distance < distanceMin)
                            {
                                distanceMin = distance;
                                result = currentSide;
                            }

                        }

                    }

                }

            }

            return result;

        }

        /// <summary>
        /// コレクション内の図形をデータテーブルに変換します。
        /// </summary>
        /// <returns>データテーブル</returns>
        public DataTable GetProperties()
        {
            // The table is named "Polygon", with one row per shape whose layer is not excluded.
            DataTable table = new DataTable("Polygon");
            DataColumn dataColumn = null;

            try
            {
                //コラムの追加
                dataColumn = new DataColumn("Index", typeof(System.Int32));
                table.Columns.Add(dataColumn);
                dataColumn = new DataColumn("Id", typeof(System.Int32));
                table.Columns.Add(dataColumn);
                dataColumn = new DataColumn("Name", typeof(System.String));
                table.Columns.Add(dataColumn);
                dataColumn = new DataColumn("Color", typeof(System.Int32));
                table.Columns.Add(dataColumn);
                dataColumn = new DataColumn("LineWidth", typeof(System.Single));
                table.Columns.Add(dataColumn);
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
                dataColumn = new DataColumn("CrossColor", typeof(System.Int32));
                table.Columns.Add(dataColumn);
                dataColumn = new DataColumn("CrossWidth", typeof(System.Single));
                table.Columns.Add(dataColumn);
                dataColumn = new DataColumn("CrossStyle", typeof(System.Drawing.Drawing2D.DashStyle));
                table.Columns.Add(dataColumn);
                dataColumn = new DataColumn("Locked", typeof(System.Boolean));
                table.Columns.Add(dataColumn);

                for (int i = 0; i < this.Count; i++)
                {

                    PolygonObject polygon = this[i];

                    // Every shape loses its highlight here, including shapes on excluded layers,
                    // so building the table changes what is drawn.
                    if (polygon.HighLight) polygon.HighLight = false;

                    bool isExistLayer = false;

                    // Layer names are compared exactly with the excluded list; the inner loop
                    // stops at the first hit.
                    if (m_ExcludedLayers != null)
                    {
                        for (int layer = 0; layer < m_ExcludedLayers.Length; layer++)
                        {
                            if (polygon.Layer == m_ExcludedLayers[layer])
                            {
                                isExistLayer = true;
                                break;
                            }
                        }
                    }


                    if (!isExistLayer)
                    {
                        DataRow dr = table.NewRow();
                        // Index is the position in this collection, so excluded shapes leave gaps;
                        // excluding the shape at 1 gives rows with Index 0 and 2, which still line
                        // up with GetPoints and GetInfo.
                        dr["Index"] = i;
                        dr["Id"] = polygon.Id;
                        dr["Name"] = polygon.Name;
                        // Colors are stored as ARGB integers; Color.FromArgb turns them back into
                        // colors.
                        dr["Color"] = polygon.Color.ToArgb();
                        dr["LineWidth"] = polygon.Width;
                        dr["LineStyle"] = polygon.Style;
                        dr["Layer"] = polygon.Layer;
                        dr["Tag"] = polygon.Tag;
                        dr["IsFill"] = polygon.IsFill;
                        dr["FillColor"] = polygon.FillColor.ToArgb();
                        dr["ShowCrossLine"] = polygon.ShowCrossLine;
                        dr["CrossColor"] = polygon.CrossColor.ToArgb();
                        dr["CrossWidth"] = polygon.CrossWidth;
                        dr["CrossStyle"] = polygon.CrossStyle;
                        dr["Locked"] = polygon.Locked;
                        table.Rows.Add(dr);
                    }

                }

                return table;

            }

            catch (Exception ex)
            {
                // Any failure is rethrown as ConvertDataTableException carrying only the message
                // and class name, so the original exception type is not passed on.
                throw new ConvertDataTableException(ex.Message, m_ClassName);
            }

            finally
            {
                if (dataColumn != null) dataColumn.Dispose();
            }
        }

        /// <summary>
        /// コレクション内の図形の座標をデータテーブルに変換します。
        /// </summary>
        /// <returns>データテーブル</returns>
        public DataTable GetPoints()
        {

            // One row per vertex, keyed by the shape's Index and the vertex's PointIndex.
            DataTable table = new DataTable("PolygonPoints");
            DataColumn dataColumn = null;

            try
            {
                //コラムの追加

                dataColumn = new DataColumn("Index", typeof(System.Int32));
                table.Columns.Add(dataColumn);
                dataColumn = new DataColumn("PointIndex", typeof(System.Int32));
                table.Columns.Add(dataColumn);
                dataColumn = new DataColumn("X", typeof(System.Single));
                table.Columns.Add(dataColumn);
                dataColumn = new DataColumn("Y", typeof(System.Single));
                table.Columns.Add(dataColumn);

                for (int i = 0; i < this.Count; i++)
                {

                    // No layer is excluded here, unlike GetProperties; a triangle at position 0
                    // gives three rows with PointIndex 0, 1 and 2.
                    PointF[] points = this[i].Points;

                    for (int j = 0; j < points.Length; j++)
                    {

                        DataRow dr = table.NewRow();
                        dr["Index"] = i;
                        dr["PointIndex"] = j;
                        dr["X"] = points[j].X;
                        dr["Y"] = points[j].Y;
                        table.Rows.Add(dr);

                    }

                }

                return table;

            }

            catch (Exception ex)
            {
                // Failures are wrapped the same way as in GetProperties.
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

            // One row per Info entry per shape; shapes with an empty Info table add no rows.
            DataTable table = new DataTable("PolygonInfo");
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

                    // Hashtable enumeration order is unspecified, so row order within a shape can
                    // differ between runs.
                    foreach (DictionaryEntry item in info)
                    {
                        DataRow dr = table.NewRow();
                        dr["Index"] = i;
                        // Key and Value columns are typed object, so the entries are stored
                        // without conversion.
                        dr["Key"] = item.Key;
                        dr["Value"] = item.Value;
                        table.Rows.Add(dr);
                    }

                }

                return table;

            }

            catch (Exception ex)
            {
                // Failures are wrapped the same way as in GetProperties.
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
        /// Relays a member shape's pre-change event as the collection's BeforeChange, with the
        /// collection as sender, so a listener cannot tell which shape changed.
        /// </summary>
        private void BeforeDataChange(object sender, EventArgs e)
        {
            this.OnBeforeChange();
        }

        /// <summary>
        /// Relays a member shape's change event as the collection's Changed, again with the
        /// collection as sender.
        /// </summary>
        private void DataChanged(object sender, EventArgs e)
        {
            this.OnChanged();
        }

        #endregion //イベントハンドラ（EventHandler）の定義
    }
}
