/*
 * Draws preview figures for the row selected in fg: a wall section, a slab plan, a slab section
 * and a footing plan. Each method clears its drawing surface and stops early when the selected row
 * is below 2. It then reads text or numbers from that row and sets the grid pitch and grid count.
 * Negative offsets of half the grid extent put the model origin at the centre, and the method adds
 * line, point, string, polygon or dimension objects in model units. The wall and slab sections
 * both draw into dp2, and the slab plan and footing plan both draw into dp1, so whichever method
 * runs last on a surface replaces what was there. Only the footing plan takes its sizes from the
 * row; the other three use fixed sizes and change only which pattern they draw.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using SYRALIO;

namespace RCD
{
    public partial class frmSectionList : Form
    {
        // 断面図リスト
        // 壁
        private void DrawWallSection()
        {
            // Any failure below is rethrown as an ApplicationException whose message ends with the
            // form name and ".DrawWallSection" in parentheses.
            try
            {
                // 画面エリアクリア
                this.dp2.ClearAll(false);

                // グリッド行を取得
                int Row = this.fg.Row;
                // Rows 0 and 1 draw nothing, so after the clear above the surface is left empty.
                if (Row < 2) return;

                // 壁厚み
                float Width = 550;
                // カバー厚さ
                float Cover = 14;
                // 内部スペース
                float S = 40;
                // 主筋投影長さ
                float LA = 125;
                // 壁筋強さ
                float LB = 200;
                string BarType = this.fg[Row, "BarType"].ToString();
                // A single layer narrows the wall band from 200 to 150, which moves the boundary
                // lines to ±75 and the side labels inward.
                if (BarType == "ｼﾝｸﾞﾙ") LB = 150;
                // グリッド寸法
                float Dx = 100;
                float Dy = 100;

                // グリッド数
                int kx = (int)(LB / Dx);
                // With the defaults, kx = (int)(200/100) = 2 and ky = (int)(550/100) = 5, so k = 5
                // + 2 = 7. The single-layer width of 150 gives kx = 1 and leaves k at 7.
                int ky = (int)(Width / Dy);
                int k = kx;
                if (ky > kx) k = ky;
                k = k + 2; // 余裕グリッド

                // グリッド
                this.dp2.XPitch = Dx;
                // The same count is used on both axes, so the grid stays square and is sized by
                // the longer of the two extents.
                this.dp2.YPitch = Dy;
                this.dp2.XGrid = k;
                this.dp2.YGrid = k;

                // 座標軸
                this.dp2.OffsetX = -this.dp2.XPitch * this.dp2.XGrid / 2;
                // With k = 7 and pitch 100, both offsets are -350, so the drawn area runs from
                // -350 to +350 with model (0,0) at its centre.
                this.dp2.OffsetY = -this.dp2.YPitch * this.dp2.YGrid / 2;

                // 壁線
                PointF ps = new PointF(-LB / 2, -Width / 2);
                PointF pe = new PointF(-LB / 2, +Width / 2);
                // id, dashstyle and tag stay the same for every object this method adds; only the
                // colour and the width change between groups.
                string id = string.Empty;
                Color cr = Color.DarkGray;
                float dp_width = 2f;
                System.Drawing.Drawing2D.DashStyle dashstyle = System.Drawing.Drawing2D.DashStyle.Solid;
                string tag = string.Empty;
                LineObject lo = new LineObject(ps, pe, id, cr, dp_width, dashstyle, tag);

                // Two full-height grey lines at x = ±LB/2 mark the wall faces, running from y =
                // -275 to +275.
                this.dp2.Lines.Add(lo);
                ps = new PointF(+LB / 2, -Width / 2);
                pe = new PointF(+LB / 2, +Width / 2);
                lo = new LineObject(ps, pe, id, cr, dp_width, dashstyle, tag);
                // The width of 2 set above applies only to these two face lines; every bar line
                // and dot below is reassigned a width of 1.
                this.dp2.Lines.Add(lo);

                // 主筋セット
                string LAYOUT = this.fg[Row, "BarLayout"].ToString();
                // 下端筋投影線
                if (BarType == "ｼﾝｸﾞﾙ")
                {
                    // For a single layer the layout string only moves the two projection lines and
                    // the dot column sideways; the dot pitch is the same in both branches.
                    if (LAYOUT == "ﾀﾃ筋が外")
                    {
                        // 投影線
                        cr = Color.Blue;
                        dp_width = 1f;
                        ps = new PointF(-Cover, -Width / 2);
                        pe = new PointF(-Cover, +Width / 2);
                        lo = new LineObject(ps, pe, id, cr, dp_width, dashstyle, tag);
                        // With Cover = 14 this pair sits at x = -14 and x = 0.
                        this.dp2.Lines.Add(lo);
                        ps = new PointF(0, -Width / 2);
                        pe = new PointF(0, +Width / 2);
                        lo = new LineObject(ps, pe, id, cr, dp_width, dashstyle, tag);
                        this.dp2.Lines.Add(lo);
                        // 主筋間隔・本数
                        cr = Color.Red;
                        PointShapeEnum ponum = PointShapeEnum.Circle;
                        SizeF ps0 = new SizeF(Cover, Cover);
                        // y starts at -1.5 × 125 = -187.5 and steps by 125, giving dots at -187.5,
                        // -62.5, 62.5 and 187.5; the next value, 312.5, is not below 275, so four
                        // dots are drawn.
                        for (float y = -1.5f * LA; y < Width / 2; y = y + LA)
                        {
                            // The dots are centred at x = +Cover/2 = 7, and each is a circle of
                            // diameter Cover.
                            PointF pt = new PointF(Cover / 2, y);
                            PointObject po = new PointObject(pt, id, ponum, ps0, cr, dp_width, dashstyle, tag);
                            this.dp2.Points.Add(po);
                        }

                        string sideLabel = "外";
                        Font f = new Font("ＭＳ ゴシック", 9);
                        cr = Color.Black;
                        // The label "外" goes 100 units left of the left face (x = -175 here) and
                        // "内" goes 50 units right of the right face, both at y = 0.
                        PointF tp = new PointF(-LB / 2 - 100, 0);
                        StringObject so = new StringObject(sideLabel, tp, 0, f, cr, tag);
                        this.dp2.Strings.Add(so);

                        sideLabel = "内";
                        tp = new PointF(+LB / 2 + 50, 0);
                        so = new StringObject(sideLabel, tp, 0, f, cr, tag);
                        this.dp2.Strings.Add(so);
                    }
                    else
                    {
                        // 投影線
                        cr = Color.Blue;
                        dp_width = 1f;
                        ps = new PointF(0, -Width / 2);
                        pe = new PointF(0, +Width / 2);
                        lo = new LineObject(ps, pe, id, cr, dp_width, dashstyle, tag);
                        this.dp2.Lines.Add(lo);
                        ps = new PointF(Cover, -Width / 2);
                        pe = new PointF(Cover, +Width / 2);
                        lo = new LineObject(ps, pe, id, cr, dp_width, dashstyle, tag);
                        // This pair sits at x = 0 and x = 14, mirroring the other layout branch.
                        this.dp2.Lines.Add(lo);
                        // 主筋間隔・本数
                        cr = Color.Red;
                        PointShapeEnum ponum = PointShapeEnum.Circle;
                        SizeF ps0 = new SizeF(Cover, Cover);
                        for (float y = -1.5f * LA; y < Width / 2; y = y + LA)
                        {
                            // The dots are centred at x = -7, the opposite side from the other
                            // layout branch.
                            PointF pt = new PointF(-Cover / 2, y);
                            PointObject po = new PointObject(pt, id, ponum, ps0, cr, dp_width, dashstyle, tag);
                            this.dp2.Points.Add(po);
                        }

                        string sideLabel = "外";
                        Font f = new Font("ＭＳ ゴシック", 9);
                        cr = Color.Black;
                        PointF tp = new PointF(-LB / 2 - 100, 0);
                        StringObject so = new StringObject(sideLabel, tp, 0, f, cr, tag);
                        this.dp2.Strings.Add(so);

                        sideLabel = "内";
                        tp = new PointF(+LB / 2 + 50, 0);
                        so = new StringObject(sideLabel, tp, 0, f, cr, tag);
                        this.dp2.Strings.Add(so);
                    }
                }
                else
                {
                    // Every bar type other than "ｼﾝｸﾞﾙ" takes this double-layer path. It draws two
                    // pairs of projection lines set in S = 40 from each face, and the label
                    // placement after the branch is shared.
                    if (LAYOUT == "ﾀﾃ筋が外")
                    {
                        // 投影線
                        cr = Color.Blue;
                        dp_width = 1f;
                        ps = new PointF(-LB / 2 + S, -Width / 2);
                        pe = new PointF(-LB / 2 + S, +Width / 2);
                        lo = new LineObject(ps, pe, id, cr, dp_width, dashstyle, tag);
                        this.dp2.Lines.Add(lo);
                        ps = new PointF(-LB / 2 + S + Cover, -Width / 2);
                        pe = new PointF(-LB / 2 + S + Cover, +Width / 2);
                        lo = new LineObject(ps, pe, id, cr, dp_width, dashstyle, tag);
                        // With LB = 200, the left pair sits at x = -35 and -21.
                        this.dp2.Lines.Add(lo);

                        ps = new PointF(+LB / 2 - S, -Width / 2);
                        pe = new PointF(+LB / 2 - S, +Width / 2);
                        lo = new LineObject(ps, pe, id, cr, dp_width, dashstyle, tag);
                        this.dp2.Lines.Add(lo);
                        ps = new PointF(+LB / 2 - S - Cover, -Width / 2);
                        pe = new PointF(+LB / 2 - S - Cover, +Width / 2);
                        lo = new LineObject(ps, pe, id, cr, dp_width, dashstyle, tag);
                        // The right pair mirrors the left one at x = 35 and 21.
                        this.dp2.Lines.Add(lo);
                        // 主筋間隔・本数
                        cr = Color.Red;
                        PointShapeEnum ponum = PointShapeEnum.Circle;
                        SizeF ps0 = new SizeF(Cover, Cover);
                        // This loop starts one step lower than the single-layer loop: y = -250,
                        // -125, 0, 125, 250, which gives five left-hand dots.
                        for (float y = -2 * LA; y < Width / 2; y = y + LA)
                        {
                            // The x value works out to -100 + 40 + 14 + 7 = -14, which places the
                            // left dots inward of the -35/-21 line pair.
                            PointF pt = new PointF(-LB / 2 + S + Cover + Cover / 2, y);
                            PointObject po = new PointObject(pt, id, ponum, ps0, cr, dp_width, dashstyle, tag);
                            this.dp2.Points.Add(po);
                            // For "ﾁﾄﾞﾘ" the right column drops by LA/2 = 62.5, so its y values
                            // become -312.5, -187.5, -62.5, 62.5 and 187.5. Any other type keeps
                            // the same y values as the left column.
                            if (BarType != "ﾁﾄﾞﾘ") pt = new PointF(+LB / 2 - S - Cover - Cover / 2, y);
                            else pt = new PointF(+LB / 2 - S - Cover - Cover / 2, y - LA / 2);
                            // The bounds check removes -312.5 in the staggered case, leaving four
                            // right-hand dots. Unstaggered y values all fall within ±275, so they
                            // all pass.
                            if (-Width / 2 < pt.Y && pt.Y < Width / 2)
                            {
                                po = new PointObject(pt, id, ponum, ps0, cr, dp_width, dashstyle, tag);
                                this.dp2.Points.Add(po);
                            }
                        }
                    }
                    else
                    {
                        // 投影線
                        cr = Color.Blue;
                        dp_width = 1f;
                        // In this layout the left pair moves outward to x = -21 and -7.
                        ps = new PointF(-LB / 2 + S + Cover, -Width / 2);
                        pe = new PointF(-LB / 2 + S + Cover, +Width / 2);
                        lo = new LineObject(ps, pe, id, cr, dp_width, dashstyle, tag);
                        this.dp2.Lines.Add(lo);
                        ps = new PointF(-LB / 2 + S + Cover + Cover, -Width / 2);
                        pe = new PointF(-LB / 2 + S + Cover + Cover, +Width / 2);
                        lo = new LineObject(ps, pe, id, cr, dp_width, dashstyle, tag);
                        this.dp2.Lines.Add(lo);

                        ps = new PointF(+LB / 2 - S - Cover, -Width / 2);
                        pe = new PointF(+LB / 2 - S - Cover, +Width / 2);
                        lo = new LineObject(ps, pe, id, cr, dp_width, dashstyle, tag);
                        this.dp2.Lines.Add(lo);
                        ps = new PointF(+LB / 2 - S - Cover - Cover, -Width / 2);
                        pe = new PointF(+LB / 2 - S - Cover - Cover, +Width / 2);
                        lo = new LineObject(ps, pe, id, cr, dp_width, dashstyle, tag);
                        // The right pair sits at x = 21 and 7.
                        this.dp2.Lines.Add(lo);
                        // 主筋間隔・本数
                        cr = Color.Red;
                        PointShapeEnum ponum = PointShapeEnum.Circle;
                        SizeF ps0 = new SizeF(Cover, Cover);
                        for (float y = -2 * LA; y < Width / 2; y = y + LA)
                        {
                            // The x value works out to -100 + 40 + 7 = -28, which places the left
                            // dots outward of their line pair. The right dots sit at +28.
                            PointF pt = new PointF(-LB / 2 + S + Cover / 2, y);
                            PointObject po = new PointObject(pt, id, ponum, ps0, cr, dp_width, dashstyle, tag);
                            this.dp2.Points.Add(po);
                            // The same half-pitch stagger and bounds check as the other layout
                            // apply here.
                            if (BarType != "ﾁﾄﾞﾘ") pt = new PointF(+LB / 2 - S - Cover / 2, y);
                            else pt = new PointF(+LB / 2 - S - Cover / 2, y - LA / 2);
                            if (-Width / 2 < pt.Y && pt.Y < Width / 2)
                            {
                                po = new PointObject(pt, id, ponum, ps0, cr, dp_width, dashstyle, tag);
                                this.dp2.Points.Add(po);
                            }
                        }
                    }

                    // These labels are placed the same way as in the single-layer branches, but
                    // they use the double-layer LB, so "外" lands at x = -200 and "内" at x = 150.
                    string sideLabel = "外";
                    Font f = new Font("ＭＳ ゴシック", 9);
                    cr = Color.Black;
                    PointF tp = new PointF(-LB / 2 - 100, 0);
                    StringObject so = new StringObject(sideLabel, tp, 0, f, cr, tag);
                    this.dp2.Strings.Add(so);

                    sideLabel = "内";
                    tp = new PointF(+LB / 2 + 50, 0);
                    so = new StringObject(sideLabel, tp, 0, f, cr, tag);
                    this.dp2.Strings.Add(so);
                }
            }
            catch (Exception ex)
            {
                // The original exception type is not carried over; callers see the message text
                // with the method name added.
                throw new System.ApplicationException(ex.Message + "(" + this.Name + ".DrawWallSection)");
            }
        }

        // 床
        private void DrawSlabPlan()
        {
            // Failures are rethrown in the same wrapped form, with ".DrawSlabPlan" added to the
            // message.
            try
            {
                // 画面エリアクリア
                this.dp1.ClearAll(false);

                // グリッド行を取得
                int Row = this.fg.Row;
                // This method draws into dp1, so it leaves dp2 and whatever the section methods
                // put there unchanged.
                if (Row < 2) return;

                // スラブ短辺
                float lx = 2000;
                // スラブ長辺
                float ly = 2000;
                // X方向グリッド
                float Dx = 100;
                // Y方向グリッド
                float Dy = 100;
                // グリッド数
                int k0 = (int)(lx / Dx);
                // With a 2000 × 2000 slab and a 100 pitch, k0 = k1 = 20.
                int k1 = (int)(ly / Dy);
                int k = k0;
                if (k1 > k0) k = k1;
                // With six extra cells, k = 26, and the offsets below become -1300 on each axis.
                k = k + 6; // 増しグリッド

                // グリッド
                this.dp1.XPitch = Dx;
                this.dp1.YPitch = Dy;
                this.dp1.XGrid = k;
                this.dp1.YGrid = k;

                // 座標軸
                this.dp1.OffsetX = -this.dp1.XPitch * this.dp1.XGrid / 2;
                this.dp1.OffsetY = -this.dp1.YPitch * this.dp1.YGrid / 2;

                // スラブ筋要領
                float delta1 = 200; // 間隔
                // Both directions use a bar spacing of 200, but every loop below starts at a fixed
                // -900 rather than at a position derived from lx or ly.
                float delta2 = 200;
                string id = string.Empty;
                Color cr = Color.Black;
                float dp_width = 2f;
                System.Drawing.Drawing2D.DashStyle dashstyle = System.Drawing.Drawing2D.DashStyle.Solid;
                string tag = string.Empty;

                string btype = this.fg[Row, "BarForm"].ToString();
                // The value under BarForm chooses one of three patterns. Any value other than
                // "標準", "2方向" or "1方向" falls through to the last branch.
                if (btype == "標準")
                {
                    // wk is how far consecutive segments overlap along the same bar line. For
                    // example, the end segment stops at -ly/4 + wk/2 = -350 while the middle
                    // segment starts at -ly/4 - wk/2 = -650.
                    float wk = 300;
                    Color cr1 = Color.LightBlue;
                    Color cr2 = Color.Blue;
                    Color cr3 = Color.DeepSkyBlue;
                    Color cr4 = Color.Pink;
                    Color cr5 = Color.Red;
                    Color cr6 = Color.Magenta;

                    // 縦筋要領
                    for (float x = -900; x < lx / 2; x = x + delta1)
                    {
                        PointF ps;
                        PointF pe;
                        LineObject lo = null;
                        // The six positions from -500 to 500 fall inside the middle half of the
                        // slab and are drawn as three segments. The four outer positions (±900,
                        // ±700) are drawn as one full-length line.
                        if (-lx / 4 <= x && x <= lx / 4)
                        {
                            ps = new PointF(x, -ly / 2);
                            pe = new PointF(x, -ly / 4 + wk / 2);
                            lo = new LineObject(ps, pe, id, cr2, dp_width, dashstyle, tag);
                            this.dp1.Lines.Add(lo);

                            // The middle segment is shifted 15 units in x, so it stays visible
                            // beside the end segments it overlaps. It runs from y = -650 to +650.
                            ps = new PointF(x + 15, -ly / 4 - wk / 2);
                            pe = new PointF(x + 15, +ly / 4 + wk / 2);
                            lo = new LineObject(ps, pe, id, cr3, dp_width, dashstyle, tag);
                            this.dp1.Lines.Add(lo);

                            ps = new PointF(x, ly / 4 - wk / 2);
                            pe = new PointF(x, ly / 2);
                            // The top end segment runs from y = 350 up to the slab edge at 1000.
                            lo = new LineObject(ps, pe, id, cr2, dp_width, dashstyle, tag);
                            this.dp1.Lines.Add(lo);
                        }
                        else
                        {
                            ps = new PointF(x, -ly / 2);
                            pe = new PointF(x, +ly / 2);
                            lo = new LineObject(ps, pe, id, cr1, dp_width, dashstyle, tag);
                            this.dp1.Lines.Add(lo);
                        }
                    }

                    // The horizontal bars repeat the vertical scheme with x and y swapped, using
                    // the pink, red and magenta colours instead of the blues.
                    for (float y = -900; y < ly / 2; y = y + delta2)
                    {
                        PointF ps;
                        PointF pe;
                        LineObject lo = null;
                        if (-ly / 4 <= y && y <= ly / 4)
                        {
                            ps = new PointF(-lx / 2, y);
                            pe = new PointF(-lx / 4 + wk / 2, y);
                            lo = new LineObject(ps, pe, id, cr5, dp_width, dashstyle, tag);
                            this.dp1.Lines.Add(lo);

                            // Here the middle segment is shifted 15 units in y and runs from x =
                            // -650 to +650.
                            ps = new PointF(-lx / 4 - wk / 2, y + 15);
                            pe = new PointF(+lx / 4 + wk / 2, y + 15);
                            lo = new LineObject(ps, pe, id, cr6, dp_width, dashstyle, tag);
                            this.dp1.Lines.Add(lo);

                            ps = new PointF(+lx / 4 - wk / 2, y);
                            pe = new PointF(+lx / 2, y);
                            lo = new LineObject(ps, pe, id, cr5, dp_width, dashstyle, tag);
                            this.dp1.Lines.Add(lo);
                        }
                        else
                        {
                            ps = new PointF(-lx / 2, y);
                            pe = new PointF(+lx / 2, y);
                            lo = new LineObject(ps, pe, id, cr4, dp_width, dashstyle, tag);
                            this.dp1.Lines.Add(lo);
                        }
                    }

                }
                else if (btype == "2方向" || btype == "1方向")
                {
                    // 縦筋要領
                    cr = Color.Blue;
                    // Ten full-length blue lines at the same x positions; this branch has no
                    // splitting or overlap.
                    for (float x = -900; x < lx / 2; x = x + delta1)
                    {
                        PointF ps = new PointF(x, -ly / 2);
                        PointF pe = new PointF(x, +ly / 2);
                        LineObject lo = new LineObject(ps, pe, id, cr, dp_width, dashstyle, tag);
                        this.dp1.Lines.Add(lo);
                    }
                    // 横筋要領
                    cr = Color.Red;
                    // Ten full-length red lines, one at each y = -900 … 900.
                    for (float y = -900; y < ly / 2; y = y + delta2)
                    {
                        PointF ps = new PointF(-lx / 2, y);
                        PointF pe = new PointF(+lx / 2, y);
                        LineObject lo = new LineObject(ps, pe, id, cr, dp_width, dashstyle, tag);
                        this.dp1.Lines.Add(lo);
                    }
                }
                else　// WFR
                {
                    float wk = 300;
                    Color cr1 = Color.DeepSkyBlue;
                    Color cr2 = Color.Red;
                    Color cr3 = Color.Magenta;
                    // In this branch the vertical bars are all drawn full length in one colour.
                    for (float x = -900; x < lx / 2; x = x + delta1)
                    {
                        PointF ps = new PointF(x, -ly / 2);
                        PointF pe = new PointF(x, +ly / 2);
                        LineObject lo = new LineObject(ps, pe, id, cr1, dp_width, dashstyle, tag);
                        this.dp1.Lines.Add(lo);
                    }

                    for (float y = -900; y < ly / 2; y = y + delta2)
                    {
                        PointF ps = new PointF(-lx / 2, y);
                        // Each horizontal bar is split at the centre. The red part runs from -1000
                        // to +150, and the magenta part, raised 15 units, runs from -150 to +1000,
                        // so the two overlap by wk = 300 across x = 0.
                        PointF pe = new PointF(+wk / 2, y);
                        LineObject lo = new LineObject(ps, pe, id, cr2, dp_width, dashstyle, tag);
                        this.dp1.Lines.Add(lo);

                        ps = new PointF(-wk / 2, y + 15);
                        pe = new PointF(+lx / 2, y + 15);
                        lo = new LineObject(ps, pe, id, cr3, dp_width, dashstyle, tag);
                        this.dp1.Lines.Add(lo);
                    }
                }
            }
            catch (Exception ex)
            {
                // The message is tagged with ".DrawSlabPlan" in the same way as the other methods.
                throw new System.ApplicationException(ex.Message + "(" + this.Name + ".DrawSlabPlan)");
            }
        }

        /// <summary>
        /// Draws the slab cut through its thickness into dp2, with the layers running horizontally;
        /// it therefore replaces any wall section shown there.
        /// </summary>
        private void DrawSlabSection()
        {
            try
            {
                // 画面エリアクリア
                this.dp2.ClearAll(false);

                // グリッド行を取得
                int Row = this.fg.Row;
                // Rows 0 and 1 leave dp2 cleared and draw nothing.
                if (Row < 2) return;

                // スラブ長辺
                float Length = 550;
                // カバー厚さ
                float Cover = 14;
                // 内部スペース
                float S = 40;
                // 主筋投影長さ(端部)
                float LA = 125;
                // 壁筋強さ
                float LB = 200;
                string BarForm = this.fg[Row, "BarForm"].ToString();
                string BarType = this.fg[Row, "BarType"].ToString();
                // A single layer shrinks the drawn thickness from 200 to 150, which moves the
                // boundary lines to y = ±75.
                if (BarType == "ｼﾝｸﾞﾙ") LB = 150;
                // グリッド寸法
                float Dx = 100;
                float Dy = 100;

                // グリッド数
                int kx = (int)(Length / Dx);
                int ky = (int)(LB / Dy);
                int k = kx;
                if (ky > kx) k = ky;
                // kx = (int)(550/100) = 5 and ky = 2, so k = 7 and both offsets are -350, the same
                // grid as the wall section.
                k = k + 2; // 余裕グリッド

                // グリッド
                this.dp2.XPitch = Dx;
                this.dp2.YPitch = Dy;
                this.dp2.XGrid = k;
                this.dp2.YGrid = k;

                // 座標軸
                this.dp2.OffsetX = -this.dp2.XPitch * this.dp2.XGrid / 2;
                this.dp2.OffsetY = -this.dp2.YPitch * this.dp2.YGrid / 2;

                // 壁線
                PointF ps = new PointF(-Length / 2, -LB / 2);
                PointF pe = new PointF(+Length / 2, -LB / 2);
                string id = string.Empty;
                Color cr = Color.DarkGray;
                float dp_width = 2f;
                System.Drawing.Drawing2D.DashStyle dashstyle = System.Drawing.Drawing2D.DashStyle.Solid;
                string tag = string.Empty;
                LineObject lo = new LineObject(ps, pe, id, cr, dp_width, dashstyle, tag);

                // Two grey horizontal lines at y = ±LB/2 span x = -275 to +275 and mark the slab
                // faces.
                this.dp2.Lines.Add(lo);
                ps = new PointF(-Length / 2, +LB / 2);
                pe = new PointF(+Length / 2, +LB / 2);
                lo = new LineObject(ps, pe, id, cr, dp_width, dashstyle, tag);
                this.dp2.Lines.Add(lo);

                // 主筋セット
                // 上下端筋投影線

                if (BarType != "ｼﾝｸﾞﾙ")
                {
                    // For any bar type other than "ｼﾝｸﾞﾙ", two red line pairs are drawn, each set
                    // in S from a face: y = -60 and -46 at the bottom, and 60 and 46 at the top.
                    cr = Color.Red;
                    dp_width = 1f;
                    ps = new PointF(-Length / 2, -LB / 2 + S);
                    pe = new PointF(+Length / 2, -LB / 2 + S);
                    lo = new LineObject(ps, pe, id, cr, dp_width, dashstyle, tag);
                    this.dp2.Lines.Add(lo);
                    ps = new PointF(-Length / 2, -LB / 2 + S + Cover);
                    pe = new PointF(+Length / 2, -LB / 2 + S + Cover);
                    lo = new LineObject(ps, pe, id, cr, dp_width, dashstyle, tag);
                    this.dp2.Lines.Add(lo);

                    ps = new PointF(-Length / 2, +LB / 2 - S);
                    pe = new PointF(+Length / 2, +LB / 2 - S);
                    lo = new LineObject(ps, pe, id, cr, dp_width, dashstyle, tag);
                    this.dp2.Lines.Add(lo);
                    ps = new PointF(-Length / 2, +LB / 2 - S - Cover);
                    pe = new PointF(+Length / 2, +LB / 2 - S - Cover);
                    lo = new LineObject(ps, pe, id, cr, dp_width, dashstyle, tag);
                    this.dp2.Lines.Add(lo);
                    // 主筋間隔・本数
                    cr = Color.Blue;
                    PointShapeEnum ponum = PointShapeEnum.Circle;
                    SizeF ps0 = new SizeF(Cover, Cover);
                    // x runs -187.5, -62.5, 62.5, 187.5, giving four dots per layer, and every dot
                    // gets a mirror partner in the other layer.
                    for (float x = -1.5f * LA; x < Length / 2; x = x + LA)
                    {
                        // The bottom dots sit at y = -100 + 40 + 14 + 7 + 2 = -37, which is 2
                        // units beyond the inner line at -46 plus half a dot.
                        PointF pt = new PointF(x, -LB / 2 + S + Cover + Cover / 2 + 2);
                        PointObject po = new PointObject(pt, id, ponum, ps0, cr, dp_width, dashstyle, tag);
                        this.dp2.Points.Add(po);
                        // The top dots mirror the bottom ones at y = +37.
                        pt = new PointF(x, +LB / 2 - S - Cover - Cover / 2 - 2);
                        po = new PointObject(pt, id, ponum, ps0, cr, dp_width, dashstyle, tag);
                        this.dp2.Points.Add(po);
                    }
                }
                else
                {
                    cr = Color.Red;
                    dp_width = 1f;
                    // For a single layer there is one pair of red lines, at y = 0 and y = -14,
                    // with no offset from the faces.
                    ps = new PointF(-Length / 2, 0);
                    pe = new PointF(+Length / 2, 0);
                    lo = new LineObject(ps, pe, id, cr, dp_width, dashstyle, tag);
                    this.dp2.Lines.Add(lo);

                    ps = new PointF(-Length / 2, -Cover);
                    pe = new PointF(+Length / 2, -Cover);
                    lo = new LineObject(ps, pe, id, cr, dp_width, dashstyle, tag);
                    this.dp2.Lines.Add(lo);

                    // 主筋間隔・本数
                    cr = Color.Blue;
                    PointShapeEnum ponum = PointShapeEnum.Circle;
                    SizeF ps0 = new SizeF(Cover, Cover);
                    for (float x = -1.5f * LA; x < Length / 2; x = x + LA)
                    {
                        // The single-layer dots sit at y = 7 + 2 = 9, just above the y = 0 line,
                        // at the same four x positions.
                        PointF pt = new PointF(x, Cover / 2 + 2);
                        PointObject po = new PointObject(pt, id, ponum, ps0, cr, dp_width, dashstyle, tag);
                        this.dp2.Points.Add(po);
                    }
                }

                // The default caption is used unless the BarForm text contains "1方向" anywhere,
                // which then switches it to the other caption.
                string tp = "短辺方向…赤,長辺方向…青";
                if(BarForm.IndexOf("1方向")!=-1) tp = "主筋方向…赤,配力筋方向…青";
                // The caption is placed at the left end of the slab, one full LB below the centre
                // line (y = -200, or -150 for a single layer).
                PointF p = new PointF(-Length / 2, -LB);
                Font f = new Font("ＭＳ ゴシック", 8);
                StringObject so = new StringObject(tp, p, 0, f, Color.Black);
                this.dp2.Strings.Add(so);
            }
            catch (Exception ex)
            {
                // Wrapped the same way, with ".DrawSlabSection" added to the message.
                throw new System.ApplicationException(ex.Message + "(" + this.Name + ".DrawSlabSection)");
            }
        }

        /// <summary>
        /// 基礎伏図
        /// </summary>
        private void DrawFootingPlan()
        {
            // Unlike the other drawings, this one takes every size from the selected row. A null
            // or non-numeric cell makes Convert.ToSingle throw, and the catch below wraps that
            // error.
            try
            {
                // 画面エリアクリア
                this.dp1.ClearAll(false);

                //グリッド行を取得
                int Row = this.fg.Row;
                // Rows 0 and 1 leave dp1 cleared.
                if (Row < 2) return;

                string shape = this.fg[Row, "Shape"].ToString();
                float dx = Convert.ToSingle(this.fg[Row, "Dx"]); // X方向幅
                float dy = Convert.ToSingle(this.fg[Row, "Dy"]); // Y方向幅
                float ddx = Convert.ToSingle(this.fg[Row, "Dbase"]);
                float depth = Convert.ToSingle(this.fg[Row, "Depth"]);
                float h1 = Convert.ToSingle(this.fg[Row, "H1"]);
                float h2 = Convert.ToSingle(this.fg[Row, "H2"]);
                float tx = Convert.ToSingle(this.fg[Row, "Tx"]);
                float ty = Convert.ToSingle(this.fg[Row, "Ty"]);
                float cx = Convert.ToSingle(this.fg[Row, "C"]);
                float cx1 = Convert.ToSingle(this.fg[Row, "Cx1"]);
                float cy1 = Convert.ToSingle(this.fg[Row, "Cy1"]);
                float cx2 = Convert.ToSingle(this.fg[Row, "Cx2"]);
                float cy2 = Convert.ToSingle(this.fg[Row, "Cy2"]);
                float cx3 = Convert.ToSingle(this.fg[Row, "Cx3"]);
                float cy3 = Convert.ToSingle(this.fg[Row, "Cy3"]);
                float cx4 = Convert.ToSingle(this.fg[Row, "Cx4"]);
                float cy4 = Convert.ToSingle(this.fg[Row, "Cy4"]);

                // For this shape the Dx and Dy values read from the row are replaced: the width
                // becomes Dbase + C and the height becomes that width × sin 60°. For example, 1000
                // + 0 gives dx = 1000 and dy ≈ 866.03.
                if (shape == "正三角形")
                {
                    float sin60 = 0.8660254f;
                    dx = ddx + cx;
                    dy = (ddx + cx) * sin60;
                }
                // グリッド寸法
                float Dx = 100;
                float Dy = 100;
                // グリッド数
                int kx = (int)(dx / Dx);
                // The integer casts truncate; for example, dx = 2050 gives kx = 20.
                int ky = (int)(dy / Dy);
                int k = kx;
                if (ky > kx) k = ky;
                // Fifteen extra cells leave room for the dimensions and the caption. For example,
                // dx = 2000 and dy = 1500 give k = 20 + 15 = 35 and offsets of -1750.
                k = k + 15;

                // グリッド
                this.dp1.XPitch = Dx;
                this.dp1.YPitch = Dy;
                this.dp1.XGrid = k;
                this.dp1.YGrid = k;

                // 座標軸
                this.dp1.OffsetX = -0.5f * this.dp1.XPitch * this.dp1.XGrid;
                // Multiplying by 0.5f gives the same centring as the /2 used in the other methods.
                this.dp1.OffsetY = -0.5f * this.dp1.YPitch * this.dp1.YGrid;

                // 基礎外形
                string id = string.Empty;
                Color clr = Color.DarkGray;
                float dp_width = 2f;
                System.Drawing.Drawing2D.DashStyle dashstyle = System.Drawing.Drawing2D.DashStyle.Solid;
                string tag = "Outline";
                // A rectangle of dx × dy centred on PointF.Empty is the default. It is replaced
                // only when the shape text exactly matches one of the three strings below.
                PointF[] ap = SecFooting.GetRectVertices(PointF.Empty, dx, dy);
                if (shape == "直角三角形")
                    ap = SecFooting.GetTriangleVertices(PointF.Empty, dx, dy);
                else if (shape == "正三角形")
                    ap = SecFooting.GetEquiTriangleVertices(PointF.Empty, ddx, cx);
                else if (shape == "八角形")
                    ap = SecFooting.GetOctagonVertices(
                        PointF.Empty, dx, dy,
                        cx1, cy1, cx2, cy2, cx3, cy3, cx4, cy4);

                PolygonObject po = new PolygonObject(ap, id, clr, dp_width, dashstyle, tag);
                // The "Outline" tag is given both to the polygon and to the two dimensions below.
                this.dp1.Polygons.Add(po);

                //寸法
                PointF[] apc = GetCorner(ap);
                this.dp1.Dimensions.Font = new Font("ＭＳ ゴシック", 9);
                this.dp1.Dimensions.StartSize = new SizeF(50, 50);
                this.dp1.Dimensions.EndSize = new SizeF(50, 50);
                DimLayoutEnum Dim1Layout = DimLayoutEnum.Above;
                DimTextLocationEnum dimtextlocationEnum = DimTextLocationEnum.Above;
                // The dimension offset and extent grow with the grid: k = 35 gives Offset = 70 and
                // b = 350.
                float Offset = 2 * k;
                float b = 10 * k;
                // The dimension labels show dx and dy as plain float text. For the equilateral
                // shape these are the derived width and height, not the values in the Dx and Dy
                // columns.
                string S0 = dx.ToString();
                DimensionObject dlo = new DimensionObject(apc[0], apc[1], S0, Dim1Layout, dimtextlocationEnum, Offset, b, tag);
                this.dp1.Dimensions.Add(dlo);

                Dim1Layout = DimLayoutEnum.Right;
                S0 = dy.ToString();
                dlo = new DimensionObject(apc[1], apc[2], S0, Dim1Layout, dimtextlocationEnum, Offset, b, tag);
                this.dp1.Dimensions.Add(dlo);

                S0 = "伏図";
                // The caption goes at the left edge of the grid, 45% of the grid height above the
                // centre; with k = 35 that is (-1750, 1575).
                PointF tp = new PointF(-0.5f * this.dp1.XPitch * this.dp1.XGrid, 0.45f * this.dp1.YPitch * this.dp1.YGrid);
                Font f = new Font("ＭＳ ゴシック", 9);
                StringObject so = new StringObject(S0, tp, 0, f, Color.Black);
                this.dp1.Strings.Add(so);
            }
            catch (Exception ex)
            {
                // Conversion and drawing errors are wrapped the same way, with ".DrawFootingPlan"
                // added to the message.
                throw new System.ApplicationException(ex.Message + "(" + this.Name + ".DrawFootingPlan)");
            }
        }
    }
}
