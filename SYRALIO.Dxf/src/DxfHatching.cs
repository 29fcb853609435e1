/*
 * Fills a rectangle or closed polygon with DXF hatch line segments spaced by a pitch, and keeps
 * each fill as one block. Construction of each DxfHatching takes hex handles and a block name from
 * the shared Dxf object in a fixed order. It copies that name to a block-table record and an
 * insert entity, which links the three. Line clips each hatch line against the polygon sides
 * through GetCrossPoint. DxfHatchingCollection holds the hatchings and has separate methods that
 * write their block records, block definitions and insert entities, each returning how many text
 * lines it wrote.
 */
using System;
using System.Drawing;
using System.IO;
using System.Collections;
using System.Collections.Generic;

namespace SYRALIO
{
	/// <summary>
	/// A block whose content is the hatch segments; Table and Entity hold the matching record and
	/// insert, and all three share Name.
	/// </summary>
	public class DxfHatching : DxfBlockBase
	{
		/// <summary>
		/// The hatch segments, written between the block header and its end marker in WriteBlocks.
		/// </summary>
		private DxfLineCollection		m_Lines;
		/// <summary>
		/// Block-table record for this block; it gets its own handle and a copy of the block name.
		/// </summary>
		private DxfHatchingTable		m_Table;
		/// <summary>
		/// Insert entity that places the block, on the same layer and under the same name.
		/// </summary>
		private DxfHatchingEntity		m_Entity;

		#region ｺﾝｽﾄﾗｸﾀ

		/// <summary>
		/// Leaves all three member objects null, so they must be assigned through the properties
		/// before the collection writes this hatching.
		/// </summary>
		public DxfHatching()
		{
		}

		/// <summary>
		/// Takes four handles from dxf (block, end of block, record, insert) and one hatch index,
		/// then clips hatch lines to the rectangle's corners. E.g. with dxf.Handle at 31 the block
		/// gets "20", the end of block "21", the record "22" and the insert "23".
		/// </summary>
		public DxfHatching(Dxf dxf, HatchingEnum type, float pitch, RectangleF rect, string layer, string lineType, int color)
		{
			m_Lines = new DxfLineCollection(dxf);
			m_Table = new DxfHatchingTable();
			m_Entity = new DxfHatchingEntity();

			// Pre-increment, so the new counter value is used and then written as upper-case
			// hexadecimal text.
			BlockHandle.Data = Convert.ToString(++dxf.Handle, 16).ToUpper();
			Layer.Data = layer;
			// The same name is copied to the record and the insert below, which is what ties the
			// three together in the file.
			Name.Data = "*X" + (++dxf.HatchIndex).ToString();
			Flag.Data = "1";
			EndBlockHandle.Data = Convert.ToString(++dxf.Handle, 16).ToUpper();

			m_Table.Handle.Data = Convert.ToString(++dxf.Handle, 16).ToUpper();
			m_Table.Name.Data = Name.Data;

			m_Entity.Handle.Data = Convert.ToString(++dxf.Handle, 16).ToUpper();
			m_Entity.Layer.Data = layer;
			m_Entity.Name.Data = Name.Data;

			/////////////////////////////
			Line[] lines = null;
			PointF[] vertices = GetVertices(rect);

			// Pitch is multiplied by dxf.Scale, so the generators work in scaled units; any
			// HatchingEnum value not tested here gives the lattice pattern.
			if (type == HatchingEnum.Upward)
				lines = GetUpwardLines(vertices, dxf.Scale * pitch);
			else if (type == HatchingEnum.Downward)
				lines = GetDownwardLines(vertices, dxf.Scale * pitch);
			else if (type == HatchingEnum.Cross)
				lines = GetCrossLines(vertices, dxf.Scale * pitch);
			else if (type == HatchingEnum.Horizontal)
				lines = GetHorizontalLines(vertices, dxf.Scale * pitch);
			else if (type == HatchingEnum.Vertical)
				lines = GetVerticalLines(vertices, dxf.Scale * pitch);
			else
				lines = GetLatticeLines(vertices, dxf.Scale * pitch);

			// Each clipped segment becomes a DXF line in the block with the given layer, line type
			// and color.
			for (int i = 0; i < lines.Length; i++)
			{
				m_Lines.Add(layer, lineType, color, lines[i].Start, lines[i].End);
			}
			/////////////////////////////
		}

