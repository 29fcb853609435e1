/*
 * Fills in bar, concrete, cover and thickness data across the section lists m_SecColumns,
 * m_SecBeams, m_SecWalls, m_SecSlabs and m_SecFootings, and across the points, lines and polygons
 * of a drawing panel. Each setter picks the bar sets a section really uses from its shape,
 * arrangement string or form string, then writes into those sets. The bar setters fill only blank
 * or zero entries, unless an overWrite flag is passed. Each setter returns a count of the sections
 * or drawing objects it changed, and wraps any failure in an ApplicationException. Beam web bars
 * must be set before beam spacing bars, because the spacing count is taken from the web count. The
 * last two methods load correction rows from an XML file and turn them into Fix objects sorted by
 * their Order column.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Xml;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RCD
{
    /// <summary>
    /// Rcd.cs は配筋検討書の基本的処理を行うクラスです
    ///
    /// <history date="2004/4/22">
    ///     Rcd	新規作成
    /// </history>
    /// </summary>
    public partial class Rcd : IDisposable
    {
        /// <summary>
        /// 柱主筋・帯筋設定
        /// </summary>
        /// <param name="main"></param>
        /// <param name="mainNx"></param>
        /// <param name="mainNy"></param>
        /// <param name="band"></param>
        /// <param name="bandShape"></param>
        /// <param name="coreShape"></param>
        /// <param name="bandNx"></param>
        /// <param name="bandNy"></param>
        /// <param name="bandPitch"></param>
        /// <returns></returns>
        public int SetColumnBar(Rebar main, int mainNx, int mainNy,
                                Rebar band, string bandShape, string coreShape, int bandNx, int bandNy, float bandPitch)
        {
            // Gives every column section the supplied main and band bar data wherever its own data
            // is missing. Existing values are never overwritten. The result counts sections, not
            // bar sets, so a column with both a base and a top set that were both filled still
            // adds only 1.
            try
            {
                int setCount = 0;
                if (m_SecColumns != null)
                {
                    for (int i = 0; i < m_SecColumns.Count; i++)
                    {
                        bool isSet = false;
                        SecColumn sec = m_SecColumns[i];

                        // Most columns keep a single arrangement in sec.Bar. When
                        // IsSameBarArrangement is false, the base and top arrangements are filled
                        // separately, and sec.Bar itself is left untouched.
                        BarColumn[] bars = new BarColumn[] { sec.Bar }; // 竪・帯配筋データ取得
                        if (!sec.IsSameBarArrangement)
                            bars = new BarColumn[] { sec.BaseBar, sec.TopBar };

                        for (int j = 0; j < bars.Length; j++)
                        {
                            // Rectangular sections keep separate X and Y counts
                            // (NofMainX1/NofMainY1, NofBandX/NofBandY). Every other shape uses one
                            // count, so mainNy and bandNy are ignored there, and mainNx and bandNx
                            // supply the single counts.
                            if (sec.Shape == "矩形")
                            {
                                // A set counts as missing when the bar name is empty or either
                                // count is zero. A set with bar "D22" but NofMainY1 = 0 is
                                // replaced in full, bar and both counts together.
                                if (bars[j].MainBar.Bar == string.Empty || bars[j].NofMainX1 == 0 || bars[j].NofMainY1 == 0)
                                {
                                    bars[j].MainBar = main.Clone();
                                    bars[j].NofMainX1 = mainNx;
                                    bars[j].NofMainY1 = mainNy;
                                    isSet = true;
                                }
                                // The band data is checked apart from the main data, so a section
                                // with main bars already set can still receive band bars here and
                                // be counted.
                                if (bars[j].BandBar.Bar == string.Empty || bars[j].NofBandX == 0 || bars[j].NofBandY == 0)
                                {
                                    bars[j].BandBar = band.Clone();
                                    bars[j].BandShape = bandShape;
                                    bars[j].CoreShape = coreShape;
                                    bars[j].NofBandX = bandNx;
                                    bars[j].NofBandY = bandNy;
                                    bars[j].BandPitch = bandPitch;
                                    isSet = true;
                                }
                            }
                            else
                            {
                                // Non-rectangular branch: the same missing-data test, using the
                                // single NofMain and NofBand counts.
                                if (bars[j].MainBar.Bar == string.Empty || bars[j].NofMain == 0)
                                {
                                    bars[j].MainBar = main.Clone();
                                    bars[j].NofMain = mainNx;
                                    isSet = true;
                                }
                                if (bars[j].BandBar.Bar == string.Empty || bars[j].NofBand == 0)
                                {
                                    bars[j].BandBar = band.Clone();
                                    bars[j].BandShape = bandShape;
                                    bars[j].CoreShape = coreShape;
                                    bars[j].NofBand = bandNx;
                                    bars[j].BandPitch = bandPitch;
                                    isSet = true;
                                }
                            }
                        }

                        // isSet turns true if any bar set of this section received main or band
                        // data. The section then adds exactly one to the total.
                        if (isSet)
                            setCount++;
                    }
                }

                return setCount;
            }
            catch (Exception ex)
            {
                // Only the message text is carried into the new exception, with the class and
                // method name added in brackets. Callers see an ApplicationException whatever the
                // original type was.
                throw new ApplicationException(ex.Message + "(" + m_ClassName + ".SetColumnBar)");
            }
        }

        /// <summary>
        /// 梁主筋・あばら筋設定
        /// </summary>
        /// <param name="main"></param>
        /// <param name="mainTop"></param>
        /// <param name="mainBottom"></param>
        /// <param name="stirrup"></param>
        /// <param name="stirrupN"></param>
        /// <returns></returns>
        public int SetBeamBar(Rebar main, int mainTop, int mainBottom,
                              Rebar stirrup, string stirrupShape, string coreShape, int stirrupN, float stirrupPitch)
        {
            // Gives every beam section the supplied main and stirrup data wherever it is missing,
            // and returns how many sections changed. Existing values are kept.
            try
            {
                int setCount = 0;
                if (m_SecBeams != null)
                {
                    for (int i = 0; i < m_SecBeams.Count; i++)
                    {
                        bool isSet = false;
                        SecBeam sec = m_SecBeams[i];

                        BarBeam[] bars = new BarBeam[] { sec.Bar };
                        // The Section text decides how many positions a beam has. If it contains
                        // "２種配筋", the start and end are filled. If it contains "３種配筋", the start,
                        // centre and end are filled. Otherwise only sec.Bar is filled. The
                        // full-width digits must match exactly, and the "２種配筋" test wins if both
                        // markers appear.
                        if (sec.Section.IndexOf("２種配筋") != -1)
                            bars = new BarBeam[] { sec.BarStart, sec.BarEnd };
                        else if (sec.Section.IndexOf("３種配筋") != -1)
                            bars = new BarBeam[] { sec.BarStart, sec.BarCenter, sec.BarEnd };

                        for (int j = 0; j < bars.Length; j++)
                        {
                            // Main bars count as missing when the name is empty or the top or
                            // bottom count is zero. The replacement sets both counts together:
                            // mainTop goes to NofMainTop1 and mainBottom to NofMainBottom1.
                            if (bars[j].MainBar.Bar == string.Empty || bars[j].NofMainTop1 == 0 || bars[j].NofMainBottom1 == 0)
                            {
                                bars[j].MainBar = main.Clone();
                                bars[j].NofMainTop1 = mainTop;
                                bars[j].NofMainBottom1 = mainBottom;
                                isSet = true;
                            }
                            // Unlike the main-bar test, a zero StirrupPitch alone also triggers a
                            // refill. It replaces the stirrup bar, its shape, coreShape, count and
                            // pitch in one step.
                            if (bars[j].StirrupBar.Bar == string.Empty || bars[j].NofStirrup == 0 || bars[j].StirrupPitch == 0)
                            {
                                bars[j].StirrupBar = stirrup.Clone();
                                bars[j].StirrupShape = stirrupShape;
                                bars[j].CoreShape = coreShape;
                                bars[j].NofStirrup = stirrupN;
                                bars[j].StirrupPitch = stirrupPitch;
                                isSet = true;
                            }
                        }

                        // One increment per beam section, however many of its two or three
                        // positions were filled.
                        if (isSet)
                            setCount++;
                    }
                }

                return setCount;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message + "(" + m_ClassName + ".SetBeamBar)");
            }
        }

        /// <summary>
        /// 壁縦筋設定
        /// </summary>
        /// <param name="vBar"></param>
        /// <param name="vPitch"></param>
        /// <param name="hBar"></param>
        /// <param name="hPitch"></param>
        /// <returns></returns>
        public int SetWallBar(Rebar vBar, float vPitch, Rebar hBar, float hPitch)
        {
            // Gives each wall section vertical and horizontal bar names, strengths and pitches
            // wherever they are blank or have zero pitch. Returns the number of sections changed.
            try
            {
                int setCount = 0;
                if (m_SecWalls != null)
                {
                    for (int i = 0; i < m_SecWalls.Count; i++)
                    {
                        bool isSet = false;
                        SecWall sec = m_SecWalls[i];

                        Rebar[] vbars = new Rebar[] { sec.Bar.BarV };
                        // BarForm picks the bar slots to fill. "ﾓﾁｱﾐ内外" gives an outer and an
                        // inner slot. "分割" gives three outer and three inner slots (bottom, middle
                        // and top for vertical bars). Any other value uses the single BarV slot.
                        if (sec.BarForm == "ﾓﾁｱﾐ内外")
                            vbars = new Rebar[] { sec.Bar.BarVOuter, sec.Bar.BarVInner };
                        else if (sec.BarForm == "分割")
                            vbars = new Rebar[] { sec.Bar.BarVOuterBottom, sec.Bar.BarVOuterMiddle, sec.Bar.BarVOuterTop,
                                                  sec.Bar.BarVInnerBottom, sec.Bar.BarVInnerMiddle, sec.Bar.BarVInnerTop };

                        Rebar[] hbars = new Rebar[] { sec.Bar.BarH };
                        // The horizontal slots follow the same BarForm rule. "分割" splits them into
                        // start, middle and end on each face, instead of bottom, middle and top.
                        if (sec.BarForm == "ﾓﾁｱﾐ内外")
                            hbars = new Rebar[] { sec.Bar.BarHOuter, sec.Bar.BarHInner };
                        else if (sec.BarForm == "分割")
                            hbars = new Rebar[] { sec.Bar.BarHOuterStart, sec.Bar.BarHOuterMiddle, sec.Bar.BarHOuterEnd,
                                                  sec.Bar.BarHInnerStart, sec.Bar.BarHInnerMiddle, sec.Bar.BarHInnerEnd };

                        for (int j = 0; j < vbars.Length; j++)
                        {
                            // A slot is filled when its bar name is empty or its pitch is zero.
                            // Filled slots are left as they are.
                            if (vbars[j].Bar == string.Empty || vbars[j].Pitch == 0)
                            {
                                // Bar and Strength are written onto the element itself, not by
                                // replacing it. Assigning a new value to vbars[j] would only
                                // change the local array slot, not the property reached through
                                // sec.Bar.
                                vbars[j].Bar = vBar.Bar; vbars[j].Strength = vBar.Strength;
                                vbars[j].Pitch = vPitch;
                                isSet = true;
                            }
                        }

                        for (int j = 0; j < hbars.Length; j++)
                        {
                            if (hbars[j].Bar == string.Empty || hbars[j].Pitch == 0)
                            {
                                hbars[j].Bar = hBar.Bar; hbars[j].Strength = hBar.Strength;
                                hbars[j].Pitch = hPitch;
                                isSet = true;
                            }
                        }

                        // Vertical and horizontal fills both set the same flag, so a wall adds one
                        // to the count even when both directions were filled.
                        if (isSet)
                            setCount++;
                    }
                }

                return setCount;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message + "(" + m_ClassName + ".SetWallBar)");
            }
        }

        /// <summary>
        /// ｽﾗﾌﾞ配筋設定
        /// </summary>
        /// <param name="sBar"></param>
        /// <param name="sPitch"></param>
        /// <param name="lBar"></param>
        /// <param name="lPitch"></param>
        /// <returns></returns>
        public int SetSlabBar(Rebar sBar, float sPitch, Rebar lBar, float lPitch)
        {
            // Fills the four slab layers (upper and lower, in each of two directions) wherever a
            // bar name is blank or a pitch is zero. Returns the number of slab sections changed.
            try
            {
                int setCount = 0;
                if (m_SecSlabs != null)
                {
                    for (int i = 0; i < m_SecSlabs.Count; i++)
                    {
                        bool isSet = false;
                        SecSlab sec = m_SecSlabs[i];

                        // BarForm picks the bar sets. "標準" uses BarEdge, BarEnd and BarCenter.
                        // "1方向2分割" uses BarBase, BarTip and BarTransverse. Any other value uses
                        // BarDouble alone.
                        BarSlab[] bars = new BarSlab[] { sec.BarDouble };
                        if (sec.BarForm == "標準")
                            bars = new BarSlab[] { sec.BarEdge, sec.BarEnd, sec.BarCenter };
                        else if (sec.BarForm == "1方向2分割")
                            bars = new BarSlab[] { sec.BarBase, sec.BarTip, sec.BarTransverse };

                        for (int j = 0; j < bars.Length; j++)
                        {
                            // SUpper and SLower both take sBar with sPitch, and LUpper and LLower
                            // both take lBar with lPitch. Each of the four layers is tested on its
                            // own, so a set whose lower layers are already filled keeps them.
                            if (bars[j].SUpper.Bar == string.Empty || bars[j].SUpper.Pitch == 0)
                            {
                                bars[j].SUpper = sBar.Clone();
                                // The pitch is written after the assignment from Clone, so sPitch
                                // always replaces whatever pitch came with sBar.
                                bars[j].SUpper.Pitch = sPitch;
                                isSet = true;
                            }
                            if (bars[j].SLower.Bar == string.Empty || bars[j].SLower.Pitch == 0)
                            {
                                bars[j].SLower = sBar.Clone();
                                bars[j].SLower.Pitch = sPitch;
                                isSet = true;
                            }
                            if (bars[j].LUpper.Bar == string.Empty || bars[j].LUpper.Pitch == 0)
                            {
                                bars[j].LUpper = lBar.Clone();
                                bars[j].LUpper.Pitch = lPitch;
                                isSet = true;
                            }
                            if (bars[j].LLower.Bar == string.Empty || bars[j].LLower.Pitch == 0)
                            {
                                bars[j].LLower = lBar.Clone();
                                bars[j].LLower.Pitch = lPitch;
                                isSet = true;
                            }
                        }

                        if (isSet)
                            setCount++;
                    }
                }

                return setCount;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message + "(" + m_ClassName + ".SetSlabBar)");
            }
        }

        /// <summary>
        /// 柱幅止め筋設定
        /// </summary>
        /// <param name="rebar"></param>
        /// <param name="shape"></param>
        /// <param name="pitch"></param>
        /// <param name="overWrite"></param>
        /// <returns></returns>
        public int SetColumnSpacingBar(Rebar rebar, string shape, float pitch, bool overWrite)
        {
            // Adds column spacing bars in the X and Y directions, but only where GetNofCoreBar
            // reports zero core bars for that direction. Without overWrite, a direction that
            // already has a spacing count is kept.
            try
            {
                int setCount = 0;
                if (m_SecColumns != null)
                {
                    for (int i = 0; i < m_SecColumns.Count; i++)
                    {
                        bool isSet = false;
                        SecColumn sec = m_SecColumns[i];

                        BarColumn[] bars = new BarColumn[] { sec.Bar };
                        if (!sec.IsSameBarArrangement)
                            bars = new BarColumn[] { sec.BaseBar, sec.TopBar };

                        for (int j = 0; j < bars.Length; j++)
                        {
                            BarColumn bar = bars[j];
                            // Every set other than sec.TopBar is treated as a bottom set. This
                            // includes sec.Bar when the column has one arrangement, so the core
                            // counts for such columns come from GetNofCoreBar(true).
                            bool isBottom = (bar != sec.TopBar);
                            int[] nofCore = sec.GetNofCoreBar(isBottom);

                            // nofCore[0] is read as the X-direction core count and nofCore[1] as
                            // the Y direction. Spacing bars go only into a direction whose entry
                            // is 0.
                            if (nofCore[0] == 0)
                            {
                                if (overWrite || bar.NofSpacingX == 0)
                                {
                                    // Each section gets its own Rebar, so a later edit of one
                                    // section's bar leaves the others as they are.
                                    bar.SpacingBar = new Rebar(rebar.Bar, rebar.Strength);
                                    bar.SpacingShape = shape;
                                    bar.SpacingPitch = pitch;
                                    // The count is fixed at 1 for the direction, however deep the
                                    // column is.
                                    bar.NofSpacingX = 1;
                                    isSet = true;
                                }
                            }

                            if (nofCore[1] == 0)
                            {
                                if (overWrite || bar.NofSpacingY == 0)
                                {
                                    // Both directions write the same SpacingBar, SpacingShape and
                                    // SpacingPitch fields. When X and Y both qualify, the Y block
                                    // runs last, and only NofSpacingX and NofSpacingY stay
                                    // separate.
                                    bar.SpacingBar = rebar.Clone();
                                    bar.SpacingShape = shape;
                                    bar.SpacingPitch = pitch;
                                    bar.NofSpacingY = 1;
                                    isSet = true;
                                }
                            }
                        }

                        if (isSet)
                            setCount++;
                    }
                }

                return setCount;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message + "(" + m_ClassName + ".SetColumnSpacingBar)");
            }
        }

        /// <summary>
        /// 梁腹筋設定
        /// </summary>
        /// <param name="rebar"></param>
        /// <param name="beamMinHeight"></param>
        /// <param name="pitch"></param>
        /// <param name="overWrite"></param>
        /// <returns></returns>
        public int SetBeamWebBar(Rebar rebar, float beamMinHeight, float pitch, bool overWrite)
        {
            // Sets beam web bars from each position's own depth. A position gets web bars only if
            // it is deeper than beamMinHeight and at least one bar layer fits at the given pitch.
            try
            {
                int setCount = 0;
                if (m_SecBeams != null)
                {
                    for (int i = 0; i < m_SecBeams.Count; i++)
                    {
                        bool isSet = false;
                        SecBeam sec = m_SecBeams[i];

                        BarBeam[] bars = new BarBeam[] { sec.Bar };
                        // depth runs in parallel with bars, so depth[j] is the height of the
                        // section size for the same position (start, centre or end) as bars[j].
                        float[] depth = new float[] { sec.Size.Height };
                        if (sec.Section.IndexOf("２種配筋") != -1)
                        {
                            bars = new BarBeam[] { sec.BarStart, sec.BarEnd };
                            depth = new float[] { sec.SizeStart.Height, sec.SizeEnd.Height };
                        }
                        else if (sec.Section.IndexOf("３種配筋") != -1)
                        {
                            bars = new BarBeam[] { sec.BarStart, sec.BarCenter, sec.BarEnd };
                            depth = new float[] { sec.SizeStart.Height, sec.SizeCenter.Height, sec.SizeEnd.Height };
                        }

                        for (int j = 0; j < bars.Length; j++)
                        {
                            BarBeam bar = bars[j];
                            float h = depth[j];

                            // The test is strictly greater than, so a beam whose height equals
                            // beamMinHeight gets no web bars.
                            if (h > beamMinHeight)
                            {
                                // n is the number of intermediate rows at spacing pitch. Example:
                                // h = 1000 and pitch = 300 give n = 3.
                                int n = (int)(h / pitch);
                                // When the pitch divides the depth exactly, the last row would sit
                                // on the face, so it is dropped. Example: h = 900 and pitch = 300
                                // give 3, then 2.
                                if (h % pitch == 0) n--;
                                if (n > 0)
                                {
                                    // Without overWrite, a position that already has web bars
                                    // keeps them. A qualifying position with NofWeb = 0 is always
                                    // filled.
                                    if (overWrite || bar.NofWeb == 0)
                                    {
                                        bar.WebBar = rebar.Clone();
                                        // Each row has one bar on each side face, so NofWeb is
                                        // twice the row count. The 900/300 example gives NofWeb =
                                        // 4.
                                        bar.NofWeb = 2 * n;
                                        isSet = true;
                                    }
                                }
                            }
                        }

                        if (isSet)
                            setCount++;
                    }
                }

                return setCount;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message + "(" + m_ClassName + ".SetBeamWebBar)");
            }
        }

        /// <summary>
        /// 梁幅止め筋設定
        /// </summary>
        /// <param name="rebar"></param>
        /// <param name="shape"></param>
        /// <param name="pitch"></param>
        /// <param name="overWrite"></param>
        /// <returns></returns>
        public int SetBeamSpacingBar(Rebar rebar, string shape, float pitch, bool overWrite)
        {
            // Adds beam spacing bars to every position that already has web bars. SetBeamWebBar
            // must run first, because a position with NofWeb = 0 is skipped here.
            try
            {
                int setCount = 0;
                if (m_SecBeams != null)
                {
                    for (int i = 0; i < m_SecBeams.Count; i++)
                    {
                        bool isSet = false;
                        SecBeam sec = m_SecBeams[i];

                        BarBeam[] bars = new BarBeam[] { sec.Bar };
                        if (sec.Section.IndexOf("２種配筋") != -1)
                            bars = new BarBeam[] { sec.BarStart, sec.BarEnd };
                        else if (sec.Section.IndexOf("３種配筋") != -1)
                            bars = new BarBeam[] { sec.BarStart, sec.BarCenter, sec.BarEnd };

                        for (int j = 0; j < bars.Length; j++)
                        {
                            BarBeam bar = bars[j];

                            if (bar.NofWeb > 0)
                            {
                                if (overWrite || bar.NofSpacing == 0)
                                {
                                    bar.SpacingBar = rebar.Clone();
                                    bar.SpacingShape = shape;
                                    bar.SpacingPitch = pitch;
                                    // One spacing bar per web row: NofWeb = 4 gives NofSpacing =
                                    // 2. NofWeb being twice the row count keeps this division
                                    // exact.
                                    bar.NofSpacing = bar.NofWeb / 2;
                                    isSet = true;
                                }
                            }
                        }

                        if (isSet)
                            setCount++;
                    }
                }

                return setCount;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message + "(" + m_ClassName + ".SetBeamSpacingBar)");
            }
        }

        /// <summary>
        /// 壁端部小柱縦筋設定
        /// </summary>
        /// <param name="dp"></param>
        /// <param name="rebar"></param>
        /// <param name="pitch"></param>
        /// <param name="length"></param>
        /// <param name="overWrite"></param>
        /// <returns></returns>
        public int SetWallEdgeBar(SYRALIO.DrawingPanel dp, Rebar rebar, string pitch, float length, bool overWrite)
        {
            // Stores edge bar data on wall lines that have openings, or where IsWallEndNothing
            // returns true for the start or end flag. The count is of drawing lines, not wall
            // sections.
            try
            {
                int setCount = 0;
                for (int i = 0; i < dp.Lines.Count; i++)
                {
                    // Wall lines are found by "Wall_" anywhere in the layer name, so the floor
                    // suffix plays no part here and all floors are covered.
                    if (dp.Lines[i].Layer.IndexOf("Wall_") != -1) // 壁線
                    {
                        SYRALIO.LineObject line = dp.Lines[i];
                        if (line.Opens.Count > 0 ||
                            IsWallEndNothing(dp, line, true) || IsWallEndNothing(dp, line, false))
                        {
                            // Without overWrite, a line that already has an "Edge" entry is kept.
                            // Its existing value is not inspected.
                            if (overWrite || !line.Info.ContainsKey("Edge"))
                            {
                                StringBuilder sb = new StringBuilder();
                                // One group holds four comma-separated fields: bar, strength,
                                // length and pitch. pitch is a string passed in, so it is stored
                                // as given. Example: bar "D13", strength "S", length 600 and pitch
                                // "P" give "D13,S,600,P".
                                string s = rebar.Bar + "," + rebar.Strength + "," + length.ToString() + "," + pitch;
                                // The same group is written four times, separated by '|' with no
                                // trailing separator, for example "g|g|g|g".
                                for (int j = 0; j < 4; j++)
                                {
                                    sb.Append(s);
                                    if (j < 3) sb.Append("|");
                                }
                                line.Info.Set("Edge", sb.ToString());
                                setCount++;
                            }
                        }
                    }
                }

                return setCount;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message + "(" + m_ClassName + ".SetWallEdgeBar)");
            }
        }

        /// <summary>
        /// 壁開口補強筋設定
        /// </summary>
        /// <param name="dp"></param>
        /// <param name="rebar"></param>
        /// <param name="nofBar"></param>
        /// <param name="length"></param>
        /// <param name="overWrite"></param>
        /// <returns></returns>
        public int SetWallOpenBar(SYRALIO.DrawingPanel dp, Rebar rebar, int nofBar, string length, bool overWrite)
        {
            // Writes opening reinforcement counts and lengths into each opening's Tag on the wall
            // lines. The count is of wall lines that had at least one opening updated.
            try
            {
                int setCount = 0;
                for (int i = 0; i < dp.Lines.Count; i++)
                {
                    if (dp.Lines[i].Layer.IndexOf("Wall_") != -1) // 壁線
                    {
                        bool isSet = false;
                        SYRALIO.LineObject line = dp.Lines[i];

                        // 片配筋、コンクリート設定
                        bool isSingle = false;
                        // These defaults stand when no wall section is found for the line, or when
                        // that section's Fc is empty. The concrete grade then passed to GetL2 is
                        // "FC24".
                        string fc = "FC24";
                        SecWall sec = GetSecWall(line);
                        if (sec != null)
                        {
                            isSingle = sec.IsSingle;
                            if (sec.Fc != string.Empty)
                                fc = sec.Fc;
                        }

                        for (int j = 0; j < line.Opens.Count; j++)
                        {
                            SYRALIO.OpenObject open = line.Opens[j]; // 開口
                            // A usable Tag has exactly five '|'-separated parts. Part 0 is kept,
                            // part 1 holds "x,y,width,height", and parts 2 to 4 hold the vertical,
                            // horizontal and diagonal bar groups. Tags with another number of
                            // parts are skipped untouched.
                            string[] str = open.Tag.Split('|');
                            if (str.Length == 5)
                            {
                                string[] locate = str[1].Split(',');
                                // Only width and height are used below. The position values are
                                // still parsed, so a non-numeric entry among the first two fields
                                // throws and aborts the whole call.
                                float posX = Convert.ToSingle(locate[0]);
                                float posY = Convert.ToSingle(locate[1]);
                                float width = Convert.ToSingle(locate[2]);
                                float height = Convert.ToSingle(locate[3]);

                                // 補強筋数
                                int nvo = nofBar;   // 縦筋外側
                                int nho = nofBar;   // 横筋外側
                                int noo = nofBar;   // 斜め筋外側
                                // Halving uses integer division on each count: nofBar = 3 gives 1
                                // for a wall section marked IsSingle, and 4 gives 2.
                                if (isSingle) // 片配筋の場合
                                {
                                    nvo /= 2;
                                    nho /= 2;
                                    noo /= 2;
                                }

                                // 補強筋長さ
                                float vLength = 0;
                                float hLength = 0;
                                float oLength = 0;
                                // With "L2", the vertical and horizontal bars span the opening
                                // plus GetL2's value at each end, and the diagonal bar is two such
                                // lengths. Example: height 1000, width 800 and l2 = 400 give 1800,
                                // 1600 and 800.
                                if (length == "L2")
                                {
                                    float l2 = GetL2(rebar.Bar, rebar.Strength, fc, false);
                                    vLength = height + 2 * l2;
                                    hLength = width + 2 * l2;
                                    oLength = 2 * l2;
                                }
                                else if (Microsoft.VisualBasic.Information.IsNumeric(length))
                                {
                                    // A numeric length string is used as is for all three bar
                                    // kinds. Any value that is neither "L2" nor numeric leaves all
                                    // three lengths at 0.
                                    vLength = Convert.ToSingle(length);
                                    hLength = Convert.ToSingle(length);
                                    oLength = Convert.ToSingle(length);
                                }

                                // 補強筋設置
                                string[] bars = str[2].Split(',');
                                // bars[1] is the bar-name field of the existing vertical group.
                                // Without overWrite, an opening whose vertical group already names
                                // a bar is left alone. A group with no comma throws here.
                                if (overWrite || bars[1] == string.Empty)
                                {
                                    string bDataY = nvo.ToString() + "," + rebar.Bar + "," + rebar.Strength + "," + vLength.ToString();
                                    string bDataX = nho.ToString() + "," + rebar.Bar + "," + rebar.Strength + "," + hLength.ToString();
                                    string bDataO = noo.ToString() + "," + rebar.Bar + "," + rebar.Strength + "," + oLength.ToString();
                                    // The Tag is rebuilt from parts 0 and 1 unchanged, followed by
                                    // three "count,bar,strength,length" groups in vertical,
                                    // horizontal and diagonal order.
                                    string sb = str[0] + "|" + str[1] + "|" + bDataY + "|" + bDataX + "|" + bDataO;
                                    open.Tag = sb.ToString();

                                    isSet = true;
                                }
                            }
                        }

                        if (isSet)
                            setCount++;
                    }
                }

                return setCount;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message + "(" + m_ClassName + ".SetWallOpenBar)");
            }
        }

        /// <summary>
        /// 基礎上端筋設定
        /// </summary>
        /// <param name="rebar"></param>
        /// <param name="shape"></param>
        /// <param name="hookLength"></param>
        /// <param name="overWrite"></param>
        /// <returns></returns>
        public int SetFootingTopBar(Rebar rebar, string shape, float hookLength, bool overWrite)
        {
            // Sets footing top bars in X and Y from the supplied bar. Each direction takes its bar
            // count from the bottom bar of the same direction. Without overWrite, a direction with
            // a named top bar is kept.
            try
            {
                int setCount = 0;
                if (m_SecFootings != null)
                {
                    for (int i = 0; i < m_SecFootings.Count; i++)
                    {
                        bool isSet = false;
                        SecFooting sec = m_SecFootings[i];

                        BarFooting bar = sec.Bar;
                        if (overWrite || bar.TopBarX.Bar == string.Empty)
                        {
                            // Diameters of both bottom layers and of the new top bar are all
                            // subtracted in the height formula below.
                            float dbx = GetBarDiameter(sec.Bar.BottomBarX.Bar, true, false);
                            float dby = GetBarDiameter(sec.Bar.BottomBarY.Bar, true, false);
                            float dt = GetBarDiameter(rebar.Bar, true, false);

                            bar.TopBarX = rebar.Clone();
                            // N is copied from the bottom bar of the same direction, so the top
                            // and bottom layers in X always end up with equal counts.
                            bar.TopBarX.N = sec.Bar.BottomBarX.N;
                            bar.TopBarShapeX = shape;
                            // For "コ形" and "Ｃ形" bars, the bend height is the footing depth less
                            // the top and bottom covers and the three bar diameters. Example:
                            // Depth 800, Kt 70, Kb 70 and diameters 19, 19 and 16 give 606. Other
                            // shapes keep their previous height.
                            if (shape == "コ形" || shape == "Ｃ形")
                                bar.TopBarHeightX = sec.Size.Depth - sec.Kt - sec.Kb - dbx - dby - dt;
                            // The hook length is written only for "Ｃ形". Any other shape keeps
                            // whatever hook length was stored before.
                            if (shape == "Ｃ形")
                                bar.TopBarHookLengthX = hookLength;

                            isSet = true;
                        }

                        // The Y direction repeats the X steps using BottomBarY.N. Its height
                        // formula is the same, because it subtracts the same two bottom diameters.
                        if (overWrite || bar.TopBarY.Bar == string.Empty)
                        {
                            float dbx = GetBarDiameter(sec.Bar.BottomBarX.Bar, true, false);
                            float dby = GetBarDiameter(sec.Bar.BottomBarY.Bar, true, false);
                            float dt = GetBarDiameter(rebar.Bar, true, false);

                            bar.TopBarY = rebar.Clone();
                            bar.TopBarY.N = sec.Bar.BottomBarY.N;
                            bar.TopBarShapeY = shape;
                            if (shape == "コ形" || shape == "Ｃ形")
                                bar.TopBarHeightY = sec.Size.Depth - sec.Kt - sec.Kb - dbx - dby - dt;
                            if (shape == "Ｃ形")
                                bar.TopBarHookLengthY = hookLength;

                            isSet = true;
                        }

                        if (isSet)
                            setCount++;
                    }
                }

                return setCount;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message + "(" + m_ClassName + ".SetFootingTopBar)");
            }
        }

        /// <summary>
        /// Fc設定
        /// </summary>
        /// <param name="part"></param>
        /// <param name="lstFc"></param>
        /// <returns></returns>
        public int SetFc(string part, List<string[]> lstFc)
        {
            // Assigns concrete strengths by member kind. Each lstFc entry is read as [0] floor and
            // [1] strength. The result is the number of distinct sections changed, not the number
            // of assignments.
            try
            {
                // A section hit by several entries is stored once in the set, so the returned
                // count cannot exceed the number of sections in the list.
                HashSet<object> changed = new HashSet<object>();
                for (int i = 0; i < lstFc.Count; i++)
                {
                    string[] fcData = lstFc[i];

                    // part must match one of the labels exactly. Any other label, or a null list,
                    // changes nothing and returns 0.
                    if (part == "柱" && m_SecColumns != null)
                    {
                        // 指定階にあるSecColumnクラスリストを抽出
                        List<SecColumn> columns = m_SecColumns.FindAll(delegate (SecColumn c) { return c.Floor == fcData[0]; });

                        // Fc強度設定
                        for (int j = 0; j < columns.Count; j++)
                        {
                            columns[j].Fc = fcData[1];
                            // Each section counts once, however many entries set it.
                            changed.Add(columns[j]);
                        }
                    }
                    else if (part == "梁" && m_SecBeams != null)
                    {
                        // 指定階にあるSecBeamクラスリストを抽出
                        List<SecBeam> beams = m_SecBeams.FindAll(delegate (SecBeam b) { return b.Floor == fcData[0]; });

                        // Fc強度設定
                        for (int j = 0; j < beams.Count; j++)
                        {
                            beams[j].Fc = fcData[1];
                            changed.Add(beams[j]);
                        }
                    }
                    else if (part == "壁" && m_SecWalls != null)
                    {
                        // Fc強度設定
                        for (int j = 0; j < m_SecWalls.Count; j++)
                        {
                            // Walls, slabs and footings are not filtered by fcData[0]. Every
                            // section takes each entry's strength in turn, so after the loop they
                            // all hold the last entry's fcData[1].
                            m_SecWalls[j].Fc = fcData[1];
                            changed.Add(m_SecWalls[j]);
                        }
                    }
                    else if (part == "スラブ" && m_SecSlabs != null)
                    {
                        // Fc強度設定
                        for (int j = 0; j < m_SecSlabs.Count; j++)
                        {
                            m_SecSlabs[j].Fc = fcData[1];
                            changed.Add(m_SecSlabs[j]);
                        }
                    }
                    else if (part == "基礎" && m_SecFootings != null)
                    {
                        // Fc強度設定
                        for (int j = 0; j < m_SecFootings.Count; j++)
                        {
                            m_SecFootings[j].Fc = fcData[1];
                            changed.Add(m_SecFootings[j]);
                        }
                    }
                }

                return changed.Count;
            }
            catch (Exception ex)
            {
                // Unlike the bar setters, this wrapper adds no class or method name to the
                // message.
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 強度設定
        /// </summary>
        /// <param name="part"></param>
        /// <param name="lstStrength"></param>
        /// <returns></returns>
        public int SetStrength(string part, List<string[]> lstStrength)
        {
            // Updates bar strengths by bar name. Each entry is read as [0] bar name, then
            // strengths for main, band or stirrup, web, and spacing. An entry shorter than five
            // elements throws and aborts the call.
            try
            {
                HashSet<object> changed = new HashSet<object>();
                for (int i = 0; i < lstStrength.Count; i++)
                {
                    string[] data = lstStrength[i];
                    string bar = data[0];
                    string mainStrength = data[1];
                    string bandStrength = data[2];
                    string webStrength = data[3];
                    string spacingStrength = data[4];

                    if (part == "柱" && m_SecColumns != null)
                    {
                        for (int j = 0; j < m_SecColumns.Count; j++)
                        {
                            bool isSet = false;
                            SecColumn sec = m_SecColumns[j];

                            BarColumn[] bars = new BarColumn[] { sec.Bar };
                            if (!sec.IsSameBarArrangement)
                                bars = new BarColumn[] { sec.BaseBar, sec.TopBar };

                            for (int k = 0; k < bars.Length; k++)
                            {
                                // Each bar slot of a section is compared with the entry's bar name
                                // on its own, so one entry can set the main, band and spacing
                                // strengths of the same set.
                                if (bars[k].MainBar.Bar == bar)
                                {
                                    bars[k].MainBar.Strength = mainStrength;
                                    isSet = true;
                                }
                                if (bars[k].BandBar.Bar == bar)
                                {
                                    bars[k].BandBar.Strength = bandStrength;
                                    isSet = true;
                                }
                                // For columns, the spacing bar takes data[3], the value used for
                                // web bars on beams. data[4] is not used for columns.
                                if (bars[k].SpacingBar.Bar == bar)
                                {
                                    bars[k].SpacingBar.Strength = webStrength;
                                    isSet = true;
                                }
                            }

                            if (isSet)
                                changed.Add(sec);
                        }
                    }
                    else if (part == "梁" && m_SecBeams != null)
                    {
                        for (int j = 0; j < m_SecBeams.Count; j++)
                        {
                            bool isSet = false;
                            SecBeam sec = m_SecBeams[j];

                            BarBeam[] bars = new BarBeam[] { sec.Bar };
                            if (sec.Section.IndexOf("２種配筋") != -1)
                                bars = new BarBeam[] { sec.BarStart, sec.BarEnd };
                            else if (sec.Section.IndexOf("３種配筋") != -1)
                                bars = new BarBeam[] { sec.BarStart, sec.BarCenter, sec.BarEnd };

                            for (int k = 0; k < bars.Length; k++)
                            {
                                if (bars[k].MainBar.Bar == bar)
                                {
                                    bars[k].MainBar.Strength = mainStrength;
                                    isSet = true;
                                }
                                if (bars[k].StirrupBar.Bar == bar)
                                {
                                    bars[k].StirrupBar.Strength = bandStrength;
                                    isSet = true;
                                }
                                if (bars[k].WebBar.Bar == bar)
                                {
                                    bars[k].WebBar.Strength = webStrength;
                                    isSet = true;
                                }
                                // Beams are the only member kind that reads data[4], for their
                                // spacing bars.
                                if (bars[k].SpacingBar.Bar == bar)
                                {
                                    bars[k].SpacingBar.Strength = spacingStrength;
                                    isSet = true;
                                }
                            }

                            if (isSet)
                                changed.Add(sec);
                        }
                    }
                    else if (part == "壁" && m_SecWalls != null)
                    {
                        for (int j = 0; j < m_SecWalls.Count; j++)
                        {
                            SecWall sec = m_SecWalls[j];
                            // Walls ignore the bar name: every wall section gets data[1] for each
                            // entry and is counted. With several entries, the last entry's main
                            // strength is what stays.
                            sec.BarStrength = mainStrength;
                            changed.Add(sec);
                        }
                    }
                    else if (part == "スラブ" && m_SecSlabs != null)
                    {
                        for (int j = 0; j < m_SecSlabs.Count; j++)
                        {
                            SecSlab sec = m_SecSlabs[j];
                            sec.BarStrength = mainStrength;
                            changed.Add(sec);
                        }
                    }
                    else if (part == "基礎" && m_SecFootings != null)
                    {
                        for (int j = 0; j < m_SecFootings.Count; j++)
                        {
                            bool isSet = false;
                            SecFooting sec = m_SecFootings[j];

                            // For footings, top bars take the main strength, bottom bars the band
                            // strength, and the middle bar the web strength. Each is matched by
                            // its own bar name.
                            if (sec.Bar.TopBarX.Bar == bar)
                            {
                                sec.Bar.TopBarX.Strength = mainStrength;
                                isSet = true;
                            }
                            if (sec.Bar.TopBarY.Bar == bar)
                            {
                                sec.Bar.TopBarY.Strength = mainStrength;
                                isSet = true;
                            }
                            if (sec.Bar.BottomBarX.Bar == bar)
                            {
                                sec.Bar.BottomBarX.Strength = bandStrength;
                                isSet = true;
                            }
                            if (sec.Bar.BottomBarY.Bar == bar)
                            {
                                sec.Bar.BottomBarY.Strength = bandStrength;
                                isSet = true;
                            }
                            if (sec.Bar.MidBar.Bar == bar)
                            {
                                sec.Bar.MidBar.Strength = webStrength;
                                isSet = true;
                            }

                            if (isSet)
                                changed.Add(sec);
                        }
                    }
                }

                return changed.Count;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 被り厚さ
        /// </summary>
        /// <param name="dp"></param>
        /// <param name="part"></param>
        /// <param name="floor"></param>
        /// <param name="depth"></param>
        /// <returns></returns>
        public int SetDepthCover(SYRALIO.DrawingPanel dp, string part, string floor, float[] depth)
        {
            // Writes cover depths onto the sections found from drawing objects on one floor's
            // layer. The order and length of depth depend on the part. The count is of objects
            // whose lookup returned a section.
            try
            {
                int setCount = 0;
                // A null depth array returns 0 without touching anything. An array shorter than
                // the part needs throws IndexOutOfRange, which is then wrapped.
                if (depth == null)
                    return setCount;

                // Columns take four values for the north, east, south and west faces (Kn, Ke, Ks,
                // Kw). The layer must equal "Column_" plus floor exactly.
                if (part == "柱")
                {
                    for (int i = 0; i < dp.Points.Count; i++)
                    {
                        if (dp.Points[i].Layer == "Column_" + floor)
                        {
                            SYRALIO.PointObject point = dp.Points[i];
                            SecColumn sec = GetSecColumn(point);
                            if (sec != null)
                            {
                                sec.Kn = depth[0];
                                sec.Ke = depth[1];
                                sec.Ks = depth[2];
                                sec.Kw = depth[3];
                                setCount++;
                            }
                        }
                    }
                }
                else if (part == "梁")
                {
                    for (int i = 0; i < dp.Lines.Count; i++)
                    {
                        if (dp.Lines[i].Layer == "Beam_" + floor)
                        {
                            SYRALIO.LineObject line = dp.Lines[i];
                            SecBeam sec = GetSecBeam(line);
                            if (sec != null)
                            {
                                // Beams take four values in top, right, bottom and left order.
                                sec.Kt = depth[0];
                                sec.Kr = depth[1];
                                sec.Kb = depth[2];
                                sec.Kl = depth[3];
                                setCount++;
                            }
                        }
                    }
                }
                else if (part == "壁")
                {
                    for (int i = 0; i < dp.Lines.Count; i++)
                    {
                        if (dp.Lines[i].Layer == "Wall_" + floor)
                        {
                            SYRALIO.LineObject line = dp.Lines[i];
                            SecWall sec = GetSecWall(line);
                            if (sec != null)
                            {
                                // Walls take two values, Ko then Ki. Slabs also take two, Ku then
                                // Kl.
                                sec.Ko = depth[0];
                                sec.Ki = depth[1];
                                setCount++;
                            }
                        }
                    }
                }
                else if (part == "スラブ")
                {
                    for (int i = 0; i < dp.Polygons.Count; i++)
                    {
                        if (dp.Polygons[i].Layer == "Slab_" + floor)
                        {
                            SYRALIO.PolygonObject polygon = dp.Polygons[i];
                            SecSlab sec = GetSecSlab(polygon);
                            if (sec != null)
                            {
                                sec.Ku = depth[0];
                                sec.Kl = depth[1];
                                setCount++;
                            }
                        }
                    }
                }
                else if (part == "基礎")
                {
                    for (int i = 0; i < dp.Polygons.Count; i++)
                    {
                        // The footing layer is exactly "Footing", with no floor suffix, so floor
                        // is ignored for footings. Three values are read: Kt, Kb and Ks.
                        if (dp.Polygons[i].Layer == "Footing")
                        {
                            SYRALIO.PolygonObject polygon = dp.Polygons[i];
                            SecFooting sec = GetSecFooting(polygon);
                            if (sec != null)
                            {
                                sec.Kt = depth[0];
                                sec.Kb = depth[1];
                                sec.Ks = depth[2];
                                setCount++;
                            }
                        }
                    }
                }

                // An unrecognised part leaves every branch skipped and returns 0.
                return setCount;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message + "(" + m_ClassName + ".SetDepthCover)");
            }
        }

        /// <summary>
        /// 増厚
        /// </summary>
        /// <param name="dp"></param>
        /// <param name="part"></param>
        /// <param name="floor"></param>
        /// <param name="thickness"></param>
        /// <returns></returns>
        public int SetThicknessAdd(SYRALIO.DrawingPanel dp, string part, string floor, float[] thickness)
        {
            // Stores added thicknesses on the Info of the drawing objects on one floor's layer,
            // with no section lookup. Every matching object is counted. Only column, beam and wall
            // parts are handled.
            try
            {
                int setCount = 0;
                if (thickness == null)
                    return setCount;

                if (part == "柱")
                {
                    for (int i = 0; i < dp.Points.Count; i++)
                    {
                        if (dp.Points[i].Layer == "Column_" + floor)
                        {
                            SYRALIO.PointObject point = dp.Points[i];
                            // Column values are taken in north, east, south and west order and
                            // need four elements. Beams use top, right, bottom and left order.
                            point.Info.Set("AddNorth", thickness[0]);
                            point.Info.Set("AddEast", thickness[1]);
                            point.Info.Set("AddSouth", thickness[2]);
                            point.Info.Set("AddWest", thickness[3]);
                            setCount++;
                        }
                    }
                }
                else if (part == "梁")
                {
                    for (int i = 0; i < dp.Lines.Count; i++)
                    {
                        if (dp.Lines[i].Layer == "Beam_" + floor)
                        {
                            SYRALIO.LineObject line = dp.Lines[i];
                            line.Info.Set("AddTop", thickness[0]);
                            line.Info.Set("AddRight", thickness[1]);
                            line.Info.Set("AddBottom", thickness[2]);
                            line.Info.Set("AddLeft", thickness[3]);
                            setCount++;
                        }
                    }
                }
                else if (part == "壁")
                {
                    for (int i = 0; i < dp.Lines.Count; i++)
                    {
                        if (dp.Lines[i].Layer == "Wall_" + floor)
                        {
                            SYRALIO.LineObject line = dp.Lines[i];
                            // A wall with no "Outside" entry is treated as if the key held
                            // "左･上が外".
                            bool isLeft = true;
                            if (line.Info.ContainsKey("Outside"))
                                isLeft = line.Info["Outside"].ToString() == "左･上が外";
                            // When Outside equals "左･上が外" or is absent, thickness[0] goes to
                            // AddLeft and thickness[1] to AddRight. Any other value swaps them, so
                            // thickness[0] stays with the side that Outside names.
                            if (isLeft)
                            {
                                line.Info.Set("AddLeft", thickness[0]);
                                line.Info.Set("AddRight", thickness[1]);
                            }
                            else
                            {
                                line.Info.Set("AddLeft", thickness[1]);
                                line.Info.Set("AddRight", thickness[0]);
                            }
                            setCount++;
                        }
                    }
                }

                return setCount;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message + "(" + m_ClassName + ".SetThicknessAdd)");
            }
        }

        /// <summary>
        /// 補正データ取得(Dataset)
        /// </summary>
        /// <param name="fileName">ファイルパス</param>
        /// <returns></returns>
        public DataTable GetFixTable(string fileName)
        {
            // Loads an XML file into a DataSet and returns its "Fix" table, or null when the file
            // has no such table. These locals are declared outside try so the finally block can
            // release them after any failure.
            DataSet ds = null;
            FileStream fs = null;
            XmlTextReader xmr = null;
            try
            {
                ds = new DataSet("Rcd");

                // データテーブル定義
                string path = Application.StartupPath + "\\Fix.xsd";
                // The schema is read only when Fix.xsd sits in the application startup folder.
                // Without it, ReadXml builds the table structure from the data file itself.
                if (File.Exists(path)) ds.ReadXmlSchema(path);

                // データ取得
                fs = new FileStream(fileName, FileMode.Open);
                // FileMode.Open throws when fileName does not exist. That failure is wrapped like
                // any other.
                xmr = new XmlTextReader(fs);
                // With XmlResolver set to null, the reader does not resolve external references in
                // the file.
                xmr.XmlResolver = null;
                ds.ReadXml(xmr);

                // The reader and stream are closed at once on success. The finally block repeats
                // this only for a reader whose ReadState is not yet Closed.
                xmr.Close();
                fs.Close();

                // 補正テーブルを返す
                if (ds.Tables.Contains("Fix"))
                    return ds.Tables["Fix"];
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                // Clean-up runs on every path, including after a ReadXml failure, so the file
                // handle is released whether or not a table is returned.
                if (ds != null) ds.Dispose();
                if (xmr != null && xmr.ReadState != ReadState.Closed) xmr.Close();
                if (fs != null) fs.Close();
            }
        }

        /// <summary>
        /// 補正データ取得(List)
        /// </summary>
        /// <param name="fileName">ファイルパス</param>
        /// <returns></returns>
        public List<Fix> GetFixList(string fileName)
        {
            // Converts the correction table into Fix objects. It returns an empty list, not null,
            // when the file has no "Fix" table.
            DataTable dt = null;
            try
            {
                List<Fix> fixList = new List<Fix>();

                // 補正データ取得(Dataset)
                dt = GetFixTable(fileName);
                if (dt != null)
                {
                    // 表示順でソートした状態で行単位でデータを取得し配列に格納
                    DataRow[] r = dt.Select(string.Empty, "Order", DataViewRowState.CurrentRows);
                    // The rows come from Select with an empty filter, sorted by the "Order" column
                    // in ascending order, so the list follows that order and not the file order.
                    // Every column read below must exist, or the indexer throws.
                    for (int i = 0; i < r.Length; i++)
                    {
                        string member = r[i]["Member"].ToString();
                        string position = r[i]["Position"].ToString();
                        string destination = r[i]["Destination"].ToString();
                        string part = r[i]["Part"].ToString();
                        string type = r[i]["Type"].ToString();
                        string formulaA = r[i]["A"].ToString();
                        string formulaB = r[i]["B"].ToString();
                        string formulaC = r[i]["C"].ToString();
                        string reinforcedBar = r[i]["ReinforcedBar"].ToString();

                        // The constructor takes part before destination, which differs from the
                        // order the columns were read in. The formulas and the reinforced-bar text
                        // are set afterwards as plain strings.
                        Fix fix = new Fix(member, position, part, destination, type);
                        fix.FormulaA = formulaA;
                        fix.FormulaB = formulaB;
                        fix.FormulaC = formulaC;
                        fix.ReinforcedBar = reinforcedBar;
                        fixList.Add(fix);
                    }
                }
                return fixList;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
    }
}
