/*
 * Adds redo, single-object selection, input-buffer stepping, table export and offset copying to
 * the DrawingPanel control. Redo takes the newest entry from m_RedoStack and makes it live. The
 * panel's current collection, or a saved file name, is pushed onto m_UndoStack, so the two stacks
 * trade entries. The selection helpers replace one selection list at a time. CopySelectedObjects
 * reads every selection list and adds offset clones to the matching live collections. The two
 * buffer-clearing methods remove the newest buffered entry, and the two table methods build
 * DataTables, wrapping any failure in ConvertDataTableException.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO.Compression;



namespace SYRALIO
{
    /// <summary>
    /// 그림판 컨트롤 (DrawingPanel v6.0)
    /// </summary>

    public partial class DrawingPanel : PictureBox
    //------------------------------------
    {
        #region 재실행 작업 메소드

        /// <summary>
        /// 재실행 작업
        /// </summary>
        
        public void Redo()
        {
            // An empty redo stack returns at once, so ClearSelectedObject, the swap and the
            // repaint run only when there is an entry to redo.
            if (m_RedoStack.Count == 0) return;
            ClearSelectedObject();

            // The entry's kind, read by m_RedoStack.GetType at the top index, picks which panel
            // collection is swapped. Each case reads the entry at Count - 1 and removes it only as
            // its last step, so that index points at the same entry throughout the case.
            switch (m_RedoStack.GetType(m_RedoStack.Count - 1))
            {
                case ObjectCollectionEnum.GridLines:
                    // Every collection case follows the same pattern. The live collection is
                    // pushed onto the undo stack first, so that m_UndoStack[Count - 1] in the
                    // lines below refers to it. Then the redo entry becomes the live collection.
                    // Example: with undo [A], redo [B] and current C, the case leaves undo [A, C],
                    // redo [] and current B.
                    m_UndoStack.Add(m_GridLines);
                    m_GridLines = (GridLines)m_RedoStack[m_RedoStack.Count - 1];
                    // A null redo entry still becomes the live collection, but it gets no property
                    // copy and no event hookup.
                    if (m_GridLines != null)
                    {
                        // Display settings are copied from the collection just pushed onto the
                        // undo stack onto the restored one. Redo therefore brings back the grid's
                        // contents while color, shadow color, width, style, visibility and the
                        // enabled flag keep their values from before the redo.
                        m_GridLines.Color = ((GridLines)m_UndoStack[m_UndoStack.Count - 1]).Color;
                        m_GridLines.ShadowColor = ((GridLines)m_UndoStack[m_UndoStack.Count - 1]).ShadowColor;
                        m_GridLines.Width = ((GridLines)m_UndoStack[m_UndoStack.Count - 1]).Width;
                        m_GridLines.Style = ((GridLines)m_UndoStack[m_UndoStack.Count - 1]).Style;
                        m_GridLines.Visible = ((GridLines)m_UndoStack[m_UndoStack.Count - 1]).Visible;
                        m_GridLines.Enabled = ((GridLines)m_UndoStack[m_UndoStack.Count - 1]).Enabled;
                        // The panel's BeforeChange and Changed handlers are attached to the
                        // restored collection, so later edits to it reach the panel the same way
                        // edits to the replaced collection did.
                        m_GridLines.BeforeChange += new EventHandler(this.m_GridLines_BeforeChange);
                        m_GridLines.Changed += new EventHandler(this.m_GridLines_Changed);
                    }
                    // The pop comes after every read of the top entry; removing it earlier would
                    // make Count - 1 point at a different entry.
                    m_RedoStack.Remove(m_RedoStack.Count - 1);
                    break;
                case ObjectCollectionEnum.BaseLines:
                    // Same swap as the grid lines. Base lines also carry over font, font color and
                    // the ShowName flag along with color, width, style, visibility and enabled
                    // state.
                    m_UndoStack.Add(m_BaseLines);
                    m_BaseLines = (BaseLines)m_RedoStack[m_RedoStack.Count - 1];
                    if (m_BaseLines != null)
                    {
                        m_BaseLines.Color = ((BaseLines)m_UndoStack[m_UndoStack.Count - 1]).Color;
                        m_BaseLines.Width = ((BaseLines)m_UndoStack[m_UndoStack.Count - 1]).Width;
                        m_BaseLines.Style = ((BaseLines)m_UndoStack[m_UndoStack.Count - 1]).Style;
                        m_BaseLines.Font = ((BaseLines)m_UndoStack[m_UndoStack.Count - 1]).Font;
                        m_BaseLines.FontColor = ((BaseLines)m_UndoStack[m_UndoStack.Count - 1]).FontColor;
                        m_BaseLines.Visible = ((BaseLines)m_UndoStack[m_UndoStack.Count - 1]).Visible;
                        m_BaseLines.Enabled = ((BaseLines)m_UndoStack[m_UndoStack.Count - 1]).Enabled;
                        m_BaseLines.ShowName = ((BaseLines)m_UndoStack[m_UndoStack.Count - 1]).ShowName;
                        m_BaseLines.BeforeChange += new EventHandler(this.m_BaseLines_BeforeChange);
                        m_BaseLines.Changed += new EventHandler(this.m_BaseLines_Changed);
                    }
                    m_RedoStack.Remove(m_RedoStack.Count - 1);
                    break;
                case ObjectCollectionEnum.Points:
                    // Points carry over shape, size, color, width, style, fill flag, visibility
                    // and enabled state.
                    m_UndoStack.Add(m_Points);
                    m_Points = (Points)m_RedoStack[m_RedoStack.Count - 1];
                    if (m_Points != null)
                    {
                        m_Points.Shape = ((Points)m_UndoStack[m_UndoStack.Count - 1]).Shape;
                        m_Points.Size = ((Points)m_UndoStack[m_UndoStack.Count - 1]).Size;
                        m_Points.Color = ((Points)m_UndoStack[m_UndoStack.Count - 1]).Color;
                        m_Points.Width = ((Points)m_UndoStack[m_UndoStack.Count - 1]).Width;
                        m_Points.Style = ((Points)m_UndoStack[m_UndoStack.Count - 1]).Style;
                        m_Points.Style = ((Points)m_UndoStack[m_UndoStack.Count - 1]).Style;
                        m_Points.IsFill = ((Points)m_UndoStack[m_UndoStack.Count - 1]).IsFill;
                        m_Points.Visible = ((Points)m_UndoStack[m_UndoStack.Count - 1]).Visible;
                        m_Points.Enabled = ((Points)m_UndoStack[m_UndoStack.Count - 1]).Enabled;
                        m_Points.BeforeChange += new EventHandler(this.m_Points_BeforeChange);
                        m_Points.Changed += new EventHandler(this.m_Points_Changed);
                    }
                    m_RedoStack.Remove(m_RedoStack.Count - 1);
                    break;
                case ObjectCollectionEnum.Lines:
                    // Lines carry over the most settings. Besides color, width, style, layer,
                    // visibility and enabled state, they take MaxLength and MinLength and separate
                    // start and end values for shape, size, color, fill and width.
                    m_UndoStack.Add(m_Lines);
                    m_Lines = (Lines)m_RedoStack[m_RedoStack.Count - 1];
                    if (m_Lines != null)
                    {
                        m_Lines.Color = ((Lines)m_UndoStack[m_UndoStack.Count - 1]).Color;
                        m_Lines.Width = ((Lines)m_UndoStack[m_UndoStack.Count - 1]).Width;
                        m_Lines.Style = ((Lines)m_UndoStack[m_UndoStack.Count - 1]).Style;
                        m_Lines.Layer = ((Lines)m_UndoStack[m_UndoStack.Count - 1]).Layer;
                        m_Lines.Visible = ((Lines)m_UndoStack[m_UndoStack.Count - 1]).Visible;
                        m_Lines.Enabled = ((Lines)m_UndoStack[m_UndoStack.Count - 1]).Enabled;
                        m_Lines.MaxLength = ((Lines)m_UndoStack[m_UndoStack.Count - 1]).MaxLength;
                        m_Lines.MinLength = ((Lines)m_UndoStack[m_UndoStack.Count - 1]).MinLength;
                        m_Lines.StartShape = ((Lines)m_UndoStack[m_UndoStack.Count - 1]).StartShape;
                        m_Lines.EndShape = ((Lines)m_UndoStack[m_UndoStack.Count - 1]).EndShape;
                        m_Lines.StartSize = ((Lines)m_UndoStack[m_UndoStack.Count - 1]).StartSize;
                        m_Lines.EndSize = ((Lines)m_UndoStack[m_UndoStack.Count - 1]).EndSize;
                        m_Lines.StartColor = ((Lines)m_UndoStack[m_UndoStack.Count - 1]).StartColor;
                        m_Lines.EndColor = ((Lines)m_UndoStack[m_UndoStack.Count - 1]).EndColor;
                        m_Lines.StartFill = ((Lines)m_UndoStack[m_UndoStack.Count - 1]).StartFill;
                        m_Lines.EndFill = ((Lines)m_UndoStack[m_UndoStack.Count - 1]).EndFill;
                        m_Lines.StartWidth = ((Lines)m_UndoStack[m_UndoStack.Count - 1]).StartWidth;
                        m_Lines.EndWidth = ((Lines)m_UndoStack[m_UndoStack.Count - 1]).EndWidth;
                        m_Lines.BeforeChange += new EventHandler(this.m_Lines_BeforeChange);
                        m_Lines.Changed += new EventHandler(this.m_Lines_Changed);
                    }
                    m_RedoStack.Remove(m_RedoStack.Count - 1);
                    break;
                case ObjectCollectionEnum.Polylines:
                    // Polylines carry over the same start and end settings as lines, but no length
                    // limits.
                    m_UndoStack.Add(m_Polylines);
                    m_Polylines = (Polylines)m_RedoStack[m_RedoStack.Count - 1];
                    if (m_Polylines != null)
                    {
                        m_Polylines.Color = ((Polylines)m_UndoStack[m_UndoStack.Count - 1]).Color;
                        m_Polylines.Width = ((Polylines)m_UndoStack[m_UndoStack.Count - 1]).Width;
                        m_Polylines.Style = ((Polylines)m_UndoStack[m_UndoStack.Count - 1]).Style;
                        m_Polylines.Layer = ((Polylines)m_UndoStack[m_UndoStack.Count - 1]).Layer;
                        m_Polylines.Visible = ((Polylines)m_UndoStack[m_UndoStack.Count - 1]).Visible;
                        m_Polylines.Enabled = ((Polylines)m_UndoStack[m_UndoStack.Count - 1]).Enabled;
                        m_Polylines.StartShape = ((Polylines)m_UndoStack[m_UndoStack.Count - 1]).StartShape;
                        m_Polylines.EndShape = ((Polylines)m_UndoStack[m_UndoStack.Count - 1]).EndShape;
                        m_Polylines.StartSize = ((Polylines)m_UndoStack[m_UndoStack.Count - 1]).StartSize;
                        m_Polylines.EndSize = ((Polylines)m_UndoStack[m_UndoStack.Count - 1]).EndSize;
                        m_Polylines.StartColor = ((Polylines)m_UndoStack[m_UndoStack.Count - 1]).StartColor;
                        m_Polylines.EndColor = ((Polylines)m_UndoStack[m_UndoStack.Count - 1]).EndColor;
                        m_Polylines.StartFill = ((Polylines)m_UndoStack[m_UndoStack.Count - 1]).StartFill;
                        m_Polylines.EndFill = ((Polylines)m_UndoStack[m_UndoStack.Count - 1]).EndFill;
                        m_Polylines.StartWidth = ((Polylines)m_UndoStack[m_UndoStack.Count - 1]).StartWidth;
                        m_Polylines.EndWidth = ((Polylines)m_UndoStack[m_UndoStack.Count - 1]).EndWidth;
                        m_Polylines.BeforeChange += new EventHandler(this.m_Polylines_BeforeChange);
                        m_Polylines.Changed += new EventHandler(this.m_Polylines_Changed);
                    }
                    m_RedoStack.Remove(m_RedoStack.Count - 1);
                    break;
                case ObjectCollectionEnum.Circles:
                    // Circles carry over only color, width, style, layer, visibility and enabled
                    // state.
                    m_UndoStack.Add(m_Circles);
                    m_Circles = (Circles)m_RedoStack[m_RedoStack.Count - 1];
                    if (m_Circles != null)
                    {
                        m_Circles.Color = ((Circles)m_UndoStack[m_UndoStack.Count - 1]).Color;
                        m_Circles.Width = ((Circles)m_UndoStack[m_UndoStack.Count - 1]).Width;
                        m_Circles.Style = ((Circles)m_UndoStack[m_UndoStack.Count - 1]).Style;
                        m_Circles.Layer = ((Circles)m_UndoStack[m_UndoStack.Count - 1]).Layer;
                        m_Circles.Visible = ((Circles)m_UndoStack[m_UndoStack.Count - 1]).Visible;
                        m_Circles.Enabled = ((Circles)m_UndoStack[m_UndoStack.Count - 1]).Enabled;
                        m_Circles.BeforeChange += new EventHandler(this.m_Circles_BeforeChange);
                        m_Circles.Changed += new EventHandler(this.m_Circles_Changed);
                    }
                    m_RedoStack.Remove(m_RedoStack.Count - 1);
                    break;
                case ObjectCollectionEnum.Arcs:
                    // Arcs carry over the same six settings as circles.
                    m_UndoStack.Add(m_Arcs);
                    m_Arcs = (Arcs)m_RedoStack[m_RedoStack.Count - 1];
                    if (m_Arcs != null)
                    {
                        m_Arcs.Color = ((Arcs)m_UndoStack[m_UndoStack.Count - 1]).Color;
                        m_Arcs.Width = ((Arcs)m_UndoStack[m_UndoStack.Count - 1]).Width;
                        m_Arcs.Style = ((Arcs)m_UndoStack[m_UndoStack.Count - 1]).Style;
                        m_Arcs.Layer = ((Arcs)m_UndoStack[m_UndoStack.Count - 1]).Layer;
                        m_Arcs.Visible = ((Arcs)m_UndoStack[m_UndoStack.Count - 1]).Visible;
                        m_Arcs.Enabled = ((Arcs)m_UndoStack[m_UndoStack.Count - 1]).Enabled;
                        m_Arcs.BeforeChange += new EventHandler(this.m_Arcs_BeforeChange);
                        m_Arcs.Changed += new EventHandler(this.m_Arcs_Changed);
                    }
                    m_RedoStack.Remove(m_RedoStack.Count - 1);
                    break;
                case ObjectCollectionEnum.Rectangles:
                    // Rectangles also carry over MaxSize and MinSize, fill flag and fill color,
                    // the cross-line, upward and downward line flags with the cross color, width
                    // and style, and the Testudinal flag with its color, width and style.
                    m_UndoStack.Add(m_Rectangles);
                    m_Rectangles = (Rectangles)m_RedoStack[m_RedoStack.Count - 1];
                    if (m_Rectangles != null)
                    {
                        m_Rectangles.Color = ((Rectangles)m_UndoStack[m_UndoStack.Count - 1]).Color;
                        m_Rectangles.Width = ((Rectangles)m_UndoStack[m_UndoStack.Count - 1]).Width;
                        m_Rectangles.Style = ((Rectangles)m_UndoStack[m_UndoStack.Count - 1]).Style;
                        m_Rectangles.Layer = ((Rectangles)m_UndoStack[m_UndoStack.Count - 1]).Layer;
                        m_Rectangles.Visible = ((Rectangles)m_UndoStack[m_UndoStack.Count - 1]).Visible;
                        m_Rectangles.Enabled = ((Rectangles)m_UndoStack[m_UndoStack.Count - 1]).Enabled;
                        m_Rectangles.MaxSize = ((Rectangles)m_UndoStack[m_UndoStack.Count - 1]).MaxSize;
                        m_Rectangles.MinSize = ((Rectangles)m_UndoStack[m_UndoStack.Count - 1]).MinSize;
                        m_Rectangles.IsFill = ((Rectangles)m_UndoStack[m_UndoStack.Count - 1]).IsFill;
                        m_Rectangles.FillColor = ((Rectangles)m_UndoStack[m_UndoStack.Count - 1]).FillColor;
                        m_Rectangles.ShowCrossLine = ((Rectangles)m_UndoStack[m_UndoStack.Count - 1]).ShowCrossLine;
                        m_Rectangles.ShowUpwardLine = ((Rectangles)m_UndoStack[m_UndoStack.Count - 1]).ShowUpwardLine;
                        m_Rectangles.ShowDownwardLine = ((Rectangles)m_UndoStack[m_UndoStack.Count - 1]).ShowDownwardLine;
                        m_Rectangles.CrossColor = ((Rectangles)m_UndoStack[m_UndoStack.Count - 1]).CrossColor;
                        m_Rectangles.CrossWidth = ((Rectangles)m_UndoStack[m_UndoStack.Count - 1]).CrossWidth;
                        m_Rectangles.CrossStyle = ((Rectangles)m_UndoStack[m_UndoStack.Count - 1]).CrossStyle;
                        m_Rectangles.ShowTestudinal = ((Rectangles)m_UndoStack[m_UndoStack.Count - 1]).ShowTestudinal;
                        m_Rectangles.TestudinalColor = ((Rectangles)m_UndoStack[m_UndoStack.Count - 1]).TestudinalColor;
                        m_Rectangles.TestudinalWidth = ((Rectangles)m_UndoStack[m_UndoStack.Count - 1]).TestudinalWidth;
                        m_Rectangles.TestudinalStyle = ((Rectangles)m_UndoStack[m_UndoStack.Count - 1]).TestudinalStyle;
                        m_Rectangles.BeforeChange += new EventHandler(this.m_Rectangles_BeforeChange);
                        m_Rectangles.Changed += new EventHandler(this.m_Rectangles_Changed);
                    }
                    m_RedoStack.Remove(m_RedoStack.Count - 1);
                    break;
                case ObjectCollectionEnum.Polygons:
                    // Polygons carry over the common settings plus fill flag, fill color and the
                    // cross-line flag with its color, width and style.
                    m_UndoStack.Add(m_Polygons);
                    m_Polygons = (Polygons)m_RedoStack[m_RedoStack.Count - 1];
                    if (m_Polygons != null)
                    {
                        m_Polygons.Color = ((Polygons)m_UndoStack[m_UndoStack.Count - 1]).Color;
                        m_Polygons.Width = ((Polygons)m_UndoStack[m_UndoStack.Count - 1]).Width;
                        m_Polygons.Style = ((Polygons)m_UndoStack[m_UndoStack.Count - 1]).Style;
                        m_Polygons.Layer = ((Polygons)m_UndoStack[m_UndoStack.Count - 1]).Layer;
                        m_Polygons.Visible = ((Polygons)m_UndoStack[m_UndoStack.Count - 1]).Visible;
                        m_Polygons.Enabled = ((Polygons)m_UndoStack[m_UndoStack.Count - 1]).Enabled;
                        m_Polygons.IsFill = ((Polygons)m_UndoStack[m_UndoStack.Count - 1]).IsFill;
                        m_Polygons.FillColor = ((Polygons)m_UndoStack[m_UndoStack.Count - 1]).FillColor;
                        m_Polygons.ShowCrossLine = ((Polygons)m_UndoStack[m_UndoStack.Count - 1]).ShowCrossLine;
                        m_Polygons.CrossColor = ((Polygons)m_UndoStack[m_UndoStack.Count - 1]).CrossColor;
                        m_Polygons.CrossWidth = ((Polygons)m_UndoStack[m_UndoStack.Count - 1]).CrossWidth;
                        m_Polygons.CrossStyle = ((Polygons)m_UndoStack[m_UndoStack.Count - 1]).CrossStyle;
                        m_Polygons.BeforeChange += new EventHandler(this.m_Polygons_BeforeChange);
                        m_Polygons.Changed += new EventHandler(this.m_Polygons_Changed);
                    }
                    m_RedoStack.Remove(m_RedoStack.Count - 1);
                    break;
                case ObjectCollectionEnum.Strings:
                    // Strings carry over font, color, layer, visibility and enabled state; no
                    // width or style is copied.
                    m_UndoStack.Add(m_Strings);
                    m_Strings = (Strings)m_RedoStack[m_RedoStack.Count - 1];
                    if (m_Strings != null)
                    {
                        m_Strings.Font = ((Strings)m_UndoStack[m_UndoStack.Count - 1]).Font;
                        m_Strings.Color = ((Strings)m_UndoStack[m_UndoStack.Count - 1]).Color;
                        m_Strings.Layer = ((Strings)m_UndoStack[m_UndoStack.Count - 1]).Layer;
                        m_Strings.Visible = ((Strings)m_UndoStack[m_UndoStack.Count - 1]).Visible;
                        m_Strings.Enabled = ((Strings)m_UndoStack[m_UndoStack.Count - 1]).Enabled;
                        m_Strings.BeforeChange += new EventHandler(this.m_Strings_BeforeChange);
                        m_Strings.Changed += new EventHandler(this.m_Strings_Changed);
                    }
                    m_RedoStack.Remove(m_RedoStack.Count - 1);
                    break;
                case ObjectCollectionEnum.Dimensions:
                    // Dimensions carry over layout, text location, offset, ExtLength, layer, font,
                    // color, width, style, start and end shape and size, Format, visibility and
                    // enabled state.
                    m_UndoStack.Add(m_Dimensions);
                    m_Dimensions = (Dimensions)m_RedoStack[m_RedoStack.Count - 1];
                    if (m_Dimensions != null)
                    {
                        m_Dimensions.Layout = ((Dimensions)m_UndoStack[m_UndoStack.Count - 1]).Layout;
                        m_Dimensions.TextLocation = ((Dimensions)m_UndoStack[m_UndoStack.Count - 1]).TextLocation;
                        m_Dimensions.Offset = ((Dimensions)m_UndoStack[m_UndoStack.Count - 1]).Offset;
                        m_Dimensions.ExtLength = ((Dimensions)m_UndoStack[m_UndoStack.Count - 1]).ExtLength;
                        m_Dimensions.Layer = ((Dimensions)m_UndoStack[m_UndoStack.Count - 1]).Layer;
                        m_Dimensions.Font = ((Dimensions)m_UndoStack[m_UndoStack.Count - 1]).Font;
                        m_Dimensions.Color = ((Dimensions)m_UndoStack[m_UndoStack.Count - 1]).Color;
                        m_Dimensions.Width = ((Dimensions)m_UndoStack[m_UndoStack.Count - 1]).Width;
                        m_Dimensions.Style = ((Dimensions)m_UndoStack[m_UndoStack.Count - 1]).Style;
                        m_Dimensions.StartShape = ((Dimensions)m_UndoStack[m_UndoStack.Count - 1]).StartShape;
                        m_Dimensions.EndShape = ((Dimensions)m_UndoStack[m_UndoStack.Count - 1]).EndShape;
                        m_Dimensions.StartSize = ((Dimensions)m_UndoStack[m_UndoStack.Count - 1]).StartSize;
                        m_Dimensions.EndSize = ((Dimensions)m_UndoStack[m_UndoStack.Count - 1]).EndSize;
                        m_Dimensions.Format = ((Dimensions)m_UndoStack[m_UndoStack.Count - 1]).Format;
                        m_Dimensions.Visible = ((Dimensions)m_UndoStack[m_UndoStack.Count - 1]).Visible;
                        m_Dimensions.Enabled = ((Dimensions)m_UndoStack[m_UndoStack.Count - 1]).Enabled;
                        m_Dimensions.BeforeChange += new EventHandler(this.m_Dimensions_BeforeChange);
                        m_Dimensions.Changed += new EventHandler(this.m_Dimensions_Changed);
                    }
                    m_RedoStack.Remove(m_RedoStack.Count - 1);
                    break;
                case ObjectCollectionEnum.Tables:
                    // Tables carry over layer, header and body text alignment, style, width, line
                    // color, text color, text size, font, visibility and enabled state.
                    m_UndoStack.Add(m_Tables);
                    m_Tables = (Tables)m_RedoStack[m_RedoStack.Count - 1];
                    if (m_Tables != null)
                    {
                        m_Tables.Layer = ((Tables)m_UndoStack[m_UndoStack.Count - 1]).Layer;
                        m_Tables.HeaderTextAlign = ((Tables)m_UndoStack[m_UndoStack.Count - 1]).HeaderTextAlign;
                        m_Tables.TextAlign = ((Tables)m_UndoStack[m_UndoStack.Count - 1]).TextAlign;
                        m_Tables.Style = ((Tables)m_UndoStack[m_UndoStack.Count - 1]).Style;
                        m_Tables.Width = ((Tables)m_UndoStack[m_UndoStack.Count - 1]).Width;
                        m_Tables.LineColor = ((Tables)m_UndoStack[m_UndoStack.Count - 1]).LineColor;
                        m_Tables.TextColor = ((Tables)m_UndoStack[m_UndoStack.Count - 1]).TextColor;
                        m_Tables.TextSize = ((Tables)m_UndoStack[m_UndoStack.Count - 1]).TextSize;
                        m_Tables.Font = ((Tables)m_UndoStack[m_UndoStack.Count - 1]).Font;
                        m_Tables.Visible = ((Tables)m_UndoStack[m_UndoStack.Count - 1]).Visible;
                        m_Tables.Enabled = ((Tables)m_UndoStack[m_UndoStack.Count - 1]).Enabled;
                        m_Tables.BeforeChange += new EventHandler(this.m_Tables_BeforeChange);
                        m_Tables.Changed += new EventHandler(this.m_Tables_Changed);
                    }
                    m_RedoStack.Remove(m_RedoStack.Count - 1);
                    break;
                case ObjectCollectionEnum.FileName:
                    // A FileName entry records state kept on disk, not a collection. The current
                    // drawing is saved to m_UndoFileName before anything is loaded, so the state
                    // being left can be reached again from the undo side. Only the file name
                    // string is pushed onto the undo stack.
                    Save(m_UndoFileName, false);
                    m_UndoStack.Add(m_UndoFileName);
                    // If the redo file does not exist, nothing is loaded and the drawing stays as
                    // it was. The redo entry is still popped, and the undo entry pushed above
                    // stays.
                    if (System.IO.File.Exists(m_RedoFileName)) Load(m_RedoFileName, false);
                    m_RedoStack.Remove(m_RedoStack.Count - 1);
                    break;
                default:
                    // An entry of any other kind stays on the redo stack, and the method returns
                    // without repainting. Selection has already been cleared by this point.
                    return;
            }

            // One repaint after any handled case, so the restored collection or the loaded file
            // becomes visible.
            this.Invalidate();
        }


        #endregion


        #region 선택하기

        /// <summary>
        /// 점 자료를 선택한다.
        /// </summary>
        /// <param name="point">선택할 점 자료</param>

        public void SelectPoint(PointObject point)
        {
            // The whole point selection is replaced by this one point. Other selection lists, such
            // as the line selection, are not touched, so selected objects of other kinds stay
            // selected.
            m_SelectedPoints.Clear();
            m_SelectedPoints.Add(point);
            this.Invalidate();
        }


        /// <summary>
        /// 선 자료를 선택한다.
        /// </summary>
        /// <param name="line">선택할 선 자료</param>
        
        public void SelectLine(LineObject line)
        {
            // The line selection is replaced by this one line in the same way, leaving the point
            // selection and the other lists as they are.
            m_SelectedLines.Clear();
            m_SelectedLines.Add(line);
            this.Invalidate();
        }


        #endregion


        #region 임시 보관 자료 지우기

        /// <summary>
        /// 임시 점 자료 지우기
        /// </summary>

        public void ClearPointBuffer()
        {
            // Each call removes only the newest buffered point, so repeated calls step back one
            // input point at a time. An empty buffer returns before any rubber band is erased or
            // the panel is repainted.
            if (m_PointBuffer.Count == 0) return;
            // Both rubber bands are erased on every removal, whichever one is drawn at the moment.
            m_LineRubberBand.Erase();
            m_RectRubberBand.Erase();
            m_PointBuffer.Remove(m_PointBuffer.Count - 1);
            this.Invalidate();
        }


        /// <summary>
        /// 임시 문자 자료 지우기
        /// </summary>

        public void ClearStringBuffer()
        {
            // Same steps as ClearPointBuffer applied to the string buffer: empty returns early,
            // otherwise both rubber bands are erased, the newest entry is dropped and the panel
            // repaints.
            if (m_StringBuffer.Count == 0) return;
            m_LineRubberBand.Erase();
            m_RectRubberBand.Erase();
            m_StringBuffer.Remove(m_StringBuffer.Count - 1);
            this.Invalidate();
        }


        #endregion


        #region 테이블 변환 메소드


        /// <summary>
        /// DrawingPanel, 프레임웍, OS 버전 정보를 얻는다.
        /// </summary>
        /// <returns>System.Data.DataTable</returns>

        public DataTable GetSystemInfo()
        {
            // Builds a one-row table of six string columns describing the environment the control
            // runs in.
            DataTable dt = new DataTable("SystemInfo");
            DataColumn dc = null;

            try
            {
                dc = new DataColumn("OsVersion", typeof(string));
                dt.Columns.Add(dc);
                
                dc = new DataColumn("FrameworkVersion", typeof(string));
                dt.Columns.Add(dc);
                
                dc = new DataColumn("Resolution", typeof(string));
                dt.Columns.Add(dc);

                dc = new DataColumn("ApplicationName", typeof(string));
                dt.Columns.Add(dc);

                dc = new DataColumn("ApplicationVersion", typeof(string));
                dt.Columns.Add(dc);

                dc = new DataColumn("DrawingPanelVersion", typeof(string));
                dt.Columns.Add(dc);

                DataRow dr = dt.NewRow();
                // OSVersion gives the platform and version as text; Environment.Version is the
                // version of the common language runtime, not of the host application.
                dr["OsVersion"] = System.Environment.OSVersion.ToString();
                dr["FrameworkVersion"] = System.Environment.Version.ToString();
                Rectangle bound = Screen.PrimaryScreen.Bounds;
                // Only the primary screen's bounds are used. A 1920 by 1080 screen gives
                // "1920×1080", written with the multiplication sign, not the letter x.
                dr["Resolution"] = bound.Width.ToString() + "×" + bound.Height.ToString();
                // ProductName and ProductVersion describe the running application; the control's
                // own version comes from its Version property on the next lines.
                dr["ApplicationName"] = System.Windows.Forms.Application.ProductName;
                dr["ApplicationVersion"] = System.Windows.Forms.Application.ProductVersion;
                dr["DrawingPanelVersion"] = Version;

                dt.Rows.Add(dr);
                return dt;
            }
            catch (Exception exception)
            {
                // Any failure is rethrown as ConvertDataTableException. Its message is the
                // original message followed by "(" + ClassName + ".GetSystemInfo)". Only the
                // message text is passed on, not the original exception object.
                string ex = exception.Message + "(" + ClassName + ".GetSystemInfo)";
                throw new ConvertDataTableException(ex, m_ClassName);
            }
            finally
            {
                if (dc != null) dc.Dispose();
            }
        }

        
        /// <summary>
        /// 작업 정보를 DataTable로 변경한다.
        /// </summary>
        /// <returns>System.Data.DataTable</returns>

        public DataTable GetJobInfo()
        {
            DataTable dt = new DataTable("JobInfo");
            DataColumn dc = null;

            try
            {
                // Key and Value are typed object, so keys and values of any type in m_JobInfo go
                // in unchanged.
                dc = new DataColumn("Key", typeof(object));
                dt.Columns.Add(dc);

                dc = new DataColumn("Value", typeof(object));
                dt.Columns.Add(dc);

                // m_JobInfo is enumerated as DictionaryEntry items, and each entry gives one row,
                // in the dictionary's enumeration order. An empty m_JobInfo gives a table with
                // both columns and no rows.
                foreach (DictionaryEntry de in m_JobInfo)
                {
                    DataRow dr = dt.NewRow();
                    dr["Key"] = de.Key;
                    dr["Value"] = de.Value;
                    dt.Rows.Add(dr);
                }

                return dt;
            }
            catch (Exception exception)
            {
                // Failures are wrapped the same way as in GetSystemInfo, with ".GetJobInfo" in the
                // suffix.
                string ex = exception.Message + "(" + ClassName + ".GetJobInfo)";
                throw new ConvertDataTableException(ex, m_ClassName);
            }
            finally
            {
                if (dc != null) dc.Dispose();
            }
        }


        #endregion


        /// <summary>
        /// 선택된 객체들을 지정된 거리 떨어진 곳에 복제한다.
        /// </summary>
        /// <param name="x">X 좌표 거리</param>
        /// <param name="y">Y 좌표 거리</param>
        /// <returns>복제된 객체들</returns>
     
        public List<object> CopySelectedObjects(float x, float y)
        {
            // Each selected object of every kind is cloned, moved by (x, y), added to the live
            // collection of its kind and appended to this list. The selection lists are only read,
            // so the originals stay selected and the copies are not selected here.
            List<object> selectedObjects = new List<object>();
            
            // For grid lines both endpoints move by the offset. Example: a line from (0, 0) to
            // (10, 0) copied with x = 5, y = -3 becomes (5, -3) to (15, -3), and it is added to
            // m_GridLines.
            for (int i = 0; i < m_SelectedGridLines.Count; i++)
            {
                LineObject line = m_SelectedGridLines[i];
                LineObject newLine = line.Clone();
                newLine.Start = new PointF(newLine.Start.X + x, newLine.Start.Y + y);
                newLine.End = new PointF(newLine.End.X + x, newLine.End.Y + y);
                m_GridLines.Add(newLine);
                selectedObjects.Add(newLine);
            }
            
            // Base lines are copied like grid lines, with both endpoints shifted, and the copies
            // go into m_BaseLines.
            for (int i = 0; i < m_SelectedBaseLines.Count; i++)
            {
                LineObject line = m_SelectedBaseLines[i];
                LineObject newLine = line.Clone();
                newLine.Start = new PointF(newLine.Start.X + x, newLine.Start.Y + y);
                newLine.End = new PointF(newLine.End.X + x, newLine.End.Y + y);
                m_BaseLines.Add(newLine);
                selectedObjects.Add(newLine);
            }

            for (int i = 0; i < m_SelectedPoints.Count; i++)
            {
                PointObject point = m_SelectedPoints[i];
                PointObject newPoint = point.Clone();
                // Only points and lines also pass their Info to ShiftInfo with the same offsets;
                // no other kind has its Info shifted here.
                newPoint.Point = new PointF(newPoint.Point.X + x, newPoint.Point.Y + y);
                ShiftInfo(newPoint.Info, x, y);
                m_Points.Add(newPoint);
                selectedObjects.Add(newPoint);
            }

            for (int i = 0; i < m_SelectedLines.Count; i++)
            {
                LineObject line = m_SelectedLines[i];
                // Lines are shifted like grid lines and then have their Info shifted too, before
                // being added to m_Lines.
                LineObject newLine = line.Clone();
                newLine.Start = new PointF(newLine.Start.X + x, newLine.Start.Y + y);
                newLine.End = new PointF(newLine.End.X + x, newLine.End.Y + y);
                ShiftInfo(newLine.Info, x, y);
                m_Lines.Add(newLine);
                selectedObjects.Add(newLine);
            }

            for (int i = 0; i < m_SelectedPolylines.Count; i++)
            {
                PolylineObject polyline = m_SelectedPolylines[i];
                PolylineObject newPolyline = polyline.Clone();

                // A new array is filled from the source polyline's points and then assigned to the
                // clone, so the clone's point list is replaced as a whole. PointF is a struct, but
                // an array element can be set field by field directly, as done here. A polyline
                // with no points gives an empty copy.
                PointF[] points = new PointF[polyline.Points.Length];
                for (int j = 0; j < polyline.Points.Length; j++)
                {
                    points[j].X = polyline.Points[j].X + x;
                    points[j].Y = polyline.Points[j].Y + y;
                }

                newPolyline.Points = points;
                m_Polylines.Add(newPolyline);
                selectedObjects.Add(newPolyline);
            }
    
            for (int i = 0; i < m_SelectedCircles.Count; i++)
            {
                CircleObject circle = m_SelectedCircles[i];
                CircleObject newCircle = circle.Clone();
                // Only the center moves; no other circle geometry is changed.
                newCircle.Center = new PointF(newCircle.Center.X + x, newCircle.Center.Y + y);
                m_Circles.Add(newCircle);
                selectedObjects.Add(newCircle);
            }

            for (int i = 0; i < m_SelectedArcs.Count; i++)
            {
                ArcObject arc = m_SelectedArcs[i];
                ArcObject newArc = arc.Clone();
                // The center is taken from the clone, but the start and end are rebuilt from the
                // source arc's Sx, Sy, Ex and Ey. Example: Sx = 10, Sy = 5 with x = 3, y = -2
                // gives Start (13, 3).
                newArc.Center = new PointF(newArc.Center.X + x, newArc.Center.Y + y);
                newArc.Start = new PointF(arc.Sx + x, arc.Sy + y);
                newArc.End = new PointF(arc.Ex + x, arc.Ey + y);
                m_Arcs.Add(newArc);
                selectedObjects.Add(newArc);
            }

            for (int i = 0; i < m_SelectedRectangles.Count; i++)
            {
                RectangleObject rectangle = m_SelectedRectangles[i];
                RectangleObject newRectangle = rectangle.Clone();
                // Only LeftTop moves, so the copy keeps the original's size. Strings and tables
                // are shifted the same way.
                newRectangle.LeftTop = new PointF(newRectangle.LeftTop.X + x, newRectangle.LeftTop.Y + y);
                m_Rectangles.Add(newRectangle);
                selectedObjects.Add(newRectangle);
            }
            
            for (int i = 0; i < m_SelectedPolygons.Count; i++)
            {
                PolygonObject polygon = m_SelectedPolygons[i];
                PolygonObject newPolygon = polygon.Clone();

                // Polygons get a fresh array built from the source, the same way as polylines.
                PointF[] points = new PointF[polygon.Points.Length];
                for (int j = 0; j < polygon.Points.Length; j++)
                {
                    points[j].X = polygon.Points[j].X + x;
                    points[j].Y = polygon.Points[j].Y + y;
                }

                newPolygon.Points = points;
                m_Polygons.Add(newPolygon);
                selectedObjects.Add(newPolygon);
            }

            for (int i = 0; i < m_SelectedStrings.Count; i++)
            {
                StringObject str = m_SelectedStrings[i];
                StringObject newStr = str.Clone();
                newStr.LeftTop = new PointF(newStr.LeftTop.X + x, newStr.LeftTop.Y + y);
                m_Strings.Add(newStr);
                selectedObjects.Add(newStr);
            }

            for (int i = 0; i < m_SelectedDimensions.Count; i++)
            {
                DimensionObject dim = m_SelectedDimensions[i];
                DimensionObject newDim = dim.Clone();
                // Both the start and the end of a dimension move by the offset.
                newDim.Start = new PointF(newDim.Start.X + x, newDim.Start.Y + y);
                newDim.End = new PointF(newDim.End.X + x, newDim.End.Y + y);
                m_Dimensions.Add(newDim);
                selectedObjects.Add(newDim);
            }

            for (int i = 0; i < m_SelectedTables.Count; i++)
            {
                TableObject table = m_SelectedTables[i];
                TableObject newTable = table.Clone();
                // Tables move by LeftTop only, like rectangles and strings.
                newTable.LeftTop = new PointF(newTable.LeftTop.X + x, newTable.LeftTop.Y + y);
                m_Tables.Add(newTable);
                selectedObjects.Add(newTable);
            }

            // The list holds copies grouped by kind in this order: grid lines, base lines, points,
            // lines, polylines, circles, arcs, rectangles, polygons, strings, dimensions, tables.
            // Within each kind the order follows the selection list. With nothing selected the
            // list is empty and no collection changes.
            return selectedObjects;
        }
    
    }
}
