/*
 * Builds a flat float list of vertex data for a bar bent over two points with a hook at each end,
 * assembled from PipeGLX and TaurusGLX pieces. The constructor reads a comma-separated shape
 * string and sizes the left and right hooks as multiples of d, following the same rule as
 * BeamCoreGLX. GetVertices and GetEndVertices pick the 90,135 layout when the shape is exactly
 * "90,135" and the 135,135 layout for any other string. Each full layout appends, in order, the
 * left hook, a bend at point 0, a straight run BendR above both points, a bend at point 1 and the
 * right hook. The End variants emit only end data for the two hook pipes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OpenTK.Graphics.OpenGL4;


namespace SYRALIO
{
    public class BeamSpacingGLX
    {
        /// <summary>
        /// Only indexes 0 and 1 are read; the straight run lies between them at Z + BendR.
        /// </summary>
        private Point3D[] m_Point = null;
        private string m_Shape = string.Empty;
        private float m_D = 0;
        private float m_BendR = 0;
        private float m_HookLengthLeft = 0;             // Left Hook 길이, 90도는 8d, 135도는 6d
        private float m_HookLengthRight = 0;            // Right Hook 길이, 90도는 8d, 135도는 6d
        private System.Drawing.Color m_Color = System.Drawing.Color.Black;

        // Constructor
        public BeamSpacingGLX(string shape, Point3D[] point, float d, float bendR, System.Drawing.Color color,
            float hookRatioLeft = 0, float hookRatioRight = 0)
        {
            m_Shape = shape;                  // "90,135", "135,135"
            m_Point = point;
            m_D = d;
            m_BendR = bendR;
            m_Color = color;

            // ss[0] is read only when hookRatioLeft is 0 and ss[1] only when hookRatioRight is 0,
            // so a string with no comma fails on ss[1] in that case.
            string[] ss = shape.Split(',');
            // Example with d = 12 and "90,135": left = 8*12 = 96 and right = 6*12 = 72, while
            // hookRatioLeft 10 gives 120 instead.
            if (hookRatioLeft == 0)
            {
                if (ss[0] == "90") m_HookLengthLeft = 8 * d; else if (ss[0] == "135") m_HookLengthLeft = 6 * d; else m_HookLengthLeft = 4 * d;
            }
            else
            {
                m_HookLengthLeft = hookRatioLeft * d;
            }
            if (hookRatioRight == 0)
            {
                if (ss[1] == "90") m_HookLengthRight = 8 * d; else if (ss[1] == "135") m_HookLengthRight = 6 * d; else m_HookLengthRight = 4 * d;
            }
            else
            {
                m_HookLengthRight = hookRatioRight * d;
            }
        }


        /// <summary>
        /// The chosen builder's exceptions are rewrapped as an ApplicationException with only the
        /// message.
        /// </summary>
        public List<float> GetVertices(bool isVbo)
        {
            try
            {
                // The match is exact, so "90, 135" with a space or "135,90" falls through to the
                // 135,135 layout.
                if (m_Shape == "90,135") return GetVertices90_135(isVbo);
                return GetVertices135_135(isVbo);
            }
            catch (Exception ex) 
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Uses the same dispatch as GetVertices, so for a given shape both return pieces of the
        /// same layout.
        /// </summary>
        public List<float> GetEndVertices(bool isVbo)
        {
            try
            {
                if (m_Shape == "90,135") return GetEndVertices90_135(isVbo);
                return GetEndVertices135_135(isVbo);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// The 90 end at point 0 is a straight vertical leg, and the 135 end at point 1 is a
        /// diagonal leg.
        /// </summary>
        private List<float> GetVertices90_135(bool isVbo)
        {
            try
            {
                List<float> vertices = new List<float>();

                PointF start = new PointF(m_Point[0].X, m_Point[0].Y);
                PointF end = new PointF(m_Point[1].X, m_Point[1].Y);
                // 0.707107 ≈ √2/2, the cosine and sine of 45°, so the diagonal offsets move
                // equally in X and Z.
                float ch = 0.707107f;
                float sh = ch;

                // The left hook is vertical at X - BendR and rises from HookLengthLeft below point
                // 0 to point 0's Z. Point 0 at (0,0,100) with BendR 20 and hook 96 gives (-20,0,4)
                // to (-20,0,100).
                Point3D s = new Point3D(m_Point[0].X - m_BendR, m_Point[0].Y, m_Point[0].Z - m_HookLengthLeft);
                Point3D e = new Point3D(m_Point[0].X - m_BendR, m_Point[0].Y, m_Point[0].Z);
                PipeGLX pipe = new PipeGLX(s, e, m_D, m_Color, false, false, 12);
                // CloseStart is set on the leg whose first point is its lower, free end.
                pipe.CloseStart = true;
                if (isVbo) vertices.AddRange(pipe.GetVbo()); else vertices.AddRange(pipe.GetVertices());

                Point3D center = m_Point[0];
                // Here the bend at point 0 uses the range 90–180, and the 135,135 layout widens it
                // to 90–225.
                TaurusGLX taurus = new TaurusGLX(center, m_BendR, m_D, m_Color, -90, 0, 0, 90, 180, false, false, 12, 12);
                if (isVbo) vertices.AddRange(taurus.GetVbo()); else vertices.AddRange(taurus.GetVertices());

                // The straight run joins the two bends at BendR above each point.
                s = new Point3D(m_Point[0].X, m_Point[0].Y, m_Point[0].Z + m_BendR);
                e = new Point3D(m_Point[1].X, m_Point[1].Y, m_Point[1].Z + m_BendR);
                pipe = new PipeGLX(s, e, m_D, m_Color, false, false, 12);
                if (isVbo) vertices.AddRange(pipe.GetVbo()); else vertices.AddRange(pipe.GetVertices());

                center = m_Point[1];
                // Point 1's bend uses 315 to 90 in both layouts.
                taurus = new TaurusGLX(center, m_BendR, m_D, m_Color, -90, 0, 0, 315, 90, false, false, 12, 12);
                if (isVbo) vertices.AddRange(taurus.GetVbo()); else vertices.AddRange(taurus.GetVertices());

                // The right hook starts BendR along (+X, -Z) from point 1 and runs HookLengthRight
                // along (-X, -Z). Point 1 at (500,0,100) with BendR 20 and hook 72 gives s ≈
                // (514.14,0,85.86) and e ≈ (463.23,0,34.95).
                s = new Point3D(m_Point[1].X + m_BendR * ch, m_Point[1].Y, m_Point[1].Z - m_BendR * sh);
                e = new Point3D(s.X - m_HookLengthRight * sh, s.Y, s.Z - m_HookLengthRight * ch);
                pipe = new PipeGLX(s, e, m_D, m_Color, false, false, 12);
                pipe.CloseEnd = true;
                if (isVbo) vertices.AddRange(pipe.GetVbo()); else vertices.AddRange(pipe.GetVertices());

                return vertices;

            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        private List<float> GetVertices135_135(bool isVbo)
        {
            try
            {
                List<float> vertices = new List<float>();

                PointF start = new PointF(m_Point[0].X, m_Point[0].Y);
                PointF end = new PointF(m_Point[1].X, m_Point[1].Y);
                float ch = 0.707107f;
                float sh = ch;

                // The 135 left hook mirrors the right one: it starts BendR along (-X, -Z) from
                // point 0, runs HookLengthLeft along (+X, -Z), and is passed with its free tip e
                // first.
                Point3D s = new Point3D(m_Point[0].X - m_BendR * ch, m_Point[0].Y, m_Point[0].Z - m_BendR * sh);
                Point3D e = new Point3D(s.X + m_HookLengthLeft * sh, s.Y, s.Z - m_HookLengthLeft * ch);
                PipeGLX pipe = new PipeGLX(e, s, m_D, m_Color, false, false, 12);
                pipe.CloseStart = true;
                if (isVbo) vertices.AddRange(pipe.GetVbo()); else vertices.AddRange(pipe.GetVertices());

                Point3D center = m_Point[0];
                TaurusGLX taurus = new TaurusGLX(center, m_BendR, m_D, m_Color, -90, 0, 0, 90, 225, false, false, 12, 12);
                if (isVbo) vertices.AddRange(taurus.GetVbo()); else vertices.AddRange(taurus.GetVertices());

                // The run is passed from point 0's top to point 1's top, the same order as the
                // 90,135 layout, even though the variables are named e and s.
                e = new Point3D(m_Point[0].X, m_Point[0].Y, m_Point[0].Z + m_BendR);
                s = new Point3D(m_Point[1].X, m_Point[1].Y, m_Point[1].Z + m_BendR);
                pipe = new PipeGLX(e, s, m_D, m_Color, false, false, 12);
                if (isVbo) vertices.AddRange(pipe.GetVbo()); else vertices.AddRange(pipe.GetVertices());

                center = m_Point[1];
                taurus = new TaurusGLX(center, m_BendR, m_D, m_Color, -90, 0, 0, 315, 90, false, false, 12, 12);
                if (isVbo) vertices.AddRange(taurus.GetVbo()); else vertices.AddRange(taurus.GetVertices());

                s = new Point3D(m_Point[1].X + m_BendR * ch, m_Point[1].Y, m_Point[1].Z - m_BendR * sh);
                e = new Point3D(s.X - m_HookLengthRight * sh, s.Y, s.Z - m_HookLengthRight * ch);
                pipe = new PipeGLX(s, e, m_D, m_Color, false, false, 12);
                pipe.CloseEnd = true;
                if (isVbo) vertices.AddRange(pipe.GetVbo()); else vertices.AddRange(pipe.GetVertices());

                return vertices;

            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Repeats the hook pipes of GetVertices90_135 with the same coordinates and cap flags but
        /// takes only end data, so the two methods must be kept in step.
        /// </summary>
        private List<float> GetEndVertices90_135(bool isVbo)
        {
            try
            {
                List<float> vertices = new List<float>();

                float ch = 0.707107f;
                float sh = ch;

                Point3D s = new Point3D(m_Point[0].X - m_BendR, m_Point[0].Y, m_Point[0].Z - m_HookLengthLeft);
                Point3D e = new Point3D(m_Point[0].X - m_BendR, m_Point[0].Y, m_Point[0].Z);
                PipeGLX pipe = new PipeGLX(s, e, m_D, m_Color, false, false, 12);
                pipe.CloseStart = true;
                if (isVbo) vertices.AddRange(pipe.GetEndVbo()); else vertices.AddRange(pipe.GetEndVertices());

                s = new Point3D(m_Point[1].X + m_BendR * ch, m_Point[1].Y, m_Point[1].Z - m_BendR * sh);
                e = new Point3D(s.X - m_HookLengthRight * sh, s.Y, s.Z - m_HookLengthRight * ch);
                pipe = new PipeGLX(s, e, m_D, m_Color, false, false, 12);
                pipe.CloseEnd = true;
                if (isVbo) vertices.AddRange(pipe.GetEndVbo()); else vertices.AddRange(pipe.GetEndVertices());

                return vertices;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Repeats the hook pipes of GetVertices135_135 with the same coordinates and cap flags but
        /// takes only end data, so the two methods must be kept in step.
        /// </summary>
        private List<float> GetEndVertices135_135(bool isVbo)
        {
            try
            {
                List<float> vertices = new List<float>();

                float ch = 0.707107f;
                float sh = ch;

                Point3D s = new Point3D(m_Point[0].X - m_BendR * ch, m_Point[0].Y, m_Point[0].Z - m_BendR * sh);
                Point3D e = new Point3D(s.X + m_HookLengthLeft * sh, s.Y, s.Z - m_HookLengthLeft * ch);
                PipeGLX pipe = new PipeGLX(e, s, m_D, m_Color, false, false, 12);
                pipe.CloseStart = true;
                if (isVbo) vertices.AddRange(pipe.GetEndVbo()); else vertices.AddRange(pipe.GetEndVertices());

                s = new Point3D(m_Point[1].X + m_BendR * ch, m_Point[1].Y, m_Point[1].Z - m_BendR * sh);
                e = new Point3D(s.X - m_HookLengthRight * sh, s.Y, s.Z - m_HookLengthRight * ch);
                pipe = new PipeGLX(s, e, m_D, m_Color, false, false, 12);
                pipe.CloseEnd = true;
                if (isVbo) vertices.AddRange(pipe.GetEndVbo()); else vertices.AddRange(pipe.GetEndVertices());

                return vertices;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
    }
}
