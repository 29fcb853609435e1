/*
 * Handles the events of the beam section form: the update button writes the form's inputs into a
 * SecBeam, the drawing panels zoom on the mouse wheel, and the bar grids show a status hint for
 * the column under the mouse. btnUpdate_Click looks up an existing section, first by floor and
 * code and then by code alone, and asks for confirmation. It then copies the controls into that
 * section or into a new one. Which size and bar members it fills depends on substrings of
 * cboSection.Text. Afterwards it redraws the panels, adds a new section to m_Rcd.SecBeams,
 * refreshes the section list and sets the change flags. AddHandler subscribes every handler here,
 * so it must run once before the form is used.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SYRALIO;
using C1.Win.C1FlexGrid;

namespace RCD
{
	public partial class frmSecBeam : System.Windows.Forms.Form
	{
		#region -- Event Handler -------------------------------------------------
		/// <summary>
		/// Runs in a fixed order: validate, resolve the target section, confirm, copy every field,
		/// then publish the result. Any exception thrown along the way ends the handler in the
		/// catch below. Fields are written straight onto m_Beam, so a failed conversion on an
		/// existing section leaves the fields set before it already changed, and btnUpdate stays
		/// enabled.
		/// </summary>
		private void btnUpdate_Click(object sender, System.EventArgs e)
		{
			try
			{
				// チェック
				if (!Check())
				{
					// Check() returning false stops the update before m_Beam is touched.
					MessageBox.Show("入力に不備があります。", Application.ProductName,
						MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}

				// 既存断面が無いかチェック
				if (cboFloor.Text != string.Empty && txtCode.Text != string.Empty)
				{
					// Exact match on floor and code. This lookup is only tried when both texts are
					// non-empty; otherwise m_Beam keeps whatever value it held on entry.
					m_Beam = m_Rcd.SecBeams.Find(
						delegate(SecBeam b)
						{
							return (b.Floor == cboFloor.Text && b.Name == txtCode.Text);
						}
						);
				}
				// When m_Beam is still null at this point, no floor-and-code match is available.
				if (m_Beam == null)
				{
					if (txtCode.Text != string.Empty)
					{
						// Fallback match on code alone. A section found here may sit on another
						// floor, and its Floor is then overwritten with cboFloor.Text below, which
						// moves it to the current floor.
						m_Beam = m_Rcd.SecBeams.Find(delegate(SecBeam b) { return (b.Name == txtCode.Text); });
					}
				}
				if (m_Beam == null)
				{
					// A null m_Beam means a new section will be created; Cancel returns before
					// anything is changed.
					DialogResult ret = MessageBox.Show("新規断面として追加します。よろしいですか？", Application.ProductName,
						MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
					if (ret == DialogResult.Cancel)
					{
						return;
					}
				}
				else
				{
					// Cancel leaves the matched section untouched, although m_Beam now refers to
					// it.
					DialogResult ret = MessageBox.Show("既存断面に上書きします。よろしいですか？", Application.ProductName,
						MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
					if (ret == DialogResult.Cancel) return;
				}

				// isNew decides both the id assignment and whether the section is added to
				// m_Rcd.SecBeams at the end.
				bool isNew = false;
				if (m_Beam == null)
				{
					isNew = true;
					m_Beam = new SecBeam();
					// The new id is one above the current maximum, e.g. a maximum of 12 gives the
					// new section id 13.
					int iMaxId = m_Rcd.GetMaxSectionId();
					m_Id = iMaxId + 1;
				}
				// Only a new section takes m_Id; an existing section keeps its own id, and m_Id
				// follows it so the section list row of that id is updated.
				if (isNew) m_Beam.Id = m_Id;
				else m_Id = m_Beam.Id;
				// Common data is copied for every section type. Kt, Kr, Kb and Kl go through
				// Convert.ToSingle with no numeric guard, so non-numeric text throws and ends the
				// update in the catch.
				m_Beam.Floor = cboFloor.Text;
				m_Beam.Name = txtCode.Text;
				m_Beam.Kind = cboKind.Text;
				m_Beam.Fc = cboFc.Text;
				m_Beam.IsCanti = chkIsCanti.Checked;
				m_Beam.IsFoundation = chkIsFoundation.Checked;
				m_Beam.Kt = Convert.ToSingle(txtKt.Text);
				m_Beam.Kr = Convert.ToSingle(txtKr.Text);
				m_Beam.Kb = Convert.ToSingle(txtKb.Text);
				m_Beam.Kl = Convert.ToSingle(txtKl.Text);
				// Interval is optional: non-numeric or empty text leaves the section's existing
				// Interval unchanged, which for a new section is whatever SecBeam starts with.
				if (Microsoft.VisualBasic.Information.IsNumeric(txtInterval.Text))
				{
					m_Beam.Interval = Convert.ToSingle(txtInterval.Text);
				}
				m_Beam.Section = cboSection.Text;
				// SectionType is the part of the section text before the first full-width '＋'; for
				// "A＋B" it is "A", and text without '＋' is taken whole.
				m_Beam.SectionType = cboSection.Text.Split('＋')[0];
				// Shape branch. Text containing 同一形状 fills Size and Bar from the start-side
				// controls only. Any other text fills SizeStart/SizeEnd with BarStart/BarEnd, plus
				// SizeCenter/BarCenter when it also contains ３種形状.
				if (cboSection.Text.IndexOf("同一形状") > -1)
				{	// 同一形状
					m_Beam.Size = new SizeF(
						Convert.ToSingle(txtSB.Text),
						Convert.ToSingle(txtSD.Text));
					// Each grid row whose TopBottom is exactly 上端 sets the top counts N1–N3, and
					// every other row sets the bottom counts. With several rows of one kind, the
					// last row wins.
					for (int i = 0; i < m_StartTable.Rows.Count; i++)
					{
						DataRow dr = m_StartTable.Rows[i];
						string strSec = dr["TopBottom"].ToString();
						if (strSec == "上端")
						{
							m_Beam.Bar.NofMainTop1 = Convert.ToInt32(dr["N1"]);
							m_Beam.Bar.NofMainTop2 = Convert.ToInt32(dr["N2"]);
							m_Beam.Bar.NofMainTop3 = Convert.ToInt32(dr["N3"]);
						}
						else
						{
							m_Beam.Bar.NofMainBottom1 = Convert.ToInt32(dr["N1"]);
							m_Beam.Bar.NofMainBottom2 = Convert.ToInt32(dr["N2"]);
							m_Beam.Bar.NofMainBottom3 = Convert.ToInt32(dr["N3"]);
						}
					}
					// Stirrup, web and spacing counts come from the start-side numeric controls,
					// because a single-shape section has only one bar set.
					m_Beam.Bar.NofStirrup = (int)nudSNofStirrup.Value;
					m_Beam.Bar.StirrupPitch = Convert.ToSingle(txtSStirrupPitch.Text);
					m_Beam.Bar.NofWeb = (int)nudSNofWeb.Value;
					m_Beam.Bar.NofSpacing = (int)nudSNofSpacing.Value;
					// The spacing pitch text is read only when at least one spacing bar is given;
					// with zero, SpacingPitch keeps its previous value and the pitch text may be
					// anything.
					if (nudSNofSpacing.Value > 0)
					{
						m_Beam.Bar.SpacingPitch = Convert.ToSingle(txtSSpacingPitch.Text);
					}
				}
				else
				{	// 同一形状以外
					// Start and end sizes are always both filled in this branch. Each haunch is
					// optional and keeps its previous value when its text is not numeric.
					m_Beam.SizeStart = new SizeF(
						Convert.ToSingle(txtSB.Text),
						Convert.ToSingle(txtSD.Text));
					if (Microsoft.VisualBasic.Information.IsNumeric(txtSHaunch.Text))
					{
						m_Beam.HaunchStart = Convert.ToSingle(txtSHaunch.Text);
					}
					m_Beam.SizeEnd = new SizeF(
						Convert.ToSingle(txtEB.Text),
						Convert.ToSingle(txtED.Text));
					if (Microsoft.VisualBasic.Information.IsNumeric(txtEHaunch.Text))
					{
						m_Beam.HaunchEnd = Convert.ToSingle(txtEHaunch.Text);
					}
					// Same top/bottom row rule as the single-shape loop, applied to the start grid
					// table and then the end grid table.
					for (int i = 0; i < m_StartTable.Rows.Count; i++)
					{
						DataRow dr = m_StartTable.Rows[i];
						string strSec = dr["TopBottom"].ToString();
						if (strSec == "上端")
						{
							m_Beam.BarStart.NofMainTop1 = Convert.ToInt32(dr["N1"]);
							m_Beam.BarStart.NofMainTop2 = Convert.ToInt32(dr["N2"]);
							m_Beam.BarStart.NofMainTop3 = Convert.ToInt32(dr["N3"]);
						}
						else
						{
							m_Beam.BarStart.NofMainBottom1 = Convert.ToInt32(dr["N1"]);
							m_Beam.BarStart.NofMainBottom2 = Convert.ToInt32(dr["N2"]);
							m_Beam.BarStart.NofMainBottom3 = Convert.ToInt32(dr["N3"]);
						}
					}
					for (int i = 0; i < m_EndTable.Rows.Count; i++)
					{
						DataRow dr = m_EndTable.Rows[i];
						string strSec = dr["TopBottom"].ToString();
						if (strSec == "上端")
						{
							m_Beam.BarEnd.NofMainTop1 = Convert.ToInt32(dr["N1"]);
							m_Beam.BarEnd.NofMainTop2 = Convert.ToInt32(dr["N2"]);
							m_Beam.BarEnd.NofMainTop3 = Convert.ToInt32(dr["N3"]);
						}
						else
						{
							m_Beam.BarEnd.NofMainBottom1 = Convert.ToInt32(dr["N1"]);
							m_Beam.BarEnd.NofMainBottom2 = Convert.ToInt32(dr["N2"]);
							m_Beam.BarEnd.NofMainBottom3 = Convert.ToInt32(dr["N3"]);
						}
					}
					// Stirrup, web and spacing values are taken separately from the S-prefixed and
					// E-prefixed controls, so the two ends may differ.
					m_Beam.BarStart.NofStirrup = (int)nudSNofStirrup.Value;
					m_Beam.BarStart.StirrupPitch = Convert.ToSingle(txtSStirrupPitch.Text);
					m_Beam.BarEnd.NofStirrup = (int)nudENofStirrup.Value;
					m_Beam.BarEnd.StirrupPitch = Convert.ToSingle(txtEStirrupPitch.Text);
					m_Beam.BarStart.NofWeb = (int)nudSNofWeb.Value;
					m_Beam.BarEnd.NofWeb = (int)nudENofWeb.Value;
					m_Beam.BarStart.NofSpacing = (int)nudSNofSpacing.Value;
					// As for the single shape, each end's spacing pitch is parsed only when that
					// end's spacing count is above zero.
					if (nudSNofSpacing.Value > 0)
					{
						m_Beam.BarStart.SpacingPitch = Convert.ToSingle(txtSSpacingPitch.Text);
					}
					m_Beam.BarEnd.NofSpacing = (int)nudENofSpacing.Value;
					if (nudENofSpacing.Value > 0)
					{
						m_Beam.BarEnd.SpacingPitch = Convert.ToSingle(txtESpacingPitch.Text);
					}
					// The center size and bar set are filled only for 3-shape text. Other
					// multi-shape sections leave SizeCenter and BarCenter as they were.
					if (cboSection.Text.IndexOf("３種形状") > -1)
					{	// ３種形状
						m_Beam.SizeCenter = new SizeF(
							Convert.ToSingle(txtCB.Text),
							Convert.ToSingle(txtCD.Text));
						// Center grid rows follow the same 上端/other split into top and bottom
						// counts.
						for (int i = 0; i < m_CenterTable.Rows.Count; i++)
						{
							DataRow dr = m_CenterTable.Rows[i];
							string strSec = dr["TopBottom"].ToString();
							if (strSec == "上端")
							{
								m_Beam.BarCenter.NofMainTop1 = Convert.ToInt32(dr["N1"]);
								m_Beam.BarCenter.NofMainTop2 = Convert.ToInt32(dr["N2"]);
								m_Beam.BarCenter.NofMainTop3 = Convert.ToInt32(dr["N3"]);
							}
							else
							{
								m_Beam.BarCenter.NofMainBottom1 = Convert.ToInt32(dr["N1"]);
								m_Beam.BarCenter.NofMainBottom2 = Convert.ToInt32(dr["N2"]);
								m_Beam.BarCenter.NofMainBottom3 = Convert.ToInt32(dr["N3"]);
							}
						}
						m_Beam.BarCenter.NofStirrup = (int)nudCNofStirrup.Value;
						m_Beam.BarCenter.StirrupPitch = Convert.ToSingle(txtCStirrupPitch.Text);
						m_Beam.BarCenter.NofWeb = (int)nudCNofWeb.Value;
						m_Beam.BarCenter.NofSpacing = (int)nudCNofSpacing.Value;
						if (nudCNofSpacing.Value > 0)
						{
							m_Beam.BarCenter.SpacingPitch = Convert.ToSingle(txtCSpacingPitch.Text);
						}
					}
				}

				// Bar-type branch, chosen independently of the shape branch from the same text.
				// The bar names, strengths and shapes come from one set of combo boxes, so every
				// filled bar set receives identical material data.
				if (cboSection.Text.IndexOf("同一配筋") > -1)
				{	// 同一配筋
					m_Beam.BarType = "同一配筋";
					// 鉄筋
					m_Beam.Bar.MainBar.Bar = cboMainBar.Text;
					m_Beam.Bar.MainBar.Strength = cboMainStrength.Text;
					m_Beam.Bar.StirrupBar.Bar = cboStirrupBar.Text;
					m_Beam.Bar.StirrupBar.Strength = cboStirrupStrength.Text;
					m_Beam.Bar.StirrupShape = cboStirrupShape.Text;
					m_Beam.Bar.CoreShape = cboCoreShape.Text;
					m_Beam.Bar.WebBar.Bar = cboWebBar.Text;
					m_Beam.Bar.WebBar.Strength = cboWebStrength.Text;
					m_Beam.Bar.SpacingBar.Bar = cboSpacingBar.Text;
					m_Beam.Bar.SpacingBar.Strength = cboSpacingStrength.Text;
					m_Beam.Bar.SpacingShape = cboSpacingShape.Text;
				}
				else
				{	// ２種配筋,３種配筋
					// BarType is first set to the two-set value; it becomes the three-set value
					// below only when the text contains ３種配筋.
					m_Beam.BarType = "２種配筋";
					// 鉄筋
					m_Beam.BarStart.MainBar.Bar = cboMainBar.Text;
					m_Beam.BarStart.MainBar.Strength = cboMainStrength.Text;
					m_Beam.BarStart.StirrupBar.Bar = cboStirrupBar.Text;
					m_Beam.BarStart.StirrupBar.Strength = cboStirrupStrength.Text;
					m_Beam.BarStart.StirrupShape = cboStirrupShape.Text;
					m_Beam.BarStart.CoreShape = cboCoreShape.Text;
					m_Beam.BarStart.WebBar.Bar = cboWebBar.Text;
					m_Beam.BarStart.WebBar.Strength = cboWebStrength.Text;
					m_Beam.BarStart.SpacingBar.Bar = cboSpacingBar.Text;
					m_Beam.BarStart.SpacingBar.Strength = cboSpacingStrength.Text;
					m_Beam.BarStart.SpacingShape = cboSpacingShape.Text;
					m_Beam.BarEnd.MainBar.Bar = cboMainBar.Text;
					m_Beam.BarEnd.MainBar.Strength = cboMainStrength.Text;
					m_Beam.BarEnd.StirrupBar.Bar = cboStirrupBar.Text;
					m_Beam.BarEnd.StirrupBar.Strength = cboStirrupStrength.Text;
					m_Beam.BarEnd.StirrupShape = cboStirrupShape.Text;
					m_Beam.BarEnd.CoreShape = cboCoreShape.Text;
					m_Beam.BarEnd.WebBar.Bar = cboWebBar.Text;
					m_Beam.BarEnd.WebBar.Strength = cboWebStrength.Text;
					m_Beam.BarEnd.SpacingBar.Bar = cboSpacingBar.Text;
					m_Beam.BarEnd.SpacingBar.Strength = cboSpacingStrength.Text;
					m_Beam.BarEnd.SpacingShape = cboSpacingShape.Text;
					// Only text containing ３種配筋 copies the materials into BarCenter as well.
					if (cboSection.Text.IndexOf("３種配筋") > -1)
					{
						m_Beam.BarType = "３種配筋";
						// 鉄筋
						m_Beam.BarCenter.MainBar.Bar = cboMainBar.Text;
						m_Beam.BarCenter.MainBar.Strength = cboMainStrength.Text;
						m_Beam.BarCenter.StirrupBar.Bar = cboStirrupBar.Text;
						m_Beam.BarCenter.StirrupBar.Strength = cboStirrupStrength.Text;
						m_Beam.BarCenter.StirrupShape = cboStirrupShape.Text;
						m_Beam.BarCenter.CoreShape = cboCoreShape.Text;
						m_Beam.BarCenter.WebBar.Bar = cboWebBar.Text;
						m_Beam.BarCenter.WebBar.Strength = cboWebStrength.Text;
						m_Beam.BarCenter.SpacingBar.Bar = cboSpacingBar.Text;
						m_Beam.BarCenter.SpacingBar.Strength = cboSpacingStrength.Text;
						m_Beam.BarCenter.SpacingShape = cboSpacingShape.Text;
					}
				}

				// Both drawings are refreshed so the updated m_Beam is shown. The elevation form
				// is optional and skipped when null.
				m_Dp.Refresh();
				if (m_FormElevation != null) m_FormElevation.Dp.Refresh();

				// The new section is added only here, after every conversion has succeeded, so a
				// failed update never adds a half-filled section to m_Rcd.SecBeams.
				if (isNew) m_Rcd.SecBeams.Add(m_Beam);

				// 断面リスト
				if (m_FormSectionList != null) UpdateSectionList();

				// 変更フラグ
				m_Changed = false;

				// データ変更通知
				m_Rcd.BeamChanged = true;

				// Updateボタン Disable
				btnUpdate.Enabled = false;
			}
			catch (Exception ex)
			{
				// Shows the exception message (for example a number format error from a text box).
				// State already written to m_Beam stays as it is.
				MessageBox.Show(ex.Message, Application.ProductName,
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Records the panel under the mouse so dp_MouseWheel knows which panel to zoom; the three
		/// panels share this handler.
		/// </summary>
		private void dp_MouseEnter(object sender, System.EventArgs e)
		{
			m_SelectedDp = (DrawingPanel)sender;
		}
		private void dp_MouseLeave(object sender, System.EventArgs e)
		{
			// Clearing the selection makes wheel events after the mouse leaves a panel do nothing.
			m_SelectedDp = null;
		}
		/// <summary>
		/// Zooms the hovered panel about the cursor position, in the panel's client coordinates,
		/// then moves the mouse cursor to the panel's center.
		/// </summary>
		private void dp_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (m_SelectedDp == null) return;
			DrawingPanel dp = m_SelectedDp;
			System.Drawing.Point p = dp.PointToClient(new Point(Cursor.Position.X, Cursor.Position.Y));
			// A zero or positive delta zooms in by 1.2 and a negative one zooms out by 0.8. These
			// are not inverses: one step in and one out gives 1.2 × 0.8 = 0.96 of the original
			// scale.
			if (e.Delta >= 0)
			{
				dp.Zoom(p, 1.2f);
			}
			else
			{
				dp.Zoom(p, 0.8f);
			}
			// dp.Left/Top are relative to the panel's group box, so the group box offset is added
			// to reach screen coordinates. For a panel at (10, 20) of size 200×100, the center
			// offset is (110, 70) before the group box position is added.
			System.Drawing.Point pt = this.PointToScreen(new System.Drawing.Point(dp.Left + dp.Width / 2, dp.Top + dp.Height / 2));
			if (dp == dpStart)
			{
				Cursor.Position = new System.Drawing.Point(grpStart.Left + pt.X, grpStart.Top + pt.Y);
			}
			else if (dp == dpCenter)
			{
				Cursor.Position = new System.Drawing.Point(grpCenter.Left + pt.X, grpCenter.Top + pt.Y);
			}
			else
			{
				Cursor.Position = new System.Drawing.Point(grpEnd.Left + pt.X, grpEnd.Top + pt.Y);
			}
		}

		/// <summary>
		/// Sets the status text from the grid column under the mouse. Column 1 describes the
		/// location (top/bottom), and columns 2–4 prompt for the first-, second- and third-layer
		/// bar counts that the update reads as N1–N3. Column 0, other columns and no column clear
		/// the text.
		/// </summary>
		private void fg_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			C1FlexGridEx fg = ((C1FlexGridEx)sender);
			switch (fg.MouseCol)
			{
				case 1:
					sl.Text = "部位を示します。";
					break;
				case 2:
					sl.Text = "1段筋本数を入力します。";
					break;
				case 3:
					sl.Text = "2段筋本数を入力します。";
					break;
				case 4:
					sl.Text = "3段筋本数を入力します。";
					break;
				default:
					sl.Text = string.Empty;
					break;
			}
		}
		/// <summary>
		/// Clears the grid hint once the mouse leaves any of the three grids.
		/// </summary>
		private void fg_MouseLeave(object sender, System.EventArgs e)
		{
			sl.Text = string.Empty;
		}
		#endregion
		#region -- Event Helper -------------------------------------------------
		//  イベントハンドラ追加用 ---------------------------------
		private void AddHandler()
		{
			// ツールチップ表示
			cboFloor.MouseEnter += new System.EventHandler(Control_MouseEnter);
			// Each input control and the update button share the same enter and leave handlers, so
			// the tooltip logic depends only on the sender.
			txtCode.MouseEnter += new System.EventHandler(Control_MouseEnter);
			cboKind.MouseEnter += new System.EventHandler(Control_MouseEnter);
			cboFc.MouseEnter += new System.EventHandler(Control_MouseEnter);
			txtKt.MouseEnter += new System.EventHandler(Control_MouseEnter);
			txtKr.MouseEnter += new System.EventHandler(Control_MouseEnter);
			txtKb.MouseEnter += new System.EventHandler(Control_MouseEnter);
			txtKl.MouseEnter += new System.EventHandler(Control_MouseEnter);
			cboSection.MouseEnter += new System.EventHandler(Control_MouseEnter);
			chkIsCanti.MouseEnter += new System.EventHandler(Control_MouseEnter);
			chkIsFoundation.MouseEnter += new System.EventHandler(Control_MouseEnter);
			cboMainBar.MouseEnter += new System.EventHandler(Control_MouseEnter);
			cboMainStrength.MouseEnter += new System.EventHandler(Control_MouseEnter);
			txtInterval.MouseEnter += new System.EventHandler(Control_MouseEnter);
			cboStirrupBar.MouseEnter += new System.EventHandler(Control_MouseEnter);
			cboStirrupStrength.MouseEnter += new System.EventHandler(Control_MouseEnter);
			cboStirrupShape.MouseEnter += new System.EventHandler(Control_MouseEnter);
			cboCoreShape.MouseEnter += new System.EventHandler(Control_MouseEnter);
			cboWebBar.MouseEnter += new System.EventHandler(Control_MouseEnter);
			cboWebStrength.MouseEnter += new System.EventHandler(Control_MouseEnter);
			cboSpacingBar.MouseEnter += new System.EventHandler(Control_MouseEnter);
			cboSpacingStrength.MouseEnter += new System.EventHandler(Control_MouseEnter);
			cboSpacingShape.MouseEnter += new System.EventHandler(Control_MouseEnter);
			txtSB.MouseEnter += new System.EventHandler(Control_MouseEnter);
			txtCB.MouseEnter += new System.EventHandler(Control_MouseEnter);
			txtEB.MouseEnter += new System.EventHandler(Control_MouseEnter);
			txtSD.MouseEnter += new System.EventHandler(Control_MouseEnter);
			txtCD.MouseEnter += new System.EventHandler(Control_MouseEnter);
			txtED.MouseEnter += new System.EventHandler(Control_MouseEnter);
			txtSHaunch.MouseEnter += new System.EventHandler(Control_MouseEnter);
			txtEHaunch.MouseEnter += new System.EventHandler(Control_MouseEnter);
			nudSNofStirrup.MouseEnter += new System.EventHandler(Control_MouseEnter);
			nudCNofStirrup.MouseEnter += new System.EventHandler(Control_MouseEnter);
			nudENofStirrup.MouseEnter += new System.EventHandler(Control_MouseEnter);
			txtSStirrupPitch.MouseEnter += new System.EventHandler(Control_MouseEnter);
			txtCStirrupPitch.MouseEnter += new System.EventHandler(Control_MouseEnter);
			txtEStirrupPitch.MouseEnter += new System.EventHandler(Control_MouseEnter);
			nudSNofWeb.MouseEnter += new System.EventHandler(Control_MouseEnter);
			nudCNofWeb.MouseEnter += new System.EventHandler(Control_MouseEnter);
			nudENofWeb.MouseEnter += new System.EventHandler(Control_MouseEnter);
			nudSNofSpacing.MouseEnter += new System.EventHandler(Control_MouseEnter);
			nudCNofSpacing.MouseEnter += new System.EventHandler(Control_MouseEnter);
			nudENofSpacing.MouseEnter += new System.EventHandler(Control_MouseEnter);
			txtSSpacingPitch.MouseEnter += new System.EventHandler(Control_MouseEnter);
			txtCSpacingPitch.MouseEnter += new System.EventHandler(Control_MouseEnter);
			txtESpacingPitch.MouseEnter += new System.EventHandler(Control_MouseEnter);
			btnUpdate.MouseEnter += new System.EventHandler(Control_MouseEnter);

			// ツールチップ消去
			cboFloor.MouseLeave += new System.EventHandler(Control_MouseLeave);
			txtCode.MouseLeave += new System.EventHandler(Control_MouseLeave);
			cboKind.MouseLeave += new System.EventHandler(Control_MouseLeave);
			cboFc.MouseLeave += new System.EventHandler(Control_MouseLeave);
			txtKt.MouseLeave += new System.EventHandler(Control_MouseLeave);
			txtKr.MouseLeave += new System.EventHandler(Control_MouseLeave);
			txtKb.MouseLeave += new System.EventHandler(Control_MouseLeave);
			txtKl.MouseLeave += new System.EventHandler(Control_MouseLeave);
			cboSection.MouseLeave += new System.EventHandler(Control_MouseLeave);
			chkIsCanti.MouseLeave += new System.EventHandler(Control_MouseLeave);
			chkIsFoundation.MouseLeave += new System.EventHandler(Control_MouseLeave);
			cboMainBar.MouseLeave += new System.EventHandler(Control_MouseLeave);
			cboMainStrength.MouseLeave += new System.EventHandler(Control_MouseLeave);
			txtInterval.MouseLeave += new System.EventHandler(Control_MouseLeave);
			cboStirrupBar.MouseLeave += new System.EventHandler(Control_MouseLeave);
			cboStirrupStrength.MouseLeave += new System.EventHandler(Control_MouseLeave);
			cboStirrupShape.MouseLeave += new System.EventHandler(Control_MouseLeave);
			cboCoreShape.MouseLeave += new System.EventHandler(Control_MouseLeave);
			cboWebBar.MouseLeave += new System.EventHandler(Control_MouseLeave);
			cboWebStrength.MouseLeave += new System.EventHandler(Control_MouseLeave);
			cboSpacingBar.MouseLeave += new System.EventHandler(Control_MouseLeave);
			cboSpacingStrength.MouseLeave += new System.EventHandler(Control_MouseLeave);
			cboSpacingShape.MouseLeave += new System.EventHandler(Control_MouseLeave);
			txtSB.MouseLeave += new System.EventHandler(Control_MouseLeave);
			txtCB.MouseLeave += new System.EventHandler(Control_MouseLeave);
			txtEB.MouseLeave += new System.EventHandler(Control_MouseLeave);
			txtSD.MouseLeave += new System.EventHandler(Control_MouseLeave);
			txtCD.MouseLeave += new System.EventHandler(Control_MouseLeave);
			txtED.MouseLeave += new System.EventHandler(Control_MouseLeave);
			txtSHaunch.MouseLeave += new System.EventHandler(Control_MouseLeave);
			txtEHaunch.MouseLeave += new System.EventHandler(Control_MouseLeave);
			nudSNofStirrup.MouseLeave += new System.EventHandler(Control_MouseLeave);
			nudCNofStirrup.MouseLeave += new System.EventHandler(Control_MouseLeave);
			nudENofStirrup.MouseLeave += new System.EventHandler(Control_MouseLeave);
			txtSStirrupPitch.MouseLeave += new System.EventHandler(Control_MouseLeave);
			txtCStirrupPitch.MouseLeave += new System.EventHandler(Control_MouseLeave);
			txtEStirrupPitch.MouseLeave += new System.EventHandler(Control_MouseLeave);
			nudSNofWeb.MouseLeave += new System.EventHandler(Control_MouseLeave);
			nudCNofWeb.MouseLeave += new System.EventHandler(Control_MouseLeave);
			nudENofWeb.MouseLeave += new System.EventHandler(Control_MouseLeave);
			nudSNofSpacing.MouseLeave += new System.EventHandler(Control_MouseLeave);
			nudCNofSpacing.MouseLeave += new System.EventHandler(Control_MouseLeave);
			nudENofSpacing.MouseLeave += new System.EventHandler(Control_MouseLeave);
			txtSSpacingPitch.MouseLeave += new System.EventHandler(Control_MouseLeave);
			txtCSpacingPitch.MouseLeave += new System.EventHandler(Control_MouseLeave);
			txtESpacingPitch.MouseLeave += new System.EventHandler(Control_MouseLeave);
			btnUpdate.MouseLeave += new System.EventHandler(Control_MouseLeave);

			// Only tabStart's tab change is observed here.
			tabStart.SelectedIndexChanged += new System.EventHandler(tab_SelectedIndexChanged);

			// Edits to data common to all bar positions go to CommonData_Changed.
			txtKl.TextChanged += new System.EventHandler(CommonData_Changed);
			txtKr.TextChanged += new System.EventHandler(CommonData_Changed);
			txtKb.TextChanged += new System.EventHandler(CommonData_Changed);
			txtKt.TextChanged += new System.EventHandler(CommonData_Changed);
			chkIsCanti.CheckedChanged += new System.EventHandler(CommonData_Changed);
			chkIsFoundation.CheckedChanged += new System.EventHandler(CommonData_Changed);
			cboSection.SelectedIndexChanged += new System.EventHandler(CommonData_Changed);
			cboMainBar.SelectedIndexChanged += new System.EventHandler(CommonData_Changed);
			cboMainStrength.SelectedIndexChanged += new System.EventHandler(CommonData_Changed);
			cboStirrupBar.SelectedIndexChanged += new System.EventHandler(CommonData_Changed);
			cboStirrupStrength.SelectedIndexChanged += new System.EventHandler(CommonData_Changed);
			cboStirrupShape.SelectedIndexChanged += new System.EventHandler(CommonData_Changed);
			cboCoreShape.SelectedIndexChanged += new System.EventHandler(CommonData_Changed);
			cboWebBar.SelectedIndexChanged += new System.EventHandler(CommonData_Changed);
			cboWebStrength.SelectedIndexChanged += new System.EventHandler(CommonData_Changed);
			cboSpacingBar.SelectedIndexChanged += new System.EventHandler(CommonData_Changed);
			cboSpacingStrength.SelectedIndexChanged += new System.EventHandler(CommonData_Changed);
			cboSection.SelectedIndexChanged += new System.EventHandler(CommonData_Changed);

			// Start-side grid edits and start-side controls go to StartData_Changed. The grids
			// raise AfterEdit, which uses RowColEventHandler rather than EventHandler.
			fgStart.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(StartData_Changed);
			txtSB.TextChanged += new System.EventHandler(StartData_Changed);
			txtSD.TextChanged += new System.EventHandler(StartData_Changed);
			txtSHaunch.TextChanged += new System.EventHandler(StartData_Changed);
			nudSNofStirrup.ValueChanged += new System.EventHandler(StartData_Changed);
			txtSStirrupPitch.TextChanged += new System.EventHandler(StartData_Changed);
			nudSNofWeb.ValueChanged += new System.EventHandler(StartData_Changed);
			nudSNofSpacing.ValueChanged += new System.EventHandler(StartData_Changed);
			txtSSpacingPitch.TextChanged += new System.EventHandler(StartData_Changed);

			// Center-side grid and controls go to CenterData_Changed. There is no center haunch
			// control, matching the update, which reads haunches only for the start and end.
			fgCenter.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(CenterData_Changed);
			txtCB.TextChanged += new System.EventHandler(CenterData_Changed);
			txtCD.TextChanged += new System.EventHandler(CenterData_Changed);
			nudCNofStirrup.ValueChanged += new System.EventHandler(CenterData_Changed);
			txtCStirrupPitch.TextChanged += new System.EventHandler(CenterData_Changed);
			nudCNofWeb.ValueChanged += new System.EventHandler(CenterData_Changed);
			nudCNofSpacing.ValueChanged += new System.EventHandler(CenterData_Changed);
			txtCSpacingPitch.TextChanged += new System.EventHandler(CenterData_Changed);

			// End-side grid and controls go to EndData_Changed.
			fgEnd.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(EndData_Changed);
			txtEB.TextChanged += new System.EventHandler(EndData_Changed);
			txtED.TextChanged += new System.EventHandler(EndData_Changed);
			txtEHaunch.TextChanged += new System.EventHandler(EndData_Changed);
			nudENofStirrup.ValueChanged += new System.EventHandler(EndData_Changed);
			txtEStirrupPitch.TextChanged += new System.EventHandler(EndData_Changed);
			nudENofWeb.ValueChanged += new System.EventHandler(EndData_Changed);
			nudENofSpacing.ValueChanged += new System.EventHandler(EndData_Changed);
			txtESpacingPitch.TextChanged += new System.EventHandler(EndData_Changed);

			// The update button is wired here and not in the designer code, so btnUpdate_Click
			// runs only after AddHandler has been called.
			btnUpdate.Click += new System.EventHandler(btnUpdate_Click);

			// Enter and leave on the three drawing panels maintain m_SelectedDp, which the wheel
			// handler needs in order to act.
			dpStart.MouseEnter += new System.EventHandler(dp_MouseEnter);
			dpCenter.MouseEnter += new System.EventHandler(dp_MouseEnter);
			dpEnd.MouseEnter += new System.EventHandler(dp_MouseEnter);
			dpStart.MouseLeave += new System.EventHandler(dp_MouseLeave);
			dpCenter.MouseLeave += new System.EventHandler(dp_MouseLeave);
			dpEnd.MouseLeave += new System.EventHandler(dp_MouseLeave);
			dpStart.MouseWheel += new System.Windows.Forms.MouseEventHandler(dp_MouseWheel);
			dpCenter.MouseWheel += new System.Windows.Forms.MouseEventHandler(dp_MouseWheel);
			dpEnd.MouseWheel += new System.Windows.Forms.MouseEventHandler(dp_MouseWheel);
			// All three bar grids share the column-hint and clear handlers.
			fgStart.MouseMove += new System.Windows.Forms.MouseEventHandler(fg_MouseMove);
			fgCenter.MouseMove += new System.Windows.Forms.MouseEventHandler(fg_MouseMove);
			fgEnd.MouseMove += new System.Windows.Forms.MouseEventHandler(fg_MouseMove);
			fgStart.MouseLeave += new System.EventHandler(fg_MouseLeave);
			fgCenter.MouseLeave += new System.EventHandler(fg_MouseLeave);
			fgEnd.MouseLeave += new System.EventHandler(fg_MouseLeave);
		}

		#endregion
	}
}
