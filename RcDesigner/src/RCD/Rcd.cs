/*
 * Rcd holds one project's state: job and owner details, the floor list, the per-member section
 * lists, change flags and the user's recent folders and files. Static properties hold settings
 * shared by the whole process, such as licence values, drawing colours, cover defaults and rebar
 * colours. Static helpers turn a bar designation string such as "13", "D13" or the paired form
 * "D13D10" into a diameter, weight, area, bend radius, default grade, colour, or lap or anchorage
 * length. Every length helper first gets the bar's numeric size from GetBarDiameter with isOuter
 * false. It then fills an empty grade from that size (up to 16 gives SD295, up to 25 gives SD345,
 * otherwise SD390) and picks a multiple of the diameter from the grade and the concrete strength.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;

namespace RCD
{
    public partial class Rcd : IDisposable
    {
        // Fields

        private string m_ClassName = "Rcd";
        /// <summary>
        /// Single-precision copy of Math.PI, so float drawing arithmetic can use it without a cast.
        /// </summary>
        public const float PI = (float)Math.PI;
        /// <summary>
        /// Built once per instance from the roaming application-data folder with a literal
        /// backslash separator, so the resulting path has Windows form.
        /// </summary>
        private string m_ConfigFileName = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\Rcd\Config.xml";
        private string m_MyCompany = string.Empty;
        private string m_MyBranch = string.Empty;
        private string m_MyAddress = string.Empty;
        private string m_MyPhone = string.Empty;
        private string m_MyUrl = string.Empty;
        private string m_MyName = string.Empty;
        private string m_JobFolder = string.Empty;
        /// <summary>
        /// New projects start with DXF as the CAD output type until Cad is set.
        /// </summary>
        private SYRALIO.CadEnum m_Cad = SYRALIO.CadEnum.DXF;
        /// <summary>
        /// DateTime.Today gives the date of construction at midnight, so both project dates start
        /// with no time-of-day part.
        /// </summary>
        private DateTime m_CreationDate = System.DateTime.Today;
        private string m_Staff = string.Empty;
        private string m_JobTitle = string.Empty;
        private string m_NofStory = string.Empty;
        private string m_NofBasement = string.Empty;
        private string m_Design = string.Empty;
        private string m_Construction = string.Empty;
        private DateTime m_CompletionDate = System.DateTime.Today;
        /// <summary>
        /// SizeF.Empty has width and height 0, so DrawingArea reads as a zero area until a caller
        /// sets it.
        /// </summary>
        private SizeF m_DrawingArea = SizeF.Empty;
        private string m_Memo = string.Empty;
        /// <summary>
        /// The same list is sorted in place by FloorListString and scanned by BaseFloor, so its
        /// order can change whenever that string is read.
        /// </summary>
        private List<SYRALIO.Floor> m_FloorList = new List<SYRALIO.Floor>();
        /// <summary>
        /// Stays null until ParameterTable is assigned, so readers of ParameterTable must allow for
        /// null.
        /// </summary>
        private DataTable m_ParameterTable = null;     // 物件情報のパラメータ(帳票出力用)
        /// <summary>
        /// These five lists are exposed through get-only properties, so callers edit their contents
        /// directly but cannot replace the list objects.
        /// </summary>
        private List<SecColumn> m_SecColumns = new List<SecColumn>();      // 柱断面リスト
        private List<SecBeam> m_SecBeams = new List<SecBeam>();            // 梁断面リスト
        private List<SecWall> m_SecWalls = new List<SecWall>();            // 耐力壁断面リスト
        private List<SecSlab> m_SecSlabs = new List<SecSlab>();            // スラブ断面リスト
        private List<SecFooting> m_SecFootings = new List<SecFooting>();   // 基礎断面リスト
        /// <summary>
        /// The five change flags are only stored here; their setters write them, and nothing in
        /// this class clears them.
        /// </summary>
        private bool m_ColumnChanged = false;   // 柱要素が変更されたかどうか
        private bool m_BeamChanged = false;     // 梁要素が変更されたかどうか
        private bool m_WallChanged = false;     // 耐力壁要素が変更されたかどうか
        private bool m_SlabChanged = false;     // スラブ要素が変更されたかどうか
        private bool m_FootingChanged = false;  // 基礎要素が変更されたかどうか
        /// <summary>
        /// Default floor naming prefix; FloorName can replace it.
        /// </summary>
        private string m_FloorName = "FL";      // 階の命名規則

        // 以下ユーザ環境で保存されるフィールド

        private string m_CurrentJobFolder = string.Empty;  // 現在のジョブフォルダ
        /// <summary>
        /// This and the next two fields, like m_CurrentJobFolder above, start empty and only hold
        /// what callers assign.
        /// </summary>
        private string m_RecentFixFile = string.Empty;     // 最近扱った修正ファイルファイル
        private string m_RecentOutputFolder = string.Empty;  // 最近出力した出力ファイルのフォルダ
        /// <summary>
        /// Starts as an empty list; the RecentFiles setter can swap in another list object.
        /// </summary>
        private List<string> m_RecentFiles = new List<string>();  // 最近編集したファイル

        /// <summary>
        /// Only read and written through AccessViolation; no method here consults it.
        /// </summary>
        private bool m_AccessViolation = false;        // アクセス違反

        /// <summary>
        /// Holds no resources to release, so Dispose does nothing and an Rcd used in a using block
        /// releases nothing.
        /// </summary>
        public void Dispose()
        {
        }

        // プロパティ

        public static string ProductsCode   // 製品情報のデザインで使用する文字列
        {
            // The edition is chosen from the characters from index 3 onward of this code.
            get { return "RCDSTD"; }
        }
        public static string Edition  // このプログラムのエディション
        {
            get
            {
                // With the code "RCDSTD", Substring(3) is "STD", giving "Standard"; "TRY" would
                // give "Trial", and any other suffix falls through to "Sample".
                if (Rcd.ProductsCode.Substring(3) == "STD")
                    return "Standard";
                else if (Rcd.ProductsCode.Substring(3) == "TRY")
                    return "Trial";
                else
                    return "Sample";
            }
        }
        /// <summary>
        /// Fixed offset of 10 drawing units, used for parallel copies.
        /// </summary>
        public static int Shift   // 描画座標のシフト値(パラレルコピーで使用)
        {
            get { return 10; }
        }
        /// <summary>
        /// インストールした日付
        /// </summary>
        public static string SetupDate
        {
            // This and the other static properties share a single value across every Rcd instance,
            // so setting one while a project is open changes it for all projects in the process.
            get { return m_SetupDate; }
            set { m_SetupDate = value; }
        }
        /// <summary>
        /// インストールしたパス
        /// </summary>
        public static string SetupPath
        {
            get { return m_SetupPath; }
            set { m_SetupPath = value; }
        }
        /// <summary>
        /// セットアップID
        /// </summary>
        public static string SerialCode
        {
            get { return m_SerialCode; }
            set { m_SerialCode = value; }
        }
        /// <summary>
        /// 認証キー
        /// </summary>
        public static string LicenseKey
        {
            get { return m_LicenseKey; }
            set { m_LicenseKey = value; }
        }
        /// <summary>
        /// 期限の切れる日付
        /// </summary>
        public static DateTime ExpirationDate
        {
            get { return m_ExpirationDate; }
            set { m_ExpirationDate = value; }
        }
        /// <summary>
        /// オフラインコード
        /// </summary>
        public static string OfflineCode
        {
            get { return m_OfflineCode; }
            set { m_OfflineCode = value; }
        }
        /// <summary>
        /// 不正アクセス検出フラグ
        /// </summary>
        public static bool IsFraud
        {
            // Read-only here, so the flag can be changed only from inside the class.
            get { return m_IsFraud; }
        }
        /// <summary>
        /// ライセンス管理者のメールアドレス
        /// </summary>
        public static string MailAddress
        {
            get { return "licensing@vendor.example"; }
        }
        /// <summary>
        /// 柱の描画色
        /// </summary>
        public static Color ColorColumn
        {
            // The element colours from here to ColorFooting are fixed getters with no setter,
            // unlike BodyColor and the bar colours below.
            get { return Color.Red; }
        }
        /// <summary>
        /// 小梁の描画色
        /// </summary>
        public static Color ColorPost
        {
            get { return Color.Magenta; }
        }
        /// <summary>
        /// 大梁の描画色
        /// </summary>
        public static Color ColorGirder
        {
            get { return Color.Blue; }
        }
        /// <summary>
        /// 片持ち梁の描画色
        /// </summary>
        public static Color ColorBeam
        {
            get { return Color.CornflowerBlue; }
        }
        /// <summary>
        /// 耐力壁の描画色
        /// </summary>
        public static Color ColorWall
        {
            get { return Color.DarkGray; }
        }
        /// <summary>
        /// 耐力壁の充填色
        /// </summary>
        public static Color FillColorWall
        {
            get { return Color.DarkGray; }
        }
        /// <summary>
        /// スラブの描画色
        /// </summary>
        public static Color ColorSlab
        {
            get { return Color.Chocolate; }
        }
        /// <summary>
        /// 基礎の描画色
        /// </summary>
        public static Color ColorFooting
        {
            get { return Color.Orange; }
        }
        /// <summary>
        /// モデリング画面の柱・梁以外の描画色
        /// </summary>
        public static Color BodyColor
        {
            // Colour for everything on the modelling screen other than columns and beams;
            // configurable, unlike the fixed element colours above.
            get { return m_BodyColor; }
            set { m_BodyColor = value; }
        }
        /// <summary>
        /// モデリング画面の柱・梁以外の透過度
        /// </summary>
        public static byte BodyAlpha
        {
            // Alpha as a byte, so transparency ranges from 0 (fully transparent) to 255 (opaque).
            get { return m_BodyAlpha; }
            set { m_BodyAlpha = value; }
        }
        /// <summary>
        /// D10の鉄筋色
        /// </summary>
        public static Color D10Color
        {
            // The D10 to D38 colours are what GetBarColor returns; D38Color also serves as its
            // fallback for any bar not listed there.
            get { return m_D10Color; }
            set { m_D10Color = value; }
        }
        /// <summary>
        /// D13の鉄筋色
        /// </summary>
        public static Color D13Color
        {
            get { return m_D13Color; }
            set { m_D13Color = value; }
        }
        /// <summary>
        /// D16の鉄筋色
        /// </summary>
        public static Color D16Color
        {
            get { return m_D16Color; }
            set { m_D16Color = value; }
        }
        /// <summary>
        /// D19の鉄筋色
        /// </summary>
        public static Color D19Color
        {
            get { return m_D19Color; }
            set { m_D19Color = value; }
        }
        /// <summary>
        /// D22の鉄筋色
        /// </summary>
        public static Color D22Color
        {
            get { return m_D22Color; }
            set { m_D22Color = value; }
        }
        /// <summary>
        /// D25の鉄筋色
        /// </summary>
        public static Color D25Color
        {
            get { return m_D25Color; }
            set { m_D25Color = value; }
        }
        /// <summary>
        /// D29の鉄筋色
        /// </summary>
        public static Color D29Color
        {
            get { return m_D29Color; }
            set { m_D29Color = value; }
        }
        /// <summary>
        /// D32の鉄筋色
        /// </summary>
        public static Color D32Color
        {
            get { return m_D32Color; }
            set { m_D32Color = value; }
        }
        /// <summary>
        /// D35の鉄筋色
        /// </summary>
        public static Color D35Color
        {
            get { return m_D35Color; }
            set { m_D35Color = value; }
        }
        /// <summary>
        /// D38の鉄筋色
        /// </summary>
        public static Color D38Color
        {
            get { return m_D38Color; }
            set { m_D38Color = value; }
        }
        /// <summary>
        /// 高張力鉄筋の鉄筋色
        /// </summary>
        public static Color HighStrengthColor
        {
            // GetBarColor returns this colour whenever its caller marks the bar as high strength,
            // whatever the size.
            get { return m_HighStrengthColor; }
            set { m_HighStrengthColor = value; }
        }
        /// <summary>
        /// 設計基準強度候補
        /// </summary>
        public static string[] FcList
        {
            // Each read builds a new array, so a caller may change the returned array without
            // affecting later reads. The entries keep the "FC" prefix that GetL1 to GetLb strip
            // before parsing the number.
            get { return new string[] { "FC18", "FC21", "FC24", "FC27", "FC30", "FC33", "FC36" }; }
        }
        /// <summary>
        /// 長さ名称候補(配列)
        /// </summary>
        public static string[] FixLength
        {
            // Each read builds a new array in this fixed order, which FixLengthString follows when
            // it joins the names.
            get { return new string[] { "L1", "L1h", "L2", "L2h", "L3", "L3h", "La", "Lb", "4d", "6d", "8d", "15d", "B/4", "B/3", "B/2", "2/3B", "3/4B", "D/4", "D/3", "D/2", "2/3D", "3/4D", "R" }; }
        }
        /// <summary>
        /// 長さ名称候補(文字列)
        /// </summary>
        public static string FixLengthString
        {
            get
            {
                // Joins the names with commas, giving "L1,L1h,L2,...,3/4D,R".
                StringBuilder sb = new StringBuilder();
                foreach (var item in Rcd.FixLength)
                {
                    sb.Append(item);
                    // The comma is dropped after any entry whose text equals the last entry. The
                    // only such entry is the final "R", so this puts no comma after the last item.
                    // Each Rcd.FixLength access builds a new array.
                    if (item != Rcd.FixLength[Rcd.FixLength.Length - 1])
                        sb.Append(',');
                }

                return sb.ToString();
            }
        }
        public string MyCompany
        {
            get { return m_MyCompany; }
            set { m_MyCompany = value; }
        }
        public string MyBranch
        {
            get { return m_MyBranch; }
            set { m_MyBranch = value; }
        }
        public string MyAddress
        {
            get { return m_MyAddress; }
            set { m_MyAddress = value; }
        }
        public string MyPhone
        {
            get { return m_MyPhone; }
            set { m_MyPhone = value; }
        }
        public string MyUrl
        {
            get { return m_MyUrl; }
            set { m_MyUrl = value; }
        }
        public string MyName
        {
            get { return m_MyName; }
            set { m_MyName = value; }
        }
        public string JobFolder
        {
            get { return m_JobFolder; }
            set { m_JobFolder = value; }
        }
        public SYRALIO.CadEnum Cad
        {
            get { return m_Cad; }
            set { m_Cad = value; }
        }
        public DateTime CreationDate
        {
            get { return m_CreationDate; }
            set { m_CreationDate = value; }
        }
        public string Staff
        {
            get { return m_Staff; }
            set { m_Staff = value; }
        }
        public string JobTitle
        {
            get { return m_JobTitle; }
            set { m_JobTitle = value; }
        }
        public string NofStory  // 建物全体の階数
        {
            get { return m_NofStory; }
            set { m_NofStory = value; }
        }
        public string NofBasement
        {
            get { return m_NofBasement; }
            set { m_NofBasement = value; }
        }
        public string Design
        {
            get { return m_Design; }
            set { m_Design = value; }
        }
        public string Construction
        {
            get { return m_Construction; }
            set { m_Construction = value; }
        }
        public DateTime CompletionDate
        {
            get { return m_CompletionDate; }
            set { m_CompletionDate = value; }
        }
        public SizeF DrawingArea
        {
            get { return m_DrawingArea; }
            set { m_DrawingArea = value; }
        }
        public string Memo
        {
            get { return m_Memo; }
            set { m_Memo = value; }
        }

        /// <summary>
        /// SYRALIO.Floorクラスのリストです
        /// </summary>
        public List<SYRALIO.Floor> FloorList
        {
            get { return m_FloorList; }
            // Replaces the list reference; later sorts in FloorListString and scans in BaseFloor
            // act on the new list.
            set { m_FloorList = value; }
        }
        public string FloorListString    // FL名称リスト
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                // Sorting m_FloorList itself means that reading this property reorders FloorList
                // for every other user of the list.
                SYRALIO.FloorSortComparer comparer = new SYRALIO.FloorSortComparer();
                m_FloorList.Sort(comparer);

                for (int i = 0; i < m_FloorList.Count; i++)
                {
                    // Each floor becomes "Name,Level,Kind" and floors are joined by "|". Two
                    // floors give "1FL,0,GENERAL|2FL,3500,GENERAL"; an empty list gives an empty
                    // string.
                    sb.Append(m_FloorList[i].Name + ",");  // 名称
                    sb.Append(m_FloorList[i].Level.ToString() + ",");  // レベル
                    sb.Append(m_FloorList[i].Kind);  // 区分
                    if (i < m_FloorList.Count - 1) sb.Append("|");  // フロアの仕切り
                }

                return sb.ToString();
            }
        }
        public string BaseFloor  // 基準フロアの名称
        {
            get
            {
                string str = string.Empty;
                // Starting at double.MaxValue makes the first qualifying floor always become the
                // candidate.
                double dis = double.MaxValue;

                for (int i = 0; i < m_FloorList.Count; i++)
                {
                    // Only floors whose kind is the general-floor label count, in either its
                    // Japanese or its English spelling.
                    if (m_FloorList[i].Kind == "一般階" || m_FloorList[i].Kind == "GENERAL")
                    {
                        // Picks the general floor whose level is closest to zero. With levels
                        // -3000, 0 and 3500 it picks the 0 floor. Because the test is strict, a
                        // tie such as -500 and 500 keeps whichever comes first in the list.
                        if (System.Math.Abs(m_FloorList[i].Level) < dis)
                        {
                            dis = System.Math.Abs(m_FloorList[i].Level);
                            str = m_FloorList[i].Name;
                        }
                    }
                }

                // Returns an empty string when the list is empty or has no general floor.
                return str;
            }
        }
        public string FloorName
        {
            get { return m_FloorName; }
            set { m_FloorName = value; }
        }
        public string CurrentJobFolder  // 現在のジョブフォルダ
        {
            get { return m_CurrentJobFolder; }
            set { m_CurrentJobFolder = value; }
        }
        public string RecentFixFile  // 最近扱った修正ファイルファイル
        {
            get { return m_RecentFixFile; }
            set { m_RecentFixFile = value; }
        }
        public string RecentOutputFolder // 最近出力した出力ファイルのフォルダ
        {
            get { return m_RecentOutputFolder; }
            set { m_RecentOutputFolder = value; }
        }
        public List<string> RecentFiles  // 最近開いたファイル名
        {
            get { return m_RecentFiles; }
            set { m_RecentFiles = value; }
        }
        public bool AccessViolation
        {
            get { return m_AccessViolation; }
            set { m_AccessViolation = value; }
        }
        public List<SecColumn> SecColumns
        {
            // Returns the live list, so additions and removals by the caller change the project's
            // sections directly.
            get { return m_SecColumns; }
        }
        public List<SecBeam> SecBeams
        {
            get { return m_SecBeams; }
        }
        public List<SecWall> SecWalls
        {
            get { return m_SecWalls; }
        }
        public List<SecSlab> SecSlabs
        {
            get { return m_SecSlabs; }
        }
        public List<SecFooting> SecFootings
        {
            get { return m_SecFootings; }
        }
        /// <summary>
        /// 設計基準強度のデフォルト値を取得または設定します。
        /// </summary>
        public static string FcDefault
        {
            // Shared default concrete strength string, presumably in the same "FC.." form as
            // FcList.
            get { return m_FcDefault; }
            set { m_FcDefault = value; }
        }
        /// <summary>
        /// 配筋要素を描画する際の柱のかぶり厚デフォルト
        /// </summary>
        public static float[] CoverDefaultColumn
        {
            // The cover-default getters return the stored array itself, so writing an element
            // through any of them changes the default for every user.
            get { return m_CoverDefaultColumn; }
            set { m_CoverDefaultColumn = value; }
        }
        /// <summary>
        /// 配筋要素を描画する際の梁のかぶり厚デフォルト
        /// </summary>
        public static float[] CoverDefaultBeam
        {
            get { return m_CoverDefaultBeam; }
            set { m_CoverDefaultBeam = value; }
        }
        /// <summary>
        /// 配筋要素を描画する際の耐力壁のかぶり厚デフォルト
        /// </summary>
        public static float[] CoverDefaultWall
        {
            get { return m_CoverDefaultWall; }
            set { m_CoverDefaultWall = value; }
        }
        /// <summary>
        /// 配筋要素を描画する際のS版のかぶり厚デフォルト
        /// </summary>
        public static float[] CoverDefaultSlab
        {
            get { return m_CoverDefaultSlab; }
            set { m_CoverDefaultSlab = value; }
        }
        /// <summary>
        /// 配筋要素を描画する際のF版のかぶり厚デフォルト
        /// </summary>
        public static float[] CoverDefaultFooting
        {
            get { return m_CoverDefaultFooting; }
            set { m_CoverDefaultFooting = value; }
        }
        public static bool Shading
        {
            get { return m_Shading; }
            set { m_Shading = value; }
        }
        public static float MinLengthBar
        {
            // Shared minimum bar length setting; no method here reads it.
            get { return m_MinLengthBar; }
            set { m_MinLengthBar = value; }
        }
        /// <summary>
        /// 帯筋ピッチのデフォルト値を取得または設定します。これは鉄筋配置図の描画および配筋表作成に使用します。
        /// </summary>
        public static float IntervalDefaultColumn
        {
            // Default hoop spacing used when no spacing is given for a column; IntervalDefaultBeam
            // is the beam counterpart.
            get { return m_IntervalDefaultColumn; }
            set { m_IntervalDefaultColumn = value; }
        }
        /// <summary>
        /// 帯筋ピッチのデフォルト値を取得または設定します。これは鉄筋配置図の描画および配筋表作成に使用します。
        /// </summary>
        public static float IntervalDefaultBeam
        {
            get { return m_IntervalDefaultBeam; }
            set { m_IntervalDefaultBeam = value; }
        }
        public static bool SlabBarFormSimplified  // スラブの配筋表示を簡略化するか否か
        {
            // Stored only; no method here reads it.
            get { return m_SlabBarFormSimplified; }
            set { m_SlabBarFormSimplified = value; }
        }
        public bool ColumnChanged
        {
            // Plain stored flag; set by callers when column data changes and cleared only by
            // callers.
            get { return m_ColumnChanged; }
            set { m_ColumnChanged = value; }
        }
        public bool BeamChanged
        {
            get { return m_BeamChanged; }
            set { m_BeamChanged = value; }
        }
        public bool WallChanged
        {
            get { return m_WallChanged; }
            set { m_WallChanged = value; }
        }
        public bool SlabChanged
        {
            get { return m_SlabChanged; }
            set { m_SlabChanged = value; }
        }
        public bool FootingChanged
        {
            get { return m_FootingChanged; }
            set { m_FootingChanged = value; }
        }
        /// <summary>
        /// 物件情報のパラメータ(帳票出力用)テーブルを取得または設定します。
        /// </summary>
        public DataTable ParameterTable
        {
            // Returns null until a table is assigned.
            get { return m_ParameterTable; }
            set { m_ParameterTable = value; }
        }

        // メソッド

        /// <summary>
        /// テキストボックスから抽出した鉄筋の径を取得します(丸鋼は径7, 異形鉄筋の場合はD7)。
        /// </summary>
        public static float GetBarDiameter(string bar, bool isOuter = true, bool isNominal = false, bool onlyNum = false)
        {
            // onlyNum forces the plain numeric result. With isNominal left false it takes the
            // digits-only branch below. An empty string returns 0 at once. A six-character paired
            // form such as "D13D10" (a "D" at index 0 and at index 3) is cut to its trailing "D10"
            // before any lookup.
            if (onlyNum) isOuter = false;
            // isOuter : 外径をかぶり設定で扱うか否か
            // isNominal : 呼称を扱うか否か

            if (bar == string.Empty) return 0;

            // D13D10 のようになっている場合は、後ろの D10 を返す
            if (bar.Length == 6 && bar.Substring(0, 1) == "D" && bar.Substring(3, 1) == "D")
                bar = bar.Substring(3);

            // Three results are possible: the plain number from the designation, the design
            // diameter when isNominal is true, or, with the default isOuter, the outer diameter
            // used for cover.
            if (!isOuter)
            {
                // 呼称として扱う場合
                if (!isNominal)
                {
                    // A switch with only a default case; every string goes to the suffix scan.
                    switch (bar)
                    {
                        default:
                            // Tries suffixes from the longest to the shortest and returns the
                            // first that parses as a number. For "D13", index 0 ("D13") fails and
                            // index 1 gives 13. For "13", index 0 already gives 13. A string with
                            // no numeric tail returns 0.
                            for (int i = 0; i < bar.Length; i++)
                            {
                                if (Information.IsNumeric(bar.Substring(i)))
                                    return Convert.ToSingle(bar.Substring(i));
                            }
                            return 0;
                    }
                }
                // 設計で扱う径の値を返す場合
                else
                {
                    // Round-bar sizes are returned as their own number, and deformed bars map to
                    // their design diameters.
                    switch (bar)
                    {
                        case "9":
                        case "10":
                        case "12":
                        case "13":
                        case "14":
                        case "16":
                        case "18":
                        case "19":
                            return Convert.ToSingle(bar);
                        // Deformed bars map to diameters slightly off their nominal number, for
                        // example D10 to 9.53, D13 to 12.7 and D25 to 25.4. GetBarSectionArea
                        // squares these values.
                        case "D10":
                            return 9.53f;
                        case "D13":
                            return 12.7f;
                        case "D16":
                            return 15.9f;
                        case "D19":
                            return 19.1f;
                        case "D22":
                            return 22.2f;
                        case "D25":
                            return 25.4f;
                        case "D29":
                            return 28.6f;
                        case "D32":
                            return 31.8f;
                        case "D35":
                            return 34.9f;
                        case "D38":
                            return 38.1f;
                        case "D41":
                            return 41.3f;
                        case "D51":  // JIS改定により5月より生産、かつScan-数量表にも対応
                            return 50.8f;
                        // Unlisted strings, for example "D6" or "SD13", use the same suffix scan
                        // and give 6 and 13.
                        default:
                            for (int i = 0; i < bar.Length; i++)
                            {
                                if (Information.IsNumeric(bar.Substring(i)))
                                    return Convert.ToSingle(bar.Substring(i));
                            }
                            return 0;
                    }
                }
            }
            // 外径をかぶり設定で見る場合
            else
            {
                // Outer diameters for deformed bars run above the nominal size (D13 gives 14, D25
                // gives 28). Round bars return their own number. This branch is taken by default,
                // because isOuter defaults to true.
                switch (bar)
                {
                    case "9":
                    case "10":
                    case "12":
                    case "13":
                    case "14":
                    case "16":
                    case "18":
                    case "19":
                        return Convert.ToSingle(bar);
                    case "D10":
                        return 11;
                    case "D13":
                        return 14;
                    case "D16":
                        return 18;
                    case "D19":
                        return 21;
                    case "D22":
                        return 25;
                    case "D25":
                        return 28;
                    case "D29":
                        return 33;
                    case "D32":
                        return 36;
                    case "D35":
                        return 40;
                    case "D38":
                        return 43;
                    case "D41":
                        return 46;
                    case "D51":  // JIS改定により5月より生産、かつScan-数量表にも対応
                        return 58;
                    // Any size not in the table falls back to its numeric tail, so "D6" gives 6
                    // and a string with no digits at the end gives 0.
                    default:
                        for (int i = 0; i < bar.Length; i++)
                        {
                            if (Information.IsNumeric(bar.Substring(i)))
                                return Convert.ToSingle(bar.Substring(i));
                        }
                        return 0;
                }
            }
        }
        /// <summary>
        /// テキストボックスから抽出した鉄筋の重量(kg/m)を取得します(丸鋼は径7, 異形鉄筋の場合はD7)。
        /// </summary>
        public static float GetBarWeight(string bar)
        {
            // Matches the whole string exactly, with no trimming and no splitting of paired forms,
            // so "d13" or " D13" gives 0.
            switch (bar)
            {
                case "9":
                    return 0.499f;
                case "10":
                    return 0.617f;
                case "12":
                    return 0.888f;
                case "13":
                    return 1.040f;
                case "14":
                    return 1.210f;
                case "16":
                    return 1.580f;
                case "18":
                    return 2.000f;
                case "19":
                    return 2.230f;
                case "D10":
                    return 0.56f;
                case "D13":
                    return 0.995f;
                case "D16":
                    return 1.56f;
                case "D19":
                    return 2.25f;
                case "D22":
                    return 3.04f;
                case "D25":
                    return 3.98f;
                case "D29":
                    return 5.04f;
                case "D32":
                    return 6.23f;
                case "D35":
                    return 7.51f;
                case "D38":
                    return 8.95f;
                case "D41":
                    return 10.5f;
                case "D51":  // JIS改定により5月より生産、かつScan-数量表にも対応
                    return 15.9f;
                // 束ね鉄筋
                case "D10D13":
                    return 0.778f;
                case "D13D16":
                    return 1.278f;
                case "D16D19":
                    return 1.905f;
                case "D19D22":
                    return 2.645f;
                default:
                    return 0.000f;
            }
        }
        /// <summary>
        /// テキストボックスから抽出した鉄筋の断面積(cm2)を取得します(丸鋼は径7, 異形鉄筋の場合はD7)。
        /// </summary>
        public static float GetBarSectionArea(string bar)
        {
            // A plain number is treated as a round bar. "13" gives a radius of 6.5 and an area of
            // about 132.7.
            if (Information.IsNumeric(bar))
            {
                float dia = Convert.ToSingle(bar) / 2;
                return (float)(System.Math.PI * dia * dia);
            }
            else
            {
                // Deformed bars use the design diameter from GetBarDiameter(bar, false, true);
                // 0.7854 is π/4, so D13 (12.7) gives about 126.7. Unknown strings give the area of
                // their numeric tail, or 0.
                float dia = Rcd.GetBarDiameter(bar, false, true);
                return (float)(0.7854 * dia * dia);
            }
        }
        /// <summary>
        /// 降伏強度より折曲げ加工内法半径(単位mm)を取得します。
        /// </summary>
        public static float GetBarBendR(string bar, string strength)
        {
            // An empty bar gives radius 0 without consulting the strength.
            if (bar == string.Empty)
                return 0;

            // isOuter false gives the plain number from the designation, so "D19" gives 19, not
            // its outer diameter.
            float dia = Rcd.GetBarDiameter(bar, false);

            // An empty strength is filled from the size, using the same bands as
            // GetDefaultBarStrength: D16 becomes SD295, D22 becomes SD345 and D29 becomes SD390.
            if (strength == string.Empty)
            {
                if (dia <= 16)
                    strength = "SD295";
                else if (dia <= 25)
                    strength = "SD345";
                else
                    strength = "SD390";
            }

            // Every branch returns k·d/2 + d/2, that is (k+1)·d/2. For D29 with SD390, k is 5,
            // giving 72.5 + 14.5 = 87.
            if (strength == "SD390")   // 5d
            {
                return 5 * dia / 2 + dia / 2;
            }
            else if (strength == "SD490")   // D25以下:5d  D29以上;6d
            {
                // SD490 uses k = 5 up to size 25 and k = 6 above it, so D32 gives 6·32/2 + 16 =
                // 112.
                if (dia <= 25)
                    return 5 * dia / 2 + dia / 2;
                else
                    return 6 * dia / 2 + dia / 2;
            }
            else   // 一般鉄筋  D16以下:3d  D19以上:4d
            {
                // Any strength other than SD390 and SD490 lands here, including SD295, SD345,
                // round-bar grades and unknown text. D16 gives 3·16/2 + 8 = 32, and D19 gives
                // 4·19/2 + 9.5 = 47.5.
                if (dia <= 16)
                    return 3 * dia / 2 + dia / 2;
                else
                    return 4 * dia / 2 + dia / 2;
            }
        }
        /// <summary>
        /// strengthが高強度鉄筋か否か
        /// </summary>
        public static bool IsHighStrengthBar(string strength)
        {
            // The grades counted as ordinary; the empty string is listed so that an unset grade is
            // not high strength.
            string[] arr = new string[] { string.Empty, "SD295A", "SD295B", "SD295", "SD345", "SD390", "SD490", "SR235", "SR295" };
            // Any string missing from the list counts as high strength, including unfamiliar
            // grades, lower-case spellings such as "sd345" and null, since Contains finds none of
            // them.
            return !arr.Contains(strength);
        }
        /// <summary>
        /// barから異形鉄筋か否かを判定し、一般鉄筋はSD295期待上限強度、異形鉄筋はD10以上D16以下ならSD295、D19以上D25以下ならSD345を、
        ///それ以上はSD390を返す。SDが当初から含まれていればその記号をそのまま返す。
        /// </summary>
        public static string GetDefaultBarStrength(string bar)
        {
            // A plain number such as "13" is a round bar and always gets SR235, whatever its size.
            if (Information.IsNumeric(bar))  // 丸鋼
            {
                return "SR235";
            }
            else
            {
                // Drops the first character and tests the rest. "D19" gives 19 and SD345, and
                // "D32" gives SD390. A paired form such as "D13D10" leaves "13D10", which is not
                // numeric, so the result is an empty string.
                if (Information.IsNumeric(bar.Substring(1)))  // 異形鉄筋
                {
                    float dia = System.Convert.ToSingle(bar.Substring(1));
                    if (dia <= 16)
                        return "SD295";
                    else if (dia <= 25)
                        return "SD345";
                    else
                        return "SD390";
                }
                else
                {
                    return string.Empty;
                }
            }
        }
        /// <summary>
        /// 鉄筋の径に応じた描画色を取得します(高強度鉄筋の場合は高強度鉄筋の鉄筋色)
        /// </summary>
        public static Color GetBarColor(string bar, bool isHighStrengthBar = false)
        {
            // The high-strength colour takes precedence over the size, so the bar text is not
            // examined at all in that case.
            if (isHighStrengthBar)
                return Rcd.HighStrengthColor;

            // D13D10 のようになっている場合は、後ろの D10 を返す
            if (bar.Length == 6 && bar.Substring(0, 1) == "D" && bar.Substring(3, 1) == "D")
                bar = bar.Substring(3);

            // A paired form has already been cut to its trailing size here. Anything not listed,
            // including D38, D41, D51 and round bars such as "13", gets D38Color.
            switch (bar)
            {
                case "D10":
                    return Rcd.D10Color;
                case "D13":
                    return Rcd.D13Color;
                case "D16":
                    return Rcd.D16Color;
                case "D19":
                    return Rcd.D19Color;
                case "D22":
                    return Rcd.D22Color;
                case "D25":
                    return Rcd.D25Color;
                case "D29":
                    return Rcd.D29Color;
                case "D32":
                    return Rcd.D32Color;
                case "D35":
                    return Rcd.D35Color;
                default:
                    return Rcd.D38Color;
            }
        }
        /// <summary>
        /// barからstrengthを判定し、fcStringから梁主筋の重ね継ぎ手長さテーブル1を取得
        /// </summary>
        public static float GetL1(string bar, string strength, string fcString, bool hasHook = false)
        {
            // The plain number from the designation (D19 gives 19), so every result below is a
            // multiple of that number.
            float dia = Rcd.GetBarDiameter(bar, false);
            // "FC24", "fc24" and "24" all give 24. Text that is still not a number after "FC" is
            // removed throws from Convert.ToSingle.
            float fc = Convert.ToSingle(fcString.ToUpper().Replace("FC", ""));

            // An empty grade is filled from the size bands, so D19 with no grade is looked up as
            // SD345.
            if (strength == string.Empty)
            {
                if (dia <= 16)
                    strength = "SD295";
                else if (dia <= 25)
                    strength = "SD345";
                else
                    strength = "SD390";
            }

            // Concrete strength is matched in bands: exactly 18, exactly 21, 24–27, 30–36, 39–45
            // and 48–60. A value in a gap such as 22 or 28, or outside 18–60, matches nothing and
            // reaches the final return 0.
            if (strength == "SD295" || strength == "SD295A" || strength == "SD295B")
            {
                if (hasHook == false)
                {
                    // Example: GetL1("D19", "", "FC24") resolves to SD345 and 24, giving 40·19 =
                    // 760; with hasHook true it gives 30·19 = 570.
                    if (fc == 18) return 45 * dia;
                    if (fc == 21) return 40 * dia;
                    if (24 <= fc && fc <= 27) return 35 * dia;
                    if (30 <= fc && fc <= 36) return 35 * dia;
                    if (39 <= fc && fc <= 45) return 30 * dia;
                    if (48 <= fc && fc <= 60) return 30 * dia;
                }
                else  // hasHook == true
                {
                    if (fc == 18) return 35 * dia;
                    if (fc == 21) return 30 * dia;
                    if (24 <= fc && fc <= 27) return 25 * dia;
                    if (30 <= fc && fc <= 36) return 25 * dia;
                    if (39 <= fc && fc <= 45) return 20 * dia;
                    if (48 <= fc && fc <= 60) return 20 * dia;
                }
            }
            else if (strength == "SD345")
            {
                if (hasHook == false)
                {
                    if (fc == 18) return 50 * dia;
                    if (fc == 21) return 45 * dia;
                    if (24 <= fc && fc <= 27) return 40 * dia;
                    if (30 <= fc && fc <= 36) return 35 * dia;
                    if (39 <= fc && fc <= 45) return 35 * dia;
                    if (48 <= fc && fc <= 60) return 30 * dia;
                }
                else  // hasHook == true
                {
                    if (fc == 18) return 35 * dia;
                    if (fc == 21) return 30 * dia;
                    if (24 <= fc && fc <= 27) return 30 * dia;
                    if (30 <= fc && fc <= 36) return 25 * dia;
                    if (39 <= fc && fc <= 45) return 25 * dia;
                    if (48 <= fc && fc <= 60) return 20 * dia;
                }
            }
            else if (strength == "SD390")
            {
                if (hasHook == false)
                {
                    // SD390 has no value at Fc18 and returns 0, as SD490 does at Fc18 and Fc21.
                    // Callers should read 0 as "no entry".
                    if (fc == 18) return 0;
                    if (fc == 21) return 50 * dia;
                    if (24 <= fc && fc <= 27) return 45 * dia;
                    if (30 <= fc && fc <= 36) return 40 * dia;
                    if (39 <= fc && fc <= 45) return 40 * dia;
                    if (48 <= fc && fc <= 60) return 35 * dia;
                }
                else  // hasHook == true
                {
                    if (fc == 18) return 0;
                    if (fc == 21) return 35 * dia;
                    if (24 <= fc && fc <= 27) return 35 * dia;
                    if (30 <= fc && fc <= 36) return 30 * dia;
                    if (39 <= fc && fc <= 45) return 30 * dia;
                    if (48 <= fc && fc <= 60) return 25 * dia;
                }
            }
            else if (strength == "SD490")
            {
                if (hasHook == false)
                {
                    if (fc == 18) return 0;
                    if (fc == 21) return 0;
                    if (24 <= fc && fc <= 27) return 55 * dia;
                    if (30 <= fc && fc <= 36) return 50 * dia;
                    if (39 <= fc && fc <= 45) return 45 * dia;
                    if (48 <= fc && fc <= 60) return 40 * dia;
                }
                else  // hasHook == true
                {
                    if (fc == 18) return 0;
                    if (fc == 21) return 0;
                    if (24 <= fc && fc <= 27) return 40 * dia;
                    if (30 <= fc && fc <= 36) return 35 * dia;
                    if (39 <= fc && fc <= 45) return 35 * dia;
                    if (48 <= fc && fc <= 60) return 30 * dia;
                }
            }

            // Also reached for grades not handled above, such as SR235 or SD685, and for strengths
            // between bands.
            return 0;
        }
        /// <summary>
        /// barからstrengthを判定し、fcStringから梁主筋の重ね継ぎ手長さテーブル2を取得
        /// </summary>
        public static float GetL2(string bar, string strength, string fcString, bool hasHook = false)
        {
            // Same preparation as GetL1: plain numeric size, parsed Fc and size-based default
            // grade.
            float dia = Rcd.GetBarDiameter(bar, false);
            float fc = Convert.ToSingle(fcString.ToUpper().Replace("FC", ""));

            if (strength == string.Empty)
            {
                if (dia <= 16)
                    strength = "SD295";
                else if (dia <= 25)
                    strength = "SD345";
                else
                    strength = "SD390";
            }

            // The same Fc bands as GetL1 with smaller multiples. Example: GetL2("D13", "", "FC21")
            // resolves to SD295 and gives 35·13 = 455; with a hook it gives 25·13 = 325.
            if (strength == "SD295" || strength == "SD295A" || strength == "SD295B")
            {
                if (hasHook == false)
                {
                    if (fc == 18) return 40 * dia;
                    if (fc == 21) return 35 * dia;
                    if (24 <= fc && fc <= 27) return 30 * dia;
                    if (30 <= fc && fc <= 36) return 30 * dia;
                    if (39 <= fc && fc <= 45) return 25 * dia;
                    if (48 <= fc && fc <= 60) return 25 * dia;
                }
                else  // hasHook == true
                {
                    if (fc == 18) return 30 * dia;
                    if (fc == 21) return 25 * dia;
                    if (24 <= fc && fc <= 27) return 20 * dia;
                    if (30 <= fc && fc <= 36) return 20 * dia;
                    if (39 <= fc && fc <= 45) return 15 * dia;
                    if (48 <= fc && fc <= 60) return 15 * dia;
                }
            }
            else if (strength == "SD345")
            {
                if (hasHook == false)
                {
                    if (fc == 18) return 40 * dia;
                    if (fc == 21) return 35 * dia;
                    if (24 <= fc && fc <= 27) return 35 * dia;
                    if (30 <= fc && fc <= 36) return 30 * dia;
                    if (39 <= fc && fc <= 45) return 30 * dia;
                    if (48 <= fc && fc <= 60) return 25 * dia;
                }
                else  // hasHook == true
                {
                    if (fc == 18) return 30 * dia;
                    if (fc == 21) return 25 * dia;
                    if (24 <= fc && fc <= 27) return 25 * dia;
                    if (30 <= fc && fc <= 36) return 20 * dia;
                    if (39 <= fc && fc <= 45) return 20 * dia;
                    if (48 <= fc && fc <= 60) return 15 * dia;
                }
            }
            else if (strength == "SD390")
            {
                if (hasHook == false)
                {
                    // SD390 again has no value at Fc18 and returns 0.
                    if (fc == 18) return 0;
                    if (fc == 21) return 40 * dia;
                    if (24 <= fc && fc <= 27) return 40 * dia;
                    if (30 <= fc && fc <= 36) return 35 * dia;
                    if (39 <= fc && fc <= 45) return 35 * dia;
                    if (48 <= fc && fc <= 60) return 30 * dia;
                }
                else  // hasHook == true
                {
                    if (fc == 18) return 0;
                    if (fc == 21) return 30 * dia;
                    if (24 <= fc && fc <= 27) return 30 * dia;
                    if (30 <= fc && fc <= 36) return 25 * dia;
                    if (39 <= fc && fc <= 45) return 25 * dia;
                    if (48 <= fc && fc <= 60) return 20 * dia;
                }
            }
            else if (strength == "SD490")
            {
                if (hasHook == false)
                {
                    if (fc == 18) return 0;
                    if (fc == 21) return 0;
                    if (24 <= fc && fc <= 27) return 45 * dia;
                    if (30 <= fc && fc <= 36) return 40 * dia;
                    if (39 <= fc && fc <= 45) return 40 * dia;
                    if (48 <= fc && fc <= 60) return 35 * dia;
                }
                else  // hasHook == true
                {
                    if (fc == 18) return 0;
                    if (fc == 21) return 0;
                    if (24 <= fc && fc <= 27) return 35 * dia;
                    if (30 <= fc && fc <= 36) return 30 * dia;
                    if (39 <= fc && fc <= 45) return 30 * dia;
                    if (48 <= fc && fc <= 60) return 25 * dia;
                }
            }

            // Returns 0 for unhandled grades and for strengths outside the bands.
            return 0;
        }
        /// <summary>
        /// barからstrengthを判定し、梁・小梁またはスラブの主筋の支持点における定着長さ(下端側)を取得  // 歴史的経緯により下端主筋の定着長さを戻り値とする
        /// </summary>
        public static float GetL3(string bar, string strength, string fcString, string member, bool hasHook = false)
        {
            // Same preparation as GetL1, with an extra member string that selects the rule below.
            float dia = Rcd.GetBarDiameter(bar, false);
            float fc = Convert.ToSingle(fcString.ToUpper().Replace("FC", ""));

            if (strength == string.Empty)
            {
                if (dia <= 16)
                    strength = "SD295";
                else if (dia <= 25)
                    strength = "SD345";
                else
                    strength = "SD390";
            }

            // Unlike GetL1 and GetL2, any strength from 18 to 60 inclusive qualifies, so 22 or
            // 28.5 still gets a value; the value never depends on Fc inside this range.
            if (18 <= fc && fc <= 60)  // 1995年版建築物荒構造設計基準・同解説のp606に基づき、24を18に変更
            {
                // SD490 and any unlisted grade skip the member rules and return 0.
                if (strength == "SD295" || strength == "SD295A" || strength == "SD295B" || strength == "SD345" || strength == "SD390")
                {
                    // Beam type matched by exact text: 20d without a hook, 10d with one. D13 gives
                    // 260 or 130.
                    if (member == "小梁")  // 参照: 1995年版建築物の構造関係技術基準解説書
                    {
                        if (hasHook == false)
                            return 20 * dia;
                        else
                            return 10 * dia;
                    }
                    else if (member == "ｽﾗﾌﾞ" || member == "スラブ")  // 参照: 1995年版建築物の構造関係技術基準解説書(二重スラブは想定せず)
                    {
                        // Both the half-width and the full-width katakana spelling are accepted.
                        // Only the no-hook case returns here; a hooked slab bar falls through to
                        // 0.
                        if (hasHook == false)
                        {
                            // Takes the larger of 10d and 150: D10 gives 150 because 100 is below
                            // the floor, and D16 gives 160.
                            if (10 * dia >= 150)
                                return 10 * dia;
                            else
                                return 150;
                        }
                    }
                    // 梁の場合はゼロ
                }
            }

            // Reached for plain beams, other member names, hooked slab bars, unhandled grades and
            // Fc outside 18–60.
            return 0;
        }
        /// <summary>
        /// barからstrengthを判定し、fcStringから梁主筋の重ね継ぎ手長さテーブルaを取得
        /// </summary>
        public static float GetLa(string bar, string strength, string fcString)
        {
            // No hook option here; otherwise the same size, Fc and default-grade preparation as
            // GetL1.
            float dia = Rcd.GetBarDiameter(bar, false);
            float fc = Convert.ToSingle(fcString.ToUpper().Replace("FC", ""));

            if (strength == string.Empty)
            {
                if (dia <= 16)
                    strength = "SD295";
                else if (dia <= 25)
                    strength = "SD345";
                else
                    strength = "SD390";
            }

            // Multiples by grade over the same Fc bands. Example: GetLa("D22", "SD345", "FC27")
            // gives 20·22 = 440; SD390 at Fc18 and SD490 at Fc18 or Fc21 give 0.
            if (strength == "SD295" || strength == "SD295A" || strength == "SD295B")
            {
                if (fc == 18) return 20 * dia;
                if (fc == 21) return 15 * dia;
                if (24 <= fc && fc <= 27) return 15 * dia;
                if (30 <= fc && fc <= 36) return 15 * dia;
                if (39 <= fc && fc <= 45) return 15 * dia;
                if (48 <= fc && fc <= 60) return 15 * dia;
            }
            else if (strength == "SD345")
            {
                if (fc == 18) return 20 * dia;
                if (fc == 21) return 20 * dia;
                if (24 <= fc && fc <= 27) return 20 * dia;
                if (30 <= fc && fc <= 36) return 15 * dia;
                if (39 <= fc && fc <= 45) return 15 * dia;
                if (48 <= fc && fc <= 60) return 15 * dia;
            }
            else if (strength == "SD390")
            {
                if (fc == 18) return 0;
                if (fc == 21) return 20 * dia;
                if (24 <= fc && fc <= 27) return 20 * dia;
                if (30 <= fc && fc <= 36) return 20 * dia;
                if (39 <= fc && fc <= 45) return 15 * dia;
                if (48 <= fc && fc <= 60) return 15 * dia;
            }
            else if (strength == "SD490")
            {
                if (fc == 18) return 0;
                if (fc == 21) return 0;
                if (24 <= fc && fc <= 27) return 25 * dia;
                if (30 <= fc && fc <= 36) return 25 * dia;
                if (39 <= fc && fc <= 45) return 20 * dia;
                if (48 <= fc && fc <= 60) return 20 * dia;
            }

            // Returns 0 for unhandled grades and for strengths outside the bands.
            return 0;
        }
        /// <summary>
        /// barからstrengthを判定し、fcStringから梁主筋の重ね継ぎ手長さテーブルbを取得
        /// </summary>
        public static float GetLb(string bar, string strength, string fcString)
        {
            // Same preparation as GetLa: plain numeric size, parsed Fc and size-based default
            // grade.
            float dia = Rcd.GetBarDiameter(bar, false);
            float fc = Convert.ToSingle(fcString.ToUpper().Replace("FC", ""));

            if (strength == string.Empty)
            {
                if (dia <= 16)
                    strength = "SD295";
                else if (dia <= 25)
                    strength = "SD345";
                else
                    strength = "SD390";
            }

            // SD295 grades give 15d on every band. Example: GetLb("D13", "", "FC24") gives 15·13 =
            // 195.
            if (strength == "SD295" || strength == "SD295A" || strength == "SD295B")
            {
                if (fc == 18) return 15 * dia;
                if (fc == 21) return 15 * dia;
                if (24 <= fc && fc <= 27) return 15 * dia;
                if (30 <= fc && fc <= 36) return 15 * dia;
                if (39 <= fc && fc <= 45) return 15 * dia;
                if (48 <= fc && fc <= 60) return 15 * dia;
            }
            else if (strength == "SD345")
            {
                // SD345 gives 20d at Fc18 and Fc21 and 15d from 24 upward, so D19 at FC21 gives
                // 380.
                if (fc == 18) return 20 * dia;
                if (fc == 21) return 20 * dia;
                if (24 <= fc && fc <= 27) return 15 * dia;
                if (30 <= fc && fc <= 36) return 15 * dia;
                if (39 <= fc && fc <= 45) return 15 * dia;
                if (48 <= fc && fc <= 60) return 15 * dia;
            }
            else if (strength == "SD390")
            {
                if (fc == 18) return 0;
                if (fc == 21) return 20 * dia;
                if (24 <= fc && fc <= 27) return 20 * dia;
                if (30 <= fc && fc <= 36) return 15 * dia;
                if (39 <= fc && fc <= 45) return 15 * dia;
                if (48 <= fc && fc <= 60) return 15 * dia;
            }
            else if (strength == "SD490")
            {
                // SD490 returns 0 for every strength, including those inside the bands.
                return 0;
            }

            // Also reached for unhandled grades and for strengths between or outside the bands.
            return 0;
        }
    }
}
