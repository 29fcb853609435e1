/*
 * Models one reinforced-concrete beam section and turns its stored sizes, cover values and bar
 * arrangements into geometry. CopyStb fills the object from a SYRALIO.StbSecBeamRc. It maps the
 * source section and bar types to the Japanese type strings that later lookups test, and joins
 * them into m_Section. The position getters choose between the shared BarBeam and separate start,
 * center and end BarBeam objects. The point methods build on those getters to give main, web,
 * stirrup, core and spacing positions in section coordinates. The plan, elevation and 3D methods
 * then add anchorage pieces read from the beam line's Info dictionary.
 */
using System;
using System.Collections;
using System.Text;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using SYRALIO;

namespace RCD
{
    /// <summary>
    /// 梁断面クラス
    /// </summary>
    public class SecBeam
    {
        #region プロパティ

        /// <summary>ID</summary>
        private int m_Id = 0;
        /// <summary>Id</summary>
        public int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        /// <summary>GUID</summary>
        private string m_Guid = string.Empty;
        /// <summary>Guid</summary>
        public string Guid
        {
            get { return m_Guid; }
            set { m_Guid = value; }
        }

        /// <summary>名称</summary>
        private string m_Name = string.Empty;
        /// <summary>名称</summary>
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        /// <summary>階</summary>
        private string m_Floor = string.Empty;
        /// <summary>階</summary>
        public string Floor
        {
            // CopyStb stores the source floor string with every occurrence of the given floor name
            // removed.
            get { return m_Floor; }
            set { m_Floor = value; }
        }

        /// <summary>種別(大梁、小梁)</summary>
        private string m_Kind = string.Empty;
        /// <summary>種別(大梁、小梁)</summary>
        public string Kind
        {
            // CopyStb writes only two values here: 小梁 when the source kind is BEAM in any letter
            // case, and 大梁 for every other kind.
            get { return m_Kind; }
            set { m_Kind = value; }
        }

        /// <summary>基礎梁</summary>
        private bool m_IsFoundation = false;
        /// <summary>基礎梁</summary>
        public bool IsFoundation
        {
            get { return m_IsFoundation; }
            set { m_IsFoundation = value; }
        }

        /// <summary>片持ち梁</summary>
        private bool m_IsCanti = false;
        /// <summary>片持ち梁</summary>
        public bool IsCanti
        {
            get { return m_IsCanti; }
            set { m_IsCanti = value; }
        }

        /// <summary>外周梁</summary>
        private bool m_IsOutin = false;
        /// <summary>外周梁</summary>
        public bool IsOutin
        {
            get { return m_IsOutin; }
            set { m_IsOutin = value; }
        }

        /// <summary>設計基準強度</summary>
        private string m_Fc = string.Empty;
        /// <summary>設計基準強度</summary>
        public string Fc
        {
            // Kept as the string handed over by CopyStb; no method in this class parses or
            // compares it.
            get { return m_Fc; }
            set { m_Fc = value; }
        }

        /// <summary>かぶり厚さ左側</summary>
        private float m_Kl = 0;
        /// <summary>かぶり厚さ左側</summary>
        public float Kl
        {
            // One of the four inset values that the point methods subtract from the section faces;
            // CopyStb loads it from DepthCoverLeft.
            get { return m_Kl; }
            set { m_Kl = value; }
        }

        /// <summary>かぶり厚さ右側</summary>
        private float m_Kr = 0;
        /// <summary>かぶり厚さ右側</summary>
        public float Kr
        {
            // Used as the right-hand inset in GetWebBarPoints, GetCorePoints, GetSpacingPoints,
            // GetStirrupLength and the plan stirrup lines; CopyStb loads it from DepthCoverRight.
            get { return m_Kr; }
            set { m_Kr = value; }
        }

        /// <summary>かぶり厚さ下側</summary>
        private float m_Kb = 0;
        /// <summary>かぶり厚さ下側</summary>
        public float Kb
        {
            // Inset from the face at Y = −Height in section coordinates, and from the lower level
            // sz − depth in the elevation methods.
            get { return m_Kb; }
            set { m_Kb = value; }
        }

        /// <summary>かぶり厚さ上側</summary>
        private float m_Kt = 0;
        /// <summary>かぶり厚さ上側</summary>
        public float Kt
        {
            // Inset from the face at Y = 0 in section coordinates, and from the level sz in the
            // elevation methods.
            get { return m_Kt; }
            set { m_Kt = value; }
        }

        /// <summary>筋間隔</summary>
        private float m_Interval = 0;
        /// <summary>筋間隔</summary>
        public float Interval
        {
            // Added to the main-bar size to give the centre-to-centre step between bar rows in
            // GetMainBarPoints and GetElevationBars. CopyStb replaces a stored 0 with
            // Rcd.IntervalDefaultBeam when any arrangement has second-row bars.
            get { return m_Interval; }
            set { m_Interval = value; }
        }

        /// <summary>上筋確保(X)</summary>
        private float m_CenterTop = 0;
        /// <summary>上筋確保(X)</summary>
        public float CenterTop
        {
            get { return m_CenterTop; }
            set { m_CenterTop = value; }
        }

        /// <summary>下筋確保(X)</summary>
        private float m_CenterBottom = 0;
        /// <summary>下筋確保(X)</summary>
        public float CenterBottom
        {
            get { return m_CenterBottom; }
            set { m_CenterBottom = value; }
        }

        /// <summary>側筋確保(X)</summary>
        private float m_CenterSide = 0;
        /// <summary>側筋確保(X)</summary>
        public float CenterSide
        {
            get { return m_CenterSide; }
            set { m_CenterSide = value; }
        }

        /// <summary>中心間隔</summary>
        private float m_CenterInterval = 0;
        /// <summary>中心間隔</summary>
        public float CenterInterval
        {
            get { return m_CenterInterval; }
            set { m_CenterInterval = value; }
        }

        /// <summary>主筋定着開始位置(X)</summary>
        private float m_LengthBarStart = 0;
        /// <summary>主筋定着開始位置(X)</summary>
        public float LengthBarStart
        {
            get { return m_LengthBarStart; }
            set { m_LengthBarStart = value; }
        }

        /// <summary>主筋定着終了位置(X)</summary>
        private float m_LengthBarEnd = 0;
        /// <summary>主筋定着終了位置(X)</summary>
        public float LengthBarEnd
        {
            get { return m_LengthBarEnd; }
            set { m_LengthBarEnd = value; }
        }

        /// <summary>ハンチ長さ始端</summary>
        private float m_HaunchStart = 0.0f;
        /// <summary>ハンチ長さ始端</summary>
        public float HaunchStart
        {
            get { return m_HaunchStart; }
            set { m_HaunchStart = value; }
        }

        /// <summary>ハンチ長さ終端</summary>
        private float m_HaunchEnd = 0.0f;
        /// <summary>ハンチ長さ終端</summary>
        public float HaunchEnd
        {
            get { return m_HaunchEnd; }
            set { m_HaunchEnd = value; }
        }

        /// <summary>梁断面形状＋配筋種類</summary>
        private string m_Section = string.Empty;

        /// <summary>梁断面形状</summary>
        private string m_SectionType = string.Empty;
        /// <summary>梁断面形状</summary>
        public string SectionType
        {
            // CopyStb sets one of ２種形状 (TAPER), ３種形状 (HAUNCH) or 同一形状 (anything else). IsSameSize,
            // GetPlaneBars and GetLinearBar3D test this field.
            get { return m_SectionType; }
            set { m_SectionType = value; }
        }

        /// <summary>梁断面形状＋配筋種類</summary>
        public string Section
        {
            // Holds the section type and the bar type joined by ＋, for example 同一形状＋同一配筋 after
            // CopyStb. GetSize and the position getters search this string, not SectionType or
            // BarType, so changing those two alone does not change which size or BarBeam they use.
            get { return m_Section; }
            set { m_Section = value; }
        }

        /// <summary>
        /// 梁断面情報
        /// 同一形状、２種形状、３種形状
        /// </summary>
        private SizeF m_Size = SizeF.Empty;

        /// <summary>
        /// 梁断面情報(始端部)
        /// 同一形状、２種形状、３種形状
        /// </summary>
        private SizeF m_SizeStart = SizeF.Empty;

        /// <summary>
        /// 梁断面情報(中間部)
        /// ３種形状
        /// </summary>
        private SizeF m_SizeCenter = SizeF.Empty;

        /// <summary>
        /// 梁断面情報(終端部)
        /// ２種形状、３種形状
        /// </summary>
        private SizeF m_SizeEnd = SizeF.Empty;

        /// <summary>梁幅、梁せい</summary>
        public SizeF Size
        {
            // The single size, returned by GetSize only while m_Section contains 同一形状; Width is
            // the beam width and Height its depth in every point method.
            get { return m_Size; }
            set { m_Size = value; }
        }

        /// <summary>始端部</summary>
        public SizeF SizeStart
        {
            // Returned by GetSize for START when m_Section lacks 同一形状. GetPlaneBars also uses it
            // whenever m_SectionType is not 同一形状.
            get { return m_SizeStart; }
            set { m_SizeStart = value; }
        }

        /// <summary>中間部</summary>
        public SizeF SizeCenter
        {
            // Returned by GetSize for CENTER; CopyStb fills it only for HAUNCH sections, so for
            // other types it keeps its previous value, SizeF.Empty on a new object.
            get { return m_SizeCenter; }
            set { m_SizeCenter = value; }
        }

        /// <summary>終端部</summary>
        public SizeF SizeEnd
        {
            get { return m_SizeEnd; }
            set { m_SizeEnd = value; }
        }

        /// <summary>梁断面情報</summary>
        public string SizeString
        {
            // Joins width and height with x using default float formatting, so a 400 by 700 size
            // gives 400x700.
            get { return m_Size.Width + "x" + m_Size.Height; }
        }

        /// <summary>始端部</summary>
        public string SizeStartString
        {
            get { return m_SizeStart.Width + "x" + m_SizeStart.Height; }
        }

        /// <summary>中間部</summary>
        public string SizeCenterString
        {
            get { return m_SizeCenter.Width + "x" + m_SizeCenter.Height; }
        }

        /// <summary>終端部</summary>
        public string SizeEndString
        {
            get { return m_SizeEnd.Width + "x" + m_SizeEnd.Height; }
        }

        /// <summary>同一断面ですか</summary>
        public bool IsSameSize
        {
            // Tests m_SectionType, while GetSize tests the combined m_Section string; the two
            // agree once CopyStb has built m_Section.
            get { return m_SectionType == "同一形状"; }
        }

        /// <summary>配筋種類</summary>
        private string m_BarType = string.Empty;

        /// <summary>配筋種類</summary>
        public string BarType
        {
            // CopyStb sets ２種配筋 (STARTEND), ３種配筋 (THREETYPES) or 同一配筋 (anything else). GetSpec,
            // GetCorePoints, GetSpacingPoints and the line builders compare against this field.
            get { return m_BarType; }
            set { m_BarType = value; }
        }

        /// <summary>同一配筋ですか</summary>
        public bool IsSameBarArrangement
        {
            // Decides only the position label in GetSpec; the bar data themselves are chosen
            // through m_Section.
            get { return m_BarType == "同一配筋"; }
        }

        /// <summary>同一配筋</summary>
        private BarBeam m_Bar = new BarBeam();
        /// <summary>２種配筋(始端部)</summary>
        private BarBeam m_BarStart = new BarBeam();
        /// <summary>３種配筋(中間部)</summary>
        private BarBeam m_BarCenter = new BarBeam();
        /// <summary>２種配筋(終端部)か３種配筋(終端部)</summary>
        private BarBeam m_BarEnd = new BarBeam();

        /// <summary>同一配筋</summary>
        public BarBeam Bar
        {
            // All four BarBeam fields start as new instances, so getters read default values
            // rather than null before CopyStb runs. CopyStb replaces only the instances that
            // belong to the bar type it reads.
            get { return m_Bar; }
            set { m_Bar = value; }
        }

        /// <summary>独立配筋(始端部)</summary>
        public BarBeam BarStart
        {
            get { return m_BarStart; }
            set { m_BarStart = value; }
        }

        /// <summary>独立配筋(中間部)</summary>
        public BarBeam BarCenter
        {
            get { return m_BarCenter; }
            set { m_BarCenter = value; }
        }

        /// <summary>独立配筋(終端部)</summary>
        public BarBeam BarEnd
        {
            get { return m_BarEnd; }
            set { m_BarEnd = value; }
        }

