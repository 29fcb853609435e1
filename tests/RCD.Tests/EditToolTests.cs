/*
 * Drives frmDesigner through FormDriver the way a user would. Menu items are clicked by control
 * name, plan clicks go through ClickAt in model millimetres, and the dialogs and message boxes a
 * job opens are answered by callbacks passed to FormDriver.Run. Each test opens a fresh designer
 * on a two-floor Rcd and seeds its panel through the helpers below. It then checks the panel's
 * objects, the tooltip on the panel, or private fields read off the forms. Tests that add objects
 * straight to the panel switch cboFloor to 2F and back to 1F before relying on visibility or
 * snapping.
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
    /// The View, Edit, Tools and Help menu jobs of frmDesigner, driven by menu clicks, clicks on
    /// the plan and answers to the windows they open.
    /// </summary>
    public class EditToolTests
    {
        /// <summary>
        /// Opens the designer with 1F selected, which matches the "_1F" suffix of the default
        /// layers AddColumn and AddLine use.
        /// </summary>
        static frmDesigner Open(out DrawingPanel dp)
        {
            Rcd rcd = new Rcd();
            rcd.SetFloorList("1F,0,一般階|2F,3500,一般階");
            frmDesigner f = FormDriver.Designer(rcd);
            dp = FormDriver.Panel(f);
            FormDriver.Set(f, "cboFloor", "1F");
            return f;
        }

        static PointObject AddColumn(DrawingPanel dp, float x, float y, string layer = "Column_1F")
        {
            // Every column starts as a 600 x 600 square with Code C1; a test that needs another
            // code overwrites it afterwards, as the search test does.
            PointObject column = new PointObject(new PointF(x, y), "", PointShapeEnum.Square, new SizeF(600, 600), Color.Red, 1f, DashStyle.Solid, layer);
            column.Info.Set("Code", "C1");
            dp.Points.Add(column);
            return column;
        }

        static LineObject AddLine(DrawingPanel dp, float x1, float y1, float x2, float y2, string layer = "Beam_1F")
        {
            // The line gets an empty name, so tests find beams by reference, not by name.
            LineObject line = new LineObject(new PointF(x1, y1), new PointF(x2, y2), "", layer);
            dp.Lines.Add(line);
            return line;
        }

        static PointF[] Points(DrawingPanel dp)
        {
            // Keeps the panel's order, so the Assert.Equal calls on these arrays check order as
            // well as positions: originals come first, then copies.
            return dp.Points.Cast<PointObject>().Select(p => p.Point).ToArray();
        }

        /// <summary>Two clicks that span a selection window.</summary>
        static void Window(DrawingPanel dp, float x1, float y1, float x2, float y2)
        {
            // The two clicks are opposite corners; area zoom uses this directly because it opens
            // no dialog to answer.
            FormDriver.ClickAt(dp, new PointF(x1, y1));
            FormDriver.ClickAt(dp, new PointF(x2, y2));
        }

        static Func<Form, bool> Distance(string x, string y)
        {
            // Builds a Run callback that recognises a frmDistance dialog and types the offset into
            // it, X then Y in mm.
            return FormDriver.Dialog<frmDistance>(d => { FormDriver.Set(d, "txtX", x); FormDriver.Set(d, "txtY", y); });
        }

        static string Tip(frmDesigner f, DrawingPanel dp)
        {
            // The measure jobs report their results in the tooltip attached to the drawing panel,
            // not in a dialog.
            return ((ToolTip)FormDriver.Field(f, "tip")).GetToolTip(dp);
        }

        [Fact]
        public void ViewMenu_TogglesALayerAndTurnsAllLayersOffAndOn()
        {
            using (frmDesigner f = Open(out DrawingPanel dp))
            {
                LineObject wall = AddLine(dp, 0, 0, 0, 3000, "Wall_1F");
                PointObject pile = AddColumn(dp, 1000, 1000, "Pile");   // piles show on the base floor
                LineObject grid = new LineObject(new PointF(0, 0), new PointF(8000, 0), "Y1", Color.SkyBlue, 1, DashStyle.DashDot, "BaseLine");
                dp.BaseLines.Add(grid);
                FormDriver.Set(f, "cboFloor", "2F");
                FormDriver.Set(f, "cboFloor", "1F");
                Assert.True(wall.Visible && pile.Visible && grid.Visible);

                // Only the wall layer toggles; the pile on layer "Pile" stays visible.
                FormDriver.Click(f, "mnuShowWall");
                Assert.False(wall.Visible);
                Assert.True(pile.Visible);
                FormDriver.Click(f, "mnuShowWall");
                Assert.True(wall.Visible);

                FormDriver.Click(f, "mnuHideAll");
                Assert.False(wall.Visible || pile.Visible || grid.Visible);
                FormDriver.Click(f, "mnuShowAll");
                Assert.True(wall.Visible && pile.Visible && grid.Visible);
            }
        }

        [Fact]
        public void AreaCopyThenAreaDelete_UndoAndRedo()
        {
            using (frmDesigner f = Open(out DrawingPanel dp))
            {
                AddColumn(dp, 1000, 1000);
                FormDriver.Click(f, "mnuAreaCopy");
                // The window around (1000,1000) picks the column, and a copy offset of (2000,0)
                // gives the second column at (3000,1000).
                FormDriver.Run(() => Window(dp, 500, 500, 1500, 1500), FormDriver.MessageBoxOk, Distance("2000", "0"));
                Assert.Equal(new[] { new PointF(1000, 1000), new PointF(3000, 1000) }, Points(dp));

                FormDriver.Click(f, "mnuAreaDelete");
                // This window encloses only the copy, so the original survives.
                FormDriver.Run(() => Window(dp, 2500, 500, 3500, 1500), FormDriver.MessageBoxOk);
                Assert.Equal(new[] { new PointF(1000, 1000) }, Points(dp));

                // Undo brings the deleted copy back, and Redo removes it again, leaving the same
                // single point.
                FormDriver.Click(f, "mnuUndo");
                Assert.Equal(2, Points(dp).Length);
                FormDriver.Click(f, "mnuRedo");
                Assert.Equal(new[] { new PointF(1000, 1000) }, Points(dp));
            }
        }

        [Fact]
        public void MultiSelect_MovesCopiesAndDeletesThePickedMembersOnly()
        {
            using (frmDesigner f = Open(out DrawingPanel dp))
            {
                AddColumn(dp, 1000, 1000);
                AddColumn(dp, 5000, 1000);
                // A right-button release ends picking in each multi-select job; the job then asks
                // for confirmation and, for move and copy, the offset.
                MouseEventArgs right = new MouseEventArgs(MouseButtons.Right, 1, 10, 10, 0);
                FormDriver.Click(f, "mnuMultiMove");
                FormDriver.Run(() => { FormDriver.ClickAt(dp, new PointF(1000, 1000)); FormDriver.Invoke(dp, "OnMouseUp", right); },
                    FormDriver.MessageBoxOk, Distance("0", "500"));
                // Only the picked column moves, by (0,500); the one at (5000,1000) stays put.
                Assert.Equal(new[] { new PointF(1000, 1500), new PointF(5000, 1000) }, Points(dp));

                FormDriver.Click(f, "mnuMultiCopy");
                FormDriver.Run(() => { FormDriver.ClickAt(dp, new PointF(5000, 1000)); FormDriver.Invoke(dp, "OnMouseUp", right); },
                    FormDriver.MessageBoxOk, Distance("0", "3000"));
                // The copy of (5000,1000) offset by (0,3000) lands at (5000,4000).
                Assert.Contains(new PointF(5000, 4000), Points(dp));

                FormDriver.Click(f, "mnuMultiDelete");
                FormDriver.Run(() => { FormDriver.ClickAt(dp, new PointF(5000, 4000)); FormDriver.Invoke(dp, "OnMouseUp", right); },
                    FormDriver.MessageBoxOk);
                // Deleting the picked copy leaves exactly the two earlier columns.
                Assert.Equal(new[] { new PointF(1000, 1500), new PointF(5000, 1000) }, Points(dp));
            }
        }

        [Fact]
        public void AreaMove_TakesTheColumnsBodyIn3DAlong()
        {
            using (frmDesigner f = Open(out DrawingPanel dp))
            {
                PointObject c1 = AddColumn(dp, 6000, 5000);
                // the ends of the column as frmColumn keeps them
                foreach (string k in new[] { "SX", "EX" }) c1.Info.Set(k, 6000f);
                foreach (string k in new[] { "SY", "EY" }) c1.Info.Set(k, 5000f);
                c1.Info.Set("SZ", 0f);
                c1.Info.Set("EZ", 3500f);
                FormDriver.Click(f, "mnuAreaMove");
                FormDriver.Run(() => Window(dp, 5500, 4500, 6500, 5500), FormDriver.MessageBoxOk, Distance("1000", "0"));

                FormDriver.Click(f, "mnu3D");
                frm3D view = (frm3D)FormDriver.Field(f, "m_Form3D");
                BufferGLX body = ((List<BufferGLX>)FormDriver.Field(view, "m_Bodies")).Single(b => b.Name == "Column");
                // The 3D body sits at the moved position, (6000+1000, 5000), so the column's
                // stored ends moved with the area move.
                Assert.Equal(new[] { 7000f, 5000f }, new[] { body.DistPoint.X, body.DistPoint.Y });
                view.Close();
            }
        }

        [Fact]
        public void Stretch_MovesTheLineEndInsideTheWindow()
        {
            using (frmDesigner f = Open(out DrawingPanel dp))
            {
                LineObject beam = AddLine(dp, 1000, 1000, 5000, 1000);
                FormDriver.Click(f, "mnuStretch");
                // The window holds only the End at (5000,1000), so Start stays and End moves by
                // 1000 to (6000,1000); this job answers no message box first.
                FormDriver.Run(() => Window(dp, 4500, 500, 5500, 1500), Distance("1000", "0"));
                Assert.Equal(new PointF(1000, 1000), beam.Start);
                Assert.Equal(new PointF(6000, 1000), beam.End);
            }
        }

        [Fact]
        public void Measure_ReportsDistanceBetweenPointsAndLines_AngleAndArea()
        {
            using (frmDesigner f = Open(out DrawingPanel dp))
            {
                foreach (float v in new[] { 0f, 1000f, 1500f, 4000f, 5000f })   // grid crossings to snap to
                {
                    // Grid lines at 0, 1000, 1500, 4000 and 5000 in both directions give the
                    // crossings the clicks below fall on.
                    dp.BaseLines.Add(new LineObject(new PointF(0, v), new PointF(8000, v), "Y" + v, Color.SkyBlue, 1, DashStyle.DashDot, "BaseLine"));
                    dp.BaseLines.Add(new LineObject(new PointF(v, 0), new PointF(v, 8000), "X" + v, Color.SkyBlue, 1, DashStyle.DashDot, "BaseLine"));
                }
                AddLine(dp, 1000, 1000, 5000, 1000);
                AddLine(dp, 1000, 4000, 5000, 4000);
                AddLine(dp, 1000, 1000, 4000, 4000);
                FormDriver.Set(f, "cboFloor", "2F");
                FormDriver.Set(f, "cboFloor", "1F");

                FormDriver.Click(f, "mnuDistanceFromPtoP");
                FormDriver.ClickAt(dp, new PointF(1000, 1000));
                // From (1000,1000) to (4000,5000) the offsets are 3000 and 4000, so the distance
                // is 5000 mm.
                FormDriver.ClickAt(dp, new PointF(4000, 5000));
                Assert.Equal("2点間距離 = 5000 mm", Tip(f, dp));

                FormDriver.Click(f, "mnuDistanceFromLtoL");
                // These clicks land on the beams at y 1000 and y 4000, which are 3000 mm apart.
                FormDriver.ClickAt(dp, new PointF(3000, 1000));
                FormDriver.ClickAt(dp, new PointF(3000, 4000));
                Assert.Equal("2線間距離 = 3000 mm", Tip(f, dp));

                FormDriver.Click(f, "mnuAngle");
                // The second click lands on the diagonal from (1000,1000) to (4000,4000), which is
                // 45° to the horizontal beam, with 135° as its supplement.
                FormDriver.ClickAt(dp, new PointF(3000, 1000));
                FormDriver.ClickAt(dp, new PointF(3000, 3000));
                Assert.Equal("2線間角度 = 45°(135°)", Tip(f, dp));

                FormDriver.Click(f, "mnuArea");
                // The last click repeats the first corner, closing a 1500 x 1000 mm rectangle:
                // 1,500,000 mm² reported as 1.500 m2.
                foreach (PointF p in new[] { new PointF(0, 0), new PointF(1500, 0), new PointF(1500, 1000), new PointF(0, 1000), new PointF(0, 0) })
                    FormDriver.ClickAt(dp, p);
                Assert.Equal("面積 = 1.500 m2", Tip(f, dp));
            }
        }

        [Fact]
        public void AreaZoomEnlargesTheWindowAndShowAllRestoresTheView()
        {
            using (frmDesigner f = Open(out DrawingPanel dp))
            {
                // Measures in screen pixels how wide 3000 mm of model space appears at the current
                // zoom.
                Func<int> width = () => dp.ConvertToUcs(new PointF(3000, 0)).X - dp.ConvertToUcs(PointF.Empty).X;
                int before = width();
                FormDriver.Click(f, "mnuAreaZoom");
                Window(dp, 0, 0, 3000, 3000);
                // Zooming to a 3000 x 3000 window must more than double the on-screen width.
                Assert.True(width() > 2 * before);

                FormDriver.Click(f, "mnuDisplayAll");
                // Display All must give back exactly the width measured before the zoom.
                Assert.Equal(before, width());
            }
        }

        [Fact]
        public void SearchByCode_ShowsTheMembersFloorAndHighlightsIt()
        {
            using (frmDesigner f = Open(out DrawingPanel dp))
            {
                PointObject c2 = AddColumn(dp, 1000, 1000);
                c2.Info.Set("Code", "C2");
                PointObject c1 = AddColumn(dp, 3000, 1000);
                FormDriver.Set(f, "cboFloor", "2F");
                ((ToolStripTextBox)FormDriver.Control(f, "ttbSearch")).Text = "1FC2";
                string message = null;
                FormDriver.Run(() => FormDriver.Click(f, "tbtSearch"),
                    form => FormDriver.MessageBoxOk(form) && (message = (string)FormDriver.Field(form, "msgbox_text")) != null);

                Assert.Equal("1F階に指定したﾒﾝﾊﾞｰが見つかりました。", message);
                Assert.Equal("1F", ((ComboBox)FormDriver.Control(f, "cboFloor")).Text);
                // c1 is on the same floor but keeps Code C1, so only c2 is highlighted.
                Assert.True(c2.HighLight);
                Assert.False(c1.HighLight);
            }
        }

        [Fact]
        public void Help_ManualNotShippedIsReported_VersionOpensItsWindow()
        {
            using (frmDesigner f = Open(out DrawingPanel dp))
            {
                string message = null;
                FormDriver.Run(() => FormDriver.Click(f, "mnuManual"),
                    form => FormDriver.MessageBoxOk(form) && (message = (string)FormDriver.Field(form, "msgbox_text")) != null);
                // The manual PDF is not beside the test binaries, so the job reports the file it
                // looked for as not found.
                Assert.EndsWith("マニュアル.pdf\nが見つかりません。", message);

                // The version window opens as a frmVersion dialog whose label text begins with
                // "Version ".
                FormDriver.Run(() => FormDriver.Click(f, "mnuVersion"), FormDriver.Dialog<frmVersion>(v =>
                    Assert.StartsWith("Version ", ((Label)FormDriver.Control(v, "lblVersion")).Text)));
            }
        }
    }
}
