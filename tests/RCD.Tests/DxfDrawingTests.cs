using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using RCD;
using SYRALIO;
using Xunit;

namespace RCD.Tests
{
    /// <summary>
    /// The rebar drawing job (frmDrawing.btnOk_Click): Plan.Draw through Drawing.WriteDxf onto the
    /// shipped frame template, read back with the DXF part's own reader.
    /// </summary>
    public class DxfDrawingTests
    {
        static List<Dictionary<string, string>> Records(ArrayList data, string type)
        {
            var list = new List<Dictionary<string, string>>();
            Dictionary<string, string> cur = null;
            foreach (DxfData d in data)
            {
                if (d.GCode == "0") { cur = d.Data == type ? new Dictionary<string, string>() : null; if (cur != null) list.Add(cur); }
                else if (cur != null && !cur.ContainsKey(d.GCode)) cur[d.GCode] = d.Data;
            }
            return list;
        }

        [Fact]
        public void PlanDraw_WritesTheJobsGridColumnAndDimensions()
        {
            // A 6000 x 6000 grid with one 600 x 600 column C1 at X1/Y1 on floor 1F.
            Rcd rcd = new Rcd();
            rcd.SetFloorList("1F,0,1F|2F,3500,2F");
            SecColumn c = new SecColumn();
            c.Id = 1; c.Floor = "1F"; c.Name = "C1"; c.Shape = "矩形"; c.Size = new SizeF(600, 600);
            rcd.SecColumns.Add(c);
            DrawingPanel dp = new DrawingPanel();
            dp.BaseLines.Add(new PointF(0, -1000), new PointF(0, 7000), "X1");
            dp.BaseLines.Add(new PointF(6000, -1000), new PointF(6000, 7000), "X2");
            dp.BaseLines.Add(new PointF(-1000, 0), new PointF(7000, 0), "Y1");
            dp.BaseLines.Add(new PointF(-1000, 6000), new PointF(7000, 6000), "Y2");
            PointObject po = new PointObject();
            po.Size = new SizeF(600, 600); po.Layer = "Column_1F";
            po.Info["Floor"] = "1F"; po.Info["Code"] = "C1";
            dp.Points.Add(po);

            // As btnOk_Click sets it up for a 1/100 sheet.
            Drawing dw = new Drawing();
            dw.DimensionUseText = true;
            dw.Cad = rcd.Cad;
            dw.Clear();
            dw.Scale = 100; dw.TextStyle = "2.5x2.5"; dw.TextHeight = 2.5f;
            dw.DimensionStyle = "Style2.5"; dw.DimensionTextHeight = 2.5f; dw.DimensionUseText = true;
            Plan pl = new Plan(rcd, dp, dw);
            pl.Floor = "1F";
            pl.Origin = new PointF(-16000, -8850);
            pl.Draw();

            ArrayList data = WriteAndRead(dw);
            var lines = Records(data, "LINE");
            // Grid line X1 runs 12 × 100 past the grid; the column outline starts at its corner.
            Assert.Contains(lines, l => l["8"] == "BASELINE" && l["10"] == "-16000" && l["20"] == "-10050");
            Assert.Contains(lines, l => l["8"] == "COLUMN" && l["10"] == "-16300" && l["20"] == "-9150");
            Assert.Contains(Records(data, "TEXT"), t => t["8"] == "COLUMN" && t["1"] == "C1");
            var dim = Records(data, "DIMENSION");
            Assert.Contains(dim, d => d["8"] == "DIMENSION" && d["13"] == "-16000" && d["23"] == "-8850" && d["14"] == "-10000");
            Assert.Equal("Style2.5", dim[0]["3"]);
        }

        static ArrayList WriteAndRead(Drawing dw)
        {
            string template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Template", "A3_100.dxf");
            string file = Path.GetTempFileName();
            try
            {
                dw.WriteDxf(template, file);
                SYRALIO.Dxf back = new SYRALIO.Dxf();
                back.Read(file);
                return back.Entities.Data;
            }
            finally { File.Delete(file); }
        }

        /// <summary>A 1/100 sheet as btnOk_Click sets it up, and grid Y1 with a 600 x 600 column C1 on 1F whose base (D22) and top (D19) bars differ.</summary>
        static Drawing Sheet(out Rcd rcd, out DrawingPanel dp, out PointObject po)
        {
            rcd = new Rcd();
            rcd.SetFloorList("1F,0,1F|2F,3500,2F");
            SecColumn c = new SecColumn();
            c.Id = 1; c.Floor = "1F"; c.Name = "C1"; c.Shape = "矩形"; c.Size = new SizeF(600, 600);
            c.Kw = c.Ke = c.Ks = c.Kn = 40;
            c.IsSameBarArrangement = false;
            c.BaseBar.Shape = c.TopBar.Shape = "矩形";
            c.BaseBar.MainBar = new Rebar("D22", "SD345"); c.TopBar.MainBar = new Rebar("D19", "SD345");
            c.BaseBar.NofMainX1 = c.BaseBar.NofMainY1 = c.TopBar.NofMainX1 = c.TopBar.NofMainY1 = 3;
            c.BaseBar.BandBar = new Rebar("D10", "SD295"); c.TopBar.BandBar = new Rebar("D10", "SD295");
            c.BaseBar.BandPitch = c.TopBar.BandPitch = 100;
            rcd.SecColumns.Add(c);
            dp = new DrawingPanel();
            dp.BaseLines.Add(new PointF(0, -1000), new PointF(0, 7000), "X1");
            dp.BaseLines.Add(new PointF(-1000, 0), new PointF(7000, 0), "Y1");
            po = new PointObject();
            po.Size = new SizeF(600, 600); po.Layer = "Column_1F";
            po.Info["Floor"] = "1F"; po.Info["Code"] = "C1";
            dp.Points.Add(po);

            Drawing dw = new Drawing();
            dw.DimensionUseText = true;
            dw.Cad = rcd.Cad;
            dw.Clear();
            dw.Scale = 100; dw.TextStyle = "2.5x2.5"; dw.TextHeight = 2.5f;
            dw.DimensionStyle = "Style2.5"; dw.DimensionTextHeight = 2.5f; dw.DimensionUseText = true;
            return dw;
        }

