/*
 * Fills the bar-count grids for the start and centre positions and draws one position's
 * cross-section on its drawing panel from the form's current inputs. ShowStart and ShowCenter both
 * pass their grid and table to ShowPosTable, which binds the table and sets headers, widths and
 * choice lists. DrawSection picks the panel and sizes for the requested position, then draws the
 * outline and dimensions, the stirrup, the main bars, the web bars and the core bars in that
 * order. It returns early once a needed value is missing, so only the parts drawn so far show.
 * Both methods rethrow errors with the form name and method appended.
 */
namespace RCD
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Data;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using Microsoft.VisualBasic;
	using SYRALIO;

	public partial class frmSecBeam : System.Windows.Forms.Form
	{
		private void ShowStart()
		{
			ShowPosTable(this.fgStart, this.m_StartTable, "ShowStart");
		}

		private void ShowCenter()
		{
			ShowPosTable(this.fgCenter, this.m_CenterTable, "ShowCenter");
		}

		/// <summary>
		/// 始端・中央の主筋表を表示します（ShowEndと同じ設定）。
		/// </summary>
		private void ShowPosTable(C1FlexGridEx fg, DataTable table, string method)
		{
			try
			{
				fg.Redraw = false;
				// The empty filter keeps every current row, and the grid shows the rows sorted by
				// TopBottom descending rather than in table insertion order.
				fg.DataSource = new DataView(table, "", "TopBottom DESC", DataViewRowState.CurrentRows);
				fg.ShowCursor = false;
				fg.ShowErrors = true;
				fg.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
				fg.AllowAddNew = false;
				fg.AllowEditing = true;
				fg.AllowDelete = false;
				fg.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
				// The header texts are written after binding, so they replace the column names.
				// Column 0 is hidden further down, which leaves columns 1 to 4 matching the hints
				// in fg_MouseMove.
				fg[0, 0] = " ";
				fg[0, 1] = "部位";
				fg[0, 2] = "1段";
				fg[0, 3] = "2段";
				fg[0, 4] = "3段";
				for (int i = 1; i < fg.Cols.Count; ++i)
				{
					fg.Cols[i].TextAlignFixed = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
					fg.Cols[i].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
				}
				// Each layer count is limited to a choice of 0 to 10, which keeps the later
				// Convert.ToInt32 calls in the update handler on whole numbers.
				fg.Cols[2].ComboList = "0|1|2|3|4|5|6|7|8|9|10";
				fg.Cols[3].ComboList = "0|1|2|3|4|5|6|7|8|9|10";
				fg.Cols[4].ComboList = "0|1|2|3|4|5|6|7|8|9|10";
				fg.Cols[0].Width = 0;
				fg.Cols[1].Width = 53;
				fg.Cols[2].Width = 50;
				fg.Cols[3].Width = 50;
				fg.Cols[4].Width = 50;
				fg.Rows.MinSize = 18;
			}
			catch (Exception ex)
			{
				// The method text passed in names the caller, so a failure shows as ShowStart or
				// ShowCenter rather than ShowPosTable.
				throw new ApplicationException(ex.Message + "(" + this.Name + "." + method + ")");
			}
			finally
			{
				// Redraw is turned back on even after an exception, so the grid is not left
				// frozen.
				fg.Redraw = true;
			}
		}

		/// <summary>
		/// 位置（始端・中央・終端）の断面を、その位置の描画ﾊﾟﾈﾙに描きます
		/// （断面ﾘｽﾄの DrawBeamSection と同じ作図を、このﾌｫｰﾑの入力から行います）。
		/// </summary>
		private void DrawSection(string pos)
		{
			try
			{
				// The start panel and start inputs are the defaults, so any pos other than 中央 or
				// 終端 draws the start position.
				DrawingPanel dp = dpStart;
				string sb = txtSB.Text, sd = txtSD.Text;
				decimal nofWeb = nudSNofWeb.Value, nofStirrup = nudSNofStirrup.Value;
				if (pos == "中央") { dp = dpCenter; sb = txtCB.Text; sd = txtCD.Text; nofWeb = nudCNofWeb.Value; nofStirrup = nudCNofStirrup.Value; }
				else if (pos == "終端") { dp = dpEnd; sb = txtEB.Text; sd = txtED.Text; nofWeb = nudENofWeb.Value; nofStirrup = nudENofStirrup.Value; }

				dp.ClearAll(false);
				// A blank or non-numeric size leaves the panel cleared and refreshed with nothing
				// drawn.
				if (!Information.IsNumeric(sb) || !Information.IsNumeric(sd)) { dp.Refresh(); return; }
				// Whatever the local names say, the first box sets the extent along X and the
				// second the extent along Y.
				float height = Convert.ToSingle(sb);
				float width = Convert.ToSingle(sd);

				//描画パネルのピッチ及び座標数
				int n = (int)(Math.Max(height, width) / 100f) + 8;
				// The grid uses 100-unit cells with 8 spare cells. For a 400 by 700 section, n = 7
				// + 8 = 15, so the span is 1500 and the offsets of -750 put the section's centre
				// at the origin.
				dp.XPitch = 100f;
				dp.YPitch = 100f;
				dp.XGrid = n;
				dp.YGrid = n;
				dp.OffsetX = -0.5f * dp.XPitch * dp.XGrid;
				dp.OffsetY = -0.5f * dp.YPitch * dp.YGrid;

				//外形と寸法
				string label = string.Empty;
				DashStyle dashStyle = DashStyle.Solid;
				PointF[] points = new PointF[4];
				points[0] = new PointF(-height / 2f, -width / 2f);
				points[1] = new PointF(height / 2f, -width / 2f);
				points[2] = new PointF(height / 2f, width / 2f);
				points[3] = new PointF(-height / 2f, width / 2f);
				dp.Polygons.Add(new PolygonObject(points, label, Color.DarkGray, 2f, dashStyle, "Outline"));
				dp.Dimensions.Font = new Font("ＭＳ ゴシック", 9);
				dp.Dimensions.StartSize = new SizeF(20, 20);
				dp.Dimensions.EndSize = new SizeF(20, 20);
				// The dimension offsets scale with n, so they keep the same proportion to the grid
				// for any section size.
				dp.Dimensions.Add(new DimensionObject(points[0], points[1], height.ToString(), DimLayoutEnum.Above, DimTextLocationEnum.Above, 2 * n, 10 * n, "Outline"));
				dp.Dimensions.Add(new DimensionObject(points[1], points[2], width.ToString(), DimLayoutEnum.Right, DimTextLocationEnum.Above, 2 * n, 10 * n, "Outline"));

				// Missing covers or bar names stop here, so only the outline and its dimensions
				// are shown.
				if (!Information.IsNumeric(txtKl.Text) || !Information.IsNumeric(txtKr.Text)
					|| !Information.IsNumeric(txtKb.Text) || !Information.IsNumeric(txtKt.Text)
					|| cboStirrupBar.Text == string.Empty || cboMainBar.Text == string.Empty) { dp.Refresh(); return; }
				float cL = Convert.ToSingle(txtKl.Text);
				float cR = Convert.ToSingle(txtKr.Text);
				float cB = Convert.ToSingle(txtKb.Text);
				float cT = Convert.ToSingle(txtKt.Text);

				//あばら筋
				string sBarName = cboStirrupBar.Text;
				float sBarDia = Rcd.GetBarDiameter(sBarName, true, false);
				float sBarR = Rcd.GetBarBendR(sBarName, cboStirrupStrength.Text);
				float penWidth = dp.ConvertToUcs(sBarDia);
				// The pen is at least 2 wide, so thin bars stay visible at low zoom.
				if (penWidth < 2f) penWidth = 2f;
				// Each straight stirrup leg runs d units past the point where its corner arc
				// starts, so no gap shows at the joints.
				float d = 2f;
				float o = sBarDia / 2;
				string layer = "StirrupBar";
				Color color = Color.Blue;
				dp.Lines.Add(new LineObject(new PointF(points[0].X + cL + o, points[0].Y + cB + o + sBarR - d), new PointF(points[3].X + cL + o, points[3].Y - cT - o - sBarR + d), label, color, penWidth, dashStyle, layer));
				dp.Lines.Add(new LineObject(new PointF(points[0].X + cL + o + sBarR - d, points[0].Y + cB + o), new PointF(points[1].X - cR - o - sBarR + d, points[1].Y + cB + o), label, color, penWidth, dashStyle, layer));
				dp.Lines.Add(new LineObject(new PointF(points[1].X - cR - o, points[1].Y + cB + o + sBarR - d), new PointF(points[2].X - cR - o, points[2].Y - cT - o - sBarR + d), label, color, penWidth, dashStyle, layer));
				dp.Lines.Add(new LineObject(new PointF(points[3].X + cL + o + sBarR - d, points[3].Y - cT - o), new PointF(points[2].X - cR - o - sBarR + d, points[2].Y - cT - o), label, color, penWidth, dashStyle, layer));

				PointF[] corner = new PointF[4];
				// These are the bend centres, inset by cover, half the stirrup diameter and the
				// bend radius. They also bound the main bar placement and the core bar search
				// below.
				corner[0] = new PointF(points[0].X + cL + o + sBarR, points[0].Y + cB + o + sBarR);
				corner[1] = new PointF(points[1].X - cR - o - sBarR, points[1].Y + cB + o + sBarR);
				corner[2] = new PointF(points[2].X - cR - o - sBarR, points[2].Y - cT - o - sBarR);
				corner[3] = new PointF(points[3].X + cL + o + sBarR, points[3].Y - cT - o - sBarR);
				dp.Arcs.Add(new ArcObject(corner[0], sBarR, 180, 270, label, color, penWidth, dashStyle, layer));
				dp.Arcs.Add(new ArcObject(corner[1], sBarR, 270, 0, label, color, penWidth, dashStyle, layer));
				dp.Arcs.Add(new ArcObject(corner[2], sBarR, 0, 90, label, color, penWidth, dashStyle, layer));
				dp.Arcs.Add(new ArcObject(corner[3], sBarR, 90, 180, label, color, penWidth, dashStyle, layer));

				//主筋
				string mName = cboMainBar.Text;
				float mDia = Rcd.GetBarDiameter(mName, true, false);
				// A blank interval is passed as 0.
				float interval = Information.IsNumeric(txtInterval.Text) ? Convert.ToSingle(txtInterval.Text) : 0f;
				int nofMainTop1 = GetNofMainBar(pos, "上端", 1);
				int nofMainBottom1 = GetNofMainBar(pos, "下端", 1);
				List<PointF> points2 = Rcd.GetBeamMainBarPoint(mName, corner,
					nofMainTop1, nofMainBottom1, interval,
					GetNofMainBar(pos, "上端", 2), GetNofMainBar(pos, "下端", 2),
					GetNofMainBar(pos, "上端", 3), GetNofMainBar(pos, "下端", 3));
				for (int i = 0; i < points2.Count; i++)
					dp.Points.Add(new PointObject(points2[i], label, PointShapeEnum.Circle, new SizeF(mDia, mDia), Color.Red, 1f, dashStyle, "MainBar"));

				//腹筋
				if (nofWeb > 1 && cboWebBar.Text != string.Empty)
				{
					List<PointF> points3 = Rcd.GetBeamWebBarPoint(mName, cboWebBar.Text, corner, (int)nofWeb, true);
					for (int i = 0; i < points3.Count; i++)
						dp.Points.Add(new PointObject(points3[i], label, PointShapeEnum.Circle, new SizeF(25f, 25f), Color.Magenta, 1f, dashStyle, "WebBar"));
				}

				//中子筋（あばら筋の組数－2）
				int nofCore = (int)nofStirrup - 2;
				// The core count is the number of stirrup sets minus 2. Core bars are drawn only
				// for 1 to 3 of them, and only when both first layers hold more than 2 bars.
				if (nofCore > 0 && nofCore <= 3 && nofMainBottom1 > 2 && nofMainTop1 > 2)
				{
					// Keeps the main bars on the same Y as corner[0] that lie strictly between the
					// two lower bend centres in X, which excludes the corner bars.
					List<PointF> pList = points2.FindAll(mp => mp.Y == corner[0].Y && corner[0].X < mp.X && mp.X < corner[1].X);
					PointFSortComparer pComp = new PointFSortComparer();
					pComp.CompareY = false;
					pList.Sort(pComp);
					if (pList.Count >= nofCore)
					{
						List<PointF> bottoms = new List<PointF>();
						// With 5 bars at indexes 0 to 4, one core bar picks index 2, two pick 0
						// and 4, and three pick 0, 2 and 4.
						if (nofCore != 2) bottoms.Add(pList[nofCore == 1 ? pList.Count / 2 : 0]);
						if (nofCore == 3) bottoms.Add(pList[pList.Count / 2]);
						if (nofCore >= 2) { if (nofCore == 2) bottoms.Add(pList[0]); bottoms.Add(pList[pList.Count - 1]); }
						float pullLength = 4 * Rcd.GetBarDiameter(sBarName, false, false);
						for (int i = 0; i < bottoms.Count; i++)
						{
							// Each core bar runs from its chosen bar straight across to the
							// corner[3] Y line, and every second one passes true for the last
							// argument.
							ArrayList al = Rcd.GetCoreObject(cboCoreShape.Text, sBarName, cboStirrupStrength.Text,
								bottoms[i], new PointF(bottoms[i].X, corner[3].Y), pullLength, 90, (i % 2 == 1));
							foreach (object obj in al)
							{
								LineObject lo = obj as LineObject;
								// The returned pieces are recoloured and moved to the CoreBar
								// layer, with the stirrup pen width, before they are added.
								if (lo != null) { lo.Layer = "CoreBar"; lo.Color = Color.Green; lo.Width = penWidth; dp.Lines.Add(lo); }
								ArcObject ao = obj as ArcObject;
								if (ao != null) { ao.Layer = "CoreBar"; ao.Color = Color.Green; ao.Width = penWidth; dp.Arcs.Add(ao); }
							}
						}
					}
				}
				SetLayerStatus(pos);
				dp.Refresh();
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message + "(" + this.Name + ".DrawSection)");
			}
		}
	}
}
