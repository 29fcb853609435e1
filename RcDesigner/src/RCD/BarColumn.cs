/*
 * Holds one column's bar arrangement: Rebar objects for the main, second main, axial, band and
 * spacing bars, with counts, pitches and shape strings. Shape chooses between two layouts. When it
 * equals "矩形", counts are kept per X and Y side, and otherwise single totals are used. InfoBand
 * and CopyStb both branch on Shape, so Shape has to be set before a band line is read or written.
 * The Info properties turn each group into a comma-separated line and read one back when the field
 * count matches. CopyStb fills everything except the shape strings from a
 * StbSecBarArrangementColumn.
 */
using SYRALIO;
using System;
using System.Windows.Forms;

namespace RCD
{
    public class BarColumn
    {
        /// <summary>
        /// Starts empty, so until Shape is set or CopyStb runs, InfoBand uses the six-field form.
        /// </summary>
        string m_Shape = string.Empty;
        Rebar m_MainBar = new Rebar();
        Rebar m_Main2ndBar = new Rebar();
        Rebar m_AxialBar = new Rebar();
        Rebar m_BandBar = new Rebar();
        Rebar m_SpacingBar = new Rebar();

        /// <summary>
        /// Per-side main bar counts; CopyStb fills these only when Shape equals "矩形", and no Info
        /// property here writes or reads them.
        /// </summary>
        int m_NofMainX1 = 0;
        int m_NofMainX2 = 0;
        int m_NofMainY1 = 0;
        int m_NofMainY2 = 0;

        int m_Nof2ndMainX1 = 0;
        int m_Nof2ndMainX2 = 0;
        int m_Nof2ndMainY1 = 0;
        int m_Nof2ndMainY2 = 0;

        /// <summary>
        /// CopyStb sets NofMain only outside the "矩形" branch and TotalMain only inside it; the
        /// other one keeps its earlier value.
        /// </summary>
        int m_NofMain = 0;
        int m_TotalMain = 0;

        int m_NofAxial = 0;

        float m_BandPitch = 0.0f;
        /// <summary>
        /// NofBandX and NofBandY go into the band line when Shape equals "矩形", and NofBand is used
        /// otherwise.
        /// </summary>
        int m_NofBandX = 0;
        int m_NofBandY = 0;
        int m_NofBand = 0;
        string m_BandShape = "O型";
        /// <summary>
        /// Holds two hook angles joined by a comma, kept whole as the InfoBand line's last field.
        /// </summary>
        string m_CoreShape = "135,135";

        float m_SpacingPitch = 0.0f;
        int m_NofSpacingX = 0;
        int m_NofSpacingY = 0;
        /// <summary>
        /// Not part of InfoSpacing and not set by CopyStb; it changes only through the SpacingShape
        /// property.
        /// </summary>
        string m_SpacingShape = "90,135";

        public BarColumn()
        {

        }

        public string Shape
        {
            get { return m_Shape; }
            set { m_Shape = value; }
        }

        public Rebar MainBar
        {
            get { return m_MainBar; }
            set { m_MainBar = value; }
        }

        public Rebar Main2ndBar
        {
            get { return m_Main2ndBar; }
            set { m_Main2ndBar = value; }
        }

        public Rebar AxialBar
        {
            get { return m_AxialBar; }
            set { m_AxialBar = value; }
        }

        public Rebar BandBar
        {
            get { return m_BandBar; }
            set { m_BandBar = value; }
        }

        public Rebar SpacingBar
        {
            get { return m_SpacingBar; }
            set { m_SpacingBar = value; }
        }

        public int NofMainX1
        {
            get { return m_NofMainX1; }
            set { m_NofMainX1 = value; }
        }

        public int NofMainY1
        {
            get { return m_NofMainY1; }
            set { m_NofMainY1 = value; }
        }

        public int NofMainX2
        {
            get { return m_NofMainX2; }
            set { m_NofMainX2 = value; }
        }

        public int NofMainY2
        {
            get { return m_NofMainY2; }
            set { m_NofMainY2 = value; }
        }

        public int Nof2ndMainX1
        {
            get { return m_Nof2ndMainX1; }
            set { m_Nof2ndMainX1 = value; }
        }

        public int Nof2ndMainX2
        {
            get { return m_Nof2ndMainX2; }
            set { m_Nof2ndMainX2 = value; }
        }

        public int Nof2ndMainY1
        {
            get { return m_Nof2ndMainY1; }
            set { m_Nof2ndMainY1 = value; }
        }

