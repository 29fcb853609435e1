/*
 * Holds RC wall section data. StbSecWallRc carries thickness t, two cover depths and a
 * BarArrangementType string, plus three lists of StbSecBarArrangementWall for general, edge and
 * opening bars, each starting empty rather than null. Each list entry is one bar set, told apart
 * by its Pos and Pos2 strings.
 */
using System.Collections.Generic;

namespace SYRALIO
{
    /// <summary>
    /// ST-Bridge - StbSecWallRc : RC壁断面。BarArrangementType は Single / Zigzag / InsideAndOutside (他はダブル)。
    /// </summary>
    public class StbSecWallRc
    {
        public StbSecWallRc() { }
        public StbSecWallRc(int id, string name)
        {
            Id = id;
            Name = name;
        }
        public int Id { get; set; }
        public string Guid { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public string Fc { get; set; } = string.Empty;
        public double t { get; set; }
        public double DepthCoverOutside { get; set; }
        public double DepthCoverInside { get; set; }
        public string BarArrangementType { get; set; } = string.Empty;
        /// <summary>
        /// Entries are distinguished only by Pos and Pos2, and the list does not reject two entries
        /// with the same pair.
        /// </summary>
        public List<StbSecBarArrangementWall> BarArrangement { get; set; } = new List<StbSecBarArrangementWall>();
        // 端部補強筋 (Pos: VERTICAL_START / VERTICAL_END / HORIZONTAL_BOTTOM / HORIZONTAL_TOP)
        public List<StbSecBarArrangementWall> BarArrangementEdge { get; set; } = new List<StbSecBarArrangementWall>();
        // 開口補強筋 (Pos: VERTICAL / HORIZONTAL / DIAGONAL)
        public List<StbSecBarArrangementWall> BarArrangementOpen { get; set; } = new List<StbSecBarArrangementWall>();
    }

    /// <summary>
    /// ST-Bridge - StbSecBarArrangementWall : RC壁の配筋1組。Pos は VERTICAL / HORIZONTAL
    /// (内外別は _OUTSIDE / _INSIDE)、Pos2 は ALL / TOP_START / MIDDLE / BOTTOM_END。
    /// </summary>
    public class StbSecBarArrangementWall
    {
        public StbSecBarArrangementWall() { }
        /// <summary>
        /// Sets Pos, Pos2, Rebar and Pitch only, so N and Length stay 0. A null rebar passed here
        /// replaces the default StbRebar.
        /// </summary>
        public StbSecBarArrangementWall(string pos, string pos2, StbRebar rebar, double pitch)
        {
            Pos = pos;
            Pos2 = pos2;
            Rebar = rebar;
            Pitch = pitch;
        }
        public string Pos { get; set; } = string.Empty;
        public string Pos2 { get; set; } = string.Empty;
        public double Pitch { get; set; }
        public int N { get; set; }
        public double Length { get; set; }
        public StbRebar Rebar { get; set; } = new StbRebar();
    }
}
