/*
 * Holds RC beam section data as plain settable properties with no validation or behaviour.
 * StbSecBeamRc carries identity, material, cover, bar layout and length values, plus one
 * StbSizeBeamRc per size position and one StbSecBarArrangementBeam per bar position. Every nested
 * size and bar object is created at construction, so none of those properties is null unless a
 * caller assigns null. A caller must read SectionType and BarArrangementType to know which of them
 * hold meaningful values.
 */
namespace SYRALIO
{
    /// <summary>
    /// ST-Bridge - StbSecBeamRc : RC梁断面。SectionType (SAME / TAPER / HAUNCH) で Size か
    /// SizeStart/SizeCenter/SizeEnd、BarArrangementType (SAME / STARTEND / THREETYPES) で Bar か
    /// BarStart/BarCenter/BarEnd を使う。
    /// </summary>
    public class StbSecBeamRc
    {
        /// <summary>
        /// Leaves Id at 0 and every string empty except Kind; the other constructor sets only Id
        /// and Name on top of the same defaults.
        /// </summary>
        public StbSecBeamRc() { }
        public StbSecBeamRc(int id, string name)
        {
            Id = id;
            Name = name;
        }
        public int Id { get; set; }
        public string Guid { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public string Floor { get; set; } = string.Empty;
        /// <summary>
        /// Kind starts as "GIRDER", so a beam whose kind is never set reads as a girder rather than
        /// as an empty value.
        /// </summary>
        public string Kind { get; set; } = "GIRDER";
        public bool IsFoundation { get; set; }
        public bool IsCanti { get; set; }
        public bool IsOutin { get; set; }
        public string Fc { get; set; } = string.Empty;
        public double DepthCoverLeft { get; set; }
        public double DepthCoverRight { get; set; }
        public double DepthCoverTop { get; set; }
        public double DepthCoverBottom { get; set; }
        public double Interval { get; set; }
        public double CenterTop { get; set; }
        public double CenterBottom { get; set; }
        public double CenterSide { get; set; }
        public double CenterInterval { get; set; }
        public double LengthBarStart { get; set; }
        public double LengthBarEnd { get; set; }
        /// <summary>
        /// SectionType is free text and is not checked. The four size objects below exist whatever
        /// its value, and the ones it does not select keep W and D at 0.
        /// </summary>
        public string SectionType { get; set; } = string.Empty;
        public StbSizeBeamRc Size { get; set; } = new StbSizeBeamRc();
        public StbSizeBeamRc SizeStart { get; set; } = new StbSizeBeamRc();
        public StbSizeBeamRc SizeCenter { get; set; } = new StbSizeBeamRc();
        public StbSizeBeamRc SizeEnd { get; set; } = new StbSizeBeamRc();
        /// <summary>
        /// Like SectionType, BarArrangementType is not validated. Unselected bar objects keep zero
        /// counts and pitches, and their rebar strings stay empty.
        /// </summary>
        public string BarArrangementType { get; set; } = string.Empty;
        public StbSecBarArrangementBeam Bar { get; set; } = new StbSecBarArrangementBeam();
        public StbSecBarArrangementBeam BarStart { get; set; } = new StbSecBarArrangementBeam();
        public StbSecBarArrangementBeam BarCenter { get; set; } = new StbSecBarArrangementBeam();
        public StbSecBarArrangementBeam BarEnd { get; set; } = new StbSecBarArrangementBeam();
    }

    /// <summary>
    /// ST-Bridge - RC梁の断面寸法 (幅 W、せい D)
    /// </summary>
    public class StbSizeBeamRc
    {
        public StbSizeBeamRc() { }
        public StbSizeBeamRc(double w, double d)
        {
            W = w;
            D = d;
        }
        public double W { get; set; }
        public double D { get; set; }
    }

    /// <summary>
    /// ST-Bridge - StbSecBarArrangementBeam : RC梁の配筋 (1断面位置)
    /// </summary>
    public class StbSecBarArrangementBeam
    {
        public StbRebar MainBar { get; set; } = new StbRebar();
        public StbRebar Main2ndBar { get; set; } = new StbRebar();
        public StbRebar StirrupBar { get; set; } = new StbRebar();
        public StbRebar WebBar { get; set; } = new StbRebar();
        public StbRebar SpacingBar { get; set; } = new StbRebar();
        /// <summary>
        /// The main-bar counts are six independent ints, three top and three bottom, each 0 until
        /// set. The 2nd-main counts below repeat that six-field layout.
        /// </summary>
        public int NofMainTop1 { get; set; }
        public int NofMainTop2 { get; set; }
        public int NofMainTop3 { get; set; }
        public int NofMainBottom1 { get; set; }
        public int NofMainBottom2 { get; set; }
        public int NofMainBottom3 { get; set; }
        public int Nof2ndMainTop1 { get; set; }
        public int Nof2ndMainTop2 { get; set; }
        public int Nof2ndMainTop3 { get; set; }
        public int Nof2ndMainBottom1 { get; set; }
        public int Nof2ndMainBottom2 { get; set; }
        public int Nof2ndMainBottom3 { get; set; }
        public int NofStirrup { get; set; }
        public double PitchStirrup { get; set; }
        public int NofWeb { get; set; }
        public int NofSpacing { get; set; }
        public double PitchSpacing { get; set; }
    }
}
