/*
 * Runs the Output menu jobs on the imported ST-Bridge job and checks what they produce: DXF files
 * in a temp folder, the totals and bar rows of the sum form, and the bodies of the 3D view. Every
 * test loads the job through OpenJob. SumBars opens the sum form, switches it to its bar list,
 * copies the rows and closes the form. Dialogs are answered by handlers given to FormDriver.Run,
 * and each handler returns false for a form it does not take.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using RCD;
using SYRALIO;
using Xunit;

namespace RCD.Tests
{
    /// <summary>
    /// The Output menu jobs on the ST-Bridge job of GeometryStbTests (floors 1 and 2, 4 columns,
    /// 3 girders, a wall, a slab at "2|0", a footing): rebar drawings (frmDrawing) and sums
    /// (frmEstimate), driven from frmDesigner.
    /// </summary>
    public class OutputTests
    {
        /// <summary>
        /// CallerFilePath fills source with this file's path, so the .stb file is found beside the
        /// source file. Callers pass only the Rcd.
        /// </summary>
        static frmDesigner OpenJob(Rcd rcd, [CallerFilePath] string source = "")
        {
            frmDesigner f = FormDriver.Designer(rcd);
            // As mnuOpenStb_Click does after its file dialog.
            Assert.True(rcd.ImportStb(FormDriver.Panel(f), Path.Combine(Path.GetDirectoryName(source), "GeometryStbTests.stb")));
            FormDriver.Invoke(f, "SetFloorList");
            return f;
        }

        [Fact]
        public void Drawing_OkWritesOneDxfPerTickedRow_AndKeepsAFileWhoseOverwriteIsRefused()
        {
            // frmDrawing reads its frames from <StartupPath>\Template, as the build puts them beside
            // RcDesigner.exe; under the test host StartupPath is the host's folder.
            string frames = Path.Combine(Application.StartupPath, "Template");
            Directory.CreateDirectory(frames);
            // Only missing frames are copied, so a second run does not stop on File.Copy of a file
            // that already exists.
            foreach (string t in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Template"), "A3_*.dxf"))
                if (!File.Exists(Path.Combine(frames, Path.GetFileName(t)))) File.Copy(t, Path.Combine(frames, Path.GetFileName(t)));
            string dir = Path.Combine(Path.GetTempPath(), "RcdOutputTests");
            // The folder is emptied first, so the listing below sees only this run's files and the
            // old stub.
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            // A stub plan holding the text old, which the overwrite prompt will meet.
            File.WriteAllText(Path.Combine(dir, "1階伏図.dxf"), "old");

            Rcd rcd = new Rcd();
            rcd.RecentOutputFolder = dir;
            using (frmDesigner f = OpenJob(rcd))
            {
                FormDriver.Run(() => FormDriver.Click(f, "mnuDrawing"),
                    form =>
                    {
                        frmDrawing d = form as frmDrawing;
                        if (d == null) return false;
                        DataTable t = (DataTable)FormDriver.Field(d, "m_Table");
                        Assert.Equal(new[] { "基礎伏図", "1階伏図", "2階伏図", "Y1通り軸組図", "Y2通り軸組図", "X1通り軸組図", "X2通り軸組図" },
                            t.Rows.Cast<DataRow>().Select(r => r["Title"].ToString()));
                        // X1 is unticked, so no file should be written for it.
                        t.Rows.Cast<DataRow>().Single(r => r["Title"].ToString() == "X1通り軸組図")["Output"] = false;
                        // OK opens the folder dialog: clicked after this answer returns.
                        d.BeginInvoke((Action)(() => ((Button)FormDriver.Control(d, "btnOk")).PerformClick()));
                        return true;
                    },
                    form =>
                    {
                        // The folder dialog is matched by the type name DialogForm and confirmed
                        // with its OK button.
                        if (form.GetType().Name != "DialogForm") return false;   // the folder dialog
                        form.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
                        return true;
                    },
                    FormDriver.Dialog<frmOverWrite>(d => Assert.Contains("1階伏図.dxf", d.Controls.OfType<Label>().First().Text), "btnNo"));
            }

            // Six files are written: the seven rows minus X1. The names are sorted in ordinal
            // order.
            Assert.Equal(new[] { "1階伏図", "2階伏図", "X2通り軸組図", "Y1通り軸組図", "Y2通り軸組図", "基礎伏図" },
                Directory.GetFiles(dir).Select(Path.GetFileNameWithoutExtension).OrderBy(n => n, StringComparer.Ordinal));
            Assert.Equal("old", File.ReadAllText(Path.Combine(dir, "1階伏図.dxf")));
            SYRALIO.Dxf slab = new SYRALIO.Dxf();
            slab.Read(Path.Combine(dir, "2階伏図.dxf"));
            // In DXF, group code 8 gives an entity's layer and group code 1 gives a text value.
            Assert.Contains(slab.Entities.Data.Cast<DxfData>(), d => d.GCode == "8" && d.Data == "SLAB");
            SYRALIO.Dxf y1 = new SYRALIO.Dxf();
            y1.Read(Path.Combine(dir, "Y1通り軸組図.dxf"));
            Assert.Contains(y1.Entities.Data.Cast<DxfData>(), d => d.GCode == "8" && d.Data == "WALL");
            // The sheet's title box holds the row's title.
            Assert.Contains(y1.Entities.Data.Cast<DxfData>(), d => d.GCode == "1" && d.Data == "Y1通り軸組図");
        }

        [Fact]
        public void Sum_TotalsTheConcreteAndTheBars_AndCopiesTheList()
        {
            using (frmDesigner f = OpenJob(new Rcd()))
            {
                FormDriver.Click(f, "mnuSum");
                frmEstimate est = Application.OpenForms.OfType<frmEstimate>().Single();
                C1FlexGridEx fg = (C1FlexGridEx)FormDriver.Field(est, "fg");
                // The total row: 4 columns 1.26 + girders 1.68, 1.68, 1.4 + wall 3.456 + slab 4.5 + footing 3.2 m3, at 2300 kg/m3.
                Assert.Equal("合計", fg[1, 1]);
                // 4 × 1.26 + 1.68 + 1.68 + 1.4 + 3.456 + 4.5 + 3.2 = 20.956 m3 in column 14, and
                // 20.956 × 2300 = 48198.8 kg in column 13.
                Assert.Equal(20.956, Convert.ToDouble(fg[1, 14]), 3);
                Assert.Equal(48198.8, Convert.ToDouble(fg[1, 13]), 1);

                ((ToolStripComboBox)FormDriver.Field(est, "tcbItem")).SelectedIndex = 1;   // 鉄筋
                // DoEvents lets the combo change rebuild the grid before its DataSource is read.
                Application.DoEvents();
                DataView bars = (DataView)fg.DataSource;
                // A column's 12 main bars D22 (3.04 kg/m) 3.5 m long.
                Assert.Contains(bars.Cast<DataRowView>(), r => r["Member"].ToString() == "柱" && r["Parts"].ToString() == "主筋"
                    && (int)r["Quantity"] == 12 && Math.Abs((float)r["SumWeight"] - 127.68f) < 0.01f);
                // After the switch, the weight in the total row equals the sum of SumWeight over
                // all bar rows.
                Assert.Equal(bars.Cast<DataRowView>().Sum(r => (double)(float)r["SumWeight"]), Convert.ToDouble(fg[1, 13]), 1);

                FormDriver.Click(est, "mnuSelectAll");
                FormDriver.Click(est, "mnuCopy");
                string[] rows = Clipboard.GetText().Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                // Copy gives one line per grid row, and the first line is the header, which holds
                // 鋼種.
                Assert.Equal(fg.Rows.Count, rows.Length);
                Assert.Contains("鋼種", rows[0]);
                est.Close();
            }
        }

        /// <summary>The bar rows of 集計 (frmEstimate) opened from the menu.</summary>
        static DataRowView[] SumBars(frmDesigner f)
        {
            // The sum form is non-modal, so it is found in Application.OpenForms after the click.
            FormDriver.Click(f, "mnuSum");
            frmEstimate est = Application.OpenForms.OfType<frmEstimate>().Single();
            ((ToolStripComboBox)FormDriver.Field(est, "tcbItem")).SelectedIndex = 1;   // 鉄筋
            Application.DoEvents();
            // The rows are copied into an array before the form closes, so callers can query them
            // afterwards.
            DataRowView[] rows = ((DataView)((C1FlexGridEx)FormDriver.Field(est, "fg")).DataSource).Cast<DataRowView>().ToArray();
            est.Close();
            return rows;
        }

        [Fact]
        public void Sum_ListsTheBarsOfAFootingWhoseコ形BarsHaveBlankLegs()
        {
            Rcd rcd = new Rcd();
            using (frmDesigner f = OpenJob(rcd))
            {
                // Height and HookLength left blank in frmSecFooting are kept as 0.
                SecFooting sf = rcd.SecFootings.Single();
                // Both bottom directions take the コ形 shape while their leg values stay blank.
                sf.Bar.BottomBarShapeX = "コ形"; sf.Bar.BottomBarShapeY = "コ形";
                // 10-D19 each way, straight from side cover to side cover: 1.84 m
                Assert.Equal(2, SumBars(f).Count(r => r["Member"].ToString() == "基礎" && (int)r["Quantity"] == 10
                    && Math.Abs((float)r["Length"] - 1.84f) < 0.001f));
            }
        }

        [Fact]
        public void Sum_ListsTheMainBarsOfABeamWhoseSectionIsMadeInTheSectionForm()
        {
            using (frmDesigner f = OpenJob(new Rcd()))
            {
                // G1 deleted from the section list and made again in frmSecBeam, as in a new job.
                FormDriver.Click(f, "mnuSectionList");
                frmSectionList list = Application.OpenForms.OfType<frmSectionList>().Single();
                ((ToolStripComboBox)FormDriver.Field(list, "tcbPart")).SelectedIndex = 1;
                ((C1FlexGridEx)FormDriver.Field(list, "fg")).Select(2, 1, 2, 1);
                FormDriver.Click(list, "btnDelete");
                FormDriver.Click(list, "btnAdd");
                frmSecBeam sec = Application.OpenForms.OfType<frmSecBeam>().Single();
                // Control names and values are paired, and the loop sets each pair in this order.
                string[] fields = { "cboFloor", "2", "txtCode", "G1", "cboKind", "大梁", "cboSection", "同一形状＋同一配筋", "txtSB", "400",
                    "txtSD", "700", "cboMainBar", "D25", "cboMainStrength", "SD390", "cboStirrupBar", "D13", "cboStirrupStrength", "SD295",
                    "cboStirrupShape", "O型", "txtSStirrupPitch", "150", "txtKt", "40", "txtKb", "40", "txtKl", "40", "txtKr", "40", "txtInterval", "25" };
                for (int i = 0; i < fields.Length; i += 2) FormDriver.Set(sec, fields[i], fields[i + 1]);
                ((NumericUpDown)FormDriver.Control(sec, "nudSNofStirrup")).Value = 2;
                // Rows marked 上端 get 4 bars and the others get 3.
                foreach (DataRow r in ((DataTable)FormDriver.Field(sec, "m_StartTable")).Rows) r["N1"] = r["TopBottom"].ToString() == "上端" ? 4 : 3;
                FormDriver.Run(() => FormDriver.Click(sec, "btnUpdate"), FormDriver.MessageBoxOk);
                sec.Close();
                list.Close();

                DataRowView[] bars = SumBars(f);
                // The job has three girders, all using G1, so each bar kind gives three rows.
                Assert.Equal(3, bars.Count(r => r["Parts"].ToString() == "上端筋" && r["Bar"].ToString() == "D25" && (int)r["Quantity"] == 4));
                Assert.Equal(3, bars.Count(r => r["Parts"].ToString() == "下端筋" && r["Bar"].ToString() == "D25" && (int)r["Quantity"] == 3));
            }
        }

        [Fact]
        public void View3D_OfTheBaseFloorShowsItsFooting()
        {
            Rcd rcd = new Rcd();
            using (frmDesigner f = OpenJob(rcd))
            {
                // The floor combo is set to the job's base floor before the 3D view opens.
                FormDriver.Set(f, "cboFloor", rcd.BaseFloor);
                FormDriver.Click(f, "mnu3D");
                frm3D view = (frm3D)FormDriver.Field(f, "m_Form3D");
                // The view's private body list must hold one body named Footing.
                Assert.Contains((List<BufferGLX>)FormDriver.Field(view, "m_Bodies"), b => b.Name == "Footing");
                view.Close();
            }
        }
    }
}
