/*
 * Fills in lap and anchorage ("Fix") records for each concrete member on a drawing panel: columns,
 * beams, walls and slabs. Each Set…Fix method scans one collection of the panel, keeps the members
 * on the matching layer that have a section with bars, and looks at what touches each end. It then
 * asks GetFixString for the rule text that fits the member kind, the end position, the neighbour
 * kind and the bar data, and writes the result into the member's Info under per-end keys.
 * GetFixString finds the matching entries in the supplied Fix list and formats the A, B and C
 * values the entry computes. GetFc returns the concrete strength of the first section of a given
 * kind that has one.
 */
using System;
using System.Collections.Generic;
using SYRALIO;

namespace RCD
{
	// 配筋詳細関連
    public partial class Rcd: IDisposable 
    {
        /// <summary>
        /// Writes FixTop and FixBottom for every point on a "Column_" layer whose section has a
        /// main bar, and returns how many columns got at least one end written. Each end is
        /// resolved in order: a neighbouring column first, then a beam; for the bottom only, a
        /// footing comes before the beam. A bare end is the last case. The record string always has
        /// the shape "neighbour,Start,End," followed by the formatted rule.
        /// </summary>
        public int SetColumnFix(DrawingPanel dp, List<Fix> lstFix)
        {
            // Any exception is rethrown as an ApplicationException whose message is the original
            // message plus the class name and method name; the original exception object is not
            // attached.
            try
            {
                int count = 0;

                for (int i = 0; i < dp.Points.Count; i++)
                {
                    // IndexOf returning -1 means the layer name does not contain "Column_", so
                    // points on other layers are skipped and never counted.
                    if (dp.Points[i].Layer.IndexOf("Column_") == -1)
                        continue;

                    bool isChanged = false;
                    PointObject p = dp.Points[i];
                    SecColumn sec = GetSecColumn(p);

                    // Columns without a section or without a main bar are skipped before any key
                    // is written, so they neither change nor count.
                    if (sec == null || !sec.HasMainBar) continue;

                    // The bar size and strength of the main bar from GetMainBar(true), and the
                    // section's concrete strength, are used for both the top and the bottom
                    // lookup.
                    Rebar rb = sec.GetMainBar(true);
                    string bar = rb.Bar;
                    string strength = rb.Strength;
                    string fc = sec.Fc;

                    // The lookup made with false feeds FixTop; the one made with true below feeds
                    // FixBottom.
                    PointObject pn = GetColumnJointColumn(dp, p, false);

                    if (pn != null)
                    {
                        // 上下に柱があれば、継手変更
                        SecColumn secJoint = GetSecColumn(pn);

                        // When a neighbouring column exists but has no section, neither branch
                        // runs, FixTop keeps whatever value it had, and this end does not set
                        // isChanged.
                        if (secJoint != null)
                        {
                            // A neighbour with the same section (compared with the true option)
                            // gets a fixed "通し" record with zero values, and the Fix list is not
                            // consulted at all.
                            if (sec.IsSameSection(secJoint, true))
                            {
                                string fixTop = "柱,Start,End,通し,0,0,0,";

                                p.Info.Set("FixTop", fixTop);

                                isChanged = true;
                            }
                            else
                            {
                                // 上端  柱(A,B,C)
                                string[] fix = GetFixString(lstFix, "柱", "上端", 
                                    "柱", bar, strength, fc);

                                // For member "柱" GetFixString sets neither part name, so both of
                                // its lookups seek the same entry; only fix[0] is read for
                                // columns. If no entry matches, fix[0] is null and the
                                // concatenation leaves the record ending in "End,".
                                string fixTop = "柱,Start,End," + fix[0];

                                p.Info.Set("FixTop", fixTop);

                                isChanged = true;
                            }
                        }
                    }
                    else
                    {
                        // Only reached when no column was found at this end, so a beam is
                        // considered only as the second choice.
                        LineObject bj = GetColumnJointBeam(dp, p, false);

                        if (bj != null) 
                        {
                            // 上に梁あり、上に柱なしなら、梁継手変更
                            string[] size = bj.Info["Size"].ToString().Split(new char[] { 'x' });
                            // Size is split on 'x' and the second piece is taken as the beam
                            // height; for example "300x600" gives 600.
                            float height = Convert.ToSingle(size[1]);
                            // With height 600, BD is 500 and useBD is true, so GetFixString caps
                            // the returned A and B at 500; a rule giving A = 800 is written as
                            // 500.
                            string[] fix = GetFixString(lstFix, "柱", "上端", 
                                "梁", bar, strength, fc, height - 100, true);

                            string fixTop = "梁,Start,End," + fix[0];

                            p.Info.Set("FixTop", fixTop);

                            isChanged = true;
                        }
                        else
                        {
                            // 上に柱なし、上に梁なし
                            string[] fix = GetFixString(lstFix, "柱", "上端", 
                                "無し", bar, strength, fc);

                            // With nothing above, the record starts with a comma, leaving the
                            // neighbour field empty.
                            string fixTop = ",Start,End," + fix[0];

                            p.Info.Set("FixTop", fixTop);

                            isChanged = true;
                        }
                    }

                    // Same resolution as the top, but with the true lookup and FixBottom; a
                    // footing is checked before a beam here.
                    PointObject pn2 = GetColumnJointColumn(dp, p, true);

                    if (pn2 != null)
                    {
                        // 上下に柱があれば、継手変更
                        SecColumn secJoint = GetSecColumn(pn2);

                        if (secJoint != null)
                        {
                            if (sec.IsSameSection(secJoint, true))
                            {
                                string fixBottom = "柱,Start,End,通し,0,0,0,";

                                p.Info.Set("FixBottom", fixBottom);

                                isChanged = true;
                            }
                            else
                            {
                                // 下端  柱(D,E,F)
                                string[] fix = GetFixString(lstFix, "柱", "下端", 
                                    "柱", bar, strength, fc);

                                string fixBottom = "柱,Start,End," + fix[0];

                                p.Info.Set("FixBottom", fixBottom);

                                isChanged = true;
                            }
                        }
                    }
                    else
                    {
                        // 下に柱なし

                        PolygonObject pnn = GetColumnJointFooting(dp, p);

                        // A footing below gives a "基礎" record; no BD is passed, so A and B are
                        // written exactly as the rule computes them.
                        if (pnn != null)
                        {
                            // 下に柱なし、下に基礎あれば基礎継手

                            float depth = Convert.ToSingle(pnn.Info["Depth"]);
                            string[] fix = GetFixString(lstFix, "柱", "下端", 
                                "基礎", bar, strength, fc);

                            string fixBottom = "基礎,Start,End," + fix[0];

                            p.Info.Set("FixBottom", fixBottom);

                            isChanged = true;
                        }
                        else
                        {
                            // A beam below is used only when there is neither a column nor a
                            // footing below; it gets the same height-100 cap as the top end.
                            LineObject bj = GetColumnJointBeam(dp, p, true);

                            if (bj != null)
                            {
                                // 下に梁あり、下に柱なしなら、梁継手変更
                                string[] size = bj.Info["Size"].ToString().Split(new char[] { 'x' });
                                float height = Convert.ToSingle(size[1]);
                                string[] fix = GetFixString(lstFix, "柱", "下端", 
                                    "梁", bar, strength, fc, height - 100, true);

                                string fixBottom = "梁,Start,End," + fix[0];

                                p.Info.Set("FixBottom", fixBottom);

                                isChanged = true;
                            }
                            else
                            {
                                // 下に柱なし、下に梁なし
                                string[] fix = GetFixString(lstFix, "柱", "下端",
                                    "無し", bar, strength, fc, -100, true);

                                string fixBottom = ",Start,End," + fix[0];

                                p.Info.Set("FixBottom", fixBottom);

                                isChanged = true;
                            }
                        }
                    }

                    // isChanged is set if either end wrote a key, so a column counts once even
                    // when both ends changed.
                    if (isChanged) count++;
                }

                return count;
            }
            catch (Exception ex) { throw new ApplicationException(ex.Message + "(" + m_ClassName + ".SetColumnFix)"); }
        }
        
