/*
 * Holds the designer form's handlers for the operation and help menus, the toolbar search, and the
 * drawing panel dp's mouse, undo/redo and measuring events. The batch-setting commands (Fc, steel
 * grade, cover, added thickness and anchorage) share one flow: clear the pending modes, open a
 * dialog at the top-right of dp, ask for confirmation, write the values into m_Rcd, and raise the
 * matching changed flags. Other commands only switch dp.Mode or the selection state, and the
 * measured results come back through dp_FinishMeasuring. Shared state is the model m_Rcd, the
 * panel dp, the fields m_Mode, m_Layer, m_WallOutIn and m_ChangeFloor, and the reused elevation
 * and 3D windows.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using SYRALIO;

namespace RCD
{
    public partial class frmDesigner : Form
    {
        /// <summary>
        /// Opens frmSetFcStrength in its "FC" mode as a modal dialog, confirms using the part name
        /// the dialog returns, and then passes its rows to m_Rcd.SetFc. Cancelling either the
        /// dialog or the confirmation leaves the model untouched. Any exception is shown as a
        /// message box, and the dialog is disposed in finally on every path.
        /// </summary>
        private void mnuSetFc_Click(object sender, EventArgs e)
        {
            // Declared outside the try so finally can dispose it. If the constructor throws, the
            // variable stays null and the null check skips disposal.
            frmSetFcStrength form = null;
            try
            {
                // Each command clears the wall-side and floor-change modes so that a pending
                // selection from an earlier command cannot act on later clicks.
                m_WallOutIn = false;
                m_ChangeFloor = false;

                form = new frmSetFcStrength(m_Rcd, "FC");
                // Dialogs open at the top-right corner of the drawing area, with their right edge
                // on the right edge of dp.
                form.Location = this.PointToScreen(new Point(dp.Left + dp.Width - form.Width, dp.Top));
                form.ShowDialog();
                // The outcome is read from the dialog's own Cancel property, not from the
                // DialogResult that ShowDialog returns.
                if (!form.Cancel)
                {
                    // The part name is read once and used in both the confirmation text and the
                    // result text.
                    string part = form.Part;
                    DialogResult result = MessageBox.Show(part + "のFcを一括設定します。よろしいですか？",
                        Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (result == DialogResult.OK)
                    {
                        List<string[]> fcList = form.GetFc();
                        // SetFc returns the number of section types it changed, and that count is
                        // reported to the user.
                        MessageBox.Show(
                            m_Rcd.SetFc(form.Part, fcList).ToString() + "種類の" + part + "断面についてFcを設定しました。",
                            Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                if (form != null) form.Dispose();
            }
        }

        /// <summary>
        /// Same flow as the Fc command, reusing the same dialog class. The second constructor
        /// argument "鋼種" picks the steel-grade mode, and the values are read with GetStrength and
        /// written with SetStrength. This handler raises no changed flag itself.
        /// </summary>
        private void mnuSetStrength_Click(object sender, EventArgs e)
        {
            frmSetFcStrength form = null;
            try
            {
                m_WallOutIn = false;
                m_ChangeFloor = false;

                form = new frmSetFcStrength(m_Rcd, "鋼種");
                form.Location = this.PointToScreen(new Point(dp.Left + dp.Width - form.Width, dp.Top));
                form.ShowDialog();
                if (!form.Cancel)
                {
                    string part = form.Part;
                    DialogResult result = MessageBox.Show(part + "の鋼種を一括設定します。よろしいですか？",
                        Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (result == DialogResult.OK)
                    {
                        List<string[]> strengthList = form.GetStrength();
                        MessageBox.Show(
                            m_Rcd.SetStrength(form.Part, strengthList).ToString() + "種類の" + part +
                                "断面について鋼種を設定しました。",
                            Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                if (form != null) form.Dispose();
            }
        }

        /// <summary>
        /// Sets concrete cover per floor for one part. The wait cursor shows from before the dialog
        /// opens until finally restores the default, on every path including cancel and error.
        /// </summary>
        private void mnuSetDepthCover_Click(object sender, EventArgs e)
        {
            frmSetDepthCover form = null;
            try
            {
                m_WallOutIn = false;
                m_ChangeFloor = false;
                this.Cursor = Cursors.WaitCursor;

                form = new frmSetDepthCover(m_Rcd, "かぶり");
                form.Location = this.PointToScreen(new Point(dp.Left + dp.Width - form.Width, dp.Top));
                form.ShowDialog();
                if (!form.Cancel)
                {
                    string part = form.Part;
                    DialogResult result = MessageBox.Show(part + "のかぶりを一括設定します。よろしいですか？",
                        Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (result == DialogResult.OK)
                    {
                        // Floors are visited from the top down. A null from the form means no
                        // value was entered for that floor, and that floor is left unchanged.
                        List<string> floorList = m_Rcd.GetFloorList(SortOrder.Descending);
                        for (int i = 0; i < floorList.Count; i++)
                        {
                            string floor = floorList[i];
                            // Each floor's values are requested separately, so a floor left empty
                            // in the dialog is skipped without affecting the other floors.
                            float[] depthCover = form.GetDepth(floor);
                            if (depthCover != null)
                            {
                                // dp is passed along with the part and floor, so the model can
                                // apply the values to objects on the drawing as well as to its own
                                // data.
                                m_Rcd.SetDepthCover(dp, part, floor, depthCover);
                                // Only these five part names raise a changed flag; any other part
                                // name is still written but flags nothing.
                                if (part == "柱") m_Rcd.ColumnChanged = true;
                                else if (part == "梁") m_Rcd.BeamChanged = true;
                                else if (part == "壁") m_Rcd.WallChanged = true;
                                else if (part == "スラブ") m_Rcd.SlabChanged = true;
                                else if (part == "基礎") m_Rcd.FootingChanged = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                if (form != null) form.Dispose();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Mirrors the cover command but opens the dialog in its "ふかし" mode and writes through
        /// SetThicknessAdd. It uses the same per-floor null skip and raises the same five part
        /// flags.
        /// </summary>
        private void mnuSetThicknessAdd_Click(object sender, EventArgs e)
        {
            frmSetDepthCover form = null;
            try
            {
                m_WallOutIn = false;
                m_ChangeFloor = false;
                this.Cursor = Cursors.WaitCursor;

                form = new frmSetDepthCover(m_Rcd, "ふかし");
                form.Location = this.PointToScreen(new Point(dp.Left + dp.Width - form.Width, dp.Top));
                form.ShowDialog();
                if (!form.Cancel)
                {
                    string part = form.Part;
                    DialogResult result = MessageBox.Show(part + "のふかしを一括設定します。よろしいですか？",
                        Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (result == DialogResult.OK)
                    {
                        List<string> floorList = m_Rcd.GetFloorList(SortOrder.Descending);
                        for (int i = 0; i < floorList.Count; i++)
                        {
                            string floor = floorList[i];
                            // Added thickness reuses the cover dialog, so its per-floor values are
                            // read through GetDepth as well.
                            float[] thicknessAdd = form.GetDepth(floor);
                            if (thicknessAdd != null)
                            {
                                // As with cover, a part name outside the five checked below is
                                // still written but leaves every changed flag unset.
                                m_Rcd.SetThicknessAdd(dp, part, floor, thicknessAdd);
                                if (part == "柱") m_Rcd.ColumnChanged = true;
                                else if (part == "梁") m_Rcd.BeamChanged = true;
                                else if (part == "壁") m_Rcd.WallChanged = true;
                                else if (part == "スラブ") m_Rcd.SlabChanged = true;
                                else if (part == "基礎") m_Rcd.FootingChanged = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                if (form != null) form.Dispose();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Arms wall-side picking. m_WallOutIn stays true until another command on this form clears
        /// it, and unlike the other commands it is set, not cleared, here.
        /// </summary>
        private void mnuSetWallSide_Click(object sender, EventArgs e)
        {
            // Wall side selection works by polyline selection on the current floor's wall layer
            // only; every other object collection is disabled so nothing else can be picked.
            m_WallOutIn = true;
            m_ChangeFloor = false;
            dp.Mode = ModeEnum.SelectLine;
            m_Mode = SelectedModeEnum.Wall;
            // Every collection is disabled first and the one wall layer is re-enabled afterwards.
            // Reversing the order would let the blanket disable switch the wall layer off again.
            dp.Points.SetEnabled(false);
            dp.Lines.SetEnabled(false);
            dp.Rectangles.SetEnabled(false);
            dp.Polygons.SetEnabled(false);
            dp.Strings.SetEnabled(false);

            // The layer name is built from the floor combo's text, so floor "2" gives "Wall_2".
            // Only lines on exactly that layer become pickable.
            string floor = cboFloor.Text;
            m_Layer = "Wall_" + floor;
            dp.Lines.SetEnabled(m_Layer, true);
        }

        /// <summary>
        /// Arms a layer-only floor change for the member type that is currently selected.
        /// </summary>
        private void mnuChangeFloor_Click(object sender, EventArgs e)
        {
            m_WallOutIn = false;
            // Both flags are cleared before the check, so a refused confirmation or a wrong mode
            // leaves the floor change disarmed.
            m_ChangeFloor = false;
            // Changing floor applies only when a column, beam, wall or slab layer is the current
            // selection mode. Only the layer moves, so member levels have to be edited separately.
            if (m_Mode == SelectedModeEnum.Column || m_Mode == SelectedModeEnum.Beam || m_Mode == SelectedModeEnum.Wall || m_Mode == SelectedModeEnum.Slab)
            {
                DialogResult result = MessageBox.Show(
                    "ﾚｲﾔのみを変更します。部材ﾚﾍﾞﾙは別途修正する必要があります。よろしいですか？", Application.ProductName,
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                // The flag only arms the floor change; the actual move happens when members are
                // picked afterwards.
                if (result == DialogResult.OK) m_ChangeFloor = true;
            }
            else
            {
                MessageBox.Show("階変更したいｵﾌﾞｼﾞｪｸﾄのﾚｲﾔを選択してから実行して下さい。",
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Opens a modeless section list that gets the model, the panel and this form. Each click
        /// builds a new window; there is no reuse check like the one for the elevation and 3D
        /// windows.
        /// </summary>
        private void mnuSectionList_Click(object sender, EventArgs e)
        {
            try
            {
                m_WallOutIn = false;
                m_ChangeFloor = false;
                // The section list and estimate are modeless and owned by this form, so they are
                // not disposed here; they close with it.
                frmSectionList form = new frmSectionList(m_Rcd, dp, this);
                form.Owner = this;
                form.Location = this.PointToScreen(new Point(dp.Left + dp.Width - form.Width, dp.Top));
                form.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Runs joint normalization after confirmation, with an undo snapshot taken first.
        /// </summary>
        private void mnuNormalize_Click(object sender, EventArgs e)
        {
            try
            {
                m_WallOutIn = false;
                m_ChangeFloor = false;
                DialogResult result = MessageBox.Show(
                    "正規化を実行します。よろしいですか？", Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (result == DialogResult.OK)
                {
                    // The cursor is set only after confirmation, and finally resets it on every
                    // path.
                    this.Cursor = Cursors.WaitCursor;

                    //Undo用ファイル
                    dp.AvoidUndo = true;
                    // The drawing is saved before NormalizeJoint runs, so the file pushed onto the
                    // undo stack holds the state before normalization. AvoidUndo is raised around
                    // these steps.
                    dp.Save(m_UndoFileName, false);
                    dp.UndoStack.Add(m_UndoFileName);

                    NormalizeJoint();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                // finally runs even when the user cancels or NormalizeJoint throws. AvoidUndo is
                // cleared and the layer status refreshed in every case.
                dp.AvoidUndo = false;
                SetLayerStatus();
                this.Cursor = Cursors.Default;
            }
        }

        //定着設定
        private void mnuSetFix_Click(object sender, EventArgs e)
        {
            // Sets anchorage for up to four member types from a file chosen in frmSetFix, then
            // reports per-type counts in a message dialog. Both dialogs are disposed in finally.
            frmSetFix form = null;
            frmMessage dlg = null;
            try
            {
                m_WallOutIn = false;
                m_ChangeFloor = false;

                // The dialog supplies the anchorage file name and one check per member type
                // (column, beam, wall, slab).
                form = new frmSetFix(m_Rcd);
                form.Location = this.PointToScreen(new Point(dp.Left + dp.Width - form.Width, dp.Top));
                form.ShowDialog();
                if (!form.Cancel)
                {
                    DialogResult result = MessageBox.Show("定着を設定します。よろしいですか？",
                        Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (result == DialogResult.OK)
                    {
                        // The undo snapshot is taken only after confirmation and before any
                        // anchorage is written, so one undo step covers the whole batch.
                        this.Cursor = Cursors.WaitCursor;

                        //Undo用ファイル
                        dp.AvoidUndo = true;
                        dp.Save(m_UndoFileName, false);
                        dp.UndoStack.Add(m_UndoFileName);

                        // The anchorage list is read once from the chosen file and shared by every
                        // checked member type.
                        List<Fix> fixList = m_Rcd.GetFixList(form.FileName);

                        StringBuilder sb = new StringBuilder();
                        // Each checked member type is set from the same anchorage list. Its
                        // changed flag is raised only when at least one location was actually set.
                        if (form.SetColumn)
                        {
                            int count = m_Rcd.SetColumnFix(dp, fixList);
                            // Each line ends in CRLF, so the summary has one line per checked
                            // type. For example, columns and slabs checked gives two lines.
                            sb.Append(count.ToString() + "箇所の柱定着を設定しました。" + "\r\n");
                            if (count > 0) m_Rcd.ColumnChanged = true;
                        }
                        if (form.SetBeam)
                        {
                            int count = m_Rcd.SetBeamFix(dp, fixList);
                            sb.Append(count.ToString() + "箇所の梁定着を設定しました。" + "\r\n");
                            if (count > 0) m_Rcd.BeamChanged = true;
                        }
                        if (form.SetWall)
                        {
                            int count = m_Rcd.SetWallFix(dp, fixList);
                            sb.Append(count.ToString() + "箇所の壁定着を設定しました。" + "\r\n");
                            if (count > 0) m_Rcd.WallChanged = true;
                        }
                        if (form.SetSlab)
                        {
                            int count = m_Rcd.SetSlabFix(dp, fixList);
                            sb.Append(count.ToString() + "箇所のｽﾗﾌﾞ定着を設定しました。" + "\r\n");
                            if (count > 0) m_Rcd.SlabChanged = true;
                        }

                        // The builder is non-empty whenever any member type was checked, so the
                        // summary appears even when every count is zero.
                        if (sb.Length > 0)
                        {
                            // The message dialog is shown only with an OK button, as a report
                            // rather than a question.
                            dlg = new frmMessage();
                            dlg.Prompt = "一括配置";
                            dlg.ShowCancelButton = false;
                            dlg.Message = sb.ToString();
                            dlg.ShowDialog();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                if (form != null) form.Dispose();
                if (dlg != null) dlg.Dispose();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens the drawing dialog modally with the model and panel. Nothing is read back from it
        /// here, and it is disposed after it closes.
        /// </summary>
        private void mnuDrawing_Click(object sender, EventArgs e)
        {
            frmDrawing form = null;
            try
            {
                m_WallOutIn = false;
                m_ChangeFloor = false;

                this.Cursor = Cursors.WaitCursor;
                form = new frmDrawing(m_Rcd, dp);
                form.Location = this.PointToScreen(new Point(dp.Left + dp.Width - form.Width, dp.Top));
                form.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                if (form != null) form.Dispose();
                this.Cursor = Cursors.Default;
            }
        }


        /// <summary>
        /// Opens a modeless estimate window, a new one on each click. Show returns at once, so the
        /// wait cursor covers only construction and display.
        /// </summary>
        private void mnuSum_Click(object sender, EventArgs e)
        {
            try
            {
                m_WallOutIn = false;
                m_ChangeFloor = false;
                this.Cursor = Cursors.WaitCursor;

                frmEstimate form = new frmEstimate(m_Rcd, dp);
                form.Owner = this;
                form.Location = this.PointToScreen(new Point(dp.Left + dp.Width - form.Width, dp.Top));
                form.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        //距離を測る(点から点,線から線)
        private void mnuDistanceFromPtoP_Click(object sender, EventArgs e)
        {
            // The measuring commands only switch dp.Mode. The finished measurement arrives in
            // dp_FinishMeasuring, which formats it according to the same mode.
            m_WallOutIn = false;
            m_ChangeFloor = false;
            dp.Mode = ModeEnum.MeasuringPtoP;
        }

        private void mnuDistanceFromLtoL_Click(object sender, EventArgs e)
        {
            m_WallOutIn = false;
            m_ChangeFloor = false;
            // Line-to-line measuring reports a negative result for non-parallel lines, which
            // dp_FinishMeasuring turns into a prompt.
            dp.Mode = ModeEnum.MeasuringLtoL;
        }

        private void mnuAngle_Click(object sender, EventArgs e)
        {
            m_WallOutIn = false;
            m_ChangeFloor = false;
            // Angle results are shown together with their supplementary angle by
            // dp_FinishMeasuring.
            dp.Mode = ModeEnum.MeasuringAngle;
        }

        private void mnuArea_Click(object sender, EventArgs e)
        {
            m_WallOutIn = false;
            m_ChangeFloor = false;
            // Area results are converted from square millimetres to square metres when reported.
            dp.Mode = ModeEnum.MeasuringArea;
        }

        /// <summary>
        /// Looks for the PDF manual beside the executable and hands its path to Process.Start,
        /// which opens it through the shell. A missing file is reported with its full path, and a
        /// failed launch is shown as the exception message.
        /// </summary>
        private void mnuManual_Click(object sender, EventArgs e)
        {
            try
            {
                string fileName = Application.StartupPath + "\\マニュアル.pdf";
                if (File.Exists(fileName))
                    System.Diagnostics.Process.Start(fileName);
                else
                    MessageBox.Show(fileName + "\nが見つかりません。",
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Shows the version dialog modally and disposes it. There is no try here, so an exception
        /// leaves this handler unhandled.
        /// </summary>
        private void mnuVersion_Click(object sender, EventArgs e)
        {
            frmVersion form = new frmVersion();
            form.ShowDialog();
            form.Dispose();
        }

        /// <summary>
        /// Shows the single elevation window, creating it when needed.
        /// </summary>
        private void mnuElevation_Click(object sender, EventArgs e)
        {
            try
            {
                // Only one elevation window is kept; a new one is built only when none exists or
                // the last one was disposed.
                if (m_FormElevation == null || m_FormElevation.IsDisposed)
                {
                    m_FormElevation = new frmElevation(m_Rcd, dp, this);
                    m_FormElevation.Location =
                        this.PointToScreen(new Point(dp.Left + dp.Width - m_FormElevation.Width, dp.Top));
                    m_FormElevation.Owner = this;
                }

                // For an existing window, Show simply displays it again with its earlier state.
                m_FormElevation.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Opens the 3D view after two steps: a refusal when the model flags an access violation,
        /// and a temporary backup save.
        /// </summary>
        private void mnu3D_Click(object sender, EventArgs e)
        {
            try
            {
                //DB-GLデータが壊れている場合（同じプロセスで動作させるのでOpenTKの異常発生が起きるとアプリケーションまたはOpenTKが落ちてしまう）
                if (m_Rcd.AccessViolation)
                {
                    MessageBox.Show(
                        "ｱﾌﾟﾘｹｰｼｮﾝを起動しなおしてから実行して下さい。", Application.ProductName,
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // Returning here still runs finally, so a collection happens even when the
                    // view is refused.
                    return;
                }

                //一旦仮保存
                if (Directory.Exists(m_Rcd.JobFolder))
                {
                    // The backup goes to backup.rcd in the job folder and is skipped when that
                    // folder does not exist. EraseCode runs first so search highlights are cleared
                    // before SaveData writes the file.
                    string backupFileName = m_Rcd.JobFolder + "\\backup.rcd";
                    EraseCode();
                    SaveData(backupFileName);
                }

                // Only one 3D window is kept; it is recreated only after it has been closed and
                // disposed, otherwise the existing one is shown again.
                if (m_Form3D == null || m_Form3D.IsDisposed)
                {
                    // The current floor text is passed only at creation, so a reused window keeps
                    // the floor it was built with.
                    m_Form3D = new frm3D(m_Rcd, dp, cboFloor.Text);
                    m_Form3D.Location =
                        this.PointToScreen(new Point(dp.Left + dp.Width - m_Form3D.Width, dp.Top));
                    m_Form3D.Owner = this;
                }

                m_Form3D.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                // A collection is forced after opening the 3D view whether or not it succeeded.
                System.GC.Collect();
            }
        }

        /// <summary>
        /// Searches column points, beam and wall lines, slab polygons and footing polygons for a
        /// code, gathers the distinct codes and floors found, switches the plan to the first floor
        /// and highlights the codes.
        /// </summary>
        private void tbtSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // Earlier search highlights are cleared before every search, including an empty
                // one, which then simply returns.
                EraseCode();

                // Only an exactly empty box returns early. Text made of spaces is still searched.
                if (ttbSearch.Text == string.Empty) return;

                List<string> codeList = new List<string>(); //柱梁壁符号
                List<string> floorList = new List<string>(); //検索に引っかかった階
                for (int i = 0; i < dp.Points.Count; i++)
                {
                    // The prefix test uses IndexOf, so any layer containing "Column_" anywhere in
                    // its name is treated as a column layer.
                    if (dp.Points[i].Layer.IndexOf("Column_") != -1)
                    {
                        PointObject point = dp.Points[i];
                        // The floor is taken from the layer name by removing the prefix, so
                        // "Column_3" gives "3".
                        string floor = point.Layer.Replace("Column_", "");
                        // Objects with no "Code" entry in Info are skipped and can never match.
                        if (point.Info.ContainsKey("Code"))
                        {
                            string code = point.Info["Code"].ToString();
                            // Columns and beams match either the bare code or the floor name
                            // followed by the code, so "2C1" finds C1 only on floor 2. Walls,
                            // slabs and footings match the bare code only.
                            if (floor + code == ttbSearch.Text || code == ttbSearch.Text)
                            {
                                // Contains checks keep both lists free of duplicates. Ten C1
                                // columns spread over floors 1 and 2 give codeList {C1} and
                                // floorList {1, 2}.
                                if (!codeList.Contains(code)) codeList.Add(code);
                                if (!floorList.Contains(floor)) floorList.Add(floor);
                            }
                        }
                    }
                }
                for (int i = 0; i < dp.Lines.Count; i++)
                {
                    // Beam and wall tests are chained with else-if, so a layer that matches
                    // "Beam_" is never also checked as a wall.
                    if (dp.Lines[i].Layer.IndexOf("Beam_") != -1)
                    {
                        LineObject line = dp.Lines[i];
                        string floor = line.Layer.Replace("Beam_", "");
                        if (line.Info.ContainsKey("Code"))
                        {
                            string code = line.Info["Code"].ToString();
                            if (floor + code == ttbSearch.Text || code == ttbSearch.Text)
                            {
                                if (!codeList.Contains(code)) codeList.Add(code);
                                if (!floorList.Contains(floor)) floorList.Add(floor);
                            }
                        }
                    }
                    else if (dp.Lines[i].Layer.IndexOf("Wall_") != -1)
                    {
                        LineObject line = dp.Lines[i];
                        string floor = line.Layer.Replace("Wall_", "");
                        if (line.Info.ContainsKey("Code"))
                        {
                            string code = line.Info["Code"].ToString();
                            if (code == ttbSearch.Text)
                            {
                                if (!codeList.Contains(code)) codeList.Add(code);
                                if (!floorList.Contains(floor)) floorList.Add(floor);
                            }
                        }
                    }
                }
                for (int i = 0; i < dp.Polygons.Count; i++)
                {
                    if (dp.Polygons[i].Layer.IndexOf("Slab_") != -1)
                    {
                        PolygonObject polygon = dp.Polygons[i];
                        string floor = polygon.Layer.Replace("Slab_", "");
                        if (polygon.Info.ContainsKey("Code"))
                        {
                            string code = polygon.Info["Code"].ToString();
                            if (code == ttbSearch.Text)
                            {
                                if (!codeList.Contains(code)) codeList.Add(code);
                                if (!floorList.Contains(floor)) floorList.Add(floor);
                            }
                        }
                    }
                    else if (dp.Polygons[i].Layer == "Footing")
                    {
                        PolygonObject polygon = dp.Polygons[i];
                        if (polygon.Info.ContainsKey("Code"))
                        {
                            // The footing layer name carries no floor, so any footing match is
                            // recorded on the model's base floor.
                            string floor = m_Rcd.BaseFloor;
                            string code = polygon.Info["Code"].ToString();
                            if (code == ttbSearch.Text)
                            {
                                if (!codeList.Contains(code)) codeList.Add(code);
                                if (!floorList.Contains(floor)) floorList.Add(floor);
                            }
                        }
                    }
                }
                // Floors found are joined with commas for the message, so floors 3, 1 and 2 sorted
                // into model order read as one comma-separated list.
                if (floorList.Count > 0)
                {
                    // Floors are sorted into the model's floor order, and the plan switches to the
                    // first one before the found codes are drawn.
                    m_Rcd.SortFloor(floorList);
                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < floorList.Count; i++)
                    {
                        sb.Append(floorList[i]);
                        if (i < floorList.Count - 1) sb.Append(",");
                    }
                    // The plan switches only to the first sorted floor, while DrawCode receives
                    // every code found on all floors.
                    cboFloor.Text = floorList[0];
                    DrawCode(codeList);
                    MessageBox.Show(sb.ToString() + "階に指定したﾒﾝﾊﾞｰが見つかりました。", Application.ProductName,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show("指定した符号のﾒﾝﾊﾞｰは見つかりませんでした。", Application.ProductName,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Shows the world coordinates under the cursor, as text from the panel, in the second
        /// status bar item.
        /// </summary>
        private void dp_MouseMove(object sender, MouseEventArgs e)
        {
            sts.Items[1].Text = dp.GetWcsPointString(new Point(e.X, e.Y)); //現在地の座標
        }

        private void dp_MouseUp(object sender, MouseEventArgs e)
        {
            // A right-click cancels any area zoom, pending picked points and the rubber-band
            // rectangle.
            if (e.Button == MouseButtons.Right)
            {
                dp.AreaZoom = false;
                dp.ClearPointBuffer();
                dp.RectRubberBand.Erase();
            }
        }

        /// <summary>
        /// The undo menu item and toolbar button follow dp.CanUndo each time the undo stack
        /// changes.
        /// </summary>
        private void dp_UndoStackChanged(object sender, EventArgs e)
        {
            mnuUndo.Enabled = dp.CanUndo;
            tbtUndo.Enabled = dp.CanUndo;
        }

        /// <summary>
        /// The redo controls follow dp.CanRedo in the same way.
        /// </summary>
        private void dp_RedoStackChanged(object sender, EventArgs e)
        {
            mnuRedo.Enabled = dp.CanRedo;
            tbtRedo.Enabled = dp.CanRedo;
        }

        /// <summary>
        /// Shows a finished measurement as a balloon tip on dp, worded and scaled according to the
        /// current measuring mode.
        /// </summary>
        private void dp_FinishMeasuring(object sender, FinishMeasuringEventArgs e)
        {
            try
            {
                tip.IsBalloon = true;
                // The balloon tip is kept for five seconds; the timer tick is expected to clear
                // it.
                tm.Interval = 5000;
                tm.Start();
                // f is a working copy. Only f is scaled for area, so e.Result keeps the raw value
                // used in the sign and angle checks below.
                float f = e.Result;
                // Measured areas come in square millimetres; dividing by 1e6 gives square metres,
                // so 2,500,000 mm2 shows as 2.5 m2. Distances and angles are shown unscaled.
                if (dp.Mode == ModeEnum.MeasuringArea) f /= (float)1e6;//面積
                string fmt = "0.000";
                // Values within 0.0001 above a whole number are shown without decimals, so
                // 3000.00005 shows as "3000" while 3000.25 shows as "3000.250". A negative
                // fraction also passes this test and gets the integer format.
                if (f - (int)f < 0.0001f) fmt = "0";//小数点以下が0.0001未満
                // A mode not listed here sets no tip text, but the timer above has already
                // started.
                switch (dp.Mode)
                {
                    case ModeEnum.MeasuringLtoL:
                        // A negative result from line-to-line measuring means the two lines were
                        // not parallel, so a prompt is shown instead of a distance.
                        if (e.Result >= 0)
                            tip.SetToolTip(dp, "2線間距離 = " + f.ToString(fmt) + " mm");
                        else
                            tip.SetToolTip(dp, "平行な2線を選択して下さい。");
                        break;
                    case ModeEnum.MeasuringPtoP:
                        tip.SetToolTip(dp, "2点間距離 = " + f.ToString(fmt) + " mm");
                        break;
                    case ModeEnum.MeasuringAngle:
                        // The supplementary angle is shown alongside the measured one, so 60 shows
                        // as "60°(120°)". When the two are equal (90) only one value is shown.
                        float f2 = 180 - f;
                        // In angle mode f still equals e.Result, so this compares the
                        // supplementary angle with the measured one. For 45 it shows "45°(135°)",
                        // and for 90 only "90°".
                        if (f2 != e.Result)
                            tip.SetToolTip(dp, "2線間角度 = " + f.ToString(fmt) + "°(" + f2.ToString(fmt) + "°)");
                        else
                            tip.SetToolTip(dp, "2線間角度 = " + f.ToString(fmt) + "°");
                        break;
                    case ModeEnum.MeasuringArea:
                        tip.SetToolTip(dp, "面積 = " + f.ToString(fmt) + " m2");
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Only has an effect while a 3D window exists and reports Pointed. Otherwise a click on
        /// the plan does nothing here.
        /// </summary>
        private void dp_MouseClick(object sender, MouseEventArgs e)
        {
            // While the 3D view waits for a picked point, a click on the plan ends the current
            // command. The point is converted to world coordinates and given the current floor's
            // level as z, and the result becomes the 3D view's target.
            if (m_Form3D != null && !m_Form3D.IsDisposed)
            {
                if (m_Form3D.Pointed)
                {
                    m_Mode = SelectedModeEnum.Neutral;
                    dp.Mode = ModeEnum.Neutral;
                    // The command mode, panel mode and command button fonts are reset together, so
                    // no command stays highlighted after the pick.
                    SetDefaultCommandButtonFont();
                    // The plan is two-dimensional, so the height comes from the level of the floor
                    // currently chosen in the combo.
                    float z = m_Rcd.GetFloorLevel(cboFloor.Text);
                    PointF ptf = dp.ConvertToWcs(new Point(e.X, e.Y));
                    OpenTK.Vector3 openPoint = new OpenTK.Vector3(ptf.X, ptf.Y, z);
                    m_Form3D.Target = openPoint;
                }
            }
        }
    }
}
