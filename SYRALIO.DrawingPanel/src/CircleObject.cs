/*
 * Holds one circle for the drawing panel: center, radius, pen, layer, tag, lock flag and an info
 * table. Setters for geometry, pen, name, layer, tag and lock raise BeforeDataChange before the
 * write and DataChanged after. Of these, center, radius, name, layer, tag and lock also turn
 * highlight off in between, so listeners see the saved pen again. Edits to the info table come in
 * through m_Info_DataChanged, which every constructor and the Info setter subscribe. Rotate,
 * Invert and CopyData write fields directly and raise nothing, so listeners are not told of those
 * changes.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;

namespace SYRALIO
{
    /// <summary>
    /// Circle with the same before and after change events and highlight rules as the polyline.
    /// </summary>
    public class CircleObject
    {
        /// <summary>
        /// Handlers run while the old value is still stored. Id, Visible, Enabled, HighLight, Info
        /// and info-table edits do not raise it.
        /// </summary>
        public event EventHandler BeforeDataChange;
        /// <summary>
        /// Raised after each event-raising setter and after every info-table change, with this
        /// circle as sender.
        /// </summary>
        public event EventHandler DataChanged;

        /// <summary>
        /// A public field, so ClassName returns whatever a caller last wrote here.
        /// </summary>
        public string m_ClassName = "CircleObject";


        #region Private Members
        private int m_Id = -1;
        private string m_Name = string.Empty;
        private PointF m_Center = new PointF(0.0f, 0.0f);

        /// <summary>
        /// m_X and m_Y mirror m_Center and must be updated with it, because Rectangle reads them
        /// rather than m_Center.
        /// </summary>
        private float m_X = 0.0f;
        private float m_Y = 0.0f;  //m_Center 저장용
        /// <summary>
        /// Radius is never checked: zero or negative values are stored, and a radius of -2 gives
        /// Rectangle a size of -4 by -4.
        /// </summary>
        private float m_Radius = 1.0f;
        private Color m_Color = Color.Black;
        private float m_Width = 1.0f;
        /// <summary>
        /// Kept apart from Width, and HighLight neither saves nor swaps it.
        /// </summary>
        private float m_RealWidth = 0.0f;
        private DashStyle m_Style = DashStyle.Solid;
        private string m_Layer = string.Empty;
        private string m_Tag = string.Empty;
        private bool m_Locked = false;
        private bool m_HighLight = false;
        private Color m_HighLightColor = Color.Yellow;
        /// <summary>
        /// HighLight = false writes these back even when highlight was never on, so a fresh circle
        /// with Width 3 ends up with Black and 1.
        /// </summary>
        private Color m_OriginalColor = Color.Black;
        private float m_HighLightWidth = 4.0f;
        private float m_OriginalWidth = 1.0f;
        private bool m_Visible = true;
        private bool m_Enabled = true;
        /// <summary>
        /// Created with the object. Every constructor subscribes to it before any caller can reach
        /// it.
        /// </summary>
        private HashtableEx m_Info = new HashtableEx();
        #endregion

        /// <summary>
        /// Leaves center 0, 0, radius 1 and Id -1, and only adds the info subscription.
        /// </summary>
        public CircleObject()
        {
            m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
        }

        /// <summary>
        /// Writes the fields directly, so no events fire and highlight stays off. Copying the
        /// center into m_X and m_Y keeps Rectangle in step from the start.
        /// </summary>
        public CircleObject(PointF center, float radius, string name, Color color,
            float width, DashStyle style, string layer, bool visible, bool enabled)
        {
            m_Center = center;
            m_X = m_Center.X;
            m_Y = m_Center.Y;
            m_Radius = radius;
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
        public CircleObject(PointF center, float radius, string name, Color color, float width, DashStyle style, string layer)
        {
            m_Center = center;
            m_X = m_Center.X;
            m_Y = m_Center.Y;
            m_Radius = radius;
            m_Name = name;
            m_Color = color;
            m_Width = width;
            m_Style = style;
            m_Layer = layer;
            m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
        }

        /// <summary>
        /// The pen stays Black, width 1 and solid, and the layer stays empty.
        /// </summary>
        public CircleObject(PointF center, float radius, string name)
        {
            m_Center = center;
            m_X = m_Center.X;
            m_Y = m_Center.Y;
            m_Radius = radius;
            m_Name = name;
            m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
        }

        public CircleObject(PointF center, float radius)
        {
            m_Center = center;
            m_X = m_Center.X;
            m_Y = m_Center.Y;
            m_Radius = radius;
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

        /// <summary>
        /// A plain field with no events. Clone leaves the copy at -1.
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

        public PointF Center
        {
            get
            {
                return m_Center;
            }
            set
            {
                // Raised before the assignment so handlers still read the old center.
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_Center = value;
                // Both mirrors must follow m_Center here; if they did not, Rectangle would keep
                // reporting the old position.
                m_X = m_Center.X;
                m_Y = m_Center.Y;
                // Highlight is cleared before DataChanged, so listeners see the restored pen
                // rather than the highlight pen.
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
            }
        }

        public float Radius
        {
            get
            {
                return m_Radius;
            }
            set
            {
                if (BeforeDataChange != null) BeforeDataChange(this, EventArgs.Empty);
                m_Radius = value;
                if (m_HighLight) HighLight = false;
                if (DataChanged != null) DataChanged(this, EventArgs.Empty);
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

        public Color Color
        {
            get
            {
                return m_Color;
            }
            set
            {
                // Color, Width, RealWidth and Style do not clear highlight. Setting Color while
                // highlighted changes the drawn pen, and a later HighLight = false writes the
                // saved pen over it.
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
        /// Reads m_Center, while Rectangle reads the m_X and m_Y mirrors.
        /// </summary>
        public float Cx
        {
            get
            {
                return m_Center.X;
            }
        }

        public float Cy
        {
            get
            {
                return m_Center.Y;
            }
        }

        public RectangleF Rectangle
        {
            get
            {
                // Top-left uses Y plus radius, so Y is treated as growing upward. Center 5, 5 with
                // radius 2 gives corner 3, 7 and size 4 by 4.
                PointF p = new PointF(m_X - m_Radius, m_Y + m_Radius);
                // Both sides are twice the radius.
                SizeF s = new SizeF(2 * m_Radius, 2 * m_Radius);
                return new RectangleF(p, s);
            }
        }

        public HashtableEx Info
        {
            get
            {
                return m_Info;
            }
            set
            {
                // The old table is unsubscribed first, so its edits stop reaching this circle. A
                // null table is skipped on both sides, and a null Info later makes Clone and
                // CopyData throw.
                if (m_Info != null) m_Info.DataChanged -= new EventHandler(m_Info_DataChanged);
                m_Info = value;
                if (m_Info != null) m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
            }
        }

        public bool HighLight
        {
            get
            {
                return m_HighLight;
            }
            set
            {
                // Raises no event, so listeners are not told of the pen swap.
                m_HighLight = value;
                if (m_HighLight)
                {
                    // Saves the pen unless both color and width already match the
                    // highlight pen, so repeated true keeps the first saved values.
                    if ((m_Color != m_HighLightColor) || (m_Width != m_HighLightWidth))
                    {
                        m_OriginalColor = m_Color;
                        m_OriginalWidth = m_Width;
                    }
                    m_Color = m_HighLightColor;
                    m_Width = m_HighLightWidth;
                }
                else
                {
                    // With a red pen of width 2, true gives Yellow and 4 and false gives red and
                    // 2. If the pen is already Yellow and 4 when set to true, nothing is saved,
                    // and false restores the earlier saved values (Black and 1 by default).
                    m_Color = m_OriginalColor;
                    m_Width = m_OriginalWidth;
                }
            }
        }

        public bool Visible
        {
            get
            {
                return m_Visible;
            }
            set
            {
                // A plain field with no events, no highlight reset and no change to Rectangle.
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
        /// Copies center, radius, pens, layer, tag, lock and a cloned info table; Id and highlight
        /// state stay at defaults.
        /// </summary>
        public CircleObject Clone()
        {
            // Reads m_Color and m_Width as they stand, so cloning a highlighted circle gives the
            // copy the highlight pen as its normal pen.
            CircleObject Circle = new CircleObject(m_Center, m_Radius, m_Name, m_Color, m_Width, m_Style, m_Layer, m_Visible, m_Enabled);
            // These setters run on a new object that has no subscribers and no highlight, so no
            // outside handler runs and no pen is swapped.
            Circle.RealWidth = m_RealWidth;
            Circle.Tag = m_Tag;
            Circle.Locked = m_Locked;
            // The Info setter moves the clone's subscription to this cloned table, so edits to it
            // raise its DataChanged.
            Circle.Info = m_Info.Clone();
            return Circle;
        }

        /// <summary>
        /// Circumference 2πr; radius 1 gives about 6.283.
        /// </summary>
        public float GetLength()
        {
            // A radius of 2 gives about 12.566.
            return (float)(2 * m_Radius * Math.PI);
        }

        /// <summary>
        /// Only the center moves; no events fire and highlight is left as is. m_X and m_Y are
        /// resynced so Rectangle follows.
        /// </summary>
        public void Rotate(PointF center, float angle)
        {
            // The returned point becomes the new center; angle units are whatever GetRotatedPoint
            // expects.
            m_Center = DrawingPanel.GetRotatedPoint(m_Center, center, angle);
            m_X = m_Center.X;
            m_Y = m_Center.Y;
        }

        /// <summary>
        /// Mirrors the center across a horizontal or vertical line; any other line leaves it
        /// unchanged. Radius needs no change.
        /// </summary>
        public void Invert(LineObject line)
        {
            // Only line.Start is read, so any point on the axis works. A sloped line leaves x and
            // y as they were, and the center is still written back.
            float x = m_Center.X, y = m_Center.Y;
            if (line.IsHorizontal)
            {
                //Transform to relative position based on mirror axis
                y -= line.Start.Y;
                // Reflect about y = c as y' = 2c - y. With c = 3 and y = 8: 8 - 3 = 5, negated to
                // -5, plus 3 gives -2.
                y = -y;
                y += line.Start.Y;
            }
            else if (line.IsVertical)
            {
                //Transform to realtive position based on mirror axis
                x -= line.Start.X;
                // With the axis at x = 2 and x = 5: 5 - 2 = 3, negated to -3, plus 2 gives -1.
                x = -x;
                x += line.Start.X;
            }

            m_Center = new PointF(x, y);
            m_X = m_Center.X;
            m_Y = m_Center.Y;
        }

        /// <summary>
        /// Copies settings only; center, radius, Id, Visible and Enabled stay, and no events fire.
        /// </summary>
        public void CopyData(CircleObject circle)
        {
            // Reads through the source's getters. A highlighted source hands over its highlight
            // color and width as this circle's pen, and this circle's own highlight flag is left
            // unchanged.
            m_Name = circle.Name;
            m_Color = circle.Color;
            m_Width = circle.Width;
            m_RealWidth = circle.RealWidth;
            m_Style = circle.Style;
            m_Layer = circle.Layer;
            m_Tag = circle.Tag;
            m_Locked = circle.Locked;
            // The Info setter subscribes the new table, so later info edits on this circle raise
            // DataChanged.
            Info = circle.Info.Clone();
        }
        /// <summary>
        /// Info edits raise DataChanged only, never BeforeDataChange. Highlight is cleared first so
        /// handlers see the restored pen.
        /// </summary>
        private void m_Info_DataChanged(object sender, EventArgs e)
        {
            if (m_HighLight) HighLight = false;
            if (DataChanged != null) DataChanged(this, EventArgs.Empty);
        }
    }
}