        public int Nof2ndMainY2
        {
            get { return m_Nof2ndMainY2; }
            set { m_Nof2ndMainY2 = value; }
        }

        public int NofMain
        {
            get { return m_NofMain; }
            set { m_NofMain = value; }
        }

        public int TotalMain
        {
            get { return m_TotalMain; }
            set { m_TotalMain = value; }
        }

        public int NofAxial
        {
            get { return m_NofAxial; }
            set { m_NofAxial = value; }
        }

        public float BandPitch
        {
            get { return m_BandPitch; }
            set { m_BandPitch = value; }
        }

        public int NofBandX
        {
            get { return m_NofBandX; }
            set { m_NofBandX = value; }
        }

        public int NofBandY
        {
            get { return m_NofBandY; }
            set { m_NofBandY = value; }
        }

        public int NofBand
        {
            get { return m_NofBand; }
            set { m_NofBand = value; }
        }

        public string BandShape
        {
            get { return m_BandShape; }
            set { m_BandShape = value; }
        }

        public string CoreShape
        {
            get { return m_CoreShape; }
            set { m_CoreShape = value; }
        }

        public float SpacingPitch
        {
            get { return m_SpacingPitch; }
            set { m_SpacingPitch = value; }
        }

        public int NofSpacingX
        {
            get { return m_NofSpacingX; }
            set { m_NofSpacingX = value; }
        }

        public int NofSpacingY
        {
            get { return m_NofSpacingY; }
            set { m_NofSpacingY = value; }
        }

        public string SpacingShape
        {
            get { return m_SpacingShape; }
            set { m_SpacingShape = value; }
        }


        public string Info2ndMain
        {
            get
            {
                // Six fields in the order bar, strength, X1, X2, Y1, Y2.
                return m_Main2ndBar.Bar + "," +
                    m_Main2ndBar.Strength + "," +
                    m_Nof2ndMainX1.ToString() + "," +
                    m_Nof2ndMainX2.ToString() + "," +
                    m_Nof2ndMainY1.ToString() + "," +
                    m_Nof2ndMainY2.ToString();
            }
            set
            {
                string[] bufTemp = value.Split(',');
                // Other field counts are ignored; a failing int.Parse throws after Bar and
                // Strength are already replaced.
                if (bufTemp.Length == 6)
                {
                    m_Main2ndBar.Bar = bufTemp[0];
                    m_Main2ndBar.Strength = bufTemp[1];

                    m_Nof2ndMainX1 = int.Parse(bufTemp[2]);
                    m_Nof2ndMainX2 = int.Parse(bufTemp[3]);
                    m_Nof2ndMainY1 = int.Parse(bufTemp[4]);
                    m_Nof2ndMainY2 = int.Parse(bufTemp[5]);
                }
            }
        }

        public string InfoAxial
        {
            get 
            {
                // Three fields: bar, strength and count.
                return m_AxialBar.Bar + "," +
                    m_AxialBar.Strength + "," +
                    m_NofAxial.ToString();
            }
            set
            {
                string[] bufTemp = value.Split(',');
                if (bufTemp.Length == 3)
                {
                    m_AxialBar.Bar = bufTemp[0];
                    m_AxialBar.Strength = bufTemp[1];
                    m_NofAxial = int.Parse(bufTemp[2]);
                }
            }
        }

