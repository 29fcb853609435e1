/*
 * Keeps an ordered list of ArcObject entries and turns changes to them into collection-level
 * BeforeChange and Changed events. Every add and replace path subscribes this collection to the
 * arc's BeforeDataChange and DataChanged, and the index and arc based removals unsubscribe it, so
 * an edit to a held arc reaches this collection's listeners. On top of that list sit offset
 * copies, moves, rotation, and bulk visibility, enable and lock switches by layer. There are also
 * searches by name, layer and endpoint, and export to DataTable rows. The collection's own color,
 * width, style, layer, visibility and enabled values are separate from the arcs' values;
 * ExcludedLayers only filters GetProperties.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;

namespace SYRALIO
{
    /// <summary>
    /// 円弧の集合クラス
    /// </summary>
    public class Arcs : CollectionBase
    {
        // const定義
        /// <summary>
        /// このクラスの名称
        /// </summary>
        private const string m_ClassName = "Arcs";																							// クラス名

        // イベント定義
        /// <summary>
        /// 図形変更前ｲﾍﾞﾝ
        /// </summary>
        public event EventHandler BeforeChange;
        /// <summary>
        /// 図形変更後ｲﾍﾞﾝ
        /// </summary>
        public event EventHandler Changed;
        /// <summary>
        /// レイヤ可視ｲﾍﾞﾝ
        /// </summary>
        public event EventHandler LayerStatusChanged;

        // フィールド定義
        /// <summary>
        /// 線の色
        /// </summary>
        private Color m_Color = Color.Black;																					
        /// <summary>
        /// 線の幅
        /// </summary>
        private float m_Width = (float)1.0;																					
        /// <summary>
        /// 線のスタイル
        /// </summary>
        private System.Drawing.Drawing2D.DashStyle m_Style = DashStyle.Solid;		// 線のスタイル
        /// <summary>
        /// 定義レイヤ
        /// </summary>
        private string m_Layer = string.Empty;																				// 定義レイヤ
        /// <summary>
        /// 表示非表示ﾌﾗｸﾞ
        /// </summary>
        private bool m_Visible = true;																								// 表示非表示ﾌﾗｸﾞ
        /// <summary>
        /// 有効無効ﾌﾗｸﾞ
        /// </summary>
        private bool m_Enabled = true;																								// 有効無効ﾌﾗｸﾞ
        /// <summary>
        /// 除外レイヤ
        /// </summary>
        private string[] m_ExcludedLayers = null;                                                     // 除外レイヤ

        // コンストラクタ定義
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Arcs()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="color">色</param>
        /// <param name="width">線幅</param>
        /// <param name="style">線のスタイル</param>
        /// <param name="layer">定義レイヤ</param>
        public Arcs(Color color, float width, DashStyle style, string layer)
        {
            // These values stay on the collection and are carried over by Clone; none of the Add
            // overloads shown applies them to the arcs being added.
            m_Color = color;
            m_Width = width;
            m_Style = style;
            m_Layer = layer;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="color">色</param>
        /// <param name="width">線幅</param>
        /// <param name="style">線のスタイル</param>
        public Arcs(Color color, float width, DashStyle style)
        {
            // With this overload the collection's layer stays string.Empty.
            m_Color = color;
            m_Width = width;
            m_Style = style;
        }

        // コレクション用インクサ
        /// <summary>
        /// 円弧情報配列
        /// </summary>
        /// <param name="index">配列のインデックス</param>
        /// <returns>円弧情報配列</returns>
        public ArcObject this[int index]
        {
            get
            {
                // An index outside 0 to Count-1 makes the underlying list throw before any cast
                // happens.
                return (ArcObject)this.List[index];
            }
            set
            {
                // BeforeChange is raised before the old arc is detached, so listeners still see
                // the old entry; Changed follows only after the new arc is stored and subscribed.
                this.OnBeforeChange();
                // The replaced arc is unsubscribed and the new arc is subscribed, as in Add.
                ArcObject old = (ArcObject)this.List[index];
                // A null entry can exist because Add accepts null, so the old value is checked
                // before its handlers are removed.
                if (old != null)
                {
                    old.BeforeDataChange -= new EventHandler(BeforeDataChange);
                    old.DataChanged -= new EventHandler(DataChanged);
                }
                this.List[index] = value;
                if (value != null)
                {
                    value.BeforeDataChange += new EventHandler(BeforeDataChange);
                    value.DataChanged += new EventHandler(DataChanged);
                }
                this.OnChanged();
            }
        }

        /// <summary>
        /// 円弧情報配列
        /// </summary>
        /// <param name="name">配列の名称</param>
        /// <returns>円弧情報配列</returns>
        public ArcObject this[string name]
        {
            get
            {
                // Names are compared with ==, case-sensitively, and the first arc in list order
                // wins; if no arc matches, null is returned.
                for (int i = 0; i < this.Count; i++)
                {
                    if (this[i].Name == name)
                        return this[i];
                }
                return null;
            }
            set
            {
                // Unlike the getter, this replaces every arc whose Name matches, not only the
                // first. For example, if two arcs are named "A", both slots receive value.
                for (int i = 0; i < this.Count; i++)
                {
                    if (this[i].Name == name)
                    {
                        this.OnBeforeChange();
                        // This goes through the int indexer, which raises its own BeforeChange and
                        // Changed inside the pair raised here. One replacement therefore produces
                        // two BeforeChange events and then two Changed events.
                        this[i] = value;
                        this.OnChanged();
                    }
                }
            }
        }

        // プロパティの定義
        /// <summary>
        /// クラス名を取得する。
        /// </summary>
        public string ClassName
        {
            // This constant is the class name passed to every exception this collection throws.
            get { return m_ClassName; }
        }
        /// <summary>
        /// ﾌﾟﾛﾊﾟﾃｨ(線の色)
        /// </summary>
        public Color Color
        {
            get { return m_Color; }
            set
            {
                // Changing the collection color does not repaint or update arcs already held and
                // raises no event; the same holds for Width, Style and Layer below.
                m_Color = value;
            }
        }
        /// <summary>
        /// ﾌﾟﾛﾊﾟﾃｨ(線幅)
        /// </summary>
        public float Width
        {
            get { return m_Width; }
            set
            {
                m_Width = value;
            }
        }
        /// <summary>
        /// ﾌﾟﾛﾊﾟﾃｨ(線の種類)
        /// </summary>
        public DashStyle Style
        {
            get { return m_Style; }
            set
            {
                m_Style = value;
            }
        }
        /// <summary>
        /// ﾌﾟﾛﾊﾟﾃｨ(レイヤ名)
        /// </summary>
        public string Layer
        {
            get { return m_Layer; }
            set
            {
                m_Layer = value;
            }
        }
        /// <summary>
        /// ﾌﾟﾛﾊﾟﾃｨ(表示/非表示)
        /// </summary>		
        public bool Visible
        {
            get { return m_Visible; }
            set
            {
                // LayerStatusChanged is raised on every assignment, even when the value is
                // unchanged. The Visible flags of the individual arcs are left as they are.
                m_Visible = value;
                OnLayerStatusChanged();
            }
        }
        /// <summary>
        /// ﾌﾟﾛﾊﾟﾃｨ(有効/無効)
        /// </summary>		
        public bool Enabled
        {
            get { return m_Enabled; }
            set
            {
                // This flag is only stored. Changing arcs goes through SetEnabled, which does not
                // read it.
                m_Enabled = value;
            }
        }

        /// <summary>
        /// データ属性除外レイヤ
        /// </summary>
        public string[] ExcludedLayers
        {
            get { return m_ExcludedLayers; }
            // The array is stored by reference, so later edits to its elements change which layers
            // GetProperties skips. Null means nothing is excluded.
            set { m_ExcludedLayers = value; }
        }

        /// <summary>
        /// ｲﾍﾞﾝﾄ(図形変更前)
        /// </summary>
        protected virtual void OnBeforeChange()
        {
            // The null check skips raising when nobody subscribed. Subclasses can override these
            // virtual raisers to intercept every change notification.
            if (this.BeforeChange != null)
                this.BeforeChange(this, EventArgs.Empty);
        }

        /// <summary>
        /// ｲﾍﾞﾝﾄ(図形変更後)
        /// </summary>
        protected virtual void OnChanged()
        {
            // Every mutation path raises this after the list has changed, with the collection
            // itself as sender.
            if (this.Changed != null)
                this.Changed(this, EventArgs.Empty);
        }

        /// <summary>
        /// ｲﾍﾞﾝﾄ(表示/非表示)
        /// </summary>
        protected virtual void OnLayerStatusChanged()
        {
            // This is raised by the Visible setter and by ShowLayer and HideLayer, but not by
            // SetEnabled, Lock or UnLock.
            if (this.LayerStatusChanged != null)
                this.LayerStatusChanged(this, EventArgs.Empty);
        }

        // 円弧情報追加メソッド
        /// <summary>
        /// 円弧情報を追加する。
        /// </summary>
        /// <param name="arc">円弧情報</param>
        public void Add(ArcObject arc)
        {
            // The order is BeforeChange, insert, Changed, then subscribe, so Changed handlers run
            // before the new arc is wired up. A null arc is stored but never subscribed.
            this.OnBeforeChange();
            this.List.Add(arc);
            this.OnChanged();
            if (arc != null)
            {
                // Adding the same arc twice subscribes twice, so one edit of that arc raises each
                // collection event twice.
                arc.BeforeDataChange += new EventHandler(BeforeDataChange);
                arc.DataChanged += new EventHandler(DataChanged);
            }
        }

        /// <summary>
        /// 指定した座標、半径、開始角度、終了角度の円弧追加する。
        /// </summary>
        /// <param name="center">円弧中心座標</param>
        /// <param name="radius">円弧半径</param>
        /// <param name="startAngle">開始角度</param>
        /// <param name="endAngle">終了角度</param>
        /// <param name="name">名称</param>
        /// <param name="color">円弧色</param>
        /// <param name="width">円弧線幅</param>
        /// <param name="style">円弧線種</param>
        /// <param name="layer">定義レイヤ</param>
        public void Add(PointF center, float radius, float startAngle, float endAngle, string name, Color color, float width, DashStyle style, string layer)
        {
            // The arc is built from all the given attributes; the collection's own Color, Width,
            // Style and Layer are not used here.
            ArcObject arc = new ArcObject(center, radius, startAngle, endAngle, name, color, width, style, layer);
            this.OnBeforeChange();
            this.List.Add(arc);
            this.OnChanged();
            if (arc != null)
            {
                arc.BeforeDataChange += new EventHandler(BeforeDataChange);
                arc.DataChanged += new EventHandler(DataChanged);
            }
        }

        /// <summary>
        /// 指定した座標、半径、開始角度、終了角度の円弧追加する。
        /// </summary>
        /// <param name="center">円弧中心座標</param>
        /// <param name="radius">円弧半径</param>
        /// <param name="startAngle">開始角度</param>
        /// <param name="endAngle">終了角度</param>
        /// <param name="name">名称</param>
        public void Add(PointF center, float radius, float startAngle, float endAngle, string name)
        {
            // The shorter ArcObject constructor decides the color, width, style and layer of the
            // new arc.
            ArcObject arc = new ArcObject(center, radius, startAngle, endAngle, name);
            this.OnBeforeChange();
            this.List.Add(arc);
            this.OnChanged();
            if (arc != null)
            {
                arc.BeforeDataChange += new EventHandler(BeforeDataChange);
                arc.DataChanged += new EventHandler(DataChanged);
            }
        }

        /// <summary>
        /// 指定した座標、半径、開始角度、終了角度の円弧追加する。
        /// </summary>
        /// <param name="center">円弧中心座標</param>
        /// <param name="radius">円弧半径</param>
        /// <param name="startAngle">開始角度</param>
        /// <param name="endAngle">終了角度</param>
        public void Add(PointF center, float radius, float startAngle, float endAngle)
        {
            ArcObject arc = new ArcObject(center, radius, startAngle, endAngle);
            this.OnBeforeChange();
            this.List.Add(arc);
            this.OnChanged();
            if (arc != null)
            {
                arc.BeforeDataChange += new EventHandler(BeforeDataChange);
                arc.DataChanged += new EventHandler(DataChanged);
            }
        }

        /// <summary>
        /// 指定した円弧線群の円弧情報を追加する。
        /// </summary>
        /// <param name="arcs">円弧集合</param>
        public void AddArcs(Arcs arcs)
        {
            // The arcs are added by reference, not copied, so both collections hold and subscribe
            // to the same objects. Each arc raises its own BeforeChange and Changed pair.
            for (int i = 0; i < arcs.Count; i++)
            {
                ArcObject myArc = arcs[i];
                this.Add(myArc);
            }
        }

        /// <summary>
        /// Same as the Arcs overload: each list entry, null included, goes through Add one at a
        /// time.
        /// </summary>
        public void AddArcs(List<ArcObject> arcs)
        {
            for (int i = 0; i < arcs.Count; i++)
            {
                ArcObject myArc = arcs[i];
                this.Add(myArc);
            }
        }

        // 円弧情報コピーメソッド
        /// <summary>
        /// 指定した円弧情報の複製を移動させて追加する。
        /// </summary>
        /// <param name="index">複製する円弧のインデックス</param>
        /// <param name="x">X座標の移動量</param>
        /// <param name="y">Y座標の移動量</param>
        public void Copy(int index, float x, float y)
        {
            // The index must be in 0 to Count-1; otherwise InvalidIndexException is thrown and
            // nothing is added.
            if (0 <= index && index < Count)
            {
                // 指定した円弧の複製の作成
                ArcObject arc = (ArcObject)List[index];
                // Center and both endpoints are shifted by the same offset. For example, center
                // (10,20) with x=5 and y=-3 becomes (15,17).
                PointF center = new PointF(arc.Center.X + x, arc.Center.Y + y);
                ArcObject newArc = new ArcObject(center, arc.Radius, arc.StartAngle, arc.EndAngle, arc.Name, arc.Color, arc.Width, arc.Style, arc.Layer);
                PointF start = new PointF(arc.Sx + x, arc.Sy + y);
                PointF end = new PointF(arc.Ex + x, arc.Ey + y);
                // Start and End are set from the source's shifted endpoints, so the copy keeps the
                // source's exact end points rather than whatever the constructor set.
                newArc.Start = start;
                newArc.End = end;
                newArc.RealWidth = arc.RealWidth;
                // Tag is assigned directly and so is shared with the source, while Info gets its
                // own object through Clone. Visible and Enabled are not copied here, unlike in
                // Clone.
                newArc.Tag = arc.Tag;
                newArc.Locked = arc.Locked;
                newArc.Info = arc.Info.Clone();

                // コレクションへの追加
                this.Add(newArc);
            }
            else
            {
                // 異常終了
                throw (new InvalidIndexException("ｲﾝﾃﾞｯｸｽが無効です。", m_ClassName));
            }
        }

        /// <summary>
        /// 指定した円弧情報の複製を移動させて追加する。
        /// </summary>
        /// <param name="source">複製元の円弧</param>
        /// <param name="x">X座標の移動量</param>
        /// <param name="y">Y座標の移動量</param>
        public void Copy(ArcObject source, float x, float y)
        {
            // No membership check is made: the source may belong to another collection, and a null
            // source fails on the first property access.
            PointF center = new PointF(source.Center.X + x, source.Center.Y + y);
            ArcObject arc = new ArcObject(center, source.Radius, source.StartAngle, source.EndAngle, source.Name, source.Color, source.Width, source.Style, source.Layer);
            PointF start = new PointF(source.Sx + x, source.Sy + y);
            PointF end = new PointF(source.Ex + x, source.Ey + y);
            arc.Start = start;
            arc.End = end;
            arc.RealWidth = source.RealWidth;
            arc.Tag = source.Tag;
            arc.Locked = source.Locked;
            arc.Info = source.Info.Clone();

            // コレクションへの追加
            this.Add(arc);
        }

        /// <summary>
        /// 指定した円弧情報を移動距離分移動させる。
        /// </summary>
        /// <param name="index">移動させる円弧のインデックス</param>
        /// <param name="x">X座標の移動量</param>
        /// <param name="y">Y座標の移動量</param>
        public void Move(int index, float x, float y)
        {
            // The collection raises no BeforeChange or Changed itself. Any notification has to
            // come from the arc's own BeforeDataChange and DataChanged.
            if (0 <= index && index < Count)
            {
                // 指定した円弧の座標移動
                ArcObject arc = (ArcObject)List[index];
                // Center, Start and End are shifted together so the endpoints stay on the moved
                // arc.
                arc.Center = new PointF(arc.Center.X + x, arc.Center.Y + y);
                arc.Start = new PointF(arc.Sx + x, arc.Sy + y);
                arc.End = new PointF(arc.Ex + x, arc.Ey + y);
            }
            else
            {
                // 異常終了
                throw (new InvalidIndexException("ｲﾝﾃﾞｯｸｽが無効です。", m_ClassName));
            }
        }

        /// <summary>
        /// 指定した円弧情報を移動距離分移動させる。
        /// </summary>
        /// <param name="arc">移動する円弧</param>
        /// <param name="x">X座標の移動量</param>
        /// <param name="y">Y座標の移動量</param>
        public void Move(ArcObject arc, float x, float y)
        {
            // 指定した円弧の座標移動
            arc.Center = new PointF(arc.Center.X + x, arc.Center.Y + y);
            // The arc need not be in this collection; it is moved in place with no index check.
            arc.Start = new PointF(arc.Sx + x, arc.Sy + y);
            arc.End = new PointF(arc.Ex + x, arc.Ey + y);
        }

        /// <summary>
        /// 全ての円弧情報を回転移動させる。
        /// </summary>
        /// <param name="center">回転の中心位置</param>
        /// <param name="angle">回転角</param>
        public void Rotate(PointF center, float angle)
        {
            // A zero angle returns at once without touching any arc.
            if (angle == 0.0) return;

            for (int i = 0; i < this.Count; i++)
            {
                ArcObject arc = this[i];
                // Each arc rotates itself about the shared center; the angle is passed through
                // unchanged.
                arc.Rotate(center, angle);
            }
        }

        // 円弧情報削除メソッド
        /// <summary>
        /// 指定した円弧情報を削除する。
        /// </summary>
        /// <param name="index">円弧情報のインデックス</param>
        public void Remove(int index)
        {
            // Out-of-range indexes throw InvalidIndexException before any event is raised.
            if (0 <= index && index < Count)
            {
                this.OnBeforeChange();
                if (this[index] != null)
                {
                    // Removal with a new delegate works because delegates compare equal when
                    // target and method match, so this detaches the handler attached in Add.
                    this[index].BeforeDataChange -= new EventHandler(BeforeDataChange);
                    this[index].DataChanged -= new EventHandler(DataChanged);
                }
                this.List.RemoveAt(index);
                this.OnChanged();
            }
            else
            {
                // 異常終了
                throw (new InvalidIndexException("ｲﾝﾃﾞｯｸｽが無効です。", m_ClassName));
            }
        }

        /// <summary>
        /// 円弧情報を削除する。
        /// </summary>
        /// <param name="arcs">円弧情報の集合</param>
        public void RemoveRange(Arcs arcs)
        {
            // Each arc is removed through Remove(ArcObject), so arcs not in this collection are
            // skipped without error.
            for (int i = 0; i < arcs.Count; i++)
            {
                this.Remove(arcs[i]);
            }
        }

        /// <summary>
        /// Same as the Arcs overload, taking its entries from a generic list.
        /// </summary>
        public void RemoveRange(List<ArcObject> arcs)
        {
            for (int i = 0; i < arcs.Count; i++)
            {
                this.Remove(arcs[i]);
            }
        }

        /// <summary>
        /// 指定した円弧情報を削除する。
        /// </summary>
        /// <param name="arc">円弧情報</param>
        public void Remove(ArcObject arc)
        {
            // The event handlers attached in Add are detached here, so a removed arc no longer
            // raises this collection's BeforeChange and Changed.
            if (this.List.Contains(arc))
            {
                // Contains and Remove use the list's equality check. If the arc was added twice,
                // only the first occurrence and one pair of handlers are removed.
                this.OnBeforeChange();
                if (arc != null)
                {
                    arc.BeforeDataChange -= new EventHandler(BeforeDataChange);
                    arc.DataChanged -= new EventHandler(DataChanged);
                }
                this.List.Remove(arc);
                this.OnChanged();
            }
        }

        /// <summary>
        /// 指定した文字列の定義レイヤに一致する円弧を削除する。
        /// </summary>
        /// <param name="layer">レイヤ定義文字列</param>
        public void Clear(string[] layer)
        {
            // The loop runs from the end so that removing index i does not shift entries not yet
            // visited. With three arcs, index 2 is checked first, then 1, then 0.
            for (int i = this.List.Count - 1; 0 <= i; i--)
            {
                ArcObject arc = (ArcObject)this.List[i];
                for (int j = 0; j < layer.Length; j++)
                {
                    // If the layer array lists the same name twice, the second match finds the arc
                    // gone and Remove does nothing.
                    if (arc.Layer == layer[j])
                        this.Remove(arc);
                }
            }
        }
        /// <summary>
        /// 内容を複製したインスタンスを返す
        /// </summary>
        /// <returns>複製されたインスタンス</returns>
        public Arcs Clone()
        {
            // The clone gets the same color, width, style and layer, but Visible, Enabled and
            // ExcludedLayers keep their defaults, and no subscribers of this collection's events
            // are carried over.
            Arcs clone = new Arcs(m_Color, m_Width, m_Style, m_Layer);
            for (int i = 0; i < this.Count; i++)
            {
                ArcObject src = (ArcObject)this.List[i];
                // This constructor also carries the arc's Visible and Enabled. Start and End are
                // then copied unshifted, so the clone keeps the same geometry.
                ArcObject dest = new ArcObject(src.Center, src.Radius, src.StartAngle, src.EndAngle, src.Name, src.Color, src.Width, src.Style, src.Layer, src.Visible, src.Enabled);
                dest.Start = src.Start;
                dest.End = src.End;
                dest.RealWidth = src.RealWidth;
                dest.Tag = src.Tag;
                dest.Locked = src.Locked;
                // Tag is shared by reference; Info gets its own object through Clone. Adding
                // through clone.Add subscribes the clone to each new arc.
                dest.Info = src.Info.Clone();

                clone.Add(dest);
            }
            return clone;
        }

        /// <summary>
        /// 指定した円弧が含まれているかどうかを判別する。
        /// </summary>
        /// <param name="arc">判別する円弧</param>
        public bool Contains(ArcObject arc)
        {
            // This checks membership by the list's equality, not by Name.
            return this.List.Contains(arc);
        }

        /// <summary>
        /// 指定した円弧のインデックスを取得する。
        /// </summary>
        /// <param name="arc">探す円弧</param>
        /// <returns>円弧のインデックス（見つからない場合は-1）</returns>
        public int IndexOf(ArcObject arc)
        {
            // This returns the first position whose element's Equals reports a match, or -1 when
            // none does.
            for (int i = 0; i < this.Count; i++)
            {
                if (((ArcObject)this.List[i]).Equals(arc))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// 全ての円弧の表示
        /// </summary>
        public void ShowLayer()
        {
            // isChange only records that the list is non-empty, so an empty collection raises no
            // event. The collection's own Visible is not changed.
            bool isChange = false;
            for (int i = 0; i < this.Count; i++)
            {
                ArcObject arc = (ArcObject)this.List[i];
                arc.Visible = true;
                isChange = true;
            }
            if (isChange)
                OnLayerStatusChanged();
        }
        /// <summary>
        /// 指定したレイヤー名の表示
        /// </summary>
        /// <param name="layer">レイヤー名</param>
        public void ShowLayer(string layer, bool partialMatch = false)
        {
            bool isChange = false;
            if (!partialMatch)
            {
                for (int i = 0; i < this.Count; i++)
                {
                    ArcObject arc = (ArcObject)this.List[i];
                    // Layer names are compared case-insensitively through ToUpper, so "wall"
                    // matches an arc on "WALL".
                    if (arc.Layer.ToUpper() == layer.ToUpper())
                    {
                        arc.Visible = true;
                        isChange = true;
                    }
                }
            }
            else
            {
                for (int i = 0; i < this.Count; i++)
                {
                    ArcObject arc = (ArcObject)this.List[i];
                    // This is a substring test: "WA" matches "WALL" and "HARDWARE". An empty layer
                    // string matches every arc, because IndexOf of an empty string returns 0.
                    if (arc.Layer.ToUpper().IndexOf(layer.ToUpper()) != -1)
                    {
                        arc.Visible = true;
                        isChange = true;
                    }
                }
            }
            // The event is raised once however many arcs matched, and not at all when none
            // matched.
            if (isChange)
                OnLayerStatusChanged();
        }

        /// <summary>
        /// 指定したレイヤー全ての非表示
        /// </summary>
        public void HideLayer()
        {
            // Every arc is hidden; as in ShowLayer, the event fires only if at least one arc
            // exists.
            bool isChange = false;
            for (int i = 0; i < this.Count; i++)
            {
                ArcObject arc = (ArcObject)this.List[i];
                arc.Visible = false;
                isChange = true;
            }
            if (isChange)
                OnLayerStatusChanged();
        }
        /// <summary>
        /// 指定したレイヤー名の非表示
        /// </summary>
        /// <param name="layer">レイヤー名</param>
        public void HideLayer(string layer, bool partialMatch = false)
        {
            // Matching mirrors ShowLayer(string, bool), either case-insensitive equality or
            // substring.
            bool isChange = false;
            if (!partialMatch)
            {
                for (int i = 0; i < this.Count; i++)
                {
                    ArcObject arc = (ArcObject)this.List[i];
                    if (arc.Layer.ToUpper() == layer.ToUpper())
                    {
                        arc.Visible = false;
                        isChange = true;
                    }
                }
            }
            else
            {
                for (int i = 0; i < this.Count; i++)
                {
                    ArcObject arc = (ArcObject)this.List[i];
                    if (arc.Layer.ToUpper().IndexOf(layer.ToUpper()) != -1)
                    {
                        arc.Visible = false;
                        isChange = true;
                    }
                }
            }
            // The event fires once when at least one arc was hidden.
            if (isChange)
                OnLayerStatusChanged();
        }

        /// <summary>
        /// 全ての円弧の有効化/無効化
        /// </summary>
        /// <param name="enabled">有効化・無効化フラグ</param>
        public void SetEnabled(bool enabled)
        {
            // Every arc's Enabled is set; no collection event is raised.
            for (int i = 0; i < this.Count; i++)
            {
                ArcObject arc = (ArcObject)this.List[i];
                arc.Enabled = enabled;
            }
        }
        /// <summary>
        /// 指定したレイヤー名の有効化/無効化
        /// </summary>
        /// <param name="layer">レイヤー名</param>
        /// <param name="enabled">有効化・無効化フラグ</param>
        public void SetEnabled(string layer, bool enabled)
        {
            for (int i = 0; i < this.Count; i++)
            {
                ArcObject arc = (ArcObject)this.List[i];
                // An empty layer string selects every arc; otherwise the comparison is
                // case-insensitive equality. Neither Lock nor UnLock has this empty-string
                // shortcut.
                if (layer == string.Empty || arc.Layer.ToUpper() == layer.ToUpper())
                    arc.Enabled = enabled;
            }
        }

        /// <summary>
        /// 指定したレイヤー全ての　図形のロック
        /// </summary>
        public void Lock()
        {
            // Every arc is locked whatever its layer, and no event is raised.
            for (int i = 0; i < this.Count; i++)
            {
                ArcObject arc = (ArcObject)this.List[i];
                arc.Locked = true;
            }
        }
        /// <summary>
        /// 指定したレイヤー名の図形のロック
        /// </summary>
        /// <param name="layer">レイヤー名</param>
        public void Lock(string layer)
        {
            for (int i = 0; i < this.Count; i++)
            {
                ArcObject arc = (ArcObject)this.List[i];
                // Only arcs whose layer equals the name, ignoring case, are locked. An empty name
                // matches only arcs with an empty layer.
                if (arc.Layer.ToUpper() == layer.ToUpper())
                    arc.Locked = true;
            }
        }

        /// <summary>
        /// 指定したレイヤー全ての　図形のロック解除
        /// </summary>
        public void UnLock()
        {
            // Every arc is unlocked whatever its layer, and no event is raised.
            for (int i = 0; i < this.Count; i++)
            {
                ArcObject arc = (ArcObject)this.List[i];
                arc.Locked = false;
            }
        }

        /// <summary>
        /// 指定したレイヤー名の図形のロック解除
        /// </summary>
        /// <param name="layer">レイヤー名</param>
        public void UnLock(string layer)
        {
            for (int i = 0; i < this.Count; i++)
            {
                ArcObject arc = (ArcObject)this.List[i];
                // The matching rule is the same as in Lock(string).
                if (arc.Layer.ToUpper() == layer.ToUpper())
                    arc.Locked = false;
            }
        }

        /// <summary>
        /// リストに変換する
        /// </summary>
        /// <returns>円弧のリスト</returns>
        public List<ArcObject> ToList()
        {
            // The returned list is new, so adding to or removing from it leaves this collection
            // alone, but the arcs in it are the same objects.
            List<ArcObject> arcs = new List<ArcObject>();
            for (int i = 0; i < this.Count; i++)
            {
                arcs.Add((ArcObject)this.List[i]);
            }
            return arcs;
        }


        /// <summary>
        /// 指定されたレイヤーの図形を検索する
        /// </summary>
        /// <param name="layer">レイヤー名</param>
        /// <returns>指定したレイヤー名を持つ円弧集合</returns>
        public Arcs SearchByLayer(string layer)
        {
            // The result collection is built with the default constructor, so it has the default
            // color, width, style and an empty layer.
            Arcs arcs = new Arcs();
            for (int i = 0; i < this.Count; i++)
            {
                // This comparison is exact and case-sensitive, unlike ShowLayer. The result holds
                // the same arc objects; the result does not subscribe to their events.
                if (this[i].Layer == layer)
                    arcs.InnerList.Add(this[i]);
            }
            return arcs;
        }

        /// <summary>
        /// 指定されたレイヤー名の図形を検索する
        /// </summary>
        /// <param name="layers">レイヤー名</param>
        /// <returns>指定したレイヤー名を持つ円弧集合</returns>
        public Arcs SearchByLayer(string[] layers)
        {
            Arcs arcs = new Arcs();
            for (int i = 0; i < layers.Length; i++)
            {
                // AddRange takes the Arcs result as a collection. A layer named twice in the array
                // adds its arcs twice, and the result is grouped in the order of the array.
                arcs.InnerList.AddRange(SearchByLayer(layers[i]));
            }
            return arcs;
        }

        /// <summary>
        /// ２端点が一致しているかどうかを検索する
        /// </summary>
        /// <param name="p">端点座標</param>
        /// <returns>２端点が一致している円弧</returns>
        public ArcObject SearchByEnd(PointF p)
        {
            // PointF equality is exact, so a stored endpoint of (1, 2) does not match (1.0001, 2).
            // The first arc in list order with either endpoint on p is returned.
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].Start.Equals(p) || this[i].End.Equals(p))
                    return this[i];
            }
            return null;
        }
        /// <summary>
        /// ２端点が一致しているかどうかを検索する
        /// </summary>
        /// <param name="layer">レイヤー名</param>
        /// <param name="p">端点座標</param>
        /// <returns>２端点が一致している円弧</returns>
        public ArcObject SearchByEnd(string[] layer, PointF p)
        {
            // The outer loop walks the arcs, so the first matching arc in collection order wins,
            // not the first layer in the array. Layer names must match exactly, including case.
            for (int i = 0; i < this.Count; i++)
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
        /// ２端点が一致しているかどうかを検索する
        /// </summary>
        /// <param name="layer">レイヤー名</param>
        /// <param name="p">端点座標</param>
        /// <param name="excludedArc">除外円弧</param>
        /// <returns>２端点が一致している円弧</returns>
        public ArcObject SearchByEnd(string[] layer, PointF p, ArcObject excludedArc)
        {
            for (int i = 0; i < this.Count; i++)
            {
                for (int j = 0; j < layer.Length; j++)
                {
                    // The arc equal to excludedArc is skipped, so a search from an arc's own
                    // endpoint does not return that same arc.
                    if (this[i].Layer == layer[j] && !this[i].Equals(excludedArc))
                    {
                        if (this[i].Start.Equals(p) || this[i].End.Equals(p))
                            return this[i];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 円弧データテーブルを作成する。
        /// </summary>
        /// <returns>円弧データテーブル</returns>
        public DataTable GetProperties()
        {
            // 新しいDataTableオブジェクトを作成する
            DataTable dataTable = new DataTable("Arc");
            // Every new column is assigned to work, so the finally block only sees the last one
            // created.
            DataColumn work = null;
            try
            {
                // 各列を追加する
                work = new DataColumn("Index", typeof(int));
                dataTable.Columns.Add(work);

                work = new DataColumn("Id", typeof(int));
                dataTable.Columns.Add(work);

                work = new DataColumn("X", typeof(float));
                dataTable.Columns.Add(work);

                work = new DataColumn("Y", typeof(float));
                dataTable.Columns.Add(work);

                work = new DataColumn("Radius", typeof(float));
                dataTable.Columns.Add(work);

                work = new DataColumn("StartAngle", typeof(float));
                dataTable.Columns.Add(work);

                work = new DataColumn("EndAngle", typeof(float));
                dataTable.Columns.Add(work);

                work = new DataColumn("Name", typeof(string));
                dataTable.Columns.Add(work);

                work = new DataColumn("Color", typeof(int));
                dataTable.Columns.Add(work);

                work = new DataColumn("LineWidth", typeof(float));
                dataTable.Columns.Add(work);

                work = new DataColumn("RealWidth", typeof(float));
                dataTable.Columns.Add(work);

                work = new DataColumn("LineStyle", typeof(System.Drawing.Drawing2D.DashStyle));
                dataTable.Columns.Add(work);

                work = new DataColumn("Layer", typeof(string));
                dataTable.Columns.Add(work);

                work = new DataColumn("Tag", typeof(string));
                dataTable.Columns.Add(work);

                work = new DataColumn("SX", typeof(float));
                dataTable.Columns.Add(work);

                work = new DataColumn("SY", typeof(float));
                dataTable.Columns.Add(work);

                work = new DataColumn("EX", typeof(float));
                dataTable.Columns.Add(work);

                work = new DataColumn("EY", typeof(float));
                dataTable.Columns.Add(work);

                work = new DataColumn("Locked", typeof(bool));
                dataTable.Columns.Add(work);

                // 描画データ取得
                for (int i = 0; i < this.Count; i++)
                {
                    ArcObject arc = this[i];
                    // HighLight is cleared on every arc as a side effect, including arcs whose
                    // layer is then excluded from the table.
                    if (arc.HighLight) arc.HighLight = false;

                    // isTarget is set when the arc's layer exactly matches an entry of
                    // ExcludedLayers; such arcs get no row.
                    bool isTarget = false;
                    if (m_ExcludedLayers != null)
                    {
                        for (int j = 0; j < m_ExcludedLayers.Length; j++)
                        {
                            if (arc.Layer == m_ExcludedLayers[j])
                            {
                                isTarget = true;
                                break;
                            }
                        }
                    }

                    if (!isTarget)
                    {
                        // 新しいDataRowを作成する
                        DataRow row = dataTable.NewRow();

                        // Index is the arc's position in the collection, not the row number. With
                        // arcs 0, 1 and 2 and arc 1 excluded, the rows hold Index 0 and 2.
                        row["Index"] = i;
                        row["Id"] = arc.Id;
                        row["X"] = arc.Center.X;
                        row["Y"] = arc.Center.Y;
                        row["Radius"] = arc.Radius;
                        row["StartAngle"] = arc.StartAngle;
                        row["EndAngle"] = arc.EndAngle;

                        row["Name"] = arc.Name;
                        // The color is stored as its 32-bit ARGB value, which Color.FromArgb turns
                        // back into the same color.
                        row["Color"] = arc.Color.ToArgb();
                        row["LineWidth"] = arc.Width;
                        row["RealWidth"] = arc.RealWidth;
                        row["LineStyle"] = arc.Style;
                        row["Layer"] = arc.Layer;
                        // The endpoint columns are filled only when at least one endpoint differs
                        // from PointF.Empty, (0,0); otherwise they stay DBNull. For example, start
                        // (0,0) with end (5,0) is written.
                        if (!arc.Start.Equals(PointF.Empty) || !arc.End.Equals(PointF.Empty))
                        {
                            row["SX"] = arc.Sx;
                            row["SY"] = arc.Sy;
                            row["EX"] = arc.Ex;
                            row["EY"] = arc.Ey;
                        }
                        row["Tag"] = arc.Tag;
                        row["Locked"] = arc.Locked;
                        dataTable.Rows.Add(row);
                    }
                }

                return dataTable;
            }
            catch (Exception ex)
            {
                // Any failure while building the table is rethrown as ConvertDataTableException
                // carrying only the original message and the class name.
                throw (new ConvertDataTableException(ex.Message, m_ClassName));
            }
            finally
            {
                if (work != null) work.Dispose();
            }
        }
        /// <summary>
        /// 円弧情報データテーブルを作成する。
        /// </summary>
        /// <returns>円弧情報テーブル</returns>
        public DataTable GetInfo()
        {
            // 新しいDataTableオブジェクトを作成する
            DataTable dataTable = new DataTable("ArcInfo");
            DataColumn work = null;
            try
            {
                // 各列を追加する
                work = new DataColumn("Index", typeof(int));
                dataTable.Columns.Add(work);

                work = new DataColumn("Key", typeof(object));
                dataTable.Columns.Add(work);

                work = new DataColumn("Value", typeof(object));
                dataTable.Columns.Add(work);

                // 円弧情報取得
                for (int i = 0; i < this.Count; i++)
                {
                    // Each Info entry becomes one row, with Index as the link to the Index column
                    // of GetProperties. Unlike GetProperties, ExcludedLayers is not applied here,
                    // and Hashtable enumeration order is not defined.
                    Hashtable table = this[i].Info;
                    foreach (DictionaryEntry entry in table)
                    {
                        // 新しいDataRowを作成する
                        DataRow row = dataTable.NewRow();

                        row["Index"] = i;
                        row["Key"] = entry.Key;
                        row["Value"] = entry.Value;

                        dataTable.Rows.Add(row);
                    }
                }

                return dataTable;
            }
            catch (Exception ex)
            {
                // As in GetProperties, failures are rethrown with only the message and the class
                // name.
                throw (new ConvertDataTableException(ex.Message, m_ClassName));
            }
            finally
            {
                if (work != null) work.Dispose();
            }
        }

        // プロパティ・イベント
        /// <summary>
        /// 図形変更時ｲﾍﾞﾝﾄ（前処理）発生ﾒｿｯﾄﾞ
        /// </summary>
        /// <param name="sender">ｲﾍﾞﾝﾄの発生位置ｵﾌﾞｼﾞｪｸﾄ</param>
        /// <param name="e">ｲﾍﾞﾝﾄの引数</param>
        private void BeforeDataChange(object sender, System.EventArgs e)
        {
            // The arc that sent the event is ignored, and the collection raises BeforeChange with
            // itself as sender, so listeners cannot tell from the event which arc is changing.
            this.OnBeforeChange();
        }

        /// <summary>
        /// 図形変更時ｲﾍﾞﾝﾄ（後処理）発生ﾒｿｯﾄﾞ
        /// </summary>
        /// <param name="sender">ｲﾍﾞﾝﾄの発生位置ｵﾌﾞｼﾞｪｸﾄ</param>
        /// <param name="e">ｲﾍﾞﾝﾄの引数</param>
        private void DataChanged(object sender, System.EventArgs e)
        {
            // This is forwarded the same way as BeforeDataChange, so a change to any subscribed
            // arc appears as a Changed of the whole collection.
            this.OnChanged();
        }
    }
}
