/*
 * Draws dimension annotations, tables and the highlighted selected grid and base lines onto a
 * Graphics surface. Each routine walks its collection and skips hidden items. Dimensions and
 * tables also skip items whose layer is not in the optional filter. Model coordinates become
 * screen coordinates through ConvertToUcs, and the pens and brushes are created once per call and
 * restyled for each item. DrawDimensions draws every item in a local frame moved to its start
 * point and rotated along its line, and it resets the transform after each one, so a transform the
 * caller set on g does not survive the call.
 */
using System;
using System.IO.Compression;
using System.Windows.Forms;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;

namespace SYRALIO
{
    public partial class DrawingPanel : PictureBox
    {
        #region Private functions


        /// <summary>
        /// Each visible dimension is drawn as a dimension line parallel to Start to End, two
        /// extension lines back toward the measured points, a text label and an optional circle or
        /// arrow at each end of the dimension line; a null layer array draws every layer.
        /// </summary>
        private void DrawDimensions(Graphics g, string[] layer = null)
        {
            // Both the collection-level Visible flag and each item's own Visible flag must be true
            // for anything to be drawn.
            if (m_Dimensions.Count == 0 || !m_Dimensions.Visible) return;
            // One pen and brush serve all items; their color, width and dash style are overwritten
            // per dimension, so no style carries over from the previous item.
            Pen p = new Pen(m_Dimensions.Color, m_Dimensions.Width);
            SolidBrush b = new SolidBrush(m_Dimensions.Color);
            for (int i = 0; i < m_Dimensions.Count; i++)
            {
                if (m_Dimensions[i].Visible)
                {
                    if (layer == null || layer.Contains(m_Dimensions[i].Layer))
                    {
                        p.Color = m_Dimensions[i].Color;
                        p.Width = m_Dimensions[i].Width;
                        p.DashStyle = m_Dimensions[i].Style;
                        b.Color = m_Dimensions[i].Color;
                        PointF ApLT, ApRB;
                        ApLT = m_Dimensions[i].Start;
                        ApRB = m_Dimensions[i].End;
                        string pPinNumber = m_Dimensions[i].Text;
                        DimLayoutEnum m_Layout = m_Dimensions[i].Layout;
                        DimTextLocationEnum m_TextLocation = m_Dimensions[i].TextLocation;
                        
                        float m_Offset = m_Dimensions[i].Offset;
                        float m_ExtLength = m_Dimensions[i].ExtLength;
                        Size StartSize = ConvertToUcs(m_Dimensions[i].StartSize);
                        Size EndSize = ConvertToUcs(m_Dimensions[i].EndSize);
                        Font font = m_Dimensions[i].Font;
                        // The font is scaled by the zoom, e.g. a 10 pt font at ratio 2 becomes 20
                        // pt; this scaled copy is disposed at the end of the item, while the
                        // dimension's own Font is left alone when the ratio is 1.
                        if (m_ZoomingRatio != 1) font = new Font(font.Name, m_ZoomingRatio * font.Size);
                        SizeF textSize = g.MeasureString(pPinNumber, font);
                        // The measured size is truncated to whole pixels and drives every text
                        // placement below.
                        Size ucsTxtSize = new Size((int)textSize.Width, (int)textSize.Height);
                        LineObject lineObject = new LineObject(ApLT, ApRB);
                        // The length is in model units and is converted with ConvertToUcs when the
                        // local line ends are built.
                        float length = lineObject.GetLength();
                        Point pDrawLoc;          // local offset drawing location
                        pDrawLoc = ConvertToUcs(ApLT);
                        // After translating to the start point and rotating by the negated angle,
                        // the measured segment lies along the local +X axis from 0 to the
                        // converted length, so all points below are simple X/Y offsets.
                        g.TranslateTransform(pDrawLoc.X, pDrawLoc.Y);
                        float angle = lineObject.GetAngle();
                        if (angle != 0) g.RotateTransform(-angle);

                        // The "T" points form the dimension line at Offset plus ExtLength from the
                        // segment, and the "F" points are the feet at Offset; the lines between
                        // them are the extension lines.
                        Point sLineT = new Point(0, ConvertToUcs(m_Offset + m_ExtLength));
                        Point eLineT = new Point(ConvertToUcs(length), ConvertToUcs(m_Offset + m_ExtLength));

                        Point sLineF = new Point(0, ConvertToUcs(m_Offset));
                        Point eLineF = new Point(ConvertToUcs(length), ConvertToUcs(m_Offset));

                        // A layout of 0 or Left mirrors the lines to negative local Y, which is
                        // the other side of the segment because screen Y grows downward; e.g.
                        // Offset 5 and ExtLength 2 put the dimension line at -ConvertToUcs(7).
                        if (m_Layout == 0 || m_Layout == DimLayoutEnum.Left)
                        {
                            sLineT = new Point(0, -ConvertToUcs(m_Offset + m_ExtLength));
                            eLineT = new Point(ConvertToUcs(length), -ConvertToUcs(m_Offset + m_ExtLength));

                            sLineF = new Point(0, -ConvertToUcs(m_Offset));
                            eLineF = new Point(ConvertToUcs(length), -ConvertToUcs(m_Offset));
                        }
                        // tPos is the midpoint of the dimension line; by default the text is
                        // centered on it and sits just above, e.g. a 100 px line and 40 px text
                        // give tLoc.X = 50 - 20 = 30.
                        Point tPos = new Point(eLineT.X / 2, sLineT.Y);
                        Point tLoc = new Point(tPos.X - ucsTxtSize.Width / 2, tPos.Y - ucsTxtSize.Height);
                        // Below variants drop the text one fifth of its height under the line, and
                        // Left/Right variants anchor it at the start or end instead of the middle.
                        if (m_TextLocation == DimTextLocationEnum.Below) tLoc = new Point(tPos.X - ucsTxtSize.Width / 2, tPos.Y + ucsTxtSize.Height / 5);
                        else if (m_TextLocation == DimTextLocationEnum.Left) tLoc = new Point(sLineT.X - ucsTxtSize.Width, tPos.Y - ucsTxtSize.Height);
                        else if (m_TextLocation == DimTextLocationEnum.Right) tLoc = new Point(sLineT.X + 2, tPos.Y - ucsTxtSize.Height);
                        else if (m_TextLocation == DimTextLocationEnum.BelowLeft) tLoc = new Point(sLineT.X - ucsTxtSize.Width, tPos.Y + ucsTxtSize.Height / 5);
                        else if (m_TextLocation == DimTextLocationEnum.BelowRight) tLoc = new Point(eLineT.X + 2, tPos.Y + ucsTxtSize.Height / 5);
                        g.DrawLine(p, sLineT, eLineT);
                        g.DrawLine(p, sLineT, sLineF);
                        g.DrawLine(p, eLineT, eLineF);
                        g.DrawString(pPinNumber, font, b, tLoc);
                        if (m_Dimensions[i].StartShape == LineEndShapeEnum.Circle)
                        {
                            // The circle is centered on the start of the dimension line, with
                            // StartSize as its bounding box.
                            Rectangle ucsBoundary = new Rectangle(sLineT.X - StartSize.Width / 2, sLineT.Y - StartSize.Height / 2, StartSize.Width, StartSize.Height);
                            g.DrawEllipse(p, ucsBoundary);
                        }
                        else if (m_Dimensions[i].StartShape == LineEndShapeEnum.Arrow)
                        {
                            // An arrow is two strokes at +18 and -18 degrees from the line, each
                            // StartSize.Width long; for a width of 10 the stroke ends sit about
                            // (9.51, ±3.09) from the tip, opening toward the other end.
                            double degree = 18;
                            double radian = -Math.PI * degree / 180;
                            double length2 = StartSize.Width;
                            PointF ucsPoint = new PointF(sLineT.X + (float)(length2 * Math.Cos(radian)), sLineT.Y + (float)(length2 * Math.Sin(radian)));
                            g.DrawLine(p, sLineT, ucsPoint);
                            radian = Math.PI * degree / 180;
                            ucsPoint = new PointF(sLineT.X + (float)(length2 * Math.Cos(radian)), sLineT.Y + (float)(length2 * Math.Sin(radian)));
                            g.DrawLine(p, sLineT, ucsPoint);
                        }
                        if (m_Dimensions[i].EndShape == LineEndShapeEnum.Circle)
                        {
                            Rectangle ucsBoundary = new Rectangle(eLineT.X - EndSize.Width / 2, eLineT.Y - EndSize.Height / 2, EndSize.Width, EndSize.Height);
                            g.DrawEllipse(p, ucsBoundary);
                        }
                        else if (m_Dimensions[i].EndShape == LineEndShapeEnum.Arrow)
                        {
                            double degree = 18;
                            double radian = -Math.PI * degree / 180;
                            double length2 = EndSize.Width;
                            // The offsets are subtracted here, so the end arrow opens back toward
                            // the start and mirrors the start arrow.
                            PointF ucsPoint = new PointF(eLineT.X - (float)(length2 * Math.Cos(radian)), eLineT.Y - (float)(length2 * Math.Sin(radian)));
                            g.DrawLine(p, eLineT, ucsPoint);
                            radian = Math.PI * degree / 180;
                            ucsPoint = new PointF(eLineT.X - (float)(length2 * Math.Cos(radian)), eLineT.Y - (float)(length2 * Math.Sin(radian)));
                            g.DrawLine(p, eLineT, ucsPoint);
                        }
                        // Resetting per item is needed because each dimension's translate and
                        // rotate must start from the identity transform.
                        g.ResetTransform();
                        if (m_ZoomingRatio != 1) font.Dispose();
                    }
                }
            }
            p.Dispose();
            b.Dispose();
        }

