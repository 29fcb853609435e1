/*
 * Drives the designer's forms the way a user does to check that members added by hand reach the
 * quantity sums and the 3D buffers at the right levels. It also checks that wall and slab
 * openings, a wall's edge and fixing bars, and a beam section edited from its form are kept. Each
 * test calls Open to get an Rcd with imported sections, an empty drawing panel and a 6000 x 5000
 * grid bay. It then uses Add to pick a member kind and fill its form, and clicks grid points to
 * place the member. Edit switches to edit mode and picks a placed member so that its sub-forms
 * (openings, edge, fixing, section) can be opened from the context menu items.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using RCD;
using SYRALIO;
using Xunit;
using D = RCD.Tests.FormDriver;

namespace RCD.Tests
{
    /// <summary>
    /// Members added by hand through their forms (the left panel's 追加) carry what the 3D view
    /// (frm3D) and the sums (frmEstimate) read, as imported ones do; a wall's opening, edge and
    /// fixing and a slab's opening, set from the member form, are kept.
    /// </summary>
    public class MemberJobTests
    {
        /// <summary>The sections (with bars) of GeometryStbTests.stb, floors 1 (0) and 2 (3500), and a designer with grid lines and no members.</summary>
        internal static frmDesigner Open(out Rcd rcd, out DrawingPanel dp, [CallerFilePath] string source = "")
        {
            // Only the sections of the STB file are wanted: it is imported into a throwaway panel,
            // so the designer built from rcd starts with no members.
            rcd = new Rcd();
            // CallerFilePath supplies this source file's path, so the STB file is looked up beside
            // the test sources and not in the build output folder.
            Assert.True(rcd.ImportStb(new DrawingPanel(), System.IO.Path.Combine(System.IO.Path.GetDirectoryName(source), "GeometryStbTests.stb")));
            frmDesigner f = D.Designer(rcd);
            dp = D.Panel(f);
            // Grid lines X1 and X2 at x = 0 and 6000 and Y1 and Y2 at y = 0 and 5000 form the bay
            // whose corners and midpoints the tests click.
            dp.BaseLines.Add(new PointF(0, 0), new PointF(0, 10000), "X1");
            dp.BaseLines.Add(new PointF(6000, 0), new PointF(6000, 10000), "X2");
            dp.BaseLines.Add(new PointF(0, 0), new PointF(10000, 0), "Y1");
            dp.BaseLines.Add(new PointF(0, 5000), new PointF(10000, 5000), "Y2");
            return f;
        }

        /// <summary>
        /// Selects the member kind's radio button, presses 追加, and fills the member form held in
        /// the designer's field formField; fields alternate control name and value, so an odd count
        /// throws on fields[i + 1].
        /// </summary>
        static Form Add(frmDesigner f, string radio, string formField, params string[] fields)
        {
            D.Set(f, radio, "True");
            D.Click(f, "btnAdd");
            Form m = (Form)D.Field(f, formField);
            for (int i = 0; i < fields.Length; i += 2) D.Set(m, fields[i], fields[i + 1]);
            return m;
        }

        /// <summary>
        /// Closes the form used for adding, presses the edit button and clicks p on the member,
        /// then returns the member form the designer now holds for it.
        /// </summary>
        static Form Edit(frmDesigner f, DrawingPanel dp, Form add, PointF p, string formField)
        {
            add.Close();
            D.Click(f, "btnEdit");
            D.ClickAt(dp, p);
            return (Form)D.Field(f, formField);
        }

        /// <summary>
        /// Returns the z of every vertex: with normals each vertex is six floats (position then
        /// normal), without them three, and z is the third float either way.
        /// </summary>
        static float[] Z(BufferGLX b)
        {
            int stride = b.HasNormal ? 6 : 3;
            return Enumerable.Range(0, b.Data.Length / stride).Select(i => b.Data[i * stride + 2]).ToArray();
        }

        [Fact]
        public void HandAddedMembers_ReachTheSumsAnd3DAtTheirLevels()
        {
            using (frmDesigner f = Open(out Rcd rcd, out DrawingPanel dp))
            {
                Add(f, "rdoColumn", "m_FormColumn", "cboCode", "C1", "cboKind", "柱", "cboBottom", "1", "cboTop", "2");
                // One click places the column at the X2/Y2 crossing; beams, walls and slabs below
                // take two clicks, one for each end or for opposite corners.
                D.ClickAt(dp, new PointF(6000, 5000));
                Add(f, "rdoBeam", "m_FormBeam", "cboCode", "G1", "cboKind", "大梁", "cboStart", "2", "cboEnd", "2");
                D.ClickAt(dp, new PointF(0, 5000)); D.ClickAt(dp, new PointF(6000, 5000));
                Add(f, "rdoWall", "m_FormWall", "cboCode", "W18", "cboBottom", "1", "cboTop", "2");
                D.ClickAt(dp, new PointF(0, 0)); D.ClickAt(dp, new PointF(6000, 0));
                Add(f, "rdoSlab", "m_FormSlab", "cboCode", "S15", "cboLevel", "2", "cboDirection", "水平");
                D.ClickAt(dp, new PointF(0, 0)); D.ClickAt(dp, new PointF(6000, 5000));

                // 600 x 600 x 3500, 400 x 700 x 6000, 6000 x 3500 x 180, 6000 x 5000 x 150 (m3)
                Assert.Equal(1.26f, rcd.SetColumnBody(dp, null, false).Single().Volume, 3);
                // 0.6 x 0.6 x 3.5 = 1.26, 0.4 x 0.7 x 6.0 = 1.68, 6.0 x 3.5 x 0.18 = 3.78 and 6.0
                // x 5.0 x 0.15 = 4.5.
                Assert.Equal(1.68f, rcd.SetBeamBody(dp, null, false).Single().Volume, 3);
                Body wall = rcd.SetWallBody(dp, null, false).Single();
                Assert.Equal(3.78f, wall.Volume, 3);
                Assert.Equal("1", wall.Floor);
                Assert.Equal(4.5f, rcd.SetSlabBody(dp, null, false).Single().Volume, 3);
                Assert.Contains(rcd.SetColumnBar(dp, null, false), r => r.Parts == "帯筋" && r.N == 35);
                Assert.Contains(rcd.SetBeamBar(dp, null, false), r => r.Parts == "上端筋" && r.N == 4 && r.Length == 6000);

                // The 3D buffers need a current OpenGL context, so a visible form hosting a
                // GLControl is shown and its events are pumped before MakeCurrent.
                using (Form form = new Form())
                {
                    OpenTK.GLControl gl = new OpenTK.GLControl();
                    gl.Dock = DockStyle.Fill;
                    form.Controls.Add(gl);
                    form.Show();
                    Application.DoEvents();
                    gl.MakeCurrent();
                    List<BufferGLX> bodies = new List<BufferGLX>();
                    rcd.SetColumnBody(dp, bodies, true);
                    rcd.SetBeamBody(dp, bodies, true);
                    // the column from 0 up to 3500, the beam 700 deep under 3500
                    Assert.Equal(new[] { 0f, 3500f }, new[] { Z(bodies[0]).Min(), Z(bodies[0]).Max() });
                    // The beam's bottom is its top level less its depth: 3500 − 700 = 2800.
                    Assert.Equal(new[] { 2800f, 3500f }, new[] { Z(bodies[1]).Min(), Z(bodies[1]).Max() });
                    // The GL buffers are deleted while the context is still current, before the
                    // form is disposed.
                    foreach (BufferGLX b in bodies) b.Delete();
                }
            }
        }

        [Fact]
        public void AWallsOpeningEdgeAndFixing_AreKeptOnTheWall_AndTheOpeningLeavesTheSum()
        {
            using (frmDesigner f = Open(out Rcd rcd, out DrawingPanel dp))
            {
                Form m = Add(f, "rdoWall", "m_FormWall", "cboCode", "W18", "cboBottom", "1", "cboTop", "2");
                D.ClickAt(dp, new PointF(0, 0)); D.ClickAt(dp, new PointF(6000, 0));
                // Picking the wall at its midpoint reopens the wall form in edit mode, which is
                // where the opening, edge and fixing menu items are used.
                m = Edit(f, dp, m, new PointF(3000, 0), "m_FormWall");
                LineObject wall = dp.Lines[0];

                D.Click(m, "ctmOpen");
                Form open = (Form)D.Field(m, "m_FormWallOpen");
                D.Click(open, "btnAdd");
                DrawingPanel odp = D.Panel(open);
                // Corners (2000, 900) and (3500, 2100) in the wall's elevation panel give a 1500 x
                // 1200 rectangular opening.
                D.ClickAt(odp, new PointF(2000, 900)); D.ClickAt(odp, new PointF(3500, 2100));
                foreach (string c in new[] { "cboVertical", "cboHorizontal", "cboDiagonal" }) D.Set(open, c, "D13");
                D.Click(open, "btnUpdate");
                Assert.Equal("矩形,壁始端,壁下端", wall.Opens.Single().Tag.Split('|')[0]);
                // 3.78 less the opening, about 1500 x 1200 x 180
                Assert.InRange(rcd.SetWallBody(dp, null, false).Single().Volume, 3.44f, 3.47f);
                Assert.NotEmpty(rcd.SetWallBar(dp, null, false));

                D.Click(m, "ctmEdge");
                Form edge = (Form)D.Field(m, "m_FormEdge");
                ((DataTable)D.Field(edge, "m_Table")).Select("Pos = '始端'")[0]["Bar"] = "D13";
                object fg = D.Control(edge, "fg");
                D.Invoke(fg, "StartEdit", 1, 4, "400");
                D.Invoke(fg, "FinishEdit", true);
                D.Click(edge, "btnUpdate");
                // The stored edge string is comma separated: bar D13, an empty second field, then
                // the length 400.
                Assert.StartsWith("D13,,400,", wall.Info["Edge"].ToString());

                D.Click(m, "ctmFix");
                Form fix = (Form)D.Field(m, "m_FormFixWall");
                fg = D.Control(fix, "fg");
                // Starting an edit on row 1, column 7 of the fixing grid opens an frmFixData
                // dialog, so D.Run supplies a handler that fills the dialog's type and length
                // while the call runs.
                D.Run(() => D.Invoke(fg, "StartEdit", 1, 7, null), D.Dialog<frmFixData>(d => { D.Set(d, "cboType", "直線"); D.Set(d, "cboA", "400"); }));
                D.Click(fix, "btnUpdate");
                Assert.Contains("直線,400", wall.Info["FixLeftOut"].ToString());
            }
        }

        [Fact]
        public void AWallBetweenTwoColumns_TakesNoBulkEdgeBars()
        {
            using (frmDesigner f = Open(out Rcd rcd, out DrawingPanel dp))
            {
                Add(f, "rdoColumn", "m_FormColumn", "cboCode", "C1", "cboKind", "柱", "cboBottom", "1", "cboTop", "2");
                D.ClickAt(dp, new PointF(0, 0)); D.ClickAt(dp, new PointF(6000, 0));
                Add(f, "rdoWall", "m_FormWall", "cboCode", "W18", "cboBottom", "1", "cboTop", "2");
                D.ClickAt(dp, new PointF(0, 0)); D.ClickAt(dp, new PointF(6000, 0));

                // both wall ends sit on a column, so no end is free (操作 > 一括配置 > 壁端部補強筋)
                Assert.Equal(0, rcd.SetWallEdgeBar(dp, new Rebar("D13", "SD295"), "@200", 400, true));
                // A zero count with no Edge key shows the bulk setter skipped the wall entirely
                // and did not write an empty value.
                Assert.False(dp.Lines[0].Info.ContainsKey("Edge"));
            }
        }

        [Fact]
        public void TwoOpeningsOfAWall_KeepTheBarsEachWasGiven()
        {
            using (frmDesigner f = Open(out Rcd rcd, out DrawingPanel dp))
            {
                Form m = Add(f, "rdoWall", "m_FormWall", "cboCode", "W18", "cboBottom", "1", "cboTop", "2");
                D.ClickAt(dp, new PointF(0, 0)); D.ClickAt(dp, new PointF(6000, 0));
                m = Edit(f, dp, m, new PointF(3000, 0), "m_FormWall");

                D.Click(m, "ctmOpen");
                Form open = (Form)D.Field(m, "m_FormWallOpen");
                D.Click(open, "btnAdd");
                DrawingPanel odp = D.Panel(open);
                // Each pair of clicks draws one opening. cboVertical is set right after its
                // opening is drawn, so the D16 set after the second opening must not overwrite the
                // first opening's D13.
                D.ClickAt(odp, new PointF(1000, 900)); D.ClickAt(odp, new PointF(2000, 2100));
                D.Set(open, "cboVertical", "D13");
                D.ClickAt(odp, new PointF(3500, 900)); D.ClickAt(odp, new PointF(4500, 2100));
                D.Set(open, "cboVertical", "D16");
                D.Click(open, "btnUpdate");
                // In each opening's tag the third '|' field holds the bars, and its second comma
                // item is the vertical bar.
                Assert.Equal(new[] { "D13", "D16" }, dp.Lines[0].Opens.Cast<OpenObject>().Select(o => o.Tag.Split('|')[2].Split(',')[1]));
            }
        }

        [Fact]
        public void AWallsEdgeForm_EditsTheNextWallPicked()
        {
            using (frmDesigner f = Open(out Rcd rcd, out DrawingPanel dp))
            {
                Form m = Add(f, "rdoWall", "m_FormWall", "cboCode", "W18", "cboBottom", "1", "cboTop", "2");
                D.ClickAt(dp, new PointF(0, 0)); D.ClickAt(dp, new PointF(6000, 0));
                D.ClickAt(dp, new PointF(0, 5000)); D.ClickAt(dp, new PointF(6000, 5000));
                m = Edit(f, dp, m, new PointF(3000, 0), "m_FormWall");
                D.Click(m, "ctmEdge");
                Form edge = (Form)D.Field(m, "m_FormEdge");

                // With the edge form still open, picking the other wall rebinds the wall form, so
                // the edge edits that follow must land on the wall at y = 5000 and not on the
                // first one.
                D.ClickAt(dp, new PointF(3000, 5000));   // the wall form, its edge form open, gets the other wall
                ((DataTable)D.Field(edge, "m_Table")).Select("Pos = '始端'")[0]["Bar"] = "D13";
                object fg = D.Control(edge, "fg");
                D.Invoke(fg, "StartEdit", 1, 4, "400");
                D.Invoke(fg, "FinishEdit", true);
                D.Click(edge, "btnUpdate");
                // The second wall is found by its start y, which only that wall has at 5000.
                LineObject other = Enumerable.Range(0, dp.Lines.Count).Select(i => dp.Lines[i]).Single(l => l.Sy == 5000);
                Assert.StartsWith("D13,,400,", Convert.ToString(other.Info["Edge"]));
            }
        }

        [Fact]
        public void ABeamSectionEditedFromTheBeamForm_ReachesRcdAndTheBeam()
        {
            using (frmDesigner f = Open(out Rcd rcd, out DrawingPanel dp))
            {
                Form m = Add(f, "rdoBeam", "m_FormBeam", "cboCode", "G1", "cboKind", "大梁", "cboStart", "2", "cboEnd", "2");
                D.ClickAt(dp, new PointF(0, 5000)); D.ClickAt(dp, new PointF(6000, 5000));
                m = Edit(f, dp, m, new PointF(3000, 5000), "m_FormBeam");
                D.Click(m, "ctmSection");
                Form sec = (Form)D.Field(m, "m_FormSecBeam");
                D.Set(sec, "txtSD", "800");
                // Pressing update raises a message box, so D.Run answers it with OK while the
                // click runs.
                D.Run(() => D.Click(sec, "btnUpdate"), D.MessageBoxOk);
                Assert.Equal(new SizeF(400, 800), rcd.SecBeams.Single(b => b.Name == "G1").GetSize("START"));
                // 0.4 x 0.8 x 6.0 = 1.92 m3: the body sum reads the new depth from the section at
                // once, before the beam itself is updated.
                Assert.Equal(0.4f * 0.8f * 6, rcd.SetBeamBody(dp, null, false).Single().Volume, 3);
                // the beam's "Size" (its bars' depth) follows the section when the beam is updated
                D.Click(m, "btnUpdate");
                Assert.Equal("400x800", dp.Lines[0].Info["Size"]);
            }
        }

        [Fact]
        public void ASlabOpening_IsKeptOnceWhenTheOpeningsAreEditedAgain()
        {
            using (frmDesigner f = Open(out Rcd rcd, out DrawingPanel dp))
            {
                Form m = Add(f, "rdoSlab", "m_FormSlab", "cboCode", "S15", "cboLevel", "2", "cboDirection", "水平");
                D.ClickAt(dp, new PointF(0, 0)); D.ClickAt(dp, new PointF(6000, 5000));
                for (int n = 1; n <= 2; n++)
                {
                    // Each round closes the previous slab form inside Edit and picks the slab
                    // again, so the openings form is reloaded from what the first round stored.
                    m = Edit(f, dp, m, new PointF(4500, 4000), "m_FormSlab");
                    D.Click(m, "ctmOpen");
                    Form open = (Form)D.Field(m, "m_FormSlabOpen");
                    D.Click(open, "btnAdd");
                    DrawingPanel odp = D.Panel(open);
                    // Round n adds a 500 x 500 opening at x = 1000n, so the two openings do not
                    // overlap, and the count on the slab-opening layer must grow by exactly one
                    // each round.
                    D.ClickAt(odp, new PointF(1000 * n, 1000)); D.ClickAt(odp, new PointF(1000 * n + 500, 1500));
                    D.Click(open, "btnUpdate");
                    open.Close();
                    Assert.Equal(n, Enumerable.Range(0, dp.Polygons.Count).Count(i => dp.Polygons[i].Layer == "SlabOpen_1"));
                }
            }
        }

        [Fact]
        public void TwoOpeningsOfASlab_KeepTheBarsEachWasGiven()
        {
            using (frmDesigner f = Open(out Rcd rcd, out DrawingPanel dp))
            {
                Form m = Add(f, "rdoSlab", "m_FormSlab", "cboCode", "S15", "cboLevel", "2", "cboDirection", "水平");
                D.ClickAt(dp, new PointF(0, 0)); D.ClickAt(dp, new PointF(6000, 5000));
                m = Edit(f, dp, m, new PointF(4500, 4000), "m_FormSlab");
                D.Click(m, "ctmOpen");
                Form open = (Form)D.Field(m, "m_FormSlabOpen");
                D.Click(open, "btnAdd");
                DrawingPanel odp = D.Panel(open);
                // Unlike the wall test, the vertical bar is chosen before each opening is drawn,
                // so each opening must keep the bar that was current when it was drawn.
                D.Set(open, "cboVertical", "D13");
                D.ClickAt(odp, new PointF(1000, 1000)); D.ClickAt(odp, new PointF(1500, 1500));
                D.Set(open, "cboVertical", "D16");
                D.ClickAt(odp, new PointF(3000, 1000)); D.ClickAt(odp, new PointF(3500, 1500));
                D.Click(open, "btnUpdate");
                // The opening data is read from each opening polygon's Open entry, in the same '|'
                // and ',' layout as the wall openings.
                Assert.Equal(new[] { "D13", "D16" }, Enumerable.Range(0, dp.Polygons.Count).Select(i => dp.Polygons[i])
                    .Where(p => p.Layer == "SlabOpen_1").Select(p => p.Info["Open"].ToString().Split('|')[2].Split(',')[1]));
            }
        }

        [Fact]
        public void ASlabsFixForm_IsClosedWhenItsSectionFormOpens()
        {
            using (frmDesigner f = Open(out Rcd rcd, out DrawingPanel dp))
            {
                Form m = Add(f, "rdoSlab", "m_FormSlab", "cboCode", "S15", "cboLevel", "2", "cboDirection", "水平");
                D.ClickAt(dp, new PointF(0, 0)); D.ClickAt(dp, new PointF(6000, 5000));
                m = Edit(f, dp, m, new PointF(4500, 4000), "m_FormSlab");
                D.Click(m, "ctmFix");
                Form fix = (Form)D.Field(m, "m_FormFixSlab");
                // Opening the section form from the same slab form must dispose the fixing form
                // that is still open.
                D.Click(m, "ctmSection");
                // left open, it would keep this slab when the slab form is given another
                Assert.True(fix.IsDisposed);
            }
        }

        [Fact]
        public void ASlabForm_GivenAHandAddedSlabAfterAnImportedOne_DropsTheFormersSection()
        {
            using (frmDesigner f = Open(out Rcd rcd, out DrawingPanel dp))
            {
                Form m = Add(f, "rdoSlab", "m_FormSlab", "cboCode", "S15", "cboLevel", "2", "cboDirection", "水平");
                D.ClickAt(dp, new PointF(0, 0)); D.ClickAt(dp, new PointF(6000, 5000));
                // The imported slab fills the neighbouring 6000 x 5000 bay and copies the
                // hand-added slab's data before its own floor and section are set.
                PolygonObject imported = new PolygonObject(new[] { new PointF(6000, 0), new PointF(10000, 0), new PointF(10000, 5000), new PointF(6000, 5000) });
                imported.CopyData(dp.Polygons[0]);
                imported.Info.Set("Floor", "2"); imported.Info.Set("IdSection", rcd.SecSlabs[0].Id);
                // An id one above the panel's largest keeps the new polygon's id apart from the
                // hand-added slab's.
                imported.Id = dp.GetMaxId() + 1;
                dp.Polygons.Add(imported);
                m = Edit(f, dp, m, new PointF(9000, 4000), "m_FormSlab");
                Assert.StartsWith("2階", ((Control)D.Field(m, "txtLocation")).Text);
                // Picking the hand-added slab must reuse the same slab form instance and reset its
                // location text and its section id to 0, instead of keeping the imported slab's
                // values.
                D.ClickAt(dp, new PointF(4500, 4000));
                Assert.Same(m, D.Field(f, "m_FormSlab"));
                Assert.StartsWith("1階", ((Control)D.Field(m, "txtLocation")).Text);
                Assert.Equal(0, D.Field(m, "m_IdSection"));
            }
        }
    }
}
