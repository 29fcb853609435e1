/*
 * Named, explicitly numbered options for the drawing panel: corners, dimension and label
 * placement, line-end and point marks, editing and selection modes, object kinds and snapping.
 * Each member's number is fixed in the source, so casting to or from int, or storing the integer,
 * depends on these values, and renumbering or reordering a member changes what any saved or
 * computed integer maps to. Several enums share ordering patterns, noted below, that allow simple
 * arithmetic between them.
 */
using System;

namespace SYRALIO
{
    /// <summary>
    /// コーナーの位置
    /// </summary>
    public enum CornerPositionEnum
    {
        /// <summary>
        /// The four corners take 0–3 in the same LeftTop, RightTop, LeftBottom, RightBottom order
        /// that PolygonLocationEnum uses for its corner groups.
        /// </summary>
        LeftTop = 0,
        RightTop = 1,
        LeftBottom = 2,
        RightBottom = 3,
        /// <summary>
        /// NotCorner sits after the four real corners, so a range test such as value &lt; NotCorner
        /// picks out exactly the corners.
        /// </summary>
        NotCorner = 4
    }

    /// <summary>
    /// 引き出し線の配置
    /// </summary>
    public enum DimLayoutEnum
    {
        /// <summary>
        /// The order is Above, Below, Left, Right, which differs from LineDirectionEnum's Left,
        /// Right, Top, Bottom, so an integer cast between the two does not match direction names.
        /// </summary>
        Above = 0,
        Below = 1,
        Left = 2,
        Right = 3
    }

    /// <summary>
    /// 寸法値の位置
    /// </summary>
    public enum DimTextLocationEnum
    {
        /// <summary>
        /// The first four values repeat DimLayoutEnum's numbering, so those members convert by
        /// cast, and BelowLeft and BelowRight extend it at 4 and 5.
        /// </summary>
        Above = 0,
        Below = 1,
        Left = 2,
        Right = 3,
        BelowLeft = 4,
        BelowRight = 5
    }

    /// <summary>
    /// 描画モード
    /// </summary>
    public enum DrawingModeEnum
    {
        /// <summary>
        /// Default is 0, so an unassigned field of this type is Default.
        /// </summary>
        Default = 0,
        HighQuality = 1
    }

    /// <summary>
    /// 矢印の向き
    /// </summary>
    public enum LineDirectionEnum
    {
        /// <summary>
        /// Left is 0, so default(LineDirectionEnum) is Left.
        /// </summary>
        Left = 0,
        Right = 1,
        Top = 2,
        Bottom = 3
    }

    /// <summary>
    /// 線の先端マーク
    /// </summary>
    public enum LineEndShapeEnum
    {
        /// <summary>
        /// Nothing is 0, so a default-initialised end-shape value draws no mark.
        /// </summary>
        Nothing = 0,
        Circle = 1,
        Arrow = 2,
        WArrow = 3,
        Line = 4,
        Square = 5,
        SquareX = 6,
        UpperAcute = 7,
        LowerAcute = 8,
        GKupper = 9,
        GKlower = 10,
        JTupper = 11,
        JTlower = 12
    }

    /// <summary>
    /// 文字の位置
    /// </summary>
    public enum LineLocationEnum
    {
        /// <summary>
        /// Center is 0 and is the default value.
        /// </summary>
        Center = 0,
        Top = 1,
        Bottom = 2
    }

    /// <summary>
    /// 編集モード
    /// </summary>
    public enum ModeEnum
    {
        /// <summary>
        /// Neutral is 0 and the groups are contiguous: draw 1–14, select 15–26, move 27–42, copy
        /// 43–58, remove 59–71, trim and stretch 72–75, measuring 76–80. A range check on the
        /// integer can therefore classify a mode, but only while inserted members keep the ranges
        /// intact.
        /// </summary>
        Neutral = 0,

        // 描画
        AssignBaseLine = 1,
        DrawBaseLine = 2,
        DrawPoint = 3,
        DrawFreePoint = 4,
        DrawLine = 5,
        DrawLineWithLength = 6,
        DrawCrossLine = 7,
        DrawPolyline = 8,
        DrawCircle = 9,
        DrawArc = 10,
        DrawRectangle = 11,
        DrawPolygon = 12,
        DrawString = 13,
        DrawTable = 14,

        // 選択
        SelectBaseLine = 15,
        SelectPoint = 16,
        SelectLine = 17,
        SelectPolyline = 18,
        SelectCircle = 19,
        SelectArc = 20,
        SelectRectangle = 21,
        SelectPolygon = 22,
        SelectString = 23,
        SelectTable = 24,
        SelectArea = 25,
        SelectEntities = 26,

        // 移動
        MoveGridLine = 27,
        MoveBaseLine = 28,
        MovePoint = 29,
        MoveLine = 30,
        MovePolyline = 31,
        MoveCircle = 32,
        MoveArc = 33,
        MoveRectangle = 34,
        MovePolygon = 35,
        MoveString = 36,
        MoveTable = 37,
        MoveArea = 38,
        MoveEntities = 39,
        PMovePoint = 40,
        PMoveLine = 41,
        MirrorMovePoint = 42,

        // コピー
        CopyGridLine = 43,
        CopyBaseLine = 44,
        CopyPoint = 45,
        CopyLine = 46,
        CopyPolyline = 47,
        CopyCircle = 48,
        CopyArc = 49,
        CopyRectangle = 50,
        CopyPolygon = 51,
        CopyString = 52,
        CopyTable = 53,
        CopyArea = 54,
        CopyEntities = 55,
        PCopyPoint = 56,
        PCopyLine = 57,
        MirrorCopyPoint = 58,

