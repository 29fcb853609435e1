/*
 * Builds the side quads and end caps of a straight round pipe between two 3D points for the
 * OpenGLX renderer. The constructors store the endpoints, diameter and segment count, then derive
 * three rotation angles with CalcRotateAngle. GetVertices and GetVbo build each side quad upright
 * along +Z with the pipe's length. They then rotate it about X, Y and Z by those angles and move
 * it to the anchor endpoint. GetEndVertices and GetEndVbo add caps from CircleGLX discs using the
 * same stored angles. Setting Start or End through the properties raises flags that make the next
 * GetVertices or GetVbo recompute the angles.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OpenTK;

namespace SYRALIO
{
  /// <summary>
  /// OpenGLX에서 사용하는 Pipe Class
  /// </summary>
  public class PipeGLX
  {
    Point3D m_Start = Point3D.Null;       // Start (x, y, z)
    Point3D m_End = Point3D.Null;         // End (x, y, z)
    float m_Diameter = 0;                 // Diameter
    Color m_Color = Color.Black;          // Color
    bool m_CloseStart = false;            // Start쪽 Cap 생성 
    bool m_CloseEnd = false;              // End쪽 Cap 생성
    /// <summary>
    /// Rotation angles in degrees, written only by CalcRotateAngle and read by GetVertices, GetVbo
    /// and the end-cap methods, so they must match the current Start and End before those run.
    /// </summary>
    double m_RotateX = 0;                 // Pipe 회전 ANgle
    double m_RotateY = 0;                 // Pipe 회전 Angle
    double m_RotateZ = 0;                 // Pipe 회전 Angle
    /// <summary>
    /// Raised by the Start and End setters and checked by GetVertices and GetVbo. The constructors
    /// assign the fields directly and compute the angles themselves, so they leave these false.
    /// </summary>
    bool m_StartChanged = false;          // Start 좌표 변경
    bool m_EndChanged = false;            // End 좌표 변경
    /// <summary>
    /// Number of side segments around the circumference.
    /// </summary>
    int m_N = 12;

    public PipeGLX()
    {
    }

    /// <summary>
    /// An explicit n other than 12 is used as given. With the default 12, the count follows
    /// OpenGLX.DrawGrade: 12 for Standard and 6 otherwise, so passing 12 outside Standard still
    /// yields 6. The angles are computed last, after both endpoints are stored.
    /// </summary>
    public PipeGLX(Point3D start, Point3D end, float diameter, Color color, bool closeStart = false, bool closeEnd = false, int n = 12)
    {
      m_Start = start;
      m_End = end;
      m_Diameter = diameter;
      m_Color = color;
      m_CloseStart = closeStart;
      m_CloseEnd = closeEnd;
      if (n != 12)
      {
        m_N = n;
      }
      else
      {
        if (OpenGLX.DrawGrade == DrawGradeEnum.Standard) {
          m_N = 12;
        }
        else {
          m_N = 6;
        }
      }
      CalcRotateAngle();
    }

    /// <summary>
    /// Same as the other constructor but leaves m_Color black.
    /// </summary>
    public PipeGLX(Point3D start, Point3D end, float diameter, bool closeStart = false, bool closeEnd = false, int n = 12)
    {
      m_Start = start;
      m_End = end;
      m_Diameter = diameter;
      m_CloseStart = closeStart;
      m_CloseEnd = closeEnd;
      if (n != 12)
      {
        m_N = n;
      }
      else
      {
        if (OpenGLX.DrawGrade == DrawGradeEnum.Standard)
        {
          m_N = 12;
        }
        else
        {
          m_N = 6;
        }
      }
      CalcRotateAngle();
    }

    public Point3D Start
    {
      get { return m_Start; }
      set
      {
        m_Start = value;
        m_StartChanged = true;
      }
    }

    public Point3D End
    {
      get { return m_End; }
      set
      {
        m_End = value;
        m_EndChanged = true;
      }
    }

    public float Sx { get { return m_Start.X; } }
    public float Sy { get { return m_Start.Y; } }
    public float Sz { get { return m_Start.Z; } }
    public float Ex { get { return m_End.X; } }
    public float Ey { get { return m_End.Y; } }
    public float Ez { get { return m_End.Z; } }
    /// <summary>
    /// Changing the diameter needs no angle update, since the radius is read afresh on each build.
    /// </summary>
    public float Diameter
    {
      get { return m_Diameter; }
      set { m_Diameter = value; }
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
    /// Pipe 회전 Angle 계산
    /// </summary>
    public void CalcRotateAngle()
    {
      float dx = m_End.X - m_Start.X;
      float dy = m_End.Y - m_Start.Y;
      float dz = m_End.Z - m_Start.Z;
      // A pipe with a Z component tilts about X when dx is 0 and about Y otherwise. The sign of
      // the angle follows dy or dx.
      if (dz != 0)
      {
        if (dx == 0)
        {
          if (dy > 0)
            m_RotateX = (180 * Math.Atan(Math.Sqrt(dx * dx + dy * dy) / dz) / Math.PI);
          else
            m_RotateX = -(180 * Math.Atan(Math.Sqrt(dx * dx + dy * dy) / dz) / Math.PI);
          m_RotateY = 0;
        }
        else
        {
          m_RotateX = 0;
          if (dx > 0)
            m_RotateY = -(180 * Math.Atan(Math.Sqrt(dx * dx + dy * dy) / dz) / Math.PI);
          else
            m_RotateY = (180 * Math.Atan(Math.Sqrt(dx * dx + dy * dy) / dz) / Math.PI);
        }
      }
      else
      {
        // A level pipe is laid flat: one with dx 0 gets RotateX 90, and any other gets RotateY
        // -90. With all three deltas zero, the dx == 0 branch gives RotateX 90.
        if (dx != 0 && dy != 0)
        {
          m_RotateX = 0;
          m_RotateY = -90;
        }
        else
        {
          if (dx == 0)
          {
            m_RotateX = 90;
            m_RotateY = 0;
          }
          else if (dy == 0)
          {
            m_RotateX = 0;
            m_RotateY = -90;
          }
        }
      }

      // RotateZ turns the pipe to its heading in the XY plane. A dx of 0 takes the else branch, so
      // dy / dx never divides by zero. Example: dx 1 and dy 1 give -45.
      if (dx != 0)
      {
        m_RotateZ = -(180 * Math.Atan(dy / dx) / Math.PI);
      }
      else
      {
        m_RotateZ = 0;
      }
    }

    /// <summary>
    /// Pipe Vertex List 조회
    /// </summary>
    /// <returns></returns>
    public List<Single> GetVertices()
    {
      List<Single> v = new List<float>();
      if (m_StartChanged || m_EndChanged) CalcRotateAngle();

      float r = m_Diameter / 2;
      Line3D line = new Line3D(m_Start, m_End);
      float l = line.GetLength();
      Point3D o;
      // The local cylinder rises from z 0 to z l, so it is anchored at the lower-Z endpoint. A
      // level pipe uses the line's Left2D point instead.
      if (m_Start.Z == m_End.Z)
        o = line.Left2D;
      else if (m_Start.Z < m_End.Z)
        o = m_Start;
      else
        o = m_End;
      Point3D[] cp = new Point3D[4];

      for (int i = 0; i <= m_N; ++i)
      {
        // 360 / m_N is integer division: m_N 12 gives a 30 degree step, and m_N 7 gives 51.
        double xa = (360 / m_N) * i;
        double xr = Math.PI * xa / 180;
        double xs = Math.Sin(xr);
        double xc = Math.Cos(xr);
        double ya = (360 / m_N) * (i + 1);
        double yr = Math.PI * ya / 180;
        double ys = Math.Sin(yr);
        double yc = Math.Cos(yr);


        // Corners 0 and 1 share angle xa at heights l and 0, and corners 2 and 3 share angle ya at
        // heights 0 and l. Each quad therefore spans the full pipe length on one side strip.
        cp[0] = new Point3D(r * (float)xc, r * (float)xs, l, false);
        cp[1] = new Point3D(r * (float)xc, r * (float)xs, 0, false);
        cp[2] = new Point3D(r * (float)yc, r * (float)ys, 0, false);
        cp[3] = new Point3D(r * (float)yc, r * (float)ys, l, false);

        // Rotations apply in the fixed order X, Y, Z, and a zero angle skips its pass.
        if (m_RotateX != 0)
        {
          for (int j = 0; j < cp.Length; ++j)
          {
            cp[j] = ThreeD.RotateX(cp[j], m_RotateX);
          }
        }
        if (m_RotateY != 0)
        {
          for (int j = 0; j < cp.Length; ++j)
          {
            cp[j] = ThreeD.RotateY(cp[j], m_RotateY);
          }
        }
        if (m_RotateZ != 0)
        {
          for (int j = 0; j < cp.Length; ++j)
          {
            cp[j] = ThreeD.RotateZ(cp[j], m_RotateZ);
          }
        }
        // The translation step is skipped when the anchor equals Point3D.Empty.
        if (!o.Equals(Point3D.Empty))
        {
          for (int j = 0; j < cp.Length; ++j)
          {
            cp[j] = new Point3D(o.X + cp[j].X, o.Y + cp[j].Y, o.Z + cp[j].Z, false);
          }
        }
        for (int j = 0; j < cp.Length; ++j)
        {
          v.Add(cp[j].X);
          v.Add(cp[j].Y);
          v.Add(cp[j].Z);
        }
      }
      return v;
    }

    /// <summary>
    /// Caps are built only for ends flagged closed, using the stored angles without checking the
    /// change flags. Each cap is two CircleGLX discs that differ only in the last flag: added false
    /// then true at Start, and true then false at End. A pipe with neither end closed returns an
    /// empty list.
    /// </summary>
    public List<Single> GetEndVertices()
    {
      List<Single> v = new List<float>();
      if (m_CloseStart)
      {
        CircleGLX cs = new CircleGLX(m_Start, m_Diameter, m_Color, m_RotateX, m_RotateY, m_RotateZ, false);
        v.AddRange(cs.GetVertices());
        cs = new CircleGLX(m_Start, m_Diameter, m_Color, m_RotateX, m_RotateY, m_RotateZ, true);
        v.AddRange(cs.GetVertices());
      }
      if (m_CloseEnd)
      {
        CircleGLX ce = new CircleGLX(m_End, m_Diameter, m_Color, m_RotateX, m_RotateY, m_RotateZ, true);
        v.AddRange(ce.GetVertices());
        ce = new CircleGLX(m_End, m_Diameter, m_Color, m_RotateX, m_RotateY, m_RotateZ, false);
        v.AddRange(ce.GetVertices());
      }
      return v;
    }

    /// <summary>
    /// Pipe Vertex, Normal List 조회
    /// </summary>
    /// <returns></returns>
    public List<Single> GetVbo()
    {
      List<Single> vbo = new List<float>();
      if (m_StartChanged || m_EndChanged) CalcRotateAngle();
      float r = m_Diameter / 2;
      Line3D line = new Line3D(m_Start, m_End);
      float l = line.GetLength();
      Point3D o;
      if (m_Start.Z == m_End.Z)
        o = line.Left2D;
      else if (m_Start.Z < m_End.Z)
        o = m_Start;
      else
        o = m_End;
      Point3D[] cp = new Point3D[4];

      for (int i = 0; i < m_N; ++i)
      {
        double xa = (360 / m_N) * i;
        double xr = Math.PI * xa / 180;
        double xs = Math.Sin(xr);
        double xc = Math.Cos(xr);
        double ya = (360 / m_N) * (i + 1);
        double yr = Math.PI * ya / 180;
        double ys = Math.Sin(yr);
        double yc = Math.Cos(yr);

        cp[0] = new Point3D(r * (float)xc, r * (float)xs, l, false);
        cp[1] = new Point3D(r * (float)xc, r * (float)xs, 0, false);
        cp[2] = new Point3D(r * (float)yc, r * (float)ys, 0, false);
        cp[3] = new Point3D(r * (float)yc, r * (float)ys, l, false);

        if (m_RotateX != 0)
        {
          for (int j = 0; j < cp.Length; ++j)
          {
            cp[j] = ThreeD.RotateX(cp[j], m_RotateX);
          }
        }
        if (m_RotateY != 0)
        {
          for (int j = 0; j < cp.Length; ++j)
          {
            cp[j] = ThreeD.RotateY(cp[j], m_RotateY);
          }
        }
        if (m_RotateZ != 0)
        {
          for (int j = 0; j < cp.Length; ++j)
          {
            cp[j] = ThreeD.RotateZ(cp[j], m_RotateZ);
          }
        }
        if (!o.Equals(Point3D.Empty))
        {
          for (int j = 0; j < cp.Length; ++j)
          {
            cp[j] = new Point3D(o.X + cp[j].X, o.Y + cp[j].Y, o.Z + cp[j].Z, false);
          }
        }
        // One normal is taken from the four transformed corners and shared by all of them, so the
        // normal does not vary within a quad.
        Vector3 n = OpenGLX.GetNormal(cp);
        for (int j = 0; j < cp.Length; ++j)
        {
          vbo.Add(cp[j].X);
          vbo.Add(cp[j].Y);
          vbo.Add(cp[j].Z);
          vbo.Add(n.X);
          vbo.Add(n.Y);
          vbo.Add(n.Z);
        }
      }

      return vbo;
    }

    /// <summary>
    /// Cap counterpart of GetVbo, with the same disc order and flags as GetEndVertices.
    /// </summary>
    public List<Single> GetEndVbo()
    {
      List<Single> v = new List<float>();
      if (m_CloseStart)
      {
        CircleGLX cs = new CircleGLX(m_Start, m_Diameter, m_Color, m_RotateX, m_RotateY, m_RotateZ, false);
        v.AddRange(cs.GetVbo());
        cs = new CircleGLX(m_Start, m_Diameter, m_Color, m_RotateX, m_RotateY, m_RotateZ, true);
        v.AddRange(cs.GetVbo());
      }
      if (m_CloseEnd)
      {
        CircleGLX ce = new CircleGLX(m_End, m_Diameter, m_Color, m_RotateX, m_RotateY, m_RotateZ, true);
        v.AddRange(ce.GetVbo());
        ce = new CircleGLX(m_End, m_Diameter, m_Color, m_RotateX, m_RotateY, m_RotateZ, false);
        v.AddRange(ce.GetVbo());
      }
      return v;
    }

    /// <summary>
    /// Pipe Solid 그리기
    /// </summary>
    public void Draw()
    {
      float r = m_Diameter / 2;
      Line3D line = new Line3D(m_Start, m_End);
      float l = line.GetLength();
      Point3D o;
      if (m_Start.Z == m_End.Z)
        o = line.Left2D;
      else if (m_Start.Z < m_End.Z)
        o = m_Start;
      else
        o = m_End;

      float dx = m_End.X - m_Start.X;
      float dy = m_End.Y - m_Start.Y;
      float dz = m_End.Z - m_Start.Z;
      double ix = 0, iy = 0, jz = 0;

      if (dz != 0)
      {
        ix = (180 * Math.Atan(Math.Sqrt(dx * dx + dy * dy) / dz) / Math.PI);
        iy = ix;
      }
      else
      {
        if (dy == 0)
          ix = 0;
        else
          ix = 90;
        if (dx == 0)
          iy = 0;
        else
          iy = -90;
      }
      if (dx != 0)
      {
        jz = (180 * Math.Atan(dy / dx) / Math.PI);
      }
      else
      {
        jz = 0;
      }

      Point3D[] cp = new Point3D[4];
      for (int i = 0; i <= m_N; ++i)
      {
        double xa = (360 / m_N) * i;
        double xr = Math.PI * xa / 180;
        double xs = Math.Sin(xr);
        double xc = Math.Cos(xr);
        double ya = (360 / m_N) * (i + 1);
        double yr = Math.PI * ya / 180;
        double ys = Math.Sin(yr);
        double yc = Math.Cos(yr);

        cp[0] = new Point3D(r * (float)xc, r * (float)xs, l, false);
        cp[1] = new Point3D(r * (float)xc, r * (float)xs, 0, false);
        cp[2] = new Point3D(r * (float)yc, r * (float)ys, 0, false);
        cp[3] = new Point3D(r * (float)yc, r * (float)ys, l, false);

        if (ix != 0)
        {
          for (int j = 0; j < cp.Length; ++j)
          {
            cp[j] = ThreeD.RotateX(cp[j], ix);
          }
        }
        if (iy != 0)
        {
          for (int j = 0; j < cp.Length; ++j)
          {
            cp[j] = ThreeD.RotateY(cp[j], iy);
          }
        }
        if (jz != 0)
        {
          for (int j = 0; j < cp.Length; ++j)
          {
            cp[j] = ThreeD.RotateZ(cp[j], jz);
          }
        }
        if (!o.Equals(Point3D.Empty))
        {
          for (int j = 0; j < cp.Length; ++j)
          {
            cp[j] = new Point3D(o.X + cp[j].X, o.Y + cp[j].Y, o.Z + cp[j].Z, false);
          }
        }
      }
    }
  }
}