        public string InfoBand
        {
            get 
            {
                // For example "D10,SD295,100,2,2,O型,135,135" in the "矩形" form, or
                // "D10,SD295,100,4,O型,135,135" otherwise; pitch precedes the counts here.
                if (m_Shape == "矩形")
                    return m_BandBar.Bar + "," +
                        m_BandBar.Strength + "," +
                        m_BandPitch.ToString() + "," +
                        m_NofBandX.ToString() + "," +
                        m_NofBandY.ToString() + "," +
                        m_BandShape + "," +
                        m_CoreShape;
                else
                    return m_BandBar.Bar + "," +
                        m_BandBar.Strength + "," +
                        m_BandPitch.ToString() + "," +
                        m_NofBand.ToString() + "," +
                        m_BandShape + "," +
                        m_CoreShape;                
            }
            set
            {
                // The split limit follows the Shape held when the line is set. A "矩形" line such as
                // "D10,SD295,100,2,2,O型,135,135" read while Shape differs gives six pieces, so
                // NofBand becomes 2, BandShape "2" and CoreShape "O型,135,135".
                string[] bufTemp = value.Split(new char[] { ',' }, m_Shape == "矩形" ? 7 : 6);
                if (m_Shape == "矩形")
                {
                    // The last field takes the rest of the line, so a CoreShape such as "135,135"
                    // keeps its own comma and is read back whole.
                    if (bufTemp.Length == 7)
                    {
                        m_BandBar.Bar = bufTemp[0];
                        m_BandBar.Strength = bufTemp[1];
                        m_BandPitch = float.Parse(bufTemp[2]);
                        m_NofBandX = int.Parse(bufTemp[3]);
                        m_NofBandY = int.Parse(bufTemp[4]);
                        m_BandShape = bufTemp[5];
                        m_CoreShape = bufTemp[6];
                    }
                }
                else
                {
                    // Six-field form for any Shape other than "矩形"; NofBandX and NofBandY are left
                    // unchanged.
                    if (bufTemp.Length == 6)
                    {
                        m_BandBar.Bar = bufTemp[0];
                        m_BandBar.Strength = bufTemp[1];
                        m_BandPitch = float.Parse(bufTemp[2]);
                        m_NofBand= int.Parse(bufTemp[3]);
                        m_BandShape = bufTemp[4];
                        m_CoreShape = bufTemp[5];
                    }

                }
            }
        }

        public string InfoSpacing
        {
            get
            {
                // Five fields with the pitch before the two counts; SpacingShape is not included.
                return m_SpacingBar.Bar + "," +
                    m_SpacingBar.Strength + "," +
                    m_SpacingPitch.ToString() + "," +
                    m_NofSpacingX.ToString() + "," +
                    m_NofSpacingY.ToString();
            }
            set
            {
                string[] bufTemp = value.Split(',');
                // Other field counts are ignored; a failing parse leaves Bar and Strength already
                // changed.
                if (bufTemp.Length == 5)
                {
                    m_SpacingBar.Bar = bufTemp[0];
                    m_SpacingBar.Strength = bufTemp[1];
                    m_SpacingPitch = float.Parse(bufTemp[2]);
                    m_NofSpacingX = int.Parse(bufTemp[3]);
                    m_NofSpacingY = int.Parse(bufTemp[4]);
                }
            }
        }

        /// <summary>
        /// Takes Shape from c first, because the branch below uses it to decide which counts are
        /// copied.
        /// </summary>
        public void CopyStb(StbSecBarArrangementColumn c)
        {
            m_Shape = c.Shape;
            // New Rebar objects are built from c's bar and strength values, so later Info setters
            // write into these and not into c's bars.
            m_MainBar = new Rebar(c.MainBar.Bar, c.MainBar.Strength);
            m_Main2ndBar = new Rebar(c.Main2ndBar.Bar, c.Main2ndBar.Strength);
            m_AxialBar = new Rebar(c.AxialBar.Bar, c.AxialBar.Strength);
            m_BandBar = new Rebar(c.BandBar.Bar, c.BandBar.Strength);
            m_SpacingBar = new Rebar(c.SpacingBar.Bar, c.SpacingBar.Strength);

            m_NofAxial = c.NofAxial;

            // Both pitches are narrowed to float by explicit casts.
            m_BandPitch = (float)c.PitchBand;

            m_SpacingPitch = (float)c.PitchSpacing;
            m_NofSpacingX = c.NofSpacingX;
            m_NofSpacingY = c.NofSpacingY;

            // Only the counts that belong to the chosen layout are copied, and those of the other
            // layout keep their earlier values. BandShape, CoreShape and SpacingShape are never
            // copied.
            if (m_Shape == "矩形")
            {
                m_NofMainX1 = c.NofMainX1;
                m_NofMainY1 = c.NofMainY1;
                m_NofMainX2 = c.NofMainX2;
                m_NofMainY2 = c.NofMainY2;

                m_Nof2ndMainX1 = c.Nof2ndMainX1;
                m_Nof2ndMainY1 = c.Nof2ndMainY1;
                m_Nof2ndMainX2 = c.Nof2ndMainX2;
                m_Nof2ndMainY2 = c.Nof2ndMainY2;

                m_TotalMain = c.TotalMain;

                m_NofBandX = c.NofBandX;
                m_NofBandY = c.NofBandY;
            }
            else
            {
                m_NofMain = c.NofMain;
            
                m_NofBand = c.NofBand;
            }
        }
    }
}
