using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using RCD;
using SYRALIO;
using Xunit;

namespace RCD.Tests
{
    /// <summary>
    /// The 3D geometry the bar schedule and the 3D view rest on (Point3D, Line3D, ThreeD through
    /// PipeGLX and the sections' 3D bars), the ST-Bridge converters (CopyStb) and the ST-Bridge
    /// import (Rcd.ImportStb) of GeometryStbTests.stb.
    /// </summary>
    public class GeometryStbTests
    {
        static string StbFile([CallerFilePath] string source = "")
        {
            return Path.Combine(Path.GetDirectoryName(source), "GeometryStbTests.stb");
        }

        static Rcd Import(out DrawingPanel dp)
        {
            Rcd rcd = new Rcd();
            dp = new DrawingPanel();
            Assert.True(rcd.ImportStb(dp, StbFile()));
            return rcd;
        }

        [Fact]
        public void ImportStb_BuildsFloorsGridLinesMembersAndSections()
        {
            DrawingPanel dp;
            Rcd rcd = Import(out dp);

            // 階: "1FL"/"2FL" から階の命名規則 FL を除く
            Assert.Equal(new[] { "1:0", "2:3500" }, rcd.FloorList.OrderBy(f => f.Level).Select(f => f.Name + ":" + f.Level).ToArray());
            Assert.All(rcd.FloorList, f => Assert.Equal("一般階", f.Kind));

            // 通り芯: X通りは縦線 x = 距離、Y通りは横線 y = 距離
            List<LineObject> grid = Enumerable.Range(0, dp.BaseLines.Count).Select(i => dp.BaseLines[i]).ToList();
            Assert.Equal(new[] { "X1", "X2", "Y1", "Y2" }, grid.Select(l => l.Name).OrderBy(n => n).ToArray());
            LineObject x2 = grid.First(l => l.Name == "X2");
            Assert.True(x2.IsVertical && x2.Sx == 6000 && x2.Bottom.Y < 0 && x2.Top.Y > 5000);
            Assert.True(grid.First(l => l.Name == "Y2").IsHorizontal && grid.First(l => l.Name == "Y2").Sy == 5000);

            // 柱: 1階に4本、節点の位置と高さ、断面
            List<PointObject> columns = Enumerable.Range(0, dp.Points.Count).Select(i => dp.Points[i]).Where(p => p.Layer == "Column_1").ToList();
            Assert.Equal(4, columns.Count);
            PointObject c = columns.First(p => p.X == 6000 && p.Y == 5000);
            Assert.Equal("1", c.Info["Floor"].ToString());
            Assert.Equal("C1", c.Info["Code"].ToString());
            Assert.Equal(0f, Convert.ToSingle(c.Info["SZ"]));
            Assert.Equal(3500f, Convert.ToSingle(c.Info["EZ"]));
            Assert.Equal(new SizeF(600, 600), c.Size);
            SecColumn sc = rcd.GetSecColumn(c);
            Assert.Equal("1", sc.Floor);
            Assert.Equal("主柱", sc.Kind);
            Assert.Equal("D22", sc.Bar.MainBar.Bar);
            Assert.Equal(4, sc.Bar.NofMainX1);
            Assert.Equal(100f, sc.Bar.BandPitch);

            // 梁: 2階に3本
            List<LineObject> lines = Enumerable.Range(0, dp.Lines.Count).Select(i => dp.Lines[i]).ToList();
            List<LineObject> beams = lines.Where(l => l.Layer == "Beam_2").ToList();
            Assert.Equal(new[] { 5000f, 6000f, 6000f }, beams.Select(b => b.GetLength()).OrderBy(n => n).ToArray());
            SecBeam sb = rcd.GetSecBeam(beams[0]);
            Assert.Equal("G1", sb.Name);
            Assert.Equal("大梁", sb.Kind);
            Assert.Equal(new SizeF(400, 700), sb.GetSize("START"));
            Assert.Equal(4, sb.Bar.NofMainTop1);

            // 壁: 1階の Y1 通り、下端 0、上端 3500、開口1つ
            LineObject wall = lines.Single(l => l.Layer == "Wall_1");
            Assert.Equal(new PointF(0, 0), wall.Start);
            Assert.Equal(new PointF(6000, 0), wall.End);
            Assert.Equal(3500f, Convert.ToSingle(wall.Info["Z3"]));
            Assert.Equal(6000f, Convert.ToSingle(wall.Info["X2"]));
            Assert.Equal("2000,1500,900,1200,0", wall.Opens.Single().Tag.Split('|')[1]);
            SecWall sw = rcd.GetSecWall(wall);
            Assert.Equal(180f, sw.t);
            Assert.Equal("D13", sw.Bar.BarH.Bar);

            // スラブと基礎
            List<PolygonObject> polygons = Enumerable.Range(0, dp.Polygons.Count).Select(i => dp.Polygons[i]).ToList();
            PolygonObject slab = polygons.Single(p => p.Layer == "Slab_2");
            Assert.Equal(150f, rcd.GetSecSlab(slab).t);
            Assert.Equal(6000f * 5000f, slab.GetArea());
            PolygonObject footing = polygons.Single(p => p.Layer == "Footing");
            SecFooting sf = rcd.GetSecFooting(footing);
            Assert.Equal("矩形", sf.Shape);
            Assert.Equal(2000f, sf.Size.Dx);
            Assert.Equal("D19", sf.Bar.BottomBarX.Bar);
            Assert.Equal(-1500f, Convert.ToSingle(footing.Info["BottomLevel"]));
            Assert.Equal(-1000f, footing.Points.Min(p => p.X));
            Assert.Equal(1000f, footing.Points.Max(p => p.Y));
        }

