/*
 * Builds the render geometry of a closed hoop around four corners that lie in an XZ plane, with
 * both hooks at corner 2. GetVertices produces the body in one pass round the hoop, from corner 2
 * to 1, 0, 3 and back to 2, using six pipes and four arcs. GetEndVertices rebuilds only the two
 * hook pipes and returns their end data. A caller that wants capped hooks therefore needs both
 * calls, and the two methods must keep identical hook coordinates.
 */
using System;
using System.Collections.Generic;

namespace SYRALIO
{
    /// <summary>
    /// OpenTK 箍筋GLX物件
    /// </summary>
    public class StirrupGLX
    {
        /// <summary>
        /// 端點0為左下第一點，依箍筋逆時針再回到左下 1,2,3
        /// </summary>
        private Point3D[] m_Corner = null;
        /// <summary>
        /// 形狀
        /// </summary>
        private string m_Shape = string.Empty;
        /// <summary>
        /// 鉤的位置
        /// </summary>
        private string m_HookPos = string.Empty;
        /// <summary>
        /// 直徑
        /// </summary>
        private float m_D = 0f;
        /// <summary>
        /// 彎曲半徑
        /// </summary>
        private float m_BendR = 0f;
        /// <summary>
        /// 鉤勾長度
        /// </summary>
        private float m_HookLength = 0f;
        /// <summary>
        /// 旋轉中心點
        /// </summary>
        private Point3D m_RotateCenter = Point3D.Null;
        /// <summary>
        /// 旋轉Z角度
        /// </summary>
        private float m_RotateZ = 0f;
        /// <summary>
        /// 顏色
        /// </summary>
        private System.Drawing.Color m_Color = System.Drawing.Color.Black;
        /// <summary>
        /// 內部使角點依逆時鐘旋轉，才不會影響外部面位的竟念
        /// </summary>
        /// <param name="corner">端點逆時針旋轉至最後回OK</param>
        /// <param name="d">直徑mm</param>
        /// <param name="bendR">彎曲半徑</param>
        /// <param name="color">顏色</param>
        /// <param name="hookRatio">鉤勾倍數</param>
        /// <param name="shape">形狀預設O型</param>
        /// <param name="hookPos">鉤的位置</param>
        public StirrupGLX(Point3D[] corner, float d, float bendR, System.Drawing.Color color, float hookRatio = 6.0f, string shape = "O型", string hookPos = "右上")
        {
            // The corner array is held by reference, so later changes to it appear in later vertex
            // calls.
            m_Corner = corner;
            m_D = d;
            m_BendR = bendR;
            m_Color = color;
            // Hook length is the ratio times the diameter; the default of 6 with d = 10 gives 60.
            m_HookLength = hookRatio * d;
            m_Shape = shape;
            m_HookPos = hookPos;
        }
        /// <summary>
        /// 取得內面頂點陣列
        /// </summary>
        /// <returns>頂點陣列</returns>
        public List<float> GetVertices(bool isVbo)
        {
            try
            {
                List<float> list = new List<float>();
                // 0.707107 approximates sin 45 and cos 45, used for the 45 degree hook feet and
                // directions.
                float sinTheta = 0.707107f;
                float cosTheta = sinTheta;
                // The start hook's foot is the point at 135 degrees on corner 2's bend circle in X
                // and Z, and the hook runs back toward −X and −Z. With corner 2 at (500,0,500), R
                // = 20 and a hook of 60, the hook spans (443.43,0,471.72) to (485.86,0,514.14).
                Point3D pt2 = new Point3D(m_Corner[2].X - m_BendR * sinTheta, m_Corner[2].Y, m_Corner[2].Z + m_BendR * cosTheta);
                Point3D pt1 = new Point3D(pt2.X - m_HookLength * cosTheta, pt2.Y, pt2.Z - m_HookLength * sinTheta);
                // Pipes add only body data here; their end data comes from GetEndVertices.
                PipeGLX pipeX = new PipeGLX(pt1, pt2, m_D, m_Color, false, false);
                pipeX.CloseStart = true;
                if (isVbo)
                    list.AddRange(pipeX.GetVbo());
                else
                    list.AddRange(pipeX.GetVertices());

                // The first arc at corner 2 sweeps 0 to 135 degrees. Every arc in this class is
                // given the same −90, 0, 0 triple.
                TaurusGLX taurusX = new TaurusGLX(m_Corner[2], m_BendR, m_D, m_Color, -90f, 0f, 0f, 0, 135f);
                if (isVbo)
                    list.AddRange(taurusX.GetVbo());
                else
                    list.AddRange(taurusX.GetVertices());

                // Side from corner 1 to corner 2, offset one bend radius toward +X so it meets the
                // arcs at both corners.
                pt1 = new Point3D(m_Corner[1].X + m_BendR, m_Corner[1].Y, m_Corner[1].Z);
                pt2 = new Point3D(m_Corner[2].X + m_BendR, m_Corner[2].Y, m_Corner[2].Z);
                pipeX = new PipeGLX(pt1, pt2, m_D, m_Color, false, false);
                if (isVbo)
                    list.AddRange(pipeX.GetVbo());
                else
                    list.AddRange(pipeX.GetVertices());

                taurusX = new TaurusGLX(m_Corner[1], m_BendR, m_D, m_Color, -90f, 0f, 0f, 270f, 360f);
                if (isVbo)
                    list.AddRange(taurusX.GetVbo());
                else
                    list.AddRange(taurusX.GetVertices());

                // Side from corner 0 to corner 1, offset one radius toward −Z.
                pt1 = new Point3D(m_Corner[0].X, m_Corner[0].Y, m_Corner[0].Z - m_BendR);
                pt2 = new Point3D(m_Corner[1].X, m_Corner[1].Y, m_Corner[1].Z - m_BendR);
                pipeX = new PipeGLX(pt1, pt2, m_D, m_Color, false, false);
                if (isVbo)
                    list.AddRange(pipeX.GetVbo());
                else
                    list.AddRange(pipeX.GetVertices());

                taurusX = new TaurusGLX(m_Corner[0], m_BendR, m_D, m_Color, -90f, 0f, 0f, 180f, 270f);
                if (isVbo)
                    list.AddRange(taurusX.GetVbo());
                else
                    list.AddRange(taurusX.GetVertices());

                // Side from corner 0 to corner 3, offset toward −X. Its far end drops one diameter
                // in Y, so from here on the hoop runs one bar width toward −Y, and the second pass
                // at corner 2 lies beside the first instead of inside it.
                pt1 = new Point3D(m_Corner[0].X - m_BendR, m_Corner[0].Y, m_Corner[0].Z);
                pt2 = new Point3D(m_Corner[3].X - m_BendR, m_Corner[3].Y - m_D, m_Corner[3].Z);
                pipeX = new PipeGLX(pt1, pt2, m_D, m_Color, false, false);
                if (isVbo)
                    list.AddRange(pipeX.GetVbo());
                else
                    list.AddRange(pipeX.GetVertices());

                // The corner 3 arc, the last side and the second corner 2 arc all keep this −d
                // shift in Y.
                taurusX = new TaurusGLX(new Point3D(m_Corner[3].X, m_Corner[3].Y - m_D, m_Corner[3].Z), m_BendR, m_D, m_Color, -90f, 0f, 0f, 90f, 180f);
                if (isVbo)
                    list.AddRange(taurusX.GetVbo());
                else
                    list.AddRange(taurusX.GetVertices());
                pt1 = new Point3D(m_Corner[3].X, m_Corner[3].Y - m_D, m_Corner[3].Z + m_BendR);
                pt2 = new Point3D(m_Corner[2].X, m_Corner[2].Y - m_D, m_Corner[2].Z + m_BendR);
                pipeX = new PipeGLX(pt1, pt2, m_D, m_Color, false, false);
                if (isVbo)
                    list.AddRange(pipeX.GetVbo());
                else
                    list.AddRange(pipeX.GetVertices());

                // The second arc at corner 2 sweeps −45 to 90 degrees, sharing 90 degrees of range
                // with the first arc but at the shifted Y.
                taurusX = new TaurusGLX(new Point3D(m_Corner[2].X, m_Corner[2].Y - m_D, m_Corner[2].Z), m_BendR, m_D, m_Color, -90f, 0f, 0f, -45f, 90f);
                if (isVbo)
                    list.AddRange(taurusX.GetVbo());
                else
                    list.AddRange(taurusX.GetVertices());

                // The end hook's foot is diametrically opposite the start hook's foot on the bend
                // circle, and the hook runs in the same −X, −Z direction, so the two hooks are
                // parallel. With the example above, it spans (514.14,−10,485.86) to
                // (471.72,−10,443.43).
                pt1 = new Point3D(m_Corner[2].X + m_BendR * sinTheta, m_Corner[2].Y - m_D, m_Corner[2].Z - m_BendR * cosTheta);
                pt2 = new Point3D(pt1.X - m_HookLength * cosTheta, pt1.Y, pt1.Z - m_HookLength * sinTheta);
                // Built with the shorter constructor, and GetEndVertices builds this pipe the same
                // way.
                pipeX = new PipeGLX(pt1, pt2, m_D, m_Color);
                pipeX.CloseEnd = true;
                if (isVbo)
                    list.AddRange(pipeX.GetVbo());
                else
                    list.AddRange(pipeX.GetVertices());

                return list;
            }
            catch (Exception e)
            {
                // Fewer than four corners, or any other failure, reach the caller as
                // ApplicationException carrying only the original message.
                throw new ApplicationException(e.Message);
            }
        }
        /// <summary>
        /// 取得內面頂點陣列
        /// </summary>
        /// <returns>頂點陣列</returns>
        public List<float> GetEndVertices(bool isVbo)
        {
            // Rebuilds the two hook pipes with the same points, constructors and close flags as
            // GetVertices, and returns only their end data, start hook first. Changing a hook in
            // one method without the other separates the end data from the bar.
            try
            {
                List<float> list = new List<float>();
                float sinTheta = 0.707107f;
                float cosTheta = sinTheta;
                Point3D pt2 = new Point3D(m_Corner[2].X - m_BendR * sinTheta, m_Corner[2].Y, m_Corner[2].Z + m_BendR * cosTheta);
                Point3D pt1 = new Point3D(pt2.X - m_HookLength * cosTheta, pt2.Y, pt2.Z - m_HookLength * sinTheta);
                PipeGLX pipeX = new PipeGLX(pt1, pt2, m_D, m_Color, false, false);
                pipeX.CloseStart = true;
                if (isVbo)
                    list.AddRange(pipeX.GetEndVbo());
                else
                    list.AddRange(pipeX.GetEndVertices());
                // Same foot, −d shift and direction as the end hook in GetVertices.
                pt1 = new Point3D(m_Corner[2].X + m_BendR * sinTheta, m_Corner[2].Y - m_D, m_Corner[2].Z - m_BendR * cosTheta);
                pt2 = new Point3D(pt1.X - m_HookLength * cosTheta, pt1.Y, pt1.Z - m_HookLength * sinTheta);
                pipeX = new PipeGLX(pt1, pt2, m_D, m_Color);
                pipeX.CloseEnd = true;
                if (isVbo)
                    list.AddRange(pipeX.GetEndVbo());
                else
                    list.AddRange(pipeX.GetEndVertices());
                return list;
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
        }
    }
}
