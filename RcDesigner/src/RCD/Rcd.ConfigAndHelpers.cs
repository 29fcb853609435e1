/*
 * Persists user settings and drawing parameters as indented Shift-JIS XML through single-table
 * DataSets, and offers static helpers for the rest of the class. ReadParameter copies a template
 * into place when the parameter file is missing, loads it into member fields and m_ParameterTable,
 * and WriteParameter rebuilds the file from those fields; WriteConfig does the same for the Config
 * table. These file methods swallow their own exceptions, so a failed read or write leaves the
 * fields or file as they were at the point of failure. The static helpers turn drawing points and
 * lines into labels relative to the nearest named base lines, round and truncate values, join
 * arrays, split paths, pad text by Shift_JIS byte width and write file-association registry keys.
 */
using System;
using Microsoft.VisualBasic;
using System.Windows.Forms;
using System.Text;
using System.Data;

using System.Collections.Generic;
using System.Linq;
using SYRALIO;

namespace RCD {
  public partial class Rcd : IDisposable {
    //コンフィッグ
    public void WriteConfig() {
      // Builds a one-row Config table from the member fields and writes it to m_ConfigFileName.
      // Any exception is swallowed, so a failed save leaves no trace; the finally block closes
      // whatever the try did not reach.
      DataSet ds = null;
      DataTable dt = null;
      DataColumn dc = null;
      DataRow dr = null;
      System.IO.FileStream fs = null;
      System.Xml.XmlTextWriter xw = null;
      try {
        ds = new DataSet("Rcd");
        dt = new DataTable("Config");
        dc = new DataColumn("Company", typeof(System.String));
        dt.Columns.Add(dc);
        dc = new DataColumn("Address", typeof(System.String));
        dt.Columns.Add(dc);
        dc = new DataColumn("Phone", typeof(System.String));
        dt.Columns.Add(dc);
        dc = new DataColumn("Url", typeof(System.String));
        dt.Columns.Add(dc);
        dc = new DataColumn("User", typeof(System.String));
        dt.Columns.Add(dc);
        dc = new DataColumn("JobFolder", typeof(System.String));
        dt.Columns.Add(dc);
        dc = new DataColumn("Cad", typeof(System.String));
        dt.Columns.Add(dc);
        dc = new DataColumn("RecentFixFile", typeof(System.String));
        dt.Columns.Add(dc);
        dc = new DataColumn("RecentOutputFolder", typeof(System.String));
        dt.Columns.Add(dc);
        dc = new DataColumn("RecentFile0", typeof(System.String));
        dt.Columns.Add(dc);
        dc = new DataColumn("RecentFile1", typeof(System.String));
        dt.Columns.Add(dc);
        dc = new DataColumn("RecentFile2", typeof(System.String));
        dt.Columns.Add(dc);

        dr = dt.NewRow();
        dr["Company"] = m_MyCompany;
        dr["Address"] = m_MyAddress;
        dr["Phone"] = m_MyPhone;
        dr["Url"] = m_MyUrl;
        dr["User"] = m_MyName;
        dr["JobFolder"] = m_JobFolder;
        dr["Cad"] = m_Cad;
        // A recent fix file or output folder that no longer exists on disk is stored as an empty
        // string rather than as a stale path.
        if (System.IO.File.Exists(m_RecentFixFile)) dr["RecentFixFile"] = m_RecentFixFile;
        else dr["RecentFixFile"] = string.Empty;
        if (System.IO.Directory.Exists(m_RecentOutputFolder)) dr["RecentOutputFolder"] = m_RecentOutputFolder;
        else dr["RecentOutputFolder"] = string.Empty;
        // The columns are filled from the end of m_RecentFiles backwards. With 5 entries,
        // RecentFile0 gets index 4, RecentFile1 index 3 and RecentFile2 index 2, and indexes 0 and
        // 1 are not saved. With fewer than three entries the remaining columns stay null.
        if (m_RecentFiles.Count > 0) dr["RecentFile0"] = m_RecentFiles[m_RecentFiles.Count - 1];
        if (m_RecentFiles.Count > 1) dr["RecentFile1"] = m_RecentFiles[m_RecentFiles.Count - 2];
        if (m_RecentFiles.Count > 2) dr["RecentFile2"] = m_RecentFiles[m_RecentFiles.Count - 3];

        dt.Rows.Add(dr);
        ds.Tables.Add(dt);

        // FileMode.Create truncates an existing config file, so the whole file is replaced on each
        // save.
        fs = new System.IO.FileStream(m_ConfigFileName, System.IO.FileMode.Create);
        xw = new System.Xml.XmlTextWriter(fs, Encoding.GetEncoding("Shift-JIS"));
        xw.Formatting = System.Xml.Formatting.Indented;
        xw.WriteStartDocument();
        ds.WriteXml(xw);
        xw.Close();
        fs.Close();
      }
      catch {
      }
      finally {
        if (ds != null) ds.Dispose();
        if (dt != null) dt.Dispose();
        if (dc != null) dc.Dispose();
        // The WriteState check skips a second Close when the try block already closed the writer.
        if (xw != null && xw.WriteState != System.Xml.WriteState.Closed) xw.Close();
        if (fs != null) fs.Close();
      }
    }

