/*
 * Loads a saved section file and rebuilds five in-memory lists from it: columns, beams, walls,
 * slabs and footings. The XML is read into a DataSet and the file is closed. Each list is then
 * cleared and refilled from a parent table and its matching child table, with parent rows sorted
 * by Order and child rows found by Id. Text fields such as Shape, Section, BarForm, BarType,
 * Direction, Side and Pos decide which fields of the section object a row fills. Any failure
 * becomes an ApplicationException, and the finally block disposes the DataSet and closes the
 * reader and stream on both paths.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using RCD;

namespace RCD
{
    /// <summary>
    /// RcDesignerの設定情報
    /// </summary>
    public partial class Rcd : System.IDisposable
    {
        ////////////////////////////////////////////////////////////////
        // Rcd

        /// <summary>
        /// *.rcdファイルの読込
        /// </summary>
        public void ReadSection(string fileName)
        {
            // These three are declared before the try so the finally block can release whichever
            // of them was created. A null value means that step was never reached.
            DataSet ds = null;
            FileStream fs = null;
            XmlTextReader r = null;

            // Everything from opening the file to the last Add runs inside this one try. A failure
            // in any of the many conversions below therefore lands in the single catch.
            try
            {
                // Read
                ds = new DataSet("Rcd");
                // FileMode.Open requires the file to exist. A missing file throws here and reaches
                // the catch block before any list has been cleared.
                fs = new FileStream(fileName, FileMode.Open);
                // The reader parses the XML text from the open stream, and ReadXml below consumes
                // it in one pass.
                r = new XmlTextReader(fs);

                // This DataSet starts with no schema, so ReadXml takes the table layout from an
                // inline schema in the file if there is one, or infers it from the elements.
                // Element names such as Column and ColumnChild become table names and their fields
                // become columns, which the Contains checks and row indexers below rely on.
                ds.ReadXml(r);

                // The reader and stream are closed as soon as ReadXml has filled the DataSet.
                // Everything after this point works only on the in-memory tables, so the file is
                // not held open during the import.
                r.Close();
                fs.Close();

                // Import
                // セクションリスト初期化
                m_SecColumns.Clear();
                m_SecBeams.Clear();
                m_SecWalls.Clear();
                m_SecSlabs.Clear();
                m_SecFootings.Clear();

                // 断面データ
                if (ds.Tables.Contains("Column") == true && ds.Tables.Contains("ColumnChild") == true)
                {
                    // The Column and ColumnChild tables must both exist. If either is missing, the
                    // whole column block is skipped, m_SecColumns stays empty and no error is
                    // raised.
                    DataTable dt1 = ds.Tables["Column"];
                    // Rows are taken in ascending "Order" so that the list position follows the
                    // saved order, not the row order in the XML. CurrentRows skips rows marked as
                    // deleted.
                    DataRow[] r1 = dt1.Select(String.Empty, "Order", DataViewRowState.CurrentRows);

                    // Each pass builds one SecColumn from one parent row, fills its bar counts
                    // from the child table and appends it. List index i therefore matches position
                    // i in the Order sort.
                    for (int i = 0; i < r1.Length; i++)
                    {
                        // Id is parsed to an integer here and reused as the key for the child
                        // rows. Convert.ToInt32 throws on empty text or DBNull, so a row without
                        // an Id stops the load. Text fields read with ToString simply become empty
                        // strings when absent from a row, and a column missing from the whole
                        // table makes the indexer throw.
                        int id = Convert.ToInt32(r1[i]["Id"]);
                        string floor = r1[i]["Floor"].ToString();
                        string name = r1[i]["Name"].ToString();
                        string kind = r1[i]["Kind"].ToString();
                        // Shape is kept as text and later compared with "矩形" to choose which bar
                        // counts are read from the child row.
                        string shape = r1[i]["Shape"].ToString();
                        // Size is stored as "width x depth" text, for example "600x700", which
                        // gives dx = 600 and dy = 700. A value without an 'x' leaves size with a
                        // single element, so reading size[1] throws and aborts the whole load.
                        string[] size = r1[i]["Size"].ToString().Split('x');
                        // Convert.ToSingle on a string uses the current culture. A file saved with
                        // a different decimal separator may therefore fail to parse or give a
                        // different value.
                        float dx = Convert.ToSingle(size[0]);
                        float dy = Convert.ToSingle(size[1]);
                        string fc = r1[i]["Fc"].ToString();
                        // Convert.ToBoolean on text accepts "True" or "False" in any letter case,
                        // and other text such as "1" throws. This flag decides whether the bar
                        // names go to Bar or to BaseBar and TopBar, and how the child rows are
                        // looked up.
                        bool isSame = Convert.ToBoolean(r1[i]["IsSameBarArrangement"]);
                        float kn = Convert.ToSingle(r1[i]["Kn"]);
                        float ke = Convert.ToSingle(r1[i]["Ke"]);
                        float ks = Convert.ToSingle(r1[i]["Ks"]);
                        float kw = Convert.ToSingle(r1[i]["Kw"]);
                        string KindCorner = r1[i]["KindCorner"].ToString();
                        float interval = Convert.ToSingle(r1[i]["Interval"]);
                        bool isSpiral = Convert.ToBoolean(r1[i]["IsSpiral"]);

                        // The parent row holds one set of bar names, strengths and shapes. The
                        // branch on IsSameBarArrangement below decides which bar objects receive
                        // them.
                        string mainBar = r1[i]["MainBar"].ToString();
                        string mainStrength = r1[i]["MainStrength"].ToString();
                        string bandBar = r1[i]["BandBar"].ToString();
                        string bandStrength = r1[i]["BandStrength"].ToString();
                        string bandShape = r1[i]["BandShape"].ToString();
                        string coreShape = r1[i]["CoreShape"].ToString();
                        string spacingBar = r1[i]["SpacingBar"].ToString();
                        string spacingStrength = r1[i]["SpacingStrength"].ToString();
                        string spacingShape = r1[i]["SpacingShape"].ToString();

                        // The section object is filled field by field. Anything the file does not
                        // provide keeps whatever value the SecColumn constructor gives it.
                        SecColumn sc = new SecColumn();

                        sc.Id = id;
                        sc.Floor = floor;
                        sc.Name = name;
                        sc.Kind = kind;
                        sc.Shape = shape;
                        // The width and depth split from the Size text become one SizeF. For
                        // example, "600x700" gives Width 600 and Height 700.
                        sc.Size = new SizeF(dx, dy);
                        sc.Fc = fc;
                        sc.IsSameBarArrangement = isSame;
                        sc.Kn = kn;
                        sc.Ke = ke;
                        sc.Ks = ks;
                        sc.Kw = kw;
                        sc.KindCorner = KindCorner;
                        sc.Interval = interval;
                        sc.IsSpiral = isSpiral;

                        // When the bar arrangement is the same at top and bottom, the single row
                        // of bar names fills Bar. Otherwise the same names are copied into both
                        // BaseBar and TopBar, because the parent row holds only one set of bar
                        // names. Only the bar counts below can differ between the two ends.
                        if (sc.IsSameBarArrangement)
                        {
                            sc.Bar.MainBar.Bar = mainBar;
                            sc.Bar.MainBar.Strength = mainStrength;

                            sc.Bar.BandBar.Bar = bandBar;
                            sc.Bar.BandBar.Strength = bandStrength;
                            sc.Bar.BandShape = bandShape;
                            sc.Bar.CoreShape = coreShape;

                            sc.Bar.SpacingBar.Bar = spacingBar;
                            sc.Bar.SpacingBar.Strength = spacingStrength;
                            sc.Bar.SpacingShape = spacingShape;
                        }
                        else
                        {
                            sc.BaseBar.MainBar.Bar = mainBar;
                            sc.BaseBar.MainBar.Strength = mainStrength;

                            sc.BaseBar.BandBar.Bar = bandBar;
                            sc.BaseBar.BandBar.Strength = bandStrength;
                            sc.BaseBar.BandShape = bandShape;
                            sc.BaseBar.CoreShape = coreShape;

                            sc.BaseBar.SpacingBar.Bar = spacingBar;
                            sc.BaseBar.SpacingBar.Strength = spacingStrength;
                            sc.BaseBar.SpacingShape = spacingShape;

                            sc.TopBar.MainBar.Bar = mainBar;
                            sc.TopBar.MainBar.Strength = mainStrength;

                            sc.TopBar.BandBar.Bar = bandBar;
                            sc.TopBar.BandBar.Strength = bandStrength;
                            sc.TopBar.BandShape = bandShape;
                            sc.TopBar.CoreShape = coreShape;

                            sc.TopBar.SpacingBar.Bar = spacingBar;
                            sc.TopBar.SpacingBar.Strength = spacingStrength;
                            sc.TopBar.SpacingShape = spacingShape;
                        }

                        // The child table is looked up again for each column. It holds the bar
                        // counts and pitches, linked to the parent row by Id.
                        DataTable dt2 = ds.Tables["ColumnChild"];

                        ///// 本数配置
                        if (sc.IsSameBarArrangement == true)
                        {
                            //// 柱上下同一の場合
                            String sqlSort = "Id = '" + id.ToString() + "'";
                            // The filter compares Id with the text of the parsed integer, so id 12
                            // produces Id = '12'. Only r2[0] is used below. If several child rows
                            // share the Id, the first one returned sets the counts and the rest
                            // are ignored.
                            DataRow[] r2 = dt2.Select(sqlSort,
                                String.Empty, DataViewRowState.CurrentRows);

                            // If no child row matches, the bar counts keep whatever defaults
                            // SecColumn gives them, and the column is still added.
                            if (r2.Length > 0)
                            {
                                // All ten values are converted before any of them is assigned. A
                                // bad value in any one of them throws before sc.Bar changes and
                                // fails the whole load.
                                int nofMainX1 = Convert.ToInt32(r2[0]["NofMainX1"]);
                                int nofMainY1 = Convert.ToInt32(r2[0]["NofMainY1"]);
                                int nofMainX2 = Convert.ToInt32(r2[0]["NofMainX2"]);
                                int nofMainY2 = Convert.ToInt32(r2[0]["NofMainY2"]);
                                int nofBandX = Convert.ToInt32(r2[0]["NofBandX"]);
                                int nofBandY = Convert.ToInt32(r2[0]["NofBandY"]);
                                float pitchBand = Convert.ToSingle(r2[0]["BandPitch"]);
                                int nofSpacingX = Convert.ToInt32(r2[0]["NofSpacingX"]);
                                int nofSpacingY = Convert.ToInt32(r2[0]["NofSpacingY"]);
                                float pitchSpacing = Convert.ToSingle(r2[0]["SpacingPitch"]);

                                // Only "矩形" is treated as rectangular. Every other shape value
                                // takes the round branch, where only NofMainX1 and NofBandX are
                                // used, as NofMain and NofBand. The Y and second-layer counts in
                                // the row are ignored for those shapes.
                                if (sc.Shape == "矩形")
                                {
                                    // For a rectangle, the row's six count fields map one to one
                                    // onto the same-named fields of sc.Bar.
                                    sc.Bar.NofMainX1 = nofMainX1;
                                    sc.Bar.NofMainY1 = nofMainY1;
                                    sc.Bar.NofMainX2 = nofMainX2;
                                    sc.Bar.NofMainY2 = nofMainY2;
                                    sc.Bar.NofBandX = nofBandX;
                                    sc.Bar.NofBandY = nofBandY;
                                }
                                else // 丸
                                {
                                    // For example, a round column with NofMainX1 = 12 and NofBandX
                                    // = 2 gets NofMain 12 and NofBand 2, whatever NofMainY1 or the
                                    // other counts hold.
                                    sc.Bar.NofMain = nofMainX1;
                                    sc.Bar.NofBand = nofBandX;
                                }

                                // The band pitch and the spacing bars apply to both shapes, so
                                // they are set outside the shape branch.
                                sc.Bar.BandPitch = pitchBand;
                                sc.Bar.NofSpacingX = nofSpacingX;
                                sc.Bar.NofSpacingY = nofSpacingY;
                                sc.Bar.SpacingPitch = pitchSpacing;
                            }
                        }
                        else
                        {
                            //// 下・上を読込
                            for (int j = 0; j < 2; j++)
                            {
                                // bar is a reference to the BarColumn owned by sc, so assigning
                                // through it updates the section itself.
                                BarColumn bar = sc.BaseBar;
                                // Pass 0 reads the 柱脚 row into BaseBar, and pass 1 switches to the
                                // 柱頭 row and TopBar. A row is found only when both its Id and its
                                // Pos text match.
                                String sqlSort = "Id = '" + id.ToString() + "' AND Pos = '柱脚'";

                                if (j == 1)
                                {
                                    bar = sc.TopBar;
                                    sqlSort = "Id = '" + id.ToString() + "' AND Pos = '柱頭'";
                                }

                                // If no row has this Id and Pos, that end keeps its defaults while
                                // the other end can still be filled. A column can therefore end up
                                // with only one end loaded.
                                DataRow[] r2 = dt2.Select(sqlSort,
                                    String.Empty, DataViewRowState.CurrentRows);
                                if (r2.Length > 0)
                                {
                                    int nofMainX1 = Convert.ToInt32(r2[0]["NofMainX1"]);
                                    int nofMainY1 = Convert.ToInt32(r2[0]["NofMainY1"]);
                                    int nofMainX2 = Convert.ToInt32(r2[0]["NofMainX2"]);
                                    int nofMainY2 = Convert.ToInt32(r2[0]["NofMainY2"]);
                                    int nofBandX = Convert.ToInt32(r2[0]["NofBandX"]);
                                    int nofBandY = Convert.ToInt32(r2[0]["NofBandY"]);
                                    float pitchBand = Convert.ToSingle(r2[0]["BandPitch"]);
                                    int nofSpacingX = Convert.ToInt32(r2[0]["NofSpacingX"]);
                                    int nofSpacingY = Convert.ToInt32(r2[0]["NofSpacingY"]);
                                    float pitchSpacing = Convert.ToSingle(r2[0]["SpacingPitch"]);

                                    // The shape test is the same as in the uniform case. A round
                                    // column with differing ends therefore reads NofMain and
                                    // NofBand for each end from that end's NofMainX1 and NofBandX.
                                    if (sc.Shape == "矩形")
                                    {
                                        bar.NofMainX1 = nofMainX1;
                                        bar.NofMainY1 = nofMainY1;
                                        bar.NofMainX2 = nofMainX2;
                                        bar.NofMainY2 = nofMainY2;
                                        bar.NofBandX = nofBandX;
                                        bar.NofBandY = nofBandY;
                                    }
                                    else // 丸
                                    {
                                        bar.NofMain = nofMainX1;
                                        bar.NofBand = nofBandX;
                                    }

                                    // The pitch and spacing values are written for both shapes, to
                                    // whichever end bar selects in this pass.
                                    bar.BandPitch = pitchBand;
                                    bar.NofSpacingX = nofSpacingX;
                                    bar.NofSpacingY = nofSpacingY;
                                    bar.SpacingPitch = pitchSpacing;
                                }
                            }
                        }

                        // リストに追加
                        m_SecColumns.Add(sc);
                    }
                }

                // BeamSection
                if (ds.Tables.Contains("Beam") == true && ds.Tables.Contains("BeamChild") == true)
                {
                    // As with columns, beams need both Beam and BeamChild, and without either
                    // m_SecBeams stays empty. Parent rows are sorted by Order so that the list
                    // keeps the saved order.
                    DataTable dt1 = ds.Tables["Beam"];
                    DataRow[] r1 = dt1.Select(String.Empty,
                        "Order", DataViewRowState.CurrentRows);

                    for (int i = 0; i < r1.Length; i++)
                    {
                        // Each beam row builds one SecBeam. Section is the key field: its text
                        // decides the section type, the bar type, where the bar names go and how
                        // the child rows are searched.
                        int id = Convert.ToInt32(r1[i]["Id"]);
                        string floor = r1[i]["Floor"].ToString();
                        string name = r1[i]["Name"].ToString();
                        string kind = r1[i]["Kind"].ToString();
                        string section = r1[i]["Section"].ToString();
                        // IsFoundation and IsCanti are parsed with Convert.ToBoolean, so each must
                        // read "True" or "False". Any other text throws and aborts the load.
                        bool isFoundation = Convert.ToBoolean(r1[i]["IsFoundation"]);
                        bool isCanti = Convert.ToBoolean(r1[i]["IsCanti"]);
                        string fc = r1[i]["Fc"].ToString();
                        float kt = Convert.ToSingle(r1[i]["Kt"]);
                        float kr = Convert.ToSingle(r1[i]["Kr"]);
                        float kb = Convert.ToSingle(r1[i]["Kb"]);
                        float kl = Convert.ToSingle(r1[i]["Kl"]);

                        float interval = Convert.ToSingle(r1[i]["Interval"]);

                        string mainBar = r1[i]["MainBar"].ToString();
                        string mainStrength = r1[i]["MainStrength"].ToString();
                        string stirrupBar = r1[i]["StirrupBar"].ToString();
                        string stirrupStrength = r1[i]["StirrupStrength"].ToString();
                        string stirrupShape = r1[i]["StirrupShape"].ToString();
                        string coreShape = r1[i]["CoreShape"].ToString();
                        string webBar = r1[i]["WebBar"].ToString();
                        string webStrength = r1[i]["WebStrength"].ToString();
                        string spacingBar = r1[i]["SpacingBar"].ToString();
                        string spacingStrength = r1[i]["SpacingStrength"].ToString();
                        string spacingShape = r1[i]["SpacingShape"].ToString();

                        SecBeam sb = new SecBeam();

                        sb.Id = id;
                        sb.Floor = floor;
                        sb.Name = name;
                        sb.Kind = kind;
                        sb.Section = section;
                        sb.IsFoundation = isFoundation;
                        sb.IsCanti = isCanti;
                        sb.Fc = fc;
                        sb.Kt = kt;
                        sb.Kr = kr;
                        sb.Kb = kb;
                        sb.Kl = kl;

                        // SectionType and BarType are derived from substrings of the free-text
                        // Section field, not from separate columns. A Section containing neither
                        // "同一形状" nor "２種形状" is classed as "３種形状", and likewise for the bar type.
                        // An empty Section therefore becomes three-kind for both. The "２" is
                        // full-width and must match the saved text exactly.
                        if (sb.Section.IndexOf("同一形状") != -1)
                            sb.SectionType = "同一形状";
                        else if (sb.Section.IndexOf("２種形状") != -1)
                            sb.SectionType = "２種形状";
                        else
                            sb.SectionType = "３種形状";

                        // For example, Section text "２種形状・同一配筋" gives SectionType "２種形状" and
                        // BarType "同一配筋". The shape test and the bar test are independent, so each
                        // can come out as any of the three kinds.
                        if (sb.Section.IndexOf("同一配筋") != -1)
                            sb.BarType = "同一配筋";
                        else if (sb.Section.IndexOf("２種配筋") != -1)
                            sb.BarType = "２種配筋";
                        else
                            sb.BarType = "３種配筋";

                        sb.Interval = interval;

                        // For uniform bars the names go into Bar. For two- or three-kind bars the
                        // single set of names from the parent row goes only into BarStart.
                        // BarCenter and BarEnd receive counts below but no bar names from this
                        // row.
                        if (sb.Section.IndexOf("同一配筋") != -1)
                        {
                            sb.Bar.MainBar.Bar = mainBar;
                            sb.Bar.MainBar.Strength = mainStrength;
                            sb.Bar.StirrupBar.Bar = stirrupBar;
                            sb.Bar.StirrupBar.Strength = stirrupStrength;
                            sb.Bar.StirrupShape = stirrupShape;
                            sb.Bar.CoreShape = coreShape;
                            sb.Bar.WebBar.Bar = webBar;
                            sb.Bar.WebBar.Strength = webStrength;
                            sb.Bar.SpacingBar.Bar = spacingBar;
                            sb.Bar.SpacingBar.Strength = spacingStrength;
                            sb.Bar.SpacingShape = spacingShape;
                        }
                        else
                        {
                            sb.BarStart.MainBar.Bar = mainBar;
                            sb.BarStart.MainBar.Strength = mainStrength;
                            sb.BarStart.StirrupBar.Bar = stirrupBar;
                            sb.BarStart.StirrupBar.Strength = stirrupStrength;
                            sb.BarStart.StirrupShape = stirrupShape;
                            sb.BarStart.CoreShape = coreShape;
                            sb.BarStart.WebBar.Bar = webBar;
                            sb.BarStart.WebBar.Strength = webStrength;
                            sb.BarStart.SpacingBar.Bar = spacingBar;
                            sb.BarStart.SpacingBar.Strength = spacingStrength;
                            sb.BarStart.SpacingShape = spacingShape;
                        }

                        // BeamChild is searched twice for each beam, once for sizes and haunches
                        // and once for bar counts. The same child row can supply both, because
                        // each search reads different columns from it.
                        DataTable dt2 = ds.Tables["BeamChild"];

                        ///// 断面
                        if (sb.Section.IndexOf("同一形状") != -1)
                        {
                            //// 材軸方向に変化なし
                            String sqlSort = "Id = '" + id.ToString() + "'";
                            // When the shape does not vary along the beam, only the first child
                            // row with this Id is read, and its Pos is not checked.
                            DataRow[] r2 = dt2.Select(sqlSort,
                                String.Empty, DataViewRowState.CurrentRows);

                            if (r2.Length > 0)
                            {
                                // The child Size uses the same "widthxdepth" text as columns, so
                                // "400x800" makes sb.Size 400 by 800.
                                string[] size = r2[0]["Size"].ToString().Split('x');
                                float dx = Convert.ToSingle(size[0]);
                                float dy = Convert.ToSingle(size[1]);

                                // With no matching child row, sb.Size keeps its default and the
                                // uniform beam is still added.
                                sb.Size = new SizeF(dx, dy);
                            }
                        }
                        else
                        {
                            // Passes 0, 1 and 2 correspond to Pos "始端", "中央" and "終端". The centre
                            // position has no haunch, so its starting value is 0.
                            for (int j = 0; j < 3; j++)
                            {
                                // size and haunch start from sb's values; a row found for the
                                // position is written back to sb below.
                                string idx = "始端";
                                // If no row is found for a position, these starting values are
                                // never written back, so sb keeps its existing size and haunch for
                                // that position.
                                SizeF size = sb.SizeStart;
                                float haunch = sb.HaunchStart;

                                if (j == 1)
                                {
                                    idx = "中央";
                                    size = sb.SizeCenter;
                                    haunch = 0.0F;
                                }
                                else if (j == 2)
                                {
                                    idx = "終端";
                                    size = sb.SizeEnd;
                                    haunch = sb.HaunchEnd;
                                }

                                // Pos is matched exactly, so a row whose Pos text differs even
                                // slightly is treated as missing.
                                String sqlSort = "Id = '" + id.ToString() + "' AND Pos = '" + idx + "'";
                                DataRow[] r2 = dt2.Select(sqlSort,
                                    String.Empty, DataViewRowState.CurrentRows);

                                if (r2.Length > 0)
                                {
                                    string[] szSize = r2[0]["Size"].ToString().Split('x');
                                    float dx = Convert.ToSingle(szSize[0]);
                                    float dy = Convert.ToSingle(szSize[1]);
                                    float h = Convert.ToSingle(r2[0]["Haunch"]);

                                    size = new SizeF(dx, dy);
                                    haunch = h;

                                    // size and haunch are local copies, and SizeF is a value type,
                                    // so changing them does not touch sb. This branch writes them
                                    // back to the property that belongs to the current pass.
                                    if (j == 0)
                                    {
                                        sb.SizeStart = size;
                                        sb.HaunchStart = haunch;
                                    }
                                    else if (j == 1)
                                    {
                                        // The centre pass stores only the size. The Haunch value
                                        // read from a 中央 row is not stored anywhere.
                                        sb.SizeCenter = size;
                                    }
                                    else
                                    {
                                        sb.SizeEnd = size;
                                        sb.HaunchEnd = haunch;
                                    }
                                }
                            }
                        }

                        ///// 本数配置
                        if (sb.Section.IndexOf("同一配筋") != -1)
                        {
                            //// 材軸方向に変化なし
                            String sqlSort = "Id = '" + id.ToString() + "'";
                            // When the bars do not vary along the beam, the first child row with
                            // this Id supplies the counts for sb.Bar, whatever its Pos. For a beam
                            // with a varying shape but uniform bars, that is whichever position
                            // row the Select returns first.
                            DataRow[] r2 = dt2.Select(sqlSort,
                                String.Empty, DataViewRowState.CurrentRows);

                            if (r2.Length > 0)
                            {
                                // Top and bottom main bars each have three counts, stirrups and
                                // spacing bars have a count and a pitch, and web bars have only a
                                // count. All of them are converted before sb.Bar is touched.
                                int nofMainTop1 = Convert.ToInt32(r2[0]["NofMainTop1"]);
                                int nofMainTop2 = Convert.ToInt32(r2[0]["NofMainTop2"]);
                                int nofMainTop3 = Convert.ToInt32(r2[0]["NofMainTop3"]);
                                int nofMainBottom1 = Convert.ToInt32(r2[0]["NofMainBottom1"]);
                                int nofMainBottom2 = Convert.ToInt32(r2[0]["NofMainBottom2"]);
                                int nofMainBottom3 = Convert.ToInt32(r2[0]["NofMainBottom3"]);
                                int nofStirrup = Convert.ToInt32(r2[0]["NofStirrup"]);
                                float pitchStirrup = Convert.ToSingle(r2[0]["StirrupPitch"]);
                                int nofWeb = Convert.ToInt32(r2[0]["NofWeb"]);
                                int nofSpacing = Convert.ToInt32(r2[0]["NofSpacing"]);
                                float pitchSpacing = Convert.ToSingle(r2[0]["SpacingPitch"]);

                                sb.Bar.NofMainTop1 = nofMainTop1;
                                sb.Bar.NofMainTop2 = nofMainTop2;
                                sb.Bar.NofMainTop3 = nofMainTop3;
                                sb.Bar.NofMainBottom1 = nofMainBottom1;
                                sb.Bar.NofMainBottom2 = nofMainBottom2;
                                sb.Bar.NofMainBottom3 = nofMainBottom3;
                                sb.Bar.NofStirrup = nofStirrup;
                                sb.Bar.StirrupPitch = pitchStirrup;
                                sb.Bar.NofWeb = nofWeb;
                                sb.Bar.NofSpacing = nofSpacing;
                                sb.Bar.SpacingPitch = pitchSpacing;
                            }
                        }
                        else
                        {
                            //// 材軸方向に変化あり
                            for (int j = 0; j < 3; j++)
                            {
                                // Each pass pairs a Pos text with the bar set it fills: 始端 with
                                // BarStart, 中央 with BarCenter and 終端 with BarEnd. Two-kind and
                                // three-kind bars both run all three passes, and each position
                                // without a matching row keeps its defaults.
                                string idx = "始端";
                                // bar selects which of the three sets this pass fills. It starts
                                // at BarStart and is replaced for passes 1 and 2.
                                BarBeam bar = sb.BarStart;

                                if (j == 1)
                                {
                                    idx = "中央";
                                    bar = sb.BarCenter;
                                }
                                else if (j == 2)
                                {
                                    idx = "終端";
                                    bar = sb.BarEnd;
                                }

                                // Only a row that matches both Id and Pos is used. A beam with
                                // three-kind bars but no 中央 row leaves BarCenter at its defaults
                                // while both ends are filled.
                                String sqlSort = "Id = '" + id.ToString() + "' AND Pos = '" + idx + "'";
                                DataRow[] r2 = dt2.Select(sqlSort,
                                    String.Empty, DataViewRowState.CurrentRows);

                                if (r2.Length > 0)
                                {
                                    int nofMainTop1 = Convert.ToInt32(r2[0]["NofMainTop1"]);
                                    int nofMainTop2 = Convert.ToInt32(r2[0]["NofMainTop2"]);
                                    int nofMainTop3 = Convert.ToInt32(r2[0]["NofMainTop3"]);
                                    int nofMainBottom1 = Convert.ToInt32(r2[0]["NofMainBottom1"]);
                                    int nofMainBottom2 = Convert.ToInt32(r2[0]["NofMainBottom2"]);
                                    int nofMainBottom3 = Convert.ToInt32(r2[0]["NofMainBottom3"]);
                                    int nofStirrup = Convert.ToInt32(r2[0]["NofStirrup"]);
                                    float pitchStirrup = Convert.ToSingle(r2[0]["StirrupPitch"]);
                                    int nofWeb = Convert.ToInt32(r2[0]["NofWeb"]);
                                    int nofSpacing = Convert.ToInt32(r2[0]["NofSpacing"]);
                                    float pitchSpacing = Convert.ToSingle(r2[0]["SpacingPitch"]);

                                    bar.NofMainTop1 = nofMainTop1;
                                    bar.NofMainTop2 = nofMainTop2;
                                    bar.NofMainTop3 = nofMainTop3;
                                    bar.NofMainBottom1 = nofMainBottom1;
                                    bar.NofMainBottom2 = nofMainBottom2;
                                    bar.NofMainBottom3 = nofMainBottom3;
                                    bar.NofStirrup = nofStirrup;
                                    bar.StirrupPitch = pitchStirrup;
                                    bar.NofWeb = nofWeb;
                                    bar.NofSpacing = nofSpacing;
                                    bar.SpacingPitch = pitchSpacing;
                                }
                            }
                        }

                        // リストに追加
                        m_SecBeams.Add(sb);
                    }
                }

                // Wall
                if (ds.Tables.Contains("Wall") == true && ds.Tables.Contains("WallChild") == true)
                {
                    // Walls also need both the parent and the child table. Unlike columns and
                    // beams, every child row of a wall is read, and each one fills the bar field
                    // chosen by its Direction, its Side and the wall's BarForm.
                    DataTable dt1 = ds.Tables["Wall"];
                    DataRow[] r1 = dt1.Select(String.Empty,
                        "Order", DataViewRowState.CurrentRows);

                    for (int i = 0; i < r1.Length; i++)
                    {
                        int id = Convert.ToInt32(r1[i]["Id"]);
                        string name = r1[i]["Name"].ToString();
                        float t = Convert.ToSingle(r1[i]["T"]);
                        string barForm = r1[i]["BarForm"].ToString();
                        string barType = r1[i]["BarType"].ToString();
                        string barLayout = r1[i]["BarLayout"].ToString();
                        string fc = r1[i]["Fc"].ToString();
                        // The single Strength value is stored as BarStrength for the whole wall.
                        // The child rows carry bar names and pitches but no strength.
                        string strength = r1[i]["Strength"].ToString();
                        float ko = Convert.ToSingle(r1[i]["Ko"]);
                        float ki = Convert.ToSingle(r1[i]["Ki"]);

                        // BarForm is stored on the section before the child rows are read, because
                        // every child row is routed by sc.BarForm.
                        SecWall sc = new SecWall();

                        sc.Id = id;
                        sc.Name = name;
                        sc.t = t;
                        sc.BarForm = barForm;
                        sc.BarType = barType;
                        sc.BarLayout = barLayout;
                        sc.Fc = fc;
                        sc.BarStrength = strength;
                        sc.Ko = ko;
                        sc.Ki = ki;

                        DataTable dt2 = ds.Tables["WallChild"];

                        ///// 配筋
                        String sqlSort = "Id = '" + id.ToString() + "'";
                        // Every child row with this Id is used, unlike columns and beams, where
                        // only the first match counts. A wall with no child rows is still added
                        // with default bars.
                        DataRow[] r2 = dt2.Select(sqlSort,
                            String.Empty, DataViewRowState.CurrentRows);

                        // All child rows for this wall are applied in turn. If two rows target the
                        // same direction and side, the later row overwrites the earlier one.
                        for (int j = 0; j < r2.Length; j++)
                        {
                            // Bar1/Pitch1 and Bar2/Pitch2 are read from every row, even when the
                            // chosen field uses only the first pair. Pitch2 must therefore still
                            // parse as a number, or the load fails.
                            string direction = r2[j]["Direction"].ToString();
                            string side = r2[j]["Side"].ToString();
                            string bar1 = r2[j]["Bar1"].ToString();
                            float pitch1 = Convert.ToSingle(r2[j]["Pitch1"]);
                            string bar2 = r2[j]["Bar2"].ToString();
                            float pitch2 = Convert.ToSingle(r2[j]["Pitch2"]);

                            // Any Direction other than "たて筋" is treated as horizontal. Any Side
                            // other than "外" is treated as inner.
                            if (direction == "たて筋")
                            {
                                if (side == "外")
                                {
                                    // For "ﾓﾁｱﾐ" only the outer row is used and the inner row is
                                    // ignored. For "ﾓﾁｱﾐ内外" each side goes to its own field. Any
                                    // other form splits the bars into three parts: Bar1/Pitch1
                                    // fill both outer parts, and Bar2/Pitch2 fill the middle.
                                    if (sc.BarForm == "ﾓﾁｱﾐ")
                                    {
                                        // For "ﾓﾁｱﾐ", a single vertical bar and pitch cover the
                                        // wall, taken from the outer row's Bar1 and Pitch1.
                                        sc.Bar.BarV.Bar = bar1;
                                        sc.Bar.BarV.Pitch = pitch1;
                                    }
                                    else if (sc.BarForm == "ﾓﾁｱﾐ内外")
                                    {
                                        // For "ﾓﾁｱﾐ内外", the outer row fills BarVOuter and the
                                        // inner row, handled in the branch below, fills BarVInner.
                                        sc.Bar.BarVOuter.Bar = bar1;
                                        sc.Bar.BarVOuter.Pitch = pitch1;
                                    }
                                    else // 上中下
                                    {
                                        // For example, Bar1 A at pitch 200 and Bar2 B at pitch 250
                                        // give A at 200 for the top and bottom parts and B at 250
                                        // for the middle.
                                        sc.Bar.BarVOuterTop.Bar = bar1;
                                        sc.Bar.BarVOuterTop.Pitch = pitch1;

                                        sc.Bar.BarVOuterMiddle.Bar = bar2;
                                        sc.Bar.BarVOuterMiddle.Pitch = pitch2;

                                        sc.Bar.BarVOuterBottom.Bar = bar1;
                                        sc.Bar.BarVOuterBottom.Pitch = pitch1;
                                    }
                                }
                                else
                                {
                                    // On the inner side, only "ﾓﾁｱﾐ内外" and "分割" store anything.
                                    // Inner rows for any other form are dropped.
                                    if (sc.BarForm == "ﾓﾁｱﾐ内外")
                                    {
                                        sc.Bar.BarVInner.Bar = bar1;
                                        sc.Bar.BarVInner.Pitch = pitch1;
                                    }
                                    else if (sc.BarForm == "分割")
                                    {
                                        // Outer rows are split for any unlisted form, but inner
                                        // rows are split only when BarForm is exactly "分割". An
                                        // unlisted form therefore gets split outer bars and no
                                        // inner ones.
                                        sc.Bar.BarVInnerTop.Bar = bar1;
                                        sc.Bar.BarVInnerTop.Pitch = pitch1;

                                        sc.Bar.BarVInnerMiddle.Bar = bar2;
                                        sc.Bar.BarVInnerMiddle.Pitch = pitch2;

                                        sc.Bar.BarVInnerBottom.Bar = bar1;
                                        sc.Bar.BarVInnerBottom.Pitch = pitch1;
                                    }
                                }
                            }
                            else // 横筋
                            {
                                // Horizontal bars follow the same routing as vertical ones, with
                                // Start, Middle and End parts in place of Top, Middle and Bottom.
                                if (side == "外")
                                {
                                    if (sc.BarForm == "ﾓﾁｱﾐ")
                                    {
                                        sc.Bar.BarH.Bar = bar1;
                                        sc.Bar.BarH.Pitch = pitch1;
                                    }
                                    else if (sc.BarForm == "ﾓﾁｱﾐ内外")
                                    {
                                        sc.Bar.BarHOuter.Bar = bar1;
                                        sc.Bar.BarHOuter.Pitch = pitch1;
                                    }
                                    else // 分割
                                    {
                                        // Bar1/Pitch1 fill both the start and end parts and
                                        // Bar2/Pitch2 fill the middle, in the same way as the
                                        // vertical split.
                                        sc.Bar.BarHOuterStart.Bar = bar1;
                                        sc.Bar.BarHOuterStart.Pitch = pitch1;

                                        sc.Bar.BarHOuterMiddle.Bar = bar2;
                                        sc.Bar.BarHOuterMiddle.Pitch = pitch2;

                                        sc.Bar.BarHOuterEnd.Bar = bar1;
                                        sc.Bar.BarHOuterEnd.Pitch = pitch1;
                                    }
                                }
                                else
                                {
                                    if (sc.BarForm == "ﾓﾁｱﾐ内外")
                                    {
                                        sc.Bar.BarHInner.Bar = bar1;
                                        sc.Bar.BarHInner.Pitch = pitch1;
                                    }
                                    else if (sc.BarForm == "分割")
                                    {
                                        sc.Bar.BarHInnerStart.Bar = bar1;
                                        sc.Bar.BarHInnerStart.Pitch = pitch1;

                                        sc.Bar.BarHInnerMiddle.Bar = bar2;
                                        sc.Bar.BarHInnerMiddle.Pitch = pitch2;

                                        sc.Bar.BarHInnerEnd.Bar = bar1;
                                        sc.Bar.BarHInnerEnd.Pitch = pitch1;
                                    }
                                }
                            }
                        }

                        // リストに追加
                        m_SecWalls.Add(sc);
                    }
                }

                // Slab
                if (ds.Tables.Contains("Slab") == true && ds.Tables.Contains("SlabChild") == true)
                {
                    // Slabs need both Slab and SlabChild. Each parent row yields one SecSlab,
                    // whose BarForm and BarType decide which bar groups receive the strength and
                    // the child bars.
                    DataTable dt1 = ds.Tables["Slab"];
                    DataRow[] r1 = dt1.Select(String.Empty,
                        "Order", DataViewRowState.CurrentRows);

                    for (int i = 0; i < r1.Length; i++)
                    {
                        // The parent row holds a single Strength value, and it is copied into
                        // several bar groups below instead of being read per group.
                        int id = Convert.ToInt32(r1[i]["Id"]);
                        string name = r1[i]["Name"].ToString();
                        float t = Convert.ToSingle(r1[i]["T"]);
                        string barForm = r1[i]["BarForm"].ToString();
                        string barType = r1[i]["BarType"].ToString();
                        string fc = r1[i]["Fc"].ToString();
                        string strength = r1[i]["Strength"].ToString();
                        float ku = Convert.ToSingle(r1[i]["Ku"]);
                        float kl = Convert.ToSingle(r1[i]["Kl"]);
                        bool isFoundation = Convert.ToBoolean(r1[i]["IsFoundation"]);
                        bool isCanti = Convert.ToBoolean(r1[i]["IsCanti"]);
                        bool isEarthen = Convert.ToBoolean(r1[i]["IsEarthen"]);

                        SecSlab sc = new SecSlab();

                        sc.Id = id;
                        sc.Name = name;
                        sc.t = t;
                        sc.BarForm = barForm;
                        sc.BarType = barType;
                        // BarForm and BarType are set before the child rows are read, because
                        // every child row is routed by sc.BarForm and sc.BarType.
                        sc.Fc = fc;

                        // The bar form decides which groups get the strength. A form other than
                        // the ones listed here gets no strength set at all.
                        if (barForm == "標準")
                        {
                            //// 全部同じ強度
                            sc.BarEdge.SUpper.Strength = strength;
                            sc.BarEnd.SUpper.Strength = strength;
                            sc.BarCenter.SUpper.Strength = strength;

                            sc.BarEdge.SLower.Strength = strength;
                            sc.BarEnd.SLower.Strength = strength;
                            sc.BarCenter.SLower.Strength = strength;

                            sc.BarEdge.LUpper.Strength = strength;
                            sc.BarEnd.LUpper.Strength = strength;
                            sc.BarCenter.LUpper.Strength = strength;

                            sc.BarEdge.LLower.Strength = strength;
                            sc.BarEnd.LLower.Strength = strength;
                            sc.BarCenter.LLower.Strength = strength;
                        }
                        else if (barForm == "2方向" || barForm == "1方向")
                        {
                            // Only the exact text "ﾀﾞﾌﾞﾙ" selects double bars, written in
                            // half-width katakana. Anything else is treated as single, which has
                            // only short-side upper and lower groups.
                            if (sc.BarType == "ﾀﾞﾌﾞﾙ")
                            {
                                // Double bars get the strength in all four groups: short side and
                                // long side, upper and lower.
                                sc.BarDouble.SUpper.Strength = strength;
                                sc.BarDouble.SLower.Strength = strength;
                                sc.BarDouble.LUpper.Strength = strength;
                                sc.BarDouble.LLower.Strength = strength;
                            }
                            else
                            {
                                sc.BarSingle.SUpper.Strength = strength;
                                sc.BarSingle.SLower.Strength = strength;
                            }
                        }
                        else if (barForm == "1方向2分割")
                        {
                            // For "1方向2分割", the short-side strength goes to both BarBase and
                            // BarTip, and the long-side strength goes to BarTransverse.
                            sc.BarBase.SUpper.Strength = strength;
                            sc.BarTip.SUpper.Strength = strength;
                            sc.BarBase.SLower.Strength = strength;
                            sc.BarTip.SLower.Strength = strength;
                            sc.BarTransverse.LUpper.Strength = strength;
                            sc.BarTransverse.LLower.Strength = strength;
                        }

                        // These values are set after the strength routing. The order does not
                        // matter, because that routing reads only barForm, sc.BarType and
                        // strength.
                        sc.Ku = ku;
                        sc.Kl = kl;
                        sc.IsFoundation = isFoundation;
                        sc.IsCanti = isCanti;
                        sc.IsEarthen = isEarthen;

                        DataTable dt2 = ds.Tables["SlabChild"];

                        ///// 配筋
                        String sqlSort = "Id = '" + id.ToString() + "'";
                        // All child rows with this Id are applied in turn, so a later row for the
                        // same direction and layer overwrites an earlier one.
                        DataRow[] r2 = dt2.Select(sqlSort,
                            String.Empty, DataViewRowState.CurrentRows);

                        for (int j = 0; j < r2.Length; j++)
                        {
                            string direction = r2[j]["Direction"].ToString();
                            // Side is read only when SlabChild has that column. If it does not,
                            // side is empty for every row, so each row takes the lower-layer
                            // branch for its direction.
                            string side = dt2.Columns.Contains("Side") ? r2[j]["Side"].ToString() : string.Empty;
                            string bar1 = r2[j]["Bar1"].ToString();
                            // Three bar and pitch pairs are read from every row. Each of Pitch1 to
                            // Pitch3 must parse as a number, even when the form uses only the
                            // first pair.
                            float pitch1 = Convert.ToSingle(r2[j]["Pitch1"]);
                            string bar2 = r2[j]["Bar2"].ToString();
                            float pitch2 = Convert.ToSingle(r2[j]["Pitch2"]);
                            string bar3 = r2[j]["Bar3"].ToString();
                            float pitch3 = Convert.ToSingle(r2[j]["Pitch3"]);

                            // "短辺" and "主筋" both map to the short-side (S) groups. Any other
                            // direction maps to the long-side (L) groups. Only the exact text
                            // "上端筋" selects the upper layer.
                            if (direction == "短辺" || direction == "主筋")
                            {
                                // Within each direction the layer is tested first, then BarForm,
                                // and for "2方向" also BarType.
                                if (side == "上端筋")
                                {
                                    // In the standard form, Bar1, Bar2 and Bar3 go to BarEnd,
                                    // BarCenter and BarEdge, in that order. This differs from the
                                    // order the strengths are listed in above.
                                    if (sc.BarForm == "標準")
                                    {
                                        sc.BarEnd.SUpper.Bar = bar1;
                                        sc.BarEnd.SUpper.Pitch = pitch1;

                                        sc.BarCenter.SUpper.Bar = bar2;
                                        sc.BarCenter.SUpper.Pitch = pitch2;

                                        sc.BarEdge.SUpper.Bar = bar3;
                                        sc.BarEdge.SUpper.Pitch = pitch3;
                                    }
                                    else if (sc.BarForm == "2方向")
                                    {
                                        // For "2方向", the BarType test chooses between BarDouble
                                        // and BarSingle, and only Bar1 and Pitch1 are used.
                                        if (sc.BarType == "ﾀﾞﾌﾞﾙ")
                                        {
                                            sc.BarDouble.SUpper.Bar = bar1;
                                            sc.BarDouble.SUpper.Pitch = pitch1;
                                        }
                                        else
                                        {
                                            sc.BarSingle.SUpper.Bar = bar1;
                                            sc.BarSingle.SUpper.Pitch = pitch1;
                                        }
                                    }
                                    else if (sc.BarForm == "1方向")
                                    {
                                        sc.BarDouble.SUpper.Bar = bar1;
                                        sc.BarDouble.SUpper.Pitch = pitch1;
                                    }
                                    else // 2分割
                                    {
                                        // This branch catches every form not tested above, not
                                        // only "1方向2分割". Bar1 fills BarBase, Bar2 fills BarTip and
                                        // Bar3 is not used.
                                        sc.BarBase.SUpper.Bar = bar1;
                                        sc.BarBase.SUpper.Pitch = pitch1;

                                        sc.BarTip.SUpper.Bar = bar2;
                                        sc.BarTip.SUpper.Pitch = pitch2;
                                    }
                                }
                                else
                                {
                                    // The lower-layer branch also receives rows whose Side is
                                    // empty or holds any text other than "上端筋".
                                    if (sc.BarForm == "標準")
                                    {
                                        sc.BarEnd.SLower.Bar = bar1;
                                        sc.BarEnd.SLower.Pitch = pitch1;

                                        sc.BarCenter.SLower.Bar = bar2;
                                        sc.BarCenter.SLower.Pitch = pitch2;

                                        sc.BarEdge.SLower.Bar = bar3;
                                        sc.BarEdge.SLower.Pitch = pitch3;
                                    }
                                    else if (sc.BarForm == "2方向")
                                    {
                                        if (sc.BarType == "ﾀﾞﾌﾞﾙ")
                                        {
                                            sc.BarDouble.SLower.Bar = bar1;
                                            sc.BarDouble.SLower.Pitch = pitch1;
                                        }
                                        else
                                        {
                                            sc.BarSingle.SUpper.Bar = bar1;
                                            sc.BarSingle.SUpper.Pitch = pitch1;
                                        }
                                    }
                                    else if (sc.BarForm == "1方向")
                                    {
                                        sc.BarDouble.SLower.Bar = bar1;
                                        sc.BarDouble.SLower.Pitch = pitch1;
                                    }
                                    else // 2分割
                                    {
                                        sc.BarBase.SLower.Bar = bar1;
                                        sc.BarBase.SLower.Pitch = pitch1;

                                        sc.BarTip.SLower.Bar = bar2;
                                        sc.BarTip.SLower.Pitch = pitch2;
                                    }
                                }
                            }
                            else // 長辺
                            {
                                // Long-side rows follow the same layout and write to the L groups.
                                // In the catch-all form branch they go to BarTransverse instead of
                                // BarBase and BarTip.
                                if (side == "上端筋")
                                {
                                    if (sc.BarForm == "標準")
                                    {
                                        sc.BarEnd.LUpper.Bar = bar1;
                                        sc.BarEnd.LUpper.Pitch = pitch1;

                                        sc.BarCenter.LUpper.Bar = bar2;
                                        sc.BarCenter.LUpper.Pitch = pitch2;

                                        sc.BarEdge.LUpper.Bar = bar3;
                                        sc.BarEdge.LUpper.Pitch = pitch3;
                                    }
                                    else if (sc.BarForm == "2方向")
                                    {
                                        if (sc.BarType == "ﾀﾞﾌﾞﾙ")
                                        {
                                            sc.BarDouble.LUpper.Bar = bar1;
                                            sc.BarDouble.LUpper.Pitch = pitch1;
                                        }
                                        else
                                        {
                                            sc.BarSingle.LUpper.Bar = bar1;
                                            sc.BarSingle.LUpper.Pitch = pitch1;
                                        }
                                    }
                                    else if (sc.BarForm == "1方向")
                                    {
                                        sc.BarDouble.LUpper.Bar = bar1;
                                        sc.BarDouble.LUpper.Pitch = pitch1;
                                    }
                                    else // 2分割
                                    {
                                        // Only Bar1 and Pitch1 are used for the transverse bars,
                                        // and Bar2 and Bar3 are ignored.
                                        sc.BarTransverse.LUpper.Bar = bar1;
                                        sc.BarTransverse.LUpper.Pitch = pitch1;
                                    }
                                }
                                else
                                {
                                    if (sc.BarForm == "標準")
                                    {
                                        sc.BarEnd.LLower.Bar = bar1;
                                        sc.BarEnd.LLower.Pitch = pitch1;

                                        sc.BarCenter.LLower.Bar = bar2;
                                        sc.BarCenter.LLower.Pitch = pitch2;

                                        sc.BarEdge.LLower.Bar = bar3;
                                        sc.BarEdge.LLower.Pitch = pitch3;
                                    }
                                    else if (sc.BarForm == "2方向")
                                    {
                                        if (sc.BarType == "ﾀﾞﾌﾞﾙ")
                                        {
                                            sc.BarDouble.LLower.Bar = bar1;
                                            sc.BarDouble.LLower.Pitch = pitch1;
                                        }
                                        else
                                        {
                                            sc.BarSingle.LUpper.Bar = bar1;
                                            sc.BarSingle.LUpper.Pitch = pitch1;
                                        }
                                    }
                                    else if (sc.BarForm == "1方向")
                                    {
                                        sc.BarDouble.LLower.Bar = bar1;
                                        sc.BarDouble.LLower.Pitch = pitch1;
                                    }
                                    else // 2分割
                                    {
                                        sc.BarTransverse.LLower.Bar = bar1;
                                        sc.BarTransverse.LLower.Pitch = pitch1;
                                    }
                                }
                            }
                        }

                        // リストに追加
                        m_SecSlabs.Add(sc);
                    }
                }

                // Footing
                if (ds.Tables.Contains("Footing") == true && ds.Tables.Contains("FootingChild") == true)
                {
                    // Footings need both Footing and FootingChild. Each parent row carries the
                    // dimension columns for every shape and all of them are parsed, so each must
                    // be numeric even when the shape does not use it.
                    DataTable dt1 = ds.Tables["Footing"];
                    DataRow[] r1 = dt1.Select(String.Empty,
                        "Order", DataViewRowState.CurrentRows);

                    for (int i = 0; i < r1.Length; i++)
                    {
                        int id = Convert.ToInt32(r1[i]["Id"]);
                        string name = r1[i]["Name"].ToString();
                        string shape = r1[i]["Shape"].ToString();
                        // Unlike columns and beams, the footing plan size comes from separate Dx
                        // and Dy columns rather than one "widthxdepth" text.
                        float dx = Convert.ToSingle(r1[i]["Dx"]);
                        float dy = Convert.ToSingle(r1[i]["Dy"]);
                        float dbase = Convert.ToSingle(r1[i]["Dbase"]);
                        float depth = Convert.ToSingle(r1[i]["Depth"]);
                        float tx = Convert.ToSingle(r1[i]["Tx"]);
                        float ty = Convert.ToSingle(r1[i]["Ty"]);
                        float h1 = Convert.ToSingle(r1[i]["H1"]);
                        float h2 = Convert.ToSingle(r1[i]["H2"]);
                        float c = Convert.ToSingle(r1[i]["C"]);
                        float cx1 = Convert.ToSingle(r1[i]["Cx1"]);
                        float cy1 = Convert.ToSingle(r1[i]["Cy1"]);
                        float cx2 = Convert.ToSingle(r1[i]["Cx2"]);
                        float cy2 = Convert.ToSingle(r1[i]["Cy2"]);
                        float cx3 = Convert.ToSingle(r1[i]["Cx3"]);
                        float cy3 = Convert.ToSingle(r1[i]["Cy3"]);
                        float cx4 = Convert.ToSingle(r1[i]["Cx4"]);
                        float cy4 = Convert.ToSingle(r1[i]["Cy4"]);
                        string fc = r1[i]["Fc"].ToString();
                        float kt = Convert.ToSingle(r1[i]["Kt"]);
                        float kb = Convert.ToSingle(r1[i]["Kb"]);
                        float ks = Convert.ToSingle(r1[i]["Ks"]);

                        // Shape, Fc and the K values are stored for every footing, while the size
                        // fields are chosen by shape below.
                        SecFooting sf = new SecFooting();

                        sf.Id = id;
                        sf.Name = name;
                        sf.Shape = shape;
                        sf.Fc = fc;
                        sf.Kt = kt;
                        sf.Kb = kb;
                        sf.Ks = ks;

                        // Only the dimensions the shape uses are copied. Any shape text not listed
                        // here keeps the default SecFooting size.
                        if (shape == "矩形")
                        {
                            // For "矩形", only Dx, Dy and Depth are copied. Tx, Ty, H1, H2 and the
                            // chamfers are parsed but discarded.
                            sf.Size.Dx = dx;
                            sf.Size.Dy = dy;
                            sf.Size.Depth = depth;
                        }
                        else if (shape == "矩形(ﾃｰﾊﾟｰ)")
                        {
                            // The tapered shape uses Tx and Ty but no single Depth, and its two
                            // depths are derived from H1 and H2 below.
                            sf.Size.Dx = dx;
                            sf.Size.Dy = dy;
                            sf.Size.Tx = tx;
                            sf.Size.Ty = ty;
                            // For the tapered shape, H1 is the depth at the tip and the base depth
                            // is the total of H1 and H2. For example, H1 = 300 and H2 = 200 give
                            // DepthTip = 300 and DepthBase = 500.
                            sf.Size.DepthTip = h1;
                            sf.Size.DepthBase = h1 + h2;
                        }
                        else if (shape == "直角三角形")
                        {
                            // A right triangle uses the same three fields as the rectangle.
                            sf.Size.Dx = dx;
                            sf.Size.Dy = dy;
                            sf.Size.Depth = depth;
                        }
                        else if (shape == "正三角形")
                        {
                            // An equilateral triangle takes its base length from Dbase and a
                            // single chamfer from C. Dx and Dy are not used.
                            sf.Size.Dbase = dbase;
                            sf.Size.Depth = depth;
                            sf.Size.Chamfer = c;
                        }
                        else if (shape == "八角形")
                        {
                            // An octagon keeps Dx, Dy and Depth plus four chamfer pairs, Cx1/Cy1
                            // through Cx4/Cy4, copied one to one.
                            sf.Size.Dx = dx;
                            sf.Size.Dy = dy;
                            sf.Size.Depth = depth;
                            sf.Size.ChamferX1 = cx1;
                            sf.Size.ChamferY1 = cy1;
                            sf.Size.ChamferX2 = cx2;
                            sf.Size.ChamferY2 = cy2;
                            sf.Size.ChamferX3 = cx3;
                            sf.Size.ChamferY3 = cy3;
                            sf.Size.ChamferX4 = cx4;
                            sf.Size.ChamferY4 = cy4;
                        }

                        DataTable dt2 = ds.Tables["FootingChild"];

                        ///// 配筋
                        String sqlSort = "Id = '" + id.ToString() + "'";
                        // All child rows with this Id are applied, and a footing with no child
                        // rows is still added with default bars.
                        DataRow[] r2 = dt2.Select(sqlSort,
                            String.Empty, DataViewRowState.CurrentRows);

                        // Rows are applied in order, so a later row for the same position
                        // overwrites an earlier one.
                        for (int j = 0; j < r2.Length; j++)
                        {
                            // Pos decides which bar group the row fills. Every numeric column is
                            // parsed first, so even a row for the middle bar needs valid Pitch,
                            // Height and HookLength values.
                            string pos = r2[j]["Pos"].ToString();
                            string barShape = r2[j]["BarShape"].ToString();
                            string bar = r2[j]["Bar"].ToString();
                            string strength = r2[j]["Strength"].ToString();
                            // N is a whole count. Text such as "4.0" fails Convert.ToInt32 and
                            // aborts the load.
                            int n = Convert.ToInt32(r2[j]["N"]);
                            float pitch = Convert.ToSingle(r2[j]["Pitch"]);
                            float height = Convert.ToSingle(r2[j]["Height"]);
                            float hookLength = Convert.ToSingle(r2[j]["HookLength"]);

                            // "X方向" and "主筋方向" share the X fields. The Y fields take "Y方向",
                            // "配力筋方向" or "外周". The same grouping applies to the lower layer.
                            if (pos == "X方向上端" || pos == "主筋方向上端")
                            {
                                // The upper X group takes every field of the row: shape, bar,
                                // strength, pitch, count, height and hook length.
                                sf.Bar.TopBarShapeX = barShape;
                                sf.Bar.TopBarX.Bar = bar;
                                sf.Bar.TopBarX.Strength = strength;
                                sf.Bar.TopBarX.Pitch = pitch;
                                sf.Bar.TopBarX.N = n;
                                sf.Bar.TopBarHeightX = height;
                                sf.Bar.TopBarHookLengthX = hookLength;
                                sf.Bar.TopBarX.Pitch = pitch;
                            }
                            else if (pos == "Y方向上端" || pos == "配力筋方向上端" || pos == "外周上端")
                            {
                                // Rows tagged 外周上端 share the Y fields with the Y-direction rows,
                                // so if a file holds both, whichever row comes later is kept.
                                sf.Bar.TopBarShapeY = barShape;
                                sf.Bar.TopBarY.Bar = bar;
                                sf.Bar.TopBarY.Strength = strength;
                                sf.Bar.TopBarY.Pitch = pitch;
                                sf.Bar.TopBarY.N = n;
                                sf.Bar.TopBarHeightY = height;
                                sf.Bar.TopBarHookLengthY = hookLength;
                                sf.Bar.TopBarY.Pitch = pitch;
                            }
                            else if (pos == "X方向下端" || pos == "主筋方向下端")
                            {
                                // Lower X rows fill the bottom X fields in the same way that upper
                                // X rows fill the top ones.
                                sf.Bar.BottomBarShapeX = barShape;
                                sf.Bar.BottomBarX.Bar = bar;
                                sf.Bar.BottomBarX.Strength = strength;
                                sf.Bar.BottomBarX.Pitch = pitch;
                                sf.Bar.BottomBarX.N = n;
                                sf.Bar.BottomBarHeightX = height;
                                sf.Bar.BottomBarHookLengthX = hookLength;
                                sf.Bar.BottomBarX.Pitch = pitch;
                            }
                            else if (pos == "Y方向下端" || pos == "配力筋方向下端" || pos == "外周下端")
                            {
                                sf.Bar.BottomBarShapeY = barShape;
                                sf.Bar.BottomBarY.Bar = bar;
                                sf.Bar.BottomBarY.Strength = strength;
                                sf.Bar.BottomBarY.Pitch = pitch;
                                sf.Bar.BottomBarY.N = n;
                                sf.Bar.BottomBarHeightY = height;
                                sf.Bar.BottomBarHookLengthY = hookLength;
                                sf.Bar.BottomBarY.Pitch = pitch;
                            }
                            else
                            {
                                // Any Pos not matched above, including an empty one, fills MidBar.
                                // Only the bar, strength and count are kept, and the shape, pitch,
                                // height and hook length are dropped.
                                sf.Bar.MidBar.Bar = bar;
                                sf.Bar.MidBar.Strength = strength;
                                sf.Bar.MidBar.N = n;
                            }
                        }

                        // リストに追加
                        m_SecFootings.Add(sf);
                    }
                }
            }
            catch (Exception er)
            {
                // Any failure while reading or importing is rethrown as an ApplicationException
                // that carries only the original message plus this class and method name. The
                // original exception type and stack trace are not kept. Callers therefore see one
                // exception type for a missing file, malformed XML, a missing column or a bad
                // number.
                throw new ApplicationException(er.Message + "(" + m_ClassName + ".ReadSection)");
            }
            finally
            {
                // This cleanup runs on both success and failure. The reader is closed here only if
                // the normal path did not already close it, and the stream is closed again
                // regardless. Closing an already closed FileStream has no further effect.
                if (ds != null) ds.Dispose();
                // r is still open here only when an exception came between creating the reader and
                // the close in the try block, for example during ReadXml.
                if (r != null && r.ReadState != ReadState.Closed) r.Close();
                // fs is non-null once the FileStream constructor has succeeded. If FileMode.Open
                // threw, fs stays null and there is nothing to close.
                if (fs != null) fs.Close();
            }
        }
    }
}
