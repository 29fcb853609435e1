using System;
using System.Drawing;
using System.Drawing.Drawing2D;//for DashStyle

namespace SYRALIO
{
	/// <summary>
	/// This class represents a rectangle to contain informations of a rectangle.
	/// </summary>
    public class RectangleObject
	{
        /// <summary>
        /// Raised by every setter that raises it, before any field changes, so handlers still see
        /// the old values.
        /// </summary>
        public event EventHandler BeforeDataChange;//資料更動前激發的事件
        /// <summary>
        /// Raised after the change. When highlight was on, it has already been cleared and the
        /// original color and width restored.
        /// </summary>
        public event EventHandler DataChanged;//資料更動後激發的事件

        //Class Name
        public string m_ClassName = "RectangleObject";

        //可由外部設定的參數
        private int m_Id = -1;
        /// <summary>
        /// Y grows upward here. LeftTop.Y is the top edge and the bottom edge is LeftTop.Y -
        /// Height.
        /// </summary>
        private PointF m_LeftTop = new PointF();
        private SizeF m_Size = new SizeF();
        private string m_Name = string.Empty;
        private Color m_Color = Color.Black;
        private float m_Width = 1f;
        private DashStyle m_Style = DashStyle.Solid;
        private string m_Layer = string.Empty;
        private string m_Tag = string.Empty;
        private bool m_Locked = false;

        //警示相關參數
        private bool m_HighLight = false;
        /// <summary>
        /// The highlight color and width replace Color and Width while HighLight is true. The
        /// original pair is kept below so clearing can restore it.
        /// </summary>
        private Color m_HighLightColor = Color.Yellow;
        private Color m_OriginalColor = Color.Black;
        private float m_HighLightWidth = 4f;
        private float m_OriginalWidth = 1f;

        //裡外圍填色相關參數
        private bool m_IsFill = false;
        private Color m_FillColor = Color.Black;

        //裡外圍十字線相關參數
        private bool m_ShowCrossLine = false;
        private bool m_ShowUpwardLine = false;
        private bool m_ShowDownwardLine = false;
        private Color m_CrossColor = Color.Black;
        private float m_CrossWidth = 1f;
        private DashStyle m_CrossStyle = DashStyle.DashDotDot;

        //外圍足線相關參數
        private bool m_ShowTestudinal = false;
        private Color m_TestudinalColor = Color.Black;
        private float m_TestudinalWidth = 1f;
        private DashStyle m_TestudinalStyle = DashStyle.DashDotDot;

        //擴充相關
        private bool m_Visible = true;
        private bool m_Enabled = true;
        /// <summary>
        /// Each constructor hooks this table's DataChanged, so edits to its entries clear the
        /// highlight and raise this object's DataChanged.
        /// </summary>
        private HashtableEx m_Info = new HashtableEx();//儲存資料物件
        /// <summary>
        /// Four sides, in the order bottom, right, top, left. TopSide, BottomSide, LeftSide and
        /// RightSide index into this order.
        /// </summary>
        private LineObject[] m_Side = null;

        /// <summary>
        /// This method is a constructor aimed at initializing RectangleObject instance.
        /// </summary>
        public RectangleObject()
		{
            this.SetSide();
            m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
        }

        /// <summary>
        /// This method is a constructor aimed at initializing RectangleObject instance.
        /// </summary>
        /// <param name="leftTop">The left-top point of this rectangle.</param>
        /// <param name="size">The size of this rectangle.</param>
        /// <param name="name">The name of this rectangle.</param>
        /// <param name="color">The color of this rectangle.</param>
        /// <param name="width">The width of this rectangle.</param>
        /// <param name="style">The dashstyle of this rectangle.</param>
        /// <param name="isFill">The isfill property of this rectangle.</param>
        /// <param name="fillColor">The fillcolor of this rectangle.</param>
        /// <param name="layer">The layer name of this rectangle.</param>
        /// <param name="visible">The rectangle is visible or not.</param>
        /// <param name="enabled">The rectangle is enabled or not.</param>
        public RectangleObject(PointF leftTop, SizeF size, string name, Color color, float width, DashStyle style, bool isFill, Color fillColor, string layer, bool visible, bool enabled)
        {
            m_LeftTop = leftTop;
            m_Size = size;
            m_Name = name;
            m_Color = color;
            m_Width = width;
            m_Style = style;
            m_IsFill = isFill;
            m_FillColor = fillColor;
            m_Layer = layer;
            m_Visible = visible;
            m_Enabled = enabled;

            // Corners are built with Y upward. With LeftTop (0,10) and size (4,10), the corners
            // are (0,10), (0,0), (4,0) and (4,10).
            PointF p1 = new PointF(m_LeftTop.X, m_LeftTop.Y);	//左上
            PointF p2 = new PointF(m_LeftTop.X, m_LeftTop.Y - m_Size.Height);	//左下
            PointF p3 = new PointF(m_LeftTop.X + m_Size.Width, m_LeftTop.Y - m_Size.Height);	//右下
            PointF p4 = new PointF(m_LeftTop.X + m_Size.Width, m_LeftTop.Y);	//右上
            m_Side = new LineObject[4];
            // The top side runs left to right and the left side runs bottom to top. SetSide builds
            // the same endpoints but walks each side the other way.
            m_Side[0] = new LineObject(p2, p3);	//最下面的邊
            m_Side[1] = new LineObject(p3, p4);	//右邊的邊
            m_Side[2] = new LineObject(p1, p4);	//最上面的邊
            m_Side[3] = new LineObject(p2, p1);	//左邊的邊
            m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
        }

        /// <summary>
        /// This method is a constructor aimed at initializing RectangleObject instance.
        /// </summary>
        /// <param name="leftTop">The left-top point of this rectangle.</param>
        /// <param name="size">The size of this rectangle.</param>
        /// <param name="name">The name of this rectangle.</param>
        /// <param name="color">The color of this rectangle.</param>
        /// <param name="width">The width of this rectangle.</param>
        /// <param name="style">The dashstyle of this rectangle.</param>
        /// <param name="layer">The layer name of this rectangle.</param>
        /// <param name="visible">The rectangle is visible or not.</param>
        /// <param name="enabled">The rectangle is enabled or not.</param>
        public RectangleObject(PointF leftTop, SizeF size, string name, Color color, float width, DashStyle style, string layer, bool visible, bool enabled)
        {
            // IsFill and FillColor keep their defaults here, which are false and black.
            m_LeftTop = leftTop;
            m_Size = size;
            m_Name = name;
            m_Color = color;
            m_Width = width;
            m_Style = style;
            m_Layer = layer;
            m_Visible = visible;
            m_Enabled = enabled;

            PointF p1 = new PointF(m_LeftTop.X, m_LeftTop.Y);	//左上
            PointF p2 = new PointF(m_LeftTop.X, m_LeftTop.Y - m_Size.Height);	//左下
            PointF p3 = new PointF(m_LeftTop.X + m_Size.Width, m_LeftTop.Y - m_Size.Height);	//右下
            PointF p4 = new PointF(m_LeftTop.X + m_Size.Width, m_LeftTop.Y);	//右上
            m_Side = new LineObject[4];
            m_Side[0] = new LineObject(p2, p3);	//最下面的邊
            m_Side[1] = new LineObject(p3, p4);	//右邊的邊
            m_Side[2] = new LineObject(p1, p4);	//最上面的邊
            m_Side[3] = new LineObject(p2, p1);	//左邊的邊
            m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
        }