		/// <summary>
		/// Same as the rectangle form, except that the vertices are used in the given order as a
		/// closed polygon, with the last joined back to the first.
		/// </summary>
		public DxfHatching(Dxf dxf, HatchingEnum type, float pitch, PointF[] vertices, string layer, string lineType, int color)
		{
			m_Lines = new DxfLineCollection(dxf);
			m_Table = new DxfHatchingTable();
			m_Entity = new DxfHatchingEntity();

			BlockHandle.Data = Convert.ToString(++dxf.Handle, 16).ToUpper();
			Layer.Data = layer;
			Name.Data = "*X" + (++dxf.HatchIndex).ToString();
			Flag.Data = "1";
			EndBlockHandle.Data = Convert.ToString(++dxf.Handle, 16).ToUpper();

			m_Table.Handle.Data = Convert.ToString(++dxf.Handle, 16).ToUpper();
			m_Table.Name.Data = Name.Data;

			m_Entity.Handle.Data = Convert.ToString(++dxf.Handle, 16).ToUpper();
			m_Entity.Layer.Data = layer;
			m_Entity.Name.Data = Name.Data;

			/////////////////////////////
			Line[] lines = null;
			if (type == HatchingEnum.Upward)
				lines = GetUpwardLines(vertices, dxf.Scale * pitch);
			else if (type == HatchingEnum.Downward)
				lines = GetDownwardLines(vertices, dxf.Scale * pitch);
			else if (type == HatchingEnum.Cross)
				lines = GetCrossLines(vertices, dxf.Scale * pitch);
			else if (type == HatchingEnum.Horizontal)
				lines = GetHorizontalLines(vertices, dxf.Scale * pitch);
			else if (type == HatchingEnum.Vertical)
				lines = GetVerticalLines(vertices, dxf.Scale * pitch);
			else
				lines = GetLatticeLines(vertices, dxf.Scale * pitch);

			for (int i = 0; i < lines.Length; i++)
			{
				m_Lines.Add(layer, lineType, color, lines[i].Start, lines[i].End);
			}
			/////////////////////////////
		}

		/// <summary>
		/// Stores the given segments as they are, without scaling or clipping, after taking handles
		/// and a name as the other constructors do.
		/// </summary>
		public DxfHatching(Dxf dxf, float pitch, Line[] lines, string layer, string lineType, int color)
		{
			m_Lines = new DxfLineCollection(dxf);
			m_Table = new DxfHatchingTable();
			m_Entity = new DxfHatchingEntity();

			BlockHandle.Data = Convert.ToString(++dxf.Handle, 16).ToUpper();
			Layer.Data = layer;
			Name.Data = "*X" + (++dxf.HatchIndex).ToString();
			Flag.Data = "1";
			EndBlockHandle.Data = Convert.ToString(++dxf.Handle, 16).ToUpper();

			m_Table.Handle.Data = Convert.ToString(++dxf.Handle, 16).ToUpper();
			m_Table.Name.Data = Name.Data;

			m_Entity.Handle.Data = Convert.ToString(++dxf.Handle, 16).ToUpper();
			m_Entity.Layer.Data = layer;
			m_Entity.Name.Data = Name.Data;

			for (int i = 0; i < lines.Length; i++)
			{
				m_Lines.Add(layer, lineType, color, lines[i].Start, lines[i].End);
			}
		}

		#endregion ｺﾝｽﾄﾗｸﾀ

		#region ﾌﾟﾛﾊﾟﾃｨ

		/// <summary>
		/// The setters replace the member objects outright, so a new Table or Entity does not
		/// receive the handle or name set in the constructor.
		/// </summary>
		public DxfLineCollection Lines
		{
			get { return m_Lines; }
			set { m_Lines = value; }
		}

		public DxfHatchingTable Table
		{
			get { return m_Table; }
			set { m_Table = value; }
		}

		public DxfHatchingEntity Entity
		{
			get { return m_Entity; }
			set { m_Entity = value; }	
		}

		#endregion プロパティ

		#region メソッド

