/*
 * Holds an in-memory ST-Bridge structural model as plain mutable objects. It covers project-wide
 * settings with default reinforcement covers and spacings, nodes, axes, stories, joints with
 * flange and web plates, and column and beam members. Nearly every member is a private field
 * behind a get/set property with no validation, so any value a caller assigns is stored and read
 * back as given, including null, negative or out-of-range numbers. Objects link to one another
 * either by integer fields such as IdBottom, IdSection, JointIdStart and the int lists named
 * Nodes, or by direct references to default-bar, plate and section objects. The only computed
 * members are the column Kind, which picks a section by the Structure string, and the column and
 * beam offset points, which build a new StbPoint3D on each read.
 */
using System.Collections.Generic;

namespace SYRALIO
{
    /// <summary>
    /// ST-Bridge - StbCommon : StbCommonクラス
    /// </summary>
    public class StbCommon
    {
        /// <summary>
        /// Text fields start as string.Empty rather than null. A StbCommon made with the
        /// parameterless constructor can therefore be read, compared or concatenated without null
        /// checks, until a caller passes null to a setter.
        /// </summary>
        private string     m_ProjectName     = string.Empty;
        private string     m_AppName         = string.Empty;
        private string     m_AppVersion      = string.Empty;
        private string     m_ConvertAppName  = string.Empty;
        private string     m_ConvertAppVersion = string.Empty;
        /// <summary>
        /// Fc is held as a string, as it is on StbStory, StbColumn and StbBeam, so no parsing or
        /// range check is done on it in any of these classes.
        /// </summary>
        private string     m_Fc              = string.Empty;
        /// <summary>
        /// The global offsets and rotation start at 0.00. Nothing in this class applies them to
        /// nodes or members; they are only stored and returned.
        /// </summary>
        private double     m_GlobalOffsetX   = 0.00;
        private double     m_GlobalOffsetY   = 0.00;
        private double     m_GlobalOffsetZ   = 0.00;
        private double     m_GlobalRotation  = 0.00;
        /// <summary>
        /// Rebars and the five default-bar objects below are created eagerly, so they are non-null
        /// after either constructor. Callers can add rebars or set default covers straight away
        /// without allocating these objects first.
        /// </summary>
        private List<StbRebar> m_Rebars = new List<StbRebar>();
        private StbDeafultRcColumnBar m_RcColumnBar = new StbDeafultRcColumnBar();
        private StbDeafultRcBeamBar m_RcBeamBar = new StbDeafultRcBeamBar();
        private StbDeafultRcSlabBar m_RcSlabBar = new StbDeafultRcSlabBar();
        private StbDeafultRcWallBar m_RcWallBar = new StbDeafultRcWallBar();
        private StbDeafultRcFoundationBar m_RcFoundationBar = new StbDeafultRcFoundationBar();

        // ----------------------------------------------< コンストラクタ >
        public StbCommon() { }

        //- 初期化 ST-Bridgeデータを構築するIFC
        public StbCommon(string projectName, string appName, string appVersion)
        {
            // This constructor takes only the three identifying strings. ConvertAppName,
            // ConvertAppVersion, Fc, the offsets, the rotation and the default-bar objects all
            // keep their initial values.
            m_ProjectName = projectName;
            m_AppName     = appName;
            m_AppVersion  = appVersion;
        }

        // ------------------------------------------------< プロパティ >
        public string ProjectName
        {
            get { return m_ProjectName; }
            set { m_ProjectName = value; }
        }

        public string AppName
        {
            get { return m_AppName; }
            set { m_AppName = value; }
        }

        public string AppVersion
        {
            get { return m_AppVersion; }
            set { m_AppVersion = value; }
        }

        public string ConvertAppName
        {
            get { return m_ConvertAppName; }
            set { m_ConvertAppName = value; }
        }

        public string ConvertAppVersion
        {
            get { return m_ConvertAppVersion; }
            set { m_ConvertAppVersion = value; }
        }

        public string Fc
        {
            get { return m_Fc; }
            set { m_Fc = value; }
        }

        public double GlobalOffsetX
        {
            get { return m_GlobalOffsetX; }
            set { m_GlobalOffsetX = value; }
        }

        public double GlobalOffsetY
        {
            get { return m_GlobalOffsetY; }
            set { m_GlobalOffsetY = value; }
        }

        public double GlobalOffsetZ
        {
            get { return m_GlobalOffsetZ; }
            set { m_GlobalOffsetZ = value; }
        }

        public double GlobalRotation
        {
            get { return m_GlobalRotation; }
            set { m_GlobalRotation = value; }
        }

        /// <summary>
        /// The getter returns the list instance itself, so calling Add or Remove on the result
        /// changes this StbCommon. The setter replaces the whole list and stores null if it is
        /// given null, after which Rebars returns null.
        /// </summary>
        public List<StbRebar> Rebars
        {
            get { return m_Rebars; }
            set { m_Rebars = value; }
        }

        /// <summary>
        /// Each default-bar setter swaps the stored reference. Code that still holds the previous
        /// instance keeps editing an object this StbCommon no longer points to, so reread the
        /// property after assigning it.
        /// </summary>
        public StbDeafultRcColumnBar RcColumnBar
        {
            get { return m_RcColumnBar; }
            set { m_RcColumnBar = value; }
        }

        public StbDeafultRcBeamBar RcBeamBar
        {
            get { return m_RcBeamBar; }
            set { m_RcBeamBar = value; }
        }

        public StbDeafultRcSlabBar RcSlabBar
        {
            get { return m_RcSlabBar; }
            set { m_RcSlabBar = value; }
        }

