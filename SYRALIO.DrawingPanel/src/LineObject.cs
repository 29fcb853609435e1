/*
 * Models one drawable line segment: two end points plus stroke, fill, end-shape, extension, marker
 * and highlight settings, with geometry helpers that measure, intersect, split, merge and subtract
 * segments. Many setters raise BeforeDataChange, write the field, turn off any highlight and then
 * raise DataChanged, and changes inside the Info table are forwarded the same way through
 * m_Info_DataChanged. Geometry is read through derived end-point views (Left, Right, Top, Bottom)
 * chosen by comparing coordinates, and the orientation-based style properties map onto the stored
 * Start/End values through them. Containment rests on GetDistanceFromPoint, whose 0.1 snap sets
 * the tolerance behind Contains, IsDuplicate, the split and subtract methods and
 * GetExtendedLength, while intersections come from the parametric solve in GetCrossPoint. Methods
 * that build segments return new LineObjects, while Move, Rotate, Invert and Normalize change this
 * one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using System.Linq;


namespace SYRALIO
{
    /// <summary>
    /// 개별 선 정보를 가지고 있는 클래스
    /// </summary>
    public class LineObject 
    {
        #region 생성자

        /// <summary>
        /// 반환값이 없고 매개변수가 없는 생성자
        /// </summary>
        public LineObject()
        {
            // The field initializer for m_Info runs before any constructor body, so the table
            // already exists here. Every constructor ends with this subscription, which lets edits
            // inside Info reach DataChanged through m_Info_DataChanged; a constructor without it
            // would leave Info changes silent until the Info setter is used.
            m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
        }

        /// <summary>
        /// 반환값이 없고 매개변수가 9개인 생성자
        /// </summary>
        /// <param name="start">선 시작점</param>
        /// <param name="end">선 끝점</param>
        /// <param name="name">선 이름</param>
        /// <param name="color">선 색상</param>
        /// <param name="width">선 굵기</param>
        /// <param name="style">선 스타일</param>
        /// <param name="layer">선 레이어</param>
        /// <param name="visible">보이기 여부</param>
        /// <param name="enabled">선택가능 여부</param>
        public LineObject(PointF start, PointF end, string name,
            Color color, float width, DashStyle style, string layer, bool visible, bool enabled)
        {
            // Fields are assigned directly rather than through the setters, so building a line
            // raises no BeforeDataChange or DataChanged and leaves HighLight off. Clone and
            // Rotated use this overload to pass the stroke settings plus Visible and Enabled in
            // one step.
            m_Start = start;
            m_End = end;
            m_Name = name;
            m_Color = color;
            m_Width = width;
            m_Style = style;
            m_Layer = layer;
            m_Visible = visible;
            m_Enabled = enabled;
            m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
        }

        /// <summary>
        /// 반환값이 없고 매개변수가 7개인 생성자
        /// </summary>
        /// <param name="start">선 시작점</param>
        /// <param name="end">선 끝점</param>
        /// <param name="name">선 이름</param>
        /// <param name="color">선 색상</param>
        /// <param name="width">선 굵기</param>
        /// <param name="style">선 스타일</param>
        /// <param name="layer">선 레이어</param>
        public LineObject(PointF start, PointF end, string name,
            Color color, float width, DashStyle style, string layer)
        {
            // Visible and Enabled are not parameters here, so they keep their field defaults of
            // true; the shorter overloads below likewise leave every setting they do not take at
            // its field initializer.
            m_Start = start;
            m_End = end;
            m_Name = name;
            m_Color = color;
            m_Width = width;
            m_Style = style;
            m_Layer = layer;
            m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
        }

        /// <summary>
        /// 반환값이 없고 매개변수가 6개인 생성자
        /// </summary>
        /// <param name="start">선 시작점</param>
        /// <param name="end">선 끝점</param>
        /// <param name="name">선 이름</param>
        /// <param name="color">선 색상</param>
        /// <param name="width">선 굵기</param>
        /// <param name="style">선 스타일</param>
        public LineObject(PointF start, PointF end, string name,
            Color color, float width, DashStyle style)
        {
            // With no layer argument, m_Layer stays the empty string from its initializer.
            m_Start = start;
            m_End = end;
            m_Name = name;
            m_Color = color;
            m_Width = width;
            m_Style = style;
            m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
        }

        /// <summary>
        /// 반환값이 없고 매개변수가 4개인 생성자
        /// </summary>
        /// <param name="start">선 시작점</param>
        /// <param name="end">선 끝점</param>
        /// <param name="name">선 이름</param>
        /// <param name="layer">선 레이어</param>
        public LineObject(PointF start, PointF end, string name, string layer)
        {
            // Colour, width and dash style fall back to the field defaults: blue, 2 and solid.
            m_Start = start;
            m_End = end;
            m_Name = name;
            m_Layer = layer;
            m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
        }

        /// <summary>
        /// 반환값이 없고 매개변수가 3개인 생성자
        /// </summary>
        /// <param name="start">선 시작점</param>
        /// <param name="end">선 끝점</param>
        /// <param name="name">선 이름</param>
        public LineObject(PointF start, PointF end, string name)
        {
            // Only geometry and name are set; the line draws with the default blue, width 2, solid
            // stroke on the empty layer.
            m_Start = start;
            m_End = end;
            m_Name = name;
            m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
        }

        /// <summary>
        /// 반환값이 없고 매개변수가 2개인 생성자
        /// </summary>
        /// <param name="start">선 시작점</param>
        /// <param name="end">선 끝점</param>
        public LineObject(PointF start, PointF end)
        {
            // CenterLine, GetExtendedLine, GetMerged, GetDuplicated, GetTranslated, GetX and GetY
            // build their segments with this overload, so those segments carry default styling, an
            // empty name and Id -1 rather than this line's settings.
            m_Start = start;
            m_End = end;
            m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
        }

        #endregion
        //------------------------------------------------------------------

        #region 변수 선언
        public event EventHandler BeforeDataChange = null;
        /// <summary>
        /// Setters raise BeforeDataChange before writing a field, so a listener can still read the
        /// old value, and DataChanged afterwards. Both events start null and each raise site checks
        /// for null first. Changes made inside the Info table raise only DataChanged, never
        /// BeforeDataChange.
        /// </summary>
        public event EventHandler DataChanged = null;

        /// <summary>
        /// Public field read back by ClassName; nothing in this class writes it after
        /// initialization.
        /// </summary>
        public string m_ClassName = "LineObject";
        /// <summary>
        /// Stays -1 until a caller assigns Id. Clone, Rotated and CopyData do not copy it, so
        /// copies keep -1 and CopyData leaves the target's own Id alone.
        /// </summary>
        private int m_Id = -1;

        private PointF m_Start = new PointF();
        private PointF m_End = new PointF();

        private string m_Name = string.Empty;
        private Color m_Color = Color.Blue;
        private float m_Width = 2;
        /// <summary>
        /// This class only stores RealWidth and passes it on in Clone, Rotated and CopyData; no
        /// geometry member reads it.
        /// </summary>
        private float m_RealWidth = 0;
        private DashStyle m_Style = DashStyle.Solid;
        private string m_Layer = string.Empty;
        private string m_SubLayer = string.Empty;
        private string m_Tag = string.Empty;
        private bool m_Locked = false;
        /// <summary>
        /// Replaced through the Info setter, which moves the DataChanged subscription; Clone,
        /// Rotated and CopyData give each line its own table from m_Info.Clone().
        /// </summary>
        private HashtableEx m_Info = new HashtableEx();

        /// <summary>
        /// Read by CenterLine: Top and Bottom shift the returned centre line by half of
        /// m_Thickness, any other value makes CenterLine return the line itself.
        /// </summary>
        private LineLocationEnum m_Location = LineLocationEnum.Center;
        /// <summary>
        /// Zero means the line has no band: CenterLine then returns this, and ToPolygonObject
        /// called without a thickness returns null.
        /// </summary>
        private float m_Thickness = 0;
        private bool m_IsFill = false;
        private Color m_FillColor = Color.Black;

        /// <summary>
        /// End decorations are stored per Start and End; the LeftTop, RightBottom, Left and Right
        /// style properties pick one of each pair from the current geometry instead of holding
        /// values of their own.
        /// </summary>
        private LineEndShapeEnum m_StartShape = LineEndShapeEnum.Nothing;
        private LineEndShapeEnum m_EndShape = LineEndShapeEnum.Nothing;
        private SizeF m_StartSize = new SizeF(150, 150);
        private SizeF m_EndSize = new SizeF(150, 150);
        private Color m_StartColor = Color.Blue;
        private Color m_EndColor = Color.Blue;
        private bool m_StartFill = true;
        private bool m_EndFill = true;
        private float m_StartWidth = 1;
        private float m_EndWidth = 1;

        /// <summary>
        /// Extension lengths are keyed by geometric end, not by Start/End. GetExtendedPoint(PointF)
        /// applies ExtLeftTop at Left for non-vertical lines and at Top for vertical ones, and
        /// ExtStartLength/ExtEndLength translate Start and End into this pair.
        /// </summary>
        private float m_ExtLeftTopLength = 0;
        private float m_ExtRightBottomLength = 0;
        private bool m_ShowMarker = false;
        private bool m_LeftTopMarker = true;
        private Color m_MarkerColor = Color.Black;
        private float m_MarkerWidth = 1;

        /// <summary>
        /// m_HighLight records whether the highlight look is on. While it is on, m_Color and
        /// m_Width hold the highlight values and the stroke to restore sits in m_OriginalColor and
        /// m_OriginalWidth.
        /// </summary>
        private bool m_HighLight = false;
        private Color m_HighLightColor = Color.Yellow;
        private Color m_OriginalColor = Color.Black;
        private float m_HighLightWidth = 4;
        private float m_OriginalWidth = 1;

        /// <summary>
        /// Each line starts with its own empty list; the Opens setter can replace it with a
        /// caller's list.
        /// </summary>
        private List<OpenObject> m_Opens = new List<OpenObject>();

        /// <summary>
        /// Visible, Enabled and ShowName change through plain setters with no events.
        /// </summary>
        private bool m_Visible = true;
        private bool m_Enabled = true;
        private bool m_ShowName = true;
        #endregion

        #region 프로퍼티 선언
        public string ClassName
        {
            get { return m_ClassName; }
        }

        public int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        /// <summary>
        /// 선 시작점을 설정하거나 가져옴
        /// </summary>
        public PointF Start
        {
            // BeforeDataChange fires first so listeners can see the old point. Clearing HighLight
            // before DataChanged restores the saved colour and width, so listeners see the normal
            // stroke. End, Name, Layer and many setters below follow this same order.
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_Start = value;
                if(m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
            get { return m_Start; }
        }

        /// <summary>
        /// 선끝점을 설정하거나 가져옴
        /// </summary>
        public PointF End
        {
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_End = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
            get { return m_End; }
        }

        /// <summary>
        /// 선 이름을 설정하거나 가져옴
        /// </summary>
        public string Name
        {
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_Name = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
            get { return m_Name; }
        }

        /// <summary>
        /// 선 색상을 설정하거나 가져옴
        /// </summary>
        public Color Color
        {
            // Unlike Start, this setter leaves HighLight as it is. While HighLight is on, a colour
            // written here is overwritten by m_OriginalColor when HighLight is later turned off.
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_Color = value;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
            get { return m_Color; }
        }

        /// <summary>
        /// 선 굵기를 설정하거나 가져옴
        /// </summary>
        public float Width
        {
            // Same pattern as Color: HighLight is not cleared, so while highlighted the value set
            // here gives way to m_OriginalWidth once HighLight turns off.
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_Width = value;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
            get { return m_Width; }
        }

        /// <summary>
        /// 선 폭을 설정하거나 가져옴
        /// </summary>
        public float RealWidth
        {
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_RealWidth = value;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
            get { return m_RealWidth; }
        }

        /// <summary>
        /// 선 스타일을 설정하거나 가져옴
        /// </summary>
        public DashStyle Style
        {
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_Style = value;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
            get { return m_Style; }
        }

        /// <summary>
        /// 커스텀 레이어 설정하거나 가져옴
        /// </summary>
        public string Layer
        {
            // Changing the layer turns the highlight off, so a highlighted line moved to another
            // layer returns to its saved colour and width before DataChanged fires.
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_Layer = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
            get { return m_Layer; }
        }

        /// <summary>
        /// 커스텀 레이어 설정하거나 가져옴
        /// </summary>
        public string SubLayer
        {
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_SubLayer = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
            get { return m_SubLayer; }
        }

        public string Tag
        {
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_Tag = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
            get { return m_Tag; }
        }

        public bool Locked
        {
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_Locked = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
            get { return m_Locked; }
        }

        public HashtableEx Info
        {
            // Assigning Info replaces the table without raising events and moves the DataChanged
            // subscription to the new table.
            set
            {
                // Removing with a newly built delegate works because delegate equality compares
                // target and method. A null value is accepted and leaves the line with no Info
                // subscription, and Info then reads back as null.
                if (m_Info != null) m_Info.DataChanged -= new EventHandler(m_Info_DataChanged);
                m_Info = value;
                if (m_Info != null) m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
            }
            get { return m_Info; }
        }

        //--------------------------------------------------------------

        public LineLocationEnum Location
        {
            // Location only matters to CenterLine, which reads it together with m_Thickness to
            // place the centre line.
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_Location = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
            get { return m_Location; }
        }

        public float Thickness
        {
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_Thickness = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
            get { return m_Thickness; }
        }

        public bool IsFill
        {
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_IsFill = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
            get { return m_IsFill; }
        }

        public Color FillColor
        {
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_FillColor = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
            get { return m_FillColor; }
        }

        public LineEndShapeEnum StartShape
        {
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_StartShape = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
            get { return m_StartShape; }
        }

        public LineEndShapeEnum EndShape
        {
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_EndShape = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
            get { return m_EndShape; }
        }

        /// <summary>
        /// For a non-vertical line the LeftTop end is Left, the end with the smaller X; for a
        /// vertical line it is Top, the end with the larger Y. Example: vertical (5,0)-(5,10) has
        /// Top (5,10), which is End, so the value goes to m_EndShape. Unlike StartShape, this
        /// setter does not clear HighLight.
        /// </summary>
        public LineEndShapeEnum LeftTopShape
        {
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                if (IsVertical)
                {
                    if (Top.Equals(m_Start)) m_StartShape = value;
                    else m_EndShape = value;
                }
                else
                {
                    if (Left.Equals(m_Start)) m_StartShape = value;
                    else m_EndShape = value;
                }
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
            get
            {
                if (IsVertical)
                {
                    if (Top.Equals(m_Start)) return m_StartShape;
                    else return m_EndShape;
                }
                else
                {
                    if (Left.Equals(m_Start)) return m_StartShape;
                    else return m_EndShape;
                }
            }
        }

        /// <summary>
        /// Mirror of LeftTopShape: Right for non-vertical lines, Bottom (smaller Y) for vertical
        /// ones. For vertical (5,0)-(5,10) that end is Start.
        /// </summary>
        public LineEndShapeEnum RightBottomShape
        {
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                if (IsVertical)
                {
                    if (Bottom.Equals(m_Start)) m_StartShape = value;
                    else m_EndShape = value;
                }
                else
                {
                    if (Right.Equals(m_Start)) m_StartShape = value;
                    else m_EndShape = value;
                }
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
            get
            {
                if (IsVertical)
                {
                    if (Bottom.Equals(m_Start)) return m_StartShape;
                    else return m_EndShape;
                }
                else
                {
                    if (Right.Equals(m_Start)) return m_StartShape;
                    else return m_EndShape;
                }
            }
        }

        /// <summary>
        /// For non-vertical lines this matches LeftTopShape, but for vertical lines Left maps to
        /// Bottom, the smaller-Y end. On a vertical line LeftShape and RightBottomShape therefore
        /// name the same end, and RightShape and LeftTopShape do too.
        /// </summary>
        public LineEndShapeEnum LeftShape
        {
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                if (IsVertical)
                {
                    if (Bottom.Equals(m_Start)) m_StartShape = value;
                    else m_EndShape = value;
                }
                else
                {
                    if (Left.Equals(m_Start)) m_StartShape = value;
                    else m_EndShape = value;
                }
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
            get
            {
                if (IsVertical)
                {
                    if (Bottom.Equals(m_Start)) return m_StartShape;
                    else return m_EndShape;
                }
                else
                {
                    if (Left.Equals(m_Start)) return m_StartShape;
                    else return m_EndShape;
                }
            }
        }

        /// <summary>
        /// Vertical lines map Right to Top, the larger-Y end, which agrees with the Right getter
        /// returning the larger-Y point for vertical lines.
        /// </summary>
        public LineEndShapeEnum RightShape
        {
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                if (IsVertical)
                {
                    if (Top.Equals(m_Start)) m_StartShape = value;
                    else m_EndShape = value;
                }
                else
                {
                    if (Right.Equals(m_Start)) m_StartShape = value;
                    else m_EndShape = value;
                }
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
            get
            {
                if (IsVertical)
                {
                    if (Top.Equals(m_Start)) return m_StartShape;
                    else return m_EndShape;
                }
                else
                {
                    if (Right.Equals(m_Start)) return m_StartShape;
                    else return m_EndShape;
                }
            }
        }

        public SizeF StartSize
        {
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_StartSize = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
            get { return m_StartSize; }
        }

        public SizeF EndSize
        {
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_EndSize = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
            get { return m_EndSize; }
        }

        /// <summary>
        /// Same end mapping as LeftTopShape, applied to size: Left when not vertical, Top when
        /// vertical.
        /// </summary>
        public SizeF LeftTopSize
        {
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                if (IsVertical)
                {
                    if (Top.Equals(m_Start)) m_StartSize = value;
                    else m_EndSize = value;
                }
                else
                {
                    if (Left.Equals(m_Start)) m_StartSize = value;
                    else m_EndSize = value;
                }
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
            get
            {
                if (IsVertical)
                {
                    if (Top.Equals(m_Start)) return m_StartSize;
                    else return m_EndSize;
                }
                else
                {
                    if (Left.Equals(m_Start)) return m_StartSize;
                    else return m_EndSize;
                }
            }
        }

        public SizeF RightBottomSize
        {
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                if (IsVertical)
                {
                    if (Bottom.Equals(m_Start)) m_StartSize = value;
                    else m_EndSize = value;
                }
                else
                {
                    if (Right.Equals(m_Start)) m_StartSize = value;
                    else m_EndSize = value;
                }
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
            get
            {
                if (IsVertical)
                {
                    if (Bottom.Equals(m_Start)) return m_StartSize;
                    else return m_EndSize;
                }
                else
                {
                    if (Right.Equals(m_Start)) return m_StartSize;
                    else return m_EndSize;
                }
            }
        }

        /// <summary>
        /// Same mapping as LeftShape, so on a vertical line this is the size stored for the Bottom
        /// end.
        /// </summary>
        public SizeF LeftSize
        {
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                if (IsVertical)
                {
                    if (Bottom.Equals(m_Start)) m_StartSize = value;
                    else m_EndSize = value;
                }
                else
                {
                    if (Left.Equals(m_Start)) m_StartSize = value;
                    else m_EndSize = value;
                }
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
            get
            {
                if (IsVertical)
                {
                    if (Bottom.Equals(m_Start)) return m_StartSize;
                    else return m_EndSize;
                }
                else
                {
                    if (Left.Equals(m_Start)) return m_StartSize;
                    else return m_EndSize;
                }
            }
        }

        public SizeF RightSize
        {
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                if (IsVertical)
                {
                    if (Top.Equals(m_Start)) m_StartSize = value;
                    else m_EndSize = value;
                }
                else
                {
                    if (Right.Equals(m_Start)) m_StartSize = value;
                    else m_EndSize = value;
                }
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
            get
            {
                if (IsVertical)
                {
                    if (Top.Equals(m_Start)) return m_StartSize;
                    else return m_EndSize;
                }
                else
                {
                    if (Right.Equals(m_Start)) return m_StartSize;
                    else return m_EndSize;
                }
            }
        }

        public Color StartColor
        {
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_StartColor = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
            get { return m_StartColor; }
        }

        public Color EndColor
        {
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_EndColor = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
            get { return m_EndColor; }
        }

        /// <summary>
        /// End colours follow the same LeftTop/RightBottom/Left/Right mapping as the shapes; these
        /// four orientation setters do not touch HighLight, while StartColor and EndColor do clear
        /// it.
        /// </summary>
        public Color LeftTopColor
        {
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                if (IsVertical)
                {
                    if (Top.Equals(m_Start)) m_StartColor = value;
                    else m_EndColor = value;
                }
                else
                {
                    if (Left.Equals(m_Start)) m_StartColor = value;
                    else m_EndColor = value;
                }
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
            get
            {
                if (IsVertical)
                {
                    if (Top.Equals(m_Start)) return m_StartColor;
                    else return m_EndColor;
                }
                else
                {
                    if (Left.Equals(m_Start)) return m_StartColor;
                    else return m_EndColor;
                }
            }
        }

        public Color RightBottomColor
        {
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                if (IsVertical)
                {
                    if (Bottom.Equals(m_Start)) m_StartColor = value;
                    else m_EndColor = value;
                }
                else
                {
                    if (Right.Equals(m_Start)) m_StartColor = value;
                    else m_EndColor = value;
                }
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
            get
            {
                if (IsVertical)
                {
                    if (Bottom.Equals(m_Start)) return m_StartColor;
                    else return m_EndColor;
                }
                else
                {
                    if (Right.Equals(m_Start)) return m_StartColor;
                    else return m_EndColor;
                }
            }
        }

        public Color LeftColor
        {
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                if (IsVertical)
                {
                    if (Bottom.Equals(m_Start)) m_StartColor = value;
                    else m_EndColor = value;
                }
                else
                {
                    if (Left.Equals(m_Start)) m_StartColor = value;
                    else m_EndColor = value;
                }
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
            get
            {
                if (IsVertical)
                {
                    if (Bottom.Equals(m_Start)) return m_StartColor;
                    else return m_EndColor;
                }
                else
                {
                    if (Left.Equals(m_Start)) return m_StartColor;
                    else return m_EndColor;
                }
            }
        }

        public Color RightColor
        {
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                if (IsVertical)
                {
                    if (Top.Equals(m_Start)) m_StartColor = value;
                    else m_EndColor = value;
                }
                else
                {
                    if (Right.Equals(m_Start)) m_StartColor = value;
                    else m_EndColor = value;
                }
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
            get
            {
                if (IsVertical)
                {
                    if (Top.Equals(m_Start)) return m_StartColor;
                    else return m_EndColor;
                }
                else
                {
                    if (Right.Equals(m_Start)) return m_StartColor;
                    else return m_EndColor;
                }
            }
        }

        /// <summary>
        /// StartFill and EndFill leave HighLight untouched, unlike StartShape and StartSize.
        /// </summary>
        public bool StartFill
        {
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_StartFill = value;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
            get { return m_StartFill; }
        }

        public bool EndFill
        {
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_EndFill = value;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
            get { return m_EndFill; }
        }

        /// <summary>
        /// The end mapping is recomputed on every access, so after the points move the same
        /// property can switch between m_StartFill and m_EndFill.
        /// </summary>
        public bool LeftTopFill
        {
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                if (IsVertical)
                {
                    if (Top.Equals(m_Start)) m_StartFill = value;
                    else m_EndFill = value;
                }
                else
                {
                    if (Left.Equals(m_Start)) m_StartFill = value;
                    else m_EndFill = value;
                }
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
            get
            {
                if (IsVertical)
                {
                    if (Top.Equals(m_Start)) return m_StartFill;
                    else return m_EndFill;
                }
                else
                {
                    if (Left.Equals(m_Start)) return m_StartFill;
                    else return m_EndFill;
                }
            }
        }

        public bool RightBottomFill
        {
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                if (IsVertical)
                {
                    if (Bottom.Equals(m_Start)) m_StartFill = value;
                    else m_EndFill = value;
                }
                else
                {
                    if (Right.Equals(m_Start)) m_StartFill = value;
                    else m_EndFill = value;
                }
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
            get
            {
                if (IsVertical)
                {
                    if (Bottom.Equals(m_Start)) return m_StartFill;
                    else return m_EndFill;
                }
                else
                {
                    if (Right.Equals(m_Start)) return m_StartFill;
                    else return m_EndFill;
                }
            }
        }

        public bool LeftFill
        {
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                if (IsVertical)
                {
                    if (Bottom.Equals(m_Start)) m_StartFill = value;
                    else m_EndFill = value;
                }
                else
                {
                    if (Left.Equals(m_Start)) m_StartFill = value;
                    else m_EndFill = value;
                }
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
            get
            {
                if (IsVertical)
                {
                    if (Bottom.Equals(m_Start)) return m_StartFill;
                    else return m_EndFill;
                }
                else
                {
                    if (Left.Equals(m_Start)) return m_StartFill;
                    else return m_EndFill;
                }
            }
        }

        public bool RightFill
        {
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                if (IsVertical)
                {
                    if (Top.Equals(m_Start)) m_StartFill = value;
                    else m_EndFill = value;
                }
                else
                {
                    if (Right.Equals(m_Start)) m_StartFill = value;
                    else m_EndFill = value;
                }
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
            get
            {
                if (IsVertical)
                {
                    if (Top.Equals(m_Start)) return m_StartFill;
                    else return m_EndFill;
                }
                else
                {
                    if (Right.Equals(m_Start)) return m_StartFill;
                    else return m_EndFill;
                }
            }

        }

        public float StartWidth
        {
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_StartWidth = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
            get { return m_StartWidth; }
        }

        public float EndWidth
        {
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_EndWidth = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
            get { return m_EndWidth; }
        }

        /// <summary>
        /// Mapping as LeftTopShape. m_StartWidth and m_EndWidth are separate from m_Width, which is
        /// the only width HighLight swaps.
        /// </summary>
        public float LeftTopWidth
        {
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                if (IsVertical)
                {
                    if (Top.Equals(m_Start)) m_StartWidth = value;
                    else m_EndWidth = value;
                }
                else
                {
                    if (Left.Equals(m_Start)) m_StartWidth = value;
                    else m_EndWidth = value;
                }
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
            get
            {
                if (IsVertical)
                {
                    if (Top.Equals(m_Start)) return m_StartWidth;
                    else return m_EndWidth;
                }
                else
                {
                    if (Left.Equals(m_Start)) return m_StartWidth;
                    else return m_EndWidth;
                }
            }
        }

        public float RightBottomWidth
        {
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                if (IsVertical)
                {
                    if (Bottom.Equals(m_Start)) m_StartWidth = value;
                    else m_EndWidth = value;
                }
                else
                {
                    if (Right.Equals(m_Start)) m_StartWidth = value;
                    else m_EndWidth = value;
                }
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
            get
            {
                if (IsVertical)
                {
                    if (Bottom.Equals(m_Start)) return m_StartWidth;
                    else return m_EndWidth;
                }
                else
                {
                    if (Right.Equals(m_Start)) return m_StartWidth;
                    else return m_EndWidth;
                }
            }
        }

        public float LeftWidth
        {
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                if (IsVertical)
                {
                    if (Bottom.Equals(m_Start)) m_StartWidth = value;
                    else m_EndWidth = value;
                }
                else
                {
                    if (Left.Equals(m_Start)) m_StartWidth = value;
                    else m_EndWidth = value;
                }
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
            get
            {
                if (IsVertical)
                {
                    if (Bottom.Equals(m_Start)) return m_StartWidth;
                    else return m_EndWidth;
                }
                else
                {
                    if (Left.Equals(m_Start)) return m_StartWidth;
                    else return m_EndWidth;
                }
            }
        }

        public float RightWidth
        {
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                if (IsVertical)
                {
                    if (Top.Equals(m_Start)) m_StartWidth = value;
                    else m_EndWidth = value;
                }
                else
                {
                    if (Right.Equals(m_Start)) m_StartWidth = value;
                    else m_EndWidth = value;
                }
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
            get
            {
                if (IsVertical)
                {
                    if (Top.Equals(m_Start)) return m_StartWidth;
                    else return m_EndWidth;
                }
                else
                {
                    if (Right.Equals(m_Start)) return m_StartWidth;
                    else return m_EndWidth;
                }
            }
        }

        /// <summary>
        /// GetExtendedPoint(PointF) adds this length beyond the LeftTop end. ExtStartLength and
        /// ExtEndLength write through this setter, so they raise the same events.
        /// </summary>
        public float ExtLeftTopLength
        {
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_ExtLeftTopLength = value;
                if (m_HighLight) HighLight = false;
                if(DataChanged != null) DataChanged(this, EventArgs.Empty);
            }

            get { return m_ExtLeftTopLength; }
        }

        public float ExtRightBottomLength
        {
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_ExtRightBottomLength = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }

            get { return m_ExtRightBottomLength; }
        }

        /// <summary>
        /// Start counts as the LeftTop end when it is Left on a non-vertical line or Top on a
        /// vertical one. Example: horizontal (10,0)-(0,0) has Left (0,0), which is End, so setting
        /// ExtStartLength writes ExtRightBottomLength. The setter raises no event of its own; the
        /// events come from the property it delegates to.
        /// </summary>
        public float ExtStartLength
        {
            set
            {
                if (!IsVertical)
                {
                    if (Start.Equals(Left)) ExtLeftTopLength = value;
                    else ExtRightBottomLength = value;
                }
                else
                {
                    if (Start.Equals(Top)) ExtLeftTopLength = value;
                    else ExtRightBottomLength = value;
                }
            }

            get
            {
                if (!IsVertical)
                {
                    if (Start.Equals(Left)) return m_ExtLeftTopLength;
                    else return m_ExtRightBottomLength;
                }
                else
                {
                    if (Start.Equals(Top)) return m_ExtLeftTopLength;
                    else return m_ExtRightBottomLength;
                }
            }
        }

        /// <summary>
        /// Same test as ExtStartLength applied to End; for the (10,0)-(0,0) example End is Left, so
        /// ExtEndLength reads and writes ExtLeftTopLength.
        /// </summary>
        public float ExtEndLength
        {
            set
            {
                if (!IsVertical)
                {
                    if (End.Equals(Left)) ExtLeftTopLength = value;
                    else ExtRightBottomLength = value;
                }
                else
                {
                    if (End.Equals(Top)) ExtLeftTopLength = value;
                    else ExtRightBottomLength = value;
                }
            }

            get
            {
                if (!IsVertical)
                {
                    if (End.Equals(Left)) return m_ExtLeftTopLength;
                    else return m_ExtRightBottomLength;
                }
                else
                {
                    if (End.Equals(Top)) return m_ExtLeftTopLength;
                    else return m_ExtRightBottomLength;
                }
            }
        }

        public bool ShowMarker
        {
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_ShowMarker = value;
                if (m_HighLight) HighLight = false;
                if(DataChanged != null) DataChanged(this, EventArgs.Empty);
            }

            get { return m_ShowMarker; }
        }

        public bool LeftTopMarker
        {
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_LeftTopMarker = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }

            get { return m_LeftTopMarker; }
        }

        public Color MarkerColor
        {
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_MarkerColor = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }

            get { return m_MarkerColor; }
        }

        public float MarkerWidth
        {
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_MarkerWidth = value;
                if(m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }

            get { return m_MarkerWidth; }
        }

        public string StartEndString
        {
            // Uses each float's default ToString, so the text follows the current culture; Start
            // (0,0) and End (10,5.5) give (0,0)-(10,5.5) when the decimal separator is a dot.
            get { return "(" + Sx.ToString() + "," +Sy.ToString() + ")-(" + Ex.ToString() + "," + Ey.ToString() + ")"; }
        }

        public LineObject CenterLine
        {
            get
            {
                // A line with no thickness is its own centre line, so the same instance is
                // returned, not a copy.
                if (m_Thickness == 0) return this;
                
                // The offset is built in a local frame where the line runs from (0,0) to (L,0);
                // both points are shifted by half the thickness on Y, then rotated by the line's
                // angle and moved back to Start.
                float L = GetLength();
                float x1 = 0;
                float y1 = 0;
                float x2 = L;
                float y2 = 0;
                float angle = GetAngle();

                if (m_Location == LineLocationEnum.Top)
                {
                    // Lines pointing leftward (angle above 90 and up to 270) flip the sign so the
                    // offset lands on the same world side for both directions. Example, thickness
                    // 4: Start (0,0), End (10,0), angle 0 gives local y -2 and (0,-2)-(10,-2);
                    // reversed, Start (10,0), End (0,0), angle 180 gives local y +2, which the
                    // rotation turns into (10,-2)-(0,-2).
                    if (90 < angle && angle <= 270)
                    {
                        y1 = m_Thickness / 2;
                        y2 = m_Thickness / 2;
                    }
                    else
                    {
                        y1 = -m_Thickness / 2;
                        y2 = -m_Thickness / 2;
                    }
                }
                else if (m_Location == LineLocationEnum.Bottom)
                {
                    // Bottom uses the opposite signs, placing the centre line on the other side by
                    // the same half-thickness.
                    if (90 < angle && angle <= 270)
                    {
                        y1 = -m_Thickness / 2;
                        y2 = -m_Thickness / 2;
                    }
                    else
                    {
                        y1 = m_Thickness / 2;
                        y2 = m_Thickness / 2;
                    }
                }
                else return this;

                // Standard 2D rotation by the angle from GetAngle (degrees, 0 to 360), applied to
                // both local points before they are offset by Start. Locations other than Top and
                // Bottom have already returned this.
                double radian = Math.PI * angle / 180;
                float s = (float)Math.Sin(radian);
                float c = (float)Math.Cos(radian);
                float rx1 = x1 * c - y1 * s;
                float ry1 = y1 * c + x1 * s;
                float rx2 = x2 * c - y2 * s;
                float ry2 = y2 * c + x2 * s;
                rx1 = rx1 + m_Start.X;
                ry1 = ry1 + m_Start.Y;
                rx2 = rx2 + m_Start.X;
                ry2 = ry2 + m_Start.Y;

                // Only the two points are carried over; the result has default styling and zero
                // thickness, so asking it for its own CenterLine returns itself.
                return new LineObject(new PointF(rx1, ry1), new PointF(rx2, ry2));
            }
        }

        //----------------------------------------------------------------

        public bool HighLight
        {
            // Start, End, Name, Layer and many other setters turn HighLight off before raising
            // DataChanged, and m_Info_DataChanged does the same. This setter itself raises no
            // events.
            set
            {
                // When turning on, the current colour and width are saved unless both already equal
                // the highlight values. This stops a second HighLight = true from saving the
                // highlight colour as the original. Turning off restores whatever was saved last,
                // even if HighLight was never on.
                m_HighLight = value;
                if (m_HighLight)
                {
                    // Example: colour blue, width 2; HighLight = true saves blue and 2 and sets
                    // yellow and 4. A second true finds yellow and 4 equal to the highlight values
                    // and skips the save, so false still restores blue and 2.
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
                    m_Color = m_OriginalColor;
                    m_Width = m_OriginalWidth;
                }
            }
            get { return m_HighLight; }
        }

        //------------------------------------------------------------------

        /// <summary>
        /// 선 이름을 표시할지 여부를 확인하거나 변경함
        /// </summary>
        public bool ShowName
        {
            set { m_ShowName = value; }
            get { return m_ShowName; }
        }

        /// <summary>
        /// 선 보이기 여부를 확인하거나 변경함
        /// </summary>
        public bool Visible
        {
            // These flags are stored with no events and no highlight change, so DataChanged
            // listeners are not told of these toggles.
            set { m_Visible = value; }
            get { return m_Visible; }
        }

        /// <summary>
        /// 선 선택가능 여부를 확인하거나 변경함
        /// </summary>
        public bool Enabled
        {
            set { m_Enabled = value; }
            get { return m_Enabled; }
        }

        /// <summary>
        /// 수평선 여부를 반환함(읽기전용)
        /// </summary>
        public bool IsHorizontal
        {
            // Exact float comparison. A zero-length line is both horizontal and vertical, so
            // members that test IsHorizontal first and those that test IsVertical first treat it
            // differently.
            get { return m_Start.Y.Equals(m_End.Y); }
        }

        public float Slope
        {
            get 
            {
                // Rise over run from Left to Right, which gives the same value whichever end is
                // Start. Example: (6,4)-(2,1) has Left (2,1), Right (6,4) and slope 0.75. Vertical
                // lines return float.MaxValue so IsParallel can still compare them.
                if (Left.X != Right.X) return (Right.Y - Left.Y) / (Right.X - Left.X);
                else return float.MaxValue;
            }
        }

        /// <summary>
        /// 수직선 여부를 반환함(읽기전용)
        /// </summary>
        public bool IsVertical
        {
            get { return m_Start.X.Equals(m_End.X); }
        }

        /// <summary>
        /// 경사선 여부를 반환함(읽기전용)
        /// </summary>
        public bool IsInclined
        {
            // True only when both coordinates differ; IsUpward and IsDownward depend on this guard
            // to avoid a zero run.
            get { return !(m_Start.X.Equals(m_End.X)) && !(m_Start.Y.Equals(m_End.Y)); }
        }

        /// <summary>
        /// 경사선중 상향선 여부를 반환함(읽기전용)
        /// </summary>
        public bool IsUpward
        {
            get 
            {
                // Sign of the slope from Left to Right: (0,0)-(2,2) gives 1 and counts as upward,
                // (0,2)-(2,0) gives -1 and counts as downward. How that looks on screen depends on
                // how the drawing maps Y.
                if (IsInclined) return (Right.Y - Left.Y) / (Right.X - Left.X) > 0;
                else return false;
            }
        }

        /// <summary>
        /// 경사선중 하향선 여부를 반환함(읽기전용)
        /// </summary>
        public bool IsDownward
        {
            get
            {
                if (IsInclined) return (Right.Y - Left.Y) / (Right.X - Left.X) < 0;
                else return false;
            }
        }

        //---------------------------------------------------------------

        /// <summary>
        /// 시작점의 X 값, 읽기전전용
        /// </summary>
        public float Sx
        {
            get { return m_Start.X; }
        }

        /// <summary>
        /// 시작점의 Y 값, 읽기전용
        /// </summary>
        public float Sy
        {
            get { return m_Start.Y; }
        }

        /// <summary>
        /// 끝점의 X 값, 읽기전용
        /// </summary>
        public float Ex
        {
            get { return m_End.X; }
        }

        /// <summary>
        /// 끝점의 Y 값, 읽기전용
        /// </summary>
        public float Ey
        {
            get { return m_End.Y; }
        }

        public PointF Left
        {
            set
            {
                // Writes the raw field with no BeforeDataChange, DataChanged or highlight
                // clearing. The target end is picked from the current points, so on a non-vertical
                // line the smaller-X end is replaced; after the write the new point may no longer
                // be the Left one.
                if (!IsVertical)
                {
                    if (m_Start.X < m_End.X) m_Start = value;
                    else m_End = value;
                }
                else
                {
                    if (m_Start.Y < m_End.Y) m_Start = value;
                    else m_End = value;
                }
            }
            get
            {
                // Non-vertical: the smaller-X end. Vertical: the smaller-Y end, so Left equals
                // Bottom there. Ties go to End, so a zero-length line returns End. Example:
                // (8,1)-(3,5) gives Left (3,5).
                if (!IsVertical)
                {
                    if (m_Start.X < m_End.X) return m_Start;
                    else return m_End;
                }
                else
                {
                    if (m_Start.Y < m_End.Y) return m_Start;
                    else return m_End;
                }
            }
        }

        public PointF Right
        {
            set
            {
                // Right uses the same tests as Left with the ends swapped, so for any line whose
                // two points differ, Left and Right return different ends.
                if (!IsVertical)
                {
                    if (m_Start.X < m_End.X) m_End = value;
                    else m_Start = value;
                }
                else
                {
                    if (m_Start.Y < m_End.Y) m_End = value;
                    else m_Start = value;
                }
            }
            get
            {
                if (!IsVertical)
                {
                    if (m_Start.X < m_End.X) return m_End;
                    else return m_Start;
                }
                else
                {
                    if (m_Start.Y < m_End.Y) return m_End;
                    else return m_Start;
                }
            }
        }

        public PointF Top
        {
            set
            {
                // Non-horizontal: the larger-Y end. Horizontal: the larger-X end, so on a
                // horizontal line Top equals Right and Bottom equals Left. Like Left, the setter
                // writes the field without events.
                if (!IsHorizontal)
                {
                    if (m_Start.Y < m_End.Y) m_End = value;
                    else m_Start = value;
                }
                else
                {
                    if (m_Start.X < m_End.X) m_End = value;
                    else m_Start = value;
                }
            }
            get
            {
                if (!IsHorizontal)
                {
                    if (m_Start.Y < m_End.Y) return m_End;
                    else return m_Start;
                }
                else
                {
                    if (m_Start.X < m_End.X) return m_End;
                    else return m_Start;
                }
            }
        }

        public PointF Bottom
        {
            set
            {
                // Bottom is the smaller-Y end, or the smaller-X end on a horizontal line. For an
                // inclined line with positive slope Bottom equals Left; with negative slope, as in
                // (0,4)-(4,0), Bottom is (4,0) while Left is (0,4).
                if (!IsHorizontal)
                {
                    if (m_Start.Y < m_End.Y) m_Start = value;
                    else m_End = value;
                }
                else
                {
                    if (m_Start.X < m_End.X) m_Start = value;
                    else m_End = value;
                }
            }
            get
            {
                if (!IsHorizontal)
                {
                    if (m_Start.Y < m_End.Y) return m_Start;
                    else return m_End;
                }
                else
                {
                    if (m_Start.X < m_End.X) return m_Start;
                    else return m_End;
                }
            }
        }

        /// <summary>
        /// 선 중간점을 반환함(읽기전용)
        /// </summary>
        public PointF MidPoint
        {
            get { return new PointF((m_Start.X + m_End.X) / 2, (m_Start.Y + m_End.Y) / 2); }
        }

        /// <summary>
        /// 선 삼분 1점을 반환함(읽기전용)
        /// </summary>
        public PointF ThirdPoint
        {
            // Measured from Start, so swapping the ends changes the result. Example: Start (0,0),
            // End (12,6) gives ThirdPoint (4,2) and QuarterPoint (3,1.5).
            get { return new PointF(m_Start.X + (m_End.X - m_Start.X) / 3, m_Start.Y + (m_End.Y - m_Start.Y) / 3); }
        }

        /// <summary>
        /// 선 사분 1점을 반환함(읽기전용)
        /// </summary>
        public PointF QuarterPoint
        {
            get { return new PointF(m_Start.X + (m_End.X - m_Start.X) / 4, m_Start.Y + (m_End.Y - m_Start.Y) / 4); }
        }

        /// <summary>
        /// 선 중 가장 작은 X 값을 반환함(읽기전용)
        /// </summary>
        public float Xmin
        {
            // Xmin, Ymin, Xmax and Ymax compare the two ends directly and do not depend on the
            // Left/Top orientation rules.
            get
            {
                if (m_Start.X < m_End.X) return m_Start.X;
                else return m_End.X;
            }
        }

        /// <summary>
        /// 선 중 가장 작은 Y 값을 반환함(읽기전용)
        /// </summary>
        public float Ymin
        {
            get
            {
                if (m_Start.Y < m_End.Y) return m_Start.Y;
                else return m_End.Y;
            }
        }

        /// <summary>
        /// 선 중 가장 큰 X 값을 반환함(읽기전용)
        /// </summary>
        public float Xmax
        {
            get
            {
                if (m_Start.X > m_End.X) return m_Start.X;
                else return m_End.X;
            }
        }

        /// <summary>
        /// 선 중 가장 큰 Y 값을 반환함(읽기전용)
        /// </summary>
        public float Ymax
        {
            get
            {
                if (m_Start.Y > m_End.Y) return m_Start.Y;
                else return m_End.Y;
            }
        }
        #endregion
        //---------------------------------------------------------------

        /// <summary>
        /// 파라미터로 받은 Line 목록을 탐색하여 선의 시작점 또는 끝점에 연결되는 Line을 찾아서 반환함
        /// </summary>
        /// <param name="lst">찾고자 하는 Line 목록</param>
        /// <param name="isStart">시작점 기준 여부</param>
        /// <returns>연결되는 Line</returns>
        public LineObject GetConnectLine(List<LineObject> lst, bool isStart)
        {
            // Returns the first entry, in list order, that has either of its ends on the chosen
            // end of this line. Points are compared with exact float equality, so ends that differ
            // by rounding do not connect. Returns null when nothing matches or the list is empty.
            for (int i = 0; i < lst.Count; i++)
            {
                // LineObject does not override Equals, so this skips only the same instance; a
                // separate line with identical points is still returned.
                if (!lst[i].Equals(this))
                {
                    if(isStart)
                    {
                        if (lst[i].Start.Equals(m_Start) ||
                            lst[i].End.Equals(m_Start)) return lst[i];
                    }
                    else
                    {
                        if (lst[i].Start.Equals(m_End) ||
                            lst[i].End.Equals(m_End)) return lst[i];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 파라미터로 받은 Line 목록을 탐색하여 연결되는 Line을 찾아서 반환함
        /// </summary>
        /// <param name="lst">찾고자 하는 Line 목록</param>
        /// <returns>연결되는 Line 배열</returns>
        public LineObject[] GetConnectLines(List<LineObject> lst)
        {
            // Index 0 holds the line joined at Start and index 1 the line joined at End; either
            // can be null, and a line touching both ends appears in both slots.
            LineObject[] rlines = new LineObject[2];
            rlines[0] = GetConnectLine(lst,true);
            rlines[1] = GetConnectLine(lst,false);
            return rlines;
        }

        public List<OpenObject> Opens
        {
            set
            {
                // The list passed in is stored itself, not copied, so later changes the caller
                // makes to that list also change this line's Opens, without events.
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_Opens = value;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
            get { return m_Opens; }
        }
        //-----------------------------------------------------------------

        #region 파라미터로 받은 점(point) 또는 선 (line)을 기준으로 선의 정보를 변환함
        /// <summary>
        /// 선 정보를 복사함
        /// </summary>
        /// <returns>복사된 선 정보</returns>
        public LineObject Clone()
        {
            // Built with the nine-argument constructor, then the remaining settings go through
            // their setters; those raise events on the new line, which has no listeners yet.
            // Colour and width come from the fields, so a highlighted source passes its highlight
            // colour and width on as ordinary values while HighLight on the copy stays false. Id,
            // ShowName and HighLight are not copied.
            LineObject line = new LineObject(m_Start, m_End, m_Name,
                m_Color, m_Width, m_Style, m_Layer, m_Visible, m_Enabled);
            line.RealWidth = m_RealWidth;
            line.Location = m_Location;
            line.Thickness = m_Thickness;
            line.IsFill = m_IsFill;
            line.FillColor = m_FillColor;
            line.ExtLeftTopLength = m_ExtLeftTopLength;
            line.ExtRightBottomLength = m_ExtRightBottomLength;
            line.StartShape = m_StartShape;
            line.EndShape = m_EndShape;
            line.StartSize = m_StartSize;
            line.EndSize = m_EndSize;
            line.StartColor = m_StartColor;
            line.EndColor = m_EndColor;
            line.StartWidth = m_StartWidth;
            line.EndWidth = m_EndWidth;
            line.ShowMarker = m_ShowMarker;
            line.LeftTopMarker = m_LeftTopMarker;
            line.MarkerColor = m_MarkerColor;
            line.MarkerWidth = m_MarkerWidth;
            // The copy gets its own list holding the same elements in the same order, so adding or
            // removing entries on one line does not affect the other.
            line.Opens.Clear();
            for (int i = 0; i < m_Opens.Count; i++)
            {
                line.Opens.Add(m_Opens[i]);
            }
            line.Tag = m_Tag;
            line.SubLayer = m_SubLayer;
            line.Locked = m_Locked;
            // Going through the Info setter moves the copy's subscription to the cloned table; the
            // table made by the constructor is dropped.
            line.Info = m_Info.Clone();
            return line;
        }

        /// <summary>
        /// 선을 이동시킴
        /// </summary>
        /// <param name="x">이동할 거리 X</param>
        /// <param name="y">이동할 거리 Y</param>
        public void Move(float x, float y)
        {
            // Shifts both points in place without BeforeDataChange or DataChanged, so listeners
            // are not told. A zero offset returns early. Example: (1,1)-(4,5) moved by (2,-1)
            // becomes (3,0)-(6,4).
            if (x != 0 || y != 0)
            {
                m_Start = new PointF(m_Start.X + x, m_Start.Y + y);
                m_End = new PointF(m_End.X + x, m_End.Y + y);
            }
        }

        /// <summary>
        /// 선을 복사시킴
        /// </summary>
        /// <param name="x">이동할 거리 X</param>
        /// <param name="y">이동할 거리 Y</param>
        /// <returns>이동된 선</returns>
        public LineObject Copy(float x, float y)
        {
            // Clone first so the moved copy keeps every setting Clone carries; this line is left
            // unchanged.
            LineObject rline = Clone();
            rline.Move(x, y);
            return rline;
        }

        public void CopyData(LineObject line)
        {            
            // Copies settings but not geometry: Start, End, Visible, Enabled, ShowName, Id and the
            // m_HighLight flag stay as they are. Fields are written directly, so no
            // BeforeDataChange or DataChanged fires; the only side effect beyond the fields is the
            // Info setter moving the subscription to the cloned table.
            m_Name = line.Name;
            m_Color = line.Color;
            m_Width = line.Width;
            m_RealWidth = line.RealWidth;
            m_Style = line.Style;
            m_Layer = line.Layer;
            m_Location = line.Location;
            m_Thickness = line.Thickness;
            m_IsFill = line.IsFill;
            m_FillColor = line.FillColor;
            m_ExtLeftTopLength = line.ExtLeftTopLength;
            m_ExtRightBottomLength = line.ExtRightBottomLength;
            m_StartShape = line.StartShape;
            m_EndShape = line.EndShape;
            m_StartSize = line.StartSize;
            m_EndSize = line.EndSize;
            m_StartColor = line.StartColor;
            m_EndColor = line.EndColor;
            m_StartWidth = line.StartWidth;
            m_EndWidth = line.EndWidth;
            m_ShowMarker = line.ShowMarker;
            m_LeftTopMarker = line.LeftTopMarker;
            m_MarkerColor = line.MarkerColor;
            m_MarkerWidth = line.MarkerWidth;
            // Clears and refills this line's own list object, so a list shared in through the
            // Opens setter sees the replacement too.
            m_Opens.Clear();
            for (int i = 0; i < line.Opens.Count; i++)
            {
                m_Opens.Add(line.Opens[i]);
            }
            m_Tag = line.Tag;
            m_SubLayer = line.SubLayer;
            m_Locked = line.Locked;
            Info = line.Info.Clone();
        }

        /// <summary>
        /// Signed distance from one end to a point: isLeft measures from Bottom, otherwise from
        /// Top, using DrawingPanel.GetDistanceFromPtoP, and the value is negated when the point
        /// lies on the segment within Contains' tolerance. Example on (0,0)-(10,0): isLeft with
        /// (-3,0) gives 3, with (2,0) gives -2. On horizontal and vertical lines Bottom is the Left
        /// end; on a downward inclined line they differ.
        /// </summary>
        public float GetExtendedLength(bool isLeft, System.Drawing.PointF point)
        {
            if (isLeft)
            {
                // A point exactly at that end returns 0 before any distance is computed.
                if (point.Equals(Bottom)) return 0;
                float L4 = DrawingPanel.GetDistanceFromPtoP(Bottom, point);
                if (Contains(point, true)) return -L4;
                return L4;
            }
            else
            {
                if (point.Equals(Top)) return 0;
                float L3 = DrawingPanel.GetDistanceFromPtoP(Top, point);
                if (Contains(point, true)) return -L3;
                return L3;
            }
        }

        /// <summary>
        /// Builds a new bare segment lengthened past both ends. Without isStartEnd, leftLength goes
        /// past Left and rightLength past Right; with isStartEnd, they go past Start and End.
        /// Negative lengths shorten the segment instead.
        /// </summary>
        public LineObject GetExtendedLine(float leftLength, float rightLength, bool isStartEnd = false)
        {
            if (!isStartEnd)
            {
                System.Drawing.PointF p1 = Left;
                System.Drawing.PointF p2 = Right;

                // IsHorizontal is tested first, so a zero-length line is handled as horizontal and
                // only its X values move.
                if (IsHorizontal)
                {
                    p1 = new System.Drawing.PointF(Left.X - leftLength, Left.Y);
                    p2 = new System.Drawing.PointF(Right.X + rightLength, Right.Y);
                }
                else if (IsVertical)
                {
                    // On a vertical line Left is the smaller-Y end, so subtracting leftLength
                    // moves it further down in Y and adding rightLength moves Right further up.
                    p1 = new System.Drawing.PointF(Left.X, Left.Y - leftLength);
                    p2 = new System.Drawing.PointF(Right.X , Right.Y + rightLength);
                }
                else
                {
                    // The X shift is the extension length scaled by run over length, and GetY with
                    // includeExt finds the matching Y on the infinite line. Example: (0,0)-(3,4),
                    // length 5, leftLength 5: offset 3, x1 -3, y1 -4.
                    float offSetX1 = leftLength * (Right.X - Left.X) / GetLength();
                    float x1 = Left.X - offSetX1;
                    float y1 = GetY(x1, true);
                    p1 = new System.Drawing.PointF(x1, y1);

                    float offSetX2 = rightLength * (Right.X - Left.X) / GetLength();
                    float x2 = Right.X + offSetX2;
                    float y2 = GetY(x2, true);
                    p2 = new System.Drawing.PointF(x2, y2);
                }
                return new LineObject(p1, p2);
            }
            else
            {
                System.Drawing.PointF p1 = Start;
                System.Drawing.PointF p2 = End;

                if (IsHorizontal)
                {
                    // When Start is Left it extends toward smaller X; otherwise Start is the
                    // larger-X end and extends toward larger X. Each end therefore moves away from
                    // the other.
                    if (Start.Equals(Left))
                    {
                        p1 = new System.Drawing.PointF(Start.X - leftLength, Start.Y);
                        p2 = new System.Drawing.PointF(End.X + rightLength, End.Y);
                    }
                    else
                    {
                        p1 = new System.Drawing.PointF(Start.X + leftLength, Start.Y);
                        p2 = new System.Drawing.PointF(End.X - rightLength, End.Y);
                    }
                }
                else if (IsVertical)
                {
                    // Same rule on Y: a Bottom start moves down by leftLength and End up by
                    // rightLength, and the reverse when Start is Top.
                    if (Start.Equals(Bottom))
                    {
                        p1 = new System.Drawing.PointF(Start.X, Start.Y - leftLength);
                        p2 = new System.Drawing.PointF(End.X, End.Y + rightLength);
                    }
                    else
                    {
                        p1 = new System.Drawing.PointF(Start.X, Start.Y + leftLength);
                        p2 = new System.Drawing.PointF(End.X, End.Y - rightLength);
                    }
                }
                else
                {
                    // Taking the run as End minus Start makes the shift follow the Start-to-End
                    // direction, so Start moves backward and End forward. Example: Start (3,4),
                    // End (0,0), leftLength 5: offset -3, x1 6, y1 8.
                    float offSetX1 = leftLength * (End.X - Start.X) / GetLength();
                    float x1 = Start.X - offSetX1;
                    float y1 = GetY(x1, true);
                    p1 = new System.Drawing.PointF(x1, y1);

                    float offSetX2 = rightLength * (End.X - Start.X) / GetLength();
                    float x2 = End.X + offSetX2;
                    float y2 = GetY(x2, true);
                    p2 = new System.Drawing.PointF(x2, y2);
                }
                return new LineObject(p1, p2);
            }
        }

        /// <summary>
        /// Single-end form of GetExtendedLine: returns the point reached by extending one end by
        /// length, chosen as Left/Right, or as Start/End when isStartEnd is set. A length of zero
        /// returns that end unchanged.
        /// </summary>
        public PointF GetExtendedPoint(bool isLeft, float length, bool isStartEnd = false)
        {
            if (isLeft)
            {
                if (!isStartEnd)
                {
                    if (length == 0) return Left;

                    if (IsHorizontal) return new PointF(Left.X - length, Left.Y);
                    else if (IsVertical) return new PointF(Left.X, Left.Y - length);
                    else
                    {
                        // Same projection as GetExtendedLine: for (0,0)-(3,4) and length 10 the
                        // offset is 6, giving (-6,-8).
                        float offSetX = length * (Right.X - Left.X) / GetLength();
                        float x = Left.X - offSetX;
                        float y = GetY(x, true);
                        return new PointF(x, y);
                    }
                }
                else
                {
                    if (length == 0) return Start;

                    if (IsHorizontal)
                    {
                        // Start moves away from End: toward smaller X if it is Left, toward larger
                        // X otherwise.
                        if (Start.Equals(Left)) return new PointF(Start.X - length, Start.Y);
                        else return new PointF(Start.X + length, Start.Y);
                    }
                    else if (IsVertical)
                    {
                        // On a vertical line a Bottom start goes down in Y and a Top start goes
                        // up.
                        if (Start.Equals(Bottom)) return new PointF(Start.X, Start.Y - length);
                        else return new PointF(Start.X, Start.Y + length);
                    }
                    else
                    {
                        float offSetX = length * (End.X - Start.X) / GetLength();
                        float x = Start.X - offSetX;
                        float y = GetY(x, true);
                        return new PointF(x, y);
                    }
                }
            }
            else
            {
                if (!isStartEnd)
                {
                    if (length == 0) return Right;

                    if (IsHorizontal) return new PointF(Right.X + length, Right.Y);
                    else if (IsVertical) return new PointF(Right.X, Right.Y + length);
                    else
                    {
                        float offSetX = length * (Right.X - Left.X) / GetLength();
                        float x = Right.X + offSetX;
                        float y = GetY(x, true);
                        return new PointF(x, y);
                    }
                }
                else
                {
                    if (length == 0) return End;

                    if (IsHorizontal)
                    {
                        // End moves away from Start on X, increasing when End is Right.
                        if (End.Equals(Right)) return new PointF(End.X + length, End.Y);
                        else return new PointF(End.X - length, End.Y);
                    }
                    else if (IsVertical)
                    {
                        // On a vertical line End rises when it is Top and drops when it is Bottom,
                        // so it always moves away from Start.
                        if (End.Equals(Top)) return new PointF(End.X, End.Y + length);
                        else return new PointF(End.X, End.Y - length);
                    }
                    else
                    {
                        // The run from Start to End keeps the shift moving End further from Start;
                        // the Y value comes from the infinite line through both ends.
                        float offSetX = length * (End.X - Start.X) / GetLength();
                        float x = End.X + offSetX;
                        float y = GetY(x, true);
                        return new PointF(x, y);
                    }
                }
            }
        }

        /// <summary>
        /// 궤도의 연장으로 생성된 확장선의 끝점을 반환함
        /// </summary>
        /// <param name="point">선의 시작점 또는 끝점</param>
        /// <returns>연장하는 점</returns>
        public System.Drawing.PointF GetExtendedPoint(System.Drawing.PointF point)
        {
            // With both stored lengths at zero any point, end or not, is returned unchanged.
            if (m_ExtLeftTopLength == 0 && m_ExtRightBottomLength == 0) return point;

            if (IsHorizontal)
            {
                // Only an exact match with Left takes the ExtLeftTop branch; any other point, even
                // one that is not an end, is shifted by ExtRightBottom toward larger X.
                if (point.Equals(Left)) return new System.Drawing.PointF(point.X - m_ExtLeftTopLength,
                    point.Y);
                else return new System.Drawing.PointF(point.X + m_ExtRightBottomLength,
                    point.Y);
            }
            else if (IsVertical)
            {
                // On a vertical line the LeftTop end is Top, the larger-Y end, so it moves up by
                // ExtLeftTop while any other point moves down by ExtRightBottom.
                if (point.Equals(Top)) return new System.Drawing.PointF(point.X,
                    point.Y + m_ExtLeftTopLength);
                else return new System.Drawing.PointF(point.X,
                    point.Y - m_ExtRightBottomLength);
            }
            else
            {
                // The direction from Left to Right, divided by the length, is scaled by the stored
                // extension. Example: (0,0)-(3,4) with ExtLeftTop 5 gives (-3,-4). A point other
                // than Left yields the point past Right, not past the passed point.
                float L = GetLength();
                if (point.Equals(Left))
                {
                    float offSetX = (m_ExtLeftTopLength / L) * (Right.X - Left.X);
                    float offSetY = (m_ExtLeftTopLength / L) * (Right.Y - Left.Y);
                    return new System.Drawing.PointF(Left.X - offSetX, Left.Y - offSetY);
                }
                else
                {
                    float offSetX = (m_ExtRightBottomLength / L) * (Right.X - Left.X);
                    float offSetY = (m_ExtRightBottomLength / L) * (Right.Y - Left.Y);
                    return new System.Drawing.PointF(Right.X + offSetX, Right.Y + offSetY);
                }
            }
        }

        /// <summary>
        /// 선을 포함하고 있는 여부를 확인함
        /// </summary>
        /// <param name="point">확인하고자 하는 좌표</param>
        /// <param name="includeEnd">선 끝점 포함 여부</param>
        /// <returns>포함 여부</returns>
        public bool Contains(System.Drawing.PointF point, bool includeEnd)
        {
            // With includeEnd false only exact equality with an end excludes it; a point 0.05 away
            // from an end still counts as inside.
            if (!includeEnd)
            {
                if (point.Equals(m_Start) || point.Equals(m_End)) return false;
            }

            // GetDistanceFromPoint already turns distances under 0.1 into 0, so this test accepts
            // any point within 0.1 of the segment. Example on (0,0)-(10,0): (5,0.05) is contained,
            // (5,0.2) is not. A zero-length line yields NaN and contains nothing.
            float length = GetDistanceFromPoint(point);
            if (length < 0.001f) return true;
            else return false;
        }

        /// <summary>
        /// 파라미터로 받은 선이 해당 선에 포함되어 있는지 여부를 반환함
        /// </summary>
        /// <param name="line">포함되어 있는지를 확인하고자 하는 선</param>
        /// <param name="includeEnd">선 끝점 포함 여부</param>
        /// <returns>포함여부를 반환함</returns>
        public bool Contains(LineObject line, bool includeEnd)
        {
            // A segment counts as contained when both its ends are; every point between two points
            // within 0.1 of a straight segment is also within 0.1, so the whole segment is
            // covered.
            System.Drawing.PointF r1 = line.Start;
            System.Drawing.PointF r2 = line.End;

            if (this.Contains(r1, includeEnd) && this.Contains(r2, includeEnd)) return true;
            else return false;
        }

        /// <summary>
        /// 파라미터로 받은 선이 해당 선에 연속되어 있는지 확인함
        /// </summary>
        /// <param name="line">연속되어 있는 지 확인하고자한는 선</param>
        /// <returns>연속되어 있는지 여부</returns>
        public bool IsContinue(LineObject line)
        {
            // Parallel within IsParallel's tolerance, not overlapping, and joined end to end. Two
            // parallel lines sharing a point lie on one line, so no separate collinearity test is
            // needed. Example: (0,0)-(5,0) and (5,0)-(9,0) continue; (0,0)-(5,0) and (5,0)-(5,3)
            // do not.
            if (line.IsParallel(this))
            {
                if (!IsDuplicate(line))
                {
                    if (line.Left.Equals(Right) || line.Right.Equals(Left)) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 파라미터로 받은 선이 해당 선에 중복되어 있는지 확인함
        /// </summary>
        /// <param name="line">중복되어 있는 지 확인하고자한는 선</param>
        /// <returns>중복되어 있는지 여부</returns>
        public bool IsDuplicate(LineObject line)
        {
            // Direction components of both lines; the ratio b/l comes out the same whichever way
            // each line runs.
            float l1 = this.End.X - this.Start.X;
            float b1 = this.End.Y - this.Start.Y;
            float l2 = line.End.X - line.Start.X;
            float b2 = line.End.Y - line.Start.Y;
            // Two non-vertical lines need exactly equal slopes and two vertical lines the same X;
            // one vertical and one non-vertical line are never duplicates. The comparison is
            // exact, unlike IsParallel's 0.01 tolerance.
            if (l1 != 0 && l2 != 0)
            {
                if (b1 / l1 != b2 / l2) return false;
            }
            else if (l1 == 0 && l2 == 0)
            {
                if(this.Start.X != line.Start.X) return false;
            }
            else return false;

            // Equal slopes are not enough: the lines must also match in either direction, or have
            // an end strictly inside the other. Lines that only touch end to end fail every test
            // here and are left to IsContinue. Example: (0,0)-(6,0) and (4,0)-(10,0) overlap
            // because (4,0) lies inside the first.
            if ((this.Start.Equals(line.Start) && this.End.Equals(line.End)) ||
                (this.Start.Equals(line.End) && this.End.Equals(line.Start)) ||
                this.Contains(line.Start, false) || this.Contains(line.End, false) ||
                line.Contains(this.Start, false) || line.Contains(this.End, false)) return true;

            return false;
        }

        /// <summary>
        /// 선이 중복된 선을 반환함
        /// </summary>
        /// <param name="line">중복되는 지를 확인할 선</param>
        /// <returns>중복된 선</returns>
        public LineObject GetDuplicated(LineObject line)
        {
            // Returns the overlapping part, or null when there is none. Exact matches and full
            // containment return a clone of the contained line with its settings; partial overlaps
            // return a bare segment.
            if (!this.IsDuplicate(line)) return null;
            else if (this.IsMatch(line)) return line.Clone();
            else if (this.Contains(line, true)) return line.Clone();
            else if (line.Contains(this, true)) return this.Clone();
            else
            {
                // Partial overlap: one end of each line lies inside the other, and the result
                // joins those two ends. Example: this (0,0)-(6,0), line (4,0)-(10,0): line.Start
                // is inside this and this.Start is not inside line, so the result runs from
                // this.End (6,0) to line.Start (4,0).
                if (this.Contains(line.Start, false))
                {
                    if (line.Contains(this.Start, false))
                        return new LineObject(this.Start, line.Start);
                    else return new LineObject(this.End, line.Start);
                }
                else
                {
                    if (line.Contains(this.Start, false))
                        return new LineObject(this.Start, line.End);
                    else return new LineObject(this.End, line.End);
                }
            }
        }

        /// <summary>
        /// 선을 합쳐진 선을 반환함
        /// </summary>
        /// <param name="line">합쳐지는 선</param>
        /// <returns>합쳐신 선</returns>
        public LineObject GetMerged(LineObject line)
        {
            // Accepts overlapping or end-to-end lines and returns a bare segment spanning both, or
            // null for any other pair.
            if (!IsDuplicate(line) && !IsContinue(line)) return null;

            PointF s = PointF.Empty;
            PointF e = PointF.Empty;

            // Non-vertical lines take the smaller Left and larger Right by X; vertical ones take
            // the lower Bottom and higher Top by Y. Example: (0,0)-(5,0) with (5,0)-(9,0) gives
            // (0,0)-(9,0). Only existing ends are chosen, so the result stays on the shared line.
            if (!IsVertical)
            {
                if (Left.X < line.Left.X) s = Left;
                else s = line.Left;
                if (Right.X > line.Right.X) e = Right;
                else e = line.Right;
            }
            else
            {
                if (Bottom.Y < line.Bottom.Y) s = Bottom;
                else s = line.Bottom;
                if (Top.Y > line.Top.Y) e = Top;
                else e = line.Top;
            }

            // Equal start and end would make a zero-length line, so null is returned instead.
            if (!s.Equals(e)) return new LineObject(s, e);
            else return null;
        }

        /// <summary>
        /// 선을 지정된 선과 중복되는 부분을 제거한 선을 반환함
        /// </summary>
        /// <param name="lines">중복되는 지를 확인할 선들</param>
        /// <returns>제거된 선</returns>
        public Lines GetSubtracted(Lines lines)
        {
            // Each cutter is applied to every current piece. When a piece is changed, Remove and
            // AddLines alter the list, so the index is stepped back to visit the piece that moved
            // into its place. As a result, each cutter trims every piece it overlaps.
            Lines rlines = new Lines();
            rlines.Add(Clone());
            for (int i = 0; i < lines.Count; i++)
            {
                for (int j = 0; j < rlines.Count; j++)
                {
                    LineObject l1 = rlines[j];
                    Lines l2 = l1.GetSubtracted(lines[i]);
                    // This cutter covers the whole piece, so the piece is dropped rather than
                    // replaced.
                    if(l2.Count == 0)
                    {
                        rlines.Remove(l1);
                        j--;
                        continue;
                    }
                    else if(l2.Count == 1 && l2[0].IsMatch(l1))
                    {
                        // A single piece equal to the original means this cutter missed the piece;
                        // j is not stepped back, so the loop moves on.
                        continue;
                    }
                    else
                    {
                        // The piece was trimmed or split and is replaced by its leftovers.
                        // Example: (0,0)-(10,0) cut by (3,0)-(7,0) leaves pieces ending at (3,0)
                        // and (7,0), and later cutters are tried on both.
                        rlines.Remove(l1);
                        rlines.AddLines(l2);
                        j--;
                        continue;
                    }
                }
            }
            return rlines;
        }

        /// <summary>
        /// 선을 지정된 선과 중복되는 부분을 제거한 선을 반환함
        /// </summary>
        /// <param name="line">중복되는 지를 확인할 선</param>
        /// <returns>제거된 선</returns>
        public Lines GetSubtracted(LineObject line)
        {
            // Returns what remains of this line after removing its overlap with line. Only the
            // untouched case adds a full Clone; the other cases pass pairs of end points to
            // Lines.Add.
            Lines rlines = new Lines();
            // Not overlapping, including lines that only touch end to end: the whole line survives
            // as a clone.
            if (!IsDuplicate(line))
            {
                rlines.Add(Clone());                
            }
            else if (IsMatch(line))
            {
                // Same segment in either direction: nothing remains.
                return rlines;
            }
            else if (line.Contains(this, true))
            {
                // The cutter covers this line completely, so nothing remains.
                return rlines;
            }
            else if (Contains(line, true))
            {
                // The cutter lies inside this line. When they share an end, the one remainder runs
                // from this line's other end to the cutter's far end. Example: this (0,0)-(10,0),
                // cutter (0,0)-(4,0) leaves (10,0) to (4,0). PointF == compares values exactly.
                if (this.Start == line.Start)
                {
                    rlines.Add(this.End, line.End);
                }
                else if (this.Start == line.End)
                {
                    rlines.Add(this.End, line.Start);
                }
                else if (this.End == line.Start)
                {
                    rlines.Add(this.Start, line.End);
                }
                else if (this.End == line.End)
                {
                    rlines.Add(this.Start, line.Start);
                }
                else
                {
                    // The cutter sits strictly inside, leaving two pieces; each end of this line
                    // is paired with the cutter end nearer to Start or farther from it. Example:
                    // this (0,0)-(10,0), cutter (7,0)-(3,0): L1 7, L2 3, so Start pairs with (3,0)
                    // and End with (7,0).
                    float L1 = (float)Math.Sqrt(Math.Pow(this.Sx - line.Sx, 2) +
                            Math.Pow(this.Sy - line.Sy, 2));
                    float L2 = (float)Math.Sqrt(Math.Pow(this.Sx - line.Ex, 2) +
                            Math.Pow(this.Sy - line.Ey, 2));
                    if (L1 < L2)
                    {
                        rlines.Add(this.Start, line.Start);
                        rlines.Add(this.End, line.End);
                    }
                    else
                    {
                        rlines.Add(this.Start, line.End);
                        rlines.Add(this.End, line.Start);
                    }
                }
            }
            else
            {
                // Partial overlap: one end of each line lies inside the other. If line.Start is
                // inside this, the remainder runs from whichever end of this is outside line to
                // line.Start. Example: this (0,0)-(6,0), cutter (4,0)-(10,0): End (6,0) is inside
                // the cutter, so the remainder is Start (0,0) to (4,0).
                if (this.Contains(line.Start, false))
                {
                    if (line.Contains(End, false))
                    {
                        rlines.Add(Start, line.Start);
                    }
                    else
                    {
                        rlines.Add(End, line.Start);
                    }
                }
                else
                {
                    // Otherwise line.End is the end inside this, and the same choice pairs the
                    // outside end of this with line.End.
                    if (line.Contains(End, false))
                    {
                        rlines.Add(Start, line.End);
                    }
                    else
                    {
                        rlines.Add(End, line.End);
                    }
                }
            }
            return rlines;            
        }

        /// <summary>
        /// 선을 지정된 선과 중복되는 부분을 제거한 선을 반환함
        /// </summary>
        /// <param name="line">중복되는 지를 확인할 선</param>
        /// <returns>제거된 선</returns>
        public Lines GetSubtractedEach(LineObject line)
        {
            // Like GetSubtracted but it also keeps the parts of line that lie outside this, so the
            // result covers everything under exactly one of the two lines.
            Lines rlines = new Lines();
            if (!IsDuplicate(line))
            {
                rlines.Add(Clone());
            }
            else if (IsMatch(line))
            {
                return rlines;
            }
            else if (line.Contains(this, true) || Contains(line, true))
            {
                // Whichever line holds the other, the pieces run between the outer line's ends and
                // the inner line's ends, so one pairing serves both cases. Example: this
                // (3,0)-(7,0) inside line (0,0)-(10,0) gives (3,0)-(0,0) and (7,0)-(10,0).
                if (this.Start == line.Start)
                {
                    rlines.Add(this.End, line.End);
                }
                else if (this.Start == line.End)
                {
                    rlines.Add(this.End, line.Start);
                }
                else if (this.End == line.Start)
                {
                    rlines.Add(this.Start, line.End);
                }
                else if (this.End == line.End)
                {
                    rlines.Add(this.Start, line.Start);
                }
                else
                {
                    float L1 = (float)Math.Sqrt(Math.Pow(this.Sx - line.Sx, 2) +
                            Math.Pow(this.Sy - line.Sy, 2));
                    float L2 = (float)Math.Sqrt(Math.Pow(this.Sx - line.Ex, 2) +
                            Math.Pow(this.Sy - line.Ey, 2));
                    if (L1 < L2)
                    {
                        rlines.Add(this.Start, line.Start);
                        rlines.Add(this.End, line.End);
                    }
                    else
                    {
                        rlines.Add(this.Start, line.End);
                        rlines.Add(this.End, line.Start);
                    }
                }
            }
            else
            {
                // Partial overlap adds two pieces: the part of this outside line and the part of
                // line outside this. Example: this (0,0)-(6,0), line (4,0)-(10,0) gives
                // (0,0)-(4,0) and (6,0)-(10,0).
                if (this.Contains(line.Start, false))
                {
                    if (line.Contains(End, false))
                    {
                        rlines.Add(Start, line.Start);
                        rlines.Add(End, line.End);
                    }
                    else
                    {
                        rlines.Add(End, line.Start);
                        rlines.Add(Start, line.End);
                    }
                }
                else
                {
                    if (line.Contains(End, false))
                    {
                        rlines.Add(Start, line.End);
                        rlines.Add(End, line.Start);
                    }
                    else
                    {
                        rlines.Add(End, line.End);
                        rlines.Add(Start, line.Start);
                    }
                }
            }
            return rlines;
        }

        /// <summary>
        /// 선을 지점들에 의해서 분리된 선들을 반환함
        /// </summary>
        /// <param name="points">분리하는 점</param>
        /// <returns>분리된 선들</returns>
        public Lines GetDivided(Points points)
        {
            // Starting from a clone, each point splits the first piece that holds it strictly
            // inside, and the loop then moves to the next point, so each point splits at most one
            // piece. Points on an end or off the line change nothing.
            Lines rlines = new Lines();
            rlines.Add(Clone());
            for (int i = 0; i < points.Count; i++)
            {
                for (int j = 0; j < rlines.Count; j++)
                {
                    Lines temps = rlines[j].GetDivided(points[i].Point);
                    if (temps.Count > 1)
                    {
                        rlines.AddLines(temps);
                        rlines.Remove(rlines[j]);
                        break;
                    }
                }
            }
            return rlines;
        }

        /// <summary>
        /// 선을 지점들에 의해서 분리된 선들을 반환함
        /// </summary>
        /// <param name="points">분리하는 점</param>
        /// <returns>분리된 선들</returns>
        public Lines GetDivided(PointF[] points)
        {
            // Example: (0,0)-(10,0) with points (4,0) and (7,0): the first gives (0,0)-(4,0) and
            // (4,0)-(10,0); the second misses the first piece and splits the second, ending with
            // three pieces. The order of the result comes from the list edits, not from position
            // along the line.
            Lines rlines = new Lines();
            rlines.Add(Clone());
            for (int i = 0; i < points.Length; i++)
            {
                for (int j = 0; j < rlines.Count; j++)
                {
                    Lines temps = rlines[j].GetDivided(points[i]);
                    if (temps.Count > 1)
                    {
                        // Remove is given rlines[j] after AddLines, so this relies on AddLines
                        // leaving the split piece at index j.
                        rlines.AddLines(temps);
                        rlines.Remove(rlines[j]);
                        break;
                    }
                }
            }
            return rlines;
        }

        /// <summary>
        /// 선을 지점들에 의해서 분리된 선들을 반환함
        /// </summary>
        /// <param name="lst">분리하는 점</param>
        /// <returns>분리된 선들</returns>
        public Lines GetDivided(List<PointObject> lst)
        {
            // Copies each PointObject's Point into an array and reuses the PointF[] overload; an
            // empty list gives a single clone.
            PointF[] points = new PointF[lst.Count];
            for (int i = 0; i < points.Length; i++)
            {
                points[i] = lst[i].Point;
            }
            return GetDivided(points);
        }

        /// <summary>
        /// 선을 지정된 점으로 분리된 선들을 반환함
        /// </summary>
        /// <param name="point">분리하는 점</param>
        /// <returns>분리된 선들</returns>
        public Lines GetDivided(PointF point)
        {
            // Contains with includeEnd false rejects the two exact ends, so a split never creates
            // a zero-length piece. The halves run Start-to-point and point-to-End, keeping the
            // original direction. Example: (0,0)-(10,0) at (4,0) gives (0,0)-(4,0) and
            // (4,0)-(10,0).
            Lines rlines = new Lines();
            if (Contains(point, false))
            {
                rlines.Add(m_Start, point);
                rlines.Add(point, m_End);
            }
            else
            {
                rlines.Add(Clone());
            }
            return rlines;
        }

        /// <summary>
        /// 선의 기울기에 직각으로 이동 시킨 선을 반환함
        /// </summary>
        /// <param name="d">거리</param>
        /// <returns>이동된 선</returns>
        public LineObject GetTranslated(float d)
        {
            // Returns a bare copy shifted by d at right angles to the line; horizontal lines move
            // on Y and vertical ones on X.
            if (IsHorizontal) return new LineObject(new PointF(Sx, Sy + d),
                new PointF(Ex, Ey + d));
            else if (IsVertical) return new LineObject(new PointF(Sx + d, Sy),
                new PointF(Ex + d, Ey));
            else
            {
                // The shift is (-d·sinθ, d·cosθ), perpendicular to the direction at θ =
                // atan(slope), which lies between -90° and 90°, so the side does not depend on
                // which end is Start. Example: (0,0)-(4,4), d = √2: θ 45°, shift (-1,1), result
                // (-1,1)-(3,5).
                double th = Math.Atan((Ey - Sy) / (Ex - Sx));
                if (Ex - Sx == 0) th = Math.PI / 2;
                double sinth = Math.Sin(th);
                double costh = Math.Cos(th);
                double dx = -d * sinth;
                double dy = d * costh;
                PointF s = new PointF((float)(Sx + dx), (float)(Sy + dy));
                PointF e = new PointF((float)(Ex + dx), (float)(Ey + dy));
                return new LineObject(s, e);
            }
        }

        /// <summary>
        /// 선을 각도와 중심 점을 이용해 회전된 선을 반환함
        /// </summary>
        /// <param name="center">중심점</param>
        /// <param name="angle">각도</param>
        /// <returns>회전된 선</returns>
        public LineObject GetRotated(PointF center, float angle)
        {
            // Delegates to DrawingPanel.GetRotatedLine; Rotated below builds its copy itself from
            // DrawingPanel.GetRotatedPoint and carries every setting over.
            return DrawingPanel.GetRotatedLine(this, center, angle);
        }

        #endregion
        //--------------------------------------------------------------

        #region 파라미터로 받은 선 정보와 해당 선의 정보를 비교하여 결과를 반환함

        /// <summary>
        /// 선 시작점과 끝점이 일치하는 지 여부를 확인함
        /// </summary>
        /// <param name="line">일치여부를 확인할 선</param>
        /// <returns>일치여부</returns>
        public bool IsMatch(LineObject line)
        {
            // Exact float match of both ends in either direction; style and other settings are not
            // compared.
            if ((line.Start.Equals(m_Start) && line.End.Equals(m_End)) ||
                (line.Start.Equals(m_End) && line.End.Equals(m_Start))) return true;
            else return false;
        }

        /// <summary>
        /// Y값의 X값을 Search함
        /// </summary>
        public float GetX(float y, bool includeExt)
        {
            // Finds the X where the line reaches height y by crossing it with a horizontal helper
            // segment reaching 10 units past Left and Right. With includeExt both are treated as
            // unbounded, so any y on the infinite line works; a horizontal line is parallel to the
            // helper and gives NaN. Example: (0,0)-(3,4) at y 2 gives 1.5.
            PointF np1 = new PointF(Left.X - 10, y);
            PointF np2 = new PointF(Right.X + 10, y);
            LineObject nline = new LineObject(np1, np2);
            PointF p = GetCrossPoint(nline, includeExt);
            // float.Equals treats NaN as equal to NaN, so this test does detect the
            // no-intersection result.
            if (!p.X.Equals(float.NaN)) return p.X;
            else return float.NaN;
        }

        /// <summary>
        /// Y값의 X값을 Search함
        /// </summary>
        public float GetX(float y)
        {
            // Without includeExt the crossing must lie within both segments, so a y outside the
            // line's Y range gives NaN.
            PointF np1 = new PointF(Left.X - 10, y);
            PointF np2 = new PointF(Right.X + 10, y);
            LineObject nline = new LineObject(np1, np2);
            PointF p = GetCrossPoint(nline);
            if (!p.X.Equals(float.NaN)) return p.X;
            else return float.NaN;
        }

        /// <summary>
        /// X값의 Y값을 Search함
        /// </summary>
        public float GetY(float x, bool includeExt)
        {
            // Vertical helper from 10 below Bottom to 10 above Top; a vertical line is parallel to
            // it and gives NaN. GetExtendedLine and GetExtendedPoint call this with includeExt
            // true to place points beyond the ends. Example: (0,0)-(3,4) at x -3 gives -4.
            PointF np1 = new PointF(x, Bottom.Y - 10);
            PointF np2 = new PointF(x, Top.Y + 10);
            LineObject nline = new LineObject(np1, np2);
            PointF p = GetCrossPoint(nline, includeExt);
            if (!p.Y.Equals(float.NaN)) return p.Y;
            else return float.NaN;
        }

        /// <summary>
        /// X값의 Y값을 Search함
        /// </summary>
        public float GetY(float x)
        {
            // Bounded form: x must fall within the line's X range or NaN comes back.
            PointF np1 = new PointF(x, Bottom.Y - 10);
            PointF np2 = new PointF(x, Top.Y + 10);
            LineObject nline = new LineObject(np1, np2);
            PointF p = GetCrossPoint(nline);
            if (!p.Y.Equals(float.NaN)) return p.Y;
            else return float.NaN;
        }

        /// <summary>
        /// 파라미터로 받은 선과 교차하는 교차점을 반환함
        /// </summary>
        /// <param name="line">교차점을 구할 선</param>
        /// <param name="includeExt">연장선 포함 여부</param>
        /// <returns>교차하는 Point</returns>
        public PointF GetCrossPoint(LineObject line, bool includeExt)
        {
            // Solves Start + t1·d1 = line.Start + t2·d2 in double precision. L is the cross
            // product of the two directions and is zero for parallel or zero-length lines, which
            // return (NaN, NaN).
            double x1 = m_Start.X;
            double y1 = m_Start.Y;
            double dx1 = m_End.X - m_Start.X;
            double dy1 = m_End.Y - m_Start.Y;
            double x2 = line.Start.X;
            double y2 = line.Start.Y;
            double dx2 = line.End.X - line.Start.X;
            double dy2 = line.End.Y - line.Start.Y;
            double L = dx2 * dy1 - dx1 * dy2;
            if (L != 0)
            {
                double X3 = x2 - x1;
                double Y3 = y2 - y1;
                // Example: this (0,0)-(10,0), line (4,-5)-(4,5): L -100, X3 4, Y3 -5, so t1 0.4,
                // t2 0.5 and the point is (4,0).
                double t1 = (dx2 * Y3 - dy2 * X3) / L;
                double t2 = (dx1 * Y3 - dy1 * X3) / L;
                double c_x = x1 + dx1 * t1;
                double c_y = y1 + dy1 * t1;
                // Snaps the result onto an axis-aligned line's exact coordinate so rounding in t1
                // cannot move it off the line; for a horizontal/vertical pair both coordinates
                // come straight from the inputs.
                if (this.IsHorizontal)
                {
                    c_y = this.m_Start.Y;
                    if (line.IsVertical) c_x = line.Sx;
                }
                else if (this.IsVertical)
                {
                    c_x = this.m_Start.X;
                    if (line.IsHorizontal) c_y = line.Sy;
                }

                // With includeExt both lines count as unbounded; otherwise t1 and t2 must both lie
                // in [0,1], ends included.
                if (includeExt)
                {
                    return new System.Drawing.PointF((float)c_x, (float)c_y);
                }
                else
                {
                    if ((0 <= t1 && t1 <= 1) && (0 <= t2 && t2 <= 1))
                    {
                        return new System.Drawing.PointF((float)c_x, (float)c_y);
                    }
                }
            }
            return new System.Drawing.PointF(float.NaN, float.NaN);
        }

        /// <summary>
        /// 파라미터로 받은 선과 교차하는 교차점을 반환함(연장선 제외)
        /// </summary>
        /// <param name="line">교차점을 구할 선</param>
        /// <returns>교차하는 Point</returns>
        public PointF GetCrossPoint(LineObject line)
        {
            double x1 = m_Start.X;
            double y1 = m_Start.Y;
            double dx1 = m_End.X - m_Start.X;
            double dy1 = m_End.Y - m_Start.Y;
            double x2 = line.Start.X;
            double y2 = line.Start.Y;
            double dx2 = line.End.X - line.Start.X;
            double dy2 = line.End.Y - line.Start.Y;
            double L = dx2 * dy1 - dx1 * dy2;
            if (L != 0)
            {
                double X3 = x2 - x1;
                double Y3 = y2 - y1; ;
                double t1 = (dx2 * Y3 - dy2 * X3) / L;
                double t2 = (dx1 * Y3 - dy1 * X3) / L;
                // Same solve as the overload above, with the bounds check applied before the point
                // is built; ends count as inside.
                if ((0 <= t1 && t1 <= 1) && (0 <= t2 && t2 <= 1))
                {
                    double c_x = x1 + dx1 * t1;
                    double c_y = y1 + dy1 * t1;
                    if (this.IsHorizontal)
                    {
                        c_y = this.m_Start.Y;
                        if (line.IsVertical) c_x = line.Sx;
                    }
                    else if (this.IsVertical)
                    {
                        c_x = this.m_Start.X;
                        if (line.IsHorizontal) c_y = line.Sy;
                    }
                    return new System.Drawing.PointF((float)c_x, (float)c_y);
                }
            }
            return new System.Drawing.PointF(float.NaN, float.NaN);
        }

        /// <summary>
        /// 파라미터로 받은 선과 교차하는 교차점이 있는지 여부를 반환함
        /// </summary>
        /// <param name="line">교차점을 구할 선</param>
        /// <param name="includeExt">연장선 포함 여부</param>
        /// <returns>교차 여부</returns>
        public bool HasCrossPoint(LineObject line, bool includeExt)
        {
            // Relies on float.Equals matching NaN to NaN to tell a real crossing from the
            // no-intersection result.
            return !GetCrossPoint(line, includeExt).X.Equals(float.NaN);
        }

        /// <summary>
        /// 파라미터로 받은 선과 교차하는 교차점이 있는지 여부를 반환함(연장선 제외)
        /// </summary>
        /// <param name="line">교차점을 구할 선</param>
        /// <returns>교차 여부</returns>
        public bool HasCrossPoint(LineObject line)
        {
            // Cross-product test that does not build the point. Coordinates are taken relative to
            // this.Start: b is this line's direction, c and d are the other line's ends.
            float ax = this.Start.X;
            float ay = this.Start.Y;
            float bx = this.End.X - ax;
            float by = this.End.Y - ay;
            float cx = line.Start.X - ax;
            float cy = line.Start.Y - ay;
            float dx = line.End.X - ax;
            float dy = line.End.Y - ay;
            // area1 and area2 are the cross products of c and d with b; a product at or below zero
            // means the other line's ends lie on opposite sides of this line or touch it.
            float area1 = cx * by - cy * bx;
            float area2 = dx * by - dy * bx;
            if (area1 * area2 <= 0)
            {
                // area3/area4 is the parameter t along this line where the other line meets it.
                // The branches accept 0 ≤ t < 1, so a crossing exactly at this.End returns false,
                // unlike GetCrossPoint(line), while one at this.Start returns true. Parallel lines
                // give area4 0 and fail both branches.
                float box = dx - cx;
                float boy = dy - cy;
                float area3 = cy * box - cx * boy;
                float area4 = by * box - bx * boy;
                // Example: this (0,0)-(10,0), line (4,-5)-(4,5): area1 50, area2 -50, area3 -40,
                // area4 -100, so t is 0.4 and the result is true.
                if (area4 > 0)
                {
                    if (area3 < area4 && area3 >= 0) return true;
                }
                else
                {
                    if (area3 > area4 && area3 <= 0) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 선의 길이를 반환함
        /// </summary>
        /// <returns>선의 길이</returns>
        public float GetLength()
        {
            // Euclidean distance between the ends; (0,0)-(3,4) gives 5. A zero-length line gives
            // 0, but it counts as horizontal, so the inclined branches that divide by this length
            // never see it.
            double tmp1 = Math.Pow(m_End.X - m_Start.X, 2);
            double tmp2 = Math.Pow(m_End.Y - m_Start.Y, 2);
            return (float)Math.Sqrt(tmp1 + tmp2);
        }

        /// <summary>
        /// 선의 각도를 반환함(시작점 기준)
        /// </summary>
        /// <returns>각도</returns>
        public float GetAngle()
        {
            // Direction from Start to End in degrees between 0 and 360, measured from +X toward
            // +Y; a zero-length line returns 0.
            float ang = 0;
            float dx = (float)(m_End.X - m_Start.X);
            float dy = (float)(m_End.Y - m_Start.Y);
            if (dx == 0 && dy == 0) return 0;
            else if (dx == 0)
            {
                if (dy >= 0) return 90;
                else return 270;
            }
            else
            {
                // Atan gives -90 to 90, so quadrants are fixed up: dx -1, dy 1 gives -45 + 180 =
                // 135; dx 1, dy -1 gives -45 + 360 = 315; dx -1, dy -1 gives 45 + 180 = 225.
                ang = (float)(180 * Math.Atan(dy / dx) / Math.PI);
                if (dy >= 0)
                {
                    if (dx < 0) ang += 180;
                }
                else
                {
                    if (dx < 0) ang += 180;
                    else ang += 360;
                }
                return ang;
            }
        }

        /// <summary>
        /// 선의 각도를 반환함(파라미터 기준)
        /// </summary>
        /// <param name="point">기준점</param>
        /// <returns>각도</returns>
        public float GetAngle(System.Drawing.PointF point)
        {
            // Angle of the line seen from the given end toward the other end, in the same 0 to 360
            // range as GetAngle(); a point that is neither end returns 0.
            if (!point.Equals(m_Start) && !point.Equals(m_End)) return 0;
            float ang = 0;
            float dx = (float)Math.Abs(m_End.X - m_Start.X);
            float dy = (float)Math.Abs(m_End.Y - m_Start.Y);
            System.Drawing.PointF p1 = m_Start;
            System.Drawing.PointF p2 = m_End;
            if (point.Equals(m_End))
            {
                p1 = m_End;
                p2 = m_Start;
            }

            // The quadrant comes from the sign of the other end's offset and the angle from the
            // absolute rise over run. Example: from Start (0,0) toward End (3,-3) gives 360 - 45 =
            // 315; for (0,0)-(4,0) measured from End (4,0) it gives 180 - 0 = 180.
            if (p2.X >= p1.X)
            {
                if (p2.Y >= p1.Y)
                {
                    if (dx != 0) ang = (float)(180 * (Math.Atan(dy / dx)) / Math.PI);
                    else ang = 90;
                }
                else
                {
                    if (dx != 0) ang = (float)(360 - 180 * (Math.Atan(dy / dx)) / Math.PI);
                    else ang = 270;
                }
            }
            else
            {
                if (p2.Y >= p1.Y)
                {
                    if (dx != 0) ang = (float)(180 - 180 * (Math.Atan(dy / dx)) / Math.PI);
                    else ang = 90;
                }
                else
                {
                    if (dx != 0) ang = (float)(180 + 180 * (Math.Atan(dy / dx)) / Math.PI);
                    else ang = 270;
                }
            }
            return ang;
        }

        /// <summary>
        /// 선의 기울기를 비교함
        /// </summary>
        /// <param name="line">비교할 선</param>
        /// <returns>기울기 일치 여부</returns>
        public bool IsParallel(LineObject line)
        {
            // Compares Slope values within 0.01; vertical lines share float.MaxValue and match
            // each other. The tolerance is absolute, so slopes 100 and 100.005 count as parallel
            // while 100 and 100.02 do not.
            return Math.Abs(Slope - line.Slope) < 0.01f;
        }
        #endregion
        //-------------------------------------------------------------

        /// <summary>
        /// 선을 정규화 한(위치, 각도등) 선을 반환함
        /// </summary>
        /// <returns>정규화된 선</returns>
        public LineObject Normalize()
        {
            // Reorders a horizontal line to run toward larger X and a vertical line toward larger
            // Y; inclined lines stay as they are. It changes this instance and returns it. The
            // swap goes through the Start and End setters, so BeforeDataChange and DataChanged
            // fire twice and HighLight is turned off.
            if (IsHorizontal)
            {
                if (End.X < Start.X)
                {
                    PointF temp1 = Start;
                    PointF temp2 = End;
                    Start = temp2;
                    End = temp1;
                }
            }
            else if (IsVertical)
            {
                if (End.Y < Start.Y)
                {
                    PointF temp1 = Start;
                    PointF temp2 = End;
                    Start = temp2;
                    End = temp1;
                }
            }
            return this;
        }

        //-------------------------------------------------------------

        private float GetDistanceFromPoint(System.Drawing.PointF p)
        {
            // Distance from p to the segment. L and H are the direction, t its squared length and
            // k the projection of p - Start onto it.
            float L = (float)((float)End.X - (float)Start.X);
            float H = (float)((float)End.Y - (float)Start.Y);
            float t = (float)(Math.Pow(L, 2) + Math.Pow(H, 2));
            float a = (float)((float)p.X - (float)Start.X);
            float b = (float)((float)p.Y - (float)Start.Y);
            float k = (float)((float)a * (float)L + (float)b * (float)H);

            // k above t means p projects past End; a and b are recomputed as End - p, which makes
            // k negative so the end-point branch below measures from End.
            if (t < k)
            {
                a = (float)((float)End.X - (float)p.X);
                b = (float)((float)End.Y - (float)p.Y);
                k = (float)((float)a * (float)L + (float)b * (float)H);
            }

            // Negative k: p lies before Start, or past End after the swap above, so the distance
            // is to that end point.
            if (k < 0)
            {
                float d0 = (float)(Math.Sqrt(Math.Pow((double)a, 2) + Math.Pow((double)b, 2)));
                if (d0 < 0.1f) d0 = 0;
                return d0;
            }
            else
            {
                // Otherwise the perpendicular distance is the cross product over the length.
                // Results under 0.1 become 0, which gives Contains its tolerance. Example on
                // (0,0)-(10,0): p (5,0.05) gives k 50, t 100 and 0.05, snapped to 0; p (12,0)
                // gives 2 from End. A zero-length line reaches here with t 0 and yields NaN.
                float d1 = (float)(Math.Abs((double)a * (double)H - (double)b * (double)L)
                    / Math.Sqrt((double)t));
                if (d1 < 0.1f) d1 = 0;
                return d1;
            }
        }

        /// <summary>
        /// 선을 회전시킨 선을 반환함
        /// </summary>
        /// <param name="center">회전 중심 점</param>
        /// <param name="angle">회전하고자하는 각도</param>
        /// <returns>회전된 선</returns>
        public LineObject Rotated(System.Drawing.PointF center, float angle)
        {
            // Both ends go through DrawingPanel.GetRotatedPoint and every setting Clone copies is
            // applied to the result, raising events only on the new line. This line is unchanged;
            // Rotate below changes it in place.
            System.Drawing.PointF rs = DrawingPanel.GetRotatedPoint(m_Start, center, angle);
            System.Drawing.PointF re = DrawingPanel.GetRotatedPoint(m_End, center, angle);
            LineObject rline = new LineObject(rs, re, m_Name,
                m_Color, m_Width, m_Style, m_Layer, m_Visible, m_Enabled);
            rline.RealWidth = m_RealWidth;
            rline.Location = m_Location;
            rline.Thickness = m_Thickness;
            rline.IsFill = m_IsFill;
            rline.FillColor = m_FillColor;
            rline.ExtLeftTopLength = m_ExtLeftTopLength;
            rline.ExtRightBottomLength = m_ExtRightBottomLength;
            rline.StartShape = m_StartShape;
            rline.EndShape = m_EndShape;
            rline.StartSize = m_StartSize;
            rline.EndSize = m_EndSize;
            rline.StartColor = m_StartColor;
            rline.EndColor = m_EndColor;
            rline.StartWidth = m_StartWidth;
            rline.EndWidth = m_EndWidth;
            rline.ShowMarker = m_ShowMarker;
            rline.LeftTopMarker = m_LeftTopMarker;
            rline.MarkerColor = m_MarkerColor;
            rline.MarkerWidth = m_MarkerWidth;
            for (int i = 0; i < m_Opens.Count; i++)
            {
                rline.Opens.Add(m_Opens[i]);
            }
            rline.Tag = m_Tag;
            rline.SubLayer = m_SubLayer;
            rline.Locked = m_Locked;
            rline.Info = m_Info.Clone();
            return rline;
        }

        /// <summary>
        /// 선을 회전시킴
        /// </summary>
        /// <param name="center">회전 중심 점</param>
        /// <param name="angle">회전하고자하는 각도</param>
        public void Rotate(System.Drawing.PointF center, float angle)
        {
            // Moves the points in place with no events and no highlight change.
            m_Start = DrawingPanel.GetRotatedPoint(m_Start, center, angle);
            m_End = DrawingPanel.GetRotatedPoint(m_End, center, angle);
        }

        /// <summary>
        /// 선을 반전시킴
        /// </summary>
        /// <param name="line">기준선</param>
        public void Invert(LineObject line)
        {
            // Mirrors this line across a horizontal or vertical axis line; the locals hide the
            // Sx/Sy/Ex/Ey properties. An inclined axis matches neither branch, so the points are
            // written back unchanged. Example: axis (0,2)-(10,2) turns (1,5)-(3,7) into
            // (1,-1)-(3,-3). No events are raised.
            float Sx = m_Start.X;
            float Sy = m_Start.Y;
            float Ex = m_End.X;
            float Ey = m_End.Y;

            if (line.IsHorizontal)
            {
                Sy -= line.Start.Y;
                Ey -= line.End.Y;

                Sy = -Sy;
                Ey = -Ey;

                Sy += line.Start.Y;
                Ey += line.End.Y;
            }
            else if (line.IsVertical)
            {            
                Sx -= line.Start.X;
                Ex -= line.End.X;

                Sx = -Sx;
                Ex = -Ex;

                Sx += line.Start.X;
                Ex += line.End.X;
            }

            m_Start = new PointF(Sx, Sy);
            m_End = new PointF(Ex, Ey);
        }

        /// <summary>
        /// 선을 폴리곤 객체로 반환함
        /// </summary>
        /// <param name="thickness">폴리곤의 두께</param>
        /// <returns>변환된 폴리곤 객체</returns>
        public PolygonObject ToPolygonObject(float thickness = 0)
        {
            // A zero argument falls back to the stored thickness; with both zero there is no band
            // and null is returned.
            if (thickness == 0) thickness = m_Thickness;
            if (thickness == 0) return null;

            float L = GetLength();

            // Builds the band as an axis-aligned rectangle of length L starting at Left and
            // reaching half the thickness on each side, then rotates its corners about Left by the
            // angle from Left toward Right. Example: Left (0,0), Right (3,4), thickness 2: corners
            // (0,-1), (5,-1), (5,1), (0,1), turned by about 53.13 degrees.
            System.Drawing.PointF p1 = Left;
            System.Drawing.PointF p2 = new PointF(p1.X + L, p1.Y);

            System.Drawing.PointF[] pts = new System.Drawing.PointF[4];
            pts[0] = new System.Drawing.PointF(p1.X, p1.Y - thickness / 2);
            pts[1] = new System.Drawing.PointF(p2.X, p2.Y - thickness / 2);
            pts[2] = new System.Drawing.PointF(p2.X, p2.Y + thickness / 2);
            pts[3] = new System.Drawing.PointF(p1.X, p1.Y + thickness / 2);

            // Horizontal lines give angle 0 and skip the rotation; a vertical line, whose Left is
            // its lower-Y end, gives 90.
            float ang = GetAngle(Left);
            if (ang != 0) pts = DrawingPanel.GetRotatedPoint(pts, p1, ang);
            return new PolygonObject(pts);
        }

        private void m_Info_DataChanged(object sender, EventArgs e)
        {
            // Handler for changes inside the Info table: it turns the highlight off and raises
            // DataChanged with this line as sender, but raises no BeforeDataChange.
            if (m_HighLight) HighLight = false;
            if (DataChanged != null) DataChanged(this, EventArgs.Empty);
        }
    }
}
