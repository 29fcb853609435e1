/*
 * Holds one straight bar's drawing attributes and geometry and renders it through OpenGLX pipe and
 * torus calls. Callers set the endpoints, radius and hook sizes through the constructor or the
 * properties, then call Draw, which forwards to DrawY. DrawY takes the segment from Start to End
 * and, when hooks are on, replaces it with the line Line3D.GetExtendedLine returns. It then picks
 * a rotation from which coordinates of the two ends match and draws one straight pipe. With hooks
 * it also draws a torus and a short pipe at each end. Every colour comes from the Color4 property,
 * so Color and Alpha must be set before Draw.
 */
using System;
using System.Drawing;
using OpenTK.Graphics.OpenGL4;
using OpenTK.Graphics;


namespace SYRALIO
{
    public class BaseBar
    {
        /// <summary>
        /// Appended to the message rethrown by Draw so the failing method can be located.
        /// </summary>
        private string m_ClassName = "BaseBar";

        // DrawingPanel or DataTable
        private string m_Name = string.Empty;
        private string m_Type = string.Empty;                            // Line, Arc, Property, Rebar ...
        private string m_Layer = string.Empty;     
        private string m_Tag = string.Empty;

        // DWG
        private System.Drawing.Color m_Color = System.Drawing.Color.Black;
        /// <summary>
        /// Combined with Color's RGB in the Color4 property, where 255 becomes 1.0.
        /// </summary>
        private byte m_Alpha = 255;
        private bool m_Visible = true;
        private bool m_Enabled = true;

        // Rebar
        private RebarShapeEnum m_Shape = RebarShapeEnum.Default;                // Rebar Shape
        /// <summary>
        /// Passed as the pipe radius and as the torus tube radius, and added to HookR to give each
        /// torus its ring radius.
        /// </summary>
        private float m_Radius = 0;                                           // Radius of Rebar
        private Point3D m_Start = Point3D.Null;                                 // 갈고리 시작점(좌측)
        private Point3D m_End = Point3D.Null;                               // 갈고리 종점(우측)
        /// <summary>
        /// Controls two steps in DrawY: the endpoints pass through GetExtendedLine with -HookR, and
        /// the torus and leg pair is drawn at each end.
        /// </summary>
        private bool m_HasHook = true;                             // 전단철근 양쪽 끝에 Hook을 만든다.
        /// <summary>
        /// Used negated as the GetExtendedLine offset and as the vertical hook offset: each torus
        /// is centred at +HookR and each return leg sits at +2*HookR.
        /// </summary>
        private float m_HookR = 20;
        /// <summary>
        /// Each hook leg pipe is drawn HookL + 3 long.
        /// </summary>
        private float m_HookL = 30;
        private float m_BendR = 20;
        private Point3D m_DistPoint = Point3D.Empty;                            // Temporary Point for distance esitmate

        // Constructor
        public BaseBar()
        {
        }

        /// <summary>
        /// Sets only the geometry and the hook flag, so name, colour, alpha and hook sizes keep
        /// their field defaults (black, 255, HookR 20, HookL 30).
        /// </summary>
        public BaseBar(RebarShapeEnum shape, float radius, Point3D start, Point3D end, bool hasHook)
        {
            m_Shape = shape;
            m_Radius = radius;
            m_Start = start;
            m_End = end;
            m_HasHook = hasHook;
        }
        
        // Properties
        public string Name { get { return m_Name; } set { m_Name = value; } }
        public string Type { get { return m_Type; } set { m_Type = value; } }
        public string Layer { get { return m_Layer; } set { m_Layer = value; } }
        public string Tag { get { return m_Tag; } set { m_Tag = value; } }

        public System.Drawing.Color Color { get { return m_Color; } set { m_Color = value; } }
        public Byte Alpha { get { return m_Alpha; } set { m_Alpha = value; } }
        /// <summary>
        /// Rebuilt from byte components on every read, so OpenTK scales them to 0–1 and a change to
        /// Color or Alpha shows on the next Draw.
        /// </summary>
        public Color4 Color4 { get { return new Color4(m_Color.R, m_Color.G, m_Color.B, m_Alpha); } }
        public bool Visible { get { return m_Visible; } set { m_Visible = value; } }
        public bool Enabled { get { return m_Enabled; } set { m_Enabled = value; } }

        public RebarShapeEnum Shape { get { return m_Shape; } set { m_Shape = value; } }    // Rebar Shape
        public float Radius { get { return m_Radius; } set { m_Radius = value; } }          // Radius
        public Point3D Start { get { return m_Start; } set { m_Start = value; } } 
        public Point3D End { get { return m_End; } set { m_End = value; } }   
        public bool HasHook { get { return m_HasHook; } set { m_HasHook = value; } }
        public float HookR { get { return m_HookR; } set { m_HookR = value; } } 
        public float HookL { get { return m_HookL; } set { m_HookL = value; } }
        public float BendR { get { return m_BendR; } set { m_BendR = value; } }                 // Radius of Top Bend
        public Point3D DistPoint { get { return m_DistPoint; } set { m_DistPoint = value; } }   // For DrawingPanel

