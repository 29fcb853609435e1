/*
 * Builds face data for a wall as a flat float list. GetVertices cuts the wall face into a grid at
 * the edges of every opening and marks each cell solid unless its centre lies in an opening. It
 * then emits the front, back and exposed edge faces of solid cells through SolidGLX.AddQuad. P
 * maps wall coordinates back to 3D, following the sloped bottom and top lines between the path
 * corners.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OpenTK;

namespace SYRALIO
{
    /// <summary>
    /// OpenTK 壁GLX物件: path は 0 始端下, 1 終端下, 2 終端上, 3 始端上。厚さ t を芯の両側に。
    /// 開口 openSizes は壁の始端からの X、壁下端からの上端 Y、幅 Width、高さ Height。
    /// </summary>
    public class WallGLX
    {
        private Point3D[] m_Path = null;
        private float m_t = 0f;
        private List<RectangleF> m_Opens = new List<RectangleF>();

        public WallGLX(Point3D[] path, float t, List<RectangleF> openSizes)
        {
            m_Path = path;
            m_t = t;
            // A null openSizes keeps the empty list. Otherwise the caller's list is kept by
            // reference, so later changes to it show up in the next GetVertices call.
            if (openSizes != null) m_Opens = openSizes;
        }

        /// <summary>
        /// 四角形の頂点リスト (isVbo: 法線付き)
        /// </summary>
        public List<float> GetVertices(bool isVbo)
        {
            List<float> list = new List<float>();
            Point3D p0 = m_Path[0];
            Point3D p1 = m_Path[1];
            float dx = p1.X - p0.X;
            float dy = p1.Y - p0.Y;
            float len = (float)Math.Sqrt(dx * dx + dy * dy);
            if (len == 0) return list;
            Vector3 dir = new Vector3(dx / len, dy / len, 0);
            Vector3 nrm = new Vector3(-dir.Y, dir.X, 0);
            float ht = m_t / 2;

            // 格子の区切り (壁長さ方向 us、高さ方向 vs; 高さ方向の最後は上端)
            List<float> us = new List<float>() { 0, len };
            List<float> vs = new List<float>() { 0 };
            // Openings are clamped to the lower of the two top heights, so the grid stays below
            // the top line at both ends.
            float minTop = Math.Min(m_Path[3].Z - p0.Z, m_Path[2].Z - p1.Z);
            foreach (RectangleF r in m_Opens)
            {
                AddBound(us, Math.Max(0, Math.Min(len, r.X)));
                AddBound(us, Math.Max(0, Math.Min(len, r.X + r.Width)));
                AddBound(vs, Math.Max(0, Math.Min(minTop, r.Y - r.Height)));
                AddBound(vs, Math.Max(0, Math.Min(minTop, r.Y)));
            }
            us.Sort();
            vs.Sort();
            // Puts float.MaxValue as the last bound so the top row ends on the sloped top line in
            // P. Example: len 6000, minTop 3000 and one opening X=1000, Y=2000, Width=900,
            // Height=2000 give us {0,1000,1900,6000} and vs {0,2000,MaxValue}. A last bound equal
            // to minTop is replaced instead, so no zero-height row is left.
            if (vs[vs.Count - 1] < minTop || vs.Count == 1) vs.Add(float.MaxValue);
            else vs[vs.Count - 1] = float.MaxValue;

            int nu = us.Count - 1;
            int nv = vs.Count - 1;
            bool[,] solid = new bool[nu, nv];
            for (int i = 0; i < nu; i++)
            {
                for (int j = 0; j < nv; j++)
                {
                    float cu = (us[i] + us[i + 1]) / 2;
                    // The top row has no finite upper bound, so its test height is taken 0.5 above
                    // its lower bound.
                    float cv = (vs[j] + (vs[j + 1] == float.MaxValue ? vs[j] + 1 : vs[j + 1])) / 2;
                    solid[i, j] = true;
                    foreach (RectangleF r in m_Opens)
                    {
                        // The bounds test is inclusive. In the example above, the cell 1000..1900
                        // by 0..2000 is open and the other five cells stay solid.
                        if (r.X <= cu && cu <= r.X + r.Width && r.Y - r.Height <= cv && cv <= r.Y) solid[i, j] = false;
                    }
                }
            }

            for (int i = 0; i < nu; i++)
            {
                for (int j = 0; j < nv; j++)
                {
                    if (!solid[i, j]) continue;
                    // 表裏
                    for (int side = -1; side <= 1; side += 2)
                    {
                        float o = side * ht;
                        // Each solid cell gets two faces, at offsets -ht and +ht from the core
                        // line, facing -nrm and +nrm.
                        SolidGLX.AddQuad(list, P(dir, nrm, us[i], vs[j], o, len), P(dir, nrm, us[i + 1], vs[j], o, len),
                            P(dir, nrm, us[i + 1], vs[j + 1], o, len), P(dir, nrm, us[i], vs[j + 1], o, len), nrm * side, isVbo);
                    }
                    // 端面 (隣が開口か壁の外)
                    if (i == 0 || !solid[i - 1, j]) AddEdge(list, dir, nrm, us[i], vs[j], us[i], vs[j + 1], ht, len, -dir, isVbo);
                    if (i == nu - 1 || !solid[i + 1, j]) AddEdge(list, dir, nrm, us[i + 1], vs[j], us[i + 1], vs[j + 1], ht, len, dir, isVbo);
                    // An edge face is added only where the neighbouring cell is open or outside
                    // the grid, so no face is emitted between two solid cells.
                    if (j == 0 || !solid[i, j - 1]) AddEdge(list, dir, nrm, us[i], vs[j], us[i + 1], vs[j], ht, len, -Vector3.UnitZ, isVbo);
                    if (j == nv - 1 || !solid[i, j + 1]) AddEdge(list, dir, nrm, us[i], vs[j + 1], us[i + 1], vs[j + 1], ht, len, Vector3.UnitZ, isVbo);
                }
            }
            return list;
        }

        private static void AddBound(List<float> list, float value)
        {
            if (!list.Contains(value)) list.Add(value);
        }

        private void AddEdge(List<float> list, Vector3 dir, Vector3 nrm, float u1, float v1, float u2, float v2, float ht, float len, Vector3 outward, bool isVbo)
        {
            SolidGLX.AddQuad(list, P(dir, nrm, u1, v1, -ht, len), P(dir, nrm, u2, v2, -ht, len),
                P(dir, nrm, u2, v2, ht, len), P(dir, nrm, u1, v1, ht, len), outward, isVbo);
        }

        /// <summary>
        /// 壁座標 (u: 始端からの距離, v: 下端からの高さ、float.MaxValue は上端, o: 芯からの距離) の点
        /// </summary>
        private Point3D P(Vector3 dir, Vector3 nrm, float u, float v, float o, float len)
        {
            // k runs from 0 at the start to 1 at u = len. v is measured from the interpolated
            // bottom, not from the start corner's Z.
            float k = u / len;
            float zb = m_Path[0].Z + (m_Path[1].Z - m_Path[0].Z) * k;
            float zt = m_Path[3].Z + (m_Path[2].Z - m_Path[3].Z) * k;
            float z = (v == float.MaxValue) ? zt : zb + v;
            // X and Y come only from path[0] plus dir and nrm, so the plan positions of the top
            // corners are not used.
            return new Point3D(m_Path[0].X + dir.X * u + nrm.X * o, m_Path[0].Y + dir.Y * u + nrm.Y * o, z, false);
        }
    }
}
