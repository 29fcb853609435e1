/*
 * Validates the beam section form's input and prepares part of its display. ShowEnd binds
 * m_EndTable to the fgEnd grid through a view sorted by TopBottom and sets its headers, drop-downs
 * and widths. SetLayerStatus picks one of three tab and drawing-panel pairs from a position string
 * and hides one bar layer on that panel. Check clears earlier error marks, then tests the common
 * fields and the start section, and tests the end and centre sections only for some section types.
 * Each failure is marked on its control or grid cell, and Check returns false if any test failed.
 */
namespace RCD
{
	using System;
	using System.Data;
	using System.Windows.Forms;
	using Microsoft.VisualBasic;

	public partial class frmSecBeam : System.Windows.Forms.Form
	{
		/// <summary>
		/// Sets up fgEnd as the editable grid of end-section rows: each row has one label column
		/// and three count columns. Any failure is rethrown with the form and method name added.
		/// </summary>
		private void ShowEnd()
		{
			try
			{
				// Painting is suspended while many grid properties change; the finally block turns
				// it back on even when a step throws.
				this.fgEnd.Redraw = false;
				// The view has an empty row filter and sorts by TopBottom descending over current
				// rows, so deleted rows are left out and the row with the larger TopBottom value
				// comes first.
				DataView dv = new DataView(this.m_EndTable, "", "TopBottom DESC", DataViewRowState.CurrentRows);

				// The header text and column settings below address the bound columns by index, so
				// they come after the grid is bound.
				this.fgEnd.DataSource = dv;

				this.fgEnd.ShowCursor = false;
				this.fgEnd.ShowErrors = true;					// エラーアイコン：True
				this.fgEnd.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
				this.fgEnd.AllowAddNew = false;					// 新規登録：False
				this.fgEnd.AllowEditing = true;					// 編集：True
				this.fgEnd.AllowDelete = false;					// 行削除：False
				// ソート：False
				this.fgEnd.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;

				// タイトル行
				this.fgEnd[0, 0] = " ";
				// Row 0 holds the captions. Columns 1 to 4 are taken to be the label column and
				// three count columns in the table's column order; column 0 is the row header,
				// which is hidden by width 0 below.
				this.fgEnd[0, 1] = "部位";
				this.fgEnd[0, 2] = "1段";
				this.fgEnd[0, 3] = "2段";
				this.fgEnd[0, 4] = "3段";

				// タイトルセルの中央表示
				for (int i = 1; i < this.fgEnd.Cols.Count; ++i)
				{
					// Both the caption cells and the data cells are centred.
					this.fgEnd.Cols[i].TextAlignFixed = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
					this.fgEnd.Cols[i].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
				}

				// Each count column offers the values 0 to 10 as a drop-down list.
				this.fgEnd.Cols[2].ComboList = "0|1|2|3|4|5|6|7|8|9|10";
				this.fgEnd.Cols[3].ComboList = "0|1|2|3|4|5|6|7|8|9|10";
				this.fgEnd.Cols[4].ComboList = "0|1|2|3|4|5|6|7|8|9|10";

				// 列幅調整
				this.fgEnd.Cols[0].Width = 0;
				// Widths are in pixels; the label column is a little wider than the three count
				// columns.
				this.fgEnd.Cols[1].Width = 53;
				this.fgEnd.Cols[2].Width = 50;
				this.fgEnd.Cols[3].Width = 50;
				this.fgEnd.Cols[4].Width = 50;

				// 行高さ
				this.fgEnd.Rows.MinSize = 18;
			}
			catch (Exception ex)
			{
				// Only the message of the original exception is kept; it is suffixed with "(form
				// name.ShowEnd)" so the failing method can be found.
				throw new ApplicationException(ex.Message + "(" + this.Name + ".ShowEnd)");
			}
			finally
			{
				// Runs on both success and failure, so the grid is never left with painting
				// switched off.
				this.fgEnd.Redraw = true;
			}
		}

