/*
 * Shows a modal dialog where one anchorage setting is entered: a type from the caller's list,
 * lengths a, b and c, and a reinforcing bar size, with a dimensioned sketch of the bar beside
 * them. The constructor fills the length lists for the chosen mode. The caller then sets the
 * properties, and Load draws the first sketch before attaching the event handlers. Draw reads
 * m_Member, m_Position, m_Destination and cboType.Text to pick one of eight drawing methods, each
 * of which clears the DrawingPanel and rebuilds it in world coordinates. A type change presets and
 * locks the unused fields, then redraws. OK runs Check, which validates only the fields the type
 * uses and clears m_Cancel when all pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using SYRALIO;
using Microsoft.VisualBasic;

namespace RCD{
	/// <summary>
	/// Modal dialog for one anchorage setting. Before showing it, the caller sets TypeList, then
	/// Type, a, b, c and ReinforcedBar, plus Destination and Position. After it closes, Cancel
	/// tells whether the values were accepted. m_Member, m_Destination and m_Position are matched
	/// against fixed Japanese labels to choose the sketch.
	/// </summary>
	public class frmFixData : System.Windows.Forms.Form {
		private System.Windows.Forms.StatusStrip sts;
		/// <summary>
		/// Status label that Control_MouseEnter fills with a hint for the control under the mouse
		/// and Control_MouseLeave empties.
		/// </summary>
		private System.Windows.Forms.ToolStripStatusLabel sl;
		/// <summary>
		/// Check puts an icon and message on each failing field through this provider, and every
		/// check starts by passing it to Rcd.ClearErrIcon.
		/// </summary>
		private System.Windows.Forms.ErrorProvider err;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Label lblC;
		private System.Windows.Forms.Label lblB;
		private System.Windows.Forms.Label lblA;
		private System.Windows.Forms.ComboBox cboType;
		private System.Windows.Forms.Label lblType;
		private System.Windows.Forms.ImageList iml;
		private System.Windows.Forms.ComboBox cboReinforcedBar;
		private System.Windows.Forms.Label lblReinforcedBar;
		/// <summary>
		/// Panel that shows the sketch. Every Draw method clears it and adds lines, arcs, points,
		/// strings and dimensions in world coordinates centred on the panel.
		/// </summary>
		private DrawingPanel dp;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// The three length boxes are editable combos, so their Text can hold a value that is not
		/// in their list. Their lists are filled only in preset mode.
		/// </summary>
		private ComboBox cboA;
		private ComboBox cboC;
		private ComboBox cboB;

		/// <summary>
		/// Set once in the constructor. It decides whether SetComboList offers preset lengths and
		/// which rule set Check applies.
		/// </summary>
		private bool m_IsDefaultSetting = false;
		/// <summary>
		/// Draw compares this to 柱, 梁, 壁 and スラブ exactly. Any other value draws nothing.
		/// </summary>
		private string m_Member = string.Empty;
		/// <summary>
		/// Read by Draw to choose the sketch, and read again inside DrawSlabJointBeam to add the
		/// slab beyond the beam.
		/// </summary>
		private string m_Destination = string.Empty;
		/// <summary>
		/// Only the column and wall branches of Draw read this. Beam and slab sketches ignore it.
		/// </summary>
		private string m_Position = string.Empty;
		private string m_Bar = string.Empty;
		/// <summary>
		/// Stays true until OK passes Check, so closing the dialog any other way reports
		/// cancellation.
		/// </summary>
		private bool m_Cancel = true;
		
		/// <summary>
		/// isDefaultSetting switches both the lists and Check to preset mode. SetComboList runs
		/// here, before the caller can assign a, b or c.
		/// </summary>
		public frmFixData(string member,bool isDefaultSetting) {
			// Must run before SetComboList, because the combo boxes are created here.
			InitializeComponent();
			m_Member = member;
			m_IsDefaultSetting = isDefaultSetting;
			// The lists are filled before the caller sets any value, so a value the caller sets
			// later is shown over the filled list and is not cleared by it.
			SetComboList();
		}

		/// <summary>
		/// Reads true unless OK passed Check, so callers should test this rather than the
		/// ShowDialog result.
		/// </summary>
		public bool Cancel{
			get { return m_Cancel;}
		}

		/// <summary>
		/// Only stored. Load and each type change read it through Draw, so it must be set before
		/// the dialog is shown for the first sketch to use it.
		/// </summary>
		public string Destination{
			set { m_Destination = value;}
		}

		/// <summary>
		/// These items are the only values cboType can select, and the labels Draw and Check
		/// compare cboType.Text to must be among them for those branches to run.
		/// </summary>
		public string[] TypeList{
			// This appends to the items, so setting it twice lists each type twice.
			set { cboType.Items.AddRange(value);}
		}

		/// <summary>
		/// Like Destination, this is only stored and takes effect at the next Draw.
		/// </summary>
		public string Position{
			set { m_Position = value;}
		}

		public string Bar{
			set { m_Bar = value;}
		}
		
		/// <summary>
		/// The returned text is the label the drawing methods and Check compare with fixed strings.
		/// </summary>
		public string Type{
			get { return cboType.Text;}
			// cboType is a DropDownList, so a value that is not among its items leaves
			// SelectedIndex at -1. Set TypeList before Type.
			set { cboType.Text = value;}
		}

		/// <summary>
		/// Returns the raw box text. In preset mode this may be a comma-separated list that Check
		/// has checked item by item. In per-member mode it is a single numeric string once Check
		/// has passed.
		/// </summary>
		public string a{
			get { return cboA.Text;}
			set { cboA.Text = value;}
		}

		/// <summary>
		/// Like a, this may be overwritten with "0" on Load or on a type change when the type does
		/// not use b.
		/// </summary>
		public string b{
			get { return cboB.Text;}
			set { cboB.Text = value;}
		}
		
		/// <summary>
		/// Same rules as a and b. Types that do not use c disable it, but none of them overwrite
		/// it.
		/// </summary>
		public string c{
			get { return cboC.Text;}
			set { cboC.Text = value;}
		}

		/// <summary>
		/// Check never validates this value. Types that do not use the bar clear its selection, so
		/// a value set by the caller can be dropped on Load.
		/// </summary>
		public string ReinforcedBar{
			get { return cboReinforcedBar.Text;}
			set { cboReinforcedBar.Text = value;}
		}

		/// <summary>
		/// Runs once when the dialog is first shown, after the caller has set every property.
		/// </summary>
		private void frmFixData_Load(object sender, System.EventArgs e) {
			try {
				// The wait cursor covers both drawing passes and is restored in finally even when
				// drawing throws.
				this.Cursor = Cursors.WaitCursor;

				// The title is the product name followed by a fixed suffix.
				this.Text = Application.ProductName + "：定着設定";
				
				// This covers the case where no type is selected. The handler below returns before
				// drawing when SelectedIndex is -1, so without this call the panel would stay
				// empty.
				Draw();

				// The handler is called directly because it is not wired yet. This applies the
				// enable/disable rules and the "0" presets for the preset Type, then redraws. Any
				// a, b or c set by the caller is overwritten with "0" where the type does not use
				// it.
				cboType_SelectedIndexChanged(this,EventArgs.Empty);
			}
			catch (Exception ex) {
				// Drawing failures arrive here as ApplicationException carrying the original
				// message. The dialog still opens, with whatever the panel held when the failure
				// occurred.
				MessageBox.Show(ex.Message,Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
			finally {
				// Handlers are attached only here, after the first draw and the direct handler
				// call. Values set through the properties before Show therefore never fire
				// SelectedIndexChanged. Because this runs in finally, the handlers are attached
				// even when drawing failed. Load runs once per form, so each handler is subscribed
				// once.
				AddHandler();
				// Restored after AddHandler, so the wait cursor is also cleared when Load failed.
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// The status text is chosen by control Name, so the cases must match the names set in
		/// InitializeComponent. An unmatched name shows an empty status.
		/// </summary>
		private void Control_MouseEnter(object sender, System.EventArgs e) {
			// The cast holds because AddHandler attaches this handler only to the five combo boxes
			// and two buttons.
			Control ctrl = (Control)sender;
			switch(ctrl.Name){
				case "cboType":
					// Each hint names the field the control edits. The two button hints say that
					// the menu closes after saving or cancelling.
					sl.Text = "形式を選択します。";
					break;
				case "cboA":
					sl.Text = "A寸法を入力します。";
					break;
				case "cboB":
					sl.Text = "B寸法を入力します。";
					break;
				case "cboC":
					sl.Text = "C寸法を入力します。";
					break;
				case "cboReinforcedBar":
					sl.Text = "補強筋径を選択します。";
					break;
				case "btnOk":
					sl.Text = "設定を保存してﾒﾆｭｰを閉じます。";
					break;
				case "btnCancel":
					sl.Text = "ｷｬﾝｾﾙしてﾒﾆｭｰを閉じます。";
					break;
				default:
					sl.Text = string.Empty;
					break;
			}
		}
		
		private void Control_MouseLeave(object sender, System.EventArgs e) {
			// The status is cleared whichever control the mouse leaves, so a hint never outlives
			// the hover.
			sl.Text = string.Empty;
		}

		/// <summary>
		/// Presets the length fields for the selected type. A field the type does not use is set to
		/// "0" and disabled; the value entered there is lost and is not restored when switching
		/// back. Types not named below leave every field enabled. With nothing selected it returns
		/// without drawing.
		/// </summary>
		private void cboType_SelectedIndexChanged(object sender, System.EventArgs e) {
			// Load calls this directly, so this guard also covers a Type set by the caller that
			// was not among the TypeList items.
			if(cboType.SelectedIndex == -1) return;
			// Everything is re-enabled first, so fields disabled by the previous type come back.
			cboA.Enabled = true;
			cboB.Enabled = true;
			cboC.Enabled = true;
			cboReinforcedBar.Enabled = true;
			// 直線 uses only a.
			if(cboType.Text == "直線"){
				// Setting Text does not need "0" to be a list item, because cboB and cboC are
				// editable.
				cboB.Text = "0";
				cboC.Text = "0";
				// The selection is cleared before disabling, so ReinforcedBar does not keep
				// returning the bar chosen under the previous type.
				cboReinforcedBar.SelectedIndex = -1;
				cboB.Enabled = false;
				cboC.Enabled = false;
				cboReinforcedBar.Enabled = false;
			}
			else if(cboType.Text == "曲げ下げ" || cboType.Text == "曲げ上げ" || cboType.Text == "折り下げ" || cboType.Text == "折り上げ"){
				cboA.Text = "0";
				cboReinforcedBar.SelectedIndex = -1;
				cboA.Enabled = false;
				cboReinforcedBar.Enabled = false;
			}
			else if(cboType.Text == "外曲げ" || cboType.Text == "内曲げ"){
				cboA.Text = "0";
				cboA.Enabled = false;
			}
			else if(cboType.Text == "外折り" || cboType.Text == "内折り"){
				cboA.Text = "0";
				cboReinforcedBar.SelectedIndex = -1;
				cboA.Enabled = false;
				cboReinforcedBar.Enabled = false;
			}
			else if(cboType.Text == "フック"){
				cboReinforcedBar.SelectedIndex = -1;
				cboReinforcedBar.Enabled = false;
			}

			// Draw reads cboType.Text directly, so it runs after the presets. The sketch shows the
			// letters a, b and c, not the entered values, so only a type change needs a redraw.
			Draw();
		}

		private void btnOk_Click(object sender, System.EventArgs e) {
			// On failure the dialog stays open, with error icons on the failing fields.
			if(!Check()){
				// Check has already set the field icons. This box only states that the input has a
				// problem.
				MessageBox.Show("設定に不備があります。",Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
			else{
				// Only a successful OK clears m_Cancel.
				m_Cancel = false;
				// btnOk has no DialogResult in the designer, so closing here does not report OK
				// through the dialog result. The caller learns the outcome only from Cancel.
				this.Close();
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e) {
			// btnCancel also has DialogResult set to Cancel and does not cause validation. Closing
			// leaves m_Cancel true.
			this.Close();
		}
		#region メソッド "AddHandler()"
		/// <summary>
		/// The designer code wires only Load. Every other event of these controls is attached here,
		/// once, from the finally block of Load.
		/// </summary>
		private void AddHandler() {
			// イベントを追加
			this.cboType.MouseEnter += new EventHandler(this.Control_MouseEnter);
			// The same MouseEnter handler serves seven controls and tells them apart by Name.
			this.cboA.MouseEnter += new EventHandler(this.Control_MouseEnter);
			this.cboB.MouseEnter += new EventHandler(this.Control_MouseEnter);
			this.cboC.MouseEnter += new EventHandler(this.Control_MouseEnter);
			this.cboReinforcedBar.MouseEnter += new EventHandler(this.Control_MouseEnter);
			this.btnOk.MouseEnter += new EventHandler(this.Control_MouseEnter);
			this.btnCancel.MouseEnter += new EventHandler(this.Control_MouseEnter);

			// MouseLeave goes to the same seven controls, so every hint shown is later cleared.
			this.cboType.MouseLeave += new EventHandler(this.Control_MouseLeave);
			this.cboA.MouseLeave += new EventHandler(this.Control_MouseLeave);
			this.cboB.MouseLeave += new EventHandler(this.Control_MouseLeave);
			this.cboC.MouseLeave += new EventHandler(this.Control_MouseLeave);
			this.cboReinforcedBar.MouseLeave += new EventHandler(this.Control_MouseLeave);
			this.btnOk.MouseLeave += new EventHandler(this.Control_MouseLeave);
			this.btnCancel.MouseLeave += new EventHandler(this.Control_MouseLeave);
			
			// Only cboType drives redraws. Editing a, b, c or the bar never changes the sketch.
			this.cboType.SelectedIndexChanged += new EventHandler(this.cboType_SelectedIndexChanged);
			// OK and Cancel clicks are wired here too, so the buttons do nothing before Load has
			// run.
			this.btnOk.Click += new EventHandler(this.btnOk_Click);
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
		}
		#endregion
		#region メソッド "SetCombList()"
		//--------------------------------------------------------------
		// ComboBoxにRcd.FixLengthを追加
		//--------------------------------------------------------------
		private void SetComboList() {
			// The lists are cleared in both modes, but preset lengths are offered only for the
			// default setting. Per-member entry therefore starts from an empty list.
			this.cboA.Items.Clear();
			this.cboB.Items.Clear();
			this.cboC.Items.Clear();

			if(m_IsDefaultSetting){
				// The same Rcd.FixLength entries go into all three lists, and Check later accepts
				// an item that matches one of them exactly even if it is not numeric.
				this.cboA.Items.AddRange(Rcd.FixLength);
				this.cboB.Items.AddRange(Rcd.FixLength);
				this.cboC.Items.AddRange(Rcd.FixLength);
			}
		}
		#endregion
		#region メソッド "Draw()"
		/// <summary>
		/// Chooses the sketch from member, position and destination. An unmatched member draws
		/// nothing and leaves the panel as it was, since each Draw method clears the panel itself.
		/// </summary>
		private void Draw() {
			// An exact string match on the member label chooses the drawing family.
			if(m_Member == "柱"){
				// "上端" draws the top end as is; any other position draws the same sketch mirrored.
				if(m_Position == "上端"){
					// The destination passes through as the joint kind: 柱 adds a column beyond the
					// joint, 梁 or 基礎 add a horizontal member, and anything else adds none.
					DrawColumnJoint(m_Destination,false);
				}
				else{
					DrawColumnJoint(m_Destination,true);
				}
			}
			else if(m_Member == "梁"){
				// The beam sketch takes the destination only. 柱 or 梁 draws the support, and
				// anything else draws the beam alone.
				DrawBeamJoint(m_Destination);
			}
			else if(m_Member == "壁"){
				// The top and bottom ends share one sketch, mirrored for "下端". Destinations other
				// than 梁 and スラブ draw the wall with no slab.
				if(m_Position == "上端"){
					if(m_Destination == "梁")
						DrawWallJointBeam(false);
					else if(m_Destination == "スラブ")
						DrawWallJointSlab(false,false);
					else
						DrawWallJointSlab(false,true);
				}
				else if(m_Position == "下端"){
					if(m_Destination == "梁")
						DrawWallJointBeam(true);
					else if(m_Destination == "スラブ")
						DrawWallJointSlab(true,false);
					else
						DrawWallJointSlab(true,true);
				}
				else{
					// Any position other than the two ends draws a horizontal joint. An unmatched
					// destination draws the wall joint without the crossing wall.
					if(m_Destination == "柱")
						DrawWallJointColumn();
					else if(m_Destination == "壁")
						DrawWallJointWall(false);
					else if(m_Destination == "壁端"){
						DrawWallJointWallEnd();
					}
					else
						DrawWallJointWall(true);
				}
			}
			else if(m_Member == "スラブ"){
				// The beam is omitted only for "無し".
				if(m_Destination != "無し")
					DrawSlabJointBeam(false);
				else
					DrawSlabJointBeam(true);
			}
		}
		//--------------------------------------------------------------
		// 柱の鉄筋詳細図
		//--------------------------------------------------------------
		private void DrawColumnJoint(string joint,bool isBottom) {
			// Graphics is used only to measure label text, and it is released in finally.
			Graphics g = dp.CreateGraphics();
			// Any exception in the drawing steps is rethrown below as ApplicationException, and
			// the Graphics is still disposed.
			try {
				//定規を削除
				dp.ClearAll(false);
				//文字のフォント
				Font font = new Font("ＭＳ ゴシック",8);
				//寸法値・尺度表示のフォント
				dp.Dimensions.Font = new Font("ＭＳ ゴシック",9);
				dp.Dimensions.Color = Color.Navy;
				// Both values are passed unchanged to every DimensionObject built in this method.
				float calibrationSize = 100;
				float calibrationColumn = 150;
				
				// Centres the world origin in the panel. With the designer values XPitch 100 and
				// XGrid 20, OffsetX = -0.5 × 100 × 20 = -1000, which is half of the 2000-unit
				// width.
				dp.OffsetX = -0.5f * dp.XPitch * dp.XGrid;
				// With YPitch 100 and YGrid 20 this gives -1000, centring y = 0 vertically.
				dp.OffsetY = -0.5f * dp.YPitch * dp.YGrid;
				// The column is 800 wide, centred on x = 0, and occupies y -1000..0. The joint
				// face is y = 0, and the member beyond lies at y 0..1000 (column) or y 0..800
				// (beam or footing).
				float column = 800;
				float height = 1000;
				
				//柱
				dp.Lines.Color = Color.DimGray;
				dp.Lines.Width = 2;
				// The column is drawn as three sides: the left face, the joint face at y = 0, and
				// the right face. The far end at y = -1000 stays open.
				PointF sp = new PointF(-column/2,-height);
				PointF ep = new PointF(-column/2,0);
				dp.Lines.Add(sp,ep);
				sp = new PointF(-column/2,0);
				ep = new PointF(column/2,0);
				dp.Lines.Add(sp,ep);
				sp = new PointF(column/2,0);
				ep = new PointF(column/2,-height);
				dp.Lines.Add(sp,ep);
				string strcolumn = "柱";
				SizeF sizef = g.MeasureString(strcolumn,font);
				Size size = new Size((int)sizef.Width,(int)sizef.Height);
				sizef = dp.ConvertToWcs(size);
				// The label sits at x = -300, y = -700, inside the column. The measured size does
				// not move it.
				PointF ptcolumn = new PointF(-column/2 +100,-700);
				StringObject strObjColumn = new StringObject(strcolumn,ptcolumn,0.0f,font,Color.Black);
				dp.Strings.Add(strObjColumn);
				//上の柱・梁、下の基礎
				if(joint == "柱"){
					// The column beyond mirrors this one in Silver, at y 0..1000, with its label
					// at y = 800.
					dp.Lines.Color = Color.Silver;
					sp = new PointF(-column/2,height);
					ep = new PointF(-column/2,0);
					dp.Lines.Add(sp,ep);
					sp = new PointF(-column/2,0);
					ep = new PointF(column/2,0);
					dp.Lines.Add(sp,ep);
					sp = new PointF(column/2,0);
					ep = new PointF(column/2,height);
					dp.Lines.Add(sp,ep);
					strcolumn = "柱";
					sizef = g.MeasureString(strcolumn,font);
					size = new Size((int)sizef.Width,(int)sizef.Height);
					sizef = dp.ConvertToWcs(size);
					ptcolumn = new PointF(-column/2 +100,800);
					strObjColumn = new StringObject(strcolumn,ptcolumn,0.0f,font,Color.Black);
					dp.Strings.Add(strObjColumn);
				}
				else if(joint == "梁" || joint == "基礎"){
					dp.Lines.Color = Color.Silver;
					// height doubles as the half-length here, so the beam or footing runs across x
					// -1000..1000, between y = 0 and y = 800.
					sp = new PointF(-height,0);
					ep = new PointF(height,0);
					dp.Lines.Add(sp,ep);
					sp = new PointF(-height,800);
					ep = new PointF(height,800);
					dp.Lines.Add(sp,ep);
					// The label is the destination text itself, so it reads 梁 or 基礎.
					strcolumn = joint;
					sizef = g.MeasureString(strcolumn,font);
					size = new Size((int)sizef.Width,(int)sizef.Height);
					sizef = dp.ConvertToWcs(size);
					ptcolumn = new PointF(-100,200);
					strObjColumn = new StringObject(strcolumn,ptcolumn,0.0f,font,Color.Black);
					dp.Strings.Add(strObjColumn);
				}
				else{
				}
				// Bars are red and thicker than the outlines. An unmatched destination has already
				// drawn only the column by this point.
				dp.Lines.Color = Color.Red;
				dp.Lines.Width = 3;
				// Every dimension in this method uses the same text location. Only the layout
				// changes per dimension.
				DimTextLocationEnum textLocation = DimTextLocationEnum.Left;
				// Only 直線, 内曲げ, 外曲げ and フック draw a bar; other types show the outline alone. For
				// the straight bar, a spans y 0..600 past the joint face.
				if(cboType.Text == "直線"){
					// The straight bar runs at x = 200 from the column end through the joint face
					// to y = 600.
					sp = new PointF(200,-height);
					ep = new PointF(200,600);
					dp.Lines.Add(sp,ep);
					sp = new PointF(200,0);
					ep = new PointF(200,600);
					string strLength = "a";
					DimLayoutEnum layout = DimLayoutEnum.Left;
					DimensionObject dObj = new DimensionObject(sp,ep,strLength,layout,textLocation,calibrationSize,calibrationColumn,"");
					dp.Dimensions.Add(dObj);
				}
				else if(cboType.Text == "内曲げ"){
					// 内曲げ runs up to y = 500, then bends inward 300 to x = -100. b is measured at
					// x = -300 from the joint face, 500 long, and c is the 300 leg.
					sp = new PointF(200,-height);
					ep = new PointF(200,500);
					dp.Lines.Add(sp,ep);
					sp = ep;
					ep = new PointF(-100,500);
					dp.Lines.Add(sp,ep);
					sp = new PointF(-300,0);
					ep = new PointF(-300,500);
					string strLength = "b";
					DimLayoutEnum layout = DimLayoutEnum.Left;
					DimensionObject dObj = new DimensionObject(sp,ep,strLength,layout,textLocation,calibrationSize,calibrationColumn,"");
					dp.Dimensions.Add(dObj);
					sp = new PointF(-100,500);
					ep = new PointF(200,500);
					strLength = "c";
					layout = DimLayoutEnum.Above;
					dObj = new DimensionObject(sp,ep,strLength,layout,textLocation,calibrationSize,calibrationColumn,"");
					dp.Dimensions.Add(dObj);
				}
				else if(cboType.Text == "外曲げ"){
					// 外曲げ bends outward instead, to x = 500, which is 100 past the column face at
					// x = 400. b is measured at x = 500 and c is again 300.
					sp = new PointF(200,-height);
					ep = new PointF(200,500);
					dp.Lines.Add(sp,ep);
					sp = ep;
					ep = new PointF(500,500);
					dp.Lines.Add(sp,ep);
					sp = new PointF(500,0);
					ep = new PointF(500,500);
					string strLength = "b";
					DimLayoutEnum layout = DimLayoutEnum.Right;
					DimensionObject dObj = new DimensionObject(sp,ep,strLength,layout,textLocation,calibrationSize,calibrationColumn,"");
					dp.Dimensions.Add(dObj);
					sp = new PointF(200,500);
					ep = new PointF(500,500);
					strLength = "c";
					layout = DimLayoutEnum.Above;
					dObj = new DimensionObject(sp,ep,strLength,layout,textLocation,calibrationSize,calibrationColumn,"");
					dp.Dimensions.Add(dObj);
				}
				else if(cboType.Text == "フック"){
					// The 180° arc, centred at (100, 500) with radius 100, joins the bar at x =
					// 200 to the tail at x = 0. The tail runs down 150 to y = 350. b is the 200
					// hook width and c is the tail.
					float radius = 100;
					sp = new PointF(200,-height);
					ep = new PointF(200,500);
					dp.Lines.Add(sp,ep);
					PointF pt = new PointF(100,500);
					ArcObject arcObj = new ArcObject(pt,radius,0.0f,180.0f);
					arcObj.Color = Color.Red;
					arcObj.Width = 3;
					dp.Arcs.Add(arcObj);
					sp = new PointF(0,350);
					ep = new PointF(0,500);
					dp.Lines.Add(sp,ep);
					// a runs from the joint face up to y = 600, the top of the arc (500 plus the
					// 100 radius), so it covers the whole hook height.
					sp = new PointF(300,0);
					ep = new PointF(300,600);
					string strLength = "a";
					DimLayoutEnum layout = DimLayoutEnum.Right;
					DimensionObject dObj = new DimensionObject(sp,ep,strLength,layout,textLocation,calibrationSize,calibrationColumn,"");
					dp.Dimensions.Add(dObj);
					sp = new PointF(0,550);
					ep = new PointF(200,550);
					strLength = "b";
					layout = DimLayoutEnum.Above;
					dObj = new DimensionObject(sp,ep,strLength,layout,textLocation,calibrationSize,calibrationColumn,"");
					dp.Dimensions.Add(dObj);
					sp = new PointF(0,350);
					ep = new PointF(0,500);
					strLength = "c";
					layout = DimLayoutEnum.Left;
					dObj = new DimensionObject(sp,ep,strLength,layout,textLocation,calibrationSize,calibrationColumn,"");
					dp.Dimensions.Add(dObj);
				}
				//X軸で反転
				if(isBottom){
					// The base line lies on y = 0, so mirroring maps a point at y to -y. The
					// column moves to y 0..1000, and a straight bar tip at 600 moves to -600.
					sp = new PointF(-10,0);
					ep = new PointF(10,0);
					LineObject baseLine = new LineObject(sp,ep);
					// Each kind of object is mirrored in its own loop. This method adds no points,
					// so points are not mirrored here.
					for(int i=0;i < dp.Lines.Count;i++){
						LineObject lObj = dp.Lines[i];
						lObj.Invert(baseLine);
					}
					for(int i=0;i < dp.Arcs.Count;i++){
						ArcObject arc = dp.Arcs[i];
						arc.Invert(baseLine);
					}
					// Unlike lines and dimensions, strings need their size in world units to be
					// mirrored. Each one is measured with the same font it was created with.
					for(int i=0;i < dp.Strings.Count;i++){
						StringObject sObj = dp.Strings[i];
						sizef = g.MeasureString(sObj.Text,font);
						size = new Size((int)sizef.Width,(int)sizef.Height);
						sizef = dp.ConvertToWcs(size);
						sObj.Invert(baseLine,sizef);
					}
					// Dimensions are mirrored last, and their layout is not changed, so their
					// placement follows the mirrored end points.
					for(int i=0;i < dp.Dimensions.Count;i++){
						DimensionObject dObj = dp.Dimensions[i];
						dObj.Invert(baseLine);
					}
				}
			}
			catch(Exception ex){
				// Only the message is kept. When called from Load, the message is shown in a
				// warning box; from a type change it propagates out of the SelectedIndexChanged
				// handler.
				throw new ApplicationException(ex.Message);
			}
			finally{
				g.Dispose();
			}
		}
		//--------------------------------------------------------------
		// 梁の鉄筋詳細図
		//--------------------------------------------------------------
		private void DrawBeamJoint(string joint) {
			// Same setup as the column sketch: the panel is cleared, the fonts and colours are
			// set, and the origin is centred.
			Graphics g = dp.CreateGraphics();
			try {
				//定規を削除
				dp.ClearAll(false);
				//文字のフォント
				Font font = new Font("ＭＳ ゴシック",8);
				//寸法値・尺度表示のフォント
				dp.Dimensions.Font = new Font("ＭＳ ゴシック",9);
				dp.Dimensions.Color = Color.Navy;
				float calibrationSize = 100;
				float calibrationColumn = 150;
				
				dp.OffsetX = -0.5f * dp.XPitch * dp.XGrid;
				dp.OffsetY = -0.5f * dp.YPitch * dp.YGrid;
				// column is the x of the support's left face; with width 700, its right face, the
				// joint face, is at x = 0. The beam spans x 0..1000 (height is reused as the far
				// end) and y -300..500.
				float column = -700;
				float top = 500;
				float width = 700;
				float depth = 800;
				float height = 1000;
				
				//柱or梁
				dp.Lines.Color = Color.Silver;
				dp.Lines.Width = 2;
				PointF sp,ep,ptcolumn;
				string strcolumn = string.Empty;
				SizeF sizef;
				Size size;
				StringObject strObjColumn;
				//柱or梁
				if(joint == "柱"){
					sp = new PointF(column,-height);
					ep = new PointF(column,height);
					dp.Lines.Add(sp,ep);
					sp = new PointF(column+width,-height);
					ep = new PointF(column+width,height);
					dp.Lines.Add(sp,ep);
					strcolumn = "柱";
					sizef = g.MeasureString(strcolumn,font);
					size = new Size((int)sizef.Width,(int)sizef.Height);
					sizef = dp.ConvertToWcs(size);
					ptcolumn = new PointF(column+width/2-sizef.Width/2,-600);
					strObjColumn = new StringObject(strcolumn,ptcolumn,0.0f,font,Color.Black);
					dp.Strings.Add(strObjColumn);
				}
				else if(joint == "梁"){
					// A beam support is closed as a rectangle: top - depth - 300 = 500 - 800 - 300
					// = -600 at the bottom and 500 at the top, between x -700 and 0.
					sp = new PointF(column,top-depth-300);
					ep = new PointF(column,top);
					dp.Lines.Add(sp,ep);
					sp = new PointF(column,top);
					ep = new PointF(column+width,top);
					dp.Lines.Add(sp,ep);
					sp = new PointF(column+width,top);
					ep = new PointF(column+width,top-depth-300);
					dp.Lines.Add(sp,ep);
					sp = new PointF(column,top-depth-300);
					ep = new PointF(column+width,top-depth-300);
					dp.Lines.Add(sp,ep);
					strcolumn = "梁";
					sizef = g.MeasureString(strcolumn,font);
					size = new Size((int)sizef.Width,(int)sizef.Height);
					sizef = dp.ConvertToWcs(size);
					ptcolumn = new PointF(column+width/2-sizef.Width/2,-250);
					strObjColumn = new StringObject(strcolumn,ptcolumn,0.0f,font,Color.Black);
					dp.Strings.Add(strObjColumn);
				}
				else{
				}
				//相方（梁）
				dp.Lines.Color = Color.DimGray;
				// The anchored beam, in DimGray, has its top at y = 500, its bottom at y = -300,
				// and its end at the joint face x = 0.
				sp = new PointF(column+width,top);
				ep = new PointF(height,top);
				dp.Lines.Add(sp,ep);
				sp = new PointF(column+width,top-depth);
				ep = new PointF(column+width,top);
				dp.Lines.Add(sp,ep);
				sp = new PointF(column+width,top-depth);
				ep = new PointF(height,top-depth);
				dp.Lines.Add(sp,ep);
				
				strcolumn = "梁";
				sizef = g.MeasureString(strcolumn,font);
				size = new Size((int)sizef.Width,(int)sizef.Height);
				sizef = dp.ConvertToWcs(size);
				// The beam label sits at x = 400, y = 150, between the two faces.
				ptcolumn = new PointF(column+width+400,top-350);
				strObjColumn = new StringObject(strcolumn,ptcolumn,0.0f,font,Color.Black);
				dp.Strings.Add(strObjColumn);
				//定着タイプ
				dp.Lines.Color = Color.Red;
				dp.Lines.Width = 3;
				DimTextLocationEnum textLocation = DimTextLocationEnum.Left;
				// Types other than the five below draw the outline only. The straight bar lies 150
				// below the top, so a runs from x = -600 to the joint face, 600 long.
				if(cboType.Text == "直線"){
					sp = new PointF(column+100,top-150);
					ep = new PointF(height,top-150);
					dp.Lines.Add(sp,ep);
					sp = new PointF(column+100,top);
					ep = new PointF(column+width,top);
					string strLength = "a";
					DimLayoutEnum layout = DimLayoutEnum.Above;
					DimensionObject dObj = new DimensionObject(sp,ep,strLength,layout,textLocation,calibrationSize,calibrationColumn,"");
					dp.Dimensions.Add(dObj);
				}
				else if(cboType.Text == "曲げ下げ"){
					// 曲げ下げ starts 200 inside the support at x = -500, bends down 400 from y = 350
					// to y = -50, and runs to x = 1000. b is 500 along the top face and c is 400.
					sp = new PointF(column+200,top-150);
					ep = new PointF(height,top-150);
					dp.Lines.Add(sp,ep);
					sp = new PointF(column+200,top-150);
					ep = new PointF(column+200,top-550);
					dp.Lines.Add(sp,ep);
					sp = new PointF(column+200,top);
					ep = new PointF(column+width,top);
					string strLength = "b";
					DimLayoutEnum layout = DimLayoutEnum.Above;
					DimensionObject dObj = new DimensionObject(sp,ep,strLength,layout,textLocation,calibrationSize,calibrationColumn,"");
					dp.Dimensions.Add(dObj);
					sp = new PointF(column+150,top-550);
					ep = new PointF(column+150,top-150);
					strLength = "c";
					layout = DimLayoutEnum.Left;
					dObj = new DimensionObject(sp,ep,strLength,layout,textLocation,calibrationSize,calibrationColumn,"");
					dp.Dimensions.Add(dObj);
				}
				else if(cboType.Text == "折り下げ"){
					// 折り下げ replaces the bend with a slope from (-500, 100) up to the joint face at
					// (0, 350). b is again 500 and c is the 250 rise.
					sp = new PointF(column+200,top-400);
					ep = new PointF(column+width,top-150);
					dp.Lines.Add(sp,ep);
					sp = new PointF(column+width,top-150);
					ep = new PointF(height,top-150);
					dp.Lines.Add(sp,ep);
					sp = new PointF(column+200,top);
					ep = new PointF(column+width,top);
					string strLength = "b";
					DimLayoutEnum layout = DimLayoutEnum.Above;
					DimensionObject dObj = new DimensionObject(sp,ep,strLength,layout,textLocation,calibrationSize,calibrationColumn,"");
					dp.Dimensions.Add(dObj);
					sp = new PointF(column+150,top-400);
					ep = new PointF(column+150,top-150);
					strLength = "c";
					layout = DimLayoutEnum.Left;
					dObj = new DimensionObject(sp,ep,strLength,layout,textLocation,calibrationSize,calibrationColumn,"");
					dp.Dimensions.Add(dObj);
				}
				else if(cboType.Text == "曲げ上げ"){
					// 曲げ上げ mirrors 曲げ下げ at the bottom: the bar lies at y = -150 and bends up 400
					// to y = 250. b is measured on the bottom face at y = -300.
					sp = new PointF(column+200,top-depth+150);
					ep = new PointF(height,top-depth+150);
					dp.Lines.Add(sp,ep);
					sp = new PointF(column+200,top-depth+150);
					ep = new PointF(column+200,top-depth+550);
					dp.Lines.Add(sp,ep);
					sp = new PointF(column+200,top-depth);
					ep = new PointF(column+width,top-depth);
					string strLength = "b";
					DimLayoutEnum layout = DimLayoutEnum.Left;
					DimensionObject dObj = new DimensionObject(sp,ep,strLength,layout,textLocation,calibrationSize,calibrationColumn,"");
					dp.Dimensions.Add(dObj);
					sp = new PointF(column+150,top-depth+150);
					ep = new PointF(column+150,top-depth+550);
					strLength = "c";
					layout = DimLayoutEnum.Left;
					dObj = new DimensionObject(sp,ep,strLength,layout,textLocation,calibrationSize,calibrationColumn,"");
					dp.Dimensions.Add(dObj);
				}
				else if(cboType.Text == "折り上げ"){
					// 折り上げ slopes from (-500, 100) down to (0, -150), so c is 250. The types this
					// method does not name draw no bar.
					sp = new PointF(column+200,top-depth+400);
					ep = new PointF(column+width,top-depth+150);
					dp.Lines.Add(sp,ep);
					sp = new PointF(column+width,top-depth+150);
					ep = new PointF(height,top-depth+150);
					dp.Lines.Add(sp,ep);
					sp = new PointF(column+200,top-depth);
					ep = new PointF(column+width,top-depth);
					string strLength = "b";
					DimLayoutEnum layout = DimLayoutEnum.Left;
					DimensionObject dObj = new DimensionObject(sp,ep,strLength,layout,textLocation,calibrationSize,calibrationColumn,"");
					dp.Dimensions.Add(dObj);
					sp = new PointF(column+150,top-depth+150);
					ep = new PointF(column+150,top-depth+400);
					strLength = "c";
					layout = DimLayoutEnum.Left;
					dObj = new DimensionObject(sp,ep,strLength,layout,textLocation,calibrationSize,calibrationColumn,"");
					dp.Dimensions.Add(dObj);
				}
			}
			catch(Exception ex){
				// Only the message is carried over, as in the column sketch.
				throw new ApplicationException(ex.Message);
			}
			finally{
				g.Dispose();
			}
		}
		//--------------------------------------------------------------
		// 壁の鉄筋詳細図・梁への定着
		//--------------------------------------------------------------
		private void DrawWallJointBeam(bool isBottom) {
			Graphics g = dp.CreateGraphics();
			try {
				//定規を削除
				dp.ClearAll(false);
				//文字のフォント
				Font font = new Font("ＭＳ ゴシック",8);
				//寸法値・尺度表示のフォント
				dp.Dimensions.Font = new Font("ＭＳ ゴシック",9);
				dp.Dimensions.Color = Color.Navy;
				float calibrationSize = 100;
				float calibrationColumn = 150;
				
				dp.OffsetX = -0.5f * dp.XPitch * dp.XGrid;
				dp.OffsetY = -0.5f * dp.YPitch * dp.YGrid;
				// The beam spans x -350..350 and y -200..900. The wall, 250 thick (height), lies
				// at x -350..-100 below y = -200, with the bar at x = -250.
				float bottom = -1000;
				float top = 900;
				float width = 700;
				float depth = 1100;
				float height = 250;
				
				//梁
				dp.Lines.Color = Color.Silver;
				dp.Lines.Width = 2;
				// The beam is a closed rectangle from y = -200 (900 - 1100) to y = 900, with its
				// label centred at y = 300.
				PointF sp = new PointF(-width/2,top-depth);
				PointF ep = new PointF(-width/2,top);
				dp.Lines.Add(sp,ep);
				sp = new PointF(-width/2,top);
				ep = new PointF(width/2,top);
				dp.Lines.Add(sp,ep);
				sp = new PointF(width/2,top);
				ep = new PointF(width/2,top-depth);
				dp.Lines.Add(sp,ep);
				sp = new PointF(-width/2,top-depth);
				ep = new PointF(width/2,top-depth);
				dp.Lines.Add(sp,ep);
				string strBeam = "梁";
				SizeF sizef = g.MeasureString(strBeam,font);
				Size size = new Size((int)sizef.Width,(int)sizef.Height);
				sizef = dp.ConvertToWcs(size);
				PointF ptBeam = new PointF(-sizef.Width/2,top-depth+500);
				StringObject strObjBeam = new StringObject(strBeam,ptBeam,0.0f,font,Color.Black);
				dp.Strings.Add(strObjBeam);
				//壁
				dp.Lines.Color = Color.DimGray;
				// The wall hangs below the beam from y = -1200 to y = -200, along the beam's left
				// third. Its label sits at x = -70, y = -500.
				sp = new PointF(-width/2,top-depth+bottom);
				ep = new PointF(-width/2,top-depth);
				dp.Lines.Add(sp,ep);
				sp = new PointF(-width/2,top-depth);
				ep = new PointF(-width/2+height,top-depth);
				dp.Lines.Add(sp,ep);
				sp = new PointF(-width/2+height,top-depth);
				ep = new PointF(-width/2+height,top-depth+bottom);
				dp.Lines.Add(sp,ep);
				strBeam = "壁";
				sizef = g.MeasureString(strBeam,font);
				size = new Size((int)sizef.Width,(int)sizef.Height);
				sizef = dp.ConvertToWcs(size);
				ptBeam = new PointF(-width/2+height+30,top-depth-300);
				strObjBeam = new StringObject(strBeam,ptBeam,0.0f,font,Color.Black);
				dp.Strings.Add(strObjBeam);
				//壁の主筋
				dp.Lines.Color = Color.Red;
				dp.Lines.Width = 3;
				DimTextLocationEnum textLocation = DimTextLocationEnum.Left;
				// The straight bar ends at y = 650, 250 below the beam top, so a = 850 measured
				// from the beam bottom at y = -200.
				if(cboType.Text == "直線"){
					// The bar starts at y = -1000, inside the drawn wall, and rises at x = -250.
					sp = new PointF(-width/2+100,bottom);
					ep = new PointF(-width/2+100,top-250);
					dp.Lines.Add(sp,ep);
					sp = new PointF(-width/2,top-depth);
					ep = new PointF(-width/2,top-250);
					string strLength = "a";
					DimLayoutEnum layout = DimLayoutEnum.Left;
					DimensionObject dObj = new DimensionObject(sp,ep,strLength,layout,textLocation,calibrationSize,calibrationColumn,"");
					dp.Dimensions.Add(dObj);
				}
				else if(cboType.Text == "内曲げ"){
					// 内曲げ rises to y = 500 and then bends 300 toward the beam centre, to x = 50. b
					// = 500 - (-200) = 700, and c = 300.
					sp = new PointF(-width/2+100,bottom);
					ep = new PointF(-width/2+100,top-400);
					dp.Lines.Add(sp,ep);
					sp = new PointF(-width/2+100,top-400);
					ep = new PointF(-width/2+400,top-400);
					dp.Lines.Add(sp,ep);
					sp = new PointF(-width/2,top-depth);
					ep = new PointF(-width/2,top-400);
					string strLength = "b";
					DimLayoutEnum layout = DimLayoutEnum.Left;
					DimensionObject dObj = new DimensionObject(sp,ep,strLength,layout,textLocation,calibrationSize,calibrationColumn,"");
					dp.Dimensions.Add(dObj);
					sp = new PointF(-width/2+100,top-400);
					ep = new PointF(-width/2+400,top-400);
					strLength = "c";
					layout = DimLayoutEnum.Above;
					dObj = new DimensionObject(sp,ep,strLength,layout,textLocation,calibrationSize,calibrationColumn,"");
					dp.Dimensions.Add(dObj);
				}
				else if(cboType.Text == "内折り"){
					// 内折り goes straight up to the beam bottom, then slopes to (0, 500). b is still
					// 700 and c is 250.
					sp = new PointF(-width/2+100,bottom);
					ep = new PointF(-width/2+100,top-depth);
					dp.Lines.Add(sp,ep);
					sp = new PointF(-width/2+100,top-depth);
					ep = new PointF(-width/2+350,top-400);
					dp.Lines.Add(sp,ep);
					sp = new PointF(-width/2,top-depth);
					ep = new PointF(-width/2,top-400);
					string strLength = "b";
					DimLayoutEnum layout = DimLayoutEnum.Left;
					DimensionObject dObj = new DimensionObject(sp,ep,strLength,layout,textLocation,calibrationSize,calibrationColumn,"");
					dp.Dimensions.Add(dObj);
					sp = new PointF(-width/2+100,top-400);
					ep = new PointF(-width/2+350,top-400);
					strLength = "c";
					layout = DimLayoutEnum.Above;
					dObj = new DimensionObject(sp,ep,strLength,layout,textLocation,calibrationSize,calibrationColumn,"");
					dp.Dimensions.Add(dObj);
				}
				//X軸で反転
				if(isBottom){
					// Mirroring about y = 0 turns the top anchorage into a bottom one. The beam
					// moves to y -900..200. No arcs or points are added here, so only lines,
					// strings and dimensions are mirrored.
					sp = new PointF(-10,0);
					ep = new PointF(10,0);
					LineObject baseLine = new LineObject(sp,ep);
					for(int i=0;i < dp.Lines.Count;i++){
						LineObject lObj = dp.Lines[i];
						lObj.Invert(baseLine);
					}
					for(int i=0;i < dp.Strings.Count;i++){
						StringObject sObj = dp.Strings[i];
						sizef = g.MeasureString(sObj.Text,font);
						size = new Size((int)sizef.Width,(int)sizef.Height);
						sizef = dp.ConvertToWcs(size);
						sObj.Invert(baseLine,sizef);
					}
					for(int i=0;i < dp.Dimensions.Count;i++){
						DimensionObject dObj = dp.Dimensions[i];
						dObj.Invert(baseLine);
					}
				}
			}
			catch(Exception ex){
				throw new ApplicationException(ex.Message);
			}
			finally{
				g.Dispose();
			}
		}
		//--------------------------------------------------------------
		// 壁の鉄筋詳細図・スラブへの定着
		//--------------------------------------------------------------
		private void DrawWallJointSlab(bool isBottom,bool isNothing) {
			Graphics g = dp.CreateGraphics();
			try {
				//定規を削除
				dp.ClearAll(false);
				//文字のフォント
				Font font = new Font("ＭＳ ゴシック",8);
				//寸法値・尺度表示のフォント
				dp.Dimensions.Font = new Font("ＭＳ ゴシック",9);
				dp.Dimensions.Color = Color.Navy;
				float calibrationSize = 100;
				float calibrationColumn = 150;
				
				dp.OffsetX = -0.5f * dp.XPitch * dp.XGrid;
				dp.OffsetY = -0.5f * dp.YPitch * dp.YGrid;
				// The wall is 400 thick at x -200..200, with its top at y = 100, and the slab
				// occupies y 100..500. The slab bars sit 70 inside each face, at y = 430 and y =
				// 170. The wall bar at x = 50 ends at y = 380, 120 below the slab top, so a (or b)
				// spans 280.
				float bottom = -1000;
				float top = 500;
				float height = 400;
				// The wall outline is drawn at width 2 before the colour changes.
				dp.Lines.Width = 2;
				//壁
				dp.Lines.Color = Color.DimGray;
				// The wall is open at the bottom and closed at y = 100 (top - height). Its label
				// is at x = 230, y = -500.
				PointF sp = new PointF(-height/2,bottom);
				PointF ep = new PointF(-height/2,top-height);
				dp.Lines.Add(sp,ep);
				sp = new PointF(-height/2,top-height);
				ep = new PointF(height/2,top-height);
				dp.Lines.Add(sp,ep);
				sp = new PointF(height/2,bottom);
				ep = new PointF(height/2,top-height);
				dp.Lines.Add(sp,ep);
				string strWall = "壁";
				SizeF sizef = g.MeasureString(strWall,font);
				Size size = new Size((int)sizef.Width,(int)sizef.Height);
				sizef = dp.ConvertToWcs(size);
				PointF ptWall = new PointF(height/2+30,top-1000);
				StringObject strObjWall = new StringObject(strWall,ptWall,0.0f,font,Color.Black);
				dp.Strings.Add(strObjWall);
				//スラブ
				if(!isNothing){
					dp.Lines.Color = Color.Silver;
					dp.Lines.Width = 2;
					// bottom doubles as the x extent, so the slab faces run across x -1000..1000
					// at y = 500 and y = 100.
					sp = new PointF(bottom,top);
					ep = new PointF(-bottom,top);
					dp.Lines.Add(sp,ep);
					sp = new PointF(bottom,top-height);
					ep = new PointF(-bottom,top-height);
					dp.Lines.Add(sp,ep);
					strWall = "ｽﾗﾌﾞ";
					sizef = g.MeasureString(strWall,font);
					size = new Size((int)sizef.Width,(int)sizef.Height);
					sizef = dp.ConvertToWcs(size);
					// The label starts at x = -900 and is centred on the slab mid-depth y = 300,
					// offset by half the measured text height.
					ptWall = new PointF(-900,top-height/2 + sizef.Height/2);
					strObjWall = new StringObject(strWall,ptWall,0.0f,font,Color.Black);
					dp.Strings.Add(strObjWall);
					// The slab bars are drawn thicker but still in Silver, because the colour is
					// not changed until the wall bar.
					dp.Lines.Width = 3;
					sp = new PointF(bottom,top-70);
					ep = new PointF(-bottom,top-70);
					dp.Lines.Add(sp,ep);
					sp = new PointF(bottom,top-height+70);
					ep = new PointF(-bottom,top-height+70);
					dp.Lines.Add(sp,ep);
				}
				//壁の主筋
				dp.Lines.Color = Color.Red;
				dp.Lines.Width = 3;
				DimTextLocationEnum textLocation = DimTextLocationEnum.Left;
				if(cboType.Text == "直線"){
					// The straight wall bar at x = 50 stops at y = 380. a is measured on the left
					// wall face from y = 100.
					sp = new PointF(50,-1000);
					ep = new PointF(50,top-120);
					dp.Lines.Add(sp,ep);
					sp = new PointF(-height/2,top-height);
					ep = new PointF(-height/2,top-120);
					string strLength = "a";
					DimLayoutEnum layout = DimLayoutEnum.Left;
					DimensionObject dObj = new DimensionObject(sp,ep,strLength,layout,textLocation,calibrationSize,calibrationColumn,"");
					dp.Dimensions.Add(dObj);
				}
				// 内曲げ and 外曲げ draw the same shape here: a 650-long leg toward +x at y = 380,
				// reaching x = 700.
				if(cboType.Text == "内曲げ" || cboType.Text == "外曲げ"){
					sp = new PointF(50,-1000);
					ep = new PointF(50,top-120);
					dp.Lines.Add(sp,ep);
					sp = new PointF(50,top-120);
					ep = new PointF(700,top-120);
					dp.Lines.Add(sp,ep);
					// The filled point is drawn only for 内曲げ and 外曲げ, the types that keep
					// cboReinforcedBar enabled.
					PointObject pObj = new PointObject(new PointF(50 +60,top-height +120));
					pObj.Color = Color.Blue;
					pObj.IsFill = true;
					dp.Points.Add(pObj);
					// b = 380 - 100 = 280 on the wall face, and c = 700 - 50 = 650 along the leg.
					sp = new PointF(-height/2,top-height);
					ep = new PointF(-height/2,top-120);
					string strLength = "b";
					DimLayoutEnum layout = DimLayoutEnum.Left;
					DimensionObject dObj = new DimensionObject(sp,ep,strLength,layout,textLocation,calibrationSize,calibrationColumn,"");
					dp.Dimensions.Add(dObj);
					sp = new PointF(50,top-120);
					ep = new PointF(700,top-120);
					strLength = "c";
					layout = DimLayoutEnum.Above;
					dObj = new DimensionObject(sp,ep,strLength,layout,textLocation,calibrationSize,calibrationColumn,"");
					dp.Dimensions.Add(dObj);
				}
				//X軸で反転
				if(isBottom){
					// Mirroring about y = 0 moves the wall top to y = -100 and the slab to y
					// -500..-100 for a bottom anchorage. Points are mirrored first, then lines and
					// dimensions.
					sp = new PointF(-10,0);
					ep = new PointF(10,0);
					LineObject baseLine = new LineObject(sp,ep);
					for(int i=0;i < dp.Points.Count;i++){
						PointObject pObj = dp.Points[i];
						pObj.Invert(baseLine);
					}
					for(int i=0;i < dp.Lines.Count;i++){
						LineObject lObj = dp.Lines[i];
						lObj.Invert(baseLine);
					}
					for(int i=0;i < dp.Dimensions.Count;i++){
						DimensionObject dObj = dp.Dimensions[i];
						dObj.Invert(baseLine);
					}
				}
			}
			catch(Exception ex){
				throw new ApplicationException(ex.Message);
			}
			finally{
				g.Dispose();
			}
		}
		//--------------------------------------------------------------
		// 壁の鉄筋詳細図・柱への定着
		//--------------------------------------------------------------
		private void DrawWallJointColumn() {
			Graphics g = dp.CreateGraphics();
			try {
				//定規を削除
				dp.ClearAll(false);
				//文字のフォント
				Font font = new Font("ＭＳ ゴシック",8);
				//寸法値・尺度表示のフォント
				dp.Dimensions.Font = new Font("ＭＳ ゴシック",9);
				dp.Dimensions.Color = Color.Navy;
				float calibrationSize = 100;
				float calibrationColumn = 150;
				
				dp.OffsetX = -0.5f * dp.XPitch * dp.XGrid;
				dp.OffsetY = -0.5f * dp.YPitch * dp.YGrid;
				// The column is a 900 square at x -450..450, y -550..350. The walls on both sides
				// are 350 thick (y 0..350), and the bar lies 100 inside the wall face, at y = 250.
				float left = -1000;
				float right = 1000;
				float width = 900;
				float height = 350;
				
				//柱
				dp.Lines.Color = Color.Silver;
				dp.Lines.Width = 2;
				// The column is a 900 square, from y = 350 - 900 = -550 up to 350. Its label is
				// centred at y = -250.
				PointF sp = new PointF(-width/2,height-width);
				PointF ep = new PointF(-width/2,height);
				dp.Lines.Add(sp,ep);
				sp = new PointF(-width/2,height);
				ep = new PointF(width/2,height);
				dp.Lines.Add(sp,ep);
				sp = new PointF(width/2,height);
				ep = new PointF(width/2,height-width);
				dp.Lines.Add(sp,ep);
				sp = new PointF(-width/2,height-width);
				ep = new PointF(width/2,height-width);
				dp.Lines.Add(sp,ep);
				string strColumn = "柱";
				SizeF sizef = g.MeasureString(strColumn,font);
				Size size = new Size((int)sizef.Width,(int)sizef.Height);
				sizef = dp.ConvertToWcs(size);
				PointF ptColumn = new PointF(-sizef.Width/2,height-width+300);
				StringObject strObjColumn = new StringObject(strColumn,ptColumn,0.0f,font,Color.Black);
				dp.Strings.Add(strObjColumn);
				//壁
				sp = new PointF(left,height);
				ep = new PointF(-width/2,height);
				dp.Lines.Add(sp,ep);
				sp = new PointF(left,0);
				ep = new PointF(-width/2,0);
				dp.Lines.Add(sp,ep);
				strColumn = "壁";
				sizef = g.MeasureString(strColumn,font);
				size = new Size((int)sizef.Width,(int)sizef.Height);
				sizef = dp.ConvertToWcs(size);
				ptColumn = new PointF(-width/2 -500,height/2);
				strObjColumn = new StringObject(strColumn,ptColumn,0.0f,font,Color.Black);
				dp.Strings.Add(strObjColumn);
				//相方（壁）
				dp.Lines.Color = Color.DimGray;
				// The anchored wall on the right is DimGray and closed by its end line at the
				// column face x = 450. Its label ends at x = 950.
				sp = new PointF(width/2,height);
				ep = new PointF(right,height);
				dp.Lines.Add(sp,ep);
				sp = new PointF(width/2,0);
				ep = new PointF(right,0);
				dp.Lines.Add(sp,ep);
				sp = new PointF(width/2,0);
				ep = new PointF(width/2,height);
				dp.Lines.Add(sp,ep);
				strColumn = "壁";
				sizef = g.MeasureString(strColumn,font);
				size = new Size((int)sizef.Width,(int)sizef.Height);
				sizef = dp.ConvertToWcs(size);
				ptColumn = new PointF(width/2+500 -sizef.Width,height/2);
				strObjColumn = new StringObject(strColumn,ptColumn,0.0f,font,Color.Black);
				dp.Strings.Add(strObjColumn);
				//柱の主筋
				dp.Lines.Color = Color.Red;
				dp.Lines.Width = 3;
				DimTextLocationEnum textLocation = DimTextLocationEnum.Left;
				// a spans x -250..450, which is 700.
				if(cboType.Text == "直線"){
					// The straight bar lies 100 below the top face, at y = 250, from x = -250 to
					// 1000. a is measured along the top face.
					sp = new PointF(-250,height-100);
					ep = new PointF(right,height-100);
					dp.Lines.Add(sp,ep);
					sp = new PointF(-250,height);
					ep = new PointF(width/2,height);
					string strLength = "a";
					DimLayoutEnum layout = DimLayoutEnum.Above;
					DimensionObject dObj = new DimensionObject(sp,ep,strLength,layout,textLocation,calibrationSize,calibrationColumn,"");
					dp.Dimensions.Add(dObj);
				}
				else if(cboType.Text == "内曲げ"){
					// 内曲げ starts at x = -100 and bends down 300 to y = -50. b = 450 - (-100) =
					// 550, and c = 300.
					sp = new PointF(-100,height-100);
					ep = new PointF(right,height-100);
					dp.Lines.Add(sp,ep);
					sp = new PointF(-100,height-100);
					ep = new PointF(-100,height-400);
					dp.Lines.Add(sp,ep);
					sp = new PointF(-100,height);
					ep = new PointF(width/2,height);
					string strLength = "b";
					DimLayoutEnum layout = DimLayoutEnum.Above;
					DimensionObject dObj = new DimensionObject(sp,ep,strLength,layout,textLocation,calibrationSize,calibrationColumn,"");
					dp.Dimensions.Add(dObj);
					sp = new PointF(-100,height-400);
					ep = new PointF(-100,height-100);
					strLength = "c";
					layout = DimLayoutEnum.Left;
					dObj = new DimensionObject(sp,ep,strLength,layout,textLocation,calibrationSize,calibrationColumn,"");
					dp.Dimensions.Add(dObj);
				}
				else if(cboType.Text == "内折り"){
					// 内折り slopes from (-100, 50) to the column face at (450, 250). b is 550 and c
					// is 200. This sketch is never mirrored.
					sp = new PointF(-100,height-300);
					ep = new PointF(width/2,height-100);
					dp.Lines.Add(sp,ep);
					sp = new PointF(width/2,height-100);
					ep = new PointF(right,height-100);
					dp.Lines.Add(sp,ep);
					sp = new PointF(-100,height);
					ep = new PointF(width/2,height);
					string strLength = "b";
					DimLayoutEnum layout = DimLayoutEnum.Above;
					DimensionObject dObj = new DimensionObject(sp,ep,strLength,layout,textLocation,calibrationSize,calibrationColumn,"");
					dp.Dimensions.Add(dObj);
					sp = new PointF(-100,height-300);
					ep = new PointF(-100,height-100);
					strLength = "c";
					layout = DimLayoutEnum.Left;
					dObj = new DimensionObject(sp,ep,strLength,layout,textLocation,calibrationSize,calibrationColumn,"");
					dp.Dimensions.Add(dObj);
				}
			}
			catch(Exception ex){
				throw new ApplicationException(ex.Message);
			}
			finally{
				g.Dispose();
			}
		}
		//--------------------------------------------------------------
		// 壁の鉄筋詳細図・壁への定着
		//--------------------------------------------------------------
		private void DrawWallJointWall(bool isNothing) {
			Graphics g = dp.CreateGraphics();
			try {
				//定規を削除
				dp.ClearAll(false);
				//文字のフォント
				Font font = new Font("ＭＳ ゴシック",8);
				//寸法値・尺度表示のフォント
				dp.Dimensions.Font = new Font("ＭＳ ゴシック",9);
				dp.Dimensions.Color = Color.Navy;
				float calibrationSize = 100;
				float calibrationColumn = 150;
				
				dp.OffsetX = -0.5f * dp.XPitch * dp.XGrid;
				dp.OffsetY = -0.5f * dp.YPitch * dp.YGrid;
				// left holds a y value: the upper face of the crossing wall, 500, whose lower face
				// is at 100. The rest follows the same layout as DrawWallJointSlab.
				float bottom = -1000;
				float left = 500;
				float height = 400;
				dp.Lines.Width = 2;
				//壁（左）
				dp.Lines.Color = Color.DimGray;
				// The wall below ends at y = 100 (500 - 400), exactly as in the slab sketch.
				PointF sp = new PointF(-height/2,bottom);
				PointF ep = new PointF(-height/2,left-height);
				dp.Lines.Add(sp,ep);
				sp = new PointF(-height/2,left-height);
				ep = new PointF(height/2,left-height);
				dp.Lines.Add(sp,ep);
				sp = new PointF(height/2,bottom);
				ep = new PointF(height/2,left-height);
				dp.Lines.Add(sp,ep);
				string strWall = "壁";
				SizeF sizef = g.MeasureString(strWall,font);
				Size size = new Size((int)sizef.Width,(int)sizef.Height);
				sizef = dp.ConvertToWcs(size);
				PointF ptWall = new PointF(height/2+30,left-1000);
				StringObject strObjWall = new StringObject(strWall,ptWall,0.0f,font,Color.Black);
				dp.Strings.Add(strObjWall);
				//壁（右）
				if(!isNothing){
					dp.Lines.Color = Color.Silver;
					dp.Lines.Width = 2;
					sp = new PointF(bottom,left);
					ep = new PointF(-bottom,left);
					dp.Lines.Add(sp,ep);
					sp = new PointF(bottom,left-height);
					ep = new PointF(-bottom,left-height);
					dp.Lines.Add(sp,ep);
					strWall = "壁";
					sizef = g.MeasureString(strWall,font);
					size = new Size((int)sizef.Width,(int)sizef.Height);
					sizef = dp.ConvertToWcs(size);
					ptWall = new PointF(-900,left-height/2 + sizef.Height/2);
					strObjWall = new StringObject(strWall,ptWall,0.0f,font,Color.Black);
					dp.Strings.Add(strObjWall);
					// The crossing wall's bars lie 70 inside each face, at y = 430 and y = 170, in
					// Silver at width 3.
					dp.Lines.Width = 3;
					sp = new PointF(bottom,left-70);
					ep = new PointF(-bottom,left-70);
					dp.Lines.Add(sp,ep);
					sp = new PointF(bottom,left-height+70);
					ep = new PointF(-bottom,left-height+70);
					dp.Lines.Add(sp,ep);
				}
				//壁（左）
				dp.Lines.Color = Color.Red;
				dp.Lines.Width = 3;
				DimTextLocationEnum textLocation = DimTextLocationEnum.Left;
				// The bar and dimensions match DrawWallJointSlab: a or b = 380 - 100 = 280, and c
				// = 650. No isBottom case exists here.
				if(cboType.Text == "直線"){
					sp = new PointF(50,bottom);
					ep = new PointF(50,left-120);
					dp.Lines.Add(sp,ep);
					sp = new PointF(-height/2,left-height);
					ep = new PointF(-height/2,left-120);
					string strLength = "a";
					DimLayoutEnum layout = DimLayoutEnum.Left;
					DimensionObject dObj = new DimensionObject(sp,ep,strLength,layout,textLocation,calibrationSize,calibrationColumn,"");
					dp.Dimensions.Add(dObj);
				}
				// As in the slab sketch, 内曲げ and 外曲げ share one drawing, including the blue point
				// at (110, 220).
				if(cboType.Text == "内曲げ" || cboType.Text == "外曲げ"){
					sp = new PointF(50,bottom);
					ep = new PointF(50,left-120);
					dp.Lines.Add(sp,ep);
					sp = new PointF(50,left-120);
					ep = new PointF(700,left-120);
					dp.Lines.Add(sp,ep);
					PointObject pObj = new PointObject(new PointF(50 +60,left-height +120));
					pObj.Color = Color.Blue;
					pObj.IsFill = true;
					dp.Points.Add(pObj);
					sp = new PointF(-height/2,left-height);
					ep = new PointF(-height/2,left-120);
					string strLength = "b";
					DimLayoutEnum layout = DimLayoutEnum.Left;
					DimensionObject dObj = new DimensionObject(sp,ep,strLength,layout,textLocation,calibrationSize,calibrationColumn,"");
					dp.Dimensions.Add(dObj);
					sp = new PointF(50,left-120);
					ep = new PointF(700,left-120);
					strLength = "c";
					layout = DimLayoutEnum.Above;
					dObj = new DimensionObject(sp,ep,strLength,layout,textLocation,calibrationSize,calibrationColumn,"");
					dp.Dimensions.Add(dObj);
				}
			}
			catch(Exception ex){
				throw new ApplicationException(ex.Message);
			}
			finally{
				g.Dispose();
			}
		}
		//--------------------------------------------------------------
		// 壁の鉄筋詳細図・壁端への定着
		//--------------------------------------------------------------
		private void DrawWallJointWallEnd() {
			Graphics g = dp.CreateGraphics();
			try {
				//定規を削除
				dp.ClearAll(false);
				//文字のフォント
				Font font = new Font("ＭＳ ゴシック",8);
				//寸法値・尺度表示のフォント
				dp.Dimensions.Font = new Font("ＭＳ ゴシック",9);
				dp.Dimensions.Color = Color.Navy;
				float calibrationSize = 100;
				float calibrationColumn = 150;
				
				dp.OffsetX = -0.5f * dp.XPitch * dp.XGrid;
				dp.OffsetY = -0.5f * dp.YPitch * dp.YGrid;
				// Corner layout: the horizontal wall spans y 100..500 from x = -400 to 1000, and
				// the other wall spans x -400..0 below y = 100.
				float top = 500;
				float right = 1000;
				float left = -400;
				float width = 400;
				float height = 400;

				//壁（左）
				dp.Lines.Color = Color.Silver;
				dp.Lines.Width = 2;
				// The horizontal wall is closed at its end x = -400 and open at x = 1000. Its
				// label is centred on y = 300 at x = 600.
				PointF sp = new PointF(left,top);
				PointF ep = new PointF(right,top);
				dp.Lines.Add(sp,ep);
				sp = new PointF(left,top-height);
				ep = new PointF(right,top-height);
				dp.Lines.Add(sp,ep);
				sp = new PointF(left,top-height);
				ep = new PointF(left,top);
				dp.Lines.Add(sp,ep);
				string strWall = "壁";
				SizeF sizef = g.MeasureString(strWall,font);
				Size size = new Size((int)sizef.Width,(int)sizef.Height);
				sizef = dp.ConvertToWcs(size);
				PointF ptWall = new PointF(600,top-height/2 + sizef.Height/2);
				StringObject strObjWall = new StringObject(strWall,ptWall,0.0f,font,Color.Black);
				dp.Strings.Add(strObjWall);
				dp.Lines.Width = 3;
				// Its bars run 70 inside each face from x = -330, in Silver at width 3.
				sp = new PointF(left +70,top-70);
				ep = new PointF(right,top-70);
				dp.Lines.Add(sp,ep);
				sp = new PointF(left +70,top-height+70);
				ep = new PointF(right,top-height+70);
				dp.Lines.Add(sp,ep);
				//相方（壁）
				dp.Lines.Width = 2;
				dp.Lines.Color = Color.DimGray;
				// The other wall runs from y = -1000 (-right) up to the lower face of the
				// horizontal wall, between x = -400 and x = 0.
				sp = new PointF(left,-right);
				ep = new PointF(left,top-height);
				dp.Lines.Add(sp,ep);
				sp = new PointF(left +width,-right);
				ep = new PointF(left +width,top-height);
				dp.Lines.Add(sp,ep);
				sp = new PointF(left,top-height);
				ep = new PointF(left +width,top-height);
				dp.Lines.Add(sp,ep);
				strWall = "壁";
				sizef = g.MeasureString(strWall,font);
				size = new Size((int)sizef.Width,(int)sizef.Height);
				sizef = dp.ConvertToWcs(size);
				ptWall = new PointF(left +width +30,-500);
				strObjWall = new StringObject(strWall,ptWall,0.0f,font,Color.Black);
				dp.Strings.Add(strObjWall);
				//壁の主筋
				dp.Lines.Color = Color.Red;
				dp.Lines.Width = 3;
				DimTextLocationEnum textLocation = DimTextLocationEnum.Left;
				// The bar is drawn the same for every type: up at x = -330 to y = 380, then 730
				// along the horizontal wall, giving b = 280 and c = 730.
				sp = new PointF(left +70,-right);
				ep = new PointF(left +70,top-120);
				dp.Lines.Add(sp,ep);
				sp = new PointF(left +70,top-120);
				ep = new PointF(left +800,top-120);
				dp.Lines.Add(sp,ep);
				// The blue point sits at (-280, 320), inside the bend, 50 right of the bar and 60
				// below its leg.
				PointObject pObj = new PointObject(new PointF(left +120,top-180));
				pObj.Color = Color.Blue;
				pObj.IsFill = true;
				dp.Points.Add(pObj);
				// b is measured on the outer face x = -400, from y = 100 to 380.
				sp = new PointF(left,top-height);
				ep = new PointF(left,top-120);
				string strLength = "b";
				DimLayoutEnum layout = DimLayoutEnum.Left;
				DimensionObject dObj = new DimensionObject(sp,ep,strLength,layout,textLocation,calibrationSize,calibrationColumn,"");
				dp.Dimensions.Add(dObj);
				sp = new PointF(left +70,top-120);
				ep = new PointF(left +800,top-120);
				strLength = "c";
				layout = DimLayoutEnum.Above;
				dObj = new DimensionObject(sp,ep,strLength,layout,textLocation,calibrationSize,calibrationColumn,"");
				dp.Dimensions.Add(dObj);
			}
			catch(Exception ex){
				throw new ApplicationException(ex.Message);
			}
			finally{
				g.Dispose();
			}
		}
		//--------------------------------------------------------------
		// スラブの鉄筋詳細図・梁への定着
		//--------------------------------------------------------------
		private void DrawSlabJointBeam(bool isNothing) {
			Graphics g = dp.CreateGraphics();
			try {
				//定規を削除
				dp.ClearAll(false);
				//文字のフォント
				Font font = new Font("ＭＳ ゴシック",8);
				//寸法値・尺度表示のフォント
				dp.Dimensions.Font = new Font("ＭＳ ゴシック",9);
				dp.Dimensions.Color = Color.Navy;
				float calibrationSize = 100;
				float calibrationColumn = 150;
				
				dp.OffsetX = -0.5f * dp.XPitch * dp.XGrid;
				dp.OffsetY = -0.5f * dp.YPitch * dp.YGrid;
				// left is the far x of the slab (1000) and right is the slab top y (500). The slab
				// is 250 thick and spans x 350..1000; the beam spans x -350..350 and y -600..500.
				float left = 1000;
				float right = 500;
				float width = 700;
				float depth = 1100;
				float height = 250;
				
				dp.Lines.Color = Color.DimGray;
				// The slab is drawn first in DimGray: its top at y = 500 from the beam face x =
				// 350 to 1000, its end line, and its bottom at y = 250.
				PointF sp = new PointF(width/2,right);
				PointF ep = new PointF(left,right);
				dp.Lines.Add(sp,ep);
				sp = new PointF(width/2,right);
				ep = new PointF(width/2,right-height);
				dp.Lines.Add(sp,ep);
				sp = new PointF(width/2,right-height);
				ep = new PointF(left,right-height);
				dp.Lines.Add(sp,ep);
				string strSlab = "ｽﾗﾌﾞ";
				SizeF sizef = g.MeasureString(strSlab,font);
				Size size = new Size((int)sizef.Width,(int)sizef.Height);
				sizef = dp.ConvertToWcs(size);
				// The slab label ends at x = 900 and sits 30 below the slab bottom.
				PointF ptSlab = new PointF(900-sizef.Width,right-height-30);
				StringObject strObjSlab = new StringObject(strSlab,ptSlab,0.0f,font,Color.Black);
				dp.Strings.Add(strObjSlab);
				//梁
				if(!isNothing){
					dp.Lines.Color = Color.Silver;
					dp.Lines.Width = 2;
					// The beam rectangle spans y from 500 - 1100 = -600 up to 500, and its label
					// is centred at y = -400.
					sp = new PointF(-width/2,right-depth);
					ep = new PointF(-width/2,right);
					dp.Lines.Add(sp,ep);
					sp = new PointF(-width/2,right);
					ep = new PointF(width/2,right);
					dp.Lines.Add(sp,ep);
					sp = new PointF(width/2,right);
					ep = new PointF(width/2,right-depth);
					dp.Lines.Add(sp,ep);
					sp = new PointF(-width/2,right-depth);
					ep = new PointF(width/2,right-depth);
					dp.Lines.Add(sp,ep);
					strSlab = "梁";
					sizef = g.MeasureString(strSlab,font);
					size = new Size((int)sizef.Width,(int)sizef.Height);
					sizef = dp.ConvertToWcs(size);
					ptSlab = new PointF(-sizef.Width/2,-400);
					strObjSlab = new StringObject(strSlab,ptSlab,0.0f,font,Color.Black);
					dp.Strings.Add(strObjSlab);
				}
				//相方（スラブ）
				if(m_Destination == "梁"){
					// This branch runs only when the destination is 梁, so isNothing is false and
					// the slab beyond is drawn in the Silver set for the beam. It covers x
					// -1000..-350.
					sp = new PointF(-left,right);
					ep = new PointF(-width/2,right);
					dp.Lines.Add(sp,ep);
					sp = new PointF(-width/2,right);
					ep = new PointF(-width/2,right-height);
					dp.Lines.Add(sp,ep);
					sp = new PointF(-left,right-height);
					ep = new PointF(-width/2,right-height);
					dp.Lines.Add(sp,ep);
					strSlab = "ｽﾗﾌﾞ";
					sizef = g.MeasureString(strSlab,font);
					size = new Size((int)sizef.Width,(int)sizef.Height);
					sizef = dp.ConvertToWcs(size);
					ptSlab = new PointF(-900,right-height-30);
					strObjSlab = new StringObject(strSlab,ptSlab,0.0f,font,Color.Black);
					dp.Strings.Add(strObjSlab);
				}
				//スラブの主筋
				dp.Lines.Color = Color.Red;
				dp.Lines.Width = 3;
				DimTextLocationEnum textLocation = DimTextLocationEnum.Left;
				// The bar lies 100 below the slab top, starting at x = -150, so a = 500 to the
				// beam face at x = 350.
				if(cboType.Text == "直線"){
					sp = new PointF(-150,right-100);
					ep = new PointF(left,right-100);
					dp.Lines.Add(sp,ep);
					sp = new PointF(-150,right);
					ep = new PointF(width/2,right);
					string strLength = "a";
					DimLayoutEnum layout = DimLayoutEnum.Above;
					DimensionObject dObj = new DimensionObject(sp,ep,strLength,layout,textLocation,calibrationSize,calibrationColumn,"");
					dp.Dimensions.Add(dObj);
				}
				else if(cboType.Text == "曲げ下げ"){
					// 曲げ下げ bends down 400 from y = 400 to y = 0 at x = -150. b is 500 along the
					// top and c is 400, measured at x = -200.
					sp = new PointF(-150,right-100);
					ep = new PointF(left,right-100);
					dp.Lines.Add(sp,ep);
					sp = new PointF(-150,right-100);
					ep = new PointF(-150,right-500);
					dp.Lines.Add(sp,ep);

					sp = new PointF(-150,right);
					ep = new PointF(width/2,right);
					string strLength = "b";
					DimLayoutEnum layout = DimLayoutEnum.Above;
					DimensionObject dObj = new DimensionObject(sp,ep,strLength,layout,textLocation,calibrationSize,calibrationColumn,"");
					dp.Dimensions.Add(dObj);
					sp = new PointF(-200,right-500);
					ep = new PointF(-200,right-100);
					strLength = "c";
					layout = DimLayoutEnum.Left;
					dObj = new DimensionObject(sp,ep,strLength,layout,textLocation,calibrationSize,calibrationColumn,"");
					dp.Dimensions.Add(dObj);
				}
				else if(cboType.Text == "折り下げ"){
					// 折り下げ slopes from (-150, 150) to the beam face at (350, 400). b is 500 and c
					// is 250. This sketch is never mirrored.
					sp = new PointF(-150,right-350);
					ep = new PointF(width/2,right-100);
					dp.Lines.Add(sp,ep);
					sp = new PointF(width/2,right-100);
					ep = new PointF(left,right-100);
					dp.Lines.Add(sp,ep);
					sp = new PointF(-150,right);
					ep = new PointF(width/2,right);
					string strLength = "b";
					DimLayoutEnum layout = DimLayoutEnum.Above;
					DimensionObject dObj = new DimensionObject(sp,ep,strLength,layout,textLocation,calibrationSize,calibrationColumn,"");
					dp.Dimensions.Add(dObj);
					sp = new PointF(-200,right-350);
					ep = new PointF(-200,right-100);
					strLength = "c";
					layout = DimLayoutEnum.Left;
					dObj = new DimensionObject(sp,ep,strLength,layout,textLocation,calibrationSize,calibrationColumn,"");
					dp.Dimensions.Add(dObj);
				}
			}
			catch(Exception ex){
				throw new ApplicationException(ex.Message);
			}
			finally{
				g.Dispose();
			}
		}
		#endregion
		#region メソッド "Check()"
		//--------------------------------------------------------------
		// 入力チェック
		//--------------------------------------------------------------
		private bool Check() {
			// The flag only ever turns false, so any single failing check makes the result false.
			bool flag = true;
			// Icons from a previous attempt are cleared first. The checks continue after the first
			// failure, so every failing field gets its own icon.
			Rcd.ClearErrIcon(err,this);

			// With no type selected, no length is checked. A type outside the lists below passes
			// without any length check, and cboReinforcedBar is never checked.
			if(cboType.SelectedIndex == -1){
				flag = false;
				err.SetError(cboType,"選択して下さい。");
			}
			else{
				// This prefix starts every preset-mode message, ahead of the fixed text asking for
				// a number.
				string mes = Rcd.FixLengthString;
				// Preset mode accepts a comma-separated list in each field. Each item must either
				// match an entry of Rcd.FixLength exactly or be numeric, and an empty field fails.
				// For example, "100,x" fails on "x" unless "x" is a preset entry.
				if(m_IsDefaultSetting){//デフォルトの定着設定
					// Only the fields a type uses are checked: 直線 checks a, the bend and fold
					// types check b and c, and フック checks all three. These match the fields left
					// enabled by cboType_SelectedIndexChanged.
					if(cboType.Text == "直線"){
						// An empty field fails outright. Otherwise it is split on commas with no
						// trimming, and each item is tested on its own.
						if(cboA.Text != string.Empty){
							string[] strList = cboA.Text.Split(',');
							for(int i=0;i < strList.Length;i++){
								// Contains here is the LINQ extension and uses exact string
								// equality. The numeric test runs only for items that match no
								// preset.
								if(!Rcd.FixLength.Contains(strList[i])){
									if(!Information.IsNumeric(strList[i])){
										flag = false;
										// Several bad items set the same message on the same field
										// again. They do not add more icons.
										err.SetError(cboA,mes +"または数値を入力して下さい。");
									}
								}
							}
						}
						else{
							flag = false;
							err.SetError(cboA,mes +"または数値を入力して下さい。");
						}
					}
					else if(cboType.Text == "曲げ下げ" || cboType.Text == "曲げ上げ" || cboType.Text == "折り下げ" || 
						cboType.Text == "折り上げ" || cboType.Text == "外曲げ" || cboType.Text == "内曲げ" || 
						cboType.Text == "外折り" || cboType.Text == "内折り"){
						// All eight bend and fold types check b and c, even though 外曲げ and 内曲げ
						// also keep the reinforcing bar enabled.
						if(cboB.Text != string.Empty){
							string[] strList = cboB.Text.Split(',');
							for(int i=0;i < strList.Length;i++){
								if(!Rcd.FixLength.Contains(strList[i])){
									if(!Information.IsNumeric(strList[i])){
										flag = false;
										err.SetError(cboB,mes +"または数値を入力して下さい。");
									}
								}
							}
						}
						else{
							flag = false;
							err.SetError(cboB,mes +"または数値を入力して下さい。");
						}
						if(cboC.Text != string.Empty){
							string[] strList = cboC.Text.Split(',');
							for(int i=0;i < strList.Length;i++){
								if(!Rcd.FixLength.Contains(strList[i])){
									if(!Information.IsNumeric(strList[i])){
										flag = false;
										err.SetError(cboC,mes +"または数値を入力して下さい。");
									}
								}
							}
						}
						else{
							flag = false;
							err.SetError(cboC,mes +"または数値を入力して下さい。");
						}
					}
					else if(cboType.Text == "フック"){
						// フック checks all three lengths with the same item-by-item rule.
						if(cboA.Text != string.Empty){
							string[] strList = cboA.Text.Split(',');
							for(int i=0;i < strList.Length;i++){
								if(!Rcd.FixLength.Contains(strList[i])){
									if(!Information.IsNumeric(strList[i])){
										flag = false;
										err.SetError(cboA,mes +"または数値を入力して下さい。");
									}
								}
							}
						}
						else{
							flag = false;
							err.SetError(cboA,mes +"または数値を入力して下さい。");
						}
						if(cboB.Text != string.Empty){
							string[] strList = cboB.Text.Split(',');
							for(int i=0;i < strList.Length;i++){
								if(!Rcd.FixLength.Contains(strList[i])){
									if(!Information.IsNumeric(strList[i])){
										flag = false;
										err.SetError(cboB,mes +"または数値を入力して下さい。");
									}
								}
							}
						}
						else{
							flag = false;
							err.SetError(cboB,mes +"または数値を入力して下さい。");
						}
						if(cboC.Text != string.Empty){
							string[] strList = cboC.Text.Split(',');
							for(int i=0;i < strList.Length;i++){
								if(!Rcd.FixLength.Contains(strList[i])){
									if(!Information.IsNumeric(strList[i])){
										flag = false;
										err.SetError(cboC,mes +"または数値を入力して下さい。");
									}
								}
							}
						}
						else{
							flag = false;
							err.SetError(cboC,mes +"または数値を入力して下さい。");
						}
					}
				}
				else{//個々の定着設定
					// Per-member mode takes one numeric value per field; a preset entry that is
					// not numeric fails here.
					if(cboType.Text == "直線"){
						// Information.IsNumeric sets no range, so a value such as "-5" or "0"
						// passes.
						if(!Information.IsNumeric(cboA.Text)){
							flag = false;
							err.SetError(cboA,"数値を入力して下さい。");
						}
					}
					else if(cboType.Text == "曲げ下げ" || cboType.Text == "曲げ上げ" || cboType.Text == "折り下げ" || 
						cboType.Text == "折り上げ" || cboType.Text == "外曲げ" || cboType.Text == "内曲げ" || 
						cboType.Text == "外折り" || cboType.Text == "内折り"){
						// The "0" that a type change writes into an unused field is never checked
						// here, because only the fields the type uses are tested.
						if(!Information.IsNumeric(cboB.Text)){
							flag = false;
							err.SetError(cboB,"数値を入力して下さい。");
						}
						if(!Information.IsNumeric(cboC.Text)){
							flag = false;
							err.SetError(cboC,"数値を入力して下さい。");
						}
					}
					else if(cboType.Text == "フック"){
						// フック needs a, b and c to be numeric. The disabled reinforcing bar is not
						// checked.
						if(!Information.IsNumeric(cboA.Text)){
							flag = false;
							err.SetError(cboA,"数値を入力して下さい。");
						}
						if(!Information.IsNumeric(cboB.Text)){
							flag = false;
							err.SetError(cboB,"数値を入力して下さい。");
						}
						if(!Information.IsNumeric(cboC.Text)){
							flag = false;
							err.SetError(cboC,"数値を入力して下さい。");
						}
					}
				}
			}
			// btnOk_Click uses this result to either keep the dialog open or clear m_Cancel and
			// close.
			return flag;
		}
		#endregion

		protected override void Dispose(bool disposing) {
			// components holds the error provider and the image list created with it. The child
			// controls, including the drawing panel, are disposed by the base Form through its
			// Controls collection.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナによって生成されたコード
		/// <summary>
		/// Only Load is wired in this designer code. Keep all other event wiring in AddHandler.
		/// </summary>
		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFixData));
			this.sts = new System.Windows.Forms.StatusStrip();
			this.sl = new System.Windows.Forms.ToolStripStatusLabel();
			this.err = new System.Windows.Forms.ErrorProvider(this.components);
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.lblType = new System.Windows.Forms.Label();
			this.cboType = new System.Windows.Forms.ComboBox();
			this.lblA = new System.Windows.Forms.Label();
			this.lblB = new System.Windows.Forms.Label();
			this.lblC = new System.Windows.Forms.Label();
			this.iml = new System.Windows.Forms.ImageList(this.components);
			this.lblReinforcedBar = new System.Windows.Forms.Label();
			this.cboReinforcedBar = new System.Windows.Forms.ComboBox();
			this.dp = new SYRALIO.DrawingPanel();
			this.cboA = new System.Windows.Forms.ComboBox();
			this.cboB = new System.Windows.Forms.ComboBox();
			this.cboC = new System.Windows.Forms.ComboBox();
			this.sts.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.err)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dp)).BeginInit();
			this.SuspendLayout();
			// 
			// sts
			// 
			this.sts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sl});
			this.sts.Location = new System.Drawing.Point(0, 209);
			this.sts.Name = "sts";
			this.sts.Size = new System.Drawing.Size(334, 22);
			this.sts.SizingGrip = false;
			this.sts.TabIndex = 12;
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
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.CausesValidation = false;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnCancel.Location = new System.Drawing.Point(255, 180);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(70, 25);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "ｷｬﾝｾﾙ";
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOk.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnOk.Location = new System.Drawing.Point(180, 180);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(70, 25);
			this.btnOk.TabIndex = 5;
			this.btnOk.Text = "OK";
			// 
			// lblType
			// 
			this.lblType.Location = new System.Drawing.Point(10, 10);
			this.lblType.Name = "lblType";
			this.lblType.Size = new System.Drawing.Size(50, 20);
			this.lblType.TabIndex = 7;
			this.lblType.Text = "形式:";
			this.lblType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cboType
			// 
			this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboType.FormattingEnabled = true;
			this.cboType.Location = new System.Drawing.Point(60, 10);
			this.cboType.Name = "cboType";
			this.cboType.Size = new System.Drawing.Size(100, 20);
			this.cboType.TabIndex = 0;
			// 
			// lblA
			// 
			this.lblA.Location = new System.Drawing.Point(10, 35);
			this.lblA.Name = "lblA";
			this.lblA.Size = new System.Drawing.Size(50, 20);
			this.lblA.TabIndex = 8;
			this.lblA.Text = "a:";
			this.lblA.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblB
			// 
			this.lblB.Location = new System.Drawing.Point(10, 60);
			this.lblB.Name = "lblB";
			this.lblB.Size = new System.Drawing.Size(50, 20);
			this.lblB.TabIndex = 9;
			this.lblB.Text = "b:";
			this.lblB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblC
			// 
			this.lblC.Location = new System.Drawing.Point(10, 85);
			this.lblC.Name = "lblC";
			this.lblC.Size = new System.Drawing.Size(50, 20);
			this.lblC.TabIndex = 10;
			this.lblC.Text = "c:";
			this.lblC.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// iml
			// 
			this.iml.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.iml.ImageSize = new System.Drawing.Size(160, 160);
			this.iml.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// lblReinforcedBar
			// 
			this.lblReinforcedBar.Location = new System.Drawing.Point(10, 110);
			this.lblReinforcedBar.Name = "lblReinforcedBar";
			this.lblReinforcedBar.Size = new System.Drawing.Size(50, 20);
			this.lblReinforcedBar.TabIndex = 11;
			this.lblReinforcedBar.Text = "補強筋:";
			this.lblReinforcedBar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cboReinforcedBar
			// 
			this.cboReinforcedBar.FormattingEnabled = true;
			this.cboReinforcedBar.Items.AddRange(new object[] {
            "D10",
            "D13",
            "D16",
            "D19",
            "D22",
            "D25",
            "D29",
            "D32",
            "D35",
            "D38",
            "D41",
            "D51"});
			this.cboReinforcedBar.Location = new System.Drawing.Point(60, 110);
			this.cboReinforcedBar.Name = "cboReinforcedBar";
			this.cboReinforcedBar.Size = new System.Drawing.Size(60, 20);
			this.cboReinforcedBar.TabIndex = 4;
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
			this.dp.Location = new System.Drawing.Point(170, 10);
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
			this.dp.SelectMode = SYRALIO.SelectModeEnum.Area;
			this.dp.Size = new System.Drawing.Size(160, 160);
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
			this.dp.TabIndex = 135;
			this.dp.TabStop = false;
			this.dp.TopMargin = 0;
			this.dp.TrimR = 500F;
			this.dp.UndoFileName = "";
			this.dp.XGrid = 20;
			this.dp.XMax = 2000F;
			this.dp.XPitch = 100F;
			this.dp.YGrid = 20;
			this.dp.YMax = 2000F;
			this.dp.YPitch = 100F;
			// 
			// cboA
			// 
			this.cboA.FormattingEnabled = true;
			this.cboA.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.cboA.Location = new System.Drawing.Point(60, 35);
			this.cboA.Name = "cboA";
			this.cboA.Size = new System.Drawing.Size(60, 20);
			this.cboA.TabIndex = 1;
			// 
			// cboB
			// 
			this.cboB.FormattingEnabled = true;
			this.cboB.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.cboB.Location = new System.Drawing.Point(60, 60);
			this.cboB.Name = "cboB";
			this.cboB.Size = new System.Drawing.Size(60, 20);
			this.cboB.TabIndex = 2;
			// 
			// cboC
			// 
			this.cboC.FormattingEnabled = true;
			this.cboC.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.cboC.Location = new System.Drawing.Point(60, 85);
			this.cboC.Name = "cboC";
			this.cboC.Size = new System.Drawing.Size(60, 20);
			this.cboC.TabIndex = 3;
			// 
			// frmFixData
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(334, 231);
			this.Controls.Add(this.cboC);
			this.Controls.Add(this.cboB);
			this.Controls.Add(this.cboA);
			this.Controls.Add(this.dp);
			this.Controls.Add(this.cboReinforcedBar);
			this.Controls.Add(this.lblReinforcedBar);
			this.Controls.Add(this.lblC);
			this.Controls.Add(this.lblB);
			this.Controls.Add(this.lblA);
			this.Controls.Add(this.cboType);
			this.Controls.Add(this.lblType);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.sts);
			this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmFixData";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.frmFixData_Load);
			this.sts.ResumeLayout(false);
			this.sts.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.err)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dp)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
