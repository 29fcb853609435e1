/*
 * Undoes the most recent step on the drawing panel in one of two ways. If a shape is still being
 * drawn, it drops the last buffered point. Otherwise it pops the top undo entry and puts the
 * matching collection field back from that entry. Each collection case pushes the current object
 * onto the redo stack first. It then copies that object's display settings onto the restored one
 * and re-attaches the panel's BeforeChange and Changed handlers. The file-name case instead saves
 * the current drawing to the redo file and loads the undo file.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Collections.Generic;

namespace SYRALIO
{
	public partial class DrawingPanel : PictureBox
	{
		// 메소드  ---------------------------------------------------

		// public ----------------------------------------------------
		public void Undo()
		{

			// Points still in the buffer take priority over the undo stack, so one Undo call
			// either removes one buffered point or pops one stack entry, never both.
			if (m_PointBuffer.Count > 0)
			{
				// Both rubber-band previews are erased before the buffered point is dropped, so no
				// preview stays on screen after the point it was drawn from is removed.
				m_LineRubberBand.Erase();
				m_RectRubberBand.Erase();
				// Passes the last index, Count - 1; with one buffered point this is index 0 and
				// the buffer ends up empty.
				m_PointBuffer.Remove(m_PointBuffer.Count - 1);
				// Repaints and ends the call here, leaving the undo and redo stacks untouched.
				this.Invalidate();
			}
			else
			{
				// With an empty undo stack nothing is popped, but the Invalidate after this block
				// still runs.
				if (m_UndoStack.Count > 0)
				{
					// Selection is cleared before any collection field is swapped, so no selection
					// is carried over to the object that replaces it.
					this.ClearSelectedObject();

					// The stack keeps a type tag for each entry, and the tag of the top entry, at
					// Count - 1, chooses which field is restored and which cast applies.
					switch (m_UndoStack.GetType(m_UndoStack.Count - 1))
					{
						case ObjectCollectionEnum.GridLines:
							// The current object must be added to the redo stack first, because
							// the property copies below read it back from index Count - 1 of the
							// redo stack.
							m_RedoStack.Add(m_GridLines);
							// The restored object is read from the top of the undo stack, and the
							// entry is only removed after the copies finish. If it were removed
							// first, Count - 1 would point at the entry beneath it.
							m_GridLines = (GridLines)m_UndoStack[m_UndoStack.Count - 1];

							// A null snapshot is allowed: the field becomes null and no settings
							// or handlers are applied.
							if (m_GridLines != null)
							{
								// The listed display settings come from the object just replaced.
								// Undo swaps the object back but keeps the color, shadow color,
								// width, style, visibility and enabled state in effect now.
								m_GridLines.Color = ((GridLines)m_RedoStack[m_RedoStack.Count - 1]).Color;
								m_GridLines.ShadowColor = ((GridLines)m_RedoStack[m_RedoStack.Count - 1]).ShadowColor;
								m_GridLines.Width = ((GridLines)m_RedoStack[m_RedoStack.Count - 1]).Width;
								m_GridLines.Style = ((GridLines)m_RedoStack[m_RedoStack.Count - 1]).Style;
								m_GridLines.Visible = ((GridLines)m_RedoStack[m_RedoStack.Count - 1]).Visible;
								m_GridLines.Enabled = ((GridLines)m_RedoStack[m_RedoStack.Count - 1]).Enabled;

								// The restored instance is not the one the panel's handlers were
								// attached to, so both handlers are attached to it here.
								m_GridLines.BeforeChange += new System.EventHandler(m_GridLines_BeforeChange);
								m_GridLines.Changed += new System.EventHandler(m_GridLines_Changed);
							}

							// Example: undo count 3 and redo count 0. The old grid goes to redo
							// index 0, the grid comes from undo index 2, the settings are copied
							// from redo index 0, and the undo count drops to 2.
							m_UndoStack.Remove(m_UndoStack.Count - 1);
							break;

						case ObjectCollectionEnum.BaseLines:
							// Same pattern as the grid case. Base lines also carry Font, FontColor
							// and ShowName from the current object.
							m_RedoStack.Add(m_BaseLines);
							m_BaseLines = (BaseLines)m_UndoStack[m_UndoStack.Count - 1];

							if (m_BaseLines != null)
							{
								m_BaseLines.Color = ((BaseLines)m_RedoStack[m_RedoStack.Count - 1]).Color;
								m_BaseLines.Width = ((BaseLines)m_RedoStack[m_RedoStack.Count - 1]).Width;
								m_BaseLines.Style = ((BaseLines)m_RedoStack[m_RedoStack.Count - 1]).Style;
								m_BaseLines.Font = ((BaseLines)m_RedoStack[m_RedoStack.Count - 1]).Font;
								m_BaseLines.FontColor = ((BaseLines)m_RedoStack[m_RedoStack.Count - 1]).FontColor;
								m_BaseLines.Visible = ((BaseLines)m_RedoStack[m_RedoStack.Count - 1]).Visible;
								m_BaseLines.Enabled = ((BaseLines)m_RedoStack[m_RedoStack.Count - 1]).Enabled;
								m_BaseLines.ShowName = ((BaseLines)m_RedoStack[m_RedoStack.Count - 1]).ShowName;

								m_BaseLines.BeforeChange += new System.EventHandler(m_BaseLines_BeforeChange);
								m_BaseLines.Changed += new System.EventHandler(m_BaseLines_Changed);
							}

							m_UndoStack.Remove(m_UndoStack.Count - 1);
							break;

						// Points also keep the current Shape, Size, IsFill and Layer.
						case ObjectCollectionEnum.Points:
							// The old point collection goes onto the redo stack first so that redo
							// index Count - 1 refers to it during the copies.
							m_RedoStack.Add(m_Points);
							m_Points = (Points)m_UndoStack[m_UndoStack.Count - 1];

							if (m_Points != null)
							{
								m_Points.Shape = ((Points)m_RedoStack[m_RedoStack.Count - 1]).Shape;
								m_Points.Size = ((Points)m_RedoStack[m_RedoStack.Count - 1]).Size;
								m_Points.Color = ((Points)m_RedoStack[m_RedoStack.Count - 1]).Color;
								m_Points.Width = ((Points)m_RedoStack[m_RedoStack.Count - 1]).Width;
								m_Points.Style = ((Points)m_RedoStack[m_RedoStack.Count - 1]).Style;
								m_Points.IsFill = ((Points)m_RedoStack[m_RedoStack.Count - 1]).IsFill;
								m_Points.Layer = ((Points)m_RedoStack[m_RedoStack.Count - 1]).Layer;
								m_Points.Visible = ((Points)m_RedoStack[m_RedoStack.Count - 1]).Visible;
								m_Points.Enabled = ((Points)m_RedoStack[m_RedoStack.Count - 1]).Enabled;

								m_Points.BeforeChange += new System.EventHandler(m_Points_BeforeChange);
								m_Points.Changed += new System.EventHandler(m_Points_Changed);
							}

							m_UndoStack.Remove(m_UndoStack.Count - 1);
							break;

						// Lines keep the current length limits and every start and end marker
						// setting: shape, size, color, fill and width.
						case ObjectCollectionEnum.Lines:
							// Example: with redo count 4, the current lines become redo index 4,
							// and every property below is read from redo index 4.
							m_RedoStack.Add(m_Lines);
							m_Lines = (Lines)m_UndoStack[m_UndoStack.Count - 1];

							if (m_Lines != null)
							{
								m_Lines.Color = ((Lines)m_RedoStack[m_RedoStack.Count - 1]).Color;
								m_Lines.Width = ((Lines)m_RedoStack[m_RedoStack.Count - 1]).Width;
								m_Lines.Style = ((Lines)m_RedoStack[m_RedoStack.Count - 1]).Style;
								m_Lines.Layer = ((Lines)m_RedoStack[m_RedoStack.Count - 1]).Layer;
								m_Lines.Visible = ((Lines)m_RedoStack[m_RedoStack.Count - 1]).Visible;
								m_Lines.Enabled = ((Lines)m_RedoStack[m_RedoStack.Count - 1]).Enabled;
								// The restored object takes the current MaxLength and MinLength
								// values, not the ones it held when it was pushed.
								m_Lines.MaxLength = ((Lines)m_RedoStack[m_RedoStack.Count - 1]).MaxLength;
								m_Lines.MinLength = ((Lines)m_RedoStack[m_RedoStack.Count - 1]).MinLength;
								m_Lines.StartShape = ((Lines)m_RedoStack[m_RedoStack.Count - 1]).StartShape;
								m_Lines.EndShape = ((Lines)m_RedoStack[m_RedoStack.Count - 1]).EndShape;
								m_Lines.StartSize = ((Lines)m_RedoStack[m_RedoStack.Count - 1]).StartSize;
								m_Lines.EndSize = ((Lines)m_RedoStack[m_RedoStack.Count - 1]).EndSize;
								m_Lines.StartColor = ((Lines)m_RedoStack[m_RedoStack.Count - 1]).StartColor;
								m_Lines.EndColor = ((Lines)m_RedoStack[m_RedoStack.Count - 1]).EndColor;
								m_Lines.StartFill = ((Lines)m_RedoStack[m_RedoStack.Count - 1]).StartFill;
								m_Lines.EndFill = ((Lines)m_RedoStack[m_RedoStack.Count - 1]).EndFill;
								m_Lines.StartWidth = ((Lines)m_RedoStack[m_RedoStack.Count - 1]).StartWidth;
								m_Lines.EndWidth = ((Lines)m_RedoStack[m_RedoStack.Count - 1]).EndWidth;

								// The panel's Lines handlers are attached to the restored
								// instance.
								m_Lines.BeforeChange += new System.EventHandler(m_Lines_BeforeChange);
								m_Lines.Changed += new System.EventHandler(m_Lines_Changed);
							}

							m_UndoStack.Remove(m_UndoStack.Count - 1);
							break;

						// Polylines copy the same end-marker settings as Lines, but not MaxLength
						// or MinLength.
						case ObjectCollectionEnum.Polylines:
							m_RedoStack.Add(m_Polylines);
							m_Polylines = (Polylines)m_UndoStack[m_UndoStack.Count - 1];

							if (m_Polylines != null)
							{
								m_Polylines.Color = ((Polylines)m_RedoStack[m_RedoStack.Count - 1]).Color;
								m_Polylines.Width = ((Polylines)m_RedoStack[m_RedoStack.Count - 1]).Width;
								m_Polylines.Style = ((Polylines)m_RedoStack[m_RedoStack.Count - 1]).Style;
								m_Polylines.Layer = ((Polylines)m_RedoStack[m_RedoStack.Count - 1]).Layer;
								m_Polylines.Visible = ((Polylines)m_RedoStack[m_RedoStack.Count - 1]).Visible;
								m_Polylines.Enabled = ((Polylines)m_RedoStack[m_RedoStack.Count - 1]).Enabled;
								m_Polylines.StartShape = ((Polylines)m_RedoStack[m_RedoStack.Count - 1]).StartShape;
								m_Polylines.EndShape = ((Polylines)m_RedoStack[m_RedoStack.Count - 1]).EndShape;
								m_Polylines.StartSize = ((Polylines)m_RedoStack[m_RedoStack.Count - 1]).StartSize;
								m_Polylines.EndSize = ((Polylines)m_RedoStack[m_RedoStack.Count - 1]).EndSize;
								m_Polylines.StartColor = ((Polylines)m_RedoStack[m_RedoStack.Count - 1]).StartColor;
								m_Polylines.EndColor = ((Polylines)m_RedoStack[m_RedoStack.Count - 1]).EndColor;
								m_Polylines.StartFill = ((Polylines)m_RedoStack[m_RedoStack.Count - 1]).StartFill;
								m_Polylines.EndFill = ((Polylines)m_RedoStack[m_RedoStack.Count - 1]).EndFill;
								m_Polylines.StartWidth = ((Polylines)m_RedoStack[m_RedoStack.Count - 1]).StartWidth;
								m_Polylines.EndWidth = ((Polylines)m_RedoStack[m_RedoStack.Count - 1]).EndWidth;

								// The panel's Polylines handlers are attached to the restored
								// instance.
								m_Polylines.BeforeChange += new System.EventHandler(m_Polylines_BeforeChange);
								m_Polylines.Changed += new System.EventHandler(m_Polylines_Changed);
							}

							m_UndoStack.Remove(m_UndoStack.Count - 1);
							break;

						// Circles copy only the six common settings: color, width, style, layer,
						// visibility and enabled state.
						case ObjectCollectionEnum.Circles:
							m_RedoStack.Add(m_Circles);
							m_Circles = (Circles)m_UndoStack[m_UndoStack.Count - 1];

							if (m_Circles != null)
							{
								m_Circles.Color = ((Circles)m_RedoStack[m_RedoStack.Count - 1]).Color;
								m_Circles.Width = ((Circles)m_RedoStack[m_RedoStack.Count - 1]).Width;
								m_Circles.Style = ((Circles)m_RedoStack[m_RedoStack.Count - 1]).Style;
								m_Circles.Layer = ((Circles)m_RedoStack[m_RedoStack.Count - 1]).Layer;
								m_Circles.Visible = ((Circles)m_RedoStack[m_RedoStack.Count - 1]).Visible;
								m_Circles.Enabled = ((Circles)m_RedoStack[m_RedoStack.Count - 1]).Enabled;

								m_Circles.BeforeChange += new System.EventHandler(m_Circles_BeforeChange);
								m_Circles.Changed += new System.EventHandler(m_Circles_Changed);
							}

							m_UndoStack.Remove(m_UndoStack.Count - 1);
							break;

						// Arcs copy the same six common settings as Circles.
						case ObjectCollectionEnum.Arcs:
							m_RedoStack.Add(m_Arcs);
							m_Arcs = (Arcs)m_UndoStack[m_UndoStack.Count - 1];

							if (m_Arcs != null)
							{
								m_Arcs.Color = ((Arcs)m_RedoStack[m_RedoStack.Count - 1]).Color;
								m_Arcs.Width = ((Arcs)m_RedoStack[m_RedoStack.Count - 1]).Width;
								m_Arcs.Style = ((Arcs)m_RedoStack[m_RedoStack.Count - 1]).Style;
								m_Arcs.Layer = ((Arcs)m_RedoStack[m_RedoStack.Count - 1]).Layer;
								m_Arcs.Visible = ((Arcs)m_RedoStack[m_RedoStack.Count - 1]).Visible;
								m_Arcs.Enabled = ((Arcs)m_RedoStack[m_RedoStack.Count - 1]).Enabled;

								m_Arcs.BeforeChange += new System.EventHandler(m_Arcs_BeforeChange);
								m_Arcs.Changed += new System.EventHandler(m_Arcs_Changed);
							}

							m_UndoStack.Remove(m_UndoStack.Count - 1);
							break;

						// Rectangles carry the longest list: the common settings plus size limits,
						// fill, the cross and upward/downward line flags, and the cross and
						// Testudinal line color, width and style.
						case ObjectCollectionEnum.Rectangles:
							m_RedoStack.Add(m_Rectangles);
							m_Rectangles = (Rectangles)m_UndoStack[m_UndoStack.Count - 1];

							if (m_Rectangles != null)
							{
								m_Rectangles.Color = ((Rectangles)m_RedoStack[m_RedoStack.Count - 1]).Color;
								m_Rectangles.Width = ((Rectangles)m_RedoStack[m_RedoStack.Count - 1]).Width;
								m_Rectangles.Style = ((Rectangles)m_RedoStack[m_RedoStack.Count - 1]).Style;
								m_Rectangles.Layer = ((Rectangles)m_RedoStack[m_RedoStack.Count - 1]).Layer;
								m_Rectangles.Visible = ((Rectangles)m_RedoStack[m_RedoStack.Count - 1]).Visible;
								m_Rectangles.Enabled = ((Rectangles)m_RedoStack[m_RedoStack.Count - 1]).Enabled;
								// MaxSize and MinSize come from the current object, not from the
								// restored one.
								m_Rectangles.MaxSize = ((Rectangles)m_RedoStack[m_RedoStack.Count - 1]).MaxSize;
								m_Rectangles.MinSize = ((Rectangles)m_RedoStack[m_RedoStack.Count - 1]).MinSize;
								m_Rectangles.IsFill = ((Rectangles)m_RedoStack[m_RedoStack.Count - 1]).IsFill;
								m_Rectangles.FillColor = ((Rectangles)m_RedoStack[m_RedoStack.Count - 1]).FillColor;
								m_Rectangles.ShowCrossLine = ((Rectangles)m_RedoStack[m_RedoStack.Count - 1]).ShowCrossLine;
								m_Rectangles.ShowUpwardLine = ((Rectangles)m_RedoStack[m_RedoStack.Count - 1]).ShowUpwardLine;
								m_Rectangles.ShowDownwardLine = ((Rectangles)m_RedoStack[m_RedoStack.Count - 1]).ShowDownwardLine;
								m_Rectangles.CrossColor = ((Rectangles)m_RedoStack[m_RedoStack.Count - 1]).CrossColor;
								m_Rectangles.CrossWidth = ((Rectangles)m_RedoStack[m_RedoStack.Count - 1]).CrossWidth;
								m_Rectangles.CrossStyle = ((Rectangles)m_RedoStack[m_RedoStack.Count - 1]).CrossStyle;
								m_Rectangles.ShowTestudinal = ((Rectangles)m_RedoStack[m_RedoStack.Count - 1]).ShowTestudinal;
								m_Rectangles.TestudinalColor = ((Rectangles)m_RedoStack[m_RedoStack.Count - 1]).TestudinalColor;
								m_Rectangles.TestudinalWidth = ((Rectangles)m_RedoStack[m_RedoStack.Count - 1]).TestudinalWidth;
								m_Rectangles.TestudinalStyle = ((Rectangles)m_RedoStack[m_RedoStack.Count - 1]).TestudinalStyle;

								// The panel's Rectangles handlers are attached to the restored
								// instance.
								m_Rectangles.BeforeChange += new System.EventHandler(m_Rectangles_BeforeChange);
								m_Rectangles.Changed += new System.EventHandler(m_Rectangles_Changed);
							}

							m_UndoStack.Remove(m_UndoStack.Count - 1);
							break;

						// Polygons copy fill and cross-line settings but have no size limits and
						// no Testudinal values.
						case ObjectCollectionEnum.Polygons:
							m_RedoStack.Add(m_Polygons);
							m_Polygons = (Polygons)m_UndoStack[m_UndoStack.Count - 1];

							if (m_Polygons != null)
							{
								m_Polygons.Color = ((Polygons)m_RedoStack[m_RedoStack.Count - 1]).Color;
								m_Polygons.Width = ((Polygons)m_RedoStack[m_RedoStack.Count - 1]).Width;
								m_Polygons.Style = ((Polygons)m_RedoStack[m_RedoStack.Count - 1]).Style;
								m_Polygons.Layer = ((Polygons)m_RedoStack[m_RedoStack.Count - 1]).Layer;
								m_Polygons.Visible = ((Polygons)m_RedoStack[m_RedoStack.Count - 1]).Visible;
								m_Polygons.Enabled = ((Polygons)m_RedoStack[m_RedoStack.Count - 1]).Enabled;
								m_Polygons.IsFill = ((Polygons)m_RedoStack[m_RedoStack.Count - 1]).IsFill;
								m_Polygons.FillColor = ((Polygons)m_RedoStack[m_RedoStack.Count - 1]).FillColor;
								m_Polygons.ShowCrossLine = ((Polygons)m_RedoStack[m_RedoStack.Count - 1]).ShowCrossLine;
								m_Polygons.CrossColor = ((Polygons)m_RedoStack[m_RedoStack.Count - 1]).CrossColor;
								m_Polygons.CrossWidth = ((Polygons)m_RedoStack[m_RedoStack.Count - 1]).CrossWidth;
								m_Polygons.CrossStyle = ((Polygons)m_RedoStack[m_RedoStack.Count - 1]).CrossStyle;

								// The panel's Polygons handlers are attached to the restored
								// instance.
								m_Polygons.BeforeChange += new System.EventHandler(m_Polygons_BeforeChange);
								m_Polygons.Changed += new System.EventHandler(m_Polygons_Changed);
							}

							m_UndoStack.Remove(m_UndoStack.Count - 1);
							break;

						// Strings copy Font, Color, Layer, Visible and Enabled; there is no Width
						// or Style among them.
						case ObjectCollectionEnum.Strings:
							m_RedoStack.Add(m_Strings);
							m_Strings = (Strings)m_UndoStack[m_UndoStack.Count - 1];

							if (m_Strings != null)
							{
								m_Strings.Font = ((Strings)m_RedoStack[m_RedoStack.Count - 1]).Font;
								m_Strings.Color = ((Strings)m_RedoStack[m_RedoStack.Count - 1]).Color;
								m_Strings.Layer = ((Strings)m_RedoStack[m_RedoStack.Count - 1]).Layer;
								m_Strings.Visible = ((Strings)m_RedoStack[m_RedoStack.Count - 1]).Visible;
								m_Strings.Enabled = ((Strings)m_RedoStack[m_RedoStack.Count - 1]).Enabled;

								// The panel's Strings handlers are attached to the restored
								// instance.
								m_Strings.BeforeChange += new System.EventHandler(m_Strings_BeforeChange);
								m_Strings.Changed += new System.EventHandler(m_Strings_Changed);
							}

							m_UndoStack.Remove(m_UndoStack.Count - 1);
							break;

						// Dimensions also keep the current Layout, TextLocation, Offset,
						// ExtLength, Format and end-marker shapes and sizes.
						case ObjectCollectionEnum.Dimensions:
							m_RedoStack.Add(m_Dimensions);
							m_Dimensions = (Dimensions)m_UndoStack[m_UndoStack.Count - 1];

							if (m_Dimensions != null)
							{
								m_Dimensions.Layout = ((Dimensions)m_RedoStack[m_RedoStack.Count - 1]).Layout;
								m_Dimensions.TextLocation = ((Dimensions)m_RedoStack[m_RedoStack.Count - 1]).TextLocation;
								m_Dimensions.Offset = ((Dimensions)m_RedoStack[m_RedoStack.Count - 1]).Offset;
								m_Dimensions.ExtLength = ((Dimensions)m_RedoStack[m_RedoStack.Count - 1]).ExtLength;
								m_Dimensions.Layer = ((Dimensions)m_RedoStack[m_RedoStack.Count - 1]).Layer;
								m_Dimensions.Font = ((Dimensions)m_RedoStack[m_RedoStack.Count - 1]).Font;
								m_Dimensions.Color = ((Dimensions)m_RedoStack[m_RedoStack.Count - 1]).Color;
								m_Dimensions.Width = ((Dimensions)m_RedoStack[m_RedoStack.Count - 1]).Width;
								m_Dimensions.Style = ((Dimensions)m_RedoStack[m_RedoStack.Count - 1]).Style;
								m_Dimensions.StartShape = ((Dimensions)m_RedoStack[m_RedoStack.Count - 1]).StartShape;
								m_Dimensions.EndShape = ((Dimensions)m_RedoStack[m_RedoStack.Count - 1]).EndShape;
								m_Dimensions.StartSize = ((Dimensions)m_RedoStack[m_RedoStack.Count - 1]).StartSize;
								m_Dimensions.EndSize = ((Dimensions)m_RedoStack[m_RedoStack.Count - 1]).EndSize;
								m_Dimensions.Format = ((Dimensions)m_RedoStack[m_RedoStack.Count - 1]).Format;
								m_Dimensions.Visible = ((Dimensions)m_RedoStack[m_RedoStack.Count - 1]).Visible;
								m_Dimensions.Enabled = ((Dimensions)m_RedoStack[m_RedoStack.Count - 1]).Enabled;

								// The panel's Dimensions handlers are attached to the restored
								// instance.
								m_Dimensions.BeforeChange += new System.EventHandler(m_Dimensions_BeforeChange);
								m_Dimensions.Changed += new System.EventHandler(m_Dimensions_Changed);
							}

							m_UndoStack.Remove(m_UndoStack.Count - 1);
							break;

						// Tables copy LineColor and TextColor instead of a single Color, along
						// with alignment, TextSize and Font.
						case ObjectCollectionEnum.Tables:
							m_RedoStack.Add(m_Tables);
							m_Tables = (Tables)m_UndoStack[m_UndoStack.Count - 1];

							if (m_Tables != null)
							{
								m_Tables.Layer = ((Tables)m_RedoStack[m_RedoStack.Count - 1]).Layer;
								m_Tables.HeaderTextAlign = ((Tables)m_RedoStack[m_RedoStack.Count - 1]).HeaderTextAlign;
								m_Tables.TextAlign = ((Tables)m_RedoStack[m_RedoStack.Count - 1]).TextAlign;
								m_Tables.Style = ((Tables)m_RedoStack[m_RedoStack.Count - 1]).Style;
								m_Tables.Width = ((Tables)m_RedoStack[m_RedoStack.Count - 1]).Width;
								m_Tables.LineColor = ((Tables)m_RedoStack[m_RedoStack.Count - 1]).LineColor;
								m_Tables.TextColor = ((Tables)m_RedoStack[m_RedoStack.Count - 1]).TextColor;
								m_Tables.TextSize = ((Tables)m_RedoStack[m_RedoStack.Count - 1]).TextSize;
								m_Tables.Font = ((Tables)m_RedoStack[m_RedoStack.Count - 1]).Font;
								m_Tables.Visible = ((Tables)m_RedoStack[m_RedoStack.Count - 1]).Visible;
								m_Tables.Enabled = ((Tables)m_RedoStack[m_RedoStack.Count - 1]).Enabled;

								// The panel's Tables handlers are attached to the restored
								// instance.
								m_Tables.BeforeChange += new System.EventHandler(m_Tables_BeforeChange);
								m_Tables.Changed += new System.EventHandler(m_Tables_Changed);
							}

							m_UndoStack.Remove(m_UndoStack.Count - 1);
							break;

						// This case works through files rather than an object held in memory.
						case ObjectCollectionEnum.FileName:
							// The current drawing is saved to the redo file before the undo file
							// is loaded, so the state being undone can be brought back later.
							Save(m_RedoFileName, false);
							// Unlike the other cases, the redo entry is the file-name string, not
							// a collection object.
							m_RedoStack.Add(m_RedoFileName);

							// If the undo file does not exist, nothing is loaded and the current
							// drawing stays on screen, yet the undo entry is still removed below.
							if (File.Exists(m_UndoFileName)) Load(m_UndoFileName, false);

							m_UndoStack.Remove(m_UndoStack.Count - 1);
							break;

						default:
							// An unmatched tag returns at once: the top entry stays on the undo
							// stack and the repaint below is skipped.
							return;
					}
				}

				// Repaints after any handled entry, and also when the undo stack was empty.
				this.Invalidate();
			}
		}
	}
}