		/// <summary>
		/// Builds slope +1 segments clipped to the polygon. They are anchored at the vertex with
		/// the smallest X among those with the largest Y. One pass moves the line up from the
		/// anchor, a second moves it down from one step below it. Each pass stops at the first
		/// offset where the line meets fewer than two distinct side crossings.
		/// </summary>
		private Line[] GetUpwardLines(PointF[] vertices, float pitch)
		{
			List<Line> lines = new List<Line>();

			PointF lpoint = new PointF(float.NaN, float.NaN);
			float minX = float.MaxValue;
			float maxY = float.MinValue;
			// Two scans: the first finds the largest Y, the second picks the smallest X among
			// vertices at exactly that Y.
			for (int i = 0; i < vertices.Length; i++)
				if (vertices[i].Y > maxY)
					maxY = vertices[i].Y;
			for (int i = 0; i < vertices.Length; i++)
				if (vertices[i].Y == maxY)
					if (vertices[i].X < minX)
					{
						minX = vertices[i].X;
						lpoint = vertices[i];
					}
			Line[] sides = GetSides(vertices);

			bool bl = true;
			float x = lpoint.X;
			float y = lpoint.Y;
			// A 45° line shifted vertically by p moves p/√2 perpendicular to itself. Stepping by
			// 1.4142 × pitch therefore keeps the gap between hatch lines at pitch; e.g. pitch 10
			// gives p ≈ 14.142.
			float p = 1.4142f * pitch;
			while (bl)
			{
				PointF fp = new PointF(float.NaN, float.NaN);
				PointF tp = new PointF(float.NaN, float.NaN);
				// The endpoints reach 100000 units from the anchor on each axis; crossings are
				// tested segment against segment, so sides beyond that reach are not found.
				PointF lp = new PointF(x - 100000, y - 100000);
				PointF rp = new PointF(x + 100000, y + 100000);
				Line l = new Line(lp, rp);
				// Keeps the first crossing found and then the first one that differs from it. A
				// corner reached from two adjacent sides is counted once, and later crossings are
				// not examined.
				for (int i = 0; i < sides.Length; i++)
				{
					Line s = sides[i];
					PointF cp = l.GetCrossPoint(s, false);
					// float.Equals treats NaN as equal to NaN, whereas == is always false for NaN,
					// so this form is what detects the no-crossing result.
					if (!cp.X.Equals(float.NaN))
					{
						if (fp.X.Equals(float.NaN))
							fp = cp;
						else if (!cp.Equals(fp))
						{
							tp = cp;
							break;
						}
					}
				}
				// Segments are stored with the smaller X first; with fewer than two distinct
				// crossings the pass ends.
				if (!fp.X.Equals(float.NaN) && !tp.X.Equals(float.NaN))
				{
					if (fp.X < tp.X)
						lines.Add(new Line(fp, tp));
					else
						lines.Add(new Line(tp, fp));
				}
				else
				{
					bl = false;
				}
				y += p;
			}

			bl = true;
			// Starts one step below the anchor so that the first pass's anchor line is not
			// produced twice.
			y = lpoint.Y - p;
			while (bl)
			{
				PointF fp = new PointF(float.NaN, float.NaN);
				PointF tp = new PointF(float.NaN, float.NaN);
				PointF lp = new PointF(x - 100000, y - 100000);
				PointF rp = new PointF(x + 100000, y + 100000);
				Line l = new Line(lp, rp);
				for (int i = 0; i < sides.Length; i++)
				{
					Line s = sides[i];
					PointF cp = l.GetCrossPoint(s, false);
					if (!cp.X.Equals(float.NaN))
					{
						if (fp.X.Equals(float.NaN))
							fp = cp;
						else if (!cp.Equals(fp))
						{
							tp = cp;
							break;
						}
					}
				}
				if (!fp.X.Equals(float.NaN) && !tp.X.Equals(float.NaN))
				{
					if (fp.X < tp.X)
						lines.Add(new Line(fp, tp));
					else
						lines.Add(new Line(tp, fp));
				}
				else
				{
					bl = false;
				}
				y -= p;
			}
			return lines.ToArray();
		}

		/// <summary>
		/// Uses the same scheme and the same anchor vertex as GetUpwardLines, but with slope -1
		/// lines from upper left to lower right.
		/// </summary>
		private Line[] GetDownwardLines(PointF[] vertices, float pitch)
		{
			List<Line> lines = new List<Line>();

			PointF lpoint = new PointF(float.NaN, float.NaN);
			float minX = float.MaxValue;
			float maxY = float.MinValue;
			for (int i = 0; i < vertices.Length; i++)
				if (vertices[i].Y > maxY)
					maxY = vertices[i].Y;
			for (int i = 0; i < vertices.Length; i++)
				if (vertices[i].Y == maxY)
					if (vertices[i].X < minX)
					{
						minX = vertices[i].X;
						lpoint = vertices[i];
					}
			Line[] sides = GetSides(vertices);

			bool bl = true;
			float x = lpoint.X;
			float y = lpoint.Y;
			float p = 1.4142f * pitch;
			while (bl)
			{
				PointF fp = new PointF(float.NaN, float.NaN);
				PointF tp = new PointF(float.NaN, float.NaN);
				PointF lp = new PointF(x - 100000, y + 100000);
				PointF rp = new PointF(x + 100000, y - 100000);
				Line l = new Line(lp, rp);
				for (int i = 0; i < sides.Length; i++)
				{
					Line s = sides[i];
					PointF cp = l.GetCrossPoint(s, false);
					if (!cp.X.Equals(float.NaN))
					{
						if (fp.X.Equals(float.NaN))
							fp = cp;
						else if (!cp.Equals(fp))
						{
							tp = cp;
							break;
						}
					}
				}
				if (!fp.X.Equals(float.NaN) && !tp.X.Equals(float.NaN))
				{
					if (fp.X < tp.X)
						lines.Add(new Line(fp, tp));
					else
						lines.Add(new Line(tp, fp));
				}
				else
				{
					bl = false;
				}
				y += p;
			}
			
			bl = true;
			y = lpoint.Y - p;
			while (bl)
			{
				PointF fp = new PointF(float.NaN, float.NaN);
				PointF tp = new PointF(float.NaN, float.NaN);
				PointF lp = new PointF(x - 100000, y + 100000);
				PointF rp = new PointF(x + 100000, y - 100000);
				Line l = new Line(lp, rp);
				for (int i = 0; i < sides.Length; i++)
				{
					Line s = sides[i];
					PointF cp = l.GetCrossPoint(s, false);
					if (!cp.X.Equals(float.NaN))
					{
						if (fp.X.Equals(float.NaN))
							fp = cp;
						else if (!cp.Equals(fp))
						{
							tp = cp;
							break;
						}
					}
				}
				if (!fp.X.Equals(float.NaN) && !tp.X.Equals(float.NaN))
				{
					if (fp.X < tp.X)
						lines.Add(new Line(fp, tp));
					else
						lines.Add(new Line(tp, fp));
				}
				else
				{
					bl = false;
				}
				y -= p;
			}
			return lines.ToArray();
		}

