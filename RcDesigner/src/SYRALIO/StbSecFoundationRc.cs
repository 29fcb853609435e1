/*
 * Holds RC foundation section data as plain settable properties. StbSecFoundationRc carries
 * identity, concrete strength text, three cover depths, a Shape string, one StbSizeFoundationRc
 * and five StbSecBarArrangementFoundation objects, each created at construction so none starts
 * null. StbSizeFoundationRc gathers the dimension fields for every shape in one class. Shape is
 * not checked against which of those fields are set, and fields a shape does not fill stay 0.
 */
namespace SYRALIO
{
    /// <summary>
    /// ST-Bridge - StbSecFoundationRc : RC基礎断面。Shape は Rect / TaperedRect / Triangle /
    /// EquiTriangle / Octagon / Continuous。
    /// </summary>
    public class StbSecFoundationRc
    {
        public StbSecFoundationRc() { }
        public StbSecFoundationRc(int id, string name)
        {
            Id = id;
            Name = name;
        }
        public int Id { get; set; }
        public string Guid { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public string Fc { get; set; } = string.Empty;
        public double DepthCoverTop { get; set; }
        public double DepthCoverBottom { get; set; }
        public double DepthCoverSide { get; set; }
        public string Shape { get; set; } = string.Empty;
        /// <summary>
        /// Size is a single object whatever the Shape, so changing Shape does not clear dimensions
        /// left over from an earlier one.
        /// </summary>
        public StbSizeFoundationRc Size { get; set; } = new StbSizeFoundationRc();
        // 配筋 (上端筋・下端筋の X/Y 方向、中間筋)
        public StbSecBarArrangementFoundation TopBarX { get; set; } = new StbSecBarArrangementFoundation();
        public StbSecBarArrangementFoundation TopBarY { get; set; } = new StbSecBarArrangementFoundation();
        public StbSecBarArrangementFoundation BottomBarX { get; set; } = new StbSecBarArrangementFoundation();
        public StbSecBarArrangementFoundation BottomBarY { get; set; } = new StbSecBarArrangementFoundation();
        public StbSecBarArrangementFoundation MidBar { get; set; } = new StbSecBarArrangementFoundation();
    }

    /// <summary>
    /// ST-Bridge - RC基礎の配筋1方向 (鉄筋、本数、ピッチ)
    /// </summary>
    public class StbSecBarArrangementFoundation
    {
        /// <summary>
        /// Each direction holds one rebar with a count N and a pitch, both 0 by default. Nothing
        /// here keeps N and Pitch consistent with each other or with the foundation size.
        /// </summary>
        public StbRebar Rebar { get; set; } = new StbRebar();
        public int N { get; set; }
        public double Pitch { get; set; }
    }

    /// <summary>
    /// ST-Bridge - StbSizeFoundationRc : RC基礎の寸法
    /// </summary>
    public class StbSizeFoundationRc
    {
        public double Dx { get; set; }
        public double Dy { get; set; }
        public double Width { get; set; }
        public double Dbase { get; set; }
        public double Depth { get; set; }
        public double DepthBase { get; set; }
        public double DepthTip { get; set; }
        public double Chamfer { get; set; }
        public double Chamfer1X { get; set; }
        public double Chamfer1Y { get; set; }
        public double Chamfer2X { get; set; }
        public double Chamfer2Y { get; set; }
        public double Chamfer3X { get; set; }
        public double Chamfer3Y { get; set; }
        public double Chamfer4X { get; set; }
        public double Chamfer4Y { get; set; }
        /// <summary>
        /// ContinuousType is a free string that defaults to empty, and it is the only non-numeric
        /// size field.
        /// </summary>
        public string ContinuousType { get; set; } = string.Empty;
    }
}