        /// <summary>
        /// The 3D bars of a beam come from its section in beam-local coordinates (along +Y) and are
        /// turned onto the beam (here along X) and raised to its level; the schedule takes their
        /// lengths. Built on a GL context (Mesa under Xvfb), as the 3D view builds them.
        /// </summary>
        [Fact]
        public void BeamBars3D_FollowTheBeamAndTheScheduleTakesTheirLengths()
        {
            DrawingPanel dp;
            Rcd rcd = Import(out dp);

            // 上端筋4本・下端筋3本が梁の長さで、肋筋は長さ/ピッチ150 の切り上げ本数
            List<Rebar> schedule = rcd.SetBeamBar(dp, null, false);
            Assert.Equal(new[] { "4x5000", "4x6000", "4x6000" }, schedule.Where(r => r.Parts == "上端筋").Select(r => r.N + "x" + r.Length).OrderBy(t => t).ToArray());
            Assert.Equal(new[] { "3x5000", "3x6000", "3x6000" }, schedule.Where(r => r.Parts == "下端筋").Select(r => r.N + "x" + r.Length).OrderBy(t => t).ToArray());
            Assert.Equal(new[] { 34, 40, 40 }, schedule.Where(r => r.Parts == "肋筋").Select(r => r.N).OrderBy(n => n).ToArray());

            using (Form form = new Form())
            {
                OpenTK.GLControl gl = new OpenTK.GLControl();
                gl.Dock = DockStyle.Fill;
                form.Controls.Add(gl);
                form.Show();
                Application.DoEvents();
                gl.MakeCurrent();

                List<BufferGLX> bars = new List<BufferGLX>();
                rcd.SetBeamBar(dp, bars, true);
                // the beams on Y2, (0, 5000)-(6000, 5000), and on X2, (6000, 0)-(6000, 5000): 400 wide,
                // 700 deep under 3500; top bars at 3500 - 68, bottom bars at 3500 - 632
                List<BufferGLX> y2 = bars.Where(b => b.Name == "BeamBar" && b.DistPoint.Equals(new Point3D(3000, 5000, 3500)) && b.Count > 0).ToList();
                List<BufferGLX> x2 = bars.Where(b => b.Name == "BeamBar" && b.DistPoint.Equals(new Point3D(6000, 2500, 3500)) && b.Count > 0).ToList();
                foreach (List<BufferGLX> beam in new[] { y2, x2 })
                {
                    Assert.Equal(7 * 2, beam.Count);
                    bool alongX = beam == y2;
                    foreach (BufferGLX b in beam)
                    {
                        Assert.Equal(0f, Min(b, alongX ? 0 : 1), 1);
                        Assert.Equal(alongX ? 6000f : 5000f, Max(b, alongX ? 0 : 1), 1);
                        Assert.True(Math.Abs(Centre(b, alongX ? 1 : 0) - (alongX ? 5000 : 6000)) < 200);
                        Assert.True(Min(b, 2) > 3500 - 700 && Max(b, 2) < 3500);
                    }
                    Assert.Equal(4, beam.Count(b => b.PrimitiveType == OpenTK.Graphics.OpenGL.PrimitiveType.Quads && Centre(b, 2) == 3432));
                    Assert.Equal(3, beam.Count(b => b.PrimitiveType == OpenTK.Graphics.OpenGL.PrimitiveType.Quads && Centre(b, 2) == 2868));
                }
                // the stirrups stay inside the cover (40): 400 x 700 less 2 x 40
                BufferGLX stirrups = bars.Single(b => b.Name == "BeamStirrupBar" && b.DistPoint.Equals(new Point3D(3000, 5000, 3500)) && b.PrimitiveType == OpenTK.Graphics.OpenGL.PrimitiveType.Quads);
                Assert.True(Min(stirrups, 1) >= 5000 - 160.5f && Max(stirrups, 1) <= 5000 + 160.5f);
                Assert.True(Min(stirrups, 2) >= 3500 - 660.5f && Max(stirrups, 2) <= 3500 - 39.5f);
                foreach (BufferGLX b in bars) b.Delete();

                // with core ties and spacers too: the shaded end caps of each kind of tie are
                // triangles of their own, not read as quads in the ties' quads buffer
                BarBeam g1 = rcd.SecBeams.Single().Bar;
                g1.NofStirrup = 3;
                g1.WebBar = new Rebar("D10", "SD295"); g1.NofWeb = 2;
                g1.SpacingBar = new Rebar("D10", "SD295"); g1.NofSpacing = 1; g1.SpacingPitch = 1000;
                bars.Clear();
                rcd.SetBeamBar(dp, bars, true);
                foreach (string name in new[] { "BeamStirrupBar", "BeamCoreBar", "BeamSpacingBar" })
                {
                    List<BufferGLX> ties = bars.Where(b => b.Name == name && b.DistPoint.Equals(new Point3D(3000, 5000, 3500))).ToList();
                    Assert.True(ties.Single(b => b.PrimitiveType == OpenTK.Graphics.OpenGL.PrimitiveType.Triangles).Count > 0, name);
                    Assert.True(WholeQuads(ties.Single(b => b.PrimitiveType == OpenTK.Graphics.OpenGL.PrimitiveType.Quads)), name);
                }
                foreach (BufferGLX b in bars) b.Delete();
                form.Close();
            }
        }