        // 削除
        RemoveGridLine = 59,
        RemoveBaseLine = 60,
        RemovePoint = 61,
        RemoveLine = 62,
        RemovePolyline = 63,
        RemoveCircle = 64,
        RemoveArc = 65,
        RemoveRectangle = 66,
        RemovePolygon = 67,
        RemoveString = 68,
        RemoveTable = 69,
        RemoveArea = 70,
        RemoveEntities = 71,

        // トリム
        LTrim = 72,
        RTrim = 73,
        MTrim = 74,
        Stretch = 75,

        // 寸法測定
        MeasuringPtoP = 76,
        MeasuringLtoL = 77,
        MeasuringAngle = 78,
        MeasuringArea = 79,
        /// <summary>
        /// MeasuringSlope is the highest value, 80.
        /// </summary>
        MeasuringSlope = 80
    }

    /// <summary>
    /// 描画対象キャンバスの指定
    /// </summary>
    public enum ObjectCollectionEnum
    {
        /// <summary>
        /// This enum follows ObjectEnum's shape order but inserts GridLines and BaseLines at 1 and
        /// 2, so the integers differ; for example, Lines is 3 while LineObject is 1, and Nothing is
        /// 13 against 10. Converting between the two therefore needs an explicit mapping, not a
        /// cast.
        /// </summary>
        Points = 0,
        GridLines = 1,
        BaseLines = 2,
        Lines = 3,
        Polylines = 4,
        Circles = 5,
        Arcs = 6,
        Rectangles = 7,
        Polygons = 8,
        Strings = 9,
        Dimensions = 10,
        Tables = 11,
        FileName = 12,
        Nothing = 13
    }

    /// <summary>
    /// 描画形状の指定
    /// </summary>
    public enum ObjectEnum
    {
        PointObject = 0,
        LineObject = 1,
        PolylineObject = 2,
        CircleObject = 3,
        ArcObject = 4,
        RectangleObject = 5,
        PolygonObject = 6,
        StringObject = 7,
        DimensionObject = 8,
        TableObject = 9,
        Nothing = 10
    }

    /// <summary>
    /// 点の位置
    /// </summary>
    public enum PointLocationEnum
    {
        /// <summary>
        /// The values run column by column, giving column*3 + row with Left/Center/Right as 0/1/2
        /// and Top/Center/Bottom as 0/1/2; for example, RightCenter = 2*3 + 1 = 7.
        /// </summary>
        LeftTop = 0,
        LeftCenter = 1,
        LeftBottom = 2,
        CenterTop = 3,
        CenterCenter = 4,
        CenterBottom = 5,
        RightTop = 6,
        RightCenter = 7,
        RightBottom = 8
    }

    /// <summary>
    /// 点の形
    /// </summary>
    public enum PointShapeEnum
    {
        /// <summary>
        /// Circle is 0, so default(PointShapeEnum) is Circle, not None, which is last at 37. The
        /// directional runs for Triangle, Pin, Roller and the arrows each follow the order Up,
        /// Down, Left, Right.
        /// </summary>
        Circle = 0,
        Square = 1,
        TriangleUp = 2,
        TriangleDown = 3,
        TriangleLeft = 4,
        TriangleRight = 5,
        PinUp = 6,
        PinDown = 7,
        PinLeft = 8,
        PinRight = 9,
        RollerUp = 10,
        RollerDown = 11,
        RollerLeft = 12,
        RollerRight = 13,
        H = 14,
        CT = 15,
        MizoRight = 16,
        MizoLeft = 17,
        LipRight = 18,
        LipLeft = 19,
        LipDouble = 20,
        SquareDouble = 21,
        UpArrow = 22,
        DownArrow = 23,
        LeftArrow = 24,
        RightArrow = 25,
        DoubleCircle = 26,
        X = 27,
        CircleX = 28,
        DoubleCircleX = 29,
        SquareX = 30,
        SquareCross = 31,
        AngleLeftBottom = 32,
        AngleRightBottom = 33,
        AngleLeftTop = 34,
        AngleRightTop = 35,
        Phi = 36,
        None = 37
    }

    /// <summary>
    /// 多角形の探索
    /// </summary>
    public enum PolygonLocationEnum
    {
        /// <summary>
        /// Sides take 0–3, Ext corners 4–7 and Int corners 8–11, both corner groups in
        /// CornerPositionEnum order; so Int = Ext + 4, and Ext − 4 or Int − 8 gives the matching
        /// CornerPositionEnum value. Default is last (14), so default(PolygonLocationEnum) is
        /// BottomSide.
        /// </summary>
        BottomSide = 0,
        TopSide = 1,
        LeftSide = 2,
        RightSide = 3,
        ExtLeftTop = 4,
        ExtRightTop = 5,
        ExtLeftBottom = 6,
        ExtRightBottom = 7,
        IntLeftTop = 8,
        IntRightTop = 9,
        IntLeftBottom = 10,
        IntRightBottom = 11,
        OnLine = 12,
        NotOnLine = 13,
        Default = 14
    }

    /// <summary>
    /// 選択モード
    /// </summary>
    public enum SelectModeEnum
    {
        /// <summary>
        /// Single is 0 and is the default.
        /// </summary>
        Single = 0,
        Multi = 1,
        Area = 2
    }

    /// <summary>
    /// 分割の指定
    /// </summary>
    public enum SnapModeEnum
    {
        /// <summary>
        /// Each divN member's value is N − 1; for example, div3 is 2.
        /// </summary>
        Default = 0,
        div2 = 1,
        div3 = 2,
        div4 = 3
    }
}
