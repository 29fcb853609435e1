/*
 * Builds the render geometry of one bent bar with a hook at each end. The bar's shape is given by
 * a string such as "90,135", which sets the bend angle at the first point and at the second. The
 * constructor fixes the two hook lengths, either from the shape or from explicit ratios.
 * GetVertices then picks one of five builders by exact shape string. Each builder lays out five
 * pieces along +X from the first point (hook pipe, arc, main straight, arc, hook pipe), turns them
 * about that point to the real direction, and appends each piece's float data in order. Pieces are
 * created anew on every call, so no geometry is kept between calls.
 */
using System;
using System.Collections.Generic;

namespace SYRALIO
{
    /// <summary>
    /// OpenTK 柱心箍GLX物件
    /// </summary>
    public class ColumnCoreGLX
    {
        /// <summary>
        /// 角點
        /// </summary>
        private Point3D[] m_Point = null;
        /// <summary>
        /// 形狀
        /// </summary>
        private string m_Shape = string.Empty;
        /// <summary>
        /// 直徑
        /// </summary>
        private float m_D = 0f;
        /// <summary>
        /// 彎曲半徑
        /// </summary>
        private float m_BendR = 0f;
        /// <summary>
        /// 鉤勾長度左
        /// </summary>
        private float m_HookLengthLeft = 0f;
        /// <summary>
        /// 鉤勾長度右
        /// </summary>
        private float m_HookLengthRight = 0f;
        /// <summary>
        /// 顏色
        /// </summary>
        private System.Drawing.Color m_Color = System.Drawing.Color.Black;
        /// <summary>
        /// 建構
        /// 兩角點，一點為左右離斷區點(不一定在柱心)，一點為上下邊中點
        /// 上下為左右。例如：90,135
        /// 過鋼筋中心線為準
        /// 原始:左右;實際:上下(X)
        /// </summary>
        /// <param name="shape">形狀</param>
        /// <param name="point">角點</param>
        /// <param name="d">直徑</param>
        /// <param name="bendR">彎曲半徑</param>
        /// <param name="color">顏色</param>
        /// <param name="hookRatioLeft">鉤勾倍數左</param>
        /// <param name="hookRatioRight">鉤勾倍數右</param>
        public ColumnCoreGLX(string shape, Point3D[] point, float d, float bendR, System.Drawing.Color color, float hookRatioLeft = 0.0f, float hookRatioRight = 0.0f)
        {
            m_Shape = shape;
            m_Point = point;
            m_D = d;
            m_BendR = bendR;
            m_Color = color;
            // The first token sets the start hook and the second the end hook. A shape with no
            // comma leaves strShape with one element, and reading strShape[1] then throws
            // IndexOutOfRangeException; a null shape throws at Split.
            string[] strShape = shape.Split(',');
            // A zero ratio selects a default from the bend angle: 90 gives 8 times the diameter,
            // 135 gives 6 times, and any other token, 180 included, gives 4 times. For d = 13 and
            // "90,135" that is 104 at the start and 78 at the end.
            if (hookRatioLeft == 0.0f)
            {
                if (strShape[0] == "90")
                {
                    m_HookLengthLeft = 8 * d;
                }
                else if (strShape[0] == "135")
                {
                    m_HookLengthLeft = 6 * d;
                }
                else
                {
                    m_HookLengthLeft = 4 * d;
                }
            }
            else
            {
                // A nonzero ratio wins over the shape token, so ratio 5 with d = 10 gives 50
                // whatever the angle; a negative ratio is used as given.
                m_HookLengthLeft = hookRatioLeft * d;
            }
            // Same rule as the start hook, read from the second token.
            if (hookRatioRight == 0.0f)
            {
                if (strShape[1] == "90")
                {
                    m_HookLengthRight = 8 * d;

                }
                else if (strShape[1] == "135")
                {
                    m_HookLengthRight = 6 * d;
                }
                else
                {
                    m_HookLengthRight = 4 * d;

                }

            }
            else
            {
                m_HookLengthRight = hookRatioRight * d;
            }

        }
        /// <summary>
        /// Chooses the builder by comparing the whole stored shape to five exact strings. A
        /// reversed pair such as "135,90", added spaces, or any other text matches none of them,
        /// and an empty list is returned without error.
        /// </summary>
        public List<float> GetVertices(bool isVbo)
        {
            try
            {
                List<float> list = new List<float>();
                if(m_Shape == "90,135")
                    list = GetVertices90_135(isVbo);
                else if (m_Shape == "90,180")
                    list = GetVertices90_180(isVbo);
                else if (m_Shape == "135,135")
                    list = GetVertices135_135(isVbo);
                else if (m_Shape == "135,180")
                    list = GetVertices135_180(isVbo);
                else if (m_Shape == "180,180")
                    list = GetVertices180_180(isVbo);
                return list;
            }
            catch (Exception e)
            {
                // Any failure inside a builder, such as fewer than two points, reaches the caller
                // as ApplicationException carrying only the original message.
                throw new ApplicationException(e.Message);
            }
        }
        /// <summary>
        /// Builds a bar with a 90 degree hook at the first point and a 135 degree hook at the
        /// second. Trace with first point (0,0), second point (100,0), R = 10 and both hooks 60:
        /// hook (−10,60)→(−10,0); arc about (0,0) from 180 to 270 degrees, ending at (0,−10);
        /// straight (0,−10)→(100,−10); arc about (100,0) from 270 round to 45 degrees, ending at
        /// (107.07,7.07); hook (107.07,7.07)→(64.65,49.49).
        /// </summary>
        private List<float> GetVertices90_135(bool isVbo)
        {
            try
            {
                List<float> list = new List<float>();
                // Only X and Y of the two points are read for length and direction. Every piece
                // takes its Z from the first point, so the second point's Z has no effect.
                System.Drawing.PointF p1 = new System.Drawing.PointF(m_Point[0].X, m_Point[0].Y);
                System.Drawing.PointF p2 = new System.Drawing.PointF(m_Point[1].X, m_Point[1].Y);
                LineObject ln = new LineObject(p1, p2);
                // length is the planar distance between the points, and angle is what
                // LineObject.GetAngle returns for p1. The pieces are first laid out as if the bar
                // ran along +X from the first point and are rotated by angle about p1 afterwards.
                float length = ln.GetLength();
                float angle = ln.GetAngle(p1);
                // 0.707 approximates sin 45 and cos 45, which are equal; it gives the foot point
                // and direction of the 135 degree hook.
                float sinTheta = 0.707f;
                float cosTheta = sinTheta;
                // Holds PipeGLX and TaurusGLX pieces in drawing order, and the output list follows
                // this same order.
                List<object> pipeTaurusList = new List<object>();
                //1
                Point3D pt = new Point3D(m_Point[0].X - m_BendR, m_Point[0].Y, m_Point[0].Z);
                Point3D pt1 = new Point3D(pt.X, pt.Y + m_HookLengthLeft, pt.Z);
                // This pipe's start is the free hook tip, which CloseStart marks. The last pipe is
                // built the other way round, from arc to tip, and uses CloseEnd instead.
                PipeGLX pipe = new PipeGLX(pt1, pt, m_D, m_Color, false, false);
                pipe.CloseStart = true;
                pipeTaurusList.Add(pipe);//0
                //2
                Point3D tcc = m_Point[0];
                // Centred on the first point, this arc sweeps 180 to 270 degrees: a quarter turn
                // from the hook's foot at (x−R, y) to the straight's start at (x, y−R).
                TaurusGLX taurus = new TaurusGLX(tcc, m_BendR, m_D, m_Color, 0f, 0f, 0f, 180f, 270f);
                pipeTaurusList.Add(taurus);//1
                //3
                pt1 = new Point3D(m_Point[0].X, m_Point[0].Y - m_BendR, m_Point[0].Z);
                pt = new Point3D(pt1.X + length, pt1.Y, pt1.Z);
                pipe = new PipeGLX(pt1, pt, m_D, m_Color, false, false);
                pipeTaurusList.Add(pipe);//2
                //4
                tcc = new Point3D(m_Point[0].X + length, m_Point[0].Y, m_Point[0].Z);
                // Arc about the second point's unrotated position, running from 270 through 0 to
                // 45 degrees, which is 135 degrees of bend.
                taurus = new TaurusGLX(tcc, m_BendR, m_D, m_Color, 0f, 0f, 0f, 270f, 45f);
                pipeTaurusList.Add(taurus);//3
                //5
                pt1 = new Point3D(m_Point[0].X + length + m_BendR * sinTheta, m_Point[0].Y + m_BendR * cosTheta, m_Point[0].Z);
                // The hook heads at 135 degrees, up and back over the bar, tangent to the arc at
                // its foot. It is built from arc to tip, so the tip is the pipe's end.
                pt = new Point3D(pt1.X - m_HookLengthRight * cosTheta, pt1.Y + m_HookLengthRight * sinTheta, pt1.Z);
                pipe = new PipeGLX(pt1, pt, m_D, m_Color, false, false);
                pipe.CloseEnd = true;
                pipeTaurusList.Add(pipe);//4
                //Vertices Z->X->Y

                for (int i = 0; i < pipeTaurusList.Count; i++)
                {
                    // Every entry is one of the two piece types, so an entry that is not a pipe is
                    // treated as a torus.
                    PipeGLX p = pipeTaurusList[i] as PipeGLX;
                    TaurusGLX t = pipeTaurusList[i] as TaurusGLX;
                    if (p != null)
                    {
                        // With a nonzero angle, both pipe ends are turned about p1 (the first
                        // point) in the XY plane. A zero angle keeps the +X layout unchanged.
                        if (angle != 0f)
                        {
                            System.Drawing.PointF s = new System.Drawing.PointF(p.Start.X, p.Start.Y);
                            System.Drawing.PointF e = new System.Drawing.PointF(p.End.X, p.End.Y);
                            s = ThreeD.Rotate2D(s, p1, angle);
                            e = ThreeD.Rotate2D(e, p1, angle);
                            // Z is restored from the pipe's own Sz and Ez because Rotate2D works
                            // only on 2D points.
                            p.Start = new Point3D(s.X, s.Y, p.Sz);
                            p.End = new Point3D(e.X, e.Y, p.Ez);
                        }
                        // isVbo selects between the two output formats that PipeGLX offers. For
                        // every pipe, the body data comes first and its end data is appended
                        // directly after it.
                        if (isVbo)
                        {
                            list.AddRange(p.GetVbo());
                            list.AddRange(p.GetEndVbo());
                        }
                        else
                        {
                            list.AddRange(p.GetVertices());
                            list.AddRange(p.GetEndVertices());
                        }
                    }
                    else
                    {
                        if (angle != 0f)
                        {
                            System.Drawing.PointF center = new System.Drawing.PointF(t.Center.X, t.Center.Y);
                            // A torus is moved by turning its centre about p1 and is given RotateZ
                            // equal to angle. Because the pieces are new on each call, this
                            // rotation is set once and never accumulates.
                            center = ThreeD.Rotate2D(center, p1, angle);
                            t.Center = new Point3D(center.X, center.Y, t.Cz);
                            t.RotateZ = angle;
                        }
                        // Tori contribute body data only; end data comes from pipes alone.
                        if (isVbo)
                            list.AddRange(t.GetVbo());
                        else
                            list.AddRange(t.GetVertices());
                    }
                }
                return list;
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }

        }