        /// <summary>
        /// Wraps DrawY so any failure surfaces as an ApplicationException whose message ends with
        /// "(BaseBar.Draw)"; DrawY's defaults of 12 and 40 apply for np and nt.
        /// </summary>
        public void Draw()
        {
            try
            {
                DrawY();
            }
            catch (Exception ex)
            {
                throw new System.ApplicationException(ex.Message + "(" + m_ClassName + ".Draw)");
            }
        }

        private void DrawY(int np = 12, int nt = 40)
        {
            try
            {
                // Extra length added at both ends of the main pipe and to the hook legs.
                float ll = 3;

                Point3D s = m_Start;
                Point3D e = m_End;

                float ax = 0;
                float ay = 0;
                // Without hooks ax and ay stay 0, so the Line3D step is skipped and s and e remain
                // Start and End.
                if (m_HasHook)
                {
                    ax = -m_HookR; 
                    ay = -m_HookR;
                }

                if (ax != 0 || ay != 0)
                {
                    // Runs only with hooks; s and e then come from the line GetExtendedLine
                    // returns for -HookR, which is -20 at the default.
                    Line3D line1 = new Line3D(m_Start, m_End);
                    Line3D line2 = line1.GetExtendedLine(ax, ay);
                    s = line2.Start;
                    e = line2.End;
                }

                // Example: ends 100 apart give len = 100 + 2*3 = 106, with the pipe starting at
                // s.X - 3.
                float len = Point3D.GetDistance3D(s, e) + 2 * ll;
                

                // A rotation is chosen only when both ends share Z: equal Y (a bar along X) gives
                // angleY 90, equal X gives angleX -90, and any other case keeps all three at 0.
                // Coincident ends fall into the first case.
                float angleX = 0, angleY = 0, angleZ = 0;
                if (s.Z == e.Z) 
                {
                    if (s.Y == e.Y)                     // Horizontal Bar : X축 길이 방향
                    {
                        angleY = 90;  
                    }
                    else if (s.X == e.X)                // Vertical Bar : Y축 길이 방향
                    {
                        angleX = -90;
                    }
                    else                                // Slant Bar
                    {
                    }
                }

                
                // The start moves back by ll in X only, whichever rotation was chosen.
                OpenGLX.DrawPipe(m_Radius, len, Color4, s.X - ll, s.Y, s.Z, angleX, angleY, angleZ, 12);

                if (m_HasHook)
                {
                    // Only Y equality decides the hook orientation here. The other branch passes
                    // 90 as the last torus angle and offsets the legs in Y instead of X.
                    if (s.Y == e.Y)
                    {
                        // Horizontal Bar
                        OpenGLX.DrawTaurus(m_HookR + m_Radius, m_Radius, 180, 360, Color4, s.X, s.Y, s.Z + m_HookR, 0, 0, 0, nt, np);
                        // With HookR 20 the torus is centred at s.Z + 20 and this leg runs at s.Z
                        // + 40.
                        OpenGLX.DrawPipe(m_Radius, m_HookL + ll, Color4, s.X - ll, s.Y, s.Z + 2 * m_HookR, angleX, angleY, angleZ, np);

                        OpenGLX.DrawTaurus(m_HookR + m_Radius, m_Radius, 0, 180, Color4, e.X, e.Y, e.Z + m_HookR, 0, 0, 0, nt, np);
                        // The end leg starts HookL back from e.X, so with length HookL + 3 it
                        // reaches e.X + 3.
                        OpenGLX.DrawPipe(m_Radius, m_HookL + ll, Color4, e.X - m_HookL, e.Y, e.Z + 2 * m_HookR, angleX, angleY, angleZ, np);
                    }
                    else
                    {
                        // Vertical Bar
                        OpenGLX.DrawTaurus(m_HookR + m_Radius, m_Radius, 180, 360, Color4, s.X, s.Y, s.Z + m_HookR, 0, 0, 90, nt, np);
                        OpenGLX.DrawPipe(m_Radius, m_HookL, Color4, s.X, s.Y - ll, s.Z + 2 * m_HookR, angleX, angleY, angleZ, np);

                        OpenGLX.DrawTaurus(m_HookR + m_Radius, m_Radius, 0, 180, Color4, e.X, e.Y, e.Z + m_HookR, 0, 0, 90, nt, np);
                        OpenGLX.DrawPipe(m_Radius, m_HookL + ll, Color4, e.X, e.Y - m_HookL, e.Z + 2 * m_HookR, angleX, angleY, angleZ, np);
                    }
                }

            }
            catch (Exception ex)
            {
                // Only the message text is carried on; Draw adds the class tag.
                throw new ApplicationException(ex.Message);
            }
        }
    }
}