        /// <summary>
        /// Writes the four end keys (left and right, each with top and bottom) for every line on a
        /// "Beam_" layer whose section has a main bar. Each side is resolved as column, then beam,
        /// then nothing. Every branch writes both keys for its side, so the returned count equals
        /// the number of beams that pass the section check.
        /// </summary>
        public int SetBeamFix(DrawingPanel dp, List<Fix> lstFix)
        {
            try
            {
                int count = 0;

                for (int i = 0; i < dp.Lines.Count; i++)
                {
                    // Lines not on a "Beam_" layer are skipped; walls share dp.Lines and are
                    // handled by SetWallFix.
                    if (dp.Lines[i].Layer.IndexOf("Beam_") == -1)
                        continue;

                    bool isChanged = false;
                    LineObject b = dp.Lines[i];
                    SecBeam sec = GetSecBeam(b);

                    if (sec == null || !sec.HasMainBar) continue;

                    // Bar data comes from the main bar at the "START" position and is applied to
                    // both ends of the beam.
                    Rebar rb = sec.GetMainBar("START");
                    string bar = rb.Bar;
                    string strength = rb.Strength;
                    string fc = sec.Fc;

                    // The lookup with true is the left side; the one with false below is the right
                    // side.
                    PointObject pc = GetBeamJointColumn(dp, b, true);

                    if (pc != null)
                    {
                        // 左側に柱あり
                        float w = pc.Size.Width;
                        // The column dimension measured along the beam is used as BD: the width
                        // for a horizontal beam, the height for a vertical one. For example, a
                        // 600x800 column on a vertical beam gives 800.
                        if (b.IsVertical) w = pc.Size.Height;

                        // For member "梁", fix[0] is the top-bar (上端筋) rule and fix[1] the
                        // bottom-bar (下端筋) rule. useBD is left false, so BD is only passed to the
                        // A/B/C calculations and never caps them.
                        string[] fix = GetFixString(lstFix, "梁", "左右端", 
                            "柱", bar, strength, fc, w);

                        string fixTop = "柱,Start,End," + fix[0];
                        string fixBottom = "柱,Start,End," + fix[1];

                        b.Info.Set("FixLeftTop", fixTop);
                        b.Info.Set("FixLeftBottom", fixBottom);

                        isChanged = true;
                    }
                    else
                    {
                        // 左側に柱ないが、梁あり
                        List<LineObject> lj = GetBeamJointBeam(dp, b, true);

                        // A joining beam counts only when IsBeamEndNothing is false for this side;
                        // otherwise the side is treated as having nothing.
                        if (lj.Count > 0 && !IsBeamEndNothing(dp, b, true))
                        {
                            LineObject bl = lj[0];
                            // Only the first joining beam is used, and its Thickness becomes BD.
                            float w = bl.Thickness;

                            string[] fix = GetFixString(lstFix, "梁", "左右端", 
                                "梁", bar, strength, fc, w);

                            string fixTop = "梁,Start,End," + fix[0];
                            string fixBottom = "梁,Start,End," + fix[1];

                            b.Info.Set("FixLeftTop", fixTop);
                            b.Info.Set("FixLeftBottom", fixBottom);

                            isChanged = true;
                        }
                        else
                        {
                            // 左側に何もなし
                            string[] fix = GetFixString(lstFix, "梁", "左右端", 
                                "無し", bar, strength, fc);

                            // When nothing joins, the destination looked up is "無し", but the
                            // record still starts with "梁".
                            string fixTop = "梁,Start,End," + fix[0];
                            string fixBottom = "梁,Start,End," + fix[1];

                            b.Info.Set("FixLeftTop", fixTop);
                            b.Info.Set("FixLeftBottom", fixBottom);

                            isChanged = true;
                        }
                    }

                    // Mirrors the left side, using the false lookup and the FixRight keys.
                    PointObject pc2 = GetBeamJointColumn(dp, b, false);

                    if (!(pc2 == null))
                    {
                        // 右側に柱あり
                        float w = pc2.Size.Width;
                        if (b.IsVertical) w = pc2.Size.Height;

                        string[] fix = GetFixString(lstFix, "梁", "左右端",
                            "柱", bar, strength, fc, w);

                        string fixTop = "柱,Start,End," + fix[0];
                        string fixBottom = "柱,Start,End," + fix[1];

                        b.Info.Set("FixRightTop", fixTop);
                        b.Info.Set("FixRightBottom", fixBottom);

                        isChanged = true;
                    }
                    else
                    {
                        // 右側に柱ないが、梁あり
                        List<LineObject> lj = GetBeamJointBeam(dp, b, false);

                        if (lj.Count > 0 && !IsBeamEndNothing(dp, b, false))
                        {
                            LineObject bl = lj[0];
                            float w = bl.Thickness;

                            string[] fix = GetFixString(lstFix, "梁", "左右端", 
                                "梁", bar, strength, fc, w);

                            string fixTop = "梁,Start,End," + fix[0];
                            string fixBottom = "梁,Start,End," + fix[1];

                            b.Info.Set("FixRightTop", fixTop);
                            b.Info.Set("FixRightBottom", fixBottom);

                            isChanged = true;
                        }
                        else
                        {
                            // 右側に何もなし
                            string[] fix = GetFixString(lstFix, "梁", "左右端", 
                                "無し", bar, strength, fc);

                            string fixTop = "梁,Start,End," + fix[0];
                            string fixBottom = "梁,Start,End," + fix[1];

                            b.Info.Set("FixRightTop", fixTop);
                            b.Info.Set("FixRightBottom", fixBottom);

                            isChanged = true;
                        }
                    }

                    // Every path above sets isChanged, so each beam that reaches this point is
                    // counted.
                    if (isChanged) count++;
                }

                return count;
            }
            catch (Exception ex) { throw new ApplicationException(ex.Message + "(" + m_ClassName + ".SetBeamFix)"); }
        }

