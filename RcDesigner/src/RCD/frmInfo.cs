/*
 * Collects a project's general details and its floor list in a modal dialog. The caller builds it
 * with an Rcd, fills the properties (FloorListString at most once, before showing), shows it, and
 * then reads Cancel. On Load, blank rows are appended to the floor table, the grid is bound to a
 * Height-descending view of that table, and the button and status-hint handlers are wired. OK runs
 * Check, which marks each failing field and floor height with an error, and only on success clears
 * the cancel flag and closes. The floor getters then drop unnamed rows and return the rest highest
 * first, either as a delimited string or as Floor objects.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.Collections.Generic;
using C1.Win.C1FlexGrid;
using SYRALIO;

namespace RCD
{
    /// <summary>
    /// Dialog for a project's details and floor table. The caller sets the properties before
    /// showing it, reads Cancel after it closes, and reads the values back only when Cancel is
    /// false.
    /// </summary>
    public class frmInfo : System.Windows.Forms.Form
    {
        /// <summary>
        /// Bound in ShowTable rather than here, so edits made in its cells flow through the
        /// DataView into m_Table.
        /// </summary>
        private SYRALIO.C1FlexGridEx fg;
        private System.Windows.Forms.Label lblJobTitle;
        private System.Windows.Forms.TextBox txtJobTitle;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblStaff;
        private System.Windows.Forms.TextBox txtStaff;
        /// <summary>
        /// Backs CreationDate and is shown with the custom year-month-day format set in
        /// InitializeComponent.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dtpDate;
        /// <summary>
        /// Y side of the drawing area as free text. Check requires a number greater than 0 before
        /// OK can close the form.
        /// </summary>
        private System.Windows.Forms.TextBox txtY;
        private System.Windows.Forms.Label lblDrawingArea;
        /// <summary>
        /// X side of the drawing area, held and checked the same way as txtY.
        /// </summary>
        private System.Windows.Forms.TextBox txtX;
        private System.Windows.Forms.Label lblMulti;
        private System.Windows.Forms.Label lblDesign;
        private System.Windows.Forms.TextBox txtDesign;
        private System.Windows.Forms.Label lblConstruction;
        private System.Windows.Forms.TextBox txtConstruction;
        private System.Windows.Forms.Label lblNofStory;
        private System.Windows.Forms.TextBox txtNofStory;
        private System.Windows.Forms.Label lblNofBasement;
        private System.Windows.Forms.TextBox txtNofBasement;
        private System.Windows.Forms.Label lblCompletion;
        private System.Windows.Forms.DateTimePicker dtpCompletion;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtMemo;
        private System.Windows.Forms.Label lblMemo;
        /// <summary>
        /// sl is the single status label that every MouseEnter, MouseMove and MouseLeave handler
        /// writes to, so moving off any control clears it.
        /// </summary>
        private System.Windows.Forms.StatusStrip sts;
        private System.Windows.Forms.ToolStripStatusLabel sl;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        /// <summary>
        /// Check uses it to put icons beside failing controls. Grid cells are flagged through the
        /// row's column error instead.
        /// </summary>
        private System.Windows.Forms.ErrorProvider err;
        /// <summary>
        /// Holds the current drawing area, so DrawingAreaChanged can compare the entered size with
        /// it.
        /// </summary>
        private Rcd m_Rcd = null;
        /// <summary>
        /// Floor rows with the columns Name (string), Height (float) and Kind (string). The grid is
        /// bound to a view of this table, so grid edits land here.
        /// </summary>
        private System.Data.DataTable m_Table = null;
        /// <summary>
        /// Stays true unless OK passes Check, so closing by Cancel, Esc or the title bar counts as
        /// cancelled.
        /// </summary>
        private bool m_Cancel = true;
        /// <summary>
        /// Created in InitializeComponent as the container of err, so disposing it in Dispose also
        /// releases the error provider.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The table is built here, before the caller can use FloorListString, because the setter
		/// adds rows to m_Table.
		/// </summary>
		public frmInfo(Rcd rcd)
		{
			// The controls must exist before any property setter runs, because each setter writes
			// straight into a control.
			InitializeComponent();
            // Only DrawingAreaChanged reads this reference.
            m_Rcd = rcd;
            //
            //テーブルの定義
            //
            CreateTable();
        }

        /// <summary>
        /// The caller should read the other properties back only when this is false.
        /// </summary>
        public bool Cancel
        {
            get { return m_Cancel; }
        }

        /// <summary>
        /// Both date properties hand the DateTime straight to the picker, so a value outside the
        /// picker's MinDate to MaxDate range makes the setter throw.
        /// </summary>
        public System.DateTime CreationDate
        {
            get { return dtpDate.Value; }
            set { dtpDate.Value = value; }
        }

        public string Staff
        {
            get { return txtStaff.Text; }
            set { txtStaff.Text = value; }
        }

        public string JobTitle
        {
            get { return txtJobTitle.Text; }
            set { txtJobTitle.Text = value; }
        }

        /// <summary>
        /// Returned as raw text. Check allows it to be empty or a whole number of at least 1, so a
        /// caller that converts it must handle the empty case. NofBasement follows the same rule.
        /// </summary>
        public string NofStory
        {
            get { return txtNofStory.Text; }
            set { txtNofStory.Text = value; }
        }

        public string NofBasement
        {
            get { return txtNofBasement.Text; }
            set { txtNofBasement.Text = value; }
        }

        public string Design
        {
            get { return txtDesign.Text; }
            set { txtDesign.Text = value; }
        }

        public string Construction
        {
            get { return txtConstruction.Text; }
            set { txtConstruction.Text = value; }
        }

        public DateTime CompletionDate
        {
            get { return dtpCompletion.Value; }
            set { dtpCompletion.Value = value; }
        }

        /// <summary>
        /// Reads the two text boxes on every get, so non-numeric text makes Convert.ToSingle throw.
        /// Read it only after OK, when Check has accepted both boxes.
        /// </summary>
        public SizeF DrawingArea
        {
            // For example, txtX "12000" and txtY "8000" give SizeF(12000, 8000).
            get { return new SizeF(Convert.ToSingle(txtX.Text), Convert.ToSingle(txtY.Text)); }
            set
            {
                // Written with the current culture's float formatting, which the getter's
                // Convert.ToSingle reads back under the same culture.
                txtX.Text = value.Width.ToString();
                txtY.Text = value.Height.ToString();
            }
        }

        public string Memo
        {
            get { return txtMemo.Text; }
            set { txtMemo.Text = value; }
        }

        /// <summary>
        /// Format is "name,height,kind" per floor, joined by "|", highest level first. For example,
        /// 1FL at 0 and 2FL at 3500 give "2FL,3500,一般階|1FL,0,一般階". Rows with an empty name are left
        /// out, and no floors give "".
        /// </summary>
        public string FloorListString
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                // Skips the blank rows that Load adds for new entries.
                string expr = "Name <> ''";  //空白行は除いて検索
                string sort = "Height DESC";
                // CurrentRows gives each row's values as edited and leaves out rows deleted from
                // the table.
                DataRow[] cRows = m_Table.Select(expr, sort, DataViewRowState.CurrentRows);
                for (int i = 0; i < cRows.Length; i++)
                {
                    string name = cRows[i]["Name"].ToString();
                    float height = Convert.ToSingle(cRows[i]["Height"]);
                    string kind = cRows[i]["Kind"].ToString();

                    // height.ToString() writes no trailing zeros, so a level of 3500.0 is written
                    // as "3500".
                    sb.Append(name + "," + height.ToString() + "," + kind);
                    // The bar goes only between entries, so a single floor produces "1FL,0,一般階"
                    // with no trailing bar.
                    if (i < cRows.Length - 1) sb.Append("|");
                }
                return sb.ToString();
            }
            // Adds rows to the table and never clears it, so set it once, before the form loads.
            // Load then adds the blank rows after these floors.
            set 
            {
                // An empty value splits into one empty entry with a single field, which the
                // three-field test drops, so "" adds no floors.
                string[] floor = value.Split(new char[] { '|' }); //区切り文字は|
                for (int i = 0; i < floor.Length; i++)
                {
                    //カンマ区切りの項目を分離して追加
                    string[] token = floor[i].Split(new char[] { ',' });
                    // An entry without exactly three comma fields is dropped without notice. A
                    // name holding a comma splits into four fields and is lost.
                    if (token.Length == 3)
                    {
                        DataRow mRow = m_Table.NewRow();
                        mRow["Name"] = token[0];
                        // Throws on a height that is not a number, which stops the remaining
                        // floors from loading.
                        mRow["Height"] = Convert.ToSingle(token[1]);
                        mRow["Kind"] = token[2];

                        // Rows are stored in the order of the string. Display order comes from the
                        // view's Height sort, not from this order.
                        m_Table.Rows.Add(mRow);
                    }
                }
            }
        }

        /// <summary>
        /// Same filter and order as FloorListString, as Floor objects. Convert.ToSingle throws if a
        /// named row has an empty Height, which Check reports before OK.
        /// </summary>
        public List<Floor> FloorList
        {
            get
            {
                List<Floor> floorList = new List<Floor>();

                string expr = "Name <> ''";  //空白行は除いて検索
                string sort = "Height DESC";
                DataRow[] mRows = m_Table.Select(expr, sort, DataViewRowState.CurrentRows);
                for (int i = 0; i < mRows.Length; i++)
                {
                    string name = mRows[i]["Name"].ToString();
                    float height = Convert.ToSingle(mRows[i]["Height"]);
                    string kind = mRows[i]["Kind"].ToString();
                    // Each Floor is built from the row's current name, height and kind values, so
                    // later edits to the table do not change a list already returned.
                    Floor dRow = new Floor(name, height, kind);

                    floorList.Add(dRow);
                }

                return floorList;
            }
        }

        /// <summary>
        /// Compares the entered size with the size held by the Rcd given to the constructor. Read
        /// it under the same condition as DrawingArea, because it calls that getter.
        /// </summary>
        public bool DrawingAreaChanged
        {
            // Exact comparison through SizeF's != operator. For example, 1000 against 1000.5
            // counts as changed, and re-entering the same number counts as unchanged.
            get { return (this.DrawingArea != m_Rcd.DrawingArea) ? true : false; }
        }

        /// <summary>
        /// Blank rows must come before binding, because AllowAddNew is off and these rows are the
        /// only places a user can enter new floors.
        /// </summary>
        private void frmInfo_Load(object sender, System.EventArgs e)
        {
            try
            {
                // The cursor is reset in finally, so a failing load does not leave the wait cursor
                // showing.
                this.Cursor = Cursors.WaitCursor;

                this.Text = Application.ProductName + "：物件情報";
                // Blank rows are added after any floors loaded through FloorListString and before
                // the view is built.
                this.AddEmptyRecord();
                this.ShowTable();
            }
            catch (Exception ex)
            {
                // An error from AddEmptyRecord or ShowTable arrives as an ApplicationException
                // with the method name appended. It is shown here, and the form still opens.
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // This runs in finally, so the buttons and status hints work even when loading
                // failed. OK and Cancel are wired only here and do nothing without it.
                this.AddHandler();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Matches on the control's Name string, so renaming a control in the designer silently
        /// drops its hint.
        /// </summary>
        private void Control_MouseEnter(object sender, System.EventArgs e)
        {
            // Only the controls wired in AddHandler raise this event, so sender is one of them and
            // the cast holds.
            Control senderControl = (Control)sender;

            switch (senderControl.Name)
            {
                case "dtpDate":
                    sl.Text = "作成日付を設定します。";
                    break;
                case "txtStaff":
                    sl.Text = "担当者名を入力します。";
                    break;
                case "txtJobTitle":
                    sl.Text = "物件名を入力します。";
                    break;
                case "txtNofStory":
                    sl.Text = "地上階数を入力します。";
                    break;
                case "txtNofBasement":
                    sl.Text = "地下階数を入力します。";
                    break;
                case "txtDesign":
                    sl.Text = "設計会社名を入力します。";
                    break;
                case "txtConstruction":
                    sl.Text = "施工会社名を入力します。";
                    break;
                case "dtpCompletion":
                    sl.Text = "竣工日を選択します。";
                    break;
                case "txtX":
                    sl.Text = "描画ｴﾘｱのX方向長さ(mm)を入力します。";
                    break;
                case "txtY":
                    sl.Text = "描画ｴﾘｱのY方向長さ(mm)を入力します。";
                    break;
                case "txtMemo":
                    sl.Text = "備考を入力します。";
                    break;
                case "btnOk":
                    sl.Text = "設定を保存してﾒﾆｭｰを閉じます。";
                    break;
                case "btnCancel":
                    sl.Text = "ｷｬﾝｾﾙしてﾒﾆｭｰを閉じます。";
                    break;
                // Reached only by a wired control that has no case above, and it clears the hint.
                default:
                    sl.Text = string.Empty;
                    break;
            }
        }

        private void Control_MouseLeave(object sender, System.EventArgs e)
        {
            sl.Text = string.Empty;
        }

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            // On failure the form stays open with the error icons showing, and m_Cancel stays
            // true.
            if (this.Check() == false)
            {
                // The message is general. The reason for each field is in the tooltip of its error
                // icon.
                MessageBox.Show("設定に不備があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                // Must be set before Close, because the caller reads Cancel once the dialog
                // returns.
                m_Cancel = false;
                this.Close();
            }

        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // m_Cancel stays true, so the caller sees a cancel. The button also carries
            // DialogResult.Cancel and is the form's CancelButton, so Esc ends up here as well.
            this.Close();
        }

        /// <summary>
        /// Grid column 0 is hidden (width 0). Columns 1 to 3 are the bound Name, Height and Kind.
        /// </summary>
        private void fg_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Any other column index, including the hidden column 0, falls to the default and
            // clears the hint.
            switch (fg.MouseCol)
            {
                case 1:
                    sl.Text = "階名称を入力します。(ex. 1FL)";
                    break;
                case 2:
                    sl.Text = "GLからのﾚﾍﾞﾙ(mm)を入力します。";
                    break;
                case 3:
                    sl.Text = "階区分を選択します。";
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
        /// Run it once per form. Each += adds another subscription, so a second call would make OK
        /// run Check and Close twice.
        /// </summary>
        private void AddHandler()
        {
            //コントロール上でのステータスバー更新
            dtpDate.MouseEnter += new EventHandler(Control_MouseEnter);
            txtStaff.MouseEnter += new EventHandler(Control_MouseEnter);
            txtJobTitle.MouseEnter += new EventHandler(Control_MouseEnter);
            txtNofStory.MouseEnter += new EventHandler(Control_MouseEnter);
            txtNofBasement.MouseEnter += new EventHandler(Control_MouseEnter);
            txtDesign.MouseEnter += new EventHandler(Control_MouseEnter);
            txtConstruction.MouseEnter += new EventHandler(Control_MouseEnter);
            dtpCompletion.MouseEnter += new EventHandler(Control_MouseEnter);
            txtX.MouseEnter += new EventHandler(Control_MouseEnter);
            txtY.MouseEnter += new EventHandler(Control_MouseEnter);
            txtMemo.MouseEnter += new EventHandler(Control_MouseEnter);
            btnOk.MouseEnter += new EventHandler(Control_MouseEnter);
            btnCancel.MouseEnter += new EventHandler(Control_MouseEnter);

            dtpDate.MouseLeave += new EventHandler(Control_MouseLeave);
            txtStaff.MouseLeave += new EventHandler(Control_MouseLeave);
            txtJobTitle.MouseLeave += new EventHandler(Control_MouseLeave);
            txtNofStory.MouseLeave += new EventHandler(Control_MouseLeave);
            txtNofBasement.MouseLeave += new EventHandler(Control_MouseLeave);
            txtDesign.MouseLeave += new EventHandler(Control_MouseLeave);
            txtConstruction.MouseLeave += new EventHandler(Control_MouseLeave);
            dtpCompletion.MouseLeave += new EventHandler(Control_MouseLeave);
            txtX.MouseLeave += new EventHandler(Control_MouseLeave);
            txtY.MouseLeave += new EventHandler(Control_MouseLeave);
            txtMemo.MouseLeave += new EventHandler(Control_MouseLeave);
            btnOk.MouseLeave += new EventHandler(Control_MouseLeave);
            btnCancel.MouseLeave += new EventHandler(Control_MouseLeave);

            // The button clicks are wired here rather than in InitializeComponent, so OK and
            // Cancel do nothing until Load has run.
            btnOk.Click += new EventHandler(btnOk_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // MouseMove, rather than MouseEnter, is used for the grid because the hint changes
            // with the column under the pointer.
            fg.MouseMove += new System.Windows.Forms.MouseEventHandler(this.fg_MouseMove);
            fg.MouseLeave += new EventHandler(fg_MouseLeave);
        }

        /// <summary>
        /// These column names must match the strings used by the Select filters, the row indexers
        /// in the getters, and Check.
        /// </summary>
        private void CreateTable()
        {
            DataColumn mCol = null;
            try
            {
                m_Table = new DataTable();

                mCol = new DataColumn("Name", typeof(string));
                m_Table.Columns.Add(mCol);

                // Typed as float, so Height holds either a float or DBNull and is never stored as
                // text.
                mCol = new DataColumn("Height", typeof(float));
                m_Table.Columns.Add(mCol);

                mCol = new DataColumn("Kind", typeof(string));
                m_Table.Columns.Add(mCol);
            }
            catch (Exception ex)
            {
                // Adds the form and method name to the message. This runs from the constructor, so
                // frmInfo_Load's handler does not catch it.
                throw new ApplicationException(ex.Message + "(" + this.Name + ".CreateTable)");
            }
            finally
            {
                if (mCol != null) mCol.Dispose();
            }
        }

        /// <summary>
        /// The default of 10 sets how many new floors can be entered in one session. Only Name is
        /// set, so Height and Kind stay null.
        /// </summary>
        private void AddEmptyRecord(int n = 10)
        {
            try
            {
                for (int i = 0; i < n; i++)
                {
                    // NewRow fills the columns that are not set with their default, DBNull, so
                    // these rows have a null Height and Kind.
                    DataRow mRow = m_Table.NewRow();
                    // This is an empty string, not DBNull, so both the Select filters and Check's
                    // ToString test treat the row as blank.
                    mRow["Name"] = string.Empty;
                    m_Table.Rows.Add(mRow);
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message + "(" + this.Name + ".AddEmptyRecord)");
            }
        }

        private void ShowTable()
        {
            try
            {
                // Redraw is off during setup and restored in finally, so the grid repaints once
                // and is not left frozen after an error.
                this.fg.Redraw = false;

                string filter = string.Empty;
                string sort = "Height DESC";
                // Descending on Height puts the null Height of the blank rows after the filled
                // floors.
                DataView mView = new DataView(m_Table, filter, sort, DataViewRowState.CurrentRows);
                // A new view is built on each call. The grid reads and edits m_Table through it.
                this.fg.DataSource = mView;
                this.fg.ShowCursor = false;
                this.fg.ShowErrors = true;
                this.fg.HighLight = C1.Win.C1FlexGrid.HighLightEnum.Always;
                // Rows cannot be added or deleted in the grid. To remove a floor, clear its name,
                // because rows with an empty name are ignored.
                this.fg.AllowAddNew = false;
                this.fg.AllowEditing = true;
                this.fg.AllowDelete = false;
                this.fg.AllowSorting = AllowSortingEnum.None;
                // Header text goes in after DataSource is set, because binding rewrites the fixed
                // row.
                this.fg[0, 1] = "名称";
                this.fg[0, 2] = "ﾚﾍﾞﾙ(GL+)";
                this.fg[0, 3] = "種別";
                // The loop starts at 1 to skip hidden column 0. Column 2 is then switched to right
                // alignment for the numeric level.
                for (int i = 1; i < this.fg.Cols.Count; i++)
                {
                    this.fg.Cols[i].TextAlignFixed = TextAlignEnum.CenterCenter;
                    this.fg.Cols[i].TextAlign = TextAlignEnum.CenterCenter;
                }
                this.fg.Cols[2].TextAlign = TextAlignEnum.RightCenter;
                // Kind values come from this list. They are stored as text and passed through
                // FloorListString unchanged.
                this.fg.Cols[3].ComboList = "一般階|地下階|屋上階|塔屋階|免振階|従属階";
                // A width of 0 hides column 0 while keeping indexes 1 to 3 for the data columns
                // that the header cells and fg_MouseMove rely on.
                this.fg.Cols[0].Width = 0;
                this.fg.Cols[1].Width = 50;
                this.fg.Cols[2].Width = 70;
                this.fg.Cols[3].Width = 60;
                this.fg.Rows.MinSize = 19;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message + "(" + this.Name + ".ShowTable)");
            }
            finally
            {
                this.fg.Redraw = true;
            }
        }

        /// <summary>
        /// Checks every rule before returning, so all errors are flagged at once rather than only
        /// the first.
        /// </summary>
        private bool Check()
        {
            bool valid = true;

            if (!Microsoft.VisualBasic.Information.IsDate(dtpDate.Value))
            {
                valid = false;
                err.SetError(dtpDate, "選択して下さい。");
            }
            if (txtStaff.Text == string.Empty)
            {
                valid = false;
                err.SetError(txtStaff, "入力して下さい。");
            }
            if (txtJobTitle.Text == string.Empty)
            {
                valid = false;
                err.SetError(txtJobTitle, "入力して下さい。");
            }
            // Story and basement counts may be left empty. Only a filled-in value must be a whole
            // number of at least 1.
            if (txtNofStory.Text != string.Empty)
            {
                int text;
                // TryParse rejects decimals and out-of-range text. For example, "2.5" fails
                // parsing and "0" fails the test below, and both get the same message.
                if (int.TryParse(txtNofStory.Text, out text))
                {
                    if (text < 1)
                    {
                        valid = false;
                        err.SetError(txtNofStory, "1以上の数値を入力して下さい。");
                    }
                }
                else
                {
                    valid = false;
                    err.SetError(txtNofStory, "1以上の数値を入力して下さい。");
                }
            }
            // Same rule as the story count: an empty box is allowed, and any other text must be a
            // whole number of at least 1.
            if (txtNofBasement.Text != string.Empty)
            {
                int text;
                if (int.TryParse(txtNofBasement.Text, out text))
                {
                    if (text < 1)
                    {
                        valid = false;
                        err.SetError(txtNofBasement, "1以上の数値を入力して下さい。");
                    }
                }
                else
                {
                    valid = false;
                    err.SetError(txtNofBasement, "1以上の数値を入力して下さい。");
                }
            }
            // Drawing size is required, and each side must be greater than 0 (mm).
            float size;
            // Both IsNumeric and float.TryParse must accept the text, and then Convert.ToSingle
            // parses it again for the comparison with 0. For example, "1200" passes, "0" is
            // flagged, and "" fails both tests and is flagged.
            if (Microsoft.VisualBasic.Information.IsNumeric(txtX.Text) && float.TryParse(txtX.Text, out size))
            {
                float text = Convert.ToSingle(txtX.Text);
                if (text <= 0)
                {
                    valid = false;
                    err.SetError(txtX, "0より大きい数値を入力して下さい。");
                }
            }
            else
            {
                valid = false;
                err.SetError(txtX, "0より大きい数値を入力して下さい。");
            }
            if (Microsoft.VisualBasic.Information.IsNumeric(txtY.Text) && float.TryParse(txtY.Text, out size))
            {
                float text = Convert.ToSingle(txtY.Text);
                if (text <= 0)
                {
                    valid = false;
                    err.SetError(txtY, "0より大きい数値を入力して下さい。");
                }
            }
            else
            {
                valid = false;
                err.SetError(txtY, "0より大きい数値を入力して下さい。");
            }
            // Every row is scanned, blank ones included, but only named rows are tested. The error
            // is set on the Height cell, which the grid shows because ShowErrors is on.
            for (int i = 0; i < m_Table.Rows.Count; i++)
            {
                DataRow mRow = m_Table.Rows[i];

                if ((mRow["Name"].ToString() != string.Empty))
                {
                    // A named row with an empty Height holds DBNull, which IsNumeric rejects, so a
                    // level is required for every named floor.
                    if (Microsoft.VisualBasic.Information.IsNumeric(mRow["Height"]) == false)
                    {
                        valid = false;
                        mRow.SetColumnError("Height", "数値を入力して下さい。");
                    }
                }
            }

            // False when any single rule above failed. Each failure has already set its own error
            // mark.
            return valid;
        }

        /// <summary>
        /// Releases the components container, then the floor table created in CreateTable.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);

            //
            //テーブルの解放
            //
            if (m_Table != null) m_Table.Dispose();
        }

        #region コードエディタで生成されたコード 
        /// <summary>
        /// Lays out the controls and attaches only the Load handler, so everything else is wired by
        /// AddHandler at load time. AcceptButton is btnOk, so pressing Enter clicks OK, which does
        /// nothing until that wiring is done.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInfo));
            this.fg = new SYRALIO.C1FlexGridEx();
            this.lblJobTitle = new System.Windows.Forms.Label();
            this.txtJobTitle = new System.Windows.Forms.TextBox();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblStaff = new System.Windows.Forms.Label();
            this.txtStaff = new System.Windows.Forms.TextBox();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.txtY = new System.Windows.Forms.TextBox();
            this.lblDrawingArea = new System.Windows.Forms.Label();
            this.txtX = new System.Windows.Forms.TextBox();
            this.lblMulti = new System.Windows.Forms.Label();
            this.lblDesign = new System.Windows.Forms.Label();
            this.txtDesign = new System.Windows.Forms.TextBox();
            this.lblConstruction = new System.Windows.Forms.Label();
            this.txtConstruction = new System.Windows.Forms.TextBox();
            this.lblNofStory = new System.Windows.Forms.Label();
            this.txtNofStory = new System.Windows.Forms.TextBox();
            this.lblNofBasement = new System.Windows.Forms.Label();
            this.txtNofBasement = new System.Windows.Forms.TextBox();
            this.lblCompletion = new System.Windows.Forms.Label();
            this.dtpCompletion = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.txtMemo = new System.Windows.Forms.TextBox();
            this.lblMemo = new System.Windows.Forms.Label();
            this.sts = new System.Windows.Forms.StatusStrip();
            this.sl = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.err = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.fg)).BeginInit();
            this.sts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.err)).BeginInit();
            this.SuspendLayout();
            // 
            // fg
            // 
            this.fg.ColumnInfo = "10,1,0,0,0,-1,Columns:";
            this.fg.Location = new System.Drawing.Point(350, 50);
            this.fg.Name = "fg";
            this.fg.Size = new System.Drawing.Size(204, 230);
            this.fg.StyleInfo = resources.GetString("fg.StyleInfo");
            this.fg.TabIndex = 11;
            // 
            // lblJobTitle
            // 
            this.lblJobTitle.BackColor = System.Drawing.SystemColors.Control;
            this.lblJobTitle.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblJobTitle.Location = new System.Drawing.Point(10, 80);
            this.lblJobTitle.Name = "lblJobTitle";
            this.lblJobTitle.Size = new System.Drawing.Size(95, 20);
            this.lblJobTitle.TabIndex = 16;
            this.lblJobTitle.Text = "物件名:";
            this.lblJobTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtJobTitle
            // 
            this.txtJobTitle.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txtJobTitle.Location = new System.Drawing.Point(105, 80);
            this.txtJobTitle.Name = "txtJobTitle";
            this.txtJobTitle.Size = new System.Drawing.Size(240, 19);
            this.txtJobTitle.TabIndex = 2;
            // 
            // lblDate
            // 
            this.lblDate.BackColor = System.Drawing.SystemColors.Control;
            this.lblDate.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDate.Location = new System.Drawing.Point(10, 30);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(95, 20);
            this.lblDate.TabIndex = 14;
            this.lblDate.Text = "日付:";
            this.lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblStaff
            // 
            this.lblStaff.BackColor = System.Drawing.SystemColors.Control;
            this.lblStaff.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblStaff.Location = new System.Drawing.Point(10, 55);
            this.lblStaff.Name = "lblStaff";
            this.lblStaff.Size = new System.Drawing.Size(95, 20);
            this.lblStaff.TabIndex = 15;
            this.lblStaff.Text = "担当者:";
            this.lblStaff.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtStaff
            // 
            this.txtStaff.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txtStaff.Location = new System.Drawing.Point(105, 55);
            this.txtStaff.Name = "txtStaff";
            this.txtStaff.Size = new System.Drawing.Size(240, 19);
            this.txtStaff.TabIndex = 1;
            // 
            // dtpDate
            // 
            this.dtpDate.CustomFormat = "yyyy年M月d日 (ddd)";
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.Location = new System.Drawing.Point(105, 30);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(240, 19);
            this.dtpDate.TabIndex = 0;
            // 
            // txtY
            // 
            this.txtY.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtY.Location = new System.Drawing.Point(205, 205);
            this.txtY.Name = "txtY";
            this.txtY.Size = new System.Drawing.Size(80, 19);
            this.txtY.TabIndex = 9;
            // 
            // lblDrawingArea
            // 
            this.lblDrawingArea.BackColor = System.Drawing.SystemColors.Control;
            this.lblDrawingArea.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDrawingArea.Location = new System.Drawing.Point(10, 205);
            this.lblDrawingArea.Name = "lblDrawingArea";
            this.lblDrawingArea.Size = new System.Drawing.Size(95, 20);
            this.lblDrawingArea.TabIndex = 22;
            this.lblDrawingArea.Text = "描画ｴﾘｱ(横x縦):";
            this.lblDrawingArea.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtX
            // 
            this.txtX.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtX.Location = new System.Drawing.Point(105, 205);
            this.txtX.Name = "txtX";
            this.txtX.Size = new System.Drawing.Size(80, 19);
            this.txtX.TabIndex = 8;
            // 
            // lblMulti
            // 
            this.lblMulti.BackColor = System.Drawing.SystemColors.Control;
            this.lblMulti.Location = new System.Drawing.Point(185, 205);
            this.lblMulti.Name = "lblMulti";
            this.lblMulti.Size = new System.Drawing.Size(20, 20);
            this.lblMulti.TabIndex = 23;
            this.lblMulti.Text = "×";
            this.lblMulti.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDesign
            // 
            this.lblDesign.BackColor = System.Drawing.SystemColors.Control;
            this.lblDesign.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDesign.Location = new System.Drawing.Point(10, 130);
            this.lblDesign.Name = "lblDesign";
            this.lblDesign.Size = new System.Drawing.Size(95, 20);
            this.lblDesign.TabIndex = 19;
            this.lblDesign.Text = "設計:";
            this.lblDesign.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDesign
            // 
            this.txtDesign.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txtDesign.Location = new System.Drawing.Point(105, 130);
            this.txtDesign.Name = "txtDesign";
            this.txtDesign.Size = new System.Drawing.Size(240, 19);
            this.txtDesign.TabIndex = 5;
            // 
            // lblConstruction
            // 
            this.lblConstruction.BackColor = System.Drawing.SystemColors.Control;
            this.lblConstruction.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblConstruction.Location = new System.Drawing.Point(10, 155);
            this.lblConstruction.Name = "lblConstruction";
            this.lblConstruction.Size = new System.Drawing.Size(95, 20);
            this.lblConstruction.TabIndex = 20;
            this.lblConstruction.Text = "施工:";
            this.lblConstruction.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtConstruction
            // 
            this.txtConstruction.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txtConstruction.Location = new System.Drawing.Point(105, 155);
            this.txtConstruction.Name = "txtConstruction";
            this.txtConstruction.Size = new System.Drawing.Size(240, 19);
            this.txtConstruction.TabIndex = 6;
            // 
            // lblNofStory
            // 
            this.lblNofStory.BackColor = System.Drawing.SystemColors.Control;
            this.lblNofStory.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblNofStory.Location = new System.Drawing.Point(10, 105);
            this.lblNofStory.Name = "lblNofStory";
            this.lblNofStory.Size = new System.Drawing.Size(95, 20);
            this.lblNofStory.TabIndex = 17;
            this.lblNofStory.Text = "地上階数:";
            this.lblNofStory.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNofStory
            // 
            this.txtNofStory.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtNofStory.Location = new System.Drawing.Point(105, 105);
            this.txtNofStory.Name = "txtNofStory";
            this.txtNofStory.Size = new System.Drawing.Size(75, 19);
            this.txtNofStory.TabIndex = 3;
            // 
            // lblNofBasement
            // 
            this.lblNofBasement.BackColor = System.Drawing.SystemColors.Control;
            this.lblNofBasement.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblNofBasement.Location = new System.Drawing.Point(180, 105);
            this.lblNofBasement.Name = "lblNofBasement";
            this.lblNofBasement.Size = new System.Drawing.Size(90, 20);
            this.lblNofBasement.TabIndex = 18;
            this.lblNofBasement.Text = "地下階数:";
            this.lblNofBasement.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNofBasement
            // 
            this.txtNofBasement.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtNofBasement.Location = new System.Drawing.Point(270, 105);
            this.txtNofBasement.Name = "txtNofBasement";
            this.txtNofBasement.Size = new System.Drawing.Size(75, 19);
            this.txtNofBasement.TabIndex = 4;
            // 
            // lblCompletion
            // 
            this.lblCompletion.BackColor = System.Drawing.SystemColors.Control;
            this.lblCompletion.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblCompletion.Location = new System.Drawing.Point(10, 180);
            this.lblCompletion.Name = "lblCompletion";
            this.lblCompletion.Size = new System.Drawing.Size(95, 20);
            this.lblCompletion.TabIndex = 21;
            this.lblCompletion.Text = "竣工:";
            this.lblCompletion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpCompletion
            // 
            this.dtpCompletion.CustomFormat = "yyyy年M月d日 (ddd)";
            this.dtpCompletion.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpCompletion.Location = new System.Drawing.Point(105, 180);
            this.dtpCompletion.Name = "dtpCompletion";
            this.dtpCompletion.Size = new System.Drawing.Size(240, 19);
            this.dtpCompletion.TabIndex = 7;
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.SystemColors.Control;
            this.label6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label6.Location = new System.Drawing.Point(350, 30);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(30, 20);
            this.label6.TabIndex = 25;
            this.label6.Text = "FL:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMemo
            // 
            this.txtMemo.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txtMemo.Location = new System.Drawing.Point(105, 230);
            this.txtMemo.Multiline = true;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtMemo.Size = new System.Drawing.Size(240, 50);
            this.txtMemo.TabIndex = 10;
            // 
            // lblMemo
            // 
            this.lblMemo.BackColor = System.Drawing.SystemColors.Control;
            this.lblMemo.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblMemo.Location = new System.Drawing.Point(10, 230);
            this.lblMemo.Name = "lblMemo";
            this.lblMemo.Size = new System.Drawing.Size(95, 20);
            this.lblMemo.TabIndex = 24;
            this.lblMemo.Text = "備考:";
            this.lblMemo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // sts
            // 
            this.sts.BackColor = System.Drawing.SystemColors.Control;
            this.sts.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.sts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sl});
            this.sts.Location = new System.Drawing.Point(0, 319);
            this.sts.Name = "sts";
            this.sts.Size = new System.Drawing.Size(564, 22);
            this.sts.SizingGrip = false;
            this.sts.TabIndex = 26;
            // 
            // sl
            // 
            this.sl.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.sl.Name = "sl";
            this.sl.Size = new System.Drawing.Size(0, 17);
            this.sl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCancel.Location = new System.Drawing.Point(485, 285);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(70, 25);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "ｷｬﾝｾﾙ";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOk.Location = new System.Drawing.Point(410, 285);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(70, 25);
            this.btnOk.TabIndex = 12;
            this.btnOk.Text = "OK";
            // 
            // err
            // 
            this.err.ContainerControl = this;
            // 
            // frmInfo
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(564, 341);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.sts);
            this.Controls.Add(this.lblMemo);
            this.Controls.Add(this.txtMemo);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lblCompletion);
            this.Controls.Add(this.dtpCompletion);
            this.Controls.Add(this.lblNofBasement);
            this.Controls.Add(this.txtNofBasement);
            this.Controls.Add(this.lblNofStory);
            this.Controls.Add(this.txtNofStory);
            this.Controls.Add(this.lblConstruction);
            this.Controls.Add(this.txtConstruction);
            this.Controls.Add(this.lblDesign);
            this.Controls.Add(this.txtDesign);
            this.Controls.Add(this.lblJobTitle);
            this.Controls.Add(this.txtJobTitle);
            this.Controls.Add(this.lblDate);
            this.Controls.Add(this.lblStaff);
            this.Controls.Add(this.txtStaff);
            this.Controls.Add(this.dtpDate);
            this.Controls.Add(this.txtY);
            this.Controls.Add(this.lblDrawingArea);
            this.Controls.Add(this.txtX);
            this.Controls.Add(this.lblMulti);
            this.Controls.Add(this.fg);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmInfo";
            this.Load += new System.EventHandler(this.frmInfo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.fg)).EndInit();
            this.sts.ResumeLayout(false);
            this.sts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.err)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
    }
}
