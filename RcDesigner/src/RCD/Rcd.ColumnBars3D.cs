/*
 * Builds, for every column point on a drawing panel, either OpenGL vertex buffers for the 3D view
 * of its reinforcement or merged Rebar rows for a bar schedule, depending on is3D. Each point
 * whose layer contains "Column_" is looked up in its section, which supplies the linear main bars,
 * the hoops, two sets of core ties and two sets of spacing bars. Each tie type is stepped upward
 * by its pitch from a start height to the bar top level. In 3D mode each group becomes quad and
 * triangle buffers tagged with the column midpoint and appended to barColumn. Otherwise each group
 * becomes a Rebar row, merged into a matching row by adding counts. m_Shading chooses between VBO
 * data and plain vertices, and any exception is rethrown as ApplicationException with the class
 * and method name appended.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Drawing;
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using System.Linq;

using SYRALIO;

namespace RCD
{
    /// <summary>
    /// 鉄筋配置・省略処理のクラス
    /// </summary>
    public partial class Rcd : IDisposable
    {
        #region 鉄筋の作成

        /// <summary>
        /// SetColumnBar                                   柱の鉄筋の配置バッファを得る
        /// </summary>
        /// <param name="dp">図面パネル</param>
        /// <param name="barColumn">Bufferバッファ</param>
        /// <param name="is3D">3D図である</param>
        /// <returns>鉄筋表</returns>
        public List<Rebar> SetColumnBar(DrawingPanel dp, List<BufferGLX> barColumn, bool is3D)
        {
            // Every failure inside ends up in the catch below, including a missing Info key for a
            // sloped column or a failed number conversion.
            try
            {
                // Schedule rows are collected across all columns. In 3D mode nothing is added
                // here, so the returned list is empty and the buffers reach the caller only
                // through barColumn.
                List<Rebar> bList = new List<Rebar>();
                for (int i = 0; i < dp.Points.Count; i++)
                {
                    // Layers are matched by substring, so any layer containing "Column_" anywhere
                    // counts. The same text is removed below to get the floor.
                    if (dp.Points[i].Layer.IndexOf("Column_") != -1)
                    {
                        PointObject p = dp.Points[i];

                        // Without sloped-column data, start and end share the point's plan
                        // position with both Z values 0.
                        float sx = p.X; float sy = p.Y; float sz = 0;
                        float ex = p.X; float ey = p.Y; float ez = 0;
                        // Once "SX" is present, all six keys SX to EZ are read. A missing one
                        // throws, and the catch wraps it.
                        if (p.Info.ContainsKey("SX")) // 傾いている柱のとき
                        {
                            sx = Convert.ToSingle(p.Info["SX"]);
                            sy = Convert.ToSingle(p.Info["SY"]);
                            sz = Convert.ToSingle(p.Info["SZ"]);
                            ex = Convert.ToSingle(p.Info["EX"]);
                            ey = Convert.ToSingle(p.Info["EY"]);
                            ez = Convert.ToSingle(p.Info["EZ"]);
                        }

                        Point3D sp = new Point3D(sx, sy, sz, false);
                        Point3D ep = new Point3D(ex, ey, ez, false);
                        // This midpoint is set as DistPoint on every buffer built for this column.
                        Point3D mp = Point3D.GetMidPoint(sp, ep);

                        // For example, layer "Column_3F" gives floor "3F".
                        string floor = p.Layer.Replace("Column_", "");
                        // This location text is a merge key for main-bar rows.
                        string location = GetPointInfo(dp, p, false);

                        // A point with no section contributes neither buffers nor rows.
                        SecColumn sc = GetSecColumn(p);
                        if (sc != null)
                        {
                            // Each array is one main bar as a chain of 3D lines. Element 0 carries
                            // the bar's plan pivot, color, rotation angle and the schedule text
                            // fields read further down.
                            List<Line3D[]> barList = sc.GetLinearBar3D(p);
                            for (int j = 0; j< barList.Count; j++)
                            {
                                if (is3D)
                                {
                                    PointF pf = barList[j][0].Point;
                                    Color color = barList[j][0].Color;
                                    float angle = barList[j][0].Angle;
                                    // GetBar3D yields a mix of pieces. Anything that is not a
                                    // PipeGLX is handled as a TaurusGLX.
                                    List<object> bar = GetBar3D(barList[j]);

                                    List<float> vertexList = new List<float>();
                                    List<float> endVertexList = new List<float>();

                                    // All pieces of one bar go into one pair of vertex lists, so
                                    // each main bar gets its own two buffers.
                                    for (int k = 0; k < bar.Count; k++)
                                    {
                                        PipeGLX pipe = bar[k] as PipeGLX;
                                        TaurusGLX torus = bar[k] as TaurusGLX;
                                        if (pipe != null)
                                        {
                                            PointF sp1 = new PointF(pipe.Sx, pipe.Sy);
                                            PointF ep1 = new PointF(pipe.Ex, pipe.Ey);
                                            // Rotation is applied in section-local coordinates,
                                            // before the column's plan position is added. For
                                            // example, a piece at (100,0) rotated 90 degrees about
                                            // (0,0) moves to about (0,100), then to (p.X,
                                            // p.Y+100).
                                            if (angle != 0)
                                            {
                                                sp1 = ThreeD.Rotate2D(sp1, pf, angle);
                                                ep1 = ThreeD.Rotate2D(ep1, pf, angle);
                                            }
                                            sp1 = new PointF(sp1.X + p.X, sp1.Y + p.Y);
                                            ep1 = new PointF(ep1.X + p.X, ep1.Y + p.Y);
                                            // Piece heights are offset by sz, the column start Z,
                                            // which is 0 for a vertical column.
                                            pipe.Start = new Point3D(sp1.X, sp1.Y, sz + pipe.Sz, false);
                                            pipe.End = new Point3D(ep1.X, ep1.Y, sz + pipe.Ez, false);

                                            if (m_Shading)
                                            {
                                                vertexList.AddRange(pipe.GetVbo());
                                                // Cap geometry is gathered only when the pipe has a
                                                // closed end. It goes to the separate list that
                                                // becomes the triangle buffer.
                                                if (pipe.CloseStart || pipe.CloseEnd) endVertexList.AddRange(pipe.GetEndVbo());
                                            }
                                            else
                                            {
                                                vertexList.AddRange(pipe.GetVertices());
                                                if (pipe.CloseStart || pipe.CloseEnd) endVertexList.AddRange(pipe.GetEndVertices());
                                            }
                                        }
                                        else
                                        {
                                            // A torus is positioned like a pipe: it is rotated
                                            // about pf, then shifted by the column position.
                                            PointF cp = new PointF(torus.Cx, torus.Cy);
                                            float ang = 0;
                                            if (angle != 0)
                                            {
                                                cp = ThreeD.Rotate2D(cp, pf, angle);
                                                ang = angle;
                                            }
                                            cp = new PointF(cp.X + p.X, cp.Y + p.Y);
                                            torus.Center = new Point3D(cp.X,cp.Y, sz + torus.Cz, false);
                                            // The torus also turns by the bar angle, added to any
                                            // rotation it already has.
                                            torus.RotateZ += ang;

                                            if (m_Shading)
                                            {
                                                vertexList.AddRange(torus.GetVbo());
                                            }
                                            else
                                            {
                                                vertexList.AddRange(torus.GetVertices());
                                            }
                                        }
                                    }
                                    // Two GL buffer ids are generated per main bar, one for quads
                                    // and one for triangles. The triangle buffer is added even
                                    // when its list is empty.
                                    int bid = GL.GenBuffer();
                                    BufferGLX mbuff = new BufferGLX("ColumnBar", bid, PrimitiveType.Quads, vertexList.ToArray(), color, 255);
                                    mbuff.DistPoint = mp;
                                    barColumn.Add(mbuff);
                                    bid = GL.GenBuffer();
                                    mbuff = new BufferGLX("ColumnBar", bid, PrimitiveType.Triangles, endVertexList.ToArray(), color, 255);
                                    mbuff.DistPoint = mp;
                                    barColumn.Add(mbuff);
                                }
                                else
                                {
                                    // Tag, Info1 and Info2 of the first segment supply the part
                                    // name, bar size and strength for the schedule row.
                                    string parts = barList[j][0].Tag;
                                    string bar = barList[j][0].Info1;
                                    string strength = barList[j][0].Info2;
                                    float length = GetBarLength(barList[j], false);
                                    // The summed length goes through CeilingValue with -1 before
                                    // it is used as a key. Bars whose lengths round to the same
                                    // value therefore fall into one row.
                                    length = CeilingValue(length, -1);
                                    Rebar b = new Rebar(bar, strength, length, 1);
                                    b.Member = "柱";
                                    b.Parts = parts;
                                    b.Floor = floor;
                                    b.Code = sc.Name;
                                    b.Location = location;
                                    // Merging compares floor, part, location, exact length, bar
                                    // size and strength.
                                    Rebar b2 = bList.Find(r => r.Floor == floor && r.Parts == parts && r.Location == location && r.Length == length && r.Bar == bar && r.Strength == strength);
                                    // Each main bar counts as one piece. A matching row has its
                                    // count raised instead of getting a duplicate row.
                                    if (b2 != null) b2.N++; else bList.Add(b);
                                }
                            }

                            // Hoop geometry for every level of this column collects into this
                            // single list pair.
                            List<float> vertexList1 = new List<float>();
                            List<float> endVertexList1 = new List<float>();

                            // The hoop's bar and strength determine diameter, bend radius and
                            // color. The same diameter, bend and color are reused for the core
                            // ties below.
                            Rebar band = sc.GetBandBar(true);
                            string bar1 = band.Bar;
                            string strength1 = band.Strength;

                            float band_diam = GetBarDiameter(bar1, true, false);
                            float band_bend = GetBarBendR(bar1, strength1);
                            float band_pitch = sc.GetBandPitch(true);
                            bool isHigh_band = IsHighStrengthBar(strength1);
                            Color band_color = GetBarColor(bar1, isHigh_band);

                            // The first hoop sits 50 above the column start unless the point's
                            // "BandStart" info overrides it.
                            float start = 50;
                            if (p.Info.ContainsKey("BandStart")) start = Convert.ToSingle(p.Info["BandStart"]);
                            int cnt = 0;
                            float st = sp.Z + start;
                            // The top is the section's bar top level above the start point, capped
                            // at the end point's Z. For example, with sp.Z 0, start 50, top level
                            // 3000, ep.Z 2800 and pitch 100, st runs 50, 150 … 2750, giving 28
                            // hoops.
                            float ed = sp.Z + sc.GetBarTopLevel(p);
                            if (ed > ep.Z) ed = ep.Z;

                            // Square columns place hoops through corner points from the section.
                            // Any other shape gets round hoops around the start point.
                            if (p.Shape == PointShapeEnum.Square)
                            {
                                PointF[] pfs = sc.GetBandBarPoints(true);
                                Point3D[] band_cps = new Point3D[pfs.Length];
                                while (st < ed)
                                {
                                    // A zero pitch leaves the loop at once instead of repeating at
                                    // the same height, and cnt stays 0.
                                    if (band_pitch == 0) break;

                                    for (int j = 0; j < band_cps.Length; j++)
                                    {
                                        // Corner offsets are added to the column's plan position
                                        // at height st. No bar angle is applied here.
                                        band_cps[j] = new Point3D(p.X + pfs[j].X, p.Y + pfs[j].Y, st, false);
                                    }
                                    // In shaded mode square hoops add both body and end VBO data.
                                    // In unshaded mode only body vertices are added.
                                    HoopGLX hoop = new HoopGLX(band_cps, band_diam, band_bend, band_color, 6, "O型", "右上");
                                    if (m_Shading)
                                    {
                                        vertexList1.AddRange(hoop.GetVbo());
                                        endVertexList1.AddRange(hoop.GetEndVbo());
                                    }
                                    else
                                    {
                                        vertexList1.AddRange(hoop.GetVertices());
                                    }

                                    cnt++;
                                    st += band_pitch;
                                }
                            }
                            else
                            {
                                // The hoop radius is half the band size's width.
                                float radius = sc.GetBandSize(true).Width / 2;
                                float[] hooks = sc.GetHookAngle(true);
                                // Without hook angles no round hoops are built and cnt stays 0.
                                // Only the first hook angle is passed on.
                                if (hooks != null)
                                {
                                    while (st < ed)
                                    {
                                        if (band_pitch == 0) break;

                                        Point3D center = new Point3D(sp.X, sp.Y, st, false);
                                        HoopGLX hoop = new HoopGLX(center, radius, band_diam, band_bend, band_color, hooks[0], 6, "O型");
                                        if (m_Shading)
                                        {
                                            vertexList1.AddRange(hoop.GetVbo());
                                        }
                                        else
                                        {
                                            vertexList1.AddRange(hoop.GetVertices());
                                        }

                                        cnt++;
                                        st += band_pitch;
                                    }
                                }
                            }

                            // The hoop quad buffer is added even if it holds no vertices. The
                            // triangle buffer is added only when cap data exists, which only
                            // square shaded hoops produce.
                            if (is3D)
                            {
                                int bid = GL.GenBuffer();
                                BufferGLX mbuff = new BufferGLX("ColumnBandBar", bid, PrimitiveType.Quads, vertexList1.ToArray(), band_color, 255);
                                mbuff.DistPoint = mp;
                                barColumn.Add(mbuff);
                                if (endVertexList1.Count > 0)
                                {
                                    bid = GL.GenBuffer();
                                    mbuff = new BufferGLX("ColumnBandBar", bid, PrimitiveType.Triangles, endVertexList1.ToArray(), band_color, 255);
                                    mbuff.DistPoint = mp;
                                    barColumn.Add(mbuff);
                                }
                            }
                            else
                            {
                                // The schedule length comes from the section, not from the drawn
                                // hoop geometry.
                                float length = sc.GetBandLength(true);
                                // The hoop row carries the full hoop count, and a merge below adds
                                // cnt to an existing row.
                                Rebar b = new Rebar(bar1, strength1, length, cnt);
                                b.Member = "柱";
                                b.Parts = "帯筋";
                                b.Floor = sc.Floor;
                                b.Code = sc.Name;
                                b.Location = GetPointLocation(dp, p, false);
                                // The lookup compares the layer-derived floor, the GetPointInfo
                                // location, the part "帯筋" and the length. Bar size and strength
                                // are not compared.
                                Rebar b2 = bList.Find(r => r.Floor == floor && r.Parts == "帯筋" && r.Location == location && r.Length == length);
                                if (b2 != null) b2.N += cnt; else bList.Add(b);
                            }

                            // The core-tie count pair uses index 0 for ties built from
                            // GetCoreXPoints and index 1 for those from GetCoreYPoints. A count of
                            // 0 skips that set entirely.
                            string shape1 = sc.GetCoreShape(true);
                            int[] numx1 = sc.GetNofCoreBar(true);
                            if (numx1[0] > 0)
                            {
                                List<float> vertexList1x = new List<float>();
                                List<float> endVertexList1x = new List<float>();
                                int cnt1x = 0;
                                // This set starts one hoop diameter above the first hoop level,
                                // while the other direction starts one diameter below it. Both
                                // stop at the same top ed.
                                st = sp.Z + start + band_diam;
                                while (st < ed)
                                {
                                    if (band_pitch == 0) break;

                                    // The segment list is fetched again at every level. Each
                                    // two-point entry becomes one tie at height st, offset by the
                                    // column position.
                                    List<PointF[]> lx = sc.GetCoreXPoints(false, true);

                                    for (int j = 0; j < lx.Count; j ++) 
                                    {
                                        PointF l0 = lx[j][0];
                                        PointF l1 = lx[j][1];
                                        Point3D[] xcps = new Point3D[2];
                                        xcps[0] = new Point3D(p.X + l0.X, p.Y + l0.Y, st, false);
                                        xcps[1] = new Point3D(p.X + l1.X, p.Y + l1.Y, st, false);

                                        ColumnCoreGLX core = new ColumnCoreGLX(shape1, xcps, band_diam, band_bend, band_color, 0.0f, 0.0f);
                                        // ColumnCoreGLX returns shaded or plain data according to
                                        // m_Shading. Nothing is written to the end list, so in 3D
                                        // mode only the quad buffer is added.
                                        vertexList1x.AddRange(core.GetVertices(m_Shading));
                                    }

                                    // cnt1x counts levels, not ties. With several segments per
                                    // level, the schedule still records one piece per level.
                                    cnt1x++;
                                    st += band_pitch;
                                }
                                if (is3D)
                                {
                                    int bid = GL.GenBuffer();
                                    BufferGLX mbuff = new BufferGLX("ColumnCoreBar", bid, PrimitiveType.Quads, vertexList1x.ToArray(), band_color, 255);
                                    mbuff.DistPoint = mp;
                                    barColumn.Add(mbuff);
                                    if (endVertexList1x.Count > 0)
                                    {
                                        bid = GL.GenBuffer();
                                        mbuff = new BufferGLX("ColumnCoreBar", bid, PrimitiveType.Triangles, endVertexList1x.ToArray(), band_color, 255);
                                        mbuff.DistPoint = mp;
                                        barColumn.Add(mbuff);
                                    }
                                }
                                else
                                {
                                    // The arguments follow the point calls: first false as in
                                    // GetCoreXPoints(false, …), and second true for this set but
                                    // false for the other direction.
                                    float length = sc.GetCoreLength(false, true, true);
                                    Rebar b = new Rebar(bar1, strength1, length, cnt1x);
                                    b.Member = "柱";
                                    b.Parts = "中子筋";
                                    b.Floor = sc.Floor;
                                    b.Code = sc.Name;
                                    b.Location = GetPointLocation(dp, p, false);
                                    Rebar b2 = bList.Find(r => r.Floor == floor && r.Parts == "中子筋" && r.Location == location && r.Length == length);
                                    if (b2 != null) b2.N += cnt1x; else bList.Add(b);
                                }
                            }

                            if (numx1[1] > 0)
                            {
                                List<float> vertexList1x = new List<float>();
                                List<float> endVertexList1x = new List<float>();
                                int cnt1x = 0;
                                // Ties in this direction start one hoop diameter below the first
                                // hoop level, and they use the hoop pitch.
                                st = sp.Z + start - band_diam;
                                while (st < ed)
                                {
                                    if (band_pitch == 0) break;

                                    List<PointF[]> ly = sc.GetCoreYPoints(false, true);
                                    for (int j = 0; j < ly.Count; j++)
                                    {
                                        PointF l0 = ly[j][0];
                                        PointF l1 = ly[j][1];
                                        Point3D[] ycps = new Point3D[2];
                                        // The endpoints are taken in reverse order compared with
                                        // the other direction, so each tie runs from the segment's
                                        // second point to its first.
                                        ycps[0] = new Point3D(p.X + l1.X, p.Y + l1.Y, st, false);
                                        ycps[1] = new Point3D(p.X + l0.X, p.Y + l0.Y, st, false);

                                        ColumnCoreGLX core = new ColumnCoreGLX(shape1, ycps, band_diam, band_bend, band_color, 0.0f, 0.0f);
                                        vertexList1x.AddRange(core.GetVertices(m_Shading));
                                    }

                                    cnt1x++;
                                    st += band_pitch;
                                }
                                if (is3D)
                                {
                                    int bid = GL.GenBuffer();
                                    BufferGLX mbuff = new BufferGLX("ColumnCoreBar", bid, PrimitiveType.Quads, vertexList1x.ToArray(), band_color, 255);
                                    mbuff.DistPoint = mp;
                                    barColumn.Add(mbuff);
                                    if (endVertexList1x.Count > 0)
                                    {
                                        bid = GL.GenBuffer();
                                        mbuff = new BufferGLX("ColumnCoreBar", bid, PrimitiveType.Triangles, endVertexList1x.ToArray(), band_color, 255);
                                        mbuff.DistPoint = mp;
                                        barColumn.Add(mbuff);
                                    }
                                }
                                else
                                {
                                    // This length call differs from the other core set only in its
                                    // second argument.
                                    float length = sc.GetCoreLength(false, false, true);
                                    Rebar b = new Rebar(bar1, strength1, length, cnt1x);
                                    b.Member = "柱";
                                    b.Parts = "中子筋";
                                    b.Floor = sc.Floor;
                                    b.Code = sc.Name;
                                    b.Location = GetPointLocation(dp, p, false);
                                    Rebar b2 = bList.Find(r => r.Floor == floor && r.Parts == "中子筋" && r.Location == location && r.Length == length);
                                    if (b2 != null) b2.N += cnt1x; else bList.Add(b);
                                }
                            }

                            // The spacing-bar count pair is indexed like the core-tie pair: index
                            // 0 for the X points and index 1 for the Y points.
                            int[] numx2 = sc.GetNofSpacingBar(true);

                            if (numx2[0] > 0)
                            {
                                List<float> vertexList2x = new List<float>();
                                List<float> endVertexList2x = new List<float>();

                                string shape2 = sc.GetSpacingShape(true);
                                // Spacing bars use their own bar size, bend radius, pitch and
                                // color. The color is computed with the high-strength flag forced
                                // to false.
                                Rebar spacebar = sc.GetSpacingBar(true);
                                string bar2 = spacebar.Bar;
                                string strength2 = spacebar.Strength;
                                float space_diam = GetBarDiameter(bar2, true, false);
                                float space_bend = GetBarBendR(bar2, strength2);
                                float space_pitch = sc.GetSpacingPitch(true);
                                Color space_color = GetBarColor(bar2, false);

                                int cnt2x = 0;
                                // Spacing bars share the core ties' start offset of one hoop
                                // diameter, but they step by the spacing pitch and stop at the
                                // same ed.
                                st = sp.Z + start + band_diam;
                                while (st < ed)
                                {
                                    // A zero spacing pitch produces no spacing bars and a count of
                                    // 0.
                                    if (space_pitch == 0) break;

                                    // A first argument of true asks for the spacing-bar segments
                                    // rather than the core-tie segments.
                                    List<PointF[]> lx = sc.GetCoreXPoints(true, true);

                                    for (int j = 0; j < lx.Count; j++)
                                    {
                                        PointF l0 = lx[j][0];
                                        PointF l1 = lx[j][1];
                                        Point3D[] xcps = new Point3D[2];
                                        xcps[0] = new Point3D(p.X + l0.X, p.Y + l0.Y, st, false);
                                        xcps[1] = new Point3D(p.X + l1.X, p.Y + l1.Y, st, false);

                                        ColumnCoreGLX core = new ColumnCoreGLX(shape2, xcps, space_diam, space_bend, space_color, 0.0f, 0.0f);
                                        // As with core ties, no cap data is collected, so only the
                                        // quad buffer reaches barColumn.
                                        vertexList2x.AddRange(core.GetVertices(m_Shading));
                                    }

                                    cnt2x++;
                                    st += space_pitch;
                                }
                                if (is3D)
                                {
                                    int bid = GL.GenBuffer();
                                    BufferGLX mbuff = new BufferGLX("ColumnSpacingBar", bid, PrimitiveType.Quads, vertexList2x.ToArray(), space_color, 255);
                                    mbuff.DistPoint = mp;
                                    barColumn.Add(mbuff);
                                    if (endVertexList2x.Count > 0)
                                    {
                                        bid = GL.GenBuffer();
                                        mbuff = new BufferGLX("ColumnSpacingBar", bid, PrimitiveType.Triangles, endVertexList2x.ToArray(), space_color, 255);
                                        mbuff.DistPoint = mp;
                                        barColumn.Add(mbuff);
                                    }
                                }
                                else
                                {
                                    // A first argument of true selects the spacing-bar length for
                                    // this direction.
                                    float length = sc.GetCoreLength(true, true, true);
                                    Rebar b = new Rebar(bar2, strength2, length, cnt2x);
                                    b.Member = "柱";
                                    b.Parts = "巾止筋";
                                    b.Floor = sc.Floor;
                                    b.Code = sc.Name;
                                    b.Location = GetPointLocation(dp, p, false);
                                    Rebar b2 = bList.Find(r => r.Floor == floor && r.Parts == "巾止筋" && r.Location == location && r.Length == length);
                                    // The merge keys on part "巾止筋" and length, so rows from both
                                    // directions merge when their lengths are equal.
                                    if (b2 != null) b2.N += cnt2x; else bList.Add(b);
                                }
                            }

                            if (numx2[1] > 0)
                            {
                                List<float> vertexList3x = new List<float>();
                                List<float> endVertexList3x = new List<float>();

                                // This set repeats the same section lookups as the other
                                // direction, so both use identical bar, pitch and color.
                                string shape3 = sc.GetSpacingShape(true);
                                Rebar spacebar = sc.GetSpacingBar(true);
                                string bar3 = spacebar.Bar;
                                string strength3 = spacebar.Strength;
                                float space_diam = GetBarDiameter(bar3, true, false);
                                float space_bend = GetBarBendR(bar3, strength3);
                                float space_pitch = sc.GetSpacingPitch(true);
                                Color space_color = GetBarColor(bar3, false);

                                int cnt2x = 0;
                                // This set starts one hoop diameter below the first hoop level,
                                // matching the core ties in the same direction.
                                st = sp.Z + start - band_diam;
                                while (st < ed)
                                {
                                    if (space_pitch == 0) break;

                                    List<PointF[]> lx = sc.GetCoreYPoints(true, true);

                                    for (int j = 0; j < lx.Count; j++)
                                    {
                                        PointF l0 = lx[j][0];
                                        PointF l1 = lx[j][1];
                                        Point3D[] xcps = new Point3D[2];
                                        // The endpoints are reversed, as in the core ties of this
                                        // direction.
                                        xcps[0] = new Point3D(p.X + l1.X, p.Y + l1.Y, st, false);
                                        xcps[1] = new Point3D(p.X + l0.X, p.Y + l0.Y, st, false);

                                        ColumnCoreGLX core = new ColumnCoreGLX(shape3, xcps, space_diam, space_bend, space_color, 0.0f, 0.0f);
                                        vertexList3x.AddRange(core.GetVertices(m_Shading));
                                    }

                                    cnt2x++;
                                    st += space_pitch;
                                }
                                if (is3D)
                                {
                                    int bid = GL.GenBuffer();
                                    BufferGLX mbuff = new BufferGLX("ColumnSpacingBar", bid, PrimitiveType.Quads, vertexList3x.ToArray(), space_color, 255);
                                    mbuff.DistPoint = mp;
                                    barColumn.Add(mbuff);
                                    if (endVertexList3x.Count > 0)
                                    {
                                        bid = GL.GenBuffer();
                                        mbuff = new BufferGLX("ColumnSpacingBar", bid, PrimitiveType.Triangles, endVertexList3x.ToArray(), space_color, 255);
                                        mbuff.DistPoint = mp;
                                        barColumn.Add(mbuff);
                                    }
                                }
                                else
                                {
                                    // A second argument of false selects this direction's spacing
                                    // length.
                                    float length = sc.GetCoreLength(true, false, true);
                                    Rebar b = new Rebar(bar3, strength3, length, cnt2x);
                                    b.Member = "柱";
                                    b.Parts = "巾止筋";
                                    b.Floor = sc.Floor;
                                    b.Code = sc.Name;
                                    b.Location = GetPointLocation(dp, p, false);
                                    Rebar b2 = bList.Find(r => r.Floor == floor && r.Parts == "巾止筋" && r.Location == location && r.Length == length);
                                    if (b2 != null) b2.N += cnt2x; else bList.Add(b);
                                }
                            }
                        }
                    }
                }
                // After the last column point, the caller receives the merged schedule rows. In 3D
                // mode this list is empty and the buffers are in barColumn.
                return bList;
            }
            catch (Exception ex)
            {
                // Only the message text is kept, with the class and method name appended. The
                // caught exception is not passed on as an inner exception.
                throw new ApplicationException(ex.Message + "(" + m_ClassName + ".SetColumnBar)");
            }
        }
        #endregion   
    }
}