        /// <summary>
        /// Writes joint records for each of a wall's four edges for every line on a "Wall_" layer
        /// whose section has bars. The top and bottom edges look for a beam, then a slab, and write
        /// nothing when neither is found. The left and right edges look for a column, then a wall,
        /// and otherwise fall back to a bare-end rule, so they are always written. Inner-face keys
        /// are written only when the section is not single.
        /// </summary>
        public int SetWallFix(DrawingPanel dp, List<Fix> lstFix)
        {
            try
            {
                int count = 0;

                for (int i = 0; i < dp.Lines.Count; i++)
                {
                    if (dp.Lines[i].Layer.IndexOf("Wall_") == -1)
                        continue;

                    bool isChanged = false;
                    LineObject w = dp.Lines[i];
                    SecWall sec = GetSecWall(w);

                    if (sec == null || !sec.HasBar) continue;

                    // The four MIDDLE rebars feed the local names below. The top and bottom joints
                    // use the out_top and in_top bars; the left and right joints use out_bottom
                    // and in_bottom.
                    Rebar rb = sec.GetRebar(true, true, "MIDDLE");
                    Rebar rbi = sec.GetRebar(true, false, "MIDDLE");
                    Rebar rbo = sec.GetRebar(false, true, "MIDDLE");
                    Rebar rbig = sec.GetRebar(false, false, "MIDDLE");

                    string out_top = rb.Bar;
                    string in_top = rbi.Bar;
                    string out_bottom = rbo.Bar;
                    string in_bottom = rbig.Bar;

                    // Unlike columns and beams, the bar strength comes from the section, not from
                    // a single Rebar.
                    string strength = sec.BarStrength;
                    string fc = sec.Fc;

                    // Top and bottom records span from 0 to the wall's plan length; left and right
                    // records span from 0 to the wall's height.
                    float length = w.GetLength();
                    // Height is Z3 minus Z0 from Info; for example Z0 = 0 and Z3 = 3000 gives
                    // 3000.
                    float depth = Convert.ToSingle(w.Info["Z3"])
                        - Convert.ToSingle(w.Info["Z0"]);

                    string zero = "0";
                    string sLength = length.ToString();
                    string sDepth = depth.ToString();

                    // 上端継手
                    List<LineObject> j = GetWallJointBeams(dp, w, false);

                    // GetWallJointBeams with false is the top edge and with true the bottom edge;
                    // only the first beam's Thickness is used as BD, without capping.
                    if (j.Count > 0)
                    {
                        // 上にに梁あり
                        float jh = j[0].Thickness;

                        // For member "壁", fix[0] is the outer-face (外側筋) rule and fix[1] the
                        // inner-face (内側筋) rule, both looked up here with the outer bar size.
                        string[] fix = GetFixString(lstFix, "壁", "上端",
                            "梁", out_top, strength, fc, jh);

                        string fixTopOut = "梁," 
                            + zero + "," + sLength + "," + fix[0];
                        string fixTopIn = "梁,"
                            + zero + "," + sLength + "," + fix[1];

                        // The inner bar differs, so the rule is recomputed with it, and only the
                        // inner record is replaced.
                        if (in_top != out_top)
                        {
                            // 内端の太さが違う場合は再取得
                            fix = GetFixString(lstFix, "壁", "上端",
                                "梁", in_top, strength, fc, jh);

                            fixTopIn = "梁," + zero + "," + sLength + "," + fix[1];
                        }

                        w.Info.Set("FixTopOut", fixTopOut);

                        // Single-layer walls get only the outer key; the inner record is built but
                        // not stored.
                        if (!sec.IsSingle)
                            w.Info.Set("FixTopIn", fixTopIn);

                        isChanged = true;
                    }
                    else
                    {
                        // 上にスラブあり
                        List<PolygonObject> pj = GetWallJointSlabs(dp, w, false, 10);

                        // The slab search passes 10, the same value SetSlabFix passes to
                        // GetNeighborSlabs. When neither a beam nor a slab is found, no top key is
                        // written and the top edge does not set isChanged.
                        if (pj.Count > 0)
                        {
                            string[] fix = GetFixString(lstFix, "壁", "上端",
                                "スラブ", out_top, strength, fc);

                            string fixTopOut = "スラブ," 
                                + zero + "," + sLength + "," + fix[0];
                            string fixTopIn = "スラブ,"
                                + zero + "," + sLength + "," + fix[1];

                            if (in_top != out_top)
                            {
                                // 内端の太さが違う場合は再取得
                                fix = GetFixString(lstFix, "壁", "上端",
                                    "スラブ", in_top, strength, fc);

                                fixTopIn = "スラブ," + zero + "," + sLength 
                                    + "," + fix[1];
                            }

                            w.Info.Set("FixTopOut", fixTopOut);

                            if (!sec.IsSingle)
                                w.Info.Set("FixTopIn", fixTopIn);

                            isChanged = true;
                        }
                    }

                    // 下端継手
                    j = GetWallJointBeams(dp, w, true);

                    // The bottom edge repeats the top logic with the true lookup, the "下端"
                    // position and the FixBottom keys.
                    if (j.Count > 0)
                    {
                        // 下に梁あり
                        float jh = j[0].Thickness;

                        // The bottom lookups use the top-row bars (out_top and in_top), the same
                        // inputs as the top edge.
                        string[] fix = GetFixString(lstFix, "壁", "下端",
                            "梁", out_top, strength, fc, jh);

                        string fixBottomOut = "梁,"
                            + zero + "," + sLength + "," + fix[0];
                        string fixBottomIn = "梁,"
                            + zero + "," + sLength + "," + fix[1];

                        if (in_top != out_top)
                        {
                            // 内端の太さが違う場合は再取得
                            fix = GetFixString(lstFix, "壁", "下端",
                                "梁", in_top, strength, fc, jh);

                            fixBottomIn = "梁," + zero + "," + sLength + "," + fix[1];
                        }

                        w.Info.Set("FixBottomOut", fixBottomOut);

                        if (!sec.IsSingle)
                            w.Info.Set("FixBottomIn", fixBottomIn);

                        isChanged = true;
                    }
                    else
                    {
                        // 下にスラブあり
                        List<PolygonObject> pj = GetWallJointSlabs(dp, w, true, 10);

                        if (pj.Count > 0)
                        {
                            string[] fix = GetFixString(lstFix, "壁", "下端",
                                "スラブ", out_top, strength, fc);

                            string fixBottomOut = "スラブ,"
                                + zero + "," + sLength + "," + fix[0];
                            string fixBottomIn = "スラブ,"
                                + zero + "," + sLength + "," + fix[1];

                            if (in_top != out_top)
                            {
                                // 内端の太さが違う場合は再取得
                                fix = GetFixString(lstFix, "壁", "下端",
                                    "スラブ", in_top, strength, fc);

                                fixBottomIn = "スラブ," + zero + "," + sLength 
                                    + "," + fix[1];
                            }

                            w.Info.Set("FixBottomOut", fixBottomOut);

                            if (!sec.IsSingle)
                                w.Info.Set("FixBottomIn", fixBottomIn);

                            isChanged = true;
                        }
                    }

                    // 左端継手
                    PointObject pc = GetWallJointColumn(dp, w, true);

                    // The left edge first looks for a column; the false lookup below handles the
                    // right edge.
                    if (!(pc == null))
                    {
                        // 左側に柱あり
                        float pw = pc.Size.Width;
                        // As with beams, the column dimension along the wall is used: Height for a
                        // vertical wall, Width otherwise.
                        if (w.IsVertical) pw = pc.Size.Height;

                        // Here both faces use the outer bar out_bottom; unlike the wall and slab
                        // branches, there is no recalculation for a different inner bar.
                        string[] fix = GetFixString(lstFix, "壁", "左右端",
                            "柱", out_bottom, strength, fc, pw);

                        string fixLeftOut = "柱,"
                            + zero + "," + sDepth + "," + fix[0];
                        string fixLeftIn = "柱,"
                            + zero + "," + sDepth + "," + fix[1];

                        w.Info.Set("FixLeftOut", fixLeftOut);

                        if (!sec.IsSingle)
                            w.Info.Set("FixLeftIn", fixLeftIn);

                        isChanged = true;
                    }
                    else
                    {
                        // 左側に柱なし
                        List<LineObject> wlj = GetWallJointWall(dp, w, true);

                        // A joining wall is used only when IsWallEndNothing is false for this
                        // side; otherwise the bare-end branch runs.
                        if (wlj.Count > 0 && !IsWallEndNothing(dp, w, true))
                        {
                            // 左側に壁あり
                            string[] fix = GetFixString(lstFix, "壁", "左右端",
                                "壁", out_bottom, strength, fc);

                            string fixLeftOut = "壁,"
                                + zero + "," + sDepth + "," + fix[0];
                            string fixLeftIn = "壁,"
                                + zero + "," + sDepth + "," + fix[1];

                            // The inner bar differs, so the wall-to-wall rule is fetched again
                            // with in_bottom, and only the inner record is replaced.
                            if (in_bottom != out_bottom)
                            {
                                // 内端の太さが違う場合は再取得
                                fix = GetFixString(lstFix, "壁", "左右端",
                                    "壁", in_bottom, strength, fc);

                                fixLeftIn = "壁," + zero + "," + sDepth 
                                    + "," + fix[1];
                            }

                            w.Info.Set("FixLeftOut", fixLeftOut);

                            if (!sec.IsSingle)
                                w.Info.Set("FixLeftIn", fixLeftIn);

                            isChanged = true;
                        }
                        else
                        {
                            // 左側になし
                            string[] fix = GetFixString(lstFix, "壁", "左右端",
                                "無し", out_bottom, strength, fc);

                            // The bare end looks up destination "無し", but the record's first field
                            // is "柱".
                            string fixLeftOut = "柱,"
                                + zero + "," + sDepth + "," + fix[0];
                            string fixLeftIn = "柱,"
                                + zero + "," + sDepth + "," + fix[1];

                            w.Info.Set("FixLeftOut", fixLeftOut);

                            if (!sec.IsSingle)
                                w.Info.Set("FixLeftIn", fixLeftIn);

                            isChanged = true;
                        }
                    }

                    // 右端継手
                    pc = GetWallJointColumn(dp, w, false);

                    // Mirrors the left edge, using the false lookups and the FixRight keys.
                    if (!(pc == null))
                    {
                        // 右側に柱あり
                        float pw = pc.Size.Width;
                        if (w.IsVertical) pw = pc.Size.Height;

                        string[] fix = GetFixString(lstFix, "壁", "左右端",
                            "柱", out_bottom, strength, fc, pw);

                        string fixRightOut = "柱,"
                            + zero + "," + sDepth + "," + fix[0];
                        string fixRightIn = "柱,"
                            + zero + "," + sDepth + "," + fix[1];

                        w.Info.Set("FixRightOut", fixRightOut);

                        if (!sec.IsSingle)
                            w.Info.Set("FixRightIn", fixRightIn);

                        isChanged = true;
                    }
                    else
                    {
                        // 右側に柱なし
                        List<LineObject> wlj = GetWallJointWall(dp, w, false);

                        if (wlj.Count > 0 && !IsWallEndNothing(dp, w, false))
                        {
                            // 右側に壁あり
                            string[] fix = GetFixString(lstFix, "壁", "左右端",
                                "壁", out_bottom, strength, fc);

                            string fixRightOut = "壁,"
                                + zero + "," + sDepth + "," + fix[0];
                            string fixRightIn = "壁,"
                                + zero + "," + sDepth + "," + fix[1];

                            if (in_bottom != out_bottom)
                            {
                                // 内端の太さが違う場合は再取得
                                fix = GetFixString(lstFix, "壁", "左右端",
                                    "壁", in_bottom, strength, fc);

                                fixRightIn = "壁," + zero + "," + sDepth  
                                    + "," + fix[1];
                            }

                            w.Info.Set("FixRightOut", fixRightOut);

                            if (!sec.IsSingle)
                                w.Info.Set("FixRightIn", fixRightIn);

                            isChanged = true;
                        }
                        else
                        {
                            // 右側になし
                            string[] fix = GetFixString(lstFix, "壁", "左右端",
                                "無し", out_bottom, strength, fc);

                            string fixRightOut = "柱,"
                                + zero + "," + sDepth + "," + fix[0];
                            string fixRightIn = "柱,"
                                + zero + "," + sDepth + "," + fix[1];

                            w.Info.Set("FixRightOut", fixRightOut);

                            if (!sec.IsSingle)
                                w.Info.Set("FixRightIn", fixRightIn);

                            isChanged = true;
                        }
                    }

                    // The left and right edges always set isChanged, so every wall that passes the
                    // section check is counted, even when the top and bottom wrote nothing.
                    if (isChanged) count++;
                }

                return count;
            }
            catch (Exception ex) { throw new ApplicationException(ex.Message + "(" + m_ClassName + ".SetWallFix)"); }
        }

