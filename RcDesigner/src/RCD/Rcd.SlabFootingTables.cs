/*
 * Flattens the slab and footing section lists into ADO.NET DataTables for display, and finds the
 * drawn objects on a drawing panel that use a given section Id. Each list gets a parent table with
 * one row per section and an empty Order, plus a child table with several bar rows per section.
 * The child rows carry the same Id and number their Order from "1", so the two tables can be
 * related by Id. Which bar sets are read depends on the slab's BarForm and BarType strings, or on
 * the footing's Shape and bar-shape strings. The table builders read m_SecSlabs and m_SecFootings,
 * treat null as no rows, and rethrow any failure as an ApplicationException tagged with
 * m_ClassName and the method name. The GetSame methods filter the panel's points, lines or
 * polygons by layer text, then compare the section each one maps to by Id.
 */
namespace RCD
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Collections.Generic;
    using SYRALIO;

    /// <summary>
	/// Rcd の概要の説明です。
	/// </summary>
	public partial class Rcd : System.IDisposable
    { 
        /// <summary>
        /// スラブリストの取得
        /// </summary>
        /// <returns></returns>
        public DataTable GetSlabTable()
        {
            // wDC is declared outside the try so that the finally block can reach the column
            // object that was built last.
            DataColumn wDC = null;
            try
            {
                // A new table is built on every call, so a caller gets a snapshot of the values.
                // Later changes to m_SecSlabs do not reach a table that was already returned.
                DataTable wDT = new DataTable("Slab");

                // System.Type.GetType with a full core type name gives the same Type as
                // typeof(int). The same pattern supplies the String, Single and Boolean column
                // types below.
                wDC = new DataColumn("Id", System.Type.GetType("System.Int32"));
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("Name", System.Type.GetType("System.String"));
                wDT.Columns.Add(wDC);
                // Column T takes the slab's t field. A row value that cannot be converted to
                // Single throws on assignment and reaches the catch block.
                wDC = new DataColumn("T", System.Type.GetType("System.Single"));
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("BarForm", System.Type.GetType("System.String"));
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("BarType", System.Type.GetType("System.String"));
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("IsFoundation", System.Type.GetType("System.Boolean"));
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("IsCanti", System.Type.GetType("System.Boolean"));
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("IsEarthen", System.Type.GetType("System.Boolean"));
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("Fc", System.Type.GetType("System.String"));
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("Strength", System.Type.GetType("System.String"));
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("Ku", System.Type.GetType("System.Single"));
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("Kl", System.Type.GetType("System.Single"));
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("Order", System.Type.GetType("System.String"));
                wDT.Columns.Add(wDC);
                // A null slab list gives a table with the full column set and no rows, so callers
                // can still bind the schema.
                if (this.m_SecSlabs != null)
                {
                    // There is one row per slab, in list order, with no sorting and no check on
                    // Id. Two slabs that share an Id give two parent rows with that Id.
                    for (int i = 0; i < m_SecSlabs.Count; i++)
                    {
                        SecSlab wSS = this.m_SecSlabs[i];

                        // NewRow gives a row with this table's schema, but the row joins the table
                        // only at Rows.Add. Any column left unassigned stays DBNull.
                        DataRow wDR = wDT.NewRow();
                        wDR["Id"] = wSS.Id;
                        wDR["Name"] = wSS.Name;
                        wDR["T"] = wSS.t;
                        wDR["BarForm"] = wSS.BarForm;
                        wDR["BarType"] = wSS.BarType;
                        wDR["IsFoundation"] = wSS.IsFoundation;
                        wDR["IsCanti"] = wSS.IsCanti;
                        wDR["IsEarthen"] = wSS.IsEarthen;
                        // Fc is kept as text, not as a number. For the Strength step that follows:
                        // "2方向" with "ﾀﾞﾌﾞﾙ" reads BarDouble, "2方向" with any other type reads
                        // BarSingle, and "1方向" reads BarDouble whatever its BarType.
                        wDR["Fc"] = wSS.Fc;
                        // The strength shown comes from the short-direction upper bar of whichever
                        // bar set the form uses. The three branches follow the same form names
                        // used in GetSlabTableChild. A form matching none of them leaves Strength
                        // as DBNull.
                        if (wSS.BarForm == "標準")
                            wDR["Strength"] = wSS.BarEdge.SUpper.Strength;
                        else if (wSS.BarForm == "2方向" || wSS.BarForm == "1方向")
                            wDR["Strength"] = (wSS.BarForm == "2方向" && wSS.BarType != "ﾀﾞﾌﾞﾙ") ? wSS.BarSingle.SUpper.Strength : wSS.BarDouble.SUpper.Strength;
                        else if (wSS.BarForm == "1方向2分割")
                            wDR["Strength"] = wSS.BarBase.SUpper.Strength;
                        // Ku and Kl are copied as Single values with no conversion or range check.
                        wDR["Ku"] = wSS.Ku;
                        wDR["Kl"] = wSS.Kl;
                        // The parent row has an empty Order, while child rows use "1" to "4". This
                        // keeps the same column shape in both tables for the grid.
                        wDR["Order"] = "";
                        // The row is appended at the end, so the table order matches the list
                        // order.
                        wDT.Rows.Add(wDR);
                    }
                }
                // When m_SecSlabs is null or empty, the table has all thirteen columns and no
                // rows.
                return wDT;
            }
            catch (Exception ex)
            {
                // Every failure, including a null sub-object on a slab, is rethrown as an
                // ApplicationException. The method name is appended to the message so the source
                // can be traced; the original stack trace is not kept.
                throw new System.ApplicationException(ex.Message + "(" + this.m_ClassName + ".GetSlabTable)");
            }
            finally
            {
                // Only the last column object created is referenced here. The earlier ones are
                // owned by the table.
                if (wDC != null) wDC.Dispose();
            }
        }


        /// <summary>
        /// スラブ配筋リストの取得
        /// </summary>
        /// <returns></returns>
        public DataTable GetSlabTableChild()
        {
            // The column-variable and finally pattern is the same as in GetSlabTable.
            DataColumn wDC = null;
            try
            {
                // Each row holds up to three bar and pitch pairs (Bar1/Pitch1 to Bar3/Pitch3),
                // labelled by Direction and Side. Id links a row to its parent slab row, and Order
                // fixes the row's position within that slab.
                DataTable wDT = new DataTable("SlabChild");

                wDC = new DataColumn("Id", System.Type.GetType("System.Int32"));
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("Direction", System.Type.GetType("System.String"));
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("Side", System.Type.GetType("System.String"));
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("Bar1", System.Type.GetType("System.String"));
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("Pitch1", System.Type.GetType("System.Single"));
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("Bar2", System.Type.GetType("System.String"));
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("Pitch2", System.Type.GetType("System.Single"));
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("Bar3", System.Type.GetType("System.String"));
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("Pitch3", System.Type.GetType("System.Single"));
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("Order", System.Type.GetType("System.String"));
                wDT.Columns.Add(wDC);
                if (this.m_SecSlabs != null)
                {
                    // A slab gives four rows on every path except the single "2方向" layout, which
                    // gives two. For example, slabs of forms "標準", "2方向" single and "1方向" give 4 +
                    // 2 + 4 = 10 rows.
                    for (int i = 0; i < m_SecSlabs.Count; i++)
                    {
                        SecSlab wSS = this.m_SecSlabs[i];
                        // The form name chooses which bar sets are read. Bar1 to Bar3 carry end,
                        // center and edge zones for "標準", base and tip for the split form, and a
                        // single value for the others. Unused slots get an empty string and a
                        // pitch of 0.
                        if (wSS.BarForm == "標準")
                        {
                            // The standard form's rows run short upper, short lower, long upper,
                            // long lower, with Order "1" to "4". Each row reads the same position
                            // from BarEnd, BarCenter and BarEdge into Bar1, Bar2 and Bar3.
                            DataRow wDR = wDT.NewRow();
                            wDR["Id"] = wSS.Id;
                            wDR["Direction"] = "短辺";
                            wDR["Side"] = "上端筋";
                            wDR["Bar1"] = wSS.BarEnd.SUpper.Bar;
                            wDR["Pitch1"] = wSS.BarEnd.SUpper.Pitch;
                            wDR["Bar2"] = wSS.BarCenter.SUpper.Bar;
                            wDR["Pitch2"] = wSS.BarCenter.SUpper.Pitch;
                            wDR["Bar3"] = wSS.BarEdge.SUpper.Bar;
                            wDR["Pitch3"] = wSS.BarEdge.SUpper.Pitch;
                            wDR["Order"] = "1";
                            wDT.Rows.Add(wDR);

                            // wDR is reused for a fresh row. The previous row is already in the
                            // table, so that row keeps its values.
                            wDR = wDT.NewRow();
                            wDR["Id"] = wSS.Id;
                            wDR["Direction"] = "短辺";
                            wDR["Side"] = "下端筋";
                            wDR["Bar1"] = wSS.BarEnd.SLower.Bar;
                            wDR["Pitch1"] = wSS.BarEnd.SLower.Pitch;
                            wDR["Bar2"] = wSS.BarCenter.SLower.Bar;
                            wDR["Pitch2"] = wSS.BarCenter.SLower.Pitch;
                            wDR["Bar3"] = wSS.BarEdge.SLower.Bar;
                            wDR["Pitch3"] = wSS.BarEdge.SLower.Pitch;
                            wDR["Order"] = "2";
                            wDT.Rows.Add(wDR);

                            wDR = wDT.NewRow();
                            wDR["Id"] = wSS.Id;
                            wDR["Direction"] = "長辺";
                            wDR["Side"] = "上端筋";
                            wDR["Bar1"] = wSS.BarEnd.LUpper.Bar;
                            wDR["Pitch1"] = wSS.BarEnd.LUpper.Pitch;
                            wDR["Bar2"] = wSS.BarCenter.LUpper.Bar;
                            wDR["Pitch2"] = wSS.BarCenter.LUpper.Pitch;
                            wDR["Bar3"] = wSS.BarEdge.LUpper.Bar;
                            wDR["Pitch3"] = wSS.BarEdge.LUpper.Pitch;
                            wDR["Order"] = "3";
                            wDT.Rows.Add(wDR);

                            wDR = wDT.NewRow();
                            wDR["Id"] = wSS.Id;
                            wDR["Direction"] = "長辺";
                            wDR["Side"] = "下端筋";
                            wDR["Bar1"] = wSS.BarEnd.LLower.Bar;
                            wDR["Pitch1"] = wSS.BarEnd.LLower.Pitch;
                            wDR["Bar2"] = wSS.BarCenter.LLower.Bar;
                            wDR["Pitch2"] = wSS.BarCenter.LLower.Pitch;
                            wDR["Bar3"] = wSS.BarEdge.LLower.Bar;
                            wDR["Pitch3"] = wSS.BarEdge.LLower.Pitch;
                            wDR["Order"] = "4";
                            wDT.Rows.Add(wDR);
                        }
                        else if (wSS.BarForm == "2方向")
                        {
                            // Any bar type other than "ﾀﾞﾌﾞﾙ" is treated as single. Single layouts
                            // write only the upper bars of each direction and leave Side unset, so
                            // it stays DBNull.
                            if (wSS.BarType == "ﾀﾞﾌﾞﾙ")
                            {
                                // In the double layout all four rows read BarDouble, using its S
                                // fields for the short direction and its L fields for the long
                                // direction. Only the first bar and pitch pair is filled.
                                DataRow wDR = wDT.NewRow();
                                wDR["Id"] = wSS.Id;
                                wDR["Direction"] = "短辺";
                                wDR["Side"] = "上端筋";
                                wDR["Bar1"] = wSS.BarDouble.SUpper.Bar;
                                wDR["Pitch1"] = wSS.BarDouble.SUpper.Pitch;
                                wDR["Bar2"] = string.Empty;
                                // The int 0 is stored by the Single column as 0.0. The blank
                                // string in Bar2 and the 0 pitch mark the slot as unused rather
                                // than DBNull.
                                wDR["Pitch2"] = 0;
                                wDR["Bar3"] = string.Empty;
                                wDR["Pitch3"] = 0;
                                wDR["Order"] = "1";
                                wDT.Rows.Add(wDR);

                                wDR = wDT.NewRow();
                                wDR["Id"] = wSS.Id;
                                wDR["Direction"] = "短辺";
                                wDR["Side"] = "下端筋";
                                wDR["Bar1"] = wSS.BarDouble.SLower.Bar;
                                wDR["Pitch1"] = wSS.BarDouble.SLower.Pitch;
                                wDR["Bar2"] = string.Empty;
                                wDR["Pitch2"] = 0;
                                wDR["Bar3"] = string.Empty;
                                wDR["Pitch3"] = 0;
                                wDR["Order"] = "2";
                                wDT.Rows.Add(wDR);

                                wDR = wDT.NewRow();
                                wDR["Id"] = wSS.Id;
                                wDR["Direction"] = "長辺";
                                wDR["Side"] = "上端筋";
                                wDR["Bar1"] = wSS.BarDouble.LUpper.Bar;
                                wDR["Pitch1"] = wSS.BarDouble.LUpper.Pitch;
                                wDR["Bar2"] = string.Empty;
                                wDR["Pitch2"] = 0;
                                wDR["Bar3"] = string.Empty;
                                wDR["Pitch3"] = 0;
                                wDR["Order"] = "3";
                                wDT.Rows.Add(wDR);

                                wDR = wDT.NewRow();
                                wDR["Id"] = wSS.Id;
                                wDR["Direction"] = "長辺";
                                wDR["Side"] = "下端筋";
                                wDR["Bar1"] = wSS.BarDouble.LLower.Bar;
                                wDR["Pitch1"] = wSS.BarDouble.LLower.Pitch;
                                wDR["Bar2"] = string.Empty;
                                wDR["Pitch2"] = 0;
                                wDR["Bar3"] = string.Empty;
                                wDR["Pitch3"] = 0;
                                wDR["Order"] = "4";
                                wDT.Rows.Add(wDR);
                            }
                            else
                            {//シングル
                                // The single layout reads only the upper fields of BarSingle.
                                // SLower and LLower are not read on this path.
                                DataRow wDR = wDT.NewRow();
                                wDR["Id"] = wSS.Id;
                                wDR["Direction"] = "短辺";
                                wDR["Bar1"] = wSS.BarSingle.SUpper.Bar;
                                wDR["Pitch1"] = wSS.BarSingle.SUpper.Pitch;
                                wDR["Bar2"] = string.Empty;
                                wDR["Pitch2"] = 0;
                                wDR["Bar3"] = string.Empty;
                                wDR["Pitch3"] = 0;
                                wDR["Order"] = "1";
                                wDT.Rows.Add(wDR);

                                wDR = wDT.NewRow();
                                wDR["Id"] = wSS.Id;
                                wDR["Direction"] = "長辺";
                                // The long-direction row takes LUpper from BarSingle, which pairs
                                // with SUpper in the short-direction row above.
                                wDR["Bar1"] = wSS.BarSingle.LUpper.Bar;
                                wDR["Pitch1"] = wSS.BarSingle.LUpper.Pitch;
                                wDR["Bar2"] = string.Empty;
                                wDR["Pitch2"] = 0;
                                wDR["Bar3"] = string.Empty;
                                wDR["Pitch3"] = 0;
                                // In the single layout Order runs "1" and "2" only, because there
                                // are two rows per slab instead of four.
                                wDR["Order"] = "2";
                                wDT.Rows.Add(wDR);
                            }
                        }
                        else if (wSS.BarForm == "1方向")
                        {
                            // "1方向" reads the same BarDouble fields as the double "2方向" layout. It
                            // labels the S fields as "主筋" and the L fields as "配力筋" instead of
                            // "短辺" and "長辺".
                            DataRow wDR = wDT.NewRow();
                            wDR["Id"] = wSS.Id;
                            wDR["Direction"] = "主筋";
                            wDR["Side"] = "上端筋";
                            wDR["Bar1"] = wSS.BarDouble.SUpper.Bar;
                            wDR["Pitch1"] = wSS.BarDouble.SUpper.Pitch;
                            wDR["Bar2"] = string.Empty;
                            wDR["Pitch2"] = 0;
                            wDR["Bar3"] = string.Empty;
                            wDR["Pitch3"] = 0;
                            wDR["Order"] = "1";
                            wDT.Rows.Add(wDR);

                            // The lower bar of the same main direction is Order "2". The BarDouble
                            // L fields follow as Order "3" and "4".
                            wDR = wDT.NewRow();
                            wDR["Id"] = wSS.Id;
                            wDR["Direction"] = "主筋";
                            wDR["Side"] = "下端筋";
                            wDR["Bar1"] = wSS.BarDouble.SLower.Bar;
                            wDR["Pitch1"] = wSS.BarDouble.SLower.Pitch;
                            wDR["Bar2"] = string.Empty;
                            wDR["Pitch2"] = 0;
                            wDR["Bar3"] = string.Empty;
                            wDR["Pitch3"] = 0;
                            wDR["Order"] = "2";
                            wDT.Rows.Add(wDR);

                            wDR = wDT.NewRow();
                            wDR["Id"] = wSS.Id;
                            wDR["Direction"] = "配力筋";
                            wDR["Side"] = "上端筋";
                            wDR["Bar1"] = wSS.BarDouble.LUpper.Bar;
                            wDR["Pitch1"] = wSS.BarDouble.LUpper.Pitch;
                            wDR["Bar2"] = string.Empty;
                            wDR["Pitch2"] = 0;
                            wDR["Bar3"] = string.Empty;
                            wDR["Pitch3"] = 0;
                            wDR["Order"] = "3";
                            wDT.Rows.Add(wDR);

                            wDR = wDT.NewRow();
                            wDR["Id"] = wSS.Id;
                            wDR["Direction"] = "配力筋";
                            wDR["Side"] = "下端筋";
                            wDR["Bar1"] = wSS.BarDouble.LLower.Bar;
                            wDR["Pitch1"] = wSS.BarDouble.LLower.Pitch;
                            wDR["Bar2"] = string.Empty;
                            wDR["Pitch2"] = 0;
                            wDR["Bar3"] = string.Empty;
                            wDR["Pitch3"] = 0;
                            wDR["Order"] = "4";
                            wDT.Rows.Add(wDR);
                        } else {
                            // This branch takes every form not matched above, including "1方向2分割".
                            // For the main rows, Bar1 comes from BarBase and Bar2 from BarTip at
                            // the same position.
                            DataRow wDR = wDT.NewRow();
                            wDR["Id"] = wSS.Id;
                            wDR["Direction"] = "主筋";
                            wDR["Side"] = "上端筋";
                            wDR["Bar1"] = wSS.BarBase.SUpper.Bar;
                            wDR["Pitch1"] = wSS.BarBase.SUpper.Pitch;
                            wDR["Bar2"] = wSS.BarTip.SUpper.Bar;
                            wDR["Pitch2"] = wSS.BarTip.SUpper.Pitch;
                            wDR["Bar3"] = string.Empty;
                            wDR["Pitch3"] = 0;
                            wDR["Order"] = "1";
                            wDT.Rows.Add(wDR);

                            // The lower main row pairs the SLower fields of BarBase and BarTip in
                            // the same way as the upper row.
                            wDR = wDT.NewRow();
                            wDR["Id"] = wSS.Id;
                            wDR["Direction"] = "主筋";
                            wDR["Side"] = "下端筋";
                            wDR["Bar1"] = wSS.BarBase.SLower.Bar;
                            wDR["Pitch1"] = wSS.BarBase.SLower.Pitch;
                            wDR["Bar2"] = wSS.BarTip.SLower.Bar;
                            wDR["Pitch2"] = wSS.BarTip.SLower.Pitch;
                            wDR["Bar3"] = string.Empty;
                            wDR["Pitch3"] = 0;
                            wDR["Order"] = "2";
                            wDT.Rows.Add(wDR);

                            wDR = wDT.NewRow();
                            wDR["Id"] = wSS.Id;
                            wDR["Direction"] = "配力筋";
                            wDR["Side"] = "上端筋";
                            // The distribution rows read BarTransverse and use only its L fields,
                            // placed in Bar1 and Pitch1.
                            wDR["Bar1"] = wSS.BarTransverse.LUpper.Bar;
                            wDR["Pitch1"] = wSS.BarTransverse.LUpper.Pitch;
                            // Bar2 and Pitch2 are not assigned on the distribution rows here, so
                            // they remain DBNull.
                            wDR["Bar3"] = string.Empty;
                            wDR["Pitch3"] = 0;
                            wDR["Order"] = "3";
                            wDT.Rows.Add(wDR);

                            wDR = wDT.NewRow();
                            wDR["Id"] = wSS.Id;
                            wDR["Direction"] = "配力筋";
                            wDR["Side"] = "下端筋";
                            // This is the lower distribution bar, Order "4", taken from
                            // BarTransverse.LLower.
                            wDR["Bar1"] = wSS.BarTransverse.LLower.Bar;
                            wDR["Pitch1"] = wSS.BarTransverse.LLower.Pitch;
                            wDR["Bar3"] = string.Empty;
                            wDR["Pitch3"] = 0;
                            wDR["Order"] = "4";
                            wDT.Rows.Add(wDR);
                        }
                    }
                }
                // When m_SecSlabs is null, the returned table has the ten child columns and no
                // rows.
                return wDT;
            }
            catch (Exception ex)
            {
                // Failures are wrapped with the message and the method name, in the same way as
                // GetSlabTable.
                throw new System.ApplicationException(ex.Message + "(" + this.m_ClassName + ".GetSlabTableChild)");
            }
            finally
            {
                if (wDC != null) wDC.Dispose();
            }
        }


        /// <summary>
        /// フーチングリストの取得
        /// </summary>
        /// <returns></returns>
        public DataTable GetFootingTable()
        {
            // This follows the same build, wrap and finally pattern as the slab tables.
            DataColumn wDC = null;
            try
            {
                // The footing parent table has one row per footing. Its geometry columns come from
                // the footing's Size object.
                DataTable wDT = new DataTable("Footing");

                // The column order here fixes the order of the columns that appear in the table.
                wDC = new DataColumn("Id", System.Type.GetType("System.Int32"));
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("Name", System.Type.GetType("System.String"));
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("Shape", System.Type.GetType("System.String"));
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("Dx", System.Type.GetType("System.Single"));
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("Dy", System.Type.GetType("System.Single"));
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("Dbase", System.Type.GetType("System.Single"));
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("Depth", System.Type.GetType("System.Single"));
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("H1", System.Type.GetType("System.Single"));
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("H2", System.Type.GetType("System.Single"));
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("Tx", System.Type.GetType("System.Single"));
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("Ty", System.Type.GetType("System.Single"));
                wDT.Columns.Add(wDC);
                // Column C holds the single chamfer value. Cx1 to Cy4 hold four X and Y chamfer
                // pairs.
                wDC = new DataColumn("C", System.Type.GetType("System.Single"));
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("Cx1", System.Type.GetType("System.Single"));
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("Cy1", System.Type.GetType("System.Single"));
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("Cx2", System.Type.GetType("System.Single"));
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("Cy2", System.Type.GetType("System.Single"));
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("Cx3", System.Type.GetType("System.Single"));
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("Cy3", System.Type.GetType("System.Single"));
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("Cx4", System.Type.GetType("System.Single"));
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("Cy4", System.Type.GetType("System.Single"));
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("Fc", System.Type.GetType("System.String"));
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("Kt", System.Type.GetType("System.Single"));
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("Kb", System.Type.GetType("System.Single"));
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("Ks", System.Type.GetType("System.Single"));
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("Order", System.Type.GetType("System.String"));
                wDT.Columns.Add(wDC);
                // A null footing list gives an empty table with the schema intact.
                if (this.m_SecFootings != null)
                {
                    // Rows follow the order of m_SecFootings. Each Size field read needs a
                    // non-null Size, or the catch block wraps the exception.
                    for (int i = 0; i < m_SecFootings.Count; i++)
                    {
                        SecFooting wSF = this.m_SecFootings[i];

                        DataRow wDR = wDT.NewRow();
                        wDR["Id"] = wSF.Id;
                        wDR["Name"] = wSF.Name;
                        wDR["Shape"] = wSF.Shape;
                        // The Size fields are copied one to one. The column names shorten Chamfer
                        // to C and ChamferX1 to ChamferY4 to Cx1 to Cy4, pairing X1 with Y1 and so
                        // on.
                        wDR["Dx"] = wSF.Size.Dx;
                        wDR["Dy"] = wSF.Size.Dy;
                        wDR["Dbase"] = wSF.Size.Dbase;
                        wDR["Depth"] = wSF.Size.Depth;
                        wDR["H1"] = wSF.Size.H1;
                        wDR["H2"] = wSF.Size.H2;
                        wDR["Tx"] = wSF.Size.Tx;
                        wDR["Ty"] = wSF.Size.Ty;
                        wDR["C"] = wSF.Size.Chamfer;
                        wDR["Cx1"] = wSF.Size.ChamferX1;
                        wDR["Cy1"] = wSF.Size.ChamferY1;
                        wDR["Cx2"] = wSF.Size.ChamferX2;
                        wDR["Cy2"] = wSF.Size.ChamferY2;
                        wDR["Cx3"] = wSF.Size.ChamferX3;
                        wDR["Cy3"] = wSF.Size.ChamferY3;
                        wDR["Cx4"] = wSF.Size.ChamferX4;
                        wDR["Cy4"] = wSF.Size.ChamferY4;
                        // As in the slab table, Fc is kept as text. Kt, Kb and Ks are copied as
                        // Single values.
                        wDR["Fc"] = wSF.Fc;
                        wDR["Kt"] = wSF.Kt;
                        wDR["Kb"] = wSF.Kb;
                        wDR["Ks"] = wSF.Ks;
                        // The empty Order matches the slab parent rows, so both parent tables have
                        // the same column meaning.
                        wDR["Order"] = "";
                        wDT.Rows.Add(wDR);
                    }
                }
                // A null footing list gives the full 25-column schema with no rows.
                return wDT;
            }
            catch (Exception ex)
            {
                // The message gets the class name and method name appended, as in the other table
                // builders.
                throw new System.ApplicationException(ex.Message + "(" + this.m_ClassName + ".GetFootingTable)");
            }
            finally
            {
                if (wDC != null) wDC.Dispose();
            }
        }

        /// <summary>
        /// フーチング配筋リストの取得
        /// </summary>
        /// <returns></returns>
        public DataTable GetFootingTableChild()
        {
            // Same column-variable and finally pattern as the other builders.
            DataColumn wDC = null;
            try
            {
                // Each footing adds five rows: four top or bottom X and Y rows, then one side row,
                // with Order "1" to "5".
                DataTable wDT = new DataTable("FootingChild");

                wDC = new DataColumn("Id", System.Type.GetType("System.Int32"));
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("Pos", System.Type.GetType("System.String"));
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("BarShape", System.Type.GetType("System.String"));
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("Bar", System.Type.GetType("System.String"));
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("Strength", System.Type.GetType("System.String"));
                wDT.Columns.Add(wDC);
                // Because of DefaultValue, a new row starts with N at 0 instead of DBNull. Any
                // assignment that is skipped below leaves that 0 in place.
                wDC = new DataColumn("N", System.Type.GetType("System.Int32"));
                wDC.DefaultValue = 0;
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("Height", System.Type.GetType("System.Single"));
                // Height and HookLength rely on this default of 0 whenever the bar-shape test does
                // not assign them.
                wDC.DefaultValue = 0;
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("HookLength", System.Type.GetType("System.Single"));
                wDC.DefaultValue = 0;
                wDT.Columns.Add(wDC);
                wDC = new DataColumn("Pitch", System.Type.GetType("System.Single"));
                wDC.DefaultValue = 0;
                wDT.Columns.Add(wDC);
                // Order has no default. Every row below assigns it.
                wDC = new DataColumn("Order", System.Type.GetType("System.String"));
                wDT.Columns.Add(wDC);
                if (this.m_SecFootings != null)
                {
                    // Two footings give ten rows, with Order "1" to "5" repeated under each Id.
                    for (int i = 0; i < m_SecFootings.Count; i++)
                    {
                        SecFooting wSS = this.m_SecFootings[i];
                        // These are the default position labels for rectangular-type footings.
                        // Triangle and continuous shapes rename the X and Y rows to
                        // main/distribution or main/perimeter directions. The data read is still
                        // the X and Y bar fields.
                        string wTitleX = "X方向上端";
                        string wTitleY = "Y方向上端";
                        string wDTitleX = "X方向下端";
                        string wDTitleY = "Y方向下端";
                        string wTitleS = "側面";
                        // The shape test is an exact string match. For example, "正三角形" gives the
                        // labels "主筋方向上端", "外周上端", "主筋方向下端" and "外周下端", while an unlisted shape
                        // keeps the X and Y labels.
                        if (wSS.Shape == "直角三角形" || wSS.Shape == "連続")
                        {
                            wTitleX = "主筋方向上端";
                            wTitleY = "配力筋方向上端";
                            wDTitleX = "主筋方向下端";
                            wDTitleY = "配力筋方向下端";
                        }
                        else if (wSS.Shape == "正三角形")
                        {
                            wTitleX = "主筋方向上端";
                            wTitleY = "外周上端";
                            wDTitleX = "主筋方向下端";
                            wDTitleY = "外周下端";
                        }

                        // The top X row is Order "1". Its bar shape, bar and strength come from
                        // TopBarShapeX and TopBarX.
                        DataRow wDR = wDT.NewRow();
                        wDR["Id"] = wSS.Id;
                        wDR["Pos"] = wTitleX;
                        wDR["BarShape"] = wSS.Bar.TopBarShapeX;
                        wDR["Bar"] = wSS.Bar.TopBarX.Bar;
                        wDR["Strength"] = wSS.Bar.TopBarX.Strength;
                        // Continuous footings specify the main-direction bars by pitch instead of
                        // count. Exactly one of N or Pitch is set to a real value, and the other
                        // is 0. Only the X rows do this; the Y rows always use a count.
                        if (wSS.Shape != "連続")
                        {
                            // For a footing shape other than "連続", the count is kept and the pitch
                            // is 0. For example, TopBarX.N of 6 gives N 6 and Pitch 0.
                            wDR["N"] = wSS.Bar.TopBarX.N;
                            wDR["Pitch"] = 0;
                        }
                        else
                        {
                            wDR["N"] = 0;
                            wDR["Pitch"] = wSS.Bar.TopBarX.Pitch;
                        }
                        // Height applies to both "Ｃ形" and "コ形" bars, but HookLength applies only
                        // to "Ｃ形". For other shapes both keep the column default of 0.
                        if (wSS.Bar.TopBarShapeX == "Ｃ形" || wSS.Bar.TopBarShapeX == "コ形")
                            wDR["Height"] = wSS.Bar.TopBarHeightX;
                        if (wSS.Bar.TopBarShapeX == "Ｃ形")
                            wDR["HookLength"] = wSS.Bar.TopBarHookLengthX;
                        wDR["Order"] = "1";
                        wDT.Rows.Add(wDR);

                        // The top Y row always stores a count. Pitch is 0 here even for continuous
                        // footings.
                        wDR = wDT.NewRow();
                        wDR["Id"] = wSS.Id;
                        wDR["Pos"] = wTitleY;
                        wDR["BarShape"] = wSS.Bar.TopBarShapeY;
                        wDR["Bar"] = wSS.Bar.TopBarY.Bar;
                        wDR["Strength"] = wSS.Bar.TopBarY.Strength;
                        wDR["N"] = wSS.Bar.TopBarY.N;
                        wDR["Pitch"] = 0;
                        // A "コ形" bar gets TopBarHeightY but keeps a HookLength of 0. A "Ｃ形" bar
                        // gets both values.
                        if (wSS.Bar.TopBarShapeY == "Ｃ形" || wSS.Bar.TopBarShapeY == "コ形")
                            wDR["Height"] = wSS.Bar.TopBarHeightY;
                        if (wSS.Bar.TopBarShapeY == "Ｃ形")
                            wDR["HookLength"] = wSS.Bar.TopBarHookLengthY;
                        wDR["Order"] = "2";
                        wDT.Rows.Add(wDR);

                        // The bottom X row follows the same N or Pitch rule as the top X row.
                        wDR = wDT.NewRow();
                        wDR["Id"] = wSS.Id;
                        wDR["Pos"] = wDTitleX;
                        wDR["BarShape"] = wSS.Bar.BottomBarShapeX;
                        wDR["Bar"] = wSS.Bar.BottomBarX.Bar;
                        wDR["Strength"] = wSS.Bar.BottomBarX.Strength;
                        // N is set here and then overwritten by the branch below, so the value
                        // actually kept depends on the shape test.
                        wDR["N"] = wSS.Bar.BottomBarX.N;
                        if (wSS.Shape != "連続")
                        {
                            wDR["N"] = wSS.Bar.BottomBarX.N;
                            wDR["Pitch"] = 0;
                        }
                        else
                        {
                            wDR["N"] = 0;
                            wDR["Pitch"] = wSS.Bar.BottomBarX.Pitch;
                        }
                        // The same height and hook rule is applied to BottomBarShapeX.
                        if (wSS.Bar.BottomBarShapeX == "Ｃ形" || wSS.Bar.BottomBarShapeX == "コ形")
                            wDR["Height"] = wSS.Bar.BottomBarHeightX;
                        if (wSS.Bar.BottomBarShapeX == "Ｃ形")
                            wDR["HookLength"] = wSS.Bar.BottomBarHookLengthX;
                        wDR["Order"] = "3";
                        wDT.Rows.Add(wDR);

                        // The bottom Y row, like the top Y row, always stores a count with Pitch
                        // 0.
                        wDR = wDT.NewRow();
                        wDR["Id"] = wSS.Id;
                        wDR["Pos"] = wDTitleY;
                        wDR["BarShape"] = wSS.Bar.BottomBarShapeY;
                        wDR["Bar"] = wSS.Bar.BottomBarY.Bar;
                        wDR["Strength"] = wSS.Bar.BottomBarY.Strength;
                        wDR["N"] = wSS.Bar.BottomBarY.N;
                        wDR["Pitch"] = 0;
                        if (wSS.Bar.BottomBarShapeY == "Ｃ形" || wSS.Bar.BottomBarShapeY == "コ形")
                            wDR["Height"] = wSS.Bar.BottomBarHeightY;
                        if (wSS.Bar.BottomBarShapeY == "Ｃ形")
                            wDR["HookLength"] = wSS.Bar.BottomBarHookLengthY;
                        wDR["Order"] = "4";
                        wDT.Rows.Add(wDR);

                        // The side-bar row has no shape. BarShape stays DBNull, and Height and
                        // HookLength are set to 0 explicitly.
                        wDR = wDT.NewRow();
                        // The side row's label "側面" is the same for every footing shape, because
                        // wTitleS is never reassigned.
                        wDR["Id"] = wSS.Id;
                        wDR["Pos"] = wTitleS;
                        wDR["Bar"] = wSS.Bar.MidBar.Bar;
                        wDR["Strength"] = wSS.Bar.MidBar.Strength;
                        wDR["N"] = wSS.Bar.MidBar.N;
                        wDR["Pitch"] = 0;
                        wDR["Height"] = 0;
                        wDR["HookLength"] = 0;
                        wDR["Order"] = "5";
                        wDT.Rows.Add(wDR);
                    }
                }
                // When m_SecFootings is null, the returned table has the schema and no rows.
                return wDT;
            }
            catch (Exception ex)
            {
                // The same wrapping applies, tagged with this method's name.
                throw new System.ApplicationException(ex.Message + "(" + this.m_ClassName + ".GetFootingTableChild)");
            }
            finally
            {
                if (wDC != null) wDC.Dispose();
            }
        }
        /// <summary>
        /// Collects the points on a layer whose name contains "Column_" and whose section Id equals
        /// id. The match is a substring test, so any layer name containing that text qualifies. The
        /// result is empty if none match, and the order follows dp.Points.
        /// </summary>
        public List<PointObject> GetSameColumns(DrawingPanel dp , int id)
        {
            // Any exception from the loop, including a null Layer, dp or Points, is rewrapped with
            // only its message. Unlike the table builders, no method name is added.
            try
            {
                List<PointObject> wPL = new List<PointObject>();
                // Every point is scanned, with no early exit, so all matching points are returned.
                for(int i=0; i<dp.Points.Count; i++)
                {
                    // IndexOf with a single string argument is case-sensitive, so a layer named
                    // with "column_" in lower case does not match.
                    if(dp.Points[i].Layer.IndexOf("Column_") != -1)
                    {
                        PointObject wPO = dp.Points[i];
                        // If GetSecColumn returns null for a point, the Id access throws. That
                        // exception is rethrown as an ApplicationException with the message only.
                        SecColumn wSC = GetSecColumn(wPO);
                        // A point whose section has a different Id is skipped. The list can hold
                        // many points for one Id.
                        if(wSC.Id == id)
                            wPL.Add(wPO);
                    }
                }
                return wPL;
            }
            catch(Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// Same search as GetSameColumns, applied to lines on layers containing "Beam_" and matched
        /// by beam section Id.
        /// </summary>
        public List<LineObject> GetSameBeams(DrawingPanel dp , int id)
        {
            try
            {
                List<LineObject> wPL = new List<LineObject>();
                // Only dp.Lines is scanned here. Points and polygons are not looked at.
                for(int i=0; i<dp.Lines.Count; i++)
                {
                    if(dp.Lines[i].Layer.IndexOf("Beam_") != -1)
                    {
                        LineObject wLO = dp.Lines[i];
                        // The section comes from GetSecBeam, and its Id is compared with the
                        // requested id.
                        SecBeam wSB = GetSecBeam(wLO);
                        if(wSB.Id == id)
                            wPL.Add(wLO);
                    }
                }
                return wPL;
            }
            catch(Exception ex)
            {
                // The exception is rewrapped with its message only, as in GetSameColumns.
                throw new System.ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Same search applied to lines on layers containing "Wall_" and matched by wall section
        /// Id. Beams and walls share dp.Lines, and the layer text is what separates them.
        /// </summary>
        public List<LineObject> GetSameWalls(DrawingPanel dp , int id)
        {
            try
            {
                List<LineObject> wPL = new List<LineObject>();
                for(int i=0; i<dp.Lines.Count; i++)
                {
                    // A line whose layer name contains both "Beam_" and "Wall_" would pass both
                    // filters, so it could appear in GetSameBeams and GetSameWalls alike.
                    if(dp.Lines[i].Layer.IndexOf("Wall_") != -1)
                    {
                        LineObject wLO = dp.Lines[i];
                        // A null result from GetSecWall makes the Id access throw, and the catch
                        // block below wraps that exception.
                        SecWall wSW = GetSecWall(wLO);
                        if (wSW.Id == id)
                            wPL.Add(wLO);
                    }
                }
                return wPL;
            }
            catch (Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// Same search applied to polygons on layers containing "Slab_" and matched by slab section
        /// Id.
        /// </summary>
        public List<PolygonObject> GetSameSlabs(DrawingPanel dp , int id)
        {
            try
            {
                List<PolygonObject> wPL = new List<PolygonObject>();
                for(int i=0; i<dp.Polygons.Count; i++)
                {
                    // Only polygons are scanned. Slab sections are matched through GetSecSlab.
                    if(dp.Polygons[i].Layer.IndexOf("Slab_") != -1)
                    {
                        PolygonObject wLO = dp.Polygons[i];
                        // The Id comparison is an exact int equality, the same as in the other
                        // GetSame methods.
                        SecSlab wSS = GetSecSlab(wLO);
                        if(wSS.Id == id)
                            wPL.Add(wLO);
                    }
                }
                return wPL;
            }
            catch(Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// Same search applied to polygons on layers containing "Footing", with no trailing
        /// underscore, and matched by footing section Id. Slabs and footings share dp.Polygons.
        /// </summary>
        public List<PolygonObject> GetSameFootings(DrawingPanel dp , int id)
        {
            try
            {
                List<PolygonObject> wPL = new List<PolygonObject>();
                for(int i=0; i<dp.Polygons.Count; i++)
                {
                    // The filter text has no underscore, so any layer name containing "Footing" at
                    // any position passes to GetSecFooting.
                    if(dp.Polygons[i].Layer.IndexOf("Footing") != -1)
                    {
                        PolygonObject wLO = dp.Polygons[i];
                        // When no polygon matches, the returned list is empty rather than null.
                        SecFooting wSF = GetSecFooting(wLO);
                        if(wSF.Id == id)
                            wPL.Add(wLO);
                    }
                }
                return wPL;
            }
            catch(Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// Reports whether a slab's bars are the same in every zone, so that its layout could be
        /// simplified. For the "標準" form all eight positions (short and long direction, upper and
        /// lower) of the edge bars must equal both the end and the center bars. For "1方向2分割" only
        /// the short-direction upper and lower base bars are compared with the tip bars. Any other
        /// form always returns false. Comparison goes through Equals on the bar objects, so its
        /// meaning depends on how those types define equality.
        /// </summary>
        public bool IsPossibleChangeSlab(SecSlab sb)
        {
            try
            {
                // BarForm picks which zones are compared. The zone objects are not read for forms
                // that reach neither branch.
                if (sb.BarForm == "標準")
                {
                    // The standard form needs all eight positions to match. For example, if every
                    // BarEdge position equals the end and center bars except LLower against
                    // BarCenter, the result is false.
                    if (sb.BarEdge.SUpper.Equals(sb.BarEnd.SUpper) && sb.BarEdge.SUpper.Equals(sb.BarCenter.SUpper) && sb.BarEdge.SLower.Equals(sb.BarEnd.SLower)
                        && sb.BarEdge.SLower.Equals(sb.BarCenter.SLower) && sb.BarEdge.LUpper.Equals(sb.BarEnd.LUpper) && sb.BarEdge.LUpper.Equals(sb.BarCenter.LUpper)
                        && sb.BarEdge.LLower.Equals(sb.BarEnd.LLower) && sb.BarEdge.LLower.Equals(sb.BarCenter.LLower))
                        return true;
                }
                else if (sb.BarForm == "1方向2分割")
                {
                    // Only the short-direction bars are compared here; the transverse bars of this
                    // form have a single zone and so are not compared.
                    if (sb.BarBase.SUpper.Equals(sb.BarTip.SUpper) && sb.BarBase.SLower.Equals(sb.BarTip.SLower))
                        return true;
                }
                // Reached when the bar form is not one of the two handled forms, or when any
                // compared pair differs.
                return false;
            }
            catch (Exception ex)
            {
                // A null sb or null bar zone throws inside the try. It is rewrapped as an
                // ApplicationException carrying only the original message.
                throw new System.ApplicationException(ex.Message);
            }
        }

    }                
}
