/*
 * Holds one stirrup's attributes and placement and draws it through OpenGLX pipe and torus calls.
 * Z values are measured down from Point.Z, with the bottom lying H below it. Angle, in degrees,
 * sets the X–Y direction of the offsets from Point and is also passed as the last rotation
 * argument of every call. Draw forwards to DrawI, which draws one vertical leg and, with hooks, a
 * torus and a return leg at the top and at the bottom. DrawR is a second layout with a torus over
 * 90–225 at the bottom and a 150-long slanted pipe.
 */
using System;
using System.Drawing;
using OpenTK.Graphics.OpenGL4;
using OpenTK.Graphics;


namespace SYRALIO
{
    public class Stirrup
    {
        /// <summary>
        /// Appended to the message rethrown by Draw.
        /// </summary>
        private string m_ClassName = "Stirrup";

        // DrawingPanel or DataTable
        private string m_Name = string.Empty;
        private string m_Type = string.Empty;                            // Line, Arc, Property, Rebar ...
        private string m_Layer = string.Empty;     
        private string m_Tag = string.Empty;

        // DWG
        private System.Drawing.Color m_Color = System.Drawing.Color.Black;
        private byte m_Alpha = 255;
        private bool m_Visible = true;
        private bool m_Enabled = true;

        // Rebar
        private RebarShapeEnum m_Shape = RebarShapeEnum.Default;                // Rebar Shape
        private float m_Radius = 0;                                           // Radius of Rebar
        /// <summary>
        /// Both tori are centred on its X and Y, and every leg is offset from it.
        /// </summary>
        private Point3D m_Point = Point3D.Null;                                 // 갈고리 시작점(상단)
        /// <summary>
        /// Converted to radians for the sin and cos offsets and also passed unchanged as the last
        /// angle of each draw call.
        /// </summary>
        private float m_Angle = 0;
        /// <summary>
        /// Subtracted from Point.Z to place the bottom; the constructor leaves it at 0, so set it
        /// before Draw.
        /// </summary>
        private float m_H = 0;
        private float m_A = 0;
        private float m_B = 0;
        private float m_C = 0;
        private float m_D = 0;
        private bool m_IsBottomOuter = false;              // 하단부에서 전단철근이 시작되는 방향
        private bool m_HasHook = true;
        /// <summary>
        /// The vertical leg sits HookR from Point on one side and the hook legs HookR on the other,
        /// and each torus ring radius is HookR + Radius.
        /// </summary>
        private float m_HookR = 20;
        private float m_HookL = 30;
        private float m_BendR = 20;
        private Point3D m_DistPoint = Point3D.Empty;                            // Temporary Point for distance esitmate

        // Constructor
        public Stirrup()
        {
        }

