/*
 * Holds one beam's bar arrangement: five Rebar objects for the main, second main, stirrup, web and
 * spacing bars, with their counts, pitches and shape strings. Each group is turned into one
 * comma-separated line by an Info property getter, and the matching setter splits such a line and
 * overwrites the group only when the field count is right. CopyStb fills the bars, counts and
 * pitches from a StbSecBarArrangementBeam. It never touches StirrupShape, CoreShape or
 * SpacingShape, so those keep their defaults or whatever was last set.
 */
using SYRALIO;
using System;
using System.Windows.Forms;

namespace RCD
{
    public class BarBeam
    {
        /// <summary>
        /// CopyStb replaces these Rebar fields with new objects, while the Info setters write Bar
        /// and Strength into the objects already held.
        /// </summary>
        Rebar m_MainBar = new Rebar();
        Rebar m_Main2ndBar = new Rebar();
        Rebar m_StirrupBar = new Rebar();
        Rebar m_WebBar = new Rebar();
        Rebar m_SpacingBar = new Rebar();

        /// <summary>
        /// Main bar counts per row; InfoMain writes them in this order, three top then three
        /// bottom, as fields 3 to 8 of its line.
        /// </summary>
        int m_NofMainTop1 = 0;
        int m_NofMainTop2 = 0;
        int m_NofMainTop3 = 0;
        int m_NofMainBottom1 = 0;
        int m_NofMainBottom2 = 0;
        int m_NofMainBottom3 = 0;

        /// <summary>
        /// Second main bar counts, laid out in Info2ndMain exactly as the main counts are in
        /// InfoMain.
        /// </summary>
        int m_Nof2ndMainTop1 = 0;
        int m_Nof2ndMainTop2 = 0;
        int m_Nof2ndMainTop3 = 0;
        int m_Nof2ndMainBottom1 = 0;
        int m_Nof2ndMainBottom2 = 0;
        int m_Nof2ndMainBottom3 = 0;

        int m_NofStirrup = 0;
        /// <summary>
        /// StirrupPitch is formatted with ToString and read back with float.Parse, both under the
        /// current culture.
        /// </summary>
        float m_StirrupPitch = 0.0f;
        /// <summary>
        /// Written as the fifth field of the stirrup line; a comma inside it would move part of it
        /// into the last field when the line is read back.
        /// </summary>
        string m_StirrupShape = "O型";
        /// <summary>
        /// Holds two hook angles joined by a comma; reading the stirrup line back keeps both as
        /// its last field.
        /// </summary>
        string m_CoreShape = "135,135";

        int m_NofWeb = 0;

        int m_NofSpacing = 0;
        float m_SpacingPitch = 0.0f;
        /// <summary>
        /// Holds a comma, which InfoSpacing keeps by making the shape its last field.
        /// </summary>
        string m_SpacingShape = "90,135";

