/*
 * Draws the current selection onto a Graphics surface, one method per object kind: polylines,
 * circles, arcs, rectangles, polygons, strings, dimensions and tables, plus a background image
 * drawn with adjustable opacity. Each method returns at once when its selection list is empty,
 * skips items whose Visible is false, maps drawing coordinates to screen pixels through the
 * ConvertToUcs overloads, and uses m_SelectedColor for its pens and brushes. Line widths come from
 * the item's Width or from m_Ratio times its RealWidth. Font sizes follow m_ZoomingRatio. The
 * string and dimension methods change the Graphics transform, so they affect whatever is drawn on
 * the same Graphics after them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace SYRALIO
{
    public partial class DrawingPanel : PictureBox
    {
        #region DrawScreenBuffer: 메모리버퍼에 그리기
        #region DrawSelectedPolylines()
        /// <summary>
        /// Draws each visible selected polyline, either as a plain line chain or, when Thickness is
        /// positive, as a band of that thickness around its segments, filled or outlined.
        /// </summary>
        private void DrawSelectedPolylines(Graphics g)
        {
            if (m_SelectedPolylines.Count == 0) return;

            // One pen is shared by every polyline, and its width is reset per item. Every polyline
            // uses the panel-wide m_PolylineStyle dash rather than a per-item style.
            Pen pen = new Pen(m_SelectedColor);
            pen.DashStyle = m_PolylineStyle;

            SolidBrush brush = new SolidBrush(m_SelectedColor);

            for (int si = 0; si < m_SelectedPolylines.Count; si++)
            {
                if (m_SelectedPolylines[si].Visible == false) continue;
                // RealWidth 0 means the width is in pixels and is widened by one so the selection
                // stands out. Otherwise the width is in drawing units and scales with m_Ratio. For
                // example, m_Ratio 4 and RealWidth 0.5 give a 2 px pen.
                if (m_SelectedPolylines[si].RealWidth == 0)
                {
                    pen.Width = m_SelectedPolylines[si].Width + 1;
                }
                else
                {
                    float pw = m_Ratio * m_SelectedPolylines[si].RealWidth;
                    // A product of exactly zero, as when m_Ratio is 0, would give a zero-width
                    // pen, so it is raised to 1.
                    if (pw == 0) pw = 1;
                    pen.Width = pw;
                }
                // The band is built as two chains of corner points, ps0 on one side of the
                // segments and ps1 on the other. Each chain has one point per polyline vertex.
                if (m_SelectedPolylines[si].Thickness > 0)
                {
                    LineObject[] objs = m_SelectedPolylines[si].Lines;
                    // cnt is the polygon's point count: two chains of (segments + 1) points each.
                    // For example, 3 segments give cnt 8 and 4 points per chain, which matches the
                    // start, the two joints and the end.
                    int cnt = 2 + 2 * objs.Length;
                    
                    PointF[] ps0 = new PointF[cnt / 2];
                    PointF[] ps1 = new PointF[cnt / 2];
                    int k0 = 0;
                    int k1 = 0;

                    // A single segment has no joint, so its band is the segment offset by ±th/2.
                    if (objs.Length == 1)
                    {
                        // Example with Start (0,0), length 10 and th 2: ps0 is (0,1),(10,1) and
                        // ps1 is (0,-1),(10,-1) before both are rotated about Start by the
                        // segment's angle.
                        float th = m_SelectedPolylines[si].Thickness;
                        LineObject line = objs[0];
                        float radian = line.GetAngle(line.Start);
                        float length = line.GetLength();
                        ps0[0] = new PointF(line.Sx, line.Sy + th / 2);
                        ps0[1] = new PointF(line.Sx + length, line.Sy + th / 2);
                        ps1[0] = new PointF(line.Sx, line.Sy - th / 2);
                        ps1[1] = new PointF(line.Sx + length, line.Sy - th / 2);
                        if (radian != 0)
                        {
                            for (int j = 0; j < 2; j++)
                            {
                                ps0[j] = GetRotatedPoint(ps0[j], line.Start, radian);
                                ps1[j] = GetRotatedPoint(ps1[j], line.Start, radian);
                            }
                        }
                    }

                    // Each pass handles the joint between segment i and segment i+1. A polyline of
                    // n segments gets n-1 joints here, and each joint adds one corner to each
                    // chain.
                    for (int i = 0; i < objs.Length - 1; i++)
                    {
                        float th = m_SelectedPolylines[si].Thickness;
                        LineObject lineA = objs[i];
                        LineObject lineB = objs[i + 1];

                        float radianA = lineA.GetAngle(lineA.Start);
                        float radianB = lineB.GetAngle(lineB.Start);

                        float lengthA = lineA.GetLength();
                        float lengthB = lineB.GetLength();

                        // Compares two cross-product terms taken about lineA's start, so the
                        // result depends on which side of lineA's direction lineB's end lies. It
                        // decides which offset side feeds ps0 at this joint.
                        bool clock = (lineA.Ex - lineA.Sx) * (lineB.Ey - lineA.Sy) < (lineB.Ex - lineA.Sx) * (lineA.Ey - lineA.Sy);

                        // Each segment is copied as a horizontal segment of the same length
                        // starting at its own start. The offsets are then simple ±th/2 shifts in y
                        // before being rotated back into place.
                        LineObject tempA = new LineObject(lineA.Start, new PointF(lineA.Sx + lengthA, lineA.Sy));
                        LineObject tempB = new LineObject(lineB.Start, new PointF(lineB.Sx + lengthB, lineB.Sy));

                        PointF tvTopLeft_a = new PointF(tempA.Sx, tempA.Sy + th / 2);
                        PointF tvTopRight_a = new PointF(tempA.Ex, tempA.Sy + th / 2);
                        PointF tvBottomLeft_a = new PointF(tempA.Sx, tempA.Sy - th / 2);
                        PointF tvBottomRight_a = new PointF(tempA.Ex, tempA.Sy - th / 2);
                        // For segment B the "Left" corners sit at its far end and the "Right"
                        // corners at its start. tvTopLeft_b and tvBottomLeft_b are therefore the
                        // free end of the band when B is the last segment.
                        PointF tvTopLeft_b = new PointF(tempB.Ex, tempB.Sy + th / 2);
                        PointF tvTopRight_b = new PointF(tempB.Sx, tempB.Sy + th / 2);
                        PointF tvBottomLeft_b = new PointF(tempB.Ex, tempB.Sy - th / 2);
                        PointF tvBottomRight_b = new PointF(tempB.Sx, tempB.Sy - th / 2);

                        // When clock is false, the + and − offsets are exchanged for both segments
                        // together. A and B thus still pair up on the same side when their edges
                        // are intersected below.
                        if (clock == false)
                        {
                            tvTopLeft_a = new PointF(tempA.Sx, tempA.Sy - th / 2);
                            tvTopRight_a = new PointF(tempA.Ex, tempA.Sy - th / 2);

                            tvBottomLeft_a = new PointF(tempA.Sx, tempA.Sy + th / 2);
                            tvBottomRight_a = new PointF(tempA.Ex, tempA.Sy + th / 2);

                            tvTopLeft_b = new PointF(tempB.Ex, tempB.Sy - th / 2);
                            tvTopRight_b = new PointF(tempB.Sx, tempB.Sy - th / 2);

                            tvBottomLeft_b = new PointF(tempB.Ex, tempB.Sy + th / 2);
                            tvBottomRight_b = new PointF(tempB.Sx, tempB.Sy + th / 2);
                        }

                        // Rotates the offset corners about each segment's own start by its angle,
                        // turning the horizontal copies back into offset edges parallel to the
                        // real segments. An angle of 0 needs no rotation.
                        if (radianA != 0)
                        {
                            tvTopLeft_a = GetRotatedPoint(tvTopLeft_a, lineA.Start, radianA);
                            tvTopRight_a = GetRotatedPoint(tvTopRight_a, lineA.Start, radianA);

                            tvBottomLeft_a = GetRotatedPoint(tvBottomLeft_a, lineA.Start, radianA);
                            tvBottomRight_a = GetRotatedPoint(tvBottomRight_a, lineA.Start, radianA);
                        }

                        if (radianB != 0)
                        {
                            tvTopLeft_b = GetRotatedPoint(tvTopLeft_b, lineB.Start, radianB);
                            tvTopRight_b = GetRotatedPoint(tvTopRight_b, lineB.Start, radianB);

                            tvBottomLeft_b = GetRotatedPoint(tvBottomLeft_b, lineB.Start, radianB);
                            tvBottomRight_b = GetRotatedPoint(tvBottomRight_b, lineB.Start, radianB);
                        }

                        LineObject topLine_a = new LineObject(tvTopLeft_a, tvTopRight_a);
                        LineObject bottomLine_a = new LineObject(tvBottomLeft_a, tvBottomRight_a);

                        LineObject topLine_b = new LineObject(tvTopLeft_b, tvTopRight_b);
                        LineObject bottomLine_b = new LineObject(tvBottomLeft_b, tvBottomRight_b);

                        // Intersecting A's edge with B's edge on the same side gives the mitred
                        // corner of the band at the joint. GetCrossPoint is called with its flag
                        // set to true for both sides.
                        PointF crossTop = topLine_a.GetCrossPoint(topLine_b, true);
                        PointF crossBottom = bottomLine_a.GetCrossPoint(bottomLine_b, true);

                        // The first joint also supplies the band's start corners, because no
                        // earlier pass has added them.
                        if (i == 0)
                        {
                            ps0[k0] = tvTopLeft_a;
                            ps1[k1] = tvBottomLeft_a;
                            k0++;
                            k1++;
                        }

                        // k0 and k1 advance in step, so both chains always hold the same number of
                        // points.
                        ps0[k0] = crossTop;
                        ps1[k1] = crossBottom;
                        k0++;
                        k1++;

                        // Only the last joint adds the free end of the band. A single-segment
                        // polyline, which never enters this loop, is filled in before it.
                        if (i == objs.Length - 2)
                        {
                            ps0[k0] = tvTopLeft_b;
                            ps1[k1] = tvBottomLeft_b;
                            k0++;
                            k1++;
                        }
                    }               
                    
                    // 리스트 생성
                    List<PointF> polaPts = new List<PointF>();
                    // Appending ps0 forward and then ps1 backwards walks once around the band:
                    // along one side, across the far end, back along the other side. This gives a
                    // closed polygon of cnt points.
                    for (int i = 0; i < ps0.Length; i++)
                    {
                        polaPts.Add(ps0[i]);
                    }
                    
                    // Reverse 순서대로 리스트에 붙이기
                    for (int i = ps1.Length - 1; i >= 0; i--)
                    {
                        polaPts.Add(ps1[i]);
                    }

                    // PolyLine array 생성
                    Point[] array = new Point[cnt];
                    // Converts each band corner to screen pixels. The array has exactly cnt
                    // entries, matching the points gathered above.
                    for (int i = 0; i < polaPts.Count; i++)
                    {
                        array[i] = ConvertToUcs(polaPts[i]);
                    }

                    // A filled band uses the polyline's own FillColor, while an outlined band uses
                    // the selection pen.
                    brush.Color = m_SelectedPolylines[si].FillColor;
                    if (m_SelectedPolylines[si].IsFill) g.FillPolygon(brush, array);
                    else g.DrawPolygon(pen, array);
                }
                else
                {
                    // With no thickness, the polyline's vertices are drawn as one connected line
                    // chain.
                    Point[] points = ConvertToUcs(m_SelectedPolylines[si].Points);
                    g.DrawLines(pen, points);
                }
            }

            pen.Dispose();
        }
        #endregion

        #region DrawSelectedCircles()
        /// <summary>
        /// Outlines each visible selected circle's bounding rectangle as an ellipse. The pen width
        /// rule is the same as for polylines, but the dash style comes from each circle.
        /// </summary>
        private void DrawSelectedCircles(Graphics g)
        {
            if (m_SelectedCircles.Count == 0) return;

            Pen pen = new Pen(m_SelectedColor);

            for (int si = 0; si < m_SelectedCircles.Count; si++)
            {
                if (m_SelectedCircles[si].Visible == false) continue;
                pen.DashStyle = m_SelectedCircles[si].Style;
                RectangleF rt;
                if (m_SelectedCircles[si].RealWidth == 0)
                {
                    pen.Width = m_SelectedCircles[si].Width + 1;
                }
                else
                {
                    float pw = m_Ratio * m_SelectedCircles[si].RealWidth;
                    if (pw == 0) pw = 1;
                    pen.Width = pw;
                }
                // The circle is drawn from its bounding Rectangle, converted as a whole to screen
                // coordinates.
                rt = m_SelectedCircles[si].Rectangle;
                g.DrawEllipse(pen, ConvertToUcs(rt));
            }

            pen.Dispose();
        }
        #endregion

        #region DrawSelectedArc()
        /// <summary>
        /// Draws each visible selected arc by converting its counterclockwise Start/End angles into
        /// the clockwise start and sweep that Graphics.DrawArc takes.
        /// </summary>
        private void DrawSelectedArcs(Graphics g)
        {
            if (m_SelectedArcs.Count == 0) return;

            Pen pen = new Pen(m_SelectedColor);

            for (int si = 0; si < m_SelectedArcs.Count; si++)
            {
                if (m_SelectedArcs[si].Visible == false) continue;
                RectangleF rt;

                if (m_SelectedArcs[si].RealWidth == 0)
                {
                    pen.Width = m_SelectedArcs[si].Width + 1;
                }
                else
                {
                    float pw = m_Ratio * m_SelectedArcs[si].RealWidth;
                    if (pw == 0) pw = 1;
                    pen.Width = pw;
                }

                pen.DashStyle = m_SelectedArcs[si].Style;
                rt = m_SelectedArcs[si].Rectangle;

                // DrawArc measures angles clockwise, so the arc starts at the mirror of EndAngle
                // and sweeps to the mirror of StartAngle. With Start 30 and End 120: sa = 240 and
                // span = 90, so the sweep ends at 330, which equals 360 − 30.
                float sa = 360 - m_SelectedArcs[si].EndAngle;
                // An EndAngle of 0 would give 360, which is folded back to 0.
                if (sa == 360) sa = 0;

                // Wraps arcs that cross 0°. Start 300 and End 60 give −240, raised to 120.
                float span = m_SelectedArcs[si].EndAngle - m_SelectedArcs[si].StartAngle;
                if (span < 0) span += 360;

                g.DrawArc(pen, ConvertToUcs(rt), sa, span);
            }

            pen.Dispose();
        }
        #endregion

        #region DrawSelectedRectangle()
        /// <summary>
        /// Draws each visible selected rectangle, outlined or filled, and then at most one kind of
        /// guide line inside it.
        /// </summary>
        private void DrawSelectedRectangles(Graphics g)
        {
            if (m_SelectedRectangles.Count == 0) return;
            Rectangle rect = new Rectangle();
            PointF spt = new PointF();
            PointF ept = new PointF();

            Pen pen = new Pen(m_SelectedColor);
            pen.DashStyle = m_RectStyle;

            SolidBrush brush = new SolidBrush(m_SelectedColor);

            for (int si = 0; si < m_SelectedRectangles.Count; si++)
            {
                if (m_SelectedRectangles[si].Visible == false) continue;
                // Outlined rectangles set the pen width to Width + 1. Filled ones leave it
                // unchanged, so their guide lines use the width left by the last outlined
                // rectangle, or 1 if there was none.
                if (m_SelectedRectangles[si].IsFill == false)
                {
                    pen.Width = m_SelectedRectangles[si].Width + 1;
                    rect = ConvertToUcs(m_SelectedRectangles[si].Rectangle);
                    g.DrawRectangle(pen, rect);
                }
                else
                {
                    rect = ConvertToUcs(m_SelectedRectangles[si].Rectangle);
                    g.FillRectangle(brush, rect);
                }
                // The guide flags are checked in this order and only the first one set is drawn:
                // cross (both diagonals), upward diagonal, downward diagonal, then the Testudinal
                // pattern.
                if (m_SelectedRectangles[si].ShowCrossLine)
                {
                    spt = new PointF(m_SelectedRectangles[si].Left, m_SelectedRectangles[si].Top);
                    ept = new PointF(m_SelectedRectangles[si].Right, m_SelectedRectangles[si].Bottom);
                    g.DrawLine(pen, ConvertToUcs(spt), ConvertToUcs(ept));

                    spt = new PointF(m_SelectedRectangles[si].Left, m_SelectedRectangles[si].Bottom);
                    ept = new PointF(m_SelectedRectangles[si].Right, m_SelectedRectangles[si].Top);
                    g.DrawLine(pen, ConvertToUcs(spt), ConvertToUcs(ept));
                }
                else if (m_SelectedRectangles[si].ShowUpwardLine)
                {
                    spt = new PointF(m_SelectedRectangles[si].Left, m_SelectedRectangles[si].Bottom);
                    ept = new PointF(m_SelectedRectangles[si].Right, m_SelectedRectangles[si].Top);
                    g.DrawLine(pen, ConvertToUcs(spt), ConvertToUcs(ept));
                }
                else if (m_SelectedRectangles[si].ShowDownwardLine)
                {
                    spt = new PointF(m_SelectedRectangles[si].Left, m_SelectedRectangles[si].Top);
                    ept = new PointF(m_SelectedRectangles[si].Right, m_SelectedRectangles[si].Bottom);
                    g.DrawLine(pen, ConvertToUcs(spt), ConvertToUcs(ept));
                }
                else if (m_SelectedRectangles[si].ShowTestudinal)
                {
                    // The Testudinal pattern joins each pair of corners on the short sides to a
                    // point inside the rectangle. A line between the two inner points completes
                    // it. Landscape rectangles use the left and right sides, others use the top
                    // and bottom sides.
                    if (m_SelectedRectangles[si].IsLandscape)
                    {
                        // The inner points lie half a side length in from Left and Right at
                        // mid-height Cy. For a 100 × 40 landscape rectangle they sit 20 units in
                        // from each end.
                        PointF cLeftPos = new PointF(m_SelectedRectangles[si].Left + m_SelectedRectangles[si].LeftSide.GetLength() / 2, m_SelectedRectangles[si].Cy);
                        PointF cRightPos = new PointF(m_SelectedRectangles[si].Right - m_SelectedRectangles[si].RightSide.GetLength() / 2, m_SelectedRectangles[si].Cy);

                        spt = m_SelectedRectangles[si].LeftTop;
                        ept = cLeftPos;
                        g.DrawLine(pen, ConvertToUcs(spt), ConvertToUcs(ept));

                        spt = m_SelectedRectangles[si].LeftBottom;
                        ept = cLeftPos;
                        g.DrawLine(pen, ConvertToUcs(spt), ConvertToUcs(ept));

                        spt = m_SelectedRectangles[si].RightTop;
                        ept = cRightPos;
                        g.DrawLine(pen, ConvertToUcs(spt), ConvertToUcs(ept));

                        spt = m_SelectedRectangles[si].RightBottom;
                        ept = cRightPos;
                        g.DrawLine(pen, ConvertToUcs(spt), ConvertToUcs(ept));

                        spt = cLeftPos;
                        ept = cRightPos;
                        g.DrawLine(pen, ConvertToUcs(spt), ConvertToUcs(ept));
                    }
                    else
                    {
                        // The inner points lie at Cx, one at Bottom plus half the bottom side's
                        // length and one at Top minus half the top side's length.
                        PointF cTopPos = new PointF(m_SelectedRectangles[si].Cx, m_SelectedRectangles[si].Bottom + m_SelectedRectangles[si].BottomSide.GetLength() / 2);
                        PointF cBottomPos = new PointF(m_SelectedRectangles[si].Cx, m_SelectedRectangles[si].Top - m_SelectedRectangles[si].TopSide.GetLength() / 2);

                        spt = m_SelectedRectangles[si].LeftBottom;
                        ept = cTopPos;
                        g.DrawLine(pen, ConvertToUcs(spt), ConvertToUcs(ept));

                        spt = m_SelectedRectangles[si].RightBottom;
                        ept = cTopPos;
                        g.DrawLine(pen, ConvertToUcs(spt), ConvertToUcs(ept));

                        spt = m_SelectedRectangles[si].LeftTop;
                        ept = cBottomPos;
                        g.DrawLine(pen, ConvertToUcs(spt), ConvertToUcs(ept));

                        spt = m_SelectedRectangles[si].RightTop;
                        ept = cBottomPos;
                        g.DrawLine(pen, ConvertToUcs(spt), ConvertToUcs(ept));

                        spt = cTopPos;
                        ept = cBottomPos;
                        g.DrawLine(pen, ConvertToUcs(spt), ConvertToUcs(ept));
                    }
                }
            }

            pen.Dispose();
        }
        #endregion

        #region DrawSelectedPolygon()
        /// <summary>
        /// Draws each visible selected polygon, outlined with Width + 1 or filled with the
        /// selection colour, plus optional diagonals.
        /// </summary>
        private void DrawSelectedPolygons(Graphics g)
        {
            if (m_SelectedPolygons.Count == 0) return;

            Pen pen = new Pen(m_SelectedColor);
            pen.DashStyle = m_PolygonStyle;

            SolidBrush brush = new SolidBrush(m_SelectedColor);

            for (int si = 0; si < m_SelectedPolygons.Count; si++)
            {
                if (m_SelectedPolygons[si].Visible == false) continue;
                if (m_SelectedPolygons[si].IsFill == false)
                {
                    pen.Width = m_SelectedPolygons[si].Width + 1;
                    Point[] points = ConvertToUcs(m_SelectedPolygons[si].Points);
                    g.DrawPolygon(pen, points);
                }
                else
                {
                    Point[] points = ConvertToUcs(m_SelectedPolygons[si].Points);
                    g.FillPolygon(brush, points);
                }
                // The diagonals join the polygon's LeftBottom/RightTop and LeftTop/RightBottom
                // points with the current pen.
                if (m_SelectedPolygons[si].ShowCrossLine)
                {
                    g.DrawLine(pen, ConvertToUcs(m_SelectedPolygons[si].LeftBottom), ConvertToUcs(m_SelectedPolygons[si].RightTop));
                    g.DrawLine(pen, ConvertToUcs(m_SelectedPolygons[si].LeftTop), ConvertToUcs(m_SelectedPolygons[si].RightBottom));
                }
            }

            pen.Dispose();
        }
        #endregion

        #region DrawSelectedString()
        /// <summary>
        /// Draws each visible selected string in the selection colour, rotated by its Angle about
        /// its screen left-top corner.
        /// </summary>
        private void DrawSelectedStrings(Graphics g)
        {
            if (m_SelectedStrings.Count == 0) return;

            SolidBrush brush = new SolidBrush(m_SelectedColor);

            for (int si = 0; si < m_SelectedStrings.Count; si++)
            {
                if (m_SelectedStrings[si].Visible == false) continue;
                string text = m_SelectedStrings[si].Text;
                Font ft = m_SelectedStrings[si].Font;
                // Fonts not in millimetres are rescaled by the zoom ratio. A ratio of 0 or 1 keeps
                // the original font. For example, a 10 pt font at zoom 1.5 becomes 15 pt.
                if (ft.Unit != GraphicsUnit.Millimeter)
                {
                    if (m_ZoomingRatio != 0 && m_ZoomingRatio != 1) ft = new Font(ft.Name, m_ZoomingRatio * ft.Size);
                }
                else
                {
                    // Millimetre fonts keep their size, since that unit is already physical. A
                    // copy is still made with the same name, size and unit.
                    ft = new Font(ft.Name, ft.Size, ft.Unit);
                }

                Point lt = ConvertToUcs(m_SelectedStrings[si].LeftTop);
                // The transform is reset for each string, then moved to the string's screen corner
                // and rotated. Drawing at (0,0) places the text at that corner with the rotation
                // applied. The last string's transform remains on g when the method returns.
                g.ResetTransform();
                g.TranslateTransform(lt.X, lt.Y);
                g.RotateTransform(m_SelectedStrings[si].Angle);
                g.DrawString(text, ft, brush, 0, 0);
                // Only a font created above is disposed. The string's own Font is compared by
                // reference and left alone.
                if (ft != m_SelectedStrings[si].Font) ft.Dispose();
            }

            brush.Dispose();
        }
        #endregion

        #region DrawSelectedDimensions()
        /// <summary>
        /// Draws each visible selected dimension in a local frame whose origin is the start point
        /// and whose x-axis runs along the measured line. This covers the dimension line, its two
        /// extension lines, the text and the end marks.
        /// </summary>
        private void DrawSelectedDimensions(Graphics g)
        {
            if (m_SelectedDimensions.Count == 0) return;

            Pen pen = new Pen(m_SelectedColor);

            SolidBrush brush = new SolidBrush(m_SelectedColor);

            for (int si = 0; si < m_SelectedDimensions.Count; si++)
            {
                if (m_SelectedDimensions[si].Visible == false) continue;
                PointF st = m_SelectedDimensions[si].Start;
                PointF et = m_SelectedDimensions[si].End;
                string text = m_SelectedDimensions[si].Text;
                DimLayoutEnum layout = m_SelectedDimensions[si].Layout;
                DimTextLocationEnum textLocation = m_SelectedDimensions[si].TextLocation;
                float offset = m_SelectedDimensions[si].Offset;
                float extLength = m_SelectedDimensions[si].ExtLength;
                Size sSize = ConvertToUcs(m_SelectedDimensions[si].StartSize);
                Size eSize = ConvertToUcs(m_SelectedDimensions[si].EndSize);

                // The dimension font is rebuilt at the zoomed size whenever m_ZoomingRatio is not
                // 1, and the same condition disposes it at the end.
                Font ft = m_SelectedDimensions[si].Font;
                if (m_ZoomingRatio != 1)
                    ft = new Font(ft.Name, m_ZoomingRatio * ft.Size);

                // The text is measured before any transform is applied, and its size is truncated
                // to whole pixels for placement.
                SizeF sf = g.MeasureString(text, ft);
                Size textRange = new Size((int)sf.Width, (int)sf.Height);

                LineObject middleLine = new LineObject(st, et);
                float length = middleLine.GetLength();

                // Translating to the start and rotating by −angle makes the measured line lie
                // along +x. All later points can then use plain (x, offset) coordinates.
                Point prevOrg = ConvertToUcs(st);
                g.TranslateTransform(prevOrg.X, prevOrg.Y);
                float angle = middleLine.GetAngle();

                if (angle != 0)
                    g.RotateTransform(-angle);

                // A and B are the ends of the dimension line at offset + extLength from the
                // measured line. A2 and B2 are the extension lines' inner ends at offset. All four
                // are in screen units.
                Point A = new Point(0, ConvertToUcs(offset + extLength));
                Point B = new Point(ConvertToUcs(length), ConvertToUcs(offset + extLength));

                Point A2 = new Point(0, ConvertToUcs(offset));
                Point B2 = new Point(ConvertToUcs(length), ConvertToUcs(offset));

                // Above and Left layouts put the dimension on the negative-y side of the measured
                // line instead of the positive side.
                if (layout == DimLayoutEnum.Above || layout == DimLayoutEnum.Left)
                {
                    A = new Point(0, -ConvertToUcs(offset + extLength));
                    B = new Point(ConvertToUcs(length), -ConvertToUcs(offset + extLength));

                    A2 = new Point(0, -ConvertToUcs(offset));
                    B2 = new Point(ConvertToUcs(length), -ConvertToUcs(offset));
                }

                // The text is centred horizontally on the middle of the dimension line. Its
                // top-left is normally one text height above the line.
                Point TextCenterPos = new Point(B.X / 2, A.Y);
                Point Txt = new Point(TextCenterPos.X - textRange.Width / 2, TextCenterPos.Y - textRange.Height);

                // Below places the text's top-left one text height below the line, so the text
                // starts a full text height under it.
                if (textLocation == DimTextLocationEnum.Below)
                    Txt = new Point(TextCenterPos.X - textRange.Width / 2, TextCenterPos.Y + textRange.Height);

                g.DrawLine(pen, A, B);
                g.DrawLine(pen, A, A2);
                g.DrawLine(pen, B, B2);
                g.DrawString(text, ft, brush, Txt);

                // A Circle end mark is an ellipse of the StartSize, in screen units, centred on A.
                if (m_SelectedDimensions[si].StartShape == LineEndShapeEnum.Circle)
                {
                    Rectangle srt = new Rectangle(A.X - sSize.Width / 2, A.Y - sSize.Height / 2, sSize.Width, sSize.Height);
                    g.DrawEllipse(pen, srt);
                }
                else if (m_SelectedDimensions[si].StartShape == LineEndShapeEnum.Arrow)
                {
                    // An Arrow end mark is two strokes at ±18° from A toward B, each
                    // StartSize.Width long. A width of 10 puts the stroke tips at about (+9.51,
                    // ±3.09) from A.
                    double angle1 = 18;
                    double degree = -Math.PI * angle1 / 180;
                    double length1 = sSize.Width;
                    PointF ta = new PointF(A.X + (float)(length1 * Math.Cos(degree)), A.Y + (float)(length1 * Math.Sin(degree)));
                    g.DrawLine(pen, A, ta);
                    degree = Math.PI * angle1 / 180;
                    ta = new PointF(A.X + (float)(length1 * Math.Cos(degree)), A.Y + (float)(length1 * Math.Sin(degree)));
                    g.DrawLine(pen, A, ta);
                }
                if (m_SelectedDimensions[si].EndShape == LineEndShapeEnum.Circle)
                {
                    Rectangle ert = new Rectangle(B.X - eSize.Width / 2, B.Y - eSize.Height / 2, eSize.Width, eSize.Height);
                    g.DrawEllipse(pen, ert);
                }
                else if (m_SelectedDimensions[si].EndShape == LineEndShapeEnum.Arrow)
                {
                    double angle1 = 18;
                    double degree = -Math.PI * angle1 / 180;
                    double length1 = eSize.Width;
                    // At B the offsets are subtracted, so the strokes point back toward A.
                    PointF ta = new PointF(B.X - (float)(length1 * Math.Cos(degree)), B.Y - (float)(length1 * Math.Sin(degree)));
                    g.DrawLine(pen, B, ta);
                    degree = Math.PI * angle1 / 180;
                    ta = new PointF(B.X - (float)(length1 * Math.Cos(degree)), B.Y - (float)(length1 * Math.Sin(degree)));
                    g.DrawLine(pen, B, ta);
                }
                // Resetting here stops the next dimension's translate and rotate from stacking
                // onto this one.
                g.ResetTransform();
                if (m_ZoomingRatio != 1) ft.Dispose();
            }

            pen.Dispose();
            brush.Dispose();
        }
        #endregion

        #region DrawSelectedTables()
        /// <summary>
        /// Draws every visible selected table: its outer and inner grid lines, then its header
        /// texts and body texts, each group with its own font.
        /// </summary>
        private void DrawSelectedTables(Graphics g)
        {
            if (m_SelectedTables.Count == 0) return;

            Pen pen = new Pen(m_SelectedColor);

            SolidBrush brush = new SolidBrush(m_SelectedColor);

            for (int si = 0; si < m_SelectedTables.Count; si++)
            {
                if (m_SelectedTables[si].Visible)
                {
                    Lines oLines = m_SelectedTables[si].OuterLines;

                    for (int li = 0; li < oLines.Count; li++)
                    {
                        Point st = ConvertToUcs(oLines[li].Start);
                        Point et = ConvertToUcs(oLines[li].End);

                        g.DrawLine(pen, st, et);
                    }

                    Lines iLines = m_SelectedTables[si].InnerLines;

                    for (int li = 0; li < iLines.Count; li++)
                    {
                        Point st = ConvertToUcs(iLines[li].Start);
                        Point et = ConvertToUcs(iLines[li].End);

                        g.DrawLine(pen, st, et);
                    }

                    Strings hTexts = m_SelectedTables[si].HeaderTexts;
                    // The header font's em-size is 80% of the header cell text width, converted to
                    // screen units. For example, a width of 5 drawing units gives 4 units before
                    // conversion. Only the width of the converted size is used.
                    float hTextWidth = 0.8f * m_SelectedTables[si].HeaderTextSize.Width;
                    Size hFontSize = ConvertToUcs(new SizeF(hTextWidth, hTextWidth));
                    string hFontFamily = m_SelectedTables[si].HeaderFont.FontFamily.Name;
                    // The font keeps the table font's family but none of its style, and is created
                    // and disposed once per table.
                    Font hFont = new Font(hFontFamily, hFontSize.Width);

                    for (int ti = 0; ti < hTexts.Count; ti++)
                    {
                        StringObject so = hTexts[ti];
                        PointF spt = ConvertToUcs(so.LeftTop);
                        g.DrawString(so.Text, hFont, brush, spt);
                    }
                    hFont.Dispose();

                    Strings texts = m_SelectedTables[si].Texts;
                    // Body texts use the same 80% sizing rule, based on TextSize and the table's
                    // Font family.
                    float fTextWidth = 0.8f * m_SelectedTables[si].TextSize.Width;
                    Size fFontSize = ConvertToUcs(new SizeF(fTextWidth, fTextWidth));
                    string fFontFamily = m_SelectedTables[si].Font.FontFamily.Name;
                    Font fFont = new Font(fFontFamily, fFontSize.Width);

                    for(int ti = 0; ti < texts.Count; ti++)
                    {
                        StringObject so = texts[ti];
                        PointF spt = ConvertToUcs(so.LeftTop);
                        g.DrawString(so.Text, fFont, brush, spt);
                    }
                    fFont.Dispose();
                }
            }

            pen.Dispose();
            brush.Dispose();
        }
        #endregion

        /// <summary>
        /// Draws the background image at its origin, scaled to the current zoom and with its
        /// opacity set by m_ImageDensity. It returns early when there is no image or its size is
        /// empty.
        /// </summary>
        private void DrawImage(Graphics g)
        {
            if (m_ImageData == null || m_ImageSize == Size.Empty) return;

            // The image size is stored at m_ImageInitialRatio, so scaling by zoom / initial ratio
            // keeps it in step with the drawing. Initial 2 and zoom 4 give ratio 2, so a 100 × 50
            // image is drawn at 200 × 100.
            float ratio = m_ZoomingRatio / m_ImageInitialRatio;
            Point org = ConvertToUcs(m_ImageOrigin);
            int width = (int)(ratio * m_ImageSize.Width);
            int height = (int)(ratio * m_ImageSize.Height);

            // An identity colour matrix apart from Matrix33, which multiplies each pixel's alpha
            // by m_ImageDensity. A density of 0.5 draws the image at half opacity.
            System.Drawing.Imaging.ColorMatrix cm = new System.Drawing.Imaging.ColorMatrix();
            cm.Matrix00 = 1;
            cm.Matrix11 = 1;//g
            cm.Matrix22 = 1;//b
            cm.Matrix33 = m_ImageDensity;//alpha
            cm.Matrix44 = 1;

            System.Drawing.Imaging.ImageAttributes ia = new System.Drawing.Imaging.ImageAttributes();
            ia.SetColorMatrix(cm);

            Rectangle rt = new Rectangle(org.X, org.Y, width, height);
            g.DrawImage(m_ImageData, rt, 0, 0, m_ImageData.Width, m_ImageData.Height,
                GraphicsUnit.Pixel, ia);
        }
        #endregion
    }
}
