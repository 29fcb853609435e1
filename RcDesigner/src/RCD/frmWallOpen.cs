/*
 * Edits the rectangular openings of one wall on an elevation drawn in the form's own drawing
 * panel. Setting Object draws the wall outline, floor lines, base lines and the wall's saved
 * openings. Each opening becomes an "Open" layer polygon whose Info holds A, W, T, H and three bar
 * entries. Drawing a rectangle or selecting a polygon makes it the edited opening, and control
 * changes are written into its Info and vertices while m_Flag is clear. Update rebuilds the wall's
 * opening list from those polygons as '|' separated Tag strings, and DrawElevation parses them
 * back on the next draw.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.Win32;
using SYRALIO;

namespace RCD
{
	/// <summary>
	/// 壁開口ﾌｫｰﾑｸﾗｽ
	/// </summary>
	public class frmWallOpen : Form
    {
		#region　共通変数
        //*********************
        //* 共通変数
        //*********************
		private DrawingPanel dp;
        /// <summary>
        /// The three mode buttons mark the active mode with a red fore colour and reset the other
        /// two to black.
        /// </summary>
        private Button btnAdd;
        private Button btnEdit;
        private Button btnDelete;
        private Label lblBaseX;
        /// <summary>
        /// cboBaseX, cboBaseY and cboShape each hold a single designer entry, and Load selects it.
        /// </summary>
        private ComboBox cboBaseX;
        private TextBox txtA;
        private Label lblA;
        private ComboBox cboBaseY;
        private Label lblBaseY;
        private Label lblW;
        private TextBox txtW;
        private Label lblH;
        private TextBox txtH;
        private Label lblT;
        private TextBox txtT;
        private StatusStrip sts;
        private ToolStripStatusLabel sl;
        private ErrorProvider err;
        private GroupBox grpReinforce;
        private Label lblVertical;
        /// <summary>
        /// Each bar count control has a designer maximum of 5, so counts run from 0 to 5.
        /// </summary>
        private NumericUpDown nudVertical;
        private ComboBox cboDiagonal;
        private NumericUpDown nudDiagonal;
        private Label lblDiagonal;
        private ComboBox cboHorizontal;
        private NumericUpDown nudHorizontal;
        private Label lblHorizontal;
        private ComboBox cboVertical;
        private LinkLabel lnkLegend;
        private Button btnUpdate;
        private Label lblShape;
        private ComboBox cboShape;
        private TextBox txtDiagonal;
        private TextBox txtHorizontal;
        private TextBox txtVertical;
        private Label lblStrength;
        /// <summary>
        /// cboStrength is a drop-down list of four grades, and one value is used for all three bar
        /// kinds.
        /// </summary>
        private ComboBox cboStrength;
        /// <summary>
        /// Supplies floor levels, wall sections, elevation geometry and bar lengths, and receives
        /// WallChanged after Update.
        /// </summary>
        private Rcd m_Rcd = null;
        /// <summary>
        /// The panel that opened this form, refreshed after Update; dp is this form's own panel,
        /// where the openings are edited.
        /// </summary>
        private DrawingPanel m_Dp = null;
        /// <summary>
        /// Optional; when it is null, Update skips redrawing the elevation form.
        /// </summary>
        private frmElevation m_FormElevation = null;
        /// <summary>
        /// The wall being edited; Update clears its Opens list and refills it from the panel.
        /// </summary>
        private LineObject m_Object = null;
        /// <summary>
        /// Both lists are cleared and refilled on each DrawElevation, then sorted with LineSort.
        /// </summary>
        private List<LineObject> m_BaseLines = new List<LineObject>();
        private List<LineObject> m_FloorLines = new List<LineObject>();
        /// <summary>
        /// The opening polygon whose Info the controls currently write to. Each mode button sets it
        /// to null, and it is set again only when a rectangle is drawn or a polygon is selected in
        /// Edit mode.
        /// </summary>
        private PolygonObject m_Selected = null;
        private bool m_Changed = false;
        /// <summary>
        /// Raised by ShowParameter while it fills the controls.
        /// </summary>
        private bool m_Flag = false;
		private System.ComponentModel.IContainer components = null;
		#endregion
		#region	コンストラクタ・プロパティ
        //*********************
        //* コンストラクタ
        //*********************
        public frmWallOpen(Rcd rcd, DrawingPanel dp)
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
            // Both references are only stored here, and nothing is drawn until the Object setter
            // runs.
            m_Rcd = rcd;
            m_Dp = dp;
        }
        //*****************
        //* プロパティ
        //*****************
        public frmElevation FormElevation
        {
            // There is no getter; the form uses this only to redraw the elevation after Update.
            set { m_FormElevation = value; }
        }
        public LineObject Object
        {
            // Setting the wall redraws the panel at once, so m_Rcd must be set first, which the
            // constructor does.
            set
            {
                m_Object = value;
                DrawElevation();
            }
        }
        #endregion
        #region メソッド
		#region	読み込みイベント
        /********************
        * 読み込みイベント
        *********************/
        private void frmWallOpen_Load(object sender, EventArgs e)
        {
            try
            {
                // The wait cursor is reset in finally, even when a setting below throws.
                this.Cursor = Cursors.WaitCursor;
                this.Text = Application.ProductName + "：壁開口";
                // All polygon layers are disabled and then only "Open" is enabled again, keeping
                // the "Wall" outline out of select and delete.
                dp.IsSnapFree = true;
                // These settings style the rectangle drawn in Add mode with a navy solid cross,
                // the same look as the Open polygons that DrawElevation creates.
                dp.Rectangles.Color = Color.Navy;
                dp.Rectangles.Width = 1;
                dp.Rectangles.ShowCrossLine = true;
                dp.Rectangles.CrossColor = Color.Navy;
                dp.Rectangles.CrossStyle = DashStyle.Solid;
                dp.Polygons.SetEnabled(false);
                dp.Polygons.SetEnabled("Open", true, false);
                // These run before AddHandler, so the initial selections raise no change handlers.
                cboShape.SelectedIndex = 0;
                cboBaseX.SelectedIndex = 0;
                cboBaseY.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                //***************************
                //* ｺﾝﾄﾛｰﾙｲﾍﾞﾝﾄﾊﾝﾄﾞﾗ追加
                //*****************************
                AddHandler();
                // This sits in finally after AddHandler, so the events are wired and the cursor is
                // restored even when setup fails.
                this.Cursor = Cursors.Default;
            }
        }
        #endregion
		#region　キーイベント
        /****************
         * キーイベント
         ****************/
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // The cursor is taken in panel coordinates so zooming centres on the mouse position.
            Point stPt = dp.PointToClient(new Point(Control.MousePosition.X, Control.MousePosition.Y));
            // Masking off the modifier bits makes Shift or Ctrl with these keys act the same as
            // the plain key.
            Keys key = keyData & Keys.KeyCode;
            switch (key)
            {
                // Home, PageUp and PageDown pass the factors 1, 1.2 and 0.8 to Zoom around the
                // cursor point.
                case Keys.Home:
                    //****************************
                    //* Homeｷｰを押した場合
                    //****************************
                    dp.Zoom(stPt, 1);
                    break;
                case Keys.PageUp:
                    //****************************
                    //* PageUpｷｰを押した場合
                    //****************************
                    dp.Zoom(stPt, 1.2f);
                    break;
                case Keys.PageDown:
                    //****************************
                    //* PageDownｷｰを押した場合
                    //****************************
                    dp.Zoom(stPt, 0.8f);
                    break;
                // The arrow keys shift the view by 50. Left and Right change the first argument,
                // and Up and Down pass +50 and -50 as the second.
                case Keys.Left:
                    //****************************
                    //* ←ｷｰを押した場合
                    //****************************
                    dp.Shift(-50, 0);
                    break;
                case Keys.Right:
                    //****************************
                    //* →ｷｰを押した場合
                    //****************************
                    dp.Shift(50, 0);
                    break;
                case Keys.Up:
                    //****************************
                    //* ↑ｷｰを押した場合
                    //****************************
                    dp.Shift(0, 50);
                    break;
                case Keys.Down:
                    //****************************
                    //* ↓ｷｰを押した場合
                    //****************************
                    dp.Shift(0, -50);
                    break;
            }
            // The key is not consumed here, so after the panel moves the focused control still
            // gets its normal handling.
            return base.ProcessCmdKey(ref msg, keyData);
        }
		#endregion
		#region　マウスイベント
		/***************
		 * マウス移動
		 ***************/
		private void Control_MouseEnter(object sender, EventArgs e)
		{
            // sender is cast directly, which fits because AddHandler wires this only to controls.
            // Every control wired there has a case below.
            Control ctl = (Control)sender;
            // Cases match the designer's control names. A renamed control falls to the default
            // case and shows no hint.
            switch (ctl.Name)
            {
                case "btnAdd":
                    sl.Text = "開口を追加します。";
                    break;
                case "btnEdit":
                    sl.Text = "既存開口を編集します。";
                    break;
                case "btnDelete":
                    sl.Text = "既存開口を削除します。";
                    break;
                case "cboShape":
                    sl.Text = "開口形状を選択します。";
                    break;
                case "cboBaseX":
                    sl.Text = "開口の幅方向の基点を選択します。";
                    break;
                case "txtA":
                    sl.Text = "開口の幅方向の基点～開口ｽﾀｰﾄの寸法(mm)を入力します。";
                    break;
                case "txtW":
                    sl.Text = "開口幅(mm)を入力します。";
                    break;
                case "cboBaseY":
                    sl.Text = "開口の高さ方向の基点を選択します。";
                    break;
                case "txtT":
                    sl.Text = "開口の高さ方向の基点～開口ｽﾀｰﾄの寸法(mm)を入力します。";
                    break;
                case "txtH":
                    sl.Text = "開口高さ(mm)を入力します。";
                    break;
                case "nudVertical":
                case "nudHorizontal":
                case "nudDiagonal":
                    sl.Text = "補強筋本数を入力します。※ﾀﾞﾌﾞﾙ配筋の場合の本数";
                    break;
                case "cboVertical":
                case "cboHorizontal":
                case "cboDiagonal":
                    sl.Text = "補強筋径を選択します。";
                    break;
                case "txtVertical":
                case "txtHorizontal":
                case "txtDiagonal":
                    sl.Text = "補強筋長さ(mm)を入力します。";
                    break;
                case "cboStrength":
                    sl.Text = "鋼種を選択します。";
                    break;
                case "lnkLegend":
                    sl.Text = "開口寸法の凡例を表示します。";
                    break;
                case "btnUpdate":
                    sl.Text = "ﾃﾞｰﾀを更新します。";
                    break;
                default:
                    sl.Text = string.Empty;
                    break;
            }
		}
		/// <summary>
		/// Any leave clears the hint, whichever control was entered last.
		/// </summary>
		private void Control_MouseLeave(object sender, EventArgs e)
		{
            sl.Text = string.Empty;
		}
		#endregion
		#region　変更イベント
		/********************
		 * パラメータ変更
		 ********************/
        private void Parameter_Changed(object sender, EventArgs e)
        {
            try
            {
                // ShowParameter sets m_Flag while it fills the controls. Returning here keeps
                // those writes from marking the form as changed or rewriting the selected polygon.
                if (m_Flag) return;
                // Any change, even a non-numeric one, enables Update.
                m_Changed = true;
                btnUpdate.Enabled = true;
                // Nothing is recomputed until all four dimensions parse as numbers, so a
                // half-typed value leaves the polygon and bar lengths as they were.
                if (Information.IsNumeric(txtA.Text) && Information.IsNumeric(txtW.Text) && Information.IsNumeric(txtT.Text) && Information.IsNumeric(txtH.Text))
                {
                    float A = Convert.ToSingle(txtA.Text);
                    float W = Convert.ToSingle(txtW.Text);
                    float T = Convert.ToSingle(txtT.Text);
                    float H = Convert.ToSingle(txtH.Text);
                    // Only the three diameter combo boxes raise this handler as a ComboBox. Text
                    // box and up-down changes give null here, so bar lengths are recalculated only
                    // when a diameter is picked. A cleared combo box has empty Text and is
                    // skipped.
                    ComboBox cbo = (sender as ComboBox);
                    if (cbo != null && cbo.Text != string.Empty)
                    {
                        // The steel grade is shared by all three bar kinds. It is filled with the
                        // default only when empty, so a grade the user picked is kept.
                        if (cboStrength.Text == string.Empty) cboStrength.Text = Rcd.GetDefaultBarStrength(cbo.Text);
                        // "FC24" is used unless the wall's section gives its own Fc.
                        string fc = "FC24";
                        SecWall secW = m_Rcd.GetSecWall(m_Object);
                        if (secW != null && secW.Fc != string.Empty) fc = secW.Fc;
                        float L2 = Rcd.GetL2(cbo.Text, cboStrength.Text, fc, false);
                        // Only the length box of the combo box just picked is recalculated, and
                        // the other two keep their text.
                        if (cbo == cboVertical)
                        {
                            // Vertical bar length is the opening height plus L2 at each end, e.g.
                            // H = 1200 and L2 = 400 gives 2000.
                            float len = H + 2 * L2;
                            // txtVertical, txtHorizontal and txtDiagonal have no change handler,
                            // so these writes do not re-enter this method.
                            txtVertical.Text = len.ToString();
                        }
                        else if (cbo == cboHorizontal)
                        {
                            // Horizontal bar length is the opening width plus L2 at each end, e.g.
                            // W = 800 and L2 = 400 gives 1600.
                            float len = W + 2 * L2;
                            txtHorizontal.Text = len.ToString();
                        }
                        else if (cbo == cboDiagonal)
                        {
                            // Diagonal bar length does not depend on the opening size, e.g. L2 =
                            // 400 gives 800.
                            float len = 2 * L2;
                            txtDiagonal.Text = len.ToString();
                        }
                    }
                    // Without a selected polygon, for example right after a mode button is
                    // pressed, the values only update the length boxes.
                    if (m_Selected != null)
                    {
                        // These are stored as floats here, while dp_PolygonSelected stores the raw
                        // text. btnUpdate_Click converts either form with Convert.ToSingle.
                        m_Selected.Info.Set("A", A);
                        m_Selected.Info.Set("W", W);
                        m_Selected.Info.Set("T", T);
                        m_Selected.Info.Set("H", H);
                        // Bar entries are "count,diameter,grade,length". ShowParameter reads
                        // fields 0 to 3 in this order, and DrawElevation tests field 0 against
                        // "0", so the order must not change.
                        m_Selected.Info.Set("BarV", nudVertical.Text + "," + cboVertical.Text + "," + cboStrength.Text + "," + txtVertical.Text);
                        m_Selected.Info.Set("BarH", nudHorizontal.Text + "," + cboHorizontal.Text + "," + cboStrength.Text + "," + txtHorizontal.Text);
                        m_Selected.Info.Set("BarD", nudDiagonal.Text + "," + cboDiagonal.Text + "," + cboStrength.Text + "," + txtDiagonal.Text);
                        // Corners run bottom-left, bottom-right, top-right, top-left from (A, T),
                        // the same order DrawElevation uses. For example A=500, W=800, T=300,
                        // H=1200 gives (500,300), (1300,300), (1300,1500), (500,1500).
                        PointF[] pt = new PointF[4];
                        pt[0] = new PointF(A, T);
                        pt[1] = new PointF(A + W, T);
                        pt[2] = new PointF(A + W, T + H);
                        pt[3] = new PointF(A, T + H);
                        // The polygon's vertices are rebuilt from the typed values, so its shape
                        // follows A, W, T and H instead of the rectangle first drawn.
                        m_Selected.Points = pt;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown in a message box and not rethrown, so typing can go on.
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
		#endregion
		#region　クリックイベント
		/*************
		 * 追加ボタン
		 *************/
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // In this mode each finished rectangle raises RectangleDrawn, which turns it into an
            // opening polygon.
            dp.Mode = ModeEnum.DrawRectangle;
            btnAdd.ForeColor = Color.Red;
            btnEdit.ForeColor = Color.Black;
            btnDelete.ForeColor = Color.Black;
            // m_Selected is cleared before the controls are emptied, so the previous opening keeps
            // its values.
            m_Selected = null;
            ShowParameter(null);
        }
        /*************
         * 編集ボタン
         *************/
        private void btnEdit_Click(object sender, EventArgs e)
        {
            // In this mode a clicked polygon raises PolygonSelected and is handled by the
            // SelectPolygon case of dp_PolygonSelected.
            dp.Mode = ModeEnum.SelectPolygon;
            btnAdd.ForeColor = Color.Black;
            btnEdit.ForeColor = Color.Red;
            btnDelete.ForeColor = Color.Black;
            m_Selected = null;
            ShowParameter(null);
        }
        /*************
         * 削除ボタン
         *************/
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // In this mode the RemovePolygon case of dp_PolygonSelected takes a clicked polygon
            // off the panel.
            dp.Mode = ModeEnum.RemovePolygon;
            btnAdd.ForeColor = Color.Black;
            btnEdit.ForeColor = Color.Black;
            btnDelete.ForeColor = Color.Red;
            m_Selected = null;
            ShowParameter(null);
        }
        /*************
         * 更新ボタン
         *************/
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                // The wall's opening list is rebuilt from every polygon on the "Open" layer.
                // Openings deleted on the panel therefore disappear from the wall only at this
                // point.
                m_Object.Opens.Clear();
                for (int i = 0; i < dp.Polygons.Count; i++)
                {
                    if (dp.Polygons[i].Layer == "Open")
                    {
                        PolygonObject polygon = dp.Polygons[i];
                        // The shape is written as "矩形", the only shape DrawElevation reads back.
                        string shape = "矩形";
                        // Both base points come from the combo boxes at the time of Update, and
                        // the same values are written for every opening.
                        string baseX = cboBaseX.Text;
                        string baseY = cboBaseY.Text;
                        // Both dp_RectangleDrawn and DrawElevation set these four keys on each
                        // Open polygon they create.
                        float a = Convert.ToSingle(polygon.Info["A"]);
                        float w = Convert.ToSingle(polygon.Info["W"]);
                        float t = Convert.ToSingle(polygon.Info["T"]);
                        float h = Convert.ToSingle(polygon.Info["H"]);
                        float beta = 0;
                        // A missing bar key is written as "0,,,", a zero count with empty
                        // diameter, grade and length. DrawElevation does not store such an entry
                        // when reloading.
                        string barV = polygon.Info.ContainsKey("BarV") ? polygon.Info["BarV"].ToString() : "0,,,";
                        string barH = polygon.Info.ContainsKey("BarH") ? polygon.Info["BarH"].ToString() : "0,,,";
                        string barD = polygon.Info.ContainsKey("BarD") ? polygon.Info["BarD"].ToString() : "0,,,";
                        // Tag format is "shape,baseX,baseY|a,w,t,h,beta|barV|barH|barD".
                        // DrawElevation splits on '|' and reads parts 0 to 4 by position. beta is
                        // always written as 0 here.
                        string tag = shape + "," + baseX + "," + baseY;
                        // For example, A=500, W=800, T=300, H=1200 with the two base points and no
                        // bars gives "矩形,壁始端,壁下端|500,800,300,1200,0|0,,,|0,,,|0,,,".
                        tag += "|" + a.ToString() + "," + w.ToString() + "," + t.ToString() + "," + h.ToString() + "," + beta.ToString();
                        tag += "|" + barV + "|" + barH + "|" + barD;
                        // The name, a, w and the wall thickness go to the OpenObject constructor.
                        // t and h reach it only through the Tag.
                        OpenObject open = new OpenObject(polygon.Name, a, w, m_Object.Thickness);
                        open.Tag = tag;
                        open.Color = Color.Black;
                        open.ShowCrossLine = true;
                        open.IsFill = false;
                        open.FillColor = Color.White;
                        m_Object.Opens.Add(open);
                    }
                }
                // The calling panel and the elevation form are redrawn so the saved openings show
                // there too. FormElevation may be unset, and then that redraw is skipped.
                m_Dp.Refresh();
                if (m_FormElevation != null)
                {
                    m_FormElevation.DrawWalls();
                    m_FormElevation.Dp.Refresh();
                }
                // Saved state now matches the panel, so Update is disabled until the next edit.
                m_Changed = false;
                m_Rcd.WallChanged = true;
                btnUpdate.Enabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /*************
         * 開口凡例
         *************/
        private void lnkLegend_Click(object sender, EventArgs e)
        {
            // The legend is modeless and owned by this form, so it stays in front of this form and
            // closes with it.
            frmWallOpenLegend formWallOpenLegend = new frmWallOpenLegend();
            formWallOpenLegend.Owner = this;
            // Each click opens a new legend window, and none is reused.
            formWallOpenLegend.Show();
        }
		#endregion
		#region	SYRALIODraw関連動作
		/***********************
		 * 長方形描画
		 ***********************/
		private void dp_RectangleDrawn(object sender, ObjectDrawnEventArgs e)
		{
			try
			{
				// e.Index is the position of the finished rectangle in dp.Rectangles.
				RectangleObject  rectangle = dp.Rectangles[e.Index];
				// A comes from the rectangle's left edge and T from its bottom edge, giving the
				// (A, T) bottom-left corner used everywhere else. The rounded values, not the raw
				// ones, are shown and stored.
				float a = Rcd.RoundValue(rectangle.Left, -1);
				float w = Rcd.RoundValue(rectangle.Size.Width, -1);
				float t = Rcd.RoundValue(rectangle.Bottom, -1);
				float h = Rcd.RoundValue(rectangle.Size.Height, -1);
                // These assignments raise Parameter_Changed, which sets m_Changed and enables
                // Update. m_Selected is cleared first, so no other polygon is rewritten.
                m_Selected = null;
                txtA.Text = a.ToString();
                txtW.Text = w.ToString();
                txtT.Text = t.ToString();
                txtH.Text = h.ToString();
                // The drawn rectangle becomes an "Open" layer polygon and the rectangle itself is
                // removed. Only polygons are collected when updating.
                PolygonObject polygon = rectangle.ToPolygon();
                polygon.ShowCrossLine = true;
                polygon.CrossColor = polygon.Color;
                polygon.CrossStyle = DashStyle.Solid;
				polygon.Layer = "Open";
                // These are the only entries the base-point combo boxes offer.
                polygon.Info.Set("BaseX", "壁始端");
                polygon.Info.Set("BaseY", "壁下端");
				polygon.Info.Set("A",a);
				polygon.Info.Set("W",w);
				polygon.Info.Set("T",t);
				polygon.Info.Set("H",h);
				// A new opening takes whatever reinforcing bars the form currently shows.
				polygon.Info.Set("BarV", nudVertical.Text + "," + cboVertical.Text + "," + cboStrength.Text + "," + txtVertical.Text);
				polygon.Info.Set("BarH", nudHorizontal.Text + "," + cboHorizontal.Text + "," + cboStrength.Text + "," + txtHorizontal.Text);
				polygon.Info.Set("BarD", nudDiagonal.Text + "," + cboDiagonal.Text + "," + cboStrength.Text + "," + txtDiagonal.Text);
				dp.Polygons.Add(polygon);
				dp.Rectangles.Remove(rectangle);
				// The new opening stays the one the controls edit until the next is drawn.
				m_Selected = polygon;
			}
			catch(Exception ex)
			{
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		/*********************
		 * ﾎﾟﾘｺﾞﾝ選択
		 *********************/
		private void dp_PolygonSelected(object sender, ObjectSelectedEventArgs e)
		{
			try
			{
                // e.Index points into dp.Polygons, the same list that btnUpdate_Click walks.
                PolygonObject polygon = dp.Polygons[e.Index];
                switch (dp.Mode)
                {
                    case ModeEnum.SelectPolygon:
                        // Only one polygon is highlighted at a time, because any earlier highlight
                        // is cleared first.
                        dp.ClearSelectedObject();
                        dp.SelectedPolygons.Add(polygon);
                        // The previous selection's values are written back from the controls
                        // before ShowParameter overwrites them with the new polygon's values. This
                        // order must be kept.
                        if (m_Selected != null)
                        {
                            // Here the dimensions are stored as the text in the boxes, and
                            // btnUpdate_Click converts them back with Convert.ToSingle.
                            m_Selected.Info.Set("BaseX", cboBaseX.Text);
                            m_Selected.Info.Set("BaseY", cboBaseY.Text);
                            m_Selected.Info.Set("A", txtA.Text);
                            m_Selected.Info.Set("W", txtW.Text);
                            m_Selected.Info.Set("T", txtT.Text);
                            m_Selected.Info.Set("H", txtH.Text);
                            m_Selected.Info.Set("BarV", nudVertical.Text + "," + cboVertical.Text + "," + cboStrength.Text + "," + txtVertical.Text);
                            m_Selected.Info.Set("BarH", nudHorizontal.Text + "," + cboHorizontal.Text + "," + cboStrength.Text + "," + txtHorizontal.Text);
                            m_Selected.Info.Set("BarD", nudDiagonal.Text + "," + cboDiagonal.Text + "," + cboStrength.Text + "," + txtDiagonal.Text);
                            m_Changed = false;
                        }
                        // m_Selected is switched only after the new values are loaded, and m_Flag
                        // blocks the change events during loading.
                        ShowParameter(polygon);
                        m_Selected = polygon;
                        break;
                    case ModeEnum.RemovePolygon:
                        // The polygon leaves the panel at once, but the wall keeps it until Update
                        // is pressed.
                        dp.Polygons.Remove(polygon);
                        // The controls are emptied under m_Flag, so no polygon is touched. The
                        // removal itself is what enables Update below.
                        ShowParameter(null);
                        m_Changed = true;
                        btnUpdate.Enabled = true;
                        dp.ClearSelectedObject();
                        break;
                }
			}
			catch(Exception ex)
			{
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
        #endregion
		#region　その他
        /******************************
         * ｺﾝﾄﾛｰﾙｲﾍﾞﾝﾄﾊﾝﾄﾞﾗ追加
         ******************************/
        private void AddHandler()
        {
            //*********
            //* Enter
            //*********
            btnAdd.MouseEnter += new System.EventHandler(Control_MouseEnter);
            btnEdit.MouseEnter += new System.EventHandler(Control_MouseEnter);
            btnDelete.MouseEnter += new System.EventHandler(Control_MouseEnter);
            cboShape.MouseEnter += new System.EventHandler(Control_MouseEnter);
            cboBaseX.MouseEnter += new System.EventHandler(Control_MouseEnter);
            txtA.MouseEnter += new System.EventHandler(Control_MouseEnter);
            txtW.MouseEnter += new System.EventHandler(Control_MouseEnter);
            cboBaseY.MouseEnter += new System.EventHandler(Control_MouseEnter);
            txtT.MouseEnter += new System.EventHandler(Control_MouseEnter);
            txtH.MouseEnter += new System.EventHandler(Control_MouseEnter);
            nudVertical.MouseEnter += new System.EventHandler(Control_MouseEnter);
            nudHorizontal.MouseEnter += new System.EventHandler(Control_MouseEnter);
            nudDiagonal.MouseEnter += new System.EventHandler(Control_MouseEnter);
            cboVertical.MouseEnter += new System.EventHandler(Control_MouseEnter);
            cboHorizontal.MouseEnter += new System.EventHandler(Control_MouseEnter);
            cboDiagonal.MouseEnter += new System.EventHandler(Control_MouseEnter);
            txtVertical.MouseEnter += new System.EventHandler(Control_MouseEnter);
            txtHorizontal.MouseEnter += new System.EventHandler(Control_MouseEnter);
            txtDiagonal.MouseEnter += new System.EventHandler(Control_MouseEnter);
            cboStrength.MouseEnter += new System.EventHandler(Control_MouseEnter);
            lnkLegend.MouseEnter += new System.EventHandler(Control_MouseEnter);
            btnUpdate.MouseEnter += new System.EventHandler(Control_MouseEnter);
            //*********
            //* Leave
            //*********
            btnAdd.MouseLeave += new System.EventHandler(Control_MouseLeave);
            btnEdit.MouseLeave += new System.EventHandler(Control_MouseLeave);
            btnDelete.MouseLeave += new System.EventHandler(Control_MouseLeave);
            cboShape.MouseLeave += new System.EventHandler(Control_MouseLeave);
            cboBaseX.MouseLeave += new System.EventHandler(Control_MouseLeave);
            txtA.MouseLeave += new System.EventHandler(Control_MouseLeave);
            txtW.MouseLeave += new System.EventHandler(Control_MouseLeave);
            cboBaseY.MouseLeave += new System.EventHandler(Control_MouseLeave);
            txtT.MouseLeave += new System.EventHandler(Control_MouseLeave);
            txtH.MouseLeave += new System.EventHandler(Control_MouseLeave);
            nudVertical.MouseLeave += new System.EventHandler(Control_MouseLeave);
            nudHorizontal.MouseLeave += new System.EventHandler(Control_MouseLeave);
            nudDiagonal.MouseLeave += new System.EventHandler(Control_MouseLeave);
            cboVertical.MouseLeave += new System.EventHandler(Control_MouseLeave);
            cboHorizontal.MouseLeave += new System.EventHandler(Control_MouseLeave);
            cboDiagonal.MouseLeave += new System.EventHandler(Control_MouseLeave);
            txtVertical.MouseLeave += new System.EventHandler(Control_MouseLeave);
            txtHorizontal.MouseLeave += new System.EventHandler(Control_MouseLeave);
            txtDiagonal.MouseLeave += new System.EventHandler(Control_MouseLeave);
            cboStrength.MouseLeave += new System.EventHandler(Control_MouseLeave);
            lnkLegend.MouseLeave += new System.EventHandler(Control_MouseLeave);
            btnUpdate.MouseLeave += new System.EventHandler(Control_MouseLeave);
            //*************
            //* TextChanged
            //**************
            txtA.TextChanged += new System.EventHandler(Parameter_Changed);
            txtW.TextChanged += new System.EventHandler(Parameter_Changed);
            txtT.TextChanged += new System.EventHandler(Parameter_Changed);
            txtH.TextChanged += new System.EventHandler(Parameter_Changed);
            nudVertical.ValueChanged += new System.EventHandler(Parameter_Changed);
            nudHorizontal.ValueChanged += new System.EventHandler(Parameter_Changed);
            nudDiagonal.ValueChanged += new System.EventHandler(Parameter_Changed);
            cboVertical.SelectedIndexChanged += new System.EventHandler(Parameter_Changed);
            cboHorizontal.SelectedIndexChanged += new System.EventHandler(Parameter_Changed);
            cboDiagonal.SelectedIndexChanged += new System.EventHandler(Parameter_Changed);
			//*********
            //* Click
			//*********
			btnAdd.Click += new System.EventHandler(btnAdd_Click);
            btnEdit.Click += new System.EventHandler(btnEdit_Click);
            btnDelete.Click += new System.EventHandler(btnDelete_Click);
            btnUpdate.Click += new System.EventHandler(btnUpdate_Click);
            lnkLegend.Click += new System.EventHandler(lnkLegend_Click);
			//************
			//* SYRALIODraw
			//************
            dp.RectangleDrawn += new DrawingPanel.ObjectDrawnEventHandler ( dp_RectangleDrawn );
            dp.PolygonSelected += new DrawingPanel.ObjectSelectedEventHandler ( dp_PolygonSelected );
        }
        /*******************
         * Elevation描画
         *******************/
        private void DrawElevation()
        {
            // This Graphics is used only to measure label text and is disposed in finally.
            Graphics g = dp.CreateGraphics();
            try
            {
                dp.ClearAll(false);
                //*********************
                //* 立面ﾃﾞｰﾀ計算
                //*********************
                PointF[] elevation = m_Rcd.GetElevationOfWall(m_Object, PointF.Empty);
                float xmin = elevation[0].X;
                float xmax = elevation[1].X;
                float ymin = elevation[0].Y;
                float ymax = elevation[3].Y;
                // The base lines are taken from m_Dp, the calling panel, and not from this form's
                // panel.
                List<LineObject> baseLines = m_Rcd.GetElevationOfBaseLines(m_Dp, m_Object, 1000);
                for (int i = 0; i < baseLines.Count; i++)
                {
                    if (baseLines[i].Sx - xmin < xmin) xmin = baseLines[i].Sx - xmin ;
                    if (baseLines[i].Sx - xmin > xmax) xmax = baseLines[i].Sx - xmin;
                }
                // BottomLevel and TopLevel hold "floor|offset". Part 0 is the floor name looked up
                // for its level, and part 1 is a numeric offset. A value without '|' throws here.
                string[] bLevel = m_Object.Info["BottomLevel"].ToString().Split('|');
                string[] tLevel = m_Object.Info["TopLevel"].ToString().Split('|');
                float bFloor = m_Rcd.GetFloorLevel(bLevel[0]);
                float tFloor = m_Rcd.GetFloorLevel(tLevel[0]);
				float hFloor = tFloor - bFloor;
                float bFL = Convert.ToSingle(bLevel[1]);
                float tFL = Convert.ToSingle(tLevel[1]);
                // A bottom offset below the outline lowers ymin, and a negative top offset raises
                // ymax by its size. For example, tFL = -200 turns ymax 2800 into 3000.
                if (bFL < ymin) ymin = bFL;
                if (tFL < 0) ymax -= tFL;
                // Floor lines sit at minus the bottom offset and one storey height above it. For
                // example, floors at 0 and 3000 with a bottom offset of 100 put the lines at -100
                // and 2900.
                float yFloorBottom = -bFL;
                float yFloorTop = yFloorBottom + hFloor;
                // xWall and yWall measure the outline after it is widened by base lines and floor
                // offsets.
                float xWall = xmax - xmin;
                float yWall = ymax - ymin;
                // The pitch is 100 drawing units on both axes, which replaces the designer's 500.
                float xPitch = 100;
                float yPitch = 100;
                // One grid count, taken from the longer side in 100-unit cells plus 12 cells of
                // margin, is used on both axes. For example, a wall 5000 by 3000 gives 50 and 30
                // cells, so 62 in all.
                int xGrid = (int)(xWall / xPitch);
                int yGrid = (int)(yWall / yPitch);
                int grid = xGrid;
                if (yGrid > xGrid) grid = yGrid;
                grid += 12;
                dp.XPitch = xPitch;
                dp.YPitch = yPitch;
                dp.XGrid = grid;
                dp.YGrid = grid;
                // The view starts 10 cells left of and 5 cells below the wall, leaving room for
                // the floor labels and base lines.
                dp.OffsetX = xmin - xPitch * 10;
                dp.OffsetY = ymin - yPitch * 5;
                //**********
                //* 基準線
                //**********
                m_BaseLines.Clear();
                for (int i = 0; i < baseLines.Count; i++)
                {
                    LineObject line = baseLines[i];
                    // Base lines run from 2 pitches below the wall to 5 above it.
                    line.Start = new PointF(line.Sx, ymin - xPitch * 2);
                    line.End = new PointF(line.Sx, ymax + xPitch * 5);
                    line.Layer = "BaseLine";
                    line.Color = Color.SkyBlue;
                    line.Style = DashStyle.DashDot;
                    line.Width = 1;
                    dp.BaseLines.Add(line);
                    m_BaseLines.Add(line);
                }
                //***************
                //* FLﾃﾞｰﾀを作成
                //***************
                m_FloorLines.Clear();
                // Floor lines run from 8 pitches left of the wall to 5 right of it, so the labels
                // start clear of the outline.
                PointF start = new PointF(xmin - 8 * xPitch, yFloorBottom);
                PointF end = new PointF(xmax + 5 * xPitch, yFloorBottom);
                // The bottom floor line carries the floor name, but ShowName is off, and the ▽
                // label is added as a separate string.
                LineObject line1 = new LineObject(start, end, bLevel[0], Color.SkyBlue, 1, DashStyle.DashDot, "FloorLine");
                line1.ShowName = false;
                dp.BaseLines.Add(line1);
                m_FloorLines.Add(line1);
                string str1 = "▽" + bLevel[0];
                Font font = new Font("ＭＳ ゴシック",8);
                SizeF stringSize = g.MeasureString(str1,font);
                // MeasureString gives pixel sizes as floats, and they are cut to whole pixels
                // before conversion.
                Size size =  new Size((int)stringSize.Width,(int)stringSize.Height);
                // The label size is measured in pixels and converted to drawing units, so each
                // label sits one text height above its line at any zoom.
                stringSize = dp.ConvertToWcs(size);
                PointF temp = new PointF(start.X,start.Y + stringSize.Height);
                StringObject string1 = new StringObject(str1,temp,0,font,Color.Black);
                dp.Strings.Add(string1);
                start = new PointF(xmin - 8 * xPitch, yFloorTop);
                end = new PointF(xmax + 5 * xPitch, yFloorTop);
                LineObject line2 = new LineObject(start, end, tLevel[0], Color.SkyBlue, 1, DashStyle.DashDot, "FloorLine");
                line2.ShowName = false;
                dp.BaseLines.Add(line2);
                m_FloorLines.Add(line2);
                string str2 = "▽" + tLevel[0];
                // The top label reuses the height measured for the bottom label, which uses the
                // same font.
                temp = new PointF(start.X,start.Y + stringSize.Height);
                StringObject string2 = new StringObject(str2,temp,0,font,Color.Black);
                dp.Strings.Add(string2);
                //************************
                //* Wallﾎﾟﾘｺﾞﾝ描画
                //************************
				PolygonObject polygon = new PolygonObject(elevation, "", Color.Blue, 2, DashStyle.Solid, "Wall");
                dp.Polygons.Add(polygon);
                //************************
                //* Openﾎﾟﾘｺﾞﾝ描画
                //************************
                for (int i = 0; i < m_Object.Opens.Count; i++)
                {
                    OpenObject open = m_Object.Opens[i];
                    // This parses the Tag written by btnUpdate_Click. Only the "矩形" shape is read,
                    // and any other opening is not drawn.
                    string[] stTag = open.Tag.Split('|');
                    string[] st1 = stTag[0].Split(',');
                    if (st1[0] == "矩形")
                    {
                        string baseX = st1[1];
                        string baseY = st1[2];
                        // Parts 1 to 4 must exist. A Tag with fewer '|' parts throws, and the
                        // error leaves as an ApplicationException. For example, a part
                        // "500,800,300,1200,0" gives corners (500,300) through (500,1500).
                        string[] st2 = stTag[1].Split(',');
                        string[] st3 = stTag[2].Split(',');
                        string[] st4 = stTag[3].Split(',');
                        string[] st5 = stTag[4].Split(',');
                        float a = Convert.ToSingle(st2[0]);
                        float w = Convert.ToSingle(st2[1]);
                        float t = Convert.ToSingle(st2[2]);
                        float h = Convert.ToSingle(st2[3]);
                        float beta = Convert.ToSingle(st2[4]);
                        PointF[] pt = new PointF[4];
                        pt[0] = new PointF(a, t);
                        pt[1] = new PointF(a + w,t);
                        pt[2] = new PointF(a + w,t + h);
                        pt[3] = new PointF(a,t + h);
                        PolygonObject polygon2 = new PolygonObject(pt, "", Color.Navy, 1, DashStyle.Solid, "Open");
                        polygon2.ShowCrossLine = true;
                        polygon2.CrossColor = Color.Navy;
                        polygon2.CrossStyle = DashStyle.Solid;
                        polygon2.Info.Set("BaseX", "壁始端");
                        polygon2.Info.Set("BaseY", "壁下端");
                        polygon2.Info.Set("A",a);
                        polygon2.Info.Set("W",w);
                        polygon2.Info.Set("T",t);
                        polygon2.Info.Set("H",h);
                        // A bar entry with count "0" is not stored, so selecting this opening
                        // leaves the bar controls for that kind unchanged.
                        if (st3[0] != "0") polygon2.Info.Set("BarV", stTag[2]);
                        if (st4[0] != "0") polygon2.Info.Set("BarH", stTag[3]);
                        if (st5[0] != "0") polygon2.Info.Set("BarD", stTag[4]);
                        dp.Polygons.Add(polygon2);
                    }
                }
                //*********************
                //* ﾃﾞｰﾀのｿｰﾄ,変更ﾌﾗｸﾞ
                //*********************
                LineSort comparer = new LineSort();
                m_BaseLines.Sort(comparer);
                m_FloorLines.Sort(comparer);
                // Freshly loaded openings count as unchanged.
                m_Changed = false;
                btnUpdate.Enabled = false;
            }
            catch (Exception ex)
            {
                // Errors go to whoever set Object, because that setter has no handler. Only the
                // message is carried over.
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (g != null) g.Dispose();
            }
        }
        /*****************
         * ﾊﾟﾗﾒｰﾀ表示
         *****************/
        private void ShowParameter(PolygonObject open)
        {
            try
            {
                m_Flag = true;
                if (open != null)
                {
                    // A missing key leaves its control unchanged, so values from the opening shown
                    // before can remain.
                    if (open.Info.ContainsKey("A")) txtA.Text = open.Info["A"].ToString();
                    if (open.Info.ContainsKey("W")) txtW.Text = open.Info["W"].ToString();
                    if (open.Info.ContainsKey("T")) txtT.Text = open.Info["T"].ToString();
                    if (open.Info.ContainsKey("H")) txtH.Text = open.Info["H"].ToString();
                    if (open.Info.ContainsKey("BarV"))
                    {
                        string[] st = open.Info["BarV"].ToString().Split(',');
                        // A count above the up-down maximum of 5 throws here.
                        nudVertical.Value = Convert.ToInt32(st[0]);
                        // The diameter text is set directly, so a value not in the list is still
                        // shown, and an empty one clears the box.
                        cboVertical.Text = st[1];
                        // All three entries share one grade control, so the last non-empty grade
                        // read wins.
                        if (st[2] != string.Empty) cboStrength.Text = st[2];
                        // A non-numeric length leaves the length box as it was.
                        if (Information.IsNumeric(st[3])) txtVertical.Text = st[3];
                    }
                    if (open.Info.ContainsKey("BarH"))
                    {
                        string[] st = open.Info["BarH"].ToString().Split(',');
                        nudHorizontal.Value = Convert.ToInt32(st[0]);
                        cboHorizontal.Text = st[1];
                        if (st[2] != string.Empty) cboStrength.Text = st[2];
                        if (Information.IsNumeric(st[3])) txtHorizontal.Text = st[3];
                    }
                    if (open.Info.ContainsKey("BarD"))
                    {
                        string[] st = open.Info["BarD"].ToString().Split(',');
                        nudDiagonal.Value = Convert.ToInt32(st[0]);
                        cboDiagonal.Text = st[1];
                        if (st[2] != string.Empty) cboStrength.Text = st[2];
                        if (Information.IsNumeric(st[3])) txtDiagonal.Text = st[3];
                    }
                }
                else
                {
                    // The null branch empties every input except the shape and base-point combo
                    // boxes.
                    txtA.Text = string.Empty;
                    txtW.Text = string.Empty;
                    txtT.Text = string.Empty;
                    txtH.Text = string.Empty;
                    nudVertical.Value = 0;
                    nudHorizontal.Value = 0;
                    nudDiagonal.Value = 0;
                    // SelectedIndex -1 empties each combo box, and this is what Parameter_Changed
                    // sees as an empty diameter.
                    cboVertical.SelectedIndex = -1;
                    cboHorizontal.SelectedIndex = -1;
                    cboDiagonal.SelectedIndex = -1;
                    // With cboStrength empty, the next diameter pick in Parameter_Changed fills in
                    // the default grade.
                    cboStrength.SelectedIndex = -1;
                    txtVertical.Text = string.Empty;
                    txtHorizontal.Text = string.Empty;
                    txtDiagonal.Text = string.Empty;
                }
                m_Flag = false;
            }
            catch (Exception ex)
            {
                // The mode buttons call this without a try block. dp_PolygonSelected catches the
                // rethrown error and shows its message.
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion
        #endregion
        #region	Windows フォーム デザイナで生成されたコード 
        /// <summary>
        /// 使用中のﾘｿｰｽをすべてｸﾘｰﾝｱｯﾌﾟします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the ErrorProvider created with it, and base.Dispose disposes the
            // form's controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
		/// ﾃﾞｻﾞｲﾅｰ ｻﾎﾟｰﾄに必要なﾒｿｯﾄﾞです。 
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWallOpen));
			this.dp = new SYRALIO.DrawingPanel();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.lblBaseX = new System.Windows.Forms.Label();
            this.cboBaseX = new System.Windows.Forms.ComboBox();
            this.txtA = new System.Windows.Forms.TextBox();
            this.lblA = new System.Windows.Forms.Label();
            this.cboBaseY = new System.Windows.Forms.ComboBox();
            this.lblBaseY = new System.Windows.Forms.Label();
            this.lblW = new System.Windows.Forms.Label();
            this.txtW = new System.Windows.Forms.TextBox();
            this.lblH = new System.Windows.Forms.Label();
            this.txtH = new System.Windows.Forms.TextBox();
            this.lblT = new System.Windows.Forms.Label();
            this.txtT = new System.Windows.Forms.TextBox();
            this.sts = new System.Windows.Forms.StatusStrip();
            this.sl = new System.Windows.Forms.ToolStripStatusLabel();
            this.err = new System.Windows.Forms.ErrorProvider(this.components);
            this.grpReinforce = new System.Windows.Forms.GroupBox();
            this.cboStrength = new System.Windows.Forms.ComboBox();
            this.lblStrength = new System.Windows.Forms.Label();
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
            this.lnkLegend = new System.Windows.Forms.LinkLabel();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.cboShape = new System.Windows.Forms.ComboBox();
            this.lblShape = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dp)).BeginInit();
            this.sts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.err)).BeginInit();
            this.grpReinforce.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDiagonal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHorizontal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVertical)).BeginInit();
            this.SuspendLayout();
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
            this.dp.Size = new System.Drawing.Size(310, 310);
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
            this.dp.TabIndex = 0;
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
            // btnAdd
            // 
            this.btnAdd.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnAdd.Location = new System.Drawing.Point(320, 5);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(50, 25);
            this.btnAdd.TabIndex = 120;
            this.btnAdd.Text = "追加";
            // 
            // btnEdit
            // 
            this.btnEdit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnEdit.Location = new System.Drawing.Point(375, 5);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(50, 25);
            this.btnEdit.TabIndex = 121;
            this.btnEdit.Text = "編集";
            // 
            // btnDelete
            // 
            this.btnDelete.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnDelete.Location = new System.Drawing.Point(430, 5);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnDelete.Size = new System.Drawing.Size(50, 25);
            this.btnDelete.TabIndex = 122;
            this.btnDelete.Text = "削除";
            // 
            // lblBaseX
            // 
            this.lblBaseX.Location = new System.Drawing.Point(320, 60);
            this.lblBaseX.Name = "lblBaseX";
            this.lblBaseX.Size = new System.Drawing.Size(60, 20);
            this.lblBaseX.TabIndex = 125;
            this.lblBaseX.Text = "左右基点:";
            this.lblBaseX.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboBaseX
            // 
            this.cboBaseX.FormattingEnabled = true;
            this.cboBaseX.Items.AddRange(new object[] {
            "壁始端"});
            this.cboBaseX.Location = new System.Drawing.Point(380, 60);
            this.cboBaseX.Name = "cboBaseX";
            this.cboBaseX.Size = new System.Drawing.Size(70, 20);
            this.cboBaseX.TabIndex = 126;
            // 
            // txtA
            // 
            this.txtA.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtA.Location = new System.Drawing.Point(345, 85);
            this.txtA.Name = "txtA";
            this.txtA.Size = new System.Drawing.Size(50, 19);
            this.txtA.TabIndex = 127;
            // 
            // lblA
            // 
            this.lblA.Location = new System.Drawing.Point(320, 85);
            this.lblA.Name = "lblA";
            this.lblA.Size = new System.Drawing.Size(25, 20);
            this.lblA.TabIndex = 128;
            this.lblA.Text = "A:";
            this.lblA.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboBaseY
            // 
            this.cboBaseY.FormattingEnabled = true;
            this.cboBaseY.Items.AddRange(new object[] {
            "壁下端"});
            this.cboBaseY.Location = new System.Drawing.Point(380, 110);
            this.cboBaseY.Name = "cboBaseY";
            this.cboBaseY.Size = new System.Drawing.Size(70, 20);
            this.cboBaseY.TabIndex = 130;
            // 
            // lblBaseY
            // 
            this.lblBaseY.Location = new System.Drawing.Point(320, 110);
            this.lblBaseY.Name = "lblBaseY";
            this.lblBaseY.Size = new System.Drawing.Size(60, 20);
            this.lblBaseY.TabIndex = 129;
            this.lblBaseY.Text = "高さ基点:";
            this.lblBaseY.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblW
            // 
            this.lblW.Location = new System.Drawing.Point(405, 85);
            this.lblW.Name = "lblW";
            this.lblW.Size = new System.Drawing.Size(25, 20);
            this.lblW.TabIndex = 132;
            this.lblW.Text = "W:";
            this.lblW.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtW
            // 
            this.txtW.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtW.Location = new System.Drawing.Point(430, 85);
            this.txtW.Name = "txtW";
            this.txtW.Size = new System.Drawing.Size(50, 19);
            this.txtW.TabIndex = 131;
            // 
            // lblH
            // 
            this.lblH.Location = new System.Drawing.Point(405, 135);
            this.lblH.Name = "lblH";
            this.lblH.Size = new System.Drawing.Size(25, 20);
            this.lblH.TabIndex = 136;
            this.lblH.Text = "H:";
            this.lblH.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtH
            // 
            this.txtH.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtH.Location = new System.Drawing.Point(430, 135);
            this.txtH.Name = "txtH";
            this.txtH.Size = new System.Drawing.Size(50, 19);
            this.txtH.TabIndex = 135;
            // 
            // lblT
            // 
            this.lblT.Location = new System.Drawing.Point(320, 135);
            this.lblT.Name = "lblT";
            this.lblT.Size = new System.Drawing.Size(25, 20);
            this.lblT.TabIndex = 134;
            this.lblT.Text = "T:";
            this.lblT.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtT
            // 
            this.txtT.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtT.Location = new System.Drawing.Point(345, 135);
            this.txtT.Name = "txtT";
            this.txtT.Size = new System.Drawing.Size(50, 19);
            this.txtT.TabIndex = 133;
            // 
            // sts
            // 
            this.sts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sl});
            this.sts.Location = new System.Drawing.Point(0, 319);
            this.sts.Name = "sts";
            this.sts.Size = new System.Drawing.Size(484, 22);
            this.sts.SizingGrip = false;
            this.sts.TabIndex = 137;
            this.sts.Text = "statusStrip1";
            // 
            // sl
            // 
            this.sl.Name = "sl";
            this.sl.Size = new System.Drawing.Size(0, 17);
            // 
            // err
            // 
            this.err.ContainerControl = this;
            // 
            // grpReinforce
            // 
            this.grpReinforce.Controls.Add(this.cboStrength);
            this.grpReinforce.Controls.Add(this.lblStrength);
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
            this.grpReinforce.Size = new System.Drawing.Size(160, 125);
            this.grpReinforce.TabIndex = 138;
            this.grpReinforce.TabStop = false;
            this.grpReinforce.Text = "補強筋(本数,径,長さ)";
            // 
            // cboStrength
            // 
            this.cboStrength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStrength.FormattingEnabled = true;
            this.cboStrength.Items.AddRange(new object[] {
            "SD295",
            "SD295A",
            "SD295B",
            "SD345"});
            this.cboStrength.Location = new System.Drawing.Point(80, 95);
            this.cboStrength.Name = "cboStrength";
            this.cboStrength.Size = new System.Drawing.Size(75, 20);
            this.cboStrength.TabIndex = 148;
            // 
            // lblStrength
            // 
            this.lblStrength.Location = new System.Drawing.Point(5, 95);
            this.lblStrength.Name = "lblStrength";
            this.lblStrength.Size = new System.Drawing.Size(75, 20);
            this.lblStrength.TabIndex = 147;
            this.lblStrength.Text = "鋼種(共通):";
            this.lblStrength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
            // lnkLegend
            // 
            this.lnkLegend.AutoSize = true;
            this.lnkLegend.Location = new System.Drawing.Point(325, 295);
            this.lnkLegend.Name = "lnkLegend";
            this.lnkLegend.Size = new System.Drawing.Size(53, 12);
            this.lnkLegend.TabIndex = 139;
            this.lnkLegend.TabStop = true;
            this.lnkLegend.Text = "開口凡例";
            // 
            // btnUpdate
            // 
            this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnUpdate.Location = new System.Drawing.Point(405, 290);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(70, 25);
            this.btnUpdate.TabIndex = 140;
            this.btnUpdate.Text = "更新";
            // 
            // cboShape
            // 
            this.cboShape.FormattingEnabled = true;
            this.cboShape.Items.AddRange(new object[] {
            "矩形"});
            this.cboShape.Location = new System.Drawing.Point(380, 35);
            this.cboShape.Name = "cboShape";
            this.cboShape.Size = new System.Drawing.Size(70, 20);
            this.cboShape.TabIndex = 141;
            // 
            // lblShape
            // 
            this.lblShape.Location = new System.Drawing.Point(320, 35);
            this.lblShape.Name = "lblShape";
            this.lblShape.Size = new System.Drawing.Size(60, 20);
            this.lblShape.TabIndex = 142;
            this.lblShape.Text = "開口形状:";
            this.lblShape.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // frmWallOpen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 341);
            this.Controls.Add(this.lblShape);
            this.Controls.Add(this.cboShape);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.lnkLegend);
            this.Controls.Add(this.grpReinforce);
            this.Controls.Add(this.sts);
            this.Controls.Add(this.lblH);
            this.Controls.Add(this.txtH);
            this.Controls.Add(this.lblT);
            this.Controls.Add(this.txtT);
            this.Controls.Add(this.lblW);
            this.Controls.Add(this.txtW);
            this.Controls.Add(this.cboBaseY);
            this.Controls.Add(this.lblBaseY);
            this.Controls.Add(this.lblA);
            this.Controls.Add(this.txtA);
            this.Controls.Add(this.cboBaseX);
            this.Controls.Add(this.lblBaseX);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.dp);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWallOpen";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.frmWallOpen_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dp)).EndInit();
            this.sts.ResumeLayout(false);
            this.sts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.err)).EndInit();
            this.grpReinforce.ResumeLayout(false);
            this.grpReinforce.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDiagonal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHorizontal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVertical)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion
    }
}
