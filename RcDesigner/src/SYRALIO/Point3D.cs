/*
 * A value type for a 3D point that also carries a flag marking it as unset. Null and Empty
 * therefore share the coordinates (0,0,0) yet compare unequal. The distance and midpoint helpers
 * ignore the flag, and the midpoint is always a set point.
 */
using System;

namespace SYRALIO
{
    /// <summary>
    /// 3次元の点 (OpenGLX, 3D配筋で使用)
    /// </summary>
    public struct Point3D
    {
        private float m_X;
        private float m_Y;
        private float m_Z;
        private bool m_IsNull;

        /// <summary>
        /// 未設定の点
        /// </summary>
        public static readonly Point3D Null = new Point3D(0f, 0f, 0f, true);
        /// <summary>
        /// 原点
        /// </summary>
        public static readonly Point3D Empty = new Point3D(0f, 0f, 0f, false);

        /// <summary>
        /// Points built from coordinates alone are never marked unset.
        /// </summary>
        public Point3D(float x, float y, float z)
            : this(x, y, z, false)
        {
        }

        public Point3D(float x, float y, float z, bool isNull)
        {
            m_X = x;
            m_Y = y;
            m_Z = z;
            m_IsNull = isNull;
        }

        public float X { get { return m_X; } set { m_X = value; } }
        public float Y { get { return m_Y; } set { m_Y = value; } }
        public float Z { get { return m_Z; } set { m_Z = value; } }

        /// <summary>
        /// 2点間の距離
        /// </summary>
        public static float GetDistance3D(Point3D p1, Point3D p2)
        {
            // The differences are widened to double before squaring, and only the final root is
            // narrowed back to float.
            double dx = p2.X - p1.X;
            double dy = p2.Y - p1.Y;
            double dz = p2.Z - p1.Z;
            return (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        /// <summary>
        /// 2点の中点
        /// </summary>
        public static Point3D GetMidPoint(Point3D p1, Point3D p2)
        {
            return new Point3D((p1.X + p2.X) / 2, (p1.Y + p2.Y) / 2, (p1.Z + p2.Z) / 2, false);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is Point3D)) return false;
            Point3D p = (Point3D)obj;
            // The comparison uses exact floats, so points that differ only by rounding are
            // unequal. The unset flag also takes part, which makes Null.Equals(Empty) false.
            return p.m_X == m_X && p.m_Y == m_Y && p.m_Z == m_Z && p.m_IsNull == m_IsNull;
        }

        public override int GetHashCode()
        {
            // Shifting the Y and Z hashes means swapped coordinates such as (1,2,0) and (2,1,0) do
            // not always collide, as they would under a plain XOR.
            return m_X.GetHashCode() ^ (m_Y.GetHashCode() << 1) ^ (m_Z.GetHashCode() << 2) ^ m_IsNull.GetHashCode();
        }

        public override string ToString()
        {
            return "(" + m_X.ToString() + ", " + m_Y.ToString() + ", " + m_Z.ToString() + ")";
        }
    }
}
