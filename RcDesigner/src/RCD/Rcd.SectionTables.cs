/*
 * Builds ADO.NET tables from the in-memory section lists for columns, beams and walls, and writes
 * them, with the slab and footing tables, to one XML file. WriteSection is the entry point: it
 * calls each Get…Table / Get…TableChild builder in a fixed order, adds the results to a DataSet
 * named "Rcd", and serializes that set as indented Shift-JIS XML. Each member has a parent table
 * with one row per section, read from m_SecColumns, m_SecBeams or m_SecWalls. It also has a child
 * table with one or more rows per section, holding bar counts and pitches for each position or
 * face. Parent and child rows share the same Id value. Every builder wraps any failure in an
 * ApplicationException tagged with m_ClassName and its own method name.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;

using System.IO;
using System.Xml;


namespace RCD
{
    public partial class Rcd:IDisposable
    {
        #region セクション断面表の出力

        /// <summary>
        /// Writes all section tables to fileName as one XML document. The file is overwritten if it
        /// exists. Errors from building or writing surface as an ApplicationException whose message
        /// ends with "(class.WriteSection)".
        /// </summary>
        public void WriteSection(string fileName)
        {
            DataSet ds = null;
            FileStream fs = null;
            XmlTextWriter writer = null;
            try
            {
                // The DataSet name becomes the XML root element. Tables are added in parent/child
                // pairs, and that order is the order they appear in the file. Each builder returns
                // a new table, so no table is already owned by another DataSet when it is added.
                ds = new DataSet("Rcd");
                ds.Tables.Add(this.GetColumnTable());
                // No DataRelation is defined between a parent table and its child. The link exists
                // only in matching Id values, so a reader must join on Id.
                ds.Tables.Add(this.GetColumnTableChild());
                ds.Tables.Add(this.GetBeamTable());
                ds.Tables.Add(this.GetBeamTableChild());
                ds.Tables.Add(this.GetWallTable());
                ds.Tables.Add(this.GetWallTableChild());
                ds.Tables.Add(this.GetSlabTable());
                ds.Tables.Add(this.GetSlabTableChild());
                ds.Tables.Add(this.GetFootingTable());
                ds.Tables.Add(this.GetFootingTableChild());

                // FileMode.Create truncates an existing file, so a failure partway through leaves
                // a partial file rather than the previous contents.
                fs = new FileStream(fileName, FileMode.Create);
                // The document is encoded as Shift-JIS, so the Japanese position and direction
                // labels written by the child-table builders are stored in that encoding.
                writer = new XmlTextWriter(fs, Encoding.GetEncoding("Shift-JIS"));
                writer.Formatting = Formatting.Indented;
                // WriteStartDocument emits the XML declaration before the DataSet content. It must
                // come before WriteXml.
                writer.WriteStartDocument();
                // WriteXml writes data only, with no inline schema. Each row becomes an element
                // named after its table, with one child element per column. A table with no rows
                // contributes no elements.
                ds.WriteXml(writer);
                // The writer is closed before the stream so its buffered output is flushed to the
                // file. On this path the finally block then finds both already closed.
                writer.Close();
                fs.Close();
            }
            catch (Exception ex)
            {
                // Only the message of the original exception is carried forward, with the class
                // and method tag appended. The same wrapping pattern is used by every builder
                // below.
                throw new ApplicationException(ex.Message + "(" + m_ClassName + ".WriteSection)");
            }
            finally
            {
                // Cleanup runs on both paths. The WriteState check avoids closing the writer twice
                // after a normal finish. Closing the stream again releases the file handle when an
                // exception skipped the earlier Close calls.
                if (ds != null) ds.Dispose();
                if (writer != null)
                    if (writer.WriteState != WriteState.Closed) writer.Close();
                if (fs != null) fs.Close();
            }
        }


        #region 柱配筋表の出力

        /// <summary>
        /// Builds the column parent table, with one row per entry of m_SecColumns. When dt is null,
        /// a new table named "Column" is created with the full schema. When a table is passed in,
        /// it is reused: its rows are removed but its columns are kept, so it must already have
        /// every column name assigned below. A missing column throws and is reported as an
        /// ApplicationException.
        /// </summary>
        public DataTable GetColumnTable(DataTable dt = null)
        {
            DataColumn dc = null;
            try
            {
                // Schema creation happens only for a new table. The column names here are the
                // element names that appear in the XML output.
                if (dt == null)
                {
                    dt = new DataTable("Column");

                    dc = new DataColumn("Id", typeof(Int32));
                    dt.Columns.Add(dc);
                    dc = new DataColumn("Floor", typeof(string));
                    dt.Columns.Add(dc);
                    dc = new DataColumn("Name", typeof(string));
                    dt.Columns.Add(dc);
                    dc = new DataColumn("Kind", typeof(string));
                    dt.Columns.Add(dc);
                    dc = new DataColumn("Shape", typeof(string));
                    dt.Columns.Add(dc);
                    dc = new DataColumn("Size", typeof(string));
                    dt.Columns.Add(dc);
                    dc = new DataColumn("Fc", typeof(string));
                    dt.Columns.Add(dc);
                    dc = new DataColumn("IsSameBarArrangement", typeof(Boolean));
                    dt.Columns.Add(dc);
                    dc = new DataColumn("IsSpiral", typeof(Boolean));
                    dt.Columns.Add(dc);
                    // The four coefficient columns are typed float. The values assigned from
                    // data.Kn … data.Ke must convert to float, or the row assignment throws.
                    dc = new DataColumn("Kn", typeof(float));
                    dt.Columns.Add(dc);
                    dc = new DataColumn("Ks", typeof(float));
                    dt.Columns.Add(dc);
                    dc = new DataColumn("Kw", typeof(float));
                    dt.Columns.Add(dc);
                    dc = new DataColumn("Ke", typeof(float));
                    dt.Columns.Add(dc);

                    // The main, hoop and spacing bar columns hold the bar designation and strength
                    // as strings. Only one set is stored per column section; the child table
                    // carries the per-position counts.
                    dc = new DataColumn("MainBar", typeof(string));
                    dt.Columns.Add(dc);
                    dc = new DataColumn("MainStrength", typeof(string));
                    dt.Columns.Add(dc);
                    dc = new DataColumn("KindCorner", typeof(string));
                    dt.Columns.Add(dc);
                    dc = new DataColumn("Interval", typeof(float));
                    dt.Columns.Add(dc);
                    dc = new DataColumn("BandBar", typeof(string));
                    dt.Columns.Add(dc);
                    dc = new DataColumn("BandStrength", typeof(string));
                    dt.Columns.Add(dc);
                    dc = new DataColumn("BandShape", typeof(string));
                    dt.Columns.Add(dc);
                    dc = new DataColumn("CoreShape", typeof(string));
                    dt.Columns.Add(dc);

                    dc = new DataColumn("SpacingBar", typeof(string));
                    dt.Columns.Add(dc);
                    dc = new DataColumn("SpacingStrength", typeof(string));
                    dt.Columns.Add(dc);
                    dc = new DataColumn("SpacingShape", typeof(string));
                    dt.Columns.Add(dc);

                    // Order is a string column. It is filled from GetFloorOrder, so rows can later
                    // be ordered by floor without parsing the Floor text.
                    dc = new DataColumn("Order", typeof(string));
                    dt.Columns.Add(dc);
                }
                else
                {
                    // Clear removes rows but leaves the schema. This lets a caller refill the same
                    // table without rebuilding its columns.
                    dt.Clear();
                }

                // When m_SecColumns is null, the table is returned with its schema and no rows
                // instead of throwing.
                if (this.m_SecColumns != null)
                {
                    for (int i=0; i<this.m_SecColumns.Count; i++)
                    {
                        SecColumn data = this.m_SecColumns[i];
                        DataRow dr = dt.NewRow();

                        dr["Id"] = data.Id;
                        dr["Floor"] = data.Floor;
                        dr["Name"] = data.Name;
                        dr["Kind"] = data.Kind;
                        dr["Shape"] = data.Shape;
                        // Size takes data.SizeString, the already-formatted text, rather than
                        // separate dimension values.
                        dr["Size"] = data.SizeString;
                        dr["Fc"] = data.Fc;

                        dr["IsSameBarArrangement"] = data.IsSameBarArrangement;

                        dr["Kn"] = data.Kn;
                        dr["Ks"] = data.Ks;
                        dr["Kw"] = data.Kw;
                        dr["Ke"] = data.Ke;

                        dr["KindCorner"] = data.KindCorner;
                        dr["Interval"] = data.Interval;
                        dr["IsSpiral"] = data.IsSpiral;
                        // The floor order is always requested in ascending direction and stored as
                        // the returned value.
                        dr["Order"] = GetFloorOrder(data.Floor, SortOrder.Ascending);

                        // When the section uses one bar arrangement for its whole height, the bar
                        // designations come from data.Bar. Otherwise they come from data.BaseBar.
                        // data.TopBar is never read for this parent row; it appears only in the
                        // child table.
                        if (data.IsSameBarArrangement)
                        {
                            dr["MainBar"] = data.Bar.MainBar.Bar;
                            dr["MainStrength"] = data.Bar.MainBar.Strength;
                            dr["BandBar"] = data.Bar.BandBar.Bar;
                            dr["BandStrength"] = data.Bar.BandBar.Strength;
                            dr["BandShape"] = data.Bar.BandShape;
                            dr["CoreShape"] = data.Bar.CoreShape;

                            dr["SpacingBar"] = data.Bar.SpacingBar.Bar;
                            dr["SpacingStrength"] = data.Bar.SpacingBar.Strength;
                            dr["SpacingShape"] = data.Bar.SpacingShape;
                        }
                        else
                        {
                            dr["MainBar"] = data.BaseBar.MainBar.Bar;
                            dr["MainStrength"] = data.BaseBar.MainBar.Strength;
                            dr["BandBar"] = data.BaseBar.BandBar.Bar;
                            dr["BandStrength"] = data.BaseBar.BandBar.Strength;
                            dr["BandShape"] = data.BaseBar.BandShape;
                            dr["CoreShape"] = data.BaseBar.CoreShape;

                            dr["SpacingBar"] = data.BaseBar.SpacingBar.Bar;
                            dr["SpacingStrength"] = data.BaseBar.SpacingBar.Strength;
                            dr["SpacingShape"] = data.BaseBar.SpacingShape;
                        }

                        // Rows are added in the same index order as m_SecColumns, so the table
                        // order matches the list order.
                        dt.Rows.Add(dr);
                    }
                }
                return dt;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message + "(" + m_ClassName + ".GetColumnTable)");
            }
            finally
            {
                if (dc != null) dc.Dispose();
            }
        }

        /// <summary>
        /// Builds the "ColumnChild" table, with one row per bar position of each column section. It
        /// uses the same reuse-or-create rule for dt as GetColumnTable. A section with one
        /// arrangement produces one row. Any other section produces two rows, top then base, so n
        /// sections give between n and 2n rows.
        /// </summary>
        public DataTable GetColumnTableChild(DataTable dt = null)
        {
            DataColumn dc = null;
            try
            {
                if (dt == null)
                {
                    dt = new DataTable("ColumnChild");
                    dc = new DataColumn("Id", typeof(Int32));
                    dt.Columns.Add(dc);
                    dc = new DataColumn("Pos", typeof(string));
                    dt.Columns.Add(dc);

                    dc = new DataColumn("NofMainX1", typeof(Int32));
                    dt.Columns.Add(dc);
                    dc = new DataColumn("NofMainY1", typeof(Int32));
                    dt.Columns.Add(dc);
                    dc = new DataColumn("NofMainX2", typeof(Int32));
                    dt.Columns.Add(dc);
                    dc = new DataColumn("NofMainY2", typeof(Int32));
                    dt.Columns.Add(dc);

                    dc = new DataColumn("NofBandX", typeof(Int32));
                    dt.Columns.Add(dc);
                    dc = new DataColumn("NofBandY", typeof(Int32));
                    dt.Columns.Add(dc);
                    dc = new DataColumn("BandPitch", typeof(float));
                    dt.Columns.Add(dc);

                    dc = new DataColumn("NofSpacingX", typeof(Int32));
                    dt.Columns.Add(dc);
                    dc = new DataColumn("NofSpacingY", typeof(Int32));
                    dt.Columns.Add(dc);
                    dc = new DataColumn("SpacingPitch", typeof(float));
                    dt.Columns.Add(dc);
                    dc = new DataColumn("Order", typeof(string));
                    dt.Columns.Add(dc);
                }
                else
                {
                    dt.Clear();
                }

                if (this.m_SecColumns != null)
                {
                    for (int i=0; i<this.m_SecColumns.Count; i++)
                    {
                        SecColumn data = this.m_SecColumns[i];

                        // The array order decides the Order value below. For the two-position
                        // case, TopBar comes first and gets "1", and BaseBar gets "2".
                        BarColumn[] bars = null;
                        if (data.IsSameBarArrangement)
                            bars = new BarColumn[] { data.Bar };
                        else
                            bars = new BarColumn[] { data.TopBar, data.BaseBar };

                        for (int j = 0; j < bars.Length; j++)
                        {
                            BarColumn bar = bars[j];
                            DataRow dr = dt.NewRow();

                            dr["Id"] = data.Id;
                            // The position label is chosen by reference comparison against
                            // data.BaseBar and data.TopBar, checked in that order. A bar object
                            // that is neither, such as data.Bar in the single-arrangement case, is
                            // labelled "全断面".
                            if (bar == data.BaseBar) dr["Pos"] = "柱脚";
                            else if (bar == data.TopBar) dr["Pos"] = "柱頭";
                            else dr["Pos"] = "全断面";

                            // The exact string "矩形" selects per-direction counts. Main bars are
                            // split into X1, Y1, X2 and Y2, and hoops into X and Y.
                            if (data.Shape == "矩形")
                            {
                                dr["NofMainX1"] = bar.NofMainX1;
                                dr["NofMainY1"] = bar.NofMainY1;
                                dr["NofMainX2"] = bar.NofMainX2;
                                dr["NofMainY2"] = bar.NofMainY2;
                                dr["NofBandX"] = bar.NofBandX;
                                dr["NofBandY"] = bar.NofBandY;
                            }
                            else
                            {
                                // Any other shape has a single main-bar count and a single hoop
                                // count. These are placed in NofMainX1 and NofBandX, and the
                                // remaining count columns are set to 0 so every row has the same
                                // columns filled.
                                dr["NofMainX1"] = bar.NofMain;
                                dr["NofMainY1"] = 0;
                                dr["NofMainX2"] = 0;
                                dr["NofMainY2"] = 0;
                                dr["NofBandX"] = bar.NofBand;
                                dr["NofBandY"] = 0;
                            }

                            // Hoop pitch and the spacing bar counts and pitch are copied for every
                            // shape, with no split by shape.
                            dr["BandPitch"] = bar.BandPitch;

                            dr["NofSpacingX"] = bar.NofSpacingX;
                            dr["NofSpacingY"] = bar.NofSpacingY;
                            dr["SpacingPitch"] = bar.SpacingPitch;

                            // Order is the 1-based index within this section's bar array, stored
                            // as text. For example, a section with separate top and base bars
                            // gives "1" and then "2", and a single-arrangement section gives only
                            // "1".
                            dr["Order"] = (j + 1).ToString();

                            dt.Rows.Add(dr);
                        }
                    }
                }
                return dt;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message + "(" + m_ClassName + ".GetColumnTableChild)");
            }
            finally
            {
                if (dc != null) dc.Dispose();
            }
        }
        #endregion

        #region 梁配筋表の出力
        /// <summary>
        /// 梁配筋表の出力
        /// </summary>
        public DataTable GetBeamTable()
        {
            DataColumn dc = null;
            try
            {
                // Unlike the column builders, the beam and wall builders take no table argument
                // and always create a fresh table and schema.
                DataTable dt = new DataTable("Beam");

                dc = new DataColumn("Id", typeof(Int32));
                dt.Columns.Add(dc);
                dc = new DataColumn("Floor", typeof(string));
                dt.Columns.Add(dc);
                dc = new DataColumn("Name", typeof(string));
                dt.Columns.Add(dc);
                dc = new DataColumn("Kind", typeof(string));
                dt.Columns.Add(dc);
                dc = new DataColumn("Section", typeof(string));
                dt.Columns.Add(dc);
                // IsFoundation and IsCanti are stored as Boolean columns, so they serialize as
                // true/false text in the XML.
                dc = new DataColumn("IsFoundation", typeof(Boolean));
                dt.Columns.Add(dc);
                dc = new DataColumn("IsCanti", typeof(Boolean));
                dt.Columns.Add(dc);
                dc = new DataColumn("Fc", typeof(string));
                dt.Columns.Add(dc);
                dc = new DataColumn("Kt", typeof(float));
                dt.Columns.Add(dc);
                dc = new DataColumn("Kb", typeof(float));
                dt.Columns.Add(dc);
                dc = new DataColumn("Kl", typeof(float));
                dt.Columns.Add(dc);
                dc = new DataColumn("Kr", typeof(float));
                dt.Columns.Add(dc);

                dc = new DataColumn("MainBar", typeof(string));
                dt.Columns.Add(dc);
                dc = new DataColumn("MainStrength", typeof(string));
                dt.Columns.Add(dc);
                dc = new DataColumn("Interval", typeof(float));
                dt.Columns.Add(dc);

                dc = new DataColumn("StirrupBar", typeof(string));
                dt.Columns.Add(dc);
                dc = new DataColumn("StirrupStrength", typeof(string));
                dt.Columns.Add(dc);
                dc = new DataColumn("StirrupShape", typeof(string));
                dt.Columns.Add(dc);
                dc = new DataColumn("CoreShape", typeof(string));
                dt.Columns.Add(dc);

                dc = new DataColumn("WebBar", typeof(string));
                dt.Columns.Add(dc);
                dc = new DataColumn("WebStrength", typeof(string));
                dt.Columns.Add(dc);

                dc = new DataColumn("SpacingBar", typeof(string));
                dt.Columns.Add(dc);
                dc = new DataColumn("SpacingStrength", typeof(string));
                dt.Columns.Add(dc);
                dc = new DataColumn("SpacingShape", typeof(string));
                dt.Columns.Add(dc);
                dc = new DataColumn("Order", typeof(string));
                dt.Columns.Add(dc);

                // A null m_SecBeams gives a table with schema and no rows.
                if (this.m_SecBeams != null)
                {
                    for (int i=0;i<this.m_SecBeams.Count;i++)
                    {
                        SecBeam data = this.m_SecBeams[i];
                        DataRow dr = dt.NewRow();
                        dr["Id"] = data.Id;
                        dr["Floor"] = data.Floor;
                        dr["Name"] = data.Name;
                        dr["Kind"] = data.Kind;
                        dr["Section"] = data.Section;
                        dr["IsFoundation"] = data.IsFoundation;
                        dr["IsCanti"] = data.IsCanti;
                        dr["Fc"] = data.Fc;
                        dr["Kt"] = data.Kt;
                        dr["Kb"] = data.Kb;
                        dr["Kl"] = data.Kl;
                        dr["Kr"] = data.Kr;

                        dr["Interval"] = data.Interval;
                        // The floor order is computed the same way as for columns: ascending, from
                        // data.Floor.
                        dr["Order"] = GetFloorOrder(data.Floor, SortOrder.Ascending);

                        // The parent row's bar designations depend on BarType. The exact text
                        // "同一配筋" uses data.Bar, and any other value uses data.BarStart, the
                        // start-end bars. This choice is made independently of the Section text
                        // that drives the child table.
                        if (data.BarType == "同一配筋")
                        {
                            dr["MainBar"] = data.Bar.MainBar.Bar;
                            dr["MainStrength"] = data.Bar.MainBar.Strength;

                            dr["StirrupBar"] = data.Bar.StirrupBar.Bar;
                            dr["StirrupStrength"] = data.Bar.StirrupBar.Strength;
                            dr["StirrupShape"] = data.Bar.StirrupShape;
                            dr["CoreShape"] = data.Bar.CoreShape;

                            dr["WebBar"] = data.Bar.WebBar.Bar;
                            dr["WebStrength"] = data.Bar.WebBar.Strength;

                            dr["SpacingBar"] = data.Bar.SpacingBar.Bar;
                            dr["SpacingStrength"] = data.Bar.SpacingBar.Strength;
                            dr["SpacingShape"] = data.Bar.SpacingShape;
                        }
                        else
                        {
                            // For sections whose bars differ along the span, the parent row shows
                            // only the start-end designations. Centre and end designations are not
                            // repeated here.
                            dr["MainBar"] = data.BarStart.MainBar.Bar;
                            dr["MainStrength"] = data.BarStart.MainBar.Strength;

                            dr["StirrupBar"] = data.BarStart.StirrupBar.Bar;
                            dr["StirrupStrength"] = data.BarStart.StirrupBar.Strength;
                            dr["StirrupShape"] = data.BarStart.StirrupShape;
                            dr["CoreShape"] = data.BarStart.CoreShape;

                            dr["WebBar"] = data.BarStart.WebBar.Bar;
                            dr["WebStrength"] = data.BarStart.WebBar.Strength;

                            dr["SpacingBar"] = data.BarStart.SpacingBar.Bar;
                            dr["SpacingStrength"] = data.BarStart.SpacingBar.Strength;
                            dr["SpacingShape"] = data.BarStart.SpacingShape;
                        }

                        // Beam rows follow the order of m_SecBeams.
                        dt.Rows.Add(dr);
                    }
                }

                return dt;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message + "(" + m_ClassName + ".GetBeamTable)");
            }
            finally
            {
                if (dc != null) dc.Dispose();
            }
        }

        /// <summary>
        /// 梁配筋表の出力
        /// </summary>
        public DataTable GetBeamTableChild()
        {
            DataColumn dc = null;
            try
            {
                // Builds the "BeamChild" table, with one row per bar position of each beam. Each
                // row carries that position's size text, haunch and bar counts, keyed to the
                // parent by Id.
                DataTable dt = new DataTable("BeamChild");

                dc = new DataColumn("Id", typeof(Int32));
                dt.Columns.Add(dc);
                dc = new DataColumn("Pos", typeof(string));
                dt.Columns.Add(dc);

                dc = new DataColumn("Size", typeof(string));
                dt.Columns.Add(dc);
                dc = new DataColumn("Haunch", typeof(float));
                dt.Columns.Add(dc);

                dc = new DataColumn("NofMainTop1", typeof(Int32));
                dt.Columns.Add(dc);
                dc = new DataColumn("NofMainTop2", typeof(Int32));
                dt.Columns.Add(dc);
                dc = new DataColumn("NofMainTop3", typeof(Int32));
                dt.Columns.Add(dc);

                dc = new DataColumn("NofMainBottom1", typeof(Int32));
                dt.Columns.Add(dc);
                dc = new DataColumn("NofMainBottom2", typeof(Int32));
                dt.Columns.Add(dc);
                dc = new DataColumn("NofMainBottom3", typeof(Int32));
                dt.Columns.Add(dc);

                dc = new DataColumn("NofStirrup", typeof(Int32));
                dt.Columns.Add(dc);
                dc = new DataColumn("StirrupPitch", typeof(float));
                dt.Columns.Add(dc);

                dc = new DataColumn("NofWeb", typeof(Int32));
                dt.Columns.Add(dc);

                dc = new DataColumn("NofSpacing", typeof(Int32));
                dt.Columns.Add(dc);
                dc = new DataColumn("SpacingPitch", typeof(float));
                dt.Columns.Add(dc);
                dc = new DataColumn("Order", typeof(string));
                dt.Columns.Add(dc);

                if (this.m_SecBeams != null)
                {
                    for (int i=0; i<this.m_SecBeams.Count; i++)
                    {
                        SecBeam data = this.m_SecBeams[i];
                        BarBeam[] bars = null;
                        // The position set is chosen by searching Section for the full-width text
                        // "２種" or "３種", checked in that order. "２種" gives start and end (two
                        // rows). "３種" gives start, centre and end (three rows). Any other text
                        // gives a single whole-section row from data.Bar.
                        if (data.Section.IndexOf("２種") != -1)
                            bars = new BarBeam[] { data.BarStart, data.BarEnd };
                        else if (data.Section.IndexOf("３種") != -1)
                            bars = new BarBeam[] { data.BarStart, data.BarCenter, data.BarEnd };
                        else
                            bars = new BarBeam[] { data.Bar };

                        // Each bar object in the chosen array yields exactly one row, so a beam
                        // contributes one, two or three rows.
                        for (int j = 0; j < bars.Length; j++)
                        {
                            BarBeam bar = bars[j];
                            DataRow dr = dt.NewRow();

                            dr["Id"] = data.Id;
                            // The label, size and haunch are chosen by reference comparison with
                            // BarStart, then BarCenter, then BarEnd. Anything else falls through
                            // to the whole-section case using data.SizeString.
                            if (bar == data.BarStart)
                            {
                                dr["Pos"] = "始端";
                                dr["Size"] = data.SizeStartString;
                                dr["Haunch"] = data.HaunchStart;
                            }
                            else if (bar == data.BarCenter)
                            {
                                dr["Pos"] = "中央";
                                dr["Size"] = data.SizeCenterString;
                                // The centre position carries a haunch of 0, because only the
                                // start and end have haunch values on the section.
                                dr["Haunch"] = 0.0f;
                            }
                            else if (bar == data.BarEnd)
                            {
                                dr["Pos"] = "終端";
                                dr["Size"] = data.SizeEndString;
                                dr["Haunch"] = data.HaunchEnd;
                            }
                            else
                            {
                                dr["Pos"] = "全断面";
                                dr["Size"] = data.SizeString;
                                // A whole-section row also gets a haunch of 0, even if HaunchStart
                                // or HaunchEnd is set on the section.
                                dr["Haunch"] = 0.0f;
                            }

                            // Top and bottom main bars are stored as up to three layer counts
                            // each, copied as-is from the bar object for every position.
                            dr["NofMainTop1"] = bar.NofMainTop1;
                            dr["NofMainTop2"] = bar.NofMainTop2;
                            dr["NofMainTop3"] = bar.NofMainTop3;

                            dr["NofMainBottom1"] = bar.NofMainBottom1;
                            dr["NofMainBottom2"] = bar.NofMainBottom2;
                            dr["NofMainBottom3"] = bar.NofMainBottom3;

                            dr["NofStirrup"] = bar.NofStirrup;
                            dr["StirrupPitch"] = bar.StirrupPitch;

                            dr["NofWeb"] = bar.NofWeb;

                            dr["NofSpacing"] = bar.NofSpacing;
                            dr["SpacingPitch"] = bar.SpacingPitch;

                            // Order is the 1-based position within this beam, as text. For a "３種"
                            // beam this is start "1", centre "2" and end "3".
                            dr["Order"] = (j + 1).ToString();
                            dt.Rows.Add(dr);
                        }
                    }
                }
                return dt;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message + "(" + m_ClassName + ".GetBeamTableChild)");
            }
            finally
            {
                if (dc != null) dc.Dispose();
            }
        }
        #endregion

        #region 耐震壁配筋表の出力
        /// <summary>
        /// 壁配筋表データの出力
        /// </summary>
        public DataTable GetWallTable()
        {
            DataColumn dc = null;
            try
            {
                // Builds the "Wall" parent table, with one row per entry of m_SecWalls. Unlike
                // columns and beams, it has no Floor column.
                DataTable dt = new DataTable("Wall");

                dc = new DataColumn("Id", typeof(Int32));
                dt.Columns.Add(dc);
                dc = new DataColumn("Name", typeof(string));
                dt.Columns.Add(dc);
                // The T column is filled from the lower-case field data.t and is typed float.
                dc = new DataColumn("T", typeof(float));
                dt.Columns.Add(dc);
                dc = new DataColumn("BarForm", typeof(string));
                dt.Columns.Add(dc);
                dc = new DataColumn("BarType", typeof(string));
                dt.Columns.Add(dc);
                dc = new DataColumn("BarLayout", typeof(string));
                dt.Columns.Add(dc);
                dc = new DataColumn("Fc", typeof(string));
                dt.Columns.Add(dc);
                dc = new DataColumn("Strength", typeof(string));
                dt.Columns.Add(dc);

                dc = new DataColumn("Ko", typeof(float));
                dt.Columns.Add(dc);
                dc = new DataColumn("Ki", typeof(float));
                dt.Columns.Add(dc);

                // Order exists so that every parent table has the same trailing column. Walls have
                // no floor, so it is always filled with an empty string.
                dc = new DataColumn("Order", typeof(string));
                dt.Columns.Add(dc);

                if (this.m_SecWalls != null)
                {
                    for (int i=0; i<this.m_SecWalls.Count; i++)
                    {
                        SecWall data = this.m_SecWalls[i];
                        DataRow dr = dt.NewRow();

                        dr["Id"] = data.Id;
                        dr["Name"] = data.Name;
                        dr["T"] = data.t;
                        dr["BarForm"] = data.BarForm;
                        dr["BarType"] = data.BarType;
                        dr["BarLayout"] = data.BarLayout;
                        dr["Fc"] = data.Fc;
                        // Strength takes data.BarStrength. Walls keep one strength for all bars,
                        // unlike the per-bar strengths of columns and beams.
                        dr["Strength"] = data.BarStrength;

                        dr["Ko"] = data.Ko;
                        dr["Ki"] = data.Ki;
                        dr["Order"] = string.Empty;

                        dt.Rows.Add(dr);
                    }
                }
                return dt;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message + "(" + m_ClassName + ".GetWallTable)");
            }
            finally
            {
                if (dc != null) dc.Dispose();
            }
        }

        /// <summary>
        /// 壁配筋表データの出力
        /// </summary>
        public DataTable GetWallTableChild()
        {
            DataColumn dc = null;
            try
            {
                // Builds the "WallChild" table from the bar form of each wall. The form decides
                // how many direction/side rows are written and which bar objects supply them.
                // Bar1/Pitch1 always hold the first bar. Bar2/Pitch2 hold a second bar only in the
                // final branch.
                DataTable dt = new DataTable("WallChild");

                dc = new DataColumn("Id", typeof(Int32));
                dt.Columns.Add(dc);
                dc = new DataColumn("Direction", typeof(string));
                dt.Columns.Add(dc);
                dc = new DataColumn("Side", typeof(string));
                dt.Columns.Add(dc);
                dc = new DataColumn("Bar1", typeof(string));
                dt.Columns.Add(dc);
                dc = new DataColumn("Pitch1", typeof(float));
                dt.Columns.Add(dc);
                dc = new DataColumn("Bar2", typeof(string));
                dt.Columns.Add(dc);
                dc = new DataColumn("Pitch2", typeof(float));
                dt.Columns.Add(dc);
                dc = new DataColumn("Order", typeof(string));
                dt.Columns.Add(dc);

                if (this.m_SecWalls != null)
                {
                    for (int i=0; i<this.m_SecWalls.Count; i++)
                    {
                        SecWall data = this.m_SecWalls[i];
                        // BarForm is compared for exact equality, so "ﾓﾁｱﾐ内外" does not match this
                        // branch. This form writes one vertical row and one horizontal row, both
                        // marked "外", from BarV and BarH.
                        if (data.BarForm == "ﾓﾁｱﾐ")
                        {
                            DataRow dr = dt.NewRow();
                            dr["Id"] = data.Id;
                            dr["Direction"] = "たて筋";
                            dr["Side"] = "外";
                            dr["Bar1"] = data.Bar.BarV.Bar;
                            dr["Pitch1"] = data.Bar.BarV.Pitch;
                            // With no second bar, Bar2 is an empty string and Pitch2 is 0, so
                            // every WallChild row has all columns filled.
                            dr["Bar2"] = string.Empty;
                            dr["Pitch2"] = 0.0f;
                            // In this branch Order starts at "0", giving "0" and "1". The other
                            // branches number their four rows from "1" to "4".
                            dr["Order"] = "0";
                            dt.Rows.Add(dr);

                            dr = dt.NewRow();
                            dr["Id"] = data.Id;
                            dr["Direction"] = "よこ筋";
                            dr["Side"] = "外";
                            dr["Bar1"] = data.Bar.BarH.Bar;
                            dr["Pitch1"] = data.Bar.BarH.Pitch;
                            dr["Bar2"] = string.Empty;
                            dr["Pitch2"] = 0.0f;
                            dr["Order"] = "1";
                            dt.Rows.Add(dr);
                        }
                        else if (data.BarForm == "ﾓﾁｱﾐ内外")
                        {
                            // The inner/outer form writes four rows, in this sequence: vertical
                            // outer, vertical inner, horizontal outer and horizontal inner. Each
                            // uses its own bar object, with no second bar.
                            DataRow dr = dt.NewRow();
                            dr["Id"] = data.Id;
                            dr["Direction"] = "たて筋";
                            dr["Side"] = "外";
                            dr["Bar1"] = data.Bar.BarVOuter.Bar;
                            dr["Pitch1"] = data.Bar.BarVOuter.Pitch;
                            dr["Bar2"] = string.Empty;
                            dr["Pitch2"] = 0.0f;
                            dr["Order"] = "1";
                            dt.Rows.Add(dr);

                            dr = dt.NewRow();
                            dr["Id"] = data.Id;
                            dr["Direction"] = "たて筋";
                            dr["Side"] = "内";
                            dr["Bar1"] = data.Bar.BarVInner.Bar;
                            dr["Pitch1"] = data.Bar.BarVInner.Pitch;
                            dr["Bar2"] = string.Empty;
                            dr["Pitch2"] = 0.0f;
                            dr["Order"] = "2";
                            dt.Rows.Add(dr);

                            dr = dt.NewRow();
                            dr["Id"] = data.Id;
                            dr["Direction"] = "よこ筋";
                            dr["Side"] = "外";
                            dr["Bar1"] = data.Bar.BarHOuter.Bar;
                            dr["Pitch1"] = data.Bar.BarHOuter.Pitch;
                            dr["Bar2"] = string.Empty;
                            dr["Pitch2"] = 0.0f;
                            dr["Order"] = "3";
                            dt.Rows.Add(dr);

                            dr = dt.NewRow();
                            dr["Id"] = data.Id;
                            dr["Direction"] = "よこ筋";
                            dr["Side"] = "内";
                            dr["Bar1"] = data.Bar.BarHInner.Bar;
                            dr["Pitch1"] = data.Bar.BarHInner.Pitch;
                            dr["Bar2"] = string.Empty;
                            dr["Pitch2"] = 0.0f;
                            dr["Order"] = "4";
                            dt.Rows.Add(dr);
                        }
                        else
                        {
                            // Any BarForm other than the two exact matches falls here and writes
                            // the same four direction/side rows. Each row also carries a second
                            // bar and pitch.
                            DataRow dr = dt.NewRow();
                            dr["Id"] = data.Id;
                            dr["Direction"] = "たて筋";
                            dr["Side"] = "外";
                            dr["Bar1"] = data.Bar.BarVOuterTop.Bar;
                            dr["Pitch1"] = data.Bar.BarVOuterTop.Pitch;
                            // For vertical bars, the pair is the Top bar and the Middle bar.
                            dr["Bar2"] = data.Bar.BarVOuterMiddle.Bar;
                            dr["Pitch2"] = data.Bar.BarVOuterMiddle.Pitch;
                            dr["Order"] = "1";
                            dt.Rows.Add(dr);

                            dr = dt.NewRow();
                            dr["Id"] = data.Id;
                            dr["Direction"] = "たて筋";
                            dr["Side"] = "内";
                            dr["Bar1"] = data.Bar.BarVInnerTop.Bar;
                            dr["Pitch1"] = data.Bar.BarVInnerTop.Pitch;
                            dr["Bar2"] = data.Bar.BarVInnerMiddle.Bar;
                            dr["Pitch2"] = data.Bar.BarVInnerMiddle.Pitch;
                            dr["Order"] = "2";
                            dt.Rows.Add(dr);

                            dr = dt.NewRow();
                            dr["Id"] = data.Id;
                            dr["Direction"] = "よこ筋";
                            dr["Side"] = "外";
                            dr["Bar1"] = data.Bar.BarHOuterStart.Bar;
                            dr["Pitch1"] = data.Bar.BarHOuterStart.Pitch;
                            // For horizontal bars, the pair is the Start bar and the Middle bar,
                            // in contrast to Top/Middle for vertical bars.
                            dr["Bar2"] = data.Bar.BarHOuterMiddle.Bar;
                            dr["Pitch2"] = data.Bar.BarHOuterMiddle.Pitch;
                            dr["Order"] = "3";
                            dt.Rows.Add(dr);

                            dr = dt.NewRow();
                            dr["Id"] = data.Id;
                            dr["Direction"] = "よこ筋";
                            dr["Side"] = "内";
                            dr["Bar1"] = data.Bar.BarHInnerStart.Bar;
                            dr["Pitch1"] = data.Bar.BarHInnerStart.Pitch;
                            dr["Bar2"] = data.Bar.BarHInnerMiddle.Bar;
                            dr["Pitch2"] = data.Bar.BarHInnerMiddle.Pitch;
                            dr["Order"] = "4";
                            dt.Rows.Add(dr);
                        }
                    }
                }
                // A wall with an unrecognized BarForm still produces four rows through the final
                // branch. The row count per wall is therefore 2 for "ﾓﾁｱﾐ" and 4 for every other
                // value.
                return dt;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message + "(" + m_ClassName + ".GetWallTableChild)");
            }
            finally
            {
                if (dc != null) dc.Dispose();
            }
        }
        #endregion

        #endregion
    }
}