        /// <summary>
        /// Writes upper and lower joint records for the north, south, east and west sides of every
        /// polygon on a "Slab_" layer whose section has bars. Each side checks for a joining beam
        /// and, when there is one, whether a neighbouring slab lies beyond it. All four sides are
        /// always written, so the count equals the number of slabs that pass the section check.
        /// </summary>
        public int SetSlabFix(DrawingPanel dp, List<Fix> lstFix)
        {
            try
            {
                int count = 0;

                for (int i = 0; i < dp.Polygons.Count; i++)
                {
                    if (dp.Polygons[i].Layer.IndexOf("Slab_") == -1)
                        continue;

                    bool isChanged = false;
                    PolygonObject sl = dp.Polygons[i];
                    SecSlab sec = GetSecSlab(sl);

                    if (sec == null || !sec.HasBar) continue;

                    // The Direction text in Info decides which rebar queries are flagged as the
                    // horizontal or the vertical set; the two flags are computed independently.
                    bool isH = sl.Info["Direction"].ToString() == "水平";
                    bool isV = sl.Info["Direction"].ToString() == "垂直";

                    // All four rebars are taken from the "柱列帯" strip. The north and south sides
                    // use the v bars and the east and west sides use the h bars.
                    Rebar rbHu = sec.GetRebar(isH, true, true, "柱列帯");
                    Rebar rbHl = sec.GetRebar(isH, false, true, "柱列帯");

                    Rebar rbVu = sec.GetRebar(isV, true, true, "柱列帯");
                    Rebar rbVl = sec.GetRebar(isV, false, true, "柱列帯");

                    // These bar sizes are compared below to decide whether the lower record needs
                    // its own lookup.
                    string hUpper = rbHu.Bar;
                    string hLower = rbHl.Bar;
                    string vUpper = rbVu.Bar;
                    string vLower = rbVl.Bar;

                    string strength = sec.BarStrength;
                    string fc = sec.Fc;

                    // 北側
                    string length = "0";
                    string depth = "0";
                    // The record's depth field is the matching edge length rounded to a whole
                    // number with format "0", for example 3599.6 becomes "3600". It stays "0" when
                    // that edge is null, and the length field is always "0".
                    if (!(sl.Top == null)) depth = sl.Top.GetLength().ToString("0");
                    List<LineObject> j;

                    // Only the first beam's Thickness is used as BD, and no cap is applied.
                    j = GetSlabJointBeams(dp, sl, "North");

                    if (j.Count > 0)
                    {
                        #region 北側に梁あり

                        float jh = j[0].Thickness;
                        // The search distance 10 is passed to GetNeighborSlabs. When no slab lies
                        // beyond the beam, the destination becomes "端梁" instead of "梁".
                        List<PolygonObject> sll = GetNeighborSlabs(dp, sl, "North", 10);
                        string slab = "梁";

                        if (sll.Count == 0)
                            slab = "端梁";

                        // The destination word chosen above is used both as the lookup key and as
                        // the record's first field. For member "スラブ", fix[0] is the top-bar rule
                        // and fix[1] the bottom-bar rule.
                        string[] fix = GetFixString(lstFix, "スラブ", "端部", slab,
                            vUpper, strength, fc, jh);

                        string fixHU = slab + "," + length + "," + depth + "," + fix[0];
                        string fixHL = slab + "," + length + "," + depth + "," + fix[1];

                        // The lower bar differs, so the bottom-bar rule is recomputed with it, and
                        // only the lower record is replaced.
                        if (vLower != vUpper)
                        {
                            fix = GetFixString(lstFix, "スラブ", "端部", slab,
                                vLower, strength, fc, jh);

                            fixHL = slab + "," + length + "," + depth + "," + fix[1];
                        }

                        sl.Info.Set("FixNorthUpper", fixHU);

                        // Single-layer slabs get only the upper key.
                        if (!sec.IsSingle)
                            sl.Info.Set("FixNorthLower", fixHL);

                        #endregion 北側に梁あり

                        isChanged = true;
                    }
                    else
                    {
                        #region 北側に梁なし

                        // With no beam on this side, both the lookup and the record use "無し", and
                        // no BD is passed.
                        string[] fix = GetFixString(lstFix, "スラブ", "端部",
                            "無し", vUpper, strength, fc);

                        string fixHU = "無し," + length + "," + depth + "," + fix[0];
                        string fixHL = "無し," + length + "," + depth + "," + fix[1];

                        if (vLower != vUpper)
                        {
                            fix = GetFixString(lstFix, "スラブ", "端部",
                                "無し", vLower, strength, fc);

                            fixHL = "無し," + length + "," + depth + "," + fix[1];
                        }

                        sl.Info.Set("FixNorthUpper", fixHU);

                        if (!sec.IsSingle)
                            sl.Info.Set("FixNorthLower", fixHL);

                        #endregion 北側に梁なし

                        isChanged = true;
                    }

                    // 南側
                    length = "0";
                    depth = "0";
                    // Each side resets length and depth and measures its own edge: Bottom for
                    // south, Right for east, Left for west.
                    if (!(sl.Bottom == null)) depth = sl.Bottom.GetLength().ToString("0");

                    j = GetSlabJointBeams(dp, sl, "South");

                    if (j.Count > 0)
                    {
                        #region 南側に梁あり

                        float jh = j[0].Thickness;
                        List<PolygonObject> sll = GetNeighborSlabs(dp, sl, "South", 10);
                        string slab = "梁";

                        if (sll.Count == 0)
                            slab = "端梁";

                        string[] fix = GetFixString(lstFix, "スラブ", "端部", slab,
                            vUpper, strength, fc, jh);

                        string fixHU = slab + "," + length + "," + depth + "," + fix[0];
                        string fixHL = slab + "," + length + "," + depth + "," + fix[1];

                        if (vLower != vUpper)
                        {
                            fix = GetFixString(lstFix, "スラブ", "端部", slab,
                                vLower, strength, fc, jh);

                            fixHL = slab + "," + length + "," + depth + "," + fix[1];
                        }

                        sl.Info.Set("FixSouthUpper", fixHU);

                        if (!sec.IsSingle)
                            sl.Info.Set("FixSouthLower", fixHL);

                        #endregion 南側に梁あり

                        isChanged = true;
                    }
                    else
                    {
                        #region 南側に梁なし

                        string[] fix = GetFixString(lstFix, "スラブ", "端部",
                            "無し", vUpper, strength, fc);

                        string fixHU = "無し," + length + "," + depth + "," + fix[0];
                        string fixHL = "無し," + length + "," + depth + "," + fix[1];

                        if (vLower != vUpper)
                        {
                            fix = GetFixString(lstFix, "スラブ", "端部",
                                "無し", vLower, strength, fc);

                            fixHL = "無し," + length + "," + depth + "," + fix[1];
                        }

                        sl.Info.Set("FixSouthUpper", fixHU);

                        if (!sec.IsSingle)
                            sl.Info.Set("FixSouthLower", fixHL);

                        #endregion 南側に梁なし

                        isChanged = true;
                    }

                    // 東側
                    length = "0";
                    depth = "0";
                    if (!(sl.Right == null)) depth = sl.Right.GetLength().ToString("0");

                    // East and west repeat the north and south pattern with the h bars.
                    j = GetSlabJointBeams(dp, sl, "East");

                    if (j.Count > 0)
                    {
                        #region 東側に梁あり

                        float jh = j[0].Thickness;
                        List<PolygonObject> sll = GetNeighborSlabs(dp, sl, "East", 10);
                        string slab = "梁";

                        if (sll.Count == 0)
                            slab = "端梁";

                        string[] fix = GetFixString(lstFix, "スラブ", "端部", slab,
                            hUpper, strength, fc, jh);

                        string fixHU = slab + "," + length + "," + depth + "," + fix[0];
                        string fixHL = slab + "," + length + "," + depth + "," + fix[1];

                        if (hLower != hUpper)
                        {
                            fix = GetFixString(lstFix, "スラブ", "端部", slab,
                                hLower, strength, fc, jh);

                            fixHL = slab + "," + length + "," + depth + "," + fix[1];
                        }

                        sl.Info.Set("FixEastUpper", fixHU);

                        if (!sec.IsSingle)
                            sl.Info.Set("FixEastLower", fixHL);

                        #endregion 東側に梁あり

                        isChanged = true;
                    }
                    else
                    {
                        #region 東側に梁なし

                        string[] fix = GetFixString(lstFix, "スラブ", "端部",
                            "無し", hUpper, strength, fc);

                        string fixHU = "無し," + length + "," + depth + "," + fix[0];
                        string fixHL = "無し," + length + "," + depth + "," + fix[1];

                        if (hLower != hUpper)
                        {
                            fix = GetFixString(lstFix, "スラブ", "端部",
                                "無し", hLower, strength, fc);

                            fixHL = "無し," + length + "," + depth + "," + fix[1];
                        }

                        sl.Info.Set("FixEastUpper", fixHU);

                        if (!sec.IsSingle)
                            sl.Info.Set("FixEastLower", fixHL);

                        #endregion 東側に梁なし

                        isChanged = true;
                    }

                    // 西側
                    length = "0";
                    depth = "0";
                    if (!(sl.Left == null)) depth = sl.Left.GetLength().ToString("0");

                    j = GetSlabJointBeams(dp, sl, "West");

                    if (j.Count > 0)
                    {
                        #region 西側に梁あり

                        float jh = j[0].Thickness;
                        List<PolygonObject> sll = GetNeighborSlabs(dp, sl, "West", 10);
                        string slab = "梁";

                        if (sll.Count == 0)
                            slab = "端梁";

                        string[] fix = GetFixString(lstFix, "スラブ", "端部", slab,
                            hUpper, strength, fc, jh);

                        string fixHU = slab + "," + length + "," + depth + "," + fix[0];
                        string fixHL = slab + "," + length + "," + depth + "," + fix[1];

                        if (hLower != hUpper)
                        {
                            fix = GetFixString(lstFix, "スラブ", "端部", slab,
                                hLower, strength, fc, jh);

                            fixHL = slab + "," + length + "," + depth + "," + fix[1];
                        }

                        sl.Info.Set("FixWestUpper", fixHU);

                        if (!sec.IsSingle)
                            sl.Info.Set("FixWestLower", fixHL);

                        #endregion 西側に梁あり

                        isChanged = true;
                    }
                    else
                    {
                        #region 西側に梁なし

                        string[] fix = GetFixString(lstFix, "スラブ", "端部",
                            "無し", hUpper, strength, fc);

                        string fixHU = "無し," + length + "," + depth + "," + fix[0];
                        string fixHL = "無し," + length + "," + depth + "," + fix[1];

                        if (hLower != hUpper)
                        {
                            fix = GetFixString(lstFix, "スラブ", "端部",
                                "無し", hLower, strength, fc);

                            fixHL = "無し," + length + "," + depth + "," + fix[1];
                        }

                        sl.Info.Set("FixWestUpper", fixHU);

                        if (!sec.IsSingle)
                            sl.Info.Set("FixWestLower", fixHL);

                        #endregion 西側に梁なし

                        isChanged = true;
                    }

                    // Every side writes at least its upper key, so each slab reaching this point
                    // is counted.
                    if (isChanged) count++;
                }

                return count;
            }
            catch (Exception ex) { throw new ApplicationException(ex.Message + "(" + m_ClassName + ".SetSlabFix)"); }
        }

