/*
 * Builds the geometry of one bent bar as float lists for rendering, by chaining straight PipeGLX
 * pieces and TaurusGLX arcs and concatenating their output in path order. The constructor that is
 * called fixes the shape: corner points select the rectangular path, while a center and radius
 * select the circular one, and m_IsCircleColumn routes each public call. The rectangular path
 * starts with a hook at corner 2, runs around the other corners while rising one bar diameter in
 * Z, and ends with a second hook at corner 2 on the raised level. Each call rebuilds every piece;
 * nothing is cached between calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace SYRALIO
{
    /// <summary>
    /// 钢筋的顶点和vbo
    /// </summary>
    public class HoopGLX
    {
        /// <summary>
        /// Set only by the center/radius constructor, so it also tells which of m_Corner or
        /// m_Center was filled in.
        /// </summary>
        bool m_IsCircleColumn = false;
        /// <summary>
        /// Rectangular path reads indices 0 to 3: from the offsets used, 0 is lower-left, 1
        /// lower-right, 2 upper-right and 3 upper-left, each being the center of a corner bend.
        /// </summary>
        Point3D[] m_Corner = null;
        Point3D m_Center = Point3D.Null;
        float m_R = 0f;
        /// <summary>
        /// Bar diameter: passed to every piece as its thickness, and also used as the Z rise
        /// between the start and end of the rectangular path.
        /// </summary>
        float m_D = 0f;
        float m_BendR = 0f;
        float m_HookAngle = 0f;
        /// <summary>
        /// Straight length of each hook, e.g. d = 8 with the default ratio 6 gives 48.
        /// </summary>
        float m_HookLength = 0f;
        string m_Shape = string.Empty;
        string m_HookPos = string.Empty;
        Color m_Color = Color.Black;

        /// <summary>
        /// Rectangular hoop: corner must hold at least four points, and it is kept by reference, so
        /// later changes to the array show up in the next build.
        /// </summary>
        public HoopGLX(Point3D[] corner, float d, float bendR, Color color, float hookRatio = 6f, string shape = "O型", string hookPos = "右上")
        {
            m_Corner = corner;
            m_D = d;
            m_BendR = bendR;
            m_Color = color;
            m_HookLength = hookRatio * d;
            m_Shape = shape;
            m_HookPos = hookPos;
        }

        /// <summary>
        /// Circular hoop: m_Corner stays null, so only the circle branches of GetVertices and
        /// GetVbo can run for this instance.
        /// </summary>
        public HoopGLX(
            Point3D center, float r, float d, float bendR, Color color, float hookAngle, float hookRatio = 6f, string shape = "O型")
        {
            m_IsCircleColumn = true;
            m_Center = center;
            m_R = r;
            m_D = d;
            m_BendR = bendR;
            m_Color = color;
            m_HookAngle = hookAngle;
            m_HookLength = hookRatio * d;
            m_Shape = shape;
        }

        public List<float> GetVertices()
        {
            try
            {
                // Any failure below is rethrown as ApplicationException carrying only the original
                // message, so callers see that type whatever went wrong.
                if (!m_IsCircleColumn)
                    return GetRectangleBandVertices();
                else
                    return GetCircleBandVertices();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        public List<float> GetVbo()
        {
            try
            {
                if (!m_IsCircleColumn)
                    return GetRectangleBandVbo();
                else
                    return GetCircleBandVbo();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Always follows the rectangular path and reads m_Corner, so it needs an instance made
        /// with the corner constructor.
        /// </summary>
        public List<float> GetEndVbo()
        {
            try
            {
                return GetRectangleBandEndVbo();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Pieces are appended in path order: start hook, corner 2 arc, right side, corner 1 arc,
        /// bottom side, corner 0 arc, rising left side, corner 3 arc, top side, corner 2 arc, end
        /// hook. GetRectangleBandVbo repeats the same coordinates, so a change here must be made
        /// there too.
        /// </summary>
        private List<float> GetRectangleBandVertices()
        {
            try
            {
                List<float> vertices = new List<float>();
                // 0.707 is cos and sin of 45 degrees, which puts the hooks on the bend diagonal.
                float cos = 0.707f;
                float sin = 0.707f;

                //1--右上弯起加工
                //1--right upper bend
                var p1 = new Point3D(m_Corner[2].X - m_BendR * cos, m_Corner[2].Y + m_BendR * sin, m_Corner[2].Z);
                // The hook runs from the 135-degree point of the corner 2 bend down and to the
                // left at 45 degrees. For example, with BendR = 20 and hook length 60, p1 = corner
                // + (-14.14, +14.14) and p0 = p1 - (42.42, 42.42).
                var p0 = new Point3D(p1.X - m_HookLength * sin, p1.Y - m_HookLength * cos, p1.Z);
                var line0_1 = new PipeGLX(p0, p1, m_D, m_Color, false, false, 12);
                // Only the two hook tips get CloseStart or CloseEnd set; the joins between the
                // pieces are left unset on both sides.
                line0_1.CloseStart = true;
                vertices.AddRange(line0_1.GetVertices());
                // End vertices are added here only for the two hook pieces; the VBO path leaves
                // them out and GetEndVbo provides them.
                vertices.AddRange(line0_1.GetEndVertices());

                var taurus1_2 = new TaurusGLX(m_Corner[2], m_BendR, m_D, m_Color,
                    0f, 0f, 0f, 0f, 135f, false, false, 12, 12);
                vertices.AddRange(taurus1_2.GetVertices());

                //2--右下弯起加工
                //2--right down bend
                p0 = new Point3D(m_Corner[1].X + m_BendR, m_Corner[1].Y, m_Corner[1].Z);
                // Right side: both ends are shifted +BendR in X, so the straight bar meets the
                // corner arcs tangentially.
                p1 = new Point3D(m_Corner[2].X + m_BendR, m_Corner[2].Y, m_Corner[2].Z);
                var line1_2 = new PipeGLX(p0, p1, m_D, m_Color, false, false, 12);
                vertices.AddRange(line1_2.GetVertices());

                var taurus2_3 = new TaurusGLX(m_Corner[1], m_BendR, m_D, m_Color,
                    0f, 0f, 0f, 270f, 360f, false, false, 12, 12);
                vertices.AddRange(taurus2_3.GetVertices());

                //3--左下弯起加工
                //3--left down bend
                p0 = new Point3D(m_Corner[0].X, m_Corner[0].Y - m_BendR, m_Corner[0].Z);
                // Bottom side is shifted -BendR in Y below the line from corner 0 to corner 1.
                p1 = new Point3D(m_Corner[1].X, m_Corner[1].Y - m_BendR, m_Corner[1].Z);
                var line2_3 = new PipeGLX(p0, p1, m_D, m_Color, false, false, 12);
                vertices.AddRange(line2_3.GetVertices());

                var taurus3_4 = new TaurusGLX(m_Corner[0], m_BendR, m_D, m_Color,
                    0f, 0f, 0f, 180f, 270f, false, false, 12, 12);
                vertices.AddRange(taurus3_4.GetVertices());

                //4--左上弯起
                //4--left up bend
                //沿着平面的Z坐标增加的方向延伸到最顶层
                var offsetZ = m_D;

                //其实应用这些内部变量直接计算亦可，但如果这种弯曲模式很多几何形状则会相应变多，对应的插值起点也会不同，
                //故实践中使用下述方法比使用几何计算公式更简单地处理弯曲插值起点
                var longMd = m_Corner[3].Y - m_Corner[0].Y;
                var theta = (float)Math.Atan(offsetZ / longMd);
                // z3 is the cosine of the climb angle. For example, with longMd = 400 and d = 20,
                // the angle is atan(0.05) ≈ 0.04996 rad and z3 ≈ 0.99875, so the rising side is
                // about 0.125% longer than longMd.
                var z3 = (float)Math.Cos(theta);

                p0 = new Point3D(m_Corner[0].X - m_BendR, m_Corner[0].Y, m_Corner[0].Z);
                // Only p1 is raised by offsetZ, so the left side is the one sloped piece. This
                // lifts the top side and the end hook by one bar diameter, so they sit above the
                // start hook rather than running through it.
                p1 = new Point3D(m_Corner[3].X - m_BendR, m_Corner[3].Y, m_Corner[3].Z + offsetZ);
                var line3_4 = new PipeGLX(p0, p1, m_D, m_Color, false, false, 12);
                vertices.AddRange(line3_4.GetVertices());

                // From this arc on, every piece is built at the raised level Z + offsetZ.
                var taurus4_5 = new TaurusGLX(new Point3D(
                    m_Corner[3].X, m_Corner[3].Y, m_Corner[3].Z + offsetZ),
                    m_BendR, m_D, m_Color, 0f, 0f, 0f, 90f, 180f, false, false, 12, 12);
                vertices.AddRange(taurus4_5.GetVertices());

                p0 = new Point3D(m_Corner[3].X, m_Corner[3].Y + m_BendR, m_Corner[3].Z + offsetZ);
                // Top side is shifted +BendR in Y and runs from corner 3 back to corner 2 at the
                // raised level.
                p1 = new Point3D(m_Corner[2].X, m_Corner[2].Y + m_BendR, m_Corner[2].Z + offsetZ);
                var line4_5 = new PipeGLX(p0, p1, m_D, m_Color, false, false, 12);
                vertices.AddRange(line4_5.GetVertices());

                //5--右上弯起加工
                //5--right up end bend
                var taurus5_6 = new TaurusGLX(new Point3D(
                    m_Corner[2].X, m_Corner[2].Y, m_Corner[2].Z + offsetZ),
                    m_BendR, m_D, m_Color, 0f, 0f, 0f, -45f, 90f, false, false, 12, 12);
                // This closing arc at corner 2 starts from -45f, where the end hook is attached,
                // unlike the first arc at corner 2, which starts from 0f.
                vertices.AddRange(taurus5_6.GetVertices());

                //最后6点到7点的直杆接合处不弯曲
                p0 = new Point3D(m_Corner[2].X + m_BendR * cos, m_Corner[2].Y - m_BendR * sin, m_Corner[2].Z + offsetZ);
                p1 = new Point3D(p0.X - m_HookLength * sin, p0.Y - m_HookLength * cos, p0.Z);
                var line6_7 = new PipeGLX(p0, p1, m_D, m_Color, false, false, 12);
                line6_7.CloseEnd = true;
                vertices.AddRange(line6_7.GetVertices());
                vertices.AddRange(line6_7.GetEndVertices());

                return vertices;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        private List<float> GetCircleBandVertices()
        {
            try
            {
                List<float> vertices = new List<float>();

                // Exactly 0 gives one unbroken ring. Any other value splits the ring at
                // m_HookAngle into two arcs that together still cover 0 to 360, with the last two
                // count arguments swapped relative to the single ring.
                if (m_HookAngle == 0f)
                {
                    var taurus0_1 = new TaurusGLX(m_Center, m_R, m_D, m_Color, 0f, 0f, 0f, 0f, 360f, false, false, 18, 36);
                    vertices.AddRange(taurus0_1.GetVertices());
                }
                else
                {
                    var taurus0_1 = new TaurusGLX(m_Center, m_R, m_D, m_Color, 0f, 0f, 0f, 0f, m_HookAngle, false, false, 36, 18);
                    vertices.AddRange(taurus0_1.GetVertices());

                    var taurus0_2 = new TaurusGLX(m_Center, m_R, m_D, m_Color, 0f, 0f, 0f, m_HookAngle, 360f, false, false, 36, 18);
                    vertices.AddRange(taurus0_2.GetVertices());
                }

                return vertices;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Same pieces, coordinates and order as GetRectangleBandVertices, but the hook pieces add
        /// GetVbo output only, with no end data.
        /// </summary>
        private List<float> GetRectangleBandVbo()
        {
            try
            {
                List<float> vertices = new List<float>();
                float cos = 0.707f;
                float sin = 0.707f;

                //1--右上弯起加工
                //1--right upper bend
                var p1 = new Point3D(m_Corner[2].X - m_BendR * cos, m_Corner[2].Y + m_BendR * sin, m_Corner[2].Z);
                var p0 = new Point3D(p1.X - m_HookLength * sin, p1.Y - m_HookLength * cos, p1.Z);
                var line0_1 = new PipeGLX(p0, p1, m_D, m_Color, false, false, 12);
                line0_1.CloseStart = true;
                vertices.AddRange(line0_1.GetVbo());

                var taurus1_2 = new TaurusGLX(m_Corner[2], m_BendR, m_D, m_Color,
                    0f, 0f, 0f, 0f, 135f, false, false, 12, 12);
                vertices.AddRange(taurus1_2.GetVbo());

                //2--右下弯起加工
                //2--right down bend
                p0 = new Point3D(m_Corner[1].X + m_BendR, m_Corner[1].Y, m_Corner[1].Z);
                p1 = new Point3D(m_Corner[2].X + m_BendR, m_Corner[2].Y, m_Corner[2].Z);
                var line1_2 = new PipeGLX(p0, p1, m_D, m_Color, false, false, 12);
                vertices.AddRange(line1_2.GetVbo());

                var taurus2_3 = new TaurusGLX(m_Corner[1], m_BendR, m_D, m_Color,
                    0f, 0f, 0f, 270f, 360f, false, false, 12, 12);
                vertices.AddRange(taurus2_3.GetVbo());

                //3--左下弯起加工
                //3--left down bend
                p0 = new Point3D(m_Corner[0].X, m_Corner[0].Y - m_BendR, m_Corner[0].Z);
                p1 = new Point3D(m_Corner[1].X, m_Corner[1].Y - m_BendR, m_Corner[1].Z);
                var line2_3 = new PipeGLX(p0, p1, m_D, m_Color, false, false, 12);
                vertices.AddRange(line2_3.GetVbo());

                var taurus3_4 = new TaurusGLX(m_Corner[0], m_BendR, m_D, m_Color,
                    0f, 0f, 0f, 180f, 270f, false, false, 12, 12);
                vertices.AddRange(taurus3_4.GetVbo());

                //4--左上弯起
                //4--left up bend
                //沿着平面的Z坐标增加的方向延伸到最顶层
                var offsetZ = m_D;

                //其实应用这些内部变量直接计算亦可，但如果这种弯曲模式很多几何形状则会相应变多，对应的插值起点也会不同，
                //故实践中使用下述方法比使用几何计算公式更简单地处理弯曲插值起点
                var longMd = m_Corner[3].Y - m_Corner[0].Y;
                var theta = (float)Math.Atan(offsetZ / longMd);
                var z3 = (float)Math.Cos(theta);

                p0 = new Point3D(m_Corner[0].X - m_BendR, m_Corner[0].Y, m_Corner[0].Z);
                p1 = new Point3D(m_Corner[3].X - m_BendR, m_Corner[3].Y, m_Corner[3].Z + offsetZ);
                var line3_4 = new PipeGLX(p0, p1, m_D, m_Color, false, false, 12);
                vertices.AddRange(line3_4.GetVbo());

                var taurus4_5 = new TaurusGLX(new Point3D(
                    m_Corner[3].X, m_Corner[3].Y, m_Corner[3].Z + offsetZ),
                    m_BendR, m_D, m_Color, 0f, 0f, 0f, 90f, 180f, false, false, 12, 12);
                vertices.AddRange(taurus4_5.GetVbo());

                p0 = new Point3D(m_Corner[3].X, m_Corner[3].Y + m_BendR, m_Corner[3].Z + offsetZ);
                p1 = new Point3D(m_Corner[2].X, m_Corner[2].Y + m_BendR, m_Corner[2].Z + offsetZ);
                var line4_5 = new PipeGLX(p0, p1, m_D, m_Color, false, false, 12);
                vertices.AddRange(line4_5.GetVbo());

                //5--右上弯起加工
                //5--right up end bend
                var taurus5_6 = new TaurusGLX(new Point3D(
                    m_Corner[2].X, m_Corner[2].Y, m_Corner[2].Z + offsetZ),
                    m_BendR, m_D, m_Color, 0f, 0f, 0f, -45f, 90f, false, false, 12, 12);
                vertices.AddRange(taurus5_6.GetVbo());

                //最后6点到7点的直杆接合处不弯曲
                p0 = new Point3D(m_Corner[2].X + m_BendR * cos, m_Corner[2].Y - m_BendR * sin, m_Corner[2].Z + offsetZ);
                p1 = new Point3D(p0.X - m_HookLength * sin, p0.Y - m_HookLength * cos, p0.Z);
                var line6_7 = new PipeGLX(p0, p1, m_D, m_Color, false, false, 12);
                line6_7.CloseEnd = true;
                vertices.AddRange(line6_7.GetVbo());

                return vertices;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Holds only the two hook pieces of the rectangular path, start hook first and raised end
        /// hook second, each contributing GetEndVbo output. Their points must match the hooks built
        /// in the other two rectangular methods.
        /// </summary>
        private List<float> GetRectangleBandEndVbo()
        {
            try
            {
                List<float> vertices = new List<float>();
                float cos = 0.707f;
                float sin = 0.707f;

                //1--右上弯起加工
                //1--right upper bend
                var p1 = new Point3D(m_Corner[2].X - m_BendR * cos, m_Corner[2].Y + m_BendR * sin, m_Corner[2].Z);
                var p0 = new Point3D(p1.X - m_HookLength * sin, p1.Y - m_HookLength * cos, p1.Z);
                var line0_1 = new PipeGLX(p0, p1, m_D, m_Color, false, false, 12);
                line0_1.CloseStart = true;
                vertices.AddRange(line0_1.GetEndVbo());

                //沿着平面的Z坐标增加的方向延伸到最顶层
                var offsetZ = m_D;

                //最后6点到7点的直杆接合处不弯曲
                p0 = new Point3D(m_Corner[2].X + m_BendR * cos, m_Corner[2].Y - m_BendR * sin, m_Corner[2].Z + offsetZ);
                p1 = new Point3D(p0.X - m_HookLength * sin, p0.Y - m_HookLength * cos, p0.Z);
                var line6_7 = new PipeGLX(p0, p1, m_D, m_Color, false, false, 12);
                line6_7.CloseEnd = true;
                vertices.AddRange(line6_7.GetEndVbo());


                return vertices;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Mirrors GetCircleBandVertices, including the split at m_HookAngle, but collects GetVbo
        /// output.
        /// </summary>
        private List<float> GetCircleBandVbo()
        {
            try
            {
                List<float> vertices = new List<float>();

                if (m_HookAngle == 0f)
                {
                    var taurus0_1 = new TaurusGLX(m_Center, m_R, m_D, m_Color, 0f, 0f, 0f, 0f, 360f, false, false, 18, 36);
                    vertices.AddRange(taurus0_1.GetVbo());
                }
                else
                {
                    var taurus0_1 = new TaurusGLX(m_Center, m_R, m_D, m_Color, 0f, 0f, 0f, 0f, m_HookAngle, false, false, 36, 18);
                    vertices.AddRange(taurus0_1.GetVbo());

                    var taurus0_2 = new TaurusGLX(m_Center, m_R, m_D, m_Color, 0f, 0f, 0f, m_HookAngle, 360f, false, false, 36, 18);
                    vertices.AddRange(taurus0_2.GetVbo());
                }

                return vertices;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
    }
}
