/*
 * Edits the openings of one floor slab on the dialog's own panel, dp, and then writes them back to
 * the main plan panel, m_Dp. The caller sets Opens and then Object. The Object setter runs
 * DrawPlan, which moves the slab outline to the origin, draws nearby grid lines and rebuilds each
 * stored opening as an editable polygon on the "Open" layer. The Add, Edit and Delete buttons
 * switch dp's mode. A drawn rectangle becomes a new opening, and a selected opening is loaded into
 * the controls by ShowParameter and edited through Parameter_Changed. 更新 takes the slab's old
 * openings off m_Dp and adds one polygon per "Open" polygon on dp, each carrying a "|"-separated
 * text record. m_Selected, m_Flag and m_Changed are the state these handlers share.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using SYRALIO;

namespace RCD
{
    /// <summary>
    /// Dialog for editing one slab's openings on its own panel. The results are added as new
    /// polygons to the main plan panel passed to the constructor.
    /// </summary>
    public class frmSlabOpen : Form
    {
        private ErrorProvider err;
        private StatusStrip sts;
        private ToolStripStatusLabel sl;
        private DrawingPanel dp;
        private Label lblShape;
        private ComboBox cboShape;
        private Button btnUpdate;
        private LinkLabel lnkLegend;
        private GroupBox grpReinforce;
        private TextBox txtDiagonal;
        private TextBox txtHorizontal;
        private TextBox txtVertical;
        private ComboBox cboDiagonal;
        private NumericUpDown nudDiagonal;
        private Label lblDiagonal;
        private ComboBox cboHorizontal;
        private NumericUpDown nudHorizontal;
        private Label lblHorizontal;
        private ComboBox cboVertical;
        private NumericUpDown nudVertical;
        private Label lblVertical;
        private Label lblH;
        private TextBox txtH;
        private TextBox txtT;
        private Label lblW;
        private TextBox txtW;
        private ComboBox cboBaseY;
        private Label lblBaseY;
        private TextBox txtA;
        private ComboBox cboBaseX;
        private Label lblBaseX;
        private Button btnDelete;
        private Button btnEdit;
        private Button btnAdd;

        private Label lblT;
        private Label lblA;

        /// <summary>
        /// Supplies the grid lines for the slab through GetBaseLineOfSlab.
        /// </summary>
        private Rcd m_Rcd = null;                                                   // コンクリート構造体
        private DrawingPanel m_Dp = null;                                           // 作図パネル
        private PolygonObject m_Object = null;                                      // RC床スラブ
        /// <summary>
        /// Polygons that live on m_Dp. On 更新 each entry is removed from m_Dp, and the list is then
        /// refilled with the polygons added there.
        /// </summary>
        private List<PolygonObject> m_Opens = new List<PolygonObject>();            // 開口集合
        /// <summary>
        /// Opening on dp whose values the controls show. Only the SelectPolygon branch of
        /// dp_PolygonSelected assigns an opening here. All three mode buttons reset it to null.
        /// </summary>
        private PolygonObject m_Selected = null;                                    // 選択開口
        private string m_Floor = string.Empty;                                      // 階
        /// <summary>
        /// Set by edits, drawing and deletion. Cleared by DrawPlan, by a successful 更新 and when the
        /// selection moves to another opening.
        /// </summary>
        private bool m_Changed = false;                                             // 変更フラグ
        private bool m_Flag = false;                                                // ﾊﾟﾗﾒｰﾀ表示中フラグ

        /// <summary>
        /// スラブ開口入力ダイアログ
        /// </summary>
        /// <param name="rcd"></param>
        /// <param name="dp"></param>
        public frmSlabOpen(Rcd rcd, DrawingPanel dp)
        {
            // Builds the controls. No handler other than Load is attached here, because AddHandler
            // runs from frmSlabOpen_Load.
            InitializeComponent();

            // rcd supplies the grid lines. dp is the main plan panel, which only btnUpdate_Click
            // and DrawPlan's grid-line lookup use.
            m_Rcd = rcd;
            m_Dp = dp;
        }
        /// <summary>
        /// Write-only. Each assignment rebuilds the whole panel through DrawPlan. A null value
        /// throws at the Layer access before any drawing.
        /// </summary>
        public PolygonObject Object
        {
            set
            {
                // Opens must be set before this setter runs, because DrawPlan draws m_Opens
                // straight away. Any error DrawPlan raises reaches the code that sets this
                // property.
                m_Object = value;
                // The floor name is the slab layer without "Slab_", and btnUpdate_Click reuses it.
                // For example, "Slab_3F" gives "3F", and openings go to "SlabOpen_3F".
                m_Floor = m_Object.Layer.Replace("Slab_", "");
                DrawPlan();
            }
        }
        /// <summary>
        /// Only the reference is stored, so the Clear and Add calls in btnUpdate_Click change the
        /// caller's own list as well.
        /// </summary>
        public List<PolygonObject> Opens
        {
            set
            {
                m_Opens = value;
            }
        }
        #region フォームイベント処理
        /// <summary>
        /// Prepares dp for rectangle drawing and opening selection, sets the first choice in each
        /// single-item combo box and then attaches the event handlers.
        /// </summary>
        private void frmSlabOpen_Load(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // The window title is the product name followed by the dialog's own label.
                this.Text = Application.ProductName + "：ｽﾗﾌﾞ開口";
                //==========================================
                // DrawingPanelの初期化
                //==========================================
                dp.IsSnapFree = true;                           // フリースナップ
                dp.Rectangles.Color = Color.Navy;
                dp.Rectangles.Width = 1.0f;
                dp.Rectangles.ShowCrossLine = true;             // 十字線表示
                dp.Rectangles.CrossColor = Color.Navy;
                dp.Rectangles.CrossStyle = DashStyle.Solid;

                // Every polygon layer is disabled first, then only "Open" is enabled again. Drawn
                // and loaded openings both go on that layer, while the slab outline is on "Slab".
                dp.Polygons.SetEnabled(false);
                dp.Polygons.SetEnabled("Open", true, false);                    // 開口ﾚｲﾔｰを有効化する

                // In the designer each of these combo boxes has exactly one item, so index 0
                // selects "矩形", "壁始端" and "壁下端".
                cboShape.SelectedIndex = 0;
                cboBaseX.SelectedIndex = 0;
                cboBaseY.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                // Setup errors are only reported, and the dialog stays open.
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Runs in finally so the handlers are attached even if setup throws. Attaching
                // them after the SelectedIndex assignments keeps those initial values from raising
                // Parameter_Changed.
                AddHandler();                       // ｺﾝﾄﾛｰﾙのイベントハンドラー追加
                // Restored in finally, so the wait cursor never stays after a failed setup.
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// キー操作で作図パネルをズーム・移動する
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Zooming is centred on the mouse position in panel coordinates. Home resets to 1.0,
            // PageUp enlarges by 1.2 and PageDown shrinks by 0.8. Arrow keys pan by 50.
            Point pt = dp.PointToClient(new Point(MousePosition.X, MousePosition.Y));
            // Modifier bits are masked off, so Shift or Ctrl with an arrow key still pans.
            Keys key = (keyData & Keys.KeyCode);
            switch (key)
            {
                case Keys.Home:
                    dp.Zoom(pt, 1.0f);
                    break;
                case Keys.Prior:
                    dp.Zoom(pt, 1.2f);
                    break;
                case Keys.Next:
                    dp.Zoom(pt, 0.8f);
                    break;
                case Keys.Left:
                    dp.Shift(-50.0f, 0.0f);
                    break;
                case Keys.Right:
                    dp.Shift(50.0f, 0.0f);
                    break;
                case Keys.Up:
                    dp.Shift(0.0f, 50.0f);
                    break;
                case Keys.Down:
                    dp.Shift(0.0f, -50.0f);
                    break;
            }
            // The result always comes from the base class, so this method never marks a key as
            // handled itself. The focused control may still act on the same key after the panel
            // zooms or pans.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Shared handler for every size and bar control. Attached only by AddHandler, so changes
        /// made during Load do not reach it.
        /// </summary>
        private void Parameter_Changed(object sender, EventArgs e)
        {
            try
            {
                if (m_Flag) return;
                m_Changed = true;
                btnUpdate.Enabled = true;

                // Partial or non-numeric input still marks the dialog changed but leaves the
                // opening's shape untouched until all four fields parse.
                if (Information.IsNumeric(txtA.Text) && Information.IsNumeric(txtW.Text) &&
                    Information.IsNumeric(txtT.Text) && Information.IsNumeric(txtH.Text))
                {
                    // IsNumeric has already accepted all four strings, so these conversions
                    // normally succeed. Any failure still ends in the warning box below.
                    float a = Convert.ToSingle(txtA.Text);
                    float w = Convert.ToSingle(txtW.Text);
                    float t = Convert.ToSingle(txtT.Text);
                    float h = Convert.ToSingle(txtH.Text);

                    // In add and delete modes m_Selected is null. In that case an edit only sets
                    // the changed flag and enables 更新.
                    if (m_Selected != null)
                    {
                        m_Selected.Info.Set("A", a);
                        m_Selected.Info.Set("W", w);
                        m_Selected.Info.Set("T", t);
                        m_Selected.Info.Set("H", h);
                        // Each bar entry is "count,diameter,length". For example, count 2, D13 and
                        // 1200 give "2,D13,1200". An empty combo box gives "2,,1200".
                        m_Selected.Info.Set("BarV", nudVertical.Text + "," + cboVertical.Text + "," + txtVertical.Text);
                        m_Selected.Info.Set("BarH", nudHorizontal.Text + "," + cboHorizontal.Text + "," + txtHorizontal.Text);
                        m_Selected.Info.Set("BarD", nudDiagonal.Text + "," + cboDiagonal.Text + "," + txtDiagonal.Text);
                        // 開口形状を作成する
                        PointF[] points = new PointF[4];
                        // A rectangle with corner (A, T), width W and height H in slab-local
                        // coordinates. For example, A=100, T=200, W=300, H=400 gives (100,200),
                        // (400,200), (400,600), (100,600).
                        points[0] = new PointF(a, t);
                        points[1] = new PointF(a + w, t);
                        points[2] = new PointF(a + w, t + h);
                        points[3] = new PointF(a, t + h);
                        // Replacing the points redraws the selected opening as an axis-aligned
                        // rectangle. Any other outline it had is lost.
                        m_Selected.Points = points;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Enters rectangle-drawing mode. The next rectangle finished on dp raises RectangleDrawn
        /// and becomes a new opening.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            dp.Mode = ModeEnum.DrawRectangle;
            // The red text marks the active mode. The other two mode buttons are set back to
            // black.
            btnAdd.ForeColor = Color.Red;
            btnEdit.ForeColor = Color.Black;
            btnDelete.ForeColor = Color.Black;

            // Switching mode drops the selection and clears the controls, so a later edit cannot
            // write into an opening chosen in another mode.
            m_Selected = null;
            ShowParameter(null);
        }
        /// <summary>
        /// Enters selection mode. Clicking an opening then loads it into the controls through
        /// dp_PolygonSelected.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            dp.Mode = ModeEnum.SelectPolygon;
            btnAdd.ForeColor = Color.Black;
            btnEdit.ForeColor = Color.Red;
            btnDelete.ForeColor = Color.Black;

            m_Selected = null;
            ShowParameter(null);
        }
        /// <summary>
        /// Enters removal mode. Clicking an opening then deletes it from dp through
        /// dp_PolygonSelected.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            dp.Mode = ModeEnum.RemovePolygon;
            btnAdd.ForeColor = Color.Black;
            btnEdit.ForeColor = Color.Black;
            btnDelete.ForeColor = Color.Red;

            m_Selected = null;
            ShowParameter(null);
        }
        /// <summary>
        /// Writes every "Open" polygon on dp back to the main panel m_Dp, replacing the slab's
        /// earlier openings.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                // Every opening on the "Open" layer is written, not just the changed ones, in place
                // of the openings the slab had.
                foreach (PolygonObject old in m_Opens) m_Dp.Polygons.Remove(old);
                m_Opens.Clear();
                // Walks all of dp's polygons in order. The layer test below skips the "Slab"
                // outline.
                for (int i = 0; i < dp.Polygons.Count; i++)
                {
                    if (dp.Polygons[i].Layer == "Open")
                    {
                        PolygonObject open = dp.Polygons[i];
                        string shape = "矩形";
                        // The base names come from the combo boxes at update time for every
                        // opening, not from each opening's own BaseX and BaseY entries.
                        string x = cboBaseX.Text;
                        string y = cboBaseY.Text;
                        // Info values may be floats from drawing or strings from the edit
                        // controls. Convert.ToSingle accepts both, but a non-numeric string throws
                        // and stops the loop at that opening.
                        float a = Convert.ToSingle(open.Info["A"]);
                        float w = Convert.ToSingle(open.Info["W"]);
                        float t = Convert.ToSingle(open.Info["T"]);
                        float h = Convert.ToSingle(open.Info["H"]);
                        // Always written as 0 from this dialog. DrawPlan reads it back but does
                        // not use it.
                        float cover = 0;    // かぶり厚
                        // An opening without a bar entry is written as "0,,", which means count 0
                        // with an empty diameter and length. DrawPlan then skips that bar when
                        // reading the record back.
                        string barV = open.Info.ContainsKey("BarV") ? open.Info["BarV"].ToString() : "0,,";
                        string barH = open.Info.ContainsKey("BarH") ? open.Info["BarH"].ToString() : "0,,";
                        string barD = open.Info.ContainsKey("BarD") ? open.Info["BarD"].ToString() : "0,,";
                        // Record layout is shape,baseX,baseY | A,W,T,H,cover | barV | barH | barD.
                        // Each bar part is "count,diameter,length". DrawPlan splits on exactly
                        // these separators and positions, so both sides must change together.
                        string text = shape + "," + x + "," + y;
                        text += "|" + a.ToString() + "," + w.ToString() + "," + t.ToString() + "," + h.ToString() + "," + cover.ToString();
                        // For example, A=100, W=300, T=200, H=400 with no bars gives
                        // "矩形,壁始端,壁下端|100,300,200,400,0|0,,|0,,|0,,".
                        text += "|" + barV + "|" + barH + "|" + barD;

                        // 床ｽﾗﾌﾞ基準の座標を全体座標に戻す
                        PointF[] points = new PointF[open.Points.Length];
                        for (int j = 0; j < open.Points.Length; j++)
                        {
                            PointF pt = open.Points[j];
                            // Inverse of the shift in DrawPlan. Slab-local points are moved back
                            // by the slab's LeftBottom. For example, with LeftBottom (5000, 3000),
                            // the local point (100, 200) becomes (5100, 3200).
                            points[j] = new PointF(m_Object.LeftBottom.X + pt.X, m_Object.LeftBottom.Y + pt.Y);
                        }
                        // A new polygon is created for each opening. The dp polygon itself is
                        // never placed on m_Dp.
                        PolygonObject po = new PolygonObject(points);
                        po.Layer = "SlabOpen_" + m_Floor;
                        po.Color = Color.Brown;
                        po.Style = DashStyle.Dot;
                        po.ShowCrossLine = true;
                        po.CrossStyle = DashStyle.Dot;
                        // The whole record sits under the single key "Open". That key is the only
                        // one DrawPlan reads from these polygons.
                        po.Info.Set("Open", text);
                        m_Dp.Polygons.Add(po);
                        m_Opens.Add(po);
                    }
                }
                // Cleared only after every opening has been written. On an error the 更新 button
                // stays enabled.
                m_Dp.Refresh();
                m_Changed = false;
                btnUpdate.Enabled = false;
            }

            catch (Exception ex)
            {
                // The old openings may already have been removed from m_Dp when this runs, because
                // removal happens before the loop.
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        private void lnkLegend_Click(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Raised by dp when a rectangle is finished in drawing mode. e.Index points into
        /// dp.Rectangles.
        /// </summary>
        private void dp_RectangleDrawn(object sender, SYRALIO.ObjectDrawnEventArgs e)
        {
            try
            {
                SYRALIO.RectangleObject ro = dp.Rectangles[e.Index];
                // A and T come from the rectangle's Left and Bottom, and W and H from its size.
                // This matches the corner (A, T) that Parameter_Changed uses to rebuild the shape.
                float a = Rcd.RoundValue(ro.Left, -1);
                float w = Rcd.RoundValue(ro.Size.Width, -1);
                float t = Rcd.RoundValue(ro.Bottom, -1);
                float h = Rcd.RoundValue(ro.Size.Height, -1);
                // In add mode m_Selected is null, so these assignments only mark the dialog
                // changed and enable 更新. They do not alter another opening.
                txtA.Text = a.ToString();
                txtW.Text = w.ToString();
                txtT.Text = t.ToString();
                txtH.Text = h.ToString();

                // The opening keeps the polygon produced from the drawn rectangle. Its cross line
                // takes the polygon's own colour.
                PolygonObject po = ro.ToPolygon();
                po.ShowCrossLine = true;
                po.CrossColor = po.Color;
                po.CrossStyle = DashStyle.Solid;
                po.Layer = "Open";
                // Always stores the fixed base-point names, whatever the combo boxes show.
                po.Info.Set("BaseX", "壁始端");
                po.Info.Set("BaseY", "壁下端");
                // The sizes are stored as floats here. dp_PolygonSelected stores strings, and
                // btnUpdate_Click converts both.
                po.Info.Set("A", a);
                po.Info.Set("W", w);
                po.Info.Set("T", t);
                po.Info.Set("H", h);
                // btnAdd_Click cleared the bar controls, so unless the user filled them after
                // that, each entry here is "0,,".
                po.Info.Set("BarV", nudVertical.Text + "," + cboVertical.Text + "," + txtVertical.Text);
                po.Info.Set("BarH", nudHorizontal.Text + "," + cboHorizontal.Text + "," + txtHorizontal.Text);
                po.Info.Set("BarD", nudDiagonal.Text + "," + cboDiagonal.Text + "," + txtDiagonal.Text);
                dp.Polygons.Add(po);
                // The drawn rectangle is replaced by a polygon on "Open". Selection, deletion and
                // btnUpdate_Click only look at polygons on that layer.
                dp.Rectangles.Remove(ro);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Raised by dp for a clicked polygon in both selection and removal modes. e.Index points
        /// into dp.Polygons.
        /// </summary>
        private void dp_PolygonSelected(object sender, SYRALIO.ObjectSelectedEventArgs e)
        {
            try
            {
                PolygonObject po = dp.Polygons[e.Index];

                switch (dp.Mode)
                {
                    case ModeEnum.SelectPolygon:
                        // Only one opening is highlighted at a time.
                        dp.ClearSelectedObject();                   // ｾﾚｸﾄしているｵﾌﾞｼﾞｪｸﾄをｸﾘｱする
                        dp.SelectedPolygons.Add(po);                // DrawingPanelに選択開口を登録する
                        // The previous selection takes the control values before ShowParameter
                        // overwrites the controls with the new one. Doing this later would copy
                        // the new opening's values into the old one. The sizes are stored here as
                        // strings, not floats.
                        if (m_Selected != null)                     // 編集対象物がある時
                        {
                            m_Selected.Info.Set("BaseX", cboBaseX.Text);
                            m_Selected.Info.Set("BaseY", cboBaseY.Text);
                            m_Selected.Info.Set("A", txtA.Text);
                            m_Selected.Info.Set("W", txtW.Text);
                            m_Selected.Info.Set("T", txtT.Text);
                            m_Selected.Info.Set("H", txtH.Text);
                            m_Selected.Info.Set("BarV", nudVertical.Text + "," + cboVertical.Text + "," + txtVertical.Text);
                            m_Selected.Info.Set("BarH", nudHorizontal.Text + "," + cboHorizontal.Text + "," + txtHorizontal.Text);
                            m_Selected.Info.Set("BarD", nudDiagonal.Text + "," + cboDiagonal.Text + "," + txtDiagonal.Text);
                            // Writing the old opening back counts as saved for the changed flag,
                            // but 更新 stays enabled.
                            m_Changed = false;
                        }
                        ShowParameter(po);                          // 選択物のﾊﾟﾗﾒｰﾀを表示する
                        // Assigned only after ShowParameter, so the block above still refers to
                        // the opening being left.
                        m_Selected = po;                            // 編集対象物
                        break;
                    case ModeEnum.RemovePolygon:
                        // Removing only affects this panel. The main plan changes only on 更新.
                        dp.Polygons.Remove(po);                     // ｵﾌﾞｼﾞｪｸﾄを削除する
                        // Clearing runs with m_Flag set, so Parameter_Changed does not set the
                        // flag again. The flag is set explicitly on the next line instead.
                        ShowParameter(null);                        // 選択物のﾊﾟﾗﾒｰﾀをｸﾘｱする
                        m_Changed = true;
                        btnUpdate.Enabled = true;
                        // Clears any highlight left from an earlier selection.
                        dp.ClearSelectedObject();                   // ｾﾚｸﾄしているｵﾌﾞｼﾞｪｸﾄをｸﾘｱする
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region ｸﾞﾗﾌｨｯｸ処理2
        /// <summary>
        /// ｺﾝﾄﾛｰﾙのイベントハンドラーを追加する
        /// </summary>
        private void AddHandler()
        {
            // Size fields. Each keystroke rebuilds the selected opening once all four fields are
            // numeric.
            txtA.TextChanged += new EventHandler(Parameter_Changed);
            txtW.TextChanged += new EventHandler(Parameter_Changed);
            txtT.TextChanged += new EventHandler(Parameter_Changed);
            txtH.TextChanged += new EventHandler(Parameter_Changed);
            // Bar count, diameter and length controls. Each change rewrites the selected opening's
            // BarV, BarH and BarD entries.
            nudVertical.ValueChanged += new EventHandler(Parameter_Changed);
            nudHorizontal.ValueChanged += new EventHandler(Parameter_Changed);
            nudDiagonal.ValueChanged += new EventHandler(Parameter_Changed);
            cboVertical.SelectedIndexChanged += new EventHandler(Parameter_Changed);
            cboHorizontal.SelectedIndexChanged += new EventHandler(Parameter_Changed);
            cboDiagonal.SelectedIndexChanged += new EventHandler(Parameter_Changed);
            txtVertical.TextChanged += new EventHandler(Parameter_Changed);
            txtHorizontal.TextChanged += new EventHandler(Parameter_Changed);
            txtDiagonal.TextChanged += new EventHandler(Parameter_Changed);
            
            // Button handlers are attached here, so the buttons do nothing before Load has run.
            btnAdd.Click += new EventHandler(btnAdd_Click);
            btnEdit.Click += new EventHandler(btnEdit_Click);
            btnDelete.Click += new EventHandler(btnDelete_Click);
            btnUpdate.Click += new EventHandler(btnUpdate_Click);
            lnkLegend.Click += new EventHandler(lnkLegend_Click);
            
            // Panel events that turn drawn rectangles into openings and that handle selection and
            // removal.
            dp.RectangleDrawn += new SYRALIO.DrawingPanel.ObjectDrawnEventHandler(dp_RectangleDrawn);
            dp.PolygonSelected += new SYRALIO.DrawingPanel.ObjectSelectedEventHandler(dp_PolygonSelected);
        }
        /// <summary>
        /// 平面図を作図する
        /// </summary>
        private void DrawPlan()
        {
            // Disposed in finally, whether or not drawing succeeds.
            Graphics g = dp.CreateGraphics();
            try
            {
                //==========================================
                // 平面図を作図する
                //===========================================
                dp.ClearAll(false);         // ﾊﾟﾈﾙを初期化(基線以外)
                // The starting values never win, because the first ordered point is moved to
                // (0,0). So the minimums end at or below 0 and the maximums at or above 0.
                float minX = 9999.0f;
                float maxX = 0.0f;
                float minY = 9999.0f;
                float maxY = 0.0f;

                // 床ｽﾗﾌﾞ形状を原点に移動する
                PointF[] pts = m_Object.GetOrderedPoints();
                PointF org = pts[0];                    // 原点を求める
                for (int i = 0; i < pts.Length; i++)
                {
                    pts[i] = new PointF(pts[i].X - org.X, pts[i].Y - org.Y);
                    if (pts[i].X < minX) minX = pts[i].X;
                    if (pts[i].X > maxX) maxX = pts[i].X;
                    if (pts[i].Y < minY) minY = pts[i].Y;
                    if (pts[i].Y > maxY) maxY = pts[i].Y;
                }

                // 床ｽﾗﾌﾞ周辺の通り芯を作図する
                List<LineObject> baseLines = m_Rcd.GetBaseLineOfSlab(m_Dp, m_Object, 1000.0f);
                for (int i = 0; i < baseLines.Count; i++)
                {
                    LineObject line = baseLines[i];
                    if (line.IsHorizontal)
                    {
                        if (baseLines[i].Sy < minY) minY = baseLines[i].Sy;
                        if (baseLines[i].Sy > maxY) maxY = baseLines[i].Sy;
                    }
                    else if (line.IsVertical)
                    {
                        if (baseLines[i].Sx < minX) minX = baseLines[i].Sx;
                        if (baseLines[i].Sx > maxX) maxX = baseLines[i].Sx;
                    }
                }

                float w = maxX - minX;
                float h = maxY - minY;
                float pitch = 100.0f;                                   // 100mmﾋﾟｯﾁにする
                float ypitch = pitch;                                    // 100mmﾋﾟｯﾁにする
                // The cast truncates, so an extent of 6099 still gives 60 columns.
                int cols = (int)(w / pitch);
                int rows = (int)(h / ypitch);
                // One grid count is used for both axes, taken from the longer extent plus 5. For
                // example, a 6000 x 4500 extent at 100 pitch gives 60 and 45, so both grids become
                // 65.
                int grid = cols;                                        // 表示ｻｲｽﾞは長い方にする
                if (rows > cols) grid = rows;
                grid += 5;
                // Both axes use the same pitch and grid count, so the panel grid is square.
                dp.XPitch = pitch;
                dp.YPitch = ypitch;
                dp.XGrid = grid;
                dp.YGrid = grid;

                if (minX < 0) dp.OffsetX = minX;
                if (minY < 0) dp.OffsetY = minY;
                // With a pitch of 100, this adds 500 when the offset is not negative and subtracts
                // 800 otherwise. The Y offset always loses 800.
                if (dp.OffsetX >= 0) dp.OffsetX = dp.OffsetX + 5 * pitch;
                else dp.OffsetX = dp.OffsetX - 8 * pitch;
                dp.OffsetY = dp.OffsetY - 8 * pitch;

                // 通り芯の表示長を調整する
                for (int i = 0; i < baseLines.Count; i++ )
                {
                    LineObject line = baseLines[i];
                    if (line.IsHorizontal)
                    {
                        // Horizontal grid lines run from 800 left of minX to 500 right of maxX.
                        // Vertical ones run from 500 below minY to 500 above maxY.
                        line.Start = new PointF(minX - 8 * pitch, line.Sy);
                        line.End = new PointF(maxX + 5 * pitch, line.Sy);
                    }
                    else
                    {
                        line.Start = new PointF(line.Sx, minY - 5 * pitch);
                        line.End = new PointF(line.Sx, maxY + 5 * pitch);
                    }
                    // Grid lines go into dp.BaseLines, not Polygons, so the update loop never
                    // treats them as openings.
                    line.Layer = "BaseLine";
                    line.Color = Color.SkyBlue;
                    line.Style = DashStyle.DashDot;
                    line.Width = 1.0f;
                    dp.BaseLines.Add(line);
                }

                // RC床ｽﾗﾌﾞ形状
                PolygonObject po = new PolygonObject(pts, "", Color.Blue, 2.0f, DashStyle.Solid, "Slab");
                dp.Polygons.Add(po);

                // 開口を作図する
                for (int i = 0; i < m_Opens.Count; i++)
                {
                    PolygonObject open = m_Opens[i];
                    PointF[] xy = new PointF[open.Points.Length];
                    for (int j = 0; j < open.Points.Length; j++)
                    {
                        PointF pt = open.Points[j];
                        // Openings are stored in plan coordinates and shown relative to the slab's
                        // LeftBottom. btnUpdate_Click adds LeftBottom back.
                        xy[j] = new PointF(pt.X - m_Object.LeftBottom.X, pt.Y - m_Object.LeftBottom.Y);
                    }
                    // Reads the same "|"-separated record that btnUpdate_Click writes. Field 0 is
                    // "shape,baseX,baseY" and field 1 is "A,W,T,H,cover". Fields 2 to 4 are the
                    // vertical, horizontal and diagonal bars. A record with fewer than five fields
                    // throws here and aborts the whole plan.
                    string[] shape = open.Info["Open"].ToString().Split('|');
                    string[] shape1 = shape[0].Split(',');
                    //  矩形
                    if (shape1[0] == "矩形")
                    {
                        // 形状ﾃﾞｰﾀを取得する
                        string[] shape2 = shape[1].Split(',');
                        string[] shape3 = shape[2].Split(',');
                        string[] shape4 = shape[3].Split(',');
                        string[] shape5 = shape[4].Split(',');
                        float openA = Convert.ToSingle(shape2[0]);
                        float openW = Convert.ToSingle(shape2[1]);
                        float openT = Convert.ToSingle(shape2[2]);
                        float openH = Convert.ToSingle(shape2[3]);
                        float cover = Convert.ToSingle(shape2[4]);
                        // 開口ｵﾌﾞｼﾞｪｸﾄを作成する
                        PolygonObject po2 = new PolygonObject(xy, "", Color.Navy, 1.0f, DashStyle.Solid, "Open");
                        po2.ShowCrossLine = true;
                        po2.CrossColor = Color.Navy;
                        po2.CrossStyle = DashStyle.Solid;
                        po2.Info.Set("BaseX", "壁始端");
                        po2.Info.Set("BaseY", "壁下端");
                        // Stored as floats, the same way dp_RectangleDrawn stores them.
                        po2.Info.Set("A", openA);
                        po2.Info.Set("W", openW);
                        po2.Info.Set("T", openT);
                        po2.Info.Set("H", openH);
                        // A bar record whose count is "0" is not stored. ShowParameter then leaves
                        // that row's controls as they were.
                        if (shape3[0] != "0") po2.Info.Set("BarV", shape[2]);
                        if (shape4[0] != "0") po2.Info.Set("BarH", shape[3]);
                        if (shape5[0] != "0") po2.Info.Set("BarD", shape[4]);
                        dp.Polygons.Add(po2);
                    }
                }
                // A freshly drawn plan counts as unchanged until the user edits it.
                m_Changed = false;
                btnUpdate.Enabled = false;
            }
            catch (Exception ex)
            {
                // Any error is rethrown as an ApplicationException with the same message. It
                // reaches whoever set Object, without the original exception type.
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (g != null) g.Dispose();
            }
        }
        /// <summary>
        /// 開口諸元を表示する
        /// </summary>
        /// <param name="open"></param>
        private void ShowParameter(PolygonObject open)
        {
            // Loads one opening's values into the controls, or clears them all when open is null.
            try
            {
                // While true, Parameter_Changed returns early. Filling the controls therefore
                // neither marks the dialog as changed nor writes back into m_Selected. It is
                // cleared again only when no exception is thrown.
                m_Flag = true;
                if (open != null)
                {
                    // A key that is missing leaves that text box showing the previous opening's
                    // value.
                    if (open.Info.ContainsKey("A")) txtA.Text = open.Info["A"].ToString();
                    if (open.Info.ContainsKey("W")) txtW.Text = open.Info["W"].ToString();
                    if (open.Info.ContainsKey("T")) txtT.Text = open.Info["T"].ToString();
                    if (open.Info.ContainsKey("H")) txtH.Text = open.Info["H"].ToString();
                    if (open.Info.ContainsKey("BarV"))
                    {
                        // A bar entry must split into at least three parts. "0,," gives three,
                        // with the last two empty.
                        string[] data = open.Info["BarV"].ToString().Split(',');
                        // NumericUpDown throws if the count falls outside its range (0 to 5 as
                        // designed). ApplicationException then passes that up to the caller.
                        nudVertical.Value = Convert.ToInt32(data[0]);
                        cboVertical.Text = data[1];
                        // The length is copied only when numeric, so an empty length leaves the
                        // text box as it was.
                        if (Information.IsNumeric(data[2])) txtVertical.Text = data[2];
                    }
                    if (open.Info.ContainsKey("BarH"))
                    {
                        string[] data = open.Info["BarH"].ToString().Split(',');
                        nudHorizontal.Value = Convert.ToInt32(data[0]);
                        cboHorizontal.Text = data[1];
                        if (Information.IsNumeric(data[2])) txtHorizontal.Text = data[2];
                    }
                    if (open.Info.ContainsKey("BarD"))
                    {
                        string[] data = open.Info["BarD"].ToString().Split(',');
                        nudDiagonal.Value = Convert.ToInt32(data[0]);
                        cboDiagonal.Text = data[1];
                        if (Information.IsNumeric(data[2])) txtDiagonal.Text = data[2];
                    }
                }
                else
                {
                    // Clears every size and bar control. The counts go to 0 and the diameters to
                    // no selection.
                    txtA.Text = string.Empty;
                    txtW.Text = string.Empty;
                    txtT.Text = string.Empty;
                    txtH.Text = string.Empty;
                    nudVertical.Value = 0;
                    nudHorizontal.Value = 0;
                    nudDiagonal.Value = 0;
                    cboVertical.SelectedIndex = -1;
                    cboHorizontal.SelectedIndex = -1;
                    cboDiagonal.SelectedIndex = -1;
                    txtVertical.Text = string.Empty;
                    txtHorizontal.Text = string.Empty;
                    txtDiagonal.Text = string.Empty;
                }
                m_Flag = false;
            }
            catch (Exception ex)
            {
                // Because the rethrow skips the reset on success, m_Flag can stay true after a
                // failure. Parameter_Changed then ignores edits until the next successful call.
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion

        #region Windows Form デザイナで生成されたコード
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the ErrorProvider that InitializeComponent created with it. The
            // base class disposes the form's child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSlabOpen));
            this.err = new System.Windows.Forms.ErrorProvider(this.components);
            this.sts = new System.Windows.Forms.StatusStrip();
            this.sl = new System.Windows.Forms.ToolStripStatusLabel();
            this.dp = new SYRALIO.DrawingPanel();
            this.lblShape = new System.Windows.Forms.Label();
            this.cboShape = new System.Windows.Forms.ComboBox();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.lnkLegend = new System.Windows.Forms.LinkLabel();
            this.grpReinforce = new System.Windows.Forms.GroupBox();
            this.txtDiagonal = new System.Windows.Forms.TextBox();
            this.txtHorizontal = new System.Windows.Forms.TextBox();
            this.txtVertical = new System.Windows.Forms.TextBox();
            this.cboDiagonal = new System.Windows.Forms.ComboBox();
            this.nudDiagonal = new System.Windows.Forms.NumericUpDown();
            this.lblDiagonal = new System.Windows.Forms.Label();
            this.cboHorizontal = new System.Windows.Forms.ComboBox();
            this.nudHorizontal = new System.Windows.Forms.NumericUpDown();
            this.lblHorizontal = new System.Windows.Forms.Label();
            this.cboVertical = new System.Windows.Forms.ComboBox();
            this.nudVertical = new System.Windows.Forms.NumericUpDown();
            this.lblVertical = new System.Windows.Forms.Label();
            this.lblH = new System.Windows.Forms.Label();
            this.txtH = new System.Windows.Forms.TextBox();
            this.txtT = new System.Windows.Forms.TextBox();
            this.lblW = new System.Windows.Forms.Label();
            this.txtW = new System.Windows.Forms.TextBox();
            this.cboBaseY = new System.Windows.Forms.ComboBox();
            this.lblBaseY = new System.Windows.Forms.Label();
            this.txtA = new System.Windows.Forms.TextBox();
            this.cboBaseX = new System.Windows.Forms.ComboBox();
            this.lblBaseX = new System.Windows.Forms.Label();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lblT = new System.Windows.Forms.Label();
            this.lblA = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.err)).BeginInit();
            this.sts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dp)).BeginInit();
            this.grpReinforce.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDiagonal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHorizontal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVertical)).BeginInit();
            this.SuspendLayout();
            // 
            // err
            // 
            this.err.ContainerControl = this;
            // 
            // sts
            // 
            this.sts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sl});
            this.sts.Location = new System.Drawing.Point(0, 299);
            this.sts.Name = "sts";
            this.sts.Size = new System.Drawing.Size(484, 22);
            this.sts.SizingGrip = false;
            this.sts.TabIndex = 138;
            this.sts.Text = "statusStrip1";
            // 
            // sl
            // 
            this.sl.Name = "sl";
            this.sl.Size = new System.Drawing.Size(0, 17);
            // 
            // dp
            // 
            this.dp.AddGridLine = true;
            this.dp.AreaZoom = false;
            this.dp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dp.BottomMargin = 10;
            this.dp.CheckApplicationName = false;
            this.dp.DrawingMode = SYRALIO.DrawingModeEnum.Default;
            this.dp.GridLineColor = System.Drawing.Color.White;
            this.dp.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.dp.GridLineVisible = false;
            this.dp.GridLineWidth = 1F;
            this.dp.GridShadowColor = System.Drawing.Color.DarkGray;
            this.dp.HighSpeedSnap = true;
            this.dp.ImageData = null;
            this.dp.ImageDensity = 1F;
            this.dp.ImageOrigin = ((System.Drawing.PointF)(resources.GetObject("dp.ImageOrigin")));
            this.dp.ImageSize = new System.Drawing.Size(0, 0);
            this.dp.LastDrawArcLayers = null;
            this.dp.LastDrawCircleLayers = null;
            this.dp.LastDrawDimensionLayers = null;
            this.dp.LastDrawLineLayers = null;
            this.dp.LastDrawPointLayers = null;
            this.dp.LastDrawPolygonLayers = null;
            this.dp.LastDrawPolylineLayers = null;
            this.dp.LastDrawRectangleLayers = null;
            this.dp.LastDrawStringLayers = null;
            this.dp.LeftMargin = 10;
            this.dp.Location = new System.Drawing.Point(5, 5);
            this.dp.MaxUndo = 100;
            this.dp.MaxVertex = 100;
            this.dp.MinusXGrid = 0;
            this.dp.MinusYGrid = 0;
            this.dp.Mode = SYRALIO.ModeEnum.Neutral;
            this.dp.Name = "dp";
            this.dp.OffsetX = 0F;
            this.dp.OffsetY = 0F;
            this.dp.RedoFileName = "";
            this.dp.RightAngleOnly = false;
            this.dp.RightMargin = 10;
            this.dp.SelectMode = SYRALIO.SelectModeEnum.Single;
            this.dp.Size = new System.Drawing.Size(310, 290);
            this.dp.SnapCrossPoint = false;
            this.dp.SnapDimensionEnd = false;
            this.dp.SnapGuideRectangleVertex = false;
            this.dp.SnapLineEnd = false;
            this.dp.SnapMode = SYRALIO.SnapModeEnum.Default;
            this.dp.SnapPointObject = false;
            this.dp.SnapPolygonSideCrossPoint = false;
            this.dp.SnapPolygonVertex = false;
            this.dp.SnapRectangleVertex = false;
            this.dp.StretchPointSize = new System.Drawing.SizeF(50F, 50F);
            this.dp.TabIndex = 139;
            this.dp.TabStop = false;
            this.dp.TopMargin = 10;
            this.dp.TrimR = 500F;
            this.dp.UndoFileName = "";
            this.dp.XGrid = 26;
            this.dp.XMax = 13000F;
            this.dp.XPitch = 500F;
            this.dp.YGrid = 24;
            this.dp.YMax = 12000F;
            this.dp.YPitch = 500F;
            // 
            // lblShape
            // 
            this.lblShape.Location = new System.Drawing.Point(320, 35);
            this.lblShape.Name = "lblShape";
            this.lblShape.Size = new System.Drawing.Size(60, 20);
            this.lblShape.TabIndex = 160;
            this.lblShape.Text = "開口形状:";
            this.lblShape.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboShape
            // 
            this.cboShape.FormattingEnabled = true;
            this.cboShape.Items.AddRange(new object[] {
            "矩形"});
            this.cboShape.Location = new System.Drawing.Point(380, 35);
            this.cboShape.Name = "cboShape";
            this.cboShape.Size = new System.Drawing.Size(70, 20);
            this.cboShape.TabIndex = 159;
            // 
            // btnUpdate
            // 
            this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnUpdate.Location = new System.Drawing.Point(405, 270);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(70, 25);
            this.btnUpdate.TabIndex = 158;
            this.btnUpdate.Text = "更新";
            // 
            // lnkLegend
            // 
            this.lnkLegend.AutoSize = true;
            this.lnkLegend.Location = new System.Drawing.Point(325, 270);
            this.lnkLegend.Name = "lnkLegend";
            this.lnkLegend.Size = new System.Drawing.Size(53, 12);
            this.lnkLegend.TabIndex = 157;
            this.lnkLegend.TabStop = true;
            this.lnkLegend.Text = "開口凡例";
            // 
            // grpReinforce
            // 
            this.grpReinforce.Controls.Add(this.txtDiagonal);
            this.grpReinforce.Controls.Add(this.txtHorizontal);
            this.grpReinforce.Controls.Add(this.txtVertical);
            this.grpReinforce.Controls.Add(this.cboDiagonal);
            this.grpReinforce.Controls.Add(this.nudDiagonal);
            this.grpReinforce.Controls.Add(this.lblDiagonal);
            this.grpReinforce.Controls.Add(this.cboHorizontal);
            this.grpReinforce.Controls.Add(this.nudHorizontal);
            this.grpReinforce.Controls.Add(this.lblHorizontal);
            this.grpReinforce.Controls.Add(this.cboVertical);
            this.grpReinforce.Controls.Add(this.nudVertical);
            this.grpReinforce.Controls.Add(this.lblVertical);
            this.grpReinforce.Location = new System.Drawing.Point(320, 160);
            this.grpReinforce.Name = "grpReinforce";
            this.grpReinforce.Size = new System.Drawing.Size(160, 100);
            this.grpReinforce.TabIndex = 156;
            this.grpReinforce.TabStop = false;
            this.grpReinforce.Text = "補強筋(本数,径,長さ)";
            // 
            // txtDiagonal
            // 
            this.txtDiagonal.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtDiagonal.Location = new System.Drawing.Point(115, 70);
            this.txtDiagonal.Name = "txtDiagonal";
            this.txtDiagonal.Size = new System.Drawing.Size(40, 19);
            this.txtDiagonal.TabIndex = 146;
            // 
            // txtHorizontal
            // 
            this.txtHorizontal.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtHorizontal.Location = new System.Drawing.Point(115, 45);
            this.txtHorizontal.Name = "txtHorizontal";
            this.txtHorizontal.Size = new System.Drawing.Size(40, 19);
            this.txtHorizontal.TabIndex = 145;
            // 
            // txtVertical
            // 
            this.txtVertical.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtVertical.Location = new System.Drawing.Point(115, 20);
            this.txtVertical.Name = "txtVertical";
            this.txtVertical.Size = new System.Drawing.Size(40, 19);
            this.txtVertical.TabIndex = 144;
            // 
            // cboDiagonal
            // 
            this.cboDiagonal.FormattingEnabled = true;
            this.cboDiagonal.Items.AddRange(new object[] {
            "D10",
            "D13",
            "D16",
            "D19",
            "D22"});
            this.cboDiagonal.Location = new System.Drawing.Point(70, 70);
            this.cboDiagonal.Name = "cboDiagonal";
            this.cboDiagonal.Size = new System.Drawing.Size(40, 20);
            this.cboDiagonal.TabIndex = 143;
            // 
            // nudDiagonal
            // 
            this.nudDiagonal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nudDiagonal.Location = new System.Drawing.Point(30, 70);
            this.nudDiagonal.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudDiagonal.Name = "nudDiagonal";
            this.nudDiagonal.Size = new System.Drawing.Size(35, 19);
            this.nudDiagonal.TabIndex = 142;
            this.nudDiagonal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblDiagonal
            // 
            this.lblDiagonal.Location = new System.Drawing.Point(5, 70);
            this.lblDiagonal.Name = "lblDiagonal";
            this.lblDiagonal.Size = new System.Drawing.Size(25, 20);
            this.lblDiagonal.TabIndex = 141;
            this.lblDiagonal.Text = "斜:";
            this.lblDiagonal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboHorizontal
            // 
            this.cboHorizontal.FormattingEnabled = true;
            this.cboHorizontal.Items.AddRange(new object[] {
            "D10",
            "D13",
            "D16",
            "D19",
            "D22"});
            this.cboHorizontal.Location = new System.Drawing.Point(70, 45);
            this.cboHorizontal.Name = "cboHorizontal";
            this.cboHorizontal.Size = new System.Drawing.Size(40, 20);
            this.cboHorizontal.TabIndex = 140;
            // 
            // nudHorizontal
            // 
            this.nudHorizontal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nudHorizontal.Location = new System.Drawing.Point(30, 45);
            this.nudHorizontal.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudHorizontal.Name = "nudHorizontal";
            this.nudHorizontal.Size = new System.Drawing.Size(35, 19);
            this.nudHorizontal.TabIndex = 139;
            this.nudHorizontal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblHorizontal
            // 
            this.lblHorizontal.Location = new System.Drawing.Point(5, 45);
            this.lblHorizontal.Name = "lblHorizontal";
            this.lblHorizontal.Size = new System.Drawing.Size(25, 20);
            this.lblHorizontal.TabIndex = 138;
            this.lblHorizontal.Text = "横:";
            this.lblHorizontal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboVertical
            // 
            this.cboVertical.FormattingEnabled = true;
            this.cboVertical.Items.AddRange(new object[] {
            "D10",
            "D13",
            "D16",
            "D19",
            "D22"});
            this.cboVertical.Location = new System.Drawing.Point(70, 20);
            this.cboVertical.Name = "cboVertical";
            this.cboVertical.Size = new System.Drawing.Size(40, 20);
            this.cboVertical.TabIndex = 137;
            // 
            // nudVertical
            // 
            this.nudVertical.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nudVertical.Location = new System.Drawing.Point(30, 20);
            this.nudVertical.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudVertical.Name = "nudVertical";
            this.nudVertical.Size = new System.Drawing.Size(35, 19);
            this.nudVertical.TabIndex = 136;
            this.nudVertical.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblVertical
            // 
            this.lblVertical.Location = new System.Drawing.Point(5, 20);
            this.lblVertical.Name = "lblVertical";
            this.lblVertical.Size = new System.Drawing.Size(25, 20);
            this.lblVertical.TabIndex = 135;
            this.lblVertical.Text = "縦:";
            this.lblVertical.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblH
            // 
            this.lblH.Location = new System.Drawing.Point(405, 135);
            this.lblH.Name = "lblH";
            this.lblH.Size = new System.Drawing.Size(25, 20);
            this.lblH.TabIndex = 155;
            this.lblH.Text = "DY:";
            this.lblH.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtH
            // 
            this.txtH.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtH.Location = new System.Drawing.Point(430, 135);
            this.txtH.Name = "txtH";
            this.txtH.Size = new System.Drawing.Size(50, 19);
            this.txtH.TabIndex = 154;
            // 
            // txtT
            // 
            this.txtT.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtT.Location = new System.Drawing.Point(345, 135);
            this.txtT.Name = "txtT";
            this.txtT.Size = new System.Drawing.Size(50, 19);
            this.txtT.TabIndex = 153;
            // 
            // lblW
            // 
            this.lblW.Location = new System.Drawing.Point(405, 85);
            this.lblW.Name = "lblW";
            this.lblW.Size = new System.Drawing.Size(25, 20);
            this.lblW.TabIndex = 152;
            this.lblW.Text = "DX:";
            this.lblW.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtW
            // 
            this.txtW.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtW.Location = new System.Drawing.Point(430, 85);
            this.txtW.Name = "txtW";
            this.txtW.Size = new System.Drawing.Size(50, 19);
            this.txtW.TabIndex = 151;
            // 
            // cboBaseY
            // 
            this.cboBaseY.FormattingEnabled = true;
            this.cboBaseY.Items.AddRange(new object[] {
            "壁下端"});
            this.cboBaseY.Location = new System.Drawing.Point(380, 110);
            this.cboBaseY.Name = "cboBaseY";
            this.cboBaseY.Size = new System.Drawing.Size(70, 20);
            this.cboBaseY.TabIndex = 150;
            // 
            // lblBaseY
            // 
            this.lblBaseY.Location = new System.Drawing.Point(320, 110);
            this.lblBaseY.Name = "lblBaseY";
            this.lblBaseY.Size = new System.Drawing.Size(60, 20);
            this.lblBaseY.TabIndex = 149;
            this.lblBaseY.Text = "上下基点:";
            this.lblBaseY.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtA
            // 
            this.txtA.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtA.Location = new System.Drawing.Point(345, 85);
            this.txtA.Name = "txtA";
            this.txtA.Size = new System.Drawing.Size(50, 19);
            this.txtA.TabIndex = 148;
            // 
            // cboBaseX
            // 
            this.cboBaseX.FormattingEnabled = true;
            this.cboBaseX.Items.AddRange(new object[] {
            "壁始端"});
            this.cboBaseX.Location = new System.Drawing.Point(380, 60);
            this.cboBaseX.Name = "cboBaseX";
            this.cboBaseX.Size = new System.Drawing.Size(70, 20);
            this.cboBaseX.TabIndex = 147;
            // 
            // lblBaseX
            // 
            this.lblBaseX.Location = new System.Drawing.Point(320, 60);
            this.lblBaseX.Name = "lblBaseX";
            this.lblBaseX.Size = new System.Drawing.Size(60, 20);
            this.lblBaseX.TabIndex = 146;
            this.lblBaseX.Text = "左右基点:";
            this.lblBaseX.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnDelete
            // 
            this.btnDelete.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnDelete.Location = new System.Drawing.Point(430, 5);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnDelete.Size = new System.Drawing.Size(50, 25);
            this.btnDelete.TabIndex = 145;
            this.btnDelete.Text = "削除";
            // 
            // btnEdit
            // 
            this.btnEdit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnEdit.Location = new System.Drawing.Point(375, 5);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(50, 25);
            this.btnEdit.TabIndex = 144;
            this.btnEdit.Text = "編集";
            // 
            // btnAdd
            // 
            this.btnAdd.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnAdd.Location = new System.Drawing.Point(320, 5);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(50, 25);
            this.btnAdd.TabIndex = 143;
            this.btnAdd.Text = "追加";
            // 
            // lblT
            // 
            this.lblT.Location = new System.Drawing.Point(320, 135);
            this.lblT.Name = "lblT";
            this.lblT.Size = new System.Drawing.Size(25, 20);
            this.lblT.TabIndex = 162;
            this.lblT.Text = "T:";
            this.lblT.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblA
            // 
            this.lblA.Location = new System.Drawing.Point(320, 85);
            this.lblA.Name = "lblA";
            this.lblA.Size = new System.Drawing.Size(25, 20);
            this.lblA.TabIndex = 161;
            this.lblA.Text = "A:";
            this.lblA.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // frmSlabOpen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 321);
            this.Controls.Add(this.lblT);
            this.Controls.Add(this.lblA);
            this.Controls.Add(this.lblShape);
            this.Controls.Add(this.cboShape);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.lnkLegend);
            this.Controls.Add(this.grpReinforce);
            this.Controls.Add(this.lblH);
            this.Controls.Add(this.txtH);
            this.Controls.Add(this.txtT);
            this.Controls.Add(this.lblW);
            this.Controls.Add(this.txtW);
            this.Controls.Add(this.cboBaseY);
            this.Controls.Add(this.lblBaseY);
            this.Controls.Add(this.txtA);
            this.Controls.Add(this.cboBaseX);
            this.Controls.Add(this.lblBaseX);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.dp);
            this.Controls.Add(this.sts);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmSlabOpen";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.frmSlabOpen_Load);
            ((System.ComponentModel.ISupportInitialize)(this.err)).EndInit();
            this.sts.ResumeLayout(false);
            this.sts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dp)).EndInit();
            this.grpReinforce.ResumeLayout(false);
            this.grpReinforce.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDiagonal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHorizontal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVertical)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #endregion
    }
}