        /// <summary>
        /// Returns two formatted rules, each as "Type,A,B,C,ReinforcedBar". Entry 0 is the top or
        /// outer bar and entry 1 the bottom or inner bar, as picked by member. The rule is the
        /// first Fix in lstFix whose Member, Position, Destination and Part all match. An entry
        /// stays null when no Fix matches or when lstFix is null.
        /// </summary>
        public string[] GetFixString(List<Fix> lstFix, string member, string position, string destination,
            string bar, string strength, string fc, float BD = 0, bool useBD = false)
        {
            try
            {
                // The caller concatenates these entries onto its own "neighbour,start,end,"
                // prefix, so a missing rule leaves that prefix with nothing after it.
                string[] ans = new string[2];

                string part0 = string.Empty;
                string part1 = string.Empty;

                // Beams and slabs are split into top (上端筋) and bottom (下端筋) bars, walls into outer
                // (外側筋) and inner (内側筋) bars. Any other member, such as "柱", keeps both parts the
                // same, so both lookups return the same entry.
                if (member == "梁" || member == "スラブ")
                {
                    part0 = "上端筋";
                    part1 = "下端筋";
                }
                else if (member == "壁")
                {
                    part0 = "外側筋";
                    part1 = "内側筋";
                }

                if (lstFix != null)
                {
                    // The joint kind handed to the A/B/C calculations is "スラブ" for slabs and "小梁"
                    // for every other member.
                    string joint = "小梁";
                    if (member == "スラブ")
                        joint = "スラブ";

                    // List.Find returns the first match in list order, so when entries are
                    // duplicated, the earlier one wins.
                    Fix fix0 = lstFix.Find(delegate(Fix f) { return f.Member == member
                        && f.Position == position && f.Destination == destination && f.Part == part0; });
                    Fix fix1 = lstFix.Find(delegate(Fix f) { return f.Member == member
                        && f.Position == position && f.Destination == destination && f.Part == part1; });

                    // 上端or外（べた基礎は適用外）
                    if (fix0 != null)
                    {
                        // A, B and C are computed by the Fix entry from the bar, strength,
                        // concrete strength, BD and joint kind.
                        float a = fix0.GetA(bar, strength, fc, BD, joint);
                        float b = fix0.GetB(bar, strength, fc, BD, joint);
                        float c = fix0.GetC(bar, strength, fc, BD, joint);

                        // For entry 0, useBD caps A and B at BD: with BD = 500, A = 800 and B =
                        // 300 become 500 and 300. C is never adjusted.
                        if (useBD)
                        {
                            if (a > BD) a = BD;
                            if (b > BD) b = BD;
                        }

                        ans[0] = fix0.Type
                            + "," + a.ToString()
                            + "," + b.ToString()
                            + "," + c.ToString()
                            + "," + fix0.ReinforcedBar;
                    }

                    // 下端or内（べた基礎は適用外）
                    if (fix1 != null)
                    {
                        float a = fix1.GetA(bar, strength, fc, BD, joint);
                        float b = fix1.GetB(bar, strength, fc, BD, joint);
                        float c = fix1.GetC(bar, strength, fc, BD, joint);

                        // For entry 1, useBD instead replaces every non-zero A or B with BD: with
                        // BD = 500, A = 800 and B = 0 become 500 and 0.
                        if (useBD)
                        {
                            if (a != 0) a = BD;
                            if (b != 0) b = BD;
                        }

                        ans[1] = fix1.Type
                            + "," + a.ToString()
                            + "," + b.ToString()
                            + "," + c.ToString()
                            + "," + fix1.ReinforcedBar;
                    }
                }

                // When member is "柱", the entry 1 computed above is the same rule as entry 0, but
                // it is adjusted by the replace rule rather than the cap.
                return ans;
            }
            catch (Exception ex) { throw new ApplicationException(ex.Message); }
        }

