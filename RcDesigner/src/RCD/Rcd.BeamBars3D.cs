/*
 * Turns every beam line on a drawing panel into rebar, in one of two modes chosen by is3D. In 3D
 * mode it builds OpenGL vertex data for the main bars, stirrups, core bars and spacing bars of
 * each beam and appends it to the caller's barBeam list as BufferGLX objects. Otherwise it creates
 * no GL buffers and returns a rebar schedule instead, merging matching rows by adding to their
 * counts. Bar layout comes from the beam's SecBeam section. Geometry is first placed in a local
 * frame running along +Y from the line's Bottom point, then turned by one Z rotation onto the real
 * line. The m_Shading field decides whether flat-shaded normals are added to the vertex data.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using C1.Win.C1FlexGrid;

using SYRALIO;

namespace RCD
{
    public partial class Rcd : System.IDisposable
    {

        #region Set 3D Objects

        /// <summary>
        /// Returns the schedule rows, which stay empty in 3D mode. barBeam is only appended to and
        /// never cleared, so calling this twice with the same list adds a second set of buffers.
        /// Lines are handled in panel order, and each beam line adds its buffers or rows in a fixed
        /// order: main bars first, then stirrups, core bars and spacing bars.
        /// </summary>
        public List<Rebar> SetBeamBar(DrawingPanel dp, List<BufferGLX> barBeam, bool is3D)
        {
            try
            {
                // Schedule rows. A new bar is merged into an existing row when floor, parts label,
                // location and length all match.
                List<Rebar> list = new List<Rebar>();
                for (int count = 0; count < dp.Lines.Count; count++)
                {
                    // IndexOf finds "Beam_" anywhere in the layer name, not just at its start.
                    // Lines on any other layer are skipped.
                    if (dp.Lines[count].Layer.IndexOf("Beam_") == -1) continue;

                    LineObject lineObject = dp.Lines[count];
                    float sx = lineObject.Sx;
                    float sy = lineObject.Sy;
                    float sz = 0f;
                    float ex = lineObject.Ex;
                    float ey = lineObject.Ey;
                    float ez = 0f;
                    // When "SX" is present, all six keys are read. A missing one throws
                    // KeyNotFoundException, which is rethrown by the catch below. Without these
                    // keys, plan coordinates are used with both elevations at 0. Only sz and ez
                    // are used further down.
                    if (lineObject.Info.ContainsKey("SX"))
                    {
                        sx = Convert.ToSingle(lineObject.Info["SX"]);
                        sy = Convert.ToSingle(lineObject.Info["SY"]);
                        sz = Convert.ToSingle(lineObject.Info["SZ"]);
                        ex = Convert.ToSingle(lineObject.Info["EX"]);
                        ey = Convert.ToSingle(lineObject.Info["EY"]);
                        ez = Convert.ToSingle(lineObject.Info["EZ"]);
                    }
                    // Replace removes every "Beam_", so a layer "Beam_3F" gives the floor "3F".
                    // This string is part of every merge key.
                    string floor = lineObject.Layer.Replace("Beam_", "");
                    // The location text from GetLineInfo is stored on each schedule row and is
                    // also part of the merge key.
                    string location = GetLineInfo(dp, lineObject, false, false);
                    float length = lineObject.GetLength();
                    // Plan midpoint at the start elevation. It is set as DistPoint on every buffer
                    // made for this beam.
                    Point3D center = new Point3D(lineObject.MidPoint.X, lineObject.MidPoint.Y, sz);

                    // Local geometry runs along +Y, so a line that is neither horizontal nor
                    // inclined keeps 0. A horizontal line is turned -90 degrees. An inclined line
                    // uses its angle measured from Bottom, less 90, because the local axis itself
                    // lies at 90 degrees.
                    float RotateZ = 0f;
                    if (lineObject.IsHorizontal) RotateZ = -90f;
                    else if (lineObject.IsInclined)
                    {
                        RotateZ = lineObject.GetAngle(lineObject.Bottom);
                        RotateZ -= 90;
                    }
                    // A line with no section yields nothing at all: no buffers and no schedule
                    // rows.
                    SecBeam secBeam = GetSecBeam(lineObject);
                    if (secBeam == null) continue;

                    // Each array is one main bar made of segments. Its first segment supplies the
                    // colour, tag and info strings used below.
                    List<Line3D[]> line3D = secBeam.GetLinearBar3D(lineObject);
                    for (int j = 0; j < line3D.Count; j++)
                    {
                        if (is3D)
                        {
                            Color color = line3D[j][0].Color;
                            // GetBar3D splits the bar into straight pipe pieces and torus bends.
                            // Any item that is not a PipeGLX is handled as a TaurusGLX.
                            List<object> bar3D = GetBar3D(line3D[j]);
                            List<float> list2 = new List<float>();
                            List<float> list3 = new List<float>();
                            for (int k = 0; k < bar3D.Count; k++)
                            {
                                PipeGLX pipeGLX = bar3D[k] as PipeGLX;
                                TaurusGLX taurusGLX = bar3D[k] as TaurusGLX;
                                if (pipeGLX != null)
                                {
                                    PointF pf = new PointF(pipeGLX.Sx, pipeGLX.Sy);
                                    PointF pf2 = new PointF(pipeGLX.Ex, pipeGLX.Ey);
                                    // The pipe ends are local to Bottom, so rotating them about
                                    // the origin and then adding Bottom is the same as rotating
                                    // about Bottom.
                                    if (RotateZ != 0f)
                                    {
                                        pf = ThreeD.Rotate2D(pf, PointF.Empty, RotateZ);
                                        pf2 = ThreeD.Rotate2D(pf2, PointF.Empty, RotateZ);
                                    }
                                    pf = new PointF(pf.X + lineObject.Bottom.X, pf.Y + lineObject.Bottom.Y);
                                    pf2 = new PointF(pf2.X + lineObject.Bottom.X, pf2.Y + lineObject.Bottom.Y);
                                    // The start is lifted by sz and the end by ez, so a bar on a
                                    // beam with different end elevations follows that slope. Sz
                                    // and Ez are the bar's own offsets within the section.
                                    pipeGLX.Start = new Point3D(pf.X, pf.Y, sz + pipeGLX.Sz);
                                    pipeGLX.End = new Point3D(pf2.X, pf2.Y, ez + pipeGLX.Ez);
                                    // Shaded mode takes GetVbo data, which the quad loops below
                                    // show carries normals; otherwise plain vertices are used. Cap
                                    // geometry is added only when at least one end of the pipe is
                                    // closed.
                                    if (m_Shading)
                                    {
                                        list2.AddRange(pipeGLX.GetVbo());
                                        if (pipeGLX.CloseStart || pipeGLX.CloseEnd)
                                            list3.AddRange(pipeGLX.GetEndVbo());
                                    }
                                    else
                                    {
                                        list2.AddRange(pipeGLX.GetVertices());
                                        if (pipeGLX.CloseStart || pipeGLX.CloseEnd)
                                            list3.AddRange(pipeGLX.GetEndVertices());
                                    }
                                }
                                else
                                {
                                    // A bend's centre is moved the same way as the pipe ends. It
                                    // gets the same angle added to its own RotateZ so the bend
                                    // plane turns with the bar. Its height uses sz only.
                                    PointF pf3 = new PointF(taurusGLX.Cx, taurusGLX.Cy);
                                    float rotateZ = 0f;
                                    if (RotateZ != 0f)
                                    {
                                        pf3 = ThreeD.Rotate2D(pf3, PointF.Empty, RotateZ);
                                        rotateZ = RotateZ;
                                    }
                                    pf3 = new PointF(pf3.X + lineObject.Bottom.X, pf3.Y + lineObject.Bottom.Y);

                                    taurusGLX.Center = new Point3D(pf3.X, pf3.Y, sz + taurusGLX.Cz);
                                    taurusGLX.RotateZ += rotateZ;
                                    if (m_Shading) list2.AddRange(taurusGLX.GetVbo());
                                    else list2.AddRange(taurusGLX.GetVertices());
                                }
                            }
                            // Each main bar gets two buffers with the same colour and DistPoint:
                            // quads for the body and triangles for the caps. The triangles buffer
                            // is made even when list3 is empty. GL.GenBuffer is reached only in
                            // this 3D branch.
                            int name = GL.GenBuffer();
                            BufferGLX bufferGLX = new BufferGLX("BeamBar", name, PrimitiveType.Quads, list2.ToArray(), color);
                            bufferGLX.DistPoint = center;
                            barBeam.Add(bufferGLX);

                            name = GL.GenBuffer();
                            bufferGLX = new BufferGLX("BeamBar", name, PrimitiveType.Triangles, list3.ToArray(), color);
                            bufferGLX.DistPoint = center;
                            barBeam.Add(bufferGLX);
                        }
                        else
                        {
                            // Schedule mode. The bar's identity comes from its first segment.
                            string tag = line3D[j][0].Tag;
                            string info = line3D[j][0].Info1;
                            string info2 = line3D[j][0].Info2;
                            float barLength = GetBarLength(line3D[j], false);
                            // The rounded length is both the length recorded on the row and the
                            // value compared in the match below.
                            barLength = CeilingValue(barLength, -1);

                            Rebar rb = new Rebar(info, info2, barLength, 1);
                            rb.Member = "梁";
                            rb.Parts = tag;
                            rb.Floor = floor;
                            rb.Code = secBeam.Name;
                            rb.Location = location;
                            // The section name, bar and strength are not in the match. A hit keeps
                            // the first row's Code and raises its count by one, because each entry
                            // of line3D is a single bar.
                            Rebar rebar2 = list.Find((Rebar r) => r.Floor == floor && r.Parts == tag && r.Location == location && r.Length == barLength);
                            if (rebar2 != null) rebar2.N++;
                            else list.Add(rb);
                        }

                    }

                    // list4 collects the quad data of every tie on this beam. list8 collects every
                    // tie's cap triangles, appended directly across all ties.
                    List<float> list4 = new List<float>();
                    List<float> list8 = new List<float>();
                    // The "START" settings are used along the whole length. The bar, diameter,
                    // bend radius, colour and pitch read here are also reused for the core bars.
                    Rebar stirrupBar = secBeam.GetStirrupBar("START");
                    string bar = stirrupBar.Bar;
                    string strength = stirrupBar.Strength;
                    float barDiameter = GetBarDiameter(bar);
                    float barBendR = GetBarBendR(bar, strength);
                    float stirrupPitch = secBeam.GetStirrupPitch("START");
                    // The high-strength flag affects only the colour passed to GetBarColor.
                    bool tieS = IsHighStrengthBar(strength);
                    Color barColor = GetBarColor(bar, tieS);
                    // Section outline points: X runs across the beam from Bottom.X, and Y is
                    // height added to sz.
                    PointF[] stirrupBarPoints = secBeam.GetStirrupBarPoints("START");
                    Point3D[] vs = new Point3D[stirrupBarPoints.Length];
                    // This local line starts at Bottom and runs the beam's length along +Y. Tie
                    // positions are measured on it and the finished vertices are then rotated onto
                    // the real line.
                    LineObject lineObject2 = new LineObject(lineObject.Bottom, new PointF(lineObject.Bottom.X, lineObject.Bottom.Y + length));
                    int count2 = 0;
                    // num5 is the offset of the first tie from Bottom. It defaults to 50 unless
                    // the line's Info holds "StirrupStart".
                    float num5 = 50f;
                    if (lineObject.Info.ContainsKey("StirrupStart")) num5 = Convert.ToSingle(lineObject.Info["StirrupStart"]);
                    float num6 = lineObject2.Bottom.Y + num5;
                    // num7 is where ties stop: Bottom.Y plus the section's bar end point, clamped
                    // to the local line's Top.Y. The core and spacing loops use the same limit.
                    float num7 = lineObject2.Bottom.Y + secBeam.GetBarEndPoint(lineObject);
                    if (num7 > lineObject2.Top.Y) num7 = lineObject2.Top.Y;
                    // Ties sit at num6, num6 + pitch, and so on, while below num7. For example, an
                    // offset of 50, an end of 3000 and a pitch of 200 place ties at 50, 250, ...,
                    // 2850, which is 15 ties.
                    while (num6 < num7)
                    {
                        // A zero pitch would never advance num6, so the loop stops at once. count2
                        // then stays 0.
                        if (stirrupPitch == 0f) break;
                        for (int m = 0; m < vs.Length; m++)
                        {
                            // Each tie is placed at the current local Y. Its height uses sz only,
                            // so ties follow the start elevation rather than ez.
                            vs[m] = new Point3D(lineObject.Bottom.X + stirrupBarPoints[m].X, num6, sz + stirrupBarPoints[m].Y);
                        }

                        // The vs array is refilled in place for each tie position before a new
                        // StirrupGLX is made from it.
                        StirrupGLX stirrupGLX = new StirrupGLX(vs, barDiameter, barBendR, barColor, 6f , "O型", "右上");
                        List<float> vertices = stirrupGLX.GetVertices(false);
                        List<float> endVertices = stirrupGLX.GetEndVertices(false);
                        List<float> list7 = new List<float>();
                        // Vertex data is flat x,y,z triples. Only x and y are rotated about
                        // Bottom; z is unchanged. The cap list is rotated the same way.
                        if (RotateZ != 0f)
                        {
                            for (int c2 = 0; c2 < vertices.Count; c2 += 3)
                            {
                                PointF pf2 = ThreeD.Rotate2D(new PointF(vertices[c2], vertices[c2 + 1]),
                                    lineObject.Bottom, RotateZ);
                                vertices[c2] = pf2.X;
                                vertices[c2 + 1] = pf2.Y;
                            }
                            for (int c2 = 0; c2 < endVertices.Count; c2 += 3)
                            {
                                PointF pf2 = ThreeD.Rotate2D(new PointF(endVertices[c2], endVertices[c2 + 1]),
                                    lineObject.Bottom, RotateZ);
                                endVertices[c2] = pf2.X;
                                endVertices[c2 + 1] = pf2.Y;
                            }
                        }

                        if (m_Shading)
                        {
                            // Every 12 floats form one quad of 4 vertices. One normal comes from
                            // the cross product of edges v1-v0 and v2-v0, so vertex winding sets
                            // which way it faces. Each vertex is written as 6 floats: position,
                            // then that face normal.
                            for (int n = 0; n < vertices.Count; n += 12)
                            {
                                float[] x = new float[4];
                                float[] y = new float[4];
                                float[] z = new float[4];
                                x[0] = vertices[n];
                                y[0] = vertices[n + 1];
                                z[0] = vertices[n + 2];
                                x[1] = vertices[n + 3];
                                y[1] = vertices[n + 4];
                                z[1] = vertices[n + 5];
                                x[2] = vertices[n + 6];
                                y[2] = vertices[n + 7];
                                z[2] = vertices[n + 8];
                                x[3] = vertices[n + 9];
                                y[3] = vertices[n + 10];
                                z[3] = vertices[n + 11];
                                OpenTK.Vector3 vector = new OpenTK.Vector3(x[1] - x[0], y[1] - y[0], z[1] - z[0]);
                                OpenTK.Vector3 vector2 = new OpenTK.Vector3(x[2] - x[0], y[2] - y[0], z[2] - z[0]);
                                OpenTK.Vector3 vector3 = OpenTK.Vector3.Cross(vector, vector2);
                                vector3.Normalize();
                                for (int num8 = 0; num8 < 4; num8++)
                                {
                                    list7.Add(x[num8]);
                                    list7.Add(y[num8]);
                                    list7.Add(z[num8]);
                                    list7.Add(vector3.X);
                                    list7.Add(vector3.Y);
                                    list7.Add(vector3.Z);
                                }
                            }
                            // Every 9 floats form one cap triangle. It gets its own flat normal,
                            // and the data goes straight into list8 in the same 6-float layout.
                            for (int n2 = 0; n2 < endVertices.Count; n2 += 9)
                            {
                                float[] x = new float[3];
                                float[] y = new float[3];
                                float[] z = new float[3];
                                x[0] = endVertices[n2];
                                y[0] = endVertices[n2 + 1];
                                z[0] = endVertices[n2 + 2];
                                x[1] = endVertices[n2 + 3];
                                y[1] = endVertices[n2 + 4];
                                z[1] = endVertices[n2 + 5];
                                x[2] = endVertices[n2 + 6];
                                y[2] = endVertices[n2 + 7];
                                z[2] = endVertices[n2 + 8];
                                OpenTK.Vector3 vector = new OpenTK.Vector3(x[1] - x[0], y[1] - y[0], z[1] - z[0]);
                                OpenTK.Vector3 vector2 = new OpenTK.Vector3(x[2] - x[0], y[2] - y[0], z[2] - z[0]);
                                OpenTK.Vector3 vector3 = OpenTK.Vector3.Cross(vector, vector2);
                                vector3.Normalize();
                                for (int num8 = 0; num8 < 3; num8++)
                                {
                                    list8.Add(x[num8]);
                                    list8.Add(y[num8]);
                                    list8.Add(z[num8]);
                                    list8.Add(vector3.X);
                                    list8.Add(vector3.Y);
                                    list8.Add(vector3.Z);
                                }
                            }
                            // Only the quad data goes through list7. The caps were already added
                            // to list8.
                            list4.AddRange(list7);
                        }
                        else
                        {
                            // Without shading, only body vertices are kept. Caps are not
                            // collected, so list8 stays empty and the triangles buffer below has
                            // no data.
                            list4.AddRange(vertices);
                        }
                        // The tie count runs in both modes. In schedule mode it is the quantity on
                        // the stirrup row.
                        count2++;
                        num6 += stirrupPitch;
                    }
                    // All ties of the beam share one quads buffer in the stirrup colour, and
                    // their end caps one triangles buffer.
                    if (is3D)
                    {
                        // One quads buffer and one triangles buffer hold all ties of the beam,
                        // tagged "BeamStirrupBar".
                        int name = GL.GenBuffer();
                        BufferGLX bufferGLX = new BufferGLX("BeamStirrupBar", name, PrimitiveType.Quads, list4.ToArray(), barColor);
                        bufferGLX.DistPoint = center;
                        barBeam.Add(bufferGLX);
                        name = GL.GenBuffer();
                        bufferGLX = new BufferGLX("BeamStirrupBar", name, PrimitiveType.Triangles, list8.ToArray(), barColor);
                        bufferGLX.DistPoint = center;
                        barBeam.Add(bufferGLX);
                    }
                    else
                    {
                        // One row per beam, with the tie count as its quantity. The length comes
                        // from the section's "START" stirrup.
                        float stirrupLength = secBeam.GetStirrupLength("START");
                        Rebar rb = new Rebar(bar, strength, stirrupLength, count2);
                        rb.Member = "梁";
                        rb.Parts = "肋筋";
                        rb.Floor = secBeam.Floor;
                        rb.Code = secBeam.Name;
                        rb.Location = location;
                        // Same match key as the main bars, with the fixed parts label. A hit adds
                        // this beam's whole tie count.
                        Rebar rebar2 = list.Find((Rebar r) => r.Floor == floor && r.Parts == "肋筋" && r.Location == location && r.Length == stirrupLength);
                        if (rebar2 != null) rebar2.N += rb.N;
                        else list.Add(rb);
                    }


                    // Core bars are drawn or counted only when the section reports more than zero
                    // at "START".
                    int num9 = secBeam.GetNofCoreBar("START");
                    if (num9 > 0)
                    {
                        string coreShape = secBeam.GetCoreShape("START");
                        List<float> list5 = new List<float>();
                        List<float> list10 = new List<float>();
                        // Each entry holds the two section-space end points of one core bar. Only
                        // indices 0 and 1 are read.
                        List<PointF[]> corePoints = secBeam.GetCorePoints("START");
                        int count3 = 0;
                        // Core bars start one stirrup diameter past the first tie and keep the
                        // stirrup pitch and end. With an offset of 50 and a 10 diameter, they
                        // start at 60.
                        num6 = lineObject2.Bottom.Y + num5 + barDiameter;
                        while (num6 < num7)
                        {
                            if (stirrupPitch == 0f) break;
                            // One core bar is built for each point pair at every position.
                            for (int num10 = 0; num10 < corePoints.Count; num10++)
                            {
                                Point3D[] pd = new Point3D[2];
                                pd[0] = new Point3D(lineObject.Bottom.X + corePoints[num10][0].X, num6,
                                    sz + corePoints[num10][0].Y);
                                pd[1] = new Point3D(lineObject.Bottom.X + corePoints[num10][1].X, num6,
                                    sz + corePoints[num10][1].Y);

                                // Core bars reuse the stirrup's diameter, bend radius and colour.
                                BeamCoreGLX beamCoreGLX = new BeamCoreGLX(coreShape, pd, barDiameter, barBendR, barColor);
                                List<float> vertices2 = beamCoreGLX.GetVertices(false);
                                List<float> endVertices2 = beamCoreGLX.GetEndVertices(false);
                                List<float> list9 = new List<float>();
                                if (RotateZ != 0f)
                                {
                                    // Each core bar is rotated onto the real line about Bottom,
                                    // just like the ties.
                                    for (int c2 = 0; c2 < vertices2.Count; c2 += 3)
                                    {
                                        PointF pf2 = ThreeD.Rotate2D(new PointF(vertices2[c2], vertices2[c2 + 1]),
                                            lineObject.Bottom, RotateZ);
                                        vertices2[c2] = pf2.X;
                                        vertices2[c2 + 1] = pf2.Y;
                                    }
                                    for (int c2 = 0; c2 < endVertices2.Count; c2 += 3)
                                    {
                                        PointF pf2 = ThreeD.Rotate2D(new PointF(endVertices2[c2], endVertices2[c2 + 1]),
                                            lineObject.Bottom, RotateZ);
                                        endVertices2[c2] = pf2.X;
                                        endVertices2[c2 + 1] = pf2.Y;
                                    }
                                }

                                // Same flat-normal layout as the ties: 12-float quads into list9,
                                // then list5, and 9-float cap triangles straight into list10.
                                if (m_Shading)
                                {
                                    for (int n3 = 0; n3 < vertices2.Count; n3 += 12)
                                    {
                                        float[] x = new float[4];
                                        float[] y = new float[4];
                                        float[] z = new float[4];
                                        x[0] = vertices2[n3];
                                        y[0] = vertices2[n3 + 1];
                                        z[0] = vertices2[n3 + 2];
                                        x[1] = vertices2[n3 + 3];
                                        y[1] = vertices2[n3 + 4];
                                        z[1] = vertices2[n3 + 5];
                                        x[2] = vertices2[n3 + 6];
                                        y[2] = vertices2[n3 + 7];
                                        z[2] = vertices2[n3 + 8];
                                        x[3] = vertices2[n3 + 9];
                                        y[3] = vertices2[n3 + 10];
                                        z[3] = vertices2[n3 + 11];
                                        OpenTK.Vector3 vector = new OpenTK.Vector3(x[1] - x[0], y[1] - y[0], z[1] - z[0]);
                                        OpenTK.Vector3 vector2 = new OpenTK.Vector3(x[2] - x[0], y[2] - y[0], z[2] - z[0]);
                                        OpenTK.Vector3 vector3 = OpenTK.Vector3.Cross(vector, vector2);
                                        vector3.Normalize();
                                        for (int num8 = 0; num8 < 4; num8++)
                                        {
                                            list9.Add(x[num8]);
                                            list9.Add(y[num8]);
                                            list9.Add(z[num8]);
                                            list9.Add(vector3.X);
                                            list9.Add(vector3.Y);
                                            list9.Add(vector3.Z);
                                        }
                                    }
                                    for (int n4 = 0; n4 < endVertices2.Count; n4 += 9)
                                    {
                                        float[] x = new float[3];
                                        float[] y = new float[3];
                                        float[] z = new float[3];
                                        x[0] = endVertices2[n4];
                                        y[0] = endVertices2[n4 + 1];
                                        z[0] = endVertices2[n4 + 2];
                                        x[1] = endVertices2[n4 + 3];
                                        y[1] = endVertices2[n4 + 4];
                                        z[1] = endVertices2[n4 + 5];
                                        x[2] = endVertices2[n4 + 6];
                                        y[2] = endVertices2[n4 + 7];
                                        z[2] = endVertices2[n4 + 8];
                                        OpenTK.Vector3 vector = new OpenTK.Vector3(x[1] - x[0], y[1] - y[0], z[1] - z[0]);
                                        OpenTK.Vector3 vector2 = new OpenTK.Vector3(x[2] - x[0], y[2] - y[0], z[2] - z[0]);
                                        OpenTK.Vector3 vector3 = OpenTK.Vector3.Cross(vector, vector2);
                                        vector3.Normalize();
                                        for (int num8 = 0; num8 < 3; num8++)
                                        {
                                            list10.Add(x[num8]);
                                            list10.Add(y[num8]);
                                            list10.Add(z[num8]);
                                            list10.Add(vector3.X);
                                            list10.Add(vector3.Y);
                                            list10.Add(vector3.Z);
                                        }
                                    }
                                    list5.AddRange(list9);
                                }
                                else
                                {
                                    list5.AddRange(vertices2);
                                }
                            }
                            // count3 counts positions, not bars. The bar total is formed below.
                            count3++;
                            num6 += stirrupPitch;
                        }
                        if (is3D)
                        {
                            // One quads buffer and one triangles buffer hold all core bars of the
                            // beam, tagged "BeamCoreBar".
                            int name = GL.GenBuffer();
                            BufferGLX bufferGLX = new BufferGLX("BeamCoreBar", name, PrimitiveType.Quads, list5.ToArray(), barColor);
                            bufferGLX.DistPoint = center;
                            barBeam.Add(bufferGLX);
                            name = GL.GenBuffer();
                            bufferGLX = new BufferGLX("BeamCoreBar", name, PrimitiveType.Triangles, list10.ToArray(), barColor);
                            bufferGLX.DistPoint = center;
                            barBeam.Add(bufferGLX);
                        }
                        else
                        {
                            // The core-bar length comes from the section's "START" settings.
                            float coreLength = secBeam.GetCoreLength("START");
                            // Quantity is positions times pairs. For example, 15 positions with 2
                            // pairs gives 30 bars.
                            Rebar rb = new Rebar(bar, strength, coreLength, count3 * corePoints.Count);
                            rb.Member = "梁";
                            rb.Parts = "中子筋";
                            rb.Floor = secBeam.Floor;
                            rb.Code = secBeam.Name;
                            rb.Location = location;
                            // On a match, the whole quantity is added to the existing row.
                            Rebar rebar2 = list.Find((Rebar r) => r.Floor == floor && r.Parts == "中子筋" && r.Location == location && r.Length == coreLength);
                            if (rebar2 != null) rebar2.N += rb.N;
                            else list.Add(rb);
                        }

                    }

                    // Spacing bars are drawn or counted only when the section reports more than
                    // zero at "START". They have their own bar, shape, pitch and points.
                    int num11 = secBeam.GetNofSpacingBar("START");
                    if (num11 > 0)
                    {
                        Rebar spacingBar = secBeam.GetSpacingBar("START");
                        string bar2 = spacingBar.Bar;
                        string strength2 = spacingBar.Strength;
                        string spacingShape = secBeam.GetSpacingShape("START");
                        float spacingPitch = secBeam.GetSpacingPitch("START");
                        float barDiameter2 = GetBarDiameter(bar2);
                        float barBendR2 = GetBarBendR(bar2, strength2);
                        // The colour here is looked up without the high-strength flag that the
                        // stirrup colour uses.
                        Color barColor2 = GetBarColor(bar2);
                        List<float> list6 = new List<float>();
                        List<float> list12 = new List<float>();
                        List<PointF[]> spacingPoints = secBeam.GetSpacingPoints("START");
                        int count4 = 0;
                        // Spacing bars start one stirrup diameter (not their own) before the first
                        // tie. An offset of 50 with a 10 diameter gives 40.
                        num6 = lineObject2.Bottom.Y + num5 - barDiameter;
                        while (num6 < num7)
                        {
                            // A zero spacing pitch stops the loop at once, which leaves count4 at
                            // 0.
                            if (spacingPitch == 0f) break;
                            for (int num12 = 0; num12 < spacingPoints.Count; num12++)
                            {
                                Point3D[] pd = new Point3D[2];
                                pd[0] = new Point3D(lineObject.Bottom.X + spacingPoints[num12][0].X, num6,
                                    sz + spacingPoints[num12][0].Y);
                                pd[1] = new Point3D(lineObject.Bottom.X + spacingPoints[num12][1].X, num6,
                                    sz + spacingPoints[num12][1].Y);

                                // One spacing bar is built per point pair at each position, with
                                // its own diameter and bend radius.
                                BeamSpacingGLX beamSpacingGLX = new BeamSpacingGLX(spacingShape, pd, barDiameter2, barBendR2, barColor2);
                                List<float> vertices3 = beamSpacingGLX.GetVertices(false);
                                List<float> endVertices3 = beamSpacingGLX.GetEndVertices(false);
                                List<float> list11 = new List<float>();
                                // Spacing bars are rotated onto the real line about Bottom, just
                                // like the ties and core bars.
                                if (RotateZ != 0f)
                                {
                                    for (int c2 = 0; c2 < vertices3.Count; c2 += 3)
                                    {
                                        PointF pf2 = ThreeD.Rotate2D(new PointF(vertices3[c2], vertices3[c2 + 1]),
                                            lineObject.Bottom, RotateZ);
                                        vertices3[c2] = pf2.X;
                                        vertices3[c2 + 1] = pf2.Y;
                                    }
                                    for (int c2 = 0; c2 < endVertices3.Count; c2 += 3)
                                    {
                                        PointF pf2 = ThreeD.Rotate2D(new PointF(endVertices3[c2], endVertices3[c2 + 1]),
                                            lineObject.Bottom, RotateZ);
                                        endVertices3[c2] = pf2.X;
                                        endVertices3[c2 + 1] = pf2.Y;
                                    }
                                }

                                // Same flat-normal layout as the ties: quads go through list11
                                // into list6, and cap triangles go straight into list12.
                                if (m_Shading)
                                {
                                    for (int n5 = 0; n5 < vertices3.Count; n5 += 12)
                                    {
                                        float[] x = new float[4];
                                        float[] y = new float[4];
                                        float[] z = new float[4];
                                        x[0] = vertices3[n5];
                                        y[0] = vertices3[n5 + 1];
                                        z[0] = vertices3[n5 + 2];
                                        x[1] = vertices3[n5 + 3];
                                        y[1] = vertices3[n5 + 4];
                                        z[1] = vertices3[n5 + 5];
                                        x[2] = vertices3[n5 + 6];
                                        y[2] = vertices3[n5 + 7];
                                        z[2] = vertices3[n5 + 8];
                                        x[3] = vertices3[n5 + 9];
                                        y[3] = vertices3[n5 + 10];
                                        z[3] = vertices3[n5 + 11];
                                        OpenTK.Vector3 vector = new OpenTK.Vector3(x[1] - x[0], y[1] - y[0], z[1] - z[0]);
                                        OpenTK.Vector3 vector2 = new OpenTK.Vector3(x[2] - x[0], y[2] - y[0], z[2] - z[0]);
                                        OpenTK.Vector3 vector3 = OpenTK.Vector3.Cross(vector, vector2);
                                        vector3.Normalize();
                                        for (int num8 = 0; num8 < 4; num8++)
                                        {
                                            list11.Add(x[num8]);
                                            list11.Add(y[num8]);
                                            list11.Add(z[num8]);
                                            list11.Add(vector3.X);
                                            list11.Add(vector3.Y);
                                            list11.Add(vector3.Z);
                                        }
                                    }
                                    for (int n6 = 0; n6 < endVertices3.Count; n6 += 9)
                                    {
                                        float[] x = new float[3];
                                        float[] y = new float[3];
                                        float[] z = new float[3];
                                        x[0] = endVertices3[n6];
                                        y[0] = endVertices3[n6 + 1];
                                        z[0] = endVertices3[n6 + 2];
                                        x[1] = endVertices3[n6 + 3];
                                        y[1] = endVertices3[n6 + 4];
                                        z[1] = endVertices3[n6 + 5];
                                        x[2] = endVertices3[n6 + 6];
                                        y[2] = endVertices3[n6 + 7];
                                        z[2] = endVertices3[n6 + 8];
                                        OpenTK.Vector3 vector = new OpenTK.Vector3(x[1] - x[0], y[1] - y[0], z[1] - z[0]);
                                        OpenTK.Vector3 vector2 = new OpenTK.Vector3(x[2] - x[0], y[2] - y[0], z[2] - z[0]);
                                        OpenTK.Vector3 vector3 = OpenTK.Vector3.Cross(vector, vector2);
                                        vector3.Normalize();
                                        for (int num8 = 0; num8 < 3; num8++)
                                        {
                                            list12.Add(x[num8]);
                                            list12.Add(y[num8]);
                                            list12.Add(z[num8]);
                                            list12.Add(vector3.X);
                                            list12.Add(vector3.Y);
                                            list12.Add(vector3.Z);
                                        }
                                    }
                                    list6.AddRange(list11);
                                }
                                else
                                {
                                    list6.AddRange(vertices3);
                                }
                            }
                            // count4 counts positions along the beam. It advances by the spacing
                            // pitch, not the stirrup pitch.
                            count4++;
                            num6 += spacingPitch;
                        }
                        if (is3D)
                        {
                            // One quads buffer and one triangles buffer hold all spacing bars of
                            // the beam, tagged "BeamSpacingBar".
                            int name = GL.GenBuffer();
                            BufferGLX bufferGLX = new BufferGLX("BeamSpacingBar", name, PrimitiveType.Quads, list6.ToArray(), barColor2);
                            bufferGLX.DistPoint = center;
                            barBeam.Add(bufferGLX);
                            name = GL.GenBuffer();
                            bufferGLX = new BufferGLX("BeamSpacingBar", name, PrimitiveType.Triangles, list12.ToArray(), barColor2);
                            bufferGLX.DistPoint = center;
                            barBeam.Add(bufferGLX);
                        }
                        else
                        {
                            float spacingLength = secBeam.GetSpacingLength("START");
                            // Quantity is positions times point pairs, with the spacing bar's own
                            // bar and strength on the row.
                            Rebar rb = new Rebar(bar2, strength2, spacingLength, count4 * spacingPoints.Count);
                            rb.Member = "梁";
                            rb.Parts = "巾止筋";
                            rb.Floor = secBeam.Floor;
                            rb.Code = secBeam.Name;
                            rb.Location = location;
                            // On a match, the whole quantity is added to the existing row.
                            Rebar rebar2 = list.Find((Rebar r) => r.Floor == floor && r.Parts == "巾止筋" && r.Location == location && r.Length == spacingLength);
                            if (rebar2 != null) rebar2.N += rb.N;
                            else list.Add(rb);
                        }
                    }



                }
                // Rows are added only in schedule mode, so in 3D mode this list is empty.
                return list;
            }
            catch (Exception ex)
            {
                // Any failure becomes an ApplicationException carrying only the message plus the
                // class name and method tag. The original exception type and stack trace are not
                // passed on.
                throw new ApplicationException(ex.Message + "(" + m_ClassName + ".SetBeamBar)");
            }
        }
        #endregion
    }
}