        public StbDeafultRcWallBar RcWallBar
        {
            get { return m_RcWallBar; }
            set { m_RcWallBar = value; }
        }

        public StbDeafultRcFoundationBar RcFoundationBar
        {
            get { return m_RcFoundationBar; }
            set { m_RcFoundationBar = value; }
        }
    }

    // ------------------------------------------------< StbDefaults >
    /// <summary>
    /// ST-Bridge - StbDeafultRcColumnBar : 既定値-RC柱鉄筋クラス
    /// </summary>
    public class StbDeafultRcColumnBar 
    {
        /// <summary>
        /// All column defaults start at 0.00, 0 or empty. A zero stored here cannot be told apart
        /// from a value that was never set, because the class has no separate flag for absence.
        /// </summary>
        private double m_MainDepthCover  = 0.00;
        private double m_MainInterval    = 0.00;
        private double m_MainCenter      = 0.00;
        private double m_MainLengthToCenter = 0.00;
        /// <summary>
        /// SpacingBar is a free string stored beside the numeric pitch and counts. Nothing here
        /// checks that the bar string and the numbers describe the same arrangement.
        /// </summary>
        private string m_SpacingBar   = string.Empty;
        private double m_SpacingPitch = 0.00;
        /// <summary>
        /// The column defaults keep separate int counts for the two directions, SpacingNx and
        /// SpacingNy. The beam defaults carry a single SpacingN instead.
        /// </summary>
        private int m_SpacingNx  = 0;
        private int m_SpacingNy  = 0;

        // ----------------------------------------------< コンストラクタ >
        public StbDeafultRcColumnBar()
        {
        }
        public double MainDepthCover
        {
            get { return m_MainDepthCover; }
            set { m_MainDepthCover = value; }
        }

        public double MainInterval
        {
            get { return m_MainInterval; }
            set { m_MainInterval = value; }
        }

        public double MainCenter
        {
            get { return m_MainCenter; }
            set { m_MainCenter = value; }
        }

        public double MainLengthToCenter
        {
            get { return m_MainLengthToCenter; }
            set { m_MainLengthToCenter = value; }
        }

        public string SpacingBar
        {
            get { return m_SpacingBar; }
            set { m_SpacingBar = value; }
        }

        public double SpacingPitch
        {
            get { return m_SpacingPitch; }
            set { m_SpacingPitch = value; }
        }


        public int SpacingNx
        {
            get { return m_SpacingNx; }
            set { m_SpacingNx = value; }
        }


        public int SpacingNy
        {
            get { return m_SpacingNy; }
            set { m_SpacingNy = value; }
        }
    }

    /// <summary>
    /// ST-Bridge - StbDeafultRcBeamBar : 既定値-RC梁鉄筋クラス
    /// </summary>
    public class StbDeafultRcBeamBar 
    {
        /// <summary>
        /// Beam cover and center distances are split into side and top/bottom pairs. MainInterval
        /// and MainLengthToCenter are single values with no directional variants.
        /// </summary>
        private double m_MainDepthCoverSide      = 0.00;
        private double m_MainDepthCoverTopBottom = 0.00;
        private double m_MainInterval            = 0.00;
        private double m_MainCenterSide          = 0.00;
        private double m_MainCenterTopBottom     = 0.00;
        private double m_MainLengthToCenter      = 0.00;
        /// <summary>
        /// The web bar setting pairs a bar string with an int count, starting as empty and 0.
        /// Nothing ties WebN to the spacing values below.
        /// </summary>
        private string m_WebBar = string.Empty;
        private int m_WebN      = 0;
        private string m_SpacingBar   = string.Empty;
        private double m_SpacingPitch = 0.00;
        /// <summary>
        /// SpacingN is one count shared by the whole beam default, unlike the per-direction counts
        /// on StbDeafultRcColumnBar.
        /// </summary>
        private int m_SpacingN   = 0;

        // ----------------------------------------------< コンストラクタ >
        public StbDeafultRcBeamBar()
        {
        }

        // ----------------------------------------------< プロパティ >
        public double MainDepthCoverSide
        {
            get { return m_MainDepthCoverSide; }
            set { m_MainDepthCoverSide = value; }
        }

        public double MainDepthCoverTopBottom
        {
            get { return m_MainDepthCoverTopBottom; }
            set { m_MainDepthCoverTopBottom = value; }
        }

        public double MainInterval
        {
            get { return m_MainInterval; }
            set { m_MainInterval = value; }
        }

        public double MainCenterSide
        {
            get { return m_MainCenterSide; }
            set { m_MainCenterSide = value; }
        }

        public double MainCenterTopBottom
        {
            get { return m_MainCenterTopBottom; }
            set { m_MainCenterTopBottom = value; }
        }


        public double MainLengthToCenter
        {
            get { return m_MainLengthToCenter; }
            set { m_MainLengthToCenter = value; }
        }

        public string WebBar
        {
            get { return m_WebBar; }
            set { m_WebBar = value; }
        }

        public int WebN
        {
            get { return m_WebN; }
            set { m_WebN = value; }
        }

        public string SpacingBar
        {
            get { return m_SpacingBar; }
            set { m_SpacingBar = value; }
        }

        public double SpacingPitch
        {
            get { return m_SpacingPitch; }
            set { m_SpacingPitch = value; }
        }

        public int SpacingN
        {
            get { return m_SpacingN; }
            set { m_SpacingN = value; }
        }
    }

