/*
 * Holds one opening's position, sizes, rotation, ids and an optional StbSecOpenRc section as
 * get/set properties. It derives no values and performs no checks.
 */
using System;


namespace SYRALIO
{
    public class StbOpen
    {
        private int m_Id = 0;
        private string m_Guid = string.Empty;
        private string m_Name = string.Empty;
        private int m_IdSection = 0;
        private double m_PositionX = 0;
        private double m_PositionY = 0;
        private double m_LengthX = 0;
        private double m_LengthY = 0;
        private double m_Rotate = 0;
        private StbSecOpenRc m_Section = null;
        
        /// <summary>
        /// This is the only constructor, so every opening starts with its geometry. Name and Guid
        /// stay empty, IdSection stays zero and Section stays null until set. Lengths and rotation
        /// are stored as given, with no sign or range check.
        /// </summary>
        public StbOpen(int id, double positionX, double positionY, double lengthX, double lengthY, double rotate)
        {
            m_Id = id;
            m_PositionX = positionX;
            m_PositionY = positionY;
            m_LengthX = lengthX;
            m_LengthY = lengthY;
            m_Rotate = rotate;
        }

        public int Id {
            get { return m_Id; }
            set { m_Id = value; }
        }

        public string Guid {
            get { return m_Guid; }
            set { m_Guid = value; }
        }

        public string Name {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public int IdSection {
            get { return m_IdSection; }
            set { m_IdSection = value; }
        }

        public double PositionX {
            get { return m_PositionX; }
            set { m_PositionX = value; }
        }

        public double PositionY {
            get { return m_PositionY; }
            set { m_PositionY = value; }
        }

        public double LengthX {
            get { return m_LengthX; }
            set { m_LengthX = value; }
        }

        public double LengthY {
            get { return m_LengthY; }
            set { m_LengthY = value; }
        }

        public double Rotate {
            get { return m_Rotate; }
            set { m_Rotate = value; }
        }

        /// <summary>
        /// Not linked to IdSection; setting one does not update the other.
        /// </summary>
        public StbSecOpenRc Section {
            get { return m_Section; }
            set { m_Section = value; }
        }
    }
}
