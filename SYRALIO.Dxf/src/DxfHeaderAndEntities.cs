/*
 * Builds parts of a DXF drawing in memory as pairs of group code and value (DxfData items with
 * GCode and Data strings) and writes them to a text stream, one line for the code and one for the
 * value. The header and objects sections are flat lists of such pairs. Header lookups find a
 * variable-name entry and read or replace the entry right after it. Line, multi-line text and
 * point entities each hold their own pairs, and their collections number new items by incrementing
 * the Handle counter on the shared Dxf object before each construction. Every Write method returns
 * how many lines it emitted, so callers can add the counts of all sections together.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace SYRALIO {
    /// <summary>
    /// Header section whose pairs sit in base.Data in file order: a variable-name entry such as
    /// "$ACADVER" is directly followed by its value entry or entries. Every lookup below depends on
    /// that adjacency.
    /// </summary>
    public class DxfHeader : DxfSectionBase {
        //ﾌｨｰﾙﾄﾞ･ﾒﾝﾊﾞ
        private string m_HandSeed = string.Empty; // Handle開始番号を保持する必要があるときに設定

        //ﾌﾟﾛﾊﾟﾃｨ
        public DxfHeader() {
        }
        /// <summary>
        /// Write-only property; its value is read only inside Write.
        /// </summary>
        public string HandSeed {
            set { m_HandSeed = value; }
        }

        /// <summary>
        /// Returns the Data of the entry after the first entry whose upper-cased Data equals
        /// parameter, or an empty string if none matches. Only the stored side is upper-cased, so
        /// parameter must already be in upper case. For example, "$acadver" never matches, while
        /// "$ACADVER" does. The loop stops one entry short of the end, so i + 1 is always a valid
        /// index, and an empty or one-entry list returns an empty string.
        /// </summary>
        public string GetData(string parameter) {
            string ret = string.Empty;
            for (int i = 0; i < base.Data.Count - 1; i++) {
                if (((DxfData)base.Data[i]).Data.ToUpper() == parameter) {
                    ret = ((DxfData)base.Data[i + 1]).Data;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Replaces the value entry after the matching variable name in place. Both sides are
        /// upper-cased, so the match ignores case. If the name is missing, nothing changes and no
        /// new pair is added.
        /// </summary>
        public void SetData(string parameter, string data) {
            for (int i = 0; i < base.Data.Count - 1; i++) {
                if (((DxfData)base.Data[i]).Data.ToUpper() == parameter.ToUpper()) {
                    ((DxfData)base.Data[i + 1]).Data = data;
                    break;
                }
            }
        }

        /// <summary>
        /// Same adjacency search as GetData, fixed to "$ACADVER". The getter returns an empty
        /// string when the variable is absent. The setter then does nothing, so it cannot add the
        /// variable to a header that lacks it.
        /// </summary>
        public string AutoCadVesion {
            get {
                string ret = string.Empty;
                for (int i = 0; i < base.Data.Count - 1; i++) {
                    if (((DxfData)base.Data[i]).Data.ToUpper() == "$ACADVER") {
                        ret = ((DxfData)base.Data[i + 1]).Data;
                        break;
                    }
                }
                return ret;
            }
            set {
                int idx = -1;
                for (int i = 0; i < base.Data.Count - 1; i++) {
                    if (((DxfData)base.Data[i]).Data.ToUpper() == "$ACADVER") {
                        idx = i;
                        break;
                    }
                }
                if (idx != -1) ((DxfData)base.Data[idx + 1]).Data = value;
            }
        }
        //ﾒｿｯﾄﾞ
        public int Write(StreamWriter sw) {
            int count = 0;
            try {
                sw.WriteLine("0");
                sw.WriteLine("SECTION");
                sw.WriteLine("2");
                sw.WriteLine("HEADER");
                count = 4;
                for (int i = 0; i < base.Data.Count; i++) {
                    string gcode = ((DxfData)base.Data[i]).GCode;
                    string data = ((DxfData)base.Data[i]).Data;
                    // The substitution is keyed on group code alone, so it applies to every code-5
                    // pair in the header, not to one named variable.
                    if (gcode == "5" && m_HandSeed != string.Empty)
                        data = m_HandSeed;
                    sw.WriteLine(gcode);
                    sw.WriteLine(data);
                    count += 2;
                }
                sw.WriteLine("0");
                sw.WriteLine("ENDSEC");
                count += 2;
                return count;
            } catch (Exception ex) {
                throw new ApplicationException(ex.Message + "\n(DxfHeader.Write)", ex);
            }
        }
        /// <summary>
        /// Turns the header into a table with one row per variable. A code-9 entry starts a new row
        /// and becomes the current variable. Code 20 goes to Data2, code 30 to Data3, and any other
        /// code to Data1. For example, (9,"$INSBASE"), (10,"0.0"), (20,"1.0"), (30,"2.0") gives the
        /// row $INSBASE | 0.0 | 1.0 | 2.0. Rows are found again by Select on the variable name. If
        /// two variables share a name, later values land on the first row. Errors are wrapped the
        /// same way as in Write.
        /// </summary>
        public DataTable GetTable() {
            DataTable dtTable = null;
            DataColumn dcCol = null;
            try {
                string variable = string.Empty;
                DataRow drRow = null;
                DataRow[] drRows = null;

                // 表ﾃﾞｰﾀの設定
                dtTable = new DataTable("Header");
                dcCol = new DataColumn("Variable", typeof(String));
                dtTable.Columns.Add(dcCol);
                dcCol = new DataColumn("Data1", typeof(String));
                dtTable.Columns.Add(dcCol);
                dcCol = new DataColumn("Data2", typeof(String));
                dtTable.Columns.Add(dcCol);
                dcCol = new DataColumn("Data3", typeof(String));
                dtTable.Columns.Add(dcCol);

                for (int i = 0; i < base.Data.Count; i++) {
                    string gcode = ((DxfData)base.Data[i]).GCode;
                    string data = ((DxfData)base.Data[i]).Data;
                    // Entries with empty data are skipped, so their column stays DBNull. An empty
                    // code-9 entry does not start a row, and the following values go to the
                    // previous variable's row.
                    if (data != string.Empty) {
                        switch (gcode) {
                            case "9":
                                // ｸﾞﾙｰﾌﾟID
                                variable = data;
                                drRow = dtTable.NewRow();
                                drRow["Variable"] = data;
                                dtTable.Rows.Add(drRow);
                                break;
                            case "20":
                                // Y軸
                                drRows = dtTable.Select("Variable = '" + variable.Replace("'", "''") + "'", string.Empty, DataViewRowState.CurrentRows);
                                drRows[0]["Data2"] = data;
                                break;
                            case "30":
                                // Z軸
                                drRows = dtTable.Select("Variable = '" + variable.Replace("'", "''") + "'", string.Empty, DataViewRowState.CurrentRows);
                                drRows[0]["Data3"] = data;
                                break;
                            default:
                                // X軸
                                drRows = dtTable.Select("Variable = '" + variable.Replace("'", "''") + "'", string.Empty, DataViewRowState.CurrentRows);
                                drRows[0]["Data1"] = data;
                                break;
                        }
                    }
                }
                return dtTable;
            } catch (Exception ex) {
                throw new ApplicationException(ex.Message + "\n(DxfHeader.GetTable)", ex);
            } finally {
                if (dcCol != null)
                    dcCol.Dispose();
            }
        }
    }
    /// <summary>
    /// Layer table record: name (code 2), color (code 62) and line type (code 6), all empty until
    /// set, plus a fixed subclass-marker pair.
    /// </summary>
    public class DxfLayer : DxfTableBase {
        // ﾌｨｰﾙﾄﾞ･ﾒﾝﾊﾞ
        private DxfData m_AcDbLayerTableRecord = new DxfData("100", "AcDbLayerTableRecord");
        private DxfData m_Name = new DxfData("2", string.Empty);
        private DxfData m_Color = new DxfData("62", string.Empty);
        private DxfData m_LineType = new DxfData("6", string.Empty);

        // ﾌﾟﾛﾊﾟﾃｨ
        public DxfLayer() {
        }
        public DxfData Name {
            get { return m_Name; }
            set { m_Name = value; }
        }
        public DxfData Color {
            get { return m_Color; }
            set { m_Color = value; }
        }
        public DxfData LineType {
            get { return m_LineType; }
            set { m_LineType = value; }
        }
    }
    /// <summary>
    /// Straight line entity: the start point uses codes 10/20/30 and the end point uses 11/21/31,
    /// all kept as strings. m_ClassName is passed to InvalidCoordinateException to identify the
    /// source.
    /// </summary>
    public class DxfLine : DxfEntityBase {
        // ﾌｨｰﾙﾄﾞ･ﾒﾝﾊﾞ
        private string m_ClassName = "DxfLine";
        private DxfData m_AcDbLine = new DxfData("100", "AcDbLine");
        private DxfData m_X1 = new DxfData("10", string.Empty);
        private DxfData m_Y1 = new DxfData("20", string.Empty);
        private DxfData m_Z1 = new DxfData("30", string.Empty);
        private DxfData m_X2 = new DxfData("11", string.Empty);
        private DxfData m_Y2 = new DxfData("21", string.Empty);
        private DxfData m_Z2 = new DxfData("31", string.Empty);

        // ﾌﾟﾛﾊﾟﾃｨ
        public DxfLine() {
        }
        /// <summary>
        /// The handle is written as upper-case hexadecimal, so 255 becomes "FF". Coordinates come
        /// from float.ToString() with the current culture, and both Z values are fixed at "0.0",
        /// which places the line in the XY plane.
        /// </summary>
        public DxfLine(int handle, string layer, string lineType, int color, PointF start, PointF end) {
            // ﾌﾟﾛﾊﾟﾃｨの再設定
            this.Handle.Data = System.Convert.ToString(handle, 16).ToUpper();
            this.Layer.Data = layer;
            this.LineType.Data = lineType;
            this.Color.Data = color.ToString();
            m_X1.Data = start.X.ToString();
            m_Y1.Data = start.Y.ToString();
            m_Z1.Data = "0.0";
            m_X2.Data = end.X.ToString();
            m_Y2.Data = end.Y.ToString();
            m_Z2.Data = "0.0";
        }
        /// <summary>
        /// Same as the color overload, but Color is not assigned here and keeps the value
        /// DxfEntityBase gives it. Write leaves Color out when it is empty.
        /// </summary>
        public DxfLine(int handle, string layer, string lineType, PointF start, PointF end) {
            // ﾌﾟﾛﾊﾟﾃｨの再設定
            this.Handle.Data = System.Convert.ToString(handle, 16).ToUpper();
            this.Layer.Data = layer;
            this.LineType.Data = lineType;
            m_X1.Data = start.X.ToString();
            m_Y1.Data = start.Y.ToString();
            m_Z1.Data = "0.0";
            m_X2.Data = end.X.ToString();
            m_Y2.Data = end.Y.ToString();
            m_Z2.Data = "0.0";
        }
        /// <summary>
        /// Leaves both LineType and Color as DxfEntityBase sets them; only the handle, layer and
        /// the six coordinates are filled.
        /// </summary>
        public DxfLine(int handle, string layer, PointF start, PointF end) {
            // ﾌﾟﾛﾊﾟﾃｨの再設定
            this.Handle.Data = System.Convert.ToString(handle, 16).ToUpper();
            this.Layer.Data = layer;
            m_X1.Data = start.X.ToString();
            m_Y1.Data = start.Y.ToString();
            m_Z1.Data = "0.0";
            m_X2.Data = end.X.ToString();
            m_Y2.Data = end.Y.ToString();
            m_Z2.Data = "0.0";
        }
        public DxfData AcDbLine {
            get { return m_AcDbLine; }
        }
        public DxfData X1 {
            get { return m_X1; }
            set { m_X1 = value; }
        }
        public DxfData Y1 {
            get { return m_Y1; }
            set { m_Y1 = value; }
        }
        public DxfData Z1 {
            get { return m_Z1; }
            set { m_Z1 = value; }
        }
        public DxfData X2 {
            get { return m_X2; }
            set { m_X2 = value; }
        }
        public DxfData Y2 {
            get { return m_Y2; }
            set { m_Y2 = value; }
        }
        public DxfData Z2 {
            get { return m_Z2; }
            set { m_Z2 = value; }
        }
        /// <summary>
        /// The getter needs X1 and Y1 to pass Visual Basic IsNumeric, otherwise it throws
        /// InvalidCoordinateException; Z1 is ignored. The setter always resets Z1 to "0.0",
        /// discarding any other stored Z.
        /// </summary>
        public PointF P1 {
            get {
                if (Information.IsNumeric(m_X1.Data) && Information.IsNumeric(m_Y1.Data)) {
                    float x = System.Convert.ToSingle(m_X1.Data);
                    float y = System.Convert.ToSingle(m_Y1.Data);
                    return new PointF(x, y);
                } else {
                    throw new InvalidCoordinateException("座標設定が無効です。", m_ClassName);
                }
            }
            set {
                m_X1.Data = value.X.ToString();
                m_Y1.Data = value.Y.ToString();
                m_Z1.Data = "0.0";
            }
        }
        /// <summary>
        /// Same rules as P1, applied to the end point (X2, Y2, Z2).
        /// </summary>
        public PointF P2 {
            get {
                if (Information.IsNumeric(m_X2.Data) && Information.IsNumeric(m_Y2.Data)) {
                    float x = System.Convert.ToSingle(m_X2.Data);
                    float y = System.Convert.ToSingle(m_Y2.Data);
                    return new PointF(x, y);
                } else {
                    throw new InvalidCoordinateException("座標設定が無効です。", m_ClassName);
                }
            }
            set {
                m_X2.Data = value.X.ToString();
                m_Y2.Data = value.Y.ToString();
                m_Z2.Data = "0.0";
            }
        }
        /// <summary>
        /// Three-dimensional Euclidean distance between the two points, computed in double and
        /// narrowed to float. For example, (0,0,0) to (3,4,0) gives 5. If any of the six
        /// coordinates is not numeric, including the empty strings of a line built with the default
        /// constructor, the result is 0 and no exception is thrown.
        /// </summary>
        public float GetLength() {
            double length = 0.0;
            if (Information.IsNumeric(m_X1.Data) && Information.IsNumeric(m_X2.Data) &&
                 Information.IsNumeric(m_Y1.Data) && Information.IsNumeric(m_Y2.Data) &&
                 Information.IsNumeric(m_Z1.Data) && Information.IsNumeric(m_Z2.Data)) {
                double x1 = System.Convert.ToDouble(m_X1.Data);
                double x2 = System.Convert.ToDouble(m_X2.Data);
                double y1 = System.Convert.ToDouble(m_Y1.Data);
                double y2 = System.Convert.ToDouble(m_Y2.Data);
                double z1 = System.Convert.ToDouble(m_Z1.Data);
                double z2 = System.Convert.ToDouble(m_Z2.Data);
                length = System.Math.Sqrt(System.Math.Pow(x2 - x1, 2.0) + System.Math.Pow(y2 - y1, 2.0) +
                     System.Math.Pow(z2 - z1, 2.0));
            }
            return (float)length;
        }
    }
    /// <summary>
    /// Typed list of lines, plus the Dxf whose Handle counter numbers the lines this collection
    /// creates. m_Dxf is used without a null check, so the handle-assigning Add overloads need a
    /// non-null dxf.
    /// </summary>
    public class DxfLineCollection : CollectionBase {
        // ﾌｨｰﾙﾄﾞ･ﾒﾝﾊﾞ
        private string m_ClassName = "DxfLineCollection";
        private Dxf m_Dxf = null;

        // ﾌﾟﾛﾊﾟﾃｨ
        public DxfLineCollection(Dxf dxf) {
            m_Dxf = dxf;
        }
        public DxfLine this[int index] {
            get { return (DxfLine)List[index]; }
            set { List[index] = value; }
        }
        /// <summary>
        /// Stores the line as given; no handle is assigned here, so the caller must set one.
        /// </summary>
        public void Add(DxfLine line) {
            List.Add(line);
        }
        /// <summary>
        /// The shared counter is incremented before it is read, so the new line takes the next
        /// number. If Handle was 31 (hex "1F"), the line gets 32, written "20". Every collection
        /// that shares the same Dxf draws from this counter, which keeps handles distinct across
        /// entity kinds.
        /// </summary>
        public void Add(string layer, string lineType, int color, PointF start, PointF end) {
            m_Dxf.Handle++;
            int handle = m_Dxf.Handle;
            DxfLine line = new DxfLine(handle, layer, lineType, color, start, end);
            List.Add(line);
        }
        public void Add(string layer, string lineType, PointF start, PointF end) {
            m_Dxf.Handle++;
            int handle = m_Dxf.Handle;
            DxfLine line = new DxfLine(handle, layer, lineType, start, end);
            List.Add(line);
        }
        public void Add(string layer, PointF start, PointF end) {
            m_Dxf.Handle++;
            int handle = m_Dxf.Handle;
            DxfLine line = new DxfLine(handle, layer, start, end);
            List.Add(line);
        }
        /// <summary>
        /// Rejects indexes outside 0..Count-1 with InvalidIndexException instead of the list's own
        /// exception. A removed line's handle is not returned to the counter.
        /// </summary>
        public void Remove(int index) {
            if ((0 <= index) && (index < this.Count)) {
                List.RemoveAt(index);
            } else {
                throw new InvalidIndexException("ｲﾝﾃﾞｯｸｽが無効です。", m_ClassName);
            }
        }
        /// <summary>
        /// Writes each line as a LINE entity with no section framing; the caller supplies that. A
        /// line with both line type and color takes 8 + 2 + 2 + 14 = 26 lines, and one with neither
        /// takes 22.
        /// </summary>
        public int Write(StreamWriter sw) {
            int count = 0;
            try {
                for (int i = 0; i < this.Count; i++) {
                    DxfLine line = (DxfLine)List[i];
                    sw.WriteLine("0");
                    sw.WriteLine("LINE");
                    sw.WriteLine(line.Handle.GCode);
                    sw.WriteLine(line.Handle.Data);
                    sw.WriteLine(line.AcDbEntity.GCode);
                    sw.WriteLine(line.AcDbEntity.Data);
                    sw.WriteLine(line.Layer.GCode);
                    sw.WriteLine(line.Layer.Data);
                    count += 8;
                    // Line type and color are optional and written only when non-empty. Handle,
                    // subclass marker and layer are always written, even if empty.
                    if (line.LineType.Data != string.Empty) {
                        sw.WriteLine(line.LineType.GCode);
                        sw.WriteLine(line.LineType.Data);
                        count += 2;
                    }
                    if (line.Color.Data != string.Empty) {
                        sw.WriteLine(line.Color.GCode);
                        sw.WriteLine(line.Color.Data);
                        count += 2;
                    }
                    // The six coordinates are always written, even when empty, so a line built
                    // with the default constructor and never filled produces value lines with no
                    // data.
                    sw.WriteLine(line.AcDbLine.GCode);
                    sw.WriteLine(line.AcDbLine.Data);
                    sw.WriteLine(line.X1.GCode);
                    sw.WriteLine(line.X1.Data);
                    sw.WriteLine(line.Y1.GCode);
                    sw.WriteLine(line.Y1.Data);
                    sw.WriteLine(line.Z1.GCode);
                    sw.WriteLine(line.Z1.Data);
                    sw.WriteLine(line.X2.GCode);
                    sw.WriteLine(line.X2.Data);
                    sw.WriteLine(line.Y2.GCode);
                    sw.WriteLine(line.Y2.Data);
                    sw.WriteLine(line.Z2.GCode);
                    sw.WriteLine(line.Z2.Data);
                    count += 14;
                }
                return count;
            } catch (Exception ex) {
                throw new ApplicationException(ex.Message + "\n(DxfLineCollection.Write)", ex);
            }
        }
    }
    /// <summary>
    /// Line type table record. It defaults to code 72 = "65", element count (code 73) = "0" and
    /// total length (code 40) = "0.0". DashLength and Type are untyped ArrayLists; nothing here
    /// keeps their sizes in step with NofItems or TotalLength, so callers must update those values
    /// themselves.
    /// </summary>
    public class DxfLineType : DxfTableBase {
        // ﾌｨｰﾙﾄﾞ･ﾒﾝﾊﾞ
        private DxfData m_AcDbLinetype = new DxfData("100", "AcDbLinetypeTableRecord");
        private DxfData m_Name = new DxfData("2", string.Empty);
        private DxfData m_Description = new DxfData("3", string.Empty);
        private DxfData m_AlignCode = new DxfData("72", "65");
        private DxfData m_NofItems = new DxfData("73", "0");
        private DxfData m_TotalLength = new DxfData("40", "0.0");
        private ArrayList m_DashLength = new ArrayList();
        private ArrayList m_Type = new ArrayList();

        // ﾌﾟﾛﾊﾟﾃｨ
        public DxfLineType() {
        }
        public DxfData Name {
            get { return m_Name; }
            set { m_Name = value; }
        }
        public DxfData Description {
            get { return m_Description; }
            set { m_Description = value; }
        }
        public DxfData NofItems {
            get { return m_NofItems; }
            set { m_NofItems = value; }
        }
        public DxfData TotalLength {
            get { return m_TotalLength; }
            set { m_TotalLength = value; }
        }
        public ArrayList DashLength {
            get { return m_DashLength; }
            set { m_DashLength = value; }
        }
        public ArrayList Type {
            get { return m_Type; }
            set { m_Type = value; }
        }
    }
    /// <summary>
    /// Multi-line text entity: insertion point (10/20/30), text (1), style (7), height (40), width
    /// (41), attachment (71), drawing direction (72), line-spacing style and factor (73, 44), and
    /// an optional direction vector (11/21/31).
    /// </summary>
    public class DxfMText : DxfEntityBase {
        // ﾌｨｰﾙﾄﾞ･ﾒﾝﾊﾞ
        private string m_ClassName = "DxfMText";
        private DxfData m_AcDbMText = new DxfData("100", "AcDbMText");
        private DxfData m_X1 = new DxfData("10", string.Empty);
        private DxfData m_Y1 = new DxfData("20", string.Empty);
        private DxfData m_Z1 = new DxfData("30", string.Empty);
        private DxfData m_Text = new DxfData("1", string.Empty);
        private DxfData m_Style = new DxfData("7", string.Empty);
        private DxfData m_Height = new DxfData("40", string.Empty);
        private DxfData m_Width = new DxfData("41", string.Empty);
        private DxfData m_Attach = new DxfData("71", string.Empty);
        private DxfData m_Direction = new DxfData("72", string.Empty);
        private DxfData m_SpacingStyle = new DxfData("73", string.Empty);
        private DxfData m_SpacingCoef = new DxfData("44", string.Empty);
        private DxfData m_X2 = new DxfData("11", string.Empty);
        private DxfData m_Y2 = new DxfData("21", string.Empty);
        private DxfData m_Z2 = new DxfData("31", string.Empty);

        // ﾌﾟﾛﾊﾟﾃｨ
        public DxfMText() {
        }
        /// <summary>
        /// The stored height is the given height times dxf.Scale; for example, 2.5 at scale 10 is
        /// stored as "25". The direction vector is left empty, so Write omits it, and Style stays
        /// empty, so it is omitted as well. dxf must be non-null because Scale is read here.
        /// </summary>
        public DxfMText(Dxf dxf, int handle, string layer, string text, float height, PointF point) {
            // ﾌﾟﾛﾊﾟﾃｨの再設定
            this.Handle.Data = System.Convert.ToString(handle, 16).ToUpper();
            this.Layer.Data = layer;
            m_Text.Data = text;
            m_Height.Data = (height * dxf.Scale).ToString();
            m_Width.Data = "0.0";
            m_Attach.Data = "5";     // ﾃｷｽﾄｱﾗｲﾒﾝﾄ方法(1～9)
            m_Direction.Data = "1";  // ﾃｷｽﾄ方向(1～5)
            m_SpacingStyle.Data = "1";
            m_SpacingCoef.Data = "1.0";
            m_X1.Data = point.X.ToString();
            m_Y1.Data = point.Y.ToString();
            m_Z1.Data = "0.0";
        }
        /// <summary>
        /// Same as the previous overload, and also stores the text style name. An empty style is
        /// still left out by Write.
        /// </summary>
        public DxfMText(Dxf dxf, int handle, string layer, string text, float height, PointF point, string style) {
            // ﾌﾟﾛﾊﾟﾃｨの再設定
            this.Handle.Data = System.Convert.ToString(handle, 16).ToUpper();
            this.Layer.Data = layer;
            m_Text.Data = text;
            m_Height.Data = (height * dxf.Scale).ToString();
            m_Width.Data = "0.0";
            m_Attach.Data = "5";     // ﾃｷｽﾄｱﾗｲﾒﾝﾄ方法(1～9)
            m_Direction.Data = "1";  // ﾃｷｽﾄ方向(1～5)
            m_SpacingStyle.Data = "1";
            m_SpacingCoef.Data = "1.0";
            m_X1.Data = point.X.ToString();
            m_Y1.Data = point.Y.ToString();
            m_Z1.Data = "0.0";
            m_Style.Data = style;
        }
        /// <summary>
        /// A non-zero angle, in degrees, is stored as a unit direction vector (cos, sin) in X2/Y2
        /// with Z2 "0.0". For example, 30 gives about 0.866 and 0.5. An angle of 0 leaves the
        /// vector empty, so no direction is written.
        /// </summary>
        public DxfMText(Dxf dxf, int handle, string layer, string text, float height, PointF point, string style, float rotateAngle) {
            // ﾌﾟﾛﾊﾟﾃｨの再設定
            this.Handle.Data = System.Convert.ToString(handle, 16).ToUpper();
            this.Layer.Data = layer;
            m_Text.Data = text;
            m_Height.Data = (height * dxf.Scale).ToString();
            m_Width.Data = "0.0";
            m_Attach.Data = "5";     // ﾃｷｽﾄｱﾗｲﾒﾝﾄ方法(1～9)
            m_Direction.Data = "1";  // ﾃｷｽﾄ方向(1～5)
            m_SpacingStyle.Data = "1";
            m_SpacingCoef.Data = "1.0";
            m_X1.Data = point.X.ToString();
            m_Y1.Data = point.Y.ToString();
            m_Z1.Data = "0.0";
            m_Style.Data = style;
            if (rotateAngle != 0f) {
                // Exactly 90 degrees is written as "0.0"/"1.0" because Math.Cos of π/2 returns a
                // tiny non-zero number (about 6E-17) instead of 0. Other angles, 270 for example,
                // go through the trigonometric branch.
                if (rotateAngle == 90f) {
                    // 回転角度が 90 度の特殊処理
                    double r = System.Math.PI * rotateAngle / 180.0;
                    m_X2.Data = "0.0";
                    m_Y2.Data = "1.0";
                    m_Z2.Data = "0.0";
                } else {
                    double r = System.Math.PI * rotateAngle / 180.0;
                    m_X2.Data = System.Math.Cos(r).ToString();
                    m_Y2.Data = System.Math.Sin(r).ToString();
                    m_Z2.Data = "0.0";
                }
            }
        }
        public DxfData AcDbMText {
            get { return m_AcDbMText; }
        }
        public DxfData Text {
            get { return m_Text; }
            set { m_Text = value; }
        }
        public DxfData Style {
            get { return m_Style; }
            set { m_Style = value; }
        }
        public DxfData Height {
            get { return m_Height; }
            set { m_Height = value; }
        }
        public DxfData Width {
            get { return m_Width; }
            set { m_Width = value; }
        }
        public DxfData Attach {
            get { return m_Attach; }
            set { m_Attach = value; }
        }
        public DxfData Direction {
            get { return m_Direction; }
            set { m_Direction = value; }
        }
        public DxfData SpacingStyle {
            get { return m_SpacingStyle; }
            set { m_SpacingStyle = value; }
        }
        public DxfData SpacingCoef {
            get { return m_SpacingCoef; }
            set { m_SpacingCoef = value; }
        }
        public DxfData X1 {
            get { return m_X1; }
            set { m_X1 = value; }
        }
        public DxfData Y1 {
            get { return m_Y1; }
            set { m_Y1 = value; }
        }
        public DxfData Z1 {
            get { return m_Z1; }
            set { m_Z1 = value; }
        }
        public DxfData X2 {
            get { return m_X2; }
            set { m_X2 = value; }
        }
        public DxfData Y2 {
            get { return m_Y2; }
            set { m_Y2 = value; }
        }
        public DxfData Z2 {
            get { return m_Z2; }
            set { m_Z2 = value; }
        }
        /// <summary>
        /// The getter needs X1 and Y1 to pass IsNumeric, otherwise it throws
        /// InvalidCoordinateException. The setter always forces Z1 to "0.0".
        /// </summary>
        public PointF P1 {
            get {
                if (Information.IsNumeric(m_X1.Data) && Information.IsNumeric(m_Y1.Data)) {
                    float x = System.Convert.ToSingle(m_X1.Data);
                    float y = System.Convert.ToSingle(m_Y1.Data);
                    return new PointF(x, y);
                } else {
                    throw new InvalidCoordinateException("座標設定が無効です。", m_ClassName);
                }
            }
            set {
                m_X1.Data = value.X.ToString();
                m_Y1.Data = value.Y.ToString();
                m_Z1.Data = "0.0";
            }
        }
        /// <summary>
        /// Reads the direction vector, not a second point. It throws for text created without a
        /// rotation, because X2/Y2 are empty then. The setter stores any values given, without
        /// normalising them to unit length.
        /// </summary>
        public PointF P2 {
            get {
                if (Information.IsNumeric(m_X2.Data) && Information.IsNumeric(m_Y2.Data)) {
                    float x = System.Convert.ToSingle(m_X2.Data);
                    float y = System.Convert.ToSingle(m_Y2.Data);
                    return new PointF(x, y);
                } else {
                    throw new InvalidCoordinateException("座標設定が無効です。", m_ClassName);
                }
            }
            set {
                m_X2.Data = value.X.ToString();
                m_Y2.Data = value.Y.ToString();
                m_Z2.Data = "0.0";
            }
        }
    }
    /// <summary>
    /// Typed list of text entities. Like the line collection, it numbers new items from the shared
    /// Dxf Handle counter and also passes that Dxf to each constructor so the height is scaled.
    /// </summary>
    public class DxfMTextCollection : CollectionBase {
        // ﾌｨｰﾙﾄﾞ･ﾒﾝﾊﾞ
        private string m_ClassName = "DxfMTextCollection";
        private Dxf m_Dxf = null;

        // ﾌﾟﾛﾊﾟﾃｨ
        public DxfMTextCollection(Dxf dxf) {
            m_Dxf = dxf;
        }
        public DxfMText this[int index] {
            get { return (DxfMText)List[index]; }
            set { List[index] = value; }
        }
        /// <summary>
        /// Stores the text as given, with no handle assignment and no height scaling.
        /// </summary>
        public void Add(DxfMText text) {
            List.Add(text);
        }
        /// <summary>
        /// The counter is incremented before reading, so this text takes the next free handle in
        /// sequence with lines and points made through the same Dxf.
        /// </summary>
        public void Add(string layer, string text, float height, PointF point) {
            m_Dxf.Handle++;
            int handle = m_Dxf.Handle;
            DxfMText mtext = new DxfMText(m_Dxf, handle, layer, text, height, point);
            List.Add(mtext);
        }
        public void Add(string layer, string text, float height, PointF point, string style) {
            m_Dxf.Handle++;
            int handle = m_Dxf.Handle;
            DxfMText mtext = new DxfMText(m_Dxf, handle, layer, text, height, point, style);
            List.Add(mtext);
        }
        public void Add(string layer, string text, float height, PointF point, string style, float rotateAngle) {
            m_Dxf.Handle++;
            int handle = m_Dxf.Handle;
            DxfMText mtext = new DxfMText(m_Dxf, handle, layer, text, height, point, style, rotateAngle);
            List.Add(mtext);
        }
        /// <summary>
        /// Rejects indexes outside 0..Count-1 with InvalidIndexException; the removed text's handle
        /// is not reused.
        /// </summary>
        public void Remove(int index) {
            if ((0 <= index) && (index < this.Count)) {
                List.RemoveAt(index);
            } else {
                throw new InvalidIndexException("ｲﾝﾃﾞｯｸｽが無効です。", m_ClassName);
            }
        }
        /// <summary>
        /// Writes each item as an MTEXT entity, with no section framing. Text with no line type,
        /// color, style or direction takes 8 + 18 + 4 = 30 lines. With all of them it takes 8 + 2 +
        /// 2 + 18 + 2 + 6 + 4 = 42.
        /// </summary>
        public int Write(StreamWriter sw) {
            int count = 0;
            try {
                for (int i = 0; i < this.Count; i++) {
                    DxfMText text = (DxfMText)List[i];
                    sw.WriteLine("0");
                    sw.WriteLine("MTEXT");
                    sw.WriteLine(text.Handle.GCode);
                    sw.WriteLine(text.Handle.Data);
                    sw.WriteLine(text.AcDbEntity.GCode);
                    sw.WriteLine(text.AcDbEntity.Data);
                    sw.WriteLine(text.Layer.GCode);
                    sw.WriteLine(text.Layer.Data);
                    count += 8;
                    // Line type and color are optional here too, with the same non-empty test as
                    // the other entity writers.
                    if (text.LineType.Data != string.Empty) {
                        sw.WriteLine(text.LineType.GCode);
                        sw.WriteLine(text.LineType.Data);
                        count += 2;
                    }
                    if (text.Color.Data != string.Empty) {
                        sw.WriteLine(text.Color.GCode);
                        sw.WriteLine(text.Color.Data);
                        count += 2;
                    }
                    sw.WriteLine(text.AcDbMText.GCode);
                    sw.WriteLine(text.AcDbMText.Data);
                    sw.WriteLine(text.X1.GCode);
                    sw.WriteLine(text.X1.Data);
                    sw.WriteLine(text.Y1.GCode);
                    sw.WriteLine(text.Y1.Data);
                    sw.WriteLine(text.Z1.GCode);
                    sw.WriteLine(text.Z1.Data);
                    sw.WriteLine(text.Height.GCode);
                    sw.WriteLine(text.Height.Data);
                    sw.WriteLine(text.Width.GCode);
                    sw.WriteLine(text.Width.Data);
                    sw.WriteLine(text.Attach.GCode);
                    sw.WriteLine(text.Attach.Data);
                    sw.WriteLine(text.Direction.GCode);
                    sw.WriteLine(text.Direction.Data);
                    sw.WriteLine(text.Text.GCode);
                    sw.WriteLine(text.Text.Data);
                    count += 18;
                    // Style is written only when set, which is the case for the constructors that
                    // take a style.
                    if (text.Style.Data != string.Empty) {
                        sw.WriteLine(text.Style.GCode);
                        sw.WriteLine(text.Style.Data);
                        count += 2;
                    }
                    // The direction triple is written only when X2 and Y2 are both non-empty; Z2
                    // is not checked and is written as it stands. Text built with angle 0 or
                    // without an angle skips this block.
                    if ((text.X2.Data != string.Empty) && (text.Y2.Data != string.Empty)) {
                        sw.WriteLine(text.X2.GCode);
                        sw.WriteLine(text.X2.Data);
                        sw.WriteLine(text.Y2.GCode);
                        sw.WriteLine(text.Y2.Data);
                        sw.WriteLine(text.Z2.GCode);
                        sw.WriteLine(text.Z2.Data);
                        count += 6;
                    }
                    // Spacing style and factor always come last in each entity, after the optional
                    // style and direction.
                    sw.WriteLine(text.SpacingStyle.GCode);
                    sw.WriteLine(text.SpacingStyle.Data);
                    sw.WriteLine(text.SpacingCoef.GCode);
                    sw.WriteLine(text.SpacingCoef.Data);
                    count += 4;
                }
                return count;
            } catch (Exception ex) {
                throw new ApplicationException(ex.Message + "\n(DxfMTextCollection.Write)", ex);
            }
        }
    }
    /// <summary>
    /// Objects section stored as a flat pair list and written between SECTION/OBJECTS and ENDSEC
    /// without changes. This takes 4 + 2 × pairs + 2 lines, so an empty list still yields a 6-line
    /// empty section.
    /// </summary>
    public class DxfObjects : DxfSectionBase {
        //ﾌﾟﾛﾊﾟﾃｨ
        public DxfObjects() {
        }
        public int Write(StreamWriter sw) {
            int count = 0;
            try {
                sw.WriteLine("0");
                sw.WriteLine("SECTION");
                sw.WriteLine("2");
                sw.WriteLine("OBJECTS");
                count = 4;
                for (int i = 0; i < base.Data.Count; i++) {
                    string gcode = ((DxfData)base.Data[i]).GCode;
                    string data = ((DxfData)base.Data[i]).Data;
                    sw.WriteLine(gcode);
                    sw.WriteLine(data);
                    count += 2;
                }
                sw.WriteLine("0");
                sw.WriteLine("ENDSEC");
                count += 2;
                return count;
            } catch (Exception ex) {
                throw new ApplicationException(ex.Message + "\n(DxfObjects.Write)", ex);
            }
        }
    }
    /// <summary>
    /// Point entity: coordinates use codes 10/20/30, held as strings.
    /// </summary>
    public class DxfPoint : DxfEntityBase {
        // ﾌｨｰﾙﾄﾞ･ﾒﾝﾊﾞ
        private string m_ClassName = "DxfPoint";
        private DxfData m_AcDbPoint = new DxfData("100", "AcDbPoint");
        private DxfData m_X = new DxfData("10", string.Empty);
        private DxfData m_Y = new DxfData("20", string.Empty);
        private DxfData m_Z = new DxfData("30", string.Empty);

        // ﾌﾟﾛﾊﾟﾃｨ
        public DxfPoint() {
        }
        /// <summary>
        /// The handle is written as upper-case hexadecimal, and the coordinates as current-culture
        /// strings with Z fixed at "0.0". LineType and Color are left as DxfEntityBase sets them.
        /// </summary>
        public DxfPoint(int handle, string layer, PointF point) {
            // ﾌﾟﾛﾊﾟﾃｨの再設定
            this.Handle.Data = System.Convert.ToString(handle, 16).ToUpper();
            this.Layer.Data = layer;
            m_X.Data = point.X.ToString();
            m_Y.Data = point.Y.ToString();
            m_Z.Data = "0.0";
        }
        /// <summary>
        /// Unlike the line and text markers, this subclass marker can be replaced, and Write emits
        /// whatever pair is stored.
        /// </summary>
        public DxfData AcDbPoint {
            get { return m_AcDbPoint; }
            set { m_AcDbPoint = value; }
        }
        public DxfData X {
            get { return m_X; }
            set { m_X = value; }
        }
        public DxfData Y {
            get { return m_Y; }
            set { m_Y = value; }
        }
        public DxfData Z {
            get { return m_Z; }
            set { m_Z = value; }
        }
        /// <summary>
        /// The getter needs X and Y to pass IsNumeric, otherwise it throws
        /// InvalidCoordinateException. The setter always resets Z to "0.0".
        /// </summary>
        public PointF Point {
            get {
                if (Information.IsNumeric(m_X.Data) && Information.IsNumeric(m_Y.Data)) {
                    float x = System.Convert.ToSingle(m_X.Data);
                    float y = System.Convert.ToSingle(m_Y.Data);
                    return new PointF(x, y);
                } else {
                    throw new InvalidCoordinateException("座標設定が無効です。", m_ClassName);
                }
            }
            set {
                m_X.Data = value.X.ToString();
                m_Y.Data = value.Y.ToString();
                m_Z.Data = "0.0";
            }
        }
    }
    /// <summary>
    /// Typed list of points that numbers new points from the shared Dxf Handle counter, like the
    /// other entity collections.
    /// </summary>
    public class DxfPointCollection : CollectionBase {
        // ﾌｨｰﾙﾄﾞ･ﾒﾝﾊﾞ
        private string m_ClassName = "DxfPointCollection";
        private Dxf m_Dxf = null;

        // ﾌﾟﾛﾊﾟﾃｨ
        public DxfPointCollection(Dxf dxf) {
            m_Dxf = dxf;
        }
        public DxfPoint this[int index] {
            get { return (DxfPoint)List[index]; }
            set { List[index] = value; }
        }
        /// <summary>
        /// Stores the point as given; no handle is assigned here.
        /// </summary>
        public void Add(DxfPoint point) {
            List.Add(point);
        }
        /// <summary>
        /// Increments the shared counter before reading it, so the point takes the next handle
        /// after any line or text made through the same Dxf.
        /// </summary>
        public void Add(string layer, PointF point) {
            m_Dxf.Handle++;
            int handle = m_Dxf.Handle;
            DxfPoint dxfPoint = new DxfPoint(handle, layer, point);
            List.Add(dxfPoint);
        }
        /// <summary>
        /// Rejects indexes outside 0..Count-1 with InvalidIndexException; handles are not reused
        /// after removal.
        /// </summary>
        public void Remove(int index) {
            if ((0 <= index) && (index < this.Count)) {
                List.RemoveAt(index);
            } else {
                throw new InvalidIndexException("ｲﾝﾃﾞｯｸｽが無効です。", m_ClassName);
            }
        }
        /// <summary>
        /// Writes each item as a POINT entity, with no section framing. A point with neither line
        /// type nor color takes 8 + 8 = 16 lines, and one with both takes 20.
        /// </summary>
        public int Write(StreamWriter sw) {
            int count = 0;
            try {
                for (int i = 0; i < this.Count; i++) {
                    DxfPoint point = (DxfPoint)List[i];
                    sw.WriteLine("0");
                    sw.WriteLine("POINT");
                    sw.WriteLine(point.Handle.GCode);
                    sw.WriteLine(point.Handle.Data);
                    sw.WriteLine(point.AcDbEntity.GCode);
                    sw.WriteLine(point.AcDbEntity.Data);
                    sw.WriteLine(point.Layer.GCode);
                    sw.WriteLine(point.Layer.Data);
                    count += 8;
                    if (point.LineType.Data != string.Empty) {
                        sw.WriteLine(point.LineType.GCode);
                        sw.WriteLine(point.LineType.Data);
                        count += 2;
                    }
                    if (point.Color.Data != string.Empty) {
                        sw.WriteLine(point.Color.GCode);
                        sw.WriteLine(point.Color.Data);
                        count += 2;
                    }
                    // The subclass marker and all three coordinates are always written, even when
                    // their data is empty.
                    sw.WriteLine(point.AcDbPoint.GCode);
                    sw.WriteLine(point.AcDbPoint.Data);
                    sw.WriteLine(point.X.GCode);
                    sw.WriteLine(point.X.Data);
                    sw.WriteLine(point.Y.GCode);
                    sw.WriteLine(point.Y.Data);
                    sw.WriteLine(point.Z.GCode);
                    sw.WriteLine(point.Z.Data);
                    count += 8;
                }
                return count;
            } catch (Exception ex) {
                throw new ApplicationException(ex.Message + "\n(DxfPointCollection.Write)", ex);
            }
        }
    }
}
