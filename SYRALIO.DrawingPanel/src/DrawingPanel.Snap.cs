/*
 * Turns a mouse position into a snapped world-coordinate point, and converts between screen pixels
 * and world coordinates for the panel. GetSnapPoint maps the pixel through ConvertToWcs, then does
 * one of three things: returns the point unchanged, picks the nearest equal-division point in the
 * cell bracketed by named reference lines, or scans line intersections and object feature points
 * for the closest one. The UCS and WCS conversions share m_Ratio, the world-to-pixel scale that
 * each conversion recomputes from the control size, margins and m_XMax/m_YMax before use, together
 * with the m_X/m_Y origin. The nearest-object helpers filter by layer and visibility, and
 * GetSelectedObject tries object kinds in a fixed priority, returning the first close enough.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace SYRALIO
{
	public partial class DrawingPanel : System.Windows.Forms.PictureBox
	{
		#region<<< その他のメソッド定義 >>>

		/// <summary>
		/// スナップ位置を取得
		/// </summary>
		/// <param name="point">画面マウス位置(UCS)</param>
		/// <returns></returns>
		public PointF GetSnapPoint(Point point)
		{
			// hList and vList gather the horizontal and vertical reference lines used by division
			// snapping; lines gathers every line whose pairwise intersections become snap
			// candidates.
			List<LineObject> hList = new List<LineObject>();
			List<LineObject> vList = new List<LineObject>();
			List<LineObject> lines = new List<LineObject>();

			try
			{
				//画面のマウス位置(ワールド座標)を取得する
				PointF p = this.ConvertToWcs(point);

				//フリースナップモードの場合は、画面のマウス位置をそのまま返す
				if (m_IsSnapFree) return p;

				// sx and sy hold the best candidate so far; if no candidate is ever accepted, the
				// method returns (0,0).
				float sx = 0;
				float sy = 0;

				// Running smallest distance; each candidate replaces the current best only when
				// strictly closer, so on a tie the first category scanned wins.
				float min = float.MaxValue;

				//●ピッチ線による等分割スナップモードの場合は・・・・●
				if (m_SnapMode != SnapModeEnum.Default && !m_GridLines.Visible)
				{
					//マウス位置が中央に設定されている横ピッチ線特定
					if (m_BaseLines.Visible)
					{
						// Only visible, named reference lines within 5000 world units of the mouse
						// on their own axis take part in division snapping.
						for (int i = 0; i < m_BaseLines.Count; i++)
						{
							if (m_BaseLines[i].Visible && m_BaseLines[i].Name != string.Empty)
							{
								if (m_BaseLines[i].IsHorizontal)
								{
									if (Math.Abs(m_BaseLines[i].Sy - p.Y) < 5000)
									{
										if (!hList.Contains(m_BaseLines[i]))
											hList.Add(m_BaseLines[i]);
									}
								}
								else if (m_BaseLines[i].IsVertical)
								{
									if (Math.Abs(m_BaseLines[i].Sx - p.X) < 5000)
									{
										if (!vList.Contains(m_BaseLines[i]))
											vList.Add(m_BaseLines[i]);
									}
								}
							}
						}
					}

					// Both lists are ordered with LineSort, and the bracketing loops below walk
					// neighbouring pairs in that order.
					LineSort vsort = new LineSort();
					hList.Sort(vsort);
					vList.Sort(vsort);

					LineObject h1 = null;
					LineObject h2 = null;
					LineObject v1 = null;
					LineObject v2 = null;

					// Finds the first neighbouring pair of horizontal lines whose Sy values
					// enclose the mouse Y; e.g. lines at Sy 0, 1000 and 2000 with p.Y = 1500 give
					// h1 at 1000 and h2 at 2000.
					for (int i = 0; i < hList.Count - 1; i++)
					{
						if ((hList[i].Sy <= p.Y && p.Y <= hList[i + 1].Sy))
						{
							h1 = hList[i];
							h2 = hList[i + 1];
							break;
						}
					}
					// When the mouse lies beyond the outermost line, the two lines at that end
					// form the cell. With fewer than two lines, h1 and h2 stay null and the method
					// falls through to intersection snapping.
					if (h1 == null && h2 == null && hList.Count > 1)
					{
						if (p.Y < hList[0].Sy)
						{
							h1 = hList[0];
							h2 = hList[1];
						}
						else if (p.Y > hList[hList.Count - 1].Sy)
						{
							h1 = hList[hList.Count - 2];
							h2 = hList[hList.Count - 1];
						}
					}

					// Same bracketing on X for the vertical lines.
					for (int i = 0; i < vList.Count - 1; i++)
					{
						if ((vList[i].Sx <= p.X && p.X <= vList[i + 1].Sx))
						{
							v1 = vList[i];
							v2 = vList[i + 1];
							break;
						}
					}
					if (v1 == null && v2 == null && vList.Count > 1)
					{
						if (p.X < vList[0].Sx)
						{
							v1 = vList[0];
							v2 = vList[1];
						}
						else if (p.X > vList[vList.Count - 1].Sx)
						{
							v1 = vList[vList.Count - 2];
							v2 = vList[vList.Count - 1];
						}
					}

					// Division snapping applies only when a cell was found on both axes; otherwise
					// control continues to the general scan below, with min still at
					// float.MaxValue.
					if (h1 != null && h2 != null && v1 != null && v2 != null)
					{
						PointF[] points = null;

						// div2 splits the cell into halves, giving a 3×3 lattice that includes the
						// four corners.
						if (m_SnapMode == SnapModeEnum.div2)
						{
							points = new PointF[9];
							float xPitch = v2.Sx - v1.Sx;
							float yPitch = h2.Sy - h1.Sy;

							points[0] = new PointF(v1.Sx, h1.Sy);
							points[1] = new PointF(v1.Sx + xPitch / 2, h1.Sy);
							points[2] = new PointF(v2.Sx, h1.Sy);
							points[3] = new PointF(v1.Sx, h1.Sy + yPitch / 2);
							points[4] = new PointF(v1.Sx + xPitch / 2, h1.Sy + yPitch / 2);
							points[5] = new PointF(v2.Sx, h1.Sy + yPitch / 2);
							points[6] = new PointF(v1.Sx, h2.Sy);
							points[7] = new PointF(v1.Sx + xPitch / 2, h2.Sy);
							points[8] = new PointF(v2.Sx, h2.Sy);
						}
						else if (m_SnapMode == SnapModeEnum.div3)
						{
							// div3 gives a 4×4 lattice; with v1.Sx = 0 and v2.Sx = 900, the X
							// values are 0, 300, 600 and 900.
							points = new PointF[16];
							float xPitch = v2.Sx - v1.Sx;
							float yPitch = h2.Sy - h1.Sy;

							points[0] = new PointF(v1.Sx, h1.Sy);
							points[1] = new PointF(v1.Sx + xPitch / 3, h1.Sy);
							points[2] = new PointF(v1.Sx + xPitch * 2 / 3, h1.Sy);
							points[3] = new PointF(v2.Sx, h1.Sy);

							points[4] = new PointF(v1.Sx, h1.Sy + yPitch / 3);
							points[5] = new PointF(v1.Sx + xPitch / 3, h1.Sy + yPitch / 3);
							points[6] = new PointF(v1.Sx + xPitch * 2 / 3, h1.Sy + yPitch / 3);
							points[7] = new PointF(v2.Sx, h1.Sy + yPitch / 3);

							points[8] = new PointF(v1.Sx, h1.Sy + yPitch * 2 / 3);
							points[9] = new PointF(v1.Sx + xPitch / 3, h1.Sy + yPitch * 2 / 3);
							points[10] = new PointF(v1.Sx + xPitch * 2 / 3, h1.Sy + yPitch * 2 / 3);
							points[11] = new PointF(v2.Sx, h1.Sy + yPitch * 2 / 3);

							points[12] = new PointF(v1.Sx, h2.Sy);
							points[13] = new PointF(v1.Sx + xPitch / 3, h2.Sy);
							points[14] = new PointF(v1.Sx + xPitch * 2 / 3, h2.Sy);
							points[15] = new PointF(v2.Sx, h2.Sy);
						}
						else
						{
							// Any other non-Default mode uses quarters, a 5×5 lattice of 25
							// points.
							points = new PointF[25];
							float xPitch = v2.Sx - v1.Sx;
							float yPitch = h2.Sy - h1.Sy;

							points[0] = new PointF(v1.Sx, h1.Sy);
							points[1] = new PointF(v1.Sx + xPitch / 4, h1.Sy);
							points[2] = new PointF(v1.Sx + xPitch / 2, h1.Sy);
							points[3] = new PointF(v1.Sx + xPitch * 3 / 4, h1.Sy);
							points[4] = new PointF(v2.Sx, h1.Sy);

							points[5] = new PointF(v1.Sx, h1.Sy + yPitch / 4);
							points[6] = new PointF(v1.Sx + xPitch / 4, h1.Sy + yPitch / 4);
							points[7] = new PointF(v1.Sx + xPitch / 2, h1.Sy + yPitch / 4);
							points[8] = new PointF(v1.Sx + xPitch * 3 / 4, h1.Sy + yPitch / 4);
							points[9] = new PointF(v2.Sx, h1.Sy + yPitch / 4);

							points[10] = new PointF(v1.Sx, h1.Sy + yPitch / 2);
							points[11] = new PointF(v1.Sx + xPitch / 4, h1.Sy + yPitch / 2);
							points[12] = new PointF(v1.Sx + xPitch / 2, h1.Sy + yPitch / 2);
							points[13] = new PointF(v1.Sx + xPitch * 3 / 4, h1.Sy + yPitch / 2);
							points[14] = new PointF(v2.Sx, h1.Sy + yPitch / 2);

							points[15] = new PointF(v1.Sx, h1.Sy + yPitch * 3 / 4);
							points[16] = new PointF(v1.Sx + xPitch / 4, h1.Sy + yPitch * 3 / 4);
							points[17] = new PointF(v1.Sx + xPitch / 2, h1.Sy + yPitch * 3 / 4);
							points[18] = new PointF(v1.Sx + xPitch * 3 / 4, h1.Sy + yPitch * 3 / 4);
							points[19] = new PointF(v2.Sx, h1.Sy + yPitch * 3 / 4);

							points[20] = new PointF(v1.Sx, h2.Sy);
							points[21] = new PointF(v1.Sx + xPitch / 4, h2.Sy);
							points[22] = new PointF(v1.Sx + xPitch / 2, h2.Sy);
							points[23] = new PointF(v1.Sx + xPitch * 3 / 4, h2.Sy);
							points[24] = new PointF(v2.Sx, h2.Sy);
						}

						// The nearest lattice point is returned however far it is from the mouse,
						// and no other snap kind is considered.
						min = float.MaxValue;
						for (int i = 0; i < points.Length; i++)
						{
							float dis = GetDistanceFromPtoP(p, points[i]);
							if (dis < min)
							{
								min = dis;
								sx = points[i].X;
								sy = points[i].Y;
							}
						}

						return new PointF(sx , sy);
					}
				}

				//●スナップの種類別に補助線等を取得◆

				if (m_GridLines.Visible)
				{
					// Visible grid lines, and below them visible reference lines, feed the
					// intersection search; grid lines can only be here when the division branch
					// was skipped.
					for (int i = 0; i < m_GridLines.Count; i++)
					{
						if (m_GridLines[i].Visible)
						{
							// The Contains check keeps a line out of the list twice, so no pair is
							// intersected with itself.
							if (!lines.Contains(m_GridLines[i]))
								lines.Add(m_GridLines[i]);
						}
					}
				}
				if (m_BaseLines.Visible)
				{
					for (int i = 0; i < m_BaseLines.Count; i++)
					{
						if (m_BaseLines[i].Visible)
						{
							if (!lines.Contains(m_BaseLines[i]))
								lines.Add(m_BaseLines[i]);
						}
					}
				}

				// Drawn lines take part in intersections only when cross-point snapping is on.
				if (m_SnapCrossPoint)
				{
					for (int i = 0; i < m_Lines.Count; i++)
					{
						if (m_Lines[i].Visible)
						{
							if (!lines.Contains(m_Lines[i]))
								lines.Add(m_Lines[i]);
						}
					}
				}
				// Each side of every visible rectangle and polygon is added, so polygon edges
				// intersect with each other and with every other collected line.
				if (m_SnapPolygonSideCrossPoint)
				{
					for (int i = 0; i < m_Rectangles.Count; i++)
					{
						if (m_Rectangles[i].Visible)
						{
							for (int j = 0; j < m_Rectangles[i].Side.Length; j++)
							{
								if (!lines.Contains(m_Rectangles[i].Side[j]))
									lines.Add(m_Rectangles[i].Side[j]);
							}
						}
					}
					for (int i = 0; i < m_Polygons.Count; i++)
					{
						if (m_Polygons[i].Visible)
						{
							for (int j = 0; j < m_Polygons[i].Side.Length; j++)
							{
								if (!lines.Contains(m_Polygons[i].Side[j]))
									lines.Add(m_Polygons[i].Side[j]);
							}
						}
					}
				}

				//取得した線同士の交点を求める
				for (int i = 0; i < lines.Count; i++)
				{
					// Each unordered pair is tested once (j starts after i), so the cost grows
					// with the square of the line count.
					LineObject a = lines[i];

					for (int j = i + 1; j < lines.Count; j++)
					{
						LineObject b = lines[j];
						PointF c = a.GetCrossPoint(b);
						// float.Equals treats NaN as equal to NaN, so this skips pairs whose cross
						// point came back as NaN.
						if (!c.X.Equals(float.NaN))
						{
							// Unlike division snapping, there is no distance limit here, so the
							// closest intersection wins wherever it lies.
							float dis = this.GetDistanceFromPointToPoint(p, c);
							if (dis < min)
							{
								min = dis;
								sx = c.X;
								sy = c.Y;

								// When a is horizontal or vertical, the coordinate along its fixed
								// axis is copied from a itself rather than taken from the computed
								// cross point.
								if (a.IsHorizontal) sy = a.Sy;
								else if (a.IsVertical) sx = a.Sx;
							}
						}
					}
				}

				//特徴点が部品の中心点の場合
				if (m_SnapPointObject && m_Points.Visible)
				{
					// Point objects are checked after intersections and replace the best only when
					// strictly closer.
					for (int i = 0; i < m_Points.Count; i++)
					{
						if (m_Points[i].Visible)
						{
							PointObject d = m_Points[i];
							float dis = this.GetDistanceFromPointToPoint(p, d.Point);
							if (dis < min)
							{
								min = dis;
								sx = d.X;
								sy = d.Y;
							}
						}
					}
				}

				//端点スナップの場合
				if (m_SnapLineEnd && m_Lines.Visible)
				{
					// Both ends of every visible line are candidates, Start before End.
					for (int i = 0; i < m_Lines.Count; i++)
					{
						if (m_Lines[i].Visible)
						{
							LineObject d = m_Lines[i];
							float dis = GetDistanceFromPointToPoint(p, d.Start);
							if (dis < min)
							{
								min = dis;
								sx = d.Start.X;
								sy = d.Start.Y;
							}
							dis = GetDistanceFromPointToPoint(p, d.End);
							if (dis < min)
							{
								min = dis;
								sx = d.End.X;
								sy = d.End.Y;
							}
						}
					}
				}
				if (m_SnapLineEnd && m_Polylines.Visible)
				{
					// Each segment of a polyline contributes both its ends, so shared vertices are
					// tested twice, which is harmless under the strict comparison.
					for (int i = 0; i < m_Polylines.Count; i++)
					{
						if (m_Polylines[i].Visible)
						{
							for (int j = 0; j < m_Polylines[i].Lines.Length; j++)
							{
								LineObject d = m_Polylines[i].Lines[j];
								float dis = GetDistanceFromPointToPoint(p, d.Start);
								if (dis < min)
								{
									min = dis;
									sx = d.Start.X;
									sy = d.Start.Y;
								}
								dis = GetDistanceFromPointToPoint(p, d.End);
								if (dis < min)
								{
									min = dis;
									sx = d.End.X;
									sy = d.End.Y;
								}
							}
						}
					}
				}
				// Rectangle corners come from its Points array.
				if (m_SnapRectangleVertex && m_Rectangles.Visible)
				{
					for (int i = 0; i < m_Rectangles.Count; i++)
					{
						if (m_Rectangles[i].Visible)
						{
							for (int j = 0; j < m_Rectangles[i].Points.Length; j++)
							{
								PointF d = m_Rectangles[i].Points[j];
								float dis = GetDistanceFromPointToPoint(p, d);
								if (dis < min)
								{
									min = dis;
									sx = d.X;
									sy = d.Y;
								}
							}
						}
					}
				}
				// Guide rectangles are gated by their own flag, separately from ordinary
				// rectangles.
				if (m_SnapGuideRectangleVertex && m_GuideRectangles.Visible)
				{
					for (int i = 0; i < m_GuideRectangles.Count; i++)
					{
						if (m_GuideRectangles[i].Visible)
						{
							for (int j = 0; j < m_GuideRectangles[i].Points.Length; j++)
							{
								PointF d = m_GuideRectangles[i].Points[j];
								float dis = GetDistanceFromPointToPoint(p, d);
								if (dis < min)
								{
									min = dis;
									sx = d.X;
									sy = d.Y;
								}
							}
						}
					}
				}
				if (m_SnapPolygonVertex && m_Polygons.Visible)
				{
					for (int i = 0; i < m_Polygons.Count; i++)
					{
						if (m_Polygons[i].Visible)
						{
							for (int j = 0; j < m_Polygons[i].Points.Length; j++)
							{
								PointF d = m_Polygons[i].Points[j];
								float dis = GetDistanceFromPointToPoint(p, d);
								if (dis < min)
								{
									min = dis;
									sx = d.X;
									sy = d.Y;
								}
							}
						}
					}
				}
				// For dimensions, only the ends of DimLine are candidates.
				if (m_SnapDimensionEnd && m_Dimensions.Visible)
				{
					for (int i = 0; i < m_Dimensions.Count; i++)
					{
						if (m_Dimensions[i].Visible)
						{
							LineObject d = m_Dimensions[i].DimLine;
							float dis = GetDistanceFromPointToPoint(p, d.Start);
							if (dis < min)
							{
								min = dis;
								sx = d.Start.X;
								sy = d.Start.Y;
							}
							dis = GetDistanceFromPointToPoint(p, d.End);
							if (dis < min)
							{
								min = dis;
								sx = d.End.X;
								sy = d.End.Y;
							}
						}
					}
				}

				return new PointF(sx, sy);
			}
			catch (Exception ex)
			{
				// Only the message carries over, tagged with the method name; the caught exception
				// is not attached.
				throw new ApplicationException(ex.Message + "(DrawingPanel.GetSnapPoint)");
			}
			finally
			{
				// Clears the locals on every exit path, including the early returns.
				hList = null;
				vList = null;
				lines = null;
			}
		}
		/// <summary>
		/// A grid- and reference-line snap with no free mode and no division mode; otherwise it
		/// scans the same object feature points as GetSnapPoint, using d1 as the running best
		/// distance.
		/// </summary>
		public PointF GetSnapPoint_Old(Point point)
		{
			try
			{
				//画面のマウス位置(ワールド座標)を取得する
				PointF p = this.ConvertToWcs(point);

				float sx = 0;
				float sy = 0;

				// x and y track the smallest horizontal and vertical offsets to a grid line, so
				// the X and Y of the result can come from different lines.
				float d1 = float.MaxValue;
				float x = float.MaxValue;
				float y = float.MaxValue;

				//ピッチ線のスナップの場合は・・・
				if (m_GridLines.Visible && m_GridLines.Enabled)
				{
					for (int i = 0; i < m_GridLines.Count; i++)
					{
						if (m_GridLines[i].Visible && m_GridLines[i].Enabled)
						{
							if (m_GridLines[i].IsVertical)
							{
								if (Math.Abs(p.X - m_GridLines[i].Start.X) < x)
								{
									x = Math.Abs(p.X - m_GridLines[i].Start.X);
									sx = m_GridLines[i].Start.X;
								}
							}
							if (m_GridLines[i].IsHorizontal)
							{
								if (Math.Abs(p.Y - m_GridLines[i].Start.Y) < y)
								{
									y = Math.Abs(p.Y - m_GridLines[i].Start.Y);
									sy = m_GridLines[i].Start.Y;
								}
							}
						}
					}
				}
				// The snap to the grid is scored by the combined offset, e.g. offsets 3 and 4 give
				// d1 = 5. If no grid line matched, both stay float.MaxValue and the cast gives
				// float infinity, so any later candidate beats it.
				d1 = (float)Math.Sqrt(Math.Pow(x, 2) + Math.Pow(y, 2));

				if (m_BaseLines.Visible && m_BaseLines.Enabled)
				{
					//高速スナップモード特化の場合は・・・
					if (m_HighSpeedSnap)
					{
						// High-speed mode treats reference lines like grid lines, tightening x and
						// y per axis without computing any intersection.
						for (int i = 0; i < m_BaseLines.Count; i++)
						{
							if (m_BaseLines[i].Visible && m_BaseLines[i].Enabled)
							{
								if (m_BaseLines[i].IsVertical)
								{
									if (Math.Abs(p.X - m_BaseLines[i].Start.X) < x)
									{
										x = Math.Abs(p.X - m_BaseLines[i].Start.X);
										sx = m_BaseLines[i].Start.X;
									}
								}
								if (m_BaseLines[i].IsHorizontal)
								{
									if (Math.Abs(p.Y - m_BaseLines[i].Start.Y) < y)
									{
										y = Math.Abs(p.Y - m_BaseLines[i].Start.Y);
										sy = m_BaseLines[i].Start.Y;
									}
								}
							}
						}
						d1 = (float)Math.Sqrt(Math.Pow(x, 2) + Math.Pow(y, 2));
					}
					//通常スナップモードの場合は・・・
					else
					{
						// The normal mode intersects each pair of enabled reference lines and
						// keeps a cross point only if it beats the grid score d1.
						for (int i = 0; i < m_BaseLines.Count; i++)
						{
							LineObject a = m_BaseLines[i];
							if (a.Visible && a.Enabled)
							{
								for (int j = i + 1; j < m_BaseLines.Count; j++)
								{
									LineObject b = m_BaseLines[j];
									if (b.Visible && b.Enabled)
									{
										PointF c = a.GetCrossPoint(b);
										if (!c.X.Equals(float.NaN))
										{
											float d2 = this.GetDistanceFromPointToPoint(p, c);
											if (d2 < d1)
											{
												d1 = d2;
												sx = c.X;
												sy = c.Y;

												if (a.IsHorizontal) sy = a.Sy;
												else if (a.IsVertical) sx = a.Sx;
											}
										}
									}
								}
							}
						}
					}
				}

				//特徴点が部品の中心点の場合
				if (m_SnapPointObject && m_Points.Visible)
				{
					for (int i = 0; i < m_Points.Count; i++)
					{
						if (m_Points[i].Visible)
						{
							PointObject d = m_Points[i];
							float d2 = this.GetDistanceFromPointToPoint(p, d.Point);
							if (d2 < d1)
							{
								d1 = d2;
								sx = d.X;
								sy = d.Y;
							}
						}
					}
				}

				//端点スナップの場合は・・・
				if (m_SnapLineEnd && m_Lines.Visible)
				{
					for (int i = 0; i < m_Lines.Count; i++)
					{
						if (m_Lines[i].Visible)
						{
							LineObject d = m_Lines[i];
							float d2 = this.GetDistanceFromPointToPoint(p, d.Start);
							if (d2 < d1)
							{
								d1 = d2;
								sx = d.Start.X;
								sy = d.Start.Y;
							}
							d2 = this.GetDistanceFromPointToPoint(p, d.End);
							if (d2 < d1)
							{
								d1 = d2;
								sx = d.End.X;
								sy = d.End.Y;
							}
						}
					}
				}
				if (m_SnapLineEnd && m_Polylines.Visible)
				{
					for (int i = 0; i < m_Polylines.Count; i++)
					{
						if (m_Polylines[i].Visible)
						{
							for (int j = 0; j < m_Polylines[i].Lines.Length; j++)
							{
								LineObject d = m_Polylines[i].Lines[j];
								float d2 = GetDistanceFromPointToPoint(p, d.Start);
								if (d2 < d1)
								{
									d1 = d2;
									sx = d.Start.X;
									sy = d.Start.Y;
								}
								d2 = GetDistanceFromPointToPoint(p, d.End);
								if (d2 < d1)
								{
									d1 = d2;
									sx = d.End.X;
									sy = d.End.Y;
								}
							}
						}
					}
				}
				if (m_SnapRectangleVertex && m_Rectangles.Visible)
				{
					for (int i = 0; i < m_Rectangles.Count; i++)
					{
						if (m_Rectangles[i].Visible)
						{
							for (int j = 0; j < m_Rectangles[i].Points.Length; j++)
							{
								PointF d = m_Rectangles[i].Points[j];
								float d2 = GetDistanceFromPointToPoint(p, d);
								if (d2 < d1)
								{
									d1 = d2;
									sx = d.X;
									sy = d.Y;
								}
							}
						}
					}
				}
				if (m_SnapGuideRectangleVertex && m_GuideRectangles.Visible)
				{
					for (int i = 0; i < m_GuideRectangles.Count; i++)
					{
						if (m_GuideRectangles[i].Visible)
						{
							for (int j = 0; j < m_GuideRectangles[i].Points.Length; j++)
							{
								PointF d = m_GuideRectangles[i].Points[j];
								float d2 = GetDistanceFromPointToPoint(p, d);
								if (d2 < d1)
								{
									d1 = d2;
									sx = d.X;
									sy = d.Y;
								}
							}
						}
					}
				}
				if (m_SnapPolygonVertex && m_Polygons.Visible)
				{
					for (int i = 0; i < m_Polygons.Count; i++)
					{
						if (m_Polygons[i].Visible)
						{
							for (int j = 0; j < m_Polygons[i].Points.Length; j++)
							{
								PointF d = m_Polygons[i].Points[j];
								float d2 = GetDistanceFromPointToPoint(p, d);
								if (d2 < d1)
								{
									d1 = d2;
									sx = d.X;
									sy = d.Y;
								}
							}
						}
					}
				}
				if (m_SnapDimensionEnd && m_Dimensions.Visible)
				{
					for (int i = 0; i < m_Dimensions.Count; i++)
					{
						if (m_Dimensions[i].Visible)
						{
							LineObject d = m_Dimensions[i].DimLine;
							float d2 = GetDistanceFromPointToPoint(p, d.Start);
							if (d2 < d1)
							{
								d1 = d2;
								sx = d.Start.X;
								sy = d.Start.Y;
							}
							d2 = GetDistanceFromPointToPoint(p, d.End);
							if (d2 < d1)
							{
								d1 = d2;
								sx = d.End.X;
								sy = d.End.Y;
							}
						}
					}
				}
				return new PointF(sx, sy);
			}
			catch (Exception ex)
			{
				// The exception is rethrown with its message only.
				throw new ApplicationException(ex.Message);
			}
		}

		//UCS(ユーザー座標系)
		public int ConvertToUcs(float x)
		{
			// Computes the scale inline, taking the smaller of the horizontal and vertical fit so
			// the whole world extent fits both ways, and stores it in m_Ratio for later
			// conversions.
			float xRatio = (this.Width - m_LeftMargin - m_RightMargin) / m_XMax;
			float yRatio = (this.Height - m_TopMargin - m_BottomMargin) / m_YMax;
			if (yRatio < xRatio)
				m_Ratio = yRatio;
			else
				m_Ratio = xRatio;

			// Scales a length only; no margin or origin offset is applied, and the result is
			// truncated toward zero.
			return (int)(m_Ratio * x);
		}
		public Point ConvertToUcs(PointF point)
		{
			try
			{
				float xRatio = (this.Width - m_LeftMargin - m_RightMargin) / m_XMax;
				float yRatio = (this.Height - m_TopMargin - m_BottomMargin) / m_YMax;
				if (yRatio < xRatio)
					m_Ratio = yRatio;
				else
					m_Ratio = xRatio;

				// With m_Ratio 0.1, m_LeftMargin 50 and m_X 0, a world X of 3000 maps to pixel 50
				// + 300 = 350.
				int x = m_LeftMargin + (int)(m_Ratio * (point.X - m_X));
				// Screen Y grows downward while world Y grows upward, so the offset is subtracted
				// from the bottom edge of the drawing area.
				int y = this.Height - m_BottomMargin - (int)(m_Ratio * (point.Y - m_Y));
				return new Point(x, y);
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
		}
		/// <summary>
		/// Converts each point with the single-point overload, which recomputes the ratio on every
		/// element.
		/// </summary>
		public Point[] ConvertToUcs(PointF[] points)
		{
			Point[] udPoints = new Point[points.Length];
			for (int i = 0; i < points.Length; i++)
			{
				udPoints[i] = ConvertToUcs(points[i]);
			}
			return udPoints;
		}
		public Rectangle ConvertToUcs(RectangleF rectangle)
		{
			this.UpdateRatio();
			int x = m_LeftMargin + (int)(m_Ratio * (rectangle.Left - m_X));
			// rectangle.Top is the world Y stored by GetRectangle(PointF), which is the larger Y,
			// so after the flip it lands at the screen top edge.
			int y = this.Height - m_BottomMargin - (int)(m_Ratio * (rectangle.Top - m_Y));
			int width = (int)(m_Ratio * rectangle.Width);
			int height = (int)(m_Ratio * rectangle.Height);
			// Sizes that truncate to zero are raised to one pixel so very small objects still
			// produce a non-empty rectangle.
			if (width == 0) width = 1;
			if (height == 0) height = 1;
			return new Rectangle(x, y, width, height);
		}
		public Size ConvertToUcs(SizeF sizef)
		{
			UpdateRatio();
			int width = (int)(m_Ratio * sizef.Width);
			int height = (int)(m_Ratio * sizef.Height);
			// Same one-pixel minimum as for rectangles.
			if (width == 0) width = 1;
			if (height == 0) height = 1;
			return new Size(width, height);
		}

		//WCS(ワールド座標系)
		public float ConvertToWcs(int pixel)
		{
			this.UpdateRatio();
			// Inverse of the length scaling: a pixel count divided by the world-to-pixel ratio.
			return pixel / m_Ratio;
		}
		public PointF ConvertToWcs(Point point)
		{
			this.UpdateRatio();
			// Inverts ConvertToUcs(PointF): pixel 350 with margin 50 and ratio 0.1 gives 3000 +
			// m_X. Pixels lost to truncation on the way out are not recovered.
			float x = (point.X - m_LeftMargin) / m_Ratio + m_X;
			// Y is flipped back by measuring from the bottom edge of the drawing area upward.
			float y = (this.Height - m_BottomMargin - point.Y) / m_Ratio + m_Y;
			return new PointF(x, y);
		}
		public SizeF ConvertToWcs(Size size)
		{
			this.UpdateRatio();
			float width = size.Width / m_Ratio;
			float height = size.Height / m_Ratio;
			return new SizeF(width, height);
		}

		//比率更新
		private void UpdateRatio()
		{
			// Each axis starts from the current m_Ratio, so an axis whose maximum is zero keeps
			// the previous scale; if both are zero, m_Ratio is unchanged.
			float xRatio = m_Ratio;
			float yRatio = m_Ratio;
			if (m_XMax != 0)
				xRatio = (this.Width - m_LeftMargin - m_RightMargin) / m_XMax;
			if (m_YMax != 0)
				yRatio = (this.Height - m_TopMargin - m_BottomMargin) / m_YMax;

			// The smaller ratio is kept so the content fits in both directions.
			if (yRatio < xRatio)
				m_Ratio = yRatio;
			else
				m_Ratio = xRatio;
		}

		//開始点と終了点より短形を取得する
		private Rectangle GetRectangle(Point start, Point end)
		{
			// In pixel space the top-left corner has the smaller X and the smaller Y of the two
			// points.
			Point p = start;
			if (end.X < p.X) p.X = end.X;
			if (end.Y < p.Y) p.Y = end.Y;
			Size size = new Size(Math.Abs(end.X - start.X), Math.Abs(end.Y - start.Y));
			return new Rectangle(p, size);
		}
		private RectangleF GetRectangle(PointF start, PointF end)
		{
			PointF p = start;
			if (end.X < p.X) p.X = end.X;
			// In world space Y grows upward, so the location takes the larger Y: start (10,20) and
			// end (30,5) give location (10,20) and size (20,15).
			if (end.Y > p.Y) p.Y = end.Y;
			SizeF size = new SizeF(Math.Abs(end.X - start.X), Math.Abs(end.Y - start.Y));
			return new RectangleF(p, size);
		}

		//最も近い点部品を取得する
		public PointObject GetNearestPointObject(string[] layer, PointF point)
		{
			// Returns null when the point collection is hidden or when nothing visible on the
			// given layers lies within m_MaxDistance.
			if (!m_Points.Visible) return null;

			float dis1 = float.MaxValue;
			PointObject pointObject = null;
			for (int i = 0; i < m_Points.Count; i++)
			{
				PointObject p = m_Points[i];
				// The layer test compares names by string equality; repeating a layer name only
				// re-tests the same object.
				for (int j = 0; j < layer.Length; j++)
				{
					if (p.Layer == layer[j])
					{
						if (p.Visible)
						{
							float dis2 = GetDistanceFromPointToPoint(point, p.Point);
							if (dis2 < m_MaxDistance && dis2 < dis1)
							{
								dis1 = dis2;
								pointObject = p;
							}
						}
					}
				}
			}
			return pointObject;
		}
		public LineObject GetNearestLineObject(string[] layer, PointF point)
		{
			if (!m_Lines.Visible) return null;

			float dis1 = float.MaxValue;
			LineObject lineObject = null;
			for (int i = 0; i < m_Lines.Count; i++)
			{
				LineObject l = m_Lines[i];
				for (int j = 0; j < layer.Length; j++)
				{
					if (l.Layer == layer[j])
					{
						if (l.Visible)
						{
							// Distance is measured to the line, not to its ends, and must be under
							// m_MaxDistance.
							float dis2 = GetDistanceFromPointToLine(point, l);
							if (dis2 < m_MaxDistance && dis2 < dis1)
							{
								dis1 = dis2;
								lineObject = l;
							}
						}
					}
				}
			}
			return lineObject;
		}
		/// <summary>
		/// Returns the first visible polygon on a listed layer that contains the point, in
		/// collection order, not the nearest one.
		/// </summary>
		public PolygonObject GetNearestPolygonObject(string[] layer, PointF point)
		{
			if (!m_Polygons.Visible) return null;

			PolygonObject polygonObject = null;
			for (int i = 0; i < m_Polygons.Count; i++)
			{
				PolygonObject p = m_Polygons[i];
				for (int j = 0; j < layer.Length; j++)
				{
					if (p.Layer == layer[j])
					{
						if (p.Visible)
						{
							if (p.IsInside(point))
							{
								polygonObject = p;
								break;
							}
						}
					}
				}
				// Leaves the outer loop as soon as the inner loop found a containing polygon.
				if (polygonObject != null)
				{
					break;
				}
			}
			return polygonObject;
		}
		private object GetSelectedObject(PointF point)
		{
			int index = -1;

			//最小単位ピッチを定義
			float minPitch = m_XPitch;
			if (m_YPitch < m_XPitch)
				minPitch = m_YPitch;

			//メッセージ取得
			index = GetSelectedStringIndex(point);
			if (index != -1)
			{
				return m_Strings[index];
			}
			else
			{
				//点部品取得
				index = GetSelectedPointIndex(point);
				if (index != -1)
				{
					PointObject p = m_Points[index];
					float dis = GetDistanceFromPointToPoint(point, p.Point);
					// A point, line, dimension, reference line or grid line that is found but lies
					// too far away does not stop the search; the next kind is tried.
					if (dis < minPitch / 3)
						return p;
				}

				//線部品取得
				index = GetSelectedLineIndex(point);
				if (index != -1)
				{
					LineObject p = m_Lines[index];
					float dis = GetDistanceFromPointToLine(point, p);
					if (dis < minPitch / 3)
						return p;
				}

				//折線部品取得
				index = GetSelectedPolylineIndex(point);
				if (index != -1)
				{
					return m_Polylines[index];
				}

				//矩形部品取得
				index = GetSelectedRectangleIndex(point);
				if (index != -1)
				{
					return m_Rectangles[index];
				}

				//ポリゴン部品取得
				index = GetSelectedPolygonIndex(point);
				if (index != -1)
				{
					return m_Polygons[index];
				}

				//寸法部品取得
				index = GetSelectedDimensionIndex(point);
				if (index != -1)
				{
					DimensionObject d = m_Dimensions[index];
					float dis = GetDistanceFromPointToLine(point, d.DimLine);
					if (dis < minPitch / 3)
						return d;
				}

				//補助線取得
				index = GetSelectedBaseLineIndex(point);
				if (index != -1)
				{
					LineObject p = m_BaseLines[index];
					float dis = GetDistanceFromPointToLine(point, p);
					if (dis < minPitch / 3)
						return p;
				}

				//グリッドライン取得
				index = GetSelectedGridLineIndex(point);
				if (index != -1)
				{
					LineObject p = m_GridLines[index];
					float dis = GetDistanceFromPointToLine(point, p);
					if (dis < minPitch / 3)
						return p;
				}
				// Null means nothing of any kind was picked at this position.
				return null;
			}
		}
		#endregion<<< その他のメソッド >>>
	}
}