        /// <summary>
        /// A torus bend gives the same quads however often it is asked for, and 0 to 360 is a
        /// full ring (HoopGLX's spiral hoop).
        /// </summary>
        [Fact]
        public void TaurusGLX_GivesTheSameBendEachCallAndAFullRingFor0To360()
        {
            // 0-90 turned 90 about Z only: the quarter from 90 to 180 (x <= 0, y >= 0)
            TaurusGLX bend = new TaurusGLX(new Point3D(0, 0, 0), 100, 10, Color.Red, 0, 0, 90, 0, 90);
            List<float> first = bend.GetVertices();
            Assert.Equal(first, bend.GetVertices());
            List<float> vbo = bend.GetVbo();
            Assert.Equal(first, Enumerable.Range(0, vbo.Count / 6).SelectMany(i => vbo.Skip(i * 6).Take(3)).ToList());
            Assert.True(Enumerable.Range(0, first.Count / 3).All(i => first[i * 3] < 0.01f && first[i * 3 + 1] > -0.01f));

            List<float> ring = new TaurusGLX(new Point3D(0, 0, 0), 100, 10, Color.Red, 0, 0, 0, 0, 360, false, false, 18, 36).GetVertices();
            Assert.Equal(18 * 36 * 4 * 3, ring.Count);
            Assert.Equal(-105f, Enumerable.Range(0, ring.Count / 3).Min(i => ring[i * 3]), 1);
        }