        /// <summary>
        /// Each visible table on a permitted layer is drawn as its outer border lines, its inner
        /// grid lines, then its header texts and body texts, all converted to screen coordinates.
        /// </summary>
        private void DrawTables(Graphics g, string[] layer = null)
        {
            if (m_Tables.Count == 0 || !m_Tables.Visible) return;
            Pen pen = new Pen(Color.Black);
            Pen pen2 = new Pen(Color.Black);
            SolidBrush brush = new SolidBrush(Color.Black);
            for (int i = 0; i < m_Tables.Count; i++)
            {
                if (m_Tables[i].Visible)
                {
                    if (layer == null || layer.Contains(m_Tables[i].Layer))
                    {
                        pen.Color = m_Tables[i].OuterColor;
                        pen.Width = m_Tables[i].OuterWidth;
                        pen.DashStyle = m_Tables[i].OuterStyle;
                        pen2.Color = m_Tables[i].InnerColor;
                        pen2.Width = m_Tables[i].InnerWidth;
                        pen2.DashStyle = m_Tables[i].InnerStyle;
                        Lines outerLines = m_Tables[i].OuterLines;
                        for (int cnt = 0; cnt < outerLines.Count; cnt++)
                        {
                            Point sPos = ConvertToUcs(outerLines[cnt].Start);
                            Point ePos = ConvertToUcs(outerLines[cnt].End);
                            g.DrawLine(pen, sPos, ePos);
                        }
                        Lines innerLines = m_Tables[i].InnerLines;
                        for (int cnt = 0; cnt < innerLines.Count; cnt++)
                        {
                            // Each inner line carries its own color, width and dash style, which
                            // are applied to pen2 before that line is drawn.
                            pen2.Color = innerLines[cnt].Color;
                            pen2.Width = innerLines[cnt].Width;
                            pen2.DashStyle = innerLines[cnt].Style;
                            Point sPos = ConvertToUcs(innerLines[cnt].Start);
                            Point ePos = ConvertToUcs(innerLines[cnt].End);
                            g.DrawLine(pen2, sPos, ePos);
                        }
                        {
                            Strings texts = m_Tables[i].HeaderTexts;
                            // The header font size is 80% of the configured cell text width,
                            // converted to screen units, e.g. a width of 10 gives 8 model units
                            // before conversion; the converted width is passed as the font's em
                            // size.
                            float headerTextSize = 0.8f * m_Tables[i].HeaderTextSize.Width;
                            Size ucsSize = ConvertToUcs(new SizeF(headerTextSize, headerTextSize));
                            string fontName = m_Tables[i].HeaderFont.FontFamily.Name;
                            // The font is scoped to this table's header loop and disposed
                            // afterward, so a fresh font is made per table and per zoom.
                            using (Font newFont = new Font(fontName, ucsSize.Width))
                            for (int cnt = 0; cnt < texts.Count; cnt++)
                            {
                                StringObject tobj = texts[cnt];
                                PointF sPos = ConvertToUcs(tobj.LeftTop);
                                // The brush is never recolored, so every header and body text in
                                // tables is drawn in black regardless of the table's colors.
                                g.DrawString(tobj.Text, newFont, brush, sPos);
                            }
                        }
                        {
                            Strings texts = m_Tables[i].Texts;
                            // Body text uses the same 80% sizing rule, based on TextSize and the
                            // table's Font family instead of the header settings.
                            float textSize = 0.8f * m_Tables[i].TextSize.Width;
                            Size ucsSize = ConvertToUcs(new SizeF(textSize, textSize));
                            string fontName = m_Tables[i].Font.FontFamily.Name;
                            using (Font newFont = new Font(fontName, ucsSize.Width))
                            for (int cnt = 0; cnt < texts.Count; cnt++)
                            {
                                StringObject tobj = texts[cnt];
                                PointF sPos = ConvertToUcs(tobj.LeftTop);
                                g.DrawString(tobj.Text, newFont, brush, sPos);
                            }
                        }
                    }
                }
            }
            pen.Dispose();
            pen2.Dispose();
            brush.Dispose();
        }

