namespace SYRALIO
{
    /// <summary>
    /// 鉄筋形状
    /// </summary>
    public enum RebarShapeEnum
    {
        Default
    }
}
