/*
 * Draws the panel's point markers onto a GDI+ Graphics surface, one glyph per visible point,
 * optionally limited to a set of layer names. For each point, the single reused pen and brush take
 * that point's colour, width and dash style. Its position and rectangle go through ConvertToUcs,
 * and the rectangle is offset so a chosen anchor sits on the local origin. The graphics origin is
 * then moved to the converted point and rotated by the negated angle, the glyph is drawn in that
 * local frame, and the transform is reset before the next point. The pen and brush are disposed
 * once the loop ends.
 */
using System.Drawing;
using System;
using System.Linq;

namespace SYRALIO
{
	public partial class DrawingPanel
	{

		#region //Points

		/// <summary>
		/// Pass null for layer to draw points on every layer. A non-null array draws only points
		/// whose Layer equals one of its entries, so an empty array draws nothing. Once any point
		/// reaches a shape branch, g is left with the identity transform, so a transform the caller
		/// had set on g beforehand does not survive the call.
		/// </summary>
		private void DrawPoints(Graphics g, string[] layer = null)
		{
			// Returns before allocating the pen and brush when the collection is empty or hidden
			// as a whole. A visible collection still skips points whose own Visible flag is false.
			if (m_Points.Count == 0 || !m_Points.Visible) return;

			// The collection-level colour and width only seed these objects. Each point overwrites
			// colour and width before anything is drawn, so these starting values never reach the
			// output by themselves.
			Pen pen = new Pen(m_Points.Color, m_Points.Width);
			SolidBrush brush = new SolidBrush(m_Points.Color);
			Point pt;
			Rectangle rect;

			for (int i = 0; i < m_Points.Count; i++)
			{
				// Per-point visibility is checked before the layer filter, so a hidden point is
				// skipped whatever its layer.
				if (m_Points[i].Visible)
				{
					// Array Contains compares strings with the default equality, so layer matching
					// is exact and case-sensitive.
					if (layer == null || layer.Contains(m_Points[i].Layer))
					{
						// Every style property is reassigned for each point because the pen and
						// brush are shared across iterations and would otherwise keep the previous
						// point's settings.
						pen.Color = m_Points[i].Color;
						pen.Width = m_Points[i].Width;
						pen.DashStyle = m_Points[i].Style;

						brush.Color = m_Points[i].Color;

						// The point and rectangle are converted separately. Only the converted
						// rectangle's width and height are used afterwards, because its location
						// is replaced on the next line and possibly again by the anchor logic.
						pt = ConvertToUcs(m_Points[i].Point);
						rect = ConvertToUcs(m_Points[i].Rectangle);
						// The default offset centres the box on the origin. Integer division
						// truncates toward zero, so an odd size is off by one: a width of 7 gives
						// x = -3, so the box spans -3 to 4. Location values not tested below keep
						// this centred offset.
						rect.Location = new Point(-rect.Width / 2, -rect.Height / 2);
						// The angle selects one of four bands: (45,135], (135,225], (225,315], and
						// everything else. The last band covers 0 to 45, above 315, and any
						// negative or 360-plus value, since the angle is not wrapped first. Each
						// band's offset keeps the named corner or edge midpoint of the box on the
						// point as seen on screen after the rotation by -angle.
						float angle = m_Points[i].Angle;

						//回転中心位置
						if (m_Points[i].Location == PointLocationEnum.LeftTop)
						{
							// Example for LeftTop at angle 90 with a 10 by 20 box: the offset
							// (-10,0) spans x -10..0 and y 0..20. Rotating by -90 maps (x,y) to
							// (y,-x), giving x 0..20 and y 0..10, so the point is again the box's
							// top-left corner on screen.
							if (45 < angle && angle <= 135) rect.Location = new Point(-rect.Width, 0);
							else if (135 < angle && angle <= 225) rect.Location = new Point(-rect.Width, -rect.Height);
							else if (225 < angle && angle <= 315) rect.Location = new Point(0, -rect.Height);
							else rect.Location = new Point(0, 0);
						}
						else if (m_Points[i].Location == PointLocationEnum.LeftCenter)
						{
							// Example for LeftCenter at angle 180 with a 10 by 20 box: the offset
							// (-10,-10) spans x -10..0 and y -10..10. Rotating by 180 negates both
							// axes, giving x 0..10 and y -10..10, so the point lands on the middle
							// of the left edge.
							if (45 < angle && angle <= 135) rect.Location = new Point(-rect.Width / 2, 0);
							else if (135 < angle && angle <= 225) rect.Location = new Point(-rect.Width, -rect.Height / 2);
							else if (225 < angle && angle <= 315) rect.Location = new Point(-rect.Width / 2, -rect.Height);
							else rect.Location = new Point(0, -rect.Height / 2);
						}
						else if (m_Points[i].Location == PointLocationEnum.LeftBottom)
						{
							// In the unrotated band the offset (0,-Height) places the box above
							// and to the right of the point, which makes the point its bottom-left
							// corner.
							if (45 < angle && angle <= 135) rect.Location = new Point(0, 0);
							else if (135 < angle && angle <= 225) rect.Location = new Point(-rect.Width, 0);
							else if (225 < angle && angle <= 315) rect.Location = new Point(-rect.Width, -rect.Height);
							else rect.Location = new Point(0, -rect.Height);
						}
						else if (m_Points[i].Location == PointLocationEnum.CenterTop)
						{
							// In the unrotated band the box hangs below the point, centred
							// horizontally, so the point is the midpoint of its top edge.
							if (45 < angle && angle <= 135) rect.Location = new Point(-rect.Width, -rect.Height / 2);
							else if (135 < angle && angle <= 225) rect.Location = new Point(-rect.Width / 2, -rect.Height);
							else if (225 < angle && angle <= 315) rect.Location = new Point(0, -rect.Height / 2);
							else rect.Location = new Point(-rect.Width / 2, 0);
						}
						else if (m_Points[i].Location == PointLocationEnum.CenterBottom)
						{
							// In the unrotated band the box sits above the point, centred
							// horizontally, so the point is the midpoint of its bottom edge.
							if (45 < angle && angle <= 135) rect.Location = new Point(0, -rect.Height / 2);
							else if (135 < angle && angle <= 225) rect.Location = new Point(-rect.Width / 2, 0);
							else if (225 < angle && angle <= 315) rect.Location = new Point(-rect.Width, -rect.Height / 2);
							else rect.Location = new Point(-rect.Width / 2, -rect.Height);
						}
						else if (m_Points[i].Location == PointLocationEnum.RightTop)
						{
							// In the unrotated band the offset (-Width,0) puts the box below and
							// to the left, which makes the point its top-right corner.
							if (45 < angle && angle <= 135) rect.Location = new Point(-rect.Width, -rect.Height);
							else if (135 < angle && angle <= 225) rect.Location = new Point(0, -rect.Height);
							else if (225 < angle && angle <= 315) rect.Location = new Point(0, 0);
							else rect.Location = new Point(-rect.Width, 0);
						}
						else if (m_Points[i].Location == PointLocationEnum.RightCenter)
						{
							// In the unrotated band the box lies wholly left of the point and is
							// centred vertically, so the point is the midpoint of its right edge.
							if (45 < angle && angle <= 135) rect.Location = new Point(-rect.Width / 2, -rect.Height);
							else if (135 < angle && angle <= 225) rect.Location = new Point(0, -rect.Height / 2);
							else if (225 < angle && angle <= 315) rect.Location = new Point(-rect.Width / 2, 0);
							else rect.Location = new Point(-rect.Width, -rect.Height / 2);
						}
						else if (m_Points[i].Location == PointLocationEnum.RightBottom)
						{
							// In the unrotated band the offset (-Width,-Height) makes the point
							// the box's bottom-right corner.
							if (45 < angle && angle <= 135) rect.Location = new Point(0, -rect.Height);
							else if (135 < angle && angle <= 225) rect.Location = new Point(0, 0);
							else if (225 < angle && angle <= 315) rect.Location = new Point(-rect.Width, 0);
							else rect.Location = new Point(-rect.Width, -rect.Height);
						}

						// Each shape branch repeats the same frame set-up: translate to the point,
						// rotate, draw relative to the origin, then reset. A Shape value that
						// matches no branch draws nothing. IsFill is consulted only by Circle,
						// Square, the four triangles and the Pin and Roller shapes; every other
						// shape is always outlined.
						if (m_Points[i].Shape == PointShapeEnum.Circle)
						{
							// GDI+ prepends each new transform by default, so a glyph vertex is
							// rotated about the local origin first and then moved to the point.
							// The rotation therefore pivots on the point itself.
							g.TranslateTransform(pt.X, pt.Y);
							// The angle is negated because GDI+ turns positive angles clockwise on
							// a y-down surface, so a positive Angle turns the glyph
							// counter-clockwise on screen. A zero angle skips the call, with the
							// same result as rotating by zero.
							if (m_Points[i].Angle != 0) g.RotateTransform(-m_Points[i].Angle);

							if (m_Points[i].IsFill) g.FillEllipse(brush, rect);
							else g.DrawEllipse(pen, rect);

							// ResetTransform restores the identity rather than undoing only the
							// two calls above. This is what lets the next point start from an
							// untranslated, unrotated frame.
							g.ResetTransform();
						}
						else if (m_Points[i].Shape == PointShapeEnum.DoubleCircle)
						{
							// The inner box is inset by a quarter of each dimension and is half
							// the size, so the two ellipses are concentric. For example, a 20 by
							// 20 box at (-10,-10) gives an inner box of 10 by 10 at (-5,-5).
							Point pt2 = new Point(rect.Location.X + rect.Width / 4, rect.Location.Y + rect.Height / 4);
							Size size = new Size(rect.Width / 2, rect.Height / 2);
							Rectangle rect2 = new Rectangle(pt2, size);

							g.TranslateTransform(pt.X, pt.Y);
							if (m_Points[i].Angle != 0) g.RotateTransform(-m_Points[i].Angle);

							g.DrawEllipse(pen, rect);
							g.DrawEllipse(pen, rect2);

							g.ResetTransform();
						}
						else if (m_Points[i].Shape == PointShapeEnum.X)
						{
							// Both diagonals of the anchored box are drawn, bottom-left to
							// top-right and then top-left to bottom-right. They are drawn after
							// the rotation, so they turn with the glyph.
							g.TranslateTransform(pt.X, pt.Y);
							if (m_Points[i].Angle != 0) g.RotateTransform(-m_Points[i].Angle);

							Point pt1 = new Point(rect.Left, rect.Bottom);
							Point pt2 = new Point(rect.Right, rect.Top);
							g.DrawLine(pen, pt1, pt2);

							pt1 = new Point(rect.Left, rect.Top);
							pt2 = new Point(rect.Right, rect.Bottom);
							g.DrawLine(pen, pt1, pt2);

							g.ResetTransform();
						}
						else if (m_Points[i].Shape == PointShapeEnum.CircleX)
						{
							g.TranslateTransform(pt.X, pt.Y);
							if (m_Points[i].Angle != 0) g.RotateTransform(-m_Points[i].Angle);

							// The same two diagonals as the X shape are laid over the ellipse.
							// Because they end at the box corners, they reach past the ellipse
							// outline.
							g.DrawEllipse(pen, rect);

							Point pt1 = new Point(rect.Left, rect.Bottom);
							Point pt2 = new Point(rect.Right, rect.Top);
							g.DrawLine(pen, pt1, pt2);

							pt1 = new Point(rect.Left, rect.Top);
							pt2 = new Point(rect.Right, rect.Bottom);
							g.DrawLine(pen, pt1, pt2);

							g.ResetTransform();
						}
						else if (m_Points[i].Shape == PointShapeEnum.DoubleCircleX)
						{
							// Reuses the concentric inset from DoubleCircle. The diagonal
							// endpoints use pt3 because pt2 already holds the inner box's location
							// in this branch.
							Point pt2 = new Point(rect.Location.X + rect.Width / 4, rect.Location.Y + rect.Height / 4);
							Size size = new Size(rect.Width / 2, rect.Height / 2);
							Rectangle rect2 = new Rectangle(pt2, size);

							g.TranslateTransform(pt.X, pt.Y);
							if (m_Points[i].Angle != 0) g.RotateTransform(-m_Points[i].Angle);

							g.DrawEllipse(pen, rect);
							g.DrawEllipse(pen, rect2);

							Point pt1 = new Point(rect.Left, rect.Bottom);
							Point pt3 = new Point(rect.Right, rect.Top);
							g.DrawLine(pen, pt1, pt3);

							pt1 = new Point(rect.Left, rect.Top);
							pt3 = new Point(rect.Right, rect.Bottom);
							g.DrawLine(pen, pt1, pt3);

							g.ResetTransform();
						}
						else if (m_Points[i].Shape == PointShapeEnum.Phi)
						{
							// Only the rising diagonal is drawn over the ellipse, running from the
							// box's bottom-left corner to its top-right corner.
							g.TranslateTransform(pt.X, pt.Y);
							if (m_Points[i].Angle != 0) g.RotateTransform(-m_Points[i].Angle);

							g.DrawEllipse(pen, rect);

							Point pt1 = new Point(rect.Left, rect.Bottom);
							Point pt2 = new Point(rect.Right, rect.Top);
							g.DrawLine(pen, pt1, pt2);

							g.ResetTransform();
						}
						else if (m_Points[i].Shape == PointShapeEnum.Square)
						{
							g.TranslateTransform(pt.X, pt.Y);
							if (m_Points[i].Angle != 0) g.RotateTransform(-m_Points[i].Angle);

							if (m_Points[i].IsFill) g.FillRectangle(brush, rect);
							else g.DrawRectangle(pen, rect);

							g.ResetTransform();
						}
						else if (m_Points[i].Shape == PointShapeEnum.SquareX)
						{
							g.TranslateTransform(pt.X, pt.Y);
							if (m_Points[i].Angle != 0) g.RotateTransform(-m_Points[i].Angle);

							// The outline is always drawn here, since IsFill would hide the
							// crossing diagonals.
							g.DrawRectangle(pen, rect);

							Point pt1 = new Point(rect.Left, rect.Bottom);
							Point pt2 = new Point(rect.Right, rect.Top);
							g.DrawLine(pen, pt1, pt2);

							pt1 = new Point(rect.Left, rect.Top);
							pt2 = new Point(rect.Right, rect.Bottom);
							g.DrawLine(pen, pt1, pt2);

							g.ResetTransform();
						}
						else if (m_Points[i].Shape == PointShapeEnum.SquareCross)
						{
							g.TranslateTransform(pt.X, pt.Y);
							if (m_Points[i].Angle != 0) g.RotateTransform(-m_Points[i].Angle);

							g.DrawRectangle(pen, rect);

							// The midlines sit at Top + Height/2 and Left + Width/2. With a 10 by
							// 10 box at (-5,-5) they cross at (0,0); with other anchors they cross
							// at the box centre rather than at the point.
							Point pt1 = new Point(rect.Left, rect.Top + rect.Height / 2);
							Point pt2 = new Point(rect.Right, rect.Top + rect.Height / 2);
							g.DrawLine(pen, pt1, pt2);

							pt1 = new Point(rect.Left + rect.Width / 2, rect.Top);
							pt2 = new Point(rect.Left + rect.Width / 2, rect.Bottom);
							g.DrawLine(pen, pt1, pt2);

							g.ResetTransform();
						}
						else if (m_Points[i].Shape == PointShapeEnum.SquareDouble)
						{
							// The four edges and a vertical centre line are drawn as separate
							// lines, giving a box split into left and right halves.
							g.TranslateTransform(pt.X, pt.Y);
							if (m_Points[i].Angle != 0) g.RotateTransform(-m_Points[i].Angle);

							Point pt1 = new Point(rect.Left, rect.Top);
							Point pt2 = new Point(rect.Right, rect.Top);
							g.DrawLine(pen, pt1, pt2);

							pt1 = new Point(rect.Left, rect.Bottom);
							pt2 = new Point(rect.Right, rect.Bottom);
							g.DrawLine(pen, pt1, pt2);

							pt1 = new Point(rect.Left + (rect.Right - rect.Left) / 2, rect.Top);
							pt2 = new Point(rect.Left + (rect.Right - rect.Left) / 2, rect.Bottom);
							g.DrawLine(pen, pt1, pt2);

							pt1 = new Point(rect.Left, rect.Top);
							pt2 = new Point(rect.Left, rect.Bottom);
							g.DrawLine(pen, pt1, pt2);

							pt1 = new Point(rect.Right, rect.Top);
							pt2 = new Point(rect.Right, rect.Bottom);
							g.DrawLine(pen, pt1, pt2);

							g.ResetTransform();
						}
						else if (m_Points[i].Shape == PointShapeEnum.H)
						{
							// Draws the top edge, the bottom edge and a vertical line through the
							// middle, with no side edges.
							g.TranslateTransform(pt.X, pt.Y);
							if (m_Points[i].Angle != 0) g.RotateTransform(-m_Points[i].Angle);

							Point pt1 = new Point(rect.Left, rect.Top);
							Point pt2 = new Point(rect.Right, rect.Top);
							g.DrawLine(pen, pt1, pt2);

							pt1 = new Point(rect.Left, rect.Bottom);
							pt2 = new Point(rect.Right, rect.Bottom);
							g.DrawLine(pen, pt1, pt2);

							pt1 = new Point(rect.Left + (rect.Right - rect.Left) / 2, rect.Top);
							pt2 = new Point(rect.Left + (rect.Right - rect.Left) / 2, rect.Bottom);
							g.DrawLine(pen, pt1, pt2);

							g.ResetTransform();
						}
						else if (m_Points[i].Shape == PointShapeEnum.CT)
						{
							// Draws only the top edge and the vertical centre line, forming a T
							// inside the box.
							g.TranslateTransform(pt.X, pt.Y);
							if (m_Points[i].Angle != 0) g.RotateTransform(-m_Points[i].Angle);

							Point pt1 = new Point(rect.Left, rect.Top);
							Point pt2 = new Point(rect.Right, rect.Top);
							g.DrawLine(pen, pt1, pt2);

							pt1 = new Point(rect.Left + (rect.Right - rect.Left) / 2, rect.Top);
							pt2 = new Point(rect.Left + (rect.Right - rect.Left) / 2, rect.Bottom);
							g.DrawLine(pen, pt1, pt2);

							g.ResetTransform();
						}
						else if (m_Points[i].Shape == PointShapeEnum.MizoRight)
						{
							// Draws the top, bottom and left edges, leaving the right side open.
							// MizoLeft below mirrors this and leaves the left side open.
							g.TranslateTransform(pt.X, pt.Y);
							if (m_Points[i].Angle != 0) g.RotateTransform(-m_Points[i].Angle);

							Point pt1 = new Point(rect.Left, rect.Top);
							Point pt2 = new Point(rect.Right, rect.Top);
							g.DrawLine(pen, pt1, pt2);

							pt1 = new Point(rect.Left, rect.Bottom);
							pt2 = new Point(rect.Right, rect.Bottom);
							g.DrawLine(pen, pt1, pt2);

							pt1 = new Point(rect.Left, rect.Top);
							pt2 = new Point(rect.Left, rect.Bottom);
							g.DrawLine(pen, pt1, pt2);

							g.ResetTransform();
						}
						else if (m_Points[i].Shape == PointShapeEnum.MizoLeft)
						{
							g.TranslateTransform(pt.X, pt.Y);
							if (m_Points[i].Angle != 0) g.RotateTransform(-m_Points[i].Angle);

							Point pt1 = new Point(rect.Left, rect.Top);
							Point pt2 = new Point(rect.Right, rect.Top);
							g.DrawLine(pen, pt1, pt2);

							pt1 = new Point(rect.Left, rect.Bottom);
							pt2 = new Point(rect.Right, rect.Bottom);
							g.DrawLine(pen, pt1, pt2);

							pt1 = new Point(rect.Right, rect.Top);
							pt2 = new Point(rect.Right, rect.Bottom);
							g.DrawLine(pen, pt1, pt2);

							g.ResetTransform();
						}
						else if (m_Points[i].Shape == PointShapeEnum.LipRight)
						{
							g.TranslateTransform(pt.X, pt.Y);
							if (m_Points[i].Angle != 0) g.RotateTransform(-m_Points[i].Angle);

							Point pt1 = new Point(rect.Left, rect.Top);
							Point pt2 = new Point(rect.Right, rect.Top);
							g.DrawLine(pen, pt1, pt2);

							pt1 = new Point(rect.Left, rect.Bottom);
							pt2 = new Point(rect.Right, rect.Bottom);
							g.DrawLine(pen, pt1, pt2);

							pt1 = new Point(rect.Left, rect.Top);
							pt2 = new Point(rect.Left, rect.Bottom);
							g.DrawLine(pen, pt1, pt2);

							pt1 = new Point(rect.Right, rect.Top);
							// The stubs are a fifth of the height, truncated: a height of 20 gives
							// 4-pixel stubs hanging in from the right ends of the top and bottom
							// edges, partly closing the open right side.
							pt2 = new Point(rect.Right, rect.Top + rect.Height / 5);
							g.DrawLine(pen, pt1, pt2);

							pt1 = new Point(rect.Right, rect.Bottom);
							pt2 = new Point(rect.Right, rect.Bottom - rect.Height / 5);
							g.DrawLine(pen, pt1, pt2);

							g.ResetTransform();
						}
						else if (m_Points[i].Shape == PointShapeEnum.LipLeft)
						{
							// Mirror of LipRight: the right edge is closed, and fifth-height stubs
							// partly close the left side.
							g.TranslateTransform(pt.X, pt.Y);
							if (m_Points[i].Angle != 0) g.RotateTransform(-m_Points[i].Angle);

							Point pt1 = new Point(rect.Left, rect.Top);
							Point pt2 = new Point(rect.Right, rect.Top);
							g.DrawLine(pen, pt1, pt2);

							pt1 = new Point(rect.Left, rect.Bottom);
							pt2 = new Point(rect.Right, rect.Bottom);
							g.DrawLine(pen, pt1, pt2);

							pt1 = new Point(rect.Right, rect.Top);
							pt2 = new Point(rect.Right, rect.Bottom);
							g.DrawLine(pen, pt1, pt2);

							pt1 = new Point(rect.Left, rect.Top);
							pt2 = new Point(rect.Left, rect.Top + rect.Height / 5);
							g.DrawLine(pen, pt1, pt2);

							pt1 = new Point(rect.Left, rect.Bottom);
							pt2 = new Point(rect.Left, rect.Bottom - rect.Height / 5);
							g.DrawLine(pen, pt1, pt2);

							g.ResetTransform();
						}
						else if (m_Points[i].Shape == PointShapeEnum.LipDouble)
						{
							// Combines the H lines with fifth-height stubs at all four corners.
							g.TranslateTransform(pt.X, pt.Y);
							if (m_Points[i].Angle != 0) g.RotateTransform(-m_Points[i].Angle);

							Point pt1 = new Point(rect.Left, rect.Top);
							Point pt2 = new Point(rect.Right, rect.Top);
							g.DrawLine(pen, pt1, pt2);

							pt1 = new Point(rect.Left, rect.Bottom);
							pt2 = new Point(rect.Right, rect.Bottom);
							g.DrawLine(pen, pt1, pt2);

							pt1 = new Point(rect.Left + (rect.Right - rect.Left) / 2, rect.Top);
							pt2 = new Point(rect.Left + (rect.Right - rect.Left) / 2, rect.Bottom);
							g.DrawLine(pen, pt1, pt2);

							pt1 = new Point(rect.Left, rect.Top);
							pt2 = new Point(rect.Left, rect.Top + rect.Height / 5);
							g.DrawLine(pen, pt1, pt2);

							pt1 = new Point(rect.Left, rect.Bottom);
							pt2 = new Point(rect.Left, rect.Bottom - rect.Height / 5);
							g.DrawLine(pen, pt1, pt2);

							pt1 = new Point(rect.Right, rect.Top);
							pt2 = new Point(rect.Right, rect.Top + rect.Height / 5);
							g.DrawLine(pen, pt1, pt2);

							pt1 = new Point(rect.Right, rect.Bottom);
							pt2 = new Point(rect.Right, rect.Bottom - rect.Height / 5);
							g.DrawLine(pen, pt1, pt2);

							g.ResetTransform();
						}
						else if (m_Points[i].Shape == PointShapeEnum.AngleLeftBottom)
						{
							g.TranslateTransform(pt.X, pt.Y);
							if (m_Points[i].Angle != 0) g.RotateTransform(-m_Points[i].Angle);


							// The corner sits at the box centre, and each arm runs a full box
							// dimension from it, so the arms reach half a box past the edges. For
							// the centred 10 by 20 box at (-5,-10): Left is -5 and Bottom is 10,
							// so the corner is (0,0), the horizontal arm ends at (10,0) and the
							// vertical arm ends at (0,-20).
							Point pt1 = new Point(rect.Left + rect.Width / 2, rect.Bottom - rect.Height / 2);
							Point pt2 = new Point(rect.Left + 3 * rect.Width / 2, rect.Bottom - rect.Height / 2);
							g.DrawLine(pen, pt1, pt2);

							pt1 = new Point(rect.Left + rect.Width / 2, rect.Bottom - rect.Height / 2);
							pt2 = new Point(rect.Left + rect.Width / 2, rect.Bottom - 3 * rect.Height / 2);
							g.DrawLine(pen, pt1, pt2);


							g.ResetTransform();
						}
						else if (m_Points[i].Shape == PointShapeEnum.AngleRightBottom)
						{
							g.TranslateTransform(pt.X, pt.Y);
							if (m_Points[i].Angle != 0) g.RotateTransform(-m_Points[i].Angle);


							// Same corner, with the horizontal arm running left to Left - Width/2,
							// which is (-10,0) for the centred 10 by 20 box.
							Point pt1 = new Point(rect.Left + rect.Width / 2, rect.Bottom - rect.Height / 2);
							Point pt2 = new Point(rect.Left - rect.Width / 2, rect.Bottom - rect.Height / 2);
							g.DrawLine(pen, pt1, pt2);

							pt1 = new Point(rect.Left + rect.Width / 2, rect.Bottom - rect.Height / 2);
							pt2 = new Point(rect.Left + rect.Width / 2, rect.Bottom - 3 * rect.Height / 2);
							g.DrawLine(pen, pt1, pt2);


							g.ResetTransform();
						}
						else if (m_Points[i].Shape == PointShapeEnum.AngleLeftTop)
						{
							g.TranslateTransform(pt.X, pt.Y);
							if (m_Points[i].Angle != 0) g.RotateTransform(-m_Points[i].Angle);


							// Horizontal arm as in AngleLeftBottom. The vertical arm runs down to
							// Bottom + Height/2, which is (0,20) for the centred 10 by 20 box.
							Point pt1 = new Point(rect.Left + rect.Width / 2, rect.Bottom - rect.Height / 2);
							Point pt2 = new Point(rect.Left + 3 * rect.Width / 2, rect.Bottom - rect.Height / 2);
							g.DrawLine(pen, pt1, pt2);

							pt1 = new Point(rect.Left + rect.Width / 2, rect.Bottom - rect.Height / 2);
							pt2 = new Point(rect.Left + rect.Width / 2, rect.Bottom + rect.Height / 2);
							g.DrawLine(pen, pt1, pt2);


							g.ResetTransform();
						}
						else if (m_Points[i].Shape == PointShapeEnum.AngleRightTop)
						{
							g.TranslateTransform(pt.X, pt.Y);
							if (m_Points[i].Angle != 0) g.RotateTransform(-m_Points[i].Angle);


							// Both arms are reversed: left to (-10,0) and down to (0,20) for the
							// centred 10 by 20 box.
							Point pt1 = new Point(rect.Left + rect.Width / 2, rect.Bottom - rect.Height / 2);
							Point pt2 = new Point(rect.Left - rect.Width / 2, rect.Bottom - rect.Height / 2);
							g.DrawLine(pen, pt1, pt2);

							pt1 = new Point(rect.Left + rect.Width / 2, rect.Bottom - rect.Height / 2);
							pt2 = new Point(rect.Left + rect.Width / 2, rect.Bottom + rect.Height / 2);
							g.DrawLine(pen, pt1, pt2);


							g.ResetTransform();
						}
						else if (m_Points[i].Shape == PointShapeEnum.TriangleUp)
						{
							g.TranslateTransform(pt.X, pt.Y);
							if (m_Points[i].Angle != 0) g.RotateTransform(-m_Points[i].Angle);

							// The apex is the top-edge midpoint and the base lies along the bottom
							// edge. The same three vertices serve both fill and outline.
							Point pt1 = new Point(rect.Left + (rect.Right - rect.Left) / 2, rect.Top);
							Point pt2 = new Point(rect.Left, rect.Bottom);
							Point pt3 = new Point(rect.Right, rect.Bottom);

							Point[] points = new Point[] { pt1, pt2, pt3 };

							if (m_Points[i].IsFill) g.FillPolygon(brush, points);
							else g.DrawPolygon(pen, points);

							g.ResetTransform();
						}
						else if (m_Points[i].Shape == PointShapeEnum.TriangleDown) {
							g.TranslateTransform(pt.X, pt.Y);
							if (m_Points[i].Angle != 0) g.RotateTransform(-m_Points[i].Angle);

							// The apex is the bottom-edge midpoint and the base lies along the top
							// edge.
							Point pt1 = new Point(rect.Left + (rect.Right - rect.Left) / 2, rect.Bottom);
							Point pt2 = new Point(rect.Left, rect.Top);
							Point pt3 = new Point(rect.Right, rect.Top);

							Point[] points = new Point[] { pt1, pt2, pt3 };

							if (m_Points[i].IsFill) g.FillPolygon(brush, points);
							else g.DrawPolygon(pen, points);

							g.ResetTransform();
						}
						else if (m_Points[i].Shape == PointShapeEnum.TriangleLeft) {
							g.TranslateTransform(pt.X, pt.Y);
							if (m_Points[i].Angle != 0) g.RotateTransform(-m_Points[i].Angle);

							// The apex y, Bottom + (Top - Bottom)/2, is the vertical midpoint. For
							// a 10 by 20 box at (-5,-10) it is 10 + (-20)/2 = 0.
							Point pt1 = new Point(rect.Left, rect.Bottom + (rect.Top - rect.Bottom) / 2);
							Point pt2 = new Point(rect.Right, rect.Top);
							Point pt3 = new Point(rect.Right, rect.Bottom);

							Point[] points = new Point[] { pt1, pt2, pt3 };

							if (m_Points[i].IsFill) g.FillPolygon(brush, points);
							else g.DrawPolygon(pen, points);

							g.ResetTransform();
						}
						else if (m_Points[i].Shape == PointShapeEnum.TriangleRight) {
							g.TranslateTransform(pt.X, pt.Y);
							if (m_Points[i].Angle != 0) g.RotateTransform(-m_Points[i].Angle);

							// Mirror of TriangleLeft: the apex is on the right edge's midpoint and
							// the base lies along the left edge.
							Point pt1 = new Point(rect.Right, rect.Bottom + (rect.Top - rect.Bottom) / 2);
							Point pt2 = new Point(rect.Left, rect.Top);
							Point pt3 = new Point(rect.Left, rect.Bottom);

							Point[] points = new Point[] { pt1, pt2, pt3 };

							if (m_Points[i].IsFill) g.FillPolygon(brush, points);
							else g.DrawPolygon(pen, points);

							g.ResetTransform();
						}
						else if (m_Points[i].Shape == PointShapeEnum.UpArrow)
						{
							g.TranslateTransform(pt.X, pt.Y);
							if (m_Points[i].Angle != 0) g.RotateTransform(-m_Points[i].Angle);

							Point pt1, pt2;

							// Arrows ignore the anchored location and are drawn from the origin,
							// so the tip is on the point. With a 10 by 20 box the shaft runs from
							// (0,0) to (0,20) and the barbs go to (-5,10) and (5,10); with y
							// pointing down, the shaft hangs below the tip.
							pt1 = new Point(0, 0);
							pt2 = new Point(0, rect.Height);
							g.DrawLine(pen, pt1, pt2);

							pt2 = new Point(-rect.Width / 2, rect.Height / 2);
							g.DrawLine(pen, pt1, pt2);

							pt2 = new Point(rect.Width / 2, rect.Height / 2);
							g.DrawLine(pen, pt1, pt2);

							g.ResetTransform();
						}
						else if (m_Points[i].Shape == PointShapeEnum.DownArrow)
						{
							g.TranslateTransform(pt.X, pt.Y);
							if (m_Points[i].Angle != 0) g.RotateTransform(-m_Points[i].Angle);

							Point pt1, pt2;

							pt1 = new Point(0, 0);
							// Mirror of the up arrow: the shaft and barbs go to negative y, which
							// is above the tip on screen.
							pt2 = new Point(0, -rect.Height);
							g.DrawLine(pen, pt1, pt2);

							pt2 = new Point(-rect.Width / 2, -rect.Height / 2);
							g.DrawLine(pen, pt1, pt2);

							pt2 = new Point(rect.Width / 2, -rect.Height / 2);
							g.DrawLine(pen, pt1, pt2);

							g.ResetTransform();
						}
						else if (m_Points[i].Shape == PointShapeEnum.LeftArrow)
						{
							g.TranslateTransform(pt.X, pt.Y);
							if (m_Points[i].Angle != 0) g.RotateTransform(-m_Points[i].Angle);

							Point pt1, pt2;

							pt1 = new Point(0, 0);
							// Horizontal arrows swap the roles of the dimensions: Height sets the
							// shaft length along x and Width sets the barb spread. A 10 by 20 box
							// gives a shaft to (20,0) and barbs to (10,-5) and (10,5).
							pt2 = new Point(rect.Height, 0);
							g.DrawLine(pen, pt1, pt2);

							pt2 = new Point(rect.Height / 2, -rect.Width / 2);
							g.DrawLine(pen, pt1, pt2);

							pt2 = new Point(rect.Height / 2, rect.Width / 2);
							g.DrawLine(pen, pt1, pt2);

							g.ResetTransform();
						}
						else if (m_Points[i].Shape == PointShapeEnum.RightArrow)
						{
							g.TranslateTransform(pt.X, pt.Y);
							if (m_Points[i].Angle != 0) g.RotateTransform(-m_Points[i].Angle);

							Point pt1, pt2;

							pt1 = new Point(0, 0);
							// Mirror of the left arrow: the shaft and barbs extend to negative x,
							// so the tip at the point faces right.
							pt2 = new Point(-rect.Height, 0);
							g.DrawLine(pen, pt1, pt2);

							pt2 = new Point(-rect.Height / 2, -rect.Width / 2);
							g.DrawLine(pen, pt1, pt2);

							pt2 = new Point(-rect.Height / 2, rect.Width / 2);
							g.DrawLine(pen, pt1, pt2);

							g.ResetTransform();
						}
						else if (m_Points[i].Shape == PointShapeEnum.PinUp)
						{
							rect.Location = new Point(-rect.Width / 2, rect.Height);

							g.TranslateTransform(pt.X, pt.Y);
							if (m_Points[i].Angle != 0) g.RotateTransform(-m_Points[i].Angle);

							Point pt1, pt2, pt3;
							// The pin triangle's apex is the point itself, and its base lies one
							// box height away, built from explicit vertices. With a 10 by 20 box,
							// PinUp's base runs from (-5,20) to (5,20), below the point on screen.
							pt1 = new Point(0, 0);
							pt2 = new Point(-rect.Width / 2, rect.Height);
							pt3 = new Point(rect.Width / 2, rect.Height);


							Point[] points = new Point[] { pt1, pt2, pt3 };

							if (m_Points[i].IsFill) g.FillPolygon(brush, points);
							else g.DrawPolygon(pen, points);

							g.ResetTransform();
						}
						else if (m_Points[i].Shape == PointShapeEnum.PinDown)
						{
							rect.Location = new Point(-rect.Width / 2, -rect.Height);

							g.TranslateTransform(pt.X, pt.Y);
							if (m_Points[i].Angle != 0) g.RotateTransform(-m_Points[i].Angle);

							Point pt1, pt2, pt3;
							pt1 = new Point(0, 0);
							// The base sits at y = -Height, above the point on screen.
							pt2 = new Point(-rect.Width / 2, -rect.Height);
							pt3 = new Point(rect.Width / 2, -rect.Height);

							Point[] points = new Point[] { pt1, pt2, pt3 };

							if (m_Points[i].IsFill) g.FillPolygon(brush, points);
							else g.DrawPolygon(pen, points);

							g.ResetTransform();
						}
						else if (m_Points[i].Shape == PointShapeEnum.PinLeft)
						{
							rect.Location = new Point(0, -rect.Height / 2);

							g.TranslateTransform(pt.X, pt.Y);
							if (m_Points[i].Angle != 0) g.RotateTransform(-m_Points[i].Angle);

							Point pt1, pt2, pt3;
							// Horizontal pins use Width as the depth and Height as the base
							// length. The apex is at the point, and the base stands at x = Width,
							// from (Width, Height/2) to (Width, -Height/2).
							pt1 = new Point(0, 0);
							pt2 = new Point(rect.Width, rect.Height / 2);
							pt3 = new Point(rect.Width, -rect.Height / 2);

							Point[] points = new Point[] { pt1, pt2, pt3 };

							if (m_Points[i].IsFill) g.FillPolygon(brush, points);
							else g.DrawPolygon(pen, points);

							g.ResetTransform();
						}
						else if (m_Points[i].Shape == PointShapeEnum.PinRight)
						{
							rect.Location = new Point(-rect.Width, -rect.Height / 2);

							g.TranslateTransform(pt.X, pt.Y);
							if (m_Points[i].Angle != 0) g.RotateTransform(-m_Points[i].Angle);

							Point pt1, pt2, pt3;
							pt1 = new Point(0, 0);
							// Mirror of PinLeft, with the base at x = -Width to the left of the
							// point.
							pt2 = new Point(-rect.Width, rect.Height / 2);
							pt3 = new Point(-rect.Width, -rect.Height / 2);

							Point[] points = new Point[] { pt1, pt2, pt3 };

							if (m_Points[i].IsFill) g.FillPolygon(brush, points);
							else g.DrawPolygon(pen, points);

							g.ResetTransform();
						}
						else if (m_Points[i].Shape == PointShapeEnum.RollerUp)
						{
							rect.Location = new Point(-rect.Width / 2, rect.Height);

							g.TranslateTransform(pt.X, pt.Y);
							if (m_Points[i].Angle != 0) g.RotateTransform(-m_Points[i].Angle);

							Point pt1, pt2, pt3;
							pt1 = new Point(0, 0);
							pt2 = new Point(-rect.Width / 2, rect.Height);
							pt3 = new Point(rect.Width / 2, rect.Height);

							Point[] points = new Point[] { pt1, pt2, pt3 };

							if (m_Points[i].IsFill) g.FillPolygon(brush, points);
							else g.DrawPolygon(pen, points);

							// A full-width line is added beyond the triangle's base at 1.3 times
							// the height, truncated to int. A height of 20 puts the base at y 20
							// and this line at y 26.
							pt1 = new Point(-rect.Width / 2, (int)(1.3f * rect.Height));
							pt2 = new Point(rect.Width / 2, (int)(1.3f * rect.Height));
							g.DrawLine(pen, pt1, pt2);

							g.ResetTransform();
						}
						else if (m_Points[i].Shape == PointShapeEnum.RollerDown)
						{
							rect.Location = new Point(-rect.Width / 2, -rect.Height);

							g.TranslateTransform(pt.X, pt.Y);
							if (m_Points[i].Angle != 0) g.RotateTransform(-m_Points[i].Angle);

							Point pt1, pt2, pt3;
							pt1 = new Point(0, 0);
							pt2 = new Point(-rect.Width / 2, -rect.Height);
							pt3 = new Point(rect.Width / 2, -rect.Height);

							Point[] points = new Point[] { pt1, pt2, pt3 };

							if (m_Points[i].IsFill) g.FillPolygon(brush, points);
							else g.DrawPolygon(pen, points);

							// The cast happens before negation, so truncation goes toward zero on
							// this side too. A height of 15 gives 1.3 * 15 = 19.5, which casts to
							// 19 and then becomes -19.
							pt1 = new Point(-rect.Width / 2, -(int)(1.3f * rect.Height));
							pt2 = new Point(rect.Width / 2, -(int)(1.3f * rect.Height));
							g.DrawLine(pen, pt1, pt2);

							g.ResetTransform();
						}
						else if (m_Points[i].Shape == PointShapeEnum.RollerLeft)
						{
							rect.Location = new Point(0, -rect.Height / 2);

							g.TranslateTransform(pt.X, pt.Y);
							if (m_Points[i].Angle != 0) g.RotateTransform(-m_Points[i].Angle);

							Point pt1, pt2, pt3;
							pt1 = new Point(0, 0);
							pt2 = new Point(rect.Width, rect.Height / 2);
							pt3 = new Point(rect.Width, -rect.Height / 2);

							Point[] points = new Point[] { pt1, pt2, pt3 };

							if (m_Points[i].IsFill) g.FillPolygon(brush, points);
							else g.DrawPolygon(pen, points);

							// The extra line uses the width instead: a width of 20 puts the base
							// at x 20 and the line at x 26, spanning the full height.
							pt1 = new Point((int)(1.3f * rect.Width), -rect.Height / 2);
							pt2 = new Point((int)(1.3f * rect.Width), rect.Height / 2);
							g.DrawLine(pen, pt1, pt2);
							g.ResetTransform();
						}
						else if (m_Points[i].Shape == PointShapeEnum.RollerRight)
						{
							rect.Location = new Point(-rect.Width, -rect.Height / 2);

							g.TranslateTransform(pt.X, pt.Y);
							if (m_Points[i].Angle != 0) g.RotateTransform(-m_Points[i].Angle);

							Point pt1, pt2, pt3;
							pt1 = new Point(0, 0);
							pt2 = new Point(-rect.Width, rect.Height / 2);
							pt3 = new Point(-rect.Width, -rect.Height / 2);

							Point[] points = new Point[] { pt1, pt2, pt3 };

							if (m_Points[i].IsFill) g.FillPolygon(brush, points);
							else g.DrawPolygon(pen, points);

							// Mirror of RollerLeft, with both the base and the extra line on the
							// negative x side.
							pt1 = new Point(-(int)(1.3f * rect.Width), -rect.Height / 2);
							pt2 = new Point(-(int)(1.3f * rect.Width), rect.Height / 2);
							g.DrawLine(pen, pt1, pt2);

							g.ResetTransform();
						}
					}
				}
			}

			// Disposed only after the loop, because the same pen and brush served every point.
			pen.Dispose();
			brush.Dispose();
		}

		#endregion

	}
}
