/*
 * Edits one beam cross-section: the covers, the bar sizes and grades, and for each of the start,
 * centre and end sections the width, depth, haunch, main-bar layer counts and stirrup, web and
 * spacing bar counts and pitches. The constructor builds the three main-bar tables and the combo
 * lists. Setting Code picks the floor and code and loads that section. Load fills defaults when no
 * beam is held, shows all three sections and only then attaches the change handlers. Each change
 * handler is muted while m_AvoidChangeEvent is true, checks its input, sets m_Changed, enables
 * btnUpdate and redraws the affected section. The section-kind combo decides which of the centre
 * and end groups are active and seeds them from the start values.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using C1.Win.C1FlexGrid;
using SYRALIO;

namespace RCD
{
    public partial class frmSecBeam : System.Windows.Forms.Form
	{
        /// <summary>
        /// Cover inputs in mm. Load writes them from Rcd.CoverDefaultBeam in the order top, right,
        /// bottom, left, and CommonData_Changed ignores edits that are not numeric or are under 10.
        /// </summary>
        private System.Windows.Forms.TextBox txtKb;
        private System.Windows.Forms.TextBox txtKr;
        private System.Windows.Forms.TextBox txtKt;
        private System.Windows.Forms.TextBox txtKl;
        private System.Windows.Forms.Label lblCover;
        private System.Windows.Forms.ComboBox cboFc;
        private System.Windows.Forms.Label lblFc;
        private System.Windows.Forms.TextBox txtCode;
        private System.Windows.Forms.Label lblCode;
        private System.Windows.Forms.ErrorProvider err;
        /// <summary>
        /// The status strip's label sl shows the hint chosen by control name in Control_MouseEnter,
        /// and Control_MouseLeave clears it.
        /// </summary>
        private System.Windows.Forms.StatusStrip sts;
        private System.Windows.Forms.ToolStripStatusLabel sl;
        /// <summary>
        /// The start group is titled "始端" for the two- and three-section kinds and "全断面" when one
        /// section stands for the whole beam.
        /// </summary>
        private System.Windows.Forms.GroupBox grpStart;
        private System.Windows.Forms.TabControl tabStart;
        private System.Windows.Forms.TabPage tabSMain;
        private System.Windows.Forms.TabPage tabSStirrup;
        private System.Windows.Forms.TabPage tabSWeb;
        private System.Windows.Forms.TabPage tabSSpacing;
        /// <summary>
        /// Drawing panel and grid for the start section. The grid shows m_StartTable, whose rows
        /// hold the top and bottom main-bar counts.
        /// </summary>
        private SYRALIO.DrawingPanel dpStart;
        private SYRALIO.C1FlexGridEx fgStart;
        private System.Windows.Forms.Label lblSNofWeb;
        private System.Windows.Forms.TextBox txtSSpacingPitch;
        private System.Windows.Forms.Label lblSSpacingPitch;
        private System.Windows.Forms.Label lblSNofSpacing;
        private System.Windows.Forms.GroupBox grpWeb;
        private System.Windows.Forms.ComboBox cboWebBar;
        private System.Windows.Forms.Label lblWebBar;
        private System.Windows.Forms.ComboBox cboWebStrength;
        private System.Windows.Forms.Label lblWebStrength;
        private System.Windows.Forms.GroupBox grpSpacing;
        private System.Windows.Forms.ComboBox cboSpacingShape;
        private System.Windows.Forms.Label lblSpacingShape;
        private System.Windows.Forms.ComboBox cboSpacingBar;
        private System.Windows.Forms.Label lblSpacingBar;
        private System.Windows.Forms.ComboBox cboSpacingStrength;
        private System.Windows.Forms.Label lblSpacingStrength;
        private System.Windows.Forms.ComboBox cboCoreShape;
        private System.Windows.Forms.Label lblCoreShape;
        private System.Windows.Forms.GroupBox grpStirrup;
        private System.Windows.Forms.ComboBox cboStirrupShape;
        private System.Windows.Forms.Label lblStirrupShape;
        private System.Windows.Forms.ComboBox cboStirrupBar;
        private System.Windows.Forms.Label lblStirrupBar;
        private System.Windows.Forms.ComboBox cboStirrupStrength;
        private System.Windows.Forms.Label lblStirrupStrength;
        private System.Windows.Forms.GroupBox grpMain;
        private System.Windows.Forms.ComboBox cboMainBar;
        private System.Windows.Forms.Label lblMainBar;
        private System.Windows.Forms.ComboBox cboMainStrength;
        private System.Windows.Forms.Label lblMainStrength;
        /// <summary>
        /// The end group is enabled only when the section-kind text contains "２種" or "３種".
        /// </summary>
        private System.Windows.Forms.GroupBox grpEnd;
        private SYRALIO.DrawingPanel dpEnd;
        private System.Windows.Forms.TabControl tabEnd;
        private System.Windows.Forms.TabPage tabEMain;
        private SYRALIO.C1FlexGridEx fgEnd;
        private System.Windows.Forms.TabPage tabEStirrup;
        private System.Windows.Forms.TextBox txtEStirrupPitch;
        private System.Windows.Forms.Label lblEStirrupPitch;
        private System.Windows.Forms.Label lblENofStirrup;
        private System.Windows.Forms.TabPage tabEWeb;
        private System.Windows.Forms.Label lblENofWeb;
        private System.Windows.Forms.TabPage tabESpacing;
        private System.Windows.Forms.TextBox txtESpacingPitch;
        private System.Windows.Forms.Label lblESpacingPitch;
        private System.Windows.Forms.Label lblENofSpacing;
        /// <summary>
        /// The centre group is enabled only when the section-kind text contains "３種".
        /// </summary>
        private System.Windows.Forms.GroupBox grpCenter;
        private SYRALIO.DrawingPanel dpCenter;
        private System.Windows.Forms.TabControl tabCenter;
        private System.Windows.Forms.TabPage tabCMain;
        private SYRALIO.C1FlexGridEx fgCenter;
        private System.Windows.Forms.TabPage tabCStirrup;
        private System.Windows.Forms.TextBox txtCStirrupPitch;
        private System.Windows.Forms.Label lblCStirrupPitch;
        private System.Windows.Forms.Label lblCNofStirrup;
        private System.Windows.Forms.TabPage tabCWeb;
        private System.Windows.Forms.Label lblCNofWeb;
        private System.Windows.Forms.TabPage tabCSpacing;
        private System.Windows.Forms.TextBox txtCSpacingPitch;
        private System.Windows.Forms.Label lblCSpacingPitch;
        private System.Windows.Forms.Label lblCNofSpacing;
        /// <summary>
        /// Enabled by every change the handlers accept, together with m_Changed.
        /// </summary>
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.ComboBox cboFloor;
        private System.Windows.Forms.Label lblFloor;
        private System.Windows.Forms.TextBox txtSStirrupPitch;
        private System.Windows.Forms.Label lblStirrupPitch;
        private System.Windows.Forms.Label lblSNofStirrup;
        /// <summary>
        /// Its text picks the section kind. CommonData_Changed searches that text to decide group
        /// enabling, seeding and which sections are redrawn.
        /// </summary>
        private System.Windows.Forms.ComboBox cboSection;
        private System.Windows.Forms.Label lblSection;
        private System.Windows.Forms.TextBox txtED;
        private System.Windows.Forms.Label lblESizeX;
        private System.Windows.Forms.TextBox txtEB;
        private System.Windows.Forms.Label lblESize;
        private System.Windows.Forms.TextBox txtCD;
        private System.Windows.Forms.Label lblCSizeX;
        private System.Windows.Forms.TextBox txtCB;
        private System.Windows.Forms.Label lblCSize;
        private System.Windows.Forms.TextBox txtSD;
        private System.Windows.Forms.Label lblSSizeX;
        private System.Windows.Forms.TextBox txtSB;
        private System.Windows.Forms.Label lblSSize;
        /// <summary>
        /// Haunch lengths exist only for the start and end sections. HaunchStart and HaunchEnd
        /// write these boxes directly.
        /// </summary>
        private System.Windows.Forms.TextBox txtEHaunch;
        private System.Windows.Forms.Label lblEHaunch;
        private System.Windows.Forms.TextBox txtSHaunch;
        private System.Windows.Forms.Label lblSHaunch;
        /// <summary>
        /// Per-section counts. When the two- or three-section kind is chosen, a value of 0 counts
        /// as unset and is replaced by the matching start value.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudENofStirrup;
        private System.Windows.Forms.NumericUpDown nudENofWeb;
        private System.Windows.Forms.NumericUpDown nudENofSpacing;
        private System.Windows.Forms.NumericUpDown nudCNofStirrup;
        private System.Windows.Forms.NumericUpDown nudCNofWeb;
        private System.Windows.Forms.NumericUpDown nudCNofSpacing;
        private System.Windows.Forms.NumericUpDown nudSNofStirrup;
        private System.Windows.Forms.NumericUpDown nudSNofWeb;
        private System.Windows.Forms.NumericUpDown nudSNofSpacing;
        /// <summary>
        /// Clear distance in mm between main-bar layers when there is a 2nd or 3rd layer. Load sets
        /// it to "0" for a new beam.
        /// </summary>
        private System.Windows.Forms.Label lblInterval;
        private System.Windows.Forms.TextBox txtInterval;
        private System.Windows.Forms.CheckBox chkIsFoundation;
        private System.Windows.Forms.ComboBox cboKind;
        private System.Windows.Forms.Label lblKind;
        private System.Windows.Forms.CheckBox chkIsCanti;

        /// <summary>
        /// The project object passed in by the caller. The static members Rcd.CoverDefaultBeam and
        /// Rcd.GetDefaultBarStrength are used separately from this instance.
        /// </summary>
        private Rcd m_Rcd = null;
        private SYRALIO.DrawingPanel m_Dp = null;
        private frmElevation m_FormElevation = null;
        private frmSectionList m_FormSectionList = null;
        /// <summary>
        /// When this is still null at Load, the form starts from defaults instead of beam data.
        /// </summary>
        private SecBeam m_Beam = null;
        private int m_Id = 0;
        /// <summary>
        /// Floor and code of the section being edited. The floor changes only when Code is given in
        /// "floor|code" form.
        /// </summary>
        private string m_Floor = string.Empty;
        private string m_Code = string.Empty;
        /// <summary>
        /// One table per section, each with a "TopBottom" column and layer counts N1 to N3. Load
        /// gives each a "上端" row and a "下端" row, and the grid handlers test GetChanges on them to
        /// tell real edits from cell moves.
        /// </summary>
        private DataTable m_StartTable = null;
        private DataTable m_CenterTable = null;
        private DataTable m_EndTable = null;
        /// <summary>
        /// Set by every accepted edit in the four change handlers.
        /// </summary>
        private bool m_Changed = false;
        /// <summary>
        /// While true, all four change handlers return at once. CommonData_Changed sets it while it
        /// rewrites fields for a new section kind, so those writes do not re-enter the handlers.
        /// </summary>
        private bool m_AvoidChangeEvent = false;
        /// <summary>
        /// The drawing panel that key zoom and pan act on. While it is null, ProcessCmdKey does
        /// nothing but pass the key on.
        /// </summary>
        private SYRALIO.DrawingPanel m_SelectedDp = null;
        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The rcd object and drawing panel are kept for later use. The tables and combo lists are
		/// built before Load fills them.
		/// </summary>
		public frmSecBeam(Rcd rcd, SYRALIO.DrawingPanel dp)
		{
			//Windows フォーム デザイナでは、この呼び出しが必要です。
			InitializeComponent();
			
            // Both arguments are stored as given, with no null check here.
            m_Rcd = rcd;
			m_Dp = dp;
            // Load adds rows to all three tables, so they must exist before the form is shown.
            CreateTable();
            SetComboList();
		}

        # region "パブリック プロパティ"
        /// <summary>
        /// Write-only, so the form can hold the elevation form but never hands it back out.
        /// </summary>
        public frmElevation FormElevation
        {
            set { m_FormElevation = value; }
        }
        /// <summary>
        /// Write-only like FormElevation.
        /// </summary>
        public frmSectionList FormSectionList
        {
            set {  m_FormSectionList = value;  }
        }
        #endregion
        #region "構造データ プロパティ"
        public int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }
        /// <summary>
        /// Write-only. Each assignment reloads the section, so assigning the same code twice loads
        /// it twice.
        /// </summary>
        public string Code
        {
            set
            {
                // A "floor|code" value sets both floor and code. Any other value only replaces the
                // code and keeps the previous floor, so a code containing more than one '|' is
                // taken up to its first '|' only.
                string[] code = value.Split('|');
                // Example: "2F|G1" splits into two parts, giving floor "2F" and code "G1". "G3"
                // gives one part, so only the code becomes "G3".
                if (code.Length == 2)
                {
                    m_Floor = code[0];
                    m_Code = code[1];
                }
                else
                {
                    m_Code = code[0];
                }
                // The text box shows only the code part, never the floor.
                txtCode.Text = m_Code;
                // Setting Code loads the section at once, so m_Floor must already be right when
                // this runs.
                LoadSection(m_Floor, m_Code);
            }
        }
        /// <summary>
        /// Writes only the start haunch text box, using the default float-to-text format, so 150F
        /// shows as "150".
        /// </summary>
        public float HaunchStart
        {
            set { txtSHaunch.Text = value.ToString(); }
        }
        /// <summary>
        /// Same as HaunchStart, for the end haunch box.
        /// </summary>
        public float HaunchEnd
        {
            set { txtEHaunch.Text = value.ToString(); }
        }
        #endregion

        //frmSecBeam_Load				受け取った梁断面の構造データを挿入する。
		private void frmSecBeam_Load(System.Object sender, System.EventArgs e)
		{
            try
            {
                // Title prefix for a beam section. It is set again on each Load.
                this.Text = "梁断面:";
                // With no beam loaded, the form is filled with default covers, a zero bar interval
                // and a single section kind. Each of the three tables gets a top row and a bottom
                // row with all layer counts at 0.
                if (m_Beam == null)
                {
                    // Index 0 is top, 1 right, 2 bottom and 3 left, matching the hints for txtKt,
                    // txtKr, txtKb and txtKl.
                    float[] cover = Rcd.CoverDefaultBeam;
                    txtKt.Text = cover[0].ToString();
                    txtKr.Text = cover[1].ToString();
                    txtKb.Text = cover[2].ToString();
                    txtKl.Text = cover[3].ToString();
                    txtInterval.Text = "0";
                    // This default text contains neither "２種" nor "３種", so the call below takes
                    // the branch that disables the centre and end groups and resets them.
                    cboSection.Text = "同一形状＋同一配筋";
                    // The "上端" row is added before the "下端" row in each table, which fixes the row
                    // order the grids show.
                    DataRow dr;
                    dr = m_StartTable.NewRow();
                    dr["TopBottom"] = "上端";
                    dr["N1"] = 0;
                    dr["N2"] = 0;
                    dr["N3"] = 0;
                    m_StartTable.Rows.Add(dr);
                    dr = m_StartTable.NewRow();
                    dr["TopBottom"] = "下端";
                    dr["N1"] = 0;
                    dr["N2"] = 0;
                    dr["N3"] = 0;
                    m_StartTable.Rows.Add(dr);
                    dr = m_CenterTable.NewRow();
                    dr["TopBottom"] = "上端";
                    dr["N1"] = 0;
                    dr["N2"] = 0;
                    dr["N3"] = 0;
                    m_CenterTable.Rows.Add(dr);
                    dr = m_CenterTable.NewRow();
                    dr["TopBottom"] = "下端";
                    dr["N1"] = 0;
                    dr["N2"] = 0;
                    dr["N3"] = 0;
                    m_CenterTable.Rows.Add(dr);
                    dr = m_EndTable.NewRow();
                    dr["TopBottom"] = "上端";
                    dr["N1"] = 0;
                    dr["N2"] = 0;
                    dr["N3"] = 0;
                    m_EndTable.Rows.Add(dr);
                    dr = m_EndTable.NewRow();
                    dr["TopBottom"] = "下端";
                    dr["N1"] = 0;
                    dr["N2"] = 0;
                    dr["N3"] = 0;
                    m_EndTable.Rows.Add(dr);
                    // Called directly so the group enabling and initial drawings match the default
                    // section kind. Handlers are not yet attached at this point.
                    CommonData_Changed(cboSection, EventArgs.Empty);
                }
                // All three sections are shown whatever the section kind, including the disabled
                // ones.
                ShowStart();
                ShowCenter();
                ShowEnd();
            }
            catch (Exception ex)
            {
                // A failure here shows only a warning. The form stays open with whatever was
                // filled in before the error.
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Handlers are attached in finally, after all defaults are written. This keeps the
                // initial values from firing change events, and it still happens if loading
                // throws.
                AddHandler();
            }
		}

        // 図面操作
        protected override bool ProcessCmdKey(ref Message msg, System.Windows.Forms.Keys keyData)
        {
            // Key handling for the drawing only happens once a drawing panel has been picked into
            // m_SelectedDp. Until then, keys pass straight through.
            if (m_SelectedDp != null)
            {
                // The panel is copied once so every branch below acts on the same panel.
                SYRALIO.DrawingPanel dp = m_SelectedDp;
                // The zoom centre is the mouse position converted to panel coordinates, so zooming
                // keeps the point under the cursor fixed, not the panel centre.
                Point p = dp.PointToClient(new Point(Cursor.Position.X, Cursor.Position.Y));
                // Masking with Keys.KeyCode removes Shift, Ctrl and Alt, so Ctrl+PageUp zooms the
                // same as PageUp.
                switch (keyData & Keys.KeyCode)
                {
                    case Keys.Home:
                        // Home passes a factor of 1.0, PageUp 1.2 and PageDown 0.8. Two PageUp
                        // presses give 1.2 × 1.2 = 1.44 if the panel applies the factors
                        // cumulatively.
                        dp.Zoom(p, 1.0F);
                        break;
                    case Keys.PageUp:
                        dp.Zoom(p, 1.2F);
                        break;
                    case Keys.PageDown:
                        dp.Zoom(p, 0.8F);
                        break;
                    // Left and Right shift by 50 units in x.
                    case Keys.Left:
                        dp.Shift(-50, 0);
                        break;
                    case Keys.Right:
                        dp.Shift(50, 0);
                        break;
                    case Keys.Up:
                        // Up shifts by +50 in y and Down by -50, the reverse of screen
                        // coordinates. The panel's y axis is treated as pointing upward.
                        dp.Shift(0, 50);
                        break;
                    case Keys.Down:
                        dp.Shift(0, -50);
                        break;
                }
            }
            // Every key is still forwarded to the base command-key handling, so zoom and pan never
            // consume a key. Arrows and paging keep their normal dialog behaviour on top of the
            // drawing move.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Shows a status-bar hint for the control under the mouse, matched by control name.
        /// Renaming a control silently drops its hint.
        /// </summary>
        private void Control_MouseEnter(object sender, EventArgs e)
        {
            // The cast assumes the handler is attached only to controls. A hint is picked purely
            // by the control's Name.
            Control control = (Control)sender;
            switch (control.Name)
            {
                case "cboFloor":
                    sl.Text = "階を選択します。";
                    break;
                case "txtCode":
                    sl.Text = "符号を入力します。";
                    break;
                case "cboKind":
                    sl.Text = "梁種別を選択します。";
                    break;
                case "cboFc":
                    sl.Text = "FCを選択します。";
                    break;
                case "txtKt":
                    sl.Text = "上面かぶり(mm)を入力します。";
                    break;
                case "txtKr":
                    sl.Text = "右面かぶり(mm)を入力します。";
                    break;
                case "txtKb":
                    sl.Text = "下面かぶり(mm)を入力します。";
                    break;
                case "txtKl":
                    sl.Text = "左面かぶり(mm)を入力します。";
                    break;
                case "cboSection":
                    sl.Text = "断面区分を選択します。";
                    break;
                case "chkIsCanti":
                    sl.Text = "片持ちの場合、ﾁｪｯｸします。";
                    break;
                case "chkIsFoundation":
                    sl.Text = "地中梁の場合、ﾁｪｯｸします。";
                    break;
                case "cboMainBar":
                    sl.Text = "主筋径を選択します。";
                    break;
                case "cboMainStrength":
                    sl.Text = "主筋鋼種を選択します。";
                    break;
                case "txtInterval":
                    sl.Text = "主筋が2・3段筋の場合のあき(mm)を入力します。";
                    break;
                case "cboStirrupBar":
                    sl.Text = "あばら筋径を選択します。";
                    break;
                case "cboStirrupStrength":
                    sl.Text = "あばら筋鋼種を選択します。";
                    break;
                case "cboStirrupShape":
                    sl.Text = "あばら筋形状を選択します。";
                    break;
                case "cboCoreShape":
                    sl.Text = "中子筋形状を選択します。";
                    break;
                case "cboWebBar":
                    sl.Text = "腹筋径を選択します。";
                    break;
                case "cboWebStrength":
                    sl.Text = "腹筋鋼種を選択します。";
                    break;
                case "cboSpacingBar":
                    sl.Text = "巾止筋径を選択します。";
                    break;
                case "cboSpacingStrength":
                    sl.Text = "巾止筋鋼種を選択します。";
                    break;
                case "cboSpacingShape":
                    sl.Text = "巾止筋形状を選択します。";
                    break;
                // The start, centre and end boxes of the same kind share one hint.
                case "txtSB":
                case "txtCB":
                case "txtEB":
                    sl.Text = "梁巾(mm)を入力します。";
                    break;
                case "txtSD":
                case "txtCD":
                case "txtED":
                    sl.Text = "梁せい(mm)を入力します。";
                    break;
                case "txtSHaunch":
                case "txtEHaunch":
                    sl.Text = "ﾊﾝﾁ長さ(mm)を入力します。";
                    break;
                case "nudSNofStirrup":
                case "nudCNofStirrup":
                case "nudENofStirrup":
                    sl.Text = "あばら筋本数(中子筋本数を含む)を入力します。";
                    break;
                case "txtSStirrupPitch":
                case "txtCStirrupPitch":
                case "txtEStirrupPitch":
                    sl.Text = "あばら筋ﾋﾟｯﾁ(mm)を入力します。";
                    break;
                case "nudSNofWeb":
                case "nudCNofWeb":
                case "nudENofWeb":
                    sl.Text = "片側腹筋本数を入力します。";
                    break;
                case "nudSNofSpacing":
                case "nudCNofSpacing":
                case "nudENofSpacing":
                    sl.Text = "巾止筋本数を入力します。";
                    break;
                case "txtSSpacingPitch":
                case "txtCSpacingPitch":
                case "txtESpacingPitch":
                    sl.Text = "巾止筋ﾋﾟｯﾁ(mm)を入力します。";
                    break;
                case "btnUpdate":
                    sl.Text = "ﾃﾞｰﾀを更新します。";
                    break;
                // Controls without a hint clear the label so an older hint does not stay visible.
                default:
                    sl.Text = string.Empty;
                    break;
            }
        }
        private void Control_MouseLeave(object sender, EventArgs e)
        {
            // Leaving any control clears the hint, even when the mouse moves straight onto another
            // hinted control, whose MouseEnter then sets it again.
            sl.Text = string.Empty;
        }

        //tab_SelectedIndexChanged 選択されたタブに応じて図面のレイヤ表示を切り替える。
        private void tab_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            // Only the tab control's Name is used. The selected page index does not affect the
            // result.
            TabControl tab = (TabControl)sender;
            // A tab control other than centre or end is treated as the start section.
            string area = "始端";
            if (tab.Name == "tabCenter") area = "中央";
            else if (tab.Name == "tabEnd") area = "終端";
            // The area strings "始端", "中央" and "終端" are the same keys DrawSection and the main-bar
            // accessors use.
            SetLayerStatus(area);
		}

        //CommonData_Changed    梁断面データの共通項目が変更されたらフラグを立てる。
        private void CommonData_Changed(object sender, EventArgs e)
		{
            // When Load calls this directly, m_AvoidChangeEvent is still false, so the
            // section-kind branch runs in full.
            try
            {
                //入力制限を解除していない場合は何もしない
                if (m_AvoidChangeEvent) return;

                //入力ﾁｪｯｸ
                if (sender is TextBox)
                {
                    TextBox tb = (TextBox)sender;
                    // Only the four cover boxes are checked. Other text boxes pass on to set the
                    // flag and redraw.
                    if (tb == txtKt || tb == txtKr || tb == txtKb || tb == txtKl)
                    {
                        // Cover edits that are not numeric or are under 10 are ignored. Nothing is
                        // flagged or redrawn, and no error is shown.
                        if (!Information.IsNumeric(tb.Text)) return;
                        // IsNumeric has already accepted the text, so the conversion is expected
                        // to succeed.
                        float cover = Convert.ToSingle(tb.Text);
                        if (cover < 10) return;
                    }
                }
                //梁配置情報の変更の場合には入力制限をする。
                if (sender is ComboBox)
                {
                    // The section-kind branch runs before the bar-size checks. cboSection matches
                    // none of them, so only one of the two blocks does work for a given sender.
                    ComboBox cbo = (ComboBox)sender;
                    // Every field write in this block happens with the flag raised, so the Start,
                    // Center and End handlers that the writes might trigger return at once.
                    if (cbo == cboSection)
                    {
                        //入力情報制限
                        m_AvoidChangeEvent = true;
                        // The section kind is found by searching the combo text for "２種" or "３種".
                        // Renaming the list entries changes which branch runs, and the same search
                        // is repeated for the redraws at the end of this method.
                        if (cbo.Text.IndexOf("２種") != -1)
                        {
                            //終端のみ
                            grpCenter.Enabled = false;
                            // With two sections the end takes the second group and the centre
                            // group stays disabled, keeping the "終端" title.
                            grpEnd.Enabled = true;
                            grpStart.Text = "始端";
                            grpEnd.Text = "終端";
                            // End fields are only filled from the start section where they are
                            // blank or zero. Switching kinds therefore never overwrites values the
                            // user has already entered.
                            if (!Information.IsNumeric(txtEB.Text)) txtEB.Text = txtSB.Text;
                            if (!Information.IsNumeric(txtED.Text)) txtED.Text = txtSD.Text;
                            if (!Information.IsNumeric(txtEHaunch.Text)) txtEHaunch.Text = txtSHaunch.Text;
                            // Main bar counts are copied per face ("上端" and "下端") and per layer 1
                            // to 3. A layer counts as unset only when its value is 0.
                            if (GetNofMainBar("終端", "上端", 1) == 0) SetNofMainBar("終端", "上端", 1, GetNofMainBar("始端", "上端", 1));
                            if (GetNofMainBar("終端", "上端", 2) == 0) SetNofMainBar("終端", "上端", 2, GetNofMainBar("始端", "上端", 2));
                            if (GetNofMainBar("終端", "上端", 3) == 0) SetNofMainBar("終端", "上端", 3, GetNofMainBar("始端", "上端", 3));
                            if (GetNofMainBar("終端", "下端", 1) == 0) SetNofMainBar("終端", "下端", 1, GetNofMainBar("始端", "下端", 1));
                            if (GetNofMainBar("終端", "下端", 2) == 0) SetNofMainBar("終端", "下端", 2, GetNofMainBar("始端", "下端", 2));
                            if (GetNofMainBar("終端", "下端", 3) == 0) SetNofMainBar("終端", "下端", 3, GetNofMainBar("始端", "下端", 3));
                            // A stirrup count counts as unset only at 0, while pitch boxes count
                            // as unset when their text is not numeric.
                            if (nudENofStirrup.Value == 0) nudENofStirrup.Value = nudSNofStirrup.Value;
                            if (!Information.IsNumeric(txtEStirrupPitch.Text)) txtEStirrupPitch.Text = txtSStirrupPitch.Text;
                            if (nudENofWeb.Value == 0) nudENofWeb.Value = nudSNofWeb.Value;
                            if (nudENofSpacing.Value == 0) nudENofSpacing.Value = nudSNofSpacing.Value;
                            if (!Information.IsNumeric(txtESpacingPitch.Text)) txtESpacingPitch.Text = txtSSpacingPitch.Text;
                            // In this kind the centre is not used, so its data is reset while the
                            // end stays editable.
                            Initialize("中央");
                        }
                        else if (cbo.Text.IndexOf("３種") != -1)
                        {
                            //両方
                            grpCenter.Enabled = true;
                            grpEnd.Enabled = true;
                            grpStart.Text = "始端";
                            grpCenter.Text = "中央";
                            grpEnd.Text = "終端";
                            // Centre width and depth are seeded only when they are not numeric, in
                            // the same way as the end section.
                            if (!Information.IsNumeric(txtCB.Text)) txtCB.Text = txtSB.Text;
                            if (!Information.IsNumeric(txtCD.Text)) txtCD.Text = txtSD.Text;
                            // In this kind both centre and end are seeded from the start section.
                            // The centre has no haunch field, so only its width and depth are
                            // copied.
                            if (GetNofMainBar("中央", "上端", 1) == 0) SetNofMainBar("中央", "上端", 1, GetNofMainBar("始端", "上端", 1));
                            if (GetNofMainBar("中央", "上端", 2) == 0) SetNofMainBar("中央", "上端", 2, GetNofMainBar("始端", "上端", 2));
                            if (GetNofMainBar("中央", "上端", 3) == 0) SetNofMainBar("中央", "上端", 3, GetNofMainBar("始端", "上端", 3));
                            if (GetNofMainBar("中央", "下端", 1) == 0) SetNofMainBar("中央", "下端", 1, GetNofMainBar("始端", "下端", 1));
                            if (GetNofMainBar("中央", "下端", 2) == 0) SetNofMainBar("中央", "下端", 2, GetNofMainBar("始端", "下端", 2));
                            if (GetNofMainBar("中央", "下端", 3) == 0) SetNofMainBar("中央", "下端", 3, GetNofMainBar("始端", "下端", 3));
                            // The centre stirrup, web and spacing counts are seeded from the start
                            // ones under the same zero test used for the end.
                            if (nudCNofStirrup.Value == 0) nudCNofStirrup.Value = nudSNofStirrup.Value;
                            if (!Information.IsNumeric(txtCStirrupPitch.Text)) txtCStirrupPitch.Text = txtSStirrupPitch.Text;
                            if (nudCNofWeb.Value == 0) nudCNofWeb.Value = nudSNofWeb.Value;
                            if (nudCNofSpacing.Value == 0) nudCNofSpacing.Value = nudSNofSpacing.Value;
                            if (!Information.IsNumeric(txtCSpacingPitch.Text)) txtCSpacingPitch.Text = txtSSpacingPitch.Text;
                            // The end seeding here repeats the two-section branch, so going from
                            // the two- to the three-section kind leaves end values the user
                            // entered alone.
                            if (!Information.IsNumeric(txtEB.Text)) txtEB.Text = txtSB.Text;
                            if (!Information.IsNumeric(txtED.Text)) txtED.Text = txtSD.Text;
                            if (!Information.IsNumeric(txtEHaunch.Text)) txtEHaunch.Text = txtSHaunch.Text;
                            if (GetNofMainBar("終端", "上端", 1) == 0) SetNofMainBar("終端", "上端", 1, GetNofMainBar("始端", "上端", 1));
                            if (GetNofMainBar("終端", "上端", 2) == 0) SetNofMainBar("終端", "上端", 2, GetNofMainBar("始端", "上端", 2));
                            if (GetNofMainBar("終端", "上端", 3) == 0) SetNofMainBar("終端", "上端", 3, GetNofMainBar("始端", "上端", 3));
                            if (GetNofMainBar("終端", "下端", 1) == 0) SetNofMainBar("終端", "下端", 1, GetNofMainBar("始端", "下端", 1));
                            if (GetNofMainBar("終端", "下端", 2) == 0) SetNofMainBar("終端", "下端", 2, GetNofMainBar("始端", "下端", 2));
                            if (GetNofMainBar("終端", "下端", 3) == 0) SetNofMainBar("終端", "下端", 3, GetNofMainBar("始端", "下端", 3));
                            if (nudENofStirrup.Value == 0) nudENofStirrup.Value = nudSNofStirrup.Value;
                            if (!Information.IsNumeric(txtEStirrupPitch.Text)) txtEStirrupPitch.Text = txtSStirrupPitch.Text;
                            if (nudENofWeb.Value == 0) nudENofWeb.Value = nudSNofWeb.Value;
                            if (nudENofSpacing.Value == 0) nudENofSpacing.Value = nudSNofSpacing.Value;
                            if (!Information.IsNumeric(txtESpacingPitch.Text)) txtESpacingPitch.Text = txtSSpacingPitch.Text;
                        }
                        else
                        {
                            //両方削除
                            grpCenter.Enabled = false;
                            grpEnd.Enabled = false;
                            // With a single kind, the start group holds the whole section, and
                            // both other sections are reset.
                            grpStart.Text = "全断面";
                            Initialize("中央");
                            Initialize("終端");
                        }
                        // The flag is lowered only after all seeding and resetting is done, so
                        // later edits fire handlers again.
                        m_AvoidChangeEvent = false;
                    }
                    // Choosing a bar size replaces the steel grade with that size's default. This
                    // runs even while m_AvoidChangeEvent is false again, so any manual grade
                    // choice is lost whenever the size changes.
                    if (cbo == cboMainBar) cboMainStrength.Text = Rcd.GetDefaultBarStrength(cboMainBar.Text);
                    else if (cbo == cboStirrupBar) cboStirrupStrength.Text = Rcd.GetDefaultBarStrength(cboStirrupBar.Text);
                    else if (cbo == cboWebBar) cboWebStrength.Text = Rcd.GetDefaultBarStrength(cboWebBar.Text);
                    else if (cbo == cboSpacingBar) cboSpacingStrength.Text = Rcd.GetDefaultBarStrength(cboSpacingBar.Text);
                }
                // The redraws follow the same text tests as above. Start is always drawn, centre
                // only for "３種", and end for "２種" or "３種".
                m_Changed = true;
                // Any sender that gets this far marks the form changed, including combos other
                // than the section kind and bar sizes.
                btnUpdate.Enabled = true;
                DrawSection("始端");
                // Example: with a "２種" text only the start and end are drawn, and with the default
                // single-kind text only the start is drawn.
                if (cboSection.Text.IndexOf("３種") != -1) DrawSection("中央");
                if (cboSection.Text.IndexOf("２種") != -1 || cboSection.Text.IndexOf("３種") != -1) DrawSection("終端");
            }
            catch (Exception ex)
            {
                // Errors, including ones from the conversions or redraws, are shown as a warning
                // and the edit is left as typed.
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
		}

        //梁配置情報の始端データが変更されたらフラグを立てる。
        private void StartData_Changed(object sender, System.EventArgs e)
		{
            // Start-section counterpart of CommonData_Changed. It redraws only the start drawing.
            try
            {
                //入力制限を解除していない場合は何もしない
                if (m_AvoidChangeEvent) return;

                //入力ﾁｪｯｸ
                if (sender is TextBox)
                {
                    TextBox tb = (TextBox)sender;
                    // Only width and depth are range-checked. Haunch, pitch and count edits go
                    // straight on to set the flag.
                    if (tb == txtSB || tb == txtSD)
                    {
                        if (!Information.IsNumeric(tb.Text)) return;
                        // Example: typing "3", "30", "300" redraws only at "300", because the
                        // first two are under 100.
                        float size = Convert.ToSingle(tb.Text);
                        // Widths and depths under 100, or not numeric, are ignored until the value
                        // becomes valid, so partial typing does not redraw.
                        if (size < 100) return;
                    }
                }
                // GetChanges returns null when no row has been added, changed or deleted since the
                // last AcceptChanges.
                if (sender is C1FlexGridEx)
                {
                    // Grid events with no pending row changes in the table are skipped. This means
                    // m_Changed is only set by real edits, not by just moving between cells.
                    if (m_StartTable.GetChanges() == null) return;
                }
                // The flag is set only after the checks pass, so rejected input never enables
                // btnUpdate.
                m_Changed = true;
                btnUpdate.Enabled = true;
                DrawSection("始端");
            }
            catch (Exception ex)
            {
                // Same warning handling as the other change handlers.
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
		}

        //梁配置情報の中央データが変更されたらフラグを立てる。
        private void CenterData_Changed(object sender, System.EventArgs e)
		{
            // Mirrors StartData_Changed for the centre fields and m_CenterTable, and redraws only
            // the centre drawing.
            try
            {
                //入力制限を解除していない場合は何もしない
                if (m_AvoidChangeEvent) return;

                //入力ﾁｪｯｸ
                if (sender is TextBox)
                {
                    TextBox tb = (TextBox)sender;
                    // The same under-100 rule as the start applies to the centre width and depth.
                    if (tb == txtCB || tb == txtCD)
                    {
                        if (!Information.IsNumeric(tb.Text)) return;
                        float size = Convert.ToSingle(tb.Text);
                        if (size < 100) return;
                    }
                }
                if (sender is C1FlexGridEx)
                {
                    // Only the centre table is checked here, so pending changes in the start or
                    // end table do not count.
                    if (m_CenterTable.GetChanges() == null) return;
                }
                m_Changed = true;
                btnUpdate.Enabled = true;
                // Redraws the centre even while the centre group is disabled for the current
                // section kind.
                DrawSection("中央");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
		}

        //梁配置情報の終端データが変更されたらフラグを立てる。
        private void EndData_Changed(object sender, System.EventArgs e)
		{
            // Mirrors StartData_Changed for the end fields and m_EndTable, and redraws only the
            // end drawing.
            try
            {
                //入力制限を解除していない場合は何もしない
                if (m_AvoidChangeEvent) return;

                //入力ﾁｪｯｸ
                if (sender is TextBox)
                {
                    TextBox tb = (TextBox)sender;
                    // The same width and depth rule: values that are not numeric or are under 100
                    // are ignored until valid.
                    if (tb == txtEB || tb == txtED)
                    {
                        if (!Information.IsNumeric(tb.Text)) return;
                        float size = Convert.ToSingle(tb.Text);
                        if (size < 100) return;
                    }
                }
                if (sender is C1FlexGridEx)
                {
                    // Only the end table's pending changes let a grid event through.
                    if (m_EndTable.GetChanges() == null) return;
                }
                m_Changed = true;
                btnUpdate.Enabled = true;
                // Redraws the end even when the section kind leaves the end group disabled.
                DrawSection("終端");
            }
            catch (Exception ex)
            {
                // Same warning handling as the other change handlers.
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
		}
    }
}