        public BarBeam()
        {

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

        public Rebar StirrupBar
        {
            get { return m_StirrupBar; }
            set { m_StirrupBar = value; }
        }

        public Rebar WebBar
        {
            get { return m_WebBar; }
            set { m_WebBar = value; }
        }

        public Rebar SpacingBar
        {
            get { return m_SpacingBar; }
            set { m_SpacingBar = value; }
        }

        public int NofMainTop1
        {
            get { return m_NofMainTop1; }
            set { m_NofMainTop1 = value; }
        }

        public int NofMainTop2
        {
            get { return m_NofMainTop2; }
            set { m_NofMainTop2 = value; }
        }

        public int NofMainTop3
        {
            get { return m_NofMainTop3; }
            set { m_NofMainTop3 = value; }
        }

        public int NofMainBottom1
        {
            get { return m_NofMainBottom1; }
            set { m_NofMainBottom1 = value; }
        }

        public int NofMainBottom2
        {
            get { return m_NofMainBottom2; }
            set { m_NofMainBottom2 = value; }
        }

        public int NofMainBottom3
        {
            get { return m_NofMainBottom3; }
            set { m_NofMainBottom3 = value; }
        }

        public int Nof2ndMainTop1
        {
            get { return m_Nof2ndMainTop1; }
            set { m_Nof2ndMainTop1 = value; }
        }

        public int Nof2ndMainTop2
        {
            get { return m_Nof2ndMainTop2; }
            set { m_Nof2ndMainTop2 = value; }
        }

        public int Nof2ndMainTop3
        {
            get { return m_Nof2ndMainTop3; }
            set { m_Nof2ndMainTop3 = value; }
        }

        public int Nof2ndMainBottom1
        {
            get { return m_Nof2ndMainBottom1; }
            set { m_Nof2ndMainBottom1 = value; }
        }

        public int Nof2ndMainBottom2
        {
            get { return m_Nof2ndMainBottom2; }
            set { m_Nof2ndMainBottom2 = value; }
        }

        public int Nof2ndMainBottom3
        {
            get { return m_Nof2ndMainBottom3; }
            set { m_Nof2ndMainBottom3 = value; }
        }

        public int NofStirrup
        {
            get { return m_NofStirrup; }
            set { m_NofStirrup = value; }
        }

        public float StirrupPitch
        {
            get { return m_StirrupPitch; }
            set { m_StirrupPitch = value; }
        }

        public string StirrupShape
        {
            get { return m_StirrupShape; }
            set { m_StirrupShape = value; }
        }

        public string CoreShape
        {
            get { return m_CoreShape; }
            set { m_CoreShape = value; }
        }

        public int NofWeb
        {
            get { return m_NofWeb; }
            set { m_NofWeb = value; }
        }

        public int NofSpacing
        {
            get { return m_NofSpacing; }
            set { m_NofSpacing = value; }
        }

        public float SpacingPitch
        {
            get { return m_SpacingPitch; }
            set { m_SpacingPitch = value; }
        }

        public string SpacingShape
        {
            get { return m_SpacingShape; }
            set { m_SpacingShape = value; }
        }


        public string InfoMain
        {
            get 
            {
                // Gives eight fields, for example bar "D22", strength "SD345", top rows 4,2,0 and
                // bottom rows 4,2,0 give "D22,SD345,4,2,0,4,2,0".
                return m_MainBar.Bar + "," +
                    m_MainBar.Strength + "," +
                    m_NofMainTop1.ToString() + "," +
                    m_NofMainTop2.ToString() + "," +
                    m_NofMainTop3.ToString() + "," +
                    m_NofMainBottom1.ToString() + "," +
                    m_NofMainBottom2.ToString() + "," +
                    m_NofMainBottom3.ToString();
            }
            set
            {
                // value.Split(',')でカンマ区切りの文字列を配列に分割して取得
                string[] bufTemp = value.Split(',');
                // A line with any other field count is ignored and every value stays as it was. A
                // non-numeric count makes int.Parse throw after Bar and Strength are already
                // overwritten, so the group can be left partly updated.
                if (bufTemp.Length == 8)
                {
                    m_MainBar.Bar = bufTemp[0];
                    m_MainBar.Strength = bufTemp[1];

                    m_NofMainTop1 = int.Parse(bufTemp[2]);
                    m_NofMainTop2 = int.Parse(bufTemp[3]);
                    m_NofMainTop3 = int.Parse(bufTemp[4]);
                    m_NofMainBottom1 = int.Parse(bufTemp[5]);
                    m_NofMainBottom2 = int.Parse(bufTemp[6]);
                    m_NofMainBottom3 = int.Parse(bufTemp[7]);                    
                }
            }
        }

        public string Info2ndMain
        {
            get
            {
                return m_Main2ndBar.Bar + "," +
                    m_Main2ndBar.Strength + "," +
                    m_Nof2ndMainTop1.ToString() + "," +
                    m_Nof2ndMainTop2.ToString() + "," +
                    m_Nof2ndMainTop3.ToString() + "," +
                    m_Nof2ndMainBottom1.ToString() + "," +
                    m_Nof2ndMainBottom2.ToString() + "," +
                    m_Nof2ndMainBottom3.ToString();
            }
            set
            {
                string[] bufTemp = value.Split(',');
                // Same eight-field rule as InfoMain: other counts are ignored, and a failing
                // int.Parse leaves Bar and Strength already changed.
                if (bufTemp.Length == 8)
                {
                    m_Main2ndBar.Bar = bufTemp[0];
                    m_Main2ndBar.Strength = bufTemp[1];

                    m_Nof2ndMainTop1 = int.Parse(bufTemp[2]);
                    m_Nof2ndMainTop2 = int.Parse(bufTemp[3]);
                    m_Nof2ndMainTop3 = int.Parse(bufTemp[4]);
                    m_Nof2ndMainBottom1 = int.Parse(bufTemp[5]);
                    m_Nof2ndMainBottom2 = int.Parse(bufTemp[6]);
                    m_Nof2ndMainBottom3 = int.Parse(bufTemp[7]);
                }
            }
        }

        /// <summary>
        /// Line format: bar,strength,count,pitch,shape,core; CoreShape keeps its own comma, as in
        /// "D10,SD295,2,100,O型,135,135".
        /// </summary>
        public string InfoStirrup
        {
            get
            {
                return m_StirrupBar.Bar + "," +
                    m_StirrupBar.Strength + "," +
                    m_NofStirrup.ToString() + "," +
                    m_StirrupPitch.ToString() + "," +
                    m_StirrupShape + "," +
                    m_CoreShape;
            }
            set
            {
                string[] bufTemp = value.Split(new char[] { ',' }, 6);
                // Splitting stops at 6 pieces, so any comma in CoreShape stays inside the last
                // field.
                if (bufTemp.Length == 6)
                {
                    m_StirrupBar.Bar = bufTemp[0];
                    m_StirrupBar.Strength = bufTemp[1];

                    // Bar and Strength are assigned before the parses, so a bad count or pitch
                    // throws with them already replaced.
                    m_NofStirrup = int.Parse(bufTemp[2]);
                    m_StirrupPitch = float.Parse(bufTemp[3]);
                    m_StirrupShape = bufTemp[4];
                    m_CoreShape = bufTemp[5];
                }
            }
        }

        public string InfoWeb
        {
            get
            {
                return m_WebBar.Bar + "," +
                    m_WebBar.Strength + "," +
                    m_NofWeb.ToString();
            }
            set
            {
                string[] bufTemp = value.Split(',');
                // The web line has three fields: bar, strength and count.
                if (bufTemp.Length == 3)
                {
                    m_WebBar.Bar = bufTemp[0];
                    m_WebBar.Strength = bufTemp[1];

                    m_NofWeb = int.Parse(bufTemp[2]);
                }
            }
        }

        /// <summary>
        /// Line format: bar,strength,count,pitch,shape; the shape keeps its own comma, as in the
        /// default "90,135".
        /// </summary>
        public string InfoSpacing
        {
            get
            {
                return m_SpacingBar.Bar + "," +
                    m_SpacingBar.Strength + "," +
                    m_NofSpacing.ToString() + "," +
                    m_SpacingPitch.ToString() + "," +
                    m_SpacingShape;
            }
            set
            {
                // For example "D10,SD295,3,450,90,135" gives count 3, pitch 450 and shape
                // "90,135", while a plain Split would give six pieces and the line would be
                // ignored.
                string[] bufTemp = value.Split(new char[] { ',' }, 5);
                // Splitting stops at 5 pieces, so any comma in the shape stays inside the last
                // field.
                if (bufTemp.Length == 5)
                {
                    m_SpacingBar.Bar = bufTemp[0];
                    m_SpacingBar.Strength = bufTemp[1];

                    // Count comes before pitch here, the same order InfoStirrup uses.
                    m_NofSpacing = int.Parse(bufTemp[2]);
                    m_SpacingPitch = float.Parse(bufTemp[3]);
                    m_SpacingShape = bufTemp[4];
                }
            }
        }

        /// <summary>
        /// Copies bars, per-row counts and both pitches from b; the two pitches are narrowed to
        /// float by explicit casts.
        /// </summary>
        public void CopyStb(StbSecBarArrangementBeam b)
        {
            // New Rebar objects are built from b's bar and strength values, so the Info setters
            // later write into these and not into b's bars.
            m_MainBar = new Rebar(b.MainBar.Bar, b.MainBar.Strength);
            m_Main2ndBar = new Rebar(b.Main2ndBar.Bar, b.Main2ndBar.Strength);
            m_StirrupBar = new Rebar(b.StirrupBar.Bar, b.StirrupBar.Strength);
            m_WebBar = new Rebar(b.WebBar.Bar, b.WebBar.Strength);
            m_SpacingBar = new Rebar(b.SpacingBar.Bar, b.SpacingBar.Strength);

            m_NofMainTop1 = b.NofMainTop1;
            m_NofMainTop2 = b.NofMainTop2;
            m_NofMainTop3 = b.NofMainTop3;
            m_NofMainBottom1 = b.NofMainBottom1;
            m_NofMainBottom2 = b.NofMainBottom2;
            m_NofMainBottom3 = b.NofMainBottom3;

            m_Nof2ndMainTop1 = b.Nof2ndMainTop1;
            m_Nof2ndMainTop2 = b.Nof2ndMainTop2;
            m_Nof2ndMainTop3 = b.Nof2ndMainTop3;
            m_Nof2ndMainBottom1 = b.Nof2ndMainBottom1;
            m_Nof2ndMainBottom2 = b.Nof2ndMainBottom2;
            m_Nof2ndMainBottom3 = b.Nof2ndMainBottom3;

            // Stirrup and spacing shapes and CoreShape are not copied, so a line written after
            // this still carries their earlier values.
            m_NofStirrup = b.NofStirrup;
            m_StirrupPitch = (float)b.PitchStirrup;
            m_NofWeb = b.NofWeb;
            m_NofSpacing = b.NofSpacing;
            m_SpacingPitch = (float)b.PitchSpacing;
        }
    }
}
