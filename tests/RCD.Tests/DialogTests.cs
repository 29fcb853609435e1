/*
 * Drives frmDesigner jobs end to end: each fact opens a designer on an Rcd, starts a menu job or a
 * panel callback through FormDriver.Run, answers the modal windows the job opens in their order,
 * then checks the panel or the Rcd data. FormDriver reaches controls, fields and non-public
 * methods by reflection, and it answers dialogs from a WinForms timer that keeps ticking inside a
 * modal window's message loop. Guard bounds every action to about 20 seconds by closing modal
 * windows left open, and Run fails when a fill threw or an answer was never used.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RCD;
using SYRALIO;
using Xunit;

namespace RCD.Tests
{
    /// <summary>
    /// The dialogs, driven through the frmDesigner jobs that open them, with their
    /// fields filled and their buttons clicked as a user would.
    /// </summary>
    public class DialogTests
    {
        [Fact]
        public void GenerateBaseLines_DrawsOneNamedLinePerNameAtThePitch()
        {
            using (frmDesigner f = FormDriver.Designer(new Rcd()))
            {
                DrawingPanel dp = FormDriver.Panel(f);
                // The only answer fills both pitches and both name lists, then Dialog clicks
                // btnOk.
                FormDriver.Run(() => FormDriver.Click(f, "mnuGenerateBaseLines"),
                    FormDriver.Dialog<frmGenerateBaseLines>(d =>
                    {
                        FormDriver.Set(d, "txtXPitch", "6000");
                        FormDriver.Set(d, "txtXNames", "X1,X2,X3");
                        FormDriver.Set(d, "txtYPitch", "5000");
                        FormDriver.Set(d, "txtYNames", "Y1,Y2");
                    }));

                List<LineObject> lines = Enumerable.Range(0, dp.BaseLines.Count).Select(i => dp.BaseLines[i]).ToList();
                Assert.Equal(new[] { "X1", "X2", "X3", "Y1", "Y2" }, lines.Select(l => l.Name).OrderBy(n => n));
                LineObject[] x = lines.Where(l => l.Name.StartsWith("X")).OrderBy(l => l.Name).ToArray();
                LineObject[] y = lines.Where(l => l.Name.StartsWith("Y")).OrderBy(l => l.Name).ToArray();
                Assert.Equal(6000f, x[2].Start.X - x[1].Start.X, 1);
                Assert.Equal(5000f, y[1].Start.Y - y[0].Start.Y, 1);
            }
        }

        [Fact]
        public void GenerateBaseLines_RefusesAPitchThatIsNotANumber()
        {
            using (frmDesigner f = FormDriver.Designer(new Rcd()))
            {
                DrawingPanel dp = FormDriver.Panel(f);
                FormDriver.Run(() => FormDriver.Click(f, "mnuGenerateBaseLines"),
                    FormDriver.Dialog<frmGenerateBaseLines>(d =>
                    {
                        // With a pitch that is not a number, OK must leave the dialog open; the
                        // answer then closes it with btnCancel, and no base line is drawn.
                        FormDriver.Set(d, "txtXPitch", "abc");
                        FormDriver.Set(d, "txtYPitch", "5000");
                        FormDriver.Click(d, "btnOk");
                        Assert.True(d.Visible);
                    }, "btnCancel"));
                Assert.Equal(0, dp.BaseLines.Count);
            }
        }

        [Fact]
        public void AddStructuralBar_SetsTheTypedBarsOnAColumnSectionWithoutBars()
        {
            Rcd rcd = new Rcd();
            rcd.SetFloorList("1F,0,1F|2F,3500,2F");
            SecColumn c = new SecColumn();
            c.Id = 1; c.Floor = "1F"; c.Name = "C1"; c.Shape = "矩形"; c.Size = new SizeF(600, 600);
            rcd.SecColumns.Add(c);
            using (frmDesigner f = FormDriver.Designer(rcd))
            {
                // The job opens three windows in turn: the bar dialog, a message box answered with
                // OK, and a frmMessage whose text must contain the given phrase.
                FormDriver.Run(() => FormDriver.Click(f, "mnuAddStructuralBar"),
                    FormDriver.Dialog<frmAddStructuralBar>(d =>
                    {
                        FormDriver.Set(d, "chkColumn", "True");
                        FormDriver.Set(d, "cboColumnMainBar", "D25");
                        FormDriver.Set(d, "txtColumnMainNx", "5");
                        FormDriver.Set(d, "txtColumnMainNy", "6");
                        FormDriver.Set(d, "cboColumnBandBar", "D13");
                    }),
                    FormDriver.MessageBoxOk,
                    FormDriver.Dialog<frmMessage>(m => Assert.Contains("1種類の柱断面", m.Message)));
            }
            // The results are read from the section object itself, which the Rcd still holds after
            // the designer is disposed.
            Assert.Equal("D25", c.Bar.MainBar.Bar);
            Assert.Equal(5, c.Bar.NofMainX1);
            Assert.Equal(6, c.Bar.NofMainY1);
            Assert.Equal("D13", c.Bar.BandBar.Bar);
            Assert.True(rcd.ColumnChanged);
        }

        [Fact]
        public void MovePoint_MovesThePointByTheTypedOffset()
        {
            using (frmDesigner f = FormDriver.Designer(new Rcd()))
            {
                DrawingPanel dp = FormDriver.Panel(f);
                dp.Points.Add(new PointF(1000, 2000));
                dp.Mode = ModeEnum.MovePoint;
                // OnPointSelected is non-public, so it is called by reflection with index 0, as a
                // pick in MovePoint mode would; an offset of (300,-200) moves (1000,2000) to
                // (1300,1800).
                FormDriver.Run(() => FormDriver.Invoke(dp, "OnPointSelected", 0),
                    FormDriver.Dialog<frmDistance>(d =>
                    {
                        FormDriver.Set(d, "txtX", "300");
                        FormDriver.Set(d, "txtY", "-200");
                    }));
                Assert.Equal(new PointF(1300, 1800), dp.Points[0].Point);
            }
        }

        [Fact]
        public void LicenseKey_AKeyThatDoesNotCheckIsRefusedAndTheExpiryStays()
        {
            // The expiry is read before the dialog and compared after it, so a refused key must
            // leave it unchanged; inside the dialog, OK must keep the window open with Cancel set.
            DateTime before = Rcd.ExpirationDate;
            using (frmDesigner f = FormDriver.Designer(new Rcd()))
            {
                FormDriver.Run(() => FormDriver.Click(f, "mnuLicenseKey"),
                    FormDriver.Dialog<frmLicenseKey>(d =>
                    {
                        FormDriver.Set(d, "txtKey", "3ABCDEFGHIJKLMNOPQRSTUVWXYZ012345");
                        FormDriver.Click(d, "btnOk");
                        Assert.True(d.Visible);
                        Assert.True(d.Cancel);
                    }, "btnCancel"));
            }
            Assert.Equal(before, Rcd.ExpirationDate);
        }
    }

    /// <summary>
    /// Drives the forms as a user would: opens frmDesigner behind the trial check, clicks its
    /// menus and buttons, and answers each modal window the job opens, in order, from a timer
    /// that runs inside the window's own message loop.
    /// </summary>
    internal static class FormDriver
    {
        /// <summary>
        /// Covers instance members both public and non-public, since the fields and handlers used
        /// here are mostly private.
        /// </summary>
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static frmDesigner Designer(Rcd rcd)
        {
            // Member windows a former test left open (owned by its disposed designer) go first.
            foreach (Form o in Application.OpenForms.Cast<Form>().ToList()) o.Dispose();
            // The designer is shown and its pending messages are handled, so Load and the first
            // layout have run before a fact touches it.
            frmDesigner f = new frmDesigner(rcd);
            f.Show();
            Application.DoEvents();
            return f;
        }

        public static DrawingPanel Panel(Form f)
        {
            return (DrawingPanel)Field(f, "dp");
        }

        public static object Field(object o, string name)
        {
            // Walks up the base types because GetField on a derived type does not return private
            // fields declared on a base class.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo fi = t.GetField(name, All);
                if (fi != null) return fi.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        public static object Invoke(object o, string method, params object[] args)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                // The first method found with that name and argument count is used, so overloads
                // with the same count are not told apart.
                MethodInfo mi = t.GetMethods(All).FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
                if (mi != null) return mi.Invoke(o, args);
            }
            throw new MissingMethodException(o.GetType().Name, method);
        }

        /// <summary>A control (or menu item) of the form by its name.</summary>
        public static object Control(Form f, string name)
        {
            // Controls.Find searches the whole control tree; menu items are not controls, so when
            // nothing is found the name is looked up as a form field instead.
            Control[] found = f.Controls.Find(name, true);
            return found.Length > 0 ? found[0] : Field(f, name);
        }

        /// <summary>Types text, ticks a box ("True"/"False") or picks a list item.</summary>
        public static void Set(Form f, string name, string value)
        {
            object c = Control(f, name);
            // A combo box takes the exactly matching item when one exists; otherwise the value is
            // typed into Text, as for any other control.
            if (c is CheckBox) ((CheckBox)c).Checked = bool.Parse(value);
            else if (c is RadioButton) ((RadioButton)c).Checked = bool.Parse(value);
            else if (c is ComboBox && ((ComboBox)c).FindStringExact(value) >= 0) ((ComboBox)c).SelectedIndex = ((ComboBox)c).FindStringExact(value);
            else ((Control)c).Text = value;
        }

        public static void Click(Form f, string name)
        {
            object c = Control(f, name);
            // Run under Guard because the click may open a modal window and not return until that
            // window closes.
            Guard(() =>
            {
                if (c is ToolStripItem) ((ToolStripItem)c).PerformClick();
                else ((Button)c).PerformClick();
                Application.DoEvents();
            });
        }

        /// <summary>A left click on the drawing panel at a point in drawing coordinates.</summary>
        public static void ClickAt(DrawingPanel dp, PointF world)
        {
            Point p = dp.ConvertToUcs(world);
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0);
            Guard(() =>
            {
                // Move, down and up are raised in the order a real click sends them, through the
                // panel's non-public handlers.
                Invoke(dp, "OnMouseMove", e);
                Invoke(dp, "OnMouseDown", e);
                Invoke(dp, "OnMouseUp", e);
                Application.DoEvents();
            });
        }

        /// <summary>Fills a dialog of type T, then clicks its button (unless fill closed it).</summary>
        public static Func<Form, bool> Dialog<T>(Action<T> fill, string button = "btnOk") where T : Form
        {
            return form =>
            {
                T d = form as T;
                // A false result tells Run this is not the expected window, so the answer stays
                // queued for a later one.
                if (d == null) return false;
                fill(d);
                // fill may already have closed the dialog, and then no button is clicked.
                if (!d.IsDisposed && d.Visible) Click(d, button);
                return true;
            };
        }

        /// <summary>Answers a MessageBox with its OK (or first) button.</summary>
        public static readonly Func<Form, bool> MessageBoxOk = form =>
        {
            // Anything whose type name lacks "MessageBox" is declined and left queued.
            if (form.GetType().Name.IndexOf("MessageBox", StringComparison.Ordinal) < 0) return false;
            List<Button> buttons = form.Controls.OfType<Button>().ToList();
            Button ok = buttons.FirstOrDefault(b => b.DialogResult == DialogResult.OK) ?? buttons.First();
            ok.PerformClick();
            return true;
        };

        /// <summary>
        /// Runs the job and answers the windows it opens with the answers in order. Fails if a
        /// window was not met.
        /// </summary>
        public static void Run(Action job, params Func<Form, bool>[] answers)
        {
            Queue<Func<Form, bool>> queue = new Queue<Func<Form, bool>>(answers);
            HashSet<Form> done = new HashSet<Form>();
            Exception failure = null;
            // A WinForms timer ticks on the UI thread, including inside a modal dialog's nested
            // message loop, so answers run while the job is blocked in ShowDialog.
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += (s, e) =>
            {
                if (queue.Count == 0) return;
                // Only the window on top is answered: a window it opened (a message box of its
                // Load) is answered or closed first.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(o => o.Visible).Reverse().Take(1).ToList())
                {
                    // done keeps a window that is still visible for a tick after its answer from
                    // using up the next answer.
                    if (!form.Visible || done.Contains(form)) continue;
                    try
                    {
                        // A declined window leaves the queue as it is, to be tried again on the
                        // next tick.
                        if (!queue.Peek()(form)) continue;
                    }
                    catch (Exception ex)
                    {
                        // Leave the window so the job goes on; the failure is reported after.
                        failure = failure ?? ex;
                        if (!form.IsDisposed) form.Close();
                    }
                    // Marking and dequeuing also happen after a failure, so the job can go on to
                    // its later windows.
                    done.Add(form);
                    queue.Dequeue();
                    break;
                }
            };
            timer.Start();
            try
            {
                Guard(job);
                // Windows the job leaves open are waited for as long as Guard waits.
                for (DateTime start = DateTime.Now; queue.Count > 0 && (DateTime.Now - start).TotalSeconds < 20; )
                {
                    // Waits for answers to windows that the job left open without blocking, up to
                    // the same 20 seconds.
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(25);
                }
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            // The first fill exception is rethrown as the inner exception, ahead of the leftover
            // check, so its own message is reported.
            if (failure != null) throw new Exception("a dialog failed", failure);
            Assert.Empty(queue);
        }

        /// <summary>
        /// Runs an action that may open a modal window; a window still open after 20 s is
        /// closed so the run cannot hang, and the test fails naming it.
        /// </summary>
        public static void Guard(Action act)
        {
            string left = null;
            DateTime start = DateTime.Now;
            Timer timer = new Timer();
            timer.Interval = 500;
            timer.Tick += (s, e) =>
            {
                // Nothing happens for the first 20 seconds; after that, each tick closes every
                // modal window, topmost first.
                if ((DateTime.Now - start).TotalSeconds < 20) return;
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(o => o.Modal).Reverse().ToList())
                {
                    // When the window type has a msgbox_text field, its value names the window in
                    // the failure; otherwise the window title does.
                    FieldInfo text = form.GetType().GetField("msgbox_text", All);
                    // Only the first window closed is named in the failure.
                    left = left ?? form.GetType().Name + " " + (text != null ? text.GetValue(form) : form.Text);
                    form.Close();
                }
            };
            timer.Start();
            try
            {
                act();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            // Thrown only after the timer is stopped, so a hung window fails the test even though
            // the action returned.
            if (left != null) throw new Exception("a window was left open: " + left);
        }
    }
}
