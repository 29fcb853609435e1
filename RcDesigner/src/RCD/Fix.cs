/*
 * Holds the anchorage settings for one reinforcing-bar group and turns its comma-separated length
 * formulas into lengths. Records are filled either through the constructor, the properties, or
 * SetData, which parses a pipe/comma string for destination, type, fixed A/B/C dimensions and bar
 * size. SetData never assigns FormulaA–C, so they must be set through their properties before
 * GetA, GetB or GetC return anything but 0. Each Get method evaluates every formula entry through
 * GetLength, which looks up Rcd for anchorage lengths, diameters and bend radii, and keeps the
 * largest result.
 */
using System;


namespace RCD {
    // 定着配筋情報クラス
    public class Fix {

        // 部材名
        private string m_Member = string.Empty;
        // 位置（中央、中央屋根以外、端部、端部屋根以外、小梁位置を追加　2011/09/26）
        private string m_Position = string.Empty;
        // 部位（主筋、中子筋、補強筋、腹筋、スターラップ、あばら筋、肋筋、大スターラップ、小スターラップ、タイ筋、床付け筋、壁筋、壁フック筋、ハンチ）
        private string m_Part = string.Empty;

        // 定着先（柱、大梁、小梁、梁、壁、基礎、基礎梁、床、スラブ、CT、ハンチ、直線）
        private string m_Destination = string.Empty;
        // 定着詳細
        //・直線（直線、曲げ、鉤）
        //・曲げ（ハ、ロ、イ）フックなし
        //・曲げ（ハ1、ロ1、イ1）フックあり
        //・鉤（曲げ、標準、定着、継手）
        private string m_Type = string.Empty;

        // フォーミュラA
        private string m_FormulaA = string.Empty;
        // フォーミュラB
        private string m_FormulaB = string.Empty;
        // フォーミュラC
        private string m_FormulaC = string.Empty;

        // Lのサイズが変わる鉄筋の太さ
        private string m_ReinforcedBar = string.Empty;
        // A寸法部材
        private float m_A = 0;
        // B寸法部材
        private float m_B = 0;
        // C寸法部材
        private float m_C = 0;
        // 配筋順番
        private string m_Order = string.Empty;

        // コンストラクタ
        public Fix() {
        }
        // コンストラクタ　部材・位置・部位からFIXを取り出す
        // 自己完結してしまうと個別性が出るため、先ゼロ・ピッチの計算はいらない
        // 結果として、部材・位置・部位からFIXを取り出すときは先ゼロ・ピッチは指定が必要
        // つまり、使うときは先ゼロ・ピッチは有無指定することとなる
        public Fix( string member, string position, string part, string destination, string type ) {
            // Only identity and type are stored here; formulas, A/B/C dimensions, bar size and
            // order keep their empty or zero defaults until set separately.
            m_Member = member;
            m_Position = position;
            m_Part = part;
            m_Destination = destination;
            m_Type = type;
        }

        // 部材名
        public string Member {
            get { return m_Member; }
            set { m_Member = value; }
        }

        // 位置（中央、中央屋根以外、端部、端部屋根以外）
        public string Position {
            get { return m_Position; }
            set { m_Position = value; }
        }

        // 部位（主筋、中子筋、補強筋、腹筋、スターラップ、あばら筋、肋筋、大スターラップ、小スターラップ、タイ筋、床付け筋、壁筋、壁フック筋、ハンチ）
        public string Part {
            get { return m_Part; }
            set { m_Part = value; }
        }

        // 定着先（柱、大梁、小梁、梁、壁、基礎、基礎梁、床、スラブ、直線、曲げ）
        public string Destination {
            get { return m_Destination; }
            set { m_Destination = value; }
        }

        // 詳細（直線、曲げ、鉤）
        public string Type {
            get { return m_Type; }
            set { m_Type = value; }
        }

        // フォーミュラA
        public string FormulaA {
            get { return m_FormulaA; }
            set { m_FormulaA = value; }
        }
        // フォーミュラB
        public string FormulaB {
            get { return m_FormulaB; }
            set { m_FormulaB = value; }
        }
        // フォーミュラC
        public string FormulaC {
            get { return m_FormulaC; }
            set { m_FormulaC = value; }
        }

