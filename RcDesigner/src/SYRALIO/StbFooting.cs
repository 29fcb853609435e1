/*
 * Holds one footing's data as get/set properties: ids, name, placement ids, rotation, section id,
 * offsets, levels, extension lengths and the Add sizes, plus an optional StbSecFoundationRc
 * section. Two constructors cover two placements: one ties the footing to a single node through
 * IdNode, the other to a start and end id pair. Whichever constructor is used, the ids belonging
 * to the other form stay zero. Every numeric field not passed in stays zero until set. No property
 * derives, checks or links values.
 */
using System;


namespace SYRALIO
{
    public class StbFooting
    {
        private int m_Id = 0;
        private string m_Guid = string.Empty;
        private string m_Name = string.Empty;
        private int m_IdNode = 0;
        private int m_IdStart = 0;
        private int m_IdEnd = 0;
        private double m_Rotate = 0;
        private int m_IdSection = 0;
        /// <summary>
        /// OffsetX and OffsetY are separate from the single Offset value; no property keeps them in
        /// step.
        /// </summary>
        private double m_OffsetX = 0;
        private double m_OffsetY = 0;
        private double m_LevelBottom = 0;
        /// <summary>
        /// These six Add values and the two extension lengths are independent fields. Nothing here
        /// sums them into an overall size or compares them with Level or LevelBottom.
        /// </summary>
        private double m_AddStartX = 0;
        private double m_AddEndX = 0;
        private double m_AddStartY = 0;
        private double m_AddEndY = 0;
        private double m_AddTop = 0;
        private double m_AddBottom = 0;
        private double m_Level = 0;
        private double m_Offset = 0;
        private double m_ExtLengthStart = 0;
        private double m_ExtLengthEnd = 0;

        /// <summary>
        /// Null until set, since no constructor fills it. Nothing here checks it against IdSection.
        /// </summary>
        private StbSecFoundationRc m_SectionRc = null;

        public StbFooting()
        {
        }

        /// <summary>
        /// Single-node form: it sets IdNode and leaves IdStart and IdEnd at zero. For example,
        /// StbFooting(5, "F1", 12, 3) gives IdNode 12, IdStart 0, IdEnd 0 and IdSection 3.
        /// </summary>
        public StbFooting(int id, string name, int idNode, int idSection)
        {
            m_Id = id;
            m_Name = name;
            m_IdNode = idNode;
            m_IdSection = idSection;
        }

        /// <summary>
        /// Start/end form: it sets IdStart and IdEnd and leaves IdNode at zero. Within this class,
        /// the zero ids are the only trace of which constructor built the footing.
        /// </summary>
        public StbFooting(int id, string name, int idStart, int idEnd, int idSection)
        {
            m_Id = id;
            m_Name = name;
            m_IdStart = idStart;
            m_IdEnd = idEnd;
            m_IdSection = idSection;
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

        public int IdNode {
            get { return m_IdNode; }
            set { m_IdNode = value; }
        }

        public int IdStart {
            get { return m_IdStart; }
            set { m_IdStart = value; }
        }

        public int IdEnd {
            get { return m_IdEnd; }
            set { m_IdEnd = value; }
        }

        public double Rotate {
            get { return m_Rotate; }
            set { m_Rotate = value; }
        }

        public int IdSection {
            get { return m_IdSection; }
            set { m_IdSection = value; }
        }

        public double OffsetX {
            get { return m_OffsetX; }
            set { m_OffsetX = value; }
        }

        public double OffsetY {
            get { return m_OffsetY; }
            set { m_OffsetY = value; }
        }

        public double Offset {
            get { return m_Offset; }
            set { m_Offset = value; }
        }

        public double LevelBottom {
            get { return m_LevelBottom; }
            set { m_LevelBottom = value; }
        }

        public double Level {
            get { return m_Level; }
            set { m_Level = value; }
        }

        public double ExtLengthStart {
            get { return m_ExtLengthStart; }
            set { m_ExtLengthStart = value; }
        }
        public double ExtLengthEnd {
            get { return m_ExtLengthEnd; }
            set { m_ExtLengthEnd = value; }
        }

        public double AddStartX {
            get { return m_AddStartX; }
            set { m_AddStartX = value; }
        }
        public double AddEndX {
            get { return m_AddEndX; }
            set { m_AddEndX = value; }
        }
        public double AddStartY {
            get { return m_AddStartY; }
            set { m_AddStartY = value; }
        }
        public double AddEndY {
            get { return m_AddEndY; }
            set { m_AddEndY = value; }
        }
        public double AddBottom {
            get { return m_AddBottom; }
            set { m_AddBottom = value; }
        }
        public double AddTop {
            get { return m_AddTop; }
            set { m_AddTop = value; }
        }

        public StbSecFoundationRc SectionRc {
            get { return m_SectionRc; }
            set { m_SectionRc = value; }
        }
    }
}
