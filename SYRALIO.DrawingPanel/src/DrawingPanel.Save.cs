/*
 * Saves and loads a drawing, and unlocks its shape collections. Save gathers DataTables from each
 * shape collection into one DataSet and writes it as indented Shift-JIS XML. SaveZip runs Save
 * into a temporary tmp.xml, packs it into a temporary tmp.zip and moves that onto the target.
 * LoadZip reverses this by extracting next to the archive and passing tmp.xml to Load. The
 * temporary files share the target's directory, so Save must finish before zipping and extraction
 * must finish before Load.
 */
using System;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace SYRALIO
{
    public partial class DrawingPanel : PictureBox
    {
        #region Locked/UnLocked by the selected Layer

        /// <summary>
        /// Passes the call to each of the eleven shape collections; m_GridLines is not part of this
        /// pass.
        /// </summary>
        public void UnLock()
        {
            m_BaseLines.UnLock();
            m_Points.UnLock();
            m_Lines.UnLock();
            m_Polylines.UnLock();
            m_Circles.UnLock();
            m_Arcs.UnLock();
            m_Rectangles.UnLock();
            m_Polygons.UnLock();
            m_Strings.UnLock();
            m_Dimensions.UnLock();
            m_Tables.UnLock();
        }

        /// <summary>
        /// Same fan-out as the parameterless overload, handing the same layer string to every
        /// collection.
        /// </summary>
        public void UnLock(string layer)
        {
            m_BaseLines.UnLock(layer);
            m_Points.UnLock(layer);
            m_Lines.UnLock(layer);
            m_Polylines.UnLock(layer);
            m_Circles.UnLock(layer);
            m_Arcs.UnLock(layer);
            m_Rectangles.UnLock(layer);
            m_Polygons.UnLock(layer);
            m_Strings.UnLock(layer);
            m_Dimensions.UnLock(layer);
            m_Tables.UnLock(layer);
        }

        #endregion

        #region Save/Load as a zip file

        /// <summary>
        /// Any existing file at fileName is replaced, and tmp.xml and tmp.zip in the same directory
        /// are overwritten or removed along the way.
        /// </summary>
        public void SaveZip(string fileName)
        {
            try
            {
                // A bare file name gives an empty directory, so the temporary paths become rooted
                // at the current drive, for example "\tmp.xml".
                string dirName = Path.GetDirectoryName(fileName);
                string xName = "tmp.xml";
                string xmlFile = dirName + "\\" + xName;
                // Save(string) passes true, so a successful zip save also empties the undo and
                // redo stacks and resets m_Changed before any archiving starts.
                Save(xmlFile);

                string zipFile = dirName + "\\tmp.zip";
                // Update mode opens tmp.zip if it already exists, so a leftover tmp.zip from an
                // earlier failed run is removed first to keep it from gaining a second tmp.xml entry.
                if (File.Exists(zipFile))
                    File.Delete(zipFile);
                using (ZipArchive zip = ZipFile.Open(zipFile, ZipArchiveMode.Update))
                {
                    // The entry is always named tmp.xml, the name LoadZip looks for after
                    // extraction.
                    zip.CreateEntryFromFile(xmlFile, xName);
                }

                if (File.Exists(zipFile))
                {
                    if (File.Exists(fileName))
                        File.Delete(fileName);
                    File.Move(zipFile, fileName);
                }
                if (File.Exists(xmlFile))
                    File.Delete(xmlFile);
            }
            catch (Exception e)
            {
                // Only the message is kept. A failure inside Save already carries the
                // "(ClassName.Save)" suffix.
                throw new ApplicationException(e.Message);
            }
        }

        /// <summary>
        /// Packs the given files into one archive at fileName and deletes each source file once it
        /// has been added.
        /// </summary>
        public void SaveZip(string fileName, string[] files)
        {
            try
            {
                // tmp.zip is built in the directory of the first file. An empty array fails here
                // and is rethrown as ApplicationException.
                string dirName = Path.GetDirectoryName(files[0]);
                string zipFile = dirName + "\\tmp.zip";
                if (File.Exists(zipFile))
                    File.Delete(zipFile);

                for (int i = 0; i < files.Length; i++)
                {
                    string file = Path.GetFileName(files[i]);
                    // The archive is reopened in Update mode on each pass, so every iteration
                    // appends one entry. Entry names are the bare file names encoded as Shift-JIS.
                    using (ZipArchive zip = ZipFile.Open(zipFile, ZipArchiveMode.Update, Encoding.GetEncoding("shift_jis")))
                    {
                        zip.CreateEntryFromFile(files[i], file);
                    }

                    // Sources are consumed as they go. If a later file fails, earlier ones are
                    // already deleted and tmp.zip is left in place.
                    if (File.Exists(files[i]))
                        File.Delete(files[i]);
                }

                if (File.Exists(zipFile))
                {
                    if (File.Exists(fileName))
                        File.Delete(fileName);
                    File.Move(zipFile, fileName);
                }
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
        }

        /// <summary>
        /// Every entry is extracted into the archive's own directory, but only tmp.xml is loaded
        /// and then removed.
        /// </summary>
        public void LoadZip(string fileName)
        {
            try
            {
                string dirName = Path.GetDirectoryName(fileName);
                string xName = "tmp.xml";
                string xmlFile = dirName + "\\" + xName;
                // A stale tmp.xml is removed first because this ExtractToDirectory overload throws
                // when a file it would write already exists.
                if (File.Exists(xmlFile))
                    File.Delete(xmlFile);

                ZipFile.ExtractToDirectory(fileName, dirName, Encoding.GetEncoding("shift_jis"));

                // If the archive holds no tmp.xml, nothing is loaded and no error is raised.
                if (File.Exists(xmlFile))
                    Load(xmlFile);
                if (File.Exists(xmlFile))
                    File.Delete(xmlFile);
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
        }

        #endregion Save/Load as a zip file

        #region Save/Load as a xml file

        public void Save(string fileName)
        {
            Save(fileName, true);
        }

        /// <summary>
        /// When clearStack is false, the undo and redo history survives the save, but m_Changed is
        /// still reset.
        /// </summary>
        public void Save(string fileName, bool clearStack)
        {
            DataSet dsDrawingData = null;
            DataTable dtSystemInfo = null;
            DataTable dtJobInfo = null;
            DataTable dtGridLines = null;
            DataTable dtBaseLines = null;
            DataTable dtBaseLinesInfo = null;
            DataTable dtPoints = null;
            DataTable dtPointsInfo = null;
            DataTable dtLines = null;
            DataTable dtLinesOpens = null;
            DataTable dtLinesInfo = null;
            DataTable dtPolylines = null;
            DataTable dtPolylinesPoints = null;
            DataTable dtPolylinesInfo = null;
            DataTable dtCircles = null;
            DataTable dtCirclesInfo = null;
            DataTable dtArcs = null;
            DataTable dtArcsInfo = null;
            DataTable dtRectangles = null;
            DataTable dtRectanglesInfo = null;
            DataTable dtPolygons = null;
            DataTable dtPolygonsPoints = null;
            DataTable dtPolygonsInfo = null;
            DataTable dtStrings = null;
            DataTable dtStringsInfo = null;
            DataTable dtDimensions = null;
            DataTable dtDimensionsInfo = null;
            DataTable dtTables = null;
            DataTable dtTablesRowInfo = null;
            DataTable dtTablesColInfo = null;
            DataTable dtTablesHeaderText = null;
            DataTable dtTablesText = null;
            DataTable dtTablesInfo = null;
            FileStream fs = null;
            XmlTextWriter tw = null;
            try
            {
                // m_ClassName becomes the DataSet name and therefore the root element of the
                // written XML.
                dsDrawingData = new DataSet(m_ClassName);
                dtSystemInfo = GetSystemInfo();
                dtJobInfo = GetJobInfo();
                dtGridLines = m_GridLines.GetProperties();
                dtBaseLines = m_BaseLines.GetProperties();
                dtBaseLinesInfo = m_BaseLines.GetInfo();
                dtPoints = m_Points.GetProperties();
                dtPointsInfo = m_Points.GetInfo();
                dtLines = m_Lines.GetProperties();
                dtLinesOpens = m_Lines.GetOpens();
                dtLinesInfo = m_Lines.GetInfo();
                dtPolylines = m_Polylines.GetProperties();
                dtPolylinesPoints = m_Polylines.GetPoints();
                dtPolylinesInfo = m_Polylines.GetInfo();
                dtCircles = m_Circles.GetProperties();
                dtCirclesInfo = m_Circles.GetInfo();
                dtArcs = m_Arcs.GetProperties();
                dtArcsInfo = m_Arcs.GetInfo();
                dtRectangles = m_Rectangles.GetProperties();
                dtRectanglesInfo = m_Rectangles.GetInfo();
                dtPolygons = m_Polygons.GetProperties();
                dtPolygonsPoints = m_Polygons.GetPoints();
                dtPolygonsInfo = m_Polygons.GetInfo();
                dtStrings = m_Strings.GetProperties();
                dtStringsInfo = m_Strings.GetInfo();
                dtDimensions = m_Dimensions.GetProperties();
                dtDimensionsInfo = m_Dimensions.GetInfo();
                dtTables = m_Tables.GetProperties();
                dtTablesRowInfo = m_Tables.GetRowInfo();
                dtTablesColInfo = m_Tables.GetColInfo();
                dtTablesHeaderText = m_Tables.GetHeaderText();
                dtTablesText = m_Tables.GetText();
                dtTablesInfo = m_Tables.GetInfo();
                // DataSet.Tables.Add throws if a table already belongs to another DataSet or
                // shares a name with one already added, so each getter must return a distinct,
                // unattached table. Add order sets element order in the file.
                dsDrawingData.Tables.Add(dtSystemInfo);
                dsDrawingData.Tables.Add(dtJobInfo);
                dsDrawingData.Tables.Add(dtGridLines);
                dsDrawingData.Tables.Add(dtBaseLines);
                dsDrawingData.Tables.Add(dtBaseLinesInfo);
                dsDrawingData.Tables.Add(dtPoints);
                dsDrawingData.Tables.Add(dtPointsInfo);
                dsDrawingData.Tables.Add(dtLines);
                dsDrawingData.Tables.Add(dtLinesOpens);
                dsDrawingData.Tables.Add(dtLinesInfo);
                dsDrawingData.Tables.Add(dtPolylines);
                dsDrawingData.Tables.Add(dtPolylinesPoints);
                dsDrawingData.Tables.Add(dtPolylinesInfo);
                dsDrawingData.Tables.Add(dtCircles);
                dsDrawingData.Tables.Add(dtCirclesInfo);
                dsDrawingData.Tables.Add(dtArcs);
                dsDrawingData.Tables.Add(dtArcsInfo);
                dsDrawingData.Tables.Add(dtRectangles);
                dsDrawingData.Tables.Add(dtRectanglesInfo);
                dsDrawingData.Tables.Add(dtPolygons);
                dsDrawingData.Tables.Add(dtPolygonsPoints);
                dsDrawingData.Tables.Add(dtPolygonsInfo);
                dsDrawingData.Tables.Add(dtStrings);
                dsDrawingData.Tables.Add(dtStringsInfo);
                dsDrawingData.Tables.Add(dtDimensions);
                dsDrawingData.Tables.Add(dtDimensionsInfo);
                dsDrawingData.Tables.Add(dtTables);
                dsDrawingData.Tables.Add(dtTablesRowInfo);
                dsDrawingData.Tables.Add(dtTablesColInfo);
                dsDrawingData.Tables.Add(dtTablesHeaderText);
                dsDrawingData.Tables.Add(dtTablesText);
                dsDrawingData.Tables.Add(dtTablesInfo);

                fs = new FileStream(fileName, FileMode.Create);
                // The encoding given here also goes into the XML declaration written by
                // WriteStartDocument.
                tw = new XmlTextWriter(fs, Encoding.GetEncoding("Shift-JIS"));
                tw.Formatting = Formatting.Indented;
                tw.WriteStartDocument();
                dsDrawingData.WriteXml(tw);
                tw.Close();
                fs.Close();

                // These steps are reached only after the XML is fully written. A failed write
                // leaves the stacks and the changed flag untouched.
                if (clearStack)
                {
                    m_UndoStack.Clear();
                    m_RedoStack.Clear();
                }
                m_Changed = false;
            }
            catch (Exception e)
            {
                // The original exception is kept as the inner exception, unlike the zip methods.
                string s = e.Message + "(" + ClassName + ".Save)";
                throw new ApplicationException(s, e);
            }
            finally
            {
                if (dsDrawingData != null)
                    dsDrawingData.Dispose();
                if (dtSystemInfo != null)
                    dtSystemInfo = null;
                if (dtJobInfo != null)
                    dtJobInfo = null;
                if (dtGridLines != null)
                    dtGridLines.Dispose();
                if (dtBaseLines != null)
                    dtBaseLines.Dispose();
                if (dtBaseLinesInfo != null)
                    dtBaseLinesInfo.Dispose();
                if (dtPoints != null)
                    dtPoints.Dispose();
                if (dtPointsInfo != null)
                    dtPointsInfo.Dispose();
                if (dtLines != null)
                    dtLines.Dispose();
                if (dtLinesOpens != null)
                    dtLinesOpens.Dispose();
                if (dtLinesInfo != null)
                    dtLinesInfo.Dispose();
                if (dtPolylines != null)
                    dtPolylines.Dispose();
                if (dtPolylinesPoints != null)
                    dtPolylinesPoints.Dispose();
                if (dtPolylinesInfo != null)
                    dtPolylinesInfo.Dispose();
                if (dtCircles != null)
                    dtCircles.Dispose();
                if (dtCirclesInfo != null)
                    dtCirclesInfo.Dispose();
                if (dtArcs != null)
                    dtArcs.Dispose();
                if (dtArcsInfo != null)
                    dtArcsInfo.Dispose();
                if (dtRectangles != null)
                    dtRectangles.Dispose();
                if (dtRectanglesInfo != null)
                    dtRectanglesInfo.Dispose();
                if (dtPolygons != null)
                    dtPolygons.Dispose();
                if (dtPolygonsPoints != null)
                    dtPolygonsPoints.Dispose();
                if (dtPolygonsInfo != null)
                    dtPolygonsInfo.Dispose();
                if (dtStrings != null)
                    dtStrings.Dispose();
                if (dtStringsInfo != null)
                    dtStringsInfo.Dispose();
                if (dtDimensions != null)
                    dtDimensions.Dispose();
                if (dtDimensionsInfo != null)
                    dtDimensionsInfo.Dispose();
                if (dtTables != null)
                    dtTables.Dispose();
                if (dtTablesRowInfo != null)
                    dtTablesRowInfo.Dispose();
                if (dtTablesColInfo != null)
                    dtTablesColInfo.Dispose();
                if (dtTablesHeaderText != null)
                    dtTablesHeaderText.Dispose();
                if (dtTablesText != null)
                    dtTablesText.Dispose();
                if (dtTablesInfo != null)
                    dtTablesInfo.Dispose();
                // Closing the XmlTextWriter also closes its stream, so the WriteState check limits
                // cleanup to the path where an exception interrupted writing.
                if (tw != null && tw.WriteState != WriteState.Closed)
                    tw.Close();
                if (fs != null)
                    fs.Close();
            }
        }

        /// <summary>
        /// Forwards to the two-argument Load with true.
        /// </summary>
        public void Load(string fileName)
        {
            Load(fileName, true);
        }

        #endregion Save/Load as a xml file
    }
}
