/*
 * Does hit-testing and highlight handling for the panel. Each GetSelected*Index method scans one
 * object collection for a point and returns the index of the hit object, or -1. Nothing is
 * returned when the collection's layer is hidden or disabled, and hidden or disabled objects are
 * skipped. Polygons, strings and tables are hit when their area contains the point, and the last
 * match in list order wins. Dimensions are hit by the nearest line within m_MaxDistance. After the
 * first pass, a second pass over highlighted objects lets a highlighted hit override the first
 * result, so an object the user already highlighted stays selectable where objects overlap. The
 * rectangle and polygon IsInside helpers do all the containment tests.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO.Compression;
using System.Xml.Serialization;

namespace SYRALIO
{
	/// <summary>
	/// DrawingPanel の概要の説明。
	/// </summary>
	public partial class DrawingPanel : PictureBox
	{
		public delegate void VertexPointedEventHandler(object sender, VertexPointedEventArgs e);
		public delegate void ObjectDrawnEventHandler(object sender, ObjectDrawnEventArgs e);
		public delegate void ObjectSelectedEventHandler(object sender, ObjectSelectedEventArgs e);
		public delegate void ObjectCopiedEventHandler(object sender, ObjectCopiedEventArgs e);
		public delegate void ObjectMovedEventHandler(object sender, ObjectMovedEventArgs e);
		public delegate void FinishMeasuringEventHandler(object sender, FinishMeasuringEventArgs e);
		public delegate void FinishTrimmingEventHandler(object sender, FinishTrimmingEventArgs e);

		#region Internal Basic Controls

		/// <summary>
		/// Example: if polygons 0 (highlighted) and 2 both contain the point, the first pass yields
		/// 2 and the second pass yields 0. If no visible, enabled polygon is highlighted, the
		/// second pass is skipped and 2 stands.
		/// </summary>
		private int GetSelectedPolygonIndex(PointF point)
		{
			int retVal = -1;
			if(m_Polygons.Visible == true && m_Polygons.Enabled == true)
			{
				bool isHighLight = false;

				for(int i = 0; i < m_Polygons.Count; i++)
				{
					PolygonObject polygon = m_Polygons[i];
					if(polygon.Visible == true && polygon.Enabled == true)
					{
						if(polygon.HighLight == true) isHighLight = true;
						if(IsInside(point, polygon.Points) == true) retVal = i;
					}
				}

				//---------------
				//重複点を区別
				//---------------
				if(isHighLight == true)
				{
					for(int i = 0; i < m_Polygons.Count; i++)
					{
						PolygonObject polygon = m_Polygons[i];

						if(polygon.Visible == true && polygon.Enabled == true)
						{
							if(polygon.HighLight == true)
							{
								if(IsInside(point, polygon.Points) == true) retVal = i;
							}
						}
					}
				}
			}
			return retVal;
		}

		private int GetSelectedStringIndex(PointF point)
		{
			int retVal = -1;
			if(m_Strings.Visible == true && m_Strings.Enabled == true)
			{
				bool isHighLight = false;
				// A Graphics is needed to measure each string's size. It is disposed only at the
				// end of this block, after both passes.
				Graphics g = CreateGraphics();
				
				for(int i = 0; i < m_Strings.Count; i++)
				{
					if(m_Strings[i].Visible == true && m_Strings[i].Enabled == true)
					{
						if(m_Strings[i].HighLight == true) isHighLight = true;

						Size size = m_Strings[i].GetSize(g);
						RectangleF rect;

						// When Angle is exactly zero, the hit box spans the converted width and
						// height from LeftTop, and IsInside treats it as running from Top down to
						// Top - Height. For any other angle, width and height are swapped and the
						// origin's Y is raised by the converted height, so the box runs upward
						// from LeftTop instead.
						if(m_Strings[i].Angle == 0.0F)
						{
							SizeF wcsSize = ConvertToWcs(new Size(size.Width, size.Height));
							PointF wcsP1 = m_Strings[i].LeftTop;
							rect = new RectangleF(wcsP1, wcsSize);
						}
						else
						{
							SizeF wcsSize = ConvertToWcs(new Size(size.Height, size.Width));
							PointF wcsP1 = m_Strings[i].LeftTop;
							wcsP1.Y +=  wcsSize.Height;
							rect = new RectangleF(wcsP1, wcsSize);
						}

						if(IsInside(point, rect) == true) retVal = i;
					}
				}

				//---------------
				//重複点を区別
				//---------------
				if(isHighLight == true)
				{
					for(int i = 0; i < m_Strings.Count; i++)
					{
						if(m_Strings[i].Visible == true && m_Strings[i].Enabled == true)
						{
							if(m_Strings[i].HighLight == true)
							{
								// The second pass rebuilds the same box, so a highlighted string
								// is matched by exactly the same area as in the first pass.
								Size size = m_Strings[i].GetSize(g);
								RectangleF rect;

								if(m_Strings[i].Angle == 0.0F)
								{
									SizeF wcsSize = ConvertToWcs(new Size(size.Width, size.Height));
									PointF wcsP1 = m_Strings[i].LeftTop;
									rect = new RectangleF(wcsP1, wcsSize);
								}
								else
								{
									SizeF wcsSize = ConvertToWcs(new Size(size.Height, size.Width));
									PointF wcsP1 = m_Strings[i].LeftTop;
									wcsP1.Y +=  wcsSize.Height;
									rect = new RectangleF(wcsP1, wcsSize);
								}
								if(IsInside(point, rect) == true) retVal = i;
							}
						}
					}
				}
				g.Dispose();
			}
			return retVal;
		}

		private int GetSelectedDimensionIndex(PointF point)
		{
			int retVal = -1;
			if(m_Dimensions.Visible == true && m_Dimensions.Enabled == true)
			{
				bool isHighLight = false;
				// minDist starts at float.MaxValue, so the first dimension within range always
				// takes the lead. The strict comparison means a tie keeps the earlier index.
				float minDist = float.MaxValue;

				for(int i = 0; i < m_Dimensions.Count; i++)
				{
					DimensionObject dim = m_Dimensions[i];

					if(dim.Visible == true && dim.Enabled == true)
					{
						if(dim.HighLight == true) isHighLight = true;
						float dist = GetDistanceFromPointToLine(point, dim.DimLine);
						// A dimension farther than m_MaxDistance from the point is never picked,
						// even if it is the nearest one.
						if(dist < m_MaxDistance)
						{
							if(dist < minDist)
							{
								minDist = dist;
								retVal = i;
							}
						}
					}
				}

				//---------------
				//同値を区別
				//---------------
				if(isHighLight == true)
				{
					for(int i = 0; i < m_Dimensions.Count; i++)
					{
						DimensionObject dim = m_Dimensions[i];

						if(dim.Visible == true && dim.Enabled == true)
						{
							if(dim.HighLight == true)
							{
								float dist = GetDistanceFromPointToLine(point, dim.DimLine);
								// Only a highlighted dimension at exactly the minimum distance
								// replaces the result, so ties are broken in favour of the
								// highlighted one. A highlighted dimension that is merely close
								// but not nearest is not chosen. Exact float equality holds
								// because the same distance call is repeated with the same inputs.
								if(dist == minDist) retVal = i;
							}
						}
					}
				}
			}

			return retVal;
		}

		private int GetSelectedTableIndex(PointF point)
		{
			int retVal = -1;
			if(m_Tables.Visible == true && m_Tables.Enabled == true)
			{
				bool isHighLight = false;
				for(int i = 0; i < m_Tables.Count; i++)
				{
					TableObject table = m_Tables[i];
					if(table.Visible == true && table.Enabled == true)
					{
						if(table.HighLight == true) isHighLight = true;
						if(IsInside(point, table.Rectangle) == true) retVal = i;
					}
				}

				//---------------
				//重なりを区別
				//---------------
				if(isHighLight == true)
				{
					for(int i = 0; i < m_Tables.Count; i++)
					{
						TableObject table = m_Tables[i];
						if(table.Visible == true && table.Enabled == true)
						{
							if(table.HighLight == true)
							{
								if(IsInside(point, table.Rectangle) == true) retVal = i;
							}
						}
					}
				}
			}
			return retVal;
		}

		/// <summary>
		/// Builds the four corners clockwise from the top-left, with Y falling from Top to Top -
		/// Height, so the rectangle is read with Y increasing upward. Example: Left 0, Top 10,
		/// Width 4, Height 3 gives (0,10), (4,10), (4,7), (0,7). The test itself is
		/// PolygonObject.IsInside.
		/// </summary>
		public bool IsInside(PointF point, RectangleF rectangle)
		{
			//上より時計回り
			PointF[] p = new PointF[4];

			p[0].X = rectangle.Left;
			p[0].Y = rectangle.Top;

			p[1].X = rectangle.Left + rectangle.Width;
			p[1].Y = rectangle.Top;

			p[2].X = rectangle.Left + rectangle.Width;
			p[2].Y = rectangle.Top - rectangle.Height;

			p[3].X = rectangle.Left;
			p[3].Y = rectangle.Top - rectangle.Height;

			PolygonObject polygon = new PolygonObject(p);
			return polygon.IsInside(point);
		}
 
		/// <summary>
		/// Edge and degenerate cases follow whatever PolygonObject.IsInside does for the given
		/// vertices.
		/// </summary>
		public bool IsInside(PointF point, PointF[] points)
		{
			PolygonObject polygon = new PolygonObject(points);
			return polygon.IsInside(point);
		}

		#endregion

		#region Internal Scientific Controls

		/// <summary>
		/// 2点間距離を求める
		/// </summary>
		public float GetLineLength(PointF p1, PointF p2)
		{
			// The subtraction is done in double before squaring to limit float precision loss.
			// Example: (0,0) to (3,4) gives 5.
			double x = Math.Pow((double)p2.X - (double)p1.X, 2.0);
			double y = Math.Pow((double)p2.Y - (double)p1.Y, 2.0);

			double len = Math.Sqrt(x + y);

			return (float)len;
		}

		#endregion

		#region Common Controls

		/// <summary>
		/// ハイライトを解除する
		/// </summary>
		public void ClearHighLight()
		{
			// Clears highlights in all twelve collections, whatever their visibility or enabled
			// state. Only objects that are currently highlighted have their flag written.
			for(int i = 0; i < m_GridLines.Count; i++)
			{
				if(m_GridLines[i].HighLight == true) m_GridLines[i].HighLight = false;
			}
			for(int i = 0; i < m_BaseLines.Count; i++)
			{
				if(m_BaseLines[i].HighLight == true) m_BaseLines[i].HighLight = false;
			}
			for(int i = 0; i < m_Points.Count; i++)
			{
				if(m_Points[i].HighLight == true) m_Points[i].HighLight = false;
			}
			for(int i = 0; i < m_Lines.Count; i++)
			{
				if(m_Lines[i].HighLight == true) m_Lines[i].HighLight = false;
			}
			for(int i = 0; i < m_Circles.Count; i++)
			{
				if(m_Circles[i].HighLight == true) m_Circles[i].HighLight = false;
			}
			for(int i = 0; i < m_Arcs.Count; i++)
			{
				if(m_Arcs[i].HighLight == true) m_Arcs[i].HighLight = false;
			}
			for(int i = 0; i < m_Polylines.Count; i++)
			{
				if(m_Polylines[i].HighLight == true) m_Polylines[i].HighLight = false;
			}
			for(int i = 0; i < m_Rectangles.Count; i++)
			{
				if(m_Rectangles[i].HighLight == true) m_Rectangles[i].HighLight = false;
			}
			for(int i = 0; i < m_Polygons.Count; i++)
			{
				if(m_Polygons[i].HighLight == true) m_Polygons[i].HighLight = false;
			}
			for(int i = 0; i < m_Strings.Count; i++)
			{
				if(m_Strings[i].HighLight == true) m_Strings[i].HighLight = false;
			}
			for(int i = 0; i < m_Dimensions.Count; i++)
			{
				if(m_Dimensions[i].HighLight == true) m_Dimensions[i].HighLight = false;
			}
			for(int i = 0; i < m_Tables.Count; i++)
			{
				if(m_Tables[i].HighLight == true) m_Tables[i].HighLight = false;
			}
		}

		#endregion

	}
}
