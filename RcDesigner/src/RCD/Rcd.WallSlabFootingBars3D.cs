/*
 * Turns the wall, slab and footing objects of a DrawingPanel into reinforcing bars, either as
 * OpenGL buffers for the 3D view or as a tally of Rebar entries for a bar schedule, as is3D
 * selects. Each of the three public methods walks the panel's lines or polygons and keeps those
 * whose layer name contains a member keyword. It asks that member's section object, from
 * GetSecWall, GetSecSlab or GetSecFooting, for bar polylines. Each bar is then either meshed
 * through GetBar3D into two BufferGLX objects appended to the caller's list, or merged into the
 * returned list keyed by part, location, length and, except for footings, floor. The m_Shading
 * field decides for every mesh whether VBO data or plain vertices are produced; in 3D mode the
 * returned list stays empty, and in list mode the caller's buffer list is left untouched.
 */
namespace RCD
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using SYRALIO;
    using C1.Win.C1FlexGrid;
    using OpenTK.Graphics.OpenGL;

    public partial class Rcd : IDisposable
    {
        #region Public methods

        #region Wall

        /// <summary>
        /// Set bars to a wall
        /// </summary>
        public List<Rebar> SetWallBar(DrawingPanel dp, List<BufferGLX> barWall, bool is3D)
        {
            // Processes every wall line in panel order, and walls for which GetSecWall gives null
            // are skipped silently. Any exception is rethrown as an ApplicationException whose
            // message ends with the class and method name; the original exception is not attached
            // as the inner exception.
            try
            {
                // Schedule entries accumulate across all walls, so identical bars from different
                // walls with the same floor and location end up in one entry.
                List<Rebar> rebars = new List<Rebar>();
                for (int i = 0; i < dp.Lines.Count; i++)
                {
                    // A line counts as a wall when its layer name contains "Wall_" anywhere, not
                    // only at the start.
                    if (dp.Lines[i].Layer.IndexOf("Wall_") == -1) continue;
                    LineObject theWall = dp.Lines[i];

                    // The four corner coordinates are read from Info under keys X0 to Z3. z0 is
                    // the base elevation added to every bar's local height below, and z3 is used
                    // together with z0 for the buffers' reference elevation.
                    float x0 = Convert.ToSingle(theWall.Info["X0"]);
                    float y0 = Convert.ToSingle(theWall.Info["Y0"]);
                    float z0 = Convert.ToSingle(theWall.Info["Z0"]);
                    float x1 = Convert.ToSingle(theWall.Info["X1"]);
                    float y1 = Convert.ToSingle(theWall.Info["Y1"]);
                    float z1 = Convert.ToSingle(theWall.Info["Z1"]);
                    float x2 = Convert.ToSingle(theWall.Info["X2"]);
                    float y2 = Convert.ToSingle(theWall.Info["Y2"]);
                    float z2 = Convert.ToSingle(theWall.Info["Z2"]);
                    float x3 = Convert.ToSingle(theWall.Info["X3"]);
                    float y3 = Convert.ToSingle(theWall.Info["Y3"]);
                    float z3 = Convert.ToSingle(theWall.Info["Z3"]);

                    Point3D[] pts = new Point3D[4];
                    pts[0] = new Point3D(x0, y0, z0);
                    pts[1] = new Point3D(x1, y1, z1);
                    pts[2] = new Point3D(x2, y2, z2);
                    pts[3] = new Point3D(x3, y3, z3);

                    // Floor name is the layer with the prefix removed, e.g. layer "Wall_3F" gives
                    // floor "3F"; String.Replace removes every occurrence, not just the first.
                    string floor = theWall.Layer.Replace("Wall_", "");
                    // Location text from GetLineInfo; together with floor it forms part of the key
                    // that merges schedule entries.
                    string location = GetLineInfo(dp, theWall, false, false);

                    // Reference point at the line's midpoint in plan and halfway between z0 and
                    // z3, e.g. z0 = 0 and z3 = 3000 give 1500; every buffer made for this wall
                    // carries this same point.
                    Point3D distPoint = new Point3D(theWall.MidPoint.X, theWall.MidPoint.Y, (z0 + z3) / 2f);

                    // Vertical bars
                    SecWall sec = GetSecWall(theWall);
                    // Walls without a section definition produce neither buffers nor schedule
                    // entries.
                    if (sec != null)
                    {
                        float wallLength = theWall.GetLength();
                        float wallHeight = z3 - z0;
                        // angle1 turns the section's local bar coordinates into plan: 0 for a wall
                        // that is neither horizontal nor inclined, -90 for a horizontal wall, and
                        // the bottom edge angle minus 90 for an inclined wall, e.g. an edge angle
                        // of 30 gives -60. IsHorizontal is tested first, so it wins if both flags
                        // are set.
                        float angle1 = 0;
                        if (theWall.IsHorizontal) angle1 = -90;
                        else if (theWall.IsInclined)
                        {
                            angle1 = theWall.GetAngle(theWall.Bottom);
                            angle1 -= 90;
                        }
                        // Default base point (50, 50) is replaced when Info holds "BasePoint" as
                        // "x,y", e.g. "30,40" gives (30, 40); a value without a comma makes
                        // block[1] throw IndexOutOfRangeException.
                        PointF basePoint = new PointF(50, 50);
                        if (theWall.Info.ContainsKey("BasePoint"))
                        {
                            string[] block = theWall.Info["BasePoint"].ToString().Split(',');
                            basePoint = new PointF(Convert.ToSingle(block[0]), Convert.ToSingle(block[1]));
                        }

                        // Each element is one bar as a polyline of Line3D segments in wall-local
                        // coordinates; element [0] supplies the colour, the Info1/Info2 strings
                        // and the part tag for the whole bar.
                        List<Line3D[]> vBars = sec.GetVerticalBar3D(theWall, basePoint, theWall.LeftTopMarker);

                        for (int j = 0; j < vBars.Count; j++)
                        {
                            // 3D mode only builds geometry and list mode only counts; a bar is
                            // never both drawn and scheduled in one call.
                            if (is3D)
                            {
                                Color col = vBars[j][0].Color;
                                // GetBar3D splits the polyline into PipeGLX and TaurusGLX pieces;
                                // every element that is not a PipeGLX is handled as a TaurusGLX
                                // below.
                                List<object> bar3D = GetBar3D(vBars[j]);
                                // vbo collects the tube surfaces of all pieces of this bar; caps
                                // collects end data only for pipes closed at either end.
                                List<float> vbo = new List<float>();
                                List<float> caps = new List<float>();

                                for (int k = 0; k < bar3D.Count; k++)
                                {
                                    PipeGLX pipe = bar3D[k] as PipeGLX;
                                    TaurusGLX taurus = bar3D[k] as TaurusGLX;

                                    // Adjust the position
                                    if (pipe != null)
                                    {
                                        PointF start = new PointF(pipe.Sx, pipe.Sy);
                                        PointF end = new PointF(pipe.Ex, pipe.Ey);
                                        // Local to plan: rotate about the origin by angle1,
                                        // translate by the wall's bottom point, then lift by z0.
                                        // With angle1 = 0, local start (100, 25), Sz = 150, Bottom
                                        // (1000, 2000) and z0 = 3000, the start becomes (1100,
                                        // 2025, 3150). Rotation must precede translation because
                                        // Rotate2D turns about PointF.Empty.
                                        if (angle1 != 0)
                                        {
                                            start = ThreeD.Rotate2D(start, PointF.Empty, angle1);
                                            end = ThreeD.Rotate2D(end, PointF.Empty, angle1);
                                        }
                                        start = new PointF(start.X + theWall.Bottom.X, start.Y + theWall.Bottom.Y);
                                        end = new PointF(end.X + theWall.Bottom.X, end.Y + theWall.Bottom.Y);

                                        // Start and End are assigned before the mesh data is read
                                        // from the pipe, so the mesh is taken at the plan
                                        // position.
                                        pipe.Start = new Point3D(start.X, start.Y, z0 + pipe.Sz);
                                        pipe.End = new Point3D(end.X, end.Y, z0 + pipe.Ez);

                                        // The same m_Shading value is used for every piece, so
                                        // both buffers of a bar hold one data layout.
                                        if (m_Shading)
                                        {
                                            vbo.AddRange(pipe.GetVbo());
                                            if (pipe.CloseStart || pipe.CloseEnd) caps.AddRange(pipe.GetEndVbo());
                                        }
                                        else
                                        {
                                            vbo.AddRange(pipe.GetVertices());
                                            if (pipe.CloseStart || pipe.CloseEnd) caps.AddRange(pipe.GetEndVertices());
                                        }
                                    }
                                    else
                                    {
                                        // A torus gets the same rotate, translate and lift for its
                                        // centre, and its RotateZ is increased by angle1 so the
                                        // arc turns with the wall; with angle1 = 0 RotateZ is
                                        // unchanged.
                                        PointF center = new PointF(taurus.Cx, taurus.Cy);
                                        float angle2 = 0;
                                        if (angle1 != 0)
                                        {
                                            center = ThreeD.Rotate2D(center, PointF.Empty, angle1);
                                            angle2 = angle1;
                                        }
                                        center = new PointF(center.X + theWall.Bottom.X, center.Y + theWall.Bottom.Y);
                                        taurus.Center = new Point3D(center.X, center.Y, z0 + taurus.Cz);
                                        taurus.RotateZ += angle2;

                                        if (m_Shading)
                                            vbo.AddRange(taurus.GetVbo());
                                        else
                                            vbo.AddRange(taurus.GetVertices());
                                    }
                                }
                                // Each bar yields two buffers sharing the tag "WallBarV", its
                                // colour and alpha 255: quads for the tube surfaces and triangles
                                // for the caps. The caps buffer is added even when caps is empty.
                                // GL.GenBuffer needs a current OpenGL context on the calling
                                // thread.
                                int vboId1 = GL.GenBuffer();
                                BufferGLX obj1 = new BufferGLX("WallBarV", vboId1, PrimitiveType.Quads, vbo.ToArray(), col, 255);
                                obj1.DistPoint = distPoint;
                                barWall.Add(obj1);

                                int vboId2 = GL.GenBuffer();
                                BufferGLX obj2 = new BufferGLX("WallBarV", vboId2, PrimitiveType.Triangles, caps.ToArray(), col, 255);
                                obj2.DistPoint = distPoint;
                                barWall.Add(obj2);
                            }
                            else
                            {
                                // Info1 and Info2 of the first segment become the Rebar's first
                                // two values, and Tag becomes the part name after renaming below.
                                string b0 = vBars[j][0].Info1;
                                string b1 = vBars[j][0].Info2;
                                string parts = vBars[j][0].Tag;
                                // Single walls rename only the "外" tag to "ﾀﾃ筋"; double walls
                                // rename "外" and "内" to "ﾀﾃ筋(外)" and "ﾀﾃ筋(内)". Any other tag is
                                // kept unchanged.
                                if (sec.IsSingle)
                                {
                                    if (parts == "外") parts = "ﾀﾃ筋";
                                }
                                else
                                {
                                    if (parts == "外") parts = "ﾀﾃ筋(外)";
                                    else if (parts == "内") parts = "ﾀﾃ筋(内)";
                                }

                                // The length from GetBarLength passes through CeilingValue(len,
                                // -1); that adjusted value is both stored and compared, so bars
                                // whose adjusted lengths match are merged.
                                float len = GetBarLength(vBars[j], false);
                                len = CeilingValue(len, -1);

                                Rebar item = new Rebar(b0, b1, len, 1);
                                item.Member = "壁";
                                item.Parts = parts;
                                item.Floor = floor;
                                item.Code = sec.Name;
                                item.Location = location;

                                // The merge key is floor, part, location and length only. A later
                                // bar with the same key increments N of the first entry even if
                                // its b0, b1 or section name differ, and that entry keeps its own
                                // values. Length is compared with exact float equality.
                                Rebar r = rebars.Find(r1 => r1.Floor == floor && r1.Parts == parts && r1.Location == location && r1.Length == len);
                                if (r != null) r.N++;
                                else rebars.Add(item);
                            }
                        }
                        
                        // Horizontal bars
                        List<Line3D[]> hBars = sec.GetHorizontalBar3D(theWall, basePoint, theWall.LeftTopMarker);
                        // Horizontal bars repeat the vertical-bar procedure with the same angle1,
                        // base point and offsets, under the buffer tag "WallBarH" and the "ﾖｺ筋"
                        // part names.
                        for (int j = 0; j < hBars.Count; j++)
                        {
                            if (is3D)
                            {
                                Color col = hBars[j][0].Color;
                                List<object> bar3D = GetBar3D(hBars[j]);
                                List<float> vbo = new List<float>();
                                List<float> caps = new List<float>();

                                for (int k = 0; k < bar3D.Count; k++)
                                {
                                    PipeGLX pipe = bar3D[k] as PipeGLX;
                                    TaurusGLX taurus = bar3D[k] as TaurusGLX;

                                    // Adjust the position
                                    if (pipe != null)
                                    {
                                        PointF start = new PointF(pipe.Sx, pipe.Sy);
                                        PointF end = new PointF(pipe.Ex, pipe.Ey);
                                        
                                        // Same rotation then translation as for vertical bars; the
                                        // two loops must keep the same transform or horizontal
                                        // bars would sit apart from the vertical ones in the view.
                                        if (angle1 != 0)
                                        {
                                            start = ThreeD.Rotate2D(start, PointF.Empty, angle1);
                                            end = ThreeD.Rotate2D(end, PointF.Empty, angle1);
                                        }
                                        start = new PointF(start.X + theWall.Bottom.X, start.Y + theWall.Bottom.Y);
                                        end = new PointF(end.X + theWall.Bottom.X, end.Y + theWall.Bottom.Y);

                                        pipe.Start = new Point3D(start.X, start.Y, z0 + pipe.Sz);
                                        pipe.End = new Point3D(end.X, end.Y, z0 + pipe.Ez);

                                        if (m_Shading)
                                        {
                                            vbo.AddRange(pipe.GetVbo());
                                            if (pipe.CloseStart || pipe.CloseEnd) caps.AddRange(pipe.GetEndVbo());
                                        }
                                        else
                                        {
                                            vbo.AddRange(pipe.GetVertices());
                                            if (pipe.CloseStart || pipe.CloseEnd) caps.AddRange(pipe.GetEndVertices());
                                        }
                                    }
                                    else
                                    {
                                        PointF center = new PointF(taurus.Cx, taurus.Cy);
                                        float angle2 = 0;
                                        if (angle1 != 0)
                                        {
                                            center = ThreeD.Rotate2D(center, PointF.Empty, angle1);
                                            angle2 = angle1;
                                        }
                                        center = new PointF(center.X + theWall.Bottom.X, center.Y + theWall.Bottom.Y);
                                        // Torus centre and rotation are adjusted exactly as in the
                                        // vertical-bar loop.
                                        taurus.Center = new Point3D(center.X, center.Y, z0 + taurus.Cz);
                                        taurus.RotateZ += angle2;

                                        if (m_Shading)
                                            vbo.AddRange(taurus.GetVbo());
                                        else
                                            vbo.AddRange(taurus.GetVertices());
                                    }
                                }
                                // Two buffers per bar as before, tagged "WallBarH": quads for
                                // surfaces, triangles for caps.
                                int vboId1 = GL.GenBuffer();
                                BufferGLX obj1 = new BufferGLX("WallBarH", vboId1, PrimitiveType.Quads, vbo.ToArray(), col, 255);
                                obj1.DistPoint = distPoint;
                                barWall.Add(obj1);

                                int vboId2 = GL.GenBuffer();
                                BufferGLX obj2 = new BufferGLX("WallBarH", vboId2, PrimitiveType.Triangles, caps.ToArray(), col, 255);
                                obj2.DistPoint = distPoint;
                                barWall.Add(obj2);
                            }
                            else
                            {
                                string b0 = hBars[j][0].Info1;
                                string b1 = hBars[j][0].Info2;
                                string parts = hBars[j][0].Tag;
                                // Single walls rename only "外" to "ﾖｺ筋"; double walls rename "外"
                                // and "内" to the suffixed names; other tags stay as they are.
                                if (sec.IsSingle)
                                {
                                    if (parts == "外") parts = "ﾖｺ筋";
                                }
                                else
                                {
                                    if (parts == "外") parts = "ﾖｺ筋(外)";
                                    else if (parts == "内") parts = "ﾖｺ筋(内)";
                                }

                                float len = GetBarLength(hBars[j], false);
                                len = CeilingValue(len, -1);

                                Rebar item = new Rebar(b0, b1, len, 1);
                                item.Member = "壁";
                                item.Parts = parts;
                                item.Floor = floor;
                                item.Code = sec.Name;
                                item.Location = location;

                                // Same merge key as vertical bars; horizontal and vertical entries
                                // stay apart only because their part names differ.
                                Rebar r = rebars.Find(r1 => r1.Floor == floor && r1.Parts == parts && r1.Location == location && r1.Length == len);
                                if (r != null) r.N++;
                                else rebars.Add(item);
                            }
                        }

                        // Open
                        List<Line3D> openBars = sec.GetOpenBar3D(theWall);
                        // Opening bars arrive as single straight Line3D segments rather than
                        // polylines, so each is meshed here as one pipe instead of going through
                        // GetBar3D.
                        for (int j = 0; j < openBars.Count; j++)
                        {
                            Line3D bar = openBars[j];
                            Color col = bar.Color;
                            string b0 = bar.Info1;
                            string b1 = bar.Info2;
                            // The 3D pipe's diameter is looked up from the bar string b0.
                            float diameter = GetBarDiameter(b0, true, false);
                            float bendR = GetBarBendR(b0, b1);

                            if (is3D)
                            {
                                List<float> vbo = new List<float>();
                                List<float> caps = new List<float>();

                                PointF start = new PointF(bar.Sx, bar.Sy);
                                PointF end = new PointF(bar.Ex, bar.Ey);
                                // Opening bars use the same local-to-plan transform as the wall's
                                // other bars.
                                if (angle1 != 0)
                                {
                                    start = ThreeD.Rotate2D(start, PointF.Empty, angle1);
                                    end = ThreeD.Rotate2D(end, PointF.Empty, angle1);
                                }
                                start = new PointF(start.X + theWall.Bottom.X, start.Y + theWall.Bottom.Y);
                                end = new PointF(end.X + theWall.Bottom.X, end.Y + theWall.Bottom.Y);

                                Point3D p0 = new Point3D(start.X, start.Y, z0 + bar.Sz);
                                Point3D p1 = new Point3D(end.X, end.Y, z0 + bar.Ez);

                                // A single PipeGLX built from the two plan points, the looked-up
                                // diameter and the segment colour.
                                PipeGLX pipe = new PipeGLX(p0, p1, diameter, col, true, true, 12);
                                if (m_Shading)
                                {
                                    vbo.AddRange(pipe.GetVbo());
                                    if (pipe.CloseStart || pipe.CloseEnd) caps.AddRange(pipe.GetEndVbo());
                                }
                                else
                                {
                                    vbo.AddRange(pipe.GetVertices());
                                    if (pipe.CloseStart || pipe.CloseEnd) caps.AddRange(pipe.GetEndVertices());
                                }

                                // Two buffers per opening bar, tagged "WallBarOpen", built the
                                // same way as for the other wall bars.
                                int vboId1 = GL.GenBuffer();
                                BufferGLX obj1 = new BufferGLX("WallBarOpen", vboId1, PrimitiveType.Quads, vbo.ToArray(), col, 255);
                                obj1.DistPoint = distPoint;
                                barWall.Add(obj1);

                                int vboId2 = GL.GenBuffer();
                                BufferGLX obj2 = new BufferGLX("WallBarOpen", vboId2, PrimitiveType.Triangles, caps.ToArray(), col, 255);
                                obj2.DistPoint = distPoint;
                                barWall.Add(obj2);
                            }
                            else
                            {
                                // Unlike vertical and horizontal bars, an opening bar's schedule
                                // length is the raw segment length without CeilingValue, and its
                                // tag is used as the part name without renaming.
                                float len = bar.GetLength();
                                string parts = bar.Tag;
                                Rebar item = new Rebar(b0, b1, len, 1);
                                item.Member = "壁";
                                item.Parts = parts;
                                item.Floor = floor;
                                item.Code = sec.Name;
                                item.Location = location;

                                // Opening bars share the list and the merge key with the wall's
                                // other bars, so they join an existing entry only when the tag
                                // matches its part name.
                                Rebar r = rebars.Find(r1 => r1.Floor == floor && r1.Parts == parts && r1.Location == location && r1.Length == len);
                                if (r != null) r.N++;
                                else rebars.Add(item);
                            }
                        }
                    }
                }
                // In 3D mode nothing is added to rebars, so the list is empty and the geometry
                // exists only in barWall.
                return rebars;
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message + "(" + m_ClassName + ".SetWallBar)");
            }
        }
        #endregion // Wall
        #region Slab

        /// <summary>
        /// Set bars to a slab
        /// </summary>
        public List<Rebar> SetSlabBar(DrawingPanel dp, List<BufferGLX> barSlab, bool is3D)
        {
            // Slabs are polygons whose layer contains "Slab_". Elevation comes from GetLevel
            // applied to Info["Level"], floor from Info["Floor"], and location from
            // GetPointLocation at the gravity centre; exceptions are rethrown with the method name
            // as for walls.
            try
            {
                // Entries accumulate across all slabs and merge by floor, part, location and
                // adjusted length.
                List<Rebar> rebars = new List<Rebar>();
                for (int i = 0; i < dp.Polygons.Count; i++)
                {
                    if (dp.Polygons[i].Layer.IndexOf("Slab_") == -1) continue;
                    PolygonObject theSlab = dp.Polygons[i];

                    float level = GetLevel(theSlab.Info["Level"].ToString());
                    Point3D[] pts = new Point3D[theSlab.Points.Length];
                    for (int j = 0; j < pts.Length; j++)
                    {
                        pts[j] = new Point3D(theSlab.Points[j].X, theSlab.Points[j].Y, level);
                    }
                    // DistPoint shared by all of this slab's buffers: the centroid (Gx, Gy) at the
                    // slab level.
                    Point3D distPoint = new Point3D(theSlab.Gx, theSlab.Gy, level);
                    string floor = theSlab.Info["Floor"].ToString();
                    string location = GetPointLocation(dp, new PointObject(theSlab.GravityCenter), false);

                    // Horizontal bars
                    SecSlab sec = GetSecSlab(theSlab);
                    // Slabs without a section produce nothing.
                    if (sec != null)
                    {
                        // The section receives this instance and the panel as well as the slab.
                        // Unlike walls, no rotation, offset or elevation is applied afterwards, so
                        // the coordinates the section returns are drawn as they are.
                        List<Line3D[]> hBars = sec.GetHorizontalBar3D(this, dp, theSlab);

                        for (int j = 0; j < hBars.Count; j++)
                        {
                            if (is3D)
                            {
                                Color col = hBars[j][0].Color;
                                List<object> bar3D = GetBar3D(hBars[j]);
                                List<float> vbo = new List<float>();
                                List<float> caps = new List<float>();

                                for (int k = 0; k < bar3D.Count; k++)
                                {
                                    PipeGLX pipe = bar3D[k] as PipeGLX;
                                    TaurusGLX taurus = bar3D[k] as TaurusGLX;

                                    // Pipes and tori are meshed as returned; every non-pipe
                                    // element is treated as a TaurusGLX.
                                    if (pipe != null)
                                    {
                                        if (m_Shading)
                                        {
                                            vbo.AddRange(pipe.GetVbo());
                                            if (pipe.CloseStart || pipe.CloseEnd) caps.AddRange(pipe.GetEndVbo());
                                        }
                                        else
                                        {
                                            vbo.AddRange(pipe.GetVertices());
                                            if (pipe.CloseStart || pipe.CloseEnd) caps.AddRange(pipe.GetEndVertices());
                                        }
                                    }
                                    else
                                    {
                                        if (m_Shading)
                                            vbo.AddRange(taurus.GetVbo());
                                        else
                                            vbo.AddRange(taurus.GetVertices());
                                    }
                                }
                                // Two buffers per bar tagged "SlabBarH": quads for surfaces,
                                // triangles for caps, the caps buffer added even when empty.
                                int vboId1 = GL.GenBuffer();
                                BufferGLX obj1 = new BufferGLX("SlabBarH", vboId1, PrimitiveType.Quads, vbo.ToArray(), col, 255);
                                obj1.DistPoint = distPoint;
                                barSlab.Add(obj1);

                                int vboId2 = GL.GenBuffer();
                                BufferGLX obj2 = new BufferGLX("SlabBarH", vboId2, PrimitiveType.Triangles, caps.ToArray(), col, 255);
                                obj2.DistPoint = distPoint;
                                barSlab.Add(obj2);
                            }
                            else
                            {
                                string b0 = hBars[j][0].Info1;
                                string b1 = hBars[j][0].Info2;
                                string parts = hBars[j][0].Tag;
                                // A single-layer slab names every horizontal bar "ﾖｺ筋" whatever
                                // its tag. A double slab maps "上端筋" to "ﾖｺ筋(上)" and "下端筋" to
                                // "ﾖｺ筋(下)", and keeps other tags.
                                if (sec.IsSingle) parts = "ﾖｺ筋";
                                else
                                {
                                    if (parts == "上端筋") parts = "ﾖｺ筋(上)";
                                    else if (parts == "下端筋") parts = "ﾖｺ筋(下)";
                                }

                                // Length is adjusted by CeilingValue, and the adjusted value is
                                // both stored and used for merging.
                                float len = GetBarLength(hBars[j], false);
                                len = CeilingValue(len, -1);

                                Rebar item = new Rebar(b0, b1, len, 1);
                                item.Member = "ｽﾗﾌﾞ";
                                item.Parts = parts;
                                item.Floor = floor;
                                item.Code = sec.Name;
                                item.Location = location;

                                // Merge key is floor, part, location and exact adjusted length; a
                                // match only increments N.
                                Rebar r = rebars.Find(r1 => r1.Floor == floor && r1.Parts == parts && r1.Location == location && r1.Length == len);
                                if (r != null) r.N++;
                                else rebars.Add(item);
                            }
                        }
                        
                        // Vertical bars
                        List<Line3D[]> vBars = sec.GetVerticalBar3D(this, dp, theSlab);
                        // Vertical bars follow the horizontal procedure, tagged "SlabBarV" and
                        // named with "ﾀﾃ筋".
                        for (int j = 0; j < vBars.Count; j++)
                        {
                            if (is3D)
                            {
                                Color col = vBars[j][0].Color;
                                List<object> bar3D = GetBar3D(vBars[j]);
                                List<float> vbo = new List<float>();
                                List<float> caps = new List<float>();

                                for (int k = 0; k < bar3D.Count; k++)
                                {
                                    PipeGLX pipe = bar3D[k] as PipeGLX;
                                    TaurusGLX taurus = bar3D[k] as TaurusGLX;

                                    if (pipe != null)
                                    {
                                        if (m_Shading)
                                        {
                                            vbo.AddRange(pipe.GetVbo());
                                            if (pipe.CloseStart || pipe.CloseEnd) caps.AddRange(pipe.GetEndVbo());
                                        }
                                        else
                                        {
                                            vbo.AddRange(pipe.GetVertices());
                                            if (pipe.CloseStart || pipe.CloseEnd) caps.AddRange(pipe.GetEndVertices());
                                        }
                                    }
                                    else
                                    {
                                        if (m_Shading)
                                            vbo.AddRange(taurus.GetVbo());
                                        else
                                            vbo.AddRange(taurus.GetVertices());
                                    }
                                }
                                // Two buffers per bar tagged "SlabBarV", as for horizontal bars.
                                int vboId1 = GL.GenBuffer();
                                BufferGLX obj1 = new BufferGLX("SlabBarV", vboId1, PrimitiveType.Quads, vbo.ToArray(), col, 255);
                                obj1.DistPoint = distPoint;
                                barSlab.Add(obj1);

                                int vboId2 = GL.GenBuffer();
                                BufferGLX obj2 = new BufferGLX("SlabBarV", vboId2, PrimitiveType.Triangles, caps.ToArray(), col, 255);
                                obj2.DistPoint = distPoint;
                                barSlab.Add(obj2);
                            }
                            else
                            {
                                string b0 = vBars[j][0].Info1;
                                string b1 = vBars[j][0].Info2;
                                string parts = vBars[j][0].Tag;
                                // Single-layer slabs name every vertical bar "ﾀﾃ筋"; double slabs
                                // map the top and bottom tags to the suffixed names and keep other
                                // tags.
                                if (sec.IsSingle) parts = "ﾀﾃ筋";
                                else
                                {
                                    if (parts == "上端筋") parts = "ﾀﾃ筋(上)";
                                    else if (parts == "下端筋") parts = "ﾀﾃ筋(下)";
                                }
                                
                                float len = GetBarLength(vBars[j], false);
                                len = CeilingValue(len, -1);

                                Rebar item = new Rebar(b0, b1, len, 1);
                                item.Member = "ｽﾗﾌﾞ";
                                item.Parts = parts;
                                item.Floor = floor;
                                item.Code = sec.Name;
                                item.Location = location;

                                // Same merge key as horizontal slab bars; the part name keeps the
                                // two directions apart.
                                Rebar r = rebars.Find(r1 => r1.Floor == floor && r1.Parts == parts && r1.Location == location && r1.Length == len);
                                if (r != null) r.N++;
                                else rebars.Add(item);
                            }
                        }
                    }
                }
                // Empty in 3D mode; the geometry is only in barSlab.
                return rebars;
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message + "(" + m_ClassName + ".SetSlabBar)");
            }
        }

        #endregion // Slab
        #region Footing

        /// <summary>
        /// Set bars to a footing
        /// </summary>
        public List<Rebar> SetFootingBar(DrawingPanel dp, List<BufferGLX> barFooting, bool is3D)
        {
            // Footings are polygons whose layer contains "Footing", with no underscore. Location
            // comes from a point at the polygon's Center that carries the footing's layer, and
            // every entry is booked on floor "1".
            try
            {
                List<Rebar> rebars = new List<Rebar>();
                for (int i = 0; i < dp.Polygons.Count; i++)
                {
                    if (dp.Polygons[i].Layer.IndexOf("Footing") == -1) continue;
                    PolygonObject theFooting = dp.Polygons[i];
                    SecFooting sec = GetSecFooting(theFooting);
                    if (sec != null)
                    {
                        PointObject po = new PointObject(theFooting.Center);
                        // The layer is copied onto the point before GetPointLocation is called, so
                        // the lookup sees the footing's layer.
                        po.Layer = theFooting.Layer;
                        string location = GetPointLocation(dp, po, false);

                        // BottomLevel serves only for the DistPoint; the bars are drawn as the
                        // section returns them, with no elevation added here.
                        float bottomLevel = Convert.ToSingle(theFooting.Info["BottomLevel"]);
                        Point3D distPoint = new Point3D(theFooting.Cx, theFooting.Cy, bottomLevel);

                        // Holds every bar the section returns for this footing, from a single
                        // call.
                        List<Line3D[]> vBars = sec.GetBar3D(theFooting);
                        for (int j = 0; j < vBars.Count; j++)
                        {
                            if (is3D)
                            {
                                Color col = vBars[j][0].Color;
                                List<object> bar3D = GetBar3D(vBars[j]);
                                List<float> vbo = new List<float>();
                                List<float> caps = new List<float>();

                                for (int k = 0; k < bar3D.Count; k++)
                                {
                                    PipeGLX pipe = bar3D[k] as PipeGLX;
                                    TaurusGLX taurus = bar3D[k] as TaurusGLX;

                                    // Pipes and tori are meshed as returned; every non-pipe
                                    // element is treated as a TaurusGLX.
                                    if (pipe != null)
                                    {
                                        if (m_Shading)
                                        {
                                            vbo.AddRange(pipe.GetVbo());
                                            if (pipe.CloseStart || pipe.CloseEnd) caps.AddRange(pipe.GetEndVbo());
                                        }
                                        else
                                        {
                                            vbo.AddRange(pipe.GetVertices());
                                            if (pipe.CloseStart || pipe.CloseEnd) caps.AddRange(pipe.GetEndVertices());
                                        }
                                    }
                                    else
                                    {
                                        if (m_Shading)
                                            vbo.AddRange(taurus.GetVbo());
                                        else
                                            vbo.AddRange(taurus.GetVertices());
                                    }
                                }
                                // Two buffers per bar tagged "FootingBar": quads for surfaces,
                                // triangles for caps, the caps buffer added even when empty.
                                int vboId1 = GL.GenBuffer();
                                BufferGLX obj1 = new BufferGLX("FootingBar", vboId1, PrimitiveType.Quads, vbo.ToArray(), col, 255);
                                obj1.DistPoint = distPoint;
                                barFooting.Add(obj1);

                                int vboId2 = GL.GenBuffer();
                                BufferGLX obj2 = new BufferGLX("FootingBar", vboId2, PrimitiveType.Triangles, caps.ToArray(), col, 255);
                                obj2.DistPoint = distPoint;
                                barFooting.Add(obj2);
                            }
                            else
                            {
                                // The tag is used as the part name without renaming, and Info1 and
                                // Info2 are used as for walls and slabs.
                                string parts = vBars[j][0].Tag;
                                string b0 = vBars[j][0].Info1;
                                string b1 = vBars[j][0].Info2;

                                float len = GetBarLength(vBars[j], false);
                                // Length is adjusted by CeilingValue, and the adjusted value is
                                // both stored and used for merging.
                                len = CeilingValue(len, -1);

                                Rebar item = new Rebar(b0, b1, len, 1);
                                item.Member = "基礎";
                                item.Parts = parts;
                                // Floor is fixed to "1" for every footing entry.
                                item.Floor = "1";
                                item.Code = sec.Name;
                                item.Location = location;

                                // This merge key leaves out Floor, which is always "1" here: part,
                                // location and exact adjusted length decide whether N is
                                // incremented, so equal bars from different footings at the same
                                // location merge.
                                Rebar r = rebars.Find(r1 => r1.Parts == parts && r1.Location == location && r1.Length == len);
                                if (r != null) r.N++;
                                else rebars.Add(item);
                            }
                        }
                    }
                }
                // Empty in 3D mode; the geometry is only in barFooting.
                return rebars;
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message + "(" + m_ClassName + ".SetFootingBar)");
            }
        }

        #endregion // Footing
        #endregion // Public methods
    }
}
