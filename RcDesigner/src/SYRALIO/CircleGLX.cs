/*
 * Builds a flat disc as a fan of m_N triangles and turns them into flat float lists for a vertex
 * buffer. Each triangle is a hub point plus two neighbouring rim points in the local XY plane. It
 * is rotated about the local origin by the X, Y and Z angles in that order, with zero angles
 * skipped, and only then shifted by Center. GetVertices emits three coordinates per vertex, and
 * GetVbo also writes, after each vertex, the triangle's normal from OpenGLX.GetNormal. The first
 * constructor reads the shared OpenGLX.DrawGrade to choose the sample count, so that setting must
 * be in place before construction.
 */
namespace SYRALIO
{
    using System;
    using System.Drawing;
    using System.Collections.Generic;
    using OpenTK;

    /// <summary>
    /// 圆对象
    /// </summary>
    public class CircleGLX
    {
        #region Members

        /// <summary>
        /// 圆心
        /// </summary>
        private Point3D m_Center = Point3D.Null;
        /// <summary>
        /// 直径
        /// </summary>
        private float m_Diameter = 0;
        /// <summary>
        /// 颜色
        /// </summary>
        private Color m_Color = Color.Black;
        /// <summary>
        /// 旋转X角度
        /// </summary>
        private double m_RotateX = 0;
        /// <summary>
        /// 旋转Y角度
        /// </summary>
        private double m_RotateY = 0;
        /// <summary>
        /// 旋转Z角度
        /// </summary>
        private double m_RotateZ = 0;
        /// <summary>
        /// 正反面
        /// </summary>
        private bool m_IsFront = true;
        /// <summary>
        /// 采样个数
        /// </summary>
        private int m_N = 12;
        #endregion

