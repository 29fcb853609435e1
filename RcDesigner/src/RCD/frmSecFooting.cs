/*
 * Lets the user enter or edit one footing section (its code, plan shape, covers, concrete
 * strength, size items and bar layout) and writes it into the shared Rcd model. Choosing a shape
 * draws a fixed sample sketch on the form's own panel, refills the size table with that shape's
 * item names and rebuilds five bar rows. Two DataTables hold the size and bar entries, and each is
 * shown in a grid through a DataView sorted by Order. The constructor creates the tables, the Code
 * setter loads an existing section into them, and Load binds the grids and only then attaches the
 * event handlers. On update, Check validates every field, the values are copied into a new or
 * existing SecFooting, and, when a section list form was supplied, they are mirrored into that
 * form's parent and child tables.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using SYRALIO;

namespace RCD
{
	/// <summary>
	/// 基礎断面
	/// </summary>
	public class frmSecFooting : System.Windows.Forms.Form
	{
		/// <summary>
		/// The three cover boxes txtKb, txtKt and txtKs are free text. Check accepts them only when
		/// they are numeric and zero or more, and btnUpdate_Click and UpdateSectionList then
		/// convert them with Convert.ToSingle.
		/// </summary>
		private System.Windows.Forms.TextBox txtKb;
		private System.Windows.Forms.TextBox txtKt;
		private System.Windows.Forms.Label lblCover;
		/// <summary>
		/// The code text is the section name. btnUpdate_Click looks up the section by this exact
		/// text, so if a loaded section's code is edited to a name no section has, the save creates
		/// a new section with a new Id.
		/// </summary>
		private System.Windows.Forms.TextBox txtCode;
		private System.Windows.Forms.Label lblCode;
		private System.Windows.Forms.TextBox txtKs;
		/// <summary>
		/// This combo is editable: its list comes from Rcd.FcList, but any typed text is kept, and
		/// Check only enforces the FC-plus-number form.
		/// </summary>
		private System.Windows.Forms.ComboBox cboFc;
		private System.Windows.Forms.Label lblFc;
		/// <summary>
		/// This is the form's own sketch panel, separate from m_Dp, the panel passed to the
		/// constructor, which is only refreshed after a save.
		/// </summary>
		private SYRALIO.DrawingPanel dp;
		/// <summary>
		/// The bar grid is bound in ShowBarTable to a view of m_BarTable. Each grid column index is
		/// one higher than the matching table column position, because grid column 0 is the fixed
		/// row header.
		/// </summary>
		private SYRALIO.C1FlexGridEx fgBar;
		private System.Windows.Forms.StatusStrip sts;
		private System.Windows.Forms.ToolStripStatusLabel sl;
		/// <summary>
		/// Marks invalid text boxes and combo boxes. Grid cells get their errors through
		/// DataRow.SetColumnError instead, which the grids display because ShowErrors is on.
		/// </summary>
		private System.Windows.Forms.ErrorProvider err;
		private System.Windows.Forms.Button btnUpdate;
		/// <summary>
		/// The size grid is bound to a view of m_SizeTable. Its rows are replaced by whichever Draw
		/// method ran last, and an edit there only enables the update button, through AfterEdit.
		/// </summary>
		private SYRALIO.C1FlexGridEx fgSize;
		/// <summary>
		/// A drop-down list whose five item strings are compared literally in
		/// cboShape_SelectedIndexChanged, btnUpdate_Click and AddEmptyData. A shape text that
		/// matches none of them selects no branch in those methods.
		/// </summary>
		private System.Windows.Forms.ComboBox cboShape;
		private System.Windows.Forms.Label lblShape;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Rcdオブジェクト
		/// </summary>
		private Rcd m_Rcd = null;
		/// <summary>
		/// DrawingPanelオブジェクト
		/// </summary>
		private DrawingPanel m_Dp = null;
		/// <summary>
		/// frmSectionListオブジェクト
		/// </summary>
		private frmSectionList m_FormSectionList = null;
		/// <summary>
		/// SecFootingオブジェクト
		/// </summary>
		private SecFooting m_Footing = null;
		/// <summary>
		/// 寸法データテーブル
		/// </summary>
		private System.Data.DataTable m_SizeTable = null;
		/// <summary>
		/// 配筋データテーブル
		/// </summary>
		private System.Data.DataTable m_BarTable = null;
		/// <summary>
		/// 断面Id
		/// </summary>
		private int m_Id = 0;
		/// <summary>
		/// 符号
		/// </summary>
		private string m_Code = string.Empty;
		/// <summary>
		/// BarFootingオブジェクト
		/// </summary>
		private BarFooting m_Bar = new BarFooting();

		/// <summary>
		/// Stores the model and the caller's panel, then prepares empty tables and the FC list. No
		/// section is loaded and no handler is attached until Code is set and Load runs.
		/// </summary>
		public frmSecFooting(Rcd rcd, DrawingPanel dp)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			m_Rcd = rcd;
			// m_Dp is only refreshed after a save. All sketching goes to this form's own dp.
			m_Dp = dp;
			// The tables must exist before anything fills them. SetComboList relies on this order,
			// as its own note states.
			CreateTable();
			SetComboList();
		}

		/// <summary>
		/// frmSectionListオブジェクト格納用
		/// </summary>
		public frmSectionList FormSectionList
		{
			// Set this before the first save, so that btnUpdate_Click can push the edited section
			// into that form's tables and re-run its row-change handler.
			set { m_FormSectionList = value; }
		}
		/// <summary>
		/// 断面Idを格納用
		/// </summary>
		public int Id
		{
			// Zero means no Id is known, and LoadSection then matches by name. btnUpdate_Click
			// overwrites this with the matched Id or a newly assigned one.
			get { return m_Id; }
			set { m_Id = value; }
		}
		/// <summary>
		/// 符号格納用
		/// </summary>
		public string Code
		{
			set 
			{ 
				// The field is kept, but btnUpdate_Click reads txtCode.Text, not m_Code. Later
				// edits in the text box therefore decide the saved name.
				m_Code = value;
				// When Code is set before Load attaches the handlers, writing the text here raises
				// no CommonData_Changed.
				txtCode.Text = m_Code;
				// Setting Code loads the section at once. Set Id first when it is known, because
				// LoadSection looks up by Id whenever Id is above zero and by name only otherwise.
				LoadSection(m_Code);
			}
		}

		/// <summary>
		/// 使用しているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the designer's components container is released here. The data tables and the
			// loaded section are not disposed by this method.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSecFooting));
			this.txtKb = new System.Windows.Forms.TextBox();
			this.txtKt = new System.Windows.Forms.TextBox();
			this.lblCover = new System.Windows.Forms.Label();
			this.txtCode = new System.Windows.Forms.TextBox();
			this.lblCode = new System.Windows.Forms.Label();
			this.txtKs = new System.Windows.Forms.TextBox();
			this.cboFc = new System.Windows.Forms.ComboBox();
			this.lblFc = new System.Windows.Forms.Label();
			this.dp = new SYRALIO.DrawingPanel();
			this.fgBar = new SYRALIO.C1FlexGridEx();
			this.sts = new System.Windows.Forms.StatusStrip();
			this.sl = new System.Windows.Forms.ToolStripStatusLabel();
			this.err = new System.Windows.Forms.ErrorProvider(this.components);
			this.btnUpdate = new System.Windows.Forms.Button();
			this.fgSize = new SYRALIO.C1FlexGridEx();
			this.cboShape = new System.Windows.Forms.ComboBox();
			this.lblShape = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.dp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fgBar)).BeginInit();
			this.sts.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.err)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fgSize)).BeginInit();
			this.SuspendLayout();
			// 
			// txtKb
			// 
			this.txtKb.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtKb.Location = new System.Drawing.Point(360, 10);
			this.txtKb.Name = "txtKb";
			this.txtKb.Size = new System.Drawing.Size(40, 19);
			this.txtKb.TabIndex = 3;
			this.txtKb.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtKt
			// 
			this.txtKt.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtKt.Location = new System.Drawing.Point(315, 10);
			this.txtKt.Name = "txtKt";
			this.txtKt.Size = new System.Drawing.Size(40, 19);
			this.txtKt.TabIndex = 2;
			this.txtKt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lblCover
			// 
			this.lblCover.Location = new System.Drawing.Point(220, 10);
			this.lblCover.Name = "lblCover";
			this.lblCover.Size = new System.Drawing.Size(95, 20);
			this.lblCover.TabIndex = 11;
			this.lblCover.Text = "ｶﾌﾞﾘ(上,下,横):";
			this.lblCover.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtCode
			// 
			this.txtCode.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtCode.Location = new System.Drawing.Point(45, 10);
			this.txtCode.Name = "txtCode";
			this.txtCode.Size = new System.Drawing.Size(50, 19);
			this.txtCode.TabIndex = 0;
			// 
			// lblCode
			// 
			this.lblCode.Location = new System.Drawing.Point(10, 10);
			this.lblCode.Name = "lblCode";
			this.lblCode.Size = new System.Drawing.Size(35, 20);
			this.lblCode.TabIndex = 9;
			this.lblCode.Text = "符号:";
			this.lblCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtKs
			// 
			this.txtKs.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtKs.Location = new System.Drawing.Point(405, 10);
			this.txtKs.Name = "txtKs";
			this.txtKs.Size = new System.Drawing.Size(40, 19);
			this.txtKs.TabIndex = 4;
			this.txtKs.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// cboFc
			// 
			this.cboFc.FormattingEnabled = true;
			this.cboFc.Location = new System.Drawing.Point(475, 10);
			this.cboFc.Name = "cboFc";
			this.cboFc.Size = new System.Drawing.Size(50, 20);
			this.cboFc.TabIndex = 5;
			// 
			// lblFc
			// 
			this.lblFc.Location = new System.Drawing.Point(450, 10);
			this.lblFc.Name = "lblFc";
			this.lblFc.Size = new System.Drawing.Size(25, 20);
			this.lblFc.TabIndex = 12;
			this.lblFc.Text = "FC:";
			this.lblFc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dp
			// 
			this.dp.AddGridLine = true;
			this.dp.AreaZoom = false;
			this.dp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dp.BottomMargin = 0;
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
			this.dp.LeftMargin = 0;
			this.dp.Location = new System.Drawing.Point(5, 35);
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
			this.dp.RightMargin = 0;
			this.dp.SelectMode = SYRALIO.SelectModeEnum.Single;
			this.dp.Size = new System.Drawing.Size(395, 225);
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
			this.dp.TabIndex = 111;
			this.dp.TabStop = false;
			this.dp.TopMargin = 0;
			this.dp.TrimR = 500F;
			this.dp.UndoFileName = "";
			this.dp.XGrid = 33;
			this.dp.XMax = 3300F;
			this.dp.XPitch = 100F;
			this.dp.YGrid = 20;
			this.dp.YMax = 2000F;
			this.dp.YPitch = 100F;
			// 
			// fgBar
			// 
			this.fgBar.ColumnInfo = "10,1,0,0,0,-1,Columns:";
			this.fgBar.Location = new System.Drawing.Point(5, 265);
			this.fgBar.Name = "fgBar";
			this.fgBar.Size = new System.Drawing.Size(525, 135);
			this.fgBar.StyleInfo = resources.GetString("fgBar.StyleInfo");
			this.fgBar.TabIndex = 7;
			// 
			// sts
			// 
			this.sts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sl});
			this.sts.Location = new System.Drawing.Point(0, 439);
			this.sts.Name = "sts";
			this.sts.Size = new System.Drawing.Size(534, 22);
			this.sts.SizingGrip = false;
			this.sts.TabIndex = 13;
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
			// btnUpdate
			// 
			this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnUpdate.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnUpdate.Location = new System.Drawing.Point(458, 409);
			this.btnUpdate.Name = "btnUpdate";
			this.btnUpdate.Size = new System.Drawing.Size(70, 25);
			this.btnUpdate.TabIndex = 8;
			this.btnUpdate.Text = "更新";
			// 
			// fgSize
			// 
			this.fgSize.ColumnInfo = "10,1,0,0,0,-1,Columns:";
			this.fgSize.Location = new System.Drawing.Point(405, 35);
			this.fgSize.Name = "fgSize";
			this.fgSize.Size = new System.Drawing.Size(125, 225);
			this.fgSize.StyleInfo = resources.GetString("fgSize.StyleInfo");
			this.fgSize.TabIndex = 6;
			// 
			// cboShape
			// 
			this.cboShape.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboShape.FormattingEnabled = true;
			this.cboShape.Items.AddRange(new object[] {
            "矩形",
            "矩形(ﾃｰﾊﾟｰ)",
            "直角三角形",
            "正三角形",
            "八角形"});
			this.cboShape.Location = new System.Drawing.Point(135, 10);
			this.cboShape.Name = "cboShape";
			this.cboShape.Size = new System.Drawing.Size(80, 20);
			this.cboShape.TabIndex = 1;
			// 
			// lblShape
			// 
			this.lblShape.Location = new System.Drawing.Point(95, 10);
			this.lblShape.Name = "lblShape";
			this.lblShape.Size = new System.Drawing.Size(40, 20);
			this.lblShape.TabIndex = 10;
			this.lblShape.Text = "形状:";
			this.lblShape.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// frmSecFooting
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(534, 461);
			this.Controls.Add(this.cboShape);
			this.Controls.Add(this.lblShape);
			this.Controls.Add(this.fgSize);
			this.Controls.Add(this.btnUpdate);
			this.Controls.Add(this.sts);
			this.Controls.Add(this.fgBar);
			this.Controls.Add(this.dp);
			this.Controls.Add(this.cboFc);
			this.Controls.Add(this.lblFc);
			this.Controls.Add(this.txtKs);
			this.Controls.Add(this.txtKb);
			this.Controls.Add(this.txtKt);
			this.Controls.Add(this.lblCover);
			this.Controls.Add(this.txtCode);
			this.Controls.Add(this.lblCode);
			this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "frmSecFooting";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Load += new System.EventHandler(this.frmSecFooting_Load);
			((System.ComponentModel.ISupportInitialize)(this.dp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fgBar)).EndInit();
			this.sts.ResumeLayout(false);
			this.sts.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.err)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fgSize)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion 
		
		#region フォーム ロード
		/// <summary>
		/// Runs when the form is first shown. Any Code assignment made before showing has already
		/// filled the tables, so the grids show that section as soon as they are bound.
		/// </summary>
		private void frmSecFooting_Load(object sender, System.EventArgs e)
		{
			try
			{
				this.Text = "基礎断面:";
				if (m_Footing == null)
				{
					// Default covers apply only when no section was loaded before Load runs.
					// Indexes 0, 1 and 2 are top, bottom and side, matching txtKt, txtKb and
					// txtKs.
					float[] cover = Rcd.CoverDefaultFooting;
					txtKt.Text = cover[0].ToString();
					txtKb.Text = cover[1].ToString();
					txtKs.Text = cover[2].ToString();
				}
				// Binding happens after the tables were filled. With no section loaded, both
				// tables are still empty here, so the grids stay blank until a shape is chosen.
				ShowSizeTable();
				ShowBarTable();
			}
			catch( System.Exception ex )
			{
				// Load errors are shown, not rethrown, so the form still opens with whatever was
				// filled before the failure.
				MessageBox.Show(ex.Message,Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
			finally
			{
				// Handlers are attached only here, after the first fill, and in finally so they
				// are attached even if the fill throws. Until then, changing cboShape.Text raises
				// no event. That is why LoadSection calls cboShape_SelectedIndexChanged itself.
				AddHandler();
			}
		}
		#endregion 

		#region コントロールイベント
		#region MouseEnterイベント
		/// <summary>
		/// Shared by the seven controls wired in AddHandler. It writes a hint into the status label
		/// sl, and Control_MouseLeave clears it again.
		/// </summary>
		private void Control_MouseEnter(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Control ctrl = (System.Windows.Forms.Control)sender;
			// The hint is chosen by control Name, so renaming a control in the designer silently
			// drops its hint.
			switch( ctrl.Name )
			{
				case "txtCode": //符号
					sl.Text = "符号を入力します。";
					break;
				case "cboShape": //形状
					sl.Text = "形状を選択します。";
					break;
				case "txtKt": //上面
					sl.Text = "上面かぶり(mm)を入力します。";
					break;
				case "txtKb": //下面
					sl.Text = "下面かぶり(mm)を入力します。";
					break;
				case "txtKs": //側面
					sl.Text = "側面かぶり(mm)を入力します。";
					break;
				case "cboFc": //FC
					sl.Text = "FCを選択します。";
					break;
				case "btnUpdate": //更新
					sl.Text = "ﾃﾞｰﾀを更新します。";
					break;
                default:
                    // Unlisted controls clear the hint rather than leave the previous one showing.
                    sl.Text = string.Empty;
                    break;
			}    
		}
		#endregion

		#region MouseLeaveイベント
		private void Control_MouseLeave(object sender, System.EventArgs e)
		{
			// Clears the hint when the pointer leaves any of the seven controls wired in
			// AddHandler.
			sl.Text = string.Empty;
		}
		#endregion
		#endregion

		#region 断面イベント
		//【形状】
		private void cboShape_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Each Draw method draws that shape's sample plan and elevation and rebuilds
			// m_SizeTable with that shape's items, taking values from m_Footing when one is
			// loaded. An empty or unmatched shape text draws nothing and leaves the size table as
			// it was.
			if( cboShape.Text == "矩形" )
				DrawRect();
			else if( cboShape.Text == "矩形(ﾃｰﾊﾟｰ)" )
                DrawTaperedRect();
			else if( cboShape.Text == "直角三角形" )
                DrawTriangle();
			else if( cboShape.Text == "正三角形" )
                DrawEquiTriangle();
			else if( cboShape.Text == "八角形" )
                DrawOctagon();

			// A shape change always empties the bar table and rebuilds the five position rows. Any
			// bar entries typed for the previous shape are lost.
			AddEmptyData();
			// LoadSection also calls this method, so a freshly loaded section starts with the
			// update button enabled.
			btnUpdate.Enabled = true;
		}

		//【符号・かぶり・FC・断面寸法】
		private void CommonData_Changed(object sender, System.EventArgs e)
		{
			// A change to the code, covers, FC or a size cell only enables the button. Nothing is
			// validated or stored until btnUpdate_Click runs.
			btnUpdate.Enabled = true;
		}
		#endregion

		#region 更新ボタン
		/// <summary>
		/// Validates the input, asks the user to confirm an add or an overwrite, copies the form
		/// values into m_Footing and publishes the change. Cancelling either prompt returns before
		/// any model field is written.
		/// </summary>
		private void btnUpdate_Click(object sender, System.EventArgs e)
		{
			try
			{
				//入力チェック
				if( !Check() )
				{
					// Check has already marked each bad field, so this message only tells the user
					// to look for the marks.
					MessageBox.Show("入力に不備があります。",Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}
				//データ上書きのチェック
				if( txtCode.Text != string.Empty )
					m_Footing = m_Rcd.SecFootings.Find(s=>s.Name==txtCode.Text);
				if( m_Footing == null )
				{
					DialogResult res = MessageBox.Show("新規断面として追加します。よろしいですか？",Application.ProductName,MessageBoxButtons.OKCancel,MessageBoxIcon.Question);
					if( res == DialogResult.Cancel )
						return;
				}
				else
				{
					DialogResult res = MessageBox.Show("既存断面に上書きします。よろしいですか？",Application.ProductName,MessageBoxButtons.OKCancel,MessageBoxIcon.Question);
					if( res == DialogResult.Cancel )
						return;
					// Adopting the found section's Id keeps Id and name in step, so
					// UpdateSectionList filters the list tables on the right Id.
					m_Id = m_Footing.Id;
				}
				bool isNew = false;
				if( m_Footing == null )
				{
					isNew = true;
					m_Footing = new SecFooting();
					int max = m_Rcd.GetMaxSectionId();
					// A new section takes the next Id after the value GetMaxSectionId returns. For
					// example, a maximum of 12 gives 13.
					m_Id = max + 1;
				}
				//值代入
				m_Footing.Id = m_Id;
				// Name and Shape are stored as the exact display strings, which LoadSection later
				// writes back into txtCode and cboShape.
				m_Footing.Name = txtCode.Text;
				m_Footing.Shape = cboShape.Text;
				// These conversions rely on Check having accepted each text as numeric.
				// Convert.ToSingle parses with the current culture.
				m_Footing.Kt = Convert.ToSingle(txtKt.Text);
				m_Footing.Kb = Convert.ToSingle(txtKb.Text);
				m_Footing.Ks = Convert.ToSingle(txtKs.Text);
				// An empty FC text passes Check and is stored as empty.
				m_Footing.Fc = cboFc.Text;

				//矩形
				if( cboShape.Text == "矩形" )
				{
					// Each shape writes only its own size fields. On an existing section, the
					// fields used by other shapes keep their stored values.
					float dx = GetSize("Dx");
					float dy = GetSize("Dy");
					float depth = GetSize("H");
					m_Footing.Size.Dx = dx;
					m_Footing.Size.Dy = dy;
					m_Footing.Size.Depth = depth;
				}
				//矩形(ﾃｰﾊﾟｰ)
				else if( cboShape.Text == "矩形(ﾃｰﾊﾟｰ)" )
				{
					// GetSize reads the Value cells by item name, so these names must match the
					// items DrawTaperedRect adds to m_SizeTable, or GetSize returns 0.
					float dx = GetSize("Dx");
					float dy = GetSize("Dy");
					float tx = GetSize("Tx");
					float ty = GetSize("Ty");
					float h1 = GetSize("H1");
					float h2 = GetSize("H2");
					m_Footing.Size.Dx = dx;
					m_Footing.Size.Dy = dy;
					m_Footing.Size.Tx = tx;
					m_Footing.Size.Ty = ty;
					m_Footing.Size.DepthTip = h1;
					// DepthBase holds the total depth and DepthTip holds H1 alone. For example, H1
					// = 400 and H2 = 200 give DepthTip 400 and DepthBase 600.
					m_Footing.Size.DepthBase = h1 + h2;
				}
				//直角三角形
				else if( cboShape.Text == "直角三角形" )
				{
					// Uses the same three items and fields as the rectangle; only the sketch
					// differs.
					float dx = GetSize("Dx");
					float dy = GetSize("Dy");
					float depth = GetSize("H");
					m_Footing.Size.Dx = dx;
					m_Footing.Size.Dy = dy;
					m_Footing.Size.Depth = depth;
				}
				//正三角形
				else if( cboShape.Text == "正三角形" )
				{
					// This shape has no Dx or Dy rows, so its base length and corner cut go to
					// their own fields.
					float d_base = GetSize("D");
					float chamfer = GetSize("C");
					float depth = GetSize("H");
					m_Footing.Size.Dbase = d_base;
					m_Footing.Size.Chamfer = chamfer;
					m_Footing.Size.Depth = depth;
				}
				//八角形
				else if( cboShape.Text == "八角形" )
				{
					// The four corner cuts are read as separate X and Y pairs. The hints in
					// fgSize_MouseMove name them lower left, lower right, upper right and upper
					// left.
					float dx = GetSize("Dx");
					float dy = GetSize("Dy");
					float cx1 = GetSize("Cx1");
					float cy1 = GetSize("Cy1");
					float cx2 = GetSize("Cx2");
					float cy2 = GetSize("Cy2");
					float cx3 = GetSize("Cx3");
					float cy3 = GetSize("Cy3");
					float cx4 = GetSize("Cx4");
					float cy4 = GetSize("Cy4");
					float depth = GetSize("H");
					m_Footing.Size.Dx = dx;
					m_Footing.Size.Dy = dy;
					m_Footing.Size.ChamferX1 = cx1;
					m_Footing.Size.ChamferY1 = cy1;
					m_Footing.Size.ChamferX2 = cx2;
					m_Footing.Size.ChamferY2 = cy2;
					m_Footing.Size.ChamferX3 = cx3;
					m_Footing.Size.ChamferY3 = cy3;
					m_Footing.Size.ChamferX4 = cx4;
					m_Footing.Size.ChamferY4 = cy4;
					m_Footing.Size.Depth = depth;
				}

                // 配筋データ格納
                SetBarData();

				// The caller's panel is repainted after m_Footing is updated. For a new section,
				// this happens before the Add below.
				m_Dp.Refresh();
				// A new section joins the collection only after every field has been assigned. A
				// conversion failure above lands in the catch and leaves no new section in
				// SecFootings.
				if( isNew ) 
					m_Rcd.SecFootings.Add(m_Footing);

				//frmSectionListのﾃｰﾌﾞﾙ更新
				if( m_FormSectionList != null )
				{
					// The list's tables are updated only when a list form was handed in through
					// FormSectionList. A form opened without one saves only to m_Rcd.
					UpdateSectionList();
					// The list form's row-change handler is invoked directly, with this form as
					// sender.
					m_FormSectionList.fg_RowColChange(this, System.EventArgs.Empty);
				}
				// Reached only when every step above succeeded. An exception skips this line and
				// the next, so the button stays enabled.
				m_Rcd.FootingChanged = true;
				// Stays disabled until the next field edit, shape change or bar edit enables it
				// again.
				btnUpdate.Enabled = false;
			}
			catch( Exception ex )
			{
				// Errors from GetSize, SetBarData and UpdateSectionList arrive here as
				// ApplicationException messages. Fields already written to an existing section
				// before the failure keep their new values.
				MessageBox.Show(ex.Message,Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}
		#endregion

		#region Gridイベント
		//【断面寸法】
		#region MouseMoveイベント
		private void fgSize_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			SYRALIO.C1FlexGridEx grid = (SYRALIO.C1FlexGridEx)sender;
			int r = grid.MouseRow;
			int c = grid.MouseCol;
			if (r > 0 && c > 0)
			{
				// The hint depends on the Item text of the hovered row, so every column of a row
				// shows that row's hint. Row 0 is the header and column 0 the row header, and both
				// are skipped.
				switch (grid[r, "Item"].ToString())
				{
					// The cases cover every item name the Draw methods create. There is no default
					// case, so a hovered row without a case leaves the previous hint showing.
					case "Dx":
						sl.Text = "X方向寸法(mm)を入力します。";
						break;
					case "Dy":
						sl.Text = "Y方向寸法(mm)を入力します。";
						break;
					case "Tx":
						sl.Text = "上端部のX方向寸法(mm)を入力します。";
						break;
					case "Ty":
						sl.Text = "上端部のY方向寸法(mm)を入力します。";
						break;
					case "H":
						sl.Text = "高さ(mm)を入力します。";
						break;
					case "H1":
						sl.Text = "ﾍﾞｰｽ部分の高さ(mm)を入力します。";
						break;
					case "H2":
						sl.Text = "ﾃｰﾊﾟｰ部分の高さ(mm)を入力します。";
						break;
					case "C":
						sl.Text = "面取寸法(mm)を入力します。";
						break;
					case "Cx1":
						sl.Text = "左下面取のX方向寸法(mm)を入力します。";
						break;
					case "Cy1":
						sl.Text = "左下面取のY方向寸法(mm)を入力します。";
						break;
					case "Cx2":
						sl.Text = "右下面取のX方向寸法(mm)を入力します。";
						break;
					case "Cy2":
						sl.Text = "右下面取のY方向寸法(mm)を入力します。";
						break;
					case "Cx3":
						sl.Text = "右上面取のX方向寸法(mm)を入力します。";
						break;
					case "Cy3":
						sl.Text = "右上面取のY方向寸法(mm)を入力します。";
						break;
					case "Cx4":
						sl.Text = "左上面取のX方向寸法(mm)を入力します。";
						break;
					case "Cy4":
						sl.Text = "左上面取のY方向寸法(mm)を入力します。";
						break;
				}    
			}
		}
		#endregion

		#region MouseLeaveイベント
		private void fgSize_MouseLeave(object sender, System.EventArgs e)
		{
			// Clears the size hint when the pointer leaves the grid.
			sl.Text = string.Empty;
		}
		#endregion

		//【配筋】
		#region MouseMoveイベント
		private void fgBar_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			SYRALIO.C1FlexGridEx grid = (SYRALIO.C1FlexGridEx)sender;
			// The hint depends on the column index, so it follows the column order set in
			// CreateTable and ShowBarTable.
			switch( grid.MouseCol )
			{
				case 1: //部位
					sl.Text = "部位を示します。";
					break;
				case 2: //形状
					sl.Text = "形状を選択します。";
					break;
				case 3: //径
					sl.Text = "鉄筋径を選択します。";
					break;
				case 4: //鋼種
					sl.Text = "鋼種を選択します。";
					break;
				case 5: //本数
					sl.Text = "本数を入力します。";
					break;
				case 6: //高さ
					sl.Text = "Ｃ形・コ形の場合、高さ(mm)を入力します。";
					break;
				case 7: //曲げ
					sl.Text = "Ｃ形の場合、ﾌｯｸ長さ(mm)を入力します。";
					break;
                // Catches the zero-width column 0 and the hidden pitch and order columns 8 and 9.
                default:
                    sl.Text = string.Empty;
                    break;
			}
		}
		#endregion

		#region MouseLeaveイベント
		private void fgBar_MouseLeave(object sender, System.EventArgs e)
		{
			// Clears the bar hint when the pointer leaves the grid.
			sl.Text = string.Empty;
		}
		#endregion

		#region AfterEditイベント
		/// <summary>
		/// Runs after a bar cell edit is committed, so the edited value is already in the cell when
		/// it is read below.
		/// </summary>
		private void fgBar_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			try
			{
				// Column 3 is the bar diameter, since column 0 is the row header. Choosing a
				// diameter overwrites the steel grade with that diameter's default, even if a
				// grade was already chosen.
				if( e.Col == 3 )
				{
					string bar = fgBar[e.Row, e.Col].ToString();
					// The grade returned for the chosen diameter string is written by column name
					// into the Strength cell of the same row.
					string strength = Rcd.GetDefaultBarStrength(bar);
					fgBar[e.Row, "Strength"] = strength;
				}
				btnUpdate.Enabled = true;
			}
			catch( Exception ex )
			{
				MessageBox.Show(ex.Message,Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}
		#endregion
		#endregion

		#region AddHandler
		// イベント追加
		private void AddHandler()
		{
			// コントロールイベント
			this.txtCode.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
			// These handlers are attached once, from the Load handler. A second call would
			// subscribe each handler again and make it run twice per event.
			this.cboShape.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
			this.txtKt.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
			this.txtKb.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
			this.txtKs.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
			this.cboFc.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
			this.btnUpdate.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
			this.txtCode.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
			this.cboShape.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
			this.txtKt.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
			this.txtKb.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
			this.txtKs.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
			this.cboFc.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
			this.btnUpdate.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
			// コンボボックスイベント
			this.cboShape.SelectedIndexChanged += new System.EventHandler(this.cboShape_SelectedIndexChanged);
			// cboFc uses TextChanged rather than SelectedIndexChanged, so typed FC values also
			// enable the button.
			this.cboFc.TextChanged += new System.EventHandler(this.CommonData_Changed);
			this.txtCode.TextChanged += new System.EventHandler(this.CommonData_Changed);
			this.txtKt.TextChanged += new System.EventHandler(this.CommonData_Changed);
			this.txtKb.TextChanged += new System.EventHandler(this.CommonData_Changed);
			this.txtKs.TextChanged += new System.EventHandler(this.CommonData_Changed);
			// ボタンイベント
			this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
			// Gridイベント
			this.fgSize.MouseMove += new System.Windows.Forms.MouseEventHandler(this.fgSize_MouseMove);
			this.fgSize.MouseLeave += new System.EventHandler(this.fgSize_MouseLeave);
			this.fgBar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.fgBar_MouseMove);
			this.fgBar.MouseLeave += new System.EventHandler(this.fgBar_MouseLeave);
			// Bar edits go to fgBar_AfterEdit, which also fills in the grade.
			this.fgBar.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.fgBar_AfterEdit);
			// fgSize reuses CommonData_Changed. Its RowColEventArgs argument fits the EventArgs
			// parameter through delegate parameter contravariance.
			this.fgSize.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.CommonData_Changed);
		}
		#endregion

		#region 共通メソッド
		/// <summary>
		/// テーブル作成
		/// </summary>
		private void CreateTable()
		{
			//ｶﾗﾑｵﾌﾞｼﾞｪｸ
			System.Data.DataColumn column = null;
			try
			{
				//断面寸法
				m_SizeTable = new System.Data.DataTable();
				// Size values are held as strings, so Check and GetSize convert them. A blank cell
				// is DBNull, which IsNumeric rejects.
				column = new DataColumn("Item", typeof(string));
				m_SizeTable.Columns.Add(column);
				column = new DataColumn("Value", typeof(string));
				m_SizeTable.Columns.Add(column);
				// Order is a string, so rows sort as text. The size rows use zero-padded "01" to
				// "11" so that "10" and "11" sort after "09".
				column = new DataColumn("Order", typeof(string));
				m_SizeTable.Columns.Add(column);
				//配筋
				m_BarTable = new System.Data.DataTable();
				// Pos, Shape, Bar and Strength are text compared literally against the strings
				// used by AddEmptyData, the grid combo lists and SetBarData.
				column = new DataColumn("Pos", typeof(string));
				m_BarTable.Columns.Add(column);
				column = new DataColumn("Shape", typeof(string));
				m_BarTable.Columns.Add(column);
				column = new DataColumn("Bar", typeof(string));
				m_BarTable.Columns.Add(column);
				column = new DataColumn("Strength", typeof(string));
				m_BarTable.Columns.Add(column);
				// The numeric bar columns default to 0, so every new row shows 0 instead of a
				// blank.
				column = new DataColumn("N", typeof(int));
				column.DefaultValue = 0;
				m_BarTable.Columns.Add(column);
				column = new DataColumn("Height", typeof(float));
				column.DefaultValue = 0;
				m_BarTable.Columns.Add(column);
				column = new DataColumn("HookLength", typeof(float));
				column.DefaultValue = 0;
				m_BarTable.Columns.Add(column);
				column = new DataColumn("Pitch", typeof(float));
				column.DefaultValue = 0;
				m_BarTable.Columns.Add(column);
				// Order is the last column, grid column 9, which ShowBarTable hides.
				column = new DataColumn("Order", typeof(string));
				m_BarTable.Columns.Add(column);
			}
			catch (System.Exception ex)
			{
				// The wrapper appends the method name to the message. The original exception type
				// and stack trace are not carried over.
				throw new System.ApplicationException(ex.Message + "(" + this.Name + ".CreateTable)");
			}
			finally
			{
				if (column != null)
					column.Dispose();
			}
		}

		/// <summary>
		/// コンボボックスのリストセットアップ
		/// ※テーブル設定後
		/// </summary>
		private void SetComboList()
		{
			//FC
			cboFc.Items.Clear();
			// FcList fills the drop-down, but cboFc stays editable, so Check validates the text
			// rather than the selection.
			cboFc.Items.AddRange(Rcd.FcList);
		}

		/// <summary>
		/// 断面配筋ﾃｰﾌﾞﾙに空のデータを追加
		/// ※断面表示時は上書きする
		/// </summary>
		private void AddEmptyData()
		{
			try
			{
				// Clear drops every row without marking deletions, so the bound view then shows
				// only the five rows added below.
				m_BarTable.Clear();
				// These default X and Y labels are kept for 矩形, 矩形(ﾃｰﾊﾟｰ) and 八角形. Only the
				// triangle branches below replace them.
				string x1 = "X方向上端";
				string y1 = "Y方向上端";
				string x2 = "X方向下端";
				string y2 = "Y方向下端";
				string side = "側面";
				// The position labels depend on the shape, and SetBarData maps each label to a
				// fixed pair of X or Y fields. The Order values "1" to "5" stay the same for every
				// shape, and LoadSection finds the rows by those values.
				if (cboShape.Text == "直角三角形" || cboShape.Text == "連続")
				{
					x1 = "主筋方向上端";
					y1 = "配力筋方向上端";
					x2 = "主筋方向下端";
					y2 = "配力筋方向下端";
				}
				else if (cboShape.Text == "正三角形")
				{
					// For the equilateral triangle, the second and fourth rows are perimeter bars.
					// SetBarData still stores them in the Y fields.
					x1 = "主筋方向上端";
					y1 = "外周上端";
					x2 = "主筋方向下端";
					y2 = "外周下端";
				}
				//X方向上端
				System.Data.DataRow row = m_BarTable.NewRow();
				// Only Pos and Order are set. Shape, Bar and Strength stay blank and the numeric
				// columns stay 0 until LoadSection or the user fills them.
				row["Pos"] = x1;
				row["Order"] = "1";
				m_BarTable.Rows.Add(row);
				//Y方向上端
				row = m_BarTable.NewRow();
				row["Pos"] = y1;
				row["Order"] = "2";
				m_BarTable.Rows.Add(row);
				//X方向下端
				row = m_BarTable.NewRow();
				row["Pos"] = x2;
				row["Order"] = "3";
				m_BarTable.Rows.Add(row);
				//Y方向下端
				row = m_BarTable.NewRow();
				row["Pos"] = y2;
				row["Order"] = "4";
				m_BarTable.Rows.Add(row);
				//側面
				row = m_BarTable.NewRow();
				// The side row keeps the same label for every shape, and SetBarData maps it to
				// MidBar.
				row["Pos"] = side;
				row["Order"] = "5";
				m_BarTable.Rows.Add(row);
			}
			catch (System.Exception ex)
			{
				throw new System.ApplicationException(ex.Message + "(" + this.Name + ".AddEmptyData)");
			}
		}

		/// <summary>
		/// 断面をロードする
		/// </summary>
		/// <param name="code">断面</param>
		private void LoadSection(string code)
		{
			try
			{
				// The title uses the code that was passed in, even when an Id match finds a
				// section with another name.
				this.Text = "基礎断面:" + code;
				// Id wins over name: a positive Id selects the section even if its name differs
				// from code. An Id of zero falls back to a name match. If nothing matches,
				// m_Footing stays null and the form stays blank.
				if (m_Id > 0)
					m_Footing = m_Rcd.SecFootings.Find(f => f.Id == m_Id);
				else
					m_Footing = m_Rcd.SecFootings.Find(f => f.Name == code);
				if (m_Footing != null)
				{
					// The text box then shows the stored name, replacing the code that was passed
					// in.
					txtCode.Text = m_Footing.Name;
					txtKt.Text = m_Footing.Kt.ToString();
					txtKb.Text = m_Footing.Kb.ToString();
					txtKs.Text = m_Footing.Ks.ToString();
					// Setting Text on the editable FC combo also shows a value that is not in
					// FcList.
					cboFc.Text = m_Footing.Fc;
					//形状
					if (m_Footing.Shape != cboShape.Text)
						cboShape.Text = m_Footing.Shape;
					//断面寸法
					cboShape_SelectedIndexChanged(this, System.EventArgs.Empty);

					//配筋データ
					AddEmptyData();
					// Rows are found by Order rather than by label, because the label varies with
					// the shape. AddEmptyData adds one row per Order, so each lookup returns at
					// most one row.
					System.Data.DataRow[] rows = m_BarTable.Select("Order = '1'");
					//主筋方向上端
					if (rows.Length != 0)
					{
						// Height and HookLength are restored only for Ｃ形, and Height only for コ形.
						// For 直線, both cells keep their default of 0.
						if (m_Footing.Bar.TopBarShapeX != "無し" && m_Footing.Bar.TopBarShapeX != "")
						{
							rows[0]["Shape"] = m_Footing.Bar.TopBarShapeX;
							// Bar and Strength are copied only for rows that have a shape, so a 無し
							// row shows a blank diameter and grade.
							rows[0]["Bar"] = m_Footing.Bar.TopBarX.Bar;
							rows[0]["Strength"] = m_Footing.Bar.TopBarX.Strength;
							if (m_Footing.Bar.TopBarShapeX == "Ｃ形")
							{
								rows[0]["Height"] = m_Footing.Bar.TopBarHeightX;
								rows[0]["HookLength"] = m_Footing.Bar.TopBarHookLengthX;
							}
							else if (m_Footing.Bar.TopBarShapeX == "コ形")
							{
								rows[0]["Height"] = m_Footing.Bar.TopBarHeightX;
							}
							// A "連続" footing shows pitch instead of count for the main-direction
							// rows. Every other shape shows N.
							if (m_Footing.Shape != "連続")
								rows[0]["N"] = m_Footing.Bar.TopBarX.N;
							else
								rows[0]["Pitch"] = m_Footing.Bar.TopBarX.Pitch;
						}
						else
						{
							// 無し is written explicitly, so the cell shows a value from the shape
							// combo list instead of staying blank.
							rows[0]["Shape"] = "無し";
						}
					}
					//配力筋方向上端
					rows = m_BarTable.Select("Order = '2'");
					if (rows.Length != 0)
					{
						if (m_Footing.Bar.TopBarShapeY != "無し" && m_Footing.Bar.TopBarShapeY != "")
						{
							rows[0]["Shape"] = m_Footing.Bar.TopBarShapeY;
							rows[0]["Bar"] = m_Footing.Bar.TopBarY.Bar;
							rows[0]["Strength"] = m_Footing.Bar.TopBarY.Strength;
							if (m_Footing.Bar.TopBarShapeY == "Ｃ形")
							{
								rows[0]["Height"] = m_Footing.Bar.TopBarHeightY;
								rows[0]["HookLength"] = m_Footing.Bar.TopBarHookLengthY;
							}
							else if (m_Footing.Bar.TopBarShapeY == "コ形")
							{
								rows[0]["Height"] = m_Footing.Bar.TopBarHeightY;
							}
							// The distribution rows always restore N. Pitch is restored only for
							// the main-direction rows with Order 1 and 3.
							rows[0]["N"] = m_Footing.Bar.TopBarY.N;
						}
						else
						{
							rows[0]["Shape"] = "無し";
						}
					}
					//主筋方向下端
					rows = m_BarTable.Select("Order = '3'");
					if (rows.Length != 0)
					{
						if (m_Footing.Bar.BottomBarShapeX != "無し" && m_Footing.Bar.BottomBarShapeX != "")
						{
							rows[0]["Shape"] = m_Footing.Bar.BottomBarShapeX;
							rows[0]["Bar"] = m_Footing.Bar.BottomBarX.Bar;
							rows[0]["Strength"] = m_Footing.Bar.BottomBarX.Strength;
							if (m_Footing.Bar.BottomBarShapeX == "Ｃ形")
							{
								rows[0]["Height"] = m_Footing.Bar.BottomBarHeightX;
								rows[0]["HookLength"] = m_Footing.Bar.BottomBarHookLengthX;
							}
							else if (m_Footing.Bar.BottomBarShapeX == "コ形")
							{
								rows[0]["Height"] = m_Footing.Bar.BottomBarHeightX;
							}
							if (m_Footing.Shape != "連続")
								rows[0]["N"] = m_Footing.Bar.BottomBarX.N;
							else
								rows[0]["Pitch"] = m_Footing.Bar.BottomBarX.Pitch;
						}
						else
						{
							rows[0]["Shape"] = "無し";
						}
					}
					//配力筋方向下端
					rows = m_BarTable.Select("Order = '4'");
					if (rows.Length != 0)
					{
						if (m_Footing.Bar.BottomBarShapeY != "無し" && m_Footing.Bar.BottomBarShapeY != "")
						{
							rows[0]["Shape"] = m_Footing.Bar.BottomBarShapeY;
							rows[0]["Bar"] = m_Footing.Bar.BottomBarY.Bar;
							rows[0]["Strength"] = m_Footing.Bar.BottomBarY.Strength;
							if (m_Footing.Bar.BottomBarShapeY == "Ｃ形")
							{
								rows[0]["Height"] = m_Footing.Bar.BottomBarHeightY;
								rows[0]["HookLength"] = m_Footing.Bar.BottomBarHookLengthY;
							}
							else if (m_Footing.Bar.BottomBarShapeY == "コ形")
							{
								rows[0]["Height"] = m_Footing.Bar.BottomBarHeightY;
							}
							rows[0]["N"] = m_Footing.Bar.BottomBarY.N;
						}
						else
						{
							rows[0]["Shape"] = "無し";
						}
					}
					//側面
					rows = m_BarTable.Select("Order = '5'");
					if (rows.Length != 0)
					{
						// The side row is treated as present only when its count is positive. Bar
						// and strength are not restored for a zero count. Its shape is not stored;
						// side bars are straight.
						if (m_Footing.Bar.MidBar.N > 0)
						{
							rows[0]["Shape"] = "直線";
							rows[0]["Bar"] = m_Footing.Bar.MidBar.Bar;
							rows[0]["Strength"] = m_Footing.Bar.MidBar.Strength;
							rows[0]["N"] = m_Footing.Bar.MidBar.N;
						}
						else
						{
							rows[0]["Shape"] = "無し";
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				// Errors from the Draw methods or table updates are rethrown with this method's
				// name. The Code setter has no handler, so they reach whoever set Code.
				throw new System.ApplicationException(ex.Message + "(" + this.Name + ".LoadSection)");
			}
		}

		/// <summary>
		/// frmSectionListのﾃｰﾌﾞﾙ更新
		/// </summary>
		private void UpdateSectionList()
		{
			try
			{
				//鉄筋コンクリート断面ﾃｰﾌﾞﾙ
				string filter = "Id = " + m_Id.ToString();
				// The filter uses the list table's Id column and current rows only, so a row
				// already deleted there is ignored and a fresh row is added instead.
				System.Data.DataRow[] rc_rows = m_FormSectionList.Table.Select(filter, string.Empty, DataViewRowState.CurrentRows);
				if( rc_rows.Length == 0 )
				{
					// The list row takes the form's values, not m_Footing's, reading the same text
					// boxes and size cells that were just saved.
					System.Data.DataRow row = m_FormSectionList.Table.NewRow();
					row["Id"] = m_Id;
					row["Name"] = txtCode.Text;
					row["Shape"] = cboShape.Text;
					row["Dx"] = GetSize("Dx");
					row["Dy"] = GetSize("Dy");
					// Depth is read from the "H" item, and GetSize returns 0 for an absent
					// item. Likewise, "Dx" and "Dy" are 0 for the equilateral triangle, whose
					// items are D, C and H.
					row["Depth"] = GetSize("H");
					row["Fc"] = cboFc.Text;
					row["Kt"] = Convert.ToSingle(txtKt.Text);
					row["Kb"] = Convert.ToSingle(txtKb.Text);
					row["Ks"] = Convert.ToSingle(txtKs.Text);
					row["Order"] = "";
					m_FormSectionList.Table.Rows.Add(row);
				}
				else
				{
					// An existing list row keeps its Id and Name. Only the shape, sizes, FC and
					// covers are rewritten.
					rc_rows[0]["Shape"] = cboShape.Text;
					rc_rows[0]["Dx"] = GetSize("Dx");
					rc_rows[0]["Dy"] = GetSize("Dy");
					rc_rows[0]["Depth"] = GetSize("H");
					rc_rows[0]["Fc"] = cboFc.Text;
					rc_rows[0]["Kt"] = Convert.ToSingle(txtKt.Text);
					rc_rows[0]["Kb"] = Convert.ToSingle(txtKb.Text);
					rc_rows[0]["Ks"] = Convert.ToSingle(txtKs.Text);
				}
				//鉄筋ﾃｰﾌﾞﾙ
				rc_rows = m_FormSectionList.ChildTable.Select(filter, string.Empty, DataViewRowState.CurrentRows);
				for (int i = 0; i < rc_rows.Length; i++)
				{
					// Old child rows for this Id are removed outright, not marked deleted, before
					// the current bar rows are copied back.
					m_FormSectionList.ChildTable.Rows.Remove(rc_rows[i]);
				}
				int count = 0;
				// Rows are copied in the table's insertion order, which AddEmptyData makes the
				// same as Order "1" to "5". Order in the list is renumbered from 1.
				for (int i = 0; i < m_BarTable.Rows.Count; i++)
				{
					count++;
					System.Data.DataRow this_row = m_BarTable.Rows[i];
					System.Data.DataRow row = m_FormSectionList.ChildTable.NewRow();
					row["Id"] = m_Id;
					// The grid's Shape column becomes BarShape in the list table, and the other
					// columns keep their names.
					row["Pos"] = this_row["Pos"];
					row["BarShape"] = this_row["Shape"];
					row["Bar"] = this_row["Bar"];
					row["Strength"] = this_row["Strength"];
					row["N"] = this_row["N"];
					row["Height"] = this_row["Height"];
					row["HookLength"] = this_row["HookLength"];
					row["Pitch"] = this_row["Pitch"];
					row["Order"] = count.ToString();
					m_FormSectionList.ChildTable.Rows.Add(row);
				}
			}
			catch (System.Exception ex)
			{
				// No method name is appended to the message here.
				throw new System.ApplicationException(ex.Message);
			}
		}

		/// <summary>
		/// 配筋データ格納
		/// </summary>
		private void SetBarData()
		{
			try
			{
				// Without a bar table there is nothing to copy, and m_Footing keeps its current
				// bars.
				if (m_BarTable == null)
					return;
				// Rows are read in table order. If two rows mapped to the same fields, the later
				// row would win, but AddEmptyData creates only one label set per shape.
				for (int i = 0; i < m_BarTable.Rows.Count; i++)
				{
					DataRow row = m_BarTable.Rows[i];
					string pos = row["Pos"].ToString();
					string bar_shape = row["Shape"].ToString();
					// A blank shape is saved as "無し", so an untouched row reads back as no bar.
					if (bar_shape == string.Empty)
						bar_shape = "無し";
					string bar = row["Bar"].ToString();		
					string strength = row["Strength"].ToString();
					// N, Height, HookLength and Pitch fall back to 0 when the cell is not numeric.
					// A blank Height or hook length is therefore saved as 0.
					int n = 0;
					if (Information.IsNumeric(row["N"]))
						n = Convert.ToInt32(row["N"]);
					float height = 0;
					if (Information.IsNumeric(row["Height"]))
						height = Convert.ToSingle(row["Height"]);
					float hook_len = 0;
					if (Information.IsNumeric(row["HookLength"]))
						hook_len = Convert.ToSingle(row["HookLength"]);
					float pitch = 0;
					if (Information.IsNumeric(row["Pitch"]))
						pitch = Convert.ToSingle(row["Pitch"]);
					// The position label alone decides which fields are written. The labels must
					// match the strings set in AddEmptyData exactly, or the row is silently
					// skipped.
					if (pos == "X方向上端")
					{
						// X-direction top bars write height and hook length but, unlike 主筋方向上端,
						// leave TopBarX.Pitch unchanged.
						m_Footing.Bar.TopBarShapeX = bar_shape;
						m_Footing.Bar.TopBarX.Bar = bar;
						m_Footing.Bar.TopBarX.Strength = strength;
						m_Footing.Bar.TopBarX.N = n;
						m_Footing.Bar.TopBarHeightX = height;
						m_Footing.Bar.TopBarHookLengthX = hook_len;
					}
					else if (pos == "Y方向上端")
					{
						m_Footing.Bar.TopBarShapeY = bar_shape;
						m_Footing.Bar.TopBarY.Bar = bar;
						m_Footing.Bar.TopBarY.Strength = strength;
						m_Footing.Bar.TopBarY.N = n;
						m_Footing.Bar.TopBarHeightY = height;
						m_Footing.Bar.TopBarHookLengthY = hook_len;
					}
					else if (pos == "X方向下端")
					{
						m_Footing.Bar.BottomBarShapeX = bar_shape;
						m_Footing.Bar.BottomBarX.Bar = bar;
						m_Footing.Bar.BottomBarX.Strength = strength;
						m_Footing.Bar.BottomBarX.N = n;
						m_Footing.Bar.BottomBarHeightX = height;
						m_Footing.Bar.BottomBarHookLengthX = hook_len;
					}
					else if (pos == "Y方向下端")
					{
						m_Footing.Bar.BottomBarShapeY = bar_shape;
						m_Footing.Bar.BottomBarY.Bar = bar;
						m_Footing.Bar.BottomBarY.Strength = strength;
						m_Footing.Bar.BottomBarY.N = n;
						m_Footing.Bar.BottomBarHeightY = height;
						m_Footing.Bar.BottomBarHookLengthY = hook_len;
					}
					else if (pos == "主筋方向上端")
					{
						// The main-direction labels share the TopBarX fields with X方向上端 and also
						// store the pitch.
						m_Footing.Bar.TopBarShapeX = bar_shape;
						m_Footing.Bar.TopBarX.Bar = bar;
						m_Footing.Bar.TopBarX.Strength = strength;
						m_Footing.Bar.TopBarX.N = n;
						m_Footing.Bar.TopBarHeightX = height;
						m_Footing.Bar.TopBarHookLengthX = hook_len;
						m_Footing.Bar.TopBarX.Pitch = pitch;
					}
					else if (pos == "配力筋方向上端")
					{
						m_Footing.Bar.TopBarShapeY = bar_shape;
						m_Footing.Bar.TopBarY.Bar = bar;
						m_Footing.Bar.TopBarY.Strength = strength;
						m_Footing.Bar.TopBarY.N = n;
						m_Footing.Bar.TopBarHeightY = height;
						m_Footing.Bar.TopBarHookLengthY = hook_len;
					}
					else if (pos == "外周上端")
					{
						// 外周上端 writes the same TopBarY fields as 配力筋方向上端.
						m_Footing.Bar.TopBarShapeY = bar_shape;
						m_Footing.Bar.TopBarY.Bar = bar;
						m_Footing.Bar.TopBarY.Strength = strength;
						m_Footing.Bar.TopBarY.N = n;
						m_Footing.Bar.TopBarHeightY = height;
						m_Footing.Bar.TopBarHookLengthY = hook_len;
					}
					else if (pos == "主筋方向下端")
					{
						m_Footing.Bar.BottomBarShapeX = bar_shape;
						m_Footing.Bar.BottomBarX.Bar = bar;
						m_Footing.Bar.BottomBarX.Strength = strength;
						m_Footing.Bar.BottomBarX.N = n;
						m_Footing.Bar.BottomBarHeightX = height;
						m_Footing.Bar.BottomBarHookLengthX = hook_len;
						m_Footing.Bar.BottomBarX.Pitch = pitch;
					}
					else if (pos == "配力筋方向下端")
					{
						m_Footing.Bar.BottomBarShapeY = bar_shape;
						m_Footing.Bar.BottomBarY.Bar = bar;
						m_Footing.Bar.BottomBarY.Strength = strength;
						m_Footing.Bar.BottomBarY.N = n;
						m_Footing.Bar.BottomBarHeightY = height;
						m_Footing.Bar.BottomBarHookLengthY = hook_len;
					}
					else if (pos == "外周下端")
					{
						// 外周下端 writes the same BottomBarY fields as 配力筋方向下端 and Y方向下端.
						m_Footing.Bar.BottomBarShapeY = bar_shape;
						m_Footing.Bar.BottomBarY.Bar = bar;
						m_Footing.Bar.BottomBarY.Strength = strength;
						m_Footing.Bar.BottomBarY.N = n;
						m_Footing.Bar.BottomBarHeightY = height;
						m_Footing.Bar.BottomBarHookLengthY = hook_len;
					}
					else if (pos == "側面")
					{
						// The side row's height, hook length and pitch cells are not saved.
						// LoadSection rebuilds its shape from N alone.
						m_Footing.Bar.MidBar.Bar = bar;
						m_Footing.Bar.MidBar.Strength = strength;
						m_Footing.Bar.MidBar.N = n;
					}
				}
			}
			catch (System.Exception ex)
			{
				throw new System.ApplicationException(ex.Message);
			}
		}
		
		/// <summary>
		/// 断面寸法を取得
		/// </summary>
		/// <param name="item">項目</param>
		/// <returns>断面寸法</returns>
		private float GetSize(string item)
		{
			try
			{
				// Example: for 矩形 with Dx 2000, GetSize("Dx") returns 2000, while GetSize("Tx")
				// returns 0 because that item exists only for the tapered shape.
				if (m_SizeTable != null)
				{
					// The item name is placed inside quotes in a DataTable filter. The callers
					// pass only fixed item names.
					string filter = "Item = '" + item + "'";
					System.Data.DataRow[] rows = m_SizeTable.Select(filter, string.Empty, System.Data.DataViewRowState.CurrentRows);
					// Only the first match is used. A Value of DBNull fails the conversion and
					// surfaces as an ApplicationException, so Check must pass before this is
					// called.
					if (rows.Length != 0)
						return Convert.ToSingle(rows[0]["Value"]);
				}
				// An item absent from the current shape's table, or a table not yet created, gives
				// 0 rather than an error.
				return 0;
			}
			catch (System.Exception ex)
			{
				throw new System.ApplicationException(ex.Message);
			}
		}
		#endregion

		#region 断面
		#region 矩形の描画
		/// <summary>
		/// 矩形の描画
		/// </summary>
		private void DrawRect()
		{
			try
			{
				dp.ClearAll(false);
				// The sketch always uses fixed sample sizes in panel units; the typed values never
				// change it, and the dimensions carry names, not numbers. The plan spans x 500 to
				// 1500, and the elevation starts at 500 + 1000 + 400 = 1900, ending at 2900,
				// inside XMax 3300.
				PointF pt0 = new PointF(500, 600);
				SizeF sz1 = new SizeF(1000, 800);
				// The vertices are (500,600), (1500,600), (1500,1400) and (500,1400). Vertex 0 to
				// 1 is the edge labelled Dx, and vertex 0 to 3 is the edge labelled Dy.
				PointF[] vertex = new PointF[4];
				vertex[0] = pt0;
				vertex[1] = new PointF(pt0.X + sz1.Width, pt0.Y);
				vertex[2] = new PointF(pt0.X + sz1.Width, pt0.Y + sz1.Height);
				vertex[3] = new PointF(pt0.X, pt0.Y + sz1.Height);
				//断面
				PolygonObject polygon = new PolygonObject(vertex, string.Empty, Color.Black, 1, DashStyle.Solid, string.Empty);
				dp.Polygons.Add(polygon);
				//寸法線X
				dp.Dimensions.Font = new Font("ＭＳ ゴシック", 9);
				// Each dimension's text is the item name, matching the Item values in m_SizeTable,
				// so the sketch labels pair with the grid rows.
				dp.Dimensions.Add(new DimensionObject(vertex[0], vertex[1], "Dx", DimLayoutEnum.Below, DimTextLocationEnum.Left, 50, 200, string.Empty));
				dp.Dimensions.Add(new DimensionObject(vertex[0], vertex[3], "Dy", DimLayoutEnum.Left, DimTextLocationEnum.Left, 50, 200, string.Empty));

				//立面図
				pt0 = new PointF(500 + sz1.Width + 400, 600);
				// The elevation reuses the plan width of 1000 with a sample depth of 500, so it
				// spans (1900,600) to (2900,1100).
				sz1 = new SizeF(1000, 500);
				vertex = new PointF[4];
				vertex[0] = pt0;
				vertex[1] = new PointF(pt0.X + sz1.Width, pt0.Y);
				vertex[2] = new PointF(pt0.X + sz1.Width, pt0.Y + sz1.Height);
				vertex[3] = new PointF(pt0.X, pt0.Y + sz1.Height);
				polygon = new PolygonObject(vertex, string.Empty, Color.Black, 1, DashStyle.Solid, string.Empty);
				dp.Polygons.Add(polygon);
				//寸法線X
				dp.Dimensions.Add(new DimensionObject(vertex[1], vertex[2], "H", DimLayoutEnum.Right, DimTextLocationEnum.Left, 50, 200, string.Empty));

				//断面情報
				m_SizeTable.Clear();
				System.Data.DataRow row = m_SizeTable.NewRow();
				row["Item"] = "Dx";
				// Values come from m_Footing only when a section is loaded. For a new section,
				// Value stays empty and Check flags it. A loaded section keeps its stored fields
				// even after switching to another shape.
				if (m_Footing != null) row["Value"] = m_Footing.Size.Dx;
				row["Order"] = "01";
				m_SizeTable.Rows.Add(row);
				row = m_SizeTable.NewRow();
				row["Item"] = "Dy";
				if (m_Footing != null) row["Value"] = m_Footing.Size.Dy;
				row["Order"] = "02";
				m_SizeTable.Rows.Add(row);
				row = m_SizeTable.NewRow();
				row["Item"] = "H";
				if (m_Footing != null) row["Value"] = m_Footing.Size.Depth;
				row["Order"] = "03";
				m_SizeTable.Rows.Add(row);
			}
			catch( Exception ex )
			{
				throw new System.ApplicationException(ex.Message + "(frmSecFooting.DrawRect)");
			}
		}
		#endregion

		#region 矩形の描画(ﾃｰﾊﾟｰ)
		/// <summary>
		/// 矩形の描画(ﾃｰﾊﾟｰ)
		/// </summary>
		private void DrawTaperedRect()
		{
			try
			{
				dp.ClearAll(false);
				float dx = 900;
				float dy = 700;
				float tx = 400;
				float ty = 200;
				float h1 = 400;
				float h2 = 200;
				// With these samples, the base plan spans (600,600) to (1500,1300) and the top
				// face spans (850,850) to (1250,1050).
				PointF pt0 = new PointF(600, 600);
				PointF[] vertex = new PointF[4];
				vertex[0] = pt0;
				vertex[1] = new PointF(pt0.X + dx, pt0.Y);
				vertex[2] = new PointF(pt0.X + dx, pt0.Y + dy);
				vertex[3] = new PointF(pt0.X, pt0.Y + dy);
				//断面(下端)
				PolygonObject polygon = new PolygonObject(vertex, string.Empty, Color.Black, 1, DashStyle.Solid, string.Empty);
				dp.Polygons.Add(polygon);
				PointF[] vertexTip = new PointF[4];
				// The top face is centred on the base. With dx 900 and tx 400, it starts (900 −
				// 400) / 2 = 250 in from each side.
				vertexTip[0] = new PointF(pt0.X + (dx - tx) / 2, pt0.Y + (dy - ty) / 2);
				vertexTip[1] = new PointF(pt0.X + (dx + tx) / 2, pt0.Y + (dy - ty) / 2);
				vertexTip[2] = new PointF(pt0.X + (dx + tx) / 2, pt0.Y + (dy + ty) / 2);
				vertexTip[3] = new PointF(pt0.X + (dx - tx) / 2, pt0.Y + (dy + ty) / 2);
				//断面(上端)
				polygon = new PolygonObject(vertexTip, string.Empty, Color.Black, 1, DashStyle.Solid, string.Empty);
				dp.Polygons.Add(polygon);
				// vertexTip keeps the corner order of vertex, so each line joins matching corners
				// of the base and the top face.
				for( int i = 0; i < 4; i++ )
				{
					LineObject lineobj = new LineObject(vertex[i], vertexTip[i], string.Empty, Color.Black, 1, DashStyle.Solid, string.Empty);
					dp.Lines.Add(lineobj);
				}

				//寸法線X
				dp.Dimensions.Font = new Font("ＭＳ ゴシック", 9);
				dp.Dimensions.Add(new DimensionObject(vertex[0], vertex[1], "Dx", DimLayoutEnum.Below, DimTextLocationEnum.Left, 50, 400, string.Empty));
				// Each (A) part is a margin of (900 − 400) / 2 = 250 on either side of Tx. Its
				// offset is the sample h2 of 200, inside the Dx offset of 400, so the two chains
				// stack without overlapping.
				dp.Dimensions.Add(new DimensionObject(vertex[0], new PointF(vertexTip[0].X, vertex[0].Y), "(A)", DimLayoutEnum.Below, DimTextLocationEnum.Left, 50, h2, string.Empty));
				dp.Dimensions.Add(new DimensionObject(new PointF(vertexTip[0].X, vertex[0].Y), new PointF(vertexTip[1].X, vertex[0].Y), "Tx", DimLayoutEnum.Below, DimTextLocationEnum.Left, 50, h2, string.Empty));
				dp.Dimensions.Add(new DimensionObject(new PointF(vertexTip[1].X, vertex[0].Y), vertex[1], "(A)", DimLayoutEnum.Below, DimTextLocationEnum.Left, 50, h2, string.Empty));

				//寸法線Y
				dp.Dimensions.Add(new DimensionObject(vertex[0], vertex[3], "Dy", DimLayoutEnum.Left, DimTextLocationEnum.Left, 50, 400, string.Empty));
				// The (B) parts mirror (A) in Y: (700 − 200) / 2 = 250 on either side of Ty, again
				// inside the Dy chain.
				dp.Dimensions.Add(new DimensionObject(vertex[0], new PointF(vertex[0].X, vertexTip[0].Y), "(B)", DimLayoutEnum.Left, DimTextLocationEnum.Left, 50, h2, string.Empty));
				dp.Dimensions.Add(new DimensionObject(new PointF(vertex[0].X, vertexTip[0].Y), new PointF(vertex[0].X, vertexTip[3].Y), "Ty", DimLayoutEnum.Left, DimTextLocationEnum.Left, 50, h2, string.Empty));
				dp.Dimensions.Add(new DimensionObject(new PointF(vertex[0].X, vertexTip[3].Y), vertex[3], "(B)", DimLayoutEnum.Left, DimTextLocationEnum.Left, 50, h2, string.Empty));

				//立面図
				float mw = (dx - tx) / 2;
				// The elevation starts at 600 + 900 + 400 = 1900. Its six vertices trace the
				// full-width part of height h1, then the part of height h2 that narrows by mw on
				// each side.
				pt0 = new PointF(600 + dx + 400, 600);
				vertex = new PointF[6];
				vertex[0] = pt0;
				vertex[1] = new PointF(pt0.X + dx, pt0.Y);
				vertex[2] = new PointF(pt0.X + dx, pt0.Y + h1);
				vertex[3] = new PointF(pt0.X + dx - mw, pt0.Y + h1 + h2);
				vertex[4] = new PointF(pt0.X + mw, pt0.Y + h1 + h2);
				vertex[5] = new PointF(pt0.X, pt0.Y + h1);
				polygon = new PolygonObject(vertex, string.Empty, Color.Black, 1, DashStyle.Solid, string.Empty);
				dp.Polygons.Add(polygon);
				//寸法線X
				dp.Dimensions.Add(new DimensionObject(vertex[1], new PointF(vertex[1].X, vertex[3].Y), "(H)", DimLayoutEnum.Right, DimTextLocationEnum.Left, 50, 400, string.Empty));
				dp.Dimensions.Add(new DimensionObject(vertex[1], vertex[2], "H1", DimLayoutEnum.Right, DimTextLocationEnum.Left, 50, 200, string.Empty));
				dp.Dimensions.Add(new DimensionObject(vertex[2], new PointF(vertex[1].X, vertex[3].Y), "H2", DimLayoutEnum.Right, DimTextLocationEnum.Left, 50, 200, string.Empty));

				//断面情報
				m_SizeTable.Clear();
				System.Data.DataRow row = m_SizeTable.NewRow();
				row["Item"] = "Dx";
				if (m_Footing != null) row["Value"] = m_Footing.Size.Dx;
				row["Order"] = "01";
				m_SizeTable.Rows.Add(row);
				row = m_SizeTable.NewRow();
				row["Item"] = "Dy";
				if (m_Footing != null) row["Value"] = m_Footing.Size.Dy;
				row["Order"] = "02";
				m_SizeTable.Rows.Add(row);
				row = m_SizeTable.NewRow();
				row["Item"] = "Tx";
				if (m_Footing != null) row["Value"] = m_Footing.Size.Tx;
				row["Order"] = "03";
				m_SizeTable.Rows.Add(row);
				row = m_SizeTable.NewRow();
				row["Item"] = "Ty";
				if (m_Footing != null) row["Value"] = m_Footing.Size.Ty;
				row["Order"] = "04";
				m_SizeTable.Rows.Add(row);
				row = m_SizeTable.NewRow();
				row["Item"] = "H1";
				if (m_Footing != null) row["Value"] = m_Footing.Size.H1;
				row["Order"] = "05";
				m_SizeTable.Rows.Add(row);
				row = m_SizeTable.NewRow();
				row["Item"] = "H2";
				if (m_Footing != null) row["Value"] = m_Footing.Size.H2;
				row["Order"] = "06";
				m_SizeTable.Rows.Add(row);
			}
			catch( Exception ex )
			{
				throw new System.ApplicationException(ex.Message + "(" + this.Name + ".DrawTaperedRect)");
			}
		}
		#endregion

		#region 直角三角形の描画
		/// <summary>
		/// 直角三角形の描画
		/// </summary>
		private void DrawTriangle()
		{
			try
			{
				dp.ClearAll(false);
				float dx = 1000;
				float dy = 800;
				float depth = 500;
				PointF pt0 = new PointF(500, 600);
				// The right angle sits at (500,600). The leg labelled Dx runs to (1500,600) and
				// the leg labelled Dy runs to (500,1400).
				PointF[] vertex = new PointF[3];
				vertex[0] = pt0;
				vertex[1] = new PointF(pt0.X + dx, pt0.Y);
				vertex[2] = new PointF(pt0.X, pt0.Y + dy);
				//断面
				PolygonObject polygon = new PolygonObject(vertex, string.Empty, Color.Black, 1, DashStyle.Solid, string.Empty);
				dp.Polygons.Add(polygon);
				//寸法線X
				dp.Dimensions.Font = new Font("ＭＳ ゴシック", 9);
				dp.Dimensions.Add(new DimensionObject(vertex[0], vertex[1], "Dx", DimLayoutEnum.Below, DimTextLocationEnum.Left, 50, 200, string.Empty));
				dp.Dimensions.Add(new DimensionObject(vertex[0], vertex[2], "Dy", DimLayoutEnum.Left, DimTextLocationEnum.Left, 50, 200, string.Empty));

				//立面図
				pt0 = new PointF(500 + dx + 400, 600);
				vertex = new PointF[4];
				vertex[0] = pt0;
				vertex[1] = new PointF(pt0.X + dx, pt0.Y);
				vertex[2] = new PointF(pt0.X + dx, pt0.Y + depth);
				vertex[3] = new PointF(pt0.X, pt0.Y + depth);
				polygon = new PolygonObject(vertex, string.Empty, Color.Black, 1, DashStyle.Solid, string.Empty);
				dp.Polygons.Add(polygon);
				//寸法線X
				dp.Dimensions.Add(new DimensionObject(vertex[1], new PointF(vertex[1].X, vertex[2].Y), "H", DimLayoutEnum.Right, DimTextLocationEnum.Left, 50, 200, string.Empty));

				//断面情報
				m_SizeTable.Clear();
				System.Data.DataRow row = m_SizeTable.NewRow();
				row["Item"] = "Dx";
				if (m_Footing != null) row["Value"] = m_Footing.Size.Dx;
				row["Order"] = "01";
				m_SizeTable.Rows.Add(row);
				row = m_SizeTable.NewRow();
				row["Item"] = "Dy";
				if (m_Footing != null) row["Value"] = m_Footing.Size.Dy;
				row["Order"] = "02";
				m_SizeTable.Rows.Add(row);
				row = m_SizeTable.NewRow();
				row["Item"] = "H";
				if (m_Footing != null) row["Value"] = m_Footing.Size.Depth;
				row["Order"] = "03";
				m_SizeTable.Rows.Add(row);
			}
			catch( Exception ex )
			{
				throw new System.ApplicationException(ex.Message + "(" + this.Name + ".DrawTriangle)");
			}
		}
		#endregion

		#region 正三角形の描画
		/// <summary>
		/// 正三角形の描画
		/// </summary>
		private void DrawEquiTriangle()
		{
			try
			{
				dp.ClearAll(false);
				float d = 1200;
				float c = 250;
				// The plan is a 60-degree triangle with each corner cut by c along the sides. Here
				// w = 1200 × sin 60° ≈ 1039 is the full height and w2 = 250 × sin 60° ≈ 217 is the
				// height of one cut.
				float theta = 60 / 180f * Rcd.PI;
				float w = d * (float)Math.Sin(theta);
				float w2 = c * (float)Math.Sin(theta);
				float depth = 500;
				PointF pt0 = new PointF(400, 600);
				PointF[] vertex = new PointF[6];
				// With pt0.X 400, d 1200 and c 250, the first edge runs from x 650 to 1350.
				// Vertices 3 and 4 sit at x 1125 and 875, at y ≈ 600 + 1039 − 217 = 1422.
				vertex[0] = new PointF(pt0.X + c, pt0.Y);
				vertex[1] = new PointF(pt0.X + d - c, pt0.Y);
				vertex[2] = new PointF(pt0.X + d - c / 2, pt0.Y + w2);
				vertex[3] = new PointF(pt0.X + d / 2 + c / 2, pt0.Y + w - w2);
				vertex[4] = new PointF(pt0.X + d / 2 - c / 2, pt0.Y + w - w2);
				vertex[5] = new PointF(pt0.X + c / 2, pt0.Y + w2);
				//断面
				PolygonObject polygon = new PolygonObject(vertex, string.Empty, Color.Black, 1, DashStyle.Solid, string.Empty);
				dp.Polygons.Add(polygon);
				//寸法線
				dp.Dimensions.Font = new Font("ＭＳ ゴシック", 9);
				// Edges alternate between sides labelled D and cut edges labelled C. Each cut edge
				// is 250 long in the sample, for example from (1350,600) to (1475,817).
				dp.Dimensions.Add(new DimensionObject(vertex[0], vertex[1], "D", DimLayoutEnum.Below, DimTextLocationEnum.Left, 50, 200, string.Empty));
				dp.Dimensions.Add(new DimensionObject(vertex[1], vertex[2], "C", DimLayoutEnum.Below, DimTextLocationEnum.Left, 50, 200, string.Empty));
				dp.Dimensions.Add(new DimensionObject(vertex[3], vertex[2], "D", DimLayoutEnum.Above, DimTextLocationEnum.Left, 50, 200, string.Empty));
				dp.Dimensions.Add(new DimensionObject(vertex[4], vertex[3], "C", DimLayoutEnum.Above, DimTextLocationEnum.Left, 50, 200, string.Empty));
				dp.Dimensions.Add(new DimensionObject(vertex[5], vertex[4], "D", DimLayoutEnum.Above, DimTextLocationEnum.Left, 50, 200, string.Empty));
				dp.Dimensions.Add(new DimensionObject(vertex[5], vertex[0], "C", DimLayoutEnum.Below, DimTextLocationEnum.Left, 50, 200, string.Empty));

				//立面図
				pt0 = new PointF(400 + d + 400, 600);
				vertex = new PointF[4];
				vertex[0] = pt0;
				// The elevation width is d − c = 950 in sample units. It starts at 400 + 1200 +
				// 400 = 2000 and ends at 2950.
				vertex[1] = new PointF(pt0.X + (d - c), pt0.Y);
				vertex[2] = new PointF(pt0.X + (d - c), pt0.Y + depth);
				vertex[3] = new PointF(pt0.X, pt0.Y + depth);
				polygon = new PolygonObject(vertex, string.Empty, Color.Black, 1, DashStyle.Solid, string.Empty);
				dp.Polygons.Add(polygon);
				//寸法線X
				dp.Dimensions.Add(new DimensionObject(vertex[1], new PointF(vertex[1].X, vertex[2].Y), "H", DimLayoutEnum.Right, DimTextLocationEnum.Left, 50, 200, string.Empty));

				//断面情報
				m_SizeTable.Clear();
				System.Data.DataRow row = m_SizeTable.NewRow();
				row["Item"] = "D";
				// D and C are filled from Dbase and Chamfer, the fields btnUpdate_Click writes for
				// this shape.
				if (m_Footing != null) row["Value"] = m_Footing.Size.Dbase;
				row["Order"] = "01";
				m_SizeTable.Rows.Add(row);
				row = m_SizeTable.NewRow();
				row["Item"] = "C";
				if (m_Footing != null) row["Value"] = m_Footing.Size.Chamfer;
				row["Order"] = "02";
				m_SizeTable.Rows.Add(row);
				row = m_SizeTable.NewRow();
				row["Item"] = "H";
				if (m_Footing != null) row["Value"] = m_Footing.Size.Depth;
				row["Order"] = "03";
				m_SizeTable.Rows.Add(row);
			}
			catch( Exception ex )
			{
				throw new System.ApplicationException(ex.Message + "(" + this.Name + ".DrawEquiTriangle)");
			}
		}
		#endregion

		#region 八角形の描画
		/// <summary>
		/// 八角形の描画
		/// </summary>
		private void DrawOctagon()
		{
			try
			{
				dp.ClearAll(false);
				float dx = 900;
				float dy = 700;
				float cx = 200;
				float cy = 200;
				float depth = 500;
				PointF pt0 = new PointF(600, 600);
				PointF[] vertex = new PointF[8];
				// The vertices run clockwise from the start of the top edge, and every corner uses
				// the same sample cut of 200 by 200.
				vertex[0] = new PointF(pt0.X + cx, pt0.Y);
				vertex[1] = new PointF(pt0.X + dx - cx, pt0.Y);
				vertex[2] = new PointF(pt0.X + dx, pt0.Y + cy);
				vertex[3] = new PointF(pt0.X + dx, pt0.Y + dy - cy);
				vertex[4] = new PointF(pt0.X + dx - cx, pt0.Y + dy);
				vertex[5] = new PointF(pt0.X + cx, pt0.Y + dy);
				vertex[6] = new PointF(pt0.X, pt0.Y + dy - cy);
				vertex[7] = new PointF(pt0.X, pt0.Y + cy);
				//断面
				PolygonObject polygon = new PolygonObject(vertex, string.Empty, Color.Black, 1, DashStyle.Solid, string.Empty);
				dp.Polygons.Add(polygon);
				//寸法線
				dp.Dimensions.Font = new Font("ＭＳ ゴシック", 9);
				// Dx spans from vertex 7's x (600) to vertex 2's x (1500), the full 900 width. It
				// is drawn at offset 400, outside the Cx1, (A), Cx2 chain at 200.
				dp.Dimensions.Add(new DimensionObject(new PointF(vertex[7].X, vertex[0].Y), new PointF(vertex[2].X, vertex[0].Y), "Dx", DimLayoutEnum.Below, DimTextLocationEnum.Left, 50, 400, string.Empty));
				dp.Dimensions.Add(new DimensionObject(new PointF(vertex[7].X, vertex[0].Y), new PointF(vertex[0].X, vertex[0].Y), "Cx1", DimLayoutEnum.Below, DimTextLocationEnum.Left, 50, 200, string.Empty));
				dp.Dimensions.Add(new DimensionObject(new PointF(vertex[0].X, vertex[0].Y), new PointF(vertex[1].X, vertex[0].Y), "(A)", DimLayoutEnum.Below, DimTextLocationEnum.Left, 50, 200, string.Empty));
				dp.Dimensions.Add(new DimensionObject(new PointF(vertex[1].X, vertex[0].Y), new PointF(vertex[2].X, vertex[0].Y), "Cx2", DimLayoutEnum.Below, DimTextLocationEnum.Left, 50, 200, string.Empty));
				// Cx4 and Cx3 measure the cuts on the opposite edge, at y 1300, with the Above
				// layout.
				dp.Dimensions.Add(new DimensionObject(new PointF(vertex[6].X, vertex[5].Y), new PointF(vertex[5].X, vertex[5].Y), "Cx4", DimLayoutEnum.Above, DimTextLocationEnum.Left, 50, 200, string.Empty));
				dp.Dimensions.Add(new DimensionObject(new PointF(vertex[4].X, vertex[4].Y), new PointF(vertex[3].X, vertex[4].Y), "Cx3", DimLayoutEnum.Above, DimTextLocationEnum.Left, 50, 200, string.Empty));
				// Dy spans y 600 to 1300, the full 700 height, outside the Cy1, (B), Cy4 chain on
				// the left edge.
				dp.Dimensions.Add(new DimensionObject(new PointF(vertex[7].X, vertex[0].Y), new PointF(vertex[7].X, vertex[5].Y), "Dy", DimLayoutEnum.Left, DimTextLocationEnum.Left, 50, 400, string.Empty));
				dp.Dimensions.Add(new DimensionObject(new PointF(vertex[7].X, vertex[0].Y), new PointF(vertex[7].X, vertex[7].Y), "Cy1", DimLayoutEnum.Left, DimTextLocationEnum.Left, 50, 200, string.Empty));
				dp.Dimensions.Add(new DimensionObject(new PointF(vertex[7].X, vertex[7].Y), new PointF(vertex[7].X, vertex[6].Y), "(B)", DimLayoutEnum.Left, DimTextLocationEnum.Left, 50, 200, string.Empty));
				dp.Dimensions.Add(new DimensionObject(new PointF(vertex[7].X, vertex[6].Y), new PointF(vertex[7].X, vertex[5].Y), "Cy4", DimLayoutEnum.Left, DimTextLocationEnum.Left, 50, 200, string.Empty));
				// Cy2 and Cy3 sit on the right edge at x 1500.
				dp.Dimensions.Add(new DimensionObject(new PointF(vertex[2].X, vertex[1].Y), new PointF(vertex[2].X, vertex[2].Y), "Cy2", DimLayoutEnum.Right, DimTextLocationEnum.Left, 50, 200, string.Empty));
				dp.Dimensions.Add(new DimensionObject(new PointF(vertex[3].X, vertex[3].Y), new PointF(vertex[3].X, vertex[4].Y), "Cy3", DimLayoutEnum.Right, DimTextLocationEnum.Left, 50, 200, string.Empty));

				//立面図
				pt0 = new PointF(600 + dx + 500, 600);
				vertex = new PointF[4];
				vertex[0] = pt0;
				vertex[1] = new PointF(pt0.X + dx, pt0.Y);
				vertex[2] = new PointF(pt0.X + dx, pt0.Y + depth);
				vertex[3] = new PointF(pt0.X, pt0.Y + depth);
				polygon = new PolygonObject(vertex, string.Empty, Color.Black, 1, DashStyle.Solid, string.Empty);
				dp.Polygons.Add(polygon);
				//寸法線X
				dp.Dimensions.Add(new DimensionObject(vertex[1], new PointF(vertex[1].X, vertex[2].Y), "H", DimLayoutEnum.Right, DimTextLocationEnum.Left, 50, 200, string.Empty));

				//断面情報
				m_SizeTable.Clear();
				System.Data.DataRow row = m_SizeTable.NewRow();
				row["Item"] = "Dx";
				if (m_Footing != null) row["Value"] = m_Footing.Size.Dx;
				row["Order"] = "01";
				m_SizeTable.Rows.Add(row);
				row = m_SizeTable.NewRow();
				row["Item"] = "Dy";
				if (m_Footing != null) row["Value"] = m_Footing.Size.Dy;
				row["Order"] = "02";
				m_SizeTable.Rows.Add(row);
				row = m_SizeTable.NewRow();
				row["Item"] = "Cx1";
				if (m_Footing != null) row["Value"] = m_Footing.Size.ChamferX1;
				row["Order"] = "03";
				m_SizeTable.Rows.Add(row);
				row = m_SizeTable.NewRow();
				row["Item"] = "Cy1";
				if (m_Footing != null) row["Value"] = m_Footing.Size.ChamferY1;
				row["Order"] = "04";
				m_SizeTable.Rows.Add(row);
				row = m_SizeTable.NewRow();
				row["Item"] = "Cx2";
				if (m_Footing != null) row["Value"] = m_Footing.Size.ChamferX2;
				row["Order"] = "05";
				m_SizeTable.Rows.Add(row);
				row = m_SizeTable.NewRow();
				row["Item"] = "Cy2";
				if (m_Footing != null) row["Value"] = m_Footing.Size.ChamferY2;
				row["Order"] = "06";
				m_SizeTable.Rows.Add(row);
				row = m_SizeTable.NewRow();
				row["Item"] = "Cx3";
				if (m_Footing != null) row["Value"] = m_Footing.Size.ChamferX3;
				row["Order"] = "07";
				m_SizeTable.Rows.Add(row);
				row = m_SizeTable.NewRow();
				row["Item"] = "Cy3";
				if (m_Footing != null) row["Value"] = m_Footing.Size.ChamferY3;
				row["Order"] = "08";
				m_SizeTable.Rows.Add(row);
				row = m_SizeTable.NewRow();
				row["Item"] = "Cx4";
				if (m_Footing != null) row["Value"] = m_Footing.Size.ChamferX4;
				row["Order"] = "09";
				m_SizeTable.Rows.Add(row);
				row = m_SizeTable.NewRow();
				row["Item"] = "Cy4";
				if (m_Footing != null) row["Value"] = m_Footing.Size.ChamferY4;
				row["Order"] = "10";
				m_SizeTable.Rows.Add(row);
				row = m_SizeTable.NewRow();
				row["Item"] = "H";
				if (m_Footing != null) row["Value"] = m_Footing.Size.Depth;
				row["Order"] = "11";
				m_SizeTable.Rows.Add(row);
			}
			catch (Exception ex)
			{
				throw new System.ApplicationException(ex.Message + "(" + this.Name + ".DrawOctagon)");
			}
		}
		#endregion
		#endregion

		#region Grid表示
		/// <summary>
		/// 断面寸法テーブルを表示する
		/// </summary>
		private void ShowSizeTable()
		{
			// Redraw is switched back on in finally, so a failure while binding does not leave the
			// grid frozen.
			try
			{
                // 画面のちらつきを止める
				fgSize.Redraw = false;


                //↓DataView（グリッド表示ﾃｰﾌﾞﾙ）
				string filter = "";
				// An empty filter keeps every current row, and sorting by Order gives the row
				// sequence set by the Draw methods.
				string sort = "Order";
				System.Data.DataView dataView = new DataView(m_SizeTable, 
					filter, sort, 
					System.Data.DataViewRowState.CurrentRows);
				// The grid is bound to a view sorted by Order. Clearing and refilling m_SizeTable
				// shows up in the grid without rebinding.
				fgSize.DataSource = dataView;
				fgSize.ShowCursor = false;
				// ShowErrors lets the grid show the column errors that Check sets with
				// DataRow.SetColumnError.
				fgSize.ShowErrors = true;
				fgSize.HighLight = C1.Win.C1FlexGrid.HighLightEnum.Always;
				// Rows cannot be added or deleted from the grid, so the Draw method alone decides
				// which items exist.
				fgSize.AllowAddNew = false;
				fgSize.AllowEditing = true;
				fgSize.AllowDelete = false;
				// Sorting is disabled, so clicking a header cannot reorder rows away from Order.
				fgSize.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
				// Grid column 0 is the fixed row-header column, so data columns start at 1. Item,
				// Value and Order are grid columns 1, 2 and 3.
				fgSize.Cols.Frozen = 1;
				//Column幅調整
				fgSize[0, 1] = "項目";
				fgSize[0, 2] = "値";
				fgSize[0, 3] = "表示順";
				for( int i = 1; i < fgSize.Cols.Count; i++ )
				{
					fgSize.Cols[i].TextAlignFixed = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
					fgSize.Cols[i].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
				}
                // Column 0 is hidden by zero width and Order (column 3) by Visible, leaving the
                // item and value columns.
                fgSize.Cols[0].Width = 0;
                fgSize.Cols[1].Width = 60;  
                fgSize.Cols[2].Width = 60;
                fgSize.Cols[3].Visible = false;
                fgSize.Rows.MinSize = 18;
			}
			catch( System.Exception ex )
			{
				throw new System.ApplicationException(ex.Message + "(" + this.Name + ".ShowSizeTable)");
			}
			finally
			{
				fgSize.Redraw = true;
			}
		}

		/// <summary>
		/// 断面配筋テーブルを表示する
		/// </summary>
		private void ShowBarTable()
		{
			try
			{
                // 画面のちらつきを止める
				fgBar.Redraw = false;


                    //↓DataView（グリッド表示ﾃｰﾌﾞﾙ）
				string filter = "";
				string sort = "Order";
				System.Data.DataView dataView = new DataView(m_BarTable, 
					filter, sort, 
					System.Data.DataViewRowState.CurrentRows);
				// Bound the same way as the size grid, so the Order-sorted view shows positions 1
				// to 5 in sequence.
				fgBar.DataSource = dataView;
				fgBar.ShowCursor = false;
				fgBar.ShowErrors = true;
				fgBar.HighLight = C1.Win.C1FlexGrid.HighLightEnum.Always;
				fgBar.AllowAddNew = false;
				fgBar.AllowEditing = true;
				fgBar.AllowDelete = false;
				fgBar.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
				  //Column幅調整
				fgBar[0, 1] = "部位";
				fgBar[0, 2] = "形状";
				fgBar[0, 3] = "径";
				fgBar[0, 4] = "鋼種";
				fgBar[0, 5] = "本数";
				fgBar[0, 6] = "高さ";
				fgBar[0, 7] = "曲げ";
				fgBar[0, 8] = "ﾋﾟｯﾁ";
				fgBar[0, 9] = "表示順";
				for (int i = 1; i < fgBar.Cols.Count; i++)
				{
					fgBar.Cols[i].TextAlignFixed = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
					fgBar.Cols[i].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
				}
				// Only the position column is left aligned; every other column stays centred.
				fgBar.Cols[1].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
				// These lists also drive validation: Check accepts only shapes, diameters and
				// grades found in these combo lists.
				fgBar.Cols[2].ComboList = "無し|直線|コ形|Ｃ形";
				fgBar.Cols[3].ComboList = "D10|D13|D16|D19|D22|D25|D29|D32|D35|D38|D41|D51";
				fgBar.Cols[4].ComboList = "SD295|SD345|SD390|SD490|SD295A|SD295B";
                fgBar.Cols[0].Width = 0;
				fgBar.Cols[1].Width = 100; 
				fgBar.Cols[2].Width = 60;
				fgBar.Cols[3].Width = 60;
				fgBar.Cols[4].Width = 60;
				fgBar.Cols[5].Width = 60;
				fgBar.Cols[6].Width = 60;
				fgBar.Cols[7].Width = 60;
				// Pitch and Order stay hidden. Pitch is still saved, and it is shown on load for a
				// "連続" footing.
				fgBar.Cols[8].Visible = false;
				fgBar.Cols[9].Visible = false;
				fgBar.Rows.MinSize = 19;
			}
			catch( System.Exception ex )
			{
				throw new System.ApplicationException(ex.Message + "(" + this.Name + ".ShowBarTable)");
			}
			finally
			{
				// Turned back on even when binding fails.
				fgBar.Redraw = true;
			}
		}
		#endregion

		#region 入力チェック
		/// <summary>
		/// 入力チェック
		/// </summary>
		/// <returns></returns>
		private bool Check()
		{
			// Every failure is marked before returning, so the user sees all the bad fields at
			// once rather than only the first.
			bool flag = true;
			//初期化
			Rcd.ClearErrIcon(err, this);
			// Clears the marks left by the previous attempt, so fields that are now correct lose
			// their errors.
			Rcd.ClearGridErr(m_SizeTable);
			Rcd.ClearGridErr(m_BarTable);
			//符号
			if( txtCode.Text == string.Empty )
			{
				flag = false;
				err.SetError(txtCode, "入力して下さい。");
			}
			//形状
			if( cboShape.SelectedIndex == -1 )
			{
				flag = false;
				err.SetError(cboShape, "選択して下さい。");
			}
			//断面かぶり(上)
			if( Information.IsNumeric(txtKt.Text) )
			{
				// The negative and non-numeric cases share one message, so "-5" and "abc" are
				// marked alike.
				float kt = Convert.ToSingle(txtKt.Text);
				if( kt < 0 )
				{
					flag = false;
					err.SetError(txtKt, "0以上の数値を入力して下さい。");
				}
			}
			else
			{
				flag = false;
				err.SetError(txtKt, "0以上の数値を入力して下さい。");
			}
			//断面かぶり(下)
			if( Information.IsNumeric(txtKb.Text) )
			{
				float kb = Convert.ToSingle(txtKb.Text);
				if( kb < 0 )
				{
					flag = false;
					err.SetError(txtKb, "0以上の数値を入力して下さい。");
				}
			}
			else
			{
				flag = false;
				err.SetError(txtKb, "0以上の数値を入力して下さい。");
			}
			//断面かぶり(側面)
			if( Information.IsNumeric(txtKs.Text) )
			{
				float ks = Convert.ToSingle(txtKs.Text);
				if( ks < 0 )
				{
					flag = false;
					err.SetError(txtKs, "0以上の数値を入力して下さい。");
				}
			}
			else
			{
				flag = false;
				err.SetError(txtKs, "0以上の数値を入力して下さい。");
			}
			//FC
			if( cboFc.Text != string.Empty )
			{
				// Fc must be "FC" followed by a number, for example "FC24". "FC" alone and "24"
				// alone are rejected, while an empty Fc is accepted.
				if( cboFc.Text.Length > 2 )
				{
					// Example: "FC24" passes and "FCx" fails. Decimal or signed numbers after FC,
					// such as "FC2.5", also pass IsNumeric.
					if( cboFc.Text.Substring(0,2) == "FC" && Information.IsNumeric(cboFc.Text.Substring(2)) )
					{
						;
					}
					else
					{
						flag = false;
						err.SetError(cboFc, "「FCxx」という形式で入力して下さい。");
					}
				}
				else
				{
					flag = false;
					err.SetError(cboFc, "「FCxx」という形式で入力して下さい。");
				}
			}

			//寸法情報
			for( int i = 0; i < m_SizeTable.Rows.Count; i++ )
			{
				System.Data.DataRow row = m_SizeTable.Rows[i];
				// Rows without an item name are skipped; every row the Draw methods add has one.
				if( row["Item"].ToString() != string.Empty )
				{
					if( Information.IsNumeric(row["Value"]) )
					{
						// Example: a Value of "0" or "-100" is marked, and "1500" passes.
						float v = Convert.ToSingle(row["Value"]);
						// Dimensions must be strictly positive, and a blank value counts as not
						// numeric. Covers only need to be zero or more.
						if( v <= 0 )
						{
							flag = false;
							row.SetColumnError("Value", "0より大きい数値を入力して下さい。");
						}
					}
					else
					{
						flag = false;
						row.SetColumnError("Value", "0より大きい数値を入力して下さい。");
					}
				}
			}

			//配筋情報
			for( int i = 0; i < m_BarTable.Rows.Count; i++ )
			{
				System.Data.DataRow row = m_BarTable.Rows[i];
				// A row with no position label is skipped. Column names are matched without regard
				// to case when there is no exact match, so "pos" finds Pos.
				if( row["pos"].ToString() != string.Empty )
				{
					string shape = row["Shape"].ToString();
					string bar = row["Bar"].ToString();
					string str = row["Strength"].ToString();
					// All values are read as text, so the int default 0 becomes "0" and passes the
					// numeric checks.
					string n = row["N"].ToString();
					string height = row["Height"].ToString();
					string len = row["HookLength"].ToString();
					string pitch = row["Pitch"].ToString();
					//形状
					if( fgBar.ComboListContains(fgBar.Cols[2], shape) )
					{
						// Diameter, grade and count are checked only for rows that have a bar
						// shape. Height and hook length are optional, but any numeric value
						// entered must not be negative.
						if( shape != "無し" && shape != string.Empty )
						{
							//径
							if( fgBar.ComboListContains(fgBar.Cols[3], bar) == false )
							{
								flag = false;
								row.SetColumnError("Bar", "ﾘｽﾄから選択して下さい。");
							}
							//鋼種
							if( fgBar.ComboListContains(fgBar.Cols[4], str) == false )
							{
								flag = false;
								row.SetColumnError("Strength", "ﾘｽﾄから選択して下さい。");
							}
							//本数
							if( Information.IsNumeric(n) )
							{
								// A count of 0 is accepted even for a row with a bar shape.
								// SetBarData then stores N as 0, and LoadSection shows a side row
								// with N 0 as 無し.
								int val = Convert.ToInt32(n);
								if( val < 0 )
								{
									flag = false;
									row.SetColumnError("N", "0以上の数値を入力して下さい。");
								}
							}
							else
							{
								flag = false;
								row.SetColumnError("N", "0以上の数値を入力して下さい。");
							}
							//高さ
							if( Information.IsNumeric(height) )
							{
								float val = Convert.ToSingle(height);
								if( val < 0 )
								{
									flag = false;
									row.SetColumnError("Height", "0以上の数値を入力して下さい。");
								}
							}
							//曲げ
							if( Information.IsNumeric(len) )
							{
								float val = Convert.ToSingle(len);
								if( val < 0 )
								{
									flag = false;
									row.SetColumnError("HookLength", "0以上の数値を入力して下さい。");
								}
							}
						}
					}
					else
					{
						// A shape outside the combo list is marked here, and that row's other
						// cells are not checked.
						flag = false;
						row.SetColumnError("Shape", "ﾘｽﾄから選択して下さい。");
					}
				}
			}

			// True only when no field above was marked.
			return flag;
		}
		#endregion
	}
}
