/*
 * Wraps one OpenGL vertex buffer object. The constructor uploads the float array to the given
 * buffer id at once, Draw binds it and issues one DrawArrays call in the stored colour, and Delete
 * frees it. Whether each vertex carries a normal is fixed at construction from OpenGLX.DrawGrade,
 * so the data must already use the matching layout: six floats per vertex with normals, three
 * without. A GL context must be current for all three steps.
 */
using System;
using System.Drawing;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;

namespace SYRALIO
{
    /// <summary>
    /// OpenGL の頂点バッファ1つ (同じ種類・色の面の集まり)。
    /// data は xyz の並び、陰影あり (OpenGLX.DrawGrade が Standard) のときは xyz + 法線 xyz の並び。
    /// GL コンテキストが有効な間に作り (BindBuffer/BufferData で転送)、Draw で描く。
    /// </summary>
    public class BufferGLX
    {
        private string m_Name = string.Empty;
        private int m_Vbo = 0;
        private PrimitiveType m_PrimitiveType = PrimitiveType.Quads;
        private float[] m_Data = null;
        private Color m_Color = Color.Black;
        private byte m_Alpha = 255;
        private bool m_HasNormal = true;
        private int m_Count = 0;
        private Point3D m_DistPoint = Point3D.Empty;            // 視点からの距離を測る点(透過の並べ替え)

        public BufferGLX(string name, int vbo, PrimitiveType primitiveType, float[] data, Color color, byte alpha = 255)
        {
            m_Name = name;
            m_Vbo = vbo;
            m_PrimitiveType = primitiveType;
            m_Data = data;
            m_Color = color;
            m_Alpha = alpha;
            // The layout comes from the global DrawGrade at construction time. If the grade
            // changes later, HasNormal still describes the data that was uploaded.
            m_HasNormal = (OpenGLX.DrawGrade == DrawGradeEnum.Standard);
            int stride = m_HasNormal ? 6 : 3;
            // Count is in vertices, not floats. For example, 24 floats give 4 vertices with
            // normals or 8 without, and any partial trailing vertex is dropped by the integer
            // division.
            m_Count = data.Length / stride;

            GL.BindBuffer(BufferTarget.ArrayBuffer, m_Vbo);
            GL.BufferData(BufferTarget.ArrayBuffer, (IntPtr)(data.Length * sizeof(float)), data, BufferUsageHint.StaticDraw);
            GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
        }

        public string Name { get { return m_Name; } set { m_Name = value; } }
        public int Vbo { get { return m_Vbo; } }
        public PrimitiveType PrimitiveType { get { return m_PrimitiveType; } }
        public float[] Data { get { return m_Data; } }
        public Color Color { get { return m_Color; } set { m_Color = value; } }
        public byte Alpha { get { return m_Alpha; } set { m_Alpha = value; } }
        public bool HasNormal { get { return m_HasNormal; } }
        public int Count { get { return m_Count; } }
        public Point3D DistPoint { get { return m_DistPoint; } set { m_DistPoint = value; } }

        /// <summary>
        /// 描画 (GL コンテキストが有効なこと)
        /// </summary>
        public void Draw()
        {
            if (m_Count == 0) return;
            // Color4 is built from the byte channels, so transparency comes from m_Alpha and not
            // from the Color's own A.
            Color4 color = new Color4(m_Color.R, m_Color.G, m_Color.B, m_Alpha);
            // The material is set only when lighting is on and normals exist, while GL.Color4 is
            // always set so unlit drawing also gets the colour.
            if (OpenGLX.UseLighting && m_HasNormal)
                GL.Material(MaterialFace.FrontAndBack, OpenGLX.MaterialParameter, color);
            GL.Color4(color);

            GL.BindBuffer(BufferTarget.ArrayBuffer, m_Vbo);
            GL.EnableClientState(ArrayCap.VertexArray);
            if (m_HasNormal)
            {
                GL.EnableClientState(ArrayCap.NormalArray);
                // Interleaved layout with a 24-byte stride: the position is at offset 0 and the
                // normal at offset 12.
                GL.VertexPointer(3, VertexPointerType.Float, 6 * sizeof(float), IntPtr.Zero);
                GL.NormalPointer(NormalPointerType.Float, 6 * sizeof(float), (IntPtr)(3 * sizeof(float)));
            }
            else
            {
                GL.VertexPointer(3, VertexPointerType.Float, 3 * sizeof(float), IntPtr.Zero);
            }
            GL.DrawArrays(m_PrimitiveType, 0, m_Count);
            if (m_HasNormal) GL.DisableClientState(ArrayCap.NormalArray);
            GL.DisableClientState(ArrayCap.VertexArray);
            GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
        }

        /// <summary>
        /// バッファの解放 (GL コンテキストが有効なこと)
        /// </summary>
        public void Delete()
        {
            if (m_Vbo != 0) GL.DeleteBuffer(m_Vbo);
            m_Vbo = 0;
        }
    }
}
