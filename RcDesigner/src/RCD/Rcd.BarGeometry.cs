/*
 * Builds reinforcement data and drawing geometry for the Rcd class. It switches a slab's bar form
 * by copying bar specs between the slab's bar groups. It also turns a polyline into legs joined by
 * fillet arcs, sizes the circle used for base-line labels, lists bar center points for column and
 * beam sections, and builds hooked bars as lists mixing SYRALIO.LineObject and SYRALIO.ArcObject.
 * The static point and hook methods take their sizes from GetBarDiameter and GetBarBendR. Every
 * method except GetCircleRadiusOfBaseLine rethrows any failure as an ApplicationException that
 * carries only the original message.
 */
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;

namespace RCD
{
    /// <summary>
    /// RCDesignerの機能を定義したクラスライブラリ
    /// </summary>
    public partial class Rcd : IDisposable
    {
        /// <summary>
        /// スラブ・配筋要素の配筋形式を切り替え
        /// </summary>
        /// <param name="sb">切り替え対象のスラブ要素</param>
        /// <param name="barForm">切替先の配筋形式</param>
        public void ChangeSlabBarForm(SecSlab sb, string barForm = "")
        {
            // Each bar form keeps its specs in its own groups: "標準" in BarEdge, BarEnd and
            // BarCenter, "1方向" and "2方向" both in BarDouble, and "1方向2分割" in BarBase, BarTip and
            // BarTransverse. A switch copies the current form's short (S) and long (L) upper and
            // lower specs into the target form's groups, using Clone() of each source, and then
            // records the new form.
            try
            {
                // An unchanged form returns before BarForm is reassigned, so no bar group is
                // touched.
                if (sb.BarForm == barForm) return;

                if (sb.BarForm == "標準")
                {
                    // An empty target leaving "標準" defaults to "2方向", and that default is what
                    // gets stored as BarForm at the end.
                    if (barForm == "")
                        barForm = "2方向";

                    // Targets "1方向" and "2方向" take BarEdge's four specs into BarDouble. "1方向2分割"
                    // puts BarEdge's short specs into both BarBase and BarTip and its long specs
                    // into BarTransverse. BarEnd and BarCenter are not read, so only the edge
                    // values carry over into the new form.
                    if (barForm=="1方向" || barForm=="2方向")
                    {
                        //方向筋Vert主筋 -> 方向筋主筋
                        sb.BarDouble.SUpper = sb.BarEdge.SUpper.Clone();
                        sb.BarDouble.SLower = sb.BarEdge.SLower.Clone();
                        sb.BarDouble.LUpper = sb.BarEdge.LUpper.Clone();
                        sb.BarDouble.LLower = sb.BarEdge.LLower.Clone();
                    }
                    else if (barForm=="1方向2分割")
                    {
                        //方向筋Vert主筋 -> 短方向筋主筋, 長方向筋主筋
                        sb.BarBase.SUpper = sb.BarEdge.SUpper.Clone();
                        sb.BarTip.SUpper = sb.BarEdge.SUpper.Clone();
                        sb.BarBase.SLower = sb.BarEdge.SLower.Clone();
                        sb.BarTip.SLower = sb.BarEdge.SLower.Clone();
                        sb.BarTransverse.LUpper = sb.BarEdge.LUpper.Clone();
                        sb.BarTransverse.LUpper = sb.BarEdge.LUpper.Clone();
                        sb.BarTransverse.LLower = sb.BarEdge.LLower.Clone();
                        sb.BarTransverse.LLower = sb.BarEdge.LLower.Clone();
                    }
                }
                else if (sb.BarForm=="1方向" || sb.BarForm=="2方向")
                {
                    // Going to "標準", the single BarDouble spec is cloned into all three of
                    // BarEdge, BarEnd and BarCenter, so the three zones start equal. Any other
                    // target, such as "2方向" from "1方向", matches neither branch. In that case
                    // nothing is copied and the target is simply stored, since both forms read
                    // BarDouble.
                    if (barForm == "標準")
                    {
                        //方向筋主筋 -> 方向筋Vert主筋
                        sb.BarEdge.SUpper = sb.BarDouble.SUpper.Clone();
                        sb.BarEnd.SUpper = sb.BarDouble.SUpper.Clone();
                        sb.BarCenter.SUpper = sb.BarDouble.SUpper.Clone();
                        sb.BarEdge.SLower = sb.BarDouble.SLower.Clone();
                        sb.BarEnd.SLower = sb.BarDouble.SLower.Clone();
                        sb.BarCenter.SLower = sb.BarDouble.SLower.Clone();
                        sb.BarEdge.LUpper = sb.BarDouble.LUpper.Clone();
                        sb.BarEnd.LUpper = sb.BarDouble.LUpper.Clone();
                        sb.BarCenter.LUpper = sb.BarDouble.LUpper.Clone();
                        sb.BarEdge.LLower = sb.BarDouble.LLower.Clone();
                        sb.BarEnd.LLower = sb.BarDouble.LLower.Clone();
                        sb.BarCenter.LLower = sb.BarDouble.LLower.Clone();
                    }
                    else if (barForm=="1方向2分割")
                    {
                        //方向筋主筋 -> 短方向筋主筋, 長方向筋主筋
                        sb.BarBase.SUpper = sb.BarDouble.SUpper.Clone();
                        sb.BarTip.SUpper = sb.BarDouble.SUpper.Clone();
                        sb.BarBase.SLower = sb.BarDouble.SLower.Clone();
                        sb.BarTip.SLower = sb.BarDouble.SLower.Clone();
                        sb.BarTransverse.LUpper = sb.BarDouble.LUpper.Clone();
                        sb.BarTransverse.LUpper = sb.BarDouble.LUpper.Clone();
                        sb.BarTransverse.LLower = sb.BarDouble.LLower.Clone();
                        sb.BarTransverse.LLower = sb.BarDouble.LLower.Clone();
                    }
                }
                else if (sb.BarForm=="1方向2分割")
                {
                    // From the split form, an empty target defaults to "1方向", not the "2方向" used
                    // when leaving "標準".
                    if (barForm == "")
                        barForm = "1方向";

                    // BarBase supplies the short specs and BarTransverse the long ones. BarTip is
                    // not read, so values held only in the tip group are dropped.
                    if (barForm == "標準")
                    {
                        //短方向筋主筋, 長方向筋主筋 -> 方向筋Vert主筋
                        sb.BarEdge.SUpper = sb.BarBase.SUpper.Clone();
                        sb.BarEnd.SUpper = sb.BarBase.SUpper.Clone();
                        sb.BarCenter.SUpper = sb.BarBase.SUpper.Clone();
                        sb.BarEdge.SLower = sb.BarBase.SLower.Clone();
                        sb.BarEnd.SLower = sb.BarBase.SLower.Clone();
                        sb.BarCenter.SLower = sb.BarBase.SLower.Clone();
                        sb.BarEdge.LUpper = sb.BarTransverse.LUpper.Clone();
                        sb.BarEnd.LUpper = sb.BarTransverse.LUpper.Clone();
                        sb.BarCenter.LUpper = sb.BarTransverse.LUpper.Clone();
                        sb.BarEdge.LLower = sb.BarTransverse.LLower.Clone();
                        sb.BarEnd.LLower = sb.BarTransverse.LLower.Clone();
                        sb.BarCenter.LLower = sb.BarTransverse.LLower.Clone();
                    }
                    else if (barForm=="1方向" || barForm=="2方向")
                    {
                        //短方向筋主筋, 長方向筋主筋 -> 方向筋主筋
                        sb.BarDouble.SUpper = sb.BarBase.SUpper.Clone();
                        sb.BarDouble.SLower = sb.BarBase.SLower.Clone();
                        sb.BarDouble.LUpper = sb.BarTransverse.LUpper.Clone();
                        sb.BarDouble.LLower = sb.BarTransverse.LLower.Clone();
                    }
                }

                // Stored last, after all copies. If a Clone() call throws, BarForm keeps the old
                // value even though earlier groups in that branch may already be overwritten.
                sb.BarForm = barForm;
            }
            catch (Exception ex)
            {
                // Only the message is carried over; the caught exception is not attached as the
                // inner exception.
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 線要素配列から弧つきの集合要素を生成
        /// </summary>
        /// <param name="lines">線要素配列</param>
        /// <param name="r">弧の半径</param>
        /// <returns>線要素配列</returns>
        public ArrayList GetBarObject(SYRALIO.LineObject[] lines, float r)
        {
            // Treats the lines as consecutive legs of a bent bar and rounds each joint with an arc
            // of radius r, trimming both legs at that joint back to the arc's tangent points. The
            // result alternates line, arc, line and ends with a line, so n legs give 2n-1 objects.
            // A single leg is returned unchanged. An empty array yields an empty list, because the
            // loop bound Length-1 is then negative.
            try
            {
                var objs = new ArrayList();
                if (lines.Length == 1)
                {
                    objs.Add(lines[0]);
                }
                else
                {
                    float shorten = 0;
                    for (int i = 0; i < lines.Length - 1; i++)
                    {
                        SYRALIO.LineObject line1 = lines[i];
                        SYRALIO.LineObject line2 = lines[i + 1];
                        // GetArcParameter supplies the fillet arc; its first four entries are used
                        // below as center X, center Y, start angle and end angle.
                        float[] arcParam = GetArcParameter(line1, line2, r, false);
                        SYRALIO.LineObject line0 = line1.Clone();
                        // shorten still holds the tangent length from the previous joint. The
                        // leg's start is pulled in by the same amount its predecessor's end was,
                        // so it meets the previous arc's other end.
                        if (shorten != 0)
                            line1 = line1.GetExtendedLine(-shorten, 0, true);
                        // GetAngleOfLines gives the joint angle in degrees, which is converted to
                        // radians below.
                        float angle = SYRALIO.DrawingPanel.GetAngleOfLines(line1, line2);
                        double angle2 = Math.PI * angle / 180.0;
                        double tan2 = Math.Tan(angle2 / 2.0);
                        // Tangent length from the joint to where the arc touches each leg is r /
                        // tan(angle/2). With angle 90 and r 10, tan 45° is 1 and each leg loses
                        // 10. With angle 60, tan 30° ≈ 0.577 and each leg loses about 17.3.
                        shorten = r / (float)tan2;
                        // The end is trimmed after the start, so a middle leg loses both ends,
                        // each by its own joint's tangent length.
                        line1 = line1.GetExtendedLine(0, -shorten, true);
                        objs.Add(line1);
                        PointF c = new PointF(arcParam[0], arcParam[1]);
                        float st = arcParam[2];
                        float en = arcParam[3];
                        SYRALIO.ArcObject arc = new SYRALIO.ArcObject(c, r, st, en);
                        objs.Add(arc);
                        // The last leg has no following joint, so only its start is trimmed, by
                        // the final joint's tangent length, before it closes the list.
                        if (i == lines.Length - 2)
                        {
                            line2 = line2.GetExtendedLine(-shorten, 0, true);
                            objs.Add(line2);
                        }
                    }
                }
                return objs;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 基準リスト作図点と基線端点間の距離と概算配筋文字列長さから円半径を設定
        /// </summary>
        /// <param name="dp">SYRALIO.drawingPanelオブジェクト</param>
        /// <param name="scale">図面スケール(図寸/実寸)</param>
        /// <param name="textHeight">文字高さ(パース上)</param>
        /// <returns>円半径</returns>
        public float GetCircleRadiusOfBaseLine(SYRALIO.DrawingPanel dp, float scale, float textHeight)
        {
            // The radius starts at 1 and grows to the widest estimated label. Each base line's
            // name is allowed half a text height in drawing units (textHeight*scale) per Shift_JIS
            // byte, counting at most 3 bytes. Lines with an empty name are skipped.
            float radius = 1.0f;
            for (int i = 0; i < dp.BaseLines.Count; i++)
            {
                SYRALIO.LineObject o = dp.BaseLines[i];
                if (o.Name != string.Empty)
                {
                    // The Shift_JIS byte count serves as the width measure, so a double-byte
                    // character counts as two half-width ones.
                    int cnt = System.Text.Encoding
                        .GetEncoding("Shift_JIS").GetByteCount(o.Name);
                    if (cnt > 3)
                        cnt = 3;  //文字列_3桁計算なのは2mから4m程度の梁配筋が多いから
                    // Example: textHeight 2.5, scale 1 and a 3-byte name give 0.5 * 2.5 * 1 * 3 =
                    // 3.75.
                    var lh = 0.5f * textHeight * scale * cnt;
                    if (lh > radius)
                        radius = lh;
                }
            }

            // Floor of one full text height. With no named base lines, the radius before the final
            // scaling is the larger of 1 and textHeight*scale.
            if (radius < textHeight * scale)
                radius = textHeight * scale;

            // The returned value is 0.75 of the radius; for 3.75 above, 1.5 * 3.75 / 2 = 2.8125.
            return 1.5f * radius / 2.0f;  //黒丸半径の1.5倍が白丸
        }

        /// <summary>
        /// 柱_主筋のコーナー筋間主筋作図点リスト
        /// </summary>
        /// <param name="bar">主筋強度文字列("D13SD345"など)</param>
        /// <param name="corner">配筋範囲4隅point(0:左下, 1:右下, 2:右上, 3:左上)※コア範囲</param>
        /// <param name="nx">X方向鉄筋組数(柱梁交点間)</param>
        /// <param name="ny">Y方向鉄筋組数(柱梁交点間)</param>
        /// <param name="kindCorner">角部主筋種別("")</param>
        /// <param name="interval">主筋肌間隔(かぶり厚さではない)</param>
        /// <param name="nx2">中子X方向鉄筋組数(あれば)</param>
        /// <param name="ny2">中子Y方向鉄筋組数(あれば)</param>
        /// <returns>作図点リスト</returns>
        public static List<PointF> GetColumnMainBarPoint(string bar,
            PointF[] corner, int nx, int ny, string kindCorner, float interval, int nx2 = 0, int ny2 = 0)
        {
            // Starts from the four corner bars and adds intermediate bars on the X faces, counted
            // by ny with corners included, and on the Y faces, counted by nx. Each direction gets
            // one of two layouts. Plain equal spacing puts bars on the two outer faces only. An
            // inner-tie count nx2 or ny2 of 2 or more instead gives a grid of lines spanning the
            // whole section. A point is added only if no listed point has exactly the same X and
            // Y, which keeps grid crossings single. Only corner entries 0, 1 and 3 are read.
            try
            {
                List<PointF> barPoints = new List<PointF>();
                // The bar size is used only to open a clear gap beside the corner bars when
                // kindCorner asks for it.
                float barDia = GetBarDiameter(bar,onlyNum: true);
                barPoints.AddRange(corner.ToList());   //コーナー筋(このままでは角部主筋が不足)

                // Grid mode along X needs ny of at least 4, so the ny-3 divisor below is at least
                // 1. Otherwise the plain outer-face branch runs.
                if (nx2 >= 2 && ny >= 4)  //nx2が2以上, すなわち"X"を意味
                {
                    //水平筋間
                    float sh = (corner[1].X - corner[0].X) / (ny - 1);
                    // Without "X" in kindCorner, lx equals sh, so column j lands at corner[0].X +
                    // j*sh, the same X positions the plain branch uses.
                    float lx = sh;
                    //中子筋時、角部を空ける
                    if (kindCorner.IndexOf("X") != -1)
                    {
                        lx = interval + barDia;
                        // With "X", the first and last inner columns sit lx = interval + barDia in
                        // from the corners, and the remaining ny-3 gaps share what is left.
                        // Example: width 400, ny 5, interval 25 and barDia 22 give lx 47 and sh =
                        // (400-94)/2 = 153, so columns fall at +47, +200 and +353.
                        sh = (corner[1].X - corner[0].X - 2 * lx) / (ny - 3);
                    }
                    float sx = corner[0].X + lx;
                    float ex = corner[1].X - lx;

                    //垂直筋間
                    float sv = (corner[3].Y - corner[0].Y) / (nx2 - 1);
                    // Each column gets nx2 bars spaced evenly from corner[0].Y to corner[3].Y,
                    // both ends included. With nx2 3 over a height of 400 that is +0, +200 and
                    // +400.
                    float sy = corner[0].Y;

                    // j runs from 1 to ny-2, giving ny-2 inner columns. The corner X positions
                    // themselves are left to the corner points and to the Y-face pass below.
                    for (int j = 1; j < ny - 1; j++)   //水平筋間
                    {
                        float X = sx + (j - 1) * sh;

                        for (int i = 0; i < nx2; i++)  //垂直筋間
                        {
                            float y = sy + i * sv;
                            PointF pt = new PointF(X, y);

                            //作図点リストにない要素のXとYの組合せのみ
                            if (barPoints.Where(point => point.X == X && point.Y == y).Count() == 0)
                                barPoints.Add(pt);
                        }
                    }
                }
                else
                {
                    // Plain mode places ny bars per X face, corners included, so the gap is
                    // width/(ny-1). Width 300 with ny 4 gives 100, adding bars at +100 and +200 on
                    // both the corner[0] face and the corner[3] face. A ny of 2 or less adds
                    // nothing, because the loop does not run.
                    float xInterval = (corner[1].X - corner[0].X) / (ny - 1);

                    for (int i = 1; i < ny - 1; i++)  //コーナー筋間
                    {
                        float X = corner[0].X + i * xInterval;
                        float Y = corner[0].Y;

                        PointF pt = new PointF(X, Y);
                        // The comparison is exact on floats, so only identical coordinates count
                        // as duplicates.
                        if (barPoints.Where(point => point.X == X && point.Y == Y).Count() == 0)
                            barPoints.Add(pt);

                        Y = corner[3].Y;
                        pt = new PointF(X, Y);
                        if (barPoints.Where(point => point.X == X && point.Y == Y).Count() == 0)
                            barPoints.Add(pt);
                    }
                }

                // Mirror of the X logic with the axes swapped. nx counts bars per Y face, ny2 sets
                // the number of vertical grid lines, and "Y" in kindCorner opens the corner gap.
                // nx must be at least 4 for the nx-3 divisor.
                if (ny2 >= 2 && nx >= 4)  //ny2が2以上, すなわち"Y"を意味
                {
                    //垂直筋間
                    float sv = (corner[3].Y - corner[0].Y) / (nx - 1);
                    float ly = sv;
                    //中子筋時、角部を空ける
                    if (kindCorner.IndexOf("Y") != -1)
                    {
                        ly = interval + barDia;
                        sv = (corner[3].Y - corner[0].Y - 2 * ly) / (nx - 3);
                    }
                    float sy = corner[0].Y + ly;
                    float ey = corner[3].Y - ly;

                    //水平筋間
                    float sh = (corner[1].X - corner[0].X) / (ny2 - 1);
                    // Grid lines span the full width from corner[0].X to corner[1].X, so the outer
                    // two fall on the corner faces. Their points are checked against those already
                    // listed, including points from the X pass.
                    float sx = corner[0].X;

                    for (int j = 0; j < ny2; j++)   //水平筋間
                    {
                        float x = sx + j * sh;

                        for (int i = 1; i < nx - 1; i++)  //垂直筋間
                        {
                            float Y = sy + (i - 1) * sv;
                            PointF pt = new PointF(x, Y);

                            //作図点リストにない要素のXとYの組合せのみ
                            if (barPoints.Where(point => point.X == x && point.Y == Y).Count() == 0)
                                barPoints.Add(pt);
                        }
                    }
                }
                else
                {
                    // Plain mode on the Y faces adds nx-2 intermediate bars on each of the
                    // corner[0].X and corner[1].X faces, spaced height/(nx-1).
                    float yInterval = (corner[3].Y - corner[0].Y) / (nx - 1);

                    for (int i = 1; i < nx - 1; i++)  //コーナー筋間
                    {
                        float Y = corner[0].Y + i * yInterval;
                        float X = corner[0].X;
                        PointF pt = new PointF(X, Y);
                        if (barPoints.Where(point => point.X == X && point.Y == Y).Count() == 0)
                            barPoints.Add(pt);

                        X = corner[1].X;
                        pt = new PointF(X, Y);
                        if (barPoints.Where(point => point.X == X && point.Y == Y).Count() == 0)
                            barPoints.Add(pt);
                    }
                }


                // Order: corners first, then points from the X pass, then points from the Y pass,
                // each in loop order.
                return barPoints;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 梁_主筋作図点リスト
        /// </summary>
        /// <param name="bar">主筋強度文字列("D13SD345"など)</param>
        /// <param name="corner">配筋範囲4頂点配列(0:左下, 1:右下, 2:右上, 3:左上)※コア範囲</param>
        /// <param name="nTop">上端筋本数</param>
        /// <param name="nBottom">下端筋本数</param>
        /// <param name="interval">接合部内端筋間隔(指定しなければ接合部端部から一般部端部までを本数等分)</param>
        /// <param name="nTop2">上端第2筋本数</param>
        /// <param name="nBottom2">下端第2筋本数</param>
        /// <param name="nTop3">上端第3筋本数</param>
        /// <param name="nBottom3">下端第3筋本数</param>
        /// <returns>作図点リスト</returns>
        public static List<PointF> GetBeamMainBarPoint(string bar,
            PointF[] corner, int nTop, int nBottom, float interval = 0.0f,
            int nTop2 = 0, int nBottom2 = 0, int nTop3 = 0, int nBottom3 = 0)
        {
            try
            {
                // Lists the four corner bars, then first-layer intermediate bottom and top bars,
                // then complete second and third layers stacked in from the bottom and top faces.
                // Unlike the column method there is no duplicate check, so every count adds its
                // points unconditionally.
                List<PointF> barPoints = new List<PointF>();
                barPoints.AddRange(corner.ToList());   //コーナー筋(このままでは上下筋が不足)

                float barDia = GetBarDiameter(bar, onlyNum: true);
                // lx is the center spacing between layers: the clear interval plus one bar
                // diameter. With the default interval 0, layers are one diameter apart. Interval
                // 25 and barDia 22 give 47, so layer 2 sits 47 and layer 3 sits 94 in from its
                // face.
                float lx = interval + barDia;

                if (nBottom > 1)  //上下筋間(上端筋間とは無関係)
                {
                    // nBottom counts bottom bars including the two corners, so only nBottom-2
                    // points are added between corner[0] and corner[1]. Width 300 with nBottom 4
                    // gives spacing 100 and points at +100 and +200. Counts of 2 or less add
                    // nothing.
                    float xInterval = (corner[1].X - corner[0].X) / (nBottom - 1); //中心間隔
                    for (int i = 1; i < nBottom - 1; i++)
                    {
                        float X = corner[0].X + i * xInterval;
                        float Y = corner[0].Y;

                        PointF pt = new PointF(X, Y);
                        barPoints.Add(pt);
                    }
                }

                if (nTop > 1)
                {
                    // The top face runs from corner[3] to corner[2], so corner[2].X, not
                    // corner[1].X, sets its span.
                    float xInterval = (corner[2].X - corner[3].X) / (nTop - 1); //中心間隔
                    for (int i = 1; i < nTop - 1; i++)
                    {
                        float X = corner[3].X + i * xInterval;
                        float Y = corner[3].Y;

                        PointF pt = new PointF(X, Y);
                        barPoints.Add(pt);
                    }
                }

                if (nBottom2 > 0)
                {
                    if (nBottom2 > 1)
                    {
                        // Inner layers include both ends. nBottom2 bars span corner[0].X to
                        // corner[1].X, so nBottom2 3 over width 300 gives +0, +150 and +300, each
                        // offset by +lx in Y from corner[0].Y.
                        float xInterval = (corner[1].X - corner[0].X) / (nBottom2 - 1); //中心間隔
                        for (int i = 0; i < nBottom2; i++)
                        {
                            float X = corner[0].X + i * xInterval;
                            float Y = corner[0].Y + lx;

                            PointF pt = new PointF(X, Y);
                            barPoints.Add(pt);
                        }
                    }
                    else  //1本の場合中央に配筋
                    {
                        float X = 0;
                        float Y = corner[0].Y + lx;
                        PointF pt = new PointF(X, Y);
                        barPoints.Add(pt);
                    }
                }

                if (nTop2 > 0)
                {
                    if (nTop2 > 1)
                    {
                        // The top second layer follows the same spacing, offset by -lx in Y from
                        // corner[3].Y, the opposite sign to the bottom layers.
                        float xInterval = (corner[2].X - corner[3].X) / (nTop2 - 1); //中心間隔
                        for (int i = 0; i < nTop2; i++)
                        {
                            float X = corner[3].X + i * xInterval;
                            float Y = corner[3].Y - lx;

                            PointF pt = new PointF(X, Y);
                            barPoints.Add(pt);
                        }
                    }
                    else
                    {
                        float X = 0;
                        float Y = corner[3].Y - lx;
                        PointF pt = new PointF(X, Y);
                        barPoints.Add(pt);
                    }
                }

                if (nBottom3 > 0)
                {
                    if (nBottom3 > 1)
                    {
                        // Third layers repeat the second-layer spacing at twice the offset, 2*lx
                        // from their face.
                        float xInterval = (corner[1].X - corner[0].X) / (nBottom3 - 1); //中心間隔
                        for (int i = 0; i < nBottom3; i++)
                        {
                            float X = corner[0].X + i * xInterval;
                            float Y = corner[0].Y + 2.0f * lx;

                            PointF pt = new PointF(X, Y);
                            barPoints.Add(pt);
                        }
                    }
                    else  //1本の場合中央に配筋
                    {
                        float X = 0;
                        float Y = corner[0].Y + 2.0f * lx;
                        PointF pt = new PointF(X, Y);
                        barPoints.Add(pt);
                    }
                }

                if (nTop3 > 0)
                {
                    if (nTop3 > 1)
                    {
                        float xInterval = (corner[2].X - corner[3].X) / (nTop3 - 1); //中心間隔
                        for (int i = 0; i < nTop3; i++)
                        {
                            float X = corner[3].X + i * xInterval;
                            float Y = corner[3].Y - 2.0f * lx;

                            PointF pt = new PointF(X, Y);
                            barPoints.Add(pt);
                        }
                    }
                    else
                    {
                        float X = 0;
                        float Y = corner[3].Y - 2.0f * lx;
                        PointF pt = new PointF(X, Y);
                        barPoints.Add(pt);
                    }
                }

                return barPoints;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 梁_あばら筋作図点リスト ※(あばら筋部分不足時に後差しするための作図点)
        /// </summary>
        /// <param name="mainBar">主筋強度文字列("D13SD345")</param>
        /// <param name="webBar">あばら筋強度文字列("D10SD295B")</param>
        /// <param name="corner">外周面部4点配列</param>
        /// <param name="n">あばら筋本数(総数)</param>
        /// <param name="centerMatch">梁腹筋間隔が中心で合致する(互換性、24/04/01)</param>
        /// <returns>作図点リスト</returns>
        public static List<PointF> GetBeamWebBarPoint(string mainBar, string webBar,
            PointF[] corner, int n, bool centerMatch = false)
        {
            try
            {
                // Places pairs of points, one at each side of the section, at evenly spaced
                // heights. n is the total count, so n/2 pairs are made, rounded down: n 5 gives 2
                // pairs, or 4 points.
                List<PointF> barPoints = new List<PointF>();
                int halfNum = n / 2;  //四捨五入しない
                float mainDia = GetBarDiameter(mainBar, onlyNum: true);
                float barDia = GetBarDiameter(webBar, onlyNum: true);
                // Zero pairs, from any n below 2, returns the empty list before any spacing is
                // computed.
                if (halfNum <= 0) return barPoints;  //後差し考慮なしのときは1組もないのが普通

                // halfNum levels split the height into halfNum+1 equal gaps, which keeps every
                // level off the top and bottom faces. Height 600 with halfNum 2 gives 200, with
                // levels at +200 and +400.
                float barInterval = (corner[3].Y - corner[0].Y) / (halfNum + 1);

                for (int i = 0; i < halfNum; i++)
                {
                    //梁端部のあばら筋作図点Ｘ基点
                    float startX = corner[0].X - mainDia / 2.0f + barDia / 2.0f;
                    // By default X is moved outward from the corner X by half the main bar
                    // diameter and back in by half this bar's. With mainDia 22 and barDia 10, the
                    // points sit 6 outside corner[0].X and 6 outside corner[1].X.
                    float endX = corner[1].X + mainDia / 2.0f - barDia / 2.0f;

                    // centerMatch puts the points exactly on the corner X values.
                    if (centerMatch)
                    {
                        startX = corner[0].X;
                        endX = corner[1].X;
                    }

                    //梁端部のあばら筋作図点Ｙ基点
                    float Y = corner[0].Y + (i + 1) * barInterval;

                    //自体の引数を作図点リストに加える
                    PointF pt = new PointF(startX, Y);
                    // Points are added as left then right per level, starting from the lowest
                    // index.
                    barPoints.Add(pt);
                    pt = new PointF(endX, Y);
                    barPoints.Add(pt);
                }

                return barPoints;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>               
        /// フック付き単筋(梁は外周面、柱は内面で作図)
        /// </summary>
        /// <param name="shape">形状名(90/135/180から構成される2要素コンマ区切り形状名、"90,135"など)</param>
        /// <param name="bar">主筋強度文字列("D13SD345")</param>
        /// <param name="strength">強度文字列(SD295, SD345, SD390, SD490, SD785, SBPD785)</param>
        /// <param name="fixBar">つなぐ鉄筋呼び名</param>
        /// <param name="point1">左端要素作図点</param>
        /// <param name="point2">右端要素作図点</param>
        /// <param name="hookLeftRatio">左端フック長さ/主筋径(0で形状ごとの既定値)</param>
        /// <param name="hookRightRatio">右端フック長さ/主筋径(0で形状ごとの既定値)</param>
        /// <param name="angle">回転角</param>
        /// <param name="isRightBottomOpen">右下コーナーが開いている(梁内筋のつなぐ鉄筋と同じ)</param>
        /// <returns>線オブジェクト+円弧オブジェクト配列</returns>
        public static ArrayList GetCoreObject(string shape,
            string bar, string strength, string fixBar, PointF point1, PointF point2,
            float hookLeftRatio = 0.0f, float hookRightRatio = 0.0f, float angle = 0.0f, bool isRightBottomOpen = false)
        {
            try
            {
                // Lays the bar out horizontally from point1, with length equal to the
                // point1–point2 distance. It builds the left hook, the shared straight and the
                // right hook, then rotates everything about point1 by angle. The first value in
                // shape picks the left hook and the second the right. An unrecognized shape leaves
                // the list empty. Objects come out as left tail, left arc, straight, right arc,
                // right tail.
                var objs = new ArrayList();

                float length = SYRALIO.DrawingPanel.GetDistanceFromPtoP(point1, point2);
                PointF st = point1;
                PointF en = new PointF(st.X + length, st.Y);
                var scr = new SYRALIO.LineObject(st, en);

                // barDia (full GetBarDiameter) sizes the hook lengths and the side offset.
                // fixBarOdia (onlyNum) sizes the bar this one wraps around. R is the bend radius
                // from GetBarBendR.
                float barDia = GetBarDiameter(bar);
                float barOdia = GetBarDiameter(bar, onlyNum: true);
                float R = GetBarBendR(bar, strength);
                float fixBarOdia = GetBarDiameter(fixBar, onlyNum: true);

                // A ratio of 0 falls back to the per-shape default below: 8 diameters for 90, 6
                // for 135 and 4 for 180.
                float llh = hookLeftRatio * barDia;
                float rlh = hookRightRatio * barDia;
                //135°フック対策の横着
                float cos45 = 0.707f;
                // 0.707 approximates both cos 45° and sin 45°. It places the 135° arc end and sets
                // the direction of its tail.
                float sin45 = cos45;

                //中心線内面のベンド開始、終了点
                PointF hookStartLeft = new PointF(st.X - fixBarOdia / 2 - barDia / 2 + R, st.Y);
                // To find each bend center, step outward from the end point by half the wrapped
                // bar's diameter plus half this bar's, then back by R. Example: fixBarOdia 22,
                // barDia 13 and R 26 put the left center at point1.X - 11 - 6.5 + 26 = point1.X +
                // 8.5.
                PointF hookEndRight = new PointF(en.X + fixBarOdia / 2 + barDia / 2 - R, en.Y);

                if (shape == "90,135")
                {
                    if (llh == 0) llh = 8.0f * barDia;
                    if (rlh == 0) rlh = 6.0f * barDia;

                    //左側フック
                    st = new PointF(hookStartLeft.X - R, hookStartLeft.Y + llh);
                    // 90° left hook: a tail of length llh on X = center.X - R ending at (center.X
                    // - R, center.Y), then an arc from 180 to 270 that meets the straight at
                    // center.Y - R.
                    en = new PointF(hookStartLeft.X - R, hookStartLeft.Y);
                    var ll = new SYRALIO.LineObject(st, en);
                    objs.Add(ll);
                    var la = new SYRALIO.ArcObject(hookStartLeft, R, 180, 270);
                    objs.Add(la);

                    //右側フック
                    st = new PointF(hookStartLeft.X, hookStartLeft.Y - R);
                    // The straight joins the two arcs at Y = center.Y - R; every shape shares it.
                    en = new PointF(hookEndRight.X, hookEndRight.Y - R);
                    ll = new SYRALIO.LineObject(st, en);
                    objs.Add(ll);
                    // 135° right end: the arc runs from 270 through 0 to 45. The tail starts at
                    // (center.X + 0.707R, center.Y + 0.707R) and runs rlh along (-sin45, cos45),
                    // perpendicular to that radius.
                    var ra = new SYRALIO.ArcObject(hookEndRight, R, 270, 45);
                    objs.Add(ra);
                    st = new PointF(hookEndRight.X + R * cos45, hookEndRight.Y + R * sin45);
                    en = new PointF(st.X - rlh * sin45, st.Y + rlh * cos45);
                    ll = new SYRALIO.LineObject(st, en);
                    objs.Add(ll);
                }
                else if (shape == "90,180")
                {
                    if (llh == 0) llh = 8.0f * barDia;
                    if (rlh == 0) rlh = 4.0f * barDia;

                    //左側フック
                    st = new PointF(hookStartLeft.X - R, hookStartLeft.Y + llh);
                    en = new PointF(hookStartLeft.X - R, hookStartLeft.Y);
                    var ll = new SYRALIO.LineObject(st, en);
                    objs.Add(ll);
                    var la = new SYRALIO.ArcObject(hookStartLeft, R, 180, 270);
                    objs.Add(la);

                    //右側フック
                    st = new PointF(hookStartLeft.X, hookStartLeft.Y - R);
                    en = new PointF(hookEndRight.X, hookEndRight.Y - R);
                    ll = new SYRALIO.LineObject(st, en);
                    objs.Add(ll);
                    // 180° right end: a half arc from 270 to 90, then a tail from (center.X,
                    // center.Y + R) back along -X for rlh, parallel to the straight.
                    var ra = new SYRALIO.ArcObject(hookEndRight, R, 270, 90);
                    objs.Add(ra);
                    st = new PointF(hookEndRight.X, hookEndRight.Y + R);
                    en = new PointF(hookEndRight.X - rlh, hookEndRight.Y + R);
                    ll = new SYRALIO.LineObject(st, en);
                    objs.Add(ll);
                }
                else if (shape == "135,135")
                {
                    if (llh == 0) llh = 6.0f * barDia;
                    if (rlh == 0) rlh = 6.0f * barDia;

                    //左側フック
                    en = new PointF(hookStartLeft.X - R * cos45, hookStartLeft.Y + R * sin45);
                    // The 135° left hook mirrors the right one. Its tail ends at (center.X -
                    // 0.707R, center.Y + 0.707R) and starts llh away along (sin45, cos45), and its
                    // arc spans 135 to 270.
                    st = new PointF(en.X + llh * sin45, en.Y + llh * cos45);
                    var ll = new SYRALIO.LineObject(st, en);
                    objs.Add(ll);
                    var la = new SYRALIO.ArcObject(hookStartLeft, R, 135, 270);
                    objs.Add(la);

                    //右側フック
                    st = new PointF(hookStartLeft.X, hookStartLeft.Y - R);
                    en = new PointF(hookEndRight.X, hookEndRight.Y - R);
                    ll = new SYRALIO.LineObject(st, en);
                    objs.Add(ll);
                    var ra = new SYRALIO.ArcObject(hookEndRight, R, 270, 45);
                    objs.Add(ra);
                    st = new PointF(hookEndRight.X + R * cos45, hookEndRight.Y + R * sin45);
                    en = new PointF(st.X - rlh * sin45, st.Y + rlh * cos45);
                    ll = new SYRALIO.LineObject(st, en);
                    objs.Add(ll);
                }
                else if (shape == "135,180")
                {
                    if (llh == 0) llh = 6.0f * barDia;
                    if (rlh == 0) rlh = 4.0f * barDia;

                    //左側フック
                    en = new PointF(hookStartLeft.X - R * cos45, hookStartLeft.Y + R * sin45);
                    st = new PointF(en.X + llh * sin45, en.Y + llh * cos45);
                    var ll = new SYRALIO.LineObject(st, en);
                    objs.Add(ll);
                    var la = new SYRALIO.ArcObject(hookStartLeft, R, 135, 270);
                    objs.Add(la);

                    //右側フック
                    st = new PointF(hookStartLeft.X, hookStartLeft.Y - R);
                    en = new PointF(hookEndRight.X, hookEndRight.Y - R);
                    ll = new SYRALIO.LineObject(st, en);
                    objs.Add(ll);
                    var ra = new SYRALIO.ArcObject(hookEndRight, R, 270, 90);
                    objs.Add(ra);
                    st = new PointF(hookEndRight.X, hookEndRight.Y + R);
                    en = new PointF(hookEndRight.X - rlh, hookEndRight.Y + R);
                    ll = new SYRALIO.LineObject(st, en);
                    objs.Add(ll);
                }
                else if (shape == "180,180")
                {
                    if (llh == 0) llh = 4.0f * barDia;
                    if (rlh == 0) rlh = 4.0f * barDia;

                    //左側フック
                    st = new PointF(hookStartLeft.X + llh, hookStartLeft.Y + R);
                    // 180° left hook: a tail from center.X + llh back to (center.X, center.Y + R),
                    // then a half arc from 90 to 270.
                    en = new PointF(hookStartLeft.X, hookStartLeft.Y + R);
                    var ll = new SYRALIO.LineObject(st, en);
                    objs.Add(ll);
                    var la = new SYRALIO.ArcObject(hookStartLeft, R, 90, 270);
                    objs.Add(la);

                    //右側フック
                    st = new PointF(hookStartLeft.X, hookStartLeft.Y - R);
                    en = new PointF(hookEndRight.X, hookEndRight.Y - R);
                    ll = new SYRALIO.LineObject(st, en);
                    objs.Add(ll);
                    var ra = new SYRALIO.ArcObject(hookEndRight, R, 270, 90);
                    objs.Add(ra);
                    st = new PointF(hookEndRight.X, hookEndRight.Y + R);
                    en = new PointF(hookEndRight.X - rlh, hookEndRight.Y + R);
                    ll = new SYRALIO.LineObject(st, en);
                    objs.Add(ll);
                }

                // Each line and each arc is rotated about point1, the origin of the horizontal
                // layout, so the whole bar turns as one piece.
                if (angle != 0.0f)  //回転
                {
                    for (int i = 0; i < objs.Count; i++)
                    {
                        var ll = objs[i] as SYRALIO.LineObject;
                        if (ll != null) ll.Rotate(point1, angle);

                        var la = objs[i] as SYRALIO.ArcObject;
                        if (la != null) la.Rotate(point1, angle);
                    }
                }

                // Runs after the rotation. A 180 turn about the point1–point2 midpoint swaps the
                // two ends and the side the bends lie on, which moves the open corner.
                if (isRightBottomOpen)
                {
                    var mp = SYRALIO.DrawingPanel.GetMidPoint(point1, point2);
                    for (int i = 0; i < objs.Count; i++)
                    {
                        var ll = objs[i] as SYRALIO.LineObject;
                        if (ll != null) ll.Rotate(mp, 180);

                        var la = objs[i] as SYRALIO.ArcObject;
                        if (la != null) la.Rotate(mp, 180);
                    }
                }

                return objs;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>      
        /// フック付きコの字形状の集合線要素を作成(入力座標は集合の中心線の起点と終点)
        /// </summary>
        /// <param name="shape">形状名90/135から構成される2要素コンマ区切り形状名("90,135"など)</param>
        /// <param name="bar">呼び名文字列("D13"など)</param>
        /// <param name="strength">強度文字列(SD295, SD345, SD390, SD490, SD785, SBPD785)</param>
        /// <param name="point1">左端作図点</param>
        /// <param name="point2">右端作図点</param>
        /// <param name="hook">フック長さ</param>
        /// <param name="angle">回転角</param>
        /// <param name="isLeftTopOpen">左上コーナーが開いている(梁内筋のつなぐ鉄筋も左上が開く)</param>
        /// <returns>線オブジェクト+円弧オブジェクト配列</returns>
        public static ArrayList GetCoreObject(string shape,
            string bar,string strength, PointF point1, PointF point2, float hook, float angle, bool isLeftTopOpen)
        {
            try
            {
                // Builds a U-shaped bar whose bend centers are point1 and the point one
                // point1–point2 distance along +X. It has a straight offset +R in Y and, at each
                // end, an arc of radius R plus a hook line offset -R. It then rotates and
                // optionally flips, as the other overload does. Objects come out as straight, left
                // hook line, left arc, right hook line, right arc.
                var objs = new ArrayList();

                float offH = 2;
                float length = SYRALIO.DrawingPanel.GetDistanceFromPtoP(point1, point2);
                // shape must contain a comma, since fXY[1] is read below. A single value fails
                // with an index error, which surfaces as an ApplicationException.
                string[] fXY = shape.Split(',');  //{左側曲げ角,右側曲げ角}

                PointF st = point1;
                PointF en = new PointF(st.X + length, st.Y);
                var scr = new SYRALIO.LineObject(st, en);

                float diameter = GetBarDiameter(bar, onlyNum: true);
                float R = GetBarBendR(bar, strength);

                //line
                PointF s = new PointF(scr.Left.X - offH, scr.Left.Y + R);
                PointF e = new PointF(scr.Right.X + offH, scr.Right.Y + R);
                var slL = new SYRALIO.LineObject(s, e); objs.Add(slL);

                //left side
                s = new PointF(scr.Left.X - offH, scr.Left.Y - R);
                e = new PointF(scr.Left.X + hook, scr.Left.Y - R);
                // These values describe a 180° hook. The line at -R runs from offH behind the left
                // center to hook past it, and the arc spans 90 to 270. Any value other than "90"
                // or "135" keeps this form.
                var arL = new SYRALIO.ArcObject(scr.Left, R, 90, 270);
                if (fXY[0] == "90")
                {
                    // For 90, the hook line turns -90 about the left center and the arc is cut to
                    // 90..180, so the hook leaves at right angles to the straight.
                    s = SYRALIO.DrawingPanel.GetRotatedPoint(s, scr.Left, -90);
                    e = SYRALIO.DrawingPanel.GetRotatedPoint(e, scr.Left, -90);
                    arL.EndAngle = 180;
                }
                else if (fXY[0] == "135")
                {
                    // For 135, the hook line turns -45 and the arc spans 90..225.
                    s = SYRALIO.DrawingPanel.GetRotatedPoint(s, scr.Left, -45);
                    e = SYRALIO.DrawingPanel.GetRotatedPoint(e, scr.Left, -45);
                    arL.EndAngle = 225;
                }
                var sL = new SYRALIO.LineObject(s, e); objs.Add(sL);
                objs.Add(arL);

                //right side
                s = new PointF(scr.Right.X - hook, scr.Right.Y - R);
                e = new PointF(scr.Right.X + offH, scr.Right.Y - R);
                // The right side mirrors the left with opposite rotation signs. The 180 form runs
                // its line from hook before the right center to offH past it, with an arc from 270
                // through 0 to 90.
                var arR = new SYRALIO.ArcObject(scr.Right, R, 270, 90);
                if (fXY[1] == "90")
                {
                    // For 90 the arc becomes 0..90; for 135 the line turns +45 and the arc becomes
                    // 315..90.
                    s = SYRALIO.DrawingPanel.GetRotatedPoint(s, scr.Right, +90);
                    e = SYRALIO.DrawingPanel.GetRotatedPoint(e, scr.Right, +90);
                    arR.StartAngle = 0;
                }
                else if (fXY[1] == "135")
                {
                    s = SYRALIO.DrawingPanel.GetRotatedPoint(s, scr.Right, +45);
                    e = SYRALIO.DrawingPanel.GetRotatedPoint(e, scr.Right, +45);
                    arR.StartAngle = 315;
                }
                var sR = new SYRALIO.LineObject(s, e); objs.Add(sR);
                objs.Add(arR);

                // Rotation about point1 comes first, then the optional 180 flip about the
                // midpoint. Here the flag names the left-top corner as the opening.
                if (angle != 0.0f)  //回転
                {
                    for (int i = 0; i < objs.Count; i++)
                    {
                        var ll = objs[i] as SYRALIO.LineObject;
                        if (ll != null) ll.Rotate(point1, angle);

                        var la = objs[i] as SYRALIO.ArcObject;
                        if (la != null) la.Rotate(point1, angle);
                    }
                }

                if (isLeftTopOpen)
                {
                    var mp = SYRALIO.DrawingPanel.GetMidPoint(point1, point2);
                    for (int i = 0; i < objs.Count; i++)
                    {
                        var ll = objs[i] as SYRALIO.LineObject;
                        if(ll!=null) ll.Rotate(mp, 180);

                        var la = objs[i] as SYRALIO.ArcObject;
                        if (la != null) la.Rotate(mp, 180);
                    }
                }

                return objs;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
    }
}
