/*
 * Holds the reinforcement of one wall section as 25 independent Rebar slots. Each slot is created
 * as a default Rebar and exposed by a get/set property that has no logic. The vertical and
 * horizontal bars are kept at three levels of detail: one bar for the whole wall, one per face
 * (outer and inner), and one per face and zone. Four edge slots and three opening slots complete
 * the set. This class does not keep the levels in step with each other, so setting one level
 * leaves the matching slots at the other levels unchanged.
 */
using System;

namespace RCD
{
    /// <summary>
    /// Reinforcing bars of one wall section: the whole-wall, face and zoned bars, the edge bars
    /// and the opening bars, one Rebar each (SecWall.GetRebar picks among them by BarForm).
    /// </summary>
    public class BarWall
    {
        /// <summary>
        /// Whole-wall level: a single vertical and a single horizontal bar, with no split by face
        /// or zone.
        /// </summary>
        Rebar m_BarV = new Rebar();
        Rebar m_BarH = new Rebar();
        /// <summary>
        /// Face level: the outer and inner faces of the wall each get their own vertical bar.
        /// </summary>
        Rebar m_BarVOuter = new Rebar();
        Rebar m_BarVInner = new Rebar();
        /// <summary>
        /// Zone level for vertical bars: each face is split into top, middle and bottom, which
        /// gives six slots.
        /// </summary>
        Rebar m_BarVOuterTop = new Rebar();
        Rebar m_BarVOuterMiddle = new Rebar();
        Rebar m_BarVOuterBottom = new Rebar();
        Rebar m_BarVInnerTop = new Rebar();
        Rebar m_BarVInnerMiddle = new Rebar();
        Rebar m_BarVInnerBottom = new Rebar();
        /// <summary>
        /// Face level for horizontal bars, matching the vertical outer and inner pair above.
        /// </summary>
        Rebar m_BarHOuter = new Rebar();
        Rebar m_BarHInner = new Rebar();
        /// <summary>
        /// Zone level for horizontal bars: each face is split into start, middle and end along the
        /// wall, which gives six slots.
        /// </summary>
        Rebar m_BarHOuterStart = new Rebar();
        Rebar m_BarHOuterMiddle = new Rebar();
        Rebar m_BarHOuterEnd = new Rebar();
        Rebar m_BarHInnerStart = new Rebar();
        Rebar m_BarHInnerMiddle = new Rebar();
        Rebar m_BarHInnerEnd = new Rebar();
        /// <summary>
        /// Edge bars for the four sides of the wall: start, end, top and bottom.
        /// </summary>
        Rebar m_BarEdgeStart = new Rebar();
        Rebar m_BarEdgeEnd = new Rebar();
        Rebar m_BarEdgeTop = new Rebar();
        Rebar m_BarEdgeBottom = new Rebar();
        /// <summary>
        /// Opening bars, with separate vertical, horizontal and D slots.
        /// </summary>
        Rebar m_BarOpenV = new Rebar();
        Rebar m_BarOpenH = new Rebar();
        Rebar m_BarOpenD = new Rebar();

        /// <summary>
        /// The constructor does nothing beyond the field initialisers, so a new BarWall already has
        /// all 25 slots filled with default Rebar objects.
        /// </summary>
        public BarWall()
        {
        }

        public Rebar BarV
        {
            get { return m_BarV; }
            // Every setter stores the given reference unchanged. Assigning one Rebar to two slots
            // makes both slots refer to the same object, so an edit through either one shows in
            // both.
            set { m_BarV = value; }
        }

        public Rebar BarH
        {
            get { return m_BarH; }
            set { m_BarH = value; }
        }

        public Rebar BarVOuter
        {
            get { return m_BarVOuter; }
            set { m_BarVOuter = value; }
        }

        public Rebar BarVInner
        {
            get { return m_BarVInner; }
            set { m_BarVInner = value; }
        }

        public Rebar BarVOuterTop
        {
            get { return m_BarVOuterTop; }
            set { m_BarVOuterTop = value; }
        }

        public Rebar BarVOuterMiddle
        {
            get { return m_BarVOuterMiddle; }
            set { m_BarVOuterMiddle = value; }
        }

        public Rebar BarVOuterBottom
        {
            get { return m_BarVOuterBottom; }
            set { m_BarVOuterBottom = value; }
        }

        public Rebar BarVInnerTop
        {
            get { return m_BarVInnerTop; }
            set { m_BarVInnerTop = value; }
        }

        public Rebar BarVInnerMiddle
        {
            get { return m_BarVInnerMiddle; }
            set { m_BarVInnerMiddle = value; }
        }

        public Rebar BarVInnerBottom
        {
            get { return m_BarVInnerBottom; }
            set { m_BarVInnerBottom = value; }
        }

        public Rebar BarHOuter
        {
            get { return m_BarHOuter; }
            set { m_BarHOuter = value; }
        }

        public Rebar BarHInner
        {
            get { return m_BarHInner; }
            set { m_BarHInner = value; }
        }

        public Rebar BarHOuterStart
        {
            get { return m_BarHOuterStart; }
            set { m_BarHOuterStart = value; }
        }

        public Rebar BarHOuterMiddle
        {
            get { return m_BarHOuterMiddle; }
            set { m_BarHOuterMiddle = value; }
        }

        public Rebar BarHOuterEnd
        {
            get { return m_BarHOuterEnd; }
            set { m_BarHOuterEnd = value; }
        }

        public Rebar BarHInnerStart
        {
            get { return m_BarHInnerStart; }
            set { m_BarHInnerStart = value; }
        }

        public Rebar BarHInnerMiddle
        {
            get { return m_BarHInnerMiddle; }
            set { m_BarHInnerMiddle = value; }
        }

        public Rebar BarHInnerEnd
        {
            get { return m_BarHInnerEnd; }
            set { m_BarHInnerEnd = value; }
        }

        public Rebar BarEdgeStart
        {
            get { return m_BarEdgeStart; }
            set { m_BarEdgeStart = value; }
        }

        public Rebar BarEdgeEnd
        {
            get { return m_BarEdgeEnd; }
            set { m_BarEdgeEnd = value; }
        }

        public Rebar BarEdgeTop
        {
            get { return m_BarEdgeTop; }
            set { m_BarEdgeTop = value; }
        }

        public Rebar BarEdgeBottom
        {
            get { return m_BarEdgeBottom; }
            set { m_BarEdgeBottom = value; }
        }

        public Rebar BarOpenV
        {
            get { return m_BarOpenV; }
            set { m_BarOpenV = value; }
        }

        public Rebar BarOpenH
        {
            get { return m_BarOpenH; }
            set { m_BarOpenH = value; }
        }

        public Rebar BarOpenD
        {
            get { return m_BarOpenD; }
            set { m_BarOpenD = value; }
        }
    }
}
