// Ignore Spelling: Dxf

using System;
using System.Collections.Generic;
using System.Windows.Forms;

using SYRALIO;

namespace RCD
{
    public partial class frmDesigner : Form
    {
        /// <summary>
        /// The separator and the three recent-file items below are made visible only by
        /// UpdateRecentFileMenu. That method fills at most three entries, so the items cover up to
        /// the three most recent paths.
        /// </summary>
        private ToolStripSeparator mnuSep1;
        private ToolStripMenuItem mnuRecentFile0;
        private ToolStripMenuItem mnuRecentFile1;
        private ToolStripMenuItem mnuRecentFile2;

        /// <summary>
        /// Drawing panel whose Points, Lines and Polygons collections NormalizeJoint walks and
        /// edits in place. Every joint query on m_Rcd is given this panel, so the queries see the
        /// edits made by earlier passes.
        /// </summary>
        private DrawingPanel dp = new DrawingPanel();
        /// <summary>
        /// Supplies the recent-file list, the joint lookups between columns, beams, walls, footings
        /// and slabs, the beam section data and the level strings used throughout this class.
        /// </summary>
        private Rcd m_Rcd;
        /// <summary>
        /// Child editor forms. A null field means the form is not open. CloseForms closes whichever
        /// of the element forms are set, but it does not reset these fields to null.
        /// </summary>
        private frmElevation m_FormElevation = null;
        private frmColumn m_FormColumn = null;
        private frmBeam m_FormBeam = null;
        private frmWall m_FormWall = null;
        private frmSlab m_FormSlab = null;
        private frmFooting m_FormFooting = null;
        private frm3D m_Form3D = null;
        private string m_FileName = string.Empty;           // 開いているｼﾞｮﾌﾞﾌｧｲﾙ
        private string m_UndoFileName = string.Empty;       // Undo用ﾌｧｲﾙ
        private bool m_WallOutIn = false;                   // 壁内外指示中
        private bool m_ChangeFloor = false;                 // 階変更中
        private SelectedModeEnum m_Mode = SelectedModeEnum.Neutral;
        private string m_Layer = string.Empty;              // 選択中のﾚｲﾔ
        private float m_PrevX = 0f;                         // 前回の移動・複写距離
        private float m_PrevY = 0f;

        #region [ Event Handlers ] //////////////////////////////////////////////////////////////

        /// <summary>
        /// Closes every open element editor except the one passed in. Passing null closes all of
        /// them. m_Form3D is not touched here. For example, CloseForms(m_FormBeam) closes the
        /// elevation, column, wall, slab and footing forms and leaves the beam form open.
        /// </summary>
        private void CloseForms(Form frm)
        {
            // Each test has two cases. With frm null, the first clause closes any form that is
            // set. With frm not null, the second clause closes a set form only when Equals says it
            // differs from frm. The first clause's null check on frm is what stops frm.Equals from
            // being called on null.
            if ((frm == null && m_FormElevation != null)
                || (m_FormElevation != null && !frm.Equals(m_FormElevation)))
                m_FormElevation.Close();
            if ((frm == null && m_FormColumn != null)
                || (m_FormColumn != null && !frm.Equals(m_FormColumn)))
                m_FormColumn.Close();
            if ((frm == null && m_FormBeam != null)
                || (m_FormBeam != null && !frm.Equals(m_FormBeam)))
                m_FormBeam.Close();
            if ((frm == null && m_FormWall != null)
                || (m_FormWall != null && !frm.Equals(m_FormWall)))
                m_FormWall.Close();
            if ((frm == null && m_FormSlab != null)
                || (m_FormSlab != null && !frm.Equals(m_FormSlab)))
                m_FormSlab.Close();
            if ((frm == null && m_FormFooting != null)
                || (m_FormFooting != null && !frm.Equals(m_FormFooting)))
                m_FormFooting.Close();
        }