    /// <summary>
    /// ST-Bridge - StbDeafultRcSlabBar : 既定値-RCスラブ鉄筋クラス
    /// </summary>
    public class StbDeafultRcSlabBar 
    {
        /// <summary>
        /// The slab default carries only one cover value, starting at 0.00, with no split by face
        /// or direction.
        /// </summary>
        private double m_DepthCover = 0.00;

        // ----------------------------------------------< コンストラクタ >
        public StbDeafultRcSlabBar()
        {
        }

        // ----------------------------------------------< プロパティ >
        public double DepthCover
        {
            get { return m_DepthCover; }
            set { m_DepthCover = value; }
        }
    }

    /// <summary>
    /// ST-Bridge - StbDeafultRcWallBar : 既定値-RC壁鉄筋クラス
    /// </summary>
    public class StbDeafultRcWallBar 
    {
        /// <summary>
        /// The wall default holds a single cover value starting at 0.00, the same shape as the slab
        /// default.
        /// </summary>
        private double m_DepthCover = 0.00;

        // ----------------------------------------------< コンストラクタ >
        public StbDeafultRcWallBar() { }

        // ----------------------------------------------< プロパティ >
        public double DepthCover
        {
            get { return m_DepthCover; }
            set { m_DepthCover = value; }
        }
    }

    /// <summary>
    /// ST-Bridge - StbDeafultRcFoundationBar : 既定値-RC基礎鉄筋クラス
    /// </summary>
    public class StbDeafultRcFoundationBar 
    {
        /// <summary>
        /// The foundation default likewise holds one cover value starting at 0.00, the only field
        /// this class has.
        /// </summary>
        private double m_DepthCover = 0.00;

        // ----------------------------------------------< コンストラクタ >
        public StbDeafultRcFoundationBar()
        {
        }

        // ----------------------------------------------< プロパティ >
        public double DepthCover
        {
            get { return m_DepthCover; }
            set { m_DepthCover = value; }
        }
    }

    // -------------------------------------------------< 接点クラス >
    /// <summary>
    /// ST-Bridge - StbNode : 接点クラス
    /// </summary>
    public class StbNode 
    {
        /// <summary>
        /// Only Id, the coordinates and Kind are set by the constructor. Guid stays empty and
        /// IdMember stays 0 until a caller assigns them.
        /// </summary>
        private int m_Id   = 0;
        private string m_Guid = string.Empty;
        private double m_X    = 0.00;
        private double m_Y    = 0.00;
        private double m_Z    = 0.00;
        private string m_Kind = string.Empty;
        private int m_IdMember = 0;

        //- 初期化 接点を生成するIFC
        public StbNode(int id, double x, double y, double z, string kind)
        {
            // Coordinates are stored exactly as passed, with no rounding or offset, so StbCommon's
            // global offsets are not applied here.
            m_Id = id;
            m_X = x;
            m_Y = y;
            m_Z = z;
            m_Kind = kind;
        }

        // ------------------------------------------------< プロパティ >
        public int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        public string Guid
        {
            get { return m_Guid; }
            set { m_Guid = value; }
        }

        public double X
        {
            get { return m_X; }
            set { m_X = value; }
        }

        public double Y
        {
            get { return m_Y; }
            set { m_Y = value; }
        }

        public double Z
        {
            get { return m_Z; }
            set { m_Z = value; }
        }

        public string Kind
        {
            get { return m_Kind; }
            set { m_Kind = value; }
        }

        public int IdMember
        {
            get { return m_IdMember; }
            set { m_IdMember = value; }
        }
    }

    // -------------------------------------------------< 通芯クラス >
    /// <summary>
    /// ST-Bridge - StbAxis : 通芯クラス
    /// </summary>
    public class StbAxis
    {
        /// <summary>
        /// An axis is created with an id, a name and a distance. Guid starts empty and Nodes starts
        /// as an empty list.
        /// </summary>
        private int    m_Id       = 0;
        private string m_Guid     = string.Empty;
        private string m_Name     = string.Empty;
        private double m_Distance = 0.00;
        /// <summary>
        /// Nodes holds bare integers, not StbNode objects. Changing a node's Id elsewhere does not
        /// update this list, and duplicates are kept if they are added.
        /// </summary>
        private List<int> m_Nodes = new List<int>();

        //- 初期化 通芯を生成するIFC
        public StbAxis(int id, string name, double distance)
        {
            m_Id = id;
            m_Name = name;
            m_Distance = distance;
        }


        // ------------------------------------------------< プロパティ >
        public int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        public string Guid
        {
            get { return m_Guid; }
            set { m_Guid = value; }
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public double Distance
        {
            get { return m_Distance; }
            set { m_Distance = value; }
        }

        /// <summary>
        /// The getter returns the list itself, so adding to the result changes this axis. The
        /// setter replaces it, and can set it to null.
        /// </summary>
        public List<int> Nodes
        {
            get { return m_Nodes; }
            set { m_Nodes = value; }
        }
    }

    // -------------------------------------------------< 階クラス >
    /// <summary>
    /// ST-Bridge - StbStory : 階クラス
    /// </summary>
    public class StbStory 
    {
        /// <summary>
        /// A story is created with an id, a name, a height and a kind. Guid, IdDependence, Fc and
        /// Nodes keep the initial values shown here.
        /// </summary>
        private int    m_Id          = 0;
        private string m_Guid        = string.Empty;
        private string m_Name        = string.Empty;
        private double m_Height      = 0.00;
        private string m_Kind        = string.Empty;
        /// <summary>
        /// IdDependence defaults to 0. It is an int field with no reference to another StbStory
        /// object, so any link it expresses is resolved by the caller.
        /// </summary>
        private int    m_IdDependence = 0;
        private string m_Fc          = string.Empty;
        /// <summary>
        /// Like StbAxis, a story keeps its own List&lt;int&gt; created empty. The getter exposes
        /// that instance for direct editing.
        /// </summary>
        private List<int> m_Nodes    = new List<int>();

