/*
 * Holds one wall's data: ids, structure and layout strings, material, side additions, wall kind,
 * slit sizes, outside type, a press flag, its boundary nodes, a list of StbOpen openings and an
 * optional StbSecWallRc section. NodeString is the only derived member. The openings list exists
 * from construction, so openings can be added without creating the list first. KindWall starts as
 * "WALL_NORMAL".
 */
using System;
using System.Collections.Generic;


namespace SYRALIO
{
    public class StbWall
    {
        private int m_Id = 0;
        private string m_Guid = string.Empty;
        private string m_Name = string.Empty;
        private int m_IdSection = 0;
        private string m_Structure = string.Empty;
        private string m_Layout = string.Empty;
        private string m_Fc = string.Empty;
        private double m_AddLeft = 0;
        private double m_AddRight = 0;
        /// <summary>
        /// The constructor takes no kind argument, so this default stays in place until KindWall is
        /// set.
        /// </summary>
        private string m_KindWall = "WALL_NORMAL";
        /// <summary>
        /// The four slit values start at zero and are independent. Nothing here checks them against
        /// each other or against the wall's size.
        /// </summary>
        private double m_SlitBottom = 0;
        private double m_SlitUpper = 0;
        private double m_SlitLeft = 0;
        private double m_SlitRight = 0;
        private string m_TypeOutside = string.Empty;
        private bool m_IsPress = false;
        private StbNodeAndOffset[] m_Nodes = null;

        /// <summary>
        /// Created per instance, so Opens is an empty list rather than null on a new wall. The
        /// StbOpen objects added to it are held by reference, not copied.
        /// </summary>
        private List<StbOpen> m_Opens = new List<StbOpen>();

        private StbSecWallRc m_SectionRc = null;

        /// <summary>
        /// This is the only constructor, so every wall starts with these five values. Nodes and
        /// SectionRc stay null and Fc stays empty.
        /// </summary>
        public StbWall(int id, string name, int idSection, string structure, string layout)
        {
            m_Id = id;
            m_Name = name;
            m_IdSection = idSection;
            m_Structure = structure;
            m_Layout = layout;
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

        public string Layout {
            get { return m_Layout; }
            set { m_Layout = value; }
        }

        public string Fc {
            get { return m_Fc; }
            set { m_Fc = value; }
        }

        public double AddLeft {
            get { return m_AddLeft; }
            set { m_AddLeft = value; }
        }

        public double AddRight {
            get { return m_AddRight; }
            set { m_AddRight = value; }
        }

        public string KindWall {
            get { return m_KindWall; }
            set { m_KindWall = value; }
        }

        public double SlitUpper {
            get { return m_SlitUpper; }
            set { m_SlitUpper = value; }
        }

        public double SlitBottom {
            get { return m_SlitBottom; }
            set { m_SlitBottom = value; }
        }

        public double SlitLeft {
            get { return m_SlitLeft; }
            set { m_SlitLeft = value; }
        }

        public double SlitRight {
            get { return m_SlitRight; }
            set { m_SlitRight = value; }
        }

        public string TypeOutside {
            get { return m_TypeOutside; }
            set { m_TypeOutside = value; }
        }

        public bool IsPress {
            get { return m_IsPress; }
            set { m_IsPress = value; }
        }

        public StbNodeAndOffset[] Nodes {
            get { return m_Nodes; }
            set { m_Nodes = value; }
        }

        /// <summary>
        /// Joins the text returned by each element's own ToString(), separated by commas with none
        /// after the last element. A null array and an empty array both give "".
        /// </summary>
        public string NodeString {
            get {
                if(m_Nodes != null) {
                    System.Text.StringBuilder s = new System.Text.StringBuilder();
                    for(int i = 0; i < m_Nodes.Length; i++) {
                        s.Append(m_Nodes[i].ToString());
                        if(i < m_Nodes.Length - 1) s.Append(",");
                    }
                    return s.ToString();
                }
                else return string.Empty;
            }
        }

        /// <summary>
        /// The setter swaps the whole list reference, so a list assigned here is shared with the
        /// caller. Assigning null makes later reads of Opens return null.
        /// </summary>
        public List<StbOpen> Opens {
            get { return m_Opens; }
            set { m_Opens = value; }
        }

        /// <summary>
        /// Null until set, and not tied to IdSection.
        /// </summary>
        public StbSecWallRc SectionRc {
            get { return m_SectionRc; }
            set { m_SectionRc = value; }
        }
    }
}
