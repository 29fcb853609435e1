/*
 * Edits one wall section of the shared Rcd model: the scalar fields (code, t, Ko, Ki, bar form,
 * bar type, layout, strength, Fc) plus a bar table held in m_Table and shown in fg. Setting Id and
 * then Code loads an existing section into the controls through LoadSection and redraws the two
 * preview panels. Each combo change rebuilds the table's empty rows, rebinds the grid and redraws
 * the preview that depends on it. The update button runs Check, then creates a new SecWall or
 * overwrites the one whose Name matches the code, copies table rows into its Bar fields by bar
 * form, and mirrors the result into the section list form's parent and child tables. Change
 * handlers are attached only at the end of Load, so values set before then do not enable the
 * update button.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using SYRALIO;
using Microsoft.VisualBasic;

namespace RCD
{
	/// <summary>
	/// Dialog for one SecWall; it needs an Rcd and a DrawingPanel at construction, and optionally
	/// frmElevation and frmSectionList references for refreshing them after an update.
	/// </summary>
	public class frmSecWall : Form
	{
		private TextBox txtCode;
		private Label lblCode;
		private TextBox txtKo;
		private Label lblCover;
		private TextBox txtThickness;
		private Label lblThickness;
		private ComboBox cboBarType;
		private ComboBox cboBarForm;
		private Label lblBarArrangement;
		private ComboBox cboBarLayout;
		private Label lblBarLayout;
		/// <summary>
		/// Bound to a DataView over m_Table in ShowTable. Column 0 is given zero width, so data
		/// columns Direction..Order show as grid columns 1..7, and ShowTable, fg_MouseMove and
		/// Check all rely on that mapping.
		/// </summary>
		private C1FlexGridEx fg;
		private DrawingPanel dpElevation;
		private DrawingPanel dpSection;
		private StatusStrip sts;
		private ToolStripStatusLabel sl;
		private ErrorProvider err;
		private Button btnUpdate;

		private TextBox txtKi;
		/// <summary>
		/// Unlike the other combos this one is not a DropDownList, so any text can be typed; Check
		/// accepts empty text or the FCxx pattern.
		/// </summary>
		private ComboBox cboFc;
		private Label lblFc;

		private ComboBox cboStrength;
		private Label lblStrength;

		/// <summary>
		/// Shared model: supplies SecWalls, GetMaxSectionId, CoverDefaultWall and FcList, and is
		/// flagged with WallChanged after a successful update.
		/// </summary>
		private Rcd m_Rcd = null;
		/// <summary>
		/// Panel passed in by the caller; btnUpdate_Click refreshes it after writing the section.
		/// </summary>
		private DrawingPanel m_Dp = null;
		private frmElevation m_FormElevation = null;
		private frmSectionList m_FormSectionList = null;
		/// <summary>
		/// Section currently loaded or last saved. Null at update time means a new SecWall is
		/// created, unless one with the same Name is found first.
		/// </summary>
		private SecWall m_Wall = null;
		/// <summary>
		/// When above zero, LoadSection finds the section by Id instead of by name; btnUpdate_Click
		/// sets it to the new or existing section's Id, and UpdateSectionList filters on it.
		/// </summary>
		private int m_Id = 0;
		private string m_Code = string.Empty;
		/// <summary>
		/// Working bar table: Direction, Side, Bar1, Pitch1, Bar2, Pitch2 and Order. AddEmptyData
		/// replaces its rows whenever the bar form or type changes, and btnUpdate_Click reads it to
		/// fill the SecWall.
		/// </summary>
		private DataTable m_Table = null;
		private bool m_Changed = false;
		private IContainer components = null;

		/// <summary>
		/// InitializeComponent must run first so the controls exist. CreateTable must precede
		/// anything that touches m_Table, and SetComboList fills cboFc before any section text is
		/// assigned to it.
		/// </summary>
		public frmSecWall(Rcd rcd, DrawingPanel dp)
		{
			this.InitializeComponent();
			this.m_Rcd = rcd;
			this.m_Dp = dp;
			this.CreateTable();
			this.SetComboList();
		}

		/// <summary>
		/// Optional; when left null, btnUpdate_Click skips refreshing the elevation panel.
		/// </summary>
		public frmElevation FormElevation
		{
			set
			{
				this.m_FormElevation = value;
			}
		}

		/// <summary>
		/// Optional; when left null, btnUpdate_Click skips UpdateSectionList and the list's row
		/// change call.
		/// </summary>
		public frmSectionList FormSectionList
		{
			set
			{
				this.m_FormSectionList = value;
			}
		}

		/// <summary>
		/// Set this before Code so that LoadSection looks up by Id; leaving it at 0 makes the
		/// lookup go by name.
		/// </summary>
		public int Id
		{
			get
			{
				return this.m_Id;
			}
			set
			{
				this.m_Id = value;
			}
		}

		/// <summary>
		/// Setting the code loads the matching section and redraws both previews. The order
		/// matters: LoadSection sets the combo texts that DrawElevation and DrawSection read.
		/// </summary>
		public string Code
		{
			set
			{
				this.m_Code = value;
				base.Text = "壁断面:" + this.m_Code;
				this.txtCode.Text = this.m_Code;
				this.LoadSection(this.m_Code);
				this.DrawElevation();
				this.DrawSection();
			}
		}

		/// <summary>
		/// Runs after the constructor and after any Code assignment made before the form is shown,
		/// which is why it only fills default covers when no section was loaded.
		/// </summary>
		private void frmSecWall_Load(object sender, EventArgs e)
		{
			try
			{
				base.Text = "壁断面:";
				if (this.m_Wall == null)
				{
					// Index 0 goes to txtKo and index 1 to txtKi; the array must hold at least two
					// values.
					float[] coverDefaultWall = Rcd.CoverDefaultWall;
					this.txtKo.Text = coverDefaultWall[0].ToString();
					this.txtKi.Text = coverDefaultWall[1].ToString();
				}
				// Binds the grid even when no section was loaded, so the headers and columns exist
				// before the first combo change.
				this.ShowTable();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			finally
			{
				// In finally so handlers are attached even if setting defaults or binding fails.
				// Attaching them last keeps the values set above from enabling the update button.
				this.AddHandler();
			}
		}

		/// <summary>
		/// Picks the status text by the control's Name string as set in InitializeComponent;
		/// renaming a control there silently drops its hint to the default empty text.
		/// </summary>
		private void Control_MouseEnter(object sender, EventArgs e)
		{
			Control control = (Control)sender;
			switch (control.Name)
			{
				case "txtCode":
					this.sl.Text = "符号を入力します。";
					break;
				case "txtThickness":
					this.sl.Text = "壁厚(mm)を入力します。";
					break;
				case "txtKo":
					this.sl.Text = "外側かぶり(mm)を入力します。";
					break;
				case "txtKi":
					this.sl.Text = "内側かぶり(mm)を入力します。";
					break;
				case "cboBarForm":
					this.sl.Text = "配筋形式を選択します。";
					break;
				case "cboBarType":
					this.sl.Text = "配筋種別を選択します。";
					break;
				case "cboBarLayout":
					this.sl.Text = "ﾀﾃﾖｺ配置を選択します。";
					break;
				case "cboStrength":
					this.sl.Text = "鋼種を選択します。";
					break;
				case "cboFc":
					this.sl.Text = "FCを選択します。";
					break;
				case "btnUpdate":
					this.sl.Text = "ﾃﾞｰﾀを更新します。";
					break;
				default:
					this.sl.Text = string.Empty;
					break;
			}
		}

		private void Control_MouseLeave(object sender, EventArgs e)
		{
			this.sl.Text = string.Empty;
		}

		/// <summary>
		/// ﾓﾁｱﾐ has two table rows and other forms have four (see AddEmptyData), so the form and
		/// grid get the smaller heights for ﾓﾁｱﾐ. The elevation depends only on the bar form, so
		/// the section preview is not redrawn here.
		/// </summary>
		private void cboBarForm_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.cboBarForm.Text == "ﾓﾁｱﾐ")
			{
				base.Height = 465;
				this.fg.Height = 80;
			}
			else
			{
				base.Height = 505;
				this.fg.Height = 118;
			}
			// Replaces every table row, so bar sizes and pitches already entered are lost whenever
			// the bar form changes.
			this.AddEmptyData();
			this.ShowTable();
			this.DrawElevation();
			this.m_Changed = true;
			this.btnUpdate.Enabled = true;
		}

		/// <summary>
		/// The table is rebuilt because ShowTable hides the Side column for ｼﾝｸﾞﾙ. The section
		/// preview depends on bar type and layout, so only it is redrawn.
		/// </summary>
		private void cboBarType_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.AddEmptyData();
			this.ShowTable();
			this.DrawSection();
			this.m_Changed = true;
			this.btnUpdate.Enabled = true;
		}

		/// <summary>
		/// Layout affects only the section preview; the table is left as it is.
		/// </summary>
		private void cboBarLayout_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.DrawSection();
			this.m_Changed = true;
			this.btnUpdate.Enabled = true;
		}

		private void CommonData_Changed(object sender, EventArgs e)
		{
			this.m_Changed = true;
			this.btnUpdate.Enabled = true;
		}

		/// <summary>
		/// Validates first and writes nothing if Check fails. The section to overwrite is found by
		/// the code text, so changing the code to a name not in SecWalls creates a new section
		/// rather than renaming the loaded one. Either path asks for confirmation, and Cancel
		/// returns with no change to the model.
		/// </summary>
		private void btnUpdate_Click(object sender, EventArgs e)
		{
			try
			{
				if (!this.Check())
				{
					MessageBox.Show("入力に不備があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
				else
				{
					// Check already rejects an empty code, so on this path the lookup always runs
					// and replaces any previously loaded m_Wall, possibly with null.
					if (this.txtCode.Text != string.Empty)
					{
						this.m_Wall = this.m_Rcd.SecWalls.Find((SecWall w) => w.Name == this.txtCode.Text);
					}
					bool flag;
					if (this.m_Wall == null)
					{
						DialogResult dialogResult = MessageBox.Show("新規断面として追加します。よろしいですか？", Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
						if (dialogResult == DialogResult.Cancel)
						{
							return;
						}
					}
					else
					{
						DialogResult dialogResult2 = MessageBox.Show("既存断面に上書きします。よろしいですか？", Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
						if (dialogResult2 == DialogResult.Cancel)
						{
							return;
						}
					}
					// flag records whether the section is new; it decides both the Id source and
					// whether the wall is added to SecWalls below.
					flag = false;
					if (this.m_Wall == null)
					{
						flag = true;
						this.m_Wall = new SecWall();
						// A new section takes the next Id after the model's maximum, e.g. a
						// maximum of 7 gives Id 8.
						int maxSectionId = this.m_Rcd.GetMaxSectionId();
						this.m_Id = maxSectionId + 1;
					}
					if (flag) this.m_Wall.Id = this.m_Id;
					else this.m_Id = this.m_Wall.Id;
					this.m_Wall.Name = this.txtCode.Text;
					this.m_Wall.t = Convert.ToSingle(this.txtThickness.Text);
					this.m_Wall.Ko = Convert.ToSingle(this.txtKo.Text);
					this.m_Wall.Ki = Convert.ToSingle(this.txtKi.Text);
					this.m_Wall.BarForm = this.cboBarForm.Text;
					this.m_Wall.BarType = this.cboBarType.Text;
					this.m_Wall.BarLayout = this.cboBarLayout.Text;
					// Check requires a strength, so this guard only matters if Check changes; an
					// unselected combo leaves the previous value on the wall.
					if (this.cboStrength.SelectedIndex != -1)
					{
						this.m_Wall.BarStrength = this.cboStrength.Text;
					}
					// cboFc may be typed text with SelectedIndex -1; in that case Fc keeps its
					// previous value on the wall.
					if (this.cboFc.SelectedIndex != -1)
					{
						this.m_Wall.Fc = this.cboFc.Text;
					}
					// ﾓﾁｱﾐ has one row per direction; a row whose Direction is not たて筋 is treated
					// as the よこ筋 row.
					if (this.m_Wall.BarForm == "ﾓﾁｱﾐ")
					{
						for (int i = 0; i < this.m_Table.Rows.Count; i++)
						{
							DataRow dataRow = this.m_Table.Rows[i];
							string text = dataRow["Direction"].ToString();
							string text2 = dataRow["Bar1"].ToString();
							// Convert.ToSingle would throw on an empty cell; Check has already
							// required a positive numeric Pitch1 in every row.
							float pitch = Convert.ToSingle(dataRow["Pitch1"]);
							if (text == "たて筋")
							{
								this.m_Wall.Bar.BarV.Bar = text2;
								this.m_Wall.Bar.BarV.Pitch = pitch;
							}
							else
							{
								this.m_Wall.Bar.BarH.Bar = text2;
								this.m_Wall.Bar.BarH.Pitch = pitch;
							}
						}
					}
					else if (this.m_Wall.BarForm == "ﾓﾁｱﾐ内外")
					{
						// ﾓﾁｱﾐ内外 has four rows keyed by Direction and Side; only Bar1 and Pitch1
						// are read, since Bar2 and Pitch2 are hidden for this form.
						for (int j = 0; j < this.m_Table.Rows.Count; j++)
						{
							DataRow dataRow2 = this.m_Table.Rows[j];
							string text3 = dataRow2["Direction"].ToString();
							string text4 = dataRow2["Side"].ToString();
							string text5 = dataRow2["Bar1"].ToString();
							float pitch2 = Convert.ToSingle(dataRow2["Pitch1"]);
							if (text3 == "たて筋")
							{
								if (text4 == "外")
								{
									this.m_Wall.Bar.BarVOuter.Bar = text5;
									this.m_Wall.Bar.BarVOuter.Pitch = pitch2;
								}
								else
								{
									this.m_Wall.Bar.BarVInner.Bar = text5;
									this.m_Wall.Bar.BarVInner.Pitch = pitch2;
								}
							}
							else
							{
								if (text4 == "外")
								{
									this.m_Wall.Bar.BarHOuter.Bar = text5;
									this.m_Wall.Bar.BarHOuter.Pitch = pitch2;
								}
								else
								{
									this.m_Wall.Bar.BarHInner.Bar = text5;
									this.m_Wall.Bar.BarHInner.Pitch = pitch2;
								}
							}
						}
					}
					else
					{
						// Reached only for 分割, the third bar form item. Bar1/Pitch1 fill both end
						// positions and Bar2/Pitch2 fill the middle, so the two end positions are
						// always saved equal.
						for (int k = 0; k < this.m_Table.Rows.Count; k++)
						{
							DataRow dataRow3 = this.m_Table.Rows[k];
							string text6 = dataRow3["Direction"].ToString();
							string text7 = dataRow3["Side"].ToString();
							string text8 = dataRow3["Bar1"].ToString();
							float pitch3 = Convert.ToSingle(dataRow3["Pitch1"]);
							string text9 = dataRow3["Bar2"].ToString();
							float pitch4 = Convert.ToSingle(dataRow3["Pitch2"]);
							if (text6 == "たて筋")
							{
								if (text7 == "外")
								{
									this.m_Wall.Bar.BarVOuterTop.Bar = text8;
									this.m_Wall.Bar.BarVOuterTop.Pitch = pitch3;
									this.m_Wall.Bar.BarVOuterBottom.Bar = text8;
									this.m_Wall.Bar.BarVOuterBottom.Pitch = pitch3;
									this.m_Wall.Bar.BarVOuterMiddle.Bar = text9;
									this.m_Wall.Bar.BarVOuterMiddle.Pitch = pitch4;
								}
								else
								{
									this.m_Wall.Bar.BarVInnerTop.Bar = text8;
									this.m_Wall.Bar.BarVInnerTop.Pitch = pitch3;
									this.m_Wall.Bar.BarVInnerBottom.Bar = text8;
									this.m_Wall.Bar.BarVInnerBottom.Pitch = pitch3;
									this.m_Wall.Bar.BarVInnerMiddle.Bar = text9;
									this.m_Wall.Bar.BarVInnerMiddle.Pitch = pitch4;
								}
							}
							else
							{
								if (text7 == "外")
								{
									this.m_Wall.Bar.BarHOuterStart.Bar = text8;
									this.m_Wall.Bar.BarHOuterStart.Pitch = pitch3;
									this.m_Wall.Bar.BarHOuterEnd.Bar = text8;
									this.m_Wall.Bar.BarHOuterEnd.Pitch = pitch3;
									this.m_Wall.Bar.BarHOuterMiddle.Bar = text9;
									this.m_Wall.Bar.BarHOuterMiddle.Pitch = pitch4;
								}
								else
								{
									this.m_Wall.Bar.BarHInnerStart.Bar = text8;
									this.m_Wall.Bar.BarHInnerStart.Pitch = pitch3;
									this.m_Wall.Bar.BarHInnerEnd.Bar = text8;
									this.m_Wall.Bar.BarHInnerEnd.Pitch = pitch3;
									this.m_Wall.Bar.BarHInnerMiddle.Bar = text9;
									this.m_Wall.Bar.BarHInnerMiddle.Pitch = pitch4;
								}
							}
						}
					}
					// The panels are refreshed before a new wall is added to SecWalls; both
					// refreshes run only after the wall's fields are fully written.
					this.m_Dp.Refresh();
					if (this.m_FormElevation != null)
					{
						this.m_FormElevation.Dp.Refresh();
					}
					if (flag)
					{
						// An existing wall is edited in place, so it is added only when new, which
						// avoids a duplicate entry.
						this.m_Rcd.SecWalls.Add(this.m_Wall);
					}
					if (this.m_FormSectionList != null)
					{
						// Writes the parent and child rows first, then calls the list's row change
						// handler so its display picks up the rewritten rows.
						this.UpdateSectionList();
						this.m_FormSectionList.fg_RowColChange(this, EventArgs.Empty);
					}
					this.m_Changed = false;
					// Marks the model's wall data as modified for the rest of the program; the
					// button is disabled until the next edit re-enables it.
					this.m_Rcd.WallChanged = true;
					this.btnUpdate.Enabled = false;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Column mapping follows CreateTable's order: 1 Direction, 2 Side, 3 and 5 bar size (Bar1,
		/// Bar2), 4 and 6 pitch; column 0 and hidden column 7 clear the hint.
		/// </summary>
		private void fg_MouseMove(object sender, MouseEventArgs e)
		{
			int mouseCol = this.fg.MouseCol;
			if (mouseCol != 1)
			{
				if (mouseCol != 2)
				{
					if (mouseCol != 3 && mouseCol != 5)
					{
						if (mouseCol != 4 && mouseCol != 6)
						{
							this.sl.Text = string.Empty;
						}
						else
						{
							this.sl.Text = "ﾋﾟｯﾁ(mm)を入力します。";
						}
					}
					else
					{
						this.sl.Text = "鉄筋径を選択します。";
					}
				}
				else
				{
					this.sl.Text = "内外を示します。";
				}
			}
			else
			{
				this.sl.Text = "部位を示します。";
			}
		}

		private void fg_MouseLeave(object sender, EventArgs e)
		{
			this.sl.Text = string.Empty;
		}

		/// <summary>
		/// Any grid cell edit enables the update button; the edited value is validated only when
		/// Check runs.
		/// </summary>
		private void fg_AfterEdit(object sender, RowColEventArgs e)
		{
			this.m_Changed = true;
			this.btnUpdate.Enabled = true;
		}

		/// <summary>
		/// Called once from Load. Calling it again would subscribe every handler a second time, so
		/// each event would run its handler twice.
		/// </summary>
		private void AddHandler()
		{
			this.txtCode.MouseEnter += new EventHandler(this.Control_MouseEnter);
			this.txtThickness.MouseEnter += new EventHandler(this.Control_MouseEnter);
			this.txtKo.MouseEnter += new EventHandler(this.Control_MouseEnter);
			this.txtKi.MouseEnter += new EventHandler(this.Control_MouseEnter);
			this.cboBarForm.MouseEnter += new EventHandler(this.Control_MouseEnter);
			this.cboBarType.MouseEnter += new EventHandler(this.Control_MouseEnter);
			this.cboBarLayout.MouseEnter += new EventHandler(this.Control_MouseEnter);
			this.cboStrength.MouseEnter += new EventHandler(this.Control_MouseEnter);
			this.cboFc.MouseEnter += new EventHandler(this.Control_MouseEnter);
			this.btnUpdate.MouseEnter += new EventHandler(this.Control_MouseEnter);

			this.txtCode.MouseLeave += new EventHandler(this.Control_MouseLeave);
			this.txtThickness.MouseLeave += new EventHandler(this.Control_MouseLeave);
			this.txtKo.MouseLeave += new EventHandler(this.Control_MouseLeave);
			this.txtKi.MouseLeave += new EventHandler(this.Control_MouseLeave);
			this.cboBarForm.MouseLeave += new EventHandler(this.Control_MouseLeave);
			this.cboBarType.MouseLeave += new EventHandler(this.Control_MouseLeave);
			this.cboBarLayout.MouseLeave += new EventHandler(this.Control_MouseLeave);
			this.cboStrength.MouseLeave += new EventHandler(this.Control_MouseLeave);
			this.cboFc.MouseLeave += new EventHandler(this.Control_MouseLeave);
			this.btnUpdate.MouseLeave += new EventHandler(this.Control_MouseLeave);

			this.cboBarForm.SelectedIndexChanged += new EventHandler(this.cboBarForm_SelectedIndexChanged);
			this.cboBarType.SelectedIndexChanged += new EventHandler(this.cboBarType_SelectedIndexChanged);
			this.cboBarLayout.SelectedIndexChanged += new EventHandler(this.cboBarLayout_SelectedIndexChanged);

			this.cboFc.SelectedIndexChanged += new EventHandler(this.CommonData_Changed);
			this.cboStrength.SelectedIndexChanged += new EventHandler(this.CommonData_Changed);
			this.txtCode.TextChanged += new EventHandler(this.CommonData_Changed);
			this.txtThickness.TextChanged += new EventHandler(this.CommonData_Changed);
			this.txtKo.TextChanged += new EventHandler(this.CommonData_Changed);
			this.txtKi.TextChanged += new EventHandler(this.CommonData_Changed);

			this.btnUpdate.Click += new EventHandler(this.btnUpdate_Click);

			this.fg.MouseMove += new MouseEventHandler(this.fg_MouseMove);
			this.fg.MouseLeave += new EventHandler(this.fg_MouseLeave);
			this.fg.AfterEdit += new RowColEventHandler(this.fg_AfterEdit);
		}

		/// <summary>
		/// The column order fixes the grid column numbers used in ShowTable, fg_MouseMove and
		/// Check, so inserting or reordering columns here shifts all of them. Pitch columns are
		/// float, which lets Convert.ToSingle read them.
		/// </summary>
		private void CreateTable()
		{
			DataColumn dataColumn = null;
			try
			{
				this.m_Table = new DataTable();
				dataColumn = new DataColumn("Direction", typeof(string));
				this.m_Table.Columns.Add(dataColumn);
				dataColumn = new DataColumn("Side", typeof(string));
				this.m_Table.Columns.Add(dataColumn);
				dataColumn = new DataColumn("Bar1", typeof(string));
				this.m_Table.Columns.Add(dataColumn);
				dataColumn = new DataColumn("Pitch1", typeof(float));
				this.m_Table.Columns.Add(dataColumn);
				dataColumn = new DataColumn("Bar2", typeof(string));
				this.m_Table.Columns.Add(dataColumn);
				dataColumn = new DataColumn("Pitch2", typeof(float));
				this.m_Table.Columns.Add(dataColumn);
				dataColumn = new DataColumn("Order", typeof(string));
				this.m_Table.Columns.Add(dataColumn);
			}
			catch (Exception ex)
			{
				// Rethrows with the method name appended, so the message shown by the caller's
				// MessageBox names where it failed; the original stack is not kept.
				throw new ApplicationException(ex.Message + "(" + base.Name + ".CreateTable)");
			}
			finally
			{
				if (dataColumn != null)
				{
					dataColumn.Dispose();
				}
			}
		}

		/// <summary>
		/// Fc choices come from the model; the user may still type other text because the combo is
		/// editable.
		/// </summary>
		private void SetComboList()
		{
			this.cboFc.Items.Clear();
			this.cboFc.Items.AddRange(Rcd.FcList);
		}

		/// <summary>
		/// Clears all rows and adds blank ones for the current bar form, with Order text values
		/// used by ShowTable's sort. ﾓﾁｱﾐ gets two rows (たて筋 1, よこ筋 2) with no Side; other forms
		/// get four: たて筋 外/内 then よこ筋 外/内, ordered 1 to 4. Bar and pitch cells stay empty until
		/// filled.
		/// </summary>
		private void AddEmptyData()
		{
			try
			{
				this.m_Table.Clear();
				if (this.cboBarForm.Text == "ﾓﾁｱﾐ")
				{
					DataRow dataRow = this.m_Table.NewRow();
					dataRow["Direction"] = "たて筋";
					dataRow["Order"] = "1";
					this.m_Table.Rows.Add(dataRow);
					dataRow = this.m_Table.NewRow();
					dataRow["Direction"] = "よこ筋";
					dataRow["Order"] = "2";
					this.m_Table.Rows.Add(dataRow);
				}
				else
				{
					// Four rows are added even for ｼﾝｸﾞﾙ; ShowTable only hides the Side column,
					// and Check still validates all four rows.
					DataRow dataRow2 = this.m_Table.NewRow();
					dataRow2["Direction"] = "たて筋";
					dataRow2["Side"] = "外";
					dataRow2["Order"] = "1";
					this.m_Table.Rows.Add(dataRow2);
					dataRow2 = this.m_Table.NewRow();
					dataRow2["Direction"] = "たて筋";
					dataRow2["Side"] = "内";
					dataRow2["Order"] = "2";
					this.m_Table.Rows.Add(dataRow2);
					dataRow2 = this.m_Table.NewRow();
					dataRow2["Direction"] = "よこ筋";
					dataRow2["Side"] = "外";
					dataRow2["Order"] = "3";
					this.m_Table.Rows.Add(dataRow2);
					dataRow2 = this.m_Table.NewRow();
					dataRow2["Direction"] = "よこ筋";
					dataRow2["Side"] = "内";
					dataRow2["Order"] = "4";
					this.m_Table.Rows.Add(dataRow2);
				}
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message + "(" + base.Name + ".AddEmptyData)");
			}
		}

		/// <summary>
		/// Finds the section by m_Id when positive, otherwise by the given code. If nothing
		/// matches, the controls and table are left as they were and m_Wall becomes null, so the
		/// next update creates a new section. Failures are rethrown as ApplicationException with
		/// the method name.
		/// </summary>
		private void LoadSection(string code)
		{
			try
			{
				if (this.m_Id > 0)
				{
					this.m_Wall = this.m_Rcd.SecWalls.Find((SecWall w) => w.Id == this.m_Id);
				}
				else
				{
					this.m_Wall = this.m_Rcd.SecWalls.Find((SecWall w) => w.Name == code);
				}
				if (this.m_Wall != null)
				{
					this.txtCode.Text = this.m_Wall.Name;
					this.txtThickness.Text = this.m_Wall.t.ToString();
					this.txtKo.Text = this.m_Wall.Ko.ToString();
					this.txtKi.Text = this.m_Wall.Ki.ToString();
					// Setting these texts selects the matching combo items; once AddHandler has
					// run, that raises the SelectedIndexChanged handlers, which rebuild blank rows
					// and redraw.
					this.cboBarForm.Text = this.m_Wall.BarForm;
					this.cboBarType.Text = this.m_Wall.BarType;
					this.cboBarLayout.Text = this.m_Wall.BarLayout;
					this.cboFc.Text = this.m_Wall.Fc;
					this.cboStrength.Text = this.m_Wall.BarStrength;
					// Rebuilds the row shape for the bar form just set, regardless of whether the
					// handlers ran, so the fills below always find their rows.
					this.AddEmptyData();
					if (this.m_Wall.BarForm == "ﾓﾁｱﾐ")
					{
						// DataTable.Select returns the matching rows; each fill is skipped when no
						// row matches, so a BarForm text that differs from the row shape leaves
						// cells blank.
						DataRow[] array = this.m_Table.Select("Direction = 'たて筋'");
						if (array.Length != 0)
						{
							array[0]["Bar1"] = this.m_Wall.Bar.BarV.Bar;
							array[0]["Pitch1"] = this.m_Wall.Bar.BarV.Pitch;
						}
						DataRow[] array2 = this.m_Table.Select("Direction = 'よこ筋'");
						if (array2.Length != 0)
						{
							array2[0]["Bar1"] = this.m_Wall.Bar.BarH.Bar;
							array2[0]["Pitch1"] = this.m_Wall.Bar.BarH.Pitch;
						}
					}
					else if (this.m_Wall.BarForm == "ﾓﾁｱﾐ内外")
					{
						DataRow[] array3 = this.m_Table.Select("Direction = 'たて筋' AND Side = '外'");
						if (array3.Length != 0)
						{
							array3[0]["Bar1"] = this.m_Wall.Bar.BarVOuter.Bar;
							array3[0]["Pitch1"] = this.m_Wall.Bar.BarVOuter.Pitch;
						}
						DataRow[] array4 = this.m_Table.Select("Direction = 'たて筋' AND Side = '内'");
						if (array4.Length != 0)
						{
							array4[0]["Bar1"] = this.m_Wall.Bar.BarVInner.Bar;
							array4[0]["Pitch1"] = this.m_Wall.Bar.BarVInner.Pitch;
						}
						DataRow[] array5 = this.m_Table.Select("Direction = 'よこ筋' AND Side = '外'");
						if (array5.Length != 0)
						{
							array5[0]["Bar1"] = this.m_Wall.Bar.BarHOuter.Bar;
							array5[0]["Pitch1"] = this.m_Wall.Bar.BarHOuter.Pitch;
						}
						DataRow[] array6 = this.m_Table.Select("Direction = 'よこ筋' AND Side = '内'");
						if (array6.Length != 0)
						{
							array6[0]["Bar1"] = this.m_Wall.Bar.BarHInner.Bar;
							array6[0]["Pitch1"] = this.m_Wall.Bar.BarHInner.Pitch;
						}
					}
					else
					{
						// 分割: Bar1/Pitch1 are read from the Bottom and Start positions and
						// Bar2/Pitch2 from Middle; Top and End are not read, as btnUpdate_Click
						// always saves them equal to Bottom and Start.
						DataRow[] array7 = this.m_Table.Select("Direction = 'たて筋' AND Side = '外'");
						if (array7.Length != 0)
						{
							array7[0]["Bar1"] = this.m_Wall.Bar.BarVOuterBottom.Bar;
							array7[0]["Pitch1"] = this.m_Wall.Bar.BarVOuterBottom.Pitch;
							array7[0]["Bar2"] = this.m_Wall.Bar.BarVOuterMiddle.Bar;
							array7[0]["Pitch2"] = this.m_Wall.Bar.BarVOuterMiddle.Pitch;
						}
						DataRow[] array8 = this.m_Table.Select("Direction = 'たて筋' AND Side = '内'");
						if (array8.Length != 0)
						{
							array8[0]["Bar1"] = this.m_Wall.Bar.BarVInnerBottom.Bar;
							array8[0]["Pitch1"] = this.m_Wall.Bar.BarVInnerBottom.Pitch;
							array8[0]["Bar2"] = this.m_Wall.Bar.BarVInnerMiddle.Bar;
							array8[0]["Pitch2"] = this.m_Wall.Bar.BarVInnerMiddle.Pitch;
						}
						DataRow[] array9 = this.m_Table.Select("Direction = 'よこ筋' AND Side = '外'");
						if (array9.Length != 0)
						{
							array9[0]["Bar1"] = this.m_Wall.Bar.BarHOuterStart.Bar;
							array9[0]["Pitch1"] = this.m_Wall.Bar.BarHOuterStart.Pitch;
							array9[0]["Bar2"] = this.m_Wall.Bar.BarHOuterMiddle.Bar;
							array9[0]["Pitch2"] = this.m_Wall.Bar.BarHOuterMiddle.Pitch;
						}
						DataRow[] array10 = this.m_Table.Select("Direction = 'よこ筋' AND Side = '内'");
						if (array10.Length != 0)
						{
							array10[0]["Bar1"] = this.m_Wall.Bar.BarHInnerStart.Bar;
							array10[0]["Pitch1"] = this.m_Wall.Bar.BarHInnerStart.Pitch;
							array10[0]["Bar2"] = this.m_Wall.Bar.BarHInnerMiddle.Bar;
							array10[0]["Pitch2"] = this.m_Wall.Bar.BarHInnerMiddle.Pitch;
						}
					}
				}
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message + "(" + base.Name + ".LoadSection)");
			}
		}

		/// <summary>
		/// Mirrors the current controls into frmSectionList.Table (one row per Id) and replaces
		/// that Id's rows in ChildTable. It reads the controls and m_Table rather than m_Wall, so
		/// it must run after Check has passed, because Convert.ToSingle is applied to the text
		/// boxes.
		/// </summary>
		private void UpdateSectionList()
		{
			try
			{
				// DataTable filter such as "Id = 8", used for both the parent and child tables.
				string text = "Id = " + this.m_Id.ToString();
				DataRow[] array = this.m_FormSectionList.Table.Select(text, string.Empty, DataViewRowState.CurrentRows);
				// No parent row yet means a new section: a full row is added with an empty Order;
				// otherwise the first match has its value columns overwritten.
				if (array.Length == 0)
				{
					DataRow dataRow = this.m_FormSectionList.Table.NewRow();
					dataRow["Id"] = this.m_Id;
					dataRow["Name"] = this.txtCode.Text;
					dataRow["T"] = Convert.ToSingle(this.txtThickness.Text);
					dataRow["BarForm"] = this.cboBarForm.Text;
					dataRow["BarType"] = this.cboBarType.Text;
					dataRow["BarLayout"] = this.cboBarLayout.Text;
					dataRow["Fc"] = this.cboFc.Text;
					dataRow["Strength"] = this.cboStrength.Text;
					dataRow["Ko"] = Convert.ToSingle(this.txtKo.Text);
					dataRow["Ki"] = Convert.ToSingle(this.txtKi.Text);
					dataRow["Order"] = "";
					this.m_FormSectionList.Table.Rows.Add(dataRow);
				}
				else
				{
					array[0]["T"] = Convert.ToSingle(this.txtThickness.Text);
					array[0]["BarForm"] = this.cboBarForm.Text;
					array[0]["BarType"] = this.cboBarType.Text;
					array[0]["BarLayout"] = this.cboBarLayout.Text;
					array[0]["Fc"] = this.cboFc.Text;
					array[0]["Strength"] = this.cboStrength.Text;
					array[0]["Ko"] = Convert.ToSingle(this.txtKo.Text);
					array[0]["Ki"] = Convert.ToSingle(this.txtKi.Text);
				}
				// All existing child rows for this Id are removed first, so rows of an earlier bar
				// form (e.g. four rows when switching to ﾓﾁｱﾐ) do not remain.
				DataRow[] array2 = this.m_FormSectionList.ChildTable.Select(text, string.Empty, DataViewRowState.CurrentRows);
				for (int i = 0; i < array2.Length; i++)
				{
					this.m_FormSectionList.ChildTable.Rows.Remove(array2[i]);
				}
				if (this.cboBarForm.Text == "ﾓﾁｱﾐ")
				{
					string[] array3 = new string[]
					{
						"たて筋",
						"よこ筋"
					};
					// The Order counter advances even when a row is skipped, so the orders stay 1
					// and 2 by direction.
					int num = 0;
					for (int j = 0; j < array3.Length; j++)
					{
						num++;
						string text2 = array3[j];
						string[] array4 = this.GetTableData(text2, "", "").Split(new char[]
						{
							','
						});
						// GetTableData returns "bar,pitch" or an empty string; splitting an empty
						// string gives one element, so a missing table row adds no child row.
						if (array4.Length == 2)
						{
							DataRow dataRow2 = this.m_FormSectionList.ChildTable.NewRow();
							dataRow2["Id"] = this.m_Id;
							dataRow2["Direction"] = text2;
							dataRow2["Bar1"] = array4[0];
							dataRow2["Pitch1"] = array4[1];
							dataRow2["Order"] = num.ToString();
							this.m_FormSectionList.ChildTable.Rows.Add(dataRow2);
						}
					}
				}
				else if (this.cboBarForm.Text == "ﾓﾁｱﾐ内外")
				{
					string[] array5 = new string[]
					{
						"たて筋",
						"よこ筋"
					};
					string[] array6 = new string[]
					{
						"外",
						"内"
					};
					// Order runs 1 to 4 as たて筋 外, たて筋 内, よこ筋 外, よこ筋 内, matching AddEmptyData's
					// order.
					int num2 = 0;
					for (int k = 0; k < array5.Length; k++)
					{
						string text3 = array5[k];
						for (int l = 0; l < array6.Length; l++)
						{
							num2++;
							string text4 = array6[l];
							string[] array7 = this.GetTableData(text3, text4, "").Split(new char[]
							{
								','
							});
							if (array7.Length == 2)
							{
								DataRow dataRow3 = this.m_FormSectionList.ChildTable.NewRow();
								dataRow3["Id"] = this.m_Id;
								dataRow3["Direction"] = text3;
								dataRow3["Side"] = text4;
								dataRow3["Bar1"] = array7[0];
								dataRow3["Pitch1"] = array7[1];
								dataRow3["Order"] = num2.ToString();
								this.m_FormSectionList.ChildTable.Rows.Add(dataRow3);
							}
						}
					}
				}
				else
				{
					string[] array8 = new string[]
					{
						"たて筋",
						"よこ筋"
					};
					string[] array9 = new string[]
					{
						"外",
						"内"
					};
					// ｼﾝｸﾞﾙ keeps only the 外 side, so two child rows are written (たて筋 外 as 1, よこ筋
					// 外 as 2), and the 内 rows in m_Table are not copied.
					if (this.cboBarType.Text == "ｼﾝｸﾞﾙ")
					{
						array9 = new string[]
						{
							"外"
						};
					}
					int num3 = 0;
					for (int m = 0; m < array8.Length; m++)
					{
						string text5 = array8[m];
						for (int n = 0; n < array9.Length; n++)
						{
							num3++;
							string text6 = array9[n];
							string[] array10 = this.GetTableData(text5, text6, "端部").Split(new char[]
							{
								','
							});
							string[] array11 = this.GetTableData(text5, text6, "中央").Split(new char[]
							{
								','
							});
							// Each 分割 child row needs both the end pair and the middle pair; if
							// either lookup fails, that row is skipped.
							if (array10.Length == 2 && array11.Length == 2)
							{
								DataRow dataRow4 = this.m_FormSectionList.ChildTable.NewRow();
								dataRow4["Id"] = this.m_Id;
								dataRow4["Direction"] = text5;
								dataRow4["Side"] = text6;
								dataRow4["Bar1"] = array10[0];
								dataRow4["Pitch1"] = array10[1];
								dataRow4["Bar2"] = array11[0];
								dataRow4["Pitch2"] = array11[1];
								dataRow4["Order"] = num3.ToString();
								this.m_FormSectionList.ChildTable.Rows.Add(dataRow4);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
		}

		/// <summary>
		/// Returns "Bar,Pitch" from the first m_Table row matching direction (and side, except for
		/// ﾓﾁｱﾐ), e.g. "D13,200", or an empty string when no row matches. For 分割, pos "中央" selects
		/// Bar2/Pitch2 and any other pos selects Bar1/Pitch1. The branch follows cboBarForm.Text,
		/// so the table must have been built for that same form.
		/// </summary>
		private string GetTableData(string direction, string side, string pos = "")
		{
			try
			{
				if (this.cboBarForm.Text == "ﾓﾁｱﾐ")
				{
					// Direction and side are inserted into the filter text as they are; the
					// callers pass only fixed literals.
					string filterExpression = "Direction = '" + direction + "'";
					DataRow[] array = this.m_Table.Select(filterExpression, string.Empty, DataViewRowState.CurrentRows);
					if (array.Length != 0)
					{
						string text = array[0]["Bar1"].ToString();
						float num = Convert.ToSingle(array[0]["Pitch1"]);
						return text + "," + num.ToString();
					}
				}
				else if (this.cboBarForm.Text == "ﾓﾁｱﾐ内外")
				{
					string filterExpression2 = string.Concat(new string[]
					{
						"Direction = '",
						direction,
						"' AND Side = '",
						side,
						"'"
					});
					DataRow[] array2 = this.m_Table.Select(filterExpression2, string.Empty, DataViewRowState.CurrentRows);
					if (array2.Length != 0)
					{
						string text2 = array2[0]["Bar1"].ToString();
						float num2 = Convert.ToSingle(array2[0]["Pitch1"]);
						return text2 + "," + num2.ToString();
					}
				}
				else
				{
					string filterExpression3 = string.Concat(new string[]
					{
						"Direction = '",
						direction,
						"' AND Side = '",
						side,
						"'"
					});
					DataRow[] array3 = this.m_Table.Select(filterExpression3, string.Empty, DataViewRowState.CurrentRows);
					if (array3.Length != 0)
					{
						string text3 = array3[0]["Bar1"].ToString();
						float num3 = Convert.ToSingle(array3[0]["Pitch1"]);
						if (pos == "中央")
						{
							text3 = array3[0]["Bar2"].ToString();
							num3 = Convert.ToSingle(array3[0]["Pitch2"]);
						}
						return text3 + "," + num3.ToString();
					}
				}
				return string.Empty;
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
		}

		/// <summary>
		/// Redraws the elevation preview with fixed spacing, not from the entered bars or pitches;
		/// only whether the bar form contains ﾓﾁｱﾐ matters. Lines go into dpElevation.Lines after
		/// ClearAll empties the panel.
		/// </summary>
		private void DrawElevation()
		{
			try
			{
				this.dpElevation.ClearAll(false);
				// With the designer values XPitch 100 and XGrid 20 this sets OffsetX to -1000, and
				// OffsetY likewise, matching the ±1000 extent of the lines drawn below.
				this.dpElevation.OffsetX = -this.dpElevation.XPitch * this.dpElevation.XGrid / 2f;
				this.dpElevation.OffsetY = -this.dpElevation.YPitch * this.dpElevation.YGrid / 2f;
				float num = 200f;
				float num2 = 200f;
				float num3 = 2000f;
				float num4 = 2000f;
				string name = string.Empty;
				Color color = Color.Black;
				float width = 2f;
				DashStyle dashType = DashStyle.Solid;
				string layer = string.Empty;
				if (this.cboBarForm.Text.IndexOf("ﾓﾁｱﾐ") != -1)
				{
					color = Color.Blue;
					// Vertical lines start at -900 and step 200 while below 1000: -900, -700, …
					// 900, giving ten full-height blue lines; the horizontal loop gives ten red
					// lines the same way.
					for (float num5 = -900f; num5 < num3 / 2f; num5 += num)
					{
						PointF sp = new PointF(num5, -num4 / 2f);
						PointF ep = new PointF(num5, num4 / 2f);
						LineObject obj = new LineObject(sp, ep, name, color, width, dashType, layer);
						this.dpElevation.Lines.Add(obj);
					}
					color = Color.Red;
					for (float num6 = -900f; num6 < num4 / 2f; num6 += num2)
					{
						PointF sp2 = new PointF(-num3 / 2f, num6);
						PointF ep2 = new PointF(num3 / 2f, num6);
						LineObject obj2 = new LineObject(sp2, ep2, name, color, width, dashType, layer);
						this.dpElevation.Lines.Add(obj2);
					}
				}
				else
				{
					// For 分割 each vertical position gets three pieces: blue from -1000 to -350, a
					// DeepSkyBlue middle shifted 15 to the side from -650 to 650, and blue from
					// 350 to 1000, so the middle overlaps each end piece by 300. Horizontal lines
					// repeat this pattern in red and magenta.
					float num7 = 300f;
					for (float num6 = -900f; num6 < num3 / 2f; num6 += num)
					{
						color = Color.Blue;
						PointF sp2 = new PointF(num6, -num4 / 2f);
						PointF ep2 = new PointF(num6, -num4 / 4f + num7 / 2f);
						LineObject obj2 = new LineObject(sp2, ep2, name, color, width, dashType, layer);
						this.dpElevation.Lines.Add(obj2);
						color = Color.DeepSkyBlue;
						sp2 = new PointF(num6 + 15f, -num4 / 4f - num7 / 2f);
						ep2 = new PointF(num6 + 15f, num4 / 4f + num7 / 2f);
						obj2 = new LineObject(sp2, ep2, name, color, width, dashType, layer);
						this.dpElevation.Lines.Add(obj2);
						color = Color.Blue;
						sp2 = new PointF(num6, num4 / 4f - num7 / 2f);
						ep2 = new PointF(num6, num4 / 2f);
						obj2 = new LineObject(sp2, ep2, name, color, width, dashType, layer);
						this.dpElevation.Lines.Add(obj2);
					}
					for (float num6 = -900f; num6 < num4 / 2f; num6 += num2)
					{
						color = Color.Red;
						PointF sp2 = new PointF(-num3 / 2f, num6);
						PointF ep2 = new PointF(-num3 / 4f + num7 / 2f, num6);
						LineObject obj2 = new LineObject(sp2, ep2, name, color, width, dashType, layer);
						this.dpElevation.Lines.Add(obj2);
						color = Color.Magenta;
						sp2 = new PointF(-num3 / 4f - num7 / 2f, num6 + 15f);
						ep2 = new PointF(num3 / 4f + num7 / 2f, num6 + 15f);
						obj2 = new LineObject(sp2, ep2, name, color, width, dashType, layer);
						this.dpElevation.Lines.Add(obj2);
						color = Color.Red;
						sp2 = new PointF(num3 / 4f - num7 / 2f, num6);
						ep2 = new PointF(num3 / 2f, num6);
						obj2 = new LineObject(sp2, ep2, name, color, width, dashType, layer);
						this.dpElevation.Lines.Add(obj2);
					}
				}
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message + "(" + base.Name + ".DrawElevation)");
			}
		}

		/// <summary>
		/// Redraws the cross section preview with fixed sizes, not from the entered t or bars: a
		/// 550-high section between two gray faces, blue layer lines and red dots, then 外 and 内
		/// labels. The width is 200, or 150 for ｼﾝｸﾞﾙ, and dot spacing is 125.
		/// </summary>
		private void DrawSection()
		{
			try
			{
				this.dpSection.ClearAll(false);
				// With designer values XPitch 30, XGrid 10 and YGrid 20 this gives OffsetX -150
				// and OffsetY -300.
				this.dpSection.OffsetX = -this.dpSection.XPitch * this.dpSection.XGrid / 2f;
				this.dpSection.OffsetY = -this.dpSection.YPitch * this.dpSection.YGrid / 2f;
				float num = 550f;
				float num2 = 14f;
				float num3 = 40f;
				float num4 = 125f;
				float num5 = 200f;
				if (this.cboBarType.Text == "ｼﾝｸﾞﾙ")
				{
					num5 = 150f;
				}
				PointF sp = new PointF(-num5 / 2f, -num / 2f);
				PointF ep = new PointF(-num5 / 2f, num / 2f);
				string name = string.Empty;
				Color color = Color.DarkGray;
				float width = 2f;
				DashStyle dashType = DashStyle.Solid;
				string layer = string.Empty;
				LineObject obj = new LineObject(sp, ep, name, color, width, dashType, layer);
				this.dpSection.Lines.Add(obj);
				sp = new PointF(num5 / 2f, -num / 2f);
				ep = new PointF(num5 / 2f, num / 2f);
				obj = new LineObject(sp, ep, name, color, width, dashType, layer);
				this.dpSection.Lines.Add(obj);
				// ｼﾝｸﾞﾙ draws one pair of blue lines near the center: x -14 and 0 when the layout
				// is ﾀﾃ筋が外, otherwise 0 and 14.
				if (this.cboBarType.Text == "ｼﾝｸﾞﾙ")
				{
					if (this.cboBarLayout.Text == "ﾀﾃ筋が外")
					{
						color = Color.Blue;
						width = 1f;
						sp = new PointF(-num2, -num / 2f);
						ep = new PointF(-num2, num / 2f);
						obj = new LineObject(sp, ep, name, color, width, dashType, layer);
						this.dpSection.Lines.Add(obj);
						sp = new PointF(0f, -num / 2f);
						ep = new PointF(0f, num / 2f);
						obj = new LineObject(sp, ep, name, color, width, dashType, layer);
						this.dpSection.Lines.Add(obj);
						color = Color.Red;
						PointShapeEnum pointShape = PointShapeEnum.Circle;
						SizeF pointSize = new SizeF(num2, num2);
						// Dots start at -187.5 and step 125 while below 275: -187.5, -62.5, 62.5,
						// 187.5, four dots at x 7, on the side away from the two lines.
						for (float num6 = -1.5f * num4; num6 < num / 2f; num6 += num4)
						{
							PointF sp2 = new PointF(num2 / 2f, num6);
							PointObject obj2 = new PointObject(sp2, name, pointShape, pointSize, color, width, dashType, layer);
							this.dpSection.Points.Add(obj2);
						}
						string name2 = "外";
						Font font = new Font("ＭＳ ゴシック", 9f);
						color = Color.Black;
						PointF sp3 = new PointF(-num5 / 2f - 100f, 0f);
						StringObject obj3 = new StringObject(name2, sp3, 0f, font, color, layer);
						this.dpSection.Strings.Add(obj3);
						name2 = "内";
						sp3 = new PointF(num5 / 2f + 50f, 0f);
						obj3 = new StringObject(name2, sp3, 0f, font, color, layer);
						this.dpSection.Strings.Add(obj3);
						// Returns early because the labels are already drawn; the double branch
						// draws its labels after both layouts.
						return;
					}
					color = Color.Blue;
					width = 1f;
					sp = new PointF(0f, -num / 2f);
					ep = new PointF(0f, num / 2f);
					obj = new LineObject(sp, ep, name, color, width, dashType, layer);
					this.dpSection.Lines.Add(obj);
					sp = new PointF(num2, -num / 2f);
					ep = new PointF(num2, num / 2f);
					obj = new LineObject(sp, ep, name, color, width, dashType, layer);
					this.dpSection.Lines.Add(obj);
					color = Color.Red;
					PointShapeEnum pointShape2 = PointShapeEnum.Circle;
					SizeF pointSize2 = new SizeF(num2, num2);
					for (float num7 = -1.5f * num4; num7 < num / 2f; num7 += num4)
					{
						PointF sp4 = new PointF(-num2 / 2f, num7);
						PointObject obj4 = new PointObject(sp4, name, pointShape2, pointSize2, color, width, dashType, layer);
						this.dpSection.Points.Add(obj4);
					}
					string name3 = "外";
					Font font2 = new Font("ＭＳ ゴシック", 9f);
					color = Color.Black;
					PointF sp5 = new PointF(-num5 / 2f - 100f, 0f);
					StringObject obj5 = new StringObject(name3, sp5, 0f, font2, color, layer);
					this.dpSection.Strings.Add(obj5);
					name3 = "内";
					sp5 = new PointF(num5 / 2f + 50f, 0f);
					obj5 = new StringObject(name3, sp5, 0f, font2, color, layer);
					this.dpSection.Strings.Add(obj5);
					return;
				}
				else
				{
					// Double layers sit 40 in from each face at width 200. For ﾀﾃ筋が外 the blue
					// lines are at ±60 and ±46 and the dots at ±39; for the other layout the lines
					// are at ±46 and ±32 and the dots at ±53.
					if (this.cboBarLayout.Text == "ﾀﾃ筋が外")
					{
						color = Color.Blue;
						width = 1f;
						sp = new PointF(-num5 / 2f + num3, -num / 2f);
						ep = new PointF(-num5 / 2f + num3, num / 2f);
						obj = new LineObject(sp, ep, name, color, width, dashType, layer);
						this.dpSection.Lines.Add(obj);
						sp = new PointF(-num5 / 2f + num3 + num2, -num / 2f);
						ep = new PointF(-num5 / 2f + num3 + num2, num / 2f);
						obj = new LineObject(sp, ep, name, color, width, dashType, layer);
						this.dpSection.Lines.Add(obj);
						sp = new PointF(num5 / 2f - num3, -num / 2f);
						ep = new PointF(num5 / 2f - num3, num / 2f);
						obj = new LineObject(sp, ep, name, color, width, dashType, layer);
						this.dpSection.Lines.Add(obj);
						sp = new PointF(num5 / 2f - num3 - num2, -num / 2f);
						ep = new PointF(num5 / 2f - num3 - num2, num / 2f);
						obj = new LineObject(sp, ep, name, color, width, dashType, layer);
						this.dpSection.Lines.Add(obj);
						color = Color.Red;
						PointShapeEnum pointShape3 = PointShapeEnum.Circle;
						SizeF pointSize3 = new SizeF(num2, num2);
						// Dots start at -250 and step 125 while below 275: -250, -125, 0, 125,
						// 250, five dots on the left layer.
						for (float num8 = -2f * num4; num8 < num / 2f; num8 += num4)
						{
							PointF sp6 = new PointF(-num5 / 2f + num3 + num2 + num2 / 2f, num8);
							PointObject obj6 = new PointObject(sp6, name, pointShape3, pointSize3, color, width, dashType, layer);
							this.dpSection.Points.Add(obj6);
							if (this.cboBarType.Text != "ﾁﾄﾞﾘ")
							{
								sp6 = new PointF(num5 / 2f - num3 - num2 - num2 / 2f, num8);
							}
							else
							{
								// For ﾁﾄﾞﾘ the right-hand dots are shifted down by 62.5, giving
								// -312.5, -187.5, -62.5, 62.5, 187.5.
								sp6 = new PointF(num5 / 2f - num3 - num2 - num2 / 2f, num8 - num4 / 2f);
							}
							// Keeps only dots strictly inside ±275, which drops the -312.5 ﾁﾄﾞﾘ
							// dot, leaving four on the right; the five non-ﾁﾄﾞﾘ dots all pass.
							if (-num / 2f < sp6.Y && sp6.Y < num / 2f)
							{
								obj6 = new PointObject(sp6, name, pointShape3, pointSize3, color, width, dashType, layer);
								this.dpSection.Points.Add(obj6);
							}
						}
					}
					else
					{
						color = Color.Blue;
						width = 1f;
						sp = new PointF(-num5 / 2f + num3 + num2, -num / 2f);
						ep = new PointF(-num5 / 2f + num3 + num2, num / 2f);
						obj = new LineObject(sp, ep, name, color, width, dashType, layer);
						this.dpSection.Lines.Add(obj);
						sp = new PointF(-num5 / 2f + num3 + num2 + num2, -num / 2f);
						ep = new PointF(-num5 / 2f + num3 + num2 + num2, num / 2f);
						obj = new LineObject(sp, ep, name, color, width, dashType, layer);
						this.dpSection.Lines.Add(obj);
						sp = new PointF(num5 / 2f - num3 - num2, -num / 2f);
						ep = new PointF(num5 / 2f - num3 - num2, num / 2f);
						obj = new LineObject(sp, ep, name, color, width, dashType, layer);
						this.dpSection.Lines.Add(obj);
						sp = new PointF(num5 / 2f - num3 - num2 - num2, -num / 2f);
						ep = new PointF(num5 / 2f - num3 - num2 - num2, num / 2f);
						obj = new LineObject(sp, ep, name, color, width, dashType, layer);
						this.dpSection.Lines.Add(obj);
						color = Color.Red;
						PointShapeEnum pointShape4 = PointShapeEnum.Circle;
						SizeF pointSize4 = new SizeF(num2, num2);
						for (float num9 = -2f * num4; num9 < num / 2f; num9 += num4)
						{
							PointF sp7 = new PointF(-num5 / 2f + num3 + num2 / 2f, num9);
							PointObject obj7 = new PointObject(sp7, name, pointShape4, pointSize4, color, width, dashType, layer);
							this.dpSection.Points.Add(obj7);
							if (this.cboBarType.Text != "ﾁﾄﾞﾘ")
							{
								sp7 = new PointF(num5 / 2f - num3 - num2 / 2f, num9);
							}
							else
							{
								sp7 = new PointF(num5 / 2f - num3 - num2 / 2f, num9 - num4 / 2f);
							}
							if (-num / 2f < sp7.Y && sp7.Y < num / 2f)
							{
								obj7 = new PointObject(sp7, name, pointShape4, pointSize4, color, width, dashType, layer);
								this.dpSection.Points.Add(obj7);
							}
						}
					}
					string name4 = "外";
					Font font3 = new Font("ＭＳ ゴシック", 9f);
					color = Color.Black;
					PointF sp8 = new PointF(-num5 / 2f - 100f, 0f);
					StringObject obj8 = new StringObject(name4, sp8, 0f, font3, color, layer);
					this.dpSection.Strings.Add(obj8);
					name4 = "内";
					sp8 = new PointF(num5 / 2f + 50f, 0f);
					obj8 = new StringObject(name4, sp8, 0f, font3, color, layer);
					this.dpSection.Strings.Add(obj8);
				}
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message + "(" + base.Name + ".DrawSection)");
			}
		}

		/// <summary>
		/// Rebinds fg to a new DataView over m_Table sorted by Order, then sets the two header
		/// rows, column widths, combo lists and visibility for the current bar form and type.
		/// Redraw is turned off during setup and turned back on in finally, even on failure.
		/// </summary>
		private void ShowTable()
		{
			try
			{
				this.fg.Redraw = false;
				string rowFilter = string.Empty;
				string sort = "Order";
				// Sorting by the Order text keeps rows in AddEmptyData's sequence; as strings, "1"
				// to "4" sort the same as numbers.
				DataView dataSource = new DataView(this.m_Table, rowFilter, sort, DataViewRowState.CurrentRows);
				this.fg.DataSource = dataSource;
				this.fg.ShowCursor = false;
				this.fg.ShowErrors = true;
				this.fg.HighLight = HighLightEnum.WithFocus;
				this.fg.AllowAddNew = false;
				this.fg.AllowEditing = true;
				this.fg.AllowDelete = false;
				this.fg.AllowSorting = AllowSortingEnum.None;
				this.fg.AllowMerging = AllowMergingEnum.RestrictCols;
				// Two fixed header rows: row 0 holds group titles and row 1 column titles. Merging
				// joins equal adjacent captions, such as the two 端部 cells in row 0 and 部位 in
				// columns 1 and 2 across both rows.
				this.fg.Rows.Fixed = 2;
				this.fg.Cols.Frozen = 2;
				this.fg.Rows[0].AllowMerging = true;
				this.fg.Cols[1].AllowMerging = true;
				this.fg.Cols[2].AllowMerging = true;
				// Direction and Side are set by AddEmptyData and stay read-only so the row keys
				// used by the save and lookup code are not edited.
				this.fg.Cols[1].AllowEditing = false;
				this.fg.Cols[2].AllowEditing = false;
				this.fg[0, 1] = "部位";
				this.fg[0, 2] = "内外";
				if (this.cboBarForm.Text.IndexOf("ﾓﾁｱﾐ") != -1)
				{
					this.fg[0, 3] = "全断面";
					this.fg[0, 4] = "全断面";
				}
				else
				{
					this.fg[0, 3] = "端部";
					this.fg[0, 4] = "端部";
				}
				this.fg[0, 5] = "中央";
				this.fg[0, 6] = "中央";
				this.fg[0, 7] = "表示順";
				this.fg[1, 1] = "部位";
				this.fg[1, 2] = "内外";
				this.fg[1, 3] = "鉄筋径";
				this.fg[1, 4] = "ﾋﾟｯﾁ";
				this.fg[1, 5] = "鉄筋径";
				this.fg[1, 6] = "ﾋﾟｯﾁ";
				this.fg[1, 7] = "表示順";
				for (int i = 1; i < this.fg.Cols.Count; i++)
				{
					this.fg.Cols[i].TextAlignFixed = TextAlignEnum.CenterCenter;
					this.fg.Cols[i].TextAlign = TextAlignEnum.CenterCenter;
				}
				// Bar size choices; Check tests Bar1 against column 3's list and Bar2 against
				// column 5's, so both lists must hold every allowed size.
				this.fg.Cols[3].ComboList = "D10|D13|D16|D19|D22|D10D13|D13D16|D16D19|D19D22";
				this.fg.Cols[5].ComboList = "D10|D13|D16|D19|D22|D10D13|D13D16|D16D19|D19D22";
				this.fg.Cols[0].Width = 0;
				this.fg.Cols[1].Width = 55;
				this.fg.Cols[2].Width = 50;
				this.fg.Cols[3].Width = 50;
				this.fg.Cols[4].Width = 50;
				this.fg.Cols[5].Width = 50;
				this.fg.Cols[6].Width = 50;
				// Order is only the sort key and is hidden.
				this.fg.Cols[7].Visible = false;
				this.fg.Rows.MinSize = 19;
				// Bar forms containing ﾓﾁｱﾐ use only Bar1/Pitch1, so the Bar2/Pitch2 columns are
				// hidden.
				if (this.cboBarForm.Text.IndexOf("ﾓﾁｱﾐ") != -1)
				{
					this.fg.Cols[5].Visible = false;
					this.fg.Cols[6].Visible = false;
				}
				// Side is hidden when it has no meaning for the rows: ﾓﾁｱﾐ rows have no Side, and
				// ｼﾝｸﾞﾙ rows are still four but shown without it.
				if (this.cboBarForm.Text == "ﾓﾁｱﾐ" || this.cboBarType.Text == "ｼﾝｸﾞﾙ")
				{
					this.fg.Cols[2].Visible = false;
				}
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message + "(" + base.Name + ".ShowTable)");
			}
			finally
			{
				this.fg.Redraw = true;
			}
		}

		/// <summary>
		/// Validates every field and grid cell instead of stopping at the first error, so all
		/// problems are marked at once with ErrorProvider icons or DataRow column errors. Returns
		/// false if any check fails.
		/// </summary>
		private bool Check()
		{
			bool result = true;
			// Earlier icons and row errors are cleared first so that fixed fields no longer show
			// stale marks.
			Rcd.ClearErrIcon(this.err, this);
			Rcd.ClearGridErr(this.m_Table);
			if (this.txtCode.Text == string.Empty)
			{
				result = false;
				this.err.SetError(this.txtCode, "入力して下さい。");
			}
			// IsNumeric is tested before Convert.ToSingle so non-numeric text is reported instead
			// of throwing. t must be above 0, while Ko and Ki may be 0.
			if (Information.IsNumeric(this.txtThickness.Text))
			{
				float num = Convert.ToSingle(this.txtThickness.Text);
				if (num <= 0f)
				{
					result = false;
					this.err.SetError(this.txtThickness, "0より大きい数値を入力して下さい。");
				}
			}
			else
			{
				result = false;
				this.err.SetError(this.txtThickness, "0より大きい数値を入力して下さい。");
			}
			if (Information.IsNumeric(this.txtKo.Text))
			{
				float num2 = Convert.ToSingle(this.txtKo.Text);
				if (num2 < 0f)
				{
					result = false;
					this.err.SetError(this.txtKo, "0以上の数値を入力して下さい。");
				}
			}
			else
			{
				result = false;
				this.err.SetError(this.txtKo, "0以上の数値を入力して下さい。");
			}
			if (Information.IsNumeric(this.txtKi.Text))
			{
				float num3 = Convert.ToSingle(this.txtKi.Text);
				if (num3 < 0f)
				{
					result = false;
					this.err.SetError(this.txtKi, "0以上の数値を入力して下さい。");
				}
			}
			else
			{
				result = false;
				this.err.SetError(this.txtKi, "0以上の数値を入力して下さい。");
			}
			if (this.cboBarForm.SelectedIndex == -1)
			{
				result = false;
				this.err.SetError(this.cboBarForm, "選択して下さい。");
			}
			if (this.cboBarType.SelectedIndex == -1)
			{
				result = false;
				this.err.SetError(this.cboBarType, "選択して下さい。");
			}
			if (this.cboBarLayout.SelectedIndex == -1)
			{
				result = false;
				this.err.SetError(this.cboBarLayout, "選択して下さい。");
			}
			if (this.cboStrength.SelectedIndex == -1)
			{
				result = false;
				this.err.SetError(this.cboStrength, "選択して下さい。");
			}
			// Empty Fc is allowed. Otherwise the text needs more than two characters, "FC" as the
			// first two and a numeric rest: FC24 passes, FC and Fc24 fail.
			if (this.cboFc.Text != string.Empty)
			{
				if (this.cboFc.Text.Length > 2)
				{
					if (this.cboFc.Text.Substring(0, 2) != "FC" || !Information.IsNumeric(this.cboFc.Text.Substring(2)))
					{
						result = false;
						this.err.SetError(this.cboFc, "「FCxx」という形式で入力して下さい。");
					}
				}
				else
				{
					result = false;
					this.err.SetError(this.cboFc, "「FCxx」という形式で入力して下さい。");
				}
			}
			// Every row needs a listed Bar1 and a positive Pitch1; an empty cell reads as an empty
			// string and fails both checks.
			for (int i = 0; i < this.m_Table.Rows.Count; i++)
			{
				DataRow dataRow = this.m_Table.Rows[i];
				string text = dataRow["Direction"].ToString();
				string text2 = dataRow["Side"].ToString();
				string strExpected = dataRow["Bar1"].ToString();
				string text3 = dataRow["Pitch1"].ToString();
				if (!this.fg.ComboListContains(this.fg.Cols[3], strExpected))
				{
					result = false;
					dataRow.SetColumnError("Bar1", "ﾘｽﾄから選択して下さい。");
				}
				if (Information.IsNumeric(text3))
				{
					float num4 = Convert.ToSingle(text3);
					if (num4 <= 0f)
					{
						result = false;
						dataRow.SetColumnError("Pitch1", "0より大きい数値を入力して下さい。");
					}
				}
				else
				{
					result = false;
					dataRow.SetColumnError("Pitch1", "0より大きい数値を入力して下さい。");
				}
				// Bar2 and Pitch2 are checked only for 分割, the only form whose save path reads
				// them.
				if (this.cboBarForm.Text == "分割")
				{
					string strExpected2 = dataRow["Bar2"].ToString();
					string text4 = dataRow["Pitch2"].ToString();
					if (!this.fg.ComboListContains(this.fg.Cols[5], strExpected2))
					{
						result = false;
						dataRow.SetColumnError("Bar2", "ﾘｽﾄから選択して下さい。");
					}
					if (Information.IsNumeric(text4))
					{
						float num5 = Convert.ToSingle(text4);
						if (num5 <= 0f)
						{
							result = false;
							dataRow.SetColumnError("Pitch2", "0より大きい数値を入力して下さい。");
						}
					}
					else
					{
						result = false;
						dataRow.SetColumnError("Pitch2", "0より大きい数値を入力して下さい。");
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Disposes the designer container, which holds err.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. cboFc is left editable while the other combos are DropDownList, and
		/// only the Load handler is attached here; all other handlers are added by AddHandler.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmSecWall));
			this.txtCode = new TextBox();
			this.lblCode = new Label();
			this.txtKo = new TextBox();
			this.lblCover = new Label();
			this.txtThickness = new TextBox();
			this.lblThickness = new Label();
			this.cboBarType = new ComboBox();
			this.cboBarForm = new ComboBox();
			this.lblBarArrangement = new Label();
			this.cboBarLayout = new ComboBox();
			this.lblBarLayout = new Label();
			this.fg = new C1FlexGridEx();
			this.dpElevation = new DrawingPanel();
			this.dpSection = new DrawingPanel();
			this.sts = new StatusStrip();
			this.sl = new ToolStripStatusLabel();
			this.err = new ErrorProvider(this.components);
			this.btnUpdate = new Button();
			this.txtKi = new TextBox();
			this.cboFc = new ComboBox();
			this.lblFc = new Label();
			this.cboStrength = new ComboBox();
			this.lblStrength = new Label();
			((ISupportInitialize)this.fg).BeginInit();
			((ISupportInitialize)this.dpElevation).BeginInit();
			((ISupportInitialize)this.dpSection).BeginInit();
			this.sts.SuspendLayout();
			((ISupportInitialize)this.err).BeginInit();
			this.SuspendLayout();
			// txtCode
			this.txtCode.ImeMode = ImeMode.Off;
			this.txtCode.Location = new Point(40, 10);
			this.txtCode.Name = "txtCode";
			this.txtCode.Size = new Size(50, 19);
			this.txtCode.TabIndex = 76;
			// lblCode
			this.lblCode.Location = new Point(5, 10);
			this.lblCode.Name = "lblCode";
			this.lblCode.Size = new Size(35, 20);
			this.lblCode.TabIndex = 75;
			this.lblCode.Text = "符号:";
			this.lblCode.TextAlign = ContentAlignment.MiddleRight;
			// txtKo
			this.txtKo.ImeMode = ImeMode.Off;
			this.txtKo.Location = new Point(250, 10);
			this.txtKo.Name = "txtKo";
			this.txtKo.Size = new Size(40, 19);
			this.txtKo.TabIndex = 80;
			this.txtKo.TextAlign = HorizontalAlignment.Center;
			// lblCover
			this.lblCover.Location = new Point(170, 10);
			this.lblCover.Name = "lblCover";
			this.lblCover.Size = new Size(80, 20);
			this.lblCover.TabIndex = 79;
			this.lblCover.Text = "ｶﾌﾞﾘ(外,内):";
			this.lblCover.TextAlign = ContentAlignment.MiddleRight;
			// txtThickness
			this.txtThickness.ImeMode = ImeMode.Off;
			this.txtThickness.Location = new Point(130, 10);
			this.txtThickness.Name = "txtThickness";
			this.txtThickness.Size = new Size(40, 19);
			this.txtThickness.TabIndex = 82;
			this.txtThickness.TextAlign = HorizontalAlignment.Center;
			// lblThickness
			this.lblThickness.Location = new Point(90, 10);
			this.lblThickness.Name = "lblThickness";
			this.lblThickness.Size = new Size(40, 20);
			this.lblThickness.TabIndex = 81;
			this.lblThickness.Text = "壁厚:";
			this.lblThickness.TextAlign = ContentAlignment.MiddleRight;
			// cboBarType
			this.cboBarType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboBarType.FormattingEnabled = true;
			this.cboBarType.Items.AddRange(new object[] { "ｼﾝｸﾞﾙ", "ﾀﾞﾌﾞﾙ", "ﾁﾄﾞﾘ" });
			this.cboBarType.Location = new Point(130, 35);
			this.cboBarType.Name = "cboBarType";
			this.cboBarType.Size = new Size(60, 20);
			this.cboBarType.TabIndex = 86;
			// cboBarForm
			this.cboBarForm.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboBarForm.FormattingEnabled = true;
			this.cboBarForm.Items.AddRange(new object[] { "ﾓﾁｱﾐ", "ﾓﾁｱﾐ内外", "分割" });
			this.cboBarForm.Location = new Point(40, 35);
			this.cboBarForm.Name = "cboBarForm";
			this.cboBarForm.Size = new Size(85, 20);
			this.cboBarForm.TabIndex = 88;
			// lblBarArrangement
			this.lblBarArrangement.Location = new Point(0, 35);
			this.lblBarArrangement.Name = "lblBarArrangement";
			this.lblBarArrangement.Size = new Size(40, 20);
			this.lblBarArrangement.TabIndex = 87;
			this.lblBarArrangement.Text = "配筋:";
			this.lblBarArrangement.TextAlign = ContentAlignment.MiddleRight;
			// cboBarLayout
			this.cboBarLayout.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboBarLayout.FormattingEnabled = true;
			this.cboBarLayout.Items.AddRange(new object[] { "ﾀﾃ筋が外", "ﾖｺ筋が外" });
			this.cboBarLayout.Location = new Point(235, 35);
			this.cboBarLayout.Name = "cboBarLayout";
			this.cboBarLayout.Size = new Size(100, 20);
			this.cboBarLayout.TabIndex = 90;
			// lblBarLayout
			this.lblBarLayout.Location = new Point(195, 35);
			this.lblBarLayout.Name = "lblBarLayout";
			this.lblBarLayout.Size = new Size(40, 20);
			this.lblBarLayout.TabIndex = 89;
			this.lblBarLayout.Text = "縦横:";
			this.lblBarLayout.TextAlign = ContentAlignment.MiddleRight;
			// fg
			this.fg.ColumnInfo = "10,1,0,0,0,-1,Columns:";
			this.fg.Location = new Point(5, 85);
			this.fg.Name = "fg";
			this.fg.Size = new Size(330, 80);
			this.fg.StyleInfo = resources.GetString("fg.StyleInfo");
			this.fg.TabIndex = 91;
			// dpElevation
			this.dpElevation.AddGridLine = true;
			this.dpElevation.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.dpElevation.AreaZoom = false;
			this.dpElevation.BorderStyle = BorderStyle.FixedSingle;
			this.dpElevation.BottomMargin = 15;
			this.dpElevation.CheckApplicationName = false;
			this.dpElevation.DrawingMode = DrawingModeEnum.Default;
			this.dpElevation.GridLineColor = Color.White;
			this.dpElevation.GridLineStyle = DashStyle.Solid;
			this.dpElevation.GridLineVisible = false;
			this.dpElevation.GridLineWidth = 1f;
			this.dpElevation.GridShadowColor = Color.DarkGray;
			this.dpElevation.HighSpeedSnap = true;
			this.dpElevation.ImageData = null;
			this.dpElevation.ImageDensity = 1f;
			this.dpElevation.ImageOrigin = (PointF)resources.GetObject("dpElevation.ImageOrigin");
			this.dpElevation.ImageSize = new Size(0, 0);
			this.dpElevation.LastDrawArcLayers = null;
			this.dpElevation.LastDrawCircleLayers = null;
			this.dpElevation.LastDrawDimensionLayers = null;
			this.dpElevation.LastDrawLineLayers = null;
			this.dpElevation.LastDrawPointLayers = null;
			this.dpElevation.LastDrawPolygonLayers = null;
			this.dpElevation.LastDrawPolylineLayers = null;
			this.dpElevation.LastDrawRectangleLayers = null;
			this.dpElevation.LastDrawStringLayers = null;
			this.dpElevation.LeftMargin = 15;
			this.dpElevation.Location = new Point(5, 170);
			this.dpElevation.MaxUndo = 100;
			this.dpElevation.MaxVertex = 100;
			this.dpElevation.MinusXGrid = 0;
			this.dpElevation.MinusYGrid = 0;
			this.dpElevation.Mode = ModeEnum.Neutral;
			this.dpElevation.Name = "dpElevation";
			this.dpElevation.OffsetX = 0f;
			this.dpElevation.OffsetY = 0f;
			this.dpElevation.RedoFileName = "";
			this.dpElevation.RightAngleOnly = false;
			this.dpElevation.RightMargin = 15;
			this.dpElevation.SelectMode = SelectModeEnum.Single;
			this.dpElevation.Size = new Size(200, 200);
			this.dpElevation.SnapCrossPoint = false;
			this.dpElevation.SnapDimensionEnd = false;
			this.dpElevation.SnapGuideRectangleVertex = false;
			this.dpElevation.SnapLineEnd = false;
			this.dpElevation.SnapMode = SnapModeEnum.Default;
			this.dpElevation.SnapPointObject = false;
			this.dpElevation.SnapPolygonSideCrossPoint = false;
			this.dpElevation.SnapPolygonVertex = false;
			this.dpElevation.SnapRectangleVertex = false;
			this.dpElevation.StretchPointSize = new SizeF(50f, 50f);
			this.dpElevation.TabIndex = 92;
			this.dpElevation.TabStop = false;
			this.dpElevation.TopMargin = 15;
			this.dpElevation.TrimR = 500f;
			this.dpElevation.UndoFileName = "";
			this.dpElevation.XGrid = 20;
			this.dpElevation.XMax = 2000f;
			this.dpElevation.XPitch = 100f;
			this.dpElevation.YGrid = 20;
			this.dpElevation.YMax = 2000f;
			this.dpElevation.YPitch = 100f;
			// dpSection
			this.dpSection.AddGridLine = true;
			this.dpSection.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.dpSection.AreaZoom = false;
			this.dpSection.BottomMargin = 15;
			this.dpSection.CheckApplicationName = false;
			this.dpSection.DrawingMode = DrawingModeEnum.Default;
			this.dpSection.GridLineColor = Color.White;
			this.dpSection.GridLineStyle = DashStyle.Solid;
			this.dpSection.GridLineVisible = false;
			this.dpSection.GridLineWidth = 1f;
			this.dpSection.GridShadowColor = Color.DarkGray;
			this.dpSection.HighSpeedSnap = true;
			this.dpSection.ImageData = null;
			this.dpSection.ImageDensity = 1f;
			this.dpSection.ImageOrigin = (PointF)resources.GetObject("dpSection.ImageOrigin");
			this.dpSection.ImageSize = new Size(0, 0);
			this.dpSection.LastDrawArcLayers = null;
			this.dpSection.LastDrawCircleLayers = null;
			this.dpSection.LastDrawDimensionLayers = null;
			this.dpSection.LastDrawLineLayers = null;
			this.dpSection.LastDrawPointLayers = null;
			this.dpSection.LastDrawPolygonLayers = null;
			this.dpSection.LastDrawPolylineLayers = null;
			this.dpSection.LastDrawRectangleLayers = null;
			this.dpSection.LastDrawStringLayers = null;
			this.dpSection.LeftMargin = 15;
			this.dpSection.Location = new Point(210, 170);
			this.dpSection.MaxUndo = 100;
			this.dpSection.MaxVertex = 100;
			this.dpSection.MinusXGrid = 0;
			this.dpSection.MinusYGrid = 0;
			this.dpSection.Mode = ModeEnum.Neutral;
			this.dpSection.Name = "dpSection";
			this.dpSection.OffsetX = 0f;
			this.dpSection.OffsetY = 0f;
			this.dpSection.RedoFileName = "";
			this.dpSection.RightAngleOnly = false;
			this.dpSection.RightMargin = 15;
			this.dpSection.SelectMode = SelectModeEnum.Single;
			this.dpSection.Size = new Size(125, 200);
			this.dpSection.SnapCrossPoint = false;
			this.dpSection.SnapDimensionEnd = false;
			this.dpSection.SnapGuideRectangleVertex = false;
			this.dpSection.SnapLineEnd = false;
			this.dpSection.SnapMode = SnapModeEnum.Default;
			this.dpSection.SnapPointObject = false;
			this.dpSection.SnapPolygonSideCrossPoint = false;
			this.dpSection.SnapPolygonVertex = false;
			this.dpSection.SnapRectangleVertex = false;
			this.dpSection.StretchPointSize = new SizeF(50f, 50f);
			this.dpSection.TabIndex = 93;
			this.dpSection.TabStop = false;
			this.dpSection.TopMargin = 15;
			this.dpSection.TrimR = 500f;
			this.dpSection.UndoFileName = "";
			this.dpSection.XGrid = 10;
			this.dpSection.XMax = 300f;
			this.dpSection.XPitch = 30f;
			this.dpSection.YGrid = 20;
			this.dpSection.YMax = 600f;
			this.dpSection.YPitch = 30f;
			// sts
			this.sts.Items.AddRange(new ToolStripItem[] { this.sl });
			this.sts.Location = new Point(0, 404);
			this.sts.Name = "sts";
			this.sts.Size = new Size(344, 22);
			this.sts.SizingGrip = false;
			this.sts.TabIndex = 94;
			this.sts.Text = "statusStrip1";
			// sl
			this.sl.Name = "sl";
			this.sl.Size = new Size(0, 17);
			// err
			this.err.ContainerControl = this;
			// btnUpdate
			this.btnUpdate.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnUpdate.ForeColor = SystemColors.ControlText;
			this.btnUpdate.Location = new Point(265, 375);
			this.btnUpdate.Name = "btnUpdate";
			this.btnUpdate.Size = new Size(70, 25);
			this.btnUpdate.TabIndex = 95;
			this.btnUpdate.Text = "更新";
			// txtKi
			this.txtKi.ImeMode = ImeMode.Off;
			this.txtKi.Location = new Point(295, 10);
			this.txtKi.Name = "txtKi";
			this.txtKi.Size = new Size(40, 19);
			this.txtKi.TabIndex = 97;
			this.txtKi.TextAlign = HorizontalAlignment.Center;
			// cboFc
			this.cboFc.FormattingEnabled = true;
			this.cboFc.Location = new Point(130, 60);
			this.cboFc.Name = "cboFc";
			this.cboFc.Size = new Size(60, 20);
			this.cboFc.TabIndex = 99;
			// lblFc
			this.lblFc.Location = new Point(100, 60);
			this.lblFc.Name = "lblFc";
			this.lblFc.Size = new Size(30, 20);
			this.lblFc.TabIndex = 98;
			this.lblFc.Text = "FC:";
			this.lblFc.TextAlign = ContentAlignment.MiddleRight;
			// cboStrength
			this.cboStrength.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboStrength.FormattingEnabled = true;
			this.cboStrength.Items.AddRange(new object[] { "SD295", "SD295A", "SD295B", "SD345", "SD390", "SD490" });
			this.cboStrength.Location = new Point(40, 60);
			this.cboStrength.Name = "cboStrength";
			this.cboStrength.Size = new Size(60, 20);
			this.cboStrength.TabIndex = 101;
			// lblStrength
			this.lblStrength.Location = new Point(5, 60);
			this.lblStrength.Name = "lblStrength";
			this.lblStrength.Size = new Size(35, 20);
			this.lblStrength.TabIndex = 100;
			this.lblStrength.Text = "鋼種:";
			this.lblStrength.TextAlign = ContentAlignment.MiddleRight;
			// frmSecWall
			this.AutoScaleDimensions = new SizeF(6f, 12f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(344, 426);
			this.Controls.Add(this.cboStrength);
			this.Controls.Add(this.lblStrength);
			this.Controls.Add(this.cboFc);
			this.Controls.Add(this.lblFc);
			this.Controls.Add(this.txtKi);
			this.Controls.Add(this.btnUpdate);
			this.Controls.Add(this.sts);
			this.Controls.Add(this.dpSection);
			this.Controls.Add(this.dpElevation);
			this.Controls.Add(this.fg);
			this.Controls.Add(this.cboBarLayout);
			this.Controls.Add(this.lblBarLayout);
			this.Controls.Add(this.cboBarForm);
			this.Controls.Add(this.lblBarArrangement);
			this.Controls.Add(this.cboBarType);
			this.Controls.Add(this.txtThickness);
			this.Controls.Add(this.lblThickness);
			this.Controls.Add(this.txtKo);
			this.Controls.Add(this.lblCover);
			this.Controls.Add(this.txtCode);
			this.Controls.Add(this.lblCode);
			this.Font = new Font("ＭＳ ゴシック", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.MaximizeBox = false;
			this.Name = "frmSecWall";
			this.StartPosition = FormStartPosition.Manual;
			this.Load += new EventHandler(this.frmSecWall_Load);
			((ISupportInitialize)this.fg).EndInit();
			((ISupportInitialize)this.dpElevation).EndInit();
			((ISupportInitialize)this.dpSection).EndInit();
			this.sts.ResumeLayout(false);
			this.sts.PerformLayout();
			((ISupportInitialize)this.err).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
