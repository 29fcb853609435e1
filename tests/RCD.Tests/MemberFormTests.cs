/*
 * Drives the designer's member panel as a user would. Open builds an Rcd with two floors and two
 * sections of each kind, shows frmDesigner and adds four named grid lines to its panel. The
 * helpers Add, Edit and Delete press the panel's buttons and click on the drawing. Each test then
 * checks that the drawn point, line or polygon carries the layer and section the form chose, or
 * that refused input leaves nothing drawn or saved. Section forms are reached from a member form's
 * ctmSection item and read through their private fields.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RCD;
using SYRALIO;
using Xunit;
using D = RCD.Tests.FormDriver;

namespace RCD.Tests
{
    /// <summary>
    /// The member jobs of frmDesigner's left panel: a member added through its form
    /// (layer radio, 追加, the form filled, then drawn on the panel) is on the panel with its
    /// section in Rcd, and is edited (選択, the form changed, 更新) or deleted (削除) as a user would.
    /// </summary>
    public class MemberFormTests
    {
        /// <summary>A job with two floors (1F the base floor, where footings show) and two sections of each kind, and grid lines to snap to.</summary>
        static frmDesigner Open(out Rcd rcd, out DrawingPanel dp)
        {
            rcd = new Rcd();
            // Floors are written as name,level,kind, separated by "|": 1F at level 0 and 2F at
            // 3500.
            rcd.SetFloorList("1F,0,一般階|2F,3500,一般階");
            // Column and beam sections carry a floor name; the wall, slab and footing sections are
            // made without one.
            foreach (string code in new[] { "C1", "C2" })
            {
                SecColumn c = new SecColumn(); c.Floor = "1F"; c.Name = code; c.Shape = "矩形"; c.Size = new SizeF(600, 600);
                rcd.SecColumns.Add(c);
            }
            foreach (string code in new[] { "G1", "G2" })
            {
                SecBeam b = new SecBeam(); b.Floor = "2F"; b.Name = code; b.Section = "同一形状＋同一配筋"; b.Size = new SizeF(400, 700);
                rcd.SecBeams.Add(b);
            }
            foreach (string code in new[] { "W18", "W20" })
            {
                SecWall w = new SecWall(); w.Name = code; w.t = 180;
                rcd.SecWalls.Add(w);
            }
            foreach (string code in new[] { "S15", "S18" })
            {
                SecSlab s = new SecSlab(); s.Name = code; s.t = 150;
                rcd.SecSlabs.Add(s);
            }
            foreach (string code in new[] { "F1", "F2" })
            {
                SecFooting f = new SecFooting(); f.Name = code; f.Shape = "矩形";
                // Size is set field by field: a 2000 by 2000 square, 800 deep. The rotation test's
                // 2828 width rests on this square.
                f.Size.Dx = 2000; f.Size.Dy = 2000; f.Size.Depth = 800;
                rcd.SecFootings.Add(f);
            }
            frmDesigner form = D.Designer(rcd);
            dp = D.Panel(form);
            // The grid lines go straight onto the panel after the form is made: X1 and X2 vertical
            // at x 0 and 6000, Y1 and Y2 horizontal at y 0 and 5000. The points the tests click
            // lie on these lines or their crossings.
            dp.BaseLines.Add(new PointF(0, 0), new PointF(0, 10000), "X1");
            dp.BaseLines.Add(new PointF(6000, 0), new PointF(6000, 10000), "X2");
            dp.BaseLines.Add(new PointF(0, 0), new PointF(10000, 0), "Y1");
            dp.BaseLines.Add(new PointF(0, 5000), new PointF(10000, 5000), "Y2");
            return form;
        }

        /// <summary>Picks the layer radio, clicks 追加 and returns the member form it opens.</summary>
        static Form Add(frmDesigner f, string radio, string formField)
        {
            // Setting the radio to True picks the member kind before 追加. The form named by
            // formField must be visible afterwards, or the assertion fails.
            D.Set(f, radio, "True");
            D.Click(f, "btnAdd");
            Form m = (Form)D.Field(f, formField);
            Assert.True(m.Visible);
            return m;
        }

        /// <summary>Closes the add window, selects the member at p (編集) and returns its form.</summary>
        static Form Edit(frmDesigner f, DrawingPanel dp, PointF p, string formField)
        {
            ((Form)D.Field(f, formField)).Close();   // the add window is closed first
            D.Click(f, "btnEdit");
            // After 編集, a click at p selects the member there and loads it into the same form
            // field, which is read back.
            D.ClickAt(dp, p);
            return (Form)D.Field(f, formField);
        }

        static void Delete(frmDesigner f, DrawingPanel dp, PointF p)
        {
            // 削除 comes first; the click at p then shows a message box, which is answered OK.
            D.Click(f, "btnDelete");
            D.Run(() => D.ClickAt(dp, p), D.MessageBoxOk);
        }

        [Fact]
        public void Column_IsAddedWithItsSection_AndEditedToAnotherSection()
        {
            using (frmDesigner f = Open(out Rcd rcd, out DrawingPanel dp))
            {
                Form m = Add(f, "rdoColumn", "m_FormColumn");
                D.Set(m, "cboCode", "C1"); D.Set(m, "cboKind", "柱"); D.Set(m, "cboBottom", "1F"); D.Set(m, "cboTop", "2F");
                // One click at the X2/Y2 crossing places the column as a single point.
                D.ClickAt(dp, new PointF(6000, 5000));

                PointObject col = Assert.Single(Enumerable.Range(0, dp.Points.Count).Select(i => dp.Points[i]));
                Assert.StartsWith("Column_", col.Layer);
                // Assert.Same checks that the member maps to the very C1 object in SecColumns, not
                // to an equal copy.
                Assert.Same(rcd.SecColumns[0], rcd.GetSecColumn(col));

                // The column is selected at its own point, so the click lands exactly on it.
                m = Edit(f, dp, col.Point, "m_FormColumn");
                D.Set(m, "cboCode", "C2");
                D.Click(m, "btnUpdate");
                // After 更新 the same point maps to the second section, C2.
                Assert.Same(rcd.SecColumns[1], rcd.GetSecColumn(dp.Points[0]));
            }
        }

        [Fact]
        public void Beam_IsAddedWithItsSection_AndDeleted()
        {
            using (frmDesigner f = Open(out Rcd rcd, out DrawingPanel dp))
            {
                Form m = Add(f, "rdoBeam", "m_FormBeam");
                D.Set(m, "cboCode", "G1"); D.Set(m, "cboKind", "大梁"); D.Set(m, "cboStart", "2F"); D.Set(m, "cboEnd", "2F");
                // Two clicks give the beam's start and end along Y2, from X1 to X2, 6000 long.
                D.ClickAt(dp, new PointF(0, 5000));
                D.ClickAt(dp, new PointF(6000, 5000));

                LineObject beam = Assert.Single(Enumerable.Range(0, dp.Lines.Count).Select(i => dp.Lines[i]));
                Assert.StartsWith("Beam_", beam.Layer);
                Assert.Same(rcd.SecBeams[0], rcd.GetSecBeam(beam));

                // The delete click is at the beam's midpoint, 3000 along the line from 0 to 6000.
                Delete(f, dp, new PointF(3000, 5000));
                Assert.Equal(0, dp.Lines.Count);
            }
        }

        [Fact]
        public void Wall_IsAddedWithItsSection_AndEditedToAnotherSection()
        {
            using (frmDesigner f = Open(out Rcd rcd, out DrawingPanel dp))
            {
                Form m = Add(f, "rdoWall", "m_FormWall");
                D.Set(m, "cboCode", "W18"); D.Set(m, "cboBottom", "1F"); D.Set(m, "cboTop", "2F");
                // The wall runs along X2 from Y1 to Y2, 5000 long; it is later picked at its
                // midpoint, (6000, 2500).
                D.ClickAt(dp, new PointF(6000, 0));
                D.ClickAt(dp, new PointF(6000, 5000));

                LineObject wall = Assert.Single(Enumerable.Range(0, dp.Lines.Count).Select(i => dp.Lines[i]));
                Assert.StartsWith("Wall_", wall.Layer);
                Assert.Same(rcd.SecWalls[0], rcd.GetSecWall(wall));

                m = Edit(f, dp, new PointF(6000, 2500), "m_FormWall");
                D.Set(m, "cboCode", "W20");
                D.Click(m, "btnUpdate");
                Assert.Same(rcd.SecWalls[1], rcd.GetSecWall(dp.Lines[0]));
            }
        }

        [Fact]
        public void Slab_IsAddedWithItsSection_AndEditedToAnotherSection()
        {
            using (frmDesigner f = Open(out Rcd rcd, out DrawingPanel dp))
            {
                Form m = Add(f, "rdoSlab", "m_FormSlab");
                D.Set(m, "cboCode", "S15"); D.Set(m, "cboLevel", "2F"); D.Set(m, "cboDirection", "水平");
                // The two clicks span X1 to X2 and Y1 to Y2; the slab is later picked at (3000,
                // 2500), halfway between them.
                D.ClickAt(dp, new PointF(0, 0));
                D.ClickAt(dp, new PointF(6000, 5000));

                PolygonObject slab = Assert.Single(Enumerable.Range(0, dp.Polygons.Count).Select(i => dp.Polygons[i]));
                Assert.StartsWith("Slab_", slab.Layer);
                Assert.Same(rcd.SecSlabs[0], rcd.GetSecSlab(slab));

                m = Edit(f, dp, new PointF(3000, 2500), "m_FormSlab");
                D.Set(m, "cboCode", "S18");
                D.Click(m, "btnUpdate");
                Assert.Same(rcd.SecSlabs[1], rcd.GetSecSlab(dp.Polygons[0]));
            }
        }

        [Fact]
        public void Footing_IsAddedWithItsSection_AndDeleted()
        {
            using (frmDesigner f = Open(out Rcd rcd, out DrawingPanel dp))
            {
                Form m = Add(f, "rdoFooting", "m_FormFooting");
                D.Set(m, "cboCode", "F1"); D.Set(m, "cboLevel", "1F");
                // The footing is placed with one click. Its layer is plain Footing with no floor
                // suffix, unlike the Column_, Beam_, Wall_ and Slab_ layers checked above.
                D.ClickAt(dp, new PointF(6000, 5000));

                PolygonObject footing = Assert.Single(Enumerable.Range(0, dp.Polygons.Count).Select(i => dp.Polygons[i]));
                Assert.Equal("Footing", footing.Layer);
                Assert.Same(rcd.SecFootings[0], rcd.GetSecFooting(footing));
                Delete(f, dp, new PointF(6000, 5000));
                Assert.Equal(0, dp.Polygons.Count);
            }
        }

        [Fact]
        public void Footing_EditedToARotation_IsTurnedWhereItStands()
        {
            using (frmDesigner f = Open(out Rcd rcd, out DrawingPanel dp))
            {
                Form m = Add(f, "rdoFooting", "m_FormFooting");
                D.Set(m, "cboCode", "F1"); D.Set(m, "cboLevel", "1F");
                D.ClickAt(dp, new PointF(6000, 5000));

                m = Edit(f, dp, new PointF(6000, 5000), "m_FormFooting");
                D.Set(m, "txtRotate", "45");
                D.Click(m, "btnUpdate");
                PolygonObject footing = dp.Polygons[0];
                Assert.InRange(footing.MaxSize.Width, 2828f, 2829f);   // 2000 x 2000 turned 45 degrees
                // The centre stays at the click point (6000, 5000), so the turn is about the
                // footing's own centre.
                Assert.Equal(6000f, footing.Cx, 0);
                Assert.Equal(5000f, footing.Cy, 0);
            }
        }

        [Fact]
        public void AMemberWithNoCodeChosen_IsRefusedAndNotDrawn()
        {
            using (frmDesigner f = Open(out Rcd rcd, out DrawingPanel dp))
            {
                Form m = Add(f, "rdoColumn", "m_FormColumn");
                D.Set(m, "cboKind", "柱"); D.Set(m, "cboBottom", "1F"); D.Set(m, "cboTop", "2F");
                // With no code chosen, the placing click brings up a message box, and no point is
                // added.
                D.Run(() => D.ClickAt(dp, new PointF(6000, 5000)), D.MessageBoxOk);
                Assert.Equal(0, dp.Points.Count);
            }
        }

        [Fact]
        public void ASectionWithAnEmptyCode_IsRefusedByItsSectionForm()
        {
            using (frmDesigner f = Open(out Rcd rcd, out DrawingPanel dp))
            {
                Form m = Add(f, "rdoColumn", "m_FormColumn");
                D.Click(m, "ctmSection");
                Form sec = (Form)D.Field(m, "m_FormSecColumn");
                D.Set(sec, "txtCode", "");
                // Saving with an empty code is answered by a message box; the count stays at the
                // two sections Open made.
                D.Run(() => D.Click(sec, "btnUpdate"), D.MessageBoxOk);
                Assert.Equal(2, rcd.SecColumns.Count);
            }
        }

        [Fact]
        public void AColumnSectionWithNoCorner_IsSavedWithItsFc_TheIntervalAndTiePitchLeftBlank()
        {
            using (frmDesigner f = Open(out Rcd rcd, out DrawingPanel dp))
            {
                Form m = Add(f, "rdoColumn", "m_FormColumn");
                D.Click(m, "ctmSection");
                Form sec = (Form)D.Field(m, "m_FormSecColumn");
                // Even entries name a control and the entry after each holds the text set into it;
                // all are set in order.
                string[] fields = { "txtCode", "C3", "cboFloor", "1F", "cboKind", "主柱", "cboFc", "FC24",
                    "txtKn", "40", "txtKe", "40", "txtKs", "40", "txtKw", "40", "txtBBandPitch", "100", "cboMainBar", "D25", "cboBandBar", "D13", "cboBandShape", "O型",
                    "nudBMainX1", "4", "nudBMainY1", "4", "nudBBandX", "2", "nudBBandY", "2", "cboShape", "矩形", "txtX", "600", "txtY", "600" };
                // 中子間隔 and the tie pitch stay blank: corner 無 and no ties ask for neither, and no
                // window may open while the form is filled (the section is drawn as it is).
                D.Guard(() => { for (int i = 0; i < fields.Length; i += 2) D.Set(sec, fields[i], fields[i + 1]); });
                D.Run(() => D.Click(sec, "btnUpdate"), D.MessageBoxOk);
                // The new C3 section keeps the FC24 chosen in cboFc.
                Assert.Equal("FC24", rcd.SecColumns.Single(c => c.Name == "C3").Fc);
            }
        }

        [Fact]
        public void AColumnSectionsHint_IsWiredOnceHoweverOftenTheMouseEnters()
        {
            using (frmDesigner f = Open(out Rcd rcd, out DrawingPanel dp))
            {
                Form m = Add(f, "rdoColumn", "m_FormColumn");
                D.Click(m, "ctmSection");
                Form sec = (Form)D.Field(m, "m_FormSecColumn");
                Control pitch = (Control)D.Control(sec, "txtBSpacingPitch");
                // Raises enter and leave three times. If the hint handler were added on each
                // enter, the single removal below would leave copies, and the fourth enter would
                // fill the status text.
                for (int i = 0; i < 3; i++) { D.Invoke(pitch, "OnMouseEnter", EventArgs.Empty); D.Invoke(pitch, "OnMouseLeave", EventArgs.Empty); }
                // the hint wired once when the form loaded, unwired once, shows no more
                pitch.MouseEnter -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), sec,
                    sec.GetType().GetMethod("Control_MouseEnter", BindingFlags.Instance | BindingFlags.NonPublic));
                // With the handler removed once, this enter must leave sl empty.
                D.Invoke(pitch, "OnMouseEnter", EventArgs.Empty);
                Assert.Equal("", ((ToolStripItem)D.Field(sec, "sl")).Text);
            }
        }

        [Fact]
        public void ASecondBeamSection_IsSavedInTheSameWindow()
        {
            using (frmDesigner f = MemberJobTests.Open(out Rcd rcd, out DrawingPanel dp))
            {
                Form m = Add(f, "rdoBeam", "m_FormBeam");
                D.Set(m, "cboCode", "G1");
                D.Click(m, "ctmSection");
                Form sec = (Form)D.Field(m, "m_FormSecBeam");
                // txtSD sets the beam's depth: 800 is saved on G1 first.
                D.Set(sec, "txtSD", "800");
                D.Run(() => D.Click(sec, "btnUpdate"), D.MessageBoxOk);
                // Changing floor and code in the still-open window makes the next 更新 save G3 at
                // 900, leaving G1 at 800.
                D.Set(sec, "cboFloor", "2"); D.Set(sec, "txtCode", "G3");   // a new section
                D.Set(sec, "txtSD", "900");
                D.Run(() => D.Click(sec, "btnUpdate"), D.MessageBoxOk);
                // GetSize("START").Height reads each section's depth at its start end.
                Assert.Equal(new[] { 800f, 900f }, new[] { "G1", "G3" }.Select(n => rcd.SecBeams.Single(b => b.Name == n).GetSize("START").Height));
            }
        }

        [Fact]
        public void AWallSectionSavedAndOpenedAgain_IsSavedAgain()
        {
            using (frmDesigner f = MemberJobTests.Open(out Rcd rcd, out DrawingPanel dp))
            {
                Form m = Add(f, "rdoWall", "m_FormWall");
                D.Set(m, "cboCode", "W18");
                // Each pass opens the section form anew from ctmSection, changes one field, saves
                // and closes it, so the second pass edits a section that was saved once already.
                foreach (string[] edit in new[] { new[] { "cboStrength", "SD345" }, new[] { "txtThickness", "200" } })
                {
                    D.Click(m, "ctmSection");
                    Form sec = (Form)D.Field(m, "m_FormSecWall");
                    D.Set(sec, edit[0], edit[1]);
                    D.Run(() => D.Click(sec, "btnUpdate"), D.MessageBoxOk);
                    sec.Close();
                }
                // Both edits land on the one wall section: thickness 200 and strength SD345.
                // Single also fails if a second wall section was added.
                Assert.Equal(200f, rcd.SecWalls.Single().t);
                Assert.Equal("SD345", rcd.SecWalls.Single().BarStrength);
            }
        }
    }
}
