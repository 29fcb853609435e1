/*
 * Drives the real frmDesigner inside its own modal loop. RunShown opens it with ShowDialog, runs
 * the test body from the Shown event with the private panel field "dp", closes the form, and
 * rethrows any failure after the loop ends with its original stack. Get and Call reach private
 * fields and methods by reflection. NewJob builds an Rcd with two floors, one column section C1
 * and one beam section G1, and AddColumn places a column point with Floor and Code info on a
 * per-floor layer. The facts cover save, new and open, per-floor layer check boxes, and undo of an
 * area move whose dialogs a timer answers.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using RCD;
using SYRALIO;
using Xunit;

namespace RCD.Tests
{
    /// <summary>
    /// The main window, created behind the trial check as the tests must (new frmDesigner(new Rcd()))
    /// and shown modally as Program.Main shows it: open/save of a job, the layer check boxes, and
    /// undo of an area move.
    /// </summary>
    public class DesignerTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>
        /// The lookup uses only the runtime type, so a private field declared on a base class is
        /// not found and GetValue then throws; FormDriver.Field walks the base types instead.
        /// </summary>
        static T Get<T>(object o, string name) { return (T)o.GetType().GetField(name, Any).GetValue(o); }
        static object Call(object o, string name, params object[] args) { return o.GetType().GetMethod(name, Any).Invoke(o, args); }

        /// <summary>Runs body once the designer is shown by ShowDialog, then closes it.</summary>
        static void RunShown(Rcd rcd, Action<frmDesigner, DrawingPanel> body)
        {
            ExceptionDispatchInfo error = null;
            using (frmDesigner f = new frmDesigner(rcd))
            {
                f.Shown += (s, e) =>
                {
                    // An assertion failing inside the event is captured instead of escaping the
                    // ShowDialog loop, and Close in finally makes ShowDialog return either way.
                    // Reflection wraps exceptions in TargetInvocationException, so the inner one
                    // is kept to report the real failure.
                    try { body(f, Get<DrawingPanel>(f, "dp")); }
                    catch (Exception ex) { error = ExceptionDispatchInfo.Capture(ex is TargetInvocationException ? ex.InnerException : ex); }
                    finally { f.Close(); }
                };
                f.ShowDialog();
            }
            // The failure is rethrown only after the form is disposed, keeping its original stack
            // trace.
            if (error != null) error.Throw();
        }

        static Rcd NewJob()
        {
            Rcd rcd = new Rcd();
            // The two floors are separated by '|', and the open test later expects their names to
            // be 1F and 2F.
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

        static PointObject AddColumn(DrawingPanel dp, string floor, float x, float y)
        {
            // The layer name "Column_" plus the floor is what the per-floor layer check works on.
            PointObject column = new PointObject(new PointF(x, y), "", PointShapeEnum.Square, new SizeF(600, 600), Color.Red, 1f, DashStyle.Solid, "Column_" + floor);
            column.Info.Set("Floor", floor);
            column.Info.Set("Code", "C1");
            dp.Points.Add(column);
            return column;
        }

        [Fact]
        public void SavedJobIsBackAfterNewAndOpen()
        {
            // The folder and file name are fixed and never removed, so each run overwrites the
            // same Job.rcd.
            string folder = Path.Combine(Path.GetTempPath(), "RcdDesignerTests");
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "Job.rcd");

            RunShown(NewJob(), (f, dp) =>
            {
                Rcd rcd = Get<Rcd>(f, "m_Rcd");
                AddColumn(dp, "1F", 1000, 1000);
                LineObject beam = new LineObject(new PointF(1000, 1000), new PointF(7000, 1000), "", "Beam_1F");
                beam.Info.Set("Floor", "1F");
                beam.Info.Set("Code", "G1");
                dp.Lines.Add(beam);

                // Check returns an empty string when it finds nothing to report, and only then
                // does the test save.
                Assert.Equal(string.Empty, Call(f, "Check"));
                Call(f, "SaveData", file);
                // New must empty the panel, the column sections and the floor list, so the values
                // found after Open can only have come from the file.
                Call(f, "mnuNew_Click", f, EventArgs.Empty);
                Assert.Empty(dp.Points.Cast<PointObject>());
                Assert.Empty(rcd.SecColumns);
                Assert.Empty(rcd.FloorList);

                Call(f, "OpenFile", file);
                PointObject column = dp.Points.Cast<PointObject>().Single();
                Assert.Equal("Column_1F", column.Layer);
                Assert.Equal(new PointF(1000, 1000), column.Point);
                Assert.Equal("C1", column.Info["Code"].ToString());
                LineObject line = dp.Lines.Cast<LineObject>().Single();
                Assert.Equal("Beam_1F", line.Layer);
                Assert.Equal("G1", line.Info["Code"].ToString());
                Assert.Equal("C1", rcd.SecColumns.Single().Name);
                Assert.Equal("G1", rcd.SecBeams.Single().Name);
                // The floor order is not asserted, so the names are sorted first.
                Assert.Equal(new[] { "1F", "2F" }, rcd.FloorList.Select(x => x.Name).OrderBy(x => x));
                Assert.Equal(2, Get<ComboBox>(f, "cboFloor").Items.Count);
                Assert.Contains(file, rcd.RecentFiles);
            });
        }

        [Fact]
        public void LayerCheckBoxHidesItsLayerOnTheShownFloorOnly()
        {
            RunShown(NewJob(), (f, dp) =>
            {
                PointObject column1 = AddColumn(dp, "1F", 1000, 1000);
                PointObject column2 = AddColumn(dp, "2F", 1000, 1000);
                // Setting the combo's text selects the shown floor.
                Get<ComboBox>(f, "cboFloor").Text = "1F";
                CheckBox chkColumn = Get<CheckBox>(f, "chkColumn");

                // Unticking hides the shown floor's column and also unticks the matching menu
                // item, so the two controls stay in step.
                chkColumn.Checked = false;
                Assert.False(column1.Visible);
                Assert.False(Get<ToolStripMenuItem>(f, "mnuShowColumn").Checked);

                chkColumn.Checked = true;
                Assert.True(column1.Visible);
                // Re-ticking shows only the shown floor's column.
                Assert.False(column2.Visible);   // another floor's column stays hidden
            });
        }

        [Fact]
        public void UndoAfterAreaMovePutsTheObjectsBack()
        {
            RunShown(NewJob(), (f, dp) =>
            {
                AddColumn(dp, "1F", 1000, 1000);
                Get<ComboBox>(f, "cboFloor").Text = "1F";
                Call(f, "mnuAreaMove_Click", f, EventArgs.Empty);

                // The move asks twice: the warning box (OK) and the distance (x 1000).
                Timer answer = new Timer { Interval = 100 };
                answer.Tick += (s, e) =>
                {
                    // The active form is added to the open forms and duplicates are removed. Null
                    // forms, hidden forms and the designer itself are skipped.
                    foreach (Form dlg in Application.OpenForms.Cast<Form>().Concat(new[] { Form.ActiveForm }).Distinct().ToArray())
                    {
                        if (dlg == null || dlg == f || !dlg.Visible) continue;
                        frmDistance distance = dlg as frmDistance;
                        // The distance is set before OK, giving a move of 1000 in X.
                        if (distance != null) distance.X = 1000;
                        Button ok = dlg.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "OK" || b.DialogResult == DialogResult.OK);
                        // OK is found by its text or its DialogResult; when there is none, setting
                        // DialogResult closes the modal form anyway.
                        if (ok != null) ok.PerformClick(); else dlg.DialogResult = DialogResult.OK;
                    }
                };
                answer.Start();
                try
                {
                    // The selection window from (500,500) to (1500,1500), picked by two clicks.
                    MethodInfo mouseUp = typeof(DrawingPanel).GetMethod("OnMouseUp", Any);
                    foreach (PointF p in new[] { new PointF(500, 500), new PointF(1500, 1500) })
                    {
                        Point ucs = dp.ConvertToUcs(p);
                        mouseUp.Invoke(dp, new object[] { new MouseEventArgs(MouseButtons.Left, 1, ucs.X, ucs.Y, 0) });
                    }
                }
                finally { answer.Stop(); answer.Dispose(); }
                // The column's X of 1000 plus the distance of 1000 gives 2000, compared to zero
                // decimal places.
                Assert.Equal(2000f, dp.Points[0].X, 0);

                Call(f, "mnuUndo_Click", f, EventArgs.Empty);
                // One Undo must reverse the whole move back to (1000,1000).
                Assert.Equal(new PointF(1000, 1000), dp.Points.Cast<PointObject>().Single().Point);
            });
        }
    }
}
