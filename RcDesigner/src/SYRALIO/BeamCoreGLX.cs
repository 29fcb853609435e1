/*
 * Builds a flat float list of vertex data for a bar with a hook at each end, lying in the X–Z
 * plane and assembled from PipeGLX and TaurusGLX pieces around two corner points. The constructor
 * reads a comma-separated shape string and sizes the bottom and top hook lengths as multiples of
 * d. GetVertices appends, in order, the bottom hook pipe, a torus at point 0, a straight pipe
 * offset -BendR in X, a torus at point 1 and the top hook pipe. GetEndVertices returns only the
 * end data of the two hook pipes. Both public methods build the 135,135 layout for any shape
 * string.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OpenTK.Graphics.OpenGL4;


namespace SYRALIO
{
    public class BeamCoreGLX
    {
        /// <summary>
        /// Only indexes 0 and 1 are read; they are the two bend centres.
        /// </summary>
        private Point3D[] m_Point = null;
        private string m_Shape = string.Empty;
        /// <summary>
        /// Passed to every PipeGLX and TaurusGLX piece and used as the multiplier for the hook
        /// lengths.
        /// </summary>
        private float m_D = 0;
        private float m_BendR = 0;
        private float m_HookLengthBottom = 0;          // 하부 Hook 길이, 90도는 8d, 135도는 6d
        private float m_HookLengthTop = 0;             // 상부 Hook 길이, 90도는 8d, 135도는 6d
        private System.Drawing.Color m_Color = System.Drawing.Color.Black;

        // Constructor
        public BeamCoreGLX(string shape, Point3D[] point, float d, float bendR, System.Drawing.Color color,
            float hookRatioBottom = 0, float hookRatioTop = 0)
        {
            m_Shape = shape;                  // "90,135", "135,135"
            m_Point = point;
            m_D = d;
            m_BendR = bendR;
            m_Color = color;

            // ss[0] is read only when hookRatioBottom is 0 and ss[1] only when hookRatioTop is 0,
            // so a string with no comma fails on ss[1] in that case.
            string[] ss = shape.Split(',');
            // A ratio of 0 means the token decides: "90" gives 8d, "135" gives 6d, anything else
            // 4d. With d = 10 and "90,135" that is 80 bottom and 60 top, while a ratio of 5 gives
            // 50.
            if (hookRatioBottom == 0)
            {
                if (ss[0] == "90") m_HookLengthBottom = 8 * d; else if (ss[0] == "135") m_HookLengthBottom = 6 * d; else m_HookLengthBottom = 4 * d;
            }
            else
            {
                m_HookLengthBottom = hookRatioBottom * d;
            }
            if (hookRatioTop == 0)
            {
                if (ss[1] == "90") m_HookLengthTop = 8 * d; else if (ss[1] == "135") m_HookLengthTop = 6 * d; else m_HookLengthTop = 4 * d;
            }
            else
            {
                m_HookLengthTop = hookRatioTop * d;
            }
        }


        /// <summary>
        /// Any exception is rewrapped as an ApplicationException carrying only the message.
        /// </summary>
        public List<float> GetVertices(bool isVbo)
        {
            try
            {
                return GetVertices135_135(isVbo);
            }
            catch (Exception ex) 
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Collects only GetEndVbo or GetEndVertices output from the two hook pipes.
        /// </summary>
        public List<float> GetEndVertices(bool isVbo)
        {
            try
            {
                return GetEndVertices135_135(isVbo);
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

                PointF start = new PointF(m_Point[0].X, m_Point[0].Z);
                PointF end = new PointF(m_Point[1].X, m_Point[1].Z);
                LineObject line = new LineObject(start, end);
                float d = line.GetLength();
                // 0.707 ≈ cos 45° = sin 45°, so each offset below moves equally in X and Z along a
                // diagonal.
                float ch = 0.707f;
                float sh = ch;

                // Example with the corner at the origin, BendR 20 and a bottom hook of 60: s ≈
                // (14.14, 0, -14.14) and e ≈ (56.56, 0, 28.28).
                Point3D s = new Point3D(m_Point[0].X + m_BendR * sh, m_Point[0].Y, m_Point[0].Z - m_BendR * ch);
                Point3D e = new Point3D(s.X + m_HookLengthBottom * ch, s.Y, s.Z + m_HookLengthBottom * sh);
                // The first point passed is e, the far end of the hook, and CloseStart is set on
                // this piece.
                PipeGLX pipe = new PipeGLX(e, s, m_D, m_Color, false, false, 12);
                pipe.CloseStart = true;
                // The same isVbo choice applies to all five pieces, so the list holds a single
                // format.
                if (isVbo) vertices.AddRange(pipe.GetVbo()); else vertices.AddRange(pipe.GetVertices());

                Point3D center = m_Point[0];
                // Centred on point 0 with ring radius BendR; the bend at point 1 uses 45–180 where
                // this one uses 180–315.
                TaurusGLX taurus = new TaurusGLX(center, m_BendR, m_D, m_Color, -90, 0, 0, 180, 315, false, false, 12, 12);
                if (isVbo) vertices.AddRange(taurus.GetVbo()); else vertices.AddRange(taurus.GetVertices());

                // The straight run is shifted -BendR in X, the torus ring radius, from both
                // corners.
                s = new Point3D(m_Point[0].X - m_BendR, m_Point[0].Y, m_Point[0].Z);
                e = new Point3D(m_Point[1].X - m_BendR, m_Point[1].Y, m_Point[1].Z);
                pipe = new PipeGLX(s, e, m_D, m_Color, false, false, 12);
                if (isVbo) vertices.AddRange(pipe.GetVbo()); else vertices.AddRange(pipe.GetVertices());

                center = m_Point[1];
                taurus = new TaurusGLX(center, m_BendR, m_D, m_Color, -90, 0, 0, 45, 180, false, false, 12, 12);
                if (isVbo) vertices.AddRange(taurus.GetVbo()); else vertices.AddRange(taurus.GetVertices());

                // The top hook mirrors the bottom one: it starts BendR along (+X, +Z) from point
                // 1, runs HookLengthTop along (+X, -Z), and gets CloseEnd instead of CloseStart.
                s = new Point3D(m_Point[1].X + m_BendR * sh, m_Point[1].Y, m_Point[1].Z + m_BendR * ch);
                e = new Point3D(s.X + m_HookLengthTop * ch, s.Y, s.Z - m_HookLengthTop * sh);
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
        /// Rebuilds the two hook pipes with the same coordinates and cap flags as
        /// GetVertices135_135, so hook geometry must be changed in both methods together.
        /// </summary>
        private List<float> GetEndVertices135_135(bool isVbo)
        {
            try
            {
                List<float> vertices = new List<float>();

                float ch = 0.707f;
                float sh = ch;

                Point3D s = new Point3D(m_Point[0].X + m_BendR * sh, m_Point[0].Y, m_Point[0].Z - m_BendR * ch);
                Point3D e = new Point3D(s.X + m_HookLengthBottom * ch, s.Y, s.Z + m_HookLengthBottom * sh);
                PipeGLX pipe = new PipeGLX(e, s, m_D, m_Color, false, false, 12);
                pipe.CloseStart = true;
                if (isVbo) vertices.AddRange(pipe.GetEndVbo()); else vertices.AddRange(pipe.GetEndVertices());

                e = new Point3D(m_Point[1].X + m_BendR * sh, m_Point[1].Y, m_Point[1].Z + m_BendR * ch);
                s = new Point3D(e.X + m_HookLengthTop * ch, e.Y, e.Z - m_HookLengthTop * sh);
                pipe = new PipeGLX(e, s, m_D, m_Color, false, false, 12);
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
