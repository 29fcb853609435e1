namespace SYRALIO
{
    /// <summary>
    /// 3D描画の精度 (Standard: 陰影あり・分割12、LowDefinition: 陰影なし・分割6)
    /// </summary>
    public enum DrawGradeEnum
    {
        Standard,
        LowDefinition
    }
}
