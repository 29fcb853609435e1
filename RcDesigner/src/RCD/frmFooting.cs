/*
 * Edits one footing polygon from the drawing panel through a WinForms dialog that works on a copy
 * until the user applies it. The Object setter keeps the panel's polygon as the source, clones it,
 * and fills the controls from its Info entries. The Object getter writes the control values back
 * into the copy and rebuilds its outline from the footing section's vertices, offset to the stored
 * centre and rotated. Update validates with Check, copies the rebuilt copy onto the source and
 * redraws the panel. A section-editor form opened from the "…" menu is kept in step with the
 * chosen code and section id.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using SYRALIO;

namespace RCD
{
	/// <summary>
	/// frmFooting の概要の説明です。
	/// </summary>
	public class frmFooting : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ContextMenuStrip ctm;
		private System.Windows.Forms.ToolStripMenuItem ctmEdit;
		/// <summary>
		/// Holds the per-control messages that Check sets.
		/// </summary>
		private System.Windows.Forms.ErrorProvider err;
		private System.Windows.Forms.StatusStrip sts;
		/// <summary>
		/// Status-bar label that shows hover help for the input controls.
		/// </summary>
		private System.Windows.Forms.ToolStripStatusLabel sl;
		private System.Windows.Forms.TextBox txtRotate;
		private System.Windows.Forms.Label lblRotate;
		private System.Windows.Forms.TextBox txtLocation;
		private System.Windows.Forms.Label lblLocation;
		private System.Windows.Forms.Button btnCode;
		private System.Windows.Forms.Button btnUpdate;
		/// <summary>
		/// Read-only box that shows the polygon's Id and, when present, its IdSection.
		/// </summary>
		private System.Windows.Forms.TextBox txtStb;
		private System.Windows.Forms.Label lblStb;
		private System.Windows.Forms.Label lblOffset;
		private System.Windows.Forms.TextBox txtY;
		private System.Windows.Forms.TextBox txtX;
		private System.Windows.Forms.TextBox txtLevel;
		private System.Windows.Forms.Label lblLevelPlus;
		private System.Windows.Forms.ComboBox cboLevel;
		private System.Windows.Forms.Label lblLevel;
		private System.Windows.Forms.ComboBox cboCode;
		private System.Windows.Forms.Label lblCode;

		private Rcd m_Rcd = null;
		private DrawingPanel m_Dp = null;
		private frmDesigner m_FormDesigner = null;
		private frmSecFooting m_FormSecFooting = null;

		/// <summary>
		/// -1 leaves the index out of the window title.
		/// </summary>
		private int    m_Index     = -1;
		/// <summary>
		/// Working copy that the getter fills from the controls.
		/// </summary>
		private PolygonObject m_Object    = null;
		/// <summary>
		/// The panel's own polygon, overwritten only by Update.
		/// </summary>
		private PolygonObject m_Source    = null;
		/// <summary>
		/// Origin that section vertices are offset from.
		/// </summary>
		private PointF m_Center    = PointF.Empty;
		/// <summary>
		/// Section id given to the section editor; 0 when the polygon has none.
		/// </summary>
		private int    m_IdSection = 0;
		private string m_Floor     = string.Empty;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// InitializeComponent must run before SetComboList so the combos exist, and m_Rcd is
		/// assigned before it because SetComboList reads it.
		/// </summary>
		public frmFooting(Rcd rcd, DrawingPanel dp, frmDesigner frm)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			InitializeComponent();
			m_Rcd	= rcd;
			m_Dp	= dp;
			m_FormDesigner	= frm;
			
			SetComboList();
		}

		/// <summary>
		/// Read only in Load, so it must be set before the form is shown.
		/// </summary>
		public int Index
		{
			set{ m_Index = value; }
		}
		
		public bool HideUpdateButton
		{
			set{ btnUpdate.Visible = !value; }
		}

		public float Mx
		{
			get
			{
				// Non-numeric text yields 0 instead of throwing.
				if ( Information.IsNumeric( txtX.Text ) )	return Convert.ToSingle( txtX.Text );
				else										return 0;
			}
			set{ txtX.Text = value.ToString(); }
		}

		public float My
		{
			get
			{
				if ( Information.IsNumeric( txtY.Text ) )	return Convert.ToSingle( txtY.Text );
				else										return 0;
			}
			set{ txtY.Text = value.ToString(); }
		}

		public PointF Center
		{
			set{ m_Center = value; }
		}

		/// <summary>
		/// マウスで指示された配置を設定します。
		/// </summary>
		public PolygonObject Polygon
		{
			set{ m_Object = value; }
		}

		/// <summary>
		/// ﾌｫｰﾑで指定した情報で図形を返します。
		/// </summary>
		public PolygonObject Object
		{
			get
			{
				// Level is stored as "floor|offset": floor "1" with offset "-500" becomes
				// "1|-500", which the setter splits back apart.
				m_Object.Info.Set( "Code" , cboCode.Text );
				m_Object.Info.Set( "Level", cboLevel.Text + "|" + txtLevel.Text );
				m_Object.Info.Set( "BottomLevel" , m_Rcd.GetLevel( cboLevel.Text , txtLevel.Text ) );
				m_Object.Info.Set( "Rotate" , txtRotate.Text );
				// Info is filled first, so the object passed here carries the form's current
				// values; when no section is returned, the points stay as they are.
				SecFooting oSecFooting = m_Rcd.GetSecFooting( m_Object );
				if ( oSecFooting != null )
				{
					PointF[] points = oSecFooting.Vertices;
					for ( int i = 0 ; i < points.Length ; i ++ )
					{
						// Section vertices are relative to the centre: vertex (-500,-500) with
						// centre (1000,2000) becomes (500,1500).
						points[ i ] = new PointF( m_Center.X + points[ i ].X , m_Center.Y + points[ i ].Y );
					}
					// Throws on non-numeric text, which is why Update runs Check before reading
					// this getter; an angle of 0 skips the rotation.
					float deg = Convert.ToSingle( txtRotate.Text );
					if ( deg != 0 )	points  = DrawingPanel.GetRotatedPoint( points , m_Center , deg );
						
					m_Object.Points = points;
					m_Object.SetSide();
				}
				return m_Object;
			}
			set
			{
				// Edits go to the clone so the panel's polygon stays unchanged until Update; the
				// Id is copied explicitly so both carry the same Id.
				m_Source = value;
				m_Object = value.Clone();
				m_Object.Id = value.Id;
				// The section outline is placed about the footing's centroid, which rotation keeps.
				m_Center = value.GravityCenter;
				// A missing IdSection resets the field to 0, so nothing carries over from a
				// previously loaded polygon.
				if ( m_Object.Info.ContainsKey( "IdSection" ) ) m_IdSection = Convert.ToInt32( m_Object.Info[ "IdSection" ] );
				else m_IdSection = 0;
				if ( m_Object.Info.ContainsKey( "Floor" ) )		m_Floor		= m_Object.Info[ "Floor" ].ToString();
				else m_Floor = string.Empty;

				if ( m_Floor != string.Empty ) txtLocation.Text	= m_Floor + "階 " + m_Object.GravityCenterString;
				else txtLocation.Text = m_Object.GravityCenterString;

				// A control is written only when its key exists; otherwise it keeps its previous
				// text.
				if ( m_Object.Info.ContainsKey( "Code" ) )	cboCode.Text	= m_Object.Info[ "Code" ].ToString();
				if ( m_Object.Info.ContainsKey( "Level" ) )
				{
					string[] items = m_Object.Info[ "Level" ].ToString().Split( '|' );
					// A value without exactly one '|' is ignored and leaves both level controls
					// unchanged.
					if ( items.Length == 2 )
					{
						cboLevel.Text = items[ 0 ];
						txtLevel.Text = items[ 1 ];
					}
				}
				if ( m_Object.Info.ContainsKey( "Rotate" ) )	txtRotate.Text	= m_Object.Info[ "Rotate" ].ToString();

				StringBuilder sb = new StringBuilder();
				sb.Append( "Id=" + m_Object.Id.ToString() );
				if ( m_Object.Info.ContainsKey( "IdSection" ) )
				{
					sb.Append( "  IdSection=" + m_Object.Info[ "IdSection" ].ToString() + "\r\n" );
				}

				txtStb.Text	= sb.ToString();

				// An open section editor is re-pointed at the newly loaded footing.
				if ( m_FormSecFooting != null && !m_FormSecFooting.IsDisposed )
				{
					m_FormSecFooting.Id   = m_IdSection;
					m_FormSecFooting.Code = cboCode.Text;
				}
			}
		}
		#region フォームイベント
		/// <summary>
		/// フォーム ロード時
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベント引数</param>
		private void frmFooting_Load(object sender, System.EventArgs e)
		{
			try
			{
				Cursor = Cursors.WaitCursor;

				if ( m_Index != -1 )	this.Text = System.Windows.Forms.Application.ProductName + "：基礎(index=" + m_Index.ToString() + ")";
				else					this.Text = System.Windows.Forms.Application.ProductName + "：基礎";

				// No polygon has been set, so the level offset and angle default to 0.
				if ( m_Object == null )
				{
					txtLevel.Text = "0";
					txtRotate.Text = "0";
				}
			}
			catch( Exception ex )
			{
				MessageBox.Show( ex.Message , Application.ProductName ,
								 MessageBoxButtons.OK , MessageBoxIcon.Warning );
			}
			finally
			{
				// Runs in finally so handlers attach even after an error; attaching here, after
				// any earlier Object assignment, means that assignment's code change does not
				// reach cboCode_Changed.
				AddHandler();
				Cursor = Cursors.Default;
			}	
		}

		/// <summary>
		/// フォームクローズ時のイベント
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベント引数</param>
		private void frmFooting_FormClosed( object sender , System.Windows.Forms.FormClosedEventArgs e )
		{
			// Clears the designer's selection of the footing this dialog edited.
			m_FormDesigner.ClearSelectedObjects();
		}
		#endregion
		#region Controlイベント
		/// <summary>
		/// ﾏｳｽｶｰｿﾙｴﾝﾄﾘｰ時ｽﾃｰﾀｽﾊﾞｰに文字を表示
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Control_MouseEnter( object sender , System.EventArgs e )
		{
			Control con = ( Control ) sender;
			// Dispatches on the control's Name; controls not listed here leave the status text
			// unchanged.
			switch ( con.Name )
			{
				case "cboCode"	:	sl.Text = "符号を選択します。";		break;					
				case "btnCode"	:	sl.Text = "断面編集を行います。";		break;
				case "cboLevel"	:	sl.Text = "基礎下端の階を選択します。";	break;
				case "txtLevel"	:	sl.Text = "基礎下端の階とのﾚﾍﾞﾙ差(mm)を入力します。";	break;
				case "txtRotate":	sl.Text = "回転角度(deg)を入力します。";	break;
				case "btnUpdate":	sl.Text = "ﾃﾞｰﾀを更新します。";		break;
			}		
		}

		/// <summary>
		/// ﾏｳｽｶｰｿﾙﾘｰﾌﾞ時ｽﾃｰﾀｽﾊﾞｰの文字を非表示
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Control_MouseLeave( object sender , System.EventArgs e )
		{
			sl.Text = string.Empty;
		}

		/// <summary>
		/// 符号変更時処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cboCode_Changed(object sender, System.EventArgs e)
		{
			try
			{
				// Does nothing until the section editor has been created, or while the code text
				// is empty.
				if ( m_FormSecFooting != null && cboCode.Text != string.Empty )
				{
					m_FormSecFooting.Code = cboCode.Text;
				}
			}
			catch( Exception ex )
			{
				MessageBox.Show( ex.Message , Application.ProductName ,
								 MessageBoxButtons.OK , MessageBoxIcon.Warning );
			}
		}
		#endregion

		#region btnCodeイベント
		/// <summary>
		/// 「…」ｸﾘｯｸ時にｺﾝﾃｷｽﾄﾒﾆｭｰを表示
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnCode_Click(object sender, System.EventArgs e)
		{
			ctm.Show( btnCode , new Point( 0 , 0 ) );
		}
		#endregion

		#region ctmイベント
		/// <summary>
		/// 「編集」ｸﾘｯｸ時イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ctmEdit_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Closes the section editor when the argument is null or differs from it; passing
				// the editor itself leaves it open.
				CloseForms( m_FormSecFooting );

				// Reuses a live section editor; a new one is created only when none exists or the
				// previous one was closed and disposed.
				if ( m_FormSecFooting == null || m_FormSecFooting.IsDisposed )
				{
					m_FormSecFooting = new frmSecFooting( m_Rcd , m_Dp );
					m_FormSecFooting.Owner = this;	//	常に前面に表示
					// The x value aligns the editor's right edge with the designer's Right; the y
					// value is the designer's Top plus this form's Bottom; both go through the
					// designer's PointToScreen.
					m_FormSecFooting.Location = m_FormDesigner.PointToScreen( new Point( m_FormDesigner.Right - m_FormSecFooting.Width , m_FormDesigner.Top + Bottom ) );
					m_FormSecFooting.Show();
				}

				// Pushed on every click so a reused editor shows the current section and code.
				m_FormSecFooting.Id = m_IdSection;
				m_FormSecFooting.Code = cboCode.Text;
			}
			catch( Exception ex )
			{
				MessageBox.Show( ex.Message , Application.ProductName ,
								 MessageBoxButtons.OK , MessageBoxIcon.Warning );
			}
		}
		#endregion
		#region btnUpdateイベント
		/// <summary>
		/// 更新ボタンのClickイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnUpdate_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Validation comes first because the Object getter converts the angle text and
				// would throw on bad input.
				if ( !Check() )
				{
					MessageBox.Show( "入力に不備があります。" , Application.ProductName , MessageBoxButtons.OK , MessageBoxIcon.Warning );
					return;
				}

				// Reading Object writes the form values into the copy and rebuilds its outline.
				PolygonObject poly = Object;
				// Properties are copied onto the existing source rather than replacing it, so the
				// panel keeps the same object.
				m_Source.Name			= poly.Name;
				m_Source.Tag			= poly.Tag;
				m_Source.Color			= poly.Color;
				m_Source.Width			= poly.Width;
				m_Source.IsFill			= poly.IsFill;
				m_Source.FillColor		= poly.FillColor;
				m_Source.ShowCrossLine	= poly.ShowCrossLine;
				m_Source.CrossColor		= poly.CrossColor;
				m_Source.CrossStyle		= poly.CrossStyle;
				m_Source.CrossWidth		= poly.CrossWidth;
				m_Source.Points			= poly.Points;
				// Recomputed after the points change, as in the getter.
				m_Source.SetSide();

				m_Source.Info.Clear();
				// Takes a clone of the copy's Info, so later edits of the copy do not reach the
				// source's Info.
				m_Source.Info			= poly.Info.Clone();
				m_Rcd.SlabChanged		= true;		//	概算算出が必要
				// Redraws the panel so the updated outline is shown.
				m_Dp.Refresh();
			}
			catch( Exception ex )
			{
				MessageBox.Show( ex.Message , Application.ProductName ,
								 MessageBoxButtons.OK , MessageBoxIcon.Warning );
			}
		}
		#endregion
		#region メソッド
		/// <summary>
		/// イベントハンドラ登録
		/// </summary>
		private void AddHandler()
		{
			cboCode.MouseEnter	+= new System.EventHandler( Control_MouseEnter );
			btnCode.MouseEnter	+= new System.EventHandler( Control_MouseEnter );
			cboLevel.MouseEnter	+= new System.EventHandler( Control_MouseEnter );
			txtLevel.MouseEnter	+= new System.EventHandler( Control_MouseEnter );
			txtRotate.MouseEnter+= new System.EventHandler( Control_MouseEnter );
			btnUpdate.MouseEnter+= new System.EventHandler( Control_MouseEnter );

			cboCode.MouseLeave	+= new System.EventHandler( Control_MouseLeave );
			btnCode.MouseLeave	+= new System.EventHandler( Control_MouseLeave );
			cboLevel.MouseLeave	+= new System.EventHandler( Control_MouseLeave );
			txtLevel.MouseLeave	+= new System.EventHandler( Control_MouseLeave );
			txtRotate.MouseLeave+= new System.EventHandler( Control_MouseLeave );
			btnUpdate.MouseLeave+= new System.EventHandler( Control_MouseLeave );

			// Both events are hooked so that picking an item and typing text both reach the
			// section editor; a list pick can raise both.
			cboCode.SelectedIndexChanged += new System.EventHandler( cboCode_Changed );
			cboCode.TextChanged += new System.EventHandler( cboCode_Changed );

			btnCode.Click += new System.EventHandler(this.btnCode_Click);
			ctmEdit.Click += new System.EventHandler(this.ctmEdit_Click);
			btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
		}

		/// <summary>
		/// 符号のｺﾝﾎﾞに符号ﾘｽﾄ、基礎階ｺﾝﾎﾞに階ﾘｽﾄを設定
		/// </summary>
		private void SetComboList()
		{
			cboCode.Items.Clear();
			cboCode.Items.AddRange( m_Rcd.GetSecFootingCodeList().ToArray() );

			cboLevel.Items.Clear();
			// Floors are listed in descending order.
			cboLevel.Items.AddRange( m_Rcd.GetFloorList( SortOrder.Descending ).ToArray() );
		}

		/// <summary>
		/// 断面編集ﾌｫｰﾑや部材選択ﾌｫｰﾑをｸﾛｰｽﾞする
		/// </summary>
		private void CloseForms( Form frm )
		{
			// With a null argument, closes any existing editor; with a form, closes the editor
			// only when the two differ.
			if ( ( frm == null && m_FormSecFooting != null ) || ( m_FormSecFooting != null && !frm.Equals( m_FormSecFooting ) ) )
				m_FormSecFooting.Close();	//	断面編集のForm
		}

		/// <summary>
		/// 入力値をﾁｪｯｸし、正しくなければｴﾗｰﾌﾟﾛﾊﾞｲﾀﾞにｴﾗｰを設定しfalseを返します。
		/// </summary>
		/// <returns></returns>
		public bool Check()
		{
			// Every check runs even after a failure, so each invalid field gets its own error
			// mark.
			bool flg = true;

			// The code and floor must each be a selected list item.
			if ( cboCode.SelectedIndex == -1 )
			{
				flg = false;
				err.SetError( cboCode , "選択してください。" );
			}
			if ( cboLevel.SelectedIndex == -1 )
			{
				flg = false;
				err.SetError( cboLevel , "選択してください。" );
			}
			if ( !Information.IsNumeric( txtLevel.Text ) )
			{
				flg = false;
				err.SetError( txtLevel , "数値を入力してください。" );
			}
			if ( Information.IsNumeric( txtRotate.Text ) )
			{
				float deg =	Convert.ToSingle( txtRotate.Text);
				// Accepts 0 ≤ angle < 360: 359.5 passes, while 360 and -1 fail.
				if ( deg < 0 || deg >= 360 )
				{
					flg = false;
					err.SetError( txtRotate , "0～359の範囲で数値を入力してください。" );
				}
			}
			else
			{
				flg = false;
				err.SetError( txtRotate , "0～359の範囲で数値を入力してください。" );;
			}

			return flg;
		}
		#endregion
		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer components (context menu and error provider) along with the
			// form.
			if( disposing ){ if(components != null) { components.Dispose(); } }
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFooting));
			this.ctm = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.ctmEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.err = new System.Windows.Forms.ErrorProvider(this.components);
			this.sts = new System.Windows.Forms.StatusStrip();
			this.sl = new System.Windows.Forms.ToolStripStatusLabel();
			this.txtLocation = new System.Windows.Forms.TextBox();
			this.lblLocation = new System.Windows.Forms.Label();
			this.btnCode = new System.Windows.Forms.Button();
			this.btnUpdate = new System.Windows.Forms.Button();
			this.txtStb = new System.Windows.Forms.TextBox();
			this.lblStb = new System.Windows.Forms.Label();
			this.lblOffset = new System.Windows.Forms.Label();
			this.txtY = new System.Windows.Forms.TextBox();
			this.txtX = new System.Windows.Forms.TextBox();
			this.txtLevel = new System.Windows.Forms.TextBox();
			this.lblLevelPlus = new System.Windows.Forms.Label();
			this.cboLevel = new System.Windows.Forms.ComboBox();
			this.lblLevel = new System.Windows.Forms.Label();
			this.cboCode = new System.Windows.Forms.ComboBox();
			this.lblCode = new System.Windows.Forms.Label();
			this.lblRotate = new System.Windows.Forms.Label();
			this.txtRotate = new System.Windows.Forms.TextBox();
			this.ctm.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.err)).BeginInit();
			this.sts.SuspendLayout();
			this.SuspendLayout();
			// 
			// ctm
			// 
			this.ctm.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctmEdit});
			this.ctm.Name = "ctm";
			this.ctm.Size = new System.Drawing.Size(99, 26);
			// 
			// ctmEdit
			// 
			this.ctmEdit.Name = "ctmEdit";
			this.ctmEdit.Size = new System.Drawing.Size(98, 22);
			this.ctmEdit.Text = "編集";
			// 
			// err
			// 
			this.err.ContainerControl = this;
			// 
			// sts
			// 
			this.sts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sl});
			this.sts.Location = new System.Drawing.Point(0, 176);
			this.sts.Name = "sts";
			this.sts.Size = new System.Drawing.Size(407, 22);
			this.sts.SizingGrip = false;
			this.sts.TabIndex = 12;
			this.sts.Text = "statusStrip1";
			// 
			// sl
			// 
			this.sl.Name = "sl";
			this.sl.Size = new System.Drawing.Size(0, 17);
			// 
			// txtLocation
			// 
			this.txtLocation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtLocation.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtLocation.Location = new System.Drawing.Point(70, 10);
			this.txtLocation.Name = "txtLocation";
			this.txtLocation.ReadOnly = true;
			this.txtLocation.Size = new System.Drawing.Size(315, 19);
			this.txtLocation.TabIndex = 124;
			// 
			// lblLocation
			// 
			this.lblLocation.Location = new System.Drawing.Point(10, 10);
			this.lblLocation.Name = "lblLocation";
			this.lblLocation.Size = new System.Drawing.Size(60, 20);
			this.lblLocation.TabIndex = 123;
			this.lblLocation.Text = "配置:";
			this.lblLocation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnCode
			// 
			this.btnCode.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnCode.Location = new System.Drawing.Point(130, 33);
			this.btnCode.Name = "btnCode";
			this.btnCode.Size = new System.Drawing.Size(25, 24);
			this.btnCode.TabIndex = 122;
			this.btnCode.Text = "…";
			// 
			// btnUpdate
			// 
			this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnUpdate.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnUpdate.Location = new System.Drawing.Point(328, 142);
			this.btnUpdate.Name = "btnUpdate";
			this.btnUpdate.Size = new System.Drawing.Size(70, 25);
			this.btnUpdate.TabIndex = 121;
			this.btnUpdate.Text = "更新";
			// 
			// txtStb
			// 
			this.txtStb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtStb.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtStb.Location = new System.Drawing.Point(200, 50);
			this.txtStb.Multiline = true;
			this.txtStb.Name = "txtStb";
			this.txtStb.ReadOnly = true;
			this.txtStb.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtStb.Size = new System.Drawing.Size(200, 80);
			this.txtStb.TabIndex = 120;
			// 
			// lblStb
			// 
			this.lblStb.Location = new System.Drawing.Point(195, 30);
			this.lblStb.Name = "lblStb";
			this.lblStb.Size = new System.Drawing.Size(35, 20);
			this.lblStb.TabIndex = 119;
			this.lblStb.Text = "STB:";
			this.lblStb.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblOffset
			// 
			this.lblOffset.BackColor = System.Drawing.Color.Transparent;
			this.lblOffset.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblOffset.Location = new System.Drawing.Point(10, 135);
			this.lblOffset.Name = "lblOffset";
			this.lblOffset.Size = new System.Drawing.Size(80, 20);
			this.lblOffset.TabIndex = 118;
			this.lblOffset.Text = "ｵﾌｾｯﾄ(x, y):";
			this.lblOffset.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtY
			// 
			this.txtY.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtY.Location = new System.Drawing.Point(135, 135);
			this.txtY.Name = "txtY";
			this.txtY.Size = new System.Drawing.Size(40, 19);
			this.txtY.TabIndex = 117;
			this.txtY.Text = "0";
			this.txtY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtX
			// 
			this.txtX.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtX.Location = new System.Drawing.Point(90, 135);
			this.txtX.Name = "txtX";
			this.txtX.Size = new System.Drawing.Size(40, 19);
			this.txtX.TabIndex = 116;
			this.txtX.Text = "0";
			this.txtX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtLevel
			// 
			this.txtLevel.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtLevel.Location = new System.Drawing.Point(155, 60);
			this.txtLevel.Name = "txtLevel";
			this.txtLevel.Size = new System.Drawing.Size(40, 19);
			this.txtLevel.TabIndex = 114;
			this.txtLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblLevelPlus
			// 
			this.lblLevelPlus.Location = new System.Drawing.Point(130, 60);
			this.lblLevelPlus.Name = "lblLevelPlus";
			this.lblLevelPlus.Size = new System.Drawing.Size(25, 20);
			this.lblLevelPlus.TabIndex = 115;
			this.lblLevelPlus.Text = "F＋";
			this.lblLevelPlus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cboLevel
			// 
			this.cboLevel.FormattingEnabled = true;
			this.cboLevel.Location = new System.Drawing.Point(70, 60);
			this.cboLevel.Name = "cboLevel";
			this.cboLevel.Size = new System.Drawing.Size(60, 20);
			this.cboLevel.TabIndex = 113;
			// 
			// lblLevel
			// 
			this.lblLevel.Location = new System.Drawing.Point(10, 60);
			this.lblLevel.Name = "lblLevel";
			this.lblLevel.Size = new System.Drawing.Size(60, 20);
			this.lblLevel.TabIndex = 112;
			this.lblLevel.Text = "下端ﾚﾍﾞﾙ:";
			this.lblLevel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cboCode
			// 
			this.cboCode.FormattingEnabled = true;
			this.cboCode.Location = new System.Drawing.Point(70, 35);
			this.cboCode.Name = "cboCode";
			this.cboCode.Size = new System.Drawing.Size(60, 20);
			this.cboCode.TabIndex = 111;
			// 
			// lblCode
			// 
			this.lblCode.Location = new System.Drawing.Point(10, 35);
			this.lblCode.Name = "lblCode";
			this.lblCode.Size = new System.Drawing.Size(60, 20);
			this.lblCode.TabIndex = 110;
			this.lblCode.Text = "符号:";
			this.lblCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblRotate
			// 
			this.lblRotate.Location = new System.Drawing.Point(10, 85);
			this.lblRotate.Name = "lblRotate";
			this.lblRotate.Size = new System.Drawing.Size(60, 20);
			this.lblRotate.TabIndex = 125;
			this.lblRotate.Text = "角度(°):";
			this.lblRotate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtRotate
			// 
			this.txtRotate.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtRotate.Location = new System.Drawing.Point(70, 85);
			this.txtRotate.Name = "txtRotate";
			this.txtRotate.Size = new System.Drawing.Size(60, 19);
			this.txtRotate.TabIndex = 126;
			this.txtRotate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// frmFooting
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(407, 198);
			this.Controls.Add(this.txtRotate);
			this.Controls.Add(this.lblRotate);
			this.Controls.Add(this.txtLocation);
			this.Controls.Add(this.lblLocation);
			this.Controls.Add(this.btnCode);
			this.Controls.Add(this.btnUpdate);
			this.Controls.Add(this.txtStb);
			this.Controls.Add(this.lblStb);
			this.Controls.Add(this.lblOffset);
			this.Controls.Add(this.txtY);
			this.Controls.Add(this.txtX);
			this.Controls.Add(this.txtLevel);
			this.Controls.Add(this.lblLevelPlus);
			this.Controls.Add(this.cboLevel);
			this.Controls.Add(this.lblLevel);
			this.Controls.Add(this.cboCode);
			this.Controls.Add(this.lblCode);
			this.Controls.Add(this.sts);
			this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "frmFooting";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmFooting_FormClosed);
			this.Load += new System.EventHandler(this.frmFooting_Load);
			this.ctm.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.err)).EndInit();
			this.sts.ResumeLayout(false);
			this.sts.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