        /// <summary>
        /// The member list of a plan and of an elevation gives a column whose base and top bars
        /// differ two rows: its base (柱脚) and its top (柱頭).
        /// </summary>
        [Fact]
        public void MemberList_GivesAColumnsBaseAndTopRows()
        {
            Rcd rcd; DrawingPanel dp; PointObject po;
            Drawing dw = Sheet(out rcd, out dp, out po);
            Plan pl = new Plan(rcd, dp, dw);
            pl.Floor = "1F";
            pl.Origin = new PointF(-16000, -8850);
            pl.Draw();
            var texts = Records(WriteAndRead(dw), "TEXT");
            Assert.Contains(texts, t => t["8"] == "TEXT" && t["1"] == "C1(柱脚)：主筋D22 Nx=3 Ny=3/帯筋D10@100");
            Assert.Contains(texts, t => t["8"] == "TEXT" && t["1"] == "  (柱頭)：主筋D19 Nx=3 Ny=3/帯筋D10@100");

            dw = Sheet(out rcd, out dp, out po);
            po.Info["SZ"] = 0; po.Info["EZ"] = 3500;
            Elevation el = new Elevation(rcd, dp, dw);
            el.BaseLine = dp.BaseLines.SearchByName("Y1");
            el.Direction = "南";
            el.Origin = new PointF(-16000, -8850);
            el.Draw();
            texts = Records(WriteAndRead(dw), "TEXT");
            Assert.Contains(texts, t => t["8"] == "TEXT" && t["1"] == "1FC1(柱脚)：主筋D22 Nx=3 Ny=3/帯筋D10@100");
            Assert.Contains(texts, t => t["8"] == "TEXT" && t["1"] == "    (柱頭)：主筋D19 Nx=3 Ny=3/帯筋D10@100");
        }

        /// <summary>
        /// In a south elevation the main bars of a column with a column above are kept where
        /// they run inside the upper column's width along the view (its X extent), so a top
        /// anchorage of 500 reaches into it.
        /// </summary>
        [Fact]
        public void Elevation_ColumnBarsRunIntoTheColumnAbove()
        {
            Rcd rcd; DrawingPanel dp; PointObject po;
            Drawing dw = Sheet(out rcd, out dp, out po);
            SecColumn c = rcd.SecColumns[0];
            c.IsSameBarArrangement = true;
            c.Bar = c.BaseBar;
            po.Point = new PointF(3000, 0);
            po.Info["SZ"] = 0; po.Info["EZ"] = 3500; po.Info["FixTop"] = "柱,,,直線,500,0,0,";
            PointObject up = new PointObject();
            up.Point = po.Point; up.Size = po.Size; up.Layer = "Column_2F";
            dp.Points.Add(up);
            Elevation el = new Elevation(rcd, dp, dw);
            el.BaseLine = dp.BaseLines.SearchByName("Y1");
            el.Direction = "南";
            el.Origin = new PointF(-16000, -8850);
            el.Draw();
            // z 0 at y -8850: the main bars run from 0 to 3500 + 500
            var bars = Records(WriteAndRead(dw), "LINE").FindAll(l => l["8"] == "COLUMN_BAR" && l["10"] == l["11"]);
            Assert.NotEmpty(bars);
            Assert.All(bars, l => Assert.Equal("-4850", l["21"]));
        }

        /// <summary>
        /// The bars an elevation draws for a beam (SecBeam.GetElevationBars, as Elevation.DrawBeam
        /// takes them): with the bottom bars bent down into the right-hand column, the second
        /// bottom row's leg starts at that row's bar, one row pitch above the first.
        /// </summary>
        [Fact]
        public void Elevation_BeamsSecondBottomRowLegMeetsItsBar()
        {
            SecBeam sb = new SecBeam();
            sb.BarType = "同一配筋"; sb.Kt = sb.Kb = 40; sb.Interval = 25;
            sb.Bar.MainBar = new Rebar("D25", "SD345"); sb.Bar.StirrupBar = new Rebar("D10", "SD295");
            sb.Bar.WebBar = new Rebar("D10", "SD295");
            sb.Bar.NofMainTop1 = 3; sb.Bar.NofMainBottom1 = 3; sb.Bar.NofMainBottom2 = 2;
            sb.Bar.StirrupPitch = 200;
            LineObject beam = new LineObject();
            beam.Start = new PointF(0, 0); beam.End = new PointF(6000, 0);
            beam.Info["Size"] = "400x700"; beam.Info["SZ"] = 3500;
            beam.Info["FixRightBottom"] = "柱,,,曲げ下げ,0,300,100,";

            LineObject[] row2 = sb.GetElevationBars(beam).Find(r => r[0].Name == "下端筋2");
            LineObject bar = Array.Find(row2, l => !l.IsVertical);
            LineObject leg = Array.Find(row2, l => l.IsVertical);
            Assert.Equal(6300f, bar.Ex);
            Assert.Contains(new PointF(6300f, bar.Ey), new[] { leg.Start, leg.End });
        }
    }
}
