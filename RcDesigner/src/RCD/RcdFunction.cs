/*
 * Holds the static defaults shared by the partial Rcd class. These are the paths of three XML
 * files under the user's roaming application-data folder, setup and license state, display colors,
 * and default cover, spacing and minimum bar length values. Every field is static, so all Rcd
 * instances read and write the same values.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System;
using System.Security.Cryptography;
using System.Management;
using System.Net.NetworkInformation;

namespace RCD
{
    public partial class Rcd : IDisposable
    {
        /// <summary>
        /// Parameter Definition
        /// </summary>
        #region
        static string m_ParameterFileName
            = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
            + @"\Rcd\Parameter.xml";

        /// <summary>
        /// Each path is built once, when the type is initialized, by joining the folder with a
        /// backslash-separated suffix, so it stays fixed for the life of the process.
        /// </summary>
        static string m_SetupFileName
            = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
            + @"\Rcd\Setup.xml";

        static string m_ProfileFileName
            = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
            + @"\Rcd\Profile.xml";

        static string m_SetupDate = string.Empty;
        static string m_SetupPath = string.Empty;
        static string m_SerialCode = string.Empty;
        static string m_LicenseKey = string.Empty;
        static DateTime m_ExpirationDate = new DateTime(2000, 1, 1);
        static string m_OfflineCode = string.Empty;
        static bool m_IsFraud = false;

        /// <summary>
        /// m_BodyAlpha is a byte, so any value assigned to it must lie between 0 and 255.
        /// </summary>
        static Color m_BodyColor = Color.Teal;
        static Byte m_BodyAlpha = 50;

        /// <summary>
        /// Each bar name from D10 to D38 has its own color field, and m_HighStrengthColor is kept
        /// apart from them.
        /// </summary>
        static Color m_D10Color = Color.DimGray;
        static Color m_D13Color = Color.DarkGoldenrod;
        static Color m_D16Color = Color.Navy;
        static Color m_D19Color = Color.Green;
        static Color m_D22Color = Color.Brown;
        static Color m_D25Color = Color.DarkViolet;
        static Color m_D29Color = Color.Aqua;
        static Color m_D32Color = Color.Lime;
        static Color m_D35Color = Color.Magenta;
        static Color m_D38Color = Color.Gold;
        static Color m_HighStrengthColor = Color.Red;

        static string m_FcDefault = "Fc24";

        /// <summary>
        /// The cover arrays differ in length by member kind: four values for column and beam, two
        /// for wall and slab, and three for footing. Code reading them must index within those
        /// lengths.
        /// </summary>
        static float[] m_CoverDefaultColumn = new float[] { 40, 40, 40, 40 };
        static float[] m_CoverDefaultBeam = new float[] { 40, 40, 40, 40 };
        static float[] m_CoverDefaultWall = new float[] { 40, 40 };
        static float[] m_CoverDefaultSlab = new float[] { 40, 40 };
        static float[] m_CoverDefaultFooting = new float[] { 60, 60, 60 };

        static bool m_Shading = true;
        static float m_MinLengthBar = 300;
        static float m_IntervalDefaultColumn = 25;
        static float m_IntervalDefaultBeam = 25;

        static bool m_SlabBarFormSimplified = false;

        #endregion
    }
}
