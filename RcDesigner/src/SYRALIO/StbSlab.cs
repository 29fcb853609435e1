/*
 * Holds one slab's data: ids, structure and kind strings, material, thickness additions, load and
 * bar angles, a foundation flag, haunch type, boundary nodes with offsets, and three optional
 * section objects. NodeString and OffsetString flatten the Nodes array into delimited text, and
 * all other members just store values. Kind starts as "NORMAL" unless the constructor passes
 * another value. Nothing here ensures that only one of the three section references is set or that
 * any of them matches IdSection.
 */
using System;


namespace SYRALIO
{
    public class StbSlab
    {
        private int m_Id = 0;
        private string m_Guid = string.Empty;
        private string m_Name = string.Empty;
        private int m_IdSection = 0;
        private string m_Structure = string.Empty;
        private string m_Kind = "NORMAL";
        private string m_Fc = string.Empty;
        private double m_AddTop = 0;
        private double m_AddBottom = 0;
        private string m_DirectionLoad = string.Empty;
        private double m_AngleLoad = 0;
        private double m_AngleMainBar = 0;
        private bool m_IsFoundation = false;
        private string m_TypeHaunch = string.Empty;
        /// <summary>
        /// Stays null until assigned. Both string properties below return empty text for null
        /// rather than throwing.
        /// </summary>
        private StbNodeAndOffset[] m_Nodes = null;

        private StbSecSlabRc m_SectionRc = null;
        private StbSecSlabDeck m_SectionDeck = null;
        private StbSecSlabPrecast m_SectionPc = null;


        public StbSlab()
        {
        }

        /// <summary>
        /// Sets every identity field, including Kind and IsFoundation. Nodes and the three sections
        /// stay null.
        /// </summary>
        public StbSlab(int id, string name, int idSection, string structure, string kind, bool isFoundation)
        {
            m_Id = id;
            m_Name = name;
            m_IdSection = idSection;
            m_Structure = structure;
            m_Kind = kind;
            m_IsFoundation = isFoundation;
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

        public string Structure {
            get { return m_Structure; }
            set { m_Structure = value; }
        }

        public string Kind {
            get { return m_Kind; }
            set { m_Kind = value; }
        }

        public string Fc {
            get { return m_Fc; }
            set { m_Fc = value; }
        }

        public double AddTop {
            get { return m_AddTop; }
            set { m_AddTop = value; }
        }

        public double AddBottom {
            get { return m_AddBottom; }
            set { m_AddBottom = value; }
        }

        public string DirectionLoad {
            get { return m_DirectionLoad; }
            set { m_DirectionLoad = value; }
        }

        public double AngleLoad {
            get { return m_AngleLoad; }
            set { m_AngleLoad = value; }
        }

        public double AngleMainBar {
            get { return m_AngleMainBar; }
            set { m_AngleMainBar = value; }
        }

        public bool IsFoundation {
            get { return m_IsFoundation; }
            set { m_IsFoundation = value; }
        }

        public string TypeHaunch {
            get { return m_TypeHaunch; }
            set { m_TypeHaunch = value; }
        }

        public StbNodeAndOffset[] Nodes {
            get { return m_Nodes; }
            set { m_Nodes = value; }
        }

        /// <summary>
        /// Joins each node's IdNode with commas, skipping the separator at the last index so there
        /// is no trailing comma. Example: ids 4, 7 and 9 give "4,7,9", and a single node 4 gives
        /// "4". A null array and an empty array both give "".
        /// </summary>
        public string NodeString {
            get {
                if(m_Nodes != null) {
                    System.Text.StringBuilder s = new System.Text.StringBuilder();
                    for(int i = 0; i < m_Nodes.Length; i++) {
                        s.Append(m_Nodes[i].IdNode.ToString());
                        if(i < m_Nodes.Length - 1) s.Append(",");
                    }
                    return s.ToString();
                }
                else return string.Empty;
            }
        }

        /// <summary>
        /// Writes each node as OffsetX,OffsetY,OffsetZ and separates nodes with "|", skipping it
        /// after the last node. Example: offsets (0,0,0) then (100,50,0) give "0,0,0|100,50,0". A
        /// null or empty Nodes array gives "".
        /// </summary>
        public string OffsetString {
            get {
                if(m_Nodes != null) {
                    System.Text.StringBuilder s = new System.Text.StringBuilder();
                    for(int i = 0; i < m_Nodes.Length; i++) {
                        s.Append(m_Nodes[i].OffsetX.ToString());
                        s.Append(",");
                        s.Append(m_Nodes[i].OffsetY.ToString());
                        s.Append(",");
                        s.Append(m_Nodes[i].OffsetZ.ToString());
                        if(i < m_Nodes.Length - 1) s.Append("|");
                    }
                    return s.ToString();
                }
                else return string.Empty;
            }
        }

        /// <summary>
        /// The three section slots are independent and default to null; any, all or none of them
        /// may be set.
        /// </summary>
        public StbSecSlabRc SectionRc {
            get { return m_SectionRc; }
            set { m_SectionRc = value; }
        }

        public StbSecSlabDeck SectionDeck {
            get { return m_SectionDeck; }
            set { m_SectionDeck = value; }
        }

        public StbSecSlabPrecast SectionPc {
            get { return m_SectionPc; }
            set { m_SectionPc = value; }
        }

    }
}