        /// <summary>
        /// 主筋情報を持っていますか
        /// </summary>
        public bool HasMainBar
        {
            get
            {
                // Looks only at the START main bar, which is the shared arrangement when m_Section
                // contains 同一配筋 and the start arrangement otherwise; an empty bar name means no
                // main bar.
                Rebar mainBar = GetMainBar("START");
                return mainBar.Bar != string.Empty;
            }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 空インスタンスを生成するコンストラクタ
        /// </summary>
        public SecBeam()
        {

        }

        #endregion

        #region 線分情報再現関連メソッド

        /// <summary>
        /// 上端用多角形情報を計算して返します
        /// </summary>
        /// <param name="beam">梁線分</param>
        /// <param name="add">追加補足部氏の位置も補正するかどうか</param>
        /// <returns></returns>
        public PointF[] GetTopPoints(LineObject beam, bool add)
        {
            // Lays the outline out as if the beam ran along +X from beam.Bottom, then rotates it
            // into place, so only the line length and the section width are needed here.
            float length = beam.GetLength();
            
            PointF a = beam.Bottom;
            PointF b = new PointF(a.X + length, a.Y);
            // The width comes from the START size, so a beam whose ends differ is still drawn at
            // its start width along its whole length.
            SizeF size = GetSize("START");

            // Corners go start at −half width, end at −half width, end at +half width, start at
            // +half width. Example: Bottom (1000, 2000), length 6000, width 400 gives (1000,1800),
            // (7000,1800), (7000,2200), (1000,2200).
            PointF[] mas = new PointF[4];
            mas[0] = new PointF(a.X, a.Y - size.Width / 2);
            mas[1] = new PointF(b.X, b.Y - size.Width / 2);
            mas[2] = new PointF(b.X, b.Y + size.Width / 2);
            mas[3] = new PointF(a.X, a.Y + size.Width / 2);
            // With add set and an AddTop entry present, AddRight widens the −Y side and AddLeft
            // the +Y side. AddRight, AddBottom and AddLeft are read without checking for their
            // keys.
            if (add && beam.Info.ContainsKey("AddTop"))
            {
                float aT = Convert.ToSingle(beam.Info["AddTop"]);
                float aR = Convert.ToSingle(beam.Info["AddRight"]);
                float aB = Convert.ToSingle(beam.Info["AddBottom"]);
                float aL = Convert.ToSingle(beam.Info["AddLeft"]);
                mas[0] = new PointF(a.X, a.Y - size.Width / 2 - aR);
                mas[1] = new PointF(b.X, b.Y - size.Width / 2 - aR);
                mas[2] = new PointF(b.X, b.Y + size.Width / 2 + aL);
                mas[3] = new PointF(a.X, a.Y + size.Width / 2 + aL);
            }

            // The rotation is about beam.Bottom, the point the rectangle was laid out from, so the
            // start edge stays centred on the beam's start; an angle of exactly 0 skips the call.
            float angle = beam.GetAngle(beam.Bottom);
            if (angle != 0)
                mas = DrawingPanel.GetRotatedPoint(mas, beam.Bottom, angle);

            return mas;
        }

        /// <summary>
        /// 側面(X-Z)/(Y-Z)用多角形情報を計算して返します
        /// </summary>
        /// <param name="beam">梁線分</param>
        /// <param name="isX">Ｘ方向ですか</param>
        /// <param name="add">追加補足部氏の位置も補正するかどうか</param>
        /// <returns></returns>
        public PointF[] GetSidePoints(LineObject beam, bool isX, bool add)
        {
            // sz and ez stay 0 when Info has no SZ entry; EZ is read only when SZ exists.
            float sz = 0;
            float ez = 0;
            if (beam.Info.ContainsKey("SZ"))
            {
                sz = Convert.ToSingle(beam.Info["SZ"]);
                ez = Convert.ToSingle(beam.Info["EZ"]);
            }
            // The depth comes from the START size, so both ends hang the same height below their
            // own levels even when ez differs from sz.
            SizeF size = GetSize("START");

            PointF[] mas = new PointF[4];
            // isX chooses whether the horizontal axis uses the X or the Y coordinates of the beam
            // ends. Example: sz = ez = 3000 and depth 700 give heights 2300, 2300, 3000, 3000,
            // ordered start-lower, end-lower, end-upper, start-upper.
            if (isX)
            {
                mas[0] = new PointF(beam.Bottom.X, sz - size.Height);
                mas[1] = new PointF(beam.Top.X, ez - size.Height);
                mas[2] = new PointF(beam.Top.X, ez);
                mas[3] = new PointF(beam.Bottom.X, sz);
            }
            else
            {
                mas[0] = new PointF(beam.Bottom.Y, sz - size.Height);
                mas[1] = new PointF(beam.Top.Y, ez - size.Height);
                mas[2] = new PointF(beam.Top.Y, ez);
                mas[3] = new PointF(beam.Bottom.Y, sz);
            }

            // The optional extension moves the two lower corners down by AddBottom and the two
            // upper corners up by AddTop. As in GetTopPoints, the AddTop key alone triggers it.
            if (add && beam.Info.ContainsKey("AddTop"))
            {
                float aT = Convert.ToSingle(beam.Info["AddTop"]);
                float aB = Convert.ToSingle(beam.Info["AddBottom"]);

                mas[0] = new PointF(mas[0].X, mas[0].Y - aB);
                mas[1] = new PointF(mas[1].X, mas[1].Y - aB);
                mas[2] = new PointF(mas[2].X, mas[2].Y + aT);
                mas[3] = new PointF(mas[3].X, mas[3].Y + aT);
            }

            return mas;
        }

        #endregion

        #region 配筋詳細関連メソッド

        /// <summary>
        /// 断面情報から主筋、あばら筋、本数を取得して配筋仕様を返します
        /// </summary>
        /// <param name="pos">始端部、中間部、終端部</param>
        public string GetSpec(string pos = "START")
        {
            // Produces one line of text such as (中央)：主筋<bar> Nt=6 Nb=4/肋筋<bar>@200. The row counts
            // are summed, so top rows of 4, 2 and 0 give Nt=6.
            StringBuilder spbName = new StringBuilder();
            Rebar mainBar = GetMainBar(pos);
            Rebar stirrupBar = GetStirrupBar(pos);
            int[] mainTopNs = GetNofMainBar(true, pos);
            int[] mainBottomNs = GetNofMainBar(false, pos);
            float stirrupPitch = GetStirrupPitch(pos);
            // pos is compared case-sensitively here: only START and CENTER get their own labels,
            // and every other value is labelled (終端).
            if (!IsSameBarArrangement)
            {
                if (pos == "START")
                    spbName.Append("(始端)");
                else if (pos == "CENTER")
                    spbName.Append("(中央)");
                else
                    spbName.Append("(終端)");
            }
            spbName.Append("：");
            spbName.Append("主筋" + mainBar.Bar);
            spbName.Append(" Nt=" + (mainTopNs[0] + mainTopNs[1] + mainTopNs[2]));
            spbName.Append(" Nb=" + (mainBottomNs[0] + mainBottomNs[1] + mainBottomNs[2]));
            spbName.Append("/肋筋" + stirrupBar.Bar);
            spbName.Append("@" + stirrupPitch);

            return spbName.ToString();
        }

        /// <summary>
        /// 断面情報を取得します
        /// </summary>
        /// <param name="pos">始端部、中間部、終端部</param>
        /// <returns>梁断面情報</returns>
        public SizeF GetSize(string pos = "START")
        {
            // Decided by the combined m_Section string; while m_Section is empty (before CopyStb
            // or a Section assignment), the per-position sizes are returned.
            if(m_Section.IndexOf("同一形状") != -1)
            {
                return m_Size;
            }
            else
            {
                // pos is upper-cased, and any value other than START or CENTER, including the
                // empty string, returns the end size.
                if (pos.ToUpper() == "START")
                    return m_SizeStart;
                else if (pos.ToUpper() == "CENTER")
                    return m_SizeCenter;
                else
                    return m_SizeEnd;
            }
        }
        
        /// <summary>
        /// 主筋座標位置を計算します
        /// </summary>
        /// <param name="pos">始端部、中間部、終端部</param>
        /// <param name="topBottom">上下: TOP上端、BOTTOM下端、""両方</param>
        /// <param name="n">
        /// （段数）0：両方、1：1段目、2：2段目、3：3段目
        /// </param>
        /// <returns>完成リストで返します</returns>
        public List<PointF> GetMainBarPoints(string pos = "START", string topBottom = "", int n = 0)
        {
            // Points are in section coordinates centred on the width, with the face inset by m_Kt
            // at Y = 0 and the face inset by m_Kb at Y = −Height. The order is top rows 1 to 3,
            // then bottom rows 1 to 3, each from left to right; GetPlaneBars and
            // GetSameSectionBar3D consume this list.
            List<PointF> pts = new List<PointF>();

            SizeF size = GetSize(pos);
            // Starts from the shared BarBeam and replaces all eight values with the position's
            // BarBeam when m_Section lacks 同一配筋, so every value comes from one arrangement.
            string mainbar = m_Bar.MainBar.Bar;
            string stirrupbar = m_Bar.StirrupBar.Bar;
            int ntmainbar1 = m_Bar.NofMainTop1;
            int ntmainbar2 = m_Bar.NofMainTop2;
            int ntmainbar3 = m_Bar.NofMainTop3;
            int nbmainbar1 = m_Bar.NofMainBottom1;
            int nbmainbar2 = m_Bar.NofMainBottom2;
            int nbmainbar3 = m_Bar.NofMainBottom3;
            if (m_Section.IndexOf("同一配筋") == -1)
            {
                if (pos.ToUpper() == "START")
                {
                    mainbar = m_BarStart.MainBar.Bar;
                    stirrupbar = m_BarStart.StirrupBar.Bar;
                    ntmainbar1 = m_BarStart.NofMainTop1;
                    ntmainbar2 = m_BarStart.NofMainTop2;
                    ntmainbar3 = m_BarStart.NofMainTop3;
                    nbmainbar1 = m_BarStart.NofMainBottom1;
                    nbmainbar2 = m_BarStart.NofMainBottom2;
                    nbmainbar3 = m_BarStart.NofMainBottom3;
                }
                else if (pos.ToUpper() == "CENTER")
                {
                    mainbar = m_BarCenter.MainBar.Bar;
                    stirrupbar = m_BarCenter.StirrupBar.Bar;
                    ntmainbar1 = m_BarCenter.NofMainTop1;
                    ntmainbar2 = m_BarCenter.NofMainTop2;
                    ntmainbar3 = m_BarCenter.NofMainTop3;
                    nbmainbar1 = m_BarCenter.NofMainBottom1;
                    nbmainbar2 = m_BarCenter.NofMainBottom2;
                    nbmainbar3 = m_BarCenter.NofMainBottom3;
                }
                else
                {
                    mainbar = m_BarEnd.MainBar.Bar;
                    stirrupbar = m_BarEnd.StirrupBar.Bar;
                    ntmainbar1 = m_BarEnd.NofMainTop1;
                    ntmainbar2 = m_BarEnd.NofMainTop2;
                    ntmainbar3 = m_BarEnd.NofMainTop3;
                    nbmainbar1 = m_BarEnd.NofMainBottom1;
                    nbmainbar2 = m_BarEnd.NofMainBottom2;
                    nbmainbar3 = m_BarEnd.NofMainBottom3;
                }
            }

            // interval is the centre-to-centre step between rows: the stored gap plus one main-bar
            // size, for example 25 + 22 = 47.
            float mainBarSize = Rcd.GetBarDiameter(mainbar, true);
            float stirrupBarSize = Rcd.GetBarDiameter(stirrupbar, true);
            float interval = m_Interval + mainBarSize;

            // c holds the centres of the four corner main bars, each inset by the cover, the
            // stirrup size and half the main-bar size. Example: width 400, height 700, covers 40,
            // stirrup 10, main 22 gives X = ±139, lower Y = −639 and upper Y = −61.
            PointF[] c = new PointF[4];
            c[0] = new PointF(
                -size.Width / 2 + m_Kl + stirrupBarSize + mainBarSize / 2,
                -size.Height + m_Kb + stirrupBarSize + mainBarSize / 2
                );
            c[1] = new PointF(
                size.Width / 2 - m_Kl - stirrupBarSize - mainBarSize / 2,
                -size.Height + m_Kb + stirrupBarSize + mainBarSize / 2
                );
            c[2] = new PointF(
                size.Width / 2 - m_Kl - stirrupBarSize - mainBarSize / 2,
                - m_Kt- stirrupBarSize - mainBarSize / 2
                );
            c[3] = new PointF(
                -size.Width / 2 + m_Kl + stirrupBarSize + mainBarSize / 2,
                -m_Kt - stirrupBarSize - mainBarSize / 2
                );

            // An empty topBottom selects both faces; topBottom is upper-cased before the TOP test,
            // so lower-case input also matches.
            if (topBottom == "" || topBottom.ToUpper() == "TOP")
            {
                // Row 1 has no count check; a count of 0 simply adds no points.
                if (n == 0 || n == 1)
                {
                    //上端筋1段目
                    float space = (c[2].X - c[3].X) / (ntmainbar1 - 1);
                    // A row is spread evenly between the two corner bars: 4 bars over X from −139
                    // to 139 give a spacing of 278 / 3 ≈ 92.7, so X = −139, −46.3, 46.3 and 139.
                    for (int i = 0; i < ntmainbar1; i++)
                    {
                        PointF p = new PointF(c[3].X + i * space, c[2].Y);
                        pts.Add(p);
                    }
                }
                // Rows 2 and 3 keep the row-1 X range and step away from the Y = 0 face by
                // interval and twice interval. Each is emitted only when its count is above 0 and
                // n is 0 or that row's number.
                if(ntmainbar2 > 0 && (n == 0 || n == 2))
                {
                    //上端筋2段目
                    float space = (c[2].X - c[3].X) / (ntmainbar2 - 1);
                    for (int i = 0; i < ntmainbar2; i++)
                    {
                        PointF p = new PointF(c[3].X + i * space, c[2].Y - interval);
                        pts.Add(p);
                    }
                }
                if (ntmainbar3 > 0 && (n == 0 || n == 3))
                {
                    //上端筋3段目
                    float space = (c[2].X - c[3].X) / (ntmainbar3 - 1);
                    for (int i = 0; i < ntmainbar3; i++)
                    {
                        PointF p = new PointF(c[3].X + i * space, c[2].Y - interval * 2);
                        pts.Add(p);
                    }
                }
            }

            if (topBottom == "" || topBottom.ToUpper() == "BOTTOM")
            {
                // Bottom rows use c[0] and c[1] and step toward Y = 0, so in the example above row
                // 2 sits at −639 + 47 = −592.
                if (n == 0 || n == 1)
                {
                    //下端筋1段目
                    float space = (c[1].X - c[0].X) / (nbmainbar1 - 1);
                    for (int i = 0; i < nbmainbar1; i++)
                    {
                        PointF p = new PointF(c[0].X + i * space, c[0].Y);
                        pts.Add(p);
                    }
                }
                if (nbmainbar2 > 0 && (n == 0 || n == 2))
                {
                    //下端筋2段目
                    float space = (c[1].X - c[0].X) / (nbmainbar2 - 1);
                    for (int i = 0; i < nbmainbar2; i++)
                    {
                        PointF p = new PointF(c[0].X + i * space, c[0].Y + interval);
                        pts.Add(p);
                    }
                }
                if (nbmainbar3 > 0 && (n == 0 || n == 3))
                {
                    //下端筋3段目
                    float space = (c[1].X - c[0].X) / (nbmainbar3 - 1);
                    for (int i = 0; i < nbmainbar3; i++)
                    {
                        PointF p = new PointF(c[0].X + i * space, c[0].Y + interval * 2);
                        pts.Add(p);
                    }
                }
            }

            return pts;
        }

        /// <summary>
        /// 腹筋座標位置を計算します
        /// </summary>
        /// <param name="pos">始端部、中間部、終端部</param>
        public List<PointF> GetWebBarPoints(string pos = "START")
        {
            List<PointF> pts = new List<PointF>();

            SizeF size = GetSize(pos);
            // NofWeb counts bars on both sides, so it is halved with integer division: 5 becomes 2
            // per side, and 1 gives no points at all.
            int webbar = GetNofWebBar(pos);
            webbar /= 2;
            if (webbar > 0)
            {
                Rebar mainBar = GetMainBar(pos);
                Rebar webBar = GetWebBar(pos);
                Rebar stirrupBar = GetStirrupBar(pos);

                float mainBarSize = Rcd.GetBarDiameter(mainBar.Bar, true);
                float webBarSize = Rcd.GetBarDiameter(webBar.Bar, true);
                float stirrupBarSize = Rcd.GetBarDiameter(stirrupBar.Bar, true);
                // The bend value from Rcd.GetBarBendR places the stirrup corners, and through
                // topOffset it sets how far the corner bars sit from those corners.
                float stirrupBarR = Rcd.GetBarBendR(stirrupBar.Bar, stirrupBar.Strength);

                float left = -size.Width / 2;
                float right = size.Width / 2;
                float top = -size.Height;
                float bottom = 0;

                // topOffset is the bend value less half the stirrup size and half the main-bar
                // size. Multiplying by sin 45° turns it into a diagonal shift, applied equally in
                // X and Y and rounded by Rcd.CeilingValue. GetCorePoints repeats the same
                // calculation.
                float topOffset = stirrupBarR - stirrupBarSize / 2 - mainBarSize / 2;
                float leftRightXOffset = topOffset * (float)System.Math.Sin(45 * Rcd.PI / 180);
                leftRightXOffset = Rcd.CeilingValue(leftRightXOffset, 0);
                float topBootomYOffset = leftRightXOffset;

                // c are the stirrup corner centres pulled back toward the corners by that shift;
                // only their Y values are used below, as the vertical range for the web bars.
                PointF[] c = new PointF[4];
                c[0] = new PointF(
                    left + m_Kl + stirrupBarSize / 2 + stirrupBarR - leftRightXOffset,
                    top + m_Kb + stirrupBarSize / 2 + stirrupBarR - topBootomYOffset
                    );
                c[1] = new PointF(
                    right - m_Kr - stirrupBarSize / 2 - stirrupBarR + leftRightXOffset,
                    top + m_Kb + stirrupBarSize / 2 + stirrupBarR - topBootomYOffset
                    );
                c[2] = new PointF(
                    right - m_Kr - stirrupBarSize / 2 - stirrupBarR + leftRightXOffset,
                    bottom - m_Kt - stirrupBarSize / 2 - stirrupBarR + topBootomYOffset
                    );
                c[3] = new PointF(
                    left + m_Kl + stirrupBarSize / 2 + stirrupBarR - leftRightXOffset,
                    bottom - m_Kt - stirrupBarSize / 2 - stirrupBarR + topBootomYOffset
                    );

                //腹筋
                float space = (c[3].Y - c[0].Y) / (webbar + 1);
                // The range from c[0].Y to c[3].Y is split into webbar + 1 equal gaps. Example:
                // c[0].Y = −600, c[3].Y = −100 and two bars per side give a gap of 500 / 3 ≈
                // 166.7, so the bars sit at −433.3 and −266.7.
                for (int i = 0; i < webbar; i++)
                {
                    // Each height adds a left point and then a right point just inside the
                    // stirrup. GetSpacingLength relies on this order and takes the first two
                    // entries as one left/right pair.
                    PointF pl = new PointF(
                        -size.Width / 2 + m_Kl + stirrupBarSize + webBarSize / 2,
                        c[0].Y + (i + 1) * space
                        );
                    pts.Add(pl);

                    PointF pr = new PointF(
                        size.Width / 2 - m_Kl - stirrupBarSize - webBarSize / 2,
                        c[0].Y + (i + 1) * space
                        );
                    pts.Add(pr);
                }
            }

            return pts;
        }

        /// <summary>
        /// あばら筋座標位置を計算します
        /// </summary>
        /// <param name="pos">始端部、中間部、終端部</param>
        public PointF[] GetStirrupBarPoints(string pos = "START")
        {
            // Returns four points, each inset from its faces by the cover, half the stirrup size
            // and the bend value. They are ordered (−X, −Height side), (+X, −Height side), (+X, 0
            // side), (−X, 0 side).
            SizeF size = GetSize(pos);
            Rebar stirrupBar = GetStirrupBar(pos);

            float stirrupBarSize = Rcd.GetBarDiameter(stirrupBar.Bar, true);
            float stirrupBarR = Rcd.GetBarBendR(stirrupBar.Bar, stirrupBar.Strength);

            float left = -size.Width / 2;
            float right = size.Width / 2;
            float top = -size.Height;
            float bottom = 0;

            PointF[] c = new PointF[4];
            // Example: width 400, height 700, covers 40, stirrup 10, bend value 30 give c[0] =
            // (−125, −625) and c[2] = (125, −75).
            c[0] = new PointF(
                left + m_Kl + stirrupBarSize / 2 + stirrupBarR,
                top + m_Kb + stirrupBarSize / 2 + stirrupBarR
                );
            c[1] = new PointF(
                right - m_Kl - stirrupBarSize / 2 - stirrupBarR,
                top + m_Kb + stirrupBarSize / 2 + stirrupBarR
                );
            c[2] = new PointF(
                right - m_Kl - stirrupBarSize / 2 - stirrupBarR,
                bottom - m_Kt - stirrupBarSize / 2 - stirrupBarR
                );
            c[3] = new PointF(
                left + m_Kl + stirrupBarSize / 2 + stirrupBarR,
                bottom - m_Kt - stirrupBarSize / 2 - stirrupBarR
                );

            return c;
        }

        /// <summary>
        /// 中子筋座標位置を計算します
        /// </summary>
        /// <param name="pos">始端部、中間部、終端部</param>
        public List<PointF[]> GetCorePoints(string pos = "START")
        {
            List<PointF[]> pts = new List<PointF[]>();
            try
            {
                // Unlike the m_Section-based getters, this picks the BarBeam by m_BarType and
                // compares pos case-sensitively. Any pos other than END or CENTER, including
                // lower-case end, uses the start arrangement.
                BarBeam bar = m_Bar;
                if (m_BarType != "同一配筋")
                {
                    if (pos == "END")
                        bar = m_BarEnd;
                    else if (pos == "CENTER")
                        bar = m_BarCenter;
                    else
                        bar = m_BarStart;
                }
                // The core-bar count is the stirrup count less two. Only counts from 1 to 4 have a
                // layout; any other count returns the empty list. Example: NofStirrup 4 gives 2
                // core bars.
                int stirrup = bar.NofStirrup - 2;
                if (stirrup < 1 || stirrup > 4) return pts;

                float mainBarSize = Rcd.GetBarDiameter(bar.MainBar.Bar, true);
                float stirrupBarSize = Rcd.GetBarDiameter(bar.StirrupBar.Bar, true);
                float stirrupBarR = Rcd.GetBarBendR(bar.StirrupBar.Bar, bar.StirrupBar.Strength);
                SizeF size = GetSize(pos);

                float left = -size.Width / 2;
                float right = size.Width / 2;
                float top = -size.Height;
                float bottom = 0;

                // Same diagonal corner shift as in GetWebBarPoints; the corners feed both the
                // main-bar layout below and the lower end height corner[3].Y.
                float topOffset = stirrupBarR - stirrupBarSize / 2 - mainBarSize / 2;
                float leftRightXOffset = topOffset * (float)System.Math.Sin(45 * Rcd.PI / 180);
                leftRightXOffset = Rcd.CeilingValue(leftRightXOffset, 0);
                float topBootomYOffset = leftRightXOffset;

                PointF[] corner = new PointF[4];
                corner[0] = new PointF(
                    left + m_Kl + stirrupBarSize / 2 + stirrupBarR - leftRightXOffset,
                    top + m_Kb + stirrupBarSize / 2 + stirrupBarR - topBootomYOffset
                    );
                corner[1] = new PointF(
                    right - m_Kr - stirrupBarSize / 2 - stirrupBarR + leftRightXOffset,
                    top + m_Kb + stirrupBarSize / 2 + stirrupBarR - topBootomYOffset
                    );
                corner[2] = new PointF(
                    right - m_Kr - stirrupBarSize / 2 - stirrupBarR + leftRightXOffset,
                    bottom - m_Kt - stirrupBarSize / 2 - stirrupBarR + topBootomYOffset
                    );
                corner[3] = new PointF(
                    left + m_Kl + stirrupBarSize / 2 + stirrupBarR - leftRightXOffset,
                    bottom - m_Kt - stirrupBarSize / 2 - stirrupBarR + topBootomYOffset
                    );

                //座標位置を調整
                int numUpper = bar.NofMainTop1;
                int numLower = bar.NofMainBottom1;
                // Rcd.GetBeamMainBarPoint receives the corner rectangle and only the first-row
                // counts, so bars in deeper rows never affect where core bars go.
                List<PointF> allPoints = Rcd.GetBeamMainBarPoint(
                    bar.MainBar.Bar,
                    corner,
                    numUpper,
                    numLower,
                    0.0f,
                    0,
                    0,
                    0,
                    0
                    );
                //上の座標位置だけ
                List<PointF> topPoints = allPoints.FindAll(mp => mp.Y == corner[0].Y
                    && corner[0].X < mp.X && mp.X < corner[1].X);
                // topPoints keeps only points whose Y equals corner[0].Y exactly and whose X lies
                // strictly between the two corners, which leaves the inner bars of that row. If
                // there are fewer inner bars than core bars, the method returns the empty list.
                if (topPoints.Count < stirrup) return pts;
                {
                    // Sorting with CompareY set to false puts the inner bars in the order that the
                    // index picks below rely on.
                    PointFSortComparer comp = new PointFSortComparer();
                    comp.CompareY = false;
                    topPoints.Sort(comp);
                    //使う数のY値位置情報だけを格納する
                    PointF[] pupper = new PointF[stirrup];
                    PointF[] plower = new PointF[stirrup];
                    //中央のピッチ数
                    if (stirrup == 1)
                    {
                        // A single core bar takes index Count / 2: 5 inner bars give index 2, and
                        // 4 inner bars also give index 2, the right of the two central bars.
                        int k = topPoints.Count / 2;
                        pupper[0] = topPoints[k];
                        plower[0] = new PointF(pupper[0].X, corner[3].Y);

                    }
                    //左と右の中間値
                    else if (stirrup == 2)
                    {
                        // Two core bars take the outermost inner bars when there are fewer than 5,
                        // otherwise the second bar from each end; for example, 6 inner bars give
                        // indexes 1 and 4.
                        if (topPoints.Count < 5)
                        {
                            //左
                            pupper[0] = topPoints[0];
                            plower[0] = new PointF(pupper[0].X, corner[3].Y);
                            //右
                            pupper[1] = topPoints[topPoints.Count - 1];
                            plower[1] = new PointF(pupper[1].X, corner[3].Y);
                        }
                        else
                        {
                            //左
                            pupper[0] = topPoints[1];
                            plower[0] = new PointF(pupper[0].X, corner[3].Y);
                            //右
                            pupper[1] = topPoints[topPoints.Count - 2];
                            plower[1] = new PointF(pupper[1].X, corner[3].Y);
                        }
                    }
                    //左と右と中間のピッチ数
                    else if (stirrup == 3)
                    {
                        // Three core bars take the first, middle (Count / 2) and last inner bars.
                        // Four take the first two and the last two, so with exactly 4 inner bars
                        // every one is used.
                        int k = topPoints.Count / 2;
                        //左
                        pupper[0] = topPoints[0];
                        plower[0] = new PointF(pupper[0].X, corner[3].Y);
                        //中
                        pupper[1] = topPoints[k];
                        plower[1] = new PointF(pupper[1].X, corner[3].Y);
                        //右
                        pupper[2] = topPoints[topPoints.Count - 1];
                        plower[2] = new PointF(pupper[2].X, corner[3].Y);
                    }
                    //左(中間を間に置く)と右(中間を間に置く)の中間値
                    else if (stirrup == 4)
                    {
                        //左
                        pupper[0] = topPoints[0];
                        plower[0] = new PointF(pupper[0].X, corner[3].Y);
                        //左端の次
                        pupper[1] = topPoints[1];
                        plower[1] = new PointF(pupper[1].X, corner[3].Y);
                        //右端前
                        pupper[2] = topPoints[topPoints.Count - 2];
                        plower[2] = new PointF(pupper[2].X, corner[3].Y);
                        //右
                        pupper[3] = topPoints[topPoints.Count - 1];
                        plower[3] = new PointF(pupper[3].X, corner[3].Y);
                    }
                    // The end on corner[0]'s row moves by the bend value less half the main bar
                    // and half the stirrup. The end on corner[3]'s row moves by the same amount in
                    // the opposite direction. Each core bar becomes one two-point segment.
                    for (int i = 0; i < stirrup; i++)
                    {
                        pupper[i] = new PointF(
                            pupper[i].X,
                            pupper[i].Y - mainBarSize / 2 - stirrupBarSize / 2 + stirrupBarR
                            );

                        plower[i] = new PointF(
                            plower[i].X,
                            plower[i].Y + mainBarSize / 2 + stirrupBarSize / 2 - stirrupBarR
                            );

                        pts.Add(new PointF[] { pupper[i], plower[i] });
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as ApplicationException carrying only the original
                // message, so callers see neither the original exception type nor its stack trace.
                throw new ApplicationException(ex.Message);
            }

            return pts;
        }

        /// <summary>
        /// スラブスパイサー座標位置を計算します
        /// </summary>
        /// <param name="pos">始端部、中間部、終端部</param>
        /// <returns></returns>
        public List<PointF[]> GetSpacingPoints(string pos = "START")
        {
            List<PointF[]> pts = new List<PointF[]>();
            try
            {
                // Chosen the same way as in GetCorePoints: by m_BarType, with an exact pos match
                // and the start arrangement as the fallback.
                BarBeam bar = m_Bar;
                if (m_BarType != "同一配筋")
                {
                    if (pos == "END")
                        bar = m_BarEnd;
                    else if (pos == "CENTER")
                        bar = m_BarCenter;
                    else
                        bar = m_BarStart;
                }

                // Fewer than two web bars leave nothing to link across, so the list stays empty.
                int spacing = bar.NofWeb;
                if (spacing < 2) return pts;

                float mainBarSize = Rcd.GetBarDiameter(bar.MainBar.Bar, true);
                float stirrupBarSize = Rcd.GetBarDiameter(bar.StirrupBar.Bar, true);
                float stirrupBarR = Rcd.GetBarBendR(bar.StirrupBar.Bar, bar.StirrupBar.Strength);
                float webBarSize = Rcd.GetBarDiameter(bar.WebBar.Bar, true);
                float spacingBarSize = Rcd.GetBarDiameter(bar.SpacingBar.Bar, true);
                float spacingBarR = Rcd.GetBarBendR(bar.SpacingBar.Bar, bar.SpacingBar.Strength);
                SizeF size = GetSize(pos);

                // These corners come from a section centred vertically (−Height/2 to +Height/2),
                // and only corner[0].X is used below, as the left limit for choosing web points.
                float left = -size.Width / 2;
                float right = size.Width / 2;
                float top = -size.Height / 2;
                float bottom = size.Height / 2;

                PointF[] corner = new PointF[4];
                corner[0] = new PointF(
                    left + m_Kl + stirrupBarSize / 2 + stirrupBarR,
                    top + m_Kb + stirrupBarSize / 2 + stirrupBarR
                    );
                corner[1] = new PointF(
                    right - m_Kr - stirrupBarSize / 2 - stirrupBarR,
                    top + m_Kb + stirrupBarSize / 2 + stirrupBarR
                    );
                corner[2] = new PointF(
                    right - m_Kr - stirrupBarSize / 2 - stirrupBarR,
                    bottom - m_Kt - stirrupBarSize / 2 - stirrupBarR
                    );
                corner[3] = new PointF(
                    left + m_Kl + stirrupBarSize / 2 + stirrupBarR,
                    bottom - m_Kt - stirrupBarSize / 2 - stirrupBarR
                    );

                //座標位置を調整
                List<PointF> allPoints = GetWebBarPoints(pos);
                if (allPoints == null) return pts;
                //左側の座標位置だけ
                int n = bar.NofSpacing;
                // NofSpacing sets how many spacing bars to place. Zero or less returns no
                // segments, and so does having fewer left web points than that count.
                if (n <= 0) return pts;
                // GetWebBarPoints returns left/right pairs, so keeping points at or left of
                // corner[0].X selects the left column in its original bottom-to-top order.
                List<PointF> spPoints = allPoints.FindAll(mp => mp.X <= corner[0].X);
                if (spPoints.Count < n) return pts;

                //使う数のY値位置情報だけを格納する
                PointF[] pl = new PointF[n];
                PointF[] pr = new PointF[n];
                //中央のピッチ数
                if (n == 1)
                {
                    // The picks match GetCorePoints for 1, 3 and 4 bars, while 2 bars always take
                    // the outermost points. Each right point is the left point with X negated,
                    // which assumes the web bars are symmetric about X = 0.
                    int k = spPoints.Count / 2;
                    pl[0] = spPoints[k];
                    pr[0] = new PointF(-pl[0].X, pl[0].Y);

                }
                //左と右の中間値
                else if (n == 2)
                {
                    //左
                    pl[0] = spPoints[0];
                    pr[0] = new PointF(-pl[0].X, pl[0].Y);
                    //右
                    pl[1] = spPoints[spPoints.Count - 1];
                    pr[1] = new PointF(-pl[1].X, pl[1].Y);
                }
                //左と右と中間のピッチ数
                else if (n == 3)
                {
                    int k = spPoints.Count / 2;
                    //左
                    pl[0] = spPoints[0];
                    pr[0] = new PointF(-pl[0].X, pl[0].Y);
                    //中
                    pl[1] = spPoints[k];
                    pr[1] = new PointF(-pl[1].X, pl[1].Y);
                    //右
                    pl[2] = spPoints[spPoints.Count - 1];
                    pr[2] = new PointF(-pl[2].X, pl[2].Y);
                }
                //左(中間を間に置く)と右(中間を間に置く)の中間値
                else if (n == 4)
                {
                    //左
                    pl[0] = spPoints[0];
                    pr[0] = new PointF(-pl[0].X, pl[0].Y);
                    //左端の次
                    pl[1] = spPoints[1];
                    pr[1] = new PointF(-pl[1].X, pl[1].Y);
                    //右端前
                    pl[2] = spPoints[spPoints.Count - 2];
                    pr[2] = new PointF(-pl[2].X, pl[2].Y);
                    //右
                    pl[3] = spPoints[spPoints.Count - 1];
                    pr[3] = new PointF(-pl[3].X, pl[3].Y);
                }
                // Each left end moves outward by half the web bar and half the spacing bar, then
                // back by the spacing bar's bend value; the right end mirrors this. The result is
                // one [left, right] pair per spacing bar.
                for (int i = 0; i < n; i++)
                {
                    pl[i] = new PointF(
                        pl[i].X - webBarSize/2 - spacingBarSize / 2 + spacingBarR,
                        pl[i].Y
                        );

                    pr[i] = new PointF(
                        pr[i].X + webBarSize/2 + spacingBarSize/2 - spacingBarR,
                        pr[i].Y
                        );

                    pts.Add(new PointF[] { pl[i], pr[i] });
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }

            return pts;
        }

        /// <summary>
        /// 梁始端を計算します
        /// 両端をハンチにする場合は始端が負の値
        /// </summary>
        /// <param name="beam">梁線分</param>
        /// <returns></returns>
        public float GetBarEndPoint(LineObject beam)
        {
            // Returns the beam length shortened by the most negative of four values read from the
            // right-end anchorage strings; if none is negative, the full length comes back.
            float length = beam.GetLength();
            float[] barEnds = new float[4];

            if (beam.Info.ContainsKey("FixRightTop"))
            {
                // The entry must split on commas into exactly 8 fields. Fields 4 and 5 are used
                // only when VB's IsNumeric accepts them; otherwise their slot stays 0.
                string[] f = beam.Info["FixRightTop"].ToString().Split(',');
                if(f.Length == 8)
                {
                    if(Microsoft.VisualBasic.Information.IsNumeric(f[4]))
                        barEnds[0] = Convert.ToSingle(f[4]);
                    if (Microsoft.VisualBasic.Information.IsNumeric(f[5]))
                        barEnds[1] = Convert.ToSingle(f[5]);
                }
            }
            if (beam.Info.ContainsKey("FixRightBottom"))
            {
                string[] f = beam.Info["FixRightBottom"].ToString().Split(',');
                if (f.Length == 8)
                {
                    if (Microsoft.VisualBasic.Information.IsNumeric(f[4]))
                        barEnds[2] = Convert.ToSingle(f[4]);
                    if (Microsoft.VisualBasic.Information.IsNumeric(f[5]))
                        barEnds[3] = Convert.ToSingle(f[5]);
                }
            }
            // Example: length 6000 and values −300, 0, 100, 0 give min −300 and a result of 5700.
            // GetElevationBars uses this result as the right-hand limit for its stirrups.
            float min = barEnds.Min();
            if(min < 0)
            {
                length = length + min;
            }

            return length;
        }

        #endregion

        #region 配筋情報取得関連メソッド

        /// <summary>
        /// 主筋情報を取得します
        /// </summary>
        /// <param name="pos">始端部、中間部、終端部</param>
        /// <returns></returns>
        public Rebar GetMainBar(string pos = "START")
        {
            // Every getter in this region picks its BarBeam the same way. The shared one is used
            // when m_Section contains 同一配筋; otherwise the start, center or end one is chosen by
            // upper-cased pos. Any unrecognised pos falls through to the end arrangement.
            BarBeam bar = m_Bar;
            if (m_Section.IndexOf("同一配筋") == -1)
            {
                if (pos.ToUpper() == "START")
                    bar = m_BarStart;
                else if (pos.ToUpper() == "CENTER")
                    bar = m_BarCenter;
                else
                    bar = m_BarEnd;
            }

            return bar.MainBar;
        }

        /// <summary>
        /// あばら筋情報を取得します
        /// </summary>
        /// <param name="pos">始端部、中間部、終端部</param>
        /// <returns></returns>
        public Rebar GetStirrupBar(string pos = "START")
        {
            BarBeam bar = m_Bar;
            if (m_Section.IndexOf("同一配筋") == -1)
            {
                if (pos.ToUpper() == "START")
                    bar = m_BarStart;
                else if (pos.ToUpper() == "CENTER")
                    bar = m_BarCenter;
                else
                    bar = m_BarEnd;
            }

            return bar.StirrupBar;
        }

        /// <summary>
        /// 腹筋情報を取得します
        /// </summary>
        /// <param name="pos">始端部、中間部、終端部</param>
        /// <returns></returns>
        public Rebar GetWebBar(string pos = "START")
        {
            BarBeam bar = m_Bar;
            if (m_Section.IndexOf("同一配筋") == -1)
            {
                if (pos.ToUpper() == "START")
                    bar = m_BarStart;
                else if (pos.ToUpper() == "CENTER")
                    bar = m_BarCenter;
                else
                    bar = m_BarEnd;
            }

            return bar.WebBar;
        }

        /// <summary>
        /// スラブスパイサー（小梁）情報を取得します
        /// </summary>
        /// <param name="pos">始端部、中間部、終端部</param>
        /// <returns></returns>
        public Rebar GetSpacingBar(string pos = "START")
        {
            BarBeam bar = m_Bar;
            if (m_Section.IndexOf("同一配筋") == -1)
            {
                if (pos.ToUpper() == "START")
                    bar = m_BarStart;
                else if (pos.ToUpper() == "CENTER")
                    bar = m_BarCenter;
                else
                    bar = m_BarEnd;
            }

            return bar.SpacingBar;
        }

        /// <summary>
        /// あばら筋形状を取得します
        /// </summary>
        /// <param name="pos">始端部、中間部、終端部</param>
        /// <returns></returns>
        public string GetStirrupShape(string pos = "START")
        {
            BarBeam bar = m_Bar;
            if (m_Section.IndexOf("同一配筋") == -1)
            {
                if (pos.ToUpper() == "START")
                    bar = m_BarStart;
                else if (pos.ToUpper() == "CENTER")
                    bar = m_BarCenter;
                else
                    bar = m_BarEnd;
            }

            return bar.StirrupShape;
        }

        /// <summary>
        /// 中子筋形状を取得します
        /// </summary>
        /// <param name="pos">始端部、中間部、終端部</param>
        /// <returns></returns>
        public string GetCoreShape(string pos = "START")
        {
            BarBeam bar = m_Bar;
            if (m_Section.IndexOf("同一配筋") == -1)
            {
                if (pos.ToUpper() == "START")
                    bar = m_BarStart;
                else if (pos.ToUpper() == "CENTER")
                    bar = m_BarCenter;
                else
                    bar = m_BarEnd;
            }

            return bar.CoreShape;
        }

        /// <summary>
        /// スラブスパイサー（小梁）形状を取得します
        /// </summary>
        /// <param name="pos">始端部、中間部、終端部</param>
        /// <returns></returns>
        public string GetSpacingShape(string pos = "START")
        {
            BarBeam bar = m_Bar;
            if (m_Section.IndexOf("同一配筋") == -1)
            {
                if (pos.ToUpper() == "START")
                    bar = m_BarStart;
                else if (pos.ToUpper() == "CENTER")
                    bar = m_BarCenter;
                else
                    bar = m_BarEnd;
            }

            return bar.SpacingShape;
        }

        /// <summary>
        /// あばら筋ピッチを取得します
        /// </summary>
        /// <param name="pos">始端部、中間部、終端部</param>
        /// <returns></returns>
        public float GetStirrupPitch(string pos = "START")
        {
            BarBeam bar = m_Bar;
            if (m_Section.IndexOf("同一配筋") == -1)
            {
                if (pos.ToUpper() == "START")
                    bar = m_BarStart;
                else if (pos.ToUpper() == "CENTER")
                    bar = m_BarCenter;
                else
                    bar = m_BarEnd;
            }

            return bar.StirrupPitch;
        }

        /// <summary>
        /// スラブスパイサー（小梁）ピッチを取得します
        /// </summary>
        /// <param name="pos">始端部、中間部、終端部</param>
        /// <returns></returns>
        public float GetSpacingPitch(string pos = "START")
        {
            BarBeam bar = m_Bar;
            if (m_Section.IndexOf("同一配筋") == -1)
            {
                if (pos.ToUpper() == "START")
                    bar = m_BarStart;
                else if (pos.ToUpper() == "CENTER")
                    bar = m_BarCenter;
                else
                    bar = m_BarEnd;
            }

            return bar.SpacingPitch;
        }

        /// <summary>
        /// 加工のために対し長さの加算値
        /// 大梁のみ
        /// </summary>
        /// <param name="pos">始端部、中間部、終端部</param>
        /// <returns></returns>
        public float GetStirrupLength(string pos = "START")
        {
            // The stirrup bar name and strength drive every value below; the shape from
            // GetStirrupShape only decides whether the extra for O型 is added.
            Rebar stirrupBar = GetStirrupBar(pos);
            string mainbar = stirrupBar.Bar;
            string strength = stirrupBar.Strength;
            string shape = GetStirrupShape(pos);

            float stirrupBarSize = 0;//あばら筋直径
            float stirrupBarSize1 = 0;//あばら筋呼径
            float stirrupBarR = 0;//あばら筋折り曲げ
            // Two diameter variants are read: the false variant is used only in the O型 addition,
            // and the true variant in the inner width and height.
            stirrupBarSize = Rcd.GetBarDiameter(mainbar, false);
            stirrupBarSize1 = Rcd.GetBarDiameter(mainbar, true);
            stirrupBarR = Rcd.GetBarBendR(mainbar, strength);

            SizeF size = GetSize(pos);
            // w and h are the inside runs of the stirrup: the section size less both covers and
            // one stirrup size.
            float w = size.Width - m_Kl - m_Kr - stirrupBarSize1;
            float h = size.Height - m_Kt - m_Kb - stirrupBarSize1;
            // This is the length of a rounded rectangle: four straight runs, each shortened by two
            // bend values (−8R), plus four quarter arcs that make one full circle (2πR). Example:
            // 400×700, covers 40, stirrup 10, R 30 gives w 310, h 610, and 1840 − 240 + 188.5 ≈
            // 1788.5.
            float exLen = 2 * (w + h) - 8 * stirrupBarR + 2 * Rcd.PI * stirrupBarR;

            // O型 adds 12 stirrup sizes and half a circle of the bend value; any other shape string
            // adds nothing.
            if (shape == "O型")
            {
                exLen += 12 * stirrupBarSize + Rcd.PI * stirrupBarR;
            }

            return exLen;
        }

        /// <summary>
        /// 中子筋加工情報を取得
        /// </summary>
        /// <param name="pos">始端部、中間部、終端部</param>
        /// <returns></returns>
        public float GetCoreLength(string pos = "START")
        {
            float len = 0;

            BarBeam bar = m_Bar;
            if (m_Section.IndexOf("同一配筋") == -1)
            {
                if (pos.ToUpper() == "START")
                    bar = m_BarStart;
                else if (pos.ToUpper() == "CENTER")
                    bar = m_BarCenter;
                else
                    bar = m_BarEnd;
            }
            string shape = bar.CoreShape;
            string stirrupbar = bar.StirrupBar.Bar;
            string stirrupstrength = bar.StirrupBar.Strength;
            string mainbar = bar.MainBar.Bar;

            // Only the first core segment is measured, so the result is the length of one core
            // bar, not the total of all of them; when there are no core bars, the result is 0.
            List<PointF[]> pts = GetCorePoints(pos);
            if(pts.Count > 0)
            {
                PointF a = pts[0][0];
                PointF b = pts[0][1];
                // Rcd.GetCoreObject returns the bent bar between a and b as line and arc pieces,
                // and the loop sums their lengths; any piece that is not a LineObject is measured
                // as an ArcObject.
                ArrayList alCore = Rcd.GetCoreObject(shape, stirrupbar, stirrupstrength, mainbar, a, b, 
                    0.0f,
                    0.0f,
                    0.0f,
                    false);
                for (int i = 0; i < alCore.Count; i++)
                {
                    LineObject ln = alCore[i] as LineObject;
                    ArcObject cr = alCore[i] as ArcObject;
                    if (ln != null)
                        len += ln.GetLength();
                    else
                        len += cr.GetLength();
                }
            }

            return len;
        }

        /// <summary>
        /// スラブスパイサー（小梁）加工情報を取得
        /// </summary>
        /// <param name="pos">始端部、中間部、終端部</param>
        /// <returns></returns>
        public float GetSpacingLength(string pos = "START")
        {
            float len = 0;

            BarBeam bar = m_Bar;
            if (m_Section.IndexOf("同一配筋") == -1)
            {
                if (pos.ToUpper() == "START")
                    bar = m_BarStart;
                else if (pos.ToUpper() == "CENTER")
                    bar = m_BarCenter;
                else
                    bar = m_BarEnd;
            }
            string shape = bar.SpacingShape;
            string bar0 = bar.SpacingBar.Bar;
            string strength = bar.SpacingBar.Strength;
            string bar1 = bar.WebBar.Bar;

            // The ends are the first left/right web pair from GetWebBarPoints, not the adjusted
            // ends from GetSpacingPoints; with fewer than two web points the length stays 0.
            List<PointF> pts = GetWebBarPoints(pos);
            if (pts.Count > 1)
            {
                PointF a = pts[0];
                PointF b = pts[1];
                ArrayList alCore = Rcd.GetCoreObject(shape, bar0, strength, bar1, a, b,
                    0.0f,
                    0.0f,
                    0.0f,
                    false);

                for (int i = 0; i < alCore.Count; i++)
                {
                    LineObject ln = alCore[i] as LineObject;
                    ArcObject cr = alCore[i] as ArcObject;
                    if (ln != null)
                        len += ln.GetLength();
                    else
                        len += cr.GetLength();
                }
            }

            return len;
        }

        /// <summary>
        /// 配筋本数を取得します
        /// </summary>
        /// <param name="isTop">true:上端筋、false:下端筋</param>
        /// <param name="pos">始端部、中間部、終端部</param>
        /// <returns></returns>
        public int[] GetNofMainBar(bool isTop, string pos = "START")
        {
            // Returns rows 1, 2 and 3 in that order; GetSpec adds them together for its Nt and Nb
            // totals.
            int[] ns = new int[3];

            BarBeam bar = m_Bar;
            if (m_Section.IndexOf("同一配筋") == -1)
            {
                if (pos.ToUpper() == "START")
                    bar = m_BarStart;
                else if (pos.ToUpper() == "CENTER")
                    bar = m_BarCenter;
                else
                    bar = m_BarEnd;
            }

            if (isTop)
            {
                ns[0] = bar.NofMainTop1;
                ns[1] = bar.NofMainTop2;
                ns[2] = bar.NofMainTop3;
            }
            else
            {
                ns[0] = bar.NofMainBottom1;
                ns[1] = bar.NofMainBottom2;
                ns[2] = bar.NofMainBottom3;
            }

            return ns;
        }

        /// <summary>
        /// 配筋段数を取得します
        /// </summary>
        /// <param name="isTop">true:上端筋、false:下端筋</param>
        /// <param name="pos">始端部、中間部、終端部</param>
        /// <returns></returns>
        public int GetNofMainBarRow(bool isTop, string pos = "START")
        {
            // Row 1 always counts, and rows 2 and 3 each add one when above zero, independently of
            // each other, so counts of 4, 0 and 2 give 3.
            int k = 1;

            BarBeam bar = m_Bar;
            if (m_Section.IndexOf("同一配筋") == -1)
            {
                if (pos.ToUpper() == "START")
                    bar = m_BarStart;
                else if (pos.ToUpper() == "CENTER")
                    bar = m_BarCenter;
                else
                    bar = m_BarEnd;
            }

            if (isTop)
            {
                if (bar.NofMainTop2 > 0)
                    k += 1;
                if (bar.NofMainTop3 > 0)
                    k += 1;
            }
            else
            {
                if (bar.NofMainBottom2 > 0)
                    k += 1;
                if (bar.NofMainBottom3 > 0)
                    k += 1;
            }

            return k;
        }

        /// <summary>
        /// 中子筋本数を取得します
        /// </summary>
        /// <param name="pos">始端部、中間部、終端部</param>
        /// <returns></returns>
        public int GetNofCoreBar(string pos = "START")
        {
            BarBeam bar = m_Bar;
            if (m_Section.IndexOf("同一配筋") == -1)
            {
                if (pos.ToUpper() == "START")
                    bar = m_BarStart;
                else if (pos.ToUpper() == "CENTER")
                    bar = m_BarCenter;
                else
                    bar = m_BarEnd;
            }

            // Same count as GetCorePoints (stirrups less two), so 4 gives 2 and values below 2
            // give 0 or less; here the BarBeam follows m_Section rather than m_BarType.
            return bar.NofStirrup - 2;
        }

        /// <summary>
        /// 腹筋本数を取得します
        /// </summary>
        /// <param name="pos">始端部、中間部、終端部</param>
        /// <returns></returns>
        public int GetNofWebBar(string pos = "START")
        {
            BarBeam bar = m_Bar;
            if (m_Section.IndexOf("同一配筋") == -1)
            {
                if (pos.ToUpper() == "START")
                    bar = m_BarStart;
                else if (pos.ToUpper() == "CENTER")
                    bar = m_BarCenter;
                else
                    bar = m_BarEnd;
            }

            return bar.NofWeb;
        }

        /// <summary>
        /// スラブスパイサー（小梁）本数を取得します
        /// </summary>
        /// <param name="pos">始端部、中間部、終端部</param>
        /// <returns></returns>
        public int GetNofSpacingBar(string pos = "START")
        {
            BarBeam bar = m_Bar;
            if (m_Section.IndexOf("同一配筋") == -1)
            {
                if (pos.ToUpper() == "START")
                    bar = m_BarStart;
                else if (pos.ToUpper() == "CENTER")
                    bar = m_BarCenter;
                else
                    bar = m_BarEnd;
            }

            return bar.NofSpacing;
        }

        #endregion

        #region CSVファイル関連メソッド

        /// <summary>
        /// ラフファイルからパラメータ取得
        /// </summary>
        /// <param name="b"></param>
        /// <param name="floorName"></param>
        public void CopyStb(SYRALIO.StbSecBeamRc b, string floorName)
        {
            // Overwrites fields from the source section. Any size or BarBeam that the chosen
            // section type or bar type does not cover keeps whatever it held before.
            m_Id = b.Id;
            m_Guid = b.Guid;
            m_Name = b.Name;
            m_Floor = b.Floor.Replace(floorName, "");
            if (b.Kind.ToUpper() != "BEAM")
                m_Kind = "大梁";
            else
                m_Kind = "小梁";

            m_IsFoundation = b.IsFoundation;
            m_IsCanti = b.IsCanti;
            m_IsOutin = b.IsOutin;
            m_Fc = b.Fc;
            m_Kl = (float)b.DepthCoverLeft;
            m_Kr = (float)b.DepthCoverRight;
            m_Kb = (float)b.DepthCoverBottom;
            m_Kt = (float)b.DepthCoverTop;
            m_Interval = (float)b.Interval;
            m_CenterTop = (float)b.CenterTop;
            m_CenterBottom = (float)b.CenterBottom;
            m_CenterSide = (float)b.CenterSide;
            m_CenterInterval = (float)b.CenterInterval;
            m_LengthBarStart = (float)b.LengthBarStart;
            m_LengthBarEnd = (float)b.LengthBarEnd;

            // TAPER sets the start and end sizes, HAUNCH sets start, center and end, and every
            // other value sets the single size. In each SizeF, W becomes the width and D the
            // height.
            string sectionType = b.SectionType.ToUpper();
            if (sectionType == "TAPER")
            {
                m_SectionType = "２種形状";
                m_SizeStart = new SizeF((float)b.SizeStart.W, (float)b.SizeStart.D);
                m_SizeEnd = new SizeF((float)b.SizeEnd.W, (float)b.SizeEnd.D);
            }
            else if (sectionType == "HAUNCH")
            {
                m_SectionType = "３種形状";
                m_SizeStart = new SizeF((float)b.SizeStart.W, (float)b.SizeStart.D);
                m_SizeCenter = new SizeF((float)b.SizeCenter.W, (float)b.SizeCenter.D);
                m_SizeEnd = new SizeF((float)b.SizeEnd.W, (float)b.SizeEnd.D);
            }
            else
            {
                m_SectionType = "同一形状";
                m_Size = new SizeF((float)b.Size.W, (float)b.Size.D);
            }

            // STARTEND and THREETYPES create fresh BarBeam objects only for their own positions;
            // the shared m_Bar and any unused position are left as they were.
            string barType = b.BarArrangementType.ToUpper();
            if (barType == "STARTEND")
            {
                m_BarType = "２種配筋";

                m_BarStart = new BarBeam();
                m_BarEnd = new BarBeam();
                m_BarStart.CopyStb(b.BarStart);
                m_BarEnd.CopyStb(b.BarEnd);
                //++++++++++++++++++++++++++++++++++++++++
                //データ修正　筋間隔が未登録の場合は既定値で更新
                if (m_BarStart.NofMainTop2 > 0 || m_BarStart.NofMainBottom2 > 0)
                {
                    // With second-row bars and no stored gap, Rcd.IntervalDefaultBeam is used, so
                    // the row step in GetMainBarPoints is more than one main-bar size; third-row
                    // counts alone do not trigger this.
                    if (m_Interval == 0)
                        m_Interval = Rcd.IntervalDefaultBeam;
                }
                if (m_BarEnd.NofMainTop2 > 0 || m_BarEnd.NofMainBottom2 > 0)
                {
                    if (m_Interval == 0)
                        m_Interval = Rcd.IntervalDefaultBeam;
                }
                //-------------------------------------------
            }
            else if(barType == "THREETYPES")
            {
                m_BarType = "３種配筋";

                m_BarStart = new BarBeam();
                m_BarCenter = new BarBeam();
                m_BarEnd = new BarBeam();
                m_BarStart.CopyStb(b.BarStart);
                m_BarCenter.CopyStb(b.BarCenter);
                m_BarEnd.CopyStb(b.BarEnd);
                //++++++++++++++++++++++++++++++++++++++++
                //データ修正　筋間隔が未登録の場合は既定値で更新
                if (m_BarStart.NofMainTop2 > 0 || m_BarStart.NofMainBottom2 > 0)
                {
                    if (m_Interval == 0)
                        m_Interval = Rcd.IntervalDefaultBeam;
                }
                if (m_BarCenter.NofMainTop2 > 0 || m_BarCenter.NofMainBottom2 > 0)
                {
                    if (m_Interval == 0)
                        m_Interval = Rcd.IntervalDefaultBeam;
                }
                if (m_BarEnd.NofMainTop2 > 0 || m_BarEnd.NofMainBottom2 > 0)
                {
                    if (m_Interval == 0)
                        m_Interval = Rcd.IntervalDefaultBeam;
                }
                //-------------------------------------------
            }
            else
            {
                m_BarType = "同一配筋";

                m_Bar = new BarBeam();
                m_Bar.CopyStb(b.Bar);
                //++++++++++++++++++++++++++++++++++++++++
                //データ修正
                if (m_Bar.NofMainTop2 > 0 || m_Bar.NofMainBottom2 > 0)
                {
                    if (m_Interval == 0)
                        m_Interval = Rcd.IntervalDefaultBeam;
                }
                //-------------------------------------------
            }
            // GetSize and the position getters search this string, so it has to be rebuilt
            // whenever either type changes; for example, TAPER with STARTEND gives ２種形状＋２種配筋.
            m_Section = m_SectionType + "＋" + m_BarType;
        }

        #endregion

        #region LineObject配筋情報出力関連メソッド

        /// <summary>
        /// 梁平面図のLineObjectバー情報を取得します
        /// </summary>
        /// <param name="beam">梁線分</param>
        /// <param name="isTop">上端ですか</param>
        /// <param name="n">
        /// （段数）0：両方、1：1段目、2：2段目、3：3段目
        /// </param>
        /// <returns></returns>
        public List<LineObject> GetPlaneBars(LineObject beam, bool isTop, int n = 1)
        {
            try
            {
                // Builds plan-view bars for one face in a local frame: X runs across the beam, and
                // Y runs along it from 0 to the length, extended by anchorage. n from 1 to 3
                // selects one row; 0 merges all rows.
                List<LineObject> bars = new List<LineObject>();
                List<Fix> fixBeam = new List<Fix>();
                float length = beam.GetLength();
                // The width is the single size only when m_SectionType is 同一形状; otherwise the
                // start size is used.
                SizeF size = m_Size;
                if(m_SectionType != "同一形状")
                    size = m_SizeStart;

                float left = -size.Width / 2;
                float right = size.Width / 2;

                /**************************************************
                 * 定着モデル用
                 **************************************************/
                Fix upperFixLeft = null;
                Fix upperFixRight = null;
                // Only the Fix entries for the chosen face are parsed; the variables are named
                // upper for both faces.
                if (isTop)
                {
                    if (beam.Info.ContainsKey("FixLeftTop"))
                    {
                        Fix f = new Fix();
                        f.SetData("梁", "左端", "上端", beam.Info["FixLeftTop"].ToString());
                        fixBeam.Add(f);
                    }
                    if (beam.Info.ContainsKey("FixRightTop"))
                    {
                        Fix f = new Fix();
                        f.SetData("梁", "右端", "上端", beam.Info["FixRightTop"].ToString());
                        fixBeam.Add(f);
                    }
                    upperFixLeft = fixBeam.Find(f => f.Position == "左端" && f.Part == "上端");
                    upperFixRight = fixBeam.Find(f => f.Position == "右端" && f.Part == "上端");
                }
                else
                {
                    if (beam.Info.ContainsKey("FixLeftBottom"))
                    {
                        Fix f = new Fix();
                        f.SetData("梁", "左端", "下端", beam.Info["FixLeftBottom"].ToString());
                        fixBeam.Add(f);
                    }
                    if (beam.Info.ContainsKey("FixRightBottom"))
                    {
                        Fix f = new Fix();
                        f.SetData("梁", "右端", "下端", beam.Info["FixRightBottom"].ToString());
                        fixBeam.Add(f);
                    }
                    upperFixLeft = fixBeam.Find(f => f.Position == "左端" && f.Part == "下端");
                    upperFixRight = fixBeam.Find(f => f.Position == "右端" && f.Part == "下端");
                }

                float offsetX1 = 0;
                float offsetX2 = 0;
                // The bent types 曲げ下げ, 曲げ上げ, 折り上げ and 折り下げ extend the bar by the Fix's B value,
                // and every other type by its A value. The left end moves into negative Y, and the
                // right end moves past the length.
                if (upperFixLeft != null)
                {
                    if (upperFixLeft.Type == "曲げ下げ"
                        || upperFixLeft.Type == "曲げ上げ"
                        || upperFixLeft.Type == "折り上げ"
                        || upperFixLeft.Type == "折り下げ")
                    {
                        offsetX1 -= upperFixLeft.B;
                    }
                    else
                    {
                        offsetX1 -= upperFixLeft.A;
                    }
                }
                if (upperFixRight != null)
                {
                    if (upperFixRight.Type == "曲げ下げ"
                        || upperFixRight.Type == "曲げ上げ"
                        || upperFixRight.Type == "折り上げ"
                        || upperFixRight.Type == "折り下げ")
                    {
                        offsetX2 += upperFixRight.B;
                    }
                    else
                    {
                        offsetX2 += upperFixRight.A;
                    }
                }

                //***************************************************

                if (m_BarType != "同一配筋") return bars;

                // Reached only for 同一配筋 arrangements; the check just above returns the empty list
                // for the other types, after the offsets have been worked out.
                string spec1 = m_Bar.MainBar.Bar;
                string spec2 = m_Bar.StirrupBar.Bar;
                float barSize1 = Rcd.GetBarDiameter(spec1, true);
                float barSize2 = Rcd.GetBarDiameter(spec2, true);
                float pitch = m_Bar.StirrupPitch;
                bool isHighStrength = Rcd.IsHighStrengthBar(m_Bar.StirrupBar.Strength);
                Color barColor1 = Rcd.GetBarColor(spec1);
                Color barColor2 = Rcd.GetBarColor(spec2, isHighStrength);

                string topBottom = "TOP";
                if (!isTop) topBottom = "BOTTOM";

                // Bars in different rows can share an X, so X values are deduplicated by exact
                // float equality, and one line is drawn per distinct X.
                List<PointF> posBars = GetMainBarPoints("", topBottom, n);
                List<float> xs = new List<float>();
                for (int i = 0; i < posBars.Count; i++)
                {
                    if(!xs.Contains(posBars[i].X))
                        xs.Add(posBars[i].X);
                }
                for (int i = 0; i < xs.Count; i++)
                {
                    PointF a = new PointF(xs[i], offsetX1);
                    PointF b = new PointF(xs[i], length + offsetX2);
                    LineObject ln = new LineObject(a, b);
                    // A single bar shorter than Rcd.MinLengthBar discards the whole result,
                    // stirrups included.
                    if (ln.GetLength() < Rcd.MinLengthBar)
                    {
                        return new List<LineObject>();
                    }
                    if (isTop)
                    {
                        // n of 0 (all rows merged) falls to the row-3 name.
                        if (n == 1)
                            ln.Name = "上端筋1";
                        else if (n == 2)
                            ln.Name = "上端筋2";
                        else
                            ln.Name = "上端筋3";
                    }
                    else
                    {
                        if (n == 1)
                            ln.Name = "下端筋1";
                        else if (n == 2)
                            ln.Name = "下端筋2";
                        else
                            ln.Name = "下端筋3";
                    }
                    ln.Color = barColor1;
                    ln.RealWidth = barSize1;
                    bars.Add(ln);
                }

                // Stirrups start at 50 unless Info gives StirrupStart, and repeat every pitch
                // while below the length. For example, length 6000, start 50 and pitch 200 give 30
                // lines at 50, 250, …, 5850; a zero pitch draws none.
                float start = 50.0f;
                if (beam.Info.ContainsKey("StirrupStart"))
                    start = Convert.ToSingle(beam.Info["StirrupStart"]);
                while (start < length)
                {
                    if (pitch == 0) break;

                    PointF a = new PointF(left + m_Kl, start);
                    PointF b = new PointF(right - m_Kr, start);
                    LineObject lne = new LineObject(a, b);
                    lne.Name = "あばら筋";
                    lne.Color = barColor2;
                    lne.RealWidth = barSize2;
                    bars.Add(lne);

                    start += pitch;
                }

                return bars;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }        

        /// <summary>
        /// 梁断面図のLineObjectバー情報を取得します
        /// 止端筋情報は含まない
        /// </summary>
        /// <param name="beam">梁線分</param>
        public List<LineObject[]> GetElevationBars(LineObject beam)
        {
            // Builds the elevation lines. Each top or bottom row is one array holding its straight
            // run and any end pieces, followed by one single-element array per web bar and per
            // stirrup, in that order.
            List<LineObject[]> bars = new List<LineObject[]>();
            List<LineObject> bt1 = new List<LineObject>();
            List<LineObject> bt2 = new List<LineObject>();
            List<LineObject> bt3 = new List<LineObject>();
            List<LineObject> bb1 = new List<LineObject>();
            List<LineObject> bb2 = new List<LineObject>();
            List<LineObject> bb3 = new List<LineObject>();
            List<Fix> fixBeams = new List<Fix>();
            try
            {
                float length = beam.GetLength();
                // Info must hold Size as text of the form WxD, and also SZ. The depth is taken
                // from the text after x, not from this section's stored sizes.
                string[] stemp = beam.Info["Size"].ToString().Split('x');
                float depth = Convert.ToSingle(stemp[1]);

                // The along-beam coordinate starts at the start end's X for horizontal beams and
                // at its Y otherwise; vertical values are levels measured from SZ.
                float barTopLeft = beam.Bottom.X;
                float barTopRight = beam.Bottom.X + length;
                if (!beam.IsHorizontal)
                {
                    barTopLeft = beam.Bottom.Y;
                    barTopRight = beam.Bottom.Y + length;
                }
                float sz = Convert.ToSingle(beam.Info["SZ"]);
                float barBotLeft = barTopLeft;
                float barBotRight = barTopRight;

                float barTopLeftOffset = barTopLeft;
                float barTopRightOffset = barTopRight;
                float barBotLeftOffset = barBotLeft;
                float barBotRightOffset = barBotRight;

                string spec1 = m_Bar.MainBar.Bar;
                string spec2 = m_Bar.WebBar.Bar;
                string stirrup = m_Bar.StirrupBar.Bar;

                string strength1 = m_Bar.MainBar.Strength;
                string strength2 = m_Bar.StirrupBar.Strength;

                int ntmainbar2 = m_Bar.NofMainTop2;
                int ntmainbar3 = m_Bar.NofMainTop3;
                int nbmainbar2 = m_Bar.NofMainBottom2;
                int nbmainbar3 = m_Bar.NofMainBottom3;
                int nwebbar = m_Bar.NofWeb;
                float pitch = m_Bar.StirrupPitch;
                // For non-uniform arrangements, the main and stirrup bar specs, row counts, web
                // count and pitch all come from the start arrangement.
                if (m_BarType != "同一配筋")
                {
                    spec1 = m_BarStart.MainBar.Bar;
                    stirrup = m_BarStart.StirrupBar.Bar;

                    strength1 = m_BarStart.MainBar.Strength;
                    strength2 = m_BarStart.StirrupBar.Strength;

                    ntmainbar2 = m_BarStart.NofMainTop2;
                    ntmainbar3 = m_BarStart.NofMainTop3;
                    nbmainbar2 = m_BarStart.NofMainBottom2;
                    nbmainbar3 = m_BarStart.NofMainBottom3;
                    nwebbar = m_BarStart.NofWeb;
                    pitch = m_BarStart.StirrupPitch;
                }
                //あばら筋開始位置
                float start = 50.0f;
                if (beam.Info.ContainsKey("StirrupStart"))
                    start = Convert.ToSingle(beam.Info["StirrupStart"]);
                
                float barSize1 = Rcd.GetBarDiameter(spec1, true);
                float barSize2 = Rcd.GetBarDiameter(spec2, true);
                float barSize3 = Rcd.GetBarDiameter(stirrup, true);
                //異形鉄筋の場合は -> 呼び名径
                float barR = Rcd.GetBarBendR(spec1, strength1);
                bool isHighStrength = Rcd.IsHighStrengthBar(strength2);
                Color color1 = Rcd.GetBarColor(spec1);
                Color color2 = Rcd.GetBarColor(spec2);
                Color color3 = Rcd.GetBarColor(stirrup, isHighStrength);

                // offset is the row step: top rows 2 and 3 move down by offset and 2·offset, and
                // bottom rows move up. Example: SZ 3000, depth 700, covers 40, stirrup 10, main 22
                // and gap 25 give barTopY 2939, barBotY 2361 and offset 47.
                float offset = m_Interval + barSize1;
                float barTopY = sz - m_Kt - barSize3 - barSize1 / 2;
                float barBotY = sz - depth + m_Kb + barSize3 + barSize1 / 2;

                /**************************************************
                 * 定着モデル用
                 **************************************************/
                if (beam.Info.ContainsKey("FixLeftTop"))
                {
                    Fix f = new Fix();
                    f.SetData("梁", "左端", "上端", beam.Info["FixLeftTop"].ToString());
                    fixBeams.Add(f);
                }
                if (beam.Info.ContainsKey("FixLeftBottom"))
                {
                    Fix f = new Fix();
                    f.SetData("梁", "左端", "下端", beam.Info["FixLeftBottom"].ToString());
                    fixBeams.Add(f);
                }
                if (beam.Info.ContainsKey("FixRightTop"))
                {
                    Fix f = new Fix();
                    f.SetData("梁", "右端", "上端", beam.Info["FixRightTop"].ToString());
                    fixBeams.Add(f);
                }
                if (beam.Info.ContainsKey("FixRightBottom"))
                {
                    Fix f = new Fix();
                    f.SetData("梁", "右端", "下端", beam.Info["FixRightBottom"].ToString());
                    fixBeams.Add(f);
                }

                // 曲げ下げ and 曲げ上げ move the run's end outward by B and add a vertical piece of barR +
                // C, down or up. 折り下げ and 折り上げ keep the end and add a sloped piece reaching B
                // further out and C lower or higher. Any other type only moves the end by A.
                Fix upperFixLeft = fixBeams.Find(f => f.Position == "左端" && f.Part == "上端");
                Fix upperFixRight = fixBeams.Find(f => f.Position == "右端" && f.Part == "上端");
                if (upperFixLeft != null)
                {
                    if (upperFixLeft.Type == "曲げ下げ")
                    {
                        barTopLeftOffset -= upperFixLeft.B;

                        PointF a = new PointF(barTopLeftOffset, barTopY - barR - upperFixLeft.C);
                        PointF b = new PointF(barTopLeftOffset, barTopY);
                        LineObject temp = new LineObject(a, b);
                        temp.Color = color1;
                        temp.RealWidth = barSize1;
                        temp.Width = barR;
                        bt1.Add(temp);
                        if (ntmainbar2 > 0)
                        {
                            // Copies for deeper rows are shifted by the same offsets as the
                            // straight runs, so each row keeps its own end piece.
                            LineObject temp1 = temp.Copy(0, -offset);
                            bt2.Add(temp1);
                        }
                        if (ntmainbar3 > 0)
                        {
                            LineObject temp1 = temp.Copy(0, -2 * offset);
                            bt3.Add(temp1);
                        }
                    }
                    else if(upperFixLeft.Type == "折り下げ")
                    {
                        //始端の下げ部分 直線の先に折り下げ分を付け足す
                        PointF a = new PointF(barTopLeftOffset - upperFixLeft.B, barTopY - upperFixLeft.C);
                        PointF b = new PointF(barTopLeftOffset, barTopY);
                        LineObject temp = new LineObject(a, b);
                        temp.Color = color1;
                        temp.RealWidth = barSize1;
                        temp.Width = barR;
                        bt1.Add(temp);
                        if (ntmainbar2 > 0)
                        {
                            LineObject temp1 = temp.Copy(0, -offset);
                            bt2.Add(temp1);
                        }
                        if (ntmainbar3 > 0)
                        {
                            LineObject temp1 = temp.Copy(0, -2 * offset);
                            bt3.Add(temp1);
                        }
                    }
                    else if (upperFixLeft.Type == "曲げ上げ")
                    {
                        barTopLeftOffset -= upperFixLeft.B;

                        PointF a = new PointF(barTopLeftOffset, barTopY + barR + upperFixLeft.C);
                        PointF b = new PointF(barTopLeftOffset, barTopY);
                        LineObject temp = new LineObject(a, b);
                        temp.Color = color1;
                        temp.RealWidth = barSize1;
                        temp.Width = barR;
                        bt1.Add(temp);
                        if (ntmainbar2 > 0)
                        {
                            LineObject temp1 = temp.Copy(0, -offset);
                            bt2.Add(temp1);
                        }
                        if (ntmainbar3 > 0)
                        {
                            LineObject temp1 = temp.Copy(0, -2 * offset);
                            bt3.Add(temp1);
                        }
                    }
                    else if (upperFixLeft.Type == "折り上げ")
                    {
                        //始端の上げ部分 直線の先に折り上げ分を付け足す
                        PointF a = new PointF(barTopLeftOffset - upperFixLeft.B, barTopY + upperFixLeft.C);
                        PointF b = new PointF(barTopLeftOffset, barTopY);
                        LineObject temp = new LineObject(a, b);
                        temp.Color = color1;
                        temp.RealWidth = barSize1;
                        temp.Width = barR;
                        bt1.Add(temp);
                        if (ntmainbar2 > 0)
                        {
                            LineObject temp1 = temp.Copy(0, -offset);
                            bt2.Add(temp1);
                        }
                        if (ntmainbar3 > 0)
                        {
                            LineObject temp1 = temp.Copy(0, -2 * offset);
                            bt3.Add(temp1);
                        }
                    }
                    else
                    {
                        barTopLeftOffset -= upperFixLeft.A;
                    }
                }
                if (upperFixRight != null)
                {
                    if (upperFixRight.Type == "曲げ下げ")
                    {
                        barTopRightOffset += upperFixRight.B;

                        PointF a = new PointF(barTopRightOffset, barTopY);
                        PointF b = new PointF(barTopRightOffset, barTopY - barR - upperFixRight.C);
                        LineObject temp = new LineObject(a, b);
                        temp.Color = color1;
                        temp.RealWidth = barSize1;
                        bt1.Add(temp);
                        if (ntmainbar2 > 0)
                        {
                            LineObject temp1 = temp.Copy(0, -offset);
                            bt2.Add(temp1);
                        }
                        if (ntmainbar3 > 0)
                        {
                            LineObject temp1 = temp.Copy(0, -2 * offset);
                            bt3.Add(temp1);
                        }
                    }
                    else if (upperFixRight.Type == "折り下げ")
                    {
                        //終端の下げ部分 直線の先に折り下げ分を付け足す
                        PointF a = new PointF(barTopRightOffset, barTopY);
                        PointF b = new PointF(barTopRightOffset + upperFixRight.B, barTopY - upperFixRight.C);
                        LineObject temp = new LineObject(a, b);
                        temp.Color = color1;
                        temp.RealWidth = barSize1;
                        bt1.Add(temp);
                        if (ntmainbar2 > 0)
                        {
                            LineObject temp1 = temp.Copy(0, -offset);
                            bt2.Add(temp1);
                        }
                        if (ntmainbar3 > 0)
                        {
                            LineObject temp1 = temp.Copy(0, -2 * offset);
                            bt3.Add(temp1);
                        }
                    }
                    else if (upperFixRight.Type == "曲げ上げ")
                    {
                        barTopRightOffset += upperFixRight.B;

                        PointF a = new PointF(barTopRightOffset, barTopY);
                        PointF b = new PointF(barTopRightOffset, barTopY + barR + upperFixRight.C);
                        LineObject temp = new LineObject(a, b);
                        temp.Color = color1;
                        temp.RealWidth = barSize1;
                        bt1.Add(temp);
                        if (ntmainbar2 > 0)
                        {
                            LineObject temp1 = temp.Copy(0, -offset);
                            bt2.Add(temp1);
                        }
                        if (ntmainbar3 > 0)
                        {
                            LineObject temp1 = temp.Copy(0, -2 * offset);
                            bt3.Add(temp1);
                        }
                    }
                    else if (upperFixRight.Type == "折り上げ")
                    {
                        //終端の上げ部分 直線の先に折り上げ分を付け足す
                        PointF a = new PointF(barTopRightOffset, barTopY);
                        PointF b = new PointF(barTopRightOffset + upperFixRight.B, barTopY + upperFixRight.C);
                        LineObject temp = new LineObject(a, b);
                        temp.Color = color1;
                        temp.RealWidth = barSize1;
                        bt1.Add(temp);
                        if (ntmainbar2 > 0)
                        {
                            LineObject temp1 = temp.Copy(0, -offset);
                            bt2.Add(temp1);
                        }
                        if (ntmainbar3 > 0)
                        {
                            LineObject temp1 = temp.Copy(0, -2 * offset);
                            bt3.Add(temp1);
                        }
                    }
                    else
                    {
                        barTopRightOffset += upperFixRight.A;
                    }
                }
                
                bool isFirst = true;
                // The straight run spans the two ends, moved or not. If it is shorter than
                // Rcd.MinLengthBar, the method returns the empty list for the whole beam.
                PointF ptu1 = new PointF(barTopLeftOffset, barTopY);
                PointF ptu2 = new PointF(barTopRightOffset, barTopY);
                LineObject ltemp1 = new LineObject(ptu1, ptu2);
                //最小長さに満たない場合は生成しない
                if (ltemp1.GetLength() < Rcd.MinLengthBar) return new List<LineObject[]>();
                ltemp1.Color = color1;
                ltemp1.RealWidth = barSize1;
                bt1.Add(ltemp1);
                // Rcd.GetSorted orders the row's pieces before the first one is given the row
                // name, so the name goes to whichever piece sorts first.
                bt1 = Rcd.GetSorted(bt1, false);
                //１段目
                bt1[0].Name = "上端筋1";

                bars.Add(bt1.ToArray());
                if (ntmainbar2 > 0)
                {
                    //２段目
                    bt2.Add(ltemp1.Copy(0, -offset));
                    bt2 = Rcd.GetSorted(bt2, false);
                    bt2[0].Name = "上端筋2";
                    bars.Add(bt2.ToArray());
                }
                if (ntmainbar3 > 0)
                {
                    //３段目
                    LineObject ltemp3 = ltemp1.Copy(0, -2 * offset);
                    bt3.Add(ltemp3);
                    bt3 = Rcd.GetSorted(bt3, false);
                    bt3[0].Name = "上端筋3";
                    bars.Add(bt3.ToArray());
                }

                /**************************************************
                * 定着モデル用
                **************************************************/
                Fix lowerFixLeft = fixBeams.Find(f => f.Position == "左端" && f.Part == "下端");
                Fix lowerFixRight = fixBeams.Find(f => f.Position == "右端" && f.Part == "下端");
                // The bottom face chooses its end pieces the same way, at barBotY; its right-hand
                // 折り pieces also add barR to the vertical drop.
                if (lowerFixLeft != null)
                {
                    if (lowerFixLeft.Type == "曲げ下げ")
                    {
                        barBotLeftOffset -= lowerFixLeft.B;

                        PointF a = new PointF(barBotLeftOffset, barBotY);
                        PointF b = new PointF(barBotLeftOffset, barBotY - barR - lowerFixLeft.C);
                        LineObject temp = new LineObject(a, b);
                        temp.Color = color1;
                        temp.RealWidth = barSize1;
                        temp.Width = barR;
                        bb1.Add(temp);
                        if (nbmainbar2 > 0)
                        {
                            LineObject temp1 = temp.Copy(0, offset);
                            bb2.Add(temp1);
                        }
                        if (nbmainbar3 > 0)
                        {
                            LineObject temp1 = temp.Copy(0, 2 * offset);
                            bb3.Add(temp1);
                        }
                    }
                    else if (lowerFixLeft.Type == "折り下げ")
                    {
                        //始端の下げ部分 直線の先に折り下げ分を付け足す
                        PointF a = new PointF(barBotLeftOffset - lowerFixLeft.B, barBotY - lowerFixLeft.C);
                        PointF b = new PointF(barBotLeftOffset, barBotY);
                        LineObject temp = new LineObject(a, b);
                        temp.Color = color1;
                        temp.RealWidth = barSize1;
                        temp.Width = barR;
                        bb1.Add(temp);
                        if (nbmainbar2 > 0)
                        {
                            LineObject temp1 = temp.Copy(0, offset);
                            bb2.Add(temp1);
                        }
                        if (nbmainbar3 > 0)
                        {
                            LineObject temp1 = temp.Copy(0, 2 * offset);
                            bb3.Add(temp1);
                        }
                    }
                    else if(lowerFixLeft.Type == "曲げ上げ")
                    {
                        barBotLeftOffset -= lowerFixLeft.B;

                        PointF a = new PointF(barBotLeftOffset, barBotY + barR + lowerFixLeft.C);
                        PointF b = new PointF(barBotLeftOffset, barBotY);
                        LineObject temp = new LineObject(a, b);
                        temp.Color = color1;
                        temp.RealWidth = barSize1;
                        temp.Width = barR;
                        bb1.Add(temp);
                        if (nbmainbar2 > 0)
                        {
                            LineObject temp1 = temp.Copy(0, offset);
                            bb2.Add(temp1);
                        }
                        if (nbmainbar3 > 0)
                        {
                            LineObject temp1 = temp.Copy(0, 2 * offset);
                            bb3.Add(temp1);
                        }
                    }
                    else if (lowerFixLeft.Type == "折り上げ")
                    {
                        //始端の上げ部分 直線の先に折り上げ分を付け足す
                        PointF a = new PointF(barBotLeftOffset - lowerFixLeft.B, barBotY + lowerFixLeft.C);
                        PointF b = new PointF(barBotLeftOffset, barBotY);
                        LineObject temp = new LineObject(a, b);
                        temp.Color = color1;
                        temp.RealWidth = barSize1;
                        temp.Width = barR;
                        bb1.Add(temp);
                        if (nbmainbar2 > 0)
                        {
                            LineObject temp1 = temp.Copy(0, offset);
                            bb2.Add(temp1);
                        }
                        if (nbmainbar3 > 0)
                        {
                            LineObject temp1 = temp.Copy(0, 2 * offset);
                            bb3.Add(temp1);
                        }
                    }
                    else
                    {
                        barBotLeftOffset -= lowerFixLeft.A;
                    }
                }
                if (lowerFixRight != null)
                {
                    if (lowerFixRight.Type == "曲げ下げ")
                    {
                        barBotRightOffset += lowerFixRight.B;

                        PointF a = new PointF(barBotRightOffset, barBotY);
                        PointF b = new PointF(barBotRightOffset, barBotY - barR - lowerFixRight.C);
                        LineObject temp = new LineObject(a, b);
                        temp.Color = color1;
                        temp.RealWidth = barSize1;
                        bb1.Add(temp);
                        if (nbmainbar2 > 0)
                        {
                            LineObject temp1 = temp.Copy(0, offset);
                            bb2.Add(temp1);
                        }
                        if (nbmainbar3 > 0)
                        {
                            LineObject temp1 = temp.Copy(0, 2 * offset);
                            bb3.Add(temp1);
                        }
                    }
                    else if (lowerFixRight.Type == "折り下げ")
                    {
                        //終端の下げ部分 直線の先に折り下げ分を付け足す
                        PointF a = new PointF(barBotRightOffset, barBotY);
                        PointF b = new PointF(barBotRightOffset + lowerFixRight.B, barBotY - barR - lowerFixRight.C);
                        LineObject temp = new LineObject(a, b);
                        temp.Color = color1;
                        temp.RealWidth = barSize1;
                        bb1.Add(temp);
                        if (nbmainbar2 > 0)
                        {
                            LineObject temp1 = temp.Copy(0, offset);
                            bb2.Add(temp1);
                        }
                        if (nbmainbar3 > 0)
                        {
                            LineObject temp1 = temp.Copy(0, 2 * offset);
                            bb3.Add(temp1);
                        }
                    }
                    else if (lowerFixRight.Type == "曲げ上げ")
                    {
                        barBotRightOffset += lowerFixRight.B;

                        PointF a = new PointF(barBotRightOffset, barBotY);
                        PointF b = new PointF(barBotRightOffset, barBotY + barR + lowerFixRight.C);
                        LineObject temp = new LineObject(a, b);
                        temp.Color = color1;
                        temp.RealWidth = barSize1;
                        bb1.Add(temp);
                        if (nbmainbar2 > 0)
                        {
                            LineObject temp1 = temp.Copy(0, offset);
                            bb2.Add(temp1);
                        }
                        if (nbmainbar3 > 0)
                        {
                            LineObject temp1 = temp.Copy(0, 2 * offset);
                            bb3.Add(temp1);
                        }
                    }
                    else if (lowerFixRight.Type == "折り上げ")
                    {
                        //終端の上げ部分 直線の先に折り上げ分を付け足す
                        PointF a = new PointF(barBotRightOffset, barBotY);
                        PointF b = new PointF(barBotRightOffset + lowerFixRight.B, barBotY + barR + lowerFixRight.C);
                        LineObject temp = new LineObject(a, b);
                        temp.Color = color1;
                        temp.RealWidth = barSize1;
                        bb1.Add(temp);
                        if (nbmainbar2 > 0)
                        {
                            LineObject temp1 = temp.Copy(0, offset);
                            bb2.Add(temp1);
                        }
                        if (nbmainbar3 > 0)
                        {
                            LineObject temp1 = temp.Copy(0, 2 * offset);
                            bb3.Add(temp1);
                        }
                    }
                    else
                    {
                        barBotRightOffset += lowerFixRight.A;
                    }
                }

                bool isFirst1 = true;
                PointF pub1 = new PointF(barBotLeftOffset, barBotY);
                PointF pub2 = new PointF(barBotRightOffset, barBotY);
                LineObject ltemp2 = new LineObject(pub1, pub2);
                //最小長さに満たない場合は生成しない
                if (ltemp2.GetLength() < Rcd.MinLengthBar) return new List<LineObject[]>();
                ltemp2.Color = color1;
                ltemp2.RealWidth = barSize1;
                bb1.Add(ltemp2);
                bb1 = Rcd.GetSorted(bb1, false);
                //１段目
                bb1[0].Name = "下端筋1";

                bars.Add(bb1.ToArray());
                if (nbmainbar2 > 0)
                {
                    //２段目             
                    LineObject ltemp3 = ltemp2.Copy(0, offset);
                    bb2.Add(ltemp3);
                    bb2 = Rcd.GetSorted(bb2, false);
                    bb2[0].Name = "下端筋2";
                    bars.Add(bb2.ToArray());
                }
                if (nbmainbar3 > 0)
                {
                    //３段目              
                    LineObject ltemp4 = ltemp2.Copy(0, 2 * offset);
                    bb3.Add(ltemp4);
                    bb3 = Rcd.GetSorted(bb3, false);
                    bb3[0].Name = "下端筋3";
                    bars.Add(bb3.ToArray());
                }

                // nwebbar counts both sides, so nwebbar / 2 lines are spaced evenly between
                // barTopY and barBotY over the unextended span. Example: 4 web bars between 2939
                // and 2361 give a gap of 578 / 3 ≈ 192.7, so lines at 2746.3 and 2553.7.
                if (nwebbar > 0)
                {
                    //腹筋
                    float space = (barTopY - barBotY) / (nwebbar / 2 + 1);
                    for (int i = 0; i < nwebbar / 2; i++)
                    {
                        float temp = barTopY - (i + 1) * space;
                        PointF pwebL = new PointF(barTopLeft, temp);
                        PointF pwebR = new PointF(barTopRight, temp);
                        LineObject lwebbar = new LineObject(pwebL, pwebR);
                        lwebbar.Name = "腹筋";
                        lwebbar.Color = color2;
                        lwebbar.RealWidth = barSize2;
                        LineObject[] arr1 = new LineObject[] { lwebbar };
                        bars.Add(arr1);
                    }
                }
            
                if (pitch > 0)
                {
                    //あばら筋
                    float barStirrupTopY = sz - m_Kt;
                    float barStirrupBotY = sz - depth + m_Kb;
                    float barStirrupLeft = barTopLeft + start;
                    float endFixEx = GetBarEndPoint(beam);
                    float barStirrupRight = barTopLeft + endFixEx;
                    if (barStirrupRight > barTopRight) barStirrupRight = barTopRight;
                    while (barStirrupLeft < barStirrupRight)
                    {
                        PointF psb = new PointF(barStirrupLeft, barStirrupBotY);
                        PointF pst = new PointF(barStirrupLeft, barStirrupTopY);
                        LineObject lstirrup = new LineObject(psb, pst);
                        lstirrup.Name = "あばら筋";
                        lstirrup.Color = color3;
                        lstirrup.RealWidth = barSize3;
                        LineObject[] arr1 = new LineObject[] { lstirrup };
                        bars.Add(arr1);

                        barStirrupLeft += pitch;
                    }
                }

                return bars;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        #endregion

        #region Line3D配筋情報出力関連メソッド

        /// <summary>
        /// 梁のLine3Dバー情報を取得
        /// 継手、定着、配筋本数を考慮します
        /// </summary>
        /// <param name="beam">梁線分</param>
        /// <returns></returns>
        public List<Line3D[]> GetLinearBar3D(LineObject beam)
        {
            try
            {
                // Only 同一形状 sections produce bars. Within them, 同一配筋, ２種配筋 and any other bar type
                // each go to their own builder; every other section type returns the empty list.
                if (m_SectionType == "同一形状")
                {
                    if (m_BarType == "同一配筋")
                        return GetSameSectionBar3D(beam);
                    else if (m_BarType == "２種配筋")
                        return Get2SectionBar3D(beam);
                    else
                        return Get3SectionBar3D(beam);
                }
                else if (m_SectionType == "２種形状")
                {

                }
                else
                {

                }
                return new List<Line3D[]>();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 配筋：同一配筋のLine3Dバー情報を取得します
        /// </summary>
        /// <param name="beam">梁線分</param>
        /// <returns></returns>
        private List<Line3D[]> GetSameSectionBar3D(LineObject beam)
        {
            try
            {
                List<Line3D[]> bars = new List<Line3D[]>();
                // Builds 3D bars in a frame where X runs across the section, Y runs along the beam
                // from 0 to its length, and Z is the section height from GetMainBarPoints. Each
                // array is one bar together with its end pieces.
                float length = beam.GetLength();
                string[] stemp = beam.Info["Size"].ToString().Split('x');
                float depth = Convert.ToSingle(stemp[1]);

                float beamLeft = 0;
                float beamRight = length;
                float beamBottomLeft = 0;
                float beamBottomRight = length;

                /*************************************************************************
                //**********         上端筋：Start         **********
                *************************************************************************/
                string mainbar = m_Bar.MainBar.Bar;
                string webbar = m_Bar.WebBar.Bar;
                string stirrup = m_Bar.StirrupBar.Bar;

                string barStrength = m_Bar.MainBar.Strength;
                string webStrength = m_Bar.WebBar.Strength;
                Color barColor = Rcd.GetBarColor(mainbar);
                Color barWebColor = Rcd.GetBarColor(webbar);
                Color barStirrupColor = Rcd.GetBarColor(stirrup);
                int n1 = m_Bar.NofMainTop2;
                int n2 = m_Bar.NofMainTop3;
                int n3 = m_Bar.NofMainBottom2;
                int n4 = m_Bar.NofMainBottom3;
                int nw = m_Bar.NofWeb;
                float pitch = m_Bar.StirrupPitch;

                /**************************************************
                 * 定着モデル用
                 **************************************************/
                List<Fix> fixBeams = new List<Fix>();
                // Fix parts are tagged 上端筋 and 下端筋 in this method, and the Find calls below match
                // those exact strings.
                if (beam.Info.ContainsKey("FixLeftTop"))
                {
                    Fix f = new Fix();
                    f.SetData("梁", "左端", "上端筋", beam.Info["FixLeftTop"].ToString());
                    fixBeams.Add(f);
                }
                if (beam.Info.ContainsKey("FixRightTop"))
                {
                    Fix f = new Fix();
                    f.SetData("梁", "右端", "上端筋", beam.Info["FixRightTop"].ToString());
                    fixBeams.Add(f);
                }
                if (beam.Info.ContainsKey("FixLeftBottom"))
                {
                    Fix f = new Fix();
                    f.SetData("梁", "左端", "下端筋", beam.Info["FixLeftBottom"].ToString());
                    fixBeams.Add(f);
                }
                if (beam.Info.ContainsKey("FixRightBottom"))
                {
                    Fix f = new Fix();
                    f.SetData("梁", "右端", "下端筋", beam.Info["FixRightBottom"].ToString());
                    fixBeams.Add(f);
                }
                Fix upperFixLeft = fixBeams.Find(f => f.Position == "左端" && f.Part == "上端筋");
                Fix upperFixRight = fixBeams.Find(f => f.Position == "右端" && f.Part == "上端筋");
                // Only 直線 (by A) and 曲げ下げ or 曲げ上げ (by B) move the run's ends; the 折り types keep
                // them and add a sloped piece beyond.
                if (upperFixLeft != null)
                {
                    if (upperFixLeft.Type == "直線")
                        beamLeft -= upperFixLeft.A;
                    else if (upperFixLeft.Type == "曲げ下げ" || upperFixLeft.Type == "曲げ上げ")
                        beamLeft -= upperFixLeft.B;
                }
                if (upperFixRight != null)
                {
                    if (upperFixRight.Type == "直線")
                        beamRight += upperFixRight.A;
                    else if (upperFixRight.Type == "曲げ下げ" || upperFixRight.Type == "曲げ上げ")
                        beamRight += upperFixRight.B;
                }
                /******************************************************************************/

                List<PointF> posBars = GetMainBarPoints("", "TOP");
                // Each top-bar point gets one array: an optional left piece, the straight run, and
                // an optional right piece. Example: beam 6000 with a left 直線 Fix of A 500 and no
                // right Fix gives runs from −500 to 6000.
                for (int i = 0; i < posBars.Count; i++)
                {
                    List<Line3D> temp = new List<Line3D>();

                    float xPos = posBars[i].X;
                    float zPos = posBars[i].Y;
                    if (upperFixLeft != null)
                    {
                        Line3D ln1 = null;
                        // Unlike GetElevationBars, the vertical hook pieces here are C long, with
                        // no bend value added.
                        if (upperFixLeft.Type == "曲げ下げ")
                        {
                            Point3D pb1 = new Point3D(xPos, beamLeft, zPos - upperFixLeft.C, false);
                            Point3D pb2 = new Point3D(xPos, beamLeft, zPos, false);
                            ln1 = new Line3D(pb1, pb2);
                        }
                        else if (upperFixLeft.Type == "折り下げ")
                        {
                            //始端の下げ部分 直線の先に折り下げ分を付け足す
                            Point3D pt1 = new Point3D(xPos, beamLeft - upperFixLeft.B, zPos - upperFixLeft.C, false);
                            Point3D pt2 = new Point3D(xPos, beamLeft, zPos, false);
                            ln1 = new Line3D(pt1, pt2);
                        }
                        else if (upperFixLeft.Type == "曲げ上げ")
                        {
                            Point3D pb1 = new Point3D(xPos, beamLeft, zPos + upperFixLeft.C, false);
                            Point3D pb2 = new Point3D(xPos, beamLeft, zPos, false);
                            ln1 = new Line3D(pb1, pb2);
                        }
                        else if (upperFixLeft.Type == "折り上げ")
                        {
                            //始端の上げ部分 直線の先に折り上げ分を付け足す
                            Point3D pt1 = new Point3D(xPos, beamLeft - upperFixLeft.B, zPos + upperFixLeft.C, false);
                            Point3D pt2 = new Point3D(xPos, beamLeft, zPos, false);
                            ln1 = new Line3D(pt1, pt2);
                        }
                        if (ln1 != null)
                        {
                            ln1.Color = barColor;
                            ln1.Tag = "上端筋";
                            ln1.Info1 = mainbar;
                            ln1.Info2 = barStrength;
                            temp.Add(ln1);
                        }
                    }

                    bool isFirst = true;
                    // A single run shorter than Rcd.MinLengthBar empties the entire result,
                    // including bars already built.
                    Point3D p1 = new Point3D(xPos, beamLeft, zPos, false);
                    Point3D p2 = new Point3D(xPos, beamRight, zPos, false);
                    Line3D ln = new Line3D(p1, p2);
                    //最小長さに満たない場合は生成しない
                    if (ln.GetLength() < Rcd.MinLengthBar) return new List<Line3D[]>();

                    ln.Color = barColor;
                    ln.Tag = "上端筋";
                    ln.Info1 = mainbar;
                    ln.Info2 = barStrength;
                    temp.Add(ln);
                    
                    if (upperFixRight != null)
                    {
                        Line3D ln2 = null;
                        if (upperFixRight.Type == "曲げ下げ")
                        {
                            Point3D p3 = new Point3D(xPos, beamRight, zPos, false);
                            Point3D p4 = new Point3D(xPos, beamRight, zPos - upperFixRight.C, false);
                            ln2 = new Line3D(p3, p4);
                        }
                        else if (upperFixRight.Type == "折り下げ")
                        {
                            //終端の下げ部分 直線の先に折り下げ分を付け足す
                            Point3D p3 = new Point3D(xPos, beamRight, zPos, false);
                            Point3D p4 = new Point3D(xPos, beamRight + upperFixRight.B, zPos - upperFixRight.C, false);
                            ln2 = new Line3D(p3, p4);
                        }
                        else if (upperFixRight.Type == "曲げ上げ")
                        {
                            Point3D p3 = new Point3D(xPos, beamRight, zPos, false);
                            Point3D p4 = new Point3D(xPos, beamRight, zPos + upperFixRight.C, false);
                            ln2 = new Line3D(p3, p4);
                        }
                        else if (upperFixRight.Type == "折り上げ")
                        {
                            //終端の上げ部分 直線の先に折り上げ分を付け足す
                            Point3D p3 = new Point3D(xPos, beamRight, zPos, false);
                            Point3D p4 = new Point3D(xPos, beamRight + upperFixRight.B, zPos + upperFixRight.C, false);
                            ln2 = new Line3D(p3, p4);
                        }
                        if (ln2 != null)
                        {
                            ln2.Color = barColor;
                            ln2.Tag = "上端筋";
                            ln2.Info1 = mainbar;
                            ln2.Info2 = barStrength;
                            temp.Add(ln2);
                        }
                    }

                    bars.Add(temp.ToArray());
                }

                //******************************************
                //下端筋
                //******************************************
                Fix lowerFixLeft = fixBeams.Find(f => f.Position == "左端" && f.Part == "下端筋");
                Fix lowerFixRight = fixBeams.Find(f => f.Position == "右端" && f.Part == "下端筋");
                // The bottom ends are moved by the same rules, with separate limits beamBottomLeft
                // and beamBottomRight, so top and bottom bars can differ in length.
                if (lowerFixLeft != null)
                {
                    if (lowerFixLeft.Type == "直線")
                        beamBottomLeft -= lowerFixLeft.A;
                    else if (lowerFixLeft.Type == "曲げ下げ" || lowerFixLeft.Type == "曲げ上げ")
                        beamBottomLeft -= lowerFixLeft.B;
                }
                if (lowerFixRight != null)
                {
                    if (lowerFixRight.Type == "直線")
                        beamBottomRight += lowerFixRight.A;
                    else if (lowerFixRight.Type == "曲げ下げ" || lowerFixRight.Type == "曲げ上げ")
                        beamBottomRight += lowerFixRight.B;
                }
                /******************************************************************************/

                List<PointF> negBars = GetMainBarPoints("", "BOTTOM");
                for (int i = 0; i < negBars.Count; i++)
                {
                    List<Line3D> temp = new List<Line3D>();

                    float xPos = negBars[i].X;
                    float zPos = negBars[i].Y;
                    if (lowerFixLeft != null)
                    {
                        Line3D ln1 = null;
                        if (lowerFixLeft.Type == "曲げ下げ")
                        {
                            Point3D pb1 = new Point3D(xPos, beamBottomLeft, zPos - lowerFixLeft.C, false);
                            Point3D pb2 = new Point3D(xPos, beamBottomLeft, zPos, false);
                            ln1 = new Line3D(pb1, pb2);
                        }
                        else if (lowerFixLeft.Type == "折り下げ")
                        {
                            //始端の下げ部分 直線の先に折り下げ分を付け足す
                            Point3D pt1 = new Point3D(xPos, beamBottomLeft - lowerFixLeft.B, zPos - lowerFixLeft.C, false);
                            Point3D pt2 = new Point3D(xPos, beamBottomLeft, zPos, false);
                            ln1 = new Line3D(pt1, pt2);
                        }
                        else if (lowerFixLeft.Type == "曲げ上げ")
                        {
                            Point3D pb1 = new Point3D(xPos, beamBottomLeft, zPos + lowerFixLeft.C, false);
                            Point3D pb2 = new Point3D(xPos, beamBottomLeft, zPos, false);
                            ln1 = new Line3D(pb1, pb2);
                        }
                        else if (lowerFixLeft.Type == "折り上げ")
                        {
                            //始端の上げ部分 直線の先に折り上げ分を付け足す
                            Point3D pt1 = new Point3D(xPos, beamBottomLeft - lowerFixLeft.B, zPos + lowerFixLeft.C, false);
                            Point3D pt2 = new Point3D(xPos, beamBottomLeft, zPos, false);
                            ln1 = new Line3D(pt1, pt2);
                        }
                        if (ln1 != null)
                        {
                            ln1.Color = barColor;
                            ln1.Tag = "下端筋";
                            ln1.Info1 = mainbar;
                            ln1.Info2 = barStrength;
                            temp.Add(ln1);
                        }
                    }

                    bool isFirst1 = true;
                    Point3D p1 = new Point3D(xPos, beamBottomLeft, zPos, false);
                    Point3D p2 = new Point3D(xPos, beamBottomRight, zPos, false);
                    Line3D ln = new Line3D(p1, p2);
                    //最小長さに満たない場合は生成しない
                    if (ln.GetLength() < Rcd.MinLengthBar) return new List<Line3D[]>();

                    ln.Color = barColor;
                    ln.Tag = "下端筋";
                    ln.Info1 = mainbar;
                    ln.Info2 = barStrength;
                    temp.Add(ln);

                    if (lowerFixRight != null)
                    {
                        Line3D ln2 = null;
                        if (lowerFixRight.Type == "曲げ下げ")
                        {
                            Point3D p3 = new Point3D(xPos, beamBottomRight, zPos, false);
                            Point3D p4 = new Point3D(xPos, beamBottomRight, zPos - lowerFixRight.C, false);
                            ln2 = new Line3D(p3, p4);
                        }
                        else if (lowerFixRight.Type == "折り下げ")
                        {
                            //終端の下げ部分 直線の先に折り下げ分を付け足す
                            Point3D p3 = new Point3D(xPos, beamBottomRight, zPos, false);
                            Point3D p4 = new Point3D(xPos, beamBottomRight + lowerFixRight.B, zPos - lowerFixRight.C, false);
                            ln2 = new Line3D(p3, p4);
                        }
                        else if (lowerFixRight.Type == "曲げ上げ")
                        {
                            Point3D p3 = new Point3D(xPos, beamBottomRight, zPos, false);
                            Point3D p4 = new Point3D(xPos, beamBottomRight, zPos + lowerFixRight.C, false);
                            ln2 = new Line3D(p3, p4);
                        }
                        else if (lowerFixRight.Type == "折り上げ")
                        {
                            //終端の上げ部分 直線の先に折り上げ分を付け足す
                            Point3D p3 = new Point3D(xPos, beamBottomRight, zPos, false);
                            Point3D p4 = new Point3D(xPos, beamBottomRight + lowerFixRight.B, zPos + lowerFixRight.C, false);
                            ln2 = new Line3D(p3, p4);
                        }
                        if (ln2 != null)
                        {
                            ln2.Color = barColor;
                            ln2.Tag = "下端筋";
                            ln2.Info1 = mainbar;
                            ln2.Info2 = barStrength;
                            temp.Add(ln2);
                        }
                    }

                    bars.Add(temp.ToArray());
                }

                //******************************************
                //腹筋
                //******************************************
                List<PointF> webPoints = GetWebBarPoints("START");
                // Web bars use the START web layout and span beamLeft to beamRight, the top-bar
                // limits, with no end pieces.
                for (int i = 0; i < webPoints.Count; i++)
                {
                    List<Line3D> temp = new List<Line3D>();
                    float xPos = webPoints[i].X;
                    float zPos = webPoints[i].Y;
                    Point3D p1 = new Point3D(xPos, beamLeft, zPos, false);
                    Point3D p2 = new Point3D(xPos, beamRight, zPos, false);

                    Line3D ln = new Line3D(p1, p2);
                    ln.Color = barWebColor;
                    ln.Tag = "腹筋";
                    ln.Info1 = webbar;
                    ln.Info2 = webStrength;

                    temp.Add(ln);

                    bars.Add(temp.ToArray());
                }

                return bars;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 配筋：２種配筋のLine3Dバー情報を取得します
        /// </summary>
        /// <param name="beam">梁線分</param>
        /// <returns></returns>
        private List<Line3D[]> Get2SectionBar3D(LineObject beam)
        {
            try
            {
                return new List<Line3D[]>();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 配筋：３種配筋のLine3Dバー情報を取得します
        /// </summary>
        /// <param name="beam">梁線分</param>
        /// <returns></returns>
        private List<Line3D[]> Get3SectionBar3D(LineObject beam)
        {
            try
            {
                return new List<Line3D[]>();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        #endregion
    }
}
