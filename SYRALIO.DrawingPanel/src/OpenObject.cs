/*
 * A plain settings object for an open shape, holding a name, tag, start, length, thickness,
 * cross-line and fill switches, and an outline and a fill color. Each property reads and writes
 * its private field directly, with no checks and no change events.
 */
using System.Drawing;
using System.Xml.Serialization;

namespace SYRALIO
{
    public class OpenObject
    {
        /// <summary>
        /// ClassName has no setter, but this field is public, so the name it reports can still be
        /// reassigned from outside.
        /// </summary>
        public string m_ClassName = "OpenObject";

        #region Prvate Members
        private string m_Name = string.Empty;
        private string m_Tag = string.Empty;
        private float m_Start = 0.0f;
        private float m_Length = 0.0f;
        private float m_Thickness = 0.0f;
        private bool m_ShowCrossLine = false;
        private bool m_IsFill = false;
        /// <summary>
        /// The outline defaults to black and the fill to white; FillColor keeps its value even
        /// while IsFill is false.
        /// </summary>
        private Color m_Color = Color.Black;
        private Color m_FillColor = Color.White;
        #endregion

        /// <summary>
        /// Leaves every field at its default: empty name and tag, zero start, length and thickness,
        /// black outline, white fill, and both switches off.
        /// </summary>
        public OpenObject()
        {
        }

        /// <summary>
        /// Stores the four values exactly as given, so a zero or negative length or thickness is
        /// kept; tag, colors and switches keep their defaults.
        /// </summary>
        public OpenObject(string name, float start, float length, float thickness)
        {
            m_Name = name;
            m_Start = start;
            m_Length = length;
            m_Thickness = thickness;
        }

        #region Public Definitions

        public string ClassName
        {
            get
            {
                return m_ClassName;
            }
        }
        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }

        public string Tag
        {
            get
            {
                return m_Tag;
            }
            set
            {
                m_Tag = value;
            }
        }

        public float Start
        {
            get
            {
                return m_Start;
            }
            set
            {
                m_Start = value;
            }
        }

        public float Length
        {
            get
            {
                return m_Length;
            }
            set
            {
                m_Length = value;
            }
        }

        public float Thickness
        {
            get
            {
                return m_Thickness;
            }
            set
            {
                m_Thickness = value;
            }
        }

        public bool ShowCrossLine
        {
            get
            {
                return m_ShowCrossLine;
            }
            set
            {
                m_ShowCrossLine = value;
            }
        }

        public bool IsFill
        {
            get
            {
                return m_IsFill;
            }
            set
            {
                m_IsFill = value;
            }
        }

        public Color Color
        {
            get
            {
                return m_Color;
            }
            set
            {
                m_Color = value;
            }
        }

        public Color FillColor
        {
            get
            {
                return m_FillColor;
            }
            set
            {
                m_FillColor = value;
            }
        }
        #endregion
    }
}