        /// <summary>
        /// Shows up to three recent files, reading m_Rcd.RecentFiles from its end so the last entry
        /// in the list comes first. Each item's Text is the name without its extension and its Tag
        /// is the full path. This method only ever makes items visible and never hides them, so
        /// items shown earlier stay as they were when the list shrinks.
        /// </summary>
        private void UpdateRecentFileMenu()
        {
            List<string> names = null;

            try
            {
                names = m_Rcd.RecentFiles;
                // Worked example: with names [a, b, c, d], item 0 shows d, item 1 shows c and item
                // 2 shows b, while a is not shown. With a single name, only the separator and item
                // 0 are made visible. An empty list changes nothing.
                if (names.Count > 0)
                {
                    mnuSep1.Visible = true;
                    mnuRecentFile0.Visible = true;
                    mnuRecentFile0.Text = Rcd.GetFileNameWithoutExt(names[names.Count - 1]);
                    mnuRecentFile0.Tag = names[names.Count - 1];
                }
                if (names.Count > 1)
                {
                    mnuRecentFile1.Visible = true;
                    mnuRecentFile1.Text = Rcd.GetFileNameWithoutExt(names[names.Count - 2]);
                    mnuRecentFile1.Tag = names[names.Count - 2];
                }
                if (names.Count > 2)
                {
                    mnuRecentFile2.Visible = true;
                    mnuRecentFile2.Text = Rcd.GetFileNameWithoutExt(names[names.Count - 3]);
                    mnuRecentFile2.Tag = names[names.Count - 3];
                }

            }
            catch (Exception ex)
            {
                // Any failure, including a null list, is rethrown as an ApplicationException that
                // carries only the message. The original exception type and stack trace are not
                // kept.
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                // Clearing the local reference has no effect on m_Rcd's list itself.
                names = null;
            }
        }

        #endregion

