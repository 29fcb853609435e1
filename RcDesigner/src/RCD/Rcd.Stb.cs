/*
 * Imports an ST-Bridge model into the current job. ImportStb reads the file with StbReader and
 * rebuilds the floor list from the stories. It then appends the section definitions to the section
 * lists, draws the grid lines, and adds each member as a drawing object on the DrawingPanel. Each
 * member position is its node position plus per-end offsets, and its floor comes from
 * GetStbNodeFloor. Sections are loaded before members because the footing step looks its section
 * up in m_SecFootings by name. Any failure is rethrown as an ApplicationException with the method
 * name appended.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using SYRALIO;

namespace RCD
{
	/// <summary>
	/// ST-Bridge(STB)ファイルからの物件作成
	/// </summary>
	public partial class Rcd : IDisposable
	{
		/// <summary>
		/// STBファイルを読み込み、階・通り芯・部材(柱,梁,壁,スラブ,基礎)と断面を物件に追加する。
		/// 新規物件の開始後に呼ぶ。
		/// </summary>
		public bool ImportStb(DrawingPanel dp, string fileName)
		{
			try
			{
				StbReader stb = new StbReader();
				stb.Read(fileName);

				// The project name replaces the job title only when it is not empty; otherwise the
				// current title is kept.
				if (stb.Common.ProjectName != string.Empty) m_JobTitle = stb.Common.ProjectName;

				// 階
				m_FloorList.Clear();
				// Only the floor list is cleared; the section lists below are appended to. Stories
				// are sorted by descending height, so the top floor comes first: heights 0, 3500
				// and 7000 become floors in the order 7000, 3500, 0.
				foreach (StbStory story in stb.Stories.OrderByDescending(s => s.Height))
				{
					m_FloorList.Add(new Floor(GetStbFloorName(story.Name), (float)story.Height, GetStbFloorKind(story.Kind)));
				}

				// 断面
				foreach (StbSecColumnRc c in stb.SecColumns)
				{
					SecColumn sec = new SecColumn();
					// Column and beam sections receive the floor naming text m_FloorName, while
					// wall and footing sections are copied without it.
					sec.CopyStb(c, m_FloorName);
					m_SecColumns.Add(sec);
				}
				foreach (StbSecBeamRc b in stb.SecBeams)
				{
					SecBeam sec = new SecBeam();
					sec.CopyStb(b, m_FloorName);
					m_SecBeams.Add(sec);
				}
				foreach (StbSecWallRc w in stb.SecWalls)
				{
					SecWall sec = new SecWall();
					sec.CopyStb(w);
					m_SecWalls.Add(sec);
				}
				foreach (StbSecSlabRc s in stb.SecSlabs)
				{
					SecSlab sec = new SecSlab();
					// Slab sections are copied field by field here, with the thickness narrowed
					// from double to float.
					sec.Id = s.Id;
					sec.Name = s.Name;
					sec.Fc = s.Fc;
					sec.t = (float)s.t;
					m_SecSlabs.Add(sec);
				}
				foreach (StbSecFoundationRc f in stb.SecFoundations)
				{
					SecFooting sec = new SecFooting();
					sec.CopyStb(f);
					m_SecFootings.Add(sec);
				}

				// 通り芯
				AddStbBaseLines(dp, stb);

				// 部材
				foreach (StbColumn c in stb.Columns) AddStbColumn(dp, stb, c);
				// Grid lines are added before members, and members are added in the order columns,
				// beams, walls, slabs, footings, which is also the order of their new ids.
				foreach (StbBeam b in stb.Beams) AddStbBeam(dp, stb, b);
				foreach (StbWall w in stb.Walls) AddStbWall(dp, stb, w);
				foreach (StbSlab s in stb.Slabs) AddStbSlab(dp, stb, s);
				foreach (StbFooting f in stb.Footings) AddStbFooting(dp, stb, f);

				return true;
			}
			catch (Exception ex)
			{
				// Only the message survives, with the class and method name appended; the original
				// exception type and stack trace are lost.
				throw new ApplicationException(ex.Message + "(" + m_ClassName + ".ImportStb)");
			}
		}

		#region STB部材の追加

		/// <summary>
		/// 階名 (STBの "2FL" から階の命名規則を除いた "2")
		/// </summary>
		private string GetStbFloorName(string storyName)
		{
			// Replace removes every occurrence of the naming text, not just a suffix; with
			// m_FloorName "FL", "2FL" becomes "2".
			return storyName.Replace(m_FloorName, "");
		}

		/// <summary>
		/// 階の区分
		/// </summary>
		private static string GetStbFloorKind(string kind)
		{
			// Upper-casing makes the match case-insensitive, and any unlisted kind, including an
			// empty one, maps to a general floor.
			switch (kind.ToUpper())
			{
				case "BASEMENT": return "地下階";
				case "ROOF": return "屋上階";
				case "PENTHOUSE": return "塔屋階";
				case "ISOLATION": return "免振階";
				case "DEPENDENCE": return "従属階";
				default: return "一般階";
			}
		}

		/// <summary>
		/// 節点の属する階 (階の節点リストに無ければ高さの最も近い階)
		/// </summary>
		private string GetStbNodeFloor(StbReader stb, StbNode node)
		{
			// The first story whose node list holds the id wins. Otherwise the nearest story by
			// height is used: a node at Z 3400 with stories at 0 and 3500 goes to the 3500 story.
			// An empty name results only when there are no stories.
			StbStory story = stb.Stories.Find(s => s.Nodes.Contains(node.Id));
			if (story == null)
				story = stb.Stories.OrderBy(s => Math.Abs(s.Height - node.Z)).FirstOrDefault();
			return (story != null) ? GetStbFloorName(story.Name) : string.Empty;
		}

		private StbNode GetStbNode(StbReader stb, int id)
		{
			StbNode node = stb.GetNode(id);
			// A missing node aborts the whole import through the catch in ImportStb.
			if (node == null) throw new ApplicationException("節点 " + id.ToString() + " がありません。");
			return node;
		}

		/// <summary>
		/// X通り芯は x = 距離 の縦線、Y通り芯は y = 距離 の横線。全通り芯の範囲の外まで延ばす。
		/// </summary>
		private void AddStbBaseLines(DrawingPanel dp, StbReader stb)
		{
			if (stb.XAxes.Count == 0 && stb.YAxes.Count == 0) return;
			float ext = 2000;
			// The extents cover both axis distances and every node coordinate, padded by ext. With
			// X axes at 0 and 6000 and node Y values from 0 to 8000, X grid lines run from y =
			// -2000 to 10000. Min throws when a list is empty, so Y values must come from Y axes
			// or nodes.
			List<float> xs = stb.XAxes.Select(a => (float)a.Distance).ToList();
			List<float> ys = stb.YAxes.Select(a => (float)a.Distance).ToList();
			xs.AddRange(stb.Nodes.Select(n => (float)n.X));
			ys.AddRange(stb.Nodes.Select(n => (float)n.Y));
			float minX = xs.Min() - ext, maxX = xs.Max() + ext;
			float minY = ys.Min() - ext, maxY = ys.Max() + ext;
			foreach (StbAxis a in stb.XAxes)
				dp.BaseLines.Add(new PointF((float)a.Distance, minY), new PointF((float)a.Distance, maxY), a.Name);
			foreach (StbAxis a in stb.YAxes)
				dp.BaseLines.Add(new PointF(minX, (float)a.Distance), new PointF(maxX, (float)a.Distance), a.Name);
		}

		private void AddStbColumn(DrawingPanel dp, StbReader stb, StbColumn c)
		{
			StbNode nb = GetStbNode(stb, c.IdBottom);
			StbNode nt = GetStbNode(stb, c.IdTop);
			// The start point is the bottom node plus the bottom offsets, and the end point is the
			// top node plus the top offsets.
			float sx = (float)(nb.X + c.OffsetBottomX);
			float sy = (float)(nb.Y + c.OffsetBottomY);
			float sz = (float)(nb.Z + c.OffsetBottomZ);
			float ex = (float)(nt.X + c.OffsetTopX);
			float ey = (float)(nt.Y + c.OffsetTopY);
			float ez = (float)(nt.Z + c.OffsetTopZ);
			string floor = GetStbNodeFloor(stb, nb);

			// The column is drawn as a point at its bottom plan position; the top position is kept
			// only in Info.
			PointObject point = new PointObject(new PointF(sx, sy));
			point.Layer = "Column_" + floor;
			point.Color = ColorColumn;
			point.Info.Set("Floor", floor);
			point.Info.Set("Code", c.SectionRc.Name);
			point.Info.Set("BottomLevel", GetLevelString(sz));
			point.Info.Set("TopLevel", GetLevelString(ez));
			point.Info.Set("SX", sx);
			point.Info.Set("SY", sy);
			point.Info.Set("SZ", sz);
			point.Info.Set("EX", ex);
			point.Info.Set("EY", ey);
			point.Info.Set("EZ", ez);
			// BandStart always starts at "0", and the four additions map the STB start and end in
			// X and Y to west, east, south and north.
			point.Info.Set("BandStart", "0");
			point.Info.Set("AddWest", c.AddStartX.ToString());
			point.Info.Set("AddEast", c.AddEndX.ToString());
			point.Info.Set("AddSouth", c.AddStartY.ToString());
			point.Info.Set("AddNorth", c.AddEndY.ToString());
			point.Info.Set("Rotate", c.Rotate.ToString());
			point.Angle = (float)c.Rotate;
			SetStbIds(point.Info, c.IdSection, "IdBottom", c.IdBottom, "IdTop", c.IdTop, nb, nt);
			point.Info.Set("OffsetBottomX", c.OffsetBottomX);
			point.Info.Set("OffsetBottomY", c.OffsetBottomY);
			point.Info.Set("OffsetBottomZ", c.OffsetBottomZ);
			point.Info.Set("OffsetTopX", c.OffsetTopX);
			point.Info.Set("OffsetTopY", c.OffsetTopY);
			point.Info.Set("OffsetTopZ", c.OffsetTopZ);

			// The section is looked up only after Info is filled; without a section, Kind, shape
			// and size stay at their defaults.
			SecColumn sec = GetSecColumn(point);
			if (sec != null)
			{
				point.Info.Set("Kind", sec.Kind);
				// Only the shape "矩形" gives a square marker, and any other shape gives a circle.
				if (sec.Shape == "矩形") point.Shape = PointShapeEnum.Square;
				else point.Shape = PointShapeEnum.Circle;
				point.Size = sec.Size;
			}
			// The id is one above the panel's current maximum, read just before the object is
			// added.
			point.Id = dp.GetMaxId() + 1;
			dp.Points.Add(point);
		}

		private void AddStbBeam(DrawingPanel dp, StbReader stb, StbBeam b)
		{
			StbNode ns = GetStbNode(stb, b.IdStart);
			StbNode ne = GetStbNode(stb, b.IdEnd);
			float sx = (float)(ns.X + b.OffsetStartX);
			float sy = (float)(ns.Y + b.OffsetStartY);
			float sz = (float)(ns.Z + b.OffsetStartZ);
			float ex = (float)(ne.X + b.OffsetEndX);
			float ey = (float)(ne.Y + b.OffsetEndY);
			float ez = (float)(ne.Z + b.OffsetEndZ);
			string floor = GetStbNodeFloor(stb, ns);

			LineObject line = new LineObject(new PointF(sx, sy), new PointF(ex, ey));
			line.Layer = "Beam_" + floor;
			line.Info.Set("Floor", floor);
			line.Info.Set("Code", b.SectionRc.Name);
			line.Info.Set("StartLevel", GetLevelString(sz));
			line.Info.Set("EndLevel", GetLevelString(ez));
			line.Info.Set("SX", sx);
			line.Info.Set("SY", sy);
			line.Info.Set("SZ", sz);
			line.Info.Set("EX", ex);
			line.Info.Set("EY", ey);
			line.Info.Set("EZ", ez);
			line.Info.Set("StirrupStart", "0");
			line.Info.Set("AddTop", b.AddTop.ToString());
			line.Info.Set("AddRight", b.AddRight.ToString());
			line.Info.Set("AddBottom", b.AddBottom.ToString());
			line.Info.Set("AddLeft", b.AddLeft.ToString());
			SetStbIds(line.Info, b.IdSection, "IdStart", b.IdStart, "IdEnd", b.IdEnd, ns, ne);
			line.Info.Set("OffsetStartX", b.OffsetStartX);
			line.Info.Set("OffsetStartY", b.OffsetStartY);
			line.Info.Set("OffsetStartZ", b.OffsetStartZ);
			line.Info.Set("OffsetEndX", b.OffsetEndX);
			line.Info.Set("OffsetEndY", b.OffsetEndY);
			line.Info.Set("OffsetEndZ", b.OffsetEndZ);
			line.Info.Set("HaunchStart", b.HaunchStart);
			line.Info.Set("HaunchEnd", b.HaunchEnd);

			SecBeam sec = GetSecBeam(line);
			// Beams default to the girder colour, and only the kind "小梁" switches to ColorPost.
			line.Color = ColorGirder;
			if (sec != null)
			{
				line.Info.Set("Kind", sec.Kind);
				if (sec.Kind == "小梁") line.Color = ColorPost;
				// The size is taken at the START end, so Size reads like "400x700" and the drawn
				// thickness is the width.
				SizeF size = sec.GetSize("START");
				line.Info.Set("Size", size.Width.ToString() + "x" + size.Height.ToString());
				line.Thickness = size.Width;
			}
			line.Id = dp.GetMaxId() + 1;
			dp.Lines.Add(line);
		}

		/// <summary>
		/// 壁: 4節点を 0 始端下, 1 終端下, 2 終端上, 3 始端上 に並べ、下端の線を壁とする
		/// </summary>
		private void AddStbWall(DrawingPanel dp, StbReader stb, StbWall w)
		{
			// Exactly the first four nodes are read, so a wall needs at least four.
			StbNodeAndOffset[] no = w.Nodes;
			PointF[] xy = new PointF[4];
			float[] z = new float[4];
			StbNode[] nodes = new StbNode[4];
			for (int i = 0; i < 4; i++)
			{
				nodes[i] = GetStbNode(stb, no[i].IdNode);
				xy[i] = new PointF((float)(nodes[i].X + no[i].OffsetX), (float)(nodes[i].Y + no[i].OffsetY));
				z[i] = (float)(nodes[i].Z + no[i].OffsetZ);
			}
			// 下の2点 (STBの並び順) と、その真上の点
			List<int> order = Enumerable.Range(0, 4).OrderBy(i => z[i]).ToList();
			int b0 = Math.Min(order[0], order[1]);
			int b1 = Math.Max(order[0], order[1]);
			List<int> tops = new List<int>() { order[2], order[3] };
			int t1 = tops.OrderBy(i => Distance(xy[i], xy[b1])).First();
			int t0 = (tops[0] == t1) ? tops[1] : tops[0];
			int[] idx = new int[] { b0, b1, t1, t0 };

			string floor = GetStbNodeFloor(stb, nodes[b0]);
			LineObject line = new LineObject(xy[b0], xy[b1]);
			line.Layer = "Wall_" + floor;
			line.Color = ColorWall;
			line.Info.Set("Floor", floor);
			line.Info.Set("Code", w.SectionRc.Name);
			line.Info.Set("BottomLevel", GetLevelString(z[b0]));
			// The top level comes from t0, the node above the start.
			line.Info.Set("TopLevel", GetLevelString(z[t0]));
			// Keys X0..X3, Z0..Z3 and the rest follow idx, so slot 0 is start-bottom, 1
			// end-bottom, 2 end-top and 3 start-top, whatever the STB order.
			for (int i = 0; i < 4; i++)
			{
				int k = idx[i];
				string n = i.ToString();
				line.Info.Set("X" + n, xy[k].X);
				line.Info.Set("Y" + n, xy[k].Y);
				line.Info.Set("Z" + n, z[k]);
				line.Info.Set("Node" + n, no[k].IdNode);
				line.Info.Set("NX" + n, nodes[k].X);
				line.Info.Set("NY" + n, nodes[k].Y);
				line.Info.Set("NZ" + n, nodes[k].Z);
				line.Info.Set("Offset" + n + "X", no[k].OffsetX);
				line.Info.Set("Offset" + n + "Y", no[k].OffsetY);
				line.Info.Set("Offset" + n + "Z", no[k].OffsetZ);
			}
			line.Info.Set("AddLeft", w.AddLeft.ToString());
			line.Info.Set("AddRight", w.AddRight.ToString());
			line.Info.Set("IdSection", w.IdSection);

			SecWall sec = GetSecWall(line);
			if (sec != null)
			{
				// Fill and openings are set only when the wall section is found; without it, the
				// STB openings are dropped.
				line.Thickness = sec.t;
				line.IsFill = true;
				line.FillColor = FillColorWall;
				// 開口: 壁始端からの位置 a、幅 w、壁下端からの高さ t、開口高 h (壁開口フォームと同じタグ)
				foreach (StbOpen o in w.Opens)
				{
					float a = (float)o.PositionX;
					float ow = (float)o.LengthX;
					string tag = "矩形,壁始端,壁下端";
					// For PositionX 1000, LengthX 900, PositionY 800 and LengthY 1200, the middle
					// part reads "1000,900,800,1200,0", followed by the vertical, horizontal and
					// diagonal opening bars.
					tag += "|" + a.ToString() + "," + ow.ToString() + "," + o.PositionY.ToString() + "," + o.LengthY.ToString() + ",0";
					tag += "|" + GetStbOpenBar(sec.Bar.BarOpenV) + "|" + GetStbOpenBar(sec.Bar.BarOpenH) + "|" + GetStbOpenBar(sec.Bar.BarOpenD);
					OpenObject open = new OpenObject(o.Name, a, ow, line.Thickness);
					open.Tag = tag;
					open.Color = Color.Black;
					open.ShowCrossLine = true;
					open.IsFill = false;
					open.FillColor = Color.White;
					line.Opens.Add(open);
				}
			}
			line.Id = dp.GetMaxId() + 1;
			dp.Lines.Add(line);
		}

		private void AddStbSlab(DrawingPanel dp, StbReader stb, StbSlab s)
		{
			StbNodeAndOffset[] no = s.Nodes;
			PointF[] points = new PointF[no.Length];
			// Only the first node sets the slab level and floor; the Z values and Z offsets of the
			// other nodes are not used.
			StbNode first = null;
			float level = 0;
			for (int i = 0; i < no.Length; i++)
			{
				StbNode node = GetStbNode(stb, no[i].IdNode);
				points[i] = new PointF((float)(node.X + no[i].OffsetX), (float)(node.Y + no[i].OffsetY));
				if (i == 0)
				{
					first = node;
					level = (float)(node.Z + no[i].OffsetZ);
				}
			}
			string floor = GetStbNodeFloor(stb, first);

			PolygonObject polygon = new PolygonObject(points);
			polygon.Layer = "Slab_" + floor;
			polygon.Color = ColorSlab;
			polygon.ShowCrossLine = true;
			polygon.Info.Set("Floor", floor);
			polygon.Info.Set("Code", s.SectionRc.Name);
			// 短辺方向: 外形のX方向の幅が短ければ水平
			float w = points.Max(p => p.X) - points.Min(p => p.X);
			float h = points.Max(p => p.Y) - points.Min(p => p.Y);
			polygon.Info.Set("Direction", (w <= h) ? "水平" : "垂直");
			polygon.Info.Set("Level", GetLevelString(level));
			polygon.Info.Set("IdSection", s.IdSection);
			polygon.Id = dp.GetMaxId() + 1;
			dp.Polygons.Add(polygon);
		}

		private void AddStbFooting(DrawingPanel dp, StbReader stb, StbFooting f)
		{
			StbNode node = GetStbNode(stb, f.IdNode);
			PointF center = new PointF((float)(node.X + f.OffsetX), (float)(node.Y + f.OffsetY));
			// Footing sections are matched by name and Find takes the first match.
			SecFooting sec = m_SecFootings.Find(s => s.Name == f.SectionRc.Name);
			// 断面の頂点は基礎中心からの相対座標
			PointF[] points = sec.Vertices;
			for (int i = 0; i < points.Length; i++)
			{
				// Section vertices are relative to the footing center, so the vertex (-1000,
				// -1000) with center (5000, 3000) becomes (4000, 2000).
				points[i] = new PointF(center.X + points[i].X, center.Y + points[i].Y);
			}
			float deg = (float)f.Rotate;
			// Rotation about the center is skipped when the angle is zero.
			if (deg != 0) points = DrawingPanel.GetRotatedPoint(points, center, deg);
			float bottom = (float)f.LevelBottom;

			PolygonObject polygon = new PolygonObject(points);
			// Footings use one layer, with no floor suffix.
			polygon.Layer = "Footing";
			polygon.Color = ColorFooting;
			polygon.Info.Set("Floor", GetStbNodeFloor(stb, node));
			polygon.Info.Set("Code", sec.Name);
			polygon.Info.Set("Level", GetLevelString(bottom));
			polygon.Info.Set("BottomLevel", bottom);
			polygon.Info.Set("Depth", sec.Size.Depth);
			polygon.Info.Set("Rotate", f.Rotate.ToString());
			polygon.Info.Set("IdSection", f.IdSection);
			polygon.SetSide();
			polygon.Id = dp.GetMaxId() + 1;
			dp.Polygons.Add(polygon);
		}

		/// <summary>
		/// 断面ID、両端の節点IDと座標 (NSX..NSZ, NEX..NEZ)
		/// </summary>
		private static void SetStbIds(HashtableEx info, int idSection, string startKey, int idStart, string endKey, int idEnd, StbNode ns, StbNode ne)
		{
			// Columns and beams share the coordinate keys NSX..NEZ; only the two node id keys
			// differ.
			info.Set("IdSection", idSection);
			info.Set(startKey, idStart);
			info.Set("NSX", ns.X);
			info.Set("NSY", ns.Y);
			info.Set("NSZ", ns.Z);
			info.Set(endKey, idEnd);
			info.Set("NEX", ne.X);
			info.Set("NEY", ne.Y);
			info.Set("NEZ", ne.Z);
		}

		/// <summary>
		/// 開口補強筋 "本数,径,鋼種,長さ"
		/// </summary>
		private static string GetStbOpenBar(Rebar bar)
		{
			// Builds the text "count,bar,grade,length" that the opening tag uses for each
			// reinforcement direction.
			return bar.N.ToString() + "," + bar.Bar + "," + bar.Strength + "," + bar.Length.ToString();
		}

		private static float Distance(PointF p1, PointF p2)
		{
			// This is the plan distance, ignoring Z, which is enough to pair each top wall node
			// with the bottom node below it.
			return (float)Math.Sqrt((p1.X - p2.X) * (p1.X - p2.X) + (p1.Y - p2.Y) * (p1.Y - p2.Y));
		}

		#endregion
	}
}
