/*
 * Keeps one arc's geometry (center, radius, start and end angles in degrees) and drawing
 * attributes, and notifies listeners around edits through two events. Most property setters follow
 * one sequence: raise BeforeDataChange, store the value, drop any highlight, then raise
 * DataChanged. Start, End, Color, Width, RealWidth and Style skip the highlight reset, and Id,
 * Visible, Enabled and HighLight raise no events. Highlighting swaps Color and Width for highlight
 * values and puts the saved pair back when cleared. Rotate, Invert and CopyData write fields
 * directly, while edits inside the Info table come back as DataChanged through m_Info_DataChanged.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SYRALIO {
    public class ArcObject {
        /// <summary>
        /// Handlers run synchronously inside the setter, so an exception thrown by a
        /// BeforeDataChange handler ends the setter before the new value is stored.
        /// </summary>
        public event EventHandler BeforeDataChange = null;
        public event EventHandler DataChanged = null;

        #region "Properties"

        public string m_ClassName = "ArcObject";
        public string ClassName {
            get { return m_ClassName; }
        }

        /// <summary>
        /// Starts at -1 until a caller assigns an id; setting it raises no events and Clone does
        /// not carry it over.
        /// </summary>
        private int m_Id = -1;
        public int Id {
            get { return m_Id; }
            set { m_Id = value; }
        }


        private string m_Name = string.Empty;
        private PointF m_Center = new PointF(0.0F, 0.0F);
        /// <summary>
        /// m_X and m_Y mirror m_Center; the Center setter, every constructor but the parameterless
        /// one, Rotate and Invert keep them in step, and Rectangle reads them rather than m_Center.
        /// </summary>
        private float m_X = 0.0F;
        private float m_Y = 0.0F;
        private float m_Radius = 1.0F;
        private float m_StartAngle = 0.0F;
        private float m_EndAngle = 0.0F;
        /// <summary>
        /// Start and End are stored on their own: nothing here derives them from center, radius and
        /// angles, and Rotate, Invert and Clone leave them unchanged or uncopied.
        /// </summary>
        private PointF m_Start = PointF.Empty;
        private PointF m_End = PointF.Empty;
        private Color m_Color = Color.Black;
        private float m_Width = 1.0F;
        /// <summary>
        /// Kept apart from m_Width, so highlighting, which swaps m_Width, leaves this value alone.
        /// </summary>
        private float m_RealWidth = 0.0F;
        private DashStyle m_Style = DashStyle.Solid;
        private string m_Layer = string.Empty;

        public PointF Center {
            get { return m_Center; }
            // BeforeDataChange fires while the old center is still readable; DataChanged fires
            // after m_X, m_Y and the highlight reset, so handlers see the new center with the
            // saved color and width back in place.
            set {
                if (BeforeDataChange != null)
                    BeforeDataChange(this, EventArgs.Empty);

                m_Center = value;
                m_X = m_Center.X;
                m_Y = m_Center.Y;

                // Going through the HighLight property restores the stored color and width without
                // raising any further events.
                if (m_HighLight) HighLight = false;

                if (DataChanged != null)
                    DataChanged(this, EventArgs.Empty);
            }
        }

        public float Radius {
            get { return m_Radius; }
            set {
                if (BeforeDataChange != null)
                    BeforeDataChange(this, EventArgs.Empty);

                m_Radius = value;

                if (m_HighLight) HighLight = false;

                if (DataChanged != null)
                    DataChanged(this, EventArgs.Empty);
            }
        }

        public float StartAngle {
            get { return m_StartAngle; }
            set {
                if (BeforeDataChange != null)
                    BeforeDataChange(this, EventArgs.Empty);

                m_StartAngle = value;

                if (m_HighLight) HighLight = false;

                if (DataChanged != null)
                    DataChanged(this, EventArgs.Empty);
            }
        }

        public float EndAngle {
            get { return m_EndAngle; }
            set {
                if (BeforeDataChange != null)
                    BeforeDataChange(this, EventArgs.Empty);
                
                m_EndAngle = value;

                if (m_HighLight) HighLight = false;

                if (DataChanged != null)
                    DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Unlike Center, this setter leaves an active highlight in place.
        /// </summary>
        public PointF Start {
            get { return m_Start; }
            set { 
                if (BeforeDataChange != null)
                    BeforeDataChange(this, EventArgs.Empty);

                m_Start = value;

                if (DataChanged != null)
                    DataChanged(this, EventArgs.Empty);
            }
        }

        public PointF End {
            get { return m_End; }
            set { 
                if (BeforeDataChange != null)
                    BeforeDataChange(this, EventArgs.Empty);

                m_End = value;

                if (DataChanged != null)
                    DataChanged(this, EventArgs.Empty);
            }
        }

        public float Cx {
            get { return m_Center.X; }
        }

        public float Cy {
            get { return m_Center.Y; }
        }

        public float Sx {
            get { return m_Start.X; }
        }
        public float Sy {
            get { return m_Start.Y; }
        }
        public float Ex {
            get { return m_End.X; }
        }

        public float Ey {
            get { return m_End.Y; }
        }

        public string Name {
            get { return m_Name; }
            set {
                if (BeforeDataChange != null)
                    BeforeDataChange(this, EventArgs.Empty);
                
                m_Name = value;

                if (m_HighLight) HighLight = false;

                if (DataChanged != null)
                    DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Does not clear the highlight; while highlighted, a value set here is replaced by the
        /// saved original once HighLight is set to false.
        /// </summary>
        public Color Color {
            get { return m_Color; }
            set {
                if (BeforeDataChange != null)
                    BeforeDataChange(this, EventArgs.Empty);

                m_Color = value;

                if (DataChanged != null)
                    DataChanged(this, EventArgs.Empty);
            }
        }

        public float Width {
            get { return m_Width; }
            set { 
                if (BeforeDataChange != null)
                    BeforeDataChange(this, EventArgs.Empty);

                m_Width = value;

                if (DataChanged != null)
                    DataChanged(this, EventArgs.Empty);
            }
        }

        public float RealWidth {
            get { return m_RealWidth; }
            set {
                if (BeforeDataChange != null)
                    BeforeDataChange(this, EventArgs.Empty);

                m_RealWidth = value;

                if (DataChanged != null)
                    DataChanged(this, EventArgs.Empty);
            }
        }

        public DashStyle Style {
            get { return m_Style; }
            set { 
                if (BeforeDataChange != null)
                    BeforeDataChange(this, EventArgs.Empty);

                m_Style = value;

                if (DataChanged != null)
                    DataChanged(this, EventArgs.Empty);
            }
        }

        public string Layer {
            get { return m_Layer; }
            set {
                if (BeforeDataChange != null)
                    BeforeDataChange(this, EventArgs.Empty);

                m_Layer = value;

                if (m_HighLight) HighLight = false;

                if (DataChanged != null)
                    DataChanged(this, EventArgs.Empty);
            }
        }

        private string m_Tag = string.Empty;
        public string Tag {
            get { return m_Tag; }
            set {
                if (BeforeDataChange != null)
                    BeforeDataChange(this, EventArgs.Empty);

                m_Tag = value;

                if (m_HighLight) HighLight = false;

                if (DataChanged != null)
                    DataChanged(this, EventArgs.Empty);
            }
        }

        private bool m_Locked = false;
        public bool Locked {
            get { return m_Locked; }
            set {
                if (BeforeDataChange != null)
                    BeforeDataChange(this, EventArgs.Empty);

                m_Locked = value;

                if (m_HighLight) HighLight = false;

                if (DataChanged != null)
                    DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The square of side 2 * radius is placed at X - radius, Y + radius; for center (5, 5) and
        /// radius 2 that gives location (3, 7) and size 4 by 4.
        /// </summary>
        public RectangleF Rectangle {
            get {
                PointF p = new PointF(m_X - m_Radius, m_Y + m_Radius);
                SizeF s = new SizeF(2 * m_Radius, 2 * m_Radius);

                return new RectangleF(p, s);
            }
        }

        /// <summary>
        /// Assigning a new Info moves the DataChanged subscription from the old table to the new
        /// one. The instance created here is hooked up by the constructors.
        /// </summary>
        private HashtableEx m_Info = new HashtableEx();
        public HashtableEx Info {
            get { return m_Info; }
            set {
                // Unhooking first stops the old table's edits from raising this arc's DataChanged;
                // a null value is accepted and simply leaves nothing forwarded, and this setter
                // raises no events itself.
                if (m_Info != null) m_Info.DataChanged -= new EventHandler(m_Info_DataChanged);
                m_Info = value;
                if (m_Info != null) m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
            }
        }

        private bool m_HighLight = false;
        private Color m_HighLightColor = Color.Yellow;
        private Color m_OriginalColor = Color.Black;
        private float m_HighLightWidth = 4;
        private float m_OriginalWidth = 1;
        /// <summary>
        /// Setting false while not highlighted still writes the stored pair back, which stays Black
        /// and 1 until a highlight has saved other values; the event-raising setters avoid this by
        /// checking m_HighLight first.
        /// </summary>
        public bool HighLight {
            get {
                return m_HighLight;
            }
            set {
                m_HighLight = value;

                // The stored pair is taken when either color or width differs from the
                // highlight values. Setting true again while already highlighted keeps the earlier
                // originals rather than saving the highlight look over them.
                if (m_HighLight) {
                    if (m_Color != m_HighLightColor ||
                        m_Width != m_HighLightWidth) {
                        m_OriginalColor = m_Color;
                        m_OriginalWidth = m_Width;
                    }


                    m_Color = m_HighLightColor;
                    m_Width = m_HighLightWidth;
                }
                else {
                    // Restores whatever pair was last saved, so a Color or Width assigned during
                    // the highlight does not survive it.
                    m_Color = m_OriginalColor;
                    m_Width = m_OriginalWidth;
                }
            }
        }

        private bool m_Visible = true;
        /// <summary>
        /// Visible and Enabled change silently, with no events and no highlight reset.
        /// </summary>
        public bool Visible {
            get { return m_Visible; }
            set { m_Visible = value; }
        }

        private bool m_Enabled = true;
        public bool Enabled {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// The field initializer creates the Info table but does not subscribe to it, so each
        /// constructor adds the handler itself.
        /// </summary>
        public ArcObject() {
            m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
        }

        /// <summary>
        /// Fields are assigned directly, so building an arc raises no events and starts it
        /// unhighlighted.
        /// </summary>
        public ArcObject(PointF center, float radius, float startAngle, float endAngle,
            string name, Color color, float width, DashStyle style, string layer, bool visible, bool enabled)
        {
            m_Center = center;
            m_X = m_Center.X;
            m_Y = m_Center.Y;
            m_Radius = radius;
            m_StartAngle = startAngle;
            m_EndAngle = endAngle;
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
        /// Visible and Enabled keep their defaults of true.
        /// </summary>
        public ArcObject(PointF center, float radius, float startAngle, float endAngle,
            string name, Color color, float width, DashStyle style, string layer)
        {
            m_Center = center;
            m_X = m_Center.X;
            m_Y = m_Center.Y;
            m_Radius = radius;
            m_StartAngle = startAngle;
            m_EndAngle = endAngle;
            m_Name = name;
            m_Color = color;
            m_Width = width;
            m_Style = style;
            m_Layer = layer;

            m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
        }

        /// <summary>
        /// Layer stays empty, along with the defaults the shorter overloads leave.
        /// </summary>
        public ArcObject(PointF center, float radius, float startAngle, float endAngle,
            string name, Color color, float width, DashStyle style) {
            m_Center = center;
            m_X = m_Center.X;
            m_Y = m_Center.Y;
            m_Radius = radius;
            m_StartAngle = startAngle;
            m_EndAngle = endAngle;
            m_Name = name;
            m_Color = color;
            m_Width = width;
            m_Style = style;

            m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
        }

        /// <summary>
        /// Color, width and style keep their defaults of Black, 1 and Solid.
        /// </summary>
        public ArcObject(PointF center, float radius, float startAngle, float endAngle, string name) {
            m_Center = center;
            m_X = m_Center.X;
            m_Y = m_Center.Y;
            m_Radius = radius;
            m_StartAngle = startAngle;
            m_EndAngle = endAngle;
            m_Name = name;

            m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
        }

        /// <summary>
        /// Name stays empty and every attribute keeps its field default.
        /// </summary>
        public ArcObject(PointF center, float radius, float startAngle, float endAngle) {
            m_Center = center;
            m_X = m_Center.X;
            m_Y = m_Center.Y;
            m_Radius = radius;
            m_StartAngle = startAngle;
            m_EndAngle = endAngle;

            m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
        }

        #endregion


        #region "Public Methods"

        /// <summary>
        /// Color and Width are copied as they stand, so a highlighted arc passes its highlight
        /// color and width on as the clone's ordinary ones. The property setters below raise events
        /// only on the clone, which has no subscribers yet; assigning Info moves the clone's
        /// subscription to the copied table. Id, Start, End and subscribers are not copied.
        /// </summary>
        public ArcObject Clone() {
            ArcObject clone = new ArcObject(m_Center, m_Radius, m_StartAngle, m_EndAngle, m_Name, m_Color, m_Width, m_Style, m_Layer, m_Visible, m_Enabled);
            clone.RealWidth = m_RealWidth;
            clone.Tag = m_Tag;
            clone.Locked = m_Locked;
            clone.Info = m_Info.Clone();
            return clone;
        }

        /// <summary>
        /// Only the center is moved about the given point; both angles get the same offset and are
        /// not wrapped, so they can leave the 0 to 360 range, and no events are raised.
        /// </summary>
        public void Rotate(PointF center, float angle) {
            m_Center = DrawingPanel.GetRotatedPoint(m_Center, center, angle);
            m_X = m_Center.X;
            m_Y = m_Center.Y;
            m_StartAngle += angle;
            m_EndAngle += angle;
        }

        /// <summary>
        /// Mirrors the arc in a horizontal or vertical line. The point at angle 0, center plus
        /// (radius, 0), is turned to the start and end angles to get the arc's two endpoints, which
        /// are reflected together with the center. For any other line neither branch runs and the
        /// center is written back unchanged.
        /// </summary>
        public void Invert(LineObject line) {
            float newCx = m_Center.X;
            float newCy = m_Center.Y;
            
            PointF newEnd = new PointF(m_Center.X + m_Radius, m_Center.Y);
            PointF newStart = DrawingPanel.GetRotatedPoint(newEnd, m_Center, m_StartAngle);
            PointF arcEnd = DrawingPanel.GetRotatedPoint(newEnd, m_Center, m_EndAngle);

            float sx = newStart.X;
            float sy = newStart.Y;
            float ex = arcEnd.X;
            float ey = arcEnd.Y;

            // Reflection about y = line.Start.Y: shift, negate, shift back; with the line at 10, a
            // center y of 4 becomes -6, then 6, then 16.
            if (line.IsHorizontal) {

                newCy -= line.Start.Y;
                sy -= line.Start.Y;
                ey -= line.Start.Y;

                newCy = -newCy;
                sy = -sy;
                ey = -ey;

                newCy += line.Start.Y;
                sy += line.Start.Y;
                ey += line.Start.Y;

                PointF inverseCenter = new PointF(newCx, newCy);
                LineObject sline = new LineObject(inverseCenter, new PointF(sx, sy));
                LineObject eline = new LineObject(inverseCenter, new PointF(ex, ey));

                // The new angles are read from the mirrored center towards each mirrored endpoint.
                float newSa = sline.GetAngle(inverseCenter);
                float newEa = eline.GetAngle(inverseCenter);

                // When an original angle is exactly 0, its mirrored angle is replaced by 360,
                // which usually makes it the larger one in the ordering below; only this
                // horizontal branch makes that substitution.
                if (m_StartAngle == 0)
                    newSa = 360;
                if (m_EndAngle == 0)
                    newEa = 360;

                // Mirroring reverses the arc's direction, so the smaller angle becomes the start
                // and the larger the end.
                if (newSa < newEa) {
                    m_StartAngle = newSa;
                    m_EndAngle = newEa;
                }
                else {
                    m_StartAngle = newEa;
                    m_EndAngle = newSa;
                }

                // A single subtraction brings values just above 360 back into range; 360 itself is
                // kept.
                if (m_StartAngle > 360f)
                    m_StartAngle -= 360f;
                if (m_EndAngle > 360f)
                    m_EndAngle -= 360f;
            }
            else if (line.IsVertical) {
                // The same shift, negate and shift back as above, applied to x about x =
                // line.Start.X.
                newCx -= line.Start.X;
                sx -= line.Start.X;
                ex -= line.Start.X;

                newCx = -newCx;
                sx = -sx;
                ex = -ex;

                newCx += line.Start.X;
                sx += line.Start.X;
                ex += line.Start.X;

                PointF inverseCenter = new PointF(newCx, newCy);
                LineObject sline = new LineObject(inverseCenter, new PointF(sx, sy));
                LineObject eline = new LineObject(inverseCenter, new PointF(ex, ey));

                float newSa = sline.GetAngle(inverseCenter);
                float newEa = eline.GetAngle(inverseCenter);

                if (newSa < newEa) {
                    m_StartAngle = newSa;
                    m_EndAngle = newEa;
                }
                else {
                    m_StartAngle = newEa;
                    m_EndAngle = newSa;
                }

                if (m_StartAngle > 360f)
                    m_StartAngle -= 360f;
                if (m_EndAngle > 360f)
                    m_EndAngle -= 360f;
            }

            // m_Center, m_X and m_Y take the mirrored center here, and no change events are raised.
            m_Center = new PointF(newCx, newCy);
            m_X = newCx;
            m_Y = newCy;
        }

        /// <summary>
        /// Copies attributes only; center, radius, angles, Start, End, Id, Visible, Enabled and
        /// highlight state stay as they are. arc and its Info must not be null. Fields are written
        /// directly, so no events fire, and Color and Width are read as they stand, highlight
        /// included.
        /// </summary>
        public void CopyData(ArcObject arc) {
            m_Name = arc.Name;
            m_Color = arc.Color;
            m_Width = arc.Width;
            m_RealWidth = arc.RealWidth;
            m_Style = arc.Style;
            m_Layer = arc.Layer;
            m_Tag = arc.Tag;
            m_Locked = arc.Locked;
            // Goes through the property so this arc's subscription moves to the cloned table
            // instead of sharing the source's.
            Info = arc.Info.Clone();
        }

        /// <summary>
        /// Uses the counter-clockwise span from start to end in degrees, as the arc is drawn. For
        /// example, radius 10 over 90 degrees gives 2 * pi * 10 * 90 / 360, about 15.71, and 270 to
        /// 45 spans 135. Equal angles give 0, not a full circle.
        /// </summary>
        public float GetLength() {
            // When end is at least start the raw difference is used, so angles shifted past 360 by
            // Rotate still measure correctly: 300 to 400 gives 100.
            float angle = m_EndAngle - m_StartAngle;

            if (m_StartAngle > m_EndAngle)
                angle += 360;

            return (float)(2 * Math.PI * m_Radius * angle / 360);
        }
        #endregion




        /// <summary>
        /// Info edits raise only DataChanged on this arc, with the arc as sender; no
        /// BeforeDataChange precedes them.
        /// </summary>
        void m_Info_DataChanged(object sender, EventArgs e) {
            if (m_HighLight) HighLight = false;

            if (DataChanged != null)
                DataChanged(this, EventArgs.Empty);
        }
    }
}
