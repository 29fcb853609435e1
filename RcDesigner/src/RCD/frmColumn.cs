/*
 * Edits one column placed in a drawing. The Object setter clones the given point object, copies
 * its Info entries into the combos and text boxes, and builds a read-only location line and STB
 * summary. When the user updates, btnUpdate_Click runs Check, reads the Object getter to write the
 * form back into the clone, and copies the clone's display properties and Info onto the source
 * object before redrawing the panels. A context menu on the code button opens either a section
 * editor or a fix editor, one at a time; both are owned by this form and placed just under it.
 * Setting Object again while one of those editors is open pushes the new code or source object
 * into it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace RCD
{
    /// <summary>
    /// 柱情報入力
    /// </summary>
    public class frmColumn : System.Windows.Forms.Form
    {
        /// <summary>
        /// Model used for the combo lists, level resolution, section lookup and the ColumnChanged
        /// flag. It is set once in the constructor and used by nearly every method, so it must not
        /// be null.
        /// </summary>
        private Rcd m_Rcd = null;
        /// <summary>
        /// Drawing panel that is refreshed after an update and handed to both linked editors.
        /// </summary>
        private SYRALIO.DrawingPanel m_Dp = null;
        /// <summary>
        /// Designer form whose right edge places the linked editors when no elevation form is open,
        /// and whose selection is cleared when this form closes.
        /// </summary>
        private frmDesigner m_FormDesigner = null;
        /// <summary>
        /// Section editor. A disposed instance counts as absent and is replaced on the next menu
        /// click.
        /// </summary>
        private frmSecColumn m_FormSecColumn = null;
        /// <summary>
        /// Fix editor, handled the same way as the section editor: a disposed instance is recreated
        /// on demand.
        /// </summary>
        private frmFixColumn m_FormFixColumn = null;
        /// <summary>
        /// Optional elevation form. When it is set and not disposed, it replaces the designer as
        /// the anchor for placing the editors.
        /// </summary>
        private frmElevation m_FormElevation = null;
        private int m_Index = -1;
        /// <summary>
        /// Object passed to the Object setter. It changes only in btnUpdate_Click, and it is what
        /// the fix editor receives.
        /// </summary>
        private SYRALIO.PointObject m_Source = null;
        /// <summary>
        /// Working clone that the form reads and writes. The Point setter replaces it directly,
        /// without cloning and without filling the controls.
        /// </summary>
        private SYRALIO.PointObject m_Object = null;
        /// <summary>
        /// IdSection read from Info, or 0 when absent. It is passed to the section editor as its
        /// Id.
        /// </summary>
        private int m_IdSection = 0;
        /// <summary>
        /// Floor read from Info as text, or empty when absent. It prefixes the location text and
        /// the section editor's code key.
        /// </summary>
        private string m_Floor = string.Empty;
        private System.Windows.Forms.Label lblCode;
        private System.Windows.Forms.ComboBox cboCode;
        private System.Windows.Forms.StatusStrip sts;
        private System.Windows.Forms.ToolStripStatusLabel sl;
        private System.Windows.Forms.Label lblBottom;
        private System.Windows.Forms.ComboBox cboBottom;
        private System.Windows.Forms.TextBox txtBottom;
        private System.Windows.Forms.Label lblBottomPlus;
        private System.Windows.Forms.TextBox txtTop;
        private System.Windows.Forms.Label lblTopPlus;
        private System.Windows.Forms.ComboBox cboTop;
        private System.Windows.Forms.Label lblTop;
        private System.Windows.Forms.ErrorProvider err;
        private System.Windows.Forms.Label lblOffset;
        private System.Windows.Forms.TextBox txtY;
        private System.Windows.Forms.TextBox txtX;
        private System.Windows.Forms.TextBox txtStb;
        private System.Windows.Forms.Label lblStb;
        private System.Windows.Forms.Button btnCode;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.ContextMenuStrip ctm;
        private System.Windows.Forms.ToolStripMenuItem ctmFix;
        private System.Windows.Forms.ToolStripMenuItem ctmSection;
        private System.Windows.Forms.TextBox txtLocation;
        private System.Windows.Forms.Label lblLocation;
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// The lists are filled here, so rcd must be usable at construction, and the Object setter
        /// can then select items from those lists.
        /// </summary>
        public frmColumn( Rcd rcd, SYRALIO.DrawingPanel dp, frmDesigner frm )
        {
            // This must run first, because SetComboList fills combos that only exist after
            // InitializeComponent.
            InitializeComponent();

            m_Rcd = rcd;
            m_Dp = dp;
            m_FormDesigner = frm;

            // This must come after m_Rcd is assigned, since every list is read from the model.
            SetComboList();
        }
        /// <summary>
        /// Set this before opening an editor or updating, so placement, refresh and clearing the
        /// selection include the elevation view.
        /// </summary>
        public frmElevation FormElevation
        {
            set
            {
                m_FormElevation = value;
            }
        }
        /// <summary>
        /// -1 means no index, and the title then leaves it out.
        /// </summary>
        public int Index
        {
            set
            {
                m_Index = value;
            }
        }
        /// <summary>
        /// True hides the button; false shows it.
        /// </summary>
        public bool HideUpdateButton
        {
            set
            {
                btnUpdate.Visible = ! value;
            }
        }
        /// <summary>
        /// Non-numeric text reads as 0.
        /// </summary>
        public float Mx
        {
            get
            {
                // txtX is read only through this property; Check and the Object getter never look
                // at it.
                if ( Information.IsNumeric( txtX.Text ) ) return Convert.ToSingle( txtX.Text );
                else return 0.0f;
            }
            set
            {
                txtX.Text = value.ToString();
            }
        }
        /// <summary>
        /// Same as Mx, but for txtY: non-numeric text reads as 0.
        /// </summary>
        public float My
        {
            get
            {
                if ( Information.IsNumeric( txtY.Text ) ) return Convert.ToSingle( txtY.Text );
                else return 0.0f;
            }
            set
            {
                txtY.Text = value.ToString();
            }
        }
        /// <summary>
        /// Replaces the working object without cloning it, leaves m_Source unchanged, and refreshes
        /// no controls.
        /// </summary>
        public SYRALIO.PointObject Point
        {
            set
            {
                m_Object = value;
            }
        }
        /// <summary>
        /// Each read writes the current form values into the clone and returns it. Convert.ToSingle
        /// on txtRotate throws for non-numeric text, so this must only be read after Check() has
        /// passed, as btnUpdate_Click does.
        /// </summary>
        public SYRALIO.PointObject Object
        {
            get
            {
                // Combos store their displayed text. An unselected combo writes an empty string,
                // which Check rejects before btnUpdate_Click reads this.
                m_Object.Info.Set( "Code", cboCode.Text );
                m_Object.Info.Set( "Kind", cboKind.Text );
                // Levels are stored as "floor|offset", e.g. "3|150". The setter restores the combo
                // and text box only when the split gives exactly two parts.
                m_Object.Info.Set( "BottomLevel", cboBottom.Text + "|" + txtBottom.Text );
                m_Object.Info.Set( "TopLevel", cboTop.Text + "|" + txtTop.Text );
                // Absolute levels resolved by m_Rcd.GetLevel are stored as SZ and EZ next to the
                // text form.
                float sz = m_Rcd.GetLevel( cboBottom.Text, txtBottom.Text );
                float ez = m_Rcd.GetLevel( cboTop.Text, txtTop.Text );
                // Start and end share the object's X and Y and differ only in Z, e.g. (1000, 2000,
                // 3000) to (1000, 2000, 6500), so the stored column is vertical.
                m_Object.Info.Set( "SX", m_Object.X );
                m_Object.Info.Set( "SY", m_Object.Y );
                m_Object.Info.Set( "SZ", sz );
                m_Object.Info.Set( "EX", m_Object.X );
                m_Object.Info.Set( "EY", m_Object.Y );
                m_Object.Info.Set( "EZ", ez );
                // Band start and the four add widths are stored as the raw text, not as numbers.
                m_Object.Info.Set( "BandStart", txtBandStart.Text );
                m_Object.Info.Set( "AddNorth", txtAn.Text );
                m_Object.Info.Set( "AddEast", txtAe.Text );
                m_Object.Info.Set( "AddSouth", txtAs.Text );
                m_Object.Info.Set( "AddWest", txtAw.Text );
                m_Object.Info.Set( "Rotate", txtRotate.Text );
                // Angle receives the parsed value, while Info keeps the text as typed, so "45.0"
                // stays "45.0" in Info while Angle is 45.
                m_Object.Angle = Convert.ToSingle( txtRotate.Text );
                // The section is looked up after Code has been written, so shape and size follow
                // the chosen code. If no section is found, the shape and size stay as they were.
                SecColumn cm = m_Rcd.GetSecColumn( m_Object );
                if ( cm != null )
                {
                    // Every section shape other than "矩形" is drawn as a circle.
                    if ( cm.Shape == "矩形" ) m_Object.Shape = SYRALIO.PointShapeEnum.Square;
                    else m_Object.Shape = SYRALIO.PointShapeEnum.Circle;
                    // Size is taken from the section as is.
                    m_Object.Size = cm.Size;
                }

                // The same clone is returned on every read, so the caller and this form share one
                // instance.
                return m_Object;
            }
            set
            {
                // The caller's object stays in m_Source and all editing happens on a clone. Id is
                // set from the source after cloning so the edited copy keeps the same Id. The
                // drawn column changes only in btnUpdate_Click.
                m_Source = value;
                m_Object = value.Clone();
                m_Object.Id = value.Id;
                // IdSection must convert to an integer; the value is then fixed until Object is
                // set again.
                if ( m_Object.Info.ContainsKey( "IdSection" ) ) m_IdSection = Convert.ToInt32( m_Object.Info[ "IdSection" ] );
                else m_IdSection = 0;
                if ( m_Object.Info.ContainsKey( "Floor" ) ) m_Floor = m_Object.Info[ "Floor" ].ToString();
                else m_Floor = string.Empty;
                // For example, Floor "3" gives "3階 " followed by the point string, and H may be
                // appended below.
                if ( m_Floor != string.Empty ) txtLocation.Text = m_Floor + "階 " + m_Object.PointString;
                else txtLocation.Text = m_Object.PointString;
                // Setting Text on these DropDownList combos selects a matching item only. A stored
                // code that is missing from the list leaves SelectedIndex at -1, and Check() then
                // rejects it.
                if ( m_Object.Info.ContainsKey( "Code" ) ) cboCode.Text = m_Object.Info[ "Code" ].ToString();
                if ( m_Object.Info.ContainsKey( "Kind" ) ) cboKind.Text = m_Object.Info[ "Kind" ].ToString();
                // The bottom level for H is resolved from the whole stored string through the
                // one-argument GetLevel, not from the controls.
                float bz = 0.0f;
                if ( m_Object.Info.ContainsKey( "BottomLevel" ) )
                {
                    bz = m_Rcd.GetLevel( m_Object.Info[ "BottomLevel" ].ToString() );
                    string[] data = m_Object.Info[ "BottomLevel" ].ToString().Split( '|' );
                    // A stored value without exactly one '|' leaves cboBottom and txtBottom as
                    // they were from any earlier object, while bz is still computed.
                    if ( data.Length == 2 )
                    {
                        cboBottom.Text = data[ 0 ];
                        txtBottom.Text = data[ 1 ];
                    }
                }
                float tz = 0.0f;
                if ( m_Object.Info.ContainsKey( "TopLevel" ) )
                {
                    // Same rule as the bottom: tz comes from the stored string, and the controls
                    // change only when the split gives two parts.
                    tz = m_Rcd.GetLevel( m_Object.Info[ "TopLevel" ].ToString() );
                    string[] data = m_Object.Info[ "TopLevel" ].ToString().Split( '|' );
                    if ( data.Length == 2 )
                    {
                        cboTop.Text = data[ 0 ];
                        txtTop.Text = data[ 1 ];
                    }
                }
                // H = top − bottom from the stored levels, e.g. 6500 − 3000 gives " H=3500". A
                // missing level counts as 0, and H is shown only when positive.
                float h = tz - bz;
                if ( h > 0 ) txtLocation.Text += " H=" + h.ToString();
                // Missing keys default to "0", so Check() accepts fields the stored object never
                // had.
                if ( m_Object.Info.ContainsKey( "BandStart" ) ) txtBandStart.Text = m_Object.Info[ "BandStart" ].ToString();
                else txtBandStart.Text = "0";
                if ( m_Object.Info.ContainsKey( "AddNorth" ) ) txtAn.Text = m_Object.Info[ "AddNorth" ].ToString();
                else txtAn.Text = "0";
                if ( m_Object.Info.ContainsKey( "AddEast" ) ) txtAe.Text = m_Object.Info[ "AddEast" ].ToString();
                else txtAe.Text = "0";
                if ( m_Object.Info.ContainsKey( "AddSouth" ) ) txtAs.Text = m_Object.Info[ "AddSouth" ].ToString();
                else txtAs.Text = "0";
                if ( m_Object.Info.ContainsKey( "AddWest" ) ) txtAw.Text = m_Object.Info[ "AddWest" ].ToString();
                else txtAw.Text = "0";
                if ( m_Object.Info.ContainsKey( "Rotate" ) ) txtRotate.Text = m_Object.Info[ "Rotate" ].ToString();
                else txtRotate.Text = "0";

                // This builds the read-only STB summary: Id, section, bottom and top node ids,
                // node coordinates and offsets. When NSX is present, NSY and NSZ are expected too;
                // the same holds for NEX/NEY/NEZ and the Offset keys.
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append( "Id=" + m_Object.Id.ToString() );
                if ( m_Object.Info.ContainsKey( "IdSection" ) )
                {
                    // A line break follows only when IdSection exists; otherwise "Bottom:"
                    // continues on the Id line.
                    sb.Append( "  IdSection=" + m_Object.Info[ "IdSection" ].ToString() + "\r\n" );
                }
                // Without IdBottom, the bottom coordinates and offsets are not shown, even when
                // their keys exist.
                if ( m_Object.Info.ContainsKey( "IdBottom" ) )
                {
                    sb.Append( "Bottom:" + m_Object.Info[ "IdBottom" ].ToString() );
                    // The coordinates end with a line break. Without NSX, the Offset text
                    // continues on the same line as "Bottom:".
                    if ( m_Object.Info.ContainsKey( "NSX" ) )
                    {
                        string x = m_Object.Info[ "NSX" ].ToString();
                        string y = m_Object.Info[ "NSY" ].ToString();
                        string z = m_Object.Info[ "NSZ" ].ToString();
                        sb.Append( " (" + x + "," + y + "," + z + ")\r\n" );
                    }
                    if ( m_Object.Info.ContainsKey( "OffsetBottomX" ) )
                    {
                        string x = m_Object.Info[ "OffsetBottomX" ].ToString();
                        string y = m_Object.Info[ "OffsetBottomY" ].ToString();
                        string z = m_Object.Info[ "OffsetBottomZ" ].ToString();
                        sb.Append( "Offset (" + x + "," + y + "," + z + ")\r\n" );
                    }
                }
                // Top follows straight after the last bottom entry, so if the bottom part ended
                // without a line break, "Top:" continues that line.
                if ( m_Object.Info.ContainsKey( "IdTop" ) )
                {
                    sb.Append( "Top:" + m_Object.Info[ "IdTop" ].ToString() );
                    if ( m_Object.Info.ContainsKey( "NEX" ) )
                    {
                        string x = m_Object.Info[ "NEX" ].ToString();
                        string y = m_Object.Info[ "NEY" ].ToString();
                        string z = m_Object.Info[ "NEZ" ].ToString();
                        sb.Append( " (" + x + "," + y + "," + z + ")\r\n" );
                    }
                    if ( m_Object.Info.ContainsKey( "OffsetTopX" ) )
                    {
                        string x = m_Object.Info[ "OffsetTopX" ].ToString();
                        string y = m_Object.Info[ "OffsetTopY" ].ToString();
                        string z = m_Object.Info[ "OffsetTopZ" ].ToString();
                        sb.Append( "Offset (" + x + "," + y + "," + z + ")\r\n" );
                    }
                }
                // The summary is replaced in full each time Object is set.
                txtStb.Text = sb.ToString();
                // 断面入力ﾌｫｰﾑが開いていればｺｰﾄﾞを連動させる。
                if ( m_FormSecColumn != null && ! m_FormSecColumn.IsDisposed &&
                    cboCode.Text != string.Empty )
                {
                    // When the section editor is open but no code is chosen, this branch is
                    // skipped and the fix editor branch is tried instead.
                    m_FormSecColumn.Id = m_IdSection;
                    // The key joins floor and code, e.g. "3|C1". It must match the form used in
                    // ctmSection_Click.
                    m_FormSecColumn.Code = ( m_Floor + "|" + cboCode.Text );
                }
                // 定着入力ﾌｫｰﾑが開いていれば連動させる。
                else if ( m_FormFixColumn != null && ! m_FormFixColumn.IsDisposed &&
                    ! m_FormFixColumn.IsDisposed )
                {
                    // The fix editor gets the source object, not the clone, matching ctmFix_Click.
                    m_FormFixColumn.Object = m_Source;
                }
            }
        }
        /// <summary>
        /// <para>柱入力ﾌｫｰﾑのﾛｰﾄﾞｲﾍﾞﾝﾄﾊﾝﾄﾞﾗﾒｿｯﾄﾞ</para>
        /// </summary>
        /// <param name="sender">ｲﾍﾞﾝﾄｿｰｽ</param>
        /// <param name="e">ｲﾍﾞﾝﾄ</param>
        private void frmColumn_Load( object sender, EventArgs e )
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // An index of -1 means none, and the title then omits it.
                if ( m_Index != -1 ) this.Text = Application.ProductName + "：柱(index=" + m_Index.ToString() + ")";
                else this.Text = Application.ProductName + "：柱";

                // With no object assigned before the form is shown, the numeric fields start at
                // "0". When an object is set, the Object setter has already filled them.
                if ( m_Object == null )
                {
                    // The defaults let a new entry pass the numeric checks in Check without any
                    // typing.
                    txtTop.Text = "0";
                    txtBottom.Text = "0";
                    txtBandStart.Text = "0";
                    txtAw.Text = "0";
                    txtAn.Text = "0";
                    txtAe.Text = "0";
                    txtAs.Text = "0";
                    txtRotate.Text = "0";
                }
            }
            catch ( Exception ex )
            {
                // Load errors show as a warning and the form stays open.
                MessageBox.Show( ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
            }
            finally
            {
                // Handlers are attached in finally, so hints and buttons work even if loading
                // fails. Until Load has run, the buttons do nothing.
                AddHandler();

                // The cursor is restored in finally, whether or not loading failed.
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// コントロールのMouseEnterイベント
        /// </summary>
        /// <param name="sender">呼出しもと</param>
        /// <param name="e">イベント引数</param>
        private void Control_MouseEnter( object sender, System.EventArgs e )
        {
            // Case labels must match the control Name values set in InitializeComponent.
            Control _ctl = (Control) sender;
            switch ( _ctl.Name )
            {
                case "cboCode":
                    sl.Text = "符号を選択します。";
                    break;
                case "btnCode":
                    sl.Text = "断面編集, 定着編集を行います。";
                    break;
                case "cboKind":
                    sl.Text = "柱種別を選択します。";
                    break;
                case "cboTop":
                    sl.Text = "柱頭の階を選択します。";
                    break;
                case "txtTop":
                    sl.Text = "柱頭の階とのﾚﾍﾞﾙ差(mm)を入力します。";
                    break;
                case "cboBottom":
                    sl.Text = "柱脚の階を選択します。";
                    break;
                case "txtBottom":
                    sl.Text = "柱脚の階とのﾚﾍﾞﾙ差(mm)を入力します。";
                    break;
                case "txtBandStart":
                    sl.Text = "柱脚～帯筋開始位置(mm)を入力します。";
                    break;
                case "txtAn":
                    sl.Text = "北側ふかし(mm)を入力します。";
                    break;
                case "txtAe":
                    sl.Text = "東側ふかし(mm)を入力します。";
                    break;
                case "txtAs":
                    sl.Text = "南側ふかし(mm)を入力します。";
                    break;
                case "txtAw":
                    sl.Text = "西側ふかし(mm)を入力します。";
                    break;
                case "txtRotate":
                    sl.Text = "回転角度(deg)を入力します。";
                    break;
                case "btnUpdate":
                    sl.Text = "ﾃﾞｰﾀを更新します。";
                    break;
            }
        }
        /// <summary>
        /// コントロールのMouseLeaveイベント
        /// </summary>
        /// <param name="sender">呼出しもと</param>
        /// <param name="e">イベント引数</param>
        private void Control_MouseLeave( object sender, System.EventArgs e )
        {
            // Leaving any hinted control clears the status text, whichever hint it showed.
            sl.Text = string.Empty;
        }
        /// <summary>
        /// Whichever linked editor is open follows this form as it moves, using the same placement
        /// as when it was opened.
        /// </summary>
        private void frmColumn_Move( object sender, EventArgs e )
        {
            if ( m_FormSecColumn != null && ! m_FormSecColumn.IsDisposed )
            {
                // An elevation form that is set but disposed falls back to the designer, the same
                // as when the editor was opened.
                if ( m_FormElevation == null || m_FormElevation.IsDisposed )
                    m_FormSecColumn.Location = new Point( m_FormDesigner.Right - m_FormSecColumn.Width, this.Bottom );
                else
                    m_FormSecColumn.Location = new Point( m_FormElevation.Right - m_FormSecColumn.Width, this.Bottom );
            }
            else if ( m_FormFixColumn != null && ! m_FormFixColumn.IsDisposed )
            {
                if ( m_FormElevation == null || m_FormElevation.IsDisposed )
                    m_FormFixColumn.Location = new Point( m_FormDesigner.Right - m_FormFixColumn.Width, this.Bottom );
                else
                    m_FormFixColumn.Location = new Point( m_FormElevation.Right - m_FormFixColumn.Width, this.Bottom );
            }
        }
        /// <summary>
        /// Closing clears the selection in the designer view, and in the elevation view when one is
        /// set.
        /// </summary>
        private void frmColumn_FormClosed( object sender, FormClosedEventArgs e )
        {
            // m_FormDesigner is used here without a null check, so the form must be built with a
            // designer.
            m_FormDesigner.ClearSelectedObjects();
            if ( m_FormElevation != null )
                m_FormElevation.ClearSelectedObjects();
        }
        /// <summary>
        /// This is called once from the constructor, so sections or floors added later appear only
        /// in a new form. Top and bottom use the same floor list, in descending order.
        /// </summary>
        private void SetComboList()
        {
            // Clearing first means a second call does not duplicate entries.
            cboCode.Items.Clear();
            // If the model has no section codes, the combo stays empty and Check fails on the code
            // every time.
            cboCode.Items.AddRange( m_Rcd.GetSecColumnCodeList().ToArray() );

            cboBottom.Items.Clear();
            // Each floor combo gets its own array from a separate call, both in descending order.
            cboBottom.Items.AddRange( m_Rcd.GetFloorList( SortOrder.Descending ).ToArray() );
            cboTop.Items.Clear();
            cboTop.Items.AddRange( m_Rcd.GetFloorList( SortOrder.Descending ).ToArray() );
        }
        /// <summary>
        /// Called once from Load's finally block. A second call would attach each handler again, so
        /// hints and clicks would run twice.
        /// </summary>
        private void AddHandler()
        {
            // MouseEnter
            cboCode.MouseEnter += new System.EventHandler( this.Control_MouseEnter );
            btnCode.MouseEnter += new System.EventHandler( this.Control_MouseEnter );
            cboKind.MouseEnter += new System.EventHandler( this.Control_MouseEnter );
            cboTop.MouseEnter += new System.EventHandler( this.Control_MouseEnter );
            txtTop.MouseEnter += new System.EventHandler( this.Control_MouseEnter );
            cboBottom.MouseEnter += new System.EventHandler( this.Control_MouseEnter );
            txtBottom.MouseEnter += new System.EventHandler( this.Control_MouseEnter );
            txtBandStart.MouseEnter += new EventHandler( Control_MouseEnter );
            txtAn.MouseEnter += new System.EventHandler( this.Control_MouseEnter );
            txtAe.MouseEnter += new System.EventHandler( this.Control_MouseEnter );
            txtAs.MouseEnter += new System.EventHandler( this.Control_MouseEnter );
            txtAw.MouseEnter += new System.EventHandler( this.Control_MouseEnter );
            txtRotate.MouseEnter += new System.EventHandler( this.Control_MouseEnter );
            btnUpdate.MouseEnter += new System.EventHandler( this.Control_MouseEnter );
            // MouseLeave
            cboCode.MouseLeave += new System.EventHandler( this.Control_MouseLeave );
            btnCode.MouseLeave += new System.EventHandler( this.Control_MouseLeave );
            cboKind.MouseLeave += new System.EventHandler( this.Control_MouseLeave );
            cboTop.MouseLeave += new System.EventHandler( this.Control_MouseLeave );
            txtTop.MouseLeave += new System.EventHandler( this.Control_MouseLeave );
            cboBottom.MouseLeave += new System.EventHandler( this.Control_MouseLeave );
            txtBottom.MouseLeave += new System.EventHandler( this.Control_MouseLeave );
            txtBandStart.MouseLeave += new EventHandler( Control_MouseLeave );
            txtAn.MouseLeave += new System.EventHandler( this.Control_MouseLeave );
            txtAe.MouseLeave += new System.EventHandler( this.Control_MouseLeave );
            txtAs.MouseLeave += new System.EventHandler( this.Control_MouseLeave );
            txtAw.MouseLeave += new System.EventHandler( this.Control_MouseLeave );
            txtRotate.MouseLeave += new System.EventHandler( this.Control_MouseLeave );
            btnUpdate.MouseLeave += new System.EventHandler( this.Control_MouseLeave );
            // Click
            btnCode.Click += new EventHandler( btnCode_Click );
            ctmSection.Click += new EventHandler( ctmSection_Click );
            ctmFix.Click += new EventHandler( ctmFix_Click );
            btnUpdate.Click += new EventHandler( btnUpdate_Click );
        }
        /// <summary>
        /// 断面編集入力・定着設定入力ﾌｫｰﾑを閉じる。
        /// 現在ｱｸﾃｨﾌﾞなﾌｫｰﾑは閉じない。
        /// </summary>
        /// <param name="frm">現在ｱｸﾃｨﾌﾞなﾌｫｰﾑ</param>
        private void CloseForms( Form frm )
        {
            // 断面編集ﾌｫｰﾑを閉じる
            if ( ( frm == null && m_FormSecColumn != null ) ||
                ( m_FormSecColumn != null && ! frm.Equals( m_FormSecColumn ) ) )
                m_FormSecColumn.Close();
            // 定着編集ﾌｫｰﾑを閉じる
            if ( ( frm == null && m_FormFixColumn != null ) ||
                ( m_FormFixColumn != null && ! frm.Equals( m_FormFixColumn ) ) )
                m_FormFixColumn.Close();
        }
        /// <summary>
        /// 入力内容のﾁｪｯｸを行う
        /// </summary>
        /// <returns>
        /// true:ﾁｪｯｸOK
        /// false:ﾁｪｯｸNG
        /// </returns>
        public bool Check()
        {
            // Every field is checked even after one fails, so all problem fields are marked in one
            // pass.
            bool rc = true;

            // SelectedIndex -1 covers both an empty list and a stored value that is not among the
            // items.
            if ( cboCode.SelectedIndex == -1 )
            {
                rc = false;
                err.SetError( cboCode, "選択してください。" );
            }
            if ( cboKind.SelectedIndex == -1 )
            {
                rc = false;
                err.SetError( cboKind, "選択してください。" );
            }
            if ( cboTop.SelectedIndex == -1 )
            {
                rc = false;
                err.SetError( cboTop, "選択してください。" );
            }
            if ( cboBottom.SelectedIndex == -1 )
            {
                rc = false;
                err.SetError( cboBottom, "選択してください。" );
            }
            // Only numeric form is checked here, so a negative offset such as "-150" passes,
            // unlike the four add widths below.
            if ( ! Information.IsNumeric( txtTop.Text ) )
            {
                rc = false;
                err.SetError( txtTop, "数値を入力してください。" );
            }
            if ( ! Information.IsNumeric( txtBottom.Text ) )
            {
                rc = false;
                err.SetError( txtBottom, "数値を入力してください。" );
            }
            // Band start has no range check, so any numeric value, including a negative one, is
            // accepted.
            if ( ! Information.IsNumeric( txtBandStart.Text ) )
            {
                rc = false;
                err.SetError( txtBandStart, "数値を入力してください。" );
            }
            // A non-numeric value and a negative value give the same message.
            if ( Information.IsNumeric( txtAw.Text ) )
            {
                // The value is parsed only after IsNumeric passes. For example, "-5" is rejected
                // and "0" is accepted, because only values below 0 fail.
                float val = Convert.ToSingle( txtAw.Text );
                if ( val < 0.0f )
                {
                    rc = false;
                    err.SetError( txtAw, "0以上の数値を入力してください。" );
                }
            }
            else
            {
                rc = false;
                err.SetError( txtAw, "0以上の数値を入力してください。" );
            }
            if ( Information.IsNumeric( txtAe.Text ) )
            {
                float val = Convert.ToSingle( txtAe.Text );
                if ( val < 0.0f )
                {
                    rc = false;
                    err.SetError( txtAe, "0以上の数値を入力してください。" );
                }
            }
            else
            {
                rc = false;
                err.SetError( txtAe, "0以上の数値を入力してください。" );
            }
            if ( Information.IsNumeric( txtAs.Text ) )
            {
                float val = Convert.ToSingle( txtAs.Text );
                if ( val < 0.0f )
                {
                    rc = false;
                    err.SetError( txtAs, "0以上の数値を入力してください。" );
                }
            }
            else
            {
                rc = false;
                err.SetError( txtAs, "0以上の数値を入力してください。" );
            }
            if ( Information.IsNumeric( txtAn.Text ) )
            {
                float val = Convert.ToSingle( txtAn.Text );
                if ( val < 0.0f )
                {
                    rc = false;
                    err.SetError( txtAn, "0以上の数値を入力してください。" );
                }
            }
            else
            {
                rc = false;
                err.SetError( txtAn, "0以上の数値を入力してください。" );
            }
            // Any numeric rotation passes, with no limit on its range.
            if ( ! Information.IsNumeric( txtRotate.Text ) )
            {
                rc = false;
                err.SetError( txtRotate, "数値を入力してください。" );
            }

            // True only when no check above has set rc to false.
            return rc;
        }
        /// <summary>
        /// 断面ﾎﾞﾀﾝのｸﾘｯｸｲﾍﾞﾝﾄﾊﾝﾄﾞﾗ
        /// </summary>
        private void btnCode_Click( object sender, EventArgs e )
        {
            // The menu opens at the button's top-left corner.
            ctm.Show( btnCode, new Point( 0, 0 ) );
        }
        /// <summary>
        /// 断面ﾒﾆｭｰｸﾘｯｸ
        /// </summary>
        private void ctmSection_Click( object sender, EventArgs e )
        {
            // A failure while creating or placing an editor is shown as a warning instead of being
            // thrown.
            try
            {
                // Opening the section editor closes the fix editor. An existing section editor is
                // reused, and only its Id and Code are refreshed.
                CloseForms( m_FormSecColumn );
                if ( m_FormSecColumn == null || m_FormSecColumn.IsDisposed )
                {
                    // The new editor shares this form's model and drawing panel.
                    m_FormSecColumn = new frmSecColumn( m_Rcd, m_Dp );
                    m_FormSecColumn.FormElevation = m_FormElevation;
                    // As an owned form, the editor stays above this form and closes with it.
                    m_FormSecColumn.Owner = this;
                    // The editor is placed just below this form, right-aligned with the elevation
                    // form if it is open, otherwise with the designer. frmColumn_Move repeats this
                    // placement.
                    if ( m_FormElevation == null || m_FormElevation.IsDisposed )
                        m_FormSecColumn.Location = new Point( m_FormDesigner.Right - m_FormSecColumn.Width, this.Bottom );
                    else
                        m_FormSecColumn.Location = new Point( m_FormElevation.Right - m_FormSecColumn.Width, this.Bottom );
                    // Show is modeless, so this form and the editor both stay usable.
                    m_FormSecColumn.Show();
                }
                // Id and Code are set after Show for a new editor as well as a reused one. An
                // empty code gives a key such as "3|".
                m_FormSecColumn.Id = m_IdSection;
                m_FormSecColumn.Code = ( m_Floor + "|" + cboCode.Text );
            }
            catch ( Exception ex )
            {
                MessageBox.Show( ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
            }
        }
        /// <summary>
        /// 定着ﾒﾆｭｰｸﾘｯｸｲﾍﾞﾝﾄﾊﾝﾄﾞﾗ
        /// </summary>
        private void ctmFix_Click( object sender, EventArgs e )
        {
            // Failures are shown as a warning, as in ctmSection_Click.
            try
            {
                // Opening the fix editor closes the section editor. An already open fix editor is
                // left as it is.
                CloseForms( m_FormFixColumn );
                // An editor that is already open is not given the current source here; the Object
                // setter does that when a new object is set.
                if ( m_FormFixColumn == null || m_FormFixColumn.IsDisposed )
                {
                    m_FormFixColumn = new frmFixColumn( m_Rcd, m_Dp );
                    m_FormFixColumn.FormElevation = m_FormElevation;
                    // The drawn source object is passed here, not the clone.
                    m_FormFixColumn.Object = m_Source;
                    // Owner is set before Show, as for the section editor.
                    m_FormFixColumn.Owner = this;
                    if ( m_FormElevation == null || m_FormElevation.IsDisposed )
                        m_FormFixColumn.Location = new Point( m_FormDesigner.Right - m_FormFixColumn.Width, this.Bottom );
                    else
                        m_FormFixColumn.Location = new Point( m_FormElevation.Right - m_FormFixColumn.Width, this.Bottom );
                    // Show is modeless, so this form stays usable.
                    m_FormFixColumn.Show();
                }
            }
            catch ( Exception ex )
            {
                MessageBox.Show( ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
            }
        }
        /// <summary>
        /// 更新ﾎﾞﾀﾝｸﾘｯｸｲﾍﾞﾝﾄﾊﾝﾄﾞﾗ
        /// </summary>
        private void btnUpdate_Click( object sender, EventArgs e )
        {
            // Any exception during the update is turned into a warning dialog.
            try
            {
                // Each failing field gets an error mark, and one summary message is shown.
                if ( ! Check() )
                {
                    MessageBox.Show( "入力に不備があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
                    return;
                }
                // Reading Object fills the clone from the form. Display properties and Info are
                // then copied onto the drawn source object, but its position is left as it was.
                SYRALIO.PointObject po = Object;
                // Name and Tag come from the clone, so they match the source as it was when Object
                // was set.
                m_Source.Name = po.Name;
                m_Source.Tag = po.Tag;
                m_Source.Shape = po.Shape;
                m_Source.Size = po.Size;
                m_Source.Color = po.Color;
                m_Source.Width = po.Width;
                m_Source.IsFill = po.IsFill;
                // The old Info is cleared and replaced by the Clone() of the edited Info.
                m_Source.Info.Clear();
                m_Source.Info = po.Info.Clone();
                // The drawing panel repaints with the new shape, size and Info.
                m_Dp.Refresh();
                // The elevation panel is refreshed only when an elevation form is set.
                if ( m_FormElevation != null ) m_FormElevation.Dp.Refresh();
                // This marks column data as modified after both views are redrawn.
                m_Rcd.ColumnChanged = true;
            }
            catch ( Exception ex )
            {
                // If an exception is thrown before the flag line, ColumnChanged stays as it was.
                MessageBox.Show( ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
            }
        }
        /// <summary>
        /// 使用中のリソースをクリーンアップします。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The designer container holds the error provider and the context menu, so both are
            // disposed here.
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #region Windows フォーム デザイナで生成されたコード 
        /// <summary>
        /// cboKind gets two fixed kinds in InitializeComponent, so Check fails it only when nothing
        /// is selected.
        /// </summary>
        private System.Windows.Forms.Label lblKind;
        private System.Windows.Forms.ComboBox cboKind;
        private System.Windows.Forms.Label lblBandStart;
        private System.Windows.Forms.TextBox txtBandStart;
        private System.Windows.Forms.TextBox txtAs;
        private System.Windows.Forms.TextBox txtAe;
        private System.Windows.Forms.TextBox txtAn;
        private System.Windows.Forms.TextBox txtAw;
        private System.Windows.Forms.Label lblAdd;
        private TextBox txtRotate;
        private Label lblRotate;
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( RCD.frmColumn ) );
            this.lblCode = new System.Windows.Forms.Label();
            this.cboCode = new System.Windows.Forms.ComboBox();
            this.sts = new System.Windows.Forms.StatusStrip();
            this.sl = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblBottom = new System.Windows.Forms.Label();
            this.cboBottom = new System.Windows.Forms.ComboBox();
            this.txtBottom = new System.Windows.Forms.TextBox();
            this.lblBottomPlus = new System.Windows.Forms.Label();
            this.txtTop = new System.Windows.Forms.TextBox();
            this.lblTopPlus = new System.Windows.Forms.Label();
            this.cboTop = new System.Windows.Forms.ComboBox();
            this.lblTop = new System.Windows.Forms.Label();
            this.err = new System.Windows.Forms.ErrorProvider( this.components );
            this.txtY = new System.Windows.Forms.TextBox();
            this.txtX = new System.Windows.Forms.TextBox();
            this.lblOffset = new System.Windows.Forms.Label();
            this.txtStb = new System.Windows.Forms.TextBox();
            this.lblStb = new System.Windows.Forms.Label();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnCode = new System.Windows.Forms.Button();
            this.ctm = new System.Windows.Forms.ContextMenuStrip( this.components );
            this.ctmSection = new System.Windows.Forms.ToolStripMenuItem();
            this.ctmFix = new System.Windows.Forms.ToolStripMenuItem();
            this.lblLocation = new System.Windows.Forms.Label();
            this.txtLocation = new System.Windows.Forms.TextBox();
            this.cboKind = new System.Windows.Forms.ComboBox();
            this.lblKind = new System.Windows.Forms.Label();
            this.lblBandStart = new System.Windows.Forms.Label();
            this.txtBandStart = new System.Windows.Forms.TextBox();
            this.txtAs = new System.Windows.Forms.TextBox();
            this.txtAe = new System.Windows.Forms.TextBox();
            this.txtAn = new System.Windows.Forms.TextBox();
            this.txtAw = new System.Windows.Forms.TextBox();
            this.lblAdd = new System.Windows.Forms.Label();
            this.txtRotate = new System.Windows.Forms.TextBox();
            this.lblRotate = new System.Windows.Forms.Label();
            this.sts.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize) ( this.err ) ).BeginInit();
            this.ctm.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCode
            // 
            this.lblCode.Location = new System.Drawing.Point( 10, 35 );
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new System.Drawing.Size( 60, 20 );
            this.lblCode.TabIndex = 20;
            this.lblCode.Text = "符号:";
            this.lblCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboCode
            // 
            this.cboCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCode.FormattingEnabled = true;
            this.cboCode.Location = new System.Drawing.Point( 70, 35 );
            this.cboCode.Name = "cboCode";
            this.cboCode.Size = new System.Drawing.Size( 60, 20 );
            this.cboCode.TabIndex = 0;
            // 
            // sts
            // 
            this.sts.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.sl} );
            this.sts.Location = new System.Drawing.Point( 0, 219 );
            this.sts.Name = "sts";
            this.sts.Size = new System.Drawing.Size( 404, 22 );
            this.sts.SizingGrip = false;
            this.sts.TabIndex = 30;
            this.sts.Text = "statusStrip1";
            // 
            // sl
            // 
            this.sl.Name = "sl";
            this.sl.Size = new System.Drawing.Size( 0, 17 );
            // 
            // lblBottom
            // 
            this.lblBottom.Location = new System.Drawing.Point( 10, 110 );
            this.lblBottom.Name = "lblBottom";
            this.lblBottom.Size = new System.Drawing.Size( 60, 20 );
            this.lblBottom.TabIndex = 24;
            this.lblBottom.Text = "柱脚ﾚﾍﾞﾙ:";
            this.lblBottom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboBottom
            // 
            this.cboBottom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBottom.FormattingEnabled = true;
            this.cboBottom.Location = new System.Drawing.Point( 70, 110 );
            this.cboBottom.Name = "cboBottom";
            this.cboBottom.Size = new System.Drawing.Size( 60, 20 );
            this.cboBottom.TabIndex = 5;
            // 
            // txtBottom
            // 
            this.txtBottom.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtBottom.Location = new System.Drawing.Point( 155, 110 );
            this.txtBottom.Name = "txtBottom";
            this.txtBottom.Size = new System.Drawing.Size( 40, 19 );
            this.txtBottom.TabIndex = 6;
            this.txtBottom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblBottomPlus
            // 
            this.lblBottomPlus.Location = new System.Drawing.Point( 130, 110 );
            this.lblBottomPlus.Name = "lblBottomPlus";
            this.lblBottomPlus.Size = new System.Drawing.Size( 25, 20 );
            this.lblBottomPlus.TabIndex = 25;
            this.lblBottomPlus.Text = "F＋";
            this.lblBottomPlus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtTop
            // 
            this.txtTop.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtTop.Location = new System.Drawing.Point( 155, 85 );
            this.txtTop.Name = "txtTop";
            this.txtTop.Size = new System.Drawing.Size( 40, 19 );
            this.txtTop.TabIndex = 4;
            this.txtTop.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblTopPlus
            // 
            this.lblTopPlus.Location = new System.Drawing.Point( 130, 85 );
            this.lblTopPlus.Name = "lblTopPlus";
            this.lblTopPlus.Size = new System.Drawing.Size( 25, 20 );
            this.lblTopPlus.TabIndex = 23;
            this.lblTopPlus.Text = "F＋";
            this.lblTopPlus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cboTop
            // 
            this.cboTop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTop.FormattingEnabled = true;
            this.cboTop.Location = new System.Drawing.Point( 70, 85 );
            this.cboTop.Name = "cboTop";
            this.cboTop.Size = new System.Drawing.Size( 60, 20 );
            this.cboTop.TabIndex = 3;
            // 
            // lblTop
            // 
            this.lblTop.Location = new System.Drawing.Point( 10, 85 );
            this.lblTop.Name = "lblTop";
            this.lblTop.Size = new System.Drawing.Size( 60, 20 );
            this.lblTop.TabIndex = 22;
            this.lblTop.Text = "柱頭ﾚﾍﾞﾙ:";
            this.lblTop.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // err
            // 
            this.err.ContainerControl = this;
            // 
            // txtY
            // 
            this.txtY.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtY.Location = new System.Drawing.Point( 135, 190 );
            this.txtY.Name = "txtY";
            this.txtY.Size = new System.Drawing.Size( 40, 19 );
            this.txtY.TabIndex = 14;
            this.txtY.Text = "0";
            this.txtY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtX
            // 
            this.txtX.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtX.Location = new System.Drawing.Point( 90, 190 );
            this.txtX.Name = "txtX";
            this.txtX.Size = new System.Drawing.Size( 40, 19 );
            this.txtX.TabIndex = 13;
            this.txtX.Text = "0";
            this.txtX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblOffset
            // 
            this.lblOffset.BackColor = System.Drawing.Color.Transparent;
            this.lblOffset.Font = new System.Drawing.Font( "ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 128 ) ) );
            this.lblOffset.Location = new System.Drawing.Point( 10, 190 );
            this.lblOffset.Name = "lblOffset";
            this.lblOffset.Size = new System.Drawing.Size( 80, 20 );
            this.lblOffset.TabIndex = 28;
            this.lblOffset.Text = "ｵﾌｾｯﾄ(x, y):";
            this.lblOffset.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtStb
            // 
            this.txtStb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtStb.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtStb.Location = new System.Drawing.Point( 200, 30 );
            this.txtStb.Multiline = true;
            this.txtStb.Name = "txtStb";
            this.txtStb.ReadOnly = true;
            this.txtStb.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtStb.Size = new System.Drawing.Size( 200, 100 );
            this.txtStb.TabIndex = 17;
            // 
            // lblStb
            // 
            this.lblStb.Location = new System.Drawing.Point( 195, 10 );
            this.lblStb.Name = "lblStb";
            this.lblStb.Size = new System.Drawing.Size( 35, 20 );
            this.lblStb.TabIndex = 19;
            this.lblStb.Text = "STB:";
            this.lblStb.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnUpdate
            // 
            this.btnUpdate.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.btnUpdate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnUpdate.Location = new System.Drawing.Point( 323, 187 );
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size( 70, 25 );
            this.btnUpdate.TabIndex = 15;
            this.btnUpdate.Text = "更新";
            // 
            // btnCode
            // 
            this.btnCode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCode.Location = new System.Drawing.Point( 130, 33 );
            this.btnCode.Name = "btnCode";
            this.btnCode.Size = new System.Drawing.Size( 25, 24 );
            this.btnCode.TabIndex = 1;
            this.btnCode.Text = "…";
            // 
            // ctm
            // 
            this.ctm.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.ctmSection,
            this.ctmFix} );
            this.ctm.Name = "ctm";
            this.ctm.Size = new System.Drawing.Size( 99, 48 );
            // 
            // ctmSection
            // 
            this.ctmSection.Name = "ctmSection";
            this.ctmSection.Size = new System.Drawing.Size( 98, 22 );
            this.ctmSection.Text = "断面";
            // 
            // ctmFix
            // 
            this.ctmFix.Name = "ctmFix";
            this.ctmFix.Size = new System.Drawing.Size( 98, 22 );
            this.ctmFix.Text = "定着";
            // 
            // lblLocation
            // 
            this.lblLocation.Location = new System.Drawing.Point( 10, 10 );
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size( 60, 20 );
            this.lblLocation.TabIndex = 18;
            this.lblLocation.Text = "配置:";
            this.lblLocation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtLocation
            // 
            this.txtLocation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLocation.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtLocation.Location = new System.Drawing.Point( 70, 10 );
            this.txtLocation.Name = "txtLocation";
            this.txtLocation.ReadOnly = true;
            this.txtLocation.Size = new System.Drawing.Size( 125, 19 );
            this.txtLocation.TabIndex = 16;
            // 
            // cboKind
            // 
            this.cboKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboKind.FormattingEnabled = true;
            this.cboKind.Items.AddRange( new object[] {
            "柱",
            "間柱"} );
            this.cboKind.Location = new System.Drawing.Point( 70, 60 );
            this.cboKind.Name = "cboKind";
            this.cboKind.Size = new System.Drawing.Size( 60, 20 );
            this.cboKind.TabIndex = 2;
            // 
            // lblKind
            // 
            this.lblKind.Location = new System.Drawing.Point( 10, 60 );
            this.lblKind.Name = "lblKind";
            this.lblKind.Size = new System.Drawing.Size( 60, 20 );
            this.lblKind.TabIndex = 21;
            this.lblKind.Text = "種別:";
            this.lblKind.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBandStart
            // 
            this.lblBandStart.Location = new System.Drawing.Point( 10, 135 );
            this.lblBandStart.Name = "lblBandStart";
            this.lblBandStart.Size = new System.Drawing.Size( 60, 20 );
            this.lblBandStart.TabIndex = 26;
            this.lblBandStart.Text = "帯筋ｽﾀｰﾄ:";
            this.lblBandStart.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtBandStart
            // 
            this.txtBandStart.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtBandStart.Location = new System.Drawing.Point( 70, 135 );
            this.txtBandStart.Name = "txtBandStart";
            this.txtBandStart.Size = new System.Drawing.Size( 60, 19 );
            this.txtBandStart.TabIndex = 7;
            this.txtBandStart.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtAs
            // 
            this.txtAs.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtAs.Location = new System.Drawing.Point( 245, 180 );
            this.txtAs.Name = "txtAs";
            this.txtAs.Size = new System.Drawing.Size( 40, 19 );
            this.txtAs.TabIndex = 11;
            this.txtAs.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtAe
            // 
            this.txtAe.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtAe.Location = new System.Drawing.Point( 270, 160 );
            this.txtAe.Name = "txtAe";
            this.txtAe.Size = new System.Drawing.Size( 40, 19 );
            this.txtAe.TabIndex = 10;
            this.txtAe.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtAn
            // 
            this.txtAn.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtAn.Location = new System.Drawing.Point( 245, 140 );
            this.txtAn.Name = "txtAn";
            this.txtAn.Size = new System.Drawing.Size( 40, 19 );
            this.txtAn.TabIndex = 9;
            this.txtAn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtAw
            // 
            this.txtAw.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtAw.Location = new System.Drawing.Point( 215, 160 );
            this.txtAw.Name = "txtAw";
            this.txtAw.Size = new System.Drawing.Size( 40, 19 );
            this.txtAw.TabIndex = 12;
            this.txtAw.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblAdd
            // 
            this.lblAdd.Location = new System.Drawing.Point( 205, 140 );
            this.lblAdd.Name = "lblAdd";
            this.lblAdd.Size = new System.Drawing.Size( 40, 20 );
            this.lblAdd.TabIndex = 29;
            this.lblAdd.Text = "ﾌｶｼ:";
            this.lblAdd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRotate
            // 
            this.txtRotate.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtRotate.Location = new System.Drawing.Point( 70, 160 );
            this.txtRotate.Name = "txtRotate";
            this.txtRotate.Size = new System.Drawing.Size( 60, 19 );
            this.txtRotate.TabIndex = 8;
            this.txtRotate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblRotate
            // 
            this.lblRotate.Location = new System.Drawing.Point( 10, 160 );
            this.lblRotate.Name = "lblRotate";
            this.lblRotate.Size = new System.Drawing.Size( 60, 20 );
            this.lblRotate.TabIndex = 27;
            this.lblRotate.Text = "角度(°):";
            this.lblRotate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // frmColumn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 404, 241 );
            this.Controls.Add( this.txtRotate );
            this.Controls.Add( this.lblRotate );
            this.Controls.Add( this.txtAs );
            this.Controls.Add( this.txtAe );
            this.Controls.Add( this.txtAn );
            this.Controls.Add( this.txtAw );
            this.Controls.Add( this.lblAdd );
            this.Controls.Add( this.txtBandStart );
            this.Controls.Add( this.lblBandStart );
            this.Controls.Add( this.cboKind );
            this.Controls.Add( this.lblKind );
            this.Controls.Add( this.txtLocation );
            this.Controls.Add( this.lblLocation );
            this.Controls.Add( this.btnCode );
            this.Controls.Add( this.btnUpdate );
            this.Controls.Add( this.txtStb );
            this.Controls.Add( this.lblStb );
            this.Controls.Add( this.lblOffset );
            this.Controls.Add( this.txtY );
            this.Controls.Add( this.txtX );
            this.Controls.Add( this.txtTop );
            this.Controls.Add( this.lblTopPlus );
            this.Controls.Add( this.cboTop );
            this.Controls.Add( this.lblTop );
            this.Controls.Add( this.txtBottom );
            this.Controls.Add( this.lblBottomPlus );
            this.Controls.Add( this.cboBottom );
            this.Controls.Add( this.lblBottom );
            this.Controls.Add( this.sts );
            this.Controls.Add( this.cboCode );
            this.Controls.Add( this.lblCode );
            this.Font = new System.Drawing.Font( "ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 128 ) ) );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ( (System.Drawing.Icon) ( resources.GetObject( "$this.Icon" ) ) );
            this.MaximizeBox = false;
            this.Name = "frmColumn";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler( this.frmColumn_FormClosed );
            this.Load += new System.EventHandler( this.frmColumn_Load );
            this.Move += new System.EventHandler( this.frmColumn_Move );
            this.sts.ResumeLayout( false );
            this.sts.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize) ( this.err ) ).EndInit();
            this.ctm.ResumeLayout( false );
            this.ResumeLayout( false );
            this.PerformLayout();

        }
        #endregion
    }
}
