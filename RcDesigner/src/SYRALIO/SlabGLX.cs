using System.Collections.Generic;

namespace SYRALIO
{
    /// <summary>
    /// OpenTK スラブGLX物件: 輪郭 path (スラブ天端) から厚さ t だけ下がった板
    /// </summary>
    public class SlabGLX
    {
        private Point3D[] m_Path = null;
        private float m_t = 0f;

        public SlabGLX(Point3D[] path, float t)
        {
            m_Path = path;
            m_t = t;
        }

        /// <summary>
        /// 四角形の頂点リスト (三角形は頂点を重ねた四角形; isVbo: 法線付き)
        /// </summary>
        public List<float> GetVertices(bool isVbo)
        {
            List<float> list = new List<float>();
            SolidGLX.AddPrism(list, m_Path, m_t, true, isVbo);
            return list;
        }
    }
}