		/// <summary>
		/// Upward segments come first, then downward ones, in a single array; crossings between the
		/// two sets are left as they are.
		/// </summary>
		private Line[] GetCrossLines(PointF[] vertices, float pitch)
		{
			Line[] ups = GetUpwardLines(vertices, pitch);
			Line[] downs = GetDownwardLines(vertices, pitch);
			Line[] lines = new Line[ups.Length + downs.Length];
			ups.CopyTo(lines, 0);
			downs.CopyTo(lines, ups.Length);
			return lines;
		}

		/// <summary>
		/// Horizontal lines run from one pitch below the highest vertex downward. Each spans the
		/// vertex X range plus 100 on both sides, so it reaches every side. The loop ends only when
		/// a line meets fewer than two distinct crossings, so pitch must be positive.
		/// </summary>
		private Line[] GetHorizontalLines(PointF[] vertices, float pitch)
		{
			List<Line> lines = new List<Line>();
			
			float minX = float.MaxValue;
			float maxX = float.MinValue;
			float maxY = float.MinValue;
			for (int i = 0; i < vertices.Length; i++)
			{
				if (vertices[i].X < minX)
					minX = vertices[i].X;
				if (vertices[i].X > maxX)
					maxX = vertices[i].X;
				if (vertices[i].Y > maxY)
					maxY = vertices[i].Y;
			}
			Line[] sides = GetSides(vertices);
	
			// E.g. maxY 100 and pitch 5 give lines at y = 95, 90, 85, … until one falls below the
			// shape.
			float y = maxY - pitch;
			bool bl = true;
			while (bl)
			{
				PointF fp = new PointF(float.NaN, float.NaN);
				PointF tp = new PointF(float.NaN, float.NaN);
				PointF lp = new PointF(minX - 100, y);
				PointF rp = new PointF(maxX + 100, y);
				Line l = new Line(lp, rp);
				for (int i = 0; i < sides.Length; i++)
				{
					Line s = sides[i];
					PointF cp = l.GetCrossPoint(s, false);
					if (!cp.X.Equals(float.NaN))
					{
						if (fp.X.Equals(float.NaN))
							fp = cp;
						else if (!cp.Equals(fp))
						{
							tp = cp;
							break;
						}
					}
				}
				if (!fp.X.Equals(float.NaN) && !tp.X.Equals(float.NaN))
				{
					if (fp.X < tp.X)
						lines.Add(new Line(fp, tp));
					else
						lines.Add(new Line(tp, fp));
				}
				else
				{
					bl = false;
				}
				// Lines run from the top down.
				y -= pitch;
			}
			return lines.ToArray();
		}

		/// <summary>
		/// Vertical lines start one pitch right of the leftmost vertex and step right; e.g. minX 0
		/// and pitch 5 give x = 5, 10, 15, … until a line misses the shape.
		/// </summary>
		private Line[] GetVerticalLines(PointF[] vertices, float pitch)
		{
			List<Line> lines = new List<Line>();
			
			float minX = float.MaxValue;
			float minY = float.MaxValue;
			float maxY = float.MinValue;
			for (int i = 0; i < vertices.Length; i++)
			{
				if (vertices[i].X < minX)
					minX = vertices[i].X;
				if (vertices[i].Y < minY)
					minY = vertices[i].Y;
				if (vertices[i].Y > maxY)
					maxY = vertices[i].Y;
			}
			Line[] sides = GetSides(vertices);
	
			float x = minX + pitch;
			bool bl = true;
			while (bl)
			{
				PointF fp = new PointF(float.NaN, float.NaN);
				PointF tp = new PointF(float.NaN, float.NaN);
				// Reaches 100 beyond the Y range at both ends, so every side can be crossed.
				PointF tp2 = new PointF(x, minY - 100);
				PointF bp = new PointF(x, maxY + 100);
				Line l = new Line(tp2, bp);
				for (int i = 0; i < sides.Length; i++)
				{
					Line s = sides[i];
					PointF cp = l.GetCrossPoint(s, false);
					if (!cp.X.Equals(float.NaN))
					{
						if (fp.X.Equals(float.NaN))
							fp = cp;
						else if (!cp.Equals(fp))
						{
							tp = cp;
							break;
						}
					}
				}
				if (!fp.X.Equals(float.NaN) && !tp.X.Equals(float.NaN))
				{
					// On vertical segments the X values tie, so the else branch makes the second
					// crossing the start.
					if (fp.X < tp.X)
						lines.Add(new Line(fp, tp));
					else
						lines.Add(new Line(tp, fp));
				}
				else
				{
					bl = false;
				}
				x += pitch;
			}
			return lines.ToArray();
		}

