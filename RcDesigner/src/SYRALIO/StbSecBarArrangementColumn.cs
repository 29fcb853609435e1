/*
 * Describes one column's bar layout: five bar objects plus counts and pitches for main, second
 * main, axial, band and spacing bars. The bar fields start as new StbRebar objects, so a fresh
 * instance has its own bars until a caller assigns others. The two constructors fill different
 * sets of counts, per-side counts with a total in one and single totals in the other. Whatever a
 * constructor leaves out stays zero. No property computes one count from others or checks them.
 */
namespace SYRALIO
{
    public class StbSecBarArrangementColumn
    {
        private string m_Shape = string.Empty;
        /// <summary>
        /// Field initializers run before any constructor body, so each instance first gets its own
        /// five StbRebar objects. Both constructors then replace MainBar and BandBar with whatever
        /// is passed in.
        /// </summary>
        private StbRebar m_MainBar = new StbRebar();
        /// <summary>
        /// No constructor sets Main2ndBar, AxialBar or SpacingBar, so they keep their own fresh
        /// objects until a setter replaces them.
        /// </summary>
        private StbRebar m_Main2ndBar = new StbRebar();
        private StbRebar m_AxialBar = new StbRebar();
        private StbRebar m_BandBar = new StbRebar();
        private StbRebar m_SpacingBar = new StbRebar();
        /// <summary>
        /// The X1, X2, Y1 and Y2 counts are independent fields. The per-side constructor fills only
        /// X1 and Y1, leaving X2, Y2 and all second-main counts at zero.
        /// </summary>
        private int m_NofMainX1 = 0;
        private int m_NofMainX2 = 0;
        private int m_NofMainY1 = 0;
        private int m_NofMainY2 = 0;
        private int m_Nof2ndMainX1 = 0;
        private int m_Nof2ndMainX2 = 0;
        private int m_Nof2ndMainY1 = 0;
        private int m_Nof2ndMainY2 = 0;
        /// <summary>
        /// NofMain and TotalMain are separate values set by different constructors, and neither is
        /// derived from the per-side counts. So one of the two stays zero depending on the
        /// constructor used; for example, the five-argument form with nofMain 12 leaves TotalMain
        /// at 0.
        /// </summary>
        private int m_NofMain = 0;
        private int m_TotalMain = 0;
        private int m_NofAxial = 0;
        private double m_PitchBand = 0;
        private int m_NofBandX = 0;
        private int m_NofBandY = 0;
        private int m_NofBand = 0;
        /// <summary>
        /// No constructor sets the spacing pitch or spacing counts, so they start at zero.
        /// </summary>
        private double m_PitchSpacing = 0;
        private int m_NofSpacingX = 0;
        private int m_NofSpacingY = 0;

        public StbSecBarArrangementColumn()
        {
        }

        /// <summary>
        /// Per-side form: sets the two bars, NofMainX1, NofMainY1, TotalMain, PitchBand and the X
        /// and Y band counts. NofMain and NofBand stay zero.
        /// </summary>
        public StbSecBarArrangementColumn(StbRebar mainBar, StbRebar bandBar, int nofMainX1, int nofMainY1, int totalMain, double pitchBand, int nofBandX, int nofBandY)
        {
            m_MainBar = mainBar;
            m_BandBar = bandBar;
            m_NofMainX1 = nofMainX1;
            m_NofMainY1 = nofMainY1;
            m_TotalMain = totalMain;
            m_PitchBand = pitchBand;
            m_NofBandX = nofBandX;
            m_NofBandY = nofBandY;
        }

        /// <summary>
        /// Total form: sets the two bars, NofMain, NofBand and PitchBand. The per-side main counts,
        /// TotalMain, NofBandX and NofBandY stay zero. For example, (main, band, 12, 2, 100) gives
        /// NofMain 12, NofBand 2, PitchBand 100 and TotalMain 0.
        /// </summary>
        public StbSecBarArrangementColumn(StbRebar mainBar, StbRebar bandBar, int nofMain, int nofBand, double pitchBand)
        {
            m_MainBar = mainBar;
            m_BandBar = bandBar;
            m_NofMain = nofMain;
            m_NofBand = nofBand;
            m_PitchBand = pitchBand;
        }

        public string Shape {
            get { return m_Shape; }
            set { m_Shape = value; }
        }

        public StbRebar MainBar {
            get { return m_MainBar; }
            set { m_MainBar = value; }
        }

        public StbRebar Main2ndBar {
            get { return m_Main2ndBar; }
            set { m_Main2ndBar = value; }
        }

        public StbRebar AxialBar {
            get { return m_AxialBar; }
            set { m_AxialBar = value; }
        }

        public StbRebar BandBar {
            get { return m_BandBar; }
            set { m_BandBar = value; }
        }

        public StbRebar SpacingBar {
            get { return m_SpacingBar; }
            set { m_SpacingBar = value; }
        }

        public int NofMainX1 {
            get { return m_NofMainX1; }
            set { m_NofMainX1 = value; }
        }

        public int NofMainX2 {
            get { return m_NofMainX2; }
            set { m_NofMainX2 = value; }
        }

        public int NofMainY1 {
            get { return m_NofMainY1; }
            set { m_NofMainY1 = value; }
        }

        public int NofMainY2 {
            get { return m_NofMainY2; }
            set { m_NofMainY2 = value; }
        }

        public int Nof2ndMainX1 {
            get { return m_Nof2ndMainX1; }
            set { m_Nof2ndMainX1 = value; }
        }

        public int Nof2ndMainX2 {
            get { return m_Nof2ndMainX2; }
            set { m_Nof2ndMainX2 = value; }
        }

        public int Nof2ndMainY1 {
            get { return m_Nof2ndMainY1; }
            set { m_Nof2ndMainY1 = value; }
        }

        public int Nof2ndMainY2 {
            get { return m_Nof2ndMainY2; }
            set { m_Nof2ndMainY2 = value; }
        }

        public int NofMain {
            get { return m_NofMain; }
            set { m_NofMain = value; }
        }

        public int TotalMain {
            get { return m_TotalMain; }
            set { m_TotalMain = value; }
        }

        public int NofAxial {
            get { return m_NofAxial; }
            set { m_NofAxial = value; }
        }

        public double PitchBand {
            get { return m_PitchBand; }
            set { m_PitchBand = value; }
        }

        public int NofBandX {
            get { return m_NofBandX; }
            set { m_NofBandX = value; }
        }

        public int NofBandY {
            get { return m_NofBandY; }
            set { m_NofBandY = value; }
        }

        public int NofBand {
            get { return m_NofBand; }
            set { m_NofBand = value; }
        }

        public double PitchSpacing {
            get { return m_PitchSpacing; }
            set { m_PitchSpacing = value; }
        }

        public int NofSpacingX {
            get { return m_NofSpacingX; }
            set { m_NofSpacingX = value; }
        }

        public int NofSpacingY {
            get { return m_NofSpacingY; }
            set { m_NofSpacingY = value; }
        }
    }
}