        // Lのサイズが変わる鉄筋の太さ
        public string ReinforcedBar {
            get { return m_ReinforcedBar; }
            set { m_ReinforcedBar = value; }
        }

        public string Order {
            get { return m_Order; }
            set { m_Order = value; }
        }

        // A寸法部材
        public float A {
            get { return m_A; }
            set { m_A = value; }
        }
        // B寸法部材
        public float B {
            get { return m_B; }
            set { m_B = value; }
        }
        // C寸法部材
        public float C {
            get { return m_C; }
            set { m_C = value; }
        }

        // 各情報の長さを返す
        // 主に全幅が必要な時に使用する
        public float GetA( string bar, string strength, string fc, float BD = 0f, string memberL3 = "小梁") {
            // -99999 marks "nothing evaluated yet" so that any real entry, even 0, replaces it;
            // with FormulaA "300,40d" and a bar diameter of 25, the entries give 300 and 1000 and
            // 1000 is returned.
            float Length = -99999;
            if ( m_FormulaA != string.Empty) {
                string[] buf = m_FormulaA.Split( ',');
                for (int i = 0; i < buf.Length; i++) {
                    float buflength = GetLength( buf[i], bar, strength, fc, BD, memberL3);
                    // Keeping the maximum means the longest requirement among alternative formulas
                    // governs, so the full width covers every listed case.
                    if(buflength > Length) {
                        Length = buflength;
                    }
                }
            }

            // 長さが見つからない場合は0を返す
            if (Length == -99999)
                Length = 0;

            return Length;
        }
        public float GetB( string bar, string strength, string fc, float BD = 0, string memberL3 = "小梁") {
            // Same max-over-entries scheme as GetA, applied to FormulaB; an empty FormulaB leaves
            // the sentinel and yields 0.
            float Length = -99999;
            // 全幅が必要な時に使用する
            if ( m_FormulaB != string.Empty) {
                string[] buf = m_FormulaB.Split( ',');
                for (int i = 0; i < buf.Length; i++) {
                    float buflength = GetLength( buf[i], bar, strength, fc, BD, memberL3);
                    if (buflength > Length) {
                        Length = buflength;
                    }
                }
            }
            // 長さが見つからない場合は0を返す
            if (Length == -99999)
                Length = 0;

            return Length;
        }
        public float GetC(string bar, string strength, string fc, float BD = 0, string memberL3="小梁" ) {
            // Same max-over-entries scheme as GetA, applied to FormulaC, with one extra step for
            // bent hooks below.
            float Length = -99999;

            // 全幅が必要な時に使用する
            if ( m_FormulaC != string.Empty) {
                string[] buf = m_FormulaC.Split( ',');
                for (int i = 0; i < buf.Length; i++) {
                    float buflength = GetLength( buf[i], bar, strength, fc, BD, memberL3);
                    if (buflength > Length) {
                        Length = buflength;
                    }
                }

                // フックタイプが曲げの時は、外皮位置からさらに曲げ内半径を足した位置まで長さを伸ばす
                if (!(m_Type.IndexOf("曲げ") == -1)) {
                    // Any Type containing "曲げ" gets one bend radius added on top of the largest
                    // entry; this happens only when FormulaC is non-empty, because the step sits
                    // inside that branch.
                    float buflength = Rcd.GetBarBendR( bar, strength);
                    Length += buflength;
                }
            }

            // 長さが見つからない場合は0を返す
            if (Length == -99999)
                Length = 0;
            
            return Length;
        }
        /// <summary>
        /// Evaluates a single formula token: a plain number, an L-code anchorage length, an "Nd"
        /// multiple of bar diameter, a fraction of the member size BD, or "R"; any other token
        /// gives 0.
        /// </summary>
        private float GetLength( string formula, string bar, string strength, string fc
            , float BD = 0, string memberL3 = "小梁") {
            // An empty concrete strength defaults to FC24 before any Rcd lookup.
            if (fc == string.Empty)
                fc = "FC24";

            // Numeric tokens are taken literally, so "300" gives 300 regardless of bar or
            // concrete.
            if ( Microsoft.VisualBasic.Information.IsNumeric( formula)) {
                return ( Convert.ToSingle( formula )); // 数値ならそのまま設定
            } else {
                // Lはコンクリートの定着長さを返す
                if ( formula.Substring(0, 1) == "L") {
                    // The "h" suffix selects the hooked variant of L1, L2 and L3; only L3 also
                    // depends on memberL3. An L-prefixed token not in this list drops through to
                    // return 0.
                    if (formula == "L1")
                        return Rcd.GetL1( bar, strength, fc, false);
                    else if (formula == "L1h")
                        return Rcd.GetL1( bar, strength, fc, true);
                    else if (formula == "L2")
                        return Rcd.GetL2( bar, strength, fc, false);
                    else if (formula == "L2h")
                        return Rcd.GetL2(bar, strength, fc, true);
                    else if (formula == "L3")
                        return Rcd.GetL3( bar, strength, fc, memberL3, false);
                    else if (formula == "L3h")
                        return Rcd.GetL3( bar, strength, fc, memberL3, true);
                    else if (formula == "La")
                        return Rcd.GetLa(bar, strength, fc);
                    else if (formula == "Lb")
                        return Rcd.GetLb(bar, strength, fc);
                } else {
                    // The lowercase "d" search is case-sensitive, so "D/4" and similar member-size
                    // tokens skip this branch and reach the fraction checks below.
                    int Num = formula.IndexOf( "d");
                    if (!(Num == -1)) 
                    {
                        // The text before "d" must be an integer; "40d" gives 40, whereas a
                        // non-numeric prefix such as in "Ld" falls through to return 0.
                        string buf = formula.Substring( 0, Num);
                        if (Microsoft.VisualBasic.Information.IsNumeric(buf)) {
                            // ディの数値を取得
                            int d = Convert.ToInt32( buf);
                            // 径を取得
                            float dia = Rcd.GetBarDiameter( bar, false, false);
                            // The diameter comes from Rcd.GetBarDiameter with both flags false;
                            // with a diameter of 22, "35d" gives 770.
                            return (d * dia);
                        }
                    }else
                        if (formula == "B/4" || formula == "D/4") {
                        // B and D forms are treated the same and both scale BD, so BD must be
                        // passed in; with the default BD of 0 every fraction gives 0, while BD 600
                        // gives 150 here.
                        return (BD / 4);
                    } else if (formula == "B/3" || formula == "D/3"){
                        return (BD/3);
                    } else if (formula == "B/2" || formula == "D/2") {
                        return (BD / 2);
                    } else if (formula == "2/3B" || formula == "2/3D") {
                        return (BD * 2 / 3);
                    } else if ( formula == "3/4B" || formula == "3/4D"){
                        return (BD * 3 / 4);
                    }else if ( formula == "R"){
                        // "R" is twice the bend radius, i.e. the inner bend diameter.
                        return (Rcd.GetBarBendR( bar, strength) * 2);
                    }
                }
                // Fallback for unrecognised tokens, so a typo in a formula silently contributes 0
                // rather than raising an error.
                return 0f;
            }
        }

