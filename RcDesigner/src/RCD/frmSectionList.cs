/*
 * Draws reinforcement diagrams on drawing panels from the row selected in the grid fg.
 * DrawBeamSection builds a beam cross-section on the panel it is given: the concrete outline with
 * two dimensions, the stirrup loop with optional flare hooks, main-bar and web-bar markers, and
 * inner core bars. Sizes and bar counts come from the detail grid fgChild, where row 2 is the base
 * section and rows 3 and 4 hold the extra sections of the "２種" and "３種" types. The pos argument
 * picks which of those rows supplies the counts. DrawWallElevation draws a fixed-size wall bar
 * mesh on dp1. Both methods clear their panel first, stop on the two fixed header rows, and
 * rethrow any failure as an ApplicationException tagged with the method name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using SYRALIO;

namespace RCD
{
    /// <summary>
    /// 断面リストのクラスです。
    /// </summary>
    public partial class frmSectionList : System.Windows.Forms.Form
    {
        /// <summary>
        /// 梁の断面を描画します。
        /// </summary>
        /// <param name="dp"></param>
        /// <param name="pos"></param>
        private void DrawBeamSection(SYRALIO.DrawingPanel dp, string pos)
        {
            // Any failure in the steps below, such as a non-numeric cell or a Size value without
            // an 'x', is caught at the end and rethrown with the method name appended.
            try
            {
                //描画パネルをクリアします。
                dp.ClearAll(false);

                //配筋表で選択されている行を取得します。
                int row = fg.Row;

                //選択されている行が固定行の場合は、処理を終了します。
                if (row < 2) return;

                //断面形状を取得します。
                string section = fg[row, "Section"].ToString();

                //据描き図の梁幅、梁せいは、終端では２種と３種の最大値の断面となります。
                string[] hPart = fgChild[2, "Size"].ToString().Split('x');
                // The Size text of child row 2 is split at 'x'; the first number becomes height
                // and the second width. A Size with no 'x' makes hPart[1] throw.
                float height = Convert.ToSingle(hPart[0]);
                float width = Convert.ToSingle(hPart[1]);

                // For section shapes 2 and 3, the width and height are each widened to the largest
                // of the child rows, so the outline can differ from the section being drawn.
                if (section.IndexOf("２種形状") != -1)
                {
                    // For the "２種形状" type, the outline takes the larger width and height of child
                    // rows 2 and 3. Example: 600x300 and 650x300 give height 650 and width 300.
                    string[] hPart2 = fgChild[3, "Size"].ToString().Split('x');
                    float height2 = Convert.ToSingle(hPart2[0]);
                    float width2 = Convert.ToSingle(hPart2[1]);
                    if (width2 > width) width = width2;
                    if (height2 > height) height = height2;
                }
                else if (section.IndexOf("３種形状") != -1)
                {
                    string[] hPart2 = fgChild[3, "Size"].ToString().Split('x');
                    float height2 = Convert.ToSingle(hPart2[0]);
                    float width2 = Convert.ToSingle(hPart2[1]);
                    if (width2 > width) width = width2;
                    if (height2 > height) height = height2;

                    // The "３種形状" type also compares child row 4, so the outline covers the largest
                    // size among rows 2, 3 and 4.
                    string[] hPart3 = fgChild[4, "Size"].ToString().Split('x');
                    float height3 = Convert.ToSingle(hPart3[0]);
                    float width3 = Convert.ToSingle(hPart3[1]);
                    if (width3 > width) width = width3;
                    if (height3 > height) height = height3;
                }

                //描画パネルのピッチを設定します。
                float xp = 100f;
                float yp = 100f;

                //X,Y方向の描画パネル再描画座標数算定します。
                int x1 = (int)(height / xp);
                int y1 = (int)(width / yp);

                //X,Y方向で大きいほうを再描画座標数とします。
                int n = x1;
                // Example: height 600 and width 300 give x1 = 6 and y1 = 3, so n = 6, then 14
                // after the margin of 8. The cast truncates, so a height of 650 also gives 6.
                if (y1 > x1) n = y1;

                //余裕をみて再描画座標数に８を加算します。
                n += 8;

                //描画パネルのピッチ及び座標数を設定します。
                dp.XPitch = xp;
                dp.YPitch = yp;
                dp.XGrid = n;
                dp.YGrid = n;

                //描画パネル原点（左下）のX,Y位置を計算します。
                dp.OffsetX = -0.5f * dp.XPitch * dp.XGrid;
                // With n = 14 and pitch 100 the offset is -700, so the grid spans -700 to 700 on
                // both axes and is centred on the origin, where the outline is also centred.
                dp.OffsetY = -0.5f * dp.YPitch * dp.YGrid;

                //Ｘ方向原点（左）からの位置を計算します。
                float x = -height / 2f;

                //Ｘ方向原点（右）からの位置を計算します。
                float x2 = height / 2f;

                //Ｙ方向原点（下）からの位置を計算します。
                float y = -width / 2f;

                //Ｙ方向原点（上）からの位置を計算します。
                float y2 = width / 2f;

                //ラベル名を設定します。
                string label = string.Empty;

                //線の色を設定します。
                Color color = Color.DarkGray;

                //線の幅を設定します。
                float penWidth = 2f;

                //線の種別。
                DashStyle dashStyle = DashStyle.Solid;

                //線のレイヤを設定します。
                string layer = "Outline";

                //ポリゴンが保有する位置データ
                PointF[] points = new PointF[4];
                // The rectangle is centred on the origin, with height along X and width along Y.
                // The corner order is lower-left, lower-right, upper-right, upper-left, and every
                // later offset depends on this order.
                points[0] = new PointF(x, y);
                points[1] = new PointF(x2, y);
                points[2] = new PointF(x2, y2);
                points[3] = new PointF(x, y2);

                //ポリゴンを作成します。
                PolygonObject polygon = new PolygonObject(points, label, color, penWidth, dashStyle, layer);
                // The outline polygon goes on the "Outline" layer, which is also passed to both
                // dimensions below.
                dp.Polygons.Add(polygon);

                //寸法文字の文字フォント等を設定します。
                dp.Dimensions.Font = new Font("ＭＳ ゴシック", 9);
                // Start and end marks of all dimensions on this panel are set to 20 x 20 before
                // the dimensions are added.
                dp.Dimensions.StartSize = new SizeF(20, 20);
                dp.Dimensions.EndSize = new SizeF(20, 20);

                //寸法線の位置・寸法値等を設定します。
                DimLayoutEnum dimLayout = DimLayoutEnum.Above;
                DimTextLocationEnum dimLocation = DimTextLocationEnum.Above;
                // The dimension offset and the dimension line height grow with n. With n = 14
                // these are 28 and 140, so the dimensions stay in proportion to a larger grid.
                float dimOffset = 2 * n;
                float dimHeight = 10 * n;
                string dimValue = height.ToString();
                // The dimension along the bottom edge, from points[0] to points[1], shows the
                // height value, because height runs along X.
                DimensionObject dimension = new DimensionObject(points[0], points[1], dimValue, dimLayout, dimLocation, dimOffset, dimHeight, layer);
                dp.Dimensions.Add(dimension);

                dimLayout = DimLayoutEnum.Right;
                dimValue = width.ToString();
                // The right edge, from points[1] to points[2], shows the width value with the
                // layout switched to Right.
                dimension = new DimensionObject(points[1], points[2], dimValue, dimLayout, dimLocation, dimOffset, dimHeight, layer);
                dp.Dimensions.Add(dimension);

                //かぶり厚さを取得します。
                float cL = Convert.ToSingle(fg[row, "Kl"]);
                // The left, right, bottom and top cover values are read from fg, and each one is
                // used as the inset from the matching outline edge.
                float cR = Convert.ToSingle(fg[row, "Kr"]);
                float cB = Convert.ToSingle(fg[row, "Kb"]);
                float cT = Convert.ToSingle(fg[row, "Kt"]);

                //補強筋名、材質名を取得します。
                string sBarName = fg[row, "StirrupBar"].ToString();
                string sStrength = fg[row, "StirrupStrength"].ToString();

                //補強筋径を取得します。
                float sBarDia = Rcd.GetBarDiameter(sBarName, true, false);

                //補強筋の折り曲げ内半径を取得します。
                float sBarR = Rcd.GetBarBendR(sBarName, sStrength);

                //補強筋の色を設定します。
                color = Color.Blue;

                //線の幅を設定します。
                penWidth = dp.ConvertToUcs(sBarDia);
                // ConvertToUcs converts the stirrup diameter into a pen width. A result below 2 is
                // raised to 2 so that thin bars stay visible.
                if (penWidth < 2f) penWidth = 2f;

                //線位置の補正値。折り曲げ線を少し短くします。
                float d = 2f;

                //補強筋の始点、終点の位置
                //コの字の左側
                PointF sp = new PointF(points[0].X + cL + sBarDia / 2, points[0].Y + cB + sBarDia / 2 + sBarR - d);
                // The stirrup centreline sits cover plus half a bar diameter inside the outline.
                // Each straight leg ends d = 2 before the point where the corner arc meets it.
                // Example: bottom -150, cB 40, diameter 10, R 15 puts the arc centre at Y -90, and
                // this leg starts at -92.
                PointF ep = new PointF(points[3].X + cL + sBarDia / 2, points[3].Y - cT - sBarDia / 2 - sBarR + d);

                //線のレイヤを設定します。
                layer = "StirrupBar";

                //補強筋の直線をクラス化します。
                LineObject line = new LineObject(sp, ep, label, color, penWidth, dashStyle, layer);

                //描画パネルに線を加えます。
                dp.Lines.Add(line);

                //コの字の下側
                sp = new PointF(points[0].X + cL + sBarDia / 2 + sBarR - d, points[0].Y + cB + sBarDia / 2);
                // The bottom leg runs in X between the two lower arcs and is shortened by R - d
                // from each corner in the same way.
                ep = new PointF(points[1].X - cR - sBarDia / 2 - sBarR + d, points[1].Y + cB + sBarDia / 2);
                line = new LineObject(sp, ep, label, color, penWidth, dashStyle, layer);
                dp.Lines.Add(line);

                //コの字の右側
                sp = new PointF(points[1].X - cR - sBarDia / 2, points[1].Y + cB + sBarDia / 2 + sBarR - d);
                // The right leg mirrors the left leg, using the right cover cR.
                ep = new PointF(points[2].X - cR - sBarDia / 2, points[2].Y - cT - sBarDia / 2 - sBarR + d);
                line = new LineObject(sp, ep, label, color, penWidth, dashStyle, layer);
                dp.Lines.Add(line);

                //コの字の上側
                sp = new PointF(points[3].X + cL + sBarDia / 2 + sBarR - d, points[3].Y - cT - sBarDia / 2);
                // The top leg mirrors the bottom leg, using the top cover cT.
                ep = new PointF(points[2].X - cR - sBarDia / 2 - sBarR + d, points[2].Y - cT - sBarDia / 2);
                line = new LineObject(sp, ep, label, color, penWidth, dashStyle, layer);
                dp.Lines.Add(line);

                //四隅を曲線でつなぎます。
                //コの字の左下からスタート
                PointF arcCenter = new PointF(points[0].X + cL + sBarDia / 2 + sBarR, points[0].Y + cB + sBarDia / 2 + sBarR);
                // Each arc centre is inset by cover, half a diameter and R on both axes. The
                // sweeps 180-270, 270-0, 0-90 and 90-180 follow the corner order of points.
                ArcObject arc = new ArcObject(arcCenter, sBarR, 180, 270, label, color, penWidth, dashStyle, layer);
                dp.Arcs.Add(arc);

                //右下
                arcCenter = new PointF(points[1].X - cR - sBarDia / 2 - sBarR, points[1].Y + cB + sBarDia / 2 + sBarR);
                arc = new ArcObject(arcCenter, sBarR, 270, 0, label, color, penWidth, dashStyle, layer);
                dp.Arcs.Add(arc);

                //右上
                arcCenter = new PointF(points[2].X - cR - sBarDia / 2 - sBarR, points[2].Y - cT - sBarDia / 2 - sBarR);
                arc = new ArcObject(arcCenter, sBarR, 0, 90, label, color, penWidth, dashStyle, layer);
                dp.Arcs.Add(arc);

                //左上
                arcCenter = new PointF(points[3].X + cL + sBarDia / 2 + sBarR, points[3].Y - cT - sBarDia / 2 - sBarR);
                arc = new ArcObject(arcCenter, sBarR, 90, 180, label, color, penWidth, dashStyle, layer);
                dp.Arcs.Add(arc);

                //フレアを設定
                string barForm = fg[row, "StirrupShape"].ToString();
                // Flare hooks are added only for the "O型" and "U型" stirrup shapes. Any other value
                // leaves the loop without hooks.
                if (barForm == "O型" || barForm == "U型")
                {
                    //フレアの長さ
                    float flareLength = 80f;

                    //フレアの水平垂直方向の長さ
                    float h = flareLength / (float)Math.Sqrt(2);

                    //フレアの始点終点
                    sp = new PointF(points[2].X - cR - sBarDia / 2, points[2].Y - cT - sBarDia / 2 - sBarR - sBarDia);
                    // The first flare starts on the right leg, one bar diameter below the
                    // upper-right arc, and runs down-left by h on both axes. h = 80/√2 ≈ 56.57, so
                    // the hook is 80 long at 45°.
                    ep = new PointF(points[2].X - cR - sBarDia / 2 - h, points[2].Y - cT - sBarDia / 2 - sBarR - sBarDia - h);
                    LineObject lo1 = new LineObject(sp, ep, label, color, penWidth, dashStyle, layer);
                    dp.Lines.Add(lo1);

                    //フレアの始点終点
                    sp = new PointF(points[2].X - cR - sBarDia / 2 - sBarR - sBarDia, points[2].Y - cT - sBarDia / 2);
                    // The second flare starts on the top leg, one bar diameter left of the same
                    // arc, and also runs down-left, so both hooks point into the section.
                    ep = new PointF(points[2].X - cR - sBarDia / 2 - sBarR - sBarDia - h, points[2].Y - cT - sBarDia / 2 - h);
                    LineObject lo2 = new LineObject(sp, ep, label, color, penWidth, dashStyle, layer);
                    dp.Lines.Add(lo2);

                    //もしU型の場合は、もう一つ追加します。
                    if (barForm == "U型")
                    {
                        // The axis is a vertical line through x = 0, the centreline of the
                        // section.
                        LineObject axis = new LineObject(new PointF(0, -10), new PointF(0, 10));
                        // For "U型", clones of both flares are passed to Invert with this axis and
                        // added as two more lines, while lo1 and lo2 stay unchanged.
                        LineObject lo3 = lo1.Clone();
                        lo3.Invert(axis);
                        dp.Lines.Add(lo3);

                        LineObject lo4 = lo2.Clone();
                        lo4.Invert(axis);
                        dp.Lines.Add(lo4);
                    }
                }


                //主筋名を取得します。
                string mName = fg[row, "MainBar"].ToString();

                //主筋径を取得します。
                float mDia = Rcd.GetBarDiameter(mName, true, false);

                //初期化
                PointF[] corner = new PointF[4];
                // These inner corners equal the four arc centres above, and they are the reference
                // frame for main-bar and web-bar placement.
                corner[0] = new PointF(points[0].X + cL + sBarDia / 2 + sBarR, points[0].Y + cB + sBarDia / 2 + sBarR);
                corner[1] = new PointF(points[1].X - cR - sBarDia / 2 - sBarR, points[1].Y + cB + sBarDia / 2 + sBarR);
                corner[2] = new PointF(points[2].X - cR - sBarDia / 2 - sBarR, points[2].Y - cT - sBarDia / 2 - sBarR);
                corner[3] = new PointF(points[3].X + cL + sBarDia / 2 + sBarR, points[3].Y - cT - sBarDia / 2 - sBarR);

                //配筋位置を設定します。
                int nofMainTop1 = Convert.ToInt32(fgChild[2, "NofMainTop1"]);
                // The bar counts for three top layers and three bottom layers default to child row
                // 2, which is used for any pos not matched below.
                int nofMainBottom1 = Convert.ToInt32(fgChild[2, "NofMainBottom1"]);
                int nofMainTop2 = Convert.ToInt32(fgChild[2, "NofMainTop2"]);
                int nofMainBottom2 = Convert.ToInt32(fgChild[2, "NofMainBottom2"]);
                int nofMainTop3 = Convert.ToInt32(fgChild[2, "NofMainTop3"]);
                int nofMainBottom3 = Convert.ToInt32(fgChild[2, "NofMainBottom3"]);

                // 終端の場合
                if (section.IndexOf("２種") != -1)
                {
                    // This test matches on "２種" alone, unlike the "２種形状" test above. Here only pos
                    // "終端" switches to child row 3.
                    if (pos == "終端")
                    {
                        nofMainTop1 = Convert.ToInt32(fgChild[3, "NofMainTop1"]);
                        nofMainBottom1 = Convert.ToInt32(fgChild[3, "NofMainBottom1"]);
                        nofMainTop2 = Convert.ToInt32(fgChild[3, "NofMainTop2"]);
                        nofMainBottom2 = Convert.ToInt32(fgChild[3, "NofMainBottom2"]);
                        nofMainTop3 = Convert.ToInt32(fgChild[3, "NofMainTop3"]);
                        nofMainBottom3 = Convert.ToInt32(fgChild[3, "NofMainBottom3"]);
                    }
                }
                else if (section.IndexOf("３種") != -1)
                {
                    // For "３種", pos "中央" reads child row 3 and pos "終端" reads child row 4.
                    if (pos == "中央")
                    {
                        nofMainTop1 = Convert.ToInt32(fgChild[3, "NofMainTop1"]);
                        nofMainBottom1 = Convert.ToInt32(fgChild[3, "NofMainBottom1"]);
                        nofMainTop2 = Convert.ToInt32(fgChild[3, "NofMainTop2"]);
                        nofMainBottom2 = Convert.ToInt32(fgChild[3, "NofMainBottom2"]);
                        nofMainTop3 = Convert.ToInt32(fgChild[3, "NofMainTop3"]);
                        nofMainBottom3 = Convert.ToInt32(fgChild[3, "NofMainBottom3"]);
                    }
                    else if (pos == "終端")
                    {
                        nofMainTop1 = Convert.ToInt32(fgChild[4, "NofMainTop1"]);
                        nofMainBottom1 = Convert.ToInt32(fgChild[4, "NofMainBottom1"]);
                        nofMainTop2 = Convert.ToInt32(fgChild[4, "NofMainTop2"]);
                        nofMainBottom2 = Convert.ToInt32(fgChild[4, "NofMainBottom2"]);
                        nofMainTop3 = Convert.ToInt32(fgChild[4, "NofMainTop3"]);
                        nofMainBottom3 = Convert.ToInt32(fgChild[4, "NofMainBottom3"]);
                    }
                }

                //層間の最小空きの取得と主筋の中心線位置を取得します。
                float interval = Convert.ToSingle(fg[row, "Interval"]);
                // The layer interval, the inner corners and all six counts go to
                // GetBeamMainBarPoint, which returns the main-bar centre points used below.
                List<PointF> points2 = Rcd.GetBeamMainBarPoint(mName, corner,
                    nofMainTop1, nofMainBottom1, interval,
                    nofMainTop2, nofMainBottom2,
                    nofMainTop3, nofMainBottom3);

                //主筋の中心線位置にプロットを描きます。
                PointShapeEnum pShape = PointShapeEnum.Circle;
                // Each main-bar marker is a circle whose size equals the main-bar diameter.
                SizeF pSize = new SizeF(mDia, mDia);
                color = Color.Red;
                penWidth = 1f;
                dashStyle = DashStyle.Solid;
                layer = "MainBar";
                for (int i = 0; i < points2.Count; i++)
                {
                    PointObject p = new PointObject(points2[i], label, pShape, pSize, color, penWidth, dashStyle, layer);
                    dp.Points.Add(p);
                }

                //腹筋のプロットを描きます。
                int childRow = 2;
                // childRow repeats the row choice made for the main bars, so web-bar and stirrup
                // counts come from the same section row.
                if (section.IndexOf("２種") != -1) { if (pos == "終端") childRow = 3; }
                else if (section.IndexOf("３種") != -1) { if (pos == "中央") childRow = 3; else if (pos == "終端") childRow = 4; }
                // When pos is neither "中央" nor "終端", nofWeb stays at the row 2 value. Otherwise it
                // is read from childRow, which is also 2 when no section type matches.
                int nofWeb = Convert.ToInt32(fgChild[2, "NofWeb"]);
                // The web-bar and stirrup counts pick the child row by section type and
                // position, in the same way as the main-bar selection above.
                if (pos == "中央") nofWeb = Convert.ToInt32(fgChild[childRow, "NofWeb"]);
                else if (pos == "終端") nofWeb = Convert.ToInt32(fgChild[childRow, "NofWeb"]);
                string wName = fg[row, "WebBar"].ToString();
                float wDia = Rcd.GetBarDiameter(wName, true, false);
                List<PointF> points3 = null;
                // Web bars are placed only when the count is above 1. Otherwise points3 stays null
                // and is not read again.
                if (nofWeb > 1)
                {
                    points3 = Rcd.GetBeamWebBarPoint(mName, wName, corner, nofWeb, true);
                    pShape = PointShapeEnum.Circle;
                    // Web-bar markers use a fixed 25 x 25 size.
                    pSize = new SizeF(25f, 25f);
                    color = Color.Magenta;
                    layer = "WebBar";
                    for (int i = 0; i < points3.Count; i++)
                    {
                        PointObject p = new PointObject(points3[i], label, pShape, pSize, color, penWidth, dashStyle, layer);
                        dp.Points.Add(p);
                    }
                }

                //配筋の補強筋倍率を取得します。
                int stirrupMagnif = Convert.ToInt32(fgChild[2, "NofStirrup"]);
                if (pos == "中央") stirrupMagnif = Convert.ToInt32(fgChild[childRow, "NofStirrup"]);
                else if (pos == "終端") stirrupMagnif = Convert.ToInt32(fgChild[childRow, "NofStirrup"]);

                // The core-bar count is NofStirrup minus 2. Example: 4 gives 2 core bars, and 2 or
                // less skips the block.
                int nofStirrup = stirrupMagnif - 2;
                // Core bars also require more than two bars in both the first top layer and the
                // first bottom layer.
                if (nofStirrup > 0 && nofMainBottom1 > 2 && nofMainTop1 > 2)
                {
                    //主筋の中心線を検索します。
                    List<PointF> pList = points2.FindAll(
                        new Predicate<PointF>(
                            delegate(PointF mp)
                            {
                                // This keeps bottom bars whose Y exactly equals corner[0].Y and
                                // whose X lies strictly between the two lower corners, so the
                                // corner bars themselves are excluded. The exact float comparison
                                // relies on GetBeamMainBarPoint returning that same Y.
                                return (mp.Y == corner[0].Y
                                        && corner[0].X < mp.X && mp.X < corner[1].X);
                            })
                            );

                    //X座標の値でソートします。
                    PointFSortComparer pComp = new PointFSortComparer();
                    // With CompareY false, the comparer is set so that the list is ordered by X.
                    pComp.CompareY = false;
                    pList.Sort(pComp);
                    // If there are fewer candidate bars than core bars, the method returns here.
                    // Everything drawn so far stays on the panel.
                    if (pList.Count < nofStirrup) return;
                    PointF[] cornerBot = new PointF[nofStirrup];
                    PointF[] cornerTop = new PointF[nofStirrup];
                    // A single core bar uses the middle candidate, index Count/2. Five candidates
                    // give index 2, and four also give index 2, which is right of centre.
                    if (nofStirrup == 1)
                    {
                        int n2 = pList.Count / 2;
                        cornerBot[0] = pList[n2];
                        // Each top anchor keeps the bar's X and takes its Y from the upper inner
                        // corner line, corner[3].Y.
                        cornerTop[0] = new PointF(cornerBot[0].X, corner[3].Y);
                    }
                    else if (nofStirrup == 2)
                    {
                        // Two core bars go at the outermost candidates, the first and last in X
                        // order.
                        cornerBot[0] = pList[0];
                        cornerTop[0] = new PointF(cornerBot[0].X, corner[3].Y);
                        cornerBot[1] = pList[pList.Count - 1];
                        cornerTop[1] = new PointF(cornerBot[1].X, corner[3].Y);
                    }
                    else if (nofStirrup == 3)
                    {
                        // Three core bars use the first, middle and last candidates. With exactly
                        // three candidates these are indices 0, 1 and 2.
                        int n2 = pList.Count / 2;
                        cornerBot[0] = pList[0];
                        cornerTop[0] = new PointF(cornerBot[0].X, corner[3].Y);
                        cornerBot[1] = pList[n2];
                        cornerTop[1] = new PointF(cornerBot[1].X, corner[3].Y);
                        cornerBot[2] = pList[pList.Count - 1];
                        cornerTop[2] = new PointF(cornerBot[2].X, corner[3].Y);
                    }

                    //補強筋名、材質名を取得します。
                    sBarName = fg[row, "StirrupBar"].ToString();

                    sStrength = fg[row, "StirrupStrength"].ToString();

                    //補強筋径、直径を取得します。
                    sBarDia = Rcd.GetBarDiameter(sBarName, true, false);
                    // The second call passes false as the first flag. The resulting value, times
                    // four, becomes the pull length handed to GetCoreObject.
                    float sBarRadius = Rcd.GetBarDiameter(sBarName, false, false);

                    //コア筋の形状。
                    string coreShape = fg[row, "CoreShape"].ToString();

                    //余裕長さを補強筋の４倍とします。
                    float pullLength = 4 * sBarRadius;

                    //色
                    color = Color.Green;

                    //線の幅
                    penWidth = dp.ConvertToUcs(sBarDia);
                    // The pen width is raised to a minimum of 2, the same clamp as for the
                    // stirrup.
                    if (penWidth < 2f) penWidth = 2f;

                    //レイヤ名
                    layer = "CoreBar";

                    //コア筋の描画情報を作成。
                    for (int i = 0; i < nofStirrup; i++)
                    {
                        //多段配筋
                        bool IsMulti = (i % 2 == 1);

                        // GetCoreObject returns the shapes of one core bar between its bottom and
                        // top anchors. IsMulti is true for odd indices, so with three bars only
                        // the middle one gets it.
                        ArrayList al = Rcd.GetCoreObject(
                            coreShape,
                            sBarName,
                            sStrength,
                            cornerBot[i],
                            cornerTop[i],
                            pullLength,
                            90,
                            IsMulti);

                        //全ての要素に属性をつけて追加します。
                        for (int j = 0; j < al.Count; j++)
                        {
                            // Every returned line and arc is restyled with the core layer, green
                            // colour and the clamped pen width, whatever GetCoreObject set.
                            // Elements of any other type are skipped.
                            LineObject lo = al[j] as LineObject;
                            if (lo != null)
                            {
                                lo.Layer = layer;
                                lo.Color = color;
                                lo.Width = penWidth;
                                dp.Lines.Add(lo);
                            }

                            ArcObject ao = al[j] as ArcObject;
                            if (ao != null)
                            {
                                ao.Layer = layer;
                                ao.Color = color;
                                ao.Width = penWidth;
                                dp.Arcs.Add(ao);
                            }
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                // The message is rethrown with the form name and method name appended. Only the
                // message text of the original exception is carried over.
                throw new ApplicationException(ex.Message + "(" + this.Name + ".DrawBeamSection)");
            }
        }

        /// <summary>
        /// 壁の立面を描画します。
        /// </summary>
        private void DrawWallElevation()
        {
            // Any failure while building the wall lines is rethrown below with "DrawWall"
            // appended.
            try
            {
                //描画パネルをクリアします。
                dp1.ClearAll(false);

                //配筋表で選択されている行を取得します。
                int row = fg.Row;

                //選択されている行が固定行の場合は、処理を終了します。
                if (row < 2) return;

                //壁の高さ
                float height = 2000f;

                //壁の長さ
                float width = 2000f;

                //描画パネルのピッチを設定します。
                float xp = 100f;
                float yp = 100f;

                //X,Y方向の描画パネル再描画座標数算定します。
                int x1 = (int)(height / xp);
                // The wall is a fixed 2000 x 2000 square, so x1 = y1 = 20 and n becomes 26 after
                // the margin of 6.
                int y1 = (int)(width / yp);

                //X,Y方向で大きいほうを再描画座標数とします。
                int n = x1;
                if (y1 > x1) n = y1;

                //余裕をみて再描画座標数に６を加算します。
                n += 6;

                //描画パネルのピッチ及び座標数を設定します。
                dp1.XPitch = xp;
                dp1.YPitch = yp;
                dp1.XGrid = n;
                dp1.YGrid = n;

                //描画パネル原点（左下）のX,Y位置を計算します。
                dp1.OffsetX = -dp1.XPitch * dp1.XGrid / 2;
                // With n = 26 and pitch 100 the offset is -1300, so the panel spans ±1300 around
                // the square at ±1000.
                dp1.OffsetY = -dp1.YPitch * dp1.YGrid / 2;

                //描く線の太さ
                float penWidth = 2f;

                //初期化
                float h1 = 200f;
                // h1 and h2 are the 200 spacing of the vertical and horizontal lines.
                float h2 = 200f;
                string label = string.Empty;
                Color color = Color.Black;
                DashStyle dashStyle = DashStyle.Solid;
                // An empty layer name puts every wall line on the same layer.
                string layer = string.Empty;

                //配筋方法を調べます。
                string form = fg[row, "BarForm"].ToString();

                // If the BarForm text contains this marker, a plain mesh is drawn. Any other form
                // takes the branch with an opening.
                if (form.IndexOf("ﾓﾁｱﾐ") != -1)
                {
                    // タテ
                    color = Color.Blue;
                    // x runs -900, -700, …, 900, which is ten vertical lines set in 100 from each
                    // edge. The bound uses height/2 here and width/2 for y; the two are equal.
                    for (float x = -900; x < height / 2; x += h1)
                    {
                        PointF sp = new PointF(x, -width / 2);
                        PointF ep = new PointF(x, width / 2);
                        LineObject line = new LineObject(sp, ep, label, color, penWidth, dashStyle, layer);
                        dp1.Lines.Add(line);
                    }

                    // ヨコ
                    color = Color.Red;
                    // The horizontal lines use the same ten positions in Y, drawn in red across
                    // the full width.
                    for (float y = -900; y < width / 2; y += h2)
                    {
                        PointF sp = new PointF(-height / 2, y);
                        PointF ep = new PointF(height / 2, y);
                        LineObject line = new LineObject(sp, ep, label, color, penWidth, dashStyle, layer);
                        dp1.Lines.Add(line);
                    }
                }
                else
                {
                    // 開口
                    // とりあえずの値
                    float w1 = 300f;
                    // w1 and w2 are a fixed 300 used to size the overlap around the opening.
                    float w2 = 300f;

                    // タテ
                    for (float x = -900; x < height / 2; x += h1)
                    {
                        color = Color.Blue;

                        // 下から上まで
                        PointF sp = new PointF(x, -height / 2);
                        // The lower vertical segment runs from -1000 to -height/4 + w1/2 = -350.
                        PointF ep = new PointF(x, -height / 4 + w1 / 2);
                        LineObject line = new LineObject(sp, ep, label, color, penWidth, dashStyle, layer);
                        dp1.Lines.Add(line);

                        // 開口部分
                        color = Color.DeepSkyBlue;

                        // The opening segment is shifted 15 in X so it sits beside the main line.
                        // It runs from -650 to 650, overlapping each main segment by 300.
                        sp = new PointF(x + 15, -height / 4 - w1 / 2);
                        ep = new PointF(x + 15, height / 4 + w1 / 2);
                        line = new LineObject(sp, ep, label, color, penWidth, dashStyle, layer);
                        dp1.Lines.Add(line);

                        color = Color.Blue;
                        // 上部分
                        sp = new PointF(x, height / 4 - w1 / 2);
                        // The upper vertical segment runs from height/4 - w1/2 = 350 to 1000.
                        ep = new PointF(x, height / 2);
                        line = new LineObject(sp, ep, label, color, penWidth, dashStyle, layer);
                        dp1.Lines.Add(line);
                    }

                    // ヨコ
                    for (float y = -900; y < width / 2; y += h2)
                    {
                        color = Color.Red;
                        // 左から右まで
                        PointF sp = new PointF(-width / 2, y);
                        // The left horizontal segment runs from -1000 to -350, computed from
                        // width.
                        PointF ep = new PointF(-width / 4 + w2 / 2, y);
                        LineObject line = new LineObject(sp, ep, label, color, penWidth, dashStyle, layer);
                        dp1.Lines.Add(line);

                        // 開口部分
                        color = Color.Magenta;

                        // The horizontal opening segment is shifted 15 in Y and spans -650 to 650
                        // in magenta.
                        sp = new PointF(-width / 4 - w2 / 2, y + 15);
                        ep = new PointF(width / 4 + w2 / 2, y + 15);
                        line = new LineObject(sp, ep, label, color, penWidth, dashStyle, layer);
                        dp1.Lines.Add(line);

                        color = Color.Red;
                        // 右部分
                        sp = new PointF(width / 4 - w2 / 2, y);
                        // The right horizontal segment runs from 350 to 1000, matching the upper
                        // vertical segment.
                        ep = new PointF(width / 2, y);
                        line = new LineObject(sp, ep, label, color, penWidth, dashStyle, layer);
                        dp1.Lines.Add(line);

                    }
                }

            }
            catch (Exception ex)
            {
                // The appended tag reads "DrawWall", not the full method name.
                throw new ApplicationException(ex.Message + "(" + this.Name + ".DrawWall)");
            }
        }
    }
}
