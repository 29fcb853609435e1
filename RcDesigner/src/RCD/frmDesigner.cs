/*
 * Drives the designer window's menu commands: settings, parameter and info dialogs, saving and
 * overwriting .rcd files, printing, base-line generation, license key entry, entity edit modes,
 * undo/redo and bulk rebar placement. Almost every handler first clears m_WallOutIn and
 * m_ChangeFloor, then opens a dialog placed at the drawing panel dp's top-right corner and applies
 * its values only when the dialog's Cancel is false. Job values are kept in two places, dp.JobInfo
 * and the m_Rcd model, and the info handler updates both. Saving writes the drawing XML and a
 * section XML and then zips them into the chosen .rcd file. Failures end in a warning message box
 * instead of reaching the caller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using SYRALIO;

namespace RCD
{
    public partial class frmDesigner : Form
    {
        /// <summary>
        /// Copies the current company, address, phone, URL, user, job folder and CAD settings from
        /// m_Rcd into frmConfig, and writes them back and persists them with WriteConfig only when
        /// the dialog is not cancelled.
        /// </summary>
        private void mnuConfig_Click(object sender, EventArgs e)
        {
            // Declared outside the try so the finally block can dispose the dialog even when
            // building or showing it throws.
            frmConfig f = null;
            try
            {
                m_WallOutIn = false;
                m_ChangeFloor = false;
                this.Cursor = Cursors.WaitCursor;
                f = new frmConfig();
                f.Company = m_Rcd.MyCompany;
                f.Address = m_Rcd.MyAddress;
                f.Phone = m_Rcd.MyPhone;
                f.Url = m_Rcd.MyUrl;
                f.User = m_Rcd.MyName;
                f.JobFolder = m_Rcd.JobFolder;
                f.Cad = m_Rcd.Cad.ToString();
                // Puts the dialog's right edge on dp's right edge, in screen coordinates; for
                // example dp.Left 200, dp.Width 800 and f.Width 300 give client x 700, which
                // PointToScreen then shifts by the form's screen position.
                f.Location = this.PointToScreen(new Point(dp.Left + dp.Width - f.Width, dp.Top));
                f.ShowDialog();
                if (!f.Cancel)
                {
                    m_Rcd.MyCompany = f.Company;
                    m_Rcd.MyAddress = f.Address;
                    m_Rcd.MyPhone = f.Phone;
                    m_Rcd.MyUrl = f.Url;
                    m_Rcd.MyName = f.User;
                    m_Rcd.JobFolder = f.JobFolder;
                    // The CAD choice travels through the dialog as text; if the text is not a
                    // CadEnum member, Enum.Parse throws, the catch shows the message, and
                    // WriteConfig is skipped even though the fields above were already assigned.
                    m_Rcd.Cad = (CadEnum)(Enum.Parse(typeof(CadEnum), f.Cad));
                    m_Rcd.WriteConfig();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                if (f != null) f.Dispose();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The parameter dialog receives the m_Rcd model itself; this handler's own job is to
        /// persist parameters with WriteParameter when the dialog is confirmed.
        /// </summary>
        private void mnuParameter_Click(object sender, EventArgs e)
        {
            frmParameter f = null;
            try
            {
                m_WallOutIn = false;
                m_ChangeFloor = false;
                this.Cursor = Cursors.WaitCursor;
                f = new frmParameter(m_Rcd);
                f.Location = this.PointToScreen(new Point(dp.Left + dp.Width - f.Width, dp.Top));
                f.ShowDialog();
                if (!f.Cancel)
                {
                    m_Rcd.WriteParameter();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                if (f != null) f.Dispose();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens the fix tool as a modeless window tied to the model and the drawing panel; the
        /// sample edition is turned away before any state changes.
        /// </summary>
        private void mnuEditFix_Click(object sender, EventArgs e)
        {
            try
            {
                // A sample build stops here with a notice that the feature is not available,
                // leaving both flags untouched.
                if (Rcd.Edition == "Sample")
                {
                    MessageBox.Show("サンプル版ではご利用頂けません。");
                    return;
                }
                m_WallOutIn = false;
                m_ChangeFloor = false;
                frmFix f = new frmFix(m_Rcd, dp);
                f.Location = this.PointToScreen(new Point(dp.Left + dp.Width - f.Width, dp.Top));
                // Setting Owner keeps the modeless window above the designer and ties its lifetime
                // to this form, since nothing here disposes it after Show.
                f.Owner = this;
                f.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void mnuQuit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Save-as: validates the input, asks for a target path, writes the file, then makes it the
        /// current document, the newest recent file, the current job folder and the title.
        /// </summary>
        private void mnuSave_Click(object sender, EventArgs e)
        {
            try
            {
                m_WallOutIn = false;
                m_ChangeFloor = false;
                // Check returns an empty string when the input is valid; any other text lists the
                // problems, which are shown in a modeless message window while saving is
                // abandoned.
                string strMessage = Check();
                if (strMessage != string.Empty)
                {
                    Interaction.Beep();
                    frmMessage f = new frmMessage();
                    f.Prompt = "入力に不備があります。";
                    f.Message = strMessage;
                    f.Owner = this;
                    f.Show();
                    return;
                }
                // The start folder is picked in order: the last folder used for a job, then the
                // configured job folder, then the desktop.
                if (Directory.Exists(m_Rcd.CurrentJobFolder)) sfd.InitialDirectory = m_Rcd.CurrentJobFolder;
                else if (Directory.Exists(m_Rcd.JobFolder)) sfd.InitialDirectory = m_Rcd.JobFolder;
                else sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                sfd.Filter = "ﾃﾞｻﾞｲﾅﾌｧｲﾙ (*.rcd)|*.rcd";
                // The current name is proposed only when the dialog has no name yet, so a name
                // picked in an earlier save-as stays proposed.
                if (sfd.FileName == string.Empty) sfd.FileName = Path.GetFileName(m_FileName);
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    this.Cursor = Cursors.WaitCursor;
                    // EraseCode runs before every write; mnuOverWrite_Click keeps the same order.
                    EraseCode();
                    SaveData(sfd.FileName);
                    m_FileName = sfd.FileName;
                    // Removing before adding keeps each path once in RecentFiles and moves a
                    // re-saved file to the end of the list.
                    if (m_Rcd.RecentFiles.Contains(m_FileName)) m_Rcd.RecentFiles.Remove(m_FileName);
                    m_Rcd.RecentFiles.Add(m_FileName);
                    UpdateRecentFileMenu();
                    m_Rcd.CurrentJobFolder = Path.GetDirectoryName(m_FileName);
                    this.Text = Application.ProductName + "：" + Rcd.GetFileNameWithoutExt(m_FileName);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // The finally restores the cursor whether the save finished, failed or the dialog
                // was cancelled.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Overwrite: same validation as save-as, then writes to m_FileName after a confirmation
        /// prompt.
        /// </summary>
        private void mnuOverWrite_Click(object sender, EventArgs e)
        {
            try
            {
                m_WallOutIn = false;
                m_ChangeFloor = false;
                string strMessage = Check();
                if (strMessage != string.Empty)
                {
                    Interaction.Beep();
                    frmMessage f = new frmMessage();
                    f.Prompt = "入力に不備があります。";
                    f.Message = strMessage;
                    f.Owner = this;
                    f.Show();
                    return;
                }
                // A document with no file yet, or whose file was deleted, fails this test and
                // falls through to save-as.
                if (File.Exists(m_FileName))
                {
                    DialogResult result = MessageBox.Show(m_FileName + "\nに上書きします。よろしいですか？", Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (result == DialogResult.OK)
                    {
                        this.Cursor = Cursors.WaitCursor;
                        EraseCode();
                        SaveData(m_FileName);
                    }
                }
                else
                {
                    // mnuSave_Click runs Check again and handles its own errors and cursor, so
                    // nothing from it reaches this catch.
                    mnuSave_Click(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Prints through the pd document after the user confirms a printer in the dialog.
        /// </summary>
        private void mnuPrint_Click(object sender, EventArgs e)
        {
            try
            {
                m_WallOutIn = false;
                m_ChangeFloor = false;
                System.Windows.Forms.PrintDialog dlg = null;
                try
                {
                    dlg = new System.Windows.Forms.PrintDialog();
                    dlg.Document = pd;
                    // Landscape is set before the dialog opens so the dialog starts from, and
                    // pd.Print uses, landscape page settings.
                    pd.DefaultPageSettings.Landscape = true;
                    // pd.Print raises PrintPage, which is handled by pd_PrintPage below; an error
                    // thrown there surfaces here and lands in the inner catch.
                    if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK) pd.Print();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                finally
                {
                    if (dlg != null) dlg.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Renders a single page: the floor label from cboFloor followed by the floor (階) suffix,
        /// then the drawing panel's image.
        /// </summary>
        private void pd_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            try
            {
                Font fnt = new Font("ＭＳ ゴシック", 10, FontStyle.Bold);
                SolidBrush brush = new SolidBrush(Color.Black);
                Point pt = new Point(0, 0);
                string strFloor = cboFloor.Text + "階";
                // The label and the drawing image below are both anchored at the graphics origin,
                // and the image is drawn second.
                e.Graphics.DrawString(strFloor, fnt, brush, pt);
                brush.Dispose();

                e.Graphics.DrawImage(dp.GetImage(), 0, 0);
                // False ends the job after this one page, whatever the drawing's size.
                e.HasMorePages = false;
            }
            catch (Exception ex)
            {
                // Only the message is kept; the original exception type and stack trace are
                // dropped when it is rewrapped.
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Writes a drawing XML and a section XML beside the target and packs both into the .rcd
        /// file at fileName.
        /// </summary>
        private void SaveData(string fileName)
        {
            try
            {
                // The floor list must be stored in JobInfo before dp.Save so the drawing XML
                // carries it.
                this.dp.JobInfo.Set("FloorList", this.m_Rcd.FloorListString);
                // Replace removes every occurrence of the exact spellings .rcd and .Rcd; for
                // example C:\jobs\A.rcd yields C:\jobs\A, then C:\jobs\A.xml and
                // C:\jobs\A_sec.xml.
                string strBaseFile = fileName.Replace(".rcd", "").Replace(".Rcd", "");
                string strDrawingFile = strBaseFile + ".xml";
                this.dp.Save(strDrawingFile);
                string strSectionFile = strBaseFile + "_sec.xml";
                this.m_Rcd.WriteSection(strSectionFile);
                string[] scbFiles = new string[] { strDrawingFile, strSectionFile };
                // Both XML files must exist before SaveZip runs, which is why the two writes above
                // come first.
                this.dp.SaveZip(fileName, scbFiles);
            }
            catch (Exception ex)
            {
                // The form name and method are appended so the message shown by the calling
                // handler tells where the save failed.
                throw new ApplicationException(ex.Message + "(" + this.Name + ".SaveData)");
            }
        }

        /// <summary>
        /// Edits the job information: fills frmInfo from dp.JobInfo with fallbacks, and on
        /// confirmation writes the values back to JobInfo and mirrors them into m_Rcd.
        /// </summary>
        private void mnuInfo_Click(object sender, EventArgs e)
        {
            frmInfo f = null;
            try
            {
                m_WallOutIn = false;
                m_ChangeFloor = false;
                f = new frmInfo(m_Rcd);
                // When the keys are absent, creation date falls back to today, staff to the
                // configured user name, and title to the file name without extension, but only
                // when a file name exists.
                if (dp.JobInfo.ContainsKey("CreationDate")) f.CreationDate = Convert.ToDateTime(dp.JobInfo["CreationDate"]);
                else f.CreationDate = DateTime.Today;
                if (dp.JobInfo.ContainsKey("Staff")) f.Staff = dp.JobInfo["Staff"].ToString();
                else f.Staff = m_Rcd.MyName;
                if (dp.JobInfo.ContainsKey("JobTitle")) f.JobTitle = dp.JobInfo["JobTitle"].ToString();
                else if (m_FileName != string.Empty) f.JobTitle = Rcd.GetFileNameWithoutExt(m_FileName);
                if (dp.JobInfo.ContainsKey("NofStory")) f.NofStory = dp.JobInfo["NofStory"].ToString();
                if (dp.JobInfo.ContainsKey("NofBasement")) f.NofBasement = dp.JobInfo["NofBasement"].ToString();
                if (dp.JobInfo.ContainsKey("Design")) f.Design = dp.JobInfo["Design"].ToString();
                if (dp.JobInfo.ContainsKey("Construction")) f.Construction = dp.JobInfo["Construction"].ToString();
                if (dp.JobInfo.ContainsKey("CompletionDate")) f.CompletionDate = Convert.ToDateTime(dp.JobInfo["CompletionDate"]);
                // The drawing area is loaded only when both dimensions are stored; with one key
                // missing the dialog keeps its own default size.
                if (dp.JobInfo.ContainsKey("DrawingAreaX") && dp.JobInfo.ContainsKey("DrawingAreaY"))
                {
                    float x = Convert.ToSingle(dp.JobInfo["DrawingAreaX"]);
                    float y = Convert.ToSingle(dp.JobInfo["DrawingAreaY"]);
                    f.DrawingArea = new SizeF(x, y);
                }
                if (dp.JobInfo.ContainsKey("Memo")) f.Memo = dp.JobInfo["Memo"].ToString();
                if (dp.JobInfo.ContainsKey("FloorList")) f.FloorListString = dp.JobInfo["FloorList"].ToString();
                f.ShowDialog();
                if (!f.Cancel)
                {
                    // Dates are stored as yyyy/MM/dd text, the same text that Convert.ToDateTime
                    // reads back when the dialog is filled next time.
                    dp.JobInfo.Set("CreationDate", f.CreationDate.ToString("yyyy/MM/dd"));
                    dp.JobInfo.Set("Staff", f.Staff);
                    dp.JobInfo.Set("JobTitle", f.JobTitle);
                    // Optional fields left blank are removed rather than stored empty, so an
                    // absent key and a blank value mean the same thing on the next load.
                    if (f.NofStory != string.Empty) dp.JobInfo.Set("NofStory", f.NofStory);
                    else dp.JobInfo.Remove("NofStory");
                    if (f.NofBasement != string.Empty) dp.JobInfo.Set("NofBasement", f.NofBasement);
                    else dp.JobInfo.Remove("NofBasement");
                    if (f.Design != string.Empty) dp.JobInfo.Set("Design", f.Design);
                    else dp.JobInfo.Remove("Design");
                    if (f.Construction != string.Empty) dp.JobInfo.Set("Construction", f.Construction);
                    else dp.JobInfo.Remove("Construction");
                    if (Information.IsDate(f.CompletionDate)) dp.JobInfo.Set("CompletionDate", f.CompletionDate.ToString("yyyy/MM/dd"));
                    else dp.JobInfo.Remove("CompletionDate");
                    dp.JobInfo.Set("DrawingAreaX", f.DrawingArea.Width.ToString());
                    dp.JobInfo.Set("DrawingAreaY", f.DrawingArea.Height.ToString());
                    if (f.Memo != string.Empty) dp.JobInfo.Set("Memo", f.Memo);
                    else dp.JobInfo.Remove("Memo");
                    dp.JobInfo.Set("FloorList", f.FloorListString);
                    // Base lines are redrawn only when the dialog reports a changed drawing area.
                    if (f.DrawingAreaChanged) RedrawBaseLine(f.DrawingArea);

                    m_Rcd.CreationDate = f.CreationDate;
                    m_Rcd.Staff = f.Staff;
                    m_Rcd.JobTitle = f.JobTitle;
                    m_Rcd.NofStory = f.NofStory;
                    m_Rcd.NofBasement = f.NofBasement;
                    m_Rcd.Design = f.Design;
                    m_Rcd.Construction = f.Construction;
                    m_Rcd.CompletionDate = f.CompletionDate;
                    m_Rcd.DrawingArea = f.DrawingArea;
                    m_Rcd.Memo = f.Memo;
                    // The floor list is stored twice, as text in JobInfo and as a list in m_Rcd,
                    // and SetFloorList runs after the model is updated.
                    m_Rcd.FloorList = f.FloorList;
                    SetFloorList();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                if (f != null) f.Dispose();
            }
        }

        /// <summary>
        /// Generates base lines from the pitches and name arrays chosen in the dialog, pushing one
        /// undo snapshot first.
        /// </summary>
        private void mnuGenerateBaseLines_Click(object sender, EventArgs e)
        {
            frmGenerateBaseLines f = null;
            try
            {
                m_WallOutIn = false;
                m_ChangeFloor = false;
                this.Cursor = Cursors.WaitCursor;
                f = new frmGenerateBaseLines(m_Rcd);
                f.ShowDialog();
                if (!f.Cancel)
                {
                    this.Cursor = Cursors.WaitCursor;
                    // The current drawing is saved to m_UndoFileName and pushed onto UndoStack
                    // before anything is drawn, so the state before generation can be restored as
                    // one step; AvoidUndo stays set while DrawBaseLine runs.
                    this.dp.AvoidUndo = true;
                    this.dp.Save(m_UndoFileName, false);
                    this.dp.UndoStack.Add(m_UndoFileName);
                    float xPitch = f.XPitch;
                    float yPitch = f.YPitch;
                    string[] xNameArray = f.XNameArray;
                    string[] yNameArray = f.YNameArray;
                    DrawBaseLine(xPitch, xNameArray, yPitch, yNameArray);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                if (f != null) f.Dispose();
                // The finally clears AvoidUndo and refreshes the layer status even when generation
                // fails or the dialog is cancelled.
                dp.AvoidUndo = false;
                SetLayerStatus();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Lets a full-edition user enter a new license key, then updates the expiry date and the
        /// status-bar countdown.
        /// </summary>
        private void mnuLicenseKey_Click(object sender, EventArgs e)
        {
            frmLicenseKey f = null;
            try
            {
                if (Rcd.Edition == "Sample")
                {
                    MessageBox.Show("サンプル版ではご利用頂けません。");
                    return;
                }
                m_WallOutIn = false;
                m_ChangeFloor = false;
                this.Cursor = Cursors.WaitCursor;
                f = new frmLicenseKey();
                f.Launched = true;
                f.SerialCode = Rcd.SerialCode;
                f.ShowDialog();
                if (!f.Cancel)
                {
                    // The countdown label is hidden first so stale text never remains after a new
                    // key is accepted.
                    tslRemain.Visible = false;
                    Rcd.ExpirationDate = f.ExpirationDate;
                    TimeSpan span = Rcd.ExpirationDate - DateTime.Today;
                    // The cast truncates toward zero; an expiry ten days after today gives 10 and
                    // shows the label with 10 days remaining, while an expired key (negative) or
                    // one 31 or more days out keeps it hidden.
                    int day = (int)span.TotalDays;
                    if (0 <= day && day < 31)
                    {
                        tslRemain.Visible = true;
                        tslRemain.Text = "ﾗｲｾﾝｽｷｰ有効期限まで残り" + day.ToString() + "日";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                if (f != null) f.Dispose();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The six area/multi handlers differ only in SelectMode (Area or Multi) and Mode (move,
        /// copy or remove); each enables all five entity collections so every kind of entity can be
        /// picked.
        /// </summary>
        private void mnuAreaMove_Click(object sender, EventArgs e)
        {
            m_WallOutIn = false;
            m_ChangeFloor = false;
            dp.SelectMode = SelectModeEnum.Area;
            dp.Mode = ModeEnum.MoveEntities;
            dp.Points.SetEnabled(true);
            dp.Lines.SetEnabled(true);
            dp.Rectangles.SetEnabled(true);
            dp.Polygons.SetEnabled(true);
            dp.Strings.SetEnabled(true);
            SetDefaultCommandButtonFont();
        }

        private void mnuAreaCopy_Click(object sender, EventArgs e)
        {
            m_WallOutIn = false;
            m_ChangeFloor = false;
            dp.SelectMode = SelectModeEnum.Area;
            dp.Mode = ModeEnum.CopyEntities;
            dp.Points.SetEnabled(true);
            dp.Lines.SetEnabled(true);
            dp.Rectangles.SetEnabled(true);
            dp.Polygons.SetEnabled(true);
            dp.Strings.SetEnabled(true);
            SetDefaultCommandButtonFont();
        }

        private void mnuAreaDelete_Click(object sender, EventArgs e)
        {
            m_WallOutIn = false;
            m_ChangeFloor = false;
            dp.SelectMode = SelectModeEnum.Area;
            dp.Mode = ModeEnum.RemoveEntities;
            dp.Points.SetEnabled(true);
            dp.Lines.SetEnabled(true);
            dp.Rectangles.SetEnabled(true);
            dp.Polygons.SetEnabled(true);
            dp.Strings.SetEnabled(true);
            SetDefaultCommandButtonFont();
        }

        private void mnuMultiMove_Click(object sender, EventArgs e)
        {
            m_WallOutIn = false;
            m_ChangeFloor = false;
            dp.SelectMode = SelectModeEnum.Multi;
            dp.Mode = ModeEnum.MoveEntities;
            dp.Points.SetEnabled(true);
            dp.Lines.SetEnabled(true);
            dp.Rectangles.SetEnabled(true);
            dp.Polygons.SetEnabled(true);
            dp.Strings.SetEnabled(true);
            SetDefaultCommandButtonFont();
        }

        private void mnuMultiCopy_Click(object sender, EventArgs e)
        {
            m_WallOutIn = false;
            m_ChangeFloor = false;
            dp.SelectMode = SelectModeEnum.Multi;
            dp.Mode = ModeEnum.CopyEntities;
            dp.Points.SetEnabled(true);
            dp.Lines.SetEnabled(true);
            dp.Rectangles.SetEnabled(true);
            dp.Polygons.SetEnabled(true);
            dp.Strings.SetEnabled(true);
            SetDefaultCommandButtonFont();
        }

        private void mnuMultiDelete_Click(object sender, EventArgs e)
        {
            m_WallOutIn = false;
            m_ChangeFloor = false;
            dp.SelectMode = SelectModeEnum.Multi;
            dp.Mode = ModeEnum.RemoveEntities;
            dp.Points.SetEnabled(true);
            dp.Lines.SetEnabled(true);
            dp.Rectangles.SetEnabled(true);
            dp.Polygons.SetEnabled(true);
            dp.Strings.SetEnabled(true);
            SetDefaultCommandButtonFont();
        }

        /// <summary>
        /// Stretch sets Mode and enables all entity kinds but leaves SelectMode as the previous
        /// command set it and does not call SetDefaultCommandButtonFont.
        /// </summary>
        private void mnuStretch_Click(object sender, EventArgs e)
        {
            m_WallOutIn = false;
            m_ChangeFloor = false;
            dp.Mode = ModeEnum.Stretch;
            dp.Points.SetEnabled(true);
            dp.Lines.SetEnabled(true);
            dp.Rectangles.SetEnabled(true);
            dp.Polygons.SetEnabled(true);
            dp.Strings.SetEnabled(true);
        }

        /// <summary>
        /// Undo and Redo change which entities exist, so the layer status is refreshed right after
        /// each.
        /// </summary>
        private void mnuUndo_Click(object sender, EventArgs e)
        {
            m_WallOutIn = false;
            m_ChangeFloor = false;
            dp.Undo();
            SetLayerStatus();
        }

        private void mnuRedo_Click(object sender, EventArgs e)
        {
            m_WallOutIn = false;
            m_ChangeFloor = false;
            dp.Redo();
            SetLayerStatus();
        }

        /// <summary>
        /// Places structural rebar in bulk for each category ticked in the dialog, after a
        /// confirmation prompt.
        /// </summary>
        private void mnuAddStructuralBar_Click(object sender, EventArgs e)
        {
            frmAddStructuralBar f = null;
            frmMessage fm = null;
            try
            {
                m_WallOutIn = false;
                m_ChangeFloor = false;
                f = new frmAddStructuralBar();
                f.Location = this.PointToScreen(new Point(dp.Left + dp.Width - f.Width, dp.Top));
                f.ShowDialog();
                // Nothing happens unless the dialog was confirmed and at least one category was
                // selected.
                if (f.Cancel == false && f.NofSelected > 0)
                {
                    DialogResult result = MessageBox.Show("指定した鉄筋を一括配置します。よろしいですか？", Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (result == DialogResult.OK)
                    {
                        System.Text.StringBuilder message = new System.Text.StringBuilder();
                        if (f.SetColumn)
                        {
                            // Each bar is built from a bar choice and a strength; the counts,
                            // shapes and pitch from the dialog pass unchanged to SetColumnBar.
                            Rebar columnMainRebar = new Rebar(f.ColumnMainBar, f.ColumnMainStrength);
                            int columnMainNx = f.ColumnMainNx;
                            int columnMainNy = f.ColumnMainNy;
                            Rebar columnBandRebar = new Rebar(f.ColumnBandBar, f.ColumnBandStrength);
                            string columnBandShape = f.ColumnBandShape;
                            string columnCoreShape = f.ColumnCoreShape;
                            int columnBandNx = f.ColumnBandNx;
                            int columnBandNy = f.ColumnBandNy;
                            float columnBandPitch = f.ColumnBandPitch;
                            int report = m_Rcd.SetColumnBar(columnMainRebar, columnMainNx, columnMainNy, columnBandRebar, columnBandShape, columnCoreShape, columnBandNx, columnBandNy, columnBandPitch);
                            // report is the number of section kinds that received bars; its line
                            // is added to the summary even when it is zero.
                            message.Append(report.ToString() + "種類の柱断面について主筋・帯筋を配置しました。\r\n");
                            // The changed flag is raised only when at least one section kind was
                            // updated, so a zero result leaves the column data marked unchanged.
                            if (report > 0) m_Rcd.ColumnChanged = true;
                        }
                        if (f.SetBeam)
                        {
                            Rebar beamMainRebar = new Rebar(f.BeamMainBar, f.BeamMainStrength);
                            int beamMainTop = f.BeamMainTop;
                            int beamMainBottom = f.BeamMainBottom;
                            Rebar beamStirrupRebar = new Rebar(f.BeamStirrupBar, f.BeamStirrupStrength);
                            string beamStirrupShape = f.BeamStirrupShape;
                            string beamCoreShape = f.BeamCoreShape;
                            int beamStirrupN = f.BeamStirrupN;
                            float beamStirrupPitch = f.BeamStirrupPitch;
                            int report = m_Rcd.SetBeamBar(beamMainRebar, beamMainTop, beamMainBottom, beamStirrupRebar, beamStirrupShape, beamCoreShape, beamStirrupN, beamStirrupPitch);
                            message.Append(report.ToString() + "種類の梁断面について主筋・あばら筋を配置しました。\r\n");
                            if (report > 0) m_Rcd.BeamChanged = true;
                        }
                        if (f.SetWall)
                        {
                            // Both wall directions share the single WallStrength value; the slab
                            // block below does the same with SlabStrength.
                            Rebar wallRebarV = new Rebar(f.WallBarV, f.WallStrength);
                            float wallPitchV = f.WallPitchV;
                            Rebar wallRebarH = new Rebar(f.WallBarH, f.WallStrength);
                            float wallPitchH = f.WallPitchH;
                            int report = m_Rcd.SetWallBar(wallRebarV, wallPitchV, wallRebarH, wallPitchH);
                            message.Append(report.ToString() + "種類の壁断面についてたて筋・よこ筋を配置しました。\r\n");
                            if (report > 0) m_Rcd.WallChanged = true;
                        }
                        if (f.SetSlab)
                        {
                            Rebar slabRebarS = new Rebar(f.SlabBarS, f.SlabStrength);
                            float slabPitchS = f.SlabPitchS;
                            Rebar slabRebarL = new Rebar(f.SlabBarL, f.SlabStrength);
                            float slabPitchL = f.SlabPitchL;
                            int report = m_Rcd.SetSlabBar(slabRebarS, slabPitchS, slabRebarL, slabPitchL);
                            message.Append(report.ToString() + "種類のｽﾗﾌﾞ断面について短辺方向筋・長辺方向筋を配置しました。\r\n");
                            if (report > 0) m_Rcd.SlabChanged = true;
                        }
                        // The summary appears only when some category produced a line, as a modal
                        // box with no Cancel button.
                        if (message.Length > 0)
                        {
                            fm = new frmMessage();
                            fm.Prompt = "構造鉄筋の一括配置";
                            fm.ShowCancelButton = false;
                            fm.Message = message.ToString();
                            fm.ShowDialog();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Places non-structural rebar in bulk (spacing bars, web bars, wall edge and opening bars,
        /// footing top bars), following the same confirm-apply-summarize flow as the structural
        /// handler.
        /// </summary>
        private void mnuAddNonStructuralBar_Click(object sender, EventArgs e)
        {
            frmAddNonStructuralBar f = null;
            frmMessage fm = null;
            try
            {
                m_WallOutIn = false;
                m_ChangeFloor = false;
                f = new frmAddNonStructuralBar();
                f.Location = this.PointToScreen(new Point(dp.Left + dp.Width - f.Width, dp.Top));
                f.ShowDialog();
                if (f.Cancel == false && f.NofSelected > 0)
                {
                    DialogResult result = MessageBox.Show("指定した鉄筋を一括配置します。よろしいですか？", Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (result == DialogResult.OK)
                    {
                        System.Text.StringBuilder message = new System.Text.StringBuilder();
                        // The one overwrite choice is passed to every Set call below.
                        bool overWrite = f.OverWrite;
                        if (f.SetColumnSpacing)
                        {
                            // Unlike the structural handler, the dialog hands over ready-made
                            // Rebar objects.
                            Rebar spacingRebar = f.ColumnSpacingBar;
                            string spacingShape = f.ColumnSpacingShape;
                            float spacingPitch = f.ColumnSpacingPitch;
                            int report = m_Rcd.SetColumnSpacingBar(spacingRebar, spacingShape, spacingPitch, overWrite);
                            message.Append(report.ToString() + "種類の柱断面について巾止筋を配置しました。\r\n");
                            if (report > 0) m_Rcd.ColumnChanged = true;
                        }
                        if (f.SetBeamWeb)
                        {
                            Rebar webRebar = f.BeamWebBar;
                            float minHeight = f.BeamMinHeight;
                            float webPitch = f.BeamWebPitch;
                            int report = m_Rcd.SetBeamWebBar(webRebar, minHeight, webPitch, overWrite);
                            message.Append(report.ToString() + "種類の梁断面について腹筋を配置しました。\r\n");
                            if (report > 0) m_Rcd.BeamChanged = true;
                        }
                        if (f.SetBeamSpacing)
                        {
                            Rebar spacingRebar = f.BeamSpacingBar;
                            string spacingShape = f.BeamSpacingShape;
                            float spacingPitch = f.BeamSpacingPitch;
                            int report = m_Rcd.SetBeamSpacingBar(spacingRebar, spacingShape, spacingPitch, overWrite);
                            message.Append(report.ToString() + "種類の梁断面について巾止筋を配置しました。\r\n");
                            if (report > 0) m_Rcd.BeamChanged = true;
                        }
                        if (f.SetWallEdge)
                        {
                            Rebar edgeRebar = f.WallEdgeBar;
                            string edgePitch = f.WallEdgePitch;
                            float edgeLength = f.WallEdgeLength;
                            // Wall edge and opening bars also receive the drawing panel dp.
                            int report = m_Rcd.SetWallEdgeBar(this.dp, edgeRebar, edgePitch, edgeLength, overWrite);
                            message.Append(report.ToString() + "種類の壁断面について端部補強筋を配置しました。\r\n");
                            if (report > 0) m_Rcd.WallChanged = true;
                        }
                        if (f.SetWallOpen)
                        {
                            Rebar openRebar = f.WallOpenBar;
                            int openNy = f.WallOpenN;
                            string openLength = f.WallOpenLength;
                            int report = m_Rcd.SetWallOpenBar(this.dp, openRebar, openNy, openLength, overWrite);
                            message.Append(report.ToString() + "種類の壁断面について開口補強筋を配置しました。\r\n");
                            if (report > 0) m_Rcd.WallChanged = true;
                        }
                        if (f.SetFootingTop)
                        {
                            Rebar footingRebar = f.FootingTopBar;
                            string shape = f.FootingTopShape;
                            float hook = f.FootingTopHook;
                            int report = m_Rcd.SetFootingTopBar(footingRebar, shape, hook, overWrite);
                            message.Append(report.ToString() + "種類の基礎断面について上端筋を配置しました。\r\n");
                            if (report > 0) m_Rcd.FootingChanged = true;
                        }
                        if (message.Length > 0)
                        {
                            fm = new frmMessage();
                            fm.Prompt = "非構造鉄筋の一括配置";
                            fm.ShowCancelButton = false;
                            fm.Message = message.ToString();
                            fm.ShowDialog();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // The finally disposes the dialog and restores the cursor on every path, including
                // cancellation and errors.
                if (f != null) f.Dispose();
                this.Cursor = Cursors.Default;
            }
        }
    }
}
