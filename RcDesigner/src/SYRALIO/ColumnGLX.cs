using System.Collections.Generic;
using System.Drawing;
using OpenTK;

namespace SYRALIO
{
    /// <summary>
    /// OpenTK 角柱GLX物件: 断面 size (X方向 Width、Y方向 Height) の直方体を sp から ep まで
    /// </summary>
    public class ColumnGLX
    {
        private SizeF m_Size = SizeF.Empty;
        private Point3D m_Start = Point3D.Null;
        private Point3D m_End = Point3D.Null;

        public ColumnGLX(SizeF size, Point3D start, Point3D end)
        {
            m_Size = size;
            m_Start = start;
            m_End = end;
        }

        /// <summary>
        /// 四角形の頂点リスト (isVbo: 法線付き)
        /// </summary>
        public List<float> GetVertices(bool isVbo)
        {
            float w = m_Size.Width / 2;
            float h = m_Size.Height / 2;
            return SolidGLX.GetBox(m_Start, m_End, Vector3.UnitX, Vector3.UnitY, -w, w, -h, h, isVbo);
        }
    }
}