		/// <summary>
		/// Horizontal segments first, then vertical, in one array.
		/// </summary>
		private Line[] GetLatticeLines(PointF[] vertices, float pitch)
		{
			Line[] hs = GetHorizontalLines(vertices, pitch);
			Line[] vs = GetVerticalLines(vertices, pitch);
			Line[] lines = new Line[hs.Length + vs.Length];
			hs.CopyTo(lines, 0);
			vs.CopyTo(lines, hs.Length);
			return lines;
		}

		/// <summary>
		/// The corners form a closed loop for GetSides. In System.Drawing Bottom is Y + Height, so
		/// vertex 0 has the larger Y.
		/// </summary>
		private PointF[] GetVertices(RectangleF rect)
		{
			PointF[] vertices = new PointF[4];
			vertices[0] = new PointF(rect.Left, rect.Bottom);
			vertices[1] = new PointF(rect.Right, rect.Bottom);
			vertices[2] = new PointF(rect.Right, rect.Top);
			vertices[3] = new PointF(rect.Left, rect.Top);
			return vertices;
		}

		/// <summary>
		/// Side i joins vertex i to vertex i + 1, and the last side wraps to vertex 0. E.g. four
		/// vertices give sides 0→1, 1→2, 2→3, 3→0. An empty array gives no sides.
		/// </summary>
		private Line[] GetSides(PointF[] vertices)
		{
			Line[] lines = new Line[vertices.Length];
			for (int i = 0; i < vertices.Length; i++)
			{
				PointF start = vertices[i];
				PointF end = vertices[0];
				if (i < vertices.Length - 1)
					end = vertices[i + 1];
				lines[i] = new Line(start, end);
			}
			return lines;
		}
		#endregion メソッド
	}

	#region Line(線ｸﾗｽ)

	/// <summary>
	/// A two-point segment; Start and End keep construction order, while Left and Right order the
	/// endpoints.
	/// </summary>
	public class Line
	{
		private PointF		m_Start = PointF.Empty;
		private PointF		m_End = PointF.Empty;

		#region ｺﾝｽﾄﾗｸﾀ

		public Line(PointF start, PointF end)
		{
			m_Start = start;
			m_End = end;
		}

		#endregion ｺﾝｽﾄﾗｸﾀ

		#region ﾌﾟﾛﾊﾟﾃｨ

		public PointF Start
		{
			get { return m_Start; }
		}

		public PointF End
		{
			get { return m_End; }
		}

		public float Sx
		{
			get { return m_Start.X; }
		}

		public float Sy
		{
			get { return m_Start.Y; }
		}

		public float Ex
		{
			get { return m_End.X; }
		}

		public float Ey
		{
			get { return m_End.Y; }
		}

		/// <summary>
		/// Exact float comparison, so a nearly level segment counts as sloped.
		/// </summary>
		public bool IsHorizontal
		{
			get { return m_Start.Y.Equals(m_End.Y); }
		}

		public bool IsVertical
		{
			get { return m_Start.X.Equals(m_End.X); }
		}

		/// <summary>
		/// Gives the endpoint with smaller X, or with smaller Y when the line is vertical; if both
		/// coordinates tie, End is returned. The setter writes into the field the getter would
		/// pick, chosen before the write, so an assignment can change which end is Left afterwards.
		/// </summary>
		public PointF Left
		{
			get
			{
				if (!IsVertical)
				{
					if (m_Start.X < m_End.X)
						return m_Start;
					else
						return m_End;
				}
				else
				{
					if (m_Start.Y < m_End.Y)
						return m_Start;
					else
						return m_End;
				}
			}
			set
			{
				if (!IsVertical)
				{
					if (m_Start.X < m_End.X)
						m_Start = value;
					else
						m_End = value;
				}
				else
				{
					if (m_Start.Y < m_End.Y)
						m_Start = value;
					else
						m_End = value;
				}
			}
		}

		/// <summary>
		/// Mirror of Left: the larger-X endpoint, or the larger-Y one for vertical lines, with
		/// Start returned when both tie.
		/// </summary>
		public PointF Right
		{
			get
			{
				if (!IsVertical)
				{
					if (m_Start.X < m_End.X)
						return m_End;
					else
						return m_Start;
				}
				else
				{
					if (m_Start.Y < m_End.Y)
						return m_End;
					else
						return m_Start;
				}
			}
			set
			{
				if (!IsVertical)
				{
					if (m_Start.X < m_End.X)
						m_End = value;
					else
						m_Start = value;
				}
				else
				{
					if (m_Start.Y < m_End.Y)
						m_End = value;
					else
						m_Start = value;
				}
			}
		}