        //- 初期化 階を生成するIFC
        public StbStory(int id, string name, double height, string kind)
        {
            m_Id = id;
            m_Name = name;
            m_Height = height;
            m_Kind = kind;
        }

        // ------------------------------------------------< プロパティ >
        public int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        public string Guid
        {
            get { return m_Guid; }
            set { m_Guid = value; }
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public double Height
        {
            get { return m_Height; }
            set { m_Height = value; }
        }

        public string Kind
        {
            get { return m_Kind; }
            set { m_Kind = value; }
        }

        public int IdDependence
        {
            get { return m_IdDependence; }
            set { m_IdDependence = value; }
        }

        public string Fc
        {
            get { return m_Fc; }
            set { m_Fc = value; }
        }

        public List<int> Nodes
        {
            get { return m_Nodes; }
            set { m_Nodes = value; }
        }
    }

    // -------------------------------------------------< 継手クラス >
    /// <summary>
    /// ST-Bridge - StbJoint : 継手クラス
    /// </summary>
    public class StbJoint 
    {
        /// <summary>
        /// A joint is created with only its Type string and Id. Every other field, including all
        /// plate slots, keeps its initializer value.
        /// </summary>
        private string   m_Type             = string.Empty;
        private int      m_Id               = 0;
        private string   m_Guid             = string.Empty;
        private string   m_Name             = string.Empty;
        private string   m_Mark             = string.Empty;
        private string   m_StrengthPlate    = string.Empty;
        private string   m_StrengthBolt     = string.Empty;
        private string   m_Bolt             = string.Empty;
        /// <summary>
        /// Clearance starts at 10.00, the only nonzero numeric default in StbJoint. A joint read
        /// back without this value having been set reports 10.00, not 0.
        /// </summary>
        private double   m_Clearance        = 10.00;
        private double   m_OffsetT          = 0.00;
        private double   m_OffsetHx         = 0.00;
        private double   m_OffsetHy         = 0.00;
        /// <summary>
        /// All eight plate slots start as null and no constructor fills them. Code reading FrangeH
        /// through WebYShort must check each one for null, and any mix of filled and empty slots is
        /// possible.
        /// </summary>
        private StbJointFrangePlate m_FrangeH = null;
        private StbJointFrangePlate m_FrangeT = null;
        private StbJointFrangePlate m_FrangeX = null;
        private StbJointFrangePlate m_FrangeY = null;
        private StbJointWebPlate    m_WebH = null;
        private StbJointWebPlate    m_WebT = null;
        private StbJointWebPlate    m_WebHLong = null;
        private StbJointWebPlate    m_WebHShort = null;
        private StbJointWebPlate    m_WebXLong = null;
        private StbJointWebPlate    m_WebXShort = null;
        private StbJointWebPlate    m_WebYLong = null;
        private StbJointWebPlate    m_WebYShort = null;

        // ------------------------------------------------< コンストラクタ >
        public StbJoint(string type, int id)
        {
            // Type is a free string. Nothing in this class ties its value to which plate
            // properties are expected to be filled.
            m_Type = type;
            m_Id = id;
        }

        // ------------------------------------------------------< プロパティ >
        public string Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        public int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        public string Guid
        {
            get { return m_Guid; }
            set { m_Guid = value; }
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public string Mark
        {
            get { return m_Mark; }
            set { m_Mark = value; }
        }

        public string StrengthPlate
        {
            get { return m_StrengthPlate; }
            set { m_StrengthPlate = value; }
        }

        public string StrengthBolt
        {
            get { return m_StrengthBolt; }
            set { m_StrengthBolt = value; }
        }

        public string Bolt
        {
            get { return m_Bolt; }
            set { m_Bolt = value; }
        }

        public double Clearance
        {
            get { return m_Clearance; }
            set { m_Clearance = value; }
        }

        public double OffsetT
        {
            get { return m_OffsetT; }
            set { m_OffsetT = value; }
        }

        public double OffsetHx
        {
            get { return m_OffsetHx; }
            set { m_OffsetHx = value; }
        }

        public double OffsetHy
        {
            get { return m_OffsetHy; }
            set { m_OffsetHy = value; }
        }

        /// <summary>
        /// Plate setters store references. Later edits to a StbJointFrangePlate show up through
        /// every joint or slot that holds that same object.
        /// </summary>
        public StbJointFrangePlate FrangeH
        {
            get { return m_FrangeH; }
            set { m_FrangeH = value; }
        }

        public StbJointFrangePlate FrangeT
        {
            get { return m_FrangeT; }
            set { m_FrangeT = value; }
        }

        public StbJointFrangePlate FrangeX
        {
            get { return m_FrangeX; }
            set { m_FrangeX = value; }
        }

        public StbJointFrangePlate FrangeY
        {
            get { return m_FrangeY; }
            set { m_FrangeY = value; }
        }

        /// <summary>
        /// Web plate slots behave like the flange slots: they hold references, may be null, and may
        /// point to a shared StbJointWebPlate.
        /// </summary>
        public StbJointWebPlate WebH
        {
            get { return m_WebH; }
            set { m_WebH = value; }
        }

        public StbJointWebPlate WebT
        {
            get { return m_WebT; }
            set { m_WebT = value; }
        }

        public StbJointWebPlate WebHLong
        {
            get { return m_WebHLong; }
            set { m_WebHLong = value; }
        }

        public StbJointWebPlate WebHShort
        {
            get { return m_WebHShort; }
            set { m_WebHShort = value; }
        }

        public StbJointWebPlate WebXLong
        {
            get { return m_WebXLong; }
            set { m_WebXLong = value; }
        }

        public StbJointWebPlate WebXShort
        {
            get { return m_WebXShort; }
            set { m_WebXShort = value; }
        }

        public StbJointWebPlate WebYLong
        {
            get { return m_WebYLong; }
            set { m_WebYLong = value; }
        }

        public StbJointWebPlate WebYShort
        {
            get { return m_WebYShort; }
            set { m_WebYShort = value; }
        }
    }

