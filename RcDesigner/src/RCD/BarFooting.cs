/*
 * Holds the reinforcement of one footing section as five Rebar objects, four shape strings and
 * eight float dimensions, each exposed through a plain get/set property. Every Rebar field starts
 * as its own default Rebar, the strings start empty and the floats start at 0, so nothing reads as
 * null until a setter assigns null. CopyStb fills the five Rebar slots from an imported
 * StbSecFoundationRc. It builds each slot from the source's bar and strength and then copies its
 * count and pitch. The setters store the reference they are given, so a Rebar passed in is shared
 * with the caller.
 */
using SYRALIO;
using System;

namespace RCD
{
    /// <summary>
    /// Reinforcing bars of one footing section: top and bottom bars in X and Y and the middle
    /// bar, the bar shape of each top/bottom group ("直線", "Ｃ形", "コ形") with the height and
    /// hook length those shapes use.
    /// </summary>
    public class BarFooting
    {
        /// <summary>
        /// Each slot gets a separate default instance, so two slots never share one Rebar until a
        /// setter makes them share.
        /// </summary>
        Rebar m_TopBarX = new Rebar();
        Rebar m_TopBarY = new Rebar();
        Rebar m_BottomBarX = new Rebar();
        Rebar m_BottomBarY = new Rebar();
        Rebar m_MidBar = new Rebar();

        /// <summary>
        /// Nothing in this class checks the shape text, so any string, including one outside the
        /// shape names in the summary, is stored as given.
        /// </summary>
        string m_TopBarShapeX = string.Empty;
        string m_TopBarShapeY = string.Empty;
        string m_BottomBarShapeX = string.Empty;
        string m_BottomBarShapeY = string.Empty;

        /// <summary>
        /// The hook lengths and heights are plain floats with no range check or unit conversion.
        /// They stay 0 until a caller sets them.
        /// </summary>
        float m_TopBarHookLengthX = 0.0f;
        float m_TopBarHookLengthY = 0.0f;
        float m_BottomBarHookLengthX = 0.0f;
        float m_BottomBarHookLengthY = 0.0f;
        float m_TopBarHeightX = 0.0f;
        float m_TopBarHeightY = 0.0f;
        float m_BottomBarHeightX = 0.0f;
        float m_BottomBarHeightY = 0.0f;

        public BarFooting()
        {
        }

        public Rebar TopBarX
        {
            get { return m_TopBarX; }
            // The setter keeps the passed reference, so later edits made through the caller's
            // variable also show through this property.
            set { m_TopBarX = value; }
        }

        public Rebar TopBarY
        {
            get { return m_TopBarY; }
            set { m_TopBarY = value; }
        }

        public Rebar BottomBarX
        {
            get { return m_BottomBarX; }
            set { m_BottomBarX = value; }
        }

        public Rebar BottomBarY
        {
            get { return m_BottomBarY; }
            set { m_BottomBarY = value; }
        }

        public Rebar MidBar
        {
            get { return m_MidBar; }
            set { m_MidBar = value; }
        }

        public string TopBarShapeX
        {
            get { return m_TopBarShapeX; }
            set { m_TopBarShapeX = value; }
        }

        public string TopBarShapeY
        {
            get { return m_TopBarShapeY; }
            set { m_TopBarShapeY = value; }
        }

        public string BottomBarShapeX
        {
            get { return m_BottomBarShapeX; }
            set { m_BottomBarShapeX = value; }
        }

        public string BottomBarShapeY
        {
            get { return m_BottomBarShapeY; }
            set { m_BottomBarShapeY = value; }
        }

        public float TopBarHookLengthX
        {
            get { return m_TopBarHookLengthX; }
            set { m_TopBarHookLengthX = value; }
        }

        public float TopBarHookLengthY
        {
            get { return m_TopBarHookLengthY; }
            set { m_TopBarHookLengthY = value; }
        }

        public float BottomBarHookLengthX
        {
            get { return m_BottomBarHookLengthX; }
            set { m_BottomBarHookLengthX = value; }
        }

        public float BottomBarHookLengthY
        {
            get { return m_BottomBarHookLengthY; }
            set { m_BottomBarHookLengthY = value; }
        }

        public float TopBarHeightX
        {
            get { return m_TopBarHeightX; }
            set { m_TopBarHeightX = value; }
        }

        public float TopBarHeightY
        {
            get { return m_TopBarHeightY; }
            set { m_TopBarHeightY = value; }
        }

        public float BottomBarHeightX
        {
            get { return m_BottomBarHeightX; }
            set { m_BottomBarHeightX = value; }
        }

        public float BottomBarHeightY
        {
            get { return m_BottomBarHeightY; }
            set { m_BottomBarHeightY = value; }
        }

        /// <summary>
        /// Replaces every Rebar with a new instance taken from the imported section; shapes,
        /// heights and hook lengths are not in the section and keep their current values.
        /// </summary>
        public void CopyStb(StbSecFoundationRc f)
        {
            // The Rebar constructor here takes only bar and strength, so the count and pitch are
            // set on the new object right after it. The same three steps repeat for each of the
            // five slots.
            m_TopBarX = new Rebar(f.TopBarX.Rebar.Bar, f.TopBarX.Rebar.Strength);
            m_TopBarX.N = f.TopBarX.N;
            // The import pitch is narrowed to float by the cast, so the stored value can differ
            // slightly from the source value.
            m_TopBarX.Pitch = (float)f.TopBarX.Pitch;
            m_TopBarY = new Rebar(f.TopBarY.Rebar.Bar, f.TopBarY.Rebar.Strength);
            m_TopBarY.N = f.TopBarY.N;
            m_TopBarY.Pitch = (float)f.TopBarY.Pitch;
            m_BottomBarX = new Rebar(f.BottomBarX.Rebar.Bar, f.BottomBarX.Rebar.Strength);
            m_BottomBarX.N = f.BottomBarX.N;
            m_BottomBarX.Pitch = (float)f.BottomBarX.Pitch;
            m_BottomBarY = new Rebar(f.BottomBarY.Rebar.Bar, f.BottomBarY.Rebar.Strength);
            m_BottomBarY.N = f.BottomBarY.N;
            m_BottomBarY.Pitch = (float)f.BottomBarY.Pitch;
            // The slots are replaced one after another. If an import group is null, the exception
            // comes after the earlier slots have already been replaced, and the later slots keep
            // their old Rebar.
            m_MidBar = new Rebar(f.MidBar.Rebar.Bar, f.MidBar.Rebar.Strength);
            m_MidBar.N = f.MidBar.N;
            m_MidBar.Pitch = (float)f.MidBar.Pitch;
        }
    }
}
