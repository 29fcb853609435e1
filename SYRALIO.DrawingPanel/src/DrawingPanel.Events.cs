/*
 * Handles the panel's edit commands, its event raising, painting and mouse handling.
 * MoveSelectedObjects and RemoveSelectedObject work over the same per-kind selection lists, moving
 * each picked object by an offset or taking it out of its master list. The On...Drawn, Moved,
 * Copied and Selected methods wrap an index or value in event args and raise the matching event;
 * the selection ones clear the selection if a handler cancels. OnPaint draws the layers back to
 * front, with selected objects and the last-drawn layers on top. OnMouseMove and OnMouseDown share
 * m_PointBuffer, m_AreaZoomBuffer, m_Point and the drag and resize flags to show rubber bands,
 * zoom by dragging, and move or resize the control itself.
 */
namespace SYRALIO
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    public partial class DrawingPanel : PictureBox
    {
        /// <summary>
        /// Adds (x, y) in drawing units to every object in each selection list, kind by kind. Only
        /// the stored anchor points change: a circle's radius, a rectangle's or table's size and a
        /// text's content are kept. For points and lines, the coordinates kept in Info are shifted
        /// too, so both stay in step.
        /// </summary>
        public void MoveSelectedObjects(float x, float y)
        {
            // Grid and base lines shift both ends by the same offset and keep their length and
            // direction. Their Info is not touched here.
            for (int index = 0; index < m_SelectedGridLines.Count; index++)
            {
                LineObject line = m_SelectedGridLines[index];
                line.Start = new PointF(line.Start.X + x, line.Start.Y + y);
                line.End = new PointF(line.End.X + x, line.End.Y + y);
            }

            for (int index = 0; index < m_SelectedBaseLines.Count; index++)
            {
                LineObject line = m_SelectedBaseLines[index];
                line.Start = new PointF(line.Start.X + x, line.Start.Y + y);
                line.End = new PointF(line.End.X + x, line.End.Y + y);
            }

            // A point moves its position and then, through ShiftInfo, the plan coordinates in its
            // Info.
            for (int index = 0; index < m_SelectedPoints.Count; index++)
            {
                PointObject point = m_SelectedPoints[index];
                point.Point = new PointF(point.X + x, point.Y + y);
                ShiftInfo(point.Info, x, y);
            }

            // Same shift as grid lines, plus the Info keys. With offset (5, -2), a line from (0,0)
            // to (10,0) ends up from (5,-2) to (15,-2).
            for (int index = 0; index < m_SelectedLines.Count; index++)
            {
                LineObject line = m_SelectedLines[index];
                line.Start = new PointF(line.Start.X + x, line.Start.Y + y);
                line.End = new PointF(line.End.X + x, line.End.Y + y);
                ShiftInfo(line.Info, x, y);
            }

            // Each vertex is rebuilt with the offset added.
            for (int index = 0; index < m_SelectedPolylines.Count; index++)
            {
                PolylineObject polyline = m_SelectedPolylines[index];
                PointF[] points = polyline.Points;
                for (int j = 0; j < points.Length; j++)
                {
                    points[j] = new PointF(points[j].X + x, points[j].Y + y);
                }

                // Writing the array back through the setter makes the change take effect through
                // Points, whether or not the getter handed out the polyline's own array.
                polyline.Points = points;
            }

            // Only the center moves, so the radius stays the same.
            for (int index = 0; index < m_SelectedCircles.Count; index++)
            {
                CircleObject circle = m_SelectedCircles[index];
                circle.Center = new PointF(circle.Center.X + x, circle.Center.Y + y);
            }

            // An arc keeps its center and both end points, so all three get the same offset and
            // the sweep is unchanged. The ends are read through Sx, Sy, Ex and Ey and written
            // through Start and End.
            for (int index = 0; index < m_SelectedArcs.Count; index++)
            {
                ArcObject arc = m_SelectedArcs[index];
                arc.Center = new PointF(arc.Center.X + x, arc.Center.Y + y);
                arc.Start = new PointF(arc.Sx + x, arc.Sy + y);
                arc.End = new PointF(arc.Ex + x, arc.Ey + y);
            }

            // Only the top-left corner moves; the rectangle keeps its size.
            for (int index = 0; index < m_SelectedRectangles.Count; index++)
            {
                RectangleObject rect = m_SelectedRectangles[index];
                rect.LeftTop = new PointF(rect.LeftTop.X + x, rect.LeftTop.Y + y);
            }

            // Same rebuild-and-assign-back pattern as for polylines.
            for (int index = 0; index < m_SelectedPolygons.Count; index++)
            {
                PolygonObject polygon = m_SelectedPolygons[index];
                PointF[] points = polygon.Points;
                for (int j = 0; j < points.Length; j++)
                {
                    points[j] = new PointF(points[j].X + x, points[j].Y + y);
                }

                polygon.Points = points;
            }

            // Text is placed by its top-left corner alone.
            for (int index = 0; index < m_SelectedStrings.Count; index++)
            {
                StringObject text = m_SelectedStrings[index];
                text.LeftTop = new PointF(text.LeftTop.X + x, text.LeftTop.Y + y);
            }

            // Both measured ends move by the same offset, so the measured distance does not
            // change.
            for (int index = 0; index < m_SelectedDimensions.Count; index++)
            {
                DimensionObject dim = m_SelectedDimensions[index];
                dim.Start = new PointF(dim.Start.X + x, dim.Start.Y + y);
                dim.End = new PointF(dim.End.X + x, dim.End.Y + y);
            }

            // A table is placed by its top-left corner, like text.
            for (int index = 0; index < m_SelectedTables.Count; index++)
            {
                TableObject table = m_SelectedTables[index];
                table.LeftTop = new PointF(table.LeftTop.X + x, table.LeftTop.Y + y);
            }
        }

        /// <summary>
        /// Shifts by (x, y) the plan coordinates a member keeps in Info beside its geometry (SX,
        /// SY, EX, EY of a column or beam, X0..Y3 of a wall), as Stretch does, so that the 3D view
        /// and the sums, which read these keys, follow a move or a copy.
        /// </summary>
        internal static void ShiftInfo(HashtableEx info, float x, float y)
        {
            // The keys holding an X are the horizontal coordinates and get x; the others get y.
            // Keys that are not in Info are skipped, so a member that has only some of them is
            // still handled.
            foreach (string key in new string[] { "SX", "SY", "EX", "EY", "X0", "Y0", "X1", "Y1", "X2", "Y2", "X3", "Y3" })
            {
                // The stored value goes through Convert.ToSingle before the offset is added. For
                // example, SX of 100 with x = 5 is set to 105, while SY of 40 with y = -3 becomes
                // 37.
                if (info.ContainsKey(key)) info.Set(key, Convert.ToSingle(info[key]) + (key.Contains("X") ? x : y));
            }
        }

        /// <summary>
        /// Takes every selected object out of the master list of its own kind, such as m_GridLines
        /// for selected grid lines. The selection lists themselves are not emptied here.
        /// </summary>
        public void RemoveSelectedObject()
        {
            // Each kind is handled by its own loop, and the loops run in the same order as in
            // MoveSelectedObjects.
            for (int index = 0; index < m_SelectedGridLines.Count; index++)
            {
                LineObject line = m_SelectedGridLines[index];
                m_GridLines.Remove(line);
            }

            for (int index = 0; index < m_SelectedBaseLines.Count; index++)
            {
                LineObject line = m_SelectedBaseLines[index];
                m_BaseLines.Remove(line);
            }

            for (int index = 0; index < m_SelectedPoints.Count; index++)
            {
                PointObject point = m_SelectedPoints[index];
                m_Points.Remove(point);
            }

            for (int index = 0; index < m_SelectedLines.Count; index++)
            {
                LineObject line = m_SelectedLines[index];
                m_Lines.Remove(line);
            }

            for (int index = 0; index < m_SelectedPolylines.Count; index++)
            {
                PolylineObject polyline = m_SelectedPolylines[index];
                m_Polylines.Remove(polyline);
            }

            for (int index = 0; index < m_SelectedCircles.Count; index++)
            {
                CircleObject circle = m_SelectedCircles[index];
                m_Circles.Remove(circle);
            }

            for (int index = 0; index < m_SelectedArcs.Count; index++)
            {
                ArcObject arc = m_SelectedArcs[index];
                m_Arcs.Remove(arc);
            }

            for (int index = 0; index < m_SelectedRectangles.Count; index++)
            {
                RectangleObject rect = m_SelectedRectangles[index];
                m_Rectangles.Remove(rect);
            }

            for (int index = 0; index < m_SelectedPolygons.Count; index++)
            {
                PolygonObject polygon = m_SelectedPolygons[index];
                m_Polygons.Remove(polygon);
            }

            for (int index = 0; index < m_SelectedStrings.Count; index++)
            {
                StringObject text = m_SelectedStrings[index];
                m_Strings.Remove(text);
            }

            for (int index = 0; index < m_SelectedDimensions.Count; index++)
            {
                DimensionObject dim = m_SelectedDimensions[index];
                m_Dimensions.Remove(dim);
            }

            for (int index = 0; index < m_SelectedTables.Count; index++)
            {
                TableObject table = m_SelectedTables[index];
                m_Tables.Remove(table);
            }
        }

        /// <summary>
        /// Every On...Drawn method follows this pattern: it wraps the index of the new object in
        /// ObjectDrawnEventArgs and raises the matching event. With no subscribers, the
        /// null-conditional call does nothing.
        /// </summary>
        protected virtual void OnPointDrawn(int index)
        {
            ObjectDrawnEventArgs args = new ObjectDrawnEventArgs(index);
            PointDrawn?.Invoke(this, args);
        }

        protected virtual void OnBaseLineDrawn(int index)
        {
            ObjectDrawnEventArgs args = new ObjectDrawnEventArgs(index);
            BaseLineDrawn?.Invoke(this, args);
        }

        protected virtual void OnLineDrawn(int index)
        {
            ObjectDrawnEventArgs args = new ObjectDrawnEventArgs(index);
            LineDrawn?.Invoke(this, args);
        }

        protected virtual void OnPolylineDrawn(int index)
        {
            ObjectDrawnEventArgs args = new ObjectDrawnEventArgs(index);
            PolylineDrawn?.Invoke(this, args);
        }

        protected virtual void OnCircleDrawn(int index)
        {
            ObjectDrawnEventArgs args = new ObjectDrawnEventArgs(index);
            CircleDrawn?.Invoke(this, args);
        }

        protected virtual void OnArcDrawn(int index)
        {
            ObjectDrawnEventArgs args = new ObjectDrawnEventArgs(index);
            ArcDrawn?.Invoke(this, args);
        }

        protected virtual void OnRectangleDrawn(int index)
        {
            ObjectDrawnEventArgs args = new ObjectDrawnEventArgs(index);
            RectangleDrawn?.Invoke(this, args);
        }

        protected virtual void OnPolygonDrawn(int index)
        {
            ObjectDrawnEventArgs args = new ObjectDrawnEventArgs(index);
            PolygonDrawn?.Invoke(this, args);
        }

        protected virtual void OnStringDrawn(int index)
        {
            ObjectDrawnEventArgs args = new ObjectDrawnEventArgs(index);
            StringDrawn?.Invoke(this, args);
        }

        protected virtual void OnDimensionDrawn(int index)
        {
            ObjectDrawnEventArgs args = new ObjectDrawnEventArgs(index);
            DimensionDrawn?.Invoke(this, args);
        }

        protected virtual void OnTableDrawn(int index)
        {
            ObjectDrawnEventArgs args = new ObjectDrawnEventArgs(index);
            TableDrawn?.Invoke(this, args);
        }

        /// <summary>
        /// Passes the picked vertex to subscribers of LineStartPointed.
        /// </summary>
        protected virtual void OnVertexPointed(PointF point)
        {
            VertexPointedEventArgs args = new VertexPointedEventArgs(point);
            LineStartPointed?.Invoke(this, args);
        }

        /// <summary>
        /// The moved object's index goes to subscribers through ObjectMovedEventArgs.
        /// </summary>
        protected virtual void OnPointMoved(int index)
        {
            ObjectMovedEventArgs args = new ObjectMovedEventArgs(index);
            PointMoved?.Invoke(this, args);
        }

        /// <summary>
        /// For lines, the args also carry whether the line's direction was reversed, next to its
        /// index.
        /// </summary>
        protected virtual void OnLineMoved(int index, bool reversed)
        {
            ObjectMovedEventArgs args = new ObjectMovedEventArgs(index, reversed);
            LineMoved?.Invoke(this, args);
        }

        /// <summary>
        /// Copy events mirror the move events, with index and, for lines, the reversed flag.
        /// </summary>
        protected virtual void OnPointCopied(int index)
        {
            ObjectCopiedEventArgs args = new ObjectCopiedEventArgs(index);
            PointCopied?.Invoke(this, args);
        }

        protected virtual void OnLineCopied(int index, bool reversed)
        {
            ObjectCopiedEventArgs args = new ObjectCopiedEventArgs(index, reversed);
            LineCopied?.Invoke(this, args);
        }

        /// <summary>
        /// A subscriber can set Cancel to refuse the selection. The panel then drops every selected
        /// object and asks for a repaint, so the highlight disappears.
        /// </summary>
        protected virtual void OnObjectSelected()
        {
            ObjectSelectedEventArgs args = new ObjectSelectedEventArgs();
            ObjectSelected?.Invoke(this, args);

            if (args.Cancel)
            {
                this.ClearSelectedObject();
                this.Invalidate();
            }
        }

        /// <summary>
        /// All the kind-specific selection raisers below work the same way, passing the index of
        /// the picked object and dropping the whole selection on Cancel.
        /// </summary>
        protected virtual void OnGridLineSelected(int index)
        {
            ObjectSelectedEventArgs args = new ObjectSelectedEventArgs(index);
            GridLineSelected?.Invoke(this, args);

            if (args.Cancel)
            {
                this.ClearSelectedObject();
                this.Invalidate();
            }
        }

        protected virtual void OnBaseLineSelected(int index)
        {
            ObjectSelectedEventArgs args = new ObjectSelectedEventArgs(index);
            BaseLineSelected?.Invoke(this, args);

            if (args.Cancel)
            {
                this.ClearSelectedObject();
                this.Invalidate();
            }
        }

        protected virtual void OnPointSelected(int index)
        {
            ObjectSelectedEventArgs args = new ObjectSelectedEventArgs(index);
            PointSelected?.Invoke(this, args);

            if (args.Cancel)
            {
                this.ClearSelectedObject();
                this.Invalidate();
            }
        }

        protected virtual void OnLineSelected(int index)
        {
            ObjectSelectedEventArgs args = new ObjectSelectedEventArgs(index);
            LineSelected?.Invoke(this, args);

            if (args.Cancel)
            {
                this.ClearSelectedObject();
                this.Invalidate();
            }
        }

        protected virtual void OnPolylineSelected(int index)
        {
            ObjectSelectedEventArgs args = new ObjectSelectedEventArgs(index);
            PolylineSelected?.Invoke(this, args);

            if (args.Cancel)
            {
                this.ClearSelectedObject();
                this.Invalidate();
            }
        }

        protected virtual void OnCircleSelected(int index)
        {
            ObjectSelectedEventArgs args = new ObjectSelectedEventArgs(index);
            CircleSelected?.Invoke(this, args);

            if (args.Cancel)
            {
                this.ClearSelectedObject();
                this.Invalidate();
            }
        }

        protected virtual void OnArcSelected(int index)
        {
            ObjectSelectedEventArgs args = new ObjectSelectedEventArgs(index);
            ArcSelected?.Invoke(this, args);

            if (args.Cancel)
            {
                this.ClearSelectedObject();
                this.Invalidate();
            }
        }

        protected virtual void OnRectangleSelected(int index)
        {
            ObjectSelectedEventArgs args = new ObjectSelectedEventArgs(index);
            RectangleSelected?.Invoke(this, args);

            if (args.Cancel)
            {
                this.ClearSelectedObject();
                this.Invalidate();
            }
        }

        protected virtual void OnPolygonSelected(int index)
        {
            ObjectSelectedEventArgs args = new ObjectSelectedEventArgs(index);
            PolygonSelected?.Invoke(this, args);

            if (args.Cancel)
            {
                this.ClearSelectedObject();
                this.Invalidate();
            }
        }

        protected virtual void OnStringSelected(int index)
        {
            ObjectSelectedEventArgs args = new ObjectSelectedEventArgs(index);
            StringSelected?.Invoke(this, args);

            if (args.Cancel)
            {
                this.ClearSelectedObject();
                this.Invalidate();
            }
        }

        protected virtual void OnDimensionSelected(int index)
        {
            ObjectSelectedEventArgs args = new ObjectSelectedEventArgs(index);
            DimensionSelected?.Invoke(this, args);

            if (args.Cancel)
            {
                this.ClearSelectedObject();
                this.Invalidate();
            }
        }
        protected virtual void OnTableSelected(int index)
        {
            ObjectSelectedEventArgs args = new ObjectSelectedEventArgs(index);
            TableSelected?.Invoke(this, args);

            if (args.Cancel)
            {
                this.ClearSelectedObject();
                this.Invalidate();
            }
        }

        /// <summary>
        /// Reports the two lines that take part in a trim.
        /// </summary>
        protected virtual void OnFinishTrimming(LineObject line1, LineObject line2)
        {
            FinishTrimmingEventArgs args = new FinishTrimmingEventArgs(line1, line2);
            FinishTrimming?.Invoke(this, args);
        }

        /// <summary>
        /// This overload also passes the arc that takes part in the trim.
        /// </summary>
        protected virtual void OnFinishTrimming(LineObject line1, LineObject line2, ArcObject arc)
        {
            FinishTrimmingEventArgs args = new FinishTrimmingEventArgs(line1, line2, arc);
            FinishTrimming?.Invoke(this, args);
        }

        /// <summary>
        /// Hands the finished measurement result to subscribers.
        /// </summary>
        protected virtual void OnFinishMeasuring(float result)
        {
            FinishMeasuringEventArgs args = new FinishMeasuringEventArgs(result);
            FinishMeasuring?.Invoke(this, args);
        }

        /// <summary>
        /// Both stack events carry no data, so subscribers must read the stacks themselves.
        /// </summary>
        protected virtual void OnUndoStackChanged()
        {
            EventArgs args = new EventArgs();
            UndoStackChanged?.Invoke(this, args);
        }

        protected virtual void OnRedoStackChanged()
        {
            EventArgs args = new EventArgs();
            RedoStackChanged?.Invoke(this, args);
        }

        /// <summary>
        /// Paints the whole drawing back to front, so that later calls end up on top of earlier
        /// ones.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // UpdateRatio runs first so that every draw call below works with the current scale.
            this.UpdateRatio();
            // Both rubber bands are erased before anything is drawn, so a band left from the last
            // mouse move is not kept over the fresh paint. OnMouseMove draws it again on the next
            // move.
            m_LineRubberBand.Erase();
            m_RectRubberBand.Erase();

            // In the default mode, lines and text are drawn without smoothing. Every other mode
            // uses anti-aliasing for both.
            if (m_DrawingMode == DrawingModeEnum.Default)
            {
                e.Graphics.SmoothingMode = SmoothingMode.Default;
                e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            }
            else
            {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            }

            // The background image goes down first, then grid and base lines, polylines, guides,
            // and then the ordinary entities. Passing null as the layer argument is the normal
            // full pass.
            this.DrawImage(e.Graphics);
            this.DrawGridLines(e.Graphics);
            this.DrawBaseLines(e.Graphics);
            this.DrawPolylines(e.Graphics, null);
            this.DrawGuideStrings(e.Graphics);
            this.DrawGuidePolygons(e.Graphics);
            this.DrawGuideRectangles(e.Graphics);
            this.DrawGuideLines(e.Graphics);
            this.DrawGuideLines(e.Graphics);
            this.DrawGuidePoints(e.Graphics);
            this.DrawPolygons(e.Graphics, null);
            this.DrawRectangles(e.Graphics, null);
            this.DrawCircles(e.Graphics, null);
            this.DrawArcs(e.Graphics, null);
            this.DrawLines(e.Graphics, null);
            this.DrawPoints(e.Graphics, null);
            this.DrawStrings(e.Graphics, null);
            this.DrawDimensions(e.Graphics, null);
            this.DrawTables(e.Graphics, null);
            // Highlights for selected objects are painted after all the entities, so they stay
            // visible over them.
            this.DrawSelectedGridLines(e.Graphics);
            this.DrawSelectedBaseLines(e.Graphics);
            this.DrawSelectedPolygons(e.Graphics);
            this.DrawSelectedRectangles(e.Graphics);
            this.DrawSelectedCircles(e.Graphics);
            this.DrawSelectedArcs(e.Graphics);
            this.DrawSelectedPolylines(e.Graphics);
            this.DrawSelectedLines(e.Graphics);
            this.DrawSelectedPoints(e.Graphics);
            this.DrawSelectedStrings(e.Graphics);
            this.DrawSelectedDimensions(e.Graphics);
            this.DrawSelectedTables(e.Graphics);

            // When last-draw layers exist, the same draw methods run again with those layer sets
            // instead of null. These are painted last of all, on top of the selection highlights.
            if (m_ExistLastDraw)
            {
                if (m_LastDrawPointLayers != null) this.DrawPoints(e.Graphics, m_LastDrawPointLayers);
                if (m_LastDrawLineLayers != null) this.DrawLines(e.Graphics, m_LastDrawLineLayers);
                if (m_LastDrawPolylineLayers != null) this.DrawPolylines(e.Graphics, m_LastDrawPolylineLayers);
                if (m_LastDrawCircleLayers != null) this.DrawCircles(e.Graphics, m_LastDrawCircleLayers);
                if (m_LastDrawArcLayers != null) this.DrawArcs(e.Graphics, m_LastDrawArcLayers);
                if (m_LastDrawRectangleLayers != null) this.DrawRectangles(e.Graphics, m_LastDrawRectangleLayers);
                if (m_LastDrawPolygonLayers != null) this.DrawPolygons(e.Graphics, m_LastDrawPolygonLayers);
                if (m_LastDrawStringLayers != null) this.DrawStrings(e.Graphics, m_LastDrawStringLayers);
                if (m_LastDrawDimensionLayers != null) this.DrawDimensions(e.Graphics, m_LastDrawDimensionLayers);
                if (m_LastDrawTableLayers != null) this.DrawTables(e.Graphics, m_LastDrawTableLayers);
            }
        }

        /// <summary>
        /// After a resize, the rubber bands are erased and the whole panel is repainted at its new
        /// size.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            m_LineRubberBand.Erase();
            m_RectRubberBand.Erase();
            this.Invalidate();
        }

        /// <summary>
        /// While the mouse moves, this draws the rubber band for the current mode, and it also
        /// resizes or moves the control itself when that is allowed. During area or drag zoom, only
        /// the zoom rectangle is drawn.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Point prev;
            // curr is in control pixels. The buffered points are kept in drawing coordinates and
            // go through ConvertToUcs before being compared with it.
            Point curr = new Point(e.X, e.Y);

            // Mode feedback, resizing and moving happen only when no zoom is in progress.
            if (false == m_AreaZoom && false == m_DragZoom)
            {
                switch (m_Mode)
                {
                    // The selection-type modes stretch a rectangle from the first clicked point to
                    // the cursor.
                    case ModeEnum.SelectEntities:
                    case ModeEnum.MoveEntities:
                    case ModeEnum.CopyEntities:
                    case ModeEnum.RemoveEntities:
                    case ModeEnum.Stretch:
                        if (m_PointBuffer.Count > 0)
                        {
                            prev = this.ConvertToUcs(m_PointBuffer[0].Point);
                            m_RectRubberBand.Draw(prev, curr);
                        }
                        break;

                    // These modes draw a line from the first buffered point.
                    case ModeEnum.DrawBaseLine:
                    case ModeEnum.DrawLine:
                    case ModeEnum.PMovePoint:
                    case ModeEnum.PCopyPoint:
                    case ModeEnum.MeasuringPtoP:
                        if (m_PointBuffer.Count > 0)
                        {
                            prev = this.ConvertToUcs(m_PointBuffer[0].Point);

                            // With m_RightAngle set, the band snaps along the longer axis. From
                            // prev (10,10) to curr (50,20), dx = 40 is larger than dy = 10, so the
                            // end becomes (50,10). On a tie the band is vertical.
                            if (m_RightAngle)
                            {
                                if (Math.Abs(curr.X - prev.X) > Math.Abs(curr.Y - prev.Y))
                                {
                                    Point point = new Point(curr.X, prev.Y);
                                    m_LineRubberBand.Draw(prev, point);
                                }
                                else
                                {
                                    Point point = new Point(prev.X, curr.Y);
                                    m_LineRubberBand.Draw(prev, point);
                                }
                            }
                            else
                            {
                                m_LineRubberBand.Draw(prev, curr);
                            }
                        }
                        break;

                    // For line moves and copies, the band starts at the most recent buffered point
                    // rather than the first one.
                    case ModeEnum.PMoveLine:
                    case ModeEnum.PCopyLine:
                        if (m_PointBuffer.Count > 0)
                        {
                            prev = this.ConvertToUcs(m_PointBuffer[m_PointBuffer.Count - 1].Point);
                            if (m_RightAngle)
                            {
                                if (Math.Abs(curr.X - prev.X) > Math.Abs(curr.Y - prev.Y))
                                {
                                    Point point = new Point(curr.X, prev.Y);
                                    m_LineRubberBand.Draw(prev, point);
                                }
                                else
                                {
                                    Point point = new Point(prev.X, curr.Y);
                                    m_LineRubberBand.Draw(prev, point);
                                }
                            }
                            else
                            {
                                m_LineRubberBand.Draw(prev, curr);
                            }
                        }
                        break;

                    // Cross lines and rectangles show their box from the first corner to the
                    // cursor.
                    case ModeEnum.DrawCrossLine:
                    case ModeEnum.DrawRectangle:
                        if (m_PointBuffer.Count > 0)
                        {
                            prev = this.ConvertToUcs(m_PointBuffer[0].Point);
                            m_RectRubberBand.Draw(prev, curr);
                        }
                        break;

                    // Multi-vertex tools draw the next segment from the last vertex placed, with
                    // the same right-angle snapping.
                    case ModeEnum.DrawPolyline:
                    case ModeEnum.DrawPolygon:
                    case ModeEnum.MeasuringArea:
                        if (m_PointBuffer.Count > 0)
                        {
                            prev = this.ConvertToUcs(m_PointBuffer[m_PointBuffer.Count - 1].Point);

                            if (m_RightAngle)
                            {
                                if (Math.Abs(curr.X - prev.X) > Math.Abs(curr.Y - prev.Y))
                                {
                                    Point point = new Point(curr.X, prev.Y);
                                    m_LineRubberBand.Draw(prev, point);
                                }
                                else
                                {
                                    Point point = new Point(prev.X, curr.Y);
                                    m_LineRubberBand.Draw(prev, point);
                                }
                            }
                            else
                            {
                                m_LineRubberBand.Draw(prev, curr);
                            }
                        }
                        break;

                    // The box shows the text's measured extent at the cursor before it is placed.
                    case ModeEnum.DrawString:
                    case ModeEnum.MoveString:
                    case ModeEnum.CopyString:
                        if (m_StringBuffer.Count > 0)
                        {
                            // A short-lived Graphics from the control is used only for
                            // MeasureString, and it is disposed right after.
                            Graphics g = this.CreateGraphics();
                            SizeF size = g.MeasureString(m_StringBuffer[0].Text, m_StringBuffer[0].Font);
                            g.Dispose();

                            Point start;
                            Size extent;
                            // Any nonzero Angle is treated as vertical text: width and height
                            // swap, and the box reaches upward from the cursor. For text measuring
                            // 80 x 14, the box is 14 wide and 80 tall, with its top at curr.Y -
                            // 80.
                            if (m_StringBuffer[0].Angle == 0)
                            {
                                extent = new Size((int)size.Width, (int)size.Height);
                                start = new Point(curr.X, curr.Y);
                            }
                            else
                            {
                                extent = new Size((int)size.Height, (int)size.Width);
                                start = new Point(curr.X, curr.Y - extent.Height);
                            }

                            Rectangle rect = new Rectangle(start, extent);
                            m_RectRubberBand.Draw(rect);
                        }
                        break;

                    // The table's outline follows the cursor, with the cursor at its top-left
                    // corner.
                    case ModeEnum.DrawTable:
                    case ModeEnum.MoveTable:
                        if (m_TableTemp != null)
                        {
                            Point start = new Point(curr.X, curr.Y);
                            SizeF size = m_TableTemp.Size;
                            // The table size is in drawing units, so it is converted to pixels
                            // before the rectangle is built.
                            Size extent = this.ConvertToUcs(size);

                            Rectangle rect = new Rectangle(start, extent);
                            m_RectRubberBand.Draw(rect);
                        }
                        break;
                }

                // m_MousePos names the grabbed edge or corner. Left and top edges move the
                // control's position and shrink its size by the same delta, which keeps the
                // opposite edge where it was.
                if (m_AllowResize)
                {
                    Cursor.Current = this.GetCursor(e.X, e.Y);
                    if (m_IsResizable)
                    {
                        if (m_MousePos == "LeftTop")
                        {
                            this.Left = this.Left + (e.X - m_Point.X);
                            this.Top = this.Top + (e.Y - m_Point.Y);
                            this.Width = this.Width - (e.X - m_Point.X);
                            this.Height = this.Height - (e.Y - m_Point.Y);
                        }
                        else if (m_MousePos == "LeftBottom")
                        {
                            this.Left = this.Left + (e.X - m_Point.X);
                            this.Width = this.Width - (e.X - m_Point.X);
                            this.Height = this.Height + (e.Y - m_Point.Y);
                        }
                        else if (m_MousePos == "RightTop")
                        {
                            this.Top = this.Top + (e.Y - m_Point.Y);
                            this.Width = this.Width + (e.X - m_Point.X);
                            this.Height = this.Height - (e.Y - m_Point.Y);
                        }
                        else if (m_MousePos == "RightBottom")
                        {
                            // Right and bottom edges only grow or shrink the size. For example,
                            // m_Point.X = 100 and e.X = 104 add 4 to Width.
                            this.Width = (e.X - m_Point.X) + this.Width;
                            this.Height = (e.Y - m_Point.Y) + this.Height;
                        }
                        else if (m_MousePos == "Left")
                        {
                            this.Left = this.Left + (e.X - m_Point.X);
                            this.Width = this.Width - (e.X - m_Point.X);
                        }
                        else if (m_MousePos == "Right")
                        {
                            this.Width = (e.X - m_Point.X) + this.Width;
                        }
                        else if (m_MousePos == "Top")
                        {
                            this.Top = this.Top + (e.Y - m_Point.Y);
                            this.Height = this.Height - (e.Y - m_Point.Y);
                        }
                        else if (m_MousePos == "Bottom")
                        {
                            this.Height = (e.Y - m_Point.Y) + this.Height;
                        }
                        // The grab point is reset to the current position after every step, so the
                        // next delta is counted from here.
                        m_Point.X = e.X;
                        m_Point.Y = e.Y;
                    }
                }
                // m_Point is not updated while moving. The mouse coordinates are relative to the
                // control, and the control moves along with the cursor, so the grab point stays at
                // the same spot inside it.
                if (m_AllowMove)
                {
                    if (true == m_IsDragable)
                    {
                        m_IsMoving = true;
                        this.Left = this.Left + (e.X - m_Point.X);
                        this.Top = this.Top + (e.Y - m_Point.Y);
                    }
                }
            }
            else
            {
                // Nothing is drawn until a zoom start point has been recorded. Once it has, the
                // zoom rectangle stretches from that point to the cursor.
                if (m_AreaZoomBuffer.Count == 0) return;
                prev = this.ConvertToUcs(m_AreaZoomBuffer[0].Point);
                m_RectRubberBand.Draw(prev, curr);
            }
        }

        /// <summary>
        /// Pressing both buttons, in either order, starts a drag zoom from the pressed point. With
        /// the left button alone, it can also prepare a resize or a move of the control.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (MouseButtons.Left == e.Button)
            {
                // Control.MouseButtons gives the buttons held right now, so this asks whether the
                // right button was already down when the left one was pressed.
                if (MouseButtons.Right == (Control.MouseButtons & MouseButtons.Right))
                {
                    m_DragZoom = true;
                    m_AreaZoomBuffer.Clear();
                    Point point = new Point(e.X, e.Y);
                    // The zoom start is kept in drawing coordinates. OnMouseMove converts it back
                    // to pixels for the rubber band.
                    PointF wcsPoint = this.ConvertToWcs(point);
                    m_AreaZoomBuffer.Add(wcsPoint);
                }
            }
            else if (MouseButtons.Right == e.Button)
            {
                // Mirror case: the right button is pressed while the left one is already held.
                if (MouseButtons.Left == (Control.MouseButtons & MouseButtons.Left))
                {
                    m_DragZoom = true;
                    m_AreaZoomBuffer.Clear();
                    Point point = new Point(e.X, e.Y);
                    PointF wcsPoint = this.ConvertToWcs(point);
                    m_AreaZoomBuffer.Add(wcsPoint);
                }
            }
            // The cursor GetCursor returns for the press point decides between the two: the
            // default cursor means no resize, and any other cursor means a resize from there.
            // m_IsDragable is set either way.
            if (m_AllowResize)
            {
                if (MouseButtons.Left == e.Button)
                {
                    Cursor.Current = this.GetCursor(e.X, e.Y);
                    m_Cursor = Cursor.Current;
                    m_IsDragable = true;
                    if (Cursors.Default == Cursor.Current)
                        m_IsResizable = false;
                    else
                        m_IsResizable = true;
                    m_Point.X = e.X;
                    m_Point.Y = e.Y;
                }
            }
            // A move starts only when m_MousePos is empty, so no edge is in play. The press point
            // becomes the fixed grab point that OnMouseMove measures against.
            if (m_AllowMove)
            {
                if (MouseButtons.Left == e.Button)
                {
                    if (m_MousePos == string.Empty)
                    {
                        m_IsDragable = true;
                        this.Cursor = Cursors.Hand;
                        m_Point.X = e.X;
                        m_Point.Y = e.Y;
                        return;
                    }
                }
            }
        }
    }
}
