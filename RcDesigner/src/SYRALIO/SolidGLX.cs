/*
 * Shared helpers that turn member solids into flat float lists of quads or triangles. Each face is
 * compared with an outward hint vector, and its vertex order is reversed when its computed normal
 * points the other way. With isVbo, each vertex is followed by the face normal, matching
 * BufferGLX's six-float layout. GetBox builds boxes from an axis and a section frame. AddPrism
 * builds prisms from a top outline by combining AddSides for the walls with AddPolygon, an
 * ear-clipping triangulator, for the caps.
 */
using System;
using System.Collections.Generic;
using OpenTK;

namespace SYRALIO
{
    /// <summary>
    /// 部材ソリッド (ColumnGLX, BeamGLX, WallGLX, SlabGLX, FootingGLX) の面を頂点リストにする共通処理。
    /// 面は外向きの法線になるよう向きを揃え、isVbo のときは各頂点の後に法線を付ける。
    /// </summary>
    internal static class SolidGLX
    {
        /// <summary>
        /// 四角形1枚を追加 (outward: 外向きの目安)
        /// </summary>
        public static void AddQuad(List<float> list, Point3D a, Point3D b, Point3D c, Point3D d, Vector3 outward, bool isVbo)
        {
            Point3D[] q = new Point3D[] { a, b, c, d };
            Vector3 n = OpenGLX.GetNormal(q);
            // A negative dot product means the normal points away from the hint. Swapping b and d
            // keeps a first and reverses the winding, and the normal is negated to match. A hint
            // at right angles to the face (dot 0) leaves the order as given.
            if (Vector3.Dot(n, outward) < 0)
            {
                q = new Point3D[] { a, d, c, b };
                n = -n;
            }
            Add(list, q, n, isVbo);
        }

        /// <summary>
        /// 三角形1枚を追加
        /// </summary>
        public static void AddTriangle(List<float> list, Point3D a, Point3D b, Point3D c, Vector3 outward, bool isVbo)
        {
            Point3D[] q = new Point3D[] { a, b, c };
            Vector3 n = OpenGLX.GetNormal(q);
            if (Vector3.Dot(n, outward) < 0)
            {
                q = new Point3D[] { a, c, b };
                n = -n;
            }
            Add(list, q, n, isVbo);
        }

        private static void Add(List<float> list, Point3D[] q, Vector3 n, bool isVbo)
        {
            // Each face uses the same normal at every vertex, so a quad adds 12 floats without
            // normals or 24 with them.
            for (int i = 0; i < q.Length; i++)
            {
                list.Add(q[i].X);
                list.Add(q[i].Y);
                list.Add(q[i].Z);
                if (isVbo)
                {
                    list.Add(n.X);
                    list.Add(n.Y);
                    list.Add(n.Z);
                }
            }
        }

        public static Point3D Offset(Point3D p, float dx, float dy, float dz)
        {
            return new Point3D(p.X + dx, p.Y + dy, p.Z + dz, false);
        }

        public static Vector3 ToVector(Point3D from, Point3D to)
        {
            return new Vector3(to.X - from.X, to.Y - from.Y, to.Z - from.Z);
        }

        public static Point3D Center(Point3D[] points)
        {
            float x = 0, y = 0, z = 0;
            for (int i = 0; i < points.Length; i++)
            {
                x += points[i].X;
                y += points[i].Y;
                z += points[i].Z;
            }
            return new Point3D(x / points.Length, y / points.Length, z / points.Length, false);
        }

        /// <summary>
        /// 側面: 下の輪郭 bottom と上の輪郭 top (同じ点数) を結ぶ四角形
        /// </summary>
        public static void AddSides(List<float> list, Point3D[] bottom, Point3D[] top, bool isVbo)
        {
            Point3D c = Center(bottom);
            for (int i = 0; i < bottom.Length; i++)
            {
                int j = (i + 1) % bottom.Length;
                // The hint runs horizontally from the outline's vertex centroid to the edge
                // midpoint, so it relies on that centroid lying inside the outline.
                Point3D m = new Point3D((bottom[i].X + bottom[j].X) / 2, (bottom[i].Y + bottom[j].Y) / 2, 0, false);
                Vector3 outward = new Vector3(m.X - c.X, m.Y - c.Y, 0);
                // Edge i joins bottom i, bottom i+1, top i+1 and top i, and the last edge wraps
                // back to point 0.
                AddQuad(list, bottom[i], bottom[j], top[j], top[i], outward, isVbo);
            }
        }