        // 配筋情報設定後、定着情報セット
        public Fix SetData(string member, string position, string part, string info) {
            // Returns this same instance after overwriting it, allowing the call to be chained or
            // assigned directly.
            m_Member = member;
            m_Position = position;
            m_Part = part;

            // Each pipe-separated segment is a comma record that needs at least eight fields;
            // field 0 is the destination, 3 the type, 4–6 the A/B/C dimensions and 7 the bar size,
            // while fields 1 and 2 are not read.
            string[] sa = info.Split( '|');
            for (int i = 0; i < sa.Length; i++) {
                string[] buf = sa[i].Split( ',');
                // Every segment overwrites the same fields, so with several segments the last one
                // determines the stored values.
                m_Destination = buf[0];
                m_Type = buf[3];
                // Non-numeric A/B/C fields leave the previous value in place instead of resetting
                // it to 0.
                if (Microsoft.VisualBasic.Information.IsNumeric(buf[4]))
                    m_A = Convert.ToSingle(buf[4]);
                if (Microsoft.VisualBasic.Information.IsNumeric(buf[5]))
                    m_B = Convert.ToSingle(buf[5]);
                if (Microsoft.VisualBasic.Information.IsNumeric(buf[6]))
                    m_C = Convert.ToSingle(buf[6]);
                m_ReinforcedBar = buf[7];
            }
            return this;
        }
    }
}
