/*
 * Rotates points about the coordinate axes through the origin, taking angles in degrees. The array
 * overloads map each point through the single-point version into a new array of the same length.
 * Each result component is narrowed to float, so repeated rotations can drift slightly. Rotate2D
 * only forwards to DrawingPanel.GetRotatedPoint.
 */
using System;
using System.Drawing;

namespace SYRALIO
{
    /// <summary>
    /// 3次元の回転。RotateX/Y/Z は原点まわりに角度(度)だけ回す。正の角度は軸の正方向から見て時計回り
    /// (RotateY(+Z, -90) が +X、RotateX(+Z, 90) が +Y、RotateZ(+X, -90) が +Y)。
    /// Rotate2D は平面の反時計回り (DrawingPanel.GetRotatedPoint)。
    /// </summary>
    public static class ThreeD
    {
        public static Point3D RotateX(Point3D p, double angle)
        {
            // Converts degrees to radians; for example, 90 gives PI/2, so c = 0 and s = 1 up to
            // rounding.
            double r = Math.PI * angle / 180.0;
            double c = Math.Cos(r);
            double s = Math.Sin(r);
            return new Point3D(p.X, (float)(p.Y * c + p.Z * s), (float)(-p.Y * s + p.Z * c), false);
        }

        public static Point3D RotateY(Point3D p, double angle)
        {
            double r = Math.PI * angle / 180.0;
            double c = Math.Cos(r);
            double s = Math.Sin(r);
            // Worked case: RotateY((1,0,0), 90) gives x = 0 and z = 1, so +X turns to +Z while Y
            // is copied unchanged.
            return new Point3D((float)(p.X * c - p.Z * s), p.Y, (float)(p.X * s + p.Z * c), false);
        }

        public static Point3D RotateZ(Point3D p, double angle)
        {
            double r = Math.PI * angle / 180.0;
            double c = Math.Cos(r);
            double s = Math.Sin(r);
            return new Point3D((float)(p.X * c + p.Y * s), (float)(-p.X * s + p.Y * c), p.Z, false);
        }

        public static Point3D[] RotateX(Point3D[] p, double angle)
        {
            // Builds a new array, so the input array is not changed; a null array throws on
            // p.Length.
            Point3D[] rtn = new Point3D[p.Length];
            for (int i = 0; i < p.Length; i++) rtn[i] = RotateX(p[i], angle);
            return rtn;
        }

        public static Point3D[] RotateY(Point3D[] p, double angle)
        {
            Point3D[] rtn = new Point3D[p.Length];
            for (int i = 0; i < p.Length; i++) rtn[i] = RotateY(p[i], angle);
            return rtn;
        }

        public static Point3D[] RotateZ(Point3D[] p, double angle)
        {
            Point3D[] rtn = new Point3D[p.Length];
            for (int i = 0; i < p.Length; i++) rtn[i] = RotateZ(p[i], angle);
            return rtn;
        }

        /// <summary>
        /// 平面上の点を center まわりに反時計回りに回転
        /// </summary>
        public static PointF Rotate2D(PointF p, PointF center, float angle)
        {
            return DrawingPanel.GetRotatedPoint(p, center, angle);
        }
    }
}
