/*
 * Describes one reinforced-concrete footing section and turns it into drawing geometry. The
 * section holds a shape label, top, bottom and side cover, a FootingSize and a BarFooting. CopyStb
 * fills this state from an STB foundation record and maps its English shape code to the Japanese
 * labels that every shape switch in the class compares against. Static helpers build plan outlines
 * and section profiles centred on a given point, and store the dimensions in the polygon's Info.
 * Instance methods combine size, cover and bar data into plan bar lines, elevation polylines and
 * 3D bar polylines. The 3D output is placed using the footing polygon's Cx/Cy and its BottomLevel
 * and Rotate Info entries.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using SYRALIO;

namespace RCD
{
	/// <summary>
	/// SEC基礎(基礎)
	/// </summary>
	public class SecFooting
	{
		#region メンバ変数
		/// <summary>ID</summary>
		int m_Id = 0;
        /// <summary>GUID</summary>
        string m_Guid = string.Empty;
        /// <summary>断面名</summary>
        string m_Name = string.Empty;

		/// <summary>設計基準強度</summary>
		string m_Fc = string.Empty;
		/// <summary>基礎かぶり厚さ(上端)</summary>
		float m_Kt = 0;
		/// <summary>基礎かぶり厚さ(下端)</summary>
		float m_Kb = 0;
		/// <summary>基礎かぶり厚さ(側面)</summary>
		float m_Ks = 0;

		/// <summary>形状コード</summary>
		string m_Shape = string.Empty;
		/// <summary>SEC基礎(基礎)形状寸法</summary>
		FootingSize m_Size = new FootingSize();
		/// <summary>SEC基礎(基礎)配筋</summary>
		BarFooting m_Bar = new BarFooting();
        #endregion

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SecFooting()
		{
        }
        #endregion

		#region プロパティの定義
		/// <summary>
		/// ID(読取り/書込み)
		/// </summary>
		public int Id
		{
			get { return m_Id; }
			set { m_Id = value; }
		}
        /// <summary>
        /// GUID(読取り/書込み)
        /// </summary>
        public string Guid
        {
            get { return m_Guid; }
            set { m_Guid = value; }
        }
        /// <summary>
        /// 断面名(読取り/書込み)
        /// </summary>
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

		/// <summary>
		/// 設計基準強度(読取り/書込み)
		/// </summary>
		public string Fc
		{
			// Kept as the text copied from the STB record in CopyStb; nothing in this class parses
			// or converts it.
			get { return m_Fc; }
			set { m_Fc = value; }
		}
		/// <summary>
		/// かぶり厚さ(上端)(読取り/書込み)
		/// </summary>
		public float Kt
		{
			// Top cover sets the level of the top bars in the elevation and 3D views (depth minus
			// this value). The plan layouts inset every bar by Ks alone.
			get { return m_Kt; }
			set { m_Kt = value; }
		}
		/// <summary>
		/// かぶり厚さ(下端)(読取り/書込み)
		/// </summary>
		public float Kb
		{
			// Bottom cover lifts the bottom bars off the footing base. Mid-height bars are spread
			// over depth minus top and bottom cover, so both covers shape that spacing.
			get { return m_Kb; }
			set { m_Kb = value; }
		}
		/// <summary>
		/// かぶり厚さ(側面)(読取り/書込み)
		/// </summary>
		public float Ks
		{
			get { return m_Ks; }
			set { m_Ks = value; }
		}

		/// <summary>
		/// 形状(読取り/書込み)
		/// </summary>
		public string Shape
		{
			// Holds one of the labels written by CopyStb: 矩形, 矩形(ﾃｰﾊﾟｰ), 直角三角形, 正三角形, 八角形 or 連続.
			// Every shape-dependent member compares against these exact strings, including the
			// half-width katakana in the tapered label. A value set here with any other spelling
			// matches none of the branches.
			get { return m_Shape; }
			set { m_Shape = value; }
		}
		/// <summary>
		/// 対称な八角形か否か(読取り専用)
		/// </summary>
		public bool IsSymmetryOctagon
		{
			get
			{
				// Only the octagon label can qualify. The four X chamfers must equal each other
				// and the four Y chamfers must equal each other, but X need not equal Y, so X 300
				// and Y 200 on every corner still counts as symmetric. The comparison is exact
				// float equality.
				if (m_Shape == "八角形")
				{
					if (m_Size.ChamferX2 == m_Size.ChamferX1 &&
						m_Size.ChamferX3 == m_Size.ChamferX1 &&
						m_Size.ChamferX4 == m_Size.ChamferX1 &&
						m_Size.ChamferY2 == m_Size.ChamferY1 &&
						m_Size.ChamferY3 == m_Size.ChamferY1 &&
						m_Size.ChamferY4 == m_Size.ChamferY1) return true;
				}
				return false;
			}
		}
        /// <summary>
        /// 表面の頂点一覧(読取り専用)
        /// </summary>
        public PointF[] Vertices
        {
            get
            {
                // Outlines are built around PointF.Empty, the origin, so callers must translate
                // them to the footing's real position. The tapered rectangle reuses the plain
                // rectangle because its plan is the outer Dx by Dy rectangle; the taper shows only
                // in section.
                if (m_Shape == "矩形" || m_Shape == "矩形(ﾃｰﾊﾟｰ)")
                {
                    float dx = m_Size.Dx;
                    float dy = m_Size.Dy;
                    return GetRectVertices(PointF.Empty, dx, dy);
                }
                else if (m_Shape == "直角三角形")
                {
                    float dx = m_Size.Dx;
                    float dy = m_Size.Dy;
                    return GetTriangleVertices(PointF.Empty, dx, dy);
                }
                else if (m_Shape == "正三角形")
                {
                    // Dbase gives the long sides and Chamfer the cut sides of the six-point
                    // outline that GetEquiTriangleVertices returns.
                    float d = m_Size.Dbase;
                    float c = m_Size.Chamfer;
                    return GetEquiTriangleVertices(PointF.Empty, d, c);
                }
                else if (m_Shape == "八角形")
                {
                    float dx = m_Size.Dx;
                    float dy = m_Size.Dy;
                    // This branch reads the single ChamferX/ChamferY pair, not ChamferX1..4. The
                    // outline from this property is therefore the symmetric octagon even when the
                    // per-corner chamfers differ.
                    float cx = m_Size.ChamferX;
                    float cy = m_Size.ChamferY;
                    return GetOctagonVertices(PointF.Empty, dx, dy, cx, cy);
                }
                // 連続, an empty shape before CopyStb, or any other label returns null, so callers
                // must check for null before using the array.
                return null;
            }
        }

		/// <summary>
		/// 形状寸法(読取り/書込み)
		/// </summary>
		public FootingSize Size
		{
			get { return m_Size; }
			set { m_Size = value; }
		}
		/// <summary>
		/// 配筋(読取り/書込み)
		/// </summary>
		public BarFooting Bar
		{
			get { return m_Bar; }
			set { m_Bar = value; }
		}
		/// <summary>
		/// 形状寸法表示(読取り専用)
		/// </summary>
		public string SizeString
		{
			get
			{
				if (m_Shape == "正三角形")
				{
					// The side shown for the equilateral shape is Dbase plus Chamfer. For example,
					// 1000 and 200 give "1200x1200xH" followed by Depth.
					float d = m_Size.Dbase + m_Size.Chamfer;
					return d.ToString() + "x" + d.ToString() + "xH" + m_Size.Depth.ToString();
				}
				else
				{
					float depth = m_Size.Depth;
					// The tapered rectangle reports DepthBase instead of Depth. For example, Dx
					// 3000, Dy 2500 and DepthBase 800 give "3000x2500xH800". float.ToString
					// formats with the current culture, so the decimal separator follows it.
					if (m_Shape == "矩形(ﾃｰﾊﾟｰ)") depth = m_Size.DepthBase;
                    return m_Size.Dx.ToString() + "x" + m_Size.Dy.ToString() + "xH" + depth.ToString();
				}
			}
        }

        /// <summary>
        /// 配筋の設定の有無(読取り専用)
        /// </summary>
        public bool HasBar
        {
            get
            {
                // Only the two bottom layers are checked. A footing whose top bars are set but
                // whose bottom X or Y bar name is empty reports false.
                return (m_Bar.BottomBarX.Bar != string.Empty && m_Bar.BottomBarY.Bar != string.Empty);
            }
        }
        /// <summary>
        /// 配筋の仕様を取得
        /// </summary>
        /// <returns>配筋の仕様</returns>
        public string GetSpec(bool isUpper)
        {
            // Builds "上端X n-bar/上端Y n-bar", or the 下端 form when isUpper is false. A layer with N
            // of zero or less prints 無し with its own leading space. For example, 5 top X bars
            // named b and no top Y bars give "上端X 5-b/上端Y  無し", with a double space.
            StringBuilder sb = new StringBuilder();
            if (isUpper)
            {
                sb.Append("上端X ");
                if (m_Bar.TopBarX.N > 0) sb.Append(m_Bar.TopBarX.N.ToString() + "-" + m_Bar.TopBarX.Bar); else sb.Append(" 無し");
                sb.Append("/上端Y ");
                if (m_Bar.TopBarY.N > 0) sb.Append(m_Bar.TopBarY.N.ToString() + "-" + m_Bar.TopBarY.Bar); else sb.Append(" 無し");
            }
            else
            {
                sb.Append("下端X ");
                if (m_Bar.BottomBarX.N > 0) sb.Append(m_Bar.BottomBarX.N.ToString() + "-" + m_Bar.BottomBarX.Bar); else sb.Append(" 無し");
                sb.Append("/下端Y ");
                if (m_Bar.BottomBarY.N > 0) sb.Append(m_Bar.BottomBarY.N.ToString() + "-" + m_Bar.BottomBarY.Bar); else sb.Append(" 無し");
            }
            return sb.ToString();
        }
        #endregion

        #region パブリック メソッド
        /// <summary>
        /// 矩形基礎の取得
        /// </summary>
        /// <param name="point">基準点</param>
        /// <param name="dx">短辺寸法</param>
        /// <param name="dy">長辺寸法</param>
        /// <param name="h">高さ</param>
        /// <returns>矩形基礎</returns>
        public static PolygonObject GetRectFooting(PointF point, float dx, float dy, float h)
		{
			try
			{
				// The vertices are centred on point, so point is the plan centre of the rectangle.
				// Info keeps Shape, Dx, Dy and H so later code can recover the dimensions from the
				// polygon alone.
				PointF[] pts = GetRectVertices(point, dx, dy);
				PolygonObject rect = new PolygonObject(pts);
				// Every footing builder in this class sets the same layer, colour, solid style and
				// width of 1, so plan outlines of all shapes draw alike.
				rect.Layer = "Footing";
				rect.Color = Rcd.ColorFooting;
				rect.Style = DashStyle.Solid;
				rect.Width = 1;
				// Infoの設定
				rect.Info.Set("Shape", "矩形");
				rect.Info.Set("Dx", dx);
				rect.Info.Set("Dy", dy);
				rect.Info.Set("H", h);

				return rect;
			}
			catch (Exception ex)
			{
				// Any failure is rethrown as ApplicationException carrying only the message. The
				// original exception is not passed as InnerException, so its type and stack trace
				// are lost here.
				throw new ApplicationException(ex.Message);
			}
		}
		/// <summary>
		/// 矩形(台形)基礎の取得
		/// </summary>
		/// <param name="point">基準点</param>
		/// <param name="dx">外周⻑辺寸法</param>
        /// <param name="dy">外周短辺寸法</param>
		/// <param name="tx">矩形上部⻑辺寸法</param>
        /// <param name="ty">矩形上部短辺寸法</param>
		/// <param name="h1">低い方の⾼さ</param>
		/// <param name="h2">傾斜部分の⾼さ</param>
		/// <returns>矩形(台形)基礎</returns>
		public static PolygonObject GetTaperedRectFooting(PointF point, float dx, float dy, float tx, float ty, float h1, float h2)
		{
			try
			{
				// The plan outline is the outer dx by dy rectangle. tx, ty, h1 and h2 go only into
				// Info, because the taper appears in section views and not in plan.
				PointF[] pts = GetRectVertices(point, dx, dy);
				PolygonObject rect = new PolygonObject(pts);
				rect.Layer = "Footing";
				rect.Color = Rcd.ColorFooting;
				rect.Style = DashStyle.Solid;
				rect.Width = 1;
				// Infoの設定
				rect.Info.Set("Shape", "矩形(ﾃｰﾊﾟｰ)");
				rect.Info.Set("Dx", dx);
				rect.Info.Set("Dy", dy);
				rect.Info.Set("Tx", tx);
                rect.Info.Set("Ty", ty);
				rect.Info.Set("H1", h1);
				rect.Info.Set("H2", h2);
				// H stores the total height next to its two parts, so code that reads only H
				// treats this footing like the others. For example, h1 600 and h2 300 give H 900.
				rect.Info.Set("H", h1 + h2);
				return rect;
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
		}
		/// <summary>
		/// 直角三角形基礎の取得
		/// </summary>
		/// <param name="point">基準点</param>
		/// <param name="dx">短辺寸法</param>
		/// <param name="dy">長辺寸法</param>
		/// <param name="h">高さ</param>
		/// <returns>直角三角形基礎</returns>
		public static PolygonObject GetTriangleFooting(PointF point, float dx, float dy, float h)
		{
			try
			{
				// point becomes the centroid of the right triangle, which lies one third of each
				// leg away from the right-angle corner (see GetTriangleVertices).
				PointF[] pts = GetTriangleVertices(point, dx, dy);
				PolygonObject tri = new PolygonObject(pts);
				tri.Layer = "Footing";
				tri.Color = Rcd.ColorFooting;
				tri.Style = DashStyle.Solid;
				tri.Width = 1;
				// Infoの設定
				tri.Info.Set("Shape", "直角三角形");
				tri.Info.Set("Dx", dx);
				tri.Info.Set("Dy", dy);
				tri.Info.Set("H", h);

				return tri;
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
		}
		/// <summary>
		/// 正三角形基礎の取得
		/// </summary>
		/// <param name="point">基準点</param>
		/// <param name="d">１辺の長さ</param>
		/// <param name="c">カットの大きさ</param>
		/// <param name="h">高さ</param>
		/// <returns>正三角形基礎</returns>
		public static PolygonObject GetEquiTriangleFooting(PointF point, float d, float c, float h)
		{
			try
			{
				double theta1 = Math.PI / 6;
				float cos1 = (float)Math.Cos(theta1);
				float tan1 = (float)Math.Tan(theta1);
				float x1 = (c + d / 2) * tan1;
				// The polygon is the six-point cut triangle. Info stores D and C instead of Dx/Dy,
				// so readers of Info must branch on the Shape key before reading dimensions.
				PointF[] pts = GetEquiTriangleVertices(point, d, c);
				PolygonObject eqTri = new PolygonObject(pts);
				eqTri.Layer = "Footing";
				eqTri.Color = Rcd.ColorFooting;
				eqTri.Style = DashStyle.Solid;
				eqTri.Width = 1;
				// Infoの設定
				eqTri.Info.Set("Shape", "正三角形");
				eqTri.Info.Set("D", d);
				eqTri.Info.Set("C", c);
				eqTri.Info.Set("H", h);
				return eqTri;
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
		}
		/// <summary>
		/// 八角形基礎の取得
		/// </summary>
		/// <param name="point">基準点</param>
		/// <param name="dx">外周寸法</param>
		/// <param name="dy">外周寸法</param>
		/// <param name="cx">カット寸法</param>
		/// <param name="cy">カット寸法</param>
		/// <param name="h">高さ</param>
		/// <returns>八角形基礎</returns>
		public static PolygonObject GetOctagonFooting(PointF point, float dx, float dy, float cx, float cy, float h)
		{
			try
			{
				// One cut size cx by cy applies to all four corners. This overload writes Cx and
				// Cy and no Asymmetry key.
				PointF[] pts = GetOctagonVertices(point, dx, dy, cx, cy);
				PolygonObject oct = new PolygonObject(pts);
				oct.Layer = "Footing";
				oct.Color = Rcd.ColorFooting;
				oct.Style = DashStyle.Solid;
				oct.Width = 1;
				// Infoの設定
				oct.Info.Set("Shape", "八角形");
				oct.Info.Set("Dx", dx);
				oct.Info.Set("Dy", dy);
				oct.Info.Set("Cx", cx);
				oct.Info.Set("Cy", cy);
				oct.Info.Set("H", h);

				return oct;
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
		}
		/// <summary>
		/// 八角形基礎(非対称)の取得
		/// </summary>
		/// <param name="point">基準点</param>
		/// <param name="dx">外周寸法</param>
		/// <param name="dy">外周寸法</param>
		/// <param name="cx1">カット寸法(左下)</param>
		/// <param name="cy1">カット寸法(左下)</param>
		/// <param name="cx2">カット寸法(右下)</param>
		/// <param name="cy2">カット寸法(右下)</param>
		/// <param name="cx3">カット寸法(右上)</param>
		/// <param name="cy3">カット寸法(右上)</param>
		/// <param name="cx4">カット寸法(左上)</param>
		/// <param name="cy4">カット寸法(左上)</param>
		/// <param name="h">高さ</param>
		/// <returns>八角形基礎(非対称)</returns>
		public static PolygonObject GetOctagonFooting(PointF point,
			float dx, float dy,
			float cx1, float cy1, float cx2, float cy2,
			float cx3, float cy3, float cx4, float cy4,
			float h)
		{
			try
			{
				PointF[] pts = GetOctagonVertices(point, dx, dy, cx1, cy1, cx2, cy2, cx3, cy3, cx4, cy4);
				PolygonObject oct = new PolygonObject(pts);
				oct.Layer = "Footing";
				oct.Color = Rcd.ColorFooting;
				oct.Style = DashStyle.Solid;
				oct.Width = 1;
				// Infoの設定
				oct.Info.Set("Shape", "八角形");
				// Asymmetry marks output from this overload. Readers can test for the key to
				// decide whether to read Cx1..Cy4 or the single Cx/Cy pair that the symmetric
				// overload writes.
				oct.Info.Set("Asymmetry", true);
				oct.Info.Set("Dx", dx);
				oct.Info.Set("Dy", dy);
				oct.Info.Set("Cx1", cx1); oct.Info.Set("Cy1", cy1);
				oct.Info.Set("Cx2", cx2); oct.Info.Set("Cy2", cy2);
				oct.Info.Set("Cx3", cx3); oct.Info.Set("Cy3", cy3);
				oct.Info.Set("Cx4", cx4); oct.Info.Set("Cy4", cy4);
				oct.Info.Set("H", h);

				return oct;
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
		}
		#endregion

		#region 静的メソッド
		/// <summary>
		/// 矩形基礎の頂点座標の取得
		/// </summary>
		/// <param name="center">中心座標</param>
		/// <param name="dx">短辺寸法</param>
		/// <param name="dy">長辺寸法</param>
		/// <returns>矩形基礎の頂点座標</returns>
		public static PointF[] GetRectVertices(PointF center, float dx, float dy)
		{
			// Corners are listed counter-clockwise in y-up coordinates, starting at the lower
			// left. For example, centre (0,0), dx 2000 and dy 3000 give (-1000,-1500),
			// (1000,-1500), (1000,1500) and (-1000,1500).
			PointF[] pts = new PointF[4];
			pts[0] = new PointF(center.X - dx / 2, center.Y - dy / 2);
			pts[1] = new PointF(center.X + dx / 2, center.Y - dy / 2);
			pts[2] = new PointF(center.X + dx / 2, center.Y + dy / 2);
			pts[3] = new PointF(center.X - dx / 2, center.Y + dy / 2);
			return pts;
        }
        /// <summary>
        /// 直角三角形基礎の頂点座標の取得
        /// ○直角三角形の基準点は直角を挟む辺とその中線の交点
        ///   ％寸法２辺のうち、短い辺は直角を挟む辺
        /// </summary>
        /// <param name="center">直角三角形の基準点</param>
        /// <param name="dx">直角三角形の短い方の辺寸法</param>
        /// <param name="dy">直角三角形の長い方の辺寸法</param>
        /// <returns>直角三角形基礎の頂点座標</returns>
        public static PointF[] GetTriangleVertices(PointF center, float dx, float dy)
        {
            PointF[] pts = new PointF[3];
            // The right angle sits at the first point, offset -dx/3 and -dy/3 from center, so
            // center is the centroid. For example, dx 900 and dy 1200 give (-300,-400), (600,-400)
            // and (-300,800), whose average is the origin.
            pts[0] = new PointF(center.X - 1.0f / 3 * dx, center.Y - 1.0f / 3 * dy);
            pts[1] = new PointF(center.X + 2.0f / 3 * dx, center.Y - 1.0f / 3 * dy);
            pts[2] = new PointF(center.X - 1.0f / 3 * dx, center.Y + 2.0f / 3 * dy);
            return pts;
        }
		/// <summary>
		/// 正三角形基礎の頂点座標の取得
		/// ○正三角形の基準点は正三角形(カット前)１辺の中心
		/// </summary>
		/// <param name="center">正三角形の基準点</param>
		/// <param name="d">正三角形の１辺寸法</param>
		/// <param name="c">正三角形の片側カット寸法</param>
		/// <returns>正三角形基礎の頂点座標
		/// </returns>
		public static PointF[] GetEquiTriangleVertices(PointF center, float d, float c)
		{
			// A 60° angle gives sin ≈ 0.866 and tan ≈ 1.732. The uncut triangle has side d + 2c,
			// and the cut hexagon alternates sides of length d and c.
			double theta1 = Math.PI / 3;
			float sin1 = (float)Math.Sin(theta1);
			float tan1 = (float)Math.Tan(theta1);
			// h is the distance from center to the base side, (d/2 + c)/tan60, which is the
			// inradius of the uncut triangle, so center is that triangle's centroid. For example,
			// d 1000 and c 200 give h ≈ 404.1.
			float h = (d / 2 + c) / tan1;
			PointF[] p = new PointF[6];
			p[0] = new PointF(center.X - d / 2, center.Y - h);
			p[1] = new PointF(center.X + d / 2, center.Y - h);
			// Each cut side rises c·sin60 and steps c/2 sideways, so its length is c. With d 1000
			// and c 200 this point is (600, -230.9).
			p[2] = new PointF(center.X + (d / 2 + c / 2), center.Y - h + c * sin1);
			// The top cut sits (d + c)·sin60 above the base, c wide around center.X. With the same
			// numbers it runs from x -100 to 100 at y ≈ 635.1.
			p[3] = new PointF(center.X + c / 2, center.Y - h + (d + c) * sin1);
			p[4] = new PointF(center.X - c / 2, center.Y - h + (d + c) * sin1);
			p[5] = new PointF(center.X - (d / 2 + c / 2), center.Y - h + c * sin1);
			return p;
		}
		/// <summary>
		/// 対象格子必須の座標を取得する
		/// </summary>
		/// <param name="center">中心点</param>
		/// <param name="dx">X方向格子幅</param>
		/// <param name="dy">Y方向格子幅</param>
		/// <param name="cx">カット寸法(X方向)</param>
		/// <param name="cy">カット寸法(Y方向)</param>
		/// <returns>８点の座標</returns>
		public static PointF[] GetOctagonVertices(PointF center, float dx, float dy, float cx, float cy)
		{
			PointF[] pts = new PointF[8];
			// Points run counter-clockwise in y-up coordinates from the left end of the bottom
			// edge, two per side. For example, dx 2000, dy 1600, cx 300 and cy 200 give
			// (-700,-800), (700,-800), (1000,-600), (1000,600), (700,800), (-700,800), (-1000,600)
			// and (-1000,-600).
			pts[0] = new PointF(center.X - dx / 2 + cx, center.Y - dy / 2);
			pts[1] = new PointF(center.X + dx / 2 - cx, center.Y - dy / 2);
			pts[2] = new PointF(center.X + dx / 2, center.Y - dy / 2 + cy);
			pts[3] = new PointF(center.X + dx / 2, center.Y + dy / 2 - cy);
			pts[4] = new PointF(center.X + dx / 2 - cx, center.Y + dy / 2);
			pts[5] = new PointF(center.X - dx / 2 + cx, center.Y + dy / 2);
			pts[6] = new PointF(center.X - dx / 2, center.Y + dy / 2 - cy);
			pts[7] = new PointF(center.X - dx / 2, center.Y - dy / 2 + cy);
			return pts;
		}
		/// <summary>
		/// 非対象格子必須の座標を取得する
		/// </summary>
		/// <param name="center">中心点</param>
		/// <param name="dx">X方向格子幅</param>
		/// <param name="dy">Y方向格子幅</param>
		/// <param name="cx1">カット寸法(左下)</param>
		/// <param name="cy1">カット寸法(左下)</param>
		/// <param name="cx2">カット寸法(右下)</param>
		/// <param name="cy2">カット寸法(右下)</param>
		/// <param name="cx3">カット寸法(右上)</param>
		/// <param name="cy3">カット寸法(右上)</param>
		/// <param name="cx4">カット寸法(左上)</param>
		/// <param name="cy4">カット寸法(左上)</param>
		/// <returns>８点の座標</returns>
		public static PointF[] GetOctagonVertices(PointF center,
			float dx, float dy,
			float cx1, float cy1, float cx2, float cy2,
			float cx3, float cy3, float cx4, float cy4)
		{
			// Corners are visited lower-left, lower-right, upper-right, upper-left. A corner whose
			// cx is zero contributes its single rectangle corner and ignores its cy, so the result
			// has 4 to 8 points. For example, only cx2 nonzero gives 5 points.
			List<PointF> pts = new List<PointF>();
			// 左下
			if (cx1 != 0)
			{
				// When the lower-left corner is cut, only its bottom-edge point is added here. Its
				// left-edge point is appended at the very end, so the ring stays in order.
				pts.Add(new PointF(center.X - dx / 2 + cx1, center.Y - dy / 2));
			}
			else
			{
				pts.Add(new PointF(center.X - dx / 2, center.Y - dy / 2));
			}
			// 右下
			if (cx2 != 0)
			{
				// The bottom-edge point comes first and the right-edge point second, keeping the
				// counter-clockwise order.
				pts.Add(new PointF(center.X + dx / 2 - cx2, center.Y - dy / 2));
				pts.Add(new PointF(center.X + dx / 2, center.Y - dy / 2 + cy2));
			}
			else
			{
				pts.Add(new PointF(center.X + dx / 2, center.Y - dy / 2));
			}
			// 右上
			if (cx3 != 0)
			{
				// On the right side the lower point comes before the top-edge point, which
				// continues the same winding.
				pts.Add(new PointF(center.X + dx / 2, center.Y + dy / 2 - cy3));
				pts.Add(new PointF(center.X + dx / 2 - cx3, center.Y + dy / 2));
			}
			else
			{
				pts.Add(new PointF(center.X + dx / 2, center.Y + dy / 2));
			}
			// 左上
			if (cx4 != 0)
			{
				// The top-edge point is followed by the left-edge point, which walks down the left
				// side.
				pts.Add(new PointF(center.X - dx / 2 + cx4, center.Y + dy / 2));
				pts.Add(new PointF(center.X - dx / 2, center.Y + dy / 2 - cy4));
			}
			else
			{
				pts.Add(new PointF(center.X - dx / 2, center.Y + dy / 2));
			}
			// 戻る
			if (cx1 != 0)
			{
				// The lower-left corner's left-edge point closes the ring here, because its
				// bottom-edge point had to come first in the list.
				pts.Add(new PointF(center.X - dx / 2, center.Y - dy / 2 + cy1));
			}
			// The list grows only by the corners actually cut, so callers must not assume eight
			// points.
			return pts.ToArray();
		}
		/// <summary>
		/// 矩形基礎の断面形状の座標を取得
		/// </summary>
		/// <param name="basePoint">基準点</param>
		/// <param name="dx">X方向寸法</param>
		/// <param name="dy">Y方向寸法</param>
		/// <param name="h">高さ</param>
		/// <param name="isX">true:X方向、false:Y方向</param>
		/// <returns>断面形状の座標</returns>
		public static PointF[] GetRectPoints(PointF basePoint, float dx, float dy, float h, bool isX)
		{
			// This returns a side view, not a plan. Width runs along X around basePoint.X, and
			// height rises from basePoint.Y, so Y here means elevation.
			PointF[] pts = new PointF[4];
			// isX picks dx or dy as the width. For example, dx 2000 and h 800 give (-1000,0),
			// (1000,0), (1000,800) and (-1000,800) relative to basePoint.
			if (isX)
			{
				pts[0] = new PointF(basePoint.X - dx / 2, basePoint.Y);
				pts[1] = new PointF(basePoint.X + dx / 2, basePoint.Y);
				pts[2] = new PointF(basePoint.X + dx / 2, basePoint.Y + h);
				pts[3] = new PointF(basePoint.X - dx / 2, basePoint.Y + h);
			}
			else
			{
				pts[0] = new PointF(basePoint.X - dy / 2, basePoint.Y);
				pts[1] = new PointF(basePoint.X + dy / 2, basePoint.Y);
				pts[2] = new PointF(basePoint.X + dy / 2, basePoint.Y + h);
				pts[3] = new PointF(basePoint.X - dy / 2, basePoint.Y + h);
			}
			return pts;
		}
		/// <summary>
		/// 矩形(ﾃｰﾊﾟｰ)基礎の断面形状の座標を取得
		/// </summary>
		/// <param name="basePoint">基準点</param>
		/// <param name="dx">外周X方向寸法</param>
		/// <param name="dy">外周Y方向寸法</param>
		/// <param name="tx">上部X方向寸法</param>
		/// <param name="ty">上部Y方向寸法</param>
		/// <param name="h1">低い方の高さ</param>
		/// <param name="h2">傾斜部分の高さ</param>
		/// <param name="isX">true:X方向、false:Y方向</param>
		/// <returns>断面形状の座標</returns>
		public static PointF[] GetTaperedRectPoints(PointF basePoint, float dx, float dy, float tx, float ty, float h1, float h2, bool isX)
		{
			PointF[] pts = new PointF[6];
			if (isX)
			{
				// The profile has two vertical sides h1 high, then slopes up to a top of width tx
				// at h1 + h2. For example, dx 3000, tx 1000, h1 500 and h2 300 give (-1500,0),
				// (1500,0), (1500,500), (500,800), (-500,800) and (-1500,500).
				pts[0] = new PointF(basePoint.X - dx / 2, basePoint.Y);
				pts[1] = new PointF(basePoint.X + dx / 2, basePoint.Y);
				pts[2] = new PointF(basePoint.X + dx / 2, basePoint.Y + h1);
				pts[3] = new PointF(basePoint.X + tx / 2, basePoint.Y + h1 + h2);
				pts[4] = new PointF(basePoint.X - tx / 2, basePoint.Y + h1 + h2);
				pts[5] = new PointF(basePoint.X - dx / 2, basePoint.Y + h1);
			}
			else
			{
				pts[0] = new PointF(basePoint.X - dy / 2, basePoint.Y);
				pts[1] = new PointF(basePoint.X + dy / 2, basePoint.Y);
				pts[2] = new PointF(basePoint.X + dy / 2, basePoint.Y + h1);
				pts[3] = new PointF(basePoint.X + ty / 2, basePoint.Y + h1 + h2);
				pts[4] = new PointF(basePoint.X - ty / 2, basePoint.Y + h1 + h2);
				pts[5] = new PointF(basePoint.X - dy / 2, basePoint.Y + h1);
			}
			return pts;
		}
		/// <summary>
		/// 直角三角形基礎の断面形状の座標を取得
		/// </summary>
		/// <param name="basePoint">基準点</param>
		/// <param name="dx">X方向寸法</param>
		/// <param name="dy">Y方向寸法</param>
		/// <param name="h">高さ</param>
		/// <param name="isX">true:X方向、false:Y方向</param>
		/// <returns>断面形状の座標</returns>
		public static PointF[] GetTrianglePoints(PointF basePoint, float dx, float dy, float h, bool isX)
		{
			// The triangle section reuses the full rectangle of width dx or dy, so the profile
			// shows the full extent and not the width at any particular cut line.
			return GetRectPoints(basePoint, dx, dy, h, isX);
		}
		/// <summary>
		/// 正三角形基礎の断面形状の座標を取得
		/// </summary>
		/// <param name="basePoint">基準点</param>
		/// <param name="d">１辺の長さ</param>
		/// <param name="c">カットの大きさ</param>
		/// <param name="h">高さ</param>
		/// <param name="isX">true:X方向、false:Y方向</param>
		/// <returns>断面形状の座標</returns>
		public static PointF[] GetEquiTrianglePoints(PointF basePoint, float d, float c, float h, bool isX)
		{
			PointF[] pts = new PointF[4];
			if (isX)
			{
				// The X section is d + c wide, which matches the outline's x range of ±(d/2 +
				// c/2). For example, d 1000 and c 200 give 1200.
				pts[0] = new PointF(basePoint.X - d / 2 - c / 2, basePoint.Y);
				pts[1] = new PointF(basePoint.X + d / 2 + c / 2, basePoint.Y);
				pts[2] = new PointF(basePoint.X + d / 2 + c / 2, basePoint.Y + h);
				pts[3] = new PointF(basePoint.X - d / 2 - c / 2, basePoint.Y + h);
			}
			else
			{
				double theta1 = Math.PI / 3;
				float sin1 = (float)Math.Sin(theta1);
				float tan1 = (float)Math.Tan(theta1);
				// lower is the inradius h used in GetEquiTriangleVertices, so the Y section spans
				// exactly the outline's y range. With d 1000 and c 200, lower is about 404.1 below
				// the base point.
				float lower = (c + d / 2) / tan1;
				// upper is the top cut's height, (c + d)·sin60, minus lower. With the same numbers
				// it is about 1039.2 − 404.1 = 635.1.
				float upper = (c + d) * sin1 - lower;
				pts[0] = new PointF(basePoint.X - lower, basePoint.Y);
				pts[1] = new PointF(basePoint.X + upper, basePoint.Y);
				pts[2] = new PointF(basePoint.X + upper, basePoint.Y + h);
				pts[3] = new PointF(basePoint.X - lower, basePoint.Y + h);
			}
			return pts;
		}
		/// <summary>
		/// 八角形基礎の断面形状の座標を取得
		/// </summary>
		/// <param name="basePoint">基準点</param>
		/// <param name="dx">X方向寸法</param>
		/// <param name="dy">Y方向寸法</param>
		/// <param name="h">高さ</param>
		/// <param name="isX">true:X方向、false:Y方向</param>
		/// <returns>断面形状の座標</returns>
		public static PointF[] GetOctagonPoints(PointF basePoint, float dx, float dy, float h, bool isX)
		{
			// The octagon section is the full rectangle, so the chamfers do not appear in this
			// profile.
			return GetRectPoints(basePoint, dx, dy, h, isX);
		}
		/// <summary>
		/// SYRALIO.StbSecFoundationRCからRCD.SecFootingを設定
		/// </summary>
		/// <param name="f"></param>
		public void CopyStb(StbSecFoundationRc f)
		{
			// RCD.SecFooting
			m_Id = f.Id;
            // Each listed field is overwritten from f. If f.Shape is not one of the six recognised
            // codes, m_Shape keeps its previous value, so a reused instance can carry an old
            // shape.
            m_Guid = f.Guid;
            m_Name = f.Name;
            // RCD.SecFooting参照
			m_Fc = f.Fc;
			// The cover depths arrive as double and are narrowed to float, the type that all
			// geometry in this class uses.
			m_Kt = (float)f.DepthCoverTop;
			m_Kb = (float)f.DepthCoverBottom;
			m_Ks = (float)f.DepthCoverSide;
			// 基礎形状
			if (f.Shape == "Rect") m_Shape = "矩形";
			else if (f.Shape == "TaperedRect") m_Shape = "矩形(ﾃｰﾊﾟｰ)";
			else if (f.Shape == "Triangle") m_Shape = "直角三角形";
			else if (f.Shape == "EquiTriangle") m_Shape = "正三角形";
			else if (f.Shape == "Octagon") m_Shape = "八角形";
			else if (f.Shape == "Continuous") m_Shape = "連続";
			// サイズ
			m_Size.CopyStb(f.Size);
			// 配筋
			m_Bar.CopyStb(f);
		}

        #region 断面表示図作成
        /// <summary>
        /// 配置図の取得
        /// </summary>
        /// <param name="footing"></param>
        /// <param name="isTop"></param>
        /// <returns></returns>
        public List<LineObject> GetGetPlaneBars(PolygonObject footing, bool isTop)
        {
            // The tapered rectangle shares the rectangle layout because its plan is the outer
            // rectangle. Each branch reads the layer counts and sizes from this instance, and
            // takes only Info from footing.
            if (m_Shape == "矩形" || m_Shape == "矩形(ﾃｰﾊﾟｰ)")
                return GetPlaneBarsOfRect(footing, isTop);
            else if (m_Shape == "直角三角形")
                return GetPlaneBarsOfTriangle(footing, isTop);
            else if (m_Shape == "正三角形")
                return GetPlaneBarsOfEquiTriangle(footing, isTop);
            else if (m_Shape == "八角形")
                return GetPlaneBarsOfOctagon(footing, isTop);
            // 連続 or any unrecognised label returns null rather than an empty list.
            return null;
        }
		/// <summary>
		/// 矩形配置図の取得
		/// </summary>
		/// <param name="footing">基礎断面範囲</param>
        /// <param name="isTop">true:上端筋、false:下端筋</param>
        /// <returns>矩形配置図</returns>
        private List<LineObject> GetPlaneBarsOfRect(PolygonObject footing, bool isTop)
		{
			try
			{
				List<LineObject> planeBars = new List<LineObject>();
				// 寸法
				float dx = m_Size.Dx;
				float dy = m_Size.Dy;
				// Coordinates are local to a footing centred at the origin. Of the footing
				// polygon, only its Rotate entry is used below.
				float xa = -dx / 2;
				float xb = dx / 2;
				float ya = -dy / 2;
				float yb = dy / 2;
				// かぶり
				float cover = m_Ks;
                // 配筋・本数
                string topBarX = m_Bar.TopBarX.Bar;
                string topBarY = m_Bar.TopBarY.Bar;
                string bottomBarX = m_Bar.BottomBarX.Bar;
                string bottomBarY = m_Bar.BottomBarY.Bar;
                string topStrengthX = m_Bar.TopBarX.Strength;
                string topStrengthY = m_Bar.TopBarY.Strength;
                int topCountX = m_Bar.TopBarX.N;
                int topCountY = m_Bar.TopBarY.N;
                int bottomCountX = m_Bar.BottomBarX.N;
                int bottomCountY = m_Bar.BottomBarY.N;
				// 径
                float topDiaX = Rcd.GetBarDiameter(topBarX, true, false);
                float topDiaY = Rcd.GetBarDiameter(topBarY, true, false);
                float bottomDiaX = Rcd.GetBarDiameter(bottomBarX, true, false);
                float bottomDiaY = Rcd.GetBarDiameter(bottomBarY, true, false);
                // 主筋
                float bendRY = Rcd.GetBarBendR(bottomBarX, topStrengthX);
				// 配力筋
				float bendRX = Rcd.GetBarBendR(bottomBarY, topStrengthY);
				// Bars are spread so that the first and last sit cover + dia/2 + bend radius in
				// from each edge. For example, dy 3000, cover 70, bottomDiaY 20 and bendRX 40 with
				// 7 bars give (3000 − 140 − 20 − 80)/6 = 460.
				float topDistY = (dy - 2 * cover - bottomDiaY - 2 * bendRX) / (topCountX - 1);
				float topDistX = (dx - 2 * cover - bottomDiaX - 2 * bendRY) / (topCountY - 1);
				float bottomDistY = (dy - 2 * cover - bottomDiaY - 2 * bendRX) / (bottomCountX - 1);
				float bottomDistX = (dx - 2 * cover - bottomDiaX - 2 * bendRY) / (bottomCountY - 1);
				// 色
                Color topColorX = Rcd.GetBarColor(topBarX, false);
                Color topColorY = Rcd.GetBarColor(topBarY, false);
                Color bottomColorX = Rcd.GetBarColor(bottomBarX, false);
                Color bottomColorY = Rcd.GetBarColor(bottomBarY, false);

				// isTop chooses which layer's counts, colours and widths are used. Positions use
				// bottomDiaY/bendRX and bottomDiaX/bendRY in both branches, so top and bottom
				// layers with equal counts fall on the same lines.
				if (isTop)
				{
					if (topCountX > 0)
					{
						// The first X bar sits at ya + cover + bottomDiaY/2 + bendRX. With the
						// numbers above this is -1500 + 70 + 10 + 40 = -1380.
						float startY = ya + cover + bottomDiaY / 2 + bendRX;
						for (int i = 0; i < topCountX; i++)
						{
							// Each X bar spans the full width between the side covers, xa + cover
							// to xb − cover, with no allowance at the ends.
							PointF p1 = new PointF(xa + cover, startY);
							PointF p2 = new PointF(xb - cover, startY);
							LineObject l = new LineObject(p1, p2);
                            l.Name = "X方向上端";
                            l.Color = topColorX;
                            l.RealWidth = topDiaX;
							planeBars.Add(l);
							// Stepping by 460 from -1380 puts the seventh bar at 1380, mirroring
							// the first about the centre.
							startY += topDistY;
						}
					}
					if (topCountY > 0)
					{
						// Y bars are laid along X in the same way, using bottomDiaX and bendRY,
						// and each spans ya + cover to yb − cover.
						float startX = xa + cover + bottomDiaX / 2 + bendRY;
						for (int i = 0; i < topCountY; i++)
						{
							PointF p1 = new PointF(startX, ya + cover);
							PointF p2 = new PointF(startX, yb - cover);
							LineObject l = new LineObject(p1, p2);
                            l.Name = "Y方向上端";
                            l.Color = topColorY;
                            l.RealWidth = topDiaY;
							planeBars.Add(l);
							startX += topDistX;
						}
					}
				}
				else
				{
					// The bottom branch repeats the layout with the bottom counts, colours and
					// diameters. The names X方向下端 and Y方向下端 tell the layers apart.
					if (bottomCountX > 0)
					{
						float startY = ya + cover + bottomDiaY / 2 + bendRX;
						for (int i = 0; i < bottomCountX; i++)
						{
							PointF p1 = new PointF(xa + cover, startY);
							PointF p2 = new PointF(xb - cover, startY);
							LineObject l = new LineObject(p1, p2);
                            l.Name = "X方向下端";
                            l.Color = bottomColorX;
                            l.RealWidth = bottomDiaX;
							planeBars.Add(l);
							startY += bottomDistY;
						}
					}
					if (bottomCountY > 0)
					{
						float startX = xa + cover + bottomDiaX / 2 + bendRY;
						for (int i = 0; i < bottomCountY; i++)
						{
							PointF p1 = new PointF(startX, ya + cover);
							PointF p2 = new PointF(startX, yb - cover);
							LineObject l = new LineObject(p1, p2);
                            l.Name = "Y方向下端";
                            l.Color = bottomColorY;
                            l.RealWidth = bottomDiaY;
							planeBars.Add(l);
							startX += bottomDistX;
						}
					}
				}
                // 回転
                float rotate = 0;
                // A missing Rotate key means no rotation. The value goes through Convert.ToSingle,
                // so any convertible stored type works.
                if (footing.Info.ContainsKey("Rotate")) rotate = Convert.ToSingle(footing.Info["Rotate"]);
                if (rotate != 0)
                {
                    for (int i = 0; i < planeBars.Count; i++)
                    {
                        // Rotation is about the origin, so the bars stay in the footing's local
                        // frame. The caller must translate them to the footing's position.
                        planeBars[i].Rotate(PointF.Empty, rotate);
                    }
                }
                return planeBars;
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
		}
		/// <summary>
		/// 直角三角形配置図の取得
		/// </summary>
		/// <param name="footing">基礎範囲</param>
        /// <param name="isTop">true:上端筋、false:下端筋</param>
        /// <returns>直角三角形配置図</returns>
        private List<LineObject> GetPlaneBarsOfTriangle(PolygonObject footing, bool isTop)
		{
			try
			{
				List<LineObject> planeBars = new List<LineObject>();
                // 寸法
                float dx = m_Size.Dx;
                float dy = m_Size.Dy;
                // かぶり
                float cover = m_Ks;
                // Polygonの取得
                PointF[] vertices = GetTriangleVertices(PointF.Empty, dx, dy);
                // The triangle is rebuilt at the origin from the stored size rather than taken
                // from footing, so the footing argument does not affect this layout.
                PolygonObject polygon = new PolygonObject(vertices);
                // With the vertex layout of GetTriangleVertices, the right angle is at the lower
                // left. The code takes the horizontal leg from Bottom, the vertical leg from Left
                // and the hypotenuse from Right.
                LineObject lineX = polygon.Bottom;
                LineObject lineY = polygon.Left;
                LineObject line45 = polygon.Right;
                // かぶり分内部に移動
                LineObject lineXc = lineX.GetTranslated(cover);
                // The legs are shifted by +cover and the hypotenuse by -cover. All three must end
                // up inside the outline for the crossings below to form the inner triangle.
                LineObject lineYc = lineY.GetTranslated(cover);
                LineObject line45c = line45.GetTranslated(-cover);
                // 三角形配筋の座標
                PointF[] cPts = new PointF[3];
                // cPts[0] is the inner right-angle corner, cPts[1] is where the X leg meets the
                // hypotenuse, and cPts[2] is where the Y leg meets it.
                cPts[0] = lineXc.GetCrossPoint(lineYc); // ○
                cPts[1] = lineXc.GetCrossPoint(line45c); // △
                cPts[2] = lineYc.GetCrossPoint(line45c); // □
                // Trimming makes the three lines a closed loop 0→1→2→0. line45c now runs from
                // cPts[1] to cPts[2], and the distribution-bar spacing below depends on that
                // length.
                lineXc.Start = cPts[0]; lineXc.End = cPts[1];
                line45c.Start = cPts[1]; line45c.End = cPts[2];
                lineYc.Start = cPts[2]; lineYc.End = cPts[0];
				// 配筋・本数
				string topBarX = m_Bar.TopBarX.Bar;
				string topBarY = m_Bar.TopBarY.Bar;
				string bottomBarX = m_Bar.BottomBarX.Bar;
				string bottomBarY = m_Bar.BottomBarY.Bar;
				string topStrengthX = m_Bar.TopBarX.Strength;
				string topStrengthY = m_Bar.TopBarY.Strength;
				int topCountX = m_Bar.TopBarX.N;
				int topCountY = m_Bar.TopBarY.N;
				int bottomCountX = m_Bar.BottomBarX.N;
				int bottomCountY = m_Bar.BottomBarY.N;
				// 径
				float topDiaX = Rcd.GetBarDiameter(topBarX, true, false);
				float topDiaY = Rcd.GetBarDiameter(topBarY, true, false);
				float bottomDiaX = Rcd.GetBarDiameter(bottomBarX, true, false);
				float bottomDiaY = Rcd.GetBarDiameter(bottomBarY, true, false);
				// 主筋
				float bendRY = Rcd.GetBarBendR(bottomBarX, topStrengthX);
				// 配力筋
				float bendRX = Rcd.GetBarBendR(bottomBarY, topStrengthY);
				// 色
				Color topColorX = Rcd.GetBarColor(topBarX, false);
				Color topColorY = Rcd.GetBarColor(topBarY, false);
				Color bottomColorX = Rcd.GetBarColor(bottomBarX, false);
				Color bottomColorY = Rcd.GetBarColor(bottomBarY, false);
                // 配置図
                float shift = (bottomDiaY / 2 + bendRX);
                // tempLine is the offset hypotenuse moved a further shift = bottomDiaY/2 + bendRX,
                // so the first main bar clears the crossing bars and their bend.
                LineObject tempLine = line45c.GetTranslated(-shift);
                // a1 is the perpendicular distance from the inner right-angle corner to tempLine,
                // which is the band the main bars are spread across.
                float a1 = SYRALIO.DrawingPanel.GetDistanceFromPtoL(cPts[0], tempLine);
				// The main-bar spacing divides a1 by the count, not count − 1, so no bar lands on
				// the corner. For example, a1 600 and 4 bars give 150, placing bars 0, 150, 300
				// and 450 from tempLine.
				float topSizeX = a1 / topCountX;
				float bottomSizeX = a1 / bottomCountX;
				// Distribution bars split the inner hypotenuse into count + 1 equal gaps, so none
				// sits at its ends. For example, length 1500 and 4 bars give 300.
				float topSizeY = line45c.GetLength() / (topCountY + 1);
				float bottomSizeY = line45c.GetLength() / (bottomCountY + 1);
				// The first distribution bar is anchored one spacing along line45c, as requested
				// from GetExtendedPoint with these arguments.
				PointF p3TopY = line45c.GetExtendedPoint(false, -topSizeY, false);
				PointF p3BottomY = line45c.GetExtendedPoint(false, -bottomSizeY, false);
				// Turning line45c by 90° about that anchor gives a line perpendicular to the
				// hypotenuse. Each later bar is this line shifted by a further spacing.
				LineObject line45fTopY = line45c.GetRotated(p3TopY, 90);
				LineObject line45fBottomY = line45c.GetRotated(p3BottomY, 90);
				if (isTop)
				{
					// Each main bar is clipped to the X and Y inner legs. If either crossing is
					// missing the bar is skipped, but the shift still happens so the remaining
					// bars keep even spacing.
					LineObject line0 = tempLine;
                    for (int i = 0; i < topCountX; i++)
					{
						PointF p1 = line0.GetCrossPoint(lineXc, false);
                        PointF p2 = line0.GetCrossPoint(lineYc, false);
						// Single.Equals treats NaN as equal to NaN, so this test detects a NaN X,
						// which the code takes as "no crossing". A comparison with == would never
						// be true for NaN.
						if (!p1.X.Equals(float.NaN) && !p2.X.Equals(float.NaN))
						{
							LineObject l = new LineObject(p1, p2);
                            l.Name = "主筋上端";
                            l.Color = topColorX;
							l.RealWidth = topDiaX;
							planeBars.Add(l);
						}
						// The line is moved by -topSizeX on every pass, whether or not a bar was
						// added.
						line0 = line0.GetTranslated(-topSizeX);
					}
					LineObject line1 = line45fTopY;
					for (int i = 0; i < topCountY; i++)
					{
						PointF p1 = line1.GetCrossPoint(lineXc, false);
						// A perpendicular near the Y-leg end misses the X leg. In that case the
						// start falls back to the Y leg, so bars on both sides of the corner are
						// drawn.
						if (p1.X.Equals(float.NaN)) p1 = line1.GetCrossPoint(lineYc, false);
                        PointF p2 = line1.GetCrossPoint(line45c, false);
						if (!p1.X.Equals(float.NaN) && !p2.X.Equals(float.NaN))
						{
							LineObject l = new LineObject(p1, p2);
                            l.Name = "配力筋上端";
                            l.Color = topColorY;
							l.RealWidth = topDiaY;
							planeBars.Add(l);
						}
						line1 = line1.GetTranslated(topSizeY);
					}
				}
				else
				{
					// The bottom branch repeats the same layout with the bottom counts, colours
					// and diameters, named 主筋下端 and 配力筋下端.
					LineObject line0 = tempLine;
					for (int i = 0; i < bottomCountX; i++)
					{
						PointF p1 = line0.GetCrossPoint(lineXc, false);
						PointF p2 = line0.GetCrossPoint(lineYc, false);
						if (!p1.X.Equals(float.NaN) && !p2.X.Equals(float.NaN))
						{
							LineObject l = new LineObject(p1, p2);
                            l.Name = "主筋下端";
                            l.Color = bottomColorX;
							l.RealWidth = bottomDiaX;
							planeBars.Add(l);
						}
						line0 = line0.GetTranslated(-bottomSizeX);
					}
					LineObject line1 = line45fBottomY;
					for (int i = 0; i < bottomCountY; i++)
					{
						PointF p1 = line1.GetCrossPoint(lineXc, false);
						if (p1.X.Equals(float.NaN)) p1 = line1.GetCrossPoint(lineYc, false);
						PointF p2 = line1.GetCrossPoint(line45c, false);
						if (!p1.X.Equals(float.NaN) && !p2.X.Equals(float.NaN))
						{
                            LineObject l = new LineObject(p1, p2);
                            l.Name = "配力筋下端";
                            l.Color = bottomColorY;
							l.RealWidth = bottomDiaY;
							planeBars.Add(l);
						}
						line1 = line1.GetTranslated(bottomSizeY);
					}
				}
				return planeBars;
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
		}
		/// <summary>
		/// 正三角形配置図の取得
		/// </summary>
		/// <param name="footing">基礎範囲</param>
        /// <param name="isTop">true:上端筋、false:下端筋</param>
        /// <returns>正三角形配置図</returns>
        private List<LineObject> GetPlaneBarsOfEquiTriangle(PolygonObject footing, bool isTop)
		{
			try
			{
				List<LineObject> planeBars = new List<LineObject>();
                // 寸法
                float dBase = m_Size.Dbase;
                float cut = m_Size.Chamfer;
                // かぶり
                float cover = m_Ks;
                // Polygonの取得
                PointF[] vertices = GetEquiTriangleVertices(PointF.Empty, dBase, cut);
                PolygonObject polygon = new PolygonObject(vertices);
                // 内部に移動したLine
                LineObject[] hLines = new LineObject[polygon.Side.Length];
                hLines[0] = polygon.Side[0].GetTranslated(cover);
                hLines[1] = polygon.Side[1].GetTranslated(cover);
                hLines[2] = polygon.Side[2].GetTranslated(-cover);
                hLines[3] = polygon.Side[3].GetTranslated(-cover);
                hLines[4] = polygon.Side[4].GetTranslated(-cover);
                hLines[5] = polygon.Side[5].GetTranslated(cover);
                // 交角
                PointF[] points = new PointF[hLines.Length];
                for (int i = 0; i < hLines.Length; i++)
                {
                    if (i > 0) points[i] = hLines[i].GetCrossPoint(hLines[i - 1]);
                    else points[i] = hLines[i].GetCrossPoint(hLines[hLines.Length - 1]);
                }
                for (int i = 0; i < hLines.Length; i++)
                {
                    hLines[i].Start = points[i];
                    if (i < hLines.Length - 1)  hLines[i].End = points[i + 1];
                    else hLines[i].End = points[0];
                }
				return planeBars;
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
		}
		/// <summary>
		/// 八角形配置図の取得
		/// </summary>
		/// <param name="footing">基礎範囲</param>
        /// <param name="isTop">true:上端筋、false:下端筋</param>
        /// <returns>八角形配置図</returns>
        private List<LineObject> GetPlaneBarsOfOctagon(PolygonObject footing, bool isTop)
		{
			try
			{
				List<LineObject> planeBars = new List<LineObject>();
				// 寸法
				float dx = m_Size.Dx;
				float dy = m_Size.Dy;
                float cx1 = m_Size.ChamferX1;
                float cy1 = m_Size.ChamferY1;
                float cx2 = m_Size.ChamferX2;
                float cy2 = m_Size.ChamferY2;
                float cx3 = m_Size.ChamferX3;
                float cy3 = m_Size.ChamferY3;
                float cx4 = m_Size.ChamferX4;
                float cy4 = m_Size.ChamferY4;
				// Local frame with the footing centre at the origin. Unlike the rectangle layout,
				// this method applies no rotation.
				float xa = -dx / 2;
				float xb = dx / 2;
				float ya = -dy / 2;
				float yb = dy / 2;
				// かぶり
				float cover = m_Ks;
				// 配筋・本数
				string topBarShapeX = m_Bar.TopBarShapeX;
				string topBarShapeY = m_Bar.TopBarShapeY;
				string bottomBarShapeX = m_Bar.BottomBarShapeX;
				string bottomBarShapeY = m_Bar.BottomBarShapeY;
                string topBarX = m_Bar.TopBarX.Bar;
                string topBarY = m_Bar.TopBarY.Bar;
                string bottomBarX = m_Bar.BottomBarX.Bar;
                string bottomBarY = m_Bar.BottomBarY.Bar;
                string topStrengthX = m_Bar.TopBarX.Strength;
                string topStrengthY = m_Bar.TopBarY.Strength;
                int topCountX = m_Bar.TopBarX.N;
                int topCountY = m_Bar.TopBarY.N;
                int bottomCountX = m_Bar.BottomBarX.N;
                int bottomCountY = m_Bar.BottomBarY.N;
				// 径
                float topDiaX = Rcd.GetBarDiameter(topBarX, true, false);
                float topDiaY = Rcd.GetBarDiameter(topBarY, true, false);
                float bottomDiaX = Rcd.GetBarDiameter(bottomBarX, true, false);
                float bottomDiaY = Rcd.GetBarDiameter(bottomBarY, true, false);
                // 主筋
                float bendRY = Rcd.GetBarBendR(bottomBarX, topStrengthX);
				// 配力筋
				float bendRX = Rcd.GetBarBendR(bottomBarY, topStrengthY);
				// The spacing uses the full rectangle, exactly as in GetPlaneBarsOfRect. Chamfers
				// shorten individual bars but do not change where they sit.
				float topDistY = (dy - 2 * cover - bottomDiaY - 2 * bendRX) / (topCountX - 1);
				float topDistX = (dx - 2 * cover - bottomDiaX - 2 * bendRY) / (topCountY - 1);
				float bottomDistY = (dy - 2 * cover - bottomDiaY - 2 * bendRX) / (bottomCountX - 1);
				float bottomDistX = (dx - 2 * cover - bottomDiaX - 2 * bendRY) / (bottomCountY - 1);
				// 色
                Color topColorX = Rcd.GetBarColor(topBarX, false);
                Color topColorY = Rcd.GetBarColor(topBarY, false);
                Color bottomColorX = Rcd.GetBarColor(bottomBarX, false);
                Color bottomColorY = Rcd.GetBarColor(bottomBarY, false);
                // 内部かぶり分移動した外周線
				LineObject hLineBottom = new LineObject(new PointF(-dx / 2, -dy / 2 + cover), new PointF(dx / 2, -dy / 2 + cover));
				LineObject hLineTop = new LineObject(new PointF(-dx / 2, dy / 2 - cover), new PointF(dx / 2, dy / 2 - cover));
                LineObject vLineLeft = new LineObject(new PointF(-dx / 2 + cover, -dy / 2), new PointF(-dx / 2 + cover, dy / 2));
                LineObject vLineRight = new LineObject(new PointF(dx / 2 - cover, -dy / 2), new PointF(dx / 2 - cover, dy / 2));
				// The four covered edges are used only to trim the chamfer lines. A chamfer line
				// left null means that corner is uncut, which here requires both its cx and cy to
				// be nonzero.
				LineObject line1 = null;
				LineObject line2 = null;
				LineObject line3 = null;
				LineObject line4 = null;
				// 左下カット
				if (cx1 != 0 && cy1 != 0)
				{ // 外周線
					// The chamfer runs from the bottom-edge point to the left-edge point of the
					// cut, matching the outline from GetOctagonVertices.
					line1 = new LineObject(new PointF(-dx / 2 + cx1, -dy / 2), new PointF(-dx / 2, -dy / 2 + cy1));
					// With zero cover the chamfer is kept on the outline. Otherwise it is moved by
					// the cover before being trimmed.
					if (cover != 0) line1 = line1.GetTranslated(cover);
					// Trimming to the covered bottom and left edges bounds the chamfer, so later
					// crossings only count inside the covered region.
					PointF pt11 = line1.GetCrossPoint(hLineBottom, true);
					PointF pt12 = line1.GetCrossPoint(vLineLeft, true);
					line1.Start = pt11;
					line1.End = pt12;
				}
				// 右下カット
				if (cx2 != 0 && cy2 != 0)
				{
					line2 = new LineObject(new PointF(dx / 2 - cx2, -dy / 2), new PointF(dx / 2, -dy / 2 + cy2));
					if (cover != 0) line2 = line2.GetTranslated(cover);
					PointF pt21 = line2.GetCrossPoint(hLineBottom, true);
					PointF pt22 = line2.GetCrossPoint(vLineRight, true);
					line2.Start = pt21;
					line2.End = pt22;
				}
				// 右上カット
				if (cx3 != 0 && cy3 != 0)
				{
					line3 = new LineObject(new PointF(dx / 2 - cx3, dy / 2), new PointF(dx / 2, dy / 2 - cy3));
					// The upper chamfers are shifted with the opposite sign from the lower ones,
					// because the cut lines on the two sides are built in opposite directions
					// relative to the inside.
					if (cover != 0) line3 = line3.GetTranslated(-cover);
					PointF pt31 = line3.GetCrossPoint(hLineTop, true);
					PointF pt32 = line3.GetCrossPoint(vLineRight, true);
					line3.Start = pt31;
					line3.End = pt32;
				}
				// 左上カット
				if (cx4 != 0 && cy4 != 0)
				{
					line4 = new LineObject(new PointF(-dx / 2 + cx4, dy / 2), new PointF(-dx / 2, dy / 2 - cy4));
					if (cover != 0) line4 = line4.GetTranslated(-cover);
					PointF pt41 = line4.GetCrossPoint(hLineTop, true);
					PointF pt42 = line4.GetCrossPoint(vLineLeft, true);
					line4.Start = pt41;
					line4.End = pt42;
				}
				if (isTop)
				{
					// X方向筋
					if (topCountX > 0)
					{
						// The first bar sits at the same offset as in the rectangle layout, ya +
						// cover + bottomDiaY/2 + bendRX.
						float startY = ya + cover + bottomDiaY / 2 + bendRX;
						for (int i = 0; i < topCountX; i++)
						{
							float startX = xa + cover;
							float endX = xb - cover;
							// A probe line spanning the full width at this bar's y finds which
							// chamfers it meets.
							LineObject spr = new LineObject(new PointF(-dx / 2, startY), new PointF(dx / 2, startY));
							// NaN starts every crossing as "none". Only chamfers that exist and
							// are actually crossed replace these values.
							PointF ptg1 = new PointF(float.NaN, float.NaN);
							PointF ptg2 = new PointF(float.NaN, float.NaN);
							PointF ptg3 = new PointF(float.NaN, float.NaN);
							PointF ptg4 = new PointF(float.NaN, float.NaN);
							if (line1 != null) ptg1 = line1.GetCrossPoint(spr, false);
							if (line4 != null) ptg2 = line4.GetCrossPoint(spr, false);
							if (line2 != null) ptg3 = line2.GetCrossPoint(spr, false);
							if (line3 != null) ptg4 = line3.GetCrossPoint(spr, false);
							// The left end comes from the lower-left chamfer if it is crossed,
							// else the upper-left one, else the side cover. For example, dx 2000
							// with a 400 by 400 lower-left cut moved 70 inward makes a bar at y
							// -880 start near x -621 instead of -930.
							if (!ptg1.X.Equals(float.NaN)) startX = ptg1.X; else if (!ptg2.X.Equals(float.NaN)) startX = ptg2.X;
							// The right end is picked the same way, from the lower-right chamfer
							// first and then the upper-right.
							if (!ptg3.X.Equals(float.NaN)) endX = ptg3.X; else if (!ptg4.X.Equals(float.NaN)) endX = ptg4.X;
							// Bars squeezed shorter than Rcd.MinLengthBar by the chamfers are left
							// out.
							if (Math.Abs(endX - startX) >= Rcd.MinLengthBar)
							{
								PointF pt1 = new PointF(startX, startY);
								PointF pt2 = new PointF(endX, startY);
								LineObject l = new LineObject(pt1, pt2);
								l.Name = "X方向上端";
								l.Color = topColorX;
								l.RealWidth = topDiaX;
								planeBars.Add(l);
							}
							// y advances whether or not the bar was drawn, so the surviving bars
							// stay on the rectangle's grid.
							startY += topDistY;
						}
					}
					// Y方向筋
					if (topCountY > 0)
					{
						// Y bars follow the same scheme on X positions. Their lower end comes from
						// the lower-left or lower-right chamfer, and their upper end from the
						// upper-left or upper-right.
						float startX = xa + cover + bottomDiaX / 2 + bendRY;
						for (int i = 0; i < topCountY; i++)
						{
							float startY = ya + cover;
							float endY = yb - cover;
							LineObject spr = new LineObject(new PointF(startX, -dy / 2), new PointF(startX, dy / 2));
							PointF ptg1 = new PointF(float.NaN, float.NaN);
							PointF ptg2 = new PointF(float.NaN, float.NaN);
							PointF ptg3 = new PointF(float.NaN, float.NaN);
							PointF ptg4 = new PointF(float.NaN, float.NaN);
							if (line1 != null) ptg1 = line1.GetCrossPoint(spr, false);
							if (line4 != null) ptg2 = line4.GetCrossPoint(spr, false);
							if (line2 != null) ptg3 = line2.GetCrossPoint(spr, false);
							if (line3 != null) ptg4 = line3.GetCrossPoint(spr, false);
							// The lower end prefers the lower-left chamfer (ptg1) and falls back
							// to the lower-right one (ptg3).
							if (!ptg1.Y.Equals(float.NaN)) startY = ptg1.Y; else if (!ptg3.Y.Equals(float.NaN)) startY = ptg3.Y;
							// The upper end prefers the upper-left chamfer (ptg2) and falls back
							// to the upper-right one (ptg4).
							if (!ptg2.Y.Equals(float.NaN)) endY = ptg2.Y; else if (!ptg4.Y.Equals(float.NaN)) endY = ptg4.Y;
							if (Math.Abs(endY - startY) >= Rcd.MinLengthBar)
							{
								PointF pt1 = new PointF(startX, startY);
								PointF pt2 = new PointF(startX, endY);
								LineObject l = new LineObject(pt1, pt2);
								l.Name = "Y方向上端";
								l.Color = topColorY;
								l.RealWidth = topDiaY;
								planeBars.Add(l);
							}
							startX += topDistX;
						}
					}
				}
				else
				{
					// X方向筋
					if (bottomCountX > 0)
					{
						// The bottom branch repeats the clipping with the bottom counts, colours
						// and diameters.
						float startY = ya + cover + bottomDiaY / 2 + bendRX;
						for (int i = 0; i < bottomCountX; i++)
						{
							float startX = xa + cover;
							float endX = xb - cover;
							LineObject spr = new LineObject(new PointF(-dx / 2, startY), new PointF(dx / 2, startY));
							PointF ptg1 = new PointF(float.NaN, float.NaN);
							PointF ptg2 = new PointF(float.NaN, float.NaN);
							PointF ptg3 = new PointF(float.NaN, float.NaN);
							PointF ptg4 = new PointF(float.NaN, float.NaN);
							if (line1 != null) ptg1 = line1.GetCrossPoint(spr, false);
							if (line4 != null) ptg2 = line4.GetCrossPoint(spr, false);
							if (line2 != null) ptg3 = line2.GetCrossPoint(spr, false);
							if (line3 != null) ptg4 = line3.GetCrossPoint(spr, false);
							if (!ptg1.X.Equals(float.NaN)) startX = ptg1.X; else if (!ptg2.X.Equals(float.NaN)) startX = ptg2.X;
							if (!ptg3.X.Equals(float.NaN)) endX = ptg3.X; else if (!ptg4.X.Equals(float.NaN)) endX = ptg4.X;
                            if (Math.Abs(endX - startX) >= Rcd.MinLengthBar)
                            {
                                PointF pt1 = new PointF(startX, startY);
                                PointF pt2 = new PointF(endX, startY);
                                LineObject l = new LineObject(pt1, pt2);
                                l.Name = "X方向下端";
                                l.Color = bottomColorX;
                                l.RealWidth = bottomDiaX;
                                planeBars.Add(l);
                            }
							startY += bottomDistY;
						}
					}
					// Y方向筋
					if (bottomCountY > 0)
					{
						float startX = xa + cover + bottomDiaX / 2 + bendRY;
						for (int i = 0; i < bottomCountY; i++)
						{
							float startY = ya + cover;
							float endY = yb - cover;
							LineObject spr = new LineObject(new PointF(startX, -dy / 2), new PointF(startX, dy / 2));
							PointF ptg1 = new PointF(float.NaN, float.NaN);
							PointF ptg2 = new PointF(float.NaN, float.NaN);
							PointF ptg3 = new PointF(float.NaN, float.NaN);
							PointF ptg4 = new PointF(float.NaN, float.NaN);
							if (line1 != null) ptg1 = line1.GetCrossPoint(spr, false);
							if (line4 != null) ptg2 = line4.GetCrossPoint(spr, false);
							if (line2 != null) ptg3 = line2.GetCrossPoint(spr, false);
							if (line3 != null) ptg4 = line3.GetCrossPoint(spr, false);
							if (!ptg1.Y.Equals(float.NaN)) startY = ptg1.Y; else if (!ptg3.Y.Equals(float.NaN)) startY = ptg3.Y;
							if (!ptg2.Y.Equals(float.NaN)) endY = ptg2.Y; else if (!ptg4.Y.Equals(float.NaN)) endY = ptg4.Y;
                            if (Math.Abs(endY - startY) >= Rcd.MinLengthBar)
                            {
                                PointF pt1 = new PointF(startX, startY);
                                PointF pt2 = new PointF(startX, endY);
                                LineObject l = new LineObject(pt1, pt2);
                                l.Name = "Y方向下端";
                                l.Color = bottomColorY;
                                l.RealWidth = bottomDiaY;
                                planeBars.Add(l);
                            }
							startX += bottomDistX;
						}
					}
				}
				return planeBars;
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
        }
        /// <summary>
        /// 断面配筋を取得
        /// </summary>
        /// <param name="basePoint">基準点</param>
        /// <param name="isTop">true:X方向、false:Y方向</param>
        /// <returns>断面配筋</returns>
        public List<LineObject[]> GetElevationBars(PointF basePoint, bool isTop)
        {
            // The flag is passed on as the direction selector, where true means the X section.
            // Every shape other than the tapered rectangle, including both triangles and the
            // octagon, gets the rectangular section.
            if (m_Shape == "矩形(ﾃｰﾊﾟｰ)")
                return GetElevationBarsOfTaperedRect(basePoint, isTop);
            else
                return GetElevationBarsOfRect(basePoint, isTop);
        }
        /// <summary>
        /// 矩形の断面配筋を取得
        /// </summary>
        /// <param name="basePoint">基準点</param>
        /// <param name="isX">true:X方向、false:Y方向</param>
        /// <returns>断面配筋</returns>
        private List<LineObject[]> GetElevationBarsOfRect(PointF basePoint, bool isX)
        {
            try
            {
                List<LineObject[]> elevationBars = new List<LineObject[]>();
                // 寸法
                float xl = -m_Size.Dx / 2;
                // xl and xr are relative to basePoint, so the section is centred on basePoint.X.
                // For the Y section they are replaced by ±Dy/2 below.
                float xr = m_Size.Dx / 2;
                float depth = m_Size.Depth;
                // かぶり、
                float kt = m_Kt;
                float kb = m_Kb;
                float ks = m_Ks;
                // 配筋
                string topBarShape = m_Bar.TopBarShapeX;
                string bottomBarShape = m_Bar.BottomBarShapeX;
                string topBarX = m_Bar.TopBarX.Bar;
                string bottomBarX = m_Bar.BottomBarX.Bar;
                string midBarX = m_Bar.MidBar.Bar;
                string topStrengthX = m_Bar.TopBarX.Strength;
                string bottomStrengthX = m_Bar.BottomBarX.Strength;
                int topCountX = m_Bar.TopBarX.N;
                int bottomCountX = m_Bar.BottomBarX.N;
                int midCountX = m_Bar.MidBar.N;
                float topHeightX = m_Bar.TopBarHeightX;
                float bottomHeightX = m_Bar.BottomBarHeightX;
                float topLengthX = m_Bar.TopBarHookLengthX;
                float bottomLengthX = m_Bar.BottomBarHookLengthX;
                string topBarY = m_Bar.TopBarY.Bar;
                string bottomBarY = m_Bar.BottomBarY.Bar;
                // Mid bars split the depth between the covers into count + 1 gaps. For example,
                // depth 1000, kt 100, kb 100 and 3 bars give 200, so the levels are 300, 500 and
                // 700.
                float midDist = (depth - kt - kb) / (midCountX + 1);
                // For the Y section every X-named local is reassigned from the Y fields, so the
                // rest of the method serves both directions. The Y-named locals then hold the
                // crossing layer.
                if (!isX)
                {
                    xl = -m_Size.Dy / 2;
                    xr = m_Size.Dy / 2;
                    topBarShape = m_Bar.TopBarShapeY;
                    bottomBarShape = m_Bar.BottomBarShapeY;
                    topBarX = m_Bar.TopBarY.Bar;
                    bottomBarX = m_Bar.BottomBarY.Bar;
                    topStrengthX = m_Bar.TopBarY.Strength;
                    bottomStrengthX = m_Bar.BottomBarY.Strength;
                    topCountX = m_Bar.TopBarY.N;
                    bottomCountX = m_Bar.BottomBarY.N;
                    topHeightX = m_Bar.TopBarHeightY;
                    bottomHeightX = m_Bar.BottomBarHeightY;
                    topLengthX = m_Bar.TopBarHookLengthY;
                    bottomLengthX = m_Bar.BottomBarHookLengthY;
                    topBarY = m_Bar.TopBarX.Bar;
                    bottomBarY = m_Bar.BottomBarX.Bar;
                }
                // 径
                float topDiaX = Rcd.GetBarDiameter(topBarX, true, false);
                float bottomDiaX = Rcd.GetBarDiameter(bottomBarX, true, false);
                float midDiaX = Rcd.GetBarDiameter(midBarX, true, false);
                // 曲げ内半径
                float rx1 = Rcd.GetBarBendR(topBarX, topStrengthX);
                float rx2 = Rcd.GetBarBendR(bottomBarX, bottomStrengthX);
                float topDiaY = Rcd.GetBarDiameter(topBarY, true, false);
                float bottomDiaY = Rcd.GetBarDiameter(bottomBarY, true, false);
                // y11a is the top bar's centre height, and y11b is where its legs end. For
                // example, depth 1000, kt 70, topDiaX 20 and height 300 give 920 and 620.
                float y11a = depth - kt - topDiaX / 2;
                float y11b = y11a - topHeightX;
                // y12a is the bottom bar's centre height, and y12b is where its legs end. For
                // example, kb 70, diameter 20 and height 300 give 80 and 380.
                float y12a = kb + bottomDiaX / 2;
                float y12b = y12a + bottomHeightX;
                // 色
                Color topColor = Rcd.GetBarColor(topBarX, false);
                Color bottomColor = Rcd.GetBarColor(bottomBarX, false);
                Color midColor = Rcd.GetBarColor(midBarX, false);
                // The parts are added left tail, left leg, straight, right leg, right tail, so
                // each array reads as one continuous polyline.
                List<LineObject> line1 = new List<LineObject>();
                if (topCountX > 0)
                {
                    // 上端筋
                    if (topBarShape == "Ｃ形" && topLengthX > 0)
                    {
                        // The left tail runs from topLengthX inside the leg back to the leg, at
                        // the leg-end height y11b.
                        PointF p1 = new PointF(basePoint.X + xl + ks + topDiaX / 2 + topLengthX, basePoint.Y + y11b);
                        PointF p2 = new PointF(basePoint.X + xl + ks + topDiaX / 2, basePoint.Y + y11b);
                        LineObject l = new LineObject(p1, p2);
                        l.Color = topColor;
                        l.RealWidth = topDiaX;
                        // Width is set to the inner bend radius, and RealWidth carries the bar
                        // diameter.
                        l.Width = rx1;
                        line1.Add(l);
                    }
                    // Ｃ形 and コ形 both get vertical legs, when their height is positive. Only Ｃ形
                    // with a positive hook length also gets the inward tails.
                    if ((topBarShape == "Ｃ形" || topBarShape == "コ形") && topHeightX > 0)
                    {
                        PointF p1 = new PointF(basePoint.X + xl + ks + topDiaX / 2, basePoint.Y + y11b);
                        PointF p2 = new PointF(basePoint.X + xl + ks + topDiaX / 2, basePoint.Y + y11a);
                        LineObject l = new LineObject(p1, p2);
                        l.Color = topColor;
                        l.RealWidth = topDiaX;
                        l.Width = rx1;
                        line1.Add(l);
                    }
                    bool isLine = true;
                    // The straight part spans between the leg centre lines, side cover + dia/2 in
                    // from each face.
                    PointF pt1 = new PointF(basePoint.X + xl + ks + topDiaX / 2, basePoint.Y + y11a);
                    PointF pt2 = new PointF(basePoint.X + xr - ks - topDiaX / 2, basePoint.Y + y11a);
                    LineObject tline = new LineObject(pt1, pt2);
                    tline.Color = topColor;
                    tline.RealWidth = topDiaX;
                    tline.Width = rx1;
                    line1.Add(tline);
                    if ((topBarShape == "Ｃ形" || topBarShape == "コ形") && topHeightX > 0)
                    {
                        PointF p1 = new PointF(basePoint.X + xr - ks - topDiaX / 2, basePoint.Y + y11a);
                        PointF p2 = new PointF(basePoint.X + xr - ks - topDiaX / 2, basePoint.Y + y11b);
                        LineObject l = new LineObject(p1, p2);
                        l.Color = topColor;
                        l.RealWidth = topDiaX;
                        l.Width = rx1;
                        line1.Add(l);
                    }
                    if (topBarShape == "Ｃ形" && topLengthX > 0)
                    {
                        PointF p1 = new PointF(basePoint.X + xr - ks - topDiaX / 2, basePoint.Y + y11b);
                        PointF p2 = new PointF(basePoint.X + xr - ks - topDiaX / 2 - topLengthX, basePoint.Y + y11b);
                        LineObject l = new LineObject(p1, p2);
                        l.Color = topColor;
                        l.RealWidth = topDiaX;
                        l.Width = rx1;
                        line1.Add(l);
                    }
                }
                // A layer with no bars adds nothing, so the list can hold fewer groups than
                // layers.
                if (line1.Count > 0) elevationBars.Add(line1.ToArray());
                List<LineObject> line2 = new List<LineObject>();
                if (bottomCountX > 0)
                {
                    // 下端筋
                    if (bottomBarShape == "Ｃ形" && bottomLengthX > 0)
                    {
                        PointF p1 = new PointF(basePoint.X + xl + ks + bottomDiaX / 2 + bottomLengthX, basePoint.Y + y12b);
                        PointF p2 = new PointF(basePoint.X + xl + ks + bottomDiaX / 2, basePoint.Y + y12b);
                        LineObject l = new LineObject(p1, p2);
                        l.Color = bottomColor;
                        l.RealWidth = bottomDiaX;
                        l.Width = rx2;
                        line2.Add(l);
                    }
                    if ((bottomBarShape == "Ｃ形" || bottomBarShape == "コ形") && bottomHeightX > 0)
                    {
                        PointF p1 = new PointF(basePoint.X + xl + ks + bottomDiaX / 2, basePoint.Y + y12b);
                        PointF p2 = new PointF(basePoint.X + xl + ks + bottomDiaX / 2, basePoint.Y + y12a);
                        LineObject l = new LineObject(p1, p2);
                        l.Color = bottomColor;
                        l.RealWidth = bottomDiaX;
                        l.Width = rx2;
                        line2.Add(l);
                    }
                    bool isLine = true;
                    PointF pt1 = new PointF(basePoint.X + xl + ks + bottomDiaX / 2, basePoint.Y + y12a);
                    PointF pt2 = new PointF(basePoint.X + xr - ks - bottomDiaX / 2, basePoint.Y + y12a);
                    LineObject tline = new LineObject(pt1, pt2);
                    tline.Color = bottomColor;
                    tline.RealWidth = bottomDiaX;
                    tline.Width = rx2;
                    line2.Add(tline);
                    if ((bottomBarShape == "Ｃ形" || bottomBarShape == "コ形") && bottomHeightX > 0)
                    {
                        PointF p1 = new PointF(basePoint.X + xr - ks - bottomDiaX / 2, basePoint.Y + y12a);
                        PointF p2 = new PointF(basePoint.X + xr - ks - bottomDiaX / 2, basePoint.Y + y12b);
                        LineObject l = new LineObject(p1, p2);
                        l.Color = bottomColor;
                        l.RealWidth = bottomDiaX;
                        l.Width = rx2;
                        line2.Add(l);
                    }
                    if (bottomBarShape == "Ｃ形" && bottomLengthX > 0)
                    {
                        PointF p1 = new PointF(basePoint.X + xr - ks - bottomDiaX / 2, basePoint.Y + y12b);
                        PointF p2 = new PointF(basePoint.X + xr - ks - bottomDiaX / 2 - bottomLengthX, basePoint.Y + y12b);
                        LineObject l = new LineObject(p1, p2);
                        l.Color = bottomColor;
                        l.RealWidth = bottomDiaX;
                        l.Width = rx2;
                        line2.Add(l);
                    }
                }
                if (line2.Count > 0) elevationBars.Add(line2.ToArray());
                if (midCountX > 0)
                {
                    for (int i = 0; i < midCountX; i++)
                    {
                        // Each mid bar sits at kb plus a multiple of the spacing. With the example
                        // numbers these are 300, 500 and 700.
                        float gradeY = kb + (i + 1) * midDist;
                        // In the Y section the mid bars are lowered by one diameter, to the level
                        // of the crossing layer.
                        if (!isX) gradeY = gradeY - midDiaX;
                        PointF pt1 = new PointF(basePoint.X + xl + ks, basePoint.Y + gradeY);
                        PointF pt2 = new PointF(basePoint.X + xr - ks, basePoint.Y + gradeY);
                        LineObject l = new LineObject(pt1, pt2);
                        l.Color = midColor;
                        l.RealWidth = midDiaX;
                        // Width 0 marks no bend radius, which fits these straight bars.
                        l.Width = 0;
                        // Each mid bar is its own one-element array, unlike the top and bottom
                        // bars, which are grouped per layer.
                        elevationBars.Add(new LineObject[] { l });
                    }
                }
                return elevationBars;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// 矩形(ﾃｰﾊﾟｰ)の断面配筋を取得
        /// </summary>
        /// <param name="basePoint">基準点</param>
        /// <param name="isX">true:X方向、false:Y方向</param>
        /// <returns>断面配筋</returns>
        private List<LineObject[]> GetElevationBarsOfTaperedRect(PointF basePoint, bool isX)
        {
            try
            {
                List<LineObject[]> elevationBars = new List<LineObject[]>();
                // 寸法
                float xl = -m_Size.Dx / 2;
                float xr = m_Size.Dx / 2;
                // The section uses the lower height h1, the slope height h2 and the top width tx.
                // The Y section replaces tx with Ty.
                float h1 = m_Size.H1;
                float h2 = m_Size.H2;
                float tx = m_Size.Tx;
                // かぶり
                float kt = m_Kt;
                float kb = m_Kb;
                float ks = m_Ks;
                // 配筋
                string topBarShape = m_Bar.TopBarShapeX;
                string bottomBarShape = m_Bar.BottomBarShapeX;
                string topBarX = m_Bar.TopBarX.Bar;
                string bottomBarX = m_Bar.BottomBarX.Bar;
                string topStrengthX = m_Bar.TopBarX.Strength;
                string bottomStrengthX = m_Bar.BottomBarX.Strength;
                int topCountX = m_Bar.TopBarX.N;
                int bottomCountX = m_Bar.BottomBarX.N;
                float topHeightX = m_Bar.TopBarHeightX;
                float bottomHeightX = m_Bar.BottomBarHeightX;
                float topLengthX = m_Bar.TopBarHookLengthX;
                float bottomLengthX = m_Bar.BottomBarHookLengthX;
                string topBarY = m_Bar.TopBarY.Bar;
                string bottomBarY = m_Bar.BottomBarY.Bar;
                // Besides the bar fields, the top width switches to Ty, so the slope is computed
                // for the direction being drawn.
                if (!isX)
                {
                    xl = -m_Size.Dy / 2;
                    xr = m_Size.Dy / 2;
                    tx = m_Size.Ty;
                    topBarShape = m_Bar.TopBarShapeY;
                    bottomBarShape = m_Bar.BottomBarShapeY;
                    topBarX = m_Bar.TopBarY.Bar;
                    bottomBarX = m_Bar.BottomBarY.Bar;
                    topStrengthX = m_Bar.TopBarY.Strength;
                    bottomStrengthX = m_Bar.BottomBarY.Strength;
                    topCountX = m_Bar.TopBarY.N;
                    bottomCountX = m_Bar.BottomBarY.N;
                    topHeightX = m_Bar.TopBarHeightY;
                    bottomHeightX = m_Bar.BottomBarHeightY;
                    topLengthX = m_Bar.TopBarHookLengthY;
                    bottomLengthX = m_Bar.BottomBarHookLengthY;
                    topBarY = m_Bar.TopBarX.Bar;
                    bottomBarY = m_Bar.BottomBarX.Bar;
                }
                // 径
                float topDiaX = Rcd.GetBarDiameter(topBarX, true, false);
                float bottomDiaX = Rcd.GetBarDiameter(bottomBarX, true, false);
                // 曲げ内半径
                float rx1 = Rcd.GetBarBendR(topBarX, topStrengthX);
                float rx2 = Rcd.GetBarBendR(bottomBarX, bottomStrengthX);
                float topDiaY = Rcd.GetBarDiameter(topBarY, true, false);
                float bottomDiaY = Rcd.GetBarDiameter(bottomBarY, true, false);
                // 図上の座標
                float y11a = h1 + h2 - kt - topDiaX / 2;
                // The top bar's level uses the full height h1 + h2. For example, h1 600, h2 300,
                // kt 70 and topDiaX 20 give 820, and a leg height of 300 gives 520.
                float y11b = y11a - topHeightX;
                float y12a = kb + bottomDiaX / 2;
                float y12b = y12a + bottomHeightX;
                // 色
                Color topColor = Rcd.GetBarColor(topBarX, false);
                Color bottomColor = Rcd.GetBarColor(bottomBarX, false);
                // 傾斜線
                PointF pt1 = new PointF(xl, h1 + h2 - kt - topDiaX / 2);
                PointF pt2 = new PointF(xr, h1 + h2 - kt - topDiaX / 2);
                // l1 is the horizontal top-bar level across the whole section, in local
                // coordinates without basePoint.
                LineObject l1 = new LineObject(pt1, pt2);
                // l2 is the vertical through the left leg centre. Its crossing with the slope
                // gives the height at which the leg turns onto the slope.
                PointF pt3 = new PointF(xl + ks + topDiaX / 2, 0);
                PointF pt4 = new PointF(xl + ks + topDiaX / 2, h1 + h2);
                LineObject l2 = new LineObject(pt3, pt4);
                // l3 is the left face of the taper, from the outer edge at height h1 up to the
                // edge of the top width.
                PointF pt5 = new PointF(xl, h1);
                PointF pt6 = new PointF(-tx / 2, h1 + h2);
                LineObject l3 = new LineObject(pt5, pt6);
                // The slope is moved down by cover plus half the diameter, so it traces the bar
                // centre line.
                l3 = l3.GetTranslated(-kt - topDiaX / 2);
                // ptc1 is where the bar's slope meets the left leg, and ptc2 is where it reaches
                // the flat top level.
                PointF ptc1 = l3.GetCrossPoint(l2, true);
                PointF ptc2 = l3.GetCrossPoint(l1, true);
                List<LineObject> line1 = new List<LineObject>();
                if (topCountX > 0)
                {
                    // 上端筋
                    if (topBarShape == "Ｃ形" && topLengthX > 0)
                    {
                        PointF p1 = new PointF(basePoint.X + xl + ks + topDiaX / 2 + topLengthX, basePoint.Y + y11b);
                        PointF p2 = new PointF(basePoint.X + xl + ks + topDiaX / 2, basePoint.Y + y11b);
                        LineObject l = new LineObject(p1, p2);
                        l.Color = topColor;
                        l.RealWidth = topDiaX;
                        l.Width = rx1;
                        line1.Add(l);
                    }
                    if ((topBarShape == "Ｃ形" || topBarShape == "コ形") && topHeightX > 0)
                    {
                        PointF p1 = new PointF(basePoint.X + xl + ks + topDiaX / 2, basePoint.Y + y11b);
                        // The left leg rises only to ptc1.Y, where the sloped part begins, not to
                        // the flat top level.
                        PointF p2 = new PointF(basePoint.X + xl + ks + topDiaX / 2, basePoint.Y + ptc1.Y);
                        LineObject l = new LineObject(p1, p2);
                        l.Color = topColor;
                        l.RealWidth = topDiaX;
                        l.Width = rx1;
                        line1.Add(l);
                    }
                    bool isLine = true;
                    // The first sloped segment runs from the leg to the start of the flat top at
                    // ptc2.X. Local crossing points are shifted by basePoint here.
                    PointF pt11 = new PointF(basePoint.X + xl + ks + topDiaX / 2, basePoint.Y + ptc1.Y);
                    PointF pt12 = new PointF(basePoint.X + ptc2.X, basePoint.Y + y11a);
                    LineObject l11 = new LineObject(pt11, pt12);
                    l11.Color = topColor;
                    l11.RealWidth = topDiaX;
                    l11.Width = rx1;
                    line1.Add(l11);
                    pt11 = pt12;
                    // The right half mirrors the left using -ptc2.X and the same ptc1.Y, which
                    // relies on the section being symmetric about basePoint.X.
                    pt12 = new PointF(basePoint.X - ptc2.X, basePoint.Y + y11a);
                    l11 = new LineObject(pt11, pt12);
                    l11.Color = topColor;
                    l11.RealWidth = topDiaX;
                    l11.Width = rx1;
                    line1.Add(l11);
                    pt11 = pt12;
                    // The second sloped segment descends to the right leg at ptc1.Y, closing the
                    // bent top bar.
                    pt12 = new PointF(basePoint.X + xr - ks - topDiaX / 2, basePoint.Y + ptc1.Y);
                    l11 = new LineObject(pt11, pt12);
                    l11.Color = topColor;
                    l11.RealWidth = topDiaX;
                    l11.Width = rx1;
                    line1.Add(l11);
                    if ((topBarShape == "Ｃ形" || topBarShape == "コ形") && topHeightX > 0)
                    {
                        PointF p1 = new PointF(basePoint.X + xr - ks - topDiaX / 2, basePoint.Y + ptc1.Y);
                        PointF p2 = new PointF(basePoint.X + xr - ks - topDiaX / 2, basePoint.Y + y11b);
                        LineObject l = new LineObject(p1, p2);
                        l.Color = topColor;
                        l.RealWidth = topDiaX;
                        l.Width = rx1;
                        line1.Add(l);
                    }
                    if (topBarShape == "Ｃ形" && topLengthX > 0)
                    {
                        PointF p1 = new PointF(basePoint.X + xr - ks - topDiaX / 2, basePoint.Y + y11b);
                        PointF p2 = new PointF(basePoint.X + xr - ks - topDiaX / 2 - topLengthX, basePoint.Y + y11b);
                        LineObject l = new LineObject(p1, p2);
                        l.Color = topColor;
                        l.RealWidth = topDiaX;
                        l.Width = rx1;
                        line1.Add(l);
                    }
                }
                if (line1.Count > 0) elevationBars.Add(line1.ToArray());
                List<LineObject> line2 = new List<LineObject>();
                // Bottom bars follow the flat base, so they are built exactly as in the
                // rectangular section. No mid bars are drawn for this shape.
                if (bottomCountX > 0)
                {
                    // 下端筋
                    if (bottomBarShape == "Ｃ形" && bottomLengthX > 0)
                    {
                        PointF p1 = new PointF(basePoint.X + xl + ks + bottomDiaX / 2 + bottomLengthX, basePoint.Y + y12b);
                        PointF p2 = new PointF(basePoint.X + xl + ks + bottomDiaX / 2, basePoint.Y + y12b);
                        LineObject l = new LineObject(p1, p2);
                        l.Color = bottomColor;
                        l.RealWidth = bottomDiaX;
                        l.Width = rx2;
                        line2.Add(l);
                    }
                    if ((bottomBarShape == "Ｃ形" || bottomBarShape == "コ形") && bottomHeightX > 0)
                    {
                        PointF p1 = new PointF(basePoint.X + xl + ks + bottomDiaX / 2, basePoint.Y + y12b);
                        PointF p2 = new PointF(basePoint.X + xl + ks + bottomDiaX / 2, basePoint.Y + y12a);
                        LineObject l = new LineObject(p1, p2);
                        l.Color = bottomColor;
                        l.RealWidth = bottomDiaX;
                        l.Width = rx2;
                        line2.Add(l);
                    }
                    bool isLine = true;
                    PointF pt21 = new PointF(basePoint.X + xl + ks + bottomDiaX / 2, basePoint.Y + y12a);
                    PointF pt22 = new PointF(basePoint.X + xr - ks - bottomDiaX / 2, basePoint.Y + y12a);
                    LineObject tline = new LineObject(pt21, pt22);
                    tline.Color = bottomColor;
                    tline.RealWidth = bottomDiaX;
                    tline.Width = rx2;
                    line2.Add(tline);
                    if ((bottomBarShape == "Ｃ形" || bottomBarShape == "コ形") && bottomHeightX > 0)
                    {
                        PointF p1 = new PointF(basePoint.X + xr - ks - bottomDiaX / 2, basePoint.Y + y12a);
                        PointF p2 = new PointF(basePoint.X + xr - ks - bottomDiaX / 2, basePoint.Y + y12b);
                        LineObject l = new LineObject(p1, p2);
                        l.Color = bottomColor;
                        l.RealWidth = bottomDiaX;
                        l.Width = rx2;
                        line2.Add(l);
                    }
                    if (bottomBarShape == "Ｃ形" && bottomLengthX > 0)
                    {
                        PointF p1 = new PointF(basePoint.X + xr - ks - bottomDiaX / 2, basePoint.Y + y12b);
                        PointF p2 = new PointF(basePoint.X + xr - ks - bottomDiaX / 2 - bottomLengthX, basePoint.Y + y12b);
                        LineObject l = new LineObject(p1, p2);
                        l.Color = bottomColor;
                        l.RealWidth = bottomDiaX;
                        l.Width = rx2;
                        line2.Add(l);
                    }
                }
                if (line2.Count > 0) elevationBars.Add(line2.ToArray());
                return elevationBars;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion

        #region 配筋３次元表示図作成
        /// <summary>
        /// 配筋３次元図の取得
        /// </summary>
        /// <param name="footing">基礎寸法</param>
        /// <returns>配筋３次元図</returns>
        public List<Line3D[]> GetBar3D(PolygonObject footing)
        {
            try
            {
                // 八角形, 連続 and any other unmatched label all reach the octagon builder through the
                // final else.
                if (m_Shape == "矩形")
                    return GetBar3DofRect(footing);
                else if (m_Shape == "矩形(ﾃｰﾊﾟｰ)")
                    return GetBar3DofTaperedRect(footing);
                else if (m_Shape == "直角三角形")
                    return GetBar3DofTriangle(footing);
                else if (m_Shape == "正三角形")
                    return GetBar3DofEquiTriangle(footing);
                else
                    return GetBar3DofOctagon(footing);
            }
            catch (Exception ex)
            {
                // Failures inside the shape builders are already wrapped. They are wrapped again
                // here, keeping only the message.
                throw new ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// 矩形基礎配筋の取得
        /// </summary>
        /// <param name="footing"></param>
        /// <returns></returns>
        private List<Line3D[]> GetBar3DofRect(PolygonObject footing)
        {
            try
            {
                List<Line3D[]> bar3D = new List<Line3D[]>();
                // 基準点
                float bottomLevel = Convert.ToSingle(footing.Info["BottomLevel"]);
                // Bars are built in a local frame, with x and y from the plan centre and z up from
                // the footing bottom. BottomLevel must be present in Info, since it is read
                // without a key check.
                Point3D basePoint = new Point3D(footing.Cx, footing.Cy, bottomLevel);
                // X軸回転角(z軸周り)
                float rotate = 0;
                // The rotation is applied about the local origin before the shift to basePoint. A
                // missing Rotate key leaves the bars unrotated.
                if (footing.Info.ContainsKey("Rotate")) rotate = Convert.ToSingle(footing.Info["Rotate"]);
                // 寸法
                float dx = m_Size.Dx;
                float dy = m_Size.Dy;
                float depth = m_Size.Depth;
                float xa = -dx / 2;
                float xb = dx / 2;
                float ya = -dy / 2;
                float yb = dy / 2;
                // かぶり
                float cover = m_Ks;
                float upperCover = m_Kt;
                float lowerCover = m_Kb;
                // 配筋
                string topBarShapeX = m_Bar.TopBarShapeX;
                string topBarShapeY = m_Bar.TopBarShapeY;
                string bottomBarShapeX = m_Bar.BottomBarShapeX;
                string bottomBarShapeY = m_Bar.BottomBarShapeY;
                string topBarX = m_Bar.TopBarX.Bar;
                string topBarY = m_Bar.TopBarY.Bar;
                string bottomBarX = m_Bar.BottomBarX.Bar;
                string bottomBarY = m_Bar.BottomBarY.Bar;
                string midBarX = m_Bar.MidBar.Bar;
                string topStrengthX = m_Bar.TopBarX.Strength;
                string topStrengthY = m_Bar.TopBarY.Strength;
                string bottomStrengthX = m_Bar.BottomBarX.Strength;
                string bottomStrengthY = m_Bar.BottomBarY.Strength;
                string midStrengthX = m_Bar.MidBar.Strength;
                float topHeightX = m_Bar.TopBarHeightX;
                float topHeightY = m_Bar.TopBarHeightY;
                float bottomHeightX = m_Bar.BottomBarHeightX;
                float bottomHeightY = m_Bar.BottomBarHeightY;
                float topLengthX = m_Bar.TopBarHookLengthX;
                float topLengthY = m_Bar.TopBarHookLengthY;
                float bottomLengthX = m_Bar.BottomBarHookLengthX;
                float bottomLengthY = m_Bar.BottomBarHookLengthY;
                int topCountX = m_Bar.TopBarX.N;
                int topCountY = m_Bar.TopBarY.N;
                int bottomCountX = m_Bar.BottomBarX.N;
                int bottomCountY = m_Bar.BottomBarY.N;
                int midCount = m_Bar.MidBar.N;
                // 径
                float topDiaX = Rcd.GetBarDiameter(topBarX, true, false);
                float topDiaY = Rcd.GetBarDiameter(topBarY, true, false);
                float bottomDiaX = Rcd.GetBarDiameter(bottomBarX, true, false);
                float bottomDiaY = Rcd.GetBarDiameter(bottomBarY, true, false);
                float midDia = Rcd.GetBarDiameter(midBarX, true, false);
                // 曲げ内半径
                float rx1 = Rcd.GetBarBendR(bottomBarX, topStrengthX);
                float rx2 = Rcd.GetBarBendR(bottomBarY, topStrengthY);
                // This is the same spacing rule as the plan view. For example, dy 3000, cover 70,
                // bottomDiaY 20 and rx2 40 with 7 bars give 460.
                float topDistY = (dy - 2 * cover - bottomDiaY - 2 * rx2) / (topCountX - 1);
                float topDistX = (dx - 2 * cover - bottomDiaX - 2 * rx1) / (topCountY - 1);
                float bottomDistY = (dy - 2 * cover - bottomDiaY - 2 * rx2) / (bottomCountX - 1);
                float bottomDistX = (dx - 2 * cover - bottomDiaX - 2 * rx1) / (bottomCountY - 1);
                // Mid bars split the depth between the top and bottom covers into count + 1 gaps.
                float midDist = (depth - upperCover - lowerCover) / (midCount + 1);
                // z11 is the top X layer's centre height. For example, depth 1000, upperCover 70
                // and topDiaX 20 give 920.
                float z11 = depth - upperCover - topDiaX / 2;
                // The top Y layer sits directly under the X layer. With topDiaY 20 it is at 1000 −
                // 70 − 20 − 10 = 900.
                float z12 = depth - upperCover - topDiaX - topDiaY / 2;
                // The leg end z11a drops by the leg height minus one diameter. For example, 920 −
                // 300 + 20 = 640.
                float z11a = z11 - topHeightX + topDiaX;
                float z12a = z12 - topHeightY + topDiaY;
                // The bottom X layer's centre is one radius above the bottom cover. For example,
                // lowerCover 70 and diameter 20 give 80.
                float z21 = lowerCover + bottomDiaX / 2;
                // The bottom Y layer rests on top of the bottom X layer, one X diameter plus half
                // its own diameter above the cover.
                float z22 = lowerCover + bottomDiaX + bottomDiaY / 2;
                // The bottom leg end rises by the leg height minus one diameter. For example, 80 +
                // 300 − 20 = 360.
                float z21a = z21 + bottomHeightX - bottomDiaX;
                float z22a = z22 + bottomHeightY - bottomDiaY;
                // 色
                Color topColorX = Rcd.GetBarColor(topBarX, false);
                Color topColorY = Rcd.GetBarColor(topBarY, false);
                Color bottomColorX = Rcd.GetBarColor(bottomBarX, false);
                Color bottomColorY = Rcd.GetBarColor(bottomBarY, false);
                Color midColor = Rcd.GetBarColor(midBarX, false);
                if (topCountX > 0)
                {
                    // The first bar is offset as in the plan view. With the example numbers this
                    // is y -1380.
                    float y = ya + cover + bottomDiaY / 2 + rx2;
                    // The loop stops at the footing edge rather than after a fixed count. Spacing
                    // 460 from -1380 places bars up to 1380, and the next position, 1840, is past
                    // yb 1500, which gives 7 bars.
                    while (y < yb)
                    {
                        List<Line3D> lines = new List<Line3D>();
                        // Ｃ形 with a positive hook length adds inward horizontal tails at the leg
                        // ends. Ｃ形 and コ形 both add the vertical legs, when their height is positive.
                        // Any other shape string gives the straight part only.
                        if (topBarShapeX == "Ｃ形" && topLengthX > 0)
                        {
                            // The left tail starts topLengthX inside the leg and ends at the leg,
                            // at the leg-end height.
                            Point3D p1 = new Point3D(xa + cover + topDiaX / 2 + topLengthX, y, z11a);
                            Point3D p2 = new Point3D(xa + cover + topDiaX / 2, y, z11a);
                            Line3D l = new Line3D(p1, p2);
                            l.Color = topColorX;
                            l.Tag = "上端筋(X方向)";
                            l.Info1 = topBarX;
                            l.Info2 = topStrengthX;
                            lines.Add(l);
                        }
                        if ((topBarShapeX == "Ｃ形" || topBarShapeX == "コ形") && topHeightX > 0)
                        {
                            Point3D p1 = new Point3D(xa + cover + topDiaX / 2, y, z11a);
                            Point3D p2 = new Point3D(xa + cover + topDiaX / 2, y, z11);
                            Line3D l = new Line3D(p1, p2);
                            l.Color = topColorX;
                            l.Tag = "上端筋(X方向)";
                            l.Info1 = topBarX;
                            l.Info2 = topStrengthX;
                            lines.Add(l);
                        }
                        bool isLine = true;
                        Point3D p3 = new Point3D(xa + cover + topDiaX / 2, y, z11);
                        Point3D p4 = new Point3D(xb - cover - topDiaX / 2, y, z11);
                        Line3D l2 = new Line3D(p3, p4);
                        l2.Color = topColorX;
                        l2.Tag = "上端筋(X方向)";
                        l2.Info1 = topBarX;
                        l2.Info2 = topStrengthX;
                        lines.Add(l2);
                        if ((topBarShapeX == "Ｃ形" || topBarShapeX == "コ形") && topHeightX > 0)
                        {
                            Point3D p5 = new Point3D(xb - cover - topDiaX / 2, y, z11);
                            Point3D p6 = new Point3D(xb - cover - topDiaX / 2, y, z11a);
                            Line3D l3 = new Line3D(p5, p6);
                            l3.Color = topColorX;
                            l3.Tag = "上端筋(X方向)";
                            l3.Info1 = topBarX;
                            l3.Info2 = topStrengthX;
                            lines.Add(l3);
                        }
                        if (topBarShapeX == "Ｃ形" && topLengthX > 0)
                        {
                            Point3D p5 = new Point3D(xb - cover - topDiaX / 2, y, z11a);
                            Point3D p6 = new Point3D(xb - cover - topDiaX / 2 - topLengthX, y, z11a);
                            Line3D l3 = new Line3D(p5, p6);
                            l3.Color = topColorX;
                            l3.Tag = "上端筋(X方向)";
                            l3.Info1 = topBarX;
                            l3.Info2 = topStrengthX;
                            lines.Add(l3);
                        }
                        // Rotation must come before translation. Rotating after adding basePoint
                        // would swing the bars about the global origin instead of the footing
                        // centre.
                        if (rotate != 0)
                        {
                            for (int j = 0; j < lines.Count; j++)
                            {
                                Line3D line = lines[j];
                                line.Start = ThreeD.RotateZ(line.Start, rotate);
                                line.End = ThreeD.RotateZ(line.End, rotate);
                            }
                        }
                        for (int j = 0; j < lines.Count; j++)
                        {
                            Line3D line = lines[j];
                            // Each point is shifted by the footing centre and bottom level. Sx..Ez
                            // are the already-rotated local coordinates.
                            line.Start = new Point3D(basePoint.X + line.Sx, basePoint.Y + line.Sy, basePoint.Z + line.Sz);
                            line.End = new Point3D(basePoint.X + line.Ex, basePoint.Y + line.Ey, basePoint.Z + line.Ez);
                        }
                        // Each bar becomes its own array of connected segments, tagged with its
                        // layer and direction.
                        if (lines.Count > 0) bar3D.Add(lines.ToArray());
                        // The same spacing as the plan view keeps the 3D bars aligned with the
                        // plan drawing.
                        y += topDistY;
                    }
                }
                if (topCountY > 0)
                {
                    // Top Y bars step along X from the same offset as the plan view, and each runs
                    // along y at level z12.
                    float x = xa + cover + bottomDiaX / 2 + rx1;
                    while (x < xb)
                    {
                        List<Line3D> lines = new List<Line3D>();
                        if (topBarShapeY == "Ｃ形" && topLengthY > 0)
                        {
                            Point3D p1 = new Point3D(x, ya + cover + topDiaY / 2 + topLengthY, z12a);
                            Point3D p2 = new Point3D(x, ya + cover + topDiaY / 2, z12a);
                            Line3D l = new Line3D(p1, p2);
                            l.Color = topColorY;
                            l.Tag = "上端筋(Y方向)";
                            l.Info1 = topBarY;
                            l.Info2 = topStrengthY;
                            lines.Add(l);
                        }
                        if ((topBarShapeY == "Ｃ形" || topBarShapeY == "コ形") && topHeightY > 0)
                        {
                            Point3D p1 = new Point3D(x, ya + cover + topDiaY / 2, z12a);
                            Point3D p2 = new Point3D(x, ya + cover + topDiaY / 2, z12);
                            Line3D l = new Line3D(p1, p2);
                            l.Color = topColorY;
                            l.Tag = "上端筋(Y方向)";
                            l.Info1 = topBarY;
                            l.Info2 = topStrengthY;
                            lines.Add(l);
                        }
                        bool isLine = true;
                        Point3D p3 = new Point3D(x, ya + cover + topDiaY / 2, z12);
                        Point3D p4 = new Point3D(x, yb - cover - topDiaY / 2, z12);
                        Line3D l2 = new Line3D(p3, p4);
                        l2.Color = topColorY;
                        l2.Tag = "上端筋(Y方向)";
                        l2.Info1 = topBarY;
                        l2.Info2 = topStrengthY;
                        lines.Add(l2);
                        if ((topBarShapeY == "Ｃ形" || topBarShapeY == "コ形") && topHeightY > 0)
                        {
                            Point3D p5 = new Point3D(x, yb - cover - topDiaY / 2, z12);
                            Point3D p6 = new Point3D(x, yb - cover - topDiaY / 2, z12a);
                            Line3D l3 = new Line3D(p5, p6);
                            l3.Color = topColorY;
                            l3.Tag = "上端筋(Y方向)";
                            l3.Info1 = topBarY;
                            l3.Info2 = topStrengthY;
                            lines.Add(l3);
                        }
                        if (topBarShapeY == "Ｃ形" && topLengthY > 0)
                        {
                            Point3D p5 = new Point3D(x, yb - cover - topDiaY / 2, z12a);
                            Point3D p6 = new Point3D(x, yb - cover - topDiaY / 2 - topLengthY, z12a);
                            Line3D l3 = new Line3D(p5, p6);
                            l3.Color = topColorY;
                            l3.Tag = "上端筋(Y方向)";
                            l3.Info1 = topBarY;
                            l3.Info2 = topStrengthY;
                            lines.Add(l3);
                        }
                        if (rotate != 0)
                        {
                            for (int j = 0; j < lines.Count; j++)
                            {
                                Line3D line = lines[j];
                                line.Start = ThreeD.RotateZ(line.Start, rotate);
                                line.End = ThreeD.RotateZ(line.End, rotate);
                            }
                        }
                        for (int j = 0; j < lines.Count; j++)
                        {
                            Line3D line = lines[j];
                            line.Start = new Point3D(basePoint.X + line.Sx, basePoint.Y + line.Sy, basePoint.Z + line.Sz);
                            line.End = new Point3D(basePoint.X + line.Ex, basePoint.Y + line.Ey, basePoint.Z + line.Ez);
                        }
                        if (lines.Count > 0) bar3D.Add(lines.ToArray());
                        x += topDistX;
                    }
                }
                // Bottom X bars mirror the top ones but sit at z21, with legs rising toward z21a.
                if (bottomCountX > 0)
                {
                    float y = ya + cover + bottomDiaY / 2 + rx2;
                    while (y < yb)
                    {
                        List<Line3D> lines = new List<Line3D>();
                        if (bottomBarShapeX == "Ｃ形" && bottomLengthX > 0)
                        {
                            Point3D p1 = new Point3D(xa + cover + bottomDiaX / 2 + bottomLengthX, y, z21a);
                            Point3D p2 = new Point3D(xa + cover + bottomDiaX / 2, y, z21a);
                            Line3D l = new Line3D(p1, p2);
                            l.Color = bottomColorX;
                            l.Tag = "下端筋(X方向)";
                            l.Info1 = bottomBarX;
                            l.Info2 = bottomStrengthX;
                            lines.Add(l);
                        }
                        if ((bottomBarShapeX == "Ｃ形" || bottomBarShapeX == "コ形") && bottomHeightX > 0)
                        {
                            Point3D p1 = new Point3D(xa + cover + bottomDiaX / 2, y, z21a);
                            Point3D p2 = new Point3D(xa + cover + bottomDiaX / 2, y, z21);
                            Line3D l = new Line3D(p1, p2);
                            l.Color = bottomColorX;
                            l.Tag = "下端筋(X方向)";
                            l.Info1 = bottomBarX;
                            l.Info2 = bottomStrengthX;
                            lines.Add(l);
                        }
                        bool isLine = true;
                        Point3D p3 = new Point3D(xa + cover + bottomDiaX / 2, y, z21);
                        Point3D p4 = new Point3D(xb - cover - bottomDiaX / 2, y, z21);
                        Line3D l2 = new Line3D(p3, p4);
                        l2.Color = bottomColorX;
                        l2.Tag = "下端筋(X方向)";
                        l2.Info1 = bottomBarX;
                        l2.Info2 = bottomStrengthX;
                        lines.Add(l2);
                        if ((bottomBarShapeX == "Ｃ形" || bottomBarShapeX == "コ形") && bottomHeightX > 0)
                        {
                            Point3D p5 = new Point3D(xb - cover - bottomDiaX / 2, y, z21);
                            Point3D p6 = new Point3D(xb - cover - bottomDiaX / 2, y, z21a);
                            Line3D l3 = new Line3D(p5, p6);
                            l3.Color = bottomColorX;
                            l3.Tag = "下端筋(X方向)";
                            l3.Info1 = bottomBarX;
                            l3.Info2 = bottomStrengthX;
                            lines.Add(l3);
                        }
                        if (bottomBarShapeX == "Ｃ形" && bottomLengthX > 0)
                        {
                            Point3D p5 = new Point3D(xb - cover - bottomDiaX / 2, y, z21a);
                            Point3D p6 = new Point3D(xb - cover - bottomDiaX / 2 - bottomLengthX, y, z21a);
                            Line3D l3 = new Line3D(p5, p6);
                            l3.Color = bottomColorX;
                            l3.Tag = "下端筋(X方向)";
                            l3.Info1 = bottomBarX;
                            l3.Info2 = bottomStrengthX;
                            lines.Add(l3);
                        }
                        if (rotate != 0)
                        {
                            for (int j = 0; j < lines.Count; j++)
                            {
                                Line3D line = lines[j];
                                line.Start = ThreeD.RotateZ(line.Start, rotate);
                                line.End = ThreeD.RotateZ(line.End, rotate);
                            }
                        }
                        for (int j = 0; j < lines.Count; j++)
                        {
                            Line3D line = lines[j];
                            line.Start = new Point3D(basePoint.X + line.Sx, basePoint.Y + line.Sy, basePoint.Z + line.Sz);
                            line.End = new Point3D(basePoint.X + line.Ex, basePoint.Y + line.Ey, basePoint.Z + line.Ez);
                        }
                        if (lines.Count > 0) bar3D.Add(lines.ToArray());
                        y += bottomDistY;
                    }
                }
                // Bottom Y bars run along y at level z22, above the bottom X layer, with legs
                // rising toward z22a.
                if (bottomCountY > 0)
                {
                    float x = xa + cover + bottomDiaY / 2 + rx1;
                    while (x < xb)
                    {
                        List<Line3D> lines = new List<Line3D>();
                        if (bottomBarShapeY == "Ｃ形" && bottomLengthY > 0)
                        {
                            Point3D p1 = new Point3D(x, ya + cover + bottomDiaY / 2 + bottomLengthY, z22a);
                            Point3D p2 = new Point3D(x, ya + cover + bottomDiaY / 2, z22a);
                            Line3D l = new Line3D(p1, p2);
                            l.Color = bottomColorY;
                            l.Tag = "下端筋(Y方向)";
                            l.Info1 = bottomBarY;
                            l.Info2 = bottomStrengthY;
                            lines.Add(l);
                        }
                        if ((bottomBarShapeY == "Ｃ形" || bottomBarShapeY == "コ形") && bottomHeightY > 0)
                        {
                            Point3D p1 = new Point3D(x, ya + cover + bottomDiaY / 2, z22a);
                            Point3D p2 = new Point3D(x, ya + cover + bottomDiaY / 2, z22);
                            Line3D l = new Line3D(p1, p2);
                            l.Color = bottomColorY;
                            l.Tag = "下端筋(Y方向)";
                            l.Info1 = bottomBarY;
                            l.Info2 = bottomStrengthY;
                            lines.Add(l);
                        }
                        bool isLine = true;
                        Point3D p3 = new Point3D(x, ya + cover + bottomDiaY / 2, z22);
                        Point3D p4 = new Point3D(x, yb - cover - bottomDiaY / 2, z22);
                        Line3D l2 = new Line3D(p3, p4);
                        l2.Color = bottomColorY;
                        l2.Tag = "下端筋(Y方向)";
                        l2.Info1 = bottomBarY;
                        l2.Info2 = bottomStrengthY;
                        lines.Add(l2);
                        if ((bottomBarShapeY == "Ｃ形" || bottomBarShapeY == "コ形") && bottomHeightY > 0)
                        {
                            Point3D p5 = new Point3D(x, yb - cover - bottomDiaY / 2, z22);
                            Point3D p6 = new Point3D(x, yb - cover - bottomDiaY / 2, z22a);
                            Line3D l3 = new Line3D(p5, p6);
                            l3.Color = bottomColorY;
                            l3.Tag = "下端筋(Y方向)";
                            l3.Info1 = bottomBarY;
                            l3.Info2 = bottomStrengthY;
                            lines.Add(l3);
                        }
                        if (bottomBarShapeY == "Ｃ形" && bottomLengthY > 0)
                        {
                            Point3D p5 = new Point3D(x, yb - cover - bottomDiaY / 2, z22a);
                            Point3D p6 = new Point3D(x, yb - cover - bottomDiaY / 2 - bottomLengthY, z22a);
                            Line3D l3 = new Line3D(p5, p6);
                            l3.Color = bottomColorY;
                            l3.Tag = "下端筋(Y方向)";
                            l3.Info1 = bottomBarY;
                            l3.Info2 = bottomStrengthY;
                            lines.Add(l3);
                        }
                        if (rotate != 0)
                        {
                            for (int j = 0; j < lines.Count; j++)
                            {
                                Line3D line = lines[j];
                                line.Start = ThreeD.RotateZ(line.Start, rotate);
                                line.End = ThreeD.RotateZ(line.End, rotate);
                            }
                        }
                        for (int j = 0; j < lines.Count; j++)
                        {
                            Line3D line = lines[j];
                            line.Start = new Point3D(basePoint.X + line.Sx, basePoint.Y + line.Sy, basePoint.Z + line.Sz);
                            line.End = new Point3D(basePoint.X + line.Ex, basePoint.Y + line.Ey, basePoint.Z + line.Ez);
                        }
                        if (lines.Count > 0) bar3D.Add(lines.ToArray());
                        x += bottomDistX;
                    }
                }
                // At each mid level, two X-direction bars and two Y-direction bars form a ring
                // just inside the side cover.
                if (midCount > 0)
                {
                    for (int i = 0; i < midCount; i++)
                    {
                        List<Line3D> lines = new List<Line3D>();
                        // This uses the same level rule as the elevation view. For example,
                        // lowerCover 100, spacing 200 and i = 0 give 300.
                        float ztop = lowerCover + (i + 1) * midDist;
                        // The Y-direction pair sits one mid diameter lower, so the two directions
                        // cross without overlapping.
                        float zbottom = ztop - midDia;
                        // The X pair is set in from the y faces by cover, the bottom Y bar
                        // diameter and half the mid diameter.
                        Point3D p1 = new Point3D(xa + cover, ya + cover + bottomDiaY + midDia / 2, ztop);
                        Point3D p2 = new Point3D(xb - cover, ya + cover + bottomDiaY + midDia / 2, ztop);
                        Line3D l = new Line3D(p1, p2);
                        l.Color = midColor;
                        l.Tag = "横筋(X方向)";
                        l.Info1 = midBarX;
                        l.Info2 = midStrengthX;
                        lines.Add(l);
                        p1 = new Point3D(xa + cover, yb - cover - bottomDiaY - midDia / 2, ztop);
                        p2 = new Point3D(xb - cover, yb - cover - bottomDiaY - midDia / 2, ztop);
                        l = new Line3D(p1, p2);
                        l.Color = midColor;
                        l.Tag = "横筋(X方向)";
                        l.Info1 = midBarX;
                        l.Info2 = midStrengthX;
                        lines.Add(l);
                        // The Y pair is set in from the x faces in the same way, using the bottom
                        // X bar diameter.
                        p1 = new Point3D(xa + cover + bottomDiaX + midDia / 2, ya + cover, zbottom);
                        p2 = new Point3D(xa + cover + bottomDiaX + midDia / 2, yb - cover, zbottom);
                        l = new Line3D(p1, p2);
                        l.Color = midColor;
                        l.Tag = "横筋(Y方向)";
                        l.Info1 = midBarX;
                        l.Info2 = midStrengthX;
                        lines.Add(l);
                        p1 = new Point3D(xb - cover - bottomDiaX - midDia / 2, ya + cover, zbottom);
                        p2 = new Point3D(xb - cover - bottomDiaX - midDia / 2, yb - cover, zbottom);
                        l = new Line3D(p1, p2);
                        l.Color = midColor;
                        l.Tag = "横筋(Y方向)";
                        l.Info1 = midBarX;
                        l.Info2 = midStrengthX;
                        lines.Add(l);
                        if (rotate != 0)
                        {
                            for (int j = 0; j < lines.Count; j++)
                            {
                                Line3D line = lines[j];
                                line.Start = ThreeD.RotateZ(line.Start, rotate);
                                line.End = ThreeD.RotateZ(line.End, rotate);
                            }
                        }
                        for (int j = 0; j < lines.Count; j++)
                        {
                            Line3D line = lines[j];
                            line.Start = new Point3D(basePoint.X + line.Sx, basePoint.Y + line.Sy, basePoint.Z + line.Sz);
                            line.End = new Point3D(basePoint.X + line.Ex, basePoint.Y + line.Ey, basePoint.Z + line.Ez);
                            // Each mid bar is added as its own one-element array.
                            bar3D.Add(new Line3D[] { line });
                        }
                    }
                }
                return bar3D;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// 矩形(ﾃｰﾊﾟｰ)基礎配筋の取得
        /// </summary>
        /// <param name="footing"></param>
        /// <returns></returns>
        private List<Line3D[]> GetBar3DofTaperedRect(PolygonObject footing)
        {
            try
            {
                List<Line3D[]> bar3D = new List<Line3D[]>();
                // 基準点
                float bottomLevel = Convert.ToSingle(footing.Info["BottomLevel"]);
                Point3D basePoint = new Point3D(footing.Cx, footing.Cy, bottomLevel);
                // X軸回転角(z軸周り)
                float rotate = 0;
                if (footing.Info.ContainsKey("Rotate")) rotate = Convert.ToSingle(footing.Info["Rotate"]);
                // 寸法
                float dx = m_Size.Dx;
                float dy = m_Size.Dy;
                float tx = m_Size.Tx;
                float ty = m_Size.Ty;
                float h1 = m_Size.H1;
                float h2 = m_Size.H2;
                float xa = -dx / 2;
                float xb = dx / 2;
                float ya = -dy / 2;
                float yb = dy / 2;
                // かぶり
                float cover = m_Ks;
                float upperCover = m_Kt;
                float lowerCover = m_Kb;
                // 配筋
                string topBarShapeX = m_Bar.TopBarShapeX;
                string topBarShapeY = m_Bar.TopBarShapeY;
                string bottomBarShapeX = m_Bar.BottomBarShapeX;
                string bottomBarShapeY = m_Bar.BottomBarShapeY;
                string topBarX = m_Bar.TopBarX.Bar;
                string topBarY = m_Bar.TopBarY.Bar;
                string bottomBarX = m_Bar.BottomBarX.Bar;
                string bottomBarY = m_Bar.BottomBarY.Bar;
                string midBarX = m_Bar.MidBar.Bar;
                string topStrengthX = m_Bar.TopBarX.Strength;
                string topStrengthY = m_Bar.TopBarY.Strength;
                string bottomStrengthX = m_Bar.BottomBarX.Strength;
                string bottomStrengthY = m_Bar.BottomBarY.Strength;
                string midStrengthX = m_Bar.MidBar.Strength;
                float topHeightX = m_Bar.TopBarHeightX;
                float topHeightY = m_Bar.TopBarHeightY;
                float bottomHeightX = m_Bar.BottomBarHeightX;
                float bottomHeightY = m_Bar.BottomBarHeightY;
                float topLengthX = m_Bar.TopBarHookLengthX;
                float topLengthY = m_Bar.TopBarHookLengthY;
                float bottomLengthX = m_Bar.BottomBarHookLengthX;
                float bottomLengthY = m_Bar.BottomBarHookLengthY;
                int topCountX = m_Bar.TopBarX.N;
                int topCountY = m_Bar.TopBarY.N;
                int bottomCountX = m_Bar.BottomBarX.N;
                int bottomCountY = m_Bar.BottomBarY.N;
                int midCount = m_Bar.MidBar.N;
                // 径
                float topDiaX = Rcd.GetBarDiameter(topBarX, true, false);
                float topDiaY = Rcd.GetBarDiameter(topBarY, true, false);
                float bottomDiaX = Rcd.GetBarDiameter(bottomBarX, true, false);
                float bottomDiaY = Rcd.GetBarDiameter(bottomBarY, true, false);
                float midDia = Rcd.GetBarDiameter(midBarX, true, false);
                // 曲げ内半径
                float rx1 = Rcd.GetBarBendR(bottomBarX, topStrengthX);
                float rx2 = Rcd.GetBarBendR(bottomBarY, topStrengthY);
                float topDistY = (dy - 2 * cover - bottomDiaY - 2 * rx2) / (topCountX - 1);
                float topDistX = (dx - 2 * cover - bottomDiaX - 2 * rx1) / (topCountY - 1);
                float bottomDistY = (dy - 2 * cover - bottomDiaY - 2 * rx2) / (bottomCountX - 1);
                float bottomDistX = (dx - 2 * cover - bottomDiaX - 2 * rx1) / (bottomCountY - 1);
                // Mid bars are spread over the lower height h1 only, so they stay below the sloped
                // part.
                float midDist = (h1 - upperCover - lowerCover) / (midCount + 1);
                // Here the "a" values are the bar levels and the "b" values are the leg ends, the
                // reverse of the naming in GetBar3DofRect.
                float z11a = h1 + h2 - upperCover - topDiaX / 2;
                float z11b = z11a - topHeightX + topDiaX;
                float z12a = h1 + h2 - upperCover - topDiaX - topDiaY / 2;
                float z12b = z12a - topHeightY + topDiaY;
                float z21a = lowerCover + bottomDiaX / 2;
                float z21b = z21a + bottomHeightX - bottomDiaX;
                float z22a = lowerCover + bottomDiaX + bottomDiaY / 2;
                float z22b = z22a + bottomHeightY - bottomDiaY;
                // 色
                Color topColorX = Rcd.GetBarColor(topBarX, false);
                Color topColorY = Rcd.GetBarColor(topBarY, false);
                Color bottomColorX = Rcd.GetBarColor(bottomBarX, false);
                Color bottomColorY = Rcd.GetBarColor(bottomBarY, false);
                Color midColor = Rcd.GetBarColor(midBarX, false);
                // 傾斜線
                PointF pt1 = new PointF(xa, h1 + h2 - upperCover - topDiaX / 2);
                PointF pt2 = new PointF(xb, h1 + h2 - upperCover - topDiaX / 2);
                // l1 is the top X-bar level in the x–z plane, where PointF.X holds x and PointF.Y
                // holds z.
                LineObject l1 = new LineObject(pt1, pt2);
                // l11 is the same level in the y–z plane, so its PointF.X holds y.
                PointF pt9 = new PointF(ya, h1 + h2 - upperCover - topDiaX / 2);
                PointF pt10 = new PointF(yb, h1 + h2 - upperCover - topDiaX / 2);
                LineObject l11 = new LineObject(pt9, pt10);
                PointF pt15, pt16;
                pt15 = new PointF(xa + cover + topDiaX / 2, 0);
                pt16 = new PointF(xa + cover + topDiaX / 2, h1 + h2);
                // l4 is the vertical through the left X-bar leg, and l6 is the vertical through
                // the first Y-bar leg.
                LineObject l4 = new LineObject(pt15, pt16);
                PointF pt17, pt18;
                pt17 = new PointF(ya + cover + topDiaY / 2, 0);
                pt18 = new PointF(ya + cover + topDiaY / 2, h1 + h2);
                LineObject l6 = new LineObject(pt17, pt18);
                PointF pt3 = new PointF(xa, h1);
                PointF pt4 = new PointF(-tx / 2, h1 + h2);
                LineObject l2 = new LineObject(pt3, pt4);
                // l2 is the x-side slope moved down to the bar centre line. l7 below does the same
                // for the y side.
                l2 = l2.GetTranslated(-upperCover - topDiaX / 2);
                LineObject l7 = new LineObject(new PointF(ya, h1), new PointF(-ty / 2, h1 + h2));
                l7 = l7.GetTranslated(-upperCover - topDiaY / 2);
                PointF pt5, pt6, pt7, pt8;
                // pt5 and pt6 are where each slope meets its leg. pt7 and pt8 are where each slope
                // reaches the flat top level.
                pt5 = l2.GetCrossPoint(l4, true);
                pt6 = l7.GetCrossPoint(l6, true);
                // pt7.X and pt8.X are the inner ends of the left slopes. The right ends are taken
                // as their negatives, by symmetry.
                pt7 = l2.GetCrossPoint(l1, true);
                pt8 = l7.GetCrossPoint(l11, true);
                if (topCountX > 0)
                {
                    float y = ya + cover + bottomDiaY / 2 + rx2;
                    while (y < yb)
                    {
                        List<Line3D> lines = new List<Line3D>();
                        bool isLine = true;
                        float zUpper = z11a;
                        // An X bar whose y lies outside ±ty/2 runs under the y-side slope and
                        // never reaches the flat top. Such a bar is drawn straight at a lower
                        // height.
                        if (y < -ty / 2 || y > ty / 2)
                        {
                            isLine = false;
                            // That lower height is read from the y-side slope at -|y|, so bars at
                            // mirrored y positions on both sides get the same value.
                            zUpper = l7.GetY(-Math.Abs(y)) - topDiaX / 2;
                            // The height is then passed through Rcd.FloorValue with 0 before use.
                            zUpper = Rcd.FloorValue(zUpper, 0);
                        }
                        if (topBarShapeX == "Ｃ形" && topLengthX > 0)
                        {
                            Point3D p9 = new Point3D(xa + cover + topDiaX / 2 + topLengthX, y, z11b);
                            Point3D p10 = new Point3D(xa + cover + topDiaX / 2, y, z11b);
                            Line3D l9 = new Line3D(p9, p10);
                            l9.Color = topColorX;
                            l9.Tag = "上端筋(X方向)";
                            l9.Info1 = topBarX;
                            l9.Info2 = topStrengthX;
                            lines.Add(l9);
                        }
                        if ((topBarShapeX == "Ｃ形" || topBarShapeX == "コ形") && topHeightX > 0)
                        {
                            Point3D p9 = new Point3D(xa + cover + topDiaX / 2, y, z11b);
                            // The leg rises to the slope start pt5.Y, or to the lowered straight
                            // height when the bar lies outside the top width.
                            Point3D p10 = new Point3D(xa + cover + topDiaX / 2, y, pt5.Y);
                            if (!isLine) p10 = new Point3D(xa + cover + topDiaX / 2, y, zUpper);
                            Line3D l9 = new Line3D(p9, p10);
                            l9.Color = topColorX;
                            l9.Tag = "上端筋(X方向)";
                            l9.Info1 = topBarX;
                            l9.Info2 = topStrengthX;
                            lines.Add(l9);
                        }
                        bool isLine2 = true;
                        Point3D p11 = Point3D.Null;
                        Point3D p12 = Point3D.Null;
                        Line3D l10 = null;
                        if (isLine)
                        {
                            // Inside the top width the bar climbs the slope from the leg to pt7.X
                            // at the flat level.
                            p11 = new Point3D(xa + cover + topDiaX / 2, y, pt5.Y);
                            p12 = new Point3D(pt7.X, y, zUpper);
                            l10 = new Line3D(p11, p12);
                            l10.Color = topColorX;
                            l10.Tag = "上端筋(X方向)";
                            l10.Info1 = topBarX;
                            l10.Info2 = topStrengthX;
                            lines.Add(l10);
                        }
                        if (isLine)
                        {
                            // The flat part spans pt7.X to its mirror -pt7.X at the top level.
                            p11 = new Point3D(pt7.X, y, zUpper);
                            p12 = new Point3D(-pt7.X, y, zUpper);
                        }
                        else
                        {
                            // Outside the top width one straight segment spans leg to leg at the
                            // lowered height, without sloped parts.
                            p11 = new Point3D(xa + cover + topDiaX / 2, y, zUpper);
                            p12 = new Point3D(xb - cover - topDiaX / 2, y, zUpper);
                        }
                        l10 = new Line3D(p11, p12);
                        l10.Color = topColorX;
                        l10.Tag = "上端筋(X方向)";
                        l10.Info1 = topBarX;
                        l10.Info2 = topStrengthX;
                        lines.Add(l10);
                        if (isLine)
                        {
                            // The descending slope meets the right leg at pt5.Y, which mirrors the
                            // left side.
                            p11 = new Point3D(-pt7.X, y, zUpper);
                            p12 = new Point3D(xb - cover - topDiaX / 2, y, pt5.Y);
                            l10 = new Line3D(p11, p12);
                            l10.Color = topColorX;
                            l10.Tag = "上端筋(X方向)";
                            l10.Info1 = topBarX;
                            l10.Info2 = topStrengthX;
                            lines.Add(l10);
                        }
                        if ((topBarShapeX == "Ｃ形" || topBarShapeX == "コ形") && topHeightX > 0)
                        {
                            Point3D p13 = new Point3D(xb - cover - topDiaX / 2, y, pt5.Y);
                            Point3D p14 = new Point3D(xb - cover - topDiaX / 2, y, z11b);
                            if (!isLine) p13 = new Point3D(xb - cover - topDiaX / 2, y, zUpper);
                            Line3D l12 = new Line3D(p13, p14);
                            l12.Color = topColorX;
                            l12.Tag = "上端筋(X方向)";
                            l12.Info1 = topBarX;
                            l12.Info2 = topStrengthX;
                            lines.Add(l12);
                        }
                        if (topBarShapeX == "Ｃ形" && topLengthX > 0)
                        {
                            Point3D p13 = new Point3D(xb - cover - topDiaX / 2, y, z11b);
                            Point3D p14 = new Point3D(xb - cover - topDiaX / 2 - topLengthX, y, z11b);
                            Line3D l12 = new Line3D(p13, p14);
                            l12.Color = topColorX;
                            l12.Tag = "上端筋(X方向)";
                            l12.Info1 = topBarX;
                            l12.Info2 = topStrengthX;
                            lines.Add(l12);
                        }
                        if (rotate != 0)
                        {
                            for (int j = 0; j < lines.Count; j++)
                            {
                                Line3D line = lines[j];
                                line.Start = ThreeD.RotateZ(line.Start, rotate);
                                line.End = ThreeD.RotateZ(line.End, rotate);
                            }
                        }
                        for (int j = 0; j < lines.Count; j++)
                        {
                            Line3D line = lines[j];
                            line.Start = new Point3D(basePoint.X + line.Sx, basePoint.Y + line.Sy, basePoint.Z + line.Sz);
                            line.End = new Point3D(basePoint.X + line.Ex, basePoint.Y + line.Ey, basePoint.Z + line.Ez);
                        }
                        if (lines.Count > 0) bar3D.Add(lines.ToArray());
                        y += topDistY;
                    }
                }
                if (topCountY > 0)
                {
                    float x = xa + cover + bottomDiaX / 2 + rx1;
                    while (x < xb)
                    {
                        List<Line3D> lines = new List<Line3D>();
                        bool isLine = true;
                        float zUpper = z12a;
                        // Top Y bars test x against ±tx/2 in the same way and take their lowered
                        // height from the x-side slope l2.
                        if (x < -tx / 2 || x > tx / 2)
                        {
                            isLine = false;
                            // This is evaluated at -|x| so both sides match, then offset by half
                            // the Y diameter.
                            zUpper = l2.GetY(-Math.Abs(x)) - topDiaY / 2;
                            zUpper = Rcd.FloorValue(zUpper, 0);
                        }
                        if (topBarShapeY == "Ｃ形" && topLengthY > 0)
                        {
                            Point3D p9 = new Point3D(x, ya + cover + topDiaY / 2 + topLengthY, z12b);
                            Point3D p10 = new Point3D(x, ya + cover + topDiaY / 2, z12b);
                            Line3D l9 = new Line3D(p9, p10);
                            l9.Color = topColorY;
                            l9.Tag = "上端筋(Y方向)";
                            l9.Info1 = topBarY;
                            l9.Info2 = topStrengthY;
                            lines.Add(l9);
                        }
                        if ((topBarShapeY == "Ｃ形" || topBarShapeY == "コ形") && topHeightY > 0)
                        {
                            Point3D p9 = new Point3D(x, ya + cover + topDiaY / 2, z12b);
                            Point3D p10 = new Point3D(x, ya + cover + topDiaY / 2, pt6.Y);
                            if (!isLine) p10 = new Point3D(x, ya + cover + topDiaY / 2, zUpper);
                            Line3D l9 = new Line3D(p9, p10);
                            l9.Color = topColorY;
                            l9.Tag = "上端筋(Y方向)";
                            l9.Info1 = topBarY;
                            l9.Info2 = topStrengthY;
                            lines.Add(l9);
                        }
                        bool isLine2 = true;
                        Point3D p11 = Point3D.Null;
                        Point3D p12 = Point3D.Null;
                        Line3D l10 = null;
                        if (isLine)
                        {
                            p11 = new Point3D(x, ya + cover + topDiaY / 2, pt6.Y);
                            // pt8.X is used as a y coordinate, because l7 was built in the y–z
                            // plane.
                            p12 = new Point3D(x, pt8.X, zUpper);
                            l10 = new Line3D(p11, p12);
                            l10.Color = topColorY;
                            l10.Tag = "上端筋(Y方向)";
                            l10.Info1 = topBarY;
                            l10.Info2 = topStrengthY;
                            lines.Add(l10);
                        }
                        if (isLine)
                        {
                            p11 = new Point3D(x, pt8.X, zUpper);
                            p12 = new Point3D(x, -pt8.X, zUpper);
                        }
                        else
                        {
                            p11 = new Point3D(x, ya + cover + topDiaY / 2, zUpper);
                            p12 = new Point3D(x, yb - cover - topDiaY / 2, zUpper);
                        }
                        l10 = new Line3D(p11, p12);
                        l10.Color = topColorY;
                        l10.Tag = "上端筋(Y方向)";
                        l10.Info1 = topBarY;
                        l10.Info2 = topStrengthY;
                        lines.Add(l10);
                        if (isLine)
                        {
                            p11 = new Point3D(x, -pt8.X, zUpper);
                            p12 = new Point3D(x, yb - cover - topDiaY / 2, pt6.Y);
                            l10 = new Line3D(p11, p12);
                            l10.Color = topColorY;
                            l10.Tag = "上端筋(Y方向)";
                            l10.Info1 = topBarY;
                            l10.Info2 = topStrengthY;
                            lines.Add(l10);
                        }
                        if ((topBarShapeY == "Ｃ形" || topBarShapeY == "コ形") && topHeightY > 0)
                        {
                            Point3D p13 = new Point3D(x, yb - cover - topDiaY / 2, pt6.Y);
                            Point3D p14 = new Point3D(x, yb - cover - topDiaY / 2, z12b);
                            if (!isLine) p13 = new Point3D(x, yb - cover - topDiaY / 2, zUpper);
                            Line3D l12 = new Line3D(p13, p14);
                            l12.Color = topColorY;
                            l12.Tag = "上端筋(Y方向)";
                            l12.Info1 = topBarY;
                            l12.Info2 = topStrengthY;
                            lines.Add(l12);
                        }
                        if (topBarShapeY == "Ｃ形" && topLengthY > 0)
                        {
                            Point3D p13 = new Point3D(x, yb - cover - topDiaY / 2, z12b);
                            Point3D p14 = new Point3D(x, yb - cover - topDiaY / 2 - topLengthY, z12b);
                            Line3D l12 = new Line3D(p13, p14);
                            l12.Color = topColorY;
                            l12.Tag = "上端筋(Y方向)";
                            l12.Info1 = topBarY;
                            l12.Info2 = topStrengthY;
                            lines.Add(l12);
                        }
                        if (rotate != 0)
                        {
                            for (int j = 0; j < lines.Count; j++)
                            {
                                Line3D line = lines[j];
                                line.Start = ThreeD.RotateZ(line.Start, rotate);
                                line.End = ThreeD.RotateZ(line.End, rotate);
                            }
                        }
                        for (int j = 0; j < lines.Count; j++)
                        {
                            Line3D line = lines[j];
                            line.Start = new Point3D(basePoint.X + line.Sx, basePoint.Y + line.Sy, basePoint.Z + line.Sz);
                            line.End = new Point3D(basePoint.X + line.Ex, basePoint.Y + line.Ey, basePoint.Z + line.Ez);
                        }
                        if (lines.Count > 0) bar3D.Add(lines.ToArray());
                        x += topDistX;
                    }
                }
                if (bottomCountX > 0)
                {
                    // Bottom bars follow the flat base, so they are identical to the rectangle's,
                    // at z21a and z22a.
                    float y = ya + cover + bottomDiaY / 2 + rx2;
                    while (y < yb)
                    {
                        List<Line3D> lines = new List<Line3D>();
                        if (bottomBarShapeX == "Ｃ形" && bottomLengthX > 0)
                        {
                            Point3D p9 = new Point3D(xa + cover + bottomDiaX / 2 + bottomLengthX, y, z21b);
                            Point3D p10 = new Point3D(xa + cover + bottomDiaX / 2, y, z21b);
                            Line3D l9 = new Line3D(p9, p10);
                            l9.Color = bottomColorX;
                            l9.Tag = "下端筋(X方向)";
                            l9.Info1 = bottomBarX;
                            l9.Info2 = bottomStrengthX;
                            lines.Add(l9);
                        }
                        if ((bottomBarShapeX == "Ｃ形" || bottomBarShapeX == "コ形") && bottomHeightX > 0)
                        {
                            Point3D p9 = new Point3D(xa + cover + bottomDiaX / 2, y, z21b);
                            Point3D p10 = new Point3D(xa + cover + bottomDiaX / 2, y, z21a);
                            Line3D l9 = new Line3D(p9, p10);
                            l9.Color = bottomColorX;
                            l9.Tag = "下端筋(X方向)";
                            l9.Info1 = bottomBarX;
                            l9.Info2 = bottomStrengthX;
                            lines.Add(l9);
                        }
                        bool isLine = true;
                        Point3D p11 = new Point3D(xa + cover + bottomDiaX / 2, y, z21a);
                        Point3D p12 = new Point3D(xb - cover - bottomDiaX / 2, y, z21a);
                        Line3D l10 = new Line3D(p11, p12);
                        l10.Color = bottomColorX;
                        l10.Tag = "下端筋(X方向)";
                        l10.Info1 = bottomBarX;
                        l10.Info2 = bottomStrengthX;
                        lines.Add(l10);
                        if ((bottomBarShapeX == "Ｃ形" || bottomBarShapeX == "コ形") && bottomHeightX > 0)
                        {
                            Point3D p13 = new Point3D(xb - cover - bottomDiaX / 2, y, z21a);
                            Point3D p14 = new Point3D(xb - cover - bottomDiaX / 2, y, z21b);
                            Line3D l12 = new Line3D(p13, p14);
                            l12.Color = bottomColorX;
                            l12.Tag = "下端筋(X方向)";
                            l12.Info1 = bottomBarX;
                            l12.Info2 = bottomStrengthX;
                            lines.Add(l12);
                        }
                        if (bottomBarShapeX == "Ｃ形" && bottomLengthX > 0)
                        {
                            Point3D p13 = new Point3D(xb - cover - bottomDiaX / 2, y, z21b);
                            Point3D p14 = new Point3D(xb - cover - bottomDiaX / 2 - bottomLengthX, y, z21b);
                            Line3D l12 = new Line3D(p13, p14);
                            l12.Color = bottomColorX;
                            l12.Tag = "下端筋(X方向)";
                            l12.Info1 = bottomBarX;
                            l12.Info2 = bottomStrengthX;
                            lines.Add(l12);
                        }
                        if (rotate != 0)
                        {
                            for (int j = 0; j < lines.Count; j++)
                            {
                                Line3D line = lines[j];
                                line.Start = ThreeD.RotateZ(line.Start, rotate);
                                line.End = ThreeD.RotateZ(line.End, rotate);
                            }
                        }
                        for (int j = 0; j < lines.Count; j++)
                        {
                            Line3D line = lines[j];
                            line.Start = new Point3D(basePoint.X + line.Sx, basePoint.Y + line.Sy, basePoint.Z + line.Sz);
                            line.End = new Point3D(basePoint.X + line.Ex, basePoint.Y + line.Ey, basePoint.Z + line.Ez);
                        }
                        if (lines.Count > 0) bar3D.Add(lines.ToArray());
                        y += bottomDistY;
                    }
                }
                if (bottomCountY > 0)
                {
                    float x = xa + cover + bottomDiaY / 2 + rx1;
                    while (x < xb)
                    {
                        List<Line3D> lines = new List<Line3D>();
                        if (bottomBarShapeY == "Ｃ形" && bottomLengthY > 0)
                        {
                            Point3D p9 = new Point3D(x, ya + cover + bottomDiaY / 2 + bottomLengthY, z22b);
                            Point3D p10 = new Point3D(x, ya + cover + bottomDiaY / 2, z22b);
                            Line3D l9 = new Line3D(p9, p10);
                            l9.Color = bottomColorY;
                            l9.Tag = "下端筋(Y方向)";
                            l9.Info1 = bottomBarY;
                            l9.Info2 = bottomStrengthY;
                            lines.Add(l9);
                        }
                        if ((bottomBarShapeY == "Ｃ形" || bottomBarShapeY == "コ形") && bottomHeightY > 0)
                        {
                            Point3D p9 = new Point3D(x, ya + cover + bottomDiaY / 2, z22b);
                            Point3D p10 = new Point3D(x, ya + cover + bottomDiaY / 2, z22a);
                            Line3D l9 = new Line3D(p9, p10);
                            l9.Color = bottomColorY;
                            l9.Tag = "下端筋(Y方向)";
                            l9.Info1 = bottomBarY;
                            l9.Info2 = bottomStrengthY;
                            lines.Add(l9);
                        }
                        bool isLine = true;
                        Point3D p11 = new Point3D(x, ya + cover + bottomDiaY / 2, z22a);
                        Point3D p12 = new Point3D(x, yb - cover - bottomDiaY / 2, z22a);
                        Line3D l10 = new Line3D(p11, p12);
                        l10.Color = bottomColorY;
                        l10.Tag = "下端筋(Y方向)";
                        l10.Info1 = bottomBarY;
                        l10.Info2 = bottomStrengthY;
                        lines.Add(l10);
                        if ((bottomBarShapeY == "Ｃ形" || bottomBarShapeY == "コ形") && bottomHeightY > 0)
                        {
                            Point3D p13 = new Point3D(x, yb - cover - bottomDiaY / 2, z22a);
                            Point3D p14 = new Point3D(x, yb - cover - bottomDiaY / 2, z22b);
                            Line3D l12 = new Line3D(p13, p14);
                            l12.Color = bottomColorY;
                            l12.Tag = "下端筋(Y方向)";
                            l12.Info1 = bottomBarY;
                            l12.Info2 = bottomStrengthY;
                            lines.Add(l12);
                        }
                        if (bottomBarShapeY == "Ｃ形" && bottomLengthY > 0)
                        {
                            Point3D p13 = new Point3D(x, yb - cover - bottomDiaY / 2, z22b);
                            Point3D p14 = new Point3D(x, yb - cover - bottomDiaY / 2 - bottomLengthY, z22b);
                            Line3D l12 = new Line3D(p13, p14);
                            l12.Color = bottomColorY;
                            l12.Tag = "下端筋(Y方向)";
                            l12.Info1 = bottomBarY;
                            l12.Info2 = bottomStrengthY;
                            lines.Add(l12);
                        }
                        if (rotate != 0)
                        {
                            for (int j = 0; j < lines.Count; j++)
                            {
                                Line3D line = lines[j];
                                line.Start = ThreeD.RotateZ(line.Start, rotate);
                                line.End = ThreeD.RotateZ(line.End, rotate);
                            }
                        }
                        for (int j = 0; j < lines.Count; j++)
                        {
                            Line3D line = lines[j];
                            line.Start = new Point3D(basePoint.X + line.Sx, basePoint.Y + line.Sy, basePoint.Z + line.Sz);
                            line.End = new Point3D(basePoint.X + line.Ex, basePoint.Y + line.Ey, basePoint.Z + line.Ez);
                        }
                        if (lines.Count > 0) bar3D.Add(lines.ToArray());
                        x += bottomDistX;
                    }
                }
                if (midCount > 0)
                {
                    for (int i = 0; i < midCount; i++)
                    {
                        List<Line3D> lines = new List<Line3D>();
                        // Mid bars form the same rings as in the rectangle, at levels within h1.
                        float ztop = lowerCover + (i + 1) * midDist;
                        float zbottom = ztop - midDia;
                        Point3D p1 = new Point3D(xa + cover, ya + cover + bottomDiaY + midDia / 2, ztop);
                        Point3D p2 = new Point3D(xb - cover, ya + cover + bottomDiaY + midDia / 2, ztop);
                        Line3D l = new Line3D(p1, p2);
                        l.Color = midColor;
                        l.Tag = "横筋(X方向)";
                        l.Info1 = midBarX;
                        l.Info2 = midStrengthX;
                        lines.Add(l);
                        p1 = new Point3D(xa + cover, yb - cover - bottomDiaY - midDia / 2, ztop);
                        p2 = new Point3D(xb - cover, yb - cover - bottomDiaY - midDia / 2, ztop);
                        l = new Line3D(p1, p2);
                        l.Color = midColor;
                        l.Tag = "横筋(X方向)";
                        l.Info1 = midBarX;
                        l.Info2 = midStrengthX;
                        lines.Add(l);
                        p1 = new Point3D(xa + cover + bottomDiaX + midDia / 2, ya + cover, zbottom);
                        p2 = new Point3D(xa + cover + bottomDiaX + midDia / 2, yb - cover, zbottom);
                        l = new Line3D(p1, p2);
                        l.Color = midColor;
                        l.Tag = "横筋(Y方向)";
                        l.Info1 = midBarX;
                        l.Info2 = midStrengthX;
                        lines.Add(l);
                        p1 = new Point3D(xb - cover - bottomDiaX - midDia / 2, ya + cover, zbottom);
                        p2 = new Point3D(xb - cover - bottomDiaX - midDia / 2, yb - cover, zbottom);
                        l = new Line3D(p1, p2);
                        l.Color = midColor;
                        l.Tag = "横筋(Y方向)";
                        l.Info1 = midBarX;
                        l.Info2 = midStrengthX;
                        lines.Add(l);
                        if (rotate != 0)
                        {
                            for (int j = 0; j < lines.Count; j++)
                            {
                                Line3D line = lines[j];
                                line.Start = ThreeD.RotateZ(line.Start, rotate);
                                line.End = ThreeD.RotateZ(line.End, rotate);
                            }
                        }
                        for (int j = 0; j < lines.Count; j++)
                        {
                            Line3D line = lines[j];
                            line.Start = new Point3D(basePoint.X + line.Sx, basePoint.Y + line.Sy, basePoint.Z + line.Sz);
                            line.End = new Point3D(basePoint.X + line.Ex, basePoint.Y + line.Ey, basePoint.Z + line.Ez);
                            bar3D.Add(new Line3D[] { line });
                        }
                    }
                }
                return bar3D;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// 直角三角形基礎配筋の取得
        /// </summary>
        /// <param name="footing"></param>
        /// <returns></returns>
        private List<Line3D[]> GetBar3DofTriangle(PolygonObject footing)
        {
            try
            {
                return new List<Line3D[]>();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// 正三角形基礎配筋の取得
        /// </summary>
        /// <param name="footing"></param>
        /// <returns></returns>
        private List<Line3D[]> GetBar3DofEquiTriangle(PolygonObject footing)
        {
            try
            {
                return new List<Line3D[]>();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// 八角形基礎配筋の取得
        /// </summary>
        /// <param name="footing"></param>
        /// <returns></returns>
        private List<Line3D[]> GetBar3DofOctagon(PolygonObject footing)
        {
            try
            {
                List<Line3D[]> bar3D = new List<Line3D[]>();
                // 基準点
                float bottomLevel = Convert.ToSingle(footing.Info["BottomLevel"]);
                Point3D basePoint = new Point3D(footing.Cx, footing.Cy, bottomLevel);
                // X軸回転角(z軸周り)
                float rotate = 0;
                if (footing.Info.ContainsKey("Rotate")) rotate = Convert.ToSingle(footing.Info["Rotate"]);
                // 寸法
                float dx = m_Size.Dx;
                float dy = m_Size.Dy;
                float cx1 = m_Size.ChamferX1;
                float cy1 = m_Size.ChamferY1;
                float cx2 = m_Size.ChamferX2;
                float cy2 = m_Size.ChamferY2;
                float cx3 = m_Size.ChamferX3;
                float cy3 = m_Size.ChamferY3;
                float cx4 = m_Size.ChamferX4;
                float cy4 = m_Size.ChamferY4;
                float depth = m_Size.Depth;
                float xa = -dx / 2;
                float xb = dx / 2;
                float ya = -dy / 2;
                float yb = dy / 2;
                // かぶり
                float upperCover = m_Kt;
                float lowerCover = m_Kb;
                float cover = m_Ks;
                // 配筋
                string topBarShapeX = m_Bar.TopBarShapeX;
                string topBarShapeY = m_Bar.TopBarShapeY;
                string bottomBarShapeX = m_Bar.BottomBarShapeX;
                string bottomBarShapeY = m_Bar.BottomBarShapeY;
                string topBarX = m_Bar.TopBarX.Bar;
                string topBarY = m_Bar.TopBarY.Bar;
                string bottomBarX = m_Bar.BottomBarX.Bar;
                string bottomBarY = m_Bar.BottomBarY.Bar;
                string midBarX = m_Bar.MidBar.Bar;
                string topStrengthX = m_Bar.TopBarX.Strength;
                string topStrengthY = m_Bar.TopBarY.Strength;
                string bottomStrengthX = m_Bar.BottomBarX.Strength;
                string bottomStrengthY = m_Bar.BottomBarY.Strength;
                string midStrengthX = m_Bar.MidBar.Strength;
                float topHeightX = m_Bar.TopBarHeightX;
                float topHeightY = m_Bar.TopBarHeightY;
                float bottomHeightX = m_Bar.BottomBarHeightX;
                float bottomHeightY = m_Bar.BottomBarHeightY;
                float topLengthX = m_Bar.TopBarHookLengthX;
                float topLengthY = m_Bar.TopBarHookLengthY;
                float bottomLengthX = m_Bar.BottomBarHookLengthX;
                float bottomLengthY = m_Bar.BottomBarHookLengthY;
                int topCountX = m_Bar.TopBarX.N;
                int topCountY = m_Bar.TopBarY.N;
                int bottomCountX = m_Bar.BottomBarX.N;
                int bottomCountY = m_Bar.BottomBarY.N;
                int midCount = m_Bar.MidBar.N;
                // 径
                float topDiaX = Rcd.GetBarDiameter(topBarX, true, false);
                float topDiaY = Rcd.GetBarDiameter(topBarY, true, false);
                float bottomDiaX = Rcd.GetBarDiameter(bottomBarX, true, false);
                float bottomDiaY = Rcd.GetBarDiameter(bottomBarY, true, false);
                float midDia = Rcd.GetBarDiameter(midBarX, true, false);
                // 曲げ内半径
                float rx1 = Rcd.GetBarBendR(bottomBarX, topStrengthX);
                float rx2 = Rcd.GetBarBendR(bottomBarY, topStrengthY);
                float topDistY = (dy - 2 * cover - bottomDiaY - 2 * rx2) / (topCountX - 1);
                float topDistX = (dx - 2 * cover - bottomDiaX - 2 * rx1) / (topCountY - 1);
                float bottomDistY = (dy - 2 * cover - bottomDiaY - 2 * rx2) / (bottomCountX - 1);
                float bottomDistX = (dx - 2 * cover - bottomDiaX - 2 * rx1) / (bottomCountY - 1);
                float midDist = (depth - upperCover - lowerCover) / (midCount + 1);
                float z11 = depth - upperCover - topDiaX / 2;
                float z12 = depth - upperCover - topDiaX - topDiaY / 2;
                float z11a = z11 - topHeightX + topDiaX;
                float z12a = z12 - topHeightY + topDiaY;
                float z21 = lowerCover + bottomDiaX / 2;
                float z22 = lowerCover + bottomDiaX + bottomDiaY / 2;
                float z21a = z21 + bottomHeightX - bottomDiaX;
                float z22a = z22 + bottomHeightY - bottomDiaY;
                // 色
                Color topColorX = Rcd.GetBarColor(topBarX, false);
                Color topColorY = Rcd.GetBarColor(topBarY, false);
                Color bottomColorX = Rcd.GetBarColor(bottomBarX, false);
                Color bottomColorY = Rcd.GetBarColor(bottomBarY, false);
                Color midColor = Rcd.GetBarColor(midBarX, false);
                // These are the edges inset by the side cover. Each is trimmed below to its
                // neighbouring chamfers.
                LineObject hLineBottom = new LineObject(new PointF(-dx / 2, -dy / 2 + cover), new PointF(dx / 2, -dy / 2 + cover));
                LineObject hLineTop = new LineObject(new PointF(-dx / 2, dy / 2 - cover), new PointF(dx / 2, dy / 2 - cover));
                LineObject vLineLeft = new LineObject(new PointF(-dx / 2 + cover, -dy / 2), new PointF(-dx / 2 + cover, dy / 2));
                LineObject vLineRight = new LineObject(new PointF(dx / 2 - cover, -dy / 2), new PointF(dx / 2 - cover, dy / 2));
                LineObject line1 = null;
                LineObject line2 = null;
                LineObject line3 = null;
                LineObject line4 = null;
                // 左下カット
                if (cx1 != 0 && cy1 != 0)
                { // 外周線
                    // The chamfer line is built, moved by the cover and trimmed exactly as in the
                    // plan view, so the 3D bars match the plan clipping.
                    line1 = new LineObject(new PointF(-dx / 2 + cx1, -dy / 2), new PointF(-dx / 2, -dy / 2 + cy1));
                    if (cover != 0) line1 = line1.GetTranslated(cover);
                    PointF pt11 = line1.GetCrossPoint(hLineBottom, true);
                    PointF pt12 = line1.GetCrossPoint(vLineLeft, true);
                    line1.Start = pt11;
                    line1.End = pt12;
                    // The covered edges are also cut back to the chamfer ends, which leaves a
                    // closed inner octagon.
                    hLineBottom.Start = pt11;
                    vLineLeft.Start = pt12;
                }
                // 右下カット
                if (cx2 != 0 && cy2 != 0)
                {
                    line2 = new LineObject(new PointF(dx / 2 - cx2, -dy / 2), new PointF(dx / 2, -dy / 2 + cy2));
                    if (cover != 0) line2 = line2.GetTranslated(cover);
                    PointF pt21 = line2.GetCrossPoint(hLineBottom, true);
                    PointF pt22 = line2.GetCrossPoint(vLineRight, true);
                    line2.Start = pt21;
                    line2.End = pt22;
                    hLineBottom.End = pt21;
                    vLineRight.Start = pt22;
                }
                // 右上カット
                if (cx3 != 0 && cy3 != 0)
                {
                    line3 = new LineObject(new PointF(dx / 2 - cx3, dy / 2), new PointF(dx / 2, dy / 2 - cy3));
                    if (cover != 0) line3 = line3.GetTranslated(-cover);
                    PointF pt31 = line3.GetCrossPoint(hLineTop, true);
                    PointF pt32 = line3.GetCrossPoint(vLineRight, true);
                    line3.Start = pt31;
                    line3.End = pt32;
                    hLineTop.End = pt31;
                    vLineRight.End = pt32;
                }
                // 左上カット
                if (cx4 != 0 && cy4 != 0)
                {
                    line4 = new LineObject(new PointF(-dx / 2 + cx4, dy / 2), new PointF(-dx / 2, dy / 2 - cy4));
                    if (cover != 0) line4 = line4.GetTranslated(-cover);
                    PointF pt41 = line4.GetCrossPoint(hLineTop, true);
                    PointF pt42 = line4.GetCrossPoint(vLineLeft, true);
                    line4.Start = pt41;
                    line4.End = pt42;
                    hLineTop.Start = pt41;
                    vLineLeft.End = pt42;
                }
                if (topCountX > 0)
                {
                    // The first bar is offset as in the rectangle view.
                    float y = ya + cover + bottomDiaY / 2 + rx2;
                    // Unlike the rectangle's while loop, exactly the configured count of positions
                    // is tried.
                    for (int i = 0; i < topCountX; i++)
                    {
                        float xLeft = xa + cover;
                        float xRight = xb - cover;
                        LineObject spr = new LineObject(new PointF(-dx / 2, y), new PointF(dx / 2, y));
                        PointF ptg1 = new PointF(float.NaN, float.NaN);
                        PointF ptg2 = new PointF(float.NaN, float.NaN);
                        PointF ptg3 = new PointF(float.NaN, float.NaN);
                        PointF ptg4 = new PointF(float.NaN, float.NaN);
                        if (line1 != null) ptg1 = line1.GetCrossPoint(spr, false);
                        if (line4 != null) ptg2 = line4.GetCrossPoint(spr, false);
                        if (line2 != null) ptg3 = line2.GetCrossPoint(spr, false);
                        if (line3 != null) ptg4 = line3.GetCrossPoint(spr, false);
                        // The ends come from the chamfers, with the same priority as the plan
                        // view. An uncrossed side falls back to the side cover.
                        if (!ptg1.X.Equals(float.NaN)) xLeft = ptg1.X; else if (!ptg2.X.Equals(float.NaN)) xLeft = ptg2.X;
                        if (!ptg3.X.Equals(float.NaN)) xRight = ptg3.X; else if (!ptg4.X.Equals(float.NaN)) xRight = ptg4.X;
                        // Positions left shorter than Rcd.MinLengthBar by the chamfers produce no
                        // bar, but the position still advances.
                        if (Math.Abs(xRight - xLeft) >= Rcd.MinLengthBar)
                        {
                            List<Line3D> lines = new List<Line3D>();
                            if (topBarShapeX == "Ｃ形" && topLengthX > 0)
                            {
                                // Legs and tails are placed relative to the clipped ends, so a bar
                                // crossing a chamfer bends at the chamfer line instead of at the
                                // side face.
                                Point3D p1 = new Point3D(xLeft + topDiaX / 2 + topLengthX, y, z11a);
                                Point3D p2 = new Point3D(xLeft + topDiaX / 2, y, z11a);
                                Line3D l = new Line3D(p1, p2);
                                l.Color = topColorX;
                                l.Tag = "上端筋(X方向)";
                                l.Info1 = topBarX;
                                l.Info2 = topStrengthX;
                                lines.Add(l);
                            }
                            if ((topBarShapeX == "Ｃ形" || topBarShapeX == "コ形") && topHeightX > 0)
                            {
                                Point3D p1 = new Point3D(xLeft + topDiaX / 2, y, z11a);
                                Point3D p2 = new Point3D(xLeft + topDiaX / 2, y, z11);
                                Line3D l = new Line3D(p1, p2);
                                l.Color = topColorX;
                                l.Tag = "上端筋(X方向)";
                                l.Info1 = topBarX;
                                l.Info2 = topStrengthX;
                                lines.Add(l);
                            }
                            bool isLine = true;
                            Point3D p3 = new Point3D(xLeft + topDiaX / 2, y, z11);
                            Point3D p4 = new Point3D(xRight - topDiaX / 2, y, z11);
                            Line3D l2 = new Line3D(p3, p4);
                            l2.Color = topColorX;
                            l2.Tag = "上端筋(X方向)";
                            l2.Info1 = topBarX;
                            l2.Info2 = topStrengthX;
                            lines.Add(l2);
                            if ((topBarShapeX == "Ｃ形" || topBarShapeX == "コ形") && topHeightX > 0)
                            {
                                Point3D p5 = new Point3D(xRight - topDiaX / 2, y, z11);
                                Point3D p6 = new Point3D(xRight - topDiaX / 2, y, z11a);
                                Line3D l3 = new Line3D(p5, p6);
                                l3.Color = topColorX;
                                l3.Tag = "上端筋(X方向)";
                                l3.Info1 = topBarX;
                                l3.Info2 = topStrengthX;
                                lines.Add(l3);
                            }
                            if (topBarShapeX == "Ｃ形" && topLengthX > 0)
                            {
                                Point3D p5 = new Point3D(xRight - topDiaX / 2, y, z11a);
                                Point3D p6 = new Point3D(xRight - topDiaX / 2 - topLengthX, y, z11a);
                                Line3D l3 = new Line3D(p5, p6);
                                l3.Color = topColorX;
                                l3.Tag = "上端筋(X方向)";
                                l3.Info1 = topBarX;
                                l3.Info2 = topStrengthX;
                                lines.Add(l3);
                            }
                            if (rotate != 0)
                            {
                                for (int j = 0; j < lines.Count; j++)
                                {
                                    Line3D line = lines[j];
                                    line.Start = ThreeD.RotateZ(line.Start, rotate);
                                    line.End = ThreeD.RotateZ(line.End, rotate);
                                }
                            }
                            for (int j = 0; j < lines.Count; j++)
                            {
                                Line3D line = lines[j];
                                line.Start = new Point3D(basePoint.X + line.Sx, basePoint.Y + line.Sy, basePoint.Z + line.Sz);
                                line.End = new Point3D(basePoint.X + line.Ex, basePoint.Y + line.Ey, basePoint.Z + line.Ez);
                            }
                            if (lines.Count > 0) bar3D.Add(lines.ToArray());
                        }
                        // y advances on every pass, so dropped bars leave gaps instead of shifting
                        // the rest.
                        y += topDistY;
                    }
                }
                if (topCountY > 0)
                {
                    // Top Y bars are clipped by the lower chamfers for their lower end and the
                    // upper chamfers for their upper end.
                    float x = xa + cover + bottomDiaX / 2 + rx1;
                    for (int i = 0; i < topCountY; i++)
                    {
                        float yLower = ya + cover;
                        float yUpper = yb - cover;
                        LineObject spr = new LineObject(new PointF(x, -dy / 2), new PointF(x, dy / 2));
                        PointF ptg1 = new PointF(float.NaN, float.NaN);
                        PointF ptg2 = new PointF(float.NaN, float.NaN);
                        PointF ptg3 = new PointF(float.NaN, float.NaN);
                        PointF ptg4 = new PointF(float.NaN, float.NaN);
                        if (line1 != null) ptg1 = line1.GetCrossPoint(spr, false);
                        if (line4 != null) ptg2 = line4.GetCrossPoint(spr, false);
                        if (line2 != null) ptg3 = line2.GetCrossPoint(spr, false);
                        if (line3 != null) ptg4 = line3.GetCrossPoint(spr, false);
                        // The lower end prefers the lower-left chamfer and falls back to the
                        // lower-right, as in the plan view.
                        if (!ptg1.Y.Equals(float.NaN)) yLower = ptg1.Y; else if (!ptg3.Y.Equals(float.NaN)) yLower = ptg3.Y;
                        if (!ptg2.Y.Equals(float.NaN)) yUpper = ptg2.Y; else if (!ptg4.Y.Equals(float.NaN)) yUpper = ptg4.Y;
                        if (Math.Abs(yUpper - yLower) >= Rcd.MinLengthBar)
                        {
                            List<Line3D> lines = new List<Line3D>();
                            if (topBarShapeY == "Ｃ形" && topLengthY > 0)
                            {
                                Point3D p1 = new Point3D(x, yLower + topDiaY / 2 + topLengthY, z12a);
                                Point3D p2 = new Point3D(x, yLower + topDiaY / 2, z12a);
                                Line3D l = new Line3D(p1, p2);
                                l.Color = topColorY;
                                l.Tag = "上端筋(Y方向)";
                                l.Info1 = topBarY;
                                l.Info2 = topStrengthY;
                                lines.Add(l);
                            }
                            if ((topBarShapeY == "Ｃ形" || topBarShapeY == "コ形") && topHeightY > 0)
                            {
                                Point3D p1 = new Point3D(x, yLower + topDiaY / 2, z12a);
                                Point3D p2 = new Point3D(x, yLower + topDiaY / 2, z12);
                                Line3D l = new Line3D(p1, p2);
                                l.Color = topColorY;
                                l.Tag = "上端筋(Y方向)";
                                l.Info1 = topBarY;
                                l.Info2 = topStrengthY;
                                lines.Add(l);
                            }
                            bool isLine = true;
                            Point3D p3 = new Point3D(x, yLower + topDiaY / 2, z12);
                            Point3D p4 = new Point3D(x, yUpper - topDiaY / 2, z12);
                            Line3D l2 = new Line3D(p3, p4);
                            l2.Color = topColorY;
                            l2.Tag = "上端筋(Y方向)";
                            l2.Info1 = topBarY;
                            l2.Info2 = topStrengthY;
                            lines.Add(l2);
                            if ((topBarShapeY == "Ｃ形" || topBarShapeY == "コ形") && topHeightY > 0)
                            {
                                Point3D p5 = new Point3D(x, yUpper - topDiaY / 2, z12);
                                Point3D p6 = new Point3D(x, yUpper - topDiaY / 2, z12a);
                                Line3D l3 = new Line3D(p5, p6);
                                l3.Color = topColorY;
                                l3.Tag = "上端筋(Y方向)";
                                l3.Info1 = topBarY;
                                l3.Info2 = topStrengthY;
                                lines.Add(l3);
                            }
                            if (topBarShapeY == "Ｃ形" && topLengthY > 0)
                            {
                                Point3D p5 = new Point3D(x, yUpper - topDiaY / 2, z12a);
                                Point3D p6 = new Point3D(x, yUpper - topDiaY / 2 - topLengthY, z12a);
                                Line3D l3 = new Line3D(p5, p6);
                                l3.Color = topColorY;
                                l3.Tag = "上端筋(Y方向)";
                                l3.Info1 = topBarY;
                                l3.Info2 = topStrengthY;
                                lines.Add(l3);
                            }
                            if (rotate != 0)
                            {
                                for (int j = 0; j < lines.Count; j++)
                                {
                                    Line3D line = lines[j];
                                    line.Start = ThreeD.RotateZ(line.Start, rotate);
                                    line.End = ThreeD.RotateZ(line.End, rotate);
                                }
                            }
                            for (int j = 0; j < lines.Count; j++)
                            {
                                Line3D line = lines[j];
                                line.Start = new Point3D(basePoint.X + line.Sx, basePoint.Y + line.Sy, basePoint.Z + line.Sz);
                                line.End = new Point3D(basePoint.X + line.Ex, basePoint.Y + line.Ey, basePoint.Z + line.Ez);
                            }
                            if (lines.Count > 0) bar3D.Add(lines.ToArray());
                        }
                        x += topDistX;
                    }
                }
                if (bottomCountX > 0)
                {
                    // Bottom X bars repeat the clipping at level z21, with legs rising toward
                    // z21a.
                    float y = ya + cover + bottomDiaY / 2 + rx2;
                    for (int i = 0; i < bottomCountX; i++)
                    {
                        float xLeft = xa + cover;
                        float xRight = xb - cover;
                        LineObject spr = new LineObject(new PointF(-dx / 2, y), new PointF(dx / 2, y));
                        PointF ptg1 = new PointF(float.NaN, float.NaN);
                        PointF ptg2 = new PointF(float.NaN, float.NaN);
                        PointF ptg3 = new PointF(float.NaN, float.NaN);
                        PointF ptg4 = new PointF(float.NaN, float.NaN);
                        if (line1 != null) ptg1 = line1.GetCrossPoint(spr, false);
                        if (line4 != null) ptg2 = line4.GetCrossPoint(spr, false);
                        if (line2 != null) ptg3 = line2.GetCrossPoint(spr, false);
                        if (line3 != null) ptg4 = line3.GetCrossPoint(spr, false);
                        if (!ptg1.X.Equals(float.NaN)) xLeft = ptg1.X; else if (!ptg2.X.Equals(float.NaN)) xLeft = ptg2.X;
                        if (!ptg3.X.Equals(float.NaN)) xRight = ptg3.X; else if (!ptg4.X.Equals(float.NaN)) xRight = ptg4.X;
                        if (Math.Abs(xRight - xLeft) >= Rcd.MinLengthBar)
                        {
                            List<Line3D> lines = new List<Line3D>();
                            if (bottomBarShapeX == "Ｃ形" && bottomLengthX > 0)
                            {
                                Point3D p1 = new Point3D(xLeft + bottomDiaX / 2 + bottomLengthX, y, z21a);
                                Point3D p2 = new Point3D(xLeft + bottomDiaX / 2, y, z21a);
                                Line3D l = new Line3D(p1, p2);
                                l.Color = bottomColorX;
                                l.Tag = "下端筋(X方向)";
                                l.Info1 = bottomBarX;
                                l.Info2 = bottomStrengthX;
                                lines.Add(l);
                            }
                            if ((bottomBarShapeX == "Ｃ形" || bottomBarShapeX == "コ形") && bottomHeightX > 0)
                            {
                                Point3D p1 = new Point3D(xLeft + bottomDiaX / 2, y, z21a);
                                Point3D p2 = new Point3D(xLeft + bottomDiaX / 2, y, z21);
                                Line3D l = new Line3D(p1, p2);
                                l.Color = bottomColorX;
                                l.Tag = "下端筋(X方向)";
                                l.Info1 = bottomBarX;
                                l.Info2 = bottomStrengthX;
                                lines.Add(l);
                            }
                            bool isLine = true;
                            Point3D p3 = new Point3D(xLeft + bottomDiaX / 2, y, z21);
                            Point3D p4 = new Point3D(xRight - bottomDiaX / 2, y, z21);
                            Line3D l2 = new Line3D(p3, p4);
                            l2.Color = bottomColorX;
                            l2.Tag = "下端筋(X方向)";
                            l2.Info1 = bottomBarX;
                            l2.Info2 = bottomStrengthX;
                            lines.Add(l2);
                            if ((bottomBarShapeX == "Ｃ形" || bottomBarShapeX == "コ形") && bottomHeightX > 0)
                            {
                                Point3D p5 = new Point3D(xRight - bottomDiaX / 2, y, z21);
                                Point3D p6 = new Point3D(xRight - bottomDiaX / 2, y, z21a);
                                Line3D l3 = new Line3D(p5, p6);
                                l3.Color = bottomColorX;
                                l3.Tag = "下端筋(X方向)";
                                l3.Info1 = bottomBarX;
                                l3.Info2 = bottomStrengthX;
                                lines.Add(l3);
                            }
                            if (bottomBarShapeX == "Ｃ形" && bottomLengthX > 0)
                            {
                                Point3D p5 = new Point3D(xRight - bottomDiaX / 2, y, z21a);
                                Point3D p6 = new Point3D(xRight - bottomDiaX / 2 - bottomLengthX, y, z21a);
                                Line3D l3 = new Line3D(p5, p6);
                                l3.Color = bottomColorX;
                                l3.Tag = "下端筋(X方向)";
                                l3.Info1 = bottomBarX;
                                l3.Info2 = bottomStrengthX;
                                lines.Add(l3);
                            }
                            if (rotate != 0)
                            {
                                for (int j = 0; j < lines.Count; j++)
                                {
                                    Line3D line = lines[j];
                                    line.Start = ThreeD.RotateZ(line.Start, rotate);
                                    line.End = ThreeD.RotateZ(line.End, rotate);
                                }
                            }
                            for (int j = 0; j < lines.Count; j++)
                            {
                                Line3D line = lines[j];
                                line.Start = new Point3D(basePoint.X + line.Sx, basePoint.Y + line.Sy, basePoint.Z + line.Sz);
                                line.End = new Point3D(basePoint.X + line.Ex, basePoint.Y + line.Ey, basePoint.Z + line.Ez);
                            }
                            if (lines.Count > 0) bar3D.Add(lines.ToArray());
                        }
                        y += bottomDistY;
                    }
                }
                if (bottomCountY > 0)
                {
                    // Bottom Y bars repeat the clipping at level z22, with legs rising toward
                    // z22a.
                    float x = xa + cover + bottomDiaX / 2 + rx1;
                    for (int i = 0; i < bottomCountY; i++)
                    {
                        float yLower = ya + cover;
                        float yUpper = yb - cover;
                        LineObject spr = new LineObject(new PointF(x, -dy / 2), new PointF(x, dy / 2));
                        PointF ptg1 = new PointF(float.NaN, float.NaN);
                        PointF ptg2 = new PointF(float.NaN, float.NaN);
                        PointF ptg3 = new PointF(float.NaN, float.NaN);
                        PointF ptg4 = new PointF(float.NaN, float.NaN);
                        if (line1 != null) ptg1 = line1.GetCrossPoint(spr, false);
                        if (line4 != null) ptg2 = line4.GetCrossPoint(spr, false);
                        if (line2 != null) ptg3 = line2.GetCrossPoint(spr, false);
                        if (line3 != null) ptg4 = line3.GetCrossPoint(spr, false);
                        if (!ptg1.Y.Equals(float.NaN)) yLower = ptg1.Y; else if (!ptg3.Y.Equals(float.NaN)) yLower = ptg3.Y;
                        if (!ptg2.Y.Equals(float.NaN)) yUpper = ptg2.Y; else if (!ptg4.Y.Equals(float.NaN)) yUpper = ptg4.Y;
                        if (Math.Abs(yUpper - yLower) >= Rcd.MinLengthBar)
                        {
                            List<Line3D> lines = new List<Line3D>();
                            if (bottomBarShapeY == "Ｃ形" && bottomLengthY > 0)
                            {
                                Point3D p1 = new Point3D(x, yLower + bottomDiaY / 2 + bottomLengthY, z22a);
                                Point3D p2 = new Point3D(x, yLower + bottomDiaY / 2, z22a);
                                Line3D l = new Line3D(p1, p2);
                                l.Color = bottomColorY;
                                l.Tag = "下端筋(Y方向)";
                                l.Info1 = bottomBarY;
                                l.Info2 = bottomStrengthY;
                                lines.Add(l);
                            }
                            if ((bottomBarShapeY == "Ｃ形" || bottomBarShapeY == "コ形") && bottomHeightY > 0)
                            {
                                Point3D p1 = new Point3D(x, yLower + bottomDiaY / 2, z22a);
                                Point3D p2 = new Point3D(x, yLower + bottomDiaY / 2, z22);
                                Line3D l = new Line3D(p1, p2);
                                l.Color = bottomColorY;
                                l.Tag = "下端筋(Y方向)";
                                l.Info1 = bottomBarY;
                                l.Info2 = bottomStrengthY;
                                lines.Add(l);
                            }
                            bool isLine = true;
                            Point3D p3 = new Point3D(x, yLower + bottomDiaY / 2, z22);
                            Point3D p4 = new Point3D(x, yUpper - bottomDiaY / 2, z22);
                            Line3D l2 = new Line3D(p3, p4);
                            l2.Color = bottomColorY;
                            l2.Tag = "下端筋(Y方向)";
                            l2.Info1 = bottomBarY;
                            l2.Info2 = bottomStrengthY;
                            lines.Add(l2);
                            if ((bottomBarShapeY == "Ｃ形" || bottomBarShapeY == "コ形") && bottomHeightY > 0)
                            {
                                Point3D p5 = new Point3D(x, yUpper - bottomDiaY / 2, z22);
                                Point3D p6 = new Point3D(x, yUpper - bottomDiaY / 2, z22a);
                                Line3D l3 = new Line3D(p5, p6);
                                l3.Color = bottomColorY;
                                l3.Tag = "下端筋(Y方向)";
                                l3.Info1 = bottomBarY;
                                l3.Info2 = bottomStrengthY;
                                lines.Add(l3);
                            }
                            if (bottomBarShapeY == "Ｃ形" && bottomLengthY > 0)
                            {
                                Point3D p5 = new Point3D(x, yUpper - bottomDiaY / 2, z22a);
                                Point3D p6 = new Point3D(x, yUpper - bottomDiaY / 2 - bottomLengthY, z22a);
                                Line3D l3 = new Line3D(p5, p6);
                                l3.Color = bottomColorY;
                                l3.Tag = "下端筋(Y方向)";
                                l3.Info1 = bottomBarY;
                                l3.Info2 = bottomStrengthY;
                                lines.Add(l3);
                            }
                            if (rotate != 0)
                            {
                                for (int j = 0; j < lines.Count; j++)
                                {
                                    Line3D line = lines[j];
                                    line.Start = ThreeD.RotateZ(line.Start, rotate);
                                    line.End = ThreeD.RotateZ(line.End, rotate);
                                }
                            }
                            for (int j = 0; j < lines.Count; j++)
                            {
                                Line3D line = lines[j];
                                line.Start = new Point3D(basePoint.X + line.Sx, basePoint.Y + line.Sy, basePoint.Z + line.Sz);
                                line.End = new Point3D(basePoint.X + line.Ex, basePoint.Y + line.Ey, basePoint.Z + line.Ez);
                            }
                            if (lines.Count > 0) bar3D.Add(lines.ToArray());
                        }
                        x += bottomDistX;
                    }
                }
                return bar3D;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion
        #endregion
    }
}