        #region Construction
        /// <summary>
        /// 构造函数
        /// </summary>
        public CircleGLX(Point3D center, float diameter, Color color, double rotateX, double rotateY, double rotateZ, bool isFront, int n = 12)
        {
            m_Center = center;
            m_Diameter = diameter;
            m_Color = color;
            m_RotateX = rotateX;
            m_RotateY = rotateY;
            m_RotateZ = rotateZ;
            m_IsFront = isFront;
            // An n of 12, whether passed or left as the default, counts as not chosen, and the
            // count then comes from the draw grade: Standard gives 12 samples and any other grade
            // gives 6. So an explicit 12 cannot be forced under a lower grade. Any other n is kept
            // as given, including 0 or negative values.
            if (n != 12)
            {
                m_N = n;
            }
            else
            {
                if (OpenGLX.DrawGrade == DrawGradeEnum.Standard)
                {
                    m_N = 12;
                }
                else
                {
                    m_N = 6;
                }
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public CircleGLX(Point3D center, float diameter, double rotateX, double rotateY, double rotateZ, bool isFront, int n = 36)
        {
            // This overload takes no color, so m_Color keeps its initial Black. Its n, which
            // defaults to 36, is used directly without looking at the draw grade.
            m_Center = center;
            m_Diameter = diameter;
            m_RotateX = rotateX;
            m_RotateY = rotateY;
            m_RotateZ = rotateZ;
            m_IsFront = isFront;
            m_N = n;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// 获取或设置 圆心
        /// </summary>
        public Point3D Center
        {
            get { return m_Center; }
            set { m_Center = value; }
        }

        /// <summary>
        /// Gets 圆心x坐标
        /// </summary>
        public float Cx
        {
            get { return m_Center.X; }
        }

        /// <summary>
        /// 圆心y坐标
        /// </summary>
        public float Cy
        {
            get { return m_Center.Y; }
        }

        /// <summary>
        /// 获取或设置 直径
        /// </summary>
        public float Diameter
        {
            get { return m_Diameter; }
            set { m_Diameter = value; }
        }

        /// <summary>
        /// 获取或设置 颜色
        /// </summary>
        public Color Color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        /// <summary>
        /// 获取或设置X角度
        /// </summary>
        public double RotateX
        {
            get { return m_RotateX; }
            set { m_RotateX = value; }
        }

        /// <summary>
        /// 获取或设置Y角度
        /// </summary>
        public double RotateY
        {
            get { return m_RotateY; }
            set { m_RotateY = value; }
        }

        /// <summary>
        /// 获取或设置Z角度
        /// </summary>
        public double RotateZ
        {
            get { return m_RotateZ; }
            set { m_RotateZ = value; }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// 返回对象顶点集
        /// </summary>
        public List<float> GetVertices()
        {
            List<float> vertex = new List<float>();
            Point3D[] p = new Point3D[3];
            // cr is the radius and span is the angle between samples in radians. For example,
            // diameter 10 and m_N = 12 give cr = 5 and span = π/6 (30°), so triangle i = 0 has rim
            // points (5, 0, 0) and about (4.33, 2.5, 0).
            double cr = m_Diameter / 2f;
            double span = 2 * Math.PI / m_N;
            // Triangle i covers the angles span*i to span*(i+1), so the last triangle ends at 2π
            // and closes the disc. The output is 9 floats per triangle. With m_N of 0 or less the
            // loop does not run and an empty list comes back; 0 does not throw because the
            // division is done in double.
            for (int i = 0; i < m_N; i++)
            {

                //计算三角形的三个点
                double x0 = cr * Math.Cos(span * (i + 0));
                double y0 = cr * Math.Sin(span * (i + 0));
                double x1 = cr * Math.Cos(span * (i + 1));
                double y1 = cr * Math.Sin(span * (i + 1));
                // The front order lists the rim points with increasing angle, which is
                // counter-clockwise seen from +Z. The back order swaps them, which reverses the
                // winding and flips the sign of a normal computed from the triangle.
                if (m_IsFront)
                {
                    p[0] = Point3D.Empty;
                    p[1] = new Point3D((float)(x0), (float)(y0), 0);
                    p[2] = new Point3D((float)(x1), (float)(y1), 0);
                }
                else
                {
                    p[0] = Point3D.Empty;
                    p[1] = new Point3D((float)(x1), (float)(y1), 0);
                    p[2] = new Point3D((float)(x0), (float)(y0), 0);
                }
                //以立体图原点为旋转中心
                if (m_RotateX != 0) p = ThreeD.RotateX(p, m_RotateX);
                if (m_RotateY != 0) p = ThreeD.RotateY(p, m_RotateY);
                if (m_RotateZ != 0) p = ThreeD.RotateZ(p, m_RotateZ);
                // Each slot is overwritten with its shifted value, and the next iteration refills
                // all three slots before they are read.
                for (int j = 0; j < p.Length; j++)
                {
                    //再移动到对应的点位上
                    p[j] = new Point3D(p[j].X + m_Center.X, p[j].Y + m_Center.Y, p[j].Z + m_Center.Z);
                    vertex.Add(p[j].X);
                    vertex.Add(p[j].Y);
                    vertex.Add(p[j].Z);
                }
            }
            return vertex;
        }

        /// <summary>
        /// 返回对象顶点集
        /// </summary>
        public List<float> GetVbo()
        {
            // Builds the same fan as GetVertices, but writes the normal after each vertex: 6
            // floats per vertex and 18 per triangle.
            List<float> vertex = new List<float>();
            Point3D[] p = new Point3D[3];
            double cr = m_Diameter / 2f;
            double span = 2 * Math.PI / m_N;
            for (int i = 0; i < m_N; i++)
            {
                double x0 = cr * Math.Cos(span * (i + 0));
                double y0 = cr * Math.Sin(span * (i + 0));
                double x1 = cr * Math.Cos(span * (i + 1));
                double y1 = cr * Math.Sin(span * (i + 1));
                if (m_IsFront)
                {
                    p[0] = Point3D.Empty;
                    p[1] = new Point3D((float)(x0), (float)(y0), 0);
                    p[2] = new Point3D((float)(x1), (float)(y1), 0);
                }
                else
                {
                    p[0] = Point3D.Empty;
                    p[1] = new Point3D((float)(x1), (float)(y1), 0);
                    p[2] = new Point3D((float)(x0), (float)(y0), 0);
                }
                //以立体图原点为旋转中心
                if (m_RotateX != 0) p = ThreeD.RotateX(p, m_RotateX);
                if (m_RotateY != 0) p = ThreeD.RotateY(p, m_RotateY);
                if (m_RotateZ != 0) p = ThreeD.RotateZ(p, m_RotateZ);
                // The normal is taken after rotation and before the shift. GetNormal works only on
                // differences between points, so the shift would not change it. All three vertices
                // of a triangle share this normal, so the disc is flat-shaded, and its sign
                // follows the front/back winding.
                Vector3 nv = OpenGLX.GetNormal(p);
                for (int j = 0; j < p.Length; j++)
                {
                    p[j] = new Point3D(p[j].X + m_Center.X, p[j].Y + m_Center.Y, p[j].Z + m_Center.Z);
                    vertex.Add(p[j].X);
                    vertex.Add(p[j].Y);
                    vertex.Add(p[j].Z);
                    vertex.Add(nv.X);
                    vertex.Add(nv.Y);
                    vertex.Add(nv.Z);
                }
            }
            return vertex;
        }
        #endregion
    }
}
