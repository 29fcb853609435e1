/*
 * Draws the guide-point markers held in m_GuidePoints onto a Graphics surface for DrawingPanel, a
 * PictureBox. DrawGuidePoints returns early when the collection is empty or hidden. Otherwise it
 * walks the points in index order and, for each visible one, converts its position and rectangle
 * with ConvertToUcs. It then picks where the marker rectangle sits around that position from the
 * point's Location anchor and Angle. Finally it moves the origin to the position, rotates by the
 * negated Angle, draws the chosen PointShapeEnum figure and resets the transform. One pen and one
 * brush serve all points in a call and are reconfigured per point.
 */
using System.Drawing;
using System.Windows.Forms;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Xml.Serialization;
using static System.Net.Mime.MediaTypeNames;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;

namespace SYRALIO
{
    public partial class DrawingPanel : PictureBox
    {
        /// <summary>
        /// Paints each visible guide point as its configured marker, using g's world transform as
        /// scratch space for every point. Points are drawn in index order, so later points paint
        /// over earlier ones where they overlap. A point is skipped either through the collection's
        /// Visible flag or through its own, and the two work independently.
        /// </summary>
        private void DrawGuidePoints(Graphics g)
        {
            // An empty collection or a hidden one ends the call before any pen or brush is
            // created, so nothing needs releasing on this path.
            if (m_GuidePoints.Count == 0 || !m_GuidePoints.Visible) return;

            // Created once per call and reused for every point. The loop later changes only its
            // Width and DashStyle, never its Color, so the collection-level color set here is the
            // outline color for every point.
            Pen pen = new Pen(m_GuidePoints.Color, m_GuidePoints.Width);
            // The brush is read only by shapes that honour IsFill (Circle, Square, the four
            // triangles, pins and rollers). Its Color is overwritten for each point before any
            // fill happens.
            SolidBrush brush = new SolidBrush(m_GuidePoints.Color);

            // Plain index loop; every access below goes back through the collection's indexer for
            // the same nIndex.
            for (int nIndex = 0; nIndex < m_GuidePoints.Count; nIndex++)
            {
                // Hidden points are skipped entirely, leaving the pen, the brush and the transform
                // as the previous visible point left them.
                if (m_GuidePoints[nIndex].Visible)
                {
                    // Per-point width and dash style replace the collection defaults on the shared
                    // pen, and stay there until the next visible point sets its own.
                    pen.Width = m_GuidePoints[nIndex].Width;
                    pen.DashStyle = m_GuidePoints[nIndex].Style;
                    // Fills use the point's own color, set on the shared brush just before any
                    // fill call in this iteration.
                    brush.Color = m_GuidePoints[nIndex].Color;
                    // The converted position becomes the drawing origin through
                    // TranslateTransform, so all shape coordinates below are relative to it.
                    Point pt = ConvertToUcs(m_GuidePoints[nIndex].Point);
                    // Only the converted rectangle's Width and Height matter from here on, because
                    // its Location is replaced on the next step and possibly again by an anchor
                    // branch.
                    Rectangle rect = ConvertToUcs(m_GuidePoints[nIndex].Rectangle);
                    
                    // Default placement centers the rectangle on the origin, and any Location not
                    // matched by the branches below keeps it. Example: a 20 by 10 rectangle gets
                    // Location (-10, -5), spanning -10..10 horizontally and -5..5 vertically
                    // around the point.
                    rect.Location = new Point(-rect.Width / 2, -rect.Height/ 2);
                    // Angle is read once here for choosing the anchor offset; each drawing branch
                    // reads Angle again from the item for the actual rotation.
                    float angle = m_GuidePoints[nIndex].Angle;
                    // Each anchor branch names the spot of the rectangle that should coincide with
                    // the point on screen. The branches consult Angle because the offset is
                    // applied inside the rotated frame, where a fixed offset would swing the
                    // rectangle around the point as it turns.
                    if (m_GuidePoints[nIndex].Location == PointLocationEnum.LeftTop)
                    {
                        // Angle falls into one of four 90-degree bands: above 45 up to 135, above
                        // 135 up to 225, above 225 up to 315, and the last branch for everything
                        // else. The last branch covers 0 to 45, values above 315, and any negative
                        // value or value beyond 360, since Angle is never normalized. Example: at
                        // Angle 90 the local offset (-Width, 0) becomes, after the
                        // counterclockwise quarter turn, a rectangle lying right of and below the
                        // point. That keeps the point at the on-screen left-top corner.
                        if (45.0f < angle && angle <= 135f)
                            rect.Location = new Point(-rect.Width, 0);
                        else if (135.0f < angle && angle <= 225f)
                            rect.Location = new Point(-rect.Width, -rect.Height);
                        else if (225.0f < angle && angle <= 315.0f)
                            rect.Location = new Point(0, -rect.Height);
                        else
                            rect.Location = new Point(0, 0);
                    }
                    else if (m_GuidePoints[nIndex].Location == PointLocationEnum.LeftCenter)
                    {
                        // Keeps the point at the middle of the rectangle's on-screen left edge. At
                        // angles up to 45 the offset (0, -Height/2) centers the rectangle
                        // vertically on the point and extends it to the right. At 90 the offset
                        // (-Width/2, 0) does the same after the turn.
                        if (45.0f < angle && angle <= 135f)
                            rect.Location = new Point(-rect.Width/2, 0);
                        else if (135.0f < angle && angle <= 225f)
                            rect.Location = new Point(-rect.Width, -rect.Height/2);
                        else if (225.0f < angle && angle <= 315.0f)
                            rect.Location = new Point(-rect.Width / 2, -rect.Height);
                        else
                            rect.Location = new Point(0, -rect.Height/2);
                    }
                    else if (m_GuidePoints[nIndex].Location == PointLocationEnum.LeftBottom)
                    {
                        // Keeps the point at the on-screen left-bottom corner. At angles up to 45
                        // the offset (0, -Height) puts the whole rectangle above and to the right
                        // of the point.
                        if (45.0f < angle && angle <= 135f)
                            rect.Location = new Point(0, 0);
                        else if (135.0f < angle && angle <= 225f)
                            rect.Location = new Point(-rect.Width, 0);
                        else if (225.0f < angle && angle <= 315.0f)
                            rect.Location = new Point(-rect.Width, -rect.Height);
                        else
                            rect.Location = new Point(0, -rect.Height);
                    }
                    else if (m_GuidePoints[nIndex].Location == PointLocationEnum.CenterTop)
                    {
                        // Keeps the point at the middle of the on-screen top edge. At angles up to
                        // 45 the offset (-Width/2, 0) hangs the rectangle below the point,
                        // centered horizontally.
                        if (45.0f < angle && angle <= 135f)
                            rect.Location = new Point(-rect.Width, -rect.Height / 2);
                        else if (135.0f < angle && angle <= 225f)
                            rect.Location = new Point(-rect.Width/2, -rect.Height);
                        else if (225.0f < angle && angle <= 315.0f)
                            rect.Location = new Point(0, -rect.Height / 2);
                        else
                            rect.Location = new Point(-rect.Width / 2, 0);
                    }
                    else if (m_GuidePoints[nIndex].Location == PointLocationEnum.CenterBottom)
                    {
                        // Keeps the point at the middle of the on-screen bottom edge. At angles up
                        // to 45 the offset (-Width/2, -Height) stands the rectangle above the
                        // point, centered horizontally.
                        if (45.0f < angle && angle <= 135f)
                            rect.Location = new Point(0, -rect.Height / 2);
                        else if (135.0f < angle && angle <= 225f)
                            rect.Location = new Point(-rect.Width / 2, 0);
                        else if (225.0f < angle && angle <= 315.0f)
                            rect.Location = new Point(-rect.Width, -rect.Height / 2);
                        else
                            rect.Location = new Point(-rect.Width/2, -rect.Height);
                    }
                    else if (m_GuidePoints[nIndex].Location == PointLocationEnum.RightTop)
                    {
                        // Keeps the point at the on-screen right-top corner. At angles up to 45
                        // the offset (-Width, 0) puts the rectangle below and to the left of the
                        // point.
                        if (45.0f < angle && angle <= 135f)
                            rect.Location = new Point(-rect.Width, -rect.Height);
                        else if (135.0f < angle && angle <= 225f)
                            rect.Location = new Point(0, -rect.Height);
                        else if (225.0f < angle && angle <= 315.0f)
                            rect.Location = new Point(0, 0);
                        else
                            rect.Location = new Point(-rect.Width, 0);
                    }
                    else if (m_GuidePoints[nIndex].Location == PointLocationEnum.RightCenter)
                    {
                        // Keeps the point at the middle of the on-screen right edge. At angles up
                        // to 45 the offset (-Width, -Height/2) centers the rectangle vertically
                        // and extends it to the left.
                        if (45.0f < angle && angle <= 135f)
                            rect.Location = new Point(-rect.Width / 2, -rect.Height);
                        else if (135.0f < angle && angle <= 225f)
                            rect.Location = new Point(0, -rect.Height / 2);
                        else if (225.0f < angle && angle <= 315.0f)
                            rect.Location = new Point(-rect.Width / 2, 0);
                        else
                            rect.Location = new Point(-rect.Width, -rect.Height / 2);
                    }
                    else if (m_GuidePoints[nIndex].Location == PointLocationEnum.RightBottom)
                    {
                        // Keeps the point at the on-screen right-bottom corner. At angles up to 45
                        // the offset (-Width, -Height) puts the rectangle above and to the left of
                        // the point.
                        if (45.0f < angle && angle <= 135f)
                            rect.Location = new Point(0, -rect.Height);
                        else if (135.0f < angle && angle <= 225f)
                            rect.Location = new Point(0, 0);
                        else if (225.0f < angle && angle <= 315.0f)
                            rect.Location = new Point(-rect.Width, 0);
                        else
                            rect.Location = new Point(-rect.Width, -rect.Height);
                    }

                    // Every shape branch follows the same pattern: translate to the point,
                    // optionally rotate, draw in local coordinates, reset. A Shape value matched
                    // by no branch draws nothing and leaves the transform untouched.
                    if (m_GuidePoints[nIndex].Shape == PointShapeEnum.Circle) // Circle
                    {
                        // Moving the origin to the converted point lets the anchor offsets and
                        // shape coordinates, all expressed around (0,0), land around the guide
                        // point.
                        g.TranslateTransform(pt.X, pt.Y);
                        // Rotation comes after translation, so it pivots about the guide point
                        // itself. Angle is negated because GDI+ turns positive angles clockwise on
                        // a y-down surface; negating it makes a positive Angle turn
                        // counterclockwise on screen. The zero test only skips a call that would
                        // change nothing.
                        if (m_GuidePoints[nIndex].Angle != 0)
                            g.RotateTransform(-m_GuidePoints[nIndex].Angle);

                        // This shape honours IsFill: it fills with the brush in the point's color,
                        // or outlines with the shared pen.
                        if (m_GuidePoints[nIndex].IsFill)
                            g.FillEllipse(brush, rect);
                        else
                            g.DrawEllipse(pen, rect);
                        // ResetTransform sets the identity matrix rather than restoring whatever
                        // transform g carried on entry. Every branch ends this way so the next
                        // point starts unrotated and untranslated.
                        g.ResetTransform();
                    }
                    else if (m_GuidePoints[nIndex].Shape == PointShapeEnum.DoubleCircle) // DoubleCircle
                    {
                        // The inner ellipse's rectangle is inset by a quarter of the size on each
                        // side and is half as large, so the two rings are concentric. Example:
                        // outer (-10, -10, 20, 20) gives inner (-5, -5, 10, 10).
                        Point iPoint = new Point(rect.Location.X + rect.Width / 4,
                            rect.Location.Y + rect.Height / 4);
                        Size iSize = new Size(rect.Width / 2, rect.Height / 2);
                        Rectangle iRect = new Rectangle(iPoint, iSize);

                        g.TranslateTransform(pt.X, pt.Y);
                        if (m_GuidePoints[nIndex].Angle != 0)
                            g.RotateTransform(-m_GuidePoints[nIndex].Angle);

                        // Both rings are drawn as outlines with the shared pen; IsFill is not read
                        // for this shape.
                        g.DrawEllipse(pen, rect);
                        g.DrawEllipse(pen, iRect);
                        g.ResetTransform();
                    }
                    else if (m_GuidePoints[nIndex].Shape == PointShapeEnum.X) // X
                    {
                        g.TranslateTransform(pt.X, pt.Y);
                        if (m_GuidePoints[nIndex].Angle != 0)
                            g.RotateTransform(-m_GuidePoints[nIndex].Angle);

                        // The first diagonal runs from the bottom-left corner to the top-right
                        // corner of the anchored rectangle; the second, below, runs top-left to
                        // bottom-right, completing the X.
                        Point p1 = new Point(rect.Left, rect.Bottom);
                        Point p2 = new Point(rect.Right, rect.Top);
                        g.DrawLine(pen, p1, p2);

                        p1 = new Point(rect.Left, rect.Top);
                        p2 = new Point(rect.Right, rect.Bottom);
                        g.DrawLine(pen, p1, p2);
                        g.ResetTransform();
                    }
                    else if (m_GuidePoints[nIndex].Shape == PointShapeEnum.CircleX) // CircleX
                    {
                        // Same transform steps as the other shapes; the ellipse and the diagonals
                        // share the one rotated frame, so they stay aligned at any Angle.
                        g.TranslateTransform(pt.X, pt.Y);
                        if (m_GuidePoints[nIndex].Angle != 0)
                            g.RotateTransform(-m_GuidePoints[nIndex].Angle);

                        g.DrawEllipse(pen, rect);

                        // The diagonals reach the rectangle's corners, so the cross extends beyond
                        // the inscribed ellipse at all four ends.
                        Point p1 = new Point(rect.Left, rect.Bottom);
                        Point p2 = new Point(rect.Right, rect.Top);
                        g.DrawLine(pen, p1, p2);

                        p1 = new Point(rect.Left, rect.Top);
                        p2 = new Point(rect.Right, rect.Bottom);
                        g.DrawLine(pen, p1, p2);
                        g.ResetTransform();
                    }
                    else if (m_GuidePoints[nIndex].Shape == PointShapeEnum.DoubleCircleX) // DoubleCircleX
                    {
                        // The inner rectangle is computed exactly as for DoubleCircle, in local
                        // coordinates, before the transform is applied.
                        Point iPoint = new Point(rect.Location.X + rect.Width / 4,
                            rect.Location.Y + rect.Height / 4);
                        Size iSize = new Size(rect.Width / 2, rect.Height / 2);
                        Rectangle iRect = new Rectangle(iPoint, iSize);

                        g.TranslateTransform(pt.X, pt.Y);
                        if (m_GuidePoints[nIndex].Angle != 0)
                            g.RotateTransform(-m_GuidePoints[nIndex].Angle);

                        // Two concentric outline rings come first, then both corner-to-corner
                        // diagonals across the outer rectangle.
                        g.DrawEllipse(pen, rect);
                        g.DrawEllipse(pen, iRect);

                        Point p1 = new Point(rect.Left, rect.Bottom);
                        Point p2 = new Point(rect.Right, rect.Top);
                        g.DrawLine(pen, p1, p2);

                        p1 = new Point(rect.Left, rect.Top);
                        p2 = new Point(rect.Right, rect.Bottom);
                        g.DrawLine(pen, p1, p2);
                        g.ResetTransform();
                    }
                    else if (m_GuidePoints[nIndex].Shape == PointShapeEnum.Phi) // Phi
                    {
                        // An ellipse crossed by a single diagonal.
                        g.TranslateTransform(pt.X, pt.Y);
                        if (m_GuidePoints[nIndex].Angle != 0)
                            g.RotateTransform(-m_GuidePoints[nIndex].Angle);

                        g.DrawEllipse(pen, rect);

                        // The one diagonal runs from the bottom-left corner to the top-right
                        // corner, so which way it leans depends on Angle.
                        Point p1 = new Point(rect.Left, rect.Bottom);
                        Point p2 = new Point(rect.Right, rect.Top);
                        g.DrawLine(pen, p1, p2);
                        g.ResetTransform();
                    }
                    else if (m_GuidePoints[nIndex].Shape == PointShapeEnum.Square) // Square
                    {
                        // The rectangle itself, at its anchored offset, is the marker.
                        g.TranslateTransform(pt.X, pt.Y);
                        if (m_GuidePoints[nIndex].Angle != 0)
                            g.RotateTransform(-m_GuidePoints[nIndex].Angle);

                        // Fills with the point's color when IsFill is set, otherwise outlines with
                        // the shared pen.
                        if (m_GuidePoints[nIndex].IsFill)
                            g.FillRectangle(brush, rect);
                        else
                            g.DrawRectangle(pen, rect);
                        g.ResetTransform();
                    }
                    else if (m_GuidePoints[nIndex].Shape == PointShapeEnum.SquareX) // SquareX
                    {
                        g.TranslateTransform(pt.X, pt.Y);
                        if (m_GuidePoints[nIndex].Angle != 0)
                            g.RotateTransform(-m_GuidePoints[nIndex].Angle);

                        g.DrawRectangle(pen, rect);
                        // A rectangle outline with both corner-to-corner diagonals drawn over it;
                        // IsFill is not read.
                        Point p1 = new Point(rect.Left, rect.Bottom);
                        Point p2 = new Point(rect.Right, rect.Top);
                        g.DrawLine(pen, p1, p2);

                        p1 = new Point(rect.Left, rect.Top);
                        p2 = new Point(rect.Right, rect.Bottom);
                        g.DrawLine(pen, p1, p2);
                        g.ResetTransform();
                    }
                    else if (m_GuidePoints[nIndex].Shape == PointShapeEnum.SquareCross)
                    {
                        g.TranslateTransform(pt.X, pt.Y);
                        if (m_GuidePoints[nIndex].Angle != 0)
                            g.RotateTransform(-m_GuidePoints[nIndex].Angle);

                        g.DrawRectangle(pen, rect);
                        // The midlines at Top + Height/2 and Left + Width/2 split the rectangle
                        // into four cells. With odd sizes, integer division shifts them half a
                        // pixel toward the top and left. Example: (0, 0, 10, 10) gives a
                        // horizontal line at y = 5 and a vertical one at x = 5.
                        Point p1 = new Point(rect.Left, rect.Top + rect.Height / 2);
                        Point p2 = new Point(rect.Right, rect.Top + rect.Height / 2);
                        g.DrawLine(pen, p1, p2);

                        p1 = new Point(rect.Left + rect.Width / 2, rect.Top);
                        p2 = new Point(rect.Left + rect.Width / 2, rect.Bottom);
                        g.DrawLine(pen, p1, p2);
                        g.ResetTransform();
                    }
                    else if (m_GuidePoints[nIndex].Shape == PointShapeEnum.SquareDouble)
                    {
                        // Built from five separate lines rather than DrawRectangle: the top and
                        // bottom edges, the vertical midline, then the left and right edges.
                        // Together they outline the rectangle split into two side-by-side halves.
                        g.TranslateTransform(pt.X, pt.Y);
                        if (m_GuidePoints[nIndex].Angle != 0)
                            g.RotateTransform(-m_GuidePoints[nIndex].Angle);

                        Point p1 = new Point(rect.Left, rect.Top);
                        Point p2 = new Point(rect.Right, rect.Top);
                        g.DrawLine(pen, p1, p2);
                        p1 = new Point(rect.Left, rect.Bottom);
                        p2 = new Point(rect.Right, rect.Bottom);
                        g.DrawLine(pen, p1, p2);

                        // (Right - Left) / 2 equals Width / 2, so this vertical line sits at the
                        // horizontal middle.
                        p1 = new Point(rect.Left + (rect.Right - rect.Left) / 2, rect.Top);
                        p2 = new Point(rect.Left + (rect.Right - rect.Left) / 2, rect.Bottom);
                        g.DrawLine(pen, p1, p2);

                        // The two side edges close the outline, unlike the H shape that otherwise
                        // matches this one.
                        p1 = new Point(rect.Left, rect.Top);
                        p2 = new Point(rect.Left, rect.Bottom);
                        g.DrawLine(pen, p1, p2);

                        p1 = new Point(rect.Right, rect.Top);
                        p2 = new Point(rect.Right, rect.Bottom);
                        g.DrawLine(pen, p1, p2);
                        g.ResetTransform();
                    }
                    else if (m_GuidePoints[nIndex].Shape == PointShapeEnum.H)
                    {
                        // Top edge, bottom edge and vertical midline, with no side edges.
                        g.TranslateTransform(pt.X, pt.Y);
                        if (m_GuidePoints[nIndex].Angle != 0)
                            g.RotateTransform(-m_GuidePoints[nIndex].Angle);

                        // Both horizontal edges span the full width of the anchored rectangle.
                        Point p1 = new Point(rect.Left, rect.Top);
                        Point p2 = new Point(rect.Right, rect.Top);
                        g.DrawLine(pen, p1, p2);
                        p1 = new Point(rect.Left, rect.Bottom);
                        p2 = new Point(rect.Right, rect.Bottom);
                        g.DrawLine(pen, p1, p2);

                        // The vertical midline joins the middle of the top edge to the middle of
                        // the bottom edge.
                        p1 = new Point(rect.Left + (rect.Right - rect.Left) / 2, rect.Top);
                        p2 = new Point(rect.Left + (rect.Right - rect.Left) / 2, rect.Bottom);
                        g.DrawLine(pen, p1, p2);
                        g.ResetTransform();
                    }
                    else if (m_GuidePoints[nIndex].Shape == PointShapeEnum.CT)
                    {
                        // Top edge plus the vertical midline from top to bottom, a T in the
                        // rectangle's local frame.
                        g.TranslateTransform(pt.X, pt.Y);
                        if (m_GuidePoints[nIndex].Angle != 0)
                            g.RotateTransform(-m_GuidePoints[nIndex].Angle);

                        // Only the top edge is drawn horizontally; the bottom edge is absent.
                        Point p1 = new Point(rect.Left, rect.Top);
                        Point p2 = new Point(rect.Right, rect.Top);
                        g.DrawLine(pen, p1, p2);

                        // The stem starts at the middle of the top edge and runs the full height.
                        p1 = new Point(rect.Left + (rect.Right - rect.Left) / 2, rect.Top);
                        p2 = new Point(rect.Left + (rect.Right - rect.Left) / 2, rect.Bottom);
                        g.DrawLine(pen, p1, p2);
                        g.ResetTransform();
                    }
                    else if (m_GuidePoints[nIndex].Shape == PointShapeEnum.MizoRight)
                    {
                        // Top, bottom and left edges: the rectangle outline with its right side
                        // open in the local frame.
                        g.TranslateTransform(pt.X, pt.Y);
                        if (m_GuidePoints[nIndex].Angle != 0)
                            g.RotateTransform(-m_GuidePoints[nIndex].Angle);

                        Point p1 = new Point(rect.Left, rect.Top);
                        Point p2 = new Point(rect.Right, rect.Top);
                        g.DrawLine(pen, p1, p2);
                        p1 = new Point(rect.Left, rect.Bottom);
                        p2 = new Point(rect.Right, rect.Bottom);
                        g.DrawLine(pen, p1, p2);
                        // The single side edge is on the left, which is what leaves the right side
                        // open.
                        p1 = new Point(rect.Left, rect.Top);
                        p2 = new Point(rect.Left, rect.Bottom);
                        g.DrawLine(pen, p1, p2);
                        g.ResetTransform();
                    }
                    else if (m_GuidePoints[nIndex].Shape == PointShapeEnum.MizoLeft)
                    {
                        // Top, bottom and right edges, the mirror of MizoRight, with the left side
                        // open.
                        g.TranslateTransform(pt.X, pt.Y);
                        if (m_GuidePoints[nIndex].Angle != 0)
                            g.RotateTransform(-m_GuidePoints[nIndex].Angle);

                        Point p1 = new Point(rect.Left, rect.Top);
                        Point p2 = new Point(rect.Right, rect.Top);
                        g.DrawLine(pen, p1, p2);
                        p1 = new Point(rect.Left, rect.Bottom);
                        p2 = new Point(rect.Right, rect.Bottom);
                        g.DrawLine(pen, p1, p2);
                        // The single side edge here is on the right.
                        p1 = new Point(rect.Right, rect.Top);
                        p2 = new Point(rect.Right, rect.Bottom);
                        g.DrawLine(pen, p1, p2);
                        g.ResetTransform();
                    }
                    else if (m_GuidePoints[nIndex].Shape == PointShapeEnum.LipRight)
                    {
                        // Starts from the MizoRight outline and adds two stubs on the otherwise
                        // open right edge.
                        g.TranslateTransform(pt.X, pt.Y);
                        if (m_GuidePoints[nIndex].Angle != 0)
                            g.RotateTransform(-m_GuidePoints[nIndex].Angle);

                        Point p1 = new Point(rect.Left, rect.Top);
                        Point p2 = new Point(rect.Right, rect.Top);
                        g.DrawLine(pen, p1, p2);
                        p1 = new Point(rect.Left, rect.Bottom);
                        p2 = new Point(rect.Right, rect.Bottom);
                        g.DrawLine(pen, p1, p2);
                        // The full left edge closes that side completely.
                        p1 = new Point(rect.Left, rect.Top);
                        p2 = new Point(rect.Left, rect.Bottom);
                        g.DrawLine(pen, p1, p2);
                        // Each stub is one fifth of the height. Example: Height 20 gives stubs
                        // from Top to Top + 4 and from Bottom to Bottom - 4, leaving a 12-pixel
                        // gap in the right edge.
                        p1 = new Point(rect.Right, rect.Top);
                        p2 = new Point(rect.Right, rect.Top + rect.Height / 5);
                        g.DrawLine(pen, p1, p2);
                        p1 = new Point(rect.Right, rect.Bottom);
                        p2 = new Point(rect.Right, rect.Bottom - rect.Height / 5);
                        g.DrawLine(pen, p1, p2);
                        g.ResetTransform();
                    }
                    else if (m_GuidePoints[nIndex].Shape == PointShapeEnum.LipLeft)
                    {
                        // Mirror of LipRight: a full right edge and fifth-height stubs on the left
                        // edge.
                        g.TranslateTransform(pt.X, pt.Y);
                        if (m_GuidePoints[nIndex].Angle != 0)
                            g.RotateTransform(-m_GuidePoints[nIndex].Angle);

                        Point p1 = new Point(rect.Left, rect.Top);
                        Point p2 = new Point(rect.Right, rect.Top);
                        g.DrawLine(pen, p1, p2);
                        p1 = new Point(rect.Left, rect.Bottom);
                        p2 = new Point(rect.Right, rect.Bottom);
                        g.DrawLine(pen, p1, p2);
                        // The full edge is on the right here.
                        p1 = new Point(rect.Right, rect.Top);
                        p2 = new Point(rect.Right, rect.Bottom);
                        g.DrawLine(pen, p1, p2);
                        // The stubs grow inward from the left corners, Height / 5 long each.
                        p1 = new Point(rect.Left, rect.Top);
                        p2 = new Point(rect.Left, rect.Top + rect.Height / 5);
                        g.DrawLine(pen, p1, p2);
                        p1 = new Point(rect.Left, rect.Bottom);
                        p2 = new Point(rect.Left, rect.Bottom -rect.Height / 5);
                        g.DrawLine(pen, p1, p2);
                        g.ResetTransform();
                    }
                    else if (m_GuidePoints[nIndex].Shape == PointShapeEnum.LipDouble)
                    {
                        // Combines the H figure (top, bottom, midline) with fifth-height stubs on
                        // both sides, so each side edge has a gap in the middle.
                        g.TranslateTransform(pt.X, pt.Y);
                        if (m_GuidePoints[nIndex].Angle != 0)
                            g.RotateTransform(-m_GuidePoints[nIndex].Angle);

                        Point p1 = new Point(rect.Left, rect.Top);
                        Point p2 = new Point(rect.Right, rect.Top);
                        g.DrawLine(pen, p1, p2);
                        p1 = new Point(rect.Left, rect.Bottom);
                        p2 = new Point(rect.Right, rect.Bottom);
                        g.DrawLine(pen, p1, p2);

                        // The midline separates the two partly open halves.
                        p1 = new Point(rect.Left + (rect.Right - rect.Left) / 2, rect.Top);
                        p2 = new Point(rect.Left + (rect.Right - rect.Left) / 2, rect.Bottom);
                        g.DrawLine(pen, p1, p2);

                        // The left stubs run from the top-left and bottom-left corners inward by
                        // Height / 5.
                        p1 = new Point(rect.Left, rect.Top);
                        p2 = new Point(rect.Left, rect.Top + rect.Height / 5);
                        g.DrawLine(pen, p1, p2);
                        p1 = new Point(rect.Left, rect.Bottom);
                        p2 = new Point(rect.Left, rect.Bottom - rect.Height / 5);
                        g.DrawLine(pen, p1, p2);

                        // The right stubs mirror the left ones from the top-right and bottom-right
                        // corners.
                        p1 = new Point(rect.Right, rect.Top);
                        p2 = new Point(rect.Right, rect.Top + rect.Height / 5);
                        g.DrawLine(pen, p1, p2);
                        p1 = new Point(rect.Right, rect.Bottom);
                        p2 = new Point(rect.Right, rect.Bottom - rect.Height / 5);
                        g.DrawLine(pen, p1, p2);

                        g.ResetTransform();
                    }
                    else if (m_GuidePoints[nIndex].Shape == PointShapeEnum.AngleLeftBottom)
                    {
                        // Unlike the other outlines, both arms start at the rectangle's center,
                        // and each arm is as long as the rectangle's width or height. The figure
                        // therefore extends past the anchored rectangle. This one runs right and
                        // up, putting the corner at the bottom left.
                        g.TranslateTransform(pt.X, pt.Y);
                        if (m_GuidePoints[nIndex].Angle != 0)
                            g.RotateTransform(-m_GuidePoints[nIndex].Angle);

                        // Left + Width/2 and Bottom - Height/2 give the center. Example: rect (0,
                        // 0, 10, 10) gives corner (5, 5) and a horizontal arm to (15, 5), since
                        // Left + 3*Width/2 = 15.
                        Point p1 = new Point(rect.Left + rect.Width / 2, rect.Bottom - rect.Height / 2);
                        Point p2 = new Point(rect.Left + 3 * rect.Width / 2, rect.Bottom - rect.Height / 2);
                        g.DrawLine(pen, p1, p2);

                        // The vertical arm goes up to Bottom - 3*Height/2; for the same rectangle
                        // that is 10 - 15 = -5, so the arm ends at (5, -5).
                        p1 = new Point(rect.Left + rect.Width / 2, rect.Bottom - rect.Height / 2);
                        p2 = new Point(rect.Left + rect.Width / 2, rect.Bottom - 3 * rect.Height / 2);
                        g.DrawLine(pen, p1, p2);
                        g.ResetTransform();
                    }
                    else if (m_GuidePoints[nIndex].Shape == PointShapeEnum.AngleRightBottom)
                    {
                        // Corner at the center with arms running left and up, so the corner is at
                        // the bottom right.
                        g.TranslateTransform(pt.X, pt.Y);
                        if (m_GuidePoints[nIndex].Angle != 0)
                            g.RotateTransform(-m_GuidePoints[nIndex].Angle);

                        // Left - Width/2 lies one width left of the center: with rect (0, 0, 10,
                        // 10) this arm runs from (5, 5) to (-5, 5).
                        Point p1 = new Point(rect.Left + rect.Width / 2, rect.Bottom - rect.Height / 2);
                        Point p2 = new Point(rect.Left - rect.Width / 2, rect.Bottom - rect.Height / 2);
                        g.DrawLine(pen, p1, p2);

                        // The upward arm matches AngleLeftBottom's.
                        p1 = new Point(rect.Left + rect.Width / 2, rect.Bottom - rect.Height / 2);
                        p2 = new Point(rect.Left + rect.Width / 2, rect.Bottom - 3 * rect.Height / 2);
                        g.DrawLine(pen, p1, p2);
                        g.ResetTransform();
                    }
                    else if (m_GuidePoints[nIndex].Shape == PointShapeEnum.AngleLeftTop)
                    {
                        // Corner at the center with arms running right and down, so the corner is
                        // at the top left.
                        g.TranslateTransform(pt.X, pt.Y);
                        if (m_GuidePoints[nIndex].Angle != 0)
                            g.RotateTransform(-m_GuidePoints[nIndex].Angle);

                        // The horizontal arm matches AngleLeftBottom's, one width to the right of
                        // the center.
                        Point p1 = new Point(rect.Left + rect.Width / 2, rect.Bottom - rect.Height / 2);
                        Point p2 = new Point(rect.Left + 3 * rect.Width / 2, rect.Bottom - rect.Height / 2);
                        g.DrawLine(pen, p1, p2);

                        // Bottom + Height/2 lies one height below the center: (5, 5) to (5, 15)
                        // for rect (0, 0, 10, 10).
                        p1 = new Point(rect.Left + rect.Width / 2, rect.Bottom - rect.Height / 2);
                        p2 = new Point(rect.Left + rect.Width / 2, rect.Bottom + rect.Height / 2);
                        g.DrawLine(pen, p1, p2);
                        g.ResetTransform();
                    }
                    else if (m_GuidePoints[nIndex].Shape == PointShapeEnum.AngleRightTop)
                    {
                        // Corner at the center with arms running left and down, so the corner is
                        // at the top right.
                        g.TranslateTransform(pt.X, pt.Y);
                        if (m_GuidePoints[nIndex].Angle != 0)
                            g.RotateTransform(-m_GuidePoints[nIndex].Angle);

                        // The leftward arm matches AngleRightBottom's.
                        Point p1 = new Point(rect.Left + rect.Width / 2, rect.Bottom - rect.Height / 2);
                        Point p2 = new Point(rect.Left - rect.Width / 2, rect.Bottom - rect.Height / 2);
                        g.DrawLine(pen, p1, p2);

                        // The downward arm matches AngleLeftTop's.
                        p1 = new Point(rect.Left + rect.Width / 2, rect.Bottom - rect.Height / 2);
                        p2 = new Point(rect.Left + rect.Width / 2, rect.Bottom + rect.Height / 2);
                        g.DrawLine(pen, p1, p2);
                        g.ResetTransform();
                    }
                    else if (m_GuidePoints[nIndex].Shape == PointShapeEnum.TriangleUp)
                    {
                        // Triangle inscribed in the anchored rectangle, filled with the brush when
                        // IsFill is set and outlined otherwise.
                        g.TranslateTransform(pt.X, pt.Y);
                        if (m_GuidePoints[nIndex].Angle != 0)
                            g.RotateTransform(-m_GuidePoints[nIndex].Angle);

                        // The apex is at the middle of the top edge and the base lies along the
                        // bottom edge.
                        Point p1 = new Point(rect.Left + (rect.Right - rect.Left) / 2, rect.Top);
                        Point p2 = new Point(rect.Left, rect.Bottom);
                        Point p3 = new Point(rect.Right, rect.Bottom);
                        Point[] pts = new Point[] { p1, p2, p3 };
                        if (m_GuidePoints[nIndex].IsFill)
                            g.FillPolygon(brush, pts);
                        else
                            g.DrawPolygon(pen, pts);
                        g.ResetTransform();
                    }
                    else if (m_GuidePoints[nIndex].Shape == PointShapeEnum.TriangleDown)
                    {
                        // Same construction as TriangleUp, flipped vertically.
                        g.TranslateTransform(pt.X, pt.Y);
                        if (m_GuidePoints[nIndex].Angle != 0)
                            g.RotateTransform(-m_GuidePoints[nIndex].Angle);

                        // The apex is at the middle of the bottom edge and the base lies along the
                        // top edge.
                        Point p1 = new Point(rect.Left + (rect.Right - rect.Left) / 2, rect.Bottom);
                        Point p2 = new Point(rect.Left, rect.Top);
                        Point p3 = new Point(rect.Right, rect.Top);
                        Point[] pts = new Point[] { p1, p2, p3 };
                        if (m_GuidePoints[nIndex].IsFill)
                            g.FillPolygon(brush, pts);
                        else
                            g.DrawPolygon(pen, pts);
                        g.ResetTransform();
                    }
                    else if (m_GuidePoints[nIndex].Shape == PointShapeEnum.TriangleLeft)
                    {
                        // Triangle pointing left, inscribed in the anchored rectangle.
                        g.TranslateTransform(pt.X, pt.Y);
                        if (m_GuidePoints[nIndex].Angle != 0)
                            g.RotateTransform(-m_GuidePoints[nIndex].Angle);

                        // Bottom + (Top - Bottom)/2 is the vertical middle, because Top - Bottom
                        // is -Height. Example: Top -5 and Bottom 5 give 0. The apex is on the left
                        // edge and the base is the right edge.
                        Point p1 = new Point(rect.Left, rect.Bottom + (rect.Top - rect.Bottom) / 2);
                        Point p2 = new Point(rect.Right, rect.Top);
                        Point p3 = new Point(rect.Right, rect.Bottom);
                        Point[] pts = new Point[] { p1, p2, p3 };
                        if (m_GuidePoints[nIndex].IsFill)
                            g.FillPolygon(brush, pts);
                        else
                            g.DrawPolygon(pen, pts);
                        g.ResetTransform();
                    }
                    else if (m_GuidePoints[nIndex].Shape == PointShapeEnum.TriangleRight)
                    {
                        // Triangle pointing right, the mirror of TriangleLeft.
                        g.TranslateTransform(pt.X, pt.Y);
                        if (m_GuidePoints[nIndex].Angle != 0)
                            g.RotateTransform(-m_GuidePoints[nIndex].Angle);

                        // The apex is at the middle of the right edge and the base is the left
                        // edge.
                        Point p1 = new Point(rect.Right, rect.Bottom + (rect.Top - rect.Bottom) / 2);
                        Point p2 = new Point(rect.Left, rect.Top);
                        Point p3 = new Point(rect.Left, rect.Bottom);
                        Point[] pts = new Point[] { p1, p2, p3 };
                        if (m_GuidePoints[nIndex].IsFill)
                            g.FillPolygon(brush, pts);
                        else
                            g.DrawPolygon(pen, pts);
                        g.ResetTransform();
                    }
                    else if (m_GuidePoints[nIndex].Shape == PointShapeEnum.UpArrow)
                    {
                        // Arrows use only the rectangle's size and draw from the origin, so the
                        // tip is always the guide point and the anchor offset does not move them.
                        g.TranslateTransform(pt.X, pt.Y);
                        if (m_GuidePoints[nIndex].Angle != 0)
                            g.RotateTransform(-m_GuidePoints[nIndex].Angle);

                        // The tip is at the origin, the shaft runs down to (0, Height), and the
                        // barbs run to (±Width/2, Height/2), so the arrow points up at the point.
                        // Example: Width 10 and Height 20 give a shaft to (0, 20) and barbs to
                        // (-5, 10) and (5, 10).
                        Point p1 = new Point(0, 0);
                        Point p2 = new Point(0, rect.Height);
                        g.DrawLine(pen, p1, p2);
                        p2 = new Point(-rect.Width / 2, rect.Height/ 2);
                        g.DrawLine(pen, p1, p2);
                        p2 = new Point(rect.Width / 2, rect.Height/2);
                        g.DrawLine(pen, p1, p2);
                        g.ResetTransform();
                    }
                    else if (m_GuidePoints[nIndex].Shape == PointShapeEnum.DownArrow)
                    {
                        g.TranslateTransform(pt.X, pt.Y);
                        if (m_GuidePoints[nIndex].Angle != 0)
                            g.RotateTransform(-m_GuidePoints[nIndex].Angle);

                        // Mirror of UpArrow: the shaft runs up to (0, -Height), so the arrow
                        // points down at the point.
                        Point p1 = new Point(0, 0);
                        Point p2 = new Point(0, -rect.Height);
                        g.DrawLine(pen, p1, p2);
                        // The barbs meet the shaft halfway along it, at y = -Height/2.
                        p2 = new Point(-rect.Width / 2, -rect.Height / 2);
                        g.DrawLine(pen, p1, p2);
                        p2 = new Point(rect.Width / 2, -rect.Height / 2);
                        g.DrawLine(pen, p1, p2);
                        g.ResetTransform();
                    }
                    else if (m_GuidePoints[nIndex].Shape == PointShapeEnum.LeftArrow)
                    {
                        g.TranslateTransform(pt.X, pt.Y);
                        if (m_GuidePoints[nIndex].Angle != 0)
                            g.RotateTransform(-m_GuidePoints[nIndex].Angle);

                        // Horizontal arrows use Height as the shaft length along x and Width as
                        // the barb spread along y. This transposes the vertical arrows, so one
                        // rectangle yields the same proportions turned sideways.
                        Point p1 = new Point(0, 0);
                        Point p2 = new Point(rect.Height, 0);
                        g.DrawLine(pen, p1, p2);
                        // The barbs reach from the tip to the shaft's midpoint, spreading Width/2
                        // each way, so the arrow points left at the point.
                        p2 = new Point(rect.Height / 2, -rect.Width / 2);
                        g.DrawLine(pen, p1, p2);
                        p2 = new Point(rect.Height / 2, rect.Width / 2);
                        g.DrawLine(pen, p1, p2);
                        g.ResetTransform();
                    }
                    else if (m_GuidePoints[nIndex].Shape == PointShapeEnum.RightArrow)
                    {
                        g.TranslateTransform(pt.X, pt.Y);
                        if (m_GuidePoints[nIndex].Angle != 0)
                            g.RotateTransform(-m_GuidePoints[nIndex].Angle);

                        // The shaft runs to (-Height, 0), putting the tail on the left and the tip
                        // on the point, so the arrow points right.
                        Point p1 = new Point(0, 0);
                        Point p2 = new Point(-rect.Height, 0);
                        g.DrawLine(pen, p1, p2);
                        // The barbs meet the shaft's midpoint at x = -Height/2.
                        p2 = new Point(-rect.Height / 2, -rect.Width / 2);
                        g.DrawLine(pen, p1, p2);
                        p2 = new Point(-rect.Height / 2, rect.Width / 2);
                        g.DrawLine(pen, p1, p2);
                        g.ResetTransform();
                    }
                    else if (m_GuidePoints[nIndex].Shape == PointShapeEnum.PinUp)
                    {
                        rect.Location = new Point(-rect.Width / 2, rect.Height);

                        g.TranslateTransform(pt.X, pt.Y);
                        if (m_GuidePoints[nIndex].Angle != 0)
                            g.RotateTransform(-m_GuidePoints[nIndex].Angle);

                        // The apex sits on the guide point, with a base Width wide one Height
                        // below it, so the triangle points up at the point.
                        Point p1 = new Point(0, 0);
                        Point p2 = new Point(-rect.Width / 2, rect.Height);
                        Point p3 = new Point(rect.Width / 2, rect.Height);
                        Point[] pts = new Point[] { p1, p2, p3 };
                        if (m_GuidePoints[nIndex].IsFill)
                            g.FillPolygon(brush, pts);
                        else
                            g.DrawPolygon(pen, pts);
                        g.ResetTransform();
                    }
                    else if (m_GuidePoints[nIndex].Shape == PointShapeEnum.PinDown)
                    {
                        rect.Location = new Point(-rect.Width / 2, -rect.Height);
                        g.TranslateTransform(pt.X, pt.Y);
                        if (m_GuidePoints[nIndex].Angle != 0)
                            g.RotateTransform(-m_GuidePoints[nIndex].Angle);

                        // The apex sits on the guide point with the base one Height above, so the
                        // triangle points down at the point.
                        Point p1 = new Point(0, 0);
                        Point p2 = new Point(-rect.Width / 2, -rect.Height);
                        Point p3 = new Point(rect.Width / 2, -rect.Height);
                        Point[] pts = new Point[] { p1, p2, p3 };
                        if (m_GuidePoints[nIndex].IsFill)
                            g.FillPolygon(brush, pts);
                        else
                            g.DrawPolygon(pen, pts);
                        g.ResetTransform();
                    }
                    else if (m_GuidePoints[nIndex].Shape == PointShapeEnum.PinLeft)
                    {
                        rect.Location = new Point(0, -rect.Height / 2);
                        g.TranslateTransform(pt.X, pt.Y);
                        if (m_GuidePoints[nIndex].Angle != 0)
                            g.RotateTransform(-m_GuidePoints[nIndex].Angle);

                        // Horizontal pins swap roles: Width is the distance from the apex to the
                        // base and Height is the base length. The base lies to the right, so the
                        // triangle points left at the point.
                        Point p1 = new Point(0, 0);
                        Point p2 = new Point(rect.Width, rect.Height / 2);
                        Point p3 = new Point(rect.Width, -rect.Height / 2);
                        Point[] pts = new Point[] { p1, p2, p3 };
                        if (m_GuidePoints[nIndex].IsFill)
                            g.FillPolygon(brush, pts);
                        else
                            g.DrawPolygon(pen, pts);
                        g.ResetTransform();
                    }
                    else if (m_GuidePoints[nIndex].Shape == PointShapeEnum.PinRight)
                    {
                        rect.Location = new Point(-rect.Width, -rect.Height / 2);
                        g.TranslateTransform(pt.X, pt.Y);
                        if (m_GuidePoints[nIndex].Angle != 0)
                            g.RotateTransform(-m_GuidePoints[nIndex].Angle);

                        // The base lies one Width to the left of the apex, so the triangle points
                        // right at the point.
                        Point p1 = new Point(0, 0);
                        Point p2 = new Point(-rect.Width, rect.Height / 2);
                        Point p3 = new Point(-rect.Width, -rect.Height / 2);
                        Point[] pts = new Point[] { p1, p2, p3 };
                        if (m_GuidePoints[nIndex].IsFill)
                            g.FillPolygon(brush, pts);
                        else
                            g.DrawPolygon(pen, pts);
                        g.ResetTransform();
                    }
                    else if (m_GuidePoints[nIndex].Shape == PointShapeEnum.RollerUp)
                    {
                        rect.Location = new Point(-rect.Width / 2, rect.Height);

                        g.TranslateTransform(pt.X, pt.Y);
                        if (m_GuidePoints[nIndex].Angle != 0)
                            g.RotateTransform(-m_GuidePoints[nIndex].Angle);

                        // The triangle is the same as PinUp's; the roller differs only by the bar
                        // drawn after it.
                        Point p1 = new Point(0, 0);
                        Point p2 = new Point(-rect.Width / 2, rect.Height);
                        Point p3 = new Point(rect.Width / 2, rect.Height);
                        Point[] pts = new Point[] { p1, p2, p3 };
                        if (m_GuidePoints[nIndex].IsFill)
                            g.FillPolygon(brush, pts);
                        else
                            g.DrawPolygon(pen, pts);
                        // The bar is parallel to the base, 0.3 of the Height beyond it, and spans
                        // the triangle's width. The float product is truncated toward zero by the
                        // int cast.
                        p1 = new Point(-rect.Width / 2, (int)(1.3f * rect.Height));
                        p2 = new Point(rect.Width / 2, (int)(1.3f * rect.Height));
                        g.DrawLine(pen, p1, p2);
                        g.ResetTransform();
                    }
                    else if (m_GuidePoints[nIndex].Shape == PointShapeEnum.RollerDown)
                    {
                        rect.Location = new Point(-rect.Width / 2, -rect.Height);
                        g.TranslateTransform(pt.X, pt.Y);
                        if (m_GuidePoints[nIndex].Angle != 0)
                            g.RotateTransform(-m_GuidePoints[nIndex].Angle);

                        Point p1 = new Point(0, 0);
                        Point p2 = new Point(-rect.Width / 2, -rect.Height);
                        Point p3 = new Point(rect.Width / 2, -rect.Height);
                        Point[] pts = new Point[] { p1, p2, p3 };
                        if (m_GuidePoints[nIndex].IsFill)
                            g.FillPolygon(brush, pts);
                        else
                            g.DrawPolygon(pen, pts);
                        // The bar lies above the base, at -1.3 times Height, and is parallel to
                        // it.
                        p1 = new Point(-rect.Width / 2, -(int)(1.3f * rect.Height));
                        p2 = new Point(rect.Width / 2, -(int)(1.3f * rect.Height));
                        g.DrawLine(pen, p1, p2);
                        g.ResetTransform();
                    }
                    else if (m_GuidePoints[nIndex].Shape == PointShapeEnum.RollerLeft)
                    {
                        rect.Location = new Point(0, -rect.Height / 2);
                        g.TranslateTransform(pt.X, pt.Y);
                        if (m_GuidePoints[nIndex].Angle != 0)
                            g.RotateTransform(-m_GuidePoints[nIndex].Angle);

                        Point p1 = new Point(0, 0);
                        Point p2 = new Point(rect.Width, rect.Height / 2);
                        Point p3 = new Point(rect.Width, -rect.Height / 2);
                        Point[] pts = new Point[] { p1, p2, p3 };
                        if (m_GuidePoints[nIndex].IsFill)
                            g.FillPolygon(brush, pts);
                        else
                            g.DrawPolygon(pen, pts);
                        // For horizontal rollers the bar is vertical, 1.3 times Width from the
                        // apex, and spans the base's Height.
                        p1 = new Point((int)(1.3f * rect.Width), -rect.Height / 2);
                        p2 = new Point((int)(1.3f * rect.Width), rect.Height / 2);
                        g.DrawLine(pen, p1, p2);
                        g.ResetTransform();
                    }
                    else if (m_GuidePoints[nIndex].Shape == PointShapeEnum.RollerRight)
                    {
                        rect.Location = new Point(-rect.Width, -rect.Height / 2);
                        g.TranslateTransform(pt.X, pt.Y);
                        if (m_GuidePoints[nIndex].Angle != 0)
                            g.RotateTransform(-m_GuidePoints[nIndex].Angle);

                        Point p1 = new Point(0, 0);
                        Point p2 = new Point(-rect.Width, rect.Height / 2);
                        Point p3 = new Point(-rect.Width, -rect.Height / 2);
                        Point[] pts = new Point[] { p1, p2, p3 };
                        if (m_GuidePoints[nIndex].IsFill)
                            g.FillPolygon(brush, pts);
                        else
                            g.DrawPolygon(pen, pts);
                        // The bar sits on the left, 1.3 times Width from the apex, matching the
                        // leftward base.
                        p1 = new Point(-(int)(1.3f * rect.Width), -rect.Height / 2);
                        p2 = new Point(-(int)(1.3f * rect.Width), rect.Height / 2);
                        g.DrawLine(pen, p1, p2);
                        g.ResetTransform();
                    }
                }
            }
            // The pen is released once after the loop, since the same instance served every point.
            pen.Dispose();
        }
    }
}
