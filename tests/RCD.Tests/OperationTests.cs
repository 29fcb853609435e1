/*
 * Drives the Operations menu of frmDesigner from start to finish on one imported ST-Bridge job.
 * Each test calls Open to get a new designer, clicks a menu item and passes FormDriver.Run a list
 * of handlers for the forms that follow. The handlers fill controls or a form's private DataTable,
 * confirm the form, and read the resulting message text. The tests then check the Rcd sections,
 * the objects on the drawing panel or the counts in that message. Every designer is disposed by a
 * using block, and non-modal forms such as the section list are found through
 * Application.OpenForms and closed by hand.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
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
    /// The jobs of the Operations menu (操作) run from frmDesigner on the ST-Bridge job of
    /// GeometryStbTests.stb (floors 1 and 2, four 1st-floor columns C1, three 2nd-floor beams G1,
    /// a wall W18 on grid Y1 with an opening, a slab S15 and a footing F1), with their dialogs
    /// filled and confirmed as a user would.
    /// </summary>
    public class OperationTests
    {
        /// <summary>
        /// CallerFilePath fills source with the path of the calling file, so the test data is found
        /// beside this source file and not in the folder the tests run from. Callers must pass no
        /// argument.
        /// </summary>
        static string Source([CallerFilePath] string source = "")
        {
            return Path.GetDirectoryName(source);
        }

        /// <summary>
        /// Returns the designer with the job loaded. The Rcd and the panel are returned through out
        /// parameters because the tests assert on both of them as well as on the form.
        /// </summary>
        static frmDesigner Open(out Rcd rcd, out DrawingPanel dp)
        {
            rcd = new Rcd();
            frmDesigner f = D.Designer(rcd);
            dp = D.Panel(f);
            // ImportStb returns false when it fails, so the test stops here and not at a later
            // menu step.
            Assert.True(rcd.ImportStb(dp, Path.Combine(Source(), "GeometryStbTests.stb")));
            // The private SetFloorList is called by reflection after the import, in the same order
            // OutputTests.OpenJob gives for mnuOpenStb_Click.
            D.Invoke(f, "SetFloorList");
            return f;
        }

        [Fact]
        public void StructuralBars_FillOnlyTheSlabsWithoutBars_EachWithItsOwnBars()
        {
            string message = null;
            using (frmDesigner f = Open(out Rcd rcd, out DrawingPanel dp))
            {
                // Adds a second slab section that has a thickness and a bar form but no bars. The
                // hand-set Id 99 keeps it apart from S15, which comes from the file.
                SecSlab s18 = new SecSlab(); s18.Id = 99; s18.Name = "S18"; s18.t = 180; s18.BarForm = "標準";
                rcd.SecSlabs.Add(s18);
                D.Run(() => D.Click(f, "mnuAddStructuralBar"),
                    D.Dialog<frmAddStructuralBar>(d =>
                    {
                        D.Set(d, "chkWall", "True");
                        D.Set(d, "chkSlab", "True");
                        D.Set(d, "cboSlabBarS", "D13");
                    }),
                    D.MessageBoxOk,
                    D.Dialog<frmMessage>(m => message = m.Message));
                // The summary counts sections by kind. The wall box is ticked but no wall section
                // is counted, while both slab sections are.
                Assert.Contains("0種類の壁断面", message);
                Assert.Contains("2種類のｽﾗﾌﾞ断面", message);
                Assert.Equal("D13", s18.BarCenter.SLower.Bar);
                // Only the bar size D13 is entered in the dialog, so the 200 pitch is a value the
                // job chooses by itself.
                Assert.Equal(200f, s18.BarCenter.SLower.Pitch);

                // A section form edits its section's bars in place: the other bars stay.
                rcd.SecSlabs[0].BarEnd.SUpper.Pitch = 100;
                // If the bar layers of one section shared one object, changing the upper end pitch
                // to 100 would change these pitches too. They stay 200, both on S15 and on S18.
                Assert.Equal(200f, rcd.SecSlabs[0].BarEnd.SLower.Pitch);
                Assert.Equal(200f, s18.BarEnd.SUpper.Pitch);
            }
        }

        [Fact]
        public void NonStructuralBars_FillEachTickedKind_FootingTopBarsTakeTheirOwnBottomCounts()
        {
            string message = null;
            using (frmDesigner f = Open(out Rcd rcd, out DrawingPanel dp))
            {
                SecFooting sf = rcd.SecFootings.Single();
                // The top bars are cleared so that the footing-top kind has something to fill. The
                // bottom counts 10 and 12 differ, so the test can tell which bottom count each top
                // direction copied.
                sf.Bar.TopBarX.Bar = ""; sf.Bar.TopBarY.Bar = "";
                sf.Bar.BottomBarX.N = 10; sf.Bar.BottomBarY.N = 12;
                D.Run(() => D.Click(f, "mnuAddNonStructuralBar"),
                    D.Dialog<frmAddNonStructuralBar>(d =>
                    {
                        foreach (string chk in new[] { "chkColumnSpacing", "chkBeamWeb", "chkBeamSpacing", "chkWallEdge", "chkWallOpen", "chkFootingTop" })
                            D.Set(d, chk, "True");
                    }),
                    D.MessageBoxOk,
                    D.Dialog<frmMessage>(m => message = m.Message));
                SecBeam sb = rcd.SecBeams.Single();
                Assert.Equal(4, sb.Bar.NofWeb);          // 700 / 300 gives 2 levels
                Assert.Equal(2, sb.Bar.NofSpacing);
                // Each top direction takes the bottom count of the same direction: X gets 10 and Y
                // gets 12.
                Assert.Equal(10, sf.Bar.TopBarX.N);
                Assert.Equal(12, sf.Bar.TopBarY.N);
                // The message is split at newlines. Six boxes are ticked, and the job has one
                // section of each kind, so six lines begin with 1種類の.
                Assert.Equal(6, message.Split('\n').Count(l => l.StartsWith("1種類の")));   // each ticked kind, once
            }
        }

        /// <summary>Answers a MessageBox with OK, handing on its text.</summary>
        static Func<Form, bool> MessageBoxOk(Action<string> read)
        {
            return form =>
            {
                // Forms are matched by the text MessageBox in their type name. Any other form gets
                // false, which leaves it to another handler.
                if (form.GetType().Name.IndexOf("MessageBox", StringComparison.Ordinal) < 0) return false;
                // The text is read from the private msgbox_text field while the box is still open,
                // before OK is pressed.
                read(D.Field(form, "msgbox_text").ToString());
                return D.MessageBoxOk(form);
            };
        }

        [Fact]
        public void FcAndSteelGrade_SetTheTickedRows_AndCountEachSectionOnce()
        {
            string fc = null, grade = null;
            using (frmDesigner f = Open(out Rcd rcd, out DrawingPanel dp))
            {
                // Fc of walls: every floor is ticked, and the one wall section counts once.
                D.Run(() => D.Click(f, "mnuSetFc"),
                    D.Dialog<frmSetFcStrength>(d =>
                    {
                        D.Set(d, "cboPart", "壁");
                        // Every row of the dialog's table gets FC30. The single wall section is
                        // reached through more than one row, yet the message must count it once.
                        foreach (DataRow r in ((DataTable)D.Field(d, "m_Table")).Rows) r["Fc"] = "FC30";
                    }),
                    D.MessageBoxOk,
                    MessageBoxOk(t => fc = t));
                Assert.Equal("FC30", rcd.SecWalls.Single().Fc);
                Assert.StartsWith("1種類の壁断面", fc);

                // 鋼種 of beams: main bars take 主筋, stirrups 肋筋; the columns stay.
                SecBeam sb = rcd.SecBeams.Single();
                // The column's main bar grade is stored before the run, so the check below can
                // show that a beam-only change left it as it was.
                string column = rcd.SecColumns.Single().Bar.MainBar.Strength;
                D.Run(() => D.Click(f, "mnuSetStrength"),
                    D.Dialog<frmSetFcStrength>(d =>
                    {
                        D.Set(d, "cboPart", "梁");
                        // Strength1 and Strength2 hold the two grades of each row, which go to the
                        // main bars and the stirrups.
                        foreach (DataRow r in ((DataTable)D.Field(d, "m_Table")).Rows) { r["Strength1"] = "SD490"; r["Strength2"] = "SD345"; }
                    }),
                    D.MessageBoxOk,
                    MessageBoxOk(t => grade = t));
                Assert.Equal("SD490", sb.Bar.MainBar.Strength);
                Assert.Equal("SD345", sb.Bar.StirrupBar.Strength);
                Assert.Equal(column, rcd.SecColumns.Single().Bar.MainBar.Strength);
                Assert.StartsWith("1種類の梁断面", grade);
            }
        }

        [Fact]
        public void CoverWallSideAndThicknessAdd_SetTheTickedMembers_TheWallsAddFollowsItsOutsideFace()
        {
            using (frmDesigner f = Open(out Rcd rcd, out DrawingPanel dp))
            {
                D.Run(() => D.Click(f, "mnuSetDepthCover"),
                    D.Dialog<frmSetDepthCover>(d =>
                    {
                        D.Set(d, "cboPart", "梁");
                        DataTable t = (DataTable)D.Field(d, "m_Table");
                        // Every row gets Depth0 = 55, but Select stays true only on the floor-2
                        // rows, where the beam is. The beam's Kt becomes 55 and BeamChanged is
                        // raised.
                        foreach (DataRow r in t.Rows) { r["Depth0"] = 55f; r["Select"] = r["Floor"].ToString() == "2"; }
                    }),
                    D.MessageBoxOk);
                Assert.Equal(55f, rcd.SecBeams.Single().Kt);
                Assert.True(rcd.BeamChanged);

                // 壁の内外指定: a click on the wall marks its left/top face outside.
                D.Set(f, "cboFloor", "1");
                // dp.Lines is read by index, so the lines are listed through Enumerable.Range.
                // Single requires exactly one line on layer Wall_1.
                LineObject wall = Enumerable.Range(0, dp.Lines.Count).Select(i => dp.Lines[i]).Single(l => l.Layer == "Wall_1");
                D.Click(f, "mnuSetWallSide");
                // Two clicks on the same line switch the outside face: the first makes it left/top
                // and the second makes it right/bottom.
                D.ClickAt(dp, wall.MidPoint);
                Assert.Equal("左･上が外", wall.Info["Outside"].ToString());
                D.ClickAt(dp, wall.MidPoint);
                Assert.Equal("右･下が外", wall.Info["Outside"].ToString());

                D.Run(() => D.Click(f, "mnuSetThicknessAdd"),
                    D.Dialog<frmSetDepthCover>(d =>
                    {
                        D.Set(d, "cboPart", "壁");
                        DataTable t = (DataTable)D.Field(d, "m_Table");
                        // Depth0 is 20 and Depth1 is 0. After the second click the right/bottom
                        // face is outside, so the 20 goes to AddRight and AddLeft stays 0.
                        foreach (DataRow r in t.Rows) { r["Depth0"] = 20f; r["Depth1"] = 0f; }
                    }),
                    D.MessageBoxOk);
                Assert.Equal(0f, Convert.ToSingle(wall.Info["AddLeft"]));
                Assert.Equal(20f, Convert.ToSingle(wall.Info["AddRight"]));
            }
        }

        [Fact]
        public void ChangeFloor_MovesThePickedColumnToTheChosenFloor()
        {
            using (frmDesigner f = Open(out Rcd rcd, out DrawingPanel dp))
            {
                D.Set(f, "cboFloor", "1");
                D.Set(f, "rdoColumn", "True");
                // btnEdit with rdoColumn ticked on floor 1 puts the columns into edit mode.
                // mnuChangeFloor then shows a message box, which is answered before any column is
                // picked.
                D.Click(f, "btnEdit");
                D.Run(() => D.Click(f, "mnuChangeFloor"), D.MessageBoxOk);
                // The reference is taken before the pick so that its Layer and Info can be checked
                // after the move.
                PointObject c = dp.Points[0];
                D.Run(() => D.ClickAt(dp, c.Point), D.Dialog<frmChangeFloor>(d => D.Set(d, "cboFloor", "2")));
                Assert.Equal("Column_2", c.Layer);
                Assert.Equal("2", c.Info["Floor"].ToString());
                // Only the picked column moves. The next point stays on Column_1.
                Assert.Equal("Column_1", dp.Points[1].Layer);
            }
        }

        [Fact]
        public void Normalize_CutsTheBeamsToTheColumnFaces()
        {
            using (frmDesigner f = Open(out Rcd rcd, out DrawingPanel dp))
            {
                // First takes the first horizontal line on layer Beam_2, and the reference is kept
                // so its ends can be read after the job.
                LineObject beam = Enumerable.Range(0, dp.Lines.Count).Select(i => dp.Lines[i]).First(l => l.Layer == "Beam_2" && l.IsHorizontal);
                D.Run(() => D.Click(f, "mnuNormalize"), D.MessageBoxOk);
                // After the job the beam runs from 300 to 5700 in X. Both values are checked to
                // one decimal place.
                Assert.Equal(300f, beam.Left.X, 1);
                Assert.Equal(5700f, beam.Right.X, 1);
            }
        }

        [Fact]
        public void FixSettings_SetTheAnchorageOfTheTickedMembersFromTheFixFile()
        {
            // Fix.xsd (beside the program, not beside the test host) gives the table its
            // ReinforcedBar column; here the file names it itself.
            string file = Path.GetTempFileName();
            // The template is read from the program's data folder, two levels above the test
            // source. A ReinforcedBar element is inserted before each Order 101, so the loaded
            // table gets that column without Fix.xsd.
            File.WriteAllText(file, File.ReadAllText(Path.Combine(Source(), "..", "..", "RcDesigner", "data", "Template", "Default.Fix.xml"))
                .Replace("<Order>101</Order>", "<ReinforcedBar></ReinforcedBar><Order>101</Order>"));
            string message = null;
            using (frmDesigner f = Open(out Rcd rcd, out DrawingPanel dp))
            {
                D.Run(() => D.Click(f, "mnuSetFix"),
                    D.Dialog<frmSetFix>(d => D.Set(d, "txtFileName", file)),
                    D.MessageBoxOk,
                    D.Dialog<frmMessage>(m => message = m.Message));
                // The message counts one anchorage per column point and one per beam line: 4
                // columns and 3 beams.
                Assert.Contains("4箇所の柱定着", message);
                Assert.Contains("3箇所の梁定着", message);
            }
            // The temp file is deleted only after the designer is disposed. A failed assertion
            // skips this line.
            File.Delete(file);
        }


        [Fact]
        public void SectionList_DrawsTheSelectedSection_AddsAndDeletesSections()
        {
            using (frmDesigner f = Open(out Rcd rcd, out DrawingPanel dp))
            {
                D.Click(f, "mnuSectionList");
                // The section list is non-modal, so it is taken from Application.OpenForms instead
                // of being answered as a dialog.
                frmSectionList list = Application.OpenForms.OfType<frmSectionList>().Single();
                C1FlexGridEx fg = (C1FlexGridEx)D.Field(list, "fg");
                ToolStripComboBox part = (ToolStripComboBox)D.Field(list, "tcbPart");
                DrawingPanel dp1 = (DrawingPanel)D.Field(list, "dp1");
                // Indices 1 to 4 of tcbPart each choose a part kind. Grid row 2, column 1 is
                // selected as the first data row, and fg_RowColChange is called by hand so the
                // section is drawn before the checks.
                for (int i = 1; i <= 4; i++)
                {
                    part.SelectedIndex = i;
                    fg.Select(2, 1, 2, 1);
                    list.fg_RowColChange(fg, EventArgs.Empty);
                    // The status label must be empty, and dp1 must hold at least one line, polygon
                    // or point for each part.
                    Assert.Equal("", ((ToolStripStatusLabel)D.Field(list, "sl")).Text);
                    Assert.True(dp1.Lines.Count + dp1.Polygons.Count + dp1.Points.Count > 0, "part " + i);
                }
                // The loop ends with index 4 selected, so btnAdd opens a footing section form.
                D.Click(list, "btnAdd");
                frmSecFooting sec = Application.OpenForms.OfType<frmSecFooting>().Single();
                D.Set(sec, "txtCode", "F9"); D.Set(sec, "cboShape", "矩形");
                D.Set(sec, "txtKt", "70"); D.Set(sec, "txtKb", "70"); D.Set(sec, "txtKs", "70");
                foreach (DataRow r in ((DataTable)D.Field(sec, "m_SizeTable")).Rows) r["Value"] = 1000;
                foreach (DataRow r in ((DataTable)D.Field(sec, "m_BarTable")).Rows) r["Shape"] = "無し";
                // After an update btnUpdate is disabled. Changing Kt from 70 to 80 must enable it
                // again.
                D.Run(() => D.Click(sec, "btnUpdate"), D.MessageBoxOk);
                Button update = (Button)D.Control(sec, "btnUpdate");
                Assert.False(update.Enabled);
                D.Set(sec, "txtKt", "80");
                Assert.True(update.Enabled);
                sec.Close();
                // F9 is added after F1, and the list table grows to two rows.
                Assert.Equal(new[] { "F1", "F9" }, rcd.SecFootings.Select(s => s.Name));
                Assert.Equal(2, list.Table.Rows.Count);

                // Row 2 is F1, so deleting it leaves only F9.
                fg.Select(2, 1, 2, 1);
                D.Click(list, "btnDelete");
                Assert.Equal(new[] { "F9" }, rcd.SecFootings.Select(s => s.Name));
                Assert.Equal(1, list.Table.Rows.Count);
                list.Close();
            }
        }

        [Fact]
        public void BeamSection_SavedUnderTheCodeOfAnotherSection_KeepsTheIdsApart()
        {
            using (frmDesigner f = Open(out Rcd rcd, out DrawingPanel dp))
            {
                SecBeam g1 = rcd.SecBeams.Single();
                // G2 shares G1's floor and section type but has its own Id 99.
                SecBeam g2 = new SecBeam(); g2.Id = 99; g2.Floor = g1.Floor; g2.Name = "G2"; g2.Section = g1.Section;
                rcd.SecBeams.Add(g2);
                D.Click(f, "mnuSectionList");
                frmSectionList list = Application.OpenForms.OfType<frmSectionList>().Single();
                ((ToolStripComboBox)D.Field(list, "tcbPart")).SelectedIndex = 1;
                ((C1FlexGridEx)D.Field(list, "fg")).Select(2, 1, 2, 1);
                D.Click(list, "btnEdit");
                frmSecBeam sec = Application.OpenForms.OfType<frmSecBeam>().Single();
                // G1 is opened and saved under the code G2 with Kt 45. Each section must keep its
                // own Id: G2 keeps 99 and G1 must not take it.
                D.Set(sec, "txtCode", "G2"); D.Set(sec, "txtKt", "45");
                D.Run(() => D.Click(sec, "btnUpdate"), D.MessageBoxOk);
                sec.Close();
                Assert.Equal(99, g2.Id);
                Assert.NotEqual(99, g1.Id);
                // The filter Id = 99 finds G2's row in the list table, and its Kt must read 45.
                Assert.Equal(45f, Convert.ToSingle(list.Table.Select("Id = 99")[0]["Kt"]));
                list.Close();
            }
        }

        [Fact]
        public void SectionList_DrawsTheEndOfATwoTypeBeam_WithItsOwnWebBars()
        {
            using (frmDesigner f = Open(out Rcd rcd, out DrawingPanel dp))
            {
                SecBeam sb = rcd.SecBeams.Single();
                // The beam becomes a two-shape, two-bar section. Start and end take the same size
                // and bar objects as the center, so the four D10 web bars set on Bar also belong
                // to the end.
                sb.Section = "２種形状＋２種配筋"; sb.SectionType = "２種形状"; sb.BarType = "２種配筋";
                sb.SizeStart = sb.SizeEnd = sb.Size;
                sb.BarStart = sb.BarEnd = sb.Bar;
                sb.Bar.NofWeb = 4; sb.Bar.WebBar.Bar = "D10";
                D.Click(f, "mnuSectionList");
                frmSectionList list = Application.OpenForms.OfType<frmSectionList>().Single();
                C1FlexGridEx fg = (C1FlexGridEx)D.Field(list, "fg");
                ((ToolStripComboBox)D.Field(list, "tcbPart")).SelectedIndex = 1;
                fg.Select(2, 1, 2, 1);
                list.fg_RowColChange(fg, EventArgs.Empty);
                Assert.Equal("", ((ToolStripStatusLabel)D.Field(list, "sl")).Text);
                DrawingPanel dp3 = (DrawingPanel)D.Field(list, "dp3");
                // dp3 draws the end section, and exactly four of its points lie on layer WebBar.
                Assert.Equal(4, Enumerable.Range(0, dp3.Points.Count).Count(i => dp3.Points[i].Layer == "WebBar"));
                list.Close();
            }
        }

        [Fact]
        public void SlabSection_Of1方向2分割_KeepsTheBarsEntered()
        {
            using (frmDesigner f = Open(out Rcd rcd, out DrawingPanel dp))
            {
                D.Click(f, "mnuSectionList");
                frmSectionList list = Application.OpenForms.OfType<frmSectionList>().Single();
                ((ToolStripComboBox)D.Field(list, "tcbPart")).SelectedIndex = 3;
                D.Click(list, "btnAdd");
                frmSecSlab sec = Application.OpenForms.OfType<frmSecSlab>().Single();
                D.Set(sec, "txtCode", "S20"); D.Set(sec, "txtThickness", "150");
                D.Set(sec, "cboBarForm", "1方向2分割"); D.Set(sec, "cboBarType", "ﾀﾞﾌﾞﾙ"); D.Set(sec, "cboStrength", "SD295");
                // Every row gets D13 at 200 as Bar1 and D10 at 250 as Bar2.
                foreach (DataRow r in ((DataTable)D.Field(sec, "m_Table")).Rows) { r["Bar1"] = "D13"; r["Pitch1"] = 200; r["Bar2"] = "D10"; r["Pitch2"] = 250; }
                D.Run(() => D.Click(sec, "btnUpdate"), D.MessageBoxOk);
                sec.Close();
                list.Close();
                SecSlab s20 = rcd.SecSlabs.Single(s => s.Name == "S20");
                // The entered bars reach three bar sets: D13 on the lower bars of BarBase, pitch
                // 250 on the upper bars of BarTip, and D13 on the upper bars of BarTransverse.
                Assert.Equal("D13", s20.BarBase.SLower.Bar);
                Assert.Equal(250f, s20.BarTip.SUpper.Pitch);
                Assert.Equal("D13", s20.BarTransverse.LUpper.Bar);
            }
        }

        [Fact]
        public void SlabSection_OfASingleLayerSlabReadFromItsFile_ShowsItsBars()
        {
            string file = Path.GetTempFileName();
            using (frmDesigner f = Open(out Rcd rcd, out DrawingPanel dp))
            {
                SecSlab s15 = rcd.SecSlabs.Single();
                s15.BarForm = "2方向"; s15.BarType = "ｼﾝｸﾞﾙ";
                s15.BarSingle.SUpper.Bar = "D13"; s15.BarSingle.SUpper.Pitch = 200;
                s15.BarSingle.LUpper.Bar = "D10"; s15.BarSingle.LUpper.Pitch = 250;
                // The sections are written and read back, so the form shows the single-layer bars
                // as they come from the file.
                rcd.WriteSection(file);
                rcd.ReadSection(file);
                D.Click(f, "mnuSectionList");
                frmSectionList list = Application.OpenForms.OfType<frmSectionList>().Single();
                ((ToolStripComboBox)D.Field(list, "tcbPart")).SelectedIndex = 3;
                ((C1FlexGridEx)D.Field(list, "fg")).Select(2, 1, 2, 1);
                D.Click(list, "btnEdit");
                frmSecSlab sec = Application.OpenForms.OfType<frmSecSlab>().Single();
                // The rows are sorted by Order. The first two rows hold Bar1 and Pitch1 of the two
                // upper directions, and the pitches are compared as floats.
                DataRow[] rows = ((DataTable)D.Field(sec, "m_Table")).Select(string.Empty, "Order");
                Assert.Equal(new object[] { "D13", 200f, "D10", 250f }, new[] { rows[0]["Bar1"], rows[0]["Pitch1"], rows[1]["Bar1"], rows[1]["Pitch1"] });
                sec.Close();
                list.Close();
            }
            // The temp file is deleted after the designer is disposed. A failed assertion skips
            // this line.
            File.Delete(file);
        }

        [Fact]
        public void Cover_OfTheWallsFillsItsTable_AndIsSet()
        {
            using (frmDesigner f = Open(out Rcd rcd, out DrawingPanel dp))
            {
                D.Run(() => D.Click(f, "mnuSetDepthCover"),
                    D.Dialog<frmSetDepthCover>(d =>
                    {
                        D.Set(d, "cboPart", "壁");
                        DataTable t = (DataTable)D.Field(d, "m_Table");
                        // Choosing 壁 fills the table with two rows for the one wall section.
                        Assert.Equal(2, t.Rows.Count);
                        foreach (DataRow r in t.Rows) r["Depth1"] = 35f;
                    }),
                    D.MessageBoxOk);
                // Only Depth1 is changed, so Ki becomes 35 and Ko keeps 40.
                Assert.Equal(new[] { 40f, 35f }, new[] { rcd.SecWalls.Single().Ko, rcd.SecWalls.Single().Ki });
            }
        }

        [Fact]
        public void FixTable_TheGridsMenuSelectsAllAndCopies()
        {
            // No job is loaded. The anchorage table opens from an empty Rcd.
            using (frmDesigner f = D.Designer(new Rcd()))
            {
                D.Click(f, "mnuEditFix");
                frmFix fix = Application.OpenForms.OfType<frmFix>().Single();
                C1FlexGridEx fg = (C1FlexGridEx)D.Control(fix, "fg");
                // The clipboard is set to "-" first, so a copy that did nothing would leave a
                // single line and fail the row count.
                Clipboard.SetText("-");
                D.Click(fix, "ctmSelectAll");
                D.Click(fix, "ctmCopy");
                string[] rows = Clipboard.GetText().Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                // Copy writes one line per grid row, header included, and row 1 is the first data
                // row.
                Assert.Equal(fg.Rows.Count, rows.Length);
                Assert.Contains("柱", rows[1]);
                fix.Close();
            }
        }
    }
}
