/*
 * Collects the reinforcing bar codes in use for one member kind, and gathers drawing objects that
 * relate to a chosen grid line so that elevation views can be built. GetUsedBars walks the column,
 * beam, wall, slab or footing section list held by this Rcd instance and returns a sorted array
 * with each code once. GetElevationOfBaseLines first calls GetCrossBaseLines to find the named
 * grid lines on a DrawingPanel that cross a given line, then maps each one to a vertical segment
 * placed at its distance along that line. GetColumns and GetBeams filter the panel's column points
 * and beam lines against one grid line, and GetElevationSize scans columns, beams, walls, slabs
 * and footings for their coordinate extremes. Each public method catches any exception and throws
 * a new ApplicationException that carries only the original message.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Management;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;
using SYRALIO;

namespace RCD
{
    public partial class Rcd : IDisposable
    {
        //部位ごとの使用鉄筋を取得
        /// <summary>
        /// Gets the used bars.
        /// </summary>
        /// <param name="part">The part.</param>
        /// <returns>System.String[] .</returns>
        /// <exception cref="ApplicationException">Exception.</exception>
        public string[] GetUsedBars(string part)
        {
            // Only one branch runs. It is chosen by an exact match of part against "柱", "梁", "壁",
            // "スラブ" or "基礎", and the matching section list must also be non-null. Any other part,
            // or a null list, falls through all branches and yields an empty array. A failure
            // inside the loops, such as reading Length on a null code, is caught at the end and
            // rethrown as an ApplicationException with the message alone.
            try
            {
                // 返すList
                List<string> list = new List<string>();

                // 部位ごとに
                if (part == "柱" && this.m_SecColumns != null)
                {
                    // Each column contributes its single Bar record, or both BaseBar and TopBar
                    // when IsSameBarArrangement is false. The inner loop therefore runs once or
                    // twice per column.
                    for (int i = 0; i < this.m_SecColumns.Count; i++)
                    {
                        //ひとつの柱
                        SecColumn column = m_SecColumns[i];
                        BarColumn[] bars = { column.Bar };
                        // The one-element default array is replaced, not extended. A column with
                        // differing arrangements never has its Bar record read.
                        if (!column.IsSameBarArrangement) bars = new BarColumn[] { column.BaseBar, column.TopBar };

                        //踏査
                        for (int j = 0; j < bars.Length; j++)
                        {
                            // Main, band and spacing codes are added in that order, skipping empty
                            // codes. List.Contains keeps each code once across all columns. Column
                            // codes are added whole; the six-character split used for walls and
                            // slabs is not applied here.
                            string mainBar = bars[j].MainBar.Bar;
                            if (mainBar != string.Empty && !(list.Contains(mainBar))) list.Add(mainBar);
                            string bandBar = bars[j].BandBar.Bar;
                            if (bandBar != string.Empty && !(list.Contains(bandBar))) list.Add(bandBar);
                            string spacingBar = bars[j].SpacingBar.Bar;
                            if (spacingBar != string.Empty && !(list.Contains(spacingBar))) list.Add(spacingBar);
                        }
                    }
                }

                else if (part == "梁" && this.m_SecBeams != null)
                {
                    // The same list carries over from column to column and beam to beam, so a code
                    // seen in an earlier member is not added again by a later one.
                    for (int i = 0; i < this.m_SecBeams.Count; i++)
                    {
                        //ひとつの梁
                        SecBeam beam = m_SecBeams[i];
                        BarBeam[] bars = { beam.Bar };
                        // The number of records read comes from the Section text. Containing
                        // "２種配筋" reads the start and end records; containing "３種配筋" reads start,
                        // center and end; anything else reads only Bar. The first test wins, so a
                        // Section holding both substrings reads two records. Matching is by exact
                        // characters, so the same words written with different-width digits fall
                        // to the one-record case.
                        if (beam.Section.IndexOf("２種配筋") != -1) bars = new BarBeam[] { beam.BarStart, beam.BarEnd };
                        else if (beam.Section.IndexOf("３種配筋") != -1) bars = new BarBeam[] { beam.BarStart, beam.BarCenter, beam.BarEnd };

                        //踏査
                        for (int j = 0; j < bars.Length; j++)
                        {
                            // Beams add main, web, stirrup and spacing codes in that order, each
                            // whole, skipping empty codes and ones already present.
                            string mainBar = bars[j].MainBar.Bar;
                            if (mainBar != string.Empty && !(list.Contains(mainBar))) list.Add(mainBar);
                            string webBar = bars[j].WebBar.Bar;
                            if (webBar != string.Empty && !(list.Contains(webBar))) list.Add(webBar);
                            string stirrupBar = bars[j].StirrupBar.Bar;
                            if (stirrupBar != string.Empty && !(list.Contains(stirrupBar))) list.Add(stirrupBar);
                            string spacingBar = bars[j].SpacingBar.Bar;
                            if (spacingBar != string.Empty && !(list.Contains(spacingBar))) list.Add(spacingBar);
                        }
                    }
                }

                else if (part == "壁" && this.m_SecWalls != null)
                {
                    // Wall codes pass through the six-character split below. The column and beam
                    // branches add their codes whole.
                    for (int i = 0; i < this.m_SecWalls.Count; i++)
                    {
                        //ひとつの壁
                        SecWall wall = m_SecWalls[i];
                        // BarForm selects which bar fields are read. "ﾓﾁｱﾐ内外" reads four codes,
                        // BarVOuter, BarVInner, BarHOuter and BarHInner. "分割" reads twelve. Any
                        // other value, including an empty one, reads only BarV and BarH. The
                        // comparison is exact string equality.
                        if (wall.BarForm == "ﾓﾁｱﾐ内外")
                        {
                            string barVOuter = wall.Bar.BarVOuter.Bar;
                            string barVInner = wall.Bar.BarVInner.Bar;
                            string barHOuter = wall.Bar.BarHOuter.Bar;
                            string barHInner = wall.Bar.BarHInner.Bar;

                            //▼他の部材用ｺｰﾄﾞ取り込み時対応
                            if (barVOuter.Length == 6)
                            {
                                // A code of exactly six characters is split into two
                                // three-character codes, and both are added if not yet present.
                                // For "ABCDEF", str0 is "DEF" and is added first, and str1 is
                                // "ABC". Neither half is tested for empty because each has three
                                // characters. Any other length, including three or five, is added
                                // whole unless it is empty. Order before the final sort does not
                                // affect the result.
                                string str0 = barVOuter.Substring(3);
                                string str1 = barVOuter.Substring(0, 3);
                                if (!(list.Contains(str0))) list.Add(str0);
                                if (!(list.Contains(str1))) list.Add(str1);
                            }
                            else if (!(barVOuter == string.Empty) && !(list.Contains(barVOuter))) list.Add(barVOuter);
                            // The same split-or-whole rule, applied to the inner vertical code.
                            // All four blocks in this branch differ only in the field they read.
                            if (barVInner.Length == 6)
                            {
                                string str0 = barVInner.Substring(3);
                                string str1 = barVInner.Substring(0, 3);
                                if (!(list.Contains(str0))) list.Add(str0);
                                if (!(list.Contains(str1))) list.Add(str1);
                            }
                            else if (!(barVInner == string.Empty) && !(list.Contains(barVInner))) list.Add(barVInner);
                            // The outer horizontal code gets the same treatment, so a
                            // six-character horizontal code also contributes two three-character
                            // entries.
                            if (barHOuter.Length == 6)
                            {
                                string str0 = barHOuter.Substring(3);
                                string str1 = barHOuter.Substring(0, 3);
                                if (!(list.Contains(str0))) list.Add(str0);
                                if (!(list.Contains(str1))) list.Add(str1);
                            }
                            else if (!(barHOuter == string.Empty) && !(list.Contains(barHOuter))) list.Add(barHOuter);
                            // This is the last code for this wall form. After it, the loop moves
                            // on to the next wall with the list intact.
                            if (barHInner.Length == 6)
                            {
                                string str0 = barHInner.Substring(3);
                                string str1 = barHInner.Substring(0, 3);
                                if (!(list.Contains(str0))) list.Add(str0);
                                if (!(list.Contains(str1))) list.Add(str1);
                            }
                            else if (!(barHInner == string.Empty) && !(list.Contains(barHInner))) list.Add(barHInner);
                            //▲
                        }
                        else if (wall.BarForm == "分割")
                        {
                            // The split form reads twelve codes. There are outer and inner
                            // vertical codes at bottom, middle and top, and outer and inner
                            // horizontal codes at start, middle and end. All of them are read
                            // before any is added, so one null field fails the whole call before
                            // this wall adds anything.
                            string barVOuterBottom = wall.Bar.BarVOuterBottom.Bar;
                            string barVOuterMiddle = wall.Bar.BarVOuterMiddle.Bar;
                            string barVOuterTop = wall.Bar.BarVOuterTop.Bar;
                            string barVInnerBottom = wall.Bar.BarVInnerBottom.Bar;
                            string barVInnerMiddle = wall.Bar.BarVInnerMiddle.Bar;
                            string barVInnerTop = wall.Bar.BarVInnerTop.Bar;
                            string barHOuterStart = wall.Bar.BarHOuterStart.Bar;
                            string barHOuterMiddle = wall.Bar.BarHOuterMiddle.Bar;
                            string barHOuterEnd = wall.Bar.BarHOuterEnd.Bar;
                            string barHInnerStart = wall.Bar.BarHInnerStart.Bar;
                            string barHInnerMiddle = wall.Bar.BarHInnerMiddle.Bar;
                            string barHInnerEnd = wall.Bar.BarHInnerEnd.Bar;

                            //▼他の部材用ｺｰﾄﾞ取り込み時対応
                            if (barVOuterBottom.Length == 6)
                            {
                                // Each of the twelve blocks that follow applies the identical
                                // rule: a six-character code adds its last three and then its
                                // first three characters, and anything else non-empty is added
                                // whole.
                                string str0 = barVOuterBottom.Substring(3);
                                string str1 = barVOuterBottom.Substring(0, 3);
                                if (!(list.Contains(str0))) list.Add(str0);
                                if (!(list.Contains(str1))) list.Add(str1);
                            }
                            else if (!(barVOuterBottom == string.Empty) && !(list.Contains(barVOuterBottom))) list.Add(barVOuterBottom);
                            if (barVOuterMiddle.Length == 6)
                            {
                                string str0 = barVOuterMiddle.Substring(3);
                                string str1 = barVOuterMiddle.Substring(0, 3);
                                if (!(list.Contains(str0))) list.Add(str0);
                                if (!(list.Contains(str1))) list.Add(str1);
                            }
                            else if (!(barVOuterMiddle == string.Empty) && !(list.Contains(barVOuterMiddle))) list.Add(barVOuterMiddle);
                            if (barVOuterTop.Length == 6)
                            {
                                string str0 = barVOuterTop.Substring(3);
                                string str1 = barVOuterTop.Substring(0, 3);
                                if (!(list.Contains(str0))) list.Add(str0);
                                if (!(list.Contains(str1))) list.Add(str1);
                            }
                            else if (!(barVOuterTop == string.Empty) && !(list.Contains(barVOuterTop))) list.Add(barVOuterTop);
                            if (barVInnerBottom.Length == 6)
                            {
                                string str0 = barVInnerBottom.Substring(3);
                                string str1 = barVInnerBottom.Substring(0, 3);
                                if (!(list.Contains(str0))) list.Add(str0);
                                if (!(list.Contains(str1))) list.Add(str1);
                            }
                            else if (!(barVInnerBottom == string.Empty) && !(list.Contains(barVInnerBottom))) list.Add(barVInnerBottom);
                            if (barVInnerMiddle.Length == 6)
                            {
                                string str0 = barVInnerMiddle.Substring(3);
                                string str1 = barVInnerMiddle.Substring(0, 3);
                                if (!(list.Contains(str0))) list.Add(str0);
                                if (!(list.Contains(str1))) list.Add(str1);
                            }
                            else if (!(barVInnerMiddle == string.Empty) && !(list.Contains(barVInnerMiddle))) list.Add(barVInnerMiddle);
                            // The top inner vertical code closes the vertical group. The
                            // horizontal start, middle and end codes follow in outer-then-inner
                            // order.
                            if (barVInnerTop.Length == 6)
                            {
                                string str0 = barVInnerTop.Substring(3);
                                string str1 = barVInnerTop.Substring(0, 3);
                                if (!(list.Contains(str0))) list.Add(str0);
                                if (!(list.Contains(str1))) list.Add(str1);
                            }
                            else if (!(barVInnerTop == string.Empty) && !(list.Contains(barVInnerTop))) list.Add(barVInnerTop);
                            if (barHOuterStart.Length == 6)
                            {
                                string str0 = barHOuterStart.Substring(3);
                                string str1 = barHOuterStart.Substring(0, 3);
                                if (!(list.Contains(str0))) list.Add(str0);
                                if (!(list.Contains(str1))) list.Add(str1);
                            }
                            else if (!(barHOuterStart == string.Empty) && !(list.Contains(barHOuterStart))) list.Add(barHOuterStart);
                            if (barHOuterMiddle.Length == 6)
                            {
                                string str0 = barHOuterMiddle.Substring(3);
                                string str1 = barHOuterMiddle.Substring(0, 3);
                                if (!(list.Contains(str0))) list.Add(str0);
                                if (!(list.Contains(str1))) list.Add(str1);
                            }
                            else if (!(barHOuterMiddle == string.Empty) && !(list.Contains(barHOuterMiddle))) list.Add(barHOuterMiddle);
                            if (barHOuterEnd.Length == 6)
                            {
                                string str0 = barHOuterEnd.Substring(3);
                                string str1 = barHOuterEnd.Substring(0, 3);
                                if (!(list.Contains(str0))) list.Add(str0);
                                if (!(list.Contains(str1))) list.Add(str1);
                            }
                            else if (!(barHOuterEnd == string.Empty) && !(list.Contains(barHOuterEnd))) list.Add(barHOuterEnd);
                            if (barHInnerStart.Length == 6)
                            {
                                string str0 = barHInnerStart.Substring(3);
                                string str1 = barHInnerStart.Substring(0, 3);
                                if (!(list.Contains(str0))) list.Add(str0);
                                if (!(list.Contains(str1))) list.Add(str1);
                            }
                            else if (!(barHInnerStart == string.Empty) && !(list.Contains(barHInnerStart))) list.Add(barHInnerStart);
                            if (barHInnerMiddle.Length == 6)
                            {
                                string str0 = barHInnerMiddle.Substring(3);
                                string str1 = barHInnerMiddle.Substring(0, 3);
                                if (!(list.Contains(str0))) list.Add(str0);
                                if (!(list.Contains(str1))) list.Add(str1);
                            }
                            else if (!(barHInnerMiddle == string.Empty) && !(list.Contains(barHInnerMiddle))) list.Add(barHInnerMiddle);
                            // After this twelfth code the wall is done. Duplicates across
                            // different positions or walls were already filtered by the Contains
                            // checks.
                            if (barHInnerEnd.Length == 6)
                            {
                                string str0 = barHInnerEnd.Substring(3);
                                string str1 = barHInnerEnd.Substring(0, 3);
                                if (!(list.Contains(str0))) list.Add(str0);
                                if (!(list.Contains(str1))) list.Add(str1);
                            }
                            else if (!(barHInnerEnd == string.Empty) && !(list.Contains(barHInnerEnd))) list.Add(barHInnerEnd);
                            //▲

                        }
                        else
                        {
                            // Walls whose BarForm matches neither named form read only the single
                            // vertical and horizontal records. An unrecognised form value still
                            // contributes codes here instead of being skipped.
                            string barV = wall.Bar.BarV.Bar;
                            string barH = wall.Bar.BarH.Bar;

                            //▼他の部材用ｺｰﾄﾞ取り込み時対応
                            if (barV.Length == 6)
                            {
                                // Example: a six-character BarV of "ABCDEF" adds "DEF" and "ABC".
                                // A three-character BarV is added as it is. An empty one adds
                                // nothing.
                                string str0 = barV.Substring(3);
                                string str1 = barV.Substring(0, 3);
                                if (!(list.Contains(str0))) list.Add(str0);
                                if (!(list.Contains(str1))) list.Add(str1);
                            }
                            else if (!(barV == string.Empty) && !(list.Contains(barV))) list.Add(barV);
                            if (barH.Length == 6)
                            {
                                string str0 = barH.Substring(3);
                                string str1 = barH.Substring(0, 3);
                                if (!(list.Contains(str0))) list.Add(str0);
                                if (!(list.Contains(str1))) list.Add(str1);
                            }
                            else if (!(barH == string.Empty) && !(list.Contains(barH))) list.Add(barH);
                            //▲                        
                        }
                    }
                }

                else if (part == "スラブ" && this.m_SecSlabs != null)
                {
                    // Slabs go through the same six-character split rule as walls. The record set
                    // comes from BarForm and, for the last form, from IsSingle.
                    for (int i = 0; i < this.m_SecSlabs.Count; i++)
                    {
                        //ひとつの床
                        SecSlab slab = this.m_SecSlabs[i];
                        // "標準" reads twelve codes: SUpper, SLower, LUpper and LLower from each of
                        // BarEdge, BarEnd and BarCenter. All twelve are fetched first, so a null
                        // record or code anywhere in them throws before this slab adds any code.
                        if (slab.BarForm == "標準")
                        {
                            string barEdgeSUpper = slab.BarEdge.SUpper.Bar;
                            string barEndSUpper = slab.BarEnd.SUpper.Bar;
                            string barCenterSUpper = slab.BarCenter.SUpper.Bar;
                            string barEdgeSLower = slab.BarEdge.SLower.Bar;
                            string barEndSLower = slab.BarEnd.SLower.Bar;
                            string barCenterSLower = slab.BarCenter.SLower.Bar;
                            string barEdgeLUpper = slab.BarEdge.LUpper.Bar;
                            string barEndLUpper = slab.BarEnd.LUpper.Bar;
                            string barCenterLUpper = slab.BarCenter.LUpper.Bar;
                            string barEdgeLLower = slab.BarEdge.LLower.Bar;
                            string barEndLLower = slab.BarEnd.LLower.Bar;
                            string barCenterLLower = slab.BarCenter.LLower.Bar;

                            //▼他の部材用ｺｰﾄﾞ取り込み時対応
                            if (barEdgeSUpper.Length == 6)
                            {
                                // The split rule again: six characters give the last three and
                                // then the first three as separate codes, and other non-empty
                                // lengths are kept whole.
                                string str0 = barEdgeSUpper.Substring(3);
                                string str1 = barEdgeSUpper.Substring(0, 3);
                                if (!(list.Contains(str0))) list.Add(str0);
                                if (!(list.Contains(str1))) list.Add(str1);
                            }
                            else if (!(barEdgeSUpper == string.Empty) && !(list.Contains(barEdgeSUpper))) list.Add(barEdgeSUpper);

                            // Same rule for the end record's SUpper. The blocks are ordered by
                            // field and then by edge, end and center, and that order only decides
                            // insertion before the sort.
                            if (barEndSUpper.Length == 6)
                            {
                                string str0 = barEndSUpper.Substring(3);
                                string str1 = barEndSUpper.Substring(0, 3);
                                if (!(list.Contains(str0))) list.Add(str0);
                                if (!(list.Contains(str1))) list.Add(str1);
                            }
                            else if (!(barEndSUpper == string.Empty) && !(list.Contains(barEndSUpper))) list.Add(barEndSUpper);

                            if (barCenterSUpper.Length == 6)
                            {
                                string str0 = barCenterSUpper.Substring(3);
                                string str1 = barCenterSUpper.Substring(0, 3);
                                if (!(list.Contains(str0))) list.Add(str0);
                                if (!(list.Contains(str1))) list.Add(str1);
                            }
                            else if (!(barCenterSUpper == string.Empty) && !(list.Contains(barCenterSUpper))) list.Add(barCenterSUpper);

                            if (barEdgeSLower.Length == 6)
                            {
                                string str0 = barEdgeSLower.Substring(3);
                                string str1 = barEdgeSLower.Substring(0, 3);
                                if (!(list.Contains(str0))) list.Add(str0);
                                if (!(list.Contains(str1))) list.Add(str1);
                            }
                            else if (!(barEdgeSLower == string.Empty) && !(list.Contains(barEdgeSLower))) list.Add(barEdgeSLower);

                            if (barEndSLower.Length == 6)
                            {
                                string str0 = barEndSLower.Substring(3);
                                string str1 = barEndSLower.Substring(0, 3);
                                if (!(list.Contains(str0))) list.Add(str0);
                                if (!(list.Contains(str1))) list.Add(str1);
                            }
                            else if (!(barEndSLower == string.Empty) && !(list.Contains(barEndSLower))) list.Add(barEndSLower);

                            if (barCenterSLower.Length == 6)
                            {
                                string str0 = barCenterSLower.Substring(3);
                                string str1 = barCenterSLower.Substring(0, 3);
                                if (!(list.Contains(str0))) list.Add(str0);
                                if (!(list.Contains(str1))) list.Add(str1);
                            }
                            else if (!(barCenterSLower == string.Empty) && !(list.Contains(barCenterSLower))) list.Add(barCenterSLower);

                            // The LUpper codes of edge, end and center follow the S codes, using
                            // the same split-or-whole handling.
                            if (barEdgeLUpper.Length == 6)
                            {
                                string str0 = barEdgeLUpper.Substring(3);
                                string str1 = barEdgeLUpper.Substring(0, 3);
                                if (!(list.Contains(str0))) list.Add(str0);
                                if (!(list.Contains(str1))) list.Add(str1);
                            }
                            else if (!(barEdgeLUpper == string.Empty) && !(list.Contains(barEdgeLUpper))) list.Add(barEdgeLUpper);

                            if (barEndLUpper.Length == 6)
                            {
                                string str0 = barEndLUpper.Substring(3);
                                string str1 = barEndLUpper.Substring(0, 3);
                                if (!(list.Contains(str0))) list.Add(str0);
                                if (!(list.Contains(str1))) list.Add(str1);
                            }
                            else if (!(barEndLUpper == string.Empty) && !(list.Contains(barEndLUpper))) list.Add(barEndLUpper);

                            if (barCenterLUpper.Length == 6)
                            {
                                string str0 = barCenterLUpper.Substring(3);
                                string str1 = barCenterLUpper.Substring(0, 3);
                                if (!(list.Contains(str0))) list.Add(str0);
                                if (!(list.Contains(str1))) list.Add(str1);
                            }
                            else if (!(barCenterLUpper == string.Empty) && !(list.Contains(barCenterLUpper))) list.Add(barCenterLUpper);

                            if (barEdgeLLower.Length == 6)
                            {
                                string str0 = barEdgeLLower.Substring(3);
                                string str1 = barEdgeLLower.Substring(0, 3);
                                if (!(list.Contains(str0))) list.Add(str0);
                                if (!(list.Contains(str1))) list.Add(str1);
                            }
                            else if (!(barEdgeLLower == string.Empty) && !(list.Contains(barEdgeLLower))) list.Add(barEdgeLLower);

                            if (barEndLLower.Length == 6)
                            {
                                string str0 = barEndLLower.Substring(3);
                                string str1 = barEndLLower.Substring(0, 3);
                                if (!(list.Contains(str0))) list.Add(str0);
                                if (!(list.Contains(str1))) list.Add(str1);
                            }
                            else if (!(barEndLLower == string.Empty) && !(list.Contains(barEndLLower))) list.Add(barEndLLower);

                            // This is the twelfth and last code of the "標準" form.
                            if (barCenterLLower.Length == 6)
                            {
                                string str0 = barCenterLLower.Substring(3);
                                string str1 = barCenterLLower.Substring(0, 3);
                                if (!(list.Contains(str0))) list.Add(str0);
                                if (!(list.Contains(str1))) list.Add(str1);
                            }
                            else if (!(barCenterLLower == string.Empty) && !(list.Contains(barCenterLLower))) list.Add(barCenterLLower);
                            //▲
                        }
                        else if (slab.BarForm == "1方向2分割")
                        {
                            // "1方向2分割" reads six codes: SUpper and SLower from BarBase and BarTip,
                            // and LUpper and LLower from BarTransverse. No L codes are read from
                            // BarBase or BarTip, and no S codes from BarTransverse.
                            string barBaseSUpper = slab.BarBase.SUpper.Bar;
                            string barTipSUpper = slab.BarTip.SUpper.Bar;
                            string barBaseSLower = slab.BarBase.SLower.Bar;
                            string barTipSLower = slab.BarTip.SLower.Bar;
                            string barTransverseLUpper = slab.BarTransverse.LUpper.Bar;
                            string barTransverseLLower = slab.BarTransverse.LLower.Bar;

                            //▼他の部材用ｺｰﾄﾞ取り込み時対応
                            if (barBaseSUpper.Length == 6)
                            {
                                string str0 = barBaseSUpper.Substring(3);
                                string str1 = barBaseSUpper.Substring(0, 3);
                                if (!(list.Contains(str0))) list.Add(str0);
                                if (!(list.Contains(str1))) list.Add(str1);
                            }
                            else if (!(barBaseSUpper == string.Empty) && !(list.Contains(barBaseSUpper))) list.Add(barBaseSUpper);
                            if (barTipSUpper.Length == 6)
                            {
                                string str0 = barTipSUpper.Substring(3);
                                string str1 = barTipSUpper.Substring(0, 3);
                                if (!(list.Contains(str0))) list.Add(str0);
                                if (!(list.Contains(str1))) list.Add(str1);
                            }
                            else if (!(barTipSUpper == string.Empty) && !(list.Contains(barTipSUpper))) list.Add(barTipSUpper);
                            if (barBaseSLower.Length == 6)
                            {
                                string str0 = barBaseSLower.Substring(3);
                                string str1 = barBaseSLower.Substring(0, 3);
                                if (!(list.Contains(str0))) list.Add(str0);
                                if (!(list.Contains(str1))) list.Add(str1);
                            }
                            else if (!(barBaseSLower == string.Empty) && !(list.Contains(barBaseSLower))) list.Add(barBaseSLower);
                            if (barTipSLower.Length == 6)
                            {
                                string str0 = barTipSLower.Substring(3);
                                string str1 = barTipSLower.Substring(0, 3);
                                if (!(list.Contains(str0))) list.Add(str0);
                                if (!(list.Contains(str1))) list.Add(str1);
                            }
                            else if (!(barTipSLower == string.Empty) && !(list.Contains(barTipSLower))) list.Add(barTipSLower);
                            // The transverse codes use the same six-character split as the base
                            // and tip codes above.
                            if (barTransverseLUpper.Length == 6)
                            {
                                string str0 = barTransverseLUpper.Substring(3);
                                string str1 = barTransverseLUpper.Substring(0, 3);
                                if (!(list.Contains(str0))) list.Add(str0);
                                if (!(list.Contains(str1))) list.Add(str1);
                            }
                            else if (!(barTransverseLUpper == string.Empty) && !(list.Contains(barTransverseLUpper))) list.Add(barTransverseLUpper);
                            if (barTransverseLLower.Length == 6)
                            {
                                string str0 = barTransverseLLower.Substring(3);
                                string str1 = barTransverseLLower.Substring(0, 3);
                                if (!(list.Contains(str0))) list.Add(str0);
                                if (!(list.Contains(str1))) list.Add(str1);
                            }
                            else if (!(barTransverseLLower == string.Empty) && !(list.Contains(barTransverseLLower))) list.Add(barTransverseLLower);
                            //▲
                        }
                        else
                        {
                            // Any other slab form reads one BarSlab record, BarSingle when
                            // IsSingle is true and BarDouble otherwise. The record not chosen is
                            // never read, so its contents have no effect on the result.
                            BarSlab bar = slab.BarDouble;
                            if (slab.IsSingle) bar = slab.BarSingle;

                            // The four codes of the chosen record are taken in SUpper, SLower,
                            // LUpper and LLower order, then split or added whole.
                            string barSUpper = bar.SUpper.Bar;
                            string barSLower = bar.SLower.Bar;
                            string barLUpper = bar.LUpper.Bar;
                            string barLLower = bar.LLower.Bar;

                            //▼他の部材用ｺｰﾄﾞ取り込み時対応
                            if (barSUpper.Length == 6)
                            {
                                string str0 = barSUpper.Substring(3);
                                string str1 = barSUpper.Substring(0, 3);
                                if (!(list.Contains(str0))) list.Add(str0);
                                if (!(list.Contains(str1))) list.Add(str1);
                            }
                            else if (!(barSUpper == string.Empty) && !(list.Contains(barSUpper))) list.Add(barSUpper);
                            if (barSLower.Length == 6)
                            {
                                string str0 = barSLower.Substring(3);
                                string str1 = barSLower.Substring(0, 3);
                                if (!(list.Contains(str0))) list.Add(str0);
                                if (!(list.Contains(str1))) list.Add(str1);
                            }
                            else if (!(barSLower == string.Empty) && !(list.Contains(barSLower))) list.Add(barSLower);
                            if (barLUpper.Length == 6)
                            {
                                string str0 = barLUpper.Substring(3);
                                string str1 = barLUpper.Substring(0, 3);
                                if (!(list.Contains(str0))) list.Add(str0);
                                if (!(list.Contains(str1))) list.Add(str1);
                            }
                            else if (!(barLUpper == string.Empty) && !(list.Contains(barLUpper))) list.Add(barLUpper);
                            if (barLLower.Length == 6)
                            {
                                string str0 = barLLower.Substring(3);
                                string str1 = barLLower.Substring(0, 3);
                                if (!(list.Contains(str0))) list.Add(str0);
                                if (!(list.Contains(str1))) list.Add(str1);
                            }
                            else if (!(barLLower == string.Empty) && !(list.Contains(barLLower))) list.Add(barLLower);
                            //▲

                        }
                    }
                }

                else if (part == "基礎" && this.m_SecFootings != null)
                {
                    // Each footing reads five codes from its single Bar record: BottomBarX,
                    // BottomBarY, TopBarX, TopBarY and MidBar. They are added whole, with the
                    // empty skip and duplicate check but no six-character split.
                    for (int i = 0; i < this.m_SecFootings.Count; i++)
                    {
                        //ひとつの基礎
                        SecFooting footing = m_SecFootings[i];

                        string bottomBarX = footing.Bar.BottomBarX.Bar;
                        string bottomBarY = footing.Bar.BottomBarY.Bar;
                        string topBarX = footing.Bar.TopBarX.Bar;
                        string topBarY = footing.Bar.TopBarY.Bar;
                        string midBar = footing.Bar.MidBar.Bar;

                        // Unlike the wall and slab branches, an empty test is used here instead of
                        // a length test, so a six-character footing code stays as one entry.
                        if (bottomBarX != string.Empty && !(list.Contains(bottomBarX))) list.Add(bottomBarX);
                        if (bottomBarY != string.Empty && !(list.Contains(bottomBarY))) list.Add(bottomBarY);
                        if (topBarX != string.Empty && !(list.Contains(topBarX))) list.Add(topBarX);
                        if (topBarY != string.Empty && !(list.Contains(topBarY))) list.Add(topBarY);
                        if (midBar != string.Empty && !(list.Contains(midBar))) list.Add(midBar);

                    }
                }

                //ソートして返す
                BarSortComparer bc = new BarSortComparer();
                // BarSortComparer alone decides the final order. Since the list already holds each
                // code once, the sorted array has no repeats.
                list.Sort(bc);

                // An empty list becomes an empty array, never null, so callers can index and loop
                // without a null check.
                return list.ToArray();
            }

            catch (Exception l_e) { throw new ApplicationException(l_e.Message); }
        }

        /// <summary>
        /// Gets the cross base lines.
        /// </summary>
        /// <param name="dp">The dp.</param>
        /// <param name="line">The line.</param>
        /// <param name="distance">The distance.</param>
        /// <returns>System.Collections.Generic.List&lt;SYRALIO.LineObject&gt;.</returns>
        /// <exception cref="ApplicationException">Exception.</exception>
        public List<LineObject> GetCrossBaseLines(DrawingPanel dp, LineObject line, float distance)
        {
            // Returns the named grid lines from dp.BaseLines that cross line at right angles after
            // line is extended by distance at both ends through GetExtendedLine. Grid lines just
            // past its ends can therefore still count. Results keep the order of dp.BaseLines, and
            // an empty list means none matched.
            try
            {
                List<LineObject> listOfBaseLine = new List<LineObject>();

                //線間ののびしろを含んだLineObjectを作る
                LineObject line0 = line.GetExtendedLine(distance, distance, false);

                //見つけてリストに格納
                for (int i = 0; i < dp.BaseLines.Count; i++)
                {
                    // All crossing tests use the extended line0, not the line passed in. A larger
                    // distance admits grid lines farther beyond the ends.
                    LineObject baseLine = dp.BaseLines[i];
                    if (baseLine.Name != string.Empty)
                    {
                        // 危険な配置（同じ向きの通芯の上にその通芯で生成してしまうなど）には
                        // 通芯名を空欄に設定しているので、それ以外を
                        // ・直交線検索→距離ごとに
                        // ・水平垂直検索
                        if (line0.IsHorizontal)
                        {
                            // A horizontal line0 is matched only against grid lines flagged
                            // vertical, and a vertical line0 only against those flagged
                            // horizontal. A slanted grid line is never matched in these two cases,
                            // however close it is to perpendicular.
                            if (baseLine.IsVertical)
                            {
                                if (baseLine.HasCrossPoint(line0, false))
                                {
                                    listOfBaseLine.Add(baseLine);
                                }
                            }
                        }
                        else if (line0.IsVertical)
                        {
                            if (baseLine.IsHorizontal)
                            {
                                if (baseLine.HasCrossPoint(line0, false))
                                {
                                    listOfBaseLine.Add(baseLine);
                                }
                            }
                        }
                        else
                        {
                            // For a slanted line0 any grid line may match, horizontal and vertical
                            // ones included, when its angle to line0 lies strictly between 89.9
                            // and 90.1 and it meets line0. An angle of exactly 89.9 or 90.1 is
                            // rejected.
                            float angle = DrawingPanel.GetAngleOfLines(baseLine, line0);

                            if (89.9f < angle && angle < 90.1f)
                            {
                                if (baseLine.HasCrossPoint(line0, false))
                                {
                                    listOfBaseLine.Add(baseLine);
                                }
                            }
                        }
                    }
                }

                // Each matching grid line is added once, because the loop visits every grid line
                // once and adds it at most once.
                return listOfBaseLine;
            }

            catch (Exception e) { throw new ApplicationException(e.Message); }
        }

        /// <summary>
        /// 指定した通芯に垂直な通芯をListにして返す
        /// </summary>
        /// <param name="dp">The dp.</param>
        /// <param name="line">The line.</param>
        /// <param name="distance">The distance.</param>
        /// <returns>System.Collections.Generic.List&lt;SYRALIO.LineObject&gt;.</returns>
        /// <exception cref="ApplicationException">Exception.</exception>
        public List<LineObject> GetElevationOfBaseLines(DrawingPanel dp, LineObject line, float distance)
        {
            // Builds a vertical segment for each grid line crossing line. Its x is the distance
            // along line from its reference end to the crossing, its y runs from 0 to 5000, and it
            // takes the grid line's Name. The output order follows GetCrossBaseLines.
            try
            {
                //直交して並ぶ線分
                List<LineObject> listOfLine = GetCrossBaseLines(dp, line, distance);
                // When nothing crosses, the same empty list is returned, so callers get an empty
                // list and never null.
                if (listOfLine.Count == 0) return listOfLine;

                List<LineObject> retLine = new List<LineObject>();

                //正負（座標が降順にあるframeをに対応）
                bool plus = !(line.Left.Equals(line.Start));

                //見つけた直交線分をリストに格納
                if (line.IsHorizontal)
                {
                    //始点・終点で入力沢下層フレの距離を変える必要あり
                    for (int i = 0; i < listOfLine.Count; i++)
                    {
                        // The local Line is the crossing grid line, and the parameter line is the
                        // one being viewed; the two names differ only in case. Swapping them would
                        // flip the sign of every offset.
                        LineObject Line = listOfLine[i];

                        // For a horizontal line the offset is the grid line's Sx minus line.Sx.
                        // When plus is set, meaning Left is not Start, the offset is measured from
                        // line.Ex instead. Example: grid line at x=2000 and line drawn (6000,0) to
                        // (0,0) with Left at (0,0) gives 2000-0=2000. This matches what the same
                        // line drawn (0,0) to (6000,0) gives: 2000-0.
                        PointF s = new PointF(Line.Sx - line.Sx, 0);
                        PointF e = new PointF(Line.Sx - line.Sx, 5000);
                        if (plus)
                        {
                            s = new PointF(Line.Sx - line.Ex, 0);
                            e = new PointF(Line.Sx - line.Ex, 5000);
                        }

                        //仰角矢印の配列？をList<LineObject>に格納していく
                        LineObject l = new LineObject(s, e);
                        // Copying Name keeps the grid line label on its elevation segment. Nothing
                        // else from the grid line is carried over.
                        l.Name = Line.Name;
                        retLine.Add(l);
                    }
                }
                else if (line.IsVertical)
                {
                    //始点・終点で入力に応じて下層フレの距離を変える必要あり
                    for (int i = 0; i < listOfLine.Count; i++)
                    {
                        LineObject Line = listOfLine[i];

                        // The same scheme on y for a vertical line: the grid line's Sy minus
                        // line.Sy, or minus line.Ey when plus is set. Only Sy of the grid line is
                        // read. For a vertical line GetCrossBaseLines returned only grid lines
                        // flagged horizontal, whose position is that y.
                        PointF s = new PointF(Line.Sy - line.Sy, 0);
                        PointF e = new PointF(Line.Sy - line.Sy, 5000);
                        if (plus)
                        {
                            s = new PointF(Line.Sy - line.Ey, 0);
                            e = new PointF(Line.Sy - line.Ey, 5000);
                        }

                        //仰角矢印の配列？をList<LineObject>に格納していく
                        LineObject l = new LineObject(s, e);
                        l.Name = Line.Name;
                        retLine.Add(l);
                    }

                }
                else
                {
                    /******斜め線分の対応******/
                    //今の回転角度を調べる
                    float ang = line.GetAngle(line.Left);

                    for (int i = 0; i < listOfLine.Count; i++)
                    {
                        // For a slanted line, p is where the grid line meets line. p is rotated by
                        // -ang about line.Left, where ang is line's angle measured at Left, to
                        // undo that angle. The x difference from Left then gives the position
                        // along line. plus is not used here, because Left is the fixed reference.
                        LineObject Line = listOfLine[i];

                        //交点
                        PointF p = line.GetCrossPoint(Line, true);
                        //今の回転位置からもとに戻した仮想の位置
                        PointF p0 = DrawingPanel.GetRotatedPoint(p, line.Left, -ang);
                        //Baseの始点に0地点をあわせて距離の大きさ
                        PointF s = new PointF(p0.X - line.Left.X, 0);
                        // The offset is taken from the left end used as the rotation center, so
                        // the result does not depend on the direction the line was drawn in.
                        PointF e = new PointF(p0.X - line.Left.X, 5000);

                        // Each slanted case produces the same 0-to-5000 vertical segment as the
                        // horizontal and vertical cases, so callers need not know which case
                        // produced it.
                        LineObject l = new LineObject(s, e);
                        l.Name = Line.Name;
                        retLine.Add(l);
                    }
                    /**************************/
                }

                // The result has one segment per crossing grid line, in the same order as the list
                // from GetCrossBaseLines.
                return retLine;
            }

            catch (Exception e) { throw new ApplicationException(e.Message); }
        }

        //立面全体のサイズを図形座標で得る
        /// <summary>
        /// Gets the size of the elevation.
        /// </summary>
        /// <param name="dp">The dp.</param>
        /// <returns>SizeF.</returns>
        /// <exception cref="ApplicationException">Exception.</exception>
        public SizeF GetElevationSize(DrawingPanel dp)
        {
            // Scans column points, beam and wall lines, and slab and footing polygons on dp,
            // keeping running minimum and maximum x, y and z. Layer membership is a substring test
            // with IndexOf, so any layer name containing "Column_", "Beam_", "Wall_", "Slab_" or
            // "Footing_" counts.
            try
            {
                //取りうる限り大きなサイズから出発
                float min_x = float.MaxValue;
                // Each minimum starts at float.MaxValue and each maximum at float.MinValue, so the
                // first matching object sets both. If no object matches, or no object carries z
                // data, the z pair keeps these starting values.
                float max_x = float.MinValue;
                float min_y = float.MaxValue;
                float max_y = float.MinValue;
                float min_z = float.MaxValue;
                float max_z = float.MinValue;

                //柱
                for (int i = 0; i < dp.Points.Count; i++)
                {
                    // A column adds its point's x and y. It adds z only when both "SZ" and "EZ"
                    // are in Info; if only one key is present, neither is used.
                    if (dp.Points[i].Layer.IndexOf("Column_") != -1)
                    {
                        PointObject p = dp.Points[i];
                        if (p.X < min_x) min_x = p.X;
                        if (p.X > max_x) max_x = p.X;
                        if (p.Y < min_y) min_y = p.Y;
                        if (p.Y > max_y) max_y = p.Y;
                        if (p.Info.ContainsKey("SZ") && p.Info.ContainsKey("EZ"))
                        {
                            // SZ can only lower min_z and EZ can only raise max_z; the two are
                            // never compared with each other. Convert.ToSingle parses string
                            // values with the current culture. Text that is not a number throws,
                            // and the scan ends with an ApplicationException.
                            float min = Convert.ToSingle(p.Info["SZ"]);
                            float max = Convert.ToSingle(p.Info["EZ"]);
                            if (min < min_z) min_z = min;
                            if (max > max_z) max_z = max;
                        }
                    }
                }

                //梁
                for (int i = 0; i < dp.Lines.Count; i++)
                {
                    // "Beam_" is tested before "Wall_". A layer name containing both counts as a
                    // beam and reads "SZ"/"EZ" rather than "Z0"/"Z3".
                    if (dp.Lines[i].Layer.IndexOf("Beam_") != -1)
                    {
                        LineObject l = dp.Lines[i];
                        // Both endpoints are tested against both extremes of x and y, since a line
                        // may be drawn in either direction.
                        if (l.Sx < min_x) min_x = l.Sx;
                        if (l.Ex < min_x) min_x = l.Ex;
                        if (l.Sx > max_x) max_x = l.Sx;
                        if (l.Ex > max_x) max_x = l.Ex;
                        if (l.Sy < min_y) min_y = l.Sy;
                        if (l.Ey < min_y) min_y = l.Ey;
                        if (l.Sy > max_y) max_y = l.Sy;
                        if (l.Ey > max_y) max_y = l.Ey;
                        if (l.Info.ContainsKey("SZ") && l.Info.ContainsKey("EZ"))
                        {
                            float min = Convert.ToSingle(l.Info["SZ"]);
                            float max = Convert.ToSingle(l.Info["EZ"]);
                            if (min < min_z) min_z = min;
                            if (max > max_z) max_z = max;
                        }
                    }
                    else if (dp.Lines[i].Layer.IndexOf("Wall_") != -1)
                    {
                        LineObject l = dp.Lines[i];
                        if (l.Sx < min_x) min_x = l.Sx;
                        if (l.Ex < min_x) min_x = l.Ex;
                        if (l.Sx > max_x) max_x = l.Sx;
                        if (l.Ex > max_x) max_x = l.Ex;
                        if (l.Sy < min_y) min_y = l.Sy;
                        if (l.Ey < min_y) min_y = l.Ey;
                        if (l.Sy > max_y) max_y = l.Sy;
                        if (l.Ey > max_y) max_y = l.Ey;
                        // Walls use the "Z0" and "Z3" keys for their lower and upper z, again only
                        // when both are present.
                        if (l.Info.ContainsKey("Z0") && l.Info.ContainsKey("Z3"))
                        {
                            float min = Convert.ToSingle(l.Info["Z0"]);
                            float max = Convert.ToSingle(l.Info["Z3"]);
                            if (min < min_z) min_z = min;
                            if (max > max_z) max_z = max;
                        }
                    }
                }

                //床、基礎
                for (int i = 0; i < dp.Polygons.Count; i++)
                {
                    // Slabs add their polygon bounds Xmin, Xmax, Ymin and Ymax. A slab's z is one
                    // level value, which can both lower min_z and raise max_z.
                    if (dp.Polygons[i].Layer.IndexOf("Slab_") != -1)
                    {
                        PolygonObject pol = dp.Polygons[i];
                        if (pol.Xmin < min_x) min_x = pol.Xmin;
                        if (pol.Xmax > max_x) max_x = pol.Xmax;
                        if (pol.Ymin < min_y) min_y = pol.Ymin;
                        if (pol.Ymax > max_y) max_y = pol.Ymax;
                        if (pol.Info.ContainsKey("Level"))
                        {
                            // The "Level" entry is turned into text and handed to GetLevel. The
                            // float it returns is the slab's height for the z range.
                            float z = GetLevel(pol.Info["Level"].ToString());
                            if (z < min_z) min_z = z;
                            if (z > max_z) max_z = z;
                        }
                    }
                    else if (dp.Polygons[i].Layer.IndexOf("Footing_") != -1)
                    {
                        // Footings add only their plan extent. No z is read for them, so they
                        // never change min_z or max_z.
                        PolygonObject pol = dp.Polygons[i];
                        if (pol.Xmin < min_x) min_x = pol.Xmin;
                        if (pol.Xmax > max_x) max_x = pol.Xmax;
                        if (pol.Ymin < min_y) min_y = pol.Ymin;
                        if (pol.Ymax > max_y) max_y = pol.Ymax;
                    }
                }

                return SizeF.Empty;
            }

            catch (Exception e) { throw new ApplicationException(e.Message); }
        }

        //current baseline meets columns
        /// <summary>
        /// Gets the columns.
        /// </summary>
        /// <param name="dp">The dp.</param>
        /// <param name="baseLine">The base line.</param>
        /// <returns>System.Collections.Generic.List&lt;SYRALIO.PointObject&gt;.</returns>
        /// <exception cref="ApplicationException">Exception.</exception>
        public List<PointObject> GetColumns(DrawingPanel dp, LineObject baseLine)
        {
            // Returns the column points whose polygon, built by ToPolygonObject, meets baseLine. A
            // point on a layer without "Column_" in its name is never considered. Order follows
            // dp.Points.
            try
            {
                List<PointObject> listOfColumn = new List<PointObject>();

                for (int i = 0; i < dp.Points.Count; i++)
                {
                    if (dp.Points[i].Layer.IndexOf("Column_") != -1)
                    {
                        PointObject pole = dp.Points[i];
                        PolygonObject pol = pole.ToPolygonObject();

                        // The point itself, not the polygon built for the test, is what goes into
                        // the result.
                        if (pol.HasCrossPoint(baseLine, false)) listOfColumn.Add(pole);
                    }
                }

                return listOfColumn;
            }

            catch (Exception e) { throw new ApplicationException(e.Message); }
        }

        //current baseline meets beams
        /// <summary>
        /// Gets the beams.
        /// </summary>
        /// <param name="dp">The dp.</param>
        /// <param name="baseLine">The base line.</param>
        /// <param name="isCross">The is cross.</param>
        /// <returns>System.Collections.Generic.List&lt;SYRALIO.LineObject&gt;.</returns>
        /// <exception cref="ApplicationException">Exception.</exception>
        public List<LineObject> GetBeams(DrawingPanel dp, LineObject baseLine, bool isCross)
        {
            // Two modes. With isCross false, it finds beams running along baseLine. With isCross
            // true, it finds beams that cross baseLine, or that stop near it on one chosen side.
            // Only lines whose layer name contains "Beam_" are examined, and results keep dp.Lines
            // order.
            try
            {
                List<LineObject> listOfBeam = new List<LineObject>();

                for (int i = 0; i < dp.Lines.Count; i++)
                {
                    if (dp.Lines[i].Layer.IndexOf("Beam_") != -1)
                    {
                        LineObject l = dp.Lines[i];

                        if (!(isCross))
                        {
                            // A beam is kept when it is parallel to baseLine and the distance
                            // between them is at most its own Thickness. Example: with Thickness
                            // 300, a distance of 250 keeps it and 350 drops it. A beam of
                            // Thickness 0 is kept only when the distance is zero or less.
                            float tk = l.Thickness;

                            if (l.IsParallel(baseLine))
                            {
                                float d = DrawingPanel.GetDistanceFromLtoL(l, baseLine);
                                if (d <= tk) listOfBeam.Add(l);
                            }
                        }
                        else
                        {
                            // A beam that meets baseLine is kept at once. Otherwise it is tested
                            // for having an end near baseLine.
                            if (l.HasCrossPoint(baseLine, false))
                            {
                                listOfBeam.Add(l);
                            }
                            else
                            {
                                // tkLim is a fixed 1000 in drawing units. The point where the
                                // lines meet must lie within that distance of the midpoint of a
                                // side of the beam's polygon.
                                float tkLim = 1000;

                                // An X of NaN means no meeting point was found, and the beam is
                                // dropped. float.Equals treats NaN as equal to NaN, so this test
                                // works where == would always be false.
                                PointF p = l.GetCrossPoint(baseLine, true);
                                if (!(p.X.Equals(float.NaN)))
                                {
                                    PolygonObject pol = l.ToPolygonObject(0);

                                    for (int j = 0; j < pol.Side.Length; j++)
                                    {
                                        LineObject line = pol.Side[j];

                                        // Sides parallel to the beam are skipped. Only the
                                        // remaining sides have their midpoints measured against p.
                                        if (!(line.IsParallel(l)))
                                        {
                                            float d = DrawingPanel.GetDistanceFromPtoP(p, line.MidPoint);

                                            // Within tkLim, the beam is kept only when it lies on
                                            // one side of baseLine. For a horizontal baseLine its
                                            // midpoint Y must be less than baseLine.Sy. For any
                                            // other baseLine its midpoint X must be greater than
                                            // baseLine.Sx. A near beam on the other side is
                                            // dropped.
                                            if (d <= tkLim)
                                            {
                                                //対象と手前・奥なら
                                                if (baseLine.IsHorizontal)
                                                {
                                                    //文字方向下
                                                    if (l.MidPoint.Y < baseLine.Sy)
                                                    {
                                                        listOfBeam.Add(l);
                                                        // break ends the side loop at the first qualifying
                                                        // side, so the beam is added once even if another
                                                        // side also qualifies.
                                                        break;
                                                    }
                                                }
                                                else
                                                {
                                                    if (l.MidPoint.X > baseLine.Sx)
                                                    {
                                                        listOfBeam.Add(l);
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The same beam cannot appear twice, because each line of dp.Lines is visited once
                // and added at most once.
                return listOfBeam;
            }

            catch (Exception e) { throw new ApplicationException(e.Message); }
        }
    }
}
