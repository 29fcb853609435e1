/*
 * Builds the inputs for elevation drawings. It picks out the wall lines and footing polygons that
 * relate to a base line, maps grid lines that cross a slab into the slab's own coordinates, and
 * turns beam and wall records into 2D outlines placed at a given offset. The outline methods read
 * the beam or wall's 3D end or corner coordinates from its Info table, and a beam's depths come
 * from the section list m_SecBeams. The last group of methods returns the distinct section names
 * held in each section list. Each geometry method rethrows any failure as an ApplicationException
 * that carries only the original message.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using SYRALIO;
using System.Management;
using System.Xml.Linq;

namespace RCD
{
	public partial class Rcd : IDisposable
	{
		/// <summary>
		/// Collects the lines on any layer whose name contains "Wall_" that lie parallel to
		/// baseLine and sit within maxDistance of it. Each candidate is expanded to a zero-offset
		/// polygon, and its parallel sides are measured against baseLine. The original line is
		/// added, not the polygon side. It is added at most once, because the side loop breaks on
		/// the first side that is close enough.
		/// </summary>
		public List<LineObject> GetWalls(DrawingPanel dp, LineObject baseLine, float maxDistance = 500f)
		{
			try
			{
				List<LineObject> walls = new List<LineObject>();
				List<PointObject> columns = this.GetColumns(dp, baseLine);
				for (int i = 0; i < dp.Lines.Count; i++)
				{
					if (dp.Lines[i].Layer.IndexOf("Wall_") != -1)
					{
						LineObject line = dp.Lines[i];
						if (line.IsParallel(baseLine))
						{
							PolygonObject polygon = line.ToPolygonObject(0f);
							if (polygon != null)
							{
								for (int j = 0; j < polygon.Side.Length; j++)
								{
									LineObject side = polygon.Side[j];
									if (side.IsParallel(baseLine))
									{
										// The distance test is inclusive, so a wall exactly
										// maxDistance away is kept.
										float distance = DrawingPanel.GetDistanceFromLtoL(side, baseLine);
										if (distance <= maxDistance)
										{
											walls.Add(line);
											break;
										}
									}
								}
							}
						}
					}
				}
				return walls;
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
		}

		/// <summary>
		/// Returns every polygon on the layer named exactly "Footing" that has a crossing point
		/// with baseLine, in drawing order. The layer match is a full string comparison, unlike the
		/// substring test used for walls.
		/// </summary>
		public List<PolygonObject> GetFootings(DrawingPanel dp, LineObject baseLine)
		{
			try
			{
				List<PolygonObject> footings = new List<PolygonObject>();
				for (int i = 0; i < dp.Polygons.Count; i++)
				{
					if (dp.Polygons[i].Layer == "Footing")
					{
						PolygonObject polygon = dp.Polygons[i];
						// The second argument is passed as false for every footing.
						if (polygon.HasCrossPoint(baseLine, false))
						{
							footings.Add(polygon);
						}
					}
				}
				return footings;
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
		}

		/// <summary>
		/// For each side of the slab, GetCrossBaseLines supplies the base lines that relate to that
		/// side within the given distance. Each one is rebuilt as a line spanning the slab's full
		/// width or height, in coordinates whose origin is the slab's (Xmin, Ymin) corner. Cross
		/// lines that are neither horizontal nor vertical are skipped.
		/// </summary>
		public List<LineObject> GetBaseLineOfSlab(DrawingPanel dp, PolygonObject slab, float distance)
		{
			try
			{
				List<LineObject> lineObjects = new List<LineObject>();
				for (int i = 0; i < slab.Side.Length; i++)
				{
					LineObject side = slab.Side[i];
					List<LineObject> crossBaseLines = this.GetCrossBaseLines(dp, side, distance);
					for (int j = 0; j < crossBaseLines.Count; j++)
					{
						LineObject crossLine = crossBaseLines[j];
						if (crossLine.IsHorizontal)
						{
							// Worked example: with Ymin = 1000, Sy = 1500 and a width of 4000, the
							// slab base line runs from (0, 500) to (4000, 500).
							PointF start = new PointF(0f, crossLine.Sy - slab.Ymin);
							PointF end = new PointF(slab.MaxSize.Width, crossLine.Sy - slab.Ymin);
							LineObject slabBaseLine = new LineObject(start, end)
							{
								Name = crossLine.Name
							};
							// The same named base line can be returned for several sides, so names
							// are de-duplicated and the first occurrence wins.
							if (lineObjects.Find((LineObject l) => l.Name == slabBaseLine.Name) == null)
							{
								lineObjects.Add(slabBaseLine);
							}
						}
						else if (crossLine.IsVertical)
						{
							// Vertical case mirrors the horizontal one: x is shifted by Xmin and
							// the line spans the slab's full height.
							PointF start = new PointF(crossLine.Sx - slab.Xmin, 0f);
							PointF end = new PointF(crossLine.Sx - slab.Xmin, slab.MaxSize.Height);
							LineObject slabBaseLine = new LineObject(start, end)
							{
								Name = crossLine.Name
							};
							if (lineObjects.Find((LineObject l) => l.Name == slabBaseLine.Name) == null)
							{
								lineObjects.Add(slabBaseLine);
							}
						}
					}
				}
				return lineObjects;
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
		}

		/// <summary>
		/// Builds the side outline of a beam as a polygon anchored at offset. It returns null when
		/// the Code, Floor or SX entries are missing. The section type selects the shape: TAPER
		/// gives 4 points with separate start and end depths, HAUNCH gives 6 points, and any other
		/// type gives 4 points with one constant depth. In every branch, point 0 is the top at the
		/// drawing's left end, and the last point is the top at the right end, shifted vertically
		/// by the difference in elevation.
		/// </summary>
		public PointF[] GetElevationOfBeam(LineObject beam, PointF offset)
		{
			PointF[] result;
			try
			{
				if (!beam.Info.Contains("Code") || !beam.Info.Contains("Floor") || !beam.Info.ContainsKey("SX"))
				{
					result = null;
				}
				else
				{
					PointF[] points = null;
					// Only SX is checked before reading, so a missing SY, SZ, EX, EY or EZ entry
					// throws and surfaces as ApplicationException.
					float sx = Convert.ToSingle(beam.Info["SX"]);
					float sy = Convert.ToSingle(beam.Info["SY"]);
					float sz = Convert.ToSingle(beam.Info["SZ"]);
					float ex = Convert.ToSingle(beam.Info["EX"]);
					float ey = Convert.ToSingle(beam.Info["EY"]);
					float ez = Convert.ToSingle(beam.Info["EZ"]);
					string code = beam.Info["Code"].ToString();
					string floor = beam.Info["Floor"].ToString();
					// When the beam's Left point is not its Start, the outline is drawn from the
					// end, so the start and end depths, the haunch lengths and the sign of the
					// elevation difference all swap.
					bool reversed = !beam.Left.Equals(beam.Start);
					// The section must match both floor and code. If none matches, secBeam is null
					// and the next line throws, which also surfaces as ApplicationException.
					SecBeam secBeam = this.m_SecBeams.Find((SecBeam b) => 
					{
						if (!(b.Floor == floor))
						{
							return false;
						}
						return b.Name == code;
					});
					if (secBeam.SectionType == "TAPER")
					{
						points = new PointF[4];
						float heightStart = secBeam.SizeStart.Height;
						float heightEnd = secBeam.SizeEnd.Height;
						if (!reversed)
						{
							if (beam.IsHorizontal)
							{
								// Worked example: with offset (100, 200), sx = 0, ex = 6000, sz =
								// ez = 0, heightStart = 600 and heightEnd = 400, the points are
								// (100, 200), (100, -400), (6100, -200) and (6100, 200).
								points[0] = new PointF(offset.X, offset.Y);
								points[1] = new PointF(offset.X, offset.Y - heightStart);
								points[2] = new PointF(offset.X + ex - sx, offset.Y + ez - sz - heightEnd);
								points[3] = new PointF(offset.X + ex - sx, offset.Y + ez - sz);
							}
							else if (!beam.IsVertical)
							{
								// Diagonal beams use the plan length, which is never negative.
								// Horizontal and vertical beams instead use the signed difference
								// along x or y.
								float length = (float)Math.Sqrt((double)((ex - sx) * (ex - sx) + (ey - sy) * (ey - sy)));
								points[0] = new PointF(offset.X, offset.Y);
								points[1] = new PointF(offset.X, offset.Y - heightStart);
								points[2] = new PointF(offset.X + length, offset.Y + ez - sz - heightEnd);
								points[3] = new PointF(offset.X + length, offset.Y + ez - sz);
							}
							else
							{
								points[0] = new PointF(offset.X, offset.Y);
								points[1] = new PointF(offset.X, offset.Y - heightStart);
								points[2] = new PointF(offset.X + ey - sy, offset.Y + ez - sz - heightEnd);
								points[3] = new PointF(offset.X + ey - sy, offset.Y + ez - sz);
							}
						}
						else if (beam.IsHorizontal)
						{
							// Reversed: the end depth is at the left and the start depth at the
							// right, and the elevation change becomes sz - ez.
							points[0] = new PointF(offset.X, offset.Y);
							points[1] = new PointF(offset.X, offset.Y - heightEnd);
							points[2] = new PointF(offset.X + sx - ex, offset.Y + sz - ez - heightStart);
							points[3] = new PointF(offset.X + sx - ex, offset.Y + sz - ez);
						}
						else if (!beam.IsVertical)
						{
							float length = (float)Math.Sqrt((double)((ex - sx) * (ex - sx) + (ey - sy) * (ey - sy)));
							points[0] = new PointF(offset.X, offset.Y);
							points[1] = new PointF(offset.X, offset.Y - heightEnd);
							points[2] = new PointF(offset.X + length, offset.Y + sz - ez - heightStart);
							points[3] = new PointF(offset.X + length, offset.Y + sz - ez);
						}
						else
						{
							points[0] = new PointF(offset.X, offset.Y);
							points[1] = new PointF(offset.X, offset.Y - heightEnd);
							points[2] = new PointF(offset.X + sy - ey, offset.Y + sz - ez - heightStart);
							points[3] = new PointF(offset.X + sy - ey, offset.Y + sz - ez);
						}
					}
					else if (secBeam.SectionType != "HAUNCH")
					{
						points = new PointF[4];
						// Non-taper, non-haunch sections use Size.Height as a single depth at both
						// ends. Otherwise the layout matches the TAPER branch.
						float height = secBeam.Size.Height;
						if (!reversed)
						{
							if (beam.IsHorizontal)
							{
								points[0] = new PointF(offset.X, offset.Y);
								points[1] = new PointF(offset.X, offset.Y - height);
								points[2] = new PointF(offset.X + ex - sx, offset.Y + ez - sz - height);
								points[3] = new PointF(offset.X + ex - sx, offset.Y + ez - sz);
							}
							else if (!beam.IsVertical)
							{
								float length = (float)Math.Sqrt((double)((ex - sx) * (ex - sx) + (ey - sy) * (ey - sy)));
								points[0] = new PointF(offset.X, offset.Y);
								points[1] = new PointF(offset.X, offset.Y - height);
								points[2] = new PointF(offset.X + length, offset.Y + ez - sz - height);
								points[3] = new PointF(offset.X + length, offset.Y + ez - sz);
							}
							else
							{
								points[0] = new PointF(offset.X, offset.Y);
								points[1] = new PointF(offset.X, offset.Y - height);
								points[2] = new PointF(offset.X + ey - sy, offset.Y + ez - sz - height);
								points[3] = new PointF(offset.X + ey - sy, offset.Y + ez - sz);
							}
						}
						else if (beam.IsHorizontal)
						{
							points[0] = new PointF(offset.X, offset.Y);
							points[1] = new PointF(offset.X, offset.Y - height);
							points[2] = new PointF(offset.X + sx - ex, offset.Y + sz - ez - height);
							points[3] = new PointF(offset.X + sx - ex, offset.Y + sz - ez);
						}
						else if (!beam.IsVertical)
						{
							float length = (float)Math.Sqrt((double)((ex - sx) * (ex - sx) + (ey - sy) * (ey - sy)));
							points[0] = new PointF(offset.X, offset.Y);
							points[1] = new PointF(offset.X, offset.Y - height);
							points[2] = new PointF(offset.X + length, offset.Y + sz - ez - height);
							points[3] = new PointF(offset.X + length, offset.Y + sz - ez);
						}
						else
						{
							points[0] = new PointF(offset.X, offset.Y);
							points[1] = new PointF(offset.X, offset.Y - height);
							points[2] = new PointF(offset.X + sy - ey, offset.Y + sz - ez - height);
							points[3] = new PointF(offset.X + sy - ey, offset.Y + sz - ez);
						}
					}
					else
					{
						// Haunched beams add two inner points at the centre depth. Worked example:
						// with a length of 6000, haunchStart = 1000 and haunchEnd = 800, the inner
						// points sit at offset.X + 1000 and offset.X + 5200. Those inner points
						// use offset.Y - heightCenter and do not include the end-to-end elevation
						// change.
						points = new PointF[6];
						float heightStart = secBeam.SizeStart.Height;
						float heightCenter = secBeam.SizeCenter.Height;
						float heightEnd = secBeam.SizeEnd.Height;
						float haunchStart = secBeam.HaunchStart;
						float haunchEnd = secBeam.HaunchEnd;
						if (!reversed)
						{
							if (beam.IsHorizontal)
							{
								points[0] = new PointF(offset.X, offset.Y);
								points[1] = new PointF(offset.X, offset.Y - heightStart);
								points[2] = new PointF(offset.X + haunchStart, offset.Y - heightCenter);
								points[3] = new PointF(offset.X + ex - sx - haunchEnd, offset.Y - heightCenter);
								points[4] = new PointF(offset.X + ex - sx, offset.Y + ez - sz - heightEnd);
								points[5] = new PointF(offset.X + ex - sx, offset.Y + ez - sz);
							}
							else if (!beam.IsVertical)
							{
								float length = (float)Math.Sqrt((double)((ex - sx) * (ex - sx) + (ey - sy) * (ey - sy)));
								points[0] = new PointF(offset.X, offset.Y);
								points[1] = new PointF(offset.X, offset.Y - heightStart);
								points[2] = new PointF(offset.X + haunchStart, offset.Y - heightCenter);
								points[3] = new PointF(offset.X + length - haunchEnd, offset.Y - heightCenter);
								points[4] = new PointF(offset.X + length, offset.Y + ez - sz - heightEnd);
								points[5] = new PointF(offset.X + length, offset.Y + ez - sz);
							}
							else
							{
								points[0] = new PointF(offset.X, offset.Y);
								points[1] = new PointF(offset.X, offset.Y - heightStart);
								points[2] = new PointF(offset.X + haunchStart, offset.Y - heightCenter);
								points[3] = new PointF(offset.X + ey - sy - haunchEnd, offset.Y - heightCenter);
								points[4] = new PointF(offset.X + ey - sy, offset.Y + ez - sz - heightEnd);
								points[5] = new PointF(offset.X + ey - sy, offset.Y + ez - sz);
							}
						}
						else if (beam.IsHorizontal)
						{
							points[0] = new PointF(offset.X, offset.Y);
							points[1] = new PointF(offset.X, offset.Y - heightEnd);
							// Reversed haunch: haunchEnd is measured from the left end and
							// haunchStart from the right end.
							points[2] = new PointF(offset.X + haunchEnd, offset.Y - heightCenter);
							points[3] = new PointF(offset.X + sx - ex - haunchStart, offset.Y - heightCenter);
							points[4] = new PointF(offset.X + sx - ex, offset.Y + sz - ez - heightStart);
							points[5] = new PointF(offset.X + sx - ex, offset.Y + sz - ez);
						}
						else if (!beam.IsVertical)
						{
							float length = (float)Math.Sqrt((double)((ex - sx) * (ex - sx) + (ey - sy) * (ey - sy)));
							points[0] = new PointF(offset.X, offset.Y);
							points[1] = new PointF(offset.X, offset.Y - heightEnd);
							points[2] = new PointF(offset.X + haunchEnd, offset.Y - heightCenter);
							points[3] = new PointF(offset.X + length - haunchStart, offset.Y - heightCenter);
							points[4] = new PointF(offset.X + length, offset.Y + sz - ez - heightStart);
							points[5] = new PointF(offset.X + length, offset.Y + sz - ez);
						}
						else
						{
							points[0] = new PointF(offset.X, offset.Y);
							points[1] = new PointF(offset.X, offset.Y - heightEnd);
							points[2] = new PointF(offset.X + haunchEnd, offset.Y - heightCenter);
							points[3] = new PointF(offset.X + sy - ey - haunchStart, offset.Y - heightCenter);
							points[4] = new PointF(offset.X + sy - ey, offset.Y + sz - ez - heightStart);
							points[5] = new PointF(offset.X + sy - ey, offset.Y + sz - ez);
						}
					}
					result = points;
				}
			}
			catch (Exception exception)
			{
				throw new ApplicationException(exception.Message);
			}
			return result;
		}

		/// <summary>
		/// Builds a wall's 4-corner elevation outline from the Info entries X0..Z3, anchored at
		/// offset. It returns null only when X0 is absent; any other missing corner entry throws.
		/// The horizontal drawing axis is the x difference for horizontal walls, the y difference
		/// for vertical walls, and the plan distance otherwise. The vertical axis is the z
		/// difference from the anchor corner.
		/// </summary>
		public PointF[] GetElevationOfWall(LineObject wall, PointF offset)
		{
			PointF[] result;
			try
			{
				if (!wall.Info.ContainsKey("X0"))
				{
					result = null;
				}
				else
				{
					PointF[] points = new PointF[4];
					float x0 = Convert.ToSingle(wall.Info["X0"]);
					float y0 = Convert.ToSingle(wall.Info["Y0"]);
					float z0 = Convert.ToSingle(wall.Info["Z0"]);
					float x1 = Convert.ToSingle(wall.Info["X1"]);
					float y1 = Convert.ToSingle(wall.Info["Y1"]);
					float z1 = Convert.ToSingle(wall.Info["Z1"]);
					float x2 = Convert.ToSingle(wall.Info["X2"]);
					float y2 = Convert.ToSingle(wall.Info["Y2"]);
					float z2 = Convert.ToSingle(wall.Info["Z2"]);
					float x3 = Convert.ToSingle(wall.Info["X3"]);
					float y3 = Convert.ToSingle(wall.Info["Y3"]);
					float z3 = Convert.ToSingle(wall.Info["Z3"]);
					bool reversed = !wall.Left.Equals(wall.Start);
					if (!reversed)
					{
						if (wall.IsHorizontal)
						{
							// Worked example: with corners (0,0,0), (5000,0,0), (5000,0,3000) and
							// (0,0,3000) and offset (0, 0), the outline is (0,0), (5000,0),
							// (5000,3000) and (0,3000).
							points[0] = new PointF(offset.X, offset.Y);
							points[1] = new PointF(offset.X + x1 - x0, offset.Y + z1 - z0);
							points[2] = new PointF(offset.X + x2 - x0, offset.Y + z2 - z0);
							points[3] = new PointF(offset.X + x3 - x0, offset.Y + z3 - z0);
						}
						else if (!wall.IsVertical)
						{
							float length1 = (float)Math.Sqrt((double)((x1 - x0) * (x1 - x0) + (y1 - y0) * (y1 - y0)));
							float length2 = (float)Math.Sqrt((double)((x2 - x0) * (x2 - x0) + (y2 - y0) * (y2 - y0)));
							float length3 = (float)Math.Sqrt((double)((x3 - x0) * (x3 - x0) + (y3 - y0) * (y3 - y0)));
							points[0] = new PointF(offset.X, offset.Y);
							points[1] = new PointF(offset.X + length1, offset.Y + z1 - z0);
							points[2] = new PointF(offset.X + length2, offset.Y + z2 - z0);
							points[3] = new PointF(offset.X + length3, offset.Y + z3 - z0);
						}
						else
						{
							points[0] = new PointF(offset.X, offset.Y);
							points[1] = new PointF(offset.X + y1 - y0, offset.Y + z1 - z0);
							points[2] = new PointF(offset.X + y2 - y0, offset.Y + z2 - z0);
							points[3] = new PointF(offset.X + y3 - y0, offset.Y + z3 - z0);
						}
					}
					else if (wall.IsHorizontal)
					{
						// Reversed horizontal and vertical walls are anchored at corner 1 and then
						// visit corners 0, 3 and 2, so the outline keeps a consistent winding when
						// drawn from the other end.
						points[0] = new PointF(offset.X, offset.Y);
						points[1] = new PointF(offset.X + x0 - x1, offset.Y + z0 - z1);
						points[2] = new PointF(offset.X + x3 - x1, offset.Y + z3 - z1);
						points[3] = new PointF(offset.X + x2 - x1, offset.Y + z2 - z1);
					}
					else if (!wall.IsVertical)
					{
						float length1 = (float)Math.Sqrt((double)((x0 - x1) * (x0 - x1) + (y0 - y1) * (y0 - y1)));
						float length2 = (float)Math.Sqrt((double)((x0 - x2) * (x0 - x2) + (y0 - y2) * (y0 - y2)));
						float length3 = (float)Math.Sqrt((double)((x0 - x3) * (x0 - x3) + (y0 - y3) * (y0 - y3)));
						points[0] = new PointF(offset.X, offset.Y);
						points[1] = new PointF(offset.X + length1, offset.Y + z0 - z1);
						points[2] = new PointF(offset.X + length2, offset.Y + z3 - z1);
						points[3] = new PointF(offset.X + length3, offset.Y + z2 - z1);
					}
					else
					{
						points[0] = new PointF(offset.X, offset.Y);
						points[1] = new PointF(offset.X + y0 - y1, offset.Y + z0 - z1);
						points[2] = new PointF(offset.X + y3 - y1, offset.Y + z3 - z1);
						points[3] = new PointF(offset.X + y2 - y1, offset.Y + z2 - z1);
					}
					result = points;
				}
			}
			catch (Exception exception)
			{
				throw new ApplicationException(exception.Message);
			}
			return result;
		}

		/// <summary>
		/// Returns the distinct column section names in first-seen order. Sections that share a
		/// name on different floors produce a single entry, and an empty list yields an empty
		/// result. The duplicate check is a linear List.Contains, so cost grows quadratically with
		/// the section count.
		/// </summary>
		public List<string> GetSecColumnCodeList()
		{
			List<string> codes = new List<string>();
			for (int i = 0; i < this.m_SecColumns.Count; i++)
			{
				if (!codes.Contains(this.m_SecColumns[i].Name))
				{
					codes.Add(this.m_SecColumns[i].Name);
				}
			}
			return codes;
		}

		/// <summary>
		/// Distinct beam section names in the order they first appear in m_SecBeams. Sections are
		/// not told apart by floor here, although GetElevationOfBeam matches on floor as well.
		/// </summary>
		public List<string> GetSecBeamCodeList()
		{
			List<string> codes = new List<string>();
			for (int i = 0; i < this.m_SecBeams.Count; i++)
			{
				if (!codes.Contains(this.m_SecBeams[i].Name))
				{
					codes.Add(this.m_SecBeams[i].Name);
				}
			}
			return codes;
		}

		/// <summary>
		/// Distinct wall section names from m_SecWalls, with first occurrence kept.
		/// </summary>
		public List<string> GetSecWallCodeList()
		{
			List<string> codes = new List<string>();
			for (int i = 0; i < this.m_SecWalls.Count; i++)
			{
				if (!codes.Contains(this.m_SecWalls[i].Name))
				{
					codes.Add(this.m_SecWalls[i].Name);
				}
			}
			return codes;
		}

		/// <summary>
		/// Distinct slab section names from m_SecSlabs, with first occurrence kept.
		/// </summary>
		public List<string> GetSecSlabCodeList()
		{
			List<string> codes = new List<string>();
			for (int i = 0; i < this.m_SecSlabs.Count; i++)
			{
				if (!codes.Contains(this.m_SecSlabs[i].Name))
				{
					codes.Add(this.m_SecSlabs[i].Name);
				}
			}
			return codes;
		}

		/// <summary>
		/// Distinct footing section names from m_SecFootings, with first occurrence kept.
		/// </summary>
		public List<string> GetSecFootingCodeList()
		{
			List<string> codes = new List<string>();
			for (int i = 0; i < this.m_SecFootings.Count; i++)
			{
				if (!codes.Contains(this.m_SecFootings[i].Name))
				{
					codes.Add(this.m_SecFootings[i].Name);
				}
			}
			return codes;
		}
	}
}
