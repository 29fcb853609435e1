/*
 * Paints the panel's guide-line collection onto a Graphics object. Each visible line gets a body
 * and then optional markers at its start and end. The body is a thin stroke between the line's
 * extended endpoints or, when the line has a thickness, a band polygon. Band shapes are built
 * along the X axis of a local frame, then placed by translating to the converted start point and
 * rotating by the negated line angle; the world transform is reset once each shape is drawn. The
 * band styles are a band set above or below the line, a centred band with openings along it, and
 * centred bands with flanged ends chosen by the left and right end shapes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Security;

using System.Media;

namespace SYRALIO
{
	public partial class DrawingPanel : PictureBox
	{

	
		#region 컨투어 라인 그리기
		/// <summary>
		/// Walks m_GuideLines by index and draws each visible entry in two stages, body first and
		/// markers second. The markers read ptStart and ptEnd as the body stage left them. Model
		/// points and lengths pass through ConvertToUcs before reaching g, and m_Ratio scales real
		/// widths into pen widths.
		/// </summary>
		private void DrawGuideLines(Graphics g)
		{
			// When the collection is empty or hidden as a whole, nothing is drawn and no pen or
			// brush is created. Single lines are hidden separately inside the loop.
			if (m_GuideLines.Count == 0 || !m_GuideLines.Visible) return;
			PointF ptStart = new PointF();
			PointF ptEnd = new PointF();
			// One pen and one brush serve every line. Dash style and width are reset for each line
			// below, and colour is restored to the collection colour: a circle marker sets colour,
			// width and a solid dash, which stay on the pen only for the rest of that line.
			Pen pen = new Pen(m_GuideLines.Color, m_GuideLines.Width);
			// The brush starts in the collection colour, but fill, opening and circle colours are
			// written to it later and stay on it until something else writes it.
			SolidBrush brush = new SolidBrush(m_GuideLines.Color);
			// Scratch values shared by every circle marker. Square markers also overwrite rect's
			// size.
			PointF location = new PointF();
			RectangleF rect = new RectangleF();
			// Lines are drawn in index order, so where two lines overlap the later one paints over
			// the earlier one.
			for (int i = 0; i < m_GuideLines.Count; i++)
			{
				// A hidden line is skipped entirely, markers included, and leaves the pen and
				// brush as the previous line set them.
				if (m_GuideLines[i].Visible)
				{
					pen.DashStyle = m_GuideLines[i].Style;
					pen.Color = m_GuideLines.Color;
					// With no real width, the line's own Width is used directly. Otherwise the
					// real width is scaled by m_Ratio, so m_Ratio 0.5 and RealWidth 4 give a pen
					// width of 2.
					if (m_GuideLines[i].RealWidth == 0f)
					{
						pen.Width = m_GuideLines[i].Width;
					}
					else
					{
						float width = (float)(m_Ratio * m_GuideLines[i].RealWidth);
						// A product of exactly zero, as when m_Ratio is 0, falls back to a width
						// of 1.
						if (width == 0) width = 1;
						pen.Width = width;
					}

					// A positive thickness turns the line into a filled or outlined polygon. Zero
					// or negative thickness draws a plain stroke in the else branch further down.
					if (m_GuideLines[i].Thickness > 0)
					{
						// Top: the full thickness sits on one side of the line, from the line
						// itself (local Y 0) out to thk.
						if (m_GuideLines[i].Location == LineLocationEnum.Top)
						{
							// The line is rebuilt horizontally, with ptEnd placed length along X
							// from ptStart. Its X span is then the line length in the local frame
							// that the transform below rotates into place.
							float length = m_GuideLines[i].GetLength();
							ptStart = m_GuideLines[i].Start;
							ptEnd = new PointF(ptStart.X + length, ptStart.Y);
							LineObject line = new LineObject(ptStart, ptEnd);
							line.ExtStartLength = m_GuideLines[i].ExtStartLength;
							line.ExtEndLength = m_GuideLines[i].ExtEndLength;
							// Translating to the converted start makes the start the local origin.
							// The rotation is prepended, so local points are rotated about that
							// origin and then moved there.
							Point p1 = ConvertToUcs(ptStart);
							g.TranslateTransform(p1.X, p1.Y);
							// The angle is negated because a positive GDI+ rotation turns
							// clockwise on screen. A zero angle skips the rotate call.
							float angle = m_GuideLines[i].GetAngle();
							if (angle != 0)
								g.RotateTransform(-angle);
							float thk = m_GuideLines[i].Thickness;
							// For angles above 90 and up to 270, the rotation carries local +Y to
							// the other side, so the sign of the thickness is flipped to keep the
							// band on the same side. At 180 with Thickness 5, the band is built
							// from 0 to -5 locally and lands where 0 to 5 would land at angle 0.
							if (90 < angle && angle <= 270)
								thk = -thk;
							// The four corners run along X from -ExtStartLength before the start
							// to ExtEndLength past the end. Across the line they run from Y 0 to
							// thk.
							Point pFirst = new Point(ConvertToUcs(-line.ExtStartLength), 0);
							Point pSecond = new Point(ConvertToUcs(-line.ExtStartLength), ConvertToUcs(thk));
							Point fThird = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtEndLength), ConvertToUcs(thk));
							Point fForth = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtEndLength), 0);
							Point[] polylinept = { pFirst, pSecond, fThird, fForth };
							// The brush colour is set even when the polygon is only outlined. A
							// filled square marker later on this line therefore picks up this
							// colour, unless a circle marker writes the brush first.
							brush.Color = m_GuideLines[i].FillColor;
							if (m_GuideLines[i].IsFill)
								g.FillPolygon(brush, polylinept);
							else
								g.DrawPolygon(pen, polylinept);
							// ResetTransform returns g to identity, so any transform g carried
							// into this method is dropped as well, and the next shape starts from
							// device coordinates.
							g.ResetTransform();
						}
						else if (m_GuideLines[i].Location == LineLocationEnum.Bottom)
						{
							// Bottom mirrors Top: the band is built toward -thk and lies on the
							// opposite side of the line. The same angle-based flip of thk applies.
							float length = m_GuideLines[i].GetLength();
							ptStart = m_GuideLines[i].Start;
							ptEnd = new PointF(ptStart.X + length, ptStart.Y);

							LineObject line = new LineObject(ptStart, ptEnd);
							line.ExtStartLength = m_GuideLines[i].ExtStartLength;
							line.ExtEndLength = m_GuideLines[i].ExtEndLength;
							Point p1 = ConvertToUcs(ptStart);
							g.TranslateTransform(p1.X, p1.Y);
							float angle = m_GuideLines[i].GetAngle();
							if (angle != 0)
								g.RotateTransform(-angle);
							float thk = m_GuideLines[i].Thickness;
							if (90 < angle && angle <= 270)
								thk = -thk;
							Point pFirst = new Point(ConvertToUcs(-line.ExtStartLength), 0);
							// Only the two far corners differ from Top: their Y is -thk instead of
							// thk.
							Point pSecond = new Point(ConvertToUcs(-line.ExtStartLength), ConvertToUcs(-thk));
							Point fThird = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtEndLength), ConvertToUcs(-thk));
							Point fForth = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtEndLength), 0);
							Point[] polylinept = { pFirst, pSecond, fThird, fForth };
							brush.Color = m_GuideLines[i].FillColor;
							if (m_GuideLines[i].IsFill)
								g.FillPolygon(brush, polylinept);
							else
								g.DrawPolygon(pen, polylinept);
							g.ResetTransform();
						}
						else
						{
							//두께가 있고 가로나 세로라인이 아닐경우
							if (m_GuideLines[i].StartShape.ToString().IndexOf("GK") > -1 || m_GuideLines[i].StartShape.ToString().IndexOf("JT") > -1 || m_GuideLines[i].EndShape.ToString().IndexOf("GK") > -1 || m_GuideLines[i].EndShape.ToString().IndexOf("JT") > -1)
							{
								// Entry here depends on the names of StartShape and EndShape
								// containing GK or JT, but the geometry below is chosen by
								// LeftShape and RightShape. When neither of those is one of the
								// four GK/JT values, no body is drawn.
								LineObject line = null;
								float length = m_GuideLines[i].GetLength();
								float angle = 0;
								// The local origin is whichever endpoint equals Left: Start when
								// they match, otherwise End. GetAngle is given that same point.
								if (m_GuideLines[i].Start.Equals(m_GuideLines[i].Left))
								{
									ptStart = m_GuideLines[i].Start;
									ptEnd = new PointF(ptStart.X + length, ptStart.Y);
									angle = m_GuideLines[i].GetAngle(m_GuideLines[i].Start);
								}
								else
								{
									ptStart = m_GuideLines[i].End;
									ptEnd = new PointF(ptStart.X + length, ptStart.Y);
									angle = m_GuideLines[i].GetAngle(m_GuideLines[i].End);
								}
								line = new LineObject(ptStart, ptEnd);
								// These shapes use the left/right extensions rather than the
								// start/end ones, matching the left-based origin.
								line.ExtLeftTopLength = m_GuideLines[i].ExtLeftTopLength;
								line.ExtRightBottomLength = m_GuideLines[i].ExtRightBottomLength;
								Point p1 = ConvertToUcs(ptStart);
								g.TranslateTransform(p1.X, p1.Y);
								if (angle != 0)
									g.RotateTransform(-angle);
								// In the flanged shapes the band is centred on the line, spanning
								// -thk/2 to +thk/2 locally, and no angle-based flip of thk is
								// applied.
								float thk = m_GuideLines[i].Thickness;
								// GKupper on the left puts a flange on the -Y side of the band at
								// the left end. The right end gets a matching -Y flange only for
								// GKupper or JTupper.
								if (m_GuideLines[i].LeftShape == LineEndShapeEnum.GKupper)
								{
									if (m_GuideLines[i].RightShape == LineEndShapeEnum.GKupper || m_GuideLines[i].RightShape == LineEndShapeEnum.JTupper)
									{
										// The eight-point outline starts at the band's +Y edge on
										// the left, goes round the right flange, along the inner
										// band edge, and round the left flange. Each flange
										// reaches -(Size.Height - thk/2): with Thickness 10 and
										// RightSize.Height 30 it runs from +5 to -25, 30 in total.
										// Its width is Size.Width, measured inward from the
										// extended end.
										Point pFirst = new Point(ConvertToUcs(-line.ExtLeftTopLength), ConvertToUcs(thk / 2));
										Point pSecond = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtRightBottomLength), ConvertToUcs(thk / 2));
										Point fThird = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtRightBottomLength), -ConvertToUcs(m_GuideLines[i].RightSize.Height - thk / 2));
										Point fForth = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtRightBottomLength - m_GuideLines[i].RightSize.Width), -ConvertToUcs(m_GuideLines[i].RightSize.Height - thk / 2));
										Point fFifth = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtRightBottomLength - m_GuideLines[i].RightSize.Width), -ConvertToUcs(thk / 2));
										Point fSix = new Point(ConvertToUcs(-line.ExtLeftTopLength + m_GuideLines[i].LeftSize.Width), -ConvertToUcs(thk / 2));
										Point fSeven = new Point(ConvertToUcs(-line.ExtLeftTopLength + m_GuideLines[i].LeftSize.Width), -ConvertToUcs(m_GuideLines[i].LeftSize.Height - thk / 2));
										Point fEight = new Point(ConvertToUcs(-line.ExtLeftTopLength), -ConvertToUcs(m_GuideLines[i].LeftSize.Height - thk / 2));
										Point[] polylinept = { pFirst, pSecond, fThird, fForth, fFifth, fSix, fSeven, fEight };
										brush.Color = m_GuideLines[i].FillColor;
										if (m_GuideLines[i].IsFill)
											g.FillPolygon(brush, polylinept);
										else
											g.DrawPolygon(pen, polylinept);
										// A JT right end adds a line along the band's -Y edge
										// inside the flange, covering the outer 0.8 of the flange
										// width. With RightSize.Width 20, it spans the last 16
										// units.
										if (m_GuideLines[i].RightShape == LineEndShapeEnum.JTupper)
										{
											Point b4 = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtRightBottomLength - 0.8f * m_GuideLines[i].RightSize.Width), -ConvertToUcs(thk / 2));
											Point b5 = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtRightBottomLength), -ConvertToUcs(thk / 2)); g.DrawLine(pen, b4, b5);
										}
										g.ResetTransform();
									}
									else
									{
										// Any other right shape leaves the right end square: six
										// points, the band and only the left flange.
										Point pFirst = new Point(ConvertToUcs(-line.ExtLeftTopLength), ConvertToUcs(thk / 2));
										Point pSecond = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtRightBottomLength), ConvertToUcs(thk / 2));
										Point fThird = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtRightBottomLength), -ConvertToUcs(thk / 2));
										Point fForth = new Point(ConvertToUcs(-line.ExtLeftTopLength + m_GuideLines[i].LeftSize.Width), -ConvertToUcs(thk / 2));
										Point fFifth = new Point(ConvertToUcs(-line.ExtLeftTopLength + m_GuideLines[i].LeftSize.Width), -ConvertToUcs(m_GuideLines[i].LeftSize.Height - thk / 2));
										Point fSix = new Point(ConvertToUcs(-line.ExtLeftTopLength), -ConvertToUcs(m_GuideLines[i].LeftSize.Height - thk / 2));
										Point[] polylinept = { pFirst, pSecond, fThird, fForth, fFifth, fSix };
										brush.Color = m_GuideLines[i].FillColor;
										if (m_GuideLines[i].IsFill)
											g.FillPolygon(brush, polylinept);
										else
											g.DrawPolygon(pen, polylinept);

										g.ResetTransform();
									}
								}
								else if (m_GuideLines[i].LeftShape == LineEndShapeEnum.GKlower)
								{
									// GKlower mirrors GKupper: every Y sign is flipped so the
									// flanges hang on the +Y side. The right flange is added only
									// for GKlower or JTlower.
									if (m_GuideLines[i].RightShape == LineEndShapeEnum.GKlower || m_GuideLines[i].RightShape == LineEndShapeEnum.JTlower)
									{

										Point pFirst = new Point(ConvertToUcs(-line.ExtLeftTopLength), -ConvertToUcs(thk / 2));
										Point pSecond = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtRightBottomLength), -ConvertToUcs(thk / 2));
										Point fThird = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtRightBottomLength), ConvertToUcs(m_GuideLines[i].RightSize.Height - thk / 2));
										Point fForth = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtRightBottomLength - m_GuideLines[i].RightSize.Width), ConvertToUcs(m_GuideLines[i].RightSize.Height - thk / 2));
										Point fFifth = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtRightBottomLength - m_GuideLines[i].RightSize.Width), ConvertToUcs(thk / 2));
										Point fSix = new Point(ConvertToUcs(-line.ExtLeftTopLength + m_GuideLines[i].LeftSize.Width), ConvertToUcs(thk / 2));
										Point fSeven = new Point(ConvertToUcs(-line.ExtLeftTopLength + m_GuideLines[i].LeftSize.Width), ConvertToUcs(m_GuideLines[i].LeftSize.Height - thk / 2));
										Point fEight = new Point(ConvertToUcs(-line.ExtLeftTopLength), ConvertToUcs(m_GuideLines[i].LeftSize.Height - thk / 2));
										Point[] polylinept = { pFirst, pSecond, fThird, fForth, fFifth, fSix, fSeven, fEight };
										brush.Color = m_GuideLines[i].FillColor;
										if (m_GuideLines[i].IsFill)
											g.FillPolygon(brush, polylinept);
										else
											g.DrawPolygon(pen, polylinept);
										// JTlower on the right adds the same 0.8-width line, here
										// along the band's +Y edge.
										if (m_GuideLines[i].RightShape == LineEndShapeEnum.JTlower)
										{
											Point b4 = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtRightBottomLength - 0.8f * m_GuideLines[i].RightSize.Width), ConvertToUcs(thk / 2));
											Point b5 = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtRightBottomLength), ConvertToUcs(thk / 2));
											g.DrawLine(pen, b4, b5);
										}
										g.ResetTransform();
									}
									else
									{
										// Left flange only, on the +Y side; the right end stays
										// square.
										Point pFirst = new Point(ConvertToUcs(-line.ExtLeftTopLength), -ConvertToUcs(thk / 2));
										Point pSecond = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtRightBottomLength), -ConvertToUcs(thk / 2));
										Point fThird = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtRightBottomLength), ConvertToUcs(thk / 2));
										Point fForth = new Point(ConvertToUcs(-line.ExtLeftTopLength + m_GuideLines[i].LeftSize.Width), ConvertToUcs(thk / 2));
										Point fFifth = new Point(ConvertToUcs(-line.ExtLeftTopLength + m_GuideLines[i].LeftSize.Width), ConvertToUcs(m_GuideLines[i].LeftSize.Height - thk / 2));
										Point fSix = new Point(ConvertToUcs(-line.ExtLeftTopLength), ConvertToUcs(m_GuideLines[i].LeftSize.Height - thk / 2));
										Point[] polylinept = { pFirst, pSecond, fThird, fForth, fFifth, fSix };
										brush.Color = m_GuideLines[i].FillColor;
										if (m_GuideLines[i].IsFill)
											g.FillPolygon(brush, polylinept);
										else
											g.DrawPolygon(pen, polylinept);
										g.ResetTransform();
									}
								}
								else if (m_GuideLines[i].LeftShape == LineEndShapeEnum.JTupper)
								{
									// JTupper on the left draws the same outlines as GKupper and
									// then adds its own line at the left flange.
									if (m_GuideLines[i].RightShape == LineEndShapeEnum.GKupper || m_GuideLines[i].RightShape == LineEndShapeEnum.JTupper)
									{
										Point pFirst = new Point(ConvertToUcs(-line.ExtLeftTopLength), ConvertToUcs(thk / 2));
										Point pSecond = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtRightBottomLength), ConvertToUcs(thk / 2));
										Point fThird = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtRightBottomLength), -ConvertToUcs(m_GuideLines[i].RightSize.Height - thk / 2));
										Point fForth = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtRightBottomLength - m_GuideLines[i].RightSize.Width), -ConvertToUcs(m_GuideLines[i].RightSize.Height - thk / 2));
										Point fFifth = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtRightBottomLength - m_GuideLines[i].RightSize.Width), -ConvertToUcs(thk / 2));
										Point fSix = new Point(ConvertToUcs(-line.ExtLeftTopLength + m_GuideLines[i].LeftSize.Width), -ConvertToUcs(thk / 2));
										Point fSeven = new Point(ConvertToUcs(-line.ExtLeftTopLength + m_GuideLines[i].LeftSize.Width), -ConvertToUcs(m_GuideLines[i].LeftSize.Height - thk / 2));
										Point fEight = new Point(ConvertToUcs(-line.ExtLeftTopLength), -ConvertToUcs(m_GuideLines[i].LeftSize.Height - thk / 2));
										Point[] polylinept = { pFirst, pSecond, fThird, fForth, fFifth, fSix, fSeven, fEight };
										brush.Color = m_GuideLines[i].FillColor;
										if (m_GuideLines[i].IsFill)
											g.FillPolygon(brush, polylinept);
										else
											g.DrawPolygon(pen, polylinept);
										// The left JT line runs along the -Y band edge from the
										// extended left end inward for 0.8 of LeftSize.Width,
										// mirroring the right-end line.
										Point f9 = new Point(ConvertToUcs(-line.ExtLeftTopLength), -ConvertToUcs(thk / 2));
										Point f10 = new Point(ConvertToUcs(-line.ExtLeftTopLength + 0.8f * m_GuideLines[i].LeftSize.Width), -ConvertToUcs(thk / 2)); g.DrawLine(pen, f9, f10);
										if (m_GuideLines[i].RightShape == LineEndShapeEnum.JTupper)
										{
											Point b4 = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtRightBottomLength - 0.8f * m_GuideLines[i].RightSize.Width), -ConvertToUcs(thk / 2));
											Point b5 = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtRightBottomLength), -ConvertToUcs(thk / 2)); g.DrawLine(pen, b4, b5);
										}
										g.ResetTransform();
									}
									else
									{
										// With a right shape that is not an upper one, only the
										// left flange and its JT line are drawn.
										Point pFirst = new Point(ConvertToUcs(-line.ExtLeftTopLength), ConvertToUcs(thk / 2));
										Point pSecond = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtRightBottomLength), ConvertToUcs(thk / 2));
										Point fThird = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtRightBottomLength), -ConvertToUcs(thk / 2));
										Point fForth = new Point(ConvertToUcs(-line.ExtLeftTopLength + m_GuideLines[i].LeftSize.Width), -ConvertToUcs(thk / 2));
										Point fFifth = new Point(ConvertToUcs(-line.ExtLeftTopLength + m_GuideLines[i].LeftSize.Width), -ConvertToUcs(m_GuideLines[i].LeftSize.Height - thk / 2));
										Point fSix = new Point(ConvertToUcs(-line.ExtLeftTopLength), -ConvertToUcs(m_GuideLines[i].LeftSize.Height - thk / 2));
										Point[] polylinept = { pFirst, pSecond, fThird, fForth, fFifth, fSix };
										brush.Color = m_GuideLines[i].FillColor;
										if (m_GuideLines[i].IsFill)
											g.FillPolygon(brush, polylinept);
										else
											g.DrawPolygon(pen, polylinept);
										Point f9 = new Point(ConvertToUcs(-line.ExtLeftTopLength), -ConvertToUcs(thk / 2));
										Point f10 = new Point(ConvertToUcs(-line.ExtLeftTopLength + 0.8f * m_GuideLines[i].LeftSize.Width), -ConvertToUcs(thk / 2)); g.DrawLine(pen, f9, f10);
										g.ResetTransform();
									}
								}
								else if (m_GuideLines[i].LeftShape == LineEndShapeEnum.JTlower)
								{
									// JTlower on the left mirrors JTupper onto the +Y side.
									if (m_GuideLines[i].RightShape == LineEndShapeEnum.GKlower || m_GuideLines[i].RightShape == LineEndShapeEnum.JTlower)
									{
										Point pFirst = new Point(ConvertToUcs(-line.ExtLeftTopLength), -ConvertToUcs(thk / 2));
										Point pSecond = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtRightBottomLength), -ConvertToUcs(thk / 2));
										Point fThird = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtRightBottomLength), ConvertToUcs(m_GuideLines[i].RightSize.Height - thk / 2));
										Point fForth = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtRightBottomLength - m_GuideLines[i].RightSize.Width), ConvertToUcs(m_GuideLines[i].RightSize.Height - thk / 2));
										Point fFifth = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtRightBottomLength - m_GuideLines[i].RightSize.Width), ConvertToUcs(thk / 2));
										Point fSix = new Point(ConvertToUcs(-line.ExtLeftTopLength + m_GuideLines[i].LeftSize.Width), ConvertToUcs(thk / 2));
										Point fSeven = new Point(ConvertToUcs(-line.ExtLeftTopLength + m_GuideLines[i].LeftSize.Width), ConvertToUcs(m_GuideLines[i].LeftSize.Height - thk / 2));
										Point fEight = new Point(ConvertToUcs(-line.ExtLeftTopLength), ConvertToUcs(m_GuideLines[i].LeftSize.Height - thk / 2));
										Point[] polylinept = { pFirst, pSecond, fThird, fForth, fFifth, fSix, fSeven, fEight };
										brush.Color = m_GuideLines[i].FillColor;
										if (m_GuideLines[i].IsFill)
											g.FillPolygon(brush, polylinept);
										else
											g.DrawPolygon(pen, polylinept);
										// The left JT line on the +Y band edge, 0.8 of
										// LeftSize.Width long from the extended left end.
										Point f9 = new Point(ConvertToUcs(-line.ExtLeftTopLength), ConvertToUcs(thk / 2));
										Point f10 = new Point(ConvertToUcs(-line.ExtLeftTopLength + 0.8f * m_GuideLines[i].LeftSize.Width), ConvertToUcs(thk / 2));
										g.DrawLine(pen, f9, f10);
										if (m_GuideLines[i].RightShape == LineEndShapeEnum.JTlower)
										{
											Point b4 = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtRightBottomLength - 0.8f * m_GuideLines[i].RightSize.Width), ConvertToUcs(thk / 2));
											Point b5 = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtRightBottomLength), ConvertToUcs(thk / 2));
											g.DrawLine(pen, b4, b5);
										}
										g.ResetTransform();
									}
									else
									{
										// The lower left flange with its JT line; the right end
										// stays square.
										Point pFirst = new Point(ConvertToUcs(-line.ExtLeftTopLength), -ConvertToUcs(thk / 2));
										Point pSecond = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtRightBottomLength), -ConvertToUcs(thk / 2));
										Point fThird = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtRightBottomLength), ConvertToUcs(thk / 2));
										Point fForth = new Point(ConvertToUcs(-line.ExtLeftTopLength + m_GuideLines[i].LeftSize.Width), ConvertToUcs(thk / 2));
										Point fFifth = new Point(ConvertToUcs(-line.ExtLeftTopLength + m_GuideLines[i].LeftSize.Width), ConvertToUcs(m_GuideLines[i].LeftSize.Height - thk / 2));
										Point fSix = new Point(ConvertToUcs(-line.ExtLeftTopLength), ConvertToUcs(m_GuideLines[i].LeftSize.Height - thk / 2));
										Point[] polylinept = { pFirst, pSecond, fThird, fForth, fFifth, fSix };
										brush.Color = m_GuideLines[i].FillColor;
										if (m_GuideLines[i].IsFill)
											g.FillPolygon(brush, polylinept);
										else
											g.DrawPolygon(pen, polylinept);
										Point f9 = new Point(ConvertToUcs(-line.ExtLeftTopLength), ConvertToUcs(thk / 2));
										Point f10 = new Point(ConvertToUcs(-line.ExtLeftTopLength + 0.8f * m_GuideLines[i].LeftSize.Width), ConvertToUcs(thk / 2));
										g.DrawLine(pen, f9, f10);
										g.ResetTransform();
									}
								}
								else
								{
									// With no flange on the left, the left end is square and only
									// the right shape decides the outline.
									if (m_GuideLines[i].RightShape == LineEndShapeEnum.GKupper || m_GuideLines[i].RightShape == LineEndShapeEnum.JTupper)
									{
										Point pFirst = new Point(ConvertToUcs(-line.ExtLeftTopLength), ConvertToUcs(thk / 2));
										Point pSecond = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtRightBottomLength), ConvertToUcs(thk / 2));
										Point fThird = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtRightBottomLength), -ConvertToUcs(m_GuideLines[i].RightSize.Height - thk / 2));
										Point fForth = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtRightBottomLength - m_GuideLines[i].RightSize.Width), -ConvertToUcs(m_GuideLines[i].RightSize.Height - thk / 2));
										Point fFifth = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtRightBottomLength - m_GuideLines[i].RightSize.Width), -ConvertToUcs(thk / 2));
										// The outline closes straight back to the extended left
										// end on the -Y edge, giving a six-point shape with one
										// flange.
										Point fSix = new Point(ConvertToUcs(-line.ExtLeftTopLength), -ConvertToUcs(thk / 2));

										Point[] polylinept = { pFirst, pSecond, fThird, fForth, fFifth, fSix };
										brush.Color = m_GuideLines[i].FillColor;
										if (m_GuideLines[i].IsFill)
											g.FillPolygon(brush, polylinept);
										else
											g.DrawPolygon(pen, polylinept);
										if (m_GuideLines[i].RightShape == LineEndShapeEnum.JTupper)
										{
											Point b4 = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtRightBottomLength - 0.8f * m_GuideLines[i].RightSize.Width), -ConvertToUcs(thk / 2));
											Point b5 = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtRightBottomLength), -ConvertToUcs(thk / 2)); g.DrawLine(pen, b4, b5);
										}
										g.ResetTransform();
									}
									else if (m_GuideLines[i].RightShape == LineEndShapeEnum.GKlower || m_GuideLines[i].RightShape == LineEndShapeEnum.JTlower)
									{
										// Lower right flange only, with the Y signs mirrored from
										// the upper case above.
										Point pFirst = new Point(ConvertToUcs(-line.ExtLeftTopLength), -ConvertToUcs(thk / 2));
										Point pSecond = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtRightBottomLength), -ConvertToUcs(thk / 2));
										Point fThird = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtRightBottomLength), ConvertToUcs(m_GuideLines[i].RightSize.Height - thk / 2));
										Point fForth = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtRightBottomLength - m_GuideLines[i].RightSize.Width), ConvertToUcs(m_GuideLines[i].RightSize.Height - thk / 2));
										Point fFifth = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtRightBottomLength - m_GuideLines[i].RightSize.Width), ConvertToUcs(thk / 2));
										Point fSix = new Point(ConvertToUcs(-line.ExtLeftTopLength), ConvertToUcs(thk / 2));
										Point[] polylinept = { pFirst, pSecond, fThird, fForth, fFifth, fSix };
										brush.Color = m_GuideLines[i].FillColor;
										if (m_GuideLines[i].IsFill)
											g.FillPolygon(brush, polylinept);
										else
											g.DrawPolygon(pen, polylinept);
										if (m_GuideLines[i].RightShape == LineEndShapeEnum.JTlower)
										{
											Point b4 = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtRightBottomLength - 0.8f * m_GuideLines[i].RightSize.Width), ConvertToUcs(thk / 2));
											Point b5 = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtRightBottomLength), ConvertToUcs(thk / 2));
											g.DrawLine(pen, b4, b5);
										}
										g.ResetTransform();
									}
								}
							}
							else
							{
								// Plain thick line: a band centred on the line. It uses the
								// start/end extensions and the same translate-and-rotate placement
								// as Top and Bottom, but without the thickness flip.
								float length = m_GuideLines[i].GetLength();
								ptStart = m_GuideLines[i].Start;
								ptEnd = new PointF(ptStart.X + length, ptStart.Y);
								LineObject line = new LineObject(ptStart, ptEnd);
								line.ExtStartLength = m_GuideLines[i].ExtStartLength;
								line.ExtEndLength = m_GuideLines[i].ExtEndLength;
								Point p1 = ConvertToUcs(ptStart);
								g.TranslateTransform(p1.X, p1.Y);
								float angle = m_GuideLines[i].GetAngle();
								if (angle != 0)
									g.RotateTransform(-angle);
								float thk = m_GuideLines[i].Thickness;

								// The corners run along X from -ExtStartLength to length +
								// ExtEndLength, and across from -thk/2 to +thk/2. Thickness 8
								// gives Y from -4 to 4 before conversion.
								Point pFirst = new Point(ConvertToUcs(-line.ExtStartLength), -ConvertToUcs(thk / 2));
								Point pSecond = new Point(ConvertToUcs(-line.ExtStartLength), ConvertToUcs(thk / 2));
								Point fThird = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtEndLength), ConvertToUcs(thk / 2));
								Point fForth = new Point(ConvertToUcs((line.End.X - line.Start.X) + line.ExtEndLength), -ConvertToUcs(thk / 2));
								Point[] polylinept = { pFirst, pSecond, fThird, fForth };
								brush.Color = m_GuideLines[i].FillColor;
								if (m_GuideLines[i].IsFill)
									g.FillPolygon(brush, polylinept);
								else
									g.DrawPolygon(pen, polylinept);
								// Openings are drawn over the band in the same local frame before
								// the transform is reset, so each opening is rotated with the
								// line.
								foreach (OpenObject objOpen in m_GuideLines[i].Opens)
								{
									// objOpen.Start is measured from the local origin, not from
									// the extended end, and each opening spans the full band
									// thickness. Start 10 and Length 5 cover X 10 to 15.
									pFirst = new Point(ConvertToUcs(objOpen.Start), -ConvertToUcs(thk / 2));
									pSecond = new Point(ConvertToUcs(objOpen.Start), ConvertToUcs(thk / 2));
									fThird = new Point(ConvertToUcs(objOpen.Start + objOpen.Length), ConvertToUcs(thk / 2));
									fForth = new Point(ConvertToUcs(objOpen.Start + objOpen.Length), -ConvertToUcs(thk / 2));
									polylinept = new Point[] { pFirst, pSecond, fThird, fForth };
									// A filled opening writes its own colour to the shared brush,
									// and that colour stays there for later fills.
									if (objOpen.IsFill)
									{
										brush.Color = objOpen.FillColor;
										g.FillPolygon(brush, polylinept);
									}
									else
									{
										// An unfilled opening is outlined with the shared pen.
										// ShowCrossLine adds both diagonals, pFirst to fThird and
										// pSecond to fForth.
										g.DrawPolygon(pen, polylinept);
										if (objOpen.ShowCrossLine)
										{
											g.DrawLine(pen, pFirst, fThird);
											g.DrawLine(pen, pSecond, fForth);
										}
									}
								}
								g.ResetTransform();
							}
						}
					}
					else
					{
						//컨투어라인 
						ptStart = m_GuideLines[i].GetExtendedPoint(m_GuideLines[i].Start);
						// A thin line is drawn between its extended endpoints. These extended
						// points are also the anchor points for the end markers below, whereas in
						// the thick branches the markers use the unextended endpoints.
						ptEnd = m_GuideLines[i].GetExtendedPoint(m_GuideLines[i].End);
						// The stroke uses the pen as set at the top of this iteration, including
						// the line's dash style and its width.
						g.DrawLine(pen, ConvertToUcs(ptStart), ConvertToUcs(ptEnd));
					}

					// Thick lines reset ptStart and ptEnd to the raw endpoints so the markers sit
					// on the line itself. The thick branches had left them at the horizontal local
					// endpoints.
					if (m_GuideLines[i].Thickness > 0)
					{
						ptStart = m_GuideLines[i].Start;
						ptEnd = m_GuideLines[i].End;
					}
					// For the start, at most one marker is drawn, chosen by StartShape from these
					// six shapes. Any other value, the GK/JT ones included, adds nothing here.
					if (m_GuideLines[i].StartShape == LineEndShapeEnum.Circle)
					{
						// The ellipse rectangle is built in model units, with its corner half a
						// width toward -X and half a height toward +Y from the point. Point (100,
						// 50) with size 20 x 10 gives a corner at (90, 55). No transform is set
						// here, so the ellipse is not rotated.
						location.X = ptStart.X - m_GuideLines[i].StartSize.Width / 2;
						location.Y = ptStart.Y + m_GuideLines[i].StartSize.Height / 2;
						rect.Location = location;
						rect.Size = m_GuideLines[i].StartSize;
						brush.Color = m_GuideLines[i].StartColor;
						pen.Color = m_GuideLines[i].StartColor;
						// StartWidth goes onto the pen as it is, without the m_Ratio scaling that
						// RealWidth gets for the line body.
						pen.Width = m_GuideLines[i].StartWidth;
						pen.DashStyle = DashStyle.Solid;
						if (m_GuideLines[i].StartFill)
							g.FillEllipse(brush, ConvertToUcs(rect));
						else
							g.DrawEllipse(pen, ConvertToUcs(rect));
					}


					else if (m_GuideLines[i].StartShape == LineEndShapeEnum.Arrow)
					{
						// The arrow barbs open 18 degrees either side of the line direction and
						// are StartSize.Width long.
						double angle = 18.0;
						float arrowLen = m_GuideLines[i].StartSize.Width;
						// The marker is placed by the same translate and rotate as the bodies,
						// using the parameterless GetAngle() of the line rather than the
						// left-based angle of the flanged shapes.
						Point p1 = ConvertToUcs(ptStart);
						g.TranslateTransform(p1.X, p1.Y);
						float lineangle = m_GuideLines[i].GetAngle();
						if (lineangle != 0)
							g.RotateTransform(-lineangle);
						// The first barb uses -18 degrees. With a length of 10 it ends near (9.51,
						// -3.09) and the second near (9.51, 3.09), so both point along +X into the
						// line and the tip sits on ptStart.
						double arrowAngle = -Math.PI * angle / 180.0f;
						float x = (float)(arrowLen * Math.Cos(arrowAngle));
						float y = (float)(arrowLen * Math.Sin(arrowAngle));
						g.DrawLine(pen, new Point(0, 0), new Point(ConvertToUcs(x), ConvertToUcs(y)));
						arrowAngle = Math.PI * angle / 180.0f;
						x = (float)(arrowLen * Math.Cos(arrowAngle));
						y = (float)(arrowLen * Math.Sin(arrowAngle));
						g.DrawLine(pen, new Point(0, 0), new Point(ConvertToUcs(x), ConvertToUcs(y)));
						g.ResetTransform();
					}
					else if (m_GuideLines[i].StartShape == LineEndShapeEnum.WArrow)
					{
						// WArrow draws the same two barbs twice, the second pair starting gap
						// further along +X.
						double angle = 18.0;
						float arrowLen = m_GuideLines[i].StartSize.Width;
						// The gap equals the barb length, so with StartSize.Width 10 the second
						// tip sits 10 units along the line from the first.
						float gap = arrowLen;
						Point p1 = ConvertToUcs(ptStart);
						g.TranslateTransform(p1.X, p1.Y);
						float lineangle = m_GuideLines[i].GetAngle();
						if (lineangle != 0)
							g.RotateTransform(-lineangle);
						double arrowAngle = -Math.PI * angle / 180.0f;
						float x = (float)(arrowLen * Math.Cos(arrowAngle));
						float y = (float)(arrowLen * Math.Sin(arrowAngle));
						g.DrawLine(pen, new Point(0, 0), new Point(ConvertToUcs(x), ConvertToUcs(y)));
						// For the second barb only X is shifted by gap; y is reused from the
						// first.
						x = gap + (float)(arrowLen * Math.Cos(arrowAngle));
						g.DrawLine(pen, new Point(ConvertToUcs(gap), 0), new Point(ConvertToUcs(x), ConvertToUcs(y)));
						arrowAngle = Math.PI * angle / 180.0f;
						x = (float)(arrowLen * Math.Cos(arrowAngle));
						y = (float)(arrowLen * Math.Sin(arrowAngle));
						g.DrawLine(pen, new Point(0, 0), new Point(ConvertToUcs(x), ConvertToUcs(y)));
						x = gap + (float)(arrowLen * Math.Cos(arrowAngle));
						g.DrawLine(pen, new Point(ConvertToUcs(gap), 0), new Point(ConvertToUcs(x), ConvertToUcs(y)));
						g.ResetTransform();
					}
					else if (m_GuideLines[i].StartShape == LineEndShapeEnum.Line)
					{
						// A tick across the line, centred on the point and StartSize.Width long in
						// the local Y direction.
						float lineLength = m_GuideLines[i].StartSize.Width;
						Point p1 = ConvertToUcs(ptStart);
						g.TranslateTransform(p1.X, p1.Y);
						float lineangle = m_GuideLines[i].GetAngle();
						if (lineangle != 0)
							g.RotateTransform(-lineangle);
						g.DrawLine(pen, new Point(0, ConvertToUcs(-lineLength / 2)), new Point(0, ConvertToUcs(lineLength / 2)));
						g.ResetTransform();
					}
					else if (m_GuideLines[i].StartShape == LineEndShapeEnum.Square)
					{
						// Only rect's size is set. After conversion, its location is replaced by a
						// corner at minus half the converted size, which centres the square on the
						// local origin.
						rect.Size = m_GuideLines[i].StartSize;
						Rectangle sRect = ConvertToUcs(rect);
						// Integer halving rounds toward zero, so an odd size such as 7 puts the
						// corner at -3 and the square reaches +4 on the positive side.
						sRect.Location = new Point(-sRect.Width / 2, -sRect.Height / 2);
						Point p1 = ConvertToUcs(ptStart);
						g.TranslateTransform(p1.X, p1.Y);
						float lineangle = m_GuideLines[i].GetAngle();
						if (lineangle != 0)
							g.RotateTransform(-lineangle);
						// A filled square uses the brush with whatever colour it last received;
						// this branch sets none.
						if (m_GuideLines[i].StartFill)
							g.FillRectangle(brush, sRect);
						else
							g.DrawRectangle(pen, sRect);
						g.ResetTransform();
					}
					else if (m_GuideLines[i].StartShape == LineEndShapeEnum.SquareX)
					{
						// SquareX is never filled: it outlines the centred square and draws both
						// diagonals through it.
						rect.Size = m_GuideLines[i].StartSize;
						Rectangle sRect = ConvertToUcs(rect);
						sRect.Location = new Point(-sRect.Width / 2, -sRect.Height / 2);
						Point p1 = ConvertToUcs(ptStart);
						g.TranslateTransform(p1.X, p1.Y);
						float lineangle = m_GuideLines[i].GetAngle();
						if (lineangle != 0)
							g.RotateTransform(-lineangle);
						g.DrawRectangle(pen, sRect);
						g.DrawLine(pen, new Point(-sRect.Width / 2, sRect.Height / 2), new Point(sRect.Width / 2, -sRect.Height / 2));
						g.DrawLine(pen, new Point(-sRect.Width / 2, -sRect.Height / 2), new Point(sRect.Width / 2, sRect.Height / 2));
						g.ResetTransform();
					}
					// The end markers repeat the start set using the End size, colour, width and
					// fill properties, anchored on ptEnd.
					if (m_GuideLines[i].EndShape == LineEndShapeEnum.Circle)
					{
						location.X = ptEnd.X - m_GuideLines[i].EndSize.Width / 2;
						location.Y = ptEnd.Y + m_GuideLines[i].EndSize.Height / 2;
						rect.Location = location;
						rect.Size = m_GuideLines[i].EndSize;
						brush.Color = m_GuideLines[i].EndColor;
						pen.Color = m_GuideLines[i].EndColor;
						pen.Width = m_GuideLines[i].EndWidth;
						pen.DashStyle = DashStyle.Solid;
						if (m_GuideLines[i].EndFill)
							g.FillEllipse(brush, ConvertToUcs(rect));
						else
							g.DrawEllipse(pen, ConvertToUcs(rect));
					}

					else if (m_GuideLines[i].EndShape == LineEndShapeEnum.Arrow)
					{
						// At the end the barbs are mirrored along X, so they point back into the
						// line and the tip sits on ptEnd.
						double angle = 18.0;
						float arrowLen = m_GuideLines[i].EndSize.Width;
						Point p2 = ConvertToUcs(ptEnd);
						g.TranslateTransform(p2.X, p2.Y);
						float lineangle = m_GuideLines[i].GetAngle();
						if (lineangle != 0)
							g.RotateTransform(-lineangle);
						double arrowAngle = -Math.PI * angle / 180.0f;
						// Negating the cosine term sends the barb toward -X: with a length of 10
						// it ends near (-9.51, -3.09).
						float x = -(float)(arrowLen * Math.Cos(arrowAngle));
						float y = (float)(arrowLen * Math.Sin(arrowAngle));
						g.DrawLine(pen, new Point(0, 0), new Point(ConvertToUcs(x), ConvertToUcs(y)));
						arrowAngle = Math.PI * angle / 180.0f;
						x = -(float)(arrowLen * Math.Cos(arrowAngle));
						y = (float)(arrowLen * Math.Sin(arrowAngle));
						g.DrawLine(pen, new Point(0, 0), new Point(ConvertToUcs(x), ConvertToUcs(y)));
						g.ResetTransform();
					}
					else if (m_GuideLines[i].EndShape == LineEndShapeEnum.WArrow)
					{
						// The second end pair starts gap back along -X from the tip.
						double angle = 18.0;
						float arrowLen = m_GuideLines[i].EndSize.Width;
						float gap = arrowLen;
						Point p2 = ConvertToUcs(ptEnd);
						g.TranslateTransform(p2.X, p2.Y);
						float lineangle = m_GuideLines[i].GetAngle();
						if (lineangle != 0)
							g.RotateTransform(-lineangle);
						double arrowAngle = -Math.PI * angle / 180.0f;
						float x = -(float)(arrowLen * Math.Cos(arrowAngle));
						float y = (float)(arrowLen * Math.Sin(arrowAngle));
						g.DrawLine(pen, new Point(0, 0), new Point(ConvertToUcs(x), ConvertToUcs(y)));
						// x is -gap minus the barb's reach, so with a length of 10 the second barb
						// ends near X -19.51.
						x = -gap - (float)(arrowLen * Math.Cos(arrowAngle));
						g.DrawLine(pen, new Point(-ConvertToUcs(gap), 0), new Point(ConvertToUcs(x), ConvertToUcs(y)));
						arrowAngle = Math.PI * angle / 180.0f;
						x = -(float)(arrowLen * Math.Cos(arrowAngle));
						y = (float)(arrowLen * Math.Sin(arrowAngle));
						g.DrawLine(pen, new Point(0, 0), new Point(ConvertToUcs(x), ConvertToUcs(y)));
						x = -gap - (float)(arrowLen * Math.Cos(arrowAngle));
						g.DrawLine(pen, new Point(-ConvertToUcs(gap), 0), new Point(ConvertToUcs(x), ConvertToUcs(y)));
						g.ResetTransform();
					}
					else if (m_GuideLines[i].EndShape == LineEndShapeEnum.Line)
					{
						// A tick across the end point, EndSize.Width long in the local Y
						// direction.
						float lineLength = m_GuideLines[i].EndSize.Width;
						Point p2 = ConvertToUcs(ptEnd);
						g.TranslateTransform(p2.X, p2.Y);
						float lineangle = m_GuideLines[i].GetAngle();
						if (lineangle != 0)
							g.RotateTransform(-lineangle);
						g.DrawLine(pen, new Point(0, ConvertToUcs(-lineLength / 2)), new Point(0, ConvertToUcs(lineLength / 2)));
						g.ResetTransform();
					}
					else if (m_GuideLines[i].EndShape == LineEndShapeEnum.Square)
					{
						// Centred as for the start square, using EndSize and EndFill. A filled
						// square takes the brush's current colour.
						rect.Size = m_GuideLines[i].EndSize;
						Rectangle sRect = ConvertToUcs(rect);
						sRect.Location = new Point(-sRect.Width / 2, -sRect.Height / 2);
						Point p2 = ConvertToUcs(ptEnd);
						g.TranslateTransform(p2.X, p2.Y);
						float lineangle = m_GuideLines[i].GetAngle();
						if (lineangle != 0)
							g.RotateTransform(-lineangle);
						if (m_GuideLines[i].EndFill)
							g.FillRectangle(brush, sRect);
						else
							g.DrawRectangle(pen, sRect);
						g.ResetTransform();
					}
					else if (m_GuideLines[i].EndShape == LineEndShapeEnum.SquareX)
					{
						// An outlined square with both diagonals at the end point, never filled.
						rect.Size = m_GuideLines[i].EndSize;
						Rectangle sRect = ConvertToUcs(rect);
						sRect.Location = new Point(-sRect.Width / 2, -sRect.Height / 2);
						Point p2 = ConvertToUcs(ptEnd);
						g.TranslateTransform(p2.X, p2.Y);
						float lineangle = m_GuideLines[i].GetAngle();
						if (lineangle != 0)
							g.RotateTransform(-lineangle);
						g.DrawRectangle(pen, sRect);
						g.DrawLine(pen, new Point(-sRect.Width / 2, sRect.Height / 2), new Point(sRect.Width / 2, -sRect.Height / 2));
						g.DrawLine(pen, new Point(-sRect.Width / 2, -sRect.Height / 2), new Point(sRect.Width / 2, sRect.Height / 2));
						g.ResetTransform();
					}
				}
			}
			// The pen and brush are created on each call and released here after the last line.
			pen.Dispose();
			brush.Dispose();
		}
		#endregion
	}
}