    //ジョブフォルダのﾃﾞﾌｫﾙﾄ補強ﾌｧｲﾙ
    public void CopyFixDefaultFile() {
      // Copies Template\Default.Fix.xml from the startup folder into the job folder only when the
      // job folder exists and has no Default.Fix.xml yet, so an existing job file is never
      // replaced. A missing template is skipped, and errors are swallowed.
      try {
        if (System.IO.Directory.Exists(m_JobFolder)) {
          string sFile = m_JobFolder + "\\Default.Fix.xml";
          if (!System.IO.File.Exists(sFile)) {
            string sTemplate = System.Windows.Forms.Application.StartupPath + "\\Template\\Default.Fix.xml";
            if (System.IO.File.Exists(sTemplate)) System.IO.File.Copy(sTemplate, sFile, true);
          }
        }
      }
      catch {
      }
    }

    //パラメーター
    public void ReadParameter() {
      // Makes sure the parameter file exists, then loads it and maps each row's Item to a member
      // field. A missing template, an unreadable file or a value that fails to parse ends the read
      // silently. Fields assigned from rows before the failing row keep their new values.
      DataSet ds = null;
      DataTable dt = null;
      System.IO.FileStream fs = null;
      System.Xml.XmlTextReader xr = null;
      try {
        ds = new DataSet("Rcd");
        string sDir = System.IO.Path.GetDirectoryName(m_ParameterFileName);
        string sOrgFile = System.Windows.Forms.Application.StartupPath + "\\Parameter.xml";
        if (System.IO.Directory.Exists(sDir)) {
          //無ければ新規ﾌｧｲﾙを複写する
          if (!System.IO.File.Exists(m_ParameterFileName)) {
            // When the folder exists but the file does not, Parameter.xml from the startup folder
            // is copied in as the starting file.
            System.IO.File.Copy(sOrgFile, m_ParameterFileName, true);
          }
        }
        else {
          //ﾌｫﾙﾀﾞーごと作り、新規ﾌｧｲﾙを複写
          System.IO.Directory.CreateDirectory(sDir);
          System.IO.File.Copy(sOrgFile, m_ParameterFileName, true);
        }

        // Nulling the resolver stops the reader from fetching any external resource the XML refers
        // to.
        fs = new System.IO.FileStream(m_ParameterFileName, System.IO.FileMode.Open);
        xr = new System.Xml.XmlTextReader(fs);
        xr.XmlResolver = null;
        ds.ReadXml(xr);
        xr.Close();
        fs.Close();

        //読込
        if (ds.Tables.Contains("Parameter")) {
          // The table is copied before the loop, so m_ParameterTable keeps every row of the file,
          // including items that the loop below does not recognise.
          m_ParameterTable = ds.Tables["Parameter"].Copy();
          for (int i = 0; i < ds.Tables["Parameter"].Rows.Count; i++) {
            DataRow dr = ds.Tables["Parameter"].Rows[i];
            string sItem = dr["Item"].ToString();
            if (sItem == "FcDefault") m_FcDefault = dr["Value"].ToString();
            else if (sItem == "CoverDefaultColumn") {
              // Cover values are comma-separated floats parsed in the current culture, so
              // "40,40,30" gives {40, 40, 30}. An empty Value splits into one empty string, which
              // Convert.ToSingle rejects, and that ends the whole read.
              string[] sArray = dr["Value"].ToString().Split(new char[] { ',' });
              float[] f = new float[sArray.Length];
              for (int j = 0; j < sArray.Length; j++) {
                f[j] = System.Convert.ToSingle(sArray[j]);
              }
              m_CoverDefaultColumn = f;
            }
            else if (sItem == "CoverDefaultBeam") {
              string[] sArray = dr["Value"].ToString().Split(new char[] { ',' });
              float[] f = new float[sArray.Length];
              for (int j = 0; j < sArray.Length; j++) {
                f[j] = System.Convert.ToSingle(sArray[j]);
              }
              m_CoverDefaultBeam = f;
            }
            else if (sItem == "CoverDefaultWall") {
              string[] sArray = dr["Value"].ToString().Split(new char[] { ',' });
              float[] f = new float[sArray.Length];
              for (int j = 0; j < sArray.Length; j++) {
                f[j] = System.Convert.ToSingle(sArray[j]);
              }
              m_CoverDefaultWall = f;
            }
            else if (sItem == "CoverDefaultSlab") {
              string[] sArray = dr["Value"].ToString().Split(new char[] { ',' });
              float[] f = new float[sArray.Length];
              for (int j = 0; j < sArray.Length; j++) {
                f[j] = System.Convert.ToSingle(sArray[j]);
              }
              m_CoverDefaultSlab = f;
            }
            else if (sItem == "CoverDefaultFooting") {
              string[] sArray = dr["Value"].ToString().Split(new char[] { ',' });
              float[] f = new float[sArray.Length];
              for (int j = 0; j < sArray.Length; j++) {
                f[j] = System.Convert.ToSingle(sArray[j]);
              }
              m_CoverDefaultFooting = f;
            }
            else if (sItem == "MinLengthBar") m_MinLengthBar = System.Convert.ToSingle(dr["Value"]);
            else if (sItem == "IntervalDefaultColumn") m_IntervalDefaultColumn = System.Convert.ToSingle(dr["Value"]);
            else if (sItem == "IntervalDefaultBeam") m_IntervalDefaultBeam = System.Convert.ToSingle(dr["Value"]);
            else if (sItem == "SlabBarFormSimplified") m_SlabBarFormSimplified = System.Convert.ToBoolean(dr["Value"]);
            else if (sItem == "DrawGrade") {
              // Enum.Parse needs the exact member name. Shading is switched on only when the grade
              // is Standard.
              OpenGLX.DrawGrade = (DrawGradeEnum)Enum.Parse(typeof(DrawGradeEnum), dr["Value"].ToString());
              Shading = OpenGLX.DrawGrade == DrawGradeEnum.Standard;
            }
          }

          //3D描画のモード
          int iNo = m_ParameterTable.Rows.Count;
          string sExp = "Item = 'DrawGrade'";
          DataRow[] drSelected = m_ParameterTable.Select(sExp);
          if (drSelected.Length == 0) {
            iNo++;
            DataRow dr = m_ParameterTable.NewRow();
            dr["Item"] = "DrawGrade";
            dr["Name"] = "3D描画ﾓｰﾄﾞ";
            dr["Value"] = "Standard";
            dr["Show"] = true;
            dr["Order"] = iNo.ToString("000");
            m_ParameterTable.Rows.Add(dr);
          }
        }
      }
      catch {
      }
      finally {
        if (ds != null) ds.Dispose();
        if (xr != null && xr.ReadState != System.Xml.ReadState.Closed) xr.Close();
        if (fs != null) fs.Close();
      }
    }
    /// <summary>
    /// Rebuilds the Parameter table from the current member fields, not from m_ParameterTable, and
    /// overwrites the file with it. Items that the file held but this list lacks are dropped. The
    /// Value strings are written in the forms that ReadParameter parses back, and errors are
    /// swallowed as in WriteConfig.
    /// </summary>
    public void WriteParameter() {
      DataSet ds = null;
      DataTable dt = null;
      DataColumn dc = null;
      DataRow dr = null;
      System.IO.FileStream fs = null;
      System.Xml.XmlTextWriter xw = null;
      try {
        ds = new DataSet("Rcd");
        dt = new DataTable("Parameter");
        dc = new DataColumn("Item", typeof(System.String));
        dt.Columns.Add(dc);
        dc = new DataColumn("Name", typeof(System.String));
        dt.Columns.Add(dc);
        dc = new DataColumn("Value", typeof(System.String));
        dt.Columns.Add(dc);
        dc = new DataColumn("Show", typeof(System.Boolean));
        dt.Columns.Add(dc);
        dc = new DataColumn("Order", typeof(System.String));
        dt.Columns.Add(dc);

        // Order runs from "001" to "011" over the eleven rows. The three-digit padding keeps
        // string order equal to numeric order.
        int iNo = 0;
        iNo++;
        dr = dt.NewRow();
        dr["Item"] = "FcDefault";
        dr["Name"] = "FC";
        dr["Value"] = m_FcDefault;
        dr["Show"] = true;
        dr["Order"] = iNo.ToString("000");
        dt.Rows.Add(dr);

        iNo++;
        dr = dt.NewRow();
        dr["Item"] = "CoverDefaultColumn";
        dr["Name"] = "柱のﾃﾞﾌｫﾙﾄかぶり";
        // Arrays are joined with ",", the same separator that ReadParameter splits on. Both sides
        // format and parse floats in the current culture.
        dr["Value"] = ArrayToString(m_CoverDefaultColumn, ",");
        dr["Show"] = true;
        dr["Order"] = iNo.ToString("000");
        dt.Rows.Add(dr);

        iNo++;
        dr = dt.NewRow();
        dr["Item"] = "CoverDefaultBeam";
        dr["Name"] = "梁のﾃﾞﾌｫﾙﾄかぶり";
        dr["Value"] = ArrayToString(m_CoverDefaultBeam, ",");
        dr["Show"] = true;
        dr["Order"] = iNo.ToString("000");
        dt.Rows.Add(dr);

        iNo++;
        dr = dt.NewRow();
        dr["Item"] = "CoverDefaultWall";
        dr["Name"] = "壁のﾃﾞﾌｫﾙﾄかぶり";
        dr["Value"] = ArrayToString(m_CoverDefaultWall, ",");
        dr["Show"] = true;
        dr["Order"] = iNo.ToString("000");
        dt.Rows.Add(dr);

        iNo++;
        dr = dt.NewRow();
        dr["Item"] = "CoverDefaultSlab";
        dr["Name"] = "ｽﾗﾌﾞのﾃﾞﾌｫﾙﾄかぶり";
        dr["Value"] = ArrayToString(m_CoverDefaultSlab, ",");
        dr["Show"] = true;
        dr["Order"] = iNo.ToString("000");
        dt.Rows.Add(dr);

        iNo++;
        dr = dt.NewRow();
        dr["Item"] = "CoverDefaultFooting";
        dr["Name"] = "基礎のﾃﾞﾌｫﾙﾄかぶり";
        dr["Value"] = ArrayToString(m_CoverDefaultFooting, ",");
        dr["Show"] = true;
        dr["Order"] = iNo.ToString("000");
        dt.Rows.Add(dr);

        iNo++;
        dr = dt.NewRow();
        dr["Item"] = "MinLengthBar";
        dr["Name"] = "鉄筋の最小長さ";
        dr["Value"] = m_MinLengthBar.ToString();
        dr["Show"] = true;
        dr["Order"] = iNo.ToString("000");
        dt.Rows.Add(dr);

        iNo++;
        dr = dt.NewRow();
        dr["Item"] = "IntervalDefaultColumn";
        dr["Name"] = "柱主筋に寄筋が設定されている場合のあき";
        dr["Value"] = m_IntervalDefaultColumn.ToString();
        dr["Show"] = true;
        dr["Order"] = iNo.ToString("000");
        dt.Rows.Add(dr);

        iNo++;
        dr = dt.NewRow();
        dr["Item"] = "IntervalDefaultBeam";
        dr["Name"] = "梁主筋が2・3段筋の場合のあき";
        dr["Value"] = m_IntervalDefaultBeam.ToString();
        dr["Show"] = true;
        dr["Order"] = iNo.ToString("000");
        dt.Rows.Add(dr);

        iNo++;
        dr = dt.NewRow();
        dr["Item"] = "SlabBarFormSimplified";
        dr["Name"] = "ｽﾗﾌﾞ筋を分割無しに変更するか否か";
        // bool.ToString yields "True" or "False", which Convert.ToBoolean accepts on reading.
        dr["Value"] = m_SlabBarFormSimplified.ToString();
        dr["Show"] = true;
        dr["Order"] = iNo.ToString("000");
        dt.Rows.Add(dr);

        iNo++;
        dr = dt.NewRow();
        dr["Item"] = "DrawGrade";
        dr["Name"] = "3D描画ﾓｰﾄﾞ";
        // The enum member name is stored, which Enum.Parse in ReadParameter reads back.
        dr["Value"] = OpenGLX.DrawGrade.ToString();
        dr["Show"] = true;
        dr["Order"] = iNo.ToString("000");
        dt.Rows.Add(dr);
        ds.Tables.Add(dt);

        fs = new System.IO.FileStream(m_ParameterFileName, System.IO.FileMode.Create);
        xw = new System.Xml.XmlTextWriter(fs, Encoding.GetEncoding("Shift-JIS"));
        xw.Formatting = System.Xml.Formatting.Indented;
        xw.WriteStartDocument();
        ds.WriteXml(xw);
        xw.Close();
        fs.Close();
      }
      catch {
      }
      finally {
        if (ds != null) ds.Dispose();
        if (dt != null) dt.Dispose();
        if (dc != null) dc.Dispose();
        if (xw != null && xw.WriteState != System.Xml.WriteState.Closed) xw.Close();
        if (fs != null) fs.Close();
      }
    }

