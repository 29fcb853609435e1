/*
 * Draws the highlight of each visible line in m_SelectedLines onto the supplied Graphics, with one
 * pen and one brush in m_SelectedColor and the dash style m_LineStyle. For each line the pen width
 * is set first. Then the body is drawn: a plain stroke between extended end points when Thickness
 * is zero, or else a one-sided band, a profile outline with end hooks, or a centred band with
 * openings. StartShape and EndShape markers come last and are placed at whatever points startP and
 * endP hold at that moment. Thick bodies and most markers are laid out in a local frame built with
 * TranslateTransform and RotateTransform on g and then cleared with ResetTransform. Once any such
 * block has run, a transform the caller set on g is gone. ConvertToUcs turns drawing-unit points,
 * single distances and rectangles into screen units throughout.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SYRALIO
{
    public partial class DrawingPanel : PictureBox
    {
        /// <summary>
        /// Only fields and helpers of this control are read besides g. m_SelectedLines must not be
        /// null, because its Count is read before anything else. Each item is read through
        /// m_SelectedLines[i] on every access rather than through a cached local.
        /// </summary>
        private void DrawSelectedLines(Graphics g)
        {
            // Nothing is selected, so return before any pen or brush is created.
            if (m_SelectedLines.Count == 0) return;

            // startP and endP carry a line's end points from the body step to the marker step. The
            // thick-line branches overwrite them with a synthetic horizontal copy, so they are set
            // again from Start and End further down, before any marker is drawn.
            PointF startP = new PointF();
            PointF endP = new PointF();

            // One pen and one brush serve every selected line and are disposed at the end. Width,
            // and for the brush the colour, are reassigned as the loop goes, so a value set for
            // one item stays in effect until something sets it again.
            Pen pen = new Pen(m_SelectedColor);
            // The dash style is set once and applies to every stroke made with this pen: thin
            // lines, polygon outlines, arrow strokes, bars and marker outlines. Fills go through
            // the brush, so they are solid whatever m_LineStyle is.
            pen.DashStyle = m_LineStyle;
            // The brush starts in the selection colour. Top, Bottom and centred bands fill with it
            // without setting the colour themselves. They rely on the opening code putting
            // m_SelectedColor back after each coloured opening.
            SolidBrush brush = new SolidBrush(m_SelectedColor);
            // p and rect are scratch values reused by the circle and square markers of every line.
            // The circle sets both Location and Size. The square sets only Size, because its
            // location is replaced after conversion, so a leftover Location has no effect there.
            PointF p = new PointF();
            RectangleF rect = new RectangleF();
            // Items are visited in list order, so where two selected lines overlap, the later one
            // paints over the earlier one.
            for (int i = 0; i < m_SelectedLines.Count; i++)
            {
                // An invisible line is skipped whole: no body and no markers. The pen width keeps
                // the value from the last visible line.
                if (m_SelectedLines[i].Visible == true)
                {
                    // A RealWidth of 0 means the width is in screen pixels: the stored Width plus
                    // 1, so the highlight is one pixel wider than the line itself.
                    if (m_SelectedLines[i].RealWidth == 0)
                    {
                        // Example: a stored Width of 2 gives a 3-pixel highlight pen. Width is not
                        // multiplied by m_Ratio, so this pen does not change with it.
                        pen.Width = (m_SelectedLines[i].Width + 1);//画线条
                    }
                    else
                    {
                        // A nonzero RealWidth is in drawing units and scales with m_Ratio.
                        // Example: m_Ratio 0.5 and RealWidth 4 give a 2-pixel pen.
                        float width = m_Ratio * m_SelectedLines[i].RealWidth;
                        // Only an exact zero product is raised to one pixel. Any other value,
                        // however small, is used as it is.
                        if (width == 0) width = 1;
                        // The width is in pixels. The transforms applied later on g only translate
                        // and rotate, never scale, so the width stays the same inside the local
                        // frame.
                        pen.Width = width;//画线条
                    }
                    // A positive Thickness draws the line as a band or profile. Otherwise it is
                    // drawn as a single stroke with the pen width set above.
                    if (m_SelectedLines[i].Thickness > 0)
                    {
                        // Top and Bottom bands are drawn in a local frame: the origin moves to the
                        // start point and the frame rotates by -angle, so the line lies along +X.
                        // All offsets below are then plain x/y distances, converted by
                        // ConvertToUcs.
                        if (m_SelectedLines[i].Location == LineLocationEnum.Top)
                        {
                            // GetLength gives the length of the selected line. Only this length
                            // and the start point are carried into the copy, because the rotation
                            // below restores the direction.
                            float length = m_SelectedLines[i].GetLength();
                            startP = m_SelectedLines[i].Start;
                            // endP lies straight along +X from startP, so the copy is horizontal
                            // in drawing units whatever the real direction is.
                            endP = new PointF(startP.X + length, startP.Y);
                            // The copy is horizontal and has the same length, so End.X - Start.X
                            // in the local frame equals the real line length.
                            LineObject line = new LineObject(startP, endP);
                            line.ExtStartLength = m_SelectedLines[i].ExtStartLength;
                            line.ExtEndLength = m_SelectedLines[i].ExtEndLength;

                            // pm is the start point in screen units. Translating g by pm makes the
                            // line's start the local origin. Later corners are therefore given as
                            // offsets and passed through the single-value ConvertToUcs, which
                            // gives integers because they feed Point.
                            Point pm = ConvertToUcs(startP);
                            g.TranslateTransform(pm.X, pm.Y);
                            // GetAngle is read in degrees, the unit RotateTransform expects. At
                            // exactly 0 the rotation call is skipped, which gives the same result
                            // as rotating by zero.
                            float angle = m_SelectedLines[i].GetAngle();
                            if (angle != 0) g.RotateTransform(-angle);
                            // The full Thickness is used, not half of it, because the Top band
                            // lies wholly on one side of the axis, from y = 0 outward.
                            float yOffset = m_SelectedLines[i].Thickness;
                            // For angles in (90, 270] the rotation turns the frame upside down on
                            // screen. Negating the offset keeps a Top band on the same visual side
                            // of the line. Example: a line at 180° with Thickness 5 uses yOffset
                            // -5.
                            if (angle > 90 && angle <= 270) yOffset = -yOffset;
                            // The band spans from -ExtStartLength to length + ExtEndLength, so
                            // extensions lengthen the band on both ends.
                            Point p1 = new Point(ConvertToUcs(-line.ExtStartLength), 0);
                            // The corners go p1 on the axis at the extended start, p2 at the
                            // offset edge, p3 at the offset edge of the extended end, and p4 back
                            // on the axis. Example, in drawing units before conversion: length
                            // 100, ExtStartLength 5, ExtEndLength 10 and Thickness 8 give x from
                            // -5 to 110 and y from 0 to 8.
                            Point p2 = new Point(ConvertToUcs(-line.ExtStartLength), ConvertToUcs(yOffset));
                            Point p3 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtEndLength), ConvertToUcs(yOffset));
                            Point p4 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtEndLength), 0);
                            Point[] points = new Point[] { p1, p2, p3, p4 };
                            // IsFill chooses between a solid band in the brush colour and an
                            // outline drawn with the current pen width and dash style.
                            if (m_SelectedLines[i].IsFill == true) g.FillPolygon(brush, points);
                            else g.DrawPolygon(pen, points);
                            // Transforms accumulate on the Graphics object. Without this reset,
                            // the next line or marker would be drawn inside this line's rotated
                            // frame.
                            g.ResetTransform();
                        }
                        else if (m_SelectedLines[i].Location == LineLocationEnum.Bottom)
                        {
                            // The Bottom band repeats the Top set-up step for step. Only the sign
                            // of the offset in the corners differs.
                            float length = m_SelectedLines[i].GetLength();
                            startP = m_SelectedLines[i].Start;
                            endP = new PointF(startP.X + length, startP.Y);
                            LineObject line = new LineObject(startP, endP);
                            line.ExtStartLength = m_SelectedLines[i].ExtStartLength;
                            line.ExtEndLength = m_SelectedLines[i].ExtEndLength;

                            Point pm = ConvertToUcs(startP);
                            g.TranslateTransform(pm.X, pm.Y);
                            float angle = m_SelectedLines[i].GetAngle();
                            if (angle != 0) g.RotateTransform(-angle);
                            float yOffset = m_SelectedLines[i].Thickness;
                            // The same flip as for Top applies, so for angles in (90, 270] the
                            // Bottom band also keeps its visual side.
                            if (angle > 90 && angle <= 270) yOffset = -yOffset;
                            Point p1 = new Point(ConvertToUcs(-line.ExtStartLength), 0);
                            // Negating yOffset puts the band on the opposite side of the axis from
                            // Top. Example: angle 0 and Thickness 5 give Top corners at y 5 and
                            // Bottom corners at y -5, before conversion.
                            Point p2 = new Point(ConvertToUcs(-line.ExtStartLength), ConvertToUcs(-yOffset));
                            Point p3 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtEndLength), ConvertToUcs(-yOffset));
                            Point p4 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtEndLength), 0);
                            Point[] points = new Point[] { p1, p2, p3, p4 };
                            if (m_SelectedLines[i].IsFill == true) g.FillPolygon(brush, points);
                            else g.DrawPolygon(pen, points);
                            // Reset so the next item or marker starts from untransformed screen
                            // coordinates.
                            g.ResetTransform();
                        }
                        else if (m_SelectedLines[i].StartShape.ToString().IndexOf("GK") != -1 || m_SelectedLines[i].StartShape.ToString().IndexOf("JT") != -1
                            || m_SelectedLines[i].EndShape.ToString().IndexOf("GK") != -1 || m_SelectedLines[i].EndShape.ToString().IndexOf("JT") != -1)
                        {
                            // Each of the two branches below assigns line, so its null starting
                            // value is never read.
                            LineObject line = null;
                            // The length comes from the original line. It is the same whichever
                            // endpoint becomes the origin.
                            float length = m_SelectedLines[i].GetLength();
                            float angleY = 0;
                            // The profile is always drawn from the endpoint that equals Left, so
                            // the left profile sits at local x = 0 and the right one at the far
                            // end. The angle is taken at that same endpoint so the rotated +X axis
                            // runs toward the other end.
                            if (m_SelectedLines[i].Start.Equals(m_SelectedLines[i].Left))
                            {
                                startP = m_SelectedLines[i].Start;
                                endP = new PointF(startP.X + length, startP.Y);
                                angleY = m_SelectedLines[i].GetAngle(m_SelectedLines[i].Start);
                            }
                            else
                            {
                                // End becomes the origin whenever Start is not Left. A Left that
                                // matches neither endpoint also lands here.
                                startP = m_SelectedLines[i].End;
                                endP = new PointF(startP.X + length, startP.Y);
                                angleY = m_SelectedLines[i].GetAngle(m_SelectedLines[i].End);
                            }
                            // The line is rebuilt as a horizontal segment of the same length, so
                            // line.End.X - line.Start.X equals the true length in the rotated
                            // frame. Only the left/top and right/bottom extensions are copied,
                            // because these are what the profile code reads.
                            line = new LineObject(startP, endP);
                            // These two extensions set how far the outline reaches past each end.
                            // The left edge sits at -ExtLeftTopLength and the right edge at length
                            // + ExtRightBottomLength.
                            line.ExtLeftTopLength = m_SelectedLines[i].ExtLeftTopLength;
                            line.ExtRightBottomLength = m_SelectedLines[i].ExtRightBottomLength;

                            // As in the band branches, the origin moves to the chosen end's screen
                            // point before the rotation is applied.
                            Point pm = ConvertToUcs(startP);
                            g.TranslateTransform(pm.X, pm.Y);
                            if (angleY != 0) g.RotateTransform(-angleY);
                            // Example: Thickness 4 puts the band edges at local y 2 and -2. Unlike
                            // the Top and Bottom branches, there is no angle-based flip of yOffset
                            // here.
                            float yOffset = m_SelectedLines[i].Thickness;
                            // Upper profiles hook toward negative local Y and lower profiles
                            // toward positive Y. The band itself is centred on the axis, from
                            // -Thickness/2 to +Thickness/2.
                            if (m_SelectedLines[i].LeftShape == LineEndShapeEnum.GKupper)
                            {
                                // When both ends carry an upper profile, the outline is one
                                // 8-point polygon: the band plus a hook at each end. Otherwise it
                                // falls to the 6-point form with a square right end.
                                if (m_SelectedLines[i].RightShape == LineEndShapeEnum.GKupper || m_SelectedLines[i].RightShape == LineEndShapeEnum.JTupper)
                                {
                                    // The outline runs as follows. p1 and p2 go along the
                                    // +Thickness/2 edge from the extended left to the extended
                                    // right. p3 is up the right end at the hook tip, p4 is inward
                                    // along the tip, and p5 is back at the -Thickness/2 edge. The
                                    // outline then runs along that edge to p6 at the left hook, up
                                    // to its tip at p7, out to the extended left at p8, and closes
                                    // to p1.
                                    Point p1 = new Point(ConvertToUcs(-line.ExtLeftTopLength), ConvertToUcs(yOffset / 2));
                                    // Example, before conversion, with length 100, no extensions,
                                    // Thickness 4 and both sizes 10 by 10: p1 (0, 2), p2 (100, 2),
                                    // p3 (100, -8), p4 (90, -8), p5 (90, -2), p6 (10, -2), p7 (10,
                                    // -8), p8 (0, -8).
                                    Point p2 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), ConvertToUcs(yOffset / 2));

                                    // The hook tip sits at -(Height - Thickness/2), so the
                                    // profile's total height, measured from the band's far edge,
                                    // equals Size.Height. Example: Height 10 and Thickness 4 put
                                    // the band's edges at ±2 and the tip at -8, which is 10 units
                                    // from +2.
                                    Point p3 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength),
                                        -ConvertToUcs(m_SelectedLines[i].RightSize.Height - yOffset / 2));
                                    // Each hook is Size.Width wide, measured inward from that
                                    // end's extended edge.
                                    Point p4 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength - m_SelectedLines[i].RightSize.Width),
                                        -ConvertToUcs(m_SelectedLines[i].RightSize.Height - yOffset / 2));
                                    Point p5 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength - m_SelectedLines[i].RightSize.Width),
                                        -ConvertToUcs(yOffset / 2));

                                    // p6 is the inner edge of the left hook, LeftSize.Width in
                                    // from the extended left end. The -Thickness/2 edge is
                                    // therefore traced only between the two hooks.
                                    Point p6 = new Point(ConvertToUcs(-line.ExtLeftTopLength + m_SelectedLines[i].LeftSize.Width), -ConvertToUcs(yOffset / 2));
                                    Point p7 = new Point(ConvertToUcs(-line.ExtLeftTopLength + m_SelectedLines[i].LeftSize.Width),
                                        -ConvertToUcs(m_SelectedLines[i].LeftSize.Height - yOffset / 2));
                                    Point p8 = new Point(ConvertToUcs(-line.ExtLeftTopLength), -ConvertToUcs(m_SelectedLines[i].LeftSize.Height - yOffset / 2));
                                    Point[] points = new Point[] { p1, p2, p3, p4, p5, p6, p7, p8 };
                                    // The colour is set to the selection colour before every
                                    // profile fill, so this branch does not depend on what an
                                    // opening last did to the brush.
                                    brush.Color = m_SelectedColor;
                                    if (m_SelectedLines[i].IsFill == true) g.FillPolygon(brush, points);
                                    else g.DrawPolygon(pen, points);
                                    // A joint end adds a stroke along the band's inner edge that
                                    // covers the outer 80% of the profile width. Example: a
                                    // RightSize.Width of 10 gives a stroke 8 units long ending at
                                    // the extended right edge.
                                    if (m_SelectedLines[i].RightShape == LineEndShapeEnum.JTupper)
                                    {
                                        Point ps8 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength - 0.8f * m_SelectedLines[i].RightSize.Width),
                                            -ConvertToUcs(yOffset / 2));
                                        Point ps9 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), -ConvertToUcs(yOffset / 2));
                                        // The stroke crosses the inside of the right hook at the
                                        // band's -Thickness/2 level. Pen and brush share
                                        // m_SelectedColor, so it stands out against an outlined
                                        // profile and blends into a filled one.
                                        g.DrawLine(pen, ps8, ps9);
                                    }
                                    // The reset comes after the optional stroke, so the stroke is
                                    // still drawn in the rotated frame.
                                    g.ResetTransform();
                                }
                                else
                                {
                                    // Without an upper right profile, the right end is squared
                                    // off: p2 and p3 close it straight across at the extended
                                    // right edge, and only the left hook remains. This form is
                                    // also used when RightShape is a lower profile.
                                    Point p1 = new Point(ConvertToUcs(-line.ExtLeftTopLength), ConvertToUcs(yOffset / 2));
                                    // Example, before conversion, with length 100, no extensions,
                                    // Thickness 4 and LeftSize 10 by 10: (0, 2), (100, 2), (100,
                                    // -2), (10, -2), (10, -8), (0, -8).
                                    Point p2 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), ConvertToUcs(yOffset / 2));
                                    Point p3 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), -ConvertToUcs(yOffset / 2));

                                    Point p4 = new Point(ConvertToUcs(-line.ExtLeftTopLength + m_SelectedLines[i].LeftSize.Width), -ConvertToUcs(yOffset / 2));
                                    Point p5 = new Point(ConvertToUcs(-line.ExtLeftTopLength + m_SelectedLines[i].LeftSize.Width),
                                        -ConvertToUcs(m_SelectedLines[i].LeftSize.Height - yOffset / 2));
                                    Point p6 = new Point(ConvertToUcs(-line.ExtLeftTopLength), -ConvertToUcs(m_SelectedLines[i].LeftSize.Height - yOffset / 2));
                                    Point[] points = new Point[] { p1, p2, p3, p4, p5, p6 };
                                    brush.Color = m_SelectedColor;
                                    if (m_SelectedLines[i].IsFill == true) g.FillPolygon(brush, points);
                                    else g.DrawPolygon(pen, points);
                                    g.ResetTransform();
                                }
                            }
                            else if (m_SelectedLines[i].LeftShape == LineEndShapeEnum.GKlower)
                            {
                                // The lower branches mirror the upper ones. Every Y is negated, so
                                // the hooks sit on the positive-Y side. The 8-point form needs a
                                // lower shape at the right end.
                                if (m_SelectedLines[i].RightShape == LineEndShapeEnum.GKlower || m_SelectedLines[i].RightShape == LineEndShapeEnum.JTlower)
                                {
                                    // p1 now sits on the -Thickness/2 edge. With the sizes of the
                                    // upper example, the points become (0, -2), (100, -2), (100,
                                    // 8), (90, 8), (90, 2), (10, 2), (10, 8), (0, 8).
                                    Point p1 = new Point(ConvertToUcs(-line.ExtLeftTopLength), -ConvertToUcs(yOffset / 2));
                                    Point p2 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), -ConvertToUcs(yOffset / 2));

                                    Point p3 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength),
                                        ConvertToUcs(m_SelectedLines[i].RightSize.Height - yOffset / 2));
                                    Point p4 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength - m_SelectedLines[i].RightSize.Width),
                                        ConvertToUcs(m_SelectedLines[i].RightSize.Height - yOffset / 2));
                                    Point p5 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength - m_SelectedLines[i].RightSize.Width),
                                        ConvertToUcs(yOffset / 2));

                                    Point p6 = new Point(ConvertToUcs(-line.ExtLeftTopLength + m_SelectedLines[i].LeftSize.Width), ConvertToUcs(yOffset / 2));
                                    Point p7 = new Point(ConvertToUcs(-line.ExtLeftTopLength + m_SelectedLines[i].LeftSize.Width),
                                        ConvertToUcs(m_SelectedLines[i].LeftSize.Height - yOffset / 2));
                                    Point p8 = new Point(ConvertToUcs(-line.ExtLeftTopLength), ConvertToUcs(m_SelectedLines[i].LeftSize.Height - yOffset / 2));
                                    Point[] points = new Point[] { p1, p2, p3, p4, p5, p6, p7, p8 };
                                    brush.Color = m_SelectedColor;
                                    if (m_SelectedLines[i].IsFill == true) g.FillPolygon(brush, points);
                                    else g.DrawPolygon(pen, points);
                                    // For a lower joint, the stroke lies on the +Thickness/2 edge,
                                    // which is the hook side for lower profiles.
                                    if (m_SelectedLines[i].RightShape == LineEndShapeEnum.JTlower)
                                    {
                                        Point ps8 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength - 0.8f * m_SelectedLines[i].RightSize.Width),
                                            ConvertToUcs(yOffset / 2));
                                        Point ps9 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), ConvertToUcs(yOffset / 2));
                                        g.DrawLine(pen, ps8, ps9);
                                    }
                                    g.ResetTransform();
                                }
                                else
                                {
                                    // Square right end for a lower left profile. This form is also
                                    // taken when RightShape is an upper profile.
                                    Point p1 = new Point(ConvertToUcs(-line.ExtLeftTopLength), -ConvertToUcs(yOffset / 2));
                                    Point p2 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), -ConvertToUcs(yOffset / 2));
                                    Point p3 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), ConvertToUcs(yOffset / 2));

                                    Point p4 = new Point(ConvertToUcs(-line.ExtLeftTopLength + m_SelectedLines[i].LeftSize.Width), ConvertToUcs(yOffset / 2));
                                    Point p5 = new Point(ConvertToUcs(-line.ExtLeftTopLength + m_SelectedLines[i].LeftSize.Width),
                                        ConvertToUcs(m_SelectedLines[i].LeftSize.Height - yOffset / 2));
                                    Point p6 = new Point(ConvertToUcs(-line.ExtLeftTopLength), ConvertToUcs(m_SelectedLines[i].LeftSize.Height - yOffset / 2));
                                    Point[] points = new Point[] { p1, p2, p3, p4, p5, p6 };
                                    brush.Color = m_SelectedColor;
                                    if (m_SelectedLines[i].IsFill == true) g.FillPolygon(brush, points);
                                    else g.DrawPolygon(pen, points);
                                    g.ResetTransform();
                                }
                            }

                            else if (m_SelectedLines[i].LeftShape == LineEndShapeEnum.JTupper)
                            {
                                // A joint left end uses the same outline as a GKupper left end.
                                // The only addition is the left stroke drawn after the polygon.
                                if (m_SelectedLines[i].RightShape == LineEndShapeEnum.GKupper || m_SelectedLines[i].RightShape == LineEndShapeEnum.JTupper)
                                {
                                    Point p1 = new Point(ConvertToUcs(-line.ExtLeftTopLength), ConvertToUcs(yOffset / 2));
                                    Point p2 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), ConvertToUcs(yOffset / 2));

                                    Point p3 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength),
                                        -ConvertToUcs(m_SelectedLines[i].RightSize.Height - yOffset / 2));
                                    Point p4 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength - m_SelectedLines[i].RightSize.Width),
                                        -ConvertToUcs(m_SelectedLines[i].RightSize.Height - yOffset / 2));
                                    Point p5 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength - m_SelectedLines[i].RightSize.Width),
                                        -ConvertToUcs(yOffset / 2));

                                    Point p6 = new Point(ConvertToUcs(-line.ExtLeftTopLength + m_SelectedLines[i].LeftSize.Width), -ConvertToUcs(yOffset / 2));
                                    Point p7 = new Point(ConvertToUcs(-line.ExtLeftTopLength + m_SelectedLines[i].LeftSize.Width),
                                        -ConvertToUcs(m_SelectedLines[i].LeftSize.Height - yOffset / 2));
                                    Point p8 = new Point(ConvertToUcs(-line.ExtLeftTopLength), -ConvertToUcs(m_SelectedLines[i].LeftSize.Height - yOffset / 2));
                                    Point[] points = new Point[] { p1, p2, p3, p4, p5, p6, p7, p8 };
                                    brush.Color = m_SelectedColor;
                                    if (m_SelectedLines[i].IsFill == true) g.FillPolygon(brush, points);
                                    else g.DrawPolygon(pen, points);

                                    // The left stroke starts at the extended left edge and runs
                                    // 80% of LeftSize.Width inward on the -Thickness/2 edge.
                                    // Example: LeftSize.Width 10 and ExtLeftTopLength 2 give x
                                    // from -2 to 6.
                                    Point ps1 = new Point(ConvertToUcs(-line.ExtLeftTopLength), -ConvertToUcs(yOffset / 2));
                                    Point ps2 = new Point(ConvertToUcs(-line.ExtLeftTopLength + 0.8f * m_SelectedLines[i].LeftSize.Width), -ConvertToUcs(yOffset / 2));
                                    g.DrawLine(pen, ps1, ps2);

                                    // The right stroke is added only for a joint right end. A
                                    // GKupper right end keeps the plain hook.
                                    if (m_SelectedLines[i].RightShape == LineEndShapeEnum.JTupper)
                                    {
                                        Point ps8 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength - 0.8f * m_SelectedLines[i].RightSize.Width),
                                            -ConvertToUcs(yOffset / 2));
                                        Point ps9 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), -ConvertToUcs(yOffset / 2));
                                        g.DrawLine(pen, ps8, ps9);
                                    }
                                    g.ResetTransform();
                                }
                                else
                                {
                                    // Square right end with a joint upper left end: the 6-point
                                    // outline plus the left stroke.
                                    Point p1 = new Point(ConvertToUcs(-line.ExtLeftTopLength), ConvertToUcs(yOffset / 2));
                                    Point p2 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), ConvertToUcs(yOffset / 2));
                                    Point p3 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), -ConvertToUcs(yOffset / 2));

                                    Point p4 = new Point(ConvertToUcs(-line.ExtLeftTopLength + m_SelectedLines[i].LeftSize.Width), -ConvertToUcs(yOffset / 2));
                                    Point p5 = new Point(ConvertToUcs(-line.ExtLeftTopLength + m_SelectedLines[i].LeftSize.Width),
                                        -ConvertToUcs(m_SelectedLines[i].LeftSize.Height - yOffset / 2));
                                    Point p6 = new Point(ConvertToUcs(-line.ExtLeftTopLength), -ConvertToUcs(m_SelectedLines[i].LeftSize.Height - yOffset / 2));
                                    Point[] points = new Point[] { p1, p2, p3, p4, p5, p6 };
                                    brush.Color = m_SelectedColor;
                                    if (m_SelectedLines[i].IsFill == true) g.FillPolygon(brush, points);
                                    else g.DrawPolygon(pen, points);

                                    Point ps1 = new Point(ConvertToUcs(-line.ExtLeftTopLength), -ConvertToUcs(yOffset / 2));
                                    Point ps2 = new Point(ConvertToUcs(-line.ExtLeftTopLength + 0.8f * m_SelectedLines[i].LeftSize.Width), -ConvertToUcs(yOffset / 2));
                                    g.DrawLine(pen, ps1, ps2);
                                    g.ResetTransform();
                                }
                            }
                            else if (m_SelectedLines[i].LeftShape == LineEndShapeEnum.JTlower)
                            {
                                // Joint lower left end: the GKlower outline, with its strokes on
                                // the +Thickness/2 edge.
                                if (m_SelectedLines[i].RightShape == LineEndShapeEnum.GKlower || m_SelectedLines[i].RightShape == LineEndShapeEnum.JTlower)
                                {
                                    Point p1 = new Point(ConvertToUcs(-line.ExtLeftTopLength), -ConvertToUcs(yOffset / 2));
                                    Point p2 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), -ConvertToUcs(yOffset / 2));

                                    Point p3 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength),
                                        ConvertToUcs(m_SelectedLines[i].RightSize.Height - yOffset / 2));
                                    Point p4 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength - m_SelectedLines[i].RightSize.Width),
                                        ConvertToUcs(m_SelectedLines[i].RightSize.Height - yOffset / 2));
                                    Point p5 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength - m_SelectedLines[i].RightSize.Width),
                                        ConvertToUcs(yOffset / 2));

                                    Point p6 = new Point(ConvertToUcs(-line.ExtLeftTopLength + m_SelectedLines[i].LeftSize.Width), ConvertToUcs(yOffset / 2));
                                    Point p7 = new Point(ConvertToUcs(-line.ExtLeftTopLength + m_SelectedLines[i].LeftSize.Width),
                                        ConvertToUcs(m_SelectedLines[i].LeftSize.Height - yOffset / 2));
                                    Point p8 = new Point(ConvertToUcs(-line.ExtLeftTopLength), ConvertToUcs(m_SelectedLines[i].LeftSize.Height - yOffset / 2));
                                    Point[] points = new Point[] { p1, p2, p3, p4, p5, p6, p7, p8 };
                                    brush.Color = m_SelectedColor;
                                    if (m_SelectedLines[i].IsFill == true) g.FillPolygon(brush, points);
                                    else g.DrawPolygon(pen, points);

                                    // Same left stroke as the upper joint, moved to the
                                    // +Thickness/2 edge.
                                    Point ps1 = new Point(ConvertToUcs(-line.ExtLeftTopLength), ConvertToUcs(yOffset / 2));
                                    Point ps2 = new Point(ConvertToUcs(-line.ExtLeftTopLength + 0.8f * m_SelectedLines[i].LeftSize.Width), ConvertToUcs(yOffset / 2));
                                    g.DrawLine(pen, ps1, ps2);

                                    if (m_SelectedLines[i].RightShape == LineEndShapeEnum.JTlower)
                                    {
                                        Point ps8 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength - 0.8f * m_SelectedLines[i].RightSize.Width),
                                            ConvertToUcs(yOffset / 2));
                                        Point ps9 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), ConvertToUcs(yOffset / 2));
                                        g.DrawLine(pen, ps8, ps9);
                                    }
                                    g.ResetTransform();
                                }
                                else
                                {
                                    Point p1 = new Point(ConvertToUcs(-line.ExtLeftTopLength), -ConvertToUcs(yOffset / 2));
                                    Point p2 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), -ConvertToUcs(yOffset / 2));
                                    Point p3 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), ConvertToUcs(yOffset / 2));

                                    Point p4 = new Point(ConvertToUcs(-line.ExtLeftTopLength + m_SelectedLines[i].LeftSize.Width), ConvertToUcs(yOffset / 2));
                                    Point p5 = new Point(ConvertToUcs(-line.ExtLeftTopLength + m_SelectedLines[i].LeftSize.Width),
                                        ConvertToUcs(m_SelectedLines[i].LeftSize.Height - yOffset / 2));
                                    Point p6 = new Point(ConvertToUcs(-line.ExtLeftTopLength), ConvertToUcs(m_SelectedLines[i].LeftSize.Height - yOffset / 2));
                                    Point[] points = new Point[] { p1, p2, p3, p4, p5, p6 };
                                    brush.Color = m_SelectedColor;
                                    if (m_SelectedLines[i].IsFill == true) g.FillPolygon(brush, points);
                                    else g.DrawPolygon(pen, points);

                                    Point ps1 = new Point(ConvertToUcs(-line.ExtLeftTopLength), ConvertToUcs(yOffset / 2));
                                    Point ps2 = new Point(ConvertToUcs(-line.ExtLeftTopLength + 0.8f * m_SelectedLines[i].LeftSize.Width), ConvertToUcs(yOffset / 2));
                                    g.DrawLine(pen, ps1, ps2);
                                    g.ResetTransform();
                                }
                            }


                            else
                            {
                                // Here LeftShape is none of the four profile shapes. The left end
                                // is square, and only the right end can carry a hook, chosen by
                                // RightShape alone.
                                if (m_SelectedLines[i].RightShape == LineEndShapeEnum.GKupper || m_SelectedLines[i].RightShape == LineEndShapeEnum.JTupper)
                                {
                                    // The outline runs along the +Thickness/2 edge to the extended
                                    // right end, up to the hook tip, inward by RightSize.Width,
                                    // down to the -Thickness/2 edge, and back to the square left
                                    // end at p6. Example, before conversion, with length 100, no
                                    // extensions, Thickness 4 and RightSize 10 by 10: (0, 2),
                                    // (100, 2), (100, -8), (90, -8), (90, -2), (0, -2).
                                    Point p1 = new Point(ConvertToUcs(-line.ExtLeftTopLength), ConvertToUcs(yOffset / 2));
                                    Point p2 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), ConvertToUcs(yOffset / 2));

                                    Point p3 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength),
                                        -ConvertToUcs(m_SelectedLines[i].RightSize.Height - yOffset / 2));
                                    Point p4 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength - m_SelectedLines[i].RightSize.Width),
                                        -ConvertToUcs(m_SelectedLines[i].RightSize.Height - yOffset / 2));
                                    Point p5 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength - m_SelectedLines[i].RightSize.Width),
                                        -ConvertToUcs(yOffset / 2));

                                    Point p6 = new Point(ConvertToUcs(-line.ExtLeftTopLength), -ConvertToUcs(yOffset / 2));
                                    Point[] points = new Point[] { p1, p2, p3, p4, p5, p6 };
                                    brush.Color = m_SelectedColor;
                                    if (m_SelectedLines[i].IsFill == true) g.FillPolygon(brush, points);
                                    else g.DrawPolygon(pen, points);
                                    if (m_SelectedLines[i].RightShape == LineEndShapeEnum.JTupper)
                                    {
                                        Point ps8 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength - 0.8f * m_SelectedLines[i].RightSize.Width),
                                            -ConvertToUcs(yOffset / 2));
                                        Point ps9 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), -ConvertToUcs(yOffset / 2));
                                        g.DrawLine(pen, ps8, ps9);
                                    }
                                    g.ResetTransform();
                                }
                                else if (m_SelectedLines[i].RightShape == LineEndShapeEnum.GKlower || m_SelectedLines[i].RightShape == LineEndShapeEnum.JTlower)
                                {
                                    // Mirror of the case above for a lower right profile, with the
                                    // hook on the positive-Y side.
                                    Point p1 = new Point(ConvertToUcs(-line.ExtLeftTopLength), -ConvertToUcs(yOffset / 2));
                                    Point p2 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), -ConvertToUcs(yOffset / 2));

                                    Point p3 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength),
                                        ConvertToUcs(m_SelectedLines[i].RightSize.Height - yOffset / 2));
                                    Point p4 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength - m_SelectedLines[i].RightSize.Width),
                                        ConvertToUcs(m_SelectedLines[i].RightSize.Height - yOffset / 2));
                                    Point p5 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength - m_SelectedLines[i].RightSize.Width),
                                        ConvertToUcs(yOffset / 2));

                                    Point p6 = new Point(ConvertToUcs(-line.ExtLeftTopLength), ConvertToUcs(yOffset / 2));
                                    Point[] points = new Point[] { p1, p2, p3, p4, p5, p6 };
                                    brush.Color = m_SelectedColor;
                                    if (m_SelectedLines[i].IsFill == true) g.FillPolygon(brush, points);
                                    else g.DrawPolygon(pen, points);
                                    if (m_SelectedLines[i].RightShape == LineEndShapeEnum.JTlower)
                                    {
                                        Point ps8 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength - 0.8f * m_SelectedLines[i].RightSize.Width),
                                            ConvertToUcs(yOffset / 2));
                                        Point ps9 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtRightBottomLength), ConvertToUcs(yOffset / 2));
                                        g.DrawLine(pen, ps8, ps9);
                                    }
                                    g.ResetTransform();
                                }
                            }
                        }
                        else
                        {
                            // A thick line with no Top or Bottom location and no profile end is
                            // drawn as a band centred on its axis. It uses the same horizontal
                            // copy and rotation as the Top branch, without the angle-based flip of
                            // the offset.
                            float length = m_SelectedLines[i].GetLength();
                            startP = m_SelectedLines[i].Start;
                            endP = new PointF(startP.X + length, startP.Y);
                            LineObject line = new LineObject(startP, endP);
                            line.ExtStartLength = m_SelectedLines[i].ExtStartLength;
                            line.ExtEndLength = m_SelectedLines[i].ExtEndLength;

                            Point pm = ConvertToUcs(startP);
                            g.TranslateTransform(pm.X, pm.Y);
                            float angle = m_SelectedLines[i].GetAngle();
                            if (angle != 0) g.RotateTransform(-angle);
                            float yOffset = m_SelectedLines[i].Thickness;
                            // Corners before conversion: Thickness 6, length 100, ExtStartLength 5
                            // and ExtEndLength 0 give x from -5 to 100 and y from -3 to 3. The
                            // order p1, p2, p3, p4 goes round the rectangle, so p1 to p3 and p2 to
                            // p4 are its diagonals.
                            Point p1 = new Point(ConvertToUcs(-line.ExtStartLength), -ConvertToUcs(yOffset / 2));
                            Point p2 = new Point(ConvertToUcs(-line.ExtStartLength), ConvertToUcs(yOffset / 2));
                            Point p3 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtEndLength), ConvertToUcs(yOffset / 2));
                            Point p4 = new Point(ConvertToUcs(line.End.X - line.Start.X + line.ExtEndLength), -ConvertToUcs(yOffset / 2));
                            Point[] points = new Point[] { p1, p2, p3, p4 };
                            // The band is drawn before the openings, so each opening paints over
                            // it.
                            if (m_SelectedLines[i].IsFill == true) g.FillPolygon(brush, points);
                            else g.DrawPolygon(pen, points);

                            // Openings are measured along the line in local units from the start
                            // point (x = 0), not from the extended edge. Each opening spans the
                            // full band thickness.
                            foreach (OpenObject open in m_SelectedLines[i].Opens)
                            {
                                // p1 to p4 are reused for each opening's rectangle. Example:
                                // open.Start 20 and open.Length 15 span x 20 to 35 across the
                                // band. Only this centred branch reads Opens; the Top, Bottom and
                                // profile branches draw no openings.
                                p1 = new Point(ConvertToUcs(open.Start), -ConvertToUcs(yOffset / 2));
                                p2 = new Point(ConvertToUcs(open.Start), ConvertToUcs(yOffset / 2));
                                p3 = new Point(ConvertToUcs(open.Start + open.Length), ConvertToUcs(yOffset / 2));
                                p4 = new Point(ConvertToUcs(open.Start + open.Length), -ConvertToUcs(yOffset / 2));
                                points = new Point[] { p1, p2, p3, p4 };
                                // A filled opening changes the shared brush to its own FillColor.
                                // The brush is set back to the selection colour after the fill.
                                if (open.IsFill == true)
                                {
                                    brush.Color = open.FillColor;
                                    g.FillPolygon(brush, points);
                                    brush.Color = m_SelectedColor;
                                }
                                else
                                {
                                    // An unfilled opening is outlined with the band's pen, so its
                                    // dash style and width match the band's.
                                    g.DrawPolygon(pen, points);
                                    // The cross lines join opposite corners: p1 to p3 and p2 to
                                    // p4.
                                    if (open.ShowCrossLine == true)
                                    {
                                        g.DrawLine(pen, p1, p3);
                                        g.DrawLine(pen, p2, p4);
                                    }
                                }
                            }
                            // Reset before the next line or the end markers, which set up their
                            // own translate and rotate.
                            g.ResetTransform();
                        }
                    }
                    else
                    {
                        // For a zero-thickness line, the end points include the start and end
                        // extensions. The end markers below are placed at these same points.
                        startP = m_SelectedLines[i].GetExtendedPoint(m_SelectedLines[i].Start);
                        // GetExtendedPoint is given each endpoint in turn. Each result is then
                        // converted on its own with the point overload of ConvertToUcs.
                        endP = m_SelectedLines[i].GetExtendedPoint(m_SelectedLines[i].End);
                        // A thin line gets no fill and no openings. Only this stroke and the
                        // markers below are drawn for it.
                        g.DrawLine(pen, ConvertToUcs(startP), ConvertToUcs(endP));
                    }

                    // This reset is needed because every thick branch leaves endP at the
                    // horizontal copy's far point, and a profile may leave startP at End. Without
                    // it, the markers would land on those points rather than on the real ends.
                    if (m_SelectedLines[i].Thickness > 0)
                    {
                        // Markers of a thick line sit on Start and End themselves, without the
                        // extensions that a thin line's marker points include.
                        startP = m_SelectedLines[i].Start;
                        endP = m_SelectedLines[i].End;
                    }
                    // End markers are drawn after the body so they paint on top of it. They use
                    // startP and endP, the line's own ends for a thick line.
                    if (m_SelectedLines[i].StartShape == LineEndShapeEnum.Circle)//Shape
                    {
                        // The rectangle is offset by half its size from the end point. Its Y uses
                        // + rather than -, so the ellipse is centred on the end point in the
                        // drawing's own Y direction before conversion.
                        p.X = startP.X - m_SelectedLines[i].StartSize.Width / 2;
                        p.Y = startP.Y + m_SelectedLines[i].StartSize.Height / 2;
                        // Both Location and Size of rect are set here, so values left by an
                        // earlier marker do not carry over.
                        rect.Location = p;
                        rect.Size = m_SelectedLines[i].StartSize;
                        // StartFill picks between a solid ellipse in the brush colour and an
                        // outline with the current pen. The ellipse comes from the rectangle
                        // overload of ConvertToUcs with no transform of its own, so the circle is
                        // placed by converted coordinates alone.
                        if (m_SelectedLines[i].StartFill == true) g.FillEllipse(brush, ConvertToUcs(rect));
                        else g.DrawEllipse(pen, ConvertToUcs(rect));
                    }
                    else if (m_SelectedLines[i].StartShape == LineEndShapeEnum.Arrow)
                    {
                        // Each arrowhead stroke leaves the tip at ±18° from the line axis.
                        // Example: StartSize.Width 10 ends the strokes at (9.51, ±3.09), since cos
                        // 18° ≈ 0.951 and sin 18° ≈ 0.309.
                        double angle = 18;
                        // Only StartSize.Width sets the stroke length. StartSize.Height is not
                        // read by arrows.
                        float w = m_SelectedLines[i].StartSize.Width;
                        Point pm = ConvertToUcs(startP);
                        // The marker frame is built the same way as the band frames: origin at the
                        // end point, then rotation by the negated angle.
                        g.TranslateTransform(pm.X, pm.Y);
                        // Markers use the angle of the whole line, not an angle taken at a
                        // particular endpoint.
                        float angleY = m_SelectedLines[i].GetAngle();
                        if (angleY != 0) g.RotateTransform(-angleY);
                        // The start arrow's strokes run toward +X, back along the line, so the
                        // head points away from the line at its start.
                        double da = -Math.PI * angle / 180;
                        // x and y are in drawing units. Each is converted on its own with the
                        // single-value ConvertToUcs before forming the stroke's end point.
                        float x = (float)(w * Math.Cos(da));
                        float y = (float)(w * Math.Sin(da));
                        g.DrawLine(pen, new Point(0, 0), new Point(ConvertToUcs(x), ConvertToUcs(y)));
                        da = Math.PI * angle / 180;
                        x = (float)(w * Math.Cos(da));
                        y = (float)(w * Math.Sin(da));
                        g.DrawLine(pen, new Point(0, 0), new Point(ConvertToUcs(x), ConvertToUcs(y)));
                        // Reset before the end marker, which builds its own frame at endP.
                        g.ResetTransform();
                    }
                    else if (m_SelectedLines[i].StartShape == LineEndShapeEnum.WArrow)
                    {
                        // The double arrow repeats the head a further w along the line. The second
                        // tip is at x = ww, so the two heads touch end to start. Example: w 10
                        // puts the second tip at x 10 and its strokes end near x 19.5.
                        double angle = 18;
                        float w = m_SelectedLines[i].StartSize.Width;
                        // ww equals w, so the second tip sits at x = w. Example: w 10 puts the
                        // first head's stroke ends at x about 9.51 and the second tip at x 10.
                        float ww = w;
                        Point pm = ConvertToUcs(startP);
                        g.TranslateTransform(pm.X, pm.Y);
                        float angleY = m_SelectedLines[i].GetAngle();
                        if (angleY != 0) g.RotateTransform(-angleY);
                        double da = -Math.PI * angle / 180;
                        float x = (float)(w * Math.Cos(da));
                        float y = (float)(w * Math.Sin(da));
                        g.DrawLine(pen, new Point(0, 0), new Point(ConvertToUcs(x), ConvertToUcs(y)));
                        // The second head's strokes start at (ww, 0). They reuse y from the lines
                        // above, which stays valid because da has not changed between the two
                        // strokes.
                        x = ww + (float)(w * Math.Cos(da));
                        g.DrawLine(pen, new Point(ConvertToUcs(ww), 0), new Point(ConvertToUcs(x), ConvertToUcs(y)));
                        da = Math.PI * angle / 180;
                        x = (float)(w * Math.Cos(da));
                        y = (float)(w * Math.Sin(da));
                        g.DrawLine(pen, new Point(0, 0), new Point(ConvertToUcs(x), ConvertToUcs(y)));
                        // y again comes from the +18 degree calculation just above and is shared
                        // by both heads.
                        x = ww + (float)(w * Math.Cos(da));
                        g.DrawLine(pen, new Point(ConvertToUcs(ww), 0), new Point(ConvertToUcs(x), ConvertToUcs(y)));
                        g.ResetTransform();
                    }
                    else if (m_SelectedLines[i].StartShape == LineEndShapeEnum.Line)
                    {
                        // The bar is perpendicular to the line, w long and centred on the end
                        // point.
                        float w = m_SelectedLines[i].StartSize.Width;
                        Point pm = ConvertToUcs(startP);
                        g.TranslateTransform(pm.X, pm.Y);
                        float angleY = m_SelectedLines[i].GetAngle();
                        if (angleY != 0) g.RotateTransform(-angleY);
                        // Only StartSize.Width is read. The bar's two ends, at -w/2 and +w/2 on
                        // the local Y axis, are converted separately.
                        g.DrawLine(pen, new Point(0, ConvertToUcs(-w / 2)), new Point(0, ConvertToUcs(w / 2)));
                        g.ResetTransform();
                    }
                    else if (m_SelectedLines[i].StartShape == LineEndShapeEnum.Square)
                    {
                        // Only the size of rect is used. ConvertToUcs converts it to screen units,
                        // and the location is then replaced so the square is centred on the local
                        // origin before rotation.
                        rect.Size = m_SelectedLines[i].StartSize;
                        Rectangle r = ConvertToUcs(rect);
                        // Integer halving centres the square to within one pixel. Example: a
                        // converted width of 7 gives x from -3 to 4.
                        r.Location = new Point(-r.Width / 2, -r.Height / 2);
                        Point pm = ConvertToUcs(startP);
                        g.TranslateTransform(pm.X, pm.Y);
                        float angleY = m_SelectedLines[i].GetAngle();
                        if (angleY != 0) g.RotateTransform(-angleY);
                        // The square turns with the line, unlike the circle, because it is drawn
                        // inside the rotated frame.
                        if (m_SelectedLines[i].StartFill == true) g.FillRectangle(brush, r);
                        else g.DrawRectangle(pen, r);
                        g.ResetTransform();
                    }
                    else if (m_SelectedLines[i].StartShape == LineEndShapeEnum.SquareX)
                    {
                        // SquareX is the same centred square and is always outlined; StartFill is
                        // not read for it.
                        rect.Size = m_SelectedLines[i].StartSize;
                        Rectangle r = ConvertToUcs(rect);
                        r.Location = new Point(-r.Width / 2, -r.Height / 2);
                        Point pm = ConvertToUcs(startP);
                        g.TranslateTransform(pm.X, pm.Y);
                        float angleY = m_SelectedLines[i].GetAngle();
                        if (angleY != 0) g.RotateTransform(-angleY);
                        g.DrawRectangle(pen, r);
                        // The two strokes join opposite corners of the square to form the cross
                        // inside the outline.
                        g.DrawLine(pen, new Point(-r.Width / 2, r.Height / 2), new Point(r.Width / 2, -r.Height / 2));
                        g.DrawLine(pen, new Point(-r.Width / 2, -r.Height / 2), new Point(r.Width / 2, r.Height / 2));
                        g.ResetTransform();
                    }

                    // The end markers follow the same rules as the start markers, with x negated
                    // so arrows and double arrows point the other way, away from the line at its
                    // end.
                    if (m_SelectedLines[i].EndShape == LineEndShapeEnum.Circle)
                    {
                        // The end circle repeats the start circle's placement around endP, using
                        // EndSize and EndFill.
                        p.X = endP.X - m_SelectedLines[i].EndSize.Width / 2;
                        p.Y = endP.Y + m_SelectedLines[i].EndSize.Height / 2;
                        rect.Location = p;
                        rect.Size = m_SelectedLines[i].EndSize;
                        if (m_SelectedLines[i].EndFill == true) g.FillEllipse(brush, ConvertToUcs(rect));
                        else g.DrawEllipse(pen, ConvertToUcs(rect));
                    }
                    else if (m_SelectedLines[i].EndShape == LineEndShapeEnum.Arrow)
                    {
                        double angle = 18;
                        // EndSize.Width sets the stroke length. The frame below is built at endP
                        // with the same whole-line angle as the start marker.
                        float w = m_SelectedLines[i].EndSize.Width;
                        Point pm = ConvertToUcs(endP);
                        g.TranslateTransform(pm.X, pm.Y);
                        float angleY = m_SelectedLines[i].GetAngle();
                        if (angleY != 0) g.RotateTransform(-angleY);
                        double da = -Math.PI * angle / 180;
                        // Negating x turns the end arrow's strokes toward -X, back along the line
                        // from the end point.
                        float x = -(float)(w * Math.Cos(da));
                        // y is not negated, so the two strokes still open at ±18 degrees about the
                        // axis; only their direction along it is reversed.
                        float y = (float)(w * Math.Sin(da));
                        g.DrawLine(pen, new Point(0, 0), new Point(ConvertToUcs(x), ConvertToUcs(y)));
                        da = Math.PI * angle / 180;
                        x = -(float)(w * Math.Cos(da));
                        y = (float)(w * Math.Sin(da));
                        g.DrawLine(pen, new Point(0, 0), new Point(ConvertToUcs(x), ConvertToUcs(y)));
                        // Reset so the next selected line starts untransformed.
                        g.ResetTransform();
                    }
                    else if (m_SelectedLines[i].EndShape == LineEndShapeEnum.WArrow)
                    {
                        double angle = 18;
                        float w = m_SelectedLines[i].EndSize.Width;
                        float ww = w;
                        Point pm = ConvertToUcs(endP);
                        g.TranslateTransform(pm.X, pm.Y);
                        float angleY = m_SelectedLines[i].GetAngle();
                        if (angleY != 0) g.RotateTransform(-angleY);
                        double da = -Math.PI * angle / 180;
                        float x = -(float)(w * Math.Cos(da));
                        float y = (float)(w * Math.Sin(da));
                        g.DrawLine(pen, new Point(0, 0), new Point(ConvertToUcs(x), ConvertToUcs(y)));
                        // At the end, the second head sits at x = -ww, so the double arrow extends
                        // back along the line.
                        x = -ww - (float)(w * Math.Cos(da));
                        // This stroke reuses y from the -18 degree calculation above, as the start
                        // marker does.
                        g.DrawLine(pen, new Point(-ConvertToUcs(ww), 0), new Point(ConvertToUcs(x), ConvertToUcs(y)));
                        da = Math.PI * angle / 180;
                        x = -(float)(w * Math.Cos(da));
                        y = (float)(w * Math.Sin(da));
                        g.DrawLine(pen, new Point(0, 0), new Point(ConvertToUcs(x), ConvertToUcs(y)));
                        // Example: w 10 puts the second tip at x -10 and its strokes near x -19.5.
                        x = -ww - (float)(w * Math.Cos(da));
                        g.DrawLine(pen, new Point(-ConvertToUcs(ww), 0), new Point(ConvertToUcs(x), ConvertToUcs(y)));
                        g.ResetTransform();
                    }
                    else if (m_SelectedLines[i].EndShape == LineEndShapeEnum.Line)
                    {
                        float w = m_SelectedLines[i].EndSize.Width;
                        Point pm = ConvertToUcs(endP);
                        g.TranslateTransform(pm.X, pm.Y);
                        float angleY = m_SelectedLines[i].GetAngle();
                        if (angleY != 0) g.RotateTransform(-angleY);
                        // The end bar is the same as the start bar apart from its origin, since
                        // the bar is symmetric about the end point.
                        g.DrawLine(pen, new Point(0, ConvertToUcs(-w / 2)), new Point(0, ConvertToUcs(w / 2)));
                        g.ResetTransform();
                    }
                    else if (m_SelectedLines[i].EndShape == LineEndShapeEnum.Square)
                    {
                        rect.Size = m_SelectedLines[i].EndSize;
                        Rectangle r = ConvertToUcs(rect);
                        // Same centring as the start square. EndFill decides between fill and
                        // outline.
                        r.Location = new Point(-r.Width / 2, -r.Height / 2);
                        Point pm = ConvertToUcs(endP);
                        g.TranslateTransform(pm.X, pm.Y);
                        float angleY = m_SelectedLines[i].GetAngle();
                        if (angleY != 0) g.RotateTransform(-angleY);
                        if (m_SelectedLines[i].EndFill == true) g.FillRectangle(brush, r);
                        else g.DrawRectangle(pen, r);
                        g.ResetTransform();
                    }
                    else if (m_SelectedLines[i].EndShape == LineEndShapeEnum.SquareX)
                    {
                        rect.Size = m_SelectedLines[i].EndSize;
                        Rectangle r = ConvertToUcs(rect);
                        r.Location = new Point(-r.Width / 2, -r.Height / 2);
                        Point pm = ConvertToUcs(endP);
                        g.TranslateTransform(pm.X, pm.Y);
                        float angleY = m_SelectedLines[i].GetAngle();
                        if (angleY != 0) g.RotateTransform(-angleY);
                        // Always outlined with its cross, like the start SquareX; EndFill is not
                        // read.
                        g.DrawRectangle(pen, r);
                        g.DrawLine(pen, new Point(-r.Width / 2, r.Height / 2), new Point(r.Width / 2, -r.Height / 2));
                        g.DrawLine(pen, new Point(-r.Width / 2, -r.Height / 2), new Point(r.Width / 2, r.Height / 2));
                        g.ResetTransform();
                    }
                }
            }
            // The shared pen and brush are disposed here. They are not disposed if an exception is
            // thrown earlier in the loop.
            pen.Dispose();
            brush.Dispose();
        }
    }
}