		/// <summary>
		/// pos selects the pair to update: "中央" selects the centre tab and panel, "終端" the end
		/// ones, and any other value falls back to the start pair.
		/// </summary>
		private void SetLayerStatus(string pos)
		{
			// The start pair is the default, and the branches below replace it.
			TabControl tab = this.tabStart;
			SYRALIO.DrawingPanel dp = this.dpStart;
			if (pos == "中央")
			{
				tab = this.tabCenter;
				dp = this.dpCenter;
			}
			else if (pos == "終端")
			{
				tab = this.tabEnd;
				dp = this.dpEnd;
			}

			// All layers are shown first, so a layer hidden by an earlier call reappears before
			// the one for the current tab is hidden.
			dp.Lines.ShowLayer();
			dp.Arcs.ShowLayer();
			// Tab pages 0 to 2 hide the spacing-bar layer. Page 3 and above hide the core-bar
			// layer instead; Check sends spacing-pitch errors to page 3.
			if (tab.SelectedIndex < 3)
			{
				dp.Lines.HideLayer("SpacingBar", false);
				dp.Arcs.HideLayer("SpacingBar", false);
			}
			else
			{
				dp.Lines.HideLayer("CoreBar", false);
				dp.Arcs.HideLayer("CoreBar", false);
			}
		}

