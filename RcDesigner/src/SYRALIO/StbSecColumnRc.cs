/*
 * Holds one column section: ids, name, floor, kind, material string, shape, dimensions, cover
 * depths, corner and spacing values, and three bar arrangements. Size and SizeString are the only
 * derived members. Both choose between the two rectangular dimensions and the single dimension D
 * by matching Shape exactly against one literal. The three arrangements are created along with the
 * object, so they are non-null until replaced. Shape starts empty, which selects the D branch.
 */
using System;
using System.Drawing;


namespace SYRALIO
{
    public class StbSecColumnRc
    {
        private int m_Id = 0;
        private string m_Guid = string.Empty;
        private string m_Name = string.Empty;
        private string m_Floor = string.Empty;
        /// <summary>
        /// Kind starts as "COLUMN", and only the setter changes it.
        /// </summary>
        private string m_Kind = "COLUMN";
        private string m_Fc = string.Empty;
        private string m_Shape = string.Empty;
        /// <summary>
        /// Size and SizeString use Dx and Dy only when Shape equals the literal. Otherwise they use
        /// D and ignore Dx and Dy.
        /// </summary>
        private double m_Dx = 0;
        private double m_Dy = 0;
        private double m_D = 0;
        private double m_DepthCoverSx = 0;
        private double m_DepthCoverEx = 0;
        private double m_DepthCoverSy = 0;
        private double m_DepthCoverEy = 0;
        private double m_Interval = 0;
        private string m_KindCorner = string.Empty;
        private bool m_IsSpiral = false;
        private double m_CSx = 0;
        private double m_CEx = 0;
        private double m_CSy = 0;
        private double m_CEy = 0;
        private double m_CenterInterval = 0;
        /// <summary>
        /// Defaults to true. Nothing in this class reads it, so it does not by itself choose
        /// between BarArrangement and the base and top arrangements.
        /// </summary>
        private bool m_IsSameBarArrangement = true;

        /// <summary>
        /// Each instance gets three separate arrangement objects up front. Reading
        /// BaseBarArrangement or TopBarArrangement on a fresh section therefore returns an empty
        /// arrangement rather than null.
        /// </summary>
        private StbSecBarArrangementColumn m_BarArrangement = new StbSecBarArrangementColumn();
        private StbSecBarArrangementColumn m_BaseBarArrangement = new StbSecBarArrangementColumn();
        private StbSecBarArrangementColumn m_TopBarArrangement = new StbSecBarArrangementColumn();

        public StbSecColumnRc()
        {
        }

        /// <summary>
        /// Sets only Id and Name. Shape stays empty, so Size and SizeString use the D branch until
        /// Shape is set.
        /// </summary>
        public StbSecColumnRc(int id, string name)
        {
            m_Id = id;
            m_Name = name;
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

        public string Floor {
            get { return m_Floor; }
            set { m_Floor = value; }
        }

        public string Kind {
            get { return m_Kind; }
            set { m_Kind = value; }
        }

        public string Fc {
            get { return m_Fc; }
            set { m_Fc = value; }
        }

        public string Shape {
            get { return m_Shape; }
            set { m_Shape = value; }
        }

        public double Dx {
            get { return m_Dx; }
            set { m_Dx = value; }
        }

        public double Dy {
            get { return m_Dy; }
            set { m_Dy = value; }
        }

        public double D {
            get { return m_D; }
            set { m_D = value; }
        }

        /// <summary>
        /// Compares Shape with string ==, which is an exact ordinal match; any other value,
        /// including the empty default, yields a square of D by D. The doubles are cast to float
        /// for SizeF. Example: Shape equal to the literal with Dx 600 and Dy 800 gives 600 by 800,
        /// while Shape "" with D 500 gives 500 by 500.
        /// </summary>
        public SizeF Size {
            get {
                if(m_Shape == "矩形") return new SizeF((float)m_Dx, (float)m_Dy);
                else return new SizeF((float)m_D, (float)m_D);
            }
        }

        /// <summary>
        /// Uses the same branch rule as Size but returns text: Dx 600 and Dy 800 give "600x800",
        /// otherwise D 500 gives "500". double.ToString() follows the current culture, so a
        /// fractional value may show a comma as its decimal separator.
        /// </summary>
        public string SizeString {
            get {
                if(m_Shape == "矩形") return m_Dx.ToString() + "x" + m_Dy.ToString();
                else return m_D.ToString();
            }
        }

        public double DepthCoverSx {
            get { return m_DepthCoverSx; }
            set { m_DepthCoverSx = value; }
        }

        public double DepthCoverEx {
            get { return m_DepthCoverEx; }
            set { m_DepthCoverEx = value; }
        }

        public double DepthCoverSy {
            get { return m_DepthCoverSy; }
            set { m_DepthCoverSy = value; }
        }

        public double DepthCoverEy {
            get { return m_DepthCoverEy; }
            set { m_DepthCoverEy = value; }
        }

        public double Interval {
            get { return m_Interval; }
            set { m_Interval = value; }
        }

        public string KindCorner {
            get { return m_KindCorner; }
            set { m_KindCorner = value; }
        }
        
        public bool IsSpiral {
            get { return m_IsSpiral; }
            set { m_IsSpiral = value; }
        }

        public double CSx {
            get { return m_CSx; }
            set { m_CSx = value; }
        }

        public double CEx {
            get { return m_CEx; }
            set { m_CEx = value; }
        }

        public double CSy {
            get { return m_CSy; }
            set { m_CSy = value; }
        }

        public double CEy {
            get { return m_CEy; }
            set { m_CEy = value; }
        }

        public double CenterInterval {
            get { return m_CenterInterval; }
            set { m_CenterInterval = value; }
        }

        public bool IsSameBarArrangement {
            get { return m_IsSameBarArrangement; }
            set { m_IsSameBarArrangement = value; }
        }

        public StbSecBarArrangementColumn BarArrangement {
            get { return m_BarArrangement; }
            set { m_BarArrangement = value; }
        }

        public StbSecBarArrangementColumn BaseBarArrangement {
            get { return m_BaseBarArrangement; }
            set { m_BaseBarArrangement = value; }
        }

        public StbSecBarArrangementColumn TopBarArrangement {
            get { return m_TopBarArrangement; }
            set { m_TopBarArrangement = value; }
        }
    }
}
