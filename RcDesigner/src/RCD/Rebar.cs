/*
 * Represents one rebar record: a bar name and strength, a length, a count N and a pitch, plus
 * descriptive strings such as member, floor and location. Equals and Clone both use only Bar,
 * Strength and Pitch. Two records with different lengths or counts therefore compare equal, and a
 * clone loses those values.
 */
using System;
using System.Windows.Forms;


namespace RCD
{
    public class Rebar
    {
        /// <summary>
        /// The strings start empty rather than null, so ToString and comparisons behave predictably
        /// on a freshly built instance.
        /// </summary>
        string m_Bar = string.Empty;
        string m_Strength = string.Empty;
        float m_Length = 0;
        int m_N = 0;
        float m_Pitch = 0;

        string m_Type = string.Empty;
        string m_Member = string.Empty;
        string m_Parts = string.Empty;
        string m_Floor = string.Empty;
        string m_Code = string.Empty;
        string m_Location = string.Empty;
        string m_Tag = string.Empty;

        public Rebar() { }
        public Rebar(string bar, string strength)
        {
            m_Bar = bar;
            m_Strength = strength;
        }
        public Rebar(string bar, string strength, float length)
        {
            m_Bar = bar;
            m_Strength = strength;
            m_Length = length;
        }
        public Rebar(string bar, string strength, float length, int n)
        {
            m_Bar = bar;
            m_Strength = strength;
            m_Length = length;
            m_N = n;
        }
        public string Bar
        {
            get { return m_Bar; }
            set { m_Bar = value; }
        }
        public string Strength
        {
            get { return m_Strength; }
            set { m_Strength = value; }
        }
        public float Length
        {
            get { return m_Length; }
            set { m_Length = value; }
        }
        public int N
        {
            get { return m_N; }
            set { m_N = value; }
        }
        public float Pitch
        {
            get { return m_Pitch; }
            set { m_Pitch = value; }
        }
        public string Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }
        public string Member
        {
            get { return m_Member; }
            set { m_Member = value; }
        }
        public string Parts
        {
            get { return m_Parts; }
            set { m_Parts = value; }
        }
        public string Floor
        {
            get { return m_Floor; }
            set { m_Floor = value; }
        }
        public string Code
        {
            get { return m_Code; }
            set { m_Code = value; }
        }
        public string Location
        {
            get { return m_Location; }
            set { m_Location = value; }
        }
        public string Tag
        {
            get { return m_Tag; }
            set { m_Tag = value; }
        }
        /// <summary>
        /// This is an overload, not an override of Object.Equals, and GetHashCode is unchanged, so
        /// hash-based collections still compare by reference. The argument must not be null,
        /// because its properties are read directly.
        /// </summary>
        public bool Equals(Rebar bar)
        {
            return bar.Bar == m_Bar && bar.Strength == m_Strength && bar.Pitch == m_Pitch;
        }

        /// <summary>
        /// Copies only Bar, Strength and Pitch. Length, N and the descriptive fields keep their
        /// defaults, yet the clone still Equals its source.
        /// </summary>
        public Rebar Clone()
        {
            Rebar rebar = new Rebar();

            rebar.Bar = m_Bar;
            rebar.Strength = m_Strength;
            rebar.Pitch = m_Pitch;

            return rebar;
        }
        /// <summary>
        /// Declared with new, so it hides Object.ToString instead of overriding it, and a call
        /// through an object reference returns the type name. For Bar "A" and Strength "B" it
        /// returns "A:B". If either one is empty, it returns an empty string.
        /// </summary>
        public new string ToString()
        {
            if (m_Bar != string.Empty && m_Strength != string.Empty)
                return (m_Bar + ":" + m_Strength);
            else
                return string.Empty;
        }
    }
}