        /// <summary>
        /// This method is a constructor aimed at initializing RectangleObject instance.
        /// </summary>
        /// <param name="leftTop">The left-top point of this rectangle.</param>
        /// <param name="size">The size of this rectangle.</param>
        /// <param name="name">The name of this rectangle.</param>
        /// <param name="color">The color of this rectangle.</param>
        /// <param name="width">The width of this rectangle.</param>
        /// <param name="style">The dashstyle of this rectangle.</param>
        /// <param name="isFill">The isfill property of this rectangle.</param>
        /// <param name="fillColor">The fillcolor of this rectangle.</param>
        /// <param name="layer">The layer name of this rectangle.</param>
        public RectangleObject(PointF leftTop, SizeF size, string name, Color color, float width, DashStyle style, bool isFill, Color fillColor, string layer)
        {
            m_LeftTop = leftTop;
            m_Size = size;
            m_Name = name;
            m_Color = color;
            m_Width = width;
            m_Style = style;
            m_IsFill = isFill;
            m_FillColor = fillColor;
            m_Layer = layer;

            PointF p1 = new PointF(m_LeftTop.X, m_LeftTop.Y);	//左上
            PointF p2 = new PointF(m_LeftTop.X, m_LeftTop.Y - m_Size.Height);	//左下
            PointF p3 = new PointF(m_LeftTop.X + m_Size.Width, m_LeftTop.Y - m_Size.Height);	//右下
            PointF p4 = new PointF(m_LeftTop.X + m_Size.Width, m_LeftTop.Y);	//右上
            m_Side = new LineObject[4];
            m_Side[0] = new LineObject(p2, p3);	//最下面的邊
            m_Side[1] = new LineObject(p3, p4);	//右邊的邊
            m_Side[2] = new LineObject(p1, p4);	//最上面的邊
            m_Side[3] = new LineObject(p2, p1);	//左邊的邊
            m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
        }

        /// <summary>
        /// This method is a constructor aimed at initializing RectangleObject instance.
        /// </summary>
        /// <param name="leftTop">The left-top point of this rectangle.</param>
        /// <param name="size">The size of this rectangle.</param>
        /// <param name="name">The name of this rectangle.</param>
        /// <param name="color">The color of this rectangle.</param>
        /// <param name="width">The width of this rectangle.</param>
        /// <param name="style">The dashstyle of this rectangle.</param>
        /// <param name="layer">The layer name of this rectangle.</param>
        public RectangleObject(PointF leftTop, SizeF size, string name, Color color, float width, DashStyle style, string layer)
        {
            m_LeftTop = leftTop;
            m_Size = size;
            m_Name = name;
            m_Color = color;
            m_Width = width;
            m_Style = style;
            m_Layer = layer;

            PointF p1 = new PointF(m_LeftTop.X, m_LeftTop.Y);	//左上
            PointF p2 = new PointF(m_LeftTop.X, m_LeftTop.Y - m_Size.Height);	//左下
            PointF p3 = new PointF(m_LeftTop.X + m_Size.Width, m_LeftTop.Y - m_Size.Height);	//右下
            PointF p4 = new PointF(m_LeftTop.X + m_Size.Width, m_LeftTop.Y);	//右上
            m_Side = new LineObject[4];
            m_Side[0] = new LineObject(p2, p3);	//最下面的邊
            m_Side[1] = new LineObject(p3, p4);	//右邊的邊
            m_Side[2] = new LineObject(p1, p4);	//最上面的邊
            m_Side[3] = new LineObject(p2, p1);	//左邊的邊
            m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
        }

        /// <summary>
        /// This method is a constructor aimed at initializing RectangleObject instance.
        /// </summary>
        /// <param name="leftTop">The left-top point of this rectangle.</param>
        /// <param name="size">The size of this rectangle.</param>
        /// <param name="name">The name of this rectangle.</param>
        /// <param name="color">The color of this rectangle.</param>
        /// <param name="width">The width of this rectangle.</param>
        /// <param name="style">The dashstyle of this rectangle.</param>
        public RectangleObject(PointF leftTop, SizeF size, string name, Color color, float width, DashStyle style)
        {
            m_LeftTop = leftTop;
            m_Size = size;
            m_Name = name;
            m_Color = color;
            m_Width = width;
            m_Style = style;
            // Unlike the longer constructors, the sides come from SetSide, which starts at the
            // lowest-left corner.
            this.SetSide();
            m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
        }

        /// <summary>
        /// This method is a constructor aimed at initializing RectangleObject instance.
        /// </summary>
        /// <param name="leftTop">The left-top point of this rectangle.</param>
        /// <param name="size">The size of this rectangle.</param>
        /// <param name="name">The name of this rectangle.</param>
        public RectangleObject(PointF leftTop, SizeF size, string name)
        {
            m_LeftTop = leftTop;
            m_Size = size;
            m_Name = name;
            this.SetSide();
            m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
        }

        /// <summary>
        /// This method is a constructor aimed at initializing RectangleObject instance.
        /// </summary>
        /// <param name="leftTop">The left-top point of this rectangle.</param>
        /// <param name="size">The size of this rectangle.</param>
        public RectangleObject(PointF leftTop, SizeF size)
        {
            m_LeftTop = leftTop;
            m_Size = size;
            this.SetSide();
            m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
        }

        /// <summary>
        /// The class name.
        /// </summary>
        public string ClassName
        {
            get
            {
                return m_ClassName;
            }
        }

        /// <summary>
        /// The id of the desired object.
        /// </summary>
        public int Id
        {
            get
            {
                return m_Id;
            }
            set
            {
                m_Id = value;
            }
        }