        /// <summary>
        /// Same layout and output loop as the 90 and 135 builder, except that the end bend is a
        /// half turn and the end hook runs back parallel to the straight. With the second point at
        /// (100,0), R = 10 and a 40 long hook, the end arc ends at (100,10) and the hook reaches
        /// (60,10).
        /// </summary>
        private List<float> GetVertices90_180(bool isVbo)
        {
            try
            {
                List<float> list = new List<float>();
                System.Drawing.PointF p1 = new System.Drawing.PointF(m_Point[0].X, m_Point[0].Y);
                System.Drawing.PointF p2 = new System.Drawing.PointF(m_Point[1].X, m_Point[1].Y);
                LineObject ln = new LineObject(p1, p2);
                float length = ln.GetLength();
                float angle = ln.GetAngle(p1);
                List<object> pipeTaurusList = new List<object>();
                //1
                Point3D pt = new Point3D(m_Point[0].X - m_BendR, m_Point[0].Y, m_Point[0].Z);
                Point3D pt1 = new Point3D(pt.X, pt.Y + m_HookLengthLeft, pt.Z);
                PipeGLX pipe = new PipeGLX(pt1, pt, m_D, m_Color, false, false);
                pipe.CloseStart = true;
                pipeTaurusList.Add(pipe);//0
                //2
                Point3D tcc = m_Point[0];
                TaurusGLX taurus = new TaurusGLX(tcc, m_BendR, m_D, m_Color, 0f, 0f, 0f, 180f, 270f);
                pipeTaurusList.Add(taurus);//1
                //3
                pt1 = new Point3D(m_Point[0].X, m_Point[0].Y - m_BendR, m_Point[0].Z);
                pt = new Point3D(pt1.X + length, pt1.Y, pt1.Z);
                pipe = new PipeGLX(pt1, pt, m_D, m_Color, false, false);
                pipeTaurusList.Add(pipe);//2
                //4
                tcc = new Point3D(m_Point[0].X + length, m_Point[0].Y, m_Point[0].Z);
                // Sweeps from 270 through 0 to 90 degrees, half a turn round the second point.
                taurus = new TaurusGLX(tcc, m_BendR, m_D, m_Color, 0f, 0f, 0f, 270f, 90f);
                pipeTaurusList.Add(taurus);//3
                //5
                pt1 = new Point3D(m_Point[0].X + length, m_Point[0].Y + m_BendR, m_Point[0].Z);
                pt = new Point3D(pt1.X - m_HookLengthRight, pt1.Y, pt1.Z);
                pipe = new PipeGLX(pt1, pt, m_D, m_Color, false, false);
                pipe.CloseEnd = true;
                pipeTaurusList.Add(pipe);//4
                //Vertices Z->X->Y

                for (int i = 0; i < pipeTaurusList.Count; i++)
                {
                    PipeGLX p = pipeTaurusList[i] as PipeGLX;
                    TaurusGLX t = pipeTaurusList[i] as TaurusGLX;
                    if (p != null)
                    {
                        if (angle != 0f)
                        {
                            System.Drawing.PointF s = new System.Drawing.PointF(p.Start.X, p.Start.Y);
                            System.Drawing.PointF e = new System.Drawing.PointF(p.End.X, p.End.Y);
                            s = ThreeD.Rotate2D(s, p1, angle);
                            e = ThreeD.Rotate2D(e, p1, angle);
                            p.Start = new Point3D(s.X, s.Y, p.Sz);
                            p.End = new Point3D(e.X, e.Y, p.Ez);
                        }
                        if (isVbo)
                        {
                            list.AddRange(p.GetVbo());
                            list.AddRange(p.GetEndVbo());
                        }
                        else
                        {
                            list.AddRange(p.GetVertices());
                            list.AddRange(p.GetEndVertices());
                        }
                    }
                    else
                    {
                        if (angle != 0f)
                        {
                            System.Drawing.PointF center = new System.Drawing.PointF(t.Center.X, t.Center.Y);
                            center = ThreeD.Rotate2D(center, p1, angle);
                            t.Center = new Point3D(center.X, center.Y, t.Cz);
                            t.RotateZ = angle;
                        }
                        if (isVbo)
                            list.AddRange(t.GetVbo());
                        else
                            list.AddRange(t.GetVertices());
                    }
                }
                return list;
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
        }


        /// <summary>
        /// Both ends use 135 degree bends. The start hook mirrors the end hook of the 90 and 135
        /// builder; the straight, end arc, end hook and output loop are the same as there.
        /// </summary>
        private List<float> GetVertices135_135(bool isVbo)
        {
            try
            {
                List<float> list = new List<float>();
                System.Drawing.PointF p1 = new System.Drawing.PointF(m_Point[0].X, m_Point[0].Y);
                System.Drawing.PointF p2 = new System.Drawing.PointF(m_Point[1].X, m_Point[1].Y);
                LineObject ln = new LineObject(p1, p2);
                float length = ln.GetLength();
                float angle = ln.GetAngle(p1);
                float sinTheta = 0.707f;
                float cosTheta = sinTheta;
                List<object> pipeTaurusList = new List<object>();
                //1
                Point3D pt = new Point3D(m_Point[0].X - m_BendR * sinTheta, m_Point[0].Y + m_BendR * cosTheta, m_Point[0].Z);
                // The hook runs from that foot at 45 degrees, up and forward over the bar, tangent
                // to the arc. For R = 10 and a hook of 60 about the origin, it ends at
                // (35.35,49.49).
                Point3D pt1 = new Point3D(pt.X + m_HookLengthLeft * cosTheta, pt.Y + m_HookLengthLeft * sinTheta, pt.Z);
                PipeGLX pipe = new PipeGLX(pt1, pt, m_D, m_Color, false, false);
                pipe.CloseStart = true;
                pipeTaurusList.Add(pipe);//0
                //2
                Point3D tcc = m_Point[0];
                // The start arc sweeps 135 to 270 degrees, the 135 degree bend down to the
                // straight's start.
                TaurusGLX taurus = new TaurusGLX(tcc, m_BendR, m_D, m_Color, 0f, 0f, 0f, 135f, 270f);
                pipeTaurusList.Add(taurus);//1
                //3
                pt1 = new Point3D(m_Point[0].X, m_Point[0].Y - m_BendR, m_Point[0].Z);
                pt = new Point3D(pt1.X + length, pt1.Y, pt1.Z);
                pipe = new PipeGLX(pt1, pt, m_D, m_Color, false, false);
                pipeTaurusList.Add(pipe);//2
                //4
                tcc = new Point3D(m_Point[0].X + length, m_Point[0].Y, m_Point[0].Z);
                taurus = new TaurusGLX(tcc, m_BendR, m_D, m_Color, 0f, 0f, 0f, 270f, 45f);
                pipeTaurusList.Add(taurus);//3
                //5
                pt1 = new Point3D(m_Point[0].X + length + m_BendR * sinTheta, m_Point[0].Y + m_BendR * cosTheta, m_Point[0].Z);
                pt = new Point3D(pt1.X - m_HookLengthRight * cosTheta, pt1.Y + m_HookLengthRight * sinTheta, pt1.Z);
                pipe = new PipeGLX(pt1, pt, m_D, m_Color, false, false);
                pipe.CloseEnd = true;
                pipeTaurusList.Add(pipe);//4
                //Vertices Z->X->Y

                for (int i = 0; i < pipeTaurusList.Count; i++)
                {
                    PipeGLX p = pipeTaurusList[i] as PipeGLX;
                    TaurusGLX t = pipeTaurusList[i] as TaurusGLX;
                    if (p != null)
                    {
                        if (angle != 0f)
                        {
                            System.Drawing.PointF s = new System.Drawing.PointF(p.Start.X, p.Start.Y);
                            System.Drawing.PointF e = new System.Drawing.PointF(p.End.X, p.End.Y);
                            s = ThreeD.Rotate2D(s, p1, angle);
                            e = ThreeD.Rotate2D(e, p1, angle);
                            p.Start = new Point3D(s.X, s.Y, p.Sz);
                            p.End = new Point3D(e.X, e.Y, p.Ez);
                        }
                        if (isVbo)
                        {
                            list.AddRange(p.GetVbo());
                            list.AddRange(p.GetEndVbo());
                        }
                        else
                        {
                            list.AddRange(p.GetVertices());
                            list.AddRange(p.GetEndVertices());
                        }
                    }
                    else
                    {
                        if (angle != 0f)
                        {
                            System.Drawing.PointF center = new System.Drawing.PointF(t.Center.X, t.Center.Y);
                            center = ThreeD.Rotate2D(center, p1, angle);
                            t.Center = new Point3D(center.X, center.Y, t.Cz);
                            t.RotateZ = angle;
                        }
                        if (isVbo)
                            list.AddRange(t.GetVbo());
                        else
                            list.AddRange(t.GetVertices());
                    }
                }
                return list;
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
        }
        /// <summary>
        /// Combines the 135 degree start of the 135 and 135 builder with the half-turn end of the
        /// 90 and 180 builder. The output loop is the same as in the other builders.
        /// </summary>
        private List<float> GetVertices135_180(bool isVbo)
        {
            try
            {
                List<float> list = new List<float>();
                System.Drawing.PointF p1 = new System.Drawing.PointF(m_Point[0].X, m_Point[0].Y);
                System.Drawing.PointF p2 = new System.Drawing.PointF(m_Point[1].X, m_Point[1].Y);
                LineObject ln = new LineObject(p1, p2);
                float length = ln.GetLength();
                float angle = ln.GetAngle(p1);
                float sinTheta = 0.707f;
                float cosTheta = sinTheta;
                List<object> pipeTaurusList = new List<object>();
                //1
                Point3D pt = new Point3D(m_Point[0].X - m_BendR * sinTheta, m_Point[0].Y + m_BendR * cosTheta, m_Point[0].Z);
                Point3D pt1 = new Point3D(pt.X + m_HookLengthLeft * cosTheta, pt.Y + m_HookLengthLeft * sinTheta, pt.Z);
                PipeGLX pipe = new PipeGLX(pt1, pt, m_D, m_Color, false, false);
                pipe.CloseStart = true;
                pipeTaurusList.Add(pipe);//0
                //2
                Point3D tcc = m_Point[0];
                // Start arc of 135 degrees, from 135 to 270, ending at the straight's start.
                TaurusGLX taurus = new TaurusGLX(tcc, m_BendR, m_D, m_Color, 0f, 0f, 0f, 135f, 270f);
                pipeTaurusList.Add(taurus);//1
                //3
                pt1 = new Point3D(m_Point[0].X, m_Point[0].Y - m_BendR, m_Point[0].Z);
                pt = new Point3D(pt1.X + length, pt1.Y, pt1.Z);
                pipe = new PipeGLX(pt1, pt, m_D, m_Color, false, false);
                pipeTaurusList.Add(pipe);//2
                //4
                tcc = new Point3D(m_Point[0].X + length, m_Point[0].Y, m_Point[0].Z);
                // Half-turn end bend, from 270 through 0 to 90 degrees.
                taurus = new TaurusGLX(tcc, m_BendR, m_D, m_Color, 0f, 0f, 0f, 270f, 90f);
                pipeTaurusList.Add(taurus);//3
                //5
                pt1 = new Point3D(m_Point[0].X + length, m_Point[0].Y + m_BendR, m_Point[0].Z);
                pt = new Point3D(pt1.X - m_HookLengthRight, pt1.Y, pt1.Z);
                pipe = new PipeGLX(pt1, pt, m_D, m_Color, false, false);
                pipe.CloseEnd = true;
                pipeTaurusList.Add(pipe);//4
                //Vertices Z->X->Y

                for (int i = 0; i < pipeTaurusList.Count; i++)
                {
                    PipeGLX p = pipeTaurusList[i] as PipeGLX;
                    TaurusGLX t = pipeTaurusList[i] as TaurusGLX;
                    if (p != null)
                    {
                        if (angle != 0f)
                        {
                            System.Drawing.PointF s = new System.Drawing.PointF(p.Start.X, p.Start.Y);
                            System.Drawing.PointF e = new System.Drawing.PointF(p.End.X, p.End.Y);
                            s = ThreeD.Rotate2D(s, p1, angle);
                            e = ThreeD.Rotate2D(e, p1, angle);
                            p.Start = new Point3D(s.X, s.Y, p.Sz);
                            p.End = new Point3D(e.X, e.Y, p.Ez);
                        }
                        if (isVbo)
                        {
                            list.AddRange(p.GetVbo());
                            list.AddRange(p.GetEndVbo());
                        }
                        else
                        {
                            list.AddRange(p.GetVertices());
                            list.AddRange(p.GetEndVertices());
                        }
                    }
                    else
                    {
                        if (angle != 0f)
                        {
                            System.Drawing.PointF center = new System.Drawing.PointF(t.Center.X, t.Center.Y);
                            center = ThreeD.Rotate2D(center, p1, angle);
                            t.Center = new Point3D(center.X, center.Y, t.Cz);
                            t.RotateZ = angle;
                        }
                        if (isVbo)
                            list.AddRange(t.GetVbo());
                        else
                            list.AddRange(t.GetVertices());
                    }
                }
                return list;
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
        }

        /// <summary>
        /// Both ends use half-turn bends, so both hooks lie one radius above the line and run
        /// parallel to the straight, toward each other. No 45 degree factors are used.
        /// </summary>
        private List<float> GetVertices180_180(bool isVbo)
        {
            try
            {
                List<float> list = new List<float>();
                System.Drawing.PointF p1 = new System.Drawing.PointF(m_Point[0].X, m_Point[0].Y);
                System.Drawing.PointF p2 = new System.Drawing.PointF(m_Point[1].X, m_Point[1].Y);
                LineObject ln = new LineObject(p1, p2);
                float length = ln.GetLength();
                float angle = ln.GetAngle(p1);
                List<object> pipeTaurusList = new List<object>();
                //1
                Point3D pt = new Point3D(m_Point[0].X, m_Point[0].Y + m_BendR, m_Point[0].Z);
                Point3D pt1 = new Point3D(pt.X + m_HookLengthLeft, pt.Y, pt.Z);
                PipeGLX pipe = new PipeGLX(pt1, pt, m_D, m_Color, false, false);
                pipe.CloseStart = true;
                pipeTaurusList.Add(pipe);//0
                //2
                Point3D tcc = m_Point[0];
                // Sweeps 90 to 270 degrees: half a turn from the hook's foot down to the
                // straight's start.
                TaurusGLX taurus = new TaurusGLX(tcc, m_BendR, m_D, m_Color, 0f, 0f, 0f, 90f, 270f);
                pipeTaurusList.Add(taurus);//1
                //3
                pt1 = new Point3D(m_Point[0].X, m_Point[0].Y - m_BendR, m_Point[0].Z);
                pt = new Point3D(pt1.X + length, pt1.Y, pt1.Z);
                pipe = new PipeGLX(pt1, pt, m_D, m_Color, false, false);
                pipeTaurusList.Add(pipe);//2
                //4
                tcc = new Point3D(m_Point[0].X + length, m_Point[0].Y, m_Point[0].Z);
                // Half turn at the second point, mirroring the start arc.
                taurus = new TaurusGLX(tcc, m_BendR, m_D, m_Color, 0f, 0f, 0f, 270f, 90f);
                pipeTaurusList.Add(taurus);//3
                //5
                pt1 = new Point3D(m_Point[0].X + length, m_Point[0].Y + m_BendR, m_Point[0].Z);
                pt = new Point3D(pt1.X - m_HookLengthRight, pt1.Y, pt1.Z);
                pipe = new PipeGLX(pt1, pt, m_D, m_Color, false, false);
                pipe.CloseEnd = true;
                pipeTaurusList.Add(pipe);//4
                //Vertices Z->X->Y

                for (int i = 0; i < pipeTaurusList.Count; i++)
                {
                    PipeGLX p = pipeTaurusList[i] as PipeGLX;
                    TaurusGLX t = pipeTaurusList[i] as TaurusGLX;
                    if (p != null)
                    {
                        if (angle != 0f)
                        {
                            System.Drawing.PointF s = new System.Drawing.PointF(p.Start.X, p.Start.Y);
                            System.Drawing.PointF e = new System.Drawing.PointF(p.End.X, p.End.Y);
                            s = ThreeD.Rotate2D(s, p1, angle);
                            e = ThreeD.Rotate2D(e, p1, angle);
                            p.Start = new Point3D(s.X, s.Y, p.Sz);
                            p.End = new Point3D(e.X, e.Y, p.Ez);
                        }
                        if (isVbo)
                        {
                            list.AddRange(p.GetVbo());
                            list.AddRange(p.GetEndVbo());
                        }
                        else
                        {
                            list.AddRange(p.GetVertices());
                            list.AddRange(p.GetEndVertices());
                        }
                    }
                    else
                    {
                        if (angle != 0f)
                        {
                            System.Drawing.PointF center = new System.Drawing.PointF(t.Center.X, t.Center.Y);
                            center = ThreeD.Rotate2D(center, p1, angle);
                            t.Center = new Point3D(center.X, center.Y, t.Cz);
                            t.RotateZ = angle;
                        }
                        if (isVbo)
                            list.AddRange(t.GetVbo());
                        else
                            list.AddRange(t.GetVertices());
                    }
                }
                return list;
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
        }
    }
}
