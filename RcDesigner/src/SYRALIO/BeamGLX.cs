/*
 * Builds the box solid of a beam whose end points lie on the centre line of its top face. The box
 * spans half the width to each side horizontally and the full depth downward, and its faces come
 * from SolidGLX.GetBox.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OpenTK;

namespace SYRALIO
{
    /// <summary>
    /// OpenTK 梁GLX物件: sp, ep は梁天端の芯。幅 size.Width を芯の両側に、せい size.Height を天端から下へ
    /// </summary>
    public class BeamGLX
    {
        private SizeF m_Size = SizeF.Empty;
        private Point3D m_Start = Point3D.Null;
        private Point3D m_End = Point3D.Null;

        public BeamGLX(SizeF size, Point3D start, Point3D end)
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
            float dx = m_End.X - m_Start.X;
            float dy = m_End.Y - m_Start.Y;
            float len = (float)Math.Sqrt(dx * dx + dy * dy);
            Vector3 u = Vector3.UnitX;
            // u is the horizontal perpendicular to the member's plan direction. A member with no
            // plan length (len 0) falls back to the X axis.
            if (len != 0) u = new Vector3(-dy / len, dx / len, 0);
            float w = m_Size.Width / 2;
            return SolidGLX.GetBox(m_Start, m_End, u, Vector3.UnitZ, -w, w, -m_Size.Height, 0, isVbo);
        }
    }
}