    /// <summary>
    /// ST-Bridge - StbJointFrangePlate : 継手フランジプレートクラス
    /// </summary>
    public class StbJointFrangePlate 
    {
        /// <summary>
        /// IsZigzag defaults to false, and every count and distance starts at zero. The values nf,
        /// mf, g1, g2, p, e1 and e2 are stored as given, with no check against each other or
        /// against the plate dimensions.
        /// </summary>
        private bool   m_IsZigzag = false;
        private int    m_nf       = 0;
        private int    m_mf       = 0;
        private double m_g1       = 0.00;
        private double m_g2       = 0.00;
        private double m_p        = 0.00;
        private double m_e1       = 0.00;
        private double m_e2       = 0.00;
        /// <summary>
        /// Outside and inside plates each carry a thickness, width and length starting at 0.00. An
        /// inside plate with all zeros is indistinguishable from one that was never set.
        /// </summary>
        private double m_OutsideThickness = 0.00;
        private double m_OutsideWidth     = 0.00;
        private double m_OutsideLength    = 0.00;
        private double m_InsideThickness  = 0.00;
        private double m_InsideWidth      = 0.00;
        private double m_InsideLength     = 0.00;

        // ------------------------------------------------< コンストラクタ >
        public StbJointFrangePlate() { }

        // ------------------------------------------------------< プロパティ >
        public bool IsZigzag
        {
            get { return m_IsZigzag; }
            set { m_IsZigzag = value; }
        }

        public int nf
        {
            get { return m_nf; }
            set { m_nf = value; }
        }

        public int mf
        {
            get { return m_mf; }
            set { m_mf = value; }
        }

        public double g1
        {
            get { return m_g1; }
            set { m_g1 = value; }
        }

        public double g2
        {
            get { return m_g2; }
            set { m_g2 = value; }
        }

        public double p
        {
            get { return m_p; }
            set { m_p = value; }
        }

        public double e1
        {
            get { return m_e1; }
            set { m_e1 = value; }
        }

        public double e2
        {
            get { return m_e2; }
            set { m_e2 = value; }
        }

        public double OutsideThickness
        {
            get { return m_OutsideThickness; }
            set { m_OutsideThickness = value; }
        }

        public double OutsideWidth
        {
            get { return m_OutsideWidth; }
            set { m_OutsideWidth = value; }
        }

        public double OutsideLength
        {
            get { return m_OutsideLength; }
            set { m_OutsideLength = value; }
        }

        public double InsideThickness
        {
            get { return m_InsideThickness; }
            set { m_InsideThickness = value; }
        }

        public double InsideWidth
        {
            get { return m_InsideWidth; }
            set { m_InsideWidth = value; }
        }

        public double InsideLength
        {
            get { return m_InsideLength; }
            set { m_InsideLength = value; }
        }
    }

    /// <summary>
    /// ST-Bridge - StbJointWebPlate : 継手ウェブプレートクラス
    /// </summary>
    public class StbJointWebPlate 
    {
        /// <summary>
        /// Web plate counts mw and nw are ints, and pc, pl, e1 and e2 are doubles, all starting at
        /// zero. No relation among them is enforced.
        /// </summary>
        private int    m_mw        = 0;
        private int    m_nw        = 0;
        private double m_pc        = 0.00;
        private double m_pl        = 0.00;
        private double m_e1        = 0.00;
        private double m_e2        = 0.00;
        /// <summary>
        /// Thickness, width and length describe a single plate here, unlike the outside and inside
        /// pair on StbJointFrangePlate.
        /// </summary>
        private double m_Thickness = 0.00;
        private double m_Width     = 0.00;
        private double m_Length    = 0.00;

        // ------------------------------------------------< コンストラクタ >
        public StbJointWebPlate() { }

        // ------------------------------------------------------< プロパティ >
        public int mw
        {
            get { return m_mw; }
            set { m_mw = value; }
        }

        public int nw
        {
            get { return m_nw; }
            set { m_nw = value; }
        }

        public double pc
        {
            get { return m_pc; }
            set { m_pc = value; }
        }
        public double pl
        {
            get { return m_pl; }
            set { m_pl = value; }
        }

        public double e1
        {
            get { return m_e1; }
            set { m_e1 = value; }
        }

        public double e2
        {
            get { return m_e2; }
            set { m_e2 = value; }
        }

        public double Thickness
        {
            get { return m_Thickness; }
            set { m_Thickness = value; }
        }

        public double Width
        {
            get { return m_Width; }
            set { m_Width = value; }
        }

        public double Length
        {
            get { return m_Length; }
            set { m_Length = value; }
        }
    }