        /// <summary>
        /// 水平な多角形 (凹でもよい) を三角形に分け、頂点を重ねた四角形 (asQuads) か三角形で追加
        /// </summary>
        public static void AddPolygon(List<float> list, Point3D[] points, bool up, bool asQuads, bool isVbo)
        {
            Vector3 outward = up ? Vector3.UnitZ : -Vector3.UnitZ;
            List<int> idx = new List<int>();
            for (int i = 0; i < points.Length; i++) idx.Add(i);
            // 向き (反時計回りなら正)
            float area = 0;
            // This is a shoelace sum, giving twice the signed plan area. Reversing clockwise lists
            // lets the ear test treat a positive turn as convex.
            for (int i = 0; i < points.Length; i++)
            {
                int j = (i + 1) % points.Length;
                area += points[i].X * points[j].Y - points[j].X * points[i].Y;
            }
            if (area < 0) idx.Reverse();

            // Each pass clips one ear or stops, so this loop runs at most n-3 times. For more than
            // 10003 points, the guard ends clipping early and the fan below covers the rest.
            int guard = 0;
            while (idx.Count > 3 && guard < 10000)
            {
                guard++;
                bool clipped = false;
                for (int i = 0; i < idx.Count; i++)
                {
                    Point3D a = points[idx[(i + idx.Count - 1) % idx.Count]];
                    Point3D b = points[idx[i]];
                    Point3D c = points[idx[(i + 1) % idx.Count]];
                    // A zero or negative turn marks a reflex or collinear corner, which cannot be
                    // an ear.
                    if (Cross(a, b, c) <= 0) continue;
                    bool inside = false;
                    for (int k = 0; k < idx.Count; k++)
                    {
                        Point3D p = points[idx[k]];
                        // Repeated copies of the corner points are skipped. A point lying on an
                        // edge counts as inside because the tests use >= 0.
                        if (p.Equals(a) || p.Equals(b) || p.Equals(c)) continue;
                        if (Cross(a, b, p) >= 0 && Cross(b, c, p) >= 0 && Cross(c, a, p) >= 0) { inside = true; break; }
                    }
                    if (inside) continue;
                    AddTri(list, a, b, c, outward, asQuads, isVbo);
                    idx.RemoveAt(i);
                    clipped = true;
                    break;
                }
                // 自己交差などで切れないときは残りを扇形に
                if (!clipped) break;
            }
            // Fans from the first remaining index. After full clipping this adds the last
            // triangle, and 5 leftover points would give 3 triangles. Fewer than 3 points add
            // nothing.
            for (int i = 1; i + 1 < idx.Count; i++)
                AddTri(list, points[idx[0]], points[idx[i]], points[idx[i + 1]], outward, asQuads, isVbo);
        }

        private static void AddTri(List<float> list, Point3D a, Point3D b, Point3D c, Vector3 outward, bool asQuads, bool isVbo)
        {
            // Repeating c makes a degenerate quad, so triangle caps can go into the same quad list
            // as the side faces.
            if (asQuads) AddQuad(list, a, b, c, c, outward, isVbo);
            else AddTriangle(list, a, b, c, outward, isVbo);
        }

        private static float Cross(Point3D a, Point3D b, Point3D c)
        {
            return (b.X - a.X) * (c.Y - a.Y) - (b.Y - a.Y) * (c.X - a.X);
        }

        /// <summary>
        /// 上面の輪郭 top から depth だけ下がった角柱
        /// </summary>
        public static void AddPrism(List<float> list, Point3D[] top, float depth, bool withTop, bool isVbo)
        {
            Point3D[] bottom = new Point3D[top.Length];
            for (int i = 0; i < top.Length; i++) bottom[i] = Offset(top[i], 0, 0, -depth);
            AddSides(list, bottom, top, isVbo);
            // The bottom cap is always added, facing down. The top cap is optional so a caller can
            // supply its own top.
            AddPolygon(list, bottom, false, true, isVbo);
            if (withTop) AddPolygon(list, top, true, true, isVbo);
        }

        /// <summary>
        /// 両端 sp, ep を結ぶ直方体。断面は軸に直角な水平方向 u に w、v に h (v 方向へ vFrom から vTo)
        /// </summary>
        public static List<float> GetBox(Point3D sp, Point3D ep, Vector3 u, Vector3 v, float uFrom, float uTo, float vFrom, float vTo, bool isVbo)
        {
            List<float> list = new List<float>();
            Point3D[] s = new Point3D[4];
            Point3D[] e = new Point3D[4];
            // The corners run around the section in order. For a beam 300 wide and 600 deep, u
            // goes from -150 to 150 and v from -600 to 0.
            float[] us = new float[] { uFrom, uTo, uTo, uFrom };
            float[] vs = new float[] { vFrom, vFrom, vTo, vTo };
            for (int i = 0; i < 4; i++)
            {
                Vector3 d = u * us[i] + v * vs[i];
                s[i] = Offset(sp, d.X, d.Y, d.Z);
                e[i] = Offset(ep, d.X, d.Y, d.Z);
            }
            Vector3 axis = ToVector(sp, ep);
            Vector3 mid = u * ((uFrom + uTo) / 2) + v * ((vFrom + vTo) / 2);
            for (int i = 0; i < 4; i++)
            {
                int j = (i + 1) % 4;
                // f points from the section centre to the middle of side i, so each side's hint
                // faces outward whatever the u and v ranges are.
                Vector3 f = u * ((us[i] + us[j]) / 2) + v * ((vs[i] + vs[j]) / 2) - mid;
                AddQuad(list, s[i], s[j], e[j], e[i], f, isVbo);
            }
            // The start cap is hinted back along the axis and the end cap forward. With a
            // zero-length axis, the dot product is 0, so both caps keep their given order.
            AddQuad(list, s[0], s[1], s[2], s[3], -axis, isVbo);
            AddQuad(list, e[0], e[1], e[2], e[3], axis, isVbo);
            return list;
        }
    }
}
