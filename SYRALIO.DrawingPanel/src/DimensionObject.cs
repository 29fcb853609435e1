using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace SYRALIO
{
#if false   // repeats of the fuller enums in Enums.cs, which are the ones built
    /// <summary>
    /// The side of the measured segment on which the dimension line is drawn.
    /// </summary>
    public enum DimLayoutEnum
    {
        Above, Below, Left, Right
    }

    /// <summary>
    /// Where the label sits relative to the dimension line.
    /// </summary>
    public enum DimTextLocationEnum
    {
        Above, Below, Left, Right, BelowLeft, BelowRight,
    }
#endif

    public class DimensionObject
    {
        /// <summary>
        /// A public field that always holds the type name. It is exposed read-only through
        /// ClassName.
        /// </summary>
        public string m_ClassName = "DimensionObject";

        public event EventHandler BeforeDataChange;
        public event EventHandler DataChanged;

        private int m_Id = -1;
        private PointF m_Start = new PointF();    //始点
        private PointF m_End = new PointF();      //終点
        private string m_Text = string.Empty;        //テキスト
        private DimLayoutEnum m_Layout = DimLayoutEnum.Above;   //配置
        private DimTextLocationEnum m_TextLocation = DimTextLocationEnum.Above;   //テキスト位置
        private float m_Offset = 0.0f;  //オフセット
        private float m_ExtLength = 0.0f;   //引出線の長さ
        private string m_Layer = string.Empty;       //レイヤー
        private Font m_Font = new Font("ＭＳ ゴシック", 8.0f);          //フォント
        private Color m_Color = Color.Green;    //色
        private float m_Width = 1;     //線幅
        private DashStyle m_Style = DashStyle.Solid;     //ライン種     
        private HashtableEx m_Info = new HashtableEx();      //拡張情報
        private LineEndShapeEnum m_StartShape = LineEndShapeEnum.Circle;  //始点の形
        private LineEndShapeEnum m_EndShape = LineEndShapeEnum.Circle;    //終点の形
        private SizeF m_StartSize = new SizeF(50.0f, 50.0f);   //始点のサイズ
        private SizeF m_EndSize = new SizeF(50.0f, 50.0f);     //終点のサイズ
        /// <summary>
        /// This is a numeric format string. It shows grouping separators and at most one decimal
        /// digit.
        /// </summary>
        private string m_Format = "#,####.#";     //書式

        //拡張プロパティ
        private string m_Name = string.Empty;        //名称
        private string m_Tag = string.Empty;         //タグ
        private bool m_Locked = false;         //固定

        //ハイライト
        private bool m_HighLight = false;
        private Color m_HighLightColor = Color.Yellow;
        private Color m_OriginalColor = Color.Black;
        private float m_HighLightWidth = 4;
        private float m_OriginalWidth = 1;

        private bool m_Visible = true; //表示可否
        private bool m_Enabled = true; //使用可否

        /// <summary>
        /// 既定のコンストラクタ
        /// </summary>
        public DimensionObject()
        {
            // The Info table's change notifications are wired into this object's own DataChanged.
            m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
        }

        /// <summary>
        /// 線分プロパティを指定したコンストラクタ
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        public DimensionObject(PointF start, PointF end, string text, DimLayoutEnum layout, DimTextLocationEnum textLocation, float offset, float extLength, string layer)
        {
            m_Start = start;
            m_End = end;
            m_Text = text;
            m_Layout = layout;
            m_TextLocation = textLocation;
            m_Offset = offset;
            m_ExtLength = extLength;
            m_Layer = layer;
            m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
        }

        /// <summary>
        /// クラス名称
        /// </summary>
        public string ClassName
        {
            get { return m_ClassName; }
        }

        /// <summary>
        /// ID
        /// </summary>
        public int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        /// <summary>
        /// 始点座標を取得/設定する
        /// </summary>     
        public PointF Start
        {
            get { return m_Start; }
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_Start = value;
                // The highlight is cleared before DataChanged is raised, so listeners see the
                // object in its normal colour and width. BeforeDataChange is always raised before
                // the field is written.
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 終点座標を取得/設定する
        /// </summary>
        public PointF End
        {
            get { return m_End; }
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_End = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// テキスト
        /// </summary>
        public string Text
        {
            get { return m_Text; }
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_Text = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 寸法線の配置
        /// </summary>
        public DimLayoutEnum Layout
        {
            get { return m_Layout; }
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_Layout = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// テキストの位置
        /// </summary>
        public DimTextLocationEnum TextLocation
        {
            get { return m_TextLocation; }
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_TextLocation = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// オフセット
        /// </summary>
        public float Offset
        {
            get { return m_Offset; }
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_Offset = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 引出線の長さ
        /// </summary>
        public float ExtLength
        {
            get { return m_ExtLength; }
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_ExtLength = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// レイヤー
        /// </summary>
        public string Layer
        {
            get { return m_Layer; }
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_Layer = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// フォント
        /// </summary>
        public Font Font
        {
            get { return m_Font; }
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_Font = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 色を取得/設定する
        /// </summary>
        public Color Color
        {
            get { return m_Color; }
            set
            {
                // Colour, width and style do not clear the highlight, because the highlight itself
                // is stored in these same fields.
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_Color = value;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);

            }
        }

        /// <summary>
        /// 線幅を取得/設定する
        /// </summary>
        public float Width
        {
            get { return m_Width; }
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_Width = value;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// ライン種類を取得/設定する
        /// </summary>
        public DashStyle Style
        {
            get { return m_Style; }
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_Style = value;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 始点の形を取得/設定する
        /// </summary>
        public LineEndShapeEnum StartShape
        {
            get { return m_StartShape; }
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_StartShape = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 終点の形を取得/設定する
        /// </summary>
        public LineEndShapeEnum EndShape
        {
            get { return m_EndShape; }
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_EndShape = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 始点の形のサイズを取得/設定する
        /// </summary>
        public SizeF StartSize
        {
            get { return m_StartSize; }
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_StartSize = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 終点の形のサイズを取得/設定する
        /// </summary>
        public SizeF EndSize
        {
            get { return m_EndSize; }
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_EndSize = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 書式を取得/設定する
        /// </summary>
        public string Format
        {
            get { return m_Format; }
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_Format = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 名前を取得/設定する
        /// </summary>
        public string Name
        {
            get
            { return m_Name; }
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_Name = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// タグを取得/設定する
        /// </summary>
        public string Tag
        {
            get { return m_Tag; }
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_Tag = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// ロック状態を取得/設定する
        /// </summary>
        public bool Locked
        {
            get { return m_Locked; }
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_Locked = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 拡張情報
        /// </summary>
        public HashtableEx Info
        {
            get { return m_Info; }
            // The DataChanged subscription moves from the old table to the new one.
            set
            {
                if (m_Info != null) m_Info.DataChanged -= new EventHandler(m_Info_DataChanged);
                m_Info = value;
                if (m_Info != null) m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
            }
        }

        /// <summary>
        /// ハイライトを取得/設定する
        /// </summary>
        public bool HighLight
        {
            get { return m_HighLight; }
            set
            {
                // Setting this property raises no change events. It writes m_Color and m_Width
                // directly, bypassing their setters.
                m_HighLight = value;

                if (m_HighLight)
                {
                    // The originals are saved unless both the colour and the width already equal
                    // the highlight values. This stops a second HighLight = true from overwriting
                    // the saved originals with the highlight values.
                    if (m_Color != m_HighLightColor || m_Width != m_HighLightWidth)
                    {
                        m_OriginalColor = m_Color;
                        m_OriginalWidth = m_Width;
                    }
                    m_Color = m_HighLightColor;
                    m_Width = m_HighLightWidth;
                }
                else
                {
                    // Turning highlight off restores the saved values, which start as Black and 1.
                    // A colour or width set while the object is highlighted is replaced by these
                    // saved values at this point.
                    m_Color = m_OriginalColor;
                    m_Width = m_OriginalWidth;
                }
            }
        }

        /// <summary>
        /// 表示可否を取得/設定する
        /// </summary>
        public bool Visible
        {
            get { return m_Visible; }
            set { m_Visible = value; }
        }

        /// <summary>
        /// 使用可否を取得/設定する
        /// </summary>
        public bool Enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        /// <summary> 水平か否か </summary>
        public bool IsHorizontal
        {
            // These checks use exact float equality, so a segment that is off by any amount counts
            // as inclined.
            get { return m_Start.Y.Equals(m_End.Y); }
        }

        /// <summary> 垂直か否か </summary>
        public bool IsVertical
        {
            get { return m_Start.X.Equals(m_End.X); }
        }

        /// <summary> 傾斜か否か </summary>
        public bool IsInclined
        {
            get { return !m_Start.X.Equals(m_End.X) && !m_Start.Y.Equals(m_End.Y); }
        }

        /// <summary> 傾斜の方向が上向きか </summary>
        public bool IsUpward
        {
            get
            {
                // This is reached only for inclined segments, so Right.X − Left.X is never zero. A
                // positive slope means Y grows with X.
                if (IsInclined)
                    return ((this.Right.Y - this.Left.Y) / (this.Right.X - this.Left.X) > 0);
                else
                    return false;
            }
        }

        /// <summary>
        /// 始点X座標を取得する
        /// </summary>
        public float Sx
        {
            get { return m_Start.X; }
        }

        /// <summary>
        /// 始点Y座標を取得する
        /// </summary>
        public float Sy
        {
            get { return m_Start.Y; }
        }

        /// <summary>
        /// 終点X座標を取得する
        /// </summary>
        public float Ex
        {
            get { return m_End.X; }
        }

        /// <summary>
        /// 終点Y座標を取得する
        /// </summary>
        public float Ey
        {
            get { return m_End.Y; }
        }

        /// <summary>
        /// 左側の座標を取得/設定する
        /// </summary>        
        public PointF Left
        {
            get
            {
                // Left and Right order the points by X, or by Y when the segment is vertical. On a
                // tie, Right returns Start and Left returns End. The setters decide which field to
                // write using the same test, and they raise no events and leave the highlight as
                // it is.
                if (!this.IsVertical)
                {
                    if (m_Start.X < m_End.X)
                        return m_Start;
                    else
                        return m_End;
                }
                else
                {
                    if (m_Start.Y < m_End.Y)
                        return m_Start;
                    else
                        return m_End;
                }
            }
            set
            {
                if (!this.IsVertical)
                {
                    if (m_Start.X < m_End.X)
                        m_Start = value;
                    else
                        m_End = value;
                }
                else
                {
                    if (m_Start.Y < m_End.Y)
                        m_Start = value;
                    else
                        m_End = value;
                }
            }
        }

        /// <summary>
        /// 右側の座標を取得/設定する
        /// </summary>
        public PointF Right
        {
            get
            {
                if (!this.IsVertical)
                {
                    if (m_Start.X < m_End.X)
                        return m_End;
                    else
                        return m_Start;
                }
                else
                {
                    if (m_Start.Y < m_End.Y)
                        return m_End;
                    else
                        return m_Start;
                }
            }
            set
            {
                if (!this.IsVertical)
                {
                    if (m_Start.X < m_End.X)
                        m_End = value;
                    else
                        m_Start = value;
                }
                else
                {
                    if (m_Start.Y < m_End.Y)
                        m_End = value;
                    else
                        m_Start = value;
                }
            }
        }

        /// <summary>
        /// 上側の座標を取得/設定する
        /// </summary>
        public PointF Top
        {
            get
            {
                // Top and Bottom order the points by Y, or by X when the segment is horizontal.
                // The larger value counts as Top.
                if (!this.IsHorizontal)
                {
                    if (m_Start.Y < m_End.Y)
                        return m_End;
                    else
                        return m_Start;
                }
                else
                {
                    if (m_Start.X < m_End.X)
                        return m_End;
                    else
                        return m_Start;
                }
            }
            set
            {
                if (!this.IsHorizontal)
                {
                    if (m_Start.Y < m_End.Y)
                        m_End = value;
                    else
                        m_Start = value;
                }
                else
                {
                    if (m_Start.X < m_End.X)
                        m_End = value;
                    else
                        m_Start = value;
                }
            }
        }

        /// <summary>
        /// 下側の座標を取得/設定する
        /// </summary>
        public PointF Bottom
        {
            get
            {
                if (!this.IsHorizontal)
                {
                    if (m_Start.Y < m_End.Y)
                        return m_Start;
                    else
                        return m_End;
                }
                else
                {
                    if (m_Start.X < m_End.X)
                        return m_Start;
                    else
                        return m_End;
                }
            }
            set
            {
                if (!this.IsHorizontal)
                {
                    if (m_Start.Y < m_End.Y)
                        m_Start = value;
                    else
                        m_End = value;
                }
                else
                {
                    if (m_Start.X < m_End.X)
                        m_Start = value;
                    else
                        m_End = value;
                }
            }
        }

        /// <summary>
        /// 線分の中点座標を取得する
        /// </summary>
        public PointF MidPoint
        {
            get
            {
                return new PointF((m_Start.X + m_End.X) / 2.0f, (m_Start.Y + m_End.Y) / 2.0f);
            }
        }

        /// <summary>
        /// 寸法線を取得する
        /// </summary>
        public LineObject DimLine
        {
            get
            {
                // The measured segment is wrapped in a LineObject so that its length, its angle
                // measured from Left, and its Left point can all be reused.
                LineObject line = new LineObject(m_Start, m_End);
                float dx = line.GetLength();
                float dz = line.GetAngle(line.Left);
                // The dimension line is first laid out as if the measured segment were horizontal,
                // running from Left for its full length. It is then rotated about Left by the
                // segment's angle. Above and Left shift it by +(offset + leader length) in Y, and
                // every other layout shifts it by the negative amount. For example, points (0,0)
                // and (100,0) with offset 10 and leader length 5 in layout Above give a line from
                // (0,15) to (100,15).
                PointF start = new PointF(line.Left.X, line.Left.Y - m_Offset - m_ExtLength);
                PointF end = new PointF(line.Left.X + dx, line.Left.Y - m_Offset - m_ExtLength);

                if (this.Layout == DimLayoutEnum.Above || this.Layout == DimLayoutEnum.Left)
                {
                    start = new PointF(line.Left.X, line.Left.Y + m_Offset + m_ExtLength);
                    end = new PointF(line.Left.X + dx, line.Left.Y + m_Offset + m_ExtLength);
                }

                if (dz != 0)
                {
                    start = DrawingPanel.GetRotatedPoint(start, line.Left, dz);
                    end = DrawingPanel.GetRotatedPoint(end, line.Left, dz);
                    // At exactly 90 degrees the end takes the start's X, so a vertical dimension
                    // line stays exactly vertical even if the rotation leaves a tiny rounding
                    // difference.
                    if (dz == 90) end = new PointF(start.X, end.Y);
                }

                return new LineObject(start, end);
            }
        }

        /// <summary>
        /// 寸法の引き出し線1を取得する
        /// </summary>
        public LineObject DimLeg1
        {
            get
            {
                LineObject line = new LineObject(m_Start, m_End);
                float dz = line.GetAngle(line.Left);
                // Each leader line runs perpendicular to the measured segment in the unrotated
                // frame, from distance offset out to offset + leader length. With offset 10 and
                // leader length 5, the leader covers Y 10 to 15 on the positive side.
                PointF start = new PointF(line.Left.X, line.Left.Y - m_Offset - m_ExtLength);
                PointF end = new PointF(line.Left.X, line.Left.Y - m_Offset);

                if (this.Layout == DimLayoutEnum.Above || this.Layout == DimLayoutEnum.Left)
                {
                    start = new PointF(line.Left.X, line.Left.Y + m_Offset + m_ExtLength);
                    end = new PointF(line.Left.X, line.Left.Y + m_Offset);
                }

                if (dz != 0)
                {
                    start = DrawingPanel.GetRotatedPoint(start, line.Left, dz);
                    end = DrawingPanel.GetRotatedPoint(end, line.Left, dz);
                    if (dz == 90) end = new PointF(end.X, start.Y);
                }

                return new LineObject(start, end);
            }
        }

        /// <summary>
        /// 寸法の引き出し線2を取得する
        /// </summary>
        public LineObject DimLeg2
        {
            get
            {
                LineObject line = new LineObject(m_Start, m_End);
                float dx = line.GetLength();
                float dz = line.GetAngle(line.Left);
                // The second leader sits at Left plus the segment length, so it lies under the far
                // end after rotation, whichever of Start and End that is.
                PointF start = new PointF(line.Left.X + dx, line.Left.Y - m_Offset - m_ExtLength);
                PointF end = new PointF(line.Left.X + dx, line.Left.Y - m_Offset);

                if (this.Layout == DimLayoutEnum.Above || this.Layout == DimLayoutEnum.Left)
                {
                    start = new PointF(line.Left.X + dx, line.Left.Y + m_Offset + m_ExtLength);
                    end = new PointF(line.Left.X + dx, line.Left.Y + m_Offset);
                }

                if (dz != 0)
                {
                    start = DrawingPanel.GetRotatedPoint(start, line.Left, dz);
                    end = DrawingPanel.GetRotatedPoint(end, line.Left, dz);
                    if (dz == 90) end = new PointF(end.X, start.Y);
                }

                return new LineObject(start, end);
            }
        }

        /// <summary>
        /// 線分の長さを返す
        /// </summary>
        /// <returns></returns>
        public float GetDistance()
        {
            // This is the Euclidean length. For example, (0,0) to (3,4) gives 5.
            return (float)Math.Sqrt(Math.Pow(m_End.X - m_Start.X, 2.0) + Math.Pow(m_End.Y - m_Start.Y, 2.0));
        }

        /// <summary>
        /// 線分のクローンを返す
        /// </summary>
        /// <returns></returns>
        public DimensionObject Clone()
        {
            // The clone gets its own copy of Info but shares the Font instance. Id, Visible,
            // Enabled and the highlight state are not copied. Values are set through the property
            // setters, which raise events on the new object.
            DimensionObject o = new DimensionObject(m_Start, m_End, m_Text, m_Layout, m_TextLocation, m_Offset, m_ExtLength, m_Layer);
            o.Font = this.Font;
            o.Color = this.Color;
            o.Width = this.Width;
            o.Style = this.Style;
            o.StartShape = this.StartShape;
            o.EndShape = this.EndShape;
            o.StartSize = this.StartSize;
            o.EndSize = this.EndSize;
            o.Format = this.Format;
            o.Name = this.Name;
            o.Tag = this.Tag;
            o.Locked = this.Locked;
            o.Info = this.Info.Clone();

            return o;
        }

        /// <summary>
        /// 任意の点を中心に回転させる
        /// </summary>
        public void Rotate(PointF center, float angle)
        {
            PointF start = DrawingPanel.GetRotatedPoint(m_Start, center, angle);
            PointF end = DrawingPanel.GetRotatedPoint(m_End, center, angle);

            // Endpoints are reordered after rotating. A result within 0.01 of vertical puts the
            // smaller Y in Start; any other result puts the smaller X in Start. This keeps the
            // same ordering that the Left, Right, Top and Bottom getters read.
            if (Math.Abs(end.X - start.X) < 0.01f)
            {
                if (end.Y > start.Y)
                {
                    m_Start = start;
                    m_End = end;
                }
                else
                {
                    m_Start = end;
                    m_End = start;
                }
            }
            else
            {
                if (end.X > start.X)
                {
                    m_Start = start;
                    m_End = end;
                }
                else
                {
                    m_Start = end;
                    m_End = start;
                }
            }

            // The angle is read in degrees on the 0 to 360 range. The layout turns by one quarter
            // for each 90 degrees, with bands (45,135], (135,225] and (225,360]. An angle of 45 or
            // less, a negative one, or one above 360 leaves the layout as it is.
            if (m_Layout == DimLayoutEnum.Above)
            {
                if (45 < angle && angle <= 135)
                {
                    m_Layout = DimLayoutEnum.Left;
                }
                else if (135 < angle && angle <= 225)
                {
                    m_Layout = DimLayoutEnum.Below;
                    // Where the turn swaps which end is Start (a half turn, 270 degrees for Above
                    // and Below, 90 for Left and Right), the text's left and right placements
                    // swap. BelowLeft and BelowRight fold into plain Right and Left.
                    if (m_TextLocation == DimTextLocationEnum.Left || m_TextLocation == DimTextLocationEnum.BelowLeft) m_TextLocation = DimTextLocationEnum.Right;
                    else if (m_TextLocation == DimTextLocationEnum.Right || m_TextLocation == DimTextLocationEnum.BelowRight) m_TextLocation = DimTextLocationEnum.Left;
                }
                else if (225 < angle && angle <= 360)
                {
                    m_Layout = DimLayoutEnum.Right;
                    if (m_TextLocation == DimTextLocationEnum.Left || m_TextLocation == DimTextLocationEnum.BelowLeft) m_TextLocation = DimTextLocationEnum.Right;
                    else if (m_TextLocation == DimTextLocationEnum.Right || m_TextLocation == DimTextLocationEnum.BelowRight) m_TextLocation = DimTextLocationEnum.Left;
                }
            }
            else if (m_Layout == DimLayoutEnum.Below)
            {
                if (45 < angle && angle <= 135)
                {
                    m_Layout = DimLayoutEnum.Right;
                }
                else if (135 < angle && angle <= 225)
                {
                    m_Layout = DimLayoutEnum.Above;
                    if (m_TextLocation == DimTextLocationEnum.Left || m_TextLocation == DimTextLocationEnum.BelowLeft) m_TextLocation = DimTextLocationEnum.Right;
                    else if (m_TextLocation == DimTextLocationEnum.Right || m_TextLocation == DimTextLocationEnum.BelowRight) m_TextLocation = DimTextLocationEnum.Left;
                }
                else if (225 < angle && angle <= 360)
                {
                    m_Layout = DimLayoutEnum.Left;
                    if (m_TextLocation == DimTextLocationEnum.Left || m_TextLocation == DimTextLocationEnum.BelowLeft) m_TextLocation = DimTextLocationEnum.Right;
                    else if (m_TextLocation == DimTextLocationEnum.Right || m_TextLocation == DimTextLocationEnum.BelowRight) m_TextLocation = DimTextLocationEnum.Left;
                }
            }
            else if (m_Layout == DimLayoutEnum.Left)
            {
                if (45 < angle && angle <= 135)
                {
                    m_Layout = DimLayoutEnum.Below;
                    if (m_TextLocation == DimTextLocationEnum.Left || m_TextLocation == DimTextLocationEnum.BelowLeft) m_TextLocation = DimTextLocationEnum.Right;
                    else if (m_TextLocation == DimTextLocationEnum.Right || m_TextLocation == DimTextLocationEnum.BelowRight) m_TextLocation = DimTextLocationEnum.Left;
                }
                else if (135 < angle && angle <= 225)
                {
                    m_Layout = DimLayoutEnum.Right;
                    if (m_TextLocation == DimTextLocationEnum.Left || m_TextLocation == DimTextLocationEnum.BelowLeft) m_TextLocation = DimTextLocationEnum.Right;
                    else if (m_TextLocation == DimTextLocationEnum.Right || m_TextLocation == DimTextLocationEnum.BelowRight) m_TextLocation = DimTextLocationEnum.Left;
                }
                else if (225 < angle && angle <= 360)
                {
                    m_Layout = DimLayoutEnum.Above;
                }
            }
            else
            {
                if (45 < angle && angle <= 135)
                {
                    m_Layout = DimLayoutEnum.Above;
                    if (m_TextLocation == DimTextLocationEnum.Left || m_TextLocation == DimTextLocationEnum.BelowLeft) m_TextLocation = DimTextLocationEnum.Right;
                    else if (m_TextLocation == DimTextLocationEnum.Right || m_TextLocation == DimTextLocationEnum.BelowRight) m_TextLocation = DimTextLocationEnum.Left;
                }
                else if (135 < angle && angle <= 225)
                {
                    m_Layout = DimLayoutEnum.Left;
                    if (m_TextLocation == DimTextLocationEnum.Left || m_TextLocation == DimTextLocationEnum.BelowLeft) m_TextLocation = DimTextLocationEnum.Right;
                    else if (m_TextLocation == DimTextLocationEnum.Right || m_TextLocation == DimTextLocationEnum.BelowRight) m_TextLocation = DimTextLocationEnum.Left;
                }
                else if (225 < angle && angle <= 360)
                {
                    m_Layout = DimLayoutEnum.Below;
                }
            }
        }

        /// <summary>
        /// 表裏を反転させる
        /// </summary>
        /// <param name="line"></param>
        public void Invert(LineObject line)
        {
            //始点終点座標を取得
            float sx = m_Start.X;
            float sy = m_Start.Y;
            float ex = m_End.X;
            float ey = m_End.Y;

            // The mirror is taken across the given line. For a horizontal line, each Y becomes 2 ×
            // lineY − Y, using Start.Y for the start point and End.Y for the end point. For
            // example, a mirror line at y=100 sends y=130 to y=70. A mirror line that is neither
            // horizontal nor vertical leaves the object unchanged.
            if (line.IsHorizontal)
            {
                //線分の中心座標からの距離を計算
                sy -= line.Start.Y;
                ey -= line.End.Y;

                //反転させる
                sy = -sy;
                ey = -ey;

                //中心座標からの距離を足し戻す
                sy += line.Start.Y;
                ey += line.End.Y;

                //始点終点座標をセットする
                m_Start = new PointF(sx, sy);
                m_End = new PointF(ex, ey);

                //配置を変更する
                if (m_Layout == DimLayoutEnum.Above)
                {
                    m_Layout = DimLayoutEnum.Below;
                    // After flipping, text placed below is moved to the matching above or side
                    // position.
                    if (m_TextLocation == DimTextLocationEnum.Below) m_TextLocation = DimTextLocationEnum.Above;
                    else if (m_TextLocation == DimTextLocationEnum.BelowLeft) m_TextLocation = DimTextLocationEnum.Left;
                    else if (m_TextLocation == DimTextLocationEnum.BelowRight) m_TextLocation = DimTextLocationEnum.Right;
                }
                else if (m_Layout == DimLayoutEnum.Below)
                {
                    m_Layout = DimLayoutEnum.Above;
                    if (m_TextLocation == DimTextLocationEnum.Below) m_TextLocation = DimTextLocationEnum.Above;
                    else if (m_TextLocation == DimTextLocationEnum.BelowLeft) m_TextLocation = DimTextLocationEnum.Left;
                    else if (m_TextLocation == DimTextLocationEnum.BelowRight) m_TextLocation = DimTextLocationEnum.Right;
                }
                else
                {
                    m_Start = new PointF(ex, ey);
                    m_End = new PointF(sx, sy);
                }
            }
            else if (line.IsVertical)
            {
                //線分の中心座標からの距離を計算
                sx -= line.Start.X;
                ex -= line.End.X;

                //反転させる
                sx = -sx;
                ex = -ex;

                //中心座標からの距離を足し戻す
                sx += line.Start.X;
                ex += line.End.X;

                //始点終点座標をセットする
                m_Start = new PointF(sx, sy);
                m_End = new PointF(ex, ey);

                //配置を変更する
                if (m_Layout == DimLayoutEnum.Left)
                {
                    m_Layout = DimLayoutEnum.Right;
                    if (m_TextLocation == DimTextLocationEnum.Below) m_TextLocation = DimTextLocationEnum.Above;
                    else if (m_TextLocation == DimTextLocationEnum.BelowLeft) m_TextLocation = DimTextLocationEnum.Left;
                    else if (m_TextLocation == DimTextLocationEnum.BelowRight) m_TextLocation = DimTextLocationEnum.Right;
                }
                else if (m_Layout == DimLayoutEnum.Right)
                {
                    m_Layout = DimLayoutEnum.Left;
                    if (m_TextLocation == DimTextLocationEnum.Below) m_TextLocation = DimTextLocationEnum.Above;
                    else if (m_TextLocation == DimTextLocationEnum.BelowLeft) m_TextLocation = DimTextLocationEnum.Left;
                    else if (m_TextLocation == DimTextLocationEnum.BelowRight) m_TextLocation = DimTextLocationEnum.Right;
                }
                else
                {
                    m_Start = new PointF(ex, ey);
                    m_End = new PointF(sx, sy);
                }
            }
        }

        /// <summary>
        /// 引数のオブジェクトの属性値をコピーする
        /// </summary>
        /// <param name="dim"></param>
        public void CopyData(DimensionObject dim)
        {
            // Points, text and Id are kept. Only styling and layout are taken from dim, and no
            // change events are raised.
            m_Layout = dim.Layout;
            m_TextLocation = dim.TextLocation;
            m_Offset = dim.Offset;
            m_ExtLength = dim.ExtLength;
            m_Layer = dim.Layer;
            m_Font = dim.Font;
            m_Color = dim.Color;
            m_Width = dim.Width;
            m_Style = dim.Style;
            m_StartShape = dim.StartShape;
            m_EndShape = dim.EndShape;
            m_StartSize = dim.StartSize;
            m_EndSize = dim.EndSize;
            m_Format = dim.Format;
            m_Name = dim.Name;
            m_Tag = dim.Tag;
            m_Locked = dim.Locked;
            // Info is replaced by a copy, so later edits to dim's table do not reach this object.
            Info = dim.Info.Clone();
        }

        /// <summary>
        /// This relays changes inside Info as DataChanged. No BeforeDataChange is raised here,
        /// because the change has already happened when this runs.
        /// </summary>
        private void m_Info_DataChanged(object sender, EventArgs e)
        {
            if (m_HighLight) HighLight = false;
            if (DataChanged != null) DataChanged(this, EventArgs.Empty);
        }
    }
}
