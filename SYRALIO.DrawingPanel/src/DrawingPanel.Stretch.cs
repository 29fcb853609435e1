/*
 * Part of the DrawingPanel control that handles file inspection, the stretch edit, view changes
 * and whole-image output. GetJobInfo opens a saved drawing as a DataSet and returns only its
 * JobInfo key/value rows, filling the version and resolution fields as a side effect. Stretch
 * moves every visible, enabled shape corner that exactly matches an entry in m_StretchPoints by
 * (dx, dy) and returns the changed shapes. Zoom and Shift change the view window (m_X, m_Y,
 * m_XMax, m_YMax) and repaint. Print and GetImage replay the same drawing pipeline onto an outside
 * Graphics or a new Bitmap.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Collections;
using System.Data;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using System.Linq;

namespace SYRALIO
{
	#region DrawingPanel クラスの定義 -- 

	/// <summary>
	/// 図形（方眼･点･線･円･四角･文字）を描くためのパネル
	/// </summary>
	public partial class DrawingPanel : PictureBox
	{
		#region DrawingPanel クラスのメソッドの定義 -- --
		#region 画像のジョブ情報を返す -- --
		/// <summary>
		/// 画像ファイルのジョブ情報を返す
		/// </summary>
		public HashtableEx GetJobInfo(string fileName)
		{
			// The DataSet is named after the class and is disposed in the finally block whether
			// loading succeeds or fails.
			DataSet dsGraphic = new DataSet(m_ClassName);
			FileStream stream = null;
			XmlTextReader reader = null;
			try
			{
				HashtableEx jobInfo = new HashtableEx();
                // The file is opened read-only, so a missing or locked file throws here and the
                // error is rewrapped by the catch below.
                stream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                reader = new XmlTextReader(stream);
                // With no resolver, the XmlTextReader does not fetch external resources such as
                // DTDs referenced by the file.
                reader.XmlResolver = null;
			    
			    // スキーマファイルを読む
                string fileNameS = Application.StartupPath + @"\" + "DrawingPanelData.xsd";
                // The schema beside the executable is optional; without it, ReadXml infers the
                // table layout from the file itself.
                if (File.Exists(fileNameS)) dsGraphic.ReadXmlSchema(fileNameS);
			
			    // xmlファイルを読む
                dsGraphic.ReadXml(reader);

                // ストリームを閉じる
                reader.Close();
                // Closing early is harmless because ReadXml has already copied everything into
                // dsGraphic; the finally block checks ReadState so the reader is not closed twice.
                stream.Close();
			
				// システム情報を読み込む
				if (dsGraphic.Tables.Contains("SystemInfo"))
				{
					// Only the first SystemInfo row is read, so an empty SystemInfo table makes
					// Rows[0] throw and ends up as an ApplicationException like any other failure.
					if (m_CheckApplicationName)
					{
						// アプリケーション名が異なる場合には例外
						if (dsGraphic.Tables["SystemInfo"].Rows[0]["ApplicationName"].ToString() != Application.ProductName) throw new ApplicationException("このﾃﾞｰﾀは他のｱﾌﾟﾘｹｰｼｮﾝで作成された可能性があります。");
					}
					// These optional columns overwrite the panel's m_OsVersion, m_FrameworkVersion
					// and m_Resolution fields even though the method only returns job info, so
					// calling it changes panel state.
					if (dsGraphic.Tables["SystemInfo"].Columns.Contains("OsVersion")) m_OsVersion = dsGraphic.Tables["SystemInfo"].Rows[0]["OsVersion"].ToString();
					if (dsGraphic.Tables["SystemInfo"].Columns.Contains("FrameworkVersion")) m_FrameworkVersion = dsGraphic.Tables["SystemInfo"].Rows[0]["FrameworkVersion"].ToString();
					if (dsGraphic.Tables["SystemInfo"].Columns.Contains("Resolution"))
					{
						m_Resolution = dsGraphic.Tables["SystemInfo"].Rows[0]["Resolution"].ToString();
					}
				}
				else
				{
					// A file without a SystemInfo table is rejected before any job info is read.
					throw new ArgumentException("ﾃﾞｰﾀの形式が異なります。");
				}
			
				// ジョブ情報を読み込んでジョブ情報コレクションに取り込む
				if (dsGraphic.Tables.Contains("JobInfo"))
				{
					DataTable dt = dsGraphic.Tables["JobInfo"];
					for(int i = 0; i < dt.Rows.Count; i++)
					{
						// Each JobInfo row contributes its Key and Value cells as one entry; a
						// file without a JobInfo table yields an empty collection rather than an
						// error.
						jobInfo.Add(dt.Rows[i]["Key"], dt.Rows[i]["Value"]);
					}
					dt.Dispose();
				}

				// ジョブ情報を返す
				return jobInfo;
			}
			catch (Exception e)
			{
				// The calling method name is appended to the message, and the original exception
				// is kept as InnerException.
				string s = e.Message + "(" + ClassName + ".GetJobInfo)";
				throw new ApplicationException(s, e);
			}
			finally
			{
				// The cleanup runs on success and on failure, and each step is guarded against a
				// null that remains when the constructor before it threw.
				if (dsGraphic != null) dsGraphic.Dispose();
				if ((reader != null) && (reader.ReadState != ReadState.Closed)) reader.Close();
				if (stream != null) stream.Close();
			}
		}
		#endregion
		#region 指定された点以降にある図形を平行関係を保ったまま伸縮する -- --
		/// <summary>
		/// 指定した点から伸びている図形を平行関係を保ったまま伸縮する（戻り値：伸縮された線要素）
		/// </summary>
		public ArrayList Stretch(float dx, float dy, bool onlyParallel = false)
		{
			// The returned list holds each shape object at most once, in category order from grid
			// lines to dimensions; the Contains checks before each Add keep a shape whose start
			// and end both move from being listed twice.
			ArrayList targets = new ArrayList();
		
			// dx, dy 共に 0 であったり、始点が一つも検出されていなければ何もしない
			if ((dx == 0) && (dy == 0) || (m_StretchPoints.Count == 0)) return targets;

			// 選択された始点から伸びている要素を、直交している要素に合わせて平行移動する
			bool isShiftedHorizontally = (dy == 0); // 平行移動先のY座標が同じ（水平方向に移動）
			// The flags describe the move, not a shape: with dx = 5 and dy = 0,
			// isShiftedHorizontally is true and isShiftedVertically is false; with a diagonal move
			// both are false.
			bool isShiftedVertically = (dx == 0); // 平行移動先のX座標が同じ（垂直方向に移動）

			// 方眼線
			if (m_GridLines.Visible && m_GridLines.Enabled)
			{
				for(int i = 0; i < m_GridLines.Count; i++)
				{
					LineObject l = m_GridLines[i];
					if (l.Visible && l.Enabled)
					{
						// With onlyParallel, a line is moved only if its direction flags match the
						// move's or both its ends are stretch points. For example, with dx = 5, dy
						// = 0, a horizontal line with one end at a stretch point is lengthened,
						// while a vertical line touching that point is left where it is.
						if (!onlyParallel || (l.IsHorizontal == isShiftedHorizontally || l.IsVertical == isShiftedVertically) || (m_StretchPoints.Contains(l.Start) && m_StretchPoints.Contains(l.End)))
						{
							// Matching is exact PointF equality, so a stretch point must equal the
							// stored coordinate bit for bit; a value off by rounding is not picked
							// up.
							if (m_StretchPoints.FindAll(v => v.Equals(l.Start)).Count > 0)
							{
								// 線始点を平行移動
								float sx = l.Start.X + dx;
								float sy = l.Start.Y + dy;
								l.Start = new PointF(sx, sy);
								if (!targets.Contains(l)) targets.Add(l);
							}
							if (m_StretchPoints.FindAll(v => v.Equals(l.End)).Count > 0)
							{
								// 線終点を平行移動
								float ex = l.End.X + dx;
								float ey = l.End.Y + dy;
								l.End = new PointF(ex, ey);
								if (!targets.Contains(l)) targets.Add(l);
							}
						}
					}
				}
			}

			// 基準位置線
			if (m_BaseLines.Visible && m_BaseLines.Enabled)
			{
				for(int i = 0; i < m_BaseLines.Count; i++)
				{
					LineObject l = m_BaseLines[i];
					if (l.Visible && l.Enabled)
					{
						if (!onlyParallel || (l.IsHorizontal == isShiftedHorizontally || l.IsVertical == isShiftedVertically) || (m_StretchPoints.Contains(l.Start) && m_StretchPoints.Contains(l.End)))
						{
							if (m_StretchPoints.FindAll(v => v.Equals(l.Start)).Count > 0)
							{
								// 線始点を平行移動
								float sx = l.Start.X + dx;
								float sy = l.Start.Y + dy;
								l.Start = new PointF(sx, sy);
								if (!targets.Contains(l)) targets.Add(l);
							}
							if (m_StretchPoints.FindAll(v => v.Equals(l.End)).Count > 0)
							{
								// 線終点を平行移動
								float ex = l.End.X + dx;
								float ey = l.End.Y + dy;
								l.End = new PointF(ex, ey);
								if (!targets.Contains(l)) targets.Add(l);
							}
						}
					}
				}
			}

			// 点
			if (m_Points.Visible && m_Points.Enabled)
			{
				for(int i = 0; i < m_Points.Count; i++)
				{
					PointObject p = m_Points[i];
					if (p.Visible && p.Enabled)
					{
						if (m_StretchPoints.FindAll(v => v.Equals(p.Point)).Count > 0)
						{
							// 点を平行移動
							float x = p.X + dx;
							float y = p.Y + dy;
							p.Point = new PointF(x, y);
							// Points can carry a PX/PY pair in Info, and it is shifted by the same
							// amount only when both keys are present, so the two copies stay
							// offset alike.
							if (p.Info.ContainsKey("PX") && p.Info.ContainsKey("PY"))
							{
								float px = Convert.ToSingle(p.Info["PX"]) + dx;
								float py = Convert.ToSingle(p.Info["PY"]) + dy;
								p.Info.Set("PX", px);
								p.Info.Set("PY", py);
							}
							if (!targets.Contains(p)) targets.Add(p);
						}
					}
				}
			}

			// 線
			if (m_Lines.Visible && m_Lines.Enabled)
			{
				for(int i = 0; i < m_Lines.Count; i++)
				{
					LineObject l = m_Lines[i];
					if (l.Visible && l.Enabled)
					{
						if (!onlyParallel || (l.IsHorizontal == isShiftedHorizontally || l.IsVertical == isShiftedVertically) || (m_StretchPoints.Contains(l.Start) && m_StretchPoints.Contains(l.End)))
						{
							if (m_StretchPoints.FindAll(v => v.Equals(l.Start)).Count > 0)
							{
								// 線始点を平行移動
								float sx = l.Start.X + dx;
								float sy = l.Start.Y + dy;
								l.Start = new PointF(sx, sy);
								// As with points, the Info copies SX/SY and EX/EY are shifted only
								// when both keys of a pair exist, and separately for each end that
								// moved.
								if (l.Info.ContainsKey("SX") && l.Info.ContainsKey("SY"))
								{
									float px = Convert.ToSingle(l.Info["SX"]) + dx;
									float py = Convert.ToSingle(l.Info["SY"]) + dy;
									l.Info.Set("SX", px);
									l.Info.Set("SY", py);
								}
								if (!targets.Contains(l)) targets.Add(l);
							}
							if (m_StretchPoints.FindAll(v => v.Equals(l.End)).Count > 0)
							{
								// 線終点を平行移動
								float ex = l.End.X + dx;
								float ey = l.End.Y + dy;
								l.End = new PointF(ex, ey);
								if (l.Info.ContainsKey("EX") && l.Info.ContainsKey("EY"))
								{
									float px = Convert.ToSingle(l.Info["EX"]) + dx;
									float py = Convert.ToSingle(l.Info["EY"]) + dy;
									l.Info.Set("EX", px);
									l.Info.Set("EY", py);
								}
								if (!targets.Contains(l)) targets.Add(l);
							}
						}
					}
				}
			}

			// 連続線
			if (m_Polylines.Visible && m_Polylines.Enabled)
			{
				for(int i = 0; i < m_Polylines.Count; i++)
				{
					PolylineObject pl = m_Polylines[i];
					// A polyline is considered only if at least one of its vertices is a stretch
					// point; this test runs before the Visible and Enabled check.
					bool isStarted = false;
					for(int j = 0; j < pl.Points.Length; j++)
					{
						if (m_StretchPoints.Contains(pl.Points[j]))
						{
							isStarted = true;
							break;
						}
					}
					if (pl.Visible && pl.Enabled && isStarted)
					{
						// Work is done on the segment lines, and the vertex array is rebuilt from
						// their starts and the last end afterwards. For example, with vertices A, B,
						// C, the segments are A-B and B-C, and the new Points are the segment starts
						// A' and B' followed by the last end C'.
						LineObject[] ss = pl.Lines;
						bool isDefined = false;
						for(int j = 0; j < ss.Length; j++)
						{
							LineObject l = ss[j];
							// Captured before Start is moved, because after the move Start no
							// longer equals the stretch point and the end test below needs to know
							// the original match.
							bool isStartStretched = m_StretchPoints.Contains(l.Start);
							if (!onlyParallel)
							{
								if (m_StretchPoints.FindAll(v => v.Equals(l.Start)).Count > 0)
								{
									// 線始点を平行移動
									float sx = l.Start.X + dx;
									float sy = l.Start.Y + dy;
									l.Start = new PointF(sx, sy);
								}
								if (m_StretchPoints.FindAll(v => v.Equals(l.End)).Count > 0)
								{
									// 線終点を平行移動
									float ex = l.End.X + dx;
									float ey = l.End.Y + dy;
									l.End = new PointF(ex, ey);
								}
							}
							else
							{
								if (m_StretchPoints.FindAll(v => v.Equals(l.Start)).Count > 0)
								{
									// The test on l.End runs before End itself is moved, so it
									// still compares against the original coordinate.
									if (l.IsHorizontal == isShiftedHorizontally || l.IsVertical == isShiftedVertically || m_StretchPoints.Contains(l.End))
									{
										// 線始点を平行移動
										float sx = l.Start.X + dx;
										float sy = l.Start.Y + dy;
										l.Start = new PointF(sx, sy);
									}
									else
									{
										// A segment that touches a stretch point but may not move
										// under onlyParallel marks the whole polyline as fixed, so
										// Points is not rebuilt and the polyline is not returned.
										isDefined = true;
									}
								}
								if (m_StretchPoints.FindAll(v => v.Equals(l.End)).Count > 0)
								{
									// For the end, a non-parallel segment may still move only when
									// its start was also a stretch point, meaning the whole
									// segment is translated rather than bent.
									if (l.IsHorizontal == isShiftedHorizontally || l.IsVertical == isShiftedVertically || (isStartStretched && m_StretchPoints.Contains(l.End)))
									{
										// 線終点を平行移動
										float ex = l.End.X + dx;
										float ey = l.End.Y + dy;
										l.End = new PointF(ex, ey);
									}
									else
									{
										isDefined = true;
									}
								}
							}
						}
						// When isDefined is false, every segment end that matched a stretch point
						// has been moved, so adjacent segments agree on their shared vertices and
						// the starts can be used as the vertex list.
						if (!isDefined)
						{
							// 平行移動されていれば連続線も更新する
							PointF[] pts = new PointF[ss.Length + 1];
							for(int j = 0; j < ss.Length; j++)
							{
								// The new vertex array has one entry per segment, taken from each
								// segment's start, followed by the end of the last segment. Its
								// length is therefore one more than the segment count.
								pts[j] = ss[j].Start;
							}
							// With no segments, the single slot falls back to the first original
							// vertex instead of reading a segment that does not exist.
							pts[ss.Length] = (ss.Length > 0) ? ss[ss.Length - 1].End : pl.Points[0];
							pl.Points = pts;
							if (!targets.Contains(pl)) targets.Add(pl);
						}
					}
				}
			}

			// 円
			if (m_Circles.Visible && m_Circles.Enabled)
			{
				for(int i = 0; i < m_Circles.Count; i++)
				{
					CircleObject c = m_Circles[i];
					if (c.Visible && c.Enabled)
					{
						// Only the center is tested and moved; the radius is untouched, so the
						// circle is translated rather than resized.
						if (m_StretchPoints.FindAll(v => v.Equals(c.Center)).Count > 0)
						{
							// 円の中心点を平行移動
							float cx = c.Center.X + dx;
							float cy = c.Center.Y + dy;
							c.Center = new PointF(cx, cy);
							if (!targets.Contains(c)) targets.Add(c);
						}
					}
				}
			}

			// 円弧
			if (m_Arcs.Visible && m_Arcs.Enabled)
			{
				for(int i = 0; i < m_Arcs.Count; i++)
				{
					ArcObject a = m_Arcs[i];
					if (a.Visible && a.Enabled)
					{
						if (m_StretchPoints.FindAll(v => v.Equals(a.Center)).Count > 0)
						{
							// 円弧の中心点を平行移動
							float ex = a.Center.X + dx;
							float ey = a.Center.Y + dy;
							// An arc moves only when its center is a stretch point, and then its
							// start and end points are shifted by the same amount, so its shape
							// and sweep stay the same.
							a.Center = new PointF(ex, ey);

							// 円弧の始点終点を平行移動
							a.Start = new PointF(a.Sx + dx, a.Sy + dy);
							a.End = new PointF(a.Ex + dx, a.Ey + dy);

							if (!targets.Contains(a)) targets.Add(a);
						}
					}
				}
			}

			// 四角
			if (m_Rectangles.Visible && m_Rectangles.Enabled)
			{
				for(int i = 0; i < m_Rectangles.Count; i++)
				{
					RectangleObject r = m_Rectangles[i];
					// Rectangles follow the same side-by-side rules as polylines, with one
					// difference in the rebuild: the shape is closed, so only the side starts are
					// kept.
					bool isStarted = false;
					for(int j = 0; j < r.Points.Length; j++)
					{
						if (m_StretchPoints.Contains(r.Points[j]))
						{
							isStarted = true;
							break;
						}
					}
					if (r.Visible && r.Enabled && isStarted)
					{
						LineObject[] ss = r.Side;
						bool isDefined = false;
						for(int j = 0; j < ss.Length; j++)
						{
							LineObject l = ss[j];
							bool isStartStretched = m_StretchPoints.Contains(l.Start);
							if (!onlyParallel)
							{
								if (m_StretchPoints.FindAll(v => v.Equals(l.Start)).Count > 0)
								{
									// 線始点を平行移動
									float sx = l.Start.X + dx;
									float sy = l.Start.Y + dy;
									l.Start = new PointF(sx, sy);
								}
								if (m_StretchPoints.FindAll(v => v.Equals(l.End)).Count > 0)
								{
									// 線終点を平行移動
									float ex = l.End.X + dx;
									float ey = l.End.Y + dy;
									l.End = new PointF(ex, ey);
								}
							}
							else
							{
								if (m_StretchPoints.FindAll(v => v.Equals(l.Start)).Count > 0)
								{
									if (l.IsHorizontal == isShiftedHorizontally || l.IsVertical == isShiftedVertically || m_StretchPoints.Contains(l.End))
									{
										// 線始点を平行移動
										float sx = l.Start.X + dx;
										float sy = l.Start.Y + dy;
										l.Start = new PointF(sx, sy);
									}
									else
									{
										isDefined = true;
									}
								}
								if (m_StretchPoints.FindAll(v => v.Equals(l.End)).Count > 0)
								{
									if (l.IsHorizontal == isShiftedHorizontally || l.IsVertical == isShiftedVertically || (isStartStretched && m_StretchPoints.Contains(l.End)))
									{
										// 線終点を平行移動
										float ex = l.End.X + dx;
										float ey = l.End.Y + dy;
										l.End = new PointF(ex, ey);
									}
									else
									{
										isDefined = true;
									}
								}
							}
						}
						if (!isDefined)
						{
							// 平行移動されていれば四角も更新する
							PointF[] pts = new PointF[ss.Length];
							// A closed shape with n sides has n vertices, because the last side
							// ends where the first begins; for example, a rectangle's four sides
							// give four corners.
							for(int j = 0; j < ss.Length; j++)
							{
								pts[j] = ss[j].Start;
							}
							// Points is replaced only when no side was held back, so a rejected
							// stretch leaves the corner list as it was.
							r.Points = pts;
							if (!targets.Contains(r)) targets.Add(r);
						}
					}
				}
			}

			// 多角形
			if (m_Polygons.Visible && m_Polygons.Enabled)
			{
				for(int i = 0; i < m_Polygons.Count; i++)
				{
					// Polygons use the same rules as rectangles: any matching vertex selects the
					// shape, and any held-back side keeps its vertices unchanged.
					PolygonObject r = m_Polygons[i];
					bool isStarted = false;
					for(int j = 0; j < r.Points.Length; j++)
					{
						if (m_StretchPoints.Contains(r.Points[j]))
						{
							isStarted = true;
							break;
						}
					}
					if (r.Visible && r.Enabled && isStarted)
					{
						LineObject[] ss = r.Side;
						bool isDefined = false;
						for(int j = 0; j < ss.Length; j++)
						{
							LineObject l = ss[j];
							bool isStartStretched = m_StretchPoints.Contains(l.Start);
							if (!onlyParallel)
							{
								if (m_StretchPoints.FindAll(v => v.Equals(l.Start)).Count > 0)
								{
									// 線始点を平行移動
									float sx = l.Start.X + dx;
									float sy = l.Start.Y + dy;
									l.Start = new PointF(sx, sy);
								}
								if (m_StretchPoints.FindAll(v => v.Equals(l.End)).Count > 0)
								{
									// 線終点を平行移動
									float ex = l.End.X + dx;
									float ey = l.End.Y + dy;
									l.End = new PointF(ex, ey);
								}
							}
							else
							{
								if (m_StretchPoints.FindAll(v => v.Equals(l.Start)).Count > 0)
								{
									if (l.IsHorizontal == isShiftedHorizontally || l.IsVertical == isShiftedVertically || m_StretchPoints.Contains(l.End))
									{
										// 線始点を平行移動
										float sx = l.Start.X + dx;
										float sy = l.Start.Y + dy;
										l.Start = new PointF(sx, sy);
									}
									else
									{
										isDefined = true;
									}
								}
								if (m_StretchPoints.FindAll(v => v.Equals(l.End)).Count > 0)
								{
									if (l.IsHorizontal == isShiftedHorizontally || l.IsVertical == isShiftedVertically || (isStartStretched && m_StretchPoints.Contains(l.End)))
									{
										// 線終点を平行移動
										float ex = l.End.X + dx;
										float ey = l.End.Y + dy;
										l.End = new PointF(ex, ey);
									}
									else
									{
										isDefined = true;
									}
								}
							}
						}
						if (!isDefined)
						{
							// 平行移動されていれば多角形も更新する
							PointF[] pts = new PointF[ss.Length];
							for(int j = 0; j < ss.Length; j++)
							{
								pts[j] = ss[j].Start;
							}
							r.Points = pts;
							if (!targets.Contains(r)) targets.Add(r);
						}
					}
				}
			}

			// 文字
			if (m_Strings.Visible && m_Strings.Enabled)
			{
				for(int i = 0; i < m_Strings.Count; i++)
				{
					StringObject s = m_Strings[i];
					if (s.Visible && s.Enabled)
					{
						// Text is anchored by its left-top point only, so it moves when that exact
						// point is a stretch point and is never resized.
						if (m_StretchPoints.FindAll(v => v.Equals(s.LeftTop)).Count > 0)
						{
							// 左上点を平行移動
							float x = s.LeftTop.X + dx;
							float y = s.LeftTop.Y + dy;
							s.LeftTop = new PointF(x, y);
							if (!targets.Contains(s)) targets.Add(s);
						}
					}
				}
			}

			// 寸法
			if (m_Dimensions.Visible && m_Dimensions.Enabled)
			{
				for(int i = 0; i < m_Dimensions.Count; i++)
				{
					DimensionObject d = m_Dimensions[i];
					if (d.Visible && d.Enabled)
					{
						// isUpdated records whether either end moved so the displayed distance is
						// recomputed once, after both ends are final. For example, moving the end
						// of a dimension from (3,0) to (3,4) with start (0,0) sets Text to 5
						// formatted with d.Format.
						bool isUpdated = false;
						if (m_StretchPoints.FindAll(v => v.Equals(d.Start)).Count > 0)
						{
							isUpdated = true;
							
							// 線始点を平行移動
							float sx = d.Start.X + dx;
							float sy = d.Start.Y + dy;
							d.Start = new PointF(sx, sy);
							if (!targets.Contains(d)) targets.Add(d);
						}
						if (m_StretchPoints.FindAll(v => v.Equals(d.End)).Count > 0)
						{
							isUpdated = true;

							// 線終点を平行移動
							float ex = d.End.X + dx;
							float ey = d.End.Y + dy;
							d.End = new PointF(ex, ey);
							if (!targets.Contains(d)) targets.Add(d);
						}
						// 始点・終点が修正されていれば内容を再計算
						if (isUpdated) d.Text = GetDistanceFromPointToPoint(d.Start, d.End).ToString(d.Format);
					}
				}
			}

			// An empty list means nothing matched; the early return at the top also gives an empty
			// list for a zero move or an empty stretch point set.
			return targets;
		}
		#endregion
		#region パネルを拡大縮小表示する -- --
		/// <summary>
		/// 表示を拡大縮小する（拡大の場合は ratio > 1、縮小は ratio < 1、等倍は ratio = 1）
		/// </summary>
		public void Zoom(Point center, float ratio)
		{
			// A ratio of 0 is ignored, which also keeps the divisions below from dividing by zero.
			if (ratio == 0) return;
			if (ratio == 1)
			{
				// 元の大きさに戻す
				m_XMax = m_XMaxNormal;
				// Ratio 1 restores the normal extents and the stored offsets, whatever the current
				// zoom.
				m_YMax = m_YMaxNormal;
				m_X = m_OffsetX;
				m_Y = m_OffsetY;
				m_ZoomingRatio = 1;
			}
			else
			{
				// 拡大する場合は、マウスがポイントしていた位置が拡大後も同位置になるように調整する
				// マウスポインタの位置を求める
				PointF ip = ConvertToWcs(center);

				// パネル右端の座標値を求める
				m_XMax /= ratio;
				// Ratios compound, because the current extents are divided: with m_XMax = 100,
				// ratio 2 gives 50 and a second ratio 2 gives 25.
				m_YMax /= ratio;
			
				// 拡大範囲を求める
				if (m_XMax < 0.1f) m_XMax = 0.1f;
				// Only the horizontal extent is clamped to 0.1 through 10000000; m_YMax is not
				// limited.
				if (m_XMax > 10000000) m_XMax = 10000000;

				// 始点を求める
				m_X = ip.X - ConvertToWcs(this.Width - m_LeftMargin - m_RightMargin)/2; 
				// ip was taken before the extents changed. The new origin places that point half
				// the drawable width and height (margins removed), converted by ConvertToWcs, from
				// the left and top. m_ZoomingRatio then becomes m_XMaxNormal / m_XMax, for example
				// 100 / 50 = 2.
				m_Y = ip.Y - ConvertToWcs(this.Height - m_TopMargin - m_BottomMargin)/2;

				// 拡大比率を求める
				m_ZoomingRatio = m_XMaxNormal / m_XMax;
			}

			// 再描画する
			this.Refresh();
		}
		#endregion
		#region 画像を移動する -- --
		/// <summary>
		/// 画像を移動する
		/// </summary>
		public void Shift(float x, float y)
		{
			// オフセット値を足す
			m_X += x;
			// The offsets are added to the view origin as given, with no clamping, and the panel
			// repaints.
			m_Y += y;

			// 再描画する
			this.Refresh();
		}
		#endregion
		#region 指定されたグラフィックスオブジェクトに出力する -- --
		/// <summary>
		/// 指定されたグラフィックスオブジェクトに出力する
		/// </summary>
		public void Print(Graphics g)
		{
			// Smoothing is chosen from m_DrawingMode on the caller's Graphics, which keeps these
			// settings after the call.
			if (m_DrawingMode == DrawingModeEnum.Default)
			{
				// 通常の描画
				g.SmoothingMode = SmoothingMode.Default;
				g.TextRenderingHint = TextRenderingHint.SystemDefault;
			}
			else
			{
				// ジャギを取る
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.TextRenderingHint = TextRenderingHint.AntiAlias;
			}

			// 方眼は背景色として指定された方眼背景色を敷いて、方眼種別で指定されたパターンを方眼色で描画する
			DrawGridLines(g);

			// 全図形オブジェクトを描画する
			DrawRectangles(g, null);
			// Drawing order sets the stacking: rectangles and polygons are drawn first and end up
			// beneath everything, and tables are drawn last on top. Guide shapes are not printed,
			// unlike in GetImage.
			DrawPolygons(g, null);
			DrawBaseLines(g);
			DrawCircles(g, null);
			DrawArcs(g, null);
			DrawPolylines(g, null);
			DrawLines(g, null);
			DrawPoints(g, null);
			DrawStrings(g, null);
			DrawDimensions(g, null);
			DrawTables(g, null);
		}
		#endregion
		#region パネルに表示されているイメージを返す -- --
		/// <summary>
		/// パネルに表示されているイメージを返す
		/// </summary>
		public Bitmap GetImage()
		{
			// イメージを用意
			Bitmap img = new Bitmap(this.Width, this.Height);

			// The bitmap covers the whole control, margins included, and the caller owns and must
			// dispose it.
			Graphics g = Graphics.FromImage(img);
			if (m_DrawingMode == DrawingModeEnum.Default)
			{
				// 通常の描画
				g.SmoothingMode = SmoothingMode.Default;
				g.TextRenderingHint = TextRenderingHint.SystemDefault;
			}
			else
			{
				// ジャギを取る
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.TextRenderingHint = TextRenderingHint.AntiAlias;
			}

			// 方眼は背景色として指定された方眼背景色を敷いて、方眼種別で指定されたパターンを方眼色で描画する
			DrawGridLines(g);

			// 参考図形を描画する
			DrawGuideStrings(g);
			// Guide shapes are drawn after the grid but before the real shapes, so real shapes
			// cover them.
			DrawGuidePolygons(g);
			DrawGuideRectangles(g);
			DrawGuideLines(g);
			DrawGuidePoints(g);

			// 全図形オブジェクトを描画する
			DrawRectangles(g, null);
			DrawPolygons(g, null);
			DrawBaseLines(g);
			DrawCircles(g, null);
			DrawArcs(g, null);
			DrawPolylines(g, null);
			DrawLines(g, null);
			DrawPoints(g, null);
			DrawStrings(g, null);
			DrawDimensions(g, null);
			DrawTables(g, null);
			
			// GraphicsObjectを解放
			g.Dispose();

			// The Graphics is released before returning, so the bitmap can be used or saved
			// freely.
			return img;
		}
		#endregion
		#endregion
	}
	#endregion
}
