/*
 * Drives the designer's File menu end to end. Each test builds an Rcd and opens frmDesigner on it
 * through FormDriver. It then clicks menu items, answers the dialogs they open, and checks Rcd's
 * state, the form's controls or files on disk. FileDialog builds the answer for a file dialog held
 * in a form's field, Folder gives a test an empty temp folder, and StbFile finds the ST-Bridge
 * sample beside the test sources. The config and parameter tests write the user's settings, so
 * they keep the old values first and write them back in finally blocks.
 */
using System;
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
    /// The File menu jobs of frmDesigner driven as a user would, through Mono's file dialogs:
    /// job info, save as / overwrite / recent files / quit, ST-Bridge import, initial settings,
    /// parameters and fix tables.
    /// </summary>
    public class FileJobTests
    {
        /// <summary>Answers Mono's window of the form's file dialog: types the path and clicks Open/Save.</summary>
        static Func<Form, bool> FileDialog(Form owner, string dialog, string path)
        {
            // The dialog object is read from the owner's field once, when the answer is built, but
            // its inner window is looked up again on every call of the lambda.
            FileDialog fd = (FileDialog)FormDriver.Field(owner, dialog);
            return form =>
            {
                // Any other window gets false and is left untouched, so this answer acts only on
                // the dialog's own window.
                if (form != FormDriver.Field(fd, "form")) return false;
                ((ComboBox)FormDriver.Field(fd, "fileNameComboBox")).Text = path;
                ((Button)FormDriver.Field(fd, "openSaveButton")).PerformClick();
                return true;
            };
        }

        /// <summary>
        /// Deletes whatever an earlier run left and creates the folder afresh. For example,
        /// Folder("Save") gives an empty &lt;temp&gt;/RcdFileJobTests/Save, so a later File.Exists
        /// reports only this run's file.
        /// </summary>
        static string Folder(string name)
        {
            string folder = Path.Combine(Path.GetTempPath(), "RcdFileJobTests", name);
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// CallerFilePath makes the compiler pass this source file's path, so the sample .stb is
        /// found next to the test sources rather than in the build output.
        /// </summary>
        static string StbFile([CallerFilePath] string source = "")
        {
            return Path.Combine(Path.GetDirectoryName(source), "GeometryStbTests.stb");
        }

        [Fact]
        public void JobInfo_FloorsReachTheJobAndTheFloorCombo_AndANewJobClearsThem()
        {
            Rcd rcd = new Rcd();
            using (frmDesigner f = FormDriver.Designer(rcd))
            {
                // The second argument fills in the frmInfo window that the click on mnuInfo opens.
                FormDriver.Run(() => FormDriver.Click(f, "mnuInfo"),
                    FormDriver.Dialog<frmInfo>(d =>
                    {
                        FormDriver.Set(d, "txtStaff", "担当");
                        FormDriver.Set(d, "txtJobTitle", "物件");
                        FormDriver.Set(d, "txtX", "30000");
                        FormDriver.Set(d, "txtY", "20000");
                        // The grid keeps its rows in level order, so a row's level is typed last.
                        C1FlexGridEx fg = (C1FlexGridEx)FormDriver.Control(d, "fg");
                        fg[1, 1] = "1F"; fg[1, 3] = "一般階"; fg[1, 2] = "0";
                        fg[2, 1] = "2F"; fg[2, 3] = "一般階"; fg[2, 2] = "3500";
                    }));
                ComboBox cboFloor = (ComboBox)FormDriver.Field(f, "cboFloor");
                // FloorList comes back highest level first: 2F at 3500 before 1F at 0, although 1F
                // was typed in the first grid row.
                Assert.Equal(new[] { "2F,3500,一般階", "1F,0,一般階" }, rcd.FloorList.Select(x => x.Name + "," + x.Level + "," + x.Kind));
                // The floor combo follows the same order as FloorList.
                Assert.Equal(new[] { "2F", "1F" }, cboFloor.Items.Cast<object>().Select(o => o.ToString()));
                Assert.Equal("物件", rcd.JobTitle);

                // mnuNew resets the job: the floor combo, the job title and the staff name are all
                // emptied.
                FormDriver.Click(f, "mnuNew");
                Assert.Empty(cboFloor.Items);
                Assert.Equal(string.Empty, rcd.JobTitle);
                Assert.Equal(string.Empty, rcd.Staff);
            }
        }

        [Fact]
        public void SaveAs_IsListedInRecentFiles_OverwriteKeepsTheChange_AndQuitRemembersIt()
        {
            // The file sits in a folder that Folder has just emptied, so the File.Exists check
            // below can only see this save.
            string file = Path.Combine(Folder("Save"), "Menu.rcd");
            Rcd rcd = new Rcd();
            rcd.SetFloorList("1F,0,一般階|2F,3500,一般階");
            frmDesigner f = FormDriver.Designer(rcd);
            using (f)
            {
                // mnuSave opens the save dialog held in field sfd; the answer types the path and
                // clicks its Save button.
                FormDriver.Run(() => FormDriver.Click(f, "mnuSave"), FileDialog(f, "sfd", file));
                Assert.True(File.Exists(file));
                // The saved path becomes the first recent-file entry and is kept in that menu
                // item's Tag.
                Assert.Equal(file, ((ToolStripMenuItem)FormDriver.Field(f, "mnuRecentFile0")).Tag);

                // A third floor is added only after the save, so reading three floors back later
                // proves that the overwrite reached the file.
                rcd.SetFloorList("1F,0,一般階|2F,3500,一般階|3F,7000,一般階");
                // mnuOverWrite shows a message box, which is answered OK.
                FormDriver.Run(() => FormDriver.Click(f, "mnuOverWrite"), FormDriver.MessageBoxOk);
                FormDriver.Click(f, "mnuNew");
                Assert.Empty(rcd.FloorList);
                // Reopening through the recent entry reads the overwritten file: three floors come
                // back, and the title ends with the file name without its extension.
                FormDriver.Click(f, "mnuRecentFile0");
                Assert.Equal(3, rcd.FloorList.Count);
                Assert.EndsWith("Menu", f.Text);

                FormDriver.Click(f, "mnuQuit");
            }
            // mnuQuit has already disposed the form, before the using block ends.
            Assert.True(f.IsDisposed);
            Rcd read = new Rcd();
            read.ReadConfig();
            // A fresh Rcd reads the config from disk, and its recent list must end with the saved
            // file.
            Assert.Equal(file, read.RecentFiles.Last());
        }

        [Fact]
        public void OpenStb_FromTheMenu_ImportsTheJob_AndJobInfoKeepsItsFloors()
        {
            Rcd rcd = new Rcd();
            using (frmDesigner f = FormDriver.Designer(rcd))
            {
                // Imports the sample through the open dialog in field ofd. The sample's two floors
                // fill the combo, column sections and points are made, and the title takes the
                // file name.
                FormDriver.Run(() => FormDriver.Click(f, "mnuOpenStb"), FileDialog(f, "ofd", StbFile()));
                Assert.Equal(2, ((ComboBox)FormDriver.Field(f, "cboFloor")).Items.Count);
                Assert.NotEmpty(rcd.SecColumns);
                Assert.NotEmpty(FormDriver.Panel(f).Points);
                Assert.EndsWith("GeometryStbTests", f.Text);

                // Job info shows the imported floors, so accepting it keeps them.
                FormDriver.Run(() => FormDriver.Click(f, "mnuInfo"),
                    FormDriver.Dialog<frmInfo>(d =>
                    {
                        FormDriver.Set(d, "txtStaff", "担当");
                        FormDriver.Set(d, "txtJobTitle", "物件");
                        FormDriver.Set(d, "txtX", "30000");
                        FormDriver.Set(d, "txtY", "20000");
                    }));
                // Accepting job info without touching its grid keeps the two imported floors
                // instead of clearing them.
                Assert.Equal(2, rcd.FloorList.Count);
            }
        }

        [Fact]
        public void Config_TypedInTheDialogIsWrittenToConfigXml()
        {
            // The user's current config is read first so the finally block can write it back
            // whatever the assertions do.
            Rcd before = new Rcd();
            before.ReadConfig();
            try
            {
                using (frmDesigner f = FormDriver.Designer(new Rcd()))
                {
                    FormDriver.Run(() => FormDriver.Click(f, "mnuConfig"),
                        FormDriver.Dialog<frmConfig>(d =>
                        {
                            FormDriver.Set(d, "txtCompany", "会社X");
                            FormDriver.Set(d, "cboCad", "Jww");
                        }));
                }
                // A fresh Rcd reading the config shows what accepting frmConfig wrote to disk.
                Rcd read = new Rcd();
                read.ReadConfig();
                Assert.Equal("会社X", read.MyCompany);
                Assert.Equal(CadEnum.Jww, read.Cad);
            }
            finally
            {
                before.WriteConfig();
            }
        }

        [Fact]
        public void Parameter_EditedInTheGridIsSetOnOk_AndCopiedAsText()
        {
            // MinLengthBar is static and outlives this test, so its value is kept here and put
            // back in finally; otherwise later tests would see 333.
            float minLength = Rcd.MinLengthBar;
            Rcd rcd = new Rcd();
            // frmDesigner reads the user's Parameter.xml. A clean run has none, and under the test
            // host StartupPath has no Parameter.xml to seed it from: frmParameter would show no table.
            Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Rcd"));
            rcd.WriteParameter();
            try
            {
                string copied = null;
                using (frmDesigner f = FormDriver.Designer(rcd))
                {
                    FormDriver.Run(() => FormDriver.Click(f, "mnuParameter"),
                        FormDriver.Dialog<frmParameter>(d =>
                        {
                            C1FlexGridEx fg = (C1FlexGridEx)FormDriver.Control(d, "fg");
                            // Searches rows 1 to the last, skipping row 0, for the one whose Item
                            // cell is MinLengthBar; Single throws if that name is missing or
                            // repeated.
                            int row = Enumerable.Range(1, fg.Rows.Count - 1).Single(r => fg[r, "Item"].ToString() == "MinLengthBar");
                            fg[row, "Value"] = "333";
                            // Selects columns 2 to 3 of that row, so the copy holds the item's
                            // label and its value separated by a tab.
                            fg.Select(row, 2, row, 3);
                            FormDriver.Click(d, "ctmCopy");
                            // The clipboard is read inside the handler, while frmParameter is
                            // still open.
                            copied = Clipboard.GetText();
                        }));
                }
                // The edited 333 reaches the static MinLengthBar once the dialog is accepted.
                Assert.Equal(333f, Rcd.MinLengthBar);
                Assert.Equal("鉄筋の最小長さ\t333", copied.Trim());
            }
            finally
            {
                // Restores both the static and the user's parameter file to the value read at the
                // start.
                Rcd.MinLengthBar = minLength;
                rcd.WriteParameter();
            }
        }

        [Fact]
        public void FixTable_AnEditIsSaved_AndOpenedAgain()
        {
            string file = Path.Combine(Folder("Fix"), "Edit.Fix.xml");
            using (frmDesigner f = FormDriver.Designer(new Rcd()))
            {
                // frmFix does not block the click that opens it, so it is found among the open
                // forms instead of being answered through Run.
                FormDriver.Click(f, "mnuEditFix");
                frmFix fix = Application.OpenForms.OfType<frmFix>().Single();
                C1FlexGridEx fg = (C1FlexGridEx)FormDriver.Control(fix, "fg");
                // The "..." button of the first row (column top joining a column) opens frmFixData.
                FormDriver.Run(() => FormDriver.Invoke(fg, "StartEdit", 1, 5, null),
                    FormDriver.Dialog<frmFixData>(d =>
                    {
                        FormDriver.Set(d, "cboType", "外曲げ");
                        FormDriver.Set(d, "cboB", "15d");
                        FormDriver.Set(d, "cboC", "8d");
                    }));
                // frmFix has its own save dialog in field sfd, separate from the designer's.
                FormDriver.Run(() => FormDriver.Click(fix, "mnuSave"), FileDialog(fix, "sfd", file));
                // mnuNew empties the table, so the Type cell of row 1 is blank before the file is
                // opened again.
                FormDriver.Click(fix, "mnuNew");
                Assert.Equal(string.Empty, fg[1, "Type"].ToString());

                FormDriver.Run(() => FormDriver.Click(fix, "mnuOpen"), FileDialog(fix, "ofd", file));
                // fg is looked up again after opening, so the checks read the grid the form holds
                // now.
                fg = (C1FlexGridEx)FormDriver.Control(fix, "fg");
                // Row 1 reads back the column-top-to-column keys and the frmFixData edits: 外曲げ, A
                // at 0, B 15d and C 8d.
                Assert.Equal(new[] { "柱", "上端", "柱", "外曲げ", "0", "15d", "8d" },
                    new[] { "Member", "Position", "Destination", "Type", "A", "B", "C" }.Select(c => fg[1, c].ToString()));
                // frmFix is a separate open form, so it is closed here explicitly.
                fix.Close();
            }
        }
    }
}
