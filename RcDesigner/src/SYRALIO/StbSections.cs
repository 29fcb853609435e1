/*
 * Gathers small ST-Bridge data holders. StbRebar names a bar size and steel grade as strings, and
 * StbPoint3D and StbNodeAndOffset carry coordinates and node offsets. The S column, beam and
 * brace, RC opening and three slab section classes hold only identity fields plus a few
 * dimensions. None of them validates or computes anything: StbNodeAndOffset overrides ToString,
 * and the rest is plain get/set state with empty-string defaults for text.
 */
using System.Collections.Generic;

namespace SYRALIO
{
    /// <summary>
    /// ST-Bridge - StbRebar : 鉄筋 (径と鋼種)
    /// </summary>
    public class StbRebar
    {
        public StbRebar() { }
        /// <summary>
        /// Stores both strings as given, including null, whereas the parameterless constructor
        /// keeps them empty.
        /// </summary>
        public StbRebar(string bar, string strength)
        {
            Bar = bar;
            Strength = strength;
        }
        public string Bar { get; set; } = string.Empty;
        public string Strength { get; set; } = string.Empty;
    }

    /// <summary>
    /// ST-Bridge - StbPoint3D : 座標 (オフセット等)
    /// </summary>
    public class StbPoint3D
    {
        /// <summary>
        /// There is no parameterless constructor, so every StbPoint3D must be built with all three
        /// coordinates and the IsNull flag.
        /// </summary>
        public StbPoint3D(double x, double y, double z, bool isNull)
        {
            X = x;
            Y = y;
            Z = z;
            IsNull = isNull;
        }
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        /// <summary>
        /// IsNull is only stored; X, Y and Z keep the values passed even when it is true.
        /// </summary>
        public bool IsNull { get; set; }
    }

    /// <summary>
    /// ST-Bridge - StbNodeAndOffset : 節点とそのオフセット (壁・スラブの頂点)
    /// </summary>
    public class StbNodeAndOffset
    {
        /// <summary>
        /// Only the node id is set here; the three offsets start at 0 and are set separately.
        /// </summary>
        public StbNodeAndOffset(int idNode)
        {
            IdNode = idNode;
        }
        public int IdNode { get; set; }
        public double OffsetX { get; set; }
        public double OffsetY { get; set; }
        public double OffsetZ { get; set; }
        /// <summary>
        /// Returns only the node id, so a list or debugger view shows, for example, "12" and hides
        /// the offsets.
        /// </summary>
        public override string ToString()
        {
            return IdNode.ToString();
        }
    }

    /// <summary>
    /// ST-Bridge - StbSecColumnS : S柱断面
    /// </summary>
    public class StbSecColumnS
    {
        public int Id { get; set; }
        public string Guid { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public string Floor { get; set; } = string.Empty;
        /// <summary>
        /// Kind defaults to "COLUMN" here, while StbSecBeamS below defaults to "GIRDER".
        /// </summary>
        public string Kind { get; set; } = "COLUMN";
    }

    /// <summary>
    /// ST-Bridge - StbSecBeamS : S梁断面
    /// </summary>
    public class StbSecBeamS
    {
        public int Id { get; set; }
        public string Guid { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public string Floor { get; set; } = string.Empty;
        public string Kind { get; set; } = "GIRDER";
    }

    /// <summary>
    /// ST-Bridge - StbSecBraceS : Sブレース断面
    /// </summary>
    public class StbSecBraceS
    {
        public int Id { get; set; }
        public string Guid { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public string Floor { get; set; } = string.Empty;
    }

    /// <summary>
    /// ST-Bridge - StbSecOpenRc : RC開口断面
    /// </summary>
    public class StbSecOpenRc
    {
        public int Id { get; set; }
        public string Guid { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public double LengthX { get; set; }
        public double LengthY { get; set; }
    }

    /// <summary>
    /// ST-Bridge - StbSecSlabRc : RCスラブ断面
    /// </summary>
    public class StbSecSlabRc
    {
        public int Id { get; set; }
        public string Guid { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public string Fc { get; set; } = string.Empty;
        /// <summary>
        /// The three slab classes have the same five fields and no shared base type, so code
        /// handling slabs must treat each type separately.
        /// </summary>
        public double t { get; set; }
    }

    /// <summary>
    /// ST-Bridge - StbSecSlabDeck : デッキスラブ断面
    /// </summary>
    public class StbSecSlabDeck
    {
        public int Id { get; set; }
        public string Guid { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public string Fc { get; set; } = string.Empty;
        public double t { get; set; }
    }

    /// <summary>
    /// ST-Bridge - StbSecSlabPrecast : プレキャストスラブ断面
    /// </summary>
    public class StbSecSlabPrecast
    {
        public int Id { get; set; }
        public string Guid { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public string Fc { get; set; } = string.Empty;
        public double t { get; set; }
    }
}
