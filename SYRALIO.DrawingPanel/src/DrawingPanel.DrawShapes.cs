/*
 * Renders the panel's shape collections onto a supplied Graphics: polylines, circles, arcs,
 * rectangles, polygons and text, plus guide rectangles, guide polygons and guide strings. Every
 * method follows one pattern. It returns early when its collection is empty or hidden, builds pens
 * or brushes from the collection's defaults, then walks the items, skipping hidden ones and, where
 * a layer array is given, items on other layers. For each item it overwrites the shared pen's
 * settings, maps model coordinates to screen points through ConvertToUcs, and draws. Line widths
 * depend on m_Ratio and font sizes on m_ZoomingRatio, and the polyline and polygon methods also
 * draw the in-progress m_PointBuffer as connected segments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using System.IO.Compression;

namespace SYRALIO
{
    public partial class DrawingPanel : PictureBox
    {
        #region Drawing

        /// <summary>
        /// Draws each visible polyline either as a plain pen path or, when it has a Thickness, as a
        /// band polygon. The band's outline corners are computed in model space and then converted
        /// to screen points. After the stored polylines it draws the point buffer.
        /// </summary>
        private void DrawPolylines(Graphics g, string[] layer = null)
        {
            // Carries on when there are no polylines but the buffer holds at least two points,
            // since two points make the first drawable segment; a buffer with one point draws
            // nothing.
            if (m_Polylines.Count == 0 && m_PointBuffer.Count < 2) return;
            // A hidden collection suppresses the point buffer too, because this return comes
            // before the buffer loop.
            if (m_Polylines.Visible == false) return;

            // This one pen is reused for every item: colour, dash style and width are overwritten
            // per polyline rather than a new pen being made each time.
            System.Drawing.Pen pen = new Pen(m_Polylines.Color, m_Polylines.Width);
            System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(m_Polylines.Color);

            for (int i = 0; i < m_Polylines.Count; i++)
            {
                if (m_Polylines[i].Visible)
                {
                    // A null layer array means all layers are drawn; otherwise the item's Layer
                    // must be one of the array's entries.
                    if (layer == null || layer.Contains(m_Polylines[i].Layer))
                    {
                        pen.Color = m_Polylines[i].Color;
                        pen.DashStyle = m_Polylines[i].Style;
                        // RealWidth of zero keeps the width as given; otherwise the width is
                        // model-scaled, e.g. m_Ratio 0.5 and RealWidth 3 give a 1.5 pen. A product
                        // of zero (m_Ratio zero) falls back to 1.
                        if (m_Polylines[i].RealWidth == 0)
                        {
                            pen.Width = m_Polylines[i].Width;
                        }
                        else
                        {
                            float width = m_Ratio * m_Polylines[i].RealWidth;
                            if (width == 0) width = 1;

                            pen.Width = width;
                        }
                        // With a positive Thickness the polyline becomes a closed band t wide,
                        // centred on the path. One side's corners are collected in p1s and the
                        // other side's in p2s.
                        if (m_Polylines[i].Thickness > 0)
                        {
                            LineObject[] lines = m_Polylines[i].Lines;

                            // One corner per vertex on each side: for 3 segments n = 8, so p1s and
                            // p2s each hold 4 points (start, two joints, end).
                            int n = (2 + (2 * lines.Length));
                            PointF[] p1s = new PointF[n / 2];
                            PointF[] p2s = new PointF[n / 2];
                            int p1i = 0, p2i = 0;
                            // A single segment has no joint, so its band is the plain offset rectangle.
                            if (lines.Length == 1)
                            {
                                float t = m_Polylines[i].Thickness;
                                LineObject line0 = lines[0];
                                float angle0 = line0.GetAngle(line0.Start);
                                float length0 = line0.GetLength();
                                // The segment is laid flat along +x from its start, offset by ±t/2
                                // in y, then rotated back about the start by its angle; the
                                // rotation is skipped when the angle is 0.
                                PointF p0 = new PointF(line0.Sx, line0.Sy + (t / 2));
                                PointF p1 = new PointF(line0.Sx + length0, line0.Sy + (t / 2));
                                PointF p2 = new PointF(line0.Sx, line0.Sy - (t / 2));
                                PointF p3 = new PointF(line0.Sx + length0, line0.Sy - (t / 2));
                                if (angle0 != 0)
                                {
                                    p0 = GetRotatedPoint(p0, line0.Start, angle0);
                                    p1 = GetRotatedPoint(p1, line0.Start, angle0);
                                    p2 = GetRotatedPoint(p2, line0.Start, angle0);
                                    p3 = GetRotatedPoint(p3, line0.Start, angle0);
                                }
                                p1s[p1i++] = p0;
                                p1s[p1i++] = p1;
                                p2s[p2i++] = p2;
                                p2s[p2i++] = p3;
                            }
                            // Each pass handles one joint between segment num and num + 1, adding
                            // one mitred corner to each side; the loop does not run for a single
                            // segment.
                            for (int num = 0; num < lines.Length - 1; num++)
                            {
                                float t = m_Polylines[i].Thickness;
                                LineObject line0 = lines[num];
                                LineObject line1 = lines[num + 1];

                                float angle0 = line0.GetAngle(line0.Start);
                                float angle1 = line1.GetAngle(line1.Start);

                                float length0 = line0.GetLength();
                                float length1 = line1.GetLength();

                                // Compares two products of coordinate differences taken relative
                                // to line0's start; when false, the +t/2 and −t/2 offsets below
                                // are swapped for both segments.
                                bool leftRight = (((line0.Ex - line0.Sx) * (line1.Ey - line0.Sy)) < ((line1.Ex - line0.Sx) * (line0.Ey - line0.Sy)));

                                // Copies of both segments laid flat along +x from their own starts
                                // with the same lengths, so the offset edges can be made by
                                // shifting y before rotating back.
                                LineObject lo0 = new LineObject(line0.Start, new PointF(line0.Sx + length0, line0.Sy));
                                LineObject lo1 = new LineObject(line1.Start, new PointF(line1.Sx + length1, line1.Sy));
                                PointF p0 = new PointF(lo0.Sx, lo0.Sy + (t / 2));
                                PointF p1 = new PointF(lo0.Ex, lo0.Sy + (t / 2));
                                PointF p2 = new PointF(lo0.Sx, lo0.Sy - (t / 2));
                                PointF p3 = new PointF(lo0.Ex, lo0.Sy - (t / 2));
                                // The second segment's edges are listed end first, so nlo0 and
                                // nlo1 run from its end back toward its start.
                                PointF p4 = new PointF(lo1.Ex, lo1.Sy + (t / 2));
                                PointF p5 = new PointF(lo1.Sx, lo1.Sy + (t / 2));
                                PointF p6 = new PointF(lo1.Ex, lo1.Sy - (t / 2));
                                PointF p7 = new PointF(lo1.Sx, lo1.Sy - (t / 2));
                                if (!leftRight)
                                {
                                    p0 = new PointF(lo0.Sx, lo0.Sy - (t / 2));
                                    p1 = new PointF(lo0.Ex, lo0.Sy - (t / 2));
                                    p2 = new PointF(lo0.Sx, lo0.Sy + (t / 2));
                                    p3 = new PointF(lo0.Ex, lo0.Sy + (t / 2));
                                    p4 = new PointF(lo1.Ex, lo1.Sy - (t / 2));
                                    p5 = new PointF(lo1.Sx, lo1.Sy - (t / 2));
                                    p6 = new PointF(lo1.Ex, lo1.Sy + (t / 2));
                                    p7 = new PointF(lo1.Sx, lo1.Sy + (t / 2));
                                }
                                // Each segment's four edge points rotate about that segment's own
                                // start by that segment's angle; a zero angle leaves them as
                                // built.
                                if (angle0 != 0)
                                {
                                    p0 = GetRotatedPoint(p0, line0.Start, angle0);
                                    p1 = GetRotatedPoint(p1, line0.Start, angle0);
                                    p2 = GetRotatedPoint(p2, line0.Start, angle0);
                                    p3 = GetRotatedPoint(p3, line0.Start, angle0);
                                }
                                if (angle1 != 0)
                                {
                                    p4 = GetRotatedPoint(p4, line1.Start, angle1);
                                    p5 = GetRotatedPoint(p5, line1.Start, angle1);
                                    p6 = GetRotatedPoint(p6, line1.Start, angle1);
                                    p7 = GetRotatedPoint(p7, line1.Start, angle1);
                                }

                                // rlo0/nlo0 are the same-side offset edges of the two segments, as
                                // are rlo1/nlo1. Crossing each pair gives that side's joint
                                // corner, so the band has a mitred bend instead of overlapping
                                // rectangles.
                                LineObject rlo0 = new LineObject(p0, p1);
                                LineObject rlo1 = new LineObject(p2, p3);
                                LineObject nlo0 = new LineObject(p4, p5);
                                LineObject nlo1 = new LineObject(p6, p7);

                                PointF n2 = rlo0.GetCrossPoint(nlo0, true);
                                PointF n3 = rlo1.GetCrossPoint(nlo1, true);

                                // Only the first joint contributes the band's start corners, taken
                                // from the first segment's offset edges.
                                if (num == 0)
                                {
                                    p1s[p1i++] = p0;
                                    p2s[p2i++] = p2;
                                }
                                p1s[p1i++] = n2;
                                p2s[p2i++] = n3;

                                // Only the last joint contributes the end corners. With 3 segments
                                // p1s becomes [start, joint0, joint1, end], filling exactly the
                                // n/2 slots.
                                if (num == lines.Length - 2)
                                {
                                    p1s[p1i++] = p4;
                                    p2s[p2i++] = p6;
                                }
                            }
                            // Walks one side forward and the other backward so the corners form a
                            // single closed outline: start to end along one edge, then back along
                            // the other.
                            List<PointF> points = new List<PointF>();

                            for (int num = 0; num < p1s.Length; num++)
                            {
                                points.Add(p1s[num]);
                            }

                            for (int num = p2s.Length - 1; num >= 0; num--)
                            {
                                points.Add(p2s[num]);
                            }
                            // Sized n, which equals p1s.Length + p2s.Length, the number of points
                            // gathered above.
                            System.Drawing.Point[] p = new System.Drawing.Point[n];

                            for (int num = 0; num < points.Count; num++)
                            {
                                p[num] = ConvertToUcs(points[num]);
                            }
                            brush.Color = m_Polylines[i].FillColor;

                            // Filled bands use the polyline's FillColor with no outline; unfilled
                            // bands are outlined with the pen instead.
                            if (m_Polylines[i].IsFill)
                                g.FillPolygon(brush, p);
                            else
                                g.DrawPolygon(pen, p);
                        }
                        else
                        {
                            // Zero thickness draws the vertices as one connected open path with
                            // the configured pen.
                            System.Drawing.Point[] p = ConvertToUcs(m_Polylines[i].Points);
                            g.DrawLines(pen, p);
                        }
                    }
                }
            }

            // Uses the pen as the loop left it, so the buffer segments take the colour, style and
            // width of the last polyline drawn, or the collection defaults when none was drawn.
            for (int i = 0; i < m_PointBuffer.Count - 1; i++)
            {
                System.Drawing.Point p1 = ConvertToUcs(m_PointBuffer[i].Point);
                System.Drawing.Point p2 = ConvertToUcs(m_PointBuffer[i + 1].Point);
                g.DrawLine(pen, p1, p2);
            }
            pen.Dispose();
        }

        /// <summary>
        /// Draws each visible circle with a positive radius as an ellipse inside its bounding
        /// rectangle, using the same per-item pen and width rules as the polylines.
        /// </summary>
        private void DrawCircles(Graphics g, string[] layer = null)
        {
            if (m_Circles.Count == 0) return;
            if (m_Circles.Visible == false) return;

            System.Drawing.Pen pen = new Pen(m_Circles.Color, m_Circles.Width);

            for (int i = 0; i < m_Circles.Count; i++)
            {
                // A zero or negative radius is skipped instead of being passed to DrawEllipse.
                if (m_Circles[i].Visible && m_Circles[i].Radius > 0)
                {
                    if (layer == null || layer.Contains(m_Circles[i].Layer))
                    {
                        pen.Color = m_Circles[i].Color;
                        pen.DashStyle = m_Circles[i].Style;
                        if (m_Circles[i].RealWidth == 0)
                        {
                            pen.Width = m_Circles[i].Width;
                        }
                        else
                        {
                            float width = m_Ratio * m_Circles[i].RealWidth;
                            if (width == 0) width = 1;

                            pen.Width = width;
                        }
                        RectangleF rectangle = m_Circles[i].Rectangle;

                        // The RectangleF overload of ConvertToUcs turns the model bounding box
                        // into a screen rectangle, so the circle's screen size follows the panel's
                        // scale.
                        g.DrawEllipse(pen, ConvertToUcs(rectangle));
                    }
                }
            }
            pen.Dispose();
        }

        /// <summary>
        /// Draws each visible arc with a positive radius, turning its start and end angles into the
        /// clockwise start and sweep that Graphics.DrawArc expects.
        /// </summary>
        private void DrawArcs(Graphics g, string[] layer = null)
        {
            if (m_Arcs.Count == 0) return;
            if (m_Arcs.Visible == false) return;

            Pen pen = new Pen(m_Arcs.Color, m_Arcs.Width);

            for (int i = 0; i < m_Arcs.Count; i++)
            {
                if (m_Arcs[i].Visible && m_Arcs[i].Radius > 0)
                {
                    if (layer == null || layer.Contains(m_Arcs[i].Layer))
                    {
                        pen.Color = m_Arcs[i].Color;
                        pen.DashStyle = m_Arcs[i].Style;
                        if (m_Arcs[i].RealWidth == 0)
                        {
                            pen.Width = m_Arcs[i].Width;
                        }
                        else
                        {
                            float width = m_Ratio * m_Arcs[i].RealWidth;
                            if (width == 0) width = 1;

                            pen.Width = width;
                        }
                        RectangleF rectangle = m_Arcs[i].Rectangle;
                        // Mirrors the angle, as for a y axis pointing up. With Start 30 and End
                        // 120, drawing starts at 240 and sweeps 90 clockwise to 330, the mirror of
                        // 30. An End of 0 gives 360, which is folded back to 0.
                        float sa = 360 - m_Arcs[i].EndAngle;
                        if (sa == 360) sa = 0;
                        float ea = m_Arcs[i].EndAngle - m_Arcs[i].StartAngle;
                        // A negative sweep means the arc crosses 0; e.g. Start 300 and End 30 give
                        // −270, which becomes 90.
                        if (ea < 0) ea += 360;

                        g.DrawArc(pen, ConvertToUcs(rectangle), sa, ea);
                    }
                }
            }

            pen.Dispose();
        }

        /// <summary>
        /// Draws each visible, non-empty rectangle as an outline or a fill, plus at most one kind
        /// of decoration line set per rectangle.
        /// </summary>
        private void DrawRectangles(Graphics g, string[] layer = null)
        {
            if (m_Rectangles.Count == 0) return;
            if (m_Rectangles.Visible == false) return;

            System.Drawing.Pen pen = new Pen(m_Rectangles.Color, m_Rectangles.Width);
            System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(m_Rectangles.FillColor);
            Pen crossPen = new Pen(m_Rectangles.CrossColor, m_Rectangles.CrossWidth);
            crossPen.DashStyle = m_Rectangles.CrossStyle;
            Pen testudinalPen = new Pen(m_Rectangles.TestudinalColor, m_Rectangles.TestudinalWidth);
            testudinalPen.DashStyle = m_Rectangles.TestudinalStyle;

            for (int i = 0; i < m_Rectangles.Count; i++)
            {
                // SizeF.Empty is width and height both zero; a rectangle with only one zero
                // dimension still passes.
                if (m_Rectangles[i].Visible && m_Rectangles[i].Size != SizeF.Empty)
                {
                    if (layer == null || layer.Contains(m_Rectangles[i].Layer))
                    {
                        // A filled rectangle gets only the fill and no border, because outline and
                        // fill are alternatives here.
                        if (!m_Rectangles[i].IsFill)
                        {
                            pen.Color = m_Rectangles[i].Color;
                            pen.Width = m_Rectangles[i].Width;
                            pen.DashStyle = m_Rectangles[i].Style;
                            Rectangle rectangle = ConvertToUcs(m_Rectangles[i].Rectangle);
                            g.DrawRectangle(pen, rectangle);
                        }
                        else
                        {
                            brush.Color = m_Rectangles[i].FillColor;
                            Rectangle rectangle = ConvertToUcs(m_Rectangles[i].Rectangle);
                            g.FillRectangle(brush, rectangle);
                        }
                        // The decoration flags are checked in order (cross, upward, downward,
                        // testudinal), and only the first one that is set is drawn.
                        if (m_Rectangles[i].ShowCrossLine)
                        {
                            crossPen.Color = m_Rectangles[i].CrossColor;
                            crossPen.Width = m_Rectangles[i].CrossWidth;
                            crossPen.DashStyle = m_Rectangles[i].CrossStyle;

                            // Cross lines are the two diagonals joining opposite corners.
                            PointF p0 = new PointF(m_Rectangles[i].Left, m_Rectangles[i].Top);
                            PointF p1 = new PointF(m_Rectangles[i].Right, m_Rectangles[i].Bottom);
                            g.DrawLine(crossPen, ConvertToUcs(p0), ConvertToUcs(p1));
                            p0 = new PointF(m_Rectangles[i].Left, m_Rectangles[i].Bottom);
                            p1 = new PointF(m_Rectangles[i].Right, m_Rectangles[i].Top);
                            g.DrawLine(crossPen, ConvertToUcs(p0), ConvertToUcs(p1));
                        }
                        else if (m_Rectangles[i].ShowUpwardLine)
                        {
                            crossPen.Color = m_Rectangles[i].CrossColor;
                            crossPen.Width = m_Rectangles[i].CrossWidth;
                            crossPen.DashStyle = m_Rectangles[i].CrossStyle;

                            // The upward diagonal runs from the left-bottom corner to the
                            // right-top corner.
                            PointF p0 = new PointF(m_Rectangles[i].Left, m_Rectangles[i].Bottom);
                            PointF p1 = new PointF(m_Rectangles[i].Right, m_Rectangles[i].Top);
                            g.DrawLine(crossPen, ConvertToUcs(p0), ConvertToUcs(p1));
                        }
                        else if (m_Rectangles[i].ShowDownwardLine)
                        {
                            crossPen.Color = m_Rectangles[i].CrossColor;
                            crossPen.Width = m_Rectangles[i].CrossWidth;
                            crossPen.DashStyle = m_Rectangles[i].CrossStyle;

                            // The downward diagonal runs from the left-top corner to the
                            // right-bottom corner.
                            PointF p0 = new PointF(m_Rectangles[i].Left, m_Rectangles[i].Top);
                            PointF p1 = new PointF(m_Rectangles[i].Right, m_Rectangles[i].Bottom);
                            g.DrawLine(crossPen, ConvertToUcs(p0), ConvertToUcs(p1));
                        }
                        else if (m_Rectangles[i].ShowTestudinal)
                        {
                            testudinalPen.Color = m_Rectangles[i].TestudinalColor;
                            testudinalPen.Width = m_Rectangles[i].TestudinalWidth;
                            testudinalPen.DashStyle = m_Rectangles[i].TestudinalStyle;
                            // Landscape draws a ridge along the long axis. Each ridge end sits
                            // half the short side in from its short edge, e.g. Left 0, Right 10
                            // and height 4 give ridge points at x 2 and 8 on Cy. Each corner joins
                            // its nearer ridge point, and the two ridge points are joined.
                            if (m_Rectangles[i].IsLandscape)
                            {
                                PointF cp0 = new PointF(m_Rectangles[i].Left + m_Rectangles[i].LeftSide.GetLength() / 2, m_Rectangles[i].Cy);
                                PointF cp1 = new PointF(m_Rectangles[i].Right - m_Rectangles[i].RightSide.GetLength() / 2, m_Rectangles[i].Cy);

                                PointF p0 = m_Rectangles[i].LeftTop;
                                PointF p1 = cp0;
                                g.DrawLine(testudinalPen, ConvertToUcs(p0), ConvertToUcs(p1));
                                p0 = m_Rectangles[i].LeftBottom;
                                p1 = cp0;
                                g.DrawLine(testudinalPen, ConvertToUcs(p0), ConvertToUcs(p1));
                                p0 = m_Rectangles[i].RightTop;
                                p1 = cp1;
                                g.DrawLine(testudinalPen, ConvertToUcs(p0), ConvertToUcs(p1));
                                p0 = m_Rectangles[i].RightBottom;
                                p1 = cp1;
                                g.DrawLine(testudinalPen, ConvertToUcs(p0), ConvertToUcs(p1));
                                p0 = cp0;
                                p1 = cp1;
                                g.DrawLine(testudinalPen, ConvertToUcs(p0), ConvertToUcs(p1));
                            }
                            else
                            {
                                // Portrait does the same along the vertical axis with Top above
                                // Bottom: width 4, Bottom 0, Top 10 give ridge points at y 2 and 8
                                // on Cx.
                                PointF cp0 = new PointF(m_Rectangles[i].Cx, m_Rectangles[i].Bottom + m_Rectangles[i].BottomSide.GetLength() / 2);
                                PointF cp1 = new PointF(m_Rectangles[i].Cx, m_Rectangles[i].Top - m_Rectangles[i].TopSide.GetLength() / 2);

                                PointF p0 = m_Rectangles[i].LeftBottom;
                                PointF p1 = cp0;
                                g.DrawLine(testudinalPen, ConvertToUcs(p0), ConvertToUcs(p1));
                                p0 = m_Rectangles[i].RightBottom;
                                p1 = cp0;
                                g.DrawLine(testudinalPen, ConvertToUcs(p0), ConvertToUcs(p1));
                                p0 = m_Rectangles[i].LeftTop;
                                p1 = cp1;
                                g.DrawLine(testudinalPen, ConvertToUcs(p0), ConvertToUcs(p1));
                                p0 = m_Rectangles[i].RightTop;
                                p1 = cp1;
                                g.DrawLine(testudinalPen, ConvertToUcs(p0), ConvertToUcs(p1));
                                p0 = cp0;
                                p1 = cp1;
                                g.DrawLine(testudinalPen, ConvertToUcs(p0), ConvertToUcs(p1));
                            }
                        }
                    }
                }
            }

            pen.Dispose();
            crossPen.Dispose();
            testudinalPen.Dispose();
        }

        /// <summary>
        /// Draws every visible, non-empty guide rectangle as an outline, with no layer filter and
        /// no fill, plus the same single decoration line set as DrawRectangles.
        /// </summary>
        private void DrawGuideRectangles(Graphics g)
        {
            if (m_GuideRectangles.Count == 0) return;
            if (m_GuideRectangles.Visible == false) return;

            System.Drawing.Pen pen = new Pen(m_GuideRectangles.Color, m_GuideRectangles.Width);
            Pen crossPen = new Pen(m_GuideRectangles.CrossColor, m_GuideRectangles.CrossWidth);
            Pen testudinalPen = new Pen(m_GuideRectangles.TestudinalColor, m_GuideRectangles.TestudinalWidth);
            crossPen.DashStyle = m_GuideRectangles.CrossStyle;
            testudinalPen.DashStyle = m_GuideRectangles.TestudinalStyle;

            for (int i = 0; i < m_GuideRectangles.Count; i++)
            {
                if (m_GuideRectangles[i].Visible && m_GuideRectangles[i].Size != SizeF.Empty)
                {
                    {
                        // Only width and style change per item; the pen colour stays the
                        // collection's Color for every guide rectangle.
                        pen.Width = m_GuideRectangles[i].Width;
                        pen.DashStyle = m_GuideRectangles[i].Style;
                        Rectangle rectangle = ConvertToUcs(m_GuideRectangles[i].Rectangle);
                        g.DrawRectangle(pen, rectangle);
                        if (m_GuideRectangles[i].ShowCrossLine)
                        {
                            // Decoration lines on guide rectangles also take the collection's
                            // Color instead of the item's CrossColor.
                            crossPen.Color = m_GuideRectangles.Color;
                            crossPen.Width = m_GuideRectangles[i].CrossWidth;
                            crossPen.DashStyle = m_GuideRectangles[i].CrossStyle;

                            PointF p0 = new PointF(m_GuideRectangles[i].Left, m_GuideRectangles[i].Top);
                            PointF p1 = new PointF(m_GuideRectangles[i].Right, m_GuideRectangles[i].Bottom);
                            g.DrawLine(crossPen, ConvertToUcs(p0), ConvertToUcs(p1));
                            p0 = new PointF(m_GuideRectangles[i].Left, m_GuideRectangles[i].Bottom);
                            p1 = new PointF(m_GuideRectangles[i].Right, m_GuideRectangles[i].Top);
                            g.DrawLine(crossPen, ConvertToUcs(p0), ConvertToUcs(p1));
                        }
                        else if (m_GuideRectangles[i].ShowUpwardLine)
                        {
                            crossPen.Color = m_GuideRectangles.Color;
                            crossPen.Width = m_GuideRectangles[i].CrossWidth;
                            crossPen.DashStyle = m_GuideRectangles[i].CrossStyle;

                            PointF p0 = new PointF(m_GuideRectangles[i].Left, m_GuideRectangles[i].Bottom);
                            PointF p1 = new PointF(m_GuideRectangles[i].Right, m_GuideRectangles[i].Top);
                            g.DrawLine(crossPen, ConvertToUcs(p0), ConvertToUcs(p1));
                        }
                        else if (m_GuideRectangles[i].ShowDownwardLine)
                        {
                            crossPen.Color = m_GuideRectangles.Color;
                            crossPen.Width = m_GuideRectangles[i].CrossWidth;
                            crossPen.DashStyle = m_GuideRectangles[i].CrossStyle;

                            PointF p0 = new PointF(m_GuideRectangles[i].Left, m_GuideRectangles[i].Top);
                            PointF p1 = new PointF(m_GuideRectangles[i].Right, m_GuideRectangles[i].Bottom);
                            g.DrawLine(crossPen, ConvertToUcs(p0), ConvertToUcs(p1));
                        }
                        else if (m_GuideRectangles[i].ShowTestudinal)
                        {
                            // Testudinal lines here take the collection Color as well; their
                            // geometry matches DrawRectangles.
                            testudinalPen.Color = m_GuideRectangles.Color;
                            testudinalPen.Width = m_GuideRectangles[i].TestudinalWidth;
                            testudinalPen.DashStyle = m_GuideRectangles[i].TestudinalStyle;
                            if (m_GuideRectangles[i].IsLandscape)
                            {
                                PointF cp0 = new PointF(m_GuideRectangles[i].Left + m_GuideRectangles[i].LeftSide.GetLength() / 2, m_GuideRectangles[i].Cy);
                                PointF cp1 = new PointF(m_GuideRectangles[i].Right - m_GuideRectangles[i].RightSide.GetLength() / 2, m_GuideRectangles[i].Cy);

                                PointF p0 = m_GuideRectangles[i].LeftTop;
                                PointF p1 = cp0;
                                g.DrawLine(testudinalPen, ConvertToUcs(p0), ConvertToUcs(p1));
                                p0 = m_GuideRectangles[i].LeftBottom;
                                p1 = cp0;
                                g.DrawLine(testudinalPen, ConvertToUcs(p0), ConvertToUcs(p1));
                                p0 = m_GuideRectangles[i].RightTop;
                                p1 = cp1;
                                g.DrawLine(testudinalPen, ConvertToUcs(p0), ConvertToUcs(p1));
                                p0 = m_GuideRectangles[i].RightBottom;
                                p1 = cp1;
                                g.DrawLine(testudinalPen, ConvertToUcs(p0), ConvertToUcs(p1));
                                p0 = cp0;
                                p1 = cp1;
                                g.DrawLine(testudinalPen, ConvertToUcs(p0), ConvertToUcs(p1));
                            }
                            else
                            {
                                PointF cp0 = new PointF(m_GuideRectangles[i].Cx, m_GuideRectangles[i].Bottom + m_GuideRectangles[i].BottomSide.GetLength() / 2);
                                PointF cp1 = new PointF(m_GuideRectangles[i].Cx, m_GuideRectangles[i].Top - m_GuideRectangles[i].TopSide.GetLength() / 2);

                                PointF p0 = m_GuideRectangles[i].LeftBottom;
                                PointF p1 = cp0;
                                g.DrawLine(testudinalPen, ConvertToUcs(p0), ConvertToUcs(p1));
                                p0 = m_GuideRectangles[i].RightBottom;
                                p1 = cp0;
                                g.DrawLine(testudinalPen, ConvertToUcs(p0), ConvertToUcs(p1));
                                p0 = m_GuideRectangles[i].LeftTop;
                                p1 = cp1;
                                g.DrawLine(testudinalPen, ConvertToUcs(p0), ConvertToUcs(p1));
                                p0 = m_GuideRectangles[i].RightTop;
                                p1 = cp1;
                                g.DrawLine(testudinalPen, ConvertToUcs(p0), ConvertToUcs(p1));
                                p0 = cp0;
                                p1 = cp1;
                                g.DrawLine(testudinalPen, ConvertToUcs(p0), ConvertToUcs(p1));
                            }
                        }
                    }
                }
            }

            pen.Dispose();
            crossPen.Dispose();
            testudinalPen.Dispose();
        }

        /// <summary>
        /// Draws each visible polygon as an outline or a fill with optional diagonal cross lines,
        /// then the point buffer as connected segments.
        /// </summary>
        private void DrawPolygons(Graphics g, string[] layer = null)
        {
            // As with polylines, goes on with no polygons when the buffer has at least two points,
            // so the buffer can show while a shape is being entered.
            if (m_Polygons.Count == 0 && m_PointBuffer.Count < 2) return;
            if (m_Polygons.Visible == false) return;

            System.Drawing.Pen pen = new Pen(m_Polygons.Color, m_Polygons.Width);
            System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(m_Polygons.FillColor);
            Pen crossPen = new Pen(m_Polygons.CrossColor, m_Polygons.CrossWidth);
            crossPen.DashStyle = m_Polygons.CrossStyle;

            for (int i = 0; i < m_Polygons.Count; i++)
            {
                if (m_Polygons[i].Visible)
                {
                    if (layer == null || layer.Contains(m_Polygons[i].Layer))
                    {
                        // A filled polygon gets no border; the outline pen is used only when
                        // IsFill is false.
                        if (!m_Polygons[i].IsFill)
                        {
                            pen.Color = m_Polygons[i].Color;
                            pen.Width = m_Polygons[i].Width;
                            pen.DashStyle = m_Polygons[i].Style;
                            System.Drawing.Point[] p = ConvertToUcs(m_Polygons[i].Points);
                            g.DrawPolygon(pen, p);
                        }
                        else
                        {
                            brush.Color = m_Polygons[i].FillColor;
                            System.Drawing.Point[] p = ConvertToUcs(m_Polygons[i].Points);
                            g.FillPolygon(brush, p);
                        }
                        // The cross joins the polygon's LeftBottom to RightTop and LeftTop to
                        // RightBottom, each converted to screen points.
                        if (m_Polygons[i].ShowCrossLine)
                        {
                            crossPen.Color = m_Polygons[i].CrossColor;
                            crossPen.Width = m_Polygons[i].CrossWidth;
                            crossPen.DashStyle = m_Polygons[i].CrossStyle;

                            g.DrawLine(crossPen, ConvertToUcs(m_Polygons[i].LeftBottom), ConvertToUcs(m_Polygons[i].RightTop));
                            g.DrawLine(crossPen, ConvertToUcs(m_Polygons[i].LeftTop), ConvertToUcs(m_Polygons[i].RightBottom));
                        }
                    }
                }
            }

            // The same m_PointBuffer is drawn by DrawPolylines and DrawGuidePolygons too, each
            // with its own pen; here it uses the pen as left by the last outlined polygon.
            for (int i = 0; i < m_PointBuffer.Count - 1; i++)
            {
                System.Drawing.Point p1 = ConvertToUcs(m_PointBuffer[i].Point);
                System.Drawing.Point p2 = ConvertToUcs(m_PointBuffer[i + 1].Point);
                g.DrawLine(pen, p1, p2);
            }

            pen.Dispose();
        }

        /// <summary>
        /// Outlines every visible guide polygon in the collection colour with no layer filter or
        /// fill, then draws the point buffer with the same pen.
        /// </summary>
        private void DrawGuidePolygons(Graphics g)
        {
            if (m_GuidePolygons.Count == 0 && m_PointBuffer.Count < 2) return;
            if (m_GuidePolygons.Visible == false) return;

            System.Drawing.Pen pen = new Pen(m_GuidePolygons.Color, m_GuidePolygons.Width);
            Pen crossPen = new Pen(m_GuidePolygons.CrossColor, m_GuidePolygons.CrossWidth);
            crossPen.DashStyle = m_GuidePolygons.CrossStyle;

            for (int i = 0; i < m_GuidePolygons.Count; i++)
            {
                if (m_GuidePolygons[i].Visible)
                {
                    // Width and style come from the item, but colour stays the collection's Color
                    // set when the pen was made.
                    pen.Width = m_GuidePolygons[i].Width;
                    pen.DashStyle = m_GuidePolygons[i].Style;
                    System.Drawing.Point[] p = ConvertToUcs(m_GuidePolygons[i].Points);
                    g.DrawPolygon(pen, p);
                    if (m_GuidePolygons[i].ShowCrossLine)
                    {
                        // Cross lines take the collection Color rather than the item's CrossColor.
                        crossPen.Color = m_GuidePolygons.Color;
                        crossPen.Width = m_GuidePolygons[i].CrossWidth;
                        crossPen.DashStyle = m_GuidePolygons[i].CrossStyle;

                        g.DrawLine(crossPen, ConvertToUcs(m_GuidePolygons[i].LeftBottom), ConvertToUcs(m_GuidePolygons[i].RightTop));
                        g.DrawLine(crossPen, ConvertToUcs(m_GuidePolygons[i].LeftTop), ConvertToUcs(m_GuidePolygons[i].RightBottom));
                    }
                }
            }

            // The buffer segments use the last guide polygon's width and style, or the collection
            // defaults when no polygon was drawn.
            for (int i = 0; i < m_PointBuffer.Count - 1; i++)
            {
                System.Drawing.Point p1 = ConvertToUcs(m_PointBuffer[i].Point);
                System.Drawing.Point p2 = ConvertToUcs(m_PointBuffer[i + 1].Point);
                g.DrawLine(pen, p1, p2);
            }

            pen.Dispose();
        }

        /// <summary>
        /// Draws each visible text item at its model left-top point, rotated by its Angle, scaling
        /// fonts that are not in millimetres by the zoom ratio.
        /// </summary>
        private void DrawStrings(Graphics g, string[] layer = null)
        {
            if (m_Strings.Count == 0) return;
            if (m_Strings.Visible == false) return;

            System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(m_Strings.Color);

            for (int i = 0; i < m_Strings.Count; i++)
            {
                if (m_Strings[i].Visible)
                {
                    if (layer == null || layer.Contains(m_Strings[i].Layer))
                    {
                        string text = m_Strings[i].Text;
                        Font font = m_Strings[i].Font;

                        brush.Color = m_Strings[i].Color;
                        // Fonts in units other than millimetres are rebuilt at m_ZoomingRatio
                        // times their size, e.g. 10 at ratio 1.5 becomes 15; a ratio of 0 or 1
                        // keeps the stored font. The two-argument Font constructor gives a
                        // regular-style font measured in points.
                        if (font.Unit != GraphicsUnit.Millimeter)
                        {
                            if (m_ZoomingRatio != 0 && m_ZoomingRatio != 1) font = new Font(font.Name, m_ZoomingRatio * font.Size);
                        }
                        else
                        {
                            // Millimetre fonts are copied at the same size and unit, so the zoom
                            // ratio does not change them.
                            font = new Font(font.Name, font.Size, font.Unit);
                        }
                        System.Drawing.Point p = ConvertToUcs(m_Strings[i].LeftTop);
                        // Clears any transform on g, then moves the origin to the screen point and
                        // rotates, so the string is drawn at (0, 0) and turns about its own
                        // left-top corner.
                        g.ResetTransform();
                        g.TranslateTransform(p.X, p.Y);
                        g.RotateTransform(m_Strings[i].Angle);
                        g.DrawString(text, font, brush, 0, 0);
                        // Disposes only a font created above; the stored Font is the same
                        // reference when no copy was made and is never disposed here.
                        if (font != m_Strings[i].Font) font.Dispose();
                        // Restores the identity transform so later drawing is not shifted or
                        // rotated; any transform the caller had set on g is gone after this
                        // method.
                        g.ResetTransform();
                    }
                }
            }

            brush.Dispose();
        }

        /// <summary>
        /// Same text placement, zoom scaling and transform handling as DrawStrings, but every
        /// visible guide string is drawn regardless of layer.
        /// </summary>
        private void DrawGuideStrings(Graphics g)
        {
            if (m_GuideStrings.Count == 0) return;
            if (m_GuideStrings.Visible == false) return;

            System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(m_GuideStrings.Color);

            for (int i = 0; i < m_GuideStrings.Count; i++)
            {
                if (m_GuideStrings[i].Visible)
                {
                    string text = m_GuideStrings[i].Text;
                    Font font = m_GuideStrings[i].Font;

                    brush.Color = m_GuideStrings[i].Color;
                    if (font.Unit != GraphicsUnit.Millimeter)
                    {
                        if (m_ZoomingRatio != 0 && m_ZoomingRatio != 1) font = new Font(font.Name, m_ZoomingRatio * font.Size);
                    }
                    else
                    {
                        font = new Font(font.Name, font.Size, font.Unit);
                    }
                    System.Drawing.Point p = ConvertToUcs(m_GuideStrings[i].LeftTop);
                    g.ResetTransform();
                    g.TranslateTransform(p.X, p.Y);
                    g.RotateTransform(m_GuideStrings[i].Angle);
                    g.DrawString(text, font, brush, 0, 0);
                    // The reference check leaves the guide string's own Font alone and disposes
                    // only a scaled or copied one.
                    if (font != m_GuideStrings[i].Font) font.Dispose();
                    g.ResetTransform();
                }
            }

            brush.Dispose();
        }
        #endregion
    }
}
