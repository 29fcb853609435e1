/*
 * Keeps the drawing panel's shapes, undo history and display in step, and paints the grid and base
 * lines. Every shape collection's before-change handler pushes a clone of that collection onto
 * m_UndoStack, and its changed handler repaints the panel and sets m_Changed. Both kinds of
 * handler are muted by m_IgnoreChangeEvent, which AddGridLines raises while it rebuilds the grid
 * so the rebuild leaves no undo entries and causes no repaint per line. GetCursor records which
 * border the mouse is near in m_MousePos, and DrawGridLines and DrawBaseLines map each line
 * through ConvertToUcs before drawing it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SYRALIO
{
    public partial class DrawingPanel : PictureBox
    {
        #region Field

        #region Mouse Over
        /// <summary>
        /// Picks the cursor for a mouse position given in control coordinates. As a side effect it
        /// writes m_MousePos, naming the border or corner under the mouse, or an empty string when
        /// none is. When m_IsResizable is true it returns m_Cursor and leaves m_MousePos unchanged.
        /// </summary>
        private Cursor GetCursor(int x, int y)
        {
            if (m_IsResizable)
                return m_Cursor;
            else
            {
                // Each border band reaches 10 pixels on both sides of its edge, so positions
                // slightly outside the control still count. For a 200x100 control, x from -10 to
                // 10 is left and x from 190 to 210 is right.
                int offset = 10;
                bool left = -offset <= x && x <= offset;
                bool right = this.Size.Width - offset <= x && x <= this.Size.Width + offset;
                bool bottom = this.Size.Height - offset <= y && y <= this.Size.Height + offset;
                bool top = -offset <= y && y <= offset;

                // Corners are tested before single edges, so a point inside two bands gets the
                // diagonal cursor. For a 200x100 control, (195, 5) is right and top, which gives
                // "RightTop" and SizeNESW. Opposite corners share a cursor: LeftTop and
                // RightBottom use SizeNWSE, and LeftBottom and RightTop use SizeNESW.
                if (left && top)
                {
                    m_MousePos = "LeftTop";
                    return Cursors.SizeNWSE;
                }
                else if (left && bottom)
                {
                    m_MousePos = "LeftBottom";
                    return Cursors.SizeNESW;
                }
                else if (right && top)
                {
                    m_MousePos = "RightTop";
                    return Cursors.SizeNESW;
                }
                else if (right && bottom)
                {
                    m_MousePos = "RightBottom";
                    return Cursors.SizeNWSE;
                }
                else if (left)
                {
                    m_MousePos = "Left";
                    return Cursors.SizeWE;
                }
                else if (right)
                {
                    m_MousePos = "Right";
                    return Cursors.SizeWE;
                }
                else if (top)
                {
                    m_MousePos = "Top";
                    return Cursors.SizeNS;
                }
                else if (bottom)
                {
                    m_MousePos = "Bottom";
                    return Cursors.SizeNS;
                }
                else
                {
                    // m_MousePos is cleared here so that a border read from an earlier position
                    // does not carry over to the interior.
                    m_MousePos = string.Empty;

                    // Away from every border, the cursor only shows whether a move is in progress.
                    if (m_IsMoving)
                        return Cursors.Hand;
                    else
                        return Cursors.Default;
                }
            }
        }
        #endregion

        #region GridLines Handling
        /// <summary>
        /// Runs before the grid lines change and stores a clone of their current state so the
        /// change can be undone. All twelve shape collections in this file use the same handler
        /// pattern.
        /// </summary>
        private void m_GridLines_BeforeChange(object sender, EventArgs e)
        {
            // The stacks may not exist yet when events fire, for example during construction. In
            // that case no snapshot is taken.
            if (m_RedoStack == null || m_UndoStack == null)
                return;

            // m_IgnoreChangeEvent covers internal rebuilds such as AddGridLines. m_AvoidUndo skips
            // recording while the event flow continues as usual.
            if (m_IgnoreChangeEvent || m_AvoidUndo)
                return;

            // A new edit made while redo entries exist clears the undo stack as well as the redo
            // stack. For example, with 3 undo entries and 1 redo entry, the edit leaves 1 undo
            // entry (the snapshot below) and no redo entries, so all earlier history is lost.
            if (m_RedoStack.Count > 0)
            {
                m_UndoStack.Clear();
                m_RedoStack.Clear();
            }

            // The clone is taken before the change is applied, so the snapshot holds the state to
            // return to.
            GridLines gridLines = m_GridLines.Clone();
            m_UndoStack.Add(gridLines);
        }

        /// <summary>
        /// Runs after the grid lines change. It schedules a repaint and marks the drawing as
        /// modified, but it does not touch the undo stacks.
        /// </summary>
        private void m_GridLines_Changed(object sender, EventArgs e)
        {
            if (m_IgnoreChangeEvent)
                return;

            this.Invalidate();
            m_Changed = true;
        }
        #endregion

        #region BaseLines Handling
        /// <summary>
        /// Takes the undo snapshot for the base lines, following the same rules as the grid-line
        /// handler.
        /// </summary>
        private void m_BaseLines_BeforeChange(object sender, EventArgs e)
        {
            if (m_RedoStack == null || m_UndoStack == null)
                return;

            if (m_IgnoreChangeEvent || m_AvoidUndo)
                return;

            if (m_RedoStack.Count > 0)
            {
                m_UndoStack.Clear();
                m_RedoStack.Clear();
            }

            BaseLines baseLines = m_BaseLines.Clone();
            m_UndoStack.Add(baseLines);
        }

        /// <summary>
        /// Repaints the panel and sets the modified flag after the base lines change.
        /// </summary>
        private void m_BaseLines_Changed(object sender, EventArgs e)
        {
            if (m_IgnoreChangeEvent)
                return;

            this.Invalidate();
            m_Changed = true;
        }
        #endregion

        #region Points Handling
        /// <summary>
        /// Takes the undo snapshot for the points.
        /// </summary>
        private void m_Points_BeforeChange(object sender, EventArgs e)
        {
            if (m_RedoStack == null || m_UndoStack == null)
                return;

            if (m_IgnoreChangeEvent || m_AvoidUndo)
                return;

            if (m_RedoStack.Count > 0)
            {
                m_UndoStack.Clear();
                m_RedoStack.Clear();
            }

            Points points = m_Points.Clone();
            m_UndoStack.Add(points);
        }

        private void m_Points_Changed(object sender, EventArgs e)
        {
            if (m_IgnoreChangeEvent)
                return;

            this.Invalidate();
            m_Changed = true;
        }
        #endregion

        #region Lines Handling
        /// <summary>
        /// Takes the undo snapshot for the lines.
        /// </summary>
        private void m_Lines_BeforeChange(object sender, EventArgs e)
        {
            if (m_RedoStack == null || m_UndoStack == null)
                return;

            if (m_IgnoreChangeEvent || m_AvoidUndo)
                return;

            if (m_RedoStack.Count > 0)
            {
                m_UndoStack.Clear();
                m_RedoStack.Clear();
            }

            Lines lines = m_Lines.Clone();
            m_UndoStack.Add(lines);
        }

        private void m_Lines_Changed(object sender, EventArgs e)
        {
            if (m_IgnoreChangeEvent)
                return;

            this.Invalidate();
            m_Changed = true;
        }
        #endregion

        #region Polylines Handling
        /// <summary>
        /// Takes the undo snapshot for the polylines.
        /// </summary>
        private void m_Polylines_BeforeChange(object sender, EventArgs e)
        {
            if (m_RedoStack == null || m_UndoStack == null)
                return;

            if (m_IgnoreChangeEvent || m_AvoidUndo)
                return;

            if (m_RedoStack.Count > 0)
            {
                m_UndoStack.Clear();
                m_RedoStack.Clear();
            }

            Polylines polylines = m_Polylines.Clone();
            m_UndoStack.Add(polylines);
        }

        private void m_Polylines_Changed(object sender, EventArgs e)
        {
            if (m_IgnoreChangeEvent)
                return;

            this.Invalidate();
            m_Changed = true;
        }
        #endregion

        #region Circles Handling
        /// <summary>
        /// Takes the undo snapshot for the circles.
        /// </summary>
        private void m_Circles_BeforeChange(object sender, EventArgs e)
        {
            if (m_RedoStack == null || m_UndoStack == null)
                return;

            if (m_IgnoreChangeEvent || m_AvoidUndo)
                return;

            if (m_RedoStack.Count > 0)
            {
                m_UndoStack.Clear();
                m_RedoStack.Clear();
            }

            Circles circles = m_Circles.Clone();
            m_UndoStack.Add(circles);
        }

        private void m_Circles_Changed(object sender, EventArgs e)
        {
            if (m_IgnoreChangeEvent)
                return;

            this.Invalidate();
            m_Changed = true;
        }
        #endregion

        #region Arcs Handling
        /// <summary>
        /// Takes the undo snapshot for the arcs.
        /// </summary>
        private void m_Arcs_BeforeChange(object sender, EventArgs e)
        {
            if (m_RedoStack == null || m_UndoStack == null)
                return;

            if (m_IgnoreChangeEvent || m_AvoidUndo)
                return;

            if (m_RedoStack.Count > 0)
            {
                m_UndoStack.Clear();
                m_RedoStack.Clear();
            }

            Arcs arcs = m_Arcs.Clone();
            m_UndoStack.Add(arcs);
        }

        private void m_Arcs_Changed(object sender, EventArgs e)
        {
            if (m_IgnoreChangeEvent)
                return;

            this.Invalidate();
            m_Changed = true;
        }
        #endregion

        #region Rectangles Handling
        /// <summary>
        /// Takes the undo snapshot for the rectangles.
        /// </summary>
        private void m_Rectangles_BeforeChange(object sender, EventArgs e)
        {
            if (m_RedoStack == null || m_UndoStack == null)
                return;

            if (m_IgnoreChangeEvent || m_AvoidUndo)
                return;

            if (m_RedoStack.Count > 0)
            {
                m_UndoStack.Clear();
                m_RedoStack.Clear();
            }

            Rectangles rectangles = m_Rectangles.Clone();
            m_UndoStack.Add(rectangles);
        }

        private void m_Rectangles_Changed(object sender, EventArgs e)
        {
            if (m_IgnoreChangeEvent)
                return;

            this.Invalidate();
            m_Changed = true;
        }
        #endregion 

        #region Polygons Handling
        /// <summary>
        /// Takes the undo snapshot for the polygons.
        /// </summary>
        private void m_Polygons_BeforeChange(object sender, EventArgs e)
        {
            if (m_RedoStack == null || m_UndoStack == null)
                return;

            if (m_IgnoreChangeEvent || m_AvoidUndo)
                return;

            if (m_RedoStack.Count > 0)
            {
                m_UndoStack.Clear();
                m_RedoStack.Clear();
            }

            Polygons polygons = m_Polygons.Clone();
            m_UndoStack.Add(polygons);
        }

        private void m_Polygons_Changed(object sender, EventArgs e)
        {
            if (m_IgnoreChangeEvent)
                return;

            this.Invalidate();
            m_Changed = true;
        }
        #endregion

        #region Strings Handling
        /// <summary>
        /// Takes the undo snapshot for the strings.
        /// </summary>
        private void m_Strings_BeforeChange(object sender, EventArgs e)
        {
            if (m_RedoStack == null || m_UndoStack == null)
                return;

            if (m_IgnoreChangeEvent || m_AvoidUndo)
                return;

            if (m_RedoStack.Count > 0)
            {
                m_UndoStack.Clear();
                m_RedoStack.Clear();
            }

            Strings texts = m_Strings.Clone();
            m_UndoStack.Add(texts);
        }

        private void m_Strings_Changed(object sender, EventArgs e)
        {
            if (m_IgnoreChangeEvent)
                return;

            this.Invalidate();
            m_Changed = true;
        }
        #endregion 

        #region Dimensions Handling
        /// <summary>
        /// Takes the undo snapshot for the dimensions.
        /// </summary>
        private void m_Dimensions_BeforeChange(object sender, EventArgs e)
        {
            if (m_RedoStack == null || m_UndoStack == null)
                return;

            if (m_IgnoreChangeEvent || m_AvoidUndo)
                return;

            if (m_RedoStack.Count > 0)
            {
                m_UndoStack.Clear();
                m_RedoStack.Clear();
            }

            Dimensions dimensions = m_Dimensions.Clone();
            m_UndoStack.Add(dimensions);
        }

        private void m_Dimensions_Changed(object sender, EventArgs e)
        {
            if (m_IgnoreChangeEvent)
                return;

            this.Invalidate();
            m_Changed = true;
        }
        #endregion 

        #region Tables Handling
        /// <summary>
        /// Takes the undo snapshot for the tables.
        /// </summary>
        private void m_Tables_BeforeChange(object sender, EventArgs e)
        {
            if (m_RedoStack == null || m_UndoStack == null)
                return;

            if (m_IgnoreChangeEvent || m_AvoidUndo)
                return;

            if (m_RedoStack.Count > 0)
            {
                m_UndoStack.Clear();
                m_RedoStack.Clear();
            }

            Tables tables = m_Tables.Clone();
            m_UndoStack.Add(tables);
        }

        private void m_Tables_Changed(object sender, EventArgs e)
        {
            if (m_IgnoreChangeEvent)
                return;

            this.Invalidate();
            m_Changed = true;
        }
        #endregion 

        #region Undo/Redo
        /// <summary>
        /// A change to the point buffer is reported through OnUndoStackChanged, the same
        /// notification the undo stack itself raises.
        /// </summary>
        private void m_PointBuffer_Changed(object sender, EventArgs e)
        {
            if (m_IgnoreChangeEvent)
                return;

            OnUndoStackChanged();
        }

        /// <summary>
        /// Passes changes to the undo stack on to OnUndoStackChanged unless events are muted.
        /// </summary>
        private void m_Undo_Changed(object sender, EventArgs e)
        {
            if (m_IgnoreChangeEvent)
                return;

            OnUndoStackChanged();
        }

        /// <summary>
        /// Passes changes to the redo stack on to OnRedoStackChanged unless events are muted.
        /// </summary>
        private void m_Redo_Changed(object sender, EventArgs e)
        {
            if (m_IgnoreChangeEvent)
                return;

            OnRedoStackChanged();
        }
        #endregion

        #region Immediate Change
        /// <summary>
        /// A layer status change only repaints the panel. It neither sets m_Changed nor records
        /// undo, so it does not count as an edit.
        /// </summary>
        private void LayerStatusChanged(object sender, EventArgs e)
        {
            if (m_IgnoreChangeEvent)
                return;

            this.Invalidate();
        }
        #endregion

        #endregion

        #region Auto-Construct GridLines

        /// <summary>
        /// Rebuilds the grid from the grid counts and pitches. Horizontal lines run over rows
        /// -m_MinusYGrid through m_YGrid inclusive, and each spans x from -m_MinusXGrid*m_XPitch to
        /// m_XGrid*m_XPitch. Vertical lines run over the columns in the same way. For example,
        /// m_MinusYGrid=2 and m_YGrid=3 give 6 horizontal lines.
        /// </summary>
        private void AddGridLines()
        {
            if (m_GridLines == null)
                return;

            // Muting events here means Clear and each Add neither push undo snapshots nor trigger
            // a repaint. The method does not invalidate the panel itself, so repainting is left to
            // the caller.
            m_IgnoreChangeEvent = true;
            m_GridLines.Clear();

            PointF p1 = new PointF();
            PointF p2 = new PointF();

            for (int i = -m_MinusYGrid; i <= m_YGrid; i++)
            {
                p1 = new PointF(-m_MinusXGrid * m_XPitch, i * m_YPitch);
                p2 = new PointF(m_XGrid * m_XPitch, p1.Y);
                m_GridLines.Add(p1, p2);
            }

            for (int i = -m_MinusXGrid; i <= m_XGrid; i++)
            {
                p1 = new PointF(i * m_XPitch, -m_MinusYGrid * m_YPitch);
                p2 = new PointF(p1.X, m_YGrid * m_YPitch);
                m_GridLines.Add(p1, p2);
            }

            // Only the positive extents are stored. For example, m_XGrid=10 and m_XPitch=5 give
            // m_XMax=50.
            m_XMax = m_XGrid * m_XPitch;
            m_YMax = m_YGrid * m_YPitch;

            m_IgnoreChangeEvent = false;
        }

        #endregion

        #region Drawing

        /// <summary>
        /// Draws each visible grid line twice with the shared m_GridLineStyle. The main pen is
        /// offset by one pixel, down for horizontal lines and right for vertical ones, and the
        /// shadow pen is drawn afterwards at the exact converted position.
        /// </summary>
        private void DrawGridLines(Graphics g)
        {
            // Nothing is drawn when the grid is empty or hidden as a whole. Individual lines are
            // also checked for visibility below.
            if (m_GridLines.Count == 0 || !m_GridLines.Visible)
                return;

            Point p1 = new Point();
            Point p2 = new Point();

            Pen p = new Pen(m_GridLines.Color, m_GridLines.Width);
            p.DashStyle = m_GridLineStyle;

            Pen s = new Pen(m_GridLines.ShadowColor, m_GridLines.Width);
            s.DashStyle = m_GridLineStyle;

            for (int i = 0; i < m_GridLines.Count; i++)
            {
                if (m_GridLines[i].Visible)
                {
                    p1 = ConvertToUcs(m_GridLines[i].Start);
                    p2 = ConvertToUcs(m_GridLines[i].End);

                    // The horizontal and vertical tests are separate ifs rather than else-if. A
                    // line that reports both draws both pairs, and a line that reports neither
                    // draws nothing.
                    if (m_GridLines[i].IsHorizontal)
                    {
                        g.DrawLine(p, p1.X, p1.Y + 1, p2.X, p2.Y + 1);
                        g.DrawLine(s, p1, p2);
                    }

                    if (m_GridLines[i].IsVertical)
                    {
                        g.DrawLine(p, p1.X + 1, p1.Y, p2.X + 1, p2.Y);
                        g.DrawLine(s, p1, p2);
                    }
                }
            }

            p.Dispose();
            s.Dispose();
        }

        /// <summary>
        /// Draws every visible base line between the converted points that GetExtendedPoint returns
        /// for Left and Right. When names are shown, it also places each line's name next to the
        /// Left end.
        /// </summary>
        private void DrawBaseLines(Graphics g)
        {
            if (m_BaseLines.Count == 0 || !m_BaseLines.Visible)
                return;

            Point p1 = new Point();
            Point p2 = new Point();

            // This pen only supplies initial values. Color, width and dash style are replaced per
            // line inside the loop.
            Pen p = new Pen(m_BaseLines.Color, m_BaseLines.Width);
            p.DashStyle = m_BaseLines.Style;

            SolidBrush b = new SolidBrush(m_BaseLines.FontColor);
            Font f = m_BaseLines.Font;

            // Scales the label font by the zoom ratio, so a ratio of 2 turns an 8-point font into
            // 16 points. A ratio of 0 keeps the original size, which prevents a zero-sized font.
            if (m_ZoomingRatio != 1 && m_ZoomingRatio != 0)
                f = new Font(f.Name, m_ZoomingRatio * f.Size);

            for (int i = 0; i < m_BaseLines.Count; i++)
            {
                if (m_BaseLines[i].Visible)
                {
                    LineObject baseLine = m_BaseLines[i];
                    p1 = ConvertToUcs(baseLine.GetExtendedPoint(baseLine.Left));
                    p2 = ConvertToUcs(baseLine.GetExtendedPoint(baseLine.Right));

                    p.Color = baseLine.Color;
                    p.Width = baseLine.Width;
                    p.DashStyle = baseLine.Style;
                    g.DrawLine(p, p1, p2);

                    // A name is drawn only when both the collection and the individual line allow
                    // it.
                    if (m_BaseLines.ShowName && baseLine.ShowName)
                    {
                        string str = m_BaseLines[i].Name;
                        SizeF size = g.MeasureString(str, f);
                        Point pnt = new Point();

                        // Label offsets are fractions of the measured text size, taken from p1.
                        // For a horizontal line, the text ends 0.1 width before p1 and is centered
                        // vertically on it: a 40x10 label at p1=(100,50) starts at (56,45).
                        if (baseLine.IsHorizontal)
                        {
                            pnt.X = p1.X - (int)(1.1f * size.Width);
                            pnt.Y = p1.Y - (int)(0.5f * size.Height);
                        }
                        else if (baseLine.IsVertical)
                        {
                            pnt.X = p1.X - (int)(0.5f * size.Width);
                            pnt.Y = p1.Y + (int)(0.2f * size.Height);
                        }
                        else if (baseLine.IsUpward)
                        {
                            float ang = baseLine.GetAngle(baseLine.Left);

                            if (0 < ang && ang <= 45)
                            {
                                pnt.X = p1.X - (int)(1.2f * size.Width);
                                pnt.Y = p1.Y - (int)(0.3f * size.Height);
                            }
                            else
                            {
                                pnt.X = p1.X - (int)(0.8f * size.Width);
                                pnt.Y = p1.Y + (int)(0.3f * size.Height);
                            }
                        }
                        else
                        {
                            float ang = baseLine.GetAngle(baseLine.Left);

                            if (ang >= 315)
                            {
                                pnt.X = p1.X - (int)(1.2f * size.Width);
                                pnt.Y = p1.Y - (int)(0.6f * size.Height);
                            }
                            else
                            {
                                pnt.X = p1.X - (int)(0.8f * size.Width);
                                pnt.Y = p1.Y - (int)(1.2f * size.Height);
                            }
                        }

                        g.DrawString(str, f, b, pnt);
                    }
                }
            }

            // The pen, the brush and a label font made for the zoom are released here.
            p.Dispose();
            b.Dispose();
            // The font is disposed only when the zoom branch created a new one. The collection's
            // own Font object is still in use and must not be disposed.
            if (f != m_BaseLines.Font) f.Dispose();
        }
        #endregion
    }
}
