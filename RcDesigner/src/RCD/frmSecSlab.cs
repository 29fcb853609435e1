/*
 * Edits one slab section of an Rcd project: the section is found by Id or name, copied into
 * controls and a DataTable of bar rows bound to a flex grid, and sketched in plan and section.
 * Callers set IsShortHorizontal and Id before Code, because setting Code loads, draws and binds at
 * once. Load then attaches the handlers. Changing the bar form or type rebuilds blank rows and
 * redraws, while other edits enable the update button. Updating runs Check, writes the controls
 * and rows into the SecSlab, adds it when its code is new, and mirrors it into the section list
 * keyed on m_Id.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Microsoft.VisualBasic;
using SYRALIO;

namespace RCD
{
	/// <summary>
	/// SecSlab の概要の説明です。
	/// </summary>
	public class frmSecSlab : System.Windows.Forms.Form
	{
        #region コントロール
        /// <summary>
        /// Bottom cover in mm, held as text. After Check has required a number of 0 or more, update
        /// converts it into SecSlab.Kl and into the list row's Kl column.
        /// </summary>
        private TextBox txtKl;
        /// <summary>
        /// Slab thickness text. Check requires a number above 0, and update writes it to SecSlab.t
        /// and to the list row's T column.
        /// </summary>
        private TextBox txtThickness; private Label lblThickness;
        /// <summary>
        /// Top cover text, the counterpart of txtKl. When Load finds no loaded section, element 0
        /// of Rcd.CoverDefaultSlab is placed here.
        /// </summary>
        private TextBox txtKu; private Label lblKt;
        /// <summary>
        /// The code is also the lookup key. On update, a SecSlab whose Name equals this text is
        /// overwritten, and a text with no match creates a new section.
        /// </summary>
        private TextBox txtCode; private Label lblCode;
        /// <summary>
        /// cboFc holds the Rcd.FcList items, filled once by SetComboList. Its text may also be
        /// typed, and Check accepts an empty box or any value of the form FC followed by a number.
        /// </summary>
        private ComboBox cboFc; private Label lblFc;
        /// <summary>
        /// The selected text (標準, 2方向, 1方向 or 1方向2分割) decides which bar rows are built, which grid
        /// columns are visible, how the plan is sketched and which SecSlab records are read and
        /// written.
        /// </summary>
        private ComboBox cboBarForm; private Label lblBarArrangement;
        /// <summary>
        /// cboBarType chooses a single or double layer. fg shows m_Table through the DataView set
        /// in ShowTable, and the combo list of its column 3 is also the list Check validates bar
        /// names against.
        /// </summary>
        private ComboBox cboBarType; private C1FlexGridEx fg;

        /// <summary>
        /// Carries the icons that Check sets. Rcd.ClearErrIcon removes them at the start of every
        /// Check.
        /// </summary>
        private ErrorProvider err;
        private StatusStrip sts;
        /// <summary>
        /// Status bar label. It shows the hint for the control or grid column under the mouse and
        /// is emptied when the mouse leaves.
        /// </summary>
        private ToolStripStatusLabel sl;
        /// <summary>
        /// Plan sketch panel. DrawPlan clears and refills it on every call, so nothing drawn
        /// earlier survives a redraw.
        /// </summary>
        private DrawingPanel dpPlan;
        private Button btnUpdate;
        /// <summary>
        /// Steel grade. The grade is stored per bar record, so LoadSection shows the grade of one
        /// record, and update writes SecSlab.BarStrength only when a list item is selected.
        /// </summary>
        private ComboBox cboStrength;
        private Label lblStrength;
        /// <summary>
        /// Cross-section sketch panel, cleared and rebuilt by DrawSection in the same way that
        /// DrawPlan handles dpPlan.
        /// </summary>
        private DrawingPanel dpSection;
        /// <summary>
        /// The three flags are read only when update copies them into IsEarthen, IsFoundation and
        /// IsCanti. Neither the sketches nor Check use them.
        /// </summary>
        private CheckBox chkIsEarthen; private CheckBox chkIsFoundation;
        private CheckBox chkIsCanti;
        /// <summary>
        /// The project. It supplies SecSlabs, the default covers, the FC list and the highest
        /// section Id, and its SlabChanged flag is raised after each update.
        /// </summary>
        private Rcd m_Rcd = null;
        /// <summary>
        /// Main drawing panel passed in by the caller. It is refreshed after each successful
        /// update.
        /// </summary>
        private DrawingPanel m_Dp = null;
        /// <summary>
        /// Section list form. When it is set, each update edits its Table and ChildTable and then
        /// calls its fg_RowColChange.
        /// </summary>
        private frmSectionList m_FormSectionList = null;
        /// <summary>
        /// The section being edited. LoadSection sets it from the project, and btnUpdate_Click
        /// replaces it through a name lookup or with a new SecSlab. For a code with no match it
        /// stays null until update creates one.
        /// </summary>
        private SecSlab m_Slab = null;
        /// <summary>
        /// Zero makes LoadSection search by name. After an update it holds the Id of the saved
        /// section, which UpdateSectionList uses to find the list rows.
        /// </summary>
        private int m_Id = 0;
        /// <summary>
        /// The last code passed to the Code setter, handed on to LoadSection.
        /// </summary>
        private string m_Code = string.Empty;
        /// <summary>
        /// The rows follow the layout built by AddEmptyData: four direction/side rows for a double
        /// layer and two direction rows for a single layer.
        /// </summary>
        private DataTable m_Table = null;    // 鉄筋データテーブル
        /// <summary>
        /// This changes only the colours and which bars are split in the two sketches. The values
        /// written back are the same either way.
        /// </summary>
        private bool m_IsShortHorizontal = true; // 短辺を水平に表示するか
        private bool m_Changed = false;
        #endregion
        #region 構築/消滅
        /// <summary>
        /// rcd holds the sections that are read and written. dp is the panel repainted after each
        /// update.
        /// </summary>
        public frmSecSlab(Rcd rcd, DrawingPanel dp)
		{
			// The controls must exist first, because SetComboList fills cboFc.
			InitializeComponent();
            m_Rcd = rcd;
            m_Dp = dp;
            // The bar table must exist before any property setter or handler touches m_Table.
            CreateTable();
            // The FC list is filled once here. Check still accepts any value of the FCxx form,
            // even one not in the list.
            SetComboList();
		}
        #endregion
        #region プロパティ
        /// <summary>
        /// This is read only when drawing, so it must be set before Code to affect the first
        /// sketches.
        /// </summary>
        public bool IsShortHorizontal
        {
            set { m_IsShortHorizontal = value; }
        }
        /// <summary>
        /// Optional. When it is null, updates change only the project sections and leave the
        /// section list untouched.
        /// </summary>
        public frmSectionList FormSectionList
        {
            set { m_FormSectionList= value; }
        }
        /// <summary>
        /// Set this before Code so that LoadSection looks the section up by Id rather than by name.
        /// </summary>
        public int Id          // ﾌﾟﾛﾊﾟﾃｨ
        {
            get { return m_Id; }
            set { m_Id = value; }
        }
        /// <summary>
        /// Setting the code loads and draws at once. Exceptions from LoadSection and the drawing
        /// methods reach the caller, because this setter does not catch them.
        /// </summary>
        public string Code       // ﾌﾟﾛﾊﾟﾃｨ
        {
            set
            {
                // Writing txtCode raises CommonData_Changed only after Load has attached the
                // handlers.
                m_Code = value;
                txtCode.Text = m_Code;
                // AddEmptyData runs only after cboBarForm and cboBarType are set, because it reads
                // both to decide which rows to build. Once handlers are attached, setting those
                // combo boxes fires Bar_Changed, which empties the table. Filling the rows after
                // that point keeps the loaded bars from being wiped.
                LoadSection(m_Code);
                // The sketches read only the combo text, so they follow the form and type just
                // loaded. When no section matched, they follow whatever the combos held before.
                DrawPlan();
                DrawSection();
                // Binds the grid to the rows that LoadSection filled and hides the columns the
                // current form does not use.
                ShowTable();
            }
        }
        #endregion
        #region ｲﾍﾞﾝﾄ
        private void frmSecSlab_Load(object sender, System.EventArgs e)
        {
            // AddHandler sits in finally so the change handlers are attached even if the default
            // covers fail. Values set through Code before Load do not raise CommonData_Changed or
            // Bar_Changed.
            try
            {
                // Formのｺﾝﾄﾛｰﾙ
                this.Text = "ｽﾗﾌﾞ断面:";

                // 断面のｺﾝﾄﾛｰﾙ
                if (m_Slab == null)
                {
                    // Default covers apply only when no section was loaded before the form was
                    // shown. Element 0 is the top cover and element 1 is the bottom cover.
                    float[] f = Rcd.CoverDefaultSlab;
                    txtKu.Text = f[0].ToString();
                    txtKl.Text = f[1].ToString();
                }
            }
            catch (System.Exception ex)
            {
                // Only the message is shown. The form still opens and stays usable.
                MessageBox.Show(ex.Message, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // ｲﾍﾞﾝﾄ結合
                AddHandler();
            }
        }
        /// <summary>
        /// Shared MouseEnter handler for every input control hooked up in AddHandler. The sender is
        /// cast to Control, so it must be attached only to controls.
        /// </summary>
        private void Control_MouseEnter(object sender, System.EventArgs e)
        {
            // ｽﾃｰﾀｽﾊﾞｰへの表示
            Control c = (Control)sender;
            // Matches on Control.Name as set in InitializeComponent, so renaming a control
            // silently drops its hint.
            switch (c.Name)
            {
                case "txtCode":                         // 符号
                    sl.Text = "符号を入力します。";
                    break;
                case "txtThickness":                    // 厚さ
                    sl.Text = "ｽﾗﾌﾞ厚(mm)を入力します。";
                    break;
                case "chkIsFoundation":                 // 床ﾌﾗｸﾞ
                    sl.Text = "基礎ｽﾗﾌﾞの場合、ﾁｪｯｸします。";
                    break;
                case "chkIsCanti":                      // 片持ﾌﾗｸﾞ
                    sl.Text = "片持ｽﾗﾌﾞの場合、ﾁｪｯｸします。";
                    break;
                case "chkIsEarthen":                    // 土間ﾌﾗｸﾞ
                    sl.Text = "土間の場合、ﾁｪｯｸします。";
                    break;
                case "cboBarForm":                      // 配筋形式
                    sl.Text = "配筋形式を選択します。";
                    break;
                case "cboBarType":                      // 配筋種別
                    sl.Text = "配筋種別を選択します。";
                    break;
                case "txtKu":                           // 上ｶﾌﾞﾘ
                    sl.Text = "上面かぶり(mm)を入力します。";
                    break;
                case "txtKl":                           // 下ｶﾌﾞﾘ
                    sl.Text = "下面かぶり(mm)を入力します。";
                    break;
                case "cboStrength":                     // 鋼種
                    sl.Text = "鋼種を選択します。";
                    break;
                case "cboFc":                           // 設計基準強度
                    sl.Text = "FCを選択します。";
                    break;
                case "btnUpdate":                       // 更新ﾎﾞﾀﾝ
                    sl.Text = "ﾃﾞｰﾀを更新します。";
                    break;
                // Controls without a case here get an empty hint.
                default:
                    sl.Text = string.Empty;
                    break;
            }
        }
        /// <summary>
        /// Shared by the same controls as Control_MouseEnter.
        /// </summary>
        private void Control_MouseLeave(object sender, System.EventArgs e)
        {
            // ｽﾃｰﾀｽﾊﾞｰをｸﾘｱ
            sl.Text = string.Empty;
        }
        /// <summary>
        /// Handles SelectedIndexChanged of both cboBarForm and cboBarType. It is attached only
        /// after Load, so combo values set before that rebuild nothing.
        /// </summary>
        private void Bar_Changed(object sender, System.EventArgs e)
        {
            // 配筋が変更された時の処理
            ComboBox cbo = (ComboBox)sender;
            // Only a change of form can force the type. A change of type goes straight to the
            // redraw.
            if (cbo == cboBarForm)
            {
                // Selecting 標準 forces ﾀﾞﾌﾞﾙ. Because this sets cboBarType, Bar_Changed runs again
                // inside this call before continuing.
                if (cboBarForm.Text == "標準") cboBarType.Text = "ﾀﾞﾌﾞﾙ";
            }
            // The drawing comes before the table rebuild. Neither drawing method reads m_Table, so
            // the order between them has no effect on the result.
            DrawPlan();
            DrawSection();

            // Any change of form or type discards every bar and pitch already entered and rebuilds
            // blank rows for the new layout.
            AddEmptyData();
            // ShowTable rebinds the grid to the new blank rows and reapplies the column headers
            // and visibility for the new form.
            ShowTable();
            m_Changed = true;
            btnUpdate.Enabled = true;
        }
        /// <summary>
        /// Handles text, check box, FC and grade changes. It only marks the form changed, so the
        /// sketches and bar rows stay as they are.
        /// </summary>
        private void CommonData_Changed(object sender, System.EventArgs e)
        {
            // 共通ﾃﾞｰﾀが変更された時の処理
            m_Changed = true;
            btnUpdate.Enabled = true;
        }
        /// <summary>
        /// Validates the form and asks whether to add or overwrite. It then writes the controls and
        /// bar rows into a SecSlab, appends a new one to the project and mirrors the result into
        /// the section list.
        /// </summary>
        private void btnUpdate_Click(object sender, System.EventArgs e)
        {
            // Any exception in the steps below, including the number conversions and the list
            // update, ends in the warning box of the catch.
            try
            {
                // ﾁｪｯｸ
                if (Check() == false)
                {
                    // Returns early, so nothing is written, and the error marks set by Check stay
                    // visible until the next Check.
                    MessageBox.Show("入力に不備があります。", Application.ProductName,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // 配筋ﾃｰﾌﾞﾙ
                if (txtCode.Text != string.Empty)
                    m_Slab = m_Rcd.SecSlabs.Find(s => s.Name == txtCode.Text);
                // The lookup just above replaces m_Slab with the section whose name equals the
                // entered code. If the code of a loaded section is edited to a new name, this
                // branch treats it as a new section rather than a rename.
                if (m_Slab == null)
                {
                    // m_Slab is null here when no section has the entered name, even if a
                    // different section was loaded earlier.
                    DialogResult r = MessageBox.Show("新規断面として追加します。よろしいですか？",
                        Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    // Cancelling leaves m_Slab as found and the button enabled, so the next click
                    // repeats the same lookup and question.
                    if (r == DialogResult.Cancel) return;
                }
                else
                {
                    DialogResult r = MessageBox.Show("既存断面に上書きします。よろしいですか？",
                        Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (r == DialogResult.Cancel) return;
                }
                // isNew decides both whether the section receives a new Id and whether it is
                // appended to SecSlabs after all fields are set.
                bool isNew = false;
                if (m_Slab == null)
                {
                    isNew = true;
                    m_Slab = new SecSlab();
                    // New Ids continue from the highest existing one; a maximum of 12 gives 13.
                    // m_Id is updated too, so UpdateSectionList keys the list rows on the new Id.
                    int i = m_Rcd.GetMaxSectionId();
                    m_Id = i + 1;
                }
                // An existing section keeps its own Id and the form adopts it. A name match
                // therefore wins over any Id set through the property.
                if (isNew) m_Slab.Id = m_Id;
                else m_Id = m_Slab.Id;
                // The name is rewritten with the text it was just found by, or set for the first
                // time on a new section.
                m_Slab.Name = txtCode.Text;
                // Check has passed these three texts through Information.IsNumeric before any of
                // them is converted here.
                m_Slab.t = Convert.ToSingle(txtThickness.Text);
                m_Slab.Ku = Convert.ToSingle(txtKu.Text);
                m_Slab.Kl = Convert.ToSingle(txtKl.Text);
                // The three flags are copied as they stand. Nothing here ties them to the bar form
                // or type.
                m_Slab.IsFoundation = chkIsFoundation.Checked;
                m_Slab.IsCanti = chkIsCanti.Checked;
                m_Slab.IsEarthen = chkIsEarthen.Checked;
                // Form and type are stored as the combo display text, which is the same set of
                // literals the rest of the form compares against.
                m_Slab.BarForm = cboBarForm.Text;
                m_Slab.BarType = cboBarType.Text;
                // When nothing is selected, the section keeps its previous grade and FC instead of
                // being cleared.
                if (cboStrength.SelectedIndex != -1) m_Slab.BarStrength = cboStrength.Text;
                if (cboFc.SelectedIndex != -1) m_Slab.Fc = cboFc.Text;
                // Single layer is tested before the form, as LoadSection does. A single-layer
                // section therefore writes only BarSingle whatever its form, and the other bar
                // records keep their earlier values.
                if (m_Slab.BarType == "ｼﾝｸﾞﾙ")
                {
                    // A single-layer table holds only a 短辺 row and a 長辺 row. 短辺 goes to SUpper and
                    // any other direction goes to LUpper.
                    for (int i = 0; i < m_Table.Rows.Count; i++)
                    {
                        DataRow r = m_Table.Rows[i];
                        string dr = r["Direction"].ToString();                  // 方向
                        string b1 = r["Bar1"].ToString();                       // 鉄筋1
                        // Single rows never reach Bar2 or Bar3, so only column 1 is converted.
                        float p1 = Convert.ToSingle(r["Pitch1"]);               // ﾋﾟｯﾁ1
                        // Rows are matched by their Direction text, so the loop does not depend on
                        // the row order.
                        if (dr == "短辺")
                        {
                            m_Slab.BarSingle.SUpper.Bar = b1;
                            m_Slab.BarSingle.SUpper.Pitch = p1;
                        }
                        else
                        {
                            m_Slab.BarSingle.LUpper.Bar = b1;
                            m_Slab.BarSingle.LUpper.Pitch = p1;
                        }
                    }
                }
                else
                {
                    // Check has already required a numeric pitch greater than 0 in every column
                    // used by this form. The Convert.ToSingle calls below therefore do not meet
                    // empty cells.
                    for (int i = 0; i < m_Table.Rows.Count; i++)
                    {
                        DataRow r = m_Table.Rows[i];
                        string dr = r["Direction"].ToString();                  // 方向
                        string sd = r["Side"].ToString();                       // 上端/下端
                        string b1 = r["Bar1"].ToString();                       // 鉄筋1
                        // Check has rejected an empty Pitch1 in every row, so this conversion
                        // meets a number.
                        float p1 = Convert.ToSingle(r["Pitch1"]);               // ﾋﾟｯﾁ1
                        // For 標準, columns 1, 2 and 3 are the end, centre and column-strip bars.
                        // They match the header labels 端部, 中央 and 柱列帯 set in ShowTable.
                        if (m_Slab.BarForm == "標準")
                        {
                            // Column 2 is read here because 標準 is one of the forms for which Check
                            // validated it.
                            string b2 = r["Bar2"].ToString();                   // 鉄筋2
                            float p2 = Convert.ToSingle(r["Pitch2"]);           // ﾋﾟｯﾁ2
                            string b3 = r["Bar3"].ToString();                   // 鉄筋3
                            float p3 = Convert.ToSingle(r["Pitch3"]);           // ﾋﾟｯﾁ3
                            // Each 標準 row fills the same direction and side slot in three records:
                            // BarEnd, BarCenter and BarEdge.
                            if (dr == "短辺")
                            {
                                if (sd == "上端筋")
                                {
                                    m_Slab.BarEnd.SUpper.Bar = b1;
                                    m_Slab.BarEnd.SUpper.Pitch = p1;
                                    m_Slab.BarCenter.SUpper.Bar = b2;
                                    m_Slab.BarCenter.SUpper.Pitch = p2;
                                    m_Slab.BarEdge.SUpper.Bar = b3;
                                    m_Slab.BarEdge.SUpper.Pitch = p3;
                                }
                                else
                                {
                                    m_Slab.BarEnd.SLower.Bar = b1;
                                    m_Slab.BarEnd.SLower.Pitch = p1;
                                    m_Slab.BarCenter.SLower.Bar = b2;
                                    m_Slab.BarCenter.SLower.Pitch = p2;
                                    m_Slab.BarEdge.SLower.Bar = b3;
                                    m_Slab.BarEdge.SLower.Pitch = p3;
                                }
                            }
                            else
                            {
                                if (sd == "上端筋")
                                {
                                    m_Slab.BarEnd.LUpper.Bar = b1;
                                    m_Slab.BarEnd.LUpper.Pitch = p1;
                                    m_Slab.BarCenter.LUpper.Bar = b2;
                                    m_Slab.BarCenter.LUpper.Pitch = p2;
                                    m_Slab.BarEdge.LUpper.Bar = b3;
                                    m_Slab.BarEdge.LUpper.Pitch = p3;
                                }
                                else
                                {
                                    m_Slab.BarEnd.LLower.Bar = b1;
                                    m_Slab.BarEnd.LLower.Pitch = p1;
                                    m_Slab.BarCenter.LLower.Bar = b2;
                                    m_Slab.BarCenter.LLower.Pitch = p2;
                                    m_Slab.BarEdge.LLower.Bar = b3;
                                    m_Slab.BarEdge.LLower.Pitch = p3;
                                }
                            }
                        }
                        else if (m_Slab.BarForm == "2方向" || m_Slab.BarForm == "1方向")
                        {
                            // 短辺 and 主筋 both map to the S fields, and 長辺 and 配力筋 both map to the L
                            // fields. This lets 2方向 and 1方向 share one BarDouble record.
                            if (dr == "短辺" || dr == "主筋")
                            {
                                if (sd == "上端筋")
                                {
                                    m_Slab.BarDouble.SUpper.Bar = b1;
                                    m_Slab.BarDouble.SUpper.Pitch = p1;
                                }
                                else
                                {
                                    m_Slab.BarDouble.SLower.Bar = b1;
                                    m_Slab.BarDouble.SLower.Pitch = p1;
                                }
                            }
                            else
                            {
                                if (sd == "上端筋")
                                {
                                    m_Slab.BarDouble.LUpper.Bar = b1;
                                    m_Slab.BarDouble.LUpper.Pitch = p1;
                                }
                                else
                                {
                                    m_Slab.BarDouble.LLower.Bar = b1;
                                    m_Slab.BarDouble.LLower.Pitch = p1;
                                }
                            }
                        }
                        else    // 1方向2分割
                        {
                            // 1方向2分割 reads column 2 as well. Check validated that column for this
                            // form.
                            string b2 = r["Bar2"].ToString();                   // 鉄筋2
                            float p2 = Convert.ToSingle(r["Pitch2"]);           // ﾋﾟｯﾁ2
                            // Only the 主筋 rows are split into BarBase and BarTip. The 配力筋 rows go
                            // to BarTransverse.
                            if (dr == "主筋")
                            {
                                if (sd == "上端筋")
                                {
                                    m_Slab.BarBase.SUpper.Bar = b1;
                                    m_Slab.BarBase.SUpper.Pitch = p1;
                                    m_Slab.BarTip.SUpper.Bar = b2;
                                    m_Slab.BarTip.SUpper.Pitch = p2;
                                }
                                else
                                {
                                    m_Slab.BarBase.SLower.Bar = b1;
                                    m_Slab.BarBase.SLower.Pitch = p1;
                                    m_Slab.BarTip.SLower.Bar = b2;
                                    m_Slab.BarTip.SLower.Pitch = p2;
                                }
                            }
                            else
                            {
                                if (sd == "上端筋")
                                {
                                    // BarTransverse receives only its L fields. Its S fields keep
                                    // their earlier values.
                                    m_Slab.BarTransverse.LUpper.Bar = b1;
                                    m_Slab.BarTransverse.LUpper.Pitch = p1;
                                }
                                else
                                {
                                    m_Slab.BarTransverse.LLower.Bar = b1;
                                    m_Slab.BarTransverse.LLower.Pitch = p1;
                                }
                            }
                        }
                    }
                }
                // Repaints the main drawing panel passed to the constructor.
                m_Dp.Refresh();
                // A new section joins SecSlabs only after every field has been converted. A
                // Convert failure above therefore lands in the catch without adding anything to
                // the list.
                if (isNew==true) m_Rcd.SecSlabs.Add(m_Slab);

                // 断面ﾘｽﾄに反映
                if (m_FormSectionList != null)
                {
                    // UpdateSectionList reads the controls and m_Table again rather than m_Slab,
                    // and it uses the m_Id settled above.
                    UpdateSectionList();
                    // Called directly with empty arguments, so the list form responds as if its
                    // current row had changed.
                    m_FormSectionList.fg_RowColChange(this, System.EventArgs.Empty);
                }

                // 変更ﾌﾗｸﾞ自ｾｯﾄ
                m_Rcd.SlabChanged = true;
                // The button stays disabled until an edit raises CommonData_Changed, Bar_Changed
                // or fg_AfterEdit.
                btnUpdate.Enabled = false;
            }
            catch (System.Exception ex)
            {
                // Shows the exception message. The update button stays enabled, so the user can
                // correct the input and try again.
                MessageBox.Show(ex.Message, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Gives the grid its own hints by mouse column, because the grid is not one of the
        /// controls handled by Control_MouseEnter.
        /// </summary>
        private void fg_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // MouseCol indexes grid columns, where 1 is direction and 3/5/7 are bars. Outside the
            // data columns it falls to the default and clears the hint.
            int c = fg.MouseCol;
            switch (c)
            {
                case 1:                 // 方向
                    sl.Text = "方向を示します。";
                    break;
                case 2:                 // 部位
                    sl.Text = "部位を示します。";
                    break;
                case 3:                 // 鉄筋1
                case 5:                 // 鉄筋2
                case 7:                 // 鉄筋3
                    sl.Text = "鉄筋径を選択します。";
                    break;
                case 4:                 // ﾋﾟｯﾁ1
                case 6:                 // ﾋﾟｯﾁ2
                case 8:                 // ﾋﾟｯﾁ3
                    sl.Text = "ﾋﾟｯﾁ(mm)を入力します。";
                    break;
                default:
                    sl.Text = string.Empty;
                    break;
            }
        }
        private void fg_MouseLeave(object sender, System.EventArgs e)
        {
            sl.Text = string.Empty;
        }
        /// <summary>
        /// A finished cell edit only marks the form changed. Cells are not validated until Check
        /// runs on update.
        /// </summary>
        private void fg_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            m_Changed = true;
            btnUpdate.Enabled = true;
        }
        #endregion
        #region ﾒｿｯﾄﾞ
        /// <summary>
        /// Attaches every handler except Load in one place. Each call adds the handlers again, so
        /// it must run only once; Load does that.
        /// </summary>
        private void AddHandler()
        {
            // ｺﾝﾄﾛｰﾙ(ＭｏｕｓｅＥｎｔｅｒ)
            txtCode.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            txtThickness.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            chkIsFoundation.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            chkIsCanti.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            chkIsEarthen.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            cboBarForm.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            cboBarType.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            txtKu.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            txtKl.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            cboStrength.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            cboFc.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            btnUpdate.MouseEnter += new System.EventHandler(this.Control_MouseEnter);

            // ｺﾝﾄﾛｰﾙ(ＭｏｕｓｅＬｅａｖｅ)
            txtCode.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            txtThickness.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            chkIsFoundation.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            chkIsCanti.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            chkIsEarthen.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            cboBarForm.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            cboBarType.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            txtKu.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            txtKl.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            cboStrength.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            cboFc.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            btnUpdate.MouseLeave += new System.EventHandler(this.Control_MouseLeave);

            // ｺﾝﾄﾛｰﾙ(SelectedIndexChanged)
            cboBarForm.SelectedIndexChanged += new System.EventHandler(this.Bar_Changed);
            cboBarType.SelectedIndexChanged += new System.EventHandler(this.Bar_Changed);

            // ｺﾝﾄﾛｰﾙ(TextChanged)
            cboFc.SelectedIndexChanged += new System.EventHandler(this.CommonData_Changed);
            cboStrength.SelectedIndexChanged += new System.EventHandler(this.CommonData_Changed);
            // Text boxes use TextChanged, so every keystroke enables the update button.
            txtCode.TextChanged += new System.EventHandler(this.CommonData_Changed);
            txtThickness.TextChanged += new System.EventHandler(this.CommonData_Changed);
            txtKu.TextChanged += new System.EventHandler(this.CommonData_Changed);
            txtKl.TextChanged += new System.EventHandler(this.CommonData_Changed);
            // Check boxes raise CheckedChanged on each toggle, whether it comes from the user or,
            // once Load has run, from LoadSection.
            chkIsFoundation.CheckedChanged += new System.EventHandler(this.CommonData_Changed);
            chkIsCanti.CheckedChanged += new System.EventHandler(this.CommonData_Changed);
            chkIsEarthen.CheckedChanged += new System.EventHandler(this.CommonData_Changed);

            // ｺﾝﾄﾛｰﾙ(Click)
            btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);

            // ｺﾝﾄﾛｰﾙ(MouseMove/Leave)
            fg.MouseMove += new MouseEventHandler(fg_MouseMove);
            fg.MouseLeave += new EventHandler(fg_MouseLeave);

            // ｺﾝﾄﾛｰﾙ(AfterEdit)
            fg.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(fg_AfterEdit);
        }
        /// <summary>
        /// The column order fixes the grid column indices used by ShowTable, fg_MouseMove and
        /// Check.
        /// </summary>
        private void CreateTable()
        {
            // One DataColumn variable is reused for every column added below.
            DataColumn col = null;
            try
            {
                // 鉄筋ﾃﾞｰﾀ
                m_Table = new DataTable();
                col = new DataColumn("Direction", typeof(string));  // 方向(短辺,長辺,主筋,配力筋)
                m_Table.Columns.Add(col);
                col = new DataColumn("Side", typeof(string));       // 部位(上端筋,下端筋)
                m_Table.Columns.Add(col);

                col = new DataColumn("Bar1", typeof(string));       // 鉄筋1
                m_Table.Columns.Add(col);
                // The pitch columns are float, so an empty cell holds DBNull. Its ToString gives
                // an empty string, which Check treats as not numeric.
                col = new DataColumn("Pitch1", typeof(float));      // ﾋﾟｯﾁ1
                m_Table.Columns.Add(col);
                col = new DataColumn("Bar2", typeof(string));       // 鉄筋2
                m_Table.Columns.Add(col);
                col = new DataColumn("Pitch2", typeof(float));      // ﾋﾟｯﾁ2
                m_Table.Columns.Add(col);
                col = new DataColumn("Bar3", typeof(string));       // 鉄筋3
                m_Table.Columns.Add(col);
                col = new DataColumn("Pitch3", typeof(float));      // ﾋﾟｯﾁ3
                m_Table.Columns.Add(col);
                // Order is text and is set only by AddEmptyData. ShowTable sorts by it and hides
                // it.
                col = new DataColumn("Order", typeof(string));      // 表示順
                m_Table.Columns.Add(col);
            }
            catch (System.Exception ex)
            {
                // The method name is appended to the message so that a failure reported further up
                // shows where it came from.
                throw new System.ApplicationException(ex.Message + "(" + this.Name + ".CreateTable)");
            }
            finally
            {
                if (col != null) col.Dispose();
            }
        }
        private void SetComboList()
        {
            // 設計基準強度
            cboFc.Items.Clear();
            // Clearing first keeps the list from doubling if this runs again. The items come from
            // Rcd.FcList.
            cboFc.Items.AddRange(Rcd.FcList);
        }
        /// <summary>
        /// Clears m_Table and adds blank rows for the current type and form. Every Bar and Pitch
        /// cell starts empty, so any bars entered before are lost.
        /// </summary>
        private void AddEmptyData()
        {
            try
            {
                // ﾃｰﾌﾞﾙをｸﾘｱ
                m_Table.Clear();

                // 配筋ﾃｰﾌﾞﾙを生成
                if (cboBarType.Text != "ｼﾝｸﾞﾙ")
                {
                    // IndexOf matches both "1方向" and "1方向2分割", so both forms get 主筋/配力筋 rows.
                    // Every other form gets 短辺/長辺 rows.
                    if(cboBarForm.Text.IndexOf("1方向")==-1)
                    {
                        // Order 1 to 4 sorts the rows as short top, short bottom, long top and
                        // long bottom.
                        DataRow r = m_Table.NewRow();
                        r["Direction"] = "短辺";
                        r["Side"] = "上端筋";
                        r["Order"] = "1";
                        m_Table.Rows.Add(r);
                        r = m_Table.NewRow();
                        r["Direction"] = "短辺";
                        r["Side"] = "下端筋";
                        r["Order"] = "2";
                        m_Table.Rows.Add(r);
                        r = m_Table.NewRow();
                        r["Direction"] = "長辺";
                        r["Side"] = "上端筋";
                        r["Order"] = "3";
                        m_Table.Rows.Add(r);
                        r = m_Table.NewRow();
                        r["Direction"] = "長辺";
                        r["Side"] = "下端筋";
                        r["Order"] = "4";
                        m_Table.Rows.Add(r);
                    }
                    else
                    {
                        // Both 1方向 forms use the same order, with 主筋 and 配力筋 in place of 短辺 and
                        // 長辺.
                        DataRow r = m_Table.NewRow();
                        r["Direction"] = "主筋";
                        r["Side"] = "上端筋";
                        r["Order"] = "1";
                        m_Table.Rows.Add(r);
                        r = m_Table.NewRow();
                        r["Direction"] = "主筋";
                        r["Side"] = "下端筋";
                        r["Order"] = "2";
                        m_Table.Rows.Add(r);
                        r = m_Table.NewRow();
                        r["Direction"] = "配力筋";
                        r["Side"] = "上端筋";
                        r["Order"] = "3";
                        m_Table.Rows.Add(r);
                        r = m_Table.NewRow();
                        r["Direction"] = "配力筋";
                        r["Side"] = "下端筋";
                        r["Order"] = "4";
                        m_Table.Rows.Add(r);
                    }
                }
                else    // ｼﾝｸﾞﾙ
                {
                    // Single rows leave Side empty and are 短辺 and 長辺 whatever the form. This is
                    // why the single-layer filters elsewhere match on Direction alone.
                    DataRow r = m_Table.NewRow();
                    r["Direction"] = "短辺";
                    r["Order"] = "1";
                    m_Table.Rows.Add(r);
                    r = m_Table.NewRow();
                    r["Direction"] = "長辺";
                    r["Order"] = "2";
                    m_Table.Rows.Add(r);
                }
            }
            catch (System.Exception ex)
            {
                // Wraps the failure with the method name, in the same way as CreateTable.
                throw new System.ApplicationException(ex.Message + "(" + this.Name + ".AddEmptyData)");
            }
        }
        // 断面を表示
        private void LoadSection(string code)
        {
            // Any failure in the lookup or the copy is rethrown as an ApplicationException tagged
            // with the method name. It reaches the caller of the Code setter.
            try
            {
                // The title shows the requested code even when no section matches.
                this.Text = "ｽﾗﾌﾞ断面:" + code;
                // A positive Id takes precedence over the code, so setting Id before Code selects
                // the section even if several share a name. With Id 0, the first section with a
                // matching name is used.
                if (m_Id > 0)
                    m_Slab = m_Rcd.SecSlabs.Find(s => s.Id == m_Id);
                else
                    m_Slab = m_Rcd.SecSlabs.Find(s => s.Name == code);
                // When no section matches, the controls and the bar table keep whatever they
                // already hold.
                if (m_Slab != null)
                {
                    // With an Id lookup the stored name may differ from the code passed in, and
                    // the text box shows the stored name.
                    txtCode.Text = m_Slab.Name;
                    txtThickness.Text = m_Slab.t.ToString();
                    txtKu.Text = m_Slab.Ku.ToString();
                    txtKl.Text = m_Slab.Kl.ToString();
                    chkIsFoundation.Checked = m_Slab.IsFoundation;
                    chkIsCanti.Checked = m_Slab.IsCanti;
                    chkIsEarthen.Checked = m_Slab.IsEarthen;
                    // Setting Text selects the matching list item. A stored value missing from the
                    // list leaves SelectedIndex at -1, which Check later rejects.
                    cboBarForm.Text = m_Slab.BarForm;
                    cboBarType.Text = m_Slab.BarType;
                    // FC is set as text, so a stored value outside Rcd.FcList still shows.
                    cboFc.Text = m_Slab.Fc;
                    // This must come after the combo boxes are set. The rows it builds are what
                    // the Select calls below look for, and the Bar_Changed handlers fired by
                    // setting the combos clear the table.
                    AddEmptyData();
                    // Single is tested before the form, as in btnUpdate_Click, so a single-layer
                    // section is filled from BarSingle whatever its form.
                    if (m_Slab.BarType == "ｼﾝｸﾞﾙ")
                    {
                        // A single layer takes its grade from the short-side record.
                        cboStrength.Text = m_Slab.BarSingle.SUpper.Strength;
                        // The filter values match the Direction texts that AddEmptyData wrote.
                        // Each appears once, so rows[0] is the only match.
                        DataRow[] rows = m_Table.Select("Direction = '短辺'");
                        if (rows.Length != 0)
                        {
                            rows[0]["Bar1"] = m_Slab.BarSingle.SUpper.Bar;
                            rows[0]["Pitch1"] = m_Slab.BarSingle.SUpper.Pitch;
                        }
                        rows = m_Table.Select("Direction = '長辺'");
                        if (rows.Length != 0)
                        {
                            rows[0]["Bar1"] = m_Slab.BarSingle.LUpper.Bar;
                            rows[0]["Pitch1"] = m_Slab.BarSingle.LUpper.Pitch;
                        }
                    }
                    else if (m_Slab.BarForm == "標準")
                    {
                        // The steel grade shown for the whole section is read from this one bar
                        // record. The other forms below use their own first record in the same
                        // way.
                        cboStrength.Text = m_Slab.BarEdge.SUpper.Strength;
                        // Double-layer rows are picked by direction and side together, because
                        // each direction has a top row and a bottom row.
                        DataRow[] rows = m_Table.Select("Direction = '短辺' AND Side = '上端筋'");
                        if (rows.Length != 0)
                        {
                            rows[0]["Bar1"] = m_Slab.BarEnd.SUpper.Bar;
                            rows[0]["Pitch1"] = m_Slab.BarEnd.SUpper.Pitch;
                            rows[0]["Bar2"] = m_Slab.BarCenter.SUpper.Bar;
                            rows[0]["Pitch2"] = m_Slab.BarCenter.SUpper.Pitch;
                            rows[0]["Bar3"] = m_Slab.BarEdge.SUpper.Bar;
                            rows[0]["Pitch3"] = m_Slab.BarEdge.SUpper.Pitch;
                        }
                        rows = m_Table.Select("Direction = '短辺' AND Side = '下端筋'");
                        if (rows.Length != 0)
                        {
                            rows[0]["Bar1"] = m_Slab.BarEnd.SLower.Bar;
                            rows[0]["Pitch1"] = m_Slab.BarEnd.SLower.Pitch;
                            rows[0]["Bar2"] = m_Slab.BarCenter.SLower.Bar;
                            rows[0]["Pitch2"] = m_Slab.BarCenter.SLower.Pitch;
                            rows[0]["Bar3"] = m_Slab.BarEdge.SLower.Bar;
                            rows[0]["Pitch3"] = m_Slab.BarEdge.SLower.Pitch;
                        }
                        rows = m_Table.Select("Direction = '長辺' AND Side = '上端筋'");
                        if (rows.Length != 0)
                        {
                            rows[0]["Bar1"] = m_Slab.BarEnd.LUpper.Bar;
                            rows[0]["Pitch1"] = m_Slab.BarEnd.LUpper.Pitch;
                            rows[0]["Bar2"] = m_Slab.BarCenter.LUpper.Bar;
                            rows[0]["Pitch2"] = m_Slab.BarCenter.LUpper.Pitch;
                            rows[0]["Bar3"] = m_Slab.BarEdge.LUpper.Bar;
                            rows[0]["Pitch3"] = m_Slab.BarEdge.LUpper.Pitch;
                        }
                        rows = m_Table.Select("Direction = '長辺' AND Side = '下端筋'");
                        if (rows.Length != 0)
                        {
                            rows[0]["Bar1"] = m_Slab.BarEnd.LLower.Bar;
                            rows[0]["Pitch1"] = m_Slab.BarEnd.LLower.Pitch;
                            rows[0]["Bar2"] = m_Slab.BarCenter.LLower.Bar;
                            rows[0]["Pitch2"] = m_Slab.BarCenter.LLower.Pitch;
                            rows[0]["Bar3"] = m_Slab.BarEdge.LLower.Bar;
                            rows[0]["Pitch3"] = m_Slab.BarEdge.LLower.Pitch;
                        }
                    }
                    else if (m_Slab.BarForm == "2方向")
                    {
                        // 2方向 fills column 1 of the 短辺 and 長辺 rows from BarDouble.
                        cboStrength.Text = m_Slab.BarDouble.SUpper.Strength;
                        DataRow[] rows = m_Table.Select("Direction = '短辺' AND Side = '上端筋'");
                        if (rows.Length != 0)
                        {
                            rows[0]["Bar1"] = m_Slab.BarDouble.SUpper.Bar;
                            rows[0]["Pitch1"] = m_Slab.BarDouble.SUpper.Pitch;
                        }
                        rows = m_Table.Select("Direction = '短辺' AND Side = '下端筋'");
                        if (rows.Length != 0)
                        {
                            rows[0]["Bar1"] = m_Slab.BarDouble.SLower.Bar;
                            rows[0]["Pitch1"] = m_Slab.BarDouble.SLower.Pitch;
                        }
                        rows = m_Table.Select("Direction = '長辺' AND Side = '上端筋'");
                        if (rows.Length != 0)
                        {
                            rows[0]["Bar1"] = m_Slab.BarDouble.LUpper.Bar;
                            rows[0]["Pitch1"] = m_Slab.BarDouble.LUpper.Pitch;
                        }
                        rows = m_Table.Select("Direction = '長辺' AND Side = '下端筋'");
                        if (rows.Length != 0)
                        {
                            rows[0]["Bar1"] = m_Slab.BarDouble.LLower.Bar;
                            rows[0]["Pitch1"] = m_Slab.BarDouble.LLower.Pitch;
                        }
                    }
                    else if(m_Slab.BarForm=="1方向")
                    {
                        // 1方向 reads the same BarDouble record into the 主筋 and 配力筋 rows, matching
                        // how btnUpdate_Click stores it.
                        cboStrength.Text = m_Slab.BarDouble.SUpper.Strength;
                        DataRow[] rows = m_Table.Select("Direction = '主筋' AND Side = '上端筋'");
                        if (rows.Length != 0)
                        {
                            rows[0]["Bar1"] = m_Slab.BarDouble.SUpper.Bar;
                            rows[0]["Pitch1"] = m_Slab.BarDouble.SUpper.Pitch;
                        }
                        rows = m_Table.Select("Direction = '主筋' AND Side = '下端筋'");
                        if (rows.Length != 0)
                        {
                            rows[0]["Bar1"] = m_Slab.BarDouble.SLower.Bar;
                            rows[0]["Pitch1"] = m_Slab.BarDouble.SLower.Pitch;
                        }
                        rows = m_Table.Select("Direction = '配力筋' AND Side = '上端筋'");
                        if (rows.Length != 0)
                        {
                            rows[0]["Bar1"] = m_Slab.BarDouble.LUpper.Bar;
                            rows[0]["Pitch1"] = m_Slab.BarDouble.LUpper.Pitch;
                        }
                        rows = m_Table.Select("Direction = '配力筋' AND Side = '下端筋'");
                        if (rows.Length != 0)
                        {
                            rows[0]["Bar1"] = m_Slab.BarDouble.LLower.Bar;
                            rows[0]["Pitch1"] = m_Slab.BarDouble.LLower.Pitch;
                        }
                    }
                    else    // 1方向2分割
                    {
                        // Any form text other than the three above is treated as 1方向2分割 here.
                        cboStrength.Text = m_Slab.BarBase.SUpper.Strength;
                        DataRow[] rows = m_Table.Select("Direction = '主筋' AND Side = '上端筋'");
                        if (rows.Length != 0)
                        {
                            // Column 1 is the base and column 2 the tip, matching the 根元 and 先端
                            // headers that ShowTable sets.
                            rows[0]["Bar1"] = m_Slab.BarBase.SUpper.Bar;
                            rows[0]["Pitch1"] = m_Slab.BarBase.SUpper.Pitch;
                            rows[0]["Bar2"] = m_Slab.BarTip.SUpper.Bar;
                            rows[0]["Pitch2"] = m_Slab.BarTip.SUpper.Pitch;
                        }
                        rows = m_Table.Select("Direction = '主筋' AND Side = '下端筋'");
                        if (rows.Length != 0)
                        {
                            rows[0]["Bar1"] = m_Slab.BarBase.SLower.Bar;
                            rows[0]["Pitch1"] = m_Slab.BarBase.SLower.Pitch;
                            rows[0]["Bar2"] = m_Slab.BarTip.SLower.Bar;
                            rows[0]["Pitch2"] = m_Slab.BarTip.SLower.Pitch;
                        }
                        rows = m_Table.Select("Direction = '配力筋' AND Side = '上端筋'");
                        if (rows.Length != 0)
                        {
                            // The 配力筋 rows take only column 1, from BarTransverse.
                            rows[0]["Bar1"] = m_Slab.BarTransverse.LUpper.Bar;
                            rows[0]["Pitch1"] = m_Slab.BarTransverse.LUpper.Pitch;
                        }
                        rows = m_Table.Select("Direction = '配力筋' AND Side = '下端筋'");
                        if (rows.Length != 0)
                        {
                            rows[0]["Bar1"] = m_Slab.BarTransverse.LLower.Bar;
                            rows[0]["Pitch1"] = m_Slab.BarTransverse.LLower.Pitch;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw new System.ApplicationException(ex.Message + "(" + this.Name + ".LoadSection)");
            }
        }
        // 断面ﾘｽﾄに反映
        private void UpdateSectionList()
        {
            // Writes the edited section into the list form's parent Table and ChildTable, both
            // keyed on m_Id. The values come from the controls and from GetTableData.
            try
            {
                // 断面ﾃｰﾌﾞﾙを更新
                string stmt = "Id = " + m_Id.ToString();
                // CurrentRows excludes rows already deleted from the list table, so a removed
                // section is not matched.
                DataRow[] rows = m_FormSectionList.Table.Select(stmt,string.Empty,DataViewRowState.CurrentRows);
                // Missing Id means a new section, so a full row is added. Otherwise only the
                // numeric and grade columns are overwritten in place.
                if (rows.Length == 0)
                {
                    // A new parent row takes every column from the controls, with the numbers
                    // converted from the text boxes.
                    DataRow r = m_FormSectionList.Table.NewRow();
                    r["Id"] = m_Id;
                    r["Name"] = txtCode.Text;
                    r["T"] = Convert.ToSingle(txtThickness.Text);
                    r["BarForm"] = cboBarForm.Text;
                    r["BarType"] = cboBarType.Text;
                    r["Fc"] = cboFc.Text;
                    r["Strength"] = cboStrength.Text;
                    r["Ku"] = Convert.ToSingle(txtKu.Text);
                    r["Kl"] = Convert.ToSingle(txtKl.Text);
                    r["Order"] = "";
                    m_FormSectionList.Table.Rows.Add(r);
                }
                else
                {
                    // Name and Id are not rewritten for an existing row. Only the values below
                    // change.
                    rows[0]["T"] = Convert.ToSingle(txtThickness.Text);
                    rows[0]["BarForm"] = cboBarForm.Text;
                    rows[0]["BarType"] = cboBarType.Text;
                    rows[0]["Fc"] = cboFc.Text;
                    rows[0]["Strength"] = cboStrength.Text;
                    rows[0]["Ku"] = Convert.ToSingle(txtKu.Text);
                    rows[0]["Kl"] = Convert.ToSingle(txtKl.Text);
                }

                // 配筋ﾃｰﾌﾞﾙを更新
                rows = m_FormSectionList.ChildTable.Select(stmt,string.Empty,DataViewRowState.CurrentRows);
                // Existing bar rows for this Id are all removed and then rebuilt. This means a
                // change of form or type leaves no rows from the old layout behind.
                for (int i = 0; i < rows.Length; i++)
                {
                    // Select returned an array, so removing rows from the collection inside this
                    // loop does not skip any.
                    m_FormSectionList.ChildTable.Rows.Remove(rows[i]);
                }
                // Each branch below walks the direction and side slots that AddEmptyData created
                // for the form and builds one child row for each slot found.
                if (cboBarForm.Text == "標準")
                {
                    string[] dr ={ "短辺", "長辺" };
                    string[] sd ={ "上端筋", "下端筋" };
                    // A single-layer section has one row per direction, so only one side is
                    // iterated. GetTableData ignores the side for single layers.
                    if (cboBarType.Text == "ｼﾝｸﾞﾙ") sd = new string[] { "上端筋" };
                    // j counts every direction/side slot, including skipped ones, so Order stays 1
                    // to 4 (or 1 to 2 for single) by position. It matches the Order values
                    // AddEmptyData gives the same rows.
                    int j = 0;
                    for (int i = 0; i < dr.Length; i++)
                    {
                        string d = dr[i];
                        for (int k = 0; k < sd.Length; k++)
                        {
                            j++;
                            string s = sd[k];
                            string[] par1 = GetTableData(d, s, "端部").Split(new char[] { ',' });
                            string[] par2 = GetTableData(d, s, "中央").Split(new char[] { ',' });
                            string[] par3 = GetTableData(d, s, "柱列帯").Split(new char[] { ',' });
                            // GetTableData returns "bar,pitch" or an empty string. An empty string
                            // splits into one element, so a slot with no matching row adds no
                            // child row.
                            if (par1.Length == 2 && par2.Length == 2 && par3.Length == 2)
                            {
                                DataRow r = m_FormSectionList.ChildTable.NewRow();
                                r["Id"] = m_Id;
                                r["Direction"] = d;
                                // Side is written only for double layers. Single-layer rows have
                                // no side in the bar table either.
                                if (cboBarType.Text == "ﾀﾞﾌﾞﾙ")
                                    r["Side"] = s;
                                r["Bar1"] = par1[0];
                                r["Pitch1"] = par1[1];
                                r["Bar2"] = par2[0];
                                r["Pitch2"] = par2[1];
                                r["Bar3"] = par3[0];
                                r["Pitch3"] = par3[1];
                                r["Order"] = j.ToString();
                                m_FormSectionList.ChildTable.Rows.Add(r);
                            }
                        }
                    }
                }
                else if (cboBarForm.Text == "2方向")
                {
                    // 2方向 and 1方向 differ only in their direction names, which match the rows
                    // AddEmptyData builds for each.
                    string[] dr ={ "短辺", "長辺" };
                    string[] sd ={ "上端筋", "下端筋" };
                    if (cboBarType.Text == "ｼﾝｸﾞﾙ") sd = new string[] { "上端筋" };
                    int j = 0;
                    for (int i = 0; i < dr.Length; i++)
                    {
                        string d = dr[i];
                        for (int k = 0; k < sd.Length; k++)
                        {
                            j++;
                            string s = sd[k];
                            // No pos is passed, so GetTableData returns column 1.
                            string[] par1 = GetTableData(d, s).Split(new char[] { ',' });
                            if (par1.Length == 2)
                            {
                                DataRow r = m_FormSectionList.ChildTable.NewRow();
                                r["Id"] = m_Id;
                                r["Direction"] = d;
                                if (cboBarType.Text == "ﾀﾞﾌﾞﾙ")
                                    r["Side"] = s;
                                r["Bar1"] = par1[0];
                                r["Pitch1"] = par1[1];
                                r["Order"] = j.ToString();
                                m_FormSectionList.ChildTable.Rows.Add(r);
                            }
                        }
                    }
                }
                else if (cboBarForm.Text == "1方向")
                {
                    string[] dr ={ "主筋", "配力筋" };
                    string[] sd ={ "上端筋", "下端筋" };
                    if (cboBarType.Text == "ｼﾝｸﾞﾙ") sd = new string[] { "上端筋" };
                    int j = 0;
                    for (int i = 0; i < dr.Length; i++)
                    {
                        string d = dr[i];
                        for (int k = 0; k < sd.Length; k++)
                        {
                            j++;
                            string s = sd[k];
                            string[] par1 = GetTableData(d, s).Split(new char[] { ',' });
                            if (par1.Length == 2)
                            {
                                DataRow r = m_FormSectionList.ChildTable.NewRow();
                                r["Id"] = m_Id;
                                r["Direction"] = d;
                                if (cboBarType.Text == "ﾀﾞﾌﾞﾙ")
                                    r["Side"] = s;
                                r["Bar1"] = par1[0];
                                r["Pitch1"] = par1[1];
                                r["Order"] = j.ToString();
                                m_FormSectionList.ChildTable.Rows.Add(r);
                            }
                        }
                    }
                }
                else    // 1方向2分割
                {
                    string[] dr = { "主筋", "配力筋" };
                    string[] sd = { "上端筋", "下端筋" };
                    if (cboBarType.Text == "ｼﾝｸﾞﾙ") sd = new string[] { "上端筋" };
                    int j = 0;
                    for (int i = 0; i < dr.Length; i++)
                    {
                        string d = dr[i];
                        for (int k = 0; k < sd.Length; k++)
                        {
                            j++;
                            string s = sd[k];
                            // 根元 reads column 1 and 先端 reads column 2, as GetTableData handles
                            // them.
                            string[] par1 = GetTableData(d, s, "根元").Split(new char[] { ',' });
                            string[] par2 = GetTableData(d, s, "先端").Split(new char[] { ',' });
                            if(par1.Length == 2 && par2.Length == 2)
                            {
                                DataRow r = m_FormSectionList.ChildTable.NewRow();
                                r["Id"] = m_Id;
                                r["Direction"] = d;
                                if (cboBarType.Text == "ﾀﾞﾌﾞﾙ")
                                    r["Side"] = s;
                                r["Bar1"] = par1[0];
                                r["Pitch1"] = par1[1];
                                r["Bar2"] = par2[0];
                                r["Pitch2"] = par2[1];
                                r["Order"] = j.ToString();
                                m_FormSectionList.ChildTable.Rows.Add(r);
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        // 配筋ﾃｰﾌﾞﾙ検索
        private string GetTableData(string direction, string side, string pos = "")
        {
            // Finds the row for a direction and side in m_Table and returns its bar and pitch as
            // "bar,pitch". Returns an empty string when no row matches.
            try
            {
                // The form text decides which pos values switch the column.
                if(cboBarForm.Text=="標準")
                {
                    // 配筋のﾃｰﾌﾞﾙﾃﾞｰﾀを検索
                    string stmt = "Direction = '" + direction + "' AND Side = '" + side + "'";
                    // Single-layer rows carry no Side value, so they are matched on direction
                    // alone.
                    if (cboBarType.Text == "ｼﾝｸﾞﾙ")
                        stmt = "Direction = '" + direction + "'";
                    // Only the first match is used. AddEmptyData creates at most one row for each
                    // slot.
                    DataRow[] rows = m_Table.Select(stmt, string.Empty, DataViewRowState.CurrentRows);
                    if (rows.Length != 0)
                    {
                        // Column 1 is read first even when pos selects another column, so an empty
                        // Pitch1 throws here. Check requires Pitch1 in every row.
                        string b = rows[0]["Bar1"].ToString();
                        // The pitch goes through float and back to text, so a stored 200 comes out
                        // as "200".
                        float p = Convert.ToSingle(rows[0]["Pitch1"]);
                        // With pos left empty or given as "端部", the value stays Bar1/Pitch1. Only
                        // 中央 and 柱列帯 switch to columns 2 and 3.
                        if (pos == "中央")
                        {
                            b = rows[0]["Bar2"].ToString();
                            p = Convert.ToSingle(rows[0]["Pitch2"]);
                        }
                        else if (pos == "柱列帯")
                        {
                            b = rows[0]["Bar3"].ToString();
                            p = Convert.ToSingle(rows[0]["Pitch3"]);
                        }
                        // An example result is "D13,200". UpdateSectionList splits on the comma,
                        // and none of the bar names in the grid list contain one.
                        return b + "," + p.ToString();
                    }
                }
                else if(cboBarForm.Text == "1方向" || cboBarForm.Text == "2方向")
                {
                    // 配筋のﾃｰﾌﾞﾙﾃﾞｰﾀを検索
                    string stmt = "Direction = '" + direction + "' AND Side = '" + side + "'";
                    if (cboBarType.Text == "ｼﾝｸﾞﾙ")
                        stmt = "Direction = '" + direction + "'";
                    // Both one-column forms ignore pos and return column 1.
                    DataRow[] rows = m_Table.Select(stmt, string.Empty, DataViewRowState.CurrentRows);
                    if (rows.Length != 0)
                    {
                        string b = rows[0]["Bar1"].ToString();
                        float p = Convert.ToSingle(rows[0]["Pitch1"]);
                        return b + "," + p.ToString();
                    }
                }
                else    // 1方向2分割
                {
                    // 配筋のﾃｰﾌﾞﾙﾃﾞｰﾀを検索
                    string stmt = "Direction = '" + direction + "' AND Side = '" + side + "'";
                    if (cboBarType.Text == "ｼﾝｸﾞﾙ")
                        stmt = "Direction = '" + direction + "'";
                    DataRow[] rows = m_Table.Select(stmt, string.Empty, DataViewRowState.CurrentRows);
                    if (rows.Length != 0)
                    {
                        string b = rows[0]["Bar1"].ToString();
                        float p = Convert.ToSingle(rows[0]["Pitch1"]);
                        // 根元 and any other pos read column 1, and only 先端 reads column 2.
                        if (pos == "先端")
                        {
                            b = rows[0]["Bar2"].ToString();
                            p = Convert.ToSingle(rows[0]["Pitch2"]);
                        }
                        return b + "," + p.ToString();
                    }
                }
                // Reached when no row matches the filter. Callers treat this as "skip this slot".
                return string.Empty;
            }
            catch (System.Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        // 平面図を描画
        private void DrawPlan()
        {
            // Redraws the plan from scratch as a fixed 2000 × 2000 sketch with bars at a 200
            // pitch. The bars are coloured and split according to the form and
            // m_IsShortHorizontal.
            try
            {
                // ｸﾘｱ
                dpPlan.ClearAll(false);
                // The drawing origin is moved to the panel centre. For the plan this is 100 × 20 /
                // 2 = 1000, so the fixed 2000 span runs from -1000 to 1000.
                dpPlan.OffsetX = -dpPlan.XPitch * dpPlan.XGrid / 2;
                // The same centring on Y makes the vertical span run from -1000 to 1000 as well.
                dpPlan.OffsetY = -dpPlan.YPitch * dpPlan.YGrid / 2;

                // 変数
                float x1, y1;
                // The plan is a fixed schematic and does not use the pitches, thickness or covers
                // entered on the form.
                float x = 200;              // X配筋ﾋﾟｯﾁ
                float y = 200;              // Y配筋ﾋﾟｯﾁ
                float lx = 2000;            // X方向ｽﾊﾟﾝ
                float ly = 2000;            // Y方向ｽﾊﾟﾝ

                // SYRALIO.LineObject用
                string key = string.Empty;
                // key and layer stay empty and the colour black unless a branch below changes it.
                // w = 2 is the line width for every bar in the plan.
                Color c = Color.Black;
                float w = 2;
                DashStyle d = DashStyle.Solid;
                string layer = string.Empty;

                // Any text other than 標準, 2方向 or 1方向 falls to the last branch, an empty combo
                // included.
                if (cboBarForm.Text == "標準")
                {
                    // 変数を追加
                    float mg = 300;             // 短辺方向主筋間のｼﾞｬﾝｶｽ
                    // ca, cb and cc colour the bars placed along X (full length, end segments,
                    // middle segment). cd, ce and cf colour the bars placed along Y in the same
                    // roles.
                    Color ca = Color.LightBlue;
                    Color cb = Color.Blue;
                    Color cc = Color.DeepSkyBlue;
                    Color cd = Color.Pink;  
                    Color ce = Color.Red;   
                    Color cf = Color.Magenta;   
                    // The colour sets swap with orientation so that each colour stays tied to its
                    // direction when the short side is drawn vertically.
                    if (m_IsShortHorizontal == false)   // 短辺を水平方向にしない場合
                    {
                        ca = Color.Pink;  
                        cb = Color.Red;   
                        cc = Color.Magenta;   
                        cd = Color.LightBlue;
                        ce = Color.Blue;
                        cf = Color.DeepSkyBlue;
                    }

                    // X方向の配筋
                    x1 = -900;      // 端からﾋﾟｯﾁﾌﾞﾚｰｽで配筋しない
                    // The -900 start is half a pitch in from the edge, giving bars at -900, -700,
                    // …, 900 (10 per direction). The first loop draws full-length end bars up to
                    // -lx/4 = -500.
                    while (x1 < -lx / 4)
                    {
                        PointF p1 = new PointF(x1, -ly / 2);
                        PointF p2 = new PointF(x1, ly / 2);
                        LineObject l = new LineObject(p1, p2, key, ca, w, d, layer);
                        dpPlan.Lines.Add(l);
                        // After -900 and -700 the next value is -500, which fails the test and
                        // starts the split loop.
                        x1 += x;
                    }
                    // The bars from -500 to 500 inclusive are split into three segments. Each end
                    // segment reaches -ly/4 + mg/2 = -350 or starts at 350. The middle segment
                    // runs from -650 to 650, so each join overlaps by mg = 300.
                    while (x1 <= lx / 4)
                    {
                        // This loop takes x1 = -500, -300, -100, 100, 300 and 500, giving six
                        // split bars of three lines each.
                        PointF p1 = new PointF(x1, -ly / 2);
                        PointF p2 = new PointF(x1, -ly / 4 + mg / 2);
                        LineObject l = new LineObject(p1, p2, key, cb, w, d, layer);
                        dpPlan.Lines.Add(l);
                        // The middle segment is shifted 15 so that it sits beside, not on top of,
                        // the end segments where they overlap.
                        p1 = new PointF(x1 + 15, -ly / 4 - mg / 2);
                        p2 = new PointF(x1 + 15, ly / 4 + mg / 2);
                        l = new LineObject(p1, p2, key, cc, w, d, layer);
                        dpPlan.Lines.Add(l);
                        p1 = new PointF(x1, ly / 4 - mg / 2);
                        p2 = new PointF(x1, ly / 2);
                        l = new LineObject(p1, p2, key, cb, w, d, layer);
                        dpPlan.Lines.Add(l);
                        x1 += x;
                    }
                    // These loops continue from the x1 and y1 left by the previous loops, so the
                    // three zones must stay in this order.
                    while (x1 < lx / 2)
                    {
                        // This leaves x1 = 700 and 900, mirroring -900 and -700. At 1100 the loop
                        // ends.
                        PointF p1 = new PointF(x1, -ly / 2);
                        PointF p2 = new PointF(x1, ly / 2);
                        LineObject l = new LineObject(p1, p2, key, ca, w, d, layer);
                        dpPlan.Lines.Add(l);
                        x1 += x;
                    }

                    // Y方向の配筋
                    y1 = -900;      // 端からﾋﾟｯﾁﾌﾞﾚｰｽで配筋しない
                    // The Y bars repeat the same three zones with the axes swapped: -900 and -700
                    // full, -500 to 500 split, and 700 and 900 full.
                    while (y1 < -ly / 4)
                    {
                        PointF p1 = new PointF(-lx / 2, y1);
                        PointF p2 = new PointF(lx / 2, y1);
                        LineObject l = new LineObject(p1, p2, key, cd, w, d, layer);
                        dpPlan.Lines.Add(l);
                        y1 += y;
                    }
                    while (y1 <= ly / 4)
                    {
                        PointF p1 = new PointF(-lx / 2, y1);
                        PointF p2 = new PointF(-lx / 4 + mg / 2, y1);
                        LineObject l = new LineObject(p1, p2, key, ce, w, d, layer);
                        dpPlan.Lines.Add(l);
                        // The middle segment is raised 15 for the same reason that the X middle
                        // segment is shifted right.
                        p1 = new PointF(-lx / 4 - mg / 2, y1 + 15);
                        p2 = new PointF(lx / 4 + mg / 2, y1 + 15);
                        l = new LineObject(p1, p2, key, cf, w, d, layer);
                        dpPlan.Lines.Add(l);
                        p1 = new PointF(lx / 4 - mg / 2, y1);
                        p2 = new PointF(lx / 2, y1);
                        l = new LineObject(p1, p2, key, ce, w, d, layer);
                        dpPlan.Lines.Add(l);
                        y1 += y;
                    }
                    while (y1 < ly / 2)
                    {
                        PointF p1 = new PointF(-lx / 2, y1);
                        PointF p2 = new PointF(lx / 2, y1);
                        LineObject l = new LineObject(p1, p2, key, cd, w, d, layer);
                        dpPlan.Lines.Add(l);
                        y1 += y;
                    }
                }
                else if (cboBarForm.Text == "2方向" || cboBarForm.Text == "1方向")
                {
                    // X方向の配筋
                    if (m_IsShortHorizontal) // 短辺を水平方向
                        c = Color.Blue;
                    else
                        c = Color.Red;
                    // Both directions draw full-length bars at the same fixed 200 pitch from -900
                    // to 900. Only the colours depend on orientation.
                    x1 = -900;      // 端からﾋﾟｯﾁﾌﾞﾚｰｽで配筋しない
                    // Ten bars, at -900 to 900. At 1100 the loop ends.
                    while (x1 < lx / 2)
                    {
                        PointF p1 = new PointF(x1, -ly / 2);
                        PointF p2 = new PointF(x1, ly / 2);
                        LineObject l = new LineObject(p1, p2, key, c, w, d, layer);
                        dpPlan.Lines.Add(l);
                        x1 += x;
                    }
                    
                    // Y方向の配筋
                    if (m_IsShortHorizontal) // 短辺を水平方向
                        c = Color.Red;
                    else
                        c = Color.Blue;
                    y1 = -900;      // 端からﾋﾟｯﾁﾌﾞﾚｰｽで配筋しない
                    while (y1 < ly / 2)
                    {
                        PointF p1 = new PointF(-lx / 2, y1);
                        PointF p2 = new PointF(lx / 2, y1);
                        LineObject l = new LineObject(p1, p2, key, c, w, d, layer);
                        dpPlan.Lines.Add(l);
                        y1 += y;
                    }
                }
                else    // 1方向2分割
                {
                    // 変数を追加
                    float cst = 300;             // 短辺方向主筋間のｼﾞｬﾝｶｽ
                    // ce and cf colour the two segments of each split main bar, and cg colours the
                    // unsplit bars in the other direction.
                    Color ce =  Color.Red;
                    Color cf = Color.Magenta;
                    Color cg = Color.DeepSkyBlue;
                    // When the short side is horizontal, the split main bars are the horizontal
                    // lines at each y1.
                    if (m_IsShortHorizontal)
                    {
                        // X方向の配筋
                        x1 = -900;      // 端からﾋﾟｯﾁﾌﾞﾚｰｽで配筋しない
                        // In 1方向2分割 the main bars are split in two. One segment runs from the edge
                        // to cst = 300 and the other from -cst to the opposite edge, so they
                        // overlap over the 600 from -300 to 300.
                        while (x1 < lx / 2)
                        {
                            PointF p1 = new PointF(x1, -ly / 2);
                            PointF p2 = new PointF(x1, ly / 2);
                            LineObject l = new LineObject(p1, p2, key, cg, w, d, layer);
                            dpPlan.Lines.Add(l);
                            x1 += x;
                        }
                        
                        // Y方向の配筋
                        y1 = -900;      // 端からﾋﾟｯﾁﾌﾞﾚｰｽで配筋しない
                        while (y1 < ly / 2)
                        {
                            PointF p1 = new PointF(-lx / 2, y1);
                            // The first segment runs from the left edge at -1000 to 300.
                            PointF p2 = new PointF(cst, y1);
                            LineObject l = new LineObject(p1, p2, key, ce, w, d, layer);
                            dpPlan.Lines.Add(l);
                            // The second segment is raised 15 so that the overlap shows as two
                            // parallel bars.
                            p1 = new PointF(-cst, y1 + 15);
                            p2 = new PointF(lx / 2, y1 + 15);
                            l = new LineObject(p1, p2, key, cf, w, d, layer);
                            dpPlan.Lines.Add(l);
                            y1 += y;
                        }
                    }
                    else
                    {
                        // X方向の配筋
                        x1 = -900;      // 端からﾋﾟｯﾁﾌﾞﾚｰｽで配筋しない
                        // With the short side vertical, the split main bars run along X instead of
                        // Y. The same -1000 to 300 and -300 to 1000 segments are used.
                        while (x1 < lx / 2)
                        {
                            PointF p1 = new PointF(x1, -ly / 2);
                            PointF p2 = new PointF(x1, cst);
                            LineObject l = new LineObject(p1, p2, key, ce, w, d, layer);
                            dpPlan.Lines.Add(l);
                            p1 = new PointF(x1 + 15, -cst);
                            p2 = new PointF(x1 + 15, ly / 2);
                            l = new LineObject(p1, p2, key, cf, w, d, layer);
                            dpPlan.Lines.Add(l);
                            x1 += x;
                        }
                        
                        // Y方向の配筋
                        y1 = -900;      // 端からﾋﾟｯﾁﾌﾞﾚｰｽで配筋しない
                        while (y1 < ly / 2)
                        {
                            PointF p1 = new PointF(-lx / 2, y1);
                            PointF p2 = new PointF(lx / 2, y1);
                            LineObject l = new LineObject(p1, p2, key, cg, w, d, layer);
                            dpPlan.Lines.Add(l);
                            y1 += y;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
            }
        }
        // 断面図を描画
        private void DrawSection()
        {
            // Redraws a fixed 550-wide cross-section. It draws two grey faces, then each bar layer
            // as either a pair of lines or a row of circles, with that choice and the colours
            // swapped by m_IsShortHorizontal.
            try
            {
                // ｸﾘｱ
                dpSection.ClearAll(false);
                // The origin is moved to the panel centre: 30 × 24 / 2 = 360 across and 30 × 10 /
                // 2 = 150 up.
                dpSection.OffsetX = -dpSection.XPitch * dpSection.XGrid / 2;
                dpSection.OffsetY = -dpSection.YPitch * dpSection.YGrid / 2;

                // 変数
                float w = 550;              // ｽﾗﾌﾞ幅
                float h1 = 14;              // 鉄筋の径
                float c = 40;               // ｶﾌﾞﾘ
                float p = 125;              // ﾋﾟｯﾁ
                float h2 = 200;             // ｽﾗﾌﾞ成
                // A single-layer slab is drawn 150 thick instead of 200. The faces then sit at ±75
                // instead of ±100.
                if (cboBarType.Text == "ｼﾝｸﾞﾙ") h2 = 150;
                // The bottom face at y = -h2/2, which is -100 for a double layer, is drawn first.
                // The top face at +h2/2 follows.
                PointF p1 = new PointF(-w / 2, -h2 / 2);
                PointF p2 = new PointF(w / 2, -h2 / 2);

                // SYRALIO.LineObject用
                string key = string.Empty;
                // The faces are grey at width 2. The bar branches below switch to width 1.
                Color c1 = Color.DarkGray;
                float w1 = 2;
                DashStyle h = DashStyle.Solid;
                string layer = string.Empty;
            
                // ｽﾗﾌﾞ線
                LineObject l1 = new LineObject(p1, p2, key, c1, w1, h, layer);
                dpSection.Lines.Add(l1);
                
                p1 = new PointF(-w / 2, h2 / 2);
                p2 = new PointF(w / 2, h2 / 2);
                l1 = new LineObject(p1, p2, key, c1, w1, h, layer);
                dpSection.Lines.Add(l1);

                // 配筋
                if (cboBarType.Text != "ｼﾝｸﾞﾙ")
                {
                    if (m_IsShortHorizontal)    // 短辺を水平方向に描く場合
                    {
                        c1 = Color.Red;
                        w1 = 1;
                        // For a double layer, the red bar lines lie at -100 + 40 = -60 and -46,
                        // and mirrored at 60 and 46.
                        p1 = new PointF(-w / 2, -h2 / 2 + c);
                        p2 = new PointF(w / 2, -h2 / 2 + c);
                        l1 = new LineObject(p1, p2, key, c1, w1, h, layer);
                        dpSection.Lines.Add(l1);
                        p1 = new PointF(-w / 2, -h2 / 2 + c + h1);
                        p2 = new PointF(w / 2, -h2 / 2 + c + h1);
                        l1 = new LineObject(p1, p2, key, c1, w1, h, layer);
                        dpSection.Lines.Add(l1);
                        p1 = new PointF(-w / 2, h2 / 2 - c);
                        p2 = new PointF(w / 2, h2 / 2 - c);
                        l1 = new LineObject(p1, p2, key, c1, w1, h, layer);
                        dpSection.Lines.Add(l1);
                        p1 = new PointF(-w / 2, h2 / 2 - c - h1);
                        p2 = new PointF(w / 2, h2 / 2 - c - h1);
                        l1 = new LineObject(p1, p2, key, c1, w1, h, layer);
                        dpSection.Lines.Add(l1);

                        c1 = Color.Blue;
                        // The circles are 14 across, the same as the bar diameter h1.
                        PointShapeEnum ps = PointShapeEnum.Circle;
                        SizeF s = new SizeF(h1, h1);
                        // Dots start at -1.5 × 125 = -187.5 and step by 125 while x < 275, giving
                        // 4 dots: -187.5, -62.5, 62.5 and 187.5.
                        float x = -1.5f * p;
                        while(x < w/2)
                        {          
                            PointF p3 = new PointF(x, -h2 / 2 + c + h1 + h1 / 2 + 2);   // 数値はﾏｰｶｰの引き出し線をはみ出さないよう経験値で決めた
                            PointObject po3 = new PointObject(p3, key, ps, s, c1, w1, h, layer);
                            // This mirrors the lower marker. For example, 100 - 40 - 14 - 7 - 2
                            // gives 37.
                            PointF p4 = new PointF(x, h2 / 2 - c - h1 - h1 / 2 - 2);
                            PointObject po4 = new PointObject(p4, key, ps, s, c1, w1, h, layer);
                            dpSection.Points.Add(po3);
                            dpSection.Points.Add(po4);
                            x += p;
                        }
                    }
                    else    // 短辺を水平方向に描かない場合
                    {
                        c1 = Color.Red;
                        w1 = 1;
                        PointShapeEnum ps = PointShapeEnum.Circle;
                        SizeF s = new SizeF(h1, h1);
                        // These are the same four x positions as in the other branch: -187.5,
                        // -62.5, 62.5 and 187.5.
                        float x = -1.5f * p;
                        while (x < w/2)
                        {
                            // With the short side vertical, the red dots sit in the outer layer at
                            // -100 + 40 + 7 = -53 and 53. The blue lines sit inside them, at -44
                            // and -30 and at 44 and 30.
                            PointF p3 = new PointF(x, -h2 / 2 + c + h1 / 2);
                            PointObject po3 = new PointObject(p3, key, ps, s, c1, w1, h, layer);
                            PointF p4 = new PointF(x, h2 / 2 - c - h1 / 2);
                            PointObject po4 = new PointObject(p4, key, ps, s, c1, w1, h, layer);
                            dpSection.Points.Add(po3);
                            dpSection.Points.Add(po4);
                            x += p;
                        }

                        c1 = Color.Blue;
                        p1 = new PointF(-w / 2, -h2 / 2 + c + h1 + 2);
                        p2 = new PointF(w / 2, -h2 / 2 + c + h1 + 2);
                        l1 = new LineObject(p1, p2, key, c1, w1, h, layer);
                        dpSection.Lines.Add(l1);
                        p1 = new PointF(-w / 2, -h2 / 2 + c + h1 + h1 + 2);
                        p2 = new PointF(w / 2, -h2 / 2 + c + h1 + h1 + 2);
                        l1 = new LineObject(p1, p2, key, c1, w1, h, layer);
                        dpSection.Lines.Add(l1);
                        p1 = new PointF(-w / 2, h2 / 2 - c - h1 - 2);
                        p2 = new PointF(w / 2, h2 / 2 - c - h1 - 2);
                        l1 = new LineObject(p1, p2, key, c1, w1, h, layer);
                        dpSection.Lines.Add(l1);
                        p1 = new PointF(-w / 2, h2 / 2 - c - h1 - h1 - 2);
                        p2 = new PointF(w / 2, h2 / 2 - c - h1 - h1 - 2);
                        l1 = new LineObject(p1, p2, key, c1, w1, h, layer);
                        dpSection.Lines.Add(l1);
                    }
                }
                else    // ｼﾝｸﾞﾙ
                {
                    if (m_IsShortHorizontal)    // 短辺を水平方向に描く場合
                    {
                        c1 = Color.Red;
                        w1 = 1;
                        // A single layer is drawn at mid-depth. The red lines sit at 0 and -14 and
                        // the blue dots at 9, clear of the upper line.
                        p1 = new PointF(-w / 2, 0);
                        p2 = new PointF(w / 2, 0);
                        l1 = new LineObject(p1, p2, key, c1, w1, h, layer);
                        dpSection.Lines.Add(l1);
                        // The second line at -14 sits one bar diameter below the first line at 0.
                        p1 = new PointF(-w / 2, -h1);
                        p2 = new PointF(w / 2, -h1);
                        l1 = new LineObject(p1, p2, key, c1, w1, h, layer);
                        dpSection.Lines.Add(l1);

                        c1 = Color.Blue;
                        PointShapeEnum ps = PointShapeEnum.Circle;
                        SizeF s = new SizeF(h1, h1);
                        float x = -1.5f * p;
                        while (x < w/2)
                        {
                            PointF p3 = new PointF(x, h1 / 2 + 2);
                            PointObject po3 = new PointObject(p3, key, ps, s, c1, w1, h, layer);
                            dpSection.Points.Add(po3);
                            x += p;
                        }
                    }
                    else    // 短辺を水平方向に描かない場合
                    {
                        c1 = Color.Red;
                        w1 = 1;
                        PointShapeEnum ps = PointShapeEnum.Circle;
                        SizeF s = new SizeF(h1, h1);
                        float x = -1.5f * p;
                        while (x < w/2)
                        {
                            // With the short side vertical, the red dots at -7 lie below the blue
                            // lines at 2 and 16.
                            PointF p3 = new PointF(x, -h1 / 2);
                            PointObject po3 = new PointObject(p3, key, ps, s, c1, w1, h, layer);
                            dpSection.Points.Add(po3);
                            x += p;
                        }

                        c1 = Color.Blue;
                        p1 = new PointF(-w / 2, 2);
                        p2 = new PointF(w / 2, 2);
                        l1 = new LineObject(p1, p2, key, c1, w1, h, layer);
                        dpSection.Lines.Add(l1);
                        p1 = new PointF(-w / 2, h1 + 2);
                        p2 = new PointF(w / 2, h1 + 2);
                        l1 = new LineObject(p1, p2, key, c1, w1, h, layer);
                        dpSection.Lines.Add(l1);
                    }
                }

                // 方向のｺﾒﾝﾄ
                string[] s1 = { "短辺方向…赤,長辺方向…青" };
                // The substring test covers "1方向2分割" too, so both one-way forms get the 主筋/配力筋
                // legend.
                if (cboBarForm.Text.IndexOf("1方向") != -1)
                    s1 = new string[] { "主筋方向…赤,配力筋方向…青" };
                // The legend is placed left of and below the slab, at (-305, -h2). For a double
                // layer that is -200.
                PointF sp = new PointF(-w / 2 - 30, -h2);
                Font f = new Font("ＭＳ ゴシック", 8);
                // Angle 0 draws the legend horizontally in black.
                StringObject so = new StringObject(s1[0], sp, 0f, f, Color.Black);
                dpSection.Strings.Add(so);
            }
            catch (System.Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        // 配筋ﾃｰﾌﾞﾙを表示
        private void ShowTable()
        {
            // Binds fg to a view of m_Table sorted by Order. It then sets the headers, widths,
            // combo lists and visible columns for the current form.
            try
            {
                // Redraw is restored in finally, so an exception while configuring the grid never
                // leaves it frozen.
                fg.Redraw = false;

                // ﾃﾞｰﾀをｾｯﾄ
                string stmt = string.Empty;
                string order = "Order";
                // The view sorts on the Order text. This matches numeric order only while the
                // values stay single digits, as the "1" to "4" from AddEmptyData do.
                DataView dv = new DataView(m_Table, stmt, order, DataViewRowState.CurrentRows);
                // The column settings below are applied after binding on every call.
                fg.DataSource = dv;

                // ﾌﾟﾛﾊﾟﾃｨ
                fg.ShowCursor = false;
                // ShowErrors lets the grid show the column errors that Check sets on the DataRows.
                fg.ShowErrors = true;
                fg.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
                // Rows come only from AddEmptyData. The user can edit cells but cannot add or
                // delete rows.
                fg.AllowAddNew = false;
                fg.AllowEditing = true;
                fg.AllowDelete = false;
                fg.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
                fg.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.RestrictCols;
                // Two fixed header rows hold a group label and a unit label. Grid columns 1 to 9
                // map in order to the table columns Direction through Order, and fg_MouseMove and
                // Check rely on these indices.
                fg.Rows.Fixed = 2;
                // The direction and side columns stay in view when the grid scrolls sideways.
                fg.Cols.Frozen = 2;
                // Header row 0 merges equal adjacent labels, so each 端部/中央/柱列帯 spans its bar and
                // pitch columns. Columns 1 and 2 merge repeated direction and side text.
                fg.Rows[0].AllowMerging = true;
                fg.Cols[1].AllowMerging = true;
                fg.Cols[2].AllowMerging = true;
                // Direction and side are set by AddEmptyData and are read-only here.
                fg.Cols[1].AllowEditing = false;
                fg.Cols[2].AllowEditing = false;
                
                // ﾍｯﾀﾞ
                fg[0, 1] = "方向";
                fg[0, 2] = "部位";
                fg[0, 3] = "端部"; fg[0, 4] = "端部"; fg[0, 5] = "中央"; fg[0, 6] = "中央"; fg[0, 7] = "柱列帯"; fg[0, 8] = "柱列帯";
                fg[0, 9] = "表示順";
                fg[1, 1] = "方向";
                fg[1, 2] = "部位";
                fg[1, 3] = "鉄筋径"; fg[1, 4] = "ﾋﾟｯﾁ"; fg[1, 5] = "鉄筋径"; fg[1, 6] = "ﾋﾟｯﾁ"; fg[1, 7] = "鉄筋径"; fg[1, 8] = "ﾋﾟｯﾁ";
                fg[1, 9] = "表示順";
                // Starts at 1, because column 0 is the hidden row header.
                for (int i = 1; i < fg.Cols.Count; i++)
                {
                    fg.Cols[i].TextAlignFixed = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
                    fg.Cols[i].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
                }
                // This list also serves as the validation list in Check. Any bar name added or
                // removed here changes what Check accepts.
                fg.Cols[3].ComboList = "D10|D13|D16|D19|D22|D10D13|D13D16|D16D19|D19D22";
                fg.Cols[5].ComboList = "D10|D13|D16|D19|D22|D10D13|D13D16|D16D19|D19D22";
                fg.Cols[7].ComboList = "D10|D13|D16|D19|D22|D10D13|D13D16|D16D19|D19D22";

                // 幅
                fg.Cols[0].Width = 0;
                // Column 0 is the row header, hidden by width 0 just above.
                fg.Cols[1].Width = 45;
                fg.Cols[2].Width = 50;
                fg.Cols[3].Width = 55;
                fg.Cols[4].Width = 45;
                fg.Cols[5].Width = 55;
                fg.Cols[6].Width = 45;
                fg.Cols[7].Width = 55;
                fg.Cols[8].Width = 45;
                // Order is needed for sorting but is never shown.
                fg.Cols[9].Visible = false;
                fg.Rows.MinSize = 19;

                // 非表示等
                if (cboBarForm.Text == "1方向"|| cboBarForm.Text == "2方向")
                {
                    // For 2方向 and 1方向 only the first bar and pitch are used, so columns 5 to 8 are
                    // hidden. The group header is relabelled so it no longer reads as the end
                    // zone.
                    fg[0, 3] = "全断面";
                    fg[0, 4] = "全断面";
                    fg.Cols[5].Visible = false;
                    fg.Cols[6].Visible = false;
                    fg.Cols[7].Visible = false;
                    fg.Cols[8].Visible = false;
                    // Single-layer rows have no side, so the 部位 column is hidden for them.
                    if (cboBarType.Text == "ｼﾝｸﾞﾙ") fg.Cols[2].Visible = false;
                }
                else if(cboBarForm.Text == "1方向2分割")
                {
                    // For 1方向2分割, columns 3/4 are the root and 5/6 are the tip, and the third pair
                    // is hidden.
                    fg[0, 3] = "根元";
                    fg[0, 4] = "根元";
                    fg[0, 5] = "先端";
                    fg[0, 6] = "先端";
                    fg.Cols[7].Visible = false;
                    fg.Cols[8].Visible = false;
                }
            }
            catch (System.Exception ex)
            {
                throw new System.ApplicationException(ex.Message + "(" + this.Name + ".ShowTable)");
            }
            finally
            {
                fg.Redraw = true;
            }
        }
        /// <summary>
        /// Validates the text boxes, the combo boxes and every bar row. Each failure is marked with
        /// an icon or a cell error, and the return value shows whether all passed.
        /// </summary>
        private bool Check()
        {
            bool ret = true;

            //ｺﾝﾄﾛｰﾙ
            Rcd.ClearErrIcon(err, this);
            // Icons and cell errors from the previous run are cleared first. Otherwise a corrected
            // field would keep its old mark.
            Rcd.ClearGridErr(m_Table);
            // Every test runs even after one fails, so the user sees all problem fields at once
            // rather than one at a time.
            if (txtCode.Text == string.Empty)
            {
                ret = false;
                err.SetError(txtCode, "入力して下さい。");
            }
            // Information.IsNumeric is the Visual Basic numeric test. Only text it accepts reaches
            // Convert.ToSingle.
            if (Information.IsNumeric(txtThickness.Text))
            {
                // The thickness must be strictly positive. Zero fails, as does non-numeric text.
                float f = Convert.ToSingle(txtThickness.Text);
                if (f <= 0)
                {
                    ret = false;
                    err.SetError(txtThickness, "0より大きい数値を入力して下さい。");
                }
            }
            else
            {
                ret = false;
                err.SetError(txtThickness, "0より大きい数値を入力して下さい。");
            }
            if (Information.IsNumeric(txtKu.Text))
            {
                // A cover of 0 is accepted, and only negative or non-numeric values fail. The same
                // applies to the bottom cover below.
                float f = Convert.ToSingle(txtKu.Text);
                if (f < 0)
                {
                    ret = false;
                    err.SetError(txtKu, "0以上の数値を入力して下さい。");
                }
            }
            else
            {
                ret = false;
                err.SetError(txtKu, "0以上の数値を入力して下さい。");
            }
            if (Information.IsNumeric(txtKl.Text))
            {
                float f = Convert.ToSingle(txtKl.Text);
                if (f < 0)
                {
                    ret = false;
                    err.SetError(txtKl, "0以上の数値を入力して下さい。");
                }
            }
            else
            {
                ret = false;
                err.SetError(txtKl, "0以上の数値を入力して下さい。");
            }
            // Text typed into an editable combo box that is not in its list leaves SelectedIndex
            // at -1, so it fails here.
            if (cboBarForm.SelectedIndex == -1)
            {
                ret = false;
                err.SetError(cboBarForm, "選択して下さい。");
            }
            if (cboBarType.SelectedIndex == -1)
            {
                ret = false;
                err.SetError(cboBarType, "選択して下さい。");
            }
            if (cboStrength.SelectedIndex == -1)
            {
                ret = false;
                err.SetError(cboStrength, "選択して下さい。");
            }
            // FC may be left empty. If given, it must be "FC" followed by a number: "FC24" passes,
            // while "FC" alone and "Fc24" fail, because the test is case-sensitive.
            if (cboFc.Text != string.Empty)
            {
                // The length test keeps Substring(2) non-empty, so IsNumeric never sees an empty
                // string here.
                if (cboFc.Text.Length > 2)
                {
                    if (cboFc.Text.Substring(0, 2) != "FC" || Information.IsNumeric(cboFc.Text.Substring(2)) == false)
                    {
                        ret = false;
                        err.SetError(cboFc, "「FCxx」という形式で入力して下さい。");
                    }
                }
                else
                {
                    ret = false;
                    err.SetError(cboFc, "「FCxx」という形式で入力して下さい。");
                }
            }

            // ﾃﾞｰﾀ
            for (int i = 0; i < m_Table.Rows.Count; i++)
            {
                // Column 1 is checked in every row, whatever the form or type.
                DataRow r = m_Table.Rows[i];
                string dr = r["Direction"].ToString();          // 方向
                string sd = r["Side"].ToString();               // 上端/下端
                string b1 = r["Bar1"].ToString();               // 鉄筋1
                string p1 = r["Pitch1"].ToString();             // ﾋﾟｯﾁ1
                // The bar name must be one of the grid's combo entries, so an empty cell fails.
                if(fg.ComboListContains(fg.Cols[3],b1)==false)
                {
                    // SetColumnError marks the cell, and the grid shows it because ShowTable set
                    // ShowErrors.
                    ret = false;
                    r.SetColumnError("Bar1", "ﾘｽﾄから選択して下さい。");
                }
                // A pitch must be a number above 0, so 0, negative values and an empty cell all
                // fail.
                if (Information.IsNumeric(p1))
                {
                    float f = Convert.ToSingle(p1);
                    if (f <= 0)
                    {
                        ret = false;
                        r.SetColumnError("Pitch1", "0より大きい数値を入力して下さい。");
                    }
                }
                else
                {
                    ret = false;
                    r.SetColumnError("Pitch1", "0より大きい数値を入力して下さい。");
                }
                // Column 2 is required only for the forms that use it: 標準 and 1方向2分割.
                if (cboBarForm.Text == "標準" || cboBarForm.Text == "1方向2分割")
                {
                    string b2 = r["Bar2"].ToString();           // 鉄筋2
                    string p2 = r["Pitch2"].ToString();         // ﾋﾟｯﾁ2
                    // Column 5 has the same list as column 3, so the same bar names are accepted.
                    if (fg.ComboListContains(fg.Cols[5], b2) == false)
                    {
                        ret = false;
                        r.SetColumnError("Bar2", "ﾘｽﾄから選択して下さい。");
                    }
                    if (Information.IsNumeric(p2))
                    {
                        float f = Convert.ToSingle(p2);
                        if (f <= 0)
                        {
                            ret = false;
                            r.SetColumnError("Pitch2", "0より大きい数値を入力して下さい。");
                        }
                    }
                    else
                    {
                        ret = false;
                        r.SetColumnError("Pitch2", "0より大きい数値を入力して下さい。");
                    }
                }
                // Column 3 is used only by 標準.
                if (cboBarForm.Text == "標準")
                {
                    string b3 = r["Bar3"].ToString();           // 鉄筋3
                    string p3 = r["Pitch3"].ToString();         // ﾋﾟｯﾁ3
                    if (fg.ComboListContains(fg.Cols[7], b3) == false)
                    {
                        ret = false;
                        r.SetColumnError("Bar3", "ﾘｽﾄから選択して下さい。");
                    }
                    if (Information.IsNumeric(p3))
                    {
                        float f = Convert.ToSingle(p3);
                        if (f <= 0)
                        {
                            ret = false;
                            r.SetColumnError("Pitch3", "0より大きい数値を入力して下さい。");
                        }
                    }
                    else
                    {
                        ret = false;
                        r.SetColumnError("Pitch3", "0より大きい数値を入力して下さい。");
                    }
                }
            }
            // True only when no error icon or cell error was set in this run.
            return ret;
        }
        #endregion
        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// Container for the components created with it, here the ErrorProvider.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes that container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. The cboBarForm and cboBarType items set here are the texts the rest
        /// of the form compares against, and the panel grid sizes fix the centring in DrawPlan and
        /// DrawSection. Only Load is attached here; the other handlers come from AddHandler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSecSlab));
            this.txtKl = new System.Windows.Forms.TextBox();
            this.txtThickness = new System.Windows.Forms.TextBox();
            this.lblThickness = new System.Windows.Forms.Label();
            this.txtKu = new System.Windows.Forms.TextBox();
            this.lblKt = new System.Windows.Forms.Label();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.lblCode = new System.Windows.Forms.Label();
            this.cboFc = new System.Windows.Forms.ComboBox();
            this.lblFc = new System.Windows.Forms.Label();
            this.cboBarForm = new System.Windows.Forms.ComboBox();
            this.lblBarArrangement = new System.Windows.Forms.Label();
            this.cboBarType = new System.Windows.Forms.ComboBox();
            this.fg = new SYRALIO.C1FlexGridEx();
            this.err = new System.Windows.Forms.ErrorProvider(this.components);
            this.sts = new System.Windows.Forms.StatusStrip();
            this.sl = new System.Windows.Forms.ToolStripStatusLabel();
            this.dpPlan = new SYRALIO.DrawingPanel();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.cboStrength = new System.Windows.Forms.ComboBox();
            this.lblStrength = new System.Windows.Forms.Label();
            this.dpSection = new SYRALIO.DrawingPanel();
            this.chkIsFoundation = new System.Windows.Forms.CheckBox();
            this.chkIsCanti = new System.Windows.Forms.CheckBox();
            this.chkIsEarthen = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.fg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.err)).BeginInit();
            this.sts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dpPlan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dpSection)).BeginInit();
            this.SuspendLayout();
            // 
            // txtKl
            // 
            this.txtKl.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtKl.Location = new System.Drawing.Point(345, 35);
            this.txtKl.Name = "txtKl";
            this.txtKl.Size = new System.Drawing.Size(40, 19);
            this.txtKl.TabIndex = 104;
            this.txtKl.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtThickness
            // 
            this.txtThickness.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtThickness.Location = new System.Drawing.Point(150, 10);
            this.txtThickness.Name = "txtThickness";
            this.txtThickness.Size = new System.Drawing.Size(50, 19);
            this.txtThickness.TabIndex = 103;
            this.txtThickness.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblThickness
            // 
            this.lblThickness.Location = new System.Drawing.Point(100, 10);
            this.lblThickness.Name = "lblThickness";
            this.lblThickness.Size = new System.Drawing.Size(50, 20);
            this.lblThickness.TabIndex = 102;
            this.lblThickness.Text = "ｽﾗﾌﾞ厚:";
            this.lblThickness.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtKu
            // 
            this.txtKu.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtKu.Location = new System.Drawing.Point(300, 35);
            this.txtKu.Name = "txtKu";
            this.txtKu.Size = new System.Drawing.Size(40, 19);
            this.txtKu.TabIndex = 101;
            this.txtKu.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblKt
            // 
            this.lblKt.Location = new System.Drawing.Point(220, 35);
            this.lblKt.Name = "lblKt";
            this.lblKt.Size = new System.Drawing.Size(80, 20);
            this.lblKt.TabIndex = 100;
            this.lblKt.Text = "ｶﾌﾞﾘ(上,下):";
            this.lblKt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCode
            // 
            this.txtCode.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtCode.Location = new System.Drawing.Point(50, 10);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(50, 19);
            this.txtCode.TabIndex = 99;
            // 
            // lblCode
            // 
            this.lblCode.Location = new System.Drawing.Point(10, 10);
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new System.Drawing.Size(40, 20);
            this.lblCode.TabIndex = 98;
            this.lblCode.Text = "符号:";
            this.lblCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboFc
            // 
            this.cboFc.FormattingEnabled = true;
            this.cboFc.Location = new System.Drawing.Point(150, 60);
            this.cboFc.Name = "cboFc";
            this.cboFc.Size = new System.Drawing.Size(60, 20);
            this.cboFc.TabIndex = 111;
            // 
            // lblFc
            // 
            this.lblFc.Location = new System.Drawing.Point(115, 60);
            this.lblFc.Name = "lblFc";
            this.lblFc.Size = new System.Drawing.Size(35, 20);
            this.lblFc.TabIndex = 110;
            this.lblFc.Text = "FC:";
            this.lblFc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboBarForm
            // 
            this.cboBarForm.FormattingEnabled = true;
            this.cboBarForm.Items.AddRange(new object[] {
            "標準",
            "2方向",
            "1方向",
            "1方向2分割"});
            this.cboBarForm.Location = new System.Drawing.Point(50, 35);
            this.cboBarForm.Name = "cboBarForm";
            this.cboBarForm.Size = new System.Drawing.Size(95, 20);
            this.cboBarForm.TabIndex = 114;
            // 
            // lblBarArrangement
            // 
            this.lblBarArrangement.Location = new System.Drawing.Point(10, 35);
            this.lblBarArrangement.Name = "lblBarArrangement";
            this.lblBarArrangement.Size = new System.Drawing.Size(40, 20);
            this.lblBarArrangement.TabIndex = 113;
            this.lblBarArrangement.Text = "配筋:";
            this.lblBarArrangement.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboBarType
            // 
            this.cboBarType.FormattingEnabled = true;
            this.cboBarType.Items.AddRange(new object[] {
            "ｼﾝｸﾞﾙ",
            "ﾀﾞﾌﾞﾙ"});
            this.cboBarType.Location = new System.Drawing.Point(150, 35);
            this.cboBarType.Name = "cboBarType";
            this.cboBarType.Size = new System.Drawing.Size(60, 20);
            this.cboBarType.TabIndex = 112;
            // 
            // fg
            // 
            this.fg.ColumnInfo = "10,1,0,0,0,-1,Columns:";
            this.fg.Location = new System.Drawing.Point(5, 85);
            this.fg.Name = "fg";
            this.fg.Size = new System.Drawing.Size(400, 119);
            this.fg.StyleInfo = resources.GetString("fg.StyleInfo");
            this.fg.TabIndex = 116;
            // 
            // err
            // 
            this.err.ContainerControl = this;
            // 
            // sts
            // 
            this.sts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sl});
            this.sts.Location = new System.Drawing.Point(0, 434);
            this.sts.Name = "sts";
            this.sts.Size = new System.Drawing.Size(409, 22);
            this.sts.SizingGrip = false;
            this.sts.TabIndex = 117;
            this.sts.Text = "statusStrip1";
            // 
            // sl
            // 
            this.sl.Name = "sl";
            this.sl.Size = new System.Drawing.Size(0, 17);
            // 
            // dpPlan
            // 
            this.dpPlan.AddGridLine = true;
            this.dpPlan.AreaZoom = false;
            this.dpPlan.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dpPlan.BottomMargin = 15;
            this.dpPlan.CheckApplicationName = false;
            this.dpPlan.DrawingMode = SYRALIO.DrawingModeEnum.Default;
            this.dpPlan.GridLineColor = System.Drawing.Color.White;
            this.dpPlan.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.dpPlan.GridLineVisible = false;
            this.dpPlan.GridLineWidth = 1F;
            this.dpPlan.GridShadowColor = System.Drawing.Color.DarkGray;
            this.dpPlan.HighSpeedSnap = true;
            this.dpPlan.ImageData = null;
            this.dpPlan.ImageDensity = 1F;
            this.dpPlan.ImageOrigin = ((System.Drawing.PointF)(resources.GetObject("dpPlan.ImageOrigin")));
            this.dpPlan.ImageSize = new System.Drawing.Size(0, 0);
            this.dpPlan.LastDrawArcLayers = null;
            this.dpPlan.LastDrawCircleLayers = null;
            this.dpPlan.LastDrawDimensionLayers = null;
            this.dpPlan.LastDrawLineLayers = null;
            this.dpPlan.LastDrawPointLayers = null;
            this.dpPlan.LastDrawPolygonLayers = null;
            this.dpPlan.LastDrawPolylineLayers = null;
            this.dpPlan.LastDrawRectangleLayers = null;
            this.dpPlan.LastDrawStringLayers = null;
            this.dpPlan.LeftMargin = 15;
            this.dpPlan.Location = new System.Drawing.Point(5, 210);
            this.dpPlan.MaxUndo = 100;
            this.dpPlan.MaxVertex = 100;
            this.dpPlan.MinusXGrid = 0;
            this.dpPlan.MinusYGrid = 0;
            this.dpPlan.Mode = SYRALIO.ModeEnum.Neutral;
            this.dpPlan.Name = "dpPlan";
            this.dpPlan.OffsetX = 0F;
            this.dpPlan.OffsetY = 0F;
            this.dpPlan.RedoFileName = "";
            this.dpPlan.RightAngleOnly = false;
            this.dpPlan.RightMargin = 15;
            this.dpPlan.SelectMode = SYRALIO.SelectModeEnum.Single;
            this.dpPlan.Size = new System.Drawing.Size(215, 215);
            this.dpPlan.SnapCrossPoint = false;
            this.dpPlan.SnapDimensionEnd = false;
            this.dpPlan.SnapGuideRectangleVertex = false;
            this.dpPlan.SnapLineEnd = false;
            this.dpPlan.SnapMode = SYRALIO.SnapModeEnum.Default;
            this.dpPlan.SnapPointObject = false;
            this.dpPlan.SnapPolygonSideCrossPoint = false;
            this.dpPlan.SnapPolygonVertex = false;
            this.dpPlan.SnapRectangleVertex = false;
            this.dpPlan.StretchPointSize = new System.Drawing.SizeF(50F, 50F);
            this.dpPlan.TabIndex = 118;
            this.dpPlan.TabStop = false;
            this.dpPlan.TopMargin = 15;
            this.dpPlan.TrimR = 500F;
            this.dpPlan.UndoFileName = "";
            this.dpPlan.XGrid = 20;
            this.dpPlan.XMax = 2000F;
            this.dpPlan.XPitch = 100F;
            this.dpPlan.YGrid = 20;
            this.dpPlan.YMax = 2000F;
            this.dpPlan.YPitch = 100F;
            // 
            // btnUpdate
            // 
            this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnUpdate.Location = new System.Drawing.Point(330, 400);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(70, 25);
            this.btnUpdate.TabIndex = 119;
            this.btnUpdate.Text = "更新";
            // 
            // cboStrength
            // 
            this.cboStrength.FormattingEnabled = true;
            this.cboStrength.Items.AddRange(new object[] {
            "SD295",
            "SD295A",
            "SD295B",
            "SD345",
            "SD390",
            "SD490"});
            this.cboStrength.Location = new System.Drawing.Point(50, 60);
            this.cboStrength.Name = "cboStrength";
            this.cboStrength.Size = new System.Drawing.Size(60, 20);
            this.cboStrength.TabIndex = 124;
            // 
            // lblStrength
            // 
            this.lblStrength.Location = new System.Drawing.Point(15, 60);
            this.lblStrength.Name = "lblStrength";
            this.lblStrength.Size = new System.Drawing.Size(35, 20);
            this.lblStrength.TabIndex = 123;
            this.lblStrength.Text = "鋼種:";
            this.lblStrength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dpSection
            // 
            this.dpSection.AddGridLine = true;
            this.dpSection.AreaZoom = false;
            this.dpSection.BottomMargin = 50;
            this.dpSection.CheckApplicationName = false;
            this.dpSection.DrawingMode = SYRALIO.DrawingModeEnum.Default;
            this.dpSection.GridLineColor = System.Drawing.Color.White;
            this.dpSection.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.dpSection.GridLineVisible = true;
            this.dpSection.GridLineWidth = 1F;
            this.dpSection.GridShadowColor = System.Drawing.Color.DarkGray;
            this.dpSection.HighSpeedSnap = true;
            this.dpSection.ImageData = null;
            this.dpSection.ImageDensity = 1F;
            this.dpSection.ImageOrigin = ((System.Drawing.PointF)(resources.GetObject("dpSection.ImageOrigin")));
            this.dpSection.ImageSize = new System.Drawing.Size(0, 0);
            this.dpSection.LastDrawArcLayers = null;
            this.dpSection.LastDrawCircleLayers = null;
            this.dpSection.LastDrawDimensionLayers = null;
            this.dpSection.LastDrawLineLayers = null;
            this.dpSection.LastDrawPointLayers = null;
            this.dpSection.LastDrawPolygonLayers = null;
            this.dpSection.LastDrawPolylineLayers = null;
            this.dpSection.LastDrawRectangleLayers = null;
            this.dpSection.LastDrawStringLayers = null;
            this.dpSection.LeftMargin = 10;
            this.dpSection.Location = new System.Drawing.Point(225, 210);
            this.dpSection.MaxUndo = 100;
            this.dpSection.MaxVertex = 100;
            this.dpSection.MinusXGrid = 0;
            this.dpSection.MinusYGrid = 0;
            this.dpSection.Mode = SYRALIO.ModeEnum.Neutral;
            this.dpSection.Name = "dpSection";
            this.dpSection.OffsetX = 0F;
            this.dpSection.OffsetY = 0F;
            this.dpSection.RedoFileName = "";
            this.dpSection.RightAngleOnly = false;
            this.dpSection.RightMargin = 10;
            this.dpSection.SelectMode = SYRALIO.SelectModeEnum.Single;
            this.dpSection.Size = new System.Drawing.Size(180, 135);
            this.dpSection.SnapCrossPoint = false;
            this.dpSection.SnapDimensionEnd = false;
            this.dpSection.SnapGuideRectangleVertex = false;
            this.dpSection.SnapLineEnd = false;
            this.dpSection.SnapMode = SYRALIO.SnapModeEnum.Default;
            this.dpSection.SnapPointObject = false;
            this.dpSection.SnapPolygonSideCrossPoint = false;
            this.dpSection.SnapPolygonVertex = false;
            this.dpSection.SnapRectangleVertex = false;
            this.dpSection.StretchPointSize = new System.Drawing.SizeF(50F, 50F);
            this.dpSection.TabIndex = 125;
            this.dpSection.TabStop = false;
            this.dpSection.TopMargin = 10;
            this.dpSection.TrimR = 500F;
            this.dpSection.UndoFileName = "";
            this.dpSection.XGrid = 24;
            this.dpSection.XMax = 720F;
            this.dpSection.XPitch = 30F;
            this.dpSection.YGrid = 10;
            this.dpSection.YMax = 300F;
            this.dpSection.YPitch = 30F;
            // 
            // chkIsFoundation
            // 
            this.chkIsFoundation.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkIsFoundation.Location = new System.Drawing.Point(200, 10);
            this.chkIsFoundation.Name = "chkIsFoundation";
            this.chkIsFoundation.Size = new System.Drawing.Size(80, 20);
            this.chkIsFoundation.TabIndex = 127;
            this.chkIsFoundation.Text = "基礎ｽﾗﾌﾞ:";
            this.chkIsFoundation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkIsFoundation.UseVisualStyleBackColor = true;
            // 
            // chkIsCanti
            // 
            this.chkIsCanti.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkIsCanti.Location = new System.Drawing.Point(285, 10);
            this.chkIsCanti.Name = "chkIsCanti";
            this.chkIsCanti.Size = new System.Drawing.Size(55, 20);
            this.chkIsCanti.TabIndex = 126;
            this.chkIsCanti.Text = "片持:";
            this.chkIsCanti.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkIsCanti.UseVisualStyleBackColor = true;
            // 
            // chkIsEarthen
            // 
            this.chkIsEarthen.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkIsEarthen.Location = new System.Drawing.Point(345, 10);
            this.chkIsEarthen.Name = "chkIsEarthen";
            this.chkIsEarthen.Size = new System.Drawing.Size(55, 20);
            this.chkIsEarthen.TabIndex = 128;
            this.chkIsEarthen.Text = "土間:";
            this.chkIsEarthen.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkIsEarthen.UseVisualStyleBackColor = true;
            // 
            // frmSecSlab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(409, 456);
            this.Controls.Add(this.chkIsEarthen);
            this.Controls.Add(this.chkIsFoundation);
            this.Controls.Add(this.chkIsCanti);
            this.Controls.Add(this.dpSection);
            this.Controls.Add(this.cboStrength);
            this.Controls.Add(this.lblStrength);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.dpPlan);
            this.Controls.Add(this.sts);
            this.Controls.Add(this.fg);
            this.Controls.Add(this.cboBarForm);
            this.Controls.Add(this.lblBarArrangement);
            this.Controls.Add(this.cboBarType);
            this.Controls.Add(this.cboFc);
            this.Controls.Add(this.lblFc);
            this.Controls.Add(this.txtKl);
            this.Controls.Add(this.txtThickness);
            this.Controls.Add(this.lblThickness);
            this.Controls.Add(this.txtKu);
            this.Controls.Add(this.lblKt);
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this.lblCode);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmSecSlab";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.frmSecSlab_Load);
            ((System.ComponentModel.ISupportInitialize)(this.fg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.err)).EndInit();
            this.sts.ResumeLayout(false);
            this.sts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dpPlan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dpSection)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
