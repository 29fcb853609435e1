/*
 * Edits one slab polygon in a small tool window and writes the edits back to the slab it was
 * opened for. The Object setter keeps the given slab as the source, works on a clone, fills the
 * controls from the clone's Info entries and refreshes the open child editor. The Object getter
 * writes the controls back into the clone. The Update button validates with Check, copies the
 * clone's drawing properties and a clone of its Info onto the source, and flags the Rcd model as
 * changed. A context menu behind the "…" button opens the section, anchorage, edge and opening
 * editors; opening one first closes the others, and each is placed under this window against the
 * designer's right edge.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using SYRALIO;

namespace RCD
{
	/// <summary>
	/// Event handlers are wired in AddHandler during Load, not in InitializeComponent, so hover
	/// hints and button clicks do nothing until the form has loaded.
	/// </summary>
	public class frmSlab: Form
	{
		#region コントロール定義

		private StatusStrip sts;
		private ToolStripStatusLabel sl;
		private ErrorProvider err;
		private ContextMenuStrip ctm;
		private ToolStripMenuItem ctmSection;
		private ComboBox cboDirection;
		private Label lblDirection;
		private TextBox txtLocation;
		private Label lblLocation;
		private Button btnCode;
		private Button btnUpdate;
		private TextBox txtStb;
		private Label lblStb;
		private TextBox txtLevel;
		private Label lblLevelPlus;
		private ComboBox cboLevel;
		private Label lblLevel;
		private ComboBox cboCode;
		private Label lblCode;
		private ToolStripMenuItem ctmOpen;
		private ToolStripMenuItem ctmEdge;
		private TextBox txtBasePointY;
		private TextBox txtBasePointX;
		private Label lblBasePoint;
		private ToolStripMenuItem ctmFix;
		private CheckBox chkIsLeftBase;

		#endregion

		#region フィールド定義

		/// <summary>
		/// Model that supplies the code list, the floor list and the section lookup; it must be set
		/// before SetComboList runs in the constructor.
		/// </summary>
		private Rcd m_Rcd = null;
		private DrawingPanel m_Dp = null;
        /// <summary>
        /// Owning designer: its right edge anchors the child editor positions, and its selection is
        /// cleared when this window closes.
        /// </summary>
        private frmDesigner m_FormDesigner = null;
		/// <summary>
		/// Child editors; CloseForms, run before any of them is opened, closes the others.
		/// </summary>
		private frmSecSlab m_FormSecSlab = null;
		private frmEdge m_FormEdge = null;
		private frmSlabOpen m_FormSlabOpen = null;
		private frmFixSlab m_FormFixSlab = null;

		/// <summary>
		/// Index shown in the title bar; -1 means no index and gives a plain title.
		/// </summary>
		private int m_Index = -1;
		/// <summary>
		/// Working copy edited by the controls; for a slab passed through Object it is a clone of
		/// m_Source with the same Id.
		/// </summary>
		private PolygonObject m_Object = null;
		/// <summary>
		/// Slab as the caller holds it; only btnUpdate_Click writes to it, and the opening and
		/// anchorage editors receive it rather than the clone.
		/// </summary>
		private PolygonObject m_Source = null;
		private List<PolygonObject> m_Opens = new List<PolygonObject>();
        /// <summary>
        /// Section id read from the "IdSection" Info entry, 0 when the entry is absent; handed to
        /// the section editor.
        /// </summary>
        private int m_IdSection = 0;
        /// <summary>
        /// Floor from the "Floor" Info entry, used only as a prefix for the location text.
        /// </summary>
        private string m_Floor = string.Empty;

		private IContainer components = null;

		#endregion

		#region フォーム

		/// <summary>
		/// The fields are set before SetComboList because the combo lists are read from rcd.
		/// </summary>
		public frmSlab(Rcd rcd, DrawingPanel dp, frmDesigner frm)
		{
			InitializeComponent();
			m_Rcd = rcd;
			m_Dp = dp;
            m_FormDesigner = frm;
			SetComboList();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmSlab));
			sts = new StatusStrip();
			sl = new ToolStripStatusLabel();
			err = new ErrorProvider(components);
			ctm = new ContextMenuStrip(components);
			ctmSection = new ToolStripMenuItem();
			ctmFix = new ToolStripMenuItem();
			ctmEdge = new ToolStripMenuItem();
			ctmOpen = new ToolStripMenuItem();
			cboDirection = new ComboBox();
			lblDirection = new Label();
			txtLocation = new TextBox();
			lblLocation = new Label();
			btnCode = new Button();
			btnUpdate = new Button();
			txtStb = new TextBox();
			lblStb = new Label();
			txtLevel = new TextBox();
			lblLevelPlus = new Label();
			cboLevel = new ComboBox();
			lblLevel = new Label();
			cboCode = new ComboBox();
			lblCode = new Label();
			lblBasePoint = new Label();
			txtBasePointX = new TextBox();
			txtBasePointY = new TextBox();
			chkIsLeftBase = new CheckBox();
			sts.SuspendLayout();
			((ISupportInitialize)err).BeginInit();
			ctm.SuspendLayout();
			this.SuspendLayout();
			//
			// sts
			//
			sts.Items.AddRange(new ToolStripItem[] { sl });
			sts.Location = new Point(0, 175);
			sts.Name = "sts";
			sts.Size = new Size(413, 22);
			sts.SizingGrip = false;
			sts.TabIndex = 11;
			sts.Text = "statusStrip1";
			//
			// sl
			//
			sl.Name = "sl";
			sl.Size = new Size(0, 17);
			//
			// err
			//
			err.ContainerControl = this;
			//
			// ctm
			//
			ctm.Items.AddRange(new ToolStripItem[] { ctmSection, ctmFix, ctmEdge, ctmOpen });
			ctm.Name = "ctm";
			ctm.Size = new Size(99, 92);
			//
			// ctmSection
			//
			ctmSection.Name = "ctmSection";
			ctmSection.Size = new Size(98, 22);
			ctmSection.Text = "断面";
			//
			// ctmFix
			//
			ctmFix.Name = "ctmFix";
			ctmFix.Size = new Size(98, 22);
			ctmFix.Text = "定着";
			//
			// ctmEdge
			//
			ctmEdge.Name = "ctmEdge";
			ctmEdge.Size = new Size(98, 22);
			ctmEdge.Text = "端部";
			ctmEdge.Visible = false;
			//
			// ctmOpen
			//
			ctmOpen.Name = "ctmOpen";
			ctmOpen.Size = new Size(98, 22);
			ctmOpen.Text = "開口";
			ctmOpen.Visible = false;
			//
			// cboDirection
			//
			cboDirection.DropDownStyle = ComboBoxStyle.DropDownList;
			cboDirection.FormattingEnabled = true;
			cboDirection.Items.AddRange(new object[] { "水平", "垂直" });
			cboDirection.Location = new Point(70, 60);
			cboDirection.Name = "cboDirection";
			cboDirection.Size = new Size(60, 20);
			cboDirection.TabIndex = 107;
			//
			// lblDirection
			//
			lblDirection.Location = new Point(10, 60);
			lblDirection.Name = "lblDirection";
			lblDirection.Size = new Size(60, 20);
			lblDirection.TabIndex = 106;
			lblDirection.Text = "短辺方向:";
			lblDirection.TextAlign = ContentAlignment.MiddleRight;
			//
			// txtLocation
			//
			txtLocation.BorderStyle = BorderStyle.FixedSingle;
			txtLocation.ImeMode = ImeMode.Off;
			txtLocation.Location = new Point(70, 10);
			txtLocation.Name = "txtLocation";
			txtLocation.ReadOnly = true;
			txtLocation.Size = new Size(315, 19);
			txtLocation.TabIndex = 105;
			//
			// lblLocation
			//
			lblLocation.Location = new Point(10, 10);
			lblLocation.Name = "lblLocation";
			lblLocation.Size = new Size(60, 20);
			lblLocation.TabIndex = 104;
			lblLocation.Text = "配置:";
			lblLocation.TextAlign = ContentAlignment.MiddleRight;
			//
			// btnCode
			//
			btnCode.ForeColor = SystemColors.ControlText;
			btnCode.Location = new Point(130, 33);
			btnCode.Name = "btnCode";
			btnCode.Size = new Size(25, 24);
			btnCode.TabIndex = 103;
			btnCode.Text = "…";
			//
			// btnUpdate
			//
			btnUpdate.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnUpdate.ForeColor = SystemColors.ControlText;
			btnUpdate.Location = new Point(336, 143);
			btnUpdate.Name = "btnUpdate";
			btnUpdate.Size = new Size(70, 25);
			btnUpdate.TabIndex = 102;
			btnUpdate.Text = "更新";
			//
			// txtStb
			//
			txtStb.BorderStyle = BorderStyle.FixedSingle;
			txtStb.ImeMode = ImeMode.Off;
			txtStb.Location = new Point(205, 50);
			txtStb.Multiline = true;
			txtStb.Name = "txtStb";
			txtStb.ReadOnly = true;
			txtStb.ScrollBars = ScrollBars.Vertical;
			txtStb.Size = new Size(195, 80);
			txtStb.TabIndex = 101;
			//
			// lblStb
			//
			lblStb.Location = new Point(205, 30);
			lblStb.Name = "lblStb";
			lblStb.Size = new Size(35, 20);
			lblStb.TabIndex = 100;
			lblStb.Text = "STB:";
			lblStb.TextAlign = ContentAlignment.MiddleRight;
			//
			// txtLevel
			//
			txtLevel.ImeMode = ImeMode.Off;
			txtLevel.Location = new Point(155, 85);
			txtLevel.Name = "txtLevel";
			txtLevel.Size = new Size(40, 19);
			txtLevel.TabIndex = 95;
			txtLevel.TextAlign = HorizontalAlignment.Right;
			//
			// lblLevelPlus
			//
			lblLevelPlus.Location = new Point(130, 85);
			lblLevelPlus.Name = "lblLevelPlus";
			lblLevelPlus.Size = new Size(25, 20);
			lblLevelPlus.TabIndex = 96;
			lblLevelPlus.Text = "F＋";
			lblLevelPlus.TextAlign = ContentAlignment.MiddleCenter;
			//
			// cboLevel
			//
			cboLevel.DropDownStyle = ComboBoxStyle.DropDownList;
			cboLevel.FormattingEnabled = true;
			cboLevel.Location = new Point(70, 85);
			cboLevel.Name = "cboLevel";
			cboLevel.Size = new Size(60, 20);
			cboLevel.TabIndex = 94;
			//
			// lblLevel
			//
			lblLevel.Location = new Point(10, 85);
			lblLevel.Name = "lblLevel";
			lblLevel.Size = new Size(60, 20);
			lblLevel.TabIndex = 93;
			lblLevel.Text = "ﾚﾍﾞﾙ:";
			lblLevel.TextAlign = ContentAlignment.MiddleRight;
			//
			// cboCode
			//
			cboCode.DropDownStyle = ComboBoxStyle.DropDownList;
			cboCode.FormattingEnabled = true;
			cboCode.Location = new Point(70, 35);
			cboCode.Name = "cboCode";
			cboCode.Size = new Size(60, 20);
			cboCode.TabIndex = 88;
			//
			// lblCode
			//
			lblCode.Location = new Point(10, 35);
			lblCode.Name = "lblCode";
			lblCode.Size = new Size(60, 20);
			lblCode.TabIndex = 87;
			lblCode.Text = "符号:";
			lblCode.TextAlign = ContentAlignment.MiddleRight;
			//
			// lblBasePoint
			//
			lblBasePoint.Location = new Point(10, 110);
			lblBasePoint.Name = "lblBasePoint";
			lblBasePoint.Size = new Size(60, 20);
			lblBasePoint.TabIndex = 108;
			lblBasePoint.Text = "配筋基点:";
			lblBasePoint.TextAlign = ContentAlignment.MiddleRight;
			//
			// txtBasePointX
			//
			txtBasePointX.ImeMode = ImeMode.Off;
			txtBasePointX.Location = new Point(70, 110);
			txtBasePointX.Name = "txtBasePointX";
			txtBasePointX.Size = new Size(60, 19);
			txtBasePointX.TabIndex = 109;
			txtBasePointX.TextAlign = HorizontalAlignment.Right;
			//
			// txtBasePointY
			//
			txtBasePointY.ImeMode = ImeMode.Off;
			txtBasePointY.Location = new Point(135, 110);
			txtBasePointY.Name = "txtBasePointY";
			txtBasePointY.Size = new Size(60, 19);
			txtBasePointY.TabIndex = 110;
			txtBasePointY.TextAlign = HorizontalAlignment.Right;
			//
			// chkIsLeftBase
			//
			chkIsLeftBase.CheckAlign = ContentAlignment.MiddleRight;
			chkIsLeftBase.Location = new Point(130, 62);
			chkIsLeftBase.Name = "chkIsLeftBase";
			chkIsLeftBase.Size = new Size(70, 20);
			chkIsLeftBase.TabIndex = 111;
			chkIsLeftBase.Text = "左支点:";
			chkIsLeftBase.TextAlign = ContentAlignment.MiddleRight;
			chkIsLeftBase.UseVisualStyleBackColor = true;
			//
			// frmSlab
			//
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(413, 197);
			this.Controls.Add(chkIsLeftBase);
			this.Controls.Add(txtBasePointY);
			this.Controls.Add(txtBasePointX);
			this.Controls.Add(lblBasePoint);
			this.Controls.Add(cboDirection);
			this.Controls.Add(lblDirection);
			this.Controls.Add(txtLocation);
			this.Controls.Add(lblLocation);
			this.Controls.Add(btnCode);
			this.Controls.Add(btnUpdate);
			this.Controls.Add(txtStb);
			this.Controls.Add(lblStb);
			this.Controls.Add(txtLevel);
			this.Controls.Add(lblLevelPlus);
			this.Controls.Add(cboLevel);
			this.Controls.Add(lblLevel);
			this.Controls.Add(cboCode);
			this.Controls.Add(lblCode);
			this.Controls.Add(sts);
			this.Font = new Font("ＭＳ ゴシック", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.MaximizeBox = false;
			this.Name = "frmSlab";
			this.StartPosition = FormStartPosition.Manual;
			this.FormClosed += new FormClosedEventHandler(frmSlab_FormClosed);
			this.Load += new EventHandler(frmSlab_Load);
			this.Move += new EventHandler(frmSlab_Move);
			sts.ResumeLayout(false);
			sts.PerformLayout();
			((ISupportInitialize)err).EndInit();
			ctm.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		#region プロパティ

		public int Index
		{
			set{ m_Index = value; }
		}

        /// <summary>
        /// Setting true hides the Update button, leaving the write-back to the caller through the
        /// Object getter.
        /// </summary>
        public bool HideUpdateButton
        {
            set
            {
                btnUpdate.Visible = !value;
            }
        }

        /// <summary>
        /// Replaces the working copy only: m_Source, the controls and the child editors are left as
        /// they were.
        /// </summary>
        public PolygonObject Polygon
        {
            set { m_Object = value; }
        }

		/// <summary>
		/// Every read of the getter overwrites the clone's Code, Direction, IsLeftBase, Level and
		/// BasePoint entries from the current control values. Level is stored as floor and offset
		/// joined by a bar, and BasePoint as X and Y joined by a comma. Floor "3" with offset 150
		/// and base point 0, 300 give "3|150" and "0,300", the forms the setter splits.
		/// </summary>
		public PolygonObject Object
		{
			get
			{
				m_Object.Info.Set("Code", cboCode.Text);
				m_Object.Info.Set("Direction", cboDirection.Text);
                // IsLeftBase is a presence flag: the entry exists only while the box is checked,
                // and the setter tests ContainsKey, not the stored value.
                if (chkIsLeftBase.Checked) m_Object.Info.Set("IsLeftBase", true);
                else m_Object.Info.Remove("IsLeftBase");
				m_Object.Info.Set("Level", cboLevel.Text + "|" + txtLevel.Text);
				m_Object.Info.Set("BasePoint", txtBasePointX.Text  +  "," + txtBasePointY.Text);
				return m_Object;
			}
			set
            {
                // Edits go to the clone and reach the caller's slab only on Update; the Id is set
                // on the clone explicitly so both carry the same Id.
                m_Source = value;
                m_Object = value.Clone();
                m_Object.Id = value.Id;

                //
                // 短辺方向等
                // 
                lblDirection.Text = "短辺方向";
                chkIsLeftBase.Visible = false;
                // Only a section whose BarForm is "1方向" or "1方向2分割" relabels the direction as
                // main-bar direction. Only "1方向2分割" shows the left-base check box. With no section
                // found, the defaults set just above remain.
                SecSlab sec = m_Rcd.GetSecSlab(m_Object);
                if (sec != null)
                {
                    if (sec.BarForm == "1方向" || sec.BarForm == "1方向2分割")
                    {
                        lblDirection.Text = "主筋方向";
                        if (sec.BarForm == "1方向2分割")
                            chkIsLeftBase.Visible = true;
                    }
                }

                if (m_Object.Info.ContainsKey("IdSection"))
                    m_IdSection = Convert.ToInt32(m_Object.Info["IdSection"]);
                else
                    m_IdSection = 0;

                if (m_Object.Info.ContainsKey("Floor"))
                    m_Floor = m_Object.Info["Floor"].ToString();
                else
                    m_Floor = string.Empty;


                //
                // 配置 floor + gc
                //
                if (m_Floor != string.Empty)
                    txtLocation.Text = m_Floor + "階 " + m_Object.GravityCenterString;
                else
                    txtLocation.Text = m_Object.GravityCenterString;

				//
				// 符合
				//
				if (m_Object.Info.ContainsKey("Code"))
					cboCode.Text = m_Object.Info["Code"].ToString();

                //
                // 短辺方向
                //
                if (m_Object.Info.ContainsKey("Direction"))
                    cboDirection.Text = m_Object.Info["Direction"].ToString();
                else
                {
                    // Without a stored Direction, IsLandscape decides: false gives 水平, true gives
                    // 垂直.
                    if(!m_Object.IsLandscape) 
                        cboDirection.Text = "水平";
                    else
                        cboDirection.Text = "垂直";
                }

                chkIsLeftBase.Checked = m_Object.Info.ContainsKey("IsLeftBase");

                //
                // レベル
                //
                if (m_Object.Info.ContainsKey("Level"))
                {
                    string[] s = m_Object.Info["Level"].ToString().Split('|');
                    // A Level entry that does not split into exactly two parts is ignored, and the
                    // level controls keep their previous values.
                    if (s.Length == 2)
                    {
                        cboLevel.Text = s[0];
                        txtLevel.Text = s[1];
                    }
                }
                //
                // 配筋基点
                //
                if (m_Object.Info.ContainsKey("BasePoint"))
                {
                    // Expects the "X,Y" form the getter writes; "0,300" fills X with 0 and Y with
                    // 300.
                    string[] s = m_Object.Info["BasePoint"].ToString().Split(',');
                    txtBasePointX.Text = s[0];
                    txtBasePointY.Text = s[1];
                }

                //
                // STB情報
                // 
                StringBuilder sb = new StringBuilder();
                // The read-only STB box shows the Id, followed on the same line by the section id
                // when present, e.g. "Id=12  IdSection=3".
                sb.Append("Id=" + m_Object.Id.ToString());
                if (m_Object.Info.ContainsKey("IdSection"))
                {
                    sb.Append("  IdSection=" + m_Object.Info["IdSection"].ToString() + "\r\n");
                }
				txtStb.Text = sb.ToString();
				
				//
				// 子ﾌｫｰﾑ
				//
				if (m_FormSecSlab != null && m_FormSecSlab.IsDisposed == false)
				{
					// Only the first live child editor, checked in the order section, opening,
					// anchorage, is refreshed for the new slab; an open edge editor keeps the slab
					// it was given.
					m_FormSecSlab.IsShortHorizontal = cboDirection.Text == "水平";
					m_FormSecSlab.Id = m_IdSection;
					m_FormSecSlab.Code = cboCode.Text;
				}
				else if (m_FormSlabOpen != null && m_FormSlabOpen.IsDisposed == false)
				{
					// The opening editor gets the list held at this moment, so a caller must set
					// Opens before Object for the editor to see the list for this slab.
					m_FormSlabOpen.Opens = m_Opens;
					m_FormSlabOpen.Object = m_Source;
				}
				else if (m_FormFixSlab != null && m_FormFixSlab.IsDisposed == false)
				{
					m_FormFixSlab.Object = m_Source;
				}
			}
		}

		public List<PolygonObject> Opens
		{
			set{ m_Opens = value; }
		}

		#endregion

		#region イベント

		private void frmSlab_Load(object sender, EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;

				//
				// 各種初期化
				//
				if (m_Index != -1)
					this.Text = Application.ProductName + "：ｽﾗﾌﾞ(index=" + m_Index.ToString() + ")";
				else
					this.Text = Application.ProductName + "：ｽﾗﾌﾞ";

                // With no slab assigned before the form is shown, the numeric boxes get 0 so Check
                // accepts them.
                if (m_Object == null)
				{
					txtLevel.Text = "0";
					txtBasePointX.Text = "0";
					txtBasePointY.Text = "0";
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
				// Handlers are attached in finally, so they are wired even when setting the title
				// or the defaults throws.
				AddHandler();
				this.Cursor = Cursors.Default;
			}
		}

        /// <summary>
        /// As this window moves, the first live child editor follows it, placed under this window
        /// with its right edge on the designer's right edge.
        /// </summary>
        private void frmSlab_Move(object sender, EventArgs e)
        {
            if (m_FormSecSlab != null && m_FormSecSlab.IsDisposed == false)
            {
                // Designer Right 1200, editor width 300 and this Bottom 400 give the location
                // (900, 400).
                m_FormSecSlab.Location = new Point(m_FormDesigner.Right - m_FormSecSlab.Width, this.Bottom);
            }
            else if (m_FormEdge != null && m_FormEdge.IsDisposed == false)
            {
                m_FormEdge.Location = new Point(m_FormDesigner.Right - m_FormEdge.Width, this.Bottom);
            }
            else if (m_FormSlabOpen != null && m_FormSlabOpen.IsDisposed == false)
            {
                m_FormSlabOpen.Location = new Point(m_FormDesigner.Right - m_FormSlabOpen.Width, this.Bottom);
            }
            else if (m_FormFixSlab != null && m_FormFixSlab.IsDisposed == false)
            {
                m_FormFixSlab.Location = new Point(m_FormDesigner.Right - m_FormFixSlab.Width, this.Bottom);
            }
        }

		private void frmSlab_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Closing this window drops the designer's selection.
			m_FormDesigner.ClearSelectedObjects();
		}

		private void Control_MouseEnter(object sender, EventArgs e)
		{
			Control c = (Control)sender;
			// The hint is chosen by control Name, so a control renamed in InitializeComponent
			// silently loses its hint.
			switch(c.Name)
			{
				case "cboCode":
					sl.Text = "符号を選択します。";
					break;
				case "btnCode":
					sl.Text = "断面編集, 定着編集を行います。";
					break;
				case "cboDirection":
					sl.Text = "短辺方向を選択します。";
					break;
                case "chkIsLeftBase":
                    sl.Text = "左(下)が根本の場合ﾁｪｯｸします。※1方向配筋";
                    break;
				case "cboLevel":
					sl.Text = "ｽﾗﾌﾞ天端の階を選択します。";
					break;
				case "txtLevel":
					sl.Text = "ｽﾗﾌﾞ天端の階とのﾚﾍﾞﾙ差(mm)を入力します。";
					break;
				case "txtBasePointX":
					sl.Text = "左下を原点とした場合のｽﾗﾌﾞ筋ｽﾀｰﾄ位置(mm)のX座標を入力します。";
					break;
				case "txtBasePointY":
					sl.Text = "左下を原点とした場合のｽﾗﾌﾞ筋ｽﾀｰﾄ位置(mm)のY座標を入力します。";
					break;
                case "btnUpdate":
                    sl.Text = "ﾃﾞｰﾀを更新します。";
                    break;
			}
		}

		private void Control_MouseLeave(object sender, EventArgs e)
		{
			sl.Text = string.Empty;
		}

		private void btnCode_Click(object sender, EventArgs e)
		{
			// The menu opens at the button's top-left corner, point (0, 0) in the button's
			// coordinates.
			ctm.Show(btnCode, new Point(0, 0));
		}

		//
		// 断面編集
		//
		private void ctmSection_Click(object sender, EventArgs e)
		{
			try
			{
				// Closes the section, opening, edge and anchorage editors except the one passed in.
				// The passed one is reused if it is still alive and recreated only once disposed.
				CloseForms(m_FormSecSlab);
				// A live section editor is reused; either way it then receives the current
				// direction, section id and code, so choosing the item again also refreshes it.
				if (m_FormSecSlab == null || m_FormSecSlab.IsDisposed == true)
				{
					m_FormSecSlab = new frmSecSlab(m_Rcd, m_Dp);
					m_FormSecSlab.Owner = this;
					m_FormSecSlab.Location = new Point(m_FormDesigner.Right - m_FormSecSlab.Width, this.Bottom);
					m_FormSecSlab.Show();
				}
				// IsShortHorizontal is true only while 水平 is selected.
				m_FormSecSlab.IsShortHorizontal = cboDirection.Text == "水平";
				m_FormSecSlab.Id = m_IdSection;
				m_FormSecSlab.Code = cboCode.Text;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		//
		// 端部編集
		//
		private void ctmEdge_Click(object sender, EventArgs e)
		{
			try
			{
				CloseForms(m_FormEdge);
				// Unlike the section editor, an edge editor that is still open is not given the
				// slab again here.
				if (m_FormEdge == null || m_FormEdge.IsDisposed == true)
				{
					// ctmEdge starts hidden in InitializeComponent, so this handler runs only if
					// the item is made visible.
					m_FormEdge = new frmEdge(m_Rcd, m_Dp, false);
					m_FormEdge.Slab = m_Source;
					m_FormEdge.Owner = this;
					m_FormEdge.Location = new Point(m_FormDesigner.Right - m_FormEdge.Width, this.Bottom);
					m_FormEdge.Show();
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		//
		// 開口編集
		//
		private void ctmOpen_Click(object sender, EventArgs e)
		{
			try
			{
				CloseForms(m_FormSlabOpen);
				if (m_FormSlabOpen == null || m_FormSlabOpen.IsDisposed == true)
				{
					// ctmOpen also starts hidden; the editor gets the opening list and the source
					// slab only when it is created.
					m_FormSlabOpen = new frmSlabOpen(m_Rcd, m_Dp);
					m_FormSlabOpen.Opens = m_Opens;
					m_FormSlabOpen.Object = m_Source;
					m_FormSlabOpen.Owner = this;
					m_FormSlabOpen.Location = new Point(m_FormDesigner.Right - m_FormSlabOpen.Width, this.Bottom);
					m_FormSlabOpen.Show();
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		//
		// 配筋修正
		//
		private void ctmFix_Click(object sender, EventArgs e)
		{
			try
			{
                CloseForms(m_FormFixSlab);
				if (m_FormFixSlab == null || m_FormFixSlab.IsDisposed == true)
				{
					// The anchorage editor receives the source slab, not the clone, so it sees the
					// saved values rather than pending edits.
					m_FormFixSlab = new frmFixSlab(m_Rcd, m_Dp);
					m_FormFixSlab.Object = m_Source;
					m_FormFixSlab.Owner = this;
					m_FormFixSlab.Location = new Point(m_FormDesigner.Right - m_FormFixSlab.Width, this.Bottom);
					m_FormFixSlab.Show();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		//
		// 更新
		//
		private void btnUpdate_Click(object sender, EventArgs e)
		{
			try
			{
				// Check marks every failing field before returning, so all problems are flagged at
				// once.
				if (Check() == false)
				{
					MessageBox.Show("入力に不備があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				// Reading Object first writes the current control values into the clone.
				PolygonObject o = Object;

				//
				// 元のアイテムに設定。
				// 
				m_Source.Name = o.Name;
                // Only the properties listed here and Info are copied; any other property of the
                // source stays as it was.
                m_Source.Tag = o.Tag;
                m_Source.Color = o.Color;
                m_Source.Width = o.Width;
                m_Source.IsFill = o.IsFill;
                m_Source.FillColor = o.FillColor;
                m_Source.ShowCrossLine = o.ShowCrossLine;
                m_Source.CrossColor = o.CrossColor;
                m_Source.CrossStyle = o.CrossStyle;
                m_Source.CrossWidth = o.CrossWidth;
                m_Source.Info.Clear();
                // The source gets its own copy of Info, so further edits to the clone do not reach
                // it until the next Update.
                m_Source.Info = o.Info.Clone();

				//
				// 全体長変更依頼
				//
				m_Rcd.SlabChanged = true;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		#endregion

		#region メソッド

		/// <summary>
		/// Called once from Load; a second call would attach every handler twice, doubling hints
		/// and clicks.
		/// </summary>
		private void AddHandler()
		{
			// ﾌｫｰｶｽ
			cboCode.MouseEnter += new EventHandler(Control_MouseEnter);
			btnCode.MouseEnter += new EventHandler(Control_MouseEnter);
			cboDirection.MouseEnter += new EventHandler(Control_MouseEnter);
            chkIsLeftBase.MouseEnter += new EventHandler(Control_MouseEnter);
			cboLevel.MouseEnter += new EventHandler(Control_MouseEnter);
			txtLevel.MouseEnter += new EventHandler(Control_MouseEnter);
			txtBasePointX.MouseEnter += new EventHandler(Control_MouseEnter);
			txtBasePointY.MouseEnter += new EventHandler(Control_MouseEnter);
            btnUpdate.MouseEnter += new EventHandler(Control_MouseEnter);

            // ﾌｫｰｶｽﾘｰﾌﾞ
            cboCode.MouseLeave += new EventHandler(Control_MouseLeave);
            btnCode.MouseLeave += new EventHandler(Control_MouseLeave);
            cboDirection.MouseLeave += new EventHandler(Control_MouseLeave);
            chkIsLeftBase.MouseLeave += new EventHandler(Control_MouseLeave);
            cboLevel.MouseLeave += new EventHandler(Control_MouseLeave);
            txtLevel.MouseLeave += new EventHandler(Control_MouseLeave);
            txtBasePointX.MouseLeave += new EventHandler(Control_MouseLeave);
            txtBasePointY.MouseLeave += new EventHandler(Control_MouseLeave);
            btnUpdate.MouseLeave += new EventHandler(Control_MouseLeave);

            // ｸﾘｯｸ
			btnCode.Click += new EventHandler(btnCode_Click);
			ctmSection.Click += new EventHandler(ctmSection_Click);
			ctmEdge.Click += new EventHandler(ctmEdge_Click);
			ctmOpen.Click += new EventHandler(ctmOpen_Click);
			ctmFix.Click += new EventHandler(ctmFix_Click);
			btnUpdate.Click += new EventHandler(btnUpdate_Click);
		}

		//
		// ｺﾝﾎﾞを初期化
		//
		private void SetComboList()
		{
			cboCode.Items.Clear();
			// The lists are filled once, in the constructor; codes or floors added to the model
			// later appear only in a new window.
			cboCode.Items.AddRange(m_Rcd.GetSecSlabCodeList().ToArray());
			cboLevel.Items.Clear();
			// Floors are listed in descending order.
			cboLevel.Items.AddRange(m_Rcd.GetFloorList(SortOrder.Descending).ToArray());
		}

		//
		// 設定画面を閉じる
		//
		private void CloseForms(Form frm)
		{
            // Passing null closes all four editors.
            if (m_FormSecSlab != null && (frm == null || frm.Equals(m_FormSecSlab) != true)) m_FormSecSlab.Close();
            if (m_FormSlabOpen != null && (frm == null || frm.Equals(m_FormSlabOpen) != true)) m_FormSlabOpen.Close();
            if (m_FormEdge != null && (frm == null || frm.Equals(m_FormEdge) != true)) m_FormEdge.Close();
            if (m_FormFixSlab != null && (frm == null || frm.Equals(m_FormFixSlab) != true)) m_FormFixSlab.Close();
		}

		//
		// 入力チェック
		//
		public bool Check()
		{
			bool ret = true;

			// The combo boxes are drop-down lists, so SelectedIndex is -1 until a listed item is
			// chosen.
			if (cboCode.SelectedIndex == -1)
			{
				ret = false;
				err.SetError(cboCode, "選択してください。");
			}

			if (cboDirection.SelectedIndex == -1)
			{
				ret = false;
				err.SetError(cboDirection, "選択してください。");
			}

			if (cboLevel.SelectedIndex == -1)
			{
				ret = false;
				err.SetError(cboLevel, "選択してください。");
			}

			// Information.IsNumeric accepts text that converts to a number, so "150" passes and an
			// empty box fails.
			if (Information.IsNumeric(txtLevel.Text) == false)
			{
				ret = false;
				err.SetError(txtLevel, "数値を入力してください。");
			}

			if (Information.IsNumeric(txtBasePointX.Text) == false)
			{
				ret = false;
				err.SetError(txtBasePointX, "数値を入力してください。");
			}

			if (Information.IsNumeric(txtBasePointY.Text) == false)
			{
				ret = false;
				err.SetError(txtBasePointY, "数値を入力してください。");
			}

			return ret;
		}

        #endregion
    }
}
