/*
 * Records one concrete quantity. The constructor fixes the strength label and the volume, while
 * Member, Floor, Code and Location start empty and are filled by setters later.
 */
using System;

namespace RCD
{
    /// <summary>
    /// One concrete entry of a member: strength (Fc) and volume, plus labels for where it is placed.
    /// </summary>
    public class Body
    {
        /// <summary>
        /// Fc is kept as text, so no numeric parsing or validation happens here.
        /// </summary>
        string m_Fc = string.Empty;
        /// <summary>
        /// Volume is stored as given, with no sign check or unit conversion.
        /// </summary>
        float m_Volume = 0;

        string m_Member = string.Empty;
        string m_Floor = string.Empty;
        string m_Code = string.Empty;
        string m_Location = string.Empty;

        public Body(string fc, float volume)
        {
            m_Fc = fc;
            m_Volume = volume;
        }
        public string Fc
        {
            get { return m_Fc; }
            set { m_Fc = value; }
        }
        public float Volume
        {
            get { return m_Volume; }
            set { m_Volume = value; }
        }
        public string Member
        {
            get { return m_Member; }
            set { m_Member = value; }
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
    }
}