    // -------------------------------------------------< 柱クラス >
    /// <summary>
    /// ST-Bridge - StbColumn : 柱クラス
    /// </summary>
    public class StbColumn 
    {
        private int    m_Id       = 0;
        private string m_Guid     = string.Empty;
        private string m_Name     = string.Empty;
        private int    m_IdBottom = 0;
        private int    m_IdTop    = 0;
        private double m_Rotate   = 0.00;
        private int    m_IdSection = 0;
        /// <summary>
        /// Structure decides which section Kind reads. Exactly "RC" selects SectionRc; any other
        /// string, including the empty default, selects SectionS.
        /// </summary>
        private string m_Structure = string.Empty;
        private string m_Fc = string.Empty;
        private double m_OffsetBottomX = 0.00;
        private double m_OffsetBottomY = 0.00;
        private double m_OffsetBottomZ = 0.00;
        private double m_OffsetTopX    = 0.00;
        private double m_OffsetTopY    = 0.00;
        private double m_OffsetTopZ    = 0.00;
        private double m_AddStartX    = 0.00;
        private double m_AddEndX      = 0.00;
        private double m_AddStartY    = 0.00;
        private double m_AddEndY      = 0.00;
        /// <summary>
        /// End conditions default to "FIX" and joint kinds to "WELD". A column built from the
        /// constructor alone therefore reports these strings rather than empty ones.
        /// </summary>
        private string m_ConditionBottom  = "FIX";
        private string m_ConditionTop     = "FIX";
        private double m_JointBottom      = 0.00;
        private double m_JointTop         = 0.00;
        private string m_KindJointBottom  = "WELD";
        private string m_KindJointTop     = "WELD";
        private int    m_JointIdBottom    = 0;
        private int    m_JointIdTop       = 0;
        /// <summary>
        /// Both section references start null and neither constructor argument sets them. The
        /// section matching Structure must be assigned before Kind is read.
        /// </summary>
        private StbSecColumnRc m_SectionRc = null;
        private StbSecColumnS m_SectionS   = null;

        //- 初期化
        public StbColumn(int id, string name, int idBottom, int idTop, int idSection, string structure)
        {
            // Only id, name, the two end ids, the section id and Structure are taken here.
            // StbColumn has no parameterless constructor, so every instance starts with these six
            // values.
            m_Id = id;
            m_Name = name;
            m_IdBottom = idBottom;
            m_IdTop = idTop;
            m_IdSection = idSection;
            m_Structure = structure;
        }

        // ------------------------------------------------------< プロパティ >
        public int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        public string Guid
        {
            get { return m_Guid; }
            set { m_Guid = value; }
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        /// <summary>
        /// Kind is read-only and is computed on every read. The comparison with "RC" is an ordinal,
        /// case-sensitive string equality, so "rc" or "RC " falls to the S branch. For example,
        /// Structure "RC" with SectionRc set returns SectionRc.Kind, while Structure "S" with only
        /// SectionRc set reads a null SectionS and throws NullReferenceException.
        /// </summary>
        public string Kind
        {
            get
            {
                if (m_Structure == "RC")
                    return m_SectionRc.Kind;
                else
                    return m_SectionS.Kind;
            }
        }
        public int IdBottom
        {
            get { return m_IdBottom; }
            set { m_IdBottom = value; }
        }

        public int IdTop
        {
            get { return m_IdTop; }
            set { m_IdTop = value; }
        }

        public double Rotate
        {
            get { return m_Rotate; }
            set { m_Rotate = value; }
        }

        public int IdSection
        {
            get { return m_IdSection; }
            set { m_IdSection = value; }
        }

        public string Structure
        {
            get { return m_Structure; }
            set { m_Structure = value; }
        }

        public string Fc
        {
            get { return m_Fc; }
            set { m_Fc = value; }
        }

        public double OffsetBottomX
        {
            get { return m_OffsetBottomX; }
            set { m_OffsetBottomX = value; }
        }

        public double OffsetBottomY
        {
            get { return m_OffsetBottomY; }
            set { m_OffsetBottomY = value; }
        }

        public double OffsetBottomZ
        {
            get { return m_OffsetBottomZ; }
            set { m_OffsetBottomZ = value; }
        }

        public double OffsetTopX
        {
            get { return m_OffsetTopX; }
            set { m_OffsetTopX = value; }
        }

        public double OffsetTopY
        {
            get { return m_OffsetTopY; }
            set { m_OffsetTopY = value; }
        }

        public double OffsetTopZ
        {
            get { return m_OffsetTopZ; }
            set { m_OffsetTopZ = value; }
        }

        /// <summary>
        /// A new StbPoint3D is built from the three bottom offsets on every read. Changing the
        /// returned point does not write back into OffsetBottomX, OffsetBottomY or OffsetBottomZ,
        /// so set those scalar properties instead.
        /// </summary>
        public StbPoint3D OffsetBottom
        {
            get { return new StbPoint3D(m_OffsetBottomX, m_OffsetBottomY, m_OffsetBottomZ, false); }
        }

        /// <summary>
        /// The top point is rebuilt on each read in the same way, from OffsetTopX, OffsetTopY and
        /// OffsetTopZ.
        /// </summary>
        public StbPoint3D OffsetTop
        {
            get { return new StbPoint3D(m_OffsetTopX, m_OffsetTopY, m_OffsetTopZ, false); }
        }

        /// <summary>
        /// The four Add values start at 0.00 and are stored independently of the section and the
        /// offsets. Nothing here combines them with any other dimension.
        /// </summary>
        public double AddStartX
        {
            get { return m_AddStartX; }
            set { m_AddStartX = value; }
        }

        public double AddEndX
        {
            get { return m_AddEndX; }
            set { m_AddEndX = value; }
        }

        public double AddStartY
        {
            get { return m_AddStartY; }
            set { m_AddStartY = value; }
        }

        public double AddEndY
        {
            get { return m_AddEndY; }
            set { m_AddEndY = value; }
        }

        public string ConditionBottom
        {
            get { return m_ConditionBottom; }
            set { m_ConditionBottom = value; }
        }

        public string ConditionTop
        {
            get { return m_ConditionTop; }
            set { m_ConditionTop = value; }
        }

        /// <summary>
        /// JointBottom is a double and JointIdBottom is an int. Both are stored independently of
        /// KindJointBottom, and nothing here keeps the three consistent.
        /// </summary>
        public double JointBottom
        {
            get { return m_JointBottom; }
            set { m_JointBottom = value; }
        }

        public double JointTop
        {
            get { return m_JointTop; }
            set { m_JointTop = value; }
        }

        public string KindJointBottom
        {
            get { return m_KindJointBottom; }
            set { m_KindJointBottom = value; }
        }

        public string KindJointTop
        {
            get { return m_KindJointTop; }
            set { m_KindJointTop = value; }
        }

        public int JointIdBottom
        {
            get { return m_JointIdBottom; }
            set { m_JointIdBottom = value; }
        }

        public int JointIdTop
        {
            get { return m_JointIdTop; }
            set { m_JointIdTop = value; }
        }

        /// <summary>
        /// Assigning a section does not change Structure. Kind keeps choosing by the Structure
        /// string, even if only the other section has been set.
        /// </summary>
        public StbSecColumnRc SectionRc
        {
            get { return m_SectionRc; }
            set { m_SectionRc = value; }
        }

        public StbSecColumnS SectionS
        {
            get { return m_SectionS; }
            set { m_SectionS = value; }
        }
    }

