/*
 * A PictureBox-based drawing canvas. It holds layered collections of points, lines, polylines,
 * circles, arcs, rectangles, polygons, strings, dimensions and tables, along with guide copies of
 * some kinds, matching selection collections and scratch buffers, over a grid whose extent is grid
 * count times pitch. The constructor styles each collection from the default style fields and
 * builds the grid when enabled. It then empties the undo stack and only afterwards hooks the main
 * collections' BeforeChange, Changed and LayerStatusChanged events to the panel's handlers. Mode
 * and SelectMode setters reset selection and rubber bands before switching, and grid setters
 * recompute the extent and rebuild the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using System.IO.Compression;

namespace SYRALIO
{
    public partial class DrawingPanel : PictureBox
    {
        /// <summary>
        /// Constant identity strings, returned unchanged by the ClassName and Version properties.
        /// </summary>
        private const string m_ClassName = "DrawingPanel";
        private const string m_Version = "3.0";

        /// <summary>
        /// These start empty and are returned as held by the read-only OsVersion, FrameworkVersion
        /// and Resolution properties; no setter exists for them.
        /// </summary>
        private string m_OsVersion = string.Empty;
        private string m_FrameworkVersion = string.Empty;
        private string m_Resolution = string.Empty;

        /// <summary>
        /// Margins around the grid, each 50 by default; every margin setter calls Refresh so the
        /// change is painted at once.
        /// </summary>
        private int m_LeftMargin = 50, m_RightMargin = 50, m_TopMargin = 50, m_BottomMargin = 50;
        /// <summary>
        /// Display ratio; it starts at 1 and is exposed only through the read-only Ratio property.
        /// </summary>
        private float m_Ratio = 1;
        /// <summary>
        /// Setting OffsetX or OffsetY also copies the new offset into m_X or m_Y, while setting X
        /// or Y alone leaves the offsets untouched.
        /// </summary>
        private float m_OffsetX = 0, m_OffsetY = 0;
        private float m_X = 0, m_Y = 0;
        /// <summary>
        /// Default grid size: 24 cells of pitch 455 give an initial extent of 24 × 455 = 10920 on
        /// each axis.
        /// </summary>
        private const int N_OF_GRID = 24;
        private const float GRID_PITCH = 455;

        /// <summary>
        /// Zoom state flags; assigning Mode always clears m_AreaZoom.
        /// </summary>
        private bool m_AreaZoom = false, m_DragZoom = false;
        private float m_ZoomingRatio = 1;
        private ModeEnum m_Mode = ModeEnum.DrawLine;
        private SelectModeEnum m_SelectMode = SelectModeEnum.Single;
        private DrawingModeEnum m_DrawingMode = DrawingModeEnum.Default;
        private SnapModeEnum m_SnapMode = SnapModeEnum.Default;
        /// <summary>
        /// Only writable from outside, through the set-only IsSnapFree property.
        /// </summary>
        private bool m_IsSnapFree = false;
        private string m_UndoFileName = string.Empty, m_RedoFileName = string.Empty;

        /// <summary>
        /// m_MaxUndo is passed to the UndoStack constructor, and the MaxUndo setter updates both
        /// the field and the stack so the two stay equal.
        /// </summary>
        private int m_MaxVertex = 100, m_MaxUndo = 100;
        private Color m_SelectedColor = Color.Yellow;
        private float m_SelectedWidth = 2;
        /// <summary>
        /// Point.Empty converts implicitly to a PointF at (0, 0).
        /// </summary>
        private PointF m_ClickPoint = Point.Empty;
        private bool m_AvoidUndo = false, m_RightAngle = false, m_Changed = false, m_IgnoreChangeEvent = false;
        /// <summary>
        /// Of the snap switches, only high-speed snapping starts on; every snap-target flag starts
        /// off.
        /// </summary>
        private bool m_HighSpeedSnap = true, m_SnapPointObject = false, m_SnapLineEnd = false, m_SnapCrossPoint = false, m_SnapRectangleVertex = false, m_SnapPolygonVertex = false, m_SnapPolygonSideCrossPoint = false, m_SnapDimensionEnd = false, m_SnapGuideRectangleVertex = false;
        private bool m_CheckApplicationName = false, m_AllowMove = false, m_AllowResize = false;

        /// <summary>
        /// Line-shaped and rectangular rubber bands are both created in the constructor with this
        /// control as their owner; Mode clears both.
        /// </summary>
        private LinerRubberBand m_LineRubberBand;
        private Point m_Point = Point.Empty;
        private Cursor m_Cursor = Cursors.Default;
        private string m_MousePos = string.Empty;
        private bool m_IsMoving = false, m_IsDragable = false, m_IsResizable = false;

        private RectangularRubberBand m_RectRubberBand;
        /// <summary>
        /// Color is a value type, so the rubber bands receive a copy of this color when they are
        /// built.
        /// </summary>
        private Color m_RubberBandColor = SystemColors.Control;
        private FrameStyle m_RubberBandStyle = FrameStyle.Dashed;

        /// <summary>
        /// Read by the constructor before any designer assignment can run, so at construction the
        /// grid is always built with the default true.
        /// </summary>
        private bool m_AddGridLine = true;
        private int m_XGrid = N_OF_GRID, m_YGrid = N_OF_GRID;
        /// <summary>
        /// m_XMax and m_YMax start at count × pitch. The "Normal" fields record the last
        /// grid-derived extent, because the XMax and YMax setters change only the non-normal
        /// fields.
        /// </summary>
        private float m_XPitch = GRID_PITCH, m_YPitch = GRID_PITCH, m_XMax = N_OF_GRID * GRID_PITCH, m_YMax = N_OF_GRID * GRID_PITCH, m_XMaxNormal = N_OF_GRID * GRID_PITCH, m_YMaxNormal = N_OF_GRID * GRID_PITCH;
        private Color m_GridLineColor = Color.White, m_GridShadowColor = Color.DarkGray;
        private float m_GridLineWidth = 1;
        private DashStyle m_GridLineStyle = DashStyle.Solid;
        /// <summary>
        /// Starts at one grid pitch (455).
        /// </summary>
        private float m_MaxDistance = GRID_PITCH;
        /// <summary>
        /// Grid counts for the negative side of each axis, zero by default; changing them rebuilds
        /// the grid but does not change m_XMax or m_YMax.
        /// </summary>
        private int m_MinusXGrid = 0, m_MinusYGrid = 0;

        private Color m_BaseLineColor = Color.Black;
        private float m_BaseLineWidth = 1;
        private DashStyle m_BaseLineStyle = DashStyle.DashDot;
        private Font m_BaseLineFont = new Font("ＭＳ ゴシック", 9);
        private Color m_BaseLineFontColor = Color.Black;

        private PointShapeEnum m_PointShape = PointShapeEnum.Circle;
        /// <summary>
        /// Default point marker size, 100 by 100, passed to both m_Points and m_GuidePoints.
        /// </summary>
        private SizeF m_PointSize = new SizeF(100, 100);
        private Color m_PointColor = Color.Blue;
        private float m_PointWidth = 1;
        private DashStyle m_PointStyle = DashStyle.Solid;

        private Color m_LineColor = Color.Blue;
        private float m_LineWidth = 2;
        private DashStyle m_LineStyle = DashStyle.Solid;

        private Color m_PolylineColor = Color.Blue;
        private float m_PolylineWidth = 2;
        private DashStyle m_PolylineStyle = DashStyle.Solid;

        private Color m_CircleColor = Color.Blue;
        private float m_CircleWidth = 2;
        private DashStyle m_CircleStyle = DashStyle.Solid;

        private Color m_ArcColor = Color.Blue;
        private float m_ArcWidth = 2;
        private DashStyle m_ArcStyle = DashStyle.Solid;

        private Color m_RectColor = Color.Orange;
        private float m_RectWidth = 2;
        private DashStyle m_RectStyle = DashStyle.Solid;

        private Color m_PolygonColor = Color.Orange;
        private float m_PolygonWidth = 2;
        private DashStyle m_PolygonStyle = DashStyle.Solid;

        private Color m_GuideColor = Color.Gray;
        private float m_GuideWidth = 2;
        private DashStyle m_GuideStyle = DashStyle.Solid;

        /// <summary>
        /// Background image state; Dispose disposes m_ImageData when it is not null.
        /// </summary>
        private Image m_ImageData = null;
        private PointF m_ImageOrigin = PointF.Empty;
        private Size m_ImageSize = Size.Empty;
        private float m_ImageInitialRatio = 1, m_ImageDensity = 1;

        /// <summary>
        /// Size of stretch handles and a trim radius, kept as fixed defaults here.
        /// </summary>
        private SizeF m_StretchPointSize = new SizeF(50, 50);
        private float m_TrimR = 500;

        private bool m_ExistLastDraw = false;

        /// <summary>
        /// Main drawing collections. Points, lines, rectangles, polygons and strings each have a
        /// guide counterpart built with the guide color, width and style.
        /// </summary>
        private GridLines m_GridLines;
        private BaseLines m_BaseLines;
        private Points m_Points, m_GuidePoints;
        private Lines m_Lines, m_GuideLines;
        private Polylines m_Polylines;
        private Circles m_Circles;
        private Arcs m_Arcs;
        private Rectangles m_Rectangles, m_GuideRectangles;
        private Polygons m_Polygons, m_GuidePolygons;
        private Strings m_Strings, m_GuideStrings;
        private Dimensions m_Dimensions;
        private Tables m_Tables;

        /// <summary>
        /// Selection collections. Each uses m_SelectedColor and m_SelectedWidth but keeps the dash
        /// style of the kind it mirrors.
        /// </summary>
        private Points m_SelectedPoints;
        private Lines m_SelectedGridLines, m_SelectedBaseLines, m_SelectedLines;
        private Polylines m_SelectedPolylines;
        private Circles m_SelectedCircles;
        private Arcs m_SelectedArcs;
        private Rectangles m_SelectedRectangles;
        private Polygons m_SelectedPolygons;
        private Strings m_SelectedStrings;
        private Dimensions m_SelectedDimensions;
        private Tables m_SelectedTables;

        /// <summary>
        /// Scratch buffers for operations still in progress; Mode clears temporary buffers before
        /// switching.
        /// </summary>
        private List<PointF> m_StretchPoints;

        private Points m_PointBuffer;
        private Lines m_LineBuffer;
        private Strings m_StringBuffer;
        private Points m_AreaZoomBuffer;
        private TableObject m_TableTemp;

        private HashtableEx m_JobInfo;

        /// <summary>
        /// Undo history is capped by m_MaxUndo; both stacks raise Changed, which the constructor
        /// forwards to m_Undo_Changed and m_Redo_Changed.
        /// </summary>
        private UndoStack m_UndoStack;
        private RedoStack m_RedoStack;

        /// <summary>
        /// Per-kind layer name arrays; they stay null until something assigns them.
        /// </summary>
        private string[] m_LastDrawPointLayers;
        private string[] m_LastDrawLineLayers;
        private string[] m_LastDrawPolylineLayers;
        private string[] m_LastDrawCircleLayers;
        private string[] m_LastDrawArcLayers;
        private string[] m_LastDrawRectangleLayers;
        private string[] m_LastDrawPolygonLayers;
        private string[] m_LastDrawStringLayers;
        private string[] m_LastDrawDimensionLayers;
        private string[] m_LastDrawTableLayers;

        /// <summary>
        /// Public notification events, raised when objects are drawn, moved, copied or selected,
        /// when trimming or measuring finishes, and when the undo or redo stack changes.
        /// </summary>
        public event ObjectDrawnEventHandler BaseLineDrawn;
        public event ObjectDrawnEventHandler PointDrawn;
        public event ObjectDrawnEventHandler LineDrawn;
        public event ObjectDrawnEventHandler PolylineDrawn;
        public event ObjectDrawnEventHandler CircleDrawn;
        public event ObjectDrawnEventHandler ArcDrawn;
        public event ObjectDrawnEventHandler RectangleDrawn;
        public event ObjectDrawnEventHandler PolygonDrawn;
        public event ObjectDrawnEventHandler StringDrawn;
        public event ObjectDrawnEventHandler DimensionDrawn;
        public event ObjectDrawnEventHandler TableDrawn;
        public event VertexPointedEventHandler LineStartPointed;
        public event ObjectMovedEventHandler PointMoved;
        public event ObjectMovedEventHandler LineMoved;
        public event ObjectCopiedEventHandler PointCopied;
        public event ObjectCopiedEventHandler LineCopied;
        public event ObjectSelectedEventHandler ObjectSelected;
        public event ObjectSelectedEventHandler GridLineSelected;
        public event ObjectSelectedEventHandler BaseLineSelected;
        public event ObjectSelectedEventHandler PointSelected;
        public event ObjectSelectedEventHandler LineSelected;
        public event ObjectSelectedEventHandler PolylineSelected;
        public event ObjectSelectedEventHandler CircleSelected;
        public event ObjectSelectedEventHandler ArcSelected;
        public event ObjectSelectedEventHandler RectangleSelected;
        public event ObjectSelectedEventHandler PolygonSelected;
        public event ObjectSelectedEventHandler StringSelected;
        public event ObjectSelectedEventHandler DimensionSelected;
        public event ObjectSelectedEventHandler TableSelected;
        public event FinishTrimmingEventHandler FinishTrimming;
        public event FinishMeasuringEventHandler FinishMeasuring;
        public event EventHandler UndoStackChanged;
        public event EventHandler RedoStackChanged;

        /// <summary>
        /// The order matters. Collections must exist before AddGridLines runs, the undo stack is
        /// cleared after the grid is built, and change handlers are attached last. Building the
        /// grid therefore neither leaves undo entries nor fires this panel's change handlers.
        /// </summary>
        public DrawingPanel()
        {
            m_LineRubberBand = new LinerRubberBand(this, m_RubberBandColor);
            m_RectRubberBand = new RectangularRubberBand(this, m_RubberBandColor, m_RubberBandStyle);

            // Each main and guide collection takes its style from the field defaults above.
            // Strings, dimensions and tables use parameterless constructors.
            m_GridLines = new GridLines(m_GridLineColor, m_GridShadowColor, m_GridLineWidth, m_GridLineStyle);
            m_BaseLines = new BaseLines(m_BaseLineColor, m_BaseLineWidth, m_BaseLineStyle);
            m_Points = new Points(m_PointShape, m_PointSize, m_PointColor, m_PointWidth, m_PointStyle);
            m_GuidePoints = new Points(m_PointShape, m_PointSize, m_GuideColor, m_GuideWidth, m_GuideStyle);
            m_Lines = new Lines(m_LineColor, m_LineWidth, m_LineStyle);
            m_Polylines = new Polylines(m_PolylineColor, m_PolylineWidth, m_PolylineStyle);
            m_GuideLines = new Lines(m_GuideColor, m_GuideWidth, m_GuideStyle);
            m_Circles = new Circles(m_CircleColor, m_CircleWidth, m_CircleStyle);
            m_Arcs = new Arcs(m_ArcColor, m_ArcWidth, m_ArcStyle);
            m_Rectangles = new Rectangles(m_RectColor, m_RectWidth, m_RectStyle);
            m_GuideRectangles = new Rectangles(m_GuideColor, m_GuideWidth, m_GuideStyle);
            m_Polygons = new Polygons(m_PolygonColor, m_PolygonWidth, m_PolygonStyle);
            m_GuidePolygons = new Polygons(m_GuideColor, m_GuideWidth, m_GuideStyle);
            m_Strings = new Strings();
            m_GuideStrings = new Strings();
            m_Dimensions = new Dimensions();
            m_Tables = new Tables();

            // Selected points are styled through properties after construction, unlike the other
            // selection collections, which take color and width in their constructors.
            m_SelectedPoints = new Points();
            m_SelectedPoints.Color = m_SelectedColor;
            m_SelectedPoints.Width = m_SelectedWidth;
            // Selected grid and base lines are held in plain Lines collections, styled with the
            // grid and base line dash styles.
            m_SelectedGridLines = new Lines(m_SelectedColor, m_SelectedWidth, m_GridLineStyle);
            m_SelectedBaseLines = new Lines(m_SelectedColor, m_SelectedWidth, m_BaseLineStyle);
            m_SelectedLines = new Lines(m_SelectedColor, m_SelectedWidth, m_LineStyle);
            m_SelectedPolylines = new Polylines(m_SelectedColor, m_SelectedWidth, m_PolylineStyle);
            m_SelectedCircles = new Circles(m_SelectedColor, m_SelectedWidth, m_CircleStyle);
            m_SelectedArcs = new Arcs(m_SelectedColor, m_SelectedWidth, m_ArcStyle);
            m_SelectedRectangles = new Rectangles(m_SelectedColor, m_SelectedWidth, m_RectStyle);
            m_SelectedPolygons = new Polygons(m_SelectedColor, m_SelectedWidth, m_PolygonStyle);
            m_SelectedStrings = new Strings();
            m_SelectedDimensions = new Dimensions();
            m_SelectedTables = new Tables();

            m_StretchPoints = new List<PointF>();

            m_PointBuffer = new Points();
            m_LineBuffer = new Lines();
            m_StringBuffer = new Strings();
            m_AreaZoomBuffer = new Points();

            m_UndoStack = new UndoStack(m_MaxUndo);
            m_RedoStack = new RedoStack();
            m_JobInfo = new HashtableEx();

            // Builds the initial grid; m_AddGridLine is still its default true here.
            if (m_AddGridLine) AddGridLines();
            // Empties the undo stack so the first undoable step is a user edit, not grid
            // construction.
            m_UndoStack.Clear();

            // Only the twelve main collections get BeforeChange and Changed handlers. Guide and
            // selection collections are not hooked, and m_PointBuffer is the only buffer watched
            // for changes.
            m_GridLines.BeforeChange += new EventHandler(m_GridLines_BeforeChange);
            m_BaseLines.BeforeChange += new EventHandler(m_BaseLines_BeforeChange);
            m_Points.BeforeChange += new EventHandler(m_Points_BeforeChange);
            m_Lines.BeforeChange += new EventHandler(m_Lines_BeforeChange);
            m_Polylines.BeforeChange += new EventHandler(m_Polylines_BeforeChange);
            m_Circles.BeforeChange += new EventHandler(m_Circles_BeforeChange);
            m_Arcs.BeforeChange += new EventHandler (m_Arcs_BeforeChange);
            m_Rectangles.BeforeChange += new EventHandler(m_Rectangles_BeforeChange);
            m_Polygons.BeforeChange += new EventHandler(m_Polygons_BeforeChange);
            m_Strings.BeforeChange += new EventHandler(m_Strings_BeforeChange);
            m_Dimensions.BeforeChange += new EventHandler(m_Dimensions_BeforeChange);
            m_Tables.BeforeChange += new EventHandler(m_Tables_BeforeChange);

            m_GridLines.Changed += new EventHandler(m_GridLines_Changed);
            m_BaseLines.Changed += new EventHandler(m_BaseLines_Changed);
            m_Points.Changed += new EventHandler(m_Points_Changed);
            m_Lines.Changed += new EventHandler(m_Lines_Changed);
            m_Polylines.Changed += new EventHandler(m_Polylines_Changed);
            m_Circles.Changed += new EventHandler(m_Circles_Changed);
            m_Arcs.Changed += new EventHandler(m_Arcs_Changed);
            m_Rectangles.Changed += new EventHandler(m_Rectangles_Changed);
            m_Polygons.Changed += new EventHandler(m_Polygons_Changed);
            m_Strings.Changed += new EventHandler(m_Strings_Changed);
            m_Dimensions.Changed += new EventHandler(m_Dimensions_Changed);
            m_Tables.Changed += new EventHandler(m_Tables_Changed);

            m_PointBuffer.Changed += new EventHandler(m_PointBuffer_Changed);

            m_UndoStack.Changed += new EventHandler(m_Undo_Changed);
            m_RedoStack.Changed += new EventHandler(m_Redo_Changed);

            // All twelve main collections share one LayerStatusChanged handler.
            m_GridLines.LayerStatusChanged += new EventHandler(LayerStatusChanged);
            m_BaseLines.LayerStatusChanged += new EventHandler(LayerStatusChanged);
            m_Points.LayerStatusChanged += new EventHandler(LayerStatusChanged);
            m_Lines.LayerStatusChanged += new EventHandler(LayerStatusChanged);
            m_Polylines.LayerStatusChanged += new EventHandler(LayerStatusChanged);
            m_Circles.LayerStatusChanged += new EventHandler(LayerStatusChanged);
            m_Arcs.LayerStatusChanged += new EventHandler(LayerStatusChanged);
            m_Rectangles.LayerStatusChanged += new EventHandler(LayerStatusChanged);
            m_Polygons.LayerStatusChanged += new EventHandler(LayerStatusChanged);
            m_Strings.LayerStatusChanged += new EventHandler(LayerStatusChanged);
            m_Dimensions.LayerStatusChanged += new EventHandler(LayerStatusChanged);
            m_Tables.LayerStatusChanged += new EventHandler(LayerStatusChanged);
        }

        /// <summary>
        /// The base class is disposed first, then references are dropped. The drawing collections
        /// are only set to null; m_ImageData is the only member disposed here, and only when
        /// present. This runs for both disposing values.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            m_LineRubberBand = null;
            m_RectRubberBand = null;

            m_GridLines = null;
            m_BaseLines = null;
            m_Points = null;
            m_Lines = null;
            m_Polylines = null;
            m_Circles = null;
            m_Arcs = null;
            m_Rectangles = null;
            m_Polygons = null;
            m_Strings = null;
            m_Dimensions = null;
            m_Tables = null;
            m_GuidePoints = null;
            m_GuideLines = null;
            m_GuideRectangles = null;
            m_GuidePolygons = null;
            m_GuideStrings = null;

            m_SelectedGridLines = null;
            m_SelectedBaseLines = null;
            m_SelectedPoints = null;
            m_SelectedLines = null;
            m_SelectedPolylines = null;
            m_SelectedCircles = null;
            m_SelectedArcs = null;
            m_SelectedRectangles = null;
            m_SelectedPolygons = null;
            m_SelectedStrings = null;
            m_SelectedDimensions = null;
            m_SelectedTables = null;

            m_StretchPoints = null;

            m_PointBuffer = null;
            m_LineBuffer = null;
            m_StringBuffer = null;
            m_AreaZoomBuffer = null;
            m_TableTemp = null;

            m_UndoStack = null;
            m_RedoStack = null;

            if (m_ImageData != null) m_ImageData.Dispose();
        }

        public string ClassName { get { return m_ClassName; } }
        public string Version { get { return m_Version; } }
        public string OsVersion { get { return m_OsVersion; } }
        public string FrameworkVersion { get { return m_FrameworkVersion; } }
        public string Resolution { get { return m_Resolution; } }

        #region Public
        /// <summary>
        /// The setter first clears the selection, temporary buffers and both rubber bands, and
        /// requests a repaint. Only then does it store the new mode, so no selection from the old
        /// mode survives the switch.
        /// </summary>
        public ModeEnum Mode
        {
            get { return m_Mode; }
            set
            {
                ClearSelectedObject();
                ClearTemporaryBuffer();
                m_LineRubberBand.Erase();
                m_RectRubberBand.Erase();
                this.Invalidate();
                m_AreaZoom = false;

                m_Mode = value;

                // The negated chain of "!=" tests is true when the mode is one of the nine listed
                // select modes, and SelectArea adds a tenth case. For example, SelectLine or
                // SelectArea forces SelectMode to Single, whose setter clears the selection again
                // and invalidates. DrawLine leaves SelectMode as it was.
                if (!(m_Mode != ModeEnum.SelectBaseLine && m_Mode != ModeEnum.SelectPoint && m_Mode != ModeEnum.SelectLine && m_Mode != ModeEnum.SelectPolyline && m_Mode != ModeEnum.SelectCircle && m_Mode != ModeEnum.SelectArc && m_Mode != ModeEnum.SelectRectangle && m_Mode != ModeEnum.SelectPolygon && m_Mode != ModeEnum.SelectString) || m_Mode == ModeEnum.SelectArea) SelectMode = SelectModeEnum.Single;
            }
        }
        /// <summary>
        /// Every assignment clears the selection and invalidates, even when the value does not
        /// change.
        /// </summary>
        public SelectModeEnum SelectMode
        {
            get { return m_SelectMode; }
            set
            {
                m_SelectMode = value;
                ClearSelectedObject();
                this.Invalidate();
            }
        }
        public DrawingModeEnum DrawingMode
        {
            get { return m_DrawingMode; }
            set
            {
                m_DrawingMode = value;
            }
        }
        public SnapModeEnum SnapMode
        {
            get { return m_SnapMode; }
            set { m_SnapMode = value; }
        }
        /// <summary>
        /// Write-only: the panel reads this flag internally, but callers cannot query it.
        /// </summary>
        public bool IsSnapFree { set { m_IsSnapFree = value; } }
        public bool AreaZoom { get { return m_AreaZoom; } set { m_AreaZoom = value; } }
        public string UndoFileName { get { return m_UndoFileName; } set { m_UndoFileName = value; } }
        public string RedoFileName { get { return m_RedoFileName; } set { m_RedoFileName = value; } }
        #endregion

        #region Property
        /// <summary>
        /// Refresh repaints at once rather than waiting as Invalidate does. The three other margin
        /// setters follow the same pattern.
        /// </summary>
        [Category("ｸﾞﾘｯﾄﾞ"), Description("ｸﾞﾘｯﾄﾞの左ﾏｰｼﾞﾝをﾋﾟｸｾﾙ単位で設定します。"), RefreshProperties(RefreshProperties.All)]
        public int LeftMargin
        {
            get { return m_LeftMargin; }
            set
            {
                m_LeftMargin = value;
                this.Refresh();
            }
        }
        [Category("ｸﾞﾘｯﾄﾞ"), Description("ｸﾞﾘｯﾄﾞの右ﾏｰｼﾞﾝをﾋﾟｸｾﾙ単位で設定します。"), RefreshProperties(RefreshProperties.All)]
        public int RightMargin
        {
            get { return m_RightMargin; }
            set
            {
                m_RightMargin = value;
                this.Refresh();
            }
        }
        [Category("ｸﾞﾘｯﾄﾞ"), Description("ｸﾞﾘｯﾄﾞの上ﾏｰｼﾞﾝをﾋﾟｸｾﾙ単位で設定します。"), RefreshProperties(RefreshProperties.All)]
        public int TopMargin
        {
            get { return m_TopMargin; }
            set
            {
                m_TopMargin = value;
                this.Refresh();
            }
        }
        [Category("ｸﾞﾘｯﾄﾞ"), Description("ｸﾞﾘｯﾄﾞの下ﾏｰｼﾞﾝをﾋﾟｸｾﾙ単位で設定します。"), RefreshProperties(RefreshProperties.All)]
        public int BottomMargin
        {
            get { return m_BottomMargin; }
            set
            {
                m_BottomMargin = value;
                this.Refresh();
            }
        }
        /// <summary>
        /// Comma-joined in left, top, right, bottom order, which differs from the field order. For
        /// example, Left 10, Top 20, Right 30, Bottom 40 gives "10,20,30,40", and the defaults give
        /// "50,50,50,50".
        /// </summary>
        public string MarginString
        {
            get
            {
                StringBuilder s = new StringBuilder();
                s.Append(m_LeftMargin.ToString());
                s.Append(",");
                s.Append(m_TopMargin.ToString());
                s.Append(",");
                s.Append(m_RightMargin.ToString());
                s.Append(",");
                s.Append(m_BottomMargin.ToString());

                return s.ToString();
            }
        }
        /// <summary>
        /// Plain accessors; unlike OffsetX and OffsetY, they do not touch the offsets.
        /// </summary>
        public float X { get { return m_X; } set { m_X = value; } }
        public float Y { get { return m_Y; } set { m_Y = value; } }
        public float OffsetX { get { return m_OffsetX; } set { m_OffsetX = value; m_X = m_OffsetX; } }
        public float OffsetY { get { return m_OffsetY; } set { m_OffsetY = value; m_Y = m_OffsetY; } }
        /// <summary>
        /// Changing this only affects later grid property changes. It neither builds nor removes
        /// the grid on its own.
        /// </summary>
        [Category("ｸﾞﾘｯﾄﾞ"), Description("ｸﾞﾘｯﾄﾞを追加します。"), RefreshProperties(RefreshProperties.All)]
        public bool AddGridLine
        {
            get { return m_AddGridLine; }
            set { m_AddGridLine = value; }
        }
        /// <summary>
        /// Recomputes the X extent as count × pitch and stores it in both m_XMax and m_XMaxNormal,
        /// overwriting any extent set through XMax. For example, 30 grids at pitch 455 give 13650.
        /// The grid is rebuilt only when m_AddGridLine is true, and then the control repaints.
        /// </summary>
        [Category("ｸﾞﾘｯﾄﾞ"), Description("X方向のｸﾞﾘｯﾄﾞ数を設定します。"), RefreshProperties(RefreshProperties.All)]
        public int XGrid
        {
            get { return m_XGrid; }
            set
            {
                m_XGrid = value;
                m_XMax = m_XGrid * m_XPitch;
                m_XMaxNormal = m_XMax;
                if (m_AddGridLine) AddGridLines();
                this.Refresh();
            }
        }
        /// <summary>
        /// Same recomputation as XGrid on the Y axis, from m_YGrid × m_YPitch.
        /// </summary>
        [Category("ｸﾞﾘｯﾄﾞ"), Description("Y方向のｸﾞﾘｯﾄﾞ数を設定します。"), RefreshProperties(RefreshProperties.All)]
        public int YGrid
        {
            get { return m_YGrid; }
            set
            {
                m_YGrid = value;
                m_YMax = m_YGrid * m_YPitch;
                m_YMaxNormal = m_YMax;
                if (m_AddGridLine) AddGridLines();
                this.Refresh();
            }
        }
        /// <summary>
        /// Same as XGrid but driven by pitch. For example, 24 grids at pitch 500 give 12000.
        /// </summary>
        [Category("ｸﾞﾘｯﾄﾞ"), Description("X方向のｸﾞﾘｯﾄﾞﾋﾟｯﾁをmm単位で設定します。"), RefreshProperties(RefreshProperties.All)]
        public float XPitch
        {
            get { return m_XPitch; }
            set
            {
                m_XPitch = value;
                m_XMax = m_XGrid * m_XPitch;
                m_XMaxNormal = m_XMax;
                if (m_AddGridLine) AddGridLines();
                this.Refresh();
            }
        }
        /// <summary>
        /// Y-axis counterpart of XPitch, recomputing m_YMax and m_YMaxNormal from m_YGrid ×
        /// m_YPitch.
        /// </summary>
        [Category("ｸﾞﾘｯﾄﾞ"), Description("Y方向のｸﾞﾘｯﾄﾞﾋﾟｯﾁをmm単位で設定します。"), RefreshProperties(RefreshProperties.All)]
        public float YPitch
        {
            get { return m_YPitch; }
            set
            {
                m_YPitch = value;
                m_YMax = m_YGrid * m_YPitch;
                m_YMaxNormal = m_YMax;
                if (m_AddGridLine) AddGridLines();
                this.Refresh();
            }
        }
        /// <summary>
        /// Rebuilds and repaints without changing m_XMax or m_XMaxNormal, so the positive-side
        /// extent is unaffected by the negative grid count.
        /// </summary>
        [Category("ｸﾞﾘｯﾄﾞ"), Description("X方向のﾏｲﾅｽｴﾘｱのｸﾞﾘｯﾄﾞ数を設定します。"), RefreshProperties(RefreshProperties.All)]
        public int MinusXGrid
        {
            get { return m_MinusXGrid; }
            set
            {
                m_MinusXGrid = value;
                if (m_AddGridLine) AddGridLines();
                this.Refresh();
            }
        }
        /// <summary>
        /// Y-axis counterpart of MinusXGrid.
        /// </summary>
        [Category("ｸﾞﾘｯﾄﾞ"), Description("Y方向のﾏｲﾅｽｴﾘｱのｸﾞﾘｯﾄﾞ数を設定します。"), RefreshProperties(RefreshProperties.All)]
        public int MinusYGrid
        {
            get { return m_MinusYGrid; }
            set
            {
                m_MinusYGrid = value;
                if (m_AddGridLine) AddGridLines();
                this.Refresh();
            }
        }
        /// <summary>
        /// A direct assignment changes only m_XMax. It does not refresh, rebuild the grid or update
        /// m_XMaxNormal, and the next XGrid or XPitch assignment overwrites it.
        /// </summary>
        public float XMax
        {
            get { return m_XMax; }
            set { m_XMax = value; }
        }
        /// <summary>
        /// Same behavior as XMax for the Y axis.
        /// </summary>
        public float YMax
        {
            get { return m_YMax; }
             set { m_YMax = value; }
        }
        /// <summary>
        /// Read-only; nothing in this part of the class changes the ratio from its initial 1.
        /// </summary>
        public float Ratio
        {
            get { return m_Ratio; }
        }
        /// <summary>
        /// The grid style setters update only their fields. The m_GridLines collection got its
        /// style once, in the constructor, and these setters do not pass new values to it.
        /// </summary>
        [Category("ｸﾞﾘｯﾄﾞ"), Description("ｸﾞﾘｯﾄﾞの線色を設定します。"), RefreshProperties(RefreshProperties.All)]
        public Color GridLineColor
        {
            get { return m_GridLineColor; }
            set { m_GridLineColor = value; }
        }
        [Category("ｸﾞﾘｯﾄﾞ"), Description("ｸﾞﾘｯﾄﾞの影色を設定します。"), RefreshProperties(RefreshProperties.All)]
        public Color GridShadowColor
        {
            get { return m_GridShadowColor; }
            set { m_GridShadowColor = value; }
        }
        [Category("ｸﾞﾘｯﾄﾞ"), Description("ｸﾞﾘｯﾄﾞの線幅を設定します。"), RefreshProperties(RefreshProperties.All)]
        public float GridLineWidth
        {
            get { return m_GridLineWidth; }
            set
            {
                m_GridLineWidth = value;
            }
        }
        [Category("ｸﾞﾘｯﾄﾞ"), Description("ｸﾞﾘｯﾄﾞの線種を設定します。"), RefreshProperties(RefreshProperties.All)]
        public DashStyle GridLineStyle
        {
            get { return m_GridLineStyle; }
            set { m_GridLineStyle = value; }
        }
        /// <summary>
        /// Delegates straight to the grid collection's Visible flag; no refresh is triggered here.
        /// </summary>
        [Category("ｸﾞﾘｯﾄﾞ"), Description("ｸﾞﾘｯﾄﾞの表示･非表示を設定します。"), RefreshProperties(RefreshProperties.All)]
        public bool GridLineVisible
        {
            get { return m_GridLines.Visible; }
            set { m_GridLines.Visible = value; }
        }
        /// <summary>
        /// Hidden from the designer and not serialized, so it exists only at run time.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool AvoidUndo { get { return m_AvoidUndo; } set { m_AvoidUndo = value; } }
        /// <summary>
        /// Upper limit on vertices while drawing; stored without validation.
        /// </summary>
        [Category("描画"), Description("Polygon描画時の最大頂点数を設定します。"), RefreshProperties(RefreshProperties.All)]
        public int MaxVertex { get { return m_MaxVertex; } set { m_MaxVertex = value; } }
        /// <summary>
        /// Stores the limit in the field and then forwards it to the undo stack, keeping both
        /// equal.
        /// </summary>
        public int MaxUndo
        {
            get { return m_MaxUndo; }
            set
            {
                m_MaxUndo = value;
                m_UndoStack.MaxUndo = value;
            }
        }
        #endregion
    }
}
