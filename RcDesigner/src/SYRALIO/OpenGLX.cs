/*
 * Static helpers draw with OpenTK immediate-mode GL calls: an axis gizmo, a circle outline, a
 * cylinder side wall, and a partial ring built from square faces. The file also holds a normal
 * calculation and two tables that map named colors to RGB values. Static fields hold process-wide
 * settings: draw grade, lighting switch and material parameter. The positioned DrawPipe and
 * DrawTaurus wrap their local versions in PushMatrix/PopMatrix so the caller's matrix is restored.
 * A GL context must be current before any drawing method runs.
 */
namespace SYRALIO
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using OpenTK;
    using OpenTK.Graphics;
    using OpenTK.Graphics.OpenGL;

    /// <summary>
    /// OpenGLX
    /// </summary>
    public class OpenGLX
    {
        /// <summary>
        /// These statics are shared by every caller. UseLighting and MaterialParameter affect every
        /// later DrawPipe and DrawTaurus call, and DrawGrade is read when a CircleGLX is
        /// constructed, not when it is drawn.
        /// </summary>
        private static DrawGradeEnum m_DrawGrade = DrawGradeEnum.Standard;
        private static bool          m_UseLighting  = true;
        private static MaterialParameter m_MaterialParameter = MaterialParameter.AmbientAndDiffuse;

        public OpenGLX()
        {

        }
        #region Static Properties

        /// <summary>
        /// Gets or sets 渲染等级
        /// </summary>
        public static DrawGradeEnum DrawGrade
        {
            get { return m_DrawGrade; }
            set { m_DrawGrade = value; }
        }

        /// <summary>
        /// 渲染光照开关
        /// </summary>
        public static bool UseLighting
        {
            get { return m_UseLighting; }
            set { m_UseLighting = value; }
        }

        /// <summary>
        /// 光照参数
        /// </summary>
        public static MaterialParameter MaterialParameter
        {
            get { return m_MaterialParameter; }
            set { m_MaterialParameter = value; }
        }

        #endregion

        #region Static Methods Whole

        /// <summary>
        /// 計算法向量
        /// </summary>
        /// <param name="points">點集</param>
        /// <returns>向量</returns>
        public static Vector3 GetNormal(Point3D[] points)
        {
            // Computes the cross product (p1 - p0) x (p2 - p0) and scales it to unit length. For
            // example, (0,0,0), (5,0,0), (4.33,2.5,0) give (0,0,12.5), which becomes (0,0,1);
            // swapping the last two points gives (0,0,-1). Points after the third are ignored, and
            // fewer than three give Vector3.Zero. Collinear or repeated points give a zero cross
            // product, which Normalize cannot make unit length.
            try
            {
                if (points.Length < 3)
                    return Vector3.Zero;
                Vector3 v1 = new Vector3(points[1].X - points[0].X, points[1].Y - points[0].Y, points[1].Z - points[0].Z);
                Vector3 v2 = new Vector3(points[2].X - points[0].X, points[2].Y - points[0].Y, points[2].Z - points[0].Z);
                Vector3 v3 = Vector3.Cross(v1, v2);
                v3.Normalize();
                return v3;
            }
            catch (Exception ex)
            {
                // Any failure, such as a null array, is rethrown as ApplicationException carrying
                // only the message, so the original exception type and stack trace are not kept.
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 绘制坐标系
        /// </summary>
        public static void DrawAxis()
        {
            try
            {
                // PushMatrix/PopMatrix save only the matrix, so the 3-pixel line width and the
                // last color (red) stay in effect for later drawing.
                GL.PushMatrix();
                GL.LineWidth(3f);
                GL.Begin(BeginMode.Lines);

                GL.Color3(Color.Blue);
                GL.Vertex3(2000f, 0f, 0f);
                GL.Vertex3(0f, 0f, 0f);

                GL.Color3(Color.Green);
                GL.Vertex3(0f, 2000f, 0f);
                GL.Vertex3(0f, 0f, 0f);

                GL.Color3(Color.Red);
                GL.Vertex3(0f, 0f, 2000f);
                GL.Vertex3(0f, 0f, 0f);
                GL.End();
                GL.PopMatrix();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion

        #region Static Methods For Editor
        /// <summary>
        /// 绘制圆
        /// </summary>
        /// <param name="radius">半径</param>
        /// <param name="center">圆心</param>
        /// <param name="color">颜色</param>
        /// <param name="width">线宽</param>
        /// <param name="n">采样个数</param>
        public static void DrawCircle(float radius, Point3D center, Color color, float width = 1f, int n = 36)
        {
            try
            {
                // span is the angle per segment; for example, n = 36 gives 10°. The last segment
                // ends at 2π, which closes the outline in the plane z = center.Z. Because the
                // segments are separate line pairs, each rim point is sent twice.
                double span = 2 * Math.PI / n;
                GL.PushMatrix();
                GL.LineWidth(width);
                GL.Begin(BeginMode.Lines);
                for (int i = 0; i < n; i++)
                {
                    double x1 = center.X + radius * Math.Cos(span * (i + 0));
                    double y1 = center.Y + radius * Math.Sin(span * (i + 0));
                    double x2 = center.X + radius * Math.Cos(span * (i + 1));
                    double y2 = center.Y + radius * Math.Sin(span * (i + 1));
                    GL.Color3(color);
                    GL.Vertex3(x1, y1, (double)center.Z);
                    GL.Vertex3(x2, y2, (double)center.Z);
                }
                GL.End();
                GL.PopMatrix();
            }
            catch (AccessViolationException ex)
            {
                // An AccessViolationException is rethrown as the same type with only its message;
                // any other exception becomes an ApplicationException.
                throw new AccessViolationException(ex.Message);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion

        #region Static Methods for Solid Entity
        /// <summary>
        /// 绘制管线(圆柱)
        /// </summary>
        /// <param name="radius">半径</param>
        /// <param name="length">高度</param>
        /// <param name="color">颜色</param>
        /// <param name="x">中心点x</param>
        /// <param name="y">中心点y</param>
        /// <param name="z">中心点z</param>
        /// <param name="rx">取值0~360, 绕X轴旋转</param>
        /// <param name="ry">取值0~360, 绕Y轴旋转</param>
        /// <param name="rz">取值0~360, 绕Z轴旋转</param>
        public static void DrawPipe(float radius, float length, Color4 color, float x, float y, float z, float rx, float ry, float rz, int n = 12)
        {
            // The calls multiply onto the current matrix in the order translate, Z, Y, X. So each
            // vertex is turned about X first, then Y, then Z, and is finally moved to (x, y, z).
            // The % operator keeps the sign: 400 becomes 40 and -400 becomes -40.
            GL.PushMatrix();
            rx %= 360;
            ry %= 360;
            rz %= 360;
            GL.Translate(x, y, z);
            GL.Rotate(rz, 0f, 0f, 1f);
            GL.Rotate(ry, 0f, 1f, 0f);
            GL.Rotate(rx, 1f, 0f, 0f);
            DrawPipe(radius, length, color, n);
            GL.PopMatrix();
        }

        /// <summary>
        /// 绘制管线(圆柱)
        /// </summary>
        /// <param name="radius">半径</param>
        /// <param name="length">高度</param>
        /// <param name="color">颜色</param>
        public static void DrawPipe(float radius, float length, Color4 color, int n = 12)
        {
            // With lighting on, the color goes into the material of both faces through the shared
            // MaterialParameter; with it off, the plain current color is set. Either setting
            // persists after the method returns.
            if (m_UseLighting)
            {
                GL.Material(MaterialFace.FrontAndBack, MaterialParameter, color);
            }
            else
            {
                GL.Color4(color);
            }

            // Draws only the side wall of a cylinder along local Z, from z = 0 to z = length; no
            // end faces are drawn. Because i runs from 0 to n inclusive, n + 1 quads are drawn.
            for (int i = 0; i <= n; i++)
            {
                // 360 / n is integer division. n = 12 gives 30°, n = 7 gives 51° instead of about
                // 51.43°, and n = 0 throws DivideByZeroException.
                double angle0 = (360 / n) * (i + 0);
                double radian0 = Math.PI * angle0 / 180.0;
                double dy0 = Math.Sin(radian0);
                double dx0 = Math.Cos(radian0);
                double angle1 = (360 / n) * (i + 1);
                double radian1 = Math.PI * angle1 / 180.0;
                double dy1 = Math.Sin(radian1);
                double dx1 = Math.Cos(radian1);

                GL.Begin(BeginMode.Quads);
                // Each edge gets the unit radial normal (cos, sin, 0). The vertices go top then
                // bottom at angle0, then bottom then top at angle1, tracing the quad's outline in
                // order.
                Vector3 nv0 = new Vector3((float)dx0, (float)dy0, 0);
                double lx00 = radius * dx0;
                double ly00 = radius * dy0;
                double lz01 = length;
                double lx01 = radius * dx0;
                double ly01 = radius * dy0;
                double lz00 = 0;
                GL.Normal3(nv0);
                GL.Vertex3(lx00, ly00, lz01);
                GL.Vertex3(lx01, ly01, lz00);

                Vector3 nv1 = new Vector3((float)dx1, (float)dy1, 0);
                double lx10 = radius * dx1;
                double ly10 = radius * dy1;
                double lz10 = 0;
                double lx11 = radius * dx1;
                double ly11 = radius * dy1;
                double lz11 = length;
                GL.Normal3(nv1);
                GL.Vertex3(lx10, ly10, lz10);
                GL.Vertex3(lx11, ly11, lz11);
                GL.End();
            }
        }
        #endregion

        #region Static Methods for Hatch
        /// <summary>
        /// 绘制圆环
        /// </summary>
        public static void DrawTaurus(float r1, float r2, float startAngle, float endAngle, Color4 color, float x, float y, float z, float rx, float ry, float rz, int n1 = 40, int n2 = 12)
        {
            // Places the ring like the positioned DrawPipe does: rotate about X, then Y, then Z,
            // then translate, and restore the caller's matrix afterwards.
            GL.PushMatrix();
            rx %= 360;
            ry %= 360;
            rz %= 360;
            GL.Translate(x, y, z);
            GL.Rotate(rz, 0f, 0f, 1f);
            GL.Rotate(ry, 0f, 1f, 0f);
            GL.Rotate(rx, 1f, 0f, 0f);
            DrawTaurus(r1, r2, startAngle, endAngle, color, n1, n2);
            GL.PopMatrix();
        }

        private static void DrawTaurus(float r1, float r2, float startAngle, float endAngle, Color4 color, int n1 = 40, int n2 = 12)
        {
            // l1 is the chord between neighbouring ring samples, r1*sqrt(2(1 - cos θ)), which
            // equals 2*r1*sin(θ/2). For n1 = 40, θ = 9° and l1 ≈ 0.157*r1, and l1 sets the side
            // length of every square face.
            double angle = 360.0 / n1;
            double radian = Math.PI * angle / 180.0;
            double cos = Math.Cos(radian);
            double l1 = r1 * Math.Sqrt(2 * (1 - cos));
            int begin1 = 0, end1 = n1;
            // Angles become segment indices by truncating division by 360/n1. With n1 = 40, a
            // start of 45 gives 5 and an end of 180 gives 20, so segments 5 to 19 are drawn. If
            // end1 is not above begin1, nothing is drawn.
            if (startAngle != 0)
                begin1 = (int)(startAngle / (360f / n1));
            if (endAngle != 360)
                end1 = (int)(endAngle / (360f / n1));
            if (m_UseLighting)
            {
                GL.Material(MaterialFace.FrontAndBack, MaterialParameter, color);
            }
            else
            {
                GL.Color4(color);
            }
            for (int i = begin1; i < end1; i++)
            {

                // The push/pop per segment keeps its rotation about Y (360/n1*i degrees) and its
                // shift of r1 - r2 along local Z from carrying over to the next segment.
                GL.PushMatrix();
                GL.Rotate(360f / n1 * i, 0f, 1f, 0f);
                GL.Translate(0f, 0f, r1 - r2);

                // There is no push inside this loop, so the rotations about X add up. Face j is
                // drawn after (j + 1)*360/n2 degrees, and there are n2 + 1 faces.
                for (int j = 0; j <= n2; j++)
                {
                    GL.Rotate(360f / n2, 1f, 0f, 0f);
                    GL.Begin(BeginMode.Quads);

                    // Each face is an l1-by-l1 square in the plane y = r2, that is, r2 away from
                    // the tube's center line. GL transforms the +Y normal with the modelview
                    // matrix, so after the rotations it points away from that line.
                    GL.Normal3(Vector3.UnitY);
                    GL.Vertex3((-l1 / 2.0), (double)r2, l1 / 2.0);
                    GL.Vertex3(l1 / 2.0, (double)r2, l1 / 2.0);
                    GL.Vertex3(l1 / 2.0, (double)r2, -l1 / 2.0);
                    GL.Vertex3(-l1 / 2.0, (double)r2, -l1 / 2.0);

                    GL.End();
                }
                GL.PopMatrix();
            }
        }
        #endregion

        public void DrawString(string str, Point3D point, Font font, Color color, Color backColor)
        {
            // Paints a 100x100 label onto a white background. Later draws cover earlier ones, and
            // the bitmap, graphics and pens are disposed when their using blocks end.
            using (Bitmap bitMap = new Bitmap(100, 100))
            {
                using (Graphics graphics = Graphics.FromImage(bitMap))
                {
                    //Pen
                    using (Pen drawColor = new Pen(color, 10), backColor2 = new Pen(backColor, 10))
                    {
                        Rectangle cleanRect = new Rectangle(0, 0, 100, 100);
                        graphics.FillRectangle(Brushes.White, cleanRect);
                        //Background
                        backColor2.LineJoin = LineJoin.Round;
                        // A 10-pixel frame in backColor, offset 6 pixels right and down from the
                        // main frame, shows as a shadow behind it.
                        Rectangle backRect = new Rectangle(15 + 1, 15 + 1, 80, 80);
                        graphics.DrawRectangle(backColor2, backRect);

                        drawColor.LineJoin = LineJoin.Round;
                        Rectangle bkRect = new Rectangle(10, 10, 80, 80);
                        graphics.DrawRectangle(drawColor, bkRect);
                        // The pen stroke is centered on the rectangle edge, so this fill hides the
                        // inner 5 pixels of the frame; the white text then wraps inside the same
                        // rectangle.
                        graphics.FillRectangle(Brushes.DeepSkyBlue, bkRect);
                        graphics.DrawString(str, font, Brushes.White, bkRect);
                    }
                }
            }
        }

        /// <summary>
        /// 将颜色转换为byte数组
        /// </summary>
        public static byte[] ColorToRgb(Color color)
        {
            // Color == also compares the name and kind of the color, so Color.FromArgb(255, 0, 0)
            // does not match Color.Red and falls through to black, like any color not listed.
            // Alpha is dropped.
            if (color == Color.Black) return new byte[] { 0, 0, 0 };
            else if (color == Color.DimGray) return new byte[] { 105, 105, 105 };
            else if (color == Color.Gray) return new byte[] { 128, 128, 128 };
            else if (color == Color.DarkGray) return new byte[] { 169, 169, 169 };
            else if (color == Color.Silver) return new byte[] { 192, 192, 192 };
            else if (color == Color.LightGray) return new byte[] { 211, 211, 211 };
            else if (color == Color.White) return new byte[] { 255, 255, 255 };
            else if (color == Color.Ivory) return new byte[] { 255, 255, 240 };
            else if (color == Color.Navy) return new byte[] { 0, 0, 128 };
            else if (color == Color.Blue) return new byte[] { 0, 0, 255 };
            else if (color == Color.Cyan) return new byte[] { 0, 255, 255 };
            else if (color == Color.Aqua) return new byte[] { 0, 255, 255 };
            else if (color == Color.Teal) return new byte[] { 0, 128, 128 };
            else if (color == Color.Green) return new byte[] { 0, 128, 0 };
            else if (color == Color.Lime) return new byte[] { 0, 255, 0 };
            else if (color == Color.Olive) return new byte[] { 128, 128, 0 };
            else if (color == Color.Beige) return new byte[] { 245, 245, 220 };
            else if (color == Color.Yellow) return new byte[] { 255, 255, 0 };
            else if (color == Color.Gold) return new byte[] { 255, 215, 0 };
            else if (color == Color.Orange) return new byte[] { 255, 165, 0 };
            else if (color == Color.Chocolate) return new byte[] { 210, 105, 30 };
            else if (color == Color.Maroon) return new byte[] { 128, 0, 0 };
            else if (color == Color.Brown) return new byte[] { 165, 42, 42 };
            else if (color == Color.Red) return new byte[] { 255, 0, 0 };
            else if (color == Color.Magenta) return new byte[] { 255, 0, 255 };
            else if (color == Color.Fuchsia) return new byte[] { 255, 0, 255 };
            else if (color == Color.Violet) return new byte[] { 238, 130, 238 };
            else if (color == Color.Purple) return new byte[] { 128, 0, 128 };
            else return new byte[3] { 0, 0, 0 };
        }

        /// <summary>
        /// 将颜色转换为 float[] 数组
        /// </summary>
        public static float[] ColorToRgbF(Color color)
        {
            // Uses the same table as ColorToRgb with each channel divided by 255 and rounded to
            // two places, for example DimGray 105/255 ≈ 0.41; unmatched colors give black.
            if (color == Color.Black) return new float[] { 0.0f, 0.0f, 0.0f };
            else if (color == Color.DimGray) return new float[] { 0.41f, 0.41f, 0.41f };
            else if (color == Color.Gray) return new float[] { 0.50f, 0.50f, 0.50f };
            else if (color == Color.DarkGray) return new float[] { 0.66f, 0.66f, 0.66f };
            else if (color == Color.Silver) return new float[] { 0.75f, 0.75f, 0.75f };
            else if (color == Color.LightGray) return new float[] { 0.83f, 0.83f, 0.83f };
            else if (color == Color.White) return new float[] { 1.0f, 1.0f, 1.0f };
            else if (color == Color.Ivory) return new float[] { 1.0f, 1.0f, 0.94f };
            else if (color == Color.Navy) return new float[] { 0.0f, 0.0f, 0.5f };
            else if (color == Color.Blue) return new float[] { 0.0f, 0.0f, 1.0f };
            else if (color == Color.Cyan) return new float[] { 0.0f, 1.0f, 1.0f };
            else if (color == Color.Aqua) return new float[] { 0.0f, 1.0f, 1.0f };
            else if (color == Color.Teal) return new float[] { 0.0f, 0.5f, 0.5f };
            else if (color == Color.Green) return new float[] { 0.0f, 0.5f, 0.0f };
            else if (color == Color.Lime) return new float[] { 0.0f, 1.0f, 0.0f };
            else if (color == Color.Olive) return new float[] { 0.5f, 0.5f, 0.0f };
            else if (color == Color.Beige) return new float[] { 0.96f, 0.96f, 0.86f };
            else if (color == Color.Yellow) return new float[] { 1.0f, 1.0f, 0.0f };
            else if (color == Color.Gold) return new float[] { 1.0f, 0.84f, 0.0f };
            else if (color == Color.Orange) return new float[] { 1.0f, 0.65f, 0.0f };
            else if (color == Color.Chocolate) return new float[] { 0.82f, 0.41f, 0.12f };
            else if (color == Color.Maroon) return new float[] { 0.5f, 0.0f, 0.0f };
            else if (color == Color.Brown) return new float[] { 0.65f, 0.16f, 0.16f };
            else if (color == Color.Red) return new float[] { 1f, 0.0f, 0.0f };
            else if (color == Color.Magenta) return new float[] { 1f, 0.0f, 1f };
            else if (color == Color.Fuchsia) return new float[] { 1f, 0.0f, 1f };
            else if (color == Color.Violet) return new float[] { 0.93f, 0.51f, 0.93f };
            else if (color == Color.Purple) return new float[] { 0.5f, 0.0f, 0.5f };
            else return new float[3] { 0.0f, 0.0f, 0.0f };
        }
    }
}
