/*
 * Drives the designer form through its menus on a small in-memory job and checks what three of the
 * views it opens produce. NewJob builds the Rcd data with a column section C1 and a beam section
 * G1, and DrawJob puts grid lines, three column points and one beam line on the designer's panel.
 * The views tie each drawn member to a section through its Info "Code" value. Each test builds the
 * job, opens a view, then reads that view's private fields or open forms through FormDriver. The
 * designer sits in a using block, so it is disposed when each test ends.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using RCD;
using SYRALIO;
using Xunit;

namespace RCD.Tests
{
    /// <summary>
    /// The views opened from frmDesigner on a small job: grid line Y1 with two 1F
    /// columns and a 1F beam between them (and a 2F column above one of them).
    /// </summary>
    public class ViewTests
    {
        /// <summary>
        /// Builds the job data: two floors, plus one section each for C1 and G1, whose names match
        /// the "Code" values DrawJob writes, so the drawn members can find their sections.
        /// </summary>
        static Rcd NewJob()
        {
            Rcd rcd = new Rcd();
            // Floors are separated by "|" and each floor has three comma-separated fields.
            rcd.SetFloorList("1F,0,1F|2F,3500,2F");
            SecColumn c = new SecColumn();
            c.Id = 1; c.Floor = "1F"; c.Name = "C1"; c.Shape = "矩形"; c.Size = new SizeF(600, 600); c.Fc = "Fc24";
            c.Kn = 40; c.Ke = 40; c.Ks = 40; c.Kw = 40; c.Interval = 25;
            c.Bar.MainBar = new Rebar("D22", "SD345"); c.Bar.NofMainX1 = 4; c.Bar.NofMainY1 = 4;
            c.Bar.BandBar = new Rebar("D13", "SD295"); c.Bar.NofBandX = 2; c.Bar.NofBandY = 2; c.Bar.BandPitch = 100;
            rcd.SecColumns.Add(c);
            SecBeam b = new SecBeam();
            b.Id = 2; b.Floor = "1F"; b.Name = "G1"; b.Section = "同一形状＋同一配筋"; b.SectionType = "同一形状"; b.BarType = "同一配筋";
            b.Size = new SizeF(400, 700); b.Fc = "Fc24"; b.Kt = 40; b.Kb = 40; b.Kl = 40; b.Kr = 40; b.Interval = 25;
            b.Bar.MainBar = new Rebar("D25", "SD390"); b.Bar.NofMainTop1 = 4; b.Bar.NofMainBottom1 = 3;
            b.Bar.StirrupBar = new Rebar("D13", "SD295"); b.Bar.NofStirrup = 2; b.Bar.StirrupPitch = 150;
            rcd.SecBeams.Add(b);
            return rcd;
        }

        /// <summary>
        /// Lays every member on y = 1000, which is grid line Y1; the columns sit at x = 1000 and
        /// 7000 on grid lines X1 and X2, and the beam runs from one column to the other.
        /// </summary>
        static void DrawJob(DrawingPanel dp)
        {
            dp.BaseLines.Add(new LineObject(new PointF(0, 1000), new PointF(8000, 1000), "Y1", Color.SkyBlue, 1, DashStyle.DashDot, "BaseLine"));
            dp.BaseLines.Add(new LineObject(new PointF(1000, 0), new PointF(1000, 2000), "X1", Color.SkyBlue, 1, DashStyle.DashDot, "BaseLine"));
            dp.BaseLines.Add(new LineObject(new PointF(7000, 0), new PointF(7000, 2000), "X2", Color.SkyBlue, 1, DashStyle.DashDot, "BaseLine"));
            foreach (string at in new[] { "1F,1000", "1F,7000", "2F,1000" })
            {
                // For "2F,1000", a[0] is "2F", which gives layer "Column_2F" and Floor "2F", and
                // a[1] is 1000, the column's x position.
                string[] a = at.Split(',');
                PointObject column = new PointObject(new PointF(Convert.ToSingle(a[1]), 1000), "", PointShapeEnum.Square, new SizeF(600, 600), Color.Red, 1f, DashStyle.Solid, "Column_" + a[0]);
                column.Info.Set("Floor", a[0]);
                column.Info.Set("Code", "C1");
                dp.Points.Add(column);
            }
            LineObject beam = new LineObject(new PointF(1000, 1000), new PointF(7000, 1000), "", "Beam_1F");
            // The thickness of 400 equals the first part of the beam's "400x700" size.
            beam.Thickness = 400;
            beam.Info.Set("Floor", "1F");
            beam.Info.Set("Code", "G1");
            beam.Info.Set("Size", "400x700");
            dp.Lines.Add(beam);
        }

        [Fact]
        public void ElevationOfAGridLine_ShowsItsColumnsAndBeam()
        {
            using (frmDesigner f = FormDriver.Designer(NewJob()))
            {
                DrawJob(FormDriver.Panel(f));
                FormDriver.Click(f, "mnuElevation");
                frmElevation el = (frmElevation)FormDriver.Field(f, "m_FormElevation");
                FormDriver.Set(el, "cboBaseLine", "Y1");

                // Collects the layer name of every polygon in the elevation, reading them by
                // index.
                List<string> layers = Enumerable.Range(0, el.Dp.Polygons.Count).Select(i => el.Dp.Polygons[i].Layer).ToList();
                Assert.Equal(3, layers.Count(l => l.StartsWith("Column_")));   // both 1F columns and the 2F one
                Assert.Equal(1, layers.Count(l => l == "Beam_1F"));
                Assert.Contains("X2", Enumerable.Range(0, el.Dp.BaseLines.Count).Select(i => el.Dp.BaseLines[i].Name));
            }
        }

        [Fact]
        public void View3D_BuildsBuffersForTheFloorsMembersOnMesa()
        {
            Rcd rcd = NewJob();
            using (frmDesigner f = FormDriver.Designer(rcd))
            {
                DrawJob(FormDriver.Panel(f));
                // The floor is chosen before the 3D view opens, so the view shows only 1F members
                // and leaves out the 2F column.
                FormDriver.Set(f, "cboFloor", "1F");
                FormDriver.Click(f, "mnu3D");
                frm3D view = (frm3D)FormDriver.Field(f, "m_Form3D");

                // Checks that the Rcd flag stays false while the 3D buffers are built.
                Assert.False(rcd.AccessViolation);
                List<BufferGLX> bodies = (List<BufferGLX>)FormDriver.Field(view, "m_Bodies");
                List<BufferGLX> bars = (List<BufferGLX>)FormDriver.Field(view, "m_Bars");
                Assert.Equal(2, bodies.Count(b => b.Name == "Column"));       // the 2F column is left out
                Assert.Contains(bodies, b => b.Name != "Column");
                Assert.NotEmpty(bars);
                view.Close();
            }
        }

        [Fact]
        public void SectionChangedInTheSectionList_IsChangedInRcd()
        {
            Rcd rcd = NewJob();
            using (frmDesigner f = FormDriver.Designer(rcd))
            {
                FormDriver.Click(f, "mnuSectionList");
                frmSectionList list = Application.OpenForms.OfType<frmSectionList>().Single();
                C1FlexGridEx fg = (C1FlexGridEx)FormDriver.Field(list, "fg");
                // Selects the single cell at row 2, column 1, so Edit opens that row's section.
                fg.Select(2, 1, 2, 1);
                // An error box while the section loads is closed and reported, not left waiting.
                List<string> errors = new List<string>();
                // The handler runs every 100 ms while btnEdit's click is being handled. Any open
                // form whose type name contains "MessageBox" has its text recorded and is closed,
                // so Assert.Empty fails with that text in place of a stuck test.
                Timer guard = new Timer { Interval = 100 };
                guard.Tick += (s, e) => Application.OpenForms.OfType<Form>().Where(m => m.GetType().Name.Contains("MessageBox")).ToList()
                    .ForEach(m => { errors.Add(m.Text); m.Close(); });
                guard.Start();
                FormDriver.Click(list, "btnEdit");
                // Stopped at once, so later message boxes are left to the normal handling at the
                // update step.
                guard.Stop();
                Assert.Empty(errors);
                frmSecColumn sec = Application.OpenForms.OfType<frmSecColumn>().Single();
                FormDriver.Set(sec, "txtKn", "50");
                FormDriver.Run(() => FormDriver.Click(sec, "btnUpdate"), FormDriver.MessageBoxOk);

                // Kn started at 40 in NewJob, so 50 shows the txtKn value reached both the Rcd
                // section and the list's table row.
                Assert.Equal(50f, rcd.SecColumns.Single().Kn);
                Assert.Equal(50f, Convert.ToSingle(list.Table.Rows[0]["Kn"]));
                sec.Close();
                list.Close();
            }
        }
    }
}
