namespace SYRALIO
{
    /// <summary>
    ///CADの種類
    /// </summary>
    public enum CadEnum
    {
        /// <summary>
        ///AutoCAD
        /// </summary>
        AutoCad,
        /// <summary>
        ///DynaCad
        /// </summary>
        DynaCad,
        /// <summary>
        ///Jw_cad
        /// </summary>
        Jww,
        /// <summary>
        ///Jw_cad(Jack版の特色使用時)
        /// </summary>
        Jww_JackConvert,
        /// <summary>
        ///DXF(汎用)
        /// </summary>
        DXF
    }

    /// <summary>
    ///DxfData解析状況
    /// </summary>
    public enum StatusEnum
    {
        /// <summary>
        ///ﾆｭｰﾄﾗﾙ
        /// </summary>
        Neutral,
        /// <summary>
        ///ﾍｯﾀﾞｰ読込中
        /// </summary>
        ReadHeader,
        /// <summary>
        ///ｸﾗｽ読込中
        /// </summary>
        ReadClasses,
        /// <summary>
        ///ﾃｰﾌﾞﾙ読込中
        /// </summary>
        ReadTables,
        /// <summary>
        ///ﾌﾞﾛｯｸ読込中
        /// </summary>
        ReadBlocks,
        /// <summary>
        ///ｴﾝﾃｨﾃｨｰ読込中
        /// </summary>
        ReadEntities,
        /// <summary>
        ///章の読込中
        /// </summary>
        ReadObjects,
        /// <summary>
        ///ﾍｯﾀﾞｰ解析終了
        /// </summary>
        CompleteHeader,
        /// <summary>
        ///ｸﾗｽ解析終了
        /// </summary>
        CompleteClasses,
        /// <summary>
        ///ﾃｰﾌﾞﾙ解析終了
        /// </summary>
        CompleteTables,
        /// <summary>
        ///ﾌﾞﾛｯｸ解析終了
        /// </summary>
        CompleteBlocks,
        /// <summary>
        ///ｴﾝﾃｨﾃｨｰ解析終了
        /// </summary>
        CompleteEntities,
        /// <summary>
        ///章の解析終了
        /// </summary>
        CompleteObjects,
        /// <summary>
        ///全て終了
        /// </summary>
        CompleteAll,
    }

    /// <summary>
    ///色
    /// </summary>
    public enum ColorEnum
    {
        /// <summary>
        ///未定義
        /// </summary>
        Empty = -1,
        /// <summary>
        ///黒色
        /// </summary>
        Black = 0,
        /// <summary>
        ///赤色
        /// </summary>
        Red = 1,
        /// <summary>
        ///黄色
        /// </summary>
        Yellow = 2,
        /// <summary>
        ///蛍光緑色
        /// </summary>
        Lime = 3,
        /// <summary>
        ///青緑色
        /// </summary>
        Cyan = 4,
        /// <summary>
        ///青色
        /// </summary>
        Blue = 5,
        /// <summary>
        ///紫色
        /// </summary>
        Magenta = 6,
        /// <summary>
        ///白色
        /// </summary>
        White = 7,
        /// <summary>
        ///灰色
        /// </summary>
        Gray = 8,
        /// <summary>
        ///薄い灰色
        /// </summary>
        LightGray = 9,
        /// <summary>
        ///茶色
        /// </summary>
        Brown = 24,
        /// <summary>
        ///赤橙色
        /// </summary>
        Orange = 30,
        /// <summary>
        ///緑色
        /// </summary>
        Green = 92,
        /// <summary>
        ///水色
        /// </summary>
        Aqua = 131,
        /// <summary>
        ///赤紫色
        /// </summary>
        BlueViolet = 190,
        /// <summary>
        ///紫色
        /// </summary>
        Purple = 200,
    }

    /// <summary>
    ///線種
    /// </summary>
    public enum LineTypeEnum
    {
        /// <summary>
        ///実線
        /// </summary>
        CONTINUOUS,
        /// <summary>
        ///隠れ線
        /// </summary>
        HIDDEN,
        /// <summary>
        ///破線
        /// </summary>
        DASHED,
        /// <summary>
        ///一点鎖線
        /// </summary>
        CENTER,
        /// <summary>
        ///二点鎖線
        /// </summary>
        PHANTOM,
        /// <summary>
        ///実線(外形線)
        /// </summary>
        Continuous,
        /// <summary>
        ///実線(細線)
        /// </summary>
        CONTINUOUS_FINE,
        /// <summary>
        ///破線
        /// </summary>
        DASH,
        /// <summary>
        ///破線(通り芯・ﾚﾍﾞﾙ線)
        /// </summary>
        DASH2,
        /// <summary>
        ///鉄筋
        /// </summary>
        Bar,
        /// <summary>
        ///通り芯(一点鎖線)
        /// </summary>
        Base,
        /// <summary>
        ///一点鎖線
        /// </summary>
        Chain,
        /// <summary>
        ///増打ち部(破線)
        /// </summary>
        Subset,
    }