        /// <summary>
        /// Selected grid lines are drawn in the selection color with the grid dash style and a pen
        /// one unit wider than the collection's width, so they stand out over the normal grid;
        /// there is no layer filter here.
        /// </summary>
        private void DrawSelectedGridLines(Graphics g)
        {
            if (m_SelectedGridLines.Count == 0) return;
            Point sPoint, ePoint;
            Pen p = new Pen(m_SelectedColor, m_SelectedGridLines.Width + 1f);
            p.DashStyle = m_GridLineStyle;
            for (int cnt = 0; cnt < m_SelectedGridLines.Count; cnt++)
            {
                if (m_SelectedGridLines[cnt].Visible)
                {
                    sPoint = ConvertToUcs(m_SelectedGridLines[cnt].Start);
                    ePoint = ConvertToUcs(m_SelectedGridLines[cnt].End);
                    g.DrawLine(p, sPoint, ePoint);
                }
            }
            p.Dispose();
        }

        private void DrawSelectedBaseLines(Graphics g)
        {
            if (m_SelectedBaseLines.Count == 0) return;
            Point sPoint, ePoint;
            Pen p = new Pen(m_SelectedColor, m_SelectedBaseLines.Width + 1f);
            p.DashStyle = m_BaseLineStyle;
            for (int cnt = 0; cnt < m_SelectedBaseLines.Count; cnt++)
            {
                if (m_SelectedBaseLines[cnt].Visible)
                {
                    // Base lines are drawn between their extended start and end points from
                    // GetExtendedPoint rather than between the raw Start and End, using the base
                    // line dash style.
                    sPoint = ConvertToUcs(m_SelectedBaseLines[cnt].GetExtendedPoint(m_SelectedBaseLines[cnt].Start));
                    ePoint = ConvertToUcs(m_SelectedBaseLines[cnt].GetExtendedPoint(m_SelectedBaseLines[cnt].End));
                    g.DrawLine(p, sPoint, ePoint);
                }
            }
            p.Dispose();
        }
        #endregion


    }
}