		/// <summary>
		/// Printed left to right rather than start to end, with numbers in current-culture format.
		/// </summary>
		public string StartEndString
		{
			get
			{
				PointF left = Left;
				PointF right = Right;
				return "(" + left.X .ToString()+ "," + left.Y.ToString() + ")-(" 
					+ right.X.ToString() + "," + right.Y.ToString() + ")";
			}
		}

		public String LineString
		{
			// Keeps Start-then-End order, unlike StartEndString.
			get { return m_Start.X + "," + m_Start.Y + "," + m_End.X + "," + m_End.Y; }
		}

		#endregion ﾌﾟﾛﾊﾟﾃｨ

		/// <summary>
		/// 直線と線分の交点を求める
		/// </summary>
		/// <param name="line"></param>
		/// <param name="includeExt">延長線を含めるならTrue</param>
		/// <returns></returns>
		public PointF GetCrossPoint(Line line, bool includeExt)
		{
			// Solves Start + m3·(End − Start) = line.Start + m4·(line.End − line.Start) by
			// Cramer's rule. m3 is the position along this line and m4 the position along the
			// argument; 0..1 means within the segment.
			double e1x = m_Start.X;						//線1端点1
			double e1y = m_Start.Y;						//線1端点1
			double e2x = m_End.X - m_Start.X;			//線1方向ベクトル
			double e2y = m_End.Y - m_Start.Y;			//線1方向ベクトル
			double e3x = line.Start.X;						//線2端点1
			double e3y = line.Start.Y;						//線2端点1
			double e4x = line.End.X - line.Start.X;		//線2方向ベクトル
			double e4y = line.End.Y - line.Start.Y;		//線2方向ベクトル
			
			// Zero means the lines are parallel or collinear, and the result is then NaN even if
			// the segments overlap.
			double m2 = e4x * e2y - e2x * e4y;
			if (m2 != 0)
			{
				double a1 = e3x - e1x;
				double a2 = e3y - e1y;
				//交点までのベクトル
				double m3 = (e4x * a2 - e4y * a1) / m2;
				double m4 = (e2x * a2 - e2y * a1) / m2;
				//交点の候補
				double x = e1x + e2x * m3;
				// E.g. this (0,5)-(10,5) against (3,0)-(3,10): m2 = −100, m3 = 0.3 and m4 = 0.5,
				// giving (3,5).
				double y = e1y + e2y * m3;
				//縦線,横線は座標を補正
				if (IsHorizontal)
				{
					// For level or upright lines the exact coordinate replaces the computed one,
					// so no rounding from the division remains in it.
					y = m_Start.Y;
					if (line.IsVertical)
						x = line.Sx;
				}
				else if (IsVertical)
				{
					x = m_Start.X;
					if (line.IsHorizontal)
						y = line.Sy;
				}
				if (includeExt)
				{
					return new PointF((float)x, (float)y);
				}
				else
				{
					// Both endpoints count as on the segment, so a line through a corner crosses
					// both sides meeting there; callers then merge equal points.
					if (0 <= m3 && m3 <= 1 && 0 <= m4 && m4 <= 1)
					{
						return new PointF((float)x, (float)y);
					}
				}
			}
			// NaN in both coordinates means no crossing.
			return new PointF(float.NaN, float.NaN);
		}
	}

	#endregion Line(線ｸﾗｽ)

	/// <summary>
	/// Block-table record data: subclass marker, block name and group 340, fixed at "0".
	/// </summary>
	public class DxfHatchingTable : DxfTableBase
	{
		private DxfData		m_AcDbBlockTableRecord	= new DxfData("100","AcDbBlockTableRecord");
		private DxfData		m_Name					= new DxfData("2","");
		private DxfData		m_PointerID				= new DxfData("340","0");

		#region ｺﾝｽﾄﾗｸﾀ

		public DxfHatchingTable()
		{
		}

		#endregion ｺﾝｽﾄﾗｸﾀ

		#region ﾌﾟﾛﾊﾟﾃｨ

		public DxfData AcDbBlockTableRecord
		{
			get { return m_AcDbBlockTableRecord; }
		}

		public DxfData Name
		{
			get { return m_Name; }
		}

		public DxfData PointerID
		{
			get { return m_PointerID; }
		}

		#endregion ﾌﾟﾛﾊﾟﾃｨ
	}

	/// <summary>
	/// INSERT data: block-reference marker, block name, and insert point in groups 10, 20 and 30.
	/// </summary>
	public class DxfHatchingEntity : DxfEntityBase
	{
		private DxfData		m_AcDbBlockReference	= new DxfData("100","AcDbBlockReference");
		private DxfData		m_Name					= new DxfData("2","");
		private DxfData		m_X						= new DxfData("10","");
		private DxfData		m_Y						= new DxfData("20","");
		private DxfData		m_Z						= new DxfData("30","");

		#region ｺﾝｽﾄﾗｸﾀ

		public DxfHatchingEntity()
		{
			// The block holds the hatch lines in drawing coordinates with its base point at the
			// origin, so the insert point is the origin too.
			m_X.Data = "0.0";
			m_Y.Data = "0.0";
			m_Z.Data = "0.0";
		}

