/*
 * Builds a small job in code and checks the Rcd model without any form. It covers the section file
 * round trip, the bulk setters for column bars and concrete strength, and the floor list string.
 * NewJob creates two floors and one section of each of the five kinds, each with bars, and gives
 * them distinct ids. The tests then write, read, or bulk-change those sections and compare the
 * results with the values set here. The section file tests write to temporary files and delete
 * them in finally, so the files are removed even when an assertion fails.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using RCD;
using Xunit;

namespace RCD.Tests
{
    /// <summary>
    /// The building model as the jobs use it through Rcd: the section file (WriteSection /
    /// ReadSection), the bulk setters of the operations menu, and the floor list of the job info.
    /// </summary>
    public class ModelTests
    {
        static Rcd NewJob()
        {
            Rcd rcd = new Rcd();
            // Floor entries are separated by '|', and each entry is a name, a level and a second
            // name, separated by commas.
            rcd.SetFloorList("1F,0,1F|2F,3500,2F");

            SecColumn c = new SecColumn();
            c.Id = 1; c.Floor = "1F"; c.Name = "C1"; c.Shape = "矩形"; c.Size = new SizeF(600, 600); c.Fc = "Fc24";
            c.Kn = 40; c.Ke = 40; c.Ks = 40; c.Kw = 40; c.Interval = 25;
            c.Bar.MainBar = new Rebar("D22", "SD345"); c.Bar.NofMainX1 = 4; c.Bar.NofMainY1 = 4;
            c.Bar.BandBar = new Rebar("D13", "SD295"); c.Bar.NofBandX = 2; c.Bar.NofBandY = 2; c.Bar.BandPitch = 100;
            rcd.SecColumns.Add(c);

            SecBeam b = new SecBeam();
            b.Id = 2; b.Floor = "2F"; b.Name = "G1"; b.Section = "同一形状＋同一配筋"; b.SectionType = "同一形状"; b.BarType = "同一配筋";
            b.Size = new SizeF(400, 700); b.Fc = "Fc24"; b.Kt = 40; b.Kb = 40; b.Kl = 40; b.Kr = 40; b.Interval = 25;
            b.Bar.MainBar = new Rebar("D25", "SD390"); b.Bar.NofMainTop1 = 4; b.Bar.NofMainBottom1 = 3;
            b.Bar.StirrupBar = new Rebar("D13", "SD295"); b.Bar.NofStirrup = 2; b.Bar.StirrupPitch = 150;
            rcd.SecBeams.Add(b);

            SecWall w = new SecWall();
            w.Id = 3; w.Name = "W18"; w.t = 180; w.Fc = "Fc24"; w.Ko = 30; w.Ki = 30; w.BarForm = "ﾓﾁｱﾐ"; w.BarType = "ﾀﾞﾌﾞﾙ"; w.BarStrength = "SD295";
            w.Bar.BarV = new Rebar("D10", "SD295"); w.Bar.BarV.Pitch = 200;
            w.Bar.BarH = new Rebar("D13", "SD295"); w.Bar.BarH.Pitch = 250;
            rcd.SecWalls.Add(w);

            SecSlab s = new SecSlab();
            s.Id = 4; s.Name = "S15"; s.t = 150; s.Fc = "Fc24"; s.Ku = 30; s.Kl = 30; s.BarForm = "標準"; s.BarType = "ﾀﾞﾌﾞﾙ";
            // The three slab bar groups get the same bars and pitches, and then the centre group's
            // lower short-direction pitch is changed to 150. The groups therefore differ, and a
            // read-back that mixed up the groups would change the slab spec.
            foreach (BarSlab g in new BarSlab[] { s.BarEnd, s.BarCenter, s.BarEdge })
            {
                g.SUpper = new Rebar("D13", "SD295"); g.SUpper.Pitch = 200;
                g.SLower = new Rebar("D10", "SD295"); g.SLower.Pitch = 200;
                g.LUpper = new Rebar("D10", "SD295"); g.LUpper.Pitch = 250;
                g.LLower = new Rebar("D10", "SD295"); g.LLower.Pitch = 300;
            }
            s.BarCenter.SLower.Pitch = 150;
            rcd.SecSlabs.Add(s);

            SecFooting f = new SecFooting();
            f.Id = 5; f.Name = "F1"; f.Shape = "矩形"; f.Fc = "Fc24"; f.Kt = 70; f.Kb = 70; f.Ks = 70;
            f.Size.Dx = 2000; f.Size.Dy = 2000; f.Size.Depth = 800;
            f.Bar.BottomBarShapeX = "直線"; f.Bar.BottomBarX = new Rebar("D19", "SD345"); f.Bar.BottomBarX.N = 10;
            f.Bar.BottomBarShapeY = "直線"; f.Bar.BottomBarY = new Rebar("D19", "SD345"); f.Bar.BottomBarY.N = 10;
            f.Bar.TopBarShapeX = "Ｃ形"; f.Bar.TopBarX = new Rebar("D13", "SD295"); f.Bar.TopBarX.N = 8;
            f.Bar.TopBarHeightX = 600; f.Bar.TopBarHookLengthX = 300;
            rcd.SecFootings.Add(f);
            return rcd;
        }

        [Fact]
        public void SectionFile_RoundTripsEveryKindOfSection()
        {
            Rcd rcd = NewJob();
            string file1 = Path.GetTempFileName();
            string file2 = Path.GetTempFileName();
            try
            {
                rcd.WriteSection(file1);
                Rcd read = new Rcd();
                // The reader is given the same floor list before reading the section file.
                read.SetFloorList(rcd.FloorListString);
                read.ReadSection(file1);

                Assert.Equal(new[] { "C1" }, read.SecColumns.ConvertAll(x => x.Name));
                Assert.Equal(new[] { "G1" }, read.SecBeams.ConvertAll(x => x.Name));
                Assert.Equal(new[] { "W18" }, read.SecWalls.ConvertAll(x => x.Name));
                Assert.Equal(new[] { "S15" }, read.SecSlabs.ConvertAll(x => x.Name));
                Assert.Equal(new[] { "F1" }, read.SecFootings.ConvertAll(x => x.Name));
                Assert.Equal(rcd.SecSlabs[0].GetSpec(true, false), read.SecSlabs[0].GetSpec(true, false));
                Assert.Equal("SD295", read.SecSlabs[0].BarStrength);
                Assert.Equal(rcd.SecWalls[0].GetSpec(false, true), read.SecWalls[0].GetSpec(false, true));
                Assert.Equal(300f, read.SecFootings[0].Bar.TopBarHookLengthX);

                // What is read back writes the very same file: no field is lost or changed.
                read.WriteSection(file2);
                // Comparing the second write with the first catches any field that the per-section
                // assertions above do not look at.
                Assert.Equal(File.ReadAllText(file1), File.ReadAllText(file2));
            }
            finally
            {
                File.Delete(file1);
                File.Delete(file2);
            }
        }

        [Fact]
        public void SectionFile_KeepsTheSizesAndHaunchesOfABeamOfThreeShapes()
        {
            Rcd rcd = NewJob();
            SecBeam b = new SecBeam();
            b.Id = 6; b.Floor = "2F"; b.Name = "G2"; b.Section = "３種形状＋３種配筋"; b.SectionType = "３種形状"; b.BarType = "３種配筋"; b.Fc = "Fc24";
            b.SizeStart = new SizeF(400, 800); b.SizeCenter = new SizeF(400, 700); b.SizeEnd = new SizeF(400, 900);
            b.HaunchStart = 600; b.HaunchEnd = 500;
            rcd.SecBeams.Add(b);
            string file = Path.GetTempFileName();
            try
            {
                rcd.WriteSection(file);
                Rcd read = new Rcd();
                read.SetFloorList(rcd.FloorListString);
                read.ReadSection(file);

                SecBeam g2 = read.SecBeams.Find(x => x.Name == "G2");
                // A beam of three shapes stores start, centre and end sizes and two haunch lengths
                // on top of the plain Size used by G1, so each of those values is checked after
                // reading.
                Assert.Equal(new[] { new SizeF(400, 800), new SizeF(400, 700), new SizeF(400, 900) }, new[] { g2.SizeStart, g2.SizeCenter, g2.SizeEnd });
                Assert.Equal(new[] { 600f, 500f }, new[] { g2.HaunchStart, g2.HaunchEnd });
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void SetColumnBar_FillsOnlyColumnsWithoutBars()
        {
            Rcd rcd = NewJob();
            SecColumn empty = new SecColumn();
            empty.Id = 6; empty.Floor = "2F"; empty.Name = "C2"; empty.Shape = "矩形";
            rcd.SecColumns.Add(empty);

            // Among the columns, only C2 was created without bars, so the count is 1. C1 must keep
            // its D22 main bars and its four bars along X1.
            int n = rcd.SetColumnBar(new Rebar("D25", "SD390"), 5, 5, new Rebar("D10", "SD295"), "O型", "135,135", 2, 2, 100);

            Assert.Equal(1, n);
            Assert.Equal("D25", empty.Bar.MainBar.Bar);
            Assert.Equal(5, empty.Bar.NofMainX1);
            Assert.Equal("D10", empty.Bar.BandBar.Bar);
            Assert.Equal(100f, empty.Bar.BandPitch);
            Assert.Equal("D22", rcd.SecColumns[0].Bar.MainBar.Bar);
            Assert.Equal(4, rcd.SecColumns[0].Bar.NofMainX1);
        }

        [Fact]
        public void SetFc_ChangesTheFloorsColumnsOnly_AndEverySlab()
        {
            Rcd rcd = NewJob();
            SecColumn upper = new SecColumn();
            upper.Id = 6; upper.Floor = "2F"; upper.Name = "C2"; upper.Fc = "Fc24";
            rcd.SecColumns.Add(upper);

            // Each list entry pairs a floor with a strength; only the 2F column changes, so the
            // count is 1 and C1 on 1F stays at Fc24.
            int n = rcd.SetFc("柱", new List<string[]> { new[] { "2F", "Fc30" } });
            Assert.Equal(1, n);
            Assert.Equal("Fc30", upper.Fc);
            Assert.Equal("Fc24", rcd.SecColumns[0].Fc);

            // S15 has no floor set, yet the 2F entry still changes it; the wall, which is not a
            // slab, stays at Fc24.
            Assert.Equal(1, rcd.SetFc("スラブ", new List<string[]> { new[] { "2F", "Fc27" } }));
            Assert.Equal("Fc27", rcd.SecSlabs[0].Fc);
            Assert.Equal("Fc24", rcd.SecWalls[0].Fc);
        }

        [Fact]
        public void FloorListString_RoundTripsInLevelOrder()
        {
            Rcd rcd = new Rcd();
            rcd.SetFloorList("2F,3500,2F|B1F,-3000,B1F|1F,0,1F");

            // Entries given out of order come back sorted by level, from −3000 up to 3500.
            Assert.Equal("B1F,-3000,B1F|1F,0,1F|2F,3500,2F", rcd.FloorListString);
            Assert.Equal("2F", rcd.GetUpperFloor("1F").Name);
            // GetFloorList returns the names from the top floor down, the reverse of the string's
            // order.
            Assert.Equal(new List<string> { "2F", "1F", "B1F" }, rcd.GetFloorList());

            Rcd again = new Rcd();
            again.SetFloorList(rcd.FloorListString);
            // Reading the string back into a new Rcd must give the same string.
            Assert.Equal(rcd.FloorListString, again.FloorListString);
        }
    }
}
