/*
 * Hit-testing, selection and plane-geometry helpers for the drawing panel. Drag-rectangle
 * selection adds whole objects to per-type selected lists, while the stretch gatherer adds
 * individual vertices to m_StretchPoints and puts a circle marker for each into m_SelectedPoints.
 * The Get...Index and GetSelectedLine methods pick the object nearest a cursor point within
 * m_MaxDistance, and they rely on the point-to-line distance helpers below. Every test requires
 * both the collection's and the object's Visible and Enabled flags. The two gather methods only
 * append and never clear, so calling them again without clearing first piles up entries.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Linq;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;

namespace SYRALIO
{
	/// <summary>
	/// 그림 그릴 Panel
	/// </summary>
	public partial class DrawingPanel : System.Windows.Forms.PictureBox
	{
		#region 함수

		/// <summary>
		/// 선택할 때 - 마우스 좌표는 변환된 값으로 넘어온다(위치 보정된값)
		/// </summary>
		/// <param name="rect">시작과 끝 점의 좌표로 구성된 사각형</param>
		/// <returns></returns>
		private int SetSelectedObject(RectangleObject rect)
		{
			// Running total across every category, so the result is the number of entries appended
			// to all the selected lists together, and zero when nothing qualifies.
			int count = 0;

			//Visible && Enabled인 것만 선택할 수 있다.
			if (m_GridLines.Visible && m_GridLines.Enabled)
			{
				// Inside the collection gate each item also needs its own Visible and Enabled
				// flags, so hiding or disabling either the group or the single line excludes it.
				for (int i = 0; i < m_GridLines.Count; i++)
				{
					LineObject line = m_GridLines[i];
					if (line.Visible && line.Enabled)
					{
						// Whether a line counts as inside is decided entirely by
						// RectangleObject.IsInside for that object type; this method only applies
						// the flags and collects the results.
						if (rect.IsInside(line))
						{
							// There is no Contains check before adding, so running the same
							// rectangle twice without clearing m_SelectedGridLines records each
							// line twice and counts it twice.
							m_SelectedGridLines.Add(line);
							count++;
						}
					}
				}
			}
			if (m_BaseLines.Visible && m_BaseLines.Enabled)
			{
				for (int i = 0; i < m_BaseLines.Count; i++)
				{
					LineObject line = m_BaseLines[i];
					if (line.Visible && line.Enabled)
					{
						if (rect.IsInside(line))
						{
							m_SelectedBaseLines.Add(line);
							count++;
						}
					}
				}
			}
			if (m_Points.Visible && m_Points.Enabled)
			{
				for (int i = 0; i < m_Points.Count; i++)
				{
					PointObject point = m_Points[i];
					if (point.Visible && point.Enabled)
					{
						if (rect.IsInside(point))
						{
							m_SelectedPoints.Add(point);
							count++;
						}
					}
				}
			}
			if (m_Lines.Visible && m_Lines.Enabled)
			{
				for (int i = 0; i < m_Lines.Count; i++)
				{
					LineObject line = m_Lines[i];
					if (line.Visible && line.Enabled)
					{
						if (rect.IsInside(line))
						{
							m_SelectedLines.Add(line);
							count++;
						}
					}
				}
			}
			if (m_Polylines.Visible && m_Polylines.Enabled)
			{
				for (int i = 0; i < m_Polylines.Count; i++)
				{
					PolylineObject polyline = m_Polylines[i];
					if (polyline.Visible && polyline.Enabled)
					{
						if (rect.IsInside(polyline))
						{
							m_SelectedPolylines.Add(polyline);
							count++;
						}
					}
				}
			}
			if (m_Circles.Visible && m_Circles.Enabled)
			{
				for (int i = 0; i < m_Circles.Count; i++)
				{
					CircleObject circle = m_Circles[i];
					if (circle.Visible && circle.Enabled)
					{
						if (rect.IsInside(circle))
						{
							m_SelectedCircles.Add(circle);
							count++;
						}
					}
				}
			}
			if (m_Arcs.Visible && m_Arcs.Enabled)
			{
				for (int i = 0; i < m_Arcs.Count; i++)
				{
					ArcObject arc = m_Arcs[i];
					if (arc.Visible && arc.Enabled)
					{
						if (rect.IsInside(arc))
						{
							m_SelectedArcs.Add(arc);
							count++;
						}
					}
				}
			}
			if (m_Rectangles.Visible && m_Rectangles.Enabled)
			{
				for (int i = 0; i < m_Rectangles.Count; i++)
				{
					RectangleObject rectangle = m_Rectangles[i];
					if (rectangle.Visible && rectangle.Enabled)
					{
						if (rect.IsInside(rectangle))
						{
							m_SelectedRectangles.Add(rectangle);
							count++;
						}
					}
				}
			}
			if (m_Polygons.Visible && m_Polygons.Enabled)
			{
				for (int i = 0; i < m_Polygons.Count; i++)
				{
					PolygonObject polygon = m_Polygons[i];
					if (polygon.Visible && polygon.Enabled)
					{
						if (rect.IsInside(polygon))
						{
							m_SelectedPolygons.Add(polygon);
							count++;
						}
					}
				}
			}
			if (m_Strings.Visible && m_Strings.Enabled)
			{
				for (int i = 0; i < m_Strings.Count; i++)
				{
					StringObject str = m_Strings[i];
					if (str.Visible && str.Enabled)
					{
						// A string has no stored geometry, so its box is built by measuring the
						// text with a Graphics from this control, converting that pixel size to
						// world units with ConvertToWcs and anchoring it at LeftTop; the drag
						// rectangle is then tested against that box.
						Size size = str.GetSize(this.CreateGraphics());
						SizeF sizeF = ConvertToWcs(size);
						RectangleObject rectOfStr = new RectangleObject(str.LeftTop, sizeF);

						if (rect.IsInside(rectOfStr))
						{
							m_SelectedStrings.Add(str);
							count++;
						}
					}
				}
			}
			if (m_Dimensions.Visible && m_Dimensions.Enabled)
			{
				for (int i = 0; i < m_Dimensions.Count; i++)
				{
					DimensionObject dim = m_Dimensions[i];
					if (dim.Visible && dim.Enabled)
					{
						// A dimension is selected only when the dimension line and both legs all
						// pass the inside test; covering just one leg is not enough.
						if (rect.IsInside(dim.DimLine) && rect.IsInside(dim.DimLeg1) && rect.IsInside(dim.DimLeg2))
						{
							m_SelectedDimensions.Add(dim);
							count++;
						}
					}
				}
			}

			// Sum over all eleven categories checked above.
			return count;
		}

		/// <summary>
		/// 크기를 변경할 때 - 마우스 좌표는 변환된 값으로 넘어온다(위치 보정된값)
		/// </summary>
		/// <param name="rect">시작과 끝 점의 좌표로 구성된 사각형</param>
		/// <returns></returns>
		private int AddStretchPoints(RectangleObject rect)
		{
			// Counts distinct vertices added in this call; vertices already in m_StretchPoints
			// from an earlier call are skipped and not counted.
			int count = 0;

			//Visible && Enabled인 객체들의 점들만 추가한다.
			if (m_GridLines.Visible && m_GridLines.Enabled)
			{
				for (int i = 0; i < m_GridLines.Count; i++)
				{
					LineObject line = m_GridLines[i];
					if (line.Visible && line.Enabled)
					{
						// The Contains test runs first, so a vertex shared by two lines, for
						// example a corner at (10,10) where one line ends and another starts, is
						// recorded and marked only once.
						if (!m_StretchPoints.Contains(line.Start) && rect.IsInside(line.Start))
						{
							m_StretchPoints.Add(line.Start);
							// Each stretch vertex also gets a circle marker of size
							// m_StretchPointSize in m_SelectedPoints, which mixes these markers
							// with any points added by SetSelectedObject.
							m_SelectedPoints.Add(new PointObject(line.Start, PointShapeEnum.Circle, m_StretchPointSize));
							count++;
						}
						if (!m_StretchPoints.Contains(line.End) && rect.IsInside(line.End))
						{
							m_StretchPoints.Add(line.End);
							m_SelectedPoints.Add(new PointObject(line.End, PointShapeEnum.Circle, m_StretchPointSize));
							count++;
						}
					}
				}
			}
			if (m_BaseLines.Visible && m_BaseLines.Enabled)
			{
				for (int i = 0; i < m_BaseLines.Count; i++)
				{
					LineObject line = m_BaseLines[i];
					if (line.Visible && line.Enabled)
					{
						if (!m_StretchPoints.Contains(line.Start) && rect.IsInside(line.Start))
						{
							m_StretchPoints.Add(line.Start);
							m_SelectedPoints.Add(new PointObject(line.Start, PointShapeEnum.Circle, m_StretchPointSize));
							count++;
						}
						if (!m_StretchPoints.Contains(line.End) && rect.IsInside(line.End))
						{
							m_StretchPoints.Add(line.End);
							m_SelectedPoints.Add(new PointObject(line.End, PointShapeEnum.Circle, m_StretchPointSize));
							count++;
						}
					}
				}
			}
			if (m_Points.Visible && m_Points.Enabled)
			{
				for (int i = 0; i < m_Points.Count; i++)
				{
					PointObject point = m_Points[i];
					if (point.Visible && point.Enabled)
					{
						if (!m_StretchPoints.Contains(point.Point) && rect.IsInside(point.Point))
						{
							m_StretchPoints.Add(point.Point);
							m_SelectedPoints.Add(new PointObject(point.Point, PointShapeEnum.Circle, m_StretchPointSize));
							count++;
						}
					}
				}
			}
			if (m_Lines.Visible && m_Lines.Enabled)
			{
				for (int i = 0; i < m_Lines.Count; i++)
				{
					LineObject line = m_Lines[i];
					if (line.Visible && line.Enabled)
					{
						if (!m_StretchPoints.Contains(line.Start) && rect.IsInside(line.Start))
						{
							m_StretchPoints.Add(line.Start);
							m_SelectedPoints.Add(new PointObject(line.Start, PointShapeEnum.Circle, m_StretchPointSize));
							count++;
						}
						if (!m_StretchPoints.Contains(line.End) && rect.IsInside(line.End))
						{
							m_StretchPoints.Add(line.End);
							m_SelectedPoints.Add(new PointObject(line.End, PointShapeEnum.Circle, m_StretchPointSize));
							count++;
						}
					}
				}
			}
			if (m_Polylines.Visible && m_Polylines.Enabled)
			{
				for (int i = 0; i < m_Polylines.Count; i++)
				{
					PolylineObject polyline = m_Polylines[i];
					if (polyline.Visible && polyline.Enabled)
					{
						for (int j = 0; j < polyline.Points.Length; j++)
						{
							if (!m_StretchPoints.Contains(polyline.Points[j]) && rect.IsInside(polyline.Points[j]))
							{
								m_StretchPoints.Add(polyline.Points[j]);
								m_SelectedPoints.Add(new PointObject(polyline.Points[j], PointShapeEnum.Circle, m_StretchPointSize));
								count++;
							}
						}
					}
				}
			}
			if (m_Circles.Visible && m_Circles.Enabled)
			{
				for (int i = 0; i < m_Circles.Count; i++)
				{
					CircleObject circle = m_Circles[i];
					if (circle.Visible && circle.Enabled)
					{
						// For circles only the center becomes a stretch point, and it is taken
						// only when the whole circle passes the inside test, not when the center
						// alone is inside.
						if (!m_StretchPoints.Contains(circle.Center) && rect.IsInside(circle))
						{
							m_StretchPoints.Add(circle.Center);
							m_SelectedPoints.Add(new PointObject(circle.Center, PointShapeEnum.Circle, m_StretchPointSize));
							count++;
						}
					}
				}
			}
			if (m_Arcs.Visible && m_Arcs.Enabled)
			{
				for (int i = 0; i < m_Arcs.Count; i++)
				{
					ArcObject arc = m_Arcs[i];
					if (arc.Visible && arc.Enabled)
					{
						// Arcs follow the circle rule: the center is added only when the whole arc
						// passes the inside test.
						if (!m_StretchPoints.Contains(arc.Center) && rect.IsInside(arc))
						{
							m_StretchPoints.Add(arc.Center);
							m_SelectedPoints.Add(new PointObject(arc.Center, PointShapeEnum.Circle, m_StretchPointSize));
							count++;
						}
					}
				}
			}
			if (m_Rectangles.Visible && m_Rectangles.Enabled)
			{
				for (int i = 0; i < m_Rectangles.Count; i++)
				{
					RectangleObject rectangle = m_Rectangles[i];
					if (rectangle.Visible && rectangle.Enabled)
					{
						// Rectangles, like polylines and polygons, are tested corner by corner, so
						// a drag that covers one corner adds only that corner.
						for (int j = 0; j < rectangle.Points.Length; j++)
						{
							if (!m_StretchPoints.Contains(rectangle.Points[j]) && rect.IsInside(rectangle.Points[j]))
							{
								m_StretchPoints.Add(rectangle.Points[j]);
								m_SelectedPoints.Add(new PointObject(rectangle.Points[j], PointShapeEnum.Circle, m_StretchPointSize));
								count++;
							}
						}
					}
				}
			}
			if (m_Polygons.Visible && m_Polygons.Enabled)
			{
				for (int i = 0; i < m_Polygons.Count; i++)
				{
					PolygonObject polygon = m_Polygons[i];
					if (polygon.Visible && polygon.Enabled)
					{
						for (int j = 0; j < polygon.Points.Length; j++)
						{
							if (!m_StretchPoints.Contains(polygon.Points[j]) && rect.IsInside(polygon.Points[j]))
							{
								m_StretchPoints.Add(polygon.Points[j]);
								m_SelectedPoints.Add(new PointObject(polygon.Points[j], PointShapeEnum.Circle, m_StretchPointSize));
								count++;
							}
						}
					}
				}
			}
			if (m_Strings.Visible && m_Strings.Enabled)
			{
				for (int i = 0; i < m_Strings.Count; i++)
				{
					StringObject str = m_Strings[i];
					if (str.Visible && str.Enabled)
					{
						Size size = str.GetSize(this.CreateGraphics());
						SizeF sizeF = ConvertToWcs(size);
						RectangleObject rectOfStr = new RectangleObject(str.LeftTop, sizeF);

						// For text the single stretch point is LeftTop, added only when the whole
						// measured text box lies inside the drag rectangle.
						if (!m_StretchPoints.Contains(str.LeftTop) && rect.IsInside(rectOfStr))
						{
							m_StretchPoints.Add(str.LeftTop);
							m_SelectedPoints.Add(new PointObject(str.LeftTop, PointShapeEnum.Circle, m_StretchPointSize));
							count++;
						}
					}
				}
			}
			if (m_Dimensions.Visible && m_Dimensions.Enabled)
			{
				for (int i = 0; i < m_Dimensions.Count; i++)
				{
					DimensionObject dim = m_Dimensions[i];
					if (dim.Visible && dim.Enabled)
					{
						// Dimensions contribute their Start and End points, each tested on its own
						// rather than through the leg and dimension lines used for selection.
						if (!m_StretchPoints.Contains(dim.Start) && rect.IsInside(dim.Start))
						{
							m_StretchPoints.Add(dim.Start);
							m_SelectedPoints.Add(new PointObject(dim.Start, PointShapeEnum.Circle, m_StretchPointSize));
							count++;
						}
						if (!m_StretchPoints.Contains(dim.End) && rect.IsInside(dim.End))
						{
							m_StretchPoints.Add(dim.End);
							m_SelectedPoints.Add(new PointObject(dim.End, PointShapeEnum.Circle, m_StretchPointSize));
							count++;
						}
					}
				}
			}

			return count;
		}

		/// <summary>
		/// 현재마우스 위치에서 가장 가까운 점의 인덱스
		/// </summary>
		/// <param name="point">현재마우스 위치</param>
		/// <returns>가장 가까운 점의 인덱스</returns>
		private int GetSelectedPointIndex(PointF point)
		{
			// Returns -1 when the collection is hidden or disabled or no point lies strictly
			// closer than m_MaxDistance.
			int selectIndex = -1;

			if (m_Points.Visible && m_Points.Enabled)
			{
				float min = float.MaxValue;

				bool isHilight = false;

				// First pass finds the minimum distance; the strict less-than keeps the lowest
				// index when two points are equally close.
				for (int i = 0; i < m_Points.Count; i++)
				{
					PointObject p = m_Points[i];
					if (p.Visible && p.Enabled)
					{
						if (p.HighLight == true) isHilight = true;

						float distance = GetDistanceFromPointToPoint(point, p.Point);
						// Both limits are strict, so a point exactly m_MaxDistance away is not
						// picked.
						if (distance < m_MaxDistance && distance < min)
						{
							min = distance;
							selectIndex = i;
						}
					}
				}

				// If any qualifying point is highlighted, even one far from the cursor, a second
				// pass lets a highlighted point at exactly the minimum distance override; example:
				// index 0 and highlighted index 1 both at distance 3 give 0 from the first pass
				// and 1 after this pass.
				if (isHilight == true)
				{
					for (int i = 0; i < m_Points.Count; i++)
					{
						PointObject p = m_Points[i];
						if (p.Visible && p.Enabled)
						{
							if (p.HighLight == true)
							{
								float distance = GetDistanceFromPointToPoint(point, p.Point);
								// Exact float equality against min, so a highlighted point only
								// wins a true tie; when nothing was in range min is still
								// float.MaxValue and the result normally stays -1.
								if (distance == min) selectIndex = i;
							}
						}
					}
				}
			}

			return (selectIndex);
		}
		/// <summary>
		/// 현재마우스 위치에서 가장 가까운 Grid 라인의 인덱스
		/// </summary>
		/// <param name="point">현재마우스 위치</param>
		/// <returns>가장 가까운 Grid 라인의 인덱스</returns>
		private int GetSelectedGridLineIndex(PointF point)
		{
			// Same two-pass nearest-then-highlighted rule as for points, but the distance is
			// measured to the clamped line segment.
			int selectIndex = -1;

			if (m_GridLines.Visible && m_GridLines.Enabled)
			{
				float min = float.MaxValue;

				bool isHilight = false;

				for (int i = 0; i < m_GridLines.Count; i++)
				{
					LineObject line = m_GridLines[i];
					if (line.Visible && line.Enabled)
					{
						if (line.HighLight == true) isHilight = true;

						float distance = GetDistanceFromPointToLine(point, line);
						if (distance < m_MaxDistance && distance < min)
						{
							min = distance;
							selectIndex = i;
						}
					}
				}

				if (isHilight == true)
				{
					for (int i = 0; i < m_GridLines.Count; i++)
					{
						LineObject line = m_GridLines[i];
						if (line.Visible && line.Enabled)
						{
							if (line.HighLight == true)
							{
								float distance = GetDistanceFromPointToLine(point, line);
								if (distance == min) selectIndex = i;
							}
						}
					}
				}
			}

			return (selectIndex);
		}
		/// <summary>
		/// 현재마우스 위치에서 가장 가까운 기준 라인의 인덱스
		/// </summary>
		/// <param name="point">현재마우스 위치</param>
		/// <returns>가장 가까운 기준 라인의 인덱스</returns>
		private int GetSelectedBaseLineIndex(PointF point)
		{
			// Same rule again for base lines; indices refer to m_BaseLines only.
			int selectIndex = -1;

			if (m_BaseLines.Visible && m_BaseLines.Enabled)
			{
				float min = float.MaxValue;

				bool isHilight = false;

				for (int i = 0; i < m_BaseLines.Count; i++)
				{
					LineObject line = m_BaseLines[i];
					if (line.Visible && line.Enabled)
					{
						if (line.HighLight == true) isHilight = true;

						float distance = GetDistanceFromPointToLine(point, line);
						if (distance < m_MaxDistance && distance < min)
						{
							min = distance;
							selectIndex = i;
						}
					}
				}

				if (isHilight == true)
				{
					for (int i = 0; i < m_BaseLines.Count; i++)
					{
						LineObject line = m_BaseLines[i];
						if (line.Visible && line.Enabled)
						{
							if (line.HighLight == true)
							{
								float distance = GetDistanceFromPointToLine(point, line);
								if (distance == min) selectIndex = i;
							}
						}
					}
				}
			}

			return (selectIndex);
		}
		/// <summary>
		/// 현재마우스 위치에서 가장 가까운 Line 객체(기준 라인, Grid 라인, 기타 라인)
		/// </summary>
		/// <param name="point">현재마우스 위치</param>
		/// <param name="includeBaseLine"></param>
		/// <param name="includeGridLine"></param>
		/// <param name="includeOtherLine"></param>
		/// <param name="ignoreEnabled"></param>
		/// <returns></returns>
		private LineObject GetSelectedLine(PointF point, bool includeBaseLine, bool includeGridLine, bool includeOtherLine, bool ignoreEnabled = false)
		{
			// Returns the nearest LineObject instance rather than an index, or null when nothing
			// is closer than m_MaxDistance.
			float min = float.MaxValue;
			LineObject minLine = null;

			if (m_Lines.Visible && m_Lines.Enabled)
			{
				for (int i = 0; i < m_Lines.Count; i++)
				{
					LineObject l = m_Lines[i];
					// ignoreEnabled waives only the per-object Enabled flag; the collection-level
					// Visible and Enabled gates above still apply.
					if (l.Visible && (ignoreEnabled || l.Enabled))
					{
						float distance = GetDistanceFromPointToLine(point, l);
						if (distance < m_MaxDistance && distance < min)
						{
							min = distance;
							minLine = l;
						}
					}
				}
			}
			// Groups are scanned in the order ordinary lines, base lines, grid lines, then the
			// other shapes, and the strict less-than means an earlier group keeps an exact tie.
			if (includeBaseLine)
			{
				if (m_BaseLines.Visible && m_BaseLines.Enabled)
				{
					for (int i = 0; i < m_BaseLines.Count; i++)
					{
						LineObject l = m_BaseLines[i];
						if (l.Visible && (ignoreEnabled || l.Enabled))
						{
							float distance = GetDistanceFromPointToLine(point, l);
							if (distance < m_MaxDistance && distance < min)
							{
								min = distance;
								minLine = l;
							}
						}
					}
				}
			}
			if (includeGridLine)
			{
				if (m_GridLines.Visible && m_GridLines.Enabled)
				{
					for (int i = 0; i < m_GridLines.Count; i++)
					{
						LineObject l = m_GridLines[i];
						if (l.Visible && (ignoreEnabled || l.Enabled))
						{
							float distance = GetDistanceFromPointToLine(point, l);
							if (distance < m_MaxDistance && distance < min)
							{
								min = distance;
								minLine = l;
							}
						}
					}
				}
			}
			// For composite shapes the result is one of their member segments taken from Lines or
			// Side, not the owning polyline, polygon or rectangle.
			if (includeOtherLine)
			{
				if (m_Polylines.Visible && m_Polylines.Enabled)
				{
					for (int i = 0; i < m_Polylines.Count; i++)
					{
						for (int j = 0; j < m_Polylines[i].Lines.Length; j++)
						{
							LineObject l = m_Polylines[i].Lines[j];
							// Here the segment's own Visible flag and the owner's Enabled flag are
							// checked; the owner's Visible flag is not consulted.
							if (l.Visible && (ignoreEnabled || m_Polylines[i].Enabled))
							{
								float distance = GetDistanceFromPointToLine(point, l);
								if (distance < m_MaxDistance && distance < min)
								{
									min = distance;
									minLine = l;
								}
							}
						}
					}
				}
				if (m_Polygons.Visible && m_Polygons.Enabled)
				{
					for (int i = 0; i < m_Polygons.Count; i++)
					{
						for (int j = 0; j < m_Polygons[i].Side.Length; j++)
						{
							LineObject l = m_Polygons[i].Side[j];
							if (l.Visible && (ignoreEnabled || m_Polygons[i].Enabled))
							{
								float distance = GetDistanceFromPointToLine(point, l);
								if (distance < m_MaxDistance && distance < min)
								{
									min = distance;
									minLine = l;
								}
							}
						}
					}
				}
				if (m_Rectangles.Visible && m_Rectangles.Enabled)
				{
					for (int i = 0; i < m_Rectangles.Count; i++)
					{
						for (int j = 0; j < m_Rectangles[i].Side.Length; j++)
						{
							LineObject l = m_Rectangles[i].Side[j];
							if (l.Visible && (ignoreEnabled || m_Rectangles[i].Enabled))
							{
								float distance = GetDistanceFromPointToLine(point, l);
								if (distance < m_MaxDistance && distance < min)
								{
									min = distance;
									minLine = l;
								}
							}
						}
					}
				}
				// Only the two legs of a dimension are candidates, and the dimension must be
				// Visible and Enabled whatever ignoreEnabled says.
				if (m_Dimensions.Visible && m_Dimensions.Enabled)
				{
					for (int i = 0; i < m_Dimensions.Count; i++)
					{
						if (m_Dimensions[i].Visible && m_Dimensions[i].Enabled)
						{
							LineObject l1 = m_Dimensions[i].DimLeg1;
							float distance = GetDistanceFromPointToLine(point, l1);
							if (distance < m_MaxDistance && distance < min)
							{
								min = distance;
								minLine = l1;
							}

							LineObject l2 = m_Dimensions[i].DimLeg2;
							distance = GetDistanceFromPointToLine(point, l2);
							if (distance < m_MaxDistance && distance < min)
							{
								min = distance;
								minLine = l2;
							}
						}
					}
				}
			}


			// The caller receives the shared object, so changes made to it affect the drawing
			// directly.
			return (minLine);
		}
		/// <summary>
		/// 현재마우스 위치에서 가장 가까운 Line의 인덱스
		/// </summary>
		/// <param name="point">현재마우스 위치</param>
		/// <returns>가장 가까운 Line의 인덱스</returns>
		private int GetSelectedLineIndex(PointF point)
		{
			// Same two-pass rule as the other index lookups, applied to m_Lines.
			int selectIndex = -1;

			if (m_Lines.Visible && m_Lines.Enabled)
			{
				float min = float.MaxValue;

				bool isHilight = false;

				for (int i = 0; i < m_Lines.Count; i++)
				{
					LineObject line = m_Lines[i];
					if (line.Visible && line.Enabled)
					{
						if (line.HighLight == true) isHilight = true;

						float distance = GetDistanceFromPointToLine(point, line);
						if (distance < m_MaxDistance && distance < min)
						{
							min = distance;
							selectIndex = i;
						}
					}
				}

				if (isHilight == true)
				{
					for (int i = 0; i < m_Lines.Count; i++)
					{
						LineObject line = m_Lines[i];
						if (line.Visible && line.Enabled)
						{
							if (line.HighLight == true)
							{
								float distance = GetDistanceFromPointToLine(point, line);
								if (distance == min) selectIndex = i;
							}
						}
					}
				}
			}

			return (selectIndex);
		}
		/// <summary>
		/// 현재마우스 위치에서 가장 가까운 Polyline 인덱스
		/// </summary>
		/// <param name="point">현재마우스 위치</param>
		/// <returns>가장 가까운 Polyline 인덱스</returns>
		private int GetSelectedPolylineIndex(PointF point)
		{
			// A polyline's distance is the smallest distance to any of its segments, and the index
			// of the owning polyline is returned.
			int selectIndex = -1;

			if (m_Polylines.Visible && m_Polylines.Enabled)
			{
				float min = float.MaxValue;

				bool isHilight = false;


				for (int i = 0; i < m_Polylines.Count; i++)
				{
					PolylineObject polyline = m_Polylines[i];
					if (polyline.Visible && polyline.Enabled)
					{
						if (polyline.HighLight == true) isHilight = true;

						// Segments are not filtered by their own flags here; only the polyline's
						// Visible and Enabled flags matter.
						for (int j = 0; j < polyline.Lines.Length; j++)
						{
							LineObject line = polyline.Lines[j];

							float distance = GetDistanceFromPointToLine(point, line);
							if (distance < m_MaxDistance && distance < min)
							{
								min = distance;
								selectIndex = i;
							}
						}
					}
				}

				// The highlight override applies when any segment of a highlighted polyline is
				// exactly at the overall minimum distance.
				if (isHilight == true)
				{
					for (int i = 0; i < m_Polylines.Count; i++)
					{
						PolylineObject polyline = m_Polylines[i];
						if (polyline.Visible && polyline.Enabled)
						{
							if (polyline.HighLight == true)
							{
								for (int j = 0; j < polyline.Lines.Length; j++)
								{
									LineObject line = polyline.Lines[j];

									float distance = GetDistanceFromPointToLine(point, line);
									if (distance == min) selectIndex = i;
								}
							}
						}
					}
				}
			}

			return (selectIndex);
		}

		#region Line에서 사용할 함수
		// 지정한 기준점으로부터 주어진 기울기로 뻗어나가는 라인을 구한다.
		/// <summary>
		/// 지정한 기준점으로부터 주어진 기울기로 뻗어나가는 라인을 구한다.
		/// </summary>
		/// <param name="slope"></param>
		/// <param name="p"></param>
		/// <returns></returns>
		public static LineObject GetLine(float slope, PointF p)
		{
			// Builds a 100-unit step along X with a rise of slope times that step; example: slope
			// 0.5 from (0,0) gives (100,50).
			float length = 100F;

			float offsetY = slope * length;

			float x = p.X + length;
			float y = p.Y + offsetY;

			PointF p2 = new PointF(x, y);
			// float.MaxValue is used as the vertical marker; the overflowed Y computed above is
			// replaced by a point 100 units straight along Y.
			if (slope == float.MaxValue)
				p2 = new PointF(p.X, p.Y + length);

			return (new LineObject(p, p2));
		}
		/// <summary>
		/// 두 점 p1와 p2 사이의 거리를 구한다(static)
		/// </summary>
		/// <param name="p1"></param>
		/// <param name="p2"></param>
		/// <returns></returns>
		public static float GetDistanceFromPtoP(PointF p1, PointF p2)
		{
			// Plain Euclidean distance; example: (0,0) to (3,4) gives 5.
			float dx = p2.X - p1.X;
			float dy = p2.Y - p1.Y;
			return ((float)Math.Sqrt(dx * dx + dy * dy));
		}

		/// <summary>
		/// 점 point와 선분 line 사이의 거리를 구한다(static)
		/// </summary>
		/// <param name="point"></param>
		/// <param name="line"></param>
		/// <returns></returns>
		public static float GetDistanceFromPtoL(PointF point, LineObject line)
		{
			float dx = line.Ex - line.Sx;			//벡터상의 x 성분
			float dy = line.Ey - line.Sy;			//벡터상의 y 성분

			float lengthSquared = dx * dx + dy * dy;		//line 벡터의 면적의 제곱에 해당.

			// du is the projection parameter with the sign flipped, because the vector used is
			// start minus point; negating it below gives the position along the line, where 0 is
			// Start and 1 is End. A zero-length line makes lengthSquared zero, so du becomes NaN or
			// infinity.
			float du = ((line.Sx - point.X) * dx + (line.Sy - point.Y) * dy) / lengthSquared;

			float adu = -du; //선분 위의 위치를 0과 1 사이로 제한한다.
			if (adu < 0) adu = 0;
			else if (adu > 1) adu = 1;

			// Closest point on the segment after clamping; example: segment (0,0)-(10,0) and point
			// (5,3) give du -0.5, position 0.5, foot (5,0) and distance 3, while point (15,4)
			// clamps to (10,0) and gives about 6.40.
			float minDx = adu * dx + line.Sx;
			float minDy = adu * dy + line.Sy;
			return ((float)Math.Sqrt((minDx - point.X) * (minDx - point.X) + (minDy - point.Y) * (minDy - point.Y)));
		}

		/// <summary>
		/// 두 선분 line1와 line2가 평행할 때 사이의 거리를 구한다(static)
		/// </summary>
		/// <param name="line1"></param>
		/// <param name="line2"></param>
		/// <returns></returns>
		public static float GetDistanceFromLtoL(LineObject line1, LineObject line2)
		{
			//평행선이므로 Slope로 판단 가능
			if (Math.Abs(line1.Slope - line2.Slope) >= 0.01f) return (-1f); //-1.0f 두 선의 기울기가 0.01 이상 차이나면 평행선으로 볼 수 없다.

			// Only line1's Start is projected, which gives the gap between the lines only when
			// they really are parallel, as the slope check above requires.
			PointF point = line1.Start;


			//line2 위에서 line1의 Start 점과 가장 가까운 점(수선의 발)을 찾는다.
			float dx = line2.Ex - line2.Sx;
			float dy = line2.Ey - line2.Sy;

			float dd = dx * dx + dy * dy;
			float upper = dx * (line2.Sx - point.X) + dy * (line2.Sy - point.Y);

			// Unlike the point-to-segment distance, the position is not clamped, so the foot may
			// lie on the infinite extension of line2; example: line1 (0,2)-(10,2) and line2
			// (0,0)-(10,0) give foot (0,0) and distance 2.
			float upper2 = -upper / dd;

			float accurDx = upper2 * dx + line2.Sx;
			float accurDy = upper2 * dy + line2.Sy;
			return ((float)Math.Sqrt((accurDx - point.X) * (accurDx - point.X) + (accurDy - point.Y) * (accurDy - point.Y)));
		}

		/// <summary>
		/// 두 점 p1와 p2 사이의 거리를 구한다
		/// </summary>
		/// <param name="p1"></param>
		/// <param name="p2"></param>
		/// <returns></returns>
		public float GetDistanceFromPointToPoint(PointF p1, PointF p2)
		{
			float dx = p2.X - p1.X;
			float dy = p2.Y - p1.Y;
			return ((float)Math.Sqrt(dx * dx + dy * dy));
		}
		/// <summary>
		/// 점 point와 선분 line 사이의 거리를 구한다
		/// </summary>
		/// <param name="point"></param>
		/// <param name="line"></param>
		/// <returns></returns>
		public float GetDistanceFromPointToLine(PointF point, LineObject line)
		{
			float dx = line.Ex - line.Sx;			//벡터상의 x 성분
			float dy = line.Ey - line.Sy;			//벡터상의 y 성분

			float lengthSquared = dx * dx + dy * dy;		//line 벡터의 면적의 제곱에 해당.

			// Same math as the static version. For a zero-length line both the numerator and
			// lengthSquared are zero, so du and the returned distance are NaN, and every distance
			// < m_MaxDistance test then fails.
			float du = ((line.Sx - point.X) * dx + (line.Sy - point.Y) * dy) / lengthSquared;

			float adu = -du; //백분율 방식에 해당하는 u값을 구한다.
			if (adu < 0) adu = 0;
			else if (adu > 1) adu = 1;

			float minDx = adu * dx + line.Sx;
			float minDy = adu * dy + line.Sy;
			return ((float)Math.Sqrt((minDx - point.X) * (minDx - point.X) + (minDy - point.Y) * (minDy - point.Y)));
		}
		/// <summary>
		/// 두 선분 line1와 line2가 평행할 때 사이의 거리를 구한다
		/// </summary>
		/// <param name="line1"></param>
		/// <param name="line2"></param>
		/// <returns></returns>
		public float GetDistanceFromLineToLine(LineObject line1, LineObject line2)
		{
			//평행선이므로 Slope로 판단 가능
			if (Math.Abs(line1.Slope - line2.Slope) >= 0.01f) return(-1f); //-1.0f 두 선의 기울기가 0.01 이상 차이나면 평행선으로 볼 수 없다.


			PointF point = line1.Start;

			//line2 위에서 line1의 Start 점과 가장 가까운 점(수선의 발)을 찾는다.
			float dx = line2.Ex - line2.Sx;
			float dy = line2.Ey - line2.Sy;

			float dd = dx * dx + dy * dy;
			float upper = dx * (line2.Sx - point.X) + dy * (line2.Sy - point.Y);

			float upper2 = -upper / dd;

			float accurDx = upper2 * dx + line2.Sx;
			float accurDy = upper2 * dy + line2.Sy;
			return ((float)Math.Sqrt((accurDx - point.X) * (accurDx - point.X) + (accurDy - point.Y) * (accurDy - point.Y)));
		}

		/// <summary>
		/// 두 교점으로부터 두 선분이 이루는 각도를 구한다(static)
		/// </summary>
		/// <param name="line1"></param>
		/// <param name="line2"></param>
		/// <param name="p1"></param>
		/// <param name="p2"></param>
		/// <returns></returns>
		public static float GetAngleOfLines(LineObject line1, LineObject line2, PointF p1, PointF p2)
		{
			// Angles are taken from LineObject.GetAngle at the given points, and the difference is
			// folded so the smaller of the two possible angles is returned.
			float angle1 = line1.GetAngle(p1);
			float angle2 = line2.GetAngle(p2);

			float resultAngle = Math.Abs(angle1 - angle2);

			// Example of the fold: angles 350 and 10 differ by 340, which becomes 20.
			if (resultAngle > 180) resultAngle = 360F - resultAngle;

			return (resultAngle);
		}

		/// <summary>
		/// 교점으로부터 두 선분이 이루는 각도를 구한다(static)
		/// </summary>
		/// <param name="line1"></param>
		/// <param name="line2"></param>
		/// <returns></returns>
		public static float GetAngleOfLines(LineObject line1, LineObject line2)
		{
			// Intersection from GetCrossPoint with the true flag; single-precision Equals treats
			// NaN as equal to NaN, so the check below detects the no-crossing case.
			PointF cp = line1.GetCrossPoint(line2, true);

			//두 선분이 평행하면 교점이 없음
			if (cp.X.Equals(float.NaN)) return 0F;

			LineObject l1 = line1.Clone();
			LineObject l2 = line2.Clone();

			// Endpoint matching uses exact equality, so an intersection only fractionally away
			// from an endpoint still leads to the line being rebuilt.
			if (!l1.Start.Equals(cp) && !l1.End.Equals(cp))
			{
				//예각이 될 수 있도록 Start 혹은 End에 위치시킨다.
				if (DrawingPanel.GetDistanceFromPtoP(cp, line1.Start) < DrawingPanel.GetDistanceFromPtoP(cp, line1.End))
					l1 = new LineObject(line1.End, cp);
				else
					l1 = new LineObject(line1.Start, cp);
			}
			if (!l2.Start.Equals(cp) && !l2.End.Equals(cp))
			{
				//예각이 될 수 있도록 Start 혹은 End에 위치시킨다.
				if (DrawingPanel.GetDistanceFromPtoP(cp, line2.Start) < DrawingPanel.GetDistanceFromPtoP(cp, line2.End))
					l2 = new LineObject(line2.End, cp);
				else
					l2 = new LineObject(line2.Start, cp);
			}

			// Both working segments now end at cp, so both angles are measured from the same
			// vertex before the difference is folded into the range 0 to 180.
			float angle1 = l1.GetAngle(cp);
			float angle2 = l2.GetAngle(cp);

			float resultAngle = Math.Abs(angle1 - angle2);

			if (resultAngle > 180) resultAngle = 360F - resultAngle;

			return (resultAngle);
		}

		/// <summary>
		/// 선분의 회전. static
		/// </summary>
		/// <param name="line"></param>
		/// <param name="center"></param>
		/// <param name="angle"></param>
		/// <returns></returns>
		public static LineObject GetRotatedLine(LineObject line, PointF center, float angle)
		{
			// A zero angle returns the very same instance, not a new line, so the caller may share
			// it with the input.
			if (angle == 0) return (line);

			PointF start = GetRotatedPoint(line.Start, center, angle);
			PointF end = GetRotatedPoint(line.End, center, angle);

			return (new LineObject(start, end));
		}

		/// <summary>
		/// 점의 회전. static.
		/// </summary>
		/// <param name="point"></param>
		/// <param name="center"></param>
		/// <param name="angle"></param>
		/// <returns></returns>
		public static PointF GetRotatedPoint(PointF point, PointF center, float angle)
		{
			if (angle == 0) return (point);

			double tx = point.X;
			double ty = point.Y;

			tx -= center.X;
			ty -= center.Y;

			// Angle is in degrees and is converted to radians; example: rotating (2,0) about (0,0)
			// by 90 gives (0,2) with the formulas below.
			double r = Math.PI * angle / 180;
			double si = Math.Sin(r);
			double co = Math.Cos(r);
			// Exact sine and cosine for 180, 90 and -90 avoid tiny residues such as a cosine of
			// 6e-17, so axis-aligned rotations land on exact coordinates; other angles such as 270
			// use the computed values.
			if (angle == 180) { si = 0; co = -1; }
			else if (angle == 90) { si = 1; co = 0; }
			else if (angle == -90) { si = -1; co = 0; }

			// Standard 2D rotation of the offset from the center, after which the center is added
			// back.
			double x = tx * co - ty * si;
			double y = ty * co + tx * si;

			x += center.X;
			y += center.Y;

			return (new PointF((float)x, (float)y));
		}

		/// <summary>
		/// 여러 점의 회전. static.
		/// </summary>
		/// <param name="points"></param>
		/// <param name="center"></param>
		/// <param name="angle"></param>
		/// <returns></returns>
		public static PointF[] GetRotatedPoint(PointF[] points, PointF center, float angle)
		{
			// Produces a new array of the same length; an empty input gives an empty array, and
			// the input array is not modified.
			PointF[] rotatedPoints = new PointF[points.Length];
			for (int i = 0; i < points.Length; i++)
			{
				rotatedPoints[i] = GetRotatedPoint(points[i], center, angle);
			}

			return (rotatedPoints);
		}

		/// <summary>
		/// 주어진 사각형의 그림이 회전된 사각형. static
		/// </summary>
		/// <param name="rect"></param>
		/// <returns></returns>
		public static RectangleF SwapRectangle(RectangleF rect)
		{
			// The center is computed with Y minus half the height, so Y is treated as the top edge
			// with height running toward smaller Y; example: (0,10,4,2) has center (2,9) and
			// becomes location (1,11) with size 2 by 4, which keeps the same center under that
			// convention.
			PointF center = new PointF(rect.X + rect.Width / 2, rect.Y - rect.Height / 2);
			PointF rotatedLT = new PointF(center.X - rect.Height / 2, center.Y + rect.Width / 2);

			SizeF size = new SizeF(rect.Height, rect.Width);

			return (new RectangleF(rotatedLT, size));
		}

		/// <summary>
		/// 두 선분이 이루는 각의 이등분선(bisector)를 구한다
		/// </summary>
		/// <param name="line1"></param>
		/// <param name="line2"></param>
		/// <param name="length"></param>
		/// <returns></returns>
		public LineObject GetAngleBisector(LineObject line1, LineObject line2, float length)
		{
			// Returns null when the lines do not cross; otherwise both lines are reduced to
			// segments ending at the crossing point, in the same way as GetAngleOfLines.
			PointF cp = line1.GetCrossPoint(line2, true);

			//두 선분이 평행하면 교점이 없음
			if (float.IsNaN(cp.X)) return (null);

			LineObject l1 = line1.Clone();
			LineObject l2 = line2.Clone();

			if (!l1.Start.Equals(cp) && !l1.End.Equals(cp))
			{
				//예각이 될 수 있도록 Start 혹은 End에 위치시킨다.
				if (GetDistanceFromPointToPoint(cp, line1.Start) < GetDistanceFromPointToPoint(cp, line1.End))
					l1 = new LineObject(line1.End, cp);
				else
					l1 = new LineObject(line1.Start, cp);
			}
			if (!l2.Start.Equals(cp) && !l2.End.Equals(cp))
			{
				//예각이 될 수 있도록 Start 혹은 End에 위치시킨다.
				if (GetDistanceFromPointToPoint(cp, line2.Start) < GetDistanceFromPointToPoint(cp, line2.End))
					l2 = new LineObject(line2.End, cp);
				else
					l2 = new LineObject(line2.Start, cp);
			}

			float angle1 = l1.GetAngle(cp);
			float angle2 = l2.GetAngle(cp);

			float resultAngle = 0;

			// Averages the two angles and adds 180 when they differ by more than 180, so the
			// result points into the smaller angle; example: 30 and 90 give 60, while 350 and 10
			// give 10 + 170 + 180 = 360.
			if (angle1 > angle2)
			{
				if (angle1 - angle2 <= 180) resultAngle = angle2 + (angle1 - angle2) / 2;
				else resultAngle = angle2 + (angle1 - angle2) / 2 + 180;
			}
			else
			{
				if (angle2 - angle1 <= 180) resultAngle = angle1 + (angle2 - angle1) / 2;
				else resultAngle = angle1 + (angle2 - angle1) / 2 + 180;
			}

			// Only values above 360 are wrapped; exactly 360 stays and rotates the same as 0.
			if (resultAngle > 360) resultAngle -= 360;

			PointF start = cp;
			// The bisector starts at the crossing point and runs length units along X, then is
			// rotated about cp to the computed angle.
			PointF end = new PointF(cp.X + length, cp.Y);
			end = GetRotatedPoint(end, cp, resultAngle);

			LineObject bisector = new LineObject(start, end);

			return (bisector);
		}

		/// <summary>
		/// 두 교점의 중간값
		/// </summary>
		/// <param name="p1">교점1</param>
		/// <param name="p2">교점2</param>
		/// <returns>중간값</returns>
		public static PointF GetMidPoint(PointF p1, PointF p2)
		{
			// Component-wise average; example: (0,0) and (4,6) give (2,3).
			return (new PointF((p1.X + p2.X) / 2, (p1.Y + p2.Y) / 2));
		}

		/// <summary>
		/// 주어진 선분을 기준(축)으로 대칭된 점(커서 : p)을 찾아서 반환. 주어진 선분(line)이 null이면 대칭시키지 않고 입력한 점을 그대로 반환한다.
		/// </summary>
		/// <param name="p">대칭시킬 점</param>
		/// <param name="line">기준될 선분</param>
		/// <returns></returns>
		public static PointF GetInverted(PointF p, LineObject line)
		{
			// A null line gives the input point back unchanged.
			if (line == null) return (p);

			float x = p.X;
			float y = p.Y;
			// Mirrors only across horizontal or vertical lines; example: the horizontal line y = 5
			// maps (3,8) to (3,2). Any other slope returns the point's coordinates unchanged.
			if (line.IsHorizontal)
			{
				y -= line.Start.Y;
				y = -y;
				y += line.Start.Y;
			}
			else if (line.IsVertical)
			{
				x -= line.Start.X;
				x = -x;
				x += line.Start.X;
			}

			return (new PointF(x, y));
		}

		#endregion

		/// <summary>
		/// 현재마우스 위치에서 가장 가까운 사각형의 인덱스
		/// </summary>
		/// <param name="point"></param>
		/// <returns></returns>
		private int GetSelectedRectangleIndex(PointF point)
		{
			// Unlike the other lookups there is no distance or m_MaxDistance test here; a
			// rectangle qualifies only when the point lies inside it.
			int selectIndex = -1;

			if (m_Rectangles.Visible && m_Rectangles.Enabled)
			{
				bool isHilight = false;

				for (int i = 0; i < m_Rectangles.Count; i++)
				{
					RectangleObject rectangle = m_Rectangles[i];
					if (rectangle.Visible && rectangle.Enabled)
					{
						if (rectangle.HighLight == true) isHilight = true;

						// No minimum is kept, so when rectangles overlap the last containing index
						// wins, and the highlight pass below can replace it with the last
						// highlighted rectangle that contains the point.
						if (IsInside(point, rectangle.Rectangle)) selectIndex = i;
					}
				}

				//Highlight 상태를 우선순위로 판단한다.
				if (isHilight == true)
				{
					for (int i = 0; i < m_Rectangles.Count; i++)
					{
						RectangleObject rectangle = m_Rectangles[i];
						if (rectangle.Visible && rectangle.Enabled)
						{
							if (rectangle.HighLight == true)
							{
								if (IsInside(point, rectangle.Rectangle)) selectIndex = i;
							}
						}
					}
				}

			}

			return (selectIndex);
		}
		#endregion
	}
}