        /// <summary>
        /// Returns the first non-empty Fc among the sections of the given kind. For columns and
        /// beams, only sections whose Floor equals floor are searched. Walls, slabs and footings
        /// ignore floor. An unknown kind or a null list gives string.Empty.
        /// </summary>
        public string GetFc(string part, string floor)
        {
            try
            {
                // The checks are else-if, so an unmatched kind or a null list falls straight
                // through to the empty result.
                if (part == "柱" && m_SecColumns != null)
                {
                    // 柱
                    List<SecColumn> col = m_SecColumns.FindAll(delegate(SecColumn c) { return c.Floor == floor; });

                    // Sections are searched in list order, and those with an empty Fc are passed
                    // over.
                    for (int i = 0; i < col.Count; i++)
                        if (col[i].Fc != string.Empty) return col[i].Fc;
                }
                else if (part == "梁" && m_SecBeams != null)
                {
                    // 梁
                    List<SecBeam> b = m_SecBeams.FindAll(delegate(SecBeam c) { return c.Floor == floor; });

                    for (int i = 0; i < b.Count; i++)
                        if (b[i].Fc != string.Empty) return b[i].Fc;
                }
                else if (part == "壁" && m_SecWalls != null)
                {
                    // 壁
                    for (int i = 0; i < m_SecWalls.Count; i++)
                        if (m_SecWalls[i].Fc != string.Empty) return m_SecWalls[i].Fc;
                }
                else if (part == "スラブ" && m_SecSlabs != null)
                {
                    // スラブ
                    for (int i = 0; i < m_SecSlabs.Count; i++)
                        if (m_SecSlabs[i].Fc != string.Empty) return m_SecSlabs[i].Fc;
                }
                else if (part == "基礎" && m_SecFootings != null)
                {
                    // 基礎
                    for (int i = 0; i < m_SecFootings.Count; i++)
                        if (m_SecFootings[i].Fc != string.Empty) return m_SecFootings[i].Fc;
                }

                // Reached when no section of the kind has an Fc, or when that section list is
                // null.
                return string.Empty;
            }
            catch (Exception ex) { throw new ApplicationException(ex.Message); }
        }
    }
}
