/*
 * Builds concrete member bodies (columns, beams, walls, slabs and footings) from the drawing
 * panel's points, lines and polygons, either as OpenGL vertex buffers for a 3D view or as volume
 * rows for a quantity list. Every method follows the same path: it picks objects by a substring of
 * their layer name, reads coordinates and extra widths from the object's Info entries, and looks
 * up a section through the matching GetSec method. When is3D is true, buffers go into the caller's
 * list and the returned list stays empty; otherwise the caller's list is untouched and one Body
 * per object with a section is returned. Volumes are in cubic metres and come from coordinates in
 * millimetres.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using OpenTK.Graphics.OpenGL;

using SYRALIO;

namespace RCD
{
	public partial class Rcd : IDisposable
	{
		/// <summary>
		/// Columns are drawn without a section, because the 3D shape comes from the point's own
		/// size. The list branch needs a section and skips points that have none.
		/// </summary>
		public List<Body> SetColumnBody(DrawingPanel dp, List<BufferGLX> bodyColumn, bool is3D)
		{
			try
			{
				var rtn = new List<Body>();

				// 柱
				for (int n = 0; n < dp.Points.Count; n++)
				{
					// This is a substring test, so any layer whose name contains the text anywhere
					// matches.
					if (dp.Points[n].Layer.IndexOf("Column_") != -1)
					{
						PointObject p = dp.Points[n];
						float sx = p.X;
						float sy = p.Y;
						float sz = 0;
						float ex = p.X;
						float ey = p.Y;
						float ez = 0;
						// If there is no SX entry, both ends sit at the point's XY with z 0. The
						// list branch then gets zero length and so zero volume.
						if (p.Info.ContainsKey("SX"))
						{
							sx = System.Convert.ToSingle(p.Info["SX"]);
							sy = System.Convert.ToSingle(p.Info["SY"]);
							sz = System.Convert.ToSingle(p.Info["SZ"]);
							ex = System.Convert.ToSingle(p.Info["EX"]);
							ey = System.Convert.ToSingle(p.Info["EY"]);
							ez = System.Convert.ToSingle(p.Info["EZ"]);
						}

						Point3D sp = new Point3D(sx, sy, sz, false);
						Point3D ep = new Point3D(ex, ey, ez, false);
						// The midpoint of the axis is stored as the body's DistPoint.
						Point3D distPoint = Point3D.GetMidPoint(sp, ep);

						// 断面外寸
						float w = p.Size.Width;
						float h = p.Size.Height;
						float ax1 = 0;
						float ax2 = 0;
						float ay1 = 0;
						float ay2 = 0;
						if (p.Info.ContainsKey("AddWest")) ax1 = System.Convert.ToSingle(p.Info["AddWest"]);
						if (p.Info.ContainsKey("AddEast")) ax2 = System.Convert.ToSingle(p.Info["AddEast"]);
						if (p.Info.ContainsKey("AddSouth")) ay1 = System.Convert.ToSingle(p.Info["AddSouth"]);
						if (p.Info.ContainsKey("AddNorth")) ay2 = System.Convert.ToSingle(p.Info["AddNorth"]);
						// Each extra width adds to one side only. For example, a 600×600 section
						// with AddWest 50 and AddNorth 100 gives 650×700.
						SizeF outsize = new SizeF(w + ax1 + ax2, h + ay1 + ay2);

						if (is3D)
						{
							// 3D
							if (p.Shape == PointShapeEnum.Square)
							{
								// 柱（角柱）
								var gl = new ColumnGLX(outsize, sp, ep);

								// GL.GenBuffer needs a current OpenGL context, so this branch must
								// run on the thread that owns the view's context.
								var bodyID = GL.GenBuffer();
								var body = new BufferGLX("Column", bodyID, PrimitiveType.Quads, gl.GetVertices(m_Shading).ToArray(), BodyColor, BodyAlpha);
								body.DistPoint = distPoint;
								bodyColumn.Add(body);
							}
							else
							{
								// 柱（丸柱）
								var gl = new PipeGLX(sp, ep, outsize.Width, true, true, 36);

								// A round column produces two buffers: quads for the side wall and
								// triangles for the end caps. Both share the same DistPoint.
								var bodyID = GL.GenBuffer();
								BufferGLX body = null;
								// m_Shading chooses between GetVbo and GetVertices for the side
								// data, and between GetEndVbo and GetEndVertices for the caps.
								if (m_Shading) body = new BufferGLX("Column", bodyID, PrimitiveType.Quads, gl.GetVbo().ToArray(), BodyColor, BodyAlpha);
								else body = new BufferGLX("Column", bodyID, PrimitiveType.Quads, gl.GetVertices().ToArray(), BodyColor, BodyAlpha);
								body.DistPoint = distPoint;
								bodyColumn.Add(body);

								bodyID = GL.GenBuffer();
								if (m_Shading) body = new BufferGLX("Column", bodyID, PrimitiveType.Triangles, gl.GetEndVbo().ToArray(), BodyColor, BodyAlpha);
								else body = new BufferGLX("Column", bodyID, PrimitiveType.Triangles, gl.GetEndVertices().ToArray(), BodyColor, BodyAlpha);								
								body.DistPoint = distPoint;
								bodyColumn.Add(body);
							}
						}
						else
						{
							// リスト
							string fc = string.Empty;
							var sec = this.GetSecColumn(p);
							if (sec != null)
							{
								fc = sec.Fc;
								// The length comes from the Info z values, not the 2D point. For
								// example, SZ 0 and EZ 3000 give 3 m.
								float length = (ez - sz) / 1000;	// m単位
								if (p.Shape == PointShapeEnum.Square)
								{
									// 矩形
									float area = outsize.Width * outsize.Height / (1000 * 1000);	// m2単位
									// For example, a square 600×600 column that is 3 m long has an
									// area of 0.36 m² and a volume of 1.08 m³.
									float vol = area * length;
									var body = new Body(fc, vol);
									body.Member = "柱";
									body.Floor = sec.Floor;
									body.Code = sec.Name;
									body.Location = GetPointLocation(dp, p, false);
									rtn.Add(body);
								}
								else
								{
									// 円形
									float area = PI * outsize.Width * outsize.Width / (4 * 1000 * 1000);	// m2単位
									float vol = area * length;
									var body = new Body(fc, vol);
									body.Member = "柱";
									body.Floor = sec.Floor;
									body.Code = sec.Name;
									body.Location = GetPointLocation(dp, p, false);
									rtn.Add(body);
								}
							}
						}
					}
				}

				return rtn;
			}
			catch(Exception e)
			{
				// Only the message is kept, with the method name added. The original exception
				// type and stack are not carried into the new exception.
				throw new ApplicationException(e.Message + "(" + m_ClassName + ".SetColumnBody)");
			}
		}

		/// <summary>
		/// Unlike columns, a beam is skipped in both branches when it has no section, because its
		/// size comes from the section.
		/// </summary>
		public List<Body> SetBeamBody(DrawingPanel dp, List<BufferGLX> bodyBeam, bool is3D)
		{
			try
			{
				var rtn = new List<Body>();

				// 梁
				for (int n = 0; n < dp.Lines.Count; n++)
				{
					if (dp.Lines[n].Layer.IndexOf("Beam_") != -1)
					{
						LineObject p = dp.Lines[n];
						float sx = p.Sx;
						float sy = p.Sy;
						float sz = 0;
						float ex = p.Ex;
						float ey = p.Ey;
						float ez = 0;
						if (p.Info.ContainsKey("SX"))
						{
							sx = System.Convert.ToSingle(p.Info["SX"]);
							sy = System.Convert.ToSingle(p.Info["SY"]);
							sz = System.Convert.ToSingle(p.Info["SZ"]);
							ex = System.Convert.ToSingle(p.Info["EX"]);
							ey = System.Convert.ToSingle(p.Info["EY"]);
							ez = System.Convert.ToSingle(p.Info["EZ"]);
						}

						Point3D sp = new Point3D(sx, sy, sz, false);
						Point3D ep = new Point3D(ex, ey, ez, false);
						Point3D distPoint = Point3D.GetMidPoint(sp, ep);

						var sec = this.GetSecBeam(p);
						if (sec != null)
						{
							// 断面外寸
							var sizeStart = sec.GetSize("START");
							// The cross-section is taken from the section's "START" size only, and
							// the same size is used along the whole beam.
							float w = sizeStart.Width;
							float h = sizeStart.Height;
							float ax1 = 0;
							float ax2 = 0;
							float ay1 = 0;
							float ay2 = 0;
							if (p.Info.ContainsKey("AddLeft")) ax1 = System.Convert.ToSingle(p.Info["AddLeft"]);
							if (p.Info.ContainsKey("AddRight")) ax2 = System.Convert.ToSingle(p.Info["AddRight"]);
							if (p.Info.ContainsKey("AddBottom")) ay1 = System.Convert.ToSingle(p.Info["AddBottom"]);
							if (p.Info.ContainsKey("AddTop")) ay2 = System.Convert.ToSingle(p.Info["AddTop"]);
							SizeF outsize = new SizeF(w + ax1 + ax2, h + ay1 + ay2);

							if (is3D)
							{
								var gl = new BeamGLX(outsize, sp, ep);

								var bodyID = GL.GenBuffer();
								var body = new BufferGLX("Beam", bodyID, PrimitiveType.Quads, gl.GetVertices(m_Shading).ToArray(), BodyColor, BodyAlpha);
								body.DistPoint = distPoint;
								bodyBeam.Add(body);
							}
							else
							{
								// リスト

								float length = p.GetLength() / 1000;	// m単位
								float area = outsize.Width * outsize.Height / (1000 * 1000);	// m2単位
								float vol = area * length;
								var body = new Body(sec.Fc, vol);
								body.Member = "梁";
								body.Floor = sec.Floor;
								body.Code = sec.Name;
								body.Location = GetLineLocation(dp, p, false);
								rtn.Add(body);
							}
						}
					}
				}
				return rtn;
			}
			catch (Exception e)
			{
				throw new ApplicationException(e.Message + "(" + m_ClassName + ".SetBeamBody)");
			}
		}

		/// <summary>
		/// Walls read all twelve corner values X0..Z3 without checking that the keys exist, and the
		/// Floor entry is read the same way. The four corners set the wall face in 3D and its
		/// height (z3 − z0) in the list.
		/// </summary>
		public List<Body> SetWallBody(DrawingPanel dp, List<BufferGLX> bodyWall, bool is3D)
		{
			try
			{
				var rtn = new List<Body>();

				// 壁
				for (int n = 0; n < dp.Lines.Count; n++)
				{
					if (dp.Lines[n].Layer.IndexOf("Wall_") != -1)
					{
						LineObject p = dp.Lines[n];
						float x0 = System.Convert.ToSingle(p.Info["X0"]);
						float y0 = System.Convert.ToSingle(p.Info["Y0"]);
						float z0 = System.Convert.ToSingle(p.Info["Z0"]);
						float x1 = System.Convert.ToSingle(p.Info["X1"]);
						float y1 = System.Convert.ToSingle(p.Info["Y1"]);
						float z1 = System.Convert.ToSingle(p.Info["Z1"]);
						float x2 = System.Convert.ToSingle(p.Info["X2"]);
						float y2 = System.Convert.ToSingle(p.Info["Y2"]);
						float z2 = System.Convert.ToSingle(p.Info["Z2"]);
						float x3 = System.Convert.ToSingle(p.Info["X3"]);
						float y3 = System.Convert.ToSingle(p.Info["Y3"]);
						float z3 = System.Convert.ToSingle(p.Info["Z3"]);

						Point3D[] pathPoints = new Point3D[4];
						pathPoints[0] = new Point3D(x0, y0, z0, false);
						pathPoints[1] = new Point3D(x1, y1, z1, false);
						pathPoints[2] = new Point3D(x2, y2, z2, false);
						pathPoints[3] = new Point3D(x3, y3, z3, false);
						// The XY of this reference point is the line's midpoint, and its height is
						// halfway between the z0 and z3 corners.
						Point3D distPoint = new Point3D(p.MidPoint.X, p.MidPoint.Y, (z0 + z3) / 2, false);
						string floor = ((Hashtable)p.Info)["Floor"].ToString();

						var sec = this.GetSecWall(p);
						if (sec != null)
						{
							List<RectangleF> openSizes = new List<RectangleF>();
							float kaikouArea = 0;
							for(int i = 0; i < p.Opens.Count; i ++)
							{
								OpenObject open = p.Opens[i];
								// Only opening tags that split into exactly five '|' fields are
								// used; others are ignored. The second field holds comma-separated
								// values, read here as x, width, a y part, height and level.
								string[] buf = open.Tag.Split(new char[] { '|' });
								if (buf.Length == 5)
								{
									string[] buf2 = buf[1].Split(new char[] { ',' });
									float x = System.Convert.ToSingle(buf2[0]);
									float w = System.Convert.ToSingle(buf2[1]);
									// The rectangle's y is the third value plus the height. The
									// opening's area w·h is added to kaikouArea so the list volume
									// can subtract it.
									float y = System.Convert.ToSingle(buf2[2]) + System.Convert.ToSingle(buf2[3]);
									float h = System.Convert.ToSingle(buf2[3]);
									float level = System.Convert.ToSingle(buf2[4]);
									PointF sp = new PointF(x, y);
									SizeF size = new SizeF(w, h);
									RectangleF rect = new RectangleF(sp, size);
									openSizes.Add(rect);
									kaikouArea += w * h;

								}
							}

							// 断面外寸
							float t = sec.t;
							float ax1 = 0;
							if (p.Info.ContainsKey("AddLeft")) ax1 = System.Convert.ToSingle(p.Info["AddLeft"]);
							float ax2 = 0;
							if (p.Info.ContainsKey("AddRight")) ax2 = System.Convert.ToSingle(p.Info["AddRight"]);
							// The wall thickness grows by both extra widths. For example, t 200
							// with AddLeft 20 and AddRight 30 gives 250.
							t += ax1 + ax2;

							if (is3D)
							{
								var gl = new WallGLX(pathPoints, t, openSizes);

								var bodyID = GL.GenBuffer();
								var body = new BufferGLX("Wall", bodyID, PrimitiveType.Quads, gl.GetVertices(m_Shading).ToArray(), BodyColor, BodyAlpha);
								body.DistPoint = distPoint;
								bodyWall.Add(body);
							}
							else
							{
								// リスト

								float sumXY = (p.GetLength() * (z3 - z0) - kaikouArea);
								float area = sumXY * t / (1000 * 1000 * 1000);
								var body = new Body(sec.Fc, area);
								body.Member = "壁";
								body.Floor = floor;
								body.Code = sec.Name;
								body.Location = GetLineLocation(dp, p, false);
								rtn.Add(body);
							}
						}
					}
				}
				return rtn;
			}
			catch(Exception e)
			{
				throw new ApplicationException(e.Message + "(" + m_ClassName + ".SetWallBody)");
			}
		}

		public List<Body> SetSlabBody(DrawingPanel dp, List<BufferGLX> bodySlab, bool is3D)
		{
			try
			{
				var rtn = new List<Body>();

				// スラブ
				for (int n = 0; n < dp.Polygons.Count; n++)
				{
					if (dp.Polygons[n].Layer.IndexOf("Slab_") != -1)
					{
						PolygonObject p = dp.Polygons[n];

						// Every slab vertex is placed at the single z that GetLevel returns for
						// the Info "Level" text, so the slab is flat.
						float zz = GetLevel(((Hashtable)p.Info)["Level"].ToString());

						Point3D[] pathPoints = new Point3D[p.Points.Length];
						for (int i = 0; i < pathPoints.Length; i++)
						{
							pathPoints[i] = new Point3D(p.Points[i].X, p.Points[i].Y, zz, false);
						}
						Point3D distPoint = new Point3D(p.Gx, p.Gy, zz, false);

						string floor = ((Hashtable)p.Info)["Floor"].ToString();

						var sec = this.GetSecSlab(p);
						if (sec != null)
						{
							if (is3D)
							{
								var gl = new SlabGLX(pathPoints, sec.t);

								var bodyID = GL.GenBuffer();
								var body = new BufferGLX("Slab", bodyID, PrimitiveType.Quads, gl.GetVertices(m_Shading).ToArray(), BodyColor, BodyAlpha);
								body.DistPoint = distPoint;
								bodySlab.Add(body);
							}
							else
							{
								// リスト
								float area = p.GetArea();
								// The volume is the polygon area times the section thickness,
								// divided by 1e9 to turn mm³ into m³. For example, 4e6 mm² × 150 =
								// 0.6 m³.
								float vol = area * sec.t / (1000 * 1000 * 1000);
								var body = new Body(sec.Fc, vol);
								body.Member = "ｽﾗﾌﾞ";
								body.Floor = floor;
								body.Code = sec.Name;
								// The list location is found by wrapping the polygon's gravity
								// centre in a new PointObject, so the point lookup can be reused.
								body.Location = GetPointLocation(dp, new PointObject(p.GravityCenter), false);
								rtn.Add(body);
							}
						}
					}
				}
				return rtn;
			}
			catch(Exception e)
			{
				throw new ApplicationException(e.Message + "(" + m_ClassName + ".SetSlabBody)");
			}
		}

		public List<Body> SetFootingBody(DrawingPanel dp, List<BufferGLX> bodyFooting, bool is3D)
		{
			try
			{
				var rtn = new List<Body>();

				// 基礎
				for (int n = 0; n < dp.Polygons.Count; n++)
				{
					if (dp.Polygons[n].Layer.IndexOf("Footing") != -1)
					{
						PolygonObject p = dp.Polygons[n];

						var sec = this.GetSecFooting(p);
						if (sec != null)
						{
							// For a tapered rectangle, only H1 counts as the straight base block.
							// zz is the top of that block, measured up from BottomLevel.
							float depth = sec.Size.Depth;
							if (sec.Shape == "矩形(ﾃｰﾊﾟｰ)") depth = sec.Size.H1;

							float bottomZ = System.Convert.ToSingle(((Hashtable)p.Info)["BottomLevel"]);
							float zz = bottomZ + depth;
							Point3D distPoint = new Point3D(p.Cx, p.Cy, bottomZ, false);

							Point3D[] pathPoints = new Point3D[p.Points.Length];
							for (int i = 0; i < pathPoints.Length; i++)
							{
								pathPoints[i] = new Point3D(p.Points[i].X, p.Points[i].Y, zz, false);
							}

							if (is3D)
							{
								var gl = new FootingGLX(sec.Shape, pathPoints, sec.Size.Depth);
								// For a taper, the first FootingGLX is replaced. A second ring is
								// built H2 higher and inset by half of (D − T) on each axis. The
								// sign pattern assumes points 0 to 3 run from (min x, min y)
								// anticlockwise, so the polygon must have at least four points in
								// that order.
								if (sec.Shape == "矩形(ﾃｰﾊﾟｰ)")
								{
									float dx = (sec.Size.Dx - sec.Size.Tx) / 2;
									float dy = (sec.Size.Dy - sec.Size.Ty) / 2;
									zz = zz + sec.Size.H2;
									Point3D[] pathPoints2 = new Point3D[4];
									pathPoints2[0] = new Point3D(p.Points[0].X + dx, p.Points[0].Y + dy, zz, false);
									pathPoints2[1] = new Point3D(p.Points[1].X - dx, p.Points[1].Y + dy, zz, false);
									pathPoints2[2] = new Point3D(p.Points[2].X - dx, p.Points[2].Y - dy, zz, false);
									pathPoints2[3] = new Point3D(p.Points[3].X + dx, p.Points[3].Y - dy, zz, false);
									gl = new FootingGLX(sec.Shape, pathPoints, pathPoints2, sec.Size.H1, sec.Size.H2);									
								}

								// An octagon gives two buffers: quads for the body and triangles
								// for the top from GetOctagonTopVertices. Every other shape gives
								// a single quad buffer.
								if (sec.Shape != "八角形")
								{
									var bodyID = GL.GenBuffer();
									var body = new BufferGLX("Footing", bodyID, PrimitiveType.Quads, gl.GetVertices(m_Shading).ToArray(), BodyColor, BodyAlpha);
									body.DistPoint = distPoint;
									bodyFooting.Add(body);
								}
								else
								{
									// 八角底部
									var bodyID = GL.GenBuffer();
									var body = new BufferGLX("Footing", bodyID, PrimitiveType.Quads, gl.GetVertices(m_Shading).ToArray(), BodyColor, BodyAlpha);
									body.DistPoint = distPoint;
									bodyFooting.Add(body);

									// 八角上部
									bodyID = GL.GenBuffer();
									body = new BufferGLX("Footing", bodyID, PrimitiveType.Triangles, gl.GetOctagonTopVertices(m_Shading).ToArray(), BodyColor, BodyAlpha);
									body.DistPoint = distPoint;
									bodyFooting.Add(body);
								}
							}
							else
							{
								// リスト
								float area = p.GetArea();
								float vol = area * depth / (1000 * 1000 * 1000);								

								if (sec.Shape == "矩形(ﾃｰﾊﾟｰ)")
								{
									// 下部の矩形部分はマイナス
									float h2 = sec.Size.H2;
									// h3 is the height above the top face where the sloped sides
									// would meet, found by similar triangles. For example, Dx
									// 2000, Tx 600 and H2 700 give h3 = 600·700/1400 = 300.
									float h3 = sec.Size.Tx * sec.Size.H2 / (sec.Size.Dx - sec.Size.Tx);
									// The sloped part is found as the full pyramid (base area,
									// height h2 + h3) minus the small pyramid above the top face.
									// With a 2000×2000 base and a 600×600 top, that is 1.333 −
									// 0.036 ≈ 1.297 m³, added to the base block.
									float transVol = area * (h2 + h3) / (3000f * 1000 * 1000);	// 残りの逆角錐台の量
									float rectVol = sec.Size.Tx * sec.Size.Ty * h3 / (3000f * 1000 * 1000);	// 下部の矩形部分
									float vol2 = transVol - rectVol;
									vol += vol2;
								}

								var body = new Body(sec.Fc, vol);
								body.Member = "基礎";
								// Footings are always listed on floor "1", whatever their level.
								body.Floor = "1";
								body.Code = sec.Name;
								body.Location = GetPointLocation(dp, new PointObject(p.GravityCenter), false);
								rtn.Add(body);
							}
						}
					}
				}
				return rtn;
			}
			catch(Exception e)
			{
				throw new ApplicationException(e.Message + "(" + m_ClassName + ".SetFootingBody)");
			}
		}
	}
}