        #region [ Public ] //////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Normalize the bottom of columns depending on the joint with beams 
        /// and normalize the top of the beam depending on the joint with columns or beams
        /// </summary>
        private void NormalizeJoint()
        {
            // Runs four passes in a fixed order: column EZ values, then column SZ values, then
            // beam and wall ends along with wall levels, then slab outlines. The second pass
            // copies the EZ of a joined column, which the first pass has already rewritten. Later
            // passes query joints on the panel after the earlier passes have edited it, so
            // reordering the passes changes the results.
            try
            {
                #region --> Get normal column bottom level

                // Columns are picked out only by a layer name that contains "Column_". All other
                // points are skipped. The same test is used again in the second pass.
                for (int i = 0; i < dp.Points.Count; i++)
                {
                    if (dp.Points[i].Layer.IndexOf("Column_") != -1)
                    {
                        PointObject col = dp.Points[i];
                        // When a beam joint is found with the false flag, EZ becomes the beam's SZ
                        // minus the beam height. The height is the second part of the Size string
                        // split on 'x'. Worked example: SZ 3000 with Size "300x600" gives EZ =
                        // 3000 - 600 = 2400.
                        LineObject beam = m_Rcd.GetColumnJointBeam(dp, col, false);

                        if (beam != null)
                        {
                            float beamZ = Convert.ToSingle(beam.Info["SZ"]);
                            // The Size value must contain an 'x' followed by a number. Otherwise
                            // the index or the conversion fails, and the error surfaces as the
                            // ApplicationException at the end of the method.
                            string[] strSize = beam.Info["Size"].ToString().Split('x');
                            float beamH = Convert.ToSingle(strSize[1]);

                            col.Info.Set("EZ", beamZ - beamH);
                        }
                        else
                        {
                            float colZ = Convert.ToSingle(col.Info["EZ"]);
                            float topBeamZ = -9999f;
                            List<LineObject> beams = m_Rcd.GetBeamsJointColumn(dp, col);

                            for (int j = 0; j < beams.Count; j++)
                            {
                                LineObject b = beams[j];
                                float beamZ = Convert.ToSingle(b.Info["SZ"]);
                                // Only beams whose SZ lies within 1000 of the column's current EZ
                                // are considered, and of those the highest SZ wins. Worked
                                // example: EZ 2950 with beams at 3000 and 3900 leaves only 3000 in
                                // range, so EZ becomes 3000. If no beam qualifies, EZ is written
                                // back with its own value, converted to float.
                                if (Math.Abs(colZ - beamZ) < 1000.0)
                                {
                                    if (beamZ > topBeamZ)
                                        topBeamZ = beamZ;
                                }
                            }

                            if (topBeamZ > -9999f)
                                colZ = topBeamZ;

                            col.Info.Set("EZ", colZ);
                        }
                    }
                }
                #endregion

                #region --> Get normal column top level

                for (int i = 0; i < dp.Points.Count; i++)
                {
                    if (dp.Points[i].Layer.IndexOf("Column_") != -1)
                    {
                        PointObject col = dp.Points[i];

                        // top joint with column
                        PointObject topCol = m_Rcd.GetColumnJointColumn(dp, col, true);
                        // A column found with the true flag supplies its EZ, already normalized by
                        // the first pass, as this column's SZ. When this check succeeds, the
                        // footing and beam checks are not tried.
                        if (topCol != null)
                        {
                            float topColZ = Convert.ToSingle(topCol.Info["EZ"]);
                            col.Info.Set("SZ", topColZ);
                        }
                        else
                        {
                            // joint with footing
                            PolygonObject foot = m_Rcd.GetColumnJointFooting(dp, col);

                            // A footing joint is checked before a top beam joint. Worked example:
                            // BottomLevel -1500 and H 500 give SZ = -1000. If the footing lacks
                            // either key, SZ stays unchanged and the beam check is not tried
                            // either.
                            if (foot != null)
                            {
                                if (foot.Info.ContainsKey("BottomLevel") && foot.Info.ContainsKey("H"))
                                {
                                    float footZ = Convert.ToSingle(foot.Info["BottomLevel"]);
                                    float footH = Convert.ToSingle(foot.Info["H"]);
                                    float topZ = footZ + footH;

                                    col.Info.Set("SZ", topZ);
                                }
                            }
                            else
                            {
                                // top joint with beam
                                LineObject topBeam = m_Rcd.GetColumnJointBeam(dp, col, true);
                                // The beam's SZ is copied to the column only when that key exists.
                                // Otherwise the column's SZ is left as it was.
                                if (topBeam != null && topBeam.Info.ContainsKey("SZ"))
                                {
                                    float topBeamZ = Convert.ToSingle(topBeam.Info["SZ"]);

                                    col.Info.Set("SZ", topBeamZ);
                                }
                            }
                        }
                    }
                }
                #endregion

                #region --> Normalize beam length and set the top and bottom level

                // Walks the lines, treating a layer containing "Beam_" as a beam and one
                // containing "Wall_" as a wall. The beam test comes first, so a layer name that
                // contains both is handled as a beam. Lines on any other layer are skipped.
                for (int i = 0; i < dp.Lines.Count; i++)
                {
                    if (dp.Lines[i].Layer.IndexOf("Beam_") != -1)
                    {
                        LineObject beam = dp.Lines[i];
                        // The section is used only for IsCanti, which decides whether a beam
                        // ending on another beam stops at the near face or at the opposite face.
                        SecBeam sec = m_Rcd.GetSecBeam(beam);

                        #region [ Right Adjust Position ] ///////////////////////////////////////////////////

                        // With the true flag, the beam end near beam.Right is trimmed to a column.
                        // The column becomes a polygon, and among its sides not parallel to the
                        // beam, the side nearest beam.Right is chosen. The crossing of the beam
                        // line with that side is stored in beam.Bottom.
                        PointObject col = m_Rcd.GetBeamJointColumn(dp, beam, true);
                        if (col != null)
                        {
                            PolygonObject poly = col.ToPolygonObject();
                            // The search starts at 99999, so any side closer than that replaces
                            // the current choice.
                            float dist = 99999f;
                            LineObject sideLine = null;

                            for (int j = 0; j < poly.Side.Length; j++)
                            {
                                if (!poly.Side[j].IsParallel(beam))
                                {
                                    float distance = DrawingPanel.GetDistanceFromPtoL(beam.Right, poly.Side[j]);
                                    if (distance < dist)
                                    {
                                        sideLine = poly.Side[j];
                                        dist = distance;
                                    }
                                }
                            }

                            System.Drawing.PointF cp = sideLine.GetCrossPoint(beam, true);
                            beam.Bottom = cp;
                        }
                        else
                        {
                            // With no column at this end, only the first beam joined here is used,
                            // even when the lookup returns several.
                            List<LineObject> beams = m_Rcd.GetBeamJointBeam(dp, beam, true);

                            if (beams.Count > 0)
                            {
                                LineObject lineBeam = beams[0];
                                // The neighbour beam is turned into a polygon with argument 0.
                                // Sides whose length does not exceed the neighbour's Thickness are
                                // skipped, so the nearest-side search runs only over sides longer
                                // than the beam width.
                                PolygonObject polyBeam = lineBeam.ToPolygonObject(0f);
                                float dist = 99999f;
                                LineObject smallestSide = null;

                                for (int j = 0; j < polyBeam.Side.Length; j++)
                                {
                                    if (polyBeam.Side[j].GetLength() > lineBeam.Thickness)
                                    {
                                        float distance = DrawingPanel.GetDistanceFromPtoL(beam.Right, polyBeam.Side[j]);
                                        if (distance < dist)
                                        {
                                            smallestSide = polyBeam.Side[j];
                                            dist = distance;
                                        }
                                    }
                                }

                                if (smallestSide != null)
                                {
                                    // A beam that is not a cantilever ends where it crosses the
                                    // nearest long side of the neighbour. A cantilever instead
                                    // ends on a side parallel to that nearest side but not
                                    // matching it, which carries the beam end across the
                                    // neighbour.
                                    if (!sec.IsCanti)
                                    {
                                        System.Drawing.PointF cp = smallestSide.GetCrossPoint(beam, true);

                                        // A crossing point is accepted only if both coordinates
                                        // lie strictly between -999999 and 999999. Otherwise this
                                        // end of the beam keeps its position.
                                        if (-999999f < cp.X && cp.X < 999999f
                                            && -999999f < cp.Y && cp.Y < 999999f)
                                        {
                                            beam.Bottom = cp;
                                        }
                                    }
                                    else
                                    {
                                        // The loop stops at the first parallel, non-matching side
                                        // whose crossing passes the range check. If none passes,
                                        // the end is left unchanged.
                                        for (int j = 0; j < polyBeam.Side.Length; j++)
                                        {
                                            if (!polyBeam.Side[j].IsMatch(smallestSide) && polyBeam.Side[j].IsParallel(smallestSide))
                                            {
                                                LineObject sideLine = polyBeam.Side[j];
                                                System.Drawing.PointF cp = sideLine.GetCrossPoint(beam, true);

                                                if (-999999f < cp.X && cp.X < 999999f
                                                    && -999999f < cp.Y && cp.Y < 999999f)
                                                {
                                                    beam.Bottom = cp;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        #endregion

                        #region [ Left Adjust Position ] ////////////////////////////////////////////////////

                        // The left end mirrors the right end. Distances are measured from
                        // beam.Left and the result is written to beam.Top. Here the column
                        // crossing also has to pass the range check before it is applied.
                        col = m_Rcd.GetBeamJointColumn(dp, beam, false);
                        if (col != null)
                        {
                            PolygonObject poly = col.ToPolygonObject();
                            float dist = 99999f;
                            LineObject sideLine = null;

                            for (int j = 0; j < poly.Side.Length; j++)
                            {
                                if (!poly.Side[j].IsParallel(beam))
                                {
                                    float distance = DrawingPanel.GetDistanceFromPtoL(beam.Left, poly.Side[j]);
                                    if (distance < dist)
                                    {
                                        sideLine = poly.Side[j];
                                        dist = distance;
                                    }
                                }
                            }

                            System.Drawing.PointF cp = sideLine.GetCrossPoint(beam, true);

                            if (-999999f < cp.X && cp.X < 999999f
                                && -999999f < cp.Y && cp.Y < 999999f)
                            {
                                beam.Top = cp;
                            }
                        }
                        else
                        {
                            // This mirrors the right-end search over joined beams, using beam.Left
                            // and writing to beam.Top.
                            List<LineObject> beams = m_Rcd.GetBeamJointBeam(dp, beam, false);

                            if (beams.Count > 0)
                            {
                                LineObject lineBeam = beams[0];
                                PolygonObject polyBeam = lineBeam.ToPolygonObject(0f);
                                float dist = 99999f;
                                LineObject smallestSide = null;

                                for (int j = 0; j < polyBeam.Side.Length; j++)
                                {
                                    if (polyBeam.Side[j].GetLength() > lineBeam.Thickness)
                                    {
                                        float distance = DrawingPanel.GetDistanceFromPtoL(beam.Left, polyBeam.Side[j]);
                                        if (distance < dist)
                                        {
                                            smallestSide = polyBeam.Side[j];
                                            dist = distance;
                                        }
                                    }
                                }

                                if (smallestSide != null)
                                {
                                    // The same cantilever rule applies as at the right end: the
                                    // near face for ordinary beams and the opposite parallel face
                                    // for cantilevers.
                                    if (!sec.IsCanti)
                                    {
                                        System.Drawing.PointF cp = smallestSide.GetCrossPoint(beam, true);

                                        if (-999999f < cp.X && cp.X < 999999f
                                            && -999999f < cp.Y && cp.Y < 999999f)
                                        {
                                            beam.Top = cp;
                                        }
                                    }
                                    else
                                    {
                                        for (int j = 0; j < polyBeam.Side.Length; j++)
                                        {
                                            if (!polyBeam.Side[j].IsMatch(smallestSide) && polyBeam.Side[j].IsParallel(smallestSide))
                                            {
                                                LineObject sideLine = polyBeam.Side[j];
                                                System.Drawing.PointF cp = sideLine.GetCrossPoint(beam, true);

                                                if (-999999f < cp.X && cp.X < 999999f
                                                    && -999999f < cp.Y && cp.Y < 999999f)
                                                {
                                                    beam.Top = cp;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                    }
                    else if (dp.Lines[i].Layer.IndexOf("Wall_") != -1)
                    {
                        // lower extend position of wall depending on the joint
                        LineObject wall = dp.Lines[i];

                        // This is the wall end searched with the true flag. Unlike the beam case,
                        // every column side is a candidate, parallel or not, and the side nearest
                        // wall.Top is chosen. The crossing is then stored in wall.Bottom.
                        PointObject col = m_Rcd.GetWallJointColumn(dp, wall, true);

                        #region [ Top Joint With Column ] ////////////////////////////////////////////////////

                        if (col != null)
                        {
                            PolygonObject poly = col.ToPolygonObject();
                            float dist = 99999f;
                            LineObject sideLine = null;

                            for (int j = 0; j < poly.Side.Length; j++)
                            {
                                float distance = DrawingPanel.GetDistanceFromPtoL(wall.Top, poly.Side[j]);

                                if (distance < dist)
                                {
                                    sideLine = poly.Side[j];
                                    dist = distance;
                                }
                            }

                            float len = 0f;
                            // len stays 0 when the crossing fails the range check, which leaves
                            // both the wall and its openings untouched.
                            System.Drawing.PointF cp = sideLine.GetCrossPoint(wall, true);

                            if (-999999f < cp.X && cp.X < 999999f
                                && -999999f < cp.Y && cp.Y < 999999f)
                            {
                                // The extended length is computed before wall.Bottom is moved, so
                                // it measures the change against the old end.
                                len = wall.GetExtendedLength(true, cp);
                                wall.Bottom = cp;
                            }

                            // When the wall end moved, each opening's Start is shifted by the same
                            // len. The first number inside the opening's Tag is shifted by len as
                            // well.
                            if (len != 0f)
                            {
                                for (int j = 0; j < wall.Opens.Count; j++)
                                {
                                    OpenObject open = wall.Opens[j];

                                    open.Start += len;

                                    /// re-adjust open position
                                    string[] tags = open.Tag.Split('|');
                                    // The Tag is read as five '|'-separated fields. The second
                                    // field holds five comma-separated numbers, and its first
                                    // number gets len added. Worked example: "1200,0,900,600,2100"
                                    // with len 150 becomes "1350,0,900,600,2100". The numbers are
                                    // written back with float.ToString, which follows the current
                                    // culture.
                                    if (tags.Length == 5)
                                    {
                                        string[] p = tags[1].Split(',');
                                        float z = Convert.ToSingle(p[0]);
                                        z += len;
                                        tags[1] = z.ToString() + ',' + p[1] + ',' + p[2] + ',' + p[3] + ',' + p[4];
                                    }
                                    // The Tag is rebuilt from the five fields whether or not the
                                    // second field was changed.
                                    open.Tag = tags[0] + '|' + tags[1] + '|' + tags[2] + '|' + tags[3] + '|' + tags[4];
                                }
                            }
                        }
                        else
                        {
                            // With no column at this end, the joined walls are searched instead.
                            // The first wall whose Start or End lies within its own Thickness of
                            // wall.Bottom is taken as the neighbour.
                            List<LineObject> walls = m_Rcd.GetWallJointWall(dp, wall, true);

                            if (walls.Count > 0)
                            {
                                LineObject neighborWall = null;
                                for (int j = 0; j < walls.Count; j++)
                                {
                                    LineObject w = walls[j];
                                    float dist = DrawingPanel.GetDistanceFromPtoP(wall.Bottom, w.Start);
                                    if (dist < w.Thickness)
                                    {
                                        neighborWall = w;
                                        break;
                                    }
                                    dist = DrawingPanel.GetDistanceFromPtoP(wall.Bottom, w.End);
                                    if (dist < w.Thickness)
                                    {
                                        neighborWall = w;
                                        break;
                                    }
                                }

                                if (neighborWall != null)
                                {
                                    // For a neighbour that touches this end, a horizontal wall's
                                    // Left X becomes the neighbour's Sx minus half its Thickness,
                                    // and a vertical wall's Bottom Y becomes the neighbour's Sy
                                    // plus half its Thickness. Worked example: Sx 5000 and
                                    // Thickness 200 give X = 4900.
                                    if (wall.IsHorizontal)
                                        wall.Left = new System.Drawing.PointF(neighborWall.Sx - (neighborWall.Thickness / 2.0f), wall.Sy);
                                    else
                                        wall.Bottom = new System.Drawing.PointF(wall.Sx, neighborWall.Sy + (neighborWall.Thickness / 2.0f));
                                }
                                else
                                {
                                    // When no neighbour end is close enough, the first joined wall
                                    // is used. For a horizontal wall the sign flips to plus half
                                    // the Thickness, while a vertical wall uses the same rule as
                                    // above.
                                    neighborWall = walls[0];

                                    if (wall.IsHorizontal)
                                        wall.Left = new System.Drawing.PointF(neighborWall.Sx + (neighborWall.Thickness / 2.0f), wall.Sy);
                                    else
                                        wall.Bottom = new System.Drawing.PointF(wall.Sx, neighborWall.Sy + (neighborWall.Thickness / 2.0f));
                                }
                            }
                        }
                        #endregion

                        #region [ Bottom Joint With Column ] /////////////////////////////////////////////////

                        // The other end is searched with the false flag. The column side nearest
                        // wall.Bottom is chosen and the range-checked crossing goes to wall.Top.
                        // Openings are not shifted at this end.
                        col = m_Rcd.GetWallJointColumn(dp, wall, false);

                        if (col != null)
                        {
                            PolygonObject poly = col.ToPolygonObject();
                            float dist = 99999f;
                            LineObject sideLine = null;

                            for (int j = 0; j < poly.Side.Length; j++)
                            {
                                float distance = DrawingPanel.GetDistanceFromPtoL(wall.Bottom, poly.Side[j]);

                                if (distance < dist)
                                {
                                    sideLine = poly.Side[j];
                                    dist = distance;
                                }
                            }

                            System.Drawing.PointF cp = sideLine.GetCrossPoint(wall, true);

                            if (-999999f < cp.X && cp.X < 999999f
                                && -999999f < cp.Y && cp.Y < 999999f)
                            {
                                wall.Top = cp;
                            }
                        }
                        else
                        {
                            // This mirrors the neighbour-wall search above, measured from
                            // wall.Top. It writes wall.Right for horizontal walls and wall.Top for
                            // vertical ones.
                            List<LineObject> walls = m_Rcd.GetWallJointWall(dp, wall, false);

                            if (walls.Count > 0)
                            {
                                LineObject neighborWall = null;
                                for (int j = 0; j < walls.Count; j++)
                                {
                                    LineObject w = walls[j];
                                    float dist = DrawingPanel.GetDistanceFromPtoP(wall.Top, w.Start);
                                    if (dist < w.Thickness)
                                    {
                                        neighborWall = w;
                                        break;
                                    }
                                    dist = DrawingPanel.GetDistanceFromPtoP(wall.Top, w.End);
                                    if (dist < w.Thickness)
                                    {
                                        neighborWall = w;
                                        break;
                                    }
                                }

                                if (neighborWall != null)
                                {
                                    // A touching neighbour gives Sx plus half its Thickness for
                                    // Right, or Sy minus half for Top. The fallback to the first
                                    // joined wall flips the horizontal sign to minus.
                                    if (wall.IsHorizontal)
                                        wall.Right = new System.Drawing.PointF(neighborWall.Sx + (neighborWall.Thickness / 2.0f), wall.Sy);
                                    else
                                        wall.Top = new System.Drawing.PointF(wall.Sx, neighborWall.Sy - (neighborWall.Thickness / 2.0f));
                                }
                                else
                                {
                                    neighborWall = walls[0];

                                    if (wall.IsHorizontal)
                                        wall.Right = new System.Drawing.PointF(neighborWall.Sx - (neighborWall.Thickness / 2.0f), wall.Sy);
                                    else
                                        wall.Top = new System.Drawing.PointF(wall.Sx, neighborWall.Sy - (neighborWall.Thickness / 2.0f));
                                }
                            }
                        }
                        #endregion

                        #region [ Top Joint With Beam ] //////////////////////////////////////////////////////

                        // When beams are joined on the true side, Z0 and Z1 take the first beam's
                        // SZ, and BottomLevel takes the level string for it. The old Z0 is read
                        // before it is overwritten, because the opening shift depends on it.
                        List<LineObject> topBeams = m_Rcd.GetWallJointBeams(dp, wall, true);

                        if (topBeams.Count > 0)
                        {
                            float wBaseZ = Convert.ToSingle(wall.Info["Z0"]);
                            LineObject beam = topBeams[0];
                            float bParamZ = Convert.ToSingle(beam.Info["SZ"]);

                            wall.Info.Set("Z0", bParamZ);
                            wall.Info.Set("Z1", bParamZ);

                            wall.Info.Set("BottomLevel", m_Rcd.GetLevelString(bParamZ));

                            // dLen is the old Z0 minus the new one, and it is added to the third
                            // number of each opening's Tag. Worked example: old Z0 0 and beam SZ
                            // -200 give dLen 200, so a third value of 900 becomes 1100.
                            float dLen = wBaseZ - bParamZ;
                            if (dLen != 0f)
                            {
                                for (int j = 0; j < wall.Opens.Count; j++)
                                {
                                    OpenObject open = wall.Opens[j];

                                    /// re-adjust open position
                                    string[] tags = open.Tag.Split('|');
                                    if (tags.Length == 5)
                                    {
                                        string[] p = tags[1].Split(',');
                                        float z = Convert.ToSingle(p[2]);
                                        z += dLen;
                                        tags[1] = p[0] + ',' + p[1] + "," + z.ToString() + ',' + p[3] + ',' + p[4];
                                    }
                                    open.Tag = tags[0] + '|' + tags[1] + '|' + tags[2] + '|' + tags[3] + '|' + tags[4];
                                }
                            }
                        }
                        #endregion

                        #region [ Bottom Joint With Beam ] ///////////////////////////////////////////////////

                        // When beams are joined on the false side, Z2, Z3 and TopLevel are set to
                        // the first beam's SZ minus its height. Worked example: SZ 3000 with Size
                        // "300x600" gives 2400.
                        List<LineObject> bottomBeams = m_Rcd.GetWallJointBeams(dp, wall, false);

                        if (bottomBeams.Count > 0)
                        {
                            LineObject beam = bottomBeams[0];
                            string[] strSize = beam.Info["Size"].ToString().Split('x');
                            float beamH = Convert.ToSingle(strSize[1]);
                            float beamZ = Convert.ToSingle(beam.Info["SZ"]);

                            wall.Info.Set("Z2", beamZ - beamH);
                            wall.Info.Set("Z3", beamZ - beamH);

                            wall.Info.Set("TopLevel", m_Rcd.GetLevelString(beamZ - beamH));
                        }
                        #endregion
                    }
                }
                #endregion

                #region --> Slab

                // Slabs are polygons whose layer contains "Slab_". Each slab edge starts as the
                // slab's own side and may be replaced by a long side of the first beam joined on
                // that compass side.
                for (int i = 0; i < dp.Polygons.Count; i++)
                {
                    if (dp.Polygons[i].Layer.IndexOf("Slab_") != -1)
                    {
                        PolygonObject slab = dp.Polygons[i];

                        // These four lines hold the candidate edges. The slab itself is changed
                        // only at the end, and only if one of them was replaced.
                        LineObject north = slab.Top;
                        LineObject south = slab.Bottom;
                        LineObject east = slab.Right;
                        LineObject west = slab.Left;

                        #region [ North Edge ] //////////////////////////////////////////////////

                        List<LineObject> northBeams = m_Rcd.GetSlabJointBeams(dp, slab, "North");
                        // The north candidate is the long beam side nearest slab.Bottom, measured
                        // line to line. The null check on slab.Bottom keeps the distance call from
                        // receiving a missing edge.
                        if (northBeams.Count > 0 && slab.Bottom!=null)
                        {
                            LineObject beam = northBeams[0];
                            PolygonObject polyBeam = beam.ToPolygonObject(0f);
                            float dist = 99999f;
                            for (int j = 0; j < polyBeam.Side.Length; j++)
                            {
                                if (polyBeam.Side[j].GetLength() > beam.Thickness)
                                {
                                    float distance = DrawingPanel.GetDistanceFromLtoL(slab.Bottom, polyBeam.Side[j]);
                                    if (distance < dist)
                                    {
                                        north = polyBeam.Side[j];
                                        dist = distance;
                                    }
                                }
                            }
                        }

                        #endregion

                        #region [ South Edge ] //////////////////////////////////////////////////

                        List<LineObject> southBeams = m_Rcd.GetSlabJointBeams(dp, slab, "South");

                        // The south candidate is the long beam side nearest slab.Top, guarded the
                        // same way.
                        if (southBeams.Count > 0 && slab.Top != null)
                        {
                            LineObject beam = southBeams[0];
                            PolygonObject polyBeam = beam.ToPolygonObject(0f);
                            float dist = 99999f;
                            for (int j = 0; j < polyBeam.Side.Length; j++)
                            {
                                if (polyBeam.Side[j].GetLength() > beam.Thickness)
                                {
                                    float distance = DrawingPanel.GetDistanceFromLtoL(slab.Top, polyBeam.Side[j]);

                                    if (distance < dist)
                                    {
                                        south = polyBeam.Side[j];
                                        dist = distance;
                                    }
                                }
                            }

                        }

                        #endregion

                        #region [ East Edge ] ///////////////////////////////////////////////////

                        List<LineObject> eastBeams = m_Rcd.GetSlabJointBeams(dp, slab, "East");

                        // The east candidate is the long beam side nearest slab.Left.
                        if (eastBeams.Count > 0 && slab.Left != null)
                        {
                            LineObject beam = eastBeams[0];
                            PolygonObject polyBeam = beam.ToPolygonObject(0f);
                            float dist = 99999f;
                            for (int j = 0; j < polyBeam.Side.Length; j++)
                            {
                                if (polyBeam.Side[j].GetLength() > beam.Thickness)
                                {
                                    float distance = DrawingPanel.GetDistanceFromLtoL(slab.Left, polyBeam.Side[j]);

                                    if (distance < dist)
                                    {
                                        east = polyBeam.Side[j];
                                        dist = distance;
                                    }
                                }
                            }

                        }

                        #endregion

                        #region [ West Edge ] ///////////////////////////////////////////////////

                        List<LineObject> westBeams = m_Rcd.GetSlabJointBeams(dp, slab, "West");

                        // The west candidate is the long beam side nearest slab.Right.
                        if (westBeams.Count > 0 && slab.Right != null)
                        {
                            LineObject beam = westBeams[0];
                            PolygonObject polyBeam = beam.ToPolygonObject(0f);
                            float dist = 99999f;
                            for (int j = 0; j < polyBeam.Side.Length; j++)
                            {
                                if (polyBeam.Side[j].GetLength() > beam.Thickness)
                                {
                                    float distance = DrawingPanel.GetDistanceFromLtoL(slab.Right, polyBeam.Side[j]);

                                    if (distance < dist)
                                    {
                                        west = polyBeam.Side[j];
                                        dist = distance;
                                    }
                                }
                            }

                        }

                        #endregion

                        // The outline is rebuilt only when all four edges exist and at least one
                        // differs from the slab's own side by IsDuplicate. The new corners are the
                        // crossings south-west, south-east, north-east and north-west, in that
                        // order. Unlike the beam and wall steps, these crossings get no range
                        // check.
                        if (north != null && south != null && east != null && west != null)
                        {
                            if (!(north.IsDuplicate(slab.Top) && south.IsDuplicate(slab.Bottom)
                                && east.IsDuplicate(slab.Right) && west.IsDuplicate(slab.Left)))
                            {
                                System.Drawing.PointF[] points = new System.Drawing.PointF[4];
                                points[0] = south.GetCrossPoint(west, true);
                                points[1] = south.GetCrossPoint(east, true);
                                points[2] = north.GetCrossPoint(east, true);
                                points[3] = north.GetCrossPoint(west, true);

                                slab.Points = points;
                            }
                        }
                    }
                }
                #endregion
            }
            catch(Exception ex)
            {
                // Errors from any pass are rethrown with the form's Name and the method name
                // appended to the message, for example "...(" + Name + ".NormalizeJoint)". Edits
                // already made to the panel by earlier steps are not undone.
                throw new ApplicationException(ex.Message + "(" + Name + ".NormalizeJoint)");
            }
        }
        #endregion
    }
}
