/*
 * Builds the main designer window for a drawing of floors and members such as columns, beams,
 * walls, slabs, footings and piles, and handles its file, view and command-button actions. The
 * drawing lives in the panel dp, and section lists, floors and job data live in m_Rcd. Opening a
 * file first resets everything through mnuNew_Click, then loads the zip entries, then rebuilds the
 * floor combo. The floor combo, the up/down checkbox and the layer radio buttons together decide
 * which per-floor layer names are shown and which one is editable. SetLayerStatus and Mode_Changed
 * must both run again whenever any of them changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Windows.Forms;
using SYRALIO;

namespace RCD
{
    /// <summary>
    /// frmDesigner: ｺﾝｽﾄﾗｸﾀ、ﾌｫｰﾑｲﾍﾞﾝﾄ、ﾌｧｲﾙ・ﾚｲﾔ・ｺﾏﾝﾄﾞﾎﾞﾀﾝの処理
    /// </summary>
    public partial class frmDesigner : Form
    {
        /// <summary>
        /// 左ﾊﾟﾈﾙで選択されているﾚｲﾔ(部材)
        /// </summary>
        private enum SelectedModeEnum
        {
            /// <summary>
            /// Neutral is the value Mode_Changed leaves in m_Mode when no layer radio button is
            /// checked; SetCommandMode then leaves dp.Mode as it is.
            /// </summary>
            Neutral = 0,
            BaseLine = 1,
            SubLine = 2,
            Column = 3,
            Beam = 4,
            Wall = 5,
            Slab = 6,
            Footing = 7,
            Pile = 8,
            Text = 9
        }

        /// <summary>
        /// 階に属さないﾚｲﾔの名称
        /// </summary>
        private enum LayerEnum
        {
            /// <summary>
            /// Each member's ToString() text is used directly as a layer name in the drawing.
            /// Renaming a member changes the layer string that loaded drawings are matched against.
            /// </summary>
            BaseLine,
            SubLine,
            Footing,
            Pile
        }

        /// <summary>
        /// The same Rcd instance is handed to every member form created in btnAdd_Click, so section
        /// and floor data are shared with them.
        /// </summary>
        public frmDesigner(Rcd rcd)
        {
            InitializeComponent();
            m_Rcd = rcd;
        }

        /// <summary>
        /// 使用中のリソースをクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer-generated component container is disposed only on an explicit Dispose,
            // not from the finalizer path.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region フォームイベント処理

        private void frmDesigner_Load(object sender, EventArgs e)
        {
            try
            {
                // The wait cursor covers the whole setup, and the finally block restores it even
                // if a read below throws.
                this.Cursor = Cursors.WaitCursor;
                this.Text = Application.ProductName;

                // Configuration and parameter files are read before AddHandler and before the
                // combos are set. Handlers wired later may then rely on these settings already
                // being loaded.
                m_Rcd.ReadConfig();
                m_Rcd.CopyFixDefaultFile();
                m_Rcd.ReadParameter();
                Rcd.ReadSetup();

                AddHandler();

                // Undo/Redo用ﾌｧｲﾙ (DrawingPanelはUndoFileNameのﾌｧｲﾙを読み戻す)
                m_UndoFileName = Path.Combine(Path.GetTempPath(), "RcdUndo.xml");
                // The undo and redo paths sit in the temp folder with fixed names. The menu and
                // toolbar enabled states are read back from dp right after the paths are set.
                dp.UndoFileName = m_UndoFileName;
                dp.RedoFileName = Path.Combine(Path.GetTempPath(), "RcdRedo.xml");
                mnuUndo.Enabled = tbtUndo.Enabled = dp.CanUndo;
                mnuRedo.Enabled = tbtRedo.Enabled = dp.CanRedo;

                // Setting SelectedIndex raises each combo's change event. Any handler attached to
                // it by AddHandler runs here.
                cboTop.SelectedIndex = 0;
                cboBottom.SelectedIndex = 0;

                UpdateRecentFileMenu();
                SetFloorList();
                // A null sender makes Mode_Changed rebuild the edit layer from whichever radio
                // button is currently checked.
                Mode_Changed(null, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                // Any failure during start-up is only shown as a warning; the form still opens
                // with whatever state was reached.
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Errors while writing the config are reported, but e.Cancel is never set, so the window
        /// closes anyway.
        /// </summary>
        private void frmDesigner_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // 最近使用したﾌｧｲﾙ等を残すため、Config.xmlを書き込む
                m_Rcd.WriteConfig();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void frmDesigner_Resize(object sender, EventArgs e)
        {
            // A minimized window has no drawing area worth painting, so the refresh is skipped.
            if (this.WindowState == FormWindowState.Minimized) return;
            dp.Refresh();
        }

        /// <summary>
        /// The wheel position arrives relative to the form. It is converted through screen
        /// coordinates into dp's client space so the zoom centres on the cursor over the panel.
        /// </summary>
        private void frmDesigner_MouseWheel(object sender, MouseEventArgs e)
        {
            // ﾎｲｰﾙの位置を中心に拡大・縮小する
            Point center = dp.PointToClient(this.PointToScreen(e.Location));
            // Wheel turns outside the panel are ignored.
            if (!dp.ClientRectangle.Contains(center)) return;
            // The two factors are reciprocal: 1.25 × 0.8 = 1, so one notch in and one notch out
            // return to the same scale.
            dp.Zoom(center, e.Delta > 0 ? 1.25f : 0.8f);
        }

        #endregion

        #region ファイル

        private void mnuNew_Click(object sender, EventArgs e)
        {
            try
            {
                // m_WallOutIn and m_ChangeFloor are cleared at the start of almost every command
                // in this file, which ends any pending two-step operation.
                m_WallOutIn = false;
                m_ChangeFloor = false;
                // CloseForms(null) is called without a form to keep before the drawing is cleared.
                CloseForms(null);

                // 図面と断面ﾘｽﾄ・階をｸﾘｱする
                dp.New();
                // The undo and redo stacks are emptied, so the new document cannot be undone back
                // into the previous one.
                dp.UndoStack.Clear();
                dp.RedoStack.Clear();
                // The five section lists and the floor list are cleared one by one. A new member
                // type with its own section list needs its own Clear here.
                m_Rcd.SecColumns.Clear();
                m_Rcd.SecBeams.Clear();
                m_Rcd.SecWalls.Clear();
                m_Rcd.SecSlabs.Clear();
                m_Rcd.SecFootings.Clear();
                m_Rcd.FloorList.Clear();
                m_Rcd.Staff = m_Rcd.JobTitle = string.Empty;

                // With m_FileName empty, the document has no path yet; OpenFile sets it again
                // after loading.
                m_FileName = string.Empty;
                sfd.FileName = string.Empty;
                this.Text = Application.ProductName;
                // After FloorList is cleared, SetFloorList leaves the combo empty, which disables
                // btnAdd until floors exist.
                SetFloorList();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// OpenFile is called inside this try, so load errors, rethrown by LoadData as
        /// ApplicationException, end up in the warning box below.
        /// </summary>
        private void mnuOpen_Click(object sender, EventArgs e)
        {
            try
            {
                m_WallOutIn = false;
                m_ChangeFloor = false;
                // The starting folder falls back in order: the folder of the last opened job, then
                // the configured job folder, then the desktop.
                if (Directory.Exists(m_Rcd.CurrentJobFolder)) ofd.InitialDirectory = m_Rcd.CurrentJobFolder;
                else if (Directory.Exists(m_Rcd.JobFolder)) ofd.InitialDirectory = m_Rcd.JobFolder;
                else ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                ofd.Filter = "ﾃﾞｻﾞｲﾅﾌｧｲﾙ (*.rcd)|*.rcd";
                ofd.FileName = string.Empty;
                if (ofd.ShowDialog() == DialogResult.OK) OpenFile(ofd.FileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// The ST-Bridge import reuses the same folder fallback as mnuOpen_Click but does its own
        /// reset and load.
        /// </summary>
        private void mnuOpenStb_Click(object sender, EventArgs e)
        {
            try
            {
                m_WallOutIn = false;
                m_ChangeFloor = false;
                if (Directory.Exists(m_Rcd.CurrentJobFolder)) ofd.InitialDirectory = m_Rcd.CurrentJobFolder;
                else if (Directory.Exists(m_Rcd.JobFolder)) ofd.InitialDirectory = m_Rcd.JobFolder;
                else ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                ofd.Filter = "ST-Bridgeﾌｧｲﾙ (*.stb)|*.stb";
                ofd.FileName = string.Empty;
                if (ofd.ShowDialog() != DialogResult.OK) return;

                this.Cursor = Cursors.WaitCursor;
                // The drawing and all section data are reset before importing, so the import
                // always starts from an empty document.
                mnuNew_Click(this, EventArgs.Empty);
                // The title and the FloorList entry in JobInfo are updated only when ImportStb
                // reports success. Otherwise the floor list and panel are still refreshed with
                // whatever was imported.
                if (m_Rcd.ImportStb(dp, ofd.FileName))
                {
                    // The floor list is copied into the drawing's JobInfo because LoadData reads
                    // floors back from JobInfo["FloorList"].
                    dp.JobInfo.Set("FloorList", m_Rcd.FloorListString);
                    // m_FileName stays empty after mnuNew_Click, so an imported file is not added
                    // to the recent-file list.
                    this.Text = Application.ProductName + "：" + Rcd.GetFileNameWithoutExt(ofd.FileName);
                }
                SetFloorList();
                dp.Refresh();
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

        private void mnuRecentFile_Click(object sender, EventArgs e)
        {
            try
            {
                m_WallOutIn = false;
                m_ChangeFloor = false;
                // Each recent-file menu item carries its full path in Tag; a missing file only
                // shows a message and leaves the current drawing untouched.
                string fileName = ((ToolStripMenuItem)sender).Tag as string;
                if (File.Exists(fileName)) OpenFile(fileName);
                else MessageBox.Show(fileName + "\nが見つかりません。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// *.rcdを開く (開く・最近使用したﾌｧｲﾙ)
        /// </summary>
        private void OpenFile(string fileName)
        {
            // There is no catch here. Errors from the reset or from LoadData reach the caller's
            // handler after the cursor is restored.
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // The current document is cleared before loading, so entries from the file are
                // never merged into existing data.
                mnuNew_Click(this, EventArgs.Empty);
                LoadData(fileName);
                m_FileName = fileName;
                sfd.FileName = Path.GetFileName(fileName);
                // Removing and re-adding moves the path to the end of RecentFiles, so it appears
                // once and is treated as the newest.
                if (m_Rcd.RecentFiles.Contains(m_FileName)) m_Rcd.RecentFiles.Remove(m_FileName);
                m_Rcd.RecentFiles.Add(m_FileName);
                // CurrentJobFolder is updated so the next Open dialog starts in this file's
                // folder.
                m_Rcd.CurrentJobFolder = Path.GetDirectoryName(m_FileName);
                this.Text = Application.ProductName + "：" + Rcd.GetFileNameWithoutExt(m_FileName);
                UpdateRecentFileMenu();
                SetFloorList();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// SaveDataの逆: .rcd(zip)の図面xmlと断面xml(*_sec.xml)を読み込む
        /// </summary>
        private void LoadData(string fileName)
        {
            try
            {
                // Entry names in the .rcd archive are decoded as Shift_JIS.
                using (ZipArchive zip = ZipFile.Open(fileName, ZipArchiveMode.Read, Encoding.GetEncoding("shift_jis")))
                {
                    // The archive can hold any number of entries. Each one is routed by its name,
                    // and all entries are processed before the JobInfo values are read.
                    foreach (ZipArchiveEntry entry in zip.Entries)
                    {
                        // Only entry.Name, without any folder part, is used, and extraction
                        // overwrites a temp file of the same name. Each temp file is deleted right
                        // after it is read.
                        string file = Path.Combine(Path.GetTempPath(), entry.Name);
                        entry.ExtractToFile(file, true);
                        // Entries whose names end in "_sec.xml" go to the section reader; every
                        // other entry is loaded into the drawing panel.
                        if (entry.Name.EndsWith("_sec.xml")) this.m_Rcd.ReadSection(file);
                        else this.dp.Load(file);
                        File.Delete(file);
                    }
                }

                // 物件情報は図面xmlのJobInfoに入っている
                if (dp.JobInfo.ContainsKey("FloorList")) m_Rcd.SetFloorList(dp.JobInfo["FloorList"].ToString());
                // Each JobInfo key is optional; a missing key leaves the value that mnuNew_Click
                // reset.
                if (dp.JobInfo.ContainsKey("Staff")) m_Rcd.Staff = dp.JobInfo["Staff"].ToString();
                if (dp.JobInfo.ContainsKey("JobTitle")) m_Rcd.JobTitle = dp.JobInfo["JobTitle"].ToString();
            }
            catch (Exception ex)
            {
                // The original exception is replaced by one whose message ends with the form name
                // and "LoadData", so the warning box shows where it failed.
                throw new ApplicationException(ex.Message + "(" + this.Name + ".LoadData)");
            }
        }

        /// <summary>
        /// 階ｺﾝﾎﾞに物件の階を入れる
        /// </summary>
        private void SetFloorList()
        {
            // The current text is kept so that, for example, "3F" stays selected when the list is
            // rebuilt and still contains "3F".
            string floor = cboFloor.Text;
            cboFloor.Items.Clear();
            // Floors are listed in descending order, so the top floor comes first and index 0 is
            // the highest floor.
            cboFloor.Items.AddRange(m_Rcd.GetFloorList(SortOrder.Descending).ToArray());
            // Selection falls back in order: the previous floor, then the base floor, then the
            // first (highest) floor. An empty list leaves the combo empty.
            if (cboFloor.Items.Contains(floor)) cboFloor.Text = floor;
            else if (cboFloor.Items.Contains(m_Rcd.BaseFloor)) cboFloor.Text = m_Rcd.BaseFloor;
            else if (cboFloor.Items.Count > 0) cboFloor.SelectedIndex = 0;
            // 部材は階に属するので、階が無ければ追加できない
            btnAdd.Enabled = (cboFloor.Items.Count > 0);
            // Layer visibility depends on the selected floor, so it is recomputed after every
            // rebuild.
            SetLayerStatus();
        }

        /// <summary>
        /// 保存前のﾁｪｯｸ: 断面が見つからない部材を列挙する (空文字なら不備なし)
        /// </summary>
        private string Check()
        {
            // Collects one message line per member whose section lookup returns null; an empty
            // result means every coded member has a section.
            StringBuilder sb = new StringBuilder();
            // Only points on a layer containing "Column_" that carry a "Code" entry are checked.
            // For layer "Column_2F" and code "C1", the message reads "2F階 柱 C1 の断面がありません。".
            for (int i = 0; i < dp.Points.Count; i++)
            {
                PointObject point = dp.Points[i];
                if (point.Layer.IndexOf("Column_") != -1 && point.Info.ContainsKey("Code") && m_Rcd.GetSecColumn(point) == null)
                    sb.Append(point.Layer.Replace("Column_", "") + "階 柱 " + point.Info["Code"].ToString() + " の断面がありません。\r\n");
            }
            // Lines without a "Code" entry are skipped entirely.
            for (int i = 0; i < dp.Lines.Count; i++)
            {
                LineObject line = dp.Lines[i];
                if (!line.Info.ContainsKey("Code")) continue;
                // The beam test comes first, so a layer name containing both "Beam_" and "Wall_"
                // is checked only as a beam.
                if (line.Layer.IndexOf("Beam_") != -1 && m_Rcd.GetSecBeam(line) == null)
                    sb.Append(line.Layer.Replace("Beam_", "") + "階 梁 " + line.Info["Code"].ToString() + " の断面がありません。\r\n");
                else if (line.Layer.IndexOf("Wall_") != -1 && m_Rcd.GetSecWall(line) == null)
                    sb.Append(line.Layer.Replace("Wall_", "") + "階 壁 " + line.Info["Code"].ToString() + " の断面がありません。\r\n");
            }
            // Slabs match any layer containing "Slab_", but footings must have a layer exactly
            // equal to "Footing". Footing messages carry no floor because that layer belongs to no
            // floor.
            for (int i = 0; i < dp.Polygons.Count; i++)
            {
                PolygonObject polygon = dp.Polygons[i];
                if (!polygon.Info.ContainsKey("Code")) continue;
                if (polygon.Layer.IndexOf("Slab_") != -1 && m_Rcd.GetSecSlab(polygon) == null)
                    sb.Append(polygon.Layer.Replace("Slab_", "") + "階 ｽﾗﾌﾞ " + polygon.Info["Code"].ToString() + " の断面がありません。\r\n");
                else if (polygon.Layer == LayerEnum.Footing.ToString() && m_Rcd.GetSecFooting(polygon) == null)
                    sb.Append("基礎 " + polygon.Info["Code"].ToString() + " の断面がありません。\r\n");
            }
            return sb.ToString();
        }

        #endregion

        #region 表示

        private void mnuShowAll_Click(object sender, EventArgs e)
        {
            SetAllLayers(true);
        }

        private void mnuHideAll_Click(object sender, EventArgs e)
        {
            SetAllLayers(false);
        }

        /// <summary>
        /// Only the checkboxes are set here; the layers are redrawn through the checkbox change
        /// events, not by this method.
        /// </summary>
        private void SetAllLayers(bool visible)
        {
            m_WallOutIn = false;
            m_ChangeFloor = false;
            chkBaseLine.Checked = visible;
            chkSubLine.Checked = visible;
            chkColumn.Checked = visible;
            chkBeam.Checked = visible;
            chkWall.Checked = visible;
            chkSlab.Checked = visible;
            chkFooting.Checked = visible;
            chkPile.Checked = visible;
            chkText.Checked = visible;
            chkCode.Checked = visible;
        }

        /// <summary>
        /// ﾒﾆｭｰはﾁｪｯｸﾎﾞｯｸｽを切り替え、ﾁｪｯｸﾎﾞｯｸｽの変更でﾚｲﾔの表示を更新する
        /// </summary>
        private void LayerStatus_Changed(object sender, EventArgs e)
        {
            // Menu items and checkboxes share this handler. A menu sender is mapped to its
            // checkbox and toggled; any other sender falls to SetLayerStatus.
            CheckBox chk = null;
            if (sender == mnuShowBaseLine) chk = chkBaseLine;
            else if (sender == mnuShowSubLine) chk = chkSubLine;
            else if (sender == mnuShowColumn) chk = chkColumn;
            else if (sender == mnuShowBeam) chk = chkBeam;
            else if (sender == mnuShowWall) chk = chkWall;
            else if (sender == mnuShowSlab) chk = chkSlab;
            else if (sender == mnuShowFooting) chk = chkFooting;
            else if (sender == mnuShowPile) chk = chkPile;
            else if (sender == mnuShowText) chk = chkText;
            else if (sender == mnuShowCode) chk = chkCode;

            // Toggling a checkbox raises its own change event. When that event is routed here, it
            // lands in the else branch and redraws the layers.
            if (chk != null) chk.Checked = !chk.Checked;
            else SetLayerStatus();
        }

        /// <summary>
        /// ﾁｪｯｸﾎﾞｯｸｽと表示階に合わせて各ﾚｲﾔの表示・非表示を設定する
        /// </summary>
        private void SetLayerStatus()
        {
            // Every object group is hidden first and then only the checked layers for this floor
            // are shown, so layers of other floors never stay visible.
            string floor = cboFloor.Text;
            // 見上げの時は梁・ｽﾗﾌﾞを上階から表示する
            string upperFloor = chkUpDown.Checked ? GetUpperFloor() : floor;
            // Footings and piles belong to no floor and are shown only while the base floor is
            // selected.
            bool isBaseFloor = (floor == m_Rcd.BaseFloor);

            dp.BaseLines.HideLayer();
            dp.Points.HideLayer();
            dp.Lines.HideLayer();
            dp.Rectangles.HideLayer();
            dp.Polygons.HideLayer();
            dp.Strings.HideLayer();

            if (chkBaseLine.Checked) dp.BaseLines.ShowLayer(LayerEnum.BaseLine.ToString());
            if (chkSubLine.Checked) dp.BaseLines.ShowLayer(LayerEnum.SubLine.ToString());
            if (chkColumn.Checked) dp.Points.ShowLayer("Column_" + floor);
            if (chkBeam.Checked) dp.Lines.ShowLayer("Beam_" + upperFloor);
            if (chkWall.Checked) dp.Lines.ShowLayer("Wall_" + floor);
            // Slabs are shown both as rectangles and as polygons, and their openings on the
            // "SlabOpen_" layer are shown with them.
            if (chkSlab.Checked)
            {
                dp.Rectangles.ShowLayer("Slab_" + upperFloor);
                dp.Polygons.ShowLayer("Slab_" + upperFloor);
                dp.Polygons.ShowLayer("SlabOpen_" + upperFloor);
            }
            if (chkFooting.Checked && isBaseFloor) dp.Polygons.ShowLayer(LayerEnum.Footing.ToString());
            if (chkPile.Checked && isBaseFloor) dp.Points.ShowLayer(LayerEnum.Pile.ToString());
            if (chkText.Checked) dp.Strings.ShowLayer("Text_" + floor);
            if (chkCode.Checked) dp.Strings.ShowLayer("Code_" + floor);

            // The menu check marks are copied from the checkboxes, which keeps both controls in
            // step after any change.
            mnuShowBaseLine.Checked = chkBaseLine.Checked;
            mnuShowSubLine.Checked = chkSubLine.Checked;
            mnuShowColumn.Checked = chkColumn.Checked;
            mnuShowBeam.Checked = chkBeam.Checked;
            mnuShowWall.Checked = chkWall.Checked;
            mnuShowSlab.Checked = chkSlab.Checked;
            mnuShowFooting.Checked = chkFooting.Checked;
            mnuShowPile.Checked = chkPile.Checked;
            mnuShowText.Checked = chkText.Checked;
            mnuShowCode.Checked = chkCode.Checked;

            dp.Refresh();
        }

        /// <summary>
        /// 表示階の一つ上の階 (無ければ空文字)
        /// </summary>
        private string GetUpperFloor()
        {
            // m_Rcd.GetUpperFloor can return null for the top floor; that case becomes an empty
            // name.
            Floor upper = m_Rcd.GetUpperFloor(cboFloor.Text);
            return upper != null ? upper.Name : string.Empty;
        }

        /// <summary>
        /// Edit layers carry the floor name, for example "Column_2F". A floor change must rebuild
        /// the editable layer as well as the visible ones.
        /// </summary>
        private void cboFloor_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_WallOutIn = false;
            m_ChangeFloor = false;
            // 作図ﾚｲﾔは階ごとなので、選択中のﾚｲﾔを設定し直す
            Mode_Changed(null, EventArgs.Empty);
            SetLayerStatus();
        }

        /// <summary>
        /// The label shows 見上げ when checked and 見下げ when unchecked. Beam and slab layers switch
        /// between this floor and the floor above, so both the edit layer and the visibility are
        /// rebuilt.
        /// </summary>
        private void chkUpDown_CheckedChanged(object sender, EventArgs e)
        {
            chkUpDown.Text = chkUpDown.Checked ? "見上げ" : "見下げ";
            Mode_Changed(null, EventArgs.Empty);
            SetLayerStatus();
        }

        private void chkDrawRebar_CheckedChanged(object sender, EventArgs e)
        {
            // 配筋表示中は壁を塗り潰さない
            ChangeFill(!chkDrawRebar.Checked);
            dp.Refresh();
        }

        private void TopBottom_Changed(object sender, EventArgs e)
        {
            // The top/bottom combos only change the rebar drawing, so nothing is redrawn while
            // rebar display is off.
            if (chkDrawRebar.Checked) dp.Refresh();
        }

        private void mnuAreaZoom_Click(object sender, EventArgs e)
        {
            m_WallOutIn = false;
            m_ChangeFloor = false;
            // The panel handles the zoom-area drag itself; this only switches the mode on.
            dp.AreaZoom = true;
        }

        private void mnuDisplayAll_Click(object sender, EventArgs e)
        {
            m_WallOutIn = false;
            m_ChangeFloor = false;
            // Point.Empty with factor 1 is passed as the fit-all request.
            dp.Zoom(Point.Empty, 1f);
        }

        #endregion

        #region 左ﾊﾟﾈﾙ (ﾚｲﾔ選択・ｺﾏﾝﾄﾞﾎﾞﾀﾝ)

        /// <summary>
        /// ﾚｲﾔ選択の変更: 作図ﾚｲﾔを決め、そのﾚｲﾔのｵﾌﾞｼﾞｪｸﾄだけを選択可能にする
        /// (sender が null の時は現在のﾚｲﾔで設定し直す)
        /// </summary>
        private void Mode_Changed(object sender, EventArgs e)
        {
            // Radio buttons raise CheckedChanged both when checked and when unchecked. The
            // unchecked call returns early so the work runs once per switch, while a null sender
            // always runs.
            RadioButton rdo = sender as RadioButton;
            if (rdo != null && !rdo.Checked) return;

            m_WallOutIn = false;
            m_ChangeFloor = false;
            string floor = cboFloor.Text;
            string upperFloor = chkUpDown.Checked ? GetUpperFloor() : floor;

            // Selection is disabled on every object group first, and then enabled only for the
            // chosen layer, so objects on other layers cannot be picked.
            dp.BaseLines.SetEnabled(false);
            dp.Points.SetEnabled(false);
            dp.Lines.SetEnabled(false);
            dp.Rectangles.SetEnabled(false);
            dp.Polygons.SetEnabled(false);
            dp.Strings.SetEnabled(false);

            // If no radio button is checked, the mode stays Neutral with an empty layer and
            // nothing is selectable.
            m_Mode = SelectedModeEnum.Neutral;
            m_Layer = string.Empty;
            if (rdoBaseLine.Checked)
            {
                m_Mode = SelectedModeEnum.BaseLine;
                m_Layer = LayerEnum.BaseLine.ToString();
                // Setting Layer decides which layer newly drawn objects go to; SetEnabled decides
                // which existing objects can be picked.
                dp.BaseLines.Layer = m_Layer;
                dp.BaseLines.SetEnabled(m_Layer, true);
            }
            else if (rdoSubLine.Checked)
            {
                m_Mode = SelectedModeEnum.SubLine;
                m_Layer = LayerEnum.SubLine.ToString();
                dp.BaseLines.Layer = m_Layer;
                dp.BaseLines.SetEnabled(m_Layer, true);
            }
            else if (rdoColumn.Checked)
            {
                m_Mode = SelectedModeEnum.Column;
                m_Layer = "Column_" + floor;
                dp.Points.Layer = m_Layer;
                dp.Points.SetEnabled(m_Layer, true);
            }
            else if (rdoBeam.Checked)
            {
                m_Mode = SelectedModeEnum.Beam;
                // Beams use upperFloor, so while looking up on "2F" new beams go to "Beam_3F",
                // matching what SetLayerStatus shows.
                m_Layer = "Beam_" + upperFloor;
                dp.Lines.Layer = m_Layer;
                dp.Lines.SetEnabled(m_Layer, true);
            }
            else if (rdoWall.Checked)
            {
                m_Mode = SelectedModeEnum.Wall;
                m_Layer = "Wall_" + floor;
                dp.Lines.Layer = m_Layer;
                dp.Lines.SetEnabled(m_Layer, true);
            }
            else if (rdoSlab.Checked)
            {
                m_Mode = SelectedModeEnum.Slab;
                m_Layer = "Slab_" + upperFloor;
                // Slabs set the drawing layer on both rectangles and polygons, but only polygons
                // are made selectable.
                dp.Rectangles.Layer = m_Layer;
                dp.Polygons.Layer = m_Layer;
                dp.Polygons.SetEnabled(m_Layer, true);
            }
            else if (rdoFooting.Checked)
            {
                m_Mode = SelectedModeEnum.Footing;
                // Footings draw into dp.Points while selection is enabled on dp.Polygons. This
                // matches btnAdd_Click drawing a point that dp_PointDrawn turns into a polygon.
                m_Layer = LayerEnum.Footing.ToString();
                dp.Points.Layer = m_Layer;
                dp.Polygons.SetEnabled(m_Layer, true);
            }
            else if (rdoPile.Checked)
            {
                m_Mode = SelectedModeEnum.Pile;
                m_Layer = LayerEnum.Pile.ToString();
                dp.Points.Layer = m_Layer;
                dp.Points.SetEnabled(m_Layer, true);
            }
            else if (rdoText.Checked)
            {
                m_Mode = SelectedModeEnum.Text;
                m_Layer = "Text_" + floor;
                dp.Strings.Layer = m_Layer;
                dp.Strings.SetEnabled(m_Layer, true);
            }

            // Any running command is cancelled and the command buttons lose their bold font,
            // because a layer change ends the current command.
            dp.Mode = ModeEnum.Neutral;
            SetDefaultCommandButtonFont();
        }

        /// <summary>
        /// ｺﾏﾝﾄﾞﾎﾞﾀﾝの文字を標準に戻す (実行中のｺﾏﾝﾄﾞは太字)
        /// </summary>
        private void SetDefaultCommandButtonFont()
        {
            // All five command buttons return to the group box's font; SetCommandMode then makes
            // only the active one bold.
            btnAdd.Font = grpCommand.Font;
            btnEdit.Font = grpCommand.Font;
            btnMove.Font = grpCommand.Font;
            btnCopy.Font = grpCommand.Font;
            btnDelete.Font = grpCommand.Font;
        }

        /// <summary>
        /// ｺﾏﾝﾄﾞﾎﾞﾀﾝ共通: 選択ﾚｲﾔのｵﾌﾞｼﾞｪｸﾄ種類に応じたﾓｰﾄﾞにする
        /// </summary>
        private void SetCommandMode(Button btn, ModeEnum baseLine, ModeEnum point, ModeEnum line, ModeEnum polygon, ModeEnum str)
        {
            // Each command button passes one mode per object kind, and the switch picks the one
            // matching the selected layer.
            m_WallOutIn = false;
            m_ChangeFloor = false;
            SetDefaultCommandButtonFont();
            // A new bold Font object is created on every command click.
            btn.Font = new Font(grpCommand.Font, FontStyle.Bold);
            // Every command starts in single-selection mode.
            dp.SelectMode = SelectModeEnum.Single;
            // The layers pair up by object kind: base line and sub line use base-line modes,
            // column and pile use point modes, beam and wall use line modes, slab and footing use
            // polygon modes, and text uses string modes. Neutral matches no case and leaves
            // dp.Mode unchanged.
            switch (m_Mode)
            {
                case SelectedModeEnum.BaseLine:
                case SelectedModeEnum.SubLine:
                    dp.Mode = baseLine;
                    break;
                case SelectedModeEnum.Column:
                case SelectedModeEnum.Pile:
                    dp.Mode = point;
                    break;
                case SelectedModeEnum.Beam:
                case SelectedModeEnum.Wall:
                    dp.Mode = line;
                    break;
                case SelectedModeEnum.Slab:
                case SelectedModeEnum.Footing:
                    dp.Mode = polygon;
                    break;
                case SelectedModeEnum.Text:
                    dp.Mode = str;
                    break;
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // SetCommandMode runs first, so a later change to dp.Mode, as in the footing case,
                // overrides the mode it chose.
                SetCommandMode(btnAdd, ModeEnum.DrawBaseLine, ModeEnum.DrawPoint, ModeEnum.DrawLine, ModeEnum.DrawRectangle, ModeEnum.DrawString);
                // 部材は作図前に属性ﾌｫｰﾑを開いておく (dp_*Drawn がその値で部材を作る)
                switch (m_Mode)
                {
                    case SelectedModeEnum.Column:
                        // A form is reused while it is open. A new one is created only if it was
                        // never made or has been disposed after closing.
                        CloseForms(m_FormColumn);
                        if (m_FormColumn == null || m_FormColumn.IsDisposed) m_FormColumn = new frmColumn(m_Rcd, dp, this);
                        ShowAddForm(m_FormColumn);
                        // HideUpdateButton is set after Show, on the form opened here for adding
                        // members.
                        m_FormColumn.HideUpdateButton = true;
                        break;
                    case SelectedModeEnum.Beam:
                        CloseForms(m_FormBeam);
                        if (m_FormBeam == null || m_FormBeam.IsDisposed) m_FormBeam = new frmBeam(m_Rcd, dp, this);
                        ShowAddForm(m_FormBeam);
                        m_FormBeam.HideUpdateButton = true;
                        break;
                    case SelectedModeEnum.Wall:
                        CloseForms(m_FormWall);
                        if (m_FormWall == null || m_FormWall.IsDisposed) m_FormWall = new frmWall(m_Rcd, dp, this);
                        ShowAddForm(m_FormWall);
                        m_FormWall.HideUpdateButton = true;
                        break;
                    case SelectedModeEnum.Slab:
                        CloseForms(m_FormSlab);
                        if (m_FormSlab == null || m_FormSlab.IsDisposed) m_FormSlab = new frmSlab(m_Rcd, dp, this);
                        ShowAddForm(m_FormSlab);
                        m_FormSlab.HideUpdateButton = true;
                        break;
                    case SelectedModeEnum.Footing:
                        // 基礎は点で指示し、dp_PointDrawn で多角形にする
                        dp.Mode = ModeEnum.DrawPoint;
                        CloseForms(m_FormFooting);
                        if (m_FormFooting == null || m_FormFooting.IsDisposed) m_FormFooting = new frmFooting(m_Rcd, dp, this);
                        ShowAddForm(m_FormFooting);
                        m_FormFooting.HideUpdateButton = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void ShowAddForm(Form form)
        {
            form.Owner = this;
            // The form's top-right corner is placed at the panel's top-right corner. With dp.Left
            // 200, dp.Width 800 and a form width of 300, the form's left edge sits at client x
            // 700, then the point is converted to screen coordinates.
            form.Location = PointToScreen(new Point(dp.Left + dp.Width - form.Width, dp.Top));
            form.Show();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            // CloseForms is called with m_FormElevation before switching the buttons to selection
            // modes.
            CloseForms(m_FormElevation);    // 追加用に開いた部材ﾌｫｰﾑ (更新ﾎﾞﾀﾝなし) を閉じる
            SetCommandMode(btnEdit, ModeEnum.SelectBaseLine, ModeEnum.SelectPoint, ModeEnum.SelectLine, ModeEnum.SelectPolygon, ModeEnum.SelectString);
        }

        private void btnMove_Click(object sender, EventArgs e)
        {
            SetCommandMode(btnMove, ModeEnum.MoveBaseLine, ModeEnum.MovePoint, ModeEnum.MoveLine, ModeEnum.MovePolygon, ModeEnum.MoveString);
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            SetCommandMode(btnCopy, ModeEnum.CopyBaseLine, ModeEnum.CopyPoint, ModeEnum.CopyLine, ModeEnum.CopyPolygon, ModeEnum.CopyString);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            SetCommandMode(btnDelete, ModeEnum.RemoveBaseLine, ModeEnum.RemovePoint, ModeEnum.RemoveLine, ModeEnum.RemovePolygon, ModeEnum.RemoveString);
        }

        /// <summary>
        /// 部材ﾌｫｰﾑから: 図面の選択を解除する
        /// </summary>
        public void ClearSelectedObjects()
        {
            // Called by member forms; the selection is cleared and the panel repainted at once.
            dp.ClearSelectedObject();
            dp.Refresh();
        }

        /// <summary>
        /// ｽﾗﾌﾞ内の開口 (同じ階の SlabOpen_ ﾚｲﾔ)
        /// </summary>
        private List<PolygonObject> GetSlabOpen(PolygonObject slab)
        {
            // Openings are polygons on the matching "SlabOpen_" layer, for example "Slab_3F"
            // becomes "SlabOpen_3F". An opening counts only if its Center lies inside the slab, so
            // one whose centre falls outside is left out.
            List<PolygonObject> opens = new List<PolygonObject>();
            string layer = slab.Layer.Replace("Slab_", "SlabOpen_");
            for (int i = 0; i < dp.Polygons.Count; i++)
            {
                PolygonObject open = dp.Polygons[i];
                if (open.Layer == layer && slab.IsInside(open.Center)) opens.Add(open);
            }
            return opens;
        }

        #endregion

        #region 検索符号・通り芯

        /// <summary>
        /// 検索で強調した部材を元に戻す
        /// </summary>
        private void EraseCode()
        {
            // This reverses DrawCode; DrawCode itself never clears earlier highlights.
            dp.ClearHighLight();
            dp.Refresh();
        }

        /// <summary>
        /// 符号が codeList にある柱・梁・壁・ｽﾗﾌﾞ・基礎を強調表示する
        /// </summary>
        private void DrawCode(List<string> codeList)
        {
            // Codes are compared as exact strings against codeList. Only objects with a "Code"
            // entry on column, beam, wall, slab or footing layers can be highlighted; piles and
            // text are never touched.
            for (int i = 0; i < dp.Points.Count; i++)
            {
                if (dp.Points[i].Layer.IndexOf("Column_") != -1 && dp.Points[i].Info.ContainsKey("Code")
                    && codeList.Contains(dp.Points[i].Info["Code"].ToString())) dp.Points[i].HighLight = true;
            }
            for (int i = 0; i < dp.Lines.Count; i++)
            {
                if ((dp.Lines[i].Layer.IndexOf("Beam_") != -1 || dp.Lines[i].Layer.IndexOf("Wall_") != -1) && dp.Lines[i].Info.ContainsKey("Code")
                    && codeList.Contains(dp.Lines[i].Info["Code"].ToString())) dp.Lines[i].HighLight = true;
            }
            for (int i = 0; i < dp.Polygons.Count; i++)
            {
                // Any layer containing "Slab_" matches, while footings need the exact "Footing"
                // layer name.
                if ((dp.Polygons[i].Layer.IndexOf("Slab_") != -1 || dp.Polygons[i].Layer == LayerEnum.Footing.ToString()) && dp.Polygons[i].Info.ContainsKey("Code")
                    && codeList.Contains(dp.Polygons[i].Info["Code"].ToString())) dp.Polygons[i].HighLight = true;
            }
            dp.Refresh();
        }

        /// <summary>
        /// 等ﾋﾟｯﾁの通り芯を作図する (X通りは縦線、Y通りは横線、作図範囲いっぱいに引く)
        /// </summary>
        private void DrawBaseLine(float xPitch, string[] xNameArray, float yPitch, string[] yNameArray)
        {
            // Lines are spaced from 0 by a fixed pitch, one line per name. With xPitch 6000 and
            // names X1, X2, X3, vertical lines are drawn at x = 0, 6000 and 12000, running from y
            // = 0 to dp.YMax.
            string layer = LayerEnum.BaseLine.ToString();
            for (int i = 0; i < xNameArray.Length; i++)
            {
                float x = xPitch * i;
                dp.BaseLines.Add(new PointF(x, 0f), new PointF(x, dp.YMax), xNameArray[i]);
                // Add does not take a layer, so the layer is set on the entry just appended at the
                // end of the list.
                dp.BaseLines[dp.BaseLines.Count - 1].Layer = layer;
            }
            for (int i = 0; i < yNameArray.Length; i++)
            {
                float y = yPitch * i;
                // Horizontal lines run from x = 0 to dp.XMax, with the same spacing rule as above.
                dp.BaseLines.Add(new PointF(0f, y), new PointF(dp.XMax, y), yNameArray[i]);
                dp.BaseLines[dp.BaseLines.Count - 1].Layer = layer;
            }
            dp.Refresh();
        }

        /// <summary>
        /// 作図範囲の変更: ｸﾞﾘｯﾄﾞを範囲に合わせ、通り芯を範囲いっぱいに引き直す
        /// </summary>
        private void RedrawBaseLine(SizeF area)
        {
            // Grid counts round up so the grid covers the whole area. A width of 25500 with XPitch
            // 1000 gives 26 cells.
            dp.XGrid = (int)Math.Ceiling(area.Width / dp.XPitch);
            dp.YGrid = (int)Math.Ceiling(area.Height / dp.YPitch);
            // Each horizontal line keeps its y and is stretched from 0 to dp.XMax, and each
            // vertical line keeps its x and is stretched from 0 to dp.YMax, both read after the
            // grid update. Lines that are neither horizontal nor vertical are left unchanged.
            for (int i = 0; i < dp.BaseLines.Count; i++)
            {
                LineObject line = dp.BaseLines[i];
                if (line.IsHorizontal) { line.Start = new PointF(0f, line.Sy); line.End = new PointF(dp.XMax, line.Sy); }
                else if (line.IsVertical) { line.Start = new PointF(line.Sx, 0f); line.End = new PointF(line.Sx, dp.YMax); }
            }
            dp.Refresh();
        }

        #endregion
    }
}
