/*
 * Computes bent-bar geometry and stores settings for the partial Rcd class. GetBarLength and
 * GetBar3D take a bar given as connected segments lying in one coordinate plane and project them
 * to 2D. At each corner they call GetArcParameter for a bend whose radius comes from GetBarBendR,
 * and they trim the straight parts by the tangent length. GetBarLength sums a length, and GetBar3D
 * returns pipe and torus objects. GetSorted orders an unordered chain of 2D segments from one end
 * to the other. The other methods read, write and delete small XML files through DataSet, copying
 * values between the first row and the m_ fields. The read and write methods swallow every error,
 * while the delete methods rethrow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace RCD
{
    /// <summary>
    ///  Rebar Cad Designer 専用のクラス
    ///  RCDPROXY.exeのUtilクラスはこのクラスとは別物
    /// </summary>
    public partial class Rcd : IDisposable
    {
        #region パブリックメソッド


        /// <summary>
        /// 線分の長さを取得
        /// </summary>
        /// <param name="lines">線分配列</param>
        /// <param name="isSimple">シンプル計算ならt、円弧を考慮する場合はf </param>
        /// <returns>根長さ</returns>
        public float GetBarLength(SYRALIO.Line3D[] lines, bool isSimple = false)
        {
            float l;

            try
            {
                // An empty array yields 0. A single segment has no corner, so its plain length is
                // returned even when isSimple is false.
                if (lines.Length == 0) return 0.0f;

                if (lines.Length == 1)
                    return lines[0].GetLength();

                l = 0.0f;

                // With isSimple the raw segment lengths are summed and each corner is counted as a
                // sharp point, so two 100-long segments at a right angle give 200.
                if (isSimple)
                {
                    for (int i = 0; i < lines.Length; i++)
                    {
                        l += lines[i].GetLength();
                    }

                    return l;
                }

                //二本以上ある場合、交点計算
                string bar_width, bar_type;
                float r;
                bool isXY, isXZ;

                // Bar size and type are taken from the first segment only, so every segment is
                // assumed to share its bend radius.
                bar_width = lines[0].Info1;
                bar_type = lines[0].Info2;

                r = GetBarBendR(bar_width, bar_type);


                isXY = false;
                isXZ = false;

                // The chain is XY when every segment reports IsOnXY, else XZ when every segment
                // reports IsOnXZ. Any other set falls through to a Y-Z projection.
                isXY = lines.Where(ln => ln.IsOnXY).Count() == lines.Length;
                if (!isXY) isXZ = lines.Where(ln => ln.IsOnXZ).Count() == lines.Length;

                // Tangent length of the previous corner, carried across iterations so the next
                // segment's start can be cut back by it. It is zero before the first corner.
                float extlen = 0.0f;

                // Each pass handles the corner between segments i and i+1. It adds the trimmed
                // straight part of segment i and the arc of the bend, and the final pass also adds
                // the last segment.
                for (int i = 0; i < lines.Length - 1; i++)
                {
                    SYRALIO.Line3D p1 = lines[i];
                    SYRALIO.Line3D p2 = lines[i + 1];

                    SYRALIO.LineObject l1 = new SYRALIO.LineObject(new PointF(p1.Sx, p1.Sy), new PointF(p1.Ex, p1.Ey));
                    SYRALIO.LineObject l2 = new SYRALIO.LineObject(new PointF(p2.Sx, p2.Sy), new PointF(p2.Ex, p2.Ey));

                    // Replaces the default XY projection with X-Z or Y-Z coordinates, so the 2D X
                    // and Y of l1 and l2 then stand for those two axes.
                    if (!isXY)
                    {
                        if (isXZ)
                        {
                            l1 = new SYRALIO.LineObject(new PointF(p1.Sx, p1.Sz), new PointF(p1.Ex, p1.Ez));
                            l2 = new SYRALIO.LineObject(new PointF(p2.Sx, p2.Sz), new PointF(p2.Ex, p2.Ez));
                        }
                        else
                        {
                            l1 = new SYRALIO.LineObject(new PointF(p1.Sy, p1.Sz), new PointF(p1.Ey, p1.Ez));
                            l2 = new SYRALIO.LineObject(new PointF(p2.Sy, p2.Sz), new PointF(p2.Ey, p2.Ez));
                        }
                    }

                    // With isGDI true, element 3 is the sweep of the bend in degrees, which is
                    // used below for the arc length.
                    float[] param = GetArcParameter(l1, l2, r, true);

                    SYRALIO.LineObject lo = l1.Clone();

                    // Cuts the start back by the previous corner's tangent length, so the first
                    // segment keeps its start.
                    if (extlen != 0.0f)
                        l1 = l1.GetExtendedLine(-extlen, 0.0f, true);

                    float angle = SYRALIO.DrawingPanel.GetAngleOfLines(l1, l2);

                    double rad = Math.PI * angle / 180;
                    double tan = Math.Tan(rad / 2);

                    // r / tan(angle / 2) is how far the straight part stops short of the corner.
                    // If GetAngleOfLines returns 90, tan 45° is 1 and extlen equals r.
                    extlen = r / (float)tan;  //接線長

                    l1 = l1.GetExtendedLine(0.0f, -extlen, true);

                    // Arc length is the circumference 2πr times sweep/360. For example, two
                    // 100-long segments meeting at 90° with r = 10 and a 90° sweep add 90 + 15.71
                    // here, then 90 for the last segment below, about 195.71 in total.
                    l += l1.GetLength();
                    l += (2 * PI * r) * (param[3] / 360f);


                    // The last segment has no following corner, so only its start is trimmed
                    // before it is added.
                    if (i == lines.Length - 2)
                    {
                        l2 = l2.GetExtendedLine(-extlen, 0.0f, true);
                        l += l2.GetLength();
                    }
                }

                return l;
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as ApplicationException carrying only the original
                // message.
                throw new ApplicationException(ex.Message);
            }
        }


        /// <summary>
        /// Lineタイプを3D図形に変換
        /// </summary>
        /// <param name="lines">鉄筋線分</param>
        /// <returns>Opengl配列</returns>
        public List<object> GetBar3D(SYRALIO.Line3D[] lines)
        {
            // Filled in chain order as pipe, torus, pipe, torus, ..., last pipe, so n segments
            // give n PipeGLX and n-1 TaurusGLX objects.
            List<object> lst = new List<object>();

            try
            {
                if (lines.Length == 0) return lst;

                Color p = lines[0].Color;

                string bw = lines[0].Info1;
                string bt = lines[0].Info2;

                // Tube thickness d and bend radius r both come from the first segment's Info1 and
                // Info2 and apply to the whole bar.
                float d = GetBarDiameter(bw, true);
                float r = GetBarBendR(bw, bt);

                if (lines.Length == 1)
                {
                    //直線スパン
                    SYRALIO.Point3D sp = new SYRALIO.Point3D(lines[0].Sx, lines[0].Sy, lines[0].Sz);
                    SYRALIO.Point3D ep = new SYRALIO.Point3D(lines[0].Ex, lines[0].Ey, lines[0].Ez);
                    // A single straight bar becomes one pipe between the segment's own end points,
                    // with no bend or trimming.
                    SYRALIO.PipeGLX pipe = new SYRALIO.PipeGLX(sp, ep, d, p, true, true, 12);

                    lst.Add(pipe);

                    return lst;
                }

                //二本以上ある場合、交点計算
                bool isXY, isXZ;

                isXZ = false;

                // Plane detection is the same as in GetBarLength: all XY, else all XZ, else Y-Z.
                isXY = lines.Where(l => l.IsOnXY).Count() == lines.Length;
                if (!isXY) isXZ = lines.Where(l => l.IsOnXZ).Count() == lines.Length;

                // Tangent length of the previous corner, used to trim the start of the next
                // straight part exactly as in GetBarLength.
                float extlen = 0.0f;


                for (int i = 0; i < lines.Length - 1; i++)
                {

                    //高さ情報がある場合
                    SYRALIO.Line3D p1 = lines[i];
                    SYRALIO.Line3D p2 = lines[i + 1];

                    SYRALIO.LineObject l1 = new SYRALIO.LineObject(new PointF(p1.Sx, p1.Sy), new PointF(p1.Ex, p1.Ey));
                    SYRALIO.LineObject l2 = new SYRALIO.LineObject(new PointF(p2.Sx, p2.Sy), new PointF(p2.Ex, p2.Ey));

                    if (!isXY)
                    {
                        if (isXZ)
                        {
                            l1 = new SYRALIO.LineObject(new PointF(p1.Sx, p1.Sz), new PointF(p1.Ex, p1.Ez));
                            l2 = new SYRALIO.LineObject(new PointF(p2.Sx, p2.Sz), new PointF(p2.Ex, p2.Ez));
                        }
                        else
                        {
                            l1 = new SYRALIO.LineObject(new PointF(p1.Sy, p1.Sz), new PointF(p1.Ey, p1.Ez));
                            l2 = new SYRALIO.LineObject(new PointF(p2.Sy, p2.Sz), new PointF(p2.Ey, p2.Ez));
                        }
                    }

                    // With isGDI false the array holds centre x, centre y, and the start and end
                    // angles of the bend in degrees; these are passed to TaurusGLX as its last two
                    // arguments.
                    float[] param = GetArcParameter(l1, l2, r, false);       //中心x,中心y,開始角度,終了角度


                    SYRALIO.LineObject lo = l1.Clone();

                    if (extlen != 0.0f)
                        l1 = l1.GetExtendedLine(-extlen, 0.0f, true);

                    float angle = SYRALIO.DrawingPanel.GetAngleOfLines(l1, l2);

                    double rad = Math.PI * angle / 180;
                    double tan = Math.Tan(rad / 2);

                    extlen = r / (float)tan;  //接線長

                    // After this the 2D segment runs from the previous corner's tangent point to
                    // this corner's tangent point.
                    l1 = l1.GetExtendedLine(0.0f, -extlen, true);

                    SYRALIO.Point3D sp = SYRALIO.Point3D.Null;
                    SYRALIO.Point3D ep = SYRALIO.Point3D.Null;
                    SYRALIO.Point3D cp = SYRALIO.Point3D.Null;

                    float rotatex = 0.0f;
                    float rotatey = 0.0f;
                    float rotatez = 0.0f;

                    // Maps the trimmed 2D points back to 3D. For XY the 2D pair is x,y and z comes
                    // from the original segment. For XZ it is x,z with y kept, and for Y-Z it is
                    // y,z with x kept. The bend centre is mapped the same way.
                    if (isXY)
                    {
                        sp = new SYRALIO.Point3D(l1.Sx, l1.Sy, p1.Sz);
                        ep = new SYRALIO.Point3D(l1.Ex, l1.Ey, p1.Ez);
                        cp = new SYRALIO.Point3D(param[0], param[1], p1.Sz);
                    }
                    else
                    {
                        if (isXZ)
                        {
                            sp = new SYRALIO.Point3D(l1.Sx, p1.Sy, l1.Sy);
                            ep = new SYRALIO.Point3D(l1.Ex, p1.Ey, l1.Ey);
                            cp = new SYRALIO.Point3D(param[0], p1.Sy, param[1]);

                            // Tori in the X-Z plane are given rotatex -90, and Y-Z tori below also
                            // get rotatez 90.
                            rotatex = -90;
                        }
                        else
                        {
                            sp = new SYRALIO.Point3D(p1.Sx, l1.Sx, l1.Sy);
                            ep = new SYRALIO.Point3D(p1.Ex, l1.Ex, l1.Ey);
                            cp = new SYRALIO.Point3D(p1.Sx, param[0], param[1]);

                            rotatex = -90;
                            rotatez = 90;
                        }
                    }


                    SYRALIO.PipeGLX ht = new SYRALIO.PipeGLX(sp, ep, d, p);
                    // Only the first pipe closes its start and only the last one closes its end,
                    // so inner pipes stay open where they meet the tori.
                    if (i == 0) ht.CloseStart = true;
                    lst.Add(ht);


                    // Bend of radius r and thickness d around cp, spanning param[2] to param[3].
                    SYRALIO.TaurusGLX tau = new SYRALIO.TaurusGLX(cp, r, d, p, rotatex, rotatey, rotatez, param[2], param[3]);
                    lst.Add(tau);


                    // After the last corner, the final segment is trimmed only at its start and
                    // mapped to 3D the same way.
                    if (i == lines.Length - 2)
                    {
                        l2 = l2.GetExtendedLine(-extlen, 0.0f, true);

                        if (isXY)
                        {
                            sp = new SYRALIO.Point3D(l2.Sx, l2.Sy, p2.Sz);
                            ep = new SYRALIO.Point3D(l2.Ex, l2.Ey, p2.Ez);
                        }
                        else
                        {
                            if (isXZ)
                            {
                                sp = new SYRALIO.Point3D(l2.Sx, p2.Sy, l2.Sy);
                                ep = new SYRALIO.Point3D(l2.Ex, p2.Ey, l2.Ey);
                            }
                            else
                            {
                                sp = new SYRALIO.Point3D(p2.Sx, l2.Sx, l2.Sy);
                                ep = new SYRALIO.Point3D(p2.Ex, l2.Ex, l2.Ey);
                            }
                        }

                        //最後の一本
                        SYRALIO.PipeGLX hb = new SYRALIO.PipeGLX(sp, ep, d, p);
                        hb.CloseEnd = true;
                        lst.Add(hb);
                    }
                }

            }

            catch
            {
                // Any exception discards partial work and returns an empty list instead of
                // throwing.
                return new List<object>();
            }

            return lst;
        }


        /// <summary>
        /// 二本の線の交点から円弧を描くためのパラメータを取得
        /// 始点、中心、終点 はXY内
        /// 取得した配列は中心x、中心y、開始角度、円弧
        /// </summary>
        /// <param name="line1">鉄筋線分１</param>
        /// <param name="line2">鉄筋線分２</param>
        /// <param name="r">半径</param>
        /// <returns>float[4] (x, y, start, sweep)</returns>
        public float[] GetArcParameter(SYRALIO.LineObject line1, SYRALIO.LineObject line2, float r, bool isGDI = true)
        {
            // Crossing point of the two segments: the corner that the bend replaces.
            PointF c = line1.GetCrossPoint(line2, true);


            float angle = SYRALIO.DrawingPanel.GetAngleOfLines(line1, line2);

            double rad = Math.PI * angle / 180;
            double tan = Math.Tan(rad / 2);

            // Tangent length, the distance from the corner to where the arc touches each segment:
            // r / tan(angle / 2).
            float ext_len = r / (float)tan;  //接線長


            SYRALIO.LineObject nl1 = line1.GetRotated(c, 0.0f + angle / 2);
            SYRALIO.LineObject nl2 = line2.GetRotated(c, 0.0f - angle / 2);


            if (SYRALIO.DrawingPanel.GetAngleOfLines(nl1, nl2) > 0.1f)
            {
                nl1 = line1.GetRotated(c, 0.0f - angle / 2);
                nl2 = line2.GetRotated(c, 0.0f + angle / 2);
            }

            // Tangent point on line1, ext_len back from its start, or from its end when the end is
            // exactly the corner. PointF equality is exact, so an end that misses the corner by
            // rounding is handled as the start case.
            PointF extpoint1 = line1.GetExtendedPoint(true, -ext_len, true);
            if (line1.End.Equals(c))
                extpoint1 = line1.GetExtendedPoint(false, -ext_len, true);

            PointF extpoint2 = line2.GetExtendedPoint(true, -ext_len, true);
            if (line2.End.Equals(c))
                extpoint2 = line2.GetExtendedPoint(false, -ext_len, true);

            // Rotating each segment 90 degrees about its tangent point gives the perpendiculars
            // there. The arc centre lies on both, so their crossing is cp.
            SYRALIO.LineObject l1 = line1.Clone().GetRotated(extpoint1, 90.0f);
            SYRALIO.LineObject l2 = line2.Clone().GetRotated(extpoint2, 90.0f);

            PointF cp = l1.GetCrossPoint(l2, true);  //求まった中心点

            // Each perpendicular is split at its tangent point and the half nearer cp is kept.
            SYRALIO.Lines divlines1 = l1.GetDivided(extpoint1);
            SYRALIO.Lines divlines2 = l2.GetDivided(extpoint2);

            //分割した線分のうち、中心点に近い方をとる
            if (SYRALIO.DrawingPanel.GetDistanceFromPtoL(cp, divlines1[0]) < SYRALIO.DrawingPanel.GetDistanceFromPtoL(cp, divlines1[1])) l1 = divlines1[0];
            else l1 = divlines1[1];

            if (SYRALIO.DrawingPanel.GetDistanceFromPtoL(cp, divlines2[0]) < SYRALIO.DrawingPanel.GetDistanceFromPtoL(cp, divlines2[1])) l2 = divlines2[0];
            else l2 = divlines2[1];

            // Whichever end of the kept half is the tangent point stays, and the other end becomes
            // cp, leaving a radius from the tangent point to the centre.
            if (l1.Start.Equals(extpoint1)) l1.End = cp;
            else l1.Start = cp;

            if (l2.Start.Equals(extpoint2)) l2.End = cp;
            else l2.Start = cp;


            float[] ret = new float[4];

            ret[0] = cp.X;  //x座標
            ret[1] = cp.Y;  //y座標



            // GDI mode returns a start angle and a sweep. Angles are flipped with 360 - a to the
            // clockwise measure that GDI+ arcs use.
            if (isGDI)
            {
                float a1 = 360f - l1.GetAngle(cp);
                float a2 = 360f - l2.GetAngle(cp);

                // When the angles are under 180 apart, the smaller one is the start and the
                // difference is the sweep; for example 30 and 120 give start 30, sweep 90.
                if (Math.Abs(a1 - a2) < 180)
                {
                    if (a1 < a2)
                    {
                        ret[2] = a1;
                        ret[3] = a2 - a1;
                    }
                    else
                    {
                        ret[2] = a2;
                        ret[3] = a1 - a2;
                    }

                }
                else
                {
                    // Otherwise the arc crosses 0 degrees, so it starts at the larger angle and
                    // wraps: a1 = 350, a2 = 20 gives start 350 and sweep 360 - 350 + 20 = 30.
                    if (a1 < a2)
                    {
                        ret[2] = a2;
                        ret[3] = 360f - a2 + a1;
                    }
                    else
                    {
                        ret[2] = a1;
                        ret[3] = 360f - a1 + a2;
                    }
                }
            }
            else
            {
                // Non-GDI mode returns start and end angles rather than a sweep, measured from the
                // centre without the flip.
                float a1 = l1.GetAngle(cp);
                float a2 = l2.GetAngle(cp);

                // When a1 is 0 the other angle decides the order: a2 = 270 gives start 270, end 0,
                // and a2 = 90 gives start 0, end 90.
                if (a1 == 0.0f)
                {
                    if (Math.Abs(a2 - a1) > 180)
                    {
                        ret[2] = a2;
                        ret[3] = a1;
                    }
                    else
                    {
                        ret[2] = a1;
                        ret[3] = a2;
                    }
                }
                else if (a2 == 0.0f)
                {
                    // Mirror of the case above with a2 at 0: a1 = 270 gives start 270, end 0, and
                    // a1 = 90 gives start 0, end 90.
                    if (Math.Abs(a2 - a1) > 180)
                    {
                        ret[2] = a1;
                        ret[3] = a2;
                    }
                    else
                    {
                        ret[2] = a2;
                        ret[3] = a1;
                    }
                }
                else
                {
                    // With neither angle at 0, the smaller angle is the start.
                    if (a1 < a2)
                    {
                        ret[2] = a1;
                        ret[3] = a2;
                    }
                    else
                    {
                        ret[2] = a2;
                        ret[3] = a1;
                    }
                }
            }

            return ret;
        }


        /// <summary>
        /// 線分列をソートする
        /// </summary>
        /// <param name="lstLine">線分リスト</param>
        /// <param name="isVerticalMember">縦の部材ならt 横ならf </param>
        /// <param name="isAscending">昇順ならt 降順ならf </param>
        /// <returns>取得できない場合は渡された引数をそのまま返します</returns>
        public static List<SYRALIO.LineObject> GetSorted(List<SYRALIO.LineObject> lstLine, bool isVerticalMember, bool isAscending = true)
        {
            List<SYRALIO.LineObject> found;

            try
            {
                // Zero or one segment is already in order and is returned as the same list object.
                if (lstLine.Count <= 1) return lstLine;

                // End segments are those with a connected neighbour on exactly one of the two
                // sides reported by GetConnectLines.
                found = lstLine.FindAll(l => ((l.GetConnectLines(lstLine)[0] == null && l.GetConnectLines(lstLine)[1] != null) ||
                                              (l.GetConnectLines(lstLine)[0] != null && l.GetConnectLines(lstLine)[1] == null)));
                // Only a single open chain with exactly two ends is sorted. A closed loop (no
                // ends) or a set with more ends returns the input unchanged.
                if (found.Count == 2)
                {
                    List<SYRALIO.LineObject> sorted = new List<SYRALIO.LineObject>();

                    SYRALIO.LineObject fl = found[0];
                    SYRALIO.LineObject el = found[1];

                    SYRALIO.LineObject start = null;

                    // The starting end is picked by midpoint. Vertical members compare Y and break
                    // ties by X, horizontal members compare X and break ties by Y, and ascending
                    // starts from the smaller value. For example, horizontal segments 0-100,
                    // 100-200 and 200-300 given as [middle, right, left] start at the left one
                    // (midpoint x 50 < 250) and come out left, middle, right; descending gives the
                    // reverse.
                    if (isVerticalMember)
                    {
                        if (fl.MidPoint.Y < el.MidPoint.Y) { if (isAscending) start = fl; else start = el; }
                        else if (fl.MidPoint.Y > el.MidPoint.Y) { if (isAscending) start = el; else start = fl; }
                        else
                        {
                            if (fl.MidPoint.X < el.MidPoint.X) { if (isAscending) start = fl; else start = el; }
                            else { if (isAscending) start = el; else start = fl; }
                        }
                    }
                    else
                    {
                        //横の部材なら
                        if (fl.MidPoint.X < el.MidPoint.X) { if (isAscending) start = fl; else start = el; }
                        else if (fl.MidPoint.X > el.MidPoint.X) { if (isAscending) start = el; else start = fl; }
                        else
                        {
                            if (fl.MidPoint.Y < el.MidPoint.Y) { if (isAscending) start = fl; else start = el; }
                            else { if (isAscending) start = el; else start = fl; }
                        }
                    }

                    if (start != null)
                    {
                        // Works on a copy so the caller's list is not changed while segments are
                        // consumed.
                        List<SYRALIO.LineObject> lst = new List<SYRALIO.LineObject>(lstLine);

                        sorted.Add(start);
                        lst.Remove(start);

                        SYRALIO.LineObject target = start;

                        while (lst.Count > 0)
                        {
                            // The next segment is the one connected to the current one, tried
                            // first with true and then with false.
                            SYRALIO.LineObject lo = target.GetConnectLine(lst, true);
                            if (lo == null) lo = target.GetConnectLine(lst, false);

                            // If the chain breaks before every segment is used, the loop stops and
                            // only the segments reached so far are returned.
                            if (lo != null)
                            {
                                sorted.Add(lo);
                                lst.Remove(lo);

                                target = lo;
                            }
                            else break;
                        }

                        return sorted;
                    }

                }

                return lstLine;
            }
            catch (Exception ex)
            {
                // Errors are rethrown as ApplicationException with the message only.
                throw new ApplicationException(ex.Message);
            }
        }

        #endregion // パブリックメソッド


        #region プロパティメソッド

        /// <summary>
        /// セットアップファイル登録情報の読み込み
        /// </summary>
        public static void ReadSetup()
        {
            DataSet ds = null;
            FileStream fs = null;
            XmlTextReader r = null;

            try
            {
                ds = new DataSet("Rcd");

                string s_folder = Path.GetDirectoryName(m_SetupFileName);

                // Template beside the executable, copied in when the setup file or its folder is
                // missing.
                string sp = Application.StartupPath + "\\Setup.xml";

                //セットアップファイルの初期化
                if (Directory.Exists(s_folder))
                {
                    // An existing file is read. A missing one is replaced by the template, whose
                    // values are not loaded in this call.
                    if (File.Exists(m_SetupFileName))
                    {
                        //読み込み
                        fs = new FileStream(m_SetupFileName, FileMode.Open);
                        r = new XmlTextReader(fs);
                        // With no XmlResolver, external resources referenced by the file are not
                        // fetched while reading.
                        r.XmlResolver = null;
                        ds.ReadXml(r);
                        r.Close();
                        fs.Close();

                        // Only the first row of the Setup table is used. Each field is set only
                        // when its column exists and holds a non-null value; otherwise it keeps
                        // its current value.
                        if (ds.Tables.Contains("Setup") && ds.Tables["Setup"].Rows.Count > 0)
                        {
                            if (ds.Tables["Setup"].Columns.Contains("F_SetupDate"))
                            {
                                if (ds.Tables["Setup"].Rows[0]["F_SetupDate"] != System.DBNull.Value)
                                    m_SetupDate = ds.Tables["Setup"].Rows[0]["F_SetupDate"].ToString();
                            }

                            if (ds.Tables["Setup"].Columns.Contains("F_SetupPath"))
                            {
                                if (ds.Tables["Setup"].Rows[0]["F_SetupPath"] != System.DBNull.Value)
                                    m_SetupPath = ds.Tables["Setup"].Rows[0]["F_SetupPath"].ToString();
                            }

                            if (ds.Tables["Setup"].Columns.Contains("F_SerialCode"))
                            {
                                if (ds.Tables["Setup"].Rows[0]["F_SerialCode"] != System.DBNull.Value)
                                    m_SerialCode = ds.Tables["Setup"].Rows[0]["F_SerialCode"].ToString();
                            }

                            if (ds.Tables["Setup"].Columns.Contains("F_LicenseKey"))
                            {
                                if (ds.Tables["Setup"].Rows[0]["F_LicenseKey"] != System.DBNull.Value)
                                    m_LicenseKey = ds.Tables["Setup"].Rows[0]["F_LicenseKey"].ToString();
                            }
                        }
                    }
                    else
                    {
                        File.Copy(sp, m_SetupFileName, true);
                    }
                }
                else
                {
                    // A missing folder is created and the template is copied in.
                    Directory.CreateDirectory(s_folder);
                    File.Copy(sp, m_SetupFileName, true);
                }


            }
            catch
            {
            }
            finally
            {
                // Every error in reading or copying has been swallowed, leaving the fields as they
                // were. Cleanup closes the reader and stream if reading stopped midway.
                if (ds != null) ds.Dispose();
                if (r != null) { if (r.ReadState != ReadState.Closed) r.Close(); }
                if (fs != null) fs.Close();
            }
        }

        /// <summary>
        /// セットアップファイル登録情報の書き込み
        /// </summary>
        public static void WriteSetup()
        {
            DataSet ds = new DataSet("Rcd");
            DataTable dt = new DataTable("Setup");
            DataColumn dc = null;
            DataRow dr = null;
            FileStream fs = null;
            XmlTextWriter w = null;

            try
            {
                // Column names must match the ones ReadSetup looks up. F_Edition is written from
                // Rcd.Edition.
                dc = new DataColumn("F_SetupDate", typeof(String));
                dt.Columns.Add(dc);

                dc = new DataColumn("F_SetupPath", typeof(String));
                dt.Columns.Add(dc);

                dc = new DataColumn("F_Edition", typeof(String));
                dt.Columns.Add(dc);

                dc = new DataColumn("F_SerialCode", typeof(String));
                dt.Columns.Add(dc);

                dc = new DataColumn("F_LicenseKey", typeof(String));
                dt.Columns.Add(dc);

                dr = dt.NewRow();

                dr["F_SetupDate"] = m_SetupDate;
                dr["F_SetupPath"] = m_SetupPath;
                dr["F_Edition"] = Rcd.Edition;
                dr["F_SerialCode"] = m_SerialCode;
                dr["F_LicenseKey"] = m_LicenseKey;

                dt.Rows.Add(dr);

                ds.Tables.Add(dt);

                // FileMode.Create overwrites any existing setup file. The folder is not created
                // here, so if it is missing the stream throws and the empty catch leaves nothing
                // written.
                fs = new FileStream(m_SetupFileName, FileMode.Create);
                // Written as indented XML in Shift-JIS with an XML declaration, as a root element
                // Rcd holding one Setup element.
                w = new XmlTextWriter(fs, System.Text.Encoding.GetEncoding("Shift-JIS"));

                w.Formatting = Formatting.Indented;
                w.WriteStartDocument();

                ds.WriteXml(w);

                w.Close();
                fs.Close();

            }
            catch
            {
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (dt != null) dt.Dispose();
                if (dc != null) dc.Dispose();
                // Errors are swallowed, and cleanup closes the writer and stream only if the
                // normal path did not.
                if (w != null) { if (w.WriteState != WriteState.Closed) w.Close(); }
                if (fs != null) fs.Close();
            }
        }

        /// <summary>
        /// セットアップファイル登録情報の削除
        /// </summary>
        public static void DeleteSetup()
        {
            try
            {
                // A missing file is not an error. Delete failures are rethrown as
                // ApplicationException with the message only.
                if (File.Exists(m_SetupFileName)) File.Delete(m_SetupFileName);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }


        /// <summary>
        /// 動作ファイル登録情報の読み込み
        /// </summary>
        public static void ReadProfile()
        {
            DataSet ds = null;
            FileStream fs = null;
            XmlTextReader r = null;

            try
            {
                ds = new DataSet("Rcd");

                // Nothing changes when the profile file is absent.
                if (File.Exists(m_ProfileFileName))
                {
                    //読み込み
                    fs = new FileStream(m_ProfileFileName, FileMode.Open);
                    r = new XmlTextReader(fs);
                    r.XmlResolver = null;
                    ds.ReadXml(r);
                    r.Close();
                    fs.Close();

                    // A file without a Profile table makes this lookup null and ends in the empty
                    // catch, leaving m_OfflineCode unchanged. Otherwise F_OfflineCode is read from
                    // the first row when the column is present and non-null.
                    if (ds.Tables["Profile"].Rows.Count > 0)
                    {
                        if (ds.Tables["Profile"].Columns.Contains("F_OfflineCode"))
                        {
                            if (ds.Tables["Profile"].Rows[0]["F_OfflineCode"] != System.DBNull.Value)
                                m_OfflineCode = ds.Tables["Profile"].Rows[0]["F_OfflineCode"].ToString();
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (r != null) { if (r.ReadState != ReadState.Closed) r.Close(); }
                if (fs != null) fs.Close();
            }
        }


        /// <summary>
        /// 動作ファイル登録情報の書き込み
        /// </summary>
        public static void WriteProfile()
        {
            DataSet ds = new DataSet("Rcd");
            DataTable dt = new DataTable("Profile");
            DataColumn dc = null;
            DataRow dr = null;
            FileStream fs = null;
            XmlTextWriter w = null;

            try
            {
                dc = new DataColumn("F_OfflineCode", typeof(String));
                dt.Columns.Add(dc);

                dr = dt.NewRow();

                dr["F_OfflineCode"] = m_OfflineCode;

                dt.Rows.Add(dr);

                ds.Tables.Add(dt);

                // Unlike WriteSetup, this creates the profile folder first if it is missing.
                string profileFolder = Path.GetDirectoryName(m_ProfileFileName);
                if (!Directory.Exists(profileFolder))
                    Directory.CreateDirectory(profileFolder);

                // Overwrites the profile with one Profile row holding F_OfflineCode, in the same
                // indented Shift-JIS format as the setup file.
                fs = new FileStream(m_ProfileFileName, FileMode.Create);
                w = new XmlTextWriter(fs, System.Text.Encoding.GetEncoding("Shift-JIS"));

                w.Formatting = Formatting.Indented;
                w.WriteStartDocument();

                ds.WriteXml(w);

                w.Close();
                fs.Close();

            }
            catch
            {
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (dt != null) dt.Dispose();
                if (dc != null) dc.Dispose();
                if (w != null) { if (w.WriteState != WriteState.Closed) w.Close(); }
                if (fs != null) fs.Close();
            }
        }


        /// <summary>
        /// 動作ファイル登録情報の削除
        /// </summary>
        public static void DeleteProfile()
        {
            try
            {
                // A missing file is not an error. Delete failures are rethrown as
                // ApplicationException with the message only.
                if (File.Exists(m_ProfileFileName)) File.Delete(m_ProfileFileName);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }


        /// <summary>
        /// コンフィグファイル登録情報の読み込み
        /// </summary>
        public void ReadConfig()
        {
            DataSet ds = null;
            FileStream fs = null;
            XmlTextReader r = null;

            try
            {
                ds = new DataSet("Rcd");

                string c_folder = Path.GetDirectoryName(m_ConfigFileName);

                // Template copied in when the config file or its folder is missing. The copy is
                // then read below.
                string sp = Application.StartupPath + "\\Config.xml";

                if (Directory.Exists(c_folder))
                {
                    if (!File.Exists(m_ConfigFileName))
                    {
                        File.Copy(sp, m_ConfigFileName, true);
                    }
                    else
                    {
                        // m_IsFraud is set when the file's last-write time is at least a whole day
                        // in the future. For example, 36 hours ahead gives a span of -1.5 days
                        // whose Days is -1, so it is flagged, while 12 hours ahead gives Days 0
                        // and is not.
                        DateTime hikiji = File.GetLastWriteTime(m_ConfigFileName);
                        if ((DateTime.Now - hikiji).Days <= -1)
                        {
                            //ファイルが改ざんされてます
                            m_IsFraud = true;
                        }
                    }
                }
                else
                {
                    Directory.CreateDirectory(c_folder);
                    File.Copy(sp, m_ConfigFileName, true);
                }

                //読み込み
                fs = new FileStream(m_ConfigFileName, FileMode.Open);
                // The file is read in every case, including right after the template copy.
                r = new XmlTextReader(fs);
                r.XmlResolver = null;
                ds.ReadXml(r);
                r.Close();
                fs.Close();

                // Only the first row of Config is used, and each value is applied only when its
                // column exists and is non-null.
                if (ds.Tables.Contains("Config"))
                {
                    if (ds.Tables["Config"].Rows.Count > 0)
                    {
                        if (ds.Tables["Config"].Columns.Contains("Company"))
                        {
                            if (ds.Tables["Config"].Rows[0]["Company"] != System.DBNull.Value)
                                m_MyCompany = ds.Tables["Config"].Rows[0]["Company"].ToString();
                        }

                        if (ds.Tables["Config"].Columns.Contains("Address"))
                        {
                            if (ds.Tables["Config"].Rows[0]["Address"] != System.DBNull.Value)
                                m_MyAddress = ds.Tables["Config"].Rows[0]["Address"].ToString();
                        }

                        if (ds.Tables["Config"].Columns.Contains("Phone"))
                        {
                            if (ds.Tables["Config"].Rows[0]["Phone"] != System.DBNull.Value)
                                m_MyPhone = ds.Tables["Config"].Rows[0]["Phone"].ToString();
                        }

                        if (ds.Tables["Config"].Columns.Contains("Url"))
                        {
                            if (ds.Tables["Config"].Rows[0]["Url"] != System.DBNull.Value)
                                m_MyUrl = ds.Tables["Config"].Rows[0]["Url"].ToString();
                        }

                        if (ds.Tables["Config"].Columns.Contains("User"))
                        {
                            if (ds.Tables["Config"].Rows[0]["User"] != System.DBNull.Value)
                                m_MyName = ds.Tables["Config"].Rows[0]["User"].ToString();
                        }

                        if (ds.Tables["Config"].Columns.Contains("JobFolder"))
                        {
                            if (ds.Tables["Config"].Rows[0]["JobFolder"] != System.DBNull.Value)
                                m_JobFolder = ds.Tables["Config"].Rows[0]["JobFolder"].ToString();
                        }

                        if (ds.Tables["Config"].Columns.Contains("Cad"))
                        {
                            // Text that Enum.Parse cannot convert to CadEnum throws here. The
                            // empty catch then skips every value after it, including the recent
                            // files.
                            if (ds.Tables["Config"].Rows[0]["Cad"] != System.DBNull.Value)
                                m_Cad = (SYRALIO.CadEnum)Enum.Parse(typeof(SYRALIO.CadEnum), ds.Tables["Config"].Rows[0]["Cad"].ToString());
                        }


                        if (ds.Tables["Config"].Columns.Contains("RecentFixFile"))
                        {
                            if (ds.Tables["Config"].Rows[0]["RecentFixFile"] != System.DBNull.Value)
                            {
                                string s = ds.Tables["Config"].Rows[0]["RecentFixFile"].ToString();
                                // The recent fix file and output folder are kept only if they
                                // still exist on disk.
                                if (File.Exists(s)) m_RecentFixFile = ds.Tables["Config"].Rows[0]["RecentFixFile"].ToString();
                            }
                        }

                        if (ds.Tables["Config"].Columns.Contains("RecentOutputFolder"))
                        {
                            if (ds.Tables["Config"].Rows[0]["RecentOutputFolder"] != System.DBNull.Value)
                            {
                                string s = ds.Tables["Config"].Rows[0]["RecentOutputFolder"].ToString();
                                if (Directory.Exists(s)) m_RecentOutputFolder = s;
                            }
                        }

                        // Recent files are appended in the order RecentFile2, RecentFile1,
                        // RecentFile0, skipping missing files and entries already in
                        // m_RecentFiles. The list is not cleared first, so a second call only adds
                        // paths not yet present.
                        if (ds.Tables["Config"].Columns.Contains("RecentFile2"))
                        {
                            if (ds.Tables["Config"].Rows[0]["RecentFile2"] != System.DBNull.Value)
                            {
                                string s = ds.Tables["Config"].Rows[0]["RecentFile2"].ToString();
                                if (File.Exists(s))
                                    if (!m_RecentFiles.Contains(s))
                                        m_RecentFiles.Add(s);
                            }
                        }

                        if (ds.Tables["Config"].Columns.Contains("RecentFile1"))
                        {
                            if (ds.Tables["Config"].Rows[0]["RecentFile1"] != System.DBNull.Value)
                            {
                                string s = ds.Tables["Config"].Rows[0]["RecentFile1"].ToString();
                                if (File.Exists(s))
                                    if (!m_RecentFiles.Contains(s))
                                        m_RecentFiles.Add(s);
                            }
                        }

                        if (ds.Tables["Config"].Columns.Contains("RecentFile0"))
                        {
                            if (ds.Tables["Config"].Rows[0]["RecentFile0"] != System.DBNull.Value)
                            {
                                string s = ds.Tables["Config"].Rows[0]["RecentFile0"].ToString();
                                if (File.Exists(s))
                                    if (!m_RecentFiles.Contains(s))
                                        m_RecentFiles.Add(s);
                            }
                        }

                    }
                }
            }
            catch
            {
            }
            finally
            {
                // Errors are swallowed, and the reader and stream are closed here if reading
                // stopped early.
                if (ds != null) ds.Dispose();
                if (r != null) { if (r.ReadState != ReadState.Closed) r.Close(); }
                if (fs != null) fs.Close();
            }
        }

        #endregion // プロパティメソッド
    }
}
