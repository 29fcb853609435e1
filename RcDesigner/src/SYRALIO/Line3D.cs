/*
 * Holds one 3D line segment together with display and tagging data (colour, angle, pivot point and
 * three strings), and derives plan-view and length facts from its end points. GetExtendedLine is
 * the one operation that builds a new segment. It moves each end along the segment direction and
 * copies every other field across.
 */
using System;
using System.Drawing;

namespace SYRALIO
{
    /// <summary>
    /// 3次元の線分 (3D配筋の1区間)。Info1 に鉄筋径、Info2 に鋼種、Tag に部位を持つ。
    /// 2次元では LineObject に当たる。
    /// </summary>
    public class Line3D
    {
        private Point3D m_Start = Point3D.Null;
        private Point3D m_End = Point3D.Null;
        private float m_Angle = 0f;                         // 回転角度
        private Color m_Color = Color.Black;
        private string m_Tag = string.Empty;                // 部位
        private string m_Info1 = string.Empty;              // 鉄筋径
        private string m_Info2 = string.Empty;              // 鋼種
        private PointF m_Point = PointF.Empty;              // 回転の基点

        public Line3D(Point3D start, Point3D end)
        {
            m_Start = start;
            m_End = end;
        }

        public Point3D Start { get { return m_Start; } set { m_Start = value; } }
        public Point3D End { get { return m_End; } set { m_End = value; } }

        public float Sx { get { return m_Start.X; } }
        public float Sy { get { return m_Start.Y; } }
        public float Sz { get { return m_Start.Z; } }
        public float Ex { get { return m_End.X; } }
        public float Ey { get { return m_End.Y; } }
        public float Ez { get { return m_End.Z; } }

        public float Angle { get { return m_Angle; } set { m_Angle = value; } }
        public Color Color { get { return m_Color; } set { m_Color = value; } }
        public string Tag { get { return m_Tag; } set { m_Tag = value; } }
        public string Info1 { get { return m_Info1; } set { m_Info1 = value; } }
        public string Info2 { get { return m_Info2; } set { m_Info2 = value; } }
        public PointF Point { get { return m_Point; } set { m_Point = value; } }

        /// <summary>
        /// 平面上で左の端点 (X の小さい方、X が同じなら Y の小さい方)
        /// </summary>
        public Point3D Left2D
        {
            // Ties on X are broken by Y. For example, a segment from (0,5) to (0,2) returns the
            // end at (0,2). When X and Y both match, Start is returned.
            get
            {
                if (m_Start.X < m_End.X) return m_Start;
                if (m_End.X < m_Start.X) return m_End;
                if (m_Start.Y <= m_End.Y) return m_Start;
                return m_End;
            }
        }

        /// <summary>
        /// XY平面に平行 (両端の Z が等しい)
        /// </summary>
        public bool IsOnXY { get { return m_Start.Z == m_End.Z; } }

        /// <summary>
        /// XZ平面に平行 (両端の Y が等しい)
        /// </summary>
        public bool IsOnXZ { get { return m_Start.Y == m_End.Y; } }

        /// <summary>
        /// 線の長さ
        /// </summary>
        public float GetLength()
        {
            return Point3D.GetDistance3D(m_Start, m_End);
        }

        /// <summary>
        /// 始点側を left、終点側を right だけ延長した線 (負の値で短縮)
        /// </summary>
        public Line3D GetExtendedLine(float left, float right)
        {
            float len = GetLength();
            Line3D line = new Line3D(m_Start, m_End);
            // A zero-length line has no direction, so it comes back with its end points unchanged
            // whatever left and right are.
            if (len != 0)
            {
                float ux = (m_End.X - m_Start.X) / len;
                float uy = (m_End.Y - m_Start.Y) / len;
                float uz = (m_End.Z - m_Start.Z) / len;
                // Example: from (0,0,0) to (10,0,0) with left 2 and right 3 gives (-2,0,0) to
                // (13,0,0). Negative values pull the ends inward. Left and right of -6 each would
                // make the ends cross, giving 6 to 4.
                line.Start = new Point3D(m_Start.X - ux * left, m_Start.Y - uy * left, m_Start.Z - uz * left, false);
                line.End = new Point3D(m_End.X + ux * right, m_End.Y + uy * right, m_End.Z + uz * right, false);
            }
            // Copying the remaining fields gives the new line the same tag, bar data, angle, pivot
            // and colour as the source.
            line.Angle = m_Angle;
            line.Color = m_Color;
            line.Tag = m_Tag;
            line.Info1 = m_Info1;
            line.Info2 = m_Info2;
            line.Point = m_Point;
            return line;
        }
    }
}
