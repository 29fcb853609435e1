using System;

namespace RCD
{
    /// <summary>
    /// Reinforcing bars of one slab bar group: upper and lower bars in the short (S) and long (L)
    /// directions, one Rebar each.
    /// </summary>
    public class BarSlab
    {
        Rebar m_SUpper = new Rebar();
        Rebar m_SLower = new Rebar();
        Rebar m_LUpper = new Rebar();
        Rebar m_LLower = new Rebar();

        public BarSlab()
        {
        }

        public Rebar SUpper
        {
            get { return m_SUpper; }
            set { m_SUpper = value; }
        }

        public Rebar SLower
        {
            get { return m_SLower; }
            set { m_SLower = value; }
        }

        public Rebar LUpper
        {
            get { return m_LUpper; }
            set { m_LUpper = value; }
        }

        public Rebar LLower
        {
            get { return m_LLower; }
            set { m_LLower = value; }
        }
    }
}
