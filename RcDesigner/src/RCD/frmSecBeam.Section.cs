/*
 * Backs the beam-section editing form: CreateTable builds three in-memory tables (start, center,
 * end), each holding a top row and a bottom row of main-bar counts for layers N1–N3. LoadSection
 * finds a SecBeam and copies its sizes and bar data into the controls and those tables.
 * UpdateSectionList writes the controls back into the section-list form's tables as one parent row
 * and one to three child rows. GetNofMainBar and SetNofMainBar read or write one count, chosen by
 * segment, top or bottom, and layer. CreateTable must run first, because the segment paths of the
 * other methods read the three table fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using System.Data;
using SYRALIO;

namespace RCD
{
	public partial class frmSecBeam : System.Windows.Forms.Form
	{
		#region メソッド
		/// <summary>
		/// 主筋本数のデータテーブルを作成
		/// </summary>
		private void CreateTable()
		{
			// One variable serves for every column, and each new DataColumn is added to its table
			// before the variable is reassigned.
			DataColumn DtCol = null;

			try {
				// 始端
				m_StartTable = new DataTable();

				// 上下端
				DtCol = new DataColumn("TopBottom", typeof(string));
				// TopBottom is the row key ("上端" or "下端", as LoadSection writes it) that
				// GetNofMainBar and SetNofMainBar filter on, so it gets no default.
				m_StartTable.Columns.Add(DtCol);

				// １段筋
				DtCol = new DataColumn("N1", typeof(int));
				// With a default of 0, a row added without this layer's count reads back as 0
				// rather than DBNull, which Convert.ToInt32 in GetNofMainBar would reject.
				DtCol.DefaultValue = 0;
				m_StartTable.Columns.Add(DtCol);

				// ２段筋
				DtCol = new DataColumn("N2", typeof(int));
				DtCol.DefaultValue = 0;
				m_StartTable.Columns.Add(DtCol);

				// ３段筋
				DtCol = new DataColumn("N3", typeof(int));
				DtCol.DefaultValue = 0;
				m_StartTable.Columns.Add(DtCol);

				// 中央
				m_CenterTable = new DataTable();

				// 上下端
				DtCol = new DataColumn("TopBottom", typeof(string));
				// The center and end tables repeat the start schema column for column, so the same
				// lookup code serves all three.
				m_CenterTable.Columns.Add(DtCol);

				// １段筋
				DtCol = new DataColumn("N1", typeof(int));
				DtCol.DefaultValue = 0;
				m_CenterTable.Columns.Add(DtCol);

				// ２段筋
				DtCol = new DataColumn("N2", typeof(int));
				DtCol.DefaultValue = 0;
				m_CenterTable.Columns.Add(DtCol);

				// ３段筋
				DtCol = new DataColumn("N3", typeof(int));
				DtCol.DefaultValue = 0;
				m_CenterTable.Columns.Add(DtCol);

				// 終端
				m_EndTable = new DataTable();

				// 上下端
				DtCol = new DataColumn("TopBottom", typeof(string));
				m_EndTable.Columns.Add(DtCol);

				// １段筋
				DtCol = new DataColumn("N1", typeof(int));
				DtCol.DefaultValue = 0;
				m_EndTable.Columns.Add(DtCol);

				// ２段筋
				DtCol = new DataColumn("N2", typeof(int));
				DtCol.DefaultValue = 0;
				m_EndTable.Columns.Add(DtCol);

				// ３段筋
				DtCol = new DataColumn("N3", typeof(int));
				DtCol.DefaultValue = 0;
				m_EndTable.Columns.Add(DtCol);

			} catch (Exception ex) {
				// Rethrows with the form's Name and the method name appended in parentheses, so
				// the message shows where it came from, e.g. "msg(" + Name + ".CreateTable)".
				throw new ApplicationException(ex.Message + "(" + this.Name + ".CreateTable)");
			} finally {
				if (DtCol != null)
					DtCol.Dispose();
			}
		}

		/// <summary>
		/// コンボリストを設定
		/// </summary>
		private void SetComboList()
		{
			// 階
			cboFloor.Items.Clear();
			// Floors are listed in descending order, and the list is rebuilt from m_Rcd on each
			// call.
			cboFloor.Items.AddRange(m_Rcd.GetFloorList(SortOrder.Descending).ToArray());
			// 強度
			cboFc.Items.Clear();
			// The strength choices come from a member of the type Rcd, not from the m_Rcd
			// instance.
			cboFc.Items.AddRange(Rcd.FcList);
		}

		/// <summary>
		/// 初期設定
		/// </summary>
		/// <param name="pos"></param>
		private void Initialize(string pos)
		{
			try {
				// The flag stays raised while controls are set in code and is cleared in finally,
				// so an exception cannot leave it set.
				m_AvoidChangeEvent = true;

				// An empty pos clears only the shared fields and selections. The segment tables
				// and counts are reset only by the named-segment branches, and any other pos value
				// changes nothing.
				if (pos == string.Empty) {
					cboFloor.SelectedIndex = -1;
					txtCode.Text = string.Empty;
					cboFc.SelectedIndex = -1;
					txtKl.Text = string.Empty;
					txtKr.Text = string.Empty;
					txtKb.Text = string.Empty;
					txtKt.Text = string.Empty;
					cboMainBar.SelectedIndex = -1;
					cboMainStrength.SelectedIndex = -1;
					cboStirrupBar.SelectedIndex = -1;
					cboStirrupStrength.SelectedIndex = -1;
					cboStirrupShape.SelectedIndex = -1;
					cboCoreShape.SelectedIndex = -1;
					cboWebBar.SelectedIndex = -1;
					cboWebStrength.SelectedIndex = -1;
					cboSpacingBar.SelectedIndex = -1;
					cboSpacingStrength.SelectedIndex = -1;
					cboSpacingShape.SelectedIndex = -1;

				} else if (pos == "始端") {
					// SetNofMainBar only updates rows that already exist, so these calls have no
					// effect while a table is still empty after CreateTable.
					txtSB.Text = string.Empty;
					txtSD.Text = string.Empty;
					txtSHaunch.Text = string.Empty;
					SetNofMainBar("始端", "上端", 1, 0);
					SetNofMainBar("始端", "上端", 2, 0);
					SetNofMainBar("始端", "上端", 3, 0);
					SetNofMainBar("始端", "下端", 1, 0);
					SetNofMainBar("始端", "下端", 2, 0);
					SetNofMainBar("始端", "下端", 3, 0);
					nudSNofStirrup.Value = 0;
					txtSStirrupPitch.Text = "0";
					nudSNofWeb.Value = 0;
					nudSNofSpacing.Value = 0;
					txtSSpacingPitch.Text = "0";
					dpStart.ClearAll(false);

				} else if (pos == "中央") {
					txtCB.Text = string.Empty;
					txtCD.Text = string.Empty;
					SetNofMainBar("中央", "上端", 1, 0);
					SetNofMainBar("中央", "上端", 2, 0);
					SetNofMainBar("中央", "上端", 3, 0);
					SetNofMainBar("中央", "下端", 1, 0);
					SetNofMainBar("中央", "下端", 2, 0);
					SetNofMainBar("中央", "下端", 3, 0);
					nudCNofStirrup.Value = 0;
					txtCStirrupPitch.Text = "0";
					nudCNofWeb.Value = 0;
					nudCNofSpacing.Value = 0;
					txtCSpacingPitch.Text = "0";
					dpCenter.ClearAll(false);

				} else if (pos == "終端") {
					txtEB.Text = string.Empty;
					txtED.Text = string.Empty;
					txtEHaunch.Text = string.Empty;
					SetNofMainBar("終端", "上端", 1, 0);
					SetNofMainBar("終端", "上端", 2, 0);
					SetNofMainBar("終端", "上端", 3, 0);
					SetNofMainBar("終端", "下端", 1, 0);
					SetNofMainBar("終端", "下端", 2, 0);
					SetNofMainBar("終端", "下端", 3, 0);
					nudENofStirrup.Value = 0;
					txtEStirrupPitch.Text = "0";
					nudENofWeb.Value = 0;
					nudENofSpacing.Value = 0;
					txtESpacingPitch.Text = "0";
					dpEnd.ClearAll(false);
				}
			} catch (Exception ex) {
				throw new ApplicationException(ex.Message + "(" + this.Name + ".Initialize)");

			} finally {
				// Runs on success and on failure, so the flag never outlives this method.
				m_AvoidChangeEvent = false;
			}
		}

		/// <summary>
		/// 梁断面情報を表示
		/// </summary>
		/// <param name="floor"></param>
		/// <param name="code"></param>
		private void LoadSection(string floor, string code)
		{
			try {
				m_AvoidChangeEvent = true;

				// The title combines floor, code and id, e.g. floor "2F", code "G1", m_Id 12 gives
				// "梁断面:2FG1 (ID=12)". With an empty floor it gives "梁断面:G1 (ID=12)".
				if (floor != string.Empty) this.Text = "梁断面:" + floor + code + " (ID=" + m_Id.ToString() + ")";
				else this.Text = "梁断面:" + code + " (ID=" + m_Id.ToString() + ")";

				// A positive id selects the beam by Id alone. Otherwise the beam is matched by
				// name and floor.
				if (m_Id > 0) {
					m_Beam = m_Rcd.SecBeams.Find((SecBeam b) => b.Id == m_Id);
				} else {
					m_Beam = m_Rcd.SecBeams.Find((SecBeam b) => b.Name == code && b.Floor == floor);
					// If no beam matches both name and floor, the first beam with the same name on
					// any floor is taken.
					if (m_Beam == null) m_Beam = m_Rcd.SecBeams.Find((SecBeam b) => b.Name == code);
				}

				// When no beam is found, the form falls through to Initialize(string.Empty) and
				// the segment tables keep their previous rows.
				if (m_Beam != null) {
					cboFloor.Text = floor;
					txtCode.Text = m_Beam.Name;
					cboKind.Text = m_Beam.Kind;
					cboFc.Text = m_Beam.Fc;
					chkIsCanti.Checked = m_Beam.IsCanti;
					chkIsFoundation.Checked = m_Beam.IsFoundation;
					txtKl.Text = m_Beam.Kl.ToString();
					txtKr.Text = m_Beam.Kr.ToString();
					txtKb.Text = m_Beam.Kb.ToString();
					txtKt.Text = m_Beam.Kt.ToString();
					txtInterval.Text = m_Beam.Interval.ToString();

					// 配筋情報を取得（同一配筋または始端）
					BarBeam Bar = m_Beam.Bar;
					// For "同一配筋" the single Bar set applies everywhere. Any other bar type uses
					// BarStart, both for the shared bar and shape fields below and for the start
					// counts.
					if (m_Beam.BarType != "同一配筋") Bar = m_Beam.BarStart;

					cboMainBar.Text = Bar.MainBar.Bar;
					cboMainStrength.Text = Bar.MainBar.Strength;
					cboStirrupBar.Text = Bar.StirrupBar.Bar;
					cboStirrupStrength.Text = Bar.StirrupBar.Strength;
					cboStirrupShape.Text = Bar.StirrupShape;
					cboCoreShape.Text = Bar.CoreShape;
					cboWebBar.Text = Bar.WebBar.Bar;
					cboWebStrength.Text = Bar.WebBar.Strength;
					cboSpacingBar.Text = Bar.SpacingBar.Bar;
					cboSpacingStrength.Text = Bar.SpacingBar.Strength;
					cboSpacingShape.Text = Bar.SpacingShape;

					// 断面情報を取得
					cboSection.Text = m_Beam.Section;
					// "２種形状" fills start and end sizes, "３種形状" also fills the center size and both
					// haunches, and any other value puts the single Size into the start boxes. The
					// first and last cases disable the haunch boxes, and this method never
					// re-enables them.
					if (m_Beam.SectionType == "２種形状") {
						txtSB.Text = m_Beam.SizeStart.Width.ToString();
						txtSD.Text = m_Beam.SizeStart.Height.ToString();
						txtEB.Text = m_Beam.SizeEnd.Width.ToString();
						txtED.Text = m_Beam.SizeEnd.Height.ToString();
						txtSHaunch.Enabled = false;
						txtEHaunch.Enabled = false;

					} else if (m_Beam.SectionType == "３種形状") {
						txtSB.Text = m_Beam.SizeStart.Width.ToString();
						txtSD.Text = m_Beam.SizeStart.Height.ToString();
						txtCB.Text = m_Beam.SizeCenter.Width.ToString();
						txtCD.Text = m_Beam.SizeCenter.Height.ToString();
						txtEB.Text = m_Beam.SizeEnd.Width.ToString();
						txtED.Text = m_Beam.SizeEnd.Height.ToString();
						txtSHaunch.Text = m_Beam.HaunchStart.ToString();
						txtEHaunch.Text = m_Beam.HaunchEnd.ToString();

					} else {
						txtSB.Text = m_Beam.Size.Width.ToString();
						txtSD.Text = m_Beam.Size.Height.ToString();
						txtSHaunch.Enabled = false;
						txtEHaunch.Enabled = false;
					}

					// 始端主筋
					m_StartTable.Clear();
					DataRow DtRow = m_StartTable.NewRow();
					DtRow["TopBottom"] = "上端";
					DtRow["N1"] = Bar.NofMainTop1;
					DtRow["N2"] = Bar.NofMainTop2;
					DtRow["N3"] = Bar.NofMainTop3;
					m_StartTable.Rows.Add(DtRow);
					DtRow = m_StartTable.NewRow();
					DtRow["TopBottom"] = "下端";
					DtRow["N1"] = Bar.NofMainBottom1;
					DtRow["N2"] = Bar.NofMainBottom2;
					DtRow["N3"] = Bar.NofMainBottom3;
					m_StartTable.Rows.Add(DtRow);
					// NumericUpDown.Value throws if the stored count lies outside the control's
					// Minimum and Maximum, and the catch below rewraps that as an
					// ApplicationException.
					nudSNofStirrup.Value = Bar.NofStirrup;
					txtSStirrupPitch.Text = Bar.StirrupPitch.ToString();
					nudSNofWeb.Value = Bar.NofWeb;
					nudSNofSpacing.Value = Bar.NofSpacing;
					txtSSpacingPitch.Text = Bar.SpacingPitch.ToString();
					// Called only after the start rows and the start spinners and pitch boxes are
					// filled.
					DrawSection("始端");

					// 中央
					m_CenterTable.Clear();
					// Center counts come from BarCenter only for "３種配筋". Otherwise zero rows are
					// added.
					if (m_Beam.BarType == "３種配筋") {
						DtRow = m_CenterTable.NewRow();
						DtRow["TopBottom"] = "上端";
						DtRow["N1"] = m_Beam.BarCenter.NofMainTop1;
						DtRow["N2"] = m_Beam.BarCenter.NofMainTop2;
						DtRow["N3"] = m_Beam.BarCenter.NofMainTop3;
						m_CenterTable.Rows.Add(DtRow);
						DtRow = m_CenterTable.NewRow();
						DtRow["TopBottom"] = "下端";
						DtRow["N1"] = m_Beam.BarCenter.NofMainBottom1;
						DtRow["N2"] = m_Beam.BarCenter.NofMainBottom2;
						DtRow["N3"] = m_Beam.BarCenter.NofMainBottom3;
						m_CenterTable.Rows.Add(DtRow);
						nudCNofStirrup.Value = m_Beam.BarCenter.NofStirrup;
						txtCStirrupPitch.Text = m_Beam.BarCenter.StirrupPitch.ToString();
						nudCNofWeb.Value = m_Beam.BarCenter.NofWeb;
						nudCNofSpacing.Value = m_Beam.BarCenter.NofSpacing;
						txtCSpacingPitch.Text = m_Beam.BarCenter.SpacingPitch.ToString();

					} else {
						// In this branch only the table rows are zeroed. The center stirrup, web
						// and spacing controls keep whatever values they already held.
						DtRow = m_CenterTable.NewRow();
						DtRow["TopBottom"] = "上端";
						DtRow["N1"] = 0;
						DtRow["N2"] = 0;
						DtRow["N3"] = 0;
						m_CenterTable.Rows.Add(DtRow);
						DtRow = m_CenterTable.NewRow();
						DtRow["TopBottom"] = "下端";
						DtRow["N1"] = 0;
						DtRow["N2"] = 0;
						DtRow["N3"] = 0;
						m_CenterTable.Rows.Add(DtRow);
					}
					DrawSection("中央");

					// 終端
					m_EndTable.Clear();
					// End counts come from BarEnd for every bar type except "同一配筋", which gets
					// zero rows. In that case the end spinners and pitch boxes are left unchanged.
					if (m_Beam.BarType != "同一配筋") {
						DtRow = m_EndTable.NewRow();
						DtRow["TopBottom"] = "上端";
						DtRow["N1"] = m_Beam.BarEnd.NofMainTop1;
						DtRow["N2"] = m_Beam.BarEnd.NofMainTop2;
						DtRow["N3"] = m_Beam.BarEnd.NofMainTop3;
						m_EndTable.Rows.Add(DtRow);
						DtRow = m_EndTable.NewRow();
						DtRow["TopBottom"] = "下端";
						DtRow["N1"] = m_Beam.BarEnd.NofMainBottom1;
						DtRow["N2"] = m_Beam.BarEnd.NofMainBottom2;
						DtRow["N3"] = m_Beam.BarEnd.NofMainBottom3;
						m_EndTable.Rows.Add(DtRow);
						nudENofStirrup.Value = m_Beam.BarEnd.NofStirrup;
						txtEStirrupPitch.Text = m_Beam.BarEnd.StirrupPitch.ToString();
						nudENofWeb.Value = m_Beam.BarEnd.NofWeb;
						nudENofSpacing.Value = m_Beam.BarEnd.NofSpacing;
						txtESpacingPitch.Text = m_Beam.BarEnd.SpacingPitch.ToString();

					} else {
						DtRow = m_EndTable.NewRow();
						DtRow["TopBottom"] = "上端";
						DtRow["N1"] = 0;
						DtRow["N2"] = 0;
						DtRow["N3"] = 0;
						m_EndTable.Rows.Add(DtRow);
						DtRow = m_EndTable.NewRow();
						DtRow["TopBottom"] = "下端";
						DtRow["N1"] = 0;
						DtRow["N2"] = 0;
						DtRow["N3"] = 0;
						m_EndTable.Rows.Add(DtRow);
					}
					DrawSection("終端");

				} else {
					Initialize(string.Empty);
				}

			} catch (Exception ex) {
				throw new ApplicationException(ex.Message + "(" + this.Name + ".LoadSection)");

			} finally {
				m_AvoidChangeEvent = false;
			}
		}

		/// <summary>
		/// 断面リストを更新
		/// </summary>
		private void UpdateSectionList()
		{
			try {
				// 条件
				string filter = "Id = " + m_Id.ToString();

				// The filter matches this beam's parent row by Id, e.g. m_Id 12 gives "Id = 12".
				// CurrentRows excludes rows already deleted.
				DataRow[] rows = m_FormSectionList.Table.Select(filter, string.Empty, DataViewRowState.CurrentRows);

				// With no row for this Id a full row is added, including Floor, Name and the floor
				// Order. An existing row gets every column rewritten except Id, Floor, Name and
				// Order.
				if (rows.Length == 0) {
					DataRow DtRow = m_FormSectionList.Table.NewRow();
					DtRow["Id"] = m_Id;
					DtRow["Floor"] = cboFloor.Text;
					DtRow["Name"] = txtCode.Text;
					DtRow["Kind"] = cboKind.Text;
					DtRow["Section"] = cboSection.Text;
					DtRow["IsFoundation"] = chkIsFoundation.Checked;
					DtRow["IsCanti"] = chkIsCanti.Checked;
					DtRow["Fc"] = cboFc.Text;
					// Convert.ToSingle throws FormatException on empty or non-numeric text, and
					// the catch below turns that into an ApplicationException.
					DtRow["Kt"] = Convert.ToSingle(txtKt.Text);
					DtRow["Kr"] = Convert.ToSingle(txtKr.Text);
					DtRow["Kb"] = Convert.ToSingle(txtKb.Text);
					DtRow["Kl"] = Convert.ToSingle(txtKl.Text);
					DtRow["MainBar"] = cboMainBar.Text;
					DtRow["MainStrength"] = cboMainStrength.Text;
					DtRow["Interval"] = Convert.ToSingle(txtInterval.Text);
					DtRow["StirrupBar"] = cboStirrupBar.Text;
					DtRow["StirrupStrength"] = cboStirrupStrength.Text;
					DtRow["StirrupShape"] = cboStirrupShape.Text;
					DtRow["CoreShape"] = cboCoreShape.Text;
					DtRow["WebBar"] = cboWebBar.Text;
					DtRow["WebStrength"] = cboWebStrength.Text;
					DtRow["SpacingBar"] = cboSpacingBar.Text;
					DtRow["SpacingStrength"] = cboSpacingStrength.Text;
					DtRow["SpacingShape"] = cboSpacingShape.Text;
					// Order is the floor's position in ascending floor order, as computed by
					// m_Rcd.GetFloorOrder.
					DtRow["Order"] = m_Rcd.GetFloorOrder(cboFloor.Text, SortOrder.Ascending);
					m_FormSectionList.Table.Rows.Add(DtRow);

				} else {
					rows[0]["Kind"] = cboKind.Text;
					rows[0]["Section"] = cboSection.Text;
					rows[0]["IsFoundation"] = chkIsFoundation.Checked;
					rows[0]["IsCanti"] = chkIsCanti.Checked;
					rows[0]["Fc"] = cboFc.Text;
					rows[0]["Kl"] = Convert.ToSingle(txtKl.Text);
					rows[0]["Kr"] = Convert.ToSingle(txtKr.Text);
					rows[0]["Kb"] = Convert.ToSingle(txtKb.Text);
					rows[0]["Kt"] = Convert.ToSingle(txtKt.Text);
					rows[0]["MainBar"] = cboMainBar.Text;
					rows[0]["MainStrength"] = cboMainStrength.Text;
					rows[0]["Interval"] = Convert.ToSingle(txtInterval.Text);
					rows[0]["StirrupBar"] = cboStirrupBar.Text;
					rows[0]["StirrupStrength"] = cboStirrupStrength.Text;
					rows[0]["StirrupShape"] = cboStirrupShape.Text;
					rows[0]["CoreShape"] = cboCoreShape.Text;
					rows[0]["WebBar"] = cboWebBar.Text;
					rows[0]["WebStrength"] = cboWebStrength.Text;
					rows[0]["SpacingBar"] = cboSpacingBar.Text;
					rows[0]["SpacingStrength"] = cboSpacingStrength.Text;
					rows[0]["SpacingShape"] = cboSpacingShape.Text;
				}

				// 子情報
				rows = m_FormSectionList.ChildTable.Select(filter, string.Empty, DataViewRowState.CurrentRows);
				// Select returns a separate array, so removing each row from Rows while walking it
				// does not shift the array. All old child rows go before the new ones are added.
				for (int i = 0; i < rows.Length; i++) {
					m_FormSectionList.ChildTable.Rows.Remove(rows[i]);
				}

				// The uniform case writes a single "全断面" row. Every other section text writes a
				// start row and an end row, plus a center row in between when the text contains
				// "３種".
				if (cboSection.Text == "同一形状＋同一配筋") {
					DataRow DtRow = m_FormSectionList.ChildTable.NewRow();
					DtRow["Id"] = m_Id;
					DtRow["Pos"] = "全断面";
					// Size is width and depth joined by "x", e.g. "400" and "700" give "400x700",
					// with no numeric check.
					DtRow["Size"] = txtSB.Text + "x" + txtSD.Text;
					// In the uniform case the counts are read from the start table, because
					// LoadSection keeps the shared bar counts there.
					DtRow["NofMainTop1"] = GetNofMainBar("始端", "上端", 1);
					DtRow["NofMainTop2"] = GetNofMainBar("始端", "上端", 2);
					DtRow["NofMainTop3"] = GetNofMainBar("始端", "上端", 3);
					DtRow["NofMainBottom1"] = GetNofMainBar("始端", "下端", 1);
					DtRow["NofMainBottom2"] = GetNofMainBar("始端", "下端", 2);
					DtRow["NofMainBottom3"] = GetNofMainBar("始端", "下端", 3);
					DtRow["NofStirrup"] = nudSNofStirrup.Value;
					DtRow["StirrupPitch"] = txtSStirrupPitch.Text;
					DtRow["NofWeb"] = nudSNofWeb.Value;
					DtRow["NofSpacing"] = nudSNofSpacing.Value;
					// SpacingPitch is taken from its text only when at least one spacing bar is
					// set. A count of 0 stores 0f whatever the box holds.
					if (nudSNofSpacing.Value > 0) DtRow["SpacingPitch"] = txtSSpacingPitch.Text;
					else DtRow["SpacingPitch"] = 0f;
					DtRow["Order"] = 1;
					m_FormSectionList.ChildTable.Rows.Add(DtRow);

				} else {
					DataRow DtRow = m_FormSectionList.ChildTable.NewRow();
					DtRow["Id"] = m_Id;
					DtRow["Pos"] = "始端";
					DtRow["Size"] = txtSB.Text + "x" + txtSD.Text;
					// Haunch is written only when the text is numeric. Otherwise the column keeps
					// its default.
					if (Information.IsNumeric(txtSHaunch.Text)) DtRow["Haunch"] = Convert.ToSingle(txtSHaunch.Text);
					DtRow["NofMainTop1"] = GetNofMainBar("始端", "上端", 1);
					DtRow["NofMainTop2"] = GetNofMainBar("始端", "上端", 2);
					DtRow["NofMainTop3"] = GetNofMainBar("始端", "上端", 3);
					DtRow["NofMainBottom1"] = GetNofMainBar("始端", "下端", 1);
					DtRow["NofMainBottom2"] = GetNofMainBar("始端", "下端", 2);
					DtRow["NofMainBottom3"] = GetNofMainBar("始端", "下端", 3);
					DtRow["NofStirrup"] = nudSNofStirrup.Value;
					DtRow["StirrupPitch"] = txtSStirrupPitch.Text;
					DtRow["NofWeb"] = nudSNofWeb.Value;
					DtRow["NofSpacing"] = nudSNofSpacing.Value;
					if (nudSNofSpacing.Value > 0) DtRow["SpacingPitch"] = txtSSpacingPitch.Text;
					else DtRow["SpacingPitch"] = 0f;
					DtRow["Order"] = 1;
					m_FormSectionList.ChildTable.Rows.Add(DtRow);

					if (cboSection.Text.IndexOf("３種") != -1) {
						DtRow = m_FormSectionList.ChildTable.NewRow();
						DtRow["Id"] = m_Id;
						DtRow["Pos"] = "中央";
						DtRow["Size"] = txtCB.Text + "x" + txtCD.Text;
						DtRow["NofMainTop1"] = GetNofMainBar("中央", "上端", 1);
						DtRow["NofMainTop2"] = GetNofMainBar("中央", "上端", 2);
						DtRow["NofMainTop3"] = GetNofMainBar("中央", "上端", 3);
						DtRow["NofMainBottom1"] = GetNofMainBar("中央", "下端", 1);
						DtRow["NofMainBottom2"] = GetNofMainBar("中央", "下端", 2);
						DtRow["NofMainBottom3"] = GetNofMainBar("中央", "下端", 3);
						DtRow["NofStirrup"] = nudCNofStirrup.Value;
						DtRow["StirrupPitch"] = txtCStirrupPitch.Text;
						DtRow["NofWeb"] = nudCNofWeb.Value;
						DtRow["NofSpacing"] = nudCNofSpacing.Value;
						if (nudCNofSpacing.Value > 0) DtRow["SpacingPitch"] = txtCSpacingPitch.Text;
						else DtRow["SpacingPitch"] = 0f;
						// Order values 1, 2 and 3 fix the start, center and end sequence of the
						// child rows for this Id.
						DtRow["Order"] = 2;
						m_FormSectionList.ChildTable.Rows.Add(DtRow);
					}

					DtRow = m_FormSectionList.ChildTable.NewRow();
					DtRow["Id"] = m_Id;
					DtRow["Pos"] = "終端";
					DtRow["Size"] = txtEB.Text + "x" + txtED.Text;
					if (Information.IsNumeric(txtEHaunch.Text)) DtRow["Haunch"] = Convert.ToSingle(txtEHaunch.Text);
					DtRow["NofMainTop1"] = GetNofMainBar("終端", "上端", 1);
					DtRow["NofMainTop2"] = GetNofMainBar("終端", "上端", 2);
					DtRow["NofMainTop3"] = GetNofMainBar("終端", "上端", 3);
					DtRow["NofMainBottom1"] = GetNofMainBar("終端", "下端", 1);
					DtRow["NofMainBottom2"] = GetNofMainBar("終端", "下端", 2);
					DtRow["NofMainBottom3"] = GetNofMainBar("終端", "下端", 3);
					DtRow["NofStirrup"] = nudENofStirrup.Value;
					DtRow["StirrupPitch"] = txtEStirrupPitch.Text;
					DtRow["NofWeb"] = nudENofWeb.Value;
					DtRow["NofSpacing"] = nudENofSpacing.Value;
					if (nudENofSpacing.Value > 0) DtRow["SpacingPitch"] = txtESpacingPitch.Text;
					else DtRow["SpacingPitch"] = 0f;
					DtRow["Order"] = 3;
					m_FormSectionList.ChildTable.Rows.Add(DtRow);
				}

			} catch (Exception ex) {
				// Unlike the other methods, this rethrow keeps only the inner message, without a
				// method suffix.
				throw new ApplicationException(ex.Message);
			}
		}

		/// <summary>
		/// 主筋本数を取得
		/// </summary>
		/// <param name="pos"></param>
		/// <param name="topBottom"></param>
		/// <param name="n"></param>
		/// <returns></returns>
		private int GetNofMainBar(string pos, string topBottom, int n)
		{
			try {
				// Any pos other than "中央" or "終端" reads the start table, and any n other than 2 or
				// 3 reads N1, e.g. n = 0 or 4 both give the N1 count.
				DataTable dt = m_StartTable;
				if (pos == "中央") dt = m_CenterTable;
				else if (pos == "終端") dt = m_EndTable;

				string col = "N1";
				if (n == 2) col = "N2";
				else if (n == 3) col = "N3";

				// 条件
				string filter = "TopBottom = '" + topBottom + "'";

				DataRow[] rows = dt.Select(filter, string.Empty, DataViewRowState.CurrentRows);

				// Only the first matching row counts. If the table has no row for topBottom, the
				// result is 0 instead of an error.
				if (rows.Length != 0) return Convert.ToInt32(rows[0][col]);
				else return 0;

			} catch (Exception ex) {
				throw new ApplicationException(ex.Message);
			}
		}

		/// <summary>
		/// 主筋本数を設定
		/// </summary>
		/// <param name="pos"></param>
		/// <param name="topBottom"></param>
		/// <param name="n"></param>
		/// <param name="number"></param>
		private void SetNofMainBar(string pos, string topBottom, int n, int number)
		{
			try {
				DataTable dt = m_StartTable;
				if (pos == "中央") dt = m_CenterTable;
				else if (pos == "終端") dt = m_EndTable;

				string col = "N1";
				if (n == 2) col = "N2";
				else if (n == 3) col = "N3";

				// 条件
				string filter = "TopBottom = '" + topBottom + "'";

				DataRow[] rows = dt.Select(filter, string.Empty, DataViewRowState.CurrentRows);
				// When no row matches, nothing is written and no error is raised, so a count set
				// before LoadSection adds the rows is silently lost.
				if (rows.Length != 0) rows[0][col] = number;

			} catch (Exception ex) {
				throw new ApplicationException(ex.Message);
			}
		}
		#endregion
	}
}
