/*
 * Manages the floor table and finds how the structural members of the drawn model join, as one
 * part of the Rcd class. A '|'-separated floor string fills the shared m_FloorList; the lookup
 * methods search it, and most neighbour methods re-sort it in place before indexing, so its order
 * after any call depends on the last comparer used. Level strings of the form floor|offset are
 * converted to and from absolute elevations. Section lookups match a drawn object's Info Code, and
 * sometimes Floor, against the section lists. The joint methods scan the DrawingPanel's points,
 * lines and polygons on layers named prefix_floorName and test overlap, distance or containment;
 * errors are rethrown as ApplicationException carrying only the message.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using SYRALIO;

namespace RCD
{
    /// <summary>
    /// RCD 結構設計系統
    /// </summary>
    public partial class Rcd : IDisposable
    {
        /// <summary>
        /// Rebuilds m_FloorList from entries of the form name,level,alignZ joined by '|', for
        /// example "1F,3.5,A|2F,7.5,B". Entries that do not split into exactly three fields are
        /// skipped without error. The list is cleared first, so a level that Convert.ToSingle
        /// cannot parse (culture-dependent) throws and leaves only the floors parsed before it.
        /// </summary>
        public void SetFloorList(string floorList)
        {
            m_FloorList.Clear();
            string[] FloorArray = floorList.Split('|');
            for (int i = 0; i < FloorArray.Length; i++)
            {
                //'*P3F,3.5,3F|P3F,7.5,M3F
                string[] SplitArray = FloorArray[i].Split(',');
                if (SplitArray.Length == 3)
                {
                    string name = SplitArray[0];
                    float level = System.Convert.ToSingle(SplitArray[1]);
                    string alignZ = SplitArray[2];
                    Floor floor = new Floor(name, level, alignZ);
                    m_FloorList.Add(floor);
                }
            }
        }

        /// <summary>
        /// Returns the name of the floor whose level is nearest to the given elevation, or an empty
        /// string when the list is empty. The comparison is strict, so on a tie the floor that
        /// comes first in the list's current order wins, which depends on the last sort. Because
        /// the search starts from a distance of 9999, an elevation more than 9999 away from every
        /// floor also yields an empty string.
        /// </summary>
        public string GetFloor(float level)
        {
            string floor = string.Empty;
            float minDifference = 9999;
            for (int i = 0; i < m_FloorList.Count; i++)
            {
                float currDifference = Math.Abs(m_FloorList[i].Level - level);
                if (currDifference < minDifference)
                {
                    floor = m_FloorList[i].Name;
                    minDifference = currDifference;
                }
            }
            return floor;
        }

        /// <summary>
        /// Exact, case-sensitive name match against the floor table; an unknown floor gives NaN
        /// rather than an exception, and NaN carries through any sum built on it, as in GetLevel.
        /// </summary>
        public float GetFloorLevel(string floor)
        {
            SYRALIO.Floor currFloor = m_FloorList.Find(f => (f.Name == floor));
            if (currFloor != null) 
                return currFloor.Level;
            else
                return Single.NaN;
        }

        /// <summary>
        /// Sorts the shared m_FloorList in the requested order and returns the names in that order.
        /// The list stays in that order afterwards, which affects later calls that read the list
        /// without re-sorting, such as GetFloor, GetCurrentFloor and GetLevelString on ties.
        /// </summary>
        public List<string> GetFloorList(SortOrder order= SortOrder.Descending)
        {
            //樓層比較排序器
            FloorSortComparer sortComparer = new FloorSortComparer(order);

            m_FloorList.Sort(sortComparer);
            List<string> floorList = new List<string>();
            for (int i = 0; i < m_FloorList.Count; i++)
            {
                floorList.Add(m_FloorList[i].Name);
            }
            return floorList;
        }

        /// <summary>
        /// Gives the 1-based position of the floor after sorting the shared list in the given
        /// order, formatted with at least two digits. For example, a floor third in ascending order
        /// gives "03". An unknown name gives "99", and a position above 99 produces three digits.
        /// </summary>
        public string GetFloorOrder(string floor, SortOrder order = SortOrder.Ascending)
        {
            FloorSortComparer sortComparer = new FloorSortComparer();
            sortComparer.SortOrder = order;
            m_FloorList.Sort(sortComparer);
            for (int i = 0; i < m_FloorList.Count; i++)
            {
                if (m_FloorList[i].Name == floor)
                    return (i + 1).ToString("00");
            }
            return "99";
        }

        /// <summary>
        /// Rewrites the caller's list in place. Each name is mapped to its Floor object; unknown
        /// names are dropped, and repeats of the same name are dropped because GetCurrentFloor
        /// returns the same object for each. The remaining floors are ordered with the comparer's
        /// default order. Only the local list is sorted; m_FloorList keeps its order.
        /// </summary>
        public void SortFloor(List<string> lstFloor)
        {
            List<Floor> sortList = new List<Floor>();
            for (int i = 0; i < lstFloor.Count; i++)
            {
                Floor f = GetCurrentFloor(lstFloor[i]);
                if (f != null && !sortList.Contains(f)) sortList.Add(f);
            }
            
            //樓層比較排序器
            FloorSortComparer sortComparer = new FloorSortComparer();
            sortList.Sort(sortComparer);
            lstFloor.Clear();
            for (int i = 0; i < sortList.Count; i++)
            {
                lstFloor.Add(sortList[i].Name);
            }
        }

        /// <summary>
        /// Linear search that returns the first floor with this exact name, or null. It does not
        /// sort the list, unlike the neighbour lookups below.
        /// </summary>
        public Floor GetCurrentFloor(string floor)
        {
            for (int i = 0; i < m_FloorList.Count; i++)
            {
                if (m_FloorList[i].Name == floor) return m_FloorList[i];
            }
            return null;
        }

        /// <summary>
        /// Sorts m_FloorList with the comparer's default order and returns the entry right after
        /// the named floor. It returns null when the floor is last in that order or not found.
        /// </summary>
        public Floor GetUpperFloor(string floor)
        {
            FloorSortComparer sortComparer = new FloorSortComparer();
            m_FloorList.Sort(sortComparer);
            for (int i = 0; i < m_FloorList.Count; i++)
            {
                if (m_FloorList[i].Name == floor)
                {
                    if (i < m_FloorList.Count - 1)
                        return m_FloorList[i + 1];
                }
            }
            return null;
        }

        /// <summary>
        /// Mirror of GetUpperFloor: after the same default sort it returns the entry right before
        /// the named floor, or null when the floor is first or unknown.
        /// </summary>
        public Floor GetLowerFloor(string floor)
        {
            FloorSortComparer sortComparer = new FloorSortComparer();
            m_FloorList.Sort(sortComparer);
            for (int i = 0; i < m_FloorList.Count; i++)
            {
                if (m_FloorList[i].Name == floor)
                {
                    if (i > 0)
                        return m_FloorList[i - 1];
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first floor in the comparer's default order. On an empty floor list,
        /// indexing [0] throws ArgumentOutOfRangeException; callers inside a try block see it
        /// rethrown as ApplicationException.
        /// </summary>
        public Floor GetBottomFloor()
        {
            FloorSortComparer sortComparer = new FloorSortComparer();
            m_FloorList.Sort(sortComparer);
            return m_FloorList[0];
        }

        /// <summary>
        /// Converts a "floor|offset" string to an absolute elevation. For example, with 2F at 7.5,
        /// "2F|0.5" gives 8.0. A string without '|' throws on levelArray[1], and an unknown floor
        /// gives NaN.
        /// </summary>
        public float GetLevel(string levelString)
        {
            string[] levelArray = levelString.Split('|');
            float floorLevel = GetFloorLevel(levelArray[0]);
            float currLevel = Convert.ToSingle(levelArray[1]);
            return floorLevel + currLevel;
        }

        /// <summary>
        /// Same as the string overload but with separate parts. A non-numeric offset, including an
        /// empty one, is treated as 0, so an unparsable offset silently gives the floor's own
        /// level.
        /// </summary>
        public float GetLevel(string floor, string diff)
        {
            float floorLevel = GetFloorLevel(floor);
            float diffLevel = 0;
            if (Microsoft.VisualBasic.Information.IsNumeric(diff)) diffLevel = Convert.ToSingle(diff);
            return floorLevel + diffLevel;
        }

        /// <summary>
        /// Inverse of GetLevel: it picks the nearest floor and appends the signed offset from it.
        /// For example, with 1F at 3.5 and 2F at 7.5, level 8.0 gives "2F|0.5" and level 3.0 gives
        /// "1F|-0.5". If the list is empty or every floor is 9999 or more away, the result is "|0".
        /// </summary>
        public string GetLevelString(float level)
        {
            string floor = string.Empty;
            float diff = 0;
            float minDifference = 9999;
            for (int i = 0; i < m_FloorList.Count; i++)
            {
                float currDifference = Math.Abs(level - m_FloorList[i].Level);
                if (currDifference < minDifference)
                {
                    floor = m_FloorList[i].Name;
                    diff = level - m_FloorList[i].Level;
                    minDifference = currDifference;
                }
            }
            return floor + "|" + diff.ToString();
        }

        /// <summary>
        /// Lists the floors a column spans, from the floor part of its BottomLevel through the
        /// floor part of its TopLevel, walking the shared list after the comparer's default sort.
        /// For example, with the order 1F,2F,3F,4F, a bottom of 2F and a top of 4F give [2F,3F,4F].
        /// A bottom equal to the top gives that one floor. If the bottom name is not met before the
        /// top name, only the top floor is returned. If the top name is never met, collection runs
        /// to the end of the list. A column without both Info keys gives an empty array.
        /// </summary>
        public string[] GetColumnFloor(PointObject column)
        {
            List<string> floorList = new List<string>();
            if (column.Info.ContainsKey("BottomLevel") && column.Info.ContainsKey("TopLevel"))
            {
                string[] bottomLevelArray = column.Info["BottomLevel"].ToString().Split('|');
                string[] topLevelArray = column.Info["TopLevel"].ToString().Split('|');

                string bottomFloor = bottomLevelArray[0];
                string topFloor = topLevelArray[0];

                //樓層比較排序器
                FloorSortComparer sortComparer = new FloorSortComparer();
                m_FloorList.Sort(sortComparer);

                bool activeOpen = false;
                for (int j = 0; j < m_FloorList.Count; j++)
                {
                    // The bottom test comes first, so when bottom and top are the same floor this
                    // branch adds it once and the break stops before the top branch could add it
                    // again.
                    if (m_FloorList[j].Name == bottomFloor)
                    {
                        activeOpen = true;
                        floorList.Add(m_FloorList[j].Name);
                        if (bottomFloor == topFloor) break;
                    }
                    else 
                    if (m_FloorList[j].Name == topFloor) 
                    {
                        floorList.Add(m_FloorList[j].Name);
                        break;
                    }
                    else 
                    if (activeOpen)
                    {
                        floorList.Add(m_FloorList[j].Name);
                    }
                }
            }
            return floorList.ToArray();
        }

        /// <summary>
        /// Same floor-span walk as GetColumnFloor, applied to a wall's BottomLevel and TopLevel;
        /// the same ordering and edge cases apply.
        /// </summary>
        public string[] GetWallFloor(LineObject wall)
        {
            List<string> floorList = new List<string>();
            if (wall.Info.ContainsKey("BottomLevel") && wall.Info.ContainsKey("TopLevel"))
            {
                string[] bottomLevelArray = wall.Info["BottomLevel"].ToString().Split('|');
                string[] topLevelArray = wall.Info["TopLevel"].ToString().Split('|');

                string bottomFloor = bottomLevelArray[0];
                string topFloor = topLevelArray[0];

                //樓層比較排序器
                FloorSortComparer sortComparer = new FloorSortComparer();
                m_FloorList.Sort(sortComparer);

                bool activeOpen = false;
                for (int j = 0; j < m_FloorList.Count; j++)
                {
                    if (m_FloorList[j].Name == bottomFloor)
                    {
                        activeOpen = true;
                        floorList.Add(m_FloorList[j].Name);
                        if (bottomFloor == topFloor) break;
                    }
                    else
                    if (m_FloorList[j].Name == topFloor)
                    {
                        floorList.Add(m_FloorList[j].Name);
                        break;
                    }
                    else
                    if (activeOpen)
                    {
                        floorList.Add(m_FloorList[j].Name);
                    }
                }
            }
            return floorList.ToArray();
        }

        /// <summary>
        /// Returns the largest section Id across the column, beam, wall, slab and footing section
        /// lists, skipping lists that are null or empty. The running maximum starts at 0, so it
        /// returns 0 when there are no sections, and Ids below 0 never raise it.
        /// </summary>
        public int GetMaxSectionId()
        {
            int currId = 0;
            if (m_SecColumns != null && m_SecColumns.Count > 0)
            {
                int forId = m_SecColumns.Max(s => s.Id);
                if(forId > currId) currId = forId;
            }

            if (m_SecBeams != null && m_SecBeams.Count > 0)
            {
                int forId = m_SecBeams.Max(s => s.Id);
                if (forId > currId) currId = forId;
            }

            if (m_SecWalls != null && m_SecWalls.Count > 0)
            {
                int forId = m_SecWalls.Max(s => s.Id);
                if (forId > currId) currId = forId;
            }

            if (m_SecSlabs != null && m_SecSlabs.Count > 0)
            {
                int forId = m_SecSlabs.Max(s => s.Id);
                if (forId > currId) currId = forId;
            }

            if (m_SecFootings != null && m_SecFootings.Count > 0)
            {
                int forId = m_SecFootings.Max(s => s.Id);
                if (forId > currId) currId = forId;
            }            

            return currId;
        }

        /// <summary>
        /// Finds the column section named by the column's Info Code. It prefers a section that also
        /// matches Info Floor and falls back to the first section with that name on any floor.
        /// Without a Code key the result is null. Any exception is rethrown as ApplicationException
        /// holding only the original message, so the inner exception and stack trace are not
        /// carried; every method below uses the same wrapper.
        /// </summary>
        public SecColumn GetSecColumn(PointObject column)
        {
            try
            {
                if (column.Info.ContainsKey("Floor") && column.Info.ContainsKey("Code"))
                {
                    string floor = column.Info["Floor"].ToString();
                    string code = column.Info["Code"].ToString();

                    // A floor-specific section takes precedence, so a code reused on several
                    // floors resolves to the one for this floor when it exists.
                    SecColumn currColumn = m_SecColumns.Find(c => (c.Floor == floor && c.Name == code));
                    if (currColumn != null) return currColumn;

                    currColumn = m_SecColumns.Find(c => (c.Name == code));
                    return currColumn;
                }
                else
                if (column.Info.ContainsKey("Code"))
                {
                    string code = column.Info["Code"].ToString();
                    return m_SecColumns.Find(c => (c.Name == code));
                }
                else
                {
                    return null;
                }
            }
            catch(Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Beam counterpart of GetSecColumn: it matches floor and code first, then falls back to
        /// the code alone, and returns null when Info has no Code.
        /// </summary>
        public SecBeam GetSecBeam(LineObject beam)
        {
            try
            {
                if (beam.Info.ContainsKey("Floor") && beam.Info.ContainsKey("Code"))
                {
                    string floor = beam.Info["Floor"].ToString();
                    string code = beam.Info["Code"].ToString();

                    SecBeam currBeam = m_SecBeams.Find(b => (b.Floor == floor && b.Name == code));
                    if (currBeam != null) return currBeam;

                    currBeam = m_SecBeams.Find(b => (b.Name == code));
                    return currBeam;
                }
                else
                if (beam.Info.ContainsKey("Code"))
                {
                    string code = beam.Info["Code"].ToString();
                    return m_SecBeams.Find(b => (b.Name == code));
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Walls, slabs and footings are matched by Code alone; the first section with that name is
        /// returned, whatever its floor.
        /// </summary>
        public SecWall GetSecWall(LineObject wall)
        {
            try
            {
                if (wall.Info.ContainsKey("Code"))
                {
                    string code = wall.Info["Code"].ToString();
                    return m_SecWalls.Find(w => (w.Name == code));
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        public SecSlab GetSecSlab(PolygonObject slab)
        {
            try
            {
                if (slab.Info.ContainsKey("Code"))
                {
                    string code = slab.Info["Code"].ToString();
                    return m_SecSlabs.Find(s => (s.Name == code));
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        public SecFooting GetSecFooting(PolygonObject footing)
        {
            try
            {
                if (footing.Info.ContainsKey("Code"))
                {
                    string code = footing.Info["Code"].ToString();
                    return m_SecFootings.Find(s => (s.Name == code));
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Classifies what the column end touches, checking in a fixed priority: another column
        /// ("柱", column), then a beam passing through it ("梁", beam), then a footing ("基礎",
        /// foundation). It returns an empty string when none is found. The footing check ignores
        /// isLower and applies only on the bottom floor.
        /// </summary>
        public string GetColumnJoint(DrawingPanel dp, PointObject column,  bool isLower)
        {
            //回傳接合的構件類別字串
            try
            {
                PointObject jointColumn = GetColumnJointColumn(dp, column, isLower);
                if (jointColumn != null)
                {
                    return  "柱";
                }

                LineObject jointBeam = GetColumnJointBeam(dp, column, isLower);
                if (jointBeam != null)
                {
                    return "梁";
                }

                PolygonObject jointFooting = GetColumnJointFooting(dp, column);
                if (jointFooting != null)
                {
                    return "基礎";
                }

                return string.Empty;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Classifies a beam end as touching a column ("柱") or at least one beam on the same layer
        /// ("梁"), with columns taking priority, or returns an empty string.
        /// </summary>
        public string GetBeamJoint(DrawingPanel dp, LineObject beam, bool isLeft)
        {
            //回傳接合的構件類別字串
            try
            {
                PointObject jointColumn = GetBeamJointColumn(dp, beam, isLeft);
                if (jointColumn != null)
                {
                    return "柱";
                }

                List<LineObject> jointBeam = GetBeamJointBeam(dp, beam, isLeft);
                if (jointBeam.Count > 0)
                {
                    return "梁";
                }

                return string.Empty;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Looks for a column on the neighbouring floor whose footprint polygon overlaps this
        /// column's footprint and returns the first one in dp.Points order, or null. The floor is
        /// the layer text after the first underscore, for example "Column_2F" gives "2F"; a layer
        /// without an underscore yields the whole name because IndexOf returns -1.
        /// </summary>
        public PointObject GetColumnJointColumn(DrawingPanel dp, PointObject column, bool isLower)
        {
            try
            {
                PolygonObject polygonColumn = column.ToPolygonObject();

                //若同層有兩支柱交叉的情況 
                int upIndex = column.Layer.IndexOf("_");
                string floor = column.Layer.Substring(upIndex + 1);
                // The lower floor is looked up in every case and then replaced for the upper case;
                // both calls re-sort m_FloorList.
                Floor jointFloor = GetLowerFloor(floor);
                if (!isLower) jointFloor = GetUpperFloor(floor);

                if (jointFloor != null)
                {
                    string jointLayer = "Column_" + jointFloor.Name;
                    for (int i = 0; i < dp.Points.Count; i++)
                    {
                        if (dp.Points[i].Layer == jointLayer)
                        {
                            PointObject currObj = dp.Points[i];
                            PolygonObject currPolygonObj = currObj.ToPolygonObject();

                            //偵測是否有碰撞
                            if (polygonColumn.IntersectsWith(currPolygonObj)) return currObj;
                        }
                    }
                }

                return null;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Looks for a beam that runs through the column rather than one that ends at it. The beam
        /// must have neither endpoint inside or on the column footprint, and the column must lie
        /// inside the beam's polygon built with argument 0. For the lower end it searches beams on
        /// the column's own floor; for the upper end it searches beams on the next floor in the
        /// comparer's default order.
        /// </summary>
        public LineObject GetColumnJointBeam(DrawingPanel dp, PointObject column, bool isLower)
        {
            try
            {
                // Strips the "Column_" prefix, so this method expects that exact layer prefix,
                // unlike GetColumnJointColumn, which splits at the underscore.
                string floor = column.Layer.Replace("Column_", "");

                Floor jointFloor = GetCurrentFloor(floor);
                if (!isLower) jointFloor = GetUpperFloor(floor);
                if (jointFloor != null)
                {
                    PolygonObject columnPolyon = column.ToPolygonObject();

                    string jointLayer = "Beam_" + jointFloor.Name;
                    for (int i = 0; i < dp.Lines.Count; i++)
                    {
                        if (dp.Lines[i].Layer == jointLayer)
                        {
                            LineObject currObj = dp.Lines[i];
                            if (!columnPolyon.IsInsideOrOnline(currObj.Start) && !columnPolyon.IsInsideOrOnline(currObj.End))
                            {                            
                                PolygonObject currPolygonObj = currObj.ToPolygonObject(0);

                                //偵測是否位在梁的範圍內
                                if (currPolygonObj.IsInside(column)) return currObj;
                            }
                        }
                    }
                }

                return null;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Only a column on the bottom floor can sit on a footing; for it, the first polygon on the
        /// "Footing" layer that contains the column is returned. GetBottomFloor throws on an empty
        /// floor list, which surfaces here as ApplicationException.
        /// </summary>
        public PolygonObject GetColumnJointFooting(DrawingPanel dp, PointObject column)
        {
            try
            {
                string floor = column.Layer.Replace("Column_", "");

                //判斷是否在最底層
                if (GetBottomFloor().Name == floor)
                {
                    //尋找基礎
                    for (int i = 0; i < dp.Polygons.Count; i++)
                    {
                        if (dp.Polygons[i].Layer == "Footing")
                        {
                            PolygonObject currObj = dp.Polygons[i];
                            //偵測是否位在基礎的範圍內
                            if (currObj.IsInside(column)) return currObj;
                        }
                    }
                }

                return null;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Finds the column supporting one end of a beam. The left end is taken as beam.Bottom and
        /// the right end as beam.Top. Columns are searched on the floor below the beam's floor, or
        /// on the beam's own floor name when no lower floor exists. A point qualifies when its
        /// Layer or any entry of its comma-separated SubLayer equals that column layer.
        /// </summary>
        public PointObject GetBeamJointColumn(DrawingPanel dp, LineObject beam, bool isLeft)
        {
            try
            {

                PointF jointPoint = beam.Bottom;
                if (!isLeft) jointPoint = beam.Top;

                //計算梁的樑頂高
                float SZ = Convert.ToSingle(beam.Info["SZ"]);

                string floor = beam.Layer.Replace("Beam_", "");

                Floor currFloor = GetLowerFloor(floor);
                if (currFloor != null) floor = currFloor.Name;

                string jointLayer = "Column_" + floor;

                for (int i = 0; i < dp.Points.Count; i++)
                {
                    string[] layers = dp.Points[i].SubLayer.Split(',');
                    if (dp.Points[i].Layer == jointLayer || layers.Contains(jointLayer))
                    {
                        PointObject currObj = dp.Points[i];

                        // The reach tolerance is the column's Width for beams that are not
                        // vertical and its Height for vertical beams, so the beam end must lie
                        // within that distance of the column centre.
                        float checkBeamConnectRange = currObj.Size.Width;
                        if (beam.IsVertical) checkBeamConnectRange = currObj.Size.Height;

                        //偵測繫樑底端跟柱中心點距離
                        float distance = DrawingPanel.GetDistanceFromPtoP(jointPoint, currObj.Point);
                        if (distance <= checkBeamConnectRange)
                        {
                            //計算柱的樑底高與樑頂高
                            float columnSZ = Convert.ToSingle(currObj.Info["SZ"]);
                            float columnEZ = Convert.ToSingle(currObj.Info["EZ"]);

                            // The beam's SZ must be above the column's SZ and at most its EZ. For
                            // example, a column from 0 to 3.5 accepts a beam at 3.5 but not one at
                            // 0, because the lower bound is strict.
                            if (columnSZ < SZ && SZ <= columnEZ)
                            {
                                return currObj;
                            }
                        }
                    }
                }

                return null;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Collects the beams on the next floor up whose start or end lies closer than the column's
        /// Width to the column centre. Width is used for beams in every direction, and the test is
        /// strict. The result is empty when the column is on the last floor in the comparer's
        /// default order.
        /// </summary>
        public List<LineObject> GetBeamsJointColumn(DrawingPanel dp, PointObject column)
        {
            try
            {
                List<LineObject> beamList = new List<LineObject>();
                string floor = column.Layer.Replace("Column_", "");

                Floor upperFloor = GetUpperFloor(floor);

                if (upperFloor != null)
                {
                    PolygonObject columnPolyon = column.ToPolygonObject();

                    string jointLayer = "Beam_" + upperFloor.Name;
                    for (int i = 0; i < dp.Lines.Count; i++)
                    {
                        if (dp.Lines[i].Layer == jointLayer)
                        {
                            LineObject currObj = dp.Lines[i];

                            //判斷接頭大於柱的寬長
                            float distance1 = DrawingPanel.GetDistanceFromPtoP(column.Point, currObj.Start);
                            float distance2 = DrawingPanel.GetDistanceFromPtoP(column.Point, currObj.End);
                            if (distance1 < column.Size.Width || distance2 < column.Size.Width)
                            {
                                beamList.Add(currObj);
                            }
                        }
                    }
                }

                return beamList;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Returns every line on the beam's own layer that HasCrossPoint reports as meeting the
        /// beam and whose distance from the chosen end point (Bottom for left, Top for right) is
        /// within that other line's Thickness.
        /// </summary>
        public List<LineObject> GetBeamJointBeam(DrawingPanel dp, LineObject beam, bool isLeft)
        {
            try
            {
                List<LineObject> beamList = new List<LineObject>();

                PointF jointPoint = beam.Bottom;
                if (!isLeft) jointPoint = beam.Top;
                
                for (int i = 0; i < dp.Lines.Count; i++)
                {
                    //與同層、同斷面的的梁做碰撞偵測
                    if (dp.Lines[i].Layer == beam.Layer)
                    {
                        LineObject currObj = dp.Lines[i];

                        //判斷是否有相銜線段                        
                        if (currObj.HasCrossPoint(beam, true))
                        {
                            float checkBeamConnectRange = currObj.Thickness;

                            //計算接頭點到相銜線段最短距離
                            float distance = DrawingPanel.GetDistanceFromPtoL(jointPoint, currObj);
                            if (distance <= checkBeamConnectRange) beamList.Add(currObj);
                        }
                    }
                }

                return beamList;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Finds beams parallel to the wall whose polygon, built with argument 0, includes the
        /// wall. The lower end searches the wall's own floor; the upper end searches the next floor
        /// in default order and returns empty when there is none. If nothing is found, a second
        /// pass uses the floor named in BottomLevel or TopLevel.
        /// </summary>
        public List<LineObject> GetWallJointBeams(DrawingPanel dp, LineObject wall, bool isLower)
        {
            try
            {
                List<LineObject> beamList = new List<LineObject>();

                string floor = wall.Layer.Replace("Wall_", "");

                if (!isLower)
                {
                    Floor upperFloor = GetUpperFloor(floor);
                    if (upperFloor != null) floor = upperFloor.Name; else return beamList;
                }

                string jointLayer = "Beam_" + floor;
                for (int i = 0; i < dp.Lines.Count; i++)
                {
                    if (dp.Lines[i].Layer == jointLayer)
                    {
                        LineObject currObj = dp.Lines[i];

                        //判斷是否相同角度
                        if (currObj.IsParallel(wall))
                        {
                            PolygonObject currPolygonObj = currObj.ToPolygonObject(0);

                            //偵測是否位在梁的範圍內
                            if (currPolygonObj.IsInclude(wall, true, true)) beamList.Add(currObj);
                        }
                    }
                }

                // Fallback pass for walls spanning several floors. For example, for wall layer
                // "Wall_1F" with TopLevel "3F|0", the upper pass first tries Beam_2F and then
                // Beam_3F. Walls whose bottom and top floors are the same stop here with an empty
                // list.
                if (beamList.Count == 0 && wall.Info.ContainsKey("BottomLevel") && wall.Info.ContainsKey("TopLevel"))
                {
                    string[] bottomLevelArray = wall.Info["BottomLevel"].ToString().Split('|');
                    string[] topLevelArray = wall.Info["TopLevel"].ToString().Split('|');

                    //若為樓版或屋頂牆則無偵測
                    if (bottomLevelArray[0] == topLevelArray[0]) return beamList;

                    if (isLower)
                    {
                        floor = bottomLevelArray[0];
                    }
                    else
                    {
                        floor = topLevelArray[0];
                    }

                    // This skips a second scan of a layer that the first pass already searched.
                    if (jointLayer != "Beam_" + floor)
                    {
                        jointLayer = "Beam_" + floor;
                        for (int i = 0; i < dp.Lines.Count; i++)
                        {
                            if (dp.Lines[i].Layer == jointLayer)
                            {
                                LineObject currObj = dp.Lines[i];

                                //判斷是否相同角度
                                if (currObj.IsParallel(wall))
                                {
                                    PolygonObject currPolygonObj = currObj.ToPolygonObject(0);

                                    //偵測是否位在梁的範圍內
                                    if (currPolygonObj.IsInclude(wall, true, true)) beamList.Add(currObj);
                                }
                            }
                        }
                    }
                }

                return beamList;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Finds slabs on the adjoining floor that either cross the wall or have a side parallel to
        /// it at about half the wall thickness. The lower end uses the wall's own floor and the
        /// upper end the next floor in default order; there is no upper result when no such floor
        /// exists. Missing Z0, or Z3 for the upper end, in Info throws and is wrapped.
        /// </summary>
        public List<PolygonObject> GetWallJointSlabs(DrawingPanel dp, LineObject wall, bool isLower, float minDistance = 10)
        {
            try
            {
                List<PolygonObject> slabList = new List<PolygonObject>();

                string floor = wall.Layer.Replace("Wall_", "");

                float wallElevation = Convert.ToSingle(wall.Info["Z0"]);

                if (!isLower)
                {
                    Floor upperFloor = GetUpperFloor(floor);
                    if (upperFloor != null) floor = upperFloor.Name; else return slabList;
                    wallElevation = Convert.ToSingle(wall.Info["Z3"]);
                }

                string jointLayer = "Slab_" + floor;
                for (int i = 0; i < dp.Polygons.Count; i++)
                {
                    if (dp.Polygons[i].Layer == jointLayer)
                    {
                        PolygonObject currObj = dp.Polygons[i];

                        //判斷是否有交越牆
                        if(currObj.HasCrossPoint(wall, false))
                        {
                            slabList.Add(currObj);
                        }
                        else
                        {
                            //找板的邊線
                            //再判斷邊線到牆中心點的距離
                            for (int j = 0; j < currObj.Side.Length; j++)
                            {
                                LineObject line = currObj.Side[j];

                                //判斷是否有平行線
                                if (line.IsParallel(wall))
                                {
                                    //判斷是否在牆寬距離內
                                    float distance = DrawingPanel.GetDistanceFromLtoL(line, wall);
                                    // The slab edge should sit at the wall face, half a thickness
                                    // from the wall line. For example, with Thickness 20 and
                                    // minDistance 10, edge distances from 0 to 20 are accepted.
                                    if (Math.Abs(distance - (wall.Thickness / 2)) <= minDistance)
                                    {
                                        slabList.Add(currObj);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                return slabList;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Returns the first column on the wall's floor whose footprint has a side that crosses the
        /// wall with the chosen wall end (Bottom for left, Top for right) near that side. The
        /// column layer is built by replacing every "Wall" in the wall layer, so "Wall_2F" becomes
        /// "Column_2F".
        /// </summary>
        public PointObject GetWallJointColumn(DrawingPanel dp, LineObject wall, bool isLeft)
        {
            try
            {
                string jointLayer = wall.Layer.Replace("Wall", "Column");

                PointF jointPoint = wall.Bottom;
                if (!isLeft) jointPoint = wall.Top;

                for (int i = 0; i < dp.Points.Count; i++)
                {
                    if (dp.Points[i].Layer == jointLayer)
                    {
                        PointObject currObj = dp.Points[i];
                        PolygonObject polygonObj = currObj.ToPolygonObject();

                        for (int j = 0; j < polygonObj.Side.Length; j++)
                        {
                            LineObject currLine = polygonObj.Side[j];

                            //判斷是否有相銜線段                        
                            if (currLine.HasCrossPoint(wall, false))
                            {
                                //計算接頭點到相銜線段最短距離
                                float distance = DrawingPanel.GetDistanceFromPtoL(jointPoint, currLine);
                                // Horizontal walls are measured against the column's Width and all
                                // other walls against its Height.
                                if (wall.IsHorizontal)
                                {
                                    //相容性檢查 由於柱子的長寬假若調換方向，內政部系統會有import的錯誤，
                                    //故在這邊強制限制在柱的width 為與牆平行方向的長度
                                    if (distance <= currObj.Size.Width) return currObj;
                                }
                                else
                                {
                                    if (distance <= currObj.Size.Height) return currObj;
                                }
                            }
                        }
                    }
                }

                return null;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Collects the lines on the wall's own layer that cross it and lie within this wall's
        /// Thickness of the chosen end point. Here the tolerance is the wall's thickness, whereas
        /// GetBeamJointBeam uses the other beam's thickness.
        /// </summary>
        public List<LineObject> GetWallJointWall(DrawingPanel dp, LineObject wall, bool isLeft)
        {
            try
            {
                List<LineObject> jointLine = new List<LineObject>();

                PointF jointPoint = wall.Bottom;
                if (!isLeft) jointPoint = wall.Top;

                for (int i = 0; i < dp.Lines.Count; i++)
                {
                    if (dp.Lines[i].Layer == wall.Layer)
                    {
                        LineObject currObj = dp.Lines[i];

                        //判斷是否有相銜線段
                        if(currObj.HasCrossPoint(wall, true))
                        {  
                            //計算接頭點到相銜線段最短距離
                            float distance = DrawingPanel.GetDistanceFromPtoL(jointPoint, currObj);

                            if (distance <= wall.Thickness) jointLine.Add(currObj);
                        }
                    }
                }

                return jointLine;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Picks one slab edge by direction and returns the beams on the slab's floor that run
        /// along it. The direction is matched case-insensitively for NORTH, SOUTH and EAST, and any
        /// other text, including WEST or an unknown word, selects the Left edge; a null direction
        /// throws. A beam qualifies when it is parallel, no farther than its Thickness from the
        /// edge, and, once shifted by that distance to one side or the other, coincides with the
        /// edge.
        /// </summary>
        public List<LineObject> GetSlabJointBeams(DrawingPanel dp, PolygonObject slab, string direction)
        {
            try
            {
                List<LineObject> jointBeams = new List<LineObject>();

                LineObject slabLine = null;
                if (direction.ToUpper() == "NORTH") slabLine = slab.Top;
                else if (direction.ToUpper() == "SOUTH") slabLine = slab.Bottom;
                else if (direction.ToUpper() == "EAST") slabLine = slab.Right;
                else slabLine = slab.Left;

                if (slabLine != null)
                {
                    int upIndex = slab.Layer.IndexOf("_");
                    string floor = slab.Layer.Substring(upIndex + 1);

                    string jointLayer = "Beam_" + floor;
                    for (int i = 0; i < dp.Lines.Count; i++)
                    {
                        if (dp.Lines[i].Layer == jointLayer)
                        {
                            LineObject currObj = dp.Lines[i];

                            //判斷是否有平行線
                            if (currObj.IsParallel(slabLine))
                            {
                                //判斷是否在梁寬距離內
                                float distance = DrawingPanel.GetDistanceFromLtoL(currObj, slabLine);

                                //矯正小於0.001公尺為0
                                if (distance < 0.001f) distance = 0;

                                // For example, a beam 0.3 thick lying 0.15 from the edge passes
                                // the distance test, and one of its copies shifted by 0.15 then
                                // lands on the edge, so the beam is taken.
                                if (distance <= currObj.Thickness)
                                {
                                    LineObject leftLine = currObj.GetTranslated(-distance);
                                    LineObject rightLine = currObj.GetTranslated(distance);
                                    if (leftLine.IsDuplicate(slabLine) || rightLine.IsDuplicate(slabLine))
                                    {
                                        jointBeams.Add(currObj);
                                    }
                                }
                            }
                        }
                    }
                }                

                return jointBeams;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Finds slabs on the same layer that lie wholly beyond this slab in the given direction
        /// and share the first beam found by GetSlabJointBeams. A neighbour needs a side parallel
        /// to that beam at about half the beam's thickness, within minDistance. The direction tests
        /// here are case-sensitive, so only "North", "South", "East" and "West" can select
        /// neighbours, even though GetSlabJointBeams accepts any case.
        /// </summary>
        public List<PolygonObject> GetNeighborSlabs(DrawingPanel dp, PolygonObject slab, string direction, float minDistance = 10)
        {
            try
            {
                List<PolygonObject> slabList = new List<PolygonObject>();

                LineObject slabLine = null;

                List<LineObject> jointBeam = GetSlabJointBeams(dp, slab, direction);
                if (jointBeam.Count > 0)
                {
                    slabLine = jointBeam[0];

                    for (int i = 0; i < dp.Polygons.Count; i++)
                    {
                        // Equals excludes the slab itself, and the layer check keeps the search on
                        // the same floor.
                        if (!dp.Polygons[i].Equals(slab) && dp.Polygons[i].Layer == slab.Layer)
                        {
                            PolygonObject currObj = dp.Polygons[i];
                            if ((direction == "North" && currObj.Ymin >= slab.Ymax)
                                || (direction == "South" && currObj.Ymax <= slab.Ymin)
                                || (direction == "East" && currObj.Xmin >= slab.Xmax)
                                || (direction == "West" && currObj.Xmax <= slab.Xmin))
                            {
                                //找板的邊線
                                //再判斷邊線到梁中心點的距離
                                for (int j = 0; j < currObj.Side.Length; j++)
                                {
                                    LineObject line = currObj.Side[j];

                                    //判斷是否有平行線
                                    if (line.IsParallel(slabLine))
                                    {
                                        //判斷是否在梁寬距離內
                                        float distance = DrawingPanel.GetDistanceFromLtoL(slabLine, line);
                                        if (Math.Abs(distance - (slabLine.Thickness / 2)) <= minDistance)
                                        {
                                            slabList.Add(currObj);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                return slabList;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Tells whether a beam end is free. It is not free when a column supports it, and it is
        /// free when no beam lies near it. When beams are nearby, it is not free only if a side of
        /// one of their polygons, built with argument 0, actually crosses this beam.
        /// </summary>
        public bool IsBeamEndNothing(DrawingPanel dp, LineObject beam, bool isLeft)
        {
            try
            {
                PointObject jointColumn = GetBeamJointColumn(dp, beam, isLeft);
                if (jointColumn != null) return false;

                List<LineObject> jointBeam = GetBeamJointBeam(dp, beam, isLeft);

                if (jointBeam.Count == 0) return true;

                //確認是否有同層相銜接的梁，但斷面不同
                for (int i = 0; i < jointBeam.Count; i++)
                {
                    PolygonObject polygonObj = jointBeam[i].ToPolygonObject(0);
                    for (int j = 0; j < polygonObj.Side.Length; j++)
                    {
                        LineObject currLine = polygonObj.Side[j];

                        //判斷是否有相銜線段                        
                        if (currLine.HasCrossPoint(beam, false)) return false;
                    }
                }

                //雖然有相銜線段，但是接頭距離 > 相連線段的最大寬度
                //故本梁為懸空端點
                return true;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Wall counterpart of IsBeamEndNothing: a column at the end or a crossing side of a nearby
        /// wall's polygon means the end is not free; no nearby walls, or nearby walls whose sides
        /// do not cross this wall, mean it is free.
        /// </summary>
        public bool IsWallEndNothing(DrawingPanel dp, LineObject wall, bool isLeft)
        {
            try
            {
                // The wall end is checked against the columns on the wall's own floor layer.
                PointObject jointColumn = GetWallJointColumn(dp, wall, isLeft);
                if (jointColumn != null) return false;

                List<LineObject> jointWall = GetWallJointWall(dp, wall, isLeft);

                if (jointWall.Count == 0) return true;

                //確認是否有同層相銜接的牆，但斷面不同
                for (int i = 0; i < jointWall.Count; i++)
                {
                    PolygonObject polygonObj = jointWall[i].ToPolygonObject(0);
                    for (int j = 0; j < polygonObj.Side.Length; j++)
                    {
                        LineObject currLine = polygonObj.Side[j];

                        //判斷是否有相銜線段                        
                        if (currLine.HasCrossPoint(wall, false)) return false;
                    }
                }

                //雖然有相銜線段，但是接頭距離 > 相連線段的最大寬度
                //故本牆為懸空端點
                return true;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
    }
}