        /// <summary>
        /// The rectangle of the rectangle.
        /// </summary>
        public RectangleF Rectangle
        {
            get
            {
                // The RectangleF holds the raw LeftTop and Size. Its Top is therefore this
                // rectangle's top edge under the Y-up rule, not a Y-down top.
                return new RectangleF(m_LeftTop, m_Size);
            }
            set
            {
                //更動資料前
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);

                //更動資料
                m_LeftTop = value.Location;
                m_Size = value.Size;
                SetSide();
                // Any highlight is cleared before DataChanged, so listeners see the restored color
                // and width.
                if (m_HighLight) HighLight = false;

                //更動資料後
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The points of the rectangle.
        /// </summary>
        public PointF[] Points
        {
            get
            {
                // The corners are ordered left-top, left-bottom, right-bottom, right-top. SetSide
                // and IsInsideOrOnline rely on this order.
                PointF[] pts = new PointF[4];
                pts[0] = new PointF(m_LeftTop.X, m_LeftTop.Y);
                pts[1] = new PointF(m_LeftTop.X, m_LeftTop.Y - m_Size.Height);
                pts[2] = new PointF(m_LeftTop.X + m_Size.Width, m_LeftTop.Y - m_Size.Height);
                pts[3] = new PointF(m_LeftTop.X + m_Size.Width, m_LeftTop.Y);
                return pts;
            }
            set
            {
                // Any array that does not hold exactly four points is ignored: no events fire and
                // nothing changes.
                if (value.Length == 4)
                {
                    // The stored rectangle is the axis-aligned bounding box of the four points.
                    // For example, (1,2), (5,2), (5,8) and (1,8) give LeftTop (1,8) and size
                    // (4,6).
                    float xMin = float.MaxValue;
                    float xMax = float.MinValue;
                    float yMin = float.MaxValue;
                    float yMax = float.MinValue;
                    for (int i = 0; i < value.Length; i++)
                    {
                        if (value[i].X < xMin) xMin = value[i].X;//設定新的最小值
                        if (value[i].X > xMax) xMax = value[i].X;//設定新的最大值
                        if (value[i].Y < yMin) yMin = value[i].Y;
                        if (value[i].Y > yMax) yMax = value[i].Y;
                    }
                    // A NaN coordinate never passes the comparisons above, so a sentinel survives
                    // and the whole update is skipped.
                    if (!xMin.Equals(float.MaxValue) && !xMax.Equals(float.MinValue) && !yMin.Equals(float.MaxValue) && !yMax.Equals(float.MinValue))
                    {
                        //更動資料前
                        if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);

                        //更動資料
                        m_LeftTop = new PointF(xMin, yMax);
                        m_Size = new SizeF((xMax - xMin), (yMax - yMin));
                        SetSide();
                        if (m_HighLight) HighLight = false;

                        //更動資料後
                        if (DataChanged != null) DataChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// The left-top point of the rectangle.
        /// </summary>
        public PointF LeftTop
        {
            get
            {
                return m_LeftTop;
            }
            set
            {
                //更動資料前
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);

                //更動資料
                m_LeftTop = value;
                // The sides are rebuilt from the new corner so the side-based tests follow the
                // move.
                SetSide();
                if (m_HighLight) HighLight = false;

                //更動資料後
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The right-top point of the rectangle.
        /// </summary>
        public PointF RightTop
        {
            get
            {
                return new PointF(m_LeftTop.X + m_Size.Width, m_LeftTop.Y);
            }
        }

        /// <summary>
        /// The left-bottom point of the rectangle.
        /// </summary>
        public PointF LeftBottom
        {
            get
            {
                return new PointF(m_LeftTop.X, m_LeftTop.Y - m_Size.Height);
            }
        }

        /// <summary>
        /// The right-bottom point of the rectangle.
        /// </summary>
        public PointF RightBottom
        {
            get
            {
                return new PointF(m_LeftTop.X + m_Size.Width, m_LeftTop.Y - m_Size.Height);
            }
        }

        /// <summary>
        /// The center of the rectangle.
        /// </summary>
        public PointF Center
        {
            get
            {
                return new PointF(m_LeftTop.X + m_Size.Width / 2, m_LeftTop.Y - m_Size.Height / 2);
            }
        }

        /// <summary>
        /// The top coordinate of the rectangle.
        /// </summary>
        public float Top
        {
            get
            {
                return m_LeftTop.Y;
            }
        }

        /// <summary>
        /// The bottom coordinate of the rectangle.
        /// </summary>
        public float Bottom
        {
            get
            {
                return m_LeftTop.Y - m_Size.Height;
            }
        }

        /// <summary>
        /// The left coordinate of the rectangle.
        /// </summary>
        public float Left
        {
            get
            {
                return m_LeftTop.X;
            }
        }

        /// <summary>
        /// The right coordinate of the rectangle.
        /// </summary>
        public float Right
        {
            get
            {
                return m_LeftTop.X + m_Size.Width;
            }
        }

        /// <summary>
        /// The center x-coordinate of the rectangle.
        /// </summary>
        public float Cx
        {
            get
            {
                // Cx and Cy each build the whole Center point and take one part of it.
                return this.Center.X;
            }
        }

        /// <summary>
        /// The center y-coordinate of the rectangle.
        /// </summary>
        public float Cy
        {
            get
            {
                return this.Center.Y;
            }
        }

        /// <summary>
        /// The size of the rectangle.
        /// </summary>
        public SizeF Size
        {
            get
            {
                return m_Size;
            }
            set
            {
                //更動資料前
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);

                //更動資料
                m_Size = value;
                // A negative Height or Width is not rejected. The bounding and side logic then
                // work on flipped corners.
                SetSide();
                if (m_HighLight) HighLight = false;

                //更動資料後
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The name of the rectangle.
        /// </summary>
        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                //更動資料前
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);

                //更動資料
                m_Name = value;
                if (m_HighLight) HighLight = false;

                //更動資料後
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The color of the rectangle.
        /// </summary>
        public Color Color
        {
            get
            {
                return m_Color;
            }
            set
            {
                //更動資料前
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);

                //更動資料
                m_Color = value;

                //更動資料後
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The width of the rectangle.
        /// </summary>
        public float Width
        {
            get
            {
                return m_Width;
            }
            set
            {
                //更動資料前
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);

                //更動資料
                m_Width = value;

                //更動資料後
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The dashstyle of the rectangle.
        /// </summary>
        public DashStyle Style
        {
            get
            {
                return m_Style;
            }
            set
            {
                //更動資料前
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);

                //更動資料
                m_Style = value;

                //更動資料後
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The layer name of the rectangle.
        /// </summary>
        public string Layer
        {
            get
            {
                return m_Layer;
            }
            set
            {
                //更動資料前
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);

                //更動資料
                m_Layer = value;
                if (m_HighLight) HighLight = false;

                //更動資料後
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The tag of the rectangle.
        /// </summary>
        public string Tag
        {
            get
            {
                return m_Tag;
            }
            set
            {
                //更動資料前
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);

                //更動資料
                m_Tag = value;
                if (m_HighLight) this.HighLight = false;

                //更動資料後
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The locked state of the rectangle.
        /// </summary>
        public bool Locked
        {
            get
            {
                return m_Locked;
            }
            set
            {
                //更動資料前
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);

                //更動資料
                m_Locked = value;
                if (m_HighLight) HighLight = false;

                //更動資料後
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// IsFill of the rectangle.
        /// </summary>
        public bool IsFill
        {
            get
            {
                return m_IsFill;
            }
            set
            {
                //更動資料前
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);

                //更動資料
                m_IsFill = value;

                //更動資料後
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// FillColor of the rectangle.
        /// </summary>
        public Color FillColor
        {
            get
            {
                return m_FillColor;
            }
            set
            {
                //更動資料前
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);

                //更動資料
                m_FillColor = value;

                //更動資料後
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// ShowCrossLine of the rectangle.
        /// </summary>
        public bool ShowCrossLine
        {
            get
            {
                return m_ShowCrossLine;
            }
            set
            {
                //更動資料前
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);

                //更動資料
                m_ShowCrossLine = value;
                if (m_HighLight) HighLight = false;

                //更動資料後
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// ShowUpwardLine of the rectangle.
        /// </summary>
        public bool ShowUpwardLine
        {
            get
            {
                return m_ShowUpwardLine;
            }
            set
            {
                //更動資料前
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);

                //更動資料
                m_ShowUpwardLine = value;
                if (m_HighLight) HighLight = false;

                //更動資料後
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// ShowDownwardLine of the rectangle.
        /// </summary>
        public bool ShowDownwardLine
        {
            get
            {
                return m_ShowDownwardLine;
            }
            set
            {
                //更動資料前
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);

                //更動資料
                m_ShowDownwardLine = value;
                if (m_HighLight) HighLight = false;

                //更動資料後
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// CrossColor of the rectangle.
        /// </summary>
        public Color CrossColor
        {
            get
            {
                return m_CrossColor;
            }
            set
            {
                //更動資料前
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);

                //更動資料
                m_CrossColor = value;

                //更動資料後
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// CrossWidth of the rectangle.
        /// </summary>
        public float CrossWidth
        {
            get
            {
                return m_CrossWidth;
            }
            set
            {
                //更動資料前
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);

                //更動資料
                m_CrossWidth = value;

                //更動資料後
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// CrossStyle of the rectangle.
        /// </summary>
        public DashStyle CrossStyle
        {
            get
            {
                return m_CrossStyle;
            }
            set
            {
                //更動資料前
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);

                //更動資料
                m_CrossStyle = value;

                //更動資料後
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// ShowTestudinal of the rectangle.
        /// </summary>
        public bool ShowTestudinal
        {
            get
            {
                return m_ShowTestudinal;
            }
            set
            {
                //更動資料前
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);

                //更動資料
                m_ShowTestudinal = value;

                //更動資料後
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// TestudinalColor of the rectangle.
        /// </summary>
        public Color TestudinalColor
        {
            get
            {
                return m_TestudinalColor;
            }
            set
            {
                //更動資料前
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);

                //更動資料
                m_TestudinalColor = value;

                //更動資料後
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// TestudinalWidth of the rectangle.
        /// </summary>
        public float TestudinalWidth
        {
            get
            {
                return m_TestudinalWidth;
            }
            set
            {
                //更動資料前
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);

                //更動資料
                m_TestudinalWidth = value;

                //更動資料後
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// TestudinalStyle of the rectangle.
        /// </summary>
        public DashStyle TestudinalStyle
        {
            get
            {
                return m_TestudinalStyle;
            }
            set
            {
                //更動資料前
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);

                //更動資料
                m_TestudinalStyle = value;

                //更動資料後
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// This proerty represents the HashtableEx instance that stores any other inform.
        /// </summary>
        public HashtableEx Info
        {
            // Replacing the table raises no events.
            get
            {
                return m_Info;
            }
            set
            {
                if (m_Info != null) m_Info.DataChanged -= new EventHandler(m_Info_DataChanged);
                m_Info = value;
                if (m_Info != null) m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
            }
        }

        /// <summary>
        /// The highlight state of the rectangle.
        /// </summary>
        public bool HighLight
        {
            get
            {
                return m_HighLight;
            }
            set
            {
                // The setter raises neither BeforeDataChange nor DataChanged.
                bool wasHighLight = m_HighLight;
                m_HighLight = value;
                if (m_HighLight == true)
                {
                    if (!wasHighLight)
                    {
                        //當本身不在警示狀態時，表示這是第一次去做警示用，所以把原本的參數記錄起來以便日後復原用
                        m_OriginalColor = m_Color;
                        m_OriginalWidth = m_Width;
                    }
                    // Setting true again while already highlighted keeps the saved originals,
                    // because the check above then fails.
                    m_Color = m_HighLightColor;
                    m_Width = m_HighLightWidth;
                }
                else
                {
                    //當解除警示時，要將原本的顏色與寬度儲存到原本去
                    m_Color = m_OriginalColor;
                    m_Width = m_OriginalWidth;
                }
            }
        }

        /// <summary>
        /// Visible and Enabled change without events and without touching the highlight.
        /// </summary>
        public bool Visible
        {
            get
            {
                return m_Visible;
            }
            set
            {
                m_Visible = value;
            }
        }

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
        /// This property represents the side of the rectangle.( from bottom ccw )
        /// </summary>
        public LineObject[] Side
        {
            get { return m_Side; }
        }

        /// <summary>
        /// The method translates Side property( original points from the LeftBottom point ) to from the left-top point , and it must to be ccw.
        /// </summary>
        public void SetSide()
        {
            // Fresh LineObject instances are made, so any side reference held from an earlier call
            // no longer follows this rectangle.
            this.m_Side = new LineObject[4];
            for (int i = 0; i < this.m_Side.Length; i++)
            {
                this.m_Side[i] = new LineObject();
            }

            PointF[] pts = this.Points;
            // This finds the corner with the smallest Y, and on a tie the smallest X, which is the
            // left-bottom corner for a positive size.
            int index = -1;
            float yMin = float.MaxValue;
            for (int i = 0; i < pts.Length; i++)
            {
                if (pts[i].Y <= yMin)
                {
                    yMin = pts[i].Y;
                    if (index == -1)
                        index = i;
                    else
                    {
                        // This equality compares against the new minimum that was just stored, so
                        // an equal-Y corner is decided by X alone.
                        if (yMin == pts[index].Y)
                        {//如果兩點的Y值一樣
                            if (pts[i].X < pts[index].X)//如果Y值一樣的情況下，判斷一下兩和X的關係
                                index = i;
                        }
                        else
                            index = i;
                    }
                }
            }
            // The sides walk the Points order cyclically from that corner. With the usual corners
            // this gives bottom, then right, then top (right to left), then left (top to bottom).
            int next = index;
            for (int i = 0; i < this.m_Side.Length; i++)
            {
                m_Side[i].Start = pts[next];
                if (next < pts.Length - 1)
                    m_Side[i].End = pts[next + 1];
                else
                    m_Side[i].End = pts[0];
                next++;
                if (next >= pts.Length)
                    next = 0;
            }
        }

        public LineObject TopSide
        {
            get
            {
                // The side positions hold only while SetSide or a constructor starts at the
                // left-bottom corner.
                return this.m_Side[2];
            }
        }

        public LineObject BottomSide
        {
            get
            {
                return this.m_Side[0];
            }
        }

        public LineObject LeftSide
        {
            get
            {
                return this.m_Side[3];
            }
        }

        public LineObject RightSide
        {
            get
            {
                return this.m_Side[1];
            }
        }

        /// <summary>
        /// The two lengths are compared with exact float equality, so a tiny rounding difference
        /// makes a square count as not square.
        /// </summary>
        public bool IsSquare
        {
            get
            {
                return (this.TopSide.GetLength() == this.LeftSide.GetLength());
            }
        }

        /// <summary>
        /// A square also counts as landscape.
        /// </summary>
        public bool IsLandscape
        {
            get
            {
                return (this.TopSide.GetLength() >= this.LeftSide.GetLength());
            }
        }

        /// <summary>
        /// Width and Height are used directly. GetLongSideLength measures the side lines instead,
        /// which can differ after a change that does not rebuild the sides.
        /// </summary>
        public float LongLength
        {
            get
            {
                if (m_Size.Width >= m_Size.Height)
                    return m_Size.Width;
                else
                    return m_Size.Height;
            }
        }

        public float ShortLength
        {
            get
            {
                if (m_Size.Width >= m_Size.Height)
                    return m_Size.Height;
                else
                    return m_Size.Width;
            }
        }

        public PolygonObject TopTrapezoid
        {
            get
            {
                // A square splits into four triangles that meet at the center, and this is the top
                // one.
                if (this.IsSquare)
                {
                    PointF[] pts = new PointF[3];
                    pts[0] = this.LeftTop;
                    pts[1] = this.RightTop;
                    pts[2] = this.Center;
                    return new PolygonObject(pts);
                }
                else
                {
                    // In landscape, the top piece is a trapezoid whose lower edge lies on the
                    // center line, inset by half the height from each end. With LeftTop (0,4) and
                    // size (10,4), that edge runs from (8,2) to (2,2).
                    if (IsLandscape)
                    {
                        PointF[] pts = new PointF[4];
                        pts[0] = this.LeftTop;
                        pts[1] = this.RightTop;
                        pts[2] = new PointF(this.Right - this.RightSide.GetLength() / 2.0f, this.Cy);
                        pts[3] = new PointF(this.Left + this.LeftSide.GetLength() / 2.0f, this.Cy);
                        return new PolygonObject(pts);
                    }
                    else
                    {
                        // In portrait, the top piece is a triangle whose apex lies half the width
                        // below the top on the center column. With size (4,10) and top 10, the
                        // apex is at (2,8).
                        PointF[] pts = new PointF[3];
                        pts[0] = this.LeftTop;
                        pts[1] = this.RightTop;
                        pts[2] = new PointF(this.Cx, this.Top - this.TopSide.GetLength() / 2.0f);
                        return new PolygonObject(pts);
                    }
                }
            }
        }

        public PolygonObject BottomTrapezoid
        {
            get
            {
                // The four trapezoid pieces tile the rectangle. Each one shares the same mid-line
                // points, so the pieces meet edge to edge.
                if (this.IsSquare)
                {
                    PointF[] pts = new PointF[3];
                    pts[0] = this.RightBottom;
                    pts[1] = this.LeftBottom;
                    pts[2] = this.Center;
                    return new PolygonObject(pts);
                }
                else
                {
                    if (IsLandscape)
                    {
                        PointF[] pts = new PointF[4];
                        pts[0] = this.RightBottom;
                        pts[1] = this.LeftBottom;
                        pts[2] = new PointF(this.Left + this.LeftSide.GetLength() / 2.0f, this.Cy);
                        pts[3] = new PointF(this.Right - this.RightSide.GetLength() / 2.0f, this.Cy);
                        return new PolygonObject(pts);
                    }
                    else
                    {
                        PointF[] pts = new PointF[3];
                        pts[0] = this.RightBottom;
                        pts[1] = this.LeftBottom;
                        pts[2] = new PointF(this.Cx, this.Bottom + this.BottomSide.GetLength() / 2.0f);
                        return new PolygonObject(pts);
                    }
                }
            }
        }

        public PolygonObject LeftTrapezoid
        {
            get
            {
                if (this.IsSquare)
                {
                    PointF[] pts = new PointF[3];
                    pts[0] = this.LeftBottom;
                    pts[1] = this.LeftTop;
                    pts[2] = this.Center;
                    return new PolygonObject(pts);
                }
                else
                {
                    // In landscape, the left piece is a triangle with its apex half the height in
                    // from the left edge.
                    if (IsLandscape)
                    {
                        PointF[] pts = new PointF[3];
                        pts[0] = this.LeftBottom;
                        pts[1] = this.LeftTop;
                        pts[2] = new PointF(this.Left + this.LeftSide.GetLength() / 2.0f, this.Cy);
                        return new PolygonObject(pts);
                    }
                    else
                    {
                        // In portrait, the left piece is a trapezoid whose right edge is the
                        // vertical segment between the top and bottom apexes on the center column.
                        PointF[] pts = new PointF[4];
                        pts[0] = this.LeftBottom;
                        pts[1] = this.LeftTop;
                        pts[2] = new PointF(this.Cx, this.Top - this.TopSide.GetLength() / 2.0f);
                        pts[3] = new PointF(this.Cx, this.Bottom + this.BottomSide.GetLength() / 2.0f);
                        return new PolygonObject(pts);
                    }
                }
            }
        }

        public PolygonObject RightTrapezoid
        {
            get
            {
                if (this.IsSquare)
                {
                    PointF[] pts = new PointF[3];
                    pts[0] = this.RightTop;
                    pts[1] = this.RightBottom;
                    pts[2] = this.Center;
                    return new PolygonObject(pts);
                }
                else
                {
                    if (IsLandscape)
                    {
                        PointF[] pts = new PointF[3];
                        pts[0] = this.RightTop;
                        pts[1] = this.RightBottom;
                        pts[2] = new PointF(this.Right - this.RightSide.GetLength() / 2.0f, this.Cy);
                        return new PolygonObject(pts);
                    }
                    else
                    {
                        PointF[] pts = new PointF[4];
                        pts[0] = this.RightTop;
                        pts[1] = this.RightBottom;
                        pts[2] = new PointF(this.Cx, this.Bottom + this.BottomSide.GetLength() / 2.0f);
                        pts[3] = new PointF(this.Cx, this.Top - this.TopSide.GetLength() / 2.0f);
                        return new PolygonObject(pts);
                    }
                }
            }
        }

        /// <summary>
        /// This method gets the longest length of the sides of the m_Side property.
        /// </summary>
        /// <returns>The float point.</returns>
        public float GetLongSideLength()
        {
            // This reads the side lines and not m_Size, so it follows whatever SetSide last built.
            float length = this.TopSide.GetLength();
            float width = this.LeftSide.GetLength();
            if (length > width) return length;
            else return width;
        }

        /// <summary>
        /// This method gets the shortest length of the sides of the m_Side property.
        /// </summary>
        /// <returns>The float point.</returns>
        public float GetShortSideLength()
        {
            float length = this.TopSide.GetLength();
            float width = this.LeftSide.GetLength();
            if (length < width) return length;
            else return width;
        }

        /// <summary>
        /// This method gets the outer length of the rectangle.
        /// </summary>
        /// <returns>The float point.</returns>
        public float GetOuterLength()
        {
            float length = m_Size.Width;
            float width = m_Size.Height;
            // For a size of 4 by 10, this gives 28.
            return 2 * (length + width);
        }

        /// <summary>
        /// This method gets the area of the rectangle.
        /// </summary>
        /// <returns>The float point.</returns>
        public float GetArea()
        {
            return this.m_Size.Width * this.m_Size.Height;
        }

        /// <summary>
        /// 使用此方法來取得給定的點相對於多角形的外角
        /// 給定的點必須在多角形內部或是在線段上
        /// </summary>
        public CornerPositionEnum GetExternalCorner(PointF point)
        {
            PolygonObject poly = new PolygonObject(this.Points);
            return poly.GetExternalCorner(point);
        }

        /// <summary>
        /// This method determines here has any line that contains each other of the rectangle to detect the line upon a line of the rectangle or not .
        /// </summary>
        /// <param name="line">The LineObject instance that represent the inner line(chord).</param>
        /// <returns>The Boolean value.</returns>
        public bool Contains(LineObject line)
        {
            // This returns true as soon as any side contains the whole line. A chord that only
            // crosses the interior gives false.
            for (int i = 0; i < this.m_Side.Length; i++)
            {
                if (this.m_Side[i].Contains(line, true)) return true;
            }
            return false;
        }

        /// <summary>
        /// This method determines the internal chord of the rectangle is cross to each line of the rectangle , and then the line(chord) containing from the line of the rectangle is not detected.
        /// </summary>
        /// <param name="line">The LineObject instance that represent the internal chord(line).</param>
        /// <param name="includeExt">The boolena value determined the detecting area include extension or not.</param>
        /// <returns>The Boolean value.</returns>
        public bool HasCrossPoint(LineObject line, bool includeExt)
        {
            for (int i = 0; i < this.m_Side.Length; i++)
            {
                // With includeExt true, the sides are treated as extended, so a line that misses
                // the rectangle can still report a crossing.
                if (this.m_Side[i].HasCrossPoint(line, includeExt)) return true;
            }
            return false;
        }

        /// <summary>
        /// This method determines the internal chord is colincident to a line of the rectangle.
        /// </summary>
        /// <param name="line">The LineObject instance.</param>
        /// <returns>The Boolean value.</returns>
        public bool IsDuplicate(LineObject line)
        {
            for (int i = 0; i < this.m_Side.Length; i++)
            {
                if (this.m_Side[i].IsDuplicate(line)) return true;
            }
            return false;
        }

        /// <summary>
        /// This method returns the duplicated line among the line of the rectangle.
        /// </summary>
        /// <param name="line">The LineObject instance.</param>
        /// <returns>The LineObject instance.</returns>
        public LineObject GetDuplicatedSide(LineObject line)
        {
            for (int i = 0; i < this.m_Side.Length; i++)
            {
                // This returns the first matching side in the bottom, right, top, left order, or
                // null when none match.
                if (this.m_Side[i].IsDuplicate(line)) return this.m_Side[i];
            }
            return null;
        }

        /// <summary>
        /// This method clones an identical RectangleObject instance.
        /// </summary>
        /// <returns>The RectangleObject instance.</returns>
        public RectangleObject Clone()
        {
            // The clone is built through the public setters, so each setter raises events on the
            // new object. Id and the highlight state are not copied.
            RectangleObject rect = new RectangleObject(m_LeftTop, m_Size, m_Name, m_Color, m_Width, m_Style, m_Layer, m_Visible, m_Enabled);
            rect.IsFill = m_IsFill;
            rect.FillColor = m_FillColor;
            rect.ShowCrossLine = m_ShowCrossLine;
            rect.ShowUpwardLine = m_ShowUpwardLine;
            rect.m_ShowDownwardLine = m_ShowDownwardLine;
            rect.CrossColor = m_CrossColor;
            rect.CrossWidth = m_CrossWidth;
            rect.CrossStyle = m_CrossStyle;
            rect.ShowTestudinal = m_ShowTestudinal;
            rect.TestudinalColor = m_TestudinalColor;
            rect.TestudinalWidth = m_TestudinalWidth;
            rect.TestudinalStyle = m_TestudinalStyle;
            rect.Tag = m_Tag;
            rect.Locked = m_Locked;
            // Info is copied as a separate table, so later edits to either table do not show in
            // the other.
            rect.Info = m_Info.Clone();
            return rect;
        }

        /// <summary>
        /// This method copies appointed property from appointed rectangle instance for current rectangle instance.
        /// </summary>
        /// <param name="rect">The RectangleObject instance.</param>
        public void CopyData(RectangleObject rect)
        {
            // Fields are written directly, so no events fire and the highlight is left as it is.
            // Position, size, Id, Visible and Enabled are not copied.
            m_Name = rect.Name;
            m_Color = rect.Color;
            m_Width = rect.Width;
            m_Style = rect.Style;
            m_Layer = rect.Layer;
            m_IsFill = rect.IsFill;
            m_FillColor = rect.FillColor;
            m_ShowCrossLine = rect.ShowCrossLine;
            m_ShowUpwardLine = rect.ShowUpwardLine;
            m_ShowDownwardLine = rect.ShowDownwardLine;
            m_CrossColor = rect.CrossColor;
            m_CrossWidth = rect.CrossWidth;
            m_CrossStyle = rect.CrossStyle;
            m_ShowTestudinal = rect.ShowTestudinal;
            m_TestudinalColor = rect.TestudinalColor;
            m_TestudinalWidth = rect.TestudinalWidth;
            m_TestudinalStyle = rect.TestudinalStyle;
            m_Tag = rect.Tag;
            m_Locked = rect.Locked;
            Info = rect.Info.Clone();
        }

        public bool IsMatch(RectangleObject rect)
        {
            // Exact float equality is used, so rectangles that differ by rounding do not match.
            return this.LeftTop.Equals(rect.LeftTop) && this.Size.Equals(rect.Size);
        }

        public bool IsVertex(PointF point)
        {
            // Each access to Points builds a new array. Matching is exact, with no tolerance.
            for (int i = 0; i < this.Points.Length; i++)
            {
                if (this.Points[i].Equals(point))
                    return true;
            }
            return false;
        }

        public bool IsSide(LineObject line)
        {
            for (int i = 0; i < Side.Length; i++)
            {
                // A side matches in either direction, but only when the endpoints are exactly
                // equal.
                if ((m_Side[i].Start.Equals(line.Start) && m_Side[i].End.Equals(line.End)) || (m_Side[i].Start.Equals(line.End) && m_Side[i].End.Equals(line.Start)))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// This method determines the point is inside of the rectangle or not.
        /// </summary>
        /// <param name="point">The PointF instance.</param>
        /// <returns>The Boolean value.</returns>
        public bool IsInside(PointF point)
        {
            // The polygon is built from the Rectangle property, which reads the current LeftTop
            // and Size, so it does not depend on the stored sides.
            PointF[] xys = new PointF[4];
            xys[0].X = Rectangle.Left;
            xys[0].Y = Rectangle.Top;

            xys[1].X = Rectangle.Left + Rectangle.Width;
            xys[1].Y = Rectangle.Top;

            xys[2].X = Rectangle.Left + Rectangle.Width;
            xys[2].Y = Rectangle.Top - Rectangle.Height;

            xys[3].X = Rectangle.Left;
            xys[3].Y = Rectangle.Top - Rectangle.Height;

            PolygonObject poly = new PolygonObject(xys);

            return poly.IsInside(point);
        }

        /// <summary>
        /// This method determines the point object is inside of the rectangle or not.
        /// </summary>
        /// <param name="point">The PointObject instance.</param>
        /// <returns>The Boolean value.</returns>
        public bool IsInside(PointObject point)
        {
            PointF[] xys = new PointF[4];
            xys[0].X = Rectangle.Left;
            xys[0].Y = Rectangle.Top;

            xys[1].X = Rectangle.Left + Rectangle.Width;
            xys[1].Y = Rectangle.Top;

            xys[2].X = Rectangle.Left + Rectangle.Width;
            xys[2].Y = Rectangle.Top - Rectangle.Height;

            xys[3].X = Rectangle.Left;
            xys[3].Y = Rectangle.Top - Rectangle.Height;

            PolygonObject poly = new PolygonObject(xys);

            return poly.IsInside(point.Point);
        }

        /// <summary>
        /// This method determines the endpoint of the line(chord) is inside of the rectangle or not.
        /// </summary>
        /// <param name="line">The LineObject instance.</param>
        /// <returns>The Boolean value.</returns>
        public bool IsInside(LineObject line)
        {
            PointF[] xys = new PointF[4];
            xys[0].X = Rectangle.Left;
            xys[0].Y = Rectangle.Top;

            xys[1].X = Rectangle.Left + Rectangle.Width;
            xys[1].Y = Rectangle.Top;

            xys[2].X = Rectangle.Left + Rectangle.Width;
            xys[2].Y = Rectangle.Top - Rectangle.Height;

            xys[3].X = Rectangle.Left;
            xys[3].Y = Rectangle.Top - Rectangle.Height;

            PolygonObject poly = new PolygonObject(xys);

            // Only the two endpoints are tested. Because a rectangle is convex, both endpoints
            // inside implies the whole segment is inside.
            return poly.IsInside(line.Start) && poly.IsInside(line.End);
        }

        public bool IsInside(PolylineObject polyline)
        {
            // This is true for a polyline with no lines.
            for (int i = 0; i < polyline.Lines.Length; i++)
            {
                LineObject line = polyline.Lines[i];
                if (!this.IsInside(line)) return false;
            }
            return true;
        }

        /// <summary>
        /// This method determines the circle is inside of the rectangle or not.
        /// </summary>
        /// <param name="circle">The CircleObject instance.</param>
        /// <returns>The Boolean value.</returns>
        public bool IsInside(CircleObject circle)
        {
            // The circle is replaced by its bounding square. LeftTop is the center plus the radius
            // upward, because Y grows upward.
            PointF lt = new PointF(circle.Center.X - circle.Radius, circle.Center.Y + circle.Radius);
            SizeF size = new SizeF(2 * circle.Radius, 2 * circle.Radius);
            RectangleObject rect = new RectangleObject(lt, size);
            return this.IsInside(rect);
        }

        /// <summary>
        /// This method determines the arc is inside of the rectangle or not.
        /// </summary>
        /// <param name="arc">The ArcObject instance.</param>
        /// <returns>The Boolean value.</returns>
        public bool IsInside(ArcObject arc)
        {
            // The full circle's bounding square is used, whatever the arc's span, so an arc lying
            // inside can still test as outside.
            PointF lt = new PointF(arc.Center.X - arc.Radius, arc.Center.Y + arc.Radius);
            SizeF size = new SizeF(2 * arc.Radius, 2 * arc.Radius);
            RectangleObject rect = new RectangleObject(lt, size);
            return this.IsInside(rect);
        }

        /// <summary>
        /// This method determines the rectangle(internal rectangle) is inside of the rectangle or not.
        /// </summary>
        /// <param name="rect">The RectangleObject instance(internal rectangle).</param>
        /// <returns>The Boolean value.</returns>
        public bool IsInside(RectangleObject rect)
        {
            for (int i = 0; i < rect.Side.Length; i++)
            {
                LineObject line = rect.Side[i];
                // Every side of the other rectangle must pass, and it fails at the first side with
                // an endpoint outside.
                if (!this.IsInside(line)) return false;
            }
            return true;
        }

        /// <summary>
        /// This method determines the polygon is inside of the rectangle or not.
        /// </summary>
        /// <param name="polygon">The PolygonObject instance.</param>
        /// <returns>The Boolean value.</returns>
        public bool IsInside(PolygonObject polygon)
        {
            for (int i = 0; i < polygon.Side.Length; i++)
            {
                LineObject line = polygon.Side[i];
                if (!IsInside(line)) return false;
            }
            return true;
        }

        /// <summary>
        /// This method determines the left-top point of the string is inside of the rectangle or not.
        /// </summary>
        /// <param name="s">The StringObject instance.</param>
        /// <returns>The Boolean value.</returns>
        public bool IsInside(StringObject s)
        {
            // Only the string's anchor point is tested, not its drawn extent.
            return IsInside(s.LeftTop);
        }

        public bool IsInsideOrOnline(RectangleObject rect)
        {
            PointF[] pts = rect.Points;
            for (int i = 0; i < pts.Length; i++)
            {
                // All four corners must be inside or on the boundary, and a convex shape then lies
                // wholly within.
                if (!this.IsInsideOrOnline(pts[i])) return false;
            }
            return true;
        }

        public bool IsInsideOrOnline(PointF point)
        {
            // Points on a side count first, so the crossing count below decides only the points
            // strictly off the boundary.
            for (int i = 0; i < this.m_Side.Length; i++)
            {
                if (this.m_Side[i].Contains(point, true)) return true;
            }

            int count = 0;
            PointF[] pts = this.Points;
            for (int i = 0; i < pts.Length; i++)
            {
                float x1 = point.X - pts[i].X;
                float x2 = 0;
                if (i < pts.Length - 1)
                    x2 = point.X - pts[i + 1].X;
                else
                    x2 = point.X - pts[0].X;

                //這樣的條件是要確保 Y與X在同一條輔助射線線上
                if ((x1 < 0 && x2 >= 0) || (x1 >= 0 && x2 < 0))
                {
                    float y2 = point.Y - pts[i].Y;
                    float xx = 0;
                    float yy = 0;
                    if (i < pts.Length - 1)
                    {
                        xx = pts[i + 1].X - pts[i].X;
                        yy = pts[i + 1].Y - pts[i].Y;
                    }
                    else
                    {
                        xx = pts[0].X - pts[i].X;
                        yy = pts[0].Y - pts[i].Y;
                    }
                    // The sign of the cross product tells which side of the edge the point lies
                    // on. The two crossing edges add opposite or equal steps, so a nonzero total
                    // means inside.
                    if (x1 * yy < y2 * xx)
                    {
                        count++;
                    }
                    else
                    {
                        count--;
                    }
                }
            }
            return (count != 0);
        }

        /// <summary>
        /// This method determines the rectangle instance is intersect to the rectangle or not.
        /// </summary>
        /// <param name="rect">The RectangleObject instance.</param>
        /// <returns>The Boolean value.</returns>
        public bool IntersectsWith(RectangleObject rect)
        {
            // These checks hold when either rectangle contains the other. Otherwise a corner of
            // the other inside this one counts, and last any overlap of nonzero area, as
            // Intersect finds it: this corner inside the other, or two rectangles crossing.
            if (this.IsInside(rect))
                return true;
            else if (rect.IsInside(this))
                return true;
            else
            {
                for (int i = 0; i < rect.Points.Length; i++)
                {
                    if (this.IsInside(rect.Points[i])) return true;
                }
                return this.Intersect(rect) != null;
            }
        }

        /// <summary>
        /// This method returns an RectangleObject instance from intersect the current rectangle to an appointed rectangle.
        /// </summary>
        /// <param name="rect">The RectangleObject instance.</param>
        /// <returns>The RectangleObject instance.</returns>
        public RectangleObject Intersect(RectangleObject rect)
        {
            // RectangleF.Intersect returns an empty rectangle when there is no overlap. The
            // zero-size check below turns that, and edge-only contact, into null.
            RectangleF selfrect = RectangleF.Intersect(new RectangleF(this.Left, this.Bottom, m_Size.Width, m_Size.Height), new RectangleF(rect.Left, rect.Bottom, rect.Size.Width, rect.Size.Height));
            PointF leftTop = new PointF(selfrect.Left, selfrect.Bottom);
            SizeF size = selfrect.Size;
            if (size.Width != 0 && size.Height != 0)
                return new RectangleObject(leftTop, size, "", m_Color, m_Width, m_Style, this.m_Layer);
            else
                return null;
        }

        /// <summary>
        /// This mehtod rotates the rectangle by specified angle at specified rotational point.
        /// </summary>
        /// <param name="center">The center(rotational point) of the view</param>
        /// <param name="angle">the rotational angle(degree).</param>
        public void Rotate(PointF center, float angle)
        {
            PointF[] pts = this.Points;
            //宣告找尋最小與最大X與Y的參數
            float xMin = float.MaxValue;
            float xMax = float.MinValue;
            float yMin = float.MaxValue;
            float yMax = float.MinValue;

            for (int i = 0; i < pts.Length; i++)
            {
                // Each corner is rotated, and the result is their axis-aligned bounding box. A 2
                // by 2 square turned 45 degrees becomes about 2.83 by 2.83.
                pts[i] = DrawingPanel.GetRotatedPoint(pts[i], center, angle);
                //加以判斷是否找到了
                if (pts[i].X < xMin) xMin = pts[i].X;
                if (pts[i].X > xMax) xMax = pts[i].X;
                if (pts[i].Y < yMin) yMin = pts[i].Y;
                if (pts[i].Y > yMax) yMax = pts[i].Y;
            }

            if (!xMin.Equals(float.MaxValue) && !xMax.Equals(float.MinValue) && !yMin.Equals(float.MaxValue) && !yMax.Equals(float.MinValue))
            {
                // This goes through the property setters, so BeforeDataChange and DataChanged each
                // fire twice and any highlight is cleared.
                this.LeftTop = new PointF(xMin, yMax);
                this.Size = new SizeF((xMax - xMin), (yMax - yMin));
            }
        }

        public void Invert(LineObject line)
        {
            float tempX = this.LeftTop.X;
            float tempY = this.LeftTop.Y;
            // The mirror takes the bottom edge and reflects it, so it becomes the new top: newTop
            // = 2 * lineY - bottom. A rectangle spanning Y 6 to 10, mirrored in Y = 0, spans -10
            // to -6.
            if (line.IsHorizontal)
            {
                //反向Y
                tempY = this.LeftBottom.Y;
                tempY -= line.Start.Y;
                tempY = -tempY;
                tempY += line.Start.Y;
            }
            else if (line.IsVertical)
            {
                //反向X
                tempX = this.RightTop.X;
                tempX -= line.Start.X;
                tempX = -tempX;
                tempX += line.Start.X;
            }
            // The field is written directly, so no events fire, the highlight stays on, and Side
            // keeps its old coordinates.
            this.m_LeftTop = new PointF(tempX, tempY);
        }

        public PolygonObject ToPolygon()
        {
            // The polygon keeps this rectangle's corner order, starting at left-top and going down
            // the left side.
            PolygonObject p = new PolygonObject(this.Points, this.Name, this.Color, this.Width, this.Style, this.Layer);
            p.Tag = this.Tag;
            p.Info = this.Info.Clone();
            return p;
        }

        private void m_Info_DataChanged(object sender, EventArgs e)
        {
            // Any edit inside Info clears the highlight and is reported as a change of this
            // rectangle, but BeforeDataChange is not raised for it.
            if (m_HighLight) HighLight = false;
            if (DataChanged != null) DataChanged(this, EventArgs.Empty);
        }
    }
}
