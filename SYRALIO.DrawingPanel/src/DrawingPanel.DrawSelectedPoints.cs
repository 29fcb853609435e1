/*
 * Draws a marker for each entry of m_SelectedPoints onto the supplied Graphics in m_SelectedColor,
 * as one part of the partial DrawingPanel class. For every visible entry it converts the entry's
 * point and rectangle with ConvertToUcs and shifts the rectangle to one side of the anchor based
 * on the entry's Location and Angle. It then moves g's origin to the anchor, rotates by the
 * negative Angle, draws the outline or fill chosen by Shape in those local coordinates, and resets
 * g's transform before the next entry. One pen and one brush are shared by all entries: the pen's
 * dash style comes from m_PointStyle and its width from m_SelectedPoints.Width.
 */
using System.Drawing;
using System.Windows.Forms;
using System.IO.MemoryMappedFiles;


namespace SYRALIO
{
    public partial class DrawingPanel : PictureBox
    {
        /// <summary>
        /// Paints every visible entry of m_SelectedPoints onto g; all geometry below is in local
        /// coordinates whose origin is the entry's converted point, so the rectangle offsets and
        /// shape vertices are relative to the anchor rather than to the panel.
        /// </summary>
        private void DrawSelectedPoints(Graphics g)
        {
            // An empty list returns before any pen or brush is created, so nothing is allocated
            // and g's transform is left untouched.
            if (m_SelectedPoints.Count == 0) return;

            // One pen serves every outline, diagonal and stroke drawn for all entries; its colour
            // is fixed here and only its width is set inside the loop.
            Pen pen = new Pen(m_SelectedColor);
            // The dash style applies to every stroked line below, including the inner ring of the
            // double circles, the crosses and the extra bar of the roller shapes; fills are not
            // affected.
            pen.DashStyle = m_PointStyle;

            // The brush is used only by shapes that honour IsFill (Circle, Square, the triangles,
            // the pins and the rollers); every other shape is always stroked with the pen.
            SolidBrush solidBrush = new SolidBrush(m_SelectedColor);

            // Entries are drawn in list order, so where markers overlap, a later entry paints over
            // an earlier one.
            for (int i = 0; i < m_SelectedPoints.Count; i++)
            {
                // An invisible entry is skipped entirely: no conversion is done and no transform
                // is applied, so it leaves no trace on g.
                if (m_SelectedPoints[i].Visible)
                {
                    // The pen is always one unit wider than the list's Width, e.g. a Width of 1
                    // gives a 2-pixel stroke. The value is the same for every entry because it
                    // reads the list, not the entry.
                    pen.Width = m_SelectedPoints.Width + 1.0f;
                    // The anchor in panel coordinates; it becomes the local origin through
                    // TranslateTransform in each shape branch below.
                    System.Drawing.Point point = ConvertToUcs(m_SelectedPoints[i].Point);
                    // Only the converted Width and Height are kept in practice, since the next
                    // line and the Location bands overwrite the position.
                    System.Drawing.Rectangle rect = ConvertToUcs(m_SelectedPoints[i].Rectangle);
                    // The default placement centres the rectangle on the anchor. Integer division
                    // truncates toward zero, so an odd size is off by one: Width 21 gives X = -10,
                    // and the rectangle spans -10 to 11. Any Location value not tested below keeps
                    // this centred placement.
                    rect.Location = new System.Drawing.Point(-rect.Width / 2, -rect.Height / 2);

                    // The angle is split into four bands: (45,135], (135,225], (225,315], and
                    // everything else. The last band includes 0 to 45, values above 315,
                    // negatives, and values of 360 or more, because the angle is never normalised.
                    float theta = m_SelectedPoints[i].Angle;
                    // Each Location branch picks an offset so that, after the rotation by -theta,
                    // the rectangle still sits on the screen side that the Location names. The
                    // band decides which local offset produces that result.
                    if (m_SelectedPoints[i].Location == PointLocationEnum.LeftTop)
                    {
                        // A worked check for LeftTop: at theta 90 the offset (-w,0) gives local x
                        // in [-w,0] and y in [0,h]. Rotating by -90 maps (x,y) to (y,-x), which
                        // gives screen x in [0,h] and y in [0,w]. The anchor therefore stays the
                        // top-left corner. At theta 0 the offset (0,0) does this directly. Angles
                        // between multiples of 90 use the nearest band, so the corner is only
                        // exact at 0, 90, 180 and 270.
                        if (45 < theta && theta <= 135) rect.Location = new System.Drawing.Point(-rect.Width, 0);
                        else if (135 < theta && theta <= 225) rect.Location = new System.Drawing.Point(-rect.Width, -rect.Height);
                        else if (225 < theta && theta <= 315) rect.Location = new System.Drawing.Point(0, -rect.Height);
                        else rect.Location = new System.Drawing.Point(0, 0);
                    }
                    else if (m_SelectedPoints[i].Location == PointLocationEnum.LeftCenter)
                    {
                        // LeftCenter keeps the anchor at the middle of the rectangle's screen-left
                        // edge. At theta 0 the offset (0,-h/2) centres it vertically, and each
                        // band rotates that choice by a quarter turn.
                        if (45 < theta && theta <= 135) rect.Location = new System.Drawing.Point(-rect.Width / 2, 0);
                        else if (135 < theta && theta <= 225) rect.Location = new System.Drawing.Point(-rect.Width, -rect.Height / 2);
                        else if (225 < theta && theta <= 315) rect.Location = new System.Drawing.Point(-rect.Width / 2, -rect.Height);
                        else rect.Location = new System.Drawing.Point(0, -rect.Height / 2);
                    }
                    else if (m_SelectedPoints[i].Location == PointLocationEnum.LeftBottom)
                    {
                        // LeftBottom keeps the anchor at the rectangle's screen bottom-left
                        // corner. At theta 0 the rectangle extends right of and above the anchor,
                        // via (0,-h).
                        if (45 < theta && theta <= 135) rect.Location = new System.Drawing.Point(0, 0);
                        else if (135 < theta && theta <= 225) rect.Location = new System.Drawing.Point(-rect.Width, 0);
                        else if (225 < theta && theta <= 315) rect.Location = new System.Drawing.Point(-rect.Width, -rect.Height);
                        else rect.Location = new System.Drawing.Point(0, -rect.Height);
                    }
                    else if (m_SelectedPoints[i].Location == PointLocationEnum.CenterTop)
                    {
                        // CenterTop keeps the anchor at the middle of the rectangle's screen-top
                        // edge. At theta 0 the rectangle hangs below it, centred horizontally, via
                        // (-w/2,0).
                        if (45 < theta && theta <= 135) rect.Location = new System.Drawing.Point(-rect.Width, -rect.Height / 2);
                        else if (135 < theta && theta <= 225) rect.Location = new System.Drawing.Point(-rect.Width / 2, -rect.Height);
                        else if (225 < theta && theta <= 315) rect.Location = new System.Drawing.Point(0, -rect.Height / 2);
                        else rect.Location = new System.Drawing.Point(-rect.Width / 2, 0);
                    }
                    else if (m_SelectedPoints[i].Location == PointLocationEnum.CenterBottom)
                    {
                        // CenterBottom is the vertical mirror of CenterTop. At theta 0 the
                        // rectangle sits above the anchor via (-w/2,-h).
                        if (45 < theta && theta <= 135) rect.Location = new System.Drawing.Point(0, -rect.Height / 2);
                        else if (135 < theta && theta <= 225) rect.Location = new System.Drawing.Point(-rect.Width / 2, 0);
                        else if (225 < theta && theta <= 315) rect.Location = new System.Drawing.Point(-rect.Width, -rect.Height / 2);
                        else rect.Location = new System.Drawing.Point(-rect.Width / 2, -rect.Height);
                    }
                    else if (m_SelectedPoints[i].Location == PointLocationEnum.RightTop)
                    {
                        // RightTop keeps the anchor at the screen top-right corner. At theta 0 the
                        // rectangle extends left of and below it, via (-w,0).
                        if (45 < theta && theta <= 135) rect.Location = new System.Drawing.Point(-rect.Width, -rect.Height);
                        else if (135 < theta && theta <= 225) rect.Location = new System.Drawing.Point(0, -rect.Height);
                        else if (225 < theta && theta <= 315) rect.Location = new System.Drawing.Point(0, 0);
                        else rect.Location = new System.Drawing.Point(-rect.Width, 0);
                    }
                    else if (m_SelectedPoints[i].Location == PointLocationEnum.RightCenter)
                    {
                        // RightCenter keeps the anchor at the middle of the screen-right edge. At
                        // theta 0 the offset is (-w,-h/2).
                        if (45 < theta && theta <= 135) rect.Location = new System.Drawing.Point(-rect.Width / 2, -rect.Height);
                        else if (135 < theta && theta <= 225) rect.Location = new System.Drawing.Point(0, -rect.Height / 2);
                        else if (225 < theta && theta <= 315) rect.Location = new System.Drawing.Point(-rect.Width / 2, 0);
                        else rect.Location = new System.Drawing.Point(-rect.Width, -rect.Height / 2);
                    }
                    else if (m_SelectedPoints[i].Location == PointLocationEnum.RightBottom)
                    {
                        // RightBottom keeps the anchor at the screen bottom-right corner. At theta
                        // 0 the offset is (-w,-h), so the whole rectangle lies up and to the left.
                        if (45 < theta && theta <= 135) rect.Location = new System.Drawing.Point(0, -rect.Height);
                        else if (135 < theta && theta <= 225) rect.Location = new System.Drawing.Point(0, 0);
                        else if (225 < theta && theta <= 315) rect.Location = new System.Drawing.Point(-rect.Width, 0);
                        else rect.Location = new System.Drawing.Point(-rect.Width, -rect.Height);
                    }

                    // Every shape branch follows the same order: translate, optionally rotate,
                    // draw in local coordinates, then reset. A Shape value not matched by any
                    // branch draws nothing for that entry.
                    if (m_SelectedPoints[i].Shape == PointShapeEnum.Circle)
                    {
                        // Translating before rotating makes the rotation turn about the anchor
                        // itself, because GDI+ prepends each new transform and so applies the
                        // rotation to local points first and the translation second. Swapping the
                        // two calls would swing the shape around the panel origin.
                        g.TranslateTransform(point.X, point.Y);
                        // The angle is negated, so a positive Angle turns the marker
                        // counter-clockwise on screen, since y grows downward. The call is skipped
                        // for exactly 0, where it would be an identity anyway.
                        if (m_SelectedPoints[i].Angle != 0) g.RotateTransform(-m_SelectedPoints[i].Angle);

                        // With IsFill set, the circle is filled with the brush and no outline is
                        // stroked, so the dash style has no effect on it.
                        if (m_SelectedPoints[i].IsFill) g.FillEllipse(solidBrush, rect);
                        else g.DrawEllipse(pen, rect);
                        // Resetting to identity keeps the next entry's translate and rotate from
                        // stacking on this one. It also means a transform that g carried on entry
                        // does not survive past the first shape drawn.
                        g.ResetTransform();
                    }
                    else if (m_SelectedPoints[i].Shape == PointShapeEnum.DoubleCircle)
                    {
                        // The inner ring is concentric and half the size: a rectangle at (-10,-10)
                        // with size 20x20 gives an inner one at (-5,-5) with size 10x10. It is
                        // computed before the transform because only local coordinates are
                        // involved.
                        System.Drawing.Point xy = new System.Drawing.Point(rect.Location.X + (int)(rect.Width / 4.0), rect.Location.Y + (int)(rect.Height / 4.0));
                        System.Drawing.Size sz = new System.Drawing.Size((int)(rect.Width / 2.0), (int)(rect.Height / 2.0));
                        System.Drawing.Rectangle radius = new System.Drawing.Rectangle(xy, sz);

                        g.TranslateTransform(point.X, point.Y);
                        if (m_SelectedPoints[i].Angle != 0) g.RotateTransform(-m_SelectedPoints[i].Angle);

                        // The outer and inner rings are both stroked; IsFill is ignored for double
                        // circles.
                        g.DrawEllipse(pen, rect);
                        g.DrawEllipse(pen, radius);
                        g.ResetTransform();
                    }
                    else if (m_SelectedPoints[i].Shape == PointShapeEnum.X)
                    {
                        // X draws the two diagonals of the offset rectangle, so the cross is
                        // centred on the rectangle rather than on the anchor unless the placement
                        // is centred.
                        g.TranslateTransform(point.X, point.Y);
                        if (m_SelectedPoints[i].Angle != 0) g.RotateTransform(-m_SelectedPoints[i].Angle);

                        // The first diagonal runs from bottom-left to top-right, and the second
                        // from top-left to bottom-right.
                        System.Drawing.Point pt1 = new System.Drawing.Point(rect.Left, rect.Bottom);
                        System.Drawing.Point pt2 = new System.Drawing.Point(rect.Right, rect.Top);
                        g.DrawLine(pen, pt1, pt2);

                        pt1 = new System.Drawing.Point(rect.Left, rect.Top);
                        pt2 = new System.Drawing.Point(rect.Right, rect.Bottom);
                        g.DrawLine(pen, pt1, pt2);
                        g.ResetTransform();
                    }
                    else if (m_SelectedPoints[i].Shape == PointShapeEnum.CircleX)
                    {
                        // CircleX is the ellipse stroked first, then the same two diagonals as X
                        // drawn over it, both with the dashed pen.
                        g.TranslateTransform(point.X, point.Y);
                        if (m_SelectedPoints[i].Angle != 0) g.RotateTransform(-m_SelectedPoints[i].Angle);

                        g.DrawEllipse(pen, rect);

                        System.Drawing.Point pt1 = new System.Drawing.Point(rect.Left, rect.Bottom);
                        System.Drawing.Point pt2 = new System.Drawing.Point(rect.Right, rect.Top);
                        g.DrawLine(pen, pt1, pt2);

                        pt1 = new System.Drawing.Point(rect.Left, rect.Top);
                        pt2 = new System.Drawing.Point(rect.Right, rect.Bottom);
                        g.DrawLine(pen, pt1, pt2);
                        g.ResetTransform();
                    }
                    else if (m_SelectedPoints[i].Shape == PointShapeEnum.DoubleCircleX)
                    {
                        // The same half-size concentric inner rectangle as DoubleCircle, followed
                        // by both diagonals of the outer rectangle.
                        System.Drawing.Point xy = new System.Drawing.Point(rect.Location.X + (int)(rect.Width / 4.0), rect.Location.Y + (int)(rect.Height / 4.0));
                        System.Drawing.Size sz = new System.Drawing.Size((int)(rect.Width / 2.0), (int)(rect.Height / 2.0));
                        System.Drawing.Rectangle radius = new System.Drawing.Rectangle(xy, sz);

                        g.TranslateTransform(point.X, point.Y);
                        if (m_SelectedPoints[i].Angle != 0) g.RotateTransform(-m_SelectedPoints[i].Angle);

                        g.DrawEllipse(pen, rect);
                        g.DrawEllipse(pen, radius);

                        System.Drawing.Point pt1 = new System.Drawing.Point(rect.Left, rect.Bottom);
                        System.Drawing.Point pt2 = new System.Drawing.Point(rect.Right, rect.Top);
                        g.DrawLine(pen, pt1, pt2);

                        pt1 = new System.Drawing.Point(rect.Left, rect.Top);
                        pt2 = new System.Drawing.Point(rect.Right, rect.Bottom);
                        g.DrawLine(pen, pt1, pt2);
                        g.ResetTransform();
                    }
                    else if (m_SelectedPoints[i].Shape == PointShapeEnum.Phi)
                    {
                        // Phi strokes the ellipse and only one diagonal, so only one of the two X
                        // strokes appears.
                        g.TranslateTransform(point.X, point.Y);
                        if (m_SelectedPoints[i].Angle != 0) g.RotateTransform(-m_SelectedPoints[i].Angle);

                        g.DrawEllipse(pen, rect);

                        // The single stroke runs from the rectangle's bottom-left to its top-right
                        // corner, e.g. (-10,10) to (10,-10) for a centred 20x20 rectangle.
                        System.Drawing.Point pt1 = new System.Drawing.Point(rect.Left, rect.Bottom);
                        System.Drawing.Point pt2 = new System.Drawing.Point(rect.Right, rect.Top);
                        g.DrawLine(pen, pt1, pt2);
                        g.ResetTransform();
                    }
                    else if (m_SelectedPoints[i].Shape == PointShapeEnum.Square)
                    {
                        // Square fills or strokes the offset rectangle itself, following IsFill
                        // the same way as Circle.
                        g.TranslateTransform(point.X, point.Y);
                        if (m_SelectedPoints[i].Angle != 0) g.RotateTransform(-m_SelectedPoints[i].Angle);

                        // DrawRectangle on a w by h rectangle covers pixels up to Right inclusive,
                        // so the outline is one pixel wider and taller than the fill drawn by
                        // FillRectangle.
                        if (m_SelectedPoints[i].IsFill) g.FillRectangle(solidBrush, rect);
                        else g.DrawRectangle(pen, rect);
                        g.ResetTransform();
                    }
                    else if (m_SelectedPoints[i].Shape == PointShapeEnum.SquareX)
                    {
                        // SquareX is the rectangle outline with both diagonals, built exactly as
                        // in X.
                        g.TranslateTransform(point.X, point.Y);
                        if (m_SelectedPoints[i].Angle != 0) g.RotateTransform(-m_SelectedPoints[i].Angle);

                        g.DrawRectangle(pen, rect);

                        System.Drawing.Point pt1 = new System.Drawing.Point(rect.Left, rect.Bottom);
                        System.Drawing.Point pt2 = new System.Drawing.Point(rect.Right, rect.Top);
                        g.DrawLine(pen, pt1, pt2);

                        pt1 = new System.Drawing.Point(rect.Left, rect.Top);
                        pt2 = new System.Drawing.Point(rect.Right, rect.Bottom);
                        g.DrawLine(pen, pt1, pt2);
                        g.ResetTransform();
                    }
                    else if (m_SelectedPoints[i].Shape == PointShapeEnum.SquareCross)
                    {
                        // SquareCross is the rectangle outline plus its horizontal and vertical
                        // midlines.
                        g.TranslateTransform(point.X, point.Y);
                        if (m_SelectedPoints[i].Angle != 0) g.RotateTransform(-m_SelectedPoints[i].Angle);

                        g.DrawRectangle(pen, rect);

                        // The midline positions use floating-point halves truncated to int. For a
                        // centred 20x20 rectangle the horizontal line runs from (-10,0) to (10,0),
                        // and the vertical line runs from (0,-10) to (0,10).
                        System.Drawing.Point pt1 = new System.Drawing.Point(rect.Left, rect.Top + (int)(rect.Height / 2.0));
                        System.Drawing.Point pt2 = new System.Drawing.Point(rect.Right, rect.Top + (int)(rect.Height / 2.0));
                        g.DrawLine(pen, pt1, pt2);

                        pt1 = new System.Drawing.Point(rect.Left + (int)(rect.Width / 2.0), rect.Top);
                        pt2 = new System.Drawing.Point(rect.Left + (int)(rect.Width / 2.0), rect.Bottom);
                        g.DrawLine(pen, pt1, pt2);
                        g.ResetTransform();
                    }
                    else if (m_SelectedPoints[i].Shape == PointShapeEnum.SquareDouble)
                    {
                        // SquareDouble is drawn as five separate lines rather than a rectangle
                        // plus a divider: top and bottom edges, the vertical centre line, then the
                        // left and right edges. The result is a box split into two halves side by
                        // side.
                        g.TranslateTransform(point.X, point.Y);
                        if (m_SelectedPoints[i].Angle != 0) g.RotateTransform(-m_SelectedPoints[i].Angle);

                        System.Drawing.Point pt1 = new System.Drawing.Point(rect.Left, rect.Top);
                        System.Drawing.Point pt2 = new System.Drawing.Point(rect.Right, rect.Top);
                        g.DrawLine(pen, pt1, pt2);
                        pt1 = new System.Drawing.Point(rect.Left, rect.Bottom);
                        pt2 = new System.Drawing.Point(rect.Right, rect.Bottom);
                        g.DrawLine(pen, pt1, pt2);
                        // The centre x is Left plus half of Right minus Left, i.e. half the width.
                        // For a rectangle at X = 0 with width 21 it is 0 + (int)10.5 = 10.
                        pt1 = new System.Drawing.Point(rect.Left + (int)((rect.Right - rect.Left) / 2.0), rect.Top);
                        pt2 = new System.Drawing.Point(rect.Left + (int)((rect.Right - rect.Left) / 2.0), rect.Bottom);
                        g.DrawLine(pen, pt1, pt2);

                        // The left and right edges close the box; without them the shape would be
                        // the same as H.
                        pt1 = new System.Drawing.Point(rect.Left, rect.Top);
                        pt2 = new System.Drawing.Point(rect.Left, rect.Bottom);
                        g.DrawLine(pen, pt1, pt2);
                        pt1 = new System.Drawing.Point(rect.Right, rect.Top);
                        pt2 = new System.Drawing.Point(rect.Right, rect.Bottom);
                        g.DrawLine(pen, pt1, pt2);

                        g.ResetTransform();
                    }
                    else if (m_SelectedPoints[i].Shape == PointShapeEnum.H)
                    {
                        // H is drawn as the top edge, the bottom edge and a vertical line through
                        // the centre, with no side edges.
                        g.TranslateTransform(point.X, point.Y);
                        if (m_SelectedPoints[i].Angle != 0) g.RotateTransform(-m_SelectedPoints[i].Angle);

                        System.Drawing.Point pt1 = new System.Drawing.Point(rect.Left, rect.Top);
                        System.Drawing.Point pt2 = new System.Drawing.Point(rect.Right, rect.Top);
                        g.DrawLine(pen, pt1, pt2);
                        pt1 = new System.Drawing.Point(rect.Left, rect.Bottom);
                        pt2 = new System.Drawing.Point(rect.Right, rect.Bottom);
                        g.DrawLine(pen, pt1, pt2);
                        pt1 = new System.Drawing.Point(rect.Left + (int)((rect.Right - rect.Left) / 2.0), rect.Top);
                        pt2 = new System.Drawing.Point(rect.Left + (int)((rect.Right - rect.Left) / 2.0), rect.Bottom);
                        g.DrawLine(pen, pt1, pt2);

                        g.ResetTransform();
                    }
                    else if (m_SelectedPoints[i].Shape == PointShapeEnum.CT)
                    {
                        // CT is the top edge plus a vertical line from the middle of that edge
                        // down to the bottom, forming a T.
                        g.TranslateTransform(point.X, point.Y);
                        if (m_SelectedPoints[i].Angle != 0) g.RotateTransform(-m_SelectedPoints[i].Angle);

                        System.Drawing.Point pt1 = new System.Drawing.Point(rect.Left, rect.Top);
                        System.Drawing.Point pt2 = new System.Drawing.Point(rect.Right, rect.Top);
                        g.DrawLine(pen, pt1, pt2);
                        pt1 = new System.Drawing.Point(rect.Left + (int)((rect.Right - rect.Left) / 2.0), rect.Top);
                        pt2 = new System.Drawing.Point(rect.Left + (int)((rect.Right - rect.Left) / 2.0), rect.Bottom);
                        g.DrawLine(pen, pt1, pt2);

                        g.ResetTransform();
                    }
                    else if (m_SelectedPoints[i].Shape == PointShapeEnum.MizoRight)
                    {
                        // MizoRight strokes the top, bottom and left edges and leaves the right
                        // side open.
                        g.TranslateTransform(point.X, point.Y);
                        if (m_SelectedPoints[i].Angle != 0) g.RotateTransform(-m_SelectedPoints[i].Angle);

                        System.Drawing.Point pt1 = new System.Drawing.Point(rect.Left, rect.Top);
                        System.Drawing.Point pt2 = new System.Drawing.Point(rect.Right, rect.Top);
                        g.DrawLine(pen, pt1, pt2);
                        pt1 = new System.Drawing.Point(rect.Left, rect.Bottom);
                        pt2 = new System.Drawing.Point(rect.Right, rect.Bottom);
                        g.DrawLine(pen, pt1, pt2);

                        // This is the closing left edge; MizoLeft below places the same stroke on
                        // the right edge instead.
                        pt1 = new System.Drawing.Point(rect.Left, rect.Top);
                        pt2 = new System.Drawing.Point(rect.Left, rect.Bottom);
                        g.DrawLine(pen, pt1, pt2);
                        g.ResetTransform();
                    }
                    else if (m_SelectedPoints[i].Shape == PointShapeEnum.MizoLeft)
                    {
                        // MizoLeft mirrors MizoRight: top, bottom and right edges, open on the
                        // left.
                        g.TranslateTransform(point.X, point.Y);
                        if (m_SelectedPoints[i].Angle != 0) g.RotateTransform(-m_SelectedPoints[i].Angle);

                        System.Drawing.Point pt1 = new System.Drawing.Point(rect.Left, rect.Top);
                        System.Drawing.Point pt2 = new System.Drawing.Point(rect.Right, rect.Top);
                        g.DrawLine(pen, pt1, pt2);
                        pt1 = new System.Drawing.Point(rect.Left, rect.Bottom);
                        pt2 = new System.Drawing.Point(rect.Right, rect.Bottom);
                        g.DrawLine(pen, pt1, pt2);

                        // The only stroke that differs from MizoRight: the right edge instead of
                        // the left.
                        pt1 = new System.Drawing.Point(rect.Right, rect.Top);
                        pt2 = new System.Drawing.Point(rect.Right, rect.Bottom);
                        g.DrawLine(pen, pt1, pt2);
                        g.ResetTransform();
                    }
                    else if (m_SelectedPoints[i].Shape == PointShapeEnum.LipRight)
                    {
                        // LipRight is MizoRight with two short stubs on the right side, so the
                        // opening narrows without closing.
                        g.TranslateTransform(point.X, point.Y);
                        if (m_SelectedPoints[i].Angle != 0) g.RotateTransform(-m_SelectedPoints[i].Angle);

                        System.Drawing.Point pt1 = new System.Drawing.Point(rect.Left, rect.Top);
                        System.Drawing.Point pt2 = new System.Drawing.Point(rect.Right, rect.Top);
                        g.DrawLine(pen, pt1, pt2);
                        pt1 = new System.Drawing.Point(rect.Left, rect.Bottom);
                        pt2 = new System.Drawing.Point(rect.Right, rect.Bottom);
                        g.DrawLine(pen, pt1, pt2);

                        pt1 = new System.Drawing.Point(rect.Left, rect.Top);
                        pt2 = new System.Drawing.Point(rect.Left, rect.Bottom);
                        g.DrawLine(pen, pt1, pt2);

                        // Each stub is a fifth of the height, truncated, and starts from the right
                        // end of the top and bottom edges. For a height of 20 the stubs are 4
                        // pixels each, leaving a 12-pixel gap in the middle.
                        pt1 = new System.Drawing.Point(rect.Right, rect.Top);
                        pt2 = new System.Drawing.Point(rect.Right, rect.Top + (int)(rect.Height / 5.0));
                        g.DrawLine(pen, pt1, pt2);
                        pt1 = new System.Drawing.Point(rect.Right, rect.Bottom);
                        pt2 = new System.Drawing.Point(rect.Right, rect.Bottom - (int)(rect.Height / 5.0));
                        g.DrawLine(pen, pt1, pt2);

                        g.ResetTransform();
                    }
                    else if (m_SelectedPoints[i].Shape == PointShapeEnum.LipLeft)
                    {
                        // LipLeft mirrors LipRight: a full right edge, with the stubs on the left
                        // side.
                        g.TranslateTransform(point.X, point.Y);
                        if (m_SelectedPoints[i].Angle != 0) g.RotateTransform(-m_SelectedPoints[i].Angle);

                        System.Drawing.Point pt1 = new System.Drawing.Point(rect.Left, rect.Top);
                        System.Drawing.Point pt2 = new System.Drawing.Point(rect.Right, rect.Top);
                        g.DrawLine(pen, pt1, pt2);
                        pt1 = new System.Drawing.Point(rect.Left, rect.Bottom);
                        pt2 = new System.Drawing.Point(rect.Right, rect.Bottom);
                        g.DrawLine(pen, pt1, pt2);

                        pt1 = new System.Drawing.Point(rect.Right, rect.Top);
                        pt2 = new System.Drawing.Point(rect.Right, rect.Bottom);
                        g.DrawLine(pen, pt1, pt2);

                        // The left stubs use the same Height/5 length, measured inward from the
                        // top and bottom corners.
                        pt1 = new System.Drawing.Point(rect.Left, rect.Top);
                        pt2 = new System.Drawing.Point(rect.Left, rect.Top + (int)(rect.Height / 5.0));
                        g.DrawLine(pen, pt1, pt2);
                        pt1 = new System.Drawing.Point(rect.Left, rect.Bottom);
                        pt2 = new System.Drawing.Point(rect.Left, rect.Bottom - (int)(rect.Height / 5.0));
                        g.DrawLine(pen, pt1, pt2);
                        g.ResetTransform();
                    }
                    else if (m_SelectedPoints[i].Shape == PointShapeEnum.LipDouble)
                    {
                        // LipDouble is H with fifth-height stubs on both the left and right sides,
                        // so both halves look like narrowed openings.
                        g.TranslateTransform(point.X, point.Y);
                        if (m_SelectedPoints[i].Angle != 0) g.RotateTransform(-m_SelectedPoints[i].Angle);

                        System.Drawing.Point pt1 = new System.Drawing.Point(rect.Left, rect.Top);
                        System.Drawing.Point pt2 = new System.Drawing.Point(rect.Right, rect.Top);
                        g.DrawLine(pen, pt1, pt2);
                        pt1 = new System.Drawing.Point(rect.Left, rect.Bottom);
                        pt2 = new System.Drawing.Point(rect.Right, rect.Bottom);
                        g.DrawLine(pen, pt1, pt2);

                        pt1 = new System.Drawing.Point(rect.Left + (int)((rect.Right - rect.Left) / 2.0), rect.Top);
                        pt2 = new System.Drawing.Point(rect.Left + (int)((rect.Right - rect.Left) / 2.0), rect.Bottom);
                        g.DrawLine(pen, pt1, pt2);

                        // The left stubs come first and then the right ones. The order does not
                        // change the result, because all strokes use the same pen.
                        pt1 = new System.Drawing.Point(rect.Left, rect.Top);
                        pt2 = new System.Drawing.Point(rect.Left, rect.Top + (int)(rect.Height / 5.0));
                        g.DrawLine(pen, pt1, pt2);
                        pt1 = new System.Drawing.Point(rect.Left, rect.Bottom);
                        pt2 = new System.Drawing.Point(rect.Left, rect.Bottom - (int)(rect.Height / 5.0));
                        g.DrawLine(pen, pt1, pt2);

                        pt1 = new System.Drawing.Point(rect.Right, rect.Top);
                        pt2 = new System.Drawing.Point(rect.Right, rect.Top + (int)(rect.Height / 5.0));
                        g.DrawLine(pen, pt1, pt2);
                        pt1 = new System.Drawing.Point(rect.Right, rect.Bottom);
                        pt2 = new System.Drawing.Point(rect.Right, rect.Bottom - (int)(rect.Height / 5.0));
                        g.DrawLine(pen, pt1, pt2);
                        g.ResetTransform();
                    }
                    else if (m_SelectedPoints[i].Shape == PointShapeEnum.AngleLeftBottom)
                    {
                        // The Angle shapes draw two perpendicular arms from the rectangle's
                        // centre, which matches the anchor only when the placement is centred.
                        // Each arm is as long as the rectangle's width or height.
                        g.TranslateTransform(point.X, point.Y);
                        if (m_SelectedPoints[i].Angle != 0) g.RotateTransform(-m_SelectedPoints[i].Angle);

                        // pt1 is the rectangle's centre, Left + w/2 and Bottom - h/2, and it is
                        // the shared corner of both arms in all four Angle shapes.
                        System.Drawing.Point pt1 = new System.Drawing.Point(rect.Left + (int)(rect.Width / 2.0), rect.Bottom - (int)(rect.Height / 2.0));
                        // The horizontal arm uses integer 3*w/2, so it reaches Left + 1.5w, which
                        // is exactly w to the right of the centre. For a rectangle at X = -10 with
                        // width 20 it ends at 20, from a centre at 0.
                        System.Drawing.Point pt2 = new System.Drawing.Point(rect.Left + 3 * rect.Width / 2, rect.Bottom - (int)(rect.Height / 2.0));
                        g.DrawLine(pen, pt1, pt2);

                        pt1 = new System.Drawing.Point(rect.Left + (int)(rect.Width / 2.0), rect.Bottom - (int)(rect.Height / 2.0));
                        // The vertical arm ends at Bottom - 1.5h, one full height above the
                        // centre. For the centred 20x20 case it goes from (0,0) to (0,-20), so
                        // AngleLeftBottom opens right and up.
                        pt2 = new System.Drawing.Point(rect.Left + (int)(rect.Width / 2.0), rect.Bottom - 3 * rect.Height / 2);
                        g.DrawLine(pen, pt1, pt2);
                        g.ResetTransform();
                    }
                    else if (m_SelectedPoints[i].Shape == PointShapeEnum.AngleRightBottom)
                    {
                        // AngleRightBottom keeps the upward arm but sends the horizontal arm to
                        // the left.
                        g.TranslateTransform(point.X, point.Y);
                        if (m_SelectedPoints[i].Angle != 0) g.RotateTransform(-m_SelectedPoints[i].Angle);

                        System.Drawing.Point pt1 = new System.Drawing.Point(rect.Left + (int)(rect.Width / 2.0), rect.Bottom - (int)(rect.Height / 2.0));
                        // Left - w/2 is one full width left of the centre: for X = -10 and width
                        // 20 the arm runs from 0 to -20.
                        System.Drawing.Point pt2 = new System.Drawing.Point(rect.Left - (int)(rect.Width / 2.0), rect.Bottom - (int)(rect.Height / 2.0));
                        g.DrawLine(pen, pt1, pt2);

                        pt1 = new System.Drawing.Point(rect.Left + (int)(rect.Width / 2.0), rect.Bottom - (int)(rect.Height / 2.0));
                        pt2 = new System.Drawing.Point(rect.Left + (int)(rect.Width / 2.0), rect.Bottom - 3 * rect.Height / 2);
                        g.DrawLine(pen, pt1, pt2);
                        g.ResetTransform();
                    }
                    else if (m_SelectedPoints[i].Shape == PointShapeEnum.AngleLeftTop)
                    {
                        // AngleLeftTop keeps the rightward arm and sends the vertical arm
                        // downward.
                        g.TranslateTransform(point.X, point.Y);
                        if (m_SelectedPoints[i].Angle != 0) g.RotateTransform(-m_SelectedPoints[i].Angle);

                        System.Drawing.Point pt1 = new System.Drawing.Point(rect.Left + (int)(rect.Width / 2.0), rect.Bottom - (int)(rect.Height / 2.0));
                        System.Drawing.Point pt2 = new System.Drawing.Point(rect.Left + 3 * rect.Width / 2, rect.Bottom - (int)(rect.Height / 2.0));
                        g.DrawLine(pen, pt1, pt2);

                        pt1 = new System.Drawing.Point(rect.Left + (int)(rect.Width / 2.0), rect.Bottom - (int)(rect.Height / 2.0));
                        // Bottom + h/2 is one full height below the centre: for the centred 20x20
                        // case the arm goes from (0,0) to (0,20).
                        pt2 = new System.Drawing.Point(rect.Left + (int)(rect.Width / 2.0), rect.Bottom + (int)(rect.Height / 2.0));
                        g.DrawLine(pen, pt1, pt2);
                        g.ResetTransform();
                    }
                    else if (m_SelectedPoints[i].Shape == PointShapeEnum.AngleRightTop)
                    {
                        // AngleRightTop combines the leftward arm of AngleRightBottom with the
                        // downward arm of AngleLeftTop.
                        g.TranslateTransform(point.X, point.Y);
                        if (m_SelectedPoints[i].Angle != 0) g.RotateTransform(-m_SelectedPoints[i].Angle);

                        System.Drawing.Point pt1 = new System.Drawing.Point(rect.Left + (int)(rect.Width / 2.0), rect.Bottom - (int)(rect.Height / 2.0));
                        System.Drawing.Point pt2 = new System.Drawing.Point(rect.Left - (int)(rect.Width / 2.0), rect.Bottom - (int)(rect.Height / 2.0));
                        g.DrawLine(pen, pt1, pt2);

                        pt1 = new System.Drawing.Point(rect.Left + (int)(rect.Width / 2.0), rect.Bottom - (int)(rect.Height / 2.0));
                        pt2 = new System.Drawing.Point(rect.Left + (int)(rect.Width / 2.0), rect.Bottom + (int)(rect.Height / 2.0));
                        g.DrawLine(pen, pt1, pt2);
                        g.ResetTransform();
                    }
                    else if (m_SelectedPoints[i].Shape == PointShapeEnum.TriangleUp)
                    {
                        // The triangles are inscribed in the offset rectangle and follow IsFill;
                        // the extra braces only scope the vertex locals.
                        g.TranslateTransform(point.X, point.Y);
                        if (m_SelectedPoints[i].Angle != 0) g.RotateTransform(-m_SelectedPoints[i].Angle);
                        {
                            // TriangleUp has its apex at the middle of the top edge and its base
                            // along the bottom edge: (0,-10), (-10,10) and (10,10) for a centred
                            // 20x20 rectangle.
                            System.Drawing.Point pt1 = new System.Drawing.Point(rect.Left + (int)((rect.Right - rect.Left) / 2.0), rect.Top);
                            System.Drawing.Point pt2 = new System.Drawing.Point(rect.Left, rect.Bottom);
                            System.Drawing.Point pt3 = new System.Drawing.Point(rect.Right, rect.Bottom);
                            System.Drawing.Point[] points = { pt1, pt2, pt3 };
                            if (m_SelectedPoints[i].IsFill) g.FillPolygon(solidBrush, points);
                            else g.DrawPolygon(pen, points);
                        }
                        g.ResetTransform();
                    }
                    else if (m_SelectedPoints[i].Shape == PointShapeEnum.TriangleDown)
                    {
                        // TriangleDown flips TriangleUp, with the apex at the middle of the bottom
                        // edge and the base along the top edge.
                        g.TranslateTransform(point.X, point.Y);
                        if (m_SelectedPoints[i].Angle != 0) g.RotateTransform(-m_SelectedPoints[i].Angle);
                        {
                            System.Drawing.Point pt1 = new System.Drawing.Point(rect.Left + (int)((rect.Right - rect.Left) / 2.0), rect.Bottom);
                            System.Drawing.Point pt2 = new System.Drawing.Point(rect.Left, rect.Top);
                            System.Drawing.Point pt3 = new System.Drawing.Point(rect.Right, rect.Top);
                            System.Drawing.Point[] points = { pt1, pt2, pt3 };
                            if (m_SelectedPoints[i].IsFill) g.FillPolygon(solidBrush, points);
                            else g.DrawPolygon(pen, points);
                        }
                        g.ResetTransform();
                    }
                    else if (m_SelectedPoints[i].Shape == PointShapeEnum.TriangleLeft)
                    {
                        // TriangleLeft has its apex at the middle of the left edge and its base
                        // along the right edge.
                        g.TranslateTransform(point.X, point.Y);
                        if (m_SelectedPoints[i].Angle != 0) g.RotateTransform(-m_SelectedPoints[i].Angle);
                        {
                            // Top minus Bottom is negative, so adding half of it to Bottom lands
                            // on the vertical middle. For Top -10 and Bottom 10 this is 10 +
                            // (-20/2.0) = 0.
                            System.Drawing.Point pt1 = new System.Drawing.Point(rect.Left, rect.Bottom + (int)((rect.Top - rect.Bottom) / 2.0));
                            System.Drawing.Point pt2 = new System.Drawing.Point(rect.Right, rect.Top);
                            System.Drawing.Point pt3 = new System.Drawing.Point(rect.Right, rect.Bottom);
                            System.Drawing.Point[] points = { pt1, pt2, pt3 };
                            if (m_SelectedPoints[i].IsFill) g.FillPolygon(solidBrush, points);
                            else g.DrawPolygon(pen, points);
                        }
                        g.ResetTransform();
                    }
                    else if (m_SelectedPoints[i].Shape == PointShapeEnum.TriangleRight)
                    {
                        // TriangleRight mirrors TriangleLeft, with the apex on the right edge and
                        // the base on the left.
                        g.TranslateTransform(point.X, point.Y);
                        if (m_SelectedPoints[i].Angle != 0) g.RotateTransform(-m_SelectedPoints[i].Angle);
                        {
                            // The apex y uses the same middle calculation as TriangleLeft, but at
                            // Right instead of Left.
                            System.Drawing.Point pt1 = new System.Drawing.Point(rect.Right, rect.Bottom + (int)((rect.Top - rect.Bottom) / 2.0));
                            System.Drawing.Point pt2 = new System.Drawing.Point(rect.Left, rect.Top);
                            System.Drawing.Point pt3 = new System.Drawing.Point(rect.Left, rect.Bottom);
                            System.Drawing.Point[] points = { pt1, pt2, pt3 };
                            if (m_SelectedPoints[i].IsFill) g.FillPolygon(solidBrush, points);
                            else g.DrawPolygon(pen, points);
                        }
                        g.ResetTransform();
                    }
                    else if (m_SelectedPoints[i].Shape == PointShapeEnum.UpArrow)
                    {
                        // The arrows ignore the rectangle's position and use only its size, so the
                        // tip is always the anchor itself, whatever Location selects.
                        g.TranslateTransform(point.X, point.Y);
                        if (m_SelectedPoints[i].Angle != 0) g.RotateTransform(-m_SelectedPoints[i].Angle);
                        {
                            // The tip is at the local origin. The shaft runs one Height toward +y,
                            // which is down on screen before rotation, so the arrow points up at
                            // the anchor.
                            System.Drawing.Point pt1 = new System.Drawing.Point(0, 0);
                            System.Drawing.Point pt2 = new System.Drawing.Point(0, rect.Height);
                            g.DrawLine(pen, pt1, pt2);

                            // The barbs go from the tip to (±w/2, h/2). For a 20x20 rectangle they
                            // end at (-10,10) and (10,10), meeting the shaft at its midpoint
                            // height.
                            pt2 = new System.Drawing.Point(-rect.Width / 2, rect.Height / 2);
                            g.DrawLine(pen, pt1, pt2);

                            pt2 = new System.Drawing.Point(rect.Width / 2, rect.Height / 2);
                            g.DrawLine(pen, pt1, pt2);
                        }
                        g.ResetTransform();
                    }
                    else if (m_SelectedPoints[i].Shape == PointShapeEnum.DownArrow)
                    {
                        // DownArrow negates every y of UpArrow: the shaft runs up from the tip, so
                        // the arrow points down at the anchor.
                        g.TranslateTransform(point.X, point.Y);
                        if (m_SelectedPoints[i].Angle != 0) g.RotateTransform(-m_SelectedPoints[i].Angle);
                        {
                            System.Drawing.Point pt1 = new System.Drawing.Point(0, 0);
                            System.Drawing.Point pt2 = new System.Drawing.Point(0, -rect.Height);
                            g.DrawLine(pen, pt1, pt2);

                            pt2 = new System.Drawing.Point(-rect.Width / 2, -rect.Height / 2);
                            g.DrawLine(pen, pt1, pt2);

                            pt2 = new System.Drawing.Point(rect.Width / 2, -rect.Height / 2);
                            g.DrawLine(pen, pt1, pt2);
                        }
                        g.ResetTransform();
                    }
                    else if (m_SelectedPoints[i].Shape == PointShapeEnum.LeftArrow)
                    {
                        // LeftArrow lays the shaft along +x, so the tip at the anchor points left.
                        g.TranslateTransform(point.X, point.Y);
                        if (m_SelectedPoints[i].Angle != 0) g.RotateTransform(-m_SelectedPoints[i].Angle);
                        {
                            System.Drawing.Point pt1 = new System.Drawing.Point(0, 0);
                            // Here Height sets the shaft length along x, and Width sets the barb
                            // spread along y. A 10-wide, 30-tall rectangle therefore gives a
                            // 30-long shaft with barbs at ±5, the same arrow as UpArrow turned a
                            // quarter.
                            System.Drawing.Point pt2 = new System.Drawing.Point(rect.Height, 0);
                            g.DrawLine(pen, pt1, pt2);

                            pt2 = new System.Drawing.Point(rect.Height / 2, -rect.Width / 2);
                            g.DrawLine(pen, pt1, pt2);

                            pt2 = new System.Drawing.Point(rect.Height / 2, rect.Width / 2);
                            g.DrawLine(pen, pt1, pt2);
                        }
                        g.ResetTransform();
                    }
                    else if (m_SelectedPoints[i].Shape == PointShapeEnum.RightArrow)
                    {
                        // RightArrow negates the x values of LeftArrow, so the shaft runs left and
                        // the tip points right at the anchor; Height and Width keep the same
                        // swapped roles.
                        g.TranslateTransform(point.X, point.Y);
                        if (m_SelectedPoints[i].Angle != 0) g.RotateTransform(-m_SelectedPoints[i].Angle);
                        {
                            System.Drawing.Point pt1 = new System.Drawing.Point(0, 0);
                            System.Drawing.Point pt2 = new System.Drawing.Point(-rect.Height, 0);
                            g.DrawLine(pen, pt1, pt2);

                            pt2 = new System.Drawing.Point(-rect.Height / 2, -rect.Width / 2);
                            g.DrawLine(pen, pt1, pt2);

                            pt2 = new System.Drawing.Point(-rect.Height / 2, rect.Width / 2);
                            g.DrawLine(pen, pt1, pt2);
                        }
                        g.ResetTransform();
                    }
                    else if (m_SelectedPoints[i].Shape == PointShapeEnum.PinUp)
                    {
                        // The pin's vertices below are built from the origin and rect's Width and
                        // Height only, so the triangle's apex sits exactly on the anchor for every
                        // Location.
                        rect.Location = new System.Drawing.Point(-rect.Width / 2, rect.Height);
                        g.TranslateTransform(point.X, point.Y);
                        if (m_SelectedPoints[i].Angle != 0) g.RotateTransform(-m_SelectedPoints[i].Angle);

                        {
                            // PinUp's apex is at the anchor and its base is one Height below it,
                            // spanning ±w/2: (0,0), (-10,20) and (10,20) for a 20x20 rectangle.
                            System.Drawing.Point pt1 = new System.Drawing.Point(0, 0);
                            System.Drawing.Point pt2 = new System.Drawing.Point(-rect.Width / 2, rect.Height);
                            System.Drawing.Point pt3 = new System.Drawing.Point(rect.Width / 2, rect.Height);
                            System.Drawing.Point[] points = { pt1, pt2, pt3 };

                            if (m_SelectedPoints[i].IsFill) g.FillPolygon(solidBrush, points);
                            else g.DrawPolygon(pen, points);
                        }
                        g.ResetTransform();
                    }
                    else if (m_SelectedPoints[i].Shape == PointShapeEnum.PinDown)
                    {
                        // PinDown is PinUp with y negated, so the base is one Height above the
                        // anchor and the apex points down at it.
                        rect.Location = new System.Drawing.Point(-rect.Width / 2, -rect.Height);
                        g.TranslateTransform(point.X, point.Y);
                        if (m_SelectedPoints[i].Angle != 0) g.RotateTransform(-m_SelectedPoints[i].Angle);
                        {
                            System.Drawing.Point pt1 = new System.Drawing.Point(0, 0);
                            System.Drawing.Point pt2 = new System.Drawing.Point(-rect.Width / 2, 
                                                            -rect.Height);
                            System.Drawing.Point pt3 = new System.Drawing.Point(rect.Width / 2, 
                                                            -rect.Height);
                            System.Drawing.Point[] points = { pt1, pt2, pt3 };

                            if (m_SelectedPoints[i].IsFill) g.FillPolygon(solidBrush, points);
                            else g.DrawPolygon(pen, points);
                        }
                        g.ResetTransform();
                    }
                    else if (m_SelectedPoints[i].Shape == PointShapeEnum.PinLeft)
                    {
                        // PinLeft lays the triangle along +x: the apex is at the anchor and the
                        // base is one Width to the right, spanning ±h/2.
                        rect.Location = new System.Drawing.Point(0, -rect.Height / 2);
                        g.TranslateTransform(point.X, point.Y);
                        if (m_SelectedPoints[i].Angle != 0) g.RotateTransform(-m_SelectedPoints[i].Angle);
                        {
                            System.Drawing.Point pt1 = new System.Drawing.Point(0, 0);
                            System.Drawing.Point pt2 = new System.Drawing.Point(rect.Width, rect.Height / 2);
                            System.Drawing.Point pt3 = new System.Drawing.Point(rect.Width, -rect.Height / 2);
                            System.Drawing.Point[] points = { pt1, pt2, pt3 };
                            if (m_SelectedPoints[i].IsFill) g.FillPolygon(solidBrush, points);
                            else g.DrawPolygon(pen, points);
                        }
                        g.ResetTransform();
                    }
                    else if (m_SelectedPoints[i].Shape == PointShapeEnum.PinRight)
                    {
                        // PinRight mirrors PinLeft, with the base one Width to the left of the
                        // anchor.
                        rect.Location = new System.Drawing.Point(-rect.Width, -rect.Height / 2);
                        g.TranslateTransform(point.X, point.Y);
                        if (m_SelectedPoints[i].Angle != 0) g.RotateTransform(-m_SelectedPoints[i].Angle);
                        {
                            System.Drawing.Point pt1 = new System.Drawing.Point(0, 0);
                            System.Drawing.Point pt2 = new System.Drawing.Point(-rect.Width, rect.Height / 2);
                            System.Drawing.Point pt3 = new System.Drawing.Point(-rect.Width, -rect.Height / 2);
                            System.Drawing.Point[] points = { pt1, pt2, pt3 };
                            if (m_SelectedPoints[i].IsFill) g.FillPolygon(solidBrush, points);
                            else g.DrawPolygon(pen, points);
                        }
                        g.ResetTransform();
                    }
                    else if (m_SelectedPoints[i].Shape == PointShapeEnum.RollerUp)
                    {
                        // RollerUp is the PinUp triangle plus a separate bar beneath its base; the
                        // bar is always stroked, even when the triangle is filled.
                        rect.Location = new System.Drawing.Point(-rect.Width / 2, rect.Height);
                        g.TranslateTransform(point.X, point.Y);
                        if (m_SelectedPoints[i].Angle != 0) g.RotateTransform(-m_SelectedPoints[i].Angle);

                        {
                            System.Drawing.Point pt1 = new System.Drawing.Point(0, 0);
                            System.Drawing.Point pt2 = new System.Drawing.Point(-rect.Width / 2, rect.Height);
                            System.Drawing.Point pt3 = new System.Drawing.Point(rect.Width / 2, rect.Height);
                            System.Drawing.Point[] points = { pt1, pt2, pt3 };

                            if (m_SelectedPoints[i].IsFill) g.FillPolygon(solidBrush, points);
                            else g.DrawPolygon(pen, points);

                            // The bar sits at 1.3 times the Height, truncated to int, and spans
                            // the base width. For Height 20 it is at y = 26, leaving a 6-pixel gap
                            // below the base at 20.
                            System.Drawing.Point race1 = new System.Drawing.Point(-rect.Width / 2, (int)(1.3f * rect.Height));
                            System.Drawing.Point race2 = new System.Drawing.Point(rect.Width / 2, (int)(1.3f * rect.Height));
                            g.DrawLine(pen, race1, race2);
                        }
                        g.ResetTransform();
                    }
                    else if (m_SelectedPoints[i].Shape == PointShapeEnum.RollerDown)
                    {
                        // RollerDown is the PinDown triangle with the bar above it instead of
                        // below.
                        rect.Location = new System.Drawing.Point(-rect.Width / 2, -rect.Height);
                        g.TranslateTransform(point.X, point.Y);
                        if (m_SelectedPoints[i].Angle != 0) g.RotateTransform(-m_SelectedPoints[i].Angle);

                        {
                            System.Drawing.Point pt1 = new System.Drawing.Point(0, 0);
                            System.Drawing.Point pt2 = new System.Drawing.Point(-rect.Width / 2, -rect.Height);
                            System.Drawing.Point pt3 = new System.Drawing.Point(rect.Width / 2, -rect.Height);
                            System.Drawing.Point[] points = { pt1, pt2, pt3 };

                            if (m_SelectedPoints[i].IsFill) g.FillPolygon(solidBrush, points);
                            else g.DrawPolygon(pen, points);

                            // The float product is truncated before negation, so Height 20 puts
                            // the bar at y = -26, mirroring RollerUp exactly.
                            System.Drawing.Point race1 = new System.Drawing.Point(-rect.Width / 2, -(int)(1.3f * rect.Height));
                            System.Drawing.Point race2 = new System.Drawing.Point(rect.Width / 2, -(int)(1.3f * rect.Height));
                            g.DrawLine(pen, race1, race2);
                        }
                        g.ResetTransform();
                    }
                    else if (m_SelectedPoints[i].Shape == PointShapeEnum.RollerLeft)
                    {
                        // RollerLeft is the PinLeft triangle with a vertical bar beyond its base
                        // on the +x side.
                        rect.Location = new System.Drawing.Point(0, -rect.Height / 2);
                        g.TranslateTransform(point.X, point.Y);
                        if (m_SelectedPoints[i].Angle != 0) g.RotateTransform(-m_SelectedPoints[i].Angle);
                        {
                            System.Drawing.Point pt1 = new System.Drawing.Point(0, 0);
                            System.Drawing.Point pt2 = new System.Drawing.Point(rect.Width, rect.Height / 2);
                            System.Drawing.Point pt3 = new System.Drawing.Point(rect.Width, -rect.Height / 2);
                            System.Drawing.Point[] points = { pt1, pt2, pt3 };
                            if (m_SelectedPoints[i].IsFill) g.FillPolygon(solidBrush, points);
                            else g.DrawPolygon(pen, points);

                            // The bar is at x = (int)(1.3 * Width) and spans ±h/2. For Width 20 it
                            // is at 26, six pixels past the base at 20.
                            System.Drawing.Point race1 = new System.Drawing.Point((int)(1.3f * rect.Width), -rect.Height / 2);
                            System.Drawing.Point race2 = new System.Drawing.Point((int)(1.3f * rect.Width), rect.Height / 2);
                            g.DrawLine(pen, race1, race2);
                        }
                        g.ResetTransform();
                    }
                    else if (m_SelectedPoints[i].Shape == PointShapeEnum.RollerRight)
                    {
                        // RollerRight mirrors RollerLeft, with the triangle and bar on the -x side
                        // of the anchor.
                        rect.Location = new System.Drawing.Point(-rect.Width, -rect.Height / 2);
                        g.TranslateTransform(point.X, point.Y);
                        if (m_SelectedPoints[i].Angle != 0) g.RotateTransform(-m_SelectedPoints[i].Angle);
                        {
                            System.Drawing.Point pt1 = new System.Drawing.Point(0, 0);
                            System.Drawing.Point pt2 = new System.Drawing.Point(-rect.Width, rect.Height / 2);
                            System.Drawing.Point pt3 = new System.Drawing.Point(-rect.Width, -rect.Height / 2);
                            System.Drawing.Point[] points = { pt1, pt2, pt3 };
                            if (m_SelectedPoints[i].IsFill) g.FillPolygon(solidBrush, points);
                            else g.DrawPolygon(pen, points);

                            // Truncation happens before negation here too, so Width 20 gives x =
                            // -26.
                            System.Drawing.Point race1 = new System.Drawing.Point(-(int)(1.3f * rect.Width), -rect.Height / 2);
                            System.Drawing.Point race2 = new System.Drawing.Point(-(int)(1.3f * rect.Width), rect.Height / 2);
                            g.DrawLine(pen, race1, race2);
                        }
                        g.ResetTransform();
                    }
                }
            }
            // The pen is released only here, after the loop, because it is shared by every entry;
            // the early return above never created one.
            pen.Dispose();
        }
    }
}
