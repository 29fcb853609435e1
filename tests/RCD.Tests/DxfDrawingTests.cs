/*
 * Runs a plan drawing job from start to finish. It builds a job with a 2 × 2 grid and one 600 ×
 * 600 column on floor 1F, then draws it through Plan into a Drawing set up the way the sheet
 * dialog sets it up. That Drawing is written as DXF onto the A3_100 template and read back with
 * SYRALIO.Dxf. Records turns the reader's flat list of group-code pairs into one dictionary per
 * entity, so the assertions can pick out layer, text and coordinates by group code.
 */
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
        /// <summary>
        /// Walks the pairs in order. A "0" code opens a new entity, which gets a dictionary only if
        /// its type matches; otherwise cur becomes null and the pairs that follow are skipped. Only
        /// the first value of a repeated code is kept, so an entity with two "10" points reports
        /// its first one. An empty list of data gives an empty result.
        /// </summary>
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
            // Every expected DXF coordinate below is measured from this origin, where the grid
            // corner X1/Y1 at (0, 0) lands on the sheet.
            pl.Origin = new PointF(-16000, -8850);
            pl.Draw();

            string template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Template", "A3_100.dxf");
            // GetTempFileName creates the file. The finally block deletes it even when WriteDxf or
            // an assertion throws.
            string file = Path.GetTempFileName();
            try
            {
                dw.WriteDxf(template, file);
                SYRALIO.Dxf back = new SYRALIO.Dxf();
                back.Read(file);

                var lines = Records(back.Entities.Data, "LINE");
                // Grid line X1 runs 12 × 100 past the grid; the column outline starts at its corner.
                Assert.Contains(lines, l => l["8"] == "BASELINE" && l["10"] == "-16000" && l["20"] == "-10050");
                // The column is 600 square and centred on the grid corner, so its outline starts
                // half a side away: -16000 - 300 = -16300 and -8850 - 300 = -9150.
                Assert.Contains(lines, l => l["8"] == "COLUMN" && l["10"] == "-16300" && l["20"] == "-9150");
                Assert.Contains(Records(back.Entities.Data, "TEXT"), t => t["8"] == "COLUMN" && t["1"] == "C1");
                var dim = Records(back.Entities.Data, "DIMENSION");
                Assert.Contains(dim, d => d["8"] == "DIMENSION" && d["13"] == "-16000" && d["23"] == "-8850" && d["14"] == "-10000");
                // dim[0] can only be reached when the Contains above has found at least one
                // DIMENSION.
                Assert.Equal("Style2.5", dim[0]["3"]);
            }
            finally { File.Delete(file); }
        }
    }
}