    // -------------------------------------------------< 梁クラス >
    /// <summary>
    /// ST-Bridge - StbBeam : 梁クラス
    /// </summary>
    public class StbBeam 
    {
        private int    m_Id       = 0;
        private string m_Guid     = string.Empty;
        private string m_Name     = string.Empty;
        private int    m_IdStart  = 0;
        private int    m_IdEnd    = 0;
        private double m_Rotate   = 0.00;
        private int    m_IdSection = 0;
        /// <summary>
        /// IoStart and IoEnd start as empty strings. Unlike the end conditions, they have no
        /// nonempty default.
        /// </summary>
        private string m_IoStart   = string.Empty;
        private string m_IoEnd     = string.Empty;
        private string m_Structure = string.Empty;
        /// <summary>
        /// IsFoundation is set only through the second constructor or its setter. The parameterless
        /// constructor leaves it false.
        /// </summary>
        private bool   m_IsFoundation = false;
        private string m_Fc        = string.Empty;
        private double m_OffsetStartX = 0.00;
        private double m_OffsetStartY = 0.00;
        private double m_OffsetStartZ = 0.00;
        private double m_OffsetEndX   = 0.00;
        private double m_OffsetEndY   = 0.00;
        private double m_OffsetEndZ   = 0.00;
        /// <summary>
        /// The four Add values default to 0.00 and are kept apart from the section sizes, so any
        /// enlargement they describe is applied by the caller.
        /// </summary>
        private double m_AddTop    = 0.00;
        private double m_AddBottom = 0.00;
        private double m_AddRight  = 0.00;
        private double m_AddLeft   = 0.00;
        /// <summary>
        /// End conditions default to "FIX", matching StbColumn, so a beam built either way reports
        /// "FIX" at both ends until changed.
        /// </summary>
        private string m_ConditionStart = "FIX";
        private string m_ConditionEnd   = "FIX";
        /// <summary>
        /// Haunch and joint lengths start at 0.00, and each is stored apart from its kind string. A
        /// nonzero HaunchStart is kept even if KindHaunchStart is later changed.
        /// </summary>
        private double m_HaunchStart     = 0.00;
        private double m_HaunchEnd       = 0.00;
        private double m_JointStart      = 0.00;
        private double m_JointEnd        = 0.00;
        /// <summary>
        /// Haunch kinds default to "SLOPE", TypeHaunchH to "BOTH" and TypeHaunchV to "BOTTOM".
        /// These are plain strings with no check against any fixed set.
        /// </summary>
        private string m_KindHaunchStart = "SLOPE";
        private string m_KindHaunchEnd   = "SLOPE";
        private string m_TypeHaunchH     = "BOTH";
        private string m_TypeHaunchV     = "BOTTOM";
        /// <summary>
        /// Joint kinds default to "WELD", and JointIdStart and JointIdEnd default to 0.
        /// </summary>
        private string m_KindJointStart  = "WELD";
        private string m_KindJointEnd    = "WELD";
        private int    m_JointIdStart    = 0;
        private int    m_JointIdEnd      = 0;
        /// <summary>
        /// SecType starts as the string "1断面". It has no link to which of SectionRc or SectionS is
        /// filled.
        /// </summary>
        private string m_SecType         = "1断面";
        /// <summary>
        /// Both section references start null. StbBeam has no Kind property like StbColumn's, so
        /// nothing in this class reads them.
        /// </summary>
        private StbSecBeamRc m_SectionRc = null;
        private StbSecBeamS m_SectionS = null;

        /// <summary>
        /// The parameterless constructor leaves every field at its initializer: Id 0, empty Name
        /// and Structure, IsFoundation false, and the string defaults above. StbColumn offers no
        /// such constructor.
        /// </summary>
        public StbBeam()
        {

        }