    /// <summary>
    ///ｱｲｺﾝ(寸法、文字、平行線)の水平位置
    /// </summary>
    public enum HorizontalAlignEnum
    {
        /// <summary>
        ///左揃え
        /// </summary>
        Left,
        /// <summary>
        ///中央揃え
        /// </summary>
        Center,
        /// <summary>
        ///右揃え
        /// </summary>
        Right,
        /// <summary>
        ///両端揃え
        /// </summary>
        BothEnds,
        /// <summary>
        ///中心揃え
        /// </summary>
        Middle,
        /// <summary>
        ///中心揃え(線分が長い場合のみ両端揃え)
        /// </summary>
        Fit
    }

    /// <summary>
    ///ｱｲｺﾝ(寸法、文字、平行線)の垂直位置
    /// </summary>
    public enum VerticalAlignEnum
    {
        /// <summary>
        ///ﾍﾞｰｽﾗｲﾝ
        /// </summary>
        BaseLine,
        /// <summary>
        ///下
        /// </summary>
        Bottom,
        /// <summary>
        ///中央
        /// </summary>
        Middle,
        /// <summary>
        ///上
        /// </summary>
        Top
    }

    /// <summary>
    ///寸法線のｲﾒｰｼﾞ
    /// </summary>
    public enum DimensionSideEnum
    {
        /// <summary>
        ///上
        /// </summary>
        Above,
        /// <summary>
        ///下
        /// </summary>
        Below,
        /// <summary>
        ///左
        /// </summary>
        Left,
        /// <summary>
        ///右
        /// </summary>
        Right,
        /// <summary>
        ///斜め上
        /// </summary>
        InclinedAbove,
        /// <summary>
        ///斜め下
        /// </summary>
        InclinedBelow,
        /// <summary>
        ///左(寸法線を測点の左側に置く)
        /// </summary>
        LEFT,
        /// <summary>
        ///上(寸法線を測点の上側に置く)
        /// </summary>
        TOP
    }

    /// <summary>
    ///寸法文字の位置
    /// </summary>
    public enum DimensionTextLocationEnum
    {
        /// <summary>
        ///上
        /// </summary>
        Above,
        /// <summary>
        ///下
        /// </summary>
        Below,
        /// <summary>
        ///左
        /// </summary>
        Left,
        /// <summary>
        ///右
        /// </summary>
        Right,
        /// <summary>
        ///左下
        /// </summary>
        BelowLeft,
        /// <summary>
        ///右下
        /// </summary>
        BelowRight,
        /// <summary>
        ///寸法線に沿って外側(測点と反対側)
        /// </summary>
        ALIGNED_OUTSIDE,
        /// <summary>
        ///水平(回転なし)
        /// </summary>
        Horizontal,
    }

    /// <summary>
    ///矩形の対角線の描画方向
    /// </summary>
    public enum RectangleDiagonalEnum
    {
        /// <summary>
        ///右上がり
        /// </summary>
        Upward,
        /// <summary>
        ///右下がり
        /// </summary>
        Downward,
        /// <summary>
        ///X字
        /// </summary>
        Cross,
        /// <summary>
        ///対角線なし
        /// </summary>
        None,
        /// <summary>
        ///X字(Cross と同じ)
        /// </summary>
        Both = Cross,
        /// <summary>
        ///対角線なし、外形を閉じたﾎﾟﾘﾗｲﾝで描く
        /// </summary>
        Polyline = 4
    }

    /// <summary>
    ///矩形ﾊﾁﾝｸﾞの向きの種類
    /// </summary>
    public enum HatchingEnum
    {
        /// <summary>
        ///右上がり
        /// </summary>
        Upward,
        /// <summary>
        ///右下がり
        /// </summary>
        Downward,
        /// <summary>
        ///クロス
        /// </summary>
        Cross,
        /// <summary>
        ///水平方向
        /// </summary>
        Horizontal,
        /// <summary>
        ///垂直方向
        /// </summary>
        Vertical,
        /// <summary>
        ///格子
        /// </summary>
        Lattice
    }
}
