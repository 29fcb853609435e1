using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using SYRALIO;
using Xunit;

namespace Dxf.Tests
{
    /// <summary>
    /// The DXF part: a template read into its sections, entities added, the file written and read
    /// back with the part's own reader.
    /// </summary>
    public class DxfTests
    {
        // The plainest template: a handle seed and a BLOCK_RECORD table to take the anonymous blocks.
        const string Template =
            "0\nSECTION\n2\nHEADER\n9\n$ACADVER\n1\nAC1015\n9\n$HANDSEED\n5\n20\n0\nENDSEC\n" +
            "0\nSECTION\n2\nTABLES\n0\nTABLE\n2\nBLOCK_RECORD\n5\n1\n70\n1\n" +
            "0\nBLOCK_RECORD\n5\n2\n100\nAcDbSymbolTableRecord\n100\nAcDbBlockTableRecord\n2\n*Model_Space\n0\nENDTAB\n0\nENDSEC\n" +
            "0\nSECTION\n2\nBLOCKS\n0\nENDSEC\n0\nSECTION\n2\nENTITIES\n0\nENDSEC\n0\nSECTION\n2\nOBJECTS\n0\nENDSEC\n0\nEOF\n";

        // The template with records that bear table names: a layer "View" and a block "VIEW".
        static readonly string NamedLikeTables = Template
            .Replace("0\nTABLE\n2\nBLOCK_RECORD", "0\nTABLE\n2\nLAYER\n5\n3\n70\n3\n0\nLAYER\n5\n4\n2\n0\n" +
                "0\nLAYER\n5\n5\n2\nView\n0\nLAYER\n5\n6\n2\nWALL\n0\nENDTAB\n0\nTABLE\n2\nBLOCK_RECORD")
            .Replace("2\n*Model_Space\n", "2\nVIEW\n0\nBLOCK_RECORD\n5\n7\n2\n*Model_Space\n");

        /// <summary>The records of one type in a section read back, each as its code/value pairs.</summary>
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

        static SYRALIO.Dxf WriteAndReadBack(Action<SYRALIO.Dxf> draw)
        {
            string tpl = Path.GetTempFileName(), file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(tpl, Template);
                var dxf = new SYRALIO.Dxf();
                dxf.Scale = 100;
                draw(dxf);
                dxf.Read(tpl);
                dxf.Write(file);
                var back = new SYRALIO.Dxf();
                back.Read(file);
                return back;
            }
            finally { File.Delete(tpl); File.Delete(file); }
        }

        [Fact]
        public void Write_ThenRead_GivesTheEntities_BlocksAndBlockRecords()
        {
            SYRALIO.Dxf back = WriteAndReadBack(dxf =>
            {
                dxf.Entities.Lines.Add("COLUMN", "CONTINUOUS", new PointF(100, 200), new PointF(700, 200));
                dxf.Blocks.Dimensions.Add(DimensionSideEnum.Left, 4, 4, "DIMENSION",
                    new PointF(0, 0), new PointF(6000, 0), "6000", "2.5x2.5", 2.5f, DimensionTextLocationEnum.Above);
                dxf.Blocks.Hatchings.Add(HatchingEnum.Upward, 2, new RectangleF(0, 0, 1000, 1000), "SLAB", "CONTINUOUS", 8);
            });

            var line = Records(back.Entities.Data, "LINE")[0];
            Assert.Equal(new[] { "COLUMN", "100", "200", "700" }, new[] { line["8"], line["10"], line["20"], line["11"] });

            // The dimension refers to its block, which the BLOCKS section and the BLOCK_RECORD table hold.
            var dim = Records(back.Entities.Data, "DIMENSION")[0];
            Assert.Equal("*D1", dim["2"]);
            Assert.Equal(new[] { "0", "0" }, new[] { dim["13"], dim["23"] });
            Assert.Contains(Records(back.Blocks.Data, "BLOCK"), b => b["2"] == "*D1");
            Assert.Contains(back.Tables.BlockRecord.ToArray(), r => ((DxfBlockRecord)r).Name.Data == "*D1");

            // A hatch's INSERT carries its insert point, and the handle seed lies above every handle.
            var insert = Records(back.Entities.Data, "INSERT")[0];
            Assert.Equal(new[] { "*X1", "0.0", "0.0" }, new[] { insert["2"], insert["10"], insert["20"] });
            int seed = int.Parse(back.Header.GetData("$HANDSEED"), NumberStyles.HexNumber);
            Assert.True(seed > int.Parse(insert["5"], NumberStyles.HexNumber));
        }

        [Fact]
        public void RecordsNamedLikeTables_AreKept_ByARepeatedReadAndByWrite()
        {
            string tpl = Path.GetTempFileName(), file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(tpl, NamedLikeTables);
                var dxf = new SYRALIO.Dxf();
                dxf.Blocks.Dimensions.Add(DimensionSideEnum.Left, 4, 4, "DIMENSION",
                    new PointF(0, 0), new PointF(6000, 0), "6000", "2.5x2.5", 2.5f, DimensionTextLocationEnum.Above);
                dxf.Read(tpl);
                dxf.Read(tpl);	// the second read replaces the first one's records

                Assert.Equal(new[] { "4:0", "5:View", "6:WALL" },
                    dxf.Tables.Layer.ToArray().Select(r => ((DxfLayer)r).Handle.Data + ":" + ((DxfLayer)r).Name.Data));
                Assert.Equal(new[] { "2:VIEW", "7:*Model_Space" },
                    dxf.Tables.BlockRecord.ToArray().Select(r => ((DxfBlockRecord)r).Handle.Data + ":" + ((DxfBlockRecord)r).Name.Data));

                // The dimension's block record still goes into the BLOCK_RECORD table after the block "VIEW".
                dxf.Write(file);
                var back = new SYRALIO.Dxf();
                back.Read(file);
                Assert.Contains(Records(back.Tables.Data, "BLOCK_RECORD"), r => r["2"] == "*D1");
            }
            finally { File.Delete(tpl); File.Delete(file); }
        }

        [Fact]
        public void DimensionLine_LiesOffsetTimesScale_OppositeTheSideNamed()
        {
            SYRALIO.Dxf back = WriteAndReadBack(dxf =>
            {
                dxf.DimensionUseText = true;	// the value goes as TEXT, as the drawings write it
                dxf.Blocks.Dimensions.Add(DimensionSideEnum.Left, 4, 4, "DIMENSION",
                    new PointF(0, 0), new PointF(6000, 0), "6000", "2.5x2.5", 2.5f, DimensionTextLocationEnum.Above);
            });

            // Left of 0→6000 is +Y, so the dimension line runs 4 × 100 below the points.
            var lines = Records(back.Blocks.Data, "LINE");
            Assert.Equal(new[] { "0", "-400", "6000", "-400" }, new[] { lines[0]["10"], lines[0]["20"], lines[0]["11"], lines[0]["21"] });
            var text = Records(back.Blocks.Data, "TEXT")[0];
            Assert.Equal(new[] { "6000", "250" }, new[] { text["1"], text["40"] });
        }
    }
}
