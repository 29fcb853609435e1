/*
 * Handles events raised by dp after the user draws or selects a grid line, point, line, rectangle
 * or polygon, and turns each one into an edit of the structural model. Draw handlers check that
 * the property panel matching m_Mode (column, footing, beam, wall or slab) is open and valid. That
 * panel then builds the finished object from the drawn shape, which gets a new id and is put back
 * in place; with no open panel the shape is dropped. Select handlers branch on dp.Mode: selecting
 * opens a property panel or reassigns a floor or wall outside side, move and copy ask for an
 * offset through frmDistance, and remove deletes the object. Move and copy share m_PrevX and
 * m_PrevY as the last used offset, and every handler calls SetLayerStatus in its finally block.
 */
using SYRALIO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RCD
{
    public partial class frmDesigner : System.Windows.Forms.Form
    {
        /// <summary>
        /// Acts on the grid line at e.Index in dp.BaseLines according to dp.Mode: it moves the line
        /// by an entered offset, copies it under a new name, or removes it. Modes other than these
        /// three skip every case, so only the finally block runs. A thrown exception is shown as a
        /// warning. The finally block then disposes the dialog, clears the selection, refreshes
        /// layer status and restores the cursor.
        /// </summary>
        private void dp_BaseLineSelected(object sender, ObjectSelectedEventArgs e)
        {
            // Declared outside the try so the finally block can dispose whichever dialog was
            // created. It stays null in the remove branch, and also when an exception happens
            // before the dialog is built.
            frmDistance form = null;

            try
            {
                this.Cursor = Cursors.WaitCursor;

                // The line is fetched before the switch, so an index outside dp.BaseLines throws
                // into the catch block and no branch runs.
                LineObject line = dp.BaseLines[e.Index];

                switch (dp.Mode)
                {
                    case ModeEnum.MoveBaseLine:
                        #region SelectedMove

                        // A fresh frmDistance is built for each selection and disposed in finally.
                        // No dialog state carries over apart from the offset pre-filled from
                        // m_PrevX or m_PrevY.
                        form = new frmDistance();
                        form.Text = Application.ProductName + "：移動";
                        form.Prompt = "移動距離を入力して下さい。";
                        form.ShowBaseLineName = false;
                        // A horizontal grid line can only move along Y and a vertical one only
                        // along X. The other axis is disabled so the line stays axis-aligned.
                        if (line.IsHorizontal)
                        {
                            form.XEnabled = false;
                            form.Y = m_PrevY;
                        }
                        else
                        {
                            form.YEnabled = false;
                            form.X = m_PrevX;
                        }
                        // ShowDialog is modal, so the code below runs only after the user closes
                        // the dialog. The outcome is read from the dialog's Cancel property rather
                        // than from the returned DialogResult.
                        form.ShowDialog();
                        if (!form.Cancel)
                        {
                            // Example: for a horizontal line with m_PrevY at 3000, the dialog
                            // opens showing 3000. If the user accepts, Move shifts line e.Index by
                            // (mx, 3000), and m_PrevY stays 3000 for the next dialog.
                            float mx = form.X;
                            float my = form.Y;
                            // A zero offset exits before Move, leaving m_PrevX/m_PrevY unchanged;
                            // the finally block still clears the selection. The same early exit
                            // appears in every move and copy branch.
                            if (mx == 0 && my == 0) return;
                            // The move is addressed by index, unlike the point, line and polygon
                            // handlers, which pass the object itself.
                            dp.BaseLines.Move(e.Index, mx, my);
                            // The last non-zero offset is remembered and pre-filled the next time
                            // a move or copy dialog opens, so repeated steps by the same distance
                            // need no retyping.
                            m_PrevX = mx;
                            m_PrevY = my;
                        }
                        else
                        {
                            // Setting e.Cancel tells the drawing control that the user abandoned
                            // the operation.
                            e.Cancel = true;
                        }
                        #endregion
                        break;
                    // Mirrors the move branch, but also asks for a name and adds a new line
                    // instead of shifting the selected one.
                    case ModeEnum.CopyBaseLine:
                        #region SelectedCopy

                        form = new frmDistance();
                        form.Text = Application.ProductName + "：複写";

                        // Only true grid lines get a name field when copied; sub-lines are
                        // unnamed.
                        if (m_Mode == SelectedModeEnum.BaseLine)
                        {
                            form.Prompt = "複写距離と通り芯名称を入力して下さい。";
                            form.ShowBaseLineName = true;
                            // The name field starts from the selected line's own name, for the
                            // user to edit.
                            form.BaseLineName = line.Name;
                        }
                        else
                        {
                            form.Prompt = "複写距離を入力して下さい。";
                            form.ShowBaseLineName = false;
                        }

                        // Same axis lock as the move branch, so the copy stays parallel to its
                        // source line.
                        if (line.IsHorizontal)
                        {
                            form.XEnabled = false;
                            form.Y = m_PrevY;
                        }
                        else
                        {
                            form.YEnabled = false;
                            form.X = m_PrevX;
                        }
                        form.ShowDialog();
                        if (!form.Cancel)
                        {
                            float mx = form.X;
                            float my = form.Y;
                            if (mx == 0 && my == 0) return;
                            // In sub-line mode the name field is hidden and not pre-filled here,
                            // so Copy receives whatever BaseLineName the dialog holds.
                            this.dp.BaseLines.Copy(e.Index, mx, my, form.BaseLineName);
                            // Copy is expected to append the new line, so the last element is
                            // taken as the copy. This relies on Copy adding at the end of the
                            // collection.
                            LineObject line2 = this.dp.BaseLines[this.dp.BaseLines.Count - 1];
                            // A copy made in sub-line mode is restyled onto the SubLine layer with
                            // a thin black dash-dot-dot pen, so it is not drawn like a grid line.
                            if (m_Mode == SelectedModeEnum.SubLine)
                            {
                                // The layer is stored as the enum member's name in string form, so
                                // it matches layers named after LayerEnum.SubLine.
                                line2.Layer = LayerEnum.SubLine.ToString();
                                line2.Color = System.Drawing.Color.Black;
                                line2.Style = System.Drawing.Drawing2D.DashStyle.DashDotDot;
                                line2.Width = 1;
                            }
                            m_PrevX = mx;
                            m_PrevY = my;
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                        #endregion
                        break;
                    case ModeEnum.RemoveBaseLine:
                        #region SelectedDelete
                        // Grid-line removal goes by index and opens no dialog. form stays null, so
                        // finally has nothing to dispose.
                        dp.BaseLines.Remove(e.Index);
                        #endregion
                        break;
                }
            }
            catch (Exception ex)
            {
                // Steps that ran before the exception, such as a completed Move or Copy, are not
                // undone. The message only reports the failure.
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // The finally block runs even after the early return on a zero offset. The dialog
                // is always disposed and the selection always cleared.
                if (form != null) form.Dispose();

                // Clearing the selection here means the next click on dp starts from an empty
                // selection after success, cancel, a zero offset or an error alike.
                this.dp.ClearSelectedObject();
                this.SetLayerStatus();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Finishes a point that the user has just drawn in dp. In Column mode the open column
        /// panel turns it into a column object, and in Footing mode the open footing panel turns it
        /// into a footing polygon. In any other m_Mode the drawn point is left as it is. When the
        /// required panel is closed, or its input fails Check, the drawn point is removed.
        /// </summary>
        private void dp_PointDrawn(object sender, ObjectDrawnEventArgs e)
        {
            try
            {
                // The point is read before the cursor changes. If the index is bad, the exception
                // goes to catch and finally still resets the cursor.
                PointObject point = this.dp.Points[e.Index];
                this.Cursor = Cursors.WaitCursor;

                if (m_Mode == SelectedModeEnum.Column)
                {
                    if (m_FormColumn != null && !m_FormColumn.IsDisposed)
                    {
                        // Check runs before anything is changed, so rejected input removes only
                        // the temporary point. The return still passes through finally, which
                        // refreshes layer status and restores the cursor.
                        if (!m_FormColumn.Check())
                        {
                            MessageBox.Show("入力に不備があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            dp.Points.Remove(point);
                            return;
                        }

                        // An optional offset from the column panel shifts the point before it is
                        // handed to the form, so the stored column sits at the offset position
                        // rather than at the clicked one.
                        if (m_FormColumn.Mx != 0 || m_FormColumn.My != 0)
                        {
                            dp.Points.Move(point, m_FormColumn.Mx, m_FormColumn.My);
                        }

                        // The order matters here. The form receives the drawn point first, then
                        // returns the finished object, which gets a fresh id one above the current
                        // maximum and replaces the drawn point at the same index.
                        m_FormColumn.Point = point;
                        point = m_FormColumn.Object;
                        // The floor is derived from the layer of the object the panel returned.
                        // Example: layer "Column_3F" gives a "Floor" entry of "3F". A layer
                        // without the prefix is stored whole.
                        point.Info.Set("Floor", point.Layer.Replace("Column_", ""));
                        // GetMaxId is read before the replacement below. Example: if the highest
                        // id in use is 41, the new column gets 42.
                        point.Id = dp.GetMaxId() + 1;
                        // The finished object replaces the drawn point at e.Index, so the point
                        // list keeps the same count and order.
                        dp.Points[e.Index] = point;
                    }
                    else
                    {
                        // With no open column panel there are no properties to apply, so the
                        // temporary point is discarded.
                        dp.Points.Remove(point);
                    }
                }
                else if (m_Mode == SelectedModeEnum.Footing)
                {
                    // Footings follow the same open-panel and Check rules as columns, but no panel
                    // offset is applied here.
                    if (m_FormFooting != null && !m_FormFooting.IsDisposed)
                    {
                        if (!m_FormFooting.Check())
                        {
                            MessageBox.Show("入力に不備があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            dp.Points.Remove(point);
                            return;
                        }

                        // A footing is stored as a polygon around the clicked point. The drawn
                        // point is converted, keeps its pen and layer, and is then removed from
                        // the point list, so only the polygon remains.
                        SYRALIO.PolygonObject polygon = point.ToPolygonObject();
                        polygon.Layer = point.Layer;
                        polygon.Color = point.Color;
                        polygon.Width = point.Width;
                        polygon.Style = point.Style;
                        dp.Polygons.Add(polygon);
                        dp.Points.Remove(point);

                        // point.Point is read after the point has been removed from the list. The
                        // local reference still holds the centre the form needs.
                        m_FormFooting.Center = point.Point;
                        m_FormFooting.Polygon = polygon;
                        // The footing panel returns the finished polygon only after it has
                        // received both the centre and the converted polygon, so both properties
                        // are set before Object is read.
                        polygon = m_FormFooting.Object;

                        // Example: with 57 as the highest id, the footing gets 58.
                        polygon.Id = dp.GetMaxId() + 1;
                        // The footing polygon was appended just above, so the last slot is the one
                        // to overwrite with the finished object.
                        dp.Polygons[dp.Polygons.Count - 1] = polygon;
                    }
                    else
                    {
                        // With no open footing panel the point is removed and no polygon is
                        // created.
                        dp.Points.Remove(point);
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Layer status is refreshed on every exit, including the early returns after a
                // failed Check.
                this.SetLayerStatus();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Finishes a line that the user has just drawn in dp. Beam mode hands it to the beam panel
        /// and Wall mode to the wall panel. Each validates with Check, applies the panel's Mx/My
        /// offset, builds the finished object, derives the floor from the layer prefix, assigns the
        /// next id and writes the result back at e.Index. In other modes the line stays as drawn,
        /// and it is removed when the panel is closed or rejects its input.
        /// </summary>
        private void dp_LineDrawn(object sender, ObjectDrawnEventArgs e)
        {
            try
            {
                LineObject line = this.dp.Lines[e.Index];
                this.Cursor = Cursors.WaitCursor;

                if (m_Mode == SelectedModeEnum.Beam)
                {
                    if (m_FormBeam != null && !m_FormBeam.IsDisposed)
                    {
                        if (!m_FormBeam.Check())
                        {
                            MessageBox.Show("入力に不備があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            dp.Lines.Remove(line);
                            return;
                        }

                        // Beams and walls take the same optional offset from their panel before
                        // the object is built, mirroring columns.
                        if (m_FormBeam.Mx != 0 || m_FormBeam.My != 0)
                        {
                            // Example: with Mx 0 and My 500, the drawn line is shifted 500 along Y
                            // before the beam panel reads it.
                            dp.Lines.Move(line, m_FormBeam.Mx, m_FormBeam.My);
                        }

                        m_FormBeam.Line = line;
                        line = m_FormBeam.Object;
                        // Example: a beam on layer "Beam_2F" gets "2F" as its "Floor" entry.
                        line.Info.Set("Floor", line.Layer.Replace("Beam_", ""));
                        line.Id = dp.GetMaxId() + 1;
                        // Replacing at e.Index keeps the beam in the slot where the drawn line
                        // was.
                        dp.Lines[e.Index] = line;
                    }
                    else
                    {
                        dp.Lines.Remove(line);
                    }
                }
                else if (m_Mode == SelectedModeEnum.Wall)
                {
                    // The wall branch repeats the beam steps, using the wall panel and the "Wall_"
                    // prefix.
                    if (m_FormWall != null && !m_FormWall.IsDisposed)
                    {
                        if (!m_FormWall.Check())
                        {
                            MessageBox.Show("入力に不備があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            dp.Lines.Remove(line);
                            return;
                        }

                        if (m_FormWall.Mx != 0 || m_FormWall.My != 0)
                        {
                            dp.Lines.Move(line, m_FormWall.Mx, m_FormWall.My);
                        }

                        m_FormWall.Line = line;
                        line = m_FormWall.Object;
                        // Example: layer "Wall_1F" yields a "Floor" entry of "1F".
                        line.Info.Set("Floor", line.Layer.Replace("Wall_", ""));
                        line.Id = dp.GetMaxId() + 1;
                        dp.Lines[e.Index] = line;
                    }
                    else
                    {
                        // With no open wall panel the drawn line is discarded.
                        dp.Lines.Remove(line);
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                this.SetLayerStatus();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Finishes a rectangle drawn in Slab mode. With an open slab panel that passes Check, the
        /// rectangle is replaced by an equivalent polygon, which the panel completes and which is
        /// tagged with its floor and the next id. Without the panel the rectangle is removed, and
        /// in other modes nothing is done.
        /// </summary>
        private void dp_RectangleDrawn(object sender, ObjectDrawnEventArgs e)
        {
            try
            {
                SYRALIO.RectangleObject rect = dp.Rectangles[e.Index];
                this.Cursor = Cursors.WaitCursor;

                if (m_Mode == SelectedModeEnum.Slab)
                {
                    if (m_FormSlab != null && !m_FormSlab.IsDisposed)
                    {
                        if (!m_FormSlab.Check())
                        {
                            MessageBox.Show("入力に不備があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // A failed Check removes the rectangle before any polygon is created,
                            // so the polygon list is unchanged.
                            this.dp.Rectangles.Remove(rect);
                            return;
                        }
                        // A rectangle-drawn slab is converted to a polygon with cross-lines shown,
                        // and the temporary rectangle is removed. Every slab then lives in the
                        // polygon list, whether drawn as a rectangle or a polygon.
                        SYRALIO.PolygonObject polygon = rect.ToPolygon();
                        polygon.Layer = rect.Layer;
                        polygon.Color = rect.Color;
                        polygon.Width = rect.Width;
                        polygon.Style = rect.Style;
                        polygon.ShowCrossLine = true;
                        this.dp.Polygons.Add(polygon);
                        this.dp.Rectangles.Remove(rect);

                        // The panel receives the polygon, not the removed rectangle, and its
                        // Object property returns the finished slab.
                        m_FormSlab.Polygon = polygon;
                        polygon = m_FormSlab.Object;
                        // Example: a slab polygon on layer "Slab_RF" gets "RF" as its "Floor"
                        // entry.
                        polygon.Info.Set("Floor", polygon.Layer.Replace("Slab_", ""));
                        polygon.Id = this.dp.GetMaxId() + 1;
                        // The new slab polygon was appended above, so the last index is the slot
                        // to replace.
                        this.dp.Polygons[this.dp.Polygons.Count - 1] = polygon;
                    }
                    else
                    {
                        // With no open slab panel the rectangle is dropped and no slab is
                        // recorded.
                        this.dp.Rectangles.Remove(rect);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                SetLayerStatus();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Finishes a polygon drawn in Slab mode the same way as a rectangle-drawn slab, but
        /// without the conversion step. In other modes the polygon is left untouched.
        /// </summary>
        private void dp_PolygonDrawn(object sender, ObjectDrawnEventArgs e)
        {
            try
            {
                SYRALIO.PolygonObject polygon = this.dp.Polygons[e.Index];
                this.Cursor = Cursors.WaitCursor;

                if (m_Mode == SelectedModeEnum.Slab)
                {
                    if (m_FormSlab != null && !m_FormSlab.IsDisposed)
                    {
                        if (!m_FormSlab.Check())
                        {
                            MessageBox.Show("入力に不備があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // A rejected slab removes the drawn polygon and returns, and finally
                            // still runs.
                            this.dp.Polygons.Remove(polygon);
                            return;
                        }
                        m_FormSlab.Polygon = polygon;
                        polygon = m_FormSlab.Object;
                        polygon.Info.Set("Floor", polygon.Layer.Replace("Slab_", ""));
                        // The id is computed while the drawn polygon is still in the list.
                        polygon.Id = this.dp.GetMaxId() + 1;
                        // A slab drawn directly as a polygon keeps its original index and is
                        // replaced in place.
                        this.dp.Polygons[e.Index] = polygon;
                    }
                    else
                    {
                        // Without the slab panel the drawn polygon is discarded.
                        this.dp.Polygons.Remove(polygon);
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                SetLayerStatus();
                this.Cursor = Cursors.Default;
            }

        }

        /// <summary>
        /// Acts on the point at e.Index in dp.Points according to dp.Mode. In SelectPoint mode it
        /// opens the column panel, or reassigns the column's floor when m_ChangeFloor is set.
        /// MovePoint and CopyPoint ask for an offset through frmDistance, and RemovePoint deletes
        /// the point after confirmation. Unlike the draw handlers, this method does not change the
        /// cursor. Its finally block disposes any dialog it created and refreshes layer status.
        /// </summary>
        private void dp_PointSelected(object sender, ObjectSelectedEventArgs e)
        {
            // Both dialogs are declared before try so finally can dispose whichever was created.
            // At most one of them is created per call.
            frmChangeFloor formChangeFloor = null;
            frmDistance form = null;

            try
            {
                PointObject point = dp.Points[e.Index];

                // Assigned only in the RemovePoint branch.
                DialogResult dlgResult;

                switch (dp.Mode)
                {
                    case ModeEnum.SelectPoint:
                        #region SelectedCursor

                        // m_ChangeFloor switches a select click from opening the panel to
                        // reassigning the floor.
                        if (!m_ChangeFloor)
                        {
                            if (this.m_Mode == SelectedModeEnum.Column)
                            {
                                // The other selected points are cleared so that only the clicked
                                // column stays highlighted while its panel is shown.
                                this.dp.ClearSelectedPoints(point);

                                //'既に開いているﾌｫｰﾑを閉じる
                                CloseForms(m_FormColumn);

                                // The panel is reused while still open. A new one is created only
                                // after it has been closed and disposed, and it is docked to the
                                // top-right corner of the drawing area.
                                if (m_FormColumn == null || m_FormColumn.IsDisposed)
                                {
                                    m_FormColumn = new frmColumn(m_Rcd, dp, this);
                                    if (m_FormElevation != null && !m_FormElevation.IsDisposed)
                                        m_FormColumn.FormElevation = m_FormElevation;

                                    m_FormColumn.Owner = this;
                                    // The panel is placed so that its right edge meets dp's right
                                    // edge. Example: dp.Left 10, dp.Width 800 and a panel 250 wide
                                    // give a client x of 560, which PointToScreen then converts to
                                    // screen coordinates.
                                    m_FormColumn.Location = PointToScreen(new System.Drawing.Point(this.dp.Left + this.dp.Width - m_FormColumn.Width, dp.Top));
                                    m_FormColumn.HideUpdateButton = false; ;
                                }
                                // e.Index tells the panel which slot in dp.Points it is editing.
                                m_FormColumn.Index = e.Index;
                                // Index is set before Object so that the form already knows which
                                // slot it is editing when the object arrives.
                                m_FormColumn.Object = point;
                                // Show is modeless, so the designer stays usable while the panel
                                // is open. The panel field keeps the instance for later clicks and
                                // for dp_PointDrawn.
                                m_FormColumn.Show();
                            }
                        }
                        else
                        {
                            // Floor reassignment relies on the layer naming pattern
                            // "Column_<floor>". The floor is the layer name with the prefix
                            // removed, and both the layer and the "Floor" info entry are rewritten
                            // so the two stay consistent.
                            if (point.Layer.IndexOf("Column_") != -1)
                            {
                                string floor = point.Layer.Replace("Column_", "");
                                // The second argument passes the element label for columns.
                                formChangeFloor = new frmChangeFloor(m_Rcd, "柱");
                                formChangeFloor.Floor = floor;
                                // Modal dialog. When it is cancelled, the point keeps its layer
                                // and its "Floor" entry.
                                formChangeFloor.ShowDialog();
                                if (!formChangeFloor.Cancel)
                                {
                                    point.Layer = "Column_" + formChangeFloor.Floor;
                                    point.Info.Set("Floor", formChangeFloor.Floor);
                                }
                                // This call sits inside the prefix check, so points on layers
                                // without "Column_" stay selected.
                                this.dp.ClearSelectedObject();
                            }
                        }
                        #endregion
                        break;
                    case ModeEnum.MovePoint:
                        #region SelectedMove

                        // Both axes stay enabled here, and both saved offsets are pre-filled.
                        form = new frmDistance();
                        form.Text = Application.ProductName + "－移動";
                        form.Prompt = "移動距離を入力して下さい。";
                        form.X = m_PrevX;
                        form.Y = m_PrevY;
                        form.ShowDialog();
                        if (!form.Cancel)
                        {
                            float mx = form.X;
                            float my = form.Y;
                            // Returning here skips the ClearSelectedObject call below. The finally
                            // block disposes the dialog and refreshes layer status but does not
                            // clear the selection.
                            if (mx == 0 && my == 0) return;
                            // The point is moved by object reference rather than by index.
                            dp.Points.Move(point, mx, my);
                            m_PrevX = mx;
                            m_PrevY = my;
                        }
                        else
                        {
                            // A cancelled dialog sets e.Cancel and leaves the point and the saved
                            // offsets untouched.
                            e.Cancel = true;
                        }
                        // Reached after a move or a cancel, but not after the zero-offset return.
                        dp.ClearSelectedObject();
                        #endregion
                        break;
                    case ModeEnum.CopyPoint:
                        #region SelectedCopy

                        form = new frmDistance();
                        form.Text = Application.ProductName + "－複写";
                        form.Prompt = "複写距離を入力して下さい。";
                        form.X = m_PrevX;
                        form.Y = m_PrevY;
                        form.ShowDialog();
                        if (!form.Cancel)
                        {
                            float mx = form.X;
                            float my = form.Y;
                            if (mx == 0 && my == 0) return;
                            // Copy adds a shifted duplicate and leaves the selected point in
                            // place.
                            this.dp.Points.Copy(point, mx, my);
                            m_PrevX = mx;
                            m_PrevY = my;
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                        dp.ClearSelectedObject();
                        #endregion
                        break;
                    case ModeEnum.RemovePoint:
                        #region SelectedDelete

                        // Point, line and polygon deletes ask for confirmation, while grid-line
                        // deletes above do not.
                        dlgResult = MessageBox.Show(
                            "選択したｵﾌﾞｼﾞｪｸﾄを削除します。よろしいですか？",
                            Application.ProductName,
                            MessageBoxButtons.OKCancel,
                            MessageBoxIcon.Question);

                        // Only OK deletes. Cancel, or closing the box, leaves the point in the
                        // list.
                        if (dlgResult == DialogResult.OK)
                        {
                            dp.Points.Remove(point);
                        }
                        // The selection is cleared whether or not the delete went ahead.
                        dp.ClearSelectedObject();

                        #endregion
                        break;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Disposing in finally releases the dialogs even after an early return or an
                // exception.
                if (formChangeFloor != null) formChangeFloor.Dispose();
                if (form != null) form.Dispose();
                SetLayerStatus();
            }
        }

        /// <summary>
        /// Acts on the line at e.Index in dp.Lines according to dp.Mode. In SelectLine mode it
        /// opens the beam or wall panel for m_Mode, toggles a wall's outside side when m_WallOutIn
        /// is set, or reassigns a beam or wall floor when m_ChangeFloor is set. MoveLine, CopyLine
        /// and RemoveLine follow the same offset and confirmation steps as the point handler.
        /// </summary>
        private void dp_LineSelected(object sender, ObjectSelectedEventArgs e)
        {
            frmChangeFloor formChangeFloor = null;
            frmDistance form = null;

            try
            {
                LineObject line = dp.Lines[e.Index];

                DialogResult dlgResult;

                switch (dp.Mode)
                {
                    case ModeEnum.SelectLine:
                        #region SelectedCursor

                        // Wall-outside marking and floor reassignment take priority over opening
                        // the property panel. If m_WallOutIn is set it wins, even when
                        // m_ChangeFloor is also set.
                        if (m_WallOutIn == false && m_ChangeFloor == false)
                        {
                            if (this.m_Mode == SelectedModeEnum.Beam)
                            {
                                // Clears the other selected lines so only the clicked beam stays
                                // selected while its panel is open.
                                this.dp.ClearSelectedLines(line);

                                //'既に開いているﾌｫｰﾑを閉じる
                                CloseForms(m_FormBeam);

                                if (m_FormBeam == null || m_FormBeam.IsDisposed)
                                {
                                    // A new beam panel is built only when none is open. It
                                    // receives m_FormElevation when that form is open.
                                    m_FormBeam = new frmBeam(m_Rcd, dp, this);
                                    if (m_FormElevation != null && !m_FormElevation.IsDisposed)
                                        m_FormBeam.FormElevation = m_FormElevation;

                                    m_FormBeam.Owner = this;
                                    // Placed at dp's top-right corner, the same way as the column
                                    // panel.
                                    m_FormBeam.Location = PointToScreen(new System.Drawing.Point(this.dp.Left + this.dp.Width - m_FormBeam.Width, dp.Top));
                                    m_FormBeam.HideUpdateButton = false;
                                }
                                // Index is set before Object, as for columns.
                                m_FormBeam.Index = e.Index;
                                m_FormBeam.Object = line;
                                m_FormBeam.Show();
                            }
                            else if (this.m_Mode == SelectedModeEnum.Wall)
                            {
                                // The wall branch follows the beam branch, using the wall panel.
                                this.dp.ClearSelectedLines(line);

                                //'既に開いているﾌｫｰﾑを閉じる
                                CloseForms(m_FormWall);

                                if (m_FormWall == null || m_FormWall.IsDisposed)
                                {
                                    m_FormWall = new frmWall(m_Rcd, dp, this);
                                    if (m_FormElevation != null && !m_FormElevation.IsDisposed)
                                        m_FormWall.FormElevation = m_FormElevation;

                                    m_FormWall.Owner = this;
                                    m_FormWall.Location = PointToScreen(new System.Drawing.Point(this.dp.Left + this.dp.Width - m_FormWall.Width, dp.Top));
                                    m_FormWall.HideUpdateButton = false;
                                }
                                m_FormWall.Index = e.Index;
                                m_FormWall.Object = line;
                                m_FormWall.Show();
                            }
                        }
                        else if (m_WallOutIn == true) //'壁外周面指示
                        {
                            // Only lines on a layer containing "Wall_" respond. Other lines are
                            // just deselected below.
                            if (line.Layer.IndexOf("Wall_") != -1)
                            {
                                // -1 means the wall currently has no outside side recorded; the
                                // increment below turns it into the first marked state.
                                int val = -1;
                                if (line.Info.ContainsKey("Outside"))
                                {
                                    // The stored value is compared as a string, and only the exact
                                    // left/top text counts as 0.
                                    string info = line.Info["Outside"].ToString();
                                    if (info == "左･上が外")
                                        val = 0;
                                    else
                                        val = 1;
                                }

                                // The marker state cycles through three values on each click: no
                                // "Outside" entry (-1) becomes 0 (left/top outside), 0 becomes 1
                                // (right/bottom outside), and 1 wraps back to -1, which removes
                                // the entry. Any stored value other than the left/top string is
                                // treated as 1, so the next click clears it.
                                val += 1;
                                if (val == 2) val = -1;

                                if (val == 0)
                                {
                                    line.Info.Set("Outside", "左･上が外");
                                    // ShowMarker makes the marker visible and LeftTopMarker picks
                                    // its side. The marker pen is set to black with width 3.
                                    line.ShowMarker = true;
                                    line.LeftTopMarker = true;
                                    line.MarkerColor = System.Drawing.Color.Black;
                                    line.MarkerWidth = 3;
                                }
                                else if (val == 1)
                                {
                                    line.Info.Set("Outside", "右･下が外");
                                    line.ShowMarker = true;
                                    // Same pen as the left/top case; only LeftTopMarker differs.
                                    line.LeftTopMarker = false;
                                    line.MarkerColor = System.Drawing.Color.Black;
                                    line.MarkerWidth = 3;
                                }
                                else
                                {
                                    line.Info.Remove("Outside");
                                    // Only ShowMarker is reset. LeftTopMarker, MarkerColor and
                                    // MarkerWidth keep their last values until the next click sets
                                    // them again.
                                    line.ShowMarker = false;
                                }
                                // Any change to the outside marking, including clearing it, sets
                                // WallChanged so that code watching the flag sees the edit.
                                m_Rcd.WallChanged = true;
                            }
                            // The line is deselected after every outside-marking click, whether or
                            // not it is a wall.
                            this.dp.ClearSelectedObject();

                        }
                        else if (m_ChangeFloor == true)
                        {
                            // Beams are tested before walls. A line whose layer contains both
                            // prefixes would be treated as a beam.
                            if (line.Layer.IndexOf("Beam_") != -1)
                            {
                                // Example: layer "Beam_2F" gives "2F" as the starting floor in the
                                // dialog.
                                string floor = line.Layer.Replace("Beam_", "");
                                formChangeFloor = new frmChangeFloor(m_Rcd, "梁");
                                formChangeFloor.Floor = floor;
                                formChangeFloor.ShowDialog();
                                if (!formChangeFloor.Cancel)
                                {
                                    line.Layer = "Beam_" + formChangeFloor.Floor;
                                    line.Info.Set("Floor", formChangeFloor.Floor);
                                }
                                // Deselected whether the dialog was accepted or cancelled.
                                this.dp.ClearSelectedObject();

                            }
                            else if (line.Layer.IndexOf("Wall_") != -1)
                            {
                                // Same steps as for beams, using the "Wall_" prefix.
                                string floor = line.Layer.Replace("Wall_", "");
                                formChangeFloor = new frmChangeFloor(m_Rcd, "壁");
                                formChangeFloor.Floor = floor;
                                formChangeFloor.ShowDialog();
                                if (!formChangeFloor.Cancel)
                                {
                                    line.Layer = "Wall_" + formChangeFloor.Floor;
                                    line.Info.Set("Floor", formChangeFloor.Floor);
                                }
                                this.dp.ClearSelectedObject();

                            }
                        }
                        #endregion
                        break;
                    case ModeEnum.MoveLine:
                        #region SelectedMove

                        // Same dialog setup as the point move, and the line moves by both offsets.
                        form = new frmDistance();
                        form.Text = Application.ProductName + "－移動";
                        form.Prompt = "移動距離を入力して下さい。";
                        form.X = m_PrevX;
                        form.Y = m_PrevY;
                        form.ShowDialog();
                        if (!form.Cancel)
                        {
                            float mx = form.X;
                            float my = form.Y;
                            // As in the point handler, this return skips the ClearSelectedObject
                            // call below.
                            if (mx == 0 && my == 0) return;
                            dp.Lines.Move(line, mx, my);
                            m_PrevX = mx;
                            m_PrevY = my;
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                        dp.ClearSelectedObject();

                        #endregion
                        break;
                    case ModeEnum.CopyLine:
                        #region SelectedCopy

                        form = new frmDistance();
                        form.Text = Application.ProductName + "－複写";
                        form.Prompt = "複写距離を入力して下さい。";
                        form.X = m_PrevX;
                        form.Y = m_PrevY;
                        form.ShowDialog();
                        if (!form.Cancel)
                        {
                            float mx = form.X;
                            float my = form.Y;
                            if (mx == 0 && my == 0) return;
                            // Copy leaves the selected line in place and adds a shifted duplicate.
                            this.dp.Lines.Copy(line, mx, my);
                            m_PrevX = mx;
                            m_PrevY = my;
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                        dp.ClearSelectedObject();

                        #endregion
                        break;
                    case ModeEnum.RemoveLine:
                        #region SelectedDelete

                        dlgResult = MessageBox.Show(
                            "選択したｵﾌﾞｼﾞｪｸﾄを削除します。よろしいですか？",
                            Application.ProductName,
                            MessageBoxButtons.OKCancel,
                            MessageBoxIcon.Question);

                        // The line is deleted only on OK.
                        if (dlgResult == DialogResult.OK)
                        {
                            dp.Lines.Remove(line);
                        }
                        dp.ClearSelectedObject();

                        #endregion
                        break;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Disposing in finally also covers the zero-offset return and exceptions.
                if (formChangeFloor != null) formChangeFloor.Dispose();
                if (form != null) form.Dispose();
                SetLayerStatus();
            }
        }

        /// <summary>
        /// Acts on the polygon at e.Index in dp.Polygons according to dp.Mode. In SelectPolygon
        /// mode it opens the slab or footing panel for m_Mode, or reassigns a slab's floor when
        /// m_ChangeFloor is set. MovePolygon, CopyPolygon and RemovePolygon follow the same offset
        /// and confirmation steps as the point and line handlers.
        /// </summary>
        private void dp_PolygonSelected(object sender, ObjectSelectedEventArgs e)
        {
            frmChangeFloor formChangeFloor = null;
            frmDistance form = null;

            try
            {
                PolygonObject polygon = dp.Polygons[e.Index];

                DialogResult dlgResult;

                switch (dp.Mode)
                {
                    case ModeEnum.SelectPolygon:
                        #region SelectedCursor

                        if (!m_ChangeFloor)
                        {
                            if (this.m_Mode == SelectedModeEnum.Slab)
                            {
                                this.dp.ClearSelectedPolygons(polygon);

                                //'既に開いているﾌｫｰﾑを閉じる
                                CloseForms(m_FormSlab);

                                // The slab and footing panels are not given m_FormElevation,
                                // unlike the column, beam and wall panels.
                                if (m_FormSlab == null || m_FormSlab.IsDisposed)
                                {
                                    m_FormSlab = new frmSlab(m_Rcd, dp, this);
                                    m_FormSlab.Owner = this;
                                    m_FormSlab.Location = PointToScreen(new System.Drawing.Point(this.dp.Left + this.dp.Width - m_FormSlab.Width, dp.Top));
                                    m_FormSlab.HideUpdateButton = false;
                                }
                                m_FormSlab.Index = e.Index;
                                // Slab openings are loaded before Object is assigned, so they are
                                // already present when the panel receives the slab.
                                m_FormSlab.Opens = GetSlabOpen(polygon);
                                m_FormSlab.Object = polygon;
                                m_FormSlab.Show();
                            }
                            else if (this.m_Mode == SelectedModeEnum.Footing)
                            {
                                // Clears the other selected polygons so only the clicked footing
                                // stays selected.
                                this.dp.ClearSelectedPolygons(polygon);

                                //'既に開いているﾌｫｰﾑを閉じる
                                CloseForms(m_FormFooting);

                                // The footing panel is reused, positioned and indexed the same way
                                // as the slab panel, but it receives no openings.
                                if (m_FormFooting == null || m_FormFooting.IsDisposed)
                                {
                                    m_FormFooting = new frmFooting(m_Rcd, dp, this);
                                    m_FormFooting.Owner = this;
                                    m_FormFooting.Location = PointToScreen(new System.Drawing.Point(this.dp.Left + this.dp.Width - m_FormFooting.Width, dp.Top));
                                    m_FormFooting.HideUpdateButton = false;
                                }
                                m_FormFooting.Index = e.Index;
                                m_FormFooting.Object = polygon;
                                m_FormFooting.Show();
                            }
                        }
                        else
                        {
                            // Only polygons on layers containing "Slab_" take part in floor
                            // reassignment. Polygons on other layers stay selected.
                            if (polygon.Layer.IndexOf("Slab_") != -1)
                            {
                                string floor = polygon.Layer.Replace("Slab_", "");
                                formChangeFloor = new frmChangeFloor(m_Rcd, "スラブ");
                                formChangeFloor.Floor = floor;
                                formChangeFloor.ShowDialog();
                                // Slab reassignment rewrites only the layer. No "Floor" info entry
                                // is set here, unlike columns, beams and walls.
                                if (!formChangeFloor.Cancel)
                                    polygon.Layer = "Slab_" + formChangeFloor.Floor;
                                this.dp.ClearSelectedObject();

                            }
                        }
                        #endregion
                        break;
                    case ModeEnum.MovePolygon:
                        #region SelectedMove

                        form = new frmDistance();
                        form.Text = Application.ProductName + "－移動";
                        form.Prompt = "移動距離を入力して下さい。";
                        form.X = m_PrevX;
                        form.Y = m_PrevY;

                        form.ShowDialog();
                        if (!form.Cancel)
                        {
                            float mx = form.X;
                            float my = form.Y;
                            // This return skips the ClearSelectedObject call below, as in the
                            // other handlers.
                            if (mx == 0 && my == 0) return;
                            dp.Polygons.Move(polygon, mx, my);
                            m_PrevX = mx;
                            m_PrevY = my;
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                        dp.ClearSelectedObject();

                        #endregion
                        break;
                    case ModeEnum.CopyPolygon:
                        #region SelectedCopy

                        form = new frmDistance();
                        form.Text = Application.ProductName + "－複写";
                        form.Prompt = "複写距離を入力して下さい。";
                        form.X = m_PrevX;
                        form.Y = m_PrevY;

                        form.ShowDialog();
                        if (!form.Cancel)
                        {
                            float mx = form.X;
                            float my = form.Y;
                            if (mx == 0 && my == 0) return;
                            // The copy is offset by (mx, my), and the selected polygon stays where
                            // it was.
                            this.dp.Polygons.Copy(polygon, mx, my);
                            m_PrevX = mx;
                            m_PrevY = my;
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                        dp.ClearSelectedObject();

                        #endregion
                        break;
                    case ModeEnum.RemovePolygon:
                        #region SelectedDelete

                        dlgResult = MessageBox.Show(
                            "選択したｵﾌﾞｼﾞｪｸﾄを削除します。よろしいですか？",
                            Application.ProductName,
                            MessageBoxButtons.OKCancel,
                            MessageBoxIcon.Question);

                        // The polygon is deleted only on OK; cancelling keeps it.
                        if (dlgResult == DialogResult.OK)
                        {
                            dp.Polygons.Remove(polygon);
                        }
                        dp.ClearSelectedObject();
                        #endregion
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Disposes whichever dialog was opened, then refreshes layer status.
                if (formChangeFloor != null) formChangeFloor.Dispose();
                if (form != null) form.Dispose();
                SetLayerStatus();
            }
        }
    }
}