        //- 初期化
        public StbBeam(int id, string name, int idStart, int idEnd, int idSection, string structure, bool isFoundation)
        {
            // This constructor sets the identity, end ids, section id, Structure and IsFoundation.
            // Offsets, haunches, joints and sections keep their defaults.
            m_Id = id;
            m_Name = name;
            m_IdStart = idStart;
            m_IdEnd = idEnd;
            m_IdSection = idSection;
            m_Structure = structure;
            m_IsFoundation = isFoundation;
        }

        // ------------------------------------------------------< プロパティ >
        public int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        public string Guid
        {
            get { return m_Guid; }
            set { m_Guid = value; }
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public int IdStart
        {
            get { return m_IdStart; }
            set { m_IdStart = value; }
        }

        public int IdEnd
        {
            get { return m_IdEnd; }
            set { m_IdEnd = value; }
        }

        public double Rotate
        {
            get { return m_Rotate; }
            set { m_Rotate = value; }
        }

        public int IdSection
        {
            get { return m_IdSection; }
            set { m_IdSection = value; }
        }

        public string IoStart
        {
            get { return m_IoStart; }
            set { m_IoStart = value; }
        }

        public string IoEnd
        {
            get { return m_IoEnd; }
            set { m_IoEnd = value; }
        }

        public string Structure
        {
            get { return m_Structure; }
            set { m_Structure = value; }
        }

        public bool IsFoundation
        {
            get { return m_IsFoundation; }
            set { m_IsFoundation = value; }
        }

        public string Fc
        {
            get { return m_Fc; }
            set { m_Fc = value; }
        }

        public double OffsetStartX
        {
            get { return m_OffsetStartX; }
            set { m_OffsetStartX = value; }
        }

        public double OffsetStartY
        {
            get { return m_OffsetStartY; }
            set { m_OffsetStartY = value; }
        }

        public double OffsetStartZ
        {
            get { return m_OffsetStartZ; }
            set { m_OffsetStartZ = value; }
        }

        public double OffsetEndX
        {
            get { return m_OffsetEndX; }
            set { m_OffsetEndX = value; }
        }

        public double OffsetEndY
        {
            get { return m_OffsetEndY; }
            set { m_OffsetEndY = value; }
        }

        public double OffsetEndZ
        {
            get { return m_OffsetEndZ; }
            set { m_OffsetEndZ = value; }
        }

        /// <summary>
        /// A new StbPoint3D is built from the start offsets on each read. Edits to the returned
        /// point do not reach OffsetStartX, OffsetStartY or OffsetStartZ.
        /// </summary>
        public StbPoint3D OffsetStart
        {
            get { return new StbPoint3D(m_OffsetStartX, m_OffsetStartY, m_OffsetStartZ, false); }
        }

        /// <summary>
        /// The end point is rebuilt the same way from the three end offsets each time it is read.
        /// </summary>
        public StbPoint3D OffsetEnd
        {
            get { return new StbPoint3D(m_OffsetEndX, m_OffsetEndY, m_OffsetEndZ, false); }
        }

        public double AddTop
        {
            get { return m_AddTop; }
            set { m_AddTop = value; }
        }

        public double AddBottom
        {
            get { return m_AddBottom; }
            set { m_AddBottom = value; }
        }

        public double AddRight
        {
            get { return m_AddRight; }
            set { m_AddRight = value; }
        }

        public double AddLeft
        {
            get { return m_AddLeft; }
            set { m_AddLeft = value; }
        }

        public string ConditionStart
        {
            get { return m_ConditionStart; }
            set { m_ConditionStart = value; }
        }

        public string ConditionEnd
        {
            get { return m_ConditionEnd; }
            set { m_ConditionEnd = value; }
        }

        public double HaunchStart
        {
            get { return m_HaunchStart; }
            set { m_HaunchStart = value; }
        }

        public double HaunchEnd
        {
            get { return m_HaunchEnd; }
            set { m_HaunchEnd = value; }
        }

        public double JointStart
        {
            get { return m_JointStart; }
            set { m_JointStart = value; }
        }

        public double JointEnd
        {
            get { return m_JointEnd; }
            set { m_JointEnd = value; }
        }

        public string KindHaunchStart
        {
            get { return m_KindHaunchStart; }
            set { m_KindHaunchStart = value; }
        }

        public string KindHaunchEnd
        {
            get { return m_KindHaunchEnd; }
            set { m_KindHaunchEnd = value; }
        }

        public string TypeHaunchH
        {
            get { return m_TypeHaunchH; }
            set { m_TypeHaunchH = value; }
        }

        public string TypeHaunchV
        {
            get { return m_TypeHaunchV; }
            set { m_TypeHaunchV = value; }
        }

        public string KindJointStart
        {
            get { return m_KindJointStart; }
            set { m_KindJointStart = value; }
        }

        public string KindJointEnd
        {
            get { return m_KindJointEnd; }
            set { m_KindJointEnd = value; }
        }

        public int JointIdStart
        {
            get { return m_JointIdStart; }
            set { m_JointIdStart = value; }
        }

        public int JointIdEnd
        {
            get { return m_JointIdEnd; }
            set { m_JointIdEnd = value; }
        }

        public string SecType
        {
            get { return m_SecType; }
            set { m_SecType = value; }
        }

        /// <summary>
        /// The RC and S section setters store references without checking Structure. Both may be
        /// filled at once, or neither.
        /// </summary>
        public StbSecBeamRc SectionRc
        {
            get { return m_SectionRc; }
            set { m_SectionRc = value; }
        }

        public StbSecBeamS SectionS
        {
            get { return m_SectionS; }
            set { m_SectionS = value; }
        }
    }
}