		/// <summary>
		/// Returns true only when every applicable rule passes. It does not stop at the first
		/// failure, so all bad fields are marked in one pass. It also switches the section tabs to
		/// the page of a failing field.
		/// </summary>
		private bool Check()
		{
			bool blnRtn = true;
			// Marks from an earlier run are cleared on the controls and on all three row tables,
			// so only this run's failures remain.
			Rcd.ClearErrIcon(this.err, this);
			Rcd.ClearGridErr(this.m_StartTable);
			Rcd.ClearGridErr(this.m_CenterTable);
			Rcd.ClearGridErr(this.m_EndTable);
			// **************************************************
			// 共通情報の必須チェック
			// **************************************************
			if (this.txtCode.Text == string.Empty)
			{
				blnRtn = false;
				this.err.SetError(this.txtCode, "入力して下さい。");
			}
			if (this.cboKind.SelectedIndex == -1)
			{
				blnRtn = false;
				this.err.SetError(this.cboKind, "選択して下さい。");
			}
			// The fire-resistance code is optional. When given, it must be longer than two
			// characters, start with "FC" and have a numeric rest: "FC21" passes, "FC" fails on
			// length, and "FCx" fails the numeric test.
			if (this.cboFc.Text != string.Empty)
			{
				if (this.cboFc.Text.Length > 2)
				{
					if (this.cboFc.Text.Substring(0, 2) == "FC" && Information.IsNumeric(this.cboFc.Text.Substring(2)) == true)
					{
						// Empty statement: the format matched, so nothing is marked.
						;
					}
					else
					{
						blnRtn = false;
						this.err.SetError(this.cboFc, "「FCxx」という形式で入力して下さい。");
					}
				}
				else
				{
					blnRtn = false;
					this.err.SetError(this.cboFc, "「FCxx」という形式で入力して下さい。");
				}
			}
			// Empty or non-numeric text fails. Zero is accepted here, unlike the section sizes
			// further down, which must be strictly positive.
			if (Information.IsNumeric(this.txtKt.Text) == true)
			{
				if (Convert.ToSingle(this.txtKt.Text) < 0f)
				{
					blnRtn = false;
					this.err.SetError(this.txtKt, "0以上の数値を入力して下さい。");
				}
			}
			else
			{
				blnRtn = false;
				this.err.SetError(this.txtKt, "0以上の数値を入力して下さい。");
			}
			if (Information.IsNumeric(this.txtKr.Text) == true)
			{
				if (Convert.ToSingle(this.txtKr.Text) < 0f)
				{
					blnRtn = false;
					this.err.SetError(this.txtKr, "0以上の数値を入力して下さい。");
				}
			}
			else
			{
				blnRtn = false;
				this.err.SetError(this.txtKr, "0以上の数値を入力して下さい。");
			}
			if (Information.IsNumeric(this.txtKb.Text) == true)
			{
				if (Convert.ToSingle(this.txtKb.Text) < 0f)
				{
					blnRtn = false;
					this.err.SetError(this.txtKb, "0以上の数値を入力して下さい。");
				}
			}
			else
			{
				blnRtn = false;
				this.err.SetError(this.txtKb, "0以上の数値を入力して下さい。");
			}
			if (Information.IsNumeric(this.txtKr.Text) == true)
			{
				if (Convert.ToSingle(this.txtKr.Text) < 0f)
				{
					blnRtn = false;
					this.err.SetError(this.txtKr, "0以上の数値を入力して下さい。");
				}
			}
			else
			{
				blnRtn = false;
				this.err.SetError(this.txtKr, "0以上の数値を入力して下さい。");
			}
			// Main bar size and strength must be real list selections; SelectedIndex is -1 when
			// nothing is chosen.
			if (this.cboMainBar.SelectedIndex == -1)
			{
				blnRtn = false;
				this.err.SetError(this.cboMainBar, "選択して下さい。");
			}
			if (this.cboMainStrength.SelectedIndex == -1)
			{
				blnRtn = false;
				this.err.SetError(this.cboMainStrength, "選択して下さい。");
			}
			if (Information.IsNumeric(this.txtInterval.Text) == true)
			{
				if (Convert.ToSingle(this.txtInterval.Text) < 0f)
				{
					blnRtn = false;
					this.err.SetError(this.txtInterval, "0以上の数値を入力して下さい。");
				}
			}
			else
			{
				blnRtn = false;
				this.err.SetError(this.txtInterval, "0以上の数値を入力して下さい。");
			}
			// These two are tested on Text rather than SelectedIndex, so any non-empty text passes
			// even when no list item is selected.
			if (this.cboStirrupBar.Text == string.Empty)
			{
				blnRtn = false;
				this.err.SetError(this.cboStirrupBar, "選択して下さい。");
			}
			if (this.cboStirrupStrength.Text == string.Empty)
			{
				blnRtn = false;
				this.err.SetError(this.cboStirrupStrength, "選択して下さい。");
			}
			if (this.cboStirrupShape.SelectedIndex == -1)
			{
				blnRtn = false;
				this.err.SetError(this.cboStirrupShape, "選択して下さい。");
			}

			// A core shape is needed when any of the three positions has more than two stirrups.
			// For example, start 2 and centre 4 requires it, even if the section type leaves the
			// centre unchecked below.
			if (this.nudSNofStirrup.Value > 2 || this.nudCNofStirrup.Value > 2 || this.nudENofStirrup.Value > 2)
			{
				if (this.cboCoreShape.SelectedIndex == -1)
				{
					blnRtn = false;
					this.err.SetError(this.cboCoreShape, "選択して下さい。");
				}
			}

			// Web bar size and strength are required when any position has at least one web bar.
			if (this.nudSNofWeb.Value > 0 || this.nudCNofWeb.Value > 0 || this.nudENofWeb.Value > 0)
			{
				if (this.cboWebBar.SelectedIndex == -1)
				{
					blnRtn = false;
					this.err.SetError(this.cboWebBar, "選択して下さい。");
				}
				if (this.cboWebStrength.SelectedIndex == -1)
				{
					blnRtn = false;
					this.err.SetError(this.cboWebStrength, "選択して下さい。");
				}
			}

			// Spacing bar size, strength and shape are required when any position has at least one
			// spacing bar.
			if (this.nudSNofSpacing.Value > 0 || this.nudCNofSpacing.Value > 0 || this.nudENofSpacing.Value > 0)
			{
				if (this.cboSpacingBar.SelectedIndex == -1)
				{
					blnRtn = false;
					this.err.SetError(this.cboSpacingBar, "選択して下さい。");
				}
				if (this.cboSpacingStrength.SelectedIndex == -1)
				{
					blnRtn = false;
					this.err.SetError(this.cboSpacingStrength, "選択して下さい。");
				}
				if (this.cboSpacingShape.SelectedIndex == -1)
				{
					blnRtn = false;
					this.err.SetError(this.cboSpacingShape, "選択して下さい。");
				}
			}

			// ***************************************************
			// ラダー梁共通断面情報の必須チェック
			// ***************************************************
			if (this.cboSection.SelectedIndex == -1)
			{
				blnRtn = false;
				this.err.SetError(this.cboSection, "選択して下さい。");
			}
			// If both sizes are numeric, each must be above zero. Otherwise only the first
			// non-numeric one is marked: with both fields empty, only txtSB gets the error.
			if (Information.IsNumeric(this.txtSB.Text) == true && Information.IsNumeric(this.txtSD.Text) == true)
			{
				float fBASE_B = Convert.ToSingle(this.txtSB.Text);
				float fBASE_D = Convert.ToSingle(this.txtSD.Text);
				if (fBASE_B <= 0)
				{
					blnRtn = false;
					this.err.SetError(this.txtSB, "0より大きい数値を入力して下さい。");
				}
				if (fBASE_D <= 0)
				{
					blnRtn = false;
					this.err.SetError(this.txtSD, "0より大きい数値を入力して下さい。");
				}
			}
			else if (Information.IsNumeric(this.txtSB.Text) == false)
			{
				blnRtn = false;
				this.err.SetError(this.txtSB, "0より大きい数値を入力して下さい。");
			}
			else if (Information.IsNumeric(this.txtSD.Text) == false)
			{
				blnRtn = false;
				this.err.SetError(this.txtSD, "0より大きい数値を入力して下さい。");
			}
			// The haunch is optional. When filled in, it must be numeric and above zero.
			if (this.txtSHaunch.Text != string.Empty)
			{
				if (Information.IsNumeric(this.txtSHaunch.Text) == true)
				{
					if (Convert.ToSingle(this.txtSHaunch.Text) <= 0)
					{
						blnRtn = false;
						this.err.SetError(this.txtSHaunch, "0より大きい数値を入力して下さい。");
					}
				}
				else
				{
					blnRtn = false;
					this.err.SetError(this.txtSHaunch, "0より大きい数値を入力して下さい。");
				}
			}
			// ***************************************************
			// ラダー梁始端情報の必須チェック
			// ***************************************************
			for (int i = 0; i < this.m_StartTable.Rows.Count; ++i)
			{
				// Each start row's N1 must be at least 2. The error is set on the row's N1 column,
				// not on a control, so it shows in the bound grid.
				DataRow dr = this.m_StartTable.Rows[i];
				string id = dr["TopBottom"].ToString();				// ID
				int iN1 = Convert.ToInt32(dr["N1"]);
				if (iN1 < 2)
				{
					blnRtn = false;
					dr.SetColumnError("N1", "2以上の数値を入力して下さい。");
				}
			}
			if (this.nudSNofStirrup.Value < 2)
			{
				blnRtn = false;
				this.err.SetError(this.nudSNofStirrup, "2以上の数値を入力して下さい。");
				// The start tab switches to the page holding the failing field. Later failures
				// overwrite the selection, so the last failing check wins: a bad stirrup count
				// with a bad spacing pitch leaves page 3 selected.
				this.tabStart.SelectedIndex = 1;
			}
			if (Information.IsNumeric(this.txtSStirrupPitch.Text) == true)
			{
				if (Convert.ToSingle(this.txtSStirrupPitch.Text) <= 0)
				{
					blnRtn = false;
					this.err.SetError(this.txtSStirrupPitch, "0より大きい数値を入力して下さい。");
					this.tabStart.SelectedIndex = 1;
				}
			}
			else
			{
				blnRtn = false;
				this.err.SetError(this.txtSStirrupPitch, "0より大きい数値を入力して下さい。");
				this.tabStart.SelectedIndex = 1;
			}
			// A web bar count of zero is allowed; any other count must be even, so 3 fails and 4
			// passes.
			if (this.nudSNofWeb.Value > 0)
			{
				if (this.nudSNofWeb.Value % 2 != 0)
				{
					blnRtn = false;
					this.err.SetError(this.nudSNofWeb, "偶数を入力して下さい。");
					this.tabStart.SelectedIndex = 2;
				}
			}
			// The spacing pitch is tested only when start spacing bars exist.
			if (this.nudSNofSpacing.Value > 0)
			{
				if (Information.IsNumeric(this.txtSSpacingPitch.Text) == true)
				{
					if (Convert.ToSingle(this.txtSSpacingPitch.Text) <= 0)
					{
						blnRtn = false;
						this.err.SetError(this.txtSSpacingPitch, "0より大きい数値を入力して下さい。");
						this.tabStart.SelectedIndex = 3;
					}
				}
				else
				{
					blnRtn = false;
					this.err.SetError(this.txtSSpacingPitch, "0より大きい数値を入力して下さい。");
					this.tabStart.SelectedIndex = 3;
				}
			}

			// ***************************************************
			// ラダー梁終端情報の必須チェック
			// ***************************************************
			if (this.cboSection.Text.IndexOf("２種") != -1)
			{
				if (Information.IsNumeric(this.txtEB.Text) == true && Information.IsNumeric(this.txtED.Text) == true)
				{
					float fEND_B = Convert.ToSingle(this.txtEB.Text);
					float fEND_D = Convert.ToSingle(this.txtED.Text);
					if (fEND_B <= 0)
					{
						blnRtn = false;
						this.err.SetError(this.txtEB, "0より大きい数値を入力して下さい。");
					}
					if (fEND_D <= 0)
					{
						blnRtn = false;
						this.err.SetError(this.txtED, "0より大きい数値を入力して下さい。");
					}
				}
				else if (Information.IsNumeric(this.txtEB.Text) == false)
				{
					blnRtn = false;
					this.err.SetError(this.txtEB, "0より大きい数値を入力して下さい。");
				}
				else if (Information.IsNumeric(this.txtED.Text) == false)
				{
					blnRtn = false;
					this.err.SetError(this.txtED, "0より大きい数値を入力して下さい。");
				}
				// The end haunch, like the start one, is optional but must be a number above zero
				// when given.
				if (this.txtEHaunch.Text != string.Empty)
				{
					if (Information.IsNumeric(this.txtEHaunch.Text) == true)
					{
						if (Convert.ToSingle(this.txtEHaunch.Text) <= 0)
						{
							blnRtn = false;
							this.err.SetError(this.txtEHaunch, "0より大きい数値を入力して下さい。");
						}
					}
					else
					{
						blnRtn = false;
						this.err.SetError(this.txtEHaunch, "0より大きい数値を入力して下さい。");
					}
				}

				// ***************************************************
				// ラダー梁終端情報の必須チェック
				// ***************************************************
				for (int i = 0; i < this.m_EndTable.Rows.Count; ++i)
				{
					DataRow dr = this.m_EndTable.Rows[i];
					string id = dr["TopBottom"].ToString();				// ID
					int iN1 = Convert.ToInt32(dr["N1"]);
					if (iN1 < 2)
					{
						blnRtn = false;
						dr.SetColumnError("N1", "2以上の数値を入力して下さい。");
					}
				}
				// As for the start section, each failure also switches tabEnd to the page of the
				// failing field.
				if (this.nudENofStirrup.Value < 2)
				{
					blnRtn = false;
					this.err.SetError(this.nudENofStirrup, "2以上の数値を入力して下さい。");
					this.tabEnd.SelectedIndex = 1;
				}
				if (Information.IsNumeric(this.txtEStirrupPitch.Text) == true)
				{
					if (Convert.ToSingle(this.txtEStirrupPitch.Text) <= 0)
					{
						blnRtn = false;
						this.err.SetError(this.txtEStirrupPitch, "0より大きい数値を入力して下さい。");
						this.tabEnd.SelectedIndex = 1;
					}
				}
				else
				{
					blnRtn = false;
					this.err.SetError(this.txtEStirrupPitch, "0より大きい数値を入力して下さい。");
					this.tabEnd.SelectedIndex = 1;
				}
				if (this.nudENofWeb.Value > 0)
				{
					if (this.nudENofWeb.Value % 2 != 0)
					{
						blnRtn = false;
						this.err.SetError(this.nudENofWeb, "偶数を入力して下さい。");
						this.tabEnd.SelectedIndex = 2;
					}
				}
				if (this.nudENofSpacing.Value > 0)
				{
					if (Information.IsNumeric(this.txtESpacingPitch.Text) == true)
					{
						if (Convert.ToSingle(this.txtESpacingPitch.Text) <= 0)
						{
							blnRtn = false;
							this.err.SetError(this.txtESpacingPitch, "0より大きい数値を入力して下さい。");
							this.tabEnd.SelectedIndex = 3;
						}
					}
					else
					{
						blnRtn = false;
						this.err.SetError(this.txtESpacingPitch, "0より大きい数値を入力して下さい。");
						this.tabEnd.SelectedIndex = 3;
					}
				}
			}

			// ***************************************************
			// ラダー梁中央情報の必須チェック
			// ***************************************************
			if (this.cboSection.Text.IndexOf("３種") != -1)
			{
				if (Information.IsNumeric(this.txtCB.Text) == true && Information.IsNumeric(this.txtCD.Text) == true)
				{
					float fCTR_B = Convert.ToSingle(this.txtCB.Text);
					float fCTR_D = Convert.ToSingle(this.txtCD.Text);
					if (fCTR_B <= 0)
					{
						blnRtn = false;
						this.err.SetError(this.txtCB, "0より大きい数値を入力して下さい。");
					}
					if (fCTR_D <= 0)
					{
						blnRtn = false;
						this.err.SetError(this.txtCD, "0より大きい数値を入力して下さい。");
					}
				}
				else if (Information.IsNumeric(this.txtCB.Text) == false)
				{
					blnRtn = false;
					this.err.SetError(this.txtCB, "0より大きい数値を入力して下さい。");
				}
				else if (Information.IsNumeric(this.txtCD.Text) == false)
				{
					blnRtn = false;
					this.err.SetError(this.txtCD, "0より大きい数値を入力して下さい。");
				}
				// ***************************************************
				// ラダー梁中央情報の必須チェック
				// ***************************************************
				for (int i = 0; i < this.m_CenterTable.Rows.Count; ++i)
				{
					DataRow dr = this.m_CenterTable.Rows[i];
					string id = dr["TopBottom"].ToString();				// ID
					int iN1 = Convert.ToInt32(dr["N1"]);
					if (iN1 < 2)
					{
						blnRtn = false;
						dr.SetColumnError("N1", "2以上の数値を入力して下さい。");
					}
				}
				// Stirrup, web and spacing rules match the start section, with errors shown on
				// tabCenter.
				if (this.nudCNofStirrup.Value < 2)
				{
					blnRtn = false;
					this.err.SetError(this.nudCNofStirrup, "2以上の数値を入力して下さい。");
					this.tabCenter.SelectedIndex = 1;
				}
				if (Information.IsNumeric(this.txtCStirrupPitch.Text) == true)
				{
					if (Convert.ToSingle(this.txtCStirrupPitch.Text) <= 0)
					{
						blnRtn = false;
						this.err.SetError(this.txtCStirrupPitch, "0より大きい数値を入力して下さい。");
						this.tabCenter.SelectedIndex = 1;
					}
				}
				else
				{
					blnRtn = false;
					this.err.SetError(this.txtCStirrupPitch, "0より大きい数値を入力して下さい。");
					this.tabCenter.SelectedIndex = 1;
				}
				if (this.nudCNofWeb.Value > 0)
				{
					if (this.nudCNofWeb.Value % 2 != 0)
					{
						blnRtn = false;
						this.err.SetError(this.nudCNofWeb, "偶数を入力して下さい。");
						this.tabCenter.SelectedIndex = 2;
					}
				}
				if (this.nudCNofSpacing.Value > 0)
				{
					if (Information.IsNumeric(this.txtCSpacingPitch.Text) == true)
					{
						if (Convert.ToSingle(this.txtCSpacingPitch.Text) <= 0)
						{
							blnRtn = false;
							this.err.SetError(this.txtCSpacingPitch, "0より大きい数値を入力して下さい。");
							this.tabCenter.SelectedIndex = 3;
						}
					}
					else
					{
						blnRtn = false;
						this.err.SetError(this.txtCSpacingPitch, "0より大きい数値を入力して下さい。");
						this.tabCenter.SelectedIndex = 3;
					}
				}
			}
			// False if any single rule failed above. All marks set so far stay visible until the
			// next call clears them.
			return blnRtn;
		}
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Owned components are released only on an explicit Dispose, not from the finalizer
			// path; the base form is disposed in both cases.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