        /// <summary>
        /// Each piece of an X-direction tie (hook, bend, run, bend, hook) starts where the one
        /// before it ends, whatever the shape of its two ends.
        /// </summary>
        [Fact]
        public void CoreXTie_PiecesJoinForEveryEndShape()
        {
            SecColumn c = new SecColumn();
            c.Shape = "矩形"; c.Size = new SizeF(600, 600); c.Kn = 40; c.Ke = 40; c.Ks = 40; c.Kw = 40; c.Interval = 25;
            c.Bar.MainBar = new Rebar("D22", "SD345"); c.Bar.NofMainX1 = 4; c.Bar.NofMainY1 = 4;
            c.Bar.BandBar = new Rebar("D13", "SD295"); c.Bar.NofBandX = 3; c.Bar.NofBandY = 2;
            foreach (string shape in new[] { "90,135", "90,180", "135,135", "135,180", "180,180" })
            {
                c.Bar.CoreShape = shape;
                List<object> tie = c.GetCoreXSingle(false, false)[0].Cast<object>().ToList();
                List<PointF[]> ends = tie.Select(Ends).ToList();
                Assert.Equal(5, ends.Count);
                for (int k = 1; k < ends.Count; k++)
                    Assert.True(ends[k - 1].Any(a => ends[k].Any(b => Math.Abs(a.X - b.X) < 0.5f && Math.Abs(a.Y - b.Y) < 0.5f)), shape + ": piece " + k);
                // the hooks turn back inside the tie, not out past its right bend
                float right = tie.OfType<ArcObject>().Max(a => a.Cx + a.Radius);
                Assert.True(tie.OfType<LineObject>().All(l => Math.Max(l.Start.X, l.End.X) < right + 0.5f), shape + ": right hook");
                // an arc across 0 degrees (270 to 45) counts the 135 degrees it is drawn over
                float drawn = tie.Sum(p => p is LineObject ? ((LineObject)p).GetLength()
                    : (float)(Math.PI * ((ArcObject)p).Radius * ((((ArcObject)p).EndAngle - ((ArcObject)p).StartAngle + 360) % 360) / 180));
                Assert.Equal(drawn, c.GetCoreLength(false, true), 1);
            }
        }

        static PointF[] Ends(object piece)
        {
            LineObject l = piece as LineObject;
            if (l != null) return new[] { l.Start, l.End };
            ArcObject a = (ArcObject)piece;
            return new[] { a.StartAngle, a.EndAngle }.Select(t => new PointF(a.Cx + a.Radius * (float)Math.Cos(t * Math.PI / 180), a.Cy + a.Radius * (float)Math.Sin(t * Math.PI / 180))).ToArray();
        }

        /// <summary>
        /// Each core tie and spacer of a position is a bar of the schedule, and a beam whose rows
        /// merge with another's (here without named grid lines every beam has one location) brings
        /// all its ties.
        /// </summary>
        [Fact]
        public void BeamSchedule_CountsEveryTieAndMergedRowsKeepThem()
        {
            DrawingPanel dp;
            Rcd rcd = Import(out dp);
            // 4-leg stirrups over 4 bars: two core ties a position; 4 web bars with 2 spacers a position
            BarBeam g1 = rcd.SecBeams.Single().Bar;
            g1.NofStirrup = 4; g1.NofMainBottom1 = 4;
            g1.WebBar = new Rebar("D10", "SD295"); g1.NofWeb = 4;
            g1.SpacingBar = new Rebar("D10", "SD295"); g1.NofSpacing = 2; g1.SpacingPitch = 1000;

            List<Rebar> apart = rcd.SetBeamBar(dp, null, false);
            // two a position at the 34, 40, 40 stirrup positions; spacers from the start every 1000
            Assert.Equal(new[] { 68, 80, 80 }, apart.Where(r => r.Parts == "中子筋").Select(r => r.N).OrderBy(n => n).ToArray());
            Assert.Equal(new[] { 12, 14, 14 }, apart.Where(r => r.Parts == "巾止筋").Select(r => r.N).OrderBy(n => n).ToArray());

            for (int i = 0; i < dp.BaseLines.Count; i++) dp.BaseLines[i].Name = string.Empty;
            List<Rebar> merged = rcd.SetBeamBar(dp, null, false);
            foreach (string parts in new[] { "肋筋", "中子筋", "巾止筋" })
                Assert.Equal(apart.Where(r => r.Parts == parts).Sum(r => r.N), merged.Single(r => r.Parts == parts).N);
        }

        static float[] Coordinates(BufferGLX b, int axis)
        {
            int stride = b.HasNormal ? 6 : 3;
            return Enumerable.Range(0, b.Data.Length / stride).Select(i => b.Data[i * stride + axis]).ToArray();
        }

        /// <summary>Whether every four vertices of b are four corners, as a quad's are; a fan of triangles read in fours repeats its centre.</summary>
        static bool WholeQuads(BufferGLX b)
        {
            float[] x = Coordinates(b, 0), y = Coordinates(b, 1), z = Coordinates(b, 2);
            return x.Length % 4 == 0 && Enumerable.Range(0, x.Length / 4).All(q =>
                Enumerable.Range(q * 4, 4).Select(i => x[i] + "," + y[i] + "," + z[i]).Distinct().Count() == 4);
        }