        /// <summary>
        /// Sets only the shape, radius, point, angle and hook flag; H, hook sizes and colour keep
        /// their defaults.
        /// </summary>
        public Stirrup(RebarShapeEnum shape, float radius, Point3D point, float angle, bool hasHook)
        {
            m_Shape = shape;
            m_Radius = radius;
            m_Point = point;
            m_Angle = angle;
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
        /// Rebuilt from byte components on every read, so a change to Color or Alpha shows on the
        /// next Draw.
        /// </summary>
        public Color4 Color4 { get { return new Color4(m_Color.R, m_Color.G, m_Color.B, m_Alpha); } }
        public bool Visible { get { return m_Visible; } set { m_Visible = value; } }
        public bool Enabled { get { return m_Enabled; } set { m_Enabled = value; } }

        public RebarShapeEnum Shape { get { return m_Shape; } set { m_Shape = value; } }    // Rebar Shape
        public float Radius { get { return m_Radius; } set { m_Radius = value; } }          // Radius
        public Point3D Point { get { return m_Point; } set { m_Point = value; } }
        public float Angle { get { return m_Angle; } set { m_Angle = value; } }
        public float H { get { return m_H; } set { m_H = value; } }
        public float A { get { return m_A; } set { m_A = value; } }
        public float B { get { return m_B; } set { m_B = value; } }
        public float C { get { return m_C; } set { m_C = value; } }
        public float D { get { return m_D; }  set { m_D = value; } }
        public bool IsBottomOuter { get { return m_IsBottomOuter; } set { m_IsBottomOuter = value; } }
        public bool HasHook { get { return m_HasHook; } set { m_HasHook = value; } }        // 전단철근의 양쪽 끝에 갈고리를 만든다.
        public float HookR { get { return m_HookR; } set { m_HookR = value; } } 
        public float HookL { get { return m_HookL; } set { m_HookL = value; } }
        public float BendR { get { return m_BendR; } set { m_BendR = value; } }                 // Radius of Top Bend
        public Point3D DistPoint { get { return m_DistPoint; } set { m_DistPoint = value; } }   // For DrawingPanel

        /// <summary>
        /// Draw's default nt is 36 while DrawI's is 40, so calling Draw() draws with 36.
        /// </summary>
        public void Draw(int np = 12, int nt = 36)
        {
            try
            {
                DrawI(np, nt);
            }
            catch (Exception ex)
            {
                // The rethrown message ends with "(Stirrup.Draw)".
                throw new System.ApplicationException(ex.Message + "(" + m_ClassName + ".Draw)");
            }
        }

        private void DrawI(int np = 12, int nt = 40)
        {
            try
            {
                // Extra length added beyond each end of the main leg and to the hook legs.
                float ll = 3;
                
                double angle = m_Angle * Math.PI / 180;
                float sa = (float)Math.Sin(angle);
                float ca = (float)Math.Cos(angle);
                // Near-zero sin and cos values are snapped to exactly 0, so at 90° the X offsets
                // carry no tiny float residue.
                if (Math.Abs(sa) < 0.001) sa = 0;
                if (Math.Abs(ca) < 0.001) ca = 0;

                // Example with Angle 0, HookR 20 and Point (100,50,z): the main leg sits at x =
                // 120, the hook legs at x1 = 80, and y = y1 = 50.
                float x = m_Point.X + ca * m_HookR;
                float y = m_Point.Y + sa * m_HookR;
                float x1 = m_Point.X - ca * m_HookR;
                float y1 = m_Point.Y - sa * m_HookR;

                // With hooks the leg stops HookR short of each end, where the tori are centred. Z
                // 500, H 300 and HookR 20 give z1 = 220 and z2 = 480.
                float z1 = m_Point.Z - m_H + m_HookR;                   // 하부 끝, m_Point.Z - m_HookR(135도)
                float z2 = m_Point.Z - m_HookR;                         // 상부 끝, m_Point.Z

                // Without hooks the leg spans the full height, from Z - H up to Z.
                if (m_HasHook == false)
                {
                    z1 = m_Point.Z - m_H;
                    z2 = m_Point.Z;
                }
                

                // The length is z2 - z1 + 6 starting at z1 - 3; the example above gives 266
                // starting at 217.
                OpenGLX.DrawPipe(m_Radius, (z2 - z1) + 2 * ll, Color4, x, y, z1 - ll, 0, 0, m_Angle, np);

                if (m_HasHook)
                {
                    // The top torus uses -90..90 and the bottom one 90..270, which together cover
                    // 360.
                    OpenGLX.DrawTaurus(m_HookR + m_Radius, m_Radius, -90, 90, Color4, m_Point.X, m_Point.Y, z2 , 0, 0, m_Angle, nt, np);

                    // The top return leg is HookL + 3 long and starts HookL below z2 at (x1, y1).
                    OpenGLX.DrawPipe(m_Radius, m_HookL + ll, Color4, x1, y1, z2 - m_HookL, 0, 0, m_Angle, np);

                    OpenGLX.DrawTaurus(m_HookR + m_Radius, m_Radius, 90, 270, Color4, m_Point.X, m_Point.Y, z1 , 0, 0, m_Angle, nt, np);

                    // The bottom return leg starts at z1 - 3 with length HookL + 3.
                    OpenGLX.DrawPipe(m_Radius, m_HookL + ll, Color4, x1, y1, z1 - ll, 0, 0, m_Angle, np);
                }
                
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }


        /// <summary>
        /// The leg ends BendR above the bottom, where a torus over 90–225 is drawn, followed by a
        /// 150-long pipe whose second angle is ±45.
        /// </summary>
        private void DrawR(int np = 12, int nt = 40)
        {
            try
            {
                float ll = 3;

                double angle = m_Angle * Math.PI / 180;
                float sa = (float)Math.Sin(angle);
                float ca = (float)Math.Cos(angle);
                if (Math.Abs(sa) < 0.001) sa = 0;
                if (Math.Abs(ca) < 0.001) ca = 0;

                float x = m_Point.X + ca * m_HookR;
                float y = m_Point.Y + sa * m_HookR;
                float x1 = m_Point.X - ca * m_HookR;
                float y1 = m_Point.Y - sa * m_HookR;
                // Offsets BendR/√2 toward the hook side, so BendR 20 gives about 14.14.
                float x2 = m_Point.X - ca * m_BendR / (float)Math.Sqrt(2);
                float y2 = m_Point.Y - sa * m_BendR / (float)Math.Sqrt(2);

                float z0 = m_Point.Z;
                float z1 = m_Point.Z - m_H + m_BendR;
                float z2 = m_Point.Z - m_HookR;

                // Without hooks only the top changes; the bottom torus and the slanted pipe are
                // drawn either way.
                if (m_HasHook == false)
                {
                    z2 = m_Point.Z;
                }


                OpenGLX.DrawPipe(m_Radius, z2 - z1 + 2 * ll, Color4, x, y, z1 - ll, 0, 0, m_Angle, np);

                
                OpenGLX.DrawTaurus(m_HookR + m_Radius, m_Radius, 90, 225, Color4, m_Point.X, m_Point.Y, z1, 0, 0, m_Angle, nt, np);
                // -45 is used only when Angle is exactly 0, and any other angle uses +45.
                if (m_Angle == 0) OpenGLX.DrawPipe(m_Radius, 150, Color4, x2, y2, z1 - ll, 0, -45, m_Angle, np);
                else OpenGLX.DrawPipe(m_Radius, 150, Color4, x2, y2, z1 - ll, 0, 45, m_Angle, np);

                if (m_HasHook)
                {                    
                    OpenGLX.DrawTaurus(m_HookR + m_Radius, m_Radius, -90, 90, Color4, m_Point.X, m_Point.Y, z2, 0, 0, m_Angle, nt, np);
                    OpenGLX.DrawPipe(m_Radius, m_HookL + ll, Color4, x1, y1, z2 - m_HookL, 0, 0, m_Angle, np);                                                            
                }

            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        
        public void DrawRectangle()
        {
            int np = 12;                               // 원주방향(Pipe) 분할수
            int nt = 36;                               // 원형(Circle)로 구성된 Taurus 방향 분할수
        }
    }
}