    //共通
    public static string SumString(List<string> lst) {
      List<string> sum = new List<string>();
      for (int i = 0; i < lst.Count; i++) {
        if (!sum.Contains(lst[i])) sum.Add(lst[i]);
      }
      sum.Sort();
      StringBuilder sb = new StringBuilder();
      for (int i = 0; i < sum.Count; i++) {
        int iCount = lst.FindAll(delegate (string s) { return s == sum[i]; }).Count();
        sb.Append(iCount.ToString() + "-" + sum[i]);
        if (i < sum.Count - 1) sb.Append(",");
      }
      return sb.ToString();
    }
    /// <summary>
    /// The floor label is the last character of the layer name followed by "階", so a layer "Floor3"
    /// gives "3階". The layer "Footing" is reported as floor 1. The location relative to the base
    /// lines is appended after it.
    /// </summary>
    public static string GetPointInfo(SYRALIO.DrawingPanel dp, SYRALIO.PointObject point, bool isReverse = false) {
      string str = point.Layer.Substring(point.Layer.Length - 1) + "階  ";
      if (point.Layer == "Footing") str = "1階  ";
      return str + GetPointLocation(dp, point, isReverse);
    }
    /// <summary>
    /// Returns the name for the X axis first, then the name for the Y axis, as produced by
    /// GetNearBaseLine.
    /// </summary>
    public static string GetPointLocation(SYRALIO.DrawingPanel dp, SYRALIO.PointObject point, bool isReverse = false) {
      string[] str = GetNearBaseLine(dp, point.Point, isReverse);
      return str[0] + " , " + str[1];
    }
    public static string GetLineInfo(SYRALIO.DrawingPanel dp, SYRALIO.LineObject line, bool showLength = false, bool isReverse = false) {
      string str = string.Empty;
      string str1 = GetLineRange(dp, line, isReverse);
      // When Info holds SX, the location is taken from the line built out of the SX/SY/EX/EY
      // values instead of the line's own geometry. The range part still comes from the line
      // itself.
      if (line.Info.ContainsKey("SX")) {    //ﾊﾞﾙｺﾆｰ補強線
        float sx = System.Convert.ToSingle(line.Info["SX"]);
        float sy = System.Convert.ToSingle(line.Info["SY"]);
        float ex = System.Convert.ToSingle(line.Info["EX"]);
        float ey = System.Convert.ToSingle(line.Info["EY"]);
        SYRALIO.LineObject lo = new SYRALIO.LineObject(new System.Drawing.PointF(sx, sy), new System.Drawing.PointF(ex, ey));
        str = GetLineLocation(dp, lo, isReverse) + " " + str1;
      }
      else {
        str = GetLineLocation(dp, line, isReverse) + " " + str1;
      }

      if (showLength) {
        // The length uses the default float formatting, with no rounding applied.
        str = str + " (L=" + line.GetLength().ToString() + ")";
      }
      return str;
    }
    /// <summary>
    /// A horizontal line gives its span as X names from the Left point to the Right point, and a
    /// vertical line gives its span as Y names. With isReverse set, the two ends are listed in the
    /// opposite order.
    /// </summary>
    public static string GetLineRange(SYRALIO.DrawingPanel dp, SYRALIO.LineObject line, bool isReverse = false) {
      string[] lefts = GetNearBaseLine(dp, line.Left, isReverse);
      string[] rights = GetNearBaseLine(dp, line.Right, isReverse);
      if (!isReverse) {
        if (line.IsHorizontal) return lefts[0] + "～" + rights[0];
        else return lefts[1] + "～" + rights[1];
      }
      else {
        if (line.IsHorizontal) return rights[0] + "～" + lefts[0];
        else return rights[1] + "～" + lefts[1];
      }
    }
    /// <summary>
    /// A horizontal line is located by the Y-side name of its start point and a vertical line by
    /// the X-side name, each followed by "通り".
    /// </summary>
    public static string GetLineLocation(SYRALIO.DrawingPanel dp, SYRALIO.LineObject line, bool isReverse = false) {
      string[] str = GetNearBaseLine(dp, line.Start, isReverse);
      if (line.IsHorizontal) return str[1] + "通り";
      else return str[0] + "通り";
    }
    /// <summary>
    /// Only base lines with a non-empty Name are used, split by orientation. For each axis, the
    /// line with the smallest distance to the point wins. Because the test uses strict "&lt;", on a
    /// tie the first line in the sorted order is kept, so isReverse can change which name is
    /// chosen. With no named lines on an axis, that part of the result is empty.
    /// </summary>
    public static string[] GetNearBaseLine(SYRALIO.DrawingPanel dp, System.Drawing.PointF point, bool isReverse = false) {
      List<SYRALIO.LineObject> horNameBaseLines = new List<SYRALIO.LineObject>();
      List<SYRALIO.LineObject> verNameBaseLines = new List<SYRALIO.LineObject>();
      for (int i = 0; i < dp.BaseLines.Count; i++) {
        if (dp.BaseLines[i].Name != string.Empty) {
          SYRALIO.LineObject lo = dp.BaseLines[i];
          if (lo.IsHorizontal) horNameBaseLines.Add(lo);
          else verNameBaseLines.Add(lo);
        }
      }

      SYRALIO.LineSort comp = new SYRALIO.LineSort();
      if (isReverse) comp.SortOrder = SortOrder.Descending;
      horNameBaseLines.Sort(comp);
      verNameBaseLines.Sort(comp);

      string verName = string.Empty;
      string horName = string.Empty;
      float verDist = float.MaxValue;
      float horDist = float.MaxValue;
      for (int i = 0; i < horNameBaseLines.Count; i++) {
        if (System.Math.Abs(point.Y - horNameBaseLines[i].Sy) < horDist) {
          horDist = System.Math.Abs(point.Y - horNameBaseLines[i].Sy);
          // The offset is written with a sign and formatted with "0". For example, a point at
          // Y=3650 near a line named "Y2" at Sy=3600 gives "Y2+50", or "Y2-50" when reversed. A
          // gap of 0.3 gives "Y2+0".
          if (point.Y == horNameBaseLines[i].Sy) horName = horNameBaseLines[i].Name;
          else if (point.Y > horNameBaseLines[i].Sy) {
            if (!isReverse) horName = horNameBaseLines[i].Name + "+" + (point.Y - horNameBaseLines[i].Sy).ToString("0");
            else horName = horNameBaseLines[i].Name + "-" + (point.Y - horNameBaseLines[i].Sy).ToString("0");
          }
          else {
            if (!isReverse) horName = horNameBaseLines[i].Name + "-" + (horNameBaseLines[i].Sy - point.Y).ToString("0");
            else horName = horNameBaseLines[i].Name + "+" + (horNameBaseLines[i].Sy - point.Y).ToString("0");
          }
        }
      }
      for (int i = 0; i < verNameBaseLines.Count; i++) {
        if (System.Math.Abs(point.X - verNameBaseLines[i].Sx) < verDist) {
          verDist = System.Math.Abs(point.X - verNameBaseLines[i].Sx);
          // The X side follows the same rules as the Y side above, measured against each vertical
          // line's Sx.
          if (point.X == verNameBaseLines[i].Sx) verName = verNameBaseLines[i].Name;
          else if (point.X > verNameBaseLines[i].Sx) {
            if (!isReverse) verName = verNameBaseLines[i].Name + "+" + (point.X - verNameBaseLines[i].Sx).ToString("0");
            else verName = verNameBaseLines[i].Name + "-" + (point.X - verNameBaseLines[i].Sx).ToString("0");
          }
          else {
            if (!isReverse) verName = verNameBaseLines[i].Name + "-" + (verNameBaseLines[i].Sx - point.X).ToString("0");
            else verName = verNameBaseLines[i].Name + "+" + (verNameBaseLines[i].Sx - point.X).ToString("0");
          }
        }
      }
      // The result puts the X-side name (from vertical lines) at index 0 and the Y-side name at
      // index 1.
      return new string[] { verName, horName };
    }
    /// <summary>
    /// Joins the items with "|". When isDropDownList is false, a leading "|" is added, so {"A","B"}
    /// gives "|A|B".
    /// </summary>
    public static string GetFgComboList(List<string> lst, bool isDropDownList) {
      StringBuilder sb = new StringBuilder();
      if (!isDropDownList) sb.Append("|");
      for (int i = 0; i < lst.Count; i++) {
        sb.Append(lst[i]);
        if (i < lst.Count - 1) sb.Append("|");
      }
      return sb.ToString();
    }
    /// <summary>
    /// Takes the field values from rows matching filter and sort, current rows only, keeping the
    /// first occurrence of each value and placing "|" after it. A null table gives an empty string.
    /// </summary>
    public static string GetFgComboList(DataTable dt, string field, string filter, string sort, bool isDropDownList) {
      StringBuilder sb = new StringBuilder();
      if (dt != null) {
        List<string> lst = new List<string>();
        if (!isDropDownList) lst.Add("|");
        DataRow[] drs = dt.Select(filter, sort, DataViewRowState.CurrentRows);
        for (int i = 0; i < drs.Length; i++) {
          string str = drs[i][field].ToString();
          if (!lst.Contains(str)) {
            lst.Add(str);
            if (i < drs.Length - 1) lst.Add("|");
          }
        }
        for (int i = 0; i < lst.Count; i++) {
          sb.Append(lst[i]);
        }
      }
      return sb.ToString();
    }
    /// <summary>
    /// Midpoints round away from zero, as in 四捨五入, so 2.5 gives 3 rather than the default banker's
    /// result of 2.
    /// </summary>
    public static decimal RoundValue(decimal value, int decimals) {    //四捨五入
      if (decimals >= 0) {
        return System.Math.Round(value, decimals, System.MidpointRounding.AwayFromZero);
      }
      else {
        // Negative decimals round to 10^n. For example, 1234.5 with decimals -2
        // gives 12.345, which rounds to 12, then times 100 gives 1200.
        int n = -decimals;
        decimal v1 = value / (decimal)System.Math.Pow(10.0, n);
        return System.Math.Round(v1, 0, System.MidpointRounding.AwayFromZero) * (decimal)System.Math.Pow(10.0, n);
      }
    }
    /// <summary>
    /// The float overload works the same way. The negative-decimals branch divides and rounds in
    /// decimal, so 1234.5f with -2 gives 1200.
    /// </summary>
    public static float RoundValue(float value, int decimals) {    //四捨五入
      if (decimals >= 0) {
        return (float)System.Math.Round(value, decimals, System.MidpointRounding.AwayFromZero);
      }
      else {
        int n = -decimals;
        decimal v1 = (decimal)value / (decimal)System.Math.Pow(10.0, n);
        return (float)(System.Math.Round(v1, 0, System.MidpointRounding.AwayFromZero) * (decimal)System.Math.Pow(10.0, n));
      }
    }
    /// <summary>
    /// The value is scaled by 10^decimals, rounded up toward positive infinity, and scaled back.
    /// With 2 decimals, 1.231 becomes 123.1, then 124, then 1.24, and -1.239 gives -1.23. Negative
    /// decimals work too: 1234 with -2 gives 1300.
    /// </summary>
    public static decimal CeilingValue(decimal value, int decimals) {   //切り上げ
      decimal fact = (decimal)System.Math.Pow(10.0, decimals);
      decimal temp = value * fact;
      return System.Math.Ceiling(temp) / fact;
    }
    public static float CeilingValue(float value, int decimals = 0) {   //切り上げ
      decimal fact = (decimal)System.Math.Pow(10.0, decimals);
      decimal temp = (decimal)value * fact;
      return (float)(System.Math.Ceiling(temp) / fact);
    }
    /// <summary>
    /// Rounds toward negative infinity in the same scaled way. With 2 decimals, 1.239 gives 1.23
    /// and -1.231 gives -1.24.
    /// </summary>
    public static decimal FloorValue(decimal value, int decimals) { //切り捨て
      decimal fact = (decimal)System.Math.Pow(10.0, decimals);
      decimal temp = value * fact;
      return System.Math.Floor(temp) / fact;
    }
    public static float FloorValue(float value, int decimals) { //切り捨て
      decimal fact = (decimal)System.Math.Pow(10.0, decimals);
      decimal temp = (decimal)value * fact;
      return (float)(System.Math.Floor(temp) / fact);
    }
    /// <summary>
    /// Joins the strings with "|". A null array gives an empty string.
    /// </summary>
    public static string GetStringFromStringArray(string[] array) {
      StringBuilder buf = new StringBuilder();
      if (array != null) {
        for (int i = 0; i < array.Length; i++) {
          buf.Append(array[i]);
          if (i < array.Length - 1) buf.Append("|");
        }
      }
      return buf.ToString();
    }
    public static string GetStringFromFloatArray(float[] array) {
      StringBuilder buf = new StringBuilder();
      if (array != null) {
        for (int i = 0; i < array.Length; i++) {
          buf.Append(array[i].ToString());
          if (i < array.Length - 1) buf.Append("|");
        }
      }
      return buf.ToString();
    }
    /// <summary>
    /// Returns the text before the last backslash, so "C:\a\b.xml" gives "C:\a". A name without a
    /// backslash gives an empty string, and "/" is not treated as a separator.
    /// </summary>
    public static string GetFolderName(string fileName) {
      string ret = string.Empty;
      int n = fileName.LastIndexOf(@"\");
      if (n != -1) ret = fileName.Substring(0, n);
      return ret;
    }
    /// <summary>
    /// Cuts the file name at its first dot, so "plan.fix.xml" gives "plan".
    /// Path.GetFileNameWithoutExtension would give "plan.fix" instead.
    /// </summary>
    public static string GetFileNameWithoutExt(string fileName) {
      fileName = System.IO.Path.GetFileName(fileName);
      int n = fileName.IndexOf(".");
      if (n != -1) return fileName.Substring(0, n);
      else return fileName;
    }
    /// <summary>
    /// Returns the text after the last dot, without the dot, so "plan.fix.xml" gives "xml". A name
    /// without a dot gives an empty string.
    /// </summary>
    public static string GetFileExtension(string fileName) {
      int n = fileName.LastIndexOf(".");
      if (n != -1) return fileName.Substring(n + 1);
      else return string.Empty;
    }
    /// <summary>
    /// A last segment containing a dot is treated as a file, and anything else as a folder.
    /// "C:\jobs\A\plan.xml" and "C:\jobs\A" both give "C:\jobs". The result is returned only if
    /// that directory exists; otherwise the method returns an empty string.
    /// </summary>
    public static string GetUpperDirectory(string path) {
      int n = path.LastIndexOf("\\");
      if (n != -1) {
        string str1 = path.Substring(0, n);
        string str2 = path.Substring(n + 1);
        if (str2.IndexOf(".") == -1) {
          if (System.IO.Directory.Exists(str1)) return str1;
        }
        else {
          n = str1.LastIndexOf("\\");
          if (n != -1) {
            string str = str1.Substring(0, n);
            if (System.IO.Directory.Exists(str)) return str;
          }
        }
      }
      return string.Empty;
    }
    /// <summary>
    /// Same as GetStringFromStringArray but with a chosen separator. WriteParameter calls the float
    /// overload with ",".
    /// </summary>
    public static string ArrayToString(string[] array, string separator = "|") {
      StringBuilder buf = new StringBuilder();
      if (array != null) {
        for (int i = 0; i < array.Length; i++) {
          buf.Append(array[i]);
          if (i < array.Length - 1) buf.Append(separator);
        }
      }
      return buf.ToString();
    }
    public static string ArrayToString(float[] array, string separator = "|") {
      StringBuilder buf = new StringBuilder();
      if (array != null) {
        for (int i = 0; i < array.Length; i++) {
          buf.Append(array[i].ToString());
          if (i < array.Length - 1) buf.Append(separator);
        }
      }
      return buf.ToString();
    }
    /// <summary>
    /// Right-aligns data in a field of totalBytes Shift_JIS bytes that ends with postSpace spaces,
    /// where full-width characters count as two bytes. For "柱A" with total 10 and post 2, the text
    /// is 3 bytes, so 5 leading spaces are added. Data that is too long gets no leading spaces and
    /// is not cut.
    /// </summary>
    public static string ToFormatString(string data, int totalBytes, int postSpace) {
      int iLen = Encoding.GetEncoding("Shift_JIS").GetByteCount(data);
      int iCount = totalBytes - iLen - postSpace;
      StringBuilder sb1 = new StringBuilder();
      for (int i = 0; i < iCount; i++) {
        sb1.Append(" ");
      }
      StringBuilder sb2 = new StringBuilder();
      for (int i = 0; i < postSpace; i++) {
        sb2.Append(" ");
      }
      return sb1.ToString() + data + sb2.ToString();
    }
    /// <summary>
    /// The number is first formatted with format, then padded exactly as in the string overload.
    /// </summary>
    public static string ToFormatString(int data, string format, int totalBytes, int postSpace) {
      string str1 = data.ToString(format);
      int iLen = Encoding.GetEncoding("Shift_JIS").GetByteCount(str1);
      int iCount = totalBytes - iLen - postSpace;
      StringBuilder sb1 = new StringBuilder();
      for (int i = 0; i < iCount; i++) {
        sb1.Append(" ");
      }
      StringBuilder sb2 = new StringBuilder();
      for (int i = 0; i < postSpace; i++) {
        sb2.Append(" ");
      }
      return sb1.ToString() + str1 + sb2.ToString();
    }
    public static string ToFormatString(float data, string format, int totalBytes, int postSpace) {
      string str1 = data.ToString(format);
      int iLen = Encoding.GetEncoding("Shift_JIS").GetByteCount(str1);
      int iCount = totalBytes - iLen - postSpace;
      StringBuilder sb1 = new StringBuilder();
      for (int i = 0; i < iCount; i++) {
        sb1.Append(" ");
      }
      StringBuilder sb2 = new StringBuilder();
      for (int i = 0; i < postSpace; i++) {
        sb2.Append(" ");
      }
      return sb1.ToString() + str1 + sb2.ToString();
    }
    /// <summary>
    /// Returns a fixed message listing the forbidden characters if s contains any of them, or an
    /// empty string otherwise.
    /// </summary>
    public static string GetInvalidCharMessage(string s) {   //ｾﾙに使用できるかﾁｪｯｸ
      string ss = "\\'/:,;*?\"'<>|";               //使用不可
      char[] c = ss.ToCharArray();
      for (int i = 0; i < c.Length; i++) {
        if (s.IndexOf(c[i].ToString()) != -1) return "「\\」「'」「/」「:」「,」「;」「*」「?」「\"」「'」「<」「>」「|」は使用できません。";
      }
      return string.Empty;
    }
    /// <summary>
    /// Counts as all full-width only when the Shift_JIS byte count is exactly twice the character
    /// count. An empty string returns false.
    /// </summary>
    public static bool IsAllZenkaku(string word) {
      if (word == string.Empty) return false;
      else return (Encoding.GetEncoding("Shift_JIS").GetByteCount(word) == (2 * word.Length));
    }
    /// <summary>
    /// Counts as all half-width only when each character encodes to one Shift_JIS byte. An empty
    /// string returns false.
    /// </summary>
    public static bool IsAllHankaku(string word) {
      if (word == string.Empty) return false;
      else return (Encoding.GetEncoding("Shift_JIS").GetByteCount(word) == word.Length);
    }
    public static void ClearErrIcon(ErrorProvider err, Control ctl) {   //ｴﾗｰｱｲｺﾝを消すには再起的にｺﾝﾄﾛｰﾙを取得するﾌﾟﾛｼ-ｼﾞｬに消去させる
      // Every caller passes its own form, so clearing the provider clears the same icons. The
      // controls are not walked: under Mono, SetError and GetError add an icon control to each
      // control's parent, which loops over the collection and fails on a TabPage.
      err.Clear();
    }
    /// <summary>
    /// GetErrors returns only rows that have errors. Each of those rows has its row error and all
    /// its column errors cleared.
    /// </summary>
    public static void ClearGridErr(System.Data.DataTable dt) {     //ﾃﾞｰﾀｸﾞﾘｯﾄﾞのｴﾗｰ
      foreach (System.Data.DataRow dr in dt.GetErrors()) {
        dr.RowError = string.Empty;
        foreach (System.Data.DataColumn dc in dt.Columns) {
          dr.SetColumnError(dc, string.Empty);
        }
      }
    }
    /// <summary>
    /// Reads a value under HKEY_LOCAL_MACHINE. A missing key makes OpenSubKey return null, and the
    /// resulting NullReferenceException becomes an empty string. A missing value name returns null
    /// instead.
    /// </summary>
    public static string GetRegistryValue(string key, string value) {
      try {
        Microsoft.Win32.RegistryKey reg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(key);
        string buf = (string)reg.GetValue(value);
        reg.Close();
        return buf;
      }
      catch (NullReferenceException) {
        return string.Empty;
      }
    }
    /// <summary>
    /// Registers ext, which includes its leading dot such as ".rcd", under HKEY_CLASSES_ROOT. It
    /// points to the class key ProductName + ".0" and gives it a type name, an open verb whose
    /// command passes the quoted path "%1" to this executable, and icon 0 of the executable.
    /// CreateSubKey opens keys that already exist, so running it again overwrites the values.
    /// </summary>
    public static void AssociateExt(string ext) {
      try {
        string com = "\"" + Application.ExecutablePath + "\" \"%1\"";   //実行
        string key1 = Application.ProductName + ".0";           //キー
        string strFileType = "Sample-Cad ﾌｧｲﾙ";                   //種類
        string key_command = "open";
        string strCommand = "MyApplicationで開く(&O)";   //内容
        string str_com = Application.ExecutablePath;
        int n = 0;

        Microsoft.Win32.RegistryKey baseKey = Microsoft.Win32.Registry.ClassesRoot;

        Microsoft.Win32.RegistryKey newKey1 = baseKey.CreateSubKey(ext);
        newKey1.SetValue("", key1);
        newKey1.Close();

        Microsoft.Win32.RegistryKey newKey2 = baseKey.CreateSubKey(key1);
        newKey2.SetValue("", strFileType);
        newKey2.Close();

        Microsoft.Win32.RegistryKey newKey3 = baseKey.CreateSubKey(key1 + @"\" + "shell" + @"\" + key_command);    //openで動作
        newKey3.SetValue("", strCommand);
        newKey3.Close();

        Microsoft.Win32.RegistryKey newKey4 = baseKey.CreateSubKey(key1 + @"\" + "shell" + @"\" + key_command + @"\command");
        newKey4.SetValue("", com);
        newKey4.Close();

        Microsoft.Win32.RegistryKey newKey5 = baseKey.CreateSubKey(key1 + @"\" + "DefaultIcon");
        newKey5.SetValue("", str_com + "," + n.ToString());
        newKey5.Close();
      }
      catch (Exception e) {
        // Any failure, such as missing rights to write the registry, is rethrown as an
        // ApplicationException that carries only the original message.
        throw new ApplicationException(e.Message);
      }
    }
  }
}
