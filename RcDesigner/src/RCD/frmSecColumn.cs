/*
 * Edits one column section held in the Rcd model. The caller sets Id and then Code. LoadSection
 * then finds the section by id, or by floor and name, or by name alone; when none matches it
 * clears the inputs. While the user edits, three handlers (CommonData_Changed, BaseData_Changed
 * and TopData_Changed) redraw the column-base preview dpBase, the column-top preview dpTop, or
 * both. Each redraw goes through DrawSection, which builds a BarColumn from the current inputs
 * with GetBar and asks SecColumn for the hoop, main-bar and tie geometry. m_AvoidChangeEvent
 * silences those handlers while code fills inputs, and no handler is wired until Load runs.
 * btnUpdate runs Check, finds or creates the section, writes the inputs into it, refreshes the
 * caller's panels and rebuilds the section-list rows.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using SYRALIO;

namespace RCD
{
	public partial class frmSecColumn : System.Windows.Forms.Form
	{
        /// <summary>
        /// The model that owns SecColumns, the floor list and the section ids. Every lookup and
        /// every save goes through it. It is set once in the constructor.
        /// </summary>
        private Rcd m_Rcd = null;
		/// <summary>
		/// The caller's panel, refreshed after each save.
		/// </summary>
		private DrawingPanel m_Dp = null;
		/// <summary>
		/// Optional. When set, its Dp is refreshed after each save; when null, that refresh is
		/// skipped.
		/// </summary>
		private frmElevation m_FormElevation = null;
		/// <summary>
		/// Optional. When set, its Table and ChildTable rows are rewritten by UpdateSectionList
		/// after each save; when null, the list is left as it was.
		/// </summary>
		private frmSectionList m_FormSectionList = null;
		/// <summary>
		/// The section being edited, or null for a section not yet saved. LoadSection sets it,
		/// btnUpdate may replace it by a fresh lookup, and Load uses null to decide whether to fill
		/// in default covers.
		/// </summary>
		private SecColumn m_Column = null;
		/// <summary>
		/// 0 means the section has no id yet; btnUpdate then assigns one.
		/// </summary>
		private int m_Id = 0;
		/// <summary>
		/// Changed only by a two-part Code value, so a later one-part code keeps the floor given
		/// earlier.
		/// </summary>
		private string m_Floor = string.Empty;
		/// <summary>
		/// The code last passed in through Code. LoadSection uses it for the title and for the name
		/// lookup.
		/// </summary>
		private string m_Code = string.Empty;
		/// <summary>
		/// Set to true by every change handler and by the shape handler. Set back to false only
		/// after btnUpdate has written the section successfully.
		/// </summary>
		private bool m_Changed = false;
		/// <summary>
		/// Set while inputs are filled in code so change handlers neither redraw nor mark the form
		/// changed.
		/// </summary>
		private bool m_AvoidChangeEvent = false;
		/// <summary>
		/// The panel under the mouse, or null; keys and wheel act on it.
		/// </summary>
		private DrawingPanel m_SelectedDp = null;

        #region 初期化
        /// <summary>
        /// SetComboList reads m_Rcd, so it runs after the assignment.
        /// </summary>
        public frmSecColumn(Rcd rcd, DrawingPanel dp)
		{
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
            m_Rcd = rcd;
			// Stored only so btnUpdate can call Refresh on it. The form never draws into this
			// panel itself.
			m_Dp = dp;
            SetComboList();
		}

		/// <summary>
		/// Write-only. If it is left unset, a save refreshes only the panel passed to the
		/// constructor.
		/// </summary>
		public frmElevation FormElevation
		{
			set { m_FormElevation = value; }
		}

		/// <summary>
		/// Write-only. If it is left unset, a save skips UpdateSectionList and only the model
		/// changes.
		/// </summary>
		public frmSectionList FormSectionList
		{
			set { m_FormSectionList = value; }
		}
        #endregion

        /// <summary>
        /// The caller sets this before Code to load by id. After a save it holds the id of the
        /// saved section: the new id for a new section, or the stored id for an existing one.
        /// </summary>
        public int Id
		{
			get { return m_Id; }
			set { m_Id = value; }
		}

		/// <summary>
		/// Write-only, and it loads the section at once. Id must be set beforehand, because
		/// LoadSection looks up by m_Id when it is above 0.
		/// </summary>
		public string Code
		{
			set
			{
				// Splitting on '|' separates an optional floor from the code. A plain "C1" gives
				// one part.
				String[] st = value.Split('|');
				// "floor|code" sets both parts, e.g. "3F|C1" gives floor "3F" and code "C1". Any
				// other count of parts takes the first as the code and leaves m_Floor as it was.
				if (st.Length == 2)
				{
					m_Floor = st[0];
					m_Code = st[1];
				}
				else
				{
					m_Code = st[0];
				}
				// This value is temporary. LoadSection writes the found section's name back into
				// the box, or Initialize clears the box when nothing matches.
				txtCode.Text = m_Code;
				// LoadSection wraps its failures in an ApplicationException. This setter does not
				// catch it, so the exception reaches whoever assigned Code.
				LoadSection(m_Floor, m_Code);
			}
		}

		/// <summary>
		/// Runs once, when the form is first shown. A section already loaded through Code is left
		/// as loaded. A new or unmatched section gets default covers, no corner bars and a single
		/// shared arrangement. The handlers are wired last.
		/// </summary>
		private void frmSecColumn_Load(object sender, System.EventArgs e)
		{
			try
			{
				// This overwrites any title LoadSection set before the form was shown, so after
				// Load the title shows no floor, code or id.
				this.Text = "柱断面:";
				// m_Column is null here when Code was never set, or when LoadSection found no
				// match and ran Initialize.
				if (m_Column == null)
				{
                    // Defaults are taken in order north, east, south, west.
                    float[] def = Rcd.CoverDefaultColumn;
                    txtKn.Text = def[0].ToString();
                    txtKe.Text = def[1].ToString();
                    txtKs.Text = def[2].ToString();
                    txtKw.Text = def[3].ToString();
                    // With 無 selected, DrawSection, btnUpdate and UpdateSectionList all ignore
                    // txtInterval, so the "0" below is only a starting value.
                    cboCorner.Text = "無";
					txtInterval.Text = "0";
                    chkIsSameBarArrangement.Checked = true;
                    // CheckedChanged is not wired until AddHandler runs in the finally block, so
                    // the handler is called directly. This zeroes and disables the top inputs for
                    // a new section.
                    chkIsSameBarArrangement_CheckedChanged(chkIsSameBarArrangement, System.EventArgs.Empty);
				}
			}
			catch (Exception ex)
			{
				// A failure while filling defaults is shown as a warning and the form stays open.
				// The handlers are still wired by the finally block.
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
				// Handlers are wired only after the defaults above are filled in, so filling them
				// raises no redraws. Being in finally, they are wired even when filling fails.
				// This is the only call, so each handler is attached once per form.
				AddHandler();
			}
		}

		/// <summary>
		/// Runs before the focused control sees the key. The method returns the base result instead
		/// of true, so the key is not consumed: an arrow key that pans a panel still reaches the
		/// focused text box or spinner.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Zoom and pan keys act only while the mouse is over a drawing panel.
			if (m_SelectedDp != null)
			{
				DrawingPanel dp = m_SelectedDp;
				// The cursor's screen position is converted into the panel's client coordinates,
				// so the zoom is centred under the mouse rather than at the panel's origin.
				Point p = dp.PointToClient(new Point(System.Windows.Forms.Cursor.Position.X, System.Windows.Forms.Cursor.Position.Y));
				// Modifier bits are masked off, so Shift or Ctrl with these keys acts the same.
				Keys key = keyData & Keys.KeyCode;
				// Keys other than the seven handled below pass through with no effect on the
				// panels.
				switch (key)
				{
					case Keys.Home:
						// Home sets the zoom factor to 1.0; PageUp and PageDown scale by 1.2 and
						// 0.8 about the cursor.
						dp.Zoom(p, 1.0F);
						break;
					case Keys.PageUp:
						dp.Zoom(p, 1.2F);
						break;
					case Keys.PageDown:
						dp.Zoom(p, 0.8F);
						break;
					case Keys.Left:
						// Pan steps are 50 drawing units, one grid pitch as set in DrawSection.
						dp.Shift(-50.0F, 0.0F);
						break;
					case Keys.Right:
						dp.Shift(50.0F, 0.0F);
						break;
					case Keys.Up:
						// Up and Down shift the drawing by +50 and -50 in Y, the same step as Left
						// and Right use in X.
						dp.Shift(0.0F, 50.0F);
						break;
					case Keys.Down:
						dp.Shift(0.0F, -50.0F);
						break;
				}
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

        #region イベント
        /// <summary>
        /// Shows a one-line hint in the status bar, chosen by the hovered control's Name.
        /// AddHandler wires this to every input and to btnUpdate. Renaming a control in the
        /// designer silently drops it to the default case, which blanks the bar.
        /// </summary>
        private void Control_MouseEnter(object sender, System.EventArgs e)
		{
			Control c = (Control)sender;
			switch (c.Name)
			{
				case "cboFloor":
					sl.Text = "階を選択します。";
					break;
                case "txtCode":
                    sl.Text = "符号を入力します。";
                    break;
                case "cboKind":
                    sl.Text = "柱種別を選択します。";
                    break;
                case "cboShape":
					sl.Text = "形状を選択します。";
					break;
				case "txtX":
					// The hint is chosen when the mouse arrives, from the shape selected at that
					// moment. Any shape other than 矩形, including no selection, gets the diameter
					// text.
					if (this.cboShape.Text == "矩形")
						sl.Text = "X方向寸法(mm)をします。";
					else
						sl.Text = "直径(mm)をします。";
					break;
				case "txtY":
					if (this.cboShape.Text == "矩形")
						sl.Text = "Y方向寸法(mm)をします。";
					else
						sl.Text = "直径(mm)をします。";
					break;
				case "txtKn":
					sl.Text = "北側かぶり(mm)を入力します。";
					break;
				case "txtKe":
					sl.Text = "東側かぶり(mm)を入力します。";
					break;
				case "txtKs":
					sl.Text = "南側かぶり(mm)を入力します。";
					break;
				case "txtKw":
					sl.Text = "西側かぶり(mm)を入力します。";
					break;
				case "cboFc":
					sl.Text = "FCを選択します。";
					break;
				case "cboMainBar":
					sl.Text = "主筋径を選択します。";
					break;
				case "cboMainStrength":
					sl.Text = "主筋鋼種を選択します。";
					break;
				case "cboCorner":
					sl.Text = "ｺｰﾅｰの寄せ筋区分を選択します。";
					break;
				case "txtInterval":
					sl.Text = "寄せ筋とする場合のあき寸法(mm)を入力します。";
					break;
				case "cboBandBar":
					sl.Text = "帯筋径を選択します。";
					break;
				case "cboBandStrength":
					sl.Text = "帯筋鋼種を選択します。";
					break;
				case "cboBandShape":
					sl.Text = "帯筋形状を選択します。";
					break;
				case "cboCoreShape":
					sl.Text = "中子筋形状を選択します。";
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
                case "chkIsSameBarArrangement":
                    sl.Text = "柱頭・柱脚が同一配筋の場合、ﾁｪｯｸします。";
                    break;
                // Base and top controls with the same role share one case, so the two tabs show
                // identical hints.
                case "nudBMainX1":
                case "nudTMainX1":
					sl.Text = "X方向1段筋の本数を入力します。※平面配置上で縦に並ぶ1段目の主筋本数";
					break;
				case "nudBMainY1":
                case "nudTMainY1":
					sl.Text = "Y方向1段筋の本数を入力します。※平面配置上で横に並ぶ1段目の主筋本数";
					break;
				case "nudBMainX2":
                case "nudTMainX2":
					sl.Text = "X方向2段筋の本数を入力します。※平面配置上で縦に並ぶ2段目の主筋本数";
					break;
				case "nudBMainY2":
                case "nudTMainY2":
					sl.Text = "Y方向2段筋の本数を入力します。※平面配置上で横に並ぶ2段目の主筋本数";
					break;
				case "nudBBandX":
                case "nudTBandX":
					sl.Text = "X方向せん断補強筋の本数を入力します。※2を超えた本数は横置きの中子筋本数";
					break;
				case "nudBBandY":
                case "nudTBandY":
					sl.Text = "Y方向せん断補強筋の本数を入力します。※2を超えた本数は縦置きの中子筋本数";
					break;
				case "txtBBandPitch":
                case "txtTBandPitch":
					sl.Text = "せん断補強筋のﾋﾟｯﾁ(mm)を入力します。";
					break;
				case "nudBSpacingX":
                case "nudTSpacingX":
					sl.Text = "X方向巾止筋の本数を入力します。※横置きの巾止筋本数";
					break;
				case "nudBSpacingY":
                case "nudTSpacingY":
					sl.Text = "Y方向巾止筋の本数を入力します。※縦置きの巾止筋本数";
					break;
				case "txtBSpacingPitch":
                case "txtTSpacingPitch":
					sl.Text = "巾止筋のﾋﾟｯﾁ(mm)を入力します。";
					break;
				case "btnUpdate":
					sl.Text = "ﾃﾞｰﾀを更新します。";
					break;
				// Controls with no case of their own clear the bar instead of leaving the previous
				// hint on it.
				default:
					sl.Text = string.Empty;
					break;
			}
		}

		/// <summary>
		/// Clears the status text whichever control was left, so a hint never outlives the hover.
		/// </summary>
		private void Control_MouseLeave(object sender, System.EventArgs e)
		{
			sl.Text = string.Empty;
		}

		/// <summary>
		/// Switches the inputs between the rectangular and circular layouts. Any text other than
		/// 矩形, including an empty selection, gets the circular layout. The handler does not check
		/// m_AvoidChangeEvent, so it also runs when code changes or clears the shape.
		/// </summary>
		private void cboShape_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (this.cboShape.Text == "矩形")
				{
					this.lblSize.Text = "DXxDY:";
                    this.lblSizeX.Visible = true;
                    this.txtY.Visible = true;
					this.txtKw.Visible = true;
					this.txtKe.Visible = true;
					this.txtKs.Visible = true;

					// Returning to 矩形 restores the "X1:" and "X:" labels that the circular layout
					// replaced with "N:".
					this.lblBMainX1.Text = "X1:";
                    this.lblBMainY1.Visible = true;
                    this.nudBMainY1.Visible = true;
                    this.lblBMainX2.Visible = true;
                    this.nudBMainX2.Visible = true;
                    this.lblBMainY2.Visible = true;
                    this.nudBMainY2.Visible = true;
					this.lblBBandX.Text = "X:";
					this.lblBBandY.Visible = true;
                    this.nudBBandY.Visible = true;
                    // Lowering a NumericUpDown Maximum below its current Value clamps the Value.
                    // This raises ValueChanged, which redraws through BaseData_Changed or
                    // TopData_Changed.
                    this.nudBBandX.Maximum = new decimal(6);
					this.nudBSpacingX.Maximum = new decimal(3);
					this.nudBSpacingY.Maximum = new decimal(3);
					this.lblTMainX1.Text = "X1:";
                    this.lblTMainY1.Visible = true;
                    this.nudTMainY1.Visible = true;
                    this.lblTMainX2.Visible = true;
                    this.nudTMainX2.Visible = true;
                    this.lblTMainY2.Visible = true;
                    this.nudTMainY2.Visible = true;
					this.lblTBandX.Text = "X:";
					this.lblTBandY.Visible = true;
                    this.nudTBandY.Visible = true;
                    this.nudTBandX.Maximum = new decimal(6);
					this.nudTSpacingX.Maximum = new decimal(3);
					this.nudTSpacingY.Maximum = new decimal(3);
				}
				else
				{
					// A circle has a single size, its diameter, labelled D. Only the north cover
					// box stays visible, which matches btnUpdate keeping only Kn for a circle.
					this.lblSize.Text = "D:";
                    this.lblSizeX.Visible = false;
                    this.txtY.Visible = false;
					this.txtKw.Visible = false;
					this.txtKe.Visible = false;
					this.txtKs.Visible = false;

					// For a circle the X1 box carries the total main-bar count. GetBar and
					// btnUpdate store it as NofMain, and the BandX box as NofBand.
					this.lblBMainX1.Text = "N:";
					this.lblBMainY1.Visible = false;
                    this.nudBMainY1.Visible = false;
					this.lblBMainX2.Visible = false;
					this.nudBMainX2.Visible = false;
					this.lblBMainY2.Visible = false;
					this.nudBMainY2.Visible = false;
					this.lblBBandX.Text = "N:";
					this.lblBBandY.Visible = false;
					this.nudBBandY.Visible = false;
					// A circular section allows at most 4 hoop legs and 1 tie bar per direction.
					// Counts above these are clamped when the shape switches to 円形.
					this.nudBBandX.Maximum = new decimal(4);
					this.nudBSpacingX.Maximum = new decimal(1);
					this.nudBSpacingY.Maximum = new decimal(1);
					this.lblTMainX1.Text = "N:";
					this.lblTMainY1.Visible = false;
					this.nudTMainY1.Visible = false;
					this.lblTMainX2.Visible = false;
					this.nudTMainX2.Visible = false;
					this.lblTMainY2.Visible = false;
					this.nudTMainY2.Visible = false;
					this.lblTBandX.Text = "N:";
					this.lblTBandY.Visible = false;
					this.nudTBandY.Visible = false;
					this.nudTBandX.Maximum = new decimal(4);
					this.nudTSpacingX.Maximum = new decimal(1);
					this.nudTSpacingY.Maximum = new decimal(1);
				}
				// LoadSection calls this handler with the form as sender. The cast then yields
				// null and drawing is skipped, because LoadSection has already drawn both panels.
				// A real combo change redraws the base, and the top only when it is reinforced
				// separately.
				ComboBox c = sender as ComboBox;
				if (c != null)
				{
					this.DrawSection(true);
                    if (!chkIsSameBarArrangement.Checked)
                        this.DrawSection(false);
				}
				// This also runs when LoadSection applies the layout, so a freshly loaded section
				// opens with m_Changed set and btnUpdate enabled.
				m_Changed = true;
                btnUpdate.Enabled = true;
            }
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

		}

		/// <summary>
		/// Handles inputs shared by column base and column top: the size, covers, corner settings
		/// and the three bar groups. Every accepted change redraws the base, and the top too when
		/// it is reinforced separately. The method returns without drawing or marking a change
		/// while m_AvoidChangeEvent is set, or while a size or cover box holds text that is not yet
		/// numeric.
		/// </summary>
		private void CommonData_Changed(object sender, System.EventArgs e)
		{
			try
			{
				if (m_AvoidChangeEvent) return;
				// Exactly one of t and c is non-null, depending on whether a text box or a combo
				// raised the event. The as-casts pick the branch without throwing.
				TextBox t = sender as TextBox;
				ComboBox c = sender as ComboBox;
				if (t != null)
				{
					// Only the size and cover boxes are filtered here. txtInterval passes straight
					// through. When a corner kind is chosen and that text is not numeric,
					// DrawSection throws, and the catch below shows the message.
					if (t == txtX || t == txtY)
					{
                    	// Sizes under 100 and covers under 10 neither redraw nor mark a change.
                    	// Typing 600 therefore passes "6" and "60" without drawing.
                    	if (!Information.IsNumeric(t.Text)) return;
						float f = Convert.ToSingle(t.Text);
						if (f < 100) return;
					}
                    if (t == txtKw || t == txtKe || t == txtKs || t == txtKn)
                    {
                        if (!Information.IsNumeric(t.Text)) return;
                        float f = Convert.ToSingle(t.Text);
                        if (f < 10) return;
                    }
				}
				else if (c != null)
				{
					// Choosing a bar size resets its grade to that size's default.
					if (c == cboMainBar) cboMainStrength.Text = Rcd.GetDefaultBarStrength(cboMainBar.Text);
					else if (c == cboBandBar) cboBandStrength.Text = Rcd.GetDefaultBarStrength(cboBandBar.Text);
					else if (c == cboSpacingBar) cboSpacingStrength.Text = Rcd.GetDefaultBarStrength(cboSpacingBar.Text);
				}
				// When the grade set above moves the grade combo's selection, its
				// SelectedIndexChanged re-enters this handler first. One bar-size change can
				// therefore draw the panels twice.
				this.DrawSection(true);
				// With one shared arrangement the top panel is left blank, as the check-box
				// handler cleared it.
				if (!chkIsSameBarArrangement.Checked) 
					this.DrawSection(false);
				m_Changed = true;
                btnUpdate.Enabled = true;
            }
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Switches between one shared arrangement and separate base and top arrangements. Load
		/// calls it directly. It does not check m_AvoidChangeEvent, so it also runs when
		/// LoadSection flips the check box. In that case LoadSection overwrites the copied top
		/// values later from TopBar.
		/// </summary>
		private void chkIsSameBarArrangement_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (this.chkIsSameBarArrangement.Checked)
				{
                    this.nudTMainX1.Value = 0;
                    this.nudTMainY1.Value = 0;
                    this.nudTMainX2.Value = 0;
                    this.nudTMainY2.Value = 0;
                    this.nudTBandX.Value = 0;
                    this.nudTBandY.Value = 0;
                    // The top pitch is set to "0" rather than blank. This keeps the text numeric,
                    // so GetBar can parse it during the top redraws these assignments raise.
                    this.txtTBandPitch.Text = "0";
                    this.nudTSpacingX.Value = 0;
                    this.nudTSpacingY.Value = 0;
                    this.txtTSpacingPitch.Text = "0";
                    // Disabling the group stops the user from editing top values while they are
                    // meant to stay zero. Code can still set them.
                    this.grpTop.Enabled = false;
					// Clearing the top panel must come last. Each zeroing above raises
					// TopData_Changed once handlers are attached, and that handler redraws the top
					// panel. Clearing earlier would leave a stale drawing behind.
					this.dpTop.ClearAll(false);
				}
				else
				{
                    // Splitting starts the top from a copy of the base counts and pitches. The
                    // final DrawSection draws the top even if no copied value changed.
                    this.nudTMainX1.Value = this.nudBMainX1.Value;
                    this.nudTMainY1.Value = this.nudBMainY1.Value;
                    this.nudTMainX2.Value = this.nudBMainX2.Value;
                    this.nudTMainY2.Value = this.nudBMainY2.Value;
                    this.nudTBandX.Value = this.nudBBandX.Value;
                    this.nudTBandY.Value = this.nudBBandY.Value;
                    this.txtTBandPitch.Text = this.txtBBandPitch.Text;
                    this.nudTSpacingX.Value = this.nudBSpacingX.Value;
                    this.nudTSpacingY.Value = this.nudBSpacingY.Value;
                    this.txtTSpacingPitch.Text = this.txtBSpacingPitch.Text;
                    this.grpTop.Enabled = true;
					this.DrawSection(false);
				}
				m_Changed = true;
                btnUpdate.Enabled = true;
            }
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Wired to every count and pitch on the base tabs. While values are loaded or reset in
		/// code it returns at once, because m_AvoidChangeEvent is set.
		/// </summary>
		private void BaseData_Changed(object sender, System.EventArgs e)
		{
			try
			{
				if (m_AvoidChangeEvent) return;
				// Base tab edits redraw only the base panel. With one arrangement the top panel
				// stays cleared.
				this.DrawSection(true);
				m_Changed = true;
                btnUpdate.Enabled = true;
            }
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Wired to every count and pitch on the top tabs. It can fire while grpTop is disabled,
		/// because the check-box handler sets these values in code. The zeroed values then draw
		/// briefly before that handler clears the panel.
		/// </summary>
		private void TopData_Changed(object sender, System.EventArgs e)
		{
			try
			{
				if (m_AvoidChangeEvent) return;
				this.DrawSection(false);
				m_Changed = true;
                btnUpdate.Enabled = true;
            }
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

        /// <summary>
        /// Changing tabs only changes which layers are shown; nothing is regenerated. The handler
        /// also runs when DrawSection or Check select a tab in code.
        /// </summary>
        private void tab_SelectedIndexChanged(object sender, EventArgs e)
		{
			TabControl t = (TabControl)sender;
			// The sender's name picks which panel's layers to toggle.
			SetLayerStatus(t.Name == "tabBase");
		}

		/// <summary>
		/// Saves the form into the model. The order is: validate with Check, find the target
		/// section, ask for confirmation, write all fields, refresh the views, then add a new
		/// section and sync the list table. A failure anywhere is shown as a warning and leaves the
		/// button enabled.
		/// </summary>
		private void btnUpdate_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!Check()) 
				{
					MessageBox.Show("入力に不備があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

                // An exact floor-and-name match is preferred, then a name-only match. A name-only
                // match may lie on another floor, and saving then moves it to the selected floor.
                // If floor or code is empty, m_Column keeps what LoadSection found.
                if (this.cboFloor.Text != string.Empty && this.txtCode.Text != string.Empty)
                    m_Column = m_Rcd.SecColumns.Find(delegate(SecColumn c) { return c.Floor == this.cboFloor.Text && c.Name == this.txtCode.Text; });
                // The name-only search runs only after the floor-and-name search fails, and only
                // when a code was entered.
                if (m_Column == null)
                {
					if (txtCode.Text != string.Empty)
                        m_Column = m_Rcd.SecColumns.Find(delegate(SecColumn c) { return c.Name == this.txtCode.Text; });
                }

				// The two prompts differ only in wording: add versus overwrite. Cancel returns
				// before anything is written. m_Column still keeps whatever the lookup above
				// found.
				if (m_Column == null)
				{
					DialogResult r = MessageBox.Show("新規断面として追加します。よろしいですか？", Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
					if (r == DialogResult.Cancel) return;
				}
				else
				{
					DialogResult r = MessageBox.Show("既存断面に上書きします。よろしいですか？", Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
					if (r == DialogResult.Cancel) return;
				}

				// isNew decides two later steps: whether a fresh id is assigned, and whether the
				// section is appended to SecColumns at the end.
				bool isNew = false;
				if (m_Column == null) 
				{
					isNew = true;
					m_Column = new SecColumn();
					// A new section gets the largest existing section id plus one, e.g. 12 becomes
					// 13.
					int n = m_Rcd.GetMaxSectionId();
					m_Id = n + 1;
				}

				// An existing section keeps its stored id, and m_Id is synced to that id.
				// UpdateSectionList then finds the right row even if the form was opened under
				// another id.
				if (isNew) m_Column.Id = m_Id;
				else m_Id = m_Column.Id;
                // Floor and name are overwritten from the inputs. A section found by name alone
                // therefore moves to the floor selected now.
                m_Column.Floor = this.cboFloor.Text;
				m_Column.Name = this.txtCode.Text;
                m_Column.Kind = this.cboKind.Text;
                m_Column.Shape = this.cboShape.Text;
                m_Column.Fc = this.cboFc.Text;
				if (m_Column.Shape == "矩形")
				{
					// Check has already confirmed that these texts are numeric for a rectangle, so
					// the conversions here parse the values it accepted.
					m_Column.Size = new SizeF(Convert.ToSingle(this.txtX.Text), Convert.ToSingle(this.txtY.Text));
					m_Column.Kn = Convert.ToSingle(this.txtKn.Text);
					m_Column.Ke = Convert.ToSingle(this.txtKe.Text);
					m_Column.Ks = Convert.ToSingle(this.txtKs.Text);
					m_Column.Kw = Convert.ToSingle(this.txtKw.Text);
					m_Column.KindCorner = this.cboCorner.Text;
					// The interval is parsed only when a corner kind is chosen, mirroring Check,
					// which validates the text only in that case.
					m_Column.Interval = this.cboCorner.Text != "無" ? Convert.ToSingle(this.txtInterval.Text) : 0;
                }
				else
				{
					// A circle stores its diameter as both width and height. Only the north cover
					// is kept; the other covers and the corner interval are zeroed and the corner
					// kind is forced to 無.
					m_Column.Size = new SizeF(Convert.ToSingle(this.txtX.Text), Convert.ToSingle(this.txtX.Text));
					m_Column.Kn = Convert.ToSingle(this.txtKn.Text);
					m_Column.Ke = 0;
					m_Column.Ks = 0;
					m_Column.Kw = 0;
					m_Column.KindCorner = "無";
					m_Column.Interval = 0;
                }
                // The flag is written before the bar data, and LoadSection later uses it to decide
                // whether to read Bar or BaseBar and TopBar.
                m_Column.IsSameBarArrangement = this.chkIsSameBarArrangement.Checked;
                // With one arrangement only Bar is written. Otherwise BaseBar and TopBar are
                // written, sharing bar sizes, grades and shapes but taking counts and pitches from
                // their own tabs.
                if (m_Column.IsSameBarArrangement)
                {
                    // The existing BarColumn is reused rather than replaced. Fields this branch
                    // does not write keep their earlier values: NofMain and NofBand on a
                    // rectangle, the X1 to Y2 counts on a circle, and SpacingPitch when there are
                    // no tie bars.
                    if (m_Column.Bar == null) m_Column.Bar = new BarColumn();
                    m_Column.Bar.MainBar.Bar = this.cboMainBar.Text;
                    m_Column.Bar.MainBar.Strength = this.cboMainStrength.Text;
                    m_Column.Bar.BandBar.Bar = this.cboBandBar.Text;
                    m_Column.Bar.BandBar.Strength = this.cboBandStrength.Text;
                    m_Column.Bar.BandShape = this.cboBandShape.Text;
                    m_Column.Bar.CoreShape = this.cboCoreShape.Text;
                    m_Column.Bar.SpacingBar.Bar = this.cboSpacingBar.Text;
                    m_Column.Bar.SpacingBar.Strength = this.cboSpacingStrength.Text;
                    m_Column.Bar.SpacingShape = this.cboSpacingShape.Text;
                    if (m_Column.Shape == "矩形")
                    {
                        m_Column.Bar.NofMainX1 = (int)this.nudBMainX1.Value;
                        m_Column.Bar.NofMainY1 = (int)this.nudBMainY1.Value;
                        m_Column.Bar.NofMainX2 = (int)this.nudBMainX2.Value;
                        m_Column.Bar.NofMainY2 = (int)this.nudBMainY2.Value;
                        m_Column.Bar.NofBandX = (int)this.nudBBandX.Value;
                        m_Column.Bar.NofBandY = (int)this.nudBBandY.Value;
                    }
                    else
                    {
                        // Circle: the visible X1 and X boxes supply the total main-bar count and
                        // the hoop count.
                        m_Column.Bar.NofMain = (int)this.nudBMainX1.Value;
                        m_Column.Bar.NofBand = (int)this.nudBBandX.Value;
                    }
                    // Check has validated the base hoop pitch as a number above 0 for both shapes.
                    m_Column.Bar.BandPitch = Convert.ToSingle(this.txtBBandPitch.Text);
                    m_Column.Bar.NofSpacingX = (int)this.nudBSpacingX.Value;
                    m_Column.Bar.NofSpacingY = (int)this.nudBSpacingY.Value;
                    // The tie-bar pitch is read only when tie bars exist. Check validates it only
                    // in that case, so its text may not be numeric otherwise.
                    if (m_Column.Bar.NofSpacingX > 0 || m_Column.Bar.NofSpacingY > 0)
                        m_Column.Bar.SpacingPitch = Convert.ToSingle(this.txtBSpacingPitch.Text);
                }
                else
                {
                    // With separate arrangements Bar is not touched, just as BaseBar and TopBar
                    // are not touched in the branch above.
                    if (m_Column.BaseBar == null) m_Column.BaseBar = new BarColumn();
                    m_Column.BaseBar.MainBar.Bar = this.cboMainBar.Text;
                    m_Column.BaseBar.MainBar.Strength = this.cboMainStrength.Text;
                    m_Column.BaseBar.BandBar.Bar = this.cboBandBar.Text;
                    m_Column.BaseBar.BandBar.Strength = this.cboBandStrength.Text;
                    m_Column.BaseBar.BandShape = this.cboBandShape.Text;
                    m_Column.BaseBar.CoreShape = this.cboCoreShape.Text;
                    m_Column.BaseBar.SpacingBar.Bar = this.cboSpacingBar.Text;
                    m_Column.BaseBar.SpacingBar.Strength = this.cboSpacingStrength.Text;
                    m_Column.BaseBar.SpacingShape = this.cboSpacingShape.Text;
                    if (m_Column.Shape == "矩形")
                    {
                        m_Column.BaseBar.NofMainX1 = (int)this.nudBMainX1.Value;
                        m_Column.BaseBar.NofMainY1 = (int)this.nudBMainY1.Value;
                        m_Column.BaseBar.NofMainX2 = (int)this.nudBMainX2.Value;
                        m_Column.BaseBar.NofMainY2 = (int)this.nudBMainY2.Value;
                        m_Column.BaseBar.NofBandX = (int)this.nudBBandX.Value;
                        m_Column.BaseBar.NofBandY = (int)this.nudBBandY.Value;
                    }
                    else
                    {
                        m_Column.BaseBar.NofMain = (int)this.nudBMainX1.Value;
                        m_Column.BaseBar.NofBand = (int)this.nudBBandX.Value;
                    }
                    m_Column.BaseBar.BandPitch = Convert.ToSingle(this.txtBBandPitch.Text);
                    m_Column.BaseBar.NofSpacingX = (int)this.nudBSpacingX.Value;
                    m_Column.BaseBar.NofSpacingY = (int)this.nudBSpacingY.Value;
                    if (m_Column.BaseBar.NofSpacingX > 0 || m_Column.BaseBar.NofSpacingY > 0)
                        m_Column.BaseBar.SpacingPitch = Convert.ToSingle(this.txtBSpacingPitch.Text);

                    // TopBar repeats the base's sizes, grades and shapes because both sides share
                    // one set of combos. Only its counts and pitches come from the top tabs.
                    if (m_Column.TopBar == null) m_Column.TopBar = new BarColumn();
                    m_Column.TopBar.MainBar.Bar = this.cboMainBar.Text;
                    m_Column.TopBar.MainBar.Strength = this.cboMainStrength.Text;
                    m_Column.TopBar.BandBar.Bar = this.cboBandBar.Text;
                    m_Column.TopBar.BandBar.Strength = this.cboBandStrength.Text;
                    m_Column.TopBar.BandShape = this.cboBandShape.Text;
                    m_Column.TopBar.CoreShape = this.cboCoreShape.Text;
                    m_Column.TopBar.SpacingBar.Bar = this.cboSpacingBar.Text;
                    m_Column.TopBar.SpacingBar.Strength = this.cboSpacingStrength.Text;
                    m_Column.TopBar.SpacingShape = this.cboSpacingShape.Text;
                    if (m_Column.Shape == "矩形")
                    {
                        m_Column.TopBar.NofMainX1 = (int)this.nudTMainX1.Value;
                        m_Column.TopBar.NofMainY1 = (int)this.nudTMainY1.Value;
                        m_Column.TopBar.NofMainX2 = (int)this.nudTMainX2.Value;
                        m_Column.TopBar.NofMainY2 = (int)this.nudTMainY2.Value;
                        m_Column.TopBar.NofBandX = (int)this.nudTBandX.Value;
                        m_Column.TopBar.NofBandY = (int)this.nudTBandY.Value;
                    }
                    else
                    {
                        m_Column.TopBar.NofMain = (int)this.nudTMainX1.Value;
                        m_Column.TopBar.NofBand = (int)this.nudTBandX.Value;
                    }
                    m_Column.TopBar.BandPitch = Convert.ToSingle(this.txtTBandPitch.Text);
                    m_Column.TopBar.NofSpacingX = (int)this.nudTSpacingX.Value;
                    m_Column.TopBar.NofSpacingY = (int)this.nudTSpacingY.Value;
                    if (m_Column.TopBar.NofSpacingX > 0 || m_Column.TopBar.NofSpacingY > 0)
                        m_Column.TopBar.SpacingPitch = Convert.ToSingle(this.txtTSpacingPitch.Text);
                }
				m_Dp.Refresh();
				// The elevation view is optional, and when it is absent only the caller's panel is
				// refreshed.
				if (m_FormElevation != null) m_FormElevation.Dp.Refresh();

				// Existing sections are edited in place, so only a new one is added to the list.
				if (isNew) m_Rcd.SecColumns.Add(m_Column);
				// UpdateSectionList reads the on-screen inputs, not m_Column, and keys the rows by
				// the m_Id settled above.
				if (m_FormSectionList != null) this.UpdateSectionList();
				m_Changed = false;
				// Cleared only after every write succeeded. An exception above leaves m_Changed
				// set and the button enabled.
				m_Rcd.ColumnChanged = true;
				// Disabling the button marks the form as saved. Any later change handler enables
				// it again.
				btnUpdate.Enabled = false;
			}
			catch (Exception ex)
			{
				// An exception partway through leaves the fields already written on m_Column in
				// place. An error from UpdateSectionList arrives after the model has been fully
				// updated.
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Remembers the hovered panel so ProcessCmdKey and dp_MouseWheel act on it.
		/// </summary>
		private void dp_MouseEnter(object sender, System.EventArgs e)
		{
			m_SelectedDp = (DrawingPanel)sender;
		}

		/// <summary>
		/// Leaving either panel clears the target, so keys stop zooming or panning until the mouse
		/// returns to a panel.
		/// </summary>
		private void dp_MouseLeave(object sender, System.EventArgs e)
		{
			m_SelectedDp = null;
		}

		/// <summary>
		/// Zooms the hovered panel about the cursor and then recentres the mouse on the panel.
		/// Nothing happens when no panel is hovered.
		/// </summary>
		private void dp_MouseWheel(object sender, MouseEventArgs e)
		{
			if (m_SelectedDp == null) return;
			DrawingPanel dp = m_SelectedDp;
			// As with the keys, the screen cursor is mapped into the panel's own coordinates so
			// the zoom stays under the mouse.
			Point p = dp.PointToClient(new Point(System.Windows.Forms.Cursor.Position.X, System.Windows.Forms.Cursor.Position.Y));
			// A zero delta counts as wheel up and zooms in.
			if (e.Delta >= 0)
				dp.Zoom(p, 1.2F);
			else
				dp.Zoom(p, 0.8F);
			// dp.Left and dp.Top are relative to the group box, so the group offset is added to
			// reach form coordinates. After each wheel step the cursor moves to the panel centre.
			Point pCenter = this.PointToScreen(new Point(dp.Left + dp.Width / 2, dp.Top + dp.Height / 2));
			if (dp == dpBase)
				System.Windows.Forms.Cursor.Position = new Point(grpBase.Left + pCenter.X, grpBase.Top + pCenter.Y);
			else
				System.Windows.Forms.Cursor.Position = new Point(grpTop.Left + pCenter.X, grpTop.Top + pCenter.Y);
		}
        #endregion
        #region 私的処理
        /// <summary>
        /// Wires every handler the form uses, except Load, which the designer wires. cboFloor,
        /// txtCode, cboKind and cboFc get only hint handlers, so editing them neither redraws nor
        /// enables btnUpdate. Calling this a second time would attach each handler again and run it
        /// twice per event.
        /// </summary>
        private void AddHandler()
		{
			this.cboFloor.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.cboKind.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
			this.txtCode.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
			this.cboShape.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
			this.txtX.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
			this.txtY.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
			this.txtKn.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
			this.txtKe.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
			this.txtKs.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
			this.txtKw.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
			this.cboFc.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
			this.cboMainBar.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
			this.cboMainStrength.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
			this.cboCorner.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
			this.txtInterval.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
			this.cboBandBar.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
			this.cboBandStrength.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
			this.cboBandShape.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
			this.cboCoreShape.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
			this.cboSpacingBar.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
			this.cboSpacingStrength.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
			this.cboSpacingShape.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.chkIsSameBarArrangement.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.nudBMainX1.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.nudTMainX1.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
			this.nudBMainY1.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.nudTMainY1.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
			this.nudBMainX2.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.nudTMainX2.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
			this.nudBMainY2.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.nudTMainY2.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
			this.nudBBandX.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.nudTBandX.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
			this.nudBBandY.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.nudTBandY.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
			this.txtBBandPitch.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.txtTBandPitch.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
			this.nudBSpacingX.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.nudTSpacingX.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
			this.nudBSpacingY.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.nudTSpacingY.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
			this.txtBSpacingPitch.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.txtTSpacingPitch.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.btnUpdate.MouseEnter += new System.EventHandler(this.Control_MouseEnter);

            // The leave list mirrors the enter list, so every control that shows a hint also
            // clears it.
            this.cboFloor.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.cboKind.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.txtCode.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
			this.cboShape.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
			this.txtX.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
			this.txtY.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
			this.txtKn.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
			this.txtKe.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
			this.txtKs.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
			this.txtKw.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
			this.cboFc.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
			this.cboMainBar.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
			this.cboMainStrength.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
			this.cboCorner.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
			this.txtInterval.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
			this.cboBandBar.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
			this.cboBandStrength.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
			this.cboBandShape.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
			this.cboCoreShape.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
			this.cboSpacingBar.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
			this.cboSpacingStrength.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
			this.cboSpacingShape.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.chkIsSameBarArrangement.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.nudBMainX1.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.nudTMainX1.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
			this.nudBMainY1.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.nudTMainY1.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
			this.nudBMainX2.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.nudTMainX2.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
			this.nudBMainY2.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.nudTMainY2.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
			this.nudBBandX.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.nudTBandX.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
			this.nudBBandY.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.nudTBandY.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
			this.txtBBandPitch.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.txtTBandPitch.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
			this.nudBSpacingX.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.nudTSpacingX.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
			this.nudBSpacingY.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.nudTSpacingY.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
			this.txtBSpacingPitch.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.txtTSpacingPitch.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.btnUpdate.MouseLeave += new System.EventHandler(this.Control_MouseLeave);

            // Both tab controls share one handler, which tells them apart by Name.
            this.tabBase.SelectedIndexChanged += new System.EventHandler(this.tab_SelectedIndexChanged);
            this.tabTop.SelectedIndexChanged += new System.EventHandler(this.tab_SelectedIndexChanged);

            // The shape combo has its own handler because it changes the layout. The remaining
            // change events are split between CommonData_Changed, BaseData_Changed and
            // TopData_Changed, according to which panel the input affects.
            this.cboShape.SelectedIndexChanged += new System.EventHandler(this.cboShape_SelectedIndexChanged);
            this.txtX.TextChanged += new System.EventHandler(this.CommonData_Changed);
			this.txtY.TextChanged += new System.EventHandler(this.CommonData_Changed);
			this.txtKw.TextChanged += new System.EventHandler(this.CommonData_Changed);
			this.txtKe.TextChanged += new System.EventHandler(this.CommonData_Changed);
			this.txtKs.TextChanged += new System.EventHandler(this.CommonData_Changed);
			this.txtKn.TextChanged += new System.EventHandler(this.CommonData_Changed);
			this.cboMainBar.SelectedIndexChanged += new System.EventHandler(this.CommonData_Changed);
			this.cboMainStrength.SelectedIndexChanged += new System.EventHandler(this.CommonData_Changed);
			this.cboCorner.SelectedIndexChanged += new System.EventHandler(this.CommonData_Changed);
			this.txtInterval.TextChanged += new System.EventHandler(this.CommonData_Changed);
			this.cboBandBar.SelectedIndexChanged += new System.EventHandler(this.CommonData_Changed);
			this.cboBandStrength.SelectedIndexChanged += new System.EventHandler(this.CommonData_Changed);
			this.cboBandShape.SelectedIndexChanged += new System.EventHandler(this.CommonData_Changed);
			this.cboCoreShape.SelectedIndexChanged += new System.EventHandler(this.CommonData_Changed);
			this.cboSpacingBar.SelectedIndexChanged += new System.EventHandler(this.CommonData_Changed);
			this.cboSpacingStrength.SelectedIndexChanged += new System.EventHandler(this.CommonData_Changed);
			this.cboSpacingShape.SelectedIndexChanged += new System.EventHandler(this.CommonData_Changed);
			// The check box gets a dedicated handler because it copies or zeroes the top tab
			// values, not just redraws.
			this.chkIsSameBarArrangement.CheckedChanged += new System.EventHandler(this.chkIsSameBarArrangement_CheckedChanged);
            // Every base tab input redraws only dpBase through BaseData_Changed.
            this.nudBMainX1.ValueChanged += new System.EventHandler(this.BaseData_Changed);
			this.nudBMainX2.ValueChanged += new System.EventHandler(this.BaseData_Changed);
			this.nudBMainY1.ValueChanged += new System.EventHandler(this.BaseData_Changed);
			this.nudBMainY2.ValueChanged += new System.EventHandler(this.BaseData_Changed);
			this.nudBBandX.ValueChanged += new System.EventHandler(this.BaseData_Changed);
			this.nudBBandY.ValueChanged += new System.EventHandler(this.BaseData_Changed);
			this.txtBBandPitch.TextChanged += new System.EventHandler(this.BaseData_Changed);
			this.nudBSpacingX.ValueChanged += new System.EventHandler(this.BaseData_Changed);
			this.nudBSpacingY.ValueChanged += new System.EventHandler(this.BaseData_Changed);
			this.txtBSpacingPitch.TextChanged += new System.EventHandler(this.BaseData_Changed);
			// Every top tab input redraws only dpTop through TopData_Changed.
			this.nudTMainX1.ValueChanged += new System.EventHandler(this.TopData_Changed);
			this.nudTMainX2.ValueChanged += new System.EventHandler(this.TopData_Changed);
			this.nudTMainY1.ValueChanged += new System.EventHandler(this.TopData_Changed);
			this.nudTMainY2.ValueChanged += new System.EventHandler(this.TopData_Changed);
			this.nudTBandX.ValueChanged += new System.EventHandler(this.TopData_Changed);
			this.nudTBandY.ValueChanged += new System.EventHandler(this.TopData_Changed);
			this.txtTBandPitch.TextChanged += new System.EventHandler(this.TopData_Changed);
			this.nudTSpacingX.ValueChanged += new System.EventHandler(this.TopData_Changed);
			this.nudTSpacingY.ValueChanged += new System.EventHandler(this.TopData_Changed);
			this.txtTSpacingPitch.TextChanged += new System.EventHandler(this.TopData_Changed);
            // Until Load has run, the button has no Click handler, so pressing it does nothing.
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);

            // The enter and leave handlers feed m_SelectedDp, which both the wheel handler and
            // ProcessCmdKey need before they act.
            this.dpBase.MouseEnter += new System.EventHandler(this.dp_MouseEnter);
			this.dpTop.MouseEnter += new System.EventHandler(this.dp_MouseEnter);
			this.dpBase.MouseLeave += new System.EventHandler(this.dp_MouseLeave);
			this.dpTop.MouseLeave += new System.EventHandler(this.dp_MouseLeave);
			this.dpBase.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.dp_MouseWheel);
			this.dpTop.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.dp_MouseWheel);
		}

		/// <summary>
		/// Resets the inputs when LoadSection finds no section. It runs inside LoadSection's
		/// m_AvoidChangeEvent span and sets the flag again itself. cboKind, cboCorner and the
		/// arrangement check box are not reset, so they keep their previous values.
		/// </summary>
		private void Initialize()
		{
			try
			{
				// The flag stops the text and value changes below from drawing. The shape combo is
				// the exception.
				m_AvoidChangeEvent = true;
                // cboShape_SelectedIndexChanged does not check m_AvoidChangeEvent. Clearing the
                // shape still lays out the inputs, and an empty shape gets the circular layout.
                this.cboFloor.SelectedIndex = -1;
                this.txtCode.Text = string.Empty;
				// Index -1 blanks the shape, which cboShape_SelectedIndexChanged treats as
				// circular. With handlers wired, it may draw from the size and cover text still
				// present, because those boxes are cleared afterwards.
				this.cboShape.SelectedIndex = -1;
				this.txtX.Text = string.Empty;
				this.txtY.Text = string.Empty;
				this.cboFc.SelectedIndex = -1;
				this.txtKw.Text = string.Empty;
				this.txtKe.Text = string.Empty;
				this.txtKs.Text = string.Empty;
				this.txtKn.Text = string.Empty;
				this.cboMainBar.SelectedIndex = -1;
				this.cboMainStrength.SelectedIndex = -1;
				this.txtInterval.Text = string.Empty;
				this.cboBandBar.SelectedIndex = -1;
				this.cboBandStrength.SelectedIndex = -1;
				this.cboBandShape.SelectedIndex = -1;
				this.cboCoreShape.SelectedIndex = -1;
				this.cboSpacingBar.SelectedIndex = -1;
				this.cboSpacingStrength.SelectedIndex = -1;
				this.cboSpacingShape.SelectedIndex = -1;
				// A blank section starts with 2 main bars and 2 hoop legs each way, no second
				// layer and no tie bars.
				this.nudBMainX1.Value = 2;
				this.nudBMainY1.Value = 2;
				this.nudBMainX2.Value = 0;
				this.nudBMainY2.Value = 0;
				this.nudBBandX.Value = 2;
				this.nudBBandY.Value = 2;
				this.txtBBandPitch.Text = string.Empty;
				this.nudBSpacingX.Value = 0;
				this.nudBSpacingY.Value = 0;
				this.txtBSpacingPitch.Text = string.Empty;
				// The top tab gets the same starting counts as the base, not zeros, whether or not
				// the arrangement check box is ticked.
				this.nudTMainX1.Value = 2;
				this.nudTMainY1.Value = 2;
				this.nudTMainX2.Value = 0;
				this.nudTMainY2.Value = 0;
				this.nudTBandX.Value = 2;
				this.nudTBandY.Value = 2;
				this.txtTBandPitch.Text = string.Empty;
				this.nudTSpacingX.Value = 0;
				this.nudTSpacingY.Value = 0;
				this.txtTSpacingPitch.Text = string.Empty;
            }
            catch (Exception e)
            {
                // Rethrown with the method name appended so the caller's message shows where it
                // failed.
                throw new System.ApplicationException(e.Message + "(" + this.Name + ".Initialize)");
            }
			finally
			{
				// The flag is cleared even on failure, so later user edits are not silently
				// ignored.
				m_AvoidChangeEvent = false;
			}
		}

        /// <summary>
        /// Fills every input from the matching section with change events silenced, draws the
        /// panels, then applies the shape layout. When nothing matches it calls Initialize instead.
        /// Failures are rethrown as ApplicationException tagged with the method name.
        /// </summary>
        private void LoadSection(string floor, string code)
        {
            try
            {
                // Raised while inputs are assigned below, so the text, value and combo handlers
                // return early. cboShape and the arrangement check box have handlers that ignore
                // the flag.
                m_AvoidChangeEvent = true;
                // The id in the title is m_Id as set by the caller. It reads 0 for a lookup by
                // name.
                if (floor != string.Empty)
                    this.Text = "柱断面:" + floor + code + " (ID=" + m_Id.ToString() + ")";
                else
                    this.Text = "柱断面:" + code + " (ID=" + m_Id.ToString() + ")";
                // An id above 0 wins; otherwise floor and name, then name alone.
                if (m_Id > 0)
                {
                    // A lookup by id ignores floor and code entirely. An unknown id leaves
                    // m_Column null and blanks the form.
                    m_Column = m_Rcd.SecColumns.Find(delegate(SecColumn c) { return c.Id == m_Id; });
                }
                else
                {
                    // The floor-and-name match comes first, so the same code on two floors
                    // resolves to the requested floor when that floor has it.
                    m_Column = m_Rcd.SecColumns.Find(delegate(SecColumn c) { return c.Name == code && c.Floor == floor; });
                    if (m_Column == null)
						m_Column = m_Rcd.SecColumns.Find(delegate(SecColumn c) { return c.Name == code; });
				}
                if (m_Column != null)
                {
                    // The floor shown is the one passed in, not the section's stored floor.
                    this.cboFloor.Text = floor;
                    this.txtCode.Text = m_Column.Name;
                    this.cboKind.Text = m_Column.Kind;
                    // When handlers are already wired and the shape changes, this assignment runs
                    // cboShape_SelectedIndexChanged at once with the combo as sender. That call
                    // may draw from values still left in the other boxes before they are loaded.
                    this.cboShape.Text = m_Column.Shape;
                    // A saved circle stores its diameter in both Width and Height, so txtY also
                    // receives the diameter.
                    this.txtX.Text = m_Column.Size.Width.ToString();
                    this.txtY.Text = m_Column.Size.Height.ToString();
                    this.cboFc.Text = m_Column.Fc;
                    this.txtKw.Text = m_Column.Kw.ToString();
                    this.txtKe.Text = m_Column.Ke.ToString();
                    this.txtKs.Text = m_Column.Ks.ToString();
                    this.txtKn.Text = m_Column.Kn.ToString();
                    // One arrangement reads Bar; otherwise the base tab reads BaseBar.
                    BarColumn b = m_Column.Bar;
                    if (m_Column.IsSameBarArrangement)
                    {
                        chkIsSameBarArrangement.Checked = true;
                        this.grpTop.Enabled = false;
                    }
                    else
                    {
                        chkIsSameBarArrangement.Checked = false;
                        this.grpTop.Enabled = true;
                        b = m_Column.BaseBar;
                    }
                    this.cboMainBar.Text = b.MainBar.Bar;
                    this.cboMainStrength.Text = b.MainBar.Strength;
                    // The corner kind and interval belong to the section itself, not to a
                    // BarColumn, so they load the same way for either arrangement.
                    this.cboCorner.Text = m_Column.KindCorner;
                    this.txtInterval.Text = m_Column.Interval.ToString();
                    this.cboBandBar.Text = b.BandBar.Bar;
                    this.cboBandStrength.Text = b.BandBar.Strength;
                    this.cboBandShape.Text = b.BandShape;
                    this.cboCoreShape.Text = b.CoreShape;
                    this.cboSpacingBar.Text = b.SpacingBar.Bar;
                    this.cboSpacingStrength.Text = b.SpacingBar.Strength;
                    this.cboSpacingShape.Text = b.SpacingShape;
                    if (m_Column.Shape == "矩形")
                    {
                        // NumericUpDown.Value throws when a stored count lies outside the
                        // control's range. This surfaces as the ApplicationException below.
                        this.nudBMainX1.Value = b.NofMainX1;
                        this.nudBMainY1.Value = b.NofMainY1;
                        this.nudBMainX2.Value = b.NofMainX2;
                        this.nudBMainY2.Value = b.NofMainY2;
                        this.nudBBandX.Value = b.NofBandX;
                        this.nudBBandY.Value = b.NofBandY;
                    }
                    else
                    {
                        // A circle fills only the X1 and X boxes, from NofMain and NofBand. The
                        // hidden rectangle boxes keep their earlier values.
                        this.nudBMainX1.Value = b.NofMain;
                        this.nudBBandX.Value = b.NofBand;
                    }
                    this.txtBBandPitch.Text = b.BandPitch.ToString();
                    this.nudBSpacingX.Value = b.NofSpacingX;
                    this.nudBSpacingY.Value = b.NofSpacingY;
                    // The tie pitch is shown even with no tie bars. btnUpdate and GetBar read it
                    // back only when a tie count is above 0.
                    this.txtBSpacingPitch.Text = b.SpacingPitch.ToString();
                    // The base is drawn before the top values are loaded. The top is drawn only
                    // when the arrangement is split.
                    DrawSection(true);
                    if (!m_Column.IsSameBarArrangement)
                    {
                        if (m_Column.Shape == "矩形")
                        {
                            // TopBar is read only on this path, where the arrangement is split.
                            this.nudTMainX1.Value = m_Column.TopBar.NofMainX1;
                            this.nudTMainY1.Value = m_Column.TopBar.NofMainY1;
                            this.nudTMainX2.Value = m_Column.TopBar.NofMainX2;
                            this.nudTMainY2.Value = m_Column.TopBar.NofMainY2;
                            this.nudTBandX.Value = m_Column.TopBar.NofBandX;
                            this.nudTBandY.Value = m_Column.TopBar.NofBandY;
                        }
                        else
                        {
                            this.nudTMainX1.Value = m_Column.TopBar.NofMain;
                            this.nudTBandX.Value = m_Column.TopBar.NofBand;
                        }
                        this.txtTBandPitch.Text = m_Column.TopBar.BandPitch.ToString();
                        this.nudTSpacingX.Value = m_Column.TopBar.NofSpacingX;
                        this.nudTSpacingY.Value = m_Column.TopBar.NofSpacingY;
                        this.txtTSpacingPitch.Text = m_Column.TopBar.SpacingPitch.ToString();
                        DrawSection(false);
                    }
                    // Applies the shape layout and count limits after the values are in. The form
                    // is passed as sender, so no redraw repeats.
                    cboShape_SelectedIndexChanged(this, System.EventArgs.Empty);
                }
                else
                {
                    // No match, including an empty code, clears the inputs. m_Column stays null,
                    // so btnUpdate later treats the section as new unless its own lookup finds
                    // one.
                    this.Initialize();
                }
            }
            catch (Exception e)
            {
                // The method name is appended to the message. The Code setter passes the exception
                // on to the caller unchanged.
                throw new System.ApplicationException(e.Message + "(" + this.Name + ".LoadSection)");
            }
            finally
            {
            	// Cleared in finally so that even a failed load leaves change handling active.
            	m_AvoidChangeEvent = false;
            }
        }

        /// <summary>
        /// Fills the two editable combos from the model. Their designer style lets the user type
        /// free text, which is why Check validates the cboFc text rather than its selected index.
        /// </summary>
        private void SetComboList()
        {
            // Both lists are cleared before filling, so they hold only what the model returns.
            this.cboFloor.Items.Clear();
            // Floors are listed in descending order.
            this.cboFloor.Items.AddRange(m_Rcd.GetFloorList(SortOrder.Descending).ToArray());
            this.cboFc.Items.Clear();
            this.cboFc.Items.AddRange(Rcd.FcList);
        }

		/// <summary>
		/// Mirrors the saved inputs into the section-list form. Table holds one row per section Id,
		/// and ChildTable holds bar-count rows per position. Errors are rethrown as
		/// ApplicationException, and btnUpdate shows them after the model has already been written.
		/// </summary>
		private void UpdateSectionList()
		{
			try
			{
				// A DataTable.Select filter expression on the Id column. For id 13 it reads "Id =
				// 13".
				string f = "Id = " + m_Id.ToString();
				// CurrentRows skips deleted rows, so a row removed earlier is not matched again.
				DataRow[] ds = m_FormSectionList.Table.Select(f, string.Empty, DataViewRowState.CurrentRows);
				// Floor, Name and Order are written only when the row is created. Later saves
				// update the other columns but never these.
				if (ds.Length == 0)
				{
					DataRow r;
					r = m_FormSectionList.Table.NewRow();
					r["Id"] = m_Id;
					r["Floor"] = this.cboFloor.Text;
					r["Name"] = this.txtCode.Text;
					r["Kind"] = this.cboKind.Text;
					r["Shape"] = this.cboShape.Text;
					// The size column is the two texts joined by "x", for example "600" and "800"
					// give "600x800".
					r["Size"] = this.txtX.Text + "x" + this.txtY.Text;
					r["Fc"] = this.cboFc.Text;
                    r["IsSameBarArrangement"] = this.chkIsSameBarArrangement.Checked;
                    // This form writes IsSpiral as false on both the new-row and the update path.
                    r["IsSpiral"] = false;
					r["Kw"] = Convert.ToSingle(this.txtKw.Text);
					r["Ke"] = Convert.ToSingle(this.txtKe.Text);
					r["Ks"] = Convert.ToSingle(this.txtKs.Text);
					r["Kn"] = Convert.ToSingle(this.txtKn.Text);
					r["MainBar"] = this.cboMainBar.Text;
					r["MainStrength"] = this.cboMainStrength.Text;
					r["KindCorner"] = this.cboCorner.Text;
					// The interval is listed only when a corner kind is chosen; 無 lists 0.
					if (this.cboCorner.Text != "無")
						r["Interval"] = Convert.ToSingle(this.txtInterval.Text);
					else
						r["Interval"] = 0f;
					r["BandBar"] = this.cboBandBar.Text;
					r["BandStrength"] = this.cboBandStrength.Text;
					r["BandShape"] = this.cboBandShape.Text;
					r["CoreShape"] = this.cboCoreShape.Text;
					r["SpacingBar"] = this.cboSpacingBar.Text;
					r["SpacingStrength"] = this.cboSpacingStrength.Text;
					r["SpacingShape"] = this.cboSpacingShape.Text;
                    // Order holds the floor's position in ascending floor order, as returned by
                    // the model.
                    r["Order"] = m_Rcd.GetFloorOrder(this.cboFloor.Text, SortOrder.Ascending);
                    m_FormSectionList.Table.Rows.Add(r);
				}
				else
				{
                    ds[0]["Kind"] = this.cboKind.Text;
                    ds[0]["Shape"] = this.cboShape.Text;
					ds[0]["Size"] = this.txtX.Text + "x" + this.txtY.Text;
					ds[0]["Fc"] = this.cboFc.Text;
					ds[0]["IsSameBarArrangement"] = this.chkIsSameBarArrangement.Checked;
					ds[0]["IsSpiral"] = false;
					ds[0]["Kw"] = Convert.ToSingle(this.txtKw.Text);
					ds[0]["Ke"] = Convert.ToSingle(this.txtKe.Text);
					ds[0]["Ks"] = Convert.ToSingle(this.txtKs.Text);
					ds[0]["Kn"] = Convert.ToSingle(this.txtKn.Text);
					ds[0]["MainBar"] = this.cboMainBar.Text;
					ds[0]["MainStrength"] = this.cboMainStrength.Text;
					ds[0]["KindCorner"] = this.cboCorner.Text;
					if (this.cboCorner.Text != "無")
						ds[0]["Interval"] = Convert.ToSingle(this.txtInterval.Text);
					else
						ds[0]["Interval"] = 0f;
					ds[0]["BandBar"] = this.cboBandBar.Text;
					ds[0]["BandStrength"] = this.cboBandStrength.Text;
					ds[0]["BandShape"] = this.cboBandShape.Text;
					ds[0]["CoreShape"] = this.cboCoreShape.Text;
					ds[0]["SpacingBar"] = this.cboSpacingBar.Text;
					ds[0]["SpacingStrength"] = this.cboSpacingStrength.Text;
					ds[0]["SpacingShape"] = this.cboSpacingShape.Text;
				}
				// Select returns an array snapshot, so rows can be removed while looping over it.
				DataRow[] dsChild = m_FormSectionList.ChildTable.Select(f, string.Empty, DataViewRowState.CurrentRows);
				// Every existing child row for this Id is removed, so a switch between one and two
				// arrangements leaves no stale position rows.
				for (int i = 0; i < dsChild.Length; i ++)
				{
					m_FormSectionList.ChildTable.Rows.Remove(dsChild[i]);
				}
				// Bar-count rows are rebuilt from scratch. One arrangement gives a single 全断面 row;
				// two give 柱頭 (Order 1) then 柱脚 (Order 2).
				if (this.chkIsSameBarArrangement.Checked)
				{
					DataRow c = m_FormSectionList.ChildTable.NewRow();
					c["Id"] = m_Id;
					c["Pos"] = "全断面";
					// NumericUpDown values are stored as decimal, as read from the controls.
					c["NofMainX1"] = this.nudBMainX1.Value;
					c["NofMainY1"] = this.nudBMainY1.Value;
					c["NofMainX2"] = this.nudBMainX2.Value;
					c["NofMainY2"] = this.nudBMainY2.Value;
					c["NofBandX"] = this.nudBBandX.Value;
					c["NofBandY"] = this.nudBBandY.Value;
					// The hoop pitch is stored as the text typed. The tie pitch below becomes text
					// with ties, or 0f without them.
					c["BandPitch"] = this.txtBBandPitch.Text;
					c["NofSpacingX"] = this.nudBSpacingX.Value;
					c["NofSpacingY"] = this.nudBSpacingY.Value;
					if (this.nudBSpacingX.Value > 0 || this.nudBSpacingY.Value > 0)
						c["SpacingPitch"] = this.txtBSpacingPitch.Text;
					else
						c["SpacingPitch"] = 0f;
					// The single shared row takes Order 1, the same slot the top row uses when the
					// arrangement is split.
					c["Order"] = 1;
					m_FormSectionList.ChildTable.Rows.Add(c);
				}
				else
				{
					DataRow c = m_FormSectionList.ChildTable.NewRow();
					c["Id"] = m_Id;
					c["Pos"] = "柱頭";
					c["NofMainX1"] = this.nudTMainX1.Value;
					c["NofMainY1"] = this.nudTMainY1.Value;
					c["NofMainX2"] = this.nudTMainX2.Value;
					c["NofMainY2"] = this.nudTMainY2.Value;
					c["NofBandX"] = this.nudTBandX.Value;
					c["NofBandY"] = this.nudTBandY.Value;
					c["BandPitch"] = this.txtTBandPitch.Text;
					c["NofSpacingX"] = this.nudTSpacingX.Value;
					c["NofSpacingY"] = this.nudTSpacingY.Value;
					if (this.nudTSpacingX.Value > 0 || this.nudTSpacingY.Value > 0)
						c["SpacingPitch"] = this.txtTSpacingPitch.Text;
					else
						c["SpacingPitch"] = 0f;
					c["Order"] = 1;
					m_FormSectionList.ChildTable.Rows.Add(c);
					c = m_FormSectionList.ChildTable.NewRow();
					c["Id"] = m_Id;
					c["Pos"] = "柱脚";
					c["NofMainX1"] = this.nudBMainX1.Value;
					c["NofMainY1"] = this.nudBMainY1.Value;
					c["NofMainX2"] = this.nudBMainX2.Value;
					c["NofMainY2"] = this.nudBMainY2.Value;
					c["NofBandX"] = this.nudBBandX.Value;
					c["NofBandY"] = this.nudBBandY.Value;
					c["BandPitch"] = this.txtBBandPitch.Text;
					c["NofSpacingX"] = this.nudBSpacingX.Value;
					c["NofSpacingY"] = this.nudBSpacingY.Value;
					if (this.nudBSpacingX.Value > 0 || this.nudBSpacingY.Value > 0)
						c["SpacingPitch"] = this.txtBSpacingPitch.Text;
					else
						c["SpacingPitch"] = 0f;
					c["Order"] = 2;
					m_FormSectionList.ChildTable.Rows.Add(c);
				}
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
		}

        /// <summary>
        /// Regenerates one panel from the current inputs: isBottom true targets dpBase, false
        /// targets dpTop. It draws the outline and dimensions, the hoop from GetBandSingle, the
        /// main bars from GetMainBarList, then per direction either cross-ties or tie bars.
        /// Exceptions are rethrown with the method name for the calling handler to show.
        /// </summary>
        private void DrawSection(bool isBottom)
        {
            try
            {
				// All six fields must parse before anything happens, even for a circle where txtY,
				// txtKe, txtKs and txtKw are hidden. On an early return the panel is not cleared,
				// so the previous drawing and error icons stay.
				if (!Information.IsNumeric(this.txtX.Text) || !Information.IsNumeric(this.txtY.Text)) return;
				if (!Information.IsNumeric(this.txtKw.Text) || !Information.IsNumeric(this.txtKe.Text)) return;
				if (!Information.IsNumeric(this.txtKs.Text) || !Information.IsNumeric(this.txtKn.Text)) return;
				Rcd.ClearErrIcon(err, this);
				#region Drawing
				// The error icons were cleared just above, so a clash found below is the only flag
				// left set by this pass.
				DrawingPanel dp = this.dpBase;
                if (!isBottom) dp = this.dpTop;
				// Once this clear has run, any early return below leaves the panel holding only
				// what was drawn up to that point.
				dp.ClearAll(false);
				float mx = Convert.ToSingle(this.txtX.Text);
				float my = Convert.ToSingle(this.txtY.Text);
                // The 50-unit grid pitch matches the pan step used in ProcessCmdKey.
                float px = 50.0f;
                float py = 50.0f;
                // The grid is sized from the larger side plus 8 lines of margin at a 50 pitch. For
                // 600 x 800, cx = 12 and cy = 16, so xyg = 24 grid lines each way.
                int cx = (int)(mx / px);
                int cy = (int)(my / py);
                int xyg = cx;
                if (cy > cx) xyg = cy;
                xyg += 8;
                dp.XPitch = px;
                dp.YPitch = py;
                dp.XGrid = xyg;
                dp.YGrid = xyg;
                // Half-width margins put the drawing origin at the panel centre. The section is
                // drawn from -mx/2 to mx/2 around it.
                dp.LeftMargin = dp.Width / 2;
                // Half the panel width and height as margins put the drawing origin at the panel
                // centre.
                dp.BottomMargin = dp.Height / 2;
				// 図面スケール
				float scale = mx / 500.0f;
                // GetBar reads the hoop pitch for this side with Convert.ToSingle. A blank or
                // non-numeric pitch throws here and the drawing stops.
                BarColumn b = this.GetBar(isBottom);
				// 断面
                string shape = this.cboShape.Text;
                SizeF size = new SizeF(mx, my);
                string kind = this.cboCorner.Text;
                // The interval is parsed only for a corner kind other than 無. Otherwise 0 is
                // passed on.
                float interval = kind != "無" ? Convert.ToSingle(this.txtInterval.Text) : 0;
                float kn = Convert.ToSingle(this.txtKn.Text);
                float ke = Convert.ToSingle(this.txtKe.Text);
                float ks = Convert.ToSingle(this.txtKs.Text);
                float kw = Convert.ToSingle(this.txtKw.Text);
                if (this.cboShape.Text == "矩形")
                {
                    #region 矩形
                    // The outline is centred on the origin. For 600 x 800 its corners run from
                    // (-300, -400) to (300, 400).
                    float x1 = -mx / 2.0f;
                    float x2 = mx / 2.0f;
                    float y1 = - my / 2.0f;
                    float y2 = my / 2.0f;
                    string layer = string.Empty;
                    Color color = Color.DarkGray;
                    float width = 2.0f;
                    DashStyle style = DashStyle.Solid;
                    // The class name "Outline" is reused for both dimension objects below.
                    string cl = "Outline";
                    PointF[] vertices = new PointF[4];
                    vertices[0] = new PointF(x1, y1);
                    vertices[1] = new PointF(x2, y1);
                    vertices[2] = new PointF(x2, y2);
                    vertices[3] = new PointF(x1, y2);
                    PolygonObject po1 = new PolygonObject(vertices, layer, color, width, style, cl);
                    dp.Polygons.Add(po1);
                    // 寸法線
                    dp.Dimensions.Font = new Font("ＭＳ ゴシック", 9.0F);
                    dp.Dimensions.StartSize = new SizeF(20.0F, 20.0F);
                    dp.Dimensions.EndSize = new SizeF(20.0F, 20.0F);
                    DimLayoutEnum p1 = DimLayoutEnum.Above;
                    DimTextLocationEnum p2 = DimTextLocationEnum.Above;
                    // Dimension offsets grow with the grid. For xyg = 24 they are 48 and 144.
                    float linelength1 = 2 * xyg;
                    float linelength2 = 6 * xyg;
                    string t = mx.ToString();
					DimensionObject d;
					// The width dimension runs along the bottom edge, from vertex 0 to vertex 1.
					// The height dimension below runs up the right edge, from vertex 1 to vertex
					// 2.
					d = new DimensionObject(vertices[0], vertices[1], t, p1, p2, linelength1, linelength2, cl);
                    dp.Dimensions.Add(d);
                    p1 = DimLayoutEnum.Left;
                    t = my.ToString();
                    d = new DimensionObject(vertices[1], vertices[2], t, p1, p2, linelength1, linelength2, cl);
                    dp.Dimensions.Add(d);
                    // 帯筋
					ArrayList a;
					a = SecColumn.GetBandSingle(b, shape, size, kn, ke, ks, kw, isBottom, "RightTop");
					for (int idx = 0; idx < a.Count; idx ++)
					{
						// GetBandSingle returns lines and arcs. Anything that is not a line is
						// cast to ArcObject.
						LineObject lo = a[idx] as LineObject;
						if (lo != null)
						{
							lo.Layer = "BandBar";
							lo.Color = Color.Blue;
							// Widths follow scale = mx / 500. For mx = 600 the scale is 1.2,
							// giving hoops 36 wide, main-bar dots 30 and tie bars 24. Items that
							// are not lines are handled as arcs.
							lo.Width = scale * 30.0f;
							dp.Lines.Add(lo);
						}
						else
						{
							ArcObject ao = a[idx] as ArcObject;
							ao.Layer = "BandBar";
							ao.Color = Color.Blue;
							ao.Width = scale * 30.0f;
							dp.Arcs.Add(ao);
						}
					}
                    System.Collections.Generic.List<PointObject> l;
                    // Each main bar is a point object sized scale * 25 and drawn red on the
                    // MainBar layer, which SetLayerStatus never hides.
                    l = SecColumn.GetMainBarList(b, shape, size, kn, ke, ks, kw, kind, interval, isBottom);
					for (int idx = 0; idx < l.Count; idx ++)
					{
						PointObject pt = l[idx];
						pt.Size = new SizeF(scale * 25.0f, scale * 25.0f);
						pt.Layer = "MainBar";
						pt.Color = Color.Red;
						pt.Width = 1.0f;
						dp.Points.Add(pt);
					}
					// 中子筋
					int nx = 0;
					int ny = 0;
					int spx = 0;
					int spy = 0;
					if (isBottom)
					{
						nx = Convert.ToInt32(this.nudBBandX.Value);
						ny = Convert.ToInt32(this.nudBBandY.Value);
						spx = Convert.ToInt32(this.nudBSpacingX.Value);
						spy = Convert.ToInt32(this.nudBSpacingY.Value);
					}
					else
					{
						nx = Convert.ToInt32(this.nudTBandX.Value);
						ny = Convert.ToInt32(this.nudTBandY.Value);
						spx = Convert.ToInt32(this.nudTSpacingX.Value);
						spy = Convert.ToInt32(this.nudTSpacingY.Value);
					}
					// The first two legs in each direction are the hoop itself. Only the rest are
					// cross-ties, so a count of 4 means 2 cross-ties and a count of 2 means none.
					nx -= 2;
					ny -= 2;
					// Cross-ties and tie bars may not share a direction. On a clash the error is
					// flagged on the tie-bar control and its tab (index 2) is selected. Drawing
					// then stops, leaving only the outline, hoop and main bars on the panel.
					if (nx > 0 && spx > 0)
					{
						string m = "中子筋と巾止筋は併用できません。";
						if (isBottom)
						{
							this.tabBase.SelectedIndex = 2;
							this.err.SetError(this.nudBSpacingX, m);
						}
						else
						{
							this.tabTop.SelectedIndex = 2;
							this.err.SetError(this.nudTSpacingX, m);
						}
						return;
					}
					if (ny > 0 && spy > 0)
					{
						string m = "中子筋と巾止筋は併用できません。";
						if (isBottom)
						{
							this.tabBase.SelectedIndex = 2;
							this.err.SetError(this.nudBSpacingY, m);
						}
						else
						{
							this.tabTop.SelectedIndex = 2;
							this.err.SetError(this.nudTSpacingY, m);
						}
						return;
					}
					// The X and Y blocks below run independently, so one direction can carry
					// cross-ties while the other carries tie bars.
					int k;
					if (nx > 0 || spx > 0)
					{
						// When tie bars are present the same call returns tie bars instead of
						// cross-ties. These go on the SpacingBar layer, drawn green and thinner.
						bool isCross = spx > 0 ? true : false;
						// The result is a list of ArrayLists, one group per bar. Each group holds
						// lines and arcs that are styled below according to isCross.
						System.Collections.Generic.List<ArrayList> core = SecColumn.GetCoreXSingle(b, shape, size, kn, ke, ks, kw, kind, interval, isCross, true, isBottom, 0, 0);
						for (int cnt = 0; cnt < core.Count; cnt ++)
						{
							ArrayList aCore = core[cnt];
							for (k = 0; k < aCore.Count; k ++)
							{
								LineObject lo1 = aCore[k] as LineObject;
								if (lo1 != null)
								{
									if (!isCross)
									{
										lo1.Layer = "CoreBar";
										lo1.Color = Color.Navy;
										lo1.Width = scale * 30.0f;
									}
									else
									{
										lo1.Layer = "SpacingBar";
										lo1.Color = Color.Green;
										lo1.Width = scale * 20.0f;
									}
									dp.Lines.Add(lo1);
								}
								// Each item is tried as a line and then as an arc. An item that is
								// neither is not added.
								ArcObject ao1 = aCore[k] as ArcObject;
								if (ao1 != null)
								{
									if (!isCross)
									{
										ao1.Layer = "CoreBar";
										ao1.Color = Color.Navy;
										ao1.Width = scale * 30.0f;
									}
									else
									{
										ao1.Layer = "SpacingBar";
										ao1.Color = Color.Green;
										ao1.Width = scale * 20.0f;
									}
									dp.Arcs.Add(ao1);
								}
							}
						}
					}
					// The Y block repeats the X logic with GetCoreYSingle and the Y counts.
					if (ny > 0 || spy > 0)
					{
						bool isCross = spy > 0 ? true : false;
						System.Collections.Generic.List<ArrayList> core = SecColumn.GetCoreYSingle(b, shape, size, kn, ke, ks, kw, kind, interval, isCross, true, isBottom, 0, 0);
						for (int cnt = 0; cnt < core.Count; cnt ++)
						{
							ArrayList aCore = core[cnt];
							for (k = 0; k < aCore.Count; k ++)
							{
								LineObject lo1 = aCore[k] as LineObject;
								if (lo1 != null)
								{
									if (!isCross)
									{
										lo1.Layer = "CoreBar";
										lo1.Color = Color.Navy;
										lo1.Width = scale * 30.0f;
									}
									else
									{
										lo1.Layer = "SpacingBar";
										lo1.Color = Color.Green;
										lo1.Width = scale * 20.0f;
									}
									dp.Lines.Add(lo1);
								}
								ArcObject ao1 = aCore[k] as ArcObject;
								if (ao1 != null)
								{
									if (!isCross)
									{
										ao1.Layer = "CoreBar";
										ao1.Color = Color.Navy;
										ao1.Width = scale * 30.0f;
									}
									else
									{
										ao1.Layer = "SpacingBar";
										ao1.Color = Color.Green;
										ao1.Width = scale * 20.0f;
									}
									dp.Arcs.Add(ao1);
								}
							}
						}
					}
                    #endregion
                }
                else
                {
                    #region 円形
                    string layer = string.Empty;
                    Color color = Color.DarkGray;
                    float width = 2.0f;
                    DashStyle style = DashStyle.Solid;
                    // The circle uses an empty class name, whereas the rectangle's outline and
                    // dimensions use "Outline".
                    string cl = string.Empty;
                    PointF p = new PointF(0, 0);
                    // The radius is half the txtX value, and txtY is not used for the geometry. D
                    // = 600 gives r = 300.
                    float r = mx / 2.0f;
                    CircleObject co1 = new CircleObject(p, r, layer, color, width, style, cl);
                    dp.Circles.Add(co1);
                    dp.Dimensions.Font = new Font("ＭＳ ゴシック", 9.0F);
                    dp.Dimensions.StartSize = new SizeF(20.0F, 20.0F);
                    dp.Dimensions.EndSize = new SizeF(20.0F, 20.0F);
                    // The diameter is dimensioned along the bottom tangent. For D = 600 it runs
                    // from (-300, -300) to (300, -300).
                    PointF X1 = new PointF(-r, -r);
                    PointF Y2 = new PointF(r, -r);
                    DimLayoutEnum p1 = DimLayoutEnum.Above;
                    DimTextLocationEnum p2 = DimTextLocationEnum.Above;
                    float linelength1 = 2 * xyg;
                    float linelength2 = 6 * xyg;
                    string t = mx.ToString();
                    DimensionObject d;
                    d = new DimensionObject(X1, Y2, t, p1, p2, linelength1, linelength2, cl);
                    dp.Dimensions.Add(d);
					// 帯筋
					ArrayList a;
					a = SecColumn.GetBandSingle(b, shape, size, kn, ke, ks, kw, isBottom, "RightTop");
					for (int idx = 0; idx < a.Count; idx ++)
					{
						LineObject lo = a[idx] as LineObject;
						if (lo != null)
						{
							lo.Layer = "BandBar";
							lo.Color = Color.Blue;
							lo.Width = scale * 30.0f;
							dp.Lines.Add(lo);
						}
						else
						{
							// For a circle the hoop may come back as a full circle, so circles are
							// checked before arcs.
							CircleObject ao = a[idx] as CircleObject;
							if (ao != null)
							{
								ao.Layer = "BandBar";
								ao.Color = Color.Blue;
								ao.Width = scale * 30.0f;
								dp.Circles.Add(ao);
							}
							else
							{
								ArcObject aao = a[idx] as ArcObject;
								aao.Layer = "BandBar";
								aao.Color = Color.Blue;
								aao.Width = scale * 30.0f;
								dp.Arcs.Add(aao);
							}
						}
					}
					System.Collections.Generic.List<PointObject> l;
					l = SecColumn.GetMainBarList(b, shape, size, kn, ke, ks, kw, kind, interval, isBottom);
					for (int idx = 0; idx < l.Count; idx ++)
					{
						// A circle's main-bar points keep the color GetMainBarList assigned, where
						// the rectangle branch sets them red.
						PointObject pt = l[idx];
						pt.Size = new SizeF(scale * 25.0f, scale * 25.0f);
						pt.Layer = "MainBar";
						pt.Color = pt.Color;
						pt.Width = 1.0f;
						dp.Points.Add(pt);
					}
					// 中子筋
					int nx = 0;
					int ny = 0;
					int spx = 0;
					int spy = 0;
					// The Y hoop box is hidden for a circle, so ny is not read here. It is set
					// from nx below.
					if (isBottom)
					{
						nx = Convert.ToInt32(this.nudBBandX.Value);
						spx = Convert.ToInt32(this.nudBSpacingX.Value);
						spy = Convert.ToInt32(this.nudBSpacingY.Value);
					}
					else
					{
						nx = Convert.ToInt32(this.nudTBandX.Value);
						spx = Convert.ToInt32(this.nudTSpacingX.Value);
						spy = Convert.ToInt32(this.nudTSpacingY.Value);
					}
					// For a circle the hoop count decides the cross-ties. 4 gives one each way and
					// 3 gives one in X, and both drop any tie bars from this drawing. 2 or fewer
					// gives no cross-ties and leaves the tie-bar counts as entered.
					if (nx == 4)
					{
						nx = 1;
						ny = 1;
						spx = 0;
						spy = 0;
					}
					else if (nx == 3)
					{
						nx = 1;
						ny = 0;
						spx = 0;
						spy = 0;
					}
					else
					{
						nx = 0;
						ny = 0;
					}
					if (nx > 0 && spx > 0)
					{
						string m = "中子筋と巾止筋は併用できません。";
						if (isBottom)
						{
							this.tabBase.SelectedIndex = 2;
							this.err.SetError(this.nudBSpacingX, m);
						}
						else
						{
							this.tabTop.SelectedIndex = 2;
							this.err.SetError(this.nudTSpacingX, m);
						}
						return;
					}
					if (ny > 0 && spy > 0)
					{
						string m = "中子筋と巾止筋は併用できません。";
						if (isBottom)
						{
							this.tabBase.SelectedIndex = 2;
							this.err.SetError(this.nudBSpacingY, m);
						}
						else
						{
							this.tabTop.SelectedIndex = 2;
							this.err.SetError(this.nudTSpacingY, m);
						}
						return;
					}
					int k;
					if (nx > 0 || spx > 0)
					{
						bool isCross = spx > 0 ? true : false;
						System.Collections.Generic.List<ArrayList> core = SecColumn.GetCoreXSingle(b, shape, size, kn, ke, ks, kw, kind, interval, isCross, true, isBottom, 0, 0);
						for (int cnt = 0; cnt < core.Count; cnt ++)
						{
							ArrayList aCore = core[cnt];
							for (k = 0; k < aCore.Count; k ++)
							{
								LineObject lo1 = aCore[k] as LineObject;
								if (lo1 != null)
								{
									if (!isCross)
									{
										lo1.Layer = "CoreBar";
										lo1.Color = Color.Navy;
										lo1.Width = scale * 30.0f;
									}
									else
									{
										lo1.Layer = "SpacingBar";
										lo1.Color = Color.Green;
										lo1.Width = scale * 20.0f;
									}
									dp.Lines.Add(lo1);
								}
								ArcObject ao1 = aCore[k] as ArcObject;
								if (ao1 != null)
								{
									if (!isCross)
									{
										ao1.Layer = "CoreBar";
										ao1.Color = Color.Navy;
										ao1.Width = scale * 30.0f;
									}
									else
									{
										ao1.Layer = "SpacingBar";
										ao1.Color = Color.Green;
										ao1.Width = scale * 20.0f;
									}
									dp.Arcs.Add(ao1);
								}
							}
						}
					}
					if (ny > 0 || spy > 0)
					{
						bool isCross = spy > 0 ? true : false;
						System.Collections.Generic.List<ArrayList> core = SecColumn.GetCoreYSingle(b, shape, size, kn, ke, ks, kw, kind, interval, isCross, true, isBottom, 0, 0);
						for (int cnt = 0; cnt < core.Count; cnt ++)
						{
							ArrayList aCore = core[cnt];
							for (k = 0; k < aCore.Count; k ++)
							{
								LineObject lo1 = aCore[k] as LineObject;
								if (lo1 != null)
								{
									if (!isCross)
									{
										lo1.Layer = "CoreBar";
										lo1.Color = Color.Navy;
										lo1.Width = scale * 30.0f;
									}
									else
									{
										lo1.Layer = "SpacingBar";
										lo1.Color = Color.Green;
										lo1.Width = scale * 20.0f;
									}
									dp.Lines.Add(lo1);
								}
								ArcObject ao1 = aCore[k] as ArcObject;
								if (ao1 != null)
								{
									if (!isCross)
									{
										ao1.Layer = "CoreBar";
										ao1.Color = Color.Navy;
										ao1.Width = scale * 30.0f;
									}
									else
									{
										ao1.Layer = "SpacingBar";
										ao1.Color = Color.Green;
										ao1.Width = scale * 20.0f;
									}
									dp.Arcs.Add(ao1);
								}
							}
						}
					}
					#endregion
				}
				#endregion
			}
			catch (Exception ex)
			{
				// The method name is appended to the message, and the change handler that called
				// DrawSection shows it as a warning.
				throw new ApplicationException(ex.Message + "(" + this.Name + ".DrawSection)");
			}
            finally
            {
                // Layer visibility is reapplied even after an early return or an exception, so it
                // always matches the selected tab.
                this.SetLayerStatus(isBottom);
            }
		}

		/// <summary>
		/// Builds a throwaway BarColumn from the inputs for one side, for previewing only. A circle
		/// fills NofMain and NofBand from the X1 and X boxes. A rectangle fills the six directional
		/// counts instead.
		/// </summary>
		private BarColumn GetBar(bool isBottom)
		{
			try
			{
				// Built from the current inputs, not the saved section, so the preview shows
				// unsaved edits. The hoop pitch on the chosen side must parse or Convert.ToSingle
				// throws; the tie pitch is read only when there are ties, as Check asks.
				BarColumn b = new BarColumn();
				// Each Rebar pairs a size combo with its grade combo, for example "D22" with
				// "SD345".
				b.MainBar = new Rebar(this.cboMainBar.Text, this.cboMainStrength.Text);
				b.BandBar = new Rebar(this.cboBandBar.Text, this.cboBandStrength.Text);
				b.BandShape = this.cboBandShape.Text;
				b.CoreShape = this.cboCoreShape.Text;
				b.SpacingBar = new Rebar(this.cboSpacingBar.Text, this.cboSpacingStrength.Text);
				b.SpacingShape = this.cboSpacingShape.Text;
				if (isBottom)
				{
					if (this.cboShape.Text == "矩形")
					{
						b.NofMainX1 = (int)this.nudBMainX1.Value;
						b.NofMainY1 = (int)this.nudBMainY1.Value;
						b.NofMainX2 = (int)this.nudBMainX2.Value;
						b.NofMainY2 = (int)this.nudBMainY2.Value;
						b.NofBandX = (int)this.nudBBandX.Value;
						b.NofBandY = (int)this.nudBBandY.Value;
						b.BandPitch = Convert.ToSingle(this.txtBBandPitch.Text);
						b.NofSpacingX = (int)this.nudBSpacingX.Value;
						b.NofSpacingY = (int)this.nudBSpacingY.Value;
						if (b.NofSpacingX > 0 || b.NofSpacingY > 0)
							b.SpacingPitch = Convert.ToSingle(this.txtBSpacingPitch.Text);
					}
					else
					{
						b.NofMain = (int)this.nudBMainX1.Value;
						b.NofBand = (int)this.nudBBandX.Value;
						b.BandPitch = Convert.ToSingle(this.txtBBandPitch.Text);
						b.NofSpacingX = (int)this.nudBSpacingX.Value;
						b.NofSpacingY = (int)this.nudBSpacingY.Value;
						if (b.NofSpacingX > 0 || b.NofSpacingY > 0)
							b.SpacingPitch = Convert.ToSingle(this.txtBSpacingPitch.Text);
					}
				}
				else
				{
					if (this.cboShape.Text == "矩形")
					{
						b.NofMainX1 = (int)this.nudTMainX1.Value;
						b.NofMainY1 = (int)this.nudTMainY1.Value;
						b.NofMainX2 = (int)this.nudTMainX2.Value;
						b.NofMainY2 = (int)this.nudTMainY2.Value;
						b.NofBandX = (int)this.nudTBandX.Value;
						b.NofBandY = (int)this.nudTBandY.Value;
						b.BandPitch = Convert.ToSingle(this.txtTBandPitch.Text);
						b.NofSpacingX = (int)this.nudTSpacingX.Value;
						b.NofSpacingY = (int)this.nudTSpacingY.Value;
						if (b.NofSpacingX > 0 || b.NofSpacingY > 0)
							b.SpacingPitch = Convert.ToSingle(this.txtTSpacingPitch.Text);
					}
					else
					{
						b.NofMain = (int)this.nudTMainX1.Value;
						b.NofBand = (int)this.nudTBandX.Value;
						b.BandPitch = Convert.ToSingle(this.txtTBandPitch.Text);
						b.NofSpacingX = (int)this.nudTSpacingX.Value;
						b.NofSpacingY = (int)this.nudTSpacingY.Value;
						if (b.NofSpacingX > 0 || b.NofSpacingY > 0)
							b.SpacingPitch = Convert.ToSingle(this.txtTSpacingPitch.Text);
					}
				}
				return b;
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
		}

		/// <summary>
		/// isBase picks both the tab control and the panel, so the panel's layers follow that
		/// side's selected tab.
		/// </summary>
		private void SetLayerStatus(bool isBase)
		{
			TabControl t = this.tabBase;
			DrawingPanel d = this.dpBase;
			if (!isBase)
			{
				t = this.tabTop;
				d = this.dpTop;
			}
			// Every layer is shown first. The hoop tab (1) then hides tie bars and the tie-bar tab
			// (2) hides cross-ties; tab 0 shows everything.
			d.Lines.ShowLayer();
			d.Arcs.ShowLayer();
			if (t.SelectedIndex == 1)
			{
				d.Lines.HideLayer("SpacingBar", false);
				d.Arcs.HideLayer("SpacingBar", false);
			}
			else if (t.SelectedIndex == 2)
			{
				d.Lines.HideLayer("CoreBar", false);
				d.Arcs.HideLayer("CoreBar", false);
			}
		}
		#endregion
		#region Check
		/// <summary>
		/// Validates every input needed for a save and returns true only when no rule fails. Each
		/// failing control gets an error-icon message. Some rules also select the base or top tab
		/// that holds the flagged control.
		/// </summary>
		private bool Check()
		{
			bool b = true;
			// Every rule is checked so all faulty inputs are flagged at once. When several flag
			// tabs, the last one decides which tab stays selected.
			Rcd.ClearErrIcon(err, this);
			
            if (this.txtCode.Text == string.Empty)
			{
				b = false;
				err.SetError(this.txtCode, "入力して下さい。");
			}
            // A kind must be picked. The floor is not checked, so a section can be saved with an
            // empty floor.
            if (this.cboKind.SelectedIndex == -1)
            {
                b = false;
                err.SetError(this.cboKind, "選択して下さい。");
            }
			// An unselected shape fails here. Later shape tests then fall to their circle
			// branches.
			if (this.cboShape.SelectedIndex != -1)
			{
				if (this.cboShape.Text == "矩形")
				{
					// Text that is not numeric and numbers of 0 or less get the same message.
					// "abc", "0" and "-5" all fail.
					if (Information.IsNumeric(this.txtX.Text))
					{
						float f = Convert.ToSingle(this.txtX.Text);
						if (f <= 0)
						{
							b = false;
							err.SetError(this.txtX, "0より大きい数値を入力して下さい。");
						}
					}
					else
					{
						b = false;
						err.SetError(this.txtX, "0より大きい数値を入力して下さい。");
					}

					if (Information.IsNumeric(this.txtY.Text))
					{
						float f = Convert.ToSingle(this.txtY.Text);
						if (f <= 0)
						{
							b = false;
							err.SetError(this.txtY, "0より大きい数値を入力して下さい。");
						}
					}
					else
					{
						b = false;
						err.SetError(this.txtY, "0より大きい数値を入力して下さい。");
					}
				}
				else
				{
					if (Information.IsNumeric(this.txtX.Text))
					{
						float f = Convert.ToSingle(this.txtX.Text);
						if (f <= 0)
						{
							b = false;
							err.SetError(this.txtX, "0より大きい数値を入力して下さい。");
						}
					}
					else
					{
						b = false;
						err.SetError(this.txtX, "0より大きい数値を入力して下さい。");
					}
				}
			}
			else
			{
				b = false;
				err.SetError(this.cboShape, "選択して下さい。");
			}
			
            // The north cover is checked for both shapes, since a circle keeps only this cover;
            // the others only for a rectangle.
            if (Information.IsNumeric(this.txtKn.Text))
			{
				float f = Convert.ToSingle(this.txtKn.Text);
				// Covers may be 0. Only negative or non-numeric text fails.
				if (f < 0)
				{
					b = false;
					err.SetError(this.txtKn, "0以上の数値を入力して下さい。");
				}
			}
			else
			{
				b = false;
				err.SetError(this.txtKn, "0以上の数値を入力して下さい。");
			}

			if (this.cboShape.Text == "矩形")
			{
				if (Information.IsNumeric(this.txtKe.Text))
				{
					float f = Convert.ToSingle(this.txtKe.Text);
					if (f < 0)
					{
						b = false;
						err.SetError(this.txtKe, "0以上の数値を入力して下さい。");
					}
				}
				else
				{
					b = false;
					err.SetError(this.txtKe, "0以上の数値を入力して下さい。");
				}

				if (Information.IsNumeric(this.txtKs.Text))
				{
					float f = Convert.ToSingle(this.txtKs.Text);
					if (f < 0)
					{
						b = false;
						err.SetError(this.txtKs, "0以上の数値を入力して下さい。");
					}
				}
				else
				{
					b = false;
					err.SetError(this.txtKs, "0以上の数値を入力して下さい。");
				}

				if (Information.IsNumeric(this.txtKw.Text))
				{
					float f = Convert.ToSingle(this.txtKw.Text);
					if (f < 0)
					{
						b = false;
						err.SetError(this.txtKw, "0以上の数値を入力して下さい。");
					}
				}
				else
				{
					b = false;
					err.SetError(this.txtKw, "0以上の数値を入力して下さい。");
				}
			}
			// Fc may be blank; otherwise it must be "FC" plus a number. "FC24" passes, while "FC"
			// and "24" fail. The length test keeps Substring(2) meaningful.
			if (this.cboFc.Text != string.Empty)
			{
				// "FC24" has length 4, so Substring(2) yields "24", which must be numeric.
				if (this.cboFc.Text.Length > 2)
				{
					if (this.cboFc.Text.Substring(0, 2) == "FC" 
						&& Information.IsNumeric(this.cboFc.Text.Substring(2))) {}
					else
					{
						b = false;
						err.SetError(this.cboFc, "「FCxx」という形式で入力して下さい。");
					}
				}
				else
				{
					b = false;
					err.SetError(this.cboFc, "「FCxx」という形式で入力して下さい。");
				}
			}
			// Main-bar size and grade combos are drop-down lists, so a missing choice shows as
			// index -1.
			if (this.cboMainBar.SelectedIndex == -1)
			{
				b = false;
				err.SetError(this.cboMainBar, "選択して下さい。");
			}
			if (this.cboMainStrength.SelectedIndex == -1)
			{
				b = false;
				err.SetError(this.cboMainStrength, "選択して下さい。");
			}
			// A corner kind must be picked. The interval is checked only for X, Y or XY.
			if (this.cboCorner.SelectedIndex != -1)
			{
				if (this.cboCorner.Text != "無")
				{
					if (Information.IsNumeric(this.txtInterval.Text))
					{
						float f = Convert.ToSingle(this.txtInterval.Text);
						if (f < 0)
						{
							b = false;
							err.SetError(this.txtInterval, "0以上の数値を入力して下さい。");
						}
					}
					else
					{
						b = false;
						err.SetError(this.txtInterval, "0以上の数値を入力して下さい。");
					}
				}
			}
			else
			{
				b = false;
				err.SetError(this.cboCorner, "選択して下さい。");
			}
			// The hoop size and grade combos are editable in the designer, so they are checked by
			// text rather than by index.
			if (this.cboBandBar.Text == string.Empty)
			{
				b = false;
				err.SetError(this.cboBandBar, "選択して下さい。");
			}
			if (this.cboBandStrength.Text == string.Empty)
			{
				b = false;
				err.SetError(this.cboBandStrength, "選択して下さい。");
			}
			// The hoop shape is required for every section, whatever the counts.
			if (this.cboBandShape.SelectedIndex == -1)
			{
				b = false;
				err.SetError(this.cboBandShape, "選択して下さい。");
			}
			// A cross-tie shape is required only when some count exceeds 2. Top counts are zero
			// with one arrangement, so then they add nothing.
			if (this.nudBBandX.Value > 2 || this.nudBBandY.Value > 2
				|| this.nudTBandX.Value > 2 || this.nudTBandY.Value > 2)
			{
				if (this.cboCoreShape.SelectedIndex == -1)
				{
					b = false;
					err.SetError(this.cboCoreShape, "選択して下さい。");
				}
			}
			// Tie-bar size, grade and shape are required only when some tie-bar count is above 0.
			if (this.nudBSpacingX.Value > 0 || this.nudBSpacingY.Value > 0
				|| this.nudTSpacingX.Value > 0 || this.nudTSpacingY.Value > 0)
			{
				if (this.cboSpacingBar.SelectedIndex == -1)
				{
					b = false;
					err.SetError(this.cboSpacingBar, "選択して下さい。");
				}
				if (this.cboSpacingStrength.SelectedIndex == -1)
				{
					b = false;
					err.SetError(this.cboSpacingStrength, "選択して下さい。");
				}
				if (this.cboSpacingShape.SelectedIndex == -1)
				{
					b = false;
					err.SetError(this.cboSpacingShape, "選択して下さい。");
				}
			}
			if (this.cboShape.Text == "矩形")
			{
				// A rectangle needs at least 2 main bars on each side of the first layer.
				if (this.nudBMainX1.Value < 2)
				{
					b = false;
					err.SetError(this.nudBMainX1, "2以上の数値を入力して下さい。");
				}
				if (this.nudBMainY1.Value < 2)
				{
					b = false;
					err.SetError(this.nudBMainY1, "2以上の数値を入力して下さい。");
				}
				// The range 2 to 6 matches the rectangle Maximum of 6 on the spinner. A value
				// below 2 fails here, and the hoop tab is selected.
				if (2 <= this.nudBBandX.Value && this.nudBBandX.Value <= 6)
				{
					int m = (int)this.nudBMainY1.Value;
					// Cross-ties in X may not exceed the Y main bars minus 2. With Y1 = 4, n may
					// be at most 2, so the X count at most 4.
					int n = (int)(this.nudBBandX.Value - 2);
					if (n > m - 2)
					{
						b = false;
						this.err.SetError(this.nudBBandX, "Y方向主筋数-2本以下として下さい。");
                        // Selects the hoop tab so the flagged control is visible.
                        this.tabBase.SelectedIndex = 1;
                    }
				}
				else
				{
					b = false;
					err.SetError(this.nudBBandX, "2～6の数値を入力して下さい。");
					this.tabBase.SelectedIndex = 1;
				}
				// Y hoop legs are limited by the X main bars in the same way. X1 = 3 allows 1
				// extra leg, so BandY may be at most 3.
				if (2 <= this.nudBBandY.Value && this.nudBBandY.Value <= 6)
				{
					int m = (int)this.nudBMainX1.Value;
					int n = (int)(this.nudBBandY.Value - 2);
					if (n > m - 2)
					{
						b = false;
						this.err.SetError(this.nudBBandY, "X方向主筋数-2本以下として下さい。");
                        this.tabBase.SelectedIndex = 1;
                    }
				}
				else
				{
					b = false;
					err.SetError(this.nudBBandY, "2～6の数値を入力して下さい。");
					this.tabBase.SelectedIndex = 1;
				}
			}
			else
			{
				// A circle needs at least 4 main bars and 2 to 4 hoop legs.
				if (this.nudBMainX1.Value < 4)
				{
					b = false;
					err.SetError(this.nudBMainX1, "4以上の数値を入力して下さい。");
				}
				// The empty then-branch means only counts outside 2 to 4 are flagged. Inside that
				// range there is no limit tied to the main-bar count.
				if (2 <= this.nudBBandX.Value && this.nudBBandX.Value <= 4)
				{
				}
				else
				{
					b = false;
					err.SetError(this.nudBBandX, "2～4の数値を入力して下さい。");
					this.tabBase.SelectedIndex = 1;
				}
			}
			// The base hoop pitch must be a number above 0 for both shapes and both arrangements.
			if (Information.IsNumeric(this.txtBBandPitch.Text))
			{
				float f = Convert.ToSingle(this.txtBBandPitch.Text);
				if (f <= 0)
				{
					b = false;
					err.SetError(this.txtBBandPitch, "0より大きい数値を入力して下さい。");
					this.tabBase.SelectedIndex = 1;
				}
			}
			else
			{
				b = false;
				err.SetError(this.txtBBandPitch, "0より大きい数値を入力して下さい。");
				this.tabBase.SelectedIndex = 1;
			}
			// The tie pitch is validated only when a base tie count is above 0. A failure selects
			// the tie-bar tab, index 2.
			if (this.nudBSpacingX.Value > 0 || this.nudBSpacingY.Value > 0)
			{
				if (Information.IsNumeric(this.txtBSpacingPitch.Text))
				{
                    float f = Convert.ToSingle(this.txtBSpacingPitch.Text);
                    if (f <= 0)
                    {
                        b = false;
                        err.SetError(this.txtBSpacingPitch, "0より大きい数値を入力して下さい。");
                        this.tabBase.SelectedIndex = 2;
                }
            }
            else
            {
                b = false;
                    err.SetError(this.txtBSpacingPitch, "0より大きい数値を入力して下さい。");
                    this.tabBase.SelectedIndex = 2;
            }
			}
            // Top inputs are checked only when column base and top are reinforced separately.
            if (!this.chkIsSameBarArrangement.Checked)
			{
            if (this.nudTMainX1.Value < 2)
            {
					b = false;
                    err.SetError(this.nudTMainX1, "2以上の数値を入力して下さい。");
            }
            if (this.nudTMainY1.Value < 2)
            {
					b = false;
                    err.SetError(this.nudTMainY1, "2以上の数値を入力して下さい。");
            }
			if (this.cboShape.Text == "矩形")
			{
				// The top rectangle rules repeat the base rules, using the top counts and
				// selecting tabs on tabTop.
				if (2 <= this.nudTBandX.Value && this.nudTBandX.Value <= 6)
				{
					int m = (int)this.nudTMainY1.Value;
					int n = (int)(this.nudTBandX.Value - 2);
					if (n > m - 2)
					{
						b = false;
						this.err.SetError(this.nudTBandX, "Y方向主筋数-2本以下として下さい。");
                        this.tabTop.SelectedIndex = 1;
                    }
				}
				else
				{
					b = false;
					this.err.SetError(this.nudTBandX, "2～6の数値を入力して下さい。");
					this.tabTop.SelectedIndex = 1;
				}
				if (2 <= this.nudTBandY.Value && this.nudTBandY.Value <= 6)
				{
					int m = (int)this.nudTMainX1.Value;
					int n = (int)(this.nudTBandY.Value - 2);
					if (n > m - 2)
					{
						b = false;
						this.err.SetError(this.nudTBandY, "X方向主筋数-2本以下として下さい。");
                        this.tabTop.SelectedIndex = 1;
                    }
				}
				else
				{
					b = false;
					this.err.SetError(this.nudTBandY, "2～6の数値を入力して下さい。");
					this.tabTop.SelectedIndex = 1;
				}
			}
			else
			{
				if (2 <= this.nudTBandX.Value && this.nudTBandX.Value <= 4)
				{
				}
				else
				{
					b = false;
					this.err.SetError(this.nudTBandX, "2～4の数値を入力して下さい。");
					this.tabTop.SelectedIndex = 1;
				}
			}
            // The top hoop pitch must be above 0 whenever the arrangement is split.
            if (Information.IsNumeric(this.txtTBandPitch.Text))
            {
                float f = Convert.ToSingle(this.txtTBandPitch.Text);
                if (f <= 0)
                {
						b = false;
                        err.SetError(this.txtTBandPitch, "0より大きい数値を入力して下さい。");
                        this.tabTop.SelectedIndex = 1;
                }
            }
            else
            {
					b = false;
                    err.SetError(this.txtTBandPitch, "0より大きい数値を入力して下さい。");
                    this.tabTop.SelectedIndex = 1;
            }
            // As on the base, the top tie pitch is required only when a top tie count is above 0.
            if (this.nudTSpacingX.Value > 0 || this.nudTSpacingY.Value > 0)
            {
                if (Information.IsNumeric(this.txtTSpacingPitch.Text))
                {
                    float f = Convert.ToSingle(this.txtTSpacingPitch.Text);
                    if (f <= 0)
                    {
							b = false;
                        err.SetError(this.txtTSpacingPitch, "0より大きい数値を入力して下さい。");
                        this.tabTop.SelectedIndex = 2;
                }
            }
            else
            {
					b = false;
                    err.SetError(this.txtTSpacingPitch, "0より大きい数値を入力して下さい。");
                    this.tabTop.SelectedIndex = 2;
            }
			}
            }
			// b stays true only if no rule above set it to false. The flagged controls keep their
			// icons until the next clear.
			return b;
		}
		#endregion
	}
}