		#endregion ｺﾝｽﾄﾗｸﾀ

		#region ﾌﾟﾛﾊﾟﾃｨ
		
		public DxfData AcDbBlockReference
		{
			get { return m_AcDbBlockReference; }
		}

		public DxfData Name
		{
			get { return m_Name; }
		}

		public DxfData X
		{
			get { return m_X; }
		}

		public DxfData Y
		{
			get { return m_Y; }
		}

		public DxfData Z
		{
			get { return m_Z; }
		}

		#endregion ﾌﾟﾛﾊﾟﾃｨ
	}

	/// <summary>
	/// Holds DxfHatching objects; the Dxf reference supplies handles and scale to the hatchings it
	/// creates.
	/// </summary>
	public class DxfHatchingCollection : CollectionBase
	{
		/// <summary>
		/// Passed to InvalidIndexException to name the source of the error.
		/// </summary>
		private string		m_ClassName = "DxfHatchingCollection";
		private Dxf			m_Dxf = null;

		#region ｺﾝｽﾄﾗｸﾀ

		public DxfHatchingCollection(Dxf dxf)
		{
			m_Dxf = dxf;
		}

		#endregion ｺﾝｽﾄﾗｸﾀ

		#region ﾌﾟﾛﾊﾟﾃｨ
		
		public DxfHatching this[int index]
		{
			get { return (DxfHatching)List[index]; }
			set { List[index] = value; }
		}

		#endregion ﾌﾟﾛﾊﾟﾃｨ

		#region ﾒｿｯﾄﾞ

		public void Add(DxfHatching hatching)
		{
			List.Add(hatching);
		}

		public void Add(HatchingEnum type, float pitch, RectangleF rect, 
			string layer, string lineType, int color)
		{
			// Handle advances here once, then four more times in the constructor, so each Add
			// moves it forward by five.
			m_Dxf.Handle++;
			DxfHatching hatching = new DxfHatching(m_Dxf, type, pitch, rect, layer, lineType, color);
			List.Add(hatching);
		}

		public void Add(HatchingEnum type, float pitch, PointF[] vertices, 
			string layer, string lineType, int color)
		{
			m_Dxf.Handle++;
			DxfHatching hatching = new DxfHatching(m_Dxf, type, pitch, vertices, layer, lineType, color);
			List.Add(hatching);
		}

		public void Add(float pitch, Line[] lines, 
			string layer, string lineType, int color)
		{
			m_Dxf.Handle++;
			DxfHatching hatching = new DxfHatching(m_Dxf, pitch, lines, layer, lineType, color);
			List.Add(hatching);
		}

		/// <summary>
		/// An out-of-range index raises InvalidIndexException rather than the base list's own
		/// exception.
		/// </summary>
		public void Remove(int index)
		{
			if (index >= 0 && index < Count)
			{
				List.RemoveAt(index);
			}
			else
			{
				throw new InvalidIndexException("ｲﾝﾃﾞｯｸｽが無効です。", m_ClassName);
			}
		}

		#endregion ﾒｿｯﾄﾞ
		
		#region ﾌｧｲﾙ出力用ﾒｿｯﾄﾞ

		/// <summary>
		/// Writes one BLOCK … end-of-block group per hatching as alternating code and value lines.
		/// Per hatching it counts 24 + whatever Lines.Write returns + 10. Any exception is rethrown
		/// as ApplicationException with the method name appended and the original kept as inner
		/// exception.
		/// </summary>
		public int WriteBlocks(StreamWriter sw)
		{
			int num = 0;
			try
			{
				for (int i = 0; i < Count; i++)
				{
					DxfHatching hatching = (DxfHatching)List[i];
					sw.WriteLine("0");
					sw.WriteLine("BLOCK");
					sw.WriteLine(hatching.BlockHandle.GCode);
					sw.WriteLine(hatching.BlockHandle.Data);
					sw.WriteLine(hatching.AcDbEntity.GCode);
					sw.WriteLine(hatching.AcDbEntity.Data);
					sw.WriteLine(hatching.Layer.GCode);
					sw.WriteLine(hatching.Layer.Data);
					sw.WriteLine(hatching.AcDbBlockBegin.GCode);
					sw.WriteLine(hatching.AcDbBlockBegin.Data);
					sw.WriteLine(hatching.Name.GCode);
					sw.WriteLine(hatching.Name.Data);
					sw.WriteLine(hatching.Flag.GCode);
					sw.WriteLine(hatching.Flag.Data);
					sw.WriteLine(hatching.X.GCode);
					sw.WriteLine(hatching.X.Data);
					sw.WriteLine(hatching.Y.GCode);
					sw.WriteLine(hatching.Y.Data);
					sw.WriteLine(hatching.Z.GCode);
					sw.WriteLine(hatching.Z.Data);
					sw.WriteLine(hatching.Name2nd.GCode);
					sw.WriteLine(hatching.Name2nd.Data);
					sw.WriteLine(hatching.Xref.GCode);
					sw.WriteLine(hatching.Xref.Data);
					// "0", "BLOCK" and eleven code/value pairs.
					num += 24;
					// The segments sit between the block header and its end marker.
					num += hatching.Lines.Write(sw);
					sw.WriteLine(hatching.EndBlock.GCode);
					sw.WriteLine(hatching.EndBlock.Data);
					sw.WriteLine(hatching.EndBlockHandle.GCode);
					sw.WriteLine(hatching.EndBlockHandle.Data);
					sw.WriteLine(hatching.AcDbEntity.GCode);
					sw.WriteLine(hatching.AcDbEntity.Data);
					sw.WriteLine(hatching.Layer.GCode);
					sw.WriteLine(hatching.Layer.Data);
					sw.WriteLine(hatching.AcDbBlockEnd.GCode);
					sw.WriteLine(hatching.AcDbBlockEnd.Data);
					// Five code/value pairs close the block.
					num += 10;
				}
				return num;
			}
			catch (Exception e)
			{
				throw new ApplicationException(e.Message + "\n(DxfHatchingCollection.WriteBlocks)", e);
			}
		}

