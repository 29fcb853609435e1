/*
 * Holds one brace member's data as plain get/set properties: its two end ids, a section id, a
 * rotation, per-end offsets, end conditions, joint values and kinds, and an optional StbSecBraceS
 * section. No property validates a value or derives one from another. The exceptions are
 * OffsetStart and OffsetEnd, which assemble a point from the three stored components of that end.
 * The six-argument constructor fills only identity, end ids, section id and structure, so
 * everything else keeps its field default until a setter runs.
 */
using System;


namespace SYRALIO {
    public class StbBrace
    {
        private int m_Id = 0;
        private string m_Guid = string.Empty;
        private string m_Name = string.Empty;
        private int m_IdStart = 0;
        private int m_IdEnd = 0;
        /// <summary>
        /// Rotate is stored exactly as given; no unit conversion or range limit is applied here.
        /// </summary>
        private double m_Rotate = 0;
        private int m_IdSection = 0;
        private string m_Structure = string.Empty;
        
        private double m_OffsetStartX = 0;
        private double m_OffsetStartY = 0;
        private double m_OffsetStartZ = 0;
        private double m_OffsetEndX = 0;
        private double m_OffsetEndY = 0;
        private double m_OffsetEndZ = 0;
        /// <summary>
        /// End conditions start as "FIX" and the feature as "TENSION". Both constructors keep these
        /// defaults, so a brace whose setters are never called reports these strings rather than
        /// empty ones.
        /// </summary>
        private string m_ConditionStart = "FIX";
        private string m_ConditionEnd = "FIX";
        private string m_Feature = "TENSION";
        private double m_JointStart = 0;
        private double m_JointEnd = 0;
        /// <summary>
        /// Joint kinds likewise default to "WELD" at both ends, while the numeric joint values and
        /// joint ids start at zero.
        /// </summary>
        private string m_KindJointStart = "WELD";
        private string m_KindJointEnd = "WELD";
        private int m_JointIdStart = 0;
        private int m_JointIdEnd = 0;

        /// <summary>
        /// Stays null until assigned, because neither constructor sets it. Nothing here keeps it
        /// consistent with IdSection.
        /// </summary>
        private StbSecBraceS m_SectionS = null;

        public StbBrace()
        {
        }

        /// <summary>
        /// Sets only these six fields. Guid stays empty, Rotate and all six offsets stay zero, and
        /// the string defaults above remain in place.
        /// </summary>
        public StbBrace(int id, string name, int idStart, int idEnd, int idSection, string structure)
        {
            m_Id = id;
            m_Name = name;
            m_IdStart = idStart;
            m_IdEnd = idEnd;
            m_IdSection = idSection;
            m_Structure = structure;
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

        public string Structure
        {
            get { return m_Structure; }
            set { m_Structure = value; }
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
        /// Builds a new StbPoint3D from the three start-offset fields on every read. Those fields
        /// are doubles passed by value, so changing the returned point does not change the brace;
        /// edit the offset through OffsetStartX, OffsetStartY and OffsetStartZ instead. The last
        /// constructor argument is always false here.
        /// </summary>
        public StbPoint3D OffsetStart
        {
            get { return new StbPoint3D(m_OffsetStartX, m_OffsetStartY, m_OffsetStartZ, false); }
        }

        /// <summary>
        /// Works like OffsetStart for the end offsets: it returns a fresh point on each read, and
        /// the offset can only be edited through OffsetEndX, OffsetEndY and OffsetEndZ.
        /// </summary>
        public StbPoint3D OffsetEnd
        {
            get { return new StbPoint3D(m_OffsetEndX, m_OffsetEndY, m_OffsetEndZ, false); }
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

        /// <summary>
        /// A plain slot with no null check. Setting it does not update IdSection, and setting
        /// IdSection does not update it.
        /// </summary>
        public StbSecBraceS SectionS
        {
            get { return m_SectionS; }
            set { m_SectionS = value; }
        }
    }
}