        static float Min(BufferGLX b, int axis) { return Coordinates(b, axis).Min(); }
        static float Max(BufferGLX b, int axis) { return Coordinates(b, axis).Max(); }
        static float Centre(BufferGLX b, int axis) { return (float)Math.Round((Min(b, axis) + Max(b, axis)) / 2); }

        /// <summary>
        /// The ST-Bridge kinds, corner and shape codes map to the program's (POST: 間柱, BEAM: 小梁,
        /// DIR_X: X, TAPER: ２種形状, STARTEND: ２種配筋), and a missing bar interval takes the default
        /// where a second row or a corner setting needs one.
        /// </summary>
        [Fact]
        public void CopyStb_MapsKindsShapesAndDefaultsTheInterval()
        {
            StbSecColumnRc c = new StbSecColumnRc(1, "C2");
            c.Floor = "3FL";
            c.Kind = "POST";
            c.Shape = "矩形";
            c.Dx = 500;
            c.Dy = 700;
            c.KindCorner = "DIR_X";
            c.IsSameBarArrangement = false;
            c.BaseBarArrangement = new StbSecBarArrangementColumn(new StbRebar("D25", "SD390"), new StbRebar("D13", "SD295"), 5, 4, 14, 100, 2, 2) { Shape = "矩形" };
            c.TopBarArrangement = new StbSecBarArrangementColumn(new StbRebar("D22", "SD345"), new StbRebar("D13", "SD295"), 4, 4, 12, 100, 2, 2) { Shape = "矩形" };
            SecColumn sc = new SecColumn();
            sc.CopyStb(c, "FL");
            Assert.Equal("3", sc.Floor);
            Assert.Equal("間柱", sc.Kind);
            Assert.Equal(new SizeF(500, 700), sc.Size);
            Assert.Equal("X", sc.KindCorner);
            Assert.Equal(Rcd.IntervalDefaultColumn, sc.Interval);
            Assert.False(sc.IsSameBarArrangement);
            Assert.Equal("D25", sc.BaseBar.MainBar.Bar);
            Assert.Equal(5, sc.BaseBar.NofMainX1);
            Assert.Equal("D22", sc.TopBar.MainBar.Bar);

            StbSecBeamRc b = new StbSecBeamRc(2, "B1");
            b.Floor = "2FL";
            b.Kind = "BEAM";
            b.SectionType = "TAPER";
            b.SizeStart = new StbSizeBeamRc(300, 600);
            b.SizeEnd = new StbSizeBeamRc(300, 500);
            b.BarArrangementType = "STARTEND";
            b.BarStart.MainBar = new StbRebar("D19", "SD345");
            b.BarStart.NofMainTop1 = 3;
            b.BarStart.NofMainTop2 = 2;
            b.BarEnd.MainBar = new StbRebar("D19", "SD345");
            b.BarEnd.NofMainTop1 = 3;
            SecBeam sb = new SecBeam();
            sb.CopyStb(b, "FL");
            Assert.Equal("2", sb.Floor);
            Assert.Equal("小梁", sb.Kind);
            Assert.Equal("２種形状＋２種配筋", sb.Section);
            Assert.Equal(new SizeF(300, 600), sb.SizeStart);
            Assert.Equal(new SizeF(300, 500), sb.SizeEnd);
            Assert.Equal(2, sb.BarStart.NofMainTop2);
            Assert.Equal(Rcd.IntervalDefaultBeam, sb.Interval);

            // 内外別 (InsideAndOutside) with one spec for the whole wall (pos2 ALL): ﾓﾁｱﾐ内外
            StbSecWallRc w = new StbSecWallRc(3, "W20");
            w.BarArrangementType = "InsideAndOutside";
            foreach (string pos in new[] { "VERTICAL_OUTSIDE", "VERTICAL_INSIDE", "HORIZONTAL_OUTSIDE", "HORIZONTAL_INSIDE" })
                w.BarArrangement.Add(new StbSecBarArrangementWall(pos, "ALL", new StbRebar(pos.EndsWith("INSIDE") ? "D10" : "D13", "SD295"), 200));
            SecWall sw = new SecWall();
            sw.CopyStb(w);
            Assert.Equal("ﾓﾁｱﾐ内外", sw.BarForm);
            Assert.Equal(new[] { "D13", "D10" }, new[] { sw.GetRebar(true, true).Bar, sw.GetRebar(false, false).Bar });
        }
    }
}
