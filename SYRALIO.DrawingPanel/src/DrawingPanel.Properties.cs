/*
 * Holds the runtime state of the DrawingPanel picture box: snap switches, drawing, guide and
 * selection collections, image placement and undo/redo stacks. Most of it is exposed through
 * pass-through properties over m_ fields. Helper methods classify objects, format coordinates,
 * test the drawing area, clear, clone and lock the drawing. New resets the panel through ClearAll,
 * which erases the rubber bands, empties the temporary buffers, selections and stretch points,
 * then calls ClearObject and only afterwards re-adds the grid. Some setters have side effects
 * other members depend on: ImageOrigin captures the current zoom, JobInfo marks the panel changed,
 * and each LastDraw…Layers setter raises the last-draw flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Compression;
using System.Windows.Forms;

namespace SYRALIO {
    public partial class DrawingPanel : PictureBox {
        #region [プロパティ]

        public PointF ClickPoint {
            // Read-only, so callers can observe the clicked point but cannot assign it through
            // this property.
            get { return m_ClickPoint; }
        }

        /// <summary>
        /// Undoが可能な場合はtrueを返す．
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool CanUndo {
            // Undo is offered when the undo stack has entries, and also while m_PointBuffer holds
            // points of an unfinished input. For example, one buffered point with an empty stack
            // still yields true. The two Designer attributes keep this runtime value out of the
            // Properties window and out of designer-generated code, as on the other hidden
            // properties below.
            get {
                if ((m_UndoStack.Count > 0) ||
                     m_PointBuffer.Count > 0)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// サーチ高速化を定義する． 
        /// </summary>
        public bool HighSpeedSnap {
            // Plain flag with no side effect. Per the summary on SnapCrossPoint, cross-point
            // capture is not covered by the fast search.
            get { return m_HighSpeedSnap; }
            set { m_HighSpeedSnap = value; }
        }

        /// <summary>
        /// 線の端点に捕捉を行うか否かを定義する URL:LINE
        /// </summary>
        public bool SnapLineEnd {
            // Each Snap… property from here on only assigns its own m_ field. Setting one neither
            // repaints the panel nor validates the combination of switches.
            get { return m_SnapLineEnd; }
            set { m_SnapLineEnd = value; }
        }

        /// <summary>
        /// 線の交点に捕捉を行うか否かを定義する URL:LINE_CROSSPOINT
        /// （ 高速サーチは未対応）
        /// </summary>
        public bool SnapCrossPoint {
            get { return m_SnapCrossPoint; }
            set { m_SnapCrossPoint = value; }
        }

        /// <summary>
        /// 点に捕捉を行うか否かを定義する URL:POINT
        /// </summary>
        public bool SnapPointObject {
            get { return m_SnapPointObject; }
            set { m_SnapPointObject = value; }
        }

        /// <summary>
        /// 四角の頂点に捕捉を行うか否かを定義する URL:RECTANGULAR_VERTEX
        /// </summary>
        public bool SnapRectangleVertex {
            get { return m_SnapRectangleVertex; }
            set { m_SnapRectangleVertex = value; }
        }

        /// <summary>
        /// 多角形の頂点に捕捉を行うか否かを定義する URL:POLYGON_VERTEX
        /// </summary>
        public bool SnapPolygonVertex {
            get { return m_SnapPolygonVertex; }
            set { m_SnapPolygonVertex = value; }
        }

        /// <summary>
        /// 多角形の辺の交差点に捕捉を行うか否かを定義する URL:POLYGON_CROSSPOINT
        /// </summary>
        public bool SnapPolygonSideCrossPoint {
            get { return m_SnapPolygonSideCrossPoint; }
            set { m_SnapPolygonSideCrossPoint = value; }
        }

        /// <summary>
        /// 寸法線の端点に捕捉を行うか否かを定義する URL: DIMENSION
        /// </summary>
        public bool SnapDimensionEnd {
            get { return m_SnapDimensionEnd; }
            set { m_SnapDimensionEnd = value; }
        }

        /// <summary>
        /// 補助線用四角形の頂点に捕捉を行うか否かを定義する URL: GUIDE_RECTANGULAR_VERTEX
        /// </summary>
        public bool SnapGuideRectangleVertex {
            get { return m_SnapGuideRectangleVertex; }
            set { m_SnapGuideRectangleVertex = value; }
        }

        public bool CheckApplicationName {
            get { return m_CheckApplicationName; }
            set { m_CheckApplicationName = value; }
        }

        /// <summary>
        /// Redoが可能な場合はtrueを返す．
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool CanRedo {
            get {
                // Unlike CanUndo, this looks only at the redo stack; buffered input points do not
                // count here.
                if (m_RedoStack.Count > 0)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// メンバの変更をMForm側に伝えるフラグ
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool Changed {
            // Writable in both directions. Inside the class, the JobInfo setter raises m_Changed
            // and New lowers it directly.
            get { return m_Changed; }
            set { m_Changed = value; }
        }

        /// <summary>
        /// オブジェクトの存在確認
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasObject {
            get {
                // Counts base lines and the drawing collections but not grid lines or any Guide…
                // collection, so a drawing holding only grid lines or guide objects reports false.
                // Every counted collection is read without a null check, so all of them must be
                // assigned.
                if (m_BaseLines.Count > 0 || m_Points.Count > 0 || m_Lines.Count > 0 ||
                    m_Polylines.Count > 0 || m_Circles.Count > 0 || m_Arcs.Count > 0 ||
                    m_Rectangles.Count > 0 || m_Polygons.Count > 0 ||
                    m_Strings.Count > 0 || m_Dimensions.Count > 0 || m_Tables.Count > 0)
                    return true;
                else
                    return false;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool IgnoreChangeEvent {
            get { return m_IgnoreChangeEvent; }
            set { m_IgnoreChangeEvent = value; }
        }

        /// <summary>
        /// 直線を垂直・水平に描くかどうかを決定する．trueの場合は垂直・水平直線のみ入力する．
        /// </summary>
        public bool RightAngleOnly {
            // Backed by m_RightAngle, whose name differs from the property's.
            get { return m_RightAngle; }
            set { m_RightAngle = value; }
        }

        /// <summary>
        /// 移動可能かどうかを決定する
        /// </summary>
        public bool AllowMove {
            get { return m_AllowMove; }
            set { m_AllowMove = value; }
        }

        /// <summary>
        /// サイズ変更可能かどうかを決定する
        /// </summary>
        public bool AllowResize {
            get { return m_AllowResize; }
            set { m_AllowResize = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public LinerRubberBand LineRubberBand {
            // Either rubber band may be null; ClearAll checks for null before calling Erase on
            // them.
            get { return m_LineRubberBand; }
            set { m_LineRubberBand = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public RectangularRubberBand RectRubberBand {
            get { return m_RectRubberBand; }
            set { m_RectRubberBand = value; }
        }

        /// <summary>
        /// グリッド線
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public GridLines GridLines {
            // Setters on the collection properties replace the whole collection reference rather
            // than copying items, and Clone relies on them to install its cloned collections.
            // ClearObject tolerates a null collection, but HasObject, GetMaxId, Lock and Clone
            // dereference them unchecked.
            get { return m_GridLines; }
            set { m_GridLines = value; }
        }

        /// <summary>
        /// 基準線
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public BaseLines BaseLines {
            get { return m_BaseLines; }
            set { m_BaseLines = value; }
        }
        /// <summary>
        /// 点
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Points Points {
            get { return m_Points; }
            set { m_Points = value; }
        }

        /// <summary>
        /// 補助点
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Points GuidePoints {
            // The Guide… collections are emptied by ClearObject. They are not counted by
            // HasObject, not scanned by GetMaxId, not copied by Clone and not passed to Lock.
            get { return m_GuidePoints; }
            set { m_GuidePoints = value; }
        }
        /// <summary>
        /// 線
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Lines Lines {
            get { return m_Lines; }
            set { m_Lines = value; }
        }
        /// <summary>
        /// 補助線
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Lines GuideLines {
            get { return m_GuideLines; }
            set { m_GuideLines = value; }
        }

        /// <summary>
        /// ポリライン
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Polylines Polylines {
            get { return m_Polylines; }
            set { m_Polylines = value; }
        }

        /// <summary>
        /// 円
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Circles Circles {
            get { return m_Circles; }
            set { m_Circles = value; }
        }

        /// <summary>
        /// 円弧
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Arcs Arcs {
            get { return m_Arcs; }
            set { m_Arcs = value; }
        }

        /// <summary>
        /// 四角
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Rectangles Rectangles {
            get { return m_Rectangles; }
            set { m_Rectangles = value; }
        }

        /// <summary>
        /// 補助線用四角
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Rectangles GuideRectangles {
            get { return m_GuideRectangles; }
            set { m_GuideRectangles = value; }
        }

        /// <summary>
        /// 多角形
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Polygons Polygons {
            get { return m_Polygons; }
            set { m_Polygons = value; }
        }

        /// <summary>
        /// 補助線用多角形
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Polygons GuidePolygons {
            get { return m_GuidePolygons; }
            set { m_GuidePolygons = value; }
        }

        /// <summary>
        /// 文字
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Strings Strings {
            get { return m_Strings; }
            set { m_Strings = value; }
        }

        /// <summary>
        /// 補助文字
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Strings GuideStrings {
            get { return m_GuideStrings; }
            set { m_GuideStrings = value; }
        }
        /// <summary>
        /// 寸法線
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Dimensions Dimensions {
            get { return m_Dimensions; }
            set { m_Dimensions = value; }
        }

        /// <summary>
        /// 表
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Tables Tables {
            get { return m_Tables; }
            set { m_Tables = value; }
        }

        /// <summary>
        /// 複製された点
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Points SelectedPoints {
            // All twelve Selected… collections are emptied together by ClearSelectedObject. Nine
            // of them also have a ClearSelected… method that keeps one given element; polylines,
            // grid lines and base lines do not.
            get { return m_SelectedPoints; }
            set { m_SelectedPoints = value; }
        }
        /// <summary>
        /// 複製されたグリット
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Lines SelectedGridLines {
            // Typed as Lines, not GridLines, like SelectedBaseLines below.
            get { return m_SelectedGridLines; }
            set { m_SelectedGridLines = value; }
        }
        /// <summary>
        /// 複製された基準線
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Lines SelectedBaseLines {
            get { return m_SelectedBaseLines; }
            set { m_SelectedBaseLines = value; }
        }
        /// <summary>
        /// 複製された線
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Lines SelectedLines {
            get { return m_SelectedLines; }
            set { m_SelectedLines = value; }
        }

        /// <summary>
        /// 複製されたポリライン
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Polylines SelectedPolylines {
            get { return m_SelectedPolylines; }
            set { m_SelectedPolylines = value; }
        }

        /// <summary>
        /// 複製された円
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Circles SelectedCircles {
            get { return m_SelectedCircles; }
            set { m_SelectedCircles = value; }
        }
        /// <summary>
        /// 複製された円弧
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Arcs SelectedArcs {
            get { return m_SelectedArcs; }
            set { m_SelectedArcs = value; }
        }
        /// <summary>
        /// 複製された四角
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Rectangles SelectedRectangles {
            get { return m_SelectedRectangles; }
            set { m_SelectedRectangles = value; }
        }
        /// <summary>
        /// 複製された多角形
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Polygons SelectedPolygons {
            get { return m_SelectedPolygons; }
            set { m_SelectedPolygons = value; }
        }
        /// <summary>
        /// 複製された文字
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Strings SelectedStrings {
            get { return m_SelectedStrings; }
            set { m_SelectedStrings = value; }
        }

        /// <summary>
        /// 複製された寸法線
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Dimensions SelectedDimensions {
            get { return m_SelectedDimensions; }
            set { m_SelectedDimensions = value; }
        }
        /// <summary>
        /// 複製された表
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Tables SelectedTables {
            get { return m_SelectedTables; }
            set { m_SelectedTables = value; }
        }
        /// <summary>
        /// 表を作成する時の画面
        /// </summary>
        public TableObject TableTemp {
            get { return m_TableTemp; }
            set { m_TableTemp = value; }
        }
        /// <summary>
        /// 拡大比率
        /// </summary>
        public float ZoomingRatio {
            // Read-only here; the ImageOrigin setter copies its current value into
            // m_ImageInitialRatio.
            get { return m_ZoomingRatio; }
        }

        /// <summary>
        /// 取り込んだイメージ
        /// </summary>
        public Image ImageData {
            get { return m_ImageData; }
            set { m_ImageData = value; }
        }


        /// <summary>
        /// 取り込んだイメージの坐標原点（Top/Left）
        /// </summary>
        public PointF ImageOrigin {
            get { return m_ImageOrigin; }
            // Assigning an origin also snapshots the current zoom into m_ImageInitialRatio,
            // pairing the origin with the ratio it was measured at. Set the origin only once the
            // zoom is final for that placement: with a zoom of 2.0, the assignment stores 2.0 as
            // ImageInitialRatio.
            set {
                m_ImageOrigin = value;
                m_ImageInitialRatio = m_ZoomingRatio;
            }
        }

        /// <summary>
        /// 取り込んだイメージのサイズ
        /// </summary>
        public Size ImageSize {
            get { return m_ImageSize; }
            set { m_ImageSize = value; }
        }

        /// <summary>
        /// 取り込んだイメージの初期値
        /// </summary>
        public float ImageInitialRatio {
            // Read-only. It is written by the ImageOrigin setter and reset to 1.0 by ClearImage.
            get { return m_ImageInitialRatio; }
        }

        /// <summary>
        /// 取り込んだイメージの密度
        /// </summary>
        public float ImageDensity {
            get { return m_ImageDensity; }
            set { m_ImageDensity = value; }
        }

        /// <summary>
        /// 文字一時保存バッファー
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Strings StringBuffer {
            // IsStringBufferEmpty reads this buffer, and ClearTemporaryBuffer empties it when it
            // is not null.
            get { return m_StringBuffer; }
            set { m_StringBuffer = value; }
        }

        /// <summary>
        /// UndoStack
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public UndoStack UndoStack {
            // Exposes the stack reference without a setter, so callers can operate on it but not
            // swap it; CanUndo reads its Count.
            get { return m_UndoStack; }
        }

        /// <summary>
        /// RedoStack
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public RedoStack RedoStack {
            get { return m_RedoStack; }
        }

        /// <summary>
        /// 点以外の同時描画で使われた層名．
        /// </summary>
        public string[] LastDrawPointLayers {
            get { return m_LastDrawPointLayers; }
            // A non-null array raises m_ExistLastDraw, but assigning null does not lower it. Once
            // any of the ten LastDraw…Layers setters has received an array, the flag stays true
            // through later null assignments. The array reference itself is stored, so later edits
            // the caller makes to that array are visible here.
            set {
                m_LastDrawPointLayers = value;
                if (m_LastDrawPointLayers != null)
                    m_ExistLastDraw = true;
            }
        }

        /// <summary>
        /// 直線以外の同時描画で使われた層名．
        /// </summary>
        public string[] LastDrawLineLayers {
            get { return m_LastDrawLineLayers; }
            set {
                m_LastDrawLineLayers = value;
                if (m_LastDrawLineLayers != null)
                    m_ExistLastDraw = true;
            }
        }

        /// <summary>
        /// ポリライン以外の同時描画で使われた層名．
        /// </summary>
        public string[] LastDrawPolylineLayers {
            get { return m_LastDrawPolylineLayers; }
            set {
                m_LastDrawPolylineLayers = value;
                if (m_LastDrawPolylineLayers != null)
                    m_ExistLastDraw = true;
            }
        }

        /// <summary>
        /// 円以外の同時描画で使われた層名．
        /// </summary>
        public string[] LastDrawCircleLayers {
            get { return m_LastDrawCircleLayers; }
            set {
                m_LastDrawCircleLayers = value;
                if (m_LastDrawCircleLayers != null)
                    m_ExistLastDraw = true;
            }
        }

        /// <summary>
        /// 円弧以外の同時描画で使われた層名．
        /// </summary>
        public string[] LastDrawArcLayers {
            get { return m_LastDrawArcLayers; }
            set {
                m_LastDrawArcLayers = value;
                if (m_LastDrawArcLayers != null)
                    m_ExistLastDraw = true;
            }
        }

        /// <summary>
        /// 四角以外の同時描画で使われた層名．
        /// </summary>
        public string[] LastDrawRectangleLayers {
            get { return m_LastDrawRectangleLayers; }
            set {
                m_LastDrawRectangleLayers = value;
                if (m_LastDrawRectangleLayers != null)
                    m_ExistLastDraw = true;
            }
        }

        /// <summary>
        ///多角形以外の同時描画で使われた層名．
        /// </summary>
        public string[] LastDrawPolygonLayers {
            get { return m_LastDrawPolygonLayers; }
            set {
                m_LastDrawPolygonLayers = value;
                if (m_LastDrawPolygonLayers != null)
                    m_ExistLastDraw = true;
            }
        }

        /// <summary>
        /// 文字以外の同時描画で使われた層名．
        /// </summary>
        public string[] LastDrawStringLayers {
            get { return m_LastDrawStringLayers; }
            set {
                m_LastDrawStringLayers = value;
                if (m_LastDrawStringLayers != null)
                    m_ExistLastDraw = true;
            }
        }

        /// <summary>
        /// 寸法以外の同時描画で使われた層名．
        /// </summary>
        public string[] LastDrawDimensionLayers {
            get { return m_LastDrawDimensionLayers; }
            set {
                m_LastDrawDimensionLayers = value;
                if (m_LastDrawDimensionLayers != null)
                    m_ExistLastDraw = true;
            }
        }

        /// <summary>
        /// 表以外の同時描画で使われた層名．
        /// </summary>
        public string[] LastDrawTableLayers {
            get { return m_LastDrawTableLayers; }
            set {
                m_LastDrawTableLayers = value;
                if (m_LastDrawTableLayers != null)
                    m_ExistLastDraw = true;
            }
        }

        /// <summary>
        /// ジョブの属性を管理するクラス
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public HashtableEx JobInfo {
            get { return m_JobInfo; }
            // Replacing the job info marks the drawing changed. Mutating the existing instance, as
            // ClearAll does with Clear, bypasses this setter and leaves m_Changed alone. Clone
            // assigns through this setter, so every clone starts with Changed set to true.
            set {
                m_JobInfo = value;
                m_Changed = true;
            }
        }

        /// <summary>
        /// Corners of the drawing area in world coordinates, with the origin at the bottom left and
        /// Y growing upward. For example, with m_XMax 420 and m_YMax 297, LeftTop is (0, 297) and
        /// RightBottom is (420, 0). New resets both extents, so these values move with it.
        /// </summary>
        public PointF LeftTop { get { return new PointF(0, m_YMax); } }
        public PointF LeftBottom { get { return new PointF(0, 0); } }
        public PointF RightTop { get { return new PointF(m_XMax, m_YMax); } }
        public PointF RightBottom { get { return new PointF(m_XMax, 0); } }

        #region [点のプロパティ]

        public SizeF StretchPointSize {
            get { return m_StretchPointSize; }
            set { m_StretchPointSize = value; }
        }

        public bool IsPointBufferEmpty {
            // True exactly when the point buffer is empty; this is the same buffer that keeps
            // CanUndo true during unfinished input.
            get {
                if (m_PointBuffer.Count == 0)
                    return true;
                else
                    return false;
            }
        }

        public bool IsStringBufferEmpty {
            get {
                if (m_StringBuffer.Count == 0)
                    return true;
                else
                    return false;
            }
        }

        #endregion

        #region [直線のプロパティ]

        /// <summary>
        /// 短いかどうかを判断する距離
        /// </summary>
        public float TrimR {
            // Plain stored distance with no range check; zero or negative values are accepted as
            // given.
            get { return m_TrimR; }
            set { m_TrimR = value; }
        }
        #endregion

        #endregion

        /// <summary>
        /// Overloads object.GetType with a parameter, so the parameterless GetType() still returns
        /// System.Type. The casts run in the order shown and the first successful one decides, so a
        /// type derived from an earlier listed class would be reported as that earlier kind. Null
        /// or any unlisted type falls through to ObjectEnum.Nothing.
        /// </summary>
        public ObjectEnum GetType(Object obj) {
            PointObject po = obj as PointObject;
            if (po != null)
                return ObjectEnum.PointObject;

            LineObject lo = obj as LineObject;
            if (lo != null)
                return ObjectEnum.LineObject;

            PolylineObject plo = obj as PolylineObject;
            if (plo != null)
                return ObjectEnum.PolylineObject;

            CircleObject ctpo = obj as CircleObject;
            if (ctpo != null)
                return ObjectEnum.CircleObject;

            ArcObject atpo = obj as ArcObject;
            if (atpo != null)
                return ObjectEnum.ArcObject;

            RectangleObject rtpo = obj as RectangleObject;
            if (rtpo != null)
                return ObjectEnum.RectangleObject;

            PolygonObject pto = obj as PolygonObject;
            if (pto != null)
                return ObjectEnum.PolygonObject;

            StringObject sto = obj as StringObject;
            if (sto != null)
                return ObjectEnum.StringObject;

            DimensionObject dto = obj as DimensionObject;
            if (dto != null)
                return ObjectEnum.DimensionObject;

            TableObject tbto = obj as TableObject;
            if (tbto != null)
                return ObjectEnum.TableObject;
            else
                return ObjectEnum.Nothing;
        }

        /// <summary>
        /// Converts the screen point to world coordinates with ConvertToWcs. It then formats each
        /// axis with "0.##", which keeps at most two decimals and drops trailing zeros: 40 becomes
        /// "40", 1.25 stays "1.25", 0.5 becomes "0.5". The current culture decides the decimal
        /// separator.
        /// </summary>
        public string GetWcsPointString(Point current) {

            //座標値(X,Y)
            PointF pt = ConvertToWcs(current);
            float pX = pt.X;
            float pY = pt.Y;
            return "X = " + pX.ToString("0.##") + ", Y = " + pY.ToString("0.##");
        }


        #region [アウトライン（四角）に関する判定]

        public bool IsOutline(LineObject line) {
            // Builds the four corners of the drawing area and accepts only the four border edges
            // in fixed directions. These are the bottom from (0,0) to (m_XMax,0), the right from
            // (m_XMax,0) to (m_XMax,m_YMax), the top from (0,m_YMax) to (m_XMax,m_YMax) and the
            // left from (0,0) to (0,m_YMax). A reversed edge, such as Start (m_XMax,0) to End
            // (0,0), returns false. PointF equality is exact, so a corner off by any fraction also
            // fails.
            PointF StartPoint = new PointF(0, 0);
            PointF PointA = new PointF(m_XMax, 0);
            PointF PointB = new PointF(m_XMax, m_YMax);
            PointF PointC = new PointF(0, m_YMax);
            if ((line.Start == StartPoint && line.End == PointA) ||
                 (line.Start == PointA && line.End == PointB) ||
                 (line.Start == PointC && line.End == PointB) ||
                 (line.Start == StartPoint && line.End == PointC))
                return true;
            else
                return false;
        }

        #endregion

        /// <summary>
        /// 描画区域外の点
        /// </summary>
        public bool IsOutOfArea(PointF point) {
            // Bounds are inclusive. With m_XMax 420, (420, 0) and (0, 0) are inside and return
            // false, while (420.01, 0) or (-1, 5) return true.
            if ((0 <= point.X) && (point.X <= m_XMax) && (0 <= point.Y) && (point.Y <= m_YMax))
                return false;
            else
                return true;
        }

        /// <summary>
        /// 新規作成
        /// </summary>
        public void New() {
            // ClearAll(true) empties everything and re-adds the grid before the extents are
            // restored to their normal size. The offsets are then assigned, with m_OffsetX used
            // for both m_X and m_Y. m_Changed is lowered last, so the fresh drawing starts
            // unmodified even if the job info had been replaced earlier.
            ClearAll(true);
            m_XMax = m_XMaxNormal;
            m_YMax = m_YMaxNormal;
            m_X = m_OffsetX;
            m_Y = m_OffsetX;

            m_Changed = false;
            this.Invalidate();
        }

        /// <summary>
        /// 全てを消去する
        /// </summary>
        public void ClearAll(bool addGrid) {
            // Rubber bands are erased first, before any collection is emptied; either may be null.
            // ClearObject also empties m_GridLines, so AddGridLines has to run after it or the new
            // grid would be cleared at once. With addGrid false the panel is left without a grid.
            // m_JobInfo is cleared without a null check. Only m_ImageData is dropped here;
            // ClearImage is what resets the image origin, size and ratio.
            if (m_LineRubberBand != null)
                m_LineRubberBand.Erase();
            if (m_RectRubberBand != null)
                m_RectRubberBand.Erase();
            ClearTemporaryBuffer();
            ClearSelectedObject();
            ClearStretchPoints();
            ClearObject();
            m_JobInfo.Clear();
            if (addGrid) AddGridLines();
            m_ImageData = null;
            this.Invalidate();
        }

        /// <summary>
        /// 全てのオブジェクトを消去する
        /// </summary>
        public void ClearObject() {
            // Each collection is null-checked, so this can run on a partly initialised panel.
            // Selections, buffers and stretch points are not touched here; ClearAll clears those
            // separately.
            if (m_GridLines != null) m_GridLines.Clear();
            if (m_BaseLines != null) m_BaseLines.Clear();
            if (m_Points != null) m_Points.Clear();
            if (m_Lines != null) m_Lines.Clear();

            if (m_Polylines != null) m_Polylines.Clear();
            if (m_Circles != null) m_Circles.Clear();

            if (m_Arcs != null) m_Arcs.Clear();

            if (m_Rectangles != null) m_Rectangles.Clear();
            if (m_Polygons != null) m_Polygons.Clear();
            if (m_Strings != null) m_Strings.Clear();
            if (m_Dimensions != null) m_Dimensions.Clear();
            if (m_Tables != null) m_Tables.Clear();

            //補助線の消去
            if (m_GuidePoints != null) m_GuidePoints.Clear();
            if (m_GuideLines != null) m_GuideLines.Clear();
            if (m_GuideRectangles != null) m_GuideRectangles.Clear();
            if (m_GuidePolygons != null) m_GuidePolygons.Clear();

            this.Invalidate();
        }

        /// <summary>
        /// 画像データを削除する
        /// </summary>
        public void ClearImage() {
            // Clears the PictureBox Image property and resets placement to an empty origin and
            // size. The initial ratio returns to 1.0, the neutral zoom. The ImageData property is
            // cleared separately, for example by ClearAll.
            Image = null;
            m_ImageOrigin = Point.Empty;
            m_ImageSize = Size.Empty;
            m_ImageInitialRatio = 1.0f;
        }

        /// <summary>
        /// 図面変更のための一時記憶域の初期化
        /// </summary>
        public void ClearTemporaryBuffer() {
            // Empties the in-progress input buffers for points, lines, strings and area zoom.
            // Afterwards IsPointBufferEmpty is true, and CanUndo depends only on the undo stack.
            if (m_PointBuffer != null) m_PointBuffer.Clear();
            if (m_LineBuffer != null) m_LineBuffer.Clear();
            if (m_StringBuffer != null) m_StringBuffer.Clear();
            if (m_AreaZoomBuffer != null) m_AreaZoomBuffer.Clear();
        }

        /// <summary>
        /// 選択物の初期化
        /// </summary>
        public void ClearSelectedObject() {
            // Repaints after emptying every selection so that highlighted objects lose their
            // marking on screen.
            if (m_SelectedGridLines != null) m_SelectedGridLines.Clear();
            if (m_SelectedBaseLines != null) m_SelectedBaseLines.Clear();
            if (m_SelectedPoints != null) m_SelectedPoints.Clear();
            if (m_SelectedLines != null) m_SelectedLines.Clear();
            if (m_SelectedPolylines != null) m_SelectedPolylines.Clear();
            if (m_SelectedCircles != null) m_SelectedCircles.Clear();
            if (m_SelectedArcs != null) m_SelectedArcs.Clear();
            if (m_SelectedRectangles != null) m_SelectedRectangles.Clear();
            if (m_SelectedPolygons != null) m_SelectedPolygons.Clear();
            if (m_SelectedStrings != null) m_SelectedStrings.Clear();
            if (m_SelectedDimensions != null) m_SelectedDimensions.Clear();
            if (m_SelectedTables != null) m_SelectedTables.Clear();
            this.Invalidate();
        }

        /// <summary>
        /// 例外を除いて，選択物を初期化する
        /// </summary>
        public void ClearSelectedPoints(PointObject exception) {
            // Walks from the end so that removing by index never shifts an element that is still
            // to be visited. For example, with three items and the exception at index 1: index 2
            // is removed, index 1 is kept and index 0 is removed, leaving only the exception. If
            // the exception is absent, the list ends up empty. The ClearSelected… methods below
            // follow the same pattern and, unlike ClearSelectedObject, do not repaint.
            for (int i = m_SelectedPoints.Count - 1; i >= 0; i--) {
                if (!m_SelectedPoints[i].Equals(exception))
                    m_SelectedPoints.Remove(i);
            }
        }

        /// <summary>
        /// 例外を除いて，選択物を初期化する
        /// </summary>
        public void ClearSelectedLines(LineObject exception) {
            for (int i = m_SelectedLines.Count - 1; i >= 0; i--) {
                if (!m_SelectedLines[i].Equals(exception))
                    m_SelectedLines.Remove(i);
            }
        }

        /// <summary>
        /// 例外を除いて，選択物を初期化する
        /// </summary>
        public void ClearSelectedCircles(CircleObject exception) {
            for (int i = m_SelectedCircles.Count - 1; i >= 0; i--) {
                if (!m_SelectedCircles[i].Equals(exception))
                    m_SelectedCircles.Remove(i);
            }
        }

        /// <summary>
        /// 例外を除いて，選択物を初期化する
        /// </summary>
        public void ClearSelectedArcs(ArcObject exception) {
            for (int i = m_SelectedArcs.Count - 1; i >= 0; i--) {
                if (!m_SelectedArcs[i].Equals(exception))
                    m_SelectedArcs.Remove(i);
            }
        }

        /// <summary>
        /// 例外を除いて，選択物を初期化する
        /// </summary>
        public void ClearSelectedRectangles(RectangleObject exception) {
            for (int i = m_SelectedRectangles.Count - 1; i >= 0; i--) {
                if (!m_SelectedRectangles[i].Equals(exception))
                    m_SelectedRectangles.Remove(i);
            }
        }

        /// <summary>
        ///例外を除いて，選択物を初期化する
        /// </summary>
        public void ClearSelectedPolygons(PolygonObject exception) {
            for (int i = m_SelectedPolygons.Count - 1; i >= 0; i--) {
                if (!m_SelectedPolygons[i].Equals(exception))
                    m_SelectedPolygons.Remove(i);
            }
        }

        /// <summary>
        ///例外を除いて，選択物を初期化する
        /// </summary>
        public void ClearSelectedStrings(StringObject exception) {
            for (int i = m_SelectedStrings.Count - 1; i >= 0; i--) {
                if (!m_SelectedStrings[i].Equals(exception))
                    m_SelectedStrings.Remove(i);
            }
        }

        /// <summary>
        ///例外を除いて，選択物を初期化する
        /// </summary>
        public void ClearSelectedDimensions(DimensionObject exception) {
            for (int i = m_SelectedDimensions.Count - 1; i >= 0; i--) {
                if (!m_SelectedDimensions[i].Equals(exception))
                    m_SelectedDimensions.Remove(i);
            }
        }

        /// <summary>
        ///表の例外を除いて，選択物を初期化する
        /// </summary>
        public void ClearSelectedTables(TableObject exception) {
            for (int i = m_SelectedTables.Count - 1; i >= 0; i--) {
                if (!m_SelectedTables[i].Equals(exception))
                    m_SelectedTables.Remove(i);
            }
        }

        /// <summary>
        /// コントロールポイントの初期化
        /// </summary>
        public void ClearStretchPoints() {
            // Null-checked like the other clears; ClearAll calls it before ClearObject.
            if (m_StretchPoints != null)
                m_StretchPoints.Clear();
        }
        #region [最大Idの取得メソッド]

        public int GetMaxId() {
            // Starts at -1, so a drawing with no objects returns -1 and a caller adding one would
            // get 0. It scans grid lines, base lines and the ten drawing collections, but not
            // guide or selection collections. For example, lines with ids 3 and 7 and a circle
            // with id 5 give 7.
            int maxId = -1;
            for (int i = 0; i < m_GridLines.Count; i++)
                if (m_GridLines[i].Id > maxId)
                    maxId = m_GridLines[i].Id;
            for (int i = 0; i < m_BaseLines.Count; i++)
                if (m_BaseLines[i].Id > maxId)
                    maxId = m_BaseLines[i].Id;
            for (int i = 0; i < m_Points.Count; i++)
                if (m_Points[i].Id > maxId)
                    maxId = m_Points[i].Id;
            for (int i = 0; i < m_Lines.Count; i++)
                if (m_Lines[i].Id > maxId)
                    maxId = m_Lines[i].Id;
            for (int i = 0; i < m_Polylines.Count; i++)
                if (m_Polylines[i].Id > maxId)
                    maxId = m_Polylines[i].Id;
            for (int i = 0; i < m_Circles.Count; i++)
                if (m_Circles[i].Id > maxId)
                    maxId = m_Circles[i].Id;
            for (int i = 0; i < m_Arcs.Count; i++)
                if (m_Arcs[i].Id > maxId)
                    maxId = m_Arcs[i].Id;
            for (int i = 0; i < m_Rectangles.Count; i++)
                if (m_Rectangles[i].Id > maxId)
                    maxId = m_Rectangles[i].Id;
            for (int i = 0; i < m_Polygons.Count; i++)
                if (m_Polygons[i].Id > maxId)
                    maxId = m_Polygons[i].Id;
            for (int i = 0; i < m_Strings.Count; i++)
                if (m_Strings[i].Id > maxId)
                    maxId = m_Strings[i].Id;
            for (int i = 0; i < m_Dimensions.Count; i++)
                if (m_Dimensions[i].Id > maxId)
                    maxId = m_Dimensions[i].Id;
            for (int i = 0; i < m_Tables.Count; i++)
                if (m_Tables[i].Id > maxId)
                    maxId = m_Tables[i].Id;
            return maxId;
        }
        #endregion

        #region [クローン作成]
        public DrawingPanel Clone() {
            // Builds a new panel and clones the job info plus twelve collections: grid lines, base
            // lines and the ten drawing collections. Guide collections, selections, image data and
            // extents keep the new panel's own initial values. Assigning JobInfo through its
            // setter leaves the clone with Changed true.
            DrawingPanel dp = new DrawingPanel();
            dp.JobInfo = m_JobInfo.Clone();
            dp.GridLines = m_GridLines.Clone();
            dp.BaseLines = m_BaseLines.Clone();
            dp.Points = m_Points.Clone();
            dp.Lines = m_Lines.Clone();
            dp.Polylines = m_Polylines.Clone();
            dp.Circles = m_Circles.Clone();
            dp.Arcs = m_Arcs.Clone();
            dp.Rectangles = m_Rectangles.Clone();
            dp.Polygons = m_Polygons.Clone();
            dp.Strings = m_Strings.Clone();
            dp.Dimensions = m_Dimensions.Clone();
            dp.Tables = m_Tables.Clone();
            return dp;
        }
        #endregion

        public DrawingPanel Clone(DrawingPanel dp) {
            // Same copy as the parameterless Clone, but taken from dp instead of this instance.
            // The calling panel's own state is not read, and dp and each of its collections must
            // be non-null.
            var result = new DrawingPanel();

            result.JobInfo = dp.JobInfo.Clone();
            result.GridLines = dp.GridLines.Clone();
            result.BaseLines = dp.BaseLines.Clone();
            result.Points = dp.Points.Clone();
            result.Lines = dp.Lines.Clone();
            result.Polylines = dp.Polylines.Clone();
            result.Circles = dp.Circles.Clone();
            result.Arcs = dp.Arcs.Clone();
            result.Rectangles = dp.Rectangles.Clone();
            result.Polygons = dp.Polygons.Clone();
            result.Strings = dp.Strings.Clone();
            result.Dimensions = dp.Dimensions.Clone();
            result.Tables = dp.Tables.Clone();

            return result;
        }

        #region [全オブジェクトのロック状態の反転]

        /// <summary>
        /// Forwards Lock to the base lines and the ten drawing collections in turn; grid lines and
        /// guide collections are not included. What each call does to the objects is decided by the
        /// collection classes.
        /// </summary>
        public void Lock() {
            //グリッド,基準線は移動不可
            m_BaseLines.Lock();
            m_Points.Lock();

            m_Lines.Lock();

            m_Polylines.Lock();

            m_Circles.Lock();

            m_Arcs.Lock();

            m_Rectangles.Lock();
            m_Polygons.Lock();
            m_Strings.Lock();
            m_Dimensions.Lock();

            m_Tables.Lock();
        }

        #endregion

        #region [指定層の全オブジェクトのロック状態の反転]

        public void Lock(string layer) {
            // Same forwarding as Lock(), passing the layer name to each collection so that each
            // can limit the change to objects on that layer. Grid lines and guide collections are
            // again left out.
            m_BaseLines.Lock(layer);
            m_Points.Lock(layer);

            m_Lines.Lock(layer);

            m_Polylines.Lock(layer);

            m_Circles.Lock(layer);

            m_Arcs.Lock(layer);

            m_Rectangles.Lock(layer);
            m_Polygons.Lock(layer);
            m_Strings.Lock(layer);
            m_Dimensions.Lock(layer);

            m_Tables.Lock(layer);
        }

        #endregion
    }
}
