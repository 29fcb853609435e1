/*
 * Builds the quad mesh of a torus segment for the OpenGLX renderer: a tube of diameter m_Diameter
 * swept around a centre at radius m_Radius between a start and an end angle. The constructors only
 * store values and choose the sweep and tube segment counts. GetVertices and GetVbo each normalise
 * the angle range, build quads starting on +X around Z, turn them by the start angle and the X, Y,
 * Z angles, and then move them to the centre. GetVbo differs only in adding one normal per quad.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OpenTK;

namespace SYRALIO {
  /// <summary>
  /// OpenGLX에서 사용하는 Taurus Class
  /// </summary>
  public class TaurusGLX {
    Point3D m_Center = Point3D.Null;      // Center (x, y, z)
    /// <summary>
    /// Distance from the centre to the tube's axis; the tube radius is half of m_Diameter.
    /// </summary>
    float m_Radius = 0;                   // Radius
    float m_Diameter = 0;                 // Diameter
    /// <summary>
    /// Rotation angles in degrees. A rotation about Z alone is folded into the sweep angles instead
    /// of being applied as a rotation.
    /// </summary>
    float m_RotateX = 0;                  // Taurus RotateX Angle
    float m_RotateY = 0;                  // Taurus RotateY Angle
    float m_RotateZ = 0;                  // Taurus RotateZ Angle
    float m_StartAngle = 0;               // Taurus Start Angle
    float m_EndAngle = 0;                 // Taurus End Angle
    Color m_Color = Color.Black;          // Color
    bool m_CloseStart = false;            // Start 각도에서 Cap 생성 여부
    bool m_CloseEnd = false;              // End 각도에서 Cap 생성 여부
    /// <summary>
    /// m_Nt sets the widest sweep step, 360 / m_Nt degrees, and m_Np sets the number of quads
    /// around the tube.
    /// </summary>
    int m_Nt = 12;
    int m_Np = 12;

    public TaurusGLX()
    {
    }

    /// <summary>
    /// nt is used only when np is not 12. With the default np, both counts follow OpenGLX.DrawGrade
    /// (12 for Standard, 6 otherwise), even if nt was given.
    /// </summary>
    public TaurusGLX(Point3D center, float radius, float diameter, Color color, float rotateX, float rotateY, float rotateZ, float startAngle, float endAngle, bool closeStart = false, bool closeEnd = false, int nt = 12, int np = 12) {
      m_Center = center;
      m_Radius = radius;
      m_Diameter = diameter;
      m_Color = color;
      m_RotateX = rotateX;
      m_RotateY = rotateY;
      m_RotateZ = rotateZ;
      m_StartAngle = startAngle;
      m_EndAngle = endAngle;
      m_CloseStart = closeStart;
      m_CloseEnd = closeEnd;

      if (np != 12) {
        m_Nt = nt;
        m_Np = np;
      }
      else {
        if (OpenGLX.DrawGrade == DrawGradeEnum.Standard) {
          m_Nt = 12;
          m_Np = 12;
        }
        else {
          m_Nt = 6;
          m_Np = 6;
        }
      }
    }

    /// <summary>
    /// Same as the other constructor but leaves m_Color black.
    /// </summary>
    public TaurusGLX(Point3D center, float radius, float diameter, float rotateX, float rotateY, float rotateZ, float startAngle, float endAngle, bool closeStart = false, bool closeEnd = false, int nt = 12, int np = 12)
    {
      m_Center = center;
      m_Radius = radius;
      m_Diameter = diameter;
      m_RotateX = rotateX;
      m_RotateY = rotateY;
      m_RotateZ = rotateZ;
      m_StartAngle = startAngle;
      m_EndAngle = endAngle;
      m_CloseStart = closeStart;
      m_CloseEnd = closeEnd;
      if (np != 12) {
        m_Nt = nt;
        m_Np = np;
      }
      else {
        if (OpenGLX.DrawGrade == DrawGradeEnum.Standard)
        {
          m_Nt = 12;
          m_Np = 12;
        }
        else
        {
          m_Nt = 6;
          m_Np = 6;
        }
      }
    }

    public Point3D Center
    {
      get { return m_Center; }
      set { m_Center = value; }
    }

    public float Cx { get { return m_Center.X; } }
    public float Cy { get { return m_Center.Y; } }
    public float Cz { get { return m_Center.Z; } }
    public float Diameter
    {
      get { return m_Diameter; }
      set { m_Diameter = value; }
    }

    public float RotateX
    {
      get { return m_RotateX; }
      set { m_RotateX = value; }
    }

    public float RotateY
    {
      get { return m_RotateY; }
      set { m_RotateY = value; }
    }

    public float RotateZ
    {
      get { return m_RotateZ; }
      set { m_RotateZ = value; }
    }

    public float StartAngle
    {
      get { return m_StartAngle; }
      set { m_StartAngle = value; }
    }

    public float EndAngle
    {
      get { return m_EndAngle; }
      set { m_EndAngle = value; }
    }

    public Color Color
    {
      get { return m_Color; }
      set { m_Color = value; }
    }

    public bool CloseStart
    {
      get { return m_CloseStart; }
      set { m_CloseStart = value; }
    }

    public bool CloseEnd
    {
      get { return m_CloseEnd; }
      set { m_CloseEnd = value; }
    }

    /// <summary>
    /// Taurus Vertex List 조회
    /// </summary>
    /// <returns></returns>
    public List<Single> GetVertices()
    {
      List<Single> v = new List<float>();
      float startAngle = m_StartAngle;
      float endAngle = m_EndAngle;
      // With rotation only about Z, the angle is folded into the start and end angles and no
      // separate Z rotation is applied later.
      if (m_RotateX == 0 && m_RotateY == 0 && m_RotateZ != 0)
      {
        // Example: start 0, end 90 and RotateZ -30 give start 330 and end 60. Below, sn = 60 - 330
        // + 360 = 90.
        startAngle += m_RotateZ;
        endAngle += m_RotateZ;
        if (startAngle < 0) startAngle += 360;
        if (endAngle < 0) endAngle += 360;
      }
      // A span wider than 180 that touches 0 is treated as wrapping. Example: start 0, end 270
      // becomes start 360, end 270, so sn = -90 + 360 = 270. A full ring, 0 to 360, is kept.
      if (startAngle == 0)
      {
        if (Math.Abs(endAngle - startAngle) > 180 && endAngle != 360) startAngle = 360;
      }
      else if (endAngle == 0)
      {
        if (Math.Abs(endAngle - startAngle) > 180) endAngle = 360;
      }

      // The sweep is cut into whole steps no wider than 360 / m_Nt degrees, then spread evenly.
      // With m_Nt 12, 0 to 100 gives n 3 and sa 33.33. Equal start and end give sn 0, so n is
      // forced to 1 and sa becomes 0.
      float sa = (360f / m_Nt);
      float sn = endAngle - startAngle;
      if (sn < 0) sn += 360;
      int n = (int)(sn / sa);
      if (n == 0) n = 1;
      sa = sn / n;
      float sd = (float)Math.PI * sa / 180;
      // 360 / m_Np is integer division before the float conversion: m_Np 12 gives 30, and m_Np 7
      // gives 51.
      float ta = 360 / m_Np;
      float td = (float)Math.PI * ta / 180;

      float R = m_Radius;
      float r = m_Diameter / 2;
      Point3D[] cp = new Point3D[4];

      // The outer loop walks sweep angle a from 0 to sn, and the inner loop walks tube angle b
      // around the tube. Each corner is ((R + r cos b) cos a, (R + r cos b) sin a, r sin b).
      for (int i = 0; i < n; ++i)
      {
        float xA = i * sd;
        float xa = (float)Math.Sin(xA);
        float xc = (float)Math.Cos(xA);
        float yA = (i + 1) * sd;
        float ya = (float)Math.Sin(yA);
        float yc = (float)Math.Cos(yA);

        for (int j = 0; j < m_Np; ++j)
        {
          float xB = j * td;
          float xb = (float)Math.Sin(xB);
          float xd = (float)Math.Cos(xB);
          float yB = (j + 1) * td;
          float yb = (float)Math.Sin(yB);
          float yd = (float)Math.Cos(yB);

          cp[0] = new Point3D((R + r * yd) * xc, (R + r * yd) * xa, r * yb, false);
          cp[1] = new Point3D((R + r * xd) * xc, (R + r * xd) * xa, r * xb, false);
          cp[2] = new Point3D((R + r * xd) * yc, (R + r * xd) * ya, r * xb, false);
          cp[3] = new Point3D((R + r * yd) * yc, (R + r * yd) * ya, r * yb, false);

          // The segment starts on +X, so it is first turned by -startAngle about Z. Then RotateX
          // and RotateY apply, and -RotateZ applies only when one of those is nonzero. The offset
          // to m_Center comes last.
          if (startAngle != 0) cp = ThreeD.RotateZ(cp, -startAngle);
          if (m_RotateX != 0) cp = ThreeD.RotateX(cp, m_RotateX);
          if (m_RotateY != 0) cp = ThreeD.RotateY(cp, m_RotateY);
          if (m_RotateZ != 0)
          {
            if (m_RotateX != 0 || m_RotateY != 0) cp = ThreeD.RotateZ(cp, -m_RotateZ);
          }
          for (int k = 0; k < cp.Length; ++k)
          {
            cp[k] = new Point3D(cp[k].X + m_Center.X, cp[k].Y + m_Center.Y, cp[k].Z + m_Center.Z, false);
            v.Add(cp[k].X);
            v.Add(cp[k].Y);
            v.Add(cp[k].Z);
          }
        }
      }
      return v;
    }

    /// <summary>
    /// Taurus Vertex, Normal List 조회
    /// </summary>
    /// <returns></returns>
    public List<Single> GetVbo()
    {
      List<Single> vbo = new List<float>();
      float startAngle = m_StartAngle;
      float endAngle = m_EndAngle;
      if (m_RotateX == 0 && m_RotateY == 0 && m_RotateZ != 0)
      {
        startAngle += m_RotateZ;
        endAngle += m_RotateZ;
        if (startAngle < 0) startAngle += 360;
        if (endAngle < 0) endAngle += 360;
      }
      if (startAngle == 0)
      {
        if (Math.Abs(endAngle - startAngle) > 180 && endAngle != 360) startAngle = 360;
      }
      else if (endAngle == 0)
      {
        if (Math.Abs(endAngle - startAngle) > 180) endAngle = 360;
      }

      float sa = (360f / m_Nt);
      float sn = endAngle - startAngle;
      if (sn < 0) sn += 360;
      int n = (int)(sn / sa);
      if (n == 0) n = 1;
      sa = sn / n;
      float sd = (float)Math.PI * sa / 180;
      float ta = 360 / m_Np;
      float td = (float)Math.PI * ta / 180;

      float R = m_Radius;
      float r = m_Diameter / 2;
      Point3D[] cp = new Point3D[4];

      for (int i = 0; i < n; ++i)
      {
        float xA = i * sd;
        float xa = (float)Math.Sin(xA);
        float xc = (float)Math.Cos(xA);
        float yA = (i + 1) * sd;
        float ya = (float)Math.Sin(yA);
        float yc = (float)Math.Cos(yA);

        for (int j = 0; j < m_Np; ++j)
        {
          float xB = j * td;
          float xb = (float)Math.Sin(xB);
          float xd = (float)Math.Cos(xB);
          float yB = (j + 1) * td;
          float yb = (float)Math.Sin(yB);
          float yd = (float)Math.Cos(yB);

          cp[0] = new Point3D((R + r * yd) * xc, (R + r * yd) * xa, r * yb, false);
          cp[1] = new Point3D((R + r * xd) * xc, (R + r * xd) * xa, r * xb, false);
          cp[2] = new Point3D((R + r * xd) * yc, (R + r * xd) * ya, r * xb, false);
          cp[3] = new Point3D((R + r * yd) * yc, (R + r * yd) * ya, r * yb, false);

          if (startAngle != 0) cp = ThreeD.RotateZ(cp, -startAngle);
          if (m_RotateX != 0) cp = ThreeD.RotateX(cp, m_RotateX);
          if (m_RotateY != 0) cp = ThreeD.RotateY(cp, m_RotateY);
          if (m_RotateZ != 0)
          {
            if (m_RotateX != 0 || m_RotateY != 0) cp = ThreeD.RotateZ(cp, -m_RotateZ);
          }
          // The normal comes from the rotated corners before the centre offset, which does not
          // change its direction. It is shared by all four corners of the quad.
          OpenTK.Vector3 n1 = OpenGLX.GetNormal(cp);
          for (int k = 0; k < cp.Length; ++k)
          {
            cp[k] = new Point3D(cp[k].X + m_Center.X, cp[k].Y + m_Center.Y, cp[k].Z + m_Center.Z, false);
            vbo.Add(cp[k].X);
            vbo.Add(cp[k].Y);
            vbo.Add(cp[k].Z);
            vbo.Add(n1.X);
            vbo.Add(n1.Y);
            vbo.Add(n1.Z);
          }
        }
      }
      return vbo;
    }
  }
}
