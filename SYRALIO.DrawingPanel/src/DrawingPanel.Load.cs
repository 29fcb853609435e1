/*
 * Reads a drawing file stored as XML into a DataSet, checks its SystemInfo table, then replaces
 * the control's whole drawing with shapes rebuilt table by table. Each shape kind has a main
 * table, read in ascending Index order through a DataView. Its optional child tables (Info,
 * vertices, openings, table rows, columns and cells) are joined back by the shape's position in
 * its list, so each main table is read in full before its children. The whole rebuild runs with
 * m_IgnoreChangeEvent set. The finally block restores the view offset, clears the changed flag,
 * empties undo and redo when asked, and repaints. An exception from the try block leaves as an
 * ApplicationException carrying the original as InnerException.
 */
using System;
using System.Configuration.Assemblies;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Xml;

namespace SYRALIO
{
    /// <summary>
    /// 図面描画ｺﾝﾄﾛｰﾙ
    /// </summary>
    public partial class DrawingPanel : PictureBox
    {
        #region ﾌｧｲﾙ入出力

        /// <summary>
        /// ﾌｧｲﾙ入力
        /// </summary>
        public void Load(string fileName, bool clearStack)
        {
            // The DataSet is named after m_ClassName, so the element names the file was saved with
            // must match for ReadXml to map its tables.
            DataSet ds = new DataSet(m_ClassName);
            // The stream and reader are declared before the try and start as null. This lets the
            // finally block reach them and close only what was actually opened when the open, the
            // schema read or ReadXml throws partway.
            FileStream fs = null;
            XmlTextReader reader = null;
            try
            {
                // Suppresses change notifications while shapes are rebuilt one by one; the finally
                // block turns this back off whether or not loading succeeds.
                m_IgnoreChangeEvent = true;

                // ﾃﾞｰﾀ読み込み
                fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                // The reader wraps a stream opened with FileShare.Read. While the file is being
                // loaded, other handles may read it but cannot write to it.
                reader = new XmlTextReader(fs);
                // With no resolver, the reader does not fetch external DTDs or entities that the
                // file refers to.
                reader.XmlResolver = null;
                // Location is the full path of the assembly that holds this control, file name
                // included. Only its folder is used, so the schema is looked for beside that
                // assembly, not beside the drawing file being loaded.
                string removePath = System.Reflection.Assembly.GetExecutingAssembly().Location;
                // The schema is looked for next to the executing assembly. When it is present,
                // column types come from it; when it is absent, ReadXml infers the columns and the
                // Convert calls below parse their text values instead.
                string xsdPath = Path.GetDirectoryName(removePath) + "\\DrawingPanelData.xsd";
                // A missing schema does not stop the load. When columns are inferred as text,
                // Convert.ToSingle and Convert.ToInt32 parse them with the current culture's
                // number format, and Convert.ToBoolean accepts only the words True or False, in
                // any letter case.
                if (File.Exists(xsdPath))
                    ds.ReadXmlSchema(xsdPath);
                // Tables and columns not named in the schema are still inferred from the file.
                // That is why later sections check Columns.Contains before reading optional
                // fields.
                ds.ReadXml(reader);
                // The reader is closed as soon as the DataSet is filled. Every step after this
                // works only on the in-memory tables, never on the file.
                reader.Close();
                // The finally block closes fs again on every path. Calling Close on a FileStream
                // that is already closed has no further effect.
                fs.Close();
                // ｼｽﾃﾑ情報
                if (ds.Tables.Contains("SystemInfo"))
                {
                    // SystemInfo must contain at least one row, because Rows[0] is read directly.
                    // The ApplicationName column is only required when the name check is switched
                    // on.
                    if (this.m_CheckApplicationName)
                    {
                        // 他のｱﾌﾟﾘで作成したﾌｧｲﾙを読み込む場合はｱﾌﾟﾘ名でﾁｪｯｸﾞする
                        if (ds.Tables["SystemInfo"].Rows[0]["ApplicationName"].ToString() != System.Windows.Forms.Application.ProductName)
                            throw new ApplicationException("このﾃﾞｰﾀは他のｱﾌﾟﾘｹｰｼｮﾝで作成された可能性があります。");
                    }
                    // Osﾊﾞｰｼﾞｮﾝ
                    if (ds.Tables["SystemInfo"].Columns.Contains("OsVersion"))
                        m_OsVersion = ds.Tables["SystemInfo"].Rows[0]["OsVersion"].ToString();
                    // Frameworkﾊﾞｰｼﾞｮﾝ
                    if (ds.Tables["SystemInfo"].Columns.Contains("FrameworkVersion"))
                        m_FrameworkVersion = ds.Tables["SystemInfo"].Rows[0]["FrameworkVersion"].ToString();
                    // 解像度
                    if (ds.Tables["SystemInfo"].Columns.Contains("Resolution"))
                        m_Resolution = ds.Tables["SystemInfo"].Rows[0]["Resolution"].ToString();
                }
                else
                {
                    // A file without SystemInfo is rejected before anything is erased, so the
                    // current drawing stays as it was. The finally block still resets the view
                    // offset and the changed flag, and clears the undo history when requested.
                    throw new ArgumentException("ﾃﾞｰﾀの形式が異なります。");
                }

                // 手描き中の形状は消去
                m_LineRubberBand.Erase();
                // Rubber-band shapes are erased only after the file has passed the checks above,
                // so a rejected file leaves an in-progress drag alone.
                m_RectRubberBand.Erase();

                // 現在のﾃﾞｰﾀを全消去
                m_JobInfo.Clear();
                // Everything is cleared before any section is read. From here on, an exception
                // leaves only the shapes added before the failure.
                this.ClearAll(false);

                // 作業情報
                if (ds.Tables.Contains("JobInfo"))
                {
                    // Each row adds one Key/Value pair in table order. How a repeated key is
                    // handled depends on m_JobInfo.Add.
                    DataTable dtJobInfo = ds.Tables["JobInfo"];
                    // JobInfo rows are taken in the order the DataTable holds them. No DataView or
                    // Index sort is applied here, unlike the shape tables below.
                    for (int i = 0; i < dtJobInfo.Rows.Count; i++)
                    {
                        // Key and Value are passed as the raw cell objects. Their runtime type is
                        // whatever the schema or inference gave the columns, which is string when
                        // the columns were inferred.
                        m_JobInfo.Add(dtJobInfo.Rows[i]["Key"], dtJobInfo.Rows[i]["Value"]);
                    }
                    dtJobInfo.Dispose();
                }
                // ｸﾞﾘｯﾄﾞ線分
                if (ds.Tables.Contains("GridLine"))
                {
                    // These are starting values for the grid extents. If GridLine has no rows,
                    // m_XMax and m_YMax end up as -99999. Example: lines (0,0)-(100,0) and
                    // (0,0)-(0,50) give m_XMax 100 and m_YMax 50.
                    float maxX = -99999f;
                    // Both extents start from the same sentinel. Coordinates that are all below
                    // -99999 would also leave the extents at -99999, since no endpoint would ever
                    // exceed it.
                    float maxY = -99999f;
                    // Rows are sorted by the saved Index column, so list order follows Index and
                    // not the order in the file.
                    DataView dv = new DataView(ds.Tables["GridLine"], string.Empty, "Index", DataViewRowState.CurrentRows);
                    // i is a position in the Index-sorted view and not a row number in the file.
                    // dv.Count counts only the rows in the CurrentRows state.
                    for (int i = 0; i < dv.Count; i++)
                    {
                        // SX, SY, EX, EY, Name, Color, LineWidth, LineStyle and Layer are required
                        // in every grid row. A missing column or a DBNull value throws, and the
                        // whole load is wrapped and rethrown.
                        PointF p0 = new PointF(Convert.ToSingle(dv[i]["SX"]), Convert.ToSingle(dv[i]["SY"]));
                        // The start and end points are built before the object and reused below,
                        // both as constructor arguments and for the extent tracking.
                        PointF p1 = new PointF(Convert.ToSingle(dv[i]["EX"]), Convert.ToSingle(dv[i]["EY"]));
                        // Name and Layer are read with ToString, so a DBNull cell gives an empty
                        // string instead of throwing. The float, integer and enum columns next to
                        // them do throw on DBNull.
                        string name = dv[i]["Name"].ToString();
                        // Colors are stored as a single ARGB integer, so alpha is restored along
                        // with RGB.
                        Color col = Color.FromArgb(Convert.ToInt32(dv[i]["Color"]));
                        // LineWidth is a required float here. It goes into the constructor, and no
                        // later property overrides it for grid lines.
                        float lw = Convert.ToSingle(dv[i]["LineWidth"]);
                        // LineStyle holds a DashStyle member name. Enum.Parse also accepts a
                        // numeric string, and any other text throws.
                        DashStyle ds2 = (DashStyle)Enum.Parse(typeof(DashStyle), dv[i]["LineStyle"].ToString());
                        // Layer is taken as stored text. This method does not check whether a
                        // layer of that name exists anywhere.
                        string layer = dv[i]["Layer"].ToString();
                        // Grid lines restore only Id and Locked beyond the seven constructor
                        // values. Tag, ShowName and SubLayer, which other line kinds read, are not
                        // looked at for grid rows.
                        LineObject lo = new LineObject(p0, p1, name, col, lw, ds2, layer);
                        // Optional columns are applied only when the column exists and the cell is
                        // not DBNull. Otherwise the value set by the constructor is kept, which
                        // lets files missing these columns still load.
                        if (dv.Table.Columns.Contains("Id"))
                        {
                            // An Id cell is converted with Convert.ToInt32. With a numeric schema
                            // column, a fractional stored value is rounded to the nearest integer
                            // rather than rejected.
                            if (dv[i]["Id"] != DBNull.Value)
                                lo.Id = Convert.ToInt32(dv[i]["Id"]);
                        }
                        // Locked is applied as a plain property. This code puts it after Id, and
                        // nothing else is set on a grid line afterwards.
                        if (dv.Table.Columns.Contains("Locked"))
                        {
                            if (dv[i]["Locked"] != DBNull.Value)
                                lo.Locked = Convert.ToBoolean(dv[i]["Locked"]);
                        }
                        // The line is added before the extent checks. The order of these two steps
                        // does not matter, because the checks read only p0 and p1.
                        m_GridLines.Add(lo);
                        // For example, a single line (120,-5)-(40,30) sets maxX to 120 from p0,
                        // and p1.X 40 does not replace it. maxY becomes -5 from p0 and then 30
                        // from p1.
                        if (p0.X > maxX)
                            maxX = p0.X;
                        // The X and Y maxima are tracked independently. The largest X and the
                        // largest Y may therefore come from different lines or different
                        // endpoints.
                        if (p1.X > maxX)
                            maxX = p1.X;
                        if (p0.Y > maxY)
                            maxY = p0.Y;
                        if (p1.Y > maxY)
                            maxY = p1.Y;
                    }
                    // The extents are taken from both endpoints of every grid line. The normal
                    // copies keep the loaded extents next to the working ones.
                    m_XMax = maxX;
                    // m_XMax and m_YMax are overwritten only when a GridLine table exists. A file
                    // with no grid table leaves them at whatever values they held before the load.
                    m_YMax = maxY;
                    // The Normal copies are assigned from the same numbers at load time, so right
                    // after loading each working extent equals its Normal extent.
                    m_XMaxNormal = m_XMax;
                    m_YMaxNormal = m_YMax;
                    // Only the view is disposed here. The GridLine table itself stays in the
                    // DataSet until the finally block disposes the whole set.
                    dv.Dispose();
                }
                // 基準線分
                if (ds.Tables.Contains("BaseLine"))
                {
                    // This section uses the same Index ordering as the grid lines. BaseLineInfo
                    // below depends on that ordering.
                    DataView dv = new DataView(ds.Tables["BaseLine"], string.Empty, "Index", DataViewRowState.CurrentRows);
                    // Base lines share the grid lines' required columns: SX, SY, EX, EY, Name,
                    // Color, LineWidth, LineStyle and Layer. Tag and ShowName can also be restored
                    // for them.
                    for (int i = 0; i < dv.Count; i++)
                    {
                        PointF p0 = new PointF(Convert.ToSingle(dv[i]["SX"]), Convert.ToSingle(dv[i]["SY"]));
                        PointF p1 = new PointF(Convert.ToSingle(dv[i]["EX"]), Convert.ToSingle(dv[i]["EY"]));
                        string name = dv[i]["Name"].ToString();
                        // Color.FromArgb takes alpha from the top byte. For example, -16777216 is
                        // 0xFF000000, which is opaque black. 16711680 is 0x00FF0000, which is red
                        // with alpha 0 and so draws fully transparent.
                        Color col = Color.FromArgb(Convert.ToInt32(dv[i]["Color"]));
                        float lw = Convert.ToSingle(dv[i]["LineWidth"]);
                        // The two-argument Enum.Parse is case-sensitive. A stored Dash matches
                        // DashStyle.Dash, but dash throws and aborts the whole load.
                        DashStyle ds2 = (DashStyle)Enum.Parse(typeof(DashStyle), dv[i]["LineStyle"].ToString());
                        string layer = dv[i]["Layer"].ToString();
                        // The constructor receives the same seven values as for grid lines.
                        // Everything read after it is an optional override of what the constructor
                        // set.
                        LineObject lo = new LineObject(p0, p1, name, col, lw, ds2, layer);
                        if (dv.Table.Columns.Contains("Id"))
                        {
                            if (dv[i]["Id"] != DBNull.Value)
                                lo.Id = Convert.ToInt32(dv[i]["Id"]);
                        }
                        // Tag is copied as text only when the cell is not DBNull. Otherwise the
                        // Tag given by the LineObject constructor is left in place.
                        if (dv.Table.Columns.Contains("Tag"))
                        {
                            if (dv[i]["Tag"] != DBNull.Value)
                                lo.Tag = dv[i]["Tag"].ToString();
                        }
                        // Among the line kinds loaded here, ShowName is read only for base lines.
                        // Grid lines and ordinary lines do not look for it.
                        if (dv.Table.Columns.Contains("ShowName"))
                        {
                            if (dv[i]["ShowName"] != DBNull.Value)
                                lo.ShowName = Convert.ToBoolean(dv[i]["ShowName"]);
                        }
                        if (dv.Table.Columns.Contains("Locked"))
                        {
                            if (dv[i]["Locked"] != DBNull.Value)
                                lo.Locked = Convert.ToBoolean(dv[i]["Locked"]);
                        }
                        // m_BaseLines is filled in view order. List position i is therefore the
                        // i-th base line after the Index sort, and the Info pass uses that
                        // position.
                        m_BaseLines.Add(lo);
                    }
                    // ﾕｰｻﾞｰ情報
                    if (ds.Tables.Contains("BaseLineInfo"))
                    {
                        // BaseLineInfo is read only inside the BaseLine section. A file that has
                        // BaseLineInfo rows but no BaseLine table skips them entirely.
                        DataTable dtInfo = ds.Tables["BaseLineInfo"];
                        // Info rows are matched by list position i against their Index column.
                        // This works only because the lines were added in ascending Index order,
                        // starting at 0, with no gaps. A line with no matching rows gets no Info
                        // entries.
                        for (int i = 0; i < m_BaseLines.Count; i++)
                        {
                            // The filter is a DataTable expression. For example, for the third
                            // base line i is 2, the text becomes Index = 2, and Select returns
                            // every BaseLineInfo row whose Index equals 2.
                            string filter = "Index = " + i.ToString();
                            // An empty sort string leaves the order of the returned rows to
                            // Select. The Set calls for one line run in that order.
                            DataRow[] row = dtInfo.Select(filter, string.Empty, DataViewRowState.CurrentRows);
                            // A base line with no matching Info rows gets zero Set calls, so its
                            // Info keeps whatever the constructor gave it.
                            for (int j = 0; j < row.Length; j++)
                            {
                                // Several rows with the same Index each call Set, so one line can
                                // receive many Key/Value pairs.
                                m_BaseLines[i].Info.Set(row[j]["Key"], row[j]["Value"]);
                            }
                        }
                        dtInfo.Dispose();
                    }
                    // The view is disposed after the Info pass. That pass no longer needs the
                    // view, because it works from m_BaseLines.
                    dv.Dispose();
                }
                // 点
                if (ds.Tables.Contains("Point"))
                {
                    // Points have the same required and optional column rules as lines. Shape must
                    // be a PointShapeEnum name.
                    DataView dv = new DataView(ds.Tables["Point"], string.Empty, "Index", DataViewRowState.CurrentRows);
                    // Every Point row needs X, Y, Name, Shape, Width, Height, Color, LineWidth,
                    // LineStyle and Layer.
                    for (int i = 0; i < dv.Count; i++)
                    {
                        PointF p = new PointF(Convert.ToSingle(dv[i]["X"]), Convert.ToSingle(dv[i]["Y"]));
                        string name = dv[i]["Name"].ToString();
                        // Shape is matched case-sensitively against the PointShapeEnum member
                        // names, in the same way as the dash style.
                        PointShapeEnum pointType = (PointShapeEnum)Enum.Parse(typeof(PointShapeEnum), dv[i]["Shape"].ToString());
                        // Width and Height become the point's SizeF. Zero or negative values are
                        // passed on unchanged, because nothing in this method checks them.
                        SizeF size = new SizeF(Convert.ToSingle(dv[i]["Width"]), Convert.ToSingle(dv[i]["Height"]));
                        Color col = Color.FromArgb(Convert.ToInt32(dv[i]["Color"]));
                        float lw = Convert.ToSingle(dv[i]["LineWidth"]);
                        DashStyle ds2 = (DashStyle)Enum.Parse(typeof(DashStyle), dv[i]["LineStyle"].ToString());
                        string layer = dv[i]["Layer"].ToString();
                        // Angle defaults to 0, Location to CenterCenter and fill to off when the
                        // file does not store them. These values are passed to the constructor,
                        // not set afterwards.
                        float angle = 0f;
                        // Angle is optional for points, but required for strings further down.
                        // Missing or DBNull keeps 0.
                        if (dv.Table.Columns.Contains("Angle"))
                        {
                            if (dv[i]["Angle"] != DBNull.Value)
                                angle = Convert.ToSingle(dv[i]["Angle"]);
                        }
                        PointLocationEnum location = PointLocationEnum.CenterCenter;
                        // Location here is a PointLocationEnum name, which is a different enum
                        // from the LineLocationEnum read for lines.
                        if (dv.Table.Columns.Contains("Location"))
                        {
                            if (dv[i]["Location"] != DBNull.Value)
                                location = (PointLocationEnum)Enum.Parse(typeof(PointLocationEnum), dv[i]["Location"].ToString());
                        }
                        bool fill = false;
                        // IsFill for points must be Boolean text or a Boolean value. Anything else
                        // makes Convert.ToBoolean throw.
                        if (dv.Table.Columns.Contains("IsFill"))
                        {
                            if (dv[i]["IsFill"] != DBNull.Value)
                                fill = Convert.ToBoolean(dv[i]["IsFill"]);
                        }
                        PointObject po = new PointObject(p, angle, name, location, pointType, size, col, lw, ds2, fill, layer);
                        // Id, Tag, SubLayer and Locked follow the usual optional pattern. They are
                        // set after construction, because the PointObject constructor has no
                        // parameters for them.
                        if (dv.Table.Columns.Contains("Id"))
                        {
                            if (dv[i]["Id"] != DBNull.Value)
                                po.Id = Convert.ToInt32(dv[i]["Id"]);
                        }
                        if (dv.Table.Columns.Contains("Tag"))
                        {
                            if (dv[i]["Tag"] != DBNull.Value)
                                po.Tag = dv[i]["Tag"].ToString();
                        }
                        // SubLayer is restored for points and ordinary lines only. The other shape
                        // kinds in this method do not read it.
                        if (dv.Table.Columns.Contains("SubLayer"))
                        {
                            if (dv[i]["SubLayer"] != DBNull.Value)
                                po.SubLayer = dv[i]["SubLayer"].ToString();
                        }
                        if (dv.Table.Columns.Contains("Locked"))
                        {
                            if (dv[i]["Locked"] != DBNull.Value)
                                po.Locked = Convert.ToBoolean(dv[i]["Locked"]);
                        }
                        // Points enter m_Points in Index order, which lets PointInfo rows be
                        // matched by list position below.
                        m_Points.Add(po);
                    }
                    // ﾕｰｻﾞｰ情報
                    if (ds.Tables.Contains("PointInfo"))
                    {
                        // The Info table is read only after every point has been added, so
                        // m_Points[i] exists for each position the loop visits.
                        DataTable dtInfo = ds.Tables["PointInfo"];
                        // PointInfo is matched by list position, in the same way as BaseLineInfo.
                        for (int i = 0; i < m_Points.Count; i++)
                        {
                            string filter = "Index = " + i.ToString();
                            DataRow[] row = dtInfo.Select(filter, string.Empty, DataViewRowState.CurrentRows);
                            for (int j = 0; j < row.Length; j++)
                            {
                                m_Points[i].Info.Set(row[j]["Key"], row[j]["Value"]);
                            }
                        }
                        dtInfo.Dispose();
                    }
                    // Each shape section disposes its own view before the next section starts. No
                    // view is shared between sections.
                    dv.Dispose();
                }
                // 線分
                if (ds.Tables.Contains("Line"))
                {
                    // Lines use the same seven required values as grid and base lines. On top of
                    // those they have the largest set of optional columns in the file.
                    DataView dv = new DataView(ds.Tables["Line"], string.Empty, "Index", DataViewRowState.CurrentRows);
                    // LineOpens is optional. When it is missing, lines are loaded without
                    // openings.
                    DataTable dtOpens = null;
                    // LineOpens is looked up once, before the loop. Each line then only filters
                    // that table instead of searching the DataSet again.
                    if (ds.Tables.Contains("LineOpens"))
                        dtOpens = ds.Tables["LineOpens"];
                    for (int i = 0; i < dv.Count; i++)
                    {
                        // StartPoint & EndPoint
                        PointF p0 = new PointF(Convert.ToSingle(dv[i]["SX"]), Convert.ToSingle(dv[i]["SY"]));
                        // The endpoints go into the constructor as stored. Nothing here reorders
                        // them or checks for a zero-length line.
                        PointF p1 = new PointF(Convert.ToSingle(dv[i]["EX"]), Convert.ToSingle(dv[i]["EY"]));
                        string name = dv[i]["Name"].ToString();
                        Color col = Color.FromArgb(Convert.ToInt32(dv[i]["Color"]));
                        float lw = Convert.ToSingle(dv[i]["LineWidth"]);
                        DashStyle ds2 = (DashStyle)Enum.Parse(typeof(DashStyle), dv[i]["LineStyle"].ToString());
                        string layer = dv[i]["Layer"].ToString();
                        // Each line object is completed in full, with properties and openings,
                        // before it is added to m_Lines.
                        LineObject line = new LineObject(p0, p1, name, col, lw, ds2, layer);
                        if (dv.Table.Columns.Contains("Id"))
                        {
                            if (dv[i]["Id"] != DBNull.Value)
                                line.Id = Convert.ToInt32(dv[i]["Id"]);
                        }
                        // RealWidth
                        if (dv.Table.Columns.Contains("RealWidth"))
                        {
                            // RealWidth is separate from LineWidth. LineWidth is a constructor
                            // argument, while RealWidth is an optional setter read for lines,
                            // polylines, circles and arcs.
                            if (dv[i]["RealWidth"] != DBNull.Value)
                                line.RealWidth = Convert.ToSingle(dv[i]["RealWidth"]);
                        }
                        if (dv.Table.Columns.Contains("Tag"))
                        {
                            if (dv[i]["Tag"] != DBNull.Value)
                                line.Tag = dv[i]["Tag"].ToString();
                        }
                        if (dv.Table.Columns.Contains("SubLayer"))
                        {
                            if (dv[i]["SubLayer"] != DBNull.Value)
                                line.SubLayer = dv[i]["SubLayer"].ToString();
                        }
                        // Location is parsed as a LineLocationEnum member name, so the same
                        // case-sensitive rule applies as for dash styles.
                        if (dv.Table.Columns.Contains("Location"))
                        {
                            if (dv[i]["Location"] != DBNull.Value)
                                line.Location = (LineLocationEnum)Enum.Parse(typeof(LineLocationEnum), dv[i]["Location"].ToString());
                        }
                        // Thickness is read for lines and polylines. Openings carry their own
                        // Thickness, which is read separately from LineOpens.
                        if (dv.Table.Columns.Contains("Thickness"))
                        {
                            if (dv[i]["Thickness"] != DBNull.Value)
                                line.Thickness = Convert.ToSingle(dv[i]["Thickness"]);
                        }
                        if (dv.Table.Columns.Contains("IsFill"))
                        {
                            if (dv[i]["IsFill"] != DBNull.Value)
                                line.IsFill = Convert.ToBoolean(dv[i]["IsFill"]);
                        }
                        // FillColor is read independently of IsFill here. A stored FillColor is
                        // applied even when IsFill is false or its column is missing.
                        if (dv.Table.Columns.Contains("FillColor"))
                        {
                            if (dv[i]["FillColor"] != DBNull.Value)
                                line.FillColor = Color.FromArgb(Convert.ToInt32(dv[i]["FillColor"]));
                        }
                        // The two extension lengths have separate columns, so one can be restored
                        // while the other keeps its constructor value.
                        if (dv.Table.Columns.Contains("ExtLeftTopLength"))
                        {
                            if (dv[i]["ExtLeftTopLength"] != DBNull.Value)
                                line.ExtLeftTopLength = Convert.ToSingle(dv[i]["ExtLeftTopLength"]);
                        }
                        if (dv.Table.Columns.Contains("ExtRightBottomLength"))
                        {
                            if (dv[i]["ExtRightBottomLength"] != DBNull.Value)
                                line.ExtRightBottomLength = Convert.ToSingle(dv[i]["ExtRightBottomLength"]);
                        }
                        // StartShape and EndShape are LineEndShapeEnum names. The same enum is
                        // read later for polylines and dimensions.
                        if (dv.Table.Columns.Contains("StartShape"))
                        {
                            if (dv[i]["StartShape"] != DBNull.Value)
                                line.StartShape = (LineEndShapeEnum)Enum.Parse(typeof(LineEndShapeEnum), dv[i]["StartShape"].ToString());
                        }
                        if (dv.Table.Columns.Contains("EndShape"))
                        {
                            if (dv[i]["EndShape"] != DBNull.Value)
                                line.EndShape = (LineEndShapeEnum)Enum.Parse(typeof(LineEndShapeEnum), dv[i]["EndShape"].ToString());
                        }
                        // Arrow sizes are applied only when both width and height exist and are
                        // not null. Having only one of them leaves the default size.
                        if (dv.Table.Columns.Contains("StartWidth") && dv.Table.Columns.Contains("StartHeight"))
                        {
                            // For example, StartWidth 8 with StartHeight DBNull leaves StartSize
                            // as the constructor set it, because both cells must hold values.
                            if ((dv[i]["StartWidth"] != DBNull.Value) && (dv[i]["StartHeight"] != DBNull.Value))
                                line.StartSize = new SizeF(Convert.ToSingle(dv[i]["StartWidth"]), Convert.ToSingle(dv[i]["StartHeight"]));
                        }
                        if (dv.Table.Columns.Contains("EndWidth") && dv.Table.Columns.Contains("EndHeight"))
                        {
                            if ((dv[i]["EndWidth"] != DBNull.Value) && (dv[i]["EndHeight"] != DBNull.Value))
                                line.EndSize = new SizeF(Convert.ToSingle(dv[i]["EndWidth"]), Convert.ToSingle(dv[i]["EndHeight"]));
                        }
                        // The start and end colors use the same ARGB integer form as the main
                        // color, so the alpha byte is restored too.
                        if (dv.Table.Columns.Contains("StartColor"))
                        {
                            if (dv[i]["StartColor"] != DBNull.Value)
                                line.StartColor = Color.FromArgb(Convert.ToInt32(dv[i]["StartColor"]));
                        }
                        if (dv.Table.Columns.Contains("EndColor"))
                        {
                            if (dv[i]["EndColor"] != DBNull.Value)
                                line.EndColor = Color.FromArgb(Convert.ToInt32(dv[i]["EndColor"]));
                        }
                        // StartFill and EndFill are separate Booleans for the two ends. Either one
                        // can be missing without affecting the other.
                        if (dv.Table.Columns.Contains("StartFill"))
                        {
                            if (dv[i]["StartFill"] != DBNull.Value)
                                line.StartFill = Convert.ToBoolean(dv[i]["StartFill"]);
                        }
                        if (dv.Table.Columns.Contains("EndFill"))
                        {
                            if (dv[i]["EndFill"] != DBNull.Value)
                                line.EndFill = Convert.ToBoolean(dv[i]["EndFill"]);
                        }
                        // Column names and property names differ here. The StartWidth column feeds
                        // StartSize above, while the StartLineWidth column feeds the StartWidth
                        // property.
                        if (dv.Table.Columns.Contains("StartLineWidth"))
                        {
                            if (dv[i]["StartLineWidth"] != DBNull.Value)
                                line.StartWidth = Convert.ToSingle(dv[i]["StartLineWidth"]);
                        }
                        // The end side follows the same mapping: the EndLineWidth column goes to
                        // the EndWidth property, and the EndWidth column is part of EndSize.
                        if (dv.Table.Columns.Contains("EndLineWidth"))
                        {
                            if (dv[i]["EndLineWidth"] != DBNull.Value)
                                line.EndWidth = Convert.ToSingle(dv[i]["EndLineWidth"]);
                        }
                        // ShowMarker, LeftTopMarker, MarkerColor and MarkerWidth are each checked
                        // on their own, so any subset of them may be present in the file.
                        if (dv.Table.Columns.Contains("ShowMarker"))
                        {
                            if (dv[i]["ShowMarker"] != DBNull.Value)
                                line.ShowMarker = Convert.ToBoolean(dv[i]["ShowMarker"]);
                        }
                        if (dv.Table.Columns.Contains("LeftTopMarker"))
                        {
                            if (dv[i]["LeftTopMarker"] != DBNull.Value)
                                line.LeftTopMarker = Convert.ToBoolean(dv[i]["LeftTopMarker"]);
                        }
                        if (dv.Table.Columns.Contains("MarkerColor"))
                        {
                            if (dv[i]["MarkerColor"] != DBNull.Value)
                                line.MarkerColor = Color.FromArgb(Convert.ToInt32(dv[i]["MarkerColor"]));
                        }
                        if (dv.Table.Columns.Contains("MarkerWidth"))
                        {
                            if (dv[i]["MarkerWidth"] != DBNull.Value)
                                line.MarkerWidth = Convert.ToSingle(dv[i]["MarkerWidth"]);
                        }
                        // Locked is applied after every other line property. A locked line has
                        // therefore already received all of its stored settings before it is
                        // locked.
                        if (dv.Table.Columns.Contains("Locked"))
                        {
                            if (dv[i]["Locked"] != DBNull.Value)
                                line.Locked = Convert.ToBoolean(dv[i]["Locked"]);
                        }
                        // 開口
                        if (dtOpens != null)
                        {
                            // Openings are linked to their line by position i and ordered by
                            // OpenIndex. Every opening column is required, so a null in any of
                            // them throws.
                            string filter = "Index = " + i.ToString();
                            // The OpenIndex sort orders the openings along the line. For example,
                            // rows for Index 0 with OpenIndex 2, 0 and 1 come back as 0, 1, 2 and
                            // are added to line.Opens in that order.
                            DataRow[] rowOpen = dtOpens.Select(filter, "OpenIndex", DataViewRowState.CurrentRows);
                            for (int k = 0; k < rowOpen.Length; k++)
                            {
                                // Each opening is created empty and then filled. Name and Tag use
                                // ToString, so DBNull gives an empty string there, while the
                                // numeric, Boolean and color cells throw on DBNull.
                                OpenObject oo = new OpenObject();
                                oo.Name = rowOpen[k]["Name"].ToString();
                                oo.Tag = rowOpen[k]["Tag"].ToString();
                                // Start and Length are copied as stored floats. Nothing here
                                // compares them with the line's length or with other openings.
                                oo.Start = Convert.ToSingle(rowOpen[k]["Start"]);
                                oo.Length = Convert.ToSingle(rowOpen[k]["Length"]);
                                oo.Thickness = Convert.ToSingle(rowOpen[k]["Thickness"]);
                                oo.ShowCrossLine = Convert.ToBoolean(rowOpen[k]["ShowCrossLine"]);
                                oo.IsFill = Convert.ToBoolean(rowOpen[k]["IsFill"]);
                                // The outline Color and FillColor of an opening are both stored as
                                // ARGB integers, the same as the shape colors.
                                oo.Color = Color.FromArgb(Convert.ToInt32(rowOpen[k]["Color"]));
                                oo.FillColor = Color.FromArgb(Convert.ToInt32(rowOpen[k]["FillColor"]));
                                // Openings are attached before the line is added to m_Lines, so
                                // the line is complete when it enters the list.
                                line.Opens.Add(oo);
                            }
                        }
                        // Lines are added to m_Lines in Index order. The LineInfo pass below
                        // matches its rows against that order.
                        m_Lines.Add(line);
                    }
                    // ﾕｰｻﾞｰ情報
                    if (ds.Tables.Contains("LineInfo"))
                    {
                        DataTable dtInfo = ds.Tables["LineInfo"];
                        // LineInfo is matched by list position, in the same way as the other Info
                        // tables.
                        for (int i = 0; i < m_Lines.Count; i++)
                        {
                            string filter = "Index = " + i.ToString();
                            DataRow[] row = dtInfo.Select(filter, string.Empty, DataViewRowState.CurrentRows);
                            for (int j = 0; j < row.Length; j++)
                            {
                                m_Lines[i].Info.Set(row[j]["Key"], row[j]["Value"]);
                            }
                        }
                        dtInfo.Dispose();
                    }
                    dv.Dispose();
                }
                // ﾎﾟﾘﾗｲﾝ
                if (ds.Tables.Contains("Polyline"))
                {
                    // Polyline rows have no coordinate columns. Their geometry comes entirely from
                    // PolylinePoints, so the main row holds only style and optional settings.
                    DataView dv = new DataView(ds.Tables["Polyline"], string.Empty, "Index", DataViewRowState.CurrentRows);
                    // PolylinePoints is read without a Contains check, so a file that has Polyline
                    // rows must also contain that table.
                    DataTable dtPoints = ds.Tables["PolylinePoints"];
                    for (int i = 0; i < dv.Count; i++)
                    {
                        // Points
                        string filter = "Index = " + i.ToString();
                        // Vertices are linked by position i and ordered by PointIndex. A polyline
                        // with no vertex rows is built from an empty array.
                        DataRow[] rowPt = dtPoints.Select(filter, "PointIndex", DataViewRowState.CurrentRows);
                        // For example, three PolylinePoints rows for Index 4 with PointIndex 2, 0,
                        // 1 come back sorted as 0, 1, 2, and p[0], p[1], p[2] receive their X and
                        // Y in that order.
                        PointF[] p = new PointF[rowPt.Length];
                        for (int j = 0; j < rowPt.Length; j++)
                        {
                            // X and Y are required in every vertex row, and DBNull in either one
                            // throws.
                            p[j] = new PointF(Convert.ToSingle(rowPt[j]["X"]), Convert.ToSingle(rowPt[j]["Y"]));
                        }
                        string name = dv[i]["Name"].ToString();
                        Color col = Color.FromArgb(Convert.ToInt32(dv[i]["Color"]));
                        float lw = Convert.ToSingle(dv[i]["LineWidth"]);
                        DashStyle ds2 = (DashStyle)Enum.Parse(typeof(DashStyle), dv[i]["LineStyle"].ToString());
                        // The style values are read after the vertices, but all of them go into
                        // the same constructor call.
                        string layer = dv[i]["Layer"].ToString();
                        // The vertex array is built before the constructor call because
                        // PolylineObject takes it as an argument.
                        PolylineObject pl = new PolylineObject(p, name, col, lw, ds2, layer);
                        // The optional columns that follow are the same ones read for lines.
                        // Location, markers, extensions, SubLayer and openings are the exceptions
                        // and are not read for polylines.
                        if (dv.Table.Columns.Contains("Id"))
                        {
                            if (dv[i]["Id"] != DBNull.Value)
                                pl.Id = Convert.ToInt32(dv[i]["Id"]);
                        }
                        // RealWidth
                        if (dv.Table.Columns.Contains("RealWidth"))
                        {
                            if (dv[i]["RealWidth"] != DBNull.Value)
                                pl.RealWidth = Convert.ToSingle(dv[i]["RealWidth"]);
                        }
                        if (dv.Table.Columns.Contains("Tag"))
                        {
                            if (dv[i]["Tag"] != DBNull.Value)
                                pl.Tag = dv[i]["Tag"].ToString();
                        }
                        if (dv.Table.Columns.Contains("Thickness"))
                        {
                            if (dv[i]["Thickness"] != DBNull.Value)
                                pl.Thickness = Convert.ToSingle(dv[i]["Thickness"]);
                        }
                        if (dv.Table.Columns.Contains("IsFill"))
                        {
                            if (dv[i]["IsFill"] != DBNull.Value)
                                pl.IsFill = Convert.ToBoolean(dv[i]["IsFill"]);
                        }
                        if (dv.Table.Columns.Contains("FillColor"))
                        {
                            if (dv[i]["FillColor"] != DBNull.Value)
                                pl.FillColor = Color.FromArgb(Convert.ToInt32(dv[i]["FillColor"]));
                        }
                        // Polylines read the same end-shape, end-size, end-color, end-fill and
                        // end-line-width columns as lines, with the same mapping from column names
                        // to properties.
                        if (dv.Table.Columns.Contains("StartShape"))
                        {
                            if (dv[i]["StartShape"] != DBNull.Value)
                                pl.StartShape = (LineEndShapeEnum)Enum.Parse(typeof(LineEndShapeEnum), dv[i]["StartShape"].ToString());
                        }
                        if (dv.Table.Columns.Contains("EndShape"))
                        {
                            if (dv[i]["EndShape"] != DBNull.Value)
                                pl.EndShape = (LineEndShapeEnum)Enum.Parse(typeof(LineEndShapeEnum), dv[i]["EndShape"].ToString());
                        }
                        if (dv.Table.Columns.Contains("StartWidth") && dv.Table.Columns.Contains("StartHeight"))
                        {
                            if ((dv[i]["StartWidth"] != DBNull.Value) && (dv[i]["StartHeight"] != DBNull.Value))
                                pl.StartSize = new SizeF(Convert.ToSingle(dv[i]["StartWidth"]), Convert.ToSingle(dv[i]["StartHeight"]));
                        }
                        if (dv.Table.Columns.Contains("EndWidth") && dv.Table.Columns.Contains("EndHeight"))
                        {
                            if ((dv[i]["EndWidth"] != DBNull.Value) && (dv[i]["EndHeight"] != DBNull.Value))
                                pl.EndSize = new SizeF(Convert.ToSingle(dv[i]["EndWidth"]), Convert.ToSingle(dv[i]["EndHeight"]));
                        }
                        if (dv.Table.Columns.Contains("StartColor"))
                        {
                            if (dv[i]["StartColor"] != DBNull.Value)
                                pl.StartColor = Color.FromArgb(Convert.ToInt32(dv[i]["StartColor"]));
                        }
                        if (dv.Table.Columns.Contains("EndColor"))
                        {
                            if (dv[i]["EndColor"] != DBNull.Value)
                                pl.EndColor = Color.FromArgb(Convert.ToInt32(dv[i]["EndColor"]));
                        }
                        if (dv.Table.Columns.Contains("StartFill"))
                        {
                            if (dv[i]["StartFill"] != DBNull.Value)
                                pl.StartFill = Convert.ToBoolean(dv[i]["StartFill"]);
                        }
                        if (dv.Table.Columns.Contains("EndFill"))
                        {
                            if (dv[i]["EndFill"] != DBNull.Value)
                                pl.EndFill = Convert.ToBoolean(dv[i]["EndFill"]);
                        }
                        if (dv.Table.Columns.Contains("StartLineWidth"))
                        {
                            if (dv[i]["StartLineWidth"] != DBNull.Value)
                                pl.StartWidth = Convert.ToSingle(dv[i]["StartLineWidth"]);
                        }
                        if (dv.Table.Columns.Contains("EndLineWidth"))
                        {
                            if (dv[i]["EndLineWidth"] != DBNull.Value)
                                pl.EndWidth = Convert.ToSingle(dv[i]["EndLineWidth"]);
                        }
                        // Locked is again the last property set, after every stored drawing
                        // setting.
                        if (dv.Table.Columns.Contains("Locked"))
                        {
                            if (dv[i]["Locked"] != DBNull.Value)
                                pl.Locked = Convert.ToBoolean(dv[i]["Locked"]);
                        }
                        m_Polylines.Add(pl);
                    }
                    // PolylineInfo is read only after all polylines exist, so the lookup by
                    // position i always finds m_Polylines[i].
                    if (ds.Tables.Contains("PolylineInfo"))
                    {
                        DataTable dtInfo = ds.Tables["PolylineInfo"];
                        for (int i = 0; i < m_Polylines.Count; i++)
                        {
                            string filter = "Index = " + i.ToString();
                            DataRow[] row = dtInfo.Select(filter, string.Empty, DataViewRowState.CurrentRows);
                            for (int j = 0; j < row.Length; j++)
                            {
                                m_Polylines[i].Info.Set(row[j]["Key"], row[j]["Value"]);
                            }
                        }
                        dtInfo.Dispose();
                    }
                    dv.Dispose();
                    // dtPoints is disposed together with the view, once both the vertex pass and
                    // the Info pass are finished.
                    dtPoints.Dispose();
                }
                // 円
                if (ds.Tables.Contains("Circle"))
                {
                    // A circle needs a centre X/Y, a Radius and the common style columns. Id,
                    // RealWidth, Tag and Locked are optional.
                    DataView dv = new DataView(ds.Tables["Circle"], string.Empty, "Index", DataViewRowState.CurrentRows);
                    // Circle rows use X and Y as the centre instead of the SX/SY/EX/EY pair the
                    // line kinds use.
                    for (int i = 0; i < dv.Count; i++)
                    {
                        PointF p0 = new PointF(Convert.ToSingle(dv[i]["X"]), Convert.ToSingle(dv[i]["Y"]));
                        // Radius is passed to the constructor as stored. A zero or negative radius
                        // goes through unchanged.
                        float r = Convert.ToSingle(dv[i]["Radius"]);
                        string name = dv[i]["Name"].ToString();
                        Color col = Color.FromArgb(Convert.ToInt32(dv[i]["Color"]));
                        float lw = Convert.ToSingle(dv[i]["LineWidth"]);
                        DashStyle ds2 = (DashStyle)Enum.Parse(typeof(DashStyle), dv[i]["LineStyle"].ToString());
                        string layer = dv[i]["Layer"].ToString();
                        // A circle takes seven constructor values. RealWidth, Tag, Id and Locked
                        // are set afterwards only when they are present.
                        CircleObject c = new CircleObject(p0, r, name, col, lw, ds2, layer);
                        if (dv.Table.Columns.Contains("Id"))
                        {
                            if (dv[i]["Id"] != DBNull.Value)
                                c.Id = Convert.ToInt32(dv[i]["Id"]);
                        }
                        // RealWidth
                        if (dv.Table.Columns.Contains("RealWidth"))
                        {
                            if (dv[i]["RealWidth"] != DBNull.Value)
                                c.RealWidth = Convert.ToSingle(dv[i]["RealWidth"]);
                        }
                        if (dv.Table.Columns.Contains("Tag"))
                        {
                            if (dv[i]["Tag"] != DBNull.Value)
                                c.Tag = dv[i]["Tag"].ToString();
                        }
                        if (dv.Table.Columns.Contains("Locked"))
                        {
                            if (dv[i]["Locked"] != DBNull.Value)
                                c.Locked = Convert.ToBoolean(dv[i]["Locked"]);
                        }
                        // Circles are added in Index order for the CircleInfo pass that follows.
                        m_Circles.Add(c);
                    }
                    if (ds.Tables.Contains("CircleInfo"))
                    {
                        DataTable dtInfo = ds.Tables["CircleInfo"];
                        for (int i = 0; i < m_Circles.Count; i++)
                        {
                            string filter = "Index = " + i.ToString();
                            DataRow[] row = dtInfo.Select(filter, string.Empty, DataViewRowState.CurrentRows);
                            for (int j = 0; j < row.Length; j++)
                            {
                                m_Circles[i].Info.Set(row[j]["Key"], row[j]["Value"]);
                            }
                        }
                        dtInfo.Dispose();
                    }
                    dv.Dispose();
                }
                // 円弧
                if (ds.Tables.Contains("Arc"))
                {
                    // Radius, StartAngle and EndAngle are required for an arc and go to the
                    // constructor.
                    DataView dv = new DataView(ds.Tables["Arc"], string.Empty, "Index", DataViewRowState.CurrentRows);
                    // Arcs share the circle's X, Y and Radius and add two angles. All of these go
                    // to the constructor.
                    for (int i = 0; i < dv.Count; i++)
                    {
                        PointF p0 = new PointF(Convert.ToSingle(dv[i]["X"]), Convert.ToSingle(dv[i]["Y"]));
                        float r = Convert.ToSingle(dv[i]["Radius"]);
                        // The angles are copied as stored floats. This method does not convert or
                        // normalise them.
                        float sa = Convert.ToSingle(dv[i]["StartAngle"]);
                        float ea = Convert.ToSingle(dv[i]["EndAngle"]);
                        string name = dv[i]["Name"].ToString();
                        Color col = Color.FromArgb(Convert.ToInt32(dv[i]["Color"]));
                        float lw = Convert.ToSingle(dv[i]["LineWidth"]);
                        DashStyle ds2 = (DashStyle)Enum.Parse(typeof(DashStyle), dv[i]["LineStyle"].ToString());
                        string layer = dv[i]["Layer"].ToString();
                        // The arc is first built from centre, radius and angles. The optional
                        // stored endpoints below then overwrite Start and End.
                        ArcObject ac = new ArcObject(p0, r, sa, ea, name, col, lw, ds2, layer);
                        if (dv.Table.Columns.Contains("Id"))
                        {
                            if (dv[i]["Id"] != DBNull.Value)
                                ac.Id = Convert.ToInt32(dv[i]["Id"]);
                        }
                        // Start & End
                        if (dv.Table.Columns.Contains("SX") && dv.Table.Columns.Contains("SY") && dv.Table.Columns.Contains("EX") && dv.Table.Columns.Contains("EY"))
                        {
                            // All four endpoint cells must be non-null. For example, a row with
                            // SX, SY and EX filled but EY DBNull keeps the constructor's Start and
                            // End, even though three values are present.
                            if ((dv[i]["SX"] != DBNull.Value) && (dv[i]["SY"] != DBNull.Value) && (dv[i]["EX"] != DBNull.Value) && (dv[i]["EY"] != DBNull.Value))
                            {
                                ac.Start = new PointF(Convert.ToSingle(dv[i]["SX"]), Convert.ToSingle(dv[i]["SY"]));
                                ac.End = new PointF(Convert.ToSingle(dv[i]["EX"]), Convert.ToSingle(dv[i]["EY"]));
                            }
                        }
                        // RealWidth
                        if (dv.Table.Columns.Contains("RealWidth"))
                        {
                            if (dv[i]["RealWidth"] != DBNull.Value)
                                ac.RealWidth = Convert.ToSingle(dv[i]["RealWidth"]);
                        }
                        if (dv.Table.Columns.Contains("Tag"))
                        {
                            if (dv[i]["Tag"] != DBNull.Value)
                                ac.Tag = dv[i]["Tag"].ToString();
                        }
                        if (dv.Table.Columns.Contains("Locked"))
                        {
                            if (dv[i]["Locked"] != DBNull.Value)
                                ac.Locked = Convert.ToBoolean(dv[i]["Locked"]);
                        }
                        // Arcs enter m_Arcs in Index order, so ArcInfo rows can be matched by
                        // position.
                        m_Arcs.Add(ac);
                    }
                    if (ds.Tables.Contains("ArcInfo"))
                    {
                        DataTable dtInfo = ds.Tables["ArcInfo"];
                        for (int i = 0; i < m_Arcs.Count; i++)
                        {
                            string filter = "Index = " + i.ToString();
                            DataRow[] row = dtInfo.Select(filter, string.Empty, DataViewRowState.CurrentRows);
                            for (int j = 0; j < row.Length; j++)
                            {
                                m_Arcs[i].Info.Set(row[j]["Key"], row[j]["Value"]);
                            }
                        }
                        dtInfo.Dispose();
                    }
                    dv.Dispose();
                }
                // 四角形
                if (ds.Tables.Contains("Rectangle"))
                {
                    // Rectangle rows need X, Y, Width, Height and the common style columns. The
                    // optional columns add fill and several guide-line settings.
                    DataView dv = new DataView(ds.Tables["Rectangle"], string.Empty, "Index", DataViewRowState.CurrentRows);
                    for (int i = 0; i < dv.Count; i++)
                    {
                        PointF p0 = new PointF(Convert.ToSingle(dv[i]["X"]), Convert.ToSingle(dv[i]["Y"]));
                        // Width and Height become a SizeF and are not checked for sign or zero.
                        SizeF size = new SizeF(Convert.ToSingle(dv[i]["Width"]), Convert.ToSingle(dv[i]["Height"]));
                        string name = dv[i]["Name"].ToString();
                        Color col = Color.FromArgb(Convert.ToInt32(dv[i]["Color"]));
                        float lw = Convert.ToSingle(dv[i]["LineWidth"]);
                        DashStyle ds2 = (DashStyle)Enum.Parse(typeof(DashStyle), dv[i]["LineStyle"].ToString());
                        string layer = dv[i]["Layer"].ToString();
                        // A rectangle is rebuilt from its corner X/Y and a Width/Height size.
                        RectangleObject r = new RectangleObject(p0, size, name, col, lw, ds2, layer);
                        // Rectangles have no RealWidth column. Id is the first optional value they
                        // restore.
                        if (dv.Table.Columns.Contains("Id"))
                        {
                            if (dv[i]["Id"] != DBNull.Value)
                                r.Id = Convert.ToInt32(dv[i]["Id"]);
                        }
                        if (dv.Table.Columns.Contains("Tag"))
                        {
                            if (dv[i]["Tag"] != DBNull.Value)
                                r.Tag = dv[i]["Tag"].ToString();
                        }
                        // When the IsFill column exists, the FillColor column is expected too,
                        // since it is read without a Contains check.
                        if (dv.Table.Columns.Contains("IsFill"))
                        {
                            if (dv[i]["IsFill"] != DBNull.Value)
                                r.IsFill = Convert.ToBoolean(dv[i]["IsFill"]);
                            // FillColor is read whenever the IsFill column exists, whatever the
                            // IsFill value is. A rectangle can therefore keep a fill color while
                            // fill is off.
                            if (dv[i]["FillColor"] != DBNull.Value)
                                r.FillColor = Color.FromArgb(Convert.ToInt32(dv[i]["FillColor"]));
                        }
                        // 十字線
                        if (dv.Table.Columns.Contains("ShowCrossLine"))
                        {
                            // Inside this block, CrossColor, CrossWidth and CrossStyle are read
                            // without a Contains check. A file with ShowCrossLine must also carry
                            // those three columns.
                            if (dv[i]["ShowCrossLine"] != DBNull.Value)
                                r.ShowCrossLine = Convert.ToBoolean(dv[i]["ShowCrossLine"]);
                            if (dv[i]["CrossColor"] != DBNull.Value)
                                r.CrossColor = Color.FromArgb(Convert.ToInt32(dv[i]["CrossColor"]));
                            if (dv[i]["CrossWidth"] != DBNull.Value)
                                r.CrossWidth = Convert.ToSingle(dv[i]["CrossWidth"]);
                            if (dv[i]["CrossStyle"] != System.DBNull.Value)
                                r.CrossStyle = (DashStyle)Enum.Parse(typeof(DashStyle), dv[i]["CrossStyle"].ToString());
                        }
                        // 上線
                        if (dv.Table.Columns.Contains("ShowUpwardLine"))
                        {
                            // The cross, upward and downward flags share CrossColor, CrossWidth
                            // and CrossStyle. Each block writes the same three values again from
                            // the same row, so the result is the same whichever flags are present.
                            if (dv[i]["ShowUpwardLine"] != DBNull.Value)
                                r.ShowUpwardLine = Convert.ToBoolean(dv[i]["ShowUpwardLine"]);
                            if (dv[i]["CrossColor"] != DBNull.Value)
                                r.CrossColor = Color.FromArgb(Convert.ToInt32(dv[i]["CrossColor"]));
                            if (dv[i]["CrossWidth"] != DBNull.Value)
                                r.CrossWidth = Convert.ToSingle(dv[i]["CrossWidth"]);
                            if (dv[i]["CrossStyle"] != System.DBNull.Value)
                                r.CrossStyle = (DashStyle)Enum.Parse(typeof(DashStyle), dv[i]["CrossStyle"].ToString());
                        }
                        // 下線
                        if (dv.Table.Columns.Contains("ShowDownwardLine"))
                        {
                            // ShowDownwardLine only adds its own flag. Its color, width and style
                            // come from the shared Cross columns.
                            if (dv[i]["ShowDownwardLine"] != DBNull.Value)
                                r.ShowDownwardLine = Convert.ToBoolean(dv[i]["ShowDownwardLine"]);
                            if (dv[i]["CrossColor"] != DBNull.Value)
                                r.CrossColor = Color.FromArgb(Convert.ToInt32(dv[i]["CrossColor"]));
                            if (dv[i]["CrossWidth"] != DBNull.Value)
                                r.CrossWidth = Convert.ToSingle(dv[i]["CrossWidth"]);
                            if (dv[i]["CrossStyle"] != System.DBNull.Value)
                                r.CrossStyle = (DashStyle)Enum.Parse(typeof(DashStyle), dv[i]["CrossStyle"].ToString());
                        }
                        // 束線
                        if (dv.Table.Columns.Contains("ShowTestudinal"))
                        {
                            // ShowTestudinal has its own color, width and style columns. All three
                            // must exist whenever the ShowTestudinal column exists.
                            if (dv[i]["ShowTestudinal"] != DBNull.Value)
                                r.ShowTestudinal = Convert.ToBoolean(dv[i]["ShowTestudinal"]);
                            if (dv[i]["TestudinalColor"] != DBNull.Value)
                                r.TestudinalColor = Color.FromArgb(Convert.ToInt32(dv[i]["TestudinalColor"]));
                            if (dv[i]["TestudinalWidth"] != DBNull.Value)
                                r.TestudinalWidth = Convert.ToSingle(dv[i]["TestudinalWidth"]);
                            if (dv[i]["TestudinalStyle"] != System.DBNull.Value)
                                r.TestudinalStyle = (DashStyle)Enum.Parse(typeof(DashStyle), dv[i]["TestudinalStyle"].ToString());
                        }
                        if (dv.Table.Columns.Contains("Locked"))
                        {
                            if (dv[i]["Locked"] != DBNull.Value)
                                r.Locked = Convert.ToBoolean(dv[i]["Locked"]);
                        }
                        // Rectangles enter m_Rectangles in Index order for the RectangleInfo pass.
                        m_Rectangles.Add(r);
                    }
                    if (ds.Tables.Contains("RectangleInfo"))
                    {
                        DataTable dtInfo = ds.Tables["RectangleInfo"];
                        for (int i = 0; i < m_Rectangles.Count; i++)
                        {
                            string filter = "Index = " + i.ToString();
                            DataRow[] row = dtInfo.Select(filter, string.Empty, DataViewRowState.CurrentRows);
                            for (int j = 0; j < row.Length; j++)
                            {
                                m_Rectangles[i].Info.Set(row[j]["Key"], row[j]["Value"]);
                            }
                        }
                        dtInfo.Dispose();
                    }
                    dv.Dispose();
                }
                // ﾎﾟﾘｺﾞﾝ
                if (ds.Tables.Contains("Polygon"))
                {
                    // Polygons take their vertices from PolygonPoints, in the same way as
                    // polylines, and their style from the main row.
                    DataView dv = new DataView(ds.Tables["Polygon"], string.Empty, "Index", DataViewRowState.CurrentRows);
                    // PolygonPoints is read without a Contains check, so a file that has Polygon
                    // rows must also contain that table.
                    DataTable dtPoints = ds.Tables["PolygonPoints"];
                    for (int i = 0; i < dv.Count; i++)
                    {
                        // Points
                        string filter = "Index = " + i.ToString();
                        // Polygon vertices follow the same rule as polyline vertices: they are
                        // matched by position i and sorted by PointIndex.
                        DataRow[] rowPt = dtPoints.Select(filter, "PointIndex", DataViewRowState.CurrentRows);
                        PointF[] p = new PointF[rowPt.Length];
                        for (int j = 0; j < rowPt.Length; j++)
                        {
                            p[j] = new PointF(Convert.ToSingle(rowPt[j]["X"]), Convert.ToSingle(rowPt[j]["Y"]));
                        }
                        string name = dv[i]["Name"].ToString();
                        Color col = Color.FromArgb(Convert.ToInt32(dv[i]["Color"]));
                        float lw = Convert.ToSingle(dv[i]["LineWidth"]);
                        DashStyle ds2 = (DashStyle)Enum.Parse(typeof(DashStyle), dv[i]["LineStyle"].ToString());
                        string layer = dv[i]["Layer"].ToString();
                        // Like polylines, polygons take the vertex array in the constructor, but
                        // they have no line-end settings.
                        PolygonObject po = new PolygonObject(p, name, col, lw, ds2, layer);
                        if (dv.Table.Columns.Contains("Id"))
                        {
                            if (dv[i]["Id"] != DBNull.Value)
                                po.Id = Convert.ToInt32(dv[i]["Id"]);
                        }
                        if (dv.Table.Columns.Contains("Tag"))
                        {
                            if (dv[i]["Tag"] != DBNull.Value)
                                po.Tag = dv[i]["Tag"].ToString();
                        }
                        // When the IsFill column exists, the FillColor column is expected too.
                        if (dv.Table.Columns.Contains("IsFill"))
                        {
                            // As with rectangles, FillColor is read unchecked whenever the IsFill
                            // column exists.
                            if (dv[i]["IsFill"] != DBNull.Value)
                                po.IsFill = Convert.ToBoolean(dv[i]["IsFill"]);
                            if (dv[i]["FillColor"] != DBNull.Value)
                                po.FillColor = Color.FromArgb(Convert.ToInt32(dv[i]["FillColor"]));
                        }
                        // 十字線
                        if (dv.Table.Columns.Contains("ShowCrossLine"))
                        {
                            // Polygons restore only the cross line. The upward, downward and
                            // ShowTestudinal settings that rectangles read are not read here.
                            if (dv[i]["ShowCrossLine"] != DBNull.Value)
                                po.ShowCrossLine = Convert.ToBoolean(dv[i]["ShowCrossLine"]);
                            if (dv[i]["CrossColor"] != DBNull.Value)
                                po.CrossColor = Color.FromArgb(Convert.ToInt32(dv[i]["CrossColor"]));
                            if (dv[i]["CrossWidth"] != DBNull.Value)
                                po.CrossWidth = Convert.ToSingle(dv[i]["CrossWidth"]);
                            if (dv[i]["CrossStyle"] != System.DBNull.Value)
                                po.CrossStyle = (DashStyle)Enum.Parse(typeof(DashStyle), dv[i]["CrossStyle"].ToString());
                        }
                        if (dv.Table.Columns.Contains("Locked"))
                        {
                            if (dv[i]["Locked"] != DBNull.Value)
                                po.Locked = Convert.ToBoolean(dv[i]["Locked"]);
                        }
                        // Polygons are added in Index order for the PolygonInfo pass.
                        m_Polygons.Add(po);
                    }
                    if (ds.Tables.Contains("PolygonInfo"))
                    {
                        DataTable dtInfo = ds.Tables["PolygonInfo"];
                        for (int i = 0; i < m_Polygons.Count; i++)
                        {
                            string filter = "Index = " + i.ToString();
                            DataRow[] row = dtInfo.Select(filter, string.Empty, DataViewRowState.CurrentRows);
                            for (int j = 0; j < row.Length; j++)
                            {
                                m_Polygons[i].Info.Set(row[j]["Key"], row[j]["Value"]);
                            }
                        }
                        dtInfo.Dispose();
                    }
                    dv.Dispose();
                    dtPoints.Dispose();
                }
                // 文字列
                if (ds.Tables.Contains("String"))
                {
                    // String rows need Text, X, Y, Angle, FontName, FontSize, FontStyle, Color and
                    // Layer.
                    DataView dv = new DataView(ds.Tables["String"], string.Empty, "Index", DataViewRowState.CurrentRows);
                    for (int i = 0; i < dv.Count; i++)
                    {
                        // Text is required but read with ToString, so a DBNull text becomes an
                        // empty string rather than an error.
                        string text = dv[i]["Text"].ToString();
                        PointF p0 = new PointF(Convert.ToSingle(dv[i]["X"]), Convert.ToSingle(dv[i]["Y"]));
                        // Angle is required for strings, whereas points treat it as optional with
                        // a default of 0.
                        float angle = Convert.ToSingle(dv[i]["Angle"]);
                        string fontName = dv[i]["FontName"].ToString();
                        float fontSize = Convert.ToSingle(dv[i]["FontSize"]);
                        // FontStyle is a flags enum, so Enum.Parse accepts a comma-separated list.
                        // For example, the text Bold, Italic gives the combined value 3.
                        FontStyle fontStyle = (FontStyle)Enum.Parse(typeof(FontStyle), dv[i]["FontStyle"].ToString());
                        // This font uses the Font constructor's default unit. It is replaced below
                        // when a FontUnit is stored.
                        Font font = new Font(fontName, fontSize, fontStyle);
                        // The color is stored as an ARGB integer, the same as for shapes.
                        Color col = Color.FromArgb(Convert.ToInt32(dv[i]["Color"]));
                        string layer = dv[i]["Layer"].ToString();
                        // StringObject takes text, position, angle, font, color and layer. It has
                        // no name, line width or dash style.
                        StringObject si = new StringObject(text, p0, angle, font, col, layer);
                        if (dv.Table.Columns.Contains("Id"))
                        {
                            if (dv[i]["Id"] != DBNull.Value)
                                si.Id = Convert.ToInt32(dv[i]["Id"]);
                        }
                        if (dv.Table.Columns.Contains("FontUnit"))
                        {
                            if (dv[i]["FontUnit"] != DBNull.Value)
                            {
                                // FontUnit holds a GraphicsUnit name. The font is rebuilt with the
                                // same name, size and style so that only the unit changes.
                                GraphicsUnit gu = (GraphicsUnit)Enum.Parse(typeof(GraphicsUnit), dv[i]["FontUnit"].ToString());
                                // For example, a FontUnit of Pixel with FontSize 12 gives a
                                // 12-pixel font in place of the 12-point font made above, since
                                // the three-argument Font constructor uses points.
                                si.Font = new Font(fontName, fontSize, fontStyle, gu);
                            }
                        }
                        if (dv.Table.Columns.Contains("TextWidth") && dv.Table.Columns.Contains("TextHeight"))
                        {
                            // A stored text size is applied only when both width and height are
                            // present. Otherwise the StringObject keeps its own size.
                            if ((dv[i]["TextWidth"] != DBNull.Value) && (dv[i]["TextHeight"] != DBNull.Value))
                                si.TextSize = new SizeF(Convert.ToSingle(dv[i]["TextWidth"]), Convert.ToSingle(dv[i]["TextHeight"]));
                        }
                        // Tag and Locked follow the usual optional pattern for strings. No Info or
                        // SubLayer column is read in the loop.
                        if (dv.Table.Columns.Contains("Tag"))
                        {
                            if (dv[i]["Tag"] != DBNull.Value)
                                si.Tag = dv[i]["Tag"].ToString();
                        }
                        if (dv.Table.Columns.Contains("Locked"))
                        {
                            if (dv[i]["Locked"] != DBNull.Value)
                                si.Locked = Convert.ToBoolean(dv[i]["Locked"]);
                        }
                        // Strings enter m_Strings in Index order for the StringInfo pass.
                        m_Strings.Add(si);
                    }
                    if (ds.Tables.Contains("StringInfo"))
                    {
                        DataTable dtInfo = ds.Tables["StringInfo"];
                        for (int i = 0; i < m_Strings.Count; i++)
                        {
                            string filter = "Index = " + i.ToString();
                            DataRow[] row = dtInfo.Select(filter, string.Empty, DataViewRowState.CurrentRows);
                            for (int j = 0; j < row.Length; j++)
                            {
                                m_Strings[i].Info.Set(row[j]["Key"], row[j]["Value"]);
                            }
                        }
                        dtInfo.Dispose();
                    }
                    dv.Dispose();
                }
                // 寸法線
                if (ds.Tables.Contains("Dimension"))
                {
                    // Dimensions have their own required columns: both endpoints, Text, Layout,
                    // TextLocation, Offset, ExtLength and Layer. Color, Width and Style are
                    // optional here, unlike the other shapes.
                    DataView dv = new DataView(ds.Tables["Dimension"], string.Empty, "Index", DataViewRowState.CurrentRows);
                    for (int i = 0; i < dv.Count; i++)
                    {
                        PointF p0 = new PointF(Convert.ToSingle(dv[i]["SX"]), Convert.ToSingle(dv[i]["SY"]));
                        PointF p1 = new PointF(Convert.ToSingle(dv[i]["EX"]), Convert.ToSingle(dv[i]["EY"]));
                        string text = dv[i]["Text"].ToString();
                        // Layout and TextLocation are parsed case-sensitively into DimLayoutEnum
                        // and DimTextLocationEnum by member name.
                        DimLayoutEnum layout = (DimLayoutEnum)Enum.Parse(typeof(DimLayoutEnum), dv[i]["Layout"].ToString());
                        DimTextLocationEnum textLoc = (DimTextLocationEnum)Enum.Parse(typeof(DimTextLocationEnum), dv[i]["TextLocation"].ToString());
                        // Offset and ExtLength are required constructor values, so DBNull in
                        // either one throws.
                        float ofs = Convert.ToSingle(dv[i]["Offset"]);
                        float exlen = Convert.ToSingle(dv[i]["ExtLength"]);
                        string layer = dv[i]["Layer"].ToString();
                        // The dimension constructor takes no name, color, style or font. Those
                        // come only from the optional columns below.
                        DimensionObject d = new DimensionObject(p0, p1, text, layout, textLoc, ofs, exlen, layer);
                        if (dv.Table.Columns.Contains("Id"))
                        {
                            if (dv[i]["Id"] != DBNull.Value)
                                d.Id = Convert.ToInt32(dv[i]["Id"]);
                        }
                        if (dv.Table.Columns.Contains("FontName"))
                        {
                            // When FontName is present, FontSize and FontStyle are expected as
                            // well. No unit is restored for dimension fonts.
                            if (dv[i]["FontName"] != DBNull.Value)
                            {
                                // FontSize and FontStyle are read only when FontName holds a
                                // value. In that case a DBNull FontSize throws.
                                string fontName = dv[i]["FontName"].ToString();
                                float fontSize = Convert.ToSingle(dv[i]["FontSize"]);
                                FontStyle fontStyle = (FontStyle)Enum.Parse(typeof(FontStyle), dv[i]["FontStyle"].ToString());
                                // With no stored FontName, the dimension keeps the font it was
                                // constructed with.
                                d.Font = new Font(fontName, fontSize, fontStyle);
                            }
                        }
                        if (dv.Table.Columns.Contains("Color"))
                        {
                            if (dv[i]["Color"] != DBNull.Value)
                                d.Color = Color.FromArgb(Convert.ToInt32(dv[i]["Color"]));
                        }
                        // For dimensions, the line width is in a column called Width and the dash
                        // style in Style, not LineWidth and LineStyle as for the other shapes.
                        if (dv.Table.Columns.Contains("Width"))
                        {
                            if (dv[i]["Width"] != DBNull.Value)
                                d.Width = Convert.ToSingle(dv[i]["Width"]);
                        }
                        if (dv.Table.Columns.Contains("Style"))
                        {
                            if (dv[i]["Style"] != DBNull.Value)
                                d.Style = (DashStyle)Enum.Parse(typeof(DashStyle), dv[i]["Style"].ToString());
                        }
                        if (dv.Table.Columns.Contains("StartShape"))
                        {
                            if (dv[i]["StartShape"] != DBNull.Value)
                                d.StartShape = (LineEndShapeEnum)Enum.Parse(typeof(LineEndShapeEnum), dv[i]["StartShape"].ToString());
                        }
                        if (dv.Table.Columns.Contains("EndShape"))
                        {
                            if (dv[i]["EndShape"] != DBNull.Value)
                                d.EndShape = (LineEndShapeEnum)Enum.Parse(typeof(LineEndShapeEnum), dv[i]["EndShape"].ToString());
                        }
                        if (dv.Table.Columns.Contains("StartWidth") && dv.Table.Columns.Contains("StartHeight"))
                        {
                            // Dimension end sizes are integer Size values, unlike the SizeF used
                            // by lines and polylines, so the stored values go through
                            // Convert.ToInt32.
                            if ((dv[i]["StartWidth"] != DBNull.Value) && (dv[i]["StartHeight"] != DBNull.Value))
                                d.StartSize = new Size(Convert.ToInt32(dv[i]["StartWidth"]), Convert.ToInt32(dv[i]["StartHeight"]));
                        }
                        if (dv.Table.Columns.Contains("EndWidth") && dv.Table.Columns.Contains("EndHeight"))
                        {
                            // For example, EndWidth 6 and EndHeight 4 give a Size of 6 by 4. With
                            // a numeric column, Convert.ToInt32 rounds halves to the even integer,
                            // so 4.5 becomes 4.
                            if ((dv[i]["EndWidth"] != DBNull.Value) && (dv[i]["EndHeight"] != DBNull.Value))
                                d.EndSize = new Size(Convert.ToInt32(dv[i]["EndWidth"]), Convert.ToInt32(dv[i]["EndHeight"]));
                        }
                        if (dv.Table.Columns.Contains("Format"))
                        {
                            // Format is copied as plain text. This method does not check or apply
                            // it.
                            if (dv[i]["Format"] != DBNull.Value)
                                d.Format = dv[i]["Format"].ToString();
                        }
                        if (dv.Table.Columns.Contains("Name"))
                        {
                            // Name is optional for dimensions and set after construction, because
                            // the constructor has no name parameter.
                            if (dv[i]["Name"] != DBNull.Value)
                                d.Name = dv[i]["Name"].ToString();
                        }
                        if (dv.Table.Columns.Contains("Tag"))
                        {
                            if (dv[i]["Tag"] != DBNull.Value)
                                d.Tag = dv[i]["Tag"].ToString();
                        }
                        if (dv.Table.Columns.Contains("Locked"))
                        {
                            if (dv[i]["Locked"] != DBNull.Value)
                                d.Locked = Convert.ToBoolean(dv[i]["Locked"]);
                        }
                        // Dimensions are added in Index order for the DimensionInfo pass.
                        m_Dimensions.Add(d);
                    }
                    if (ds.Tables.Contains("DimensionInfo"))
                    {
                        DataTable dtInfo = ds.Tables["DimensionInfo"];
                        for (int i = 0; i < m_Dimensions.Count; i++)
                        {
                            string filter = "Index = " + i.ToString();
                            DataRow[] row = dtInfo.Select(filter, string.Empty, DataViewRowState.CurrentRows);
                            for (int j = 0; j < row.Length; j++)
                            {
                                m_Dimensions[i].Info.Set(row[j]["Key"], row[j]["Value"]);
                            }
                        }
                        dtInfo.Dispose();
                    }
                    dv.Dispose();
                }
                // 表
                if (ds.Tables.Contains("Table"))
                {
                    // TableRows, TableCols, TableHeaderText and TableText are read without
                    // Contains checks, so all four must exist when Table does.
                    DataView dv = new DataView(ds.Tables["Table"], string.Empty, "Index", DataViewRowState.CurrentRows);
                    // The four child tables are fetched once before the loop and shared by every
                    // table object.
                    DataTable dtRows = ds.Tables["TableRows"];
                    DataTable dtCols = ds.Tables["TableCols"];
                    DataTable dtHeaderText = ds.Tables["TableHeaderText"];
                    DataTable dtText = ds.Tables["TableText"];
                    for (int i = 0; i < dv.Count; i++)
                    {
                        // A TableObject starts from its parameterless constructor. Every stored
                        // value, required or not, is applied through properties.
                        TableObject t = new TableObject();
                        // Every table column is read directly, with no Contains check. Id, Name,
                        // Tag, Layer and Locked must be present and non-null.
                        t.Id = Convert.ToInt32(dv[i]["Id"]);
                        t.Name = dv[i]["Name"].ToString();
                        t.Tag = dv[i]["Tag"].ToString();
                        t.Layer = dv[i]["Layer"].ToString();
                        t.Locked = Convert.ToBoolean(dv[i]["Locked"]);
                        // NofRow and NofCol set the size of the cell grid built below. They are
                        // not compared with the number of row-height or column-width rows.
                        t.NofRow = Convert.ToInt32(dv[i]["NofRow"]);
                        t.NofCol = Convert.ToInt32(dv[i]["NofCol"]);
                        // X and Y give the table's top-left corner as LeftTop, unlike the X/Y
                        // centre used for circles.
                        t.LeftTop = new PointF(Convert.ToSingle(dv[i]["X"]), Convert.ToSingle(dv[i]["Y"]));
                        t.HeaderHeight = Convert.ToSingle(dv[i]["HeaderHeight"]);
                        t.Space = Convert.ToSingle(dv[i]["Space"]);
                        // RowHeight
                        string filter = "Index = " + i.ToString();
                        // Row heights are linked by position i and ordered by RowIndex. The array
                        // length comes from the rows found, not from NofRow.
                        DataRow[] rowWH = dtRows.Select(filter, "RowIndex", DataViewRowState.CurrentRows);
                        float[] ft0 = new float[rowWH.Length];
                        for (int k = 0; k < rowWH.Length; k++)
                        {
                            // For example, Height rows 20, 18 and 18 with RowIndex 0, 1 and 2 give
                            // RowHeight {20, 18, 18}.
                            ft0[k] = Convert.ToSingle(rowWH[k]["Height"]);
                        }
                        t.RowHeight = ft0;
                        // ColWidth, HeaderTextAlign, TextAlign
                        rowWH = dtCols.Select(filter, "ColIndex", DataViewRowState.CurrentRows);
                        // Width, HeaderTextAlign and TextAlign come from the same column rows, so
                        // the three arrays have equal length and share indexes.
                        float[] ft1 = new float[rowWH.Length];
                        ContentAlignment[] col0 = new ContentAlignment[rowWH.Length];
                        ContentAlignment[] col1 = new ContentAlignment[rowWH.Length];
                        for (int k = 0; k < rowWH.Length; k++)
                        {
                            ft1[k] = Convert.ToSingle(rowWH[k]["Width"]);
                            // Alignments are stored as ContentAlignment member names.
                            col0[k] = (ContentAlignment)Enum.Parse(typeof(ContentAlignment), rowWH[k]["HeaderTextAlign"].ToString());
                            // For example, the text MiddleRight parses to
                            // ContentAlignment.MiddleRight. Enum.Parse also accepts the numeric
                            // form of a member.
                            col1[k] = (ContentAlignment)Enum.Parse(typeof(ContentAlignment), rowWH[k]["TextAlign"].ToString());
                        }
                        t.ColWidth = ft1;
                        t.HeaderTextAlign = col0;
                        t.TextAlign = col1;
                        // HeaderText
                        rowWH = dtHeaderText.Select(filter, "ColIndex", DataViewRowState.CurrentRows);
                        // Header texts are sorted by ColIndex but packed into a plain array. For
                        // example, ColIndex 0 and 2 with no 1 give a two-element array, with the
                        // header for column 2 at position 1.
                        string[] str0 = new string[rowWH.Length];
                        for (int k = 0; k < rowWH.Length; k++)
                        {
                            str0[k] = rowWH[k]["Text"].ToString();
                        }
                        t.HeaderText = str0;
                        // Text
                        rowWH = dtText.Select(filter, "RowIndex, ColIndex", DataViewRowState.CurrentRows);
                        // The cell grid is sized from NofRow × NofCol. A cell with no stored row
                        // stays null, and rows whose RowIndex or ColIndex falls outside that range
                        // are ignored.
                        string[,] str1 = new string[t.NofRow, t.NofCol];
                        // Rows are filled row by row over the full NofRow × NofCol range. A table
                        // with zero rows or columns gets an empty grid and no searches.
                        for (int j = 0; j < t.NofRow; j++)
                        {
                            for (int k = 0; k < t.NofCol; k++)
                            {
                                // Each cell searches all of the table's text rows. Example: a 10 ×
                                // 5 table with 50 stored cells does 50 searches over 50 rows. When
                                // there are duplicates, the first match wins.
                                DataRow rowText = rowWH.FirstOrDefault(r => Convert.ToInt32(r["RowIndex"]) == j && Convert.ToInt32(r["ColIndex"]) == k);
                                // A matching row with a DBNull Text becomes an empty string
                                // through ToString. A cell with no matching row stays null.
                                if (rowText != null)
                                    str1[j, k] = rowText["Text"].ToString();
                            }
                        }
                        t.Text = str1;
                        // Style: Outer to Text
                        if (dv[i]["OuterStyle"] != DBNull.Value)
                            t.OuterStyle = (DashStyle)Enum.Parse(typeof(DashStyle), dv[i]["OuterStyle"].ToString());
                        // The style, width, color, size and font columns from here on have no
                        // Contains checks, but each may be DBNull, which keeps the TableObject's
                        // own value.
                        if (dv[i]["InnerStyle"] != DBNull.Value)
                            t.InnerStyle = (DashStyle)Enum.Parse(typeof(DashStyle), dv[i]["InnerStyle"].ToString());
                        if (dv[i]["HeaderHorizontalStyle"] != DBNull.Value)
                            t.HeaderHorizontalStyle = (DashStyle)Enum.Parse(typeof(DashStyle), dv[i]["HeaderHorizontalStyle"].ToString());
                        if (dv[i]["HeaderVerticalStyle"] != DBNull.Value)
                            t.HeaderVerticalStyle = (DashStyle)Enum.Parse(typeof(DashStyle), dv[i]["HeaderVerticalStyle"].ToString());
                        // The four line widths are independent. For example, a DBNull InnerWidth
                        // leaves only the inner width at its default.
                        if (dv[i]["OuterWidth"] != DBNull.Value)
                            t.OuterWidth = Convert.ToSingle(dv[i]["OuterWidth"]);
                        if (dv[i]["InnerWidth"] != DBNull.Value)
                            t.InnerWidth = Convert.ToSingle(dv[i]["InnerWidth"]);
                        if (dv[i]["HeaderHorizontalWidth"] != DBNull.Value)
                            t.HeaderHorizontalWidth = Convert.ToSingle(dv[i]["HeaderHorizontalWidth"]);
                        if (dv[i]["HeaderVerticalWidth"] != DBNull.Value)
                            t.HeaderVerticalWidth = Convert.ToSingle(dv[i]["HeaderVerticalWidth"]);
                        // Table colors use the same ARGB integer form as shape colors.
                        if (dv[i]["OuterColor"] != DBNull.Value)
                            t.OuterColor = Color.FromArgb(Convert.ToInt32(dv[i]["OuterColor"]));
                        if (dv[i]["InnerColor"] != DBNull.Value)
                            t.InnerColor = Color.FromArgb(Convert.ToInt32(dv[i]["InnerColor"]));
                        if (dv[i]["HeaderTextColor"] != DBNull.Value)
                            t.HeaderTextColor = Color.FromArgb(Convert.ToInt32(dv[i]["HeaderTextColor"]));
                        if (dv[i]["TextColor"] != DBNull.Value)
                            t.TextColor = Color.FromArgb(Convert.ToInt32(dv[i]["TextColor"]));
                        // For example, HeaderTextWidth 40 with HeaderTextHeight DBNull leaves
                        // HeaderTextSize unchanged, because both cells must hold values.
                        if ((dv[i]["HeaderTextWidth"] != DBNull.Value) && (dv[i]["HeaderTextHeight"] != DBNull.Value))
                            t.HeaderTextSize = new SizeF(Convert.ToSingle(dv[i]["HeaderTextWidth"]), Convert.ToSingle(dv[i]["HeaderTextHeight"]));
                        if ((dv[i]["TextWidth"] != DBNull.Value) && (dv[i]["TextHeight"] != DBNull.Value))
                            t.TextSize = new SizeF(Convert.ToSingle(dv[i]["TextWidth"]), Convert.ToSingle(dv[i]["TextHeight"]));
                        // Font
                        if (dv[i]["HeaderFontName"] != DBNull.Value)
                        {
                            string headerFontName = dv[i]["HeaderFontName"].ToString();
                            float headerFontSize = Convert.ToSingle(dv[i]["HeaderFontSize"]);
                            FontStyle headerFontStyle = (FontStyle)Enum.Parse(typeof(FontStyle), dv[i]["HeaderFontStyle"].ToString());
                            t.HeaderFont = new Font(headerFontName, headerFontSize, headerFontStyle);
                            // When HeaderFontName has a value, HeaderFontSize and HeaderFontStyle
                            // are read unchecked and must hold values too.
                            if (dv[i]["HeaderFontUnit"] != DBNull.Value)
                            {
                                GraphicsUnit gu = (GraphicsUnit)Enum.Parse(typeof(GraphicsUnit), dv[i]["HeaderFontUnit"].ToString());
                                t.HeaderFont = new Font(headerFontName, headerFontSize, headerFontStyle, gu);
                            }
                        }
                        // The body font follows the same rule as the header font: a unit, when
                        // present, replaces the font built without one.
                        if (dv[i]["FontName"] != DBNull.Value)
                        {
                            // The body font is built from FontName, FontSize and FontStyle in
                            // points. FontUnit then replaces it when stored.
                            string fontName = dv[i]["FontName"].ToString();
                            float fontSize = Convert.ToSingle(dv[i]["FontSize"]);
                            FontStyle fontStyle = (FontStyle)Enum.Parse(typeof(FontStyle), dv[i]["FontStyle"].ToString());
                            t.Font = new Font(fontName, fontSize, fontStyle);
                            if (dv[i]["FontUnit"] != DBNull.Value)
                            {
                                GraphicsUnit gu = (GraphicsUnit)Enum.Parse(typeof(GraphicsUnit), dv[i]["FontUnit"].ToString());
                                t.Font = new Font(fontName, fontSize, fontStyle, gu);
                            }
                        }
                        // Tables enter m_Tables in Index order, so TableInfo rows can be matched
                        // by position.
                        m_Tables.Add(t);
                    }
                    if (ds.Tables.Contains("TableInfo"))
                    {
                        DataTable dtInfo = ds.Tables["TableInfo"];
                        // TableInfo is matched by list position, in the same way as the other Info
                        // tables.
                        for (int i = 0; i < m_Tables.Count; i++)
                        {
                            string filter = "Index = " + i.ToString();
                            DataRow[] row = dtInfo.Select(filter, string.Empty, DataViewRowState.CurrentRows);
                            for (int j = 0; j < row.Length; j++)
                            {
                                m_Tables[i].Info.Set(row[j]["Key"], row[j]["Value"]);
                            }
                        }
                        dtInfo.Dispose();
                    }
                    dv.Dispose();
                }
            }
            catch (Exception excep)
            {
                // Every failure is rethrown as an ApplicationException, with the class name and
                // method appended to the message. This includes the application-name and format
                // checks above. The original exception is kept as InnerException.
                string newMsg = excep.Message + "(" + ClassName + ".Load)";
                // For example, a file with no SystemInfo table raises the format message. The
                // caller then sees that message followed by an opening bracket, ClassName, .Load
                // and a closing bracket, with the ArgumentException as InnerException.
                throw new ApplicationException(newMsg, excep);
            }
            finally
            {
                // ds is created before the try, so it is disposed here on every path, after
                // success or failure.
                if (ds != null)
                    ds.Dispose();
                // The reader and stream are already closed after a successful read, so they are
                // closed here only when an exception occurred before that point.
                if ((reader != null) && (reader.ReadState != ReadState.Closed))
                    reader.Close();
                // fs is closed here whether or not loading succeeded.
                if (fs != null)
                    fs.Close();
                // 移動量をﾘｾｯﾄ
                m_X = m_OffsetX;
                m_Y = m_OffsetY;
                // Flag
                m_IgnoreChangeEvent = false;
                // When clearStack is false, the undo and redo history survives the load.
                if (clearStack)
                {
                    // Both stacks are cleared together, so the history is either kept whole or
                    // emptied whole.
                    m_UndoStack.Clear();
                    m_RedoStack.Clear();
                }
                // The drawing is marked unchanged even after a partial load, and the repaint shows
                // whatever was rebuilt.
                m_Changed = false;
                // ReDraw
                this.Invalidate();
            }
        }
        #endregion
    }
}
