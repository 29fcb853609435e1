/*
 * Renders the panel's line collection onto a GDI+ Graphics surface, one line at a time, optionally
 * limited to a set of layer names. For each line it first draws the body. A non-positive Thickness
 * gives a plain stroke. Otherwise the body is a filled or outlined polygon built in a local frame
 * that is translated to the line's origin and rotated by its angle, placed on top, on bottom or
 * centred, and centred bodies with GK or JT end shapes become profiles with blocks at their ends.
 * Start and end decorations are then drawn at the points the body branch left in _start and _end.
 * One Pen and one SolidBrush serve every line and decoration; they are reconfigured before each
 * use and disposed after the loop.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Resources;
using System.Windows.Forms;

namespace SYRALIO
{
	public partial class DrawingPanel : PictureBox
	{
		#region [Functions Area.(5)]

		#region DrawLines
		/// <summary>
		/// Draws the visible lines of m_Lines in collection order, so later lines paint over
		/// earlier ones. When layer is null all layers are drawn; otherwise a line is drawn only if
		/// its Layer is in the array, so an empty array draws nothing.
		/// </summary>
		private void DrawLines(Graphics g, string[] layer = null)
		{
			// A hidden collection draws nothing, even for lines that are individually marked
			// visible.
			if (m_Lines.Count == 0 || m_Lines.Visible == false) return;

			// _start and _end live outside the loop because the end shapes drawn after the body
			// use them. Every body branch sets both.
			PointF _start = new PointF();
			PointF _end = new PointF();

			// The collection's Color and Width only seed the pen and brush; each line sets its own
			// values before anything is drawn.
			Pen _pen = new Pen(m_Lines.Color, m_Lines.Width);
			SolidBrush _brush = new SolidBrush(m_Lines.Color);

			// Scratch values reused by the circle and square end shapes. The square shapes set
			// only rect.Size and then move the converted rectangle to the origin, so a Location
			// left over from a circle does not affect them.
			PointF topLeft = new PointF();
			RectangleF rect = new RectangleF();

			for (int k = 0; k < m_Lines.Count; k++)
			{
				if (m_Lines[k].Visible == false)
					continue;

				if (layer != null)
				{
					// This is the LINQ Contains on the array with default equality, so a line's
					// Layer must match one of the given names exactly, case included.
					if (!layer.Contains(m_Lines[k].Layer))
						continue;
				}

				// Per-line reset of colour, dash style and width. It overwrites whatever the
				// previous line's marker, opening or end shapes left on the shared pen.
				_pen.Color = m_Lines[k].Color;
				_pen.DashStyle = m_Lines[k].Style;
				// A RealWidth of zero means Width is used unscaled; otherwise RealWidth is
				// multiplied by m_Ratio. Example: m_Ratio 0.5 and RealWidth 4 give a pen width of
				// 2.
				if (m_Lines[k].RealWidth == 0)
				{
					_pen.Width = m_Lines[k].Width;
				}
				else
				{
					float _width = m_Ratio * m_Lines[k].RealWidth;
					// Only an exact zero product, for example when m_Ratio is 0, is raised to 1; a
					// small product such as 0.2 is kept as it is.
					if (_width == 0)
						_width = 1;
					_pen.Width = _width;
				}

				// A positive Thickness turns the body into a band polygon, and Location decides
				// whether the band lies on one side of the line, on the other, or straddles it.
				// Zero or negative Thickness falls through to the single stroke in the else
				// branch.
				if (m_Lines[k].Thickness > 0)
				{
					// The band lies on the positive local y side of the axis. The polygon is built
					// for a horizontal copy of the line with the same length, starting at Start,
					// and the Graphics transform rotates it into place. Local x is therefore the
					// distance along the line and local y the distance across it.
					if (m_Lines[k].Location == LineLocationEnum.Top)//윗쪽
					{
						var length = m_Lines[k].GetLength();
						_start = m_Lines[k].Start;
						var line = new LineObject(_start, new PointF(_start.X + length, _start.Y));
						// _end keeps the real End for the end decorations below; the horizontal
						// copy is used only for the polygon geometry.
						_end = m_Lines[k].End;
						line.ExtStartLength = m_Lines[k].ExtStartLength;//startpoint + = 연장
						line.ExtEndLength = m_Lines[k].ExtEndLength;

						// The translation comes first, so the rotation turns about Start. The
						// angle is negated because GDI+ treats positive RotateTransform angles as
						// clockwise on its y-down surface.
						var pt0 = ConvertToUcs(_start);
						g.TranslateTransform(pt0.X, pt0.Y);
						var angle = m_Lines[k].GetAngle();
						if (angle != 0)
							g.RotateTransform(-angle);

						var thickness = m_Lines[k].Thickness;

						// For angles above 90 and up to 270 the thickness is negated. Example: at
						// 180 degrees the half turn maps local -thickness to the screen side where
						// +thickness falls for a 0-degree line, so the band stays on the same
						// screen side.
						if (90 < angle && angle <= 270) thickness = -thickness;

						// Corners 0 and 3 lie on the axis (y 0) and corners 1 and 2 on the far
						// edge. Along x the band runs from -ExtStartLength to length +
						// ExtEndLength, so the extensions carry it past both ends. Example: length
						// 100 with extensions 5 and 10 spans x -5 to 110 before conversion.
						Point[] pts = {
							 new Point(ConvertToUcs(-line.ExtStartLength), 0),//left top or left bottom
							 new Point(ConvertToUcs(-line.ExtStartLength), ConvertToUcs(thickness)),//left bottom or left top
							 new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtEndLength), ConvertToUcs(thickness)),//right bottom or right top
							 new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtEndLength), 0)//right top or right bottom
						 };

						// An acute start slides one start corner inward by Thickness, cutting the
						// end on a slant whose run equals the band height. In every band branch
						// UpperAcute moves the corner with the larger local y and LowerAcute the
						// one with the smaller. The unsigned Thickness is used for x even when
						// thickness was negated.
						if (m_Lines[k].StartShape == LineEndShapeEnum.UpperAcute)//상위 빗변
							pts[1] = new Point(ConvertToUcs(m_Lines[k].Thickness - line.ExtStartLength), ConvertToUcs(thickness));
						else if (m_Lines[k].StartShape == LineEndShapeEnum.LowerAcute)//하위 빗변
							pts[0] = new Point(ConvertToUcs(m_Lines[k].Thickness - line.ExtStartLength), 0);

						// The end follows the same rule, with the corner moved back toward the
						// start by Thickness.
						if (m_Lines[k].EndShape == LineEndShapeEnum.UpperAcute)//상위 빗변
							pts[2] = new Point(ConvertToUcs(line.End.X - line.Start.X - m_Lines[k].Thickness + line.ExtEndLength), ConvertToUcs(thickness));
						else if (m_Lines[k].EndShape == LineEndShapeEnum.LowerAcute)//하위 빗변
							pts[3] = new Point(ConvertToUcs(line.End.X - line.Start.X - m_Lines[k].Thickness + line.ExtEndLength), 0);

						// IsFill picks a solid band in FillColor; otherwise the outline is drawn
						// with this line's pen.
						_brush.Color = m_Lines[k].FillColor;
						if (m_Lines[k].IsFill)
							g.FillPolygon(_brush, pts);
						else
							g.DrawPolygon(_pen, pts);

						// The marker is one long edge of the band, drawn in MarkerColor at
						// MarkerWidth. Whether Start equals the line's Bottom point and the
						// LeftTopMarker flag together choose between the axis edge (pts 0 to 3)
						// and the far edge (pts 1 to 2). Acute cuts already applied to pts shorten
						// that edge.
						if (m_Lines[k].ShowMarker)
						{
							_pen.Color = m_Lines[k].MarkerColor;
							_pen.Width = m_Lines[k].MarkerWidth;
							if (m_Lines[k].Bottom.Equals(_start))
							{
								if (m_Lines[k].LeftTopMarker)
									g.DrawLine(_pen, pts[0], pts[3]);
								else
									g.DrawLine(_pen, pts[1], pts[2]);
							}
							else
							{
								if (m_Lines[k].LeftTopMarker)
									g.DrawLine(_pen, pts[1], pts[2]);
								else
									g.DrawLine(_pen, pts[0], pts[3]);
							}
						}
						// Each opening is a rectangle across the full band height, from open.Start
						// to open.Start + open.Length, measured along the line from Start and
						// ignoring the start extension. This loop overwrites pts, so the marker
						// has to be drawn before it. Example: Start 20 and Length 30 cover x 20 to
						// 50.
						for (int n = 0; n < m_Lines[k].Opens.Count; n++)
						{
							var open = m_Lines[k].Opens[n];

							pts[0] = new Point(ConvertToUcs(open.Start), 0);
							pts[1] = new Point(ConvertToUcs(open.Start), ConvertToUcs(thickness));
							pts[2] = new Point(ConvertToUcs(open.Start + open.Length), ConvertToUcs(thickness));
							pts[3] = new Point(ConvertToUcs(open.Start + open.Length), 0);

							// A filled opening paints over the band in its own FillColor; an
							// outlined one draws its edges only.
							if (open.IsFill)
							{
								_brush.Color = open.FillColor;
								g.FillPolygon(_brush, pts);
							}
							else
							{
								_pen.Color = open.Color;
								// Outlined openings use the line's unscaled Width, not the
								// RealWidth-derived width the band was drawn with.
								_pen.Width = m_Lines[k].Width;
								g.DrawPolygon(_pen, pts);
								// The cross is both diagonals of the opening rectangle.
								if (open.ShowCrossLine)//어라운드
								{
									g.DrawLine(_pen, pts[0], pts[2]);
									g.DrawLine(_pen, pts[1], pts[3]);
								}
							}
						}

						// ResetTransform restores the identity matrix, so any transform the caller
						// had set on g is discarded along with this translation and rotation.
						g.ResetTransform();
					}
					else if (m_Lines[k].Location == LineLocationEnum.Bottom)//아래쪽
					{
						// Mirror of the Top branch with the band on the negative local y side.
						// Every y that Top places at thickness sits at -thickness here, and the
						// same angle-based sign flip applies.
						var length = m_Lines[k].GetLength();
						_start = m_Lines[k].Start;
						var line = new LineObject(_start, new PointF(_start.X + length, _start.Y));
						_end = m_Lines[k].End;
						line.ExtStartLength = m_Lines[k].ExtStartLength;//startpoint + = 연장
						line.ExtEndLength = m_Lines[k].ExtEndLength;
						var pt0 = ConvertToUcs(_start);
						g.TranslateTransform(pt0.X, pt0.Y);
						var angle = m_Lines[k].GetAngle();
						if (angle != 0)
							g.RotateTransform(-angle);

						var thickness = m_Lines[k].Thickness;

						if (90 < angle && angle <= 270) thickness = -thickness;

						Point[] pts = {
							 new Point(ConvertToUcs(-line.ExtStartLength), 0),//left top or left bottom
							 new Point(ConvertToUcs(-line.ExtStartLength), ConvertToUcs(-thickness)),//left bottom or left top
							 new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtEndLength), ConvertToUcs(-thickness)),//right bottom or right top
							 new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtEndLength), 0)//right top or right bottom
						 };

						// With the band mirrored, UpperAcute now moves the axis corner pts[0] and
						// LowerAcute the far corner pts[1], which again are the larger-y and
						// smaller-y corners.
						if (m_Lines[k].StartShape == LineEndShapeEnum.UpperAcute)//상위 빗변
							pts[0] = new Point(ConvertToUcs(m_Lines[k].Thickness - line.ExtStartLength), 0);
						else if (m_Lines[k].StartShape == LineEndShapeEnum.LowerAcute)//하위 빗변
							pts[1] = new Point(ConvertToUcs(m_Lines[k].Thickness - line.ExtStartLength), ConvertToUcs(-thickness));

						// The end cut moves pts[3] or pts[2] back toward the start by Thickness.
						if (m_Lines[k].EndShape == LineEndShapeEnum.UpperAcute)//상위 빗변
							pts[3] = new Point(ConvertToUcs(line.End.X - line.Start.X - m_Lines[k].Thickness + line.ExtEndLength), 0);
						else if (m_Lines[k].EndShape == LineEndShapeEnum.LowerAcute)//하위 빗변
							pts[2] = new Point(ConvertToUcs(line.End.X - line.Start.X - m_Lines[k].Thickness + line.ExtEndLength), ConvertToUcs(-thickness));

						_brush.Color = m_Lines[k].FillColor;
						if (m_Lines[k].IsFill)
							g.FillPolygon(_brush, pts);
						else
							g.DrawPolygon(_pen, pts);

						if (m_Lines[k].ShowMarker)
						{
							_pen.Color = m_Lines[k].MarkerColor;
							_pen.Width = m_Lines[k].MarkerWidth;
							// Same index pairs as Top: pts 0 to 3 is still the axis edge and pts 1
							// to 2 the far edge, now on the negative side.
							if (m_Lines[k].Bottom.Equals(_start))
							{
								if (m_Lines[k].LeftTopMarker)
									g.DrawLine(_pen, pts[0], pts[3]);
								else
									g.DrawLine(_pen, pts[1], pts[2]);
							}
							else
							{
								if (m_Lines[k].LeftTopMarker)
									g.DrawLine(_pen, pts[1], pts[2]);
								else
									g.DrawLine(_pen, pts[0], pts[3]);
							}
						}
						// Openings span from the axis to -thickness, matching this band.
						for (int n = 0; n < m_Lines[k].Opens.Count; n++)
						{
							var open = m_Lines[k].Opens[n];

							pts[0] = new Point(ConvertToUcs(open.Start), 0);
							pts[1] = new Point(ConvertToUcs(open.Start), ConvertToUcs(-thickness));
							pts[2] = new Point(ConvertToUcs(open.Start + open.Length), ConvertToUcs(-thickness));
							pts[3] = new Point(ConvertToUcs(open.Start + open.Length), 0);

							if (open.IsFill)
							{
								_brush.Color = open.FillColor;
								g.FillPolygon(_brush, pts);
							}
							else
							{
								_pen.Color = open.Color;
								_pen.Width = m_Lines[k].Width;
								g.DrawPolygon(_pen, pts);
								if (open.ShowCrossLine)//어라운드
								{
									g.DrawLine(_pen, pts[0], pts[2]);
									g.DrawLine(_pen, pts[1], pts[3]);
								}
							}
						}
						// Returns g to identity before the end decorations set up their own
						// transforms.
						g.ResetTransform();

					}
					else//중앙
					{
						// A centred line whose start or end shape name contains GK or JT is drawn
						// as a profile with end blocks. The test is on the enum name text, so any
						// shape name containing either letter pair takes this path.
						if (m_Lines[k].StartShape.ToString().IndexOf("GK") != -1 ||
							m_Lines[k].StartShape.ToString().IndexOf("JT") != -1 ||
							m_Lines[k].EndShape.ToString().IndexOf("GK") != -1 ||
							m_Lines[k].EndShape.ToString().IndexOf("JT") != -1)
						{
							LineObject line = null;
							var length = m_Lines[k].GetLength();
							float _angle = 0;
							// The profile is laid out from the Left point: Start if it equals
							// Left, otherwise End, and the rotation angle comes from GetAngle with
							// that point. The LeftSize block therefore sits at the local origin
							// and the RightSize block at the far end.
							if (m_Lines[k].Start.Equals(m_Lines[k].Left))
							{
								_start = m_Lines[k].Start;
								_end = new PointF(_start.X + length, _start.Y);
								_angle = m_Lines[k].GetAngle(m_Lines[k].Start);
							}
							else
							{
								_start = m_Lines[k].End;
								_end = new PointF(_start.X + length, _start.Y);
								_angle = m_Lines[k].GetAngle(m_Lines[k].End);
							}

							line = new LineObject(_start, _end);
							// Profiles use the left/right extension pair, not the start/end pair
							// used by the other bodies.
							line.ExtLeftTopLength = m_Lines[k].ExtLeftTopLength;//startpoint + = 연장
							line.ExtRightBottomLength = m_Lines[k].ExtRightBottomLength;

							// pt0 has to be taken here, while _start still holds the left point.
							// The next two lines replace _start and _end with the real Start and
							// End.
							var pt0 = ConvertToUcs(_start);
							// The end shapes after the body are drawn at the line's own ends.
							_start = m_Lines[k].Start;
							_end = m_Lines[k].End;
							g.TranslateTransform(pt0.X, pt0.Y);
							if (_angle != 0)
								g.RotateTransform(-_angle);

							var thickness = m_Lines[k].Thickness;
							// LeftShape and RightShape choose the outline. Each profile has a
							// centre band from -thickness/2 to +thickness/2. An upper block runs
							// from the +thickness/2 edge out to -(Size.Height - thickness/2),
							// which makes it Size.Height tall on the negative-y side, and a lower
							// block mirrors it. Example: thickness 2 and LeftSize 10 x 8 give a
							// left block over x 0 to 10 and y +1 to -7.
							if (m_Lines[k].LeftShape == LineEndShapeEnum.GKupper)
							{
								if (m_Lines[k].RightShape == LineEndShapeEnum.GKupper)
								{
									// The eight corners run along the +thickness/2 edge from left
									// to right, out to the right block's tip, back to the
									// -thickness/2 edge, across to the left block, and out to its
									// tip.
									Point[] pts = {
									new Point(ConvertToUcs(-line.ExtLeftTopLength), ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), -ConvertToUcs(m_Lines[k].RightSize.Height - thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength - m_Lines[k].RightSize.Width), -ConvertToUcs(m_Lines[k].RightSize.Height - thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength - m_Lines[k].RightSize.Width), -ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(-line.ExtLeftTopLength + m_Lines[k].LeftSize.Width), -ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(-line.ExtLeftTopLength + m_Lines[k].LeftSize.Width), -ConvertToUcs(m_Lines[k].LeftSize.Height - thickness / 2)),
									new Point(ConvertToUcs(-line.ExtLeftTopLength), -ConvertToUcs(m_Lines[k].LeftSize.Height - thickness / 2))
								 };

									_brush.Color = m_Lines[k].FillColor;
									if (m_Lines[k].IsFill)
										g.FillPolygon(_brush, pts);
									else
										g.DrawPolygon(_pen, pts);

									// The transform is reset inside each shape branch, before the
									// end decorations.
									g.ResetTransform();
								}
								else if (m_Lines[k].RightShape == LineEndShapeEnum.JTupper)
								{
									// The outline is the same as GK at both ends; JT differs only
									// by the line drawn afterward.
									Point[] pts = {
									new Point(ConvertToUcs(-line.ExtLeftTopLength), ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), -ConvertToUcs(m_Lines[k].RightSize.Height - thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength - m_Lines[k].RightSize.Width), -ConvertToUcs(m_Lines[k].RightSize.Height - thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength - m_Lines[k].RightSize.Width), -ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(-line.ExtLeftTopLength + m_Lines[k].LeftSize.Width), -ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(-line.ExtLeftTopLength + m_Lines[k].LeftSize.Width), -ConvertToUcs(m_Lines[k].LeftSize.Height - thickness / 2)),
									new Point(ConvertToUcs(-line.ExtLeftTopLength), -ConvertToUcs(m_Lines[k].LeftSize.Height - thickness / 2))
								};

									_brush.Color = m_Lines[k].FillColor;
									if (m_Lines[k].IsFill)
										g.FillPolygon(_brush, pts);
									else
										g.DrawPolygon(_pen, pts);

									// A JT block is marked by a line on the band's -thickness/2
									// edge, running from the end inward over 80% of the block
									// width. Example: length 100, no extension and RightSize.Width
									// 10 give a line from x 92 to 100.
									pts[0] = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength - 0.8f * m_Lines[k].RightSize.Width), -ConvertToUcs(thickness / 2));
									pts[1] = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), -ConvertToUcs(thickness / 2));
									g.DrawLine(_pen, pts[0], pts[1]);

									g.ResetTransform();
								}
								else
								{
									// Any other RightShape, including the lower kinds, leaves the
									// right end square. Six corners trace the band and the left
									// block only.
									Point[] pts = {
									new Point(ConvertToUcs(-line.ExtLeftTopLength), ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), -ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(-line.ExtLeftTopLength + m_Lines[k].LeftSize.Width), -ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(-line.ExtLeftTopLength + m_Lines[k].LeftSize.Width), -ConvertToUcs(m_Lines[k].LeftSize.Height - thickness / 2)),
									new Point(ConvertToUcs(-line.ExtLeftTopLength), -ConvertToUcs(m_Lines[k].LeftSize.Height - thickness / 2))
								 };

									_brush.Color = m_Lines[k].FillColor;
									if (m_Lines[k].IsFill)
										g.FillPolygon(_brush, pts);
									else
										g.DrawPolygon(_pen, pts);

									g.ResetTransform();
								}
							}
							else if (m_Lines[k].LeftShape == LineEndShapeEnum.GKlower)
							{
								// Lower profile: a mirror of GKupper, with the band edges swapped
								// in sign and the blocks extending toward positive local y.
								if (m_Lines[k].RightShape == LineEndShapeEnum.GKlower)
								{
									Point[] pts = {
									new Point(ConvertToUcs(-line.ExtLeftTopLength), -ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), -ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), ConvertToUcs(m_Lines[k].RightSize.Height - thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength - m_Lines[k].RightSize.Width), ConvertToUcs(m_Lines[k].RightSize.Height - thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength - m_Lines[k].RightSize.Width), ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(-line.ExtLeftTopLength + m_Lines[k].LeftSize.Width), ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(-line.ExtLeftTopLength + m_Lines[k].LeftSize.Width), ConvertToUcs(m_Lines[k].LeftSize.Height - thickness / 2)),
									new Point(ConvertToUcs(-line.ExtLeftTopLength), ConvertToUcs(m_Lines[k].LeftSize.Height - thickness / 2))
									};

									_brush.Color = m_Lines[k].FillColor;
									if (m_Lines[k].IsFill)
										g.FillPolygon(_brush, pts);
									else
										g.DrawPolygon(_pen, pts);

									g.ResetTransform();
								}
								else if (m_Lines[k].RightShape == LineEndShapeEnum.JTlower)
								{
									Point[] pts = {
									new Point(ConvertToUcs(-line.ExtLeftTopLength), -ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), -ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), ConvertToUcs(m_Lines[k].RightSize.Height - thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength - m_Lines[k].RightSize.Width), ConvertToUcs(m_Lines[k].RightSize.Height - thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength - m_Lines[k].RightSize.Width), ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(-line.ExtLeftTopLength + m_Lines[k].LeftSize.Width), ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(-line.ExtLeftTopLength + m_Lines[k].LeftSize.Width), ConvertToUcs(m_Lines[k].LeftSize.Height - thickness / 2)),
									new Point(ConvertToUcs(-line.ExtLeftTopLength), ConvertToUcs(m_Lines[k].LeftSize.Height - thickness / 2))
									};

									_brush.Color = m_Lines[k].FillColor;
									if (m_Lines[k].IsFill)
										g.FillPolygon(_brush, pts);
									else
										g.DrawPolygon(_pen, pts);

									// For a lower JT block the line lies on the +thickness/2 edge.
									pts[0] = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength - 0.8f * m_Lines[k].RightSize.Width), ConvertToUcs(thickness / 2));
									pts[1] = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), ConvertToUcs(thickness / 2));
									g.DrawLine(_pen, pts[0], pts[1]);

									g.ResetTransform();
								}
								else
								{
									// The right end is square here; only the lower left block is
									// drawn.
									Point[] pts = {
									new Point(ConvertToUcs(-line.ExtLeftTopLength), -ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), -ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(-line.ExtLeftTopLength + m_Lines[k].LeftSize.Width), ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(-line.ExtLeftTopLength + m_Lines[k].LeftSize.Width), ConvertToUcs(m_Lines[k].LeftSize.Height - thickness / 2)),
									new Point(ConvertToUcs(-line.ExtLeftTopLength), ConvertToUcs(m_Lines[k].LeftSize.Height - thickness / 2))
								};

									_brush.Color = m_Lines[k].FillColor;
									if (m_Lines[k].IsFill)
										g.FillPolygon(_brush, pts);
									else
										g.DrawPolygon(_pen, pts);

									g.ResetTransform();
								}
							}
							else if (m_Lines[k].LeftShape == LineEndShapeEnum.JTupper)
							{
								if (m_Lines[k].RightShape == LineEndShapeEnum.GKupper)
								{
									// A JTupper left end with a GKupper right end uses the full
									// two-block upper outline.
									Point[] pts =
									{
									new Point(ConvertToUcs(-line.ExtLeftTopLength), ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), -ConvertToUcs(m_Lines[k].RightSize.Height - thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength - m_Lines[k].RightSize.Width), -ConvertToUcs(m_Lines[k].RightSize.Height - thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength - m_Lines[k].RightSize.Width), -ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(-line.ExtLeftTopLength + m_Lines[k].LeftSize.Width), -ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(-line.ExtLeftTopLength + m_Lines[k].LeftSize.Width), -ConvertToUcs(m_Lines[k].LeftSize.Height - thickness / 2)),
									new Point(ConvertToUcs(-line.ExtLeftTopLength), -ConvertToUcs(m_Lines[k].LeftSize.Height - thickness / 2))
								 };

									_brush.Color = m_Lines[k].FillColor;
									if (m_Lines[k].IsFill)
										g.FillPolygon(_brush, pts);
									else
										g.DrawPolygon(_pen, pts);

									// The left JT line runs from the left tip over 80% of
									// LeftSize.Width on the -thickness/2 edge. It is drawn after
									// the outline so it shows on top of a filled shape.
									pts[0] = new Point(ConvertToUcs(-line.ExtLeftTopLength), -ConvertToUcs(thickness / 2));
									pts[1] = new Point(ConvertToUcs(-line.ExtLeftTopLength + 0.8f * m_Lines[k].LeftSize.Width), -ConvertToUcs(thickness / 2));
									g.DrawLine(_pen, pts[0], pts[1]);

									g.ResetTransform();
								}
								else if (m_Lines[k].RightShape == LineEndShapeEnum.JTupper)
								{
									// Both ends are JTupper, so each block gets its own 80% line
									// after the outline.
									Point[] pts =
									{
									new Point(ConvertToUcs(-line.ExtLeftTopLength), ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), -ConvertToUcs(m_Lines[k].RightSize.Height - thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength-m_Lines[k].RightSize.Width), -ConvertToUcs(m_Lines[k].RightSize.Height - thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength-m_Lines[k].RightSize.Width), -ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(-line.ExtLeftTopLength + m_Lines[k].LeftSize.Width), -ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(-line.ExtLeftTopLength + m_Lines[k].LeftSize.Width), -ConvertToUcs(m_Lines[k].LeftSize.Height - thickness / 2)),
									new Point(ConvertToUcs(-line.ExtLeftTopLength), -ConvertToUcs(m_Lines[k].LeftSize.Height - thickness / 2))
								 };

									_brush.Color = m_Lines[k].FillColor;
									if (m_Lines[k].IsFill)
										g.FillPolygon(_brush, pts);
									else
										g.DrawPolygon(_pen, pts);

									pts[0] = new Point(ConvertToUcs(-line.ExtLeftTopLength), -ConvertToUcs(thickness / 2));
									pts[1] = new Point(ConvertToUcs(-line.ExtLeftTopLength + 0.8f * m_Lines[k].LeftSize.Width), -ConvertToUcs(thickness / 2));
									g.DrawLine(_pen, pts[0], pts[1]);
									if (m_Lines[k].RightShape == LineEndShapeEnum.JTupper)
									{
										// The right JT line mirrors the left one at the far end of
										// the band.
										pts[0] = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength - 0.8f * m_Lines[k].RightSize.Width), -ConvertToUcs(thickness / 2));
										pts[1] = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), -ConvertToUcs(thickness / 2));
										g.DrawLine(_pen, pts[0], pts[1]);
									}
									g.ResetTransform();
								}
								else
								{
									// Any other RightShape gives a square right end, with only the
									// left JT block and its line.
									Point[] pts = {
									new Point(ConvertToUcs(-line.ExtLeftTopLength), ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), -ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(-line.ExtLeftTopLength + m_Lines[k].LeftSize.Width), -ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(-line.ExtLeftTopLength + m_Lines[k].LeftSize.Width), -ConvertToUcs(m_Lines[k].LeftSize.Height - thickness / 2)),
									new Point(ConvertToUcs(-line.ExtLeftTopLength), -ConvertToUcs(m_Lines[k].LeftSize.Height - thickness / 2))
							 };

									_brush.Color = m_Lines[k].FillColor;
									if (m_Lines[k].IsFill)
										g.FillPolygon(_brush, pts);
									else
										g.DrawPolygon(_pen, pts);

									pts[0] = new Point(ConvertToUcs(-line.ExtLeftTopLength), -ConvertToUcs(thickness / 2));
									pts[1] = new Point(ConvertToUcs(-line.ExtLeftTopLength + 0.8f * m_Lines[k].LeftSize.Width), -ConvertToUcs(thickness / 2));
									g.DrawLine(_pen, pts[0], pts[1]);

									g.ResetTransform();
								}
							}
							else if (m_Lines[k].LeftShape == LineEndShapeEnum.JTlower)
							{
								// A JTlower left end uses the two-block lower outline when the
								// right end is GKlower or JTlower; the right JT line is added only
								// for JTlower.
								if (m_Lines[k].RightShape == LineEndShapeEnum.GKlower || m_Lines[k].RightShape == LineEndShapeEnum.JTlower)
								{
									Point[] pts = {
									new Point(ConvertToUcs(-line.ExtLeftTopLength), -ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), -ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), ConvertToUcs(m_Lines[k].RightSize.Height - thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength - m_Lines[k].RightSize.Width), ConvertToUcs(m_Lines[k].RightSize.Height - thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength - m_Lines[k].RightSize.Width), ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(-line.ExtLeftTopLength + m_Lines[k].LeftSize.Width), ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(-line.ExtLeftTopLength + m_Lines[k].LeftSize.Width), ConvertToUcs(m_Lines[k].LeftSize.Height - thickness / 2)),
									new Point(ConvertToUcs(-line.ExtLeftTopLength), ConvertToUcs(m_Lines[k].LeftSize.Height - thickness / 2))
									};

									_brush.Color = m_Lines[k].FillColor;
									if (m_Lines[k].IsFill)
										g.FillPolygon(_brush, pts);
									else
										g.DrawPolygon(_pen, pts);

									// The left JT line for a lower block lies on the +thickness/2
									// edge.
									pts[0] = new Point(ConvertToUcs(-line.ExtLeftTopLength), ConvertToUcs(thickness / 2));
									pts[1] = new Point(ConvertToUcs(-line.ExtLeftTopLength + 0.8f * m_Lines[k].LeftSize.Width), ConvertToUcs(thickness / 2));
									g.DrawLine(_pen, pts[0], pts[1]);

									if (m_Lines[k].RightShape == LineEndShapeEnum.JTlower)
									{
										pts[0] = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength - 0.8f * m_Lines[k].RightSize.Width), ConvertToUcs(thickness / 2));
										pts[1] = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), ConvertToUcs(thickness / 2));
										g.DrawLine(_pen, pts[0], pts[1]);
									}
									g.ResetTransform();
								}
								else
								{
									// Any other right shape leaves the right end square, with only
									// the left block and its line.
									Point[] pts = {
									new Point(ConvertToUcs(-line.ExtLeftTopLength), -ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), -ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(-line.ExtLeftTopLength + m_Lines[k].LeftSize.Width), ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(-line.ExtLeftTopLength + m_Lines[k].LeftSize.Width), ConvertToUcs(m_Lines[k].LeftSize.Height - thickness / 2)),
									new Point(ConvertToUcs(-line.ExtLeftTopLength), ConvertToUcs(m_Lines[k].LeftSize.Height - thickness / 2))
									};

									_brush.Color = m_Lines[k].FillColor;
									if (m_Lines[k].IsFill)
										g.FillPolygon(_brush, pts);
									else
										g.DrawPolygon(_pen, pts);

									pts[0] = new Point(ConvertToUcs(-line.ExtLeftTopLength), ConvertToUcs(thickness / 2));
									pts[1] = new Point(ConvertToUcs(-line.ExtLeftTopLength + 0.8f * m_Lines[k].LeftSize.Width), ConvertToUcs(thickness / 2));
									g.DrawLine(_pen, pts[0], pts[1]);

									g.ResetTransform();
								}
							}
							else
							{
								// LeftShape is none of the four block kinds here, so the left end
								// is square and only RightShape can add a block.
								if (m_Lines[k].RightShape == LineEndShapeEnum.GKupper)
								{
									// Six corners: a square left end and an upper block at the
									// right end.
									Point[] pts = {
									new Point(ConvertToUcs(-line.ExtLeftTopLength), ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), -ConvertToUcs(m_Lines[k].RightSize.Height - thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength - m_Lines[k].RightSize.Width), -ConvertToUcs(m_Lines[k].RightSize.Height - thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength - m_Lines[k].RightSize.Width), -ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(-line.ExtLeftTopLength), -ConvertToUcs(thickness / 2))
							 };

									_brush.Color = m_Lines[k].FillColor;
									if (m_Lines[k].IsFill)
										g.FillPolygon(_brush, pts);
									else
										g.DrawPolygon(_pen, pts);

									g.ResetTransform();
								}
								else if (m_Lines[k].RightShape == LineEndShapeEnum.JTupper)
								{
									Point[] pts =
									{
									new Point(ConvertToUcs(-line.ExtLeftTopLength), ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), -ConvertToUcs(m_Lines[k].RightSize.Height - thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength - m_Lines[k].RightSize.Width), -ConvertToUcs(m_Lines[k].RightSize.Height - thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength - m_Lines[k].RightSize.Width), -ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(-line.ExtLeftTopLength), -ConvertToUcs(thickness / 2))
								 };

									_brush.Color = m_Lines[k].FillColor;
									if (m_Lines[k].IsFill)
										g.FillPolygon(_brush, pts);
									else
										g.DrawPolygon(_pen, pts);

									// The right JT line sits on the -thickness/2 edge, matching
									// the upper block.
									pts[0] = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength - 0.8f * m_Lines[k].RightSize.Width), -ConvertToUcs(thickness / 2));
									pts[1] = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), -ConvertToUcs(thickness / 2));
									g.DrawLine(_pen, pts[0], pts[1]);

									g.ResetTransform();
								}
								else if (m_Lines[k].RightShape == LineEndShapeEnum.GKlower)
								{
									// Six corners for a square left end and a lower right block.
									Point[] pts =
									{
									new Point(ConvertToUcs(-line.ExtLeftTopLength), -ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), -ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), ConvertToUcs(m_Lines[k].RightSize.Height - thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength - m_Lines[k].RightSize.Width), ConvertToUcs(m_Lines[k].RightSize.Height - thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength - m_Lines[k].RightSize.Width), ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(-line.ExtLeftTopLength), ConvertToUcs(thickness / 2))
							 };

									_brush.Color = m_Lines[k].FillColor;
									if (m_Lines[k].IsFill)
										g.FillPolygon(_brush, pts);
									else
										g.DrawPolygon(_pen, pts);

									g.ResetTransform();
								}
								else if (m_Lines[k].RightShape == LineEndShapeEnum.JTlower)
								{
									Point[] pts =
									{
									new Point(ConvertToUcs(-line.ExtLeftTopLength), -ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), -ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), ConvertToUcs(m_Lines[k].RightSize.Height - thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength - m_Lines[k].RightSize.Width), ConvertToUcs(m_Lines[k].RightSize.Height - thickness / 2)),
									new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength - m_Lines[k].RightSize.Width), ConvertToUcs(thickness / 2)),
									new Point(ConvertToUcs(-line.ExtLeftTopLength), ConvertToUcs(thickness / 2))
							 };

									_brush.Color = m_Lines[k].FillColor;
									if (m_Lines[k].IsFill)
										g.FillPolygon(_brush, pts);
									else
										g.DrawPolygon(_pen, pts);

									// For the lower JT block the line sits on the +thickness/2
									// edge.
									pts[0] = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength - 0.8f * m_Lines[k].RightSize.Width), ConvertToUcs(thickness / 2));
									pts[1] = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), ConvertToUcs(thickness / 2));
									g.DrawLine(_pen, pts[0], pts[1]);

									g.ResetTransform();
								}
							}
						}
						else
						{
							// A plain centred band uses the same construction as Top and Bottom,
							// symmetric about the axis. Because of that symmetry no angle-based
							// sign flip is applied.
							var length = m_Lines[k].GetLength();
							_start = m_Lines[k].Start;
							var line = new LineObject(_start, new PointF(_start.X + length, _start.Y));
							_end = m_Lines[k].End;
							line.ExtStartLength = m_Lines[k].ExtStartLength;//startpoint + = 연장
							line.ExtEndLength = m_Lines[k].ExtEndLength;

							var pt0 = ConvertToUcs(_start);
							g.TranslateTransform(pt0.X, pt0.Y);
							var angle = m_Lines[k].GetAngle();
							if (angle != 0)
								g.RotateTransform(-angle);

							var thickness = m_Lines[k].Thickness;
							// Corners 0 and 3 lie on the -thickness/2 edge and corners 1 and 2 on
							// the +thickness/2 edge.
							Point[] pts = {
							 new Point(ConvertToUcs(-line.ExtStartLength), -ConvertToUcs(thickness / 2)),
							 new Point(ConvertToUcs(-line.ExtStartLength), ConvertToUcs(thickness / 2)),
							 new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtEndLength), ConvertToUcs(thickness / 2)),
							 new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtEndLength), -ConvertToUcs(thickness / 2))
						 };

							// The acute cut runs Thickness along x across the whole band height,
							// so a centred band gets the same slant as a one-sided band of equal
							// Thickness.
							if (m_Lines[k].StartShape == LineEndShapeEnum.UpperAcute)//상위 빗변
								pts[1] = new Point(ConvertToUcs(m_Lines[k].Thickness - line.ExtStartLength), ConvertToUcs(thickness / 2));
							else if (m_Lines[k].StartShape == LineEndShapeEnum.LowerAcute)//하위 빗변
								pts[0] = new Point(ConvertToUcs(m_Lines[k].Thickness - line.ExtStartLength), -ConvertToUcs(thickness / 2));

							if (m_Lines[k].EndShape == LineEndShapeEnum.UpperAcute)//상위 빗변
								pts[2] = new Point(ConvertToUcs(line.End.X - line.Start.X - m_Lines[k].Thickness + line.ExtEndLength), ConvertToUcs(thickness / 2));
							else if (m_Lines[k].EndShape == LineEndShapeEnum.LowerAcute)//하위 빗변
								pts[3] = new Point(ConvertToUcs(line.End.X - line.Start.X - m_Lines[k].Thickness + line.ExtEndLength), -ConvertToUcs(thickness / 2));

							_brush.Color = m_Lines[k].FillColor;
							if (m_Lines[k].IsFill)
								g.FillPolygon(_brush, pts);
							else
								g.DrawPolygon(_pen, pts);

							// The same flags choose between the two band edges, both offset half
							// the thickness from the axis.
							if (m_Lines[k].ShowMarker)
							{
								_pen.Color = m_Lines[k].MarkerColor;
								_pen.Width = m_Lines[k].MarkerWidth;
								if (m_Lines[k].Bottom.Equals(_start))
								{
									if (m_Lines[k].LeftTopMarker)
										g.DrawLine(_pen, pts[0], pts[3]);
									else
										g.DrawLine(_pen, pts[1], pts[2]);
								}
								else
								{
									if (m_Lines[k].LeftTopMarker)
										g.DrawLine(_pen, pts[1], pts[2]);
									else
										g.DrawLine(_pen, pts[0], pts[3]);
								}
							}
							// Openings are centred on the axis across the full band height.
							for (int n = 0; n < m_Lines[k].Opens.Count; n++)
							{
								var open = m_Lines[k].Opens[n];

								pts[0] = new Point(ConvertToUcs(open.Start), -ConvertToUcs(thickness / 2));
								pts[1] = new Point(ConvertToUcs(open.Start), ConvertToUcs(thickness / 2));
								pts[2] = new Point(ConvertToUcs(open.Start + open.Length), ConvertToUcs(thickness / 2));
								pts[3] = new Point(ConvertToUcs(open.Start + open.Length), -ConvertToUcs(thickness / 2));

								if (open.IsFill)
								{
									_brush.Color = open.FillColor;
									g.FillPolygon(_brush, pts);
								}
								else
								{
									_pen.Color = open.Color;
									_pen.Width = m_Lines[k].Width;
									g.DrawPolygon(_pen, pts);
									if (open.ShowCrossLine)//어라운드
									{
										g.DrawLine(_pen, pts[0], pts[2]);
										g.DrawLine(_pen, pts[1], pts[3]);
									}
								}
							}
							g.ResetTransform();
						}
					}
				}
				else
				{
					// Thin body: one stroke with this line's pen between the points
					// GetExtendedPoint gives for Start and End. The end decorations below are also
					// drawn at these extended points, not at Start and End.
					_start = m_Lines[k].GetExtendedPoint(m_Lines[k].Start);
					_end = m_Lines[k].GetExtendedPoint(m_Lines[k].End);

					g.DrawLine(_pen, ConvertToUcs(_start), ConvertToUcs(_end));
				}

				// The start and end decorations are drawn for every body kind, after the body, so
				// they paint over it. They use _start and _end as the body branch left them.
				if (m_Lines[k].StartShape == LineEndShapeEnum.Circle)//원형
				{
					// The rectangle's Location is _start moved by half the size, with X decreased
					// and Y increased, and the whole rectangle is converted at once. Example:
					// _start (10, 20) and StartSize 4 x 6 give Location (8, 23).
					topLeft.X = _start.X - m_Lines[k].StartSize.Width / 2f;
					topLeft.Y = _start.Y + m_Lines[k].StartSize.Height / 2f;
					rect.Location = topLeft;
					rect.Size = m_Lines[k].StartSize;

					_brush.Color = m_Lines[k].StartColor;
					_pen.Color = m_Lines[k].StartColor;
					_pen.Width = m_Lines[k].StartWidth;
					// Start circles are always stroked solid, while all the other start and end
					// shapes take the line's dash style.
					_pen.DashStyle = DashStyle.Solid;
					if (m_Lines[k].StartFill)
						g.FillEllipse(_brush, ConvertToUcs(rect));
					else
						g.DrawEllipse(_pen, ConvertToUcs(rect));
				}
				else if (m_Lines[k].StartShape == LineEndShapeEnum.Arrow)//화살표
				{
					_pen.Color = m_Lines[k].StartColor;
					_pen.Width = m_Lines[k].StartWidth;
					_pen.DashStyle = m_Lines[k].Style;
					// Two strokes of length StartSize.Width fan out from _start at minus and plus
					// 18 degrees around local +x, the direction in which thick bodies are laid out
					// under the same rotation. Example: width 10 gives tips near (9.51, -3.09) and
					// (9.51, 3.09) before conversion.
					var angle = 18d;
					var length = m_Lines[k].StartSize.Width;
					var pt = ConvertToUcs(_start);
					g.TranslateTransform(pt.X, pt.Y);
					var angle2 = m_Lines[k].GetAngle();
					if (angle2 != 0)
						g.RotateTransform(-angle2);

					var radian = -Math.PI * angle / 180;
					var x = (float)(length * Math.Cos(radian));
					var y = (float)(length * Math.Sin(radian));
					g.DrawLine(_pen, new Point(0, 0), new Point(ConvertToUcs(x), ConvertToUcs(y)));
					radian = Math.PI * angle / 180;
					x = (float)(length * Math.Cos(radian));
					y = (float)(length * Math.Sin(radian));
					g.DrawLine(_pen, new Point(0, 0), new Point(ConvertToUcs(x), ConvertToUcs(y)));
					g.ResetTransform();
				}
				else if (m_Lines[k].StartShape == LineEndShapeEnum.WArrow)//겹화살표
				{
					_pen.Color = m_Lines[k].StartColor;
					_pen.Width = m_Lines[k].StartWidth;
					_pen.DashStyle = m_Lines[k].Style;
					var angle = 18d;
					var length = m_Lines[k].StartSize.Width;
					// A double arrow repeats the pair shifted by x0 = StartSize.Width along the
					// axis. Only x is recomputed for the second stroke, so it reuses y. Example:
					// width 10 puts the apexes at x 0 and 10 and the tips near x 9.51 and 19.51.
					var x0 = length;
					var pt = ConvertToUcs(_start);
					g.TranslateTransform(pt.X, pt.Y);
					var angle2 = m_Lines[k].GetAngle();
					if (angle2 != 0)
						g.RotateTransform(-angle2);

					var radian = -Math.PI * angle / 180;
					var x = (float)(length * Math.Cos(radian));
					var y = (float)(length * Math.Sin(radian));
					g.DrawLine(_pen, new Point(0, 0), new Point(ConvertToUcs(x), ConvertToUcs(y)));
					x = x0 + (float)(length * Math.Cos(radian));
					g.DrawLine(_pen, new Point(ConvertToUcs(x0), 0), new Point(ConvertToUcs(x), ConvertToUcs(y)));
					radian = Math.PI * angle / 180;
					x = (float)(length * Math.Cos(radian));
					y = (float)(length * Math.Sin(radian));
					g.DrawLine(_pen, new Point(0, 0), new Point(ConvertToUcs(x), ConvertToUcs(y)));
					x = x0 + (float)(length * Math.Cos(radian));
					g.DrawLine(_pen, new Point(ConvertToUcs(x0), 0), new Point(ConvertToUcs(x), ConvertToUcs(y)));
					g.ResetTransform();
				}
				else if (m_Lines[k].StartShape == LineEndShapeEnum.Line)//라인표시
				{
					_pen.Color = m_Lines[k].StartColor;
					_pen.Width = m_Lines[k].StartWidth;
					_pen.DashStyle = m_Lines[k].Style;
					// The tick is StartSize.Width long, perpendicular to the line and centred on
					// _start, from local y -length/2 to +length/2.
					var length = m_Lines[k].StartSize.Width;
					var pt = ConvertToUcs(_start);
					g.TranslateTransform(pt.X, pt.Y);
					var angle = m_Lines[k].GetAngle();
					if (angle != 0)
						g.RotateTransform(-angle);

					g.DrawLine(_pen, new Point(0, ConvertToUcs(-length / 2)), new Point(0, ConvertToUcs(length / 2)));
					g.ResetTransform();
				}
				else if (m_Lines[k].StartShape == LineEndShapeEnum.Square)
				{
					_brush.Color = m_Lines[k].StartColor;
					_pen.Color = m_Lines[k].StartColor;
					_pen.Width = m_Lines[k].StartWidth;
					_pen.DashStyle = m_Lines[k].Style;
					// Only the size matters: the converted rectangle is moved so its centre is the
					// local origin, which centres the square on _start and turns it with the line.
					// Integer halving places an odd converted width such as 7 at -3, so it reaches
					// +4.
					rect.Size = m_Lines[k].StartSize;
					var _rect = ConvertToUcs(rect);
					_rect.Location = new Point(-_rect.Width / 2, -_rect.Height / 2);

					var pt = ConvertToUcs(_start);
					g.TranslateTransform(pt.X, pt.Y);
					var angle = m_Lines[k].GetAngle();
					if (angle != 0)
						g.RotateTransform(-angle);

					if (m_Lines[k].StartFill)
						g.FillRectangle(_brush, _rect);
					else
						g.DrawRectangle(_pen, _rect);
					g.ResetTransform();
				}
				else if (m_Lines[k].StartShape == LineEndShapeEnum.SquareX)
				{
					_pen.Color = m_Lines[k].StartColor;
					_pen.Width = m_Lines[k].StartWidth;
					_pen.DashStyle = m_Lines[k].Style;
					// Outline of the centred square plus both diagonals. StartFill is not
					// consulted, so this shape is never filled.
					rect.Size = m_Lines[k].StartSize;

					var _rect = ConvertToUcs(rect);
					_rect.Location = new Point(-_rect.Width / 2, -_rect.Height / 2);

					var pt = ConvertToUcs(_start);
					g.TranslateTransform(pt.X, pt.Y);
					var angle = m_Lines[k].GetAngle();
					if (angle != 0)
						g.RotateTransform(-angle);

					g.DrawRectangle(_pen, _rect);
					g.DrawLine(_pen, new Point(-_rect.Width / 2, _rect.Height / 2), new Point(_rect.Width / 2, -_rect.Height / 2));
					g.DrawLine(_pen, new Point(-_rect.Width / 2, -_rect.Height / 2), new Point(_rect.Width / 2, _rect.Height / 2));
					g.ResetTransform();
				}
				//end
				if (m_Lines[k].EndShape == LineEndShapeEnum.Circle)//원형
				{
					// The end shapes mirror the start ones at _end, with EndSize, EndColor and
					// EndWidth; end circles take the line's dash style.
					topLeft.X = _end.X - m_Lines[k].EndSize.Width / 2f;
					topLeft.Y = _end.Y + m_Lines[k].EndSize.Height / 2f;
					rect.Location = topLeft;
					rect.Size = m_Lines[k].EndSize;

					_brush.Color = m_Lines[k].EndColor;
					_pen.Color = m_Lines[k].EndColor;
					_pen.Width = m_Lines[k].EndWidth;
					_pen.DashStyle = m_Lines[k].Style;
					if (m_Lines[k].EndFill)
						g.FillEllipse(_brush, ConvertToUcs(rect));
					else
						g.DrawEllipse(_pen, ConvertToUcs(rect));
				}
				else if (m_Lines[k].EndShape == LineEndShapeEnum.Arrow)//화살표
				{
					_pen.Color = m_Lines[k].EndColor;
					_pen.Width = m_Lines[k].EndWidth;
					_pen.DashStyle = m_Lines[k].Style;
					var angle = 18d;
					var length = m_Lines[k].EndSize.Width;
					var pt = ConvertToUcs(_end);
					g.TranslateTransform(pt.X, pt.Y);
					var angle2 = m_Lines[k].GetAngle();
					if (angle2 != 0)
						g.RotateTransform(-angle2);

					// The x values are negated, so the arms run back along local -x from the apex
					// at _end. Both arrowheads therefore have their arms lying along the line.
					var radian = -Math.PI * angle / 180;
					var x = -(float)(length * Math.Cos(radian));
					var y = (float)(length * Math.Sin(radian));
					g.DrawLine(_pen, new Point(0, 0), new Point(ConvertToUcs(x), ConvertToUcs(y)));
					radian = Math.PI * angle / 180;
					x = -(float)(length * Math.Cos(radian));
					y = (float)(length * Math.Sin(radian));
					g.DrawLine(_pen, new Point(0, 0), new Point(ConvertToUcs(x), ConvertToUcs(y)));
					g.ResetTransform();
				}
				else if (m_Lines[k].EndShape == LineEndShapeEnum.WArrow)//겹화살표
				{
					_pen.Color = m_Lines[k].EndColor;
					_pen.Width = m_Lines[k].EndWidth;
					_pen.DashStyle = m_Lines[k].Style;
					var angle = 18d;
					var length = m_Lines[k].EndSize.Width;
					var x0 = length;
					var pt = ConvertToUcs(_end);
					g.TranslateTransform(pt.X, pt.Y);
					var angle2 = m_Lines[k].GetAngle();
					if (angle2 != 0)
						g.RotateTransform(-angle2);

					var radian = -Math.PI * angle / 180;
					var x = -(float)(length * Math.Cos(radian));
					var y = (float)(length * Math.Sin(radian));
					g.DrawLine(_pen, new Point(0, 0), new Point(ConvertToUcs(x), ConvertToUcs(y)));
					// The second chevron's apex sits at -x0, one arrow length back from _end
					// toward the start.
					x = -x0 - (float)(length * Math.Cos(radian));
					g.DrawLine(_pen, new Point(-ConvertToUcs(x0), 0), new Point(ConvertToUcs(x), ConvertToUcs(y)));
					radian = Math.PI * angle / 180;
					x = -(float)(length * Math.Cos(radian));
					y = (float)(length * Math.Sin(radian));
					g.DrawLine(_pen, new Point(0, 0), new Point(ConvertToUcs(x), ConvertToUcs(y)));
					x = -x0 - (float)(length * Math.Cos(radian));
					g.DrawLine(_pen, new Point(-ConvertToUcs(x0), 0), new Point(ConvertToUcs(x), ConvertToUcs(y)));
					g.ResetTransform();
				}
				else if (m_Lines[k].EndShape == LineEndShapeEnum.Line)//라인표시
				{
					_pen.Color = m_Lines[k].EndColor;
					_pen.Width = m_Lines[k].EndWidth;
					_pen.DashStyle = m_Lines[k].Style;
					// This tick is perpendicular to the line at _end and EndSize.Width long.
					var length = m_Lines[k].EndSize.Width;
					var pt = ConvertToUcs(_end);
					g.TranslateTransform(pt.X, pt.Y);
					var angle = m_Lines[k].GetAngle();
					if (angle != 0)
						g.RotateTransform(-angle);

					g.DrawLine(_pen, new Point(0, ConvertToUcs(-length / 2)), new Point(0, ConvertToUcs(length / 2)));
					g.ResetTransform();
				}
				else if (m_Lines[k].EndShape == LineEndShapeEnum.Square)
				{
					_brush.Color = m_Lines[k].EndColor;
					_pen.Color = m_Lines[k].EndColor;
					_pen.Width = m_Lines[k].EndWidth;
					_pen.DashStyle = m_Lines[k].Style;
					// The end square is centred on _end and turned with the line, filled when
					// EndFill is set.
					rect.Size = m_Lines[k].EndSize;
					var _rect = ConvertToUcs(rect);
					_rect.Location = new Point(-_rect.Width / 2, -_rect.Height / 2);

					var pt = ConvertToUcs(_end);
					g.TranslateTransform(pt.X, pt.Y);
					var angle = m_Lines[k].GetAngle();
					if (angle != 0)
						g.RotateTransform(-angle);

					if (m_Lines[k].EndFill)
						g.FillRectangle(_brush, _rect);
					else
						g.DrawRectangle(_pen, _rect);
					g.ResetTransform();
				}
				else if (m_Lines[k].EndShape == LineEndShapeEnum.SquareX)
				{
					_brush.Color = m_Lines[k].EndColor;
					_pen.Color = m_Lines[k].EndColor;
					_pen.Width = m_Lines[k].EndWidth;
					_pen.DashStyle = m_Lines[k].Style;
					// Outline and diagonals of a square centred on _end, drawn with the pen only.
					rect.Size = m_Lines[k].EndSize;
					var _rect = ConvertToUcs(rect);
					_rect.Location = new Point(-_rect.Width / 2, -_rect.Height / 2);

					var pt = ConvertToUcs(_end);
					g.TranslateTransform(pt.X, pt.Y);
					var angle = m_Lines[k].GetAngle();
					if (angle != 0)
						g.RotateTransform(-angle);

					g.DrawRectangle(_pen, _rect);
					g.DrawLine(_pen, new Point(-_rect.Width / 2, _rect.Height / 2), new Point(_rect.Width / 2, -_rect.Height / 2));
					g.DrawLine(_pen, new Point(-_rect.Width / 2, -_rect.Height / 2), new Point(_rect.Width / 2, _rect.Height / 2));
					g.ResetTransform();
				}

			}

			// The pen and brush were created for this call and shared across all lines, so they
			// are released only after the last line's decorations.
			_pen.Dispose();
			_brush.Dispose();
		}
		#endregion
		#endregion
	}
}
