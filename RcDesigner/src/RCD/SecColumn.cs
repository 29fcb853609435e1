/*
 * Holds one reinforced-concrete column section and turns it into drawing geometry. The section
 * data are shape, size, the four covers and corner-bar settings, plus up to three BarColumn
 * arrangements. The geometry covers plan and elevation outlines, main bar positions, hoops, cross
 * ties and 3D bar lines. Each query that takes isBottom picks its arrangement the same way: m_Bar
 * while m_IsSameBarArrangement is true, otherwise m_BaseBar for the base or m_TopBar for the top.
 * Instance methods make that choice and pass the arrangement with the section fields to static
 * overloads, so the static ones also work without a SecColumn. Section coordinates are centred on
 * the origin, and the main bar points from GetMainBarPoints feed the tie, bar-list, elevation and
 * 3D builders.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;
using System.Text;
using System.Linq;
using Microsoft.VisualBasic;
using System.Collections.Generic;

namespace RCD
{
	/// <summary>
	/// 配筋断面情報を構成する最上位の要素
	/// 柱専用
	/// </summary>
	public class SecColumn
	{
		private int m_Id = 0;
		private string m_Guid = string.Empty;
		private string m_Name = string.Empty;
		private string m_Floor = string.Empty;
		/// <summary>
		/// Defaults to 主柱; CopyStb switches it to 間柱 only when the STB kind is POST.
		/// </summary>
		private string m_Kind = "主柱";
		private string m_Fc = string.Empty;
		/// <summary>
		/// Only the exact string 矩形 selects the rectangular branches; any other value, the empty
		/// default included, takes the circular branches.
		/// </summary>
		private string m_Shape = string.Empty; // "矩形" or "円形"
		/// <summary>
		/// For a circular section only Width is read as the diameter (see D). Height is still
		/// printed in SizeString and in the section strings.
		/// </summary>
		private SizeF m_Size = SizeF.Empty; // 四角形の場合
		/// <summary>
		/// The four covers are for the west, east, south and north faces. The circular branches
		/// read only the north cover m_Kn.
		/// </summary>
		private float m_Kw = 0f;
		private float m_Ke = 0f;
		private float m_Ks = 0f;
		private float m_Kn = 0f;
		/// <summary>
		/// 無 means no corner-bar grouping. CopyStb stores STB values with any DIR_ prefix removed.
		/// This value and m_Interval go to Rcd.GetColumnMainBarPoint.
		/// </summary>
		private string m_KindCorner = "無";
		/// <summary>
		/// Besides being passed to Rcd.GetColumnMainBarPoint, this value narrows which side bars
		/// may carry cross ties in GetCoreXPoints and GetCoreYPoints. Side bars closer than this to
		/// the extreme bars are excluded there.
		/// </summary>
		private float m_Interval = 0f;
		private bool m_IsSpiral = false;
		// 以下、独立柱・境界梁付きの場合
		// 段差 west side
		private float m_CSx = 0f;
		// 段差 east side
		private float m_CEx = 0f;
		// 段差 south side
		private float m_CSy = 0f;
		// 段差 north side
		private float m_CEy = 0f;
		// 小梁 間隔
		private float m_CenterInterval = 0f;
		// 柱脚柱頭で配筋が同じ場合のflag
		private bool m_IsSameBarArrangement = true;
		// 柱脚柱頭で配筋が同じ場合の配筋情報
		private BarColumn m_Bar = new BarColumn();
		// 柱脚柱頭で配筋が違う場合の柱頭情報
		private BarColumn m_TopBar = new BarColumn();
		// 柱脚柱頭で配筋が違う場合の柱脚情報
		private BarColumn m_BaseBar = new BarColumn();

		/// <summary>
		/// コンストラクター
		/// </summary>
		public SecColumn()
		{

		}
				

		#region プロパティ－

		public int Id
		{
			get { return m_Id; }
			set { m_Id = value; }
		}

		public string Guid
		{
			get { return m_Guid; }
			set { m_Guid = value; }
		}
		/// <summary>
		/// 柱通り名
		/// </summary>
		public string Name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}
		/// <summary>
		/// 柱のある階
		/// </summary>
		public string Floor
		{
			get { return m_Floor; }
			set { m_Floor = value; }
		}
		/// <summary>
		/// 柱の種類
		/// </summary>
		public string Kind
		{
			get { return m_Kind; }
			set { m_Kind = value; }
		}
		/// <summary>
		/// 設計基準強度
		/// </summary>
		public string Fc
		{
			get { return m_Fc; }
			set { m_Fc = value; }
		}
		/// <summary>
		/// 断面形状
		/// </summary>
		public string Shape
		{
			get { return m_Shape; }
			set { m_Shape = value; }
		}
		/// <summary>
		///  柱幅と柱せい
		/// </summary>
		public SizeF Size
		{
			get { return m_Size; }
			set { m_Size = value; }
		}
		/// <summary>
		///X方向＝柱幅
		/// </summary>
		public double Dx
		{
			// Dx, Dy and D only widen the float size to double. D reads Width, so a circular
			// diameter has to be stored as Width.
			get { return m_Size.Width; }
		}
		/// <summary>
		/// Y方向＝柱せい
		/// </summary>
		public double Dy
		{
			get { return m_Size.Height; }
		}
		/// <summary>
		/// 円形の場合の径
		/// </summary>
		public double D
		{
			get { return m_Size.Width; }
		}
		/// <summary>
		/// 表示用
		/// </summary>
		public string SizeString
		{
			// Prints width and height with the current culture's float formatting, for example
			// 600x800.
			get { return m_Size.Width.ToString()+ "x" + m_Size.Height.ToString(); }
		}
		/// <summary>
		/// 柱幅西側かぶり
		/// </summary>
		public float Kw
		{
			get { return m_Kw; }
			set { m_Kw = value; }
		}
		/// <summary>
		/// 柱幅東側かぶり
		/// </summary>
		public float Ke
		{
			get { return m_Ke; }
			set { m_Ke = value; }
		}
		/// <summary>
		/// 柱せい南側かぶり
		/// </summary>
		public float Ks
		{
			get { return m_Ks; }
			set { m_Ks = value; }
		}
		/// <summary>
		/// 柱せい北側かぶり
		/// </summary>
		public float Kn
		{
			get { return m_Kn; }
			set { m_Kn = value; }
		}
		/// <summary>
		/// 角筋指定
		/// </summary>
		public string KindCorner
		{
			get { return m_KindCorner; }
			set { m_KindCorner= value; }
		}
		/// <summary>
		/// 角筋間隔
		/// </summary>
		public float Interval
		{
			get { return m_Interval; }
			set { m_Interval = value; }
		}
		/// <summary>
		/// スパイラル配筋指定の場合はtrue
		/// </summary>
		public bool IsSpiral
		{
			get { return m_IsSpiral; }
			set { m_IsSpiral = value; }
		}
		/// <summary>
		/// 西側段差
		/// </summary>
		public float CSx
		{
			get { return m_CSx; }
			set { m_CSx = value; }
		}
		/// <summary>
		/// 東側段差
		/// </summary>
		public float CEx
		{
			get { return m_CEx; }
			set { m_CEx = value; }
		}
		/// <summary>
		/// 南側段差
		/// </summary>
		public float CSy
		{
			get { return m_CSy; }
			set { m_CSy = value; }
		}
		/// <summary>
		/// 北側段差
		/// </summary>
		public float CEy
		{
			get { return m_CEy; }
			set { m_CEy = value; }
		}
		/// <summary>
		/// 境界小梁間隔
		/// </summary>
		public float CenterInterval
		{
			get { return m_CenterInterval; }
			set { m_CenterInterval = value; }
		}
		/// <summary>
		/// 柱脚柱頭同じ配筋指定の場合はtrue
		/// </summary>
		public bool IsSameBarArrangement
		{
			get { return m_IsSameBarArrangement; }
			set { m_IsSameBarArrangement = value; }
		}
		/// <summary>
		/// 柱脚柱頭配筋が同じ場合の配筋情報
		/// </summary>
		public BarColumn Bar
		{
			get { return m_Bar; }
			set { m_Bar = value; }
		}
		/// <summary>
		/// 柱脚柱頭配筋が異なる場合の柱脚情報
		/// </summary>
		public BarColumn BaseBar
		{
			get { return m_BaseBar; }
			set { m_BaseBar = value; }
		}
		/// <summary>
		/// 柱脚柱頭配筋が異なる場合の柱頭情報
		/// </summary>
		public BarColumn TopBar
		{
			get { return m_TopBar; }
			set { m_TopBar = value; }
		}
		/// <summary>
		/// 主筋が指定されている場合はtrue
		/// </summary>
		public bool HasMainBar
		{
			get
			{
				// Passing true reads m_Bar, or m_BaseBar when the two ends differ; the top
				// arrangement is never looked at. A main bar with an empty name counts as no main
				// bar.
				Rebar r = this.GetMainBar(true);
				return (r.Bar != string.Empty);
			}
		}

		/// <summary>
		/// 配筋点算出用の柱脚の文字列
		/// </summary>
		public string BaseSectionString
		{
			get
			{
				// Fields are comma-joined in a fixed order. Side counts appear as X1, Y1, X2, Y2,
				// not the X1, X2, Y1, Y2 order of GetNofMainBar. Values always come from
				// m_BaseBar, even when the shared m_Bar is in use. GetElevationBars compares this
				// string with TopSectionString to tell whether both ends lay out the same.
				StringBuilder st = new StringBuilder();
				st.Append(m_Shape + ",");
				st.Append(m_Size.Width.ToString() + "x" + m_Size.Height.ToString() + ",");
				st.Append(m_BaseBar.MainBar.Bar + ",");
				st.Append(m_BaseBar.MainBar.Strength + ",");
				st.Append(m_BaseBar.NofMainX1.ToString() + ",");
				st.Append(m_BaseBar.NofMainY1.ToString() + ",");
				st.Append(m_BaseBar.NofMainX2.ToString() + ",");
				st.Append(m_BaseBar.NofMainY2.ToString() + ",");
				st.Append(m_BaseBar.BandBar.Bar + ",");
				st.Append(m_BaseBar.BandBar.Strength + ",");
				st.Append(m_BaseBar.BandShape + ",");
				st.Append(m_BaseBar.BandPitch.ToString() + ",");
				st.Append(m_KindCorner + ",");
				st.Append(m_Interval);

				return st.ToString();
			}
		}
		/// <summary>
		/// 配筋点算出用の柱頭の文字列
		/// </summary>
		public string TopSectionString
		{
			get
			{
				// Same fields and order as BaseSectionString, read from m_TopBar. Neither string
				// includes covers, cross-tie data or the shared m_Bar.
				StringBuilder st = new StringBuilder();
				st.Append(m_Shape + ",");
				st.Append(m_Size.Width.ToString() + "x" + m_Size.Height.ToString() + ",");
				st.Append(m_TopBar.MainBar.Bar + ",");
				st.Append(m_TopBar.MainBar.Strength + ",");
				st.Append(m_TopBar.NofMainX1.ToString() + ",");
				st.Append(m_TopBar.NofMainY1.ToString() + ",");
				st.Append(m_TopBar.NofMainX2.ToString() + ",");
				st.Append(m_TopBar.NofMainY2.ToString() + ",");
				st.Append(m_TopBar.BandBar.Bar + ",");
				st.Append(m_TopBar.BandBar.Strength + ",");
				st.Append(m_TopBar.BandShape + ",");
				st.Append(m_TopBar.BandPitch.ToString() + ",");
				st.Append(m_KindCorner + ",");
				st.Append(m_Interval);
				return st.ToString();
			}
		}
		
		#endregion


		#region メソッド
		/// <summary>
		/// 柱図の配筋４点
		/// </summary>
		public PointF[] GetSectionPoints(SYRALIO.PointObject column,bool add)
		{
			// Returns the plan rectangle around the column's point, starting at the min-x/min-y
			// corner and going round in order. Example: a column at (1000,2000) sized 600x800
			// gives pp[0]=(700,1600) and pp[2]=(1300,2400).
			PointF[] pp = new PointF[4];
			pp[0] = new PointF(column.X - m_Size.Width / 2, column.Y - m_Size.Height / 2);
			pp[1] = new PointF(column.X + m_Size.Width / 2, column.Y - m_Size.Height / 2);
			pp[2] = new PointF(column.X + m_Size.Width / 2, column.Y + m_Size.Height / 2);
			pp[3] = new PointF(column.X - m_Size.Width / 2, column.Y + m_Size.Height / 2);
			// Only AddNorth is tested; AddEast, AddSouth and AddWest are then read unchecked, so
			// all four keys must be present together. Example: AddWest 50 and AddNorth 100 move
			// pp[0].X to 650 and pp[2].Y to 2500 in the example above.
			if (add && column.Info.ContainsKey("AddNorth"))
			{
				// 仕口追加分を考慮した配置
				float north = System.Convert.ToSingle(column.Info["AddNorth"]);
				float east = System.Convert.ToSingle(column.Info["AddEast"]);
				float south = System.Convert.ToSingle(column.Info["AddSouth"]);
				float west = System.Convert.ToSingle(column.Info["AddWest"]);
				pp[0] = new PointF(column.X - m_Size.Width / 2 - west, column.Y - m_Size.Height / 2-south);
				pp[1] = new PointF(column.X + m_Size.Width / 2 + east, column.Y - m_Size.Height / 2-south);
				pp[2] = new PointF(column.X + m_Size.Width / 2 + east, column.Y + m_Size.Height / 2+north);
				pp[3] = new PointF(column.X - m_Size.Width / 2 - west, column.Y + m_Size.Height / 2+north);
			}
			return pp;
		}

		/// <summary>
		/// 柱見付４点
		/// </summary>
		public PointF[] GetElevationPoints(SYRALIO.PointObject column,SizeF leftCut,SizeF rightCut,bool isX,bool add)
		{
			// Builds the elevation outline: horizontal position along X (isX) or Y, against z from
			// column.Info. A leftCut or rightCut clips that top corner, which gives 4, 5 or 6
			// points. With add, the outline is widened by the joint thicknesses from the Add keys.
			float basex = column.X;
			float width = m_Size.Width;
			if (!isX)
			{
				basex = column.Y;
				width = m_Size.Height;
			}
			float zMin = 0f;
			float zMax = 0f;
			// Without SZ both levels stay 0 and the outline has zero height. When SZ is present,
			// EZ is read without a check.
			if (column.Info.ContainsKey("SZ"))
			{
				// 上下端のｚ座標
				zMin = System.Convert.ToSingle(column.Info["SZ"]);
				zMax = System.Convert.ToSingle(column.Info["EZ"]);
			}
			float leftWidth = leftCut.Width;
			float leftHeight = leftCut.Height;
			float rightWidth = rightCut.Width;
			float rightHeight = rightCut.Height;

			// 仕口追加厚さ
			float thicknessMinus = 0f; // これから引く
			float thicknessPlus = 0f; // これを足す
			// X views widen by AddWest on the minus side and AddEast on the plus side. Y views use
			// AddSouth and AddNorth. The second overload repeats this mapping through array
			// indices.
			if (add && column.Info.ContainsKey("AddNorth"))
			{
				// 仕口追加分を考慮した配置
				if (isX)
				{
					// 西側と東側
					thicknessMinus = System.Convert.ToSingle(column.Info["AddWest"]);
					thicknessPlus = System.Convert.ToSingle(column.Info["AddEast"]);
				}
				else
				{
					// 南側と北側
					thicknessMinus = System.Convert.ToSingle(column.Info["AddSouth"]);
					thicknessPlus = System.Convert.ToSingle(column.Info["AddNorth"]);
				}
			}

			// A cut equal to SizeF.Empty, that is (0,0), means that top corner is square.
			if (leftCut == SizeF.Empty && rightCut == SizeF.Empty)
			{
				PointF[] points = new PointF[4];
				points[0] = new PointF(basex - width / 2, zMin);
				points[1] = new PointF(basex + width / 2, zMin);
				points[2] = new PointF(basex + width / 2, zMax);
				points[3] = new PointF(basex - width / 2, zMax);
				// Here add applies even without Add keys; both thicknesses are then 0 and the
				// points are unchanged.
				if (add)
				{
					points[0] = new PointF(basex - width / 2-thicknessMinus, zMin);
					points[1] = new PointF(basex + width / 2+thicknessPlus, zMin);
					points[2] = new PointF(basex + width / 2+thicknessPlus, zMax);
					points[3] = new PointF(basex - width / 2 - thicknessMinus, zMax);
				}
				return points;
			}
			if (leftCut != SizeF.Empty && rightCut != SizeF.Empty)
			{
				// Example: basex 0, width 600, z from 0 to 3000, leftCut (100,150), rightCut
				// (200,100). This gives (-300,0), (300,0), (300,2900), (100,3000), (-200,3000),
				// (-300,2850).
				PointF[] points = new PointF[6];
				points[0] = new PointF(basex - width / 2, zMin);
				points[1] = new PointF(basex + width / 2, zMin);
				points[2] = new PointF(basex + width / 2, zMax-rightHeight);
				points[3] = new PointF(basex + width / 2-rightWidth, zMax);
				points[4] = new PointF(basex - width / 2+leftWidth, zMax);
				points[5] = new PointF(basex - width / 2, zMax-leftHeight);
				if (add)
				{
					// 入隅出隅あり
					SYRALIO.LineObject l1 = new SYRALIO.LineObject(points[0], points[1]);
					SYRALIO.LineObject l2 = new SYRALIO.LineObject(points[1], points[2]);
					SYRALIO.LineObject l3 = new SYRALIO.LineObject(points[2], points[3]);
					SYRALIO.LineObject l4 = new SYRALIO.LineObject(points[3], points[4]);
					SYRALIO.LineObject l5 = new SYRALIO.LineObject(points[4], points[5]);
					SYRALIO.LineObject l6 = new SYRALIO.LineObject(points[5], points[0]);
					if (thicknessPlus!=0f)
					{
						l2 = l2.GetTranslated(thicknessPlus);
						l3 = l3.GetTranslated(thicknessPlus);
					}
					if (thicknessMinus!=0f)
					{
						l5 = l5.GetTranslated(-thicknessMinus);
						l6 = l6.GetTranslated(-thicknessMinus);
					}
					// Each corner is intersected from the two lines that met there, in the same
					// order as the points, so point count and winding stay as they were.
					points[0] = l1.GetCrossPoint(l6, true);
					points[1] = l1.GetCrossPoint(l2, true);
					points[2] = l2.GetCrossPoint(l3, true);
					points[3] = l3.GetCrossPoint(l4, true);
					points[4] = l5.GetCrossPoint(l4, true);
					points[5] = l6.GetCrossPoint(l5, true);				
				}
				return points;
			}
			if (leftCut != SizeF.Empty)
			{
				// Left cut only. Example with width 600 and leftCut (100,150): (-300,0), (300,0),
				// (300,3000), (-200,3000), (-300,2850).
				PointF[] points = new PointF[5];
				points[0] = new PointF(basex - width / 2, zMin);
				points[1] = new PointF(basex + width / 2, zMin);
				points[2] = new PointF(basex + width / 2, zMax);
				points[3] = new PointF(basex - width / 2 + leftWidth, zMax);
				points[4] = new PointF(basex - width / 2, zMax - leftHeight);
				if (add)
				{
					// 左だけ入隅出隅
					SYRALIO.LineObject l1 = new SYRALIO.LineObject(points[0], points[1]);
					SYRALIO.LineObject l2 = new SYRALIO.LineObject(points[1], points[2]);
					SYRALIO.LineObject l3 = new SYRALIO.LineObject(points[2], points[3]);
					SYRALIO.LineObject l4 = new SYRALIO.LineObject(points[3], points[4]);
					SYRALIO.LineObject l5 = new SYRALIO.LineObject(points[4], points[0]);
					// With only a left cut, the right face alone takes the plus offset. The left
					// cut l4 and the left face l5 take the minus offset.
					if (thicknessPlus!=0f)
					{
						l2 = l2.GetTranslated(thicknessPlus);
					}
					if (thicknessMinus!=0f)
					{
						l4 = l4.GetTranslated(-thicknessMinus);
						l5 = l5.GetTranslated(-thicknessMinus);
					}
					points[0] = l1.GetCrossPoint(l5, true);
					points[1] = l1.GetCrossPoint(l2, true);
					points[2] = l2.GetCrossPoint(l3, true);
					points[3] = l4.GetCrossPoint(l3, true);
					points[4] = l5.GetCrossPoint(l4, true);
				}
				return points;
			}
			else
			{
				// Reached when only rightCut is set. Example with rightCut (200,100): (-300,0),
				// (300,0), (300,2900), (100,3000), (-300,3000).
				PointF[] points = new PointF[5];
				points[0] = new PointF(basex - width / 2, zMin);
				points[1] = new PointF(basex + width / 2, zMin);
				points[2] = new PointF(basex + width / 2, zMax-rightHeight);
				points[3] = new PointF(basex + width / 2-rightWidth, zMax);
				points[4] = new PointF(basex - width / 2, zMax);
				if (add)
				{
					// 右だけ入隅出隅
					SYRALIO.LineObject l1 = new SYRALIO.LineObject(points[0], points[1]);
					SYRALIO.LineObject l2 = new SYRALIO.LineObject(points[1], points[2]);
					SYRALIO.LineObject l3 = new SYRALIO.LineObject(points[2], points[3]);
					SYRALIO.LineObject l4 = new SYRALIO.LineObject(points[3], points[4]);
					SYRALIO.LineObject l5 = new SYRALIO.LineObject(points[4], points[0]);
					// The right face and the right cut move by the plus thickness; only the left
					// face l5 moves by the minus thickness.
					if (thicknessPlus!=0f)
					{
						l2 = l2.GetTranslated(thicknessPlus);
						l3 = l3.GetTranslated(thicknessPlus);
					}
					if (thicknessMinus!=0f)
						l5 = l5.GetTranslated(-thicknessMinus);
					points[0] = l1.GetCrossPoint(l5, true);
					points[1] = l1.GetCrossPoint(l2, true);
					points[2] = l2.GetCrossPoint(l3, true);
					points[3] = l3.GetCrossPoint(l4, true);
					points[4] = l5.GetCrossPoint(l4, true);
				}
				return points;			
			}
		}
		/// <summary>
		/// 柱見取図の配筋点
		/// </summary>
		public PointF[] GetElevationPoints(PointF basePoint,float bottomLevel,float topLevel,bool isX, SizeF leftCut,SizeF rightCut,float[] thicknessAdd = null)
		{
			// Same outlines as the overload above, but the levels come from bottomLevel and
			// topLevel rather than column.Info. Joint thicknesses come from thicknessAdd, read as
			// north, east, south, west at indices 0 to 3, matching the Add-key mapping above.
			float basex = basePoint.X;
			float width = m_Size.Width;
			if (!isX)
			{
				basex = basePoint.Y;
				width = m_Size.Height;
			}
			float leftWidth = leftCut.Width;
			float leftHeight = leftCut.Height;
			float rightWidth = rightCut.Width;
			float rightHeight = rightCut.Height;

			// 仕口追加厚さ
			float thicknessMinus = 0f; // これから引く
			float thicknessPlus = 0f; // これを足す
			// Any non-null array switches on the widened branches, even when all entries are 0.
			// The array needs at least four elements.
			if (thicknessAdd!=null)
			{
				// 仕口追加分を考慮した配置
				if (isX)
				{
					// 西側と東側
					thicknessMinus = thicknessAdd[3];
					thicknessPlus = thicknessAdd[1];
				}
				else
				{
					// 南側と北側
					thicknessMinus = thicknessAdd[2];
					thicknessPlus = thicknessAdd[0];
				}
			}

			if (leftCut == SizeF.Empty && rightCut == SizeF.Empty)
			{
				PointF[] points = new PointF[4];
				points[0] = new PointF(basex - width / 2, bottomLevel);
				points[1] = new PointF(basex + width / 2, bottomLevel);
				points[2] = new PointF(basex + width / 2, topLevel);
				points[3] = new PointF(basex - width / 2, topLevel);
				if (thicknessAdd!=null)
				{
					points[0] = new PointF(basex - width / 2-thicknessMinus, bottomLevel);
					points[1] = new PointF(basex + width / 2+thicknessPlus, bottomLevel);
					points[2] = new PointF(basex + width / 2+thicknessPlus, topLevel);
					points[3] = new PointF(basex - width / 2 - thicknessMinus, topLevel);
				}
				return points;
			}
			if (leftCut != SizeF.Empty && rightCut != SizeF.Empty)
			{
				PointF[] points = new PointF[6];
				points[0] = new PointF(basex - width / 2, bottomLevel);
				points[1] = new PointF(basex + width / 2, bottomLevel);
				points[2] = new PointF(basex + width / 2, topLevel-rightHeight);
				points[3] = new PointF(basex + width / 2-rightWidth, topLevel);
				points[4] = new PointF(basex - width / 2+leftWidth, topLevel);
				points[5] = new PointF(basex - width / 2, topLevel-leftHeight);
				// The widening steps mirror the first overload line for line; only the trigger
				// differs (a non-null thicknessAdd instead of add).
				if (thicknessAdd!=null)
				{
					// 入隅出隅あり
					SYRALIO.LineObject l1 = new SYRALIO.LineObject(points[0], points[1]);
					SYRALIO.LineObject l2 = new SYRALIO.LineObject(points[1], points[2]);
					SYRALIO.LineObject l3 = new SYRALIO.LineObject(points[2], points[3]);
					SYRALIO.LineObject l4 = new SYRALIO.LineObject(points[3], points[4]);
					SYRALIO.LineObject l5 = new SYRALIO.LineObject(points[4], points[5]);
					SYRALIO.LineObject l6 = new SYRALIO.LineObject(points[5], points[0]);
					if (thicknessPlus!=0f)
					{
						l2 = l2.GetTranslated(thicknessPlus);
						l3 = l3.GetTranslated(thicknessPlus);
					}
					if (thicknessMinus!=0f)
					{
						l5 = l5.GetTranslated(-thicknessMinus);
						l6 = l6.GetTranslated(-thicknessMinus);
					}
					points[0] = l1.GetCrossPoint(l6, true);
					points[1] = l1.GetCrossPoint(l2, true);
					points[2] = l2.GetCrossPoint(l3, true);
					points[3] = l3.GetCrossPoint(l4, true);
					points[4] = l5.GetCrossPoint(l4, true);
					points[5] = l6.GetCrossPoint(l5, true);				
				}
				return points;
			}
			if (leftCut != SizeF.Empty)
			{
				PointF[] points = new PointF[5];
				points[0] = new PointF(basex - width / 2, bottomLevel);
				points[1] = new PointF(basex + width / 2, bottomLevel);
				points[2] = new PointF(basex + width / 2, topLevel);
				points[3] = new PointF(basex - width / 2 + leftWidth, topLevel);
				points[4] = new PointF(basex - width / 2, topLevel-leftHeight);
				if (thicknessAdd!=null)
				{
					// 左だけ入隅出隅
					SYRALIO.LineObject l1 = new SYRALIO.LineObject(points[0], points[1]);
					SYRALIO.LineObject l2 = new SYRALIO.LineObject(points[1], points[2]);
					SYRALIO.LineObject l3 = new SYRALIO.LineObject(points[2], points[3]);
					SYRALIO.LineObject l4 = new SYRALIO.LineObject(points[3], points[4]);
					SYRALIO.LineObject l5 = new SYRALIO.LineObject(points[4], points[0]);
					if (thicknessPlus!=0f)
					{
						l2 = l2.GetTranslated(thicknessPlus);
					}
					if (thicknessMinus!=0f)
					{
						l4 = l4.GetTranslated(-thicknessMinus);
						l5 = l5.GetTranslated(-thicknessMinus);
					}
					points[0] = l1.GetCrossPoint(l5, true);
					points[1] = l1.GetCrossPoint(l2, true);
					points[2] = l2.GetCrossPoint(l3, true);
					points[3] = l4.GetCrossPoint(l3, true);
					points[4] = l5.GetCrossPoint(l4, true);
				}
				return points;
			}
			else
			{
				PointF[] points = new PointF[5];
				points[0] = new PointF(basex - width / 2, bottomLevel);
				points[1] = new PointF(basex + width / 2, bottomLevel);
				points[2] = new PointF(basex + width / 2, topLevel-rightHeight);
				points[3] = new PointF(basex + width / 2-rightWidth, topLevel);
				points[4] = new PointF(basex - width / 2, topLevel);
				if (thicknessAdd!=null)
				{
					// 右だけ入隅出隅
					SYRALIO.LineObject l1 = new SYRALIO.LineObject(points[0], points[1]);
					SYRALIO.LineObject l2 = new SYRALIO.LineObject(points[1], points[2]);
					SYRALIO.LineObject l3 = new SYRALIO.LineObject(points[2], points[3]);
					SYRALIO.LineObject l4 = new SYRALIO.LineObject(points[3], points[4]);
					SYRALIO.LineObject l5 = new SYRALIO.LineObject(points[4], points[0]);
					if (thicknessPlus!=0f)
					{
						l2 = l2.GetTranslated(thicknessPlus);
						l3 = l3.GetTranslated(thicknessPlus);
					}
					if (thicknessMinus!=0f)
						l5 = l5.GetTranslated(-thicknessMinus);
					points[0] = l1.GetCrossPoint(l5, true);
					points[1] = l1.GetCrossPoint(l2, true);
					points[2] = l2.GetCrossPoint(l3, true);
					points[3] = l3.GetCrossPoint(l4, true);
					points[4] = l5.GetCrossPoint(l4, true);
				}
				return points;			
			}
		}
		/// <summary>
		/// 断面情報を文字列スペックで取得
		/// </summary>
		public string GetSpec(bool isBottom = true)
		{
			// Builds a one-line summary, for example ：主筋<name> Nx=5 Ny=4/帯筋<name>@100. The counts,
			// bars and pitch all come from the end chosen by isBottom.
			StringBuilder st = new StringBuilder();
			Rebar main = this.GetMainBar(isBottom);
			Rebar band = this.GetBandBar(isBottom);
			int[] nof = this.GetNofMainBar(isBottom);
			float bandPitch = this.GetBandPitch(isBottom);
			// The (柱脚) or (柱頭) prefix is added only when the ends have separate arrangements.
			if (!m_IsSameBarArrangement)
			{
				if (isBottom)
					st.Append("(柱脚)");
				else
					st.Append("(柱頭)");				
			}
			st.Append("：");
			st.Append("主筋" + main.Bar);
			// nof is X1, X2, Y1, Y2, so Nx sums both X sides; X1=3 and X2=2 print Nx=5. A circular
			// section gives Nx=NofMain and Ny=0.
			st.Append(" Nx=" + (nof[0] + nof[1]).ToString());
			st.Append(" Ny=" + (nof[2] + nof[3]).ToString());
			st.Append("/帯筋" + band.Bar);
			st.Append("@" + bandPitch.ToString());
			return st.ToString();
		}

		/// <summary>
		/// 主筋
		/// </summary>
		public Rebar GetMainBar(bool isBottom = true)
		{
			// This three-way choice is repeated in each isBottom accessor below. While the flag is
			// true, isBottom is ignored and the shared m_Bar answers.
			if (m_IsSameBarArrangement)
			{
				return m_Bar.MainBar;
			}
			else
			{
				if (isBottom)
					return m_BaseBar.MainBar;
				else
					return m_TopBar.MainBar;
			}
		}

		/// <summary>
		/// 帯筋
		/// </summary>
		public Rebar GetBandBar(bool isBottom = true)
		{
			if (m_IsSameBarArrangement)
			{
				return m_Bar.BandBar;
			}
			else
			{
				if (isBottom)
					return m_BaseBar.BandBar;
				else
					return m_TopBar.BandBar;
			}
		}

		/// <summary>
		/// 中子筋
		/// </summary>
		public Rebar GetSpacingBar(bool isBottom = true)
		{
			if (m_IsSameBarArrangement)
			{
				return m_Bar.SpacingBar;
			}
			else
			{
				if (isBottom)
					return m_BaseBar.SpacingBar;
				else
					return m_TopBar.SpacingBar;
			}
		}
		/// <summary>
		/// 帯筋間隔
		/// </summary>
		public float GetBandPitch(bool isBottom = true)
		{
			// GetElevationBars draws no hoops when this pitch is 0 or less.
			float pitch = 0f;
			if (m_IsSameBarArrangement)
			{
				pitch = m_Bar.BandPitch;
			}
			else
			{
				if (isBottom)
					pitch = m_BaseBar.BandPitch;
				else
					pitch = m_TopBar.BandPitch;
			}
			return pitch;
		}
		/// <summary>
		/// 中子筋間隔
		/// </summary>
		public float GetSpacingPitch(bool isBottom = true)
		{
			float pitch = 0f;
			if (m_IsSameBarArrangement)
			{
				pitch = m_Bar.SpacingPitch;
			}
			else
			{
				if (isBottom)
					pitch = m_BaseBar.SpacingPitch;
				else
					pitch = m_TopBar.SpacingPitch;
			}
			return pitch;
		}


		/// <summary>
		/// 帯筋寸法
		/// </summary>
		public SizeF GetBandSize(bool isBottom = true)
		{
			// Computes the hoop's centre-line size: the section minus both covers on each axis and
			// one band diameter. Example: 600x800 with Kw=Ke=50, Ks=Kn=40 and d=13 gives 487x707.
			// Only the bar depends on isBottom; the covers are shared.
			Rebar bandBar = this.GetBandBar(isBottom);
			string name = bandBar.Bar;
			float d = Rcd.GetBarDiameter(name, true, false);

			float width = m_Size.Width - m_Kw - m_Ke - d;
			float height = m_Size.Height - m_Ks - m_Kn - d;
			return new SizeF(width, height);
		}
		/// <summary>
		/// 帯筋形状
		/// </summary>
		public string GetBandShape(bool isBottom = true)
		{
			// O型 is the value GetBandSingle checks before adding the hook legs.
			if (m_IsSameBarArrangement)
			{
				return m_Bar.BandShape;
			}
			else
			{
				if (isBottom)
					return m_BaseBar.BandShape;
				else
					return m_TopBar.BandShape;
			}
		}
		/// <summary>
		/// 中子筋基本形状
		/// </summary>
		public string GetCoreShape(bool isBottom = true)
		{
			if (m_IsSameBarArrangement)
			{
				// Holds the end-angle pair, such as 90,135, that GetCoreXSingle and GetCoreYSingle
				// draw for band-type ties. Any value they do not list yields no tie geometry.
				return m_Bar.CoreShape;
			}
			else
			{
				if (isBottom)
					return m_BaseBar.CoreShape;
				else
					return m_TopBar.CoreShape;
			}
		}
		/// <summary>
		/// 中子筋荷重方向形状
		/// </summary>
		public string GetSpacingShape(bool isBottom = true)
		{
			if (m_IsSameBarArrangement)
			{
				// Replaces CoreShape when the tie builders are called with isSpacing true.
				return m_Bar.SpacingShape;
			}
			else
			{
				if (isBottom)
					return m_BaseBar.SpacingShape;
				else
					return m_TopBar.SpacingShape;
			}
		}

		/// <summary>
		/// 帯筋長さ
		/// </summary>
		public float GetBandLength(bool isBottom = true)
		{
			float length = 0f;

			// Sums the lengths of the pieces that GetBandSingle returns with its default RightTop
			// hook: sides, corner arcs and any O型 hook parts, or a single circle for round
			// sections.
			ArrayList objs = this.GetBandSingle(isBottom);
			for (int i = 0; i < objs.Count; i++)
			{
				SYRALIO.LineObject l = objs[i] as SYRALIO.LineObject;
				SYRALIO.CircleObject c = objs[i] as SYRALIO.CircleObject;
				SYRALIO.ArcObject arc = objs[i] as SYRALIO.ArcObject;
				if (l != null)
				{
					length += l.GetLength();
				}
				else if (c != null)
				{
					length += c.GetLength();
				}
				else
				{
					// Anything that is neither a line nor a circle is taken to be an arc, which is
					// the only other type GetBandSingle adds.
					length += arc.GetLength();
				}
			}
			return length;
		}

		/// <summary>
		/// 中子筋長さ
		/// </summary>
		/// <param name="isSpacing">spacingの場合はtrue</param>
		/// <param name="isX">X方向荷重の場合はtrue、False=Y方向荷重</param>
		public float GetCoreLength(bool isSpacing,bool isX,bool isBottom = true)
		{
			// isAll is passed as false, so at most one tie is built and this returns the length of
			// a single tie, not the total for the section.
			float length = 0f;
			List<ArrayList> coreObjs = null;
			if (isX)
				coreObjs = this.GetCoreXSingle(isSpacing, false, isBottom);
			else
				coreObjs = this.GetCoreYSingle(isSpacing, false, isBottom);


			// Returns 0 when no tie exists, for example when the band count is 2 or less.
			if (coreObjs.Count > 0)
			{
				ArrayList objs = coreObjs[0];
				for (int i = 0; i < objs.Count; i++)
				{
					SYRALIO.LineObject l = objs[i] as SYRALIO.LineObject;
					SYRALIO.ArcObject arc = objs[i] as SYRALIO.ArcObject;
					if (l != null)
					{
						length += l.GetLength();
					}
					else
					{
						length += arc.GetLength();
					}
				}
			}
			return length;
		}

		/// <summary>
		/// 主筋本数
		/// </summary>
		/// <returns>int[4]=x1,x2,y1,y2</returns>
		public int[] GetNofMainBar(bool isBottom=true)
		{
			// Rectangular sections fill X1, X2, Y1, Y2. Other shapes put NofMain at index 0 and
			// leave the rest 0.
			int[] nofMain = new int[4];
			BarColumn bar = m_Bar;
			if (!m_IsSameBarArrangement)
			{
				if (isBottom)
					bar = m_BaseBar;
				else
					bar = m_TopBar;
			}
			if (m_Shape == "矩形")
			{
				nofMain[0] = bar.NofMainX1;
				nofMain[1] = bar.NofMainX2;
				nofMain[2] = bar.NofMainY1;
				nofMain[3] = bar.NofMainY2;
			}
			else
			{
				nofMain[0] = bar.NofMain;
			}
			return nofMain;
		}

		/// <summary>
		/// 中子筋数
		/// </summary>
		public int[] GetNofCoreBar(bool isBottom = true)
		{
			// Cross ties are the band count minus the two outer legs, clamped at 0. Example:
			// NofBandX 4 and NofBandY 2 give [2,0].
			int[] nof = new int[2];
			BarColumn bar = m_Bar;
			if (!m_IsSameBarArrangement)
			{
				if (isBottom)
					bar = m_BaseBar;
				else
					bar = m_TopBar;
			}
			if (m_Shape == "矩形")
			{
				int x = bar.NofBandX - 2;
				int y = bar.NofBandY - 2;
				if (x > 0)
					nof[0] = x;
				if (y > 0)
					nof[1] = y;
			}
			else
			{
				// A circular section has at most one tie per entry. NofBand 3 gives [1,0]; NofBand
				// 4 or more gives [1,1].
				int z = bar.NofBand - 2;
				if (z > 0)
					nof[0] = 1; 
				if (z > 1)
					nof[1] = 1; //円形は片側だけ（X方向荷重時）
			}
			return nof;
		}
		/// <summary>
		/// 中子筋数
		/// </summary>
		public int[] GetNofSpacingBar(bool isBottom = true)
		{
			// Spacing-bar counts are returned as stored, with no adjustment and for both shapes.
			int[] nof = new int[2];
			BarColumn bar = m_Bar;
			if (!m_IsSameBarArrangement)
			{
				if (isBottom)
					bar = m_BaseBar;
				else
					bar = m_TopBar;
			}
			nof[0] = bar.NofSpacingX;
			nof[1] = bar.NofSpacingY;
			return nof;
		}

		/// <summary>
		/// 柱脚柱頭で配筋が同じかどうか
		/// </summary>
		public bool IsSame()
		{
			// Compares base and top field by field, so a two-end arrangement with equal values
			// reports true. It returns true immediately while the flag is set, so the field checks
			// only run when the ends are kept separately.
			if (m_IsSameBarArrangement)
				return true;
			// 主筋
			if (m_BaseBar.MainBar.Bar != m_TopBar.MainBar.Bar)
				return false;
			if (m_BaseBar.MainBar.Strength != m_TopBar.MainBar.Strength)
				return false;
			// 帯筋
			if (m_BaseBar.BandBar.Bar != m_TopBar.BandBar.Bar)
				return false;
			if (m_BaseBar.BandBar.Strength != m_TopBar.BandBar.Strength)
				return false;
			// 中子筋
			if (m_BaseBar.SpacingBar.Bar != m_TopBar.SpacingBar.Bar)
				return false;
			if (m_BaseBar.SpacingBar.Strength != m_TopBar.SpacingBar.Strength)
				return false;
			// 帯筋間隔
			if (m_BaseBar.BandPitch != m_TopBar.BandPitch)
				return false;
			// 中子筋間隔
			if (m_BaseBar.SpacingPitch != m_TopBar.SpacingPitch)
				return false;
			// 中子筋本数
			if (m_BaseBar.NofSpacingX != m_TopBar.NofSpacingX)
				return false;
			if (m_BaseBar.NofSpacingY != m_TopBar.NofSpacingY)
				return false;
			// 主筋本数
			if (m_Shape == "矩形")
			{
				// Rectangular sections compare the four side counts and NofBandX/NofBandY. The
				// circular branch compares only NofMain and NofBand.
				if (m_BaseBar.NofMainX1 != m_TopBar.NofMainX1)
					return false;
				if (m_BaseBar.NofMainY1 != m_TopBar.NofMainY1)
					return false;
				if (m_BaseBar.NofMainX2 != m_TopBar.NofMainX2)
					return false;
				if (m_BaseBar.NofMainY2 != m_TopBar.NofMainY2)
					return false;
				if (m_BaseBar.NofBandX != m_TopBar.NofBandX)
					return false;
				if (m_BaseBar.NofBandY != m_TopBar.NofBandY)
					return false;
			}
			else
			{
				if (m_BaseBar.NofMain != m_TopBar.NofMain)
					return false;
				if (m_BaseBar.NofBand != m_TopBar.NofBand)
					return false;
			}
			// Band, core and spacing shape strings are not among the compared fields.
			return true;
		}
				
		/// <summary>
		/// 時断面が同じかどうか
		/// </summary>
		public bool IsSameSection(SecColumn cm,bool isBottom = true)
		{
			// 四角形か円かまずチェック
			if (this.Shape != cm.Shape)
				return false;
			// 寸法チェック
			if (!this.Size.Equals(cm.Size))
				return false;
			// かぶりチェック
			if (!(m_Kw == cm.m_Kw && m_Ke == cm.Ke && m_Ks == cm.Ks && m_Kn == cm.Kn))
				return false;
			// 主筋
			if (!this.GetMainBar(isBottom).Equals(cm.GetMainBar(isBottom)))
				return false;
			// 主筋本数
			if (!this.GetNofMainBar(isBottom).SequenceEqual(cm.GetNofMainBar(isBottom)))
				return false;
			// 角筋型式
			if (this.KindCorner != cm.KindCorner)
				return false;
			// 角筋間隔
			if (this.Interval != cm.Interval)
				return false;
			// Reached after shape, exact size, all four covers, main bar, main counts, corner kind
			// and interval match. Both objects are read at the same end, isBottom. Band bars,
			// pitches and ties are not compared.
			return true;
		}
		/// <summary>
		/// STBから情報変換
		/// </summary>
		public void CopyStb(SYRALIO.StbSecColumnRc c,string floorName)
		{
			// Fills every field from an STB column record. floorName is removed from the STB floor
			// text.
			m_Id = c.Id;
			m_Guid = c.Guid;
			m_Name = c.Name;
			// floorName must not be empty, since String.Replace rejects an empty search string.
			// Every occurrence is removed, not only a prefix.
			m_Floor = c.Floor.Replace(floorName, "");
			// ToUpper makes the POST test case-insensitive; every other kind becomes 主柱.
			if (c.Kind.ToUpper() != "POST")
				m_Kind = "主柱";
			else
				m_Kind ="間柱";
			m_Fc = c.Fc;
			m_Shape = c.Shape;
			m_Size = c.Size;
			m_Kw = (float)c.DepthCoverSx;
			m_Ke = (float)c.DepthCoverEx;
			m_Ks = (float)c.DepthCoverSy;
			m_Kn = (float)c.DepthCoverEy;
			m_Interval = (float)c.Interval;
			// An empty STB value keeps the current m_KindCorner, 無 on a fresh object. NONE maps to
			// 無, and any other value is stored without its DIR_ prefix.
			if (c.KindCorner != string.Empty)
			{
				if (c.KindCorner == "NONE")
				{
					m_KindCorner = "無";
				}
				else
				{
					m_KindCorner = c.KindCorner.Replace("DIR_","");
					// A corner kind with no interval gets Rcd.IntervalDefaultColumn, so the
					// corner-bar spacing is never 0 while a kind is set.
					if (m_Interval == 0f)
						m_Interval = Rcd.IntervalDefaultColumn;
				}
			}
			m_IsSpiral = c.IsSpiral;
			m_IsSameBarArrangement = c.IsSameBarArrangement;
			// Both ends are copied first, and then the flag is recomputed. An STB record that
			// lists two identical ends is therefore folded into the shared arrangement.
			if (!m_IsSameBarArrangement)
			{
				// 柱脚・柱頭を先に写してから同じかどうかを見る
				m_BaseBar.CopyStb(c.BaseBarArrangement);
				m_TopBar.CopyStb(c.TopBarArrangement);
				// IsSame must run after both copies, because it reads m_BaseBar and m_TopBar. The
				// flag is false at this point, so IsSame does the full comparison.
				m_IsSameBarArrangement = this.IsSame();
			}
			if (m_IsSameBarArrangement)
			{
				// The shared m_Bar comes from the STB shared arrangement when it names a main bar.
				// Otherwise it comes from the base arrangement, which covers records folded by the
				// step above.
				if (c.BarArrangement.MainBar.Bar != string.Empty)
					m_Bar.CopyStb(c.BarArrangement);
				else
					m_Bar.CopyStb(c.BaseBarArrangement);
			}
		}
		/// <summary>
		/// フック角度取得
		/// </summary>
		public float[] GetHookAngle(bool isBottom = true)
		{
			// Only circular sections get hook angles; rectangles return null.
			if (m_Shape == "矩形")
				return null;
			List<float> c = new List<float>();
			BarColumn bar = m_Bar;
			if (!m_IsSameBarArrangement)
			{
				if (isBottom)
					bar = m_BaseBar;
				else
					bar = m_TopBar;
			}
			int n = bar.NofMain;
			// cut is the angle between bars. The first test picks the first of 75, 60, 45, 30 that
			// is a whole multiple of cut. Example: 8 bars give cut 45 and pick 45; 12 bars give
			// cut 30 and pick 60.
			float cut = 360f / n;
			// フック１本かも
			if (75 % cut == 0)
				c.Add(75);
			else if (60 % cut == 0)
				c.Add(60);
			else if (45 % cut == 0)
				c.Add(45);
			else if (30 % cut == 0)
				c.Add(30);
			// The second test picks from 105, 120, 135, 150. 8 bars pick 135, so the result is
			// [45,135]; 12 bars give [60,120].
			if (105 % cut == 0)
				c.Add(105);
			else if (120 % cut == 0)
				c.Add(120);
			else if (135 % cut == 0)
				c.Add(135);
			else if (150 % cut == 0)
				c.Add(150);
			// When neither search matched, every bar angle in [0,90) or (90,180] is returned
			// instead. Example: 7 bars (cut about 51.4) give about 0, 51.4, 102.9 and 154.3.
			if (c.Count == 0)
			{
				for (int i = 0; i < n; i++)
				{
					float angle = i * cut;
					if (0 <= angle && angle < 90)
						c.Add(angle);
					else if (90 < angle && angle <= 180)
						c.Add(angle);
				}
			}
			return c.ToArray();

		}
		/// <summary>
		/// 主筋拘束筋配置
		/// </summary>
		public List<PointF> GetMainBarPoints(bool isBottom = true)
		{
			// Chooses the arrangement for isBottom and forwards it with this section's fields. Any
			// failure is rethrown as ApplicationException carrying only the message.
			try
			{
				BarColumn bar = m_Bar;
				if (!m_IsSameBarArrangement)
				{
					if (isBottom)
						bar = m_BaseBar;
					else
						bar = m_TopBar;
				}
				return SecColumn.GetMainBarPoints(bar, m_Shape, m_Size, m_Kn, m_Ke, m_Ks, m_Kw, m_KindCorner, m_Interval,isBottom);
			}
			catch (Exception e)
			{
				throw new System.ApplicationException(e.Message);
			}
		}
		/// <summary>
		/// 主筋拘束筋配置
		/// </summary>
		public static List<PointF> GetMainBarPoints(
			BarColumn bar, 
			string shape, SizeF size, float kn, float ke, float ks, float kw, string kindCorner, float interval, bool isBottom = true)
		{
			// Returns main bar centres in section coordinates. Rectangular sections get the four
			// corner bars here and delegate the full layout to Rcd.GetColumnMainBarPoint; circular
			// sections space NofMain bars evenly on one radius.
			try
			{
				// 主筋の制作点
				List<PointF> points = new List<PointF>();
				if (shape == "矩形")
				{
					// 矩形
					// 配筋図面のx座標においては、以下になる
					// 配筋図面のｙ座標においては、以下になる
					float leftMain = -size.Width / 2;
					float rightMain = size.Width / 2;
					float bottomMain = -size.Height / 2;
					float topMain = size.Height / 2;
					// 主筋拘束筋のフォルム
					float dMain = Rcd.GetBarDiameter(bar.MainBar.Bar);
					float dBand = Rcd.GetBarDiameter(bar.BandBar.Bar);
					float bendR = Rcd.GetBarBendR(bar.BandBar.Bar, bar.BandBar.Strength);
					// of is the centre distance between the hoop bend centre and a corner main bar
					// that rests in the bend. It equals the bend radius less half of each bar
					// diameter.
					float of = bendR - dBand / 2 - dMain / 2; // 主筋と帯筋の中心間距離
					float r45 = (float)(of * Math.Cos(45 * Math.PI / 180));
					r45 = Rcd.CeilingValue(r45);
					float r45y = r45;
					PointF[] c = new PointF[4];
					// Each corner starts at the hoop's bend centre (cover + dBand/2 + bendR in
					// from the face) and steps r45 back towards the corner. Example: width 600, kw
					// 40, dBand 13, bendR 40, dMain 25 gives of 21 and r45 about 14.85 before
					// Rcd.CeilingValue. c[0].X is then about -228.35.
					c[0] = new PointF(leftMain + kw + dBand / 2 + bendR - r45, bottomMain + ks + dBand / 2 + bendR - r45y);
					c[1] = new PointF(rightMain - ke - dBand / 2 - bendR + r45, bottomMain + ks + dBand / 2 + bendR - r45y);
					c[2] = new PointF(rightMain - ke - dBand / 2 - bendR + r45, topMain - kn - dBand / 2 - bendR + r45y);
					c[3] = new PointF(leftMain + kw + dBand / 2 + bendR - r45, topMain - kn - dBand / 2 - bendR + r45y);

					int nx1 = bar.NofMainX1;
					int ny1 = bar.NofMainY1;
					int nx2 = bar.NofMainX2;
					int ny2 = bar.NofMainY2;
					// The four corners, the four side counts, the corner kind and the interval go
					// to Rcd.GetColumnMainBarPoint, which returns the full bar list.
					points = Rcd.GetColumnMainBarPoint(bar.MainBar.Bar, c, nx1, ny1, kindCorner, interval, nx2, ny2);
				}
				else
				{
					// 円形
					float dMain = Rcd.GetBarDiameter(bar.MainBar.Bar);
					float dBand = Rcd.GetBarDiameter(bar.BandBar.Bar);
					// The radius reads only the north cover. Example: diameter 800, kn 50, dBand
					// 13, dMain 25 gives 324.5.
					float bendRBand = size.Width / 2 - kn - dBand - dMain / 2;
					int nMain = bar.NofMain;
					float cut = 360f / nMain;
					PointF center = new PointF(0f,0f);
					PointF basePoint = new PointF(bendRBand, 0f);
					for (int i = 0; i < nMain; i++)
					{
						points.Add(basePoint);
						// The first bar sits on the positive x axis at (radius,0), and each next
						// bar is rotated by cut about the origin. With 8 bars they fall every 45
						// degrees.
						basePoint = SYRALIO.DrawingPanel.GetRotatedPoint(basePoint, center, cut);
					}
				}

				return points;
			}
			catch (Exception e)
			{
				throw new System.ApplicationException(e.Message);
			}
		}

		/// <summary>
		/// 主筋上端の高さ取得
		/// </summary>
		public float GetBarTopLevel(SYRALIO.PointObject column)
		{
			// Returns the main bar length from the column bottom: EZ minus SZ, shortened by a
			// negative top anchorage value. Example: SZ 0, EZ 3500 and -50 in field 4 of FixTop
			// give 3450.
			float zMin = 0f;
			float zMax = 0f;
			if (column.Info.ContainsKey("SZ"))
			{
				// 上下端のｚ座標
				zMin = System.Convert.ToSingle(column.Info["SZ"]);
				zMax = System.Convert.ToSingle(column.Info["EZ"]);
			}
			float height = zMax - zMin;

			// 定着確認
			float fix1 = 0f;
			float fix2 = 0f;
			if (column.Info.ContainsKey("FixTop"))
			{
				// FixTop must split into exactly eight comma-separated fields; otherwise no
				// shortening is applied. Fields 4 and 5 count only if VB IsNumeric accepts them.
				string[] ss = column.Info["FixTop"].ToString().Split(',');
				if (ss.Length == 8)
				{
					if (Information.IsNumeric(ss[4]))
						fix1 = System.Convert.ToSingle(ss[4]);
					if (Information.IsNumeric(ss[5]))
						fix2 = System.Convert.ToSingle(ss[5]);

				}
			}
			// Only negative values shorten the height. Field 4 takes precedence, and field 5 is
			// used only when field 4 is not negative.
			if (fix1 < 0)
				height += fix1;
			else if (fix2 < 0)
				height += fix2;

			return height;
		}



		/// <summary>
		/// 主筋位置情報取得
		/// </summary>
		public List<SYRALIO.PointObject> GetMainBarList(bool isBottom = true)
		{
			// Chooses the arrangement for isBottom and forwards it with this section's fields to
			// the static overload.
			try
			{
				BarColumn bar = m_Bar;
				if (!m_IsSameBarArrangement)
				{
					if (isBottom)
						bar = m_BaseBar;
					else
						bar = m_TopBar;
				}
				return SecColumn.GetMainBarList(bar, m_Shape,m_Size, m_Kn, m_Ke, m_Ks, m_Kw, m_KindCorner, m_Interval,isBottom);
			}
			catch (Exception ee)
			{
				throw new System.ApplicationException(ee.Message);
			}
		}

		/// <summary>
		/// 主筋位置情報取得
		/// </summary>
		public static List<SYRALIO.PointObject> GetMainBarList(BarColumn bar,string shape,SizeF size, float kn, float ke, float ks, float kw, string kindCorner, float interval, bool isBottom = true)
		{
			try
			{
				List<SYRALIO.PointObject> objs = new List<SYRALIO.PointObject>();

				// 主筋軸記号
				float d = Rcd.GetBarDiameter(bar.MainBar.Bar);
				// Each bar becomes a filled circle of its own diameter, coloured by
				// Rcd.GetBarColor. The positions come straight from GetMainBarPoints.
				SYRALIO.PointShapeEnum shapeType = SYRALIO.PointShapeEnum.Circle;
				SizeF shapeSize = new SizeF(d, d);
				// 強度により色を換える
				Color color = Rcd.GetBarColor(bar.MainBar.Bar);

				List<PointF> pp = SecColumn.GetMainBarPoints(bar,shape,size, kn, ke, ks, kw, kindCorner, interval, isBottom);
				for (int i = 0; i < pp.Count; i++)
				{
					SYRALIO.PointObject o = new SYRALIO.PointObject(pp[i], shapeType, shapeSize);
					o.Color = color;
					o.IsFill = true;
					objs.Add(o);
				}
				return objs;
			}
			catch (Exception e)
			{
				throw new System.ApplicationException(e.Message);
			}
		}

		/// <summary>
		/// 帯筋、主筋図
		/// </summary>
		/// <param name="isX">X方向が表示幅に相当する場合はtrue</param>
		public List<SYRALIO.LineObject[]> GetElevationBars(SYRALIO.PointObject column,bool isX)
		{
			// Builds the elevation drawing as a list of line arrays. There is one array per
			// distinct main bar offset, including its anchorage legs, and then one array per hoop.
			// isX picks whether plan X or plan Y runs across the view.
			try
			{
				// 返り値
				List<SYRALIO.LineObject[]> objs = new List<SYRALIO.LineObject[]>();

				// 主筋は右と左で別になる場合がある
				List<SYRALIO.LineObject> aa = new List<SYRALIO.LineObject>();
				List<SYRALIO.LineObject> bb = new List<SYRALIO.LineObject>();
				List<Fix> fixList = new List<Fix>();

				// 見付幅と形状点と帯筋開始ｚ座標を抜いておく
				float width = column.Size.Width;
				float basex = column.X;
				float cover1 = m_Kw;
				float cover2 = m_Ke;
				if (!isX)
				{
					width = column.Size.Height;
					basex = column.Y;
					cover1 = m_Ks;
					cover2 = m_Kn;
				}

				// 柱脚のものを使えば大丈夫だろう
				Rebar mainRebar = this.GetMainBar(true);
				Rebar bandRebar = this.GetBandBar(true);
				string mainBar = mainRebar.Bar;
				string bandBar = bandRebar.Bar;
				string mainStrength = mainRebar.Strength;
				string bandStrength = bandRebar.Strength;
				float dMain = Rcd.GetBarDiameter(mainBar);
				float dBand = Rcd.GetBarDiameter(bandBar);
				// This main-bar bend radius sets the horizontal extent of the bent anchorages and
				// is also stored as each line's Width.
				float bendR = Rcd.GetBarBendR(mainBar, mainStrength);
				float pitch = GetBandPitch(true);
				bool isHighStrength = Rcd.IsHighStrengthBar(bandStrength);
				Color mainColor = Rcd.GetBarColor(mainBar);
				Color bandColor = Rcd.GetBarColor(bandBar, isHighStrength);

				// SZ and EZ are read here without a ContainsKey check, so they must exist in
				// column.Info.
				float zMin = System.Convert.ToSingle(column.Info["SZ"]);
				float zMax = System.Convert.ToSingle(column.Info["EZ"]);
				float sz = zMin;
				float ez = zMax;

				// 帯筋筋開始ｚ
				float start = 50f;
				if (column.Info.ContainsKey("BandStart"))
					start = System.Convert.ToSingle(column.Info["BandStart"]);

				// 定着確認
				if (column.Info.ContainsKey("FixTop"))
				{
					Fix fTop = new Fix();
					fTop.SetData("柱", "上端", "", column.Info["FixTop"].ToString());
					fixList.Add(fTop);
				}
				if (column.Info.ContainsKey("FixBottom"))
				{
					Fix fBottom = new Fix();
					fBottom.SetData("柱", "下端", "", column.Info["FixBottom"].ToString());
					fixList.Add(fBottom);
				}
				// Anchorages are looked up by position, 下端 for the bottom and 上端 for the top. A
				// missing key leaves that end as a plain bar end.
				Fix fi1 = fixList.Find(f => f.Position == "下端");
				Fix fi2 = fixList.Find(f => f.Position == "上端");


				// なるべく左からつくる
				if (fi1 != null)
				{
					// aa is the profile used for bars on the minus side of the view and bb for the
					// plus side. Legs are built at x=0 and moved later. 直線 only lengthens the bar
					// by A.
					if (fi1.Type == "直線")
					{
						sz -= fi1.A;
					}
					else if (fi1.Type == "外曲げ")
					{
						// 外曲げ lengthens by B and adds a horizontal leg of bendR+C pointing away
						// from the centre: towards -x in aa and +x in bb. Example: B 300, C 200,
						// bendR 50 and zMin 0 give an aa leg from (-250,-300) to (0,-300).
						sz -= fi1.B;
						PointF p1 = new PointF(-bendR - fi1.C, sz);
						PointF p2 = new PointF(0, sz);
						SYRALIO.LineObject l1 = new SYRALIO.LineObject(p1, p2);
						l1.Color = mainColor;
						l1.RealWidth = dMain;
						l1.Width = bendR;
						aa.Add(l1);
						p1 = new PointF(bendR + fi1.C, sz);
						p2 = new PointF(0, sz);
						l1 = new SYRALIO.LineObject(p1, p2);
						l1.Color = mainColor;
						l1.RealWidth = dMain;
						l1.Width = bendR;
						bb.Add(l1);
					}
					else if (fi1.Type == "内曲げ")
					{
						// 内曲げ is the mirror image: the leg of bendR+C points towards the centre,
						// +x in aa and -x in bb.
						sz -= fi1.B;
						PointF p1 = new PointF(bendR + fi1.C, sz);
						PointF p2 = new PointF(0, sz);
						SYRALIO.LineObject l1 = new SYRALIO.LineObject(p1, p2);
						l1.Color = mainColor;
						l1.RealWidth = dMain;
						l1.Width = bendR;
						aa.Add(l1);
						p1 = new PointF(-bendR - fi1.C, sz);
						p2 = new PointF(0, sz);
						l1 = new SYRALIO.LineObject(p1, p2);
						l1.Color = mainColor;
						l1.RealWidth = dMain;
						l1.Width = bendR;
						bb.Add(l1);
					}
					else if (fi1.Type == "フック")
					{
						// フック lengthens by A and bends across by B, then turns back up by B/2+C.
						// The aa legs use +B and the bb legs -B, so both hooks face the centre.
						sz -= fi1.A;
						PointF p1 = new PointF(fi1.B, sz + fi1.B / 2 + fi1.C);
						PointF p2 = new PointF(fi1.B, sz);
						SYRALIO.LineObject l1 = new SYRALIO.LineObject(p1, p2);
						l1.Color = mainColor;
						l1.RealWidth = dMain;
						l1.Width = bendR;
						aa.Add(l1);
						p1 = new PointF(fi1.B, sz);
						p2 = new PointF(0, sz);
						l1 = new SYRALIO.LineObject(p1, p2);
						l1.Color = mainColor;
						l1.RealWidth = dMain;
						l1.Width = bendR;
						aa.Add(l1);
						p1 = new PointF(-fi1.B, sz + fi1.B / 2 + fi1.C);
						p2 = new PointF(-fi1.B, sz);
						l1 = new SYRALIO.LineObject(p1, p2);
						l1.Color = mainColor;
						l1.RealWidth = dMain;
						l1.Width = bendR;
						bb.Add(l1);
						p1 = new PointF(-fi1.B, sz);
						p2 = new PointF(0, sz);
						l1 = new SYRALIO.LineObject(p1, p2);
						l1.Color = mainColor;
						l1.RealWidth = dMain;
						l1.Width = bendR;
						bb.Add(l1);
					}
				}
				if (fi2 != null)
				{
					if (fi2.Type == "直線")
					{
						// Top anchorages follow the same rules as the bottom ones, with ez raised
						// instead of sz lowered. Hook returns run downwards from the new top.
						ez += fi2.A;
					}
					else if (fi2.Type == "外曲げ")
					{
						ez += fi2.B;
						PointF p1 = new PointF(0, ez);
						PointF p2 = new PointF(-bendR - fi2.C, ez);
						SYRALIO.LineObject l1 = new SYRALIO.LineObject(p1, p2);
						l1.Color = mainColor;
						l1.RealWidth = dMain;
						l1.Width = bendR;
						aa.Add(l1);
						p1 = new PointF(0, ez);
						p2 = new PointF(bendR + fi2.C, ez);
						l1 = new SYRALIO.LineObject(p1, p2);
						l1.Color = mainColor;
						l1.RealWidth = dMain;
						l1.Width = bendR;
						bb.Add(l1);
					}
					else if (fi2.Type == "内曲げ")
					{
						ez += fi2.B;
						PointF p1 = new PointF(0, ez);
						PointF p2 = new PointF(bendR + fi2.C, ez);
						SYRALIO.LineObject l1 = new SYRALIO.LineObject(p1, p2);
						l1.Color = mainColor;
						l1.RealWidth = dMain;
						l1.Width = bendR;
						aa.Add(l1);
						p1 = new PointF(0, ez);
						p2 = new PointF(-bendR - fi2.C, ez);
						l1 = new SYRALIO.LineObject(p1, p2);
						l1.Color = mainColor;
						l1.RealWidth = dMain;
						l1.Width = bendR;
						bb.Add(l1);
					}
					else if (fi2.Type == "フック")
					{
						// A top hook runs across by B and then down by B/2+C, to +B in aa and -B
						// in bb.
						ez += fi2.A;
						PointF p1 = new PointF(0, ez);
						PointF p2 = new PointF(fi2.B, ez);
						SYRALIO.LineObject l1 = new SYRALIO.LineObject(p1, p2);
						l1.Color = mainColor;
						l1.RealWidth = dMain;
						l1.Width = bendR;
						aa.Add(l1);
						p1 = new PointF(fi2.B, ez);
						p2 = new PointF(fi2.B, ez - fi2.B / 2 - fi2.C);
						l1 = new SYRALIO.LineObject(p1, p2);
						l1.Color = mainColor;
						l1.RealWidth = dMain;
						l1.Width = bendR;
						aa.Add(l1);
						p1 = new PointF(0, ez);
						p2 = new PointF(-fi2.B, ez);
						l1 = new SYRALIO.LineObject(p1, p2);
						l1.Color = mainColor;
						l1.RealWidth = dMain;
						l1.Width = bendR;
						bb.Add(l1);
						p1 = new PointF(-fi2.B, ez);
						p2 = new PointF(-fi2.B, ez - fi2.B / 2 - fi2.C);
						l1 = new SYRALIO.LineObject(p1, p2);
						l1.Color = mainColor;
						l1.RealWidth = dMain;
						l1.Width = bendR;
						bb.Add(l1);
					}
				}


				// 主筋
				PointF point1 = new PointF(0, sz);
				// The straight bar spans the anchorage-adjusted sz to ez. bb gets a clone, so the
				// two lists can be moved independently.
				PointF point2 = new PointF(0, ez);
				SYRALIO.LineObject lSor = new SYRALIO.LineObject(point1, point2);
				lSor.Color = mainColor;
				lSor.RealWidth = dMain;
				lSor.Width = bendR;
				aa.Add(lSor);
				bb.Add(lSor.Clone());

				// 不正確な定着を排除
				aa = Rcd.GetSorted(aa, true, true);
				bb = Rcd.GetSorted(bb, true, true);

				// 同断面の場合でXとYで主筋が左右差が無いとき
				if (m_IsSameBarArrangement || this.BaseSectionString == this.TopSectionString)
				{
					// Main bar offsets are collected on the view axis with exact float equality,
					// so bars stacked behind each other are drawn once. An arrangement that
					// differs between the ends adds no main bars.
					List<float> mainValue = new List<float>();
					List<PointF> point = this.GetMainBarPoints(true);
					for (int i = 0; i < point.Count; i++)
					{
						if (isX)
						{
							if (!mainValue.Contains(point[i].X))
								mainValue.Add(point[i].X);
						}
						else
						{
							if (!mainValue.Contains(point[i].Y))
								mainValue.Add(point[i].Y);
						}
					}
					for (int i = 0; i < mainValue.Count; i++)
					{
						float m = mainValue[i];
						// Each negative offset gets a moved copy of the aa profile and each
						// positive offset a copy of bb, at basex plus the offset.
						if (m < 0)
						{
							List<SYRALIO.LineObject> l1 = new List<SYRALIO.LineObject>();
							for (int j = 0; j < aa.Count; j++)
							{
								SYRALIO.LineObject a = aa[j].Clone();
								a.Move(basex + m, 0f);
								l1.Add(a);
							}
							objs.Add(l1.ToArray());
						}
						else if (m > 0)
						{
							List<SYRALIO.LineObject> l1 = new List<SYRALIO.LineObject>();
							for (int j = 0; j < bb.Count; j++)
							{
								SYRALIO.LineObject b = bb[j].Clone();
								b.Move(basex + m, 0f);
								l1.Add(b);
							}
							objs.Add(l1.ToArray());
						}
						else
						{
							// A bar exactly on the centre line is drawn as a single straight line
							// from sz to ez, with no anchorage legs.
							PointF point11 = new PointF(basex, sz);
							PointF point21 = new PointF(basex, ez);
							SYRALIO.LineObject lAll = new SYRALIO.LineObject(point11, point21);
							lAll.Color = mainColor;
							lAll.RealWidth = dMain;
							lAll.Width = bendR;
							SYRALIO.LineObject[] b = new SYRALIO.LineObject[] { lAll };
							objs.Add(b);
						}
					}
				}
				else
				{
					List<PointF> point3 = this.GetMainBarPoints(true);
				}

				// 帯筋位置
				if (pitch > 0f)
				{
					// Hoops are spaced by pitch, starting at zMin+start and stopping before
					// zMin+GetBarTopLevel. Example: zMin 1000, start 50, pitch 100 and a 3000
					// level give 30 hoops, from 1050 to 2950 plus 1000.
					float hoopY = zMin + start;
	
					// 定着など考慮して帯筋一番上は調整する
					float hoopYLast = zMin + this.GetBarTopLevel(column);
					if (hoopYLast > zMax) //上端が下端より下に来てしまっているケースあり 201902
					{
						hoopYLast = zMax;
					}

					while (hoopY < hoopYLast)
					{
						// Each hoop runs between the two inner cover faces of the view width.
						PointF point11 = new PointF(basex - width / 2 + cover1, hoopY);
						PointF point21 = new PointF(basex + width / 2 - cover2, hoopY);
						SYRALIO.LineObject bandL = new SYRALIO.LineObject(point11, point21);
						bandL.Color = bandColor;
						bandL.RealWidth = dBand;
						SYRALIO.LineObject[] b = new SYRALIO.LineObject[] { bandL };
						objs.Add(b);
						hoopY += pitch;
					}
				}
				return objs;
			}
			catch (Exception e)
			{
				throw new System.ApplicationException(e.Message);
			}
		}

		/// <summary>
		/// 配筋立体情報を取得
		/// </summary>
		public List<SYRALIO.Line3D[]> GetLinearBar3D(SYRALIO.PointObject column)
		{
			// A shared arrangement is drawn by GetSameSectionBar3D; separate base and top
			// arrangements go to Get2SectionBar3D.
			try
			{
				// 柱
				if( m_IsSameBarArrangement)
					return GetSameSectionBar3D(column);
				// 間柱で筋かいサポートなどあってすぐ系、2断面配筋だったのころころ変わる
				return Get2SectionBar3D(column);
			}
			catch (Exception e)
			{
				throw new System.ApplicationException(e.Message);
			}
		}

		/// <summary>
		/// 同断面配筋の場合の配筋
		/// </summary>
		private List<SYRALIO.Line3D[]> GetSameSectionBar3D(SYRALIO.PointObject column)
		{
			// Builds one Line3D array per main bar, holding the bottom legs, the straight run and
			// the top legs in that order. z values are relative to the column bottom. Each line
			// carries the bar's plan point, an Angle, the tag 主筋, the bar name and the strength.
			try
			{
				// 返り値
				List<SYRALIO.Line3D[]> objs = new List<SYRALIO.Line3D[]>();

				// 上下端のｚ座標
				float zMin = 0f;
				float zMax = 0f;
				if (column.Info.ContainsKey("SZ"))
				{
					// 上下端のｚ座標
					zMin = System.Convert.ToSingle(column.Info["SZ"]);
					zMax = System.Convert.ToSingle(column.Info["EZ"]);
				}
				// szs and szz are local z values: 0 at SZ and EZ minus SZ at the top, before the
				// anchorage extensions.
				float szs = 0f; // zMinから定着分を引いた
				float szz = zMax - zMin;

				// 配筋
				Rebar r = this.GetMainBar(true);
				string bar = r.Bar;
				string strength = r.Strength;
				float d = Rcd.GetBarDiameter(bar);
				Color color = Rcd.GetBarColor(bar);
				// 配筋点
				List<PointF> pp = this.GetMainBarPoints(true);
				// The extremes of the bar points show which bars lie on the faces and corners of a
				// rectangular section.
				float xMin = float.MaxValue;
				float yMin = float.MaxValue;
				float xMax = float.MinValue;
				float yMax = float.MinValue;
				for (int i = 0; i < pp.Count; i++)
				{
					float x = pp[i].X;
					float y = pp[i].Y;
					if (x < xMin)
						xMin = x;
					if (x > xMax)
						xMax = x;
					if (y < yMin)
						yMin = y;
					if (y > yMax)
						yMax = y;
				}


				// 定着確認
				// ただし以下の前提で
				//　　断面途中では主筋定着しない
				//　　各主筋において重複する定着は起こさない。
				Fix fBottom =null;
				Fix fTop  =null;
				if (column.Info.ContainsKey("FixBottom"))
				{
					fBottom = new Fix();
					fBottom.SetData("柱", "下端", "", column.Info["FixBottom"].ToString());					
				}
				if (column.Info.ContainsKey("FixTop"))
				{
					fTop = new Fix();
					fTop.SetData("柱", "上端", "", column.Info["FixTop"].ToString());
				}

				// Only 直線, 外曲げ and フック extend the bar ends; any other type, 内曲げ included, leaves
				// them as they are.
				if (fBottom != null)
				{
					if (fBottom.Type == "直線")
						szs -= fBottom.A;
					else if (fBottom.Type == "外曲げ")
						szs -= fBottom.B;
					else if (fBottom.Type == "フック")
						szs -= fBottom.A;
				}
				if (fTop != null)
				{
					if (fTop.Type == "直線")
						szz += fTop.A;
					else if (fTop.Type == "外曲げ")
						szz += fTop.B;
					else if (fTop.Type == "フック")
						szz += fTop.A;
				}

				// Circular bars get evenly spaced angles in list order. 8 bars give 0, 45, 90 and
				// so on.
				float hookCut = 360f / pp.Count;
				for (int i = 0; i < pp.Count; i++)
				{
					List<SYRALIO.Line3D> ll = new List<SYRALIO.Line3D>();
					float x = pp[i].X;
					float y = pp[i].Y;
					float angle = 0f;
					bool isOne = false;
					// Rectangular bars get a face-normal angle: corners 225, 135, 315 and 45,
					// faces 180, 0, 270 and 90. Example: the bar at (xMin,yMin) gets 225.
					if (m_Shape == "矩形")
					{
						// 矩形断面の場合はフックする場合としない場合がある
						if (x == xMin)
						{
							if (y == yMin)
							{
								angle = 225;
							}
							else if (y == yMax)
							{
								angle = 135;
							}
							else
							{
								angle = 180;
							}
						}
						else if (x == xMax)
						{
							if (y == yMin)
							{
								angle = 315;
							}
							else if (y == yMax)
							{
								angle = 45;
							}
							else
							{
								angle = 0;
							}
						}
						else
						{
							if (y == yMin)
							{
								angle = 270f;
							}
							else if (y == yMax)
							{
								angle = 90f;
							}
							else
							{
								// A bar strictly inside the extremes on both axes gets no
								// direction, and its anchorage legs are skipped.
								isOne = true;
							}
						}
					}
					else
					{
						angle = i * hookCut;
					}
					// The legs are all built along the plan x axis; the direction is held only in
					// Angle, with Point set to the bar's plan position.
					if (fBottom != null && !isOne)
					{
						// 全ての主筋がフックする前提
						if (fBottom.Type == "外曲げ")
						{
							SYRALIO.Point3D p1 = new SYRALIO.Point3D(x + fBottom.C, y, szs,false);
							SYRALIO.Point3D p2 = new SYRALIO.Point3D(x, y, szs, false);
							SYRALIO.Line3D l = new SYRALIO.Line3D(p1, p2);
							l.Point = new PointF(x, y);
							l.Color = color;
							l.Angle = angle;
							l.Tag = "主筋";
							l.Info1 = bar;
							l.Info2 = strength;
							ll.Add(l);
						}
						else if (fBottom.Type == "フック")
						{
							// A bottom hook drops from B/2+C above szs to szs at x-B, then runs
							// back to the bar at szs.
							SYRALIO.Point3D p1 = new SYRALIO.Point3D(x - fBottom.B, y, szs + fBottom.B / 2+fBottom.C,false);
							SYRALIO.Point3D p2 = new SYRALIO.Point3D(x - fBottom.B, y, szs,false);
							SYRALIO.Line3D l = new SYRALIO.Line3D(p1, p2);
							l.Point = new PointF(x, y);
							l.Color = color;
							l.Angle = angle;
							l.Tag = "主筋";
							l.Info1 = bar;
							l.Info2 = strength;
							ll.Add(l);
							p1 = p2;
							p2 = new SYRALIO.Point3D(x, y, szs,false);
							l = new SYRALIO.Line3D(p1, p2);
							l.Point = new PointF(x, y);
							l.Color = color;
							l.Angle = angle;
							l.Tag = "主筋";
							l.Info1 = bar;
							l.Info2 = strength;
							ll.Add(l);
						}
					}
					// The straight run goes from the lowered bottom szs to the raised top szz.
					SYRALIO.Point3D p = new SYRALIO.Point3D(x, y, szs,false);
					SYRALIO.Point3D p3 = new SYRALIO.Point3D(x, y, szz,false);
					SYRALIO.Line3D l2 = new SYRALIO.Line3D(p, p3);
					l2.Point = new PointF(x, y);
					l2.Color = color;
					l2.Angle = angle;
					l2.Tag = "主筋";
					l2.Info1 = bar;
					l2.Info2 = strength;
					ll.Add(l2);
					if (fTop != null && !isOne)
					{
						// A top 外曲げ leg runs +C at szz; a top hook runs -B and then drops by
						// B/2+C.
						if (fTop.Type == "外曲げ")
						{
							SYRALIO.Point3D p1 = new SYRALIO.Point3D(x, y, szz,false);
							SYRALIO.Point3D p2 = new SYRALIO.Point3D(x + fTop.C, y, szz,false);
							SYRALIO.Line3D l = new SYRALIO.Line3D(p1, p2);
							l.Point = new PointF(x, y);
							l.Color = color;
							l.Angle = angle;
							l.Tag = "主筋";
							l.Info1 = bar;
							l.Info2 = strength;
							ll.Add(l);
						}
						if (fTop.Type == "フック")
						{
							SYRALIO.Point3D p1 = new SYRALIO.Point3D(x, y, szz,false);
							SYRALIO.Point3D p2 = new SYRALIO.Point3D(x - fTop.B, y, szz,false);
							SYRALIO.Line3D l = new SYRALIO.Line3D(p1, p2);
							l.Point = new PointF(x, y);
							l.Color = color;
							l.Angle = angle;
							l.Tag = "主筋";
							l.Info1 = bar;
							l.Info2 = strength;
							ll.Add(l);
							p1 = p2;
							p2 = new SYRALIO.Point3D(x - fTop.B, y, szz - fTop.B / 2 - fTop.C,false);
							l = new SYRALIO.Line3D(p1, p2);
							l.Point = new PointF(x, y);
							l.Color = color;
							l.Angle = angle;
							l.Tag = "主筋";
							l.Info1 = bar;
							l.Info2 = strength;
							ll.Add(l);
						}
					}
					// Each bar's lines go in as one array, in the order of the GetMainBarPoints
					// list.
					objs.Add(ll.ToArray());
				}
				return objs;
			}
			catch (Exception e)
			{
				throw new System.ApplicationException(e.Message);
			}
		}
		/// <summary>
		/// 通常の断面では無い断面有りの場合
		/// </summary>
		private List<SYRALIO.Line3D[]> Get2SectionBar3D(SYRALIO.PointObject column)
		{
			try
			{
				return new List<SYRALIO.Line3D[]>();
			}
			catch (Exception e)
			{
				throw new System.ApplicationException(e.Message);
			}
		}

		/// <summary>
		/// 帯筋の点配列取得
		/// 別に矩形を円形でも同じだが、コードを見やすくするために別にしている
		/// </summary>
		public PointF[] GetBandBarPoints(bool isBottom)
		{
			try
			{
				// Rectangular sections return the four hoop bend centres, starting bottom-left and
				// going round in order. Other shapes return four (0,0) points.
				PointF[] c = new PointF[4];
				BarColumn bar = m_Bar;
				if (!m_IsSameBarArrangement)
				{
					if (isBottom)
						bar = m_BaseBar;
					else
						bar = m_TopBar;
				}
				if (m_Shape == "矩形")
				{
					// 矩形
					// 配筋図面のx座標においては、以下になる
					float leftMain = -m_Size.Width / 2;
					float rightMain = m_Size.Width / 2;
					float bottomMain = -m_Size.Height / 2;
					float topMain = m_Size.Height / 2;
					// 主筋拘束筋のフォルム
					float dMain = Rcd.GetBarDiameter(bar.MainBar.Bar);
					float dBand = Rcd.GetBarDiameter(bar.BandBar.Bar);
					float bendR = Rcd.GetBarBendR(bar.BandBar.Bar, bar.BandBar.Strength);
					// Each centre sits cover + dBand/2 + bendR in from both faces. Example: width
					// 600, Kw 40, dBand 13, bendR 40 gives x = -213.5 for c[0].
					c[0] = new PointF(leftMain + m_Kw + dBand / 2 + bendR, bottomMain + m_Ks + dBand / 2 + bendR);
					c[1] = new PointF(rightMain - m_Ke - dBand / 2 - bendR, bottomMain + m_Ks + dBand / 2 + bendR);
					c[2] = new PointF(rightMain - m_Ke - dBand / 2 - bendR, topMain - m_Kn - dBand / 2 - bendR);
					c[3] = new PointF(leftMain + m_Kw + dBand / 2 + bendR, topMain - m_Kn - dBand / 2 - bendR);
				}
				return c;
			}
			catch (Exception e)
			{
				throw new System.ApplicationException(e.Message);
			}
		}

		/// <summary>
		/// 中子筋
		/// 工事に合わせて開始ｘ座標[0]、終了ｘ座標[1]の配列で
		/// m_Bar.CoreShapeの種類に拘らず台形になる
		/// なお、この配列には本数分の要素が必要になる。
		/// すなわち１本もない場合は配列の長さが０になる。
		/// </summary>
		/// <param name="isSpacing">spacingの場合はtrue</param>
		/// <param name="isBottom">柱脚の場合はTrue</param>
		public List<PointF[]> GetCoreXPoints(bool isSpacing, bool isBottom)
		{
			try
			{
				// Chooses the arrangement for isBottom and forwards it with this section's fields
				// to the static overload.
				BarColumn bar = m_Bar;
				if (!m_IsSameBarArrangement)
				{
					if (isBottom)
						bar = m_BaseBar;
					else
						bar = m_TopBar;
				}
				return SecColumn.GetCoreXPoints(bar, m_Shape, m_Size, m_Kn, m_Ke, m_Ks, m_Kw, m_KindCorner, m_Interval, isSpacing, isBottom);
			}
			catch (Exception e)
			{
				throw new System.ApplicationException(e.Message);
			}
		}
		/// <summary>
		/// Returns one [left end, right end] pair per X-direction tie, as arc centres for the tie
		/// bends. An empty list means no ties.
		/// </summary>
		public static List<PointF[]> GetCoreXPoints(BarColumn bar, string shape,SizeF size,float kn,float ke,float ks,float kw,string kindCorner,float interval,bool isSpacing,bool isBottom)
		{
			try
			{
				List<PointF[]> pp = new List<PointF[]>();
				float d = Rcd.GetBarDiameter(bar.MainBar.Bar);
				float dBand = Rcd.GetBarDiameter(bar.BandBar.Bar);
				float bendRBand = Rcd.GetBarBendR(bar.BandBar.Bar, bar.BandBar.Strength);

				if (shape == "矩形")
				{
					// 矩形

					// 中子筋接続部の点を取得
					int n = bar.NofBandX - 2;
					if (isSpacing)
						n = bar.NofSpacingX;

					// 主筋でyの最大・最小、xの最大・最小を取得
					float xMin = 9999f;
					float yMin = 9999f;
					float xMax = -9999f;
					float yMax = -9999f;

					// The extremes of the main bars locate the west and east faces; only bars
					// exactly on them are paired.
					List<PointF> mainPoint = SecColumn.GetMainBarPoints(bar, shape, size, kn, ke, ks, kw, kindCorner, interval, isBottom);
					for (int i = 0; i < mainPoint.Count; i++)
					{
						if (mainPoint[i].X < xMin)
							xMin = mainPoint[i].X;
						if (mainPoint[i].Y < yMin)
							yMin = mainPoint[i].Y;
						if (mainPoint[i].X > xMax)
							xMax = mainPoint[i].X;
						if (mainPoint[i].Y > yMax)
							yMax = mainPoint[i].Y;
					}
					// 左端を取得
					List<PointF> left = mainPoint.FindAll(p => p.X == xMin && p.Y > yMin + interval && p.Y < yMax - interval);
					// With fewer candidates than ties nothing is built, and the list stays empty.
					if (left.Count >= n)
					{
						SYRALIO.PointFSortComparer a = new SYRALIO.PointFSortComparer();
						a.CompareY = true;
						left.Sort(a);
						PointF[] mainL = new PointF[n];
						PointF[] mainR = new PointF[n];
						// nが奇数の場合、中間解を取る
						if (n % 2 == 1) // 奇数
						{
							// centerは配列が0から始まることも考慮する
							int center1 = n / 2;
							// Odd counts take the first ones from the start, the middle one from
							// the middle, and the rest from the end. Example: 5 candidates and n=3
							// pick left[0], left[2] and left[4].
							int center2 = left.Count / 2;
							for (int i = 0; i < n; i++)
							{
								if (i == center1)
								{
									mainL[i] = left[center2];
									// The partner is the east-face bar with exactly the same Y,
									// found by exact float equality.
									mainR[i] = mainPoint.Find(p => p.X == xMax && p.Y == mainL[i].Y);
								}
								else if (i < center1)
								{
									mainL[i] = left[i];
									mainR[i] = mainPoint.Find(p => p.X == xMax && p.Y == mainL[i].Y);
								}
								else
								{
									mainL[i] = left[left.Count - (n - i)];
									mainR[i] = mainPoint.Find(p => p.X == xMax && p.Y == mainL[i].Y);
								}
							}
						}
						else // 偶数
						{
							// Even counts take the two middle candidates for the two middle ties
							// and fill outwards from the ends. Examples: 4 candidates with n=2
							// pick left[1] and left[2]; 6 with n=4 pick left[0], left[2], left[3]
							// and left[5].
							int center1 = n / 2 - 1;
							int center2 = center1 + 1;
							int center4 = left.Count / 2 - 1;
							int center5 = center4 + 1;
							for (int i = 0; i < n; i++)
							{
								if (i == center1)
								{
									mainL[i] = left[center4];
									mainR[i] = mainPoint.Find(p => p.X == xMax && p.Y == mainL[i].Y);
								}
								else if (i == center2)
								{
									mainL[i] = left[center5];
									mainR[i] = mainPoint.Find(p => p.X == xMax && p.Y == mainL[i].Y);
								}
								else if (i < center1)
								{
									mainL[i] = left[i];
									mainR[i] = mainPoint.Find(p => p.X == xMax && p.Y == mainL[i].Y);
								}
								else
								{
									mainL[i] = left[left.Count - (n - i)];
									mainR[i] = mainPoint.Find(p => p.X == xMax && p.Y == mainL[i].Y);
								}
							}

						}
						for (int i = 0; i < n; i++)
						{
							// Each end moves inwards by half of each bar diameter and back out by
							// the band bend radius, placing the bend centre so the tie wraps the
							// main bar. Example: x -228, d 25, dBand 13, bendR 40 gives -207.
							mainL[i] = new PointF(mainL[i].X - d / 2 - dBand / 2 + bendRBand, mainL[i].Y);
							mainR[i] = new PointF(mainR[i].X + d / 2 + dBand / 2 - bendRBand, mainR[i].Y);
							pp.Add(new PointF[] { mainL[i], mainR[i] });
						}
					}
				}
				else
				{
					// 円形
					int n = bar.NofBand - 2;
					if (isSpacing)
						n = bar.NofSpacingX;
					if (n <= 0)
						return pp;
					List<PointF> mainPoint = SecColumn.GetMainBarPoints(bar, shape, size, kn, ke, ks, kw, kindCorner, interval, isBottom);
					// The tie is anchored on the bar found on the negative x axis within 0.001,
					// and mirrored to the positive side.
					PointF point0 = mainPoint.Find(p => Math.Abs(p.Y) < 0.001f && p.X < 0f);
					PointF point1 = new PointF(point0.X - d / 2 - dBand / 2 + bendRBand, 0f);
					PointF point2 = new PointF(-point0.X + d / 2 + dBand / 2 - bendRBand, 0f);
					pp.Add(new PointF[] { point1, point2 });
				}
				return pp;
			}
			catch (Exception e)
			{
				throw new System.ApplicationException(e.Message);
			}
		}
		/// <summary>
		/// 中子筋
		/// 工事に合わせてのｙ座標の配列、上が[0]、下が[1]の配列で
		/// m_Bar.CoreShapeの種類に拘らず台形になる
		/// なお、この配列には本数分の要素が必要になる。
		/// すなわち１本もない場合は配列の長さが０になる。
		/// </summary>
		/// <param name="isSpacing">spacingの場合はtrue</param>
		/// <param name="isBottom">柱脚の場合はTrue</param>
		public List<PointF[]> GetCoreYPoints(bool isSpacing, bool isBottom)
		{
			try
			{
				BarColumn bar = m_Bar;
				if (!m_IsSameBarArrangement)
				{
					if (isBottom)
						bar = m_BaseBar;
					else
						bar = m_TopBar;
				}
				return SecColumn.GetCoreYPoints(bar, m_Shape, m_Size, m_Kn, m_Ke, m_Ks, m_Kw, m_KindCorner, m_Interval, isSpacing, isBottom);
			}
			catch (Exception e)
			{
				throw new System.ApplicationException(e.Message);
			}
		}
		/// <summary>
		/// Y-direction counterpart of GetCoreXPoints. It returns one [yMin end, yMax end] pair per
		/// tie, taken from bars on the south and north faces with the same X.
		/// </summary>
		public static List<PointF[]> GetCoreYPoints(BarColumn bar, string shape, SizeF size, float kn, float ke, float ks, float kw, string kindCorner, float interval, bool isSpacing, bool isBottom)
		{
			try
			{
				List<PointF[]> pp = new List<PointF[]>();
				float d = Rcd.GetBarDiameter(bar.MainBar.Bar);
				float dBand = Rcd.GetBarDiameter(bar.BandBar.Bar);
				float bendRBand = Rcd.GetBarBendR(bar.BandBar.Bar, bar.BandBar.Strength);

				if (shape == "矩形")
				{
					// 矩形

					// 中子筋接続部の点を取得
					int n = bar.NofBandY - 2;
					if (isSpacing)
						n = bar.NofSpacingY;

					// 主筋でyの最大・最小、xの最大・最小を取得
					float xMin = 9999f;
					float yMin = 9999f;
					float xMax = -9999f;
					float yMax = -9999f;

					List<PointF> mainPoint = SecColumn.GetMainBarPoints(bar, shape, size, kn, ke, ks, kw, kindCorner, interval, isBottom);
					for (int i = 0; i < mainPoint.Count; i++)
					{
						if (mainPoint[i].X < xMin)
							xMin = mainPoint[i].X;
						if (mainPoint[i].Y < yMin)
							yMin = mainPoint[i].Y;
						if (mainPoint[i].X > xMax)
							xMax = mainPoint[i].X;
						if (mainPoint[i].Y > yMax)
							yMax = mainPoint[i].Y;
					}
					// 上端を取得
					List<PointF> top = mainPoint.FindAll(p => p.Y == yMin && p.X > xMin + interval && p.X < xMax - interval);
					if (top.Count >= n)
					{
						SYRALIO.PointFSortComparer a = new SYRALIO.PointFSortComparer();
						a.CompareY = true;
						top.Sort(a);
						PointF[] mainU = new PointF[n];
						PointF[] mainD = new PointF[n];
						// nが奇数の場合、中間解を取る
						if (n % 2 == 1) // 奇数
						{
							// centerは配列が0から始まることも考慮する
							int center1 = n / 2;
							int center2 = top.Count / 2;
							for (int i = 0; i < n; i++)
							{
								if (i == center1)
								{
									mainU[i] = top[center2];
									mainD[i] = mainPoint.Find(p => p.Y == yMax && p.X == mainU[i].X);
								}
								else if (i < center1)
								{
									mainU[i] = top[i];
									mainD[i] = mainPoint.Find(p => p.Y == yMax && p.X == mainU[i].X);
								}
								else
								{
									mainU[i] = top[top.Count - (n - i)];
									mainD[i] = mainPoint.Find(p => p.Y == yMax && p.X == mainU[i].X);
								}
							}
						}
						else // 偶数
						{
							int center1 = n / 2 - 1;
							int center2 = center1 + 1;
							int center4 = top.Count / 2 - 1;
							int center5 = center4 + 1;
							for (int i = 0; i < n; i++)
							{
								if (i == center1)
								{
									mainU[i] = top[center4];
									mainD[i] = mainPoint.Find(p => p.Y == yMax && p.X == mainU[i].X);
								}
								else if (i == center2)
								{
									mainU[i] = top[center5];
									mainD[i] = mainPoint.Find(p => p.Y == yMax && p.X == mainU[i].X);
								}
								else if (i < center1)
								{
									mainU[i] = top[i];
									mainD[i] = mainPoint.Find(p => p.Y == yMax && p.X == mainU[i].X);
								}
								else
								{
									mainU[i] = top[top.Count - (n - i)];
									mainD[i] = mainPoint.Find(p => p.Y == yMax && p.X == mainU[i].X);
								}
							}

						}
						for (int i = 0; i < n; i++)
						{
							// Ends are shifted along Y in the same way as the X version: half the
							// bar diameters inwards and the bend radius outwards.
							mainU[i] = new PointF(mainU[i].X, mainU[i].Y - d / 2 - dBand / 2+bendRBand);
							mainD[i] = new PointF(mainD[i].X, mainD[i].Y + d / 2 + dBand / 2 - bendRBand);
							pp.Add(new PointF[] { mainU[i], mainD[i] });
						}
					}
				}
				else
				{
					// 円形
					int n = bar.NofBand - 2;
					if (isSpacing)
						n = bar.NofSpacingY;
					List<PointF> mainPoint = SecColumn.GetMainBarPoints(bar, shape,  size, kn, ke, ks, kw, kindCorner, interval, isBottom);
					// A circular section anchors its single tie on the bar on the negative y axis
					// and mirrors it to the positive side.
					PointF point0 = mainPoint.Find(p => Math.Abs(p.X) < 0.001f && p.Y < 0f);
					PointF point1 = new PointF(0f, point0.Y - d / 2 - dBand / 2 + bendRBand);
					PointF point2 = new PointF(0f, -point0.Y + d / 2 + dBand / 2 - bendRBand);
					pp.Add(new PointF[] { point1, point2 });
				}

				return pp;
			}
			catch (Exception e)
			{
				throw new System.ApplicationException(e.Message);
			}
		}

		/// <summary>
		/// 点列で表した帯筋を取得
		/// 柱図を横から見たときは上、左、右、下の順
		/// objが１本のみの場合は、上のみ配列は０になる
		/// </summary>
		public ArrayList GetBandSingle(bool isBottom,string hook = "RightTop")
		{
			// Chooses the arrangement for isBottom and forwards it with this section's fields to
			// the static overload.
			try
			{
				BarColumn bar = m_Bar;
				if (!m_IsSameBarArrangement)
				{
					if (isBottom)
						bar = m_BaseBar;
					else
						bar = m_TopBar;
				}
				return SecColumn.GetBandSingle(bar, m_Shape, m_Size, m_Kn, m_Ke, m_Ks, m_Kw, isBottom, hook);
			}
			catch (Exception e)
			{
				throw new System.ApplicationException(e.Message);
			}
		}
		/// <summary>
		/// Draws one hoop in section coordinates. A rectangle gives four sides and four corner
		/// arcs, plus hook pieces for O型; a circle gives a single circle. hook picks the corner for
		/// the O型 hook: RightTop, LeftTop, LeftBottom or RightBottom.
		/// </summary>
		public static ArrayList GetBandSingle(BarColumn bar,string shape,SizeF size, float kn, float ke, float ks, float kw, bool isBottom,string hook = "RightTop")
		{
			try
			{
				// 返り値
				ArrayList objs = new ArrayList();

				if (shape == "矩形")
				{
					// 矩形
					// 配筋図面のx座標においては、以下になる
					float leftMain = -size.Width / 2;
					float rightMain = size.Width / 2;
					float bottomMain = -size.Height / 2;
					float topMain = size.Height / 2;
					// 主筋拘束筋のフォルム
					float dBandFor = Rcd.GetBarDiameter(bar.BandBar.Bar, false); // フック部分はシングルで表示
					float dBand = Rcd.GetBarDiameter(bar.BandBar.Bar);
					float bendR = Rcd.GetBarBendR(bar.BandBar.Bar, bar.BandBar.Strength);
					bool isHighStrength = Rcd.IsHighStrengthBar(bar.BandBar.Strength);
					Color bandColor = Rcd.GetBarColor(bar.BandBar.Bar, isHighStrength);
					float width1 = dBand;
					// Sides are lengthened by this amount at both ends, so they overlap the corner
					// arcs in the drawing.
					float overSize = 2; // 図面でオーバラップしておいた方がいいとこはしておくよ
					// 四辺
					PointF point1 = new PointF(leftMain + kw + dBand / 2 + bendR - overSize, topMain - kn - dBand / 2);
					PointF point2 = new PointF(rightMain - ke - dBand / 2 - bendR + overSize, topMain - kn - dBand / 2);
					SYRALIO.LineObject l1 = new SYRALIO.LineObject(point1, point2);
					l1.Color = bandColor;
					l1.RealWidth = width1;
					objs.Add(l1);
					point1 = new PointF(leftMain + kw + dBand / 2, bottomMain + ks + dBand / 2 + bendR - overSize);
					point2 = new PointF(leftMain + kw + dBand / 2, topMain - kn - dBand / 2 - bendR + overSize);
					l1 = new SYRALIO.LineObject(point1, point2);
					l1.Color = bandColor;
					l1.RealWidth = width1;
					objs.Add(l1);
					point1 = new PointF(leftMain + kw + dBand / 2 + bendR - overSize, bottomMain + ks + dBand / 2);
					point2 = new PointF(rightMain - ke - dBand / 2 - bendR + overSize, bottomMain + ks + dBand / 2);
					l1 = new SYRALIO.LineObject(point1, point2);
					l1.Color = bandColor;
					l1.RealWidth = width1;
					objs.Add(l1);
					point1 = new PointF(rightMain - ke - dBand / 2, bottomMain + ks + dBand / 2 + bendR - overSize);
					point2 = new PointF(rightMain - ke - dBand / 2, topMain - kn - dBand / 2 - bendR + overSize);
					l1 = new SYRALIO.LineObject(point1, point2);
					l1.Color = bandColor;
					l1.RealWidth = width1;
					objs.Add(l1);

					// 四辺の間
					PointF point11 = new PointF(leftMain + kw + dBand / 2 + bendR, topMain - kn - dBand / 2 - bendR);
					// Arcs are added as top-left (90-180), bottom-left (180-270), bottom-right
					// (270-360) and top-right (0-90), all centred on the bend centres.
					SYRALIO.ArcObject r1 = new SYRALIO.ArcObject(point11, bendR, 90f, 180f);
					r1.Color = bandColor;
					r1.RealWidth = width1;
					objs.Add(r1);
					point11 = new PointF(leftMain + kw + dBand / 2 + bendR, bottomMain + ks + dBand / 2 + bendR);
					r1 = new SYRALIO.ArcObject(point11, bendR, 180f, 270f);
					r1.Color = bandColor;
					r1.RealWidth = width1;
					objs.Add(r1);
					point11 = new PointF(rightMain - ke - dBand / 2 - bendR, bottomMain + ks + dBand / 2 + bendR);
					r1 = new SYRALIO.ArcObject(point11, bendR, 270f, 360f);
					r1.Color = bandColor;
					r1.RealWidth = width1;
					objs.Add(r1);
					point11 = new PointF(rightMain - ke - dBand / 2 - bendR, topMain - kn - dBand / 2 - bendR);
					r1 = new SYRALIO.ArcObject(point11, bendR, 0f, 90f);
					r1.Color = bandColor;
					r1.RealWidth = width1;
					objs.Add(r1);

					// 帯筋形状O型
					if (bar.BandShape == "O型")
					{
						// The hook legs are six times the diameter returned for false. They are
						// built at the top-right bend: one leg from the top side and one from the
						// right side.
						float hookLength = 6 * dBandFor;
						ArrayList lines = new ArrayList();
						PointF center = new PointF(rightMain - ke - dBand / 2 - bendR, topMain - kn - dBand / 2 - bendR);
						point1 = new PointF(rightMain - ke - dBand / 2 - bendR - hookLength, topMain - kn - dBand / 2);
						point2 = new PointF(rightMain - ke - dBand / 2 - bendR + overSize, topMain - kn - dBand / 2);
						l1 = new SYRALIO.LineObject(point1, point2);
						l1.Color = bandColor;
						l1.RealWidth = width1;
						// Rotating the legs by +45 and -45 degrees about the bend centre, together
						// with the 90-135 and 315-360 arcs, gives two 135-degree hooks.
						l1.Rotate(center, 45);
						lines.Add(l1);
						r1 = new SYRALIO.ArcObject(center, bendR, 90, 135);
						r1.Color = bandColor;
						r1.RealWidth = width1;
						lines.Add(r1);
						point1 = new PointF(rightMain - ke - dBand / 2, topMain - kn - dBand / 2 - bendR - hookLength);
						point2 = new PointF(rightMain - ke - dBand / 2, topMain - kn - dBand / 2 - bendR + overSize);
						l1 = new SYRALIO.LineObject(point1, point2);
						l1.Color = bandColor;
						l1.RealWidth = width1;
						l1.Rotate(center, -45);
						lines.Add(l1);
						r1 = new SYRALIO.ArcObject(center, bendR, 315, 360);
						r1.Color = bandColor;
						r1.RealWidth = width1;
						lines.Add(r1);
						// The hook is moved by mirroring about the section axes. LeftTop mirrors
						// across x=0, LeftBottom also across y=0, and RightBottom only across y=0.
						// Any other value, the default RightTop included, keeps the top-right
						// position.
						if (hook == "LeftTop" || hook == "LeftBottom")
						{
							point1 = new PointF(0, -10);
							point2 = new PointF(0, 10);
							SYRALIO.LineObject l = new SYRALIO.LineObject(point1, point2);
							for (int i = 0; i < lines.Count; i++)
							{
								SYRALIO.LineObject li = lines[i] as SYRALIO.LineObject;
								if (li != null)
								{
									li.Invert(l);
								}
								else
								{
									SYRALIO.ArcObject ar = lines[i] as SYRALIO.ArcObject;
									ar.Invert(l);
								}
							}
							if (hook == "LeftBottom")
							{
								point1 = new PointF(-10, 0);
								point2 = new PointF(10, 0);
								l = new SYRALIO.LineObject(point1, point2);
								for (int i = 0; i < lines.Count; i++)
								{
									SYRALIO.LineObject li = lines[i] as SYRALIO.LineObject;
									if (li != null)
									{
										li.Invert(l);
									}
									else
									{
										SYRALIO.ArcObject ar = lines[i] as SYRALIO.ArcObject;
										ar.Invert(l);
									}
								}
							}
						}
						else if (hook == "RightBottom")
						{
							point1 = new PointF(-10, 0);
							point2 = new PointF(10, 0);
							SYRALIO.LineObject l = new SYRALIO.LineObject(point1, point2);
							for (int i = 0; i < lines.Count; i++)
							{
								SYRALIO.LineObject li = lines[i] as SYRALIO.LineObject;
								if (li != null)
								{
									li.Invert(l);
								}
								else
								{
									SYRALIO.ArcObject ar = lines[i] as SYRALIO.ArcObject;
									ar.Invert(l);
								}
							}
						}
						objs.AddRange(lines);
					}
				}
				else
				{
					// 円形
					float d = Rcd.GetBarDiameter(bar.BandBar.Bar);
					PointF center = new PointF(0f, 0f);
					// The round hoop's centre-line radius reads only the north cover. Example:
					// diameter 800, kn 50, d 13 gives 343.5.
					float r = size.Width / 2 - kn - d / 2;
					bool isHighStrength = Rcd.IsHighStrengthBar(bar.BandBar.Strength);
					Color bandColor = Rcd.GetBarColor(bar.BandBar.Bar, isHighStrength);
					float width1 = d;
					SYRALIO.CircleObject c = new SYRALIO.CircleObject(center, r);
					c.Color = bandColor;
					c.RealWidth = width1;
					objs.Add(c);
				}

				return objs;
			}
			catch (Exception e)
			{
				throw new System.ApplicationException(e.Message);
			}
		}

		/// <summary>
		/// 中子筋
		/// 工法に合わせて、上段から下段の中子筋を線・弧の組み合わせで示す
		/// </summary>
		/// <param name="isBottom">柱脚ならtrue</param>
		/// <param name="isAll">全部作りたい場合はtrue、一本ずつの場合はfalse</param>
		public List<ArrayList> GetCoreXSingle(bool isSpacing, bool isAll, bool isBottom = true, float hookLeftRatio = 0f, float hookRightRatio = 0f)
		{
			try
			{
				// Chooses the arrangement for isBottom and forwards it with this section's fields
				// and hook ratios to the static overload.
				BarColumn bar = m_Bar;
				if (!m_IsSameBarArrangement)
				{
					if (isBottom)
						bar = m_BaseBar;
					else
						bar = m_TopBar;
				}

				return GetCoreXSingle(bar, m_Shape, m_Size, m_Kn, m_Ke, m_Ks, m_Kw, m_KindCorner, m_Interval, isSpacing, isAll, isBottom, hookLeftRatio, hookRightRatio);
			}
			catch (Exception e)
			{
				throw new System.ApplicationException(e.Message);
			}
		}
		/// <summary>
		/// Builds X-direction ties as lists of lines and arcs. Each tie has a left hook leg, a left
		/// bend, a run along p.Y-bendR, a right bend and a right hook leg. The pairs come from
		/// GetCoreXPoints; hook ratios of 0 fall back to defaults for the angle type.
		/// </summary>
		public static List<ArrayList> GetCoreXSingle(
			BarColumn bar, string shape, SizeF size,
			float kn, float ke, float ks, float kw, string kindCorner, float interval,
			bool isSpacing, bool isAll, bool isBottom = true, float hookLeftRatio = 0f, float hookRightRatio = 0f)
		{
			try
			{
				// 返り値
				List<ArrayList> objs = new List<ArrayList>();
				// 中子筋も主筋も帯筋がないことはないはず
				List<PointF[]> pp = SecColumn.GetCoreXPoints(bar, shape, size, kn, ke, ks, kw, kindCorner, interval,isSpacing, isBottom);
				if (pp.Count == 0)
					return objs;
				// The count is checked again here, and 0 or fewer ties returns the empty list.
				int n = 0;
				if (shape == "矩形")
				{
					if (!isSpacing)
						n = bar.NofBandX - 2;
					else
						n = bar.NofSpacingX;
					if (n <= 0)
						return objs;
				}
				else
				{
					if (!isSpacing)
						n = bar.NofBand - 2;
					else
						n = bar.NofSpacingX;
					if (n <= 0)
						return objs;
				}

				// 構成要素は、帯筋用のものを使う。
				string coreShape = bar.CoreShape;
				string bar1 = bar.BandBar.Bar;
				string str = bar.BandBar.Strength;
				if (isSpacing)
				{
					coreShape = bar.SpacingShape;
					bar1 = bar.SpacingBar.Bar;
					str = bar.SpacingBar.Strength;
				}
				float d = Rcd.GetBarDiameter(bar1, false);
				float dBand = Rcd.GetBarDiameter(bar1);
				float bendR = Rcd.GetBarBendR(bar1, str);
				// Hook lengths are ratios times the diameter returned for false. A zero ratio is
				// replaced inside the loop by the default for the angle type: 8d for 90, 6d for
				// 135 and 4d for 180. That value is then kept for the later ties.
				float hookLeft = hookLeftRatio * d;
				float hookRight = hookRightRatio * d;
				float cos45 = (float)(Math.Cos(45 * Math.PI / 180));
				float sin45 = cos45;
				bool isHighStrength = Rcd.IsHighStrengthBar(str);
				Color coreColor = Rcd.GetBarColor(bar1, isHighStrength);
				for (int i = 0; i < pp.Count; i++)
				{
					// 中子筋上段
					ArrayList al = new ArrayList();
					PointF p1 = pp[i][0];
					PointF p2 = pp[i][1];
					// Example for 90,135 with d 10, default hooks and bendR 30 at p1 (-200,0). The
					// left leg drops from (-230,80) to (-230,0), and the arc 180-270 leads into
					// the run at y -30.
					if (coreShape == "90,135")
					{
						if (hookLeft == 0f)
							hookLeft = 8f * d;
						if (hookRight == 0f)
							hookRight = 6f * d;
						// x方向地震時の中子筋に合わせて作る
						// u
						PointF point1 = new PointF(p1.X - bendR, p1.Y + hookLeft);
						PointF point2 = new PointF(p1.X - bendR, p1.Y);
						SYRALIO.LineObject l1 = new SYRALIO.LineObject(point1, point2);
						l1.Color = coreColor;
						l1.RealWidth = dBand;
						al.Add(l1);
						// Rup
						SYRALIO.ArcObject r1 = new SYRALIO.ArcObject(p1, bendR, 180, 270);
						r1.Color = coreColor;
						r1.RealWidth = dBand;
						al.Add(r1);
						// x距離
						point1 = new PointF(p1.X, p1.Y - bendR);
						point2 = new PointF(p2.X, p2.Y - bendR);
						l1 = new SYRALIO.LineObject(point1, point2);
						l1.Color = coreColor;
						l1.RealWidth = dBand;
						al.Add(l1);
						// Rの円弧は５度ごととしておく。
						r1 = new SYRALIO.ArcObject(p2, bendR, 270, 45);
						r1.Color = coreColor;
						r1.RealWidth = dBand;
						al.Add(r1);
						// フック
						point1 = new PointF(p2.X + bendR * sin45, p2.Y + bendR * cos45);
						point2 = new PointF(point1.X - hookRight * cos45, point1.Y + hookRight * sin45);
						l1 = new SYRALIO.LineObject(point1, point2);
						l1.Color = coreColor;
						l1.RealWidth = dBand;
						al.Add(l1);
					}
					else if (coreShape == "90,180")
					{
						if (hookLeft == 0f)
							hookLeft = 8f * d;
						if (hookRight == 0f)
							hookRight = 4f * d;
						// x方向地震時の中子筋に合わせて作る
						// u
						PointF point1 = new PointF(p1.X - bendR, p1.Y + hookLeft);
						PointF point2 = new PointF(p1.X - bendR, p1.Y);
						SYRALIO.LineObject l1 = new SYRALIO.LineObject(point1, point2);
						l1.Color = coreColor;
						l1.RealWidth = dBand;
						al.Add(l1);
						// Rup
						SYRALIO.ArcObject r1 = new SYRALIO.ArcObject(p1, bendR, 180, 270);
						r1.Color = coreColor;
						r1.RealWidth = dBand;
						al.Add(r1);
						// x距離
						point1 = new PointF(p1.X, p1.Y - bendR);
						point2 = new PointF(p2.X, p2.Y - bendR);
						l1 = new SYRALIO.LineObject(point1, point2);
						l1.Color = coreColor;
						l1.RealWidth = dBand;
						al.Add(l1);
						// Rの円弧は５度ごととしておく。
						r1 = new SYRALIO.ArcObject(p2, bendR, 270, 90);
						r1.Color = coreColor;
						r1.RealWidth = dBand;
						al.Add(r1);
						// フック
						point1 = new PointF(p2.X, p2.Y + bendR);
						point2 = new PointF(p2.X - hookRight, p2.Y + bendR);
						l1 = new SYRALIO.LineObject(point1, point2);
						l1.Color = coreColor;
						l1.RealWidth = dBand;
						al.Add(l1);
					}
					else if (coreShape == "135,135")
					{
						// A 135 start replaces the vertical leg with a 45-degree leg ending on the
						// 135-degree point of the start arc, and the arc runs 135-270.
						if (hookLeft == 0f)
							hookLeft = 6f * d;
						if (hookRight == 0f)
							hookRight = 6f * d;
						// x方向地震時の中子筋に合わせて作る
						// u
						PointF point2 = new PointF(p1.X - bendR * sin45, p1.Y + bendR * cos45);
						PointF point1 = new PointF(point2.X + hookLeft * cos45, point2.Y + hookLeft * sin45);
						SYRALIO.LineObject l1 = new SYRALIO.LineObject(point1, point2);
						l1.Color = coreColor;
						l1.RealWidth = dBand;
						al.Add(l1);
						// Rup
						SYRALIO.ArcObject r1 = new SYRALIO.ArcObject(p1, bendR, 135, 270);
						r1.Color = coreColor;
						r1.RealWidth = dBand;
						al.Add(r1);
						// x距離
						point1 = new PointF(p1.X, p1.Y - bendR);
						point2 = new PointF(p2.X, p2.Y - bendR);
						l1 = new SYRALIO.LineObject(point1, point2);
						l1.Color = coreColor;
						l1.RealWidth = dBand;
						al.Add(l1);
						// Rの円弧は５度ごととしておく。
						r1 = new SYRALIO.ArcObject(p2, bendR, 270, 45);
						r1.Color = coreColor;
						r1.RealWidth = dBand;
						al.Add(r1);
						// フック
						point1 = new PointF(p2.X + bendR * sin45, p2.Y + bendR * cos45);
						point2 = new PointF(point1.X - hookRight * cos45, point1.Y + hookRight * sin45);
						l1 = new SYRALIO.LineObject(point1, point2);
						l1.Color = coreColor;
						l1.RealWidth = dBand;
						al.Add(l1);
					}
					else if (coreShape == "135,180")
					{
						if (hookLeft == 0f)
							hookLeft = 6f * d;
						if (hookRight == 0f)
							hookRight = 4f * d;
						// x方向地震時の中子筋に合わせて作る
						// u
						PointF point2 = new PointF(p1.X - bendR * sin45, p1.Y + bendR * cos45);
						PointF point1 = new PointF(point2.X + hookLeft * cos45, point2.Y + hookLeft * sin45);
						SYRALIO.LineObject l1 = new SYRALIO.LineObject(point1, point2);
						l1.Color = coreColor;
						l1.RealWidth = dBand;
						al.Add(l1);
						// Rup
						SYRALIO.ArcObject r1 = new SYRALIO.ArcObject(p1, bendR, 135, 270);
						r1.Color = coreColor;
						r1.RealWidth = dBand;
						al.Add(r1);
						// x距離
						point1 = new PointF(p1.X, p1.Y - bendR);
						point2 = new PointF(p2.X, p2.Y - bendR);
						l1 = new SYRALIO.LineObject(point1, point2);
						l1.Color = coreColor;
						l1.RealWidth = dBand;
						al.Add(l1);
						// Rの円弧は５度ごととしておく。
						r1 = new SYRALIO.ArcObject(p2, bendR, 270, 90);
						r1.Color = coreColor;
						r1.RealWidth = dBand;
						al.Add(r1);
						// フック
						point1 = new PointF(p2.X, p2.Y + bendR);
						point2 = new PointF(p2.X - hookRight, p2.Y + bendR);
						l1 = new SYRALIO.LineObject(point1, point2);
						l1.Color = coreColor;
						l1.RealWidth = dBand;
						al.Add(l1);
					}
					else if (coreShape == "180,180")
					{
						// 180,180 wraps both bars with half-circle arcs; the start leg runs +x
						// along p1.Y+bendR.
						if (hookLeft == 0f)
							hookLeft = 4f * d;
						if (hookRight == 0f)
							hookRight = 4f * d;
						// x方向地震時の中子筋に合わせて作る
						// u
						PointF point1 = new PointF(p1.X + hookLeft, p1.Y + bendR);
						PointF point2 = new PointF(p1.X, p1.Y + bendR);
						SYRALIO.LineObject l1 = new SYRALIO.LineObject(point1, point2);
						l1.Color = coreColor;
						l1.RealWidth = dBand;
						al.Add(l1);
						// Rup
						SYRALIO.ArcObject r1 = new SYRALIO.ArcObject(p1, bendR, 90, 270);
						r1.Color = coreColor;
						r1.RealWidth = dBand;
						al.Add(r1);
						// x距離
						point1 = new PointF(p1.X, p1.Y - bendR);
						point2 = new PointF(p2.X, p2.Y - bendR);
						l1 = new SYRALIO.LineObject(point1, point2);
						l1.Color = coreColor;
						l1.RealWidth = dBand;
						al.Add(l1);
						// Rの円弧は５度ごととしておく。
						r1 = new SYRALIO.ArcObject(p2, bendR, 270, 90);
						r1.Color = coreColor;
						r1.RealWidth = dBand;
						al.Add(r1);
						// フック
						point1 = new PointF(p2.X, p2.Y + bendR);
						point2 = new PointF(p2.X - hookRight, p2.Y + bendR);
						l1 = new SYRALIO.LineObject(point1, point2);
						l1.Color = coreColor;
						l1.RealWidth = dBand;
						al.Add(l1);
					}
					// An unknown shape string leaves the list empty, and that tie is not added.
					if (al.Count > 0)
						objs.Add(al);
					// With isAll false only the first pair is processed, so the result holds at
					// most one tie.
					if (!isAll)
						return objs;
				}
				return objs;
			}
			catch (Exception e)
			{
				throw new System.ApplicationException(e.Message);
			}
		}
		/// <summary>
		/// 中子筋
		/// 工法に合わせて、上段から下段の中子筋を線・弧の組み合わせで示す
		/// </summary>
		/// <param name="isBottom">柱脚ならtrue</param>
		/// <param name="isAll">全部作りたい場合はtrue、一本ずつの場合はfalse</param>
		public List<ArrayList> GetCoreYSingle(bool isSpacing, bool isAll, bool isBottom = true, float hookLeftRatio = 0f, float hookRightRatio = 0f)
		{
			try
			{
				BarColumn bar = m_Bar;
				if (!m_IsSameBarArrangement)
				{
					if (isBottom)
						bar = m_BaseBar;
					else
						bar = m_TopBar;
				}

				return SecColumn.GetCoreYSingle(bar, m_Shape, m_Size, m_Kn, m_Ke, m_Ks, m_Kw, m_KindCorner, m_Interval, isSpacing, isAll, isBottom, hookLeftRatio, hookRightRatio);
			}
			catch (Exception e)
			{
				throw new System.ApplicationException(e.Message);
			}
		}
		/// <summary>
		/// Y-direction counterpart of the X builder. The run follows x = p.X-bendR from the yMin
		/// end to the yMax end, and the hooks are turned to match. Counts, sources and default hook
		/// lengths follow the same rules.
		/// </summary>
		public static List<ArrayList> GetCoreYSingle(
			BarColumn bar, string shape, SizeF size,
			float kn, float ke, float ks, float kw, string kindCorner, float interval,
			bool isSpacing, bool isAll, bool isBottom = true, float hookLeftRatio = 0f, float hookRightRatio = 0f)
		{
			try
			{
				// 返り値
				List<ArrayList> objs = new List<ArrayList>();
				// 中子筋も主筋も帯筋がないことはないはず
				List<PointF[]> pp = SecColumn.GetCoreYPoints(bar, shape, size, kn, ke, ks, kw, kindCorner, interval, isSpacing, isBottom);
				if (pp.Count == 0)
					return objs;
				int n = 0;
				if (shape == "矩形")
				{
					if (!isSpacing)
						n = bar.NofBandY - 2;
					else
						n = bar.NofSpacingY;
				}
				else
				{
					if (!isSpacing)
						n = bar.NofBand - 2;
					else
						n = bar.NofSpacingY;
				}
				if (n <= 0)
					return objs;
				// 構成要素は、帯筋用のものを使う。
				string coreShape = bar.CoreShape;
				string bar1 = bar.BandBar.Bar;
				string str = bar.BandBar.Strength;
				if (isSpacing)
				{
					coreShape = bar.SpacingShape;
					bar1 = bar.SpacingBar.Bar;
					str = bar.SpacingBar.Strength;
				}
				float d = Rcd.GetBarDiameter(bar1, false);
				float dBand = Rcd.GetBarDiameter(bar1);
				float bendR = Rcd.GetBarBendR(bar1, str);
				float hookLeft = hookLeftRatio * d;
				float hookRight = hookRightRatio * d;
				float cos45 = (float)(Math.Cos(45 * Math.PI / 180));
				float sin45 = cos45;
				bool isHighStrength = Rcd.IsHighStrengthBar(str);
				Color coreColor = Rcd.GetBarColor(bar1, isHighStrength);
				for (int i = 0; i < pp.Count; i++)
				{
					// 中子筋上段
					ArrayList al = new ArrayList();
					PointF p1 = pp[i][0];
					PointF p2 = pp[i][1];
					// For 90 starts the leg runs in +x along p1.Y-bendR into the 180-270 arc
					// around p1.
					if (coreShape == "90,135")
					{
						if (hookLeft == 0f)
							hookLeft = 8f * d;
						if (hookRight == 0f)
							hookRight = 6f * d;
						// u
						PointF point1 = new PointF(p1.X + hookLeft, p1.Y - bendR);
						PointF point2 = new PointF(p1.X, p1.Y - bendR);
						SYRALIO.LineObject l1 = new SYRALIO.LineObject(point1, point2);
						l1.Color = coreColor;
						l1.RealWidth = dBand;
						al.Add(l1);
						// Rup
						SYRALIO.ArcObject r1 = new SYRALIO.ArcObject(p1, bendR, 180, 270);
						r1.Color = coreColor;
						r1.RealWidth = dBand;
						al.Add(r1);
						// y距離
						point1 = new PointF(p1.X - bendR, p1.Y);
						point2 = new PointF(p2.X - bendR, p2.Y);
						l1 = new SYRALIO.LineObject(point1, point2);
						l1.Color = coreColor;
						l1.RealWidth = dBand;
						al.Add(l1);
						// The 45-180 end arc and the hook leaving its 45-degree point close a 135
						// end.
						r1 = new SYRALIO.ArcObject(p2, bendR, 45, 180);
						r1.Color = coreColor;
						r1.RealWidth = dBand;
						al.Add(r1);
						// フック
						point1 = new PointF(p2.X + bendR * cos45, p2.Y + bendR * sin45);
						point2 = new PointF(point1.X + hookRight * sin45, point1.Y - hookRight * cos45);
						l1 = new SYRALIO.LineObject(point1, point2);
						l1.Color = coreColor;
						l1.RealWidth = dBand;
						al.Add(l1);
					}
					else if (coreShape == "90,180")
					{
						// For a 180 end the 0-180 arc wraps the bar, and the hook drops in -y
						// along x = p2.X+bendR.
						if (hookLeft == 0f)
							hookLeft = 8f * d;
						if (hookRight == 0f)
							hookRight = 4f * d;
						// u
						PointF point1 = new PointF(p1.X + hookLeft, p1.Y - bendR);
						PointF point2 = new PointF(p1.X, p1.Y - bendR);
						SYRALIO.LineObject l1 = new SYRALIO.LineObject(point1, point2);
						l1.Color = coreColor;
						l1.RealWidth = dBand;
						al.Add(l1);
						// Rup
						SYRALIO.ArcObject r1 = new SYRALIO.ArcObject(p1, bendR, 180, 270);
						r1.Color = coreColor;
						r1.RealWidth = dBand;
						al.Add(r1);
						// y距離
						point1 = new PointF(p1.X - bendR, p1.Y);
						point2 = new PointF(p2.X - bendR, p2.Y);
						l1 = new SYRALIO.LineObject(point1, point2);
						l1.Color = coreColor;
						l1.RealWidth = dBand;
						al.Add(l1);
						r1 = new SYRALIO.ArcObject(p2, bendR, 0, 180);
						r1.Color = coreColor;
						r1.RealWidth = dBand;
						al.Add(r1);
						// フック
						point1 = new PointF(p2.X + bendR, p2.Y);
						point2 = new PointF(p2.X + bendR, p2.Y - hookRight);
						l1 = new SYRALIO.LineObject(point1, point2);
						l1.Color = coreColor;
						l1.RealWidth = dBand;
						al.Add(l1);
					}
					else if (coreShape == "135,135")
					{
						if (hookLeft == 0f)
							hookLeft = 6f * d;
						if (hookRight == 0f)
							hookRight = 6f * d;
						// u
						PointF point2 = new PointF(p1.X + bendR * cos45, p1.Y - bendR * sin45);
						PointF point1 = new PointF(point2.X + hookLeft * sin45, point2.Y + hookLeft * cos45);
						SYRALIO.LineObject l1 = new SYRALIO.LineObject(point1, point2);
						l1.Color = coreColor;
						l1.RealWidth = dBand;
						al.Add(l1);
						// Rup
						SYRALIO.ArcObject r1 = new SYRALIO.ArcObject(p1, bendR, 180, 315);
						r1.Color = coreColor;
						r1.RealWidth = dBand;
						al.Add(r1);
						// y距離
						point1 = new PointF(p1.X - bendR, p1.Y);
						point2 = new PointF(p2.X - bendR, p2.Y);
						l1 = new SYRALIO.LineObject(point1, point2);
						l1.Color = coreColor;
						l1.RealWidth = dBand;
						al.Add(l1);
						r1 = new SYRALIO.ArcObject(p2, bendR, 45, 180);
						r1.Color = coreColor;
						r1.RealWidth = dBand;
						al.Add(r1);
						// フック
						point1 = new PointF(p2.X + bendR * cos45, p2.Y + bendR * sin45);
						point2 = new PointF(point1.X + hookRight * sin45, point1.Y - hookRight * cos45);
						l1 = new SYRALIO.LineObject(point1, point2);
						l1.Color = coreColor;
						l1.RealWidth = dBand;
						al.Add(l1);
					}
					else if (coreShape == "135,180")
					{
						if (hookLeft == 0f)
							hookLeft = 6f * d;
						if (hookRight == 0f)
							hookRight = 4f * d;
						// u
						PointF point2 = new PointF(p1.X + bendR * cos45, p1.Y - bendR * sin45);
						PointF point1 = new PointF(point2.X + hookLeft * sin45, point2.Y + hookLeft * cos45);
						SYRALIO.LineObject l1 = new SYRALIO.LineObject(point1, point2);
						l1.Color = coreColor;
						l1.RealWidth = dBand;
						al.Add(l1);
						// Rup
						SYRALIO.ArcObject r1 = new SYRALIO.ArcObject(p1, bendR, 180, 315);
						r1.Color = coreColor;
						r1.RealWidth = dBand;
						al.Add(r1);
						// y距離
						point1 = new PointF(p1.X - bendR, p1.Y);
						point2 = new PointF(p2.X - bendR, p2.Y);
						l1 = new SYRALIO.LineObject(point1, point2);
						l1.Color = coreColor;
						l1.RealWidth = dBand;
						al.Add(l1);
						r1 = new SYRALIO.ArcObject(p2, bendR, 0, 180);
						r1.Color = coreColor;
						r1.RealWidth = dBand;
						al.Add(r1);
						// フック
						point1 = new PointF(p2.X + bendR, p2.Y);
						point2 = new PointF(p2.X + bendR, p2.Y - hookRight);
						l1 = new SYRALIO.LineObject(point1, point2);
						l1.Color = coreColor;
						l1.RealWidth = dBand;
						al.Add(l1);
					}
					else if (coreShape == "180,180")
					{
						// 180,180 starts with a vertical leg at p1.X+bendR and a 180-360 arc, and
						// ends like the other 180 ends.
						if (hookLeft == 0f)
							hookLeft = 4f * d;
						if (hookRight == 0f)
							hookRight = 4f * d;
						// u
						PointF point1 = new PointF(p1.X + bendR, p1.Y + hookLeft);
						PointF point2 = new PointF(p1.X + bendR, p1.Y);
						SYRALIO.LineObject l1 = new SYRALIO.LineObject(point1, point2);
						l1.Color = coreColor;
						l1.RealWidth = dBand;
						al.Add(l1);
						// Rup
						SYRALIO.ArcObject r1 = new SYRALIO.ArcObject(p1, bendR, 180, 360);
						r1.Color = coreColor;
						r1.RealWidth = dBand;
						al.Add(r1);
						// y距離
						point1 = new PointF(p1.X - bendR, p1.Y);
						point2 = new PointF(p2.X - bendR, p2.Y);
						l1 = new SYRALIO.LineObject(point1, point2);
						l1.Color = coreColor;
						l1.RealWidth = dBand;
						al.Add(l1);
						r1 = new SYRALIO.ArcObject(p2, bendR, 0, 180);
						r1.Color = coreColor;
						r1.RealWidth = dBand;
						al.Add(r1);
						// フック
						point1 = new PointF(p2.X + bendR, p2.Y);
						point2 = new PointF(p2.X + bendR, p2.Y - hookRight);
						l1 = new SYRALIO.LineObject(point1, point2);
						l1.Color = coreColor;
						l1.RealWidth = dBand;
						al.Add(l1);
					}
					if (al.Count > 0)
						objs.Add(al);
					// With isAll false only the first pair is processed, so the result holds at
					// most one tie.
					if (!isAll)
						return objs;
				}
				return objs;
			}
			catch (Exception e)
			{
				throw new System.ApplicationException(e.Message);
			}
		}

		#endregion

	}
}