		/// <summary>
		/// Writes one BLOCK_RECORD per hatching: "0", the record name and five code/value pairs, 12
		/// lines each.
		/// </summary>
		public int WriteTables(StreamWriter sw)
		{
			int num = 0;
			try
			{
				for (int i = 0; i < Count; i++)
				{
					DxfHatching hatching = (DxfHatching)List[i];
					sw.WriteLine("0");
					sw.WriteLine("BLOCK_RECORD");
					sw.WriteLine(hatching.Table.Handle.GCode);
					sw.WriteLine(hatching.Table.Handle.Data);
					sw.WriteLine(hatching.Table.AcDbSymbolTableRecord.GCode);
					sw.WriteLine(hatching.Table.AcDbSymbolTableRecord.Data);
					sw.WriteLine(hatching.Table.AcDbBlockTableRecord.GCode);
					sw.WriteLine(hatching.Table.AcDbBlockTableRecord.Data);
					sw.WriteLine(hatching.Table.Name.GCode);
					sw.WriteLine(hatching.Table.Name.Data);
					sw.WriteLine(hatching.Table.PointerID.GCode);
					sw.WriteLine(hatching.Table.PointerID.Data);
					num += 12;
				}
				return num;
			}
			catch (Exception e)
			{
				throw new ApplicationException(e.Message + "\n(DxfHatchingCollection.WriteTables)", e);
			}
		}

		/// <summary>
		/// Writes one INSERT per hatching: 8 fixed lines, 2 more each for line type and color, then
		/// 10 for the reference part, so 18 to 22 lines each.
		/// </summary>
		public int WriteEntities(StreamWriter sw)
		{
			int num = 0;
			try
			{
				for (int i = 0; i < Count; i++)
				{
					DxfHatching hatching = (DxfHatching)List[i];
					sw.WriteLine("0");
					sw.WriteLine("INSERT");
					sw.WriteLine(hatching.Entity.Handle.GCode);
					sw.WriteLine(hatching.Entity.Handle.Data);
					sw.WriteLine(hatching.Entity.AcDbEntity.GCode);
					sw.WriteLine(hatching.Entity.AcDbEntity.Data);
					sw.WriteLine(hatching.Entity.Layer.GCode);
					sw.WriteLine(hatching.Entity.Layer.Data);
					num += 8;
					// Line type and color are written only when their data is non-empty.
					if (hatching.Entity.LineType.Data != string.Empty)
					{
						sw.WriteLine(hatching.Entity.LineType.GCode);
						sw.WriteLine(hatching.Entity.LineType.Data);
						num += 2;
					}
					if (hatching.Entity.Color.Data != string.Empty)
					{
						sw.WriteLine(hatching.Entity.Color.GCode);
						sw.WriteLine(hatching.Entity.Color.Data);
						num += 2;
					}
					sw.WriteLine(hatching.Entity.AcDbBlockReference.GCode);
					sw.WriteLine(hatching.Entity.AcDbBlockReference.Data);
					sw.WriteLine(hatching.Entity.Name.GCode);
					sw.WriteLine(hatching.Entity.Name.Data);
					sw.WriteLine(hatching.Entity.X.GCode);
					sw.WriteLine(hatching.Entity.X.Data);
					sw.WriteLine(hatching.Entity.Y.GCode);
					sw.WriteLine(hatching.Entity.Y.Data);
					sw.WriteLine(hatching.Entity.Z.GCode);
					sw.WriteLine(hatching.Entity.Z.Data);
					num += 10;
				}
				return num;
			}
			catch (Exception e)
			{
				throw new ApplicationException(e.Message + "\n(DxfHatchingCollection.WriteEntities)", e);
			}
		}
		
		#endregion ﾌｧｲﾙ出力用ﾒｿｯﾄﾞ
	}
}
