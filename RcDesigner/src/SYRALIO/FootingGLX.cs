/*
 * Produces the faces of a footing from a top outline. With only a depth, it is a prism hanging
 * below the outline. With a second outline, it is a lower prism of height h1 with no top, plus
 * sides that run from the first outline up to the second and a lid on the second. For the octagon
 * shape, GetVertices leaves the top off, and GetOctagonTopVertices supplies that top as plain
 * triangles instead of degenerate quads.
 */
using System.Collections.Generic;

namespace SYRALIO
{
    /// <summary>
    /// OpenTK 基礎GLX物件: 輪郭 path (基礎スラブ上面) から depth だけ下がった角柱。
    /// 矩形(ﾃｰﾊﾟｰ) は path から h1 下がった角柱と、path から上の輪郭 path2 (h2 上) までの錐台。
    /// 八角形の上面は GetOctagonTopVertices の三角形で閉じる。
    /// </summary>
    public class FootingGLX
    {
        private string m_Shape = string.Empty;
        private Point3D[] m_Path = null;
        private Point3D[] m_Path2 = null;
        private float m_Depth = 0f;
        private float m_H1 = 0f;
        private float m_H2 = 0f;

        public FootingGLX(string shape, Point3D[] path, float depth)
        {
            m_Shape = shape;
            m_Path = path;
            m_Depth = depth;
        }

        public FootingGLX(string shape, Point3D[] path, Point3D[] path2, float h1, float h2)
        {
            m_Shape = shape;
            m_Path = path;
            m_Path2 = path2;
            m_Depth = h1;
            m_H1 = h1;
            m_H2 = h2;
        }

        /// <summary>
        /// 四角形の頂点リスト (isVbo: 法線付き)
        /// </summary>
        public List<float> GetVertices(bool isVbo)
        {
            List<float> list = new List<float>();
            if (m_Path2 != null)
            {
                // 下部の矩形と上部のﾃｰﾊﾟｰ
                SolidGLX.AddPrism(list, m_Path, m_H1, false, isVbo);
                // path2 must have at least as many points as path, because AddSides pairs the
                // points by index.
                SolidGLX.AddSides(list, m_Path, m_Path2, isVbo);
                SolidGLX.AddPolygon(list, m_Path2, true, true, isVbo);
            }
            else
            {
                SolidGLX.AddPrism(list, m_Path, m_Depth, m_Shape != "八角形", isVbo);
            }
            return list;
        }

        /// <summary>
        /// 八角形上面の三角形の頂点リスト
        /// </summary>
        public List<float> GetOctagonTopVertices(bool isVbo)
        {
            List<float> list = new List<float>();
            SolidGLX.AddPolygon(list, m_Path, true, false, isVbo);
            return list;
        }
    }
}
