/*
 * Keeps a polyline as an array of points together with its pen, fill, end-shape and highlight
 * settings. Most setters raise BeforeDataChange before writing and DataChanged after, and many
 * also turn highlight off in between. Changes inside the Info table reach listeners through
 * m_Info_DataChanged, which every constructor subscribes and the Info setter moves to a new table.
 * HighLight swaps the current color and width for highlight values and puts the saved ones back
 * when it is turned off. Start, End, Lines, GetTotalLength and Invert read m_Points directly.
 * Clone and CopyData carry settings from one instance to another.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SYRALIO
{
    public class PolylineObject
    {
        /// <summary>
        /// Both events are checked for null before raising, so having no subscriber is fine;
        /// BeforeDataChange comes before the field is written, so a handler can still read the old
        /// value.
        /// </summary>
        public event EventHandler BeforeDataChange;
        public event EventHandler DataChanged;

        public string m_ClassName = "PolylineObject";


        #region Private Members

        /// <summary>
        /// Stays -1 until set; the Id setter raises no events.
        /// </summary>
        private int m_Id = -1;
        /// <summary>
        /// Stays null under the parameterless constructor, and Start, End, Lines, GetTotalLength
        /// and Invert dereference it without a check, so Points must be set before any of them is
        /// used.
        /// </summary>
        private PointF[] m_Points;
        private string m_Name = string.Empty;
        private Color m_Color = Color.Blue;
        private float m_Width = 2.0f;
        private float m_RealWidth = 0.0f;
        private DashStyle m_Style = DashStyle.Solid;
        private string m_Layer = string.Empty;
        private string m_Tag = string.Empty;
        private bool m_Locked = false;
        /// <summary>
        /// Each instance starts with its own table; the constructors subscribe m_Info_DataChanged
        /// to it.
        /// </summary>
        private HashtableEx m_Info = new HashtableEx();
        private float m_Thickness = 0.0f;
        private bool m_IsFill = false;
        private Color m_FillColor = Color.Blue;
        private LineEndShapeEnum m_StartShape = LineEndShapeEnum.Nothing;
        private LineEndShapeEnum m_EndShape = LineEndShapeEnum.Nothing;
        /// <summary>
        /// Both end shapes start at 150 by 150.
        /// </summary>
        private SizeF m_StartSize = new SizeF(150.0f, 150.0f);
        private SizeF m_EndSize = new SizeF(150.0f, 150.0f);
        private Color m_StartColor = Color.Blue;
        private Color m_EndColor = Color.Blue;
        private bool m_StartFill = true;
        private bool m_EndFill = true;
        private float m_StartWidth = 1.0f;
        private float m_EndWidth = 1.0f;
        private bool m_HighLight = false;
        private Color m_HighLightColor = Color.Yellow;
        /// <summary>
        /// Restored by HighLight = false only when the shape was highlighted, so a shape never
        /// highlighted keeps its own color and width.
        /// </summary>
        private Color m_OriginalColor = Color.Black;
        private float m_HighLightWidth = 4.0f;
        /// <summary>
        /// Filled by HighLight when highlighting starts and read back when it ends.
        /// </summary>
        private float m_OriginalWidth = 1.0f;
        private bool m_Visible = true;

        private bool m_Enabled = true;
        #endregion

        /// <summary>
        /// Points stays null here, and the pen keeps its defaults: blue, width 2, solid.
        /// </summary>
        public PolylineObject()
        {
            m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
        }

        /// <summary>
        /// Keeps the caller's array itself rather than a copy, so later edits to that array show in
        /// this polyline. Fields are written directly, so no events fire during construction.
        /// </summary>
        public PolylineObject(PointF[] points, string name, Color color,
                   float width, DashStyle style, string layer,
                   bool visible, bool enabled)
        {
            m_Points = points;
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
        /// Visible and Enabled keep their default of true.
        /// </summary>
        public PolylineObject(PointF[] points, string name, Color color,
            float width, DashStyle style, string layer)
        {
            m_Points = points;
            m_Name = name;
            m_Color = color;
            m_Width = width;
            m_Style = style;
            m_Layer = layer;
            m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
        }

        /// <summary>
        /// Layer stays empty, and Visible and Enabled stay true.
        /// </summary>
        public PolylineObject(PointF[] points, string name, Color color,
            float width, DashStyle style)
        {
            m_Points = points;
            m_Name = name;
            m_Color = color;
            m_Width = width;
            m_Style = style;
            m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
        }

        /// <summary>
        /// The pen keeps its defaults: blue, width 2, solid.
        /// </summary>
        public PolylineObject(PointF[] points, string name, string layer)
        {
            m_Points = points;
            m_Name = name;
            m_Layer = layer;
            m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
        }

        public PolylineObject(PointF[] points, string name)
        {
            m_Points = points;
            m_Name = name;
            m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
        }

        public PolylineObject(PointF[] points)
        {
            m_Points = points;
            m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
        }

        #region Public Properties

        public string ClassName
        {
            get
            {
                return m_ClassName;
            }
        }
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
        /// The getter hands out the live array, so changing elements through it raises no events;
        /// only assigning a whole array does.
        /// </summary>
        public PointF[] Points
        {
            get
            {
                return m_Points;
            }
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_Points = value;
                // Turning highlight off before DataChanged lets listeners see the shape's own
                // color and width rather than the highlight pen.
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Needs at least two points; with one point or an empty array it returns (NaN, NaN). For
        /// example, points (0,0),(5,5) give (0,0).
        /// </summary>
        public PointF Start
        {
            get
            {
                if (m_Points.Length > 1)
                    return m_Points[0];
                else
                    return new PointF(float.NaN, float.NaN);
            }
        }

        public PointF End
        {
            get
            {
                if (m_Points.Length > 1)
                    return m_Points[m_Points.Length - 1];
                else
                    return new PointF(float.NaN, float.NaN);
            }
        }

        /// <summary>
        /// Each of these four coordinates goes through Start or End, so it is NaN when there are
        /// fewer than two points.
        /// </summary>
        public float Sx
        {
            get
            {
                return Start.X;
            }
        }

        public float Sy
        {
            get
            {
                return Start.Y;
            }
        }

        public float Ex
        {
            get
            {
                return End.X;
            }
        }

        public float Ey
        {
            get
            {
                return End.Y;
            }
        }

        /// <summary>
        /// Builds one segment for each pair of neighboring points and copies only the layer onto
        /// it, so three points give two segments. The objects are new on each call, so changing
        /// them does not change this polyline. An empty array asks for a size of -1, which throws.
        /// </summary>
        public LineObject[] Lines
        {
            get
            {
                LineObject[] lines = new LineObject[m_Points.Length - 1];
                for (int i = 0; i < m_Points.Length - 1; i++)
                {
                    lines[i] = new LineObject(m_Points[i], m_Points[i + 1]);
                    lines[i].Layer = m_Layer;
                }
                return lines;
            }
        }

        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_Name = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Unlike Name, this setter and Width's leave highlight as it is.
        /// </summary>
        public Color Color
        {
            get
            {
                return m_Color;
            }
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_Color = value;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        public float Width
        {
            get
            {
                return m_Width;
            }
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_Width = value;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Kept apart from Width; HighLight never changes it.
        /// </summary>
        public float RealWidth
        {
            get
            {
                return m_RealWidth;
            }
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_RealWidth = value;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        public DashStyle Style
        {
            get
            {
                return m_Style;
            }
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_Style = value;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        public string Layer
        {
            get
            {
                return m_Layer;
            }
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_Layer = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        public string Tag
        {
            get
            {
                return m_Tag;
            }
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_Tag = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        public bool Locked
        {
            get
            {
                return m_Locked;
            }
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_Locked = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Replacing the table moves the DataChanged subscription to the new table.
        /// </summary>
        public HashtableEx Info
        {
            get
            {
                return m_Info;
            }
            set
            {
                // Removing a fresh delegate works because delegate removal matches on target and
                // method, not on the instance.
                if (m_Info != null) m_Info.DataChanged -= new EventHandler(m_Info_DataChanged);
                m_Info = value;
                if (m_Info != null) m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
            }
        }

        public float Thickness
        {
            get
            {
                return m_Thickness;
            }
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_Thickness = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        public bool IsFill
        {
            get
            {
                return m_IsFill;
            }
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_IsFill = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        public Color FillColor
        {
            get
            {
                return m_FillColor;
            }
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_FillColor = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        public LineEndShapeEnum StartShape
        {
            get
            {
                return m_StartShape;
            }
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_StartShape = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        public LineEndShapeEnum EndShape
        {
            get
            {
                return m_EndShape;
            }
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_EndShape = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        public SizeF StartSize
        {
            get
            {
                return m_StartSize;
            }
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_StartSize = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        public SizeF EndSize
        {
            get
            {
                return m_EndSize;
            }
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_EndSize = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        public Color StartColor
        {
            get
            {
                return m_StartColor;
            }
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_StartColor = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        public Color EndColor
        {
            get
            {
                return m_EndColor;
            }
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_EndColor = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// StartFill and EndFill leave highlight as it is.
        /// </summary>
        public bool StartFill
        {
            get
            {
                return m_StartFill;
            }
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_StartFill = value;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        public bool EndFill
        {
            get
            {
                return m_EndFill;
            }
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_EndFill = value;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        public float StartWidth
        {
            get
            {
                return m_StartWidth;
            }
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_StartWidth = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        public float EndWidth
        {
            get
            {
                return m_EndWidth;
            }
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_EndWidth = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// This setter raises neither event.
        /// </summary>
        public bool HighLight
        {
            get
            {
                return m_HighLight;
            }
            set
            {
                // Example: for color Blue and width 2, setting true saves Blue and 2 and switches
                // to Yellow and 4; setting false then puts back Blue and 2.
                bool wasHighLight = m_HighLight;
                m_HighLight = value;
                if (m_HighLight)
                {
                    // Saves the current pen only when highlight was off, so setting true twice does
                    // not overwrite the saved values with highlight ones.
                    if (!wasHighLight)
                    {
                        m_OriginalColor = m_Color;
                        m_OriginalWidth = m_Width;
                    }
                    m_Color = m_HighLightColor;
                    m_Width = m_HighLightWidth;
                }
                else if (wasHighLight)
                {
                    // Restores only when highlighted before, so setting false on a plain shape
                    // keeps its own pen.
                    m_Color = m_OriginalColor;
                    m_Width = m_OriginalWidth;
                }
            }
        }

        /// <summary>
        /// Visible and Enabled raise no events and leave highlight as it is.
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
        #endregion

        /// <summary>
        /// Adds up the LineObject length of each pair of neighboring points; with zero or one point
        /// the loop does not run and the result is 0.
        /// </summary>
        public float GetTotalLength()
        {
            float len = 0.0f;
            for (int i = 0; i < m_Points.Length - 1; i++)
            {
                LineObject line = new LineObject(m_Points[i], m_Points[i + 1]);
                len += line.GetLength();
            }
            return len;
        }

        /// <summary>
        /// Mirrors every point across a horizontal or vertical line by moving to the line,
        /// negating, and moving back, so the new value is twice the line's coordinate minus the old
        /// one. Example: for a horizontal line at y = 10, y = 3 becomes 3 - 10 = -7, then 7, then
        /// 17. For any other line the points are written back unchanged. No events fire and
        /// highlight is left as it is.
        /// </summary>
        public void Invert(LineObject line)
        {
            float[] Xs = new float[m_Points.Length];
            float[] Ys = new float[m_Points.Length];
            for (int i = 0; i < m_Points.Length; i++)
            {
                Xs[i] = m_Points[i].X;
                Ys[i] = m_Points[i].Y;
            }
            if (line.IsHorizontal)
            {
                for (int i = 0; i < m_Points.Length; i++)
                {
                    Ys[i] -= line.Start.Y;   //Coordinate transformation
                    Ys[i] = -Ys[i];
                    Ys[i] += line.Start.Y;   //Restoring
                }
            }
            else if (line.IsVertical)
            {
                for (int i = 0; i < m_Points.Length; i++)
                {
                    Xs[i] -= line.Start.X;   //Coordinate transformation
                    Xs[i] = -Xs[i];
                    Xs[i] += line.Start.X;   //Restoring                
                }
            }

            for (int i = 0; i < m_Points.Length; i++)
            {
                // Writes back into m_Points, so any array shared with the caller changes too.
                m_Points[i] = new PointF(Xs[i], Ys[i]);
            }
        }

        /// <summary>
        /// Settings go through the setters on the new object, which has no subscribers yet, so no
        /// events reach anyone. The clone gets its table from m_Info.Clone(), and the Info setter
        /// subscribes the clone's own handler to it.
        /// </summary>
        public PolylineObject Clone()
        {
            // Passes a copy of the points array, so clone and source have separate geometry.
            // Id and highlight state are not copied.
            PolylineObject polyline = new PolylineObject(m_Points == null ? null : (PointF[])m_Points.Clone(), m_Name, m_Color, m_Width, m_Style, m_Layer, m_Visible, m_Enabled);
            polyline.RealWidth = m_RealWidth;
            polyline.Tag = m_Tag;
            polyline.Thickness = m_Thickness;
            polyline.IsFill = m_IsFill;
            polyline.FillColor = m_FillColor;
            polyline.StartShape = m_StartShape;
            polyline.EndShape = m_EndShape;
            polyline.StartSize = m_StartSize;
            polyline.EndSize = m_EndSize;
            polyline.StartColor = m_StartColor;
            polyline.EndColor = m_EndColor;
            polyline.StartWidth = m_StartWidth;
            polyline.EndWidth = m_EndWidth;
            polyline.Locked = m_Locked;
            polyline.Info = m_Info.Clone();
            return polyline;
        }

        /// <summary>
        /// Writes fields directly, so neither event fires and highlight stays as it is. Points, Id,
        /// Visible and Enabled are not copied. Info is assigned through its property so that the
        /// subscription moves to the copied table.
        /// </summary>
        public void CopyData(PolylineObject line)
        {
            m_Name = line.Name;
            m_Color = line.Color;
            m_Width = line.Width;
            m_RealWidth = line.RealWidth;
            m_Style = line.Style;
            m_Layer = line.Layer;
            m_Thickness = line.Thickness;
            m_IsFill = line.IsFill;
            m_FillColor = line.FillColor;
            m_StartShape = line.StartShape;
            m_EndShape = line.EndShape;
            m_StartSize = line.StartSize;
            m_EndSize = line.EndSize;
            m_StartColor = line.StartColor;
            m_EndColor = line.EndColor;
            m_StartWidth = line.StartWidth;
            m_EndWidth = line.EndWidth;
            m_Tag = line.Tag;
            m_Locked = line.Locked;
            Info = line.Info.Clone();
        }

        /// <summary>
        /// Any change inside the Info table clears highlight and then raises DataChanged with this
        /// polyline as sender. BeforeDataChange is not raised, because the table has already
        /// changed by the time this runs.
        /// </summary>
        private void m_Info_DataChanged(object sender, EventArgs e)
        {
            if (m_HighLight) HighLight = false;
            if (DataChanged != null) DataChanged(this, EventArgs.Empty);
        }
    }
}
