/*
 * Turns a mouse release on the drawing panel into one step of the current editing command. It
 * works in world coordinates from ConvertToWcs, and drawing and measuring modes also use the
 * snapped point from GetSnapPoint. A pending drag zoom or area zoom is finished first. Otherwise a
 * left release is dispatched on m_Mode, while any other button cancels an area zoom, confirms a
 * multi-selection or empties the buffers of a few commands. Multi-click commands keep their
 * progress in m_PointBuffer, m_LineBuffer, m_StringBuffer, m_AreaZoomBuffer and m_TableTemp
 * between calls, so the order of clicks decides what each release does.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SYRALIO
{
	public partial class DrawingPanel : PictureBox
	{
		/// <summary>
		/// Runs once per mouse release and takes one of three paths: completing a drag zoom,
		/// handling a left click according to m_Mode, or handling any other button as a cancel or
		/// confirm. Most commands need two or more releases, and the state between them lives in
		/// the buffers and selection lists named above. Any exception raised inside, including one
		/// from a notification handler, reaches the caller as an ApplicationException that carries
		/// the original message.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			try
			{
				// Raises the standard MouseUp event before any buffer or selection changes here,
				// so subscribers see the panel state as it was before this release.
				base.OnMouseUp(e);
				// A drag zoom ends on this release whatever the button or mode. The first corner
				// must already be in m_AreaZoomBuffer, and this release supplies the second
				// corner.
				if(m_DragZoom) {
					// With no stored corner there is nothing to zoom to, and only the flag below
					// is cleared.
					if(m_AreaZoomBuffer.Count > 0) {
						Point spoint = new Point(e.X, e.Y);
						// The corner is stored in world coordinates and converted back to pixels
						// just below. The rectangle is therefore measured against the view as it
						// is at this moment.
						PointF wcs1 = ConvertToWcs(spoint);
						m_AreaZoomBuffer.Add(wcs1);
						Point ucs1 = ConvertToUcs(m_AreaZoomBuffer[0].Point);
						Point ucs2 = ConvertToUcs(m_AreaZoomBuffer[1].Point);
						// The rectangle is built in pixels from the two corners so that it can be
						// compared directly with the control's Width and Height.
						Rectangle newrect = GetRectangle(ucs1, ucs2);
						// A zero-width or zero-height rectangle would give an infinite scale in
						// the divisions below. The second corner is removed and the first is kept
						// in the buffer.
						if(newrect.Width == 0 || newrect.Height == 0) {
							m_AreaZoomBuffer.Remove(1);
						}
						else {
							m_RectRubberBand.Erase();
							m_AreaZoomBuffer.Clear();
							// Integer division picks the centre pixel. For example, Left 100 and
							// Width 51 give a centre X of 100 + 25 = 125.
							Point center = new Point(newrect.Left + (newrect.Width) / 2, newrect.Top + (newrect.Height) / 2);
							// Each ratio says how much the chosen rectangle must grow to fill the
							// panel in that direction. Casting Width to float keeps the fraction.
							float projecthorzscale = (float)Width / newrect.Width;
							float projectvertscale = (float)Height / newrect.Height;
							float projectscale = projecthorzscale;
							// The smaller ratio wins so that the whole rectangle stays visible.
							// For example, with an 800x600 panel and a 200x100 rectangle, the
							// ratios are 4 and 6, so the scale is 4 and the rectangle fills the
							// width with spare room vertically.
							if(projectvertscale < projecthorzscale) projectscale = projectvertscale;
							// Zoom receives the pixel centre of the rectangle and the fit factor.
							Zoom(center, projectscale);
						}
					}
					// The flag is cleared even after a rejected zero-size rectangle, and the
					// return keeps this release from also acting as a mode click.
					m_DragZoom = false;
					return;
				}
				else {
					// Only the left button advances a command. Other buttons go to the cancel and
					// confirm branch near the end of the method.
					if(e.Button == MouseButtons.Left) {
						Point ptClick = new Point(e.X, e.Y);
						PointF wcs2 = ConvertToWcs(ptClick);
						// m_ClickPoint keeps the raw world position of the last left click, before
						// any snapping.
						m_ClickPoint = wcs2;
						// Every left click past this point is dropped when GetSnapPoint returns
						// NaN in either coordinate. This holds even for modes that later use only
						// the raw click point.
						PointF swcs = GetSnapPoint(ptClick);
						if(float.IsNaN(swcs.X) || float.IsNaN(swcs.Y)) return;
						// This is the world distance between the raw click and its snap target.
						// Drawing and measuring modes refuse the click when it exceeds
						// m_MaxDistance. For example, a raw click at (10,10) with a snap at
						// (13,14) gives a distance of 5.
						float selectdist = (float)Math.Sqrt(Math.Pow(wcs2.X - swcs.X, 2) + Math.Pow(wcs2.Y - swcs.Y, 2));
						// selindex and selectline are shared by many cases below. selindex holds
						// the hit index, with -1 meaning nothing was hit.
						int selindex = -1;
						LineObject selectline = null;
						// A pending click-based area zoom takes priority over m_Mode and uses two
						// left clicks. The raw click points serve as the rectangle's corners.
						if(m_AreaZoom) {
                            #region m_AreaZoom == true
                            #region m_AreaZoomBuffer.Count == 0
                            // The first click only records a corner. m_AreaZoom stays set so the
                            // next left click finishes the zoom.
                            if (m_AreaZoomBuffer.Count == 0) {
								m_AreaZoomBuffer.Add(wcs2);
							}
                            #endregion
                            #region m_AreaZoomBuffer.Count != 0
                            else {
								// The second corner is tested the same way as in the drag zoom
								// above. A zero-size rectangle removes this corner and keeps the
								// first.
								m_AreaZoomBuffer.Add(wcs2);
								Point ucs1 = ConvertToUcs(m_AreaZoomBuffer[0].Point);
								Point ucs2 = ConvertToUcs(m_AreaZoomBuffer[1].Point);
								Rectangle newrect = GetRectangle(ucs1, ucs2);
								if(newrect.Width == 0 || newrect.Height == 0) {
									m_AreaZoomBuffer.Remove(1);
								}
								else {
									m_RectRubberBand.Erase();
									m_AreaZoomBuffer.Clear();
									Point center = new Point(newrect.Left + (newrect.Width) / 2, newrect.Top + (newrect.Height) / 2);
									float projecthorzscale = (float)Width / newrect.Width;
                                    float projectvertscale = (float)Height / newrect.Height;
                                    float projectscale = projecthorzscale;
                                    if(projectvertscale < projecthorzscale) projectscale = projectvertscale;
									Zoom(center, projectscale);
								}
								// Area zoom ends after the second click even when the rectangle
								// was rejected. In that case the first corner is left in
								// m_AreaZoomBuffer.
								m_AreaZoom = false;
							}
                            #endregion
                            // This return means that an area-zoom click never reaches the mode
                            // switch or the move and resize reset below.
                            return;
						}
                        #endregion

						#region m_AllowResize, m_AllowMove
						// Any left click that gets past the area zoom ends a drag, resize or move
						// in progress and restores the default cursor. This runs before the mode
						// switch.
						if (m_AllowResize) {
							m_IsDragable = false;
							m_IsResizable = false;
							Cursor = Cursors.Default;
						}
						if (m_AllowMove) {
							m_IsDragable = false;
							m_IsMoving = false;
							Cursor = Cursors.Default;
						}
                        #endregion

						// Most cases follow the same pattern. The command returns early when its
						// object collection is hidden or disabled, hit-tests the raw click, adds
						// or toggles the object in a selection list, repaints, and calls the
						// matching On... method.
						switch(m_Mode) {
                            case ModeEnum.SelectEntities:
                            case ModeEnum.MoveEntities:
                            case ModeEnum.CopyEntities:
                            case ModeEnum.RemoveEntities:
                                #region m_SelectMode == SelectModeEnum.Multi
                                // In multi-select mode each click toggles the one object under the
                                // cursor in its own typed selection list. The type tests run in a
                                // fixed order, the first match wins, and the selected flag stops
                                // the later casts.
                                if(m_SelectMode == SelectModeEnum.Multi) {
                                    // The hit test uses the raw click point rather than the snap
                                    // point.
                                    object obj = GetSelectedObject(ConvertToWcs(ptClick));
                                    if(obj != null) {
                                        bool selected = false;
                                        PointObject selpoint = obj as PointObject;
                                        if(selpoint != null) {
                                            selected = true;
                                            // Clicking an object that is already selected removes
                                            // it, so a second click on the same point deselects
                                            // it.
                                            if(!m_SelectedPoints.Contains(selpoint)) m_SelectedPoints.Add(selpoint);
                                            else m_SelectedPoints.Remove(selpoint);
                                        }
                                        if(!selected) {
                                            LineObject selline = obj as LineObject;
                                            if(selline != null) {
                                                selected = true;
                                                // A LineObject may belong to the grid lines, the
                                                // base lines or the ordinary lines, and its
                                                // membership decides which selection list changes.
                                                // Grid lines are checked before base lines.
                                                if(m_GridLines.Contains(selline)) {
                                                    if(!m_SelectedGridLines.Contains(selline)) m_SelectedGridLines.Add(selline);
                                                    else m_SelectedGridLines.Remove(selline);
                                                }
                                                else if(m_BaseLines.Contains(selline)) {
                                                    if(!m_SelectedBaseLines.Contains(selline)) m_SelectedBaseLines.Add(selline);
                                                    else m_SelectedBaseLines.Remove(selline);
                                                }
                                                else {
                                                    if(!m_SelectedLines.Contains(selline)) m_SelectedLines.Add(selline);
                                                    else m_SelectedLines.Remove(selline);
                                                }
                                            }
                                        }
                                        if(!selected) {
                                            PolylineObject selline = obj as PolylineObject;
                                            if(selline != null) {
                                                selected = true;
                                                if(!m_SelectedPolylines.Contains(selline)) m_SelectedPolylines.Add(selline);
                                                else m_SelectedPolylines.Remove(selline);
                                            }
                                        }
                                        if(!selected) {
                                            CircleObject selcircle = obj as CircleObject;
                                            if(selcircle != null) {
                                                selected = true;
                                                if(!m_SelectedCircles.Contains(selcircle)) m_SelectedCircles.Add(selcircle);
                                                else m_SelectedCircles.Remove(selcircle);
                                            }
                                        }
                                        if(!selected) {
                                            ArcObject selarc = obj as ArcObject;
                                            if(selarc != null) {
                                                selected = true;
                                                if(!m_SelectedArcs.Contains(selarc)) m_SelectedArcs.Add(selarc);
                                                else m_SelectedArcs.Remove(selarc);
                                            }
                                        }
                                        if(!selected) {
                                            RectangleObject selrectangle = obj as RectangleObject;
                                            if(selrectangle != null) {
                                                selected = true;
                                                if(!m_SelectedRectangles.Contains(selrectangle)) m_SelectedRectangles.Add(selrectangle);
                                                else m_SelectedRectangles.Remove(selrectangle);
                                            }
                                        }
                                        if(!selected) {
                                            PolygonObject selpolygon = obj as PolygonObject;
                                            if(selpolygon != null) {
                                                selected = true;
                                                if(!m_SelectedPolygons.Contains(selpolygon)) m_SelectedPolygons.Add(selpolygon);
                                                else m_SelectedPolygons.Remove(selpolygon);
                                            }
                                        }
                                        if (!selected) {
                                            StringObject selstring = obj as StringObject;
                                            if (selstring != null) {
                                                selected = true;
                                                if (!m_SelectedStrings.Contains(selstring)) m_SelectedStrings.Add(selstring);
                                                else m_SelectedStrings.Remove(selstring);
                                            }
                                        }
                                        if(!selected) {
                                            DimensionObject seldimension = obj as DimensionObject;
                                            if(seldimension != null) {
                                                selected = true;
                                                if(!m_SelectedDimensions.Contains(seldimension)) m_SelectedDimensions.Add(seldimension);
                                                else m_SelectedDimensions.Remove(seldimension);
                                            }
                                        }
                                        // A repaint happens only when something was hit. No
                                        // selection event is raised here; OnObjectSelected is
                                        // raised later, when a non-left button is released.
                                        Invalidate();
                                    }
                                }
                                #endregion
                                #region m_SelectMode == SelectModeEnum.Single
                                else {
                                    // In single-select mode two clicks define a selection window.
                                    // The first click stores its raw world point as one corner.
                                    if(m_PointBuffer.Count == 0) {
                                        m_PointBuffer.Add(ConvertToWcs(ptClick));
                                    }
                                    else {
                                        // The second click is ignored when the snapped point
                                        // matches the first corner or shares its X or Y. The first
                                        // corner stays buffered so that a later click can still
                                        // finish the window.
                                        if(swcs.Equals(m_PointBuffer[0].Point) || swcs.X == m_PointBuffer[0].Point.X || swcs.Y == m_PointBuffer[0].Point.Y) return;
                                        m_RectRubberBand.Erase();
                                        m_PointBuffer.Add(ConvertToWcs(ptClick));
                                        // Selection uses the window as a RectangleObject.
                                        // SetSelectedObject returns how many objects it selected,
                                        // and OnObjectSelected is raised only when that count is
                                        // above zero. The buffer is emptied in either case.
                                        RectangleF rect = GetRectangle(m_PointBuffer[0].Point, m_PointBuffer[1].Point);
                                        RectangleObject robj = new RectangleObject(rect.Location, rect.Size);
                                        int cnt = SetSelectedObject(robj);
                                        Invalidate();
                                        m_PointBuffer.Clear();
                                        if (cnt > 0) OnObjectSelected();
                                    }
                                }
                                #endregion
                                break;
                            // LTrim takes two clicked lines and moves an endpoint of each onto
                            // their crossing point, trimming or extending them so they meet at a
                            // corner. RestrainChange is set on both buffers while the command is
                            // in progress and is set back to false at the end of the method.
                            case ModeEnum.LTrim:
                                #region ModeEnum.LTrim
                                {
                                    // A click that hits no line returns at once and leaves any
                                    // half-finished pair in the buffers.
                                    selectline = GetSelectedLine(ConvertToWcs(ptClick), true, false, false, false);
                                    if (selectline == null) return;
                                    m_PointBuffer.RestrainChange = true;
                                    m_LineBuffer.RestrainChange = true;
                                    // The first click stores the clicked line and the click point.
                                    // The click point later decides which side of the crossing
                                    // that line keeps.
                                    if (m_LineBuffer.Count == 0) {
                                        m_PointBuffer.Add(wcs2);
                                        m_LineBuffer.Add(selectline);
                                    }
                                    else {
                                        m_PointBuffer.Add(wcs2);
                                        PointF point1 = m_PointBuffer[0].Point;
                                        PointF point2 = m_PointBuffer[1].Point;
                                        m_LineBuffer.Add(selectline);
                                        LineObject line1 = m_LineBuffer[0];
                                        LineObject line2 = m_LineBuffer[1];
                                        // A crossing with NaN in a coordinate means no usable
                                        // crossing was found. The lines are then left unchanged,
                                        // but the buffers are still cleared below.
                                        PointF interpt = line1.GetCrossPoint(line2, true);
                                        // For a horizontal or vertical line, the crossing
                                        // coordinate is set to the line's exact coordinate so that
                                        // the new endpoint lies exactly on it. For example, a
                                        // computed Y of 4.9999 on a horizontal line at Sy 5
                                        // becomes 5.
                                        if (line1.IsHorizontal) interpt.Y = line1.Sy;
                                        else if (line1.IsVertical) interpt.X = line1.Sx;
                                        if (line2.IsHorizontal) interpt.Y = line2.Sy;
                                        else if (line2.IsVertical) interpt.X = line2.Sx;
                                        if (!float.IsNaN(interpt.X) && !float.IsNaN(interpt.Y)) {
                                            // When the crossing lies on line1, the line is split
                                            // there into two pieces, and the piece nearer the
                                            // click point is kept. If the click is nearer the
                                            // start-to-crossing piece, End moves to the crossing;
                                            // otherwise Start does.
                                            if (line1.Contains(interpt, false)) {
                                                LineObject tmpline1 = new LineObject(line1.Start, interpt);
                                                LineObject tmpline2 = new LineObject(interpt, line1.End);
                                                float dist1 = GetDistanceFromPointToLine(point1, tmpline1);
                                                float dist2 = GetDistanceFromPointToLine(point1, tmpline2);
                                                if (dist1 < dist2) line1.End = interpt;
                                                else line1.Start = interpt;
                                            }
                                            else {
                                                // When the crossing lies beyond line1, the line is
                                                // extended by moving its nearer endpoint. For
                                                // example, for a line from (0,0) to (10,0) and a
                                                // crossing at (12,0), the distances are 12 and 2, so
                                                // End becomes (12,0).
                                                float dist1 = GetDistanceFromPointToPoint(interpt, line1.Start);
                                                float dist2 = GetDistanceFromPointToPoint(interpt, line1.End);
                                                if (dist1 < dist2) line1.Start = interpt;
                                                else line1.End = interpt;
                                            }
                                            // Line2 follows the same rules, using the second click
                                            // point to choose the side it keeps.
                                            if (line2.Contains(interpt, false)) {
                                                LineObject tmpline1 = new LineObject(line2.Start, interpt);
                                                LineObject tmpline2 = new LineObject(interpt, line2.End);
                                                float dist1 = GetDistanceFromPointToLine(point2, tmpline1);
                                                float dist2 = GetDistanceFromPointToLine(point2, tmpline2);
                                                if (dist1 < dist2) line2.End = interpt;
                                                else line2.Start = interpt;
                                            }
                                            else {
                                                float dist1 = GetDistanceFromPointToPoint(interpt, line2.Start);
                                                float dist2 = GetDistanceFromPointToPoint(interpt, line2.End);
                                                if (dist1 < dist2) line2.Start = interpt;
                                                else line2.End = interpt;
                                            }
                                            // Trimming is reported only when a crossing was found.
                                            // The repaint and the emptying of both buffers happen
                                            // whether or not a crossing was found.
                                            OnFinishTrimming(line1, line2);
                                        }
                                        Invalidate();
                                        m_PointBuffer.Clear();
                                        m_LineBuffer.Clear();
                                    }
                                }
                                #endregion
                                break;
                            // RTrim rounds the corner between two clicked lines with an arc of
                            // radius m_TrimR. It moves one endpoint of each line to the arc's
                            // tangent point and adds the arc to m_Arcs.
                            case ModeEnum.RTrim:
                                #region ModeEnum.RTrim
                                {
                                    selectline = GetSelectedLine(ConvertToWcs(ptClick), false, false, false, false);
                                    if (selectline == null) return;
                                    m_PointBuffer.RestrainChange = true;
                                    m_LineBuffer.RestrainChange = true;
                                    if (m_LineBuffer.Count == 0) {
                                        m_PointBuffer.Add(wcs2);
                                        m_LineBuffer.Add(selectline);
                                    }
                                    else {
                                        m_PointBuffer.Add(wcs2);
                                        PointF point1 = m_PointBuffer[0].Point;
                                        PointF point2 = m_PointBuffer[1].Point;
                                        m_LineBuffer.Add(selectline);
                                        LineObject line1 = m_LineBuffer[0];
                                        LineObject line2 = m_LineBuffer[1];
                                        PointF interpt = line1.GetCrossPoint(line2, true);
                                        // Only X is checked for NaN here; the crossing's Y is used
                                        // as returned.
                                        if (!float.IsNaN(interpt.X)) {
                                            #region Line 1
                                            PointF spoint1 = PointF.Empty;
                                            // spoint1 is the endpoint of line1 that will be
                                            // replaced by a tangent point. If the crossing is
                                            // itself an endpoint, that endpoint is used. Otherwise
                                            // the endpoint on the far side from the click is used,
                                            // so the clicked part of the line is kept.
                                            if (interpt.Equals(line1.Start) || interpt.Equals(line1.End)) {
                                                spoint1 = interpt;
                                            }
                                            else {
                                                LineObject tmpline1 = new LineObject(line1.Start, interpt);
                                                LineObject tmpline2 = new LineObject(interpt, line1.End);
                                                float dist1 = GetDistanceFromPointToLine(point1, tmpline1);
                                                float dist2 = GetDistanceFromPointToLine(point1, tmpline2);
                                                if (dist1 < dist2) spoint1 = line1.End;
                                                else spoint1 = line1.Start;
                                            }
                                            #endregion
                                            #region Line 2
                                            // spoint2 is chosen for line2 with the second click
                                            // point, by the same rule used for spoint1.
                                            PointF spoint2 = PointF.Empty;
                                            if (interpt.Equals(line2.Start) || interpt.Equals(line2.End)) {
                                                spoint2 = interpt;
                                            }
                                            else {
                                                LineObject tmpline1 = new LineObject(line2.Start, interpt);
                                                LineObject tmpline2 = new LineObject(interpt, line2.End);
                                                float dist1 = GetDistanceFromPointToLine(point2, tmpline1);
                                                float dist2 = GetDistanceFromPointToLine(point2, tmpline2);
                                                if (dist1 < dist2) spoint2 = line2.End;
                                                else spoint2 = line2.Start;
                                            }

                                            #endregion
                                            #region Arc
                                            // The arc is first built in a local frame with the
                                            // crossing at the origin and the corner's bisector
                                            // along +X. startangle is half the angle that
                                            // GetAngleOfLines returns, in degrees.
                                            float startangle = GetAngleOfLines(line1, line2, spoint1, spoint2) / 2;
                                            // A circle of radius R that touches both lines lies on
                                            // the bisector at distance R / sin(half angle). For
                                            // example, a 90 degree corner gives a half angle of
                                            // 45, so with R = 10 the centre is at about (14.14,
                                            // 0).
                                            PointF ocenter = new PointF(m_TrimR / (float)Math.Sin(3.1415926535 * startangle / 180), 0);
                                            // The two tangent points lie at the centre minus (R
                                            // sin, R cos), with cos taken with opposite signs. For
                                            // example, with half angle 45 and R = 10 they are
                                            // (7.07, -7.07) and (7.07, 7.07), each at distance 10
                                            // from the crossing.
                                            PointF ospt = new PointF(ocenter.X - m_TrimR * (float)Math.Sin(3.1415926535 * startangle / 180), ocenter.Y - m_TrimR * (float)Math.Cos(3.1415926535 * startangle / 180));
                                            PointF oept = new PointF(ocenter.X - m_TrimR * (float)Math.Sin(3.1415926535 * startangle / 180), ocenter.Y + m_TrimR * (float)Math.Cos(3.1415926535 * startangle / 180));
                                            // The arc's start and end angles are placed
                                            // symmetrically about the X axis as seen from the
                                            // centre. For example, a half angle of 45 gives 135
                                            // and 225.
                                            float ostartangle = 90 + startangle;
                                            float oendangle = 360 - ostartangle;
                                            float angle1 = line1.GetAngle(spoint1);
                                            float angle2 = line2.GetAngle(spoint2);
                                            // roffsetangle is the rotation that turns the local X
                                            // axis onto the bisector, measured from line1's
                                            // direction. angle1 and angle2 are the GetAngle
                                            // results for each line at its moving endpoint.
                                            float roffsetangle = angle1 + startangle;
                                            // When line2's direction comes first, the rotation
                                            // starts from angle2 and the tangent points swap sides
                                            // so that each still lands on its own line. This
                                            // happens when angle2 is below angle1 by at most 180,
                                            // or above it by more than 180. For example, angle1 90
                                            // and angle2 0 give a difference of 90, so the
                                            // rotation starts from angle2.
                                            if (angle2 < angle1) {
                                                if (angle1 - angle2 <= 180) {
                                                    roffsetangle = angle2 + startangle;
                                                    ospt = new PointF(ocenter.X - m_TrimR * (float)Math.Sin(3.1415926535 * startangle / 180), ocenter.Y + m_TrimR * (float)Math.Cos(3.1415926535 * startangle / 180));
                                                    oept = new PointF(ocenter.X - m_TrimR * (float)Math.Sin(3.1415926535 * startangle / 180), ocenter.Y - m_TrimR * (float)Math.Cos(3.1415926535 * startangle / 180));
                                                }
                                            }
                                            else {
                                                if (angle2 - angle1 > 180) {
                                                    roffsetangle = angle2 + startangle;
                                                    ospt = new PointF(ocenter.X - m_TrimR * (float)Math.Sin(3.1415926535 * startangle / 180), ocenter.Y + m_TrimR * (float)Math.Cos(3.1415926535 * startangle / 180));
                                                    oept = new PointF(ocenter.X - m_TrimR * (float)Math.Sin(3.1415926535 * startangle / 180), ocenter.Y - m_TrimR * (float)Math.Cos(3.1415926535 * startangle / 180));
                                                }
                                            }
                                            // The centre and both tangent points turn about the
                                            // local origin, and the arc angles shift by the same
                                            // amount. Each angle is brought back below 360 by one
                                            // subtraction of 360.
                                            ocenter = GetRotatedPoint(ocenter, new PointF(0, 0), roffsetangle);
                                            ospt = GetRotatedPoint(ospt, new PointF(0, 0), roffsetangle);
                                            oept = GetRotatedPoint(oept, new PointF(0, 0), roffsetangle);
                                            ostartangle += roffsetangle;
                                            if (ostartangle >= 360) ostartangle -= 360;
                                            oendangle += roffsetangle;
                                            if (oendangle >= 360) oendangle -= 360;
                                            // Adding the crossing moves the constructed arc from
                                            // the local frame back to its place in the world.
                                            ocenter = new PointF(ocenter.X + interpt.X, ocenter.Y + interpt.Y);
                                            ospt = new PointF(ospt.X + interpt.X, ospt.Y + interpt.Y);
                                            oept = new PointF(oept.X + interpt.X, oept.Y + interpt.Y);
                                            // For a horizontal or vertical line, the tangent point
                                            // is set to the line's exact coordinate, as in LTrim,
                                            // so the line and the arc meet without float drift.
                                            if (line1.IsHorizontal) ospt.Y = line1.Sy;
                                            else if (line1.IsVertical) ospt.X = line1.Sx;
                                            if (line2.IsHorizontal) oept.Y = line2.Sy;
                                            else if (line2.IsVertical) oept.X = line2.Sx;

                                            // Only the endpoint chosen as spoint is replaced, so
                                            // each line keeps the end on the clicked side.
                                            if (spoint1.Equals(line1.Start)) line1.Start = ospt;
                                            else line1.End = ospt;
                                            if (spoint2.Equals(line2.Start)) line2.Start = oept;
                                            else line2.End = oept;
                                            // The new arc copies line1's colour, width, style and
                                            // layer. Its Start and End are set to the same tangent
                                            // points given to the lines.
                                            ArcObject arcobj = new ArcObject(ocenter, m_TrimR, ostartangle, oendangle);
                                            arcobj.Color = line1.Color;
                                            arcobj.Width = line1.Width;
                                            arcobj.Style = line1.Style;
                                            arcobj.Layer = line1.Layer;
                                            arcobj.Start = ospt;
                                            arcobj.End = oept;
                                            m_Arcs.Add(arcobj);
                                            #endregion
                                            // A line that has shrunk to zero length is taken out
                                            // of m_Lines after trimming.
                                            if (line1.Start.Equals(line1.End)) m_Lines.Remove(line1);
                                            if (line2.Start.Equals(line2.End)) m_Lines.Remove(line2);
                                            // The notification receives both lines and the new
                                            // arc. It is raised only when a crossing was found.
                                            OnFinishTrimming(line1, line2, arcobj);
                                        }
                                        Invalidate();
                                        m_PointBuffer.Clear();
                                        m_LineBuffer.Clear();
                                    }
                                }
                                #endregion
                                break;
                            // Stretch uses a two-click window like single selection, but collects
                            // stretch points instead of selected objects. m_StretchPoints is
                            // emptied before each new window, so only the latest window counts.
                            case ModeEnum.Stretch:
                                #region ModeEnum.Stretch
                                m_PointBuffer.RestrainChange = true;
                                if(m_PointBuffer.Count == 0) {
                                    m_PointBuffer.Add(ConvertToWcs(ptClick));
                                }
                                else {
                                    // A window with zero width or height is refused, and the first
                                    // corner stays buffered.
                                    if(swcs.Equals(m_PointBuffer[0].Point) || swcs.X == m_PointBuffer[0].Point.X || swcs.Y == m_PointBuffer[0].Point.Y) return;
                                    m_StretchPoints.Clear();
                                    m_RectRubberBand.Erase();
                                    m_PointBuffer.Add(ConvertToWcs(ptClick));
                                    RectangleF rect = GetRectangle(m_PointBuffer[0].Point, m_PointBuffer[1].Point);
                                    RectangleObject robj = new RectangleObject(rect.Location, rect.Size);
                                    // AddStretchPoints returns how many points it collected.
                                    // OnObjectSelected is raised only when that count is positive.
                                    int cnt = AddStretchPoints(robj);
                                    Invalidate();
                                    m_PointBuffer.Clear();
                                    if (cnt > 0) OnObjectSelected();
                                }
                                #endregion
                                break;
                            
                            // Point-to-point measuring works on snapped positions. A click whose
                            // snap lies farther than m_MaxDistance is ignored and does not count
                            // as a measuring click.
                            case ModeEnum.MeasuringPtoP:
                                #region ModeEnum.MeasuringPtoP
                                if(selectdist > m_MaxDistance) return;
                                m_PointBuffer.RestrainChange = true;
                                if(m_PointBuffer.Count == 0) {
                                    m_PointBuffer.Add(swcs);
                                }
                                else {
                                    m_LineRubberBand.Erase();
                                    m_PointBuffer.Add(swcs);
                                    PointF pt1 = m_PointBuffer[0].Point;
                                    PointF pt2 = m_PointBuffer[1].Point;
                                    // The measured length is the distance between the two snapped
                                    // points. The buffer is emptied before the result is reported,
                                    // so the next click starts a fresh measurement.
                                    float dist = GetDistanceFromPointToPoint(pt1, pt2);
                                    m_PointBuffer.Clear();
                                    OnFinishMeasuring(dist);
                                }
                                #endregion
                                break;
                            // Line-to-line measuring needs two line picks.
                            // GetDistanceFromLineToLine gives the result, and the buffer is
                            // emptied before it is reported.
                            case ModeEnum.MeasuringLtoL:
                                #region ModeEnum.MeasuringLtoL
                                {
                                    selectline = GetSelectedLine(ConvertToWcs(ptClick), true, true, true, true);
                                    if (selectline == null) return;
                                    m_LineBuffer.RestrainChange = true;
                                    if (m_LineBuffer.Count == 0) {
                                        m_LineBuffer.Add(selectline);
                                    }
                                    else {
                                        m_LineBuffer.Add(selectline);
                                        LineObject line1 = m_LineBuffer[0];
                                        LineObject line2 = m_LineBuffer[1];
                                        float dist = GetDistanceFromLineToLine(line1, line2);
                                        m_LineBuffer.Clear();
                                        OnFinishMeasuring(dist);
                                    }
                                }
                                #endregion
                                break;
                            // Angle measuring picks the far endpoint of each line with the same
                            // click-side rule as RTrim, then asks GetAngleOfLines for the angle.
                            // If the lines give no crossing, the angle stays 0 and 0 is still
                            // reported.
                            case ModeEnum.MeasuringAngle:
                                #region ModeEnum.MeasuringAngle
                                {
                                    selectline = GetSelectedLine(ConvertToWcs(ptClick), true, true, true, true);
                                    if (selectline == null) return;
                                    m_PointBuffer.RestrainChange = true;
                                    m_LineBuffer.RestrainChange = true;
                                    if (m_LineBuffer.Count == 0) {
                                        m_PointBuffer.Add(wcs2);
                                        m_LineBuffer.Add(selectline);
                                    }
                                    else {
                                        m_PointBuffer.Add(wcs2);
                                        PointF point1 = m_PointBuffer[0].Point;
                                        PointF point2 = m_PointBuffer[1].Point;
                                        m_LineBuffer.Add(selectline);
                                        LineObject line1 = m_LineBuffer[0];
                                        LineObject line2 = m_LineBuffer[1];
                                        PointF interpt = line1.GetCrossPoint(line2, true);
                                        float angle = 0;
                                        if (!float.IsNaN(interpt.X)) {
                                            #region Line 1
                                            PointF spoint1 = PointF.Empty;
                                            if (interpt.Equals(line1.Start) || interpt.Equals(line1.End)) {
                                                spoint1 = interpt;
                                            }
                                            else {
                                                LineObject tmpline1 = new LineObject(line1.Start, interpt);
                                                LineObject tmpline2 = new LineObject(interpt, line1.End);
                                                float dist1 = GetDistanceFromPointToLine(point1, tmpline1);
                                                float dist2 = GetDistanceFromPointToLine(point1, tmpline2);
                                                if (dist1 < dist2) spoint1 = line1.End;
                                                else spoint1 = line1.Start;
                                            }
                                            #endregion
                                            #region Line 2
                                            PointF spoint2 = PointF.Empty;
                                            if (interpt.Equals(line2.Start) || interpt.Equals(line2.End)) {
                                                spoint2 = interpt;
                                            }
                                            else {
                                                LineObject tmpline1 = new LineObject(line2.Start, interpt);
                                                LineObject tmpline2 = new LineObject(interpt, line2.End);
                                                float dist1 = GetDistanceFromPointToLine(point2, tmpline1);
                                                float dist2 = GetDistanceFromPointToLine(point2, tmpline2);
                                                if (dist1 < dist2) spoint2 = line2.End;
                                                else spoint2 = line2.Start;
                                            }
                                            #endregion
                                            angle = GetAngleOfLines(line1, line2, spoint1, spoint2);
                                        }
                                        m_PointBuffer.Clear();
                                        m_LineBuffer.Clear();
                                        OnFinishMeasuring(angle);
                                    }
                                }
                                #endregion
                                break;
                            // Area measuring collects snapped polygon vertices. Clicking the first
                            // vertex again closes the polygon, and the area of that polygon is
                            // reported.
                            case ModeEnum.MeasuringArea:
                                #region ModeEnum.MeasuringArea
                                if(selectdist > m_MaxDistance) return;
                                m_PointBuffer.RestrainChange = true;
                                if(m_PointBuffer.Count == 0) {
                                    m_PointBuffer.Add(swcs);
                                }
                                else {
                                    // With m_RightAngle set, the new vertex is forced onto a
                                    // horizontal or vertical line through the previous vertex,
                                    // along whichever axis has the larger offset. For example, a
                                    // previous vertex at (0,0) and a click at (5,2) give (5,0).
                                    if(m_RightAngle) {
                                        if(Math.Abs(swcs.X - m_PointBuffer[m_PointBuffer.Count - 1].Point.X) > Math.Abs(swcs.Y - m_PointBuffer[m_PointBuffer.Count - 1].Point.Y))
                                            swcs.Y = m_PointBuffer[m_PointBuffer.Count - 1].Point.Y;
                                        else swcs.X = m_PointBuffer[m_PointBuffer.Count - 1].Point.X;
                                    }
                                    // A click that repeats the previous vertex is ignored, so it
                                    // can neither add a zero-length edge nor close the outline.
                                    if(!swcs.Equals(m_PointBuffer[m_PointBuffer.Count - 1].Point)) {
                                        m_LineRubberBand.Erase();
                                        m_PointBuffer.Add(swcs);
                                        // When the new vertex equals the first one, the duplicate
                                        // closing vertex is removed before the area is taken from
                                        // a PolygonObject built from the remaining points.
                                        if(m_PointBuffer[m_PointBuffer.Count - 1].Point.Equals(m_PointBuffer[0].Point)) {
                                            m_PointBuffer.Remove(m_PointBuffer.Count - 1);
                                            PointF[] pts = m_PointBuffer.GetPointArray();
                                            PolygonObject pobj = new PolygonObject(pts);
                                            float area = pobj.GetArea();
                                            m_PointBuffer.Clear();
                                            OnFinishMeasuring(area);
                                        }
                                    }
                                }
                                #endregion
                                break;
                            case ModeEnum.MeasuringSlope:
                                #region ModeEnum.MeasuringSlope
                                {
                                    // Slope measuring needs only one click. It reports the line's
                                    // GetAngle value taken from its Left point, and a click on
                                    // empty space does nothing.
                                    LineObject line = GetSelectedLine(ConvertToWcs(ptClick), true, true, true, true);
                                    if (line != null) {
                                        float angle = line.GetAngle(line.Left);
                                        OnFinishMeasuring(angle);
                                    }
                                }
                                #endregion
                                break;

                            // Grid-line commands toggle the clicked grid line in
                            // m_SelectedGridLines. IndexOf gives -1 when the line is not selected,
                            // and Remove takes that index. OnGridLineSelected is raised only in
                            // single-select mode.
                            case ModeEnum.MoveGridLine:
                            case ModeEnum.CopyGridLine:
                            case ModeEnum.RemoveGridLine:
                                #region Grid Line
                                if(m_GridLines.Visible == false || m_GridLines.Enabled == false) return;
                                selindex = GetSelectedGridLineIndex(ConvertToWcs(ptClick));
                                if(selindex >= 0) {
                                    int idx = m_SelectedGridLines.IndexOf(m_GridLines[selindex]);
                                    if(idx == -1) {
                                        m_SelectedGridLines.Add(m_GridLines[selindex]);
                                    }
                                    else {
                                        m_SelectedGridLines.Remove(idx);
                                    }
                                    Invalidate();
                                    if(m_SelectMode == SelectModeEnum.Single) OnGridLineSelected(selindex);
                                }
                                #endregion
                                break;
                            // Assigning a base line requires both base lines and grid lines to be
                            // visible and enabled. The clicked grid line is added to
                            // m_SelectedBaseLines without a toggle, and the grid index is
                            // reported.
                            case ModeEnum.AssignBaseLine:
                                #region ModeEnum.AssignBaseLine
                                if(m_BaseLines.Visible == false || m_BaseLines.Enabled == false || m_GridLines.Visible == false || m_GridLines.Enabled == false) return;
                                selindex = GetSelectedGridLineIndex(ConvertToWcs(ptClick));
                                if(selindex >= 0) {
                                    m_SelectedBaseLines.Add(m_GridLines[selindex]);
                                    Invalidate();
                                    OnGridLineSelected(selindex);
                                }
                                #endregion
                                break;


                            // Base-line drawing takes two snapped points within m_MaxDistance.
                            // Right-angle mode aligns the second point with the first along the
                            // axis with the larger offset.
                            case ModeEnum.DrawBaseLine:
                                #region Draw base line
                                if(m_BaseLines.Visible == false || m_BaseLines.Enabled == false) return;
                                if(selectdist > m_MaxDistance) return;
                                if(m_PointBuffer.Count == 0) {
                                    m_PointBuffer.Add(swcs);
                                }
                                else {
                                    if(m_RightAngle) {
                                        if(Math.Abs(swcs.X - m_PointBuffer[0].Point.X) > Math.Abs(swcs.Y - m_PointBuffer[0].Point.Y))
                                            swcs.Y = m_PointBuffer[0].Point.Y;
                                        else swcs.X = m_PointBuffer[0].Point.X;
                                    }
                                    // A second point equal to the first is refused, and the first
                                    // point stays buffered.
                                    if(swcs.Equals(m_PointBuffer[0].Point)) return;
                                    m_LineRubberBand.Erase();
                                    m_PointBuffer.Add(swcs);
                                    PointF sp = m_PointBuffer[0].Point;
                                    PointF ep = m_PointBuffer[1].Point;
                                    m_PointBuffer.Clear();
                                    // The new base line gets an empty name. The notification is
                                    // given Count - 1, the last index after the add.
                                    m_BaseLines.Add(sp, ep, string.Empty);
                                    OnBaseLineDrawn(m_BaseLines.Count - 1);
                                }
                                #endregion
                                break;
                            // Base-line selection toggles membership in m_SelectedBaseLines in the
                            // same way as the grid-line commands. It notifies only in
                            // single-select mode.
                            case ModeEnum.SelectBaseLine:
                            case ModeEnum.MoveBaseLine:
                            case ModeEnum.CopyBaseLine:
                            case ModeEnum.RemoveBaseLine:
                                #region Base Line
                                if (m_BaseLines.Visible == false || m_BaseLines.Enabled == false) return;
                                selindex = GetSelectedBaseLineIndex(ConvertToWcs(ptClick));
                                if(selindex >= 0) {
                                    int idx = m_SelectedBaseLines.IndexOf(m_BaseLines[selindex]);
                                    if(idx == -1) {
                                        m_SelectedBaseLines.Add(m_BaseLines[selindex]);
                                    }
                                    else {
                                        m_SelectedBaseLines.Remove(idx);
                                    }
                                    Invalidate();
                                    if(m_SelectMode == SelectModeEnum.Single) OnBaseLineSelected(selindex);
                                }
                                #endregion
                                break;


                            case ModeEnum.DrawPoint:
                                #region PointModeEnum.Draw
                                // Points can be drawn only when the point collection is visible
                                // and enabled and at least one of grid lines or base lines is
                                // visible and enabled. The snapped position within m_MaxDistance
                                // is stored.
                                if(m_Points.Visible == false || m_Points.Enabled == false || ((m_GridLines.Visible == false || m_GridLines.Enabled == false) && (m_BaseLines.Visible == false || m_BaseLines.Enabled == false))) return;
                                if(selectdist > m_MaxDistance) return;
                                m_Points.Add(swcs);
                                OnPointDrawn(m_Points.Count - 1);
                                #endregion
                                break;
                            case ModeEnum.DrawFreePoint:
                                #region PointModeEnum.DrawFree
                                // DrawFreePoint uses the same gates as DrawPoint but stores the
                                // raw click. It does not check the snap distance.
                                if(m_Points.Visible == false || m_Points.Enabled == false || ((m_GridLines.Visible == false || m_GridLines.Enabled == false) && (m_BaseLines.Visible == false || m_BaseLines.Enabled == false))) return;
                                m_Points.Add(wcs2);
                                OnPointDrawn(m_Points.Count - 1);
                                #endregion
                                break;
                            case ModeEnum.PMovePoint:
                                #region PointModeEnum.PMove
                                if(m_Points.Visible == false || m_Points.Enabled == false) return;
                                // PMovePoint is a two-click command. While nothing is selected,
                                // the click picks a point and records its snapped position; after
                                // that, the next click moves the first selected point.
                                if(m_SelectedPoints.Count == 0) {
                                    selindex = GetSelectedPointIndex(ConvertToWcs(ptClick));
                                    if(selindex >= 0) {
                                        m_PointBuffer.Add(swcs);
                                        int idx = m_SelectedPoints.IndexOf(m_Points[selindex]);
                                        if(idx == -1) {
                                            m_SelectedPoints.Add(m_Points[selindex]);
                                        }
                                        else {
                                            m_SelectedPoints.Remove(idx);
                                        }
                                        Invalidate();
                                    }
                                }
                                else {
                                    // The move target is the snapped position and must lie within
                                    // m_MaxDistance. The buffer and the selection are then
                                    // emptied, so the command starts over.
                                    if(selectdist > m_MaxDistance) return;
                                    PointObject pobj = m_SelectedPoints[0];
                                    pobj.Point = swcs;
                                    m_PointBuffer.Clear();
                                    m_SelectedPoints.Clear();
                                    Invalidate();
                                    OnPointMoved(m_Points.IndexOf(pobj));
                                }
                                #endregion
                                break;
                            case ModeEnum.PCopyPoint:
                                #region PointModeEnum.PCopy
                                if(m_Points.Visible == false || m_Points.Enabled == false) return;
                                // PCopyPoint picks a point the same way as PMovePoint.
                                if(m_SelectedPoints.Count == 0) {
                                    selindex = GetSelectedPointIndex(ConvertToWcs(ptClick));
                                    if(selindex >= 0) {
                                        m_PointBuffer.Add(swcs);
                                        int idx = m_SelectedPoints.IndexOf(m_Points[selindex]);
                                        if(idx == -1) {
                                            m_SelectedPoints.Add(m_Points[selindex]);
                                        }
                                        else {
                                            m_SelectedPoints.Remove(idx);
                                        }
                                        Invalidate();
                                    }
                                }
                                else {
                                    // Each later click places a clone of the first selected point
                                    // at the snapped position. The selection is kept, so copies
                                    // continue until a non-left release clears it.
                                    if(selectdist > m_MaxDistance) return;
                                    PointObject pobj = m_SelectedPoints[0].Clone();
                                    pobj.Point = swcs;
                                    m_Points.Add(pobj);
                                    Invalidate();
                                    OnPointCopied(m_Points.IndexOf(pobj));
                                }
                                #endregion
                                break;
                            case ModeEnum.SelectPoint:
                            case ModeEnum.MovePoint:
                            case ModeEnum.CopyPoint:
                            case ModeEnum.RemovePoint:
                                #region ModeEnum.SelectPoint
                                // Point selection toggles the clicked point in m_SelectedPoints.
                                // OnPointSelected is raised only in single-select mode.
                                if (m_Points.Visible == false || m_Points.Enabled == false) return;
                                selindex = GetSelectedPointIndex(ConvertToWcs(ptClick));
                                if(selindex >= 0) {
                                    int idx = m_SelectedPoints.IndexOf(m_Points[selindex]);
                                    if(idx == -1) {
                                        m_SelectedPoints.Add(m_Points[selindex]);
                                    }
                                    else {
                                        m_SelectedPoints.Remove(idx);
                                    }
                                    Invalidate();
                                    if(m_SelectMode == SelectModeEnum.Single) OnPointSelected(selindex);
                                }
                                #endregion
                                break;
                            case ModeEnum.MirrorMovePoint:
                            case ModeEnum.MirrorCopyPoint:
                                #region ModeEnum.MirrorPoint
                                {

                                    break;
                                }
                                #endregion

                            case ModeEnum.DrawLine:
                                #region LineModeEnum.Draw
                                // Line drawing uses the same gates as point drawing, applied to
                                // the line collection. Both endpoints are snapped positions within
                                // m_MaxDistance.
                                if(m_Lines.Visible == false || m_Lines.Enabled == false || ((m_GridLines.Visible == false || m_GridLines.Enabled == false) && (m_BaseLines.Visible == false || m_BaseLines.Enabled == false))) return;
                                if(selectdist > m_MaxDistance) return;
                                if(m_PointBuffer.Count == 0) {
                                    m_PointBuffer.Add(swcs);
                                }
                                else {
                                    // In right-angle mode the second endpoint is aligned with the
                                    // first along the axis with the larger offset, so the finished
                                    // line is horizontal or vertical.
                                    if(m_RightAngle) {
                                        if(Math.Abs(swcs.X - m_PointBuffer[0].Point.X) > Math.Abs(swcs.Y - m_PointBuffer[0].Point.Y))
                                            swcs.Y = m_PointBuffer[0].Point.Y;
                                        else swcs.X = m_PointBuffer[0].Point.X;
                                    }
                                    if(swcs.Equals(m_PointBuffer[0].Point)) return;
                                    float linelength = GetLineLength(m_PointBuffer[0].Point, swcs);
                                    // A length outside the MinLength to MaxLength range of m_Lines
                                    // refuses the click, and the first endpoint stays buffered for
                                    // another try.
                                    if(linelength > m_Lines.MaxLength || linelength < m_Lines.MinLength) return;
                                    m_LineRubberBand.Erase();
                                    m_PointBuffer.Add(swcs);
                                    PointF sp = m_PointBuffer[0].Point;
                                    PointF ep = m_PointBuffer[1].Point;
                                    m_PointBuffer.Clear();
                                    // The line is stored with an empty name, and the last index
                                    // after the add is reported.
                                    m_Lines.Add(sp, ep, string.Empty);
                                    OnLineDrawn(m_Lines.Count - 1);
                                }
                                #endregion
                                break;
                            case ModeEnum.DrawLineWithLength:
                                #region LineModeEnum.Draw
                                // DrawLineWithLength passes the snapped vertex to OnVertexPointed
                                // only while m_PointBuffer is empty. Nothing is added to the
                                // buffer or to the line collection here.
                                if (m_Lines.Visible == false || m_Lines.Enabled == false || ((m_GridLines.Visible == false || m_GridLines.Enabled == false) && (m_BaseLines.Visible == false || m_BaseLines.Enabled == false))) return;
                                if (selectdist > m_MaxDistance) return;
                                if (m_PointBuffer.Count == 0) {
                                    OnVertexPointed(swcs);
                                }
                                #endregion
                                break;
                            // DrawCrossLine takes two snapped corners and adds the two diagonals
                            // of the box they span as two separate lines.
                            case ModeEnum.DrawCrossLine:
                                #region LineModeEnum.DrawCross
                                if(m_Lines.Visible == false || m_Lines.Enabled == false || ((m_GridLines.Visible == false || m_GridLines.Enabled == false) && (m_BaseLines.Visible == false || m_BaseLines.Enabled == false))) return;
                                if(selectdist > m_MaxDistance) return;
                                if(m_PointBuffer.Count == 0) {
                                    m_PointBuffer.Add(swcs);
                                }
                                else {
                                    // Corners that share an X or a Y would give a flat box, so the
                                    // second click is refused and the first corner stays buffered.
                                    if(swcs.Equals(m_PointBuffer[0].Point) || swcs.X == m_PointBuffer[0].Point.X || swcs.Y == m_PointBuffer[0].Point.Y) return;
                                    m_RectRubberBand.Erase();
                                    m_PointBuffer.Add(swcs);
                                    RectangleF rect = GetRectangle(m_PointBuffer[0].Point, swcs);
                                    // Every Y is shifted down by the rectangle's Height. For
                                    // example, Left 0, Top 10, Width 4 and Height 6 give the
                                    // diagonals (0,4) to (4,10) and (0,10) to (4,4).
                                    PointF p1 = new PointF(rect.Left, rect.Top - rect.Height);
                                    PointF p2 = new PointF(rect.Right, rect.Bottom - rect.Height);
                                    PointF p3 = new PointF(rect.Left, rect.Bottom - rect.Height);
                                    PointF p4 = new PointF(rect.Right, rect.Top - rect.Height);
                                    m_PointBuffer.Clear();
                                    m_Lines.Add(p1, p2, string.Empty);
                                    m_Lines.Add(p3, p4, string.Empty);
                                    // Only one notification is raised for the pair, with the index
                                    // of the second diagonal.
                                    OnLineDrawn(m_Lines.Count - 1);
                                }
                                #endregion
                                break;
                            case ModeEnum.DrawPolyline:
                                #region LineModeEnum.DrawPolyline
                                // Polyline drawing keeps adding snapped vertices, and clicking the
                                // previous vertex again finishes the polyline. In right-angle mode
                                // each vertex is aligned with the previous one.
                                if(m_Polylines.Visible == false || m_Polylines.Enabled == false || ((m_GridLines.Visible == false || m_GridLines.Enabled == false) && (m_BaseLines.Visible == false || m_BaseLines.Enabled == false))) return;
                                if(selectdist > m_MaxDistance) return;
                                if(m_PointBuffer.Count == 0) {
                                    m_PointBuffer.Add(swcs);
                                }
                                else {
                                    if(m_RightAngle) {
                                        if(Math.Abs(swcs.X - m_PointBuffer[m_PointBuffer.Count - 1].Point.X) > Math.Abs(swcs.Y - m_PointBuffer[m_PointBuffer.Count - 1].Point.Y))
                                            swcs.Y = m_PointBuffer[m_PointBuffer.Count - 1].Point.Y;
                                        else swcs.X = m_PointBuffer[m_PointBuffer.Count - 1].Point.X;
                                    }
                                    if(!swcs.Equals(m_PointBuffer[m_PointBuffer.Count - 1].Point)) {
                                        m_LineRubberBand.Erase();
                                        m_PointBuffer.Add(swcs);
                                        // Draw regular line
                                        using (Graphics g = CreateGraphics()) {
                                            Pen pen = new Pen(m_Polylines.Color, m_Polylines.Width);
                                            pen.DashStyle = m_Polylines.Style;
                                            g.DrawLine(pen, ConvertToUcs(m_PointBuffer[m_PointBuffer.Count - 2].Point), ConvertToUcs(m_PointBuffer[m_PointBuffer.Count - 1].Point));
                                            g.Dispose();
                                            pen.Dispose();
                                        }
                                    }
                                    else {
                                        // Finishing needs at least two vertices, so repeating the
                                        // only vertex does nothing. The stored vertices become the
                                        // polyline, and the last index after the add is reported.
                                        if(m_PointBuffer.Count > 1) {
                                            m_LineRubberBand.Erase();
                                            PointF[] pts = m_PointBuffer.GetPointArray();
                                            m_Polylines.Add(pts);
                                            m_PointBuffer.Clear();
                                            OnPolylineDrawn(m_Polylines.Count - 1);
                                        }
                                    }
                                }
                                #endregion
                                break;
                            case ModeEnum.SelectLine:
                            case ModeEnum.MoveLine:
                            case ModeEnum.CopyLine:
                            case ModeEnum.RemoveLine:
                                #region LineModeEnum.Select
                                // Line selection also requires the clicked line itself to be
                                // visible and enabled. It then toggles the line in m_SelectedLines
                                // and notifies only in single-select mode.
                                if (m_Lines.Visible == false || m_Lines.Enabled == false) return;
                                selindex = GetSelectedLineIndex(ConvertToWcs(ptClick));
                                if(selindex >= 0) {
                                    if(m_Lines[selindex].Visible == true && m_Lines[selindex].Enabled == true) {
                                        int idx = m_SelectedLines.IndexOf(m_Lines[selindex]);
                                        if(idx == -1) {
                                            m_SelectedLines.Add(m_Lines[selindex]);
                                        }
                                        else {
                                            m_SelectedLines.Remove(idx);
                                        }
                                        Invalidate();
                                        if(m_SelectMode == SelectModeEnum.Single) OnLineSelected(selindex);
                                    }
                                }
                                #endregion
                                break;
                            case ModeEnum.PMoveLine:
                                #region LineModeEnum.PMove
                                // PMoveLine takes three clicks. The first picks a line and stores
                                // its Left point, the second stores the new start, and the third
                                // sets the new end.
                                if (m_Lines.Visible == false || m_Lines.Enabled == false) return;
                                if(m_SelectedLines.Count == 0) {
                                    selindex = GetSelectedLineIndex(ConvertToWcs(ptClick));
                                    if(selindex >= 0) {
                                        if(m_Lines[selindex].Visible == true && m_Lines[selindex].Enabled == true) {
                                            m_PointBuffer.Add(m_Lines[selindex].Left);
                                            int idx = m_SelectedLines.IndexOf(m_Lines[selindex]);
                                            if(idx == -1) {
                                                m_SelectedLines.Add(m_Lines[selindex]);
                                            }
                                            else {
                                                m_SelectedLines.Remove(idx);
                                            }
                                            Invalidate();
                                        }
                                    }
                                }
                                else {
                                    // The start and end clicks are snapped positions within
                                    // m_MaxDistance.
                                    if(selectdist > m_MaxDistance) return;
                                    if(m_PointBuffer.Count == 1) {
                                        m_PointBuffer.Add(swcs);
                                    }
                                    else if(m_PointBuffer.Count == 2) {
                                        // An end equal to the new start is discarded, and the
                                        // command keeps waiting for a different end point.
                                        if(!swcs.Equals(m_PointBuffer[1].Point)) {
                                            LineObject lobj = m_SelectedLines[0];
                                            lobj.Start = m_PointBuffer[1].Point;
                                            lobj.End = swcs;
                                            m_PointBuffer.Clear();
                                            m_SelectedLines.Clear();
                                            Invalidate();
                                            // mode is true when the new Start is not the point
                                            // that Left reports. Together with the line's index in
                                            // m_Lines it is passed to OnLineMoved.
                                            bool mode = lobj.Start != lobj.Left;
                                            OnLineMoved(m_Lines.IndexOf(lobj), mode);
                                        }
                                        else {
                                            m_PointBuffer.Remove(1);
                                        }
                                    }
                                }
                                #endregion
                                break;
                            case ModeEnum.PCopyLine:
                                #region LineModeEnum.PCopy
                                // PCopyLine picks a line and positions the copy with the same
                                // clicks as PMoveLine, but it places a clone of the selected line.
                                if (m_Lines.Visible == false || m_Lines.Enabled == false) return;
                                if(m_SelectedLines.Count == 0) {
                                    selindex = GetSelectedLineIndex(ConvertToWcs(ptClick));
                                    if(selindex >= 0) {
                                        if(m_Lines[selindex].Visible == true && m_Lines[selindex].Enabled == true) {
                                            m_PointBuffer.Add(m_Lines[selindex].Left);
                                            int idx = m_SelectedLines.IndexOf(m_Lines[selindex]);
                                            if(idx == -1) {
                                                m_SelectedLines.Add(m_Lines[selindex]);
                                            }
                                            else {
                                                m_SelectedLines.Remove(idx);
                                            }
                                            Invalidate();
                                        }
                                    }
                                }
                                else {
                                    if(selectdist > m_MaxDistance) return;
                                    if(m_PointBuffer.Count == 1) {
                                        m_PointBuffer.Add(swcs);
                                    }
                                    else if(m_PointBuffer.Count == 2) {
                                        if(!swcs.Equals(m_PointBuffer[1].Point)) {
                                            LineObject lobj = m_SelectedLines[0].Clone();
                                            lobj.Start = m_PointBuffer[1].Point;
                                            lobj.End = swcs;
                                            // The copy is added, and only the second buffered
                                            // point is removed. The selection and the first point
                                            // remain, so each later pair of clicks places another
                                            // copy until a non-left release clears it.
                                            m_Lines.Add(lobj);
                                            m_PointBuffer.Remove(1);
                                            Invalidate();
                                            bool mode = lobj.Start != lobj.Left;
                                            OnLineCopied(m_Lines.IndexOf(lobj), mode);
                                        }
                                        else {
                                            m_PointBuffer.Remove(1);
                                        }
                                    }
                                }
                                #endregion
                                break;

                            case ModeEnum.SelectPolyline:
                            case ModeEnum.MovePolyline:
                            case ModeEnum.CopyPolyline:
                            case ModeEnum.RemovePolyline:
                                #region LineModeEnum.SelectPolyline
                                // Polyline selection adds the clicked polyline if it is visible
                                // and enabled, without a toggle. OnPolylineSelected is raised in
                                // both select modes.
                                if(m_Polylines.Visible == false || m_Polylines.Enabled == false) return;
                                selindex = GetSelectedPolylineIndex(ConvertToWcs(ptClick));
                                if(selindex >= 0) {
                                    if(m_Polylines[selindex].Visible == true && m_Polylines[selindex].Enabled == true) {
                                        m_SelectedPolylines.Add(m_Polylines[selindex]);
                                        Invalidate();
                                        OnPolylineSelected(selindex);
                                    }
                                }
                                #endregion
                                break;


                            case ModeEnum.DrawRectangle:
                                #region AreaModeEnum.DrawRectangle
                                // DrawRectangle takes two snapped corners with the same gates as
                                // the other drawing modes. Zero-width and zero-height boxes are
                                // refused.
                                if(m_Rectangles.Visible == false || m_Rectangles.Enabled == false || ((m_GridLines.Visible == false || m_GridLines.Enabled == false) && (m_BaseLines.Visible == false || m_BaseLines.Enabled == false))) return;
                                if(selectdist > m_MaxDistance) return;
                                if(m_PointBuffer.Count == 0) {
                                    m_PointBuffer.Add(swcs);
                                }
                                else {
                                    if(swcs.Equals(m_PointBuffer[0].Point) || swcs.X == m_PointBuffer[0].Point.X || swcs.Y == m_PointBuffer[0].Point.Y) return;
                                    RectangleF recttemp = GetRectangle(m_PointBuffer[0].Point, swcs);
                                    // The size limits ignore orientation: the longer side is
                                    // checked against the larger limit and the shorter side
                                    // against the smaller. For example, with MaxSize 100x50, a box
                                    // 40 wide and 80 tall passes because 80 <= 100 and 40 <= 50.
                                    // MinSize is checked in the same way.
                                    if(recttemp.Width > recttemp.Height) {
                                        if(m_Rectangles.MaxSize.Width > m_Rectangles.MaxSize.Height) {
                                            if(recttemp.Width > m_Rectangles.MaxSize.Width || recttemp.Height > m_Rectangles.MaxSize.Height) return;
                                        }
                                        else {
                                            if(recttemp.Width > m_Rectangles.MaxSize.Height || recttemp.Height > m_Rectangles.MaxSize.Width) return;
                                        }
                                        if(m_Rectangles.MinSize.Width > m_Rectangles.MinSize.Height) {
                                            if(recttemp.Width < m_Rectangles.MinSize.Width || recttemp.Height < m_Rectangles.MinSize.Height) return;
                                        }
                                        else {
                                            if(recttemp.Width < m_Rectangles.MinSize.Height || recttemp.Height < m_Rectangles.MinSize.Width) return;
                                        }
                                    }
                                    else {
                                        if(m_Rectangles.MaxSize.Width > m_Rectangles.MaxSize.Height) {
                                            if(recttemp.Height > m_Rectangles.MaxSize.Width || recttemp.Width > m_Rectangles.MaxSize.Height) return;
                                        }
                                        else {
                                            if(recttemp.Height > m_Rectangles.MaxSize.Height || recttemp.Width > m_Rectangles.MaxSize.Width) return;
                                        }
                                        if(m_Rectangles.MinSize.Width > m_Rectangles.MinSize.Height) {
                                            if(recttemp.Height < m_Rectangles.MinSize.Width || recttemp.Width < m_Rectangles.MinSize.Height) return;
                                        }
                                        else {
                                            if(recttemp.Height < m_Rectangles.MinSize.Height || recttemp.Width < m_Rectangles.MinSize.Width) return;
                                        }
                                    }
                                    m_RectRubberBand.Erase();
                                    m_PointBuffer.Add(swcs);
                                    RectangleF rect = GetRectangle(m_PointBuffer[0].Point, m_PointBuffer[1].Point);
                                    // The rectangle is rebuilt from the buffered corners, and the
                                    // last index after the add is reported. Any failed limit
                                    // returns before this point and keeps the first corner.
                                    m_Rectangles.Add(rect);
                                    m_PointBuffer.Clear();
                                    OnRectangleDrawn(m_Rectangles.Count - 1);
                                }
                                #endregion
                                break;
                            case ModeEnum.DrawPolygon:
                                #region AreaModeEnum.DrawPolygon
                                // Polygon drawing adds snapped vertices, with right-angle
                                // alignment to the previous vertex, and shows each edge at once.
                                // The polygon closes when a click lands exactly on the first
                                // vertex.
                                if(m_Polygons.Visible == false || m_Polygons.Enabled == false || ((m_GridLines.Visible == false || m_GridLines.Enabled == false) && (m_BaseLines.Visible == false || m_BaseLines.Enabled == false))) return;
                                if(selectdist > m_MaxDistance) return;
                                if(m_PointBuffer.Count == 0) {
                                    m_PointBuffer.Add(swcs);
                                }
                                else {
                                    if(m_RightAngle) {
                                        if(Math.Abs(swcs.X - m_PointBuffer[m_PointBuffer.Count - 1].Point.X) > Math.Abs(swcs.Y - m_PointBuffer[m_PointBuffer.Count - 1].Point.Y))
                                            swcs.Y = m_PointBuffer[m_PointBuffer.Count - 1].Point.Y;
                                        else swcs.X = m_PointBuffer[m_PointBuffer.Count - 1].Point.X;
                                    }
                                    if(!swcs.Equals(m_PointBuffer[m_PointBuffer.Count - 1].Point)) {
                                        m_LineRubberBand.Erase();
                                        m_PointBuffer.Add(swcs);
                                        // Draw regular line
                                        using (Graphics g = CreateGraphics()) {
                                            Pen pen = new Pen(m_Polygons.Color, m_Polygons.Width);
                                            pen.DashStyle = m_Polygons.Style;
                                            g.DrawLine(pen, ConvertToUcs(m_PointBuffer[m_PointBuffer.Count - 2].Point), ConvertToUcs(m_PointBuffer[m_PointBuffer.Count - 1].Point));
                                            g.Dispose();
                                            pen.Dispose();
                                        }
                                        // The closing vertex duplicates the first one and is
                                        // removed before the outline is stored. The last index
                                        // after the add is reported.
                                        if(m_PointBuffer[m_PointBuffer.Count - 1].Point.Equals(m_PointBuffer[0].Point)) {
                                            m_PointBuffer.Remove(m_PointBuffer.Count - 1);
                                            PointF[] pts = m_PointBuffer.GetPointArray();
                                            m_Polygons.Add(pts);
                                            m_PointBuffer.Clear();
                                            OnPolygonDrawn(m_Polygons.Count - 1);
                                        }
                                    }
                                }
                                #endregion
                                break;
                            case ModeEnum.SelectRectangle:
                                #region AreaModeEnum.SelectRectangle
                                // Rectangle selection adds the clicked rectangle if it is visible
                                // and enabled, without a toggle, and always notifies.
                                if(m_Rectangles.Visible == false || m_Rectangles.Enabled == false) return;
                                selindex = GetSelectedRectangleIndex(ConvertToWcs(ptClick));
                                if(selindex >= 0) {
                                    if(m_Rectangles[selindex].Visible == true && m_Rectangles[selindex].Enabled == true) {
                                        m_SelectedRectangles.Add(m_Rectangles[selindex]);
                                        Invalidate();
                                        OnRectangleSelected(selindex);
                                    }
                                }
                                #endregion
                                break;
                            case ModeEnum.SelectPolygon:
                                #region AreaModeEnum.SelectPolygon
                                // Polygon selection follows the same rule as rectangle selection,
                                // using the polygon collection.
                                if(m_Polygons.Visible == false || m_Polygons.Enabled == false) return;
                                selindex = GetSelectedPolygonIndex(ConvertToWcs(ptClick));
                                if(selindex >= 0) {
                                    if(m_Polygons[selindex].Visible == true && m_Polygons[selindex].Enabled == true) {
                                        m_SelectedPolygons.Add(m_Polygons[selindex]);
                                        Invalidate();
                                        OnPolygonSelected(selindex);
                                    }
                                }
                                #endregion
                                break;

                            case ModeEnum.SelectArea:
                            case ModeEnum.MoveArea:
                            case ModeEnum.CopyArea:
                            case ModeEnum.RemoveArea:
                                #region AreaModeEnum.SelectArea
                                // SelectArea tries rectangles first. A rectangle hit leaves the
                                // switch through the inner break, so the polygons are tested only
                                // when no rectangle was hit.
                                if (m_Rectangles.Visible == true && m_Rectangles.Enabled == true) {
                                    selindex = GetSelectedRectangleIndex(ConvertToWcs(ptClick));
                                    if(selindex >= 0 && m_Rectangles[selindex].Visible == true && m_Rectangles[selindex].Enabled == true) {
                                        m_SelectedRectangles.Add(m_Rectangles[selindex]);
                                        Invalidate();
                                        OnRectangleSelected(selindex);
                                        break;
                                    }
                                }
                                // Polygons are searched only when the polygon collection is
                                // visible and enabled. A hidden or disabled collection simply
                                // skips this step rather than returning.
                                if (m_Polygons.Visible == true && m_Polygons.Enabled == true) {
                                    selindex = GetSelectedPolygonIndex(ConvertToWcs(ptClick));
                                    if(selindex >= 0) {
                                        if (m_Polygons[selindex].Visible == true && m_Polygons[selindex].Enabled == true) {
                                            m_SelectedPolygons.Add(m_Polygons[selindex]);
                                            Invalidate();
                                            OnPolygonSelected(selindex);
                                        }
                                    }
                                }
                                #endregion
                                break;
                            case ModeEnum.MoveRectangle:
                            case ModeEnum.CopyRectangle:
                            case ModeEnum.RemoveRectangle:
                                #region AreaModeEnum.MoveCopyRemoveRectangle
                                // The move, copy and remove rectangle commands only add the
                                // clicked rectangle to the selection here and report its index.
                                if (m_Rectangles.Visible == false || m_Rectangles.Enabled == false) return;
                                selindex = GetSelectedRectangleIndex(ConvertToWcs(ptClick));
                                if(selindex >= 0 && m_Rectangles[selindex].Visible == true && m_Rectangles[selindex].Enabled == true) {
                                    m_SelectedRectangles.Add(m_Rectangles[selindex]);
                                    Invalidate();
                                    OnRectangleSelected(selindex);
                                }
                                #endregion
                                break;
                            case ModeEnum.MovePolygon:
                            case ModeEnum.CopyPolygon:
                            case ModeEnum.RemovePolygon:
                                #region AreaModeEnum.MoveCopyRemovePolygon
                                // The move, copy and remove polygon commands only select the
                                // clicked polygon and report its index.
                                if(m_Polygons.Visible == false || m_Polygons.Enabled == false) return;
                                selindex = GetSelectedPolygonIndex(ConvertToWcs(ptClick));
                                if(selindex >= 0 && m_Polygons[selindex].Visible == true && m_Polygons[selindex].Enabled == true) {
                                    m_SelectedPolygons.Add(m_Polygons[selindex]);
                                    Invalidate();
                                    OnPolygonSelected(selindex);
                                }
                                #endregion
                                break;
                            case ModeEnum.DrawString:
                                #region StringModeEnum.DrawString
                                if(m_Strings.Visible == false || m_Strings.Enabled == false) return;
                                // DrawString places the string waiting in m_StringBuffer at the
                                // raw click. A string with an empty layer takes the layer of
                                // m_Strings. Without a waiting string the click does nothing.
                                if(m_StringBuffer.Count > 0) {
                                    StringObject obj = m_StringBuffer[0];
                                    obj.LeftTop = ConvertToWcs(ptClick);
                                    if(obj.Layer == string.Empty) obj.Layer = m_Strings.Layer;
                                    m_Strings.Add(obj);
                                    m_StringBuffer.Clear();
                                    OnStringDrawn(m_Strings.Count - 1);
                                }
                                #endregion
                                break;
                            case ModeEnum.MoveString:
                                #region StringModeEnum.MoveString
                                if(m_Strings.Visible == false || m_Strings.Enabled == false) return;
                                // MoveString takes two clicks. The first picks a string into both
                                // the selection and the buffer; the second moves the buffered
                                // string's LeftTop to the raw click.
                                if(m_StringBuffer.Count == 0) {
                                    selindex = GetSelectedStringIndex(ConvertToWcs(ptClick));
                                    if(selindex >= 0) {
                                        if(m_Strings[selindex].Visible == true && m_Strings[selindex].Enabled == true) {
                                            m_SelectedStrings.Add(m_Strings[selindex]);
                                            m_StringBuffer.Add(m_Strings[selindex]);
                                            Invalidate();
                                            OnStringSelected(selindex);
                                        }
                                    }
                                }
                                else {
                                    // The string to move is found by Equals against the buffered
                                    // one, and only the first match is moved. The selection is
                                    // kept until a non-left release clears it.
                                    for(int i = 0; i < m_Strings.Count; i++) {
                                        if(m_Strings[i].Equals(m_StringBuffer[0])) {
                                            m_Strings[i].LeftTop = ConvertToWcs(ptClick);
                                            break;
                                        }
                                    }
                                    m_StringBuffer.Clear();
                                }
                                #endregion
                                break;
                            case ModeEnum.CopyString:
                                #region StringModeEnum.CopyString
                                if(m_Strings.Visible == false || m_Strings.Enabled == false) return;
                                if(m_StringBuffer.Count == 0) {
                                    selindex = GetSelectedStringIndex(ConvertToWcs(ptClick));
                                    if (selindex >= 0) {
                                        if (m_Strings[selindex].Visible == true && m_Strings[selindex].Enabled == true) {
                                            m_SelectedStrings.Add(m_Strings[selindex]);
                                            m_StringBuffer.Add(m_Strings[selindex]);
                                            Invalidate();
                                            OnStringSelected(selindex);
                                        }
                                    }
                                }
                                else {
                                    // After a string is picked, each click adds a clone at the raw
                                    // click position. The buffer is kept, so copying repeats until
                                    // a non-left release.
                                    StringObject obj = m_StringBuffer[0].Clone();
                                    obj.LeftTop = ConvertToWcs(ptClick);
                                    m_Strings.Add(obj);
                                }
                                #endregion
                                break;
                            case ModeEnum.SelectString:
                            case ModeEnum.RemoveString:
                                #region StringModeEnum.SelectString
                                // String selection and removal add the clicked visible and enabled
                                // string to m_SelectedStrings without a toggle, and always notify.
                                if(m_Strings.Visible == false || m_Strings.Enabled == false) return;
                                selindex = GetSelectedStringIndex(ConvertToWcs(ptClick));
                                if(selindex >= 0) {
                                    if(m_Strings[selindex].Visible == true && m_Strings[selindex].Enabled == true) {
                                        m_SelectedStrings.Add(m_Strings[selindex]);
                                        Invalidate();
                                        OnStringSelected(selindex);
                                    }
                                }
                                #endregion
                                break;

                            case ModeEnum.DrawTable:
                                #region ModeEnum.DrawTable
                                if (m_Tables.Visible == false || m_Tables.Enabled == false) return;
                                // DrawTable needs a table already prepared in m_TableTemp. A clone
                                // is stored at the raw click, and m_TableTemp is cleared, so each
                                // prepared table is placed once.
                                if (m_TableTemp == null) return;
                                m_TableTemp.LeftTop = wcs2;
                                m_Tables.Add(m_TableTemp.Clone());
                                m_TableTemp = null;
                                OnTableDrawn(m_Tables.Count - 1);
                                #endregion
                                break;
                            case ModeEnum.SelectTable:
                            case ModeEnum.RemoveTable:
                                #region ModeEnum.SelectTable
                                // Table selection adds the clicked visible and enabled table to
                                // m_SelectedTables and reports its index.
                                if (m_Tables.Visible == false || m_Tables.Enabled == false) return;
                                selindex = GetSelectedTableIndex(ConvertToWcs(ptClick));
                                if(selindex >= 0) {
                                    if(m_Tables[selindex].Visible == true && m_Tables[selindex].Enabled == true) {
                                        m_SelectedTables.Add(m_Tables[selindex]);
                                        Invalidate();
                                        OnTableSelected(selindex);
                                    }
                                }
                                #endregion
                                break;
                            case ModeEnum.MoveTable:
                                #region ModeEnum.MoveTable
                                if (m_Tables.Visible == false || m_Tables.Enabled == false) return;
                                // MoveTable keeps a reference to the stored table itself, not a
                                // copy. The second click sets its LeftTop directly and ends the
                                // move.
                                if (m_TableTemp == null) {
                                    selindex = GetSelectedTableIndex(ConvertToWcs(ptClick));
                                    if (selindex >= 0) {
                                        if (m_Tables[selindex].Visible == true && m_Tables[selindex].Enabled == true) {
                                            m_TableTemp = m_Tables[selindex];
                                        }
                                    }
                                }
                                else {
                                    m_TableTemp.LeftTop = wcs2;
                                    m_TableTemp = null;
                                    Invalidate();
                                }
                                #endregion
                                break;
                        }
                    }
                    else {
                        // A non-left release during an area zoom abandons it, along with any
                        // stored corner, and the mode switch is skipped.
                        if(m_AreaZoom) {
                            m_AreaZoomBuffer.Clear();
                            m_RectRubberBand.Erase();
                            m_AreaZoom = false;
                            Invalidate();
                            return;
                        }
                        switch(m_Mode) {
                            case ModeEnum.SelectEntities:
                            case ModeEnum.MoveEntities:
                            case ModeEnum.CopyEntities:
                            case ModeEnum.RemoveEntities:
                                // In multi-select mode a non-left release confirms the selection
                                // built by left clicks. OnObjectSelected is raised when any of the
                                // counted selection lists is non-empty; tables are not counted.
                                if(m_SelectMode == SelectModeEnum.Multi) {
                                    int cnt = m_SelectedGridLines.Count;
                                    cnt += m_SelectedBaseLines.Count;
                                    cnt += m_SelectedPoints.Count;
                                    cnt += m_SelectedLines.Count;
                                    cnt += m_SelectedPolylines.Count;
                                    cnt += m_SelectedCircles.Count;
                                    cnt += m_SelectedArcs.Count;
                                    cnt += m_SelectedRectangles.Count;
                                    cnt += m_SelectedPolygons.Count;
                                    cnt += m_SelectedStrings.Count;
                                    cnt += m_SelectedDimensions.Count;
                                    if (cnt > 0) OnObjectSelected();
                                }
                                break;
                            case ModeEnum.PMovePoint:
                            case ModeEnum.PCopyPoint:
                                #region PointModeEnum.PMove, PCopy Cancel
                                // Cancelling PMovePoint or PCopyPoint empties the point buffer and
                                // the point selection and erases the rubber band, so the next left
                                // click starts over.
                                m_PointBuffer.Clear();
                                m_SelectedPoints.Clear();
                                m_LineRubberBand.Erase();
                                Invalidate();
                                #endregion
                                break;
                            case ModeEnum.PMoveLine:
                            case ModeEnum.PCopyLine:
                                #region LineModeEnum.PMove, PCopy Cancel
                                // Cancelling PMoveLine or PCopyLine ends a move or a run of copies
                                // by emptying the point buffer and the line selection.
                                m_PointBuffer.Clear();
                                m_SelectedLines.Clear();
                                m_LineRubberBand.Erase();
                                Invalidate();
                                #endregion
                                break;
                            case ModeEnum.DrawString:
                            case ModeEnum.MoveString:
                            case ModeEnum.CopyString:
                                #region StringModeEnum.DrawString, MoveString, CopyString cancel
                                // Cancelling a string command discards any string waiting to be
                                // placed and clears the string selection.
                                m_StringBuffer.Clear();
                                m_SelectedStrings.Clear();
                                m_RectRubberBand.Erase();
                                Invalidate();
                                #endregion
                                break;
                            case ModeEnum.DrawTable:
                            case ModeEnum.SelectTable:
                            case ModeEnum.MoveTable:
                                #region TableModeEnum.Cancel
                                // Cancelling a table command drops any table waiting to be placed
                                // or moved and clears the table selection.
                                m_TableTemp = null;
                                m_SelectedTables.Clear();
                                m_RectRubberBand.Erase();
                                Invalidate();
                                #endregion
                                break;
                        }
                    }
                }
                // The RestrainChange flags set by the measuring and trim commands are cleared
                // here. This runs only on paths that reach the end of the try block; the early
                // returns above leave the flags as they were.
                m_PointBuffer.RestrainChange = false;
                m_LineBuffer.RestrainChange = false;
			}
			catch(Exception exc) {
				// The caught exception is replaced by an ApplicationException that carries the
				// same message.
				throw new ApplicationException(exc.Message);
			}
		}

	}
}
